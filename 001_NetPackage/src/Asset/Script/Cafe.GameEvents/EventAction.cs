/*
 * Defines the concrete game events for sight, scenes, teams, arena, mail, shop, quests, items,
 * friends and chat. Each constructor passes a fixed EventID to the GameEvent base and stores its
 * payload, mostly with SetProperty under string keys that typed getters read back through
 * GetProperty with ToInt or ToUInt. Several classes keep their payload in auto-properties or
 * public fields instead, so a listener must know per event whether to read keys or cast to the
 * concrete class. Key strings must match exactly between writer and reader. EventQuestListUpdated
 * also refreshes quest states as a side effect of being built.
 */
using System.Collections.Generic;
using Cafe.Model;

namespace Cafe.GameEvents
{
    public class EventSightNpcLeave : GameEvent
    {
        /// <summary>
        /// The key is spelled "npcInfoId" with a lowercase first letter, and NpcInfoId reads that
        /// same spelling.
        /// </summary>
        public EventSightNpcLeave(int npcInfoId) : base(EventID.SightNpcLeave)
        {
            SetProperty("npcInfoId", npcInfoId);
        }

        public int NpcInfoId
        {
            get { return GetProperty("npcInfoId").ToInt(); }
        }
    }

    /// <summary>
    /// The three values live in the property store behind int accessors, so they can be read by key
    /// as well as through the properties.
    /// </summary>
    public class EventArenaSettled : GameEvent
    {
        public int if_win
        {
            get { return GetProperty("if_win").ToInt(); }
            set { SetProperty("if_win", value); }
        }

        public int win_cnt
        {
            get { return GetProperty("win_cnt").ToInt(); }
            set { SetProperty("win_cnt", value); }
        }

        public int win_streak
        {
            get { return GetProperty("win_streak").ToInt(); }
            set { SetProperty("win_streak", value); }
        }

        /// <summary>
        /// The constructor takes bytes, which widen to int on assignment, so only 0 to 255 can come
        /// in this way. A streak of 3 arrives as byte 3 and is stored as int 3.
        /// </summary>
        public EventArenaSettled(
            byte if_win,
            byte win_cnt,
            byte win_streak) : base(EventID.ArenaSettled)
        {
            this.if_win = if_win;
            this.win_cnt = win_cnt;
            this.win_streak = win_streak;
        }
    }

    /// <summary>
    /// This event and the two that follow all store "mapId" and differ only in their EventID, so
    /// listeners tell them apart by id or type.
    /// </summary>
    public class EventSceneRoleEntered : GameEvent
    {
        public int MapId
        {
            get { return GetProperty("mapId").ToInt(); }
        }

        public EventSceneRoleEntered(int mapId) : base(EventID.SceneRoleEntered)
        {
            SetProperty("mapId", mapId);
        }
    }

    public class EventSceneRoleReadyEnter : GameEvent
    {
        public int MapId
        {
            get { return GetProperty("mapId").ToInt(); }
        }

        public EventSceneRoleReadyEnter(int mapId) : base(EventID.SceneRoleReadyEnter)
        {
            SetProperty("mapId", mapId);
        }
    }

    public class EventSceneNotifyChange : GameEvent
    {
        public int MapId
        {
            get { return GetProperty("mapId").ToInt(); }
        }

        public EventSceneNotifyChange(int mapId) : base(EventID.SceneNotifyChange)
        {
            SetProperty("mapId", mapId);
        }
    }

    public class EventTeamInviteAgree : GameEvent
    {
        /// <summary>
        /// No getters exist here, so listeners read "InviteResult", "TeamID" and "TeamInviter" by
        /// key, and the values are stored as uint.
        /// </summary>
        public EventTeamInviteAgree(uint ispass, uint teamid, uint inviter) : base(EventID.TeamInviteAgree)
        {
            SetProperty("InviteResult", ispass);
            SetProperty("TeamID", teamid);
            SetProperty("TeamInviter", inviter);
        }
    }

    public class EventTeamMemberRemoved : GameEvent
    {
        public int RoleId
        {
            get { return GetProperty("roleId").ToInt(); }
        }
        public EventTeamMemberRemoved(int roleId) : base(EventID.TeamMemberRemoved)
        {
            SetProperty("roleId", roleId);
        }
    }

    public class EventTeamApplyResult : GameEvent
    {
        /// <summary>
        /// Despite the class name, the event is raised under EventID.TeamApplyAgree, so listeners
        /// subscribe to that id to receive it.
        /// </summary>
        public EventTeamApplyResult(uint ispass, uint roleapply) : base(EventID.TeamApplyAgree)
        {
            SetProperty("ApplyResult", ispass);
            SetProperty("RoleApply", roleapply);
        }
    }

    public class EventNpcInfoUpdated : GameEvent
    {
        public EventNpcInfoUpdated(int npcId, int npcProtoId) : base(EventID.NpcInfoUpdated)
        {
            SetProperty("npcId", npcId);
            SetProperty("npcProtoId", npcProtoId);
        }

        public int NpcId
        {
            get { return GetProperty("npcId").ToInt(); }
        }

        public int NpcProtoId
        {
            get { return GetProperty("npcProtoId").ToInt(); }
        }
    }

    public class DojoAfirmEvent : GameEvent
    {
        /// <summary>
        /// Raised under EventID.DojoConfirmNtf, with the result under the key "DojoResult".
        /// </summary>
        public DojoAfirmEvent(uint result) : base(EventID.DojoConfirmNtf)
        {
            SetProperty("DojoResult", result);
        }
    }

    /// <summary>
    /// The payload is kept in auto-properties and none of it is written with SetProperty, so a
    /// listener must cast to this class to read TeamId, Ack and RoleName.
    /// </summary>
    public class EventTeamGayAck : GameEvent
    {
        public uint TeamId
        {
            get;
            set;
        }

        public uint Ack
        {
            get;
            set;
        }

        public string RoleName
        {
            get;
            set;
        }

        public EventTeamGayAck(uint teamId, uint ack, string roleName) : base(EventID.TeamGayAck)
        {
            TeamId = teamId;
            Ack = ack;
            RoleName = roleName;
        }
    }

    /// <summary>
    /// Carries two team id and role name pairs, again only in auto-properties, so a listener must
    /// cast to reach them.
    /// </summary>
    public class EventTeamGayNtf : GameEvent
    {
        public uint TeamId1
        {
            get;
            set;
        }

        public uint TeamId2
        {
            get;
            set;
        }

        public string RoleName1
        {
            get;
            set;
        }

        public string RoleName2
        {
            get;
            set;
        }

        public EventTeamGayNtf(uint teamId1, uint teamId2, string roleName1, string roleName2) : base(EventID.TeamGayNtf)
        {
            TeamId1 = teamId1;
            TeamId2 = teamId2;
            RoleName1 = roleName1;
            RoleName2 = roleName2;
        }
    }

    /// <summary>
    /// The skill id and Ms live only on the object, not in the property store; the item cooldown
    /// event below has the same shape.
    /// </summary>
    public class EventCooldownSkill : GameEvent
    {
        public uint SkillId
        {
            get;
            set;
        }

        public uint Ms
        {
            get;
            set;
        }

        public EventCooldownSkill(uint skillId, uint ms) : base(EventID.CooldownSkill)
        {
            SkillId = skillId;
            Ms = ms;
        }
    }

    public class EventCooldownItem : GameEvent
    {
        public uint ItemProtoId
        {
            get;
            set;
        }

        public uint Ms
        {
            get;
            set;
        }

        public EventCooldownItem(uint itemProtoId, uint ms) : base(EventID.CooldownItem)
        {
            ItemProtoId = itemProtoId;
            Ms = ms;
        }
    }

    /// <summary>
    /// Unlike EventPlayerLevelChanged, which stores its data under keys, this keeps UnitId and
    /// Level only as auto-properties.
    /// </summary>
    public class EventLevelUp : GameEvent
    {
        public uint UnitId {
            get;
            set;
        }

        public uint Level {
            get;
            set;
        }

        public EventLevelUp (uint unitId,uint level)
            : base (EventID.LevelUp)
        {
            UnitId = unitId;
            Level = level;
        }
    }

    /// <summary>
    /// Every field starts at 0 and the constructor sets none, so the sender fills them after
    /// construction and before raising the event.
    /// </summary>
    public class EventDebugDamage : GameEvent
    {
        public uint time_now = 0;
        public uint atk_id =0;
        public uint defer_id = 0;
        public uint body_damage = 0;
        public uint atk_body_atk = 0;
        public uint crit_coefficient = 0;
        public uint body_def_coefficient = 0;
        public uint atker_qi_coefficient = 0;
        public uint crit_damage = 0;
        public EventDebugDamage()
            : base(EventID.DebugDamage)
        { }
    }

    public class RoleReviveEvent : GameEvent
    {
        /// <summary>
        /// Raised under EventID.RoleDie, carrying the revive type and wait time under "ReviveType"
        /// and "ReviveTime".
        /// </summary>
        public RoleReviveEvent(uint type, uint needtime) : base(EventID.RoleDie)
        {
            SetProperty("ReviveType", type);
            SetProperty("ReviveTime", needtime);
        }
    }

    /// <summary>
    /// With no access modifier these three create events are internal to the assembly, while the
    /// matching destroy events below are public.
    /// </summary>
    class EventCreateSightEnemy : GameEvent
    {
        public EventCreateSightEnemy(int enemyId) : base(EventID.CreateSightEnemy)
        {
            SetProperty("CreateSightEnemyId", enemyId);
        }
    }

    class EventCreateSightNpc : GameEvent
    {
        public EventCreateSightNpc(int npcId) : base(EventID.CreateSightNpc)
        {
            SetProperty("CreateSightNpcId", npcId);
        }
    }

    class EventCreateSightRole : GameEvent
    {
        public EventCreateSightRole(int roleId) : base(EventID.CreateSightRole)
        {
            SetProperty("CreateSightRoleId", roleId);
        }
    }
    /// <summary>
    /// Each sight kind uses its own key, such as "DestroySightEnemyId", so readers must use the key
    /// for the kind they handle.
    /// </summary>
    public class EventDestroySightEnemy : GameEvent
    {
        public EventDestroySightEnemy(int enemyId)
            : base(EventID.DestroySightEnemy)
        {
            SetProperty("DestroySightEnemyId", enemyId);
        }
    }
    public class EventDestroySightNpc : GameEvent
    {
        public EventDestroySightNpc(int npcId)
            : base(EventID.DestroySightNpc)
        {
            SetProperty("DestroySightNpcId", npcId);
        }
    }
    public class EventDestroySightRole : GameEvent
    {
        public EventDestroySightRole(int roleId)
            : base(EventID.DestroySightRole)
        {
            SetProperty("DestroySightRoleId", roleId);
        }
    }
    public class EventEnterBattleScene : GameEvent
    {
        /// <summary>
        /// Raised under EventID.GameStateLevelEntered, with the uint flag under "EnterBattleScene".
        /// </summary>
        public EventEnterBattleScene(uint enterBt)
            : base(EventID.GameStateLevelEntered)
        {
            SetProperty("EnterBattleScene", enterBt);
        }
    }
    public class EventEnemyDie : GameEvent
    {
        /// <summary>
        /// Raised under EventID.NpcDie, and DieNpcId reads back the same key it writes.
        /// </summary>
        public EventEnemyDie(int dieNpcId)
            : base(EventID.NpcDie)
        {
            SetProperty("DieNpcId", dieNpcId);
        }
        public int DieNpcId
        {
            get { return GetProperty("DieNpcId").ToInt(); }
        }
    }
    public class EventEnemyAction : GameEvent
    {
        /// <summary>
        /// Raised under EventID.CreateNpc, with the id under "EnemyId".
        /// </summary>
        public EventEnemyAction(int enemyId)
            : base(EventID.CreateNpc)
        {
            SetProperty("EnemyId", enemyId);
        }
    }

    /// <summary>
    /// The keyed mail events store an int under "MailId"; EventMailDeleted instead keeps a public
    /// uint field that listeners reach by casting.
    /// </summary>
    public class EventMailDetail : GameEvent
    {
        public EventMailDetail(int mailId)
            : base(EventID.MailDetail)
        {
            SetProperty("MailId", mailId);
        }
    }

    public class EventMailAttachTaken : GameEvent
    {
        public EventMailAttachTaken(int mailId)
            : base(EventID.MailAttachTaken)
        {
            SetProperty("MailId", mailId);
        }
    }

    public class EventMailDeleted : GameEvent
    {
        public uint MailId;
        public EventMailDeleted(uint mailId)
            : base(EventID.MailDeleted)
        {
            MailId = mailId;
        }
    }

    public class EventShopReferesh : GameEvent
    {
        public EventShopReferesh(int shopId)
        : base(EventID.ShopRefresh)
        {
            SetProperty("ShopId", shopId);
        }
    }

    public class EventShopItemUpdate : GameEvent
    {
        /// <summary>
        /// Identifies one shop grid and its new stock; all three are int and stored under keys with
        /// no getters.
        /// </summary>
        public EventShopItemUpdate(int shopId, int gridId, int stock)
        : base(EventID.ShopItemUpdate)
        {
            SetProperty("ShopId", shopId);
            SetProperty("GridId", gridId);
            SetProperty("Stock", stock);
        }
    }

    public class EventMailRead : GameEvent
    {
        public EventMailRead(int mailId)
            : base(EventID.MailRead)
        {
            SetProperty("MailId", mailId);
        }
    }

    public class EventMailIncoming : GameEvent
    {
        public EventMailIncoming(int mailId)
            : base(EventID.MailIncoming)
        {
            SetProperty("MailId", mailId);
        }
    }

    public class EventServerTime : GameEvent
    {
        /// <summary>
        /// The time is passed and stored as int under "ServerTime".
        /// </summary>
        public EventServerTime(int time)
            : base(EventID.ServerTime)
        {
            SetProperty("ServerTime", time);
        }
    }

    /// <summary>
    /// Enter and leave both use the key "RoleId" and differ only in EventID.
    /// </summary>
    public class EventSightPlayerEnter : GameEvent
    {
        public EventSightPlayerEnter(int roleId)
            : base(EventID.SightPlayerEnter)
        {
            SetProperty("RoleId", roleId);
        }
        public int RoleId
        {
            get { return GetProperty("RoleId").ToInt(); }
        }
    }
    public class EventSightPlayerLeave : GameEvent
    {
        public EventSightPlayerLeave(int roleId)
            : base(EventID.SightPlayerLeave)
        {
            SetProperty("RoleId", roleId);
        }

        public int RoleId
        {
            get { return GetProperty("RoleId").ToInt(); }
        }
    }
    public class EventStrenthen : GameEvent
    {
        /// <summary>
        /// The result is stored under "StrenthenResult" as an int.
        /// </summary>
        public EventStrenthen(int result)
            : base(EventID.Strenthen)
        {
            SetProperty("StrenthenResult", result);
        }
    }

    public class RemoveRoleEvent : GameEvent
    {
        /// <summary>
        /// The removed role id is a uint under "RemoveRoleID", while CreateRoleEvent below stores
        /// an int under "CreateID".
        /// </summary>
        public RemoveRoleEvent(uint roleid)
            : base(EventID.RemoveRole)
        {
            SetProperty("RemoveRoleID", roleid);
        }
    }

    public class CreateRoleEvent : GameEvent
    {
        public CreateRoleEvent(int roleid)
            : base(EventID.CreateRole)
        {
            SetProperty("CreateID", roleid);
        }
    }

    public class EnterGameEvent : GameEvent
    {
        /// <summary>
        /// Both this and EventSellGoods carry only their EventID and no payload.
        /// </summary>
        public EnterGameEvent()
            : base(EventID.GameStateWorldEntered)
        {
        }
    }
    public class EventSellGoods : GameEvent
    {
        public EventSellGoods()
            : base(EventID.Sell)
        {
        }
    }

    /// <summary>
    /// Stores the unit's id rather than a reference. The id parameter lets subclasses pick their
    /// own EventID.
    /// </summary>
    public class EventGameUnit : GameEvent
    {
        public EventGameUnit(EventID id, GameUnit gameUnit)
            : base(id)
        {
            // gameUnit is dereferenced here, so a null unit throws before the event exists.
            UnitId = gameUnit.UnitId;
        }

        public UnitID UnitId
        {
            get { return (UnitID)GetProperty("UnitId").ToUInt(); }
            private set { SetProperty("UnitId", (uint)value); }
        }

        /// <summary>
        /// Resolved through GameUnit.GetGameUnit on every access, so the result reflects that
        /// lookup at read time, not at construction.
        /// </summary>
        public GameUnit gameUnit
        {
            get { return GameUnit.GetGameUnit(UnitId); }
        }
    }
    public class EventGameUnitDied : EventGameUnit
    {
        public EventGameUnitDied(GameUnit gu)
            : base(EventID.GameUnitDied, gu)
        { }

        /// <summary>
        /// A null killer is recorded as id 0. The one-argument constructor writes no "KillerId" at
        /// all.
        /// </summary>
        public EventGameUnitDied(GameUnit gu, GameUnit killer)
            : base(EventID.GameUnitDied, gu)
        {
            KillerId = killer != null ? killer.UnitId : 0;
        }

        public UnitID KillerId
        {
            get { return (UnitID)GetProperty("KillerId").ToUInt(); }
            private set { SetProperty("KillerId", (int)value); }
        }

        public GameUnit Killer
        {
            get { return GameUnit.GetGameUnit(KillerId); }
        }
    }
    /// <summary>
    /// Slot is stored under the key "SlotIndex", not "Slot", while Bag uses "Bag".
    /// </summary>
    public class EventItemSlotDirty : GameEvent
    {
        public EventItemSlotDirty(int slotIndex, int containerId)
            : base(EventID.ItemSlotDirty)
        {
            Slot = slotIndex;
            Bag = containerId;
        }

        public int Slot
        {
            get { return GetProperty("SlotIndex").ToInt(); }
            set { SetProperty("SlotIndex", value); }
        }

        public int Bag
        {
            get { return GetProperty("Bag").ToInt(); }
            set { SetProperty("Bag", value); }
        }
    }
    public class EventGetSkillList : GameEvent
    {
        public EventGetSkillList() : base(EventID.GetSkillList)
        {
        }
    }

    public class EventArenaQueue : GameEvent
    {
        /// <summary>
        /// Raised under EventID.ArenaRegister, storing the uint argument under the key
        /// "ArenaRegister".
        /// </summary>
        public EventArenaQueue(uint iswin) : base(EventID.ArenaRegister)
        {
            SetProperty("ArenaRegister", iswin);
        }
    }
    public class EventQuestListUpdated : GameEvent
    {
        /// <summary>
        /// Building the event runs QuestSystem.UpdateQuestStates at once, before any listener
        /// receives it, and even if the event is never raised.
        /// </summary>
        public EventQuestListUpdated()
            : base(EventID.QuestListUpdated)
        {
            QuestSystem.UpdateQuestStates();
        }
    }
    public class EventQuestAccpet : GameEvent
    {
        public EventQuestAccpet(int questId)
            : base(EventID.QuestAccpet)
        {
            SetProperty("QuestId", questId);
        }
    }
    public class EventQuestSubmit : GameEvent
    {
        /// <summary>
        /// Public fields are set by the sender after construction. Items starts as an empty list,
        /// so readers can iterate it without a null check unless it is replaced.
        /// </summary>
        public uint QuestId;
        public uint Exp;
        public uint Coin;
        public uint Diamond;
        public List<Award> Items = new List<Award>();
        public EventQuestSubmit() : base(EventID.QuestSubmit)
        {
        }
    }
    public class EventQuestRemove : GameEvent
    {
        public EventQuestRemove(int questId)
            : base(EventID.QuestRemove)
        {
            SetProperty("QuestId", questId);
        }
    }
    /// <summary>
    /// Old and new levels are stored separately under "OldLevel" and "NewLevel", so a change from 9
    /// to 10 keeps both values.
    /// </summary>
    public class EventPlayerLevelChanged : GameEvent
    {
        public EventPlayerLevelChanged(int roleId, int oldLevel, int newLevel) : base(EventID.PlayerLevelChanged)
        {
            SetProperty("RoleId", roleId);
            SetProperty("OldLevel", oldLevel);
            SetProperty("NewLevel", newLevel);
        }
    }
    public class EventPatchRoleInfo : GameEvent
    {
        public EventPatchRoleInfo(int roleId) : base(EventID.RoleInfoPatched)
        {
            SetProperty("RoleId", roleId);
        }

        public int RoleId
        {
            get { return GetProperty("RoleId").ToInt(); }
        }
    }
    public class EventSkillLevelUp : GameEvent
    {
        /// <summary>
        /// Both skill ids are written as uint and read back with ToUInt, so a levelled skill is
        /// reported as an old id being replaced by a new one.
        /// </summary>
        public uint OldSkillId
        {
            get { return GetProperty("oldSkillId").ToUInt(); }
        }
        public uint NewSkillId
        {
            get { return GetProperty("newSkillId").ToUInt(); }
        }
        public EventSkillLevelUp(uint oldSkillId, uint newSkillId)
            : base(EventID.SkillLevelUp)
        {
            SetProperty("oldSkillId", oldSkillId);
            SetProperty("newSkillId", newSkillId);
        }
    }
    public class EventRemoveFriend : GameEvent
    {
        /// <summary>
        /// The RoleID is cast to int before storing, and EventPatchFriend below stores its RoleID
        /// and state enum as int the same way.
        /// </summary>
        public EventRemoveFriend(RoleID roleId) : base(EventID.RemoveFriend)
        {
            SetProperty("RoleId", (int)roleId);
        }
    }
    public class EventPatchItem : GameEvent
    {
        /// <summary>
        /// The item id is a ulong under "ItemId"; neither this nor EventRemoveItem has a getter, so
        /// readers must use the key.
        /// </summary>
        public EventPatchItem(ulong itemId)
            : base(EventID.ItemPatched)
        {
            SetProperty("ItemId", itemId);
        }
    }
    public class EventRemoveItem : GameEvent
    {
        public EventRemoveItem(ulong itemId)
            : base(EventID.ItemRemoved)
        {
            SetProperty("ItemId", itemId);
        }
    }
    public class EventPatchFriend : GameEvent
    {
        public EventPatchFriend(RoleID roleId, FriendInfo.State state)
            : base(EventID.PatchFriend)
        {
            SetProperty("RoleId", (int)roleId);
            SetProperty("State", (int)state);
        }
    }

    /// <summary>
    /// The one-argument constructor writes only "ChatId", so listeners may find the role and
    /// content keys absent.
    /// </summary>
    public class EventChat : GameEvent
    {
        public EventChat(int chatId) : base(EventID.Chat)
        {
            SetProperty("ChatId", chatId);
        }

        /// <summary>
        /// chat is dereferenced for each field, so it must not be null. RoleId is cast to int, and
        /// Channel, RoleName and Content are stored as given.
        /// </summary>
        public EventChat(int chatId, ChatInfo chat) : base(EventID.Chat)
        {
            SetProperty("ChatId", chatId);
            SetProperty("RoleId", (int)chat.RoleId);
            SetProperty("Channel", chat.Channel);
            SetProperty("RoleName", chat.RoleName);
            SetProperty("Content", chat.Content);
        }
    }
}

/*
 * Numbers every event the game raises. Each subsystem owns a block starting at an explicit round
 * value: common 100, game state 1000, network 1100, net engine 2000 onward, chat 2800, friends
 * 2900, skills 3000, and so on up to debug at 9990. Members after a start count up by one.
 * 10000–19999 is named as the net event span, and Max, 20000, lies above everything.
 */
using Cafe.Core;
using Cafe.Model;

namespace Cafe
{
	public enum EventID
	{
		///////////////////////////////////////////////////////////////////////////
		// common events

		Error					= 100,

		MessageTip,

		///////////////////////////////////////////////////////////////////////////
		// game events

		GameStateChanged		= 1_000,
		/// <summary>
		/// Implicit values follow GameStateChanged: GameStateEntered is 1001, and the run goes on
		/// through RemoveRole at 1008.
		/// </summary>
		GameStateEntered,
		GameStateExit,

		GameStateLoginEntered,
		GameStateRoleManageEntered,
		GameStateWorldEntered,
		GameStateLevelEntered,

		CreateRole,
		RemoveRole,

		///////////////////////////////////////////////////////////////////////////
		// netwrok events

		NetConnected			= 1_100,
		NetConnectFailed,
		NetDisconnected,

		LoginRequest			= 1_110,
		LoginSucceed,

		///////////////////////////////////////////////////////////////////////////
		// net engine events

		PlayerStateXXX			= 2_000,

		RoleInfoPatched			= 2_100,
		RoleList,
		RoleRandomName,

		PlayerAttributePatched	= 2_200,
		PlayerAttributeChanged,
		PlayerHPChanged,
		PlayerMPChanged,
		PlayerEXPChanged,
		PlayerLevelChanged,
		PlayerMove,
		ServerChange,

		MyTargetChanged			= 2_300,
		MyEnterFight,
		MyExitFight,
		RoleDie,
		RoleRevive,
		RoleReviveList,
		Currency,
		OtherRoleInfo,

		InventoryPatched		= 2_400,
		BagPatched,
		ItemPatched,
		ItemUpdate,
		ItemRemoved,
		ItemSlotDirty,
		ItemUse,
		ItemSell,
		EquipPatched,
		EquipDecompose,
		GoodsCompose,
		BackpackItem,

		ScenePlayerEntered		= 2_600,
		ScenePlayerExit,
		SceneNotifyChange,
		SceneRoleReadyEnter,
		SceneRoleEntered,
		LevelEntered,
		PlayBegin,
		PlayEnd,
		LevelSettle,

		SightGameUnitEnter,
		SightPlayerEnter,
		SightPlayerLeave,
		SightNpcEnter,
		SightNpcLeave,
		/// <summary>
		/// The explicit 2650 leaves 2614–2649 free after SightNpcLeave, 2613. The create/destroy
		/// pairs take 2650–2655, and RoleRevived through UnitInfoUpdated take 2656–2658.
		/// </summary>
		CreateSightRole			= 2_650,
		DestroySightRole,
		CreateSightNpc,
		DestroySightNpc,
		CreateSightEnemy,
		DestroySightEnemy,

		RoleRevived,
		NpcInfoUpdated,
		UnitInfoUpdated,

		GameUnitEntered			= 2_700,
		GameUnitExit,
		GameUnitSpawned,
		GameUnitRespawned,
		GameUnitDied,
		IAMDIE,
		GamePause,
		GameUnitStateChanged,
		GameUnitEnterCombat,
		GameUnitLeaveCombat,
		GameUnitMove,
		GameUnitTargetChanged,

		Chat					= 2_800,
		GameKeyInput,
		ShortcutValueChanged,

		FriendList				= 2_900,
		PatchFriend,
		RemoveFriend,
		IgnoreList,
		PendingList,
		FriendInviteRsp,
		FriendApply,
		IgnoreFriend,

		SkillLevelUp			= 3_000,
		GetSkillList,
		GetRoleBrief,
		AddVirtue,

		MallBuyRsp				= 3_300,
		MallListUpdated,

        QuestListUpdated		= 4_000,
        QuestAccpet,
        QuestSubmit,
		QuestRemove,

		DailyListUpdated		= 4_100,
		DailyUpdate,
		DailyAward,
		GuideStart,
		CustomValue,

		Sell					= 4_220,

		CreateNpc				= 4_400,
		NpcDie,

		MailListUpdated			= 4_500,
		MailIncoming,
		MailSent,
		MailRead,
		MailDeleted,
		MailAttachTaken,
        MailDetail,
		MailList,
		MailQuickDelete,
		MailQuickAttach,

		ServerTime				= 4_600,

        ArenaRankListFetched	= 4_700,
        ArenaLastRankListFetched,
        ArenaPositionListFetched,
        ArenaCurChampion,
        ArenaLastChampion,
		ArenaMyRankInfo,
		ArenaMyRankLastInfo,
		ArenaRegister,
        ArenaStart,
        ArenaQueueCancel,
        ArenaSettled,
        ArenaPlayBegin,
        ArenaPlayEnd,
        ArenaEnter,
        ArenaRoleState,
        ArenaQuit,
        ArenaOpponent,

		CreateStone,

        DojoMatch,
        DojoMatchResult,
        DojoConfirmNtf,
        DojoFailNtf,
        DojoKillInfo,
        DojoOverNtf,
        DojoCloseNtf,
        DojoOpenNtf,
        DojoFightNtf,
        DojoAward,

		/// <summary>
		/// The arena and dojo run counts unbroken from 4700, so CreateStone is 4717 and DojoAward
		/// 4727, and Strenthen's explicit 4728 sits right after it. Adding a member anywhere in
		/// that run makes its last member collide with Strenthen, and C# accepts the duplicate as
		/// an alias.
		/// </summary>
		Strenthen				= 4_728,
		GemInlay,
		GemCompose,
		AchievementChange,

		ShopRefresh				= 5_100,
		ShopItemUpdate,

		TeamInfoUpdated			= 5_200,
		TeamInviteNotify,
		TeamLeaved,
		TeamDisband,
		TeamLeaderChanged,
		TeamMemberKicked,
		TeamMemberAdded,
		TeamMemberRemoved,

		/// <summary>
		/// The explicit 5208 equals the next implicit value after TeamMemberRemoved, 5207.
		/// Inserting a member above it would make two names share 5208.
		/// </summary>
		TeamInviteAgree			= 5_208,
		TeamApplyAgree,
		TeamApplyNotify,

        TeamQuit                = 5_211,
        TeamKick                = 5_212,
        TeamMatch               = 5_213,
        TeamQuery               = 5_214,
        TeamMatchConfirm        = 5_215,
		TeamGay					= 5_216,
		TeamGayAck				= 5_217,
		TeamGayNtf				= 5_218,

		/// <summary>
		/// Ally events take 5219–5227, with AllyJoin last.
		/// </summary>
		AllyInviteNotify		= 5_219,
		AllyInviteAgree,
		AllyApplyAgree,
		AllyApplyNotify,
		AllyQuit,
		AllyKick,
		AllyDisband,
		AllyInfoUpdate,
		AllyJoin,

		/// <summary>
		/// MatchInfo is 7000 and the run ends at GetItem, 7012, so the doodad and item events share
		/// the match block.
		/// </summary>
		MatchInfo				= 7_000,
		MatchTake,
		MatchExit,
		MatchInvite,
		MatchInviteAck,
		MatchKick,
		MatchReadyGo,
		MatchGiveUp,
		MatchSuccess,
		GetDoodad,
		PieceState,
		DoodadTouch,
		GetItem,

        PlotPlay                = 8_000,

		GuildKick				= 9_600,
		GuildApply,
		GuildAgree,
		GuildApplyList,
		GuildCreate,
		GuildDemote,
		GuildDesc,
		GuildDisband,
		GuildInfo,
		GuildInvite,
		GuildInviteAgree,
		GuildList,
		GuildMemberList,
		GuildPromote,
		GuildAttr,
		GuildQuit,
		GuildTransfer,
		GuildSearch,
        GUildBuildUpdate,
        GuildRecover,
        GuildBuild,

        /// <summary>
        /// These follow the guild block implicitly: CampChange is 9621, ReviveNotify 9622, and
        /// LootPicked 9623.
        /// </summary>
        CampChange,
        ReviveNotify,
        LootPicked,

		ChangeCurSkill			= 9_900,
		UnitMagicUpdated,
		LevelUp,
		UseExplore,

		CooldownSkill			= 9_950,
		CooldownItem,

		Message					= 9_960,

		DebugDamage				= 9_990,

		/// <summary>
		/// NetEventBegin and NetEventEnd bound a span that no other named event here uses, since
		/// the highest other value is DebugDamage, 9990.
		/// </summary>
		NetEventBegin			= 10_000,
		NetEventEnd				= 19_999,

		Max						= 20_000,
	}
}

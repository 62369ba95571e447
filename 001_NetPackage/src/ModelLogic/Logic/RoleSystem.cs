/*
 * Caches Role models by RoleID, keeps the account's own role ids in ten slots, and tracks the
 * current id MyId, updating all of them from server packets. Initialize registers one handler per
 * role packet and loads the occupation and random-name tables. The role list handler fills the
 * cache and slots, then requests either role creation or game entry. Brief-info replies update
 * both the cached Role and any live GameUnit with the same id. Static accessors go through
 * Current, so the singleton must already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe;
using Cafe.NetPacket;
using Cafe.Model;
using Cafe.Core;
using Cafe.GameEvents;


namespace Cafe
{
    public class RoleSystem : GameSystem.Singleton<RoleSystem>
    {
        public enum RoleType
        {
            Role = 1,
        }

        /// <summary>
        /// Role cache shared by the static accessors through Current; an entry is removed only when
        /// a deleted role is found in _myOccupyIds.
        /// </summary>
        Dictionary<RoleID, Role> _roles;

        public RoleSystem()
        {
        	_roles = new Dictionary<RoleID, Role>();
            // Ten slots for this account's role ids. A zero RoleID marks a free slot; patchMyRole
            // fills slots and S2C_ROLE_DELETE clears them.
            _myOccupyIds = new RoleID[10];
        }

        public override void Initialize()
        {
            base.Initialize();

            // Every handler is registered with this as owner, matching the single
            // Net.Unlisten(this) in Uninitialize.
            Net.Listen(this, ID.S2C_ROLE_DELETE, S2C_ROLE_DELETE);
			Net.Listen(this, ID.S2C_GAME_ENTER, S2C_GAME_ENTER);
            Net.Listen(this, ID.role_revive_rsp, role_revive_rsp);

            Net.Listen(this, ID.S2C_ACCOUNT_ROLE_LIST, S2C_ACCOUNT_ROLE_LIST);
            Net.Listen(this, ID.S2C_ACCOUNT_ROLE_CREATE, S2C_ACCOUNT_ROLE_CREATE);
            Net.Listen(this, ID.S2C_ACCOUNT_RANDOM_NAME, S2C_ACCOUNT_RANDOM_NAME);

			Net.Listen(this, ID.get_role_brief_info_rsp, get_role_brief_info_rsp);
			Net.Listen(this, ID.notify_role_brief_list_rsp, notify_role_brief_list_rsp);

            Net.Listen(this, ID.role_change_mask_rsp, role_change_mask_rsp);

            Net.Listen(this, ID.get_role_unfixed_info_rsp, get_role_unfixed_info_rsp);

            Net.Listen(this, ID.use_drag_goods_rsp, use_drag_goods_rsp);

            Net.Listen(this, ID.S2C_OTHER_ROLE_INFO, S2C_OTHER_ROLE_INFO);
            
            Model.Occup.LoadAttribute();
            
            Model.RandomName.LoadTable();
            
            LoadTable();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
            Net.Unlisten(this);
            Log.Debug("rolesystemUninit");
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }
        
        /// <summary>
        /// Lookup only: returns null when the system is not constructed or the id is not cached,
        /// and never creates a role or sends anything.
        /// </summary>
        public static Role GetRole(RoleID id)
        {
	        if (Current != null && Current._roles.ContainsKey(id))
	        {
	        	return Current._roles[id];
	        }
	        return null;
        }
        
        /// <summary>
        /// Caches an empty Role the first time an id is seen, so later calls and packet handlers
        /// share one instance; returns null only when the system does not exist.
        /// </summary>
        public static Role GetOrSpawnRole(RoleID id)
        {
	        if (Current != null)
	        {
		        if (!Current._roles.ContainsKey(id))
		        {
		        	Current._roles.Add(id, new Model.Role(id));
		        }
		        return Current._roles[id];
	        }
	        return null;
        }

        /// <summary>
        /// Null until a handler has set MyId and that id is in the cache.
        /// </summary>
        public static Role Myself()
        {
	        return GetRole(MyId);
        }
        
        /// <summary>
        /// Returns the cached role, or a new placeholder, at once. For a non-zero id it also sends
        /// a brief-info request on every call, and get_role_brief_info_rsp later fills in this same
        /// instance. Id 0 gets a placeholder but no request.
        /// </summary>
        static public Role FetchRole(RoleID id)
        {
	        if (!Current._roles.ContainsKey(id))
	        {
                  Current._roles[id] = new Model.Role(id);
	        }

	        if ((uint)id != 0)
	        {
	            NetSystem.Current.Send(new get_role_brief_info_req((uint)id, ""));
	        }

	        return Current._roles[id];
        }

        public static bool ContainsRole(RoleID id)
        {
            return Current._roles.ContainsKey(id);
        }
                
        public static RoleID MyId
        {
	        get ;
	        private set ;
        }

        /// <summary>
        /// Returns the first slot, in index order, whose id is cached. Free slots hold 0, which
        /// matches only if a role with id 0 is cached.
        /// </summary>
        public Role GetMyRoleAny()
        {
            for (int i = 0; i < _myOccupyIds.Length; ++i)
            {
                Role ret = RoleSystem.GetRole(_myOccupyIds[i]);
                if (ret != null)
                {
                    return ret;
                }
            }

            return null;
        }

        /// <summary>
        /// True when id sits in any slot, using the isExit field as scratch; passing 0 matches any
        /// free slot.
        /// </summary>
        public bool IsCreateRole(RoleID id)
        {
            isExit = false;
            for (int i = 0; i < _myOccupyIds.Length; ++i)
            {
                if (_myOccupyIds[i] == id)
                {
                    isExit = true;
                    break;
                }
                 
            }

            return isExit;
        }
        public Role GetMyRole(int i)
        {
            if (_myOccupyIds == null || i < 0 || i >= _myOccupyIds.Length)
                return null;

            return RoleSystem.GetRole(_myOccupyIds[i]);
        }

        public static void FetRoleBrief(string rolename, int roleid = 0)
        {

            NetSystem.Current.Send(new get_role_brief_info_req((uint)roleid, rolename));
        }

        /// <summary>
        /// Merges ro into the cached role via Patch, or else caches a new Role built from ro rather
        /// than ro itself. Both paths raise EventPatchRoleInfo; a null ro does nothing.
        /// </summary>
        public static void PatchRole(Role ro)
        {
            if (ro != null)
            {
                if (Current._roles.ContainsKey(ro.Id))
                {
                    Current._roles[ro.Id].Patch(ro);
                }
                else
                {
                    Current._roles.Add(ro.Id, new Role(ro));
                }
                GameEvent.Notify(new EventPatchRoleInfo((int)ro.Id));
            }
        }

        private bool isExit = false;
        private RoleID[] _myOccupyIds;
        /// <summary>
        /// Puts roleId in the first free slot unless it is already present. When all ten slots are
        /// taken, the id is not recorded.
        /// </summary>
        private void patchMyRole(RoleID roleId)
        {
            if(_myOccupyIds.Contains(roleId))
            {
                return;
            }
            for (var i = 0; i < _myOccupyIds.Length; ++i)
            {
                if (_myOccupyIds[i] == 0)
                {
                    _myOccupyIds[i] = roleId;
                    break;
                }
            }
        }

        private void LoadTable()
		{
		}
        
        /// <summary>
        /// Clears the matching slot and drops that role from the cache; a deleted id that is not in
        /// any slot stays cached.
        /// </summary>
        public void S2C_ROLE_DELETE(Cafe.Core.Event e)
        {
            var proto = e as S2C_ROLE_DELETE;
            if (proto != null)
            {
                for (var i = 0; i < _myOccupyIds.Length; ++i)
                {
                    if (_myOccupyIds[i] == proto.role_id)
                    {
                        _myOccupyIds[i] = 0;
                        _roles.Remove(proto.role_id);
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets MyId only, so Myself() remains null until that role is cached.
        /// </summary>
        public void S2C_GAME_ENTER(Cafe.Core.Event e)
        {
            var proto = e as S2C_GAME_ENTER;
            if (proto != null)
            {
	            MyId = (RoleID)proto.role_id;
            }
        }
        
        public void role_revive_rsp(Cafe.Core.Event e)
        {
            var proto = e as role_revive_rsp;
            if (proto != null)
            {
                GameEvent.Notify(EventID.RoleRevive);
            }
        }

        /// <summary>
        /// Every non-zero entry goes into a slot, but only entries with a non-zero role_state are
        /// cached and made MyId, so the last such entry wins. The first entry alone then decides
        /// the request, so at least one entry is required. Example: entries with ids 5 and 7, both
        /// at state 1, cache both, leave MyId at 7, and enter the game with id 5.
        /// </summary>
        void S2C_ACCOUNT_ROLE_LIST(GameEvent e)
        {
            var proto = e as S2C_ACCOUNT_ROLE_LIST;
            Log.Debug("pak ===S2C_ACCOUNT_ROLE_LIST");
            if (proto != null)
            {
                for (int i = 0; i < proto.roles.Length; ++i)
                {
                    Log.Debug("i=={0}", i);
                    Cafe.NetPacket.S2C_ACCOUNT_ROLE_LIST.role r = proto.roles[i];
                    if (r.role_id != 0)
                    {
                        Model.Role role = new Role((RoleID)(int)r.role_id);
                        role.Level = r.lv;
                        role.Name = r.nick_name;
                        role.Id = (RoleID)(int)r.role_id;
                        role.RoleState = r.role_state;        //1 == exist
                        role.Sex = r.gender;
                        
                        patchMyRole(role.Id);

                        if (role.RoleState != 0)
                        {
                            PatchRole(role);
                            MyId = role.Id;
                        }
                        Log.Debug("my role [{0}({1}) lv={2} state={3} sex={4}",
                            role.Name, role.Id, role.Level, r.role_state, r.gender);
                    }
                }
                GameEvent.Notify(EventID.RoleList);

                if (proto.roles[0].role_state == 0)
                {
                    //创建角色操作
                    Net.Send(new account_role_create_req(1, (byte)1, DateTime.Now.ToString("O")));
                    return;
                }
                else
                {
                    //登录角色操作
                    Net.Send(new C2S_GAME_ENTER(proto.roles[0].role_id));
                }
            }
        }

        /// <summary>
        /// Creates or reuses the cached role, overwrites its fields, records it in a slot and makes
        /// it MyId; no game event is raised.
        /// </summary>
        void S2C_ACCOUNT_ROLE_CREATE(Cafe.Core.Event e)
        {
            var proto = e as S2C_ACCOUNT_ROLE_CREATE;
            if(proto != null)
            {
                Role role = GetOrSpawnRole((RoleID)proto.role_id);
                role.RoleState = proto.role_state;
                role.Level = proto.lv;
                role.Name = proto.nick_name;
                role.Id = (RoleID)proto.role_id;
                role.Sex = proto.gender;

                patchMyRole(role.Id);
                MyId = role.Id;
            }
        }
        /// <summary>
        /// Looks up both name parts through the RandomName tables and publishes the resulting
        /// strings in EventRoleRandomName.
        /// </summary>
        void S2C_ACCOUNT_RANDOM_NAME(Cafe.Core.Event e)
        {
            var proto = e as S2C_ACCOUNT_RANDOM_NAME;
            if(proto != null)
            {
                string lastname = RandomName.GetLastName(proto.last_name);
                string firstname = RandomName.GetFirstName(proto.first_name);

                GameEvent.Notify(new EventRoleRandomName(lastname, firstname));
            }
        }

        /// <summary>
        /// Writes onto Myself(), so the role for MyId must already be cached.
        /// </summary>
        void get_role_unfixed_info_rsp(GameEvent e)
        {
            var proto = e as get_role_unfixed_info_rsp;
            if (proto != null)
            {
                Role r = Myself();
                r.Gold = proto.attrs.Gold;
                r.Copper = proto.attrs.Copper;
                r.Exp = proto.attrs.Exp;
            }
        }

        /// <summary>
        /// Updates the cached role, creating it if needed, and the GameUnit with the same numeric
        /// id if one exists. The bool is_online is stored as 1 or 0, and EventPatchRoleInfo
        /// precedes EventGetRoleBrief.
        /// </summary>
        void get_role_brief_info_rsp(GameEvent e)
        {
            var proto = e as get_role_brief_info_rsp;
            if (proto != null)
            {
                Role ro = GetOrSpawnRole((RoleID)proto.role_id);
                ro.OnlineState = (uint)(proto.is_online ? 1 : 0);
                ro.Name = proto.role_name;
                ro.Level = proto.lv;
                ro.Vip = proto.vip;
                ro.OccupId = (Model.Occup.ID)(int)proto.occup;
                ro.FightPower = proto.fight_power;

                GameUnit u = GameUnit.GetGameUnit((UnitID)proto.role_id);
                if (u != null)
                {
                    u.Attr.OnlineState = (uint)(proto.is_online ? 1 : 0);
                    u.Attr.Name = proto.role_name;
                    u.Attr.Level = proto.lv;
                    u.Attr.Vip = proto.vip;
                    u.Attr.OccupId = (Model.Occup.ID)(int)proto.occup;
                    u.Attr.FightPower = proto.fight_power;
                }               

                GameEvent.Notify(new EventPatchRoleInfo((int)ro.Id));
                GameEvent.Notify(new EventGetRoleBrief((int)proto.role_id));
            }
        }

        /// <summary>
        /// Applies the same updates as get_role_brief_info_rsp to each entry, raising both events
        /// per entry and FriendList once at the end. An empty list raises only FriendList.
        /// </summary>
        void notify_role_brief_list_rsp(GameEvent e)
        {
            var proto = e as notify_role_brief_list_rsp;
            if (proto != null)
            {
                foreach (var info in proto.brief)
                {
                    Role ro = GetOrSpawnRole((RoleID)info.role_id);
                    ro.OnlineState = info.is_online;
                    ro.Name = info.role_name;
                    ro.Level = info.lv;
                    ro.Vip = info.vip;
                    ro.OccupId = (Occup.ID)(int)info.occup;
                    ro.FightPower = info.fight_power;

                    GameUnit u = GameUnit.GetGameUnit((UnitID)info.role_id);
                    if (u != null)
                    {
                        u.Attr.OnlineState = info.is_online;
                        u.Attr.Name = info.role_name;
                        u.Attr.Level = info.lv;
                        u.Attr.Vip = info.vip;
                        u.Attr.OccupId = (Occup.ID)(int)info.occup;
                        u.Attr.FightPower = info.fight_power;
                    }

                    GameEvent.Notify(new EventPatchRoleInfo((int)ro.Id));
                    GameEvent.Notify(new EventGetRoleBrief((int)info.role_id));
                }
                GameEvent.Notify(EventID.FriendList);
            }
        }

        void role_change_mask_rsp(GameEvent e)
        {
            var proto = e as role_change_mask_rsp;
            if (proto != null)
            {
            }
        }

        void use_drag_goods_rsp(GameEvent e)
        {
            var proto = e as use_drag_goods_rsp;
            if (proto != null)
            {
            }
        }

        /// <summary>
        /// Starts from the cached role or a fresh one, sets the head and body avatar ids, then
        /// passes it to PatchRole.
        /// </summary>
        void S2C_OTHER_ROLE_INFO(GameEvent e)
        {
            var proto = e as S2C_OTHER_ROLE_INFO;
            if (proto != null)
            {
                Role ro = RoleSystem.GetRole((RoleID)proto.other_role_id);
                if (ro == null)
                {
                    ro = new Role((RoleID)proto.other_role_id);
                }
                ro.AvatarFashionHead = proto.hair_style_id;
                ro.AvatarFashionBody = proto.fashion_id;

                PatchRole(ro);                
            }
        }
    }
}

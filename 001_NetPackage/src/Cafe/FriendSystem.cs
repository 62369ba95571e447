/*
 * Keeps the client's friend, ignore and pending lists and sends the friend-related requests to the
 * server. The static methods send requests, and they also hold a shared table of FriendInfo
 * entries keyed by role id, which they update, query by state, and announce through game events.
 * Initialize must run before server packets arrive, because it registers the packet handlers. The
 * friend-list handler gathers paged responses into the instance's friend table and updates each
 * role through RoleSystem. When the last page arrives, it raises EventID.FriendList.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
    public class FriendSystem : GameSystem.Singleton<FriendSystem>
    {
        #region fields

        //客户端发送邀请好友请求时存储对方名字以便发送组队请求
        public static string InviteRoleName = "";

        /// <summary>
        /// Static, so every instance shares it; Uninitialize does not clear it, and only RemoveInfo
        /// and RemoveAllInfo remove entries.
        /// </summary>
        private static Dictionary<RoleID, FriendInfo> _infos = new Dictionary<RoleID, FriendInfo>();
        /// <summary>
        /// Filled only by the friend-list handler, one Friend per role id, and rebuilt each time a
        /// new paged list starts.
        /// </summary>
        private Dictionary<RoleID, Friend> _friends = new Dictionary<RoleID, Friend>();

        private bool _isLastFriendList;
        private bool _isLastApplyList;

        #endregion

        #region public methods

        public override void Initialize()
        {
            base.Initialize();
            // Starting both flags as true makes the first page of the first list clear the old
            // data.
            _isLastFriendList = true;
            _isLastApplyList = true;

            Net.Listen(this, NetPacket.ID.S2C_FRIEND_LIST, S2C_FRIEND_LIST);
            Net.Listen(this, NetPacket.ID.S2C_FRIEND_ADD_NTF, S2C_FRIEND_ADD_NTF);
            Net.Listen(this, NetPacket.ID.S2C_ROLE_SEARCH, S2C_ROLE_SEARCH);
        }

        public override void Uninitialize()
        {
            // Drops every handler this instance registered, so Uninitialize should mirror the
            // Listen calls in Initialize.
            Net.Unlisten(this);
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        public static void RequestContactList()
        {
            NetSystem.Current.Send(new get_friend_list_req());
        }

        public static void Invite(string roleName)
        {
            InviteRoleName = roleName;
            NetSystem.Current.Send(new apply_friend_req(roleName));
        }

        /// <summary>
        /// 回应交友邀请
        /// </summary>
        /// <param name="agree">1同意、2拒绝</param>
        /// <param name="roleId">对方id</param>
        public static void ReplyInvite(int agree, RoleID roleId)
        {
            // Both values travel as uint; the RoleID is cast straight to its numeric value.
            NetSystem.Current.Send(new deal_apply_friend_req((uint)agree, (uint)roleId));
        }

        public static void RemoveFriend(RoleID roleId)
        {
            NetSystem.Current.Send(new del_friend_req((uint)roleId));
        }

        public static void Ignore(string roleName)
        {
            NetSystem.Current.Send(new ignore_role_req(roleName));
        }

        /// <summary>
        /// 取消忽略一名玩家
        /// </summary>
        /// <param name="roleId">开销的玩家ID</param>
        public static void RemoveIgnore(RoleID roleId)
        {
            NetSystem.Current.Send(new cancel_ignore_role_req((uint)roleId));
        }

        public static void PatchInfo(FriendInfo info)
        {
            // The indexer adds a new entry or replaces the one with the same RoleId, so patching
            // twice keeps only the latest info.
            _infos[info.RoleId] = info;

            new EventPatchFriend(info.RoleId, info.FriendState).Notify();
        }

        public static void RemoveInfo(RoleID roleId)
        {
            // Removing an unknown id does nothing, but the remove event is still raised.
            _infos.Remove(roleId);

            new EventRemoveFriend(roleId).Notify();
        }

        public static void RemoveAllInfo()
        {
            // Unlike RemoveInfo, this raises no event, so listeners are not told the table was
            // emptied.
            _infos.Clear();
        }

        public static FriendInfo[] GetFriends()
        {
            // Builds a new array on each call, in the dictionary's enumeration order.
            return _infos.Values.Where(x => x.FriendState == FriendInfo.State.Friend).ToArray();
        }

        public static FriendInfo[] GetIgnoredPlayers()
        {
            return _infos.Values.Where(x => x.FriendState == FriendInfo.State.Ignored).ToArray();
        }

        public static FriendInfo[] GetPendingPlayers()
        {
            return _infos.Values.Where(x => x.FriendState == FriendInfo.State.Pending).ToArray();
        }

        public static FriendInfo GetFriendInfo(RoleID roleId)
        {
            // Returns null rather than throwing when the role is not in the table.
            return _infos.ContainsKey(roleId) ? _infos[roleId] : null;
        }

        #endregion

        #region private methods

        /// <summary>
        /// 服务端发来的联系人
        /// </summary>
        /// <param name="e"></param>
        private void S2C_FRIEND_LIST(GameEvent e)
        {
            var rsp = e as S2C_FRIEND_LIST;
            if (rsp != null)
            {
                // Clearing depends on whether the previous response was a last page. For pages
                // with is_last 0, 0, 1: the first page clears because the flag is true and then
                // sets it false. The second page appends. The third appends and sets the flag
                // true, so the next list clears again.
                if (_isLastFriendList)
                {
                    _friends.Clear();
                }
                _isLastFriendList = rsp.is_last > 0;
                foreach (S2C_FRIEND_LIST.Friend friend in rsp.friends)
                {
                    // Keyed assignment, so a role id repeated across pages replaces its earlier
                    // entry.
                    _friends[(RoleID)(int)friend.role_id] = new Friend
                                                                {
                                                                    RoleId = (RoleID)(int)friend.role_id,
                                                                    Category = FriendCategory.Friend,
                                                                    State = (FriendState)(int)friend.state
                                                                };

                    // Reuses the cached role when RoleSystem has one, otherwise creates a new one.
                    // Either way, these four fields are overwritten from the packet before
                    // patching.
                    Role role = RoleSystem.GetRole((RoleID)(int)friend.role_id) ??
                                new Role((RoleID)(int)friend.role_id);
                    role.Honor = friend.honor;
                    role.Badge = friend.badge_id;
                    role.Name = friend.role_name;
                    role.Portrait = friend.icon;

                    RoleSystem.PatchRole(role);
                }
                // The event fires once per complete list, not per page.
                if (rsp.is_last > 0)
                {
                    GameEvent.Notify(EventID.FriendList);
                }
            }
        }

        /// <summary>
        /// 好友添加提醒
        /// </summary>
        /// <param name="e"></param>
        private void S2C_FRIEND_ADD_NTF(GameEvent e)
        {
            var rsp = e as S2C_FRIEND_ADD_NTF;
            if (rsp != null)
            {
            }
        }

        /// <summary>
        /// Initialize does not register this handler or the ones below it with Net.Listen, apart
        /// from S2C_ROLE_SEARCH.
        /// </summary>
        private void S2C_FRIEND_UP_NTF(GameEvent e)
        { 

        }

        private void S2C_FRIEND_DEL_NTF(GameEvent e)
        { 

        }

        private void S2C_FRIEND_ADD(GameEvent e)
        {
        }

        private void S2C_FRIEND_DEL(GameEvent e)
        { 
            
        }

        private void S2C_FRIEND_APPLY_LIST(GameEvent e)
        { 

        }

        private void S2C_FRIEND_APPLY_ADD_NTF(GameEvent e)
        { 

        }

        private void S2C_FRIEND_APPLY_DEL_NTF(GameEvent e)
        {

        }

        private void S2C_FRIEND_APPLY_ACK(GameEvent e)
        {
        }

        private void S2C_ROLE_SEARCH(GameEvent e)
        {
        }

        #endregion
    }
}

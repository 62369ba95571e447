/*
 * Data holders for friend records: FriendInfo has its own State enum, an online flag and a
 * signature, while Friend carries a FriendCategory and a FriendState.
 */
namespace Cafe.Model
{
    public class FriendInfo
    {
        public enum State
        {
            None,
            Pending,
            Friend,
            Ignored,
        }

        public RoleID RoleId { get; set; }
        public State FriendState { get; set; }      // 关系(加好友、好友、忽略)
        public bool IsOnline { get; set; }          // 是否在线
        public string Hello { get; set; }        // 个性签名
       
    }

    public class Friend
    {
        public RoleID RoleId { get; set; }
        public FriendCategory Category { get; set; }
        public FriendState State { get; set; }
        public string Hello { get; set; }
    }

}

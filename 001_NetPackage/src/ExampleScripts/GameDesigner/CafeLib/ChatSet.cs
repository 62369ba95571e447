/*
 * Plain data holder for one chat message: the sender's role id and name, a channel number and the
 * message text.
 */
namespace Cafe.Model
{
    public class ChatInfo
    {
        public RoleID RoleId { get; set; }
        public int Channel { get; set; }
        public string RoleName { get; set; }        // 名字
        public string Content { get; set; }         // 内容
    }
}

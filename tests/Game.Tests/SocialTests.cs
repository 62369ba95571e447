/*
 * Covers friend lists and requests, chat, server messages and error tips over loopback. Requests
 * are read back from the sent frames, with fixed-width text fields decoded by Text. Replies are
 * built with Friend, Online.Body and Wire.Pad and sent with server.Push. Push returns the event
 * the named id raised, and the tests then read the friend, role, chat and message models it
 * filled.
 */
using System;
using System.Linq;
using System.Text;
using Cafe;
using Cafe.GameEvents;
using Cafe.Model;
using Xunit;

namespace Game.Tests
{
    // Friends, chat, server messages and error tips.
    [Collection("host")]
    public class SocialTests
    {
        /// <summary>
        /// Decodes a fixed-width UTF-8 field and trims its trailing zero padding.
        /// </summary>
        static string Text(byte[] body, int at, int width) => Encoding.UTF8.GetString(body, at, width).TrimEnd('\0');

        // c_friend_item: op_type (1 add, 2 remove, 3 update), id, name[32], reserved, level, fight power, online, state.
        static byte[] Friend(uint op, uint id, string name, FriendInfo.State state) => Online.Body(op, id, (name, 32), 0u, 5u, 0u, 1u, (uint)state);

        [Fact]
        public void FriendListsAndRequestsGoThroughFriendSystem()
        {
            using (var server = Online.InWorld())
            {
                FriendSystem.RequestContactList();
                Assert.NotNull(server.Sent("get_friend_list_req"));
                // A leading 1 byte, then eight 60-byte entries. The first entry adds Ann, id 31,
                // as a friend, and the second updates Bob, id 32, as pending. The returned
                // PatchFriend event is Ann's.
                var patched = server.Push("get_friend_list_rsp", Wire.Pad(481, (byte)1, Friend(1, 31, "Ann", FriendInfo.State.Friend), Friend(3, 32, "Bob", FriendInfo.State.Pending)), EventID.PatchFriend);
                Assert.Equal(31, patched.GetProperty("RoleId").ToInt());
                Assert.Equal(31, (int)FriendSystem.GetFriends().Single().RoleId);
                // Friend's online field was 1, which reads as IsOnline.
                Assert.True(FriendSystem.GetFriendInfo((RoleID)31).IsOnline);
                Assert.Equal(32, (int)FriendSystem.GetPendingPlayers().Single().RoleId);
                // Op 2 removes Bob, and his info is gone after the RemoveFriend event.
                Assert.NotNull(server.Push("notify_friend_list_rsp", Wire.Pad(120, Friend(2, 32, "Bob", 0)), EventID.RemoveFriend));
                Assert.Null(FriendSystem.GetFriendInfo((RoleID)32));

                // The newer list fills the roles the list screens read.
                var entry = Online.Body(41u, 900u, 3u, 1u, ("Cid", 32), ("http://icon", 128));
                Assert.NotNull(server.Push("S2C_FRIEND_LIST", Wire.Pad(1409, (byte)1, entry), EventID.FriendList));
                var cid = RoleSystem.GetRole((RoleID)41);
                Assert.Equal(("Cid", 900u, 3u, "http://icon"), (cid.Name, cid.Honor, cid.Badge, cid.Portrait));

                FriendSystem.Invite("Dan");
                Assert.Equal("Dan", Text(server.Sent("apply_friend_req"), 0, 32));
                Assert.NotNull(server.Push("apply_friend_rsp", new byte[0], EventID.FriendInviteRsp));
                FriendSystem.ReplyInvite(1, (RoleID)32);
                // A reply is the decision byte followed by the role id.
                Assert.Equal(Online.Body((byte)1, 32u), server.Sent("deal_apply_friend_req"));
                Assert.NotNull(server.Push("deal_apply_friend_rsp", new byte[0], EventID.FriendApply));
                FriendSystem.RemoveFriend((RoleID)31);
                Assert.Equal(Online.Body(31u), server.Sent("del_friend_req"));
                FriendSystem.Ignore("Eve");
                Assert.Equal("Eve", Text(server.Sent("ignore_role_req"), 0, 32));
                Assert.NotNull(server.Push("ignore_role_rsp", new byte[0], EventID.IgnoreFriend));
                FriendSystem.RemoveIgnore((RoleID)33);
                Assert.Equal(Online.Body(33u), server.Sent("cancel_ignore_role_req"));
                Assert.NotNull(server.Push("cancel_ignore_role_rsp", new byte[0], EventID.IgnoreList));
            }
        }

        [Fact]
        public void ChatMessagesAndErrorTipsReachTheirSystems()
        {
            using (var server = Online.InWorld())
            {
                ChatSystem.SendChat(2, "Ann", "hello");
                var req = server.Sent("chat_req");
                // The chat request is channel 2, a 32-byte name at 4, the byte length 5 of "hello"
                // at 36, and 256 bytes of content at 40.
                Assert.Equal((2u, "Ann", 5u, "hello"), (BitConverter.ToUInt32(req, 0), Text(req, 4, 32), BitConverter.ToUInt32(req, 36), Text(req, 40, 256)));

                // chat_rsp: role id, occupation, vip, channel, nick[32], extra, content[256]; the sender's brief is fetched.
                var chat = server.Push("chat_rsp", Online.Body(51u, 0u, 0u, 2u, ("Ann", 32), 0u, ("hi there", 256)), EventID.Chat);
                // The event's ChatId is the key for looking up the stored chat entry.
                var info = ChatSystem.GetChatInfo(chat.GetProperty("ChatId").ToInt());
                Assert.Equal(((RoleID)51, 2, "Ann", "hi there"), (info.RoleId, info.Channel, info.RoleName, info.Content));
                // The new entry is the last one in channel 2's list.
                Assert.Same(info, ChatSystem.GetChatInfos(2, 10).Last());
                // Receiving a chat from role 51 makes the client send a brief request for that
                // role.
                Assert.Equal(51u, BitConverter.ToUInt32(server.Sent("get_role_brief_info_req"), 0));

                var messages = MessageSystem.Current;
                messages.Send((MessageCategoryID)1, "to all");
                var sent = server.Sent("C2S_MESSAGE");
                // The message request is the category id, then 256 bytes of text.
                Assert.Equal((1u, "to all"), (BitConverter.ToUInt32(sent, 0), Text(sent, 4, 256)));
                var message = (EventMessage)server.Push("S2C_MESSAGE", Online.Body(51u, 1u, ("Ann", 32), ("news", 256)), EventID.Message);
                Assert.Equal((1u, "news"), (message.CategoryId, message.Content));
                var stored = messages.GetMessage((MessageID)message.MessageID);
                Assert.Equal(((RoleID)51, "Ann"), (stored.Sender, stored.SenderName));
                // Category 1 is listed under the World channel and not under Team.
                Assert.Contains(stored, messages.GetChannelMessages(MessageChannelID.World));
                Assert.DoesNotContain(stored, messages.GetChannelMessages(MessageChannelID.Team));

                // S2C_MSG_ERROR {msg id, error id}: an Error event with the tip text from w_msg_tip, and a MessageTip event.
                EventMessageTip tip = null;
                // The MessageTip listener is added just before the push and removed just after, so
                // that it catches only this frame's tip.
                GameEvent.Listen(this, EventID.MessageTip, e => tip = (EventMessageTip)e);
                var error = server.Push("S2C_MSG_ERROR", Online.Body(7u, 1002u), EventID.Error);
                GameEvent.Unlisten(this);
                Assert.Equal("金币不足。", error.GetProperty("Desc").ToString());
                // The error id 1002 is both the key for the tip text in Desc and the tip's Id. The
                // message id 7 is not checked.
                Assert.Equal(1002, tip.Id);
            }
        }
    }
}

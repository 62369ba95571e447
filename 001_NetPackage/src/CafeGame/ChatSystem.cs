/*
 * Keeps a client-side chat history and forwards outgoing chat to the server. SendChat wraps a
 * chat_req packet for NetSystem. ReceiveChat appends each incoming ChatInfo to the log, raises
 * OnEventChatMessage, remembers it as the latest message, stores it in a pool and broadcasts an
 * EventChat carrying the pool id. Readers filter the log by a channel bit mask. Clearing a group
 * removes entries from the log but not from the pool, so ids handed out earlier still resolve
 * through GetChatInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.Core;
using Cafe.Model;
using Cafe.GameEvents;
using Cafe.Json;
using RenderHeads.Media.AVProVideo;
using Cafe.NetPacket;

namespace Cafe
{
    public class ChatSystem : GameSystem.Singleton<ChatSystem>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only the log is emptied here; the pool and the latest-message reference keep their
            // contents across a re-initialize.
            _chatLog.Clear();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        public static event System.Action<ChatInfo> OnEventChatMessage;

        /// <summary>
        /// 加载配表
        /// </summary>
        public static void LoadTable()
        {

        }

        /// <summary>
        /// 想服务器端发送聊天请求
        /// </summary>
        public static void SendChat(int channel, string roleName, string msg)
        {
            // 发送请求
            Singleton<NetSystem>.Current.Send(new chat_req((uint)channel, roleName, msg));
        }

        static List<ChatInfo> _chatLog = new List<ChatInfo>();
        // 所有聊天信息
        static FinitePool<ChatInfo> _chats = new FinitePool<ChatInfo>();

        /// <summary>
        /// 接收聊天消息
        /// </summary>
        /// <param name="info"></param>
        public static void ReceiveChat(ChatInfo info)
        {
            Log.Debug("[{0}]{1}:{2}", info.Channel, info.RoleName, info.Content);
            _chatLog.Add(info);

            if (OnEventChatMessage != null)
            {
                OnEventChatMessage(info);
            }

            newchatinfo = info;

            // The pool id is created only after OnEventChatMessage handlers have run, so those
            // handlers cannot look the message up by id, while EventChat listeners can.
            var chatid = _chats.AddElement(info);
            // 派送通知事件
            GameEvent.Notify(new EventChat(chatid));
        }
        private static ChatInfo newchatinfo;
        public static ChatInfo GetResponseChatInfo()
        {
            return newchatinfo;
        }

        public static ChatInfo[] GetChatInfos(int channelGroup, int maxCount)
        {
            var temp = new List<ChatInfo>();
            foreach (var info in _chatLog)
            {
                // Channel is matched as a bit mask: with channelGroup 6 (bits 1 and 2), a message
                // on channel 2 passes (2 & 6 = 2) and one on channel 1 does not.
                if ((info.Channel & channelGroup) > 0)
                {
                    temp.Add(info);
                }
            }
            var tempCount = temp.Count();
            // Keeps only the newest maxCount matches: 10 matches with maxCount 3 gives GetRange(7,
            // 3), the last three; maxCount 0 yields an empty array.
            if (tempCount > maxCount)
            {
                return temp.ToList().GetRange(tempCount - maxCount, maxCount).ToArray();
            }
            return temp.ToArray();
        }

        public static int GetChatInfoCount(int channelGroup)
        {
            // Uses the same mask test as GetChatInfos, so it equals the length GetChatInfos would
            // return without a cap.
            var temp = new List<ChatInfo>();
            foreach (var info in _chatLog)
            {
                if ((info.Channel & channelGroup) > 0)
                {
                    temp.Add(info);
                }
            }
            return temp.Count();
        }

        public static ChatInfo GetChatInfo(int chatId)
        {
            return _chats.GetElement(chatId);
        }

        public static void ClearChatInfos(int channelGroup)
        {
            _chatLog.RemoveAll(x => (x.Channel & channelGroup) > 0);
        }
    }
}

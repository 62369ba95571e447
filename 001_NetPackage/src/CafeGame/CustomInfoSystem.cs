/*
 * Singleton around CustomInfo. On Initialize it feeds CustomInfo.Deserialize a freshly allocated
 * buffer, and PatchBlob lets other code hand it a byte array to hold.
 */
using System;
using Cafe.Core;
using Cafe.Model;
using Cafe.GameEvents;
using Cafe.Json;
using RenderHeads.Media.AVProVideo;

namespace Cafe
{
    public class CustomInfoSystem : GameSystem.Singleton<CustomInfoSystem>
    {
        private static byte[] _blob;

        public override void Initialize()
        {
            base.Initialize();
            // The buffer is sized as CustomInfo.Length * 4 bytes, so it grows with that length; a
            // new array is made on every Initialize.
            CustomInfo.Deserialize(new byte[CustomInfo.Length * 4]);
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        /// <summary>
        /// 客服消息通知
        /// </summary>
        public static event System.Action<CustomInfo> OnEventCustomInfoMessage;
        
        /// <summary>
        /// 补丁更新
        /// </summary>
        ///<param name="blob"></param>
        public static void PatchBlob(byte[] blob)
        {
            // Only the reference is kept, so later writes by the caller to the same array are
            // visible here, and any earlier array is replaced.
            _blob = blob;
        }

        /// <summary>
        /// 想服务器端发送客服请求
        /// </summary>
        public static void SendCustomInfo(int channel, string roleName, string msg)
        {
        }

          public static void ReceiveCustomInfo(CustomInfo info)
        {
            
        }
    }
}

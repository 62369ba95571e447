/*
 * Keeps a table of named client callbacks and routes remote procedure calls in both directions.
 * `CallServerRpc` sends a name and its parameters to the server. Incoming `S2C_RPC` packets go
 * through `CallClientRpc`, which looks up a callback registered with `AddRpc`. Every callback
 * receives exactly eight uint arguments.
 */
using System;
using Cafe.GameEvents;
using Cafe.NetPacket;
using System.Collections.Generic;
using System.Linq;

namespace Cafe
{
    public class RpcSystem : GameSystem.Singleton<RpcSystem>
    {
        private readonly Dictionary<string, RpcFunc> _rpclist = new Dictionary<string, RpcFunc>();

        public override void Initialize()
        {
            base.Initialize();
            LoadTable();

            Net.Listen(this, ID.S2C_RPC, S2C_RPC);
        }

        public override void Uninitialize()
        {
            Net.Unlisten(this);
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        /// <summary>
        /// Pads or cuts the parameters to eight values. For example, {5, 7} becomes {5, 7, 0, 0, 0,
        /// 0, 0, 0}, and with ten values the last two are dropped. A name with no registered
        /// callback is ignored silently.
        /// </summary>
        public void CallClientRpc(string rpcName, uint[] paramList)
        {
            if (!string.IsNullOrEmpty(rpcName) && paramList != null)
            {
                int maxlength = 8;
                uint[] plist = new uint[maxlength];
                int last = Math.Min(paramList.Length, maxlength);
                for (int i = 0; i < last; ++i) plist[i] = paramList[i];
                for (int i = last; i < maxlength; ++i) plist[i] = 0;

                if (_rpclist.ContainsKey(rpcName))
                {
                    _rpclist[rpcName](plist[0], plist[1], plist[2], plist[3], plist[4], plist[5], plist[6], plist[7]);
                }
            }
        }

        public void CallServerRpc(string rpcName, uint[] paramList)
        {
            // Unlike the client path, the array is sent as given, with no padding or cutting.
            if (!string.IsNullOrEmpty(rpcName) && paramList != null) Net.Send(new C2S_RPC(rpcName, paramList));
        }

        public void AddRpc(string rpcName, RpcFunc callback)
        {
            // Registering an existing name replaces its callback. An empty name or a null callback
            // is ignored.
            if (!string.IsNullOrEmpty(rpcName) && callback != null) _rpclist[rpcName] = callback;
        }

        public void RemoveRpc(string rpcName)
        {
            _rpclist.Remove(rpcName);
        }

        public void ClearRpcs()
        {
            _rpclist.Clear();
        }

        private void LoadTable()
        {
        }

        private void S2C_RPC(GameEvent e)
        {
            S2C_RPC s2c = e as S2C_RPC;
            if (s2c != null && !string.IsNullOrEmpty(s2c.rpcName))
            {
                CallClientRpc(s2c.rpcName, s2c.paramList);
                // The guide-start event is raised after each named RPC, whether or not a callback
                // was registered for it.
                GameEvent.Notify(EventID.GuideStart);
            }
            
        }
    }
}

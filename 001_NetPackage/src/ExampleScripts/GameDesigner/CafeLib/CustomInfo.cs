/*
 * Keeps 64 unsigned 32-bit custom values for the role in one static array and keeps them in step
 * with the server. SetValue writes one slot, then Serialize sends the whole table at once. Fetch
 * only sends a request, and Deserialize fills the array from the reply buffer. Both paths pack
 * each value into 4 bytes in BitConverter's byte order.
 */
using System;
using System.Linq;
using System.Text;

using Cafe.Core;
using Cafe.NetPacket;

namespace Cafe.Model
{
    public class CustomInfo
    {
        public enum CustomId
        {
            Max = 64,
        };

        private static UInt32[] Values;

        static CustomInfo()
        {
            Values = new UInt32[(int)CustomId.Max];
        }

        public static int Length
        {
            get { return Values.Length; }
        }

        public static void SetValue(CustomId id, UInt32 value)
        {
            // Max equals the array length (64), so it is ignored rather than indexing one past the
            // end.
            if (id == CustomId.Max)
                return;
            Values[(int)id] = value;
            Serialize();
        }

        public static UInt32 GetValue(CustomId id)
        {
            if (id == CustomId.Max)
                return 0;
            return Values[(int)id];
        }

        public static void Serialize()
        {
            // 64 values at 4 bytes each make a 256-byte buffer, and value i starts at offset i*4.
            byte[] buff = new byte[Values.Length * 4];
            for (int i = 0; i < Values.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes(Values[i]), 0, buff, i * 4, 4);
            }

            // 发送给服务器
            GameSystem.Singleton<NetSystem>.Current.Send(new update_role_custom_info_req(buff));
        }

        public static void Deserialize(byte[] buff)
        {
            // A null or short buffer leaves every value as it was, and bytes past the first 256
            // are ignored.
            if ((buff == null) || (buff.Length < Values.Length * 4))
            {
                Log.Debug("Error CustomInfo Deserialize. {0}", buff);
                return;
            }

            int offset = 0;
            for (int i = 0; i < Values.Length; i++)
            {
                UInt32 value = BitConverter.ToUInt32(buff, offset);
                offset += 4;
                Values[i] = value;
            }
        }

        public static void Fetch()
        {
            GameSystem.Singleton<NetSystem>.Current.Send(new get_role_custom_info_req());
        }

    }
}

/*
 * Parses a notice of ten 64-bit equipment ids. The initial array only gives the count for
 * ReadUInt64Array, and the returned array replaces it.
 */
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class S2C_EQUIP_LIST_DELETE : Packet
    {
        public ulong[] equip_delete_arr = new ulong[10];

        public S2C_EQUIP_LIST_DELETE(byte[] data)
            : base(ID.S2C_EQUIP_LIST_DELETE, data)
        {
            NetStream stream = new NetStream(data);
            equip_delete_arr = stream.ReadUInt64Array(equip_delete_arr.Length);
        }
    }
}

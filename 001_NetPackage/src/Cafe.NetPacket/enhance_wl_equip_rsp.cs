/*
 * Parses an enhancement result: the is_success byte, then part and level uints. The fields are
 * declared after the constructor but filled by it.
 */
using Led.NetMessage;

namespace Cafe.NetPacket
{
	public class enhance_wl_equip_rsp : Packet
	{
        public enhance_wl_equip_rsp(byte[] data) : base(ID.enhance_wl_equip_rsp, data)
		{
			NetStream stream = new NetStream(data);
			
			this.is_success = stream.ReadByte();
			this.part = stream.ReadUInt32();
			this.level = stream.ReadUInt32();
		}
		public byte is_success;
		public uint part;
		public uint level;
    }
}

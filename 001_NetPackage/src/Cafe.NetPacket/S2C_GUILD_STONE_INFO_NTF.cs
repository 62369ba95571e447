/*
 * Parses a guild stone notice of two 32-bit values: current level, then current hp.
 */
namespace Cafe.NetPacket
{
    public class S2C_GUILD_STONE_INFO_NTF : Packet
    {
        public uint cur_level;
        public uint cur_hp;

        public S2C_GUILD_STONE_INFO_NTF(byte[] data)
            : base(ID.S2C_GUILD_STONE_INFO_NTF, data)
        {
            NetStream stream = new NetStream(data);
            cur_level = stream.ReadUInt32();
            cur_hp = stream.ReadUInt32();
            
        }
    }
}

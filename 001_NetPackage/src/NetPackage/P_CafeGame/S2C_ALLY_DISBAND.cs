/*
 * Parses the S2C_ALLY_DISBAND server packet by reading one name from the payload through ReadUTF8
 * with a length of 32.
 */
namespace Cafe.NetPacket
{
    public class S2C_ALLY_DISBAND : Packet
    {
        public string name;

        public S2C_ALLY_DISBAND(byte[] data) : base(ID.S2C_ALLY_DISBAND, data)
        {
            NetStream reader = new NetStream(data);
            this.name = reader.ReadUTF8(32);
        }
    }
}

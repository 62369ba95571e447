/*
 * Parses an S2C_ALLY_KICK payload by reading a uint32 team_id, then a UTF-8 name read with
 * argument 32.
 */
namespace Cafe.NetPacket
{
    public class S2C_ALLY_KICK : Packet
    {
        public uint team_id;

        public string name;

        public S2C_ALLY_KICK(byte[] data) : base(ID.S2C_ALLY_KICK, data)
        {
            NetStream reader = new NetStream(data);
            this.team_id = reader.ReadUInt32();
            this.name = reader.ReadUTF8(32);
        }
    }
}

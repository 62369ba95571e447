/*
 * Parses the S2C_TEAM_JOIN server packet from two uints read in order: team_id, then role_id.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_JOIN : Packet
    {
        public uint team_id;

        public uint role_id;

        public S2C_TEAM_JOIN(byte[] data) : base(ID.S2C_TEAM_JOIN, data)
        {
            NetStream reader = new NetStream(data);
            this.team_id = reader.ReadUInt32();
            this.role_id = reader.ReadUInt32();
        }
    }
}

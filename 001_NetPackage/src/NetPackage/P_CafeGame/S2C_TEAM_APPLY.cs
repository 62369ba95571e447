/*
 * Parses the S2C_TEAM_APPLY server packet into two uint values, team_id and role_id.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_APPLY : Packet
    {
        public uint role_id;

        public uint team_id;

        public S2C_TEAM_APPLY(byte[] data) : base(ID.S2C_TEAM_APPLY, data)
        {
            NetStream reader = new NetStream(data);
            // On the wire team_id comes before role_id, which is the reverse of the order the
            // fields are declared in.
            this.team_id = reader.ReadUInt32();
            this.role_id = reader.ReadUInt32();
        }
    }
}

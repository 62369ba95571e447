/*
 * Parses the S2C_TEAM_LEADER_CHANGE server packet, whose only payload value is the uint leader.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_LEADER_CHANGE : Packet
    {
        public uint leader;

        public S2C_TEAM_LEADER_CHANGE(byte[] data) : base(ID.S2C_TEAM_LEADER_CHANGE, data)
        {
            NetStream reader = new NetStream(data);
            this.leader = reader.ReadUInt32();
        }
    }
}

/*
 * Parses the S2C_TEAM_APPLY_ACK server packet from four uints read in order: team_id, role_leader,
 * role_apply, ack.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_APPLY_ACK : Packet
    {
        /// <summary>
        /// ack is stored as a raw uint. To interpret it, compare it with these defaults: 0 for
        /// ignore, 1 for accept, 2 for refuse.
        /// </summary>
        public enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public uint team_id;

        public uint role_leader;

        public uint role_apply;

        public uint ack;

        public S2C_TEAM_APPLY_ACK(byte[] data) : base(ID.S2C_TEAM_APPLY_ACK, data)
        {
            NetStream reader = new NetStream(data);
            this.team_id = reader.ReadUInt32();
            this.role_leader = reader.ReadUInt32();
            this.role_apply = reader.ReadUInt32();
            this.ack = reader.ReadUInt32();
        }
    }
}

/*
 * Parses the S2C_TEAM_INVITE_ACK server packet from four uints read in order: team_id, inviter,
 * invitee, ack.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_INVITE_ACK : Packet
    {
        /// <summary>
        /// ack is kept as a raw uint. Matching it against these members gives 0 for ignore, 1 for
        /// accept and 2 for refuse.
        /// </summary>
        public enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public uint team_id;

        public uint inviter;

        public uint invitee;

        public uint ack;

        public S2C_TEAM_INVITE_ACK(byte[] data) : base(ID.S2C_TEAM_INVITE_ACK, data)
        {
            NetStream reader = new NetStream(data);
            this.team_id = reader.ReadUInt32();
            this.inviter = reader.ReadUInt32();
            this.invitee = reader.ReadUInt32();
            this.ack = reader.ReadUInt32();
        }
    }
}

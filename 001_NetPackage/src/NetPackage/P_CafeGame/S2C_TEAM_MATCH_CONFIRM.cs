/*
 * Parses the S2C_TEAM_MATCH_CONFIRM server packet from three uints read in order: match_id, role,
 * ack.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_MATCH_CONFIRM : Packet
    {
        /// <summary>
        /// Here value 0 is ACK_TIMEOUT rather than ACK_IGNORE, so a 0 in ack must be read
        /// differently than 0 in the request-side enums.
        /// </summary>
        public enum ACK
        {
            ACK_TIMEOUT,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public uint match_id;

        public uint role;

        public uint ack;

        public S2C_TEAM_MATCH_CONFIRM(byte[] data) : base(ID.S2C_TEAM_MATCH_CONFIRM, data)
        {
            NetStream reader = new NetStream(data);
            this.match_id = reader.ReadUInt32();
            this.role = reader.ReadUInt32();
            this.ack = reader.ReadUInt32();
        }
    }
}

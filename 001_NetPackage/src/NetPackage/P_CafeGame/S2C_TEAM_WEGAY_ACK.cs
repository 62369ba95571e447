/*
 * Parses the S2C_TEAM_WEGAY_ACK server packet in order: uint team_id, uint ack, and then a name
 * read with ReadUTF8 and a length of 32.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_WEGAY_ACK : Packet
    {
        /// <summary>
        /// The members are ignore, accept and refuse, numbered 0, 1 and 2; ack itself stays a raw
        /// uint.
        /// </summary>
        private enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public uint team_id;

        public uint ack;

        public string name;

        public S2C_TEAM_WEGAY_ACK(byte[] data) : base(ID.S2C_TEAM_WEGAY_ACK, data)
        {
            NetStream reader = new NetStream(data);
            this.team_id = reader.ReadUInt32();
            this.ack = reader.ReadUInt32();
            this.name = reader.ReadUTF8(32);
        }
    }
}

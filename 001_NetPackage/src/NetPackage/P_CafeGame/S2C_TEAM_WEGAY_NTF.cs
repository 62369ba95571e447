/*
 * Parses the S2C_TEAM_WEGAY_NTF server packet: two uint team ids, then name1 and name2, each read
 * with ReadUTF8 and a length of 32.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_WEGAY_NTF : Packet
    {
        public string name1;

        public string name2;

        public uint[] team_id = new uint[2];

        public S2C_TEAM_WEGAY_NTF(byte[] data) : base(ID.S2C_TEAM_WEGAY_NTF, data)
        {
            NetStream reader = new NetStream(data);
            // The two ids come before both names on the wire, although the fields are declared the
            // other way round. The read count comes from the two-slot array.
            this.team_id = reader.ReadUInt32Array(this.team_id.Length);
            this.name1 = reader.ReadUTF8(32);
            this.name2 = reader.ReadUTF8(32);
        }
    }
}

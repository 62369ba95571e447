/*
 * Parses the S2C_TEAM_QUERY server packet: one uint target, then a fixed-length array of uint team
 * values.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_QUERY : Packet
    {
        /// <summary>
        /// This field is static and writable, so changing it alters the teams length, and therefore
        /// the read count, for every packet parsed afterwards.
        /// </summary>
        public static uint MAX_QUERY = 8u;

        public uint target;

        public uint[] teams = new uint[(int)S2C_TEAM_QUERY.MAX_QUERY];

        public S2C_TEAM_QUERY(byte[] data) : base(ID.S2C_TEAM_QUERY, data)
        {
            NetStream reader = new NetStream(data);
            this.target = reader.ReadUInt32();
            // Exactly teams.Length uints are read, eight by default, and the returned array
            // replaces the preallocated one.
            this.teams = reader.ReadUInt32Array(this.teams.Length);
        }
    }
}

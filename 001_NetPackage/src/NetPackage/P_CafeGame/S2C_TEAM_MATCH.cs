/*
 * Parses the S2C_TEAM_MATCH server packet from three uints read in order: target, ticket,
 * match_id. The match_id read here is the value a C2S_TEAM_MATCH_CONFIRM request carries back.
 */
namespace Cafe.NetPacket
{
    public class S2C_TEAM_MATCH : Packet
    {
        public uint target;

        public uint ticket;

        public uint match_id;

        public S2C_TEAM_MATCH(byte[] data) : base(ID.S2C_TEAM_MATCH, data)
        {
            NetStream reader = new NetStream(data);
            this.target = reader.ReadUInt32();
            this.ticket = reader.ReadUInt32();
            this.match_id = reader.ReadUInt32();
        }
    }
}

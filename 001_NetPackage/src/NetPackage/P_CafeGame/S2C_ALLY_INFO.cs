/*
 * Parses the S2C_ALLY_INFO server packet. The payload holds one is_last byte, followed by a run of
 * team records. Each record holds a team_id, a leader_id and a name read with length 32.
 */
namespace Cafe.NetPacket
{
    public class S2C_ALLY_INFO : Packet
    {
        public struct Info
        {
            public uint team_id;

            public uint leader_id;

            public string name;
        }

        public byte is_last;

        /// <summary>
        /// The array is preallocated with eight slots, and its length sets how many records the
        /// constructor reads.
        /// </summary>
        public S2C_ALLY_INFO.Info[] other_teams = new S2C_ALLY_INFO.Info[8];

        public S2C_ALLY_INFO(byte[] data) : base(ID.S2C_ALLY_INFO, data)
        {
            NetStream reader = new NetStream(data);
            this.is_last = reader.ReadByte();
            // Exactly other_teams.Length records are read, eight by default, whatever team count
            // the data holds. Inside each record the fields are read in the order team_id,
            // leader_id, name.
            for (int i = 0; i < this.other_teams.Length; i++)
            {
                this.other_teams[i] = new S2C_ALLY_INFO.Info
                {
                    team_id = reader.ReadUInt32(),
                    leader_id = reader.ReadUInt32(),
                    name = reader.ReadUTF8(32)
                };
            }
        }
    }
}

/*
 * Builds the C2S_TEAM_APPLY_ACK request by writing applyRole and then the ACK value cast to uint.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_APPLY_ACK : RequestStream
    {
        public enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public C2S_TEAM_APPLY_ACK(uint applyRole, C2S_TEAM_APPLY_ACK.ACK ack) : base(ID.C2S_TEAM_APPLY_ACK)
        {
            this.Write(applyRole);
            // Given the enum's default numbering, ACK_IGNORE goes out as 0, ACK_ACCEPT as 1 and
            // ACK_REFUSE as 2.
            this.Write((uint)ack);
        }
    }
}

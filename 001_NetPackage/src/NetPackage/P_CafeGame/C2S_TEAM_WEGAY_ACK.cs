/*
 * Builds the C2S_TEAM_WEGAY_ACK request by writing team_id and then ack as uints. The nested ACK
 * members number 0, 1 and 2.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_WEGAY_ACK : RequestStream
    {
        public enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public C2S_TEAM_WEGAY_ACK(uint team_id, uint ack) : base(ID.C2S_TEAM_WEGAY_ACK)
        {
            this.Write(team_id);
            this.Write(ack);
        }
    }
}

/*
 * Builds the C2S_TEAM_MATCH_CONFIRM request by writing match_id and then ack as uints. ack is a
 * raw uint, and the nested ACK members number 0, 1 and 2.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_MATCH_CONFIRM : RequestStream
    {
        public enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public C2S_TEAM_MATCH_CONFIRM(uint match_id, uint ack) : base(ID.C2S_TEAM_MATCH_CONFIRM)
        {
            this.Write(match_id);
            this.Write(ack);
        }
    }
}

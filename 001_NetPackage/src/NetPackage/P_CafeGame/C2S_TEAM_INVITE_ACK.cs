/*
 * Builds the C2S_TEAM_INVITE_ACK request from three uints written in order: team, inviter, and
 * then the ACK value.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_INVITE_ACK : RequestStream
    {
        public enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public C2S_TEAM_INVITE_ACK(uint team, uint inviter, C2S_TEAM_INVITE_ACK.ACK ack) : base(ID.C2S_TEAM_INVITE_ACK)
        {
            this.Write(team);
            this.Write(inviter);
            // The cast sends 0 for ignore, 1 for accept and 2 for refuse.
            this.Write((uint)ack);
        }
    }
}

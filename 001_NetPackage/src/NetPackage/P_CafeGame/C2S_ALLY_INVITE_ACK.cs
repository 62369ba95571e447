/*
 * Builds the C2S_ALLY_INVITE_ACK request by writing team_id and then ack, each as a uint.
 */
namespace Cafe.NetPacket
{
    public class C2S_ALLY_INVITE_ACK : RequestStream
    {
        /// <summary>
        /// The members default to 0, 1 and 2, but the constructor's ack parameter is a plain uint.
        /// </summary>
        public enum ACK
        {
            ACK_IGNORE,
            ACK_ACCEPT,
            ACK_REFUSE
        }

        public uint team_id;

        public uint ack;

        public C2S_ALLY_INVITE_ACK(uint team_id, uint ack) : base(ID.C2S_ALLY_INVITE_ACK)
        {
            this.Write(team_id);
            this.Write(ack);
        }
    }
}

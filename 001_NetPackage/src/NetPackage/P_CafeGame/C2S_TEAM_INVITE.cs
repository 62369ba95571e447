/*
 * Builds the C2S_TEAM_INVITE request by writing team_id first and invitee second, both as uint.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_INVITE : RequestStream
    {
        public C2S_TEAM_INVITE(uint team_id, uint invitee) : base(ID.C2S_TEAM_INVITE)
        {
            this.Write(team_id);
            this.Write(invitee);
        }
    }
}

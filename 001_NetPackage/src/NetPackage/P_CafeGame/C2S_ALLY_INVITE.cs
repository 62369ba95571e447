/*
 * Builds the C2S_ALLY_INVITE request, whose body is the single uint team_id passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_ALLY_INVITE : RequestStream
    {
        public C2S_ALLY_INVITE(uint team_id) : base(ID.C2S_ALLY_INVITE)
        {
            this.Write(team_id);
        }
    }
}

/*
 * Builds the C2S_TEAM_WEGAY request, whose body is the single uint team_id passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_WEGAY : RequestStream
    {
        public C2S_TEAM_WEGAY(uint team_id) : base(ID.C2S_TEAM_WEGAY)
        {
            this.Write(team_id);
        }
    }
}

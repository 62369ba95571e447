/*
 * Builds the C2S_TEAM_QUIT request, whose body is the single uint team passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_QUIT : RequestStream
    {
        public C2S_TEAM_QUIT(uint team) : base(ID.C2S_TEAM_QUIT)
        {
            this.Write(team);
        }
    }
}

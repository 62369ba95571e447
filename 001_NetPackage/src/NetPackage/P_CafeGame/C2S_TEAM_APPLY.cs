/*
 * Builds the C2S_TEAM_APPLY request, whose body is the single uint team passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_APPLY : RequestStream
    {
        public C2S_TEAM_APPLY(uint team) : base(ID.C2S_TEAM_APPLY)
        {
            this.Write(team);
        }
    }
}

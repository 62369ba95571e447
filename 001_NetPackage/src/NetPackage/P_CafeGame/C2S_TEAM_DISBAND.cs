/*
 * Builds the C2S_TEAM_DISBAND request, whose body is the single uint team passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_DISBAND : RequestStream
    {
        public C2S_TEAM_DISBAND(uint team) : base(ID.C2S_TEAM_DISBAND)
        {
            this.Write(team);
        }
    }
}

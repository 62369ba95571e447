/*
 * Builds the C2S_TEAM_KICK request by writing team and then role, both as uint.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_KICK : RequestStream
    {
        public C2S_TEAM_KICK(uint team, uint role) : base(ID.C2S_TEAM_KICK)
        {
            this.Write(team);
            this.Write(role);
        }
    }
}

/*
 * Builds the C2S_ALLY_KICK request, whose body is the single uint team_id passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_ALLY_KICK : RequestStream
    {
        public C2S_ALLY_KICK(uint team_id) : base(ID.C2S_ALLY_KICK)
        {
            this.Write(team_id);
        }
    }
}

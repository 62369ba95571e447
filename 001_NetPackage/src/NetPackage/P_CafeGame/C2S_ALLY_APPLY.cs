/*
 * Builds the C2S_ALLY_APPLY request, whose body is the single uint team_id passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_ALLY_APPLY : RequestStream
    {
        public C2S_ALLY_APPLY(uint team_id) : base(ID.C2S_ALLY_APPLY)
        {
            this.Write(team_id);
        }
    }
}

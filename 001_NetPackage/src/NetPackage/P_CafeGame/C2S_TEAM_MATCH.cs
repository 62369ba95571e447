/*
 * Builds the C2S_TEAM_MATCH request, whose body is the single uint target passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_MATCH : RequestStream
    {
        public C2S_TEAM_MATCH(uint target) : base(ID.C2S_TEAM_MATCH)
        {
            this.Write(target);
        }
    }
}

/*
 * Builds the C2S_TEAM_QUERY request, whose body is the single uint target passed in.
 */
namespace Cafe.NetPacket
{
    public class C2S_TEAM_QUERY : RequestStream
    {
        public C2S_TEAM_QUERY(uint target) : base(ID.C2S_TEAM_QUERY)
        {
            this.Write(target);
        }
    }
}

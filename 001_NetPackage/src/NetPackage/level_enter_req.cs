/*
 * Builds the level_enter_req request, whose body is the single uint level_id passed in.
 */
namespace Cafe.NetPacket
{
    public class level_enter_req : RequestStream
    {
        public level_enter_req(uint level_id) : base(ID.level_enter_req)
        {
            this.Write(level_id);
        }
    }
}

/*
 * Builds the role_change_target_req request, whose body is the single uint target_unit_id passed
 * in.
 */
namespace Cafe.NetPacket
{
    public class role_change_target_req : RequestStream
    {
        public role_change_target_req(uint target_unit_id) : base(ID.role_change_target_req)
        {
            this.Write(target_unit_id);
        }
    }
}

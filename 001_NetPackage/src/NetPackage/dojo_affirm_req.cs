/*
 * Builds the dojo_affirm_req request, whose body is the single confirm byte.
 */
namespace Cafe.NetPacket
{
    public class dojo_affirm_req : RequestStream
    {
        public dojo_affirm_req(byte confirm) : base(ID.dojo_affirm_req)
        {
            this.Write(confirm);
        }
    }
}

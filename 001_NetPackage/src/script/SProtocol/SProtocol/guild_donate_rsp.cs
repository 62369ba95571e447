/*
 * Passes its identifier and payload to the base constructor and reads no fields itself.
 */
namespace Cafe.NetPacket
{
    public class guild_donate_rsp : Packet
    {
        public guild_donate_rsp(byte[] data)
            : base(ID.guild_donate_rsp, data)
        {
        }
    }
}

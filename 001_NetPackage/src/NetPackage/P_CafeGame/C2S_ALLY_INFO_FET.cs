/*
 * Builds the C2S_ALLY_INFO_FET request; nothing is written after the base constructor takes its
 * ID.
 */
namespace Cafe.NetPacket
{
    public class C2S_ALLY_INFO_FET : RequestStream
    {
        public C2S_ALLY_INFO_FET() : base(ID.C2S_ALLY_INFO_FET)
        {
        }
    }
}

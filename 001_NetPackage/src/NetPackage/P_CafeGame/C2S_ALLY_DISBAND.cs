/*
 * Builds the C2S_ALLY_DISBAND request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class C2S_ALLY_DISBAND : RequestStream
    {
        public C2S_ALLY_DISBAND() : base(ID.C2S_ALLY_DISBAND)
        {
        }
    }
}

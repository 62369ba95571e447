/*
 * Builds the C2S_ALLY_QUIT request; nothing is written after the base constructor takes its ID.
 */
namespace Cafe.NetPacket
{
    public class C2S_ALLY_QUIT : RequestStream
    {
        public C2S_ALLY_QUIT() : base(ID.C2S_ALLY_QUIT)
        {
        }
    }
}

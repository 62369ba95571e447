/*
 * A request that can render itself as a byte array.
 */
namespace Cafe.NetPacket
{
    public interface IRequest
    {
        byte[] GetBytes();
    }
}

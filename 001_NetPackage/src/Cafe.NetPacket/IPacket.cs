/*
 * A packet exposes its ID and converts itself to a GameEvent.
 */
namespace Cafe.NetPacket
{
    public interface IPacket
    {
        ID PacketID { get; }

        GameEvent ConvertToEvent();
    }
}

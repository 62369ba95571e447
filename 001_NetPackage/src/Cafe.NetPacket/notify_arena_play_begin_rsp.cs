/*
 * Parses arena play begin and end notices, each a single 32-bit id. Raises EventArenaPlayBegin or
 * EventArenaPlayEnd carrying that id.
 */
using Cafe.GameEvents;
namespace Cafe.NetPacket
{
    public class notify_arena_play_begin_rsp : Packet
    {
        public notify_arena_play_begin_rsp(byte[] data)
            : base(ID.notify_arena_play_begin_rsp, data)
        {
            int offset = 0;
            uint id = Packet.ReadUInt32(data, ref offset);

            GameEvent.Notify(new EventArenaPlayBegin(id));
        }
    }

    public class notify_arena_play_end_rsp : Packet
    {
        public notify_arena_play_end_rsp(byte[] data)
            : base(ID.notify_arena_play_end_rsp, data)
        {
            int offset = 0;
            // This has the same one-field layout as the begin notice.
            uint id = Packet.ReadUInt32(data, ref offset);

            GameEvent.Notify(new EventArenaPlayEnd(id));
        }
    }
}

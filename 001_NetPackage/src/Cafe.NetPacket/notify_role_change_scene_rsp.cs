/*
 * Parses a scene change notice of one 32-bit scene id. Raises EventSceneNotifyChange with the id
 * cast to int, then logs it.
 */
using Cafe.Model;

namespace Cafe.NetPacket
{
    public class notify_role_change_scene_rsp : Packet
    {
        public notify_role_change_scene_rsp(byte[] data)
            : base(ID.notify_role_change_scene_rsp, data)
        {
            int offset = 0;
            uint scene_id = Packet.ReadUInt32(data, ref offset);
            GameEvent.Notify(new GameEvents.EventSceneNotifyChange((int)scene_id));
            Log.Debug("notify_role_change_scene_rsp " + scene_id);
        }
    }
}

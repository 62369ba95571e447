/*
 * Parses a level change notice into a LevelId that is stored in the property bag rather than a
 * field.
 */
using Cafe.Model;

namespace Cafe.NetPacket
{
    public class notify_role_change_level_rsp : Packet
    {
        public int LevelId
        {
            // The getter converts the stored value with ToInt. The setter is private, so only
            // parsing sets it.
            get { return GetProperty("LevelId").ToInt(); }
            private set { SetProperty("LevelId", value); }
        }

        public notify_role_change_level_rsp(byte[] data)
            : base(ID.notify_role_change_level_rsp, data)
        {
            int offset = 0;
            LevelId = (int)Packet.ReadUInt32(data, ref offset);
        }
    }
}

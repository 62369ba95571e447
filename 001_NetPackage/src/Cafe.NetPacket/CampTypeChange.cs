/*
 * Sends a camp type change and parses a reply of role id, camp type and camp id.
 */
namespace Cafe.NetPacket
{
    public class C2S_CAMP_TYPE_CHANGE : RequestStream
    {
        public C2S_CAMP_TYPE_CHANGE(uint nCampType)
            : base(ID.C2S_CAMP_TYPE_CHANGE)
        {
            Write(nCampType);
        }
    }

    public class S2C_CAMP_TYPE_CHANGE : Packet
    {
        public uint nCampType;
        public uint nCampId;
        public uint roleId;

        public S2C_CAMP_TYPE_CHANGE(byte[] data)
            : base(ID.S2C_CAMP_TYPE_CHANGE, data)
        {
            NetStream stream = new NetStream(data);
            // roleId comes first on the wire, unlike the field declarations. The reads, not the
            // declarations, define the layout.
            roleId = stream.ReadUInt32();
            nCampType = stream.ReadUInt32();
            nCampId = stream.ReadUInt32();
        }
    }
}

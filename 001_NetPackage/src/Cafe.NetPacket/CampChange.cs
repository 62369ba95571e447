/*
 * Sends a camp change with a type and a camp id, in that order, and parses the reply's single camp
 * id.
 */
namespace Cafe.NetPacket
{
    public class C2S_CAMP_CHANGE : RequestStream
    {
        public C2S_CAMP_CHANGE(uint nType, uint nCampID)
            :base(ID.C2S_CAMP_CHANGE)
        {
            Write(nType);
            Write(nCampID);
        }
    }

    public class S2C_CAMP_CHANGE : Packet
    {
        public uint nCampID;
        public S2C_CAMP_CHANGE(byte[] data)
            : base(ID.S2C_CAMP_CHANGE, data)
        {
            NetStream stream = new NetStream(data);
            // The reply carries only the camp id, not the type.
            nCampID = stream.ReadUInt32();
        }
    }
}

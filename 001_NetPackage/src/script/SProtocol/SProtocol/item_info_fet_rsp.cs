/*
 * Decodes one entry: a 32-bit unit_id, a quality byte, a 32-byte UTF-8 name and an is_mine byte.
 */
namespace Cafe.NetPacket
{
    public class item_info_fet_rsp : Packet
    {
        public Info[] Infos = new Info[1];

        public item_info_fet_rsp(byte[] data)
            : base(ID.item_info_fet_rsp, data)
        {
            NetStream stream = new NetStream(data);
            for (var i = 0; i < this.Infos.Length; ++i)
            {
                // Infos holds structs, and indexing the array assigns into the stored element
                // directly; copying the element to a local first would leave the array unchanged.
                this.Infos[i].unit_id = stream.ReadUInt32();
                this.Infos[i].quality = stream.ReadByte();
                this.Infos[i].name = stream.ReadUTF8(32);
                this.Infos[i].is_mine = stream.ReadByte();
            }
        }

        public struct Info
        {
            public uint unit_id;
            public byte quality;
            public string name;
            public byte is_mine;
        }
    }
}

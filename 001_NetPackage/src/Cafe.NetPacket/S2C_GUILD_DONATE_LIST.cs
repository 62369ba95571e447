/*
 * Requests a guild's donation list by guild id and parses a reply of that guild id followed by
 * exactly three donate ids.
 */
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class C2S_GUILD_DONATE_LIST_FET : RequestStream
    {
        public C2S_GUILD_DONATE_LIST_FET(uint guild_id)
            : base(ID.C2S_GUILD_DONATE_LIST_FET)
        {
            Write(guild_id);
        }
    }

    public class S2C_GUILD_DONATE_LIST : Packet
    {
        public uint guild_id;
        public uint[] donate_id = new uint[3];

        public S2C_GUILD_DONATE_LIST(byte[] data)
            : base(ID.S2C_GUILD_DONATE_LIST, data)
        {
            NetStream stream = new NetStream(data);
            guild_id = stream.ReadUInt32();
            // The length 3 from the field initializer decides how many ids are read; the returned
            // array replaces it.
            donate_id = stream.ReadUInt32Array(donate_id.Length);
            
        }
    }
}

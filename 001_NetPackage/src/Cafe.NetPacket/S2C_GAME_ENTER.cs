/*
 * Sends the role id chosen to enter the game and parses the role id the server returns; both are
 * single 32-bit values.
 */
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class C2S_GAME_ENTER : RequestStream
    {
        public C2S_GAME_ENTER(uint my_role_id)
            : base(ID.C2S_GAME_ENTER)
        {
            Write(my_role_id);
        }
    }

    public class S2C_GAME_ENTER : Packet
    {
        public uint role_id;
        public S2C_GAME_ENTER(byte[] data)
            : base(ID.S2C_GAME_ENTER, data)
        {
            NetStream stream = new NetStream(data);
            role_id = stream.ReadUInt32();
        }
    }        
}

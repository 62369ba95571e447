/*
 * Sends an empty logout request. Parsing the reply disconnects the network and switches the client
 * to the "Login" state.
 */
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class C2S_GAME_LOGOUT : RequestStream
    {
        public C2S_GAME_LOGOUT()
            : base(ID.C2S_GAME_LOGOUT)
        {
        }
    }

    public class S2C_GAME_LOGOUT : Packet
    {
        public S2C_GAME_LOGOUT(byte[] data)
            : base(ID.S2C_GAME_LOGOUT, data)
        {
            // Disconnect runs before the state change.
            GameSystem.Singleton<NetSystem>.Current.Disconnect();
            Client.Current.GoState("Login");
        }
    }        
}

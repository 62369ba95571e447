/*
 * Sends the login request with the account in a 64-length field and the key in a 16-length field.
 * The reply body is not parsed.
 */
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class C2S_ACCOUNT_LOGIN : RequestStream
    {
        public C2S_ACCOUNT_LOGIN(string account, string key)
            : base(ID.C2S_ACCOUNT_LOGIN)
        {
            Write(account, 64);
            Write(key, 16);
        }
    }

    public class S2C_ACCOUNT_LOGIN : Packet
    {
        public S2C_ACCOUNT_LOGIN(byte[] data)
            : base(ID.S2C_ACCOUNT_LOGIN, data)
        {
            
        }
    }
}

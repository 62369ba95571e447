/*
 * Requests the role list with an empty request and parses a reply that always has exactly three
 * role slots. Each slot is laid out as id, state, level, gender and a 32-length name.
 */
namespace Cafe.NetPacket
{
    public class C2S_ACCOUNT_ROLE_LIST_FET : RequestStream
    {
        public C2S_ACCOUNT_ROLE_LIST_FET()
            : base(ID.C2S_ACCOUNT_ROLE_LIST_FET)
        {
        }
    }

    public class S2C_ACCOUNT_ROLE_LIST : Packet
    {
        public struct role
        {
            public uint role_id;
            public byte role_state;
            public byte lv;
            public byte gender;
            public string nick_name;

        }

        /// <summary>
        /// The array length, not the payload, decides how many slots are read, so changing 3
        /// changes the reply size this expects.
        /// </summary>
        public role[] roles = new role[3];

        public S2C_ACCOUNT_ROLE_LIST(byte[] data)
            : base(ID.S2C_ACCOUNT_ROLE_LIST, data)
        {
            NetStream stream = new NetStream(data);
            for (var i = 0; i < roles.Length; ++i)
            {
                // Because role is a struct, roles[i].field writes straight into the array element.
                // Copying the element to a local first would lose the values.
                roles[i].role_id = stream.ReadUInt32();
                roles[i].role_state = stream.ReadByte();
                roles[i].lv = stream.ReadByte();
                roles[i].gender = stream.ReadByte();
                roles[i].nick_name = stream.ReadUTF8(32);
            }
        }
    }
}

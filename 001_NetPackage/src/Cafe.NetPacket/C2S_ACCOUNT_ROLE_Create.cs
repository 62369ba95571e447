/*
 * Builds the role-creation request and parses the created role from the reply. Both directions use
 * a name length of 32, and the reply layout matches one slot of the role list reply.
 */
using System;

namespace Cafe.NetPacket
{
    public class account_role_create_req : RequestStream
    {
        public account_role_create_req(byte gender
            , byte skill_category
            , String role_name)
            : base(ID.C2S_ACCOUNT_ROLE_CREATE)
        {

            // Call order is wire order: gender, skill_category, then the name.
            Write(gender);
            Write(skill_category);
            Write(role_name, 32);
        }
    }

    public class S2C_ACCOUNT_ROLE_CREATE : Packet
    {
        public uint role_id;
        public byte role_state;
        public byte lv;
        public byte gender;
        public string nick_name;
        public S2C_ACCOUNT_ROLE_CREATE(byte[] data)
            : base(ID.S2C_ACCOUNT_ROLE_CREATE, data)
        {
            NetStream stream = new NetStream(data);
            // Read order fixes the layout: id, state, level, gender, then the 32-length name.
            role_id = stream.ReadUInt32();
            role_state = stream.ReadByte();
            lv = stream.ReadByte();
            gender = stream.ReadByte();
            nick_name = stream.ReadUTF8(32);
        }
    }

}

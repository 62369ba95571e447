/*
 * Sends a role delete request by id and parses the deleted role's id from the reply.
 */
using System;
using Cafe.Model;
using Cafe.GameSystems;

namespace Cafe.NetPacket
{
    public class C2S_ROLE_DELETE : RequestStream
    {
        public C2S_ROLE_DELETE(uint role_id)
            : base(ID.C2S_ROLE_DELETE)
        {
            Write(role_id);
        }
    }

    public class S2C_ROLE_DELETE : Packet
    {
        public RoleID role_id
        {
            get;
            set;
        }
        public S2C_ROLE_DELETE(byte[] data)
            : base(ID.S2C_ROLE_DELETE, data)
        {
            
            // BitConverter reads the first four bytes in the machine's byte order rather than
            // through NetStream. The value passes through int into RoleID.
            role_id = (RoleID)(int)BitConverter.ToUInt32(data, 0);
        }
    }        
}

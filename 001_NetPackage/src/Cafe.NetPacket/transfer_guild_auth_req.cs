/*
 * Builds the transfer request carrying one UInt32 member_id, 16 bytes in total.
 */
using System;

namespace Cafe.NetPacket
{
    public class transfer_guild_auth_req : RequestStream
    {
        public transfer_guild_auth_req(UInt32 member_id) : base(ID.transfer_guild_auth_req)
        {
            this.Write(member_id);
        }
    }
}

/*
 * Builds the guild search request: a UInt32 guild_id, then guild_name as a fixed 32-byte UTF-8
 * field.
 */
using System;

namespace Cafe.NetPacket
{
    public class search_guild_req : RequestStream
    {
        public search_guild_req(UInt32 guild_id, string guild_name)
            : base(ID.search_guild_req)
        {
            this.Write(guild_id);
            this.Write(guild_name, 32);
        }
    }
}

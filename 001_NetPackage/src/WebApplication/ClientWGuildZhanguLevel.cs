/*
 * Maps each guild aura category to an unsigned maximum level for one row.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public partial class WGuildZhanguLevel
    {
        public ID Id { get; set; }
        public Dictionary<GuildAuraCategory, uint> MaxLevels { get; set; }

        public WGuildZhanguLevel()
        {
            // Starts empty rather than null, so lookups need no null check.
            MaxLevels = new Dictionary<GuildAuraCategory, uint>();
        }
    }
}

/*
 * Event under EventID.GuildSearch that stores the searched guild id under "GuildId".
 */
using Cafe.Core;
using Cafe.Model;

namespace Cafe.GameEvents
{
    public class EventSearchGuild : GameEvent
    {
        public EventSearchGuild(int guildid):base(EventID.GuildSearch)
		{
            SetProperty("GuildId",guildid);
		}
    }
}

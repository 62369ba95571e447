/*
 * Links a member's RoleID to the GuildAuth.ID it holds, with no logic.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public class GuildMember
    {
        public RoleID RoleId
        {
            get;
            set;
        }
        public GuildAuth.ID AuthId
        {
            get;
            set;
        }
    }
}

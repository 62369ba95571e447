/*
 * Plain data holder pairing a role's ID and name with a guild's ID and name.
 */
namespace Cafe.Model
{
    public class GuildInviteInfo
    {
        public RoleID RoleId { get; set; }
        public string RoleName { get; set; }

        public Guild.ID GuildId { get; set; }
        public string GuildName { get; set; }
    }
}

/*
 * Partial class pairing a GuildAuth.ID with its Name, with no logic.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public partial class GuildAuth
    {
        public GuildAuth.ID Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
    }
}

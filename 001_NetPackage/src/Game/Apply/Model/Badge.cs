/*
 * Plain data for a badge: BadgeID, Tag, Name, Icon and Desc. All are auto-properties, with no
 * logic or checks.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public class Badge
    {
        public BadgeID Id
        {
            get;
            set;
        }
        public string Tag
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Icon
        {
            get;
            set;
        }
        public string Desc
        {
            get;
            set;
        }
    }
}

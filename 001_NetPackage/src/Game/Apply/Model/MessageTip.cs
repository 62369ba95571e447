/*
 * Partial class with a tip's id, Tag, Name and Desc and three int settings, Floating, Rolling and
 * Pop. Nothing here interprets them.
 */
namespace Cafe.Model
{
    public partial class MessageTip
    {
        public MessageTip.ID Id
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
        public string Desc
        {
            get;
            set;
        }
        public int Floating
        {
            get;
            set;
        }
        public int Rolling
        {
            get;
            set;
        }
        public int Pop
        {
            get;
            set;
        }
    }
}

/*
 * Plain data for one entry: a uint Id and a Name, plus one numeric field per action name.
 * Applylist, Promote, Kick, Demote, Desc and Leave are uint, and Transfer is an int. Nothing here
 * interprets the values.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public class GuildAuthData
    {
        public uint Id
        {
            get;
            set;
        }
        public uint Applylist
        {
            get;
            set;
        }
        public uint Promote
        {
            get;
            set;
        }
        public uint Kick
        {
            get;
            set;
        }
        public uint Demote
        {
            get;
            set;
        }
        public uint Desc
        {
            get;
            set;
        }
        public uint Leave
        {
            get;
            set;
        }
        public int Transfer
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

/*
 * Guild parameters for one Level: caps on members, honor and money, the honor and money needed,
 * the stone's icon, model and duration, and a daily consume amount. Every value is unsigned or a
 * string, with no checks or logic here.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public class GuildPrototype
    {
        public uint Level
        {
            get;
            set;
        }
        public uint MemberMax
        {
            get;
            set;
        }
        public uint HonerMax
        {
            get;
            set;
        }
        public uint MoneyMax
        {
            get;
            set;
        }
        public uint NeedHonor
        {
            get;
            set;
        }
        public uint NeedMoney
        {
            get;
            set;
        }
        public string StoneIcon
        {
            get;
            set;
        }
        public string StoneModel
        {
            get;
            set;
        }
        public uint StoneDuration
        {
            get;
            set;
        }
        public uint DailyConsume
        {
            get;
            set;
        }
    }
}

/*
 * Plain data holder for an achievement definition: id, name, icon and description, a Counter
 * string paired with an integer Value, Money and Honor amounts, and numbered Force, Hero and Mode
 * ints. No member has logic or validation; other code fills and reads the auto-properties.
 */
namespace Cafe.Model
{
    public class Achievement
    {
        public AchievementID Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Counter
        {
            get;
            set;
        }
        public int Value
        {
            get;
            set;
        }
        public int Money
        {
            get;
            set;
        }
        public int Honor
        {
            get;
            set;
        }
        public string Icon
        {
            get;
            set;
        }
        /// <summary>
        /// The numbered Force, Hero and Mode fields are separate ints, and nothing here checks
        /// their values.
        /// </summary>
        public int Force1
        {
            get;
            set;
        }
        public int Force2
        {
            get;
            set;
        }
        public int Hero1
        {
            get;
            set;
        }
        public int Hero2
        {
            get;
            set;
        }
        public int Hero3
        {
            get;
            set;
        }
        public int Hero4
        {
            get;
            set;
        }
        public int Hero5
        {
            get;
            set;
        }
        public int Mode1
        {
            get;
            set;
        }
        public int Mode2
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

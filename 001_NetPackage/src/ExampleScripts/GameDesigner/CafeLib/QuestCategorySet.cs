/*
 * Two-way lookup between quest category ids and names, filled from the w_quest_category table by
 * LoadTable. LoadTable does not clear the dictionaries, so a second call merges into what is
 * already there. GetCategaryMax and GetIds read the name-to-id dictionary, so they see one id per
 * distinct name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cafe.Model
{
    public static class QuestCategory
    {
        public enum ID
        {
            None = 0,

            Main        = 1,
            Skill       = 2,
            Guild       = 3,
            Bounty      = 4,
            Daily       = 5,
            Activity    = 6,
            

            Fist = 21,
            Sword = 22,
            Blade = 23,
            Spear = 24,
            Axe = 25,
            Bow = 26,
            Sling = 27,

            /// <summary>
            /// Min shares the value 1 with Main, and Max (100) is above every named category.
            /// </summary>
            Min         = 1,
            Max         = 100,
        }

        private static Dictionary<int, string> _names = new Dictionary<int, string>();
        private static Dictionary<string, int> _ids = new Dictionary<string, int>();

        public static string GetName(ID id)
        {
            return _names.ContainsKey((int)id) ? _names[(int)id] : "";
        }

        public static string GetName(int id)
        {
            return _names.ContainsKey(id) ? _names[id] : "";
        }

        public static ID GetId(string name)
        {
            return (ID)(_ids.ContainsKey(name) ? _ids[name] : 0);
        }

        private static void SetQuestCategory(int id, string name)
        {
            _names[id] = name;
            _ids[name] = id;
        }

        private static void SetQuestCategory(ID id, string name)
        {
            SetQuestCategory((int)id, name);
        }

        public static int GetCategaryMax()
        {
            // Gives the number of distinct names, not the largest id: loading ids 1, 2 and 21
            // gives 3.
            return _ids.Count;
        }

        public static int[] GetIds()
        {
            // Ids come back in the dictionary's enumeration order. An id whose name was later
            // given to another id is missing.
            return _ids.Values.ToArray<int>();
        }

        public static void LoadTable()
        {
            List<DB.w_quest_category> list = DB.QueryHelper<DB.w_quest_category>.QueryAll();
            foreach (var v in list)
            {
                QuestCategory.SetQuestCategory(v.id, v.name);
            }
        }
    }
}

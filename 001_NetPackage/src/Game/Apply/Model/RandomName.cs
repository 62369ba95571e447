/*
 * Static lookup of last and first names by uint id, filled from the w_last_name and w_first_name
 * tables by LoadTable. Lookups return an empty string for an unknown id, and so for every id
 * before LoadTable runs.
 */
using Cafe.DB;
using System.Collections.Generic;
namespace Cafe.Model
{
    public class RandomName
    {
        private static Dictionary<uint, string> _lastNames = new Dictionary<uint, string>();
        private static Dictionary<uint, string> _firstNames = new Dictionary<uint, string>();
        public static string GetLastName(uint id)
        {
            return (!RandomName._lastNames.ContainsKey(id)) ? "" : RandomName._lastNames[id];
        }
        public static string GetFirstName(uint id)
        {
            return (!RandomName._firstNames.ContainsKey(id)) ? "" : RandomName._firstNames[id];
        }
        /// <summary>
        /// Each table is cleared just before its own query, so a reload drops stale entries, and a
        /// repeated id keeps the last row read. If the first-name query throws, last names are
        /// already reloaded and first names are left empty.
        /// </summary>
        public static void LoadTable()
        {
            RandomName._lastNames.Clear();
            List<w_last_name> list = QueryHelper<w_last_name>.QueryAll();
            foreach (w_last_name current in list)
            {
                RandomName._lastNames[(uint)current.id] = current.name;
            }
            RandomName._firstNames.Clear();
            List<w_first_name> list2 = QueryHelper<w_first_name>.QueryAll();
            foreach (w_first_name current2 in list2)
            {
                RandomName._firstNames[(uint)current2.id] = current2.name;
            }
        }
    }
}

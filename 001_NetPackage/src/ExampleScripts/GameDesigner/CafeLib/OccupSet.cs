/*
 * Two-way lookup between profession ids and profession names, kept in two static dictionaries that
 * SetOccup writes together. The static constructor and LoadAttribute have empty bodies, so the
 * dictionaries hold only what SetOccup adds. GetName returns an empty string and GetId returns
 * None for any key not present.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public static class Occup
    {
        public enum ID
        {
            None = 0,

            Fighter = 1,
            Swordman = 2,
            Magic = 3,

            //隐藏职业(XKer)
            XK = 11,
        }

        //职业名称
        private static Dictionary<int, string> _names = new Dictionary<int, string>();
        private static Dictionary<string, int> _ids = new Dictionary<string, int>();

        static Occup()
        {
        }

        public static string GetName(ID id)
        {
            return _names.ContainsKey((int)id) ? _names[(int)id] : "";
        }

        public static ID GetId(string name)
        {
            return (Occup.ID)(_ids.ContainsKey(name) ? _ids[name] : 0);
        }

        private static void SetOccup(int id, string name)
        {
            _names[id] = name;
            _ids[name] = id;
        }

        private static void SetOccup(ID id, string name)
        {
            SetOccup((int)id, name);
        }

        public static void LoadAttribute()
        {
        }
    }
}

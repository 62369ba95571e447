/*
 * Defines item colors and a static registry of them shared across the process. LoadTable clears
 * the registry and refills it from every w_item_color row; GetColor returns null for an id that is
 * not loaded, and GetColors returns a copy of the loaded values. Lookups find nothing until
 * LoadTable has run.
 */
using Cafe.DB;
using System.Collections.Generic;
using System.Linq;

namespace Cafe.Model
{
    public class WItemColor
    {
        /// <summary>
        /// Numbering runs from None = 0 through Silver = 15, so Max is 16.
        /// </summary>
        public enum ID : uint
        {
            None = 0,
            Navy,
            Blue,
            Aqua,
            Teal,
            Olive,
            Green,
            Lime,
            Yellow,
            Orange,
            Red,
            Maroon,
            Fuchsia,
            Purple,
            Gray,
            Silver,
            Max,
        }

        public ID Id { get; set; }
        public string Keyname { get; set; }
        public string Name { get; set; }
        public string Tag { get; set; }
        public string Icon { get; set; }
        public string Effect { get; set; }
        public string Rgb { get; set; }

    }

    public class WItemColorSet
    {
        private static Dictionary<WItemColor.ID, WItemColor> _colors = new Dictionary<WItemColor.ID, WItemColor>();

        public static void LoadTable()
        {
            _colors.Clear();
            foreach (w_item_color entry in QueryHelper<w_item_color>.QueryAll())
            {
                WItemColor v = new WItemColor();
                // The cast accepts any number, so a row id with no named member is still stored
                // under that value.
                v.Id = (WItemColor.ID)entry.id;
                v.Keyname = entry.keyname;
                v.Name = entry.name;
                v.Tag = entry.tag;
                v.Icon = entry.icon;
                v.Effect = entry.effect;
                v.Rgb = entry.rgb;
                // A repeated id keeps the last row read.
                _colors[v.Id] = v;
            }
        }

        public static WItemColor GetColor(WItemColor.ID id)
        {
            return _colors.ContainsKey(id) ? _colors[id] : null;
        }

        public static WItemColor[] GetColors()
        {
            return _colors.Values.ToArray();
        }
    }
}

/*
 * Attr is a Property whose name comes from an AttrID through a private static registry. SetContext
 * records each id with its key, name and display text, GetName and GetDisplay map ids forward, and
 * GetId maps a name or key back to an id. Registration has to happen before an Attr is built from
 * an AttrID, because those constructors look the name up at once and otherwise fall back to a
 * generated string. Parse and ParseA turn semicolon-separated id:value text into Attrs. SetHpInfo
 * and SetQiInfo set current HP or Qi as a percentage of the maximum.
 */
using Cafe.Core;
using Cafe.DB;
using System;
using System.Collections.Generic;
namespace Cafe.Model
{
    public class Attr : Property
    {
        /// <summary>
        /// Static registry behind Attr; its three dictionaries are shared by every Attr and are
        /// written only through SetContext.
        /// </summary>
        private class Context
        {
            /// <summary>
            /// _contextSet maps ids to their registered Context, and the two string dictionaries
            /// give reverse lookup by name and by key.
            /// </summary>
            private static Dictionary<AttrID, Context> _contextSet = new Dictionary<AttrID, Context>();
            private static Dictionary<string, AttrID> _contextNameSet = new Dictionary<string, AttrID>();
            private static Dictionary<string, AttrID> _contextKeySet = new Dictionary<string, AttrID>();
            public AttrID Id { get; set; }
            public string Tag { get; set; }
            public string Name { get; set; }
            public string Display { get; set; }
            public string Desc { get; set; }
            public string Category { get; set; }
            public string Keyname { get; set; }
            /// <summary>
            /// Indexer assignment means a repeated id, name or key replaces the earlier mapping
            /// instead of throwing; Tag, Desc and Category are left unset.
            /// </summary>
            public static void SetContext(AttrID id, string key, string name, string display)
            {
                Context._contextSet[id] = new Context
                {
                    Id = id,
                    Name = name,
                    Keyname = key,
                    Display = display
                };
                Context._contextNameSet[name] = id;
                Context._contextKeySet[key] = id;
            }
            public static Context GetContext(AttrID id)
            {
                return (!Context._contextSet.ContainsKey(id)) ? null : Context._contextSet[id];
            }
            /// <summary>
            /// Tries the name first, then the key, else AttrID.None; if one string is registered as
            /// one attribute's name and another's key, the name match wins.
            /// </summary>
            public static AttrID GetContextId(string name)
            {
                AttrID result;
                if (Context._contextNameSet.ContainsKey(name))
                {
                    result = Context._contextNameSet[name];
                }
                else
                {
                    if (Context._contextKeySet.ContainsKey(name))
                    {
                        result = Context._contextKeySet[name];
                    }
                    else
                    {
                        result = AttrID.None;
                    }
                }
                return result;
            }
            public static AttrID GetContextIdByName(string name)
            {
                return (!Context._contextNameSet.ContainsKey(name)) ? AttrID.None : Context._contextNameSet[name];
            }
            public static AttrID GetContextIdByKey(string key)
            {
                return (!Context._contextKeySet.ContainsKey(key)) ? AttrID.None : Context._contextKeySet[key];
            }
        }
        public Attr()
        {
        }
        public Attr(Attr other) : base(other)
        {
        }
        public Attr(Property other) : base(other)
        {
        }
        /// <summary>
        /// GetName runs once, when the constructor runs, and its result is what the base receives;
        /// an unregistered id passes the generated fallback name.
        /// </summary>
        public Attr(AttrID id, string value) : base(Attr.GetName(id), value)
        {
        }
        public Attr(AttrID id, int value) : base(Attr.GetName(id), value)
        {
        }
        public Attr(AttrID id, ulong value) : base(Attr.GetName(id), value)
        {
        }
        public Attr(AttrID id, float value) : base(Attr.GetName(id), value)
        {
        }
        public Attr(AttrID id, double value) : base(Attr.GetName(id), value)
        {
        }
        /// <summary>
        /// The string overloads hand the id text to the base unchanged, and nothing checks it
        /// against the registry.
        /// </summary>
        public Attr(string id, string value) : base(id, value)
        {
        }
        public Attr(string id, int value) : base(id, value)
        {
        }
        public Attr(string id, ulong value) : base(id, value)
        {
        }
        public Attr(string id, float value) : base(id, value)
        {
        }
        public Attr(string id, double value) : base(id, value)
        {
        }
        /// <summary>
        /// Resolved on each read by reverse lookup of the current name; an Attr built from an
        /// unregistered id carries the fallback name, which maps back to AttrID.None unless that
        /// exact string was registered.
        /// </summary>
        public AttrID Id
        {
            get
            {
                return Attr.GetId(this.GetName());
            }
        }
        public string Name
        {
            get
            {
                return this.GetName();
            }
        }
        /// <summary>
        /// Returns this same object typed as its base, with no copy.
        /// </summary>
        public Property Property
        {
            get
            {
                return this;
            }
        }
        public static void SetContext(AttrID id, string key, string name, string display)
        {
            Attr.Context.SetContext(id, key, name, display);
        }
        /// <summary>
        /// For an id that was never registered, returns a format string containing the numeric id
        /// instead of null.
        /// </summary>
        public static string GetName(AttrID id)
        {
            Attr.Context context = Attr.Context.GetContext(id);
            return (context == null) ? string.Format("属性{0}", (int)id) : context.Name;
        }
        public static AttrID GetId(string name)
        {
            return Attr.Context.GetContextId(name);
        }
        /// <summary>
        /// Same fallback as GetName, but returns the registered display text, which can differ from
        /// the name.
        /// </summary>
        public static string GetDisplay(AttrID id)
        {
            Attr.Context context = Attr.Context.GetContext(id);
            return (context == null) ? string.Format("属性{0}", (int)id) : context.Display;
        }
        /// <summary>
        /// Each ;-separated segment needs two integers before its first two colons, and other
        /// segments are skipped: "3:10;5:x;7;1:2:9" yields Attr(3,10) and Attr(1,2). An empty
        /// string yields an empty array, and a null string throws on Split.
        /// </summary>
        public static Attr[] Parse(string attr)
        {
            string[] array = attr.Split(new char[]
            {
                ';'
            });
            List<Attr> list = new List<Attr>();
            string[] array2 = array;
            for (int i = 0; i < array2.Length; i++)
            {
                string text = array2[i];
                string[] array3 = text.Split(new char[]
                {
                    ':'
                });
                if (array3.Length >= 2)
                {
                    int num;
                    int num2;
                    if (int.TryParse(array3[0], out num) && int.TryParse(array3[1], out num2))
                    {
                        list.Add(new Attr((AttrID)num, num2));
                    }
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Reads only the first ;-separated segment and returns null if that one is malformed, even
        /// when later segments are valid, so "x;3:10" gives null.
        /// </summary>
        public static Attr ParseA(string attr)
        {
            string[] array = attr.Split(new char[]
            {
                ';'
            });
            if (array.Length > 0)
            {
                string[] array2 = array[0].Split(new char[]
                {
                    ':'
                });
                if (array2.Length >= 2)
                {
                    int num;
                    int num2;
                    if (int.TryParse(array2[0], out num) && int.TryParse(array2[1], out num2))
                    {
                        return new Attr((AttrID)num, num2);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Example: HpMax 2500 and hpPercent 40 give Hp 2500*40/100 = 1000; hpPercent 150 is first
        /// clamped to 100, which makes Hp equal to HpMax.
        /// </summary>
        public static void SetHpInfo(PropertySet propSet, uint hpPercent)
        {
            hpPercent = ((hpPercent > 100u) ? 100u : hpPercent);
            RoleAttrEntry roleAttrEntry = new RoleAttrEntry(propSet);
            // A zero maximum would always yield zero HP, so HpMax is set to 1000000 before the
            // percentage is applied.
            if (roleAttrEntry.HpMax == 0u)
            {
                roleAttrEntry.HpMax = 1000000u;
            }
            // The multiplication is done in uint before the division, so the product stays exact
            // while HpMax is at most 42,949,672, the largest value that still fits in uint when
            // multiplied by 100.
            roleAttrEntry.Hp = roleAttrEntry.HpMax * hpPercent / 100u;
        }
        /// <summary>
        /// The overloads taking an AttrEntry pass its property set to the PropertySet version.
        /// </summary>
        public static void SetHpInfo(AttrEntry attrEntry, uint hpPercent)
        {
            Attr.SetHpInfo(attrEntry.GetPropertySet(), hpPercent);
        }
        /// <summary>
        /// Applies the same clamp, zero-maximum default and uint arithmetic as SetHpInfo, to QiMax
        /// and Qi.
        /// </summary>
        public static void SetQiInfo(PropertySet propSet, uint qiPercent)
        {
            qiPercent = ((qiPercent > 100u) ? 100u : qiPercent);
            RoleAttrEntry roleAttrEntry = new RoleAttrEntry(propSet);
            if (roleAttrEntry.QiMax == 0u)
            {
                roleAttrEntry.QiMax = 1000000u;
            }
            roleAttrEntry.Qi = roleAttrEntry.QiMax * qiPercent / 100u;
        }
        public static void SetQiInfo(AttrEntry attrEntry, uint qiPercent)
        {
            Attr.SetQiInfo(attrEntry.GetPropertySet(), qiPercent);
        }
    }
}

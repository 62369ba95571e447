/*
 * Two-way lookup between equipment slot ids and slot names, filled from the w_equip_slot table by
 * LoadAttribute. Set writes both dictionaries together, so each loaded name maps back to its id.
 * Before LoadAttribute runs, GetName returns an empty string and GetId returns None for every key.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public static class EquipSlot
    {

        private static readonly Dictionary<int, string> _names = new Dictionary<int, string>();
        private static readonly Dictionary<string, int> _ids = new Dictionary<string, int>();

        public static string GetName(EquipSlot.ID id)
        {
            return _names.ContainsKey((int)id) ? _names[(int)id] : "";
        }

        public static EquipSlot.ID GetId(string name)
        {
            return (EquipSlot.ID)(_ids.ContainsKey(name) ? _ids[name] : 0);
        }

        /// <summary>
        /// A repeated name maps to the last id set with it. If an id is reloaded under a new name,
        /// its old name still maps back to it in _ids.
        /// </summary>
        private static void Set(int id, string name)
        {
            _names[id] = name;
            _ids[name] = id;
        }

        private static void Set(EquipSlot.ID id, string name)
        {
            Set((int)id, name);
        }

        public static void LoadAttribute()
        {
            List<DB.w_equip_slot> list = DB.QueryHelper<DB.w_equip_slot>.QueryAll();
            foreach (var v in list)
            {
                EquipSlot.Set(v.id, v.name);
            }
        }

        public enum ID
        {
            None = 0,

            FistSlot = 1,//  拳套
            SwordSlot = 2,//  单手剑
            BladeSlot = 3,//  单手刀
            SpearSlot = 4,//  枪柄
            AxeSlot = 5,//  单手斧
            BowSlot = 6,//  弓身
            SlingSlot = 7,//  布条

            WeaponSlot = 10,//  武器
            HeadSlot = 11,//  头盔
            BodySlot = 12,//  铠甲
            ArmSlot = 13,//  护手
            LegSlot = 14,//  鞋子
            AccessorySlot = 15, // 饰品

            FashionHeadSlot = 21, // 头饰
            FashionBodySlot = 22, // 衣服

            /// <summary>
            /// Quick slots span ids 1 to 7, the weapon sub-slots from FistSlot to SlingSlot.
            /// </summary>
            QuickSlotStart = FistSlot,
            QuickSlotEnd = SlingSlot,

            /// <summary>
            /// Max is AccessorySlot (15), so the fashion slots 21 and 22 lie above it.
            /// </summary>
            Max = AccessorySlot,
        }

    }
}

/*
 * Provides equipment enhancement data and requests. Initialize loads two static lists: one row per
 * enhancement level from w_equip_enhance, and attribute rows per level and slot from
 * w_equip_enhance_attr. The lookup methods search these lists linearly. SendQianghuaReq posts an
 * enhance request for an item, and GetQianhuaRsp turns a result code into an EventStrenthen for
 * listeners.
 */
using Cafe.Model;
using System.Collections.Generic;
using Cafe.DB;
using Cafe.NetPacket;
using Cafe.GameEvents;

namespace Cafe
{
    public class EquipEnhanceSystem : GameSystem.Singleton<EquipEnhanceSystem>
    {
        /// <summary>
        /// Static, so it is shared by every instance and kept across Uninitialize; LoadTable
        /// refills it.
        /// </summary>
        private static List<EquipEnhance> equipenhance = new List<EquipEnhance>();

        private static List<EquipEnhanceAttr> equipenhanceAtr = new List<EquipEnhanceAttr>();

        public override void Initialize()
        {
            base.Initialize();
            LoadTable();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public static EquipEnhance GetEquipenhanceInfo(int elv)
        {
            // Returns the first row whose level equals elv, or null when that level is missing
            // from the table.
            return equipenhance.Find(enhance => enhance.EnhanceLv == elv);
        }

        public static List<EquipEnhanceAttr> GetEquipPartAttrList(int slot)
        {
            // Returns a new list of every attribute row for that slot, which is empty if the slot
            // has no rows.
            return equipenhanceAtr.FindAll(enhance => enhance.EquipPart == slot);
        }

        public static  EquipEnhanceAttr GetEquipEnhanceAttrInfo(int elv, int equippart)
        {
            // Needs both level and slot to match; returns the first such row or null.
            return equipenhanceAtr.Find(enhance => enhance.EnhanceLv == elv && enhance.EquipPart == equippart);
        }

        private void LoadTable()
        {
            // Both lists are cleared first, so a second Initialize does not duplicate rows.
            equipenhance.Clear();
            equipenhanceAtr.Clear();
            foreach (var prototype in QueryHelper<w_equip_enhance>.QueryAll())
            {
                var value = new EquipEnhance();
                // The row id serves as the enhancement level that the lookups match on.
                value.EnhanceLv = prototype.id;
                value.EnhanceQuality = prototype.enhance_quality;
                value.SuccessRate = prototype.success_rate;
                value.LuckyAddRate = prototype.lucky_add_rate;
                value.LuckyStoneId = prototype.lucky_stone_id;
                value.MaxLuckyStoneCnt = prototype.max_lucky_stone_cnt;
                value.CostGold = prototype.cost_gold;
                value.CostGoodsId1 = prototype.cost_goods_id_1;
                value.CostGoodsCnt1 = prototype.cost_goods_cnt_1;
                value.FailType = prototype.fail_type;
                value.FailBackLv1 = prototype.fail_back_lv_1;
                value.FailBackLv2 = prototype.fail_back_lv_2;
                value.FailBackLv3 = prototype.fail_back_lv_3;
                value.FailBackLv4 = prototype.fail_back_lv_4;
                value.FailBackLv5 = prototype.fail_back_lv_5;
                value.FailBackOdds1 = prototype.fail_back_odds_1;
                value.FailBackOdds2 = prototype.fail_back_odds_2;
                value.FailBackOdds3 = prototype.fail_back_odds_3;
                value.FailBackOdds4 = prototype.fail_back_odds_4;
                value.FailBackOdds5 = prototype.fail_back_odds_5;
                equipenhance.Add(value);
            }

            foreach (var prototype in QueryHelper<w_equip_enhance_attr>.QueryAll())
            {
                var value = new EquipEnhanceAttr();
                value.Id = prototype.id;
                value.EnhanceLv = prototype.enhance_lv;
                value.EquipPart = prototype.equip_part;
                value.DamageRate = prototype.Damage_rate;
                value.ArmorRate = prototype.Armor_rate;
                value.AwakenAttrType = prototype.awaken_attr_type;
                value.AwakenAttrValue = prototype.awaken_attr_value;
                equipenhanceAtr.Add(value);
            }

        }

        /// <summary>
        /// 开始强化
        /// </summary>
        public static void SendQianghuaReq(uint itemId, int luckyCount)
        {
            // A negative luckyCount wraps on the uint cast; for example, -1 becomes 4294967295.
            Singleton<NetSystem>.Current.Send(new enhance_wl_equip_req(itemId, (uint)luckyCount));
        }

        /// <summary>
        /// 强化结果通知
        /// </summary>
        public static void GetQianhuaRsp(int result)
        {
            // Only broadcasts the result; nothing in this system changes.
            GameEvent.Notify(new EventStrenthen(result));
        }

        public static EquipEnhance GetStrenthenData(int enhanceId)
        {
            var strenthen = equipenhance.Find(x => x.EnhanceLv == enhanceId);
            // Same lookup as GetEquipenhanceInfo; the conditional returns the found row or null
            // unchanged.
            return strenthen == null ? null : strenthen;
        }

        public static List<EquipEnhance> GetEnhanceDataList()
        {
            // Returns the shared static list, so changes by the caller affect every lookup.
            return equipenhance;
        }



    }
}

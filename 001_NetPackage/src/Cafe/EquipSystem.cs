/*
 * Keeps the equipment crafting state and its lookup tables. The state covers per-slot enhance
 * levels and inlaid stone ids. The tables hold stone compound, stone inlay, goods compose and
 * equip set rows, read from the database at Initialize. Server responses registered through
 * Net.Listen update the slot state and raise game events, while the Send methods push requests out
 * through NetSystem. Initialize must run first, because it both loads the tables and creates a
 * SlotCraft for every entry in slots; the setters silently ignore any part without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Cafe;
using Cafe.NetPacket;
using Cafe.Model;
using Cafe.GameEvents;
using Cafe.DB;

namespace Cafe
{
    public class EquipSystem : GameSystem.Singleton<EquipSystem>
    {
        // slots list
        public static EquipSlot.ID[] slots = { EquipSlot.ID.HeadSlot, EquipSlot.ID.AccessorySlot, EquipSlot.ID.WeaponSlot, EquipSlot.ID.BodySlot, EquipSlot.ID.ArmSlot, EquipSlot.ID.LegSlot, 
                                             EquipSlot.ID.FistSlot, EquipSlot.ID.SwordSlot, EquipSlot.ID.BladeSlot, EquipSlot.ID.SpearSlot, EquipSlot.ID.AxeSlot, EquipSlot.ID.BowSlot, EquipSlot.ID.SlingSlot, EquipSlot.ID.FashionHeadSlot, EquipSlot.ID.FashionBodySlot};

        /// <summary>
        /// Crafting state of one equip slot: its enhance level and the stone ids inlaid in its
        /// three sockets, all 0 when created.
        /// </summary>
        public class SlotCraft
        {
            public UInt32 EnhanceLevel = 0;
            /// <summary>
            /// Fixed at three sockets; SetSlotStoneId and SetSlotStoneIdOther drop any index of 3
            /// or above.
            /// </summary>
            public UInt32[] StoneIds = new UInt32[3];
        }

        private Dictionary<EquipSlot.ID, SlotCraft> _slotCrafts = new Dictionary<EquipSlot.ID, SlotCraft>();
        /// <summary>
        /// A second table with the same shape as _slotCrafts, read and written only through the
        /// methods whose names end in Other; no packet handler here writes to it.
        /// </summary>
        private Dictionary<EquipSlot.ID, SlotCraft> _slotCraftsOther = new Dictionary<EquipSlot.ID, SlotCraft>();
        // all stone info in stone compound interface
        Dictionary<ItemPrototype.ID, WStoneCompound> _compounds = new Dictionary<ItemPrototype.ID, WStoneCompound>();
        // all stone info in goods compound interface
        Dictionary<ItemPrototype.ID, WGoodsCompose> _composes = new Dictionary<ItemPrototype.ID, WGoodsCompose>();
        /// <summary>
        /// Scratch result of GetGoodsComposeByFilter, reused and cleared on every call.
        /// </summary>
        Dictionary<int, List<WGoodsCompose>> _filterComposes = new Dictionary<int,List<WGoodsCompose>>();
        // stone info in stone inlay dialog and stone decompose dialog
        Dictionary<EquipSlot.ID, WStoneInlay> _inlays = new Dictionary<EquipSlot.ID, WStoneInlay>();
        // 职业套装套装
        private Dictionary<WEquipSet.ID, WEquipSet> _equipsets = new Dictionary<WEquipSet.ID, WEquipSet>();
        public EquipSystem()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
             
            // Tables load before the slot state is created and before the listeners are
            // registered, so handlers always run with the lookup data in place.
            LoadTable();

            // Every slot in the list gets a fresh entry in both tables. Parts outside slots never
            // get one, so their getters return 0 or null and their setters do nothing.
            foreach (EquipSlot.ID id in slots)
            {
                _slotCrafts[id] = new SlotCraft();
                _slotCraftsOther[id] = new SlotCraft();
            }

            // craft info packet
            Net.Listen(this, NetPacket.ID.get_wl_on_stone_list_rsp, get_wl_on_stone_list_rsp);
            Net.Listen(this, NetPacket.ID.get_wl_equip_part_enhance_lv_rsp, get_wl_equip_part_enhance_lv_rsp);

            // craft packet
            Net.Listen(this, NetPacket.ID.enhance_wl_equip_rsp, enhance_wl_equip_rsp);
            Net.Listen(this, NetPacket.ID.decompose_wl_equip_rsp, decompose_wl_equip_rsp);
            Net.Listen(this, NetPacket.ID.inlay_wl_equip_rsp, inlay_wl_equip_rsp);
            Net.Listen(this, NetPacket.ID.stone_wl_compound_rsp, stone_wl_compound_rsp);
            Net.Listen(this, NetPacket.ID.S2C_GOODS_COMPOSE, S2C_GOODS_COMPOSE);
        }

        private void LoadTable()
        {
            // Each table is cleared before loading and filled by indexer assignment, so a repeated
            // id keeps the last row read instead of throwing.
            _compounds.Clear();
            foreach (w_stone_compound t in QueryHelper<w_stone_compound>.QueryAll())
            {
                WStoneCompound data = new WStoneCompound();
                {
                    data.StoneId = (ItemPrototype.ID)(int)t.id;
                    data.Name = t.name;
                    data.Level = t.level;
                    data.Quality = t.quality;
                    data.AttrType = (AttrID)(int)t.attr_type;
                    data.AttrValue = t.attr_value;
                    data.ComNeedId = t.com_need_id;
                    data.ComNeedCnt = t.com_need_cnt;
                    data.NeedMoney = t.need_money;
                    data.SuccessRate = t.success_rate;
                }
                _compounds[data.StoneId] = data;
            }

            _inlays.Clear();
            foreach (w_stone_inlay t in QueryHelper<w_stone_inlay>.QueryAll())
            {
                WStoneInlay data = new WStoneInlay();
                {
                    data.PartId = (EquipSlot.ID)(int)t.id;
                    data.InlayAttrType1 = (AttrID)(int)t.inlay_attr_type1;
                    data.InlayAttrType2 = (AttrID)(int)t.inlay_attr_type2;
                    data.InlayAttrType3 = (AttrID)(int)t.inlay_attr_type3;
                }
                _inlays[data.PartId] = data;
            }

            _composes.Clear();
            foreach (w_goods_compose t in QueryHelper<w_goods_compose>.QueryAll())
            {
                WGoodsCompose data = new WGoodsCompose();
                {
                    data.Id = (ItemPrototype.ID)(int)t.id;
                    data.Tag = t.tag;
                    data.Category = t.category;
                    data.Filter = t.filter;
                    // Material columns with an id of 0 or less are skipped, so Ingredients holds
                    // from zero to three entries, in column order.
                    if (t.material_id1 > 0)
                    {
                        data.Ingredients.Add(new WGoodsCompose.Ingredient() { ProtoId = (ItemPrototype.ID)(int)t.material_id1, Count = (UInt32)t.material_cnt1 });
                    }
                    if (t.material_id2 > 0)
                    {
                        data.Ingredients.Add(new WGoodsCompose.Ingredient() { ProtoId = (ItemPrototype.ID)(int)t.material_id2, Count = (UInt32)t.material_cnt2 });
                    }
                    if (t.material_id3 > 0)
                    {
                        data.Ingredients.Add(new WGoodsCompose.Ingredient() { ProtoId = (ItemPrototype.ID)(int)t.material_id3, Count = (UInt32)t.material_cnt3 });
                    }
                    data.Copper = t.copper;
                    data.Quality = t.quality;
                }
                _composes[data.Id] = data;
            }

            // 职业套装
            _equipsets.Clear();
            foreach (w_equip_set t in QueryHelper<w_equip_set>.QueryAll())
            {
                WEquipSet data = new WEquipSet();
                {
                    data.Id = (WEquipSet.ID)(int)t.id;
                    data.Name = t.name;
                    data.BuffDesc1 = t.buff_desc_1;
                    data.BuffDesc2 = t.buff_desc_2;
                    data.BuffDesc3 = t.buff_desc_3;

                    data.HeadSlot = t.head_slot;
                    data.BodySlot = t.body_slot;
                    data.ArmSlot = t.arm_slot;
                    data.LegSlot = t.leg_slot;
                    data.AccessorySlot = t.accessory_slot;

                    data.FistSlot = t.fist_slot;

                    data.SwordSlot = t.sword_slot;
                    data.BladeSlot = t.blade_slot;
                    data.SpearSlot = t.spear_slot;
                    data.AxeSlot = t.axe_slot;
                    data.BowSlot = t.bow_slot;

                    data.SlingSlot = t.sling_slot;
                }
                _equipsets[data.Id] = data;
            }
        }

        public WEquipSet GetWEquipSetData(WEquipSet.ID id)
        {
            // Returns null for an id with no equip set row.
            return _equipsets.ContainsKey(id) ? _equipsets[id] : null;
            
        }

        public override void Uninitialize()
        {
            // Removes the listeners this system registered in Initialize before the base teardown.
            Net.Unlisten(this);

            base.Uninitialize();
        }

        private void decompose_wl_equip_rsp(GameEvent e)
        {
            var rsp = e as decompose_wl_equip_rsp;
            if (rsp != null)
            {
                EventEquipDecompose evt = new EventEquipDecompose();
                // Each entry of add_arr becomes one entity with its id and count. The event fires
                // once after all entries are collected, even when add_arr is empty.
                foreach (decompose_wl_equip_rsp.Info info in rsp.add_arr)
                {
                    evt.Items.Add(new Model.Entity() { Id = (Model.Entity.ID)info.id, Quantity = info.count });
                }
                evt.Notify();
            }
        }
        private void enhance_wl_equip_rsp(GameEvent e)
        {
            var rsp = e as enhance_wl_equip_rsp;
            if (rsp != null)
            {
                // The level is stored before the result is passed on, so code reacting to the
                // success flag already reads the new level.
                EquipSystem.Current.SetSlotEnhanceLevel((EquipSlot.ID)(int)rsp.part, rsp.level);

                EquipEnhanceSystem.GetQianhuaRsp(rsp.is_success); 
            }
        }

        private void get_wl_equip_part_enhance_lv_rsp(GameEvent e)
        {
            var rsp = e as get_wl_equip_part_enhance_lv_rsp;
            if (rsp != null)
            {
                // part_arr and lv_arr are read as parallel arrays: entry i of one pairs with entry
                // i of the other, and the loop length comes from lv_arr.
                for (int i = 0; i < rsp.lv_arr.Length; ++i)
                {
                    SetSlotEnhanceLevel((EquipSlot.ID)rsp.part_arr[i], rsp.lv_arr[i]);
                }
            }
        }

        private void get_wl_on_stone_list_rsp(GameEvent e)
        {
            var rsp = e as get_wl_on_stone_list_rsp;
            if (rsp != null)
            {
                foreach (get_wl_on_stone_list_rsp.Info info in rsp.stone_info_arr)
                {
                    // Position i in stone_id_arr is the socket index, and positions past the third
                    // are dropped by SetSlotStoneId. Each stored id raises its own GemInlay event,
                    // so one packet can notify several times.
                    for (int i = 0; i < info.stone_id_arr.Length; ++i)
                    {
                        SetSlotStoneId((EquipSlot.ID)info.part, (uint)i, info.stone_id_arr[i]);
                    }
                }
            }
        }

        private void stone_wl_compound_rsp(GameEvent e)
        {
            var rsp = e as stone_wl_compound_rsp;
            if (rsp != null)
            {
            }
        }

        private void S2C_GOODS_COMPOSE(GameEvent e)
        {
            S2C_GOODS_COMPOSE rsp = e as S2C_GOODS_COMPOSE;
            if (rsp != null)
            {
                // Only the success flag is passed on to listeners of EventGoodsCompose.
                new EventGoodsCompose(rsp.is_success).Notify();
            }
        }
        private void inlay_wl_equip_rsp(GameEvent e)
        {
            var rsp = e as inlay_wl_equip_rsp;
            if (rsp != null)
            {
                // Stores one stone id in one socket; an index of 3 or above is ignored.
                SetSlotStoneId((EquipSlot.ID)(int)rsp.part, rsp.index, rsp.stone_id);
            }
        }

        public void SendInlayEquipReq(UInt32 part, UInt32 index, UInt64 insId)
        {
            // Arguments go out unchanged; the local state only changes when inlay_wl_equip_rsp
            // arrives.
            NetSystem.Current.Send(new inlay_wl_equip_req(part,index,insId));
        }

        public void SendGemComposeReq(UInt32 stoneid, UInt32 count)
        {
            // Sends the stone id and count as given; no local table is updated here.
            NetSystem.Current.Send(new stone_wl_compound_req(stoneid,count));
        }

        /***************************************************
         * 
         * Equip Crafts Details
         * 
         **************************************************/
        public static EquipSlot.ID ToEquipSlot(Model.Inventory.Container.Slot slot)
        {
            // Example: a slot value of 2 returns WeaponSlot, while a negative value or any value
            // of 15 or more returns None.
            if((int)slot>=0 && (int)slot< slots.Length)
            {
                return slots[(int)slot];
            }
            return EquipSlot.ID.None;
        }

        public static Model.Inventory.Container.Slot ToSlot(EquipSlot.ID equipSlot)
        {
            // Linear scan that returns the index of the first match, the inverse of ToEquipSlot; a
            // part not in slots, such as None, gives Slot.None.
            for (int i = 0; i < slots.Length;++i )
            {
                if (slots[i] == equipSlot)
                {
                    return (Model.Inventory.Container.Slot)i;
                }
            }

            return Model.Inventory.Container.Slot.None;
        }

        public UInt32 GetSlotEnhanceLevel(EquipSlot.ID part)
        {
            // A part with no entry reads as 0, the same value as an unenhanced slot.
            return _slotCrafts.ContainsKey(part) ? _slotCrafts[part].EnhanceLevel : 0;
        }

        public void SetSlotEnhanceLevel(EquipSlot.ID part, UInt32 value)
        {
            // Unknown parts are ignored rather than added, so only ids in slots can hold a level.
            if (_slotCrafts.ContainsKey(part))
            {
                _slotCrafts[part].EnhanceLevel = value;
            }
        }

        public UInt32 GetSlotEnhanceLevelOther(EquipSlot.ID part)
        {
            // Reads the second table, with the same 0 default as GetSlotEnhanceLevel.
            return _slotCraftsOther.ContainsKey(part) ? _slotCraftsOther[part].EnhanceLevel : 0;
        }

        public void SetSlotEnhanceLevelOther(EquipSlot.ID part,UInt32 value)
        {
            if(_slotCraftsOther.ContainsKey(part))
            {
                _slotCraftsOther[part].EnhanceLevel = value;
            }
        }

        public UInt32[] GetSlotStoneIds(EquipSlot.ID part)
        {
            // Returns the stored array itself, not a copy, so writing into it changes the slot
            // state without raising GemInlay. Null means the part has no entry.
            return _slotCrafts.ContainsKey(part) ? _slotCrafts[part].StoneIds : null;
        }

        public void SetSlotStoneId(EquipSlot.ID part, UInt32 stoneIndex, UInt32 value)
        {
            if (_slotCrafts.ContainsKey(part))
            {
                // Every accepted write raises GemInlay, even when the value is unchanged.
                if (stoneIndex < _slotCrafts[part].StoneIds.Length)
                {
                    _slotCrafts[part].StoneIds[stoneIndex] = value;
                    GameEvent.Notify(EventID.GemInlay);
                }
            }
        }

        public UInt32[] GetSlotStoneIdsOther(EquipSlot.ID part)
        {
            // Returns the live array from the second table, with the same null rule as
            // GetSlotStoneIds.
            return _slotCraftsOther.ContainsKey(part) ? _slotCraftsOther[part].StoneIds : null;
        }

        public void SetSlotStoneIdOther(EquipSlot.ID part, UInt32 stoneIndex, UInt32 value)
        {
            if (_slotCraftsOther.ContainsKey(part))
            {
                if (stoneIndex < _slotCraftsOther[part].StoneIds.Length)
                {
                    _slotCraftsOther[part].StoneIds[stoneIndex] = value;
                    // Raises the same GemInlay event as SetSlotStoneId, so listeners cannot tell
                    // from the event id alone which table changed.
                    GameEvent.Notify(EventID.GemInlay);
                }
            }
        }

        /**************************************************************
         * 
         * 宝石合成
         * 
         * ***********************************************************/
        public WStoneCompound GetCompound(ItemPrototype.ID protoId)
        {
            // Looks up by the compound stone's own prototype id, which is its key in _compounds;
            // returns null if absent.
            return EquipSystem.Current._compounds.ContainsKey(protoId)
                ? EquipSystem.Current._compounds[protoId]
                : null;
        }

        // 通过宝石合成所需的材料id来得到宝石ID
        public WStoneCompound GetCompound(uint needid)
        {
            WStoneCompound compound = null;
            // Linear scan over all compounds that returns the first one whose ComNeedId equals
            // needid, in dictionary enumeration order, or null if none matches. If several rows
            // need the same material, which one comes back depends on that order.
            foreach (KeyValuePair<ItemPrototype.ID, WStoneCompound> item in EquipSystem.Current._compounds )
            {
                if (item.Value.ComNeedId == needid)
                {
                    compound = item.Value;
                    break;
                }
            }
            return compound;
        }

        /// <summary>
        /// 镶嵌宝石
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public WStoneInlay GetInlay(EquipSlot.ID part)
        {
            // Keyed by equip slot, taken from the w_stone_inlay id column; returns null for a slot
            // with no row.
            return EquipSystem.Current._inlays.ContainsKey(part)
                ? EquipSystem.Current._inlays[part]
                : null;
        }

        /**************************************************************
        * 
        * 物品合成
        * 
        * ***********************************************************/
        public WGoodsCompose GetGoodsCompose(ItemPrototype.ID protoId)
        {
            // Returns null for a prototype id with no compose row.
            return _composes.ContainsKey(protoId)
                ? _composes[protoId]
                : null;
        }
        public WGoodsCompose[] GetGoodsComposes(UInt32 category)
        {
            // Each of these filters scans every compose row and returns a new array, empty when
            // nothing matches. GetGoodsComposeQualitys matches category and quality only, ignoring
            // filter.
            return _composes.Values.Where(x => x.Category == category).ToArray<WGoodsCompose>();
        }

        public WGoodsCompose[] GetGoodsComposes(UInt32 category, UInt32 filter)
        {
            return _composes.Values.Where(x => x.Category == category && x.Filter == filter).ToArray<WGoodsCompose>();
        }

        public WGoodsCompose[] GetGoodsComposeQualitys(UInt32 category, UInt32 quality)
        {
            return _composes.Values.Where(x => x.Category == category && x.Quality == quality).ToArray<WGoodsCompose>();
        }

        public WGoodsCompose[] GetGoodsComposes(UInt32 category, UInt32 filter, UInt32 quality)
        {
            return _composes.Values.Where(x => x.Category == category && x.Filter == filter && x.Quality == quality).ToArray<WGoodsCompose>();
        }

        public Dictionary<int, List<WGoodsCompose>> GetGoodsComposeByFilter(int category)
        {
            // The same dictionary is cleared and refilled on each call, so a result kept from an
            // earlier call is emptied and overwritten by the next one. Rows of the category are
            // grouped by Filter, each list in dictionary enumeration order; an unmatched category
            // returns an empty dictionary.
            _filterComposes.Clear();
            foreach (KeyValuePair<ItemPrototype.ID, WGoodsCompose> compose in _composes)
            {
                if (compose.Value.Category == category)
                {
                    if (_filterComposes.ContainsKey(compose.Value.Filter))
                    {
                        _filterComposes[compose.Value.Filter].Add(compose.Value);
                    }
                    else
                    {
                        _filterComposes.Add(compose.Value.Filter, new List<WGoodsCompose>(){compose.Value});
                    }
                }
            }
            return _filterComposes;
        }
    }
}

/*
 * Holds per-type revive records that callers patch in or remove, next to revive prototypes loaded
 * from the `w_revive` table at initialization. Records are keyed by their Type, so each type has
 * at most one record, and a missing type reads as null. Prototypes can be looked up by id or by
 * category. The table is cleared before each load, so reloading mirrors the current table
 * contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.Model;

namespace Cafe
{
    public class ReviveSystem : GameSystem.Singleton<ReviveSystem>
    {
        private readonly Dictionary<uint, Revive> _infos = new Dictionary<uint, Revive>();
        private Dictionary<WRevive.ID, WRevive> _prototypes = new Dictionary<WRevive.ID, WRevive>();

        public ReviveSystem()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            LoadTable();
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        public void PatchInfo(Revive info)
        {
            // A null record is ignored. A record whose Type is already stored replaces the earlier
            // one.
            if (info != null)
                _infos[info.Type] = info;
        }

        public void RemoveInfo(uint type)
        {
            _infos.Remove(type);
        }

        public void RemoveAllInfo()
        {
            _infos.Clear();
        }

        public List<Revive> GetRevives()
        {
            // Returns a new list, so adding or removing entries in it leaves `_infos` unchanged.
            return _infos.Values.ToList();
        }

        public Revive GetRevive(uint type)
        {
            return _infos.ContainsKey(type) ? _infos[type] : null;
        }

        public void Clear()
        {
            // Does the same as RemoveAllInfo.
            _infos.Clear();
        }

        public WRevive GetRevivePrototype(WRevive.ID protoId)
        {
            return _prototypes.ContainsKey(protoId) ? _prototypes[protoId] : null;
        }

        public WRevive GetRevivePrototype(uint type, uint cnt)
        {
            // Returns the first prototype whose Category equals `type`, in dictionary enumeration
            // order, or null if none matches. `cnt` is not read.
            foreach (var itr in _prototypes)
            {
                if (itr.Value.Category == type)
                {
                    return itr.Value;
                }
            }

            return null;
        }

        #region 读取静态表
        public void LoadTable()
        {
            // Clearing first drops prototypes whose rows are gone from the table, so a reload
            // gives no stale entries.
            _prototypes.Clear();
            foreach (var data in DB.QueryHelper<DB.w_revive>.QueryAll())
            {
                var proto = new WRevive()
                {
                    Id = (WRevive.ID)(int)data.id,
                    Category = data.category,
                    Dispname = data.dispname,
                    WaitTime = data.wait_time,
                    ItemId = data.item_id,
                    ItemCnt = data.item_cnt,
                    Money = data.money,
                    Desc = data.desc
                };

                _prototypes[proto.Id] = proto;
            }
        }
        #endregion
    }
}

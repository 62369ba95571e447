/*
 * Singleton cache of statistics keyed by ID. PatchInfo inserts or replaces an entry under its Id
 * and ignores null. Lookups return null for unknown IDs. GetStatistics returns a new list, so
 * callers can change that list without touching the cache. Initialize calls LoadTable, which only
 * clears the dictionary, so the cache starts empty.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.Model;

namespace Cafe
{
    public class StatisticSystem : GameSystem.Singleton<StatisticSystem>
    {
        private readonly Dictionary<Statistic.ID, Statistic> _infos = new Dictionary<Statistic.ID, Statistic>(); 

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
        

        public void PatchInfo(Statistic info)
        {
            if (null == info) return;
            _infos[info.Id] = info;
        }

        public void RemoveInfo(Statistic.ID id)
        {
            _infos.Remove(id);
        }

        public void RemoveAllInfo()
        {
            _infos.Clear();
        }

        public List<Statistic> GetStatistics()
        {
            return _infos.Values.ToList();
        }

        public Statistic GetStatistic(Statistic.ID id)
        {
            return _infos.ContainsKey(id) ? _infos[id] : null;
        }

        public void Clear()
        {
            _infos.Clear();
        }

        public void LoadTable()
        {
            _infos.Clear();
        }


    }
}

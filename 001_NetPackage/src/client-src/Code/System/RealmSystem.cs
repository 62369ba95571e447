/*
 * Holds the rows of the `w_realm` table, keyed by `WRealm.ID`, and maps a point total to a realm
 * tag. The table is loaded once in `Initialize`. This system registers no network handlers, so its
 * data changes only when `LoadTable` runs.
 */
using System.Collections.Generic;
using System.Linq;
using Cafe.DB;
using Cafe.GameEvents;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
    public class RealmSystem : GameSystem.Singleton<RealmSystem>
    {
        /// <summary>
        /// Keeps the result of the last successful `GetRealmName` call. A call that finds no match
        /// returns this value, which is null until some call has matched.
        /// </summary>
        private string realmName;

        private readonly Dictionary<WRealm.ID, WRealm> _realms = new Dictionary<WRealm.ID, WRealm>();

        public RealmSystem()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            LoadTable();
        }

        public void LoadTable()
        {
            // The dictionary is not cleared here, so reloading overwrites rows with the same id
            // and keeps any others.
            foreach (w_realm config in QueryHelper<w_realm>.QueryAll())
            {
                WRealm realm = new WRealm();
                realm.Id = (WRealm.ID)config.id;
                realm.Tag = config.tag;
                realm.RealmPoint = config.realm_point;
                realm.SkillId = config.skill_id;
                _realms[realm.Id] = realm;
            }
        }

        public List<WRealm> GetRealms()
        {
            // Builds a new list on every call, so callers can change it without touching
            // `_realms`.
            return _realms.Values.ToList();
        }

        public WRealm GetRealmData(WRealm.ID id)
        {
            return _realms.ContainsKey(id) ? _realms[id] : null;
        }

        /// <summary>
        /// Walks the realms in dictionary enumeration order and takes the tag of the first one
        /// whose RealmPoint is at or below `realmpoint`. If the order is 0, 100, 500, then 300
        /// points matches the 0 row first. The result therefore depends on that order, not on the
        /// closest threshold.
        /// </summary>
        public string GetRealmName(int realmpoint)
        {
            foreach (var staget in _realms)
            {
                if (realmpoint >= staget.Value.RealmPoint)
                {
                    realmName = staget.Value.Tag;
                    break;
                }
            }
            return realmName;
        }

        public override void Uninitialize()
        {
            base.Uninitialize();
        }
    }
}

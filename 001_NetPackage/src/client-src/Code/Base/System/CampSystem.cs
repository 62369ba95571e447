/*
 * Builds in-memory lookups of camp rows and camp colour rows from the `w_camp` and `w_camp_color`
 * database tables, and relays camp-type changes pushed by the server. `Initialize` loads both
 * tables before it subscribes to the two camp messages, so the data is in place before any handler
 * runs. `Uninitialize` removes every subscription this object made before the base teardown.
 * Callers use `GetCampColor` to map a camp id onto the colour band whose range contains it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cafe.Model;
using Cafe.NetPacket;
using Cafe.DB;
using Cafe.GameEvents;

namespace Cafe
{
    public class CampSystem : GameSystem.Singleton<CampSystem>
    {
        /// <summary>
        /// Keyed by the table's id cast to uint. If two rows share an id, the later row replaces
        /// the earlier one.
        /// </summary>
        private Dictionary<uint, WCamp> _camps = new Dictionary<uint, WCamp>();
        private Dictionary<int, WCampColor> _campColors = new Dictionary<int, WCampColor>();
        public override void Initialize()
        {
            base.Initialize();
            LoadTable();

            Cafe.Net.Listen(this,  ID.S2C_CAMP_CHANGE, S2C_CAMP_CHANGE);
            Cafe.Net.Listen(this,  ID.S2C_CAMP_TYPE_CHANGE, S2C_CAMP_TYPE_CHANGE);
        }

        public override void Uninitialize()
        {
            Net.Unlisten(this);

            base.Uninitialize();
        }

        public override void Update(float delta)
        {
            base.Update(delta);
        }

        private void LoadTable()
        {
            // Clearing first means a second load replaces the data rather than mixing it with the
            // old rows.
            _camps.Clear();
            foreach(w_camp e in QueryHelper<w_camp>.QueryAll())
            {
                WCamp c = new WCamp();
                c.Id = (uint)e.id;
                c.Camp0 = e.Camp0;
                c.Camp1 = e.Camp1;
                c.Camp2 = e.Camp2;
                c.Camp3 = e.Camp3;
                c.Camp4 = e.Camp4;

                _camps[c.Id] = c;
            }

            _campColors.Clear();
            foreach(w_camp_color e in QueryHelper<w_camp_color>.QueryAll())
            {
                WCampColor c = new WCampColor();
                c.Id = e.id;
                c.Tag = e.tag;
                c.Name = e.name;
                c.MinVal = e.min_val;
                c.MaxVal = e.max_val;
                c.HVal = e.h_val;
                c.SVal = e.s_val;
                c.BVal = e.b_val;

                _campColors[c.Id] = (c);
            }
        }

        /// <summary>
        /// A band matches when MinVal &lt;= CampId &lt; MaxVal, so the upper bound is excluded. For
        /// a band of 100 to 200, id 150 matches and id 200 does not. If bands overlap, the first
        /// one in dictionary enumeration order wins. Returns null when no band contains the id.
        /// </summary>
        public WCampColor GetCampColor(uint CampId)
        {
           var q = _campColors.Values.Where(x => CampId >= x.MinVal && CampId < x.MaxVal);
            if (q != null && q.Count() > 0)
            {
                return q.First();
            }
            return null;
        }		

        private void S2C_CAMP_CHANGE(GameEvent e)
        {
            S2C_CAMP_CHANGE s2c = e as S2C_CAMP_CHANGE;
            if(s2c != null)
            {

            }
        }

        private void S2C_CAMP_TYPE_CHANGE(GameEvent e)
        {
            S2C_CAMP_TYPE_CHANGE s2c = e as S2C_CAMP_TYPE_CHANGE;
            if (s2c != null)
            {
                // The server message is turned into a game event carrying the camp type, the camp
                // id and the role id, so listeners don't need to handle network packets.
                GameEvent.Notify(new EventCampChange(s2c.nCampType, s2c.nCampId, s2c.roleId));
            }
        }

    }
}

/*
 * Tracks badges. Initialize loads badge definitions from the s_badge table into a lookup keyed by
 * BadgeID and subscribes to three badge packets. The server's list packet replaces the set of
 * owned badge IDs, and a gain packet appends one ID. A select packet writes the chosen badge onto
 * the local role and the local player's attributes.
 */
using System.Collections.Generic;
using System.Linq;
using SN = Cafe.NetPacket;
using Cafe.Model;

namespace Cafe
{
    public class BadgeSystem : GameSystem.Singleton<BadgeSystem>
    {
        /// <summary>
        /// Definitions of every badge come from the table; _badgeIds holds only the badges this
        /// player owns, as reported by the server.
        /// </summary>
        private Dictionary<BadgeID, Badge> _badgeProtos = new Dictionary<BadgeID, Badge>();
        private List<BadgeID> _badgeIds = new List<BadgeID>();

        public override void Initialize()
        {
            base.Initialize();
            LoadTable();
            Net.Listen(this, SN.ID.S2C_BADGE_LIST, S2C_BADGE_LIST);
            Net.Listen(this, SN.ID.S2C_BADGE_GAIN, S2C_BADGE_GAIN);
            Net.Listen(this, SN.ID.S2C_BADGE_SELECT, S2C_BADGE_SELECT);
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

        public Badge[] GetBadgeInfos() {
            return _badgeProtos.Values.ToArray();
        }

        public Badge GetBadgeInfo(BadgeID id) {
            // Reads through Current rather than this instance, and returns null when no current
            // instance exists or the id has no definition.
            if (Current != null && Current._badgeProtos.ContainsKey(id))
            {
                return Current._badgeProtos[id];
            }
            return null;
        }

        public bool HasBadge(BadgeID id) {
            // A linear scan of the owned list, true if the id appears at least once.
            return _badgeIds.FindIndex(x => x == id) != -1;
        }

        public void LoadTable()
        {
            _badgeProtos.Clear();
            foreach (var q in DB.QueryHelper<DB.s_badge>.QueryAll())
            {
                var m = new Badge();
                // The table id is cast to uint before becoming a BadgeID, and a later row with the
                // same id overwrites an earlier one.
                m.Id = (BadgeID)(uint)q.id;
                m.Name = q.name; 
                m.Desc = q.desc; 
                m.Icon = q.icon; 
                
                _badgeProtos[m.Id] = m;
            }
        }

        private void S2C_BADGE_LIST(GameEvent e) {
            var msg = e as SN.S2C_BADGE_LIST;
            if (msg != null) {
                // The full list replaces any owned IDs gathered before, including ones added by
                // gain packets.
                _badgeIds.Clear();
                foreach (var id in msg.badges) {
                    _badgeIds.Add((BadgeID)id);
                }
            }
        }

        private void S2C_BADGE_GAIN(GameEvent e) {
            var pak = e as SN.S2C_BADGE_GAIN;
            if (pak != null) {
                // Adds the badge only if it is not already owned, so repeated gain packets create
                // no duplicates.
                int index = _badgeIds.FindIndex(x => (uint)x == pak.badgeId);
                if (index == -1) {
                    _badgeIds.Add((BadgeID)pak.badgeId);
                }
            }
        }

        private void S2C_BADGE_SELECT(GameEvent e)
        {
            var msg = e as SN.S2C_BADGE_SELECT;
            if (msg != null) {
                var role = RoleSystem.Myself();
                // The role and the local player are each updated only if present, so either can be
                // missing without stopping the other update.
                if (role != null) {
                    role.Badge = msg.badgeId;
                }

                var attr = Cafe.LocalPlayer.Current;
                if (attr != null) {
                    attr.Attr.Badge = msg.badgeId;
                }
            }
        }
    }
}

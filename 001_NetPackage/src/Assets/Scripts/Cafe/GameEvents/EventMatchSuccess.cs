/*
 * Event under EventID.MatchSuccess that carries mode, target, level and a role array in public
 * fields.
 */
using Cafe.GameEvents;

namespace Cafe.GameEvents
{
    public class EventMatchSuccess : GameEvent
    {
        public static readonly int MAX_PLAYER = 6;

        public uint mode;
        public uint target;
        public uint level;
        /// <summary>
        /// The constructor replaces this MAX_PLAYER-sized array with the caller's reference, so its
        /// length is whatever the caller passed in.
        /// </summary>
        public uint[] role = new uint[MAX_PLAYER];

        public EventMatchSuccess(uint mode, uint target, uint level, uint[] role)
            : base(EventID.MatchSuccess)
        {
            this.mode = mode;
            this.target = target;
            this.level = level;
            this.role = role;
        }
    }

}

/*
 * Event under EventID.MatchInvite. Its five constructor arguments are copied into public fields of
 * the same names, and count is a byte, so it holds 0 to 255.
 */
using Cafe.GameEvents;

namespace Cafe.GameEvents
{
    public class EventMatchInvite: GameEvent
    {
        public uint invitor;
        public uint ticket;
        public uint target;
        public uint mode;
        public byte count;
        public EventMatchInvite(uint invitor, uint ticket, uint target, uint mode, byte count) : base(EventID.MatchInvite)
        {
            this.invitor = invitor;
            this.ticket = ticket;
            this.target = target;
            this.mode = mode;
            this.count = count;
        }
    }
}

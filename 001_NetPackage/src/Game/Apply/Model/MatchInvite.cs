/*
 * Invitation data: the Invitor's uint id plus the Ticket, Target, Mode and SeatCount values also
 * found on MatchInfo. It has no logic and no state enum.
 */
namespace Cafe.Model
{
    public class MatchInvite
    {
        public uint Invitor
        {
            get;
            set;
        }
        public uint Ticket
        {
            get;
            set;
        }
        public uint Target
        {
            get;
            set;
        }
        public uint Mode
        {
            get;
            set;
        }
        public uint SeatCount
        {
            get;
            set;
        }
    }
}

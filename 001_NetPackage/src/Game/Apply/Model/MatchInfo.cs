/*
 * Plain data for a match: Ticket, Target, Mode, SeatCount and a State that starts at NONE, the
 * zero value. STATE is its own enum, separate from MatchPlayer.STATE even though the names are the
 * same.
 */
namespace Cafe.Model
{
    public class MatchInfo
    {
        public enum STATE
        {
            NONE,
            PREPARE,
            READYGO,
            MATCHING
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
        public MatchInfo.STATE State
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

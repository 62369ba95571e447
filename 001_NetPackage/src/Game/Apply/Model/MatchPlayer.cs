/*
 * A match participant: the constructor requires a RoleID, and State starts at NONE, the enum's
 * zero value. STATE is independent of MatchInfo.STATE.
 */
namespace Cafe.Model
{
    public class MatchPlayer
    {
        public enum STATE
        {
            NONE,
            PREPARE,
            READYGO,
            MATCHING
        }
        public RoleID RoleId
        {
            get;
            set;
        }
        public MatchPlayer.STATE State
        {
            get;
            set;
        }
        public MatchPlayer(RoleID roleId)
        {
            this.RoleId = roleId;
        }
    }
}

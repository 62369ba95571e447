/*
 * A settlement record for one RoleID: a ResultID, Gold and Honor as signed ints, unsigned Kill,
 * Carry and Submit counts, an Mvp flag, and the Force, HeroId, SkinId and BadgeId numbers. A new
 * Settle has Result Draw, since Draw is the zero value.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public class Settle
    {
        public enum ResultID
        {
            Draw,
            Win,
            Lose
        }
        public SettleID Id
        {
            get;
            set;
        }
        public RoleID RoleId
        {
            get;
            set;
        }
        public Settle.ResultID Result
        {
            get;
            set;
        }
        public int Gold
        {
            get;
            set;
        }
        public int Honor
        {
            get;
            set;
        }
        public uint Kill
        {
            get;
            set;
        }
        public uint Carry
        {
            get;
            set;
        }
        public uint Submit
        {
            get;
            set;
        }
        public bool Mvp
        {
            get;
            set;
        }
        public uint Force
        {
            get;
            set;
        }
        public uint HeroId
        {
            get;
            set;
        }
        public uint SkinId
        {
            get;
            set;
        }
        public uint BadgeId
        {
            get;
            set;
        }
    }
}

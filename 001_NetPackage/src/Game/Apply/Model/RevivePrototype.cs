/*
 * Partial class with one revive rule's id, ReviveType, ReviveCnt, WaitTime and the cost item's id
 * and count. All are unsigned, with no logic or checks.
 */
using Cafe.DB;
namespace Cafe.Model
{
    public partial class RevivePrototype
    {
        public RevivePrototype.ID Id
        {
            get;
            set;
        }
        public uint ReviveType
        {
            get;
            set;
        }
        public uint ReviveCnt
        {
            get;
            set;
        }
        public uint WaitTime
        {
            get;
            set;
        }
        public uint CostItemId
        {
            get;
            set;
        }
        public uint CostItemCnt
        {
            get;
            set;
        }
    }
}

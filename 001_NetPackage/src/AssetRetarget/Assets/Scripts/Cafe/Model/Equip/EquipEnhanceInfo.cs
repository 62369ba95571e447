/*
 * Plain data holder for one equipment enhancement level. The level is typed by the nested ID enum,
 * whose members map one-to-one to the integers 0 through 10, and every other value is an int that
 * callers set with no validation.
 */
namespace Cafe.Model
{
    public class EquipEnhanceInfo
    {
        public enum ID
        {
            _0 = 0,

            _1 = 1,
            _2 = 2,
            _3 = 3,
            _4 = 4,
            _5 = 5,
            _6 = 6,
            _7 = 7,
            _8 = 8,
            _9 = 9,
            _10 = 10,
        }

        public ID   EnhanceLv { get; set; }

        public int   SuccessRate    { get; set; }
        public int   AddAttrPercent { get; set; }
        public int   FailedType     { get; set; }
        public int   UseGold        { get; set; }
        public int   StoneId        { get; set; }
        public int   StoneCount     { get; set; }
        public int   ProtectStuffId { get; set; }
        public int   ProtectStuffCnt{ get; set; }
    }
}

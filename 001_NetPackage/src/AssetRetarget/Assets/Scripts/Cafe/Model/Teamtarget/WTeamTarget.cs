/*
 * Data holder describing one team target. Its ID enum fixes the five kinds to explicit values 0
 * through 4, and callers set the remaining properties freely.
 */
namespace Cafe.Model
{
    public class WTeamTarget
    {
        public enum ID
        {
            Daily       = 0x00,
            Main        = 0x01,
            Branches    = 0x02,
            Arena       = 0x03,
            Boss        = 0x04,
        }

        public ID                   Id          { get; set; }
        public TeamTargetCategory   Cate        { get; set; }
        public string               Name        { get; set; }
        public LevelID              LevelId     { get; set; }
        public int                  Min         { get; set; }
    }
}

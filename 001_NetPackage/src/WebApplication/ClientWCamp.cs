/*
 * Holds camp rows with five integer columns, Camp0 to Camp4, and color definition rows that each
 * carry a tag, a display name, a MinVal to MaxVal range and three further integer components.
 */
namespace Cafe.Model
{
    public class WCamp
    {
        public uint Id { get; set; }
        public int Camp0 { get; set; }
        public int Camp1 { get; set; }
        public int Camp2 { get; set; }
        public int Camp3 { get; set; }
        public int Camp4 { get; set; }
    }

    /// <summary>
    /// 颜色的定义 
    /// </summary>
    public class WCampColor
    {
        public int Id { get; set; }
        public string Tag { get; set; }
        public string Name { get; set; }
        public int MinVal { get; set; }
        public int MaxVal { get; set; }
        public int HVal { get; set; }
        public int SVal { get; set; }
        public int BVal { get; set; }
    }
}

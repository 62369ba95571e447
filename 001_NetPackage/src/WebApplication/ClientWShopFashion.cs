/*
 * Describes one fashion shop entry: the item ID and count, its price type and value, a Group and
 * Priority, and integer Soldout and Sex fields.
 */
namespace Cafe.Model
{
    /// <summary>
    /// 时装
    /// </summary>
    public partial class WShopFashion
    {
        public ID Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public uint ItemId { get; set; }
        public uint ItemCnt { get; set; }
        public uint PriceType { get; set; }
        public uint PriceValue { get; set; }
        public uint Group { get; set; }
        public uint Priority { get; set; }
        public int Soldout { get; set; }
        public int Sex { get; set; }
    }
}

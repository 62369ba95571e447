/*
 * Partial Merchandise describing one shop entry: the item prototype, type, count and level it
 * sells, its price type and value, its categories and discount, and a purchase limit type with
 * limit and bought counts.
 */
using System;

namespace Cafe.Model
{
    public partial class Merchandise
    {
        public Merchandise.ID Id { get; set; }        
        public int Category { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public int ItemProtoId { get; set; }
        public int ItemType { get; set; }
        public int ItemCount { get; set; }
        public int ItemLevel { get; set; }
        public int PriceType { get; set; }
        public int PriceValue { get; set; }
        public int Sign_0 { get; set; }
        public int Sign_1 { get; set; }
        public int CateMall { get; set; }
        public UInt32 Discount { get; set; }

        public UInt32 LimitType { get; set; }
        public UInt32 LimitCnt { get; set; }
        public UInt32 BuyCount { get; set; }
    }
}

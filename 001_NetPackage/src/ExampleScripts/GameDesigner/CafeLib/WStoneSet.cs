/*
 * Data holders for stone records: WStoneCompound describes one stone, its attribute and what
 * compounding needs (an id, a count, money and a success rate), and WStoneInlay lists three inlay
 * attribute types for an equipment slot.
 */
namespace Cafe.Model
{
    public class WStoneCompound
    {
        public ItemPrototype.ID StoneId { get; set; }
        public string Name { get; set; }
        public uint Level { get; set; }
        public uint Quality { get; set; }
        public AttrID AttrType { get; set; }
        public uint AttrValue { get; set; }
        public uint ComNeedId { get; set; }
        public int ComNeedCnt { get; set; }
        public int NeedMoney { get; set; }
        public int SuccessRate { get; set; }
    }
    
    public class WStoneInlay
    {
        public EquipSlot.ID PartId { get; set; }
        public AttrID InlayAttrType1 { get; set; }
        public AttrID InlayAttrType2 { get; set; }
        public AttrID InlayAttrType3 { get; set; }
    }
}

/*
 * Partial GoodsInfoList holding one goods record: id, name, type, quality, level needed, one base
 * attribute type and value, and a description.
 */
namespace Cafe.Model
{
    // 道具列表
    public partial class GoodsInfoList
    {
        public GoodsInfoList.ID GoodsId { get; set; }
        public string GoodsName { get; set; }
        public int GoodsType { get; set; }
        public int GoodsQuality { get; set; }
        public int NeedLv { get; set; }
        public int BaseAttrType { get; set; }
        public int BaseAttrValue { get; set; }

        public string Desc { get; set; }
    }

}

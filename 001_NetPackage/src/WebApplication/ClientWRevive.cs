/*
 * Revive option row: category, display name, wait time, the item ID, item count and Money amount
 * tied to it, and a description.
 */
namespace Cafe.Model
{
    public partial class WRevive
    {
        public ID Id { get; set; }
        public string Tag { get; set; }
        public uint Category { get; set; }
        public string Dispname { get; set; }
        public uint WaitTime { get; set; }
        public uint ItemId { get; set; }
        public uint ItemCnt { get; set; }
        public uint Money { get; set; }
        public string Desc { get; set; }
    }
}

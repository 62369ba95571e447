/*
 * Partial class for one sellable entry, the kind of id that MallShelf.Sells lists. It holds Name,
 * a string Quality, Icon, the Item number with its Count, and Price, with no logic.
 */
namespace Cafe.Model
{
    public partial class SellItem
    {
        public SellItem.ID Id
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Quality
        {
            get;
            set;
        }
        public string Icon
        {
            get;
            set;
        }
        public uint Item
        {
            get;
            set;
        }
        public uint Count
        {
            get;
            set;
        }
        public uint Price
        {
            get;
            set;
        }
    }
}

/*
 * Partial class holding an award's Award.ID and an unsigned Quantity.
 */
namespace Cafe.Model
{
    public partial class Award
    {
        public Award.ID Id
        {
            get;
            set;
        }
        public uint Quantity
        {
            get;
            set;
        }
    }
}

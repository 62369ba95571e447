/*
 * Holds an entity's ID, its type and an unsigned quantity.
 */
namespace Cafe.Model
{
    public partial class Entity
    {
        public ID Id { get; set; }
        public EType Type { get; set; }
        public uint Quantity { get; set; }
    }
}

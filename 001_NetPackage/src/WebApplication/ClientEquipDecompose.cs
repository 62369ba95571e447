/*
 * Describes decomposing one piece of equipment: its ID and the products it yields, each with an
 * ID, an instance ID and a quantity.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public class EquipDecompose
    {
        public class Product
        {
            public int Id { get; set; }
            public ulong InstId { get; set; }
            public int Quantity { get; set; }
        }

        public ItemPrototype.ID EquipId { get; set; }

        public const int MaxProducts = 3;
        public List<Product> Products;

        public EquipDecompose()
        {
            // Only the starting capacity is MaxProducts; the list does not stop more products from
            // being added.
            Products = new List<Product>(MaxProducts);
        }

        public static void LoadAttribute()
        {
        }
    }
}

/*
 * Describes a goods composition recipe keyed by an item prototype ID, with category, filter, a
 * Copper amount, quality and a list of ingredients, each an item prototype with a count.
 */
using System.Collections.Generic;

namespace Cafe.Model
{
    public class WGoodsCompose
    {
        public class Ingredient
        {
            public ItemPrototype.ID ProtoId;
            public uint Count;
        }

        public ItemPrototype.ID Id { get; set; }
        public string Tag { get; set; }
        public int Category { get; set; }
        public int Filter { get; set; }
        public List<Ingredient> Ingredients { get; set; }
        public int Copper { get; set; }
        public int Quality { get; set; }

        public WGoodsCompose()
        {
            // A new recipe starts with an empty ingredient list, so ingredients can be added
            // without a null check.
            Ingredients = new List<Ingredient>();
        }

    }
}

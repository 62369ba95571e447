/*
 * Describes a set built from item prototypes, with its name and its icon, cover and CG images.
 */
namespace Cafe.Model
{
    public class PieceSet
    {
        public PieceSetID Id { get; set; }
        public string Name { get; set; }
        public ItemPrototype.ID[] Pieces { get; set; }
        public string Icon { get; set; }
        public string Cover { get; set; }
        public string Cg { get; set; }
    }
}

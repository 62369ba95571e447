/*
 * Item category row keyed by ItemCategory, with key name, display name and tag.
 */
namespace Cafe.Model
{
    public class WItemCategory
    {
        public ItemCategory Id { get; set; }
        public string Keyname { get; set; }
        public string Name { get; set; }
        public string Tag { get; set; }
    }
}

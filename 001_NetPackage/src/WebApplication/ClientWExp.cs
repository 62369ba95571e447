/*
 * Experience row: an ID with an initial value and a growth value.
 */
namespace Cafe.Model
{
    public partial class WExp
    {
        public ID Id { get; set; }
        public uint Initial { get; set; }
        public uint Grow { get; set; }
    }
}

/*
 * Plot row with DurationSec and ForceSec counts, a resource string and a description.
 */
namespace Cafe.Model
{
    public partial class WPlot
    {
        public ID Id { get; set; }
        public uint DurationSec { get; set; }
        public uint ForceSec { get; set; }
        public string Res { get; set; }
        public string Desc { get; set; }
    }
}

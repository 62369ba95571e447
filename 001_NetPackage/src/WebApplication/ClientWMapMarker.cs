/*
 * Map marker row: the level it belongs to, a name, X and Y coordinates and an NPC ID.
 */
namespace Cafe.Model
{
    public partial class WMapMarker
    {
        public ID Id { get; set; }
        public string Tag { get; set; }
        public int LevelId { get; set; }
        public string Name { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int NpcId { get; set; }
    }
}

/*
 * Slot positions inside Container; None is -1, and LevelSystem gets other slots by casting array
 * indexes.
 */
namespace Cafe.Model.Inventory
{
    public partial class Container
    {
        public enum Slot
        {
            None = -1,
        }
    }
}

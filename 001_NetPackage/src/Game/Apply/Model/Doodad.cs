/*
 * A placed doodad: its own DoodadID and the DoodadProtoID of its prototype, with no logic.
 */
namespace Cafe.Model
{
    public class Doodad
    {
        public DoodadID Id
        {
            get;
            set;
        }
        public DoodadProtoID ProtoId
        {
            get;
            set;
        }
    }
}

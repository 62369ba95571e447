/*
 * Tracks a piece: its item prototype id, owning RoleID, Force, and a StateID that starts at
 * Undetected, the zero value. The other states are Carrying and Submitted.
 */
namespace Cafe.Model
{
    public class Piece
    {
        public enum StateID
        {
            Undetected,
            Carrying,
            Submitted
        }
        public ItemPrototype.ID Id
        {
            get;
            set;
        }
        public RoleID OwnerId
        {
            get;
            set;
        }
        public Piece.StateID State
        {
            get;
            set;
        }
        public uint Force
        {
            get;
            set;
        }
    }
}

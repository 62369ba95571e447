/*
 * Event under EventID.ItemUse. The item proto id and quantity are auto-properties that are never
 * passed to SetProperty, so listeners read them by casting to this type.
 */
using Cafe.Core;

namespace Cafe.GameEvents
{
    public class EventItemUse : GameEvent
    {
        public uint ItemProtoId
        {
            get;
            set;
        }

        public uint Quantity
        {
            get;
            set;
        }

        public EventItemUse(uint itemProtoId, uint quantity)
            : base(EventID.ItemUse)
        {
            ItemProtoId = itemProtoId;
            Quantity = quantity;
        }
    }
}

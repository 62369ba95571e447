/*
 * Packs an Item's prototype id and quantity into one 64-bit GameItemID.
 */
using Cafe.Core;
using Cafe.DB;
namespace Cafe.Model
{
    public class GameItem : Item
    {
        private GameItem(ItemID id, ItemPrototype.ID protoId) : base(id, protoId)
        {
        }
        /// <summary>
        /// The low 32 bits hold ProtoId and the high 32 bits Quantity, so 5 and 3 give 12884901893;
        /// the setter splits them back.
        /// </summary>
        public GameItemID GameItemId {
            get {
                return (GameItemID)((ulong)((uint)this.ProtoId) | (ulong)this.Quantity << 32
);
            }
            set {
                this.SetAttribute(AttrID.PrototypeId, (int)(ulong)value);
                this.Quantity = (uint)((ulong)value >> 32
);
            }
        }
    }
}

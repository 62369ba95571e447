/*
 * Items and item prototypes both keep their data in an ItemAttrSet attribute store. An Item starts
 * as a copy of its prototype's attributes, which come from InventorySystem, and then gets its own
 * id and prototype id. The Is* tests classify a prototype by its Category, mostly through ranges,
 * so they depend on the numeric order of the ItemCategory members.
 */
using System;
using Cafe.Core;

namespace Cafe.Model
{
    public class Item : ItemAttrSet
    {
        public Item(ItemID id, ItemPrototype.ID protoId)
        {
            ItemPrototype proto = ItemPrototype.GetPrototype(protoId);
            // Patch runs first, so the prototype's values cannot overwrite the id and prototype id
            // written after it.
            Patch(proto);
            SetAttribute(AttrID.Id, (UInt64)id);
            SetAttribute(AttrID.PrototypeId, (Int32)protoId);
        }

        public ItemPrototype.ID ProtoId { get { return (ItemPrototype.ID)GetAttribute(AttrID.PrototypeId).ToInt(); } }
        public ItemPrototype GetProto()
        {
            return ItemPrototype.GetPrototype(ProtoId);
        }

        public ItemID Id { get { return (ItemID)GetAttribute(AttrID.Id).ToUInt64(); } }

        public ItemPrototype.ID GetGameItemProtoId()
        {
            // The low 32 bits of the id hold a prototype id and the high 32 bits hold a count. For
            // id 0x0000000500000BB8 this gives prototype 3000 here and count 5 below.
            return (ItemPrototype.ID)((GetAttribute(AttrID.Id).ToUInt64() & (UInt64)0xffffffff));
        }

        public UInt32 GetGameItemCount()
        {
            return (UInt32)((GetAttribute(AttrID.Id).ToUInt64() & 0xffffffff00000000) >> 32);
        }
    }

    public partial class ItemPrototype : ItemAttrSet
    {
        public static ItemPrototype GetPrototype(ItemPrototype.ID id)
        {
            return InventorySystem.GetItemPrototype(id);
        }

        public ItemPrototype()
        {
        }

        public bool IsEquip()
        {
            return Category >= ItemCategory.Head &&
                Category <= ItemCategory.Sling;
        }

        public bool IsWeapon()
        {
            return Category >= ItemCategory.Fist && Category <= ItemCategory.Sling;
        }

        public bool IsFashion()			// 时装
        {
            return Category >= ItemCategory.FashionHead && Category <= ItemCategory.FashionBody;
        }

        public bool IsGoods()
        {
            return Category == ItemCategory.Potion ||
                Category == ItemCategory.Book ||
                Category == ItemCategory.Stone ||
                Category == ItemCategory.Gem ||
                Category == ItemCategory.Stuck ||
                Category == ItemCategory.Guild ||
                Category == ItemCategory.Gift ||
                Category == ItemCategory.SkillExp ||
                Category == ItemCategory.Buff ||
                Category == ItemCategory.Transfer ||
                Category == ItemCategory.ScriptGoods ||
                Category == ItemCategory.BagItem ||
                Category == ItemCategory.Piece;
        }

        public bool IsMaterial()
        {
            // The Misc range has only one member, so this is true only for Misc or Dye.
            return (Category >= ItemCategory.Misc && Category <= ItemCategory.Misc)
                || Category == ItemCategory.Dye;
        }

        public WCooldown.ID[] CdChannel { get; set; }
    }
}

/*
 * Presents an item's attributes as typed properties over the AttrSet it derives from. Values
 * travel three ways: through AttrID-keyed calls to the inherited GetAttribute/SetAttribute,
 * through literal string keys on GetProperty/SetProperty, and through a group of properties
 * forwarded to an ItemAttrEntry that each constructor creates over this same object. Enum-typed
 * properties are stored as their underlying numbers and cast back on read. PageId is the one
 * property held as ordinary object state instead of going through the attribute calls.
 */
using Cafe.Core;

namespace Cafe.Model
{
    public class ItemAttrSet : AttrSet, IItemAttrEntry
    {
        /// <summary>
        /// Each constructor assigns it, and no member here reassigns it, so every forwarding
        /// property can rely on it being present.
        /// </summary>
        private ItemAttrEntry _attrEntry;

        /// <summary>
        /// Exposes the same entry that the forwarding properties call, so a write through Attr and
        /// a write through this set's matching property reach one value.
        /// </summary>
        public ItemAttrEntry Attr
        {
            get { return _attrEntry; }
        }

        public ItemAttrSet()
        {
            _attrEntry = new ItemAttrEntry(this);
        }
        /// <summary>
        /// The base constructor runs first with other, and only then is the entry built over the
        /// resulting object.
        /// </summary>
        public ItemAttrSet(AttrSet other) : base(other)
        {
            _attrEntry = new ItemAttrEntry(this);
        }

        public ItemAttrSet(PropertySet other) : base(other)
        {
            _attrEntry = new ItemAttrEntry(this);
        }

        public ItemID Id
        {
            // Id and ProtoId, like Saleable and the group from FightPower onward, go through the
            // entry rather than through this set's own accessors; how those values are keyed is
            // decided by ItemAttrEntry.
            get { return _attrEntry.Id; }
            set { _attrEntry.Id = value; }
        }

        public ItemPrototype.ID ProtoId
        {
            get { return _attrEntry.ProtoId; }
            set { _attrEntry.ProtoId = value; }
        }

        public ItemCategory Category
        {
            // Stored as an int. The setter casts the enum to int and the getter casts ToInt back,
            // so a number with no named ItemCategory member still round-trips unchanged.
            get { return (ItemCategory)GetAttribute((AttrID.Category)).ToInt(); }
            set { SetAttribute(AttrID.Category, (int)value); }
        }

        public uint EquipSlot
        {
            get { return GetAttribute(AttrID.EquipSlot).ToUInt(); }
            set { SetAttribute(AttrID.EquipSlot, value); }
        }

        public ItemQuality Quality
        {
            // Unlike Category, Quality is stored as uint on both sides of the cast; a change to
            // either side must keep them matched.
            get { return (ItemQuality)GetAttribute(AttrID.Quality).ToUInt(); }
            set { SetAttribute(AttrID.Quality, (uint)value); }
        }

        public uint Quantity
        {
            get { return GetAttribute(AttrID.Quantity).ToUInt(); }
            set { SetAttribute(AttrID.Quantity, value); }
        }

        public string Icon
        {
            // Icon and the other literal-key properties below (RequiredSex, SortId, ScriptId,
            // QuickUse, FuncType, Param1 to Param4, Enhance) skip AttrID and use the string itself
            // as the key, so renaming the string changes which stored value is read and written.
            get { return GetProperty("Icon").ToString(); }
            set { SetProperty("Icon", value); }
        }

        public string Model
        {
            // Model maps to AttrID.ModelM, not to an id spelled like the property.
            get { return GetAttribute(AttrID.ModelM).ToString(); }
            set { SetAttribute(AttrID.ModelM, value); }
        }

        public uint RequiredEnergyLevel
        {
            get { return GetAttribute(AttrID.RequiredEnergyLevel).ToUInt(); }
            set { SetAttribute(AttrID.RequiredEnergyLevel, value); }
        }

        public int RequiredSex
        {
            // RequiredSex and QuickUse are read and written as signed int; the other literal-key
            // values here are uint.
            get { return GetProperty("RequiredSex").ToInt(); }
            set { SetProperty("RequiredSex", value); }
        }

        public uint AttackDelta
        {
            get { return GetAttribute(AttrID.AttackDelta).ToUInt(); }
            set { SetAttribute(AttrID.AttackDelta, value); }
        }

        public uint Dodge
        {
            get { return GetAttribute(AttrID.Dodge).ToUInt(); }
            set { SetAttribute(AttrID.Dodge, value); }
        }

        public uint Hit
        {
            get { return GetAttribute(AttrID.Hit).ToUInt(); }
            set { SetAttribute(AttrID.Hit, value); }
        }

        public uint Critical
        {
            get { return GetAttribute(AttrID.Critical).ToUInt(); }
            set { SetAttribute(AttrID.Critical, value); }
        }

        public uint Atk
        {
            get { return GetAttribute(AttrID.Atk).ToUInt(); }
            set { SetAttribute(AttrID.Atk, value); }
        }

        public uint Def
        {
            get { return GetAttribute(AttrID.Def).ToUInt(); }
            set { SetAttribute(AttrID.Def, value); }
        }

        public uint Decompose
        {
            get { return GetAttribute(AttrID.Decompose).ToUInt(); }
            set { SetAttribute(AttrID.Decompose, value); }
        }

        public uint EquipSet
        {
            // Uses AttrID.Equipset, whose spelling differs from the property name EquipSet.
            get { return GetAttribute(AttrID.Equipset).ToUInt(); }
            set { SetAttribute(AttrID.Equipset, value); }
        }

        public uint SortId
        {
            get { return GetProperty("SortId").ToUInt(); }
            set { SetProperty("SortId", value); }
        }

        public uint ScriptId
        {
            get { return GetProperty("ScriptId").ToUInt(); }
            set { SetProperty("ScriptId", value); }
        }

        public int QuickUse
        {
            get { return GetProperty("QuickUse").ToInt(); }
            set { SetProperty("QuickUse", value); }
        }

        public bool Saleable
        {
            get { return _attrEntry.Saleable; }
            set { _attrEntry.Saleable = value; }
        }

        /// <summary>
        /// An auto-property. Its array is held on this object and does not pass through
        /// GetProperty/SetProperty, and it is null until assigned.
        /// </summary>
        public uint[] PageId
        {
            get;
            set;
        }

        public uint FuncType
        {
            get { return GetProperty("FuncType").ToUInt(); }
            set { SetProperty("FuncType", value); }
        }

        /// <summary>
        /// Param1 to Param4 are independent keys, and nothing here ties their meaning to FuncType.
        /// </summary>
        public uint Param1
        {
            get { return GetProperty("Param1").ToUInt(); }
            set { SetProperty("Param1", value); }
        }

        public uint Param2
        {
            get { return GetProperty("Param2").ToUInt(); }
            set { SetProperty("Param2", value); }
        }

        public uint Param3
        {
            get { return GetProperty("Param3").ToUInt(); }
            set { SetProperty("Param3", value); }
        }

        public uint Param4
        {
            get { return GetProperty("Param4").ToUInt(); }
            set { SetProperty("Param4", value); }
        }

        public uint Enhance
        {
            get { return GetProperty("Enhance").ToUInt(); }
            set { SetProperty("Enhance", value); }
        }

        public uint FightPower
        {
            // FightPower is forwarded to the entry. RoleAttrEntry keeps its own FightPower under a
            // literal key in a separate store.
            get { return _attrEntry.FightPower; }
            set { _attrEntry.FightPower = value; }
        }

        public uint SellPrice
        {
            get { return _attrEntry.SellPrice; }
            set { _attrEntry.SellPrice = value; }
        }

        public bool Valuable
        {
            get { return _attrEntry.Valuable; }
            set { _attrEntry.Valuable = value; }
        }

        public uint RequiredPlayerLevel
        {
            get { return _attrEntry.RequiredPlayerLevel; }
            set { _attrEntry.RequiredPlayerLevel = value; }
        }

        public uint Expiration
        {
            get { return _attrEntry.Expiration; }
            set { _attrEntry.Expiration = value; }
        }

        public uint HasExpired
        {
            get { return _attrEntry.HasExpired; }
            set { _attrEntry.HasExpired = value; }
        }

        public uint Color
        {
            get { return _attrEntry.Color; }
            set { _attrEntry.Color = value; }
        }

        public uint ColorSet
        {
            get { return _attrEntry.ColorSet; }
            set { _attrEntry.ColorSet = value; }
        }

        public uint Cooldown
        {
            get { return _attrEntry.Cooldown; }
            set { _attrEntry.Cooldown = value; }
        }

        public uint QiAtk
        {
            get { return _attrEntry.QiAtk; }
            set { _attrEntry.QiAtk = value; }
        }

        public uint QiDef
        {
            get { return _attrEntry.QiDef; }
            set { _attrEntry.QiDef = value; }
        }
    }
}

/*
 * Exposes one item's data as typed properties over a property set handed to the AttrEntry base.
 * Identity, model, combat and price values go through GetAttribute and SetAttribute keyed by an
 * AttrID. Icon, flags, the Param slots and similar values instead read and write _props directly
 * under a string key equal to the property's name. Each getter converts the stored value with
 * ToUInt64, ToUInt, ToInt or ToString and casts it to the property's type, and each setter casts
 * back. The class keeps no fields of its own, so every read goes to the underlying set.
 */
using Cafe.Core;

namespace Cafe.Model
{
    public class ItemAttrEntry : AttrEntry, IItemAttrEntry, IAttrEntry
    {
        /// <summary>
        /// Hands props to the AttrEntry base and adds no state; every property below reads and
        /// writes through the base's attribute calls or its _props member.
        /// </summary>
        public ItemAttrEntry(Cafe.Core.PropertySet props)
            : base(props)
        {
        }

        /// <summary>
        /// The only property read with ToUInt64 and written as ulong; the ItemID cast in each
        /// direction keeps the full 64-bit value.
        /// </summary>
        public ItemID Id
        {
            get
            {
                return (ItemID)(GetAttribute(AttrID.Id).ToUInt64());
            }
            set
            {
                SetAttribute(AttrID.Id, (ulong)value);
            }
        }

        /// <summary>
        /// Written as uint and read back through ToUInt, then cast to the nested ItemPrototype.ID
        /// type.
        /// </summary>
        public ItemPrototype.ID ProtoId
        {
            get
            {
                return (ItemPrototype.ID)(GetAttribute(AttrID.PrototypeId).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.PrototypeId, (uint)value);
            }
        }

        /// <summary>
        /// Stored as a signed int, unlike ProtoId and Quality which go through uint, so the enum's
        /// underlying int value is what is kept.
        /// </summary>
        public ItemCategory Category
        {
            get
            {
                return (ItemCategory)(GetAttribute(AttrID.Category).ToInt());
            }
            set
            {
                SetAttribute(AttrID.Category, (int)value);
            }
        }

        /// <summary>
        /// A plain uint with no enum cast, unlike Category and Quality.
        /// </summary>
        public uint EquipSlot
        {
            get
            {
                return (uint)(GetAttribute(AttrID.EquipSlot).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.EquipSlot, value);
            }
        }

        /// <summary>
        /// The getter casts the ToUInt result to uint before converting to ItemQuality; the setter
        /// stores the enum's underlying value as uint.
        /// </summary>
        public ItemQuality Quality
        {
            get
            {
                return (ItemQuality)((uint)GetAttribute(AttrID.Quality).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Quality, (uint)value);
            }
        }

        public uint Quantity
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Quantity).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Quantity, value);
            }
        }

        /// <summary>
        /// Bypasses the AttrID table and reads _props by the literal key "Icon", turning whatever
        /// GetProperty returns into text with ToString.
        /// </summary>
        public string Icon
        {
            get
            {
                return _props.GetProperty("Icon").ToString();
            }
            set
            {
                _props.SetProperty("Icon", value);
            }
        }

        /// <summary>
        /// Unlike Icon, the model text goes through the attribute ID ModelM, and is stored as a
        /// string rather than a number.
        /// </summary>
        public string Model
        {
            get
            {
                return GetAttribute(AttrID.ModelM).ToString();
            }
            set
            {
                SetAttribute(AttrID.ModelM, value);
            }
        }


        public uint RequiredEnergyLevel
        {
            get
            {
                return (uint)(GetAttribute(AttrID.RequiredEnergyLevel).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.RequiredEnergyLevel, value);
            }
        }

        /// <summary>
        /// Signed and read with ToInt from the string key, so a negative stored value is returned
        /// as it is.
        /// </summary>
        public int RequiredSex
        {
            get
            {
                return _props.GetProperty("RequiredSex").ToInt();
            }
            set
            {
                _props.SetProperty("RequiredSex", value);
            }
        }

        /// <summary>
        /// Combat values from here through EquipSet share one pattern: stored under an AttrID as
        /// uint and read back with ToUInt.
        /// </summary>
        public uint AttackDelta
        {
            get
            {
                return (uint)(GetAttribute(AttrID.AttackDelta).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.AttackDelta, value);
            }
        }

        public uint Dodge
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Dodge).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Dodge, value);
            }
        }

        public uint Hit
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Hit).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Hit, value);
            }
        }

        public uint Critical
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Critical).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Critical, value);
            }
        }

        public uint Atk
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Atk).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Atk, value);
            }
        }

        public uint Def
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Def).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Def, value);
            }
        }

        public uint Decompose
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Decompose).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Decompose, value);
            }
        }

        /// <summary>
        /// Backed by AttrID.Equipset, spelled with a lower-case s unlike the property name.
        /// </summary>
        public uint EquipSet
        {
            get
            {
                return (uint)(GetAttribute(AttrID.Equipset).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.Equipset, value);
            }
        }


        /// <summary>
        /// From here on, except SellPrice, QiAtk and QiDef, values are kept in _props under string
        /// keys equal to the property names rather than under attribute IDs.
        /// </summary>
        public uint SortId
        {
            get
            {
                return _props.GetProperty("SortId").ToUInt();
            }
            set
            {
                _props.SetProperty("SortId", value);
            }
        }

        public uint ScriptId
        {
            get
            {
                return _props.GetProperty("ScriptId").ToUInt();
            }
            set
            {
                _props.SetProperty("ScriptId", value);
            }
        }

        /// <summary>
        /// Stored as 1 or 0; the getter treats any nonzero value as true, so a stored 5 written by
        /// other code also reads as true.
        /// </summary>
        public bool Saleable
        {
            get
            {
                return _props.GetProperty("Saleable").ToUInt() != 0;
            }
            set
            {
                _props.SetProperty("Saleable", value ? 1 : 0);
            }
        }

        /// <summary>
        /// Also stored as 1 or 0, but read with ToInt and tested with &gt; 0, so a stored -1 reads
        /// false here while Saleable would read it as true.
        /// </summary>
        public bool Valuable
        {
            get
            {
                return _props.GetProperty("Valuable").ToInt() > 0;
            }
            set
            {
                _props.SetProperty("Valuable", value ? 1 : 0);
            }
        }

        public uint FuncType
        {
            get
            {
                return _props.GetProperty("FuncType").ToUInt();
            }
            set
            {
                _props.SetProperty("FuncType", value);
            }
        }

        /// <summary>
        /// Param1 to Param4 are four uint slots stored by key; nothing in this class links them to
        /// FuncType or to each other.
        /// </summary>
        public uint Param1
        {
            get
            {
                return _props.GetProperty("Param1").ToUInt();
            }
            set
            {
                _props.SetProperty("Param1", value);
            }
        }

        public uint Param2
        {
            get
            {
                return _props.GetProperty("Param2").ToUInt();
            }
            set
            {
                _props.SetProperty("Param2", value);
            }
        }

        public uint Param3
        {
            get
            {
                return _props.GetProperty("Param3").ToUInt();
            }
            set
            {
                _props.SetProperty("Param3", value);
            }
        }

        public uint Param4
        {
            get
            {
                return _props.GetProperty("Param4").ToUInt();
            }
            set
            {
                _props.SetProperty("Param4", value);
            }
        }

        public uint FightPower
        {
            get
            {
                return _props.GetProperty("FightPower").ToUInt();
            }
            set
            {
                _props.SetProperty("FightPower", value);
            }
        }

        /// <summary>
        /// Unlike the string-keyed neighbours around it, the sell price goes through
        /// AttrID.SellPrice.
        /// </summary>
        public uint SellPrice
        {
            get
            {
                return (uint)GetAttribute(AttrID.SellPrice).ToUInt();
            }
            set
            {
                SetAttribute(AttrID.SellPrice, value);
            }
        }

        public uint RequiredPlayerLevel
        {
            get
            {
                return _props.GetProperty("RequiredPlayerLevel").ToUInt();
            }
            set
            {
                _props.SetProperty("RequiredPlayerLevel", value);
            }
        }

        public uint Expiration
        {
            get
            {
                return _props.GetProperty("Expiration").ToUInt();
            }
            set
            {
                _props.SetProperty("Expiration", value);
            }
        }

        /// <summary>
        /// A raw uint rather than a bool: the stored number is returned unchanged, with none of the
        /// zero or nonzero test that Saleable applies.
        /// </summary>
        public uint HasExpired
        {
            get
            {
                return _props.GetProperty("HasExpired").ToUInt();
            }
            set
            {
                _props.SetProperty("HasExpired", value);
            }
        }

        public uint Color
        {
            get
            {
                return _props.GetProperty("Color").ToUInt();
            }
            set
            {
                _props.SetProperty("Color", value);
            }
        }

        public uint ColorSet
        {
            get
            {
                return _props.GetProperty("ColorSet").ToUInt();
            }
            set
            {
                _props.SetProperty("ColorSet", value);
            }
        }

        public uint Cooldown
        {
            get
            {
                return _props.GetProperty("Cooldown").ToUInt();
            }
            set
            {
                _props.SetProperty("Cooldown", value);
            }
        }

        /// <summary>
        /// QiAtk and QiDef return to the AttrID pattern, stored and read as uint like the combat
        /// values above.
        /// </summary>
        public uint QiAtk
        {
            get
            {
                return (uint)(GetAttribute(AttrID.QiAtk).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.QiAtk, value);
            }
        }


        public uint QiDef
        {
            get
            {
                return (uint)(GetAttribute(AttrID.QiDef).ToUInt());
            }
            set
            {
                SetAttribute(AttrID.QiDef, value);
            }
        }
    }
}

/*
 * Gives a role's attributes as typed properties over the PropertySet held by AttrEntry, and keeps
 * no value in fields of its own. Some properties go through AttrID and Attr.GetName by way of the
 * inherited GetAttribute/SetAttribute, while others use literal keys on _props directly. Both
 * routes write into the same set. Booleans are stored as 1 or 0, enums as their underlying
 * unsigned numbers, and Id as a 64-bit value under the UnitId key. Id and Name are declared again
 * here, hiding the inherited members of the same names.
 */
using Cafe.Core;

namespace Cafe.Model
{
    public class RoleAttrEntry : AttrEntry, IRoleAttrEntry
    {
        /// <summary>
        /// The given set is the whole state of the entry. Anything else holding the same
        /// PropertySet, including callers of GetPropertySet, sees changes made here, and this entry
        /// sees theirs.
        /// </summary>
        public RoleAttrEntry(Cafe.Core.PropertySet props) : base(props)
        {
        }
        /// <summary>
        /// Hides AttrEntry.Id. Code typed as AttrEntry still reads the uint AttrID.Id attribute,
        /// while this property reads the UnitId key as UInt64 and casts it to RoleID, so the two
        /// views can return different values for one role.
        /// </summary>
        public RoleID Id
        {
            get { return (RoleID)_props.GetProperty("UnitId").ToUInt64(); }
            set { _props.SetProperty("UnitId", (ulong)value); }
        }
        public ulong Exp
        {
            // Exp is the other 64-bit value here and is kept under a literal key rather than an
            // AttrID.
            get { return _props.GetProperty("Exp").ToUInt64(); }
            set { _props.SetProperty("Exp", value); }
        }
        public uint Age
        {
            get { return GetAttribute(AttrID.Age).ToUInt(); }
            set { SetAttribute(AttrID.Age, value); }
        }
        /// <summary>
        /// Also hides the inherited Name, but it resolves the same AttrID.Name key, so both views
        /// return the same string.
        /// </summary>
        public string Name
        {
            get { return GetAttribute(AttrID.Name).ToString(); }
            set { SetAttribute(AttrID.Name, value); }
        }
        /// <summary>
        /// Not stored. It inverts HideName, so setting ShowName to true writes 0 under HideName.
        /// </summary>
        public bool ShowName
        {
            get { return !HideName; }
            set { HideName = !value; }
        }
        public bool HideName
        {
            // Written as 1 or 0, and read back with a greater-than-zero test. For example, a
            // stored 2 reads as hidden, while 0 or any negative number reads as shown.
            get { return _props.GetProperty("HideName").ToInt() > 0 ; }
            set { _props.SetProperty("HideName", value ? 1 : 0 ); }
        }
        public uint Level
        {
            get { return GetAttribute(AttrID.Level).ToUInt(); }
            set { SetAttribute(AttrID.Level, value); }
        }
        public uint Revive
        {
            get { return GetAttribute(AttrID.Revive).ToUInt(); }
            set { SetAttribute(AttrID.Revive, value); }
        }
        public uint Energy
        {
            get { return GetAttribute(AttrID.Energy).ToUInt(); }
            set { SetAttribute(AttrID.Energy, value); }
        }
        public uint EnergyStatus
        {
            get { return GetAttribute(AttrID.EnergyStatus).ToUInt(); }
            set { SetAttribute(AttrID.EnergyStatus, value); }
        }
        public uint Virtue
        {
            get { return GetAttribute(AttrID.Virtue).ToUInt(); }
            set { SetAttribute(AttrID.Virtue, value); }
        }
        /// <summary>
        /// HpMax, QiMax and Qi are plain attributes, and nothing here clamps Qi to QiMax.
        /// </summary>
        public uint HpMax
        {
            get { return GetAttribute(AttrID.HpMax).ToUInt(); }
            set { SetAttribute(AttrID.HpMax, value); }
        }
        public uint QiMax
        {
            get { return GetAttribute(AttrID.QiMax).ToUInt(); }
            set { SetAttribute(AttrID.QiMax, value); }
        }
        public uint Qi
        {
            get { return GetAttribute(AttrID.Qi).ToUInt(); }
            set { SetAttribute(AttrID.Qi, value); }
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
        public uint EnergyLevel
        {
            get { return GetAttribute(AttrID.EnergyLevel).ToUInt(); }
            set { SetAttribute(AttrID.EnergyLevel, value); }
        }
        public uint Sex
        {
            get { return GetAttribute(AttrID.Sex).ToUInt(); }
            set { SetAttribute(AttrID.Sex, value); }
        }
        public uint Hp
        {
            // Hp is stored separately from HpMax, and nothing here keeps it at or below HpMax.
            get { return GetAttribute(AttrID.Hp).ToUInt(); }
            set { SetAttribute(AttrID.Hp, value); }
        }
        public uint State
        {
            get { return GetAttribute(AttrID.State).ToUInt(); }
            set { SetAttribute(AttrID.State, value); }
        }
        /// <summary>
        /// Buff through Buff3 and Cd1 through Cd4 are independent unsigned slots, each with its own
        /// AttrID, and none of them is derived from another.
        /// </summary>
        public uint Buff
        {
            get { return GetAttribute(AttrID.Buff).ToUInt(); }
            set { SetAttribute(AttrID.Buff, value); }
        }
        public uint Buff1
        {
            get { return GetAttribute(AttrID.Buff1).ToUInt(); }
            set { SetAttribute(AttrID.Buff1, value); }
        }
        public uint Buff2
        {
            get { return GetAttribute(AttrID.Buff2).ToUInt(); }
            set { SetAttribute(AttrID.Buff2, value); }
        }
        public uint Buff3
        {
            get { return GetAttribute(AttrID.Buff3).ToUInt(); }
            set { SetAttribute(AttrID.Buff3, value); }
        }
        public uint Cd1
        {
            get { return GetAttribute(AttrID.Cd1).ToUInt(); }
            set { SetAttribute(AttrID.Cd1, value); }
        }
        public uint Cd2
        {
            get { return GetAttribute(AttrID.Cd2).ToUInt(); }
            set { SetAttribute(AttrID.Cd2, value); }
        }
        public uint Cd3
        {
            get { return GetAttribute(AttrID.Cd3).ToUInt(); }
            set { SetAttribute(AttrID.Cd3, value); }
        }
        public uint Cd4
        {
            get { return GetAttribute(AttrID.Cd4).ToUInt(); }
            set { SetAttribute(AttrID.Cd4, value); }
        }
        /// <summary>
        /// GuildId and GuildName are separate attributes, so setting one leaves the other
        /// unchanged.
        /// </summary>
        public uint GuildId
        {
            get { return GetAttribute(AttrID.GuildId).ToUInt(); }
            set { SetAttribute(AttrID.GuildId, value); }
        }
        public string GuildName
        {
            get { return GetAttribute(AttrID.GuildName).ToString(); }
            set { SetAttribute(AttrID.GuildName, value); }
        }
        public uint InnerBuff
        {
            get { return GetAttribute(AttrID.InnerBuff).ToUInt(); }
            set { SetAttribute(AttrID.InnerBuff, value); }
        }
        public uint GuildBuff
        {
            get { return GetAttribute(AttrID.GuildBuff).ToUInt(); }
            set { SetAttribute(AttrID.GuildBuff, value); }
        }
        public uint Gold
        {
            // Gold, Silver, Copper and Medal are separate unsigned values, and nothing here
            // converts between them or carries one into another.
            get { return GetAttribute(AttrID.Gold).ToUInt(); }
            set { SetAttribute(AttrID.Gold, value); }
        }
        public uint Silver
        {
            get { return GetAttribute(AttrID.Silver).ToUInt(); }
            set { SetAttribute(AttrID.Silver, value); }
        }
        public uint Copper
        {
            get { return GetAttribute(AttrID.Copper).ToUInt(); }
            set { SetAttribute(AttrID.Copper, value); }
        }
        public uint Medal
        {
            get { return GetAttribute(AttrID.Medal).ToUInt(); }
            set { SetAttribute(AttrID.Medal, value); }
        }
        /// <summary>
        /// From MapId onward, most properties use literal keys on _props instead of AttrID, so the
        /// key string is the stored name exactly as written.
        /// </summary>
        public uint MapId
        {
            get { return _props.GetProperty("MapId").ToUInt(); }
            set { _props.SetProperty("MapId", value); }
        }
        public float MapX
        {
            // MapX and MapY are stored and read as float, unlike the unsigned MapId and MapDir.
            get { return _props.GetProperty("MapX").ToFloat(); }
            set { _props.SetProperty("MapX", value); }
        }
        public float MapY
        {
            get { return _props.GetProperty("MapY").ToFloat(); }
            set { _props.SetProperty("MapY", value); }
        }
        public uint MapDir
        {
            get { return _props.GetProperty("MapDir").ToUInt(); }
            set { _props.SetProperty("MapDir", value); }
        }
        public uint MagicId
        {
            get { return _props.GetProperty("MagicId").ToUInt(); }
            set { _props.SetProperty("MagicId", value); }
        }
        public uint RoleState
        {
            get { return _props.GetProperty("RoleState").ToUInt(); }
            // The setter goes through SetAttribute(string, uint), which in AttrEntry calls
            // _props.SetProperty with the same key, so it writes exactly what the getter reads.
            set { SetAttribute("RoleState", value); }
        }
        public uint OnlineState
        {
            get { return _props.GetProperty("OnlineState").ToUInt(); }
            set { _props.SetProperty("OnlineState", value); }
        }
        public uint FightPower
        {
            get { return _props.GetProperty("FightPower").ToUInt(); }
            set { _props.SetProperty("FightPower", value); }
        }
        public uint TitleId
        {
            get { return _props.GetProperty("TitleId").ToUInt(); }
            set { _props.SetProperty("TitleId", value); }
        }
        public string Title
        {
            get { return _props.GetProperty("Title").ToString(); }
            set { _props.SetProperty("Title", value); }
        }
        public bool ShowTitle
        {
            // Not stored. It inverts HideTitle in the same way that ShowName inverts HideName.
            get { return !HideTitle; }
            set { HideTitle = !value; }
        }
        public bool HideTitle
        {
            // The key is TitleHide, not HideTitle. It is written as 1 or 0 and read with ToUInt()
            // != 0, whereas HideName uses a greater-than-zero test on ToInt.
            get { return _props.GetProperty("TitleHide").ToUInt() != 0; }
            set { _props.SetProperty("TitleHide", value ? 1 : 0); }
        }
        public Occup.ID OccupId
        {
            // Stored as uint and cast back to Occup.ID on read, so a number with no named member
            // still round-trips.
            get { return (Occup.ID)_props.GetProperty("OccupId").ToUInt(); }
            set { _props.SetProperty("OccupId", (uint)value); }
        }
        public uint Vip
        {
            // The stored key is the upper-case VIP, not the property's spelling.
            get { return _props.GetProperty("VIP").ToUInt(); }
            set { _props.SetProperty("VIP", value); }
        }
        public uint AvatarHead
        {
            get { return _props.GetProperty("AvatarHead").ToUInt(); }
            set { _props.SetProperty("AvatarHead", value); }
        }
        public uint AvatarBody
        {
            get { return _props.GetProperty("AvatarBody").ToUInt(); }
            set { _props.SetProperty("AvatarBody", value); }
        }
        public uint AvatarWeapon
        {
            get { return _props.GetProperty("AvatarWeapon").ToUInt(); }
            set { _props.SetProperty("AvatarWeapon", value); }
        }
        public uint AvatarFashionHead
        {
            get { return _props.GetProperty("AvatarFashionHead").ToUInt(); }
            set { _props.SetProperty("AvatarFashionHead", value); }
        }
        public uint AvatarFashionBody
        {
            get { return _props.GetProperty("AvatarFashionBody").ToUInt(); }
            set { _props.SetProperty("AvatarFashionBody", value); }
        }
        public uint ShowFlag
        {
            get { return _props.GetProperty("ShowFlag").ToUInt(); }
            set { _props.SetProperty("ShowFlag", value); }
        }
        public uint AvatarHeadColor
        {
            get { return _props.GetProperty("AvatarHeadColor").ToUInt(); }
            set { _props.SetProperty("AvatarHeadColor", value); }
        }
        public uint AvatarBodyColor
        {
            get { return _props.GetProperty("AvatarBodyColor").ToUInt(); }
            set { _props.SetProperty("AvatarBodyColor", value); }
        }
        public TeamID TeamId
        {
            // Goes through AttrID.TeamId, written as uint and cast back to TeamID on read.
            get { return (TeamID)GetAttribute(AttrID.TeamId).ToUInt(); }
            set { SetAttribute(AttrID.TeamId, (uint)value); }
        }
        public uint Camp
        {
            get { return GetAttribute(AttrID.Camp).ToUInt(); }
            set { SetAttribute(AttrID.Camp, value); }
        }
        public uint CampType
        {
            get { return GetAttribute(AttrID.CampType).ToUInt(); }
            set { SetAttribute(AttrID.CampType, value); }
        }
        public uint Lootable
        {
            // Lootable uses a literal key, while its neighbours Camp, CampType, Hero, Skin and the
            // ones after them use AttrID.
            get { return _props.GetProperty("Lootable").ToUInt(); }
            set { _props.SetProperty("Lootable", value); }
        }
        public uint Hero
        {
            get { return GetAttribute(AttrID.Hero).ToUInt(); }
            set { SetAttribute(AttrID.Hero, value); }
        }
        public uint Skin
        {
            get { return GetAttribute(AttrID.Skin).ToUInt(); }
            set { SetAttribute(AttrID.Skin, value); }
        }
        public uint Badge
        {
            get { return GetAttribute(AttrID.Badge).ToUInt(); }
            set { SetAttribute(AttrID.Badge, value); }
        }
        public uint Force
        {
            get { return GetAttribute(AttrID.Force).ToUInt(); }
            set { SetAttribute(AttrID.Force, value); }
        }
        public uint BagLevel
        {
            // Like the other AttrID properties, the key actually stored is whatever Attr.GetName
            // returns for the id, which need not match the property name.
            get { return GetAttribute(AttrID.BagLevel).ToUInt(); }
            set { SetAttribute(AttrID.BagLevel, value); }
        }
        public uint Honor
        {
            get { return GetAttribute(AttrID.Honor).ToUInt(); }
            set { SetAttribute(AttrID.Honor, value); }
        }
        public string Portrait
        {
            // Portrait is a string under a literal key, and callers get the stored property's
            // ToString result.
            get { return _props.GetProperty("Portrait").ToString(); }
            set { _props.SetProperty("Portrait", value);}
        }
    }
}

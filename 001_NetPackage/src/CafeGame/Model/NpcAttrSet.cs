/*
 * Gives an NPC's attribute set typed property access on top of the generic AttrSet store. Values
 * take one of two routes: identity, position, title, Qi stats and several display fields are
 * forwarded to an NpcAttrEntry, while level, health, combat stats, buffs, guild and money are read
 * and written through GetAttribute and SetAttribute keyed by AttrID. Each constructor creates the
 * entry after the base constructor has run and passes it this set, so a set never exists without
 * its entry. The change hooks at the end pass every notification on to AttrSet.
 */
using System;

namespace Cafe.Model
{
    /// <summary>
    /// Declared as INpcAttrEntry, so code written against that interface can take the set itself
    /// instead of its Attr entry.
    /// </summary>
    public class NpcAttrSet : AttrSet, INpcAttrEntry
    {
        /// <summary>
        /// Assigned once in each constructor and never reassigned in this class, so Attr and every
        /// forwarding property below reach the same object for the life of the set.
        /// </summary>
        private NpcAttrEntry _attrEntry;

        /// <summary>
        /// Hands out the entry itself, so setting Name on this set assigns _attrEntry.Name, the
        /// same member that Attr.Name reaches.
        /// </summary>
        public NpcAttrEntry Attr
        {
            get { return _attrEntry; }
        }

        /// <summary>
        /// Starts from an empty base set; the entry is created only after base() returns, so it is
        /// given a fully constructed AttrSet.
        /// </summary>
        public NpcAttrSet()
            : base()
        {
            _attrEntry = new NpcAttrEntry(this);
        }

        /// <summary>
        /// Builds from another AttrSet through the base constructor, then creates a new entry bound
        /// to this instance rather than to other, so later entry writes here never reach other's
        /// entry.
        /// </summary>
        public NpcAttrSet(AttrSet other)
            : base(other)
        {
            _attrEntry = new NpcAttrEntry(this);
        }

        /// <summary>
        /// Same pattern for a Cafe.Core.PropertySet source; what is taken over from other is
        /// decided entirely by the base constructor.
        /// </summary>
        public NpcAttrSet(Cafe.Core.PropertySet other)
            : base(other)
        {
            _attrEntry = new NpcAttrEntry(this);
        }


        // ========AttrSet==========
        public UnitID Id
        {
            // Entry-backed group: from Id to HideName there is no AttrID lookup, and get and set
            // go straight to _attrEntry, so any range or conversion rules for these values live in
            // NpcAttrEntry.
            get { return _attrEntry.Id; }
            set { _attrEntry.Id = value; }
        }

        public NpcPrototype.ID ProtoId
        {
            get { return _attrEntry.ProtoId; }
            set { _attrEntry.ProtoId = value; }
        }

        public UnitCategory Category
        {
            get { return _attrEntry.Category; }
            set { _attrEntry.Category = value; }
        }

        public CampID CampId
        {
            get { return _attrEntry.CampId; }
            set { _attrEntry.CampId = value; }
        }

        public UInt64 Exp
        {
            get { return _attrEntry.Exp; }
            set { _attrEntry.Exp = value; }
        }

        public UInt64 SkillExp
        {
            get { return _attrEntry.SkillExp; }
            set { _attrEntry.SkillExp = value; }
        }

        public string Name
        {
            get { return _attrEntry.Name; }
            set { _attrEntry.Name = value; }
        }

        public bool ShowName
        {
            get { return _attrEntry.ShowName; }
            set { _attrEntry.ShowName = value; }
        }

        public bool HideName
        {
            get { return _attrEntry.HideName; }
            set { _attrEntry.HideName = value; }
        }

        // ======Attrs======

        public uint Age
        {
            // AttrID-backed group: the getter converts the stored attribute with ToUInt and the
            // setter stores the uint under the same AttrID, so a value set here reads back through
            // the same key; adding another stat of this kind needs a matching AttrID member.
            get { return (GetAttribute(AttrID.Age).ToUInt()); }
            set { SetAttribute(AttrID.Age, value); }
        }

        public uint Level
        {
            get { return (GetAttribute(AttrID.Level).ToUInt()); }
            set { SetAttribute(AttrID.Level, value); }
        }

        public uint Revive
        {
            get { return (GetAttribute(AttrID.Revive).ToUInt()); }
            set { SetAttribute(AttrID.Revive, value); }
        }

        public uint Energy
        {
            get { return (GetAttribute(AttrID.Energy).ToUInt()); }
            set { SetAttribute(AttrID.Energy, value); }
        }

        public uint Virtue
        {
            get { return (GetAttribute(AttrID.Virtue).ToUInt()); }
            set { SetAttribute(AttrID.Virtue, value); }
        }

        public uint HpMax
        {
            get { return (GetAttribute(AttrID.HpMax).ToUInt()); }
            set { SetAttribute(AttrID.HpMax, value); }
        }

        public uint QiMax
        {
            // QiMax, Qi, QiAtk and QiDef go through the entry while the neighbouring HpMax, Hp,
            // Atk and Def use AttrID keys; check which route a stat takes before moving it,
            // because switching routes changes where the value is stored and read from.
            get { return _attrEntry.QiMax; }
            set { _attrEntry.QiMax = value; }
        }

        public uint Qi
        {
            get { return _attrEntry.Qi; }
            set { _attrEntry.Qi = value; }
        }

        public uint Atk
        {
            get { return (GetAttribute(AttrID.Atk).ToUInt()); }
            set { SetAttribute(AttrID.Atk, value); }
        }

        public uint QiAtk
        {
            get { return _attrEntry.QiAtk; }
            set { _attrEntry.QiAtk = value; }
        }

        public uint Def
        {
            get { return (GetAttribute(AttrID.Def).ToUInt()); }
            set { SetAttribute(AttrID.Def, value); }
        }

        public uint QiDef
        {
            get { return _attrEntry.QiDef; }
            set { _attrEntry.QiDef = value; }
        }

        public uint AttackDelta
        {
            get { return (GetAttribute(AttrID.AttackDelta).ToUInt()); }
            set { SetAttribute(AttrID.AttackDelta, value); }
        }

        public uint Dodge
        {
            get { return (GetAttribute(AttrID.Dodge).ToUInt()); }
            set { SetAttribute(AttrID.Dodge, value); }
        }

        public uint Hit
        {
            get { return (GetAttribute(AttrID.Hit).ToUInt()); }
            set { SetAttribute(AttrID.Hit, value); }
        }

        public uint Critical
        {
            get { return (GetAttribute(AttrID.Critical).ToUInt()); }
            set { SetAttribute(AttrID.Critical, value); }
        }

        public uint EnergyLevel
        {
            get { return (GetAttribute(AttrID.EnergyLevel).ToUInt()); }
            set { SetAttribute(AttrID.EnergyLevel, value); }
        }

        public uint Sex
        {
            get { return (GetAttribute(AttrID.Sex).ToUInt()); }
            set { SetAttribute(AttrID.Sex, value); }
        }

        public uint Hp
        {
            get { return (GetAttribute(AttrID.Hp).ToUInt()); }
            set { SetAttribute(AttrID.Hp, value); }
        }

        public uint State
        {
            get { return (GetAttribute(AttrID.State).ToUInt()); }
            set { SetAttribute(AttrID.State, value); }
        }

        public uint Buff
        {
            get { return (GetAttribute(AttrID.Buff).ToUInt()); }
            set { SetAttribute(AttrID.Buff, value); }
        }

        public uint Buff1
        {
            get { return (GetAttribute(AttrID.Buff1).ToUInt()); }
            set { SetAttribute(AttrID.Buff1, value); }
        }

        public uint Buff2
        {
            get { return (GetAttribute(AttrID.Buff2).ToUInt()); }
            set { SetAttribute(AttrID.Buff2, value); }
        }

        public uint Buff3
        {
            get { return (GetAttribute(AttrID.Buff3).ToUInt()); }
            set { SetAttribute(AttrID.Buff3, value); }
        }

        public uint GuildId
        {
            get { return (GetAttribute(AttrID.GuildId).ToUInt()); }
            set { SetAttribute(AttrID.GuildId, value); }
        }

        public string GuildName
        {
            // The one AttrID-backed property that is not a uint: it reads with ToString instead of
            // ToUInt and passes a string to SetAttribute, so the attribute under AttrID.GuildName
            // is expected to hold text.
            get { return (GetAttribute(AttrID.GuildName).ToString()); }
            set { SetAttribute(AttrID.GuildName, value); }
        }

        public uint InnerBuff
        {
            get { return (GetAttribute(AttrID.InnerBuff).ToUInt()); }
            set { SetAttribute(AttrID.InnerBuff, value); }
        }

        public uint GuildBuff
        {
            get { return (GetAttribute(AttrID.GuildBuff).ToUInt()); }
            set { SetAttribute(AttrID.GuildBuff, value); }
        }

        public uint Gold
        {
            get { return (GetAttribute(AttrID.Gold).ToUInt()); }
            set { SetAttribute(AttrID.Gold, value); }
        }

        public uint Silver
        {
            get { return (GetAttribute(AttrID.Silver).ToUInt()); }
            set { SetAttribute(AttrID.Silver, value); }
        }

        public uint Copper
        {
            get { return (GetAttribute(AttrID.Copper).ToUInt()); }
            set { SetAttribute(AttrID.Copper, value); }
        }

        public uint MapId
        {
            // From MapId down to Portrait every member forwards to _attrEntry again, including the
            // float MapX and MapY and the string Title and Portrait, so their storage and any
            // limits are whatever NpcAttrEntry provides.
            get { return _attrEntry.MapId; }
            set { _attrEntry.MapId = value; }
        }

        public float MapX
        {
            get { return _attrEntry.MapX; }
            set { _attrEntry.MapX = value; }
        }

        public float MapY
        {
            get { return _attrEntry.MapY; }
            set { _attrEntry.MapY = value; }
        }

        public uint MagicId
        {
            get { return _attrEntry.MagicId; }
            set { _attrEntry.MagicId = value; }
        }

        public uint FightPower
        {
            get { return _attrEntry.FightPower; }
            set { _attrEntry.FightPower = value; }
        }

        public uint TitleId
        {
            get { return _attrEntry.TitleId; }
            set { _attrEntry.TitleId = value; }
        }

        public string Title
        {
            get { return _attrEntry.Title; }
            set { _attrEntry.Title = value; }
        }

        public bool ShowTitle
        {
            get { return _attrEntry.ShowTitle; }
            set { _attrEntry.ShowTitle = value; }
        }

        public bool HideTitle
        {
            get { return _attrEntry.HideTitle; }
            set { _attrEntry.HideTitle = value; }
        }

        public UnitID TargetId
        {
            get { return _attrEntry.TargetId; }
            set { _attrEntry.TargetId = value; }
        }

        public uint Camp
        {
            get { return _attrEntry.Camp; }
            set { _attrEntry.Camp = value; }
        }

        public uint CampType
        {
            get { return _attrEntry.CampType; }
            set { _attrEntry.CampType = value; }
        }

        public uint Lootable
        {
            get { return _attrEntry.Lootable; }
            set { _attrEntry.Lootable = value; }
        }

        public uint Hero
        {
            get { return _attrEntry.Hero; }
            set { _attrEntry.Hero = value; }
        }

        public uint Skin
        {
            get { return _attrEntry.Skin; }
            set { _attrEntry.Skin = value; }
        }

        public uint Badge
        {
            get { return _attrEntry.Badge; }
            set { _attrEntry.Badge = value; }
        }

        public uint Force
        {
            get { return _attrEntry.Force; }
            set { _attrEntry.Force = value; }
        }

        public uint BagLevel
        {
            get { return _attrEntry.BagLevel; }
            set { _attrEntry.BagLevel = value; }
        }

        public uint Honor
        {
            get { return _attrEntry.Honor; }
            set { _attrEntry.Honor = value; }
        }

        public string Portrait
        {
            get { return _attrEntry.Portrait; }
            set { _attrEntry.Portrait = value; }
        }

        protected override void OnPropertyChanged(Cafe.Core.Property prop, Cafe.Core.Property expired)
        {
            // Each override in this class calls only its base method, so change, removal and
            // insertion notifications behave exactly as in AttrSet; NPC-specific handling added
            // here should keep the base call so the base processing still runs.
            base.OnPropertyChanged(prop, expired);
        }

        protected override void OnPropertyRemoved(string name)
        {
            base.OnPropertyRemoved(name);
        }

        protected override void OnPropertyInsert(Cafe.Core.Property prop)
        {
            base.OnPropertyInsert(prop);
        }

        /// <summary>
        /// Two OnAttrChanged overloads are overridden, one given only the AttrID and one given the
        /// new and expired Attr; both simply forward, and which of them AttrSet raises for a given
        /// change is decided there, so check AttrSet before adding a reaction to just one.
        /// </summary>
        protected override void OnAttrChanged(AttrID id)
        {
            base.OnAttrChanged(id);
        }

        protected override void OnAttrChanged(Attr attr, Attr expired)
        {
            base.OnAttrChanged(attr, expired);
        }
    }
}

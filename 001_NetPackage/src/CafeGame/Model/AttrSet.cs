/*
 * Wraps a property set so that named properties can be read and written as typed attributes, and
 * turns property changes into attribute callbacks. Every attribute read and write is forwarded to
 * an AttrEntry built over this instance. When a property changes, its name is looked up with
 * Attr.GetId. A nonzero id raises OnAttrChanged(id) and then OnAttrChanged(current, expired),
 * which subclasses can override; the id overload keeps the "Name" property in step with the Name
 * attribute. SetHpInfo fills in HP values that are zero from a percentage.
 */
using System;

namespace Cafe.Model
{
    public class AttrSet : Cafe.Core.PropertySet, IAttrEntry
    {
        /// <summary>
        /// Each constructor creates this entry over this instance, so a copied set gets a fresh
        /// entry rather than sharing the source's.
        /// </summary>
        private AttrEntry _attrEntry;

        public AttrEntry Attr
        {
            get { return _attrEntry; }
        }

        public UInt32 Id
        {
            get { return _attrEntry.Id; }
            set { _attrEntry.Id = value; }
        }

        public string Name
        {
            get { return _attrEntry.Name; }
            set { _attrEntry.Name = value; }
        }

        public string Desc
        {
            get { return _attrEntry.Desc; }
            set { _attrEntry.Desc = value; }
        }

        public AttrSet()
            : base()
        {
            _attrEntry = new AttrEntry(this);
        }

        public AttrSet(AttrSet other)
            : base((Cafe.Core.PropertySet)other)
        {
            _attrEntry = new AttrEntry(this);
        }

        public AttrSet(Cafe.Core.PropertySet other)
            : base(other)
        {
            _attrEntry = new AttrEntry(this);
        }

        public Attr GetAttribute(AttrID id)
        {
            return _attrEntry.GetAttribute(id);
        }

        public Attr GetAttribute(string name)
        {
            return _attrEntry.GetAttribute(name);
        }

        public void SetAttribute(Attr attr)
        {
            _attrEntry.SetAttribute(attr);
        }

        public void SetAttribute(AttrID id, string value)
        {
            _attrEntry.SetAttribute(id, value);
        }

        public void SetAttribute(AttrID id, int value)
        {
            _attrEntry.SetAttribute(id, value);
        }

        public void SetAttribute(AttrID id, UInt32 value)
        {
            _attrEntry.SetAttribute(id, value);
        }

        public void SetAttribute(AttrID id, UInt64 value)
        {
            _attrEntry.SetAttribute(id, value);
        }

        public void SetAttribute(AttrID id, float value)
        {
            _attrEntry.SetAttribute(id, value);
        }

        public void SetAttribute(AttrID id, double value)
        {
            _attrEntry.SetAttribute(id, value);
        }

        public void SetAttribute(string name, string value)
        {
            _attrEntry.SetAttribute(name, value);
        }

        public void SetAttribute(string name, int value)
        {
            _attrEntry.SetAttribute(name, value);
        }

        public void SetAttribute(string name, UInt32 value)
        {
            _attrEntry.SetAttribute(name, value);
        }

        public void SetAttribute(string name, UInt64 value)
        {
            _attrEntry.SetAttribute(name, value);
        }

        public void SetAttribute(string name, float value)
        {
            _attrEntry.SetAttribute(name, value);
        }

        public void SetAttribute(string name, double value)
        {
            _attrEntry.SetAttribute(name, value);
        }

        protected override void OnPropertyChanged(Cafe.Core.Property prop, Cafe.Core.Property expired)
        {
            // The base handler runs first. Only property names that Attr.GetId maps to a nonzero
            // AttrID then raise the two attribute callbacks. The second callback pairs the current
            // attribute with one rebuilt from the expired property.
            base.OnPropertyChanged(prop, expired);
            AttrID aid = Cafe.Model.Attr.GetId(prop.GetName());
            if (aid != 0)
            {
                this.OnAttrChanged(aid);
                this.OnAttrChanged(GetAttribute(aid), new Attr(expired));
            }
        }

        protected override void OnPropertyRemoved(string name)
        {
            base.OnPropertyRemoved(name);
        }

        protected override void OnPropertyInsert(Cafe.Core.Property prop)
        {
            base.OnPropertyInsert(prop);
        }

        protected virtual void OnAttrChanged(AttrID id)
        {
            // Only the Name attribute has a side effect here: its string form is copied into the
            // property named "Name".
            if (id == AttrID.Name)
                SetProperty("Name", this.GetAttribute(id).ToString());
        }

        protected virtual void OnAttrChanged(Attr attr, Attr expired)
        {
        }

        public void SetHpInfo(UInt32 hpPercent)
        {
            // Clamps the percentage to 100 and fills in whichever HP value is zero; both values
            // are unsigned, so the <= 0 tests mean equal to zero. Example: hpMax 200, hp 0,
            // percent 50 sets Hp to 200*50/100 = 100. Example: hpMax 0, hp 30, percent 60 sets
            // HpMax to 3000/60 = 50. A percent of 0 is divided as 1, so HpMax becomes hp*100. When
            // both values are nonzero nothing changes.
            UInt32 percent = Math.Min(hpPercent, 100u);
            UInt32 hpMax = GetAttribute(AttrID.HpMax).ToUInt();
            UInt32 hp = GetAttribute(AttrID.Hp).ToUInt();
            if (hpMax > 0 && hp <= 0)
            {
                SetAttribute(AttrID.Hp, ((hpMax * percent) / 100));
            }
            else if (hpMax <= 0 && hp > 0)
            {
                SetAttribute(AttrID.HpMax, ((hp * 100) / Math.Max(percent, 1u)));
            }
            else if (hpMax <= 0 && hp <= 0)
            {
                // When neither value is known, both are set to the same fixed amount, so Hp equals
                // HpMax.
                SetAttribute(AttrID.Hp, 1000000);
                SetAttribute(AttrID.HpMax, 1000000);
            }
        }
    }
}

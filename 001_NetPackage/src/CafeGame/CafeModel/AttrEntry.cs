/*
 * Wraps a PropertySet so attributes can be read and written either by AttrID or by plain name, and
 * keeps no values of its own: every getter and setter goes straight to the shared set. The AttrID
 * overloads turn the id into a name with Attr.GetName and then use that name as the property key,
 * so the id route and the name route reach the same entry. Reads wrap the stored property in a new
 * Attr, and typed properties such as Id convert from it.
 */
using Cafe.Core;

namespace Cafe.Model
{
    public class AttrEntry : IAttrEntry
    {
        /// <summary>
        /// The only backing store. Subclasses also read and write it directly with literal keys,
        /// and GetPropertySet returns this same instance, so a change made through any of these
        /// routes is seen by all of them.
        /// </summary>
        protected PropertySet _props;

        public AttrEntry(PropertySet props)
        {
            _props = props;
        }

        public Attr GetAttribute(AttrID id)
        {
            return GetAttribute(Attr.GetName(id));
        }

        public Attr GetAttribute(string name)
        {
            // A new Attr is built on every call; conversions such as ToUInt or ToString are
            // applied to it by the caller.
            return new Attr(_props.GetProperty(name));
        }

        public void SetAttribute(Attr attr)
        {
            _props.SetProperty(attr);
        }

        public void SetAttribute(AttrID id, string value)
        {
            _props.SetProperty(Attr.GetName(id), value);
        }

        public void SetAttribute(AttrID id, int value)
        {
            _props.SetProperty(Attr.GetName(id), value);
        }

        public void SetAttribute(AttrID id, uint value)
        {
            _props.SetProperty(Attr.GetName(id), value);
        }

        public void SetAttribute(AttrID id, ulong value)
        {
            _props.SetProperty(Attr.GetName(id), value);
        }

        public void SetAttribute(AttrID id, float value)
        {
            _props.SetProperty(Attr.GetName(id), value);
        }

        public void SetAttribute(AttrID id, double value)
        {
            _props.SetProperty(Attr.GetName(id), value);
        }

        public void SetAttribute(string name, string value)
        {
            _props.SetProperty(name, value);
        }

        public void SetAttribute(string name, int value)
        {
            _props.SetProperty(name, value);
        }

        public void SetAttribute(string name, uint value)
        {
            _props.SetProperty(name, value);
        }

        public void SetAttribute(string name, ulong value)
        {
            _props.SetProperty(name, value);
        }

        public void SetAttribute(string name, float value)
        {
            _props.SetProperty(name, value);
        }

        public void SetAttribute(string name, double value)
        {
            _props.SetProperty(name, value);
        }

        public PropertySet GetPropertySet()
        {
            // Returns the live set rather than a snapshot, so writes through it change what this
            // entry reads.
            return _props;
        }

        public uint Id
        {
            // Base is not virtual, so a subclass that declares its own Id hides this one rather
            // than replacing it.
            get { return GetAttribute(AttrID.Id).ToUInt(); }
            set { SetAttribute(AttrID.Id, value); }
        }
        public string Name
        {
            get { return GetAttribute(AttrID.Name).ToString(); }
            set { SetAttribute(AttrID.Name, value); }
        }
        public string Desc
        {
            get { return GetAttribute(AttrID.Desc).ToString(); }
            set { SetAttribute(AttrID.Desc, value); }
        }
    }
}

/*
 * Holds named, tagged values that keep string, int, unsigned 64-bit and double forms side by side,
 * plus a keyed set of such values that reports inserts and changes. Property fills every form in
 * its constructors and SetValue, so the To* readers only return stored fields, and ValueType
 * records which form was written last. Equality between properties, and against plain values,
 * depends on that recorded type; floating values are compared through Utility.equal. PropertySet
 * stores copies of the properties handed to it, and its Set, Add and Remove paths call the
 * overridable OnPropertyInsert, OnPropertyChanged and OnPropertyRemoved hooks so subclasses can
 * react to each change.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Cafe.Core
{
	public class Property
	{
		public enum ValueType
		{
            Null = 0,
			String,
			Int,
            UInt,
            ULong,
			Float,
			Double,
		}

		public enum Event
		{
			PropertyNoneChange,
			PropertyInserted,
			PropertyRemoved,
			PropertyInited,
			PropertyModified,
		}

		/// <summary>
		/// Shared Null-typed instance that GetProperty returns for missing names; every caller gets
		/// the same object, so a value set on it is seen by every later missing lookup.
		/// </summary>
		public static Property InvalidProperty = new Property();

		/// <summary>
		/// Empty name, tag and string with Null type; the numeric fields keep their default of
		/// zero.
		/// </summary>
		public Property()
		{
            _name = "";
            _tag = "";
            _type = ValueType.Null;
            _strValue = "";
		}
		
		/// <summary>
		/// property constructor
		/// </summary>
		public Property(string name, string value)
		{
			_name = name;
			// Without a separate tag argument, the name also serves as the tag; the three-argument
			// constructors below take a distinct tag.
			_tag = name;
			_type = ValueType.String;
			_strValue = value;
			// TryParse writes zero to its field whenever the parse fails, so "12.5" leaves the int
			// and ulong forms at 0 while the double form becomes 12.5 (under a culture using a dot
			// as the decimal separator).
			Int32.TryParse(value, out _intValue);
			UInt64.TryParse(value, out _u64Value);
			Double.TryParse(value, out _f64Value);
		}
		
		public Property(string name, int value)
		{
			_name = name;
			_tag = name;
			_type = ValueType.Int;
			_strValue = value.ToString();
			_intValue = value;
			_u64Value = (UInt64)value;
			_f64Value = value;
		}
		
        public Property(string name, uint value)
		{
			_name = name;
			_tag = name;
            _type = ValueType.UInt;
			_strValue = value.ToString();
			_intValue = (Int32)value;
            _u64Value = (UInt64)value;
            _f64Value = value;
        }
        
        public Property(string name, UInt64 value)
		{
			_name = name;
			_tag = name;
            _type = ValueType.ULong;
			_strValue = value.ToString();
			_intValue = (Int32)value;
            _u64Value = value;
            _f64Value = value;
        }
		
		public Property(string name, float value)
		{
			_name = name;
			_tag = name;
			_type = ValueType.Float;
			_strValue = value.ToString();
			// The float-to-int conversion truncates toward zero, so 2.7f gives an int form of 2
			// while the double form keeps 2.7.
			_intValue = (int)value;
			_u64Value = (UInt64)value;
			_f64Value = value;
		}
		
		public Property(string name, double value)
		{
			_name = name;
			_tag = name;
			_type = ValueType.Double;
			_strValue = value.ToString();
			_intValue = (int)value;
			_u64Value = (UInt64)value;
			_f64Value = value;
		}
		
		public Property(string name, string tag, string value)
		{
			_name = name;
			_tag = tag;
			_type = ValueType.String;
			_strValue = value;
			Int32.TryParse(value, out _intValue);
			UInt64.TryParse(value, out _u64Value);
			Double.TryParse(value, out _f64Value);
		}
		
		public Property(string name, string tag, int value)
		{
			_name = name;
			_tag = tag;
			_type = ValueType.Int;
			_strValue = value.ToString();
			_intValue = value;
			_u64Value = (UInt64)value;
			_f64Value = value;
		}
		
        public Property(string name, string tag, uint value)
		{
			_name = name;
			_tag = tag;
            _type = ValueType.UInt;
			_strValue = value.ToString();
			_intValue = (Int32)value;
            _u64Value = (UInt64)value;
            _f64Value = value;
        }
        
        public Property(string name, string tag, UInt64 value)
		{
			_name = name;
			_tag = tag;
            _type = ValueType.ULong;
			_strValue = value.ToString();
			_intValue = (Int32)value;
            _u64Value = value;
            _f64Value = value;
        }
		
		public Property(string name, string tag, float value)
		{
			_name = name;
			_tag = tag;
			_type = ValueType.Float;
			_strValue = value.ToString();
			_intValue = (int)value;
			_u64Value = (UInt64)value;
			_f64Value = value;
		}
		
		public Property(string name, string tag, double value)
		{
			_name = name;
			_tag = tag;
			_type = ValueType.Double;
			_strValue = value.ToString();
			_intValue = (int)value;
			_u64Value = (UInt64)value;
			_f64Value = (double)value;
		}
		
		/// <summary>
		/// Copy constructor
		/// </summary>
		public Property(Property other)
		{
			_name = other.GetName();
			_tag = other.GetTag();
			_type = other.GetValueType();
			_strValue = other.ToString();
			_intValue = other.ToInt();
			_u64Value = other.ToUInt64();
			_f64Value = other.ToDouble();
		}

		/// <summary>
		/// PropertySet uses this to snapshot the old value before it modifies an entry in place.
		/// </summary>
		public Property Clone()
		{
			return new Property(this);
		}

		public string GetName()
		{
			return _name;
		}
		
		public string GetTag()
		{
			return _tag;
		}

		public ValueType GetValueType()
		{
			return _type;
		}
		
		public override string ToString()
		{
			return _strValue;
		}
		
		public virtual int ToInt()
		{
			return _intValue;
		}
		
        /// <summary>
        /// Not stored separately; it is narrowed from the 64-bit field.
        /// </summary>
        public virtual uint ToUInt() 
        {
            return (uint)_u64Value; ;
        }

		public virtual UInt64 ToUInt64()
		{
			return _u64Value;
		}
		
		public virtual float ToFloat()
		{
			return (float)_f64Value;
		}
		
		public virtual double ToDouble()
		{
			return _f64Value;
		}
		
		public T ToAs<T>()
		{
            return default(T);
		}
		
		/// <summary>
		/// Switches the type to String and reparses the numeric forms; name and tag are kept, which
		/// lets PropertySet update stored entries in place.
		/// </summary>
		public string SetValue(string value)
		{
			_type = ValueType.String;
			_strValue = value;
            Int32.TryParse(value, out _intValue);
            UInt64.TryParse(value, out _u64Value);
            Double.TryParse(value, out _f64Value);
			return _strValue;
		}

		public int SetValue(int value)
		{
			_type = ValueType.Int;
			_strValue = value.ToString();
            _intValue = value;
            _u64Value = (UInt64)value;
            _f64Value = value;
			return _intValue;
		}
		
        public uint SetValue(uint value)
		{
			_type = ValueType.UInt;
			_strValue = value.ToString();
			_intValue = (Int32)value;
            _u64Value = (UInt64)value;
            _f64Value = value;
            return (uint)_u64Value; ;
        }
        
        public UInt64 SetValue(UInt64 value)
		{
			_type = ValueType.ULong;
			_strValue = value.ToString();
			_intValue = (Int32)value;
            _u64Value = value;
            _f64Value = value;
            return _u64Value; ;
        }
        
		public float SetValue(float value)
		{
			_type = ValueType.Float;
			_strValue = value.ToString();
			_intValue = (int)value;
			_u64Value = (UInt64)value;
			_f64Value = value;
			return (float)_f64Value;;
		}

		public double SetValue(double value)
		{
			_type = ValueType.Double;
			_strValue = value.ToString();
			_intValue = (int)value;
			_u64Value = (UInt64)value;
			_f64Value = value;
			return _f64Value;
		}
		
		/// <summary>
		/// Resets to Null type with empty and zero forms but keeps the name and tag.
		/// </summary>
		public void EraseValue()
		{
			_type = ValueType.Null;
			_strValue = "";
			_intValue = 0;
            _u64Value = 0;
            _f64Value = 0;
		}
		
		/// <summary>
		/// Cast to object so the check compares references instead of recursing into the overloaded
		/// == operators.
		/// </summary>
		private static bool notNull(Property p)
		{
			return (object)p != null;
		}

		private static bool isNull(Property p)
		{
			return (object)p == null;
		}

		/// <summary>
		/// Equal only when both are non-null with the same name and ValueType, and then only the
		/// field matching that type is compared; tags are ignored. Two null references, or two
		/// Null-typed properties, yield false because no switch case handles Null.
		/// </summary>
		public static bool operator ==(Property p1, Property p2)
		{
			if (notNull(p1) && notNull(p2) && p1._name == p2._name && p1._type == p2._type)
			{
				switch (p1._type)
				{
					case ValueType.Double:
						return Utility.equal(p1._f64Value, p2._f64Value);
					case ValueType.Float:
						return Utility.equal(p1._f64Value, p2._f64Value);
					case ValueType.Int:
						return p1._intValue == p2._intValue;
					case ValueType.UInt:
						return p1._u64Value == p2._u64Value;
					case ValueType.ULong:
						return p1._u64Value == p2._u64Value;
					case ValueType.String:
						return p1._strValue == p2._strValue;
				}
			}
			return false;
		}

		/// <summary>
		/// Matches only String-typed properties, so an Int property holding 5 is not equal to "5".
		/// </summary>
		public static bool operator ==(Property p, string v)
		{
			if (notNull(p) && (object)v != null && p._type == ValueType.String)
			{
				return p._strValue == v;
			}
			return false;
		}

		public static bool operator !=(Property p, string v)
		{
			return !(p == v);
		}

		/// <summary>
		/// Only Int-typed properties match; a UInt or Double property holding the same number
		/// compares unequal.
		/// </summary>
		public static bool operator ==(Property p, int v)
		{
			if (notNull(p) && p._type == ValueType.Int)
			{
				return p._intValue == v;
			}
			return false;
		}

		public static bool operator !=(Property p, int v)
		{
			return !(p == v);
		}

        /// <summary>
        /// Only UInt-typed properties match; there is no ulong overload here.
        /// </summary>
        public static bool operator ==(Property p, uint v)
		{
			if (notNull(p) && p._type == ValueType.UInt)
			{
				return (uint)p._u64Value == v;
			}
			return false;
		}

        public static bool operator !=(Property p, uint v)
		{
			return !(p == v);
		}

        /// <summary>
        /// Float-typed only; the float is widened to double and compared against the stored double
        /// via Utility.equal.
        /// </summary>
        public static bool operator ==(Property p, float v)
		{
			if (notNull(p) && p._type == ValueType.Float)
			{
				return Utility.equal(p._f64Value, v);
			}
			return false;
		}

		public static bool operator !=(Property p, float v)
		{
			return !(p == v);
		}
		
		public static bool operator ==(Property p, double v)
		{
			if (notNull(p) && p._type == ValueType.Double)
			{
				return Utility.equal(p._f64Value, v);
			}
			return false;
		}

		public static bool operator !=(Property p, double v)
		{
			return !(p == v);
		}

		/// <summary>
		/// Negation of the Property equality, so it returns true whenever either side is null.
		/// </summary>
		public static bool operator !=(Property p1, Property p2)
		{
			return !(p1 == p2);
		}
		
		/// <summary>
		/// _type records which constructor or setter last wrote the value; the other value fields
		/// are kept in step with it on every write.
		/// </summary>
		private ValueType _type;
		private string _name = "";
		private string _tag = "";
		private string _strValue;
		private Int32 _intValue;
        private UInt64 _u64Value;
		private double _f64Value;
	}

	public class PropertySet
	{
		public PropertySet()
		{
			_props = new Dictionary<string, Property>();
		}

		/// <summary>
		/// Each property is duplicated, so edits to one set never reach the other; no insert hooks
		/// run.
		/// </summary>
		public PropertySet(PropertySet other)
		{
			_props = new Dictionary<string, Property>();
			foreach (var i in other.GetProperties())
				_props.Add(i.Key, new Property(i.Value));
		}

		/// <summary>
		/// Copies the dictionary but shares its Property objects with the caller, and fires no
		/// hooks.
		/// </summary>
		public PropertySet(Dictionary<string, Property> properties)
		{
			_props = new Dictionary<string, Property>(properties);
		}

		/// <summary>
		/// Returns the live dictionary; changes made through it skip every hook.
		/// </summary>
		public Dictionary<string, Property> GetProperties()
		{
			return _props;
		}

		public void Patch(PropertySet other)
		{
			// Skips null and self; each incoming property goes through SetProperty, so inserts and
			// changes fire their hooks and the stored values are copies.
			if (other != null && (object)other != (object)this)
			{
				foreach (var i in other.GetProperties())
				{
					SetProperty(i.Value);
				}
			}
		}

		public bool ContainProperty(string name)
		{
			return _props.ContainsKey(name);
		}

		public void RemoveProperty(string name)
		{
			// The hook fires only when a key was actually removed.
			if (_props.Remove(name))
				OnPropertyRemoved(name);
		}

		/// <summary>
		/// Missing names yield InvalidProperty instead of null so callers can chain readers; for
		/// example, GetProperty("x").ToInt() gives 0.
		/// </summary>
		public Property GetProperty(string name)
		{
			if (_props.ContainsKey(name))
				return _props[name];
			return Property.InvalidProperty;
		}

		/// <summary>
		/// Replaces the stored object with a copy when the != operator finds a different type or
		/// value (the names already match and tags are not compared), then passes the old object to
		/// OnPropertyChanged as expired. A Null-typed incoming property never compares equal, so it
		/// always counts as a modification. A null argument returns PropertyNoneChange.
		/// </summary>
		public Property.Event SetProperty(Property prop)
		{
			Property.Event evt = Property.Event.PropertyNoneChange;

			if ((object)prop != null)
			{
				var name = prop.GetName();
				if (_props.ContainsKey(name))
				{
					if (_props[name] != prop)
					{
						var expired = _props[name];
						_props[name] = new Property(prop);
						evt = Property.Event.PropertyModified;
						OnPropertyChanged(_props[name], expired);
					}
				}
				else
				{
					_props.Add(name, new Property(prop));
					evt = Property.Event.PropertyInserted;
					OnPropertyInsert(_props[name]);
				}
			}
			return evt;
		}
		
		public Property.Event SetProperty(string name, string value)
		{
			Property.Event evt = Property.Event.PropertyNoneChange;

			if (_props.ContainsKey(name))
			{
				// A type change counts as a modification even when the text matches; for example,
				// an Int 5 set to "5" becomes a String and fires the change hook.
				if (_props[name].GetValueType() != Property.ValueType.String || _props[name].ToString() != value)
				{
					// The snapshot is taken before the in-place update so the hook receives the
					// old value, while the stored object keeps its identity and tag.
					Property expired = _props[name].Clone();
					_props[name].SetValue(value);
					evt = Property.Event.PropertyModified;
					OnPropertyChanged(_props[name], expired);
				}
			}
			else
			{
				// New entries take the name as their tag.
				_props.Add(name, new Property(name, value));
				evt = Property.Event.PropertyInserted;
				OnPropertyInsert(_props[name]);
			}
			return evt;
		}

		public Property.Event SetProperty(string name, int value)
		{
			Property.Event evt = Property.Event.PropertyNoneChange;

			if (_props.ContainsKey(name))
			{
				if (_props[name].GetValueType() != Property.ValueType.Int || _props[name].ToInt() != value)
				{
					Property expired = _props[name].Clone();
					_props[name].SetValue(value);
					evt = Property.Event.PropertyModified;
					OnPropertyChanged(_props[name], expired);
				}
			}
			else
			{
				_props.Add(name, new Property(name, value));
				evt = Property.Event.PropertyInserted;
				OnPropertyInsert(_props[name]);
			}
			return evt;
		}

        public Property.Event SetProperty(string name, uint value)
		{
			Property.Event evt = Property.Event.PropertyNoneChange;

			if (_props.ContainsKey(name))
			{
				if (_props[name].GetValueType() != Property.ValueType.UInt || _props[name].ToUInt() != value)
				{
					Property expired = _props[name].Clone();
					_props[name].SetValue(value);
					evt = Property.Event.PropertyModified;
					OnPropertyChanged(_props[name], expired);
				}
			}
			else
			{
				_props.Add(name, new Property(name, value));
				evt = Property.Event.PropertyInserted;
				OnPropertyInsert(_props[name]);
			}
			return evt;
		}
        
        public Property.Event SetProperty(string name, UInt64 value)
		{
			Property.Event evt = Property.Event.PropertyNoneChange;

			if (_props.ContainsKey(name))
			{
				if (_props[name].GetValueType() != Property.ValueType.ULong || _props[name].ToUInt64() != value)
				{
					Property expired = _props[name].Clone();
					_props[name].SetValue(value);
					evt = Property.Event.PropertyModified;
					OnPropertyChanged(_props[name], expired);
				}
			}
			else
			{
				_props.Add(name, new Property(name, value));
				evt = Property.Event.PropertyInserted;
				OnPropertyInsert(_props[name]);
			}
			return evt;
		}

        public Property.Event SetProperty(string name, float value)
		{
			Property.Event evt = Property.Event.PropertyNoneChange;

			if (_props.ContainsKey(name))
			{
				// ToFloat narrows the stored double before Utility.equal compares it with the new
				// float.
				if (_props[name].GetValueType() != Property.ValueType.Float || Utility.equal(_props[name].ToFloat(), value) == false)
				{
					Property copy = _props[name].Clone();
					_props[name].SetValue(value);
					evt = Property.Event.PropertyModified;
					OnPropertyChanged(_props[name], copy);
				}
			}
			else
			{   
				_props.Add(name, new Property(name, value));
				evt = Property.Event.PropertyInserted;
				OnPropertyInsert(_props[name]);
			}
			return evt;
		}
		
		public Property.Event SetProperty(string name, double value)
		{
			Property.Event evt = Property.Event.PropertyNoneChange;

			if (_props.ContainsKey(name))
			{
				if (_props[name].GetValueType() != Property.ValueType.Double || Utility.equal(_props[name].ToDouble(), value) == false)
				{
					Property copy = _props[name].Clone();
					_props[name].SetValue(value);
					evt = Property.Event.PropertyModified;
					OnPropertyChanged(_props[name], copy);
				}
			}
			else
			{   
				_props.Add(name, new Property(name, value));
				evt = Property.Event.PropertyInserted;
				OnPropertyInsert(_props[name]);
			}
			return evt;
		}

		/// <summary>
		/// Insert-only: an existing name is left untouched and false is returned; a new entry is
		/// stored as a copy.
		/// </summary>
		public bool AddProperty(Property prop)
		{
			if (! _props.ContainsKey(prop.GetName()))
			{
				_props.Add(prop.GetName(), new Property(prop));
				OnPropertyInsert(_props[prop.GetName()]);
				return true;
			}
			return false;
		}
		
		public bool AddProperty(string name, string value)
		{
			if (!_props.ContainsKey(name))
			{
				_props.Add(name, new Property(name, value));
				OnPropertyInsert(_props[name]);
				return true;
			}
			return false;
		}

		public bool AddProperty(string name, int value)
		{
			if (!_props.ContainsKey(name))
			{
				_props.Add(name, new Property(name, value));
				OnPropertyInsert(_props[name]);
				return true;
			}
			return false;
		}

        public bool AddProperty(string name, uint value)
		{
			if (!_props.ContainsKey(name))
			{
				_props.Add(name, new Property(name, value));
				OnPropertyInsert(_props[name]);
				return true;
			}
			return false;
		}
        
        public bool AddProperty(string name, UInt64 value)
		{
			if (!_props.ContainsKey(name))
			{
				_props.Add(name, new Property(name, value));
				OnPropertyInsert(_props[name]);
				return true;
			}
			return false;
		}

        public bool AddProperty(string name, float value)
		{
			if (!_props.ContainsKey(name))
			{
				_props.Add(name, new Property(name, value));
				OnPropertyInsert(_props[name]);
				return true;
			}
			return false;
		}
		
		public bool AddProperty(string name, double value)
		{
			if (!_props.ContainsKey(name))
			{
				_props.Add(name, new Property(name, value));
				OnPropertyInsert(_props[name]);
				return true;
			}
			return false;
		}
		
		public Property.Event PatchProperty(Property prop)
		{
			return SetProperty(prop);
		}
		
		/// <summary>
		/// The hooks are empty here and are called after the dictionary has been updated, so an
		/// override sees the new state.
		/// </summary>
		protected virtual void OnPropertyChanged(Property prop, Property expired)
		{}
		
		protected virtual void OnPropertyInsert(Property prop)
		{}
		
		protected virtual void OnPropertyRemoved(string name)
		{}

		private Dictionary<string, Property> _props;
	}

}

// Stands in for the UnityScript / Boo runtime that Unity shipped (Boo.Lang.dll, UnityScript.Lang.dll):
// the helpers left in the scripts by the UnityScript-to-C# conversion. Boo's dynamic operators work on
// the runtime types of their arguments. The namespace Boo.Lang exists through Boo.Lang.Runtime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo "==": same object, both null, numbers compared by value whatever their types, else Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null || rhs == null) return false;
			if (EstNombre(lhs) && EstNombre(rhs))
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			return lhs.Equals(rhs);
		}

		public static int UnboxInt32(object value)
		{
			if (value is int i) return i;
			return ((IConvertible)value).ToInt32(CultureInfo.InvariantCulture);
		}

		public static float UnboxSingle(object value)
		{
			if (value is float f) return f;
			return ((IConvertible)value).ToSingle(CultureInfo.InvariantCulture);
		}

		// Boo's implicit conversion of a value to a type known only at run time.
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
			if (value is IConvertible) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}

		static bool EstNombre(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return false;
		}
	}
}

namespace UnityScript.Lang
{
	// UnityScript's untyped growable list.
	public class Array : IEnumerable
	{
		readonly List<object> elements = new List<object>();

		public Array() { }

		public Array(IEnumerable items)
		{
			foreach (object o in items) elements.Add(o);
		}

		public Array(params object[] items)
		{
			if (items != null) elements.AddRange(items);
		}

		public static implicit operator Array(System.Array a)
		{
			return a == null ? null : new Array((IEnumerable)a);
		}

		public int length { get { return elements.Count; } }

		public object this[int index]
		{
			get { return elements[index]; }
			set
			{
				// UnityScript grows the array when writing past its end.
				while (elements.Count <= index) elements.Add(null);
				elements[index] = value;
			}
		}

		public void Add(object value) { elements.Add(value); }

		public void Clear() { elements.Clear(); }

		public void clear() { elements.Clear(); }

		public IEnumerator GetEnumerator() { return elements.GetEnumerator(); }
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
	}

	public static class UnityRuntimeServices
	{
		public static readonly IEnumerator EmptyEnumerator = new object[0].GetEnumerator();

		// The enumerator UnityScript's "for (x in obj)" walks: an IEnumerable's (a Transform gives its children).
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new object[0].GetEnumerator();
			if (obj is IEnumerator e) return e;
			if (obj is IEnumerable en) return en.GetEnumerator();
			throw new ArgumentException("Cannot iterate over " + obj.GetType());
		}

		// UnityScript writes the loop variable back through this hook; nothing to do for these enumerators.
		public static void Update(IEnumerator e, object newValue) { }
	}
}

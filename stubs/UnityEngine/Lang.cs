// Stand-ins for the two runtime helpers that scripts converted from UnityScript use:
// UnityScript's growable Array and Boo's RuntimeServices. Neither is served by a package registry.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		public Array(Array other) { items.AddRange(other.items); }

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public void Push(object value) { items.Add(value); }

		public void Add(object value) { items.Add(value); }

		public static explicit operator Array(UnityEngine.Object[] objects)
		{
			Array a = new Array();
			foreach (UnityEngine.Object o in objects) a.Add(o);
			return a;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }

		/// <summary>Equality of two boxed values, numbers compared by value.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}
	}
}

// Stand-in for the Boo and UnityScript runtime helpers that compiled UnityScript code calls
// (Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.UnityRuntimeServices).
using System;
using System.Collections;

namespace Boo.Lang { }
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// "text" + value, as UnityScript's + on a string.
		public static string op_Addition(string lhs, object rhs) { return lhs + Convert.ToString(rhs, System.Globalization.CultureInfo.InvariantCulture); }
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType)) return Convert.ChangeType(value, toType);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}
	}
}
namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			IEnumerable e = obj as IEnumerable;
			return e != null ? e.GetEnumerator() : new object[0].GetEnumerator();
		}
		// Writes a changed value back into a collection of value types; the states enumerated here are
		// objects, changed in place already.
		public static void Update(IEnumerator e, object newValue) { }
	}
}

using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	/// <summary>The gallery's additions to the host: a static flag typed in, switched-off parts shown.</summary>
	public partial class PlayerHost
	{
		// "static CLASS.FIELD VALUE": what a script that no scene holds would do to a flag of the game's own.
		void SetStatic(string[] a)
		{
			int dot = a[1].LastIndexOf('.');
			Type t = dot < 0 ? null : typeof(FigureMain).Assembly.GetType(a[1].Substring(0, dot));
			FieldInfo f = t == null ? null : t.GetField(a[1].Substring(dot + 1), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (f == null) { output.WriteLine("no static field " + a[1]); return; }
			try { f.SetValue(null, Convert.ChangeType(Value(string.Join(" ", a.Skip(2))), f.FieldType, CultureInfo.InvariantCulture)); }
			catch (InvalidCastException) { output.WriteLine("? " + string.Join(" ", a) + "  (not a " + f.FieldType.Name + ")"); }
		}

		static bool Off(Component c)
		{
			return (c is Behaviour && !((Behaviour)c).enabled) || (c is Collider && !((Collider)c).enabled);
		}
	}
}

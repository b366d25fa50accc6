// Stand-in of Unity's script runtimes (UnityScript.Lang and Boo.Lang.Runtime), which no registry
// serves: only the members the game's converted scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	// UnityScript's growable array of objects.
	public class Array
	{
		readonly List<object> items = new List<object>();
		public int length => items.Count;
		public void Add(object item) => items.Add(item);
		public void Clear() => items.Clear();
		public object this[int index] { get => items[index]; set => items[index] = value; }
	}

	public static class UnityBuiltins
	{
		// As JavaScript's parseInt: the whole number the text starts with (after white space), else 0.
		public static int parseInt(string s)
		{
			s = (s ?? string.Empty).TrimStart();
			int end = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0;
			while (end < s.Length && char.IsDigit(s[end])) end++;
			return int.TryParse(s.Substring(0, end), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object o) => ((IEnumerable)o).GetEnumerator();
		// Writes a changed value-type element back into its collection; the elements here are references.
		public static void Update(IEnumerator e, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) => a + b;
		public static bool EqualityOperator(object a, object b) => Equals(a, b);
		public static object Coerce(object value, Type type) =>
			value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}
}

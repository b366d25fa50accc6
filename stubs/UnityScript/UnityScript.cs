// Stand-in of Unity's script runtime UnityScript.Lang, which no registry serves: only the members
// the game's converted scripts call.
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
}

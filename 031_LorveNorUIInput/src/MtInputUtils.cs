using System;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// String helpers for input macro text; every comparison ignores case.
	/// </summary>
	public class MtInputUtils
	{
		private MtInputUtils()
		{
		}

		public static bool StringsAreEqual(string a, string b)
		{
			return (string.Compare(a, b, true) == 0);
		}

		/// <summary>
		/// True when pattern stands in text at index; an empty pattern never matches.
		/// </summary>
		public static bool StringsAreEqual(string pattern, string text, int index)
		{
			return ( (pattern != null) && (pattern.Length > 0) && (text != null) && (index >= 0) &&
				(index + pattern.Length <= text.Length) && (string.Compare(pattern, 0, text, index, pattern.Length, true) == 0) );
		}

		public static bool StartsWith(string text, string prefix)
		{
			return StringsAreEqual(prefix, text, 0);
		}

		/// <summary>
		/// Text that is not a whole number gives 0.
		/// </summary>
		public static int TextToInt(string text)
		{
			int value;
			return ( (text != null) && int.TryParse(text.Trim(), out value) ) ? value : 0;
		}
	}
}

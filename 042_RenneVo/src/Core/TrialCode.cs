/*
 * Builds and checks codes shaped prefix-number, where the number is the absolute hash of the
 * trimmed prefix modulo 987654.
 */
using System;
using RenneVo.Logging;

namespace RenneVo.Core
{

	public static class TrialCode
	{

		public static string Generate(string prefix)
		{
			prefix = prefix.Trim();
			int suffix = GenSuffix(prefix);
			return prefix + "-" + suffix;
		}

		private static int GenSuffix(String prefix)
		{
			int suffix = (int)System.Math.Abs(prefix.GetHashCode()) % 987654;
			return suffix;
		}
		
		/// <summary>
		/// Splits at the first dash only; a null code, a missing dash or a non-numeric suffix
		/// yields false.
		/// </summary>
		public static bool Confirm(string code)
		{
			try
			{
				code = code.Trim();
				string[] parts = code.Split(new char[] { '-' }, 2);
				string prefix = parts[0];
				int suffix = int.Parse(parts[1]);
				return suffix == GenSuffix(prefix);
			}
			catch (Exception)
			{
				return false;
			}
		}

	}
}

/*
 * Splits text on one separator character and parses each piece; an empty piece, as from "1,,2",
 * makes the number parsers throw.
 */
using System;
using System.Globalization;

namespace GameDefine
{
	/// <summary>
	/// Splits a separated list such as "1,2,3" into its values.
	/// </summary>
	public static class StaticCommon
	{
		public static string[] ParseToStringArray(string text, char separator)
		{
			return text.Split(separator);
		}

		public static int[] ParseToIntArray(string text, char separator)
		{
			return Array.ConvertAll(ParseToStringArray(text, separator), int.Parse);
		}

		public static double[] ParseToDoubleArray(string text, char separator)
		{
			// The invariant culture keeps "2.25" readable under a comma-decimal locale such as
			// de-DE.
			return Array.ConvertAll(ParseToStringArray(text, separator), value => double.Parse(value, CultureInfo.InvariantCulture));
		}
	}
}

/*
 * Converts a DateTime tick count to milliseconds relative to an offset computed once in the static
 * constructor from the two fixed DateTime values.
 */
using System;
namespace SqlFunctions
{
	internal sealed class UnixTimeConverter
	{
		private static long epochMillis;
		static UnixTimeConverter()
		{
			System.DateTime t = new System.DateTime(1970, 1, 1);
			System.DateTime value = new System.DateTime(1, 1, 1);
			UnixTimeConverter.epochMillis = (t - value).Ticks / 10000L;
		}
		public static long ToUnixMillis(long ticks)
		{
			System.DateTime dateTime = new System.DateTime(ticks);
			// A DateTime built from raw ticks has Unspecified kind, which ToUniversalTime treats
			// as local, so the ticks passed in must be local time.
			dateTime = dateTime.ToUniversalTime();
			long result = dateTime.Ticks / 10000L - UnixTimeConverter.epochMillis;
			return result;
		}
	}
}

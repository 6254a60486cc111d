/*
 * Static helpers for the current UTC time in milliseconds and for array copying.
 */
using System;
namespace SqlFunctions
{
	internal sealed class SystemHelper
	{
		internal static long CurrentUnixMillis()
		{
			// Ticks are 100-nanosecond units, so dividing the difference by 10000 gives
			// milliseconds.
			long result = (System.DateTime.UtcNow.Ticks - 621355968000000000L) / 10000L;
			return result;
		}
		internal static void CopyArray(System.Array source, int sourceIndex, System.Array destination, int destinationIndex, int length)
		{
			System.Array.Copy(source, sourceIndex, destination, destinationIndex, length);
		}
	}
}

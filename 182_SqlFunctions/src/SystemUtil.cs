/*
 * Provides a Unix-epoch millisecond clock and an Array.Copy wrapper that skips non-positive
 * lengths.
 */
namespace SqlFunctions
{
    using System;

    internal sealed class SystemUtil
    {
        internal static long UnixTimeMillis()
        {
            // 621355968000000000 is the Unix epoch expressed in DateTime ticks. Dividing by 0x2710
            // (10000 ticks per millisecond) converts the difference to milliseconds.
            long ticks = (DateTime.UtcNow.Ticks - 621355968000000000L) / 0x2710L;
            return ticks;
        }

        internal static void CopyElements(Array source, int sourceIndex, Array destination, int destinationIndex, int length)
        {
            if (length > 0)
            {
                Array.Copy(source, sourceIndex, destination, destinationIndex, length);
            }
        }
    }
}

/*
 * Reads disk figures for a drive or directory through the Win32 GetDiskFreeSpaceEx call. Each
 * method makes one call and returns one of the three values it reports, or a whole percentage
 * derived from them. The percentage methods turn a zero (failure) result into a Win32Exception
 * carrying the last Win32 error code.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace jaltaRen.Framework.Common.Maintenance
{
    public static class DiskSpace
    {
        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetDiskFreeSpaceEx(
                                         string lpDirectoryName,
                                         out ulong lpFreeBytesAvailable,
                                         out ulong lpTotalNumberOfBytes,
                                         out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Uses the bytes available to the calling user, which can be less than the volume's total
        /// free bytes when quotas apply.
        /// </summary>
        public static int GetPercentageOfFreeDiskSpaceAvailable(
            string drive)
        {
            ulong freeBytesAvailable;
            ulong totalNumberOfBytes;
            ulong totalNumberOfFreeBytes;

            if (GetDiskFreeSpaceEx(
                drive,
                out freeBytesAvailable,
                out totalNumberOfBytes,
                out totalNumberOfFreeBytes) == 0)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            // The percentage is truncated by integer division: 259 free of 1000 total gives 25900
            // / 1000 = 25.
            return Convert.ToInt32((freeBytesAvailable * 100) / totalNumberOfBytes);
        }

		public static UInt64 GetFreeDiskSpaceBytes(
			string drive)
		{
			ulong freeBytesAvailable;
			ulong totalNumberOfBytes;
			ulong totalNumberOfFreeBytes;

			// Returns the total free bytes on the volume, not the caller's available bytes that
			// the percentage methods use.
			GetDiskFreeSpaceEx(
				drive,
				out freeBytesAvailable,
				out totalNumberOfBytes,
				out totalNumberOfFreeBytes);

			return totalNumberOfFreeBytes;
		}

		public static UInt64 GetTotalDiskSpaceBytes(
			string drive)
		{
			ulong freeBytesAvailable;
			ulong totalNumberOfBytes;
			ulong totalNumberOfFreeBytes;

			GetDiskFreeSpaceEx(
				drive,
				out freeBytesAvailable,
				out totalNumberOfBytes,
				out totalNumberOfFreeBytes);

			return totalNumberOfBytes;
		}

		public static bool IsFreeDiskSpacePercentageGreaterThan(
			string drive,
			int percentage)
		{
			ulong freeBytesAvailable;
			ulong totalNumberOfBytes;
			ulong totalNumberOfFreeBytes;

			if (GetDiskFreeSpaceEx(
				drive,
				out freeBytesAvailable,
				out totalNumberOfBytes,
				out totalNumberOfFreeBytes) == 0)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}

			// The comparison is strict and uses the truncated percentage: 25.9% free compared with
			// 25 gives 25 > 25, which is false.
			return Convert.ToInt32((freeBytesAvailable * 100) / totalNumberOfBytes) > percentage;
		}
    }
}

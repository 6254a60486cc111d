/*
 * Thin platform switch over a few Windows native functions. Each public wrapper checks
 * Environment.OSVersion.Platform, calls the kernel32 import on Win32NT or the coredll import on
 * WinCE, and throws a SystemException naming the function on any other platform. The wrappers
 * cover memory copying for the SSPI helpers, conversions between file times, local time and
 * calendar fields, reading the current UTC system time, and turning the last error code into
 * message text. The only state kept is the month-name table FormatFileTime uses.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace SchannelInterop {
    /// <summary>
    /// Hidden from editor completion; every member is static.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class WinNative {
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
        private unsafe static extern int NtMoveMemory(byte* destination, byte* source, int length);
        [DllImport("kernel32.dll", EntryPoint = "FileTimeToLocalFileTime")]
        private unsafe static extern bool NtFileTimeToLocalFileTime(nsoftware.Sys.Internal.Public.MYFILETIME* fileTime, nsoftware.Sys.Internal.Public.MYFILETIME* localFileTime);
        [DllImport("coredll.dll", EntryPoint = "FileTimeToLocalFileTime")]
        private unsafe static extern bool CeFileTimeToLocalFileTime(nsoftware.Sys.Internal.Public.MYFILETIME* fileTime, nsoftware.Sys.Internal.Public.MYFILETIME* localFileTime);
        [DllImport("kernel32.dll", EntryPoint = "FileTimeToSystemTime")]
        private unsafe static extern bool NtFileTimeToSystemTime(nsoftware.Sys.Internal.Public.MYFILETIME* fileTime, nsoftware.Sys.Internal.Public.SYSTEMTIME* systemTime);
        [DllImport("coredll.dll", EntryPoint = "FileTimeToSystemTime")]
        private unsafe static extern bool CeFileTimeToSystemTime(nsoftware.Sys.Internal.Public.MYFILETIME* fileTime, nsoftware.Sys.Internal.Public.SYSTEMTIME* systemTime);
        [DllImport("kernel32.dll", EntryPoint = "GetSystemTime")]
        private static extern void NtGetSystemTime(ref nsoftware.Sys.Internal.Public.SYSTEMTIME systemTime);
        [DllImport("coredll.dll", EntryPoint = "GetSystemTime")]
        private static extern void CeGetSystemTime(ref nsoftware.Sys.Internal.Public.SYSTEMTIME systemTime);
        [DllImport("kernel32.dll", EntryPoint = "SystemTimeToFileTime")]
        private static extern bool NtSystemTimeToFileTime(ref nsoftware.Sys.Internal.Public.SYSTEMTIME systemTime, ref nsoftware.Sys.Internal.Public.MYFILETIME fileTime);
        [DllImport("coredll.dll", EntryPoint = "SystemTimeToFileTime")]
        private static extern bool CeSystemTimeToFileTime(ref nsoftware.Sys.Internal.Public.SYSTEMTIME systemTime, ref nsoftware.Sys.Internal.Public.MYFILETIME fileTime);
        [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
        private static extern int NtGetLastError();
        [DllImport("coredll.dll", EntryPoint = "GetLastError")]
        private static extern int CeGetLastError();
        /// <summary>
        /// The string overloads serve the private FormatMessage wrapper, while GetLastErrorMessage
        /// uses the IntPtr overloads below, which receive a system-allocated buffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
        private static extern int NtFormatMessage(int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments);
        [DllImport("coredll.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
        private static extern int CeFormatMessage(int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments);
        [DllImport("kernel32.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
        private static extern int NtFormatMessagePtr(int flags, IntPtr source, int messageId, int languageId, ref IntPtr buffer, int size, IntPtr arguments);
        [DllImport("coredll.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
        private static extern int CeFormatMessagePtr(int flags, IntPtr source, int messageId, int languageId, ref IntPtr buffer, int size, IntPtr arguments);
        [DllImport("kernel32.dll", EntryPoint = "LocalFree")]
        private static extern IntPtr NtLocalFree(IntPtr mem);
        [DllImport("coredll.dll", EntryPoint = "LocalFree")]
        private static extern IntPtr CeLocalFree(IntPtr mem);
        /// <summary>
        /// Index 0 is empty so that wMonth, which runs from 1 to 12, indexes the table directly:
        /// wMonth 3 gives Mar.
        /// </summary>
        private static string[] MonthNames = {
            "",
            "Jan",
            "Feb",
            "Mar",
            "Apr",
            "May",
            "Jun",
            "Jul",
            "Aug",
            "Sep",
            "Oct",
            "Nov",
            "Dec"
        };
        /// <summary>
        /// Formats a file time as local time, with string.Format placeholders {0} day, {1} month
        /// abbreviation, {2} year, {3} hour, {4} minute and {5} second, so the format "{1} {0} {2}"
        /// yields month, day and year. The input is first shifted to local time and then split into
        /// calendar fields; if either conversion fails, the result is an empty string.
        /// </summary>
        internal unsafe static string FormatFileTime(nsoftware.Sys.Internal.Public.MYFILETIME fileTime, string format) {
            nsoftware.Sys.Internal.Public.SYSTEMTIME systemTime;
            nsoftware.Sys.Internal.Public.MYFILETIME localTime;
            if (!WinNative.ConvertFileTimeToLocal(&fileTime, &localTime))
                return "";
            if (!WinNative.ConvertFileTimeToSystem(&localTime, &systemTime))
                return "";
            return string.Format(format, systemTime.wDay, WinNative.MonthNames[(int)systemTime.wMonth], systemTime.wYear, systemTime.wHour, systemTime.wMinute, systemTime.wSecond);
        }

        /// <summary>
        /// Copies length bytes from source to destination. On Win32NT it returns the result of the
        /// imported RtlMoveMemory. On WinCE it uses a forward byte-by-byte loop and returns 0, and
        /// a length of zero or less copies nothing.
        /// </summary>
        internal unsafe static int CopyMemory(byte* destination, byte* source, int length) {
            int i;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return WinNative.NtMoveMemory(destination, source, length);
            if (Environment.OSVersion.Platform == PlatformID.WinCE) {
                for (i = 0 ; i < length ; i++)
                    destination[i] = source[i];
                return 0;
            }
            {
                string message = string.Format("RtlMoveMemory not supported on current operating system ({0}).", Environment.OSVersion.ToString());
                throw new SystemException(message);
            }
        }

        /// <summary>
        /// Shifts a UTC file time to local time and returns the native success flag; both pointers
        /// must reference writable structs.
        /// </summary>
        internal unsafe static bool ConvertFileTimeToLocal(nsoftware.Sys.Internal.Public.MYFILETIME* fileTime, nsoftware.Sys.Internal.Public.MYFILETIME* localFileTime) {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return WinNative.NtFileTimeToLocalFileTime(fileTime, localFileTime);
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return WinNative.CeFileTimeToLocalFileTime(fileTime, localFileTime);
            {
                string message = string.Format("FileTimeToLocalFileTime not supported on current operating system ({0}).", Environment.OSVersion.ToString());
                throw new SystemException(message);
            }
        }
        /// <summary>
        /// Splits a file time into year, month, day and time-of-day fields without any time-zone
        /// change; FormatFileTime calls it after ConvertFileTimeToLocal.
        /// </summary>
        internal unsafe static bool ConvertFileTimeToSystem(nsoftware.Sys.Internal.Public.MYFILETIME* fileTime, nsoftware.Sys.Internal.Public.SYSTEMTIME* systemTime) {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return WinNative.NtFileTimeToSystemTime(fileTime, systemTime);
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return WinNative.CeFileTimeToSystemTime(fileTime, systemTime);
            {
                string message = string.Format("FileTimeToSystemTime not supported on current operating system ({0}).", Environment.OSVersion.ToString());
                throw new SystemException(message);
            }
        }
        /// <summary>
        /// Fills systemTime with the current UTC time; the result is always true, since the native
        /// call reports no status.
        /// </summary>
        internal static bool GetCurrentSystemTime(ref nsoftware.Sys.Internal.Public.SYSTEMTIME systemTime) {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
                WinNative.NtGetSystemTime(ref systemTime);
                return true;
            }
            if (Environment.OSVersion.Platform == PlatformID.WinCE) {
                WinNative.CeGetSystemTime(ref systemTime);
                return true;
            }
            {
                string message = string.Format("GetSystemTime not supported on current operating system ({0}).", Environment.OSVersion.ToString());
                throw new SystemException(message);
            }
        }
        /// <summary>
        /// The reverse of ConvertFileTimeToSystem: packs calendar fields back into a file time and
        /// returns the native success flag.
        /// </summary>
        internal static bool ConvertSystemTimeToFileTime(ref nsoftware.Sys.Internal.Public.SYSTEMTIME systemTime, ref nsoftware.Sys.Internal.Public.MYFILETIME fileTime) {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return WinNative.NtSystemTimeToFileTime(ref systemTime, ref fileTime);
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return WinNative.CeSystemTimeToFileTime(ref systemTime, ref fileTime);
            {
                string message = string.Format("SystemTimeToFileTime not supported on current operating system ({0}).", Environment.OSVersion.ToString());
                throw new SystemException(message);
            }
        }
        /// <summary>
        /// Returns the thread's last Windows error code through the platform's GetLastError.
        /// </summary>
        internal static int GetLastErrorCode() {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return WinNative.NtGetLastError();
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return WinNative.CeGetLastError();
            {
                string message = string.Format("GetLastError not supported on current operating system ({0}).", Environment.OSVersion.ToString());
                throw new SystemException(message);
            }
        }

        /// <summary>
        /// Called only from the last branch of GetLastErrorMessage, passing a managed string by
        /// ref; on an unsupported platform it throws like the other wrappers.
        /// </summary>
        private static int FormatMessage(int flags, IntPtr source, int messageId, int languageId, ref string buffer, int size, IntPtr arguments) {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return WinNative.NtFormatMessage(flags, source, messageId, languageId, ref buffer, size, arguments);
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                return WinNative.CeFormatMessage(flags, source, messageId, languageId, ref buffer, size, arguments);
            {
                string message = string.Format("FormatMessage not supported on current operating system ({0}).", Environment.OSVersion.ToString());
                throw new SystemException(message);
            }
        }
        /// <summary>
        /// Flags 0x1300 ask the system to allocate the buffer, to look up a system message and to
        /// ignore inserts. The result comes back through a system-allocated pointer that is read and
        /// then released. It returns an empty string when no message is found.
        /// </summary>
        internal static string GetLastErrorMessage() {
            var formatMsgOpts = 0x1300;
            string result = "";
            // The code is read first, before any other native call in this method could change it.
            int errorCode = WinNative.GetLastErrorCode();
            IntPtr buffer = IntPtr.Zero;
            int length;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                length = WinNative.NtFormatMessagePtr(formatMsgOpts, IntPtr.Zero, errorCode, 0, ref buffer, 0, IntPtr.Zero);
            else if (Environment.OSVersion.Platform == PlatformID.WinCE)
                length = WinNative.CeFormatMessagePtr(formatMsgOpts, IntPtr.Zero, errorCode, 0, ref buffer, 0, IntPtr.Zero);
            else
                length = FormatMessage(formatMsgOpts, IntPtr.Zero, errorCode, 0, ref result, 0, IntPtr.Zero);
            // Only a system-allocated buffer needs releasing, and it is freed with the same
            // platform's LocalFree even when length is 0. The returned length counts characters,
            // which is what PtrToStringAuto expects.
            if (buffer != IntPtr.Zero) {
                if (length > 0)
                    result = Marshal.PtrToStringAuto(buffer, length);
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    WinNative.NtLocalFree(buffer);
                else
                    WinNative.CeLocalFree(buffer);
            }

            return result;
        }
    }
}

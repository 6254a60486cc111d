using System.ComponentModel;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class RtlLib
    {
        public static string FormatLastError() { return rms220i.Ijt.w(); }
        public static int GetLastError() { return rms220i.Ijt.Q(); }
        public static bool GetSystemTime(ref SYSTEMTIME lpSystemTime) { return rms220i.Ijt.B(ref lpSystemTime); }
        /// <summary>
        /// Both structs are passed by ref; the bool result reports success, and the error is read
        /// through GetLastError.
        /// </summary>
        public static bool SystemTimeToFileTime(ref SYSTEMTIME lpSystemTime, ref MYFILETIME lpFileTime) { return rms220i.Ijt.M(ref lpSystemTime, ref lpFileTime); }
        public static int GetWin32NTVersion() { return rms220i.Ijt.c(); }
        public static bool IsServerOS() { return rms220i.Ijt.x(); }
    }
}

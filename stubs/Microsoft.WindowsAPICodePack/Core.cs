// Stand-in for the Windows API Code Pack core library: the Windows version checks the shell
// features rest on, and the task dialog results of its Dialogs namespace. The Windows dialogs
// themselves are not rebuilt.
using System;

namespace Microsoft.WindowsAPICodePack
{
    /// <summary>Which Windows version the process runs on.</summary>
    public static class CoreHelpers
    {
        private static bool OnWindows(int major, int minor)
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version >= new Version(major, minor);
        }

        public static bool RunningOnVista { get { return OnWindows(6, 0); } }
        public static bool RunningOnWin7 { get { return OnWindows(6, 1); } }
    }
}

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>The button a task dialog was closed with.</summary>
    public enum TaskDialogResult { None, Ok, Yes, No, Cancel, Retry, Close, CustomButtonClicked }
}

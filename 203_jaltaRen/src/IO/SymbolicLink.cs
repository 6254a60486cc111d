using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace jaltaRen.IO
{
    /// <summary>
    /// Creates symbolic links to files: through kernel32 on Windows, through the C library's
    /// symlink elsewhere (under Mono).
    /// </summary>
    public static class SymbolicLink
    {
        private const int SymbolicLinkFlagFile = 0;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CreateSymbolicLink(string lpSymlinkFileName, string lpTargetFileName, int dwFlags);

        [DllImport("libc", SetLastError = true)]
        private static extern int symlink(string target, string linkPath);

        /// <summary>
        /// Creates a link at linkPath to the file at targetPath; throws IOException when the
        /// system refuses (the link exists, no right to create links, ...).
        /// </summary>
        public static void CreateFileLink(string linkPath, string targetPath)
        {
            bool created = Environment.OSVersion.Platform == PlatformID.Win32NT
                ? CreateSymbolicLink(linkPath, targetPath, SymbolicLinkFlagFile)
                : symlink(targetPath, linkPath) == 0;
            if (!created)
                throw new System.IO.IOException(string.Format("Unable to create the symbolic link {0} to {1}.", linkPath, targetPath),
                    new Win32Exception(Marshal.GetLastWin32Error()));
        }
    }
}

using System;
using jaltaRen.Framework.Common.ServiceMonitoring;

namespace DraleLio.Installer.Core.Utilities
{
    /// <summary>
    /// The installer's shared helpers (the class went missing; these are the members written so
    /// far, from their callers: the action tasks, pages and license utility).
    /// </summary>
    public static partial class Utility
    {
        /// <summary>
        /// The license a shortcut or feature needs (ILicenseUtility.ShouldProcessByLicense): any
        /// license by default, or one with the Elderix flag.
        /// </summary>
        public enum LicenseType
        {
            Standard,
            Elderix
        }

        /// <summary>
        /// Parses a name of T; throws when the value is null or names no member.
        /// </summary>
        public static T ConvertToEnum<T>(string value, bool ignoreCase = true)
        {
            return (T)Enum.Parse(typeof(T), value, ignoreCase);
        }

        /// <summary>
        /// Whether Windows is 64-bit, so that 32-bit programs live under "Program Files (x86)"
        /// and their registry keys under Wow6432Node.
        /// </summary>
        public static bool IsX64()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// The factory of service controllers shared by the installer's service helpers; a task
        /// that is handed its own factory sets it here.
        /// </summary>
        public static IServiceControllerFactory ServiceControllerFactory { get; set; } = new ServiceControllerFactory();

        public static double FromBytesToGigaBytes(long bytes)
        {
            return bytes / 1024d / 1024d / 1024d;
        }
    }
}

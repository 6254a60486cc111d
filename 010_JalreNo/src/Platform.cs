/*
 * Reports the operating system as a NamedVersion for the app header. DetectPlatform returns null
 * when DisableDetection is set, which makes AppInfo leave the platform part out. Otherwise
 * GetCurrentPlatform maps Environment.OSVersion to a short name plus the full OS version string.
 */
using System;

namespace JalreNo {
    public static class Platform {
        public static bool DisableDetection { get; set; }

        public static NamedVersion DetectPlatform() {
            return DisableDetection ? null : GetCurrentPlatform();
        }

        public static NamedVersion GetCurrentPlatform() {
            OperatingSystem os = Environment.OSVersion;

            // All Windows variants share "windows", and unknown values become "other", so a name
            // is always returned.
            switch (os.Platform) {
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                case PlatformID.Win32NT:
                case PlatformID.WinCE:
                    return GetPlatformVersion("windows", os.Version.ToString());
                case PlatformID.Unix:
                    return GetPlatformVersion("unix", os.Version.ToString());
                case PlatformID.Xbox:
                    return GetPlatformVersion("xbox", os.Version.ToString());
                case PlatformID.MacOSX:
                    return GetPlatformVersion("mac", os.Version.ToString());
                default:
                    return GetPlatformVersion("other", os.Version.ToString());
            }
        }

        private static NamedVersion GetPlatformVersion(string platformName, string platformVersion) {
            return new NamedVersion { name = platformName, version = platformVersion };
        }
    }
}

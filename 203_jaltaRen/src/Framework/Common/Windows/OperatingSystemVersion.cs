using System;
using System.Linq;

namespace jaltaRen.Framework.Common.Windows
{
    /// <summary>
    /// The running system's version (IOperatingSystemVersion): Windows NT version numbers,
    /// service pack and product type (from the registry's ProductOptions). Elsewhere than on
    /// Windows the version stays Win32s with numbers 0.0.
    /// </summary>
    public class OperatingSystemVersion : IOperatingSystemVersion
    {
        public OSVersionInfo Current
        {
            get
            {
                var os = Environment.OSVersion;
                if (os.Platform != PlatformID.Win32NT)
                {
                    return new OSVersionInfo(OSVersion.Win32s) { ExtendedPropertiesAreSet = true };
                }
                var type = ReadProductType();
                var numbers = OSVersionExtension.OSVersion;
                var info = new OSVersionInfo(OSVersionInfo.FromNumbers(numbers.MajorVersion, numbers.MinorVersion, type))
                {
                    OSMajorVersion = numbers.MajorVersion,
                    OSMinorVersion = numbers.MinorVersion,
                    ProductType = (byte)type,
                    ExtendedPropertiesAreSet = true
                };
                var digits = new string((os.ServicePack ?? string.Empty).Where(char.IsDigit).ToArray());
                info.OSServicePackMajor = digits.Length > 0 ? int.Parse(digits) : 0;
                return info;
            }
        }

        private static OSProductType ReadProductType()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\ProductOptions"))
            {
                switch (key == null ? null : key.GetValue("ProductType") as string)
                {
                    case "ServerNT": return OSProductType.Server;
                    case "LanmanNT": return OSProductType.DomainController;
                    default: return OSProductType.Workstation;
                }
            }
        }
    }

    /// <summary>
    /// The running system's version numbers, as Environment reports them.
    /// </summary>
    public static class OSVersionExtension
    {
        public static VersionNumbers OSVersion
        {
            get
            {
                var version = Environment.OSVersion.Version;
                return new VersionNumbers { MajorVersion = version.Major, MinorVersion = version.Minor };
            }
        }

        public class VersionNumbers
        {
            public int MajorVersion { get; set; }
            public int MinorVersion { get; set; }
        }
    }
}

using System;
using System.Linq;

namespace jaltaRen.Framework.Common.Windows
{
    /// <summary>
    /// A Windows version with its version numbers, service pack and product type (OSProductType as
    /// a byte). Versions order by major.minor number, the order Windows releases come in; a client
    /// and a server release with the same numbers (Windows 7 and 2008 R2) compare equal, and the
    /// product type tells them apart.
    /// </summary>
    public class OSVersionInfo
    {
        public static readonly OSVersionInfo Vista = new OSVersionInfo(OSVersion.Vista);
        public static readonly OSVersionInfo Windows7 = new OSVersionInfo(OSVersion.Win7);

        public OSVersionInfo(OSVersion aVersion)
        {
            OSVersion = aVersion;
            var numbers = NumbersOf(aVersion);
            OSMajorVersion = numbers.Item1;
            OSMinorVersion = numbers.Item2;
        }

        public OSVersionInfo(OSVersionInfo aOther)
        {
            OSVersion = aOther.OSVersion;
            OSMajorVersion = aOther.OSMajorVersion;
            OSMinorVersion = aOther.OSMinorVersion;
            OSServicePackMajor = aOther.OSServicePackMajor;
            ProductType = aOther.ProductType;
            ExtendedPropertiesAreSet = aOther.ExtendedPropertiesAreSet;
        }

        public OSVersion OSVersion { get; set; }

        public int OSMajorVersion { get; set; }

        public int OSMinorVersion { get; set; }

        public int OSServicePackMajor { get; set; }

        public byte ProductType { get; set; }

        /// <summary>
        /// True once service pack and product type are known (read from the system or given).
        /// </summary>
        public bool ExtendedPropertiesAreSet { get; set; }

        public string OSVersionString
        {
            get { return OSVersion.ToString(); }
        }

        /// <summary>
        /// The version a name gives ("Win7", "Win2012R2", any case); an unknown name throws.
        /// </summary>
        public static OSVersionInfo GetOSVersionInfoFromString(string aName)
        {
            return new OSVersionInfo((OSVersion)Enum.Parse(typeof(OSVersion), aName.Trim(), true));
        }

        private static Tuple<int, int> NumbersOf(OSVersion aVersion)
        {
            switch (aVersion)
            {
                case OSVersion.Win95: return Tuple.Create(4, 0);
                case OSVersion.Win98: return Tuple.Create(4, 10);
                case OSVersion.WinME: return Tuple.Create(4, 90);
                case OSVersion.WinNT351: return Tuple.Create(3, 51);
                case OSVersion.WinNT4: return Tuple.Create(4, 0);
                case OSVersion.Win2000: return Tuple.Create(5, 0);
                case OSVersion.WinXP: return Tuple.Create(5, 1);
                case OSVersion.Win2003:
                case OSVersion.WinXPx64: return Tuple.Create(5, 2);
                case OSVersion.Vista:
                case OSVersion.Win2008: return Tuple.Create(6, 0);
                case OSVersion.Win7:
                case OSVersion.Win2008R2: return Tuple.Create(6, 1);
                case OSVersion.Win8:
                case OSVersion.Win2012: return Tuple.Create(6, 2);
                case OSVersion.Win81:
                case OSVersion.Win2012R2: return Tuple.Create(6, 3);
                case OSVersion.Win2016: return Tuple.Create(10, 0);
                default: return Tuple.Create(0, 0);
            }
        }

        /// <summary>
        /// The version a Windows NT major.minor number and product type stand for.
        /// </summary>
        public static OSVersion FromNumbers(int aMajor, int aMinor, OSProductType aType)
        {
            bool server = aType != OSProductType.Workstation;
            var candidates = Enum.GetValues(typeof(OSVersion)).Cast<OSVersion>().Distinct()
                .Where(v => v != OSVersion.WinNT4 && v != OSVersion.Win95 && NumbersOf(v).Equals(Tuple.Create(aMajor, aMinor)))
                .ToList();
            if (candidates.Count == 0)
            {
                return aMajor >= 10 ? (server ? OSVersion.Win2016 : OSVersion.Win81) : OSVersion.Win32s;
            }
            var match = candidates.Where(v => v.ToString().Contains("20") == server).ToList();
            return match.Count > 0 ? match[0] : candidates[0];
        }

        private static int Compare(OSVersionInfo a, OSVersionInfo b)
        {
            int major = a.OSMajorVersion.CompareTo(b.OSMajorVersion);
            return major != 0 ? major : a.OSMinorVersion.CompareTo(b.OSMinorVersion);
        }

        public static implicit operator OSVersionInfo(OSVersion aVersion)
        {
            return new OSVersionInfo(aVersion);
        }

        public static bool operator ==(OSVersionInfo a, OSVersionInfo b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return Compare(a, b) == 0;
        }

        public static bool operator !=(OSVersionInfo a, OSVersionInfo b) { return !(a == b); }
        public static bool operator <(OSVersionInfo a, OSVersionInfo b) { return Compare(a, b) < 0; }
        public static bool operator >(OSVersionInfo a, OSVersionInfo b) { return Compare(a, b) > 0; }
        public static bool operator <=(OSVersionInfo a, OSVersionInfo b) { return Compare(a, b) <= 0; }
        public static bool operator >=(OSVersionInfo a, OSVersionInfo b) { return Compare(a, b) >= 0; }

        public override bool Equals(object aObject)
        {
            return this == (aObject as OSVersionInfo);
        }

        public override int GetHashCode()
        {
            return OSMajorVersion * 100 + OSMinorVersion;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}.{2} SP{3}", OSVersionString, OSMajorVersion, OSMinorVersion, OSServicePackMajor);
        }
    }
}

/*
 * Independent enums describing a Windows system: platform family, product type, a few build
 * numbers, combinable suite flags, and OS releases numbered by list position rather than by
 * version number.
 */
using System;

namespace jaltaRen.Framework.Common.Windows
{
    public enum OSPlatformId
    {
        Win32s = 0,
        Win32Windows = 1,
        Win32NT = 2,
        WinCE = 3
    }

    public enum OSProductType
    {
        Invalid = 0,
        Workstation = 1,
        DomainController = 2,
        Server = 3
    }

    public enum OSBuildNumber
    {
        None = 0,
        Win2000SP4 = 2195,
        WinXPSP2 = 2600,
        Win2003SP1 = 3790
    }

    /// <summary>
    /// Each suite is one bit, so values combine: Enterprise | Terminal is 2 + 16 = 18, and
    /// HasFlag(Terminal) on 18 is true.
    /// </summary>
    [Flags]
    public enum OSSuites
    {
        None = 0,
        SmallBusiness = 1,
        Enterprise = 2,
        BackOffice = 4,
        Communications = 8,
        Terminal = 16,
        SmallBusinessRestricted = 32,
        EmbeddedNT = 64,
        Datacenter = 128,
        SingleUserTS = 256,
        Personal = 512,
        Blade = 1024,
        EmbeddedRestricted = 2048,
    }

    public enum OSVersion
    {
        Win32s = 0,
        Win95 = 1,
        Win98 = 2,
        WinME = 3,
        WinNT351 = 4,
        WinNT4 = 5,
        Win2000 = 6,
        WinXP = 7,
        Win2003 = 8,
        WinXPx64 = 9,
        WinCE = 10,
        Vista = 11,
        Win2008 = 12,
        Win2008R2 = 13,
        Win7 = 14,
        Win8 = 15,
        Win81 = 16,
        Win2012 = 17,
        Win2012R2 = 18,
        Win2016 = 19,
    }
}

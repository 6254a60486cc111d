/*
 * Declares restart choices and byte-packed, sequential structures whose field order matches the
 * native token-privilege layout, so they can be marshalled to Windows API calls.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace jaltaRen
{
    //Declare our restart option enumeration
    public enum RestartOptions
    {
        LogOff = 0x00,
        PowerOff = 0x08,
        Reboot = 0x02,
        ShutDown = 0x01,
        /// <summary>
        /// Suspend and Hibernate use negative values, keeping them apart from the non-negative,
        /// flag-style values above.
        /// </summary>
        Suspend = -1,
        Hibernate = -2
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    internal struct TOKEN_PRIVILEGES
    {
        public int PrivilegeCount;
        public LUID_AND_ATTRIBUTES Privileges;
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID_AND_ATTRIBUTES
    {
        public LUID pLuid;
        public int Attributes;
    }

    [StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID
    {
        public int LowPart;
        public int HighPart;
    }
}

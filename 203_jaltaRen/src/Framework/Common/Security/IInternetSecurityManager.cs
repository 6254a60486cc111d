/*
 * Declares the IUnknown-based COM interface IInternetSecurityManager under its IID, so managed
 * code can map URLs to security zones, read and set zone mappings and query URL action policies.
 * Each method keeps its native HRESULT return through PreserveSig instead of throwing, so callers
 * must compare the int result with S_OK. Method order must match the native vtable, since COM
 * calls through it by position.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace jaltaRen.Framework.Common.Security
{
    [ComImport]
    [Guid("79EAC9EE-BAF9-11CE-8C82-00AA004BA90B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternetSecurityManager
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetSecuritySite(
            [In] System.IntPtr pSite);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetSecuritySite(
            [Out] System.IntPtr pSite);

        /// <summary>
        /// On success pdwZone holds a zone number that ZoneType names, e.g. 3 for Internet.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int MapUrlToZone(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwszUrl,
            out uint pdwZone,
            uint dwFlags);

        /// <summary>
        /// pcbSecurityId is in and out: pass the buffer length, receive the bytes written.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetSecurityId(
            [MarshalAs(UnmanagedType.LPWStr)] string pwszUrl,
            [MarshalAs(UnmanagedType.LPArray)] byte[] pbSecurityId,
            ref uint pcbSecurityId,
            uint dwReserved);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int ProcessUrlAction(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwszUrl,
            uint dwAction,
            out byte pPolicy,
            uint cbPolicy,
            byte pContext,
            uint cbContext,
            uint dwFlags,
            uint dwReserved);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int QueryCustomPolicy(
            [In, MarshalAs(UnmanagedType.LPWStr)] string pwszUrl,
            ref System.Guid guidKey,
            ref byte ppPolicy,
            ref uint pcbPolicy,
            ref byte pContext,
            uint cbContext,
            uint dwReserved);

        /// <summary>
        /// Adds or removes a URL pattern for a zone, depending on dwFlags.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetZoneMapping(
            uint dwZone,
            [In, MarshalAs(UnmanagedType.LPWStr)] string lpszPattern,
            uint dwFlags);

        /// <summary>
        /// Returns the zone's patterns through an IEnumString the caller enumerates.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetZoneMappings(
            uint dwZone,
            out IEnumString ppenumString,
            uint dwFlags);
    }
}

/*
 * COM interop declaration of IHttpSecurity. PreserveSig hands HRESULT codes back as ints instead
 * of throwing, and the method order must match the COM vtable.
 */
using System;
using System.Runtime.InteropServices;

namespace YourSiteExplorer.Controls
{
    [ComImport(),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("79eac9d7-bafa-11ce-8c82-00aa004ba90b"),
        ComVisible(true)]
    public interface IHttpSecurity
    {
        [PreserveSig]
        int GetWindow(ref Guid rguidReason, ref IntPtr phwnd);
        [PreserveSig]
        int OnSecurityProblem(uint dwProblem);
    }
}

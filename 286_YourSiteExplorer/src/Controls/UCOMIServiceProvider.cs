/*
 * COM interop declaration of IServiceProvider. QueryService returns an HRESULT and a raw interface
 * pointer, which the caller must release.
 */
using System;
using System.Runtime.InteropServices;

namespace YourSiteExplorer.Controls
{
    [ComImport(), 
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
        Guid("6D5140C1-7436-11CE-8034-00AA006009FA")]
    public interface UCOMIServiceProvider
    {
        [PreserveSig]
        int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject);
    }
}

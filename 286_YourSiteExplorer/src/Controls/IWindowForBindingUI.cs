/*
 * COM interop declaration of IWindowForBindingUI, which supplies a window handle; PreserveSig
 * keeps the HRESULT as the int result.
 */
using System;
using System.Runtime.InteropServices;

namespace YourSiteExplorer.Controls
{
    [ComImport(),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        Guid("79eac9d5-bafa-11ce-8c82-00aa004ba90b"),
        ComVisible(true)]
    public interface IWindowForBindingUI
    {
        [PreserveSig]
        int GetWindow(ref Guid rguidReason, ref IntPtr phwnd);
    }
}

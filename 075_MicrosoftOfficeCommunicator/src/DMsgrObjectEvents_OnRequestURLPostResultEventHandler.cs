/*
 * Takes int hr, int lCookie, an MURLTYPE muType and BSTR bstrURLPost marshaled to a .NET string,
 * and returns nothing.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnRequestURLPostResultEventHandler([In] int hr, [In] int lCookie, [In, ComAliasName("Microsoft.Office.Communicator.MURLTYPE")] MURLTYPE muType, [In, MarshalAs(UnmanagedType.BStr)] string bstrURLPost);
}

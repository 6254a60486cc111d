/*
 * Delegate type for a handler taking an IMsgrUser, int lCookie, BSTR bstrIPAddress and int
 * lInviteType, plus pfEnableDefault by ref, which the handler may overwrite.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnAppInviteAcceptedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In, MarshalAs(UnmanagedType.BStr)] string bstrIPAddress, [In] int lInviteType, [In, Out] ref bool pfEnableDefault);
}

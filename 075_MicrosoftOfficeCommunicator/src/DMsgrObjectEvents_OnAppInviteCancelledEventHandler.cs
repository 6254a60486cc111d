/*
 * Takes an IMsgrUser, int lCookie and int hrReason, plus a ref bool whose new value the handler
 * passes back to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnAppInviteCancelledEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, Out] ref bool pfEnableDefault);
}

/*
 * Takes an IMsgrUser, int lCookie and int hrReason, plus pfEnableDefault by ref, so the value the
 * handler leaves there returns to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnFileTransferCancelledEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, Out] ref bool pfEnableDefault);
}

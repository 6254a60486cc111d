/*
 * Same parameter list as the file-transfer-cancelled delegate: an IMsgrUser, lCookie, hrReason and
 * pfEnableDefault by ref, which the handler may update.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnFileTransferInviteCancelledEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int hrReason, [In, Out] ref bool pfEnableDefault);
}

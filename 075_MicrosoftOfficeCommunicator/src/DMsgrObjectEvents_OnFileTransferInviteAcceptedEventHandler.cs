/*
 * Takes an IMsgrUser and an int lCookie, and pfEnableDefault is in/out, so a handler can change
 * it.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnFileTransferInviteAcceptedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In, Out] ref bool pfEnableDefault);
}

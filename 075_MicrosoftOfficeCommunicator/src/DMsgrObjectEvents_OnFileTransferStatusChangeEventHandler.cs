/*
 * Takes an IMsgrUser, int lCookie, int lStatus and int hr, plus pfEnableDefault passed in and out,
 * so the handler's value goes back to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnFileTransferStatusChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In] int lStatus, [In] int hr, [In, Out] ref bool pfEnableDefault);
}

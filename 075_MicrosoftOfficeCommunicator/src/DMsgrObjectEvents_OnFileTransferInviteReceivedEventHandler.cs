/*
 * Takes an IMsgrUser, int lCookie, BSTR bstrFileName marshaled to a string and lFileSize as a
 * 32-bit int, plus pfEnableDefault by ref, which the handler can overwrite.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnFileTransferInviteReceivedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] int lCookie, [In, MarshalAs(UnmanagedType.BStr)] string bstrFileName, [In] int lFileSize, [In, Out] ref bool pfEnableDefault);
}

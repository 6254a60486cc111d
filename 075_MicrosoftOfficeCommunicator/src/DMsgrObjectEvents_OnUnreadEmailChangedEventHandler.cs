/*
 * Takes an MFOLDER value and an int cUnreadEmail, plus pfEnableDefault by ref, which the handler
 * may change for the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUnreadEmailChangedEventHandler([In, ComAliasName("Microsoft.Office.Communicator.MFOLDER")] MFOLDER MFOLDER, [In] int cUnreadEmail, [In, Out] ref bool pfEnableDefault);
}

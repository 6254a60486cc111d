/*
 * Takes an int hr, the MSTATE value mLocalState and an IMsgrService interface, and every parameter
 * is input-only, so nothing returns to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnLocalStateChangeResultEventHandler([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MSTATE")] MSTATE mLocalState, [In, MarshalAs(UnmanagedType.Interface)] IMsgrService pService);
}

/*
 * Takes an IMsgrUser, the MSTATE value mPrevState and pfEnableDefault by ref, so the handler's
 * assignment returns to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserStateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In, ComAliasName("Microsoft.Office.Communicator.MSTATE")] MSTATE mPrevState, [In, Out] ref bool pfEnableDefault);
}

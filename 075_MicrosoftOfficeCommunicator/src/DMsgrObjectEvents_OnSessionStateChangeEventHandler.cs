/*
 * Takes an IMsgrIMSession interface and sPrevState, an SSTATE value, both input-only, so nothing
 * returns to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnSessionStateChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrIMSession pIMSession, [In, ComAliasName("Microsoft.Office.Communicator.SSTATE")] SSTATE sPrevState);
}

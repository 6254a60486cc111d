/*
 * Takes an int hr, an MLIST value tied by ComAliasName to its COM alias, and an IMsgrUser
 * interface, all input-only.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnListAddResultEventHandler([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MLIST")] MLIST MLIST, [In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser);
}

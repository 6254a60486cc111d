/*
 * Parameterless void delegate, so handlers get the call itself with nothing passed or returned.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnContactsAndGroupsLoadCompletedEventHandler();
}

/*
 * Same single-IMsgrUser shape as the calendar-data delegate, with no other data passed.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserPresenceDBInfoChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser );
}

/*
 * Delegate whose single input is an IMsgrUser marshaled as a COM interface.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserCalendarDataChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser);
}

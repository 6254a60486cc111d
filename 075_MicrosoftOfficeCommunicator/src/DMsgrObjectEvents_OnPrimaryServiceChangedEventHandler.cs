/*
 * Delegate whose only argument is an IMsgrService, marshaled as a COM interface pointer.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnPrimaryServiceChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrService pService);
}

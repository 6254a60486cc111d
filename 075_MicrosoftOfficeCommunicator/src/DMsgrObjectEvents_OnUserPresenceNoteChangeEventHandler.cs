/*
 * Takes just an IMsgrUser interface pointer and returns nothing to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserPresenceNoteChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser);
}

/*
 * Takes an IMsgrUser and an IMsgrIMSession, both marshaled as COM interfaces, and an int hr, with
 * nothing flowing back.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnInviteUserEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pIMsgrUser, [In, MarshalAs(UnmanagedType.Interface)] IMsgrIMSession pIMSession, [In] int hr);
}

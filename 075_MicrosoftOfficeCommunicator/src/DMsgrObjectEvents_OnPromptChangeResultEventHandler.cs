/*
 * Takes an int hr, an MPROMPT value mpSetting and an IMsgrService interface, all input-only, so
 * nothing flows back to the caller.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnPromptChangeResultEventHandler([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MPROMPT")] MPROMPT mpSetting, [In, MarshalAs(UnmanagedType.Interface)] IMsgrService pService);
}

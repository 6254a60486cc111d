/*
 * Takes an int hr, an MMSGPRIVACY value mmpSetting and an IMsgrService interface, each marked
 * input-only, so the handler sends nothing back.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnMessagePrivacyChangeResultEventHandler([In] int hr, [In, ComAliasName("Microsoft.Office.Communicator.MMSGPRIVACY")] MMSGPRIVACY mmpSetting, [In, MarshalAs(UnmanagedType.Interface)] IMsgrService pService);
}

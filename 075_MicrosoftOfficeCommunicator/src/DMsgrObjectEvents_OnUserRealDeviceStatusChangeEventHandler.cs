/*
 * Takes an IMsgrUser interface and enPrevStatus, an RTC_PRESENCE_DEVICE_STATUS value passed in
 * with no ComAliasName.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnUserRealDeviceStatusChangeEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMsgrUser pUser, [In] RTC_PRESENCE_DEVICE_STATUS enPrevStatus);
}

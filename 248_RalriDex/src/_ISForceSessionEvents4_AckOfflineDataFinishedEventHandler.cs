/*
 * Handler signature for the AckOfflineDataFinished callback, receiving its QueryResultSet4 by
 * reference.
 */
namespace RalriDex {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_AckOfflineDataFinishedEventHandler([MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
}

/*
 * Handler signature for GetOfflineDataFinished, receiving a QueryResultSet4 without an In
 * attribute.
 */
namespace RalriDex {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_GetOfflineDataFinishedEventHandler([MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
}

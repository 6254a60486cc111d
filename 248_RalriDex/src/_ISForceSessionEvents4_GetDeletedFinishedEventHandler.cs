/*
 * Handler signature for GetDeletedFinished, receiving a QueryResultSet4 by reference, hidden from
 * COM.
 */
namespace RalriDex {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_GetDeletedFinishedEventHandler([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
}

/*
 * Handler signature for QueryFinished, receiving the QueryResultSet4 by reference, hidden from
 * COM.
 */
namespace RalriDex {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_QueryFinishedEventHandler([In, MarshalAs(UnmanagedType.Interface)] ref QueryResultSet4 pIQR);
}

/*
 * Handler signature for UpdateFinished, receiving the result VARIANT as object by reference.
 */
namespace RalriDex {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_UpdateFinishedEventHandler([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
}

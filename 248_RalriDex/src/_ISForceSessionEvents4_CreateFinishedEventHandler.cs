/*
 * Handler signature for CreateFinished, receiving the result VARIANT as object by reference.
 */
namespace RalriDex {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_CreateFinishedEventHandler([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
}

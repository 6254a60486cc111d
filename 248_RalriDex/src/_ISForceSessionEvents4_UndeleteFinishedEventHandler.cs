/*
 * Handler signature for UndeleteFinished, receiving the result VARIANT as object by reference.
 */
namespace RalriDex {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ISForceSessionEvents4_UndeleteFinishedEventHandler([In, MarshalAs(UnmanagedType.Struct)] ref object pRes);
}

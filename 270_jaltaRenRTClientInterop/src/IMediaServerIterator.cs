/*
 * A COM cursor over media servers: after Reset, each GetNext call returns one server's fields
 * through out parameters, with a bool result.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
    [
        Guid("a3a1b92e-167a-47cc-8091-00de4e94025c"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IMediaServerIterator
    {
        void Reset();
        bool GetNext(out String pkey, out Int32 nodeID, out String name, out String ipAddress, out Int32 port, out Int32 nodeType);
    }
}

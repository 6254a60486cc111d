/*
 * A COM cursor over queues: after Reset, each GetNext call returns a queue's pkey, node ID,
 * dialable, reporting and name.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
    [
        Guid("801d54b0-8131-45c0-922f-e2009f097d0d"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IQueueIterator
    {
        void Reset();
        bool GetNext(out String pkey, out Int32 nodeID, out String dialable, out String reporting, out String name);
    }
}

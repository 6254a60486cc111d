/*
 * A COM cursor over MKB codes: after Reset, each GetNext call returns a pkey, code and description
 * through out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
    [
        Guid("240c75df-a4a5-4bd3-8875-61742b98d4cf"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IMkbCodeIterator
    {
        void Reset();
        bool GetNext(out String pkey, out String mkbCode, out String description);
    }
}

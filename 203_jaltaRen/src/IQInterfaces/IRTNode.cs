/*
 * A node with a settable integer ID and a name.
 */
using System;

namespace jaltaRen.IQInterfaces
{
    public interface IRTNode
    {
        Int32 NodeID { get; set; }
        string NodeName { get; set; }
    }
}

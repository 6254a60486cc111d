/*
 * NoDevice is 0, so the default is NoDevice, which is distinct from Unknown at 1.
 */
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.SmartInspector
{
    internal enum QueueSyncDeviceTypes
    {
        NoDevice = 0,
        Unknown, 
        Queue,
        AgentGroup,
        Agent

    }
}

/*
 * Adds or removes monitors identified by a Guid key.
 */
using System;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
    public interface IMonitorHelper
    {
        void AddMonitor(Guid pkey);
        void RemoveMonitor(Guid pkey);
    }
}

/*
 * Exposes a monitor's state, shows it, and adds or removes monitors by key.
 */
using System;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
    public interface IMonitorController
    {
        MonitorState MonitorState { get; }

        void ShowMonitor();

        void AddMonitor(Guid pKey);
        void RemoveMonitor(Guid pKey);
    }
}

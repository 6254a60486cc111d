using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
    /// <summary>
    /// AdherenceTimebarsMonitorHelper class, implements IMonitorHelper interface. This class handles the monitor helper 
    /// of the Adherence based time graphs monitor.
    /// </summary>
    class AdherenceTimebarsMonitorHelper : IMonitorHelper
    {
        /// <summary>
        /// Interface mandatory method to add Adherence monitor with the monitor manager.
        /// <param name="pkey">GUID of the EmployeeGroup.</param>
        /// </summary>
        public void AddMonitor(Guid pkey)
        {
            // The key is an EmployeeGroup id, passed on unchanged to the monitor manager.
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddEmployeeAdherenceMonitor(pkey);
        }

        /// <summary>
        /// Interface mandatory method to remove Adherence monitor with the monitor manager.
        /// <param name="pkey">GUID of the EmployeeGroup.</param>
        /// </summary>
        public void RemoveMonitor(Guid pkey)
        {
            // Undoes AddMonitor for the same EmployeeGroup key.
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveEmployeeAdherenceMonitor(pkey);
        }
    }
}

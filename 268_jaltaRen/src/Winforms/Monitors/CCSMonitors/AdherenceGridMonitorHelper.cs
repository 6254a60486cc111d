/*
 * Carries out the monitor helper contract for one employee key through the application's monitor
 * manager. Adding first has the state fetch its time-event data, then registers employee,
 * employee-adherence and shift-adherence monitors. Removing unregisters those same three.
 */
using System;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Graphics;
using jaltaRen.Monitoring.Client;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.CCS.Data;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
    internal class AdherenceGridMonitorHelper : IMonitorHelper
    {
        /// <summary>
        /// Shared grid state, supplied at construction; AddMonitor calls into it.
        /// </summary>
        private readonly AdherenceGridMonitorState m_monitorState;

        public AdherenceGridMonitorHelper(AdherenceGridMonitorState monitorState)
        {
            m_monitorState = monitorState;
        }

        #region IMonitorHelper Members

        public void AddMonitor(Guid pkey)
        {
            // Runs before any monitor is registered, so the time-event data is in place when
            // updates for this employee arrive.
            m_monitorState.GetTimeEventData();
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddEmployeeMonitor(pkey);
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddEmployeeAdherenceMonitor(pkey);
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddShiftAdherenceMonitors(pkey);
        }

        public void RemoveMonitor(Guid pkey)
        {
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveEmployeeMonitor(pkey);
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveShiftAdherenceMonitors(pkey);
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveEmployeeAdherenceMonitor(pkey);
        }

        #endregion
    }
}

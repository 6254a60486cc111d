/*
 * Links the queue-by-period chart monitor to the application's monitor manager: AddMonitor and
 * RemoveMonitor pass the device key to the matching queue-by-period calls.
 */
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class QueueByPeriodChartMonitorHelper : ApplicationBlocksExtensions.UIProcess.RealTime.IMonitorHelper
    {
        public void AddMonitor(System.Guid pkey)
        {
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueByPeriodMonitor(pkey);
        }

        public void RemoveMonitor(System.Guid pkey)
        {
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueByPeriodMonitor(pkey);
        }
    }
}

/*
 * Links the queue-group-by-period chart monitor to the application's monitor manager, passing each
 * device key to the matching add or remove call for that monitor kind.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class QueueGroupByPeriodChartMonitorHelper : ApplicationBlocksExtensions.UIProcess.RealTime.IMonitorHelper
    {
        public void AddMonitor(System.Guid pkey)
        {
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueGroupByPeriodMonitor(pkey);
        }

        public void RemoveMonitor(System.Guid pkey)
        {
            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveQueueGroupByPeriodMonitor(pkey);
        }
    }
}

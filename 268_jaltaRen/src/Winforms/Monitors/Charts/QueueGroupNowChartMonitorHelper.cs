using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Connects a queue-group now chart to the monitor manager, keyed by the monitor's key.
    /// </summary>
    public class QueueGroupNowChartMonitorHelper : ApplicationBlocksExtensions.UIProcess.RealTime.IMonitorHelper
    {
        public void AddMonitor(System.Guid pkey)
        {
            App.MonitorManager.AddQueueGroupNowMonitor(pkey);
        }

        public void RemoveMonitor(System.Guid pkey)
        {
            App.MonitorManager.RemoveQueueGroupNowMonitor(pkey);
        }
    }
}

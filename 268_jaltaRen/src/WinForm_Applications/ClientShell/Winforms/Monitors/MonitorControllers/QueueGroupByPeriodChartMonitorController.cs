/*
 * Controls a queue-group chart of by-period statistics. QueueGroupByPeriod events from the
 * real-time client and server-time ticks from the app-wide StateUpdater are routed to the chart's
 * QueueGroupByPeriodChartMonitorState. RemoveListeners detaches the same two handlers again. Its
 * settings dialog offers the same four chart modules as the per-queue by-period chart.
 */
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Monitors.Charts;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers
{
    public class QueueGroupByPeriodChartMonitorController : ChartMonitorController
    {
        public QueueGroupByPeriodChartMonitorController(Navigator aNavigator)
            : base(aNavigator)
        {
        }

        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);
            // This is a direct cast, so any other MonitorState type throws InvalidCastException
            // instead of yielding null.
            var state = (QueueGroupByPeriodChartMonitorState) MonitorState;
            aRealTimeClient.QueueGroupByPeriod += state.ByPeriodStateChangedHandler;
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged += state.OnServerTimeElapsed;
        }

        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);
            // Unsubscribing relies on MonitorState still being the state object that was
            // subscribed; a different instance would leave the old handlers in place.
            var state = (QueueGroupByPeriodChartMonitorState) MonitorState;
            aRealTimeClient.QueueGroupByPeriod -= state.ByPeriodStateChangedHandler;
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged -= state.OnServerTimeElapsed;
        }

        protected override IList<IMonitorPersistedControl> GetChartControls()
        {
            // New module instances are created on every call, and
            // ChartMonitorController.ShowProperties binds each one to the chart state.
            return new List<IMonitorPersistedControl>
                       {
                           new Properties_ChartGeneral(),
                           new Properties_ChartTimeInterval(),
                           new Properties_ChartStatSelection(),
                           new Properties_ChartConstantLines()
                       };
        }
    }
}

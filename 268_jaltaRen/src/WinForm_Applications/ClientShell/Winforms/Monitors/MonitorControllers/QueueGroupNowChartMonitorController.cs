/*
 * Controls a live queue-group chart. The chart's QueueGroupNowChartMonitorState receives both
 * QueueGroupNow and QueueGroupTotals events from the real-time client, and RemoveListeners
 * detaches the same two handlers. Unlike the by-period charts, it does not subscribe to the
 * server-time ticks from StateUpdater.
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
    public class QueueGroupNowChartMonitorController : ChartMonitorController
    {
        public QueueGroupNowChartMonitorController(Navigator aNavigator)
            : base(aNavigator)
        {
        }


        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);
            // This is a direct cast, so a state of any other type throws InvalidCastException.
            var state = (QueueGroupNowChartMonitorState) MonitorState;
            aRealTimeClient.QueueGroupNow += state.QueueGroupNowStateChangedHandler;
            aRealTimeClient.QueueGroupTotals += state.QueueTotalStateChangeHandler;
        }

        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);
            var state = (QueueGroupNowChartMonitorState) MonitorState;
            aRealTimeClient.QueueGroupNow -= state.QueueGroupNowStateChangedHandler;
            aRealTimeClient.QueueGroupTotals -= state.QueueTotalStateChangeHandler;
        }

        protected override IList<IMonitorPersistedControl> GetChartControls()
        {
            // Three modules are built here. No time-interval module is included, unlike the
            // by-period charts.
            return new List<IMonitorPersistedControl>
                       {
                           new Properties_ChartGeneral(),
                           new Properties_ChartStatSelection(),
                           new Properties_ChartConstantLines()
                       };
        }
    }
}

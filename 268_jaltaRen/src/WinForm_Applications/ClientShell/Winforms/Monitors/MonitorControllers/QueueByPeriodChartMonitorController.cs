/*
 * Controls a per-queue chart of by-period statistics. It routes the real-time client's
 * QueueByPeriod events and the app-wide server-time ticks to the chart's
 * QueueByPeriodChartMonitorState, and detaches the same handlers when listeners are removed. Its
 * property dialog adds general, time-interval, statistic-selection and constant-line chart modules
 * after the general monitor module.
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
    public class QueueByPeriodChartMonitorController : ChartMonitorController
    {
        public QueueByPeriodChartMonitorController(Navigator aNavigator)
            : base(aNavigator)
        {
        }

        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);
            // This is a direct cast, so a MonitorState of another type throws InvalidCastException
            // here rather than becoming null.
            var state = (QueueByPeriodChartMonitorState) MonitorState;
            aRealTimeClient.QueueByPeriod += state.ByPeriodStateChangedHandler;
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged += state.OnServerTimeElapsed;
        }

        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            // Must detach the same handlers AddListeners attached. The state is read again from
            // MonitorState, so it has to be the same object that was subscribed, or the old
            // handlers stay attached.
            base.RemoveListeners(aRealTimeClient);
            var state = (QueueByPeriodChartMonitorState) MonitorState;
            aRealTimeClient.QueueByPeriod -= state.ByPeriodStateChangedHandler;
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged -= state.OnServerTimeElapsed;
        }

        protected override IList<IMonitorPersistedControl> GetChartControls()
        {
            // A fresh set of four modules is built on each call, so every dialog gets its own
            // controls.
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

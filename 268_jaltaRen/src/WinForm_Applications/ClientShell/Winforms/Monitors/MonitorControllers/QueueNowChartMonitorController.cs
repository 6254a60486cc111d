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
    /// <summary>
    /// Queue now chart (Monitor_CallCount), written after the queue-group one: live and total queue events, no time-interval page.
    /// </summary>
    public class QueueNowChartMonitorController : ChartMonitorController
    {
        public QueueNowChartMonitorController(Navigator aNavigator)
            : base(aNavigator)
        {
        }


        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);
            var state = (QueueNowChartMonitorState) MonitorState;
            // Both events update the same state, so they are added and removed as a pair.
            aRealTimeClient.QueueNow += state.QueueNowStateChangedHandler;
            aRealTimeClient.QueueTotals += state.QueueTotalStateChangeHandler;
        }

        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);
            var state = (QueueNowChartMonitorState) MonitorState;
            aRealTimeClient.QueueNow -= state.QueueNowStateChangedHandler;
            aRealTimeClient.QueueTotals -= state.QueueTotalStateChangeHandler;
        }

        protected override IList<IMonitorPersistedControl> GetChartControls()
        {
            // No time-interval page, because now data has no period.
            return new List<IMonitorPersistedControl>
                       {
                           new Properties_ChartGeneral(),
                           new Properties_ChartStatSelection(),
                           new Properties_ChartConstantLines()
                       };
        }
    }
}

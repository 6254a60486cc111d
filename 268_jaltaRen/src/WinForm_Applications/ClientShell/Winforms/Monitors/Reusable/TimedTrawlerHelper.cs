/*
 * Builds a TimedTrawler over a grid's data rows, with the given action subscribed to its windows.
 */
using System;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    public static class TimedTrawlerHelper
    {
        public static TimedTrawler CreateDataRowTrawler(this GridControl gridControl, TimeSpan interval, int trawlLength, Action<TrawlerEventArgs> trawlAction )
        {
            // Captures the caller's SynchronizationContext, so callbacks run on the UI thread only
            // when this is called from that thread. The trawler is returned unstarted.
            var timedGridRefresher = new TimedTrawler(gridControl.DataRows, interval, trawlLength, System.Threading.SynchronizationContext.Current);
            timedGridRefresher.AsTimerElapsedObservable().Subscribe(trawlAction);
            return timedGridRefresher;
        }
    }
}

/*
 * Carries the Start and End of one trawl window, copied from TrawlManager when TimedTrawler
 * publishes a tick; both values are fixed at construction.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    public class TrawlerEventArgs : EventArgs
    {
        private readonly int mStart;
        private readonly int mEnd;

        public int Start
        {
            get { return mStart; }
        }

        public int End
        {
            get { return mEnd; }
        }

        public TrawlerEventArgs(int start, int end)
        {
            mStart = start;
            mEnd = end;
        }
    }
}

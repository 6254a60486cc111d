/*
 * Tracks a moving window of Interval items over a collection whose size can change, wrapping back
 * to the start when the window runs past the end.
 */
namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    public class TrawlManager
    {
        private int mMax;
        private const int mBegin = 0;

        public TrawlManager(int max)
        {
            Start= 0;
            mMax = max;
        }

        public TrawlManager()
        {
            Start = 0;
            mMax = 0;
        }

        public int Interval { get { return _interval; } set { _interval = value; } }

        private int _interval;
        

        public int Start { get; private set; }
        public int End
        {
            get { return Start + Interval <= mMax ? Start + Interval : mMax; }
        }

        public void Next(int max)
        {
            // Start advances before it is read. From Start 0 with Interval 10 and 25 items, the
            // windows go 10 to 20, then 20 to 25, then back to 0 to 10 once Start reaches 30 and
            // exceeds 25.
            Start += Interval;
            mMax = max;
            if (Start > max)
            {
                Start = 0;
            }
        }
    }
}

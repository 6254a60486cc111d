/*
 * Holds one day's schedule: a start and end interval plus an enabled flag, all settable after
 * construction.
 */
namespace jaltaRen.Services.Collector
{
    public class ScheduleDay
    {
        public int StartTimeInterval { get; set; }
        public int EndTimeInterval { get; set; }
        public bool DayEnabled { get; set; }

        public ScheduleDay(int startInterval, int endInterval, bool dayEnabled)
        {
            StartTimeInterval = startInterval;
            EndTimeInterval = endInterval;
            DayEnabled = dayEnabled;
        }

        /// <summary>
        /// Used for logging, e.g. "[Start:8] [End:20] [Enabled:True]".
        /// </summary>
        public override string ToString()
        {
            return $@"[Start:{StartTimeInterval}] [End:{EndTimeInterval}] [Enabled:{DayEnabled}]";
        }

    }
}

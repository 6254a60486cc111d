using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// What the timebar view asks of SchedulingData.LoadedDateTimeSpans (start → end): whether a
    /// span holds a period, and where the loaded dates begin and end (DateTime.MinValue while none
    /// is loaded, the view's "not set").
    /// </summary>
    public static class LoadedDateTimeSpans
    {
        public static bool Contains(this SortedList<DateTime, DateTime> spans, DateTime start, DateTime end)
        {
            return spans.Any(span => span.Key <= start && end <= span.Value);
        }

        public static DateTime Beginning(this SortedList<DateTime, DateTime> spans)
        {
            return spans.Count == 0 ? DateTime.MinValue : spans.Keys[0];
        }

        public static DateTime End(this SortedList<DateTime, DateTime> spans)
        {
            return spans.Count == 0 ? DateTime.MinValue : spans.Values.Max();
        }
    }
}

/*
 * Buckets items of type T into fixed-length slots within a day. MinuteIntervalManager turns any
 * timestamp into a key, which is the same date with the time rounded down to a multiple of the
 * window size. It keeps one MinuteInterval per key, created on demand by GetCreateInterval and
 * only looked up by GetInterval. Each MinuteInterval holds its start, its end, its slot index
 * within the day, the entries credited to it and a dirty flag.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class MinuteInterval<T>
    {
        DateTime m_Start;
        DateTime m_End;
        List<T> m_Data;
        short m_Offset;
        bool m_Dirty;

        public MinuteInterval(DateTime Start, TimeSpan Size) : this(Start, Size, null) { }

        public MinuteInterval(DateTime Start, TimeSpan Size, List<T> Data)
        {
            if (Data == null)
                m_Data = new List<T>();
            else
                m_Data = Data;

            m_Start = Start;
            m_End = Start.Add(Size);

            TimeSpan HourSpan = TimeSpan.FromHours(Start.Hour);
            TimeSpan MinuteSpan = TimeSpan.FromMinutes(Start.Minute);
            TimeSpan TimeSlot = HourSpan.Add(MinuteSpan);

            int Minutes = Convert.ToInt32(TimeSlot.TotalMinutes);

            // The slot index is the minutes since midnight divided by the window length, with
            // seconds ignored. For example, a start of 10:45 with a 15-minute size gives 645 / 15
            // = 43.
            m_Offset = Convert.ToInt16(Minutes / Convert.ToInt16(Size.TotalMinutes));
            // Only the Data setter and the Dirty setter change this flag afterwards; Credit and
            // Clear leave it as it is.
            m_Dirty = true;
        }

        public DateTime Start { get { return m_Start; } }
        public DateTime End { get { return m_End; } }
        public short Offset { get { return m_Offset; } }
        public List<T> Data
        {
            // Returns a new list on each read, so adding to or removing from the result does not
            // change this interval's entries.
            get { return new List<T>(m_Data); }
            // Stores the given list itself rather than a copy, so later changes made through that
            // list show up here.
            set { m_Data = value; m_Dirty = true; }
        }
        public bool Dirty { get { return m_Dirty; } set { m_Dirty = value; } }


        public void Credit(T Entry) { m_Data.Add(Entry); }
        public void Clear() { m_Data.Clear(); }

        /// <summary>
        /// Equality and the hash use only start, end and offset; two intervals with different
        /// entries still compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            MinuteInterval<T> other = obj as MinuteInterval<T>;

            return other != null &&
                this.Start == other.Start &&
                this.End == other.End &&
                this.Offset == other.Offset;
        }

        public override int GetHashCode()
        {
            return Start.GetHashCode() ^ End.GetHashCode() ^ Offset.GetHashCode();
        }
    }

    public class MinuteIntervalManager<T>
    {
        
        int m_WindowSize;
        Dictionary<DateTime, MinuteInterval<T>> m_Intervals;

        public List<DateTime> IntervalsAvailable { get { return new List<DateTime>(m_Intervals.Keys); } }

        public MinuteIntervalManager(int WindowSize)
        {
            // Rejects a window that cannot tile a day evenly. For example, 15 gives 96 slots and
            // is accepted, while 7 leaves 1440 % 7 = 5 and throws.
            if (WindowSize <= 0 || ((24 * 60) % WindowSize) > 0)
                throw new ArgumentException("WindowSize has to divide 24 hours into equal whole-minute intervals. i.e. Modulus(1440, WindowSize) is always zero");

            m_WindowSize = WindowSize;

            m_Intervals = new Dictionary<DateTime, MinuteInterval<T>>();
        }

        public MinuteInterval<T> GetCreateInterval(DateTime TimeNow)
        {
            MinuteInterval<T> Interval = null;
            DateTime key = CreateIntervalKey(TimeNow);

            if (m_Intervals.ContainsKey(key))
            {
                Interval = m_Intervals[key];
            }
            else
            {
                // The key becomes the interval's Start, which lets RemoveInterval find the
                // interval again by its Start.
                Interval = new MinuteInterval<T>(key, TimeSpan.FromMinutes(m_WindowSize));

                m_Intervals.Add(key, Interval);
            }

            return Interval;
        }

        public MinuteInterval<T> GetInterval(DateTime TimeNow)
        {
            MinuteInterval<T> Interval = null;
            DateTime key = CreateIntervalKey(TimeNow);

            if (m_Intervals.ContainsKey(key))
            {
                Interval = m_Intervals[key];
            }

            return Interval;
        }

        public void RemoveInterval(MinuteInterval<T> Interval)
        {
            if (m_Intervals.ContainsKey(Interval.Start))
                m_Intervals.Remove(Interval.Start);
        }


        #region [+ Private Methods -----------------------------]

        /// <summary>
        /// Builds the slot key from the hour and minute of TimeNow only, so timestamps within one
        /// slot on the same date map to equal keys.
        /// </summary>
        private DateTime CreateIntervalKey(DateTime TimeNow)
        {
            TimeSpan HourSpan = TimeSpan.FromHours(TimeNow.Hour);
            TimeSpan MinuteSpan = TimeSpan.FromMinutes(TimeNow.Minute);
            TimeSpan TimeSlot = HourSpan.Add(MinuteSpan);

            int TotalMinutes = Convert.ToInt32(TimeSlot.TotalMinutes);
            // For example, 14:47 with a 15-minute window gives 887 minutes; 887 / 15 = 59, then 59
            // * 15 = 885, and 885 / 60 = 14.
            int Hour = Convert.ToInt32((Convert.ToInt32(TotalMinutes / m_WindowSize) * m_WindowSize) / 60);
            int Minute = 0;

            // When the window is a whole number of hours, the minute stays 0; otherwise the minute
            // is the slot start's minute past the hour, e.g. 47 becomes 45 for a 15-minute
            // window.
            if ((m_WindowSize % 60) > 0)
                Minute = (Convert.ToInt32(TotalMinutes / m_WindowSize) * m_WindowSize) % 60;

            // Seconds and fractions of a second are dropped, and the date part of TimeNow is kept.
            return new DateTime(TimeNow.Year, TimeNow.Month, TimeNow.Day, Hour, Minute, 0);
        }

        #endregion
    }
}

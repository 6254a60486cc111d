/*
 * Keeps per-device statistics in 15-minute intervals. SpectrumDataMgr holds one SpectrumData per
 * interval start and spectrum type in a string-keyed dictionary. It creates entries on demand
 * through CreateIntervalData and drops old ones in Flush, while subclasses decide how records are
 * credited. SpectrumData carries the interval's time and its index within the day, a dirty flag
 * with a change counter, and the CreditBuckets helper for cumulative bucket counts. Crediting,
 * flushing and the data itself are left to subclasses through the virtual members.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.Server.Registry;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Spectrum
{
    public abstract class SpectrumDataMgr
    {

        #region fields

        private readonly Device m_Device;

        private readonly Dictionary<string, SpectrumData> m_Data;

        #endregion

        #region properties

        public Device Device
        {
            get { return m_Device; }
        }

        public Dictionary<string, SpectrumData> Data
        {
            get { return m_Data; }
        }
        #endregion

        #region methods
        protected SpectrumDataMgr(Device device)
        {
            m_Device = device;
            m_Data = new Dictionary<string, SpectrumData>();
        }

        /// <summary>
        /// Looks up an interval without creating one, and returns null when it is absent. The key
        /// is the interval start formatted as a string, then a bar, then the type's hash code. The
        /// start has its minute rounded down to a multiple of 15 and its seconds dropped, so
        /// 10:37:20 becomes 10:30:00. This key must match GetCreateInterval's key exactly.
        /// </summary>
        public SpectrumData GetIntervalIfExists(DateTime time, SpectrumTypes type)
        {
            // round down to nearest interval
            DateTime d = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute - time.Minute % 15, 0);
            string key = string.Format("{0}|{1}", d, type.GetHashCode());
            if (m_Data.ContainsKey(key))
                return m_Data[key];
            return null;
        }

        public virtual SpectrumData CreditAgentData(EventArguments.AgentStateChangedEventArgs e)
        {
            return null;
        }

        public virtual void CreditConversation(ConvMetadata conv)
        {
        }

        public abstract SpectrumData CreditInterval(IRecord record);

        /// <summary>
        /// Builds the same key as GetIntervalIfExists and creates the interval only when it is
        /// absent. If CreateIntervalData returns null, nothing is stored and the final lookup
        /// throws KeyNotFoundException.
        /// </summary>
        public SpectrumData GetCreateInterval(DateTime time, SpectrumTypes type)
        {
            // round down to nearest interval
            DateTime d = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute - time.Minute % 15, 0);
            string key = string.Format("{0}|{1}", d, type.GetHashCode());
            if (!m_Data.ContainsKey(key))
            {
                SpectrumData data = CreateIntervalData(time, type);
                if (data != null)
                    m_Data.Add(key, data);
            }
            return m_Data[key];
        }

        /// <summary>
        /// The interval at this time of the abandoned-calls spectrum, the one an abandoned MCC
        /// chat is credited to.
        /// </summary>
        public SpectrumData GetCreateInterval(DateTime time)
        {
            return GetCreateInterval(time, SpectrumTypes.Abandoned);
        }

        /// <summary>
        /// Adds 15 minutes to reach the following interval, so 10:37 gives the 10:45 interval. Any
        /// exception, including one from the lookup or from going past DateTime.MaxValue, is logged
        /// as a warning and null is returned.
        /// </summary>
        public SpectrumData GetCreateNextInterval(DateTime time, SpectrumTypes type)
        {
            try
            {
                DateTime nextTime = time + new TimeSpan(0, 0, 15, 0);
                return GetCreateInterval(nextTime, type);
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARNING, "{0} {1}", e.Message, e.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Works like GetCreateNextInterval but goes 15 minutes earlier, so 10:37 gives the 10:15
        /// interval.
        /// </summary>
        public SpectrumData GetCreatePreviousInterval(DateTime time, SpectrumTypes type)
        {
            try
            {
                DateTime nextTime = time - new TimeSpan(0, 0, 15, 0);
                return GetCreateInterval(nextTime, type);
            }
            catch (Exception e)
            {
                Logger.Log(Level.WARNING, "{0} {1}", e.Message, e.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Calls Flush on every interval. An entry is removed when its value is null, or when its
        /// Flush returns true and its start is more than 86400 seconds (one day) before time. Keys
        /// are gathered first and removed after the loop, because a Dictionary cannot change while
        /// it is being enumerated.
        /// </summary>
        public void Flush(DateTime time)
        {
            List<string> deletes = new List<string>();
            foreach (KeyValuePair<string, SpectrumData> kvp in m_Data)
            {
                if (kvp.Value != null)
                {
                    if (kvp.Value.Flush())
                    {
                        if (1 * 60 * 60 * 24 < (time - kvp.Value.IntervalTime).TotalSeconds)
                            deletes.Add(kvp.Key);
                    }
                }
                else
                    deletes.Add(kvp.Key);
            }
            foreach (string key in deletes)
            {
                m_Data.Remove(key);
            }
        }

        /// <summary>
        /// Flushes before clearing, so every interval, recent ones included, gets its Flush call
        /// before all are dropped.
        /// </summary>
        public void ResetStats(DateTime time)
        {
            Flush(time);
            m_Data.Clear();
        }

        /// <summary>
        /// A hook for subclasses to supply their own SpectrumData type. The base creates a plain
        /// one for this manager's device.
        /// </summary>
        protected virtual SpectrumData CreateIntervalData(DateTime date, SpectrumTypes type)
        {
            return new SpectrumData(date, Device, type);
        }

        #endregion

    }

    public class SpectrumData : IData
    {

        #region fields

        private Device m_Device;

        private int m_Interval;
        private DateTime m_IntervalTime;

        private bool m_IsDirty;
        /// <summary>
        /// Starts at -1, so the first time Dirty is set true the count becomes 0.
        /// </summary>
        private long m_rtDirtyCount = -1;

        private SpectrumTypes m_SpectrumType;

        #endregion

        #region properties

        public Device Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }

        public virtual DataTypes Type
        {
            get { return DataTypes.Unknown; }
        }

        public SpectrumTypes SpectrumType
        {
            get { return m_SpectrumType; }
        }

        /// <summary>
        /// Setting true also bumps rtDirtyCount with Interlocked.Increment, wrapping through -1
        /// back to 0 after Int64.MaxValue. Setting false leaves the count unchanged.
        /// </summary>
        public bool Dirty
        {
            get { return m_IsDirty; }
            set
            {
                m_IsDirty = value;
                if (value == true)
                {
                    if (m_rtDirtyCount == Int64.MaxValue)
                        m_rtDirtyCount = -1;
                    Interlocked.Increment(ref m_rtDirtyCount);
                }
            }
        }

        /// <summary>
        /// Always true; any assigned value is discarded.
        /// </summary>
        public bool Valid
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        public long rtDirtyCount
        {
            get { return m_rtDirtyCount; }
        }

        #endregion

        #region accessors
        public DateTime IntervalTime
        {
            get { return m_IntervalTime; }
        }

        public int Interval
        {
            get { return m_Interval; }
        }

        /// <summary>
        /// Gives 1 for Sunday through 7 for Saturday, one more than the System.DayOfWeek value.
        /// </summary>
        public int DayOfWeek
        {
            get { return ((int)m_IntervalTime.DayOfWeek) + 1; }
        }
        #endregion

        #region methods

        public SpectrumData(DateTime time, Device device, SpectrumTypes type)
        {
            m_Device = device;
            // The cast to int comes before the division, so this counts whole 900-second blocks
            // since midnight. For example, 10:37:20 is 38240 s, which gives 42, in the range 0 to
            // 95.
            m_Interval = (int)time.TimeOfDay.TotalSeconds / 900;
            m_IntervalTime = new DateTime(time.Year, time.Month, time.Day, time.Hour, (time.Minute) - (time.Minute % 15), 0);
            m_SpectrumType = type;
        }

        public virtual void CreditConversation(ConvMetadata conv)
        {

        }

        public virtual bool CreditInterval(IRecord record)
        {
            return false;
        }

        public virtual bool CreditInterval(Call call)
        {
            return false;
        }

        /// <summary>
        /// Returns false when there is no device or its statistic manager has no
        /// VoiceDeviceStatStream. SpectrumDataMgr.Flush keeps such entries instead of deleting
        /// them.
        /// </summary>
        public virtual bool Flush()
        {
            if (Device == null)
                return false;
            if (Device.StatisticManager.VoiceDeviceStatStream == null)
                return false;
            return true;
        }

        protected virtual CostedData CreateCostedData(CostingCallType costedType)
        {
            return new CostedData(costedType);
        }

        /// <summary>
        /// Records actualValue in values and marks the result cumulatively. With MaxBuckets 5 and
        /// Credit returning 3, columns 4, 3 and 2 each get one. A count above MaxBuckets increments
        /// only the last column of the array.
        /// </summary>
        protected static void CreditBuckets(int[] columns, SpectrumValues values, int actualValue)
        {
            int cnt = values.Credit(actualValue);
            if (cnt > values.MaxBuckets)
            {
                columns[columns.Length - 1]++;
                return;
            }
            for (int i = values.MaxBuckets - 1; i >= (cnt - 1); i--)
            {
                columns[i]++;
            }
        }

        #endregion

    }
}

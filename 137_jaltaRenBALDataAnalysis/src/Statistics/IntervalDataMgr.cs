/*
 * Keeps one device's interval statistics in a dictionary keyed by the start of each 15-minute
 * slot, flooring any incoming time to that key. GetCreateInterval is the central path: it creates
 * a missing slot and seeds it from the slot one INTERVAL_DURATION earlier. The next and previous
 * helpers only shift the time before calling it. Flush writes dirty slots and evicts stale or null
 * ones, and ResetStats runs Flush before emptying the cache so pending data is written first.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace jaltaRen.BAL.DataAnalysis.Statistics {
    public class IntervalDataMgr {
        protected Device m_Device;
        /// <summary>
        /// Keys are floored slot starts, so every lookup must floor the same way or it will miss.
        /// </summary>
        protected Dictionary<DateTime, IntervalData> m_Data;

        public Device Device {
            get { return m_Device; }
        }

        public Dictionary<DateTime, IntervalData> Data {
            get { return m_Data; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device"></param>
        public IntervalDataMgr(Device device) {
            m_Device = device;
            m_Data = new Dictionary<DateTime, IntervalData>();
        }

        /// <summary>
        /// Retrieves the interval for the specified time, will not create one if it doesn't exist
        /// </summary>
        /// <param name="time">Time in interval</param>
        /// <returns></returns>
        public IntervalData GetInterval(DateTime time) {
            IntervalData interval = null;
            try {
                // Drops seconds and sub-second parts and rounds minutes down to a multiple of 15,
                // e.g. 10:37:20 becomes 10:30:00.
                DateTime time0 = new DateTime(time.Year, time.Month, time.Day, time.Hour, (time.Minute - (time.Minute % 15)), 0); // Floor to current interval
                
                // Lookup only: an absent slot returns null instead of being created.
                if(m_Data.ContainsKey(time0)) {
                    interval = m_Data[time0];
                }
            }
            catch(ArgumentOutOfRangeException ex) {
                Logger.Log(ex);
            }
            return interval;
        }
        
        public IntervalData GetCreateInterval(DateTime time, bool addingMonitors = false) {
            // FindRecordTime returns DateTime.MinValue for a record of neither known kind, so such
            // records yield null here instead of a slot.
            if(time == DateTime.MinValue) {
                Logger.Log(Level.WARNING, "DateTime.MinValue has been passed to the GetCreateInterval. StackTrace: {0}", Environment.StackTrace);
                return null;
            }
            try {
                DateTime time0 = new DateTime(time.Year, time.Month, time.Day, time.Hour, (time.Minute - (time.Minute % 15)), 0); // Floor to current interval
                
                if(!m_Data.ContainsKey(time0)) {
                    // The unfloored time is passed, so the new interval receives the actual event
                    // time.
                    IntervalData intervalData = CreateIntervalData(time);
                    DateTime prevTime0 = time0 - IntervalData.INTERVAL_DURATION;
                    if(intervalData != null) {
                        IntervalData intervalDataPrev = null;
                        if(m_Data.ContainsKey(prevTime0)) {
                            intervalDataPrev = m_Data[prevTime0];
                        }
                        // The flag is true only when the time lies exactly on a slot boundary,
                        // e.g. 10:30:00.000; 10:37:20 gives false. When no earlier slot is cached,
                        // null is passed as the previous interval.
                        intervalData.GetDataFromPreviousPeriod(intervalDataPrev, time.Equals(time0), addingMonitors);
                    }
                    // A null from CreateIntervalData is still stored under the key, and Flush
                    // removes it later.
                    m_Data[time0] = intervalData;
                }
                return m_Data[time0];
            }
            catch(ArgumentOutOfRangeException ex) {
                Logger.Log(ex);
                return null;
            }
        }

        public IntervalData GetCreateNextInterval(DateTime time) {
            IntervalData interval = null;
            try {

                DateTime prevTime = time + IntervalData.INTERVAL_DURATION;
                interval = GetCreateInterval(prevTime, false);
            }
            catch(Exception ex) {
                Logger.Log(Level.WARNING, "{0} {1}", ex.Message, ex.StackTrace);
            }
            return interval;
        }

        public IntervalData GetCreatePreviousInterval(DateTime time) {
            IntervalData interval = null;
            try {

                DateTime prevTime = time - IntervalData.INTERVAL_DURATION;
                interval = GetCreateInterval(prevTime, false);
            }
            catch(Exception ex) {
                Logger.Log(Level.WARNING, "{0} {1}", ex.Message, ex.StackTrace);
            }
            return interval;
        }

        public void Flush(DateTime time) {
            List<DateTime> keysToRemove = new List<DateTime>();

            foreach(var pair in m_Data) {
                if(pair.Value != null) {
                    if(pair.Value.Dirty) {
                        pair.Value.Flush();
                    }
                    // Age is measured from the interval's own IntervalTime, not from the
                    // dictionary key.
                    TimeSpan diff = (time - pair.Value.IntervalTime);
                    // Slots more than 86400 seconds (one day) older than the flush time are
                    // evicted after being flushed, e.g. a 09:00 slot flushed at 10:00 the next
                    // day.
                    if(86400d < diff.TotalSeconds) {
                        keysToRemove.Add(pair.Key);
                     }
                }
                else {
                    // Null entries are dropped without any flush.
                    keysToRemove.Add(pair.Key);
                }
            }
            // Removal happens after the loop because a Dictionary cannot be modified while it is
            // being enumerated.
            foreach(var key in keysToRemove) {
                m_Data.Remove(key);
            }
        }

        public void ResetStats(DateTime time) {
            Flush(time);
            m_Data.Clear();
        }

        /// <summary>
        /// Subclasses can override this to build a derived IntervalData type.
        /// </summary>
        protected virtual IntervalData CreateIntervalData(DateTime date) {
            return new IntervalData(date, Device);
        }

		protected static DateTime FindRecordTime(IRecord record) {
			DateTime recordTime = DateTime.MinValue;
			if(RecordHelper.IsSMDR(record)) {
				var smdr = RecordHelper.SMDRCast(record);
				recordTime = smdr.Parser.RecordTime;
			}
			else if(record is ClassificationCodeRecord) {
				recordTime = (record as ClassificationCodeRecord).StartTime;
			}
            return recordTime;
        }
    }
}

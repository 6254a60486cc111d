/*
 * Splits a device pair's statistics into time buckets keyed by the start of each quarter hour.
 * Conversations and records are routed to the bucket that matches their timestamp, and a bucket is
 * created through the overridable CreateIntervalData the first time its key is seen. Flush saves
 * every bucket and, once a bucket has saved successfully and is more than a day older than the
 * flush time, drops it from the dictionary; null entries are dropped as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    public class DeviceByDeviceIntervalMgr : DeviceByDeviceData
    {
        /// <summary>
        /// Keys are always rounded by GetCreateInterval, so there is at most one entry per quarter
        /// hour.
        /// </summary>
        Dictionary<DateTime,IDeviceByDeviceIntervalData> m_Data;

        public DeviceByDeviceIntervalMgr(Device device, Device parent) : base(device, parent)
        {            
            m_Data = new Dictionary<DateTime, IDeviceByDeviceIntervalData>();
        }

        public override bool CreditConversation(ConvMetadata record)
        {
            // The base credit runs first and its result is ignored; only the interval's result
            // decides the return value and the dirty flag.
            base.CreditConversation(record);

            bool bRet = false;

            DateTime time = record.TimeOfferedToSystem;
            IDeviceByDeviceIntervalData data = GetCreateInterval(time);
            if (data != null)
            {
                bRet = data.CreditConversation(record);
            }
            
            if(bRet)
            {
                Dirty = true;
            }
             
            return bRet;
        }

        public override bool Credit(IRecord record)
        {
            bool bRet = false;
            

            // The timestamp used for bucketing depends on the record kind: SMDR uses the record
            // time, MCC uses the answered time for queue-answered events and the record time
            // otherwise, and classification records use their start time.
            DateTime time = DateTime.MinValue;
            if (RecordHelper.IsSMDR(record))
            {
                time = RecordHelper.SMDRCast(record).Parser.RecordTime;                
            }
            else if (RecordHelper.IsMCC(record))
            {
                ALVOTORecord mccrecord = (ALVOTORecord)record;
                if (mccrecord.Parser.IsQueueAnsweredEvent)
                {
                    time = mccrecord.Parser.AnsweredTime;
                }
                else
                {
                    time = mccrecord.Parser.RecordTime;
                }
            }
            else if (record is ClassificationCodeRecord)
            {
                time = (record as ClassificationCodeRecord).StartTime;
            }
            else
            {
                // Unsupported record kinds return false before any bucket is created.
                return false;
            }
            IDeviceByDeviceIntervalData data = GetCreateInterval(time);
            if (data != null)
            {
                bRet = data.Credit(record);
            }

            if (bRet)
            {
                Dirty = true;
            }

            return bRet;
        }

        public override bool Flush(DateTime time)
        {
            List<DateTime> removeKeys = new List<DateTime>();
            foreach(KeyValuePair<DateTime,IDeviceByDeviceIntervalData> pair in m_Data)
            {
                IDeviceByDeviceIntervalData data = pair.Value;
                if (data != null)
                {
                    if(data.Flush())
                    {
                        TimeSpan dateDiff = time - data.IntervalTime;
                        /** If the distance in time from our data to the current time is greater than a day **/
                        if (dateDiff.TotalSeconds > 86400)
                        {
                            removeKeys.Add(pair.Key);
                        }
                        Dirty = false;
                    }
                }
                else
                {
                    // Null entries are dropped without a flush attempt.
                    removeKeys.Add(pair.Key);
                }
            }
            // Keys are removed after the loop because changing a Dictionary while enumerating it
            // throws InvalidOperationException.
            foreach (DateTime date in removeKeys )
            {
                m_Data.Remove(date);
            }

            // Always returns true, whatever the individual interval flushes reported.
            return true;
        }

        protected IDeviceByDeviceIntervalData GetCreateInterval(DateTime time)
        {
            // The minute is rounded down to a multiple of 15 and the seconds are dropped: 10:37:45
            // becomes 10:30:00 and 10:45:59 becomes 10:45:00.
            DateTime key = new DateTime(time.Year, time.Month, time.Day, time.Hour, (time.Minute - ((time.Minute % 15))), 00);
            
            if (!m_Data.ContainsKey(key))
            {
                IDeviceByDeviceIntervalData newData = null;
                    // The factory receives the unrounded time, while the dictionary uses the
                    // rounded key.
                    newData = CreateIntervalData(time);
                    
                if(newData != null)
                {
                    m_Data.Add(key, newData);                    
                }                
            }

            return m_Data[key];
        }

        protected virtual IDeviceByDeviceIntervalData CreateIntervalData(DateTime data)
        {
            return new DeviceByDeviceIntervalData(data,Device,ParentDevice);             
        }
    }
}

using System;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IQ
{
    /// <summary>
    /// Keeps track of the ACD and SMDR clocks for an IQ media server, spots when the day changes,
    /// and decides when to audit devices.
    /// </summary>
    class StatisticsIQMediaServer : IQMediaServer, IStatisticsMedia
    {
        public StatisticsIQMediaServer(Guid pKey, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, iD, name, deviceMgr)
        {
            m_LastACDRecordReceivedTime = DateTime.MinValue;
        }
        /// <summary>
        /// The ACD time only moves forward once a real ACD time has arrived and at least `seconds`
        /// have passed since the last successful ACD record. A gap longer than one step still
        /// advances it by only one step.
        /// </summary>
        public override void PulseTime(double seconds)
        {
            // We need this number of seconds to determine whther the time
            // changed was in relation to when the ACD Stats cycles are meant to occur
            TimeSpan diff = (DateTime.Now - m_LastACDRecordReceivedTime);
            if (ACDTime != DateTime.MinValue)
            {
                if (diff.TotalSeconds >= seconds)
                {
                    ACDTime = ACDTime.AddSeconds(seconds);
                }
            }
        }
        public override bool CreditDevice(IRecord record)
        {
            if (RecordHelper.IsIQACD(record))
            {
                CreditACD(record as IQACDRecord);
            }
            else if (RecordHelper.IsIQSMDR(record))
            {
                CreditSMDR(record as IQSMDRRecord);
            }

            return true;
        }
        protected void CreditACD(IQACDRecord record)
        {
            // Record the ACD time before we process the record.
            DateTime orgACDTime;

            // Check to see if there is a current ACD record,
            // and there is an ACD time before setting it.
            if (null != m_CurrentACDRecord && DateTime.MinValue != m_CurrentACDRecord.ACDTime)
            {
                // Use the current record's time as the bassis for comparison
                orgACDTime = m_CurrentACDRecord.ACDTime;
            }
            else
            {
                orgACDTime = ACDTime;
            }
            // Always set the current record, we want to use the
            // latest ACD record time to keep things in sync
            m_CurrentACDRecord = record;

            // Always increment the records processed since the last audit,
            // This is used to kick off the auditing after we have enough records
            m_RecordsProcessedSinceLastAudit++;

            if (ACDRecordReturnCodes.Success == record.LastError)
            {
                ACDTime = record.ACDTime;
                // Update the last time we got an ACD record ACD time
                m_LastACDRecordReceivedTime = DateTime.Now;

                // Did the ACD time change its Day, Month or Year
                if (orgACDTime.Year != ACDTime.Year ||
                    orgACDTime.Month != ACDTime.Month ||
                    orgACDTime.Day != ACDTime.Day)
                {
                    // A new day resets the record counter and the audited interval.
                    m_RecordsProcessedSinceLastAudit = 0;
                    m_LastAuditedInterval = 0;
                    ACDDateChanged();
                }
            }

            // Audits are considered every 1000 records, whether or not those records succeeded.
            if (1000 <= m_RecordsProcessedSinceLastAudit)
            {
                // Auditing Required
                // Reset the records based counter
                m_RecordsProcessedSinceLastAudit = 0;

                // Gives the number of the 15-minute interval within the day. For example, 01:30:00
                // is 5400 s, and 5400 / 900 = 6. Values run from 0 to 95.
                int iNextInterval = (int)(ACDTime.TimeOfDay.TotalSeconds / 900);

                // At most one audit per interval. Because the comparison is a strict less-than,
                // interval 0 is never audited while m_LastAuditedInterval is still 0.
                if (m_LastAuditedInterval < iNextInterval)
                {
                    // Save the current interval so we don't overdo the audits
                    m_LastAuditedInterval = iNextInterval;

                    // audit the devices
                    AuditDevices();
                }
            }
        }
        protected void CreditSMDR(IQSMDRRecord record)
        {
            // Always increment the records processed since the last audit,
            // This is used to kick off the auditing after we have enough records
            m_RecordsProcessedSinceLastAudit++;
            // Failed records still count toward the audit total but do not change SMDRTime or
            // credit any device.
            if (SMDRRecordReturnCodes.Success == record.LastError)
            {
                // Record the SMDR events current time time
                DateTime orgSMDRTime = SMDRTime;

                // Always set the SMDR Time
                SMDRTime = record.Parser.RecordGenerated;

                // Did the SMDR time change its Day, Month or Year
                if (false == (orgSMDRTime.Year == SMDRTime.Year
                    && orgSMDRTime.Month == SMDRTime.Month
                    && orgSMDRTime.Day == SMDRTime.Day)
                    )
                {
                    SMDRDateChangedForMedia();
                }

                // We have a valid SMDR record, use the various Devices
                System.Collections.Generic.List<Device> deviceList = record.GetUniqueDevicesToCredit();
                for (int index = 0; index < deviceList.Count; index++)
                {
                    deviceList[index].CreditDevice(record);
                }
            }
        }

        /// <summary>
        /// The method is empty, so a change of SMDR day has no effect right now.
        /// </summary>
        private void SMDRDateChangedForMedia() { }
        #region Internal member variables
        protected DateTime m_LastACDRecordReceivedTime;
        protected IQACDRecord m_CurrentACDRecord = null;
        protected int m_LastAuditedInterval = 0;
        protected int m_RecordsProcessedSinceLastAudit = 0;
        #endregion
    }
}

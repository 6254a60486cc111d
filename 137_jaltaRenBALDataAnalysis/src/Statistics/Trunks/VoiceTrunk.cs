/*
 * Models a voice trunk that turns SMDR records into per-period statistics and tells listeners when
 * a period's figures change. CreditDevice passes SMDR records to a VoiceTrunkIntervalDataMgr,
 * which builds and updates VoiceTrunkByPeriodData. The trunk then raises TrunkByPeriodChanged with
 * the period the manager returns. Handlers added to the trunk's event are also added to the
 * manager's event, so they hear both the manager's per-interval busy updates and the trunk's own
 * notice. The trunk also keeps a short rolling list of conference SMDR records, with a flag that
 * is set whenever one is added.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Trunks
{
    public class VoiceTrunk : Trunk
    {
        /// <summary>
        /// Capacity of the conference record list; adding beyond it drops the oldest entry.
        /// </summary>
        private const int MAX_CONF_RECORD_COUNT = 10;

        /// <summary>
        /// Subscriptions are mirrored onto m_IntervalData so handlers also receive the events the
        /// manager raises from its busy-minute updates. Init creates the manager in the
        /// constructor, so it is already in place for any subscriber.
        /// </summary>
        public event TrunkByPeriodChanged OnTrunkByPeriodChanged
        {
            add
            {
                this.onTrunkByPeriodChanged += value;
                if (this.m_IntervalData != null)
                {
                    this.m_IntervalData.OnTrunkByPeriodChanged += value;
                }
            }
            remove
            {
                this.onTrunkByPeriodChanged -= value;
                if (this.m_IntervalData != null)
                {
                    this.m_IntervalData.OnTrunkByPeriodChanged -= value;
                }
            }
        }

        private event TrunkByPeriodChanged onTrunkByPeriodChanged;

        private VoiceTrunkIntervalDataMgr m_IntervalData;
        private List<SMDRRecord> m_ConfRecordList;

        public VoiceTrunk(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            //Per Client-Side Issue: Q01732291, Fix the initialization order problem.
            this.Init();
        }
        public override bool Flush()
        {
            if (base.Flush() == false) return false;
            // Flushes the manager's intervals at the media server's current SMDR time, but only
            // after the base flush succeeds.
            this.m_IntervalData.Flush(this.StatisticManager.GetSMDRTimeByMedia(this.MediaServer.ID));
            return true;
        }

        public VoiceTrunkIntervalDataMgr IntervalData
        {
            get { return m_IntervalData; }
            // Replacing the manager does not move handlers that were already forwarded to the
            // previous one.
            set { m_IntervalData = value; }
        }

        public override bool CreditDevice(IRecord record)
        {
            // ACD records go to CreditACD, which does nothing, and SMDR records go to CreditSMDR.
            // Any other record still returns true once the base accepts it.
            if (base.CreditDevice(record) == false) return false;
            if (RecordHelper.IsACD(record))
            {
                this.CreditACD(record as IACDRecord);
            }
            else if (RecordHelper.IsSMDR(record))
            {
                this.CreditSMDR(record);
            }

            return true;
        }

        public override void ResetStats()
        {
            if (m_IntervalData != null && this.StatisticManager != null)
            {
                // Resets with the media server's ACD time, while Flush uses the SMDR time.
                this.m_IntervalData.ResetStats(this.StatisticManager.GetACDTimeByMedia(this.MediaServer.ID));
            }
        }

        private void Init()
        {
            this.m_IntervalData = new VoiceTrunkIntervalDataMgr (this);
            m_ConfRecordList = new List<SMDRRecord>(MAX_CONF_RECORD_COUNT);
        }

        private void FireTrunkByPeriodChangedEvent(VoiceTrunkByPeriodData data)
        {
            if (this.onTrunkByPeriodChanged != null && this.StatisticManager != null)
            {
                this.onTrunkByPeriodChanged(this, new TrunkByPeriodChangedEventArgs(this.StatisticManager.GetSMDRTimeByMedia(this.MediaServer.ID), this, data));
            }
        }

        private void CreditACD(IACDRecord record)
        {
            //VTrk does not use ACD records at the moment
        }

        private void CreditSMDR(IRecord record)
        {
            // CreditInterval returns null for records that fall in no counted category, such as
            // requeued or interflowed calls. In that case no trunk event is raised here, though
            // the manager may already have raised its own.
            VoiceTrunkByPeriodData data = this.m_IntervalData.CreditInterval(record);
            if (data != null)
            {
                this.FireTrunkByPeriodChangedEvent(data);
            }
        }

        internal bool NeedToCreditTrunkConfRecords
        {
            get { return m_NeedToCreditTrunkConfRecords; }
            set { m_NeedToCreditTrunkConfRecords = value; }
        }

        internal void AddTrunkConfRecord(SMDRRecord record)
        {
            if (m_ConfRecordList.Count >= MAX_CONF_RECORD_COUNT)
            {
                // The oldest record is removed first, so the list holds at most the ten most
                // recent conference records in arrival order.
                m_ConfRecordList.RemoveAt(0);
            }
            m_ConfRecordList.Add(record);
            m_NeedToCreditTrunkConfRecords = true;
        }

        /// <summary>
        /// Index 0 is the oldest retained record. A negative index is not screened and makes the
        /// List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        internal SMDRRecord GetTrunkConfRecord(int index)
        {
            //Not enough records found
            if (m_ConfRecordList.Count <= index)
                return null;

            return m_ConfRecordList[index];
        }

        internal void ClearAllTrunkConfRecords()
        {
            m_ConfRecordList.Clear();
        }

        private bool m_NeedToCreditTrunkConfRecords;
    }
}

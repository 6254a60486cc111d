/*
 * Routes records, linked calls and conversation events for one DNIS to the interval covering their
 * time, creating that interval with CreateIntervalData when needed. The record and call paths
 * return the interval only if crediting changed it.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.Sequencer;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    public class DnisIntervalDataMgr : IntervalDataMgr
    {
        /// <summary>
        /// Typed DNIS passed to every interval this manager creates.
        /// </summary>
        public StatsDNIS MyVoiceDnis { get; set; }

        #region Constructor
        public DnisIntervalDataMgr(StatsDNIS queue)
            : base(queue)
        {
            MyVoiceDnis = queue;
        }
        #endregion
        #region Methods
        #region Public
        /// <summary>
        /// Returns null if the base lookup yields an interval of another type.
        /// </summary>
        public DNISIntervalData GetCreateDNISInterval(DateTime time)
        {
            return GetCreateInterval(time, false) as DNISIntervalData;
        }

        /// <summary>
        /// ACD records are placed by the statistic manager's ACD time for the record's media and
        /// are skipped when there is no statistic manager. SMDR records are placed by their parser
        /// time, and their crediting is wrapped in AdvancedInspection start and finish calls.
        /// </summary>
        public DNISIntervalData CreditInterval(IRecord record)
        {
            bool bRtn = false;
            DNISIntervalData dnisInterval = null;
            bool watchDevice = false;

            if (RecordHelper.IsACD(record))
            {
                if (this.Device.StatisticManager != null)
                {
                    dnisInterval = GetCreateDNISInterval(this.Device.StatisticManager.GetACDTimeByMedia(record.Media.ID));
                }
            }
            else if (RecordHelper.IsSMDR(record))
            {
                ISMDRRecord SMDRRecord = RecordHelper.SMDRCast(record);
                dnisInterval = GetCreateDNISInterval(SMDRRecord.Parser.RecordTime);
                watchDevice = true;
            }

            if (dnisInterval != null)
            {
                if (watchDevice)
                {
                    Devices.Global.AdvancedInspection.CreditStarting(MyVoiceDnis, dnisInterval);
                }

                bRtn = dnisInterval.CreditInterval(record);

                if (watchDevice)
                {
                    Devices.Global.AdvancedInspection.CreditFinished(MyVoiceDnis, dnisInterval);
                }
            }

            // Null covers both no interval and an interval that credited nothing.
            return bRtn == true ? dnisInterval : null;
        }

        /// <summary>
        /// The interval is chosen from the call's first inbound record; a call whose first inbound
        /// record is not SMDR returns null.
        /// </summary>
        public DNISIntervalData CreditInterval(Call call)
        {
            bool bRtn = false;
            ISMDRRecord record = call.GetFirstInboundRecord() as ISMDRRecord;

            if (record == null)
                return null;

            DNISIntervalData dnisInterval = GetCreateDNISInterval(record.Parser.RecordTime);
            if (dnisInterval != null)
            {
                bRtn = dnisInterval.CreditInterval(call);
            }

            return bRtn == true ? dnisInterval : null;
        }

        public void CreditConversationEvent(ConvMetadata cEvent)
        {   
            // Places the event by the time it was offered to this device.
            DNISIntervalData pInterval = GetCreateDNISInterval(cEvent.GetTimeOfferedTodevice(m_Device));
            if (pInterval != null)
            {
                pInterval.CreditConversation(cEvent);
            }
        }
        #endregion


        #region Protected
        /// <summary>
        /// Factory the base manager uses to create a missing interval.
        /// </summary>
        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new DNISIntervalData(this.MyVoiceDnis, date);
        }
        #endregion
        #endregion
    }
}

using System;

using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Properties;
using jaltaRen.CallControl.Events;

namespace jaltaRen.BAL.DataAnalysis.Statistics.AccountCode
{
    /// <summary>
    ///     Call Stats that track incoming call accounts.  Credit is done through Interval
    ///     and Date. This class performs the binning to periodic information not what is
    ///     real time for the day. This is the central workhorse for all historical statistics,
    ///     capturing incoming call accounts.
    /// </summary>
    public class VoiceAccCodeIntervalDataMgr : IntervalDataMgr
    {
        #region Constructors

        /// <summary>
        ///     "Constructor for the class."
        /// </summary>
        /// <param name="accCode">
        ///     "Parent Account code device."
        /// </param>
        public VoiceAccCodeIntervalDataMgr(AccCode accCode) : base(accCode)
        {
        }

        #endregion Constructors
       
        #region CreditInterval

        /// <summary>
        ///     Credits the device with the record information on an interval basis
        /// </summary>
        /// <param name="record">Call Credit Record to apply</param>
        public IntervalData CreditInterval(IRecord record)      
        {
            // Bin time is the stat bucket this record belongs to 
            DateTime time = FindRecordTime(record);

            // Check if record should be credited.
            if (!ShouldCredit(record))
                return null;

            // utilizing the binning routine we attempt to get the interval relevant for this time        
            if (Properties.Settings.Default.AccountCodeGroupedByActivityPeriod)
            {
                // When grouping by activity period, the bin is the time of the linked call's first
                // record, so all segments land in that call's interval.
                var smdrRecordWithLinkedCall = record as ISMDRRecord;
                if (smdrRecordWithLinkedCall != null)
                {
                    time = FindRecordTime(smdrRecordWithLinkedCall.AssociatedCall.RecordList[0]);
                }
            }
            VoiceAccCodeInterval interval = GetCreateAccCodeInterval(time);
            var advInspectionRecord = record as ISMDRRecord;
            if (interval != null)
            {
                // Inspection hooks run only around SMDR records, and the start and finish calls
                // always come in pairs.
                if (advInspectionRecord != null)
                {
                    Global.AdvancedInspection.CreditStarting(Device as AccCode, interval);
                }
                interval.CreditInterval(record);
                if (advInspectionRecord != null)
                {
                    Global.AdvancedInspection.CreditFinished(Device as AccCode, interval);
                }
            }
                
            return interval;           
        }

        public void CreditConversation(ConvMetadata linkedCall)
        {
            // Only conversations on off-board media are binned here.
            if (!linkedCall.CurrentMedia.NodeType.IsOffboardMedia())
                return;

            // Binned by the time the call was offered to this device, not by when it ended.
            var interval = GetCreateAccCodeInterval(linkedCall.GetTimeOfferedTodevice(this.m_Device));

            if (interval != null)
                interval.CreditConversation(linkedCall);
        }

        /// <summary>
        ///     "Determines if the record it belongs to this Account Code device."
        /// </summary>
        /// <param name="record">
        ///     "Credit Record to check if it belongs to device."
        /// </param>
        /// <returns>
        ///     "A bool indicating to be credited or not."
        /// </returns>
        private bool ShouldCredit(IRecord record)
        {
            if (!RecordHelper.IsSMDR(record))
            {
                // Records that are not SMDR always pass this check.
                return true;
            }

            var smdrRecord = RecordHelper.SMDRCast(record);

            if (smdrRecord == null)
            {
                return false;
            }

            // Inbound calls always count. Outbound calls count when answered, or when the media
            // server is set to credit unanswered outbound calls.
            return (smdrRecord.IsOutboundCall == false) || smdrRecord.IsAnsweredOutboundCall || ((Device.MediaServer != null) && Device.MediaServer.CreditNonAnsweredOutboundCalls);
        }
        #endregion CreditInterval

        #region GetCreateAccCodeInterval
        /// <summary>
        ///     "Gets the interval for the date in the Interval Hashtable or creates
        ///     one that doesn't exist."
        /// </summary>
        /// <param name="time">
        ///     "The date time to find for."
        /// </param>
        /// <returns>
        ///     "Interval created or getted."
        /// </returns>
        public VoiceAccCodeInterval GetCreateAccCodeInterval(DateTime time)
        {
            // The cast yields null if the base returns a bin that is not a VoiceAccCodeInterval.
            return GetCreateInterval(time) as VoiceAccCodeInterval;
        }
        
        #endregion GetCreateAccCodeInterval
        
        protected override IntervalData CreateIntervalData(System.DateTime date)
        {
            return new VoiceAccCodeInterval(Device as AccCode, date);
        }
    }
}

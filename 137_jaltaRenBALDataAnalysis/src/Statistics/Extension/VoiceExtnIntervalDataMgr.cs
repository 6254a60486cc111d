/*
 * Routes each record to the voice extension interval that covers the record's time, obtained
 * through GetCreateExtnInterval, and lets that interval credit the record. For SMDR records, the
 * work is bracketed by the advanced inspection's CreditStarting and CreditFinished calls. When the
 * record's account code credits this device, the code is also counted in an interval.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Properties;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    /// <summary>
    /// Db update for this object is handled at the StatisticMgr level
    /// </summary>
    public class VoiceExtnIntervalDataMgr : ExtnIntervalDataMgr
    {
        #region Constructor
        public VoiceExtnIntervalDataMgr(VoiceExtn extn)
            : base(extn)
        {
            MyExtn = extn;
        }
        #endregion

        #region Properties

        public VoiceExtn MyExtn { get; set; }

        #endregion

        #region Public Methods

        public override ExtnInterval CreditInterval(IRecord record)
        {
            bool stateCredited = false;
            var time = IntervalDataMgr.FindRecordTime(record);
            var extnInterval = GetCreateExtnInterval(time) as VoiceExtnInterval;
            var smdrRecord = record as ISMDRRecord;
            if (extnInterval != null)
            {
                // The advanced inspection gathers information based on smdr records only
                if (smdrRecord != null)
                {
                    Devices.Global.AdvancedInspection.CreditStarting(MyExtn, extnInterval);
                }

                stateCredited = extnInterval.CreditInterval(record);
                if (smdrRecord != null)
                {
                    // With AccountCodeGroupedByActivityPeriod on, the code is counted in the
                    // interval holding the first record of the associated call, not in this
                    // record's interval. If that first record falls in an earlier interval, the
                    // earlier interval receives the count.
                    if (smdrRecord.CreditAccountCode(Device))
                    {
                        if (Properties.Settings.Default.AccountCodeGroupedByActivityPeriod)
                        {
                            time = IntervalDataMgr.FindRecordTime(smdrRecord.AssociatedCall.RecordList[0]);
                            extnInterval = GetCreateExtnInterval(time) as VoiceExtnInterval;
                        }
                        extnInterval?.PerformAccountCodeCrediting(smdrRecord);
                    }
                }

                // The advanced inspection gathers information based on smdr records only
                if (smdrRecord != null)
                {
                    Devices.Global.AdvancedInspection.CreditFinished(MyExtn, extnInterval);
                }
            }

            // Returns null when no state was credited, even if an account code was. After
            // regrouping, the returned interval is the one that received the account code.
            return stateCredited ? extnInterval : null;
        }

        #endregion

        #region Protected Methods
        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new VoiceExtnInterval(MyExtn, date);
        }
        #endregion
    }
}

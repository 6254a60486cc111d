using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Creates and looks up VoiceAgentInterval objects for one voice agent and routes records and
    /// work timers to them.
    /// </summary>
    public class VoiceAgentIntervalDataMgr : IntervalDataMgr
    {
        public VoiceAgent MyAgent { get; set; }

        public VoiceAgentIntervalDataMgr(VoiceAgent agent) : base(agent)
        {
            MyAgent = agent;
        }

        public VoiceAgentInterval GetCreateAgentInterval(DateTime time)
        {
            return GetCreateInterval(time, false) as VoiceAgentInterval;
        }

        public VoiceAgentInterval CreditInterval(IRecord record)
        {
            bool creditSuccess = false;
            DateTime recordTime = FindRecordTime(record);
            // Returns null when the record could not be credited, even if account code crediting
            // below still ran.
            VoiceAgentInterval interval = GetCreateAgentInterval(recordTime) as VoiceAgentInterval;
            ISMDRRecord smdrRecord = record as ISMDRRecord;

            if ( interval != null )
            {
                // CreditStarting and CreditFinished bracket the crediting, and CreditFinished
                // receives the interval actually used, which may have been moved.
                Devices.Global.AdvancedInspection.CreditStarting(Device as VoiceAgent, interval);

                creditSuccess = interval.CreditInterval(record);

                if ( smdrRecord != null && smdrRecord.CreditAccountCode(Device) )
                {
                    // Special consideration for Classification Codes
                    // In the 1st pass, we should account for all inbound calls - Perform normal account code crediting
                    // In the 2nd pass, all account codes are derived from Classification codes - Do nothing special here
                    if ( smdrRecord.AccountCode == null || !smdrRecord.AccountCode.IsClassificationCode )
                    {
                        // If the account has been terminated, then the calls belong to the next shift
                        // The account code timestamp which is valid for Account Code Grouped feature
                        // will take the shift flag of the credit call.
                        if ( Properties.Settings.Default.AccountCodeGroupedByActivityPeriod )
                        {
                            // The first record of the call decides the interval; durations already
                            // credited are moved there so that the account code and call
                            // statistics end up in the same interval.
                            recordTime = FindRecordTime(smdrRecord.AssociatedCall.RecordList[ 0 ]);
                            VoiceAgentInterval basedata = GetCreateAgentInterval(recordTime);
                            if ( basedata != null && (interval.IntervalTime != basedata.IntervalTime) )
                            {
                                AdjustCreditsForAccCode(basedata, interval);
                                interval = basedata;
                            }
                        }
                        if ( interval != null )
                            interval.PerformAccountCodeCrediting(smdrRecord);
                    }
                }

                Devices.Global.AdvancedInspection.CreditFinished(Device as VoiceAgent, interval);
            }
            return creditSuccess ? interval : null;
        }

        /// <summary>
        /// Manual Work Entry have a time stamp of the earliest timestamp - which will be handled
        /// properly if the interval exists
        /// </summary>
        public void CreditWorkTimer(DateTime startTime, int duration, CallDomain callDomain, AcdCallType callType)
        {
            VoiceAgentInterval interval = GetCreateAgentInterval(startTime);
            if ( interval != null )
                interval.CreditWorktimer(duration, callDomain, callType);
        }

        protected override IntervalData CreateIntervalData(DateTime date)
        {
            return new VoiceAgentInterval(MyAgent, date);
        }

        /// <summary>
        /// Moves only durations from acccodedata to basedata and zeroes the source; counts stay
        /// where they were credited.
        /// </summary>
        protected void AdjustCreditsForAccCode(VoiceAgentInterval basedata, VoiceAgentInterval acccodedata)
        {
            // Not relevant for media types outside voice (just ACD)
            basedata.ACDDuration += acccodedata.ACDDuration;
            acccodedata.ACDDuration = 0;

            // Internal / External ACD time and count are not relevant for media types outside voice
            basedata.InternalACDDuration += acccodedata.InternalACDDuration;
            acccodedata.InternalACDDuration = 0;
            basedata.ExternalACDDuration += acccodedata.ExternalACDDuration;
            acccodedata.ExternalACDDuration = 0;

            // Not relevant for media types outside voice (just ACD)
            basedata.NonACDDuration += acccodedata.NonACDDuration;
            acccodedata.NonACDDuration = 0;

            // Internal / External NON-ACD time and count are not relevant for media types outside voice
            basedata.InternalNonACDDuration += acccodedata.InternalNonACDDuration;
            acccodedata.InternalNonACDDuration = 0;
            basedata.ExternalNonACDDuration += acccodedata.ExternalNonACDDuration;
            acccodedata.ExternalNonACDDuration = 0;

            // Not relevant for media types outside voice (just ACD)
            basedata.OutDuration += acccodedata.OutDuration;
            acccodedata.OutDuration = 0;

            // Internal / External OUTBOUND count and time are not relevant for media types outside voice
            basedata.InternalOutDuration += acccodedata.InternalOutDuration;
            acccodedata.InternalOutDuration = 0;
            basedata.ExternalOutDuration += acccodedata.ExternalOutDuration;
            acccodedata.ExternalOutDuration = 0;
        }
    }
}

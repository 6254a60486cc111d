/*
 * Credits one time interval of a voice extension's statistics from call records. A classification
 * code record raises the inbound or outbound account code count. Any other record is cast to an
 * SMDR record; for extensions credited from records rather than events, it is tested in turn as an
 * ACD answer, non-ACD answer, outbound answer or abandon, then as a transfer or conference. Each
 * match adds counts and durations, split into internal and external. VoiceExtnIntervalDataMgr
 * picks the interval and calls CreditInterval, then PerformAccountCodeCrediting when the record's
 * account code credits the device.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public class VoiceExtnInterval : ExtnInterval
    {
        #region Constructor
        public VoiceExtnInterval(VoiceExtn extn, DateTime time) 
            : base(time, extn)
        {
            MyVoiceExtn = extn;
        }
        #endregion

        public VoiceExtn MyVoiceExtn { get; set; }

        #region Crediting Methods

        /// <summary>
        /// Returns true when any state was credited; the data manager uses this to decide whether
        /// to return the interval. A classification code record always returns true. The method
        /// returns false for a non-SMDR record, for a device credited from events, and for a record
        /// that fails the guard below.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            if (record is ClassificationCodeRecord)
            {
                CreditIntervalWithClassificationCode(record as ClassificationCodeRecord);
                return true;
            }
            
            bool stateCredited = false;
            // Check for Event recs
            var rec = record.SMDRCast();
            if (rec == null)
            {
                return false;
            }
            if (!Device.IsCredittingEventBased)
            {
                // Records flagged to use conversation metadata are still credited here when the
                // extension has a configured agent logged in.
                if (rec.ShouldUseConversationMetadata() == false || MyVoiceExtn.HasConfiguredAgentLoggedIn)
                {
                    int duration = 0;
                    int timeToAns = 0;
                    bool isAcd = false;
                    bool didCredit = false;
                    IMedia mediaServer = Device.DeviceManager.GetMedia(Device.MediaServer.ID);
                    // The four answer/abandon tests form one else-if chain, so a record credits at
                    // most one of them; each test fills isAcd, duration and timeToAns through ref.
                    // For example, an internal record with isAcd true, duration 120 and timeToAns
                    // 8 adds 1 to ACDCount and InternalACDCount, 8 to ACDTimeToAns, and 120 to
                    // ACDDuration and InternalACDDuration.
                    if (rec.CreditAnswerACD(Device, ref isAcd, ref duration, ref timeToAns))
                    {
                        if (isAcd)
                        {
                            ACDCount++;
                            if (rec.IsInternalCall)
                            {
                                InternalACDCount++;
                            }
                            else
                            {
                                ExternalACDCount++;
                            }
                            ACDTimeToAns = ACDTimeToAns + timeToAns;
                        }
                        ACDDuration = ACDDuration + duration;
                        if (rec.IsInternalCall)
                        {
                            InternalACDDuration = InternalACDDuration + duration;
                        }
                        else
                        {
                            ExternalACDDuration = ExternalACDDuration + duration;
                        }
                        stateCredited = true;
                        didCredit = true;
                    }
                    else if (rec.CreditAnswerNonACD(Device, ref isAcd, ref duration, ref timeToAns))
                    {
                        // Counts rise only when isAcd was set; duration and time to answer are
                        // added in every case.
                        if (isAcd)
                        {
                            NonACDCount++;
                            if (rec.IsInternalCall)
                            {
                                InternalNonACDCount++;
                            }
                            else
                            {
                                ExternalNonACDCount++;
                            }
                        }
                        NonACDDuration = NonACDDuration + duration;
                        if (rec.IsInternalCall)
                        {
                            InternalNonACDDuration = InternalNonACDDuration + duration;
                        }
                        else
                        {
                            ExternalNonACDDuration = ExternalNonACDDuration + duration;
                        }
                        NonACDTimeToAns = NonACDTimeToAns + timeToAns;
                        stateCredited = true;
                        didCredit = true;
                    }
                    else if (rec.CreditAnswerOutbound(Device, mediaServer, ref isAcd, ref duration))
                    {
                        // Outbound calls are split on IsAnsweredExternalOutboundCall rather than
                        // IsInternalCall; anything not external counts as internal.
                        if (isAcd)
                        {
                            OutCount++;
                            if (rec.IsAnsweredExternalOutboundCall)
                            {
                                ExternalOutCount++;
                            }
                            else
                            {
                                InternalOutCount++;
                            }
                        }
                        OutDuration = OutDuration + duration;
                        if (rec.IsAnsweredExternalOutboundCall)
                        {
                            ExternalOutDuration = ExternalOutDuration + duration;
                        }
                        else
                        {
                            InternalOutDuration = InternalOutDuration + duration;
                        }
                        stateCredited = true;
                        didCredit = true;
                    }
                    else if (rec.CreditAbandonned(Device, ref isAcd, ref duration))
                    {
                        // isAcd is not consulted for abandons; the returned duration accumulates
                        // into TotalTTAbd.
                        AbandonCount++;
                        TotalTTAbd = TotalTTAbd + duration;
                        stateCredited = true;
                        didCredit = true;
                    }

                    // The transfer and conference tests run separately from the chain above, so
                    // one record can credit both an answer and a transfer. Transferred-in takes
                    // precedence over transferred-out and conference. The exception is a MARKS
                    // parser record with an attendant console, which may count as both in and out.
                    if (rec.CreditTransferredIn(Device))
                    {
                        stateCredited = true;
                        TransInCount++;
                        if (ParserTypes.MARKS == rec.Parser.ParserType && rec.AttendantConsole != null)
                        {
                            if (rec.CreditTransferredOut(Device))
                            {
                                TransOutCount++;
                            }
                        }
                    }
                    else if (rec.CreditTransferredOut(Device))
                    {
                        TransOutCount++;
                        stateCredited = true;
                    }
                    else if (rec.CreditConferenced(Device))
                    {
                        ConfCount++;
                        stateCredited = true;
                    }

                    // Costing calls
                    var extn = Device as Extn;
                    if (extn != null)
                    {
                        if (extn.IsCosted)
                        {
                            // Costing runs only when one of the four answer or abandon branches
                            // credited, and it uses that branch's isAcd and duration.
                            if (didCredit)
                            {
                                CostInterval(record as CostedRecord, isAcd, duration);
                            }
                        }
                    }
                }
            }

            return stateCredited;
        }

        private void CreditIntervalWithClassificationCode(ClassificationCodeRecord classRecord)
        {
            // Inbound codes are always counted; outbound codes only when the global setting
            // credits them against agents. Anything else is ignored.
            if (classRecord.IsInboundCall)
            {
                InboundAccountCodesCount++;
            }
            else if (classRecord.IsOutboundCall && StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents)
            {
                OutboundAccountCodesCount++;
            }
        }

        /// <summary>
        /// Called by VoiceExtnIntervalDataMgr after the record's account code has been credited to
        /// the device. Inbound is read from the parser, outbound from the record itself.
        /// </summary>
        internal void PerformAccountCodeCrediting(ISMDRRecord record)
        {
            if (record.Parser.IsInboundCall)
            {
                InboundAccountCodesCount++;
            }
            else if (record.IsOutboundCall && StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents)
            {
                OutboundAccountCodesCount++;
            }
        }

        #endregion
    }
}

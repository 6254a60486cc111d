using System;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    /// <summary>
    /// Turns call-detail records and sequenced calls into voice device statistics: outbound and
    /// inbound traces, call costs and queue abandons.
    /// </summary>
    public class VoiceTrace
    {
        #region Protected CONST Fields
        /// <summary>
        /// These are the characters compared against the parser's transfer/conference flag in
        /// CalcTransConf.
        /// </summary>
        protected const char SUPERVISED_TRANSFER = 'T';

        protected const char UNSUPERVISED_TRANSFER = 'X';

        protected const char CONFERENCE_CALL = 'C';

        protected const char PATH_INTERFLOWING = 'I';

        protected const char PATH_UNAVAILABLE = 'U';
        #endregion Protected CONST Fields

        #region Private Fields
        private readonly StatisticMgr m_Stats;
        #endregion Private Fields

        #region Constructors/Destructors

        public VoiceTrace(StatisticMgr mgr)
        {
            m_Stats = mgr;
        }

        #endregion

        #region Public Methods

        /// <param name="mediaServer"></param>
        /// <param name="record"></param>
        public void AddRecord(MediaServer mediaServer, IRecord record)
        {
            // Only SMDR records are handled; other record types are dropped silently.
            if (RecordHelper.IsSMDR(record))
            {
                AddSMDRRecord(mediaServer, record);
            }
        }

        public void AddCall(jaltaRen.BAL.DataAnalysis.Sequencer.Call call)
        {
            // A call with no DNIS device, or no stat stream to send to, adds nothing; the debug
            // message only names the missing stream.
            if (call.DNISDevice != null && m_Stats.VoiceDeviceStatStream != null)
            {
                m_Stats.VoiceDeviceStatStream.UpdateDNISByCall(call);
            }
            else if (Logger.ShouldLog(Level.Debug3))
            {
                Logger.Log(Level.Debug3, "VoiceTrace - AddCall(ICall call) - No Voice Device Stat Stream, No Trace Data Flushed");
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Pushes the data contained by the added SMDR record to the voice device statistics stream.
        /// </summary>
        /// <param name="mediaServer"></param>
        /// <param name="record"></param>
        private void AddSMDRRecord(MediaServer mediaServer, IRecord record)
        {
            // Costing and abandons below are computed only after parsing succeeds and a stream
            // exists.
            ISMDRRecord smdrRecord = RecordHelper.SMDRCast(record);
            //We should not have null smdr records passed to us, but who knows.
            if (smdrRecord == null)
            {
                return;
            }
            //These records are invalid since we don't know what kind of traffic they
            //are (and therefore the contents of their calling/called party fields)
            if (!smdrRecord.Parser.IsParsedSuccessfully)
            {
                return;
            }

            if (m_Stats.VoiceDeviceStatStream != null)
            {
                //Make sure the media is valid and it supports SMDR tracing
                IMedia media = mediaServer;
                // The trace updates are conditional, but the costing and abandon steps further
                // down still run when tracing is off or the record is ignored.
                if (media != null && media.IsSMDRTraceEnabled && !smdrRecord.IgnoreForTrace)
                {
                    //
                    //These Cannot be Else If Statements ... The smdr record could be both a
                    //inward and outward record (PC<>PC internal)
                    //
                    if (smdrRecord.IsAnsweredOutboundCall || ((media.CreditNonAnsweredOutboundCalls) && smdrRecord.IsOutboundCall))
                    {
                        //When conferencing for a call, we sometimes get multiple conferenced records
                        //on the trace stream.  We don't want to apply the data from these records to
                        //our daily stats for an extension.
                        if (smdrRecord.IsExternalOutboundCall && ((smdrRecord.CallingAgent != null && !smdrRecord.CallingAgent.IsCreatedFromStream) || (smdrRecord.CallingExtn != null && !smdrRecord.CallingExtn.IsCreatedFromStream)))
                        {
                            // Only records whose calling agent or extension was not created from
                            // the stream are credited, which keeps stream-made devices out of the
                            // daily stats.
                            m_Stats.VoiceDeviceStatStream.UpdateOutboundTrace(smdrRecord, false);
                        }
                    }
                    if (smdrRecord.IsAnsweredNonACDCall || smdrRecord.IsAnsweredACDCall)
                    {
                        if ((smdrRecord.CalledAgent != null && !smdrRecord.CalledAgent.IsCreatedFromStream) || (smdrRecord.CalledExtn != null && !smdrRecord.CalledExtn.IsCreatedFromStream))
                        {
                            m_Stats.VoiceDeviceStatStream.UpdateInboundTrace(smdrRecord, false);
                        }
                    }
                }

                //Check to see if the call has costing information
                PopulateCostingInfo(mediaServer.PKey, record);

                //Calls placed into ringgroups with more than one member seem to generate multiple negative records in the SMDR stream,
                //one for each member of the ringgroup.  Use ANI to match up the negative with its positive call and 'zero' credits for
                //any negative statuses without a matching ANI.
                PopulateQueueAbandonByAni(smdrRecord);
            }
            else if (Logger.ShouldLog(Level.Debug3))
            {
                Logger.Log(Level.Debug3, "VoiceTrace - AddSMDRRecord(int mediaServerID, IRecord record) - No Voice Device Stat Stream, No Trace Data Flushed");
            }
        }

        private void PopulateCostingInfo(System.Guid mediaServerID, IRecord record)
        {
            // The record is costed only once, and IsWritten is set only when the stream reports
            // that it took the update.
            if (record.RecordType == RecordTypes.CostedRecord)
            {
                var costedRecord = record as CostedRecord;

                // Reaching here requires the record type to be CostedRecord, so the cast is
                // assumed to succeed.
                if (costedRecord.ShouldCostRecord && m_Stats.VoiceDeviceStatStream.UpdateCostingTrace(costedRecord))
                {
                    costedRecord.IsWritten = true;
                }
            }
        }

        private void PopulateQueueAbandonByAni(ISMDRRecord record)
        {
            //Require media at the minimum and the queue as we cannot do anything with the called extension.
            if (record.DigitsDialedQueue != null)
            {
                //This code is not designed to handle calling parties listed by not identified, it must have an ANI digits string.
                //Track 7 calls (internal calls to queues) are removed from this list, because other code
                //ties the abandons (or lack of abandons) to an ANI, and internal calls do not present the called party number
                if ((String.IsNullOrEmpty(record.Parser.ANIDigits) == false ||
                     (record.IsInternalCall && record.Parser.IsCallingPartyValid == true)))
                {
                    //Ring groups are bypassed here: a queue is also a ringgroup, and an unanswered ring group
                    //member would otherwise be credited as an abandon.
                    if (!record.DigitsDialedQueue.IsRingGroup)
                    {
                        bool isCallInQueue = false;
                        int secondsRinging = 0;

                        // The ref outputs are shared, so a failed CreditAbandonned call may leave
                        // values behind that CreditUnavailable then reads.
                        if (record.CreditAbandonned(record.DigitsDialedQueue, ref isCallInQueue, ref secondsRinging))
                        {
                            // A record counts only when the call actually reached the queue, not
                            // merely when it matched.
                            if (isCallInQueue)
                            {
                                m_Stats.VoiceDeviceStatStream.UpdateQueueAbandonByANI(record, false);
                            }
                        }
                        else if (record.CreditUnavailable(record.DigitsDialedQueue, ref isCallInQueue, ref secondsRinging))
                        {
                            if (isCallInQueue)
                            {
                                m_Stats.VoiceDeviceStatStream.UpdateQueueAbandonByANI(record, true);
                            }
                        }
                    }
                }
            }
        }

        #endregion Private Methods

        #region Helper Methods

        /// <summary>
        /// Maps the record's class to a numeric call type in a fixed priority: ACD, then non-ACD,
        /// then answered outbound, interflowed, requeued and unavailable; anything unmatched is 0.
        /// </summary>
        private int CalcCallType(ISMDRRecord Record)
        {
            int intCallType = 0;
            if (Record.IsACDCall)
            {
                if ((Record.IsInternalCall || Record.IsIntraSwitchInboundCall))
                {
                    ////Track 7
                    if (Record.Parser.IsAnsweredCall)
                    {
                        intCallType = 4;
                    }
                    else
                    {
                        intCallType = 5;
                    }
                }
                else
                {
                    ////Track 8
                    if (Record.Parser.IsAnsweredCall)
                    {
                        intCallType = 12;
                    }
                    else
                    {
                        intCallType = 13;
                    }
                }
            }
            else if (Record.IsNonACDCall)
            {
                if (Record.IsInternalCall || Record.IsIntraSwitchInboundCall)
                {
                    ////Track 5
                    if (Record.Parser.IsAnsweredCall)
                    {
                        intCallType = 2;
                    }
                    else
                    {
                        // An unanswered non-ACD call gives 11 whether it is internal or external.
                        intCallType = 11;
                    }
                }
                else
                {
                    ////Track 6
                    if (Record.Parser.IsAnsweredCall)
                    {
                        intCallType = 10;
                    }
                    else
                    {
                        intCallType = 11;
                    }
                }
            }
            else if (Record.IsAnsweredOutboundCall)
            {
                if (Record.IsInternalCall || Record.IsIntraSwitchOutboundCall)
                {
                    ////Track 4
                    intCallType = 1;
                }
                else if (Record.OutboundPulsedDigitsDialed.Length > 10)
                {
                    ////Track 2
                    intCallType = 17;
                }
                else
                {
                    ////Track 3
                    intCallType = 9;
                }
            }
            else if (Record.IsInterflowedCall)
            {
                if (Record.IsInternalCall)
                {
                    ////Track 11
                    intCallType = 6;
                }
                else
                {
                    ////Track 13
                    intCallType = 14;
                }
            }
            else if (Record.IsRequeuedCall)
            {
                if (Record.IsInternalCall)
                {
                    ////Track 12
                    intCallType = 7;
                }
                else
                {
                    ////Track 14
                    intCallType = 15;
                }
            }
            else if (Record.IsUnavailableCall)
            {
                if (Record.IsInternalCall)
                {
                    ////Track 10
                    intCallType = 8;
                }
                else
                {
                    ////Track 15
                    intCallType = 16;
                }
            }
            return intCallType;
        }

        /// <summary>
        /// Unknown or unrecognised flag characters map to TransConfFlag.Unknown; the result is the
        /// enum's integer value.
        /// </summary>
        private int CalcTransConf(ISMDRRecord record)
        {
            TransConfFlag TransConfFlag = TransConfFlag.Unknown;

            switch (record.Parser.TransConfFlag)
            {
                case SUPERVISED_TRANSFER:
                    TransConfFlag = TransConfFlag.SupervisedTransfer;
                    break;

                case UNSUPERVISED_TRANSFER:
                    TransConfFlag = TransConfFlag.UnSupervisedTransfer;
                    break;

                case CONFERENCE_CALL:
                    TransConfFlag = TransConfFlag.ConferenceCall;
                    break;

                case PATH_INTERFLOWING:
                    TransConfFlag = TransConfFlag.PathInterflowing;
                    break;

                case PATH_UNAVAILABLE:
                    TransConfFlag = TransConfFlag.PathUnavailable;
                    break;

                default:
                    TransConfFlag = TransConfFlag.Unknown;
                    break;
            }
            return (int)TransConfFlag;
        }

        #endregion Helper Methods
    }
}

/*
 * Turns one parsed switch call-detail record into resolved devices and a set of per-device
 * crediting flags. ProcessRecord runs once per instance: it calls PreProcessRecord and then
 * PostProcessRecord, whose ValidateRecord decides whether the record is skipped, counted as
 * informational, or analyzed. The GetDevices override maps parser fields to trunks, agents,
 * extensions, queues, agent groups, employees and subscribers through the StatisticMgr.
 * AnalyzeRecord links the record to earlier records through the RecordMatcher, then runs a fixed
 * sequence of handlers that turn individual peg-count and duration flags off or on and borrow
 * queues or agent groups from linked records. State shared between records lives on devices, such
 * as a trunk's stored conference records and an extension's TransferredToQueue, and in the
 * PreviousRecord/NextRecord chain.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;
using Trunk = jaltaRen.BAL.DataAnalysis.Devices.Trunk;

#endregion

namespace jaltaRen.BAL.DataAnalysis.Engine
{
  /// <summary>
  /// Implementation of the SX2KISMDRRecord interface.
  /// </summary>
    public class SX2KSMDRRecord : SMDRRecord
    {
        #region SX2K Variables

        /// <summary>
        /// Holds the result of the latest
        /// DigitsDialedIsValidQueueDialableButCallIsNotGoingToThatQueue call.
        /// CheckPrimaryQueueIfAgentIsOnSecondaryOrBackupMedia reads it after device lookup to
        /// decide whether to repeat the digits-dialed search across all media servers. It starts
        /// false and no other method writes it.
        /// </summary>
        private bool m_queueDialableIsNotAQueue;
        /// <summary>
        /// Fixed in the constructor. ValidateRecord returns false as soon as it is true, before any
        /// informational flag or device crediting is set, so a repeated raw line makes
        /// PostProcessRecord report failure.
        /// </summary>
        private bool m_IsDuplicateRecord;

        #endregion SX2K Variables

        /// <summary>
        /// Constructor for parsing an SMDR record file.
        /// </summary>
        /// <param name="mediaServer">The media server the SMDR record applies to</param>
        /// <param name="deviceMgr">Storage for device data related to the SMDR record</param>
        /// <param name="callSequencer">Groups multiple SMDR records </param>
        /// <param name="parser">The SMDR record that has been parsed</param>
        /// <param name="lastProcessedRecord">The last raw record processed, used to detect duplicates</param>
        public SX2KSMDRRecord(MediaServer mediaServer, StatisticMgr deviceMgr,ICallSequencer callSequencer,
                              ISMDRParser parser,string lastProcessedRecord)
        {

            // The dependencies are stored before Init runs and before the ANIFormatter is built,
            // so both see a fully wired record.
            Media = mediaServer;
            DeviceMgr = deviceMgr;
            CallSequencer = callSequencer;
            Parser = parser;
            mIsIVRCallSegment = false;
            
            // A null media server is accepted here: the cluster ID becomes an empty string and the
            // node-type flag false. Later lookups in this class read Media.ID directly.
            if (null != mediaServer)
            {
                clusterID = mediaServer.ClusterID;
                // The flag is true only for that one node type. SetPreviousRecord uses it to add a
                // lookup by call ID with an empty media key, and
                // CheckPrimaryQueueIfAgentIsOnSecondaryOrBackupMedia uses it to compare an agent's
                // active media with its home media.
                IsCallator5000 = (mediaServer.NodeType == NodeTypes.Callator5000);
            }
            else
            {
                clusterID = string.Empty;
                IsCallator5000 = false;
            }

            // The three crediting options start off. Within this class, only CreditTransCallsAsACD
            // is read, in the unsupervised-transfer correction that copies the queue from the
            // previous record.
            CreditTransCallsAsACD = false;
            CreditExtendedTTAForQueue = false;
            CreditInternalAnsByNonAgentAsInterflow = false;
            // The duplicate test is an exact, case-sensitive string comparison of this raw record
            // with the raw record processed just before it. Example: two identical lines in a row
            // give true for the second one, which ValidateRecord then rejects.
            m_IsDuplicateRecord = (parser.Record == lastProcessedRecord);
            UseAdvancedSubscriberPlan
                = false;

            // ResetRecord calls this same Init, so the constructor and a reset start from the same
            // per-pass state.
            Init();

            // The formatter receives this record and the device manager; GetANI later asks it for
            // the ANI digit device.
            ANIFormatter = new ANIFormatter(this, deviceMgr);
        }

        /// <summary>
        /// True if this record is the same as the last processed record.
        /// </summary>
        public bool IsDuplicateRecord
        {
            // Read-only view of the flag fixed in the constructor; nothing in this class changes
            // it afterwards.
            get { return m_IsDuplicateRecord; }
        }

        /// <summary>
        /// Reset the record as if it was read the first time.
        /// </summary>
      public override void ResetRecord()
      {
         // Reruns the same Init the constructor called; the constructor-only fields, such as the
         // duplicate flag and the cluster ID, are not assigned here.
         Init();
      }

      /// <summary>
      /// Manipulate the parsed SMDR record and fill out device data with data for this SMDR record.
      /// </summary>
      /// <returns>True if parsing is successful, false otherwise</returns>
      public override bool ProcessRecord()
      {
            bool bSuccess;
            // Guard: a record is processed at most once per instance, and a second call returns
            // false without rerunning anything.
            if (Processed)
            {
                return false;
            }
            // The && short-circuits, so validation and analysis in PostProcessRecord run only when
            // PreProcessRecord returns true. Processed is set even when either step fails, so
            // calling again does not retry a failed record.
            bSuccess = (PreProcessRecord() && PostProcessRecord());
            Processed = true;
            return bSuccess;
      }

        /// <summary>
        /// True if this record has been parsed.
        /// </summary>
        protected bool Processed { get; set; }

        /// <summary>
        /// Parses record into associated devices and fixes polarity on all objects - adds each device.
        /// </summary>
        /// <returns>True if success, false otherwise</returns>
        public override bool PostProcessRecord()
      {
          // Failure is the default. Only a record that passes ValidateRecord is analyzed and
          // marked Success.
          m_LastError = SMDRRecordReturnCodes.Failure;
          if (ValidateRecord())
          {
              AnalyzeRecord();
              m_LastError = SMDRRecordReturnCodes.Success;
          }

          //informational records count as successfully processed
          if (IsInformationalRecord) m_LastError = SMDRRecordReturnCodes.Success;
          // Informational records reach here as Success even though ValidateRecord returned false
          // for them. They therefore count as processed while AnalyzeRecord never ran for them.
          return m_LastError == SMDRRecordReturnCodes.Success ? true : false;
      }

      /// <summary>
      /// Adjust the original time stamp on the SMDR record by the timespan provided as the parameter.
      /// </summary>
      /// <param name="ts">Amount of time to adjust the original timestamp</param>
      public override void AdjustTime(TimeSpan ts)
      {
          ((SX2KSMDRParser)Parser).AdjustTime(ts);
      }

      /// <summary>
      /// Device information for the rate pattern from this record. This rate information is used to totall all of the
      /// costs for all calls.
      /// </summary>
      public override CallAccounting.CostedRecord CostedRecord { get; set; }

      /// <summary>
      /// Determine if this record should use the conversation metadata during a stop event. This method will look at all records for the
      /// outbound call to determine if any of them had a ring group dialed.
      /// </summary>
      /// <returns>Whether to utilize conversation metadata when processing the stop event for this record</returns>
      public override bool ShouldUseConversationMetadata()
      {
          // A true result from the base class is kept as it is. Otherwise, the loop scans every
          // record of the associated call and switches to true as soon as one has a digits-dialed
          // queue that is a ring group. Example: an outbound segment with no ring group of its
          // own, whose earlier segment dialed a ring group, returns true. With no associated call
          // or record list, the base result is returned.
          bool baseShouldUseConversationMetadata = base.ShouldUseConversationMetadata();
          if (baseShouldUseConversationMetadata == false)
          {
              bool outboundCallWithRingGroup = false;
              if (AssociatedCall != null && AssociatedCall.RecordList != null)
              {
                  foreach (ISMDRRecord record in AssociatedCall.RecordList)
                  {
                      if (record.DigitsDialedQueue != null && record.DigitsDialedQueue.IsRingGroup)
                      {
                          outboundCallWithRingGroup = true;
                          break;
                      }
                  }
              }
              if (outboundCallWithRingGroup == true)
              {
                  baseShouldUseConversationMetadata = true;
              }
          }
          return baseShouldUseConversationMetadata;
      }

        #region SX2K Methods

        /// <summary>
        /// Use the advanced subscriber plan.
        /// </summary>
        /// <param name="use">Whether to use the advanced subscriber plan</param>
        public void SetUseAdvancedSubscriberPlan(bool use)
        {
            UseAdvancedSubscriberPlan
                = use;
        }

        /// <summary>
        /// Set the calling party.
        /// </summary>
        /// <param name="device">The calling party</param>
        public void SetCallingParty(Device device)
        {
            CallingParty = device;
        }

        /// <summary>
        /// Set the calling party subscriber.
        /// </summary>
        /// <param name="device">The calling party subscriber</param>
        public void SetCallingSubscriber(Subscriber device)
        {
            CallingSubscriber = device;
        }

        #endregion SX2K Methods

#region Private Methods
        /// <summary>
        /// Determines if the SMDR record is OK to process.
        /// </summary>
        /// <returns>False if there is an issue, true otherwise</returns>
        protected bool ValidateRecord()
        {
            // set the flag that says we haven't credited the calling trunk towards a call anywhere in the code
            m_AlreadyCreditedCallingTrunk = false;

            //if the parser is not sucessful then we want to count that as a record, but ignore it
            if (SMDRParserErrors.NoError != Parser.LastError) return false;
            // Duplicates and route-optimized records stop here, ahead of every device side effect
            // further down in this method.
            if (m_IsDuplicateRecord) return false;
            if (IsRouteOptimizedCall) return false;
            // Trunk-to-trunk records with completion flag 'B' are skipped only when unanswered; an
            // answered trunk-to-trunk record with the same flag continues.
            if ((Parser.CallCompletionFlag == 'B') && (Parser.IsCallingPartyTrunk && Parser.IsCalledPartyTrunk) && !Parser.IsAnsweredCall) return false;

            //Handle special case for ip-pbx and if third party is ip-pbx and it is an inbound call ignore the record


#region Dorretor Special Case
            if (Statistics.GlobalStats.StatisticGlobal.Settings.EnableSepcialIPTrunkHandlingForTransferedCalls &&
              IsOutboundCall && Parser.IsCalledPartyIPTrunk && CallSequencer != null)
            {
                // Setting-gated case for outbound calls to an IP trunk. The previous record for
                // the called trunk is fetched through the matcher, and this record is not
                // processed when that record was an inbound, transferred call whose third party
                // was also an IP trunk. The cast means the matcher must hand back instances of
                // this class for that key.
                SX2KSMDRRecord previousRecord = (SX2KSMDRRecord)GetLastRecord(Media.ID, CalledParty.ID);

                if (previousRecord != null &&
                    previousRecord.Parser.IsInboundCall &&
                    previousRecord.IsTransferedCall &&
                    previousRecord.Parser.IsThirdPartyIPTrunk)
                    return false;
            }

#endregion Dorretor Special Case

            //if the record is of a type we want to count as a record processed, but we don't want to process the record,
            //then we return false here - these records are informational only and not needed to process - they may help
            //the call sequencer in organizing the records though.
            SetIsInformationalRecord();

            // Both setters run only after the early rejections above, so rejected records never
            // reach them. The informational flag must be set before the next line reads it.
            SetCallatorTransferMissingTTA();

            // Informational records return false here; PostProcessRecord then reports them as
            // Success without calling AnalyzeRecord.
            if (IsInformationalRecord) return false;

            // Setting-gated extended transfer/conference handling. The first block covers internal
            // transfers or conferences whose third party is a trunk. The second block replays or
            // credits stored conference records when a trunk conferences an ACD call. The later
            // branches adjust agent durations for conferences or transfers out to trunks.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.IsTransConfExtendedCalculations)
            {
                if (IsInternalCall && IsTransferedConferencedCall && Parser.IsThirdPartyTrunk)
                {
                    // The third trunk keeps this record only when the called side resolves to an
                    // agent, either directly or through the called extension's agent at the record
                    // time. A later ACD conference record from that trunk replays the stored
                    // records.
                    VoiceTrunk thirdTrunk = ThirdTrunk as VoiceTrunk;
                    if (thirdTrunk != null)
                    {
                        if (IsACDCall)
                        {
                            var agent = CalledAgent;
                            if (agent == null)
                            {
                                var extn = CalledExtn as VoiceExtn;
                                if (extn != null) agent = extn.GetAssocAgent(Parser.RecordTime);
                            }
                            if (agent != null)
                            {
                                thirdTrunk.AddTrunkConfRecord(this);
                                if (CallSequencer != null)
                                {
                                    // Having been stored, this record itself stops here when the
                                    // trunk's previous record is an inbound continuing call whose
                                    // calling party is this record's third party. It waits for the
                                    // trunk's conference record instead.
                                    ISMDRRecord lr = GetLastRecord(Media.ID, thirdTrunk.ID);
                                    if (lr != null && lr.Parser.IsInboundCall && lr.IsContinuingCall && lr.CallingParty == ThirdParty)
                                        return false;
                                }
                            }
                        }
                        else if (Statistics.GlobalStats.StatisticGlobal.Settings.IgnoreSMDRInfoRecordsForInternalInboundTransferToTrunk)
                        {
                            // Setting-gated: non-ACD internal transfers to a trunk are dropped
                            // when the parser marked them inbound and parsed successfully.
                            if (Parser.IsParsedSuccessfully && Parser.IsInboundCall)
                                return false;
                        }
                    }
                }
                //start analyzing/enabling trunk conferencing:                               
                if (Parser.IsCallingPartyTrunk && IsACDCall && Parser.TransConfFlag == 'C' && Parser.IsThirdPartyValid)
                {
                    // This branch applies to an ACD call from a calling trunk that carries the 'C'
                    // transfer/conference flag and a valid third party.
                    VoiceTrunk callingVoiceTrunk = CallingTrunk as VoiceTrunk;
                    if (callingVoiceTrunk != null)
                    {
                        //do crediting here
                        if (callingVoiceTrunk.NeedToCreditTrunkConfRecords)
                        {
                            // Replays up to ten stored conference records, at indexes 0 through 9,
                            // and stops at the first empty slot. Each record whose called side
                            // resolves to an agent is adjusted, has its third party cleared, and
                            // is run through ProcessRecord. Only records for which ProcessRecord
                            // returns true are handed to the sequencer.
                            for (int i = 0; i < 10; i++)
                            {
                                SMDRRecord cr = callingVoiceTrunk.GetTrunkConfRecord(i);
                                if (null == cr) break;

                                VoiceAgent agent = cr.CalledAgent as VoiceAgent;
                                if (agent == null && cr.CalledAgent == null)
                                {
                                    VoiceExtn calledExtn = cr.CalledExtn as VoiceExtn;
                                    if (calledExtn != null)
                                    {
                                        agent = calledExtn.GetAssocAgent(cr.Parser.RecordTime) as VoiceAgent;
                                    }

                                }
                                if (agent != null)
                                {
                                    SX2KSMDRRecord smdr = cr as SX2KSMDRRecord;
                                    if (smdr != null)
                                    {
                                        smdr.ModifySMDRBasedOnContinuingCallWithAccountCode(agent);
                                        cr.ClearThirdParty();
                                        if (smdr.ProcessRecord()) CallSequencer.ProcessNewRecord(smdr);
                                    }
                                }
                            }

                            // Clearing the flag means the stored records are replayed once per
                            // time the trunk sets it again.
                            callingVoiceTrunk.NeedToCreditTrunkConfRecords = false;
                        }

                        // The hold/retrieve test comes after the replay, so stored records are
                        // still credited even when this record itself is dropped.
                        if (DoesRecordLookLikeHoldRetrieve())
                        {
                            //we have a consultation call that was held/retrieved - we don't need to credit any calling device 
                            //and we shouldn't credit the called party, but we should credit the total time.
                            return false;
                        }
                        //if the called party is an agent, then the calling trunk will be credited based on that agent call
                        VoiceAgent ca = CalledAgent as VoiceAgent;
                        // Agent resolution matches the replay loop: the called agent first, and
                        // only when CalledAgent is null, the called extension's agent at the
                        // record time. A non-voice CalledAgent gets no fallback.
                        if (ca == null && CalledAgent == null)
                        {
                            VoiceExtn calledVoiceExtension = CalledExtn as VoiceExtn;
                            if (calledVoiceExtension != null)
                            {
                                ca = calledVoiceExtension.GetAssocAgent(Parser.RecordTime) as VoiceAgent;
                            }
                        }
                        if (ca != null)
                        {
                            // Crediting the calling trunk here sets m_AlreadyCreditedCallingTrunk,
                            // which this method reset to false at its start, so the flag describes
                            // only this pass.
                            callingVoiceTrunk.CreditDevice(this);
                            m_AlreadyCreditedCallingTrunk = true;

                            ModifySMDRBasedOnContinuingCallWithAccountCode(ca);

                            //now get the trunk conference record and copy the DigitsDialedQueue and AnsweringAgentGrp to this record
                            for (int i = 0; i < 10; i++)
                            {
                                SMDRRecord cr = callingVoiceTrunk.GetTrunkConfRecord(i);
                                if (null == cr) break;

                                Agent aca = cr.CalledAgent as VoiceAgent;
                                if (aca == null && cr.CalledAgent == null)
                                {
                                    VoiceExtn calledVoiceExtension = cr.CalledExtn as VoiceExtn;
                                    if (calledVoiceExtension != null)
                                    {
                                        aca = calledVoiceExtension.GetAssocAgent(cr.Parser.RecordTime) as VoiceAgent;
                                    }
                                }

                                if (aca == ca)
                                {
                                    DigitsDialedQueue = cr.DigitsDialedQueue;
                                    AnsweringAgentGrp = cr.AnsweringAgentGrp;
                                    break;
                                }
                            }
                        }
                    }
                }
                //Peg the call duration and talk time on the agent reporting, for the acd calls
                //that the agent has conferenced to the trunk at the end of the call.
                else if (AgentConferencesCallToTrunk())
                {
                    // An agent who conferenced an ACD call to a trunk with no third party gets the
                    // record's durations added to the agent's ACD call.
                    VoiceAgent agent = CallingAgent as VoiceAgent;
                    if (agent != null) agent.UpdateDurationFromACDRTCallComplete(this);
                }
                else if (Statistics.GlobalStats.StatisticGlobal.Settings.ModifyTransferDurationsWithACD)
                {
                    // Setting-gated: when the media server sees an agent transfer to a trunk, the
                    // called agent's durations are updated with the extra true argument.
                    if (VoiceMediaServer.AgentTransfersCallToTrunk(this))
                    {
                        VoiceAgent agent = CalledAgent as VoiceAgent;
                        if (agent != null) agent.UpdateDurationFromACDRTCallComplete(this, true);
                    }
                }
            }

            // Setting-gated filter for short internal abandons. The record is dropped when its
            // duration is at most the queue's short-abandon threshold, or at most 6 seconds in any
            // case. Example: threshold 10 and duration 8 gives dropped; no queue and duration 7
            // gives kept; duration 6 is always dropped.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.IgnoreShortInternalAbandoned &&
                IsAbandonedCall &&
                IsInternalCall)
            {
                Queue queue = DigitsDialedQueue;
                if ((null != queue && Parser.CallDurationTotalSecs <= queue.ShortAbdn) || Parser.CallDurationTotalSecs <= 6)
                    return false;
            }

            // A zero-length internal call from a party to itself with no third party carries
            // nothing to credit.
            if (IsInternalCall && 
                Parser.CallDurationTotalSecs == 0 && 
                Parser.CallingParty == Parser.CalledParty &&
                !Parser.IsThirdPartyValid) return false;

            // An internal abandoned speed call to a queue is dropped when the linked previous
            // record was a transferred speed call from a different calling party.
            if (IsInternalCall && IsSpeedCall && IsAbandonedCall && DigitsDialedQueue != null &&
                PreviousRecord != null && PreviousRecord.IsSpeedCall && PreviousRecord.IsTransferedCall && PreviousRecord.CallingParty != CallingParty)
                return false;

            if (Statistics.GlobalStats.StatisticGlobal.Settings.HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered)
            {
                // Setting-gated treatment of internal, unanswered queue calls as answered. The
                // answering group text is matched as a substring of each digits-dialed part.
                // Example: group "12" matches the part "P3412".
                string ansAgtGrp = Parser.AnsweringAgentGrp;
                if (IsInternalCallToTheQueueFromValidParty(ansAgtGrp))
                {
                    // When the call hunted the group, found an available agent and has no third
                    // party, the record is only registered with the matcher so a later record can
                    // find it. It is not credited itself.
                    if (DigitsDialedHasHuntedAgentGroupAndFoundAnAvailableAgent(ansAgtGrp))
                    {
                        RecordMatcher.AddRecord(this);
                        return false;
                    }
                    // With two or more parts, a valid third party, no interflow or requeue, and
                    // the group present in the digits, the matcher is asked for the caller's
                    // previous record and this record stops.
                    if (Parser.DigitsDialedParsed.Length >= 2 &&
                        Parser.IsThirdPartyValid &&
                        !IsInterflowedCall &&
                        !IsRequeuedCall &&
                        Array.FindAll(Parser.DigitsDialedParsed, agtGrp => agtGrp.Contains(ansAgtGrp)).Length > 0)
                    {
                        RecordMatcher.PreviousRecord(this, DeviceHelper.MakeKey(Media.ID, Parser.CallingParty));
                        return false;
                    }
                }
                else if (IsOutboundCall && Parser.IsDigitsDialedValid && Parser.DigitsDialedParsed != null && Parser.DigitsDialedParsed.Length > 1)
                {
                    ISMDRRecord callerRecord = RecordMatcher.PreviousRecord(this, DeviceHelper.MakeKey(Media.ID, Parser.CallingParty));
                    if (callerRecord != null &&
                        !callerRecord.Parser.IsAnsweredCall &&
                        callerRecord.Parser.IsInboundCall &&
                        callerRecord.IsInternalCall &&
                        callerRecord.Parser.DoesDigitsDialedContainQueueReporting &&
                        !string.IsNullOrEmpty(callerRecord.Parser.AnsweringAgentGrp) &&
                        callerRecord.Parser.IsCallingPartyValid &&
                        callerRecord.Parser.CallingParty == Parser.CallingParty &&
                        callerRecord.DigitsDialedQueue != null)
                    {
                        string lastPartOfDigitsDialed = Parser.DigitsDialedParsed[Parser.DigitsDialedParsed.Length-1];
                        if (!string.IsNullOrEmpty(lastPartOfDigitsDialed))
                        {
                            foreach (AgentGrp agentGrp in callerRecord.DigitsDialedQueue.AgentGrps.Values)
                            {
                                if (agentGrp != null && lastPartOfDigitsDialed.EndsWith(agentGrp.Dialable))
                                {
                                    DigitsDialedQueue = callerRecord.DigitsDialedQueue;
                                    QueuePegCount = false;
                                    // Time to answer becomes the earlier record's whole duration:
                                    // for example, an earlier abandoned record of 25 seconds gives
                                    // 25 here. A blank call duration instead marks the time to
                                    // answer as unknown, with "***" and -1.
                                    bool isCallDurationBlank = Parser.IsCallDurationBlank;
                                    if (!isCallDurationBlank)
                                    {
                                        Parser.TimeToAnswer = "000";
                                        Parser.TimeToAnswerSecs = callerRecord.Parser.CallDurationTotalSecs;
                                    }
                                    else
                                    {
                                        Parser.TimeToAnswer = "***";
                                        Parser.TimeToAnswerSecs = -1;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Every check passed, so PostProcessRecord goes on to AnalyzeRecord.
            return true;
        }

        /// <summary>
        /// True when at least three parts were dialed, there is no third party, and some part
        /// contains the answering group text. ValidateRecord treats this as the group having found
        /// an available agent.
        /// </summary>
        private bool DigitsDialedHasHuntedAgentGroupAndFoundAnAvailableAgent(string ansAgtGrp)
        {
            return (Parser.DigitsDialedParsed.Length >= 3 &&
                    !Parser.IsThirdPartyValid &&
                    Array.FindAll(Parser.DigitsDialedParsed, agtGrp => agtGrp.Contains(ansAgtGrp)).Length > 0);
        }

        /// <summary>
        /// Every condition must hold: unanswered, inbound, internal, queue reporting in the digits,
        /// a non-empty answering group and a valid calling party. A null or empty group string
        /// gives false.
        /// </summary>
        private bool IsInternalCallToTheQueueFromValidParty(string ansAgtGrp)
        {
            return !Parser.IsAnsweredCall &&
                    Parser.IsInboundCall &&
                    IsInternalCall &&
                    Parser.DoesDigitsDialedContainQueueReporting &&
                    !string.IsNullOrEmpty(ansAgtGrp) &&
                    Parser.IsCallingPartyValid;
        }

        /// <summary>
        /// For internal transfers to a third-party trunk, clears every peg except the calling one
        /// in two cases. The first case has no prior record on that trunk, a supervised transfer,
        /// and either an attendant console or auto attendant as caller, or a called agent or
        /// extension whose overriding state is ACD-to-queue, hold, non-ACD-to-queue,
        /// outbound-to-queue or talk. The second case is a trunk whose last record is an inbound
        /// continuing call from this record's third party. AnalyzeRecord runs this before
        /// SetPreviousRecord adds this record to the matcher.
        /// </summary>
        private void PegOnlyCallingPartyOnInternalThirdPartyTransferOut()
        {
            if (!IsInternalCall) return;
            if (!IsTransferedCall) return;
            if (ThirdParty == null) return;
            if (!Parser.IsThirdPartyTrunk) return;
            // In on-demand summarize mode, voice-mail callback records keep all their pegs.
            if (Global.IsOnDemandSummarizeMode && IsVWMCallback) return;

            ISMDRRecord possibleLastRecord = GetLastRecord(Media.ID, ThirdParty.ID);
            if (possibleLastRecord == null && IsSupervisedTransferedCall && Parser.IsThirdPartyTrunk)
            {
                bool performClear = false;
                if (Parser.IsCallingPartyValid)
                {
                    if (Media != null &&
                        (Media.GetAttendantConsole(Parser.CallingParty) != null || Media.GetAutoAttendant(Parser.CallingParty) != null))
                    {
                        performClear = true;
                    }
                }
                if (performClear == false)
                {
                    // Unknown is the starting state, so when neither the called agent nor the
                    // called extension is a voice device, none of the state tests below match.
                    AgentStates overridingState = AgentStates.Unknown;
                    if (CalledAgent is VoiceAgent)
                    {
                        VoiceAgent vag = CalledAgent as VoiceAgent;
                        overridingState = vag.GetOverridingState();
                    }
                    else if (CalledExtn is VoiceExtn)
                    {
                        VoiceExtn vex = CalledExtn as VoiceExtn;
                        overridingState = vex.GetOverridingState();
                    }

                    if (AgentStateHelper.IsACDToQueue(overridingState) ||
                        AgentStateHelper.IsHoldState(overridingState) ||
                        AgentStateHelper.IsNonACDToQueue(overridingState) ||
                        AgentStateHelper.IsOutboundToQueue(overridingState) ||
                        AgentStateHelper.IsTalkState(overridingState))
                    {
                        performClear = true;
                    }
                }
                if (performClear == true)
                {
                    ClearPegCountsExceptForCallingParty();
                    return;
                }
            }

            if (possibleLastRecord == null) return;
            if (!possibleLastRecord.Parser.IsInboundCall || !possibleLastRecord.IsContinuingCall) return;

            if (ThirdParty != possibleLastRecord.CallingParty) return;

            ClearPegCountsExceptForCallingParty();
        }

        /// <summary>
        /// Calling peg count and calling duration are left as they are. The extra flag records that
        /// this internal call was reduced to its calling party.
        /// </summary>
        private void ClearPegCountsExceptForCallingParty()
        {
            CalledPegCount = false;
            ThirdPegCount = false;
            ANIPegCount = false;
            DNISPegCount = false;
            AccCodePegCount = false;
            QueuePegCount = false;
            AgentGrpPegCount = false;
            ConferencePeg = false;
            TransferPegCount = false;
            IsInternalCallForSupervisedTransferringToCalledPartyFromTrunk = true;
        }

        /// <summary>
        /// A valid account code with zero time to answer marks a continuation segment. Then every
        /// party peg except the account code is turned off and the duration is forced to one
        /// second. Otherwise, the agent's ACD durations are updated from this record. Example: a
        /// code entered mid-call with TTA 0 gives duration 1 and no calling or called peg.
        /// </summary>
        private void ModifySMDRBasedOnContinuingCallWithAccountCode(VoiceAgent agent)
        {
            if (Parser.IsAccCodeValid &&
                Parser.TimeToAnswerSecs == 0)
            {
                CallingPegCount = false;
                CalledPegCount = false;
                ThirdPegCount = false;
                ANIPegCount = false;
                DNISPegCount = false;
                QueuePegCount = false;
                Parser.SetCallDuration(1);

            }
            else
            {
                agent.UpdateDurationFromACDRTCallComplete(this);
            }
        }

        /// <summary>
        /// All four must hold: a calling agent, the 'C' flag, a trunk as called party, and no
        /// resolved third party.
        /// </summary>
        private bool AgentConferencesCallToTrunk()
        {
            if (CallingAgent == null) return false;

            if (Parser.TransConfFlag != 'C') return false;
            if (!(CalledParty is Trunk)) return false;
            if (ThirdParty != null) return false;

            return true;
        }

        /// <summary>
        /// Does the record look like a hold or retreive call?
        /// </summary>
        /// <returns>True if the call looks like a hold or retrieve, false otherwise.</returns>
        private bool DoesRecordLookLikeHoldRetrieve()
        {
            // Zero time to answer, a third party that is not an IP trunk, and either no valid
            // third party or a third party equal to the called or calling party. Example: TTA 0
            // with third party equal to the called party gives true.
            return ((Parser.TimeToAnswerSecs == 0) &&
                    !Parser.IsThirdPartyIPTrunk &&
                    (!Parser.IsThirdPartyValid ||
                     Parser.CalledParty == Parser.ThirdParty ||
                     Parser.CallingParty == Parser.ThirdParty));
        }

        /// <summary>
        /// Looks in the associated call for a record with the same called party and call sequence
        /// that carries the route-optimization flag 'r'. No associated call gives false.
        /// </summary>
        private bool RecordHasPreviousRouteOptimizedRecord()
        {
            return AssociatedCall != null && AssociatedCall.RecordList != null && AssociatedCall.RecordList.Where(
                c => c.Parser.CalledParty == Parser.CalledParty &&
                     c.Parser.RouteOptFlag == 'r' &&
                     c.Parser.CallIDSeq == Parser.CallIDSeq).Count() > 0;
        }

        /// <summary>
        /// Looks for any record in the associated call with the same called party and a blank
        /// route-optimization flag.
        /// </summary>
        private bool RecordHasPreviousNonRouteOptimizedRecordWithSameCalledParty()
        {
            return AssociatedCall != null && AssociatedCall.RecordList != null && AssociatedCall.RecordList.Where(
                c => c.Parser.CalledParty == Parser.CalledParty &&
                     c.Parser.RouteOptFlag == ' ').Count() > 0;
        }

        private bool OnlyReferenceToCalledAgentIsInRouteOptimizedRecord()
        {
            // True only when no blank-flagged record exists for the called party, an 'r' record
            // with the same sequence does exist, this record carries 'R', and its called party
            // equals its third party. HandleHoldRetrieveFromConferencedCalls then keeps the called
            // peg.
            if (!RecordHasPreviousNonRouteOptimizedRecordWithSameCalledParty() &&
                RecordHasPreviousRouteOptimizedRecord() &&
                Parser.RouteOptFlag == 'R' &&
                Parser.CalledParty == Parser.ThirdParty)
                return true;

            return false;
        }

        /// <summary>
        /// Determines if the record from the switch is a record that should be counted as a record processed, but
        /// we don't want to process.
        /// </summary>
        private void SetIsInformationalRecord()
        {
            // Reset first, so every early return leaves the record non-informational. Only the
            // final else below sets true.
            IsInformationalRecord = false;
            if (!IsInternalCall)
            {
                return;
            }
            if (IsTransferedConferencedCall)
            {
                if (ThirdParty != null)
                {
                    if (Parser.IsThirdPartyTrunk)
                    {
                        if (CallSequencer != null)
                        {
                            // Applies only to internal transfers or conferences to a third-party
                            // trunk whose last matched record is an inbound continuing call.
                            ISMDRRecord lastRec = GetLastRecord(Media.ID, ThirdParty.ID);
                            if (lastRec != null && lastRec.Parser.IsInboundCall && lastRec.IsContinuingCall)
                            {
                                // A conference into a different queue than the trunk's last call:
                                // this record stays non-informational but stops pegging the third
                                // party, ANI, DNIS and account code.
                                if ((DigitsDialedQueue != null) && (lastRec.DigitsDialedQueue != null) && (DigitsDialedQueue != lastRec.DigitsDialedQueue) && IsConferencedCall)
                                {
                                    ThirdPegCount = false;
                                    ANIPegCount = false;
                                    DNISPegCount = false;
                                    AccCodePegCount = false;
                                }
                                else if ((DigitsDialedQueue != null) && (lastRec.CalledParty != null) && (lastRec.ThirdParty != null) && (CallingParty == lastRec.CalledParty) && (lastRec.ThirdParty == CalledParty) && IsTransferedCall)
                                {
                                    Logger.Log(Level.Info, "Crediting internal transfer record because the transferred party is on the same media server and we need this record for consultation time jaltaRen Data Processor Service: {0}",
                                        ToString());
                                    QueuePegCount = false;
                                    IgnoreForTrace = true;
                                }
                                else if (ThirdParty != lastRec.CallingParty)
                                {
                                    if ((CallingParty != null &&
                                        CalledParty != null &&
                                        CalledParty.MediaServer == CallingParty.MediaServer &&
                                        IsConferencedCall) ||
                                        (IsTransferedCall && 
                                        IsInternalCall && 
                                        (lastRec.IsVWMCall || (Global.IsOnDemandSummarizeMode && IsVWMCallback)) &&
                                        (lastRec.IsTransferedCall || lastRec.IsConferencedCall) &&
                                        (Parser.IsThirdPartyIPTrunk || Parser.IsThirdPartyTrunk)))
                                    {
                                        Logger.Log(Level.Info, "Crediting internal conference record because the conferenced party is on the same media served jaltaRen Data Processor Service: {0}",
                                            ToString());
                                        IsInformationalRecord = false;
                                    }
                                    else
                                    {
                                        IsInformationalRecord = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// get the the last SMDR record
        /// </summary>
        /// <param name="media">the Cluster Id of the media server</param>
        /// <param name="trunkID">the trunk ID</param>
        /// <returns>the last SMDR record object</returns>
        public ISMDRRecord GetLastRecord(string media, string trunkID)
        {
            // Uses this record's own matcher; the override below holds the lookup logic.
            return GetLastRecord(media, trunkID, RecordMatcher);
        }

        /// <summary>
        /// get the the last SMDR record
        /// </summary>
        /// <param name="media">the Cluster Id of the media server</param>
        /// <param name="trunkID">the trunk ID</param>
        /// <param name="recordMatcher">the SMDR record matcher object</param>
        /// <returns>the last SMDR record object</returns>
        public override ISMDRRecord GetLastRecord(string media, string trunkID, IRecordMatcher recordMatcher)
        {
            // The primary lookup keys the matcher by media ID and device ID. With no matcher, the
            // result is null.
            ISMDRRecord lastRec = null;
            if (recordMatcher != null)
            {
                lastRec = recordMatcher.PreviousRecord(this, DeviceHelper.MakeKey(media, trunkID));
                if (lastRec == null)
                {
                    // For the two IP trunk IDs, compared without their first character, a miss is
                    // retried on the media servers named by the associated call ID node and then
                    // by the call ID node. Each retry is skipped when its node is empty or equals
                    // this record's own SysID.
                    if (trunkID == IP_TRUNK_ID.Substring(1) || trunkID == IP_TRUNK_ID2.Substring(1))
                    {
                        if (!String.IsNullOrEmpty(Parser.AssocCallIDNode) && Parser.AssocCallIDNode != Parser.SysID)
                        {
                            // try associated CallID SysID
                            lastRec = GetLastRecordBasedOnSysID(Parser.AssocCallIDNode, trunkID, recordMatcher);
                        }
                        if (lastRec == null && !String.IsNullOrEmpty(Parser.CallIDNode) && Parser.CallIDNode != Parser.SysID)
                        {
                            // try CallID SysID
                            lastRec = GetLastRecordBasedOnSysID(Parser.CallIDNode, trunkID, recordMatcher);
                        }
                    }
                }
            }
            return lastRec;
        }

        /// <summary>
        /// Maps a SysID to a media server through DeviceMgr.MediaBySysId and repeats the matcher
        /// lookup with that server's ID. An unknown or empty SysID, or a null server, gives null.
        /// </summary>
        private ISMDRRecord GetLastRecordBasedOnSysID(string sysID, string trunkID, IRecordMatcher recordMatcher)
        {
            ISMDRRecord r = null;
            string mediaID = null;

            StatisticMgr statMgr = DeviceMgr;
            if (!String.IsNullOrEmpty(sysID) && statMgr != null && statMgr.MediaBySysId.ContainsKey(sysID))
            {
                MediaServer ms = statMgr.MediaBySysId[sysID];
                if (ms != null)
                    mediaID = ms.ID;
            }
            if (!String.IsNullOrEmpty(mediaID))
            {
                r = recordMatcher.PreviousRecord(this, DeviceHelper.MakeKey(mediaID, trunkID));
            }
            return r;
        }

        /// <summary>
        /// Gets all SMDR devices
        /// </summary>
        protected void GetCallingDevices()
        {
            // Only inbound calls from a trunk resolve a calling trunk. A trunk calling party on
            // any other record leaves CallingParty unset, and queue calling parties are skipped.
            // The hot-desk setters run afterwards whatever the validity, and they only fill
            // devices still missing.
            if (Parser.IsCallingPartyValid)
            {
                if (Parser.IsCallingPartyTrunk)
                {
                    if (Parser.IsInboundCall)
                    {
                        CallingTrunk = DeviceMgr.GetCreateTrunk(Media.ID, Parser.NormalizedCallingPartyTrunk);
                        CallingParty = CallingTrunk;
                    }
                }
                else if (!Parser.IsCallingPartyQueue)
                {
                    GetCallingAgentExtnEmployeeSubscriber();
                }
            }
            SetEHDACallingDevices();
            SetEHDUCallingDevices();
        }

        private void GetCallingAgentExtnEmployeeSubscriber()
        {
            // Agent-first lookup by reporting DN. A historical agent is dropped in favour of the
            // extension when that extension exists and the agent was not logged in at the record
            // time.
            CallingParty = CallingAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.CallingParty);
            if (CallingAgent != null && CallingAgent.IsHistorical && DeviceMgr.GetExtn(Media.ID, Parser.CallingParty) != null && !CallingAgent.IsLoggedIn(Parser.RecordTime))
                CallingAgent = null;
            if (null == CallingAgent)
            {
                CallingParty = CallingExtn = DeviceMgr.GetExtn(Media.ID, Parser.CallingParty);

                if (null != CallingExtn)
                {
                    var voiceExtension = (VoiceExtn)CallingExtn;
                    // Only answered ACD calls take the extension's associated agent at the record
                    // time; other calls keep CallingAgent null.
                    if (IsAnsweredACDCall)
                        CallingAgent = voiceExtension.GetAssocAgent(Parser.RecordTime);

                    if (voiceExtension.IsEmployee && voiceExtension.EmployeeID != null)
                    {
                        SetCallingEmployee(voiceExtension.EmployeeID);
                    }

                    if (voiceExtension.IsSubscriber && voiceExtension.SubscriberID != null)
                    {
                        CallingSubscriber = DeviceMgr.GetSubscriber(voiceExtension.SubscriberID);
                        if (null != CallingSubscriber)
                        {
                            Subscriber subscriber = CallingSubscriber;
                            if (null != subscriber.SubscriberPlan)
                                CheckAdvancedSubscriberPlan(subscriber.SubscriberPlan);
                        }
                    }
                }
            }
            else
            {
                // With an agent found, the extension comes from the agent at the record time. The
                // agent's employee is used, and the extension's employee is the fallback when the
                // agent has none.
                Agent agent = CallingAgent;
                CallingExtn = agent.GetAssocExtn(Parser.RecordTime);

                if (agent.EmployeeID != null)
                {
                    SetCallingEmployee(agent.EmployeeID);
                }

                var voiceExtension = CallingExtn as VoiceExtn;
                if (CallingEmployee == null && voiceExtension != null && voiceExtension.EmployeeID != null)
                {
                    SetCallingEmployee(voiceExtension.EmployeeID);
                }
            }

            // The account code, resolved first by GetDevices, overrides the extension. An employee
            // on the code replaces any subscriber, and a subscriber on the code replaces any
            // employee. Example: extension subscriber S and a code carrying employee E gives
            // employee E with no subscriber. A code carrying both ends with the subscriber, since
            // that check runs last.
            AccCode accountCode = AccountCode;
            if (accountCode != null)
            {
                if (accountCode.IsEmployee && accountCode.EmployeeID != null)
                {
                    SetCallingEmployee(accountCode.EmployeeID);
                    if (CallingEmployee != null && CallingSubscriber != null)
                    {
                        CallingSubscriber = null;
                    }
                }
                if (accountCode.IsSubscriber && accountCode.SubscriberID != null)
                {
                    CallingSubscriber = DeviceMgr.GetSubscriber(accountCode.SubscriberID);
                    if (CallingSubscriber != null)
                    {
                        if (CallingEmployee != null)
                        {
                            CallingEmployee = null;
                        }
                        Subscriber subscriber = CallingSubscriber;
                        if (null != subscriber.SubscriberPlan)
                            CheckAdvancedSubscriberPlan(subscriber.SubscriberPlan);
                    }
                }
            }
        }

        private void SetEHDACallingDevices()
        {
            // Hot-desk user as calling agent, only when no agent was found on the line itself.
            if (Parser.IsCallingHotDeskUserValid && null == CallingAgent)
            {
                CallingAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.CallingHotDeskUser);
            }
        }

        /// <summary>
        /// Resolves DigitsDialedQueue: a queue-reporting part first, with the answering group from
        /// the record or the last part. Otherwise, the search goes through queue dialables in the
        /// parts. Ring groups are the final fallback, tried only while no queue is set.
        /// lookInAllMediaServers widens each queue lookup beyond this record's media.
        /// </summary>
        protected void GetDigitDialedDevices(bool lookInAllMediaServers)
        {
            if (Parser.DoesDigitsDialedContainQueueReporting)
            {
                PopulateDigitsDialedQueue(lookInAllMediaServers);

                //work on the answering agent group based on the Queue
                if (DigitsDialedQueue != null)
                {
                    PopulateAnsweringAgentGroupFromDigitsDialed();
                }
            }
            else if (Parser.DigitsDialedParsed != null)
            {
                PopulateDigitsDialedQueueFromDialableInDigitsDialed(lookInAllMediaServers);
            }
            if (DigitsDialedQueue == null)
            {
                PopulateDigitsDialedQueueWithRingGroup(lookInAllMediaServers);
            }
        }

        /// <summary>
        /// Walks the parts in order, trying the queue lookup, then the failed-ring-group cache,
        /// then the cluster-prefixed lookup. The first ring group becomes DigitsDialedQueue and the
        /// second becomes OverflowRingGroup, which ends the walk. Non-ring-group queues are passed
        /// over.
        /// </summary>
        private void PopulateDigitsDialedQueueWithRingGroup(bool lookInAllMediaServers)
        {
            if (Parser.DigitsDialedParsed != null)
            {
                bool ringGroupFound = false;
                foreach (string part in Parser.DigitsDialedParsed)
                {
                    var queue = GetQueue(lookInAllMediaServers, Media.ID, part);
                    if (queue == null)
                    {
                        string key = DeviceHelper.MakeKey(Media.ID, part);
                        if (DeviceMgr.FailedRingGroups.ContainsKey(key)) queue = DeviceMgr.FailedRingGroups[key];
                    }
                    if (queue == null)
                    {
                        queue = DeviceMgr.GetQueueByQueueWithClusterPrefix(Media.ID, part);
                    }
                    var ringGroup = queue as Statistics.Queues.RingGroup;
                    if (ringGroup != null)
                    {
                        if (!ringGroupFound)
                        {
                            DigitsDialedQueue = queue;
                            ringGroupFound = true;
                        }
                        else
                        {
                            OverflowRingGroup = ringGroup;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries the cluster ID and then the cluster ID digits as a case-insensitive prefix of the
        /// device ID, and looks up the remainder on that media server only. Example: prefix "12"
        /// and device "12P300" looks up "P300". A prefix as long as the device ID is skipped, and
        /// only a non-ring-group hit is returned.
        /// </summary>
        private Queue PopulateDigitsDialedQueueFromDialableWithClusterDigits(MediaServer media, string deviceId)
        {
            if (media != null)
            {
                string[] clusterDigits = new string[] {media.ClusterID, media.ClusterIDDigits};
                Queue queue = null;
                foreach (string clusterDigitString in clusterDigits)
                {
                    if (!string.IsNullOrEmpty(clusterDigitString) &&
                        clusterDigitString.Length < deviceId.Length &&
                        deviceId.StartsWith(clusterDigitString,StringComparison.CurrentCultureIgnoreCase))
                    {
                        string digits = deviceId.Substring(clusterDigitString.Length);
                        queue = GetQueue(false, media.ID, digits);
                        if (queue != null)
                        {
                            if (!queue.IsRingGroup)
                            {
                                return queue;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Inbound calls only: the first part that resolves to a queue the call did reach wins, and
        /// parts equal to the DNIS digits are skipped.
        /// </summary>
        private void PopulateDigitsDialedQueueFromDialableInDigitsDialed(bool lookInAllMediaServers)
        {
            if (Parser.IsInboundCall)
            {
                //used cached value of Parser.DigitsDialedParsed to optimize performance
                string[] digitsDialedParsed = Parser.DigitsDialedParsed;
                for (int i = 0; i < digitsDialedParsed.Length; i++)
                {
                    Queue queue;

                    // A false return means the part is usable: queue holds either null or the
                    // queue the called agent belongs to.
                    if (!DigitsDialedIsValidQueueDialableButCallIsNotGoingToThatQueue(lookInAllMediaServers, digitsDialedParsed[i], out queue))
                    {
                        DigitsDialedQueue = queue;

                        //get a wider net when looking for the queue - this helps the jaltaRen Agent - Queue for Callator
                        if (null == DigitsDialedQueue && Parser.IsCallingPartyTrunk)
                        {
                            //check to see if ISBX Group has a queue on any cluster on any media
                            Queue tempQueue = null;
                            // Wider search for calls from a trunk when the part gave no queue.
                            // With SysID lookups on, only the first part and the call ID node are
                            // used. Otherwise, every voice media server is tried with
                            // cluster-prefix stripping.
                            if (Statistics.GlobalStats.StatisticGlobal.Settings.UseSysIdToLookupDevices &&
                                Parser.CallIDNode != null &&
                                Parser.DigitsDialedParsed.Length > 0)
                            {
                                string part = Parser.DigitsDialedParsed[0];
                                string sysID = Parser.CallIDNode;
                                tempQueue = GetQueueWithSysID(sysID, part);
                            }
                            else
                            {
                                StatisticMgr dm = DeviceMgr;
                                foreach (MediaServer m in dm.Media.Values)
                                {
                                    if (m is VoiceMediaServer)
                                    {
                                        tempQueue = PopulateDigitsDialedQueueFromDialableWithClusterDigits(
                                            m, digitsDialedParsed[i]);
                                        //was Queue found?
                                        if (tempQueue != null)
                                        {
                                            //got it, but is it the same media as the record? if yes, set DigitsDialedQueue, if not, set TrunkQueue
                                            if (m.ID == Media.ID)
                                                break;
                                            else
                                            {
                                                // A hit on another media server is kept as
                                                // TrunkQueue and the search continues, so the last
                                                // such hit wins. A hit on this record's own media
                                                // ends the loop with tempQueue still set.
                                                TrunkQueue = tempQueue;
                                                tempQueue = null;
                                            }
                                        }
                                        
                                    }
                                }
                            }
                            // Ring groups are never taken from the wider search.
                            if (tempQueue != null && !tempQueue.IsRingGroup)
                            {
                                DigitsDialedQueue = tempQueue;
                            }
                        }
                        if (DigitsDialedQueue != null) break;
                    }
                }
            }
            // With a queue and no answering group, falls back to the group stored under key "1" in
            // the queue's agent groups.
            if (AnsweringAgentGrp == null)
            {
                Queue queue = DigitsDialedQueue;
                if (queue != null)
                {
                    if (queue.AgentGrps != null && queue.AgentGrps.Count > 0)
                    {
                        AnsweringAgentGrp = queue.AgentGrps[1.ToString()];
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the group named in the record. With more than one part and no match, the last
        /// dialed part is tried as a group ID.
        /// </summary>
        private void PopulateAnsweringAgentGroupFromDigitsDialed()
        {
            AnsweringAgentGrp = DeviceMgr.GetAgentGrp(Media.ID, Parser.AnsweringAgentGrp);
            //try to find an Agent Group based on the final part of DigitsDialed
            if (AnsweringAgentGrp == null && Parser.DigitsDialedParsed.Length > 1)
            {
                //try to find the Answering Agent Group from the digits dialed just in case the answering group is not 
                //in the record
                AnsweringAgentGrp = DeviceMgr.GetAgentGrp(Media.ID, Parser.DigitsDialedParsed[
                    Parser.DigitsDialedParsed.Length - 1]);
            }
        }

        private void PopulateDigitsDialedQueue(bool lookInAllMediaServers)
        {
            // Queue lookup from the first part, or with SysID lookups on, the first part starting
            // with "P" that resolves with the call ID node. On a miss, the first part is retried
            // without its leading character.
            if (Parser.DoesDigitsDialedStartWithQueue)
            {
                DigitsDialedQueue = GetQueue(lookInAllMediaServers, Media.ID, Parser.DigitsDialedParsed[0]);
            }
            else if (Statistics.GlobalStats.StatisticGlobal.Settings.UseSysIdToLookupDevices && Parser.CallIDNode != null)
            {
                foreach (string part in Parser.DigitsDialedParsed)
                {
                    //check if the digits dialed are a P dialable
                    if (part.StartsWith("P"))
                    {
                        DigitsDialedQueue = GetQueueWithSysID(Parser.CallIDNode,part);
                        if (DigitsDialedQueue != null) break;
                    }
                }
            }
            else
            {
                DigitsDialedQueue = GetQueue(lookInAllMediaServers, Media.ID, Parser.DigitsDialedParsed[0]);
            }
            if (DigitsDialedQueue == null)
            {
                LookForQueueWithPDialableFormat(lookInAllMediaServers);
            }
        }

        /// <summary>
        /// Drops the first character of the first part. Example: "X42" is looked up as "42", by
        /// SysID when that setting is on and a call ID node exists, and by media otherwise.
        /// </summary>
        private void LookForQueueWithPDialableFormat(bool lookInAllMediaServers)
        {
            if (Statistics.GlobalStats.StatisticGlobal.Settings.UseSysIdToLookupDevices && Parser.CallIDNode != null)
            {
                string part = Parser.DigitsDialedParsed[0].Substring(1);
                string sysID = Parser.CallIDNode;
                DigitsDialedQueue = GetQueueWithSysID(sysID,part);
                
            }
            else
            {
                DigitsDialedQueue = GetQueue(lookInAllMediaServers, Media.ID, Parser.DigitsDialedParsed[0].Substring(1));
            }
        }

        private bool DigitsDialedIsValidQueueDialableButCallIsNotGoingToThatQueue(bool lookInAllMediaServers,
                                                                                  string partOfDigitsDialed,
                                                                                  out Queue queue)
        {
            // Return meanings: a part equal to the DNIS digits gives true with no queue. No
            // matching queue gives false with null. A queue whose agents include CalledAgent gives
            // false with that queue. A queue with a different agent, no called agent, or an
            // exception during the check gives true. The outcome is also kept in
            // m_queueDialableIsNotAQueue.
            queue = null;
            if (partOfDigitsDialed == Parser.DNISDigits)
            {
                m_queueDialableIsNotAQueue = true;
            }
            else
            {
                queue = GetQueue(lookInAllMediaServers, Media.ID, partOfDigitsDialed);
                if (queue == null)
                {
                    // the partOfDigitsDialed didn't match a queue
                    m_queueDialableIsNotAQueue = false;
                }
                else
                {
                    // the partOfDigitsDialed was a queue, but we need to see if the call directly ended up in that queue (or not)
                    if (CalledAgent != null)
                    {
                        try
                        {
                            // Re-fetches the queue by its own media server and ID, then checks
                            // membership among the agent values. Any exception in this lookup
                            // counts as the call not going to that queue and is logged.
                            Queue requeueOrDQueue =
                                 DeviceMgr.GetQueue(queue.MediaServer.ID, queue.ID);
                            // see call was directly connected to ACD queue, Key is ordered alphabetically so have to use Values
                            if (requeueOrDQueue.Agents.Values.Contains(CalledAgent))
                            {
                                m_queueDialableIsNotAQueue = false;
                            }
                            else
                            {
                                m_queueDialableIsNotAQueue = true;
                            }
                        }
                        catch (Exception e)
                        {
                            m_queueDialableIsNotAQueue = true;
                            Logger.Log(Level.Error,
                                       "DigitsDialedIsValidQueueDialableButCallIsNotGoingToThatQueue: Exception - {0}",
                                       e.ToString());
                            Logger.Log(Level.Error,
                                       "DigitsDialedIsValidQueueDialableButCallIsNotGoingToThatQueue: Setting m_queueDialableIsNotAQueue = {0}",
                                       m_queueDialableIsNotAQueue.ToString());
                        }
                    }
                    else
                    {
                        // the partOfDigitsDialed WAS a queue and no agent answered
                        m_queueDialableIsNotAQueue = true;
                    }
                }
            }
            return m_queueDialableIsNotAQueue;
        }

        /// <summary>
        /// Look for Queue in the same media server
        /// Optionally look in all media servers.
        /// </summary>
        /// <param name="lookInAllMediaServers">indicate to look in all media servers</param>
        /// <param name="mediaID">the id of the media server</param>
        /// <param name="queueID">the ID of the queue to look for</param>
        /// <returns>Queue object. Null if not found</returns>
        protected Queue GetQueue(bool lookInAllMediaServers, string mediaID, string queueID)
        {
            // Without the all-media flag, a historical queue is replaced by whatever the any-media
            // lookup returns when that result is a different object. With the flag, only the
            // any-media lookup is used.
            Queue queue;
            if (lookInAllMediaServers == false)
            {
                queue = DeviceMgr.GetQueue(mediaID, queueID);
                if (queue != null && queue.IsHistorical == true)
                {
                    // look for non-historical queue in clustered environment
                    Queue temp = DeviceMgr.GetQueueAnyMediaServer(mediaID, queueID);
                    if (temp != queue)
                    {
                        queue = temp;

                    }
                }
            }
            else
            {
                queue = DeviceMgr.GetQueueAnyMediaServer(mediaID, queueID);
            }
            return queue;
        }

        /// <summary>
        /// Look for Queue with the associated SysID 
        /// </summary>
        /// <param name="sysID">the SysID of queue</param>
        /// <param name="queueReporting">the ID of the queue to look for</param>
        /// <returns>Queue object. Null if not found</returns>
        protected Queue GetQueueWithSysID(string sysID, string queueReporting)
        {
            // Looks up by reporting ID and SysID alone, passing empty strings for the media ID and
            // the last argument.
            return DeviceMgr.GetQueueAnyMediaServer(String.Empty, queueReporting, sysID, String.Empty);
        }

        protected void GetNetACDDigitDialedDevices()
        {
            // Only requeued NetACD calls, and NetACD calls that are potential answers or abandons,
            // get extra digits-dialed resolution. The setting then picks the SysID-based or
            // media-based path.
            if (!IsRequeuedNetACDCall && !IsPotentialAnswerNetACDCall && !IsPotentialAbandonedNetACDCall)
                return;

            if (Statistics.GlobalStats.StatisticGlobal.Settings.UseSysIdToLookupDevices)
            {
                GetNetACDDigitDialedDevicesSysIdOn();
            }
            else
            {
                GetNetACDDigitDialedDevicesSysIdOff();
            }
        }

        protected void GetNetACDDigitDialedDevicesSysIdOn()
        {
            // Needs at least two parts and a queue that is already resolved. The last part is
            // taken as the answering group, and NetACDCall is set before the lookup. An existing
            // group is kept.
            string[] parts = Parser.DigitsDialedParsed;
            //get the last digits to be the answering agent group
            //we need to have more than 1 dialed as the first field is always the queue
            if (parts.Length < 2) return;

            //we are not going to be concerned with the queue for Q and G Trunk Group
            if (DigitsDialedQueue == null) return;

            string mediaID = Media.ID;
            string lastDigits = parts[parts.Length - 1];

            NetACDCall = true;

            if (null == AnsweringAgentGrp)
            {
                AnsweringAgentGrp = DeviceMgr.GetAgentGrp(mediaID, lastDigits);
            }
            if (AnsweringAgentGrp != null) return;

            AlternateWaysToGetAnsweringAgentGroup(lastDigits);
        }

        protected void GetNetACDDigitDialedDevicesSysIdOff()
        {
            string[] parts = Parser.DigitsDialedParsed;
            //get the last digits to be the answering agent group
            //we need to have more than 1 dialed as the first field is always the queue
            if (parts.Length < 2) return;

            // The last part starting with "P" becomes the reporting digits, since the loop
            // overwrites earlier ones. Example: parts P100, 12, P200, 7 give reporting "P200" and
            // answering-group digits "7". With no such part and no queue, nothing changes.
            string reportingDigits = null;
            Queue queue = null;

            //get queue dialed in the middle of digits dialed
            foreach (string s in parts.Where(s => (s.StartsWith("P"))))
            {
                reportingDigits = s;
            }

            if (null == reportingDigits && null == DigitsDialedQueue) return;

            //get the queue digits to see if they match the first queue that was requested
            VoiceAgent va = CalledAgent as VoiceAgent;
            if (null != va)
            {
                // Setting-gated: for a virtual-job called party with no queue, the queue is
                // borrowed from the previous records. With no previous record, the method ends
                // here.
                if (Statistics.GlobalStats.StatisticGlobal.Settings.CreditCallDurationForConfernceCallsOnVirtualQueues &&
                    CalledParty.Type == DeviceTypes.VirtualJob &&
                    DigitsDialedQueue == null)
                {
                    if (PreviousRecord != null)
                    {
                        TryLoadingQueueFromPreviousRecord();                        
                    }
                    else
                    {
                        return;
                    }
                }

                Agent a = va;
                // The agent's associated queue is used when its ID equals the reporting digits.
                if (a.AssocQueue != null && a.AssocQueue.ID == reportingDigits)
                {
                    queue = a.AssocQueue;
                }
            }


            if (null == queue)
            {
                // Broad lookup by reporting digits, call ID node and called party. It runs when no
                // queue is set or the set queue's ID differs from the called party.
                if (DigitsDialedQueue == null || DigitsDialedQueue.ID != Parser.CalledParty)
                {
                    queue = DeviceMgr.GetQueueAnyMediaServer(Media.ID, reportingDigits, Parser.CallIDNode, Parser.CalledParty);
                }
            }
            if (null != queue)
            {
                // A found queue replaces DigitsDialedQueue only when none is set or the current
                // one belongs to another media server.
                if (DigitsDialedQueue == null || DigitsDialedQueue.MediaServer != Media)
                {
                    DigitsDialedQueue = queue;
                }
            }
            if (null == DigitsDialedQueue)
            {
                return;
            }

            string sl = parts[parts.Length - 1];

            // NetACDCall is set once a queue exists. The group comes from the last part on this
            // media server, with AlternateWaysToGetAnsweringAgentGroup as the fallback.
            NetACDCall = true;
            AnsweringAgentGrp = DeviceMgr.GetAgentGrp(Media.ID, sl);

            if (null != AnsweringAgentGrp) return;

            AlternateWaysToGetAnsweringAgentGroup(sl);
        }

        private static Queue GetPreviousRecordQueue(ISMDRRecord record, string queueReporting)
        {
            // Walks backward from the record's previous record, keeping a visited set so a looping
            // chain ends. An answered ACD record only considers earlier answered ACD records. It
            // returns the first queue whose ID equals the reporting part on a record whose digits
            // start with a queue, and null otherwise.
            if (record == null)
                return null;

            Queue q = null;
            HashSet<ISMDRRecord> processedRecords = new HashSet<ISMDRRecord>();
            ISMDRRecord scanrecord = record.PreviousRecord;
            bool isAnswered = record.IsAnsweredACDCall;
            processedRecords.Add(record);

            while (null != scanrecord)
            {
                if (processedRecords.Contains(scanrecord))
                    break;

                try
                {
                    // The finally block still runs on continue, so skipped records are marked
                    // visited and the walk advances.
                    if (isAnswered && !scanrecord.IsAnsweredACDCall)
                        continue;

                    if (null != scanrecord.DigitsDialedQueue &&
                        scanrecord.DigitsDialedQueue.ID == queueReporting &&
                        scanrecord.Parser.DoesDigitsDialedStartWithQueue)
                    {
                        return scanrecord.DigitsDialedQueue;
                    }
                }
                finally
                {
                    processedRecords.Add(scanrecord);
                    scanrecord = scanrecord.PreviousRecord;
                }
            }
            return q;
        }
        
  
        /// <summary>
        /// Same walk in the forward direction through NextRecord, matched by
        /// FoundQueueFromNextRecord.
        /// </summary>
        private static Queue GetNextRecordQueue(ISMDRRecord record, string queueReporting)
        {
            if (record == null)
                return null;

            Queue q = null;
            HashSet<ISMDRRecord> processedRecords = new HashSet<ISMDRRecord>();
            ISMDRRecord scanrecord = record.NextRecord;
            bool isAnswered = record.IsAnsweredACDCall;
            processedRecords.Add(record);

            while (scanrecord != null)
            {
                if (processedRecords.Contains(scanrecord))
                    break;

                try
                {
                    if (isAnswered && !scanrecord.IsAnsweredACDCall)
                        continue;

                    if (FoundQueueFromNextRecord(scanrecord,record,queueReporting))
                    {
                        return scanrecord.DigitsDialedQueue;
                    }
                }
                finally
                {
                    processedRecords.Add(scanrecord);
                    scanrecord = scanrecord.NextRecord;
                }
            }
            return q;
        }

        private static bool FoundQueueFromNextRecord(ISMDRRecord nextRecord, ISMDRRecord record, string queueReporting)
        {
            // Besides the queue checks, both call IDs must be valid and equal, and the later
            // record's sequence must be lower. Example: this sequence 3 and next sequence 2 gives
            // a difference of -1, which is not greater than -1, so it matches; next sequence 3
            // does not.
            return nextRecord.DigitsDialedQueue != null &&
                   nextRecord.DigitsDialedQueue.ID == queueReporting &&
                   nextRecord.Parser.DoesDigitsDialedStartWithQueue &&
                   nextRecord.IsCallIDValid && record.IsCallIDValid &&
                   nextRecord.CallID == record.CallID &&
                   !((nextRecord.CallIDSeq - record.CallIDSeq) > -1);
        }

        private void AlternateWaysToGetAnsweringAgentGroup(string finalDigits)
        {
            // Only voice media servers are searched. A leading cluster-digit prefix is stripped
            // first. Then suffixes are tried from the longest, without the first character, down
            // to the last character. Example: "91234" with cluster digits "9" tries "1234", then
            // "234", "34" and "4" until a group matches.
            VoiceMediaServer vms = Media as VoiceMediaServer;

            if (null != vms)
            {
                //cluster number is special case.
                string clusterDigits = vms.ClusterIDDigits;
                if (!string.IsNullOrEmpty(clusterDigits))
                {
                    if (finalDigits.StartsWith(clusterDigits))
                    {
                        string dialable = finalDigits.Substring(clusterDigits.Length);
                        AnsweringAgentGrp = GetAnsweringAgentGroupByDialable(vms, dialable);
                    }
                }
                //loop through the digits dialed substrings - last character then last two digits, etc.
                for (int j = finalDigits.Length - 1; AnsweringAgentGrp == null && j > 0; j--)
                {
                    string dialable = finalDigits.Substring(finalDigits.Length - j);
                    AnsweringAgentGrp = GetAnsweringAgentGroupByDialable(vms, dialable);
                }
            }
        }

        private AgentGrp GetAnsweringAgentGroupByDialable(MediaServer voiceMediaServer, string dialable)
        {
            StatisticMgr topForm = DeviceMgr;
            if (topForm != null && topForm.AgentGrps != null)
            {
                // Only statistics agent groups with a media server and a dialable are considered.
                // The first one on the given media server whose dialable equals the string exactly
                // is returned. With no DeviceMgr or group table, the result is null.
                return topForm.AgentGrps.Values.OfType<Statistics.Agents.StatisticsAgentGrp>().
                    Where(
                        agentGrp =>
                        agentGrp.MediaServer != null &
                        agentGrp.Dialable != null).
                    Where(
                        agentGrp =>
                        agentGrp.MediaServer.ID == voiceMediaServer.ID).
                    FirstOrDefault(agentGrp => (agentGrp.Dialable.Equals(dialable)));
            }
            return null;
        }

        /// <summary>
        /// Called-party lookup mirrors GetCallingDevices but resolves trunks in both directions. A
        /// historical agent not logged in at the record time gives way to the extension. The
        /// hot-desk setters fill only what is still missing.
        /// </summary>
        protected void GetCalledDevices()
        {
            if (Parser.IsCalledPartyValid)
            {
                if (Parser.IsCalledPartyTrunk)
                {
                    //trunks have same id for PKey and ID fields
                    CalledParty = CalledTrunk = DeviceMgr.GetCreateTrunk(Media.ID, Parser.NormalizedCalledPartyTrunk);
                }
                else if (!Parser.IsCalledPartyQueue)
                {
                    CalledParty = CalledAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.CalledParty);
                    //work around to fix agent being incorrectly read - old method of host directory matching
                    //in future, might want to change to get rid of the call below since we look up agent twice
                    if (CalledAgent != null && CalledAgent.IsHistorical && DeviceMgr.GetExtn(Media.ID, Parser.CalledParty)!=null && !CalledAgent.IsLoggedIn(Parser.RecordTime))
                        CalledAgent = null;
                    if (null == CalledAgent)
                    {
                        CalledParty = CalledExtn = DeviceMgr.GetExtn(Media.ID, Parser.CalledParty);

                        if (null != CalledExtn)
                        {
                            var voiceExtension = (VoiceExtn)CalledExtn;
                            //get latest agent since we don't know the time at which the reporting occurred.
                            if (IsAnsweredACDCall)
                                CalledAgent = voiceExtension.GetAssocAgent(Parser.RecordTime);

                            if (voiceExtension.IsEmployee && voiceExtension.EmployeeID != null)
                            {
                                SetCalledEmployee(voiceExtension.EmployeeID);
                            }

                            if (voiceExtension.IsSubscriber && voiceExtension.SubscriberID != null)
                            {
                                CalledSubscriber = DeviceMgr.GetSubscriber(voiceExtension.SubscriberID);
                                if (null != CalledSubscriber)
                                {
                                    Subscriber subscriber = CalledSubscriber;
                                    if (null != subscriber.SubscriberPlan)
                                        CheckAdvancedSubscriberPlan(subscriber.SubscriberPlan);
                                }
                            }
                        }
                    }
                    else
                    {
                        Agent agent = CalledAgent;
                        CalledExtn = agent.GetAssocExtn(Parser.RecordTime);

                        if (agent.EmployeeID != null)
                        {
                            SetCalledEmployee(agent.EmployeeID);
                        }

                        var voiceExtension = CalledExtn as VoiceExtn;
                        if (CalledEmployee == null && voiceExtension != null && voiceExtension.EmployeeID != null)
                        {
                            SetCalledEmployee(voiceExtension.EmployeeID);
                        }
                    }
                }   
            }

            SetEHDACalledDevices();
            SetEHDUCalledDevices();
        }

        private void SetEHDACalledDevices()
        {
             if (Parser.IsCalledHotDeskUserValid)
            {
                if (null == CalledAgent)
                {
                    CalledAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.CalledHotDeskUser);
                    Agent agent = CalledAgent;
                    if (agent != null && agent.EmployeeID != null)
                    {
                        SetCalledEmployee(agent.EmployeeID);                        
                    }
                }
            }
        }        

        /// <summary>
        /// Third party: trunk, else agent, else extension. An answered ACD call also takes the
        /// extension's agent. Employees are looked up by primary key here rather than by employee
        /// ID.
        /// </summary>
        protected void GetThirdDevices()
        {
            if (Parser.IsThirdPartyValid)
            {
                if (Parser.IsThirdPartyTrunk)
                {
                    //trunks have same id for PKey and ID fields
                    ThirdParty = ThirdTrunk = DeviceMgr.GetCreateTrunk(Media.ID, Parser.NormalizedThirdPartyTrunk);
                   
                }
                else if (!Parser.IsThirdPartyQueue)
                {
                   
                    ThirdParty = ThirdAgent = DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.ThirdParty);
                    if (null == ThirdAgent)
                    {
                        ThirdParty = ThirdExtn = DeviceMgr.GetExtn(Media.ID, Parser.ThirdParty);

                        if (null != ThirdExtn)
                        {
                            var voiceExtension = (VoiceExtn)ThirdExtn;
                            //get latest agent since we don't know the time at which the reporting occurred.
                            if (IsAnsweredACDCall)
                                ThirdAgent = voiceExtension.GetAssocAgent(Parser.RecordTime);

                            ThirdEmployee = DeviceMgr.GetEmployee(voiceExtension.EmployeePKey);
                            if (voiceExtension.IsSubscriber && voiceExtension.SubscriberID != null)
                            {
                                ThirdSubscriber = DeviceMgr.GetSubscriber(voiceExtension.SubscriberID);
                            }
                        }
                    }
                    else
                    {
                        Agent agent = ThirdAgent;
                        ThirdExtn = agent.GetAssocExtn(Parser.RecordTime);
                        ThirdEmployee = DeviceMgr.GetEmployee(agent.EmployeePKey);
                        var voiceExtension = (VoiceExtn)ThirdExtn;
                        if (ThirdEmployee == null && voiceExtension != null)
                        {
                            ThirdEmployee = DeviceMgr.GetEmployee(voiceExtension.EmployeePKey);
                        }

                    }
                }
                // With no trunk, agent or extension found, the party is tried as a queue and then
                // as a hunt group. ThirdParty is null when neither matches.
                if (null == ThirdAgent && null == ThirdExtn && ThirdTrunk == null)
                {
                    // ignore try for Hunt Group when all else fail
                    ThirdParty = ThirdQueue = DeviceMgr.GetQueue(Media.ID, Parser.ThirdParty);
                    if (ThirdQueue == null)
                    {
                        ThirdParty = DeviceMgr.GetHuntGroup(Media.ID, Parser.ThirdParty);
                    }
                }
            }
        }

        protected void GetAccCode()
        {
            // Codes starting with "0" are first looked up exactly as dialed, and on a miss the
            // parser's normalized form is tried. Other codes use only the normalized form. An
            // invalid code leaves AccountCode untouched.
            if (Parser.IsAccCodeValid)
            {
                AccountCode = null;
                // if user used accout code from database, dump leading zero
                if (Parser.AccCode.StartsWith("0"))
                {
                    AccountCode = DeviceMgr.GetAccCode(Parser.AccCode, Media.FKSite);
                }
                if (null == AccountCode)
                {
                    AccountCode = DeviceMgr.GetAccCode(Parser.NormalizedAccCode, Media.FKSite);
                }
            }
        }

        /// <summary>
        /// Retrieves the ANI.
        /// </summary>
        protected void GetANI()
        {
            ANIDigits = ANIFormatter.GetDigitDevice();
        }

        /// <summary>
        /// Looks up the phone number for the SMDR record.
        /// </summary>
        protected void GetPhoneNumber()
        {
            // Inbound calls with a valid ANI use the ANI digits. Outbound calls with valid digits
            // use the outbound pulsed digits. Any other call leaves PhoneNumber unchanged.
            if (Parser.IsInboundCall && Parser.IsANIValid)
            {
                PhoneNumber = DeviceMgr.GetPhoneNumber(Parser.ANIDigits);
            }
            else if (IsOutboundCall && Parser.IsDigitsDialedValid)
            {
                PhoneNumber = DeviceMgr.GetPhoneNumber(OutboundPulsedDigitsDialed);
            }
        }

        protected void GetDNIS()
        {
            // The DNIS device is resolved only when the parser marks the DNIS digits valid.
            if (Parser.IsDNISDigitsValid)
            {
                DNISDigits = DeviceMgr.GetDNIS(Media.ID, Parser.DNISDigits);
            }
        }

        protected override void GetDevices()
        {
            
            // The order matters. The account code comes first because the calling-party lookup
            // reads it. Digits-dialed lookup runs before the called party is resolved and is
            // repeated across all media servers by
            // CheckPrimaryQueueIfAgentIsOnSecondaryOrBackupMedia when needed. NetACD resolution
            // and the blank-digits transfer fix need the queue, agents and third queue set
            // earlier.
            GetAccCode();
            GetCallingDevices();
            GetDigitDialedDevices(false);
            GetCalledDevices();
            GetThirdDevices();
            GetANI();
            GetDNIS();
            GetPhoneNumber();
            CheckIfCallingPartyIsIvrPort();
            GetNetACDDigitDialedDevices();
            CheckPrimaryQueueIfAgentIsOnSecondaryOrBackupMedia();
            HandleBlankDigitsDialedOnTransfersToAcdQueue();
        }

        private void HandleBlankDigitsDialedOnTransfersToAcdQueue() 
        {
            // The calling extension carries a queue between records. A transfer or conference to a
            // queue stores ThirdQueue on it, and the extension's next record uses that queue when
            // the switch left the digits blank. That next record then clears it.
            VoiceExtn callingVoiceExtension = CallingExtn as VoiceExtn;
            if (IsInternalCall && callingVoiceExtension != null)
            {
                if (IsTransferedConferencedCall && ThirdQueue != null)
                {
                    callingVoiceExtension.TransferredToQueue = ThirdQueue;
                }
                else
                {
                    Queue q = callingVoiceExtension.TransferredToQueue;

                    //Callator does not track digits dialed for blind and consultive transfers to ACD groups
                    if (String.IsNullOrEmpty(Parser.DigitsDialed)
                        && callingVoiceExtension.IsBeingTransferredTo
                        && DigitsDialedQueue == null
                        && q != null)
                    {
                        // A ring group is adopted when the called extension is a member, or when
                        // the call is unanswered and the called party is that same ring group as a
                        // queue.
                        var ringGroup = q as Statistics.Queues.RingGroup;
                        if (ringGroup != null)
                        {
                            var voiceExt = CalledParty as VoiceExtn;
                            if (voiceExt != null &&
                                ringGroup.Extensions.ContainsKey(voiceExt.MakeKey()))
                            {
                                DigitsDialedQueue = q;
                            }
                            else if (!Parser.IsAnsweredCall)
                            {
                                Queue calledQueue = DeviceMgr.GetQueue(Media.ID, Parser.CalledParty);
                                if (calledQueue != null && calledQueue == q)
                                {
                                    DigitsDialedQueue = calledQueue;
                                }
                            }
                            
                        }
                        else if (CalledAgent != null)
                        {
                            // For an ACD queue with a called agent, the answering group is taken
                            // from the queue position at which that agent answers.
                            int pos = q.GetQueueAnswerByPositionFromAgent(CalledAgent);
                            DigitsDialedQueue = callingVoiceExtension.TransferredToQueue;
                            AnsweringAgentGrp = q.AgentGrps[pos.ToString()];
                        }
                    }
                    // Cleared after one use, so the stored queue applies to a single following
                    // record.
                    callingVoiceExtension.TransferredToQueue = null;
                }
            }
        }

        private void ClearTrunkHistoryForInboundTrunkCalls()
        {
            // An inbound call on a trunk starts fresh, so the stored conference records from
            // earlier calls on that trunk are discarded.
            if (Parser.IsCallingPartyTrunk && Parser.IsInboundCall)
            {
                VoiceTrunk tk = CallingTrunk as VoiceTrunk;
                if (null != tk)
                {
                    tk.ClearAllTrunkConfRecords();
                }
            }
        }

        private void HandleInternalConferenceCalls()
        {
            //We process internal agent->trunk conferences differently; they require the 
            //associated agent record to complete.
            if (PreviousRecord != null)
            {
                // Runs only when a previous record exists, since both steps read it.
                SetPegsForInternalConferenceCalls();

                CorrectInternalTranferToQueueSMDRbug();
                
            }
        }

        private void SetPegsForInternalConferenceCalls()
        {
            // Each test is made only when both this record and the previous one are internal. Any
            // match turns off the calling peg. The specific match then also drops the called and
            // third pegs, the calling and third durations, or the called peg.
            bool isFromTransfer = false;
            bool isForFirstRecordOnTransferredConferencedCall = false;
            bool isForSubsequentSegmentsOfConferencedCall = false;
            bool isInternalConfRecordSafeToIgnored = false;

            if (PreviousRecord.IsInternalCall && IsInternalCall)
            {
                isFromTransfer = RecordHelper.IsFromInternalTransferredCall(this, PreviousRecord);

                isForFirstRecordOnTransferredConferencedCall = RecordHelper.IsInternalTransferredCallForConferenceCall(this, PreviousRecord);

                isForSubsequentSegmentsOfConferencedCall = RecordHelper.IsRedundantInternalTransferredOrConferenceCall(this, PreviousRecord);

                isInternalConfRecordSafeToIgnored = RecordHelper.IsInternalConferenceRecordSafeToIgnore(this, PreviousRecord);
            }

            if (isFromTransfer ||
                isForFirstRecordOnTransferredConferencedCall ||
                isForSubsequentSegmentsOfConferencedCall ||
                isInternalConfRecordSafeToIgnored)
            {
                CallingPegCount = false;
                if (isForFirstRecordOnTransferredConferencedCall)
                {
                    CalledPegCount = false;
                    ThirdPegCount = false;
                }
                if (isForSubsequentSegmentsOfConferencedCall)
                {
                    CallingPegDuration = false;
                    ThirdPegDuration = false;
                }
                if (isInternalConfRecordSafeToIgnored)
                {
                    CalledPegCount = false;
                }
            }
        }

        ///<summary> 
        ///Bug in SMDR for Dorretor where Transfer to queue records are not properly marked as transferred based on account code
        ///</summary>
        private void CorrectInternalTranferToQueueSMDRbug() 
        {
            // Setting-gated: an internal record with no valid digits, a valid caller, a called
            // agent and no queue inherits the previous record's queue and answering group.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments) 
            {
                if (!Parser.IsDigitsDialedValid && IsInternalCall && Parser.IsCallingPartyValid && CalledAgent != null && DigitsDialedQueue == null) {
                    DigitsDialedQueue = PreviousRecord.DigitsDialedQueue;
                    AnsweringAgentGrp = PreviousRecord.AnsweringAgentGrp;
                }
            }
        }        
        
        /// <summary>
        /// Special fix for Dorretor...
        /// </summary>
        private void CorrectInternalTranferToQueueSMDRbugDorretor()
        {
            //If consultation and if previous record has a digits dialed queue and its an unsuervised transfered call then credit appropriately
            // Handle Transfered Calls with consultation with Queue
            if (CreditTransCallsAsACD && PreviousRecord.IsUnsupervisedTransferedCall && IsAnsweredACDCall==false &&
                    (PreviousRecord.IsContinuingCall && PreviousRecord.IsAnsweredACDCall))
            {
                // A non-ACD consultation after an unsupervised transfer of an answered ACD
                // continuing call is credited to the previous queue and group without a second
                // queue peg.
                QueuePegCount = false;
                DigitsDialedQueue = PreviousRecord.DigitsDialedQueue;
                AnsweringAgentGrp = PreviousRecord.AnsweringAgentGrp;
            }  
            // The calling peg is turned off unless ShouldUseCallingPegCount allows it for the
            // previous record; the caller has already checked that it exists.
            if (!ShouldUseCallingPegCount(PreviousRecord))
            {
                CallingPegCount = false;
            }
        }            


  


        /// <summary>
        /// Handles special case for IVR ports for VWM cutover purpose.
        /// </summary>
        private void HandleSpecialCaseDorretorQueueAndTrunkOnIVRports()
        {
            // Setting-gated case for calls placed from IVR ports: a transfer to a queue,
            // unsupervised or with the 'I' flag, and with no calling agent. The third queue
            // becomes the digits-dialed queue, except on 'I' records, and a third trunk becomes
            // the calling trunk.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.HandleIVRCallBackAsIncomingACD)
            {
                if (! Parser.IsInboundCall)
                {
                    if (null != DeviceMgr && DeviceMgr.IsIVRPort(Parser.CallingParty))
                    {
                        if (IsUnsupervisedTransferedCall || Parser.TransConfFlag == 'I')
                        {
                            if (ThirdQueue != null && CallingAgent == null)
                            {
                                if (DigitsDialedQueue == null ||
                                    Parser.TransConfFlag == 'I')
                                {
                                    if (Parser.TransConfFlag != 'I')
                                    {
                                        DigitsDialedQueue = ThirdQueue;
                                    }
                                    if (ThirdTrunk != null)
                                    {
                                        CallingTrunk = ThirdTrunk;
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Handles the special case dorretor unsupervised transfers by ivr.
        /// </summary>
        private void HandleSpecialCaseDorretorUnsupervisedTransfersByIVR()
        {
            // When this segment continues an IVR transfer, the calling agent stands in as the
            // called agent if none exists, and the record is marked as an IVR segment. The
            // transfer-to-queue correction runs whether or not that case applied.
            if (null != PreviousRecord)
            {
                if (ExistsSpecialCaseFenvenorUnsupervisedTransfersByIVR())
                {
                    if (CallingAgent != null && CalledAgent == null) 
                    {
                        CalledAgent = CallingAgent;
                    }
                    mIsIVRCallSegment = true;

                   

                }

                CorrectInternalTranferToQueueSMDRbugDorretor();
            }
        }

        /// <summary>
        /// Determines whether [exists special case fenvenor unsupervised transfers by ivr].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [exists special case fenvenor unsupervised transfers by ivr]; otherwise, <c>false</c>.
        /// </returns>
        private bool ExistsSpecialCaseFenvenorUnsupervisedTransfersByIVR()
        {
            // Matches a non-inbound record following an IVR segment that transferred to a queue
            // with no calling agent. This record must have valid digits but no queue, with digits
            // identical to the previous record's. It must also have a calling agent, or a calling
            // queue together with the 'I' flag.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.HandleIVRCallBackAsIncomingACD)
            {
                if (! Parser.IsInboundCall)
                {
                    if (PreviousRecord is SX2KSMDRRecord)
                    {
                        SX2KSMDRRecord prvSmdr = (PreviousRecord as SX2KSMDRRecord);
                        if (prvSmdr.IsIVRCallSegment)
                        {
                            if (PreviousRecord.IsUnsupervisedTransferedCall ||
                                PreviousRecord.Parser.TransConfFlag == 'I')
                            {
                                if (PreviousRecord.ThirdQueue != null && PreviousRecord.CallingAgent == null && 
                                    Parser.IsDigitsDialedValid &&
                                    DigitsDialedQueue == null)
                                {
                                    if (PreviousRecord.DigitsDialedQueue == null ||
                                        PreviousRecord.Parser.TransConfFlag == 'I')
                                    {
                                        if (PreviousRecord.Parser.DigitsDialed == Parser.DigitsDialed)
                                        {
                                            if (CallingAgent != null ||
                                                ( Parser.IsCallingPartyQueue && Parser.TransConfFlag == 'I'))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Handles the hold retrieve from conferenced calls.
        /// </summary>
        private void HandleHoldRetrieveFromConferencedCalls()
        {
            //If call looks like a hold or retreive call turn off all the pegging except for
            // the called. Handling things this way allows us to capture
            // call durations for 3 way and 4 way calls.
            if (Parser.TransConfFlag == 'C' && DoesRecordLookLikeHoldRetrieve())
            {
                // On a conference record that looks like hold/retrieve, everything but the called
                // peg is turned off, so the durations of three-way and four-way calls are still
                // captured. The called peg is kept only when the called agent appears solely in
                // the route-optimized record.
                ThirdPegCount = false;
                ANIPegCount = false;
                DNISPegCount = false;
                QueuePegCount = false;
                CallingPegCount = false;
                if (!OnlyReferenceToCalledAgentIsInRouteOptimizedRecord())
                    CalledPegCount = false;

                return;
            }
        }

        private void HandleAccountCodeFollowsTransfer()
        {
            // An inbound record carrying the same valid account code as a transferred previous
            // record, with the same internal/external status, does not peg the caller or the
            // account code again.
            if (PreviousRecord != null &&
                Parser.IsInboundCall &&
                Parser.IsAccCodeValid &&
                PreviousRecord.Parser.IsAccCodeValid &&
                PreviousRecord.IsTransferedCall &&
                PreviousRecord.Parser.AccCode == Parser.AccCode &&
                PreviousRecord.IsInternalCall == IsInternalCall)
            {
                CallingPegCount = false;
                AccCodePegCount = false;
            }
        }

        /// <summary>
        /// Pickup detection comes first. A pickup sets IsRemotePickUp when the ANI, DNIS or
        /// answered ACD queue match the previous record. Only then are the calling and called pegs
        /// dropped for identical parties. Every PreviousRecord use in this first branch is safe
        /// because PotentialPickupCall requires it.
        /// </summary>
        private void HandleMultipleScenarios()
        {
            //check to see if we are pickup someone else's call. If so, turn off ANI Peg Count.
            if (PotentialPickupCall())
            {
                //Mark this record as remote pickup
                if (PreviousRecord.Parser.IsANIValid && 
                    Parser.IsANIValid && 
                    Parser.ANIDigits == PreviousRecord.Parser.ANIDigits)
                {
                        IsRemotePickUp = true;
                        ANIPegCount=false;
                }
                if (PreviousRecord.Parser.IsDNISDigitsValid && Parser.IsDNISDigitsValid && Parser.DNISDigits == PreviousRecord.Parser.DNISDigits)
                {
                        IsRemotePickUp = true;
                        DNISPegCount=false;
                }
                if (PreviousRecord.IsAnsweredACDCall && IsAnsweredACDCall && DigitsDialedQueue == PreviousRecord.DigitsDialedQueue)
                {
                        IsRemotePickUp = true;
                        QueuePegCount=false;
                }
                if (IsRemotePickUp)
                {
                    if (Parser.IsCallingPartyValid && PreviousRecord.Parser.IsCallingPartyValid && Parser.CallingParty == PreviousRecord.Parser.CallingParty)
                    {
                        CallingPegCount=false;
                    }
                    if (Parser.IsCalledPartyValid && PreviousRecord.Parser.IsCalledPartyValid && Parser.CalledParty == PreviousRecord.Parser.CalledParty)
                    {
                        CalledPegCount=false;
                    }
                }

            }
            else
            {
                VoiceExtn ce = CallingParty as VoiceExtn;
                // A voice port dialing a queue that reaches an intra-switch trunk does not peg the
                // queue.
                if ((null != ce) && (ce.ExtensionType == ExtensionType.VoicePort) && Parser.DoesDigitsDialedStartWithQueue && (null != CalledParty) && (CalledParty == CalledTrunk) && CalledTrunk.IsIntraSwitch)
                {
                    QueuePegCount=false;
                }
                else
                {
                    //Handling Account Codes
                    //check to see if record has an account code PreviousRecord without account code, case #30540080
                    if (InboundCallWithValidAccountCode())
                    {
                        // An account code entered on an inbound record with zero time to answer,
                        // where a previous record exists. When both records answered ACD calls and
                        // this queue differs from the previous one, the record counts as a
                        // separate ACD call rather than an account-code continuation.
                        IsAccountCodeEntered = true;
                        
                        //need to identify account code calls that were not acd calls
                        if (IsAnsweredACDCall && PreviousRecord.IsAnsweredACDCall)
                        {
                            if (DigitsDialedQueue != null)
                            {
                                //if acd queues are different, this is a separate acd call, so set related
                                //properties appropriately
                                if (PreviousRecord.DigitsDialedQueue == null || (PreviousRecord.DigitsDialedQueue != null && DigitsDialedQueue.ID != PreviousRecord.DigitsDialedQueue.ID))
                                {
                                    IsAccountCodeEntered = false;
                                }
                            }
                        }

                        // A continuation that was not interflowed into this queue, with an earlier
                        // code-less record or the same code on the same call ID and sequence,
                        // drops all pegs but the account code. The called peg is kept only when
                        // the previous record is flagged 'r' and this one 'R'.
                        if (IsAccountCodeEntered && (! IsLastRecordInterflowedToThisDigitsDialedQueue() && (PreviousRecordWithoutAccountCodeIsPresent() || DoesCurrentAndPreviousContainAccountCodeForSameCallID())))
                        {
                            ThirdPegCount = false;
                            ANIPegCount = false;
                            DNISPegCount = false;
                            QueuePegCount = false;
                            CallingPegCount = false;
                            // While we may not want to peg the call on both the calling and called party based
                            // on account code...We really do for VPN inbound call from internal port... 
                            if (PreviousRecord.Parser.RouteOptFlag != 'r' ||
                                Parser.RouteOptFlag != 'R')
                            {
                                CalledPegCount = false;
                            }
                        }
                    }
                    else if (InboundCallContinuingCallWithValidAccountCode() &&
                             (!IsTransferedCall && !IsAnsweredACDCall || IsInternalCall))
                    {
                        // This was added to avoid double pegging of IB key pad entry, outside call use cases, ex. 73350024, 73440021, 73440077
                        CallingPegCount = false;
                        // An inbound continuing call with a valid code and no previous record
                        // drops every party peg. The condition applies when the call is neither
                        // transferred nor answered ACD, or when it is internal.
                        CalledPegCount = false;
                        ThirdPegCount = false;
                        ANIPegCount = false;
                        DNISPegCount = false;
                        QueuePegCount = false;
                    }
                    else if (OutboundCallWithValidAccountCode())
                    {
                        // An outbound continuation to the same trunk with the same digits pegs the
                        // caller only if no earlier record did. The account code is pegged again
                        // only when it changed.
                        DontPegCallingPegCountIfAlreadyDone();
                        CalledPegCount = false;
                        ThirdPegCount = false;
                        ANIPegCount = false;
                        DNISPegCount = false;

                        if (PreviousRecord.Parser.AccCode == Parser.AccCode)
                            AccCodePegCount = false;
                    }
                    else if (OutboundWithMultipleSmdrAndRouteOptimization())
                    {
                        // Outbound records flagged 'R' for route optimization keep only the third,
                        // queue and account-code pegs.
                        CallingPegCount = false;
                        CalledPegCount = false;
                        ANIPegCount = false;
                        DNISPegCount = false;
                    }
                    else if (PreviousRecord == null && NextRecord == null && IsInternalCall && IsACDCall &&
                        Parser.DoesDigitsDialedStartWithQueue && !string.IsNullOrEmpty(Parser.AnsweringAgentGrp) &&
                        string.IsNullOrEmpty(Parser.CalledParty) && Parser.TimeToAnswerSecs == 0)
                    {
                        // A lone internal ACD record with no called party, zero TTA, and queue
                        // digits plus an answering group does not peg the queue.
                        QueuePegCount = false;
                    }
                    
                    else if (PreviousRecord == null && NextRecord == null && IsInternalCall && IsNonACDCall && IsVWMCall
                        && CallingAgent != null && CalledExtn != null && Extension.IsPort(CalledExtn.ExtensionType))
                    {
                        // A lone internal non-ACD voice-mail record from an agent to a port does
                        // not peg the caller.
                        CallingPegCount = false;
                    }
                }
            }
        }

        private void DontPegCallingPegCountIfAlreadyDone()
        {
            // Walks back through records of this class with a visited set. The first earlier
            // record that pegged its caller for the same called trunk and identical digits turns
            // this record's calling peg off. A record of another type ends the walk.
            ISMDRRecord lastRecord = PreviousRecord;
            for (HashSet<ISMDRRecord> processedRecords =
                new HashSet<ISMDRRecord>(); lastRecord != null && !processedRecords.Contains(lastRecord); lastRecord = lastRecord.PreviousRecord as SX2KSMDRRecord)
            {
                if (lastRecord.CallingPegCount &&
                    lastRecord.CalledTrunk == CalledTrunk &&
                    lastRecord.Parser.DigitsDialed == Parser.DigitsDialed)
                {
                    CallingPegCount = false;
                    return;
                }
                processedRecords.Add(lastRecord);
            }
        }

        private bool OutboundWithMultipleSmdrAndRouteOptimization()
        {
            // Outbound records carrying the 'R' route-optimization flag.
            return IsOutboundCall && Parser.RouteOptFlag == 'R';
        }

        private bool OutboundCallWithValidAccountCode()
        {
            // An outbound record with a valid code whose previous record used the same called
            // trunk and identical digits.
            return PreviousRecord != null &&
                   IsOutboundCall &&
                Parser.IsAccCodeValid &&
                PreviousRecord.CalledTrunk == CalledTrunk &&
                PreviousRecord.Parser.DigitsDialed == Parser.DigitsDialed;
        }

        private bool InboundCallContinuingCallWithValidAccountCode()
        {
            // This was added to avoid pegging inbound intercomm call
            if (PreviousRecord == null && Parser.IsInboundCall)
            {
                // Applies only to the first inbound record: zero TTA, a valid code and a
                // continuing call. Internal voice-mail callbacks that start with a queue and carry
                // completion flag 'R' are excluded.
                if (Parser.TimeToAnswerSecs.Equals(0) && Parser.IsAccCodeValid && IsContinuingCall)
                {
                    // a quick check whether it can be the case that both the current record and the previous record is for the same
                    // queue split between the time range
                    if (IsVWMCallback && Parser.DoesDigitsDialedStartWithQueue && DigitsDialedQueue != null && IsInternalCall)
                    {
                        // new, to fix case. switches when receiving vm alert in VWM call back cases.
                        if (Parser.CallCompletionFlag == 'R')  return false;
                    }
                    return true;
                }
            }

            return false;
        }

        private bool InboundCallWithValidAccountCode()
        {
            // This was added to avoid pegging inbound intercomm call
            if (PreviousRecord != null && Parser.IsInboundCall)
            {
                // Needs a previous record, an inbound call and zero time to answer; the result is
                // then whether the code is valid.
                if (Parser.TimeToAnswerSecs.Equals(0))
                {
                    return Parser.IsAccCodeValid;
                }
            }

            return false;
        }

        private bool PotentialPickupCall()
        {
            // Called attendant consoles and voice ports are never pickups. Otherwise, an inbound
            // record with zero TTA and no code that follows an inbound record not transferred,
            // conferenced or requeued qualifies.
            VoiceExtn extension = CalledParty as VoiceExtn;
            if (extension != null)
            {
                if (extension.ExtensionType == ExtensionType.AttendantConsole ||
                    extension.ExtensionType == ExtensionType.VoicePort)
                {
                    return false;
                }
            }
            if (PreviousRecord != null && Parser.IsInboundCall)
            {
                if (Parser.TimeToAnswerSecs.Equals(0) && !Parser.IsAccCodeValid &&
                    PreviousRecord.Parser.IsInboundCall && !PreviousRecord.IsTransferedConferencedCall &&
                    !PreviousRecord.IsRequeuedCall)
                {
                    return PreviousRecord.Parser.IsInboundCall;
                }
            }

            return false;
        }

        private void HandleSpecialThreeWayConferenceCall()
        {
            //special case of three-way conference, don't credit called device
            ISMDRRecord r1, r2;
            // Finds another conferenced record and another answered record in the same call. When
            // both share this caller and digits but all three called parties differ, the record is
            // the third leg and its called device is not credited.
            r1 = AssociatedCall.RecordList.Where(rec => rec.IsConferencedCall && (rec != this)).FirstOrDefault();
            r2 =
                AssociatedCall.RecordList.Where(rec => (rec.IsAnsweredACDCall || rec.IsAnsweredNonACDCall) && (rec != this)).FirstOrDefault
                    ();
            if (null != r2 && null != r1 && CallingParty == r2.CallingParty && CallingParty == r1.CallingParty && DigitsDialed == r2.DigitsDialed &&
                DigitsDialed == r1.DigitsDialed && CalledParty != r2.CalledParty && CalledParty != r1.CalledParty &&
                r1.CalledParty != r2.CalledParty)
            {
                CalledPegCount = false;
            }
        }

        /// <summary>
        /// Analyzes the record to determine what distributions it will apply to.
        /// </summary>
        protected void AnalyzeRecord()
        {
            // The order matters. The third-party transfer check must query the matcher before
            // SetPreviousRecord adds this record. Loops are severed before any method walks the
            // chain. Queue and group borrowing precede the peg handlers that compare queues, and
            // CheckIfQueueIsLoaded logs the final state last.
            PegOnlyCallingPartyOnInternalThirdPartyTransferOut();
            ClearTrunkHistoryForInboundTrunkCalls();
            SetPreviousRecord();
            SeverAnyCircularLoops();
            TryLoadingQueueFromPreviousRecord();
            TryFindAnsweringAgentGroup();
            UpdateInternalOutCaller();
            HandleInternalConferenceCalls();

#region Dorretor Special Case

            HandleSpecialCaseDorretorQueueAndTrunkOnIVRports();

            HandleSpecialCaseDorretorUnsupervisedTransfersByIVR();

            HandleHoldRetrieveFromConferencedCalls();

            HandleAccountCodeFollowsTransfer();

            HandleMultipleScenarios();
            
            HandleSpecialThreeWayConferenceCall();

#endregion Dorretor Special Case

            CalculateAccountCodeCreditTime();

            HandleTransferredACDCalls();

            SetContinuingCallRecord();

            HandleSpecialTransferedOutboundAndAccountCode();

            HandleTransferedNoCallingAndCalledPegs();

            HandleSpecialRecordAbandonedAtQueueButNotAgent();

            IgnoreCallingAgentMatchingCalledAgentForEHDA();

            SuppressNonACDDNISPegCountIfCallHasAtLeastOneACDRecord();

            HandleSpecialTransferIn();

            HandleTransferredACDCallsForRingGroup();

            SetQueuePegCountBasedOnOriginalMedia();

            SetQueuePegCountBasedOnHomeMedia();

            UpdateDigitsDialedQueueForInternalBlindTransferToRingGroup();

            UpdateANIDigits();

            HandleCallbacks();

            HandleLocalHPiQCallbackScenarios();

            CheckIfQueueIsLoaded();
        }

        private void HandleCallbacks()
        {
            // A voice-mail callback answered by an agent with no queue of its own takes the first
            // queue found walking back. The walk stops at this record, and the counter limits it
            // to 19 records.
            if (DigitsDialedQueue == null && (CallingParty is VoiceAgent) && PreviousRecord != null && PreviousRecord.IsVWMCallback)
            {
                int cnt = 0;
                const int MAX = 20;
                ISMDRRecord sm = PreviousRecord;
                while (sm != null && sm != this && ++cnt < MAX)
                {
                    if (sm.DigitsDialedQueue != null)
                    {
                        DigitsDialedQueue = sm.DigitsDialedQueue;
                        break;
                    }
                    sm = sm.PreviousRecord;
                }
                
            }
        }

        private void HandleLocalHPiQCallbackScenarios()
        {
            // If calling port is reporting port and digitsdialedqueue starting with P
            if (CallingParty is VoiceExtn && 
                (CallingParty as VoiceExtn).ExtensionType == ExtensionType.ReportingPort &&
                Parser.DoesDigitsDialedStartWithQueue &&
                IsInternalCall &&
                IsTransferedCall &&
                IsAnsweredACDCall)
            {
                //When the calling port transfers the call, mostly this happens due to hpiqcallback we are 
                // pegging the queue based on the calling party end. 
                //As nearly 99% of the calling ports are reporting ports this seems to be a good fit to handle local hpiqcallback 
                // on the calling party side.

                if (Parser.IsThirdPartyTrunk)
                {
                    // For internal, transferred, answered ACD records from a reporting port
                    // dialing a queue, the queue is pegged only when the third party is a trunk.
                    QueuePegCount = true;
                }
                else
                {
                    QueuePegCount = false;
                }
            }
        }

        private void UpdateInternalOutCaller()
        {
            // Restores the calling peg for an answered internal non-ACD call made by the calling
            // agent, unless it is a voice-mail call.
            if (null != CallingParty && IsInternalCall && IsAnsweredNonACDCall && CallingParty.Equals(CallingAgent) && !IsVWMCall && !CallingPegCount)
            {
                CallingPegCount = true;
            }
        }

        //In the case of an internal blind transfer to a ring group Callator does not track the digits dialed, so we find out the ring group 
        // by evaulating the previous record's third party.
        private void UpdateDigitsDialedQueueForInternalBlindTransferToRingGroup()
        {
            // A record with blank digits takes the ring group that was the previous record's third
            // party, when the called extension is one of its members.
            if (String.IsNullOrEmpty(Parser.DigitsDialed)
                && PreviousRecord != null && PreviousRecord.ThirdParty is Statistics.Queues.RingGroup)
            {
                Statistics.Queues.RingGroup g = PreviousRecord.ThirdParty as Statistics.Queues.RingGroup;
                var voiceExt = CalledParty as VoiceExtn;
                if (voiceExt != null && g.Extensions.ContainsKey(voiceExt.MakeKey()))
                {
                    DigitsDialedQueue = g;
                }
            }
        }

        private void SetQueuePegCountBasedOnOriginalMedia()
        {
            // Setting-gated: a record whose digits do not start with a queue and whose SysID
            // differs from the call ID node does not peg the queue.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.UseSysIdToLookupDevices &&
              !Parser.DoesDigitsDialedStartWithQueue &&
              Parser.SysID != Parser.CallIDNode)
            {
                QueuePegCount = false;
            }
        }

        private void SetQueuePegCountBasedOnHomeMedia()
        {
            // Unless queues are pegged from agent records, a queue on another media server reached
            // without queue-leading digits is not pegged here.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.PegQueueAnsweredFromAgentSMDR == false &&
              !Parser.DoesDigitsDialedStartWithQueue &&
              DigitsDialedQueue != null &&
              DigitsDialedQueue.MediaServer != Media)
            {
                QueuePegCount = false;
            }
        }

        private void TryFindAnsweringAgentGroup()
        {
            //NetAcd Ansa counts get missed unless we do this
            if (AnsweringAgentGrp == null && DigitsDialedQueue != null && CalledAgent != null)
            {
                //first try the agent grp dialed
                if (Parser.DNISDigits != null)
                {
                    AnsweringAgentGrp = DeviceMgr.GetAgentGrpAnyMediaServer(Media.ID, Parser.DNISDigits);
                    if (AnsweringAgentGrp != null)
                    {
                        return;
                    }
                }

                //if we didn't find it, we need to look in the previous case records to see if we can find 
                //an answering agent group - we don't know agent group will be blank for 
                HashSet<ISMDRRecord> visitedRecords = new HashSet<ISMDRRecord>();
                // The walk back stops with no group at the first earlier record that has a called
                // agent. A record that starts with a queue and names a group ends the search with
                // that lookup's result, even when it is null.
                for (ISMDRRecord previousRecord = PreviousRecord; null != previousRecord && !visitedRecords.Contains(previousRecord); previousRecord = previousRecord.PreviousRecord)
                {
                    string answeringAgentGrp = previousRecord.Parser.AnsweringAgentGrp;
                    if (previousRecord.CalledAgent != null)
                    {
                        return;
                    }
                    if (previousRecord.Parser.DoesDigitsDialedStartWithQueue &&
                        answeringAgentGrp != null)
                    {
                        AnsweringAgentGrp = DeviceMgr.GetAgentGrpAnyMediaServer(Media.ID, answeringAgentGrp);
                        return;
                    }
                    visitedRecords.Add(previousRecord);
                }

                // if we didn't find it, we have to go through the queue to see if we can find the agent grp
                // this works because when we get to this code, we would have at least the queue from the previous records
                if (AnsweringAgentGrp == null)
                {
                    // The agent's answer position is looked up as a key in the queue's agent
                    // groups. Example: position 2 selects the group stored under "2", if present.
                    Queue dialedQueue = DigitsDialedQueue;
                    int position = dialedQueue.GetQueueAnswerByPositionFromAgent(CalledAgent);
                    if (dialedQueue.AgentGrps.ContainsKey(position.ToString()))
                    {
                        AnsweringAgentGrp = dialedQueue.AgentGrps[position.ToString()];
                    }
                }

                if (null == AnsweringAgentGrp && null != AssociatedCall)
                {
                    string mediaID = Media.ID;
                    // With no reorder-buffer call, the method ends here. Otherwise, the buffered
                    // records and then the removed records are tried, each by its group and then,
                    // when this record has more than one part, by the buffered record's last
                    // dialed part.
                    if (null == ReorderBufferCall)
                        return;

                    foreach (ISMDRReorderBufferRecord r in ReorderBufferCall.Records)
                    {
                        if ((null != r) && AnsweringAgentGrp == null)
                        {
                            AnsweringAgentGrp = DeviceMgr.GetAgentGrp(mediaID, r.Parser.AnsweringAgentGrp);
                            if (AnsweringAgentGrp == null && Parser.DigitsDialedParsed.Length > 1)
                            {
                                //try to find the Answering Agent Group from the digits dialed just in case the answering group is not 
                                //in the record
                                AnsweringAgentGrp = DeviceMgr.GetAgentGrp(mediaID, r.Parser.DigitsDialedParsed[
                                    r.Parser.DigitsDialedParsed.Length - 1]);
                            }
                            if (AnsweringAgentGrp != null)
                            {
                                break;
                            }
                        }
                    }
                    foreach (ISMDRReorderBufferRecord r in ReorderBufferCall.RemovedRecords)
                    {
                        if ((null != r) && AnsweringAgentGrp == null)
                        {
                            AnsweringAgentGrp = DeviceMgr.GetAgentGrp(mediaID, r.Parser.AnsweringAgentGrp);
                            if (AnsweringAgentGrp == null && Parser.DigitsDialedParsed.Length > 1)
                            {
                                //try to find the Answering Agent Group from the digits dialed just in case the answering group is not 
                                //in the record
                                AnsweringAgentGrp = DeviceMgr.GetAgentGrp(mediaID, r.Parser.DigitsDialedParsed[
                                    r.Parser.DigitsDialedParsed.Length - 1]);
                            }
                            if (AnsweringAgentGrp != null)
                            {
                                break;
                            }
                        }
                    }

                }
            }
        }

        private void IgnoreCallingAgentMatchingCalledAgentForEHDA()
        {
            // A hot-desk user calling itself is credited only on the called side.
            if (Parser.IsCalledHotDeskUserValid && Parser.CallingParty == Parser.CalledHotDeskUser)
            {
                CallingPegCount = false;
                CallingPegDuration = false;
            }
        }

        private void HandleSpecialRecordAbandonedAtQueueButNotAgent()
        {
            // A short answer below the minimum agent talk time is not credited to the called
            // agent. This applies when another media server's record shows the same queue
            // abandoned and no record shows it answered.
            if (Parser.CallDurationTotalSecs < Statistics.GlobalStats.StatisticGlobal.Settings.MinimumAgentTalkTimeToCredit &&
                IsRecordAbandonedAtQueueButNotAtAgent()
                )
            {
                CalledPegCount = false;
                CalledPegDuration = false;
            }
        }

        private void HandleSpecialTransferedOutboundAndAccountCode()
        {
            //need to clear pegs for outbound and set account codes for transfered outbound calls
            if (IsOutboundCall || IsInternalCall)
            {
                // Transferred outbound or internal records that should not peg the caller lose
                // calling and account-code crediting. This step takes precedence over the
                // carry-over check below.
                if (!ShouldPegCallingDeviceOnTransferredOutboundCall())
                {
                    CallingPegCount = false;
                    CallingPegDuration = false;
                    AccCodePegCount = false;
                    AccCodePegDuration = false;
                    return;
                }
            }

            // The same caller and code re-entered on a trunk that was the previous record's third
            // trunk does not peg the account code again.
            if (ShouldDiscardAccountCodeCarryovers())
            {
                AccCodePegCount = false;
                AccCodePegDuration = false;
            }
        }

        private void HandleTransferedNoCallingAndCalledPegs()
        {
            // A called party already pegged by the previous internal transfer on the same media is
            // not pegged again, except on voice-mail callbacks.
            if (IsInternalCall && CalledParty != null && PreviousRecord != null && PreviousRecord.IsInternalCall && PreviousRecord.IsTransferedCall && PreviousRecord.CalledPegCount && CalledParty == PreviousRecord.CalledParty && PreviousRecord.Media == Media && !IsVWMCallback)
            {
                CalledPegCount = false;
            }
        }

        private void HandleTransferredACDCallsForRingGroup()
        {
            // account for change in the post routing software that does two distinct operations
            //1. Puts all records in the queue of consultation or internal calls.
            //2. Dispatches all calls to the individual agents.
            var calledVoiceExtension = CalledExtn as VoiceExtn;
            // A called extension with no agent logged in, in a ring group queue, and previously
            // productive off ACD inherits that queue after a transfer or conference. It does not
            // peg the queue again.
            if (null != calledVoiceExtension && 
                !calledVoiceExtension.HasConfiguredAgentLoggedIn && calledVoiceExtension.ExtensionNow != null &&
                calledVoiceExtension.ExtensionNow.PreviousState == AgentStates.ProductiveNotOnACDCall && 
                calledVoiceExtension.AssocQueue != null &&
                DeviceMgr.IsRingGroup(DeviceTypes.Queue, calledVoiceExtension.AssocQueue.PKey)
                && DigitsDialedQueue == null &&
                PreviousRecord != null && PreviousRecord.IsTransferedConferencedCall)
            {
                DigitsDialedQueue = (CalledExtn as VoiceExtn).AssocQueue;
                //previous record should have taken care of Queue Peg count and Duration
                QueuePegCount = false;
            }
        }

        private bool ShouldHandleTransferredACDCalls()
        {
            bool handleTransferredACDCalls = false;
            // The previous record's third party being this called party marks a transfer leg. For
            // a supervised ACD transfer followed by a later record to the same called party, queue
            // duration is not credited here.
            if (PreviousRecord.Parser.ThirdParty == Parser.CalledParty)
            {
                // Account for Supervised transfer call scenario and continuing call with outbound dialing scenario - 
                // PreviousRecord.CalledParty != PreviousRecord.ThirdParty
                // Consultation transfer call event scenario - PreviousRecord.CalledParty == PreviousRecord.ThirdParty
                if (IsInternalCall && PreviousRecord.IsSupervisedTransferedCall && PreviousRecord.IsACDCall &&
                    NextRecord != null && NextRecord.CalledParty == CalledParty && RecordGenerated < NextRecord.RecordGenerated)
                        //prevents an a->c transfer from thinking that b->c is the same as a->c
                {
                    QueuePegDuration = false;
                }
                handleTransferredACDCalls = true;
            }
            // Account for a case of two record scenario - Internal Transfered/Continuing call record pair
            if (PreviousRecord.IsInternalCall &&
                PreviousRecord.PreviousRecord != null &&
                PreviousRecord.PreviousRecord.Parser.ThirdParty == Parser.CalledParty)
            {
                handleTransferredACDCalls = true;
            }
            return handleTransferredACDCalls;
        }

        private void HandleTransferredACDCalls()
        {
            // Setting-gated: a non-ACD segment after an ACD record, not to an external trunk,
            // inherits the queue and group. It inherits them only when the previous record was
            // answered or lacked the 'I' flag. It drops the calling, queue, ANI and DNIS pegs
            // either way.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments &&
                !IsACDCall)
            {
                if (PreviousRecord != null &&
                    PreviousRecord.IsACDCall &&
                    !IsCalledPartyExternalTrunk
                    )
                {
                    if ((PreviousRecord.IsContinuingCall && ShouldHandleTransferredACDCalls()) ||
                        (AccountCode != null && ShouldCreditConsultationTransferCall(CalledParty)))
                    {
                        if (PreviousRecord.Parser.IsAnsweredCall ||
                            PreviousRecord.Parser.TransConfFlag != 'I')
                        {
                            DigitsDialedQueue = PreviousRecord.DigitsDialedQueue;
                            AnsweringAgentGrp = PreviousRecord.AnsweringAgentGrp;
                        }
                        CallingPegCount = false;
                        QueuePegCount = false;
                        ANIPegCount = false;
                        DNISPegCount = false;
                        return;
                    }
                }
            }

            // For answered non-ACD records, the call is searched for a record that dialed the same
            // digits to this caller. That record's caller then leads to an ACD continuing record
            // with a trunk third party, whose queue this record adopts.
            if (Statistics.GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments &&
                     !IsACDCall &&
                     Parser.IsAnsweredCall)
                {
                    //HD 30421440: In this case the queue is spelled wrong on the transfer record.
                    //We should check the record where the queue got transferred TO for the output records of the sender record
                    if (AssociatedCall != null && AssociatedCall.RecordList != null)
                    {
                        // matching refrence = (Parser.DigitsDialed == Parser.CallingParty)
                        var qRecords = from rec in AssociatedCall.RecordList
                                       where rec.Parser.DigitsDialed == this.Parser.DigitsDialed &&
                                             rec.Parser.CalledParty == this.Parser.CallingParty
                                       select rec;

                        var qRecord = qRecords.FirstOrDefault();

                        if (qRecord != null)
                        {
                            qRecords = from rec in AssociatedCall.RecordList
                                           where rec.IsACDCall && rec.IsContinuingCall && 
                                            rec.Parser.IsThirdPartyTrunk && rec.Parser.CalledParty == qRecord.Parser.CallingParty
                                           select rec;

                            var oRecord = qRecords.FirstOrDefault();
                          
                            if (oRecord != null && oRecord.DigitsDialedQueue != null && !(oRecord.IsCalledPartyExternalTrunk))
                            {
                                DigitsDialedQueue = oRecord.DigitsDialedQueue;

                                CallingPegCount = false;
                                QueuePegCount = false;
                                ANIPegCount = false;
                                DNISPegCount = false;

                            }
                        }
                    }
                }
                else if (Statistics.GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments &&
                        PreviousRecord != null &&
                    IsInternalCall && PreviousRecord.ThirdParty == CallingParty &&
                    PreviousRecord.DigitsDialedQueue == DigitsDialedQueue && PreviousRecord.CalledParty == CalledParty)
                {
                    // An internal leg from the previous record's third party, to the same called
                    // party and queue, does not peg the queue again.
                    QueuePegCount = false;
                }

        }

        
        private void CalculateAccountCodeCreditTime()
        {
            // A code that follows a code-less previous record credits both durations. Example: 30
            // s previous plus 45 s here gives 75. A different code on the same call ID and
            // sequence credits only this record's duration, and any other case leaves the value as
            // it was.
            if (null != PreviousRecord && Parser.IsAccCodeValid)
            {
                if (!(PreviousRecord.Parser.IsAccCodeValid))
                {
                    AccCodeCreditTime = PreviousRecord.Parser.CallDurationTotalSecs + Parser.CallDurationTotalSecs;
                }
                else
                {
                    if (IsDifferentAccountCodeOnSameCallID())
                    {
                        AccCodeCreditTime = Parser.CallDurationTotalSecs;
                    }
                }
            }
        }

        private bool IsRecordAbandonedAtQueueButNotAtAgent()
        {
            // Needs a called agent on a record that is not itself abandoned. True when another
            // media server's external, untransferred record abandoned the same queue and no other
            // record in the call answered it.
            if (null != AssociatedCall && CalledAgent != null && !IsAbandonedCall)
            {
                var interQueues = from r in AssociatedCall.RecordList
                                  where r != this && r.DigitsDialedQueue != null && r.DigitsDialedQueue == DigitsDialedQueue &&
                                        r.IsAbandonedCall && !r.IsTransferedCall && !r.IsInternalCall && r.Media != Media
                                  select r;

                var intraQueues = from r in AssociatedCall.RecordList
                                  where r != this && r.DigitsDialedQueue != null && r.DigitsDialedQueue == DigitsDialedQueue &&
                                        !r.IsAbandonedCall
                                  select r;
                if (interQueues.FirstOrDefault() != null && intraQueues.FirstOrDefault() == null)
                {
                    return true;
                }
            }
            return false;
        }
      
        /// <summary>
        /// Switches off every peg count and sets the call duration to zero, so the record
        /// contributes nothing when credited.
        /// </summary>
        public void Neuter()
        {
            ThirdPegCount = false;
            ANIPegCount = false;
            DNISPegCount = false;
            AccCodePegCount = false;
            CallingPegCount = false;
            QueuePegCount = false;
            CalledPegCount = false;
            AgentGrpPegCount = false;
            Parser.SetCallDuration(0);
        }

        private void SuppressNonACDDNISPegCountIfCallHasAtLeastOneACDRecord()
        {
            // A non-ACD record in a reorder buffer that contains an ACD call keeps its DNIS
            // duration but not its DNIS count. With the setting on, a DNIS resolved to a different
            // ID than the raw digits suppresses the DNIS duration.
            if (null != DNISDigits && null != ReorderBufferCall && ReorderBufferCall.HasAcdCall && IsNonACDCall)
            {
                DNISSuppressNonACDCount = true;
            }
            if (Statistics.GlobalStats.StatisticGlobal.Settings.UseDnisFixForPreMCD6 && (DNISDigits != null) && (Parser.DNISDigits != DNISDigits.ID))
            {
                DNISSuppressDuration = true;
            }
            return;
        }

        private bool ShouldDiscardAccountCodeCarryovers()
        {
            // Needs a previous record, a called trunk and an account code. It then requires the
            // same caller and code, with the previous third trunk being this called trunk.
            if (PreviousRecord == null)
                return false;

            if (CalledTrunk == null)
                return false;

            if (AccountCode == null)
                return false;

            return PreviousRecord.CallingParty == CallingParty &&
                PreviousRecord.Parser.AccCode == Parser.AccCode &&
                PreviousRecord.ThirdTrunk == CalledTrunk;
        }

        private bool IsDifferentAccountCodeOnSameCallID()
        {
            // Needs a code on the previous record. The call ID and sequence must match while the
            // codes differ; an empty or null previous code gives false.
            if (String.IsNullOrEmpty(PreviousRecord.Parser.AccCode))
                return false;

            return (PreviousRecord.Parser.CallID == Parser.CallID) &&
                    (PreviousRecord.Parser.CallIDSeq == Parser.CallIDSeq) &&
                    (PreviousRecord.Parser.AccCode != Parser.AccCode);
        }

        /// <summary>
        /// Helper method for scenarios where a record such as...
        /// CC04020010 02025748 3410  1 10 00:00:05 00:00:00 00:00:05 00:00:00   1 I TTNB   1000
        /// ...followed immediately by a master record with matching CallIDSeq and CallID, and AccCode, is driving
        /// false reduplications in the DailyTrunkServiceGrp.Update() method, for example.
        /// </summary>
        /// <returns></returns>
        private bool DoesCurrentAndPreviousContainAccountCodeForSameCallID()
        {
            // Both records must carry a code, and their call ID and sequence must match.
            if (String.IsNullOrEmpty(PreviousRecord.Parser.AccCode))
                return false;

            if (String.IsNullOrEmpty(Parser.AccCode))
                return false;

            return (PreviousRecord.Parser.CallID == Parser.CallID) && 
                   (PreviousRecord.Parser.CallIDSeq == Parser.CallIDSeq);
        }

        private bool PreviousRecordWithoutAccountCodeIsPresent()
        {
            // Walks back through records of this class. True when an earlier record on the same
            // call ID and sequence had no account code and was not abandoned while this one has
            // one.
            SX2KSMDRRecord lastRecord = PreviousRecord as SX2KSMDRRecord;
            for (HashSet<ISMDRRecord>processedRecords =
                new HashSet<ISMDRRecord>(); lastRecord != null && !processedRecords.Contains(lastRecord); lastRecord = lastRecord.PreviousRecord as SX2KSMDRRecord)
            {
                if (lastRecord.Parser.CallID == this.Parser.CallID &&
                    lastRecord.Parser.CallIDSeq == this.Parser.CallIDSeq &&
                    this.IsAccountCodeEntered &&
                    !lastRecord.IsAccountCodeEntered &&
                    !lastRecord.IsAbandonedCall)
                {
                    return true;
                }
                processedRecords.Add(lastRecord);
            }
            return false;
        }

        /// <summary>
        /// Set the previous call record to the record this record refers to. This method updates the PreviousRecord
        /// property of this object.
        /// </summary>
        public void SetPreviousRecord()
        {
            // Links only when a sequencer exists and no previous record is set yet. The calling,
            // called and third party are tried in turn, then the call ID for the special node
            // type. A link that RecordHelper rejects by record start time is dropped. The record
            // is added to the matcher in every case that reaches here.
            if (null != CallSequencer)
            {
                if (PreviousRecord == null)
                {
                    PreviousRecord = GetLastRecord(Media.ID, Parser.CallingParty)
                        ?? GetLastRecord(Media.ID, Parser.CalledParty)
                        ?? GetLastRecord(Media.ID, Parser.ThirdParty);
                    if (IsCallator5000)
                    {
                        PreviousRecord = PreviousRecord ?? GetLastRecord(String.Empty, CallID);
                    }
                    PreviousRecord = RecordHelper.IsInvalidSMDRLinkingByRecordStartTime(PreviousRecord, this) ? null : PreviousRecord;

                    Sequencer.LinkingLogger.LogLinking("SX2KSMDRRecord.SetPreviousRecord", this, PreviousRecord);

                    // For internal conferences, the forward chain from this record is walked with
                    // a visited list. A later conference record whose called party is this caller
                    // and whose third party is this called party means the link would loop, so it
                    // is dropped.
                    if (IsConferencedInternal && PreviousRecord != null)
                    {
                        // Don't allow cyclic/self-referential records that result from internal unsupervised conference

                        // first, build a list of records that have already been matched for this internal conference
                        List<ISMDRRecord> allPrevRecords = new List<ISMDRRecord>();
                        ISMDRRecord prevRecord = this;
                        allPrevRecords.Add(prevRecord);
                        while (prevRecord.NextRecord != null)
                        {
                            // don't hang in loop
                            if (allPrevRecords.Contains(prevRecord.NextRecord))
                                break;

                            if (prevRecord.NextRecord.IsConferencedCall &&
                                prevRecord.NextRecord.CalledParty == this.CallingParty &&
                                prevRecord.NextRecord.ThirdParty == this.CalledParty)
                            {
                                PreviousRecord = null;
                                break;
                            }
                            prevRecord = prevRecord.NextRecord;
                            allPrevRecords.Add(prevRecord);
                        }
                    }
                }
                RecordMatcher.AddRecord(this);
            }
        }

        private void TryLoadingQueueFromPreviousRecord()
        {
            // Borrowing runs when no queue is set, the queue is on another media server, or
            // several queues on this media share its reporting ID. Only the first part starting
            // with "P" is used. A miss keeps the existing queue.
            if (DigitsDialedQueue == null || DigitsDialedQueue.MediaServer != Media || DeviceMgr.GetAllQueuesWithReporting(DigitsDialedQueue.ID, Media.ID).Count > 1)
            {
                foreach (string part in Parser.DigitsDialedParsed)
                {
                    if (part.StartsWith("P"))
                    {
                        Queue queue = GetPreviousRecordQueue(this, part);
                        if (queue == null &&
                            Statistics.GlobalStats.StatisticGlobal.Settings.CreditCallDurationForConfernceCallsOnVirtualQueues &&
                            IsAnsweredACDCall &&
                            Parser.DoesDigitsDialedContainQueueReporting)
                        {
                            // With the setting on, an answered ACD call with queue reporting also
                            // searches forward for a later record with a lower sequence.
                            queue = GetNextRecordQueue(this, part);
                        }
                        DigitsDialedQueue = queue ?? DigitsDialedQueue;
                        break;
                    }
                }
            }
        }

        private void SeverAnyCircularLoops()
        {
            //sever any circular loops
            Call call = new Call();
            // Follows PreviousRecord links into a throwaway call. When a record reappears, the
            // call is sequenced and its first record's back link is cut, so later backward walks
            // end. Records of another type end the walk.
            call.Add(this);
            HashSet<ISMDRRecord> processedRecords = new HashSet<ISMDRRecord>();
            for (ISMDRRecord lastRecord = PreviousRecord; lastRecord != null && !processedRecords.Contains(lastRecord); lastRecord = lastRecord.PreviousRecord as SX2KSMDRRecord)
            {
                if (call.RecordList.Contains(lastRecord))
                {
                    call.Sequence();
                    call.FirstRecord.PreviousRecord = null;
                    break;
                }
                call.Add(lastRecord);
                processedRecords.Add(lastRecord);
            }
        }

        private bool ShouldUseCallingPegCount(ISMDRRecord lastRecord)
        {
            // Applies unless the record is an inbound, answered ACD call with a valid code. With
            // record linking on and a trunk caller, the walk back finds the nearest record with
            // this same caller to compare against.
            if (!Parser.IsInboundCall
                || !IsAnsweredACDCall
                || !Parser.IsAccCodeValid
                )
            {
                if (Statistics.GlobalStats.StatisticGlobal.Settings.LinkRecordsWithCallSequencer)
                {
                    if (CallingParty is Trunk)
                    {
                        ISMDRRecord backRecord;
                        for (backRecord = lastRecord;
                            null != backRecord && backRecord.CallingParty != CallingParty;
                            backRecord = backRecord.PreviousRecord)
                        {
                        }
                        if (null != backRecord)
                        {
                            lastRecord = backRecord;
                        }
                    }
                }

                if (lastRecord.IsContinuingCall)
                {
                    // duplicate outbound calls (inbound + transfer segment only)
                    if (lastRecord.Parser.IsCallingPartyTrunk && lastRecord.CallingPegCount &&
                        !lastRecord.IsAnsweredACDCall &&
                        (lastRecord.IsRequeuedCall || lastRecord.IsInterflowedCall || lastRecord.IsUnavailableCall ||
                        ((lastRecord.CallingTrunk == CallingTrunk) && IsAnsweredACDCall)))
                    {
                        
                        // we should not peg sender call with any trunk resource for CC05350104
                    }
                    else
                    {
                        // A continuing previous record on the same calling trunk suppresses the
                        // peg, unless this record answered an ACD call and the previous one did
                        // not.
                        if (Parser.IsCallingPartyTrunk && lastRecord.CallingTrunk == CallingTrunk)
                        {
                            if (!IsAnsweredACDCall || lastRecord.IsAnsweredACDCall)
                            {
                                return false;
                            }
                        }
                    }

                }

                if (CallingPegCount && Parser.IsCallingPartyTrunk && (CallingTrunk != lastRecord.CallingTrunk))
                {
                    // A pegged earlier record on the same trunk with the same direction and type,
                    // and not requeued, interflowed or unavailable, suppresses a repeat.
                    HashSet<ISMDRRecord> processedRecords = new HashSet<ISMDRRecord>();
                    for (ISMDRRecord record = lastRecord.PreviousRecord; record != null && !processedRecords.Contains(record); record = record.PreviousRecord)
                    {
                        if (record.Parser.IsCallingPartyTrunk && record.CallingTrunk == CallingTrunk && CallingTrunk != null
                            && record.CallingPegCount && !record.IsRequeuedCall && !record.IsInterflowedCall && !record.IsUnavailableCall
                            && IsSameCallDirection(record, this) && IsSameCallType(record, this))
                        {
                            return false;
                        }
                        processedRecords.Add(record);
                    }
                }


            }
            return CreditTrunkOnPreviouslyAnsweredCall(lastRecord);
        }

        protected bool IsSameCallDirection(ISMDRRecord record1, ISMDRRecord record2)
        {
            // Both outbound or both not outbound; inbound and internal records count as the same
            // direction here.
            return ((record1.IsOutboundCall == true) &&
                    (record2.IsOutboundCall == true)) ||
                   ((record1.IsOutboundCall == false) &&
                    (record2.IsOutboundCall == false));
        }

        protected bool IsSameCallType(ISMDRRecord record1, ISMDRRecord record2)
        {
            // Both answered ACD, both answered non-ACD, or both answered outbound; two unanswered
            // records give false.
            return ((record1.IsAnsweredACDCall == true) &&
                    (record2.IsAnsweredACDCall == true)) ||
                   ((record1.IsAnsweredNonACDCall == true) &&
                    (record2.IsAnsweredNonACDCall == true)) ||
                   ((record1.IsAnsweredOutboundCall == true) &&
                    (record2.IsAnsweredOutboundCall == true));
        }

        private bool CreditTrunkOnPreviouslyAnsweredCall(ISMDRRecord lastRecord)
        {
            // Inbound, answered, continuing previous records on the same trunk cancel the peg when
            // this record started within 90 seconds of that record's generation. This holds unless
            // this record answered ACD and the previous did not. Example: 60 s apart gives false,
            // and 120 s apart gives true.
            bool creditTrunkOnPreviouslyAnsweredCallFlag = ((lastRecord.IsContinuingCall.Equals(true)) &&
                                                            lastRecord.Parser.IsInboundCall &&
                                                            lastRecord.Parser.IsAnsweredCall);

            bool fixIncreasedCallCounterValueDueToNpsHoldAtQueueFlag = ((lastRecord.Parser.IsCallingPartyTrunk) &&
                                                                    (lastRecord.CallingTrunk == CallingTrunk) &&
                                                     (lastRecord.IsAnsweredACDCall || !IsAnsweredACDCall));

            if (creditTrunkOnPreviouslyAnsweredCallFlag && fixIncreasedCallCounterValueDueToNpsHoldAtQueueFlag)
            {

                if (System.Math.Abs((Parser.RecordStarted - lastRecord.Parser.RecordGenerated).TotalSeconds)<90)
                return false;
            }
            return true;
        }

        private bool IsLastRecordInterflowedToThisDigitsDialedQueue()
        {
            // True when the previous record interflowed, whether answered or abandoned, into this
            // record's digits-dialed queue. The caller guarantees that a previous record exists.
            return (PreviousRecord.IsInterflowedAbandonedCall ||
                    PreviousRecord.IsInterflowedCall) &&
                   (PreviousRecord.ThirdParty == DigitsDialedQueue);
        }

        private void SetEHDUCalledDevices()
        {
             // Fills the called extension from the hot-desk user when none was found, and logs a
             // warning at Warn level when that also fails. Subscribers are attached only for
             // inbound calls.
             if (Parser.IsCalledHotDeskUserValid && null == CalledExtn)
            {
                CalledExtn = DeviceMgr.GetExtn(Media.ID, Parser.CalledHotDeskUser);
                if (CalledExtn == null && Logger.ShouldLog(Level.Warn))
                {
                    Logger.Log(Level.Warn, "CalledExtn is null even though IsCalledHotDeskUserValid: {0} and CalledHotDeskUser: {1}", Parser.IsCalledHotDeskUserValid, Parser.CalledHotDeskUser);
                }
                var voiceExt = CalledExtn as VoiceExtn;
                if (voiceExt != null  && voiceExt.EmployeeID != null)
                {
                    SetCalledEmployee(voiceExt.EmployeeID);                    
                }

                if (null != voiceExt && voiceExt.IsSubscriber && Parser.IsInboundCall && voiceExt.SubscriberID != null)
                {
                    CalledSubscriber = DeviceMgr.GetSubscriber(voiceExt.SubscriberID);
                    if (CalledSubscriber != null)
                    {
                        Subscriber subscriber = CalledSubscriber;
                        if (null != subscriber.SubscriberPlan)
                            CheckAdvancedSubscriberPlan(subscriber.SubscriberPlan);
                    }
                }
            }
        }

        private void SetEHDUCallingDevices()
        {
             // Fills the calling extension from the hot-desk user when none was found. Unlike the
             // called side, no employee or subscriber is attached.
             if (Parser.IsCallingHotDeskUserValid && null == CallingExtn)
            {
                CallingExtn = DeviceMgr.GetExtn(Media.ID, Parser.CallingHotDeskUser);
                if (CallingExtn == null && Logger.ShouldLog(Level.Warn))
                {
                    Logger.Log(Level.Warn, "CallingExtn is null even though IsCallingHotDeskUserValid: {0} and CallingHotDeskUser: {1}", Parser.IsCallingHotDeskUserValid, Parser.CallingHotDeskUser);
                }
            }
        }

        private void SetCalledEmployee(string employeeID)
        {
            // Each employee lookup also checks the employee's subscriber plan for advanced rating.
            CalledEmployee = DeviceMgr.GetEmployee(employeeID);
            if (CalledEmployee != null)
            {
                Employee employee = CalledEmployee as Employee;
                if (null != employee.SubscriberPlan)
                    CheckAdvancedSubscriberPlan(employee.SubscriberPlan);
            }
        }

        private void SetCallingEmployee(string employeeID)
        {
            CallingEmployee = DeviceMgr.GetEmployee(employeeID);
            if (CallingEmployee != null)
            {
	            Employee employee = CallingEmployee as Employee;
					if (null != employee.SubscriberPlan)
		            CheckAdvancedSubscriberPlan(employee.SubscriberPlan);
            }
		}
        
        /// <summary>
        /// Any rate on the inbound, outbound or internal pattern root turns advanced rating on.
        /// This method never turns it back off.
        /// </summary>
        private void CheckAdvancedSubscriberPlan(CallAccounting.SubscriberPlan plan)
        {
            if (plan.InboundPatternRoot.Rate != null ||
                plan.OutboundPatternRoot.Rate != null ||
                plan.InternalPatternRoot.Rate != null)
                UseAdvancedSubscriberPlan = true;
        }

        private void CheckIfCallingPartyIsIvrPort()
        {
            // Marks the segment as IVR when the raw calling party is a known IVR port. The next
            // segment's IVR-transfer check reads this flag from its previous record.
            if (Parser.CallingParty != null && DeviceMgr.IsIVRPort(Parser.CallingParty))
            {
                mIsIVRCallSegment = true;
            }
        }

        private void CheckPrimaryQueueIfAgentIsOnSecondaryOrBackupMedia()
        {
            VoiceAgent calledVoiceAgent = CalledAgent as VoiceAgent;
            // With no queue found on the first pass, the digits-dialed lookup is repeated across
            // all media servers for an agent on secondary media, or an agent whose active media
            // differs from home under the special node type. Otherwise, it is repeated when the
            // last dialable check found a queue the agent is not in.
            if (DigitsDialedQueue == null && null != calledVoiceAgent)
            {
                if (calledVoiceAgent.IsOnSecondaryMedia || (IsCallator5000 && (calledVoiceAgent.ActiveMedia != calledVoiceAgent.MediaServer)))
                {
                    GetDigitDialedDevices(true);
                }
                else
                {
                    if (m_queueDialableIsNotAQueue && CalledAgent.IsValid)
                    {
                        GetDigitDialedDevices(true);
                    }
                }
            }              
        }

        private void HandleSpecialTransferIn()
        {
            // Reset first, then set only for an untransferred IP-trunk call to a virtual job or
            // reporting port. The earlier outbound record must have dialed the same target without
            // a transfer. Walking back, records to IP trunks with matching digits are skipped, and
            // an earlier trunk transfer flagged 'T' or 'X' sets the flag.
            IsTransferInToBePegged = false;
            if (!IsTransferedCall)
            {
                //Is Calling party a BCS trunk?
                if (Parser.IsCallingPartyValid && Parser.IsCallingPartyTrunk && Parser.IsCallingPartyIPTrunk)
                {
                    if (Parser.IsCalledPartyValid && CalledParty != null &&
                        (CalledParty.Type == DeviceTypes.VirtualJob || CalledParty.Type == DeviceTypes.ReportingPort))
                    {
                        //Lets Find the first record where the agent transferred the call or conferenced.
                        if (!string.IsNullOrEmpty(DigitsDialed))
                        {
                            if (DigitsDialed.EndsWith(CalledParty.ID))
                            {
                                if (PreviousRecord != null)
                                {
                                    ISMDRRecord currentRecord = PreviousRecord;
                                    if (currentRecord != null)
                                    {
                                        if (currentRecord.IsOutboundCall)
                                        {
                                            if (!string.IsNullOrEmpty(currentRecord.DigitsDialed))
                                            {
                                                if (currentRecord.DigitsDialed.EndsWith(CalledParty.ID))
                                                {
                                                    if (!currentRecord.IsTransferedCall)
                                                    {
                                                        currentRecord = currentRecord.PreviousRecord;

                                                        HashSet<ISMDRRecord> processedRecords = new HashSet<ISMDRRecord>();
                                                        while (currentRecord != null && !processedRecords.Contains(currentRecord))
                                                        {
                                                            processedRecords.Add(currentRecord);
                                                            if (!string.IsNullOrEmpty(currentRecord.DigitsDialed))
                                                            {
                                                                if (currentRecord.DigitsDialed.EndsWith(
                                                                    CalledParty.ID))
                                                                {
                                                                    if (currentRecord.Parser.IsCalledPartyValid &&
                                                                        (currentRecord.Parser.IsCalledPartyIPTrunk))
                                                                    {
                                                                        currentRecord = currentRecord.PreviousRecord;
                                                                        continue;
                                                                    }
                                                                }
                                                            }
                                                            if (currentRecord.Parser.IsThirdPartyTrunk)
                                                            {
                                                                if (currentRecord.Parser.TransConfFlag == 'T' || currentRecord.Parser.TransConfFlag == 'X')
                                                                {
                                                                    IsTransferInToBePegged = true;
                                                                    break;
                                                                }
                                                            }
                                                            currentRecord = currentRecord.PreviousRecord;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void UpdateANIDigits()
        {
            // Only when the system ID was stripped: the call is sequenced and its first record
            // checked. That record must be an inbound external call, not conferenced and not
            // intra-switch, with an ANI that lacks trunk reporting. The node ID is then put back
            // into this record's ANI, provided it has dialed digits.
            if (IsSystemIDStripedInANI)
            {
                AssociatedCall.Sequence();
                var firstRecord = AssociatedCall.FirstRecord;
                if (firstRecord != null && !firstRecord.IsInternalCall && !firstRecord.IsConferencedCall && !firstRecord.IsIntraSwitchInboundCall && !firstRecord.Parser.IsANIContainsTrunkReporting)
                {
                    if (firstRecord.Parser.IsInboundCall)
                    {
                        // General location of where/how the call came into the system )
                        // Callator 5100 CallId is stripped from ANI, Dorretor CallId is not striped from ANI => Never update Dorretor
                        if (Parser.DigitsDialedParsed.Length != 0)
                        {
                            AddSystemIDFromANIUsingCallID(Parser);
                        }
                    }
                }
            }
        }

        private string TrimLeadingZeroes(string callID)
        {
            // Example: "0070" becomes "70", and a string of only zeros becomes empty.
            return callID.TrimStart(new char[]{'0'});
        }

        /// <summary>
        /// Callator 5100: CallId is stripped from ANI. This method properly fix ANIDigits
        /// Dorretor: CallId is not striped from ANI => Never call this method for it
        /// </summary>
        /// <param name="Parser"></param>
        /// <returns></returns>
        private void AddSystemIDFromANIUsingCallID(ISMDRParser Parser)
        {
            // Puts the trimmed call ID node after a leading "T" when present, and at the front
            // otherwise. Example: node "007" with ANI "T5551234" gives "T75551234". An empty ANI
            // becomes the node ID alone.
            string sysId = TrimLeadingZeroes(Parser.CallIDNode);
            if (Parser.ANIDigits != "")
            {
                bool hasCO = ( Parser.ANIDigits[0] == 'T');
                string ANIWithoutCO = (hasCO ) ? Parser.ANIDigits.Substring(1) :  Parser.ANIDigits;
                if (hasCO)
                {
                    Parser.ANIDigits = "T" + sysId + ANIWithoutCO;

                }
                else
                {
                    Parser.ANIDigits = sysId + ANIWithoutCO;
                }
            }
            else
            {
                Parser.ANIDigits = sysId;
            } 
           

        }

        private void CheckIfQueueIsLoaded()
        {            
            // Only logs an error when an answered ACD call with queue reporting ended up without a
            // queue; crediting is not changed.
            if (IsAnsweredACDCall && Parser.DoesDigitsDialedContainQueueReporting && DigitsDialedQueue == null)
                {
                    Logger.Log(Level.Error, 
                                "DigitsDialedQueue = null. DigitsDialed {0}, CalledParty {1}, CalledAgent {2}. Record {3}", 
                                DigitsDialed, Parser.CalledParty, CalledAgent == null ? "NULL" : CalledAgent.ID, ToString()
                            );
                }                      
        }
#endregion

        #region ToString()
        /// <summary>
        /// Prints the raw SMDR record datas.
        /// </summary>
        /// <returns>The raw SMDR record for this SMDR record parsecd by jaltaRen</returns>
        public override string ToString()
        {
            // Shows the raw record text, with "NULL" in place of a missing record or parser.
            if (Parser != null)
            {
                string record = (Parser.Record ?? "NULL");
                return string.Format("SX2KSMDRRecord: {0}", record);
            }
            else return "NULL";
        }
        #endregion

        /// <summary>
        /// Built once in the constructor after Init and bound to this record; GetANI reads it.
        /// </summary>
        private ANIFormatter ANIFormatter { get; set; }

        /// <summary>
        /// True when this segment came from an IVR port or continues an IVR transfer. Both checks
        /// that set it run during device lookup and analysis.
        /// </summary>
        private bool mIsIVRCallSegment;

        /// <summary>
        /// Public so that the next segment, through its PreviousRecord, can read whether this one
        /// was an IVR segment.
        /// </summary>
        public bool IsIVRCallSegment
        {
            get { return mIsIVRCallSegment; }
            set { mIsIVRCallSegment = value; }
        }
    }
}

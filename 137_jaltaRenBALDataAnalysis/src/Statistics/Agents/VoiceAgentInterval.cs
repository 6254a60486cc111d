/*
 * Credits one voice agent's time interval with statistics drawn from call records. CreditInterval
 * sends classification-code records to their own handler and casts everything else to an SMDR
 * record. It then tries a fixed chain of tests: answered ACD, answered non-ACD, outbound,
 * abandoned, requeued, and finally a called-extension case. After that it runs a separate transfer
 * and conference check, and passes costed answers and outbound calls to CostInterval. Requeues are
 * also pegged on the agent's shifts. Account-code crediting adds ACDCountWithAccountCode at most
 * once per chain of linked records, and every PreviousRecord walk keeps a visited list so that a
 * cycle ends the walk.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Interval statistics bucket for one voice agent; the counters it increments are inherited,
    /// since none are declared in this class.
    /// </summary>
    public class VoiceAgentInterval : AgentInterval
    {
        /// <summary>
        /// Holds the same agent passed to the base constructor, typed as VoiceAgent, so the requeue
        /// and classification paths can compare records and shifts against it directly.
        /// </summary>
        public VoiceAgent MyAgent { get; set; }

        public VoiceAgentInterval(VoiceAgent agent, DateTime time)
            : base(agent, time)
        {
            MyAgent = agent;
        }

        /// <summary>
        /// Credit Interval data with information from a standard SMDR Record
        /// </summary>
        /// <param name="record"></param>
        /// <returns>
        /// true if able to credit the interval data with information from the record
        /// false otherwise
        /// </returns>
        public override bool CreditInterval(IRecord record)
        {
            // Classification-code records carry no SMDR fields, so they take a separate path and
            // are always reported as credited, even when the agent does not match and nothing is
            // pegged.
            if ( record is ClassificationCodeRecord )
            {
                CreditIntervalWithClassificationCode(record as ClassificationCodeRecord);
                return true;
            }
            // A record that cannot be cast logs a warning and returns false with no counter
            // touched.
            ISMDRRecord SMDRRecord = RecordHelper.SMDRCast(record);
            if ( SMDRRecord == null )
            {
                Logger.Log(Level.WARNING, "SMDR Cast Failed: " + record.RecordType);
                return false;
            }
            // These are filled by whichever Credit test succeeds; costAnalysis gates the call
            // counts, CallDuration is added regardless, and both are passed to CostInterval at the
            // end.
            int CallDuration = 0;
            int secsToAns = 0;
            bool costAnalysis = false;
            bool creditCost = false;
            bool creditSuccess = false;
            // The internal/external split is computed once and shared by the ACD and non-ACD
            // branches.
            bool bInternalCall = StatStreamHelper.IsInboundCallInternal(SMDRRecord);
            bool eventCreditedWithoutCostCenterInformation = false;
            IMedia mediaServer = Device.MediaServer;

            // The branches are exclusive and tried in order, so a record the ACD test claims is
            // never also counted as non-ACD, outbound, abandoned or requeued.
            if ( SMDRRecord.CreditAnswerACD(Device, ref costAnalysis, ref CallDuration, ref secsToAns) )
            {
                // Counts and time to answer are added only when costAnalysis is set, while the
                // durations below are added for every record this test claims.
                if ( costAnalysis )
                {
                    ACDCount++;
                    if ( bInternalCall )
                        InternalACDCount++;
                    else
                        ExternalACDCount++;

                    if ( secsToAns > 0 )	// ignore negative tt ans numbers
                        ACDTimeToAns += secsToAns;
                }
                ACDDuration += CallDuration;
                if ( bInternalCall )
                    InternalACDDuration += CallDuration;
                else
                    ExternalACDDuration += CallDuration;

                // creditCost makes CostInterval run at the end; creditSuccess is the return value.
                creditCost = true;
                creditSuccess = true;
            }
            else if ( SMDRRecord.CreditAnswerNonACD(Device, ref costAnalysis, ref CallDuration) )
            {
                if ( costAnalysis )
                {
                        // All of these must hold, including a previous record whose third-party ID
                        // contains "P" or which has a dialed queue; then no non-ACD count is
                        // added, but the durations below still are.
                        if ( (SMDRRecord.Parser != null) && (SMDRRecord.PreviousRecord != null) && SMDRRecord.IsConferencedInternal && SMDRRecord.Parser.IsThirdPartyIPTrunk && ( (SMDRRecord.PreviousRecord.ThirdParty != null && SMDRRecord.PreviousRecord.ThirdParty.ID.Contains( "P" )) || (SMDRRecord.PreviousRecord.DigitsDialedQueue != null) ) )
                        {
                            // do nothing here - this is really an ACD Entry but IServer did not IDNet Credit Record = 02
                        }
                        else
                        {
                            NonACDCount++;
                            if ( bInternalCall )
                                InternalNonACDCount++;
                            else
                                ExternalNonACDCount++;
                        }
                }
                // Duration is credited whether or not costAnalysis was set and whether or not the
                // count above was skipped.
                NonACDDuration += CallDuration;
                if ( bInternalCall )
                    InternalNonACDDuration += CallDuration;
                else
                    ExternalNonACDDuration += CallDuration;

                creditCost = true;
                creditSuccess = true;
            }
            else if ( SMDRRecord.CreditAnswerOutbound(Device, mediaServer, ref costAnalysis, ref CallDuration) )
            {
                // If an agent had any outbound services, then all calls which are Answered and then transfered
                // by these agents are pegged as Outbound calls
                // Ex : Transfering calls to other numbers

                eventCreditedWithoutCostCenterInformation = false;

                // When the flag ends up true, this record adds no outbound count, duration or
                // cost, and the later transfer and conference checks are skipped as well.
                if (SMDRRecord.PreviousRecord != null 
                    && SMDRRecord.CalledTrunk != null
                    && SMDRRecord.CalledTrunk.IsIntraSwitch
                    && SMDRRecord.ThirdParty == null
                    && !string.IsNullOrEmpty(SMDRRecord.AssocCallID)
                    )
                {
                    // Looks up a hunt group on the previous record's media server by the digits
                    // dialed; a trunk-type group means the call left through a trunk hunt group.
                    HuntGrp agentsHuntGroup = Device.DeviceManager.GetHuntGroupAnyMediaServer(SMDRRecord.PreviousRecord.Media.ID, SMDRRecord.DigitsDialed);
                    if (agentsHuntGroup != null && agentsHuntGroup.HuntGroupType == HuntGroupType.Trunk)
                    {
                        eventCreditedWithoutCostCenterInformation = true;
                    }

                    // ReferenceEquals requires the very same calling-party object on both records,
                    // not merely an equal one.
                    if (SMDRRecord.PreviousRecord.IsOutboundCall
                        && Object.ReferenceEquals(SMDRRecord.CallingParty, SMDRRecord.PreviousRecord.CallingParty))
                    {
                        eventCreditedWithoutCostCenterInformation = true;
                    }
                }

                // For a transfer with a third party and no associated call ID, the third party is
                // tested as a trunk hunt group by PKey, or, when it is a bare extension, against
                // the members of every trunk hunt group.
                if (SMDRRecord.IsTransferedCall && SMDRRecord.ThirdParty != null
                    && string.IsNullOrEmpty(SMDRRecord.AssocCallID) )
                {
                    HuntGrp huntgrp = Device.DeviceManager.GetDeviceByPkey(SMDRRecord.ThirdParty.PKey) as HuntGrp;
                    if (huntgrp != null)
                    {
                        if (huntgrp.HuntGroupType == HuntGroupType.Trunk)
                        {
                            eventCreditedWithoutCostCenterInformation = true;
                        }                        
                    }
                    else if ( SMDRRecord.ThirdAgent == null && SMDRRecord.ThirdEmployee == null && SMDRRecord.ThirdExtn != null && SMDRRecord.ThirdQueue == null && SMDRRecord.ThirdTrunk == null )
                    {
                        // Linear scan of every hunt group; the first trunk-type group containing
                        // the extension sets the flag and ends the loop.
                        foreach (var hg in Device.DeviceManager.HuntGroups)
                        {
                            if (hg.Value.HuntGroupType == HuntGroupType.Trunk
                                && hg.Value.Extns.ContainsValue(SMDRRecord.ThirdExtn))
                            {
                                eventCreditedWithoutCostCenterInformation = true;
                                break;
                            }
                        }
                    }
                }
                else if ( SMDRRecord.CalledAgent == null && SMDRRecord.CalledEmployee == null && SMDRRecord.CalledExtn != null && SMDRRecord.CalledTrunk == null && SMDRRecord.ThirdParty == null
                    && string.IsNullOrEmpty(SMDRRecord.AssocCallID))
                {
                    // Reached only when the transfer case above does not apply: a call placed
                    // straight to a bare extension with no third party and no associated call ID
                    // gets the same trunk hunt group test.
                    foreach (var hg in Device.DeviceManager.HuntGroups)
                    {
                        if (hg.Value.HuntGroupType == HuntGroupType.Trunk
                            && hg.Value.Extns.ContainsValue(SMDRRecord.CalledExtn))
                        {
                            eventCreditedWithoutCostCenterInformation = true;
                            break;
                        }
                    }
                }
                //evaluate outside thirdparty logic
                if (!eventCreditedWithoutCostCenterInformation)
                {
                    if (costAnalysis)
                    {
                        // The short-call test uses <=, so with a threshold of 10 seconds a
                        // 10-second call counts as short and an 11-second call does not.
                        OutCount++;
                        // short outbound count
                        if (CallDuration <= Properties.Settings.Default.ShortOutThresholdSeconds)
                            ShortOutCount++;
                        if (SMDRRecord.IsExternalOutboundCall)
                            ExternalOutCount++;
                        else
                            InternalOutCount++;
                    }
                    OutDuration += CallDuration;
                    if (SMDRRecord.IsExternalOutboundCall)
                        ExternalOutDuration += CallDuration;
                    else
                        InternalOutDuration += CallDuration;

                    // These are set only inside the unsuppressed block, so a suppressed outbound
                    // record is never costed and returns false.
                    creditCost = true;
                    creditSuccess = true;
                }

            }
            else if ( SMDRRecord.CreditAbandonned(Device, ref costAnalysis, ref CallDuration) )
            {
                // The duration returned by CreditAbandonned is summed into TotalTTAbd; creditCost
                // stays false, so abandons are never passed to CostInterval.
                AbandonCount++;
                TotalTTAbd += CallDuration;
                creditSuccess = true;
            }
            else if ( SMDRRecord.CreditRequeued(Device, ref costAnalysis) )
            {
                // A requeue is pegged on the agent's shifts and shift interval as well as on this
                // interval's RequeueCount.
                VoiceAgent agent = MyAgent;

                CreditRequeueForAgentEvents(SMDRRecord, agent);

                RequeueCount++;
                creditSuccess = true;
            }
            else if ( SMDRRecord.CalledAgent == null && SMDRRecord.CalledEmployee == null && SMDRRecord.CalledExtn != null && SMDRRecord.CalledTrunk == null && SMDRRecord.ThirdAgent != null && Device == SMDRRecord.ThirdAgent
                && string.IsNullOrEmpty(SMDRRecord.AssocCallID) )
            {
                // Last case in the chain: a call to a bare extension on which this agent is the
                // third agent. It adds no counter, and it only sets the flag that blocks the
                // transfer and conference checks below.
                foreach (var hg in Device.DeviceManager.HuntGroups)
                {
                    if (hg.Value.HuntGroupType == HuntGroupType.Trunk
                        && hg.Value.Extns.ContainsValue(SMDRRecord.CalledExtn))
                    {
                        eventCreditedWithoutCostCenterInformation = true;
                        break;
                    }
                }
            }
            //evaluate outside thirdparty logic
            if (!eventCreditedWithoutCostCenterInformation)
            {
                // This check is independent of the chain above, so a record already credited as
                // ACD or outbound can also count as one of transferred in, transferred out or
                // conferenced.
                if ( SMDRRecord.CreditTransferredIn(Device) )
                {
                    TransInCount++;
                    creditSuccess = true;
                }
                else if ( SMDRRecord.CreditTransferredOut(Device) )
                {
                    TransOutCount++;
                    creditSuccess = true;
                }
                else if ( SMDRRecord.CreditConferenced(Device) )
                {
                    ConfCount++;
                    creditSuccess = true;
                }
            }

            if ( creditCost )
            {
                // The as-cast passes null when the record is not a CostedRecord.
                CostInterval(record as CostedRecord, costAnalysis, CallDuration);
            }

            return creditSuccess;
        }

        /// <summary>
        /// The || short-circuits, so once a shift in Shifts matches, CurrentShift and
        /// PresenceShifts are not pegged; the shift interval is pegged only if some collection
        /// matched.
        /// </summary>
        private void CreditRequeueForAgentEvents(ISMDRRecord smdrRecord, VoiceAgent agent)
        {
            if (agent == null) return;

            // doing 3 checks.  At least one must be successful.
            if (!(PegRequeueCount(smdrRecord, agent.ShiftStats.Shifts) ||
                  PegRequeueCount(smdrRecord, agent.ShiftStats.CurrentShift) ||
                  PegRequeueCount(smdrRecord, agent.ShiftStats.PresenceShifts)))
            {
                Logger.Log(Level.INFORMATION, "Couldn't find shift for record starting at " + smdrRecord.Parser.RecordTime.ToString() + " for " + Device.ID);
                return;
            }

            // Peg Agent Interval.  Since the call generated after the requeue, the requeued timestamp probably 
            // falls in the next day's statistics.  Thus, use the RecordGenerated instead
            DateTime requeueLogoutTime = smdrRecord.Parser.RecordGenerated;

            // The shift interval is picked by generation time and created if it does not exist.
            agent.ShiftStats.ShiftIntervalData.GetCreateShiftInterval(requeueLogoutTime).RequeueCount++;
        }

        /// <summary>
        /// Does not stop at the first match: every matching shift in the list is incremented, and
        /// the result is true if any one matched.
        /// </summary>
        private bool PegRequeueCount(ISMDRRecord smdrRecord, System.Collections.Generic.List<AgentShift> shifts)
        {
            bool flag = false;
            foreach (AgentShift shift in shifts)
            {
                if ( PegRequeueCount(smdrRecord, shift) )
                    flag = true;
            }
            return flag;
        }

        /// <summary>
        /// A shift matches if login is at or before the record's generation time and either logout,
        /// or an Available last credit, is at most 20 seconds before it. Example: logout 17:00:00,
        /// generated 17:00:15 gives 16:59:55 &lt;= 17:00:00, so it is pegged; generated 17:00:25 is
        /// pegged only if Available was credited at or after 17:00:05.
        /// </summary>
        private bool PegRequeueCount(ISMDRRecord smdrRecord, AgentShift shift)
        {
            bool flag = false;

            if ( shift != null
                && shift.Login <= smdrRecord.Parser.RecordGenerated
                && (smdrRecord.Parser.RecordGenerated.AddSeconds(-20) <= shift.Logout || (shift.LastCreditedState == AgentStates.Available && smdrRecord.Parser.RecordGenerated.AddSeconds(-20) <= shift.LastCreditedTime)) )
            {
                shift.RequeueCount++;
                // Dirty marks the shift as changed.
                shift.Dirty = true;
                flag = true;
            }

            return flag;
        }

        /// <summary>
        /// Performs the work necessary to credit agent's account code statistics
        /// </summary>
        /// <param name="record"></param>
        internal void PerformAccountCodeCrediting(ISMDRRecord record)
        {
            // The inbound test reads the parser while the outbound test reads the record. Outbound
            // codes also need the global setting and must not be an EHDA outbound summary record
            // with an account code.
            if ( record.Parser.IsInboundCall )
            {
                // Credit all available Account Codes as Inbound calls must have an Account Code(AccountCode)
                // RecordedAccountCode time always has valid value for inbound calls
                InboundAccountCodesCount++;
            }
            else if ( record.IsOutboundCall  
                && StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents
                && !record.IsEHDAOutboundSummaryRecordWithAccountCode )
            {
                // Credit all available Account Codes as Outbound calls must have an Account Code(AccountCode)
                // RecordedAccountCode time can have valid value or be empty for outbound calls
                OutboundAccountCodesCount++;
            }

            // ACDCountWithAccountCode rises only for an answered ACD call with no earlier record
            // in its chain that credited an account code to this device, and whose own code is not
            // the default non-compliance code.
            if ( (record.IsAnsweredACDCall && !IsAgentAcdCallPreviouslyPeggedWithAtLeastOneAccountCode(record)) && !IsAccountCodeNonCompliance(record) )
            {
                VoiceAgentInterval interval = GetIntervalToCreditWithACDCountWithAccountCode(record);
                if ( interval != null )
                    interval.ACDCountWithAccountCode++;
            }
        }

        /// <summary>
        /// With no previous record, this interval is returned only if the record itself is a costed
        /// ACD answer. Otherwise the walk starts at the record itself and returns the agent
        /// interval for the RecordTime of the first costed ACD answer found. It returns null if
        /// none is found or a cycle is met.
        /// </summary>
        private VoiceAgentInterval GetIntervalToCreditWithACDCountWithAccountCode(ISMDRRecord record)
        {
            VoiceAgentInterval interval = null;
            if ( record.PreviousRecord == null )
            {
                bool costItem = false;
                int duration = 0;
                if ( record.CreditAnswerACD(Device, ref costItem, ref duration) && costItem )
                {
                    // have to use "this" here because record.Parser.RecordTime could be different than record.CreditingDeviceList.CreditingTime
                    // and we need this record credited to the interval it was credited for the base ACD count
                    interval = this;
                }
            }
            else
            {
                // Traverse the Previous Records link in the search of the 1st chronological Answered ACD record
                ISMDRRecord currentRecord = record;
                bool costItem = false;
                int duration = 0;
                System.Collections.Generic.List<ISMDRRecord> processedRecords = new System.Collections.Generic.List<ISMDRRecord>();
                while ( interval == null && currentRecord != null )
                {
                    // A revisited record means the links form a cycle; the walk logs a warning and
                    // returns null.
                    if ( processedRecords.Contains(currentRecord) )
                    {
                        Logger.Log(Level.WARNING, "VoiceAgentInterval - Infinite Loop detected while checking for Answered ACD!");
                        break;
                    }
                    if ( currentRecord.CreditAnswerACD(Device, ref costItem, ref duration) && costItem )
                    {
                        interval = ((VoiceAgent)Device).AgentByPeriod.GetCreateAgentInterval(currentRecord.Parser.RecordTime);
                    }
                    else
                    {
                        processedRecords.Add(currentRecord);
                        currentRecord = currentRecord.PreviousRecord;
                    }
                }
            }
            return interval;
        }

        /// <summary>
        /// Credits the interval with information from a Class Record
        /// </summary>
        /// <param name="classRecord"></param>
        private void CreditIntervalWithClassificationCode(ClassificationCodeRecord classRecord)
        {
            // Classification records for another agent are ignored entirely.
            if ( classRecord.Agent != MyAgent )
                return;

            // Always peg inbound disposition code Account Code statistics since
            // non-compliance agents will create a classification code record next to
            // be followed by a new account code classification code Term. Peg directly
            // agent interval.
            // Peg the first available Account Code
            if ( classRecord.IsInboundCall )
            {
                InboundAccountCodesCount++;
            }
            else if ( classRecord.IsOutboundCall 
                && StatisticGlobal.Settings.CreditOutboundAccountCodesAgainstAgents
                )
            {
                OutboundAccountCodesCount++;
            }

            AccCode code = classRecord.ClassificationCode;
            // The ACD account-code count applies only when the classification record is an ACD
            // call for this device and its code is not the default non-compliance one.
            if ( classRecord.IsACDCallForDevice(Device) && !code.IsDefaultNonCompliance )
            {
                string deviceId = Device.ID;

                bool isDeviceAreadyPeggedWithAccountCodeViaSMDR = false;
                ISMDRRecord smdrRecord = classRecord.AssociatedSMDRRecord;
                // save a round trip to the database and just check the peggings on the device
                if ( smdrRecord != null && smdrRecord.AssociatedCall != null && smdrRecord.AssociatedCall.RecordList != null )
                {
                    // Scans the associated call's records that name this agent as called or
                    // calling, and stops at the first one that credited an account code or whose
                    // earlier chain did.
                    foreach ( ISMDRRecord saveSMDRRecord in smdrRecord.AssociatedCall.RecordList )
                    {
                        if ( saveSMDRRecord != null && (saveSMDRRecord.CalledAgent == MyAgent || saveSMDRRecord.CallingAgent == MyAgent) )
                        {
                            if ( saveSMDRRecord.CreditAccountCode(Device) || IsAgentAcdCallPreviouslyPeggedWithAtLeastOneAccountCode(saveSMDRRecord) )
                            {
                                isDeviceAreadyPeggedWithAccountCodeViaSMDR = true;
                                if ( Logger.ShouldLog(Level.DEBUG) )
                                {
                                    Logger.Log(Level.DEBUG, "CreditIntervalWithClassificationCode: isDeviceAreadyPeggedWithAccountCodeViaSMDR = True, DeviceID = " + deviceId);
                                    if ( Logger.ShouldLog(Level.DEBUG) )
                                        Logger.Log(Level.DEBUG, "SMDR record: " + saveSMDRRecord.ToString());
                                }
                                break;
                            }
                        }
                    }
                }

                // Pegs only the first classification record for this device when SMDR crediting
                // has not already done so, then records the device on the classification record.
                if (classRecord.IsFirsClassRecordForDevice(Device) && !isDeviceAreadyPeggedWithAccountCodeViaSMDR)
                {
                    ACDCountWithAccountCode++;
                    classRecord.PegDeviceAsWithClassificationCode(Device);
                }
            }
        }

        private static bool IsAccountCodeNonCompliance(ISMDRRecord smdrRecord)
        {
            // A null account code counts as compliant.
            return smdrRecord.AccountCode != null && smdrRecord.AccountCode.IsDefaultNonCompliance;
        }

        /// <summary>
        /// Walks back from the previous record, not the record itself, and returns true at the
        /// first one crediting an account code to this device. On a cycle the result is false,
        /// because the loop runs only while nothing is credited; for example, with A and B linked
        /// to each other, starting at B checks B, then A, then meets B again.
        /// </summary>
        private bool IsAgentAcdCallPreviouslyPeggedWithAtLeastOneAccountCode(ISMDRRecord record)
        {
            bool hasCredited = false;
            ISMDRRecord checkRecord = record.PreviousRecord;
            System.Collections.Generic.List<ISMDRRecord> maximumRecordCheck = new System.Collections.Generic.List<ISMDRRecord>();
            bool inFiniteLoop = false;
            while ( checkRecord != null && (hasCredited == false) )
            {
                if ( maximumRecordCheck.Contains(checkRecord) )
                {
                    // if we've already checked this record before, we have to be stuck in an infinite loop somehow
                    inFiniteLoop = true;
                    break;
                }
                else
                {
                    hasCredited = checkRecord.CreditAccountCode(Device);
                    maximumRecordCheck.Add(checkRecord);
                }
                checkRecord = checkRecord.PreviousRecord;
            }
            if ( inFiniteLoop )
            {
                // Details are logged only when the setting is on: each visited record's raw text,
                // whether it has a reorder-buffer call, and then the record that closed the loop,
                // which is non-null because the loop broke on it.
                if ( StatisticGlobal.Settings.LogSMDRAccountCodeInfiniteLoop )
                {
                    // Log an error and get out of Dodge
                    Logger.Log(Level.WARNING, "VoiceAgentInterval - Infinite Loop detected while checking for AccountCode!");
                    System.Text.StringBuilder list = new System.Text.StringBuilder();
                    foreach ( ISMDRRecord record2 in maximumRecordCheck )
                    {
                        list.AppendFormat("Record: \"{0}\" RBCallExist: {1}\n", record2.Parser.Record.Trim(), (record2.ReorderBufferCall != null) ? "Yes" : "No");
                    }
                    Logger.Log(Level.WARNING, "VoiceAgentInterval - Logging known Previous Records: \n{0}", list);
                    Logger.Log(Level.WARNING, "VoiceAgentInterval - Loop detected with record: {0}", checkRecord.Parser.Record.Trim());
                }
            }
            // We must be Credited by a SMDR record with a valid account!
            return hasCredited;
        }
    }
}

/*
 * Turns established-call events into per-agent line state and shift statistics, and records the
 * related conversation metadata. HandleCallEstablishedEvent sets ActiveCall and then sends the
 * event to one handler: RetrieveHold, AnswerACD, AnswerNonACD or Outbound. Each of those handlers
 * binds the line to the conversation's original global call id, pegs counters in ShiftStats and
 * calls PrepareOtherLinesForTalkState so that other talking lines go on hold. Only after that does
 * it switch the line's own state and start call segments. The remaining members handle account and
 * classification codes, silent-monitor bookkeeping and supervisor call linking, decide when a
 * clear event should be skipped, and write a diagnostic dump of a held line's events. State shared
 * across calls includes ActiveCall, CurrentCredittingLine, PreviousOveridingState, MonitoredCalls
 * and SilentMonitorSupervisors.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using CallControlcfd = jaltaRen.CallControl.Events;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
	public abstract partial class ConvAgent : Agent
	{
		/// <summary>
		/// Decides how this agent is credited for an established call. The branches are tested in a
		/// fixed order and the first match wins, so reordering them changes which handler gets the
		/// event. Events that match neither the participant test nor the conferencing-party test
		/// are dropped without any effect beyond setting ActiveCall.
		/// </summary>
		protected virtual void HandleCallEstablishedEvent(ConvEvent cEvent, AgnLineInfo line)
        {
            // A missing line ends processing before ActiveCall is touched.
            if (line == null)
            {
                Logger.Log(Level.Fine, "Call established event {0} with no valid line on agent {1}.", cEvent, this);
                return;
            }

            // ActiveCall is assigned before CheckCallEstablished runs, so it holds this event's
            // metadata even when the check rejects the event.
            // ActiveCall.ClearAllTransferInitiators further down depends on it.
            ActiveCall = cEvent.ConversationMetadata;

            if (!CheckCallEstablished(cEvent))
            {
                return;
            }

            var callerDevice = cEvent.GetDeviceByType(DeviceType.Caller);
            var calledDevice = cEvent.GetDeviceByType(DeviceType.Called);
            // True only when caller and called resolve to the same device, that device is the
            // event's primary device, and the event is not native. When true, it blocks both
            // non-ACD answer branches and forces the outbound branch.
            bool selfCallActive = callerDevice == calledDevice && callerDevice == cEvent.PrimaryDevice && !cEvent.IsNative;

            // The agent counts as a participant if its employee is the caller, redirecting,
            // called, connected or transferring party, or if IsEmployeeConferencingDevice matches.
            // Only when none of these holds is the conferencing-party branch tried.
            if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.Caller))
                || Employee.Equals(cEvent.GetDeviceByType(DeviceType.RedirectingParty))
                || Employee.Equals(cEvent.GetDeviceByType(DeviceType.Called))
                || Employee.Equals(cEvent.GetDeviceByType(DeviceType.ConnectedParty))
                || Employee.Equals(cEvent.GetDeviceByType(DeviceType.TransferringParty))
                || IsEmployeeConferencingDevice(cEvent))
            {
                // A held line is being retrieved. A native transferring event in which this
                // employee is the called party is also credited as outbound after the retrieval.
                if (line.CurrentLineState.IsHoldState())
                {
                    RetrieveHold(cEvent, line);

                    if (cEvent.IsNative && cEvent.EventCause == EventCause.Transferring && Employee.Equals(cEvent.GetDeviceByType(DeviceType.Called)))
                    {
                        Outbound(cEvent, line);
                    }
                }
                else
                {
                    // Starts from the queue the metadata links to this agent. It is cleared when
                    // another agent in consultation on this line already has the call in an ACD
                    // state, which keeps the ACD answer branch below from being taken.
                    Queue dequeuedQueue = cEvent.ConversationMetadata.GetQueueForDevice(this);
                    if (dequeuedQueue != null && line.DevicesInConsultation.Count > 0)
                    {
                        foreach (KeyValuePair<ConvAgent, DateTime> agentInConsultation in line.DevicesInConsultation)
                        {
                            if (!agentInConsultation.Key.Equals(this)
                                && agentInConsultation.Key.HasLineForEvent(cEvent)
                                && agentInConsultation.Key.GetLineForEvent(cEvent).CurrentLineState.IsACDState())
                            {
                                dequeuedQueue = null;
                                break;
                            }
                        }
                    }

                    // Order of checks: hold removed after FreeWithAgentInHold, then a supervisor
                    // help request, then hold removed after FreeAfterNonACD, then monitoring. ACD,
                    // known caller, outbound-like states and the fallback follow, in that order.
                    if (cEvent.MyConversationEvent.IsRemovingHold && PreviousOveridingState == AgentStates.FreeWithAgentInHold)
                    {
                        Outbound(cEvent, line);
                    }
                    else if (cEvent.ConversationMetadata.RequestHelpBySupervisor.ContainsKey(Employee.LineUri))
                    {
                        Outbound(cEvent, line);
                    }
                    else if (cEvent.MyConversationEvent.IsRemovingHold && PreviousOveridingState == AgentStates.FreeAfterNonACD)
                    {
                        AnswerNonACD(cEvent, line);
                    }
                    else if (cEvent.ConversationMetadata.MonitoringDevices.Contains(Employee.LineUri))
                    {
                        // A monitoring employee's crediting line is flagged as silent monitoring
                        // and pegged with the false argument before the line is made outbound.
                        CurrentCredittingLine.IsSilentMonitoringLine = true;
                        ShiftStats.ShiftPegCountTracker.SetOutPegCount(CurrentCredittingLine.LineNumber, false);
                        Outbound(cEvent, line);
                    }
                    else if (cEvent.ConversationMetadata.IsACD && dequeuedQueue != null && !Employee.Equals(cEvent.GetDeviceByType(DeviceType.Called)))
                    {
                        AnswerACD(cEvent, line, dequeuedQueue);
                    }
                    else if ((line.IsKnownCaller(cEvent) || line.IsRingingNonACD)
                             && (cEvent.PrimaryDeviceId is object && !Employee.Equals(cEvent.GetDeviceByType(DeviceType.Called)) && !selfCallActive))
                    {
                        AnswerNonACD(cEvent, line);
                    }
                    else if ((line.IsKnownCalled(cEvent) || line.CurrentLineState == LineStates.OffHook || line.CurrentLineState.IsOutbound()
                             || selfCallActive || (line.CurrentLineState == LineStates.Unknown
                             && calledDevice != null && calledDevice.Equals(Employee))))
                    {
                        // Outbound runs this pegging only when CreditNonAnsweredOutboundCalls is
                        // set, so this block covers the other case, limited to calls whose caller
                        // and called ids differ. After FreeWithAgentInHold the count is not
                        // pegged; transfer initiators are cleared instead when no consultation
                        // call remains. The duration is pegged in both cases.
                        if (!MediaServer.CreditNonAnsweredOutboundCalls && cEvent.GetDeviceIdByType(DeviceType.Caller).Id !=
                            cEvent.GetDeviceIdByType(DeviceType.Called).Id)
                        {
                            if (PreviousOveridingState != AgentStates.FreeWithAgentInHold)
                            {
                                ShiftStats.ShiftPegCountTracker.SetOutPegCount(CurrentCredittingLine.LineNumber);
                            }
                            else if (!HasConsultationCall())
                            {
                                ActiveCall.ClearAllTransferInitiators();
                            }

                            ShiftStats.ShiftPegCountTracker.SetOutPegDuration(CurrentCredittingLine.LineNumber);
                        }

                        // For non-native events, the line is marked for conferencing exactly when
                        // the event names a conferencing party, and cleared otherwise.
                        if (!cEvent.IsNative)
                        {
                            line.IsToBeConferenced = cEvent.GetDeviceIdByType(DeviceType.ConferencingParty) != null;
                        }

                        Outbound(cEvent, line);
                    }
                    else if (!AgentStateHelper.IsACDToQueue(line.CurrentLineState.GetAgentStateForLineState()) && !selfCallActive)
                    {
                        AnswerNonACD(cEvent, line);
                    }

                    // Runs after whichever crediting branch matched. For each employee device that
                    // has at least one SIP agent, the first SIP agent entry is used to look up a
                    // supervisor in the metadata. Each non-empty supervisor found is then recorded
                    // as a help request from this agent.
                    var calledDevices = new List<string>();
                    foreach (var device in cEvent.ConversationMetadata.Devices.Where(x => x.BaseDevice != null))
                    {
                        if (device.BaseDevice is StatisticsEmployee)
                        {
                            var emp = device.BaseDevice as StatisticsEmployee;
                            Agent sipAgent = null;
                            if (emp.SIPAgents.Count > 0)
                            {
                                sipAgent = emp.SIPAgents.FirstOrDefault().Value;
                            }

                            if (sipAgent != null)
                            {
                                var supervisor = cEvent.ConversationMetadata.GetSupervisorForAgent(sipAgent.PKey.ToString());
                                if (!string.IsNullOrEmpty(supervisor))
                                {
                                    calledDevices.Add(supervisor);
                                }
                            }
                        }
                    }
                    // The help request is added with an empty third argument, and agent call info
                    // is refreshed once per supervisor found.
                    foreach (var supervisorDevice in calledDevices)
                    {
                        cEvent.ConversationMetadata.AddRequestHelpInfo(this.PKey.ToString(), supervisorDevice, "");
                        UpdateAgentCallInfoData(cEvent.ConversationMetadata, this);
                    }
                }
            }
            else if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.ConferencingParty)))
            {
                // The state is read before any pegging, so an ACD-to-queue state skips Outbound
                // even though the pegs below may already have been counted.
                AgentStates currentAgentState = GetOverridingState();

                // Pegs the conferencing party's outbound count and duration only when initiation
                // crediting is off and the called id is an endpoint of this media server.
                if (!MediaServer.CreditNonAnsweredOutboundCalls && cEvent.GetDeviceIdByType(DeviceType.Called) != null &&
                    StatisticManager.IsEndpointForThisMedia(MediaServer, cEvent.GetDeviceIdByType(DeviceType.Called).Id))
                {
                    ShiftStats.ShiftPegCountTracker.SetOutPegCount(CurrentCredittingLine.LineNumber);
                    ShiftStats.ShiftPegCountTracker.SetOutPegDuration(CurrentCredittingLine.LineNumber);
                }

                if (!AgentStateHelper.IsACDToQueue(currentAgentState))
                {
                    Outbound(cEvent, line);
                }
            }
        }

		/// <summary>
		/// Updates interflow data, binds the line to the original call id, and pegs non-ACD only
		/// when the line is not held. The pegging happens before the state check. Other lines are
		/// held, the line is switched and segments are started only when the line is in neither an
		/// ACD nor a non-ACD state.
		/// </summary>
		protected void AnswerNonACD(ConvEvent cEvent, AgnLineInfo line)
		{
			SetConvInterFlowData(cEvent, false);
			
			line.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
			
			if (!line.IsHold())
			{
				ShiftStats.ShiftPegCountTracker.SetNonACDPegCount(line.LineNumber);
			}
			
			if (!line.CurrentLineState.IsACDState() && !line.CurrentLineState.IsNonACDState())
			{
				PrepareOtherLinesForTalkState(line, cEvent);

				line.AnswerNonACD(cEvent.EventTime);

                // Hold removal opens no new segments. A second segment keyed by DNIS digits is
                // started when the metadata has them.
                if (cEvent.ConversationMetadata != null && !cEvent.MyConversationEvent.IsRemovingHold)
                {
                    cEvent.ConversationMetadata.StartCallSegment(cEvent.EventTime, this);
                    if (cEvent.ConversationMetadata.DnisDigits != null)
                    {
                        cEvent.ConversationMetadata.StartCallSegment(cEvent.EventTime, cEvent.ConversationMetadata.DnisDigits);
                    }
                }
			}
		}
		
		/// <summary>
		/// Counterpart of AnswerNonACD for queue calls, with q as the queue the call was dequeued
		/// from. The ACD peg is counted for an unheld line, or for a pick-requested-to-queue
		/// transfer that finds the line in NonACDHold.
		/// </summary>
		protected void AnswerACD(ConvEvent cEvent, AgnLineInfo line, Queue q)
		{
			SetConvInterFlowData(cEvent, true);
			line.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;

			if (!line.IsHold() || (cEvent.EventType == EventType.PickRequestedToQueue && cEvent.EventCause == EventCause.Transferring && line.CurrentLineState == LineStates.NonACDHold))
			{
				//Peg MarkAsCreditedQueuePeg bool, when it is false
				ShiftStats.ShiftPegCountTracker.SetACDPegCount(line.LineNumber, !(line.MarkAsCreditedQueuePeg));
			}

            // Everything below runs only while the line is not yet ACD, so a repeated answer on an
            // ACD line only updates the peg and interflow data.
            if (!line.IsACD)
            {
                PrepareOtherLinesForTalkState(line, cEvent);

                // Ringing is sampled before and after line.AnswerACD. Only a ringing-to-answered
                // transition passes the previous FreeReady duration to StartCallSegment; otherwise
                // 0 is passed.
                var wasRinging = line.IsRinging;

                line.AnswerACD(cEvent.EventTime, q);

                var isRinging = line.IsRinging;
                bool isTransferDOSD = false;
                bool isCallFromQueue = false;
                var dialedQueue = cEvent.PrimaryDevice as Queue;
                // Because && binds tighter than ||, this reads as DeviceTalking, or a DeviceState
                // event whose state is Idle. In either case the dequeued queue replaces the
                // primary device as the dialed queue.
                if (cEvent.EventType == EventType.DeviceTalking || cEvent.EventType == EventType.DeviceState && cEvent.DeviceState == DeviceState.Idle)
                {
                    dialedQueue = q;
                }

                // The domain comes from cEvent.IsExternal and is only set when the event names a
                // called device.
                if (cEvent.GetDeviceIdByType(DeviceType.Called) != null)
                {
                  cEvent.ConversationMetadata.SetDomain(cEvent.IsExternal ? CallControlcfd.DeviceDomain.External : CallControlcfd.DeviceDomain.Internal);
                }

                //if queue is from caller figure it's from the queue, which probably means it's a callback
                bool isCallback = dialedQueue != null && (dialedQueue.Equals(cEvent.GetDeviceByType(DeviceType.Caller)) || line.IsKnownCaller(cEvent) || line.IsKnownCaller(dialedQueue));

                //dialedQueue could not have Queue information in SIP / Monitoring Scenario
                //Use the Queue variable
                if (dialedQueue == null && MediaServer.NodeType == NodeTypes.MediaServerMonitoring)
                {
                    dialedQueue = cEvent.GetDeviceByType(DeviceType.ConferencingParty) as Queue;
                    if (dialedQueue == null)
                    {
                        dialedQueue = q;
                    }
                }
                //if its a fake queue (set in external routing) then dont do anything
                if (IsFakeDevice)
                {
                    dialedQueue = null;
                }

                // Any of three conditions marks a transfer: a transferring device whose transfer
                // id equals the global call id, a pick-requested-to-queue transfer, or metadata
                // showing the call transferred in to this agent.
                if (cEvent.TransferringDevice != null && cEvent.TransferId == cEvent.GlobalCallId)
                {
                    isTransferDOSD = true;
                }

                if (cEvent.EventType == EventType.PickRequestedToQueue && cEvent.EventCause == EventCause.Transferring)
                {
                    isTransferDOSD = true;
                }

                if (cEvent.ConversationMetadata.IsTransferredIn(this))
                {
                    isTransferDOSD = true;
                }

                // Counted as coming from the queue when it was transferred in to q or arrives as a
                // QueueUpdate. This flag, the transfer flag and isCallback all feed one
                // StartCallSegment argument.
                if (cEvent.ConversationMetadata.IsTransferredIn(q) || cEvent.EventType == EventType.QueueUpdate)
                {
                    isCallFromQueue = true;
                }

                // ACDTime is refreshed on every first ACD answer of the line, including a hold
                // removal.
                cEvent.ConversationMetadata.ACDTime = cEvent.EventTime;

                if (!cEvent.MyConversationEvent.IsRemovingHold)
                {
                    cEvent.ConversationMetadata.StartCallSegment(cEvent.EventTime, this,
                        (wasRinging && !isRinging ? AgentNow.PreviousStateStartDurationTime[(int)AgentStates.FreeReady] : 0)
                        , dialedQueue, false, isCallback || isTransferDOSD | isCallFromQueue, true);
                    cEvent.ConversationMetadata.AddAnsweredDevice(this, dialedQueue);
                }
            }
		}

		/// <summary>
		/// Toggles ConvInterFlowData. If the first item is false and at least one
		/// dequeued-unanswered queue exists, it becomes (true, ansACD). If the first item is
		/// already true, it resets to (false, false). Example: an ACD answer after an unanswered
		/// dequeue sets (true, true), and the next answer in the conversation resets it.
		/// </summary>
		private void SetConvInterFlowData(ConvEvent cEvent, bool ansACD)
        {
            try
            {
                if (cEvent.ConversationMetadata is null)
                {
                    return;
                }

                if (!cEvent.ConversationMetadata.ConvInterFlowData.Item1)
                {
                    if (cEvent.ConversationMetadata.DequeuedUnansweredQueues is object
                    && cEvent.ConversationMetadata.DequeuedUnansweredQueues.Any())
                    {
                        cEvent.ConversationMetadata.ConvInterFlowData = new Tuple<bool, bool>(true, ansACD);
                    }

                }
                else
                {
                    cEvent.ConversationMetadata.ConvInterFlowData = new Tuple<bool, bool>(false, false);
                }
            }
            catch(Exception ex)
            {
                // Exceptions are logged and swallowed so the answer handling that follows still
                // runs.
                Logger.Log(ex);
            }

        }
        /// <summary>
        /// Switches the line to outbound. When CreditNonAnsweredOutboundCalls is set, the outbound
        /// count and duration are pegged here at initiation instead of in
        /// HandleCallEstablishedEvent.
        /// </summary>
        private void Outbound(ConvEvent cEvent, AgnLineInfo line)
        {
            if (line == null)
            {
                return;
            }
            var conversationMetadata = cEvent.ConversationMetadata;
            Queue queue = cEvent.GetDeviceIdByType(DeviceType.Caller) != null ? DeviceManager.GetQueue(cEvent.Media.ID, cEvent.GetDeviceIdByType(DeviceType.Caller).Id) : null;
            line.CurrentCall = conversationMetadata.OriginalGlobalCallId;

            //credit outpeg on call initiation
            if (MediaServer.CreditNonAnsweredOutboundCalls)
            {
                ShiftStats.ShiftPegCountTracker.SetOutPegCount(line.LineNumber);
                ShiftStats.ShiftPegCountTracker.SetOutPegDuration(line.LineNumber);
            }

            // The variable called holds the Caller device id and callerANI holds the Called device
            // id, each empty when absent. When both are present and equal, domain and call info
            // stay untouched, but the line is still made outbound.
            string called = cEvent.GetDeviceIdByType(DeviceType.Caller) != null ? cEvent.GetDeviceIdByType(DeviceType.Caller).Id : "";
            string callerANI = (cEvent.GetDeviceIdByType(DeviceType.Called) != null) ? cEvent.GetDeviceIdByType(DeviceType.Called).Id : "";

            //it happens from avaya, if we accidentlly update domain the original dn will be overwritten
            if (!string.IsNullOrEmpty(called) && !string.IsNullOrEmpty(callerANI) && called.Equals(callerANI))
            {
                //we don't have enough information to update the domain so wait until we have more
                Logger.Log(Level.Finer, "Outbound call initiated, currently the calling device {0} is established...", callerANI);
                Logger.Log(Level.Finer, "... waiting for another event to update call information.");
            }
            else
            {
                // The domain stays internal whenever the caller device resolves. Only an
                // unresolved caller runs the IsInternal checks on the caller id string.
                bool isInternal = true; // by default
                if (cEvent.GetDeviceByType(DeviceType.Caller) == null)
                {
                    isInternal = IsInternal(cEvent, called);
                }
                
                Logger.Log(Level.Finer, "Outbound call {0} is {1}", conversationMetadata, (isInternal ? "Internal" : "External"));
                conversationMetadata.SetDomain(isInternal ? CallControlcfd.DeviceDomain.Internal : CallControlcfd.DeviceDomain.External);

                // PFDNIS and PFANI are written only when the employee is not listed in a
                // supervisor help request and neither the agent ID nor the employee line URI is
                // among the monitoring devices.
                if (!conversationMetadata.RequestHelpBySupervisor.ContainsKey(Employee.LineUri) && !conversationMetadata.MonitoringDevices.Contains(ID) 
                    && !conversationMetadata.MonitoringDevices.Contains(Employee.LineUri))
                {
                    conversationMetadata.UpdateCallInfo("PFDNIS", called, true, false);
                    conversationMetadata.UpdateCallInfo("PFANI", callerANI, true, false);
                }
            }

            // Other talking lines are held before this line switches, so only one line stays in
            // talk state.
            PrepareOtherLinesForTalkState(line, cEvent);

            line.MakeOutbound(cEvent.EventTime);

            // With a consultation call, TALKING sets the transfer to completion requested and
            // DIALING sets it to initiated. Any other device state leaves it unchanged, but the
            // inbox item is refreshed in every case.
            if (HasConsultationCall())
            {
                if (cEvent.DeviceState == DeviceState.TALKING)
                {
                    cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri,
                        global::Elderix.Routing.Workflow.Common.Telephony.TransferringState.TransferCompletionRequested);
                }
                else if (cEvent.DeviceState == DeviceState.DIALING)
                {
                    cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri,
                        global::Elderix.Routing.Workflow.Common.Telephony.TransferringState.TransferInitiated);
                }

                Inbox.RefreshCallInfo(line.CurrentCall);
            }
        }

        /// <summary>
        /// Verification if Call is external
        /// </summary>
        private bool IsInternal(ConvEvent cEvent, string device)
        {
            bool isInternal = true;
            VoiceMediaServer voiceMediaServer = MediaServer as VoiceMediaServer;
            if (voiceMediaServer == null)
            {
                Logger.Log(Level.Finer, "Voice Media Server is null {0}. Not setting domain.");
            }
            else if (!string.IsNullOrEmpty(voiceMediaServer.PhoneRegionalSettings.DialOutPrefix) && device.StartsWith(voiceMediaServer.PhoneRegionalSettings.DialOutPrefix))
            {
                isInternal = false;
            }
            else if (!string.IsNullOrEmpty(voiceMediaServer.PhoneRegionalSettings.DialOutPostfix) && device.EndsWith(voiceMediaServer.PhoneRegionalSettings.DialOutPostfix))
            {
                isInternal = false;
            }
            else if (voiceMediaServer.PhoneRegionalSettings.LocalNumberMaxLength != 0 && device.Length > voiceMediaServer.PhoneRegionalSettings.LocalNumberMaxLength)
            {
                isInternal = false;
            }
            else if (cEvent.IsExternal)
            {
                isInternal = false;
            }
            else
            {
                Logger.Log(Level.INFO, "Impossible to know if outbound call is external or internal. Assuming internal, please set DialOutPrefix and LocalNumberMaxLength.");
            }

            return isInternal;
        }

        /// <summary>
        /// Reads the first AccountCode device id on the event and resolves it for the media's site.
        /// Classification codes other than the default non-compliance code are routed to
        /// HandleClassificationCode before the code is registered on the metadata.
        /// </summary>
        private void SetAccountCode(ConvEvent cEvent)
        {
            ConvEvent convEvent = cEvent;
            if (convEvent == null)
            {
                return;
            }
            var accountCodeDeviceId = convEvent.MyConversationEvent.DeviceIds.FirstOrDefault(id => id.DeviceType == DeviceType.AccountCode);
            if (accountCodeDeviceId == null)
            {
                return;
            }
            AccCode accountCode = DeviceManager.GetAccCode(accountCodeDeviceId.Id, cEvent.Media.FKSite);

            #region Compliance
            if (accountCode.IsClassificationCode && accountCode.ID != AccCode.DefaultNonComplianceCodeID)
            {
                HandleClassificationCode(accountCode);
            }
            #endregion

            cEvent.ConversationMetadata.AddDeviceAffected(accountCode);

            // With an associated queue, the code is linked to this agent and that queue; otherwise
            // the queue-less overloads are used.
            if (this.AssocQueue != null)
            {
                cEvent.ConversationMetadata.SetQueueForDevice(accountCode, this.AssocQueue);
                cEvent.ConversationMetadata.SetAgentAndQueueForAccountCode(accountCode, this, this.AssocQueue);
            }
            else
            {
                cEvent.ConversationMetadata.SetQueueForDevice(accountCode);
                cEvent.ConversationMetadata.SetAgentAndQueueForAccountCode(accountCode, this);
            }


            // Keeps a per-agent list keyed by PKey without duplicates. The first code creates the
            // list, repeating it adds nothing, and a different code is appended.
            if (!cEvent.ConversationMetadata.AccountCodesEnteredByAgents.ContainsKey(this.PKey))
            {
                cEvent.ConversationMetadata.AccountCodesEnteredByAgents.Add(this.PKey, new List<AccCode> { accountCode });
            }
            else if (!cEvent.ConversationMetadata.AccountCodesEnteredByAgents[this.PKey].Contains(accountCode))
            {
                cEvent.ConversationMetadata.AccountCodesEnteredByAgents[this.PKey].Add(accountCode);
            }
        }
        /// <summary>
        /// The flag and the dirty mark are set before the subscriber check, so state duration is
        /// refreshed even when no handler is attached.
        /// </summary>
        private void HandleClassificationCode(AccCode accCode)
        {
            ClassificationCodeReceivedSinceLastIdle = true;
            AgentNow.Dirty = true; // state duration needs to be updated
            if (OnClassificationCodeEntered == null)
            {
                return;
            }
            // Uses active media time when a StatisticManager exists, otherwise the local clock.
            DateTime currentTime = StatisticManager != null ? GetActiveMediaTime() : DateTime.Now;
            OnClassificationCodeEntered(this, new ClassificationCodeEnteredArgs(currentTime, this, accCode));
        }
        /// <summary>
        /// Adds the event's line key when a line is found. IsSilentMonitoring is then recomputed,
        /// so it stays true while MonitoredCalls has any entry.
        /// </summary>
        private void HandleSilentMonitorInvokedEvent(ConvEvent cEvent)
        {
            AgnLineInfo line = GetLineForEvent(cEvent);
            if (line != null)
            {
                this.MonitoredCalls.Add(line.LineKey);
            }

            IsSilentMonitoring = this.MonitoredCalls.Any();
        }
        /// <summary>
        /// UserData must look like "level;supervisorId" with at least one ';'. A non-numeric level
        /// parses as 0. Level None removes the supervisor; any other level sets or overwrites it,
        /// so "2;abc" stores level 2 under "abc".
        /// </summary>
        private void HandleSilentMonitorEvent(ConvEvent cEvent)
        {
            if (cEvent.UserData is string userData)
            {
                string[] splitUserData = userData.Split(';');
                int levelInt;
                int.TryParse(splitUserData[0], out levelInt);
                string supervisorId = splitUserData[1];
                SilentMonitorLevel level = (SilentMonitorLevel)levelInt;
                if (level == SilentMonitorLevel.None)
                {
                    if (this.SilentMonitorSupervisors.ContainsKey(supervisorId))
                    {
                        this.SilentMonitorSupervisors.Remove(supervisorId);
                    }
                }
                else
                {
                    this.SilentMonitorSupervisors[supervisorId] = level;
                }
            }
        }
        /// <summary>
        /// Only events with an original call id are handled, and the call is looked up by global
        /// call id. If RequestHelpDN has a monitored agent there, the event's line becomes the
        /// crediting line and takes the original call id when it has none.
        /// </summary>
        private void HandleCallReceivedEvent(ConvEvent cEvent)
        {
            if (!string.IsNullOrEmpty(cEvent.OriginalCallId))
            {
                ConvMetadata linkedCall = this.GetLinkedCall(cEvent.GlobalCallId);

                if (linkedCall != null)
                {
                    if (linkedCall.GetMonitoredAgent(RequestHelpDN) != null)
                    {
                        CurrentCredittingLine = GetLineForEvent(cEvent);
                        if (string.IsNullOrEmpty(CurrentCredittingLine.CurrentCall))
                        {
                            CurrentCredittingLine.CurrentCall = cEvent.OriginalCallId;
                        }
                    }

                    // The calling agent comes from the primary device: an employee is resolved to
                    // its agent on this media server, and an agent is used directly. That agent
                    // then gets the original call id registered as a supervisor call.
                    Agent callingAgent = null;
                    if (cEvent.PrimaryDevice is StatisticsEmployee)
                    {
                        callingAgent = (cEvent.PrimaryDevice as StatisticsEmployee).GetAgent(this.MediaServer);
                    }
                    else if (cEvent.PrimaryDevice is Agent)
                    {
                        callingAgent = cEvent.PrimaryDevice as Agent;
                    }

                    if (callingAgent != null)
                    {
                        linkedCall.AddSupervisorCallID(callingAgent, cEvent.OriginalCallId);
                    }
                }
            }
        }
        /// <summary>
        /// Can only set ignoreEvt to true; otherwise the caller's value is left as it was. The
        /// check applies when the event has a primary device and a monitored device id, and the PBX
        /// type is none of the four excluded types.
        /// </summary>
        public void ShouldProcessClearEvent(ConvEvent cEvent, ref bool ignoreEvt)
        {
            try
            {
                #region Ignore ClearConnection events in case of Silent Monitoring
                string device = cEvent.GetDeviceIdByType(DeviceType.Monitored)?.Id;
                if (cEvent.PrimaryDevice != null && !string.IsNullOrEmpty(device) && cEvent.Media.PBXType != PbxType.CiscoRoutingPeripheral
                    && cEvent.Media.PBXType != PbxType.Avaya232 && cEvent.Media.PBXType != PbxType.GenericSipServer 
                    && cEvent.Media.PBXType != PbxType.Calisma)
                {
                    // The monitored device is looked up as an Employee by SIP endpoint on the
                    // media's site.
                    var emp = this.DeviceManager.GetDeviceBySipEndpoint(cEvent.Media.FKSite, device) as Employee;
                    if (emp != null && cEvent.PrimaryDeviceId != null)
                    {
                        var currentCall = this.GetCurrentLinkedCall();
                        if (currentCall != null)
                        {
                            // When the monitored employee is itself the primary device, its
                            // conference entry keyed by DevicePkey is removed. For any other
                            // device, a remaining entry causes the clear event to be ignored.
                            if (emp.ID == cEvent.PrimaryDevice.ID)
                            {
                                currentCall.ConferenceIdsByDeviceIds.Remove(cEvent.PrimaryDeviceId.DevicePkey.ToString());
                            }
                            else
                            {
                                if (currentCall.ConferenceIdsByDeviceIds.ContainsKey(cEvent.PrimaryDeviceId.DevicePkey.ToString()))
                                {
                                    ignoreEvt = true;
                                    Logger.Log(Level.INFO, "ConvAgent::ShouldProcessClearEvent() - agent {0} Ignoring ClearEvent.", ID);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and ignoreEvt keeps whatever value it had at that point.
                Logger.Log(ex);
            }
        }
        /// <summary>
        /// Returns the first line whose SecondaryCallId equals key, or null when none matches.
        /// </summary>
        private AgnLineInfo GetLineFromSecondaryId(string key)
        {
            foreach (AgnLineInfo line in this.LinesEnumerable)
            {
                if (line.SecondaryCallId.Equals(key))
                    return line;

            }
            return null;
        }
        /// <summary>
        /// Outbound lines count as ringing here alongside Ringing ones.
        /// </summary>
        private bool IsAnyLineRinging()
        {
            foreach (AgnLineInfo line in this.LinesEnumerable)
            {
                if (line.CurrentLineState == LineStates.Ringing || line.CurrentLineState == LineStates.Outbound)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Every other line in talk state gets a hold peg, is put on hold at the event time, and is
        /// forced into hold in the inbox. The single exception is a conference line whose last
        /// event is a non-native QueueUpdate.
        /// </summary>
        protected void PrepareOtherLinesForTalkState(AgnLineInfo currentLine, ConvEvent cEvent)
        {
            foreach (AgnLineInfo line in this.LinesEnumerable)
            {
                if (line.CurrentLineState.IsTalkState() && line != currentLine)
                {
                    //In case of an internal conference call, its important to NOT set line to hold.
                    if (line.CurrentcallMetadata == null || !line.CurrentcallMetadata.IsConference
                        || !(line.CurrentcallMetadata.LastEvent.EventType == EventType.QueueUpdate && !line.CurrentcallMetadata.LastEvent.IsNative))
                    {
                        ShiftStats.ShiftPegCountTracker.SetHoldPegCount(line.LineNumber);
                        line.Hold(cEvent.EventTime);
                        Inbox.ForceItemIntoHoldState(line.LineKey, line.CurrentLineState, cEvent);
                    }
                }
            }

        }
        #region Logging
        /// <summary>
        /// Writes the JSON of each conversation event of the line's current call to a HeldLines
        /// folder under the logs directory. File names combine agent id, original global call id
        /// and clock ticks, so each dump creates a new file. The folder is created even when the
        /// line has no metadata and no file is written.
        /// </summary>
        internal static void LogLineToFile(string agentID, AgnLineInfo line)
        {
            try
            {
                string dir = string.Format("{0}\\HeldLines", jaltaRen.BAL.Settings.Common.LogsDir);

                if (!System.IO.Directory.Exists(dir))
                    System.IO.Directory.CreateDirectory(dir);


                if (line.CurrentcallMetadata != null)
                {
                    using ( System.IO.StreamWriter file = new System.IO.StreamWriter(string.Format("{0}\\Line-{1}-{2}-{3}.txt", dir, agentID, line.CurrentcallMetadata.OriginalGlobalCallId, DateTime.Now.Ticks)))
                    {
                        foreach (CallEventData c in line.CurrentcallMetadata.Events)
                        {
                            if (c is ConversationEventData
                                && (c as ConversationEventData).ConversationEvent != null)
                                file.WriteLine((c as ConversationEventData).ConversationEvent.MyConversationEvent.ToJson());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging failures are swallowed so the diagnostic dump never interrupts
                // statistics processing.
                Logger.Log(ex);
            }
        }
        #endregion
        /// <summary>
        /// Performs no audit for this agent type.
        /// </summary>
        public override void AuditDevice()
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.Framework.Common;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using EventCause = Elderix.PlatformGateway.Messaging.EventCause;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;
using DeviceState = Elderix.PlatformGateway.Messaging.DeviceState;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Properties;
using TransferringState = Elderix.Routing.Workflow.Common.Telephony.TransferringState;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public abstract partial class ConvAgent : Agent
    {
        /// <summary>
        /// Handles the call cleared event.
        /// </summary>
        /// <param name="cEvent">The event.</param>
        /// <param name="line">The line.</param>
        private void HandleCallClearedEvent(ConvEvent cEvent, AgnLineInfo line)
        {
            if (cEvent.ConversationMetadata == null)
            {
                // block orphaned events, otherwise we get errors below
                Logger.Log(Level.Warning, "Orphanend event? {0}", cEvent.ToString());
                return;
            }

            // trace info logging and active call differences control
            Level SetWorktimerLevel = Level.Debug;
            // Trace logging of call-participant removal is raised from Debug to Information only
            // when the linker trace setting is on; the level is checked again before each trace
            // log below.
            if (Properties.Settings.Default.EnableLinkerTraceInfoLogging == true)
                SetWorktimerLevel = Level.Information;

            // got to do this before the idle.
            bool callRejected, connectionFailed, workTimerEnabled;
            // This must run before any SetIdle below, because it reads the line and event as they
            // stand now. CheckConnectionClearedEvent later ORs into callComplete, so the call
            // counts as complete if either check says so.
            bool callComplete = CheckCallClearedEvent(cEvent, out callRejected, out workTimerEnabled);
            
            // remove the metadata.
            if (cEvent.ConversationMetadata.MonitoringDevices.Contains(this.ID))
            {
                // Clear this agent and its line URI from the per-call lists so a later event on
                // the same conversation does not treat it as still monitoring or as a forwarding
                // target.
                cEvent.ConversationMetadata.MonitoringDevices.Remove(this.ID);
            }

            if (cEvent.ConversationMetadata.PotentialCallForwardingDNs.Contains(this.Employee.LineUri))
            {
                cEvent.ConversationMetadata.PotentialCallForwardingDNs.Remove(this.Employee.LineUri);
            }

            // Handle for queue logout scenario
            cEvent.ConversationMetadata.TaggedToRecieveACDCall = null;

            // now deal with the request help stuff.
            if (!LoggedIn && !cEvent.IsNative)
            {
                // if it is the requester doing the clearing, and no one is doing a cw, then we need to rerun the calls stats, i.e. we need to go back to the "current" recorded queue, etc.
                // in the normal situation when the supervisor does an rcw, then remove the requester comes into play.
                if (cEvent.ConversationMetadata.GetMonitoredAgent(this.RequestHelpDN) != null)
                {
                    // if we are here we aren't monitoring them anymore.
                    cEvent.ConversationMetadata.RemoveRequestHelpInfo(this.RequestHelpDN, line);
                    cEvent.ConversationMetadata.RemoveSupervisorCallID(this);
                    // The ANI is read back from the stored "ANI" detail once the request-help info
                    // is gone, so the conversation shows the caller's number again.
                    cEvent.ConversationMetadata.ANI = cEvent.ConversationMetadata.GetDetail("ANI");
                }
            }

            if (IsSilentMonitoring)
            {
                // The cast yields null when the stored key resolves to an agent that is not a
                // ConvAgent, and the whole cleanup block is then skipped.
                var monitoredAgent = DeviceManager.GetAgentByPkey(MonitoredAgentId) as ConvAgent;
                if (monitoredAgent != null)
                {
                    // CoacherDN is cleared only when it points at this supervisor's line, so a
                    // coach from another supervisor stays in place.
                    if (!string.IsNullOrEmpty(monitoredAgent.CoacherDN) && monitoredAgent.CoacherDN.Equals(this.Employee.LineUri))
                    {
                        monitoredAgent.CoacherDN = null;
                        Logger.Log(this, Level.Information, "Agent[{0}] cleared CoacherDN for monitoredAgent[{1}]", this.ID, monitoredAgent.ID);
                    }

                    if (monitoredAgent.ActiveCall?.SipSilentMonitorSupervisors != null && monitoredAgent.ActiveCall.SipSilentMonitorSupervisors.Count > 0)
                    {
                        // Supervisor inboxes are refreshed only while the monitored call still has
                        // silent-monitor supervisors. RemoveSupervisorSilentMonitoring then
                        // removes this supervisor from that call.
                        cEvent.ConversationMetadata.RefreshSilentMonitorSupervisorInboxes();
                    }
                    monitoredAgent.RemoveSupervisorSilentMonitoring(Employee.LineUri);
                }

                // Guid.Empty marks that no agent is being monitored.
                MonitoredAgentId = Guid.Empty;

                // Removed the Silent Monitor info.
                cEvent.ConversationMetadata.RemoveSipSilentMonitor(PKey.ToString());
            }

            // This is cleared on every clear event that has metadata, whether or not the call is
            // complete.
            CoacherDN = null;

            // Check for failed.
            callComplete |= CheckConnectionClearedEvent(cEvent, out connectionFailed);

            Queue assocQueue = cEvent.ConversationMetadata.GetQueueForDevice(this);
            // If a requeue reaches an agent with no recorded queue, the queue device on the event
            // is adopted and written back to the metadata. The rejection branch below then gets a
            // queue, and later lookups through GetQueueForDevice return the same one.
            if ((assocQueue == null) &&                                                 //This agent has no queue
                (cEvent.EventCause == EventCause.BC_REQUEUED) &&                        //This event is caused by a requeue
                (cEvent.GetDeviceByType(DeviceType.Queue) != null))                     //There is a Queue Device Type associated with this event. (not null)
            {
                assocQueue = cEvent.GetDeviceByType(DeviceType.Queue) as Queue;         //Set the queue based on the agent
                cEvent.ConversationMetadata.SetQueueForDevice(this, assocQueue);        //Lets set the agent for cmetadata as well
                Logger.Log(Level.Warning, "ConvAgent.HandleCallClearEvent Agent has requeued the call, setting the queue to [{0}] for agent [{1}] requeue event.", assocQueue.ID, this.ID);
            }

            if (callComplete && cEvent.IsNative)
            {
                // Only native events record the last cleared call id.
                LastCallIdCleared = cEvent.OriginalCallId;
            }


            // A rejection takes precedence over completion, so a call that is both rejected and
            // complete goes only through this branch.
            if (callRejected)
            {
                Logger.Log(Level.Information, "Agent {0} rejecting call {1}.", this, cEvent.ConversationMetadata);

                // Setting the state to idle and the queue we are inside of.
                if (assocQueue != null)
                {
                    LastCreditedQueue = assocQueue;

                    // if we are a requeue use the correct mkb
                    string mkbCode = cEvent.EventCause == EventCause.BC_REQUEUED ? MKBCode.EHDAReseizeTimerCode : MKBCode.SystemMakeBusyCode;
                    // A requeue cause uses the reseize-timer make-busy code. Any other rejection
                    // uses the system make-busy code.
                    SetMKB(cEvent.EventTime, DeviceManager.GetMKBCode(mkbCode, MediaServer.FKSite));

                    SetIdle(cEvent, line);

                    // The segment starts from the time spent in RequeueTimer. Fake devices get no
                    // queue on the segment; the final flag still reflects whether a queue is
                    // recorded, so the sticky path is kept.
                    cEvent.ConversationMetadata.StartCallSegment(cEvent.EventTime, this, AgentNow.PreviousStateStartDurationTime[(int)AgentStates.RequeueTimer], IsFakeDevice ? null : cEvent.ConversationMetadata.GetQueueForDevice(this), true, false, cEvent.ConversationMetadata.GetQueueForDevice(this) != null); // Setting this so we see sticky path in the database.
                    cEvent.ConversationMetadata.RecievingAgentKey = string.Empty;
                    // Clearing the receiving agent key and adding this device to the requeued list
                    // counts the call as requeued by this agent. The shift requeue count is raised
                    // once per rejection that has a queue.
                    cEvent.ConversationMetadata.AddRequeuedDevice(this);
                    ShiftStats.IncrementRequeue();
                }
                else
                {
                    SetIdle(cEvent, line);

                    // With no queue, the segment uses the Ringing duration and carries no queue. A
                    // second segment is started for the DNIS digits when they are known.
                    cEvent.ConversationMetadata.StartCallSegment(cEvent.EventTime, this, AgentNow.PreviousStateStartDurationTime[(int)AgentStates.Ringing], null, false, false, false);
                    if (cEvent.ConversationMetadata.DnisDigits != null)
                    {
                        cEvent.ConversationMetadata.StartCallSegment(cEvent.EventTime, cEvent.ConversationMetadata.DnisDigits, AgentNow.PreviousStateStartDurationTime[(int)AgentStates.Ringing], null, false, false, false);
                    }
                }

                // Setup the local call ids.
                if (line.CalledList.Contains(this.Employee.LineUri))
                {
                    AgnConvMetadata agentMetadata = cEvent.ConversationMetadata as AgnConvMetadata;
                    if (agentMetadata != null)
                    {
                        string calledLegId = agentMetadata.SipGcid.calledleg;
                        // The declined leg id is recorded only when the called leg is the original
                        // call leg. It is set only when the metadata is AgnConvMetadata.
                        if (calledLegId.Equals(agentMetadata.SipGcid.OriginalCallId))
                        {
                            agentMetadata.DeclineAgentsLegId = calledLegId;
                        }
                    }
                }
            }
            else if(callComplete)
            {
                if (connectionFailed)
                {
                    //if the agent transfers the call from the queue, it is not an abandoned call
                    if (CurrentCredittingLine != null && CurrentCredittingLine.IsTransferredFromQueue)
                    {
                        // A call transferred out of a queue counts as a dequeue of the agent's
                        // queue, not an abandon. Fake devices do not notify the queue.
                        assocQueue = AssocQueue;

                        if (assocQueue != null && !IsFakeDevice)
                        {
                            assocQueue.HandleDequeuedEvent(cEvent);
                        }
                    }
                    else
                    {
                        // Any other failed connection is recorded as abandoned at the event time.
                        HandleAbandonedEvent(cEvent);
                    }
                }

                // this can happen for an unmatched BC event or a matched, but waited so long the mkbCode
                // because of a device activity timeout.  In any case, don't know which queue freed up, so don't try to assign any queue...
                if (assocQueue != null)
                {
                    // When no queue is known, the last credited queue keeps its earlier value.
                    LastCreditedQueue = assocQueue;
                }
   
                // Request help off of the monitored value
                if (cEvent.ConversationMetadata.GetMonitoredAgent(this.RequestHelpDN) != null)
                {
                    cEvent.ConversationMetadata.RemoveRequestHelpInfo(this.RequestHelpDN, line);
                    cEvent.ConversationMetadata.RemoveSupervisorCallID(this);
                    cEvent.ConversationMetadata.ANI = cEvent.ConversationMetadata.GetDetail("ANI");
                }

                if (cEvent.ConversationMetadata.Equals(ActiveCall))
                {
                    // The active call is dropped only when the cleared conversation is the one
                    // that is active, so clearing a held or other line leaves it in place.
                    ActiveCall = null;
                }



                if (workTimerEnabled)
                {
                    bool setWorktimer = true;

                    // Bug 5525: if they got transferred, and this is the transferrer, don't set the worktimer.  It will cause double pegs.
                    if (cEvent.EventType == EventType.CallCleared && cEvent.EventCause == EventCause.CC_FILTERED)
                    {
                        // A filtered clear during a transfer whose initiator is in the
                        // TransferringTalking state skips the worktimer, because the bridge event
                        // that follows would peg it a second time.
                        if (cEvent.ConversationMetadata.IsPerformingTransfer())
                        {
                                if(cEvent.ConversationMetadata.TransferInitiators.ContainsValue(TransferringState.TransferringTalking.ToString()))
                                {
                                    setWorktimer = false;
                                    Logger.Log(this, Level.Information, "Ignoring setting the line to worktimer as most likely this is a transfer and doing so will cause double pegs as a bridge event will follow: {0}", cEvent.ToStringVerbose());
                                }
                        }
                    }

                    if (setWorktimer)
                    {
                        // The worktimer queue is taken from the current metadata before the
                        // worktimer is set.
                        WorktimerQueue = cEvent.ConversationMetadata.GetQueueForDevice(this);
                        SetWorktimer(cEvent.EventTime, line);
                    }
                    
                    // Handle the self transfer case
                    if (cEvent.EventType == EventType.CallCleared && cEvent.EventCause == EventCause.CC_FILTERED)
                    {
                        // This handles a transfer that another party started. When the initiator
                        // is the agent device and this employee is the normal device, it counts as
                        // a team transfer: the ACD peg is kept and the line is not marked for
                        // queue credit.
                        if (cEvent.ConversationMetadata.TransferInitiators.Count > 0 &&
                            !cEvent.ConversationMetadata.TransferInitiators.ContainsKey(this.Employee.LineUri))
                        {
                            bool isTeam = false;
                            if (cEvent.ConversationMetadata.TransferInitiators.ContainsKey(cEvent.GetDeviceIdByType(DeviceType.AGENT).Id)
                                && this.Employee.LineUri == cEvent.GetDeviceIdByType(DeviceType.Normal).Id)
                            {
                                isTeam = true;
                            }

                            line.MarkAsCreditedQueuePeg = (!isTeam);
                            ShiftStats.ShiftPegCountTracker.SetACDPegCount(line.LineNumber, isTeam);
                            ShiftStats.ShiftPegCountTracker.SetWorktimerPegCount(line.LineNumber, true);
                        }
                    }

                    if (!line.IsWorktimer)
                    {
                        if (setWorktimer)
                        {
                            // The line goes idle only when the worktimer was really set. Either
                            // way, it keeps the global call id as its current call.
                            line.Idle(cEvent.EventTime);
                        }

                        line.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;

                        cEvent.ConversationMetadata.CallParticipants.Remove(this.Employee.PKey);

                        if (Logger.ShouldLog(SetWorktimerLevel))
                        {
                            Logger.Log(SetWorktimerLevel, "LinkerTrace CallParticipant HandleCallClearedEvent_1 Remove: [{0}] - Count: [{1}] - Metadata: [{2}]", this.Employee.ID, cEvent.ConversationMetadata.CallParticipants.Count, cEvent.ConversationMetadata.ToString());
                        }
                    }

                    // Account code metrics closure is in Agent.cs at BuildSegmentDetailInfo()
                    cEvent.ConversationMetadata.CloseExistingAccountCode(this, cEvent.EventTime);
                }
                else if (!line.IsWorktimer)
                {
                    // WorktimerQueue is kept while another line of this agent is in worktimer, so
                    // that line's credit is not lost.
                    if (!line.IsIdle)
                    {

                        // Do not clear out the worktimer queue if they are in another line that has worktimer
                        if (!IsWorkTimer)
                        {
                            WorktimerQueue = null;

                        }

                        else
                        {
                            Logger.Log(this, Level.Information, "Agent [{0}] not clering the worktimerQueue since there is another line that has a state of worktimer", Name);
                        }

                    }

                    if (HasConsultationCall())
                    {
                        // check if transfered (or not) call is still in hold
                        AgnLineInfo otherLine = LinesEnumerable.FirstOrDefault(item => item.CurrentLineState.IsACDHold() || item.CurrentLineState.IsNonACDHold() || item.CurrentLineState.IsOutboundHold());
                        if (otherLine != null)
                        {
                            Guid callId = Guid.Empty;
                            if (Guid.TryParse(otherLine.CurrentCall, out callId))
                            {
                                // The default KeyValuePair has a null Value, so IsNullOrEmpty
                                // covers the case where there is no other participant.
                                var kvp = otherLine.CurrentcallMetadata.CallParticipants.FirstOrDefault(item => item.Key != this.Employee.PKey);
                                if (!string.IsNullOrEmpty(kvp.Value))
                                {
                                    Employee emp = DeviceManager.GetEmployee(kvp.Value);
                                    if (emp != null && emp.ActiveVoiceAgent != null)
                                    {
                                        Logger.Log(Level.Information, "{0} - Setting AgtConsCallLegToClear - Agent = [{1}] - CallID = [{2}]", this, emp.ID, callId.ToString());
                                        // This records the held call and the other agent's key so
                                        // that leg can be cleared later.
                                        AgtConsCallLegToClear = new Tuple<Guid, Guid>(callId, emp.ActiveVoiceAgent.PKey);
                                    }
                                }

                            }

                        }
                    }

                    // We don't want to idle the agent IF its a transferred call and the agent transferring bumps up the ACD count already.
                    if (cEvent.EventType == EventType.CallCleared &&
                        cEvent.EventCause == EventCause.CC_FILTERED && Employee.Equals(cEvent.GetDeviceByType(DeviceType.Normal)) &&
                        cEvent.ConversationMetadata.TransferredOut.Count > 0)
                    {
                        Logger.Log(this, Level.Information, "Since its a transferred call and the ACD count has already been incremented for Agent {0}, not incrementing it again.", this.ID);

                        if (cEvent.ConversationMetadata.IsACD)
                        {
                            ShiftStats.ShiftPegCountTracker.SetACDPegCount(line.LineNumber, false);
                        }
                        else if (!cEvent.ConversationMetadata.IsACD)
                        {
                            ShiftStats.ShiftPegCountTracker.SetNonACDPegCount(line.LineNumber, false);
                        }
                    }

                    else
                    {
                        SetIdle(cEvent, line);
                    }

                    // The participant is removed on both paths, so the count logged below excludes
                    // this agent.
                    cEvent.ConversationMetadata.CallParticipants.Remove(this.Employee.PKey);

                    if (Logger.ShouldLog(SetWorktimerLevel))
                    {
                        Logger.Log(SetWorktimerLevel, "LinkerTrace CallParticipant HandleCallClearedEvent_2 Remove: [{0}] - Count: [{1}] - Metadata: [{2}]", this.Employee.ID, cEvent.ConversationMetadata.CallParticipants.Count, cEvent.ConversationMetadata.ToString());
                    }

                    // If the lastcall is cleared we need to close the segment.
                    // Account code metrics closure is in Agent.cs at BuildSegmentDetailInfo()
                    cEvent.ConversationMetadata.CloseExistingAccountCode(this, cEvent.EventTime);
                }

                // The silent-monitoring flag stays true while any other monitored line remains.
                if ((line != null) && MonitoredCalls.Contains(line.LineKey))
                {
                    // Remove the line for monitoring.
                    MonitoredCalls.Remove(line.LineKey);

                    // Update the flag for IsSilentMonitored.
                    IsSilentMonitoring = MonitoredCalls.Any();
                }

                // Clear the transfer initiators as a safety measure
                // Transfer Initiator code Clean Up
                // Bug#5303
                foreach (AgnLineInfo aline in LinesEnumerable)
                {
                    // Transfer initiators are cleared on every line with metadata after each
                    // completed clear, and each inbox is refreshed. Lines without metadata are
                    // skipped.
                    if (aline.CurrentcallMetadata != null)
                    {
                        aline.CurrentcallMetadata.ClearAllTransferInitiators();
                        Inbox.RefreshCallInfo(aline.CurrentCall);
                    }
                }
            }
        }


        /// <summary>
        /// Called for abandoned calls.
        /// </summary>
        /// <param name="cEvent"></param>
        private void HandleAbandonedEvent(ConvEvent cEvent)
        {
            cEvent.ConversationMetadata.AddAbandonedDevices(this, cEvent.EventTime);
        }


        private void HandleCallFailedEvent(ConvEvent cEvent, AgnLineInfo line)
        {
            if (CheckCallFailed(cEvent))
            {
                // The line goes idle only once its failures reach the number of originated events
                // (for example, 2 originated and a 2nd failure). On the conversations control
                // node, it goes idle on the first failure.
                ++line.NumFailedEvents;

                if (line.NumFailedEvents >= line.NumOrginatedEvents || (MediaServer.NodeType == (NodeTypes.ConversationsControlNode)))
                {
                    SetIdle(cEvent, line);
                }
            }
        }


        /// <summary>
        /// Simulates the inbox behaviour when agent presses transfer complete button.
        /// </summary>
        /// <param name="cEvent"></param>
        /// <param name="currentCreditingLine"></param>
        /// <returns></returns>
        private bool ShouldUpdateInboxOnTransferComplete(ConvEvent cEvent, AgnLineInfo currentCreditingLine)
        {
            // The inbox update is suppressed only when this employee is the unresolved remote
            // agent and its worktimer line is the crediting line.
            bool shouldUpdateInbox = true;

            if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.UnresolvedRemoteAgent)))
            {
                AgnLineInfo worktimerLine = GetWorktimerLine();
                if (worktimerLine != null)
                {
                    // This assumes currentCreditingLine is not null whenever a worktimer line
                    // exists.
                    if (worktimerLine.LineKey == currentCreditingLine.LineKey)
                    {
                        shouldUpdateInbox = false; // This means two transfers are using the same line, and one's worktimer is active, another's ACD hold: Jira ZENVAFEN-13103 
                    }
                }
            }

            return shouldUpdateInbox;
        }



        private void HandleCallTransferredEvent(ConvEvent cEvent, AgnLineInfo line)
        {
            bool transferredHeld = false;   //Call is remaining in hold during the transfer

            // ANA-10483: AgentPegging: xferred calls being pegged differntly
            bool transferredToQueue = false;

            if (CheckCallTransferredEvent(cEvent, ref transferredHeld, ref transferredToQueue))
            {
                //Here, the conversation metadata will remain in the Agent/Itc inbox.  
                if (cEvent.DeviceState == DeviceState.ST_REMOTE_CONNECTED)
                {
                    Device requestDevice = cEvent.GetDeviceByType(DeviceType.Remote);
                    if (requestDevice != null && requestDevice is Employee && (requestDevice as Employee).ActiveVoiceAgent != null)
                    {
                        //signal the Supervisor view to to clear the request help subdetails.
                        cEvent.ConversationMetadata.RequestHelpByAgent.Remove((requestDevice as Employee).ActiveVoiceAgent.PKey.ToString());
                    }

                    // RefreshCallInfo to fix DisplayName issue.
                    Inbox.RefreshCallInfo(cEvent.ConversationMetadata.OriginalGlobalCallId);
                }

                if (cEvent.GetDeviceByType(DeviceType.TransferringRemote) != null)
                {
                    /* store the transferring state on inbox of itself also if itself is the target;  workaround of SIP 18x-200 response being deemed as RECIEVED_REFER
                     * only store the state in conversation metadata, without InboxApi.SetTransferState.  The Outbox should be blank during the consult to prevent
                     * an erroneous self-refer.
                     */
                    if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.TransferringRemote)))
                    {
                        if (cEvent.ConversationMetadata != null)
                        {
                            cEvent.ConversationMetadata.SetTransferredIn(this, true);
                            cEvent.ConversationMetadata.SetTransferredIn(Employee, true);

                            // An ACD call on a line that is not ACD had its queue dropped during
                            // hold, so the queue is restored here.
                            if (line != null && cEvent.ConversationMetadata.IsACD && !line.IsACD)
                            {
                                // Restore the queue after the ACD hold
                                cEvent.ConversationMetadata.SetQueueForDevice(this);
                            }

                            if (line != null && cEvent.GetDeviceIdByType(DeviceType.AGENT) != null)
                            {
                                // Store the transfer initiator. This store is for others to know who to push the call to
                                string transferInitiatorId = cEvent.GetDeviceIdByType(DeviceType.AGENT).Id;
                                line.AddCallingDevice(transferInitiatorId);

                                Device emp = cEvent.GetDeviceByType(DeviceType.AGENT);
                                if (emp != null)
                                {
                                    line.AddCallingDevice(emp.PKey.ToString());
                                }

                            }

                            /*
                             * Set ExternalDialedNumber since before the transfer target answers, the dialed-number is yet to be set, so the arrival event will set
                             * Queue-High count while the target is still in hold mode.
                             */
                            AddPotentialTransfer(cEvent);
                        }
                        else
                        {
                            Logger.Log(this, Level.Warning, "Could not peg transfer counts as the call has been cleared before the transfer event [{0}-{1}]", ID, cEvent.ConnectionID.CallId);
                        }
                    }
                    else    // The transfer target is an agent/queue, so the source line of the agent is going to be cleared
                    {
                        var targetDevice = cEvent.GetDeviceByType(DeviceType.TransferringRemote);

                        if (targetDevice != null)
                        {
                            // The last transfer is recorded only for transfers to a ConvQueue.
                            if (targetDevice is ConvQueue)
                            {
                                // I decided to check here against the very specific case. Its too risky to do a global else on this.
                                cEvent.ConversationMetadata.SetLastTransfer(targetDevice, cEvent);
                            }


                            //2015-07-08: AGT causes crash, Queue cannot be cast to Employee
                            bool xferToAgent = targetDevice is Employee;

                            //AgentStatistics.XferToAgent is a bool flag
                            Queue queue = cEvent.ConversationMetadata.GetQueueForDevice(this);
                            if (queue != null)
                            {
                                cEvent.ConversationMetadata.SetQueueCallTransferredToAgent(queue, xferToAgent);
                            }

                            targetDevice.AddPotentialTransfer(cEvent);
                        }

                        // The source side is marked transferred-out for both the agent and the
                        // employee, whether or not the target resolved.
                        cEvent.ConversationMetadata.SetTransferredOut(this, true);
                        cEvent.ConversationMetadata.SetTransferredOut(Employee, true);
                    }
                }
                // ANA-10483: AgentPegging: xferred calls being pegged differntly
                else
                {
                    Queue queue = cEvent.ConversationMetadata.GetQueueForDevice(this);
                    if (queue != null)
                    {
                        cEvent.ConversationMetadata.SetQueueCallTransferredToAgent(queue, false);
                        // With no transferring remote, the target is unknown. The queue's
                        // unknown-transfer count rises by one and the time is stored; this assumes
                        // the queue has an entry in CreditQueueTransferOutCounts.
                        cEvent.ConversationMetadata.CreditQueueTransferOutCounts[queue].TransferToUnknow++;
                        cEvent.ConversationMetadata.CreditQueueTransferOutCounts[queue].TransferToUnknownEventTime = cEvent.EventTime;
                    }
                }


                /*
                 * Set the last recipient to the outbound peer; cope with two scenarios: xfer to belle/sip-user, and blind-xfer
                 */
                if ((Employee.Equals(cEvent.GetDeviceByType(DeviceType.Remote)) && cEvent.EventCause == EventCause.SR_BLIND)||
                    (Employee.Equals(cEvent.GetDeviceByType(DeviceType.UnresolvedRemoteAgent)) && (cEvent.EventCause == EventCause.CE_CONSULT || cEvent.EventCause == EventCause.CE_DIRECT)))
                {
                    if (cEvent.ConversationMetadata != null)
                    {
                        cEvent.ConversationMetadata.SetTransferredOut(this, true);
                        cEvent.ConversationMetadata.SetTransferredOut(Employee, true);
                        // this can be used by WFO to filter out whether a requeue transfer or not
                        cEvent.ConversationMetadata.SetLastTransfer(Employee, cEvent);
                    }
                }
            }   // CheckCallTransferedEvent
        }
        

        protected void SetUnknown(DateTime time,AgnLineInfo line)
        {
            if (line == null)
            {
                return;
            }

            // Going to Unknown drops the worktimer queue and the line's call.
            WorktimerQueue = null;
            line.SetUnknown(time);
            line.CurrentCall = null;
        }

        public void SetIdle(ConvEvent ce, AgnLineInfo line)
        {
            if (line == null)
            {
                return;
            }

            if (ce.ConversationMetadata != null)
            {
                if (ce.ConversationMetadata.IsACD)
                {
                    // The last ACD idle time moves only for ACD calls.
                    LastACDIdleTime = ce.EventTime;
                }
            }
            
            ReseizeTimerQueue = null;
            line.Idle(ce.EventTime);

            // The worktimer queue and classification flag are kept while any line is still in
            // worktimer.
            if (!IsWorkTimer)
            {
                WorktimerQueue = null;
                ClassificationCodeReceivedSinceLastIdle = false;
            }
            line.CurrentCall = null;
            // An idle line is removed from LinesDictionary. A pending logout is done only after
            // that.
            LinesDictionary.Remove(line.LineKey);

            if (base.HasPendingLogout)
            {
                Logger.Log(Level.Information, "Handling pending logout for {0}", this);
                LogOut(ce.EventTime);
            }
        }
        
        private void HandleWorkTimerEvent(ConvEvent cEvent, AgnLineInfo line)
        {
            if(line == null)
            {
                return;
            }

            // A removed timer starts the worktimer and work complete ends it. Any other cause is
            // ignored.
            if (cEvent.EventCause == EventCause.BC_TIMER_REMOVED)
            {
                SetWorktimer(cEvent.EventTime, line);
            }
            else if (cEvent.EventCause == EventCause.BC_WORK_COMPLETE)
            {

                RemoveWorktimer(cEvent.EventTime, line);
            }
        }
        
        private void SetWorktimer(DateTime time, AgnLineInfo line)
        {
            if (line == null)
                return;

            // In the case of the agent overriding the worktimer.
            if (GetOverridingState() != AgentStates.OverridingWorktimer)
            {
                // A line already marked for queue credit gets a false worktimer peg here, so it is
                // not pegged twice.
                ShiftStats.ShiftPegCountTracker.SetWorktimerPegCount(line.LineNumber, !line.MarkAsCreditedQueuePeg);
                line.SetWorktimer(time);
                
                // Reset the transfer initiator to false.
                // Clear all the transfer initiator's for the active lines.
                foreach (AgnLineInfo aline in LinesEnumerable)
                {
                    // Initiators are cleared on the other lines only. Lines without metadata are
                    // skipped.
                    if (aline != line && aline.CurrentcallMetadata != null)
                    {
                        aline.CurrentcallMetadata.ClearAllTransferInitiators();
                    }
                }
            }
        }

        private void RemoveWorktimer(DateTime time, AgnLineInfo line)
        {
            if (line == null)
                return;

            // The credit mark is reset so the next worktimer on this line pegs normally.
            line.MarkAsCreditedQueuePeg = false;
            line.RemoveWorktimer(time);
            
            ClassificationCodeReceivedSinceLastIdle = false;
            LinesDictionary.Remove(line.LineKey);
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "ConvAgent::RemoveWorktimer() Worktimer Removing line [{0}] for agent [{1}]", line.LineKey, ID);
            }
            
            if (base.HasPendingLogout)
            {
                Logger.Log(Level.Information, "Handling pending logout for {0}", this);
                LogOut(time);
            }
        }
    }
}

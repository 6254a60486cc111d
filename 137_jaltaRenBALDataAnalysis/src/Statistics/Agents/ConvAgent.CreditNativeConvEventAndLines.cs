/*
 * Credits native telephony events to a conversation agent and keeps each call's shared metadata in
 * step. CreditNativeConvEvent drops ignored events (after some side work for ignored transfers)
 * and non-native ones, then picks the line to credit into CurrentCredittingLine. It then switches
 * on the event type to update caller and called names and addresses, transfer and conference flags
 * and line states such as outbound, idle, work timer or ACD talk, and most branches finish in
 * PrivCreditConvEvent. The transfer branch also works on other agents found on the call and
 * refreshes each of their inboxes. The public methods clear or look up lines, handle conference
 * events on a given line, and route shift interval credits to the right queues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;
using EventType = Elderix.PlatformGateway.Messaging.EventType;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public abstract partial class ConvAgent : Devices.Agent
    {
        #region PRIVATE METHODS
        /// <summary>
        /// Returns true only when the event's CallingDN device has this employee's PKey and the
        /// previous overriding state was CompleteAssist or Emergency. Every other case, including a
        /// missing CallingDN device, gives false.
        /// </summary>
        bool AmItheOutCaller(ConvEvent convEvent)
        {
            // The unbraced null check guards the second GetDeviceByType call on the next line,
            // which is dereferenced directly.
            if(convEvent.GetDeviceByType(DeviceType.CallingDN) != null)
            if (convEvent.GetDeviceByType(DeviceType.CallingDN).PKey.Equals(this.Employee.PKey))
            {
                if (PreviousOveridingState == AgentStates.CompleteAssist || PreviousOveridingState == AgentStates.Emergency)
                    return true;
            }
            return false;
        }
        #endregion

        #region PROTECTED METHODS

        /// <summary>
        /// Credit a conversation event. Native conversation events are verified for credit. If the conversation events are valid they are credited
        /// to the appropriate queues, agents and shiftdate.
        /// </summary>
        /// <param name="cEvent">Conversation event to credit</param>
        void CreditNativeConvEvent(ConvEvent cEvent)
        {
            // Ignored events are never credited. Only ignored transfers get side work here, and
            // every ignored event returns below.
            if (cEvent.Ignore)
            {
                if (cEvent.EventType == EventType.Transfer)
                {
                    // A pickup that answers a transfer while a consultation call exists: the other
                    // party is written into ToAddress and ToName.
                    if (cEvent.ConversationMetadata.CallPickup && cEvent.ConversationMetadata.IsPerformingTransfer() && HasConsultationCall())
                    {
                        foreach (ConnectionId conn in cEvent.ConnectionIDs)
                        {
                            // Only the first connection that is not this employee's line is used;
                            // the break after it stops the loop.
                            if (conn.DeviceId != Employee.LineUri)
                            {
                                cEvent.ConversationMetadata.UpdateCallInfo("ToAddress", conn.DeviceId, true);

                                if (DeviceManager.EmployeeByLineUri.ContainsKey(conn.DeviceId))
                                {

                                    Employee employee = DeviceManager.EmployeeByLineUri[conn.DeviceId];
                                    // A null entry in the line lookup ends the loop without
                                    // writing ToName, though ToAddress has already been written.
                                    if (employee == null)
                                        break;
                                    cEvent.ConversationMetadata.UpdateCallInfo("ToName", employee.Name, true);
                                }
                                else
                                {
                                    cEvent.ConversationMetadata.UpdateCallInfo("ToName", conn.DeviceId, true);
                                }
                                break;
                            }
                        }

                        // Records this employee's line as the answering side of the transfer.
                        cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri, TransferringState.Answering, true);

                        ConvMetadata callMetadata = GetCurrentLinkedCall();
                        // The inbox is refreshed only when a linked call exists and the inbox
                        // holds at least one item.
                        if (callMetadata != null && Inbox.Items.Count > 0)
                        {
                            Inbox.RefreshCallInfo(callMetadata.OriginalGlobalCallId);
                        }
                    }
                    else
                    {
                        // CurrentCredittingLine has not been assigned for this event yet. It is
                        // set further down, so here it still holds the line chosen for an earlier
                        // event.
                        Inbox.UpdateInboxItem(CurrentCredittingLine, cEvent);
                    }
                }
                return;
            }

            // Non-native events are dropped without any side effects.
            if (cEvent.IsNative == false)
            {
                return;
            }

            // Read before any branch changes state. The DeviceStateEvent case depends on this
            // earlier value.
            AgentStates overridingState = GetOverridingState();

            ConvMetadata cMetadata = null;

            // MonitorConfirmation leaves cMetadata null and does not pick a new crediting line.
            if (cEvent.EventType == EventType.MonitorConfirmation)
            {
                Logger.Log(Level.Warning, "Monitor Confirmation event recieved for {0} with cause {1}", EmployeeID, cEvent.EventCause.ToString());
            }
            else
            {
                cMetadata = cEvent.ConversationMetadata;
                // Every later branch credits into this line, so it must be set before the switch.
                CurrentCredittingLine = GetLineForEvent(cEvent);

                // When this employee is the event's primary device, monitoring is taken to be
                // active.
                if (Employee.Equals(cEvent.PrimaryDevice))
                {
                    IsMonitorSet = true;
                    // A Conferenced event with no linked call raises this flag. The RetrieveCall
                    // case clears it again.
                    if (cEvent.EventType == EventType.Conferenced &&
                        cEvent.ConversationMetadata == null)
                    {
                        Logger.Log(Level.Trace, "Agent [{0}] received a native retrieve event thats not linked to a call", ID);
                        this.ProcessingNativeNewCallCallRetrieve = true;
                    }
                }
            }

            switch (cEvent.EventType)
            {
                case EventType.DeviceStateEvent:
                    {
                        // An off-hook is credited only while the agent's overriding state is Idle.
                        // In any other state the event is dropped.
                        if (overridingState != AgentStates.Idle)
                        {
                            break;
                        }
                        CurrentCredittingLine.OffHook(cEvent.EventTime);
                    }
                    break;
                case EventType.MonitorConfirmation:
                    {
                        // Monitoring counts as set only when the cause is
                        // ECMediaStreamMonitorStart. Any other cause marks every line as ctiDown.
                        this.IsMonitorSet = ((EventCause)cEvent.EventCause == EventCause.ECMediaStreamMonitorStart);
                        if (this.IsMonitorSet == false)
                        {
                            foreach (AgnLineInfo _agnLineInfo in this.LinesEnumerable)
                            {
                                _agnLineInfo.ctiDown = true;
                            }
                        }
                    }
                    break;
                case EventType.Connected:
                    {
                        // Both device ids are dereferenced without a null check, so the event is
                        // expected to carry CallingDN and CalledDN devices.
                        string ani = cEvent.GetDeviceIdByType(DeviceType.CallingDN).Id;
                        string dnis = cEvent.GetDeviceIdByType(DeviceType.CalledDN).Id;

                        // The called address is looked up on the active media's site. Only an
                        // employee whose active voice agent is a ConvAgent yields _agent.
                        Employee _dnisEmployee = DeviceManager.GetDeviceBySipEndpoint(this.ActiveMedia.FKSite, dnis) as Employee;
                        ConvAgent _agent = null;

                        if (_dnisEmployee != null)
                        {
                            _agent = _dnisEmployee.ActiveVoiceAgent as ConvAgent;
                        }
                        //handle outcalls
                        if (Employee != null && Employee.LineUri == ani)
                            if (cEvent.PrimaryDevice != null && Employee.ID == cEvent.PrimaryDevice.ID)
                                if (cEvent.MyConversationEvent != null && cEvent.MyConversationEvent.MediaType == MediaType.AnyVoice)
                                {
                                    // Outbound is credited only when this employee's line is the
                                    // caller, the employee is the primary device and the media is
                                    // voice. Crediting then continues below.
                                    Outbound(cEvent, CurrentCredittingLine);
                                    Inbox.CreditConversationEvent(cEvent, CurrentCredittingLine);
                                }

                        // Call info is written only when this employee's line is neither
                        // monitoring nor monitored on the call.
                        if (cEvent.ConversationMetadata != null &&
                            !cEvent.ConversationMetadata.MonitoringDevices.Contains(Employee.LineUri) &&
                            !cEvent.ConversationMetadata.MonitoredDevices.Contains(Employee.LineUri))
                        {
                            // The From fields are skipped when the caller is the line of the
                            // device recorded as the native transferrer (set in the Transfer
                            // branch). This keeps the transferrer from being written over the
                            // existing From information.
                            if (cEvent.ConversationMetadata.NativeTransferringDevice == null || !cEvent.ConversationMetadata.NativeTransferringDevice.Employee.LineUri.Equals(ani))
                            {
                                cEvent.ConversationMetadata.UpdateCallInfo("FromAddress", ani, true);
                                // This lookup goes through StatisticManager with the ani alone,
                                // unlike the site-scoped DeviceManager lookup used for dnis.
                                Employee _employee = StatisticManager.GetDeviceBySipEndpoint(ani) as Employee;
                                if (_employee != null)
                                {
                                    cEvent.ConversationMetadata.UpdateCallInfo("PFCALLERNAME", _employee.Name, true);
                                    cEvent.ConversationMetadata.UpdateCallInfo("FromName", _employee.Name, true);
                                }
                            }

                            if (_agent != null)
                            {
                                // The receiving agent and its name are taken from the called
                                // party's active agent when one was resolved.
                                cEvent.ConversationMetadata.RecievingAgentKey = _agent.PKey.ToString();
                                cEvent.ConversationMetadata.UpdateCallInfo("PFDNISNAME", _agent.Name, false);
                                cEvent.ConversationMetadata.UpdateCallInfo("ToName", _agent.Name, false);
                            }

                            cEvent.ConversationMetadata.UpdateCallInfo("PFDNIS", dnis, true);
                            cEvent.ConversationMetadata.UpdateCallInfo("PFANI", ani, true);
                            cEvent.ConversationMetadata.UpdateCallInfo("ToAddress", dnis, false);

                            // Unless this employee is the ConferenceDN device, the event ends here
                            // and PrivCreditConvEvent is never reached. Only a call-forward to
                            // this employee's own line sets the line idle and credits the inbox
                            // first.
                            if (!Employee.Equals(cEvent.GetDeviceByType(DeviceType.ConferenceDN)))
                            {
                                DeviceId transferringTo = cEvent.GetDeviceIdByType(DeviceType.CalledDN);

                                if (transferringTo != null && jaltaRen.Interfaces.EnumHelper.IsCallForward(cEvent.EventCause) && transferringTo.Id.Equals(Employee.LineUri))
                                {
                                    SetIdle(cEvent, CurrentCredittingLine);
                                    Inbox.CreditConversationEvent(cEvent, CurrentCredittingLine);
                                }

                                return;
                            }
                        }

                        // Reached only for conference participants or when the call has no
                        // metadata. With no metadata nothing more is credited.
                        if (cMetadata == null)
                            break;

                        // The line's current call is taken from the original global call id only
                        // when SilentMonitoringCallId holds the Guid.Empty text.
                        if (cEvent.ConversationMetadata.SilentMonitoringCallId == Guid.Empty.ToString())
                        {
                            CurrentCredittingLine.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
                        }
                        cEvent.ConversationMetadata.ANI = ani;
                        cEvent.ConversationMetadata.DNIS = dnis;

                        // The shared crediting step runs after ani and dnis are stored on the
                        // metadata.
                        PrivCreditConvEvent(cEvent);
                    }
                    break;
                case EventType.RetrieveCall:
                    {
                        // Clears the flag raised for an unlinked native Conferenced event, then
                        // credits normally.
                        this.ProcessingNativeNewCallCallRetrieve = false;
                        PrivCreditConvEvent(cEvent);
                    }
                    break;
                case EventType.Established:
                    {
                        PrivCreditConvEvent(cEvent);
                    }
                    break;
                case EventType.Conferenced:
                    {
                        /*If the call is a native conference that includes this agent, credit the conference
                        * on the agent's line before crediting the conversation event. */
                        if(cEvent.Media.PBXType == PbxType.SigmaOreg 
                            || cEvent.Media.PBXType == PbxType.XMob20Encryption
                            || cEvent.Media.PBXType == PbxType.XMob25
                            || cEvent.Media.PBXType == PbxType.CXAvaya )
                        {
                            // On these four PBX types, a native conference whose
                            // ConferenceIdsByDeviceIds holds this employee's PKey text is credited
                            // on the line before the normal crediting.
                            if(cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.IsConference && cEvent.ConversationMetadata.IsNativeConference )
                            {
                                if (cEvent.ConversationMetadata.ConferenceIdsByDeviceIds.ContainsKey(Employee.PKey.ToString()))
                                {
                                    // A held line is retrieved first, so the conference is
                                    // credited from a talking state.
                                    if (CurrentCredittingLine.IsHold())
                                    {
                                        RetrieveHold(cEvent, CurrentCredittingLine);
                                    }


                                    cEvent.ConversationMetadata.SetConferenced(this, true);

                                    // An ACD call whose ACD time is no later than this line's
                                    // first non-ACD talk time is re-credited as an ACD answer.
                                    // Example: ACDTime 10:00:05 and InitialNonAcdTalkTime 10:00:07
                                    // pass the test. Either value at DateTime.MinValue skips it.
                                    if (cEvent.ConversationMetadata.IsACD && CurrentCredittingLine.IsNonACD && cEvent.ConversationMetadata.ACDTime != DateTime.MinValue && CurrentCredittingLine.InitialNonAcdTalkTime != DateTime.MinValue &&
                                         cEvent.ConversationMetadata.ACDTime <= CurrentCredittingLine.InitialNonAcdTalkTime )
                                    {
                                        Queue acdQueue = cEvent.ConversationMetadata.SetQueueForDevice(this);
                                        if (this.LoggedIn)
                                        {
                                            // Unlike HandleCallConferencedEvent, the ACD answer is
                                            // credited here only while the agent is logged in. The
                                            // queue is set and the inbox updated either way.
                                            AnswerACD(cEvent, CurrentCredittingLine, acdQueue);
                                        }
                                        Inbox.UpdateInboxItem(CurrentCredittingLine, cEvent);
                                    }
                                }
                            }
                        }
                        // Runs for every Conferenced event, whatever the PBX type or conference
                        // membership.
                        PrivCreditConvEvent(cEvent);
                    }
                    break;
                case EventType.NewOutCallerEvent:
                    {
                        // Origination is handled for every NewOutCallerEvent before the outcall
                        // checks below.
                        HandleCallOriginatedEvent(cEvent, CurrentCredittingLine);

                        // Reference comparison against Employee. The outcall is built only when
                        // this employee is the caller and the line is idle or off hook.
                        if (cEvent.GetDeviceByType(DeviceType.CallingDN) == Employee
                            && CurrentCredittingLine != null
                            && (CurrentCredittingLine.IsIdle || CurrentCredittingLine.IsOffhook))//only build outcall for agents not a conferenced one.
                        {
                            string ani = cEvent.GetDeviceIdByType(DeviceType.CallingDN).Id;
                            string dnis = cEvent.GetDeviceIdByType(DeviceType.CalledDN).Id;

                            ConvAgent _agent = null;
                            Employee _dnisEmployee = DeviceManager.GetDeviceBySipEndpoint(this.ActiveMedia.FKSite, dnis) as Employee;
                            if (_dnisEmployee != null)
                            {
                                _agent = _dnisEmployee.ActiveVoiceAgent as ConvAgent;
                            }

                            if (_agent != null)
                            {
                                // The called party's agent, when resolved on this site, becomes
                                // the receiving agent, and its name and line fill the To fields.
                                cEvent.ConversationMetadata.RecievingAgentKey = _agent.PKey.ToString();
                                cEvent.ConversationMetadata.UpdateCallInfo("PFDNISNAME", _agent.Name, true);
                                cEvent.ConversationMetadata.UpdateCallInfo("ToName", _agent.Name, true);
                                cEvent.ConversationMetadata.UpdateCallInfo("ToAddress", _agent.Employee.LineUri, true);
                            }
                            cEvent.ConversationMetadata.UpdateCallInfo("PFANI", ani, true);
                            cEvent.ConversationMetadata.UpdateCallInfo("PFDNIS", dnis, true);
                            cEvent.ConversationMetadata.UpdateCallInfo("ToAddress", dnis, true);
                            // The ani and dnis are stored on the metadata before Outbound credits
                            // the line.
                            cEvent.ConversationMetadata.ANI = ani;
                            cEvent.ConversationMetadata.DNIS = dnis;
                            cEvent.ConversationMetadata.UpdateCallInfo("PFCALLERNAME", Employee.Name, true);
                            Outbound(cEvent, CurrentCredittingLine);
                            Inbox.CreditConversationEvent(cEvent, CurrentCredittingLine);

                            if (cEvent.ConversationMetadata != null)
                            {
                                // Registers this agent as affected by the call after the outbound
                                // crediting.
                                cEvent.ConversationMetadata.AddDeviceAffected(this);
                            }
                        }
                    }
                    break;
                case EventType.Transfer:
                    {
                        // Set when a native voice transfer names the same device as source and
                        // target. It keeps the transferring-from branch below from running.
                        bool mivcConference = false;
                        DeviceId transferringFrom = cEvent.GetDeviceIdByType(DeviceType.TransferringFrom);
                        DeviceId transferringTo = cEvent.GetDeviceIdByType(DeviceType.TransferTo);
                        List<ConvAgent> affectedDevices = new List<ConvAgent>();

                        // Both ends are needed. Without them, only this agent and the call
                        // participants get their inboxes refreshed.
                        if (transferringFrom != null && transferringTo != null)//No Caller Id
                        {
                                if (transferringTo.Id == transferringFrom.Id)
                                {
                                    if (cEvent.IsNative && cEvent.MyConversationEvent != null
                                        && cEvent.MyConversationEvent.MediaType == MediaType.AnyVoice)
                                    {
                                        Logger.Log(this, Level.Trace, "Ignoring Transfer event as the transferring and transferringTo are the same {0} Agent:{1}", cEvent.OriginalCallId, this.Name);
                                        // A transfer to itself is recorded as a transfer out for
                                        // both the agent and the employee. No idle or work timer
                                        // step follows.
                                        cEvent.ConversationMetadata.SetTransferredOut(this, true);
                                        cEvent.ConversationMetadata.SetTransferredOut(Employee, true);
                                        mivcConference = true;
                                    }
                                }
                                
                            // PFDNIS always becomes the transfer target's id.
                            cEvent.ConversationMetadata.UpdateCallInfo("PFDNIS", transferringTo.Id, true);
                            // This agent is the transferring side: the transfer out is marked,
                            // then the line goes to the work timer or to idle.
                            if (Employee.LineUri.Equals(transferringFrom.Id) && !mivcConference)
                            {
                                cEvent.ConversationMetadata.SetTransferredOut(this, true);
                                cEvent.ConversationMetadata.SetTransferredOut(Employee, true);

                                if (ShouldEnableWorkTimer(cEvent))
                                {
                                    // The work timer queue is the call's queue for this agent.
                                    // OnAgentShiftCredited falls back to it when crediting work
                                    // timer time with no other queue.
                                    WorktimerQueue = cEvent.ConversationMetadata.GetQueueForDevice(this);
                                    SetWorktimer(cEvent.EventTime, CurrentCredittingLine);
                                }
                                else
                                {
                                    SetIdle(cEvent, CurrentCredittingLine);
                                    // On the idle path the call's inbox items are removed as well.
                                    Inbox.ForceRemovalOfInboxItems(cEvent.ConversationMetadata);
                                }
                                // Recorded so that a later Connected event from this agent's line
                                // does not overwrite the call's From fields.
                                cEvent.ConversationMetadata.NativeTransferringDevice = this;
                            }
                            else if (Employee.LineUri.Equals(transferringTo.Id))//If the call has been transferred ACD force a talk state. 
                            {
                                if (cEvent.ConversationMetadata.IsACD)
                                {
                                    Queue acdQueue = cEvent.ConversationMetadata.SetQueueForDevice(this);
                                    AgentStates _urrentCreditedState = LineStateHelper.GetAgentStateForLineState(CurrentCredittingLine.CurrentLineState);
                                    cEvent.ConversationMetadata.SetTransferredIn(this, true);
                                    cEvent.ConversationMetadata.SetTransferredIn(Employee, true);

                                    if (AgentStateHelper.IsTalkState(_urrentCreditedState))
                                    {
                                        if(cEvent.Media.PBXType == PbxType.SigmaOreg
                                            || cEvent.Media.PBXType == PbxType.XMob20Encryption
                                            || cEvent.Media.PBXType == PbxType.XMob25
                                            || cEvent.Media.PBXType == PbxType.CXAvaya)
                                        {
                                            // On these four PBX types an Outbound line is taken as
                                            // a bad TransferTo field. Only a warning is logged and
                                            // no ACD answer is credited.
                                            if(CurrentCredittingLine.CurrentLineState == LineStates.Outbound)
                                            {
                                                Logger.Log(Level.Warning, string.Format("ConvAgent.CreditNativeConvEvent PbxType = {1}. Suspect TransferTo field.  The Agent [{0}] has a line State of Outbound.  Agent can't be talking out AND a transfer to point.", this.ID, cEvent.Media.PBXType));
                                                
                                            }
                                            else
                                            {
                                                AnswerACD(cEvent, CurrentCredittingLine, acdQueue);
                                            }
                                        }
                                        else
                                        {
                                            AnswerACD(cEvent, CurrentCredittingLine, acdQueue);
                                        }                                        
                                    }
                                }

                                // The receiving agent key becomes this employee's active voice
                                // agent, for ACD and non-ACD calls alike.
                                cEvent.ConversationMetadata.RecievingAgentKey = Employee.ActiveVoiceAgent.PKey.ToString();
                                if (cEvent.MyConversationEvent != null && cEvent.MyConversationEvent.MediaType == MediaType.AnyVoice)
                                {
                                    Logger.Log(Level.Warning, "{0} - Native Tranferred event received - Clear HeldDevice/HoldInitiator/Transfer call Info on CallID: [{1}]", this, cEvent.GlobalCallId);
                                    // For voice calls, hold and transfer initiator info tied to
                                    // this employee's line is cleared, since the transfer
                                    // completed natively.
                                    cEvent.ConversationMetadata.UpdateHoldInitiatorHeldDevice(Employee.LineUri, string.Empty, false);

                                    cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri, TransferringState.Idle, false);
                                }
                            }

                            // Each connection is matched to an agent so that its hold, ACD and
                            // name info can be brought up to date.
                            foreach (ConnectionId id in cEvent.ConnectionIDs)
                            {
                                string deviceId = id.DeviceId;
                                // The media access code prefix is stripped for the lookup.
                                // Example: access code "9" and device "9123" give "123".
                                if (id.DeviceId.StartsWith(cEvent.Media.AccessCode))
                                {
                                    deviceId = id.DeviceId.Remove(0, cEvent.Media.AccessCode.Length);
                                }

                                // A connection with a device key has its DeviceId rewritten to the
                                // agent's line uri. The lookup below still uses the stripped local
                                // deviceId, but the later comparisons use the rewritten
                                // id.DeviceId.
                                if (!id.DevicePkey.Equals(System.Guid.Empty))
                                {
                                    Devices.Device _dev = DeviceManager.GetDeviceByPkey(id.DevicePkey);
                                    if (_dev is Devices.Agent && (_dev as Devices.Agent).Employee != null)
                                        id.DeviceId = (_dev as Devices.Agent).Employee.LineUri;
                                }

                                ConvAgent _agent = null;
                                Employee _employee = DeviceManager.GetDeviceBySipEndpoint(cEvent.Media.FKSite, deviceId) as Employee;
                                if (_employee != null)
                                {
                                    _agent = _employee.ActiveVoiceAgent as ConvAgent;
                                }

                                if (_agent != null)
                                {
                                    // The transferring agent, when already idle, is skipped
                                    // entirely. It gets no info updates and is not added to
                                    // affectedDevices here.
                                    if (_agent.Employee.LineUri.Equals(transferringFrom.Id) && _agent.GetOverridingState() == AgentStates.Idle)
                                    {
                                        continue;
                                    }

                                    AgnLineInfo _agentLine = _agent.GetLineForEvent(cEvent);
                                    AgentStates _state = LineStateHelper.GetAgentStateForLineState(_agentLine.CurrentLineState);
                                    // Held lines of agents on the call are retrieved and their
                                    // inbox items updated.
                                    if (AgentStateHelper.IsHoldState(_state))
                                    {
                                        _agent.RetrieveHold(cEvent, _agentLine);
                                        _agent.Inbox.UpdateInboxItem(_agentLine, cEvent);
                                    }

                                    if (cEvent.ConversationMetadata.IsACD)
                                    {
                                        // The state is read again because the retrieve above may
                                        // have changed it.
                                        _state = LineStateHelper.GetAgentStateForLineState(_agentLine.CurrentLineState);
                                        Queue eventQueue = cEvent.ConversationMetadata.SetQueueForDevice(_agent);

                                        // Talk states other than CompleteAssist qualify for an ACD
                                        // answer. The transfer target is also marked as
                                        // transferred in.
                                        if (AgentStateHelper.IsTalkState(_state) && (_state != AgentStates.CompleteAssist))
                                        {
                                            if (transferringTo.Id.Equals(_agent.Employee.LineUri))
                                            {
                                                cEvent.ConversationMetadata.SetTransferredIn(_agent, true);
                                                cEvent.ConversationMetadata.SetTransferredIn(_agent.Employee, true);
                                            }

                                            _agent.CurrentCredittingLine = _agentLine;
                                            // An ACD answer is credited only when the line was
                                            // answered after a known ACD time. Example: answer at
                                            // 10:00:09 and ACDTime 10:00:05 credits. A line
                                            // answered at 10:00:03 does not.
                                            if (_agentLine.AnswerTimeOfCall > cEvent.ConversationMetadata.ACDTime && cEvent.ConversationMetadata.ACDTime != DateTime.MinValue)
                                            {
                                                _agent.AnswerACD(cEvent, _agentLine, eventQueue);
                                            }
                                        }
                                    }

                                    // The target agent's name goes to ToName. Any other agent on
                                    // the call is written as FromName.
                                    if (transferringTo.Id.Equals(_agent.Employee.LineUri))
                                    {
                                        cEvent.ConversationMetadata.UpdateCallInfo("ToName", _agent.Name, true);
                                    }
                                    else
                                    {
                                        cEvent.ConversationMetadata.UpdateCallInfo("FromName", _agent.Name, true);
                                    }
                                }
                                else if (transferringTo.Id.Equals(id.DeviceId))
                                {
                                    cEvent.ConversationMetadata.UpdateCallInfo("ToName", id.DeviceId, true);
                                }
                                else
                                {
                                    DeviceId clid;

                                    // A non-agent party that is not the target is named by its
                                    // CLID when CallInfoParticipants has one, else by its device
                                    // id.
                                    if (cEvent.ConversationMetadata.CallInfoParticipants.TryGetValue(id.DeviceId, out clid))
                                    {
                                        cEvent.ConversationMetadata.UpdateCallInfo("FromName", clid.CLID, true);
                                    }
                                    else
                                        cEvent.ConversationMetadata.UpdateCallInfo("FromName", id.DeviceId, true);
                                }

                                // Each connection writes either ToAddress or FromAddress. With
                                // several non-target connections, each one rewrites FromAddress in
                                // turn.
                                if (transferringTo.Id.Equals(id.DeviceId))
                                {
                                    cEvent.ConversationMetadata.UpdateCallInfo("ToAddress", id.DeviceId, true);
                                }
                                else
                                {
                                    cEvent.ConversationMetadata.UpdateCallInfo("FromAddress", id.DeviceId, true);
                                }

                                if (_agent != null)
                                {
                                    affectedDevices.Add(_agent);
                                }
                            }
                        }

                        // This agent is always refreshed, even when the transfer carried no usable
                        // ends.
                        if (!affectedDevices.Contains(this))
                        {
                            affectedDevices.Add(this);
                        }

                        // Every call participant that resolves to a ConvAgent is added once, so
                        // participants missing from the connections are refreshed too.
                        foreach (KeyValuePair<Guid, string> participant in cEvent.ConversationMetadata.CallParticipants)
                        {
                            ConvAgent _agent = DeviceManager.GetAgentByPkey(participant.Key) as ConvAgent;
                            if (_agent != null && !affectedDevices.Contains(_agent))
                            {
                                 affectedDevices.Add(_agent);
                                
                            }
                        }

                        // Each affected agent reloads the call's info into its inbox.
                        foreach(ConvAgent _agent in affectedDevices)
                        {
                            _agent.Inbox.RefreshCallInfo(cEvent.OriginalCallId);
                        }
                    }
                    break;

                case EventType.CallDispositionEvent:
                    {
                        // Only the disposed device's own agent reacts. Inbox items are removed
                        // before the line goes idle.
                        if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.CallDisposed)))
                        {
                            Inbox.ForceRemovalOfInboxItems(cEvent.ConversationMetadata);
                            SetIdle(cEvent, CurrentCredittingLine);
                        }
                    }
                    break;

                case EventType.CallCleared:
                    {
                        bool _isRealCleared = false;

                        // ShouldProcessClearEvent sets the flag through ref. When it comes back
                        // true, the event is not credited here.
                        this.ShouldProcessClearEvent(cEvent, ref _isRealCleared);
                        if (_isRealCleared)
                        {
                            return;
                        }

                        PrivCreditConvEvent(cEvent);
                    }
                    break;
                // Held events go straight to the shared crediting step.
                case EventType.Held:
                    PrivCreditConvEvent(cEvent);
                    break;
                // These types are acknowledged without crediting. Types not listed in the switch
                // also do nothing.
                case EventType.Generic:
                case EventType.AgentStatus:
                case EventType.LogoutRequest:
                case EventType.Resources:
                case EventType.LoginRequest:
                    break;
            }
        }
        #endregion

        #region PUBLIC METHODS
        
        /// <summary>
        /// Removes this employee from each line's call participants and clears every line. It then
        /// empties the inbox, marks the agent and employee snapshots dirty and fires a state
        /// change. An exception is logged and swallowed, so lines already cleared stay cleared.
        /// </summary>
        public void ForceClearLines(DateTime eventTime)
        {
            try
            {
                // The log level comes from a settings flag: Trace when linker trace logging is on,
                // Debug otherwise.
                Level loglevel = Properties.Settings.Default.EnableLinkerTraceInfoLogging
                    ? Level.Trace
                    : Level.Debug;

                foreach (AgnLineInfo line in this.LinesEnumerable)
                {
                    if (line.CurrentcallMetadata != null)
                    {
                        line.CurrentcallMetadata.CallParticipants.Remove(this.Employee.PKey);
                        if (Logger.ShouldLog(loglevel))
                        {
                            Logger.Log(loglevel, "LinkerTrace ForceClearLines - Remove CallParticipant: [{0}] - Call: {1}", this.Employee.PKey, line.CurrentcallMetadata.ToString());
                        }
                    }
                    // Every line is cleared at the given event time, whether or not it had call
                    // metadata.
                    line.ClearLine(eventTime, true);
                }

                this.Inbox.ForceRemovalOfInboxItems();
                this.AgentNow.Dirty = true;
                if (Employee != null) this.Employee.EmployeeNow.Dirty = true;
                // The state change fires at the current clock time, not at eventTime.
                this.FireAgentStateChangeEvent(DateTime.Now);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public void RemoveHeldLineByCallId(string callId)
        {
            // Finds the first line whose current call equals callId. With no match the default
            // pair has a null Value, so nothing is removed.
            KeyValuePair<string, AgnLineInfo> agtLineInfo = LinesDictionary.FirstOrDefault(agtLine => agtLine.Value.CurrentCall == callId);
            if (agtLineInfo.Value != null)
            {
                // Only the first matching line is removed, whatever its line state.
                LinesDictionary.Remove(agtLineInfo.Key);
            }
        }

        /// <summary>
        /// Credits a conference on the given line: retrieves hold, promotes a ringing line to
        /// talking, marks the agent conferenced, moves early ACD calls to an ACD answer and records
        /// the other staff as in consultation. Transfer initiators are cleared at the end.
        /// </summary>
        protected void HandleCallConferencedEvent(ConvEvent cEvent, AgnLineInfo currentCredittingLine)
        {
            if (cEvent.ConversationMetadata == null)
            {
                return;
            }
            // On the voice mail channel PBX type, events for calls not yet flagged as conferences
            // are ignored, per the log text about two conference events.
            if (cEvent.Media != null && cEvent.ConversationMetadata != null && cEvent.Media.PBXType == PbxType.ElderixVoiceMailChannel)
            {
                if (!cEvent.ConversationMetadata.IsConference)
                {
                    Logger.Log(this, Level.Trace, "Ignoring handlecallconference event as MIVC generates 2 conference events {0}", Name);
                    return;
                }
            }

            if (currentCredittingLine.IsHold())
            {
                RetrieveHold(cEvent, currentCredittingLine);
            }

            // A ringing line in a native event with more than two call info participants is moved
            // to talking through the established handler.
            if (currentCredittingLine.IsRinging || currentCredittingLine.IsRingingNonACD)
            {
                if (cEvent.IsNative && cEvent.ConversationMetadata.CallInfoParticipants.Count > 2)
                {
                    Logger.Log(this, Level.Trace, "Setting line to talking state from {0} for  agent {1} since we are in a conference", CurrentCredittingLine.CurrentLineState, Name);

                    HandleCallEstablishedEvent(cEvent, currentCredittingLine);
                }
            }

            cEvent.ConversationMetadata.SetConferenced(this, true);

            // Same ACD rule as the native Conferenced branch, but here it applies without the
            // logged-in check.
            if (cEvent.ConversationMetadata.IsACD
                && currentCredittingLine.IsNonACD
                && cEvent.ConversationMetadata.ACDTime != DateTime.MinValue
                && currentCredittingLine.InitialNonAcdTalkTime != DateTime.MinValue
                && cEvent.ConversationMetadata.ACDTime <= currentCredittingLine.InitialNonAcdTalkTime)
            {
                Queue acdQueue = cEvent.ConversationMetadata.SetQueueForDevice(this);
                AnswerACD(cEvent, currentCredittingLine, acdQueue);
            }

            // Every other staff member in the event's affected devices whose agent on this media
            // server is a ConvAgent is added once to the line's consultation set, stamped with the
            // event time.
            foreach(StatisticsEmployee staffDevice in cEvent.AffectedDevices.OfType<StatisticsEmployee>())
            {
                if(staffDevice != null && !this.Employee.Equals(staffDevice))
                {
                    ConvAgent agent = staffDevice.GetAgent(this.MediaServer) as ConvAgent;
                    if(agent != null && currentCredittingLine.DevicesInConsultation.ContainsKey(agent)==false)
                    {
                        currentCredittingLine.DevicesInConsultation.Add(agent, cEvent.EventTime);
                    }
                }
            }

            // Runs last, after all conference crediting on the line is done.
            cEvent.ConversationMetadata.ClearAllTransferInitiators();
        }

        /// <summary>
        /// Routes a credited shift interval to queues. The queue is the associated queue, then the
        /// last credited queue, then, for work timer time only, the work timer queue.
        /// </summary>
        public override void OnAgentShiftCredited(AgentShiftIntervalChangedEventArgs intervalArgs)
        {

            Queue agentQueue = this.AssocQueue;

            if (agentQueue == null && this.LastCreditedQueue != null)
            {
                agentQueue = this.LastCreditedQueue;
            }

            if (intervalArgs.StateCredited == AgentStates.Worktimer && agentQueue == null)
            {
                agentQueue = this.WorktimerQueue;
            }

            //If this agent is a member of a MT queue then credit the time to all the queues that the agent is a member of.
            if (this.Queues != null
             && (intervalArgs.StateCredited == AgentStates.InGroup
                || intervalArgs.StateCredited == AgentStates.NotInGroup
                || intervalArgs.StateCredited == AgentStates.Signout))
            {
                // InGroup, NotInGroup and Signout time is credited to every queue in Queues and to
                // the device manager for each. This takes priority over the single-queue path.
                foreach (Queue queue in this.Queues.Values)
                {
                    queue.OnAgentShiftCredited(intervalArgs);
                    this.DeviceByDeviceMgr.CreditAgentShift(queue, intervalArgs);
                }
            }
            else if (agentQueue != null) //Credit the time to just the queue the agent was actually on.
            
            {
                // A line marked as having credited its queue peg turns off per-queue ACD peg
                // counting for this interval.
                if (this.CurrentCredittingLine != null && this.CurrentCredittingLine.MarkAsCreditedQueuePeg)
                {
                    intervalArgs.SetStatePegACDCountByQueue(false);

                }
                
                agentQueue.OnAgentShiftCredited(intervalArgs);

                // Work timer time is added per period only when the queue includes work time. The
                // domain comes from the current call, or is Customer when there is no line or
                // call.
                if (intervalArgs.StateCredited == AgentStates.Worktimer && agentQueue.IncludeWorkTimer)
                {
                    if(this.CurrentCredittingLine != null && this.CurrentCredittingLine.CurrentcallMetadata != null)
                        this.AgentByPeriod.CreditWorkTimer(intervalArgs.Interval.IntervalTime, intervalArgs.StateDuration, this.CurrentCredittingLine.CurrentcallMetadata.CalledDomain);
                    else
                        this.AgentByPeriod.CreditWorkTimer(intervalArgs.Interval.IntervalTime, intervalArgs.StateDuration, DeviceDomain.Customer);
                }

                // The device manager is credited for the single chosen queue. With no queue found,
                // nothing is credited.
                this.DeviceByDeviceMgr.CreditAgentShift(agentQueue, intervalArgs);
            }
        }
        #endregion


        /// <summary>
        /// Audits the lines for the key first unless audit is false. It then returns the line for
        /// the key, or null when the key is absent.
        /// </summary>
        public AgnLineInfo GetLine(string key, bool audit=true)
        {
            if(audit)
                this.AuditLines(key);

            AgnLineInfo line = null;
            if (this.LinesDictionary.ContainsKey(key))
            {
                line = this.LinesDictionary[key];
            }

            return line;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.Common;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataAccess;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    using System.Linq;

    public abstract partial class ConvAgent : Agent
    {
        #region Methods

        /// <summary>
        /// Determines if the Work timer should be enabled based on the parameters received.
        /// </summary>
        /// <param name="cEvent">Current Conversation Event</param>
        protected bool ShouldEnableWorkTimer(ConvEvent cEvent)
        {
            // The check passes only for a line with a queue, in ACD, ACD hold or an existing
            // worktimer state. The queue must also have wrap-up enabled with a positive duration.
            // A zero-second wrap-up returns false even when enabled.
            return GetLineForEvent(cEvent) is AgnLineInfo info && info.AssociatedQueue != null
                && (info.CurrentLineState == LineStates.ACD || info.CurrentLineState == LineStates.ACDHold || info.CurrentLineState == LineStates.Worktimer)
                && info.AssociatedQueue.IsWrapUpTimeEnabled && info.AssociatedQueue.WrapUpDuration.TotalSeconds > 0;
        }

        //Method to check if the agent is already in a worktime
        protected bool IsAlreadyInWorktimer(ConvEvent cEvent)
        {
            AgnLineInfo info = GetLineForEvent(cEvent);
            return info != null &&
                   info.AssociatedQueue != null &&
                   info.CurrentLineState == LineStates.Worktimer;
        }

        /// <summary>
        /// Checks whether an event devices match with the agent devices. This is used to check diverted events.
        /// </summary>
        /// <param name="cEvent">Conversation Event</param>
        /// <returns>Returns [true] if the event devices match. Otehrwise [false]. </returns>
        ///
        protected bool CheckDivertedEvent(ConvEvent cEvent, ref bool leaveConv, ref bool joinConv)
        {
            var doesMatch = false;
            // A primary device match takes precedence over a redirecting device match, and only
            // one flag is set. Neither ref flag is reset to false, so the caller's initial values
            // remain when nothing matches.
            if (Employee.Equals(cEvent.PrimaryDevice))
            {
                doesMatch = true;
                leaveConv = true;
            }
            else if (Employee.Equals(cEvent.GetDeviceByType(DeviceType.RedirectingDevice)))
            {
                doesMatch = true;
                joinConv = true;
            }
            return doesMatch;
        }

        protected void Login(DateTime time)
        {
            // Log a concurrent agent license if we're trying to log in for the first time
            var concurrentAgentData = StatisticManager.ConcurrentAgentData;
            // When concurrent agent data is missing or not yet initialized, login continues with
            // no licence check at all.
            if (concurrentAgentData != null && concurrentAgentData.IsInitialized)
            {
                if (Employee == null)
                {
                    Logger.Log(this, Level.Warning, "Login() - Employee associated to agent [{0}] is NULL. Agent will NOT consume a concurrent license.", ID);
                }
                else
                {
                    // Clear any previous blocked login attempts now that we are trying to log in
                    var previousLogin = new VoiceLogin(Employee.ID, ID, null);
                    // This VoiceLogin is built with a null time. It serves only to find and remove
                    // an earlier blocked attempt for this employee and agent pair.
                    concurrentAgentData.RemoveBlockedLoginFromDictionary(previousLogin);
                    // Check for concurrent log-in
                    if (!LoggedIn && !concurrentAgentData.IsVoiceLicenseAvailable)
                    {
                        // Only an agent that is not already logged in is checked against the
                        // licence pool. A repeated login from a logged-in agent passes through.
                        Logger.Log(Level.Alert, new Token(typeof(ConvAgent)), "Agent [{0}] system login blocked, no concurrent license available. Active agents: [{1}], maximum allowed: [{2}]",
                            ID, concurrentAgentData.ActiveVoiceAgentLogins, concurrentAgentData.MaximumVoiceAgentLogins);
                        concurrentAgentData.AddBlockedLoginToDictionary(new VoiceLogin(Employee.ID, ID, DateTime.Now));
				        // The agent stays logged out. The blocked attempt is recorded with the
				        // wall-clock time, not the event time.
				        return;
                    }
                }
            }

            // A second login for a logged-in agent changes no state beyond the licence bookkeeping
            // above.
            if (LoggedIn == false)
            {
                // Agent was logged out, send event to subscribers indicating agent state change if appropriate
                if (IsMKB)
                    RemoveMKB();

                if (IsDND)
                    RemoveDND();

                // This is captured before LoggedIn flips, so it reflects the logged-out overriding
                // state.
                PreviousOveridingState = GetOverridingState();
                LoggedIn = true;
                // This runs after LoggedIn is set, so the refreshed active count includes this
                // agent.
                DeviceManager.RefreshActiveConcurrentVoiceAgents(this);
                HasPendingLogout = false;
                ShiftStats.Login(time);
                FireAgentStateChangeEvent(time);
                ClassificationCodeReceivedSinceLastIdle = false;
                LastCreditedQueue = null;
                Employee emp = GetAssocEmployee();
                
                if (emp != null)
                    emp.Login(time);

                ConvMetadata callMetadata = this.GetCurrentLinkedCall();
                if (callMetadata != null && Inbox.Items.Count > 0)
                {
                    // agent has an inbox item, the callMetadata is not always null here
                    // because there are times when ProcessConvDataCache will be called immediately upon login 
                    // and we don't want to update if there is no inbox item.
                    Inbox.RefreshCallInfo(callMetadata.OriginalGlobalCallId);
                }
            }
        }

        protected virtual void CancelState(string originalGlobalCallId, AgentStates state)
        {
            AgentNow.CancelState(originalGlobalCallId, state);
        }

        private void ForceLogOutAndCleanUpConvMetadata(DateTime time)
        {
            try
            {
                string msgID = string.Empty;
                Logger.Log(Level.Info, "ForceLogOutAndCleanUpConvMetadata - Attempting to ForceLogOut and CleanUp for Agent: [{0}]", ID);
                // get the msgID before logging out because we remove all inbox items in the logout
                // we'll use this msgID to cleanup the conv metadata in StatisticManager
                if (Inbox != null &&
                    Inbox.Items != null &&
                    Inbox.Items.Count > 0)
                {
                    msgID = Inbox.Items.ElementAt(0).MessageID;
                    Logger.Log(Level.Info, "ForceLogOutAndCleanUpConvMetadata - Found: [{0}] Inbox Item for Agent: [{1}] - callId: [{2}]",
                        Inbox.Items.Count,
                        ID,
                        msgID);
                }
                
                // don't run if already logged out
                if (!LoggedIn)
                {
                    // The message ID is captured above even when the agent is already logged out.
                    // In that case no conversation cleanup is done.
                    return;
                }
                

                // do the logout
                ForceClearLines(time);
                // Lines are force cleared before LogOut. LogOut returns early, setting only
                // HasPendingLogout, whenever the overriding state is talk or hold.
                LogOut(time);

                // now clean up the conversation in StatisticManager
                if (!string.IsNullOrEmpty(msgID))
                {
                    ConvMetadata callMetadata = StatisticManager.CallTracking.GetCall(msgID);
                    if (callMetadata != null)
                    {
                        //Clearing linked global calls 
                        Logger.Log(Level.Info, "ForceLogOutAndCleanUpConvMetadata - Found: [{0}] GlobalCallIDs for Agent: [{1}] - callId: [{2}]",
                            callMetadata.GlobalCallIDs.Count,
                            ID, msgID);
                        foreach (var globalCallId in callMetadata.GlobalCallIDs)
                        {
                            ConvMetadata linkedCall = StatisticManager.CallTracking.GetCallById(globalCallId);
                            if (linkedCall != null)
                            {
                                Logger.Log(Level.Info, "ForceLogOutAndCleanUpConvMetadata - Marking callId: [{0}] for Agent: [{1}] isFinshed = true",
                                    globalCallId, ID);

                                linkedCall.IsFinished = true;
                                // ValidateCall receives the call by reference and may change the
                                // local linkedCall. The loop only uses it for this one call.
                                StatisticManager.CallTracking.ValidateCall(ref linkedCall);
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Warning, "ForceLogOutAndCleanUpConvMetadata - Failed to find msgID: [{0}] for Agent: [{1}]",
                            msgID,
                            ID);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed. A failure partway through leaves the
                // remaining linked calls unmarked and may leave the agent logged in.
                Logger.Log(e);
            }
        }

        public override void LogOut(DateTime time)
        {
            if (!LoggedIn)
            {
                // Agent was already logged out, do nothing
                return;
            }

            AgentStates currentState = GetOverridingState();

            // While the agent is talking or on hold, logout is only recorded as pending and the
            // agent stays logged in. CancelWorkTimer completes it later by calling LogOut again
            // once HasPendingLogout is set.
            if (AgentStateHelper.IsTalkState(currentState) || AgentStateHelper.IsHoldState(currentState))
            {
                HasPendingLogout = true;
                return;
            }
            else
            {
                PreviousOveridingState = currentState;
                LoggedIn = false;
                // This runs after LoggedIn is cleared, so this agent is no longer counted as an
                // active voice agent.
                DeviceManager.RefreshActiveConcurrentVoiceAgents(this);
                LoggedInLoggedOutTime = time;
                HasPendingLogout = false;
                LastCreditedQueue = null;
                LineInfo overridingLine = GetOverridingLine();
                if (overridingLine != null)
                {
                    // Handle case where agent is on a call and logs out, but hasn't started 
                    // a worktimer. We need to force the Ringing GI event for agent 
                    // because Offered GI event is not triggered for this device.
                    if (PreviousOveridingState == AgentStates.Ringing || PreviousOveridingState == AgentStates.ACDRingingOne)
                    {
                        overridingLine.StopRingingACD(time);
                    }
                    // Only the overriding line is cleared here. The remaining lines are dropped
                    // from the dictionary below without being cleared one by one.
                    overridingLine.ClearLine(time, false, StatisticGlobal.Settings.LogoutClearLinesThreshold);
                }
                ShiftStats.Logout(time);
                var assocEmployee = GetAssocEmployee();
                if (assocEmployee != null)
                {
                    assocEmployee.Logout(time);
                }

                if (PresenceData != null)
                {
                    PresenceData.CreditLeaveGroupPresence(null);
                }


                LinesDictionary.Clear();
                CurrentCredittingLine = null;
                MonitoredCalls.Clear();
                IsSilentMonitoring = false;
                CoacherDN = null;
                ClearSupervisorsSilentMonitoring();

                // The explicit cast throws if the first extension is not a ConvExtn. The
                // null-conditional skips this when there is no associated employee or no
                // extension.
                var convExtn = (ConvExtn)assocEmployee?.Extns.Values.FirstOrDefault();
                if (convExtn != null)
                    convExtn.Logout();

                // The state change is fired last, so subscribers see the lines, monitoring and
                // extension already cleared.
                FireAgentStateChangeEvent(time);
            }
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// For "sip:1234@host" this yields "1234". A URI without both "sip:" and "@" is returned
        /// unchanged.
        /// </summary>
        private string RequestHelpDN => Employee.LineUri.Contains("sip:") && Employee.LineUri.Contains("@") ?
            Employee.LineUri.Split(':')[1].Split('@')[0] : Employee.LineUri;

        public DateTime EventTime { get; private set; }

        /// <summary>
        /// Gets whether an Agent is in the process of retrieving a parked native call
        /// </summary>
        public bool ProcessingNativeNewCallCallRetrieve { get; private set; } = false;

        /// <summary>
        /// Gets if the Agent has any associated call, needed for scheduled agents
        /// </summary>
        public bool HasLogInRequested { get; private set; } = false;

        #endregion Events

        #region CTI-Events

        /// <summary>
        /// Sets MKB code as per the event received
        /// </summary>
        /// <param name="cEvent">Event information</param>
        protected void SetMKB(ConvEvent cEvent)
        {
            if (cEvent.MKBCode == null)
                return;

            if (cEvent.MKBCode.IsReseizeTimerCode && cEvent.UserData != null && !string.IsNullOrEmpty(cEvent.UserData.ToString()))
            {
                // Guid.Parse throws if the user data is not a GUID string. A device that is not a
                // Queue leaves ReseizeTimerQueue null.
                var queuePKey = Guid.Parse(cEvent.UserData.ToString());
                var queue = DeviceManager.GetDeviceByPkey(queuePKey) as Queue;
                ReseizeTimerQueue = queue;
                Logger.Log(Level.Info, "Set agent {0} to Reseize Timer associated with queue {1}", ID, ReseizeTimerQueue);
            }

            // The MKB is set even when the reseize queue could not be resolved.
            SetMKB(cEvent.EventTime, cEvent.MKBCode);
        }

        /// <summary>
        /// Sets MKB code as per the event received
        /// </summary>
        /// <param name="time">Event Time</param>
        /// <param name="code">MKB Code</param>
        public override void SetMKB(DateTime time, MKBCode code)
        {
            SetMKB(time, code, true);
        }

        public void SetMKB(DateTime time, MKBCode newMkbCode, bool pegCount)
        {
            // The current code is replaced only when the agent is already in MKB and the code
            // differs. The old MKB is closed out first, unless the old code is the default MKB
            // code. Switching away from the default code therefore skips RemoveMKB and writes no
            // trace record for it.
            bool removeCurrentMKB = ((IsMKB) && (newMkbCode != m_MKBCode));
            bool handleState = removeCurrentMKB && (m_MKBCode == null || !m_MKBCode.IsDefaultMKBCode);
            if (handleState)
            {
                RemoveMKB();
            }

            // handleState is true if the old MKB was removed, or if the agent was not in MKB at
            // all. It is false when only the code changes away from the default code, or when the
            // same code is set again.
            handleState |= !IsMKB;
            if (handleState)
            {
                OnStateChanging();
            }

            // Set Agent MKB Info
            IsMKB = true;
            m_MKBStart = time;
            m_MKBCode = newMkbCode;

            // A pending code is cleared only when it equals the code now applied.
            if (MKBCodeInPending != null && MKBCodeInPending.Equals(newMkbCode))
            {
                MKBCodeInPending = null;
            }

            // While in MKB, no line is credited.
            CurrentCredittingLine = null;

            // A full state change reports as a new MKB. A code change without removal reports as a
            // code change only. Setting the same code again reports nothing, but it still resets
            // the start time.
            if (handleState)
            {
                OnSetMKB(pegCount, true);
            }
            else if (removeCurrentMKB)
            {
                // Only the code has changed
                OnSetMKB(pegCount, false);
            }
        }

        public override void RemoveMKB()
        {
            bool isMKB = IsMKB;
            if (isMKB)
            {
                OnStateChanging();
                // Log the MKB info to Trace File
                StatisticManager.VoiceDeviceStatStream.UpdateAgentTraceEvent(
                    MKBStart,
                    EventTime,
                    PKey,
                    "",
                    AgentTraceType.AgentMKB,
                    MKBCode.ID,
                    MKBCode.PKey,
                    ID,
                    PKey,
                    "",
                    Guid.Empty,
                    MediaServer);
            }

            // In order to prevent itinerant calls being incorrectly linked, we should not consider a reseize timer too
            if (isMKB && MKBCode.IsReseizeTimerCode && ReseizeTimer != null)
            {
                // The timer is stopped and disposed, but the reference is kept. A later check sees
                // a non-null, disposed timer.
                ReseizeTimer.Stop();
                ReseizeTimer.Dispose();
            }

            // Clear Agent MKB info
            IsMKB = false;
            // The code itself is kept after removal. Only the flag and the start time are reset.
            m_MKBStart = DateTime.MinValue;

            if (isMKB)
            {
                OnRemoveMKB(false);
            }
        }

        public override void SetDND(DateTime time, DNDCode dndCode)
        {
            // A DND that is already active with a different code is closed out first, so its trace
            // record uses the old code.
            bool removeCurrentDND = (IsDND) && (dndCode != m_DNDCode);
            if (removeCurrentDND)
            {
                RemoveDND();
            }

            // A repeated SetDND with the same code restarts the start time but raises no state
            // change.
            bool handleState = !IsDND || removeCurrentDND;
            if (handleState)
            {
                OnStateChanging();
            }

            // Set Agent Do Not Disturb info
            m_IsDND = true;
            m_DNDStart = time;
            CurrentCredittingLine = null;

            // A null code keeps whatever code was set before, including on a fresh DND.
            if (dndCode != null)
                m_DNDCode = dndCode;

            if (handleState)
            {
                OnSetDND();
            }
        }

        public override void RemoveDND()
        {
            bool wasDNDActive = IsDND;
            if (wasDNDActive)
            {
                OnStateChanging();
                if (DNDCode != null)
                {
                    StatisticManager.VoiceDeviceStatStream.UpdateAgentTraceEvent(
                        DNDStart,
                        EventTime,
                        PKey,
                        string.Empty,
                        AgentTraceType.DND,
                        DNDCode.ID,
                        DNDCode.PKey,
                        ID,
                        PKey,
                        string.Empty,
                        Guid.Empty,
                        MediaServer);
                }
                else
                {
                    Logger.Log(this, Level.Warning, "Skipping updating agent trace with DND because its null for Agent [{0}]", ID);
                }
            }

            // Clear Agent Do Not Disturb info
            m_IsDND = false;
            // The code is kept after removal, as with MKB.
            m_DNDStart = DateTime.MinValue;

            if (wasDNDActive)
            {
                OnRemoveDND(false);
            }
        }

        private void JoinGroup(string[] Grps)
        {   //Presence with Devices
            if (PresenceData != null)
            {
                PresenceData.CreditJoinGroupPresence(Grps);
            }
        }

        private void LeaveGroup(string[] Grps)
        {
            if (PresenceData != null)
            {
                PresenceData.CreditLeaveGroupPresence(Grps);
                if (PresenceData.Dirty)
                {
                    var employee = GetAssocEmployee();
                    if (employee != null && employee.EmployeeNow != null)
                    {
                        employee.EmployeeNow.Dirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Force Cancel the WorkTimer, not caring about CCTA status
        /// </summary>
        /// <param name="cEvent">Event args for the cancel</param>
        /// <param name="line">line which is transistioning into worktimer</param>
        /// <remarks>This handlers will handle bypassing or circumventing busy out for the current event cEvent </remarks>
        public void ForceCancelWorktimer(ConvEvent cEvent, AgnLineInfo line)
        {
            CancelWorkTimer(cEvent, line, true);
        }

        private void CancelWorkTimer(ConvEvent cEvent, AgnLineInfo line, bool forceCancel = false)
        {
            if (line == null)
            {
                // If several lines are in worktimer, the last one enumerated wins.
                Logger.Log(Level.Alert, "Couldn't find worktimer line directly, searching for a line in worktimer.");
                foreach (var l in LinesEnumerable)
                {
                    if (l.CurrentLineState == LineStates.Worktimer)
                    {
                        line = l;
                    }
                }
            }

            // if we didn't find a worktimer line just ignore the cancel
            // This will happen on QTime cancel
            if (line == null)
            {
                // Even when the cancel is ignored, the agent's event state is refreshed from the
                // current overriding state.
                AgentNow.EventState = GetOverridingState();
                Logger.Log(Level.Alert, "Couldn't find worktimer line ignoring cancel worktimer request.");
                return;
            }

            // The single "|" evaluates CheckCancelWorktimer even when forceCancel is true, so
            // whatever that check does as a side effect still happens on a forced cancel.
            if (CheckCancelWorktimer(cEvent) | forceCancel)
            {
                line.RemoveWorktimer(cEvent.EventTime);
                if (line.CurrentcallMetadata != null)
                {
                    // The agent leaves the call's participant list, so later linking no longer
                    // treats it as part of the call.
                    line.CurrentcallMetadata.CallParticipants.Remove(Employee.PKey);

                    var level = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.Info : Level.Verbose;
                    if (Logger.ShouldLog(level))
                    {
                        Logger.Log(level, "LinkerTrace CancelWorkTimer - Remove CallParticipant: [{0}] - Call: {1}", Employee.PKey, line.CurrentcallMetadata.ToString());
                    }
                }

                // The line is detached from the call only after the participant has been removed
                // above, because the metadata is read through the line.
                line.CurrentCall = null;
                ClassificationCodeReceivedSinceLastIdle = false;

                if (HasPendingLogout)
                {
                    Logger.Log(Level.Info, "Handling pending logout for {0}", this);
                    // LogOut can still defer again if another line is in talk or hold.
                    LogOut(cEvent.EventTime);
                }
            }
        }

        protected virtual void Ringing(ConvEvent cEvent, AgnLineInfo line)
        {
            bool handlePossibleRoutingErrorEvents = false;

            // Only a delivery with no error may trigger clearing the queue for an interflowed or
            // transferred-out call, further down.
            if (cEvent.EventType == EventType.Delivered
                && cEvent.EventCause == EventCause.NoError)
            {
                handlePossibleRoutingErrorEvents = true;
            }


            if (cEvent.IsPendingRinging)
            {
                //set conversation data to prevent offered-without-delivered
                if (cEvent.ConversationMetadata != null &&
                   cEvent.PrimaryDevice != null &&
                   cEvent.PrimaryDevice.ID.Equals(this.ID))
                {
                    // ANI falls back to the called device ID, or to an empty string when neither
                    // device is present. DNIS is always this agent's ID.
                    DeviceId aniDevice = cEvent.GetDeviceIdByType(DeviceType.CallingDevice);
                    DeviceId dnisDevice = cEvent.GetDeviceIdByType(DeviceType.CalledDevice);
                    string dnisDeviceId = "";
                    if (dnisDevice != null)
                    {
                        dnisDeviceId = dnisDevice.Id;
                    }

                    // Tagging the call and setting the line's call on the offer lets the later
                    // delivered event find them. Without this, the offer is counted without a
                    // delivery.
                    cEvent.ConversationMetadata.TaggedToRecieveACDCall = this;
                    line.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
                    var qForDevice = cEvent.ConversationMetadata.SetQueueForDevice(this);
                    cEvent.ConversationMetadata.ANI = aniDevice != null ? aniDevice.Id : dnisDeviceId;
                    cEvent.ConversationMetadata.DNIS = ID;
                    if (Logger.ShouldLog(Level.Verbose))
                    {
                        Logger.Log(Level.Verbose,
                                   "Setting queue {0} for device {1} based on Offered Event.",
                                   qForDevice,
                                   this);
                    }
                }
            }
            else if (CheckRingingEvent(cEvent, out bool outbound))
            {
                line.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;

                /**
                 * GI is dumb and does not delivery the CallOriginate then CallDelivered
                 * We have to check the event for the agent itself
                 */

                if (cEvent.EventType == EventType.Delivered)
                {
                    if (cEvent.EventCause == EventCause.AlreadyPresent ||
                        cEvent.EventCause == EventCause.Consulting ||
                        cEvent.EventCause == EventCause.newCall)
                    {
                        //The Originated-Delivered limitation to check if the delivered event belongs to same agent
                        //is identified due to below scenarios - 
                        //1. Some calls realtime from Provisional devices without Listeningport
                        //2. Agentality calls in training mode (Monitor calls)
                        if (!cEvent.GetDeviceIdByType(DeviceType.CalledDevice).Id.Equals(this.Employee.LineUri))
                        {
                            if (cEvent.EventCause == EventCause.Consulting)
                            {
                                cEvent.ConversationMetadata.SetTransferredIn(this, true);
                                cEvent.ConversationMetadata.SetTransferredIn(Employee, true);
                            }
                            // A delivery meant for a different line URI stops here, before any
                            // ringing or peg counting. A consulting one still marks the call as
                            // transferred in for the agent and employee.
                            return;
                        }

                        //Reset the transfer fields only on receiving consulting call and not when setup of consult call fails
                        if (cEvent.EventCause == EventCause.Consulting)
                        {
                            cEvent.ConversationMetadata.NativeTransferringDevice = null;

                            // we only need for consulting because the conv metadata will be added to the inbox
                            // for the other devices and they aren't on a consult call
                            Inbox.RefreshCallInfo(cEvent.ConversationMetadata.OriginalGlobalCallId);
                        }
                        // Make the ACDCall outbound for Active VoiceAgent if true and Update the Transfer / Conference Initiators as required
                        if (cEvent.EventCause == EventCause.newCall)
                        {
                            line.MakeOutbound(cEvent.EventTime);
                            cEvent.ConversationMetadata.UpdateTransferInitiators(Employee.LineUri, TransferringState.TransferDeliver, true);
                        }

                        // On these outbound or consult deliveries, ANI and DNIS are both the agent
                        // itself. The real destination is stored as OutboundDestination.
                        cEvent.ConversationMetadata.ANI = this.ID;
                        cEvent.ConversationMetadata.DNIS = this.ID;
                        string deviceId = cEvent.GetDeviceIdByType(DeviceType.RedirectingDevice).Id;
                        ConvAgent oagn = null;
                        var deviceBySipEndpoint = DeviceManager.GetDeviceBySipEndpoint(ActiveMedia.FKSite, deviceId);
                        if (deviceBySipEndpoint is Employee oEmp)
                        {
                            oagn = oEmp.ActiveVoiceAgent as ConvAgent;
                        }

                        if (oagn != null)
                        {
                            cEvent.ConversationMetadata.RecievingAgentKey = oagn.PKey.ToString();
                            // handling outbound switch scenarios where delivery on agent went through station instead of Virtual CMD channel 
                        }

                        line.AddCalledDevice(deviceId);
                        cEvent.ConversationMetadata.OutboundDestination = deviceId;
                        // This path never reaches the ringing states, so no ringing peg count is
                        // recorded for it.
                        return;
                    }
                }

                foreach (var agentGrp in AgentGrps.Values)
                {
                    // Every agent group is attached to the call before the ringing branch is
                    // chosen.
                    cEvent.ConversationMetadata.AddDeviceAffected(agentGrp);
                }

                // Lets make sure we handle monitored events correctly
                if (cEvent.ConversationMetadata.MonitoringDevices.Contains(Employee.LineUri))
                {
                    // A monitoring agent always rings as non-ACD, even on an ACD call.
                    line.RingingNonACD(cEvent.EventTime);
                }
                else if (line.IsKnownCalled(cEvent)) // outbound calls or inbound direct calls
                {
                    // for a known called 'Outbound' calls, the first CallEvent comes from Station through CMD virtual devices
                    if (line.CurrentLineState != LineStates.Outbound)
                    {
                        if (Logger.ShouldLog(Level.Verbose))
                        {
                            Logger.Log(Level.Verbose, "{0} placing an outbound call which has been delivered to the client", this);
                        }
                        Outbound(cEvent, line);
                    }
                }
                else if (cEvent.ConversationMetadata.IsACD)
                {
                    /** Make sure to clean up the worktimed queue since its possible */
                    this.WorktimerQueue = null;

                    // Check for a possible native transfer and use previous transfer queue
                    // Need to be careful to clear this flag we only need it for the offer
                    Queue devQueue = GetCurrentCallQueue(cEvent);

                    if (devQueue == null)
                    {
                        // A transferring queue is used only when the call is not currently
                        // interflowed or transferred out of it.
                        devQueue = cEvent.TransferringDevice as Queue;
                        if (devQueue != null &&
                            !devQueue.IsCallInterflowedCurrently(cEvent.ConversationMetadata) &&
                            !devQueue.IsTransferredOutNoAnswerCurrently(cEvent.ConversationMetadata))
                        {
                            cEvent.ConversationMetadata.SetQueueForDevice(this, devQueue);
                        }
                    }

                    if (devQueue != null &&
                        (devQueue.IsCallInterflowedCurrently(cEvent.ConversationMetadata) ||
                         devQueue.IsTransferredOutNoAnswerCurrently(cEvent.ConversationMetadata)))
                    {
                        // Clearing the device's queue happens only for interflow data flagged true
                        // and a delivery with no error. Otherwise the existing queue is left as
                        // set.
                        if (cEvent.ConversationMetadata.ConvInterFlowData.Item1 && handlePossibleRoutingErrorEvents)
                        {
                            cEvent.ConversationMetadata.SetQueueForDevice(this, null);
                        }
                    }
                    else
                    {
                        cEvent.ConversationMetadata.SetQueueForDevice(this, devQueue);
                    }

                    // The queue is read back because the branches above may have set, kept or
                    // cleared it.
                    devQueue = cEvent.ConversationMetadata.GetQueueForDevice(this);

                    if (devQueue != null)
                    {
                        // Fake devices still ring as ACD and are peg counted, but they do not
                        // dequeue from the queue.
                        if (this.IsFakeDevice == false)
                        {
                            devQueue.HandleDequeuedEvent(cEvent);
                        }

                        // The peg count is recorded before the line enters ACD ringing.
                        ShiftStats.ShiftPegCountTracker.SetRingingPegCount(line.LineNumber);
                        line.RingingACD(cEvent.EventTime);
                    }
                    else
                    {
                        //No Queue associated with device // the call will not go ACDRinging
                        line.RingingNonACD(cEvent.EventTime);
                    }
                }
                // we don't need the last condition below for Po or P
                // in those cases we just don't have the recording when logged out
                // for E and higher, ANI will be the devide, so we need to ensure that the
                // event will not be ringing for a non-ACD call and cause an error

                else if (MediaServer.NodeType == NodeTypes.NATIVE || Employee.Equals(cEvent.PrimaryDevice))
                {
                    // On a native node, or when the agent is the primary device, a call that is
                    // not ACD rings as non-ACD. In any other case the line state is left
                    // unchanged.
                    line.RingingNonACD(cEvent.EventTime);
                }

                // record the accuate calledList for the line
                if (line.CurrentLineState == LineStates.NonACDRinging ||
                    line.CurrentLineState == LineStates.Ringing)
                {
                    // Both the device ID and the device key are added, so either form can be
                    // matched when linking.
                    DeviceId pCallingDevice = cEvent.GetDeviceIdByType(DeviceType.CallingDevice);
                    if (pCallingDevice != null)
                    {
                        line.AddCallingDevice(pCallingDevice.Id);
                    }
                    var calling = cEvent.GetDeviceByType(DeviceType.CallingDevice);
                    if (calling != null)
                    {
                        line.AddCallingDevice(calling.PKey.ToString());
                    }

                    DeviceId pCalledDevice = cEvent.GetDeviceIdByType(DeviceType.AlertingDevice);
                    if (pCalledDevice != null)
                    {
                        line.CalledList.Add(pCalledDevice.Id);
                    }
                }
            }
        }

        private void Hold(ConvEvent cEvent, AgnLineInfo line)
        {
            if (line == null)
            {
                return;
            }

            if (CheckHoldEvent(cEvent))
            {
                if (cEvent.ConversationMetadata == null)
                {
                    return;
                }

                line.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
                if (cEvent.ConversationMetadata.TransferredOut.Count != 0)
                {
                    // With transfers out, this hold is treated as the start of a consult. The ACD
                    // peg count is set with false instead of counting a hold.
                    Logger.Log(this, Level.Info, "The call kept on hold, Agent {0} might be initiating consult call. Don't increment ACD count if the main call is already a transferred call to him", ID);
                    ShiftStats.ShiftPegCountTracker.SetACDPegCount(line.LineNumber, false);
                }
                else
                {
                    ShiftStats.ShiftPegCountTracker.SetHoldPegCount(line.LineNumber);
                }
                line.Hold(cEvent.EventTime);
            }
        }

        protected void RetrieveHold(ConvEvent cEvent, AgnLineInfo line)
        {
            if (line == null || cEvent.ConversationMetadata == null)
            {
                return;
            }

            line.CurrentCall = cEvent.ConversationMetadata.OriginalGlobalCallId;
            line.RetrieveHold(cEvent.EventTime);
            // The retrieve flag is cleared only after the line has left hold.
            cEvent.ConversationMetadata.IsBeingRetrieved = false;
        }

        protected void HandleCallKilledEvent(ConvEvent ce, AgnLineInfo line)
        {
            bool handledCallCleanup = false;

            if (ce.ConversationMetadata != null)
            {
                handledCallCleanup = true;

                var callMetadata = ce.ConversationMetadata;

                // if we are the only inbox item and were are still waiting for the worktimer
                // To not tear down the call. 
                if (Inbox.Items.Count == 1 &&
                    LinesEnumerable.Any(l => l.CurrentLineState == LineStates.Worktimer))
                {
                    Logger.Log(Level.Info,
                        "Ignoring the CallKillEvent for agent [{0}] as they only have a 1 inbox item as Worktimer",
                        this.ID);
                    // The kill is ignored outright while the single inbox item's call is in
                    // worktimer. The lines, inbox and call are left untouched for wrap-up.
                    return;
                }

                // The clear is handled before the line entries are removed, so the clear still
                // finds its lines.
                HandleCallClearedEvent(ce, line);

                // Every global call ID of the call is dropped from the line dictionary, not only
                // the line for this event.
                foreach (var globalCallID in callMetadata.GlobalCallIDs)
                {
                    if (LinesDictionary.ContainsKey(globalCallID))
                    {
                        LinesDictionary.Remove(globalCallID);
                    }
                }

                Inbox.ForceRemovalOfInboxItems(callMetadata);
            }

            if (ce.ConnectionID != null)
            {
                ConvMetadata convMetadata = StatisticManager.CallTracking.GetParkedCallById(ce.ConnectionID.CallId);
                // we need to handle parked calls that are left is a monitor
                if (convMetadata != null)
                {
                    // Parked calls left on a monitor are cleaned up the same way, even when the
                    // event also carried metadata.
                    handledCallCleanup = true;
                    foreach (var globalCallID in convMetadata.GlobalCallIDs)
                    {
                        if (LinesDictionary.ContainsKey(globalCallID))
                        {
                            LinesDictionary.Remove(globalCallID);
                        }
                    }

                    Inbox.ForceRemovalOfInboxItems(convMetadata);
                }

                if (!handledCallCleanup)
                {
                    // This fallback by raw call ID runs only when neither the event metadata nor a
                    // parked call was found.
                    Inbox.ForceRemovalOfInboxItem(ce.ConnectionID.CallId);
                    Logger.Log(Level.Alert, "Could not find call object so trying to clean up inbox item for [{0}] -  [{1}]", ID, ce.ConnectionID.CallId);
                }
            }
        }

        /// <summary>
        /// Handles a diverted event.
        /// </summary>
        /// <param name="cEvent"></param>
        /// <param name="line"></param>
        public virtual void HandleDivertedEvent(ConvEvent cEvent, AgnLineInfo line)
        {
            // Here handles the diverted event due to agent rejected the ACD call, or the inbox item does not exist

            //only care the diverted events cause by agent rejecting
            if (cEvent.EventCause == EventCause.NewDestination)
            {
                // If switch does a Divert on switch CSTA Offered events then we need to count that as a requeue.
                Logger.Log(Level.Info, "Agent {0} rejecting call {1}.", this, cEvent.ConversationMetadata);
                // The null check follows the log call, so a rejected call without metadata is
                // logged but not requeued.
                if (cEvent.ConversationMetadata != null)
                {
                    cEvent.ConversationMetadata.AddRequeuedDevice(this);
                }
            }

        }

        private void  HandleCallOriginatedEvent(ConvEvent convEvent, AgnLineInfo line)
        {
            if (line == null)
            {
                return;
            }

            bool beingMonitored;
            if (CheckOriginatedEvent(convEvent, out beingMonitored))
            {
                // Every accepted originated event is counted, whether or not the agent is the
                // caller or the alerted party.
                line.NumOrginatedEvents++;
                if (Employee.Equals(convEvent.PrimaryDevice) || Employee.Equals(convEvent.GetDeviceByType(DeviceType.CallingDevice)))
                {
                    line.AddCalledDevice(convEvent);
                }

                if (Employee.Equals(convEvent.GetDeviceByType(DeviceType.AlertingDevice)))
                {
                    DeviceId pCallingDevice = convEvent.GetDeviceIdByType(DeviceType.CallingDevice);
                    if (pCallingDevice != null)
                    {
                        line.AddCallingDevice(pCallingDevice.Id);
                    }
                    else if( convEvent.PrimaryDeviceId != null)
                    {
                        // When no calling device ID is present, the primary device ID stands in as
                        // the caller.
                        line.AddCallingDevice(convEvent.PrimaryDeviceId.DeviceId);
                    }
                    var convGeneratingDevice = convEvent.GetDeviceByType(DeviceType.CallingDevice);
                    if (convGeneratingDevice == null)
                    {
                        convGeneratingDevice = convEvent.PrimaryDevice;
                    }
                    if (convGeneratingDevice != null)
                    {
                        line.AddCallingDevice(convGeneratingDevice.PKey.ToString());
                    }
                    if (convGeneratingDevice is StatisticsEmployee convEmp)
                    {
                        // The calling employee records this agent as a called device, so both
                        // sides of the call are linked.
                        convEmp.AddCalledDevice(convEvent, this.PKey.ToString(), convEvent.PrimaryDeviceId?.DeviceId);
                    }
                }
            }
        }
        public void AddCallingDevice(ConvEvent cEvent, string pkey, string deviceId)
        {
            var line = GetLineForEvent(cEvent);

            if (line != null)
            {
                line.AddCallingDevice(deviceId);
                // Both the raw device ID and the key are added, matching how the other side
                // records this line.
                line.AddCallingDevice(pkey);
            }
        }

        public void AddCalledDevice(ConvEvent cEvent, string pkey, string deviceId)
        {
            var line = GetLineForEvent(cEvent);
            if (line != null)
            {
                line.AddCalledDevice(deviceId);
                line.AddCalledDevice(pkey);
            }
        }
        #endregion
    }
}

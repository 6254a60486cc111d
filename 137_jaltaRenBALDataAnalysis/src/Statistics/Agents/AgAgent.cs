/*
 * Tracks one agent's calls as lines and decides which conversation events count toward its
 * statistics. Each line is keyed by the conversation UniqueID, or by the global call id when no
 * metadata is present. CheckCallClearedEvent decides whether an established, merged or cleared
 * event is accepted for this agent or counted as a rejection. When conversations end or merge,
 * CreditConversation and OnConversationsMerged pass totals to the device, interval and shift
 * statistics and tidy up lines, inbox items and AgentNow history. A timed pending-ringing state is
 * set or cleared by Ringing, expired by a scheduled callback and cancelled by a matching clear
 * event, and every change forces an agent state change event.
 */
using PbxType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Event;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Devices;
using Convert = System.Convert;
using Elderix.PlatformGateway.Freeswitch;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgAgent : ConvAgent
    {
        #region PendingRingingState

        /// <summary>
        /// Handle of the scheduled expiry for the pending-ringing state. It is assigned only in
        /// SetPendingRinging and reset to null only in ClearPendingRinging, both under
        /// mPendingRingingLock.
        /// </summary>
        protected IDisposable mPendingRingingTimer = null;
        /// <summary>
        /// There is no separate flag: the agent is pending ringing exactly while an expiry timer
        /// handle is held. The getter reads the field without taking the lock.
        /// </summary>
        public override bool IsPendingRinging
        {
            get
            {
                return mPendingRingingTimer != null;
            }
        }

        /// <summary>
        /// Serializes setting and clearing the timer handle. C# locks are reentrant, so
        /// SetPendingRinging can call ClearPendingRinging while it already holds this lock.
        /// </summary>
        protected object mPendingRingingLock = new object();

        #endregion

		/// <summary>
		/// The inbox and AgentNow helpers are built after base construction and get this agent as
		/// their owner.
		/// </summary>
		public AgAgent(Guid pKey, Devices.MediaServer mediaServer, String iD, String name, StatisticMgr deviceMgr) 
            : base(pKey, mediaServer, iD, name, deviceMgr)
		{
            Inbox = new AgnAgentInbox(this);
            AgentNow = new AgnAgentNow(this);
		}

        /// <summary>
        /// The key is the metadata UniqueID when metadata exists, otherwise the global call id; a
        /// few event types then get a fallback key. The line is fetched through GetCreateLine, so a
        /// missing line is created. Returns null when the key is empty or when a blind-transfer
        /// kill has no existing line.
        /// </summary>
        public override AgnLineInfo GetLineForEvent(ConvEvent cEvent)
        {
            AgnLineInfo line = null;

            String lineKey = String.Empty;

            if (cEvent.ConversationMetadata != null)
            {
                lineKey = cEvent.ConversationMetadata.UniqueID.ToString();
            }
            else
            {
                lineKey = cEvent.GlobalCallId;
            }

            if(cEvent.EventType == EventType.AgentCancelWKT)
            {
                // If no line exists under the UniqueID key, the key falls back to the global call
                // id. When metadata was absent the key already is that id, so the fallback changes
                // nothing.
                if(GetLine(lineKey, false) == null)
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "AgnAgent - Line Trace AgentCancelWKT: Could not find linekey [{0}] using  [{1}]", lineKey, cEvent.GlobalCallId);
                    lineKey = cEvent.GlobalCallId;
                }
            }
            else if (cEvent.EventType == EventType.WorkTimer)
            {
                // Searches existing lines for one in Worktimer state whose current call is this
                // event's global call id. If none matches, the original key stays and
                // GetCreateLine below creates a fresh line for it.
                if (GetLine(lineKey, false) == null)
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "AgnAgent - Line Trace EventType.WorkTimer: Could not find linekey [{0}] using  [{1}]", lineKey, cEvent.GlobalCallId);

                    // Look the worktimer line up by the call it is currently holding.
                    var foundLine = LinesEnumerable.FirstOrDefault(f => f.CurrentCall == cEvent.GlobalCallId && f.CurrentLineState == LineStates.Worktimer);

                    if (foundLine != null)
                    {
                        lineKey = foundLine.LineKey;
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "AgnAgent - Line Trace EventType.WorkTimer: Could not find linekey [{0}] using  [{1}]", lineKey, cEvent.GlobalCallId);
                    }
                }
            }
            else if (cEvent.EventType == EventType.ConversationKilled && cEvent.EventCause == EventCause.BlindTransfer)
            {
                // Returning null here means a stuck call never gets a new empty line from a kill
                // event; callers of this method must handle a null line.
                if (GetLine(lineKey, false) == null)
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Not creating a new line for conversationkilled event, as [{0}] is a stuck call and it is not present in LinesDictionary", lineKey);
                    return null;
                }
            }

            // An empty key, meaning no metadata and no global call id, leaves the line null.
            if (!String.IsNullOrEmpty(lineKey))
            {
                // Retrieve the line based on the jaltaRen line information.
                line = GetCreateLine(lineKey);
            }

            if (line != null)
            {
                // For AgentStateChange events the log shows the event cause; for all others it
                // shows the device state.
                Logger.Log(Level.Verbose, "AgnAgent-LineTrace: Agent [{0}] Event [{1}:{2}] Line [{3} :: CurrentCall {4} - SecondaryCall {5}]",
                    ID, cEvent.EventType.ToString(), cEvent.EventType == EventType.AgentStateChange ? cEvent.EventCause.ToString() : cEvent.DeviceState.ToString(), line.LineKey,line.CurrentCall,line.SecondaryCallId);
            }

            return line;
        }

        /// <summary>
        /// A read-only check that never creates a line. Login and logout events are never tied to a
        /// line. It uses only the primary key rule, not GetLineForEvent's per-type fallbacks, so a
        /// WorkTimer line found there by its current call is reported as absent here.
        /// </summary>
        public override bool HasLineForEvent(ConvEvent cEvent)
        {
            Boolean hasLine = false;
            if (cEvent.EventType == EventType.AgentLoggedIn ||
                        cEvent.EventType == EventType.AgentLoggedOut)
            {
                return false;
            }
            
            // Retrieve the line based on the jaltaRen line information.
            String lineKey = cEvent.ConversationMetadata != null
                                 ? cEvent.ConversationMetadata.UniqueID.ToString()
                                 : cEvent.GlobalCallId;

            if (!String.IsNullOrEmpty(lineKey))
            {
                hasLine = LinesDictionary.ContainsKey(lineKey);
            }

            return hasLine;
        }

        /// <summary>
        /// When an employee is assigned, the invocation id is the employee PKey string, the same
        /// key CheckCallClearedEvent uses to index the conference maps.
        /// </summary>
        public override string GetInvokationID()
        {
            if (this.Employee != null) 
            {
                return Employee.PKey.ToString(); 
            }
            return base.GetInvokationID();
        }

        /// <summary>
        /// Returns true when the event is either accepted for this agent or counted as a rejection.
        /// workTimerEnabled is always set from ShouldEnableWorkTimer, whatever the outcome.
        /// Employee is dereferenced throughout, so it is expected to be assigned.
        /// </summary>
        protected override Boolean CheckCallClearedEvent(ConvEvent cEvent, out Boolean callRejected, out Boolean workTimerEnabled)
        {
            var accepted = false;
            // A rejection needs all three: the employee is the ACD group, external SIP or primary
            // device; the cause is reject, forward, refer or blocked; and the event is not native.
            callRejected = (Employee.Equals(cEvent.GetDeviceByType(DeviceType.ACDGroup)) || Employee.Equals(cEvent.GetDeviceByType(DeviceType.ExternalSIP)) || Employee.Equals(cEvent.PrimaryDevice)) &&
                                    ((cEvent.EventCause == EventCause.CallRejected) || (cEvent.EventCause == EventCause.callForward) || (cEvent.EventCause == EventCause.CallRefer) || (cEvent.EventCause == EventCause.blocked)) &&
                                    !cEvent.IsNative;

            // For a plain reject that passed the checks above, the call is treated as rejected
            // only if it never reached EstablishConnection on this agent's internal device, so a
            // call that was answered and then rejected is not counted as a rejection.
            if (callRejected && cEvent.EventCause == EventCause.CallRejected && cEvent.ConversationMetadata != null)
            {
                // HasCallBeenEstablished reads ConversationMetadata.Events, which is why the
                // metadata null check above is required.
                callRejected = !HasCallBeenEstablished(cEvent, this.Employee);
            }

            // Acceptance is evaluated only when the event is not a rejection; a rejection already
            // makes the method return true.
            if (!callRejected)
            {
                // For an established conference, the agent counts only if the employee is the
                // conference device.
                if (cEvent.EventType == EventType.ConversationEstablished &&
                    cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.IsConference)
                {
                    accepted = Employee.Equals(cEvent.GetDeviceByType(DeviceType.Conference));
                }
                else if (cEvent.EventType == EventType.ConversationModified 
                    && cEvent.EventCause == EventCause.CallsMerged
                    && cEvent.ConversationMetadata != null 
                    && !cEvent.ConversationMetadata.IsConference)
                {
                    var line = GetLineForEvent(cEvent);
                    // On a merge of calls with no conference, a held line is credited only through
                    // the primary device. Otherwise the free conference call-in and external SIP
                    // devices also qualify.
                    if (line != null && line.CurrentLineState.IsHoldState())
                    {
                        accepted = Employee.Equals(cEvent.PrimaryDevice);
                    }
                    else
                    {
                        accepted = Employee.Equals(cEvent.PrimaryDevice) || Employee.Equals(cEvent.GetDeviceByType(DeviceType.FreeConferenceCallIn)) || Employee.Equals(cEvent.GetDeviceByType(DeviceType.ExternalSIP));
                    }
                }
                else if (cEvent.EventType == EventType.ConversationEstablished)
                {
                    var line = GetLineForEvent(cEvent);
                    // An established event that arrives while the line is on hold is rejected,
                    // unless its cause is RemoteTerminalUnRetrieve.
                    if(line != null && line.CurrentLineState.IsHoldState() && cEvent.EventCause != EventCause.RemoteTerminalUnRetrieve)
                    {
                        accepted = false;
                    }
                    else
                    {
                        accepted = Employee.Equals(cEvent.GetDeviceByType(DeviceType.Conference));
                    }
                }
                else if (cEvent.EventType == EventType.CallCleared)
                {
                    // A clear for the silent-monitoring call of a conversation this agent monitors
                    // is not credited to the agent.
                    if(cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.MonitoredDevices.Contains(this.ID) && cEvent.ConversationMetadata.SilentMonitoringCallId == cEvent.GlobalCallId)
                    {
                        Logger.Log(Level.Verbose, "Ignoring CallClear on {0} because this clear is for silentmonitored call", this.ID);
                        accepted = false;
                    }
                    else
                    {
                    string invokationId = Employee.PKey.ToString();

                    // This work around introduces a logic based on which we identify if the agent statistics have to be based off first or second call leg of a native conference.
                    // For native conferences:  
                    //                                       the second call leg indicates that the supervisor has dialled the conference number
                    //                                       the first call leg indicates the supervisor is now in a conference
                    if (cEvent.IsNative &&                                                  // If native conference
                        cEvent.ConversationMetadata != null &&                              // and the conversation is a conference
                        cEvent.ConversationMetadata.IsConference &&
                        cEvent.ConversationMetadata.IsNativeConference)                     // and its only a native conference
                    {
                        // The PBX types are compared by their raw integer values. For a matching
                        // conference leg, the leg's original call id is removed from the agent's
                        // set, and the event is accepted only when that set becomes empty.
                        // Example: with set {A, B}, clearing A leaves {B} and is not accepted;
                        // clearing B empties the set, drops both map entries and is accepted.
                        if (((int)cEvent.Media.PBXType == 5 || (int)cEvent.Media.PBXType == 2 || (int)cEvent.Media.PBXType == 4 || (int)cEvent.Media.PBXType == 6) &&  // and also the PBX belongs to subset of PBXes that host native conferences
                            cEvent.ConversationMetadata.ConferenceIdsByDeviceIds.ContainsKey(invokationId))                                                             // and the invokation ID (i.e. the agent) participated in the conference
                        {
                            if (this.Employee.LineUri.Equals(cEvent.GetDeviceIdByType(DeviceType.Conference).Id))                                               // and if it is the secondary leg of the call...with the supervisor device
                            {                                                                                                                                   // remove the call leg from the supervisors native conference set just so that we dont count it twice.
                                HashSet<string> confIds = cEvent.ConversationMetadata.ConferenceIdsByDeviceIds[invokationId];
                                confIds.Remove(cEvent.OriginalCallId);

                                if (confIds.Count == 0)
                                {
                                    cEvent.ConversationMetadata.ConferenceIdsByDeviceIds.Remove(invokationId);
                                    if (cEvent.ConversationMetadata.CallIdsByDeviceIds.ContainsKey(invokationId))
                                    {
                                        cEvent.ConversationMetadata.CallIdsByDeviceIds.Remove(invokationId);
                                    }
                                    accepted = true;
                                }
                            }
                        }
                        else
                        {
                             // Reached when the PBX type is outside that set or the agent has no
                             // entry in the conference map.
                             accepted = Employee.Equals(cEvent.GetDeviceByType(DeviceType.Conference));
                             // Applies only when the employee is the single call-info participant.
                             if(!accepted && cEvent.ConversationMetadata.CallInfoParticipants.Count == 1 && cEvent.ConversationMetadata.CallInfoParticipants.Keys.ToList()[0] == EmployeeID)
                             {
                                 // When warm transfer is used, the first call information can be empty, and in this case, last call in call information would contain the EmployeeInformation.
                                 accepted = Employee.Equals(cEvent.GetDeviceByType((DeviceType.Ivr)));
                             }
                        }
                    }
                    else if (cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.WasEverInConference)  // This line should treat transfers differently and not for phantom or native conferences
                    {
                        // For conversations that were ever in a conference, only the conference
                        // device is credited.
                        accepted = Employee.Equals(cEvent.GetDeviceByType(DeviceType.Conference));
                    }
                    else if (cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.PotentialCallForwardingDNs.Contains(Employee.LineUri)) // outbound callforwarding scenario
                    {
                        // If the employee's line URI is a potential forwarding target, the clear
                        // is accepted whatever device the event names.
                        accepted = true;
                    }
                    else
                    {
                        // Default case: any of the primary, IVR, external SIP or internal devices
                        // qualifies. The conference device qualifies only for native
                        // conversations.
                        accepted = Employee.Equals(cEvent.PrimaryDevice) ||
                                                Employee.Equals(cEvent.GetDeviceByType(DeviceType.Ivr)) ||
                                                Employee.Equals(cEvent.GetDeviceByType(DeviceType.ExternalSIP)) ||
                                                Employee.Equals(cEvent.GetDeviceByType(DeviceType.Internal)) ||
                                                (Employee.Equals(cEvent.GetDeviceByType(DeviceType.Conference))
                                                    && cEvent.ConversationMetadata != null 
                                                    && cEvent.ConversationMetadata.Native);
                    }
                    }
                }
            }

            workTimerEnabled = ShouldEnableWorkTimer(cEvent);

            return accepted || callRejected;
        }
        
		/// <summary>
		/// Credits the device statistics first, then the interval statistics, firing a period
		/// change only when an interval comes back, then the shift statistics. After that it
		/// removes the line keyed by UniqueID, stale inbox items and AgentNow history.
		/// </summary>
		public override void CreditConversation(ConvMetadata convMetadata)
		{
            DeviceByDeviceMgr.CreditConversation(convMetadata);
            AgnAgentInterval interval = AgentByPeriod.CreditConversation(convMetadata);
            if (interval != null)
            {
                FireAgentByPeriodChangedEvent(interval);
            }
            
            ShiftStats.CreditConversation(convMetadata);
            
            if (LinesDictionary.ContainsKey(convMetadata.UniqueID.ToString()))
            {
                LinesDictionary.Remove(convMetadata.UniqueID.ToString());
                Logger.Log(Level.Verbose, "ConvAgent::CreditConversation() - removed line [{0}] for agent [{1}]. Total lines: {2}", convMetadata.UniqueID.ToString(), ID, LinesDictionary.Count);
            }

            // remove from inbox
            if (Inbox.Contains(convMetadata.OriginalGlobalCallId))
            {
                var removeInboxCall = true;
                // With realtime tracking, an original global call id that parses as a Guid is
                // checked against FSWebClient, waiting on the result. If the call leg still
                // exists, its inbox item is kept. Ids that are not Guids skip the check and are
                // removed.
                if (StatisticManager.CallTracking.Realtime)
                {
                    Guid guidGlobalCallId;
                    if (Guid.TryParse(convMetadata.OriginalGlobalCallId, out guidGlobalCallId))
                    {
                        var callLegExists = FSWebClient.CallLegExists(convMetadata.OriginalGlobalCallId).Result;
                        if (callLegExists)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Verbose, "Not removing the call id {0} since its still active for agent {1}", guidGlobalCallId, ID);
                            removeInboxCall = false;
                        }
                    }
                }
                if (removeInboxCall)
                {
                    Logger.Log(Level.Info, "Inbox still contains item with id {0} even though the conversation is over. Forcing removal.", convMetadata.OriginalGlobalCallId);
                    Inbox.ForceRemovalOfInboxItems(convMetadata);
                }
            }

            AgentNow.RemoveConversationHistory(convMetadata);
        }

        /// <summary>
        /// Does nothing if either line is null. After Merge, InitialNonAcdTalkTime is copied from
        /// the merged line only when the master has none (MinValue) and is non-ACD or non-ACD hold.
        /// The merged line is then dropped from LinesDictionary.
        /// </summary>
        protected override void MergeLines(AgnLineInfo masterLine, AgnLineInfo lineToMerge)
        {
            if (lineToMerge != null && masterLine != null)
            {
                if (Logger.ShouldLog(Framework.Common.Logging.Level.Debug))
                    Logger.Log(Level.Debug, "ConvAgent::MergeLines() - Removing line [{0}] for agent [{1}]", lineToMerge.LineKey, ID);

                masterLine.Merge(lineToMerge);

                // Persist fields not merged.
                if (masterLine.InitialNonAcdTalkTime == DateTime.MinValue)
                {
                    if (masterLine.IsNonACD || masterLine.IsNonACDHold)
                    {
                        masterLine.InitialNonAcdTalkTime = lineToMerge.InitialNonAcdTalkTime;
                    }
                }

                LinesDictionary.Remove(lineToMerge.LineKey);
            }
        }

        public override void OnConversationsMerged(ConvMetadata newCall, ConvMetadata deadCall)
        {
            String convKey = newCall.UniqueID.ToString();
            // The surviving line is keyed by the new call's UniqueID and is created if missing.
            AgnLineInfo lineInfo = GetCreateLine(convKey);

            // Log invalid TalkTime check:
            Logger.Log(Level.Verbose, 
                       "Conversation merged for agent[{0}]. Call1[{1}] Call2[{2}] LineId[{3}] ", 
                       ID, 
                       newCall.OriginalGlobalCallId, 
                       deadCall.OriginalGlobalCallId, 
                       convKey);

            foreach (String globalId in newCall.GlobalCallIDs)
            {
                // Each other global id of the new call that still has a line is folded into the
                // surviving line, whose current call becomes the new call's original global call
                // id.
                if (!globalId.Equals(convKey) && LinesDictionary.ContainsKey(globalId))
                {
                    lineInfo.CurrentCall = newCall.OriginalGlobalCallId;
                    MergeLines(lineInfo, GetLine(globalId, true));
                }
            }

            var worktimerStillActive = false;

            // A surviving line in Worktimer state keeps the dead call's inbox items, so the work
            // timer's inbox entry is not lost.
            if (lineInfo.CurrentLineState == LineStates.Worktimer)
            {
                Logger.Log(Level.Verbose,
                       "Conversation merged for agent[{0}]. Not forcing removal of inbox Call1[{1}] Call2[{2}] LineId[{3}] ",
                       ID,
                       newCall.OriginalGlobalCallId,
                       deadCall.OriginalGlobalCallId,
                       convKey);
                worktimerStillActive = true;
            }
            var line = GetLine(newCall.UniqueID.ToString(), false);

            // The new call's inbox items are removed only when its line exists and is not in work
            // timer.
            if (line != null && !line.IsWorktimer)
            {
                Inbox.ForceRemovalOfInboxItems(newCall);
            }

            if (!worktimerStillActive)
            {
                Inbox.ForceRemovalOfInboxItems(deadCall);
            }

            var callUsedToCalculateStats = newCall.OriginalGlobalCallId;

            // AgentNow data for every other global id is merged into the original call id, which
            // serves as the single statistics key.
            foreach (String globalId in newCall.GlobalCallIDs)
            {
                // AgentNow statistics are lost for the second call leg, so only do this for the other conversations.
                if (!globalId.Equals(callUsedToCalculateStats) && AgentNow != null)
                {
                    AgentNow.MergeConversations(callUsedToCalculateStats, globalId);
                }
            }

            // Runs last, so it sees the line after merging and after the inbox removals above.
            Inbox.UpdateMergedInboxItems(lineInfo, newCall.LastEventTime, newCall, deadCall);
        }

        #region Event delegates

        /// <summary>
        /// After base processing, only call or connection clear events that EventAffectsMe accepts
        /// cancel pending ringing.
        /// </summary>
        public override void CreditConvEvent(ConvEvent cEvent)
        {
            base.CreditConvEvent(cEvent);

            var accepted = false;
            var workTimerEnabled = false;

            if ((cEvent.EventType == EventType.CallCleared || cEvent.EventType == EventType.ConnectionCleared) && EventAffectsMe(cEvent, ref accepted, ref workTimerEnabled))
            {
                // The flag is captured before clearing because ClearPendingRinging resets
                // IsPendingRinging to false.
                var pendingRinging = IsPendingRinging;
                ClearPendingRinging();

                // Force the state change event so we can correctly reset any agent age values.
                if (pendingRinging)
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, "Forcing an agent state change event as the caller hung up while the call was pending ringing: Call [{0}] Agent [{1}] Event [{2}:{3}]", cEvent.GlobalCallId, ID, cEvent.EventType.ToString(), cEvent.DeviceState.ToString());
                    }
                    FireAgentStateChangeEvent();
                }
            }
        }

        /// <summary>
        /// Applies only to one PbxType and to ACD conversations: a call different from the
        /// work-timer line's current call cancels that work timer.
        /// </summary>
        private void ValidateWorkTimerNotLost(ConvEvent cEvent)
        {
            if (this.MediaServer.PBXType == PbxType.AlcatelAdvancedACD && cEvent.ConversationMetadata != null && cEvent.ConversationMetadata.IsACD && GetWorktimerLine().CurrentCall != cEvent.GlobalCallId)
            {
                ForceCancelWorktimer(cEvent, GetWorktimerLine());
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Trace, string.Format("AgAgent.ValidateWorkTimerNotLost Agent [{0}] has received a new ACD call while in worktimer timer. ForceClearWorkTimer", this.ID));
            }            
        }

        /// <summary>
        /// Scans the conversation's recorded events for an EstablishConnection on the same global
        /// call id that lists an Internal device with the employee's PKey. An exception on one
        /// event is logged and counted as no match, so the scan goes on.
        /// </summary>
        private bool HasCallBeenEstablished(ConvEvent cEvent, Employee emp)
        {
            return cEvent.ConversationMetadata.Events.Any(e => 
            {
                try
                {
                    if (e is ConversationEventData)
                    {
                        ConversationEventData eventData = e as ConversationEventData;
                        if (eventData.ConversationEvent != null && eventData.ConversationEvent.DeviceIDs != null && eventData.ConversationEvent.EventType == EventType.EstablishConnection && eventData.ConversationEvent.GlobalCallId == cEvent.GlobalCallId)
                        {
                            if (eventData.ConversationEvent.DeviceIDs.Any(c => c.DeviceType == DeviceType.Internal && c.DevicePkey == emp.PKey))
                            {
                                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Trace, "HasCallBeenEstablished - Call: [{0}] Has been established for EmpID: [{1}] - EmpLineUri: [{2}] - EmpPkey: [{3}]", cEvent.GlobalCallId, emp.ID, emp.LineUri, emp.PKey);
                                return true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                return false;
            });
        }

        protected override void Ringing(ConvEvent cEvent, AgnLineInfo line)
        {
            // The work-timer check runs before base.Ringing, so a lost work timer is cancelled
            // before the new ringing is processed.
            if (GetOverridingState() == AgentStates.Worktimer)
            {
                ValidateWorkTimerNotLost(cEvent);
            }
            base.Ringing(cEvent, line);
            // The pending state follows the event's own flag: a ringing event without it ends any
            // earlier pending period.
            if (cEvent.IsPendingRinging)
            {
                SetPendingRinging();
            }
            else
            {
                ClearPendingRinging();
            }
        }

        #endregion

        #region PendingRinging

        /// <summary>
        /// Any earlier timer is disposed before a new one is scheduled to run after
        /// PendingRingingTimeout seconds. A state change fires right away and again when the timer
        /// expires.
        /// </summary>
        protected void SetPendingRinging()
        {
            lock (mPendingRingingLock)
            {
                // Clear out any other pending ringing states.
                ClearPendingRinging();

                // Schedule our timer out to expire the pending state.
                mPendingRingingTimer = DefaultScheduler.Instance.Schedule(TimeSpan.FromSeconds(Properties.Settings.Default.PendingRingingTimeout), 
                    () =>
                    {
                        // The callback runs on a DefaultScheduler thread. This check only controls
                        // logging; the clear and the state change run either way.
                        if (IsPendingRinging)
                        {
                            Logger.Log(Level.Trace, "Pending ringing state timed out! Clearing pending ringing state for agent: [{0}].", 
                                ID);
                        }

                        // Disposes the handle of this same scheduled action and sets it to null,
                        // so IsPendingRinging is false before the forced state change.
                        ClearPendingRinging();

                        // Force the state change event, so the agent receives the correct state.
                        FireAgentStateChangeEvent();
                    });

                // This will force the agent state change.
                FireAgentStateChangeEvent();
            }
        }

        /// <summary>
        /// Safe to call repeatedly; disposing the handle cancels an expiry callback that has not
        /// run yet.
        /// </summary>
        protected void ClearPendingRinging()
        {
            lock (mPendingRingingLock)
            {
                if (mPendingRingingTimer != null)
                {
                    mPendingRingingTimer.Dispose();
                    mPendingRingingTimer = null;
                }
            }
        }

        #endregion
    }
}

/*
 * Keeps one voice agent's live state and statistics, updated from call-control events and from
 * ACD, SMDR and classification-code records. LogIn and LogOut tie the agent to its extension and
 * keep shift statistics, employee totals, concurrent-license counts and inbox audits in step. A
 * completed LogIn or LogOut ends by firing a state-change event. Most state (MKB, DND, reseize,
 * overriding state) is read through the associated extension, with a remembered earlier extension
 * used when there is no current one. ACD records can swap a GHOST_ID extension for a real one and
 * move its lines and feature flags across, and a logout requested while the agent is busy is held
 * until a later event or record completes it.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;
using System.Linq;
using System.Collections.Concurrent;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Agent bound to a VoiceExtn; presence, shift, interval, device-by-device, inbox and now-data
    /// objects are created per instance in Init.
    /// </summary>
    public class VoiceAgent : Agent
    {
        /// <summary>
        /// Current extension binding. The AssocExtn setter casts to VoiceExtn, so assigning any
        /// other Extn type throws InvalidCastException.
        /// </summary>
        private VoiceExtn m_AssocExtn;
        /// <summary>
        /// Reseize timer flag, set by a CONNECT reseize feature event and cleared by DISCONNECT.
        /// </summary>
        private bool m_IsReseizetimer;
        /// <summary>
        /// Raw event time of the reseize CONNECT; DateTime.MinValue whenever no timer is running.
        /// </summary>
        private DateTime m_reseizeTimerStart;
        /// <summary>
        /// When true, the next LogOut skips the busy-state deferral and completes at once; LogOut
        /// clears it again on completion.
        /// </summary>
        private bool m_forceLogoutBeforeLogin;
        /// <summary>
        /// Backing field for CoacherDN; LogOut sets it straight to null, so clearing at logout
        /// neither marks AgentNow dirty nor fires the silent-monitor event.
        /// </summary>
        private string m_CoacherDN;
        
        /// <summary>
        /// Set only when LogIn actually moves the agent from logged out to logged in; a blocked or
        /// repeated login leaves it unchanged.
        /// </summary>
        public DateTime LastLoginTime { get; protected set; }
        /// <summary>
        /// Previous extension, saved by the AssocExtn setter for agents that are not hotdesking.
        /// LogIn uses it to restore the binding, and GetOverridingState reads it when there is no
        /// current extension.
        /// </summary>
        public VoiceExtn lastRememberedAssocExt = null;
       
        /// <summary>
        /// Reads never return null: a null or empty backing value comes back as "".
        /// </summary>
        public string CoacherDN
        {
            get
            {
                if (!string.IsNullOrEmpty(m_CoacherDN))
                    return m_CoacherDN;

                return ""; // string.Empty
            }

            set
            {
                // Only a real change marks AgentNow dirty, but the silent-monitor event below
                // fires on every assignment, including one that repeats the same value.
                if (m_CoacherDN != value)
                    AgentNow.Dirty = true;

                m_CoacherDN = value;
                FireSilentMonitorAgentStateChangeEvent();
            }
        }

        /// <summary>
        /// Null when there is no extension or it is not a VoiceExtn; otherwise the extension's
        /// current MKB code.
        /// </summary>
        public override MKBCode MKBCode
        {
            get
            {
                VoiceExtn o = AssocExtn as VoiceExtn;
                if (o != null)
                    return o.MKBCode;

                return null;
            }
        }

        public override DNDCode DNDCode
        {
            get
            {
                VoiceExtn o = AssocExtn as VoiceExtn;
                if (o != null)
                    return o.DNDCode;

                return null;
            }
        }

        /// <summary>
        /// The getter returns the backing field directly; the setter records history before it
        /// overwrites it.
        /// </summary>
        public override Extn AssocExtn
        {
            get { return m_AssocExtn; }
            set 
            {
                // Saving the outgoing extension here is what lets LogOut's AssocExtn = null still
                // leave a binding for the next LogIn to restore. Hotdesking agents keep no such
                // history.
                if (!IsHotdesking)
                    lastRememberedAssocExt = m_AssocExtn;

                m_AssocExtn = (VoiceExtn)value; 
            }
        }

        public override Queue AssocQueue
        {
            get { return GetAssocQueue(); }
        }

        public VoiceAgentShifts ShiftStats
        {
            get { return m_Shifts as VoiceAgentShifts; }
        }

        /// <summary>
        /// Checks run in order. With no voice extension the answer is simply LoggedIn. After that,
        /// a logged-out, DND or MKB agent is unavailable, and then the overriding state decides.
        /// For example, a logged-in agent whose extension reports ACD passes every check and
        /// returns true, while NotReady returns false.
        /// </summary>
        public override bool IsAvailableToQueue
        {
            get
            {
                VoiceExtn extn = AssocExtn as VoiceExtn;
                if (extn == null)
                    return LoggedIn;

                if (LoggedIn == false)
                    return false;

                if (IsDND || IsMKB)
                    return false;

                // Worktimer is settled by a global setting. Every state apart from Worktimer,
                // NotReady and Unknown counts as available.
                AgentStates state = GetOverridingState();

                //NOTE: worktimer state is  considered unavailable  if the PeggedAsUnavailable option is checked in TMS (Option: Statistics/Settings/IsWorktimerPeggedAsUnavailable)
                if (state == AgentStates.Worktimer)
                    return !StatisticGlobal.Settings.IsWorktimerPeggedAsUnavailable;

                if (state == AgentStates.NotReady ||
                    state == AgentStates.Unknown)
                    return false;

                return true;
            }
        }

        public VoiceAgentIntervalDataMgr AgentByPeriod
        {
            get { return m_IntervalData as VoiceAgentIntervalDataMgr; }
        }

        public override bool IsMKB
        {
            get
            {
                return m_AssocExtn != null && m_AssocExtn.IsMKB;
            }
        }

        /// <summary>
        /// DateTime.MinValue stands for "no MKB start" whenever the agent has no extension.
        /// </summary>
        public override DateTime MKBStart
        {
            get 
            {
                if (m_AssocExtn == null)
                    return DateTime.MinValue;

                return m_AssocExtn.MKBStart;
            }
        }

        public override bool IsDND
        {
            get
            {
                return m_AssocExtn != null && m_AssocExtn.IsDND;
            }
        }

        public override DateTime DNDStart
        {
            get
            {
                if (m_AssocExtn == null)
                    return DateTime.MinValue;

                return m_AssocExtn.DNDStart;
            }
        }

        /// <summary>
        /// True only for a resilient agent that has a secondary server and whose active media is
        /// that same server object.
        /// </summary>
        public override bool IsOnSecondaryMedia
        {
            get
            {
                return IsResilient && SecondaryMediaServer != null && ActiveMedia == SecondaryMediaServer;
            }
        }

        public override bool IsReseizetimer
        {
            get { return m_IsReseizetimer; }
        }

        public DateTime ReseizeTimerStartTime
        {
            get { return m_reseizeTimerStart;}
        }

        /// <summary>
        /// The value always comes from the extension's flag. Assignments are accepted and have no
        /// effect.
        /// </summary>
        public override bool ClassificationCodeReceivedSinceLastIdle
        {
            get
            {
                VoiceExtn extn = AssocExtn as VoiceExtn;
                return extn != null && extn.ClassificationCodeReceivedSinceLastIdle;
            }

            set
            {
            }
        }

        /// <summary>
        /// With no explicit active media set, the primary MediaServer is reported.
        /// </summary>
        public override MediaServer ActiveMedia
        {
            get { return (mActiveMedia != null) ? mActiveMedia : MediaServer; }

            set
            {
                MediaServer _value = value;

                try
                {
                    // Alarms are touched only on a real change for a resilient agent that has a
                    // secondary server. Moving off the primary raises the resiliency alarm for
                    // this agent ID, and moving back to the primary clears it.
                    if (mActiveMedia != _value && IsResilient && SecondaryMediaServer != null)
                    {
                        if (MediaServer != _value)
                        {
                            // active media is not primary media
                            if (MediaServer is VoiceMediaServer)
                                (MediaServer as VoiceMediaServer).RaiseResiliencyInEffectAlarm(this.ID);
                        }
                        else
                        {
                            // active media is primary media
                            if (MediaServer is VoiceMediaServer)
                                (MediaServer as VoiceMediaServer).ClearResiliencyInEffectAlarm(this.ID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Failed to set the \"ActiveMedia\" : {0}", ex);
                }

                // The assignment sits outside the try block, so the new media is stored even if
                // raising or clearing the alarm throws.
                mActiveMedia = _value;
            }
        }

        #region CurrentWorktimerGcid
        /// <summary>
        /// Call id of the ACD call that started the current work timer. BACK_IN_SERVICE events set
        /// it and MAKE_CALL_EVT clears it, both through UpdateCurrentWorktimerGcid.
        /// </summary>
        public MiTAIGlobalCallId CurrentWorktimerGcid { get; set; }
        #endregion CurrentWorktimerGcid

        #region LogOutAttempted
        /// <summary>
        /// Reset to false by every completed LogOut.
        /// </summary>
        public bool LogOutAttempted { get; set; }
        #endregion LogOutAttempted

        /// <summary>
        /// Raised only from RaiseAgentMitaiEvent, and only for the two event shapes it checks.
        /// </summary>
        public event AgentMitaiEvent OnAgentMitaiEvent;

        /// <summary>
        /// Init must run before anything else uses the instance, because it creates the shift,
        /// interval, inbox and now-data objects the other members rely on without null checks.
        /// </summary>
        public VoiceAgent(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            Init();
        }

        
        /// <summary>
        /// Flow: audit the inbox, record the prior state, apply the concurrent-license gate, then
        /// do the real login only if the agent is logged out. A blocked login returns early, so no
        /// shift, extension or event changes happen.
        /// </summary>
        public void LogIn(DateTime time)
        {
            if (this.Inbox is VoiceAgentInbox)
            {
                //call Audit function on Login to check for calls in the inbox that have been finished.
                (this.Inbox as VoiceAgentInbox).AuditAgentInbox();
            }

            // Captured before any login change, so it holds the state the agent had just before
            // this call.
            PreviousOveridingState = GetOverridingState();

            ConcurrentAgentsData concurrentAgentData = StatisticManager.ConcurrentAgentData;
            // The license gate applies only once concurrent-agent data exists and is initialised;
            // otherwise logins are never blocked.
            if (concurrentAgentData != null && concurrentAgentData.IsInitialized)
            {
                if(Employee == null)
                {
                    Logger.Log(this, Level.Error, "LogIn() - Employee associated to agent [{0}] is NULL. Agent will NOT consume a concurrent license.", ID);
                }
                else
                {
                    // An earlier blocked entry for this employee/agent pair is removed first, so a
                    // login that now succeeds is no longer listed as blocked.
                    concurrentAgentData.RemoveBlockedLoginFromDictionary(new VoiceLogin(Employee.ID, ID));

                    // Only a fresh login is blocked. An agent who is already logged in and logs in
                    // again does not consume another license.
                    if (!this.LoggedIn && !concurrentAgentData.IsVoiceLicenseAvailable)
                    {
                        // TryAdd on the logout dictionary keyed by PKey succeeds only once per
                        // queued agent, so the warning is logged once while the agent waits there.
                        // The blocked-login record below is added each time.
                        if (StatisticManager.AgentsToLogout.TryAdd(PKey, this))
                            Logger.Log(this, Level.Warn, "Agent [{0}] login blocked, no concurrent license available. Active agents: [{1}], maximum allowed: [{2}]", ID, concurrentAgentData.ActiveVoiceAgentLogins, concurrentAgentData.MaximumVoiceAgentLogins);

                        concurrentAgentData.AddBlockedLoginToDictionary(new VoiceLogin(Employee.ID, ID, DateTime.Now));
                        return;
                    }
                }
            }

            // Repeated LogIn calls on a logged-in agent stop here, so shift and employee logins
            // are not counted twice.
            if (LoggedIn == false)
            {
                LoggedIn = true;
                // LoggedIn is set before the refresh so that the active concurrent count includes
                // this agent.
                DeviceManager.RefreshActiveConcurrentVoiceAgents(this);

                HasPendingLogout = false;
                LoggedInLoggedOutTime = time;
                LastLoginTime = time;

                // A non-hotdesking agent whose binding was cleared at logout gets its last
                // extension back.
                if (m_AssocExtn == null && lastRememberedAssocExt != null && !IsHotdesking)
                    m_AssocExtn = lastRememberedAssocExt;

                if (m_AssocExtn != null)
                {
                    // If a different agent is still logged in on this extension and is bound to it
                    // at this time, that agent is logged out first, so the extension is left with
                    // one logged-in agent.
                    if (m_AssocExtn.AssocAgent != null && m_AssocExtn.AssocAgent != this &&
                        m_AssocExtn.AssocAgent.LoggedIn == true &&
                        m_AssocExtn.AssocAgent.GetAssocExtn(time) == m_AssocExtn)
                    {
                        m_AssocExtn.AssocAgent.LogOut(time);
                    }

                    m_AssocExtn.Login(time, this);
                }

                SetDefaultPresentEverywhere(true);

                m_Shifts.Login(time);
                Employee assocEmployee = GetAssocEmployee();
                if(assocEmployee != null)
                    assocEmployee.Login(time);

                FireAgentStateChangeEvent(time);
            }
        }

        private void AuditAgentInbox()
        {
            try
            {
                // Walking from the last index down lets an item be removed without shifting the
                // indices still to be visited. With items 0..2, removing item 2 leaves 1 and 0 in
                // place for the next steps.
                for (int i = Inbox.Items.Count - 1; i >= 0; i--)// per issue 1243 inbox item don't seem to be getting cleaned up
                {
                    ConvMetadata ConvMetadata = StatisticManager.CallTracking.GetCallById(this.Inbox.Items[i].MessageID);
                    if (ConvMetadata != null)
                    {
                        ConvMetadata.CalculateCallFinished();
                    }
                    else
                    {
                        Logger.Log(this, Level.Warn, "AuditAgentInbox - Item present in agent inbox but not in the linker. Removing item from inbox.");

                        // An inbox item whose message id the call tracker no longer knows is
                        // removed from the inbox.
                        Inbox.ForceRemoveInboxItemDueToAudit(Inbox.Items[i].MessageID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole audit; the remaining items are not checked.
                Logger.Log(this, Level.Error, "{0}-{1}", ex.Message, ex.StackTrace);
            }

        }


        /// <summary>
        /// Hotdesking agents are skipped, so this only logs out traditionally bound agents who are
        /// logged in.
        /// </summary>
        public void LogOutTraditionalAgent(DateTime time)
        {
            if (LoggedIn == true && !IsHotdesking)
            {
                LogOut(time);
            }
        }

        public override void LogOut(DateTime time)
        {
            if (LoggedIn == false)
                return;

            // The deferral test below uses this freshly captured state.
            PreviousOveridingState = GetOverridingState();
            // Logout is deferred while the agent is in any active state (ACD, non-ACD, work timer
            // and so on); only Idle, NotReady and Unknown allow it at once, unless a
            // forced logout is in progress. The deferred logout is completed later by an
            // OUT_OF_SERVICE event on the agent DN.
            if (((PreviousOveridingState != AgentStates.Idle &&
                    PreviousOveridingState != AgentStates.NotReady &&
                    PreviousOveridingState != AgentStates.Unknown) && !m_forceLogoutBeforeLogin) )
            {
                HasPendingLogout = true;
                return;
            }
           
            // From here on the logout completes, either because the agent is idle, not ready or
            // unknown, or because m_forceLogoutBeforeLogin is set.
            LoggedInLoggedOutTime = time;

            // The extension is looked up in the shift history at the logout time, which can differ
            // from the current m_AssocExtn.
            VoiceExtn Extn = this.GetAssocExtn(time) as VoiceExtn;

            if (Extn != null)
            {
                // A deferred logout being completed also detaches the extension from this agent
                // before the extension logs out.
                if (HasPendingLogout)
                {
                    Extn.AssocAgent = null;
                }

                Extn.Logout(time);

                // Going through the property setter means a non-hotdesking agent's extension is
                // kept in lastRememberedAssocExt.
                if (!IsHotdesking)
                    AssocExtn = null;

                // Recomputed after the extension logout so that PreviousOveridingState reflects
                // the post-logout state.
                PreviousOveridingState = GetOverridingState();
            }

            LoggedIn = false;
            DeviceManager.RefreshActiveConcurrentVoiceAgents(this);

            LogOutAttempted = false;
            HasPendingLogout = false;
            // Clearing the force flag means the next logout defers again if the agent is busy.
            m_forceLogoutBeforeLogin = false;

            m_CoacherDN = null;
            
            ClearSupervisorsSilentMonitoring();
            m_Shifts.Logout(time);

            Employee assocEmployee = GetAssocEmployee();
            if (assocEmployee != null)
                assocEmployee.Logout(time);
            
            SetDefaultPresentEverywhere(false);

            if (this.Inbox is VoiceAgentInbox)
            {
                //call Audit function on Logout to check for calls in the inbox that have been finished.
                (this.Inbox as VoiceAgentInbox).AuditAgentInbox();
            }
            // The inbox is marked dirty on every completed logout, even when the audit removed
            // nothing.
            Inbox.Dirty = true;

            FireAgentStateChangeEvent(time);
        }

        /// <summary>
        /// Null when there is no extension; otherwise whatever call the extension reports as
        /// linked.
        /// </summary>
        public override ConvMetadata GetCurrentLinkedCall()
        {
            ConvMetadata convMetadata = null;

            if(AssocExtn != null)
                convMetadata = AssocExtn.GetLinkedCall();

            return convMetadata;
        }

        /// <summary>
        /// Login is checked against the shift history for the given time and extension, not against
        /// the LoggedIn flag.
        /// </summary>
        public bool IsLoggedIn(DateTime time, Extn extn)
        {
            return m_Shifts != null && ShiftStats.IsLoggedIn(time, extn);
        }

        /// <summary>
        /// Historical lookup: returns the extension the shift history records for the time, or null
        /// when there are no voice shift statistics.
        /// </summary>
        public override Extn GetAssocExtn(DateTime time)
        {
            Extn extn = null;
            if (ShiftStats != null)
            {
                extn = ShiftStats.GetExtnByTime(time);
            }      

            return extn;
        }

        public override Extn GetAssocExtnForTimeInterval(DateTime time)
        {
            Extn extn = null;
            if (ShiftStats != null)
            {
                extn = ShiftStats.GetExtnForTimeInterval(time);
            }

            return extn;
        }

        /// <summary>
        /// For example, an agent who is logged out, has no current extension and has a remembered
        /// one gets LoggedOut rather than Unknown.
        /// </summary>
        public override AgentStates GetOverridingState()
        {
            // With no current and no remembered extension the agent is Unknown; otherwise a
            // logged-out agent reports LoggedOut and a logged-in one takes the extension's state.
            if (m_AssocExtn == null && lastRememberedAssocExt == null)
                return AgentStates.Unknown;

            AgentStates state = AgentStates.Unknown;
           
            // The current extension takes priority; the remembered one is consulted only when
            // there is no current binding.
            if(m_AssocExtn != null)
                state = (LoggedIn && m_AssocExtn != null) ? m_AssocExtn.GetOverridingState() : AgentStates.LoggedOut;
            else if(lastRememberedAssocExt != null)
                state = (LoggedIn && lastRememberedAssocExt != null) ? lastRememberedAssocExt.GetOverridingState() : AgentStates.LoggedOut;

            return state;
        }

        /// <summary>
        /// Null unless the current extension is a VoiceExtn, which then supplies the line that
        /// defines the agent's state.
        /// </summary>
        public override LineInfo GetOverridingLine()
        {
            LineInfo lineInfo = null;
            if (AssocExtn != null)
            {
                VoiceExtn voiceExtension = AssocExtn as VoiceExtn;
                if (voiceExtension != null)
                    lineInfo = voiceExtension.GetOverridingLine();
            }

            return lineInfo;
        }

        /// <summary>
        /// A record is credited only if the base accepts it and the agent is licensed for realtime
        /// reporting or was created from the stream. ACD is tested first, then SMDR, then
        /// classification codes. Unrecognised types are logged and still return true.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (!base.CreditDevice(record))
                return false;

            if(IsLicensedForRealtimeReporting == false && IsCreatedFromStream == false)
                return false;

            if (RecordHelper.IsACD(record))
            {
                CreditACD(record as IACDRecord);
            }
            else if (RecordHelper.IsSMDR(record))
            {
                CreditSMDR(record);
            }
            else if (record is ClassificationCodeRecord)
            {
                CreditClassificationCode(record);
            }
            else
            {
                Logger.Log(Level.Warn, "Unknown Record Type: " + record.RecordType.ToString());
            }

            return true;
        }

        /// <summary>
        /// Events for another DN return true with no effect. The handlers below are tested
        /// separately, so one event can update several of them.
        /// </summary>
        public override bool CreditDevice(BaseCallControlEvent evt)
        {
            if(!IsValidEventForThisAgent(evt))
                return true;

            // In-service handling comes first because it can complete a deferred logout, and that
            // changes the LoggedIn test used further down.
            if (IsValidInServiceEvent(evt))
            {
                CreditInServiceEvent(evt);
            }

            if (IsValidPresenceEvent(evt))
            {
                PresenceData.Credit(evt);
                // Follow-up updates happen only when crediting actually changed presence data. The
                // shift presence update is done only while logged in.
                if (PresenceData.Dirty == true)
                {
                    if(LoggedIn == true)
                        ShiftStats.UpdatePresence(GetActiveMediaTime());

                    if (AssocExtn is VoiceExtn && AssocExtn.ExtensionNow != null)
                        AssocExtn.ExtensionNow.Dirty = true;

                    Employee employee = GetAssocEmployee();
                    if (employee != null && employee.EmployeeNow != null)
                        employee.EmployeeNow.Dirty = true;
                }
            }

            if (IsReseizeTimerEvent(evt))
            {
                CreditReseizeTimerEvent(evt);
            }

            // Let the associated extn credit itself (if hotdeskng case)
            if(IsHotdesking == true && evt.EventType == EventType.FEATURE_FAIL && m_AssocExtn != null)
            {
                // For a hotdesking agent, a FEATURE_FAIL is passed on to the bound extension as
                // well.
                m_AssocExtn.CreditDevice(evt);
            }

            // So that AgentNow State Change Event is fired (HOTDESK)
            
            if(IsHotDeskUserEvent(evt))
            {
                // Hotdesk user events only update AgentNow.IsExternal and are not raised as agent
                // MiTAI events.
                CreditHotDeskUserEvent(evt);
            }
            else
            {
                RaiseAgentMitaiEvent(evt);
            }


            // The work-timer call id is set before the inbox runs, so the inbox already sees it
            // for this event.
            if (evt.EventType == EventType.BACK_IN_SERVICE)
                UpdateCurrentWorktimerGcid(evt);

            // The inbox sees events only while the agent is logged in on the current extension at
            // the event time, and never in on-demand summarize mode.
            if (this.IsLoggedIn(evt.EventTime, AssocExtn) && !Global.IsOnDemandSummarizeMode)
            {
                //process events that Inbox cares about
                this.Inbox.ProcessMitaiEvents(evt);
            }

            // The id is cleared after inbox processing, so the inbox still sees the previous
            // work-timer call id for this MAKE_CALL_EVT.
            if(evt.EventType == EventType.MAKE_CALL_EVT)
                UpdateCurrentWorktimerGcid(evt);
            return true;
        }

        /// <summary>
        /// Subscribers are notified, with a null sender, only when a hotdesking agent's own DN goes
        /// out of service or a non-hotdesking agent gets an ACD agent feature DISCONNECT.
        /// </summary>
        public void RaiseAgentMitaiEvent(BaseCallControlEvent evt)
        {
            if (OnAgentMitaiEvent != null)
            {
                if (IsHotdesking == true && evt.EventType == EventType.OutOfServiceEvent && evt.DN == ID)
                {
                    OnAgentMitaiEvent(null, new AgentMitaiEventArgs(this, evt));
                }
                
                if(IsHotdesking == false && evt.EventType == EventType.ACDAgentFeatureEvent && (evt as ACDAgentFeatureEvent).State == FeatureState.DISCONNECT)
                {
                    OnAgentMitaiEvent(null, new AgentMitaiEventArgs(this, evt));
                }
            }
        }

        /// <summary>
        /// Assignment needs a positive WorkTimerDuration and a tracked LinkedCall. An ACD call for
        /// this agent always replaces the id; any other call fills it only when it is empty and the
        /// agent is in the ACD state.
        /// </summary>
        public void UpdateCurrentWorktimerGcid(BaseCallControlEvent evt)
        {
            if (evt.EventType == EventType.BACK_IN_SERVICE)
            {
                if (evt.GlobalCallId != null)
                {
                    ConvMetadata call = StatisticManager.CallTracking.GetCall(evt.GlobalCallId);
                    if (call != null && call is LinkedCall)
                    {
                        bool isValidAcdCall = (call as LinkedCall).IsAcdCallForAgent(this);
                        if (WorkTimerDuration > TimeSpan.FromSeconds(0))
                        {
                            if (isValidAcdCall)
                            {
                                CurrentWorktimerGcid = evt.GlobalCallId;
                                if(Logger.ShouldLog(Level.Detail))
                                    Logger.Log(Level.Detail, "UpdateCurrentWorktimerGCID({0}): CurrentWorktimerGcid assigned - isValidAcdCall", evt.GlobalCallId.ToString());
                            }
                            else if (CurrentWorktimerGcid == null && GetOverridingState() == AgentStates.ACD)
                            {
                                CurrentWorktimerGcid = evt.GlobalCallId;
                                if (Logger.ShouldLog(Level.Detail))
                                    Logger.Log(Level.Detail, "UpdateCurrentWorktimerGCID({0}): CurrentWorktimerGcid assigned - AgentStates.ACD", evt.GlobalCallId.ToString());
                            }
                        }
                    }
                    else
                    {
                        // A missing or non-linked call leaves CurrentWorktimerGcid unchanged.
                        Logger.Log(Level.Error, "UpdateCurrentWorktimerGCID({0}): Either call is Null or not a LinkedCall",evt.GlobalCallId.ToString());
                        return;
                    }
                }
            }
            else if (evt.EventType == EventType.MAKE_CALL_EVT)
            {
                //reset the worktimer gcid on making a call (in case of consultation call after worktimer started or traditional behavior)
                CurrentWorktimerGcid = null;
            }
        }


        private bool IsValidInServiceEvent(BaseCallControlEvent evt)
        {
            return evt.EventType == EventType.InServiceEvent ||
                evt.EventType == EventType.OutOfServiceEvent ||
                evt.EventType == EventType.MonitorSetEvent;
        }

        /// <summary>
        /// Accepts events on either the agent's own DN or its current extension's DN.
        /// </summary>
        private bool IsValidEventForThisAgent(BaseCallControlEvent evt)
        {
            return evt.DN == ID || (AssocExtn != null && evt.DN == AssocExtn.ID);
        }

        /// <summary>
        /// A group-presence event with zero groups is relevant to every agent. Otherwise any event
        /// group equal to one of the agent's group dialable numbers makes it relevant. For example,
        /// event groups {"5001"} match an agent group whose Dialable is "5001".
        /// </summary>
        private bool IsValidPresenceEvent(BaseCallControlEvent evt)
        {
            if (evt.EventType == EventType.GroupPresenceFeatureEvent)
            {
                GroupPresenceFeatureEvent e = evt as GroupPresenceFeatureEvent;
                if (e != null)
                {
                    //reset evetrything if no group has been mapped ot agent.
                    if (e != null && e.NumberGroupsPresent == 0)
                        return true;
                    else if (e != null)    //Check if relevant to this agent.
                    {
                        foreach (string grp in e.Groups)
                        {
                            foreach (var item in AgentGrps.Values)
                            {
                                if (item.Dialable == grp)
                                    return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private bool IsHotDeskUserEvent(BaseCallControlEvent evt)
        {
            if (evt.EventType == EventType.UserIDFeatureEvent && (int)(evt as UserIDFeatureEvent).FeatureType == (int)HotDeskUserType.AGENT)
            {
                return true;
            }
            return false;
        }

        private bool IsReseizeTimerEvent(BaseCallControlEvent evt)
        {
            if (evt.EventType == EventType.ACTIVATE_FEATURE_FAIL && (int)(evt as ActivateFeatureEvent).FeatureType == (int)ActivateFeatureType.ReseizeTimerFeature)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles in-service, out-of-service and monitor-set events. A deferred logout is finished
        /// first; otherwise the event state alone sets AgentNow.InService.
        /// </summary>
        private void CreditInServiceEvent(BaseCallControlEvent evt)
        {
            bool isOutOfService = false;
            EventState state = EventState.INVALID;
            switch (evt.EventType)
            {
                case EventType.InServiceEvent:
                    state = (evt as InServiceEvent).EventState;
                    break;
                case EventType.OutOfServiceEvent:
                    state = (evt as OutOfServiceEvent).EventState;
                    break;
                case EventType.MonitorSetEvent:
                    state = (evt as MonitorSetEvent).EventState;
                    break;
            }

            // A pending logout is completed only by an out-of-service event on the agent's own DN.
            // The agent is then marked in service and the state check below is skipped.
            if (evt.DN == ID && evt.EventType == EventType.OutOfServiceEvent && LoggedIn == true && HasPendingLogout == true)
            {
                LogOut(evt.EventTime);
                AgentNow.InService = true;

                return;
            }

            // Only BAD_ADDRESS or INVALID mark the agent out of service. Any other state, even one
            // carried by an OutOfServiceEvent, marks it in service.
            if (state == EventState.BAD_ADDRESS || state == EventState.INVALID)
                isOutOfService = true;

            AgentNow.InService = !isOutOfService;
        }

        /// <summary>
        /// CONNECT sets IsExternal from the hotdesk user type, and DISCONNECT clears it.
        /// </summary>
        private void CreditHotDeskUserEvent(BaseCallControlEvent evt)
        {
            UserIDFeatureEvent hotDeskEvt = evt as UserIDFeatureEvent;
            if ((int)hotDeskEvt.FeatureType == (int)HotDeskUserType.AGENT)
            {
                if (hotDeskEvt.State == FeatureState.CONNECT)
                {
                    AgentNow.IsExternal = hotDeskEvt.UserType == HotDeskUserType.External;
                }
                else if (hotDeskEvt.State == FeatureState.DISCONNECT)
                {
                    AgentNow.IsExternal = false;
                }
            }
        }

        private void CreditReseizeTimerEvent(BaseCallControlEvent evt)
        {
            ActivateFeatureEvent hotKeyEvt = evt as ActivateFeatureEvent;
            if ((int)hotKeyEvt.FeatureType == (int)ActivateFeatureType.ReseizeTimerFeature)
            {
                // The agent keeps the raw event time, while the extension gets a time made of the
                // active media's date and the event's time of day. An event stamped 09:15:00 is
                // passed on as 09:15:00 on the active media's day.
                if (hotKeyEvt.State == FeatureState.CONNECT)
                {
                    m_IsReseizetimer = true;
                    m_reseizeTimerStart = evt.EventTime;

                    if (m_AssocExtn != null)
                    {
                        //Modfiy EventTime - Change the Time part and replace with Media.ActiveTime part so to mimic it as current time.
                        DateTime activeTime = GetActiveMediaTime();
                        DateTime reSeizeTime = activeTime.Date + evt.EventTime.TimeOfDay;
                        m_AssocExtn.SetReseizetimer(reSeizeTime, true);
                    }
                }
                else if (hotKeyEvt.State == FeatureState.DISCONNECT)
                {
                    // The cancel uses the same date rebasing as the start, and the agent's own
                    // start time goes back to MinValue.
                    m_IsReseizetimer = false;
                    m_reseizeTimerStart = DateTime.MinValue;
                    if (m_AssocExtn != null)
                    {
                        //Modfiy EventTime - Change the Time part and replace with Media.ActiveTime part so to mimic it as current time.
                        DateTime activeTime = GetActiveMediaTime();
                        DateTime reSeizeTime = activeTime.Date + evt.EventTime.TimeOfDay;
                        m_AssocExtn.CancelReseizetimer(reSeizeTime);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is flushed if the base flush fails. Otherwise the interval, shift and
        /// device-by-device data are flushed, each stamped with the active media time.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
                return false;

            if (m_IntervalData != null)
                m_IntervalData.Flush(GetActiveMediaTime());

            if (m_Shifts != null)
                ShiftStats.Flush();

            if (DeviceByDeviceMgr != null)
                DeviceByDeviceMgr.Flush(GetActiveMediaTime());

            return true;
        }

        /// <summary>
        /// Shift totals roll to the new ACD date, and device-by-device stats reset at the active
        /// media time.
        /// </summary>
        public override void ACDDateChanged()
        {
            if (m_Shifts != null)
                ShiftStats.ACDDateChanged();

            DeviceByDeviceMgr.ResetStats(GetActiveMediaTime());
        }

        /// <summary>
        /// Clears statistics and login state. m_AssocExtn is cleared directly rather than through
        /// the setter, so lastRememberedAssocExt keeps its value.
        /// </summary>
        public override void ResetStats()
        {
            if (m_IntervalData != null && StatisticManager != null)
                m_IntervalData.ResetStats(GetActiveMediaTime());

            if (m_Shifts != null)
                ShiftStats.ResetStats();

            if (AgentNow != null)
                AgentNow.ResetStats();

            PreviousOveridingState = AgentStates.Unknown;
            LoggedIn = false;
            LoggedInLoggedOutTime = DateTime.MinValue;

            m_AssocExtn = null;
        }

        /// <summary>
        /// AgentNow is created before the work-timer handler is attached to it. The reseize fields
        /// start at false and MinValue, the same as after a DISCONNECT.
        /// </summary>
        private void Init()
        {
            PreviousOveridingState = AgentStates.Unknown;
            m_Shifts = new VoiceAgentShifts(this);
            m_IntervalData = new VoiceAgentIntervalDataMgr(this);
            DeviceByDeviceMgr = new DeviceByDeviceDataMgr(this);
            Inbox = new VoiceAgentInbox(this);
            AgentNow = new AgentNowData(this);

            m_presenceData = new AgentPresenceData(this);

            m_IsReseizetimer = false;
            m_reseizeTimerStart = DateTime.MinValue;
          
            AgentNow.OnWorktimerStateChanged += OnWorktimerStateChanged;
        }

        /// <summary>
        /// After the base adds the queue, the agent rejoins presence for every group it is already
        /// present in, using the group keys as strings.
        /// </summary>
        public override void AddQueue(Queue queue)
        {
            base.AddQueue(queue);
            string[] grps = PresenceData.GroupListPresentIn.Select(c => c.Pkey.ToString()).ToArray();
            if (grps.Any())
                JoinGroup(grps);
        }
        /// <summary>
        /// Join groups that are in the group list
        /// </summary>
        /// <param name="Grps">Array of group whos presence needs to be joined.</param>
        private void JoinGroup(string[] Grps)
        {
            if (this.PresenceData != null)
                this.PresenceData.CreditJoinGroupPresence(Grps);
        }

        private void OnWorktimerStateChanged(object sender, DeviceNowData.WorktimerStateChangedArgs args)
        {
            // Work time is credited per period only when the associated queue is a VoiceQueue that
            // includes work timer. It uses the extension's last ACD call domain and type.
            if (AssocQueue != null && AssocQueue is VoiceQueue && (AssocQueue as VoiceQueue).IncludeWorkTimer == true)
                AgentByPeriod.CreditWorkTimer(args.StartTime, args.Duration, m_AssocExtn.LastAcdCallDomain, m_AssocExtn.LastAcdCallType);
        }

        /// <summary>
        /// Order: rename the GHOST_ID extension, handle records from a non-active media, carry
        /// ghost state over to the real extension, set active media, apply implied logins, credit
        /// shift stats, then handle explicit login and logout records.
        /// </summary>
        protected void CreditACD(IACDRecord record)
        {
            IACDRecord acdRecord = record;
            IACDFunctionCode parser = acdRecord.Parser;

            if (acdRecord.Extn != null && acdRecord.Agent != null)
            {
                // update the current recording extn ID
                if (acdRecord.Extn.ID == Extn.GHOST_ID &&
                    (parser.IsAgentLoginEvent || parser.IsAgentLogoutEvent))
                {
                    // The record's own extension object is renamed, so later steps see the agent
                    // ID instead of GHOST_ID for login and logout records.
                    acdRecord.Extn.ID = acdRecord.Agent.ID;
                }
            }

            // Applies to non-MiTAI-request records from a media other than the active one. Logout
            // records stop here entirely; other records clear the extension's lines at the
            // record's ACD time if the agent is in an ACD, non-ACD, outbound or work-timer state.
            if (record.Media != ActiveMedia && !parser.IsMiTAIRequestEvent)
            {
                //ILT - 334: 
                //if the agent is on other queue and the CM has to switch to other servers it may miss an acd logout event.  
                //This results in orphaned calls being tied to the agent. If we switch from one "Active" CM the badly behaved agents should drop off
                //The ACD records take priority over everything else and so should force other records (such as the agents state) out if they present long enough.
                //we should get a re-login event if they are really still logged in, similarly we should also be getting a "W" acd record if they are on TW.
                //This will fix trigger the ClearLine(ACDTime)that will fix up the original calls.
                if (parser.IsAgentLogoutEvent)
                {
                    return;
                }
                else
                {
                    AgentStates agentState = GetOverridingState();
                    //issue: isue 1589 : called agent was getting credited twice.
                    //Need to force the agent out of the current state if ACD time envelopes the current call and the CM has changed.
                    if (AgentStateHelper.IsACDToQueue(agentState) || AgentStateHelper.IsNonACDToQueue(agentState) ||
                        AgentStateHelper.IsOutboundToQueue(agentState) ||
                        AgentStateHelper.IsWorktimer(agentState))
                    {
                        if (AssocExtn is VoiceExtn)
                        {
                            (AssocExtn as VoiceExtn).ClearLines(record.ACDTime, true);
                        }
                    }
                }

                // Agent, shift-day and employee now-data are marked dirty so the forced state
                // change is published.
                AgentNow.Dirty = true;
                m_Shifts.ShiftDayTotals.Dirty = true;

                Employee employee = DeviceManager.GetEmployee(EmployeePKey);
                if (employee != null)
                    employee.EmployeeNow.Dirty = true;
            }
            
            if (acdRecord.Extn != null)
            {
                VoiceExtn oldExt = GetAssocExtn(acdRecord.ACDTime) as VoiceExtn;
                VoiceExtn newExt = acdRecord.Extn as VoiceExtn;
                // When the history says the agent was on the GHOST_ID extension and the record
                // brings a different extension, that extension takes over the ghost's queue and
                // copies of its voice lines, replacing whatever lines it had.
                if (oldExt != null && oldExt.ID == Extn.GHOST_ID && newExt != null)
                {
                    if(oldExt != newExt)
                    {
                        //Replace State of the old Ghost extn with the new Ext Object.
                        //Update Ghost extns states
                        newExt.AssocQueue = oldExt.AssocQueue;
                        newExt.Lines.Clear();
                        foreach (VoiceLineInfo line in oldExt.Lines.Values.OfType<VoiceLineInfo>())
                        {
                            LineInfo newLine = line.CopyLine(newExt);
                            newExt.Lines.Add(newLine.LineNumber, newLine);
                        }

                        Logger.Log(Level.Warn, "VoiceAgent - CreditACD - Swaping state with Ghost Extn for agent {0} based on record[{1}]", ID, record.Parser.Record);
                    }
                }
                ReplaceGhostExt(newExt, acdRecord.Extn as VoiceExtn);
            }

            // MiTAI request records never change the active media; all other records make their
            // media the active one.
            if (!parser.IsMiTAIRequestEvent)
            {
                ActiveMedia = record.Media;
            }

            // A logout record for an agent not logged in implies an earlier login; LogIn runs only
            // when a login time could be guessed.
            if (parser.IsAgentLogoutEvent && !LoggedIn)
            {
                // A logout record for an agent who is not logged in implies an earlier login.
                DateTime time = ShiftStats.GuessTimeOfImpliedLogin(record);

                // A minimum-value guess means no login time is known and is not used for an
                // implied login.
                if (time != DateTime.MinValue)
                    LogIn(time);
            }
            else if (parser.IsPBXEvent && !parser.IsAgentLoginEvent && !parser.IsAgentLogoutEvent)
            {
                // Any other PBX record for an agent who is not logged in is treated as proof of a
                // login at the guessed time.
                LogIn(ShiftStats.GuessTimeOfImpliedLogin(acdRecord));
            }

            // Shift stats are credited after any implied login and before the record's own login
            // or logout is applied.
            ShiftStats.CreditACD(record);

            // Setting the force flag makes LogOut finish even when the agent is busy. LogOut and
            // LogIn at the same ACD time then restart the session, and an empty extension field in
            // the record marks the agent as external.
            if (parser.IsAgentLoginEvent)
            {
                if (LoggedIn == true)
                {
                    m_forceLogoutBeforeLogin = true;
                }

                LogOut(acdRecord.ACDTime);
                LogIn(acdRecord.ACDTime);
                AgentNow.IsExternal = acdRecord.Parser.Extn == string.Empty;
            }
            else if(parser.IsAgentLogoutEvent)
            {
                // The force flag is cleared so a busy agent's logout is deferred. If it was
                // deferred, the flag is set so that the next logout completes.
                m_forceLogoutBeforeLogin = false;
                LogOut(acdRecord.ACDTime);
                if (LoggedIn == true && HasPendingLogout == true)
                {
                    m_forceLogoutBeforeLogin = true;
                }
            }

            // The agent can only be marked in service here, never out of service.
            UpdateInServiceStateWithAcd(parser);
        }

        /// <summary>
        /// Binds the agent to the record's extension directly, without recording history. When the
        /// previous binding was GHOST_ID and the new one is not, MKB, reseize and MKB code move
        /// across so those states survive the swap.
        /// </summary>
        private void ReplaceGhostExt(VoiceExtn updated, VoiceExtn ACDRecordExt)
        {
            bool isMKB = false;
            bool isReseize = false;
            MKBCode lastMKBCode = null;
            bool shouldCopyExtSpecificDevie = false;

            //Replace extn specific device credited so far to avoid duplicates and missing device Usage reports
            if(m_AssocExtn != null  && m_AssocExtn.ID == Extn.GHOST_ID)
            {
                if(updated.ID != Extn.GHOST_ID)
                {
                    isMKB = m_AssocExtn.IsMKB;
                    isReseize = m_AssocExtn.IsReseizetimer;
                    lastMKBCode = m_AssocExtn.MKBCode;

                    shouldCopyExtSpecificDevie = true;
                }
            }

            // update the current cached extension
            m_AssocExtn = ACDRecordExt;

            if (shouldCopyExtSpecificDevie)
            {
                m_AssocExtn.IsMKB = isMKB;
                m_AssocExtn.IsReseizetimer = isReseize;
                m_AssocExtn.MKBCode = lastMKBCode;
            }
        }

        /// <summary>
        /// Marks the agent in service when the function code says so; it never sets InService to
        /// false.
        /// </summary>
        private void UpdateInServiceStateWithAcd(IACDFunctionCode acdFunctionCode)
        {
            if (acdFunctionCode.IndicatesAgentInService)
            {
                AgentNow.InService = true;
            }
        }

        /// <summary>
        /// Every record is credited to the interval data first, and a change event fires only when
        /// an interval comes back. Records that do not cast to SMDR stop after that step.
        /// </summary>
        protected void CreditSMDR(IRecord record)
        {
            VoiceAgentInterval interval = AgentByPeriod.CreditInterval(record);
            if (interval != null)
                FireAgentByPeriodChangedEvent(interval);

            //IMPORTANT NOTE: Do not credit ShiftStats with record if it is 
            //Classification Code. It needs be credited separately by calling ShiftStats.CreditClassificationCode 
            //see issue 1885
            ISMDRRecord smdr = RecordHelper.SMDRCast(record);
            if (smdr == null)
                return;

            ShiftStats.CreditSMDR(smdr);

            // Account codes are credited when the transfer setting is on or when the SMDR record
            // itself decides for this agent.
            if (Device.CreditAsAccountCode(smdr))
            {
                //Per ticket 2248845, calltransferaccountcode must be credited to agent 
                //even if calltransferaccountcode is already in the list of accountcode.
                if (StatisticGlobal.Settings.CreditAccountCodeByAgentWhenCallTransferedWithAccountCode || smdr.CreditAccountCode(this))
                {
                    DeviceByDeviceMgr.Credit(smdr.AccountCode, record);
                }
            }

            // Digits-dialed queues are credited per device no matter how the account code was
            // handled.
            if (smdr.DigitsDialedQueue != null)
            {
                DeviceByDeviceMgr.Credit(smdr.DigitsDialedQueue, record);
            }
        }

        /// <summary>
        /// Interval data always gets the record. Device-by-device classification counts are
        /// credited only when the record names this agent.
        /// </summary>
        private void CreditClassificationCode(IRecord record)
        {
            AgentByPeriod.CreditInterval(record);

            ClassificationCodeRecord ccRecord = record as ClassificationCodeRecord;
            if (ccRecord == null)
                return;

            if (ccRecord.Agent != null && ccRecord.Agent.ID == ID)
            {
                DeviceByDeviceMgr.Credit(ccRecord.ClassificationCode, record);
            }
        }

        /// <summary>
        /// Null when there is no extension or its queue is not a VoiceQueue.
        /// </summary>
        protected VoiceQueue GetAssocQueue()
        {
            if (m_AssocExtn != null)
                return m_AssocExtn.AssocQueue as VoiceQueue;

            return null;
        }

        /// <summary>
        /// Updates the duration of the shift day totals from an Rtcallcomplete record
        /// </summary>
        /// <param name="smdr">The SMDR record.</param>
        /// <param name="tryOutboundFirst">if set to <c>true</c> [try outbound first].</param>
        internal void UpdateDurationFromACDRTCallComplete(ISMDRRecord smdr, bool tryOutboundFirst = false)
        {
            // Nothing is updated when the shift-day totals are not voice totals.
            VoiceAgentShiftDayTotals vastd = ShiftStats.ShiftDayTotals as VoiceAgentShiftDayTotals;

            if (vastd != null)
                vastd.UpdateDurationFromACDRTCallComplete(smdr, tryOutboundFirst);
        }

        /// <summary>
        /// With no extension, the given time is returned unchanged as the last ACD idle time.
        /// </summary>
        public override DateTime GetLastACDIdleTime(DateTime time)
        {
            if (m_AssocExtn == null)
                return time;

            return m_AssocExtn.GetLastACDIdleTime(time);
        }
    }
}

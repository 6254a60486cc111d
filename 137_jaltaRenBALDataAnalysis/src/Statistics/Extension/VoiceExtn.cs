/*
 * Tracks one voice extension's live state and statistics. ACD and SMDR records arrive through
 * CreditDevice(IRecord) and call-control events through CreditDevice(BaseEvent); both become
 * changes on the per-line LineInfo objects in Lines and on the DND, MKB, worktimer and
 * reseize-timer flags. GetOverridingState works out the reported state on demand: a busy line wins
 * over DND, then MKB, then availability. Flag changes sit between OnExtnStateChanging, which lets
 * the agent see the old state, and OnExtnStateChanged, which credits the new one. AssocAgent,
 * AssocQueue and the pending MKB/DND request codes are shared by every path, so crediting order
 * decides which queue and reason code a state gets.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using System.Linq;
using System.Configuration;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{

    /// <summary>
    /// Voice-specific extension device. It keeps one LineInfo per line number plus extension-wide
    /// flags, and it links the extension to the agent logged in on it, to the queue of the current
    /// call, and to the ring groups and queue groups it belongs to.
    /// </summary>
    public class VoiceExtn : Extn
    {
        /// <summary>
        /// Set in EnterClassificationCode for any accepted code other than the default
        /// non-compliance code. It is cleared by Login when no agent is logged in, by the
        /// three-argument Idle when no software worktimer is running, and by both RemoveWorktimer
        /// overloads and RemoveOldPFWorktimer. SetMKB reads it through
        /// ClassificationCodeReceivedSinceLastIdle to decide whether a running software worktimer
        /// may be cancelled.
        /// </summary>
        protected bool m_ClassCodeReceivedSinceLastIdle = false;
        /// <summary>
        /// Copied from the associated VoiceQueue's IsClassificationCodeMandatory each time
        /// SetWorktimer runs. Only the two-argument RemoveWorktimer clears it. While it is true and
        /// no code has been received, SetMKB leaves the software worktimer in place.
        /// </summary>
        protected bool m_IsClassificationCodeRequired = false;

        /// <summary>
        /// Raised by FireClassificationCodeEnteredEvent with the active media time, or with
        /// DateTime.Now when there is no statistic manager yet.
        /// </summary>
        public event ClassificationCodeEntered OnClassificationCodeEntered;
        /// <summary>
        /// Raised at the end of every SetDND call (with true) and every RemoveDND call (with
        /// false), even when no state change was credited.
        /// </summary>
        public event VoiceExtnIsDNDChanged OnVoiceExtnIsDNDChanged;

        /// <summary>
        /// Seconds allowed between the time a queue was set from a MiTAI event and a later ACD
        /// ringing record before ShouldUseQueueFromAcdRecord prefers the record's queue. It is
        /// static, so one value serves every extension.
        /// </summary>
        private static int m_mitaiTimeDifferenceThreshold = 3;
        /// <summary>
        /// Window in seconds after m_worktimerStart in which a set-MKB record with code ID "0"
        /// counts as a duplicate of the old-style software worktimer that was just started.
        /// </summary>
        private static int m_duplicateSetMakeBusyEventThresholdInSeconds = 2;

        /// <summary>
        /// Seconds within which a set-MKB record with code ID "0" is treated as the follow-up to a
        /// pending software-worktimer MKB request. It is read through PFWKTRequestTimeout by
        /// IsSetMakeBusyEvent and IsSetOldPFWorktimerEvent.
        /// </summary>
        protected static int pfwktRequestTimeout = 15;

        // true if the call was distributed
        public bool CallDistributed { get; set; }

        /// <summary>
        /// Set when a Recall-cause CallReceivedEvent arrives. Only the public setter clears it.
        /// </summary>
        private bool m_IsAgentShiftRecallReceived = false;
        /// <summary>
        /// Set when a silent-monitor call is delivered to this extension, and reset at the end of
        /// every CreditCallClearedEvent. When it is false and the extension was listening, clearing
        /// the call marks the monitored call's help request as ended.
        /// </summary>
        private bool mIsCoaching = false;
        /// <summary>
        /// Keyed by QueueGrp.MakeKey(). AddQueueGroup ignores a duplicate key, and Load empties the
        /// dictionary before the base load.
        /// </summary>
        public Dictionary<string, QueueGrp> QueueGroups { get; protected set; }
        /// <summary>
        /// A non-empty dictionary makes IsRingGroupExtn true whenever no configured agent is logged
        /// in. That in turn switches the extension to event-based crediting.
        /// </summary>
        protected Dictionary<string, RingGroup> mRingGroups = null;
        public Dictionary<int, LineInfo> Lines { get; private set; }
        protected ExtensionPresenceData mExtnPresenceData = null;
        /// <summary>
        /// True after UpdateAssociatedQueueBasedOnMitai sets AssocQueue from a call event, and
        /// false again once CreditACD takes the queue from an ACD record. While it is true, SMDR
        /// records cannot replace the queue, and ACD records replace it only under the rules in
        /// ShouldUseQueueFromAcdRecord.
        /// </summary>
        public bool IsQueueLoadedFromMitaiForThisCall { get; protected set; }

        /// <summary>
        /// Old-style software worktimer: set by SetOldPFWorktimer, cleared by RemoveOldPFWorktimer.
        /// While it is set, the two-argument RemoveWorktimer and MKB-removal records are ignored.
        /// </summary>
        protected bool m_IsOldPFWorkTimer = false;
        /// <summary>
        /// Software worktimer started through SetWorktimer when an ACD line was found. It is
        /// cleared by both RemoveWorktimer overloads. While set, it makes the extension unavailable
        /// to queues and blocks MKB removal from records.
        /// </summary>
        protected bool m_IsPFWorktimer = false;
        /// <summary>
        /// Start of the old-style software worktimer. IsDuplicateSetMakeBusyEvent compares it by
        /// time of day only, so the date part is ignored.
        /// </summary>
        private DateTime m_worktimerStart;
        private DateTime m_PFWorktimerStartTime = DateTime.MinValue;

        /// <summary>
        /// Backing store for TransferredToQueue. A non-null value is all that IsBeingTransferredTo
        /// checks.
        /// </summary>
        private Queue m_TransferredToQueue = null;

        /// <summary>
        /// The checks run cheapest first and any failure returns false. Extension flags come first,
        /// then a ring-group extension that is out of service, then any configured logged-in agent
        /// (the extension is offered to a queue only as an agent-less device), and last the derived
        /// state. Example: a ring-group member that is in service, with idle lines and no DND or
        /// MKB, derives Available and returns true.
        /// </summary>
        public bool IsAvailableToQueue
        {
            get
            {
                if (IsDND || IsMKB || IsPFWorktimer)
                {
                    return false;
                }

                if (IsRingGroupExtn && !this.InService)
                {
                    return false;
                }

                if (HasConfiguredAgentLoggedIn)
                {
                    return false;
                }

                // The derived state also covers busy lines and the case where neither service nor
                // an agent applies (Not_Monitored), which the flag checks above cannot see.
                AgentStates state = GetOverridingState();

                if (state == AgentStates.Not_Monitored ||
                    state == AgentStates.DND ||
                    state == AgentStates.NonCompliance ||
                    state == AgentStates.MKB)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Seconds; set to 60 in the constructor and replaced from the node row in Load. In the
        /// branch where Load finds no node row, the previous value is kept.
        /// </summary>
        public int AgentRingingStateTime { get; set; }

        /// <summary>
        /// When true, GetCreateLine never creates a line above 0 and idles any such line that
        /// already exists, so secondary-line activity does not move the extension's state.
        /// </summary>
        public bool IgnoreSecondaryLines { get; set; }
        /// <summary>
        /// The audit durations come from optional lookup rows and are 0 when a row is missing. Of
        /// the three, only AuditPrimeLineTimeSecs is read here, in IsExtensionStateDurationValid.
        /// </summary>
        public int AuditPrimeLineTimeSecs { get; set; }
        public int AuditHoldTimeSecs { get; set; }
        public int AuditSecondaryLineTimeSecs { get; set; }

        /// <summary>
        /// Not_Recorded marks "nothing saved". A conference-cause CallOriginatedEvent stores the
        /// state here, CreditCallRetrievedEvent restores it through SetState, and Idle(DateTime,
        /// LineInfo) resets it.
        /// </summary>
        protected AgentStates PreConferenceCallState { get; set; } = AgentStates.Not_Recorded;

        /// <summary>
        /// A configured agent logged in on the extension turns off ring-group behaviour even if
        /// ring groups are loaded, so agent crediting then comes from ACD records.
        /// </summary>
        public bool IsRingGroupExtn
        {
            get
            {
                return (RingGroups.Count > 0 && !HasConfiguredAgentLoggedIn);
            }
        }

        /// <summary>
        /// Ring-group extensions are credited from call-control events (RingingACD from
        /// CallReceivedEvent and so on) rather than from ACD records.
        /// </summary>
        public override bool IsCredittingEventBased
        {
            get
            {
                return this.IsRingGroupExtn;
            }
        }

        /// <summary>
        /// Set on a Recall-cause CallReceivedEvent. It is cleared after every CallEstablishedEvent
        /// and by AnswerACD(BaseEvent, ...) unless that method returns early for an ignored pickup.
        /// </summary>
        public bool IsMiTAIRecallReceived
        {
            get;
            private set;
        }

        /// <summary>
        /// Cleared by the line-number RingingACD overload each time an ACD ringing record arrives.
        /// Elsewhere only the public setter changes it.
        /// </summary>
        public bool IsRecallReceived
        {
            get;
            set;
        }

        /// <summary>
        /// Set by a TransferRecallNoAnswer CallReceivedEvent and cleared alongside
        /// IsMiTAIRecallReceived. While it is set, a ring-group AnsweredInvoked is credited as
        /// non-ACD, and on the node type checked in RetrieveHold it is passed down to the line.
        /// </summary>
        public bool IsTransferRecallNoAnswerReceived
        {
            get;
            set;
        }

        /// <summary>
        /// True from SetReseizetimer until CancelReseizetimer. While it is true, RemoveMKB puts the
        /// reseize-timer MKB back at once.
        /// </summary>
        public bool IsReseizetimer { get; set; }

        /// <summary>
        /// Set when the reseize timer starts and reset to MinValue by CancelReseizetimer and Init.
        /// </summary>
        private DateTime m_ReseizetimerStart = DateTime.MinValue;

        /// <summary>
        /// Set in SetMKB when a different, non-reseize code replaces an active reseize-timer MKB.
        /// RemoveMKB passes its negation as pegCount, so the reseize MKB put back afterwards is not
        /// counted again.
        /// </summary>
        private bool m_IsReseizetimerCovered = false;

        /// <summary>
        /// Each agent is both key and value. CreditACD adds agents from ACD records, and
        /// ACDDateChanged removes the ones no longer logged in on this extension. GetAssocAgent and
        /// HaveAgentsLoggedIn read this set, not AssocAgent.
        /// </summary>
        private Dictionary<VoiceAgent, VoiceAgent> m_AgentsLoggedInToExtn = new Dictionary<VoiceAgent, VoiceAgent>();

        /// <summary>
        /// Set by Login(time, agent) and by agent-bearing ACD records. It is cleared by PBX records
        /// that carry no agent (unless a logout is pending), by ResetStats, and by ACDDateChanged
        /// when the agent is no longer logged in here.
        /// </summary>
        public virtual VoiceAgent AssocAgent { get; set; }
        /// <summary>
        /// The queue the current call is credited to. It is cleared at Login, Logout and
        /// ResetStats, and set from ACD records, MiTAI call events, SMDR dialed-digit queues or the
        /// call-id linker.
        /// </summary>
        public virtual Queue AssocQueue { get; set; }

        public bool IsBeingTransferredTo
        {
            get
            {
                return m_TransferredToQueue != null;
            }
        }

        public Queue TransferredToQueue
        {
            get
            {
                return m_TransferredToQueue;
            }
            set
            {
                m_TransferredToQueue = value;
            }
        }

        public bool HasReceivedACD { get; private set; }

        /// <summary>
        /// Internal or External, taken from the last SMDR record. OnWorktimerStateChanged credits
        /// worktimer intervals with this domain.
        /// </summary>
        private CallDomain m_LastAcdCallDomain = CallDomain.Internal;

        /// <summary>
        /// Last time the extension returned to idle from ACD work. Idle, StopRingingACD,
        /// HoldAbandoned on an ACD line, worktimer removal, the DND/MKB removals and Login set it,
        /// and GetLastACDIdleTime seeds it on first read.
        /// </summary>
        private DateTime m_LastACDIdleTime = DateTime.MinValue;

        public static int MitaiTimeDifferenceThreshold
        {
            // A static threshold shared by every extension. A change affects all later
            // ringing-record comparisons.
            get { return VoiceExtn.m_mitaiTimeDifferenceThreshold; }
            set { VoiceExtn.m_mitaiTimeDifferenceThreshold = value; }
        }

        public bool IsOldPFWorkTimer
        {
            get { return m_IsOldPFWorkTimer; }
        }

        public bool IsPFWorktimer
        {
            get { return m_IsPFWorktimer; }
        }

        /// <summary>
        /// Taken from the first line flagged IsUnderlyingWorktimer, or DateTime.MinValue when no
        /// line has a worktimer underneath.
        /// </summary>
        public override DateTime WorktimerStartTime
        {
            get
            {
                LineInfo workTimerLine = GetWorktimerLine();
                if (workTimerLine == null)
                    return DateTime.MinValue;

                return workTimerLine.WorktimerStartTime;
            }
        }

        public override bool HasConfiguredAgentLoggedIn
        {
            // Agents created from the stream never count. The agent must also currently be logged
            // in, so a pending logout still counts until LoggedIn turns false.
            get { return (AssocAgent != null && !AssocAgent.IsCreatedFromStream && AssocAgent.LoggedIn); }
        }

        public bool HaveAgentsLoggedIn
        {
            // Counts entries in the association set, whatever their LoggedIn state. A stale entry
            // therefore keeps this true until ACDDateChanged prunes it.
            get { return m_AgentsLoggedInToExtn.Count > 0; }
        }

        /// <summary>
        /// Updated by each RingingACD or RingingNonACD that has a line, and by SetMitaiTime, which
        /// ignores DateTime.MinValue.
        /// </summary>
        public DateTime MitaiTime { get; protected set; }

        public AgentStates PreviousState
        {
            get { return this.ExtensionNow.PreviousState; }
        }

        /// <summary>
        /// Unknown until an answer, outbound call or SMDR record classifies the last call.
        /// CheckAndResetLastAcdCallType sets it back to Unknown when an answer starts from
        /// Available, DND or MKB.
        /// </summary>
        private AcdCallType m_lastAcdCallType = AcdCallType.Unknown;
        /// <summary>
        /// The active media's date combined with the time of day of the MiTAI event.
        /// ShouldUseQueueFromAcdRecord compares it with a ringing record's ACD time.
        /// </summary>
        protected DateTime AssocQueueLoadedFromMitaiTime;

        public Dictionary<string, RingGroup> RingGroups
        {
            get
            {
                // Returns the live dictionary itself, which is why Load and AddRingGroup can
                // change it through this property.
                return this.mRingGroups;
            }
        }

        public bool IsAgentShiftRecallReceived
        {
            get { return m_IsAgentShiftRecallReceived; }
            set { m_IsAgentShiftRecallReceived = value; }
        }

        public ExtensionPresenceData ExtnPresenceData
        {
            get
            {
                return mExtnPresenceData;
            }

            protected set
            {
                mExtnPresenceData = value;
            }
        }

        /// <summary>
        /// Last media server set through ActiveMedia. Null means the primary MediaServer is active.
        /// </summary>
        private MediaServer mActiveMedia = null;
        /// <summary>
        /// The getter prefers the media of a logged-in agent whose AssocExtn is this very object.
        /// The setter raises the resiliency alarm on the primary media when moving away from it and
        /// clears the alarm when returning, but only for a resilient extension with a secondary
        /// server and a real change.
        /// </summary>
        public MediaServer ActiveMedia
        {
            get
            {
                if (AssocAgent != null && AssocAgent.LoggedIn && ReferenceEquals(AssocAgent.AssocExtn, this))
                {
                    return AssocAgent.ActiveMedia;
                }

                return mActiveMedia ?? MediaServer;
            }
            set
            {

                MediaServer tempActiveMedia = value;

                try
                {
                    // The old value is compared before it is overwritten, so setting the same
                    // server twice raises or clears nothing.
                    if (!ReferenceEquals(mActiveMedia, tempActiveMedia) && IsResilient && SecondaryMediaServer != null)
                    {
                        if (!ReferenceEquals(MediaServer, tempActiveMedia))
                        {
                            if (MediaServer is VoiceMediaServer)
                                (MediaServer as VoiceMediaServer).RaiseResiliencyInEffectAlarm(ID);
                        }
                        else
                        {
                            if (MediaServer is VoiceMediaServer)
                                (MediaServer as VoiceMediaServer).ClearResiliencyInEffectAlarm(ID);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.ERROR, "Failed to set the \"ActiveMedia\" : {0}", e.ToString());
                }

                // Runs after the try block, so the new media is stored even when the alarm call
                // threw and was logged.
                mActiveMedia = tempActiveMedia;
            }
        }

        public bool IsOnSecondaryMedia
        {
            get
            {
                // Compares the stored field, not the getter, so an agent's media has no effect
                // here. A never-set field (null) reads as false.
                return IsResilient && SecondaryMediaServer != null && ReferenceEquals(mActiveMedia, SecondaryMediaServer);
            }
        }

        /// <summary>
        /// Set true by a silent-monitor CallReceivedEvent and false by every other
        /// CallReceivedEvent and by CreditCallClearedEvent.
        /// </summary>
        public bool IsListening { get; private set; } = false;
        /// <summary>
        /// The base constructor runs first. The group dictionaries and presence data are built
        /// before Init, which then creates the lines, interval data and now-data and subscribes to
        /// worktimer changes.
        /// </summary>
        public VoiceExtn(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            IsRecallReceived = false;
            IsMiTAIRecallReceived = false;
            IsTransferRecallNoAnswerReceived = false;
            this.QueueGroups = new Dictionary<string, QueueGrp>();
            this.mRingGroups = new Dictionary<string, RingGroup>();
            this.mExtnPresenceData = new ExtensionPresenceData(this);
            this.AgentRingingStateTime = 60;
            Init(deviceMgr, pKey);
        }

        /// <summary>
        /// Empties the group dictionaries, which other loaders refill through AddQueueGroup and
        /// AddRingGroup, and then reads this extension's per-node settings before the base load
        /// runs.
        /// </summary>
        public override Boolean Load()
        {
            QueueGroups.Clear();
            RingGroups.Clear();

            jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow node = null;

            // DataTable.Select with a filter string, which matches rows whose NodeID equals the
            // media server's ID. Only the first match is used.
            var nodeInfo = Global.YoursiteDS.tblEnterpriseConfig_Node.Select(string.Format("NodeID = {0}", MediaServer.ID));

            if (nodeInfo != null && nodeInfo.Any())
                node = (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow)nodeInfo[0];

            if (node != null)
            {
                IgnoreSecondaryLines = node.IgnoreAllAgentSecondaryLines;
                AgentRingingStateTime = node.AgentRingingStateTime;

                // Each audit duration comes from a related lookup row. The ?. and ?? 0 turn a
                // missing row into a duration of 0.
                AuditPrimeLineTimeSecs = node.tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint?.ValueSeconds ?? 0;
                AuditHoldTimeSecs = node.tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint?.ValueSeconds ?? 0;
                AuditSecondaryLineTimeSecs = node.tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint?.ValueSeconds ?? 0;
            }
            else
            {
                Logger.Log(Level.ERROR, "Couldn't Find Media Server({0}) Row for extn {1}", MediaServer, ID);
                IgnoreSecondaryLines = false;
                AuditPrimeLineTimeSecs = 0;
                AuditHoldTimeSecs = 0;
                AuditSecondaryLineTimeSecs = 0;
            }

            // Called last, so the base load already sees the node-derived settings.
            return base.Load();
        }

        public override AgentStates GetOverridingState()
        {
            AgentStates overridingState = AgentStates.Not_Monitored;
            LineInfo line = GetOverridingLine();

            if (line != null && !line.IsIdle)
            {
                overridingState = LineStateHelper.GetAgentStateForLineState(line.CurrentLineState);
            }
            else if (IsDND)
            {
                overridingState = AgentStates.DND;
            }
            else if (IsMKB)
            {
                overridingState = AgentStates.MKB;
            }
            else if (InService || HasConfiguredAgentLoggedIn)
            {
                overridingState = AgentStates.Available;
            }
            return overridingState;
        }

        public LineInfo GetOverridingLine()
        {
            LineInfo overridingLine = Lines.ContainsKey(0) ? Lines[0] : null;

            if (overridingLine == null)
            {
                if (this.IsRingGroupExtn || !HasReceivedACD)
                {
                    overridingLine = GetCreateLine(0);
                }
            }

            if (overridingLine == null || (!LineStateHelper.IsTalkState(overridingLine.CurrentLineState) &&
                !LineStateHelper.IsHoldState(overridingLine.CurrentLineState) && !LineStateHelper.IsRinging(overridingLine.CurrentLineState)))
            {
                foreach (LineInfo line in Lines.Values)
                {
                    if (overridingLine == null)
                    {
                        overridingLine = line;
                    }
                    else
                    {
                        if (line.CurrentLineState != LineStates.Not_Monitored)
                        {
                            if (overridingLine.LineNumber == 0)
                            {
                                overridingLine = line;
                            }
                            else if (overridingLine.CurrentLineState > line.CurrentLineState)
                            {
                                overridingLine = line;
                            }
                            else if (overridingLine.CurrentLineState == LineStates.Not_Monitored)
                            {
                                overridingLine = line;
                            }
                            else if (overridingLine.CurrentLineState == line.CurrentLineState && overridingLine.LineNumber > line.LineNumber)
                            {
                                overridingLine = line;
                            }
                        }
                    }
                }
            }

            return overridingLine;
        }

        /// <summary>
        /// Every line is cleared and then reset. Lines whose activity falls inside
        /// clearThresholdSecs may be kept, per LineInfo.ClearLine; forceClear is passed through
        /// unchanged.
        /// </summary>
        public void ClearLines(DateTime time, bool forceClear, int clearThresholdSecs = 0)
        {
            foreach (LineInfo line in this.Lines.Values)
            {
                line.ClearLine(time, forceClear, clearThresholdSecs);
                line.ResetLine(time);
            }
        }

        public virtual void AddQueueGroup(QueueGrp queueGrp)
        {
            // The key comes from the group itself, so adding the same group twice is a no-op.
            string key = queueGrp.MakeKey();
            if (!QueueGroups.ContainsKey(key))
            {
                QueueGroups.Add(key, queueGrp);
            }
        }

        /// <summary>
        /// Sets the agent before the one-argument Login runs, because that method branches on
        /// AssocAgent.LoggedIn.
        /// </summary>
        public void Login(DateTime time, VoiceAgent agent)
        {
            AssocAgent = agent;
            Login(time);
        }

        /// <summary>
        /// Puts the extension in a clean logged-in baseline: DND and MKB removed, the queue dropped
        /// and the current state credited. It also stamps the last ACD idle time.
        /// </summary>
        public void Login(DateTime time)
        {
            m_LastACDIdleTime = time;
            // The pre-login state is captured only if no agent in the association set is logged in
            // yet, so a repeated login does not overwrite it.
            if (!IsLoggedIn(time))
            {
                this.ExtnStateBeforeLogIn = this.GetOverridingState();
            }

            AssocQueue = null;

            // With a logged-in agent, lines are cleared using the login threshold so stale call
            // states do not carry into the session. The agent-less branch only restamps line state
            // times and also resets the classification-code flag.
            if (AssocAgent != null && AssocAgent.LoggedIn)
            {
                RemoveDND(time);
                RemoveMKB(time);
                ClearLines(time, false, GlobalStats.StatisticGlobal.Settings.LoginClearLinesThreshold);

                this.ExtensionNow.CreditState(this.GetOverridingState(), time, AgentStates.Unknown);
                this.ExtensionNow.Dirty = true;
            }
            else
            {
                SetLineStateTimes(time);
                RemoveDND(time);
                RemoveMKB(time);
                this.ExtensionNow.CreditState(this.GetOverridingState(), time, AgentStates.Unknown);
                m_ClassCodeReceivedSinceLastIdle = false;
            }
        }

        /// <summary>
        /// Removes DND and MKB first with the logout flag, so the agent callbacks can tell a logout
        /// from a normal change. Next comes the worktimer, then an ACD ringing is stopped while
        /// AssocQueue is still set, and only then are lines cleared and the queue dropped.
        /// </summary>
        public void Logout(DateTime time)
        {
            RemoveDND(time, true);
            RemoveMKB(time, true);
            RemoveWorktimer(time);
            if (GetOverridingState() == AgentStates.Ringing)
            {
                StopRingingACD(time, AssocQueue, GetOverridingLine().LineNumber);
            }

            // Lines are kept when the agent's logout is still pending, so an active call keeps
            // being credited until it ends.
            if (AssocAgent != null && !AssocAgent.HasPendingLogout)
            {
                ClearLines(time, false, GlobalStats.StatisticGlobal.Settings.LogoutClearLinesThreshold);
            }

            this.ExtensionNow.Dirty = true;
            AssocQueue = null;
        }

        /// <summary>
        /// Lines that are not VoiceLineInfo are skipped.
        /// </summary>
        public void AuditLines()
        {
            foreach (VoiceLineInfo line in Lines.Values.OfType<VoiceLineInfo>())
            {
                line.AuditLine();
            }

            return;
        }

        /// <summary>
        /// Check if the agent extensions state is valid based on audit time or not.
        /// E.g. if an agent is in talk state for 3 hours with audit time set to 2 hours, then the state is invalid- means the agent is not really working on the call.
        /// </summary>
        /// <returns></returns>
        public bool IsExtensionStateDurationValid()
        {
            // Without a statistic manager there is no clock to judge against, so the state is
            // accepted.
            if (this.StatisticManager == null)
            {
                return true;
            }

            AgentStates eventState = ExtensionNow.EventState;
            TimeSpan timeInState = ExtensionNow.TimeInState;
            // Available, NotLoggedOut and Not_Monitored can last any length of time, and a zero or
            // negative duration has nothing to audit.
            if (eventState == AgentStates.Available || eventState == AgentStates.NotLoggedOut || eventState == AgentStates.Not_Monitored || timeInState.TotalSeconds <= 0)
            {
                return true;
            }

            // Every other state is measured against the primary-line audit time. With no audit row
            // that time is 0, so, for example, 5 seconds in a talk state already returns false.
            if (timeInState.TotalSeconds > this.AuditPrimeLineTimeSecs)
            {
                if (Logger.ShouldLog(Level.INFO))
                {
                    Logger.Log(Level.INFO, "VoiceExtn - IsExtensionStateDurationValid - Extn {0} state audited and expired at {1}, state is {2}, duration {3}", this.ID, this.GetActiveAgentMediaTime(), eventState, timeInState);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing if the timer is already running. Otherwise it records the start and applies
        /// the reseize-timer MKB unless one is already in force. The ringing check stops only the
        /// first ringing line it finds.
        /// </summary>
        public void SetReseizetimer(DateTime time, Boolean pegCount = true)
        {
            //.  if the reseize timer is already set, exit.
            if (IsReseizetimer)
            {
                return;
            }

            //.  get the reseize timer code.
            MKBCode reseizeTimer = DeviceManager.GetMKBCode(MKBCode.EHDAReseizeTimerCode, MediaServer.FKSite);

            //. set flag
            IsReseizetimer = true;
            m_ReseizetimerStart = time;

            //.  if we're not already in MKB or we are in MKB but it's not a reseize timer code
            if (!IsMKB || (MKBCode != null && MKBCode.IsReseizeTimerCode == false))
            {
                //.  if agent in ringing state, stop ringing
                foreach (LineInfo line in this.Lines.Values)
                {
                    if (line.IsRinging)
                    {
                        line.StopRingingACD(time, line.AssociatedQueue);
                        break;
                    }
                }

                SetMKB(time, reseizeTimer, pegCount);
            }
        }

        /// <summary>
        /// Clears all reseize-timer state. MKB is removed only while the reseize code is still the
        /// active one, so an MKB later set under another code stays in force.
        /// </summary>
        public void CancelReseizetimer(DateTime time)
        {
            //.  if we aren't in reseize timer, exit
            if (!IsReseizetimer)
            {
                return;
            }

            //. set flags
            IsReseizetimer = false;
            m_IsReseizetimerCovered = false;
            m_ReseizetimerStart = DateTime.MinValue;

            //. remove state if reseize timer code is still in effect.
            if (IsMKB && MKBCode != null && MKBCode.IsReseizeTimerCode)
            {
                RemoveMKB(time);
            }
        }

        /// <summary>
        /// The base class decides whether the record applies at all. After that, exactly one typed
        /// handler runs. Unknown record types are only logged and still return true.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (!base.CreditDevice(record))
            {
                return false;
            }

            if (record.IsACD())
            {
                CreditACD((IACDRecord)record);
            }
            else if (record.IsSMDR())
            {
                CreditSMDR(record);
            }
            else if (record is ClassificationCodeRecord)
            {
                CreditClassificationCode(record);
            }
            else
            {
                if (Logger.ShouldLog(Level.WARN))
                {
                    Logger.Log(Level.WARN, "Unknown Record Type: " + record.RecordType.ToString());
                }
            }

            return true;
        }

        /// <summary>
        /// Outside test mode, the code is dropped for an extension that is not costed, or one with
        /// agents associated when the licence lacks the starter pack. The interval is credited
        /// before the per-code device data.
        /// </summary>
        private void CreditClassificationCode(IRecord record)
        {
            if (!Global.IsTestMode)
            {
                if (!IsCosted)
                {
                    return;
                }

                if (HaveAgentsLoggedIn && Global.License.HasCCStarterPack == false)
                {
                    return;
                }
            }

            // This also rejects a null record, because the is-test is false for null.
            if (!(record is ClassificationCodeRecord))
            {
                if (Logger.ShouldLog(Level.WARN))
                {
                    Logger.Log(Level.WARN, "null record passed");
                }
                return;
            }

            // A non-null interval means the record moved crediting into a period that listeners
            // must hear about.
            ExtnInterval interval = (ExtnInterval)IntervalData.CreditInterval(record);
            if (interval != null)
            {
                FireByPeriodChangedEvent(interval);
            }

            DeviceByDeviceData.Credit(((ClassificationCodeRecord)record).ClassificationCode, record);
        }

        /// <summary>
        /// Records the latest global call id first, so ExtnStateChanged and other later steps see
        /// the call of this event. It then sends the event to its handler and finally forwards
        /// call-control events to the associated agent. It always returns true.
        /// </summary>
        public virtual bool CreditDevice(BaseEvent evt)
        {
            if (evt is CallEvent && ((CallEvent)evt).GlobalCallId != null)
            {
                LastGlobalCallId = ((CallEvent)evt).GlobalCallId;
            }

            switch (evt.EventType)
            {
                case EventType.CallOriginatedEvent:
                    {
                        CreditCallOriginatedEvent(evt);
                        break;
                    };
                case EventType.CallQueuedEvent:
                    {
                        CreditCallQueuedEvent(evt);
                        break;
                    };
                case EventType.CallDeliveredEvent:
                    {
                        CreditCallDeliveredEvent(evt);
                        break;
                    };
                case EventType.CallConferencedEvent:
                    {
                        CreditCallConferencedEvent(evt);
                        break;
                    };
                case EventType.CallHeldEvent:
                    {
                        //.  set held time even if the phone is on-hook.
                        LineInfo line = GetOverridingLine();
                        if (line != null)
                        {
                            this.Hold(evt.EventTime, line);
                        }

                        break;
                    };
                case EventType.InServiceEvent:
                case EventType.OutOfServiceEvent:
                case EventType.MonitorSetEvent:
                    {
                        CreditInServiceEvent(evt);
                        break;
                    }

                case EventType.CallReceivedEvent:
                    {
                        CreditCallReceivedEvent(evt as CallReceivedEvent);
                        break;
                    }
                case EventType.CallRetrievedEvent:
                    {
                        CreditCallRetrievedEvent(evt as CallRetrievedEvent);
                        break;
                    }
                case EventType.CallEstablishedEvent:
                    {
                        CreditCallEstablishedEvent(evt as CallEstablishedEvent);
                        break;
                    }
                case EventType.CallTransferredEvent:
                    {
                        CreditCallTransferredEvent(evt as CallTransferredEvent);
                        break;
                    }
                // Only DND feature events in the Active or Confirmed state are handled. HotDesking
                // activate-feature events are not, even though IsValidHotDeskEvent would accept
                // them, because that check only runs for HotDeskEvent.
                case EventType.ActivateFeatureEvent:
                    {
                        ActivateFeatureEvent activateFeatureEvent = (ActivateFeatureEvent)evt;
                        if (activateFeatureEvent.FeatureType == ActivateFeatureType.DNDFeature)
                        {
                            if (activateFeatureEvent.State == FeatureState.Active || activateFeatureEvent.State == FeatureState.Confirmed)
                            {//Changing the DNDCode in case the state is Confirmed For a Agent.
                                CreditActivateFeatureEvent(activateFeatureEvent);
                            }
                        }
                        break;
                    }
                // The event must target this extension's own DN and be of the hot-desk user type
                // before it can change the base extension.
                case EventType.HotDeskEvent:
                    {
                        if (IsValidHotDeskEvent(evt))
                            CreditHotDeskEvent(evt);
                        break;
                    }
                // Presence is processed before the not-present time is updated, because the update
                // reads how many queues the extension is still present in.
                case EventType.GroupPresenceFeatureEvent:
                    {
                        if (Logger.ShouldLog(Level.DEBUG))
                            Logger.Log(Level.DEBUG, "Group presence event received.");
                        ExtnPresenceData.ProcessGroupPresenceEvent(evt as GroupPresenceFeatureEvent);
                        UpdateNotPresentTime(evt as GroupPresenceFeatureEvent);
                        break;
                    }
                case EventType.ResilientDeviceEvent:
                    {
                        ResilientDeviceEvent resilientDeviceEvent = evt as ResilientDeviceEvent;

                        if (resilientDeviceEvent != null)
                        {
                            // Failover points ActiveMedia at the secondary server. The setter
                            // raises the resiliency alarm when the conditions in ActiveMedia hold.
                            if (resilientDeviceEvent.EventCause == ResilientDeviceCause.FailoverToAlternate)
                            {
                                ActiveMedia = this.SecondaryMediaServer;
                                ExtensionNow.Dirty = true;
                            }
                            else if (resilientDeviceEvent.EventCause == ResilientDeviceCause.RecoverFromAlternate)
                            {
                                // Recovery returns to the primary server. A hot-desked user's base
                                // extension is then handed the same event so it is credited as if
                                // logged out.
                                ActiveMedia = MediaServer;
                                if (ExtensionNow.BaseExtension != string.Empty)
                                {
                                    VoiceExtn baseExtn = StatisticManager.GetExtn(MediaServer.ID, ExtensionNow.BaseExtension) as VoiceExtn;

                                    if (baseExtn != null)
                                    {
                                        //. credit base extn base like it was logged out.
                                        baseExtn.CreditDevice(evt);
                                    }
                                }
                                ExtensionNow.Dirty = true;
                            }
                        }

                        break;
                    }
                case EventType.CallClearedEvent:
                    {
                        CreditCallClearedEvent(evt);
                        break;
                    };
                case EventType.CallDivertedEvent:
                    {
                        CreditCallDivertedEvent(evt);
                        break;
                    }
                case EventType.DeviceDroppedEvent:
                    {
                        DeviceDroppedEvent devDroppedEvent = (DeviceDroppedEvent)evt;

                        // A failover reset ends a logout that was waiting for the call to finish.
                        if (devDroppedEvent.EventCause == DeviceDroppedCause.FailOverReset && this.AssocAgent != null && this.AssocAgent.HasPendingLogout)
                        {
                            this.AssocAgent.LogOut(evt.EventTime);
                        }

                        //. set inbox state to original state
                        if (this.AssocAgent != null && this.AssocAgent.Inbox != null)
                        {
                            // The inbox's first item is put back to the state recorded for this
                            // agent when the call started, because the dropped device ends
                            // whatever the call changed.
                            ConvMetadata conv = this.StatisticManager.CallTracking.GetCall(devDroppedEvent.GlobalCallId);
                            if (conv != null)
                            {
                                InboxItemState originalState = conv.GetOriginalInboxState(AssocAgent, devDroppedEvent.GlobalCallId.GlobalCallId);

                                if (this.AssocAgent.Inbox.Items.Any() && this.AssocAgent.Inbox.Items[0].State != originalState)
                                {
                                    if (Logger.ShouldLog(Level.INFO))
                                    {
                                        Logger.Log(Level.INFO, "VoiceExtn::Reverting Inbox State to original from [{0}] to [{1}] Agent [{2}], Extn [{3}]", this.AssocAgent.Inbox.Items[0].State, originalState, this.AssocAgent.ID, this.ID);
                                    }

                                    this.AssocAgent.Inbox.Items[0].State = originalState;
                                }
                            }
                        }

                        // If the agent is still shown on a call and the call has a primary id (a
                        // multi-party call), the overriding line becomes outbound. A two-party
                        // call whose other party dropped is only logged.
                        if (this.AssocAgent != null && this.AssocAgent.Inbox != null && this.AssocAgent.Inbox.GetAgentInboxItemState((CallEvent)evt) == InboxItemState.OnCall)
                        {
                            if (!string.IsNullOrEmpty(devDroppedEvent.GlobalCallId.PrimaryGlobalCallId))
                            {
                                Outbound(evt.EventTime, GetOverridingLine());
                            }

                            else
                            {
                                if (Logger.ShouldLog(Level.WARN))
                                {
                                    Logger.Log(Level.WARN, "VoiceExtn - Not setting Outbound - Agent [{0}] with Extn [{1}] was on a two party call and other party dropped", this.AssocAgent.ID, this.ID);
                                }
                            }

                        }
                        break;
                    }
                // These events are accepted but change nothing on the extension.
                case EventType.DeviceInfo:
                case EventType.MwiOn:
                case EventType.MwiOff:
                case EventType.DirectoryNumberChanged:
                case EventType.AgentLogon:
                case EventType.AgentLogoff:
                case EventType.AgentMakeReady:
                case EventType.AgentNotReady:
                case EventType.AgentSessionEnded:
                case EventType.QueueCallStatistics:
                case EventType.DateTimeChanged:
                case EventType.DiagnosticsComplete:
                case EventType.ControlException:
                    break;
            } //. switch block

            // Hot-desking agents are skipped. The inbox is driven only while the agent is logged
            // in on this extension, and not in on-demand summarize mode. The worktimer call id
            // follows established calls and queue statistics. The raw event is raised to the agent
            // in every case.
            if (AssocAgent != null && !AssocAgent.IsHotdesking && evt is BaseCallControlEvent)
            {
                BaseCallControlEvent ccEvt = (BaseCallControlEvent)evt;
                if (AssocAgent.Inbox != null && AssocAgent.IsLoggedIn(evt.EventTime, this))
                {
                    if (ccEvt.EventType == EventType.CallEstablishedEvent)
                    {
                        AssocAgent.UpdateCurrentWorktimerGcid(ccEvt);
                    }

                    if (!Global.IsOnDemandSummarizeMode)
                    {
                        AssocAgent.Inbox.ProcessMitaiEvents(ccEvt);
                    }

                    if ((ccEvt.EventType == EventType.QueueCallStatistics))
                    {
                        AssocAgent.UpdateCurrentWorktimerGcid(ccEvt);
                    }
                }

                AssocAgent.RaiseAgentMitaiEvent(ccEvt);
            }
            return true;
        }

        /// <summary>
        /// Diverted calls act only when the extension is in CallWait and the divert reports the
        /// idle state. The overriding line is then idled.
        /// </summary>
        private void CreditCallDivertedEvent(BaseEvent evt)
        {
            CallDivertedEvent callDivertedEvent = evt as CallDivertedEvent;
            if (callDivertedEvent == null)
            {
                Logger.Log(Level.ERROR, "Credit call diverted is called but the event is not a call diverted event.");
                return;
            }

            if (GetOverridingState().Equals(AgentStates.CallWait) && callDivertedEvent.EventState.Equals(CallControl.Events.EventState.IdleState))
            {
                //. SR 63025 - diverted calls were getting stuck in CallWait when the caller disconnected while ringing on another extn. setting idle
                this.Idle(callDivertedEvent.EventTime, GetOverridingLine());
            }
        }

        /// <summary>
        /// Takes the ACD clock of the media the extension is really on (the agent's, a secondary,
        /// or the primary), falling back to GetMediaID() when ActiveMedia is null.
        /// </summary>
        public DateTime GetActiveAgentMediaTime()
        {
            string mediaId = GetMediaID();

            MediaServer mediaServer = ActiveMedia;
            if (mediaServer != null)
            {
                mediaId = mediaServer.ID;
            }

            return this.StatisticManager.GetACDTimeByMedia(mediaId);
        }

        /// <summary>
        /// On an ACD date change, open MKB and DND periods are split at midnight, per-device stats
        /// are reset, and agents no longer logged in are dropped. A media-wide force flag splits
        /// periods even when the dates match.
        /// </summary>
        public override void ACDDateChanged()
        {
            DateTime currentDate = GetActiveAgentMediaTime();
            bool forceChangeActiveAgent = ((VoiceMediaServer)this.MediaServer).ForceACDDateChange;

            if (IsMKB)
            {
                // Example: MKB began on day D at 14:00. It is removed at D 23:59:59 and set again
                // at D+1 00:00:00 with pegCount false, so the new day gets the time without a
                // second count. SetMKB keeps the preset MKBStart because it only fills it in when
                // it is MinValue.
                if (MKBStart.Date != currentDate.Date || forceChangeActiveAgent)
                {
                    DateTime time = new DateTime(MKBStart.Year, MKBStart.Month, MKBStart.Day, 23, 59, 59);
                    RemoveMKB(time);
                    MKBStart = time.AddSeconds(1);
                    SetMKB(MKBStart, MKBCode, false);
                }
            }

            if (IsDND)
            {
                if (DNDStart.Date != currentDate.Date || forceChangeActiveAgent)
                {
                    DateTime time = new DateTime(DNDStart.Year, DNDStart.Month, DNDStart.Day, 23, 59, 59);
                    // The code is saved first because RemoveDND sets DNDCode to null at its end.
                    DNDCode dndCode = DNDCode;
                    RemoveDND(time);
                    DNDStart = time.AddSeconds(1);
                    SetDND(DNDStart, dndCode);
                }
            }

            DeviceByDeviceData.ResetStats(currentDate);

            HasReceivedACD = false;

            // Entries are collected in a list and removed afterwards, because changing a
            // Dictionary while enumerating it throws InvalidOperationException.
            List<VoiceAgent> removeAgentsList = new List<VoiceAgent>();

            foreach (KeyValuePair<VoiceAgent, VoiceAgent> kvp in m_AgentsLoggedInToExtn)
            {
                if (kvp.Value != null)
                {
                    if (!kvp.Value.IsLoggedIn(currentDate, this))
                    {
                        removeAgentsList.Add(kvp.Key);
                    }
                }
                else
                {
                    removeAgentsList.Add(kvp.Key);
                }
            }

            foreach (VoiceAgent agent in removeAgentsList)
            {
                m_AgentsLoggedInToExtn.Remove(agent);
            }
            // AssocAgent is dropped separately because it need not be in the association set, for
            // example when it was set through Login(time, agent).
            if (AssocAgent != null && !AssocAgent.IsLoggedIn(currentDate, this))
            {
                AssocAgent = null;
            }

            // The now-data is rolled over after the associations are pruned, and the lines are
            // audited last.
            ExtensionNow.ACDDateChanged();
            AuditDevice();
        }

        /// <summary>
        /// Seeds the value with the caller's time on first use, so later reads never return
        /// MinValue.
        /// </summary>
        internal DateTime GetLastACDIdleTime(DateTime time)
        {
            if (this.m_LastACDIdleTime == DateTime.MinValue)
            {
                this.m_LastACDIdleTime = time;
            }

            return this.m_LastACDIdleTime;
        }

        /// <summary>
        /// MinValue means "no time given" and leaves the last MiTAI time unchanged.
        /// </summary>
        internal void SetMitaiTime(DateTime dateTime)
        {
            if (!dateTime.Equals(DateTime.MinValue))
            {
                this.MitaiTime = dateTime;
            }
        }

        public void AgentPresenceChanged(bool isSystemIdle)
        {
        }

        public override void AuditDevice()
        {
            // Auditing the device means auditing each voice line.
            AuditLines();
        }

        /// <summary>
        /// Flushes interval and per-device data at the SMDR time of the primary media. It returns
        /// false when the base flush fails or when there is no interval data.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
            {
                return false;
            }

            //. if no interval data, nothing to do
            if (this.IntervalData != null)
            {
                //.  flush
                this.IntervalData.Flush(this.StatisticManager.GetSMDRTimeByMedia(this.MediaServer.ID));
                this.DeviceByDeviceData.Flush(this.StatisticManager.GetSMDRTimeByMedia(this.MediaServer.ID));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Interval stats are reset at the active media's ACD time, and only when both interval
        /// data and a statistic manager exist. The agent and queue links are always dropped.
        /// </summary>
        public override void ResetStats()
        {
            base.ResetStats();

            if (this.IntervalData != null && this.StatisticManager != null)
            {
                this.IntervalData.ResetStats(GetActiveAgentMediaTime());
            }

            AssocAgent = null;
            AssocQueue = null;
        }

        /// <summary>
        /// Called before an MKB or DND flag changes, so the associated agent can act while the old
        /// state is still visible.
        /// </summary>
        public virtual void OnExtnStateChanging(AgentStates newState)
        {
            if (AssocAgent != null)
            {
                AssocAgent.OnStateChanging();
            }
        }

        /// <summary>
        /// Called after flags and lines have changed, so the state credited is the new derived
        /// state. Unknown is passed as the third argument.
        /// </summary>
        protected void OnExtnStateChanged(DateTime time)
        {
            this.ExtensionNow.CreditState(GetOverridingState(), time, AgentStates.Unknown);
        }

        /// <summary>
        /// The extension's own state is credited before the agent hears of the line change.
        /// </summary>
        public void OnExtnLineChanged(LineInfo line, DateTime time)
        {
            OnExtnStateChanged(time);

            if (AssocAgent != null)
            {
                AssocAgent.OnLineChange(line, time);
            }
        }

        /// <summary>
        /// Returns the first agent in the association set that is logged in on this extension at
        /// the given time, or null. AssocAgent is not consulted.
        /// </summary>
        public Agent GetAssocAgent(DateTime time)
        {
            Agent assocAgent = null;

            foreach (VoiceAgent agent in m_AgentsLoggedInToExtn.Values)
            {
                if (agent.IsLoggedIn(time, this))
                {
                    assocAgent = agent;
                    break;
                }
            }

            return assocAgent;
        }

        public bool IsLoggedIn(DateTime time)
        {
            return GetAssocAgent(time) != null;
        }

        /// <summary>
        /// For ring-group extensions, every member ring group and queue group is told of the
        /// transition; statistics queue groups also receive the start times. Afterwards, a ring
        /// group linked to the last call is told as well, if this extension is not one of its
        /// members.
        /// </summary>
        public void ExtnStateChanged(AgentStates oldState, DateTime oldStateStartTime, AgentStates newState, DateTime newStateStartTime)
        {
            if (this.IsRingGroupExtn)
            {
                foreach (RingGroup ringGroup in this.RingGroups.Values)
                {
                    ringGroup.OnExtensionStateChanged(this, oldState, oldStateStartTime, newState, newStateStartTime, this.LastGlobalCallId);
                }

                foreach (QueueGrp QueueGrp in QueueGroups.Values)
                {
                    StatisticsQueueGrp statsQueueGrp = QueueGrp as StatisticsQueueGrp;

                    if (statsQueueGrp != null)
                    {
                        statsQueueGrp.OnExtnStateChanged(this, oldState, newState, oldStateStartTime, newStateStartTime);
                    }
                    else
                    {
                        QueueGrp.OnExtnStateChanged(this, oldState, newState);
                    }
                }
            }

            if (LastGlobalCallId != null)
            {
                ConvMetadata call = GetLinkedCall(LastGlobalCallId.GetFirstCallID());
                if (call != null && call.HasRingGroups)
                {
                    RingGroup ringGrp = call.GetQueueForDevice(this) as RingGroup;
                    if (ringGrp != null)
                    {
                        // Member groups are skipped here because, for ring-group extensions, the
                        // loop above already notified them. When a configured agent is logged in,
                        // the member groups get no notice from either place.
                        if (!RingGroups.ContainsKey(ringGrp.MakeKey()))
                        {
                            ringGrp.OnExtensionStateChanged(this, oldState, oldStateStartTime, newState, newStateStartTime, LastGlobalCallId);
                        }
                    }
                }
            }
        }

        public void AddRingGroup(RingGroup ringGroup)
        {
            // Duplicate keys are ignored, so reloading a membership does nothing.
            string key = ringGroup.MakeKey();
            if (!this.RingGroups.ContainsKey(key))
            {
                this.RingGroups.Add(key, (RingGroup)ringGroup);
            }
        }

        /// <summary>
        /// Rejects events meant for another DN. It accepts an ActivateFeatureEvent of the
        /// HotDesking type or a HotDeskEvent of the hot-desk user type.
        /// </summary>
        private bool IsValidHotDeskEvent(BaseEvent evt)
        {
            if (evt.DN != ID)
            {
                return false;
            }

            if (evt.EventType == EventType.ActivateFeatureEvent && ((ActivateFeatureEvent)evt).FeatureType == ActivateFeatureType.HotDesking)
            {
                return true;
            }

            if (evt.EventType == EventType.HotDeskEvent && ((UserIDFeatureEvent)evt).FeatureType == UserIDFeatureType.HotDeskUserFeature)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Active with a registration DN other than this one means a user hot-desked onto this
        /// extension, so the base extension and the external flag are recorded. Confirmed clears
        /// the base extension. Both mark the now-data dirty.
        /// </summary>
        private void CreditHotDeskEvent(BaseEvent evt)
        {
            if (evt.EventType == EventType.HotDeskEvent)
            {
                UserIDFeatureEvent userIdEvent = (UserIDFeatureEvent)evt;
                if (userIdEvent.FeatureType == UserIDFeatureType.HotDeskUserFeature)
                {
                    if (userIdEvent.State == FeatureState.Active && !userIdEvent.RegistrationDN.Equals(ID))
                    {
                        ExtensionNow.IsExternal = userIdEvent.UserType == HotDeskUserType.External;
                        ExtensionNow.BaseExtension = userIdEvent.RegistrationDN;
                        ExtensionNow.Dirty = true;
                    }
                    else if (userIdEvent.State == FeatureState.Confirmed)
                    {
                        ExtensionNow.BaseExtension = string.Empty;
                        ExtensionNow.Dirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Only callback-cause queued events change state. They make the overriding line an
        /// internal outbound call.
        /// </summary>
        private void CreditCallQueuedEvent(BaseEvent evt)
        {
            CallQueuedEvent callQueuedEvent = evt as CallQueuedEvent;
            if (callQueuedEvent != null && callQueuedEvent.EventCause == CallQueuedCause.Callback)
            {
                LineInfo line = GetOverridingLine();
                if (line == null)
                {
                    return;
                }

                GetLinkedCall(callQueuedEvent);
                MakeOutbound(evt.EventTime, line, DeviceDomain.Internal);
            }
        }

        /// <summary>
        /// A conference-cause origination saves the current state for CreditCallRetrievedEvent and
        /// puts the overriding line on hold. Any other origination makes the line off-hook, but
        /// only when no configured agent is logged in.
        /// </summary>
        private void CreditCallOriginatedEvent(BaseEvent evt)
        {
            CallOriginatedEvent callOriginatedEvent = evt as CallOriginatedEvent;
            if (callOriginatedEvent == null)
            {
                Logger.Log(Level.ERROR, "Credit call originated called but the event is not a call orginated event.");
                return;
            }

            if (callOriginatedEvent.EventCause.Equals(CallOriginatedCause.Conference))
            {
                PreConferenceCallState = GetOverridingState();
                Hold(evt.EventTime, GetOverridingLine());
                return;
            }

            if (!HasConfiguredAgentLoggedIn)
            {
                OffHook(evt.EventTime, GetOverridingLine());
            }
        }

        /// <summary>
        /// Handles a call delivered from this extension. A silent-monitor delivery marks coaching,
        /// makes the line outbound and links supervisor and monitored party. Other deliveries make
        /// the line outbound unless the extension is already on an ACD call. A CallWaiting
        /// extension with a primary call id is either consulting or being transferred.
        /// </summary>
        private void CreditCallDeliveredEvent(BaseEvent evt)
        {
            CallDeliveredEvent callDeliveredEvent = evt as CallDeliveredEvent;
            if (callDeliveredEvent == null)
            {
                return;
            }

            LineInfo line = GetOverridingLine();
            if (line == null)
            {
                return;
            }

            // External is assumed when the event names no called device.
            DeviceDomain domain = DeviceDomain.External;
            if (callDeliveredEvent.CalledDevice != null)
            {
                domain = callDeliveredEvent.CalledDevice.DeviceDomain;
            }

            CallDeliveredCause cause = callDeliveredEvent.EventCause;
            ConvMetadata call = GetLinkedCall(callDeliveredEvent);

            if (cause == CallDeliveredCause.SilentMonitor)
            {
                mIsCoaching = true;
                if (AssocAgent != null && AssocAgent.IsLoggedIn(evt.EventTime))
                {
                    AssocAgent.IsSilentMonitoring = true;
                }

                MakeOutbound(evt.EventTime, line.LineNumber, domain);

                if (call != null)
                {
                    ConvMetadata monitoredCall = null;
                    Guid monitoredPKey = Guid.Empty;
                    bool isRequestHelp = false;
                    // The cast assumes the media server is a VoiceMediaServer.
                    string featureAccessCode = (MediaServer as VoiceMediaServer).SilentMonitorFeatureAccessCode;
                    // A silent monitor without a called device gives no dialed digits.
                    string dialedDigits = callDeliveredEvent.CalledDevice?.DialedDigits;

                    // No dialed digits is treated as a help request, and the called DN is used to
                    // find the target instead.
                    if (string.IsNullOrEmpty(dialedDigits))
                    {
                        isRequestHelp = true;
                        dialedDigits = callDeliveredEvent.CalledDevice?.Dn ?? string.Empty;
                    }

                    // The silent-monitor feature access code is removed from the front of the
                    // digits. For example, code "55" and digits "551234" leave "1234".
                    if (!string.IsNullOrEmpty(featureAccessCode) && dialedDigits.StartsWith(featureAccessCode))
                    {
                        dialedDigits = dialedDigits.Remove(0, featureAccessCode.Length);
                    }

                    // The target is looked up first as an agent, then as an extension, both by
                    // media-qualified key. The agent branch expects the entry to be a VoiceAgent.
                    string deviceKey = DeviceHelper.MakeKey(GetMediaID(), dialedDigits);
                    if (DeviceManager.Agents.ContainsKey(deviceKey))
                    {
                        VoiceAgent monitoredAgent = DeviceManager.Agents[deviceKey] as VoiceAgent;
                        monitoredCall = monitoredAgent.GetCurrentLinkedCall();
                        monitoredPKey = monitoredAgent.PKey;
                        if (!isRequestHelp)
                        {
                            call.UpdateCallInfo("ToName", monitoredAgent.Name, true, false);
                            call.UpdateCallInfo("ToAddress", monitoredAgent.ID, true, false);
                        }
                    }
                    else if (DeviceManager.Extns.ContainsKey(deviceKey))
                    {
                        VoiceExtn monitoredExtn = DeviceManager.Extns[deviceKey] as VoiceExtn;
                        monitoredCall = monitoredExtn.GetLinkedCall();
                        monitoredPKey = monitoredExtn.PKey;
                        if (!isRequestHelp)
                        {
                            call.UpdateCallInfo("ToName", monitoredExtn.Name, true, false);
                            call.UpdateCallInfo("ToAddress", monitoredExtn.ID, true, false);
                        }
                    }
                    else
                    {
                        // The fallback compares each agent key from its fourth character onward
                        // with the digits, and takes the first voice agent that matches.
                        KeyValuePair<string, Agent> match = DeviceManager.Agents.FirstOrDefault(dev => dev.Key.Substring(3) == dialedDigits && dev.Value is VoiceAgent);
                        if (match.Value != null)
                        {
                            VoiceAgent monitoredAgent = match.Value as VoiceAgent;
                            monitoredCall = monitoredAgent.GetCurrentLinkedCall();
                            monitoredPKey = monitoredAgent.PKey;
                            if (!isRequestHelp)
                            {
                                call.UpdateCallInfo("ToName", monitoredAgent.Name, true, false);
                                call.UpdateCallInfo("ToAddress", monitoredAgent.ID, true, false);
                            }

                            if (Logger.ShouldLog(Level.WARN))
                            {
                                Logger.Log(Level.WARN, "{0} - Found Agent [{1}]", this, dialedDigits);
                            }
                        }
                    }

                    // For Monitor, Coach or Join calls, the supervised agent found through the
                    // call's ToAddress records the supervisor: the associated agent's ID, or else
                    // this extension's ID.
                    if (call.CallInfoMap.ContainsKey("OutboundCallType"))
                    {
                        Tuple<string, bool> outboundCallType;
                        call.CallInfoMap.TryGetValue("OutboundCallType", out outboundCallType);
                        if (outboundCallType != null)
                        {
                            string callType = outboundCallType.Item1;
                            if (!string.IsNullOrEmpty(callType) &&
                                (callType == SilentMonitorLevel.Monitor.ToString() ||
                                 callType == SilentMonitorLevel.Coach.ToString() ||
                                 callType == SilentMonitorLevel.Join.ToString()))
                            {
                                Tuple<string, bool> toAddress;
                                call.CallInfoMap.TryGetValue("ToAddress", out toAddress);
                                if (toAddress != null)
                                {
                                    string agentKey = DeviceHelper.MakeKey(GetMediaID(), toAddress.Item1);
                                    if (!string.IsNullOrEmpty(agentKey) && DeviceManager.Agents.ContainsKey(agentKey))
                                    {
                                        Agent supervisedAgent = DeviceManager.Agents[agentKey];
                                        if (supervisedAgent != null)
                                        {
                                            supervisedAgent.AddSupervisorSilentMonitoring(AssocAgent != null ? AssocAgent.ID : ID);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The monitored party's call gets help-request info only when no dialed digits
                    // were present. The requester is the logged-in agent, or else this extension.
                    if (monitoredCall != null)
                    {
                        Device requester = this;
                        if (AssocAgent != null && AssocAgent.IsLoggedIn(evt.EventTime))
                        {
                            requester = AssocAgent;
                        }

                        if (isRequestHelp)
                        {
                            monitoredCall.AddRequestHelpInfo(monitoredPKey.ToString(), requester.ID, callDeliveredEvent.DN);
                        }
                    }
                }
            }
            else if (!AgentStateHelper.IsACDToQueue(GetOverridingState()))
            {
                AgentStates state = GetOverridingState();
                // A CallWaiting extension with a primary call id is in a consultation or transfer,
                // not starting a new outbound call.
                if (state == AgentStates.CallWaiting && callDeliveredEvent.GlobalCallId != null && !string.IsNullOrEmpty(callDeliveredEvent.GlobalCallId.PrimaryGlobalCallId))
                {
                    if (Logger.ShouldLog(Level.INFO))
                    {
                        Logger.Log(Level.INFO, "{0} - DO NOT set state to OUTBOUND - DeviceID [{1}] - OverriddingState [{2}] - CallDelivered PrimGlobalCallID: [{3}]", this, evt.DN, state.ToString(), callDeliveredEvent.GlobalCallId.PrimaryGlobalCallId);
                    }

                    // Dialed digits mean the consultation is still running, so the held call stays
                    // held. Without them the call was transferred and the held line is retrieved.
                    if (callDeliveredEvent.CalledDevice != null && !string.IsNullOrEmpty(callDeliveredEvent.CalledDevice.DialedDigits))
                    {
                        if (Logger.ShouldLog(Level.INFO))
                        {
                            Logger.Log(Level.INFO, "{0} - DO NOT RetrieveHold, DeviceID [{1}] is Consulting - OverriddingState [{2}] - CallDelivered PrimGlobalCallID: [{3}]", this, evt.DN, state.ToString(), callDeliveredEvent.GlobalCallId.PrimaryGlobalCallId);
                        }
                    }
                    else
                    {
                        if (Logger.ShouldLog(Level.INFO))
                        {
                            Logger.Log(Level.INFO, "{0} - RetrieveHold, DeviceID [{1}] has been transferred - OverriddingState [{2}] - CallDelivered PrimGlobalCallID: [{3}]", this, evt.DN, state.ToString(), callDeliveredEvent.GlobalCallId.PrimaryGlobalCallId);
                        }
                        RetrieveHold(evt.EventTime, GetOverridingLine());
                    }
                    return;
                }

                // Any other delivery makes the overriding line outbound in the called device's
                // domain.
                MakeOutbound(evt.EventTime, GetOverridingLine(), domain);
            }
        }

        /// <summary>
        /// Ends a call on this extension. Busy states are idled according to whether an agent is
        /// logged in, help-request and supervisor-monitoring links are removed, a pending
        /// traditional logout is completed, a cancelled ringing is idled, and the listening and
        /// coaching flags are cleared.
        /// </summary>
        private void CreditCallClearedEvent(BaseEvent evt)
        {
            CallClearedEvent callClearedEvent = evt as CallClearedEvent;
            if (callClearedEvent == null)
            {
                return;
            }

            ConvMetadata call = GetLinkedCall(callClearedEvent);
            AgentStates state = GetOverridingState();

            if (AgentStateHelper.IsTalkState(state) || state == AgentStates.RingingNonACD)
            {
                // Without a logged-in agent, a cleared talk or non-ACD ringing always returns the
                // overriding line to idle.
                if (AssocAgent == null || !AssocAgent.IsLoggedIn(evt.EventTime))
                {
                    Idle(evt.EventTime, GetOverridingLine());
                }

                if (AssocAgent != null && AssocAgent.IsLoggedIn(evt.EventTime))
                {
                    // On media without hot-desking agents, the line is idled only while the agent
                    // is outbound. A hot-desking agent that is outbound is idled if the agent's
                    // extension is already available, or if this agent is the supervisor named in
                    // the help request.
                    if (!(AssocAgent.MediaServer as VoiceMediaServer).UsesHotDeskingAgents)
                    {
                        if (AssocAgent.GetOverridingState() == AgentStates.Outbound)
                        {
                            Idle(evt.EventTime, GetOverridingLine());
                        }
                    }
                    else if (AssocAgent.IsHotdesking && state == AgentStates.Outbound)
                    {
                        if (AssocAgent.AssocExtn != null && AssocAgent.AssocExtn.GetOverridingState() == AgentStates.Available)
                        {
                            Idle(evt.EventTime, GetOverridingLine());
                        }
                        else if (call != null &&
                            call.CallInfoMap.ContainsKey("RequestHelpState") && !string.IsNullOrEmpty(call.CallInfoMap["RequestHelpState"].Item1) &&
                            call.CallInfoMap.ContainsKey("SupervisorID") && !string.IsNullOrEmpty(call.CallInfoMap["SupervisorID"].Item1))
                        {
                            if (call.CallInfoMap["SupervisorID"].Item1 == AssocAgent.EmployeePKey.ToString())
                            {
                                Idle(evt.EventTime, GetOverridingLine());
                            }
                        }
                    }
                    else if (AssocAgent.GetOverridingState() == AgentStates.RingingNonACD)
                    {
                        Idle(evt.EventTime, GetOverridingLine());
                    }
                }
            }

            // Every agent monitored on this DN loses the help-request info on its own call and on
            // this call. Afterwards monitoredAgent holds the last lookup result, which the
            // listening cleanup below uses.
            Agent monitoredAgent = null;
            if (call != null)
            {
                List<string> monitoredAgentPKeys = call.GetMonitoredAgent(evt.DN);
                if (monitoredAgentPKeys != null)
                {
                    foreach (string agentPKey in monitoredAgentPKeys)
                    {
                        monitoredAgent = DeviceManager.GetAgentByPkey(new Guid(agentPKey));
                        if (monitoredAgent != null)
                        {
                            ConvMetadata monitoredCall = monitoredAgent.GetCurrentLinkedCall();
                            if (monitoredCall != null)
                            {
                                monitoredCall.RemoveRequestHelpInfo(evt.DN, null);
                            }
                        }

                        call.RemoveRequestHelpInfo(evt.DN, null);
                    }
                }
            }

            // When this extension ended a Monitor, Coach or Join call, the supervised agent
            // forgets this supervisor. Unlike the delivery path, the agent is found by reporting
            // DN on any media server.
            if (call != null && call.CallInfoMap.ContainsKey("OutboundCallType"))
            {
                Tuple<string, bool> outboundCallType;
                call.CallInfoMap.TryGetValue("OutboundCallType", out outboundCallType);
                if (outboundCallType != null)
                {
                    string callType = outboundCallType.Item1;
                    if (!string.IsNullOrEmpty(callType) &&
                        (callType == SilentMonitorLevel.Monitor.ToString() ||
                         callType == SilentMonitorLevel.Coach.ToString() ||
                         callType == SilentMonitorLevel.Join.ToString()))
                    {
                        Tuple<string, bool> toAddress;
                        call.CallInfoMap.TryGetValue("ToAddress", out toAddress);
                        if (toAddress != null)
                        {
                            Agent supervisedAgent = DeviceManager.GetAgentByReportingDNAnyMediaServer(MediaServer.ID.ToString(), toAddress.Item1);
                            if (supervisedAgent != null)
                            {
                                supervisedAgent.RemoveSupervisorSilentMonitoring(ID);
                            }
                        }
                    }
                }
            }

            VoiceAgent loggedInAgent = GetAssocAgent(evt.EventTime) as VoiceAgent;
            // A traditional (non-hot-desking) agent waiting to log out is logged out now that its
            // call has cleared.
            if (loggedInAgent != null && !loggedInAgent.IsHotdesking && loggedInAgent.HasPendingLogout && loggedInAgent.LoggedIn)
            {
                loggedInAgent.LogOutTraditionalAgent(evt.EventTime);
            }

            // A call cancelled while a logged-in agent's extension is ringing, reported in the
            // idle state, returns the line to idle.
            if (loggedInAgent != null && !loggedInAgent.HasPendingLogout && loggedInAgent.LoggedIn &&
                callClearedEvent.EventCause == CallClearedCause.CallCancelled &&
                GetOverridingState() == AgentStates.Ringing &&
                callClearedEvent.EventState == EventState.IdleState)
            {
                Idle(evt.EventTime, GetOverridingLine());
            }

            if (IsListening)
            {
                if (Logger.ShouldLog(Level.INFO))
                {
                    Logger.Log(Level.INFO, string.Format("VoiceExtn.CreditCallClearedEvent Device [{0}] appears to have been monitoring a call. Clear the islistening flag.", ID));
                }

                IsListening = false;

                // For a plain listen, not coaching, the monitored call is marked as having ended
                // its help request, and the monitored agent's inbox is refreshed.
                if (!mIsCoaching && monitoredAgent != null)
                {
                    ConvMetadata monitoredCall = monitoredAgent.GetCurrentLinkedCall();
                    if (monitoredCall != null)
                    {
                        monitoredCall.UpdateCallInfo("RequestHelpInfo", "End", true, false);
                        monitoredAgent.Inbox.RefreshCallInfo(monitoredCall.OriginalGlobalCallId);
                    }
                }
            }

            mIsCoaching = false;
        }

        /// <summary>
        /// Only Conference and Join causes are handled. A held overriding line is retrieved, an
        /// agent-less ring-group participant may be switched to ACD, and the call is marked
        /// conferenced for this device. In on-demand summarize mode, a non-ACD participant is
        /// credited as answering ACD for the queue of the conference.
        /// </summary>
        private void CreditCallConferencedEvent(BaseEvent evt)
        {
            CallConferencedEvent callConferencedEvent = evt as CallConferencedEvent;
            if (callConferencedEvent == null)
            {
                return;
            }

            if (callConferencedEvent.EventCause == CallConferencedCause.Conference || callConferencedEvent.EventCause == CallConferencedCause.Join)
            {
                ConvMetadata call = GetLinkedCall(callConferencedEvent);
                LineInfo line = GetOverridingLine();

                if (line != null && LineStateHelper.IsHoldState(line.CurrentLineState))
                {
                    RetrieveHold(evt.EventTime, line.LineNumber);
                }

                if (call != null)
                {
                    // If this extension is on an ACD call and the conferenced device is another
                    // ring-group extension on a non-ACD call, that extension is moved to ACD for
                    // this call's queue. This needs the transferred-ACD setting and no associated
                    // agent on the other extension.
                    if (AgentStateHelper.IsACDToQueue(GetOverridingState()) && callConferencedEvent.OtherDevice != null && callConferencedEvent.OtherDevice.Dn != null)
                    {
                        VoiceExtn otherExtn = StatisticManager.GetExtnAnyMediaServer(MediaServer.ID, callConferencedEvent.OtherDevice.Dn) as VoiceExtn;
                        if (otherExtn != null && !otherExtn.Equals(this) && otherExtn.IsRingGroupExtn && AgentStateHelper.IsNonACDToQueue(otherExtn.GetOverridingState()))
                        {
                            Queue queue = call.GetQueueForDevice(this);
                            if (GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments && queue != null && otherExtn.AssocAgent == null)
                            {
                                otherExtn.SwitchToACD(evt.EventTime, call, queue);
                            }
                        }
                    }

                    call.SetConferenced(this, true);
                }

                if (Global.IsOnDemandSummarizeMode && AgentStateHelper.IsNonACDToQueue(GetOverridingState()))
                {
                    // The answering queue is this extension's queue, or else the queue of the
                    // conferencing agent when that agent is on an ACD call.
                    Queue answeringQueue = AssocQueue;
                    if (answeringQueue == null)
                    {
                        Agent conferencingAgent = StatisticManager.GetAgentByReportingDN(MediaServer.ID, callConferencedEvent.ConferencingDevice.Dn);
                        VoiceAgent conferencingVoiceAgent = conferencingAgent as VoiceAgent;
                        if (conferencingVoiceAgent != null && AgentStateHelper.IsACDToQueue(conferencingVoiceAgent.GetOverridingState()))
                        {
                            answeringQueue = conferencingVoiceAgent.AssocQueue;
                        }
                    }

                    // An ACD peg is set on the line before the answer is credited, so the
                    // conference join counts as an ACD answer.
                    if (answeringQueue != null && AssocAgent != null && AssocAgent.ShiftStats != null && line != null)
                    {
                        AssocAgent.ShiftStats.ShiftPegCountTracker.SetACDPegCount(line.LineNumber, true);
                        AnswerACD(evt.EventTime, answeringQueue, line);
                    }
                }
            }
        }

        /// <summary>
        /// A held overriding line is simply retrieved. Otherwise a state saved at conference
        /// origination is restored through SetState. Failing both, the event is only logged.
        /// </summary>
        private void CreditCallRetrievedEvent(CallRetrievedEvent callRetrievedEvent)
        {
            ConvMetadata call = GetLinkedCall(callRetrievedEvent);

            if (IsHeld(GetOverridingLine()))
            {
                RetrieveHold(callRetrievedEvent.EventTime, GetOverridingLine());
                return;
            }

            if (!PreConferenceCallState.Equals(AgentStates.Not_Recorded))
            {
                SetState(PreConferenceCallState, call, callRetrievedEvent);
                return;
            }

            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "Call retrieved event occured, but the state is {0}", GetOverridingState().ToString());
            }
        }

        /// <summary>
        /// Handles an incoming call. It resolves which queue or ring group the call belongs to for
        /// this device, corrects that link for transfers, recalls and forwards, handles
        /// silent-monitor help requests, starts ringing when the extension is credited from events,
        /// and then records the call's transfer, domain, recall and offer details.
        /// </summary>
        private void CreditCallReceivedEvent(CallReceivedEvent callEvent)
        {
            // Events without an original destination are ignored entirely, and the extension is
            // not even marked in service.
            if (callEvent == null || callEvent.OriginalDestinationDevice == null)
            {
                return;
            }

            ExtensionNow.InService = true;

            ConvMetadata call = GetLinkedCall(callEvent);
            if (call == null)
            {
                Logger.Log(Level.ERROR, "Call event arrived but could not find the linked call.");
                return;
            }

            Queue queue = null;
            string groupDn = null;
            if (!string.IsNullOrEmpty(callEvent.GroupDevice.Dn))
            {
                groupDn = callEvent.GroupDevice.Dn;
            }

            // With no cluster on the media, only ring-group extensions can resolve a queue, by
            // searching all media servers for the group DN. With a cluster, the group DN is looked
            // up as a dialable number in that cluster.
            if (!string.IsNullOrEmpty(groupDn))
            {
                VoiceMediaServer voiceMediaServer = MediaServer as VoiceMediaServer;
                if (voiceMediaServer == null)
                {
                    Logger.Log(Level.ERROR, "Media server is null for an extension.");
                    return;
                }

                if (voiceMediaServer.Cluster == null)
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, "Cluster is null for an extension, will attempt to get queue by search if ring group.");
                    }

                    if (IsRingGroupExtn)
                    {
                        RingGroup ringGroup = DeviceManager.GetQueueAnyMediaServer(MediaServer.ID, callEvent.GroupDevice.Dn) as RingGroup;
                        if (ringGroup != null)
                        {
                            queue = ringGroup;
                        }
                    }
                }
                else
                {
                    queue = DeviceManager.GetQueueByDialable(voiceMediaServer.Cluster, groupDn);
                }
            }

            // For transfers, the group DN may be another extension, and the queue that extension
            // already holds on this call is reused.
            if (queue == null && callEvent.EventCause == CallReceivedCause.Transfer && !string.IsNullOrEmpty(callEvent.GroupDevice.Dn))
            {
                VoiceExtn groupExtn = DeviceManager.GetExtnAnyMediaServer(MediaServer.ID, callEvent.GroupDevice.Dn) as VoiceExtn;
                if (groupExtn != null)
                {
                    queue = call.GetQueueForDevice(groupExtn);
                }
            }

            if (queue != null)
            {
                switch (callEvent.EventCause)
                {
                    // A ring-group offer is linked only if this extension is a member of that ring
                    // group.
                    case CallReceivedCause.RingGroup:
                        if (RingGroups.ContainsKey(queue.MakeKey()))
                        {
                            call.SetQueueForDevice(this, queue);
                        }
                        break;
                    case CallReceivedCause.Transfer:
                        // A transfer replaces an existing ordinary queue only if there is none yet
                        // or the current one is a ring group.
                        if (AssocQueue == null || AssocQueue.IsRingGroup)
                        {
                            UpdateAssociatedQueueBasedOnMitai(queue, callEvent.EventTime);
                            call.SetQueueForDevice(this, queue);
                        }
                        break;
                    default:
                        UpdateAssociatedQueueBasedOnMitai(queue, callEvent.EventTime);
                        call.SetQueueForDevice(this, queue);
                        break;
                }
            }
            else if (IsRingGroupExtn)
            {
                if (!string.IsNullOrEmpty(callEvent.GroupDevice.Dn) && callEvent.EventCause == CallReceivedCause.Transfer)
                {
                    UpdateAssociatedQueueBasedOnCallIdLinker(callEvent, call);
                }
            }
            else
            {
                // For other extensions, a ring group returned by the linker is unlinked again,
                // because such extensions do not take ring-group credit this way.
                Queue linkedQueue = UpdateAssociatedQueueBasedOnCallIdLinker(callEvent, call);
                if (linkedQueue != null && linkedQueue.IsRingGroup)
                {
                    call.SetQueueForDevice(this, null);
                }
            }

            queue = call.GetQueueForDevice(this);
            // A transfer recall that came back from a queue this extension is not a member of
            // loses the queue link, so the recall is not credited to that queue.
            if (queue != null && callEvent.EventCause.Equals(CallReceivedCause.TransferRecallNoAnswer) && !RingGroups.ContainsKey(queue.MakeKey()))
            {
                call.SetQueueForDevice(this, null);
            }

            RingGroup receivedRingGroup = queue as RingGroup;
            if (receivedRingGroup != null && callEvent.EventCause.Equals(CallReceivedCause.Forwarded))
            {
                // A forwarded ring-group call is unlinked when this extension is the group's
                // overflow point or the call was aimed at the group's dialable number, so overflow
                // does not count as a ring-group offer.
                if (ID.Equals(receivedRingGroup.OverflowPointID) || receivedRingGroup.Dialable.Equals(callEvent.OriginalDestinationDevice.Dn))
                {
                    call.SetQueueForDevice(this, null);
                }
            }

            // Read after all the corrections above, so ringing uses the final link.
            Queue deviceQueue = call.GetQueueForDevice(this);
            if (!call.HasRingGroups && callEvent.EventCause == CallReceivedCause.SilentMonitor)
            {
                ExtensionNow.ForceState(AgentStates.Ringing);
            }

            // Reset on every received call, so only the silent-monitor branch below leaves the
            // extension listening.
            IsListening = false;

            if (callEvent.EventCause == CallReceivedCause.SilentMonitor)
            {
                ConvMetadata listenCall = GetLinkedCall(callEvent);
                ConvMetadata requesterCall = null;
                Guid requesterPKey = Guid.Empty;
                VoiceAgent requesterAgent = null;
                // The caller is resolved the same way as the delivery-side lookup: as an agent,
                // then as an extension, by media-qualified key.
                string callingKey = DeviceHelper.MakeKey(GetMediaID(), callEvent.CallingDevice.Dn);

                if (DeviceManager.Agents.ContainsKey(callingKey))
                {
                    requesterAgent = DeviceManager.Agents[callingKey] as VoiceAgent;
                    requesterCall = requesterAgent.GetCurrentLinkedCall();
                    requesterPKey = requesterAgent.PKey;
                }
                else if (DeviceManager.Extns.ContainsKey(callingKey))
                {
                    VoiceExtn callingExtn = DeviceManager.Extns[callingKey] as VoiceExtn;
                    requesterCall = callingExtn.GetLinkedCall();
                    requesterPKey = callingExtn.PKey;
                }
                else
                {
                    // This uses the same fallback as the silent-monitor delivery lookup. Keys are
                    // compared from the fourth character on, and the first voice agent that matches
                    // is used.
                    KeyValuePair<string, Agent> match = DeviceManager.Agents.FirstOrDefault(dev => dev.Key.Substring(3) == callEvent.CallingDevice.Dn && dev.Value is VoiceAgent);
                    if (match.Value != null)
                    {
                        requesterAgent = match.Value as VoiceAgent;
                        requesterCall = requesterAgent.GetCurrentLinkedCall();
                        requesterPKey = requesterAgent.PKey;

                        if (Logger.ShouldLog(Level.WARN))
                        {
                            Logger.Log(Level.WARN, "{0} - Found Agent [{1}]", this, callEvent.CallingDevice.Dn);
                        }
                    }
                }

                if (requesterCall != null && listenCall != null)
                {
                    Device listener = this;
                    if (AssocAgent != null && AssocAgent.IsLoggedIn(callEvent.EventTime))
                    {
                        listener = AssocAgent;
                    }

                    // The listening call is marked as a help request, with the listener (the
                    // logged-in agent or this extension) as its target.
                    listenCall.UpdateCallInfo("OutboundCallType", SilentMonitorLevel.RequestHelp.ToString(), true, false);
                    listenCall.UpdateCallInfo("ToName", listener.Name, true, false);
                    listenCall.UpdateCallInfo("ToAddress", listener.ID, true, false);
                    listenCall.AddRequestHelpInfo(requesterPKey.ToString(), listener.ID, "");

                    Agent listenerAgent = listener as Agent;
                    if (listenerAgent != null)
                    {
                        // Only an agent listener has an inbox to refresh.
                        listenerAgent.Inbox.RefreshCallInfo(listenerAgent.GetCurrentLinkedCall().OriginalGlobalCallId);
                    }

                    // A stale "End" marker left on the requester's call from an earlier help
                    // request is cleared and its inbox refreshed.
                    if (requesterAgent != null && requesterCall.GetData("RequestHelpInfo") == "End")
                    {
                        requesterCall.UpdateCallInfo("RequestHelpInfo", string.Empty, true, false);
                        requesterAgent.Inbox.RefreshCallInfo(requesterCall.OriginalGlobalCallId);
                    }
                }

                if (Logger.ShouldLog(Level.INFO))
                {
                    Logger.Log(Level.INFO, string.Format("VoiceExtn.CreditCallReceivedEvent Set extension [{0}] IsListening = true", ID));
                }

                IsListening = true;
                ExtensionNow.ForceState(AgentStates.Ringing);
            }
            else
            {
                // Event-based crediting: ring-group extensions, and ring-group offers with no
                // configured agent, start ringing here from the call event. A transfer recall with
                // no answer rings as non-ACD. Other offers ring as ACD, record when the call was
                // offered to the agent, and mark presence in member ring groups.
                if (deviceQueue != null && (IsCredittingEventBased || deviceQueue.IsRingGroup && !HasConfiguredAgentLoggedIn))
                {
                    if (callEvent.EventCause == CallReceivedCause.TransferRecallNoAnswer)
                    {
                        RingingNonACD(callEvent.EventTime, GetLineFromMitai(callEvent));
                    }
                    else
                    {
                        RingingACD(callEvent.EventTime, deviceQueue, GetLineFromMitai(callEvent));
                        call.SetTimeOfferedToAgent(callEvent.EventTime);

                        if (deviceQueue.IsRingGroup && RingGroups.ContainsKey(deviceQueue.MakeKey()))
                        {
                            SetRingGroupPresence(deviceQueue as RingGroup, true);
                        }
                    }
                }
                else if (deviceQueue == null && (callEvent.EventCause == CallReceivedCause.Direct || callEvent.EventCause == CallReceivedCause.Forwarded))
                {
                    RingingNonACD(callEvent.EventTime, GetLineFromMitai(callEvent));
                }
            }

            if (callEvent.EventCause == CallReceivedCause.Transfer)
            {
                call.SetTransferredIn(this, true);
            }

            if (callEvent.CallingDevice != null)
            {
                call.SetDomain(callEvent.CallingDevice.DeviceDomain);
            }

            if (callEvent.EventCause == CallReceivedCause.Recall)
            {
                IsMiTAIRecallReceived = true;
            }

            if (callEvent.EventCause == CallReceivedCause.TransferRecallNoAnswer)
            {
                IsTransferRecallNoAnswerReceived = true;
            }

            // Every handled received call records when it was offered to this device and adds the
            // device to the call's affected list.
            call.SetTimeOfferedToDevice(this, callEvent.EventTime);
            call.AddDeviceAffected(this);

            if (callEvent.EventCause == CallReceivedCause.Recall)
            {
                IsAgentShiftRecallReceived = true;
            }
        }

        /// <summary>
        /// Takes the queue from a call event and notes when that happened. The time joins the
        /// active media's date with the event's time of day; for example, an event at 10:15:30 on
        /// active date D gives D 10:15:30.
        /// </summary>
        private void UpdateAssociatedQueueBasedOnMitai(Queue queue, DateTime eventTime)
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, "Setting assocated queue to {0} for extn {1}", queue.Dialable, ID);
            }

            AssocQueue = queue;
            IsQueueLoadedFromMitaiForThisCall = true;
            AssocQueueLoadedFromMitaiTime = GetActiveAgentMediaTime().Date + eventTime.TimeOfDay;
        }

        /// <summary>
        /// Marks the extension in service and answers the call in the way that suits the extension.
        /// Non-ring-group extensions without an agent and ring-group extensions each have a
        /// handler. An agent extension acts only on a transfer. The recall flags are cleared
        /// afterwards whatever happened.
        /// </summary>
        private void CreditCallEstablishedEvent(CallEstablishedEvent evt)
        {
            ExtensionNow.InService = true;

            ConvMetadata call = GetLinkedCall(evt);
            // The state is captured before any handler runs, so every decision below uses the
            // state from before the answer.
            AgentStates state = GetOverridingState();

            if (call != null)
            {
                Queue queue = call.GetQueueForDevice(this);
                if (AssocAgent != null && queue != null)
                {
                    // When both an agent and a queue are known, the call records which agent
                    // answered for which queue.
                    call.AddAgentAndAnsweringQueue(AssocAgent.PKey, queue.PKey);
                }

                if (!HasConfiguredAgentLoggedIn && !IsRingGroupExtn && ExtensionNow != null)
                {
                    HandleNonRingGroupExtnCallEstablished(evt, call, queue, state);
                }
                else if (IsRingGroupExtn)
                {
                    HandleRingGroupExtnCallEstablished(evt, call, queue, state);
                }
                else if (HasConfiguredAgentLoggedIn && evt.EventCause == CallEstablishedCause.Transfer)
                {
                    // An agent extension receiving a transfer while holding its own outbound call
                    // retrieves it. From other hold states it answers as non-ACD for a ring group,
                    // as ACD for any other queue, or retrieves the hold when no queue is linked.
                    if (state == AgentStates.OutboundHold)
                    {
                        RetrieveHold(evt.EventTime, GetOverridingLine());
                    }
                    else if (AgentStateHelper.IsHoldState(state))
                    {
                        if (queue != null && queue.IsRingGroup)
                        {
                            AnswerNonACD(evt.EventTime, GetOverridingLine());
                        }
                        else if (queue != null)
                        {
                            AnswerACD(evt, queue, GetOverridingLine());
                        }
                        else
                        {
                            RetrieveHold(evt.EventTime, GetOverridingLine());
                        }
                    }
                }
            }
            else if (Logger.ShouldLog(Level.WARN))
            {
                Logger.Log(Level.WARN, "VoiceExtn::CreditCallEstablishedEvent - No call linked to the event. Unable to process state change. GCID [{0}]", evt.GlobalCallId == null ? "NULL" : evt.GlobalCallId.ToString());
            }

            IsMiTAIRecallReceived = false;
            IsTransferRecallNoAnswerReceived = false;
        }

        /// <summary>
        /// Pickup and group pickup are answered only from Available, as ACD when the queue is a
        /// member ring group. AnsweredInvoked retrieves a hold or answers, as ACD for a ring group
        /// unless a transfer-recall no-answer is pending. A transfer resolves a missing queue,
        /// marks the call transferred in, and answers as ACD only for an ACD ring-group call under
        /// the transferred-ACD setting.
        /// </summary>
        private void HandleRingGroupExtnCallEstablished(CallEstablishedEvent evt, ConvMetadata call, Queue queue, AgentStates state)
        {
            switch (evt.EventCause)
            {
                case CallEstablishedCause.Pickup:
                case CallEstablishedCause.GroupPickup:
                    {
                        if (state != AgentStates.Available)
                        {
                            return;
                        }

                        if (queue != null && RingGroups.ContainsKey(queue.MakeKey()))
                        {
                            AnswerACD(evt, queue, GetOverridingLine());
                        }
                        else
                        {
                            AnswerNonACD(evt.EventTime, GetOverridingLine());
                        }
                        break;
                    }
                case CallEstablishedCause.AnsweredInvoked:
                    {
                        if (AgentStateHelper.IsHoldState(state))
                        {
                            RetrieveHold(evt.EventTime, GetOverridingLine());
                            return;
                        }

                        if (queue != null && queue.IsRingGroup && !IsTransferRecallNoAnswerReceived)
                        {
                            AnswerACD(evt, queue, GetOverridingLine());
                        }
                        else
                        {
                            AnswerNonACD(evt.EventTime, GetOverridingLine());
                        }
                        break;
                    }
                case CallEstablishedCause.Transfer:
                    {
                        if (state == AgentStates.OutboundHold)
                        {
                            RetrieveHold(evt.EventTime, GetOverridingLine());
                        }
                        else if (state != AgentStates.Outbound)
                        {
                            if (queue == null)
                            {
                                // The queue is sought through the call-id linker first and then
                                // from the transferring controller's own queue link on this call.
                                queue = UpdateAssociatedQueueBasedOnCallIdLinker(evt, call);
                                if (queue == null && evt.ControllerDevice != null)
                                {
                                    Extn controllerExtn = DeviceManager.GetExtnAnyMediaServer(MediaServer.ID, evt.ControllerDevice.Dn);
                                    if (controllerExtn != null)
                                    {
                                        queue = call.GetQueueForDevice(controllerExtn);
                                    }
                                }
                            }

                            call.SetTransferredIn(this, true);

                            if (queue != null && queue.IsRingGroup && call.IsACD && GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments && !HasConfiguredAgentLoggedIn)
                            {
                                AnswerACD(evt, queue, GetOverridingLine());
                            }
                            else if (AgentStateHelper.IsHoldState(state))
                            {
                                RetrieveHold(evt.EventTime, GetOverridingLine());
                            }
                            else
                            {
                                AnswerNonACD(evt.EventTime, GetOverridingLine());
                            }
                        }
                        break;
                    }
            }

            // Reached only by cases that did not return early. The device is recorded as affected
            // when a connected device is present.
            if (evt.ConnectedDevice != null)
            {
                call.AddDeviceAffected(this);
            }
        }

        /// <summary>
        /// Pickup is counted as outbound in the connected device's domain. AnsweredInvoked and
        /// CollectedTransfer retrieve a hold, or answer as ACD for a ring group and as non-ACD
        /// otherwise. A transfer clears call forwarding, leaves an outbound call alone, retrieves
        /// an outbound hold, and else answers as non-ACD unless it is an ACD ring-group call under
        /// the transferred-ACD setting.
        /// </summary>
        private void HandleNonRingGroupExtnCallEstablished(CallEstablishedEvent evt, ConvMetadata call, Queue queue, AgentStates state)
        {
            switch (evt.EventCause)
            {
                case CallEstablishedCause.Pickup:
                    {
                        DeviceDomain domain = DeviceDomain.External;
                        if (evt.ConnectedDevice != null)
                        {
                            domain = evt.ConnectedDevice.DeviceDomain;
                        }

                        MakeOutbound(evt.EventTime, GetOverridingLine(), domain);
                        break;
                    }
                case CallEstablishedCause.AnsweredInvoked:
                case CallEstablishedCause.CollectedTransfer:
                    {
                        if (AgentStateHelper.IsHoldState(state))
                        {
                            RetrieveHold(evt.EventTime, GetOverridingLine());
                        }
                        else if (queue != null && queue.IsRingGroup)
                        {
                            AnswerACD(evt, queue, GetOverridingLine());
                        }
                        else
                        {
                            AnswerNonACD(evt.EventTime, GetOverridingLine());
                        }
                        break;
                    }
                case CallEstablishedCause.Transfer:
                    {
                        if (ExtensionNow != null)
                        {
                            ClearCallForwardingInfo();
                        }

                        if (state == AgentStates.Outbound)
                        {
                            break;
                        }

                        if (state == AgentStates.OutboundHold)
                        {
                            RetrieveHold(evt.EventTime, GetOverridingLine());
                            break;
                        }

                        if (GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments && call != null && call.IsACD)
                        {
                            // A missing AssocQueue is filled from the call's queue for this
                            // device, and that value stays after the answer.
                            if (AssocQueue == null)
                            {
                                AssocQueue = call.GetQueueForDevice(this);
                            }

                            if (AssocQueue != null && AssocQueue.IsRingGroup)
                            {
                                AnswerACD(evt, AssocQueue, GetOverridingLine());
                                break;
                            }
                        }

                        AnswerNonACD(evt.EventTime, GetOverridingLine());
                        break;
                    }
            }
        }

        /// <summary>
        /// The extension drops out of a transferred call, so the overriding line goes idle and the
        /// call records this device as having transferred it out.
        /// </summary>
        private void CreditCallTransferredEvent(CallTransferredEvent evt)
        {
            if (evt != null)
            {
                Idle(evt.EventTime, GetOverridingLine());

                ConvMetadata call = GetLinkedCall(evt);
                if (call != null)
                {
                    call.SetTransferredOut(this, true);
                }
            }
        }

        /// <summary>
        /// Reads the "Queue" data of an ACD call attached to the tracker as a GUID, finds the
        /// statistics queue with that key, and makes it both AssocQueue and the call's queue for
        /// this device. It returns that queue, or null when any step does not resolve. Exceptions
        /// are logged rather than thrown.
        /// </summary>
        private Queue UpdateAssociatedQueueBasedOnCallIdLinker(CallEvent evt, ConvMetadata call)
        {
            Queue queue = null;

            try
            {
                if (call == null)
                {
                    Logger.Log(Level.ERROR, "VoiceExtn::UpdateAssociatedQueueBasedOnCallIdLinker() - can't find call with ID {0}", evt.CallID);
                }
                else if (call.IsAttachedToTracker && call.IsACD)
                {
                    string queueData = call.GetData("Queue");
                    Guid queuePKey = Guid.Empty;

                    if (!string.IsNullOrEmpty(queueData) && Guid.TryParse(queueData, out queuePKey))
                    {
                        StatisticsQueue statsQueue = DeviceManager.GetDeviceByPkey(queuePKey) as StatisticsQueue;
                        if (statsQueue != null)
                        {
                            if (AssocQueue != null && !ReferenceEquals(AssocQueue, statsQueue) && Logger.ShouldLog(Level.WARN))
                            {
                                Logger.Log(Level.WARN, "VoiceExtn::UpdateAssociatedQueueBasedOnCallIdLinker() - setting AssocQueue from {0}-{1} to {2}-{3}", AssocQueue.MediaServer.ID, AssocQueue.ID, statsQueue.MediaServer.ID, statsQueue.ID);
                            }

                            AssocQueue = statsQueue;
                            call.SetQueueForDevice(this, AssocQueue);
                            queue = AssocQueue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Logger.ShouldLog(Level.ERROR))
                {
                    Logger.Log(Level.ERROR, e.ToString());
                }
            }

            return queue;
        }

        /// <summary>
        /// Service status comes from the event's state. Only OutOfService and Removed mark the
        /// extension out of service. Removed credits NotLoggedOut. Idle credits Available, except
        /// that a MonitorSet event arriving while already idle keeps the current idle start time.
        /// Any other state only updates the in-service flag.
        /// </summary>
        protected virtual void CreditInServiceEvent(BaseEvent evt)
        {
            EventState eventState = EventState.IdleState;

            if (evt.EventType == EventType.InServiceEvent)
            {
                eventState = ((InServiceEvent)evt).EventState;
            }
            else if (evt.EventType == EventType.OutOfServiceEvent)
            {
                eventState = ((OutOfServiceEvent)evt).EventState;
            }
            else if (evt.EventType == EventType.MonitorSetEvent)
            {
                eventState = ((MonitorSetEvent)evt).EventState;
            }

            bool inService = eventState != EventState.OutOfServiceState && eventState != EventState.Removed;
            ExtensionNow.InService = inService;

            if (eventState == EventState.Removed)
            {
                ExtensionNow.CreditState(AgentStates.NotLoggedOut, evt.EventTime, AgentStates.Unknown);
                return;
            }

            if (eventState == EventState.IdleState)
            {
                if (evt.EventType == EventType.MonitorSetEvent && ExtensionNow.AvailableState == AgentAvailableState.Idle)
                {
                    if (Logger.ShouldLog(Level.WARN))
                    {
                        Logger.Log(Level.WARN, "VoiceExtn::CreditInServiceEvent() - Not Resetting IDLE Time on DN: [{0}]", ExtensionNow.Device.ID);
                    }
                    return;
                }

                ExtensionNow.CreditState(AgentStates.Available, evt.EventTime, AgentStates.Unknown);
            }
        }

        /// <summary>
        /// Uses the primary media's ACD clock rather than the event time. Active sets DND with the
        /// current code unless the state is already DND. Confirmed removes DND when the state shows
        /// DND. If a busy line hides the DND flag, only the flag is cleared and no state change is
        /// credited.
        /// </summary>
        private void CreditActivateFeatureEvent(ActivateFeatureEvent activateFeatureEvent)
        {
            if (activateFeatureEvent.FeatureType == ActivateFeatureType.DNDFeature && ExtensionNow != null)
            {
                DateTime time = StatisticManager.GetACDTimeByMedia(MediaServer.ID);
                AgentStates state = GetOverridingState();

                if (activateFeatureEvent.State == FeatureState.Active && state != AgentStates.DND)
                {
                    SetDND(time, DNDCode);
                }
                else if (activateFeatureEvent.State == FeatureState.Confirmed && state == AgentStates.DND)
                {
                    RemoveDND(time);
                }
                else if (activateFeatureEvent.State == FeatureState.Confirmed && IsDND)
                {
                    IsDND = false;
                }
            }
        }

        /// <summary>
        /// Turns a saved state back into the matching transition on the overriding line. The queue
        /// comes from the call's link for this device, so it may be null. Hold-like states are all
        /// restored by retrieving the hold, and states with no mapping are only logged.
        /// </summary>
        private void SetState(AgentStates newState, ConvMetadata call, BaseEvent evt)
        {
            DateTime time = evt.EventTime;
            Queue queue = null;

            if (call != null)
            {
                queue = call.GetQueueForDevice(this);
            }

            switch (newState)
            {
                case AgentStates.ACD:
                    AnswerACD(evt, queue, GetOverridingLine());
                    break;
                case AgentStates.NonACD:
                    AnswerNonACD(time, GetOverridingLine());
                    break;
                case AgentStates.ACDHold:
                case AgentStates.CallWaiting:
                case AgentStates.OutboundHold:
                    RetrieveHold(time, GetOverridingLine());
                    break;
                case AgentStates.LoggedIn:
                    Login(time);
                    break;
                case AgentStates.NotLoggedOut:
                    Logout(time);
                    break;
                case AgentStates.OffHook:
                    OffHook(time, GetOverridingLine());
                    break;
                case AgentStates.Outbound:
                    MakeOutbound(time, GetOverridingLine(), DeviceDomain.External);
                    break;
                case AgentStates.Ringing:
                    RingingACD(time, queue, GetOverridingLine());
                    break;
                default:
                    Logger.Log(Level.ERROR, "State change requested but cannot generically switch to state {0}", newState);
                    break;
            }
        }

        internal void SetRingGroupPresence(RingGroup ringGroup, bool present)
        {
            // The presence data decides what being present in a ring group means for queue counts.
            this.ExtnPresenceData.SetPresence(ringGroup, present);
        }

        /// <summary>
        /// Resets per-instance tracking and builds the interval manager and the now-data. Worktimer
        /// state changes from the now-data are routed to OnWorktimerStateChanged.
        /// </summary>
        protected void Init(StatisticMgr deviceMgr, Guid pKey)
        {
            this.Lines = new Dictionary<int, LineInfo>();
            this.m_AgentsLoggedInToExtn = new Dictionary<VoiceAgent, VoiceAgent>();
            this.m_TransferredToQueue = null;
            this.IntervalData = new VoiceExtnIntervalDataMgr(this);
            this.ExtensionNow = new VoiceExtnNow(this);
            this.ExtensionNow.OnWorktimerStateChanged += OnWorktimerStateChanged;
            this.HasReceivedACD = false;
            this.IsReseizetimer = false;
            this.m_IsReseizetimerCovered = false;
            this.m_ReseizetimerStart = DateTime.MinValue;
            this.MitaiTime = DateTime.MinValue;
            this.PreConferenceCallState = AgentStates.Not_Recorded;
        }

        /// <summary>
        /// Credits a finished worktimer interval with the last call's domain and ACD type, which
        /// SMDR records and answers set earlier.
        /// </summary>
        private void OnWorktimerStateChanged(object sender, DeviceNowData.WorktimerStateChangedArgs args)
        {
            //. Bug 30707: do not credit interval worktimer unless this is an ACD extn
            if (AssocQueue is VoiceQueue && ((VoiceQueue)AssocQueue).IncludeWorkTimer)
            {
                ((VoiceExtnIntervalDataMgr)IntervalData).CreditWorkTimer(args.StartTime, args.Duration, LastAcdCallDomain, LastAcdCallType);
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected void FireClassificationCodeEnteredEvent(AccCode accountCode)
        {
            if (this.OnClassificationCodeEntered == null)
            {
                return;
            }

            DateTime time = this.StatisticManager == null ? DateTime.Now : this.GetActiveAgentMediaTime();
            this.OnClassificationCodeEntered(this, new ClassificationCodeEnteredArgs(
                time,
                this,
                accountCode
                ));
        }

        public LineInfo GetCreateLine(int line)
        {
            LineInfo lineInfo = null;

            if (this.IgnoreSecondaryLines && 0 < line)
            {
                if (this.Lines.ContainsKey(line))
                {
                    lineInfo = this.Lines[line];
                }

                if (lineInfo != null && !lineInfo.IsIdle)
                {
                    //.  if no StatisticManager yet, don't bother
                    if (this.StatisticManager != null)
                    {
                        lineInfo.Idle(this.GetActiveAgentMediaTime());
                    }
                }
            }
            else
            {
                if (this.Lines.ContainsKey(line))
                {
                    lineInfo = this.Lines[line];
                }

                if (lineInfo == null)
                {
                    lineInfo = new VoiceLineInfo(this, line);
                    this.Lines.Add(line, lineInfo);
                }
            }
            return lineInfo;
        }

        private void SetLineStateTimes(DateTime time)
        {
            // Line state times are restamped to the login time so durations start from the login.
            foreach (LineInfo line in this.Lines.Values)
            {
                line.SetStateTimes(time);
            }
        }

        /// <summary>
        /// Applies one ACD record. It first links or drops the associated agent, then decides
        /// whether the record's queue replaces AssocQueue, then runs the first matching agent
        /// action in a fixed order, then handles MiTAI request codes. Last it updates the
        /// received-ACD and in-service flags and audits the lines.
        /// </summary>
        private void CreditACD(IACDRecord record)
        {
            IACDFunctionCode funcCode = record.Parser;
            IMiTAIFunctionCode miTAIFunctionCode = record.Parser as IMiTAIFunctionCode;

            if (record.Agent != null)
            {
                if (funcCode != null)
                {
                    if (!funcCode.IsAgentLogoutEvent)
                    {
                        // Only MiTAI function codes that are not login or logout requests link the
                        // record's agent. Other parser types never do.
                        if (miTAIFunctionCode != null &&
                            !miTAIFunctionCode.IsMiTAIAgentLogoutReqEvent &&
                            !miTAIFunctionCode.IsMiTAIAgentLogoutEvent &&
                            !miTAIFunctionCode.IsMiTAIAgentLoginReqEvent)
                        {
                            // Ports never take an agent. The attempt is only logged.
                            if (!Devices.BALExtensions.IsPort(this.ExtensionType))
                            {
                                AssocAgent = record.Agent as VoiceAgent;
                                if (!m_AgentsLoggedInToExtn.ContainsKey(AssocAgent))
                                {
                                    m_AgentsLoggedInToExtn.Add(AssocAgent, AssocAgent);
                                }
                            }
                            else
                            {
                                if (Logger.ShouldLog(Level.WARN))
                                {
                                    Logger.Log(Level.WARN, "VoiceExtn.CreditACD: Attempt to associate ivr port {0} to agent {1} - {2}", ID, record.Agent.ID, record.Parser.Record);
                                }
                            }
                        }
                    }
                }
            }
            else if (record.Parser.IsPBXEvent && AssocAgent != null)
            {
                // A PBX record without an agent means nobody is logged in, unless a logout is
                // still pending for the current agent.
                if (!AssocAgent.HasPendingLogout)
                {
                    AssocAgent = null;
                }
            }

            if (record.Queue != null)
            {
                bool shouldUseQueueFromAcdRecord = false;

                // While on an ACD call, a queue created from the stream with an ID that fails
                // quick validation may replace the current queue only when there is none.
                // Otherwise the MiTAI timing rule decides.
                if (AgentStateHelper.IsACDToQueue(this.GetOverridingState()))
                {
                    if (!record.Queue.IsCreatedFromStream ||
                        DeviceID.QuickValidateQueueID(record.Parser.Queue) ||
                        AssocQueue == null)
                    {
                        shouldUseQueueFromAcdRecord = ShouldUseQueueFromAcdRecord(record);
                    }
                }
                else
                {
                    shouldUseQueueFromAcdRecord = ShouldUseQueueFromAcdRecord(record);
                }

                if (shouldUseQueueFromAcdRecord)
                {
                    AssocQueue = record.Queue as Queues.StatisticsQueue;
                    this.IsQueueLoadedFromMitaiForThisCall = false;
                }
            }

            // Only the first matching branch runs. For example, a set-MKB record with code ID "0"
            // arriving 10 seconds after a software-worktimer request fails IsSetMakeBusyEvent (10
            // ≤ 15) and is caught later by IsSetOldPFWorktimerEvent.
            if (funcCode.IsAgentLoginEvent)
            {
                Login(record.ACDTime);
            }
            else if (funcCode.IsAgentLogoutEvent)
            {
                Logout(record.ACDTime);
            }
            else if (funcCode.IsAgentSetDNDEvent)
            {
                SetDND(record.ACDTime, null);
            }
            else if (funcCode.IsAgentRemoveDNDEvent)
            {
                RemoveDND(record.ACDTime);
            }
            else if (IsSetMakeBusyEvent(record))
            {
                SetMKB(record.ACDTime, record.MKBCode);
            }
            else if (IsRemoveMakeBusyEvent(funcCode))
            {
                RemoveMKB(record.ACDTime);
            }
            else if (funcCode.IsAgentAnsACDEvent)
            {
                AnswerACD(record.ACDTime, record.Queue, record.Parser.Line);
            }
            else if (funcCode.IsAgentAnsNetACDEvent)
            {
                AnswerACD(record.ACDTime, record.Queue, record.Parser.Line);
            }
            else if (funcCode.IsAgentAnsNonACDEvent)
            {
                // For a ring-group extension without a configured agent whose queue is a ring
                // group, non-ACD answer records are ignored, because call events credit that
                // extension.
                if (AssocQueue == null || !AssocQueue.IsRingGroup || HasConfiguredAgentLoggedIn || !this.IsRingGroupExtn)
                {
                    AnswerNonACD(record.ACDTime, record.Parser.Line);
                }
            }
            else if (funcCode.IsAgentOutboundEvent)
            {
                MakeOutbound(record.ACDTime, record.Parser.Line, DeviceDomain.External);
            }
            else if (funcCode.IsAgentIdleEvent)
            {
                Idle(record.ACDTime, record.Parser.Line, record.Parser.IdleModifier);
            }
            else if (IsSetWorktimerEvent(record))
            {
                SetWorktimer(record.ACDTime, record.Parser.Line);
            }
            else if (IsRemoveWorktimerEvent(record))
            {
                RemoveWorktimer(record.ACDTime, record.Parser.Line);
            }
            else if (IsSetOldPFWorktimerEvent(record))
            {
                SetOldPFWorktimer(record.ACDTime);
            }
            else if (IsRemoveOldPFWorktimerEvent(record))
            {
                RemoveOldPFWorktimer(record.ACDTime);
            }
            else if (funcCode.IsAgentHoldEvent)
            {
                Hold(record.ACDTime, record.Parser.Line);
            }
            else if (funcCode.IsAgentRetrieveHoldEvent)
            {
                RetrieveHold(record.ACDTime, record.Parser.Line);
            }
            else if (funcCode.IsAgentHoldAbdnEvent)
            {
                HoldAbandoned(record.ACDTime, record.Parser.Line);
            }
            else if (funcCode.IsAgentRingingEvent)
            {
                RingingACD(record.ACDTime, record.Queue, record.Parser.Line);
            }
            else if (funcCode.IsAgentStopRingingEvent)
            {
                StopRingingACD(record.ACDTime, record.Queue, record.Parser.Line);
            }
            else if (funcCode.IsExtnCallClassificationCode)
            {
                EnterClassificationCode(record.AccountCode);
            }
            else if (miTAIFunctionCode != null)
            {
                // A set-MKB request only stores the requested code and time. The actual MKB change
                // comes from a later set-MKB record.
                if (miTAIFunctionCode.IsMiTAIAgentSetMKBReqEvent)
                {
                    //. sometimes we get a slightly blurred picture of what is going on, particularly around times of
                    //. date change signal. getting the parser record time with a double digested active media date
                    //. hopefully has the effect of giving us the date from the acd stream filtered by the active
                    //. media's time, thus creating a stackable interval before a record gets parsed into a known mkbcode.
                    DateTime evtTime = record.ACDTime;
                    // When the record came from a media other than the active one, its clock time
                    // is placed on the active media's date. Invalid date parts are logged and the
                    // exception is rethrown.
                    if (record.Media != ActiveMedia)
                    {
                        IACDParser acdParser = record.Parser;
                        try
                        {
                            DateTime activeAgentMediaDateTime = this.GetActiveAgentMediaTime();
                            evtTime = new DateTime(activeAgentMediaDateTime.Year, activeAgentMediaDateTime.Month, activeAgentMediaDateTime.Day, acdParser.Hours, acdParser.Minutes, acdParser.Seconds);
                        }
                        catch (Exception)
                        {
                            Logger.Log(Level.ERROR, "Record date error {0}", record.Parser.Record);
                            throw;
                        }
                    }
                    SetMKBCode(evtTime, record.MKBCode);
                }
                if (miTAIFunctionCode.IsMiTAIAgentSetDNDReqEvent)
                {
                    SetDNDCode(record.ACDTime, record.DNDCode);
                    SetDNDNotes(record.UserNotes);
                }

                if (miTAIFunctionCode.IsMiTAIAgentRemoveDNDReqEvent)
                {
                    SetDNDNotes(string.Empty);
                }
            }
            // Once any PBX event has been seen it stays true until ACDDateChanged resets it.
            this.HasReceivedACD = this.HasReceivedACD || funcCode.IsPBXEvent;
            UpdateInServiceStateWithAcd(funcCode);

            AuditLines();
        }

        /// <summary>
        /// Every call id of the merged conversation other than its original one is folded into the
        /// original in the now-data.
        /// </summary>
        public override void OnConversationsMerged(ConvMetadata newCall, ConvMetadata deadCall)
        {
            string primaryGcid = newCall.OriginalGlobalCallId;
            HashSet<string> gcidsSeen = new HashSet<string>(newCall.GlobalCallIDs);

            foreach (string subGcid in newCall.GlobalCallIDs)
            {
                if (!subGcid.Equals(primaryGcid) && gcidsSeen.Contains(subGcid))
                {
                    if (ExtensionNow != null)
                    {
                        ExtensionNow.MergeConversations(primaryGcid, subGcid);
                    }
                }
            }
        }

        /// <summary>
        /// Hot-desking agents' records never change the extension's in-service flag, and no record
        /// turns the flag off.
        /// </summary>
        private void UpdateInServiceStateWithAcd(IACDFunctionCode acdFunctionCode)
        {
            if (AssocAgent == null || !AssocAgent.IsHotdesking)
            {
                if (acdFunctionCode.IndicatesAgentInService)
                {
                    this.ExtensionNow.InService = true;
                }
            }
        }

        /// <summary>
        /// Decides whether an ACD record's queue should replace a queue that came from a MiTAI
        /// event. It returns true when no MiTAI queue is in force, when the queues differ, or when
        /// a ringing record is too far in time from the MiTAI event. Example: MiTAI queue set at
        /// 10:00:00, ringing record at 10:00:05, threshold 3: 5 &gt; 3, so true.
        /// </summary>
        private bool ShouldUseQueueFromAcdRecord(IACDRecord acdRecord)
        {
            if (!this.IsQueueLoadedFromMitaiForThisCall)
            {
                //. queue was loaded from acd record
                return true;
            }

            if (this.AssocQueue == null)
            {
                //. we have no queue we loaded from mitai, but we loaded it some other way
                return true;
            }

            if (acdRecord.Queue != null && acdRecord.Queue.ID != this.AssocQueue.ID)
            {
                //. we have a different queue loaded, which was not from mitai
                return true;
            }

            if (acdRecord.Parser.IsAgentRingingEvent && (System.Math.Abs((AssocQueueLoadedFromMitaiTime - acdRecord.ACDTime).TotalSeconds) > MitaiTimeDifferenceThreshold))
            {
                return true;
            }

            return false;
        }

        private void SetDNDNotes(string userNotes)
        {
            // A change only in letter case keeps the stored notes.
            if (!string.Equals(userNotes, this.UserNotes, StringComparison.CurrentCultureIgnoreCase))
            {
                this.UserNotes = userNotes;
            }
        }

        /// <summary>
        /// Accepts only account codes flagged as classification codes. A code entered while
        /// Available right after NonCompliance is dropped. A running software worktimer also blocks
        /// recording, unless the state is NonCompliance. The default non-compliance code sets no
        /// flag and fires no event.
        /// </summary>
        private void EnterClassificationCode(Device classificationCode)
        {
            if (!(classificationCode is AccCode) || !(classificationCode as AccCode).IsClassificationCode)
            {
                return;
            }

            if (GetOverridingState().Equals(jaltaRen.BAL.DataAnalysis.AgentStates.Available))
            {
                if (this.PreviousState.Equals(AgentStates.NonCompliance))
                {
                    return;
                }
            }

            if (!this.IsPFWorktimer || GetOverridingState() == AgentStates.NonCompliance)
            {
                if (classificationCode.ID != AccCode.DefaultNonComplianceCodeID)
                {
                    m_ClassCodeReceivedSinceLastIdle = true;
                    this.FireClassificationCodeEnteredEvent(classificationCode as AccCode);
                    this.ExtensionNow.Dirty = true;
                    if (this.AssocAgent != null)
                    {
                        this.AssocAgent.AgentNow.Dirty = true;
                    }
                }
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Not setting ClassCodeReceived flag or firing event on extension {0} because extension is in Software Worktimer and state is {1}", this.ID, GetOverridingState());
                }
            }
        }

        /// <summary>
        /// MKB removal records are ignored while either kind of software worktimer runs, so they
        /// cannot end the worktimer's MKB.
        /// </summary>
        protected bool IsRemoveMakeBusyEvent(IACDFunctionCode acdFunctionCode)
        {
            // ignore removing of mkb while in software worktimer
            return acdFunctionCode.IsAgentRemoveMKBEvent && !this.IsPFWorktimer && !this.IsOldPFWorkTimer;
        }

        /// <summary>
        /// A set-MKB record counts only with a resolved code and when it is not a duplicate. A
        /// pending ordinary request makes it count at once. A code "0" record near a pending
        /// request is counted only beyond the timeout, comparing times of day; for example, a
        /// request at 10:00:00 and a record at 10:00:20 give 20 &gt; 15, so true.
        /// </summary>
        protected bool IsSetMakeBusyEvent(IACDRecord acdRecord)
        {
            if (!acdRecord.Parser.IsAgentSetMKBEvent || acdRecord.MKBCode == null)
            {
                return false;
            }

            if (IsDuplicateSetMakeBusyEvent(acdRecord))
            {
                return false;
            }

            if (this.MKBCodeRequest != null &&
                !this.MKBCodeRequest.IsPFWorkTimerCode &&
                !this.MKBCodeRequest.IsReseizeTimerCode)
            {
                return true;
            }

            if (this.MKBCodeRequestStart != DateTime.MinValue &&
                acdRecord.MKBCode.ID == "0")
            {
                TimeSpan deltaTime = this.MKBCodeRequestStart.TimeOfDay - acdRecord.ACDTime.TimeOfDay;
                return deltaTime.Duration().TotalSeconds > PFWKTRequestTimeout;
            }

            return true;
        }


        /// <summary>
        /// Example: old-style worktimer started at 10:00:00 and a code "0" record at 10:00:01 gives
        /// 1 ≤ 2, a duplicate. Records earlier than the start give negative deltas and count as
        /// duplicates too.
        /// </summary>
        private bool IsDuplicateSetMakeBusyEvent(IACDRecord record)
        {
            var deltaTime = record.ACDTime.TimeOfDay - m_worktimerStart.TimeOfDay;
            var deltaTimeInSeconds = (int)deltaTime.TotalSeconds;
            return (this.IsOldPFWorkTimer && record.MKBCode.ID == "0" && (deltaTimeInSeconds <= m_duplicateSetMakeBusyEventThresholdInSeconds));
        }

        /// <summary>
        /// Delegates to the parser's worktimer flag.
        /// </summary>
        protected bool IsSetWorktimerEvent(IACDRecord acdRecord)
        {
            return acdRecord.Parser.IsAgentWorktimerEvent;
        }

        /// <summary>
        /// Delegates to the parser's remove-worktimer flag.
        /// </summary>
        protected bool IsRemoveWorktimerEvent(IACDRecord acdRecord)
        {
            return acdRecord.Parser.IsAgentRemoveWorktimerEvent;
        }

        /// <summary>
        /// A code "0" set-MKB record starts the old-style software worktimer only when the pending
        /// request is the software-worktimer code and lies within the timeout of the record. Unlike
        /// IsSetMakeBusyEvent, it compares full date-times. Example: request at 09:59:50, record at
        /// 10:00:00 gives 10 ≤ 15, so true.
        /// </summary>
        protected bool IsSetOldPFWorktimerEvent(IACDRecord record)
        {
            var parser = record.Parser;
            var mkbCode = record.MKBCode;

            if (parser == null || !parser.IsAgentSetMKBEvent || mkbCode == null || mkbCode.ID != "0")
            {
                return false;
            }

            if (this.MKBCodeRequest == null || !this.MKBCodeRequest.IsPFWorkTimerCode)
            {
                return false;
            }

            TimeSpan deltaTime = this.MKBCodeRequestStart - record.ACDTime;
            return deltaTime.Duration().TotalSeconds <= PFWKTRequestTimeout;
        }

        /// <summary>
        /// Ending the old-style worktimer also needs a line that still has a worktimer underneath.
        /// </summary>
        protected bool IsRemoveOldPFWorktimerEvent(IACDRecord record)
        {
            bool rval = false;

            if (record.Parser.IsAgentRemoveMKBEvent && this.IsOldPFWorkTimer)
            {
                rval = (GetWorktimerLine() != null);
            }

            return rval;
        }

        /// <summary>
        /// Credits an SMDR record to intervals and account codes and sets the last call's domain
        /// and type. The type is set only while it is still Unknown. Example: a transferred ACD
        /// call with the transferred-ACD setting off becomes NonAcd. When this extension is the
        /// third party of an ACD call, it is downgraded to NonAcd under the same setting.
        /// </summary>
        protected void CreditSMDR(IRecord record)
        {
            //.  anything but a POTS call means an agent has logged in.
            //.  test mode (interval wipe) is an exception
            if (!Global.IsTestMode && HaveAgentsLoggedIn == true && Global.License.HasCCStarterPack == false)
            {
                return;
            }

            // Interval crediting happens before the SMDR type check, so a non-SMDR record passed
            // here still reaches the intervals.
            ExtnInterval interval = (ExtnInterval)IntervalData.CreditInterval(record);
            if (interval != null)
            {
                FireByPeriodChangedEvent(interval);
            }

            if (!record.IsSMDR())
            {
                return;
            }

            ISMDRRecord smdrRecord = record.SMDRCast();
            UpdateAssociatedQueueFromSmdr(smdrRecord);

            if (Device.CreditAsAccountCode(smdrRecord))
            {
                // Account codes are credited to this device when the setting says to credit by
                // agent, or when the record itself says this device should get them.
                if (GlobalStats.StatisticGlobal.Settings.CreditAccountCodeByAgentWhenCallTransferedWithAccountCode || smdrRecord.CreditAccountCode(this))
                {
                    DeviceByDeviceData.Credit(smdrRecord.AccountCode, record);
                }
            }
            else if (smdrRecord.AccountCode != null && smdrRecord.AccountCode.IsClassificationCode)
            {
                EnterClassificationCode(smdrRecord.AccountCode);
            }

            m_LastAcdCallDomain = smdrRecord.IsInternalCall ? CallDomain.Internal : CallDomain.External;

            if (LastAcdCallType == AcdCallType.Unknown)
            {
                if (smdrRecord.IsNonACDCall || (smdrRecord.IsTransferedCall && smdrRecord.IsACDCall && !GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments))
                {
                    m_lastAcdCallType = AcdCallType.NonAcd;
                }
                else if (smdrRecord.IsACDCall)
                {
                    m_lastAcdCallType = AcdCallType.Acd;
                }
                else if (smdrRecord.IsOutboundCall)
                {
                    m_lastAcdCallType = AcdCallType.Outbound;
                }
                else
                {
                    m_lastAcdCallType = AcdCallType.Unknown;
                }
            }

            if ((smdrRecord.ThirdAgent != null && (smdrRecord.ThirdAgent as VoiceAgent).AssocExtn == this) || smdrRecord.ThirdExtn == this)
            {
                if (this.LastAcdCallType == AcdCallType.Acd && !GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments)
                {
                    m_lastAcdCallType = AcdCallType.NonAcd;
                }
            }
        }

        /// <summary>
        /// An SMDR record may set the queue only while no MiTAI queue is in force, and only when
        /// this extension is the called party and the dialed digits resolve to a statistics queue.
        /// </summary>
        private void UpdateAssociatedQueueFromSmdr(ISMDRRecord smdr)
        {
            if (this.IsQueueLoadedFromMitaiForThisCall)
            {
                return;
            }

            var queue = smdr.DigitsDialedQueue as StatisticsQueue;
            if (queue != null && smdr.CalledParty == this)
            {
                this.AssocQueue = queue;
            }
        }

        /// <summary>
        /// Ringing records reset the recall flag before the line rings.
        /// </summary>
        protected void RingingACD(DateTime time, Queue queue, int line)
        {
            IsRecallReceived = false;

            LineInfo lineInfo = GetCreateLine(line);
            RingingACD(time, queue, lineInfo);
        }

        /// <summary>
        /// With a line, ringing is recorded on it and the MiTAI time is stamped. Without one, the
        /// now-data is forced to Ringing directly.
        /// </summary>
        public void RingingACD(DateTime time, Queue queue, LineInfo lineInfo)
        {
            if (lineInfo != null)
            {
                this.MitaiTime = time;
                lineInfo.RingingACD(time, queue);
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Attempting to set extension state to ringing, but there is associated voice line.");
                }
                this.ExtensionNow.ForceState(AgentStates.Ringing);
            }
        }

        /// <summary>
        /// Same as RingingACD, but non-ACD and without a queue.
        /// </summary>
        public void RingingNonACD(DateTime time, LineInfo lineInfo)
        {
            if (lineInfo != null)
            {
                this.MitaiTime = time;
                lineInfo.RingingNonACD(time);
            }
            else
            {
                //.  if interval data or state is not yet set up, this can occur
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Attempting to set extension state to nonacd ringing, but there is associated voice line.");
                }
                this.ExtensionNow.ForceState(AgentStates.RingingNonACD);
            }
        }

        /// <summary>
        /// Stopping an ACD ring counts as returning idle for the last-ACD-idle time. Without a
        /// line, Available is forced.
        /// </summary>
        protected void StopRingingACD(DateTime time, Queue queue, int line)
        {
            LineInfo lineInfo = GetCreateLine(line);

            if (lineInfo != null)
            {
                m_LastACDIdleTime = time;
                lineInfo.StopRingingACD(time, queue);
            }
            else
            {
                if (Logger.ShouldLog(Level.ERROR))
                {
                    Logger.Log(Level.ERROR, "Attempting to stop acd ringing state and switch to idle, but there is associated voice line.");
                }
                this.ExtensionNow.ForceState(AgentStates.Available);
            }
        }

        /// <summary>
        /// Without a line, OffHook is forced on the now-data directly.
        /// </summary>
        public void OffHook(DateTime time, LineInfo lineInfo)
        {
            if (lineInfo != null)
            {
                lineInfo.OffHook(time);
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Attempting to set extension state to offhook, but there is associated voice line.");
                }
                this.ExtensionNow.ForceState(AgentStates.OffHook);
            }
        }

        public void SetUnknown(DateTime time)
        {
            // Forces Not_Recorded directly on the now-data; lines are not touched.
            this.ExtensionNow.ForceState(AgentStates.Not_Recorded);
        }

        /// <summary>
        /// The call type is reset before the line is resolved, because reset depends on the state
        /// from before the answer.
        /// </summary>
        protected void AnswerACD(DateTime time, Queue queue, int line)
        {
            CheckAndResetLastAcdCallType();

            LineInfo lineInfo = GetCreateLine(line);

            AnswerACD(time, queue, lineInfo);
        }

        /// <summary>
        /// Answers ACD from a call event and starts the call segment. A pickup while already on an
        /// ACD call returns before any change, recall flags included. Ringing is checked before and
        /// after the answer: if this answer ended the ringing, the ring duration from the now-data
        /// is passed to the segment.
        /// </summary>
        public void AnswerACD(BaseEvent evt, Queue queue, LineInfo lineInfo)
        {
            if (evt != null)
            {
                CallEstablishedEvent callEstablishedEvent = evt as CallEstablishedEvent;
                if (callEstablishedEvent != null && callEstablishedEvent.EventCause == CallEstablishedCause.Pickup)
                {
                    if (AgentStateHelper.IsACDToQueue(GetOverridingState()))
                    {
                        return;
                    }
                }
                bool overridingLineRinging = false;
                bool overridingLineStillRinging = false;
                if (lineInfo != null)
                {
                    overridingLineRinging = lineInfo.IsRinging;
                }

                AnswerACD(evt.EventTime, queue, lineInfo);
                if (lineInfo != null)
                {
                    overridingLineStillRinging = lineInfo.IsRinging;
                }

                ConvMetadata call = GetLinkedCall(evt as CallEvent);
                if (call != null && callEstablishedEvent != null)
                {
                    RingGroup ringGrp = queue as RingGroup;
                    if (ringGrp != null && callEstablishedEvent.EventCause == CallEstablishedCause.AnsweredInvoked)
                    {
                        // For an AnsweredInvoked ring-group answer, the call counts as picked up
                        // by collect call when neither this extension nor the ring group had the
                        // call distributed.
                        bool pickedUpByCollectCall = !this.CallDistributed && !ringGrp.CallDistributed;
                        call.StartCallSegment(evt.EventTime, this, overridingLineRinging && !overridingLineStillRinging ? this.ExtensionNow.PreviousStateStartDurationTime[(int)AgentStates.Ringing] : 0, queue, false, pickedUpByCollectCall, true);
                    }
                    else if (callEstablishedEvent.EventCause == CallEstablishedCause.Transfer)
                    {
                        call.StartCallSegment(evt.EventTime, this, 0, queue, false, true, true);
                    }
                    else if (callEstablishedEvent.EventCause == CallEstablishedCause.CollectedTransfer)
                    {
                        call.StartCallSegment(evt.EventTime, this, 0, queue, false, true, true);
                    }

                    if (ringGrp != null)
                    {
                        // The first answer of a distributed call to a member ring group takes the
                        // call. Every other member's link and distributed flag are cleared, and
                        // the call is linked to this extension alone.
                        if (ringGrp.CallDistributed && RingGroups.ContainsKey(ringGrp.MakeKey()))
                        {
                            ringGrp.CallDistributed = false;

                            foreach (VoiceExtn assocExtn in ringGrp.Extensions.Values)
                            {
                                if (!assocExtn.Equals(this))
                                {
                                    call.SetQueueForDevice(assocExtn, null);
                                    assocExtn.CallDistributed = false;
                                }
                            }

                            call.SetQueueForDevice(this, ringGrp);
                        }
                    }
                    else
                    {
                        // A non-ring-group queue instead records this device as the answering
                        // device for it.
                        call.AddAnsweredDevice(this, queue);
                    }
                }

                this.CallDistributed = false;
            }

            this.IsMiTAIRecallReceived = false;
            this.IsTransferRecallNoAnswerReceived = false;
        }

        /// <summary>
        /// Any MKB is removed first, so the agent does not stay made busy on an ACD call. It always
        /// marks the last call type as Acd, even when no line exists.
        /// </summary>
        public void AnswerACD(DateTime time, Queue queue, LineInfo lineInfo)
        {
            //. answering an ACD call should clear MKB
            if (IsMKB)
            {
                RemoveMKB(time);
            }

            if (lineInfo != null)
            {
                lineInfo.AnswerACD(time, queue);
            }
            else
            {
                if (Logger.ShouldLog(Level.ERROR))
                {
                    Logger.Log(Level.ERROR, "Attempting to change extension state to ACD, but there is no associated voice line.");
                }
                this.ExtensionNow.ForceState(AgentStates.ACD);
            }

            m_lastAcdCallType = AcdCallType.Acd;
        }

        /// <summary>
        /// Moves a non-ACD participant onto ACD crediting for the given queue: it joins the call's
        /// participants, is linked to the queue, answers ACD on its line, and is recorded as an
        /// answering device. Nothing changes unless the overriding line is in a non-ACD state.
        /// </summary>
        private void SwitchToACD(DateTime time, ConvMetadata call, Queue queue)
        {
            LineInfo line = GetOverridingLine();
            if (line != null && LineStateHelper.IsNonACDState(line.CurrentLineState))
            {
                if (!call.CallParticipants.ContainsKey(PKey))
                {
                    call.CallParticipants.Add(PKey, ID);
                }

                call.DevicesAffected.Add(this);
                call.SetQueueForDevice(this, queue);
                AnswerACD(time, queue, line);
                call.AddAnsweredDevice(this, queue);
            }
        }

        /// <summary>
        /// Answers that start from Available, DND or MKB begin a new call, so the previous call
        /// type is forgotten.
        /// </summary>
        private void CheckAndResetLastAcdCallType()
        {
            AgentStates state = GetOverridingState();
            if (state == AgentStates.Available || state == AgentStates.DND || state == AgentStates.MKB)
            {
                m_lastAcdCallType = AcdCallType.Unknown;

            }
        }

        /// <summary>
        /// Starts the software worktimer on the ACD line, or on the first line in an ACD state. The
        /// queue's mandatory-classification rule is copied first so SetMKB can enforce it. The
        /// worktimer flag is set only when a line was found.
        /// </summary>
        private void SetWorktimer(DateTime time, int line)
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, AssocQueue != null ?
                    string.Format("{0} (dialable {1}); software worktimer {2}", AssocQueue.ID, AssocQueue.Dialable, ((AssocQueue.IsWrapUpTimeEnabled) ? string.Format("set to {0} seconds", AssocQueue.WrapUpDuration) : "disabled")) :
                    "is blank");
            }

            VoiceQueue voiceQueue = AssocQueue as VoiceQueue;
            if (voiceQueue != null)
            {
                // this needs to be done because the classification is checked for Agent Soft Worktimer.
                this.m_IsClassificationCodeRequired = voiceQueue.IsClassificationCodeMandatory;
            }

            LineInfo lineInfo = GetAcdLine(line);

            if (lineInfo != null)
            {
                lineInfo.SetWorktimer(time);

                // Defect 23999, 24130 : As AssocQueue can be null, assumed software worktimer if worktimer line was found.
                m_IsPFWorktimer = true;
            }


        }

        /// <summary>
        /// Returns the requested line when it is ACD or ACD-hold, else the first such line in the
        /// dictionary, else the requested line itself, which may be null or not ACD.
        /// </summary>
        private LineInfo GetAcdLine(int line)
        {
            LineInfo lineInfo = GetCreateLine(line);
            if (!IsLineInAnyACDState(lineInfo))
            {
                foreach (LineInfo possibleAcdLine in this.Lines.Values)
                {
                    if (IsLineInAnyACDState(possibleAcdLine))
                    {
                        lineInfo = possibleAcdLine;
                        break; // Defect 30232: only find one line in ACD state.  This can cause losing credit for live workitmer.  Can't use last found as above
                    }
                }
            }

            return lineInfo;
        }

        /// <summary>
        /// A null line counts as not ACD.
        /// </summary>
        private static bool IsLineInAnyACDState(LineInfo lineInfo)
        {
            return lineInfo != null &&
                   (lineInfo.IsACD || lineInfo.IsACDHold);
        }

        private void SetOldPFWorktimer(DateTime time)
        {
            LineInfo workTimerLine = GetWorktimerLine() ?? GetCreateLine(0);
            m_PFWorktimerStartTime = DateTime.MinValue;
            MKBCode = DeviceManager.GetMKBCode(MKBCode.PFWorkTimerCode, MediaServer.FKSite);
            m_IsOldPFWorkTimer = true;
            m_worktimerStart = time;
            if (workTimerLine != null)
            {
                workTimerLine.SetWorktimer(time);
            }

            if (this.MKBCode == null)
            {
                this.MKBCode = this.MKBCodeRequest;
                this.MKBStart = this.MKBCodeRequestStart;
            }

            this.MKBCodeRequest = null;
            this.MKBCodeRequestStart = DateTime.MinValue;
        }

        /// <summary>
        /// Returns the first line with a worktimer underneath, or null.
        /// </summary>
        private LineInfo GetWorktimerLine()
        {
            foreach (LineInfo candidateLine in this.Lines.Values)
            {
                if (candidateLine.IsUnderlyingWorktimer)
                {
                    return candidateLine;
                }
            }

            return null;
        }

        /// <summary>
        /// Ends the software worktimer from a record. It does nothing while the old-style worktimer
        /// runs or a software-worktimer request is pending, so those stay in force. It also clears
        /// the classification-required flag.
        /// </summary>
        private void RemoveWorktimer(DateTime time, int line)
        {
            if (m_IsOldPFWorkTimer || this.MKBCodeRequest != null && (this.MKBCodeRequest.IsPFWorkTimerCode))
            {
                return;
            }

            LineInfo lineInfo = GetWorktimerLine(line);
            m_IsPFWorktimer = false;
            RemoveWorktimerFromLine(time, lineInfo);
            //For the existing lines the m_LastACDIdleTime would not get updated consider a QC call as follows -  SetWorktimer half hour back when call started
            // with 1 min left in the call QC  would be updated  at 30th minute and call is still in WorkTimer - then RemoveWorkTimerFromLine would be called but
            // the m_LastACDIdleTime would not be updated because the worktimer Time and the Call Time difference would be 1 min . while IsWorktimer would have
            // updated the State to Idle after the Call and QC ended so the Extn's idlemodifier  and isReady case would credit properly but the final worktimer
            // would  not be updated.This affects Credtis Present during QC Graph.

            m_ClassCodeReceivedSinceLastIdle = false;
            m_IsClassificationCodeRequired = false;
        }

        /// <summary>
        /// Used by Logout and SetMKB. It has no guards and leaves the classification-required flag
        /// unchanged.
        /// </summary>
        private void RemoveWorktimer(DateTime time)
        {
            LineInfo lineInfo = GetWorktimerLine();
            RemoveWorktimerFromLine(time, lineInfo);
            m_ClassCodeReceivedSinceLastIdle = false;
            m_IsPFWorktimer = false;
        }

        /// <summary>
        /// Checks IsWorktimer, unlike the overload without a number, which checks
        /// IsUnderlyingWorktimer. If the requested line has no worktimer, the first line that has
        /// one is used. The line may be created by the lookup.
        /// </summary>
        private LineInfo GetWorktimerLine(int line)
        {
            LineInfo lineInfo = GetCreateLine(line);
            if (lineInfo == null || !lineInfo.IsWorktimer)
            {
                foreach (LineInfo possibleWorktimerLine in this.Lines.Values)
                {
                    if (possibleWorktimerLine != null && possibleWorktimerLine.IsWorktimer)
                    {
                        lineInfo = possibleWorktimerLine;
                        break;
                    }
                }
            }

            return lineInfo;
        }

        /// <summary>
        /// The idle time is stamped even when no worktimer line exists.
        /// </summary>
        private void RemoveWorktimerFromLine(DateTime time, LineInfo lineInfo)
        {
            m_LastACDIdleTime = time;
            if (lineInfo != null)
            {
                lineInfo.RemoveWorktimer(time);
            }
        }

        /// <summary>
        /// Ends the old-style worktimer and clears its MKB code, but only if that code is still the
        /// software-worktimer code. IsMKB is cleared directly, without the change-notification pair
        /// used by RemoveMKB.
        /// </summary>
        private void RemoveOldPFWorktimer(DateTime time)
        {
            LineInfo workTimerLine = GetWorktimerLine();
            RemoveWorktimerFromLine(time, workTimerLine);

            if (MKBCode != null && MKBCode.IsPFWorkTimerCode)
            {
                MKBCode = null;
                MKBStart = DateTime.MinValue;
            }

            m_IsOldPFWorkTimer = false;
            IsMKB = false;
            m_ClassCodeReceivedSinceLastIdle = false;
        }

        /// <summary>
        /// The call type is reset before the line is resolved, because reset depends on the state
        /// from before the answer.
        /// </summary>
        private void AnswerNonACD(DateTime time, int line)
        {
            CheckAndResetLastAcdCallType();

            LineInfo lineInfo = GetCreateLine(line);

            AnswerNonACD(time, lineInfo);
        }

        /// <summary>
        /// Marks the call type NonAcd unless ACD work or non-compliance is in progress. If the
        /// answer ended a non-ACD ringing, the ring duration is passed to the call segment, which
        /// starts without a queue. Without a line, NonACD is forced directly.
        /// </summary>
        public void AnswerNonACD(DateTime time, LineInfo lineInfo)
        {
            if (lineInfo != null)
            {
                AgentStates overridingState = GetOverridingState();
                if (overridingState != AgentStates.ACD &&
                    overridingState != AgentStates.ACDHold &&
                    overridingState != AgentStates.NonCompliance)
                {
                    m_lastAcdCallType = AcdCallType.NonAcd;
                }

                bool overridingLineRinging = overridingState == AgentStates.RingingNonACD;
                lineInfo.AnswerNonACD(time);
                bool overridingLineStillRinging = GetOverridingState() == AgentStates.RingingNonACD;

                ConvMetadata call = GetLinkedCall();
                if (call != null)
                {
                    call.StartCallSegment(time, this, overridingLineRinging && !overridingLineStillRinging ? this.ExtensionNow.PreviousStateStartDurationTime[(int)AgentStates.RingingNonACD] : 0, null, false, false, false);
                }
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Answer non acd requested but line info is null for extn: {0}", this);
                }
                this.ExtensionNow.ForceState(AgentStates.NonACD);
            }
        }

        /// <summary>
        /// The call type is reset before the line is resolved, because reset depends on the state
        /// from before the answer.
        /// </summary>
        private void MakeOutbound(DateTime time, int line, jaltaRen.CallControl.Events.DeviceDomain domain)
        {
            CheckAndResetLastAcdCallType();
            LineInfo lineInfo = GetCreateLine(line);

            MakeOutbound(time, lineInfo, domain);
        }

        /// <summary>
        /// Marks the call type Outbound unless ACD work or non-compliance is in progress. The
        /// linked call's domain is set even when there is no line.
        /// </summary>
        public void MakeOutbound(DateTime time, LineInfo lineInfo, jaltaRen.CallControl.Events.DeviceDomain domain)
        {
            if (lineInfo != null)
            {
                AgentStates overridingState = GetOverridingState();
                if (overridingState != AgentStates.ACD &&
                    overridingState != AgentStates.ACDHold &&
                    overridingState != AgentStates.NonCompliance)
                {
                    m_lastAcdCallType = AcdCallType.Outbound;
                }

                lineInfo.MakeOutbound(time);
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Make outbound requested but line info is null for extn: {0}", this);
                }
                this.ExtensionNow.ForceState(AgentStates.Outbound);
            }

            ConvMetadata outbCall = GetLinkedCall();
            if (outbCall != null)
            {
                outbCall.SetDomain(domain);
            }
        }

        private void Idle(DateTime time, int line)
        {
            LineInfo lineInfo = GetCreateLine(line);
            Idle(time, lineInfo);

            //.  special handling for avaya 2 line voip query
            if (lineInfo != null && MediaServer != null && MediaServer.NodeType == NodeTypes.AvayaCM3_ADG)
            {
                var swapLine = line == 1 ? 0 : 1;
                LineInfo holdCheck = GetCreateLine(swapLine);

                if (holdCheck != null && LineStateHelper.IsHoldState(holdCheck.CurrentLineState) && LineStateHelper.IsOutboundState(lineInfo.PreviousLineState) && LineStateHelper.IsIdle(lineInfo.CurrentLineState))
                {
                    holdCheck.Idle(time);
                }
            }
        }

        /// <summary>
        /// Returns a line to idle. The last ACD idle time is stamped, a worktimer line may be left
        /// alone, a ring-group call segment starts if this idle ended the ringing, and a pending
        /// logout is completed. Without a line, Available is forced.
        /// </summary>
        public void Idle(DateTime time, LineInfo lineInfo)
        {
            if (lineInfo == null)
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Make idle requested but line info is null for extn: {0}", this);
                }
                this.ExtensionNow.ForceState(AgentStates.Available);
            }
            else
            {
                bool overridingLineRinging = lineInfo.IsRinging;
                ConvMetadata call = GetLinkedCall();
                // Defect 30916: 2nd retrievehold call to extension in queue sequence netr netc
                // Problem: call is transferred in from 2nd agent consult than transferred
                // out by first agent before answered by 2nd agent
                // Solution: Needs to handle that the call is still ringing in that case.
                 if (call != null && call.IsTransferredIn(this) && this.PreviousState == AgentStates.CallWait)
                {
                    overridingLineRinging = false;
                }

                // The idle time is stamped when leaving ACD or worktimer, when no agent is logged
                // in, or when it was never set.
                if (LineStateHelper.IsACDState(lineInfo.CurrentLineState) || LineStateHelper.IsWorktimer(lineInfo.CurrentLineState) || !IsLoggedIn(time) || m_LastACDIdleTime == DateTime.MinValue)
                {
                    m_LastACDIdleTime = time;
                }

                // With the server setting on, an idle arriving during a software worktimer leaves
                // the worktimer line as it is.
                if (!(LineStateHelper.IsWorktimer(lineInfo.CurrentLineState) && this.IsPFWorktimer && jaltaRen.BAL.Settings.Server.IgnoreOrphanedIdleDuringWorktimer))
                {
                    lineInfo.Idle(time);
                }

                bool overridingLineStillRinging = lineInfo.IsRinging;

                if (call != null && overridingLineRinging && !overridingLineStillRinging)
                {
                    RingGroup ringGrp = call.GetQueueForDevice(this) as RingGroup;
                    if (ringGrp != null)
                    {
                        // For TreatGrpAsOne ring groups, the segment is started without a queue
                        // and with the flag negated, so ring time counts like an agent's.
                        bool treatRgCallTimeTheSameAsAgent = ringGrp.RingingAlgorithm == RingAlgorithm.TreatGrpAsOne;

                        call.StartCallSegment(time, this, this.ExtensionNow.PreviousStateStartDurationTime[(int)AgentStates.Ringing], treatRgCallTimeTheSameAsAgent ? null : ringGrp, !treatRgCallTimeTheSameAsAgent, false, true);
                    }
                }
            }

            // A non-hot-desking agent with a pending logout is logged out once the extension is
            // idle.
            if (this.AssocAgent != null && !this.AssocAgent.IsHotdesking && this.AssocAgent.HasPendingLogout)
            {
                this.AssocAgent.LogOut(time);
            }

            PreConferenceCallState = AgentStates.Not_Recorded;
        }

        /// <summary>
        /// Applies an idle record, then brings DND and MKB in line with the modifier the record
        /// carries. A running software worktimer is then re-applied on that line, and silent
        /// monitoring ends for a logged-in agent.
        /// </summary>
        private void Idle(DateTime time, int line, IdleAgentModifier idleModifier)
        {
            Idle(time, line);

            // The classification-code flag survives an idle while a software worktimer runs,
            // because that worktimer may still be waiting for the code.
            if (this.IsPFWorktimer == false)
            {
                m_ClassCodeReceivedSinceLastIdle = false;
            }

            switch (idleModifier)
            {
                case IdleAgentModifier.NoDNDNoMKBSet:
                    RemoveMKB(time);
                    RemoveDND(time);
                    break;
                case IdleAgentModifier.DNDSet:
                    RemoveMKB(time);
                    if (!this.IsDND)
                    {
                        SetDND(time, this.DNDCode);
                    }
                    break;
                case IdleAgentModifier.MKBSet:

                    // MKB is set with pegCount false unless the extension was ringing when MKB
                    // began, in which case the normal peg is kept.
                    if (!this.IsMKB && !this.IsPFWorktimer)
                    {
                        if (isMKBInRinging == false)
                        {
                            SetMKB(time, this.MKBCode, false);
                        }
                        else
                        {
                            //. We need to set the current MKBCode into SetMKB()
                            //  So that the previously stored value of isMKBInRinging
                            //  is utilized to transition to the correct state.
                            SetMKB(time, this.MKBCode);
                        }
                    }
                    RemoveDND(time);
                    break;
                case IdleAgentModifier.MKBAndDNDSet:
                    if (!this.IsMKB && !this.IsPFWorktimer)
                    {
                        SetMKB(time, this.MKBCode);
                    }
                    if (!this.IsDND)
                    {
                        SetDND(time, this.DNDCode);
                    }
                    break;
            }

            if (IsPFWorktimer)
            {
                SetWorktimer(time, line);
            }

            if (AssocAgent != null && AssocAgent.IsLoggedIn(time))
            {
                AssocAgent.IsSilentMonitoring = false;
            }
        }

        /// <summary>
        /// The line is created on demand.
        /// </summary>
        public void Hold(DateTime time, int line)
        {
            LineInfo lineInfo = GetCreateLine(line);
            Hold(time, lineInfo);
        }

        /// <summary>
        /// Without a line, CallWaiting is forced on the now-data directly.
        /// </summary>
        public void Hold(DateTime time, LineInfo lineInfo)
        {
            if (lineInfo != null)
            {
                lineInfo.Hold(time);
            }
            else
            {
                this.ExtensionNow.ForceState(AgentStates.CallWaiting);
            }
        }

        /// <summary>
        /// Abandoning a held ACD call counts as returning idle. Without a line nothing happens.
        /// </summary>
        private void HoldAbandoned(DateTime time, int line)
        {
            LineInfo lineInfo = GetCreateLine(line);

            if (lineInfo != null)
            {
                if (LineStateHelper.IsACDState(lineInfo.CurrentLineState))
                {
                    m_LastACDIdleTime = time;
                }

                lineInfo.HoldAbandoned(time);
            }
        }

        /// <summary>
        /// Any other line still in a talk state is idled first, so only the retrieved line is
        /// talking.
        /// </summary>
        public void RetrieveHold(DateTime time, int line)
        {
            LineInfo lineInfo = GetCreateLine(line);

            if (lineInfo != null)
            {
                foreach (LineInfo candidateLine in Lines.Values)
                {
                    if (candidateLine.LineNumber != lineInfo.LineNumber && LineStateHelper.IsTalkState(candidateLine.CurrentLineState))
                    {
                        candidateLine.Idle(time);
                    }
                }
            }
            RetrieveHold(time, lineInfo);
        }

        /// <summary>
        /// On the one media node type checked here, the line gets the call's conference flag and
        /// the transfer-recall flag. Elsewhere all three flags are false. Without a line nothing
        /// happens.
        /// </summary>
        public void RetrieveHold(DateTime time, LineInfo lineInfo)
        {
            if (lineInfo != null)
            {
                if (ActiveMedia != null && ActiveMedia.NodeType == NodeTypes.Nortel_BASE)
                {
                    ConvMetadata call = GetLinkedCall();
                    bool isConference = call != null ? call.IsConference : false;
                    lineInfo.RetrieveHold(time, isConference, true, IsTransferRecallNoAnswerReceived);
                }
                else
                {
                    lineInfo.RetrieveHold(time, false, false, false);
                }
            }
        }

        /// <summary>
        /// Without a line nothing happens.
        /// </summary>
        public void Outbound(DateTime time, LineInfo lineInfo)
        {
            if (lineInfo != null)
            {
                lineInfo.Outbound(time);
            }
        }

        /// <summary>
        /// Without a line, the answer comes from the now-data's event state.
        /// </summary>
        public bool IsHeld(LineInfo lineInfo)
        {
            bool held = false;

            if (lineInfo != null)
            {
                held = lineInfo.IsHold();
            }
            else
            {
                if (Logger.ShouldLog(Level.DEBUG))
                {
                    Logger.Log(Level.DEBUG, "Is hold check requested but line info is null for {0}", this);
                }
                held = AgentStateHelper.IsHoldState(this.ExtensionNow.EventState);
            }

            return held;
        }

        /// <summary>
        /// Applies an MKB code. Old and new software worktimers are cancelled first (the new one
        /// only if no classification is still owed), and a reseize timer being replaced is marked
        /// covered. The rest runs only for a logged-in agent: a default code is ignored within
        /// IgnoreDefaultMKBTimeout seconds after a system or overloaded code. Example: MKB at
        /// 10:00:00 and default code at 10:00:03 gives 3 ≤ 4, so it is ignored.
        /// </summary>
        private void SetMKB(DateTime time, MKBCode newMkbCode, bool pegCount = true)
        {
            if (newMkbCode != null && Logger.ShouldLog(Level.TRACE))
            {
                Logger.Log(Level.TRACE, "SetMKB [time = {0}, newMkbCode = {1}, pegCount = {2}]", time.ToShortTimeString(), newMkbCode.ID, pegCount);
            }

            DateTime workingMkbStart = time;

            //. if identified as old pf worktimer, cancel it
            if (IsOldPFWorkTimer)
            {
                RemoveOldPFWorktimer(time);
            }

            //. if identified as new pf worktimer, cancel it unless a classification code is still required.
            if (IsPFWorktimer)
            {
                if (!IsClassificationCodeRequired || ClassificationCodeReceivedSinceLastIdle)
                {
                    RemoveWorktimer(time);
                }
            }

            //. bug 32070 - cancel reseize timer if needed, when a call is assigned to an agent
            if (IsReseizetimer && MKBCode != null && MKBCode.IsReseizeTimerCode && newMkbCode != null && !newMkbCode.IsReseizeTimerCode)
            {
                m_IsReseizetimerCovered = true;

                RemoveMKB(time);
            }

            //.  exit if agent not logged in
            if (AssocAgent != null && AssocAgent.LoggedIn)
            {
                // When the agent already stored this code with a set time, MKB is dated from that
                // stored time instead of this record.
                if (AssocAgent.StoredCode != null && newMkbCode != null && AssocAgent.StoredCode.ID == newMkbCode.ID && AssocAgent.StoredCodeSetTime != DateTime.MinValue)
                {
                    workingMkbStart = AssocAgent.StoredCodeSetTime;
                }

                TimeSpan deltaTime = time.Subtract(MKBStart);
                // If MKBStart is MinValue, the difference is huge, so no default code is ignored.
                bool ignoreDefaultMKB = deltaTime.TotalSeconds <= IgnoreDefaultMKBTimeout;

                //.  if an MKB is already in place, the code has changed, and if the timeout has not expired, the new code is default, ignore it.
                if (this.IsMKB && this.MKBCode != null && (MKBCode.IsSystemMKBCode || MKBCode.IsOverloadedCode) && newMkbCode != null && newMkbCode.IsDefaultMKBCode && ignoreDefaultMKB)
                {
                    if (Logger.ShouldLog(Level.INFO))
                    {
                        Logger.Log(Level.INFO, "VoiceExtn::SetMKB - Ignoring duplicate 'E' record. Agent [{0}], Extn [{1}], Time [{2}]", this.AssocAgent.ID, this.ID, time.ToString("HH:mm:ss"));
                    }
                    return;
                }

                //.  determine when to change extn state
                bool mkbCodeChanging = this.IsMKB && !ReferenceEquals(newMkbCode, MKBCode);
                // A change of code triggers a state change unless the current code is a default
                // one still inside the ignore window.
                bool shouldTriggerStateChange = mkbCodeChanging && (MKBCode == null || !(MKBCode.IsDefaultMKBCode && ignoreDefaultMKB));

                //.  remove current mkb if it needs to be changed
                if (shouldTriggerStateChange)
                {
                    this.RemoveMKB(time);
                }

                // Setting MKB from a state without MKB always counts as a state change.
                shouldTriggerStateChange = !this.IsMKB || shouldTriggerStateChange;

                //.  update state change if needed; if code is changing, an event already happened and we don't want to cause any extn state change stats (off re Bug 16616)
                if (Logger.ShouldLog(Level.TRACE))
                {
                    Logger.Log(Level.TRACE, "SetMKB [shouldTriggerStateChange = {0}, isMkbCodeChanging = {1}, IgnoreDefaultMKBIfAnotherMKBFollowsWithinNSeconds = {2}, MKBCode = {3}]", shouldTriggerStateChange, mkbCodeChanging, ignoreDefaultMKB, this.MKBCode);
                }
                if (shouldTriggerStateChange)
                {
                    OnExtnStateChanging(AgentStates.MKB);
                }

                //.  update the MKB code, start time, and states (whether they change or not)
                this.IsMKB = true;

                //. save value of isMKBInRinging so that on Idle-Reason: MKB we still know that we were in MKB state while ringing
                if (AssocAgent.GetOverridingState() == AgentStates.Ringing)
                {
                    isMKBInRinging = true;
                }
                else { isMKBInRinging = false; }

                /// Bug #24254 - When D:, E:, I:19, I:99 occur for the same interval,
                /// such that MKBStart > time, revert to earlier MKBStart and CallWait reason code.
                /// Most likely a second E: occurred that invalidated the MKBStart and MKBCode

                if (this.MKBStart == DateTime.MinValue)
                {
                    this.MKBStart = workingMkbStart;
                }

                this.MKBCode = newMkbCode;

                /// Bug 22273 : when an agent performs call back/host in Made busy state,
                /// a requested reason code received shortly before is used instead of the default code.
                if (this.MKBCode == null || this.MKBCode.IsDefaultMKBCode)
                {

                    // A default or missing code is replaced by a request made within 900 seconds
                    // (15 minutes) before this time. Both are compared in UTC.
                    if (this.MKBCodeRequest != null)
                    {
                        TimeSpan duration = time.ToUniversalTime() - this.MKBCodeRequestStart.ToUniversalTime();

                        if ((int)duration.TotalSeconds <= 900)
                        {
                            this.MKBCode = this.MKBCodeRequest;
                        }
                    }
                }
                // Any pending request is used up once an MKB has been applied.
                RemoveMKBCode();

                //.  call extn with new state now both extn state and mkb code are known (but do it even if state change has not occurred off re Bug 6450
                if (shouldTriggerStateChange)
                {
                    //. agent handling first, extn behavior is based on it
                    AssocAgent.OnSetMKB(pegCount, true);
                    OnExtnStateChanged(time);
                    
                }//. if extn state changing
                else if (mkbCodeChanging)
                {
                    //. agent handling first, extn behavior is based on it
                    AssocAgent.OnSetMKB(pegCount, false);
                    OnExtnStateChanged(time);

                }
            }//. if agent not logged in

        }//. method: SetMKB

        private void UpdateNotPresentTime(GroupPresenceFeatureEvent evt)
        {
            // The extension counts as not present when it is present in no queue.
            this.ExtensionNow.UpdateNotPresentTime(evt.EventTime, this.mExtnPresenceData.QueuesPresentIn.Count == 0);
        }

        /// <summary>
        /// Removes MKB. If the agent is configured and a stat stream exists, the finished period is
        /// written as an agent trace event, but only when the media has SMDR tracing enabled. The
        /// state change is fired only if MKB was set. While a reseize timer runs, its MKB is
        /// applied again at once, pegged only if not covered.
        /// </summary>
        private void RemoveMKB(DateTime time, bool isTriggeredByLogout = false)
        {
            bool needToFireExtnStateChange = IsMKB;
            if (IsMKB)
            {
                OnExtnStateChanging(AgentStates.Available);
            }

            //. if agent is logged-in, the mkb code changes, and the active media has smdr tracing enabled
            if (IsMKB && AssocAgent != null && !AssocAgent.IsCreatedFromStream && StatisticManager.VoiceDeviceStatStream != null)
            {
                // "0" and an empty key are sent when no MKB code is known.
                string reasonCode = "0";
                Guid reasonCodePKey = Guid.Empty;

                if (MKBCode != null)
                {
                    reasonCode = MKBCode.ID;
                    reasonCodePKey = MKBCode.PKey;
                }

                IMedia mediaServer = MediaServer;
                if (mediaServer != null && mediaServer.IsSMDRTraceEnabled && !AssocAgent.IsCreatedFromStream)
                {
                    StatisticManager.VoiceDeviceStatStream.UpdateAgentTraceEvent(MKBStart, time, AssocAgent.PKey, string.Empty, 1, reasonCode, reasonCodePKey, ID, PKey, string.Empty, Guid.Empty, MediaServer);
                }
            }

            IsMKB = false;
            ClearMKBSent = false;

            // Enhancement 25868
            this.MKBStart = DateTime.MinValue;

            // The ringing-MKB memory is kept while the agent is still ringing, so a later MKBSet
            // idle can use it.
            if (AssocAgent != null && AssocAgent.GetOverridingState() != AgentStates.Ringing)
            {
                isMKBInRinging = false;
            }

            //.  only fire change at time of apparent switch, not while MKB changes (off re Bug 6450)
            if (needToFireExtnStateChange)
            {
                // Enhancement 25868
                //. make sure state is visible to calling agent code
                m_LastACDIdleTime = time;

                OnExtnStateChanged(time);

                if (AssocAgent != null)
                {
                    AssocAgent.OnRemoveMKB(isTriggeredByLogout);
                }
            }

            // MKBCode itself is left unchanged, so callers such as ACDDateChanged can re-apply it
            // afterwards.
            if (IsReseizetimer)
            {
                //.  get reseize timer code
                MKBCode reseizeTimer = DeviceManager.GetMKBCode(MKBCode.EHDAReseizeTimerCode, MediaServer.FKSite);
                SetMKB(time, reseizeTimer, !m_IsReseizetimerCovered);
            }
        }

        /// <summary>
        /// Only records the requested code and when it was requested. A software-worktimer request
        /// also stamps the worktimer start.
        /// </summary>
        private void SetMKBCode(DateTime time, MKBCode mkbCode)
        {
            MKBCodeRequest = mkbCode;
            MKBCodeRequestStart = time;
            if (MKBCodeRequest != null && MKBCodeRequest.IsPFWorkTimerCode)
            {
                m_PFWorktimerStartTime = time;
            }
        }

        /// <summary>
        /// Clears the pending MKB request and the software-worktimer start.
        /// </summary>
        private void RemoveMKBCode()
        {
            MKBCodeRequest = null;
            MKBCodeRequestStart = DateTime.MinValue;
            m_PFWorktimerStartTime = DateTime.MinValue;
        }

        /// <summary>
        /// Applies DND. Requests older than 900 seconds are dropped first, and the site's DND code
        /// "1" is looked up only when there is neither a code nor a pending request. A code change
        /// removes the old DND first. A stored request replaces a default code. A ring-group
        /// extension that is busy returns before the change is credited, which also skips the
        /// DND-changed event.
        /// </summary>
        private void SetDND(DateTime time, DNDCode dndCode)
        {
            CheckForDndRequestTimeout(time);

            if (null == dndCode && DNDCodeRequest == null)
            {
                dndCode = DeviceManager.GetDNDCode("1", MediaServer.FKSite);
            }

            // Fix for Bug #23459
            if (DNDCodeChanging)
            {
                RemoveDND(time);
            }

            // A change is credited when DND starts or when its code changes. A repeated DND with
            // the same code only restamps DNDStart.
            bool shouldTriggerStateChange = !this.IsDND || DNDCodeChanging;

            if (shouldTriggerStateChange)
            {
                OnExtnStateChanging(AgentStates.DND);
            }

            this.IsDND = true;

            this.DNDStart = time;

            if (dndCode != null)
            {
                DNDCode = dndCode;
            }

            if (ShouldUseStoredDndReasonCode())
            {
                DNDCode = DNDCodeRequest;
                RemoveDNDCode();
            }

            if (this.IsRingGroupExtn && shouldTriggerStateChange && ExtensionNow.EventState != AgentStates.Available && ExtensionNow.EventState != AgentStates.OutOfService && !HasConfiguredAgentLoggedIn)
            {
                return;
            }

            if (shouldTriggerStateChange)
            {
                OnExtnStateChanged(time);

                if (this.AssocAgent != null)
                {
                    if (this.AssocAgent.LoggedIn)
                    {
                        this.AssocAgent.OnSetDND();
                    }
                }
            }
            DNDCodeChanging = false;

            if (OnVoiceExtnIsDNDChanged != null)
            {
                this.OnVoiceExtnIsDNDChanged(this, new VoiceExtnIsDNDChangedEventArgs(isDND: true));
            }
        }

        /// <summary>
        /// A pending request wins only over a missing or default code, and only when its request
        /// time is set.
        /// </summary>
        private bool ShouldUseStoredDndReasonCode()
        {
            if ((DNDCode == null || DNDCode.IsDefaultDNDCode) && DNDCodeRequest != null)
            {
                return DNDCodeRequestStart != DateTime.MinValue;
            }
            return false;
        }

        /// <summary>
        /// Removes DND. A trace event is written when the DND period falls in the agent's current
        /// login and the stat stream and SMDR tracing allow it. The state change is fired only if
        /// DND was set. DNDCode is cleared only at the very end, so the agent callback and the
        /// DND-changed handlers can still read it.
        /// </summary>
        private void RemoveDND(DateTime time, bool isTriggeredByLogout = false)
        {
            bool needToFireExtnStateChange = IsDND;
            if (IsDND)
            {
                OnExtnStateChanging(AgentStates.Available);
            }

            //. if agent is logged-in, the dnd code changes, and the active media has smdr tracing enabled
            if (IsDND && AssocAgent != null && AssocAgent.LoggedIn)
            {
                // DND started at or after the last login, or began before an intervening
                // login/logout time that differs from the last login.
                if ((AssocAgent.LastLoginTime <= AssocAgent.DNDStart) || ((AssocAgent.LastLoginTime != AssocAgent.LoggedInLoggedOutTime) && (AssocAgent.DNDStart < AssocAgent.LoggedInLoggedOutTime)))
                {
                    if (!AssocAgent.IsCreatedFromStream && StatisticManager.VoiceDeviceStatStream != null)
                    {
                        string reasonCode = "0";
                        Guid reasonCodePKey = Guid.Empty;

                        if (DNDCode != null)
                        {
                            reasonCode = DNDCode.ID;
                            reasonCodePKey = DNDCode.PKey;
                        }

                        IMedia mediaServer = MediaServer;

                        if (mediaServer != null && mediaServer.IsSMDRTraceEnabled && !AssocAgent.IsCreatedFromStream)
                        {
                            StatisticManager.VoiceDeviceStatStream.UpdateAgentTraceEvent(
                                DNDStart,
                                time,
                                AssocAgent.PKey,
                                string.Empty,
                                2,
                                reasonCode,
                                reasonCodePKey,
                                ID,
                                PKey,
                                string.Empty,
                                Guid.Empty,
                                MediaServer);
                        }
                    }
                }
            }

            IsDND = false;
            DNDStart = DateTime.MinValue;

            //.  only fire change at time of apparent switch, not while DND changes?
            if (needToFireExtnStateChange)
            {
                m_LastACDIdleTime = time;

                OnExtnStateChanged(time);

                if (AssocAgent != null && AssocAgent.LoggedIn)
                {
                    AssocAgent.OnRemoveDND(isTriggeredByLogout);
                }
            }

            if (OnVoiceExtnIsDNDChanged != null)
            {
                this.OnVoiceExtnIsDNDChanged(this, new VoiceExtnIsDNDChangedEventArgs(isDND: false));
            }
            DNDCode = null;
        }

        /// <summary>
        /// Stores a requested DND code. DNDCodeChanging stays latched once set until SetDND clears
        /// it. If DND is already active under a different code, SetDND runs at once so the change
        /// is credited now.
        /// </summary>
        private void SetDNDCode(DateTime time, DNDCode dndCode)
        {
            if (!this.DNDCodeChanging)
            {
                if (dndCode != null && DNDCode != null)
                {
                    DNDCodeChanging = this.IsDND && !ReferenceEquals(dndCode, DNDCode);
                }
                else
                {
                    DNDCodeChanging = false;
                }
            }

            DNDCodeRequest = dndCode;
            DNDCodeRequestStart = time;

            /// Bug #26323 - If changing the DNDCode associated with extn.DND state. Fire a Notification to change the StatisticsExtn NowData
            /// As Notification was not being triggered while Changing the DNDCode of a AgentDND.
            if (this.DNDCodeChanging && this.IsDND)
            {
                this.SetDND(time, dndCode);
            }
        }

        private void RemoveDNDCode()
        {
            DNDCodeRequest = null;
            DNDCodeRequestStart = DateTime.MinValue;
        }

        /// <summary>
        /// Drops a pending DND request once it is more than 900 seconds (15 minutes) older than the
        /// given time.
        /// </summary>
        private void CheckForDndRequestTimeout(DateTime time)
        {
            if (DNDCodeRequestStart != DateTime.MinValue && DNDCodeRequest != null)
            {
                TimeSpan deltaTime = time - DNDCodeRequestStart;
                if (deltaTime.TotalSeconds > 900)
                {
                    RemoveDNDCode();
                }
            }
        }

        /// <summary>
        /// Read from application settings on every access, with 4 seconds as the default. A value
        /// that is not a whole number makes Convert.ToInt32 throw.
        /// </summary>
        public static int IgnoreDefaultMKBTimeout
        {
            get
            {
                if (ConfigurationManager.AppSettings["IgnoreDefaultMKBIfAnotherMKBFollowsWithinNSeconds"] != null)
                {
                    return Convert.ToInt32(ConfigurationManager.AppSettings["IgnoreDefaultMKBIfAnotherMKBFollowsWithinNSeconds"]);
                }

                return 4;
            }
        }

        /// <summary>
        /// Static and shared by all extensions. A change affects all later request timing checks.
        /// </summary>
        protected static int PFWKTRequestTimeout
        {
            get { return VoiceExtn.pfwktRequestTimeout; }
            set { VoiceExtn.pfwktRequestTimeout = value; }
        }

        /// <summary>
        /// Also writable from outside, which changes whether SetMKB may cancel a software
        /// worktimer.
        /// </summary>
        public bool ClassificationCodeReceivedSinceLastIdle
        {
            get { return m_ClassCodeReceivedSinceLastIdle; }
            set { m_ClassCodeReceivedSinceLastIdle = value; }
        }

        public bool IsClassificationCodeRequired
        {
            get { return m_IsClassificationCodeRequired; }
        }

        public CallDomain LastAcdCallDomain
        {
            get { return m_LastAcdCallDomain; }
        }

        private LineInfo GetLineFromMitai(BaseCallControlEvent evt)
        {
            if (string.IsNullOrEmpty(evt.LineDN) || evt.DN == evt.LineDN)
            {
                return GetCreateLine(0);
            }
            else
            {
                return GetOverridingLine();
            }
        }

        /// <summary>
        /// Only changed by the answer and outbound helpers, AnswerACD and CreditSMDR, and reset by
        /// CheckAndResetLastAcdCallType.
        /// </summary>
        public AcdCallType LastAcdCallType
        {
            get { return m_lastAcdCallType; }
        }
    }
}

/*
 * Agent is the abstract base for contact-center agent devices. It holds the agent's agent-group,
 * queue and queue-group memberships, its MKB/DND codes, the supervisors silently monitoring it,
 * and its shift data, and it turns state changes into credited state and notifications. The static
 * factory picks the concrete subclass from the media server, and Load clears the memberships and
 * employee link before re-reading them from the configuration dataset. The On... handlers update
 * the shift tracker first and then call FireAgentStateChangeEvent. That method credits the state
 * to AgentNow and passes one event-args object to each queue, then each queue group, then external
 * subscribers.
 */
#region includes

using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Common;
using jaltaRen.Realtime;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

#endregion

namespace jaltaRen.BAL.DataAnalysis.Devices;

public abstract class Agent : Device
{
    /// <summary>
    /// Shift tracker used by every On... handler and by shift recovery; those members dereference
    /// it without a null check, and IsLoggedIn is the only member here that tolerates null.
    /// </summary>
    protected AgentShifts m_Shifts;

    protected IntervalDataMgr m_IntervalData;

    protected MKBCode mStoredCode = null;

    public bool IsSilentMonitoring;

    protected MediaServer mActiveMedia;

    protected AgentPresenceData m_presenceData;

    protected TimeSpan m_WorkTimerDuration;

    /// <summary>
    /// Reporting IDs of supervisors currently monitoring this agent; the add method keeps it free
    /// of duplicates and empty strings.
    /// </summary>
    private List<string> m_SupervisorsSilentMonitoring { get; set; }

    public MKBCode StoredCode
    {
        get { return mStoredCode; }
        // Clearing the code to null also resets StoredCodeSetTime to DateTime.MinValue; assigning
        // a non-null code leaves the time untouched, so callers set StoredCodeSetTime themselves.
        set
        {
            if (value == null) StoredCodeSetTime = DateTime.MinValue;
            mStoredCode = value;
        }
    }

    public MKBCode MKBCodeInPending { get; set; }

    public DateTime StoredCodeSetTime { get; set; }

    public MediaServer SecondaryMediaServer { get; set; }

    /// <summary>
    /// Recomputed on every read from the ACD time of whichever media is currently active.
    /// </summary>
    public DateTime ACDTimeByMediaUsingAssocExtn => GetActiveMediaTime();

    public bool RemoveMkbTriggerByVoiceLogout { get; set; }

    public bool RemoveDndTriggerByVoiceLogout { get; set; }

    #region Properties

    public AgentShifts shifts
    {
        get { return m_Shifts; }
    }

    public virtual bool IsOnSecondaryMedia
    {
        get { return false; }
    }

    /// <summary>
    /// Falls back to the agent's own MediaServer while no active media is assigned; assigning null
    /// restores that fallback.
    /// </summary>
    public virtual MediaServer ActiveMedia
    {
        get { return mActiveMedia == null ? MediaServer : mActiveMedia; }
        set { mActiveMedia = value; }
    }

    /// <summary>
    /// The base SetMKB, RemoveMKB, SetDND and RemoveDND only write a debug log entry; state changes
    /// happen in overrides.
    /// </summary>
    public virtual void SetMKB(DateTime time, MKBCode code)
    {
        Logger.Log(Level.Debug, "SetMKB called for Agent {0}", ID);
    }

    public virtual void RemoveMKB()
    {
        Logger.Log(Level.Debug, "RemoveMKB called for Agent {0}", ID);
    }

    public virtual void SetDND(DateTime time, DNDCode code)
    {
        Logger.Log(Level.Debug, "SetDND called for Agent {0}", ID);
    }

    public virtual void RemoveDND()
    {
        Logger.Log(Level.Debug, "RemoveDND called for Agent {0}", ID);
    }

    public event AgentStateChanged OnAgentStateChanged;
    public event AgentByPeriodChanged OnAgentByPeriodChanged;

    public Dictionary<string, AgentGrp> AgentGrps { get; protected set; }
    public Dictionary<string, jaltaRen.Common.SilentMonitorLevel> SilentMonitorSupervisors { get; set; }

    public AgentPresenceData PresenceData => m_presenceData;

    public AgentInbox Inbox { get; protected set; }

    public AgentNowData AgentNow { get; protected set; }

    public DeviceByDeviceDataMgr DeviceByDeviceMgr { get; protected set; }

    #region Queue-Feeding

    public virtual bool InService
    {
        get { return AgentNow.InService; }
    }

    public virtual Queue AssocQueue { get; set; }

    public bool IsHotdesking { get; set; }

    /// <summary>
    /// Example: a logged-in agent in Worktimer is available only if worktimer is not pegged as
    /// unavailable. None, NotPresent and Occupied are unavailable, any other state is available,
    /// and a logged-out agent is never available.
    /// </summary>
    public virtual bool IsAvailableToQueue
    {
        get
        {
            if (!LoggedIn) return false;
            var overridingState = GetOverridingState();

            if (overridingState == AgentStates.Worktimer) return !StatisticGlobal.Settings.IsWorktimerPeggedAsUnavailable;
            if (overridingState == AgentStates.None ||
                overridingState == AgentStates.NotPresent ||
                overridingState == AgentStates.Occupied)
                return false;

            return true;
        }
    }

    public Dictionary<string, Queue> Queues { get; protected set; }
    public Dictionary<string, QueueGrp> QueueGroups { get; protected set; }

    public string EmployeeID { get; set; }

    public Guid? EmployeePKey { get; set; }

    public Employee Employee => GetAssocEmployee();

    public virtual Extn AssocExtn { get; set; }

    public bool IsResilient { get; set; }

    public bool IsActive { get; set; }

    public virtual bool LoggedIn { get; protected set; }

    public DateTime LoggedInLoggedOutTime { get; protected set; }

    public bool HasPendingLogout { get; set; }

    #endregion

    #region Agent State

    public AgentStates PreviousOveridingState { get; set; }

    #region MCC

    public virtual MCCAgentMsgState GetOverridingMsgState()
    {
        return null;
    }

    #endregion

    public virtual bool IsMKB { get; set; }

    public virtual bool IsDND { get; set; }

    public virtual MKBCode MKBCode { get; set; }

    public virtual DNDCode DNDCode { get; set; }

    public virtual bool IsWorkTimer => AgentNow.EventState == AgentStates.Worktimer;

    public virtual TimeSpan WorkTimerDuration => m_WorkTimerDuration;

    /// <summary>
    /// Drives availability, state crediting and call-info updates throughout this class.
    /// </summary>
    public abstract AgentStates GetOverridingState();
    // The line whose state is the agent's; agents without voice lines (MCC) have none.
    public virtual LineInfo GetOverridingLine() => null;
    public abstract DateTime MKBStart { get; }
    public abstract DateTime DNDStart { get; }

    public abstract void LogOut(DateTime time);

    #region silentmonitoring

    /// <summary>
    /// Even when the ID is empty or already listed, AgentNow is still marked dirty and the
    /// silent-monitor event still fires, so a repeated call refreshes subscribers.
    /// </summary>
    public void AddSupervisorSilentMonitoring(string reporting)
    {
        if (!string.IsNullOrEmpty(reporting) && !m_SupervisorsSilentMonitoring.Contains(reporting))
        {
            m_SupervisorsSilentMonitoring.Add(reporting);
            Logger.Log(this, Level.Debug, "Add '{0}' to SupervisorsSilentMonitoring for Agent: [{1}] - CurrentList: [{2}]",
                reporting, ID, string.Join(",", m_SupervisorsSilentMonitoring.ToArray()));
        }

        AgentNow.Dirty = true;
        FireSilentMonitorAgentStateChangeEvent();
    }

    /// <summary>
    /// Mirrors the add method: an unknown or empty ID changes nothing in the list but still marks
    /// AgentNow dirty and fires the event.
    /// </summary>
    public void RemoveSupervisorSilentMonitoring(string reporting)
    {
        if (!string.IsNullOrEmpty(reporting) && m_SupervisorsSilentMonitoring.Contains(reporting))
        {
            m_SupervisorsSilentMonitoring.Remove(reporting);
            Logger.Log(this, Level.Debug, "Remove '{0}' from SupervisorsSilentMonitoring for Agent: [{1}] - CurrentList: [{2}]",
                reporting, ID, string.Join(",", m_SupervisorsSilentMonitoring.ToArray()));
        }

        AgentNow.Dirty = true;
        FireSilentMonitorAgentStateChangeEvent();
    }

    //use to indicate that this agent is under silent monitoring
    public bool IsSilentMonitored => m_SupervisorsSilentMonitoring.Any();
    #endregion

    /// <summary>
    /// Unlike add and remove, clearing neither marks AgentNow dirty nor fires an event.
    /// </summary>
    protected void ClearSupervisorsSilentMonitoring()
    {
        m_SupervisorsSilentMonitoring.Clear();
    }

    #endregion

    /// <summary>
    /// True if the agent's own MediaServer (not ActiveMedia) is historical voice media, otherwise
    /// true only when the linked employee is real-time.
    /// </summary>
    public bool IsLicensedForRealtimeReporting
    {
        get
        {
            var mediaServer = MediaServer;
            // part of realtime (historical mgr) only licensed for voice media..
            if (mediaServer != null && mediaServer.IsHistorical && MediaTypeHelper.IsVoiceMedia(mediaServer.NodeType))
                return true;

            //using employee pkey instead of device pkey because agent device is created from historical as well, 
            //as a part for vm provisioning only at the moment 
            var emp = DeviceManager.GetEmployee(EmployeePKey);
            if (emp != null && emp.IsRealTime)
                return true;

            return false;
        }
    }

    public virtual bool IsReseizetimer => false;

    public virtual Queue WorktimerQueue
    {
        get { return AssocQueue; }
        protected set { AssocQueue = value; }
    }

    public virtual bool ClassificationCodeReceivedSinceLastIdle { get; set; }
    #region Worktimer

    /// <summary>
    /// Yields only 0 or 1, depending on whether AgentNow's event state is Worktimer.
    /// </summary>
    public virtual int WorkTimerCount
    {
        get
        {
            if (!IsWorkTimer) return 0;

            return 1;
        }
    }

    #endregion

    public DateTime LastACDRecallTime { get; set; }

    public DateTime LastACDTime { get; set; }

    // To check whether Recall occured with a call
    public bool IsRecallOccurred { get; set; }

    #endregion

    #region Constructors

    /// <summary>
    /// Starts with empty membership dictionaries, DND, MKB, silent monitoring and pending logout
    /// all false, and an empty supervisor list, so the list members can be used right away.
    /// </summary>
    protected Agent(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
        : base(DeviceTypes.Agent, pKey, mediaServer, iD, name, deviceMgr)
    {
        AgentGrps = new Dictionary<string, AgentGrp>();
        Queues = new Dictionary<string, Queue>();
        QueueGroups = new Dictionary<string, QueueGrp>();
        IsDND = false;
        IsMKB = false;
        SilentMonitorSupervisors = new Dictionary<string, jaltaRen.Common.SilentMonitorLevel>();
        IsSilentMonitoring = false;
        HasPendingLogout = false;
        m_SupervisorsSilentMonitoring = new List<string>();
    }
    #endregion
    /// <summary>
    /// Memberships and employee links are cleared first, so a reload always drops stale links. It
    /// returns false for an empty PKey or on any exception (after logging it), and true otherwise,
    /// including when the agent or employee row is missing.
    /// </summary>
    public override bool Load()
    {
        try
        {
            AgentGrps.Clear();
            Queues.Clear();
            QueueGroups.Clear();
            EmployeeID = null;
            EmployeePKey = null;
            if (Guid.Empty == PKey)
                return false;
            var row = Global.YoursiteDS.tblConfig_Agent.FindByPkey(PKey);
            // A missing config row counts as success but leaves hotdesking, historical and active
            // flags unchanged.
            if (row == null)
                return true;

            IsHotdesking = row.IsHotDesking;
            IsHistorical = !row.IsRealTime;
            IsActive = row.isActive;
            if (row.IsFKEmployeeNull())
                return true;
            var empRow = Global.YoursiteDS.tblConfig_Employee.FindByPkey(row.FKEmployee);
            if (empRow == null)
                return true;
            // ID is overwritten from the agent row only once an employee row has been found.
            EmployeeID = empRow.Reporting;
            EmployeePKey = row.FKEmployee;
            //cus the resilient may be removed.
            ID = row.Reporting;

            // Resiliency and the COS work-timer duration are read only for IPPhoneSupportArb
            // media; any other media clears resiliency and the secondary server.
            if (MediaServer != null && MediaServer.NodeType == NodeTypes.IPPhoneSupportArb)
            {
                IsResilient = Global.License.IsLicensedForResiliency;
                // The failover server is looked up only when resiliency is licensed and the row
                // names one; the cast yields null if the device is not a MediaServer.
                if (IsResilient && !row.IsFKFailOverNull()) SecondaryMediaServer = DeviceManager.GetDeviceByPkey(row.FKFailOver) as MediaServer;
                if (!row.IsFKCOSNull())
                {
                    var cos = Global.YoursiteDS.tblConfig_COS.FindByPkey(row.FKCOS);
                    // Example: WorkTimerSeconds of 30 gives a 30-second duration. Without a COS
                    // row the previous duration stays.
                    m_WorkTimerDuration = TimeSpan.FromSeconds(cos.WorkTimerSeconds);
                }
            }
            else
            {
                IsResilient = false;
                SecondaryMediaServer = null;
            }

            return true;
        }
        catch (Exception ex)
        {
            Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
        }

        return false;
    }

    /// <summary>
    /// Order matters: an MCC registration wins, then offboard media gives AgAgent, and everything
    /// else is a VoiceAgent. media must be non-null because its ID is read first.
    /// </summary>
    public static Agent CreateAgent(Guid pKey, MediaServer media, string iD, string name, StatisticMgr deviceMgr)
    {
        if (deviceMgr.IsMCCDevice(DeviceTypes.Agent, pKey, media.ID))
            return new jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent(pKey, media, iD, name, deviceMgr);

        if (MediaTypeHelper.IsOffboardMedia(media.NodeType))
            return new AgAgent(pKey, media, iD, name, deviceMgr);

        return new VoiceAgent(pKey, media, iD, name, deviceMgr);
    }

    /// <summary>
    /// Entries are keyed by MakeKey; a second group with the same key is ignored and the first
    /// instance kept. AddQueue and AddQueueGroup follow the same rule.
    /// </summary>
    public virtual void AddAgentGrp(AgentGrp group)
    {
        var grpKey = group.MakeKey();
        if (!AgentGrps.ContainsKey(grpKey))
            AgentGrps.Add(grpKey, group);
    }

    public virtual void AddQueue(Queue queue)
    {
        var queueKey = queue.MakeKey();
        if (!Queues.ContainsKey(queueKey))
            Queues.Add(queueKey, queue);
    }

    public virtual void AddQueueGroup(QueueGrp queueGrp)
    {
        var queueKey = queueGrp.MakeKey();
        if (!QueueGroups.ContainsKey(queueKey))
            QueueGroups.Add(queueKey, queueGrp);
    }

    public virtual Extn GetAssocExtn(DateTime time)
    {
        return null;
    }

    public virtual Extn GetAssocExtnForTimeInterval(DateTime time)
    {
        return null;
    }

    /// <summary>
    /// Returns null when there is no device manager or no employee matches EmployeePKey.
    /// </summary>
    protected Employee GetAssocEmployee()
    {
        Employee retVal = null;
        if (DeviceManager != null)
            retVal = DeviceManager.GetEmployee(EmployeePKey);
        return retVal;
    }

    public virtual void Pulse()
    {
        if (Inbox != null)
            Inbox.Pulse();
    }

    public void CreditVWM(VWMAgent request)
    {
        DeviceByDeviceMgr.CreditVWM(request, request.CallbackQueue);
    }

    /// <summary>
    /// Raised only when there are subscribers and a device manager; the timestamp is the SMDR time
    /// of the agent's own MediaServer, not the active media.
    /// </summary>
    protected void FireAgentByPeriodChangedEvent(VoiceAgentInterval data)
    {
        if (OnAgentByPeriodChanged != null && DeviceManager != null)
            OnAgentByPeriodChanged(this,
                new AgentByPeriodChangedEventArgs(DeviceManager.GetSMDRTimeByMedia(MediaServer.ID), this, data));
    }

    /// <summary>
    /// The AgnAgentInterval overload does nothing.
    /// </summary>
    protected void FireAgentByPeriodChangedEvent(AgnAgentInterval data)
    {
    }

    protected DateTime GetActiveMediaTime()
    {
        return StatisticManager.GetACDTimeByMedia(ActiveMedia.ID);
    }

    /// <summary>
    /// Uses the ACD time of the active media as the credit time.
    /// </summary>
    public virtual void FireAgentStateChangeEvent()
    {
        FireAgentStateChangeEvent(GetActiveMediaTime());
    }

    /// <summary>
    /// Notifies only external subscribers: no state is credited, queues are not told, and unlike
    /// the main event no device manager is required.
    /// </summary>
    public void FireSilentMonitorAgentStateChangeEvent()
    {
        var data = new AgentStateChangedEventArgs(GetActiveMediaTime(), this);

        if (OnAgentStateChanged != null)
            OnAgentStateChanged(this, data);
    }
    /// <summary>
    /// For a ConvAgent the crediting line's state, mapped to an agent state, is credited unless the
    /// line is an outbound leg about to be conferenced; then the overriding state is used. The
    /// overriding state goes in as the third argument. Other agents credit the overriding state
    /// with Unknown.
    /// </summary>
    public void FireAgentStateChangeEvent(DateTime acdTime)
    {
        var call = GetCurrentLinkedCall();
        if (this is ConvAgent ageAv)
        {
            UpdateAgentCallInfoData(call);

            var line = ageAv.CurrentCredittingLine as AgnLineInfo;
            // Example: a crediting line that just moved from an ACD state to Idle, or no crediting
            // line at all, stamps acdTime as the last ACD idle time.
            if (line == null || (line != null && line.CurrentLineState == LineStates.Idle && line.PreviousLineState.IsAnyACD()))
            {
                ageAv.LastACDIdleTime = acdTime;
                Logger.Log(this, Level.Debug, "Setting ACD Idle time for Agent [{0}] to [{1}]", ageAv.Name, acdTime);
            }

            var overridingState = GetOverridingState();
            var isConferencingLine = line != null && line.CurrentLineState.Equals(LineStates.Outbound) &&
                                     line.IsToBeConferenced;

            if (line != null && !isConferencingLine)
                overridingState = line.CurrentLineState.GetAgentStateForLineState();

            AgentNow.CreditState(overridingState, acdTime, GetOverridingState());
        }
        else
            AgentNow.CreditState(GetOverridingState(), acdTime, AgentStates.Unknown);

        var agentArgs = new AgentStateChangedEventArgs(acdTime, this);

        // Queues are notified before queue groups, and both before external subscribers, all with
        // the same args object.
        foreach (var queue in Queues.Values)
            queue.OnAgentStateChanged(this, agentArgs);

        foreach (var queueGrp in QueueGroups.Values)
            queueGrp.OnAgentStateChanged(this, agentArgs);

        if (OnAgentStateChanged != null && DeviceManager != null)
            OnAgentStateChanged(this, agentArgs);
    }

    /// <summary>
    /// Does nothing unless both arguments are set, a crediting line exists and the overriding state
    /// is not Occupied, NotPresent or NotSet. The line state then chooses one of three paths:
    /// ringing, talking or idle. Each path writes to AgentNow and the linked Employee's
    /// EmployeeNow, so an employee must be linked.
    /// </summary>
    public void UpdateAgentCallInfoData(ConvMetadata call, ConvAgent convAgent)
    {
        if (convAgent != null && call != null)
        {
            var state = GetOverridingState();
            var line = convAgent.CurrentCredittingLine;
            if (line != null && (state != AgentStates.Occupied && state != AgentStates.NotPresent && state != AgentStates.NotSet))
            {
                state = line.CurrentLineState.GetAgentStateForLineState();

                // While ringing, caller details come from CurrentCallData only. Digits are left
                // alone and the method returns early.
                if (state.IsRinging())
                {
                    if (call.CurrentCallData != null)
                    {
                        AgentNow.CallerName = call.CurrentCallData.CallerInfo.Name;
                        AgentNow.CallerNumber = call.CurrentCallData.CallerInfo.Dn;

                        Employee.EmployeeNow.CallerName = call.CurrentCallData.CallerInfo.Name;
                        Employee.EmployeeNow.CallerNumber = call.CurrentCallData.CallerInfo.Dn;

                        AgentNow.Dirty = true;
                        Employee.EmployeeNow.Dirty = true;
                    }

                    return;
                }

                if (state.IsTalkState())
                {
                    if (state == AgentStates.LineInboundConference)
                    {
                        // The helper agent is found by parsing the first request-help key as a
                        // Guid. Offboard helpers report their employee's LineUri as the number
                        // instead of the agent ID.
                        if (call.RequestHelpByAgent.Any())
                        {
                            var helperAgent =
                                DeviceManager.GetDeviceByPkey(new Guid(call.RequestHelpByAgent.FirstOrDefault().Key)) as
                                    Agent;
                            AgentNow.CallerName = helperAgent.Name;
                            var callerNum = helperAgent.ID;
                            if (helperAgent.MediaServer.NodeType.IsOffboardMedia())
                                callerNum = helperAgent.Employee.LineUri;
                            AgentNow.CallerNumber = callerNum;
                            Employee.EmployeeNow.CallerName = AgentNow.CallerName;
                            Employee.EmployeeNow.CallerNumber = AgentNow.CallerNumber;
                        }
                        else
                        {
                            AgentNow.CallerName = call.GetData("ToName");
                            AgentNow.CallerNumber = call.GetData("ToAddress");
                            Employee.EmployeeNow.CallerName = call.GetData("ToName");
                            Employee.EmployeeNow.CallerNumber = call.GetData("ToAddress");
                        }
                    }
                    else
                    {
                        // Name and number fall back to the PF keys when the From fields are empty;
                        // each fallback is logged as a warning.
                        var callerName = call.GetData("FromName");
                        if (string.IsNullOrEmpty(callerName))
                        {
                            callerName = call.GetData("PFCALLERNAME");
                            Logger.Log(this, Level.Warning, "Failing back to CallerNameKey[{0}] as FromName is empty or null", callerName);
                        }


                        var callerNumber = call.GetData("FromAddress");
                        if (string.IsNullOrEmpty(callerNumber))
                        {
                            callerNumber = call.GetData("PFANI");
                            Logger.Log(this, Level.Warning, "Failing back to c_ANI_KEY[{0}] as FromAddress is empty or null", callerNumber);
                        }

                        // Caller fields are left unchanged only for an ACD VWM callback whose
                        // current event is VWMStartCall with cause ECinitVwmRingStart; in every
                        // other case they are overwritten. Digits are updated either way.
                        if (!(call.IsVWMCallback && call.IsACD) || call.CurrentEvent == null || !(call.CurrentEvent.EventType == EventType.VWMStartCall && call.CurrentEvent.EventCause == EventCause.ECinitVwmRingStart))
                        {
                            AgentNow.CallerName = callerName;
                            AgentNow.CallerNumber = callerNumber;

                            Employee.EmployeeNow.CallerName = AgentNow.CallerName;
                            Employee.EmployeeNow.CallerNumber = AgentNow.CallerNumber;
                        }
                    }

                    AgentNow.DialedDigits = call.GetData("PFDNIS");
                    AgentNow.CollectedDigits = call.GetData("PFVERIFIEDCOLLECTEDDIGITS");

                    AgentNow.Dirty = true;
                    Employee.EmployeeNow.Dirty = true;

                    return;
                }

                // Idle clears all four AgentNow fields but only the name and number on the
                // employee side.
                if (state.IsIdle())
                {
                    AgentNow.CallerName = string.Empty;
                    AgentNow.CallerNumber = string.Empty;
                    AgentNow.DialedDigits = string.Empty;
                    AgentNow.CollectedDigits = string.Empty;
                    AgentNow.Dirty = true;

                    Employee.EmployeeNow.CallerName = string.Empty;
                    Employee.EmployeeNow.CallerNumber = String.Empty;
                    Employee.EmployeeNow.Dirty = true;
                }
            }
        }
    }

    /// <summary>
    /// Passes null as the ConvAgent for other agent types, which makes the update a no-op.
    /// </summary>
    public void UpdateAgentCallInfoData(ConvMetadata call)
    {
        var convAgent = this as ConvAgent;
        UpdateAgentCallInfoData(call, convAgent);
    }

    /// <summary>
    /// Shift tracking is updated before the state event fires, so listeners see the new shift
    /// state.
    /// </summary>
    public void OnSetDND()
    {
        m_Shifts.SetDND();
        FireAgentStateChangeEvent();
    }

    /// <summary>
    /// Records whether a voice logout caused the removal before shifts and listeners are updated.
    /// </summary>
    public void OnRemoveDND(bool isTriggeredByVoiceLogout = false)
    {
        RemoveDndTriggerByVoiceLogout = isTriggeredByVoiceLogout;
        m_Shifts.RemoveDND();
        FireAgentStateChangeEvent();
    }

    /// <summary>
    /// With updateShifts false, shift tracking is skipped but the state event still fires.
    /// </summary>
    public void OnSetMKB(bool pegCount, bool updateShifts = true)
    {
        if (updateShifts)
        {
            m_Shifts.SetMKB(pegCount);
        }

        FireAgentStateChangeEvent();
    }

    /// <summary>
    /// Clearing StoredCode also resets StoredCodeSetTime through its setter.
    /// </summary>
    public void OnRemoveMKB(bool isTriggeredByVoiceLogout = false)
    {
        RemoveMkbTriggerByVoiceLogout = isTriggeredByVoiceLogout;
        StoredCode = null;
        m_Shifts.RemoveMKB();
        FireAgentStateChangeEvent();
    }

    /// <summary>
    /// Credits at the supplied line-change time rather than the active media's ACD time.
    /// </summary>
    public virtual void OnLineChange(LineInfo line, DateTime time)
    {
        m_Shifts.LineChanged(line, time);
        FireAgentStateChangeEvent(time);
    }

    /// <summary>
    /// Snapshot taken before a change so the earlier overriding state stays readable afterwards.
    /// </summary>
    public void OnStateChanging()
    {
        PreviousOveridingState = GetOverridingState();
    }

    public AgentShift GetShiftByTime(DateTime time)
    {
        return m_Shifts.GetShiftByTime(time);
    }

    /// <summary>
    /// Applies only while presence is still the default. Only StatisticsQueue instances that are
    /// not historical get their presence set; other queue types are skipped.
    /// </summary>
    public void SetDefaultPresentEverywhere(bool isPresent)
    {
        if (!PresenceData.IsDefault)
            return;

        foreach (var grp in AgentGrps.Values)
            PresenceData.SetPresentIn(grp, isPresent);

        var queues = Queues.Values.OfType<StatisticsQueue>();
        foreach (var queue in queues)
            if (!queue.IsHistorical)
                queue.QueueNow.SetPresence(this, isPresent);

        foreach (var queueGrp in QueueGroups.Values)
            queueGrp.QueueGroupNow.SetPresence(this, isPresent);
    }

    public virtual void SetLoggedInNotPresentTime(DateTime time, bool setStartingTime)
    {
        m_Shifts.SetLoggedInNotPresentTime(time, setStartingTime);
    }

    /// <summary>
    /// For Worktimer with no AssocQueue, the WorktimerQueue override supplies the queue. Occupied,
    /// NotPresent and GoingToEndShift go to every queue when the all-queues setting is on.
    /// Otherwise, if an associated queue exists, every queue still gets the credit but the
    /// device-by-device credit goes only to AssocQueue. Any other state goes only to the associated
    /// queue.
    /// </summary>
    public virtual void OnAgentShiftCredited(AgentShiftIntervalChangedEventArgs intervalArgs)
    {
        var assocQueue = AssocQueue;

        if (intervalArgs.StateCredited == AgentStates.Worktimer && assocQueue == null)
            assocQueue = WorktimerQueue;


        if (intervalArgs.StateCredited == AgentStates.Occupied ||
            intervalArgs.StateCredited == AgentStates.NotPresent ||
            intervalArgs.StateCredited == AgentStates.GoingToEndShift)
        {
            if (StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
                foreach (var queue in Queues.Values)
                    creditAgentShift(queue, intervalArgs);
            else if (assocQueue != null &&
                     !StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues)
            {   //this case is used when not available time in other queue is NOT CALCULATED on MKB/DND, only at the associated queue
                foreach (var queue in Queues.Values)
                {
                    var creditShiftDevice = false;
                    // Compares with the AssocQueue property, not the local assocQueue that may
                    // come from WorktimerQueue.
                    if (ReferenceEquals(queue, AssocQueue))
                        creditShiftDevice = true;
                    creditAgentShift(queue, intervalArgs, creditShiftDevice);
                }
            }
        }
        else if (assocQueue != null)
        {
            creditAgentShift(assocQueue, intervalArgs);
        }
    }

    /// <summary>
    /// Always credits the queue itself; the device-by-device manager is credited only when
    /// creditShiftDevice is true.
    /// </summary>
    private void creditAgentShift(Queue queue, AgentShiftIntervalChangedEventArgs intervalArgs,
        bool creditShiftDevice = true)
    {
        queue.OnAgentShiftCredited(intervalArgs);
        if (creditShiftDevice)
            DeviceByDeviceMgr.CreditAgentShift(queue, intervalArgs);
    }

    public virtual bool IsLoggedIn(DateTime time)
    {
        return m_Shifts != null && m_Shifts.IsLoggedIn(time);
    }

    #region statistics recovery state

    /// <summary>
    /// LoggedIn is derived from the recovered availability, and the linked employee's active voice
    /// agent is set or cleared to match.
    /// </summary>
    public void RecoverState(AgentStateData agentState)
    {
        AgentNow.RecoverState(agentState);
        LoggedIn = AgentNow.AvailableState != AgentAvailableState.NotAvailable;
        Employee.ActiveVoiceAgent = LoggedIn ? this : null;
    }

    public void RecoverState(AgentInboxData agentInbox)
    {
        Inbox.RecoverState(agentInbox);
    }

    /// <summary>
    /// The shift is restored only for a logged-in agent with a recorded login time; day totals are
    /// restored in every case.
    /// </summary>
    public void RecoverState(AgentShiftData agentShift)
    {
        if (LoggedIn && agentShift.LoginTime != DateTime.MinValue)
        {
            shifts.Login(agentShift.LoginTime);
            shifts.CurrentShift.RecoverState(agentShift);
        }

        shifts.ShiftDayTotals.RecoverState(agentShift);
    }

    /// <summary>
    /// Only items whose Pkey resolves to an AgentGrp are applied; Enter marks the agent present and
    /// any other action marks it not present.
    /// </summary>
    public void RecoverState(PresenceData data)
    {
        foreach (var item in data.Items)
        {
            var grp = DeviceManager.GetDeviceByPkey(item.Pkey) as AgentGrp;
            if (grp != null)
                PresenceData.SetPresentIn(grp, item.Action == PresenceItemActionTypes.Enter);
        }
    }

    #endregion

    public bool ClientHold { get; set; }
    public bool ClientRetrieve { get; set; }

    public virtual string GetInvokationID()
    {
        return PKey.ToString();
    }

    public abstract ConvMetadata GetCurrentLinkedCall();

    /// <summary>
    /// The base version returns the supplied time unchanged.
    /// </summary>
    public virtual DateTime GetLastACDIdleTime(DateTime time)
    {
        return time;
    }
}

/*
 * Models an employee as a device that owns agents on several media (voice, chat, SMS, email, open
 * media and offboard SIP) plus extensions, all rebuilt from the site configuration dataset by
 * Load. Load unhooks the agent state handler, clears and refills the dictionaries, re-hooks the
 * handler and then reloads the shift totals, so it can be called again on a loaded employee. Agent
 * state changes arrive in OnAgentStateChanged, which tracks the active voice agent, credits
 * EmployeeNow and EmployeeShift for real-time employees and re-raises a voice employee event.
 * Presence events are turned into make-busy, do-not-disturb or logout changes on non-voice agents,
 * but only for employees with SIP agents. Login and Logout recompute the logged-in agent count and
 * the multiple-login counters.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Adherence;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;
using jaltaRen.Realtime;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Collections;
#endregion Using Directives

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    /// <summary>
    /// Abstract base for employees; derived types supply the adherence crediting, adherence resets
    /// and WaitOnTemporaryStats.
    /// </summary>
    public abstract class Employee : Device
    {
        #region Fields and Properties

        #region Fields
        /// <summary>
        /// Set by Load to true when the employee row carries an MCC or voice license, and to false
        /// when the row is missing; left unchanged if the dataset itself is null.
        /// </summary>
        private bool m_IsRealTime;
        /// <summary>
        /// Keyed by agent.MakeKey(); filled only by Load from agents whose media server is voice
        /// media.
        /// </summary>
        private readonly Dictionary<string, Agent> m_VoiceAgents;
        /// <summary>
        /// Keyed by extn.MakeKey(); holds only extensions on voice or offboard media.
        /// </summary>
        private readonly Dictionary<string, Extn> mExtns;
        private readonly Dictionary<string, Agent> m_ChatAgents;
        private readonly Dictionary<string, Agent> m_SMSAgents;
        private readonly Dictionary<string, Agent> m_EmailAgents;
        private readonly Dictionary<string, Agent> m_OpenMediaAgents;
        /// <summary>
        /// Agents on offboard media; presence handling and the SIP half of the login count work
        /// only from this set.
        /// </summary>
        private readonly Dictionary<string, Agent> mSIPAgents;
        private EmployeeGrp m_EmployeeGrp;
        private SubscriberPlan m_SubscriberPlan;
        private bool m_IsResilient;
        /// <summary>
        /// Filled by Load only when the employee row has a workload foreign key; otherwise the
        /// earlier value stays.
        /// </summary>
        private Workload m_Workload;
        private Guid m_FKSite;
        #endregion Fields
        #region Properties
        /// <summary>
        /// Incremented by Login and cleared by ResetLoggedInStats; Logout never lowers it.
        /// </summary>
        public int TotalNumberOfLoginsToday { get; protected set; }
        /// <summary>
        /// Recomputed from scratch on every UpdateLoginStats call, so it only reflects the most
        /// recent login or logout.
        /// </summary>
        public int NumberOfAgentsLoggedInNow { get; protected set; }
        /// <summary>
        /// Incremented on every UpdateLoginStats call that finds more than one agent logged in, so
        /// two logouts while three agents are in add two.
        /// </summary>
        public int TotalNumberOfMultipleAgentLoginsToday { get; protected set; }
        public EmployeeNow EmployeeNow { get; protected set; }
        public StatisticsEmployeeShiftDayTotals EmployeeShift { get; protected set; }
        public StatisticsEmployeeIntervalDataMgr IntervalData { get; protected set; }
        /// <summary>
        /// Set by OnAgentStateChanged for any ConvAgent or VoiceAgent, cleared when a VoiceAgent
        /// reports logged out, and restored by RecoverState; UpdateCallInfoData forwards call data
        /// only to this agent.
        /// </summary>
        public Agent ActiveVoiceAgent { get; set; }
        public Workload WorkloadSettings => m_Workload;
        public Guid FKSite
        {
            get => m_FKSite;
            set => m_FKSite = value;
        }

        public bool IsResilient
        {
            get => m_IsResilient;
            set
            {
                m_IsResilient = value;
                // If Employee is not licensed for Resiliency, the primary media server's gets subscribed to but not secondary
                // So clean up Indexing and Agent relationship
                if (!value)
                {
                    // Each voice agent is removed from its secondary media server by agent ID and
                    // from the DeviceManager index under the key built from the secondary server
                    // ID and agent ID; the ContainsKey checks make a repeated false assignment
                    // harmless. Setting true only stores the flag and leaves the agents unchanged.
                    foreach (Agent agent in VoiceAgents.Values)
                    {
                        var secondMediaServer = agent.SecondaryMediaServer;
                        if (null != secondMediaServer)
                        {
                            if (secondMediaServer.Agents.ContainsKey(agent.ID))
                                secondMediaServer.Agents.Remove(agent.ID);
                            var key = DeviceHelper.MakeKey(secondMediaServer.ID, agent.ID);
                            if (DeviceManager.Agents.ContainsKey(key))
                                DeviceManager.Agents.Remove(key);
                        }
                        agent.IsResilient = false;
                    }
                }
            }
        }
        /// <summary>
        /// Set by Load: true when the employee row has a voice, MCC or screen pop license.
        /// </summary>
        public bool CanShowExtendedCallInfo { get; private set; }
        public virtual bool IsRealTime => m_IsRealTime;

        public Dictionary<string, Agent> VoiceAgents => m_VoiceAgents;

        public Dictionary<string, Extn> Extns => mExtns;

        public Dictionary<string, Agent> ChatAgents => m_ChatAgents;

        public Dictionary<string, Agent> SMSAgents => m_SMSAgents;
        public Dictionary<string, Agent> EmailAgents => m_EmailAgents;

        public Dictionary<string, Agent> OpenMediaAgents => m_OpenMediaAgents;

        public Dictionary<string, Agent> SIPAgents => mSIPAgents;

        /// <summary>
        /// Gathers SIP, chat, email, open media and SMS agents into a new list; voice agents are
        /// never included. With the default true, historical agents are filtered out, so presence
        /// changes touch only current agents.
        /// </summary>
        private IEnumerable<Agent> GetPresenceEventAgents(bool onlyActiveAgents = true)
        {
            var agents = new List<Agent>();
            agents.AddRange(SIPAgents.Values);
            agents.AddRange(ChatAgents.Values);
            agents.AddRange(EmailAgents.Values);
            agents.AddRange(OpenMediaAgents.Values);
            agents.AddRange(SMSAgents.Values);

            return !onlyActiveAgents ? agents : agents.Where(a => !a.IsHistorical);
        }

        public EmployeeGrp EmployeeGrp
        {
            get => m_EmployeeGrp;
            set => m_EmployeeGrp = value;
        }

        public SubscriberPlan SubscriberPlan => m_SubscriberPlan;

        public string LoginUserName { get; private set; }

        public string SipAddress { get; set; }
        /// <summary>
        /// Convenience proeprty to access the LineUri of the User
        /// </summary>
        public string LineUri { get; set; }

        /// <summary>
        /// True when any voice, chat, SMS, email or open media agent is in make-busy with the
        /// system make-busy code; SIP agents are not checked.
        /// </summary>
        public bool IsSysMKB
        {
            get
            {
                return IsAgentSysMKB(m_EmailAgents.Values)
                    || IsAgentSysMKB(m_ChatAgents.Values)
                    || IsAgentSysMKB(m_OpenMediaAgents.Values)
                    || IsAgentSysMKB(m_SMSAgents.Values)
                    || IsAgentSysMKB(m_VoiceAgents.Values);
            }
        }

        #endregion Properties
        #endregion Fields and Properties

        #region Constructor and Intialize
        /// <summary>
        /// The agent and extension dictionaries start empty and are filled only by Load;
        /// IntervalData and EmployeeNow keep a reference to this employee.
        /// </summary>
        protected Employee(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.Employee, pKey, mediaServer, iD, name, deviceMgr)
        {
            m_VoiceAgents = new Dictionary<string, Agent>();
            mExtns = new Dictionary<string, Extn>();
            m_EmailAgents = new Dictionary<string, Agent>();
            m_OpenMediaAgents = new Dictionary<string, Agent>();
            m_ChatAgents = new Dictionary<string, Agent>();
            m_SMSAgents = new Dictionary<string, Agent>();
            mSIPAgents = new Dictionary<string, Agent>();
            LoginUserName = string.Empty;

            //Initilize Interval Data record and Now
            IntervalData = new StatisticsEmployeeIntervalDataMgr(this);
            EmployeeNow = new EmployeeNow(this);

            //Initialize shift day totals
            EmployeeShift = new StatisticsEmployeeShiftDayTotals();
        }

        #endregion Constructor and Intialize

        #region Event Handlers
        /// <summary>
        /// Clears only make-busy and do-not-disturb that carry the external codes, so states set
        /// with any other code survive an Available presence.
        /// </summary>
        private void HandleAvailableEvent()
        {
            GetPresenceEventAgents().ForEach(agent =>
            {
                if (agent.IsMKB && (agent.MKBCode.IsExternalBusyCode || agent.MKBCode.IsExternalBusyInCallCode))
                {
                    agent.RemoveMKB();
                }
                if (agent.IsDND && agent.DNDCode.IsExternalDNDCode)
                {
                    agent.RemoveDND();
                }
            });
        }

        /// <summary>
        /// The external busy code is looked up per site (FKSite).
        /// </summary>
        private void HandleBusyEvent(ConvEvent cEvent)
        {
            var mkbCode = DeviceManager.GetMKBCode(MKBCode.ExternalBusyCode, FKSite);

            // External DND is removed first; an agent in external busy-in-call make-busy is
            // switched to plain external busy, an agent not in make-busy is put into it, and an
            // agent already in make-busy with another code keeps that code.
            GetPresenceEventAgents().ForEach(agent =>
            {
                if (agent.IsDND && agent.DNDCode.IsExternalDNDCode)
                {
                    agent.RemoveDND();
                }
                if (agent.IsMKB && agent.MKBCode.IsExternalBusyInCallCode)
                {
                    agent.SetMKB(cEvent.EventTime, mkbCode);
                }
                else if (!agent.IsMKB)
                {
                    agent.SetMKB(cEvent.EventTime, mkbCode);
                }
            });
        }

        /// <summary>
        /// Unlike the other presence handlers, this touches SIP agents only, and historical ones
        /// are not filtered out.
        /// </summary>
        private void HandleBusyInCallEvent(ConvEvent cEvent)
        {
            var mkbCode = DeviceManager.GetMKBCode(MKBCode.ExternalBusyInCallCode, FKSite);
            SIPAgents.Values.ForEach(agent =>
            {
                var state = agent.GetOverridingState();
                var canSetMKB = false;

                // NotReady, Ready and Busy always take busy-in-call; NotAvailable and Idle take it
                // only when the current make-busy code is external busy, turning busy into
                // busy-in-call; Talking and any unlisted state leave the agent as it is.
                switch (state)
                {
                    case AgentStates.NotReady:
                    case AgentStates.Ready:
                    case AgentStates.Busy:
                        canSetMKB = true;
                        break;
                    case AgentStates.NotAvailable:
                    case AgentStates.Idle:
                        canSetMKB = agent.MKBCode.IsExternalBusyCode;
                        break;
                    case AgentStates.Talking:
                        // Dont need to do anything.
                        break;
                }
                if (canSetMKB)
                {
                    if (agent.IsDND && agent.DNDCode.IsExternalDNDCode)
                    {
                        agent.RemoveDND();
                    }
                    // External DND is dropped first so the agent does not hold both states from
                    // presence at once.
                    agent.SetMKB(cEvent.EventTime, mkbCode);
                }
            });
        }

        /// <summary>
        /// External make-busy codes are cleared; DND is set only if the agent is not already in
        /// DND, so an existing DND code of any kind is kept.
        /// </summary>
        private void HandleDNDEvent(ConvEvent cEvent)
        {
            var dndCode = DeviceManager.GetDNDCode(DNDCode.ExternalDNDCode, FKSite);
            GetPresenceEventAgents().ForEach(agent =>
            {
                if (agent.IsMKB && (agent.MKBCode.IsExternalBusyCode || agent.MKBCode.IsExternalBusyInCallCode))
                {
                    agent.RemoveMKB();
                }
                if (!agent.IsDND)
                {
                    agent.SetDND(cEvent.EventTime, dndCode);
                }
            });
        }

        private void HandleLogOutEvent(ConvEvent cEvent)
        {
            if (SIPAgents.Any())
            {
                // Passing false includes historical agents, so every non-voice agent of the
                // employee is logged out at the event time.
                GetPresenceEventAgents(false).ForEach(agent => agent.LogOut(cEvent.EventTime));
            }
        }

        /// <summary>
        /// Employees with no SIP agents ignore presence entirely.
        /// </summary>
        protected void HandlePresenceEvent(ConvEvent cEvent)
        {
            if (SIPAgents.Any())
            {
                switch (cEvent.EventCause)
                {
                    // Away, Unknown, busy and NotAvailable change nothing, and causes not listed
                    // here also fall through with no action.
                    case EventCause.Away:
                    case EventCause.Unknown:
                    case EventCause.busy:
                    case EventCause.NotAvailable:
                        return;
                    case EventCause.Available:
                        HandleAvailableEvent();
                        break;
                    case EventCause.MakeBusy:
                        HandleBusyEvent(cEvent);
                        break;
                    case EventCause.BusyInCall:
                        HandleBusyInCallEvent(cEvent);
                        break;
                    case EventCause.doNotDisturb:
                        HandleDNDEvent(cEvent);
                        break;
                    case EventCause.Offline:
                        HandleLogOutEvent(cEvent);
                        break;
                }
            }
        }
        #endregion Event Handlers

        #region Public Methods
        /// <summary>
        /// Returns false only when an exception is caught and logged; state changed before the
        /// exception is not rolled back. When the dataset is null the configuration part is skipped
        /// but shift totals are still unloaded, events registered and totals reloaded.
        /// </summary>
        public override bool Load()
        {
            var success = true;
            try
            {
                if (Global.YoursiteDS != null)
                {
                    var empRow =
                        (DSYourSite.tblConfig_EmployeeRow)
                        Global.YoursiteDS.tblConfig_Employee.FindByPkey(this.PKey);
                    if (empRow != null)
                    {
                        // The employee's ID is taken from the row's Reporting value; agents found
                        // below are brought in line with it.
                        this.ID = empRow.Reporting;
                        if (!empRow.IsSubscriberPlanIDNull())
                        {
                            m_SubscriberPlan = DeviceManager.GetSubscriberPlan(empRow.SubscriberPlanID);
                        }
                        m_IsRealTime = empRow.HasLicenseForMCC || empRow.HasLicenseForVoice;
                    }
                    else
                    {
                        if(Logger.ShouldLog(Level.Verbose))
                            Logger.Log(Level.Verbose, "Can't Find Employee Row for Employee: {0}", PKey);
                        m_IsRealTime = false;
                    }
                    // The handler is removed while the dictionaries still hold the old agents;
                    // clearing first would leave them subscribed, and RegisterEvents would then
                    // add a second subscription on agents that stay.
                    DeregisterEvents();
                    m_VoiceAgents.Clear();
                    m_ChatAgents.Clear();
                    m_SMSAgents.Clear();
                    m_OpenMediaAgents.Clear();
                    m_EmailAgents.Clear();
                    mSIPAgents.Clear();

                    // The same filter is reused for the user attributes lookup further down.
                    var filter = $"FKEmployee = '{PKey}'";
                    foreach (var agentRow in Global.YoursiteDS.tblConfig_Agent.Select(filter).OfType<DSYourSite.tblConfig_AgentRow>())
                    {
                        // Agents are looked up by node ID and reporting value; a row with no
                        // matching agent is logged as a warning and skipped.
                        var agent = DeviceManager.GetAgentByReportingDN(agentRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(),
                                                         agentRow.Reporting);
                        if (agent != null)
                        {
                            if (agent.EmployeeID != this.ID)
                                agent.EmployeeID = this.ID;
                            Dictionary<string, Agent> dict = null;
                            var media = agent.MediaServer;
                            if (media != null)
                            {
                                // The target dictionary follows the media node type: voice media
                                // to voice, the four known exchange types to their own dictionary,
                                // offboard media to SIP; other exchange types and other media
                                // leave dict null and the agent is not added.
                                if (media.NodeType.IsVoiceMedia())
                                {
                                    dict = m_VoiceAgents;
                                }
                                else if (media.NodeType.IsExchangeMedia())
                                {
                                    switch (media.NodeType)
                                    {
                                        case NodeTypes.MCCEmail:
                                            dict = m_EmailAgents;
                                            break;
                                        case NodeTypes.MCCOpenMedia:
                                            dict = m_OpenMediaAgents;
                                            break;
                                        case NodeTypes.MCCWebChat:
                                            dict = m_ChatAgents;
                                            break;
                                        case NodeTypes.MCCSms:
                                            dict = m_SMSAgents;
                                            break;
                                    }
                                }
                                else if (media.NodeType.IsOffboardMedia())
                                {
                                    dict = mSIPAgents;
                                }

                                if (null != dict)
                                {
                                    // A duplicate key keeps the first agent added.
                                    if (!dict.ContainsKey(agent.MakeKey()))
                                        dict.Add(agent.MakeKey(), agent);

                                    // remove all agent's past items when agent moves from replay to real time mode
                                    if (!m_IsRealTime)
                                        agent.Inbox.Items.Clear();
                                }
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Warning,
                                       "Could not find agent: {0}:{1} for employee: {2}", agentRow.FKNode,
                                       agentRow.Reporting, this.ID);
                        }

                    }
                    // Resiliency needs both the global license and a voice or MCC license on the
                    // employee; assigning it after the agents are loaded lets a false value clean
                    // up the freshly loaded voice agents through the setter.
                    IsResilient = Global.License.IsLicensedForResiliency && (empRow.HasLicenseForVoice || empRow.HasLicenseForMCC);
                    CanShowExtendedCallInfo = empRow.HasLicenseForVoice || empRow.HasLicenseForMCC || empRow.HasLicenseForScreenPop;
                    // Extensions are rebuilt from the extension membership rows of this employee.
                    mExtns.Clear();

                    foreach (var empExtn in Global.YoursiteDS.tblConfig_EmployeeExtensionMembers.Select(string.Format("FKEmployee = '{0}'", this.PKey)).OfType<DSYourSite.tblConfig_EmployeeExtensionMembersRow>())
                    {
                        var extnRow =
                            (DSYourSite.tblConfig_ExtensionRow)
                            Global.YoursiteDS.tblConfig_Extension.FindByPkey(empExtn.FKExtension);
                        if (extnRow != null)
                        {
                            // Extensions whose node is neither voice nor offboard media are
                            // skipped without a warning.
                            if (!DeviceManager.IsVoiceMedia(extnRow.tblEnterpriseConfig_NodeRow.NodeID.ToString()) && !DeviceManager.IsOffboardMedia(extnRow.tblEnterpriseConfig_NodeRow.NodeID.ToString()))
                            {
                                continue;
                            }
                            var extn = DeviceManager.GetExtn(extnRow.tblEnterpriseConfig_NodeRow.NodeID.ToString(),
                                                 extnRow.Reporting);
                            if (extn != null)
                            {
                                if (!mExtns.ContainsKey(extn.MakeKey()))
                                    mExtns.Add(extn.MakeKey(), extn);
                            }
                            else
                            {
                                Logger.Log(Level.Warning,
                                           "Could not find Extn: {0}:{1} for employee: {2}", extnRow.FKNode,
                                           extnRow.Reporting, this.ID);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Warning,
                                       "Could not find Extn Row: {0} for employee: {1}", empExtn.FKExtension,
                                       this.ID);
                        }
                    }

                    // Reset before the lookup so an employee without a user row ends with an empty
                    // login name; only the first matching row is read.
                    LoginUserName = string.Empty;
                    var empUserRows = Global.YoursiteDS.tblConfig_Attributes_User_Employee.Select(filter);
                    if (empUserRows.Length > 0)
                    {
                        var empUserRow = empUserRows[0] as DSYourSite.tblConfig_Attributes_User_EmployeeRow;
                        if (empUserRow != null)
                        {
                            LoginUserName = empUserRow.LoginUserName;
                        }
                    }

                    //Load Workload settings
                    if (!empRow.IsFKWorkLoadNull())
                    {
                        m_Workload = DeviceManager.GetWorkload(empRow.FKWorkLoad.ToString());
                    }
                }
                // Shift totals are unloaded before the handlers are registered and loaded again
                // after, so the totals are rebuilt against the current agent set.
                EmployeeShift.UnLoad(this);
                RegisterEvents();
                EmployeeShift.Load(this);
            }
            catch (Exception ex)
            {
                success = false;
                Logger.Log(Level.Error, "Error loading employee with Pkey {0} - {1}", PKey,ex);
            }
            return success;
        }

        /// <summary>
        /// Interval data is flushed only when the base flush succeeds, using the SMDR time for this
        /// employee's media.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
                return false;

            IntervalData.Flush(StatisticManager.GetSMDRTimeByMedia(this.GetMediaID()));

            return true;

        }

        /// <summary>
        /// Interval data is reset with the ACD time for media "0"; the login counters are cleared
        /// but NumberOfAgentsLoggedInNow is left to the next UpdateLoginStats.
        /// </summary>
        public override void ResetStats()
        {
            //Clear Employee Interval Day Data
            if (IntervalData != null && StatisticManager != null)
            {
                IntervalData.ResetStats(StatisticManager.GetACDTimeByMedia("0"));
            }

            //Reset Employee Now data
            EmployeeNow.ResetStats();

            //Clear Employee Shift counters
            if (EmployeeShift != null)
                EmployeeShift.ResetStats();

            ResetLoggedInStats();
        }

        public void ResetLoggedInStats()
        {
            TotalNumberOfLoginsToday = 0;
            TotalNumberOfMultipleAgentLoginsToday = 0;
        }

        /// <summary>
        /// The logged-in count is recomputed before the daily login counter is raised.
        /// </summary>
        public void Login(DateTime time)
        {
            this.UpdateLoginStats(time);
            TotalNumberOfLoginsToday++;
        }

        /// <summary>
        /// Only recomputes the logged-in counts; the daily login total is not lowered.
        /// </summary>
        public void Logout(DateTime time)
        {
            this.UpdateLoginStats(time);
        }

        public abstract void ResetAdherenceStats();

        public abstract void CreditEmployeeAdherenceChanged(EmployeeAdherenceChangedEventArg employeeAdherenceChangedEventArg);

        public abstract void CreditActualEventAdherence(ActualTimeEventRecordChangedEventArg actualTimeEventRecordChangedEventArg);

        public abstract void CreditOutOfAdherence(OutOfAdherenceRecordChangedEventArg outOfAdherenceRecordChangedEventArg);

        public abstract void ResetOutOfAdherence();

        public void UpdateCallInfoData(ConvMetadata call)
        {
            if (ActiveVoiceAgent != null)
                ActiveVoiceAgent.UpdateAgentCallInfoData(call);
        }

        /// <summary>
        /// ORs the pending logout flag of chat, email, voice, SMS and SIP agents; every agent is
        /// visited rather than stopping at the first true.
        /// </summary>
        public bool HasPendingLogout()
        {
            var anyAgentHasPendingLogout = false;
            foreach (var agent in this.ChatAgents.Values)
                anyAgentHasPendingLogout |= agent.HasPendingLogout;
            foreach (var agent in this.EmailAgents.Values)
                anyAgentHasPendingLogout |= agent.HasPendingLogout;
            foreach (var agent in this.VoiceAgents.Values)
                anyAgentHasPendingLogout |= agent.HasPendingLogout;
            foreach (var agent in this.SMSAgents.Values)
                anyAgentHasPendingLogout |= agent.HasPendingLogout;
            foreach (var agent in this.SIPAgents.Values)
                anyAgentHasPendingLogout |= agent.HasPendingLogout;
            return anyAgentHasPendingLogout;
        }

        public abstract void WaitOnTemporaryStats();
        #endregion Public Methods

        #region Protected And Private Method
        /// <summary>
        /// Counts VoiceAgents on voice media and ConvAgents on offboard media that have a shift at
        /// the given time, then pushes concurrent counts and raises the multiple-login counters.
        /// </summary>
        protected void UpdateLoginStats(DateTime time)
        {
            //Calculate and update login stats for this employee for this time slice
            var deviceMgr = this.DeviceManager;
            var agentData = deviceMgr.ConcurrentAgentData;

            var oldLoginCount = this.NumberOfAgentsLoggedInNow;
            this.NumberOfAgentsLoggedInNow = 0;
            
            // Look at the number of agents on standard Voice media and see if they are logged in
            foreach (var agent in this.VoiceAgents.Values.OfType<VoiceAgent>())
            {
                var media = agent.MediaServer;
                if (media == null)
                    continue;

                if (media.NodeType.IsVoiceMedia())
                {
                    var agentShift = agent.GetShiftByTime(time);
                    if (agentShift != null)
                    {
                        // A shift counts unless its logout time of day equals the given time,
                        // except when login and logout times of day are equal. Example: login
                        // 09:00, logout 09:30, time 09:30 is not counted; login and logout both
                        // 09:00 is counted.
                        if (agentShift.Login.TimeOfDay == agentShift.Logout.TimeOfDay
                            || agentShift.Logout.TimeOfDay != time.TimeOfDay)
                        {
                            NumberOfAgentsLoggedInNow++;
                        }
                    }
                }
            }

            //Look at the number of agents on CIC Media and see if they are logged in
            foreach (var agent in this.SIPAgents.Values.OfType<ConvAgent>())
            {
                var media = agent.MediaServer;
                if (null == media)
                    continue;

                if (media.NodeType.IsOffboardMedia())
                {
                    var agentShift = agent.GetShiftByTime(time);
                    if (agentShift != null)
                    {
                        if (agentShift.Login.TimeOfDay == agentShift.Logout.TimeOfDay
                            || agentShift.Logout.TimeOfDay != time.TimeOfDay)
                        {
                            this.NumberOfAgentsLoggedInNow++;
                        }
                    }
                }
            }

            // Send accurate Active Agent counts to the DMS.
            if (deviceMgr != null && agentData != null && agentData.IsInitialized)
            {
                agentData.ActiveVoiceAgentLogins = deviceMgr.ActiveConcurrentVoiceAgents;
                agentData.ActiveMultimediaAgentLogins = deviceMgr.ActiveConcurrentMultimediaAgents;

                jaltaRen.Framework.Common.Logging.Logger.Log(this, Framework.Common.Logging.Level.Info, "Employee [ID: {0}, Pkey: {1}, IsHistorical: {2}, IsRealtime: {3}] triggered UpdateLoginStats - Active voice agents: [{4}], multimedia agents: [{5}]", ID, PKey, IsHistorical, IsRealTime, agentData.ActiveVoiceAgentLogins, agentData.ActiveMultimediaAgentLogins);
            }

            if (NumberOfAgentsLoggedInNow > 1)
                this.TotalNumberOfMultipleAgentLoginsToday++;

            // Notifies when the count was or now is above one, so a drop from two agents to one is
            // reported too.
            if (oldLoginCount > 1 || NumberOfAgentsLoggedInNow > 1)
            {
                if (deviceMgr != null)
                    deviceMgr.OnMultipleAgentLogin(this);
            }
        }

        /// <summary>
        /// Falls back to the time passed in when EmployeeNow has no overriding agent.
        /// </summary>
        internal DateTime GetLastACDIdleTime(DateTime time)
        {
            var agent = this.EmployeeNow.OverridingAgent;
            if (agent == null)
                return time;
            else
                return agent.GetLastACDIdleTime(time);
        }

        /// <summary>
        /// Raised only for changes on ConvAgent or VoiceAgent agents, after the employee state has
        /// been credited.
        /// </summary>
        public event AgentStateChanged OnVoiceEmployeeStateChanged;
        protected void FireVoiceEmployeeStateChanged(AgentStateChangedEventArgs agentStateChangedEventArgs)
        {
            OnVoiceEmployeeStateChanged?.Invoke(this, agentStateChangedEventArgs);
        }
        /// <summary>
        /// Handles state changes from every agent registered by Load. A VoiceAgent that is no
        /// longer logged in clears ActiveVoiceAgent even if a different agent was active.
        /// </summary>
        protected void OnAgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            if (e == null) return;
            var isVoiceOrMultimedia = e.Agent is ConvAgent || e.Agent is VoiceAgent;

            if (isVoiceOrMultimedia)
            {
                //Update this Employee's Active Voice Agent
                if (e.Agent is VoiceAgent && !(e.Agent as VoiceAgent).LoggedIn)
                    ActiveVoiceAgent = null;
                else
                    ActiveVoiceAgent = e.Agent;
            }

            var activeAgent = e.Agent;

            // State is credited for agents of every media type, but only for real-time employees,
            // using the agent's overriding state and the ACD time of its own media.
            if (activeAgent != null && this.IsRealTime)
            {
                //Credit Employee State based on overriding Agent
                this.EmployeeNow.CreditState(activeAgent, activeAgent.GetOverridingState(),
                                             StatisticManager.GetACDTimeByMedia(e.Agent.GetMediaID()));

                this.EmployeeShift.CreditState(activeAgent, e.CurrentTime);
            }

            if (isVoiceOrMultimedia)
            {
                // Fire a generic agent state changed event
                FireVoiceEmployeeStateChanged(e);
            }
        }

        /// <summary>
        /// Must run before the dictionaries are cleared so the handler is taken off the same agents
        /// it was added to.
        /// </summary>
        private void DeregisterEvents()
        {
            foreach (var agent in this.VoiceAgents.Values)
                agent.OnAgentStateChanged -= OnAgentStateChanged;
            foreach (var agent in this.ChatAgents.Values)
                agent.OnAgentStateChanged -= OnAgentStateChanged;
            foreach (var agent in this.OpenMediaAgents.Values)
                agent.OnAgentStateChanged -= OnAgentStateChanged;
            foreach (var agent in this.EmailAgents.Values)
                agent.OnAgentStateChanged -= OnAgentStateChanged;
            foreach (var agent in this.SMSAgents.Values)
                agent.OnAgentStateChanged -= OnAgentStateChanged;
            foreach (var agent in this.SIPAgents.Values)
                agent.OnAgentStateChanged -= OnAgentStateChanged;
        }

        /// <summary>
        /// Subscribes the handler to every agent in all six dictionaries; Load calls
        /// DeregisterEvents first so each agent holds one subscription.
        /// </summary>
        private void RegisterEvents()
        {
            foreach (var agent in this.VoiceAgents.Values)
                agent.OnAgentStateChanged += OnAgentStateChanged;
            foreach (var agent in this.ChatAgents.Values)
                agent.OnAgentStateChanged += OnAgentStateChanged;
            foreach (var agent in this.OpenMediaAgents.Values)
                agent.OnAgentStateChanged += OnAgentStateChanged;
            foreach (var agent in this.EmailAgents.Values)
                agent.OnAgentStateChanged += OnAgentStateChanged;
            foreach (var agent in this.SMSAgents.Values)
                agent.OnAgentStateChanged += OnAgentStateChanged;
            foreach (var agent in this.SIPAgents.Values)
                agent.OnAgentStateChanged += OnAgentStateChanged;
        }

        public void RecoverState(IDeviceNowData data)
        {
            EmployeeNow.RecoverState(data);

            // MT2 DB does not preserve the Active Agent - Attempt to recredit agent
            if (data != null)
            {
                // The recovered data's PKey is matched against logged-in voice agents; when none
                // match, FirstOrDefault returns a default pair whose Value is null and
                // ActiveVoiceAgent is left as it was.
                Guid agentId = (data as AgentStateData).PKey;
                var activeAgent = VoiceAgents.FirstOrDefault(v => v.Value.PKey == agentId && v.Value.LoggedIn);
                if(activeAgent.Value != null)
                {
                    this.ActiveVoiceAgent = activeAgent.Value;
                    Framework.Common.Logging.Logger.Log(this, Framework.Common.Logging.Level.Info, "Setting ActiveVoiceAgent to [{0}] for Employee [{1}]", activeAgent.Value.Name, ID);
                }
            }
        }

        /// <summary>
        /// Adds each agent's shift-day ACD count onto the current totals rather than replacing
        /// them; SIP agent counts are added to the voice total.
        /// </summary>
        public void RecoverEmployeeShifts()
        {
            foreach (Agent agent in VoiceAgents.Values)
                EmployeeShift.ACDCountVoice += agent.shifts.ShiftDayTotals.ACDCount;

            foreach (Agent agent in SIPAgents.Values)
                EmployeeShift.ACDCountVoice += agent.shifts.ShiftDayTotals.ACDCount;

            foreach (Agent agent in ChatAgents.Values)
                EmployeeShift.ACDCountChat += agent.shifts.ShiftDayTotals.ACDCount;

            foreach (Agent agent in EmailAgents.Values)
                EmployeeShift.ACDCountEmail += agent.shifts.ShiftDayTotals.ACDCount;

            foreach (Agent agent in SMSAgents.Values)
                EmployeeShift.ACDCountSMS += agent.shifts.ShiftDayTotals.ACDCount;

            foreach (Agent agent in OpenMediaAgents.Values)
                EmployeeShift.ACDCountOpenMedia += agent.shifts.ShiftDayTotals.ACDCount;
        }

        /// <summary>
        /// Null agents and agents whose make-busy code is null are skipped; returns on the first
        /// system make-busy match.
        /// </summary>
        private bool IsAgentSysMKB(IEnumerable<Agent> agents)
        {
            foreach (Agent ag in agents)
            {
                if (ag != null && ag.IsMKB && ag.MKBCode != null && ag.MKBCode.ID == MKBCode.SystemMakeBusyCode)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion Protected And Private Method
    }
}

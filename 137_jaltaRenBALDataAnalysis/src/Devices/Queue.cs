/*
 * A queue device that mirrors its configuration row and links itself to agent groups, agents and
 * queue groups. It then routes call and agent events into its statistics holders (QueueNow,
 * CallData, IntervalData, SpectrumDataMgr, DeviceByDeviceManager). The constructor does not assign
 * those holders, so they must be set before events or credits arrive. Load rebuilds every
 * membership collection from the configuration dataset and subscribes to agent-group events.
 * Queued and dequeued events update live state and the shared conversation metadata as a call
 * moves through. CreditConversation posts final results once the call ends, gated by business
 * hours, and also forwards them to attached queue groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Spectrum;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.Realtime;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class Queue : Device
    {
        #region Protected Fields
        protected int m_ServiceLevel;
        protected int m_Priority;

        /// <summary>
        /// Keyed by the agent's MakeKey(). Load fills it from the members of each configured agent
        /// group, and each agent added here also gets this queue added back.
        /// </summary>
        protected Dictionary<string, Agent> m_Agents;
        /// <summary>
        /// Maps an agent group's Reporting name to its answer-by position. When a name repeats, the
        /// first row keeps its position.
        /// </summary>
        protected Dictionary<string, int> m_AnsBys;
        /// <summary>
        /// Keyed by the answer-by position as a string, for example "1" or "2", so there is at most
        /// one agent group per position.
        /// </summary>
        protected Dictionary<string, AgentGrp> m_AgentGrps;
        protected Dictionary<string, QueueGrp> m_qGrps;
        protected Dictionary<string, MCCMessageData> m_MCCMessages;
        /// <summary>
        /// Holds the Reporting names of configured queue groups, one slot per membership row. A
        /// slot stays null when its group row is not found.
        /// </summary>
        protected string[] m_QueueGrps;
        private readonly QueueSchedule m_Schedule;
        protected bool m_ReportOutsideBusHours;
        protected string m_Dialable;


        #endregion Protected Fields

        #region Public Properties
        public bool IsNew { get; set; }
        public SpectrumCollection Spectrums { get; protected set; }
        public StatsQueueNowData QueueNow { get; protected set; }
        public SpectrumDataMgr SpectrumDataMgr { get; protected set; }
        public DeviceByDeviceDataMgr DeviceByDeviceManager { get; protected set; }
        public Statistics.Queues.QueueTotalsData QueueTotals
        {
            get { return IntervalData.QueueTotals; }
        }
        public StatsQueueIntervalDataMgr IntervalData { get; protected set; }
        public bool AllowCallsToQueueWhenNoAgentsAreLoggedIn { get; protected set; }
        public QueueConvData CallData { get; protected set; }
        public Dictionary<string, MCCMessageData> MCCMessages { get { return m_MCCMessages; } }
        public Dictionary<string, Agent> Agents { get { return m_Agents; } }
        public Dictionary<string, int> AnsByAgentGrpReporting { get { return m_AnsBys; } }
        public Dictionary<string, AgentGrp> AgentGrps { get { return m_AgentGrps; } }
        public Dictionary<string, QueueGrp> QGrps { get { return m_qGrps; } }
        public string[] QueueGroups { get { return m_QueueGrps; } }
        public int ShortACDTalk { get; protected set; }
        public int ShortAbdn { get; set; }
        public int ServiceLevel { get { return m_ServiceLevel; } }
        public int Priority { get { return m_Priority; } }
        public bool ReportOutsideOfBusinessHours { get { return m_ReportOutsideBusHours; } }
        public string Dialable { get { return m_Dialable; } }
        public TimeSpan WrapUpDuration { get; protected internal set; }
        public bool IsWrapUpTimeEnabled { get; protected internal set; }
        public bool IncludeWorkTimer { get; protected set; }
        /// <summary>
        /// Returns callers waiting per available device, rounded. Example: CW 7 with 3 available
        /// devices gives 7/3 = 2.33, which rounds to 2. With no available devices it returns CW
        /// unchanged, which avoids dividing by zero.
        /// </summary>
        public int CallLoad
        {
            get
            {
                if (QueueNow.DevicesAvailable.Count > 0)
                {
                    return (int)System.Math.Round((double)QueueNow.CW / (double)QueueNow.DevicesAvailable.Count);
                }
                else
                {
                    return QueueNow.CW;
                }
            }
        }

        /// <summary>
        /// Sums the DND, make-busy and work-timer lists of the live queue state.
        /// </summary>
        public int AgentsUnavailable
        {
            get
            {
                return QueueNow.DND.Count +
                       QueueNow.MKB.Count +
                       QueueNow.Worktimer.Count;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating at queue level if classification code is mandatory for a call.
        /// </summary>
        public bool IsClassificationCodeMandatory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating at queue level if classification code is entered for a call then WKT is cancelled or vice-versa.
        /// </summary>
        public bool CancelWKTOnClassCode { get; set; }

        /// <summary>
        /// Returns true only when the conversation's last dequeued-unanswered entry belongs to this
        /// queue and is flagged as an interflow. Any segment on this queue with a positive acdTime
        /// later than that entry's queue time clears the flag again. Example: interflow queued at
        /// 100 with a later segment at acdTime 150 returns false. A null metadata returns false.
        /// </summary>
        public bool IsCallInterflowedCurrently(ConvMetadata metadata)
        {
            bool isInterflowed = false;

            if (metadata != null)
            {
                var unanswered = metadata.LastDequeuedUnanswered;

                if (unanswered != null)
                {
                    if (unanswered.mPkey == PKey && unanswered.mIsInterflow)
                    {
                        isInterflowed = true;
                        // Since the tryng leg is only credited at the end of the call we should
                        // remove the interflow on so we don't credit again on the same queue
                        foreach (var segment in metadata.GetCallSegments(this))
                        {
                            if(segment.acdTime > unanswered.mTimeQueued && segment.acdTime > 0)
                            {
                                isInterflowed = false;
                            }
                        }
                    }
                }
            }

            return isInterflowed;

        }

        public bool IsTransferredOutNoAnswerCurrently(ConvMetadata metadata)
        {
            bool isTransferredOutNoAnswer = false;

            if (metadata != null)
            {
                // Unlike the interflow check, this looks at every dequeued-unanswered entry
                // recorded for this queue, not only the conversation's last one.
                var unanswered = metadata.GetDequeuedUnanswered(this);
                ConvMetadata.DequeuedUnansweredData data = null;

                if (unanswered != null)
                {
                    // The Unanswered list can have multiple dequeue unanswered. We want to get the last output.
                    foreach (var cr in unanswered)
                    {
                        if (cr.mIsTransferedOutNoAnswer)
                        {
                            // The strictly greater comparison keeps the earliest-seen entry when
                            // two entries share the same time.
                            if (data == null || cr.mTime > data.mTime)
                            {
                                data = cr;
                            }
                        }
                    }

                    if (data != null)
                    {
                        isTransferredOutNoAnswer = true;
                        // Since the tryng leg is only credited at the end of the call we should
                        // remove the interflow on so we don't credit again on the same queue
                        foreach (var segment in metadata.GetCallSegments(this))
                        {
                            // As with interflow, a later answered segment on this queue with a
                            // positive acdTime means the call came back here, so it is not counted
                            // as transferred out.
                            if (segment.acdTime > data.mTimeQueued && segment.acdTime > 0)
                            {
                                isTransferredOutNoAnswer = false;
                            }
                        }
                    }
                }
            }

            return isTransferredOutNoAnswer;
        }
        #endregion Public Properties

        #region Events
        public event QueueStateChanged OnQueueStateChanged;
        #endregion Events

        /// <summary>
        /// Derived queue types can override this to identify themselves as ring groups.
        /// </summary>
        public virtual bool IsRingGroup { get { return false; } }

        /// <summary>
        /// Queue Constructor
        /// </summary>
        public Queue
            (
            Guid pKey,
            MediaServer mediaServer,
            string iD,
            string name,
            StatisticMgr deviceMgr
            )
            : base(DeviceTypes.Queue, pKey, mediaServer, iD, name, deviceMgr)
        {
            // A service level of 120 is the default until Load reads the configured value.
            m_Dialable = string.Empty;
            m_ServiceLevel = 120;

            m_Agents = new Dictionary<string, Agent>();
            m_AgentGrps = new Dictionary<string, AgentGrp>();
            m_qGrps = new Dictionary<string, QueueGrp>();
            m_AnsBys = new Dictionary<string, int>();
            m_MCCMessages = new Dictionary<string, MCCMessageData>();
            // Starts as an empty array rather than null, so the QueueGroups.Length checks
            // elsewhere work before Load runs.
            m_QueueGrps = new string[0];
            Spectrums = new SpectrumCollection(this);
            m_Schedule = new QueueSchedule();
            WrapUpDuration = TimeSpan.FromSeconds(0);
            IsWrapUpTimeEnabled = false;
        }

        /// <summary>
        /// Returns true only when the configuration row for PKey exists. A missing row leaves the
        /// memberships empty and returns false. Any exception is logged and also yields false. The
        /// state lists are audited on both paths.
        /// </summary>
        public override bool Load()
        {
            bool result = false;
            try
            {
                m_Agents.Clear();

                // Unsubscribe each agent group SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent event event 
                //  before clearing agent groups
                foreach (var agentGrp in m_AgentGrps)
                {
                    // Handlers come off the old groups before the dictionary is cleared. Without
                    // this, a reload would leave stale groups still triggering re-evaluation on
                    // this queue, and re-adding a group would subscribe it a second time.
                    agentGrp.Value.SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent -=
                        m_SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent;
                }

                m_AgentGrps.Clear();
                m_qGrps.Clear();
                m_AnsBys.Clear();
                Spectrums.Clear();
                m_MCCMessages.Clear();

                tblConfig_QueueRow queueInfo =
                    Global.YoursiteDS.tblConfig_Queue.FindByPkey(PKey);
                if (queueInfo != null)
                {
                    m_Dialable = queueInfo.Dialable;
                    ShortACDTalk = queueInfo.Short_Talk;
                    ShortAbdn = queueInfo.Short_Abd;
                    m_ServiceLevel = queueInfo.Service_Level;
                    m_Priority = queueInfo.Priority;
                    IsHistorical = !queueInfo.IsRealTime;
                    WrapUpDuration = TimeSpan.FromSeconds(queueInfo.WrapUpTimerValue);
                    IsWrapUpTimeEnabled = queueInfo.IsWrapUpTimeEnabled;
                    CancelWKTOnClassCode = queueInfo.ClassificationCodeCancelsWorkTimer;
                    IsClassificationCodeMandatory = queueInfo.IsClassificationCodeMandatory;
                    IncludeWorkTimer = queueInfo.IncludeWorkTimer;
                    tblConfig_QueueAgentGroupMembersRow[] queueAgentGroupMembers =
                        queueInfo.GettblConfig_QueueAgentGroupMembersRows();
                    foreach (var queueAgentGroupMembersRow in queueAgentGroupMembers)
                    {
                        // Agent groups must be loaded before the next call, because that call
                        // reads AgentGrps.
                        LoadQueueAgentGroupMembersRow(queueAgentGroupMembersRow);
                    }

                    SetAllowCallsToQueueWhenNoAgentsAreLoggedIn();

                    CheckRemovedExtensions();

                    tblConfig_QueueGroupMembersRow[] queueGrps =
                        queueInfo.GettblConfig_QueueGroupMembersRows();

                    m_QueueGrps = new string[queueGrps.Length];
                    for (int count = 0; count < queueGrps.Length; count++)
                    {
                        tblConfig_QueueGroupRow queueGrp =
                            Global.YoursiteDS.tblConfig_QueueGroup.
                                FindByPkey(queueGrps[count].FKQueueGroup);

                        if (queueGrp != null)
                        {
                            m_QueueGrps[count] = queueGrp.Reporting;
                        }
                    }

                    Spectrums.Load();

                    m_ReportOutsideBusHours =
                        !queueInfo.GenerateRealTimeStatsDuringBusHoursOnly;

                    // A null business-hour profile is passed to the schedule as Guid.Empty.
                    Guid bussHourPkey = Guid.Empty;

                    if (!queueInfo.IsFKBusinessHourProfileForRealTimeAndReportingNull())
                    {
                        bussHourPkey = queueInfo.FKBusinessHourProfileForRealTimeAndReporting;
                    }

                    m_Schedule.Load(bussHourPkey);

                    CallData.Load(queueInfo);

                    result = true;
                }
                else
                {
                    if (CallData != null)
                    {
                        CallData.Load();
                    }
                }


                QueueNow.AuditStateLists(true);
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "{0} {1}", e.Message, e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// Checks if any of the sip extensions have agents on the multiple agent "extension" list which are not on the sip extension attribute.  This can
        /// happen after an update where sip extension lists are removed perhaps.
        /// </summary>
        protected virtual void CheckRemovedExtensions()
        {
            // Not needed for non voice queues
        }

        /// <summary>
        /// Adds one configured agent group and its agents to this queue. A missing group row logs a
        /// warning and returns early. A group row whose device cannot be found still has its agents
        /// processed below.
        /// </summary>
        protected virtual void LoadQueueAgentGroupMembersRow(
                tblConfig_QueueAgentGroupMembersRow queueAgentGroupMembersRow)
        {
            tblConfig_AgentGroupRow agentGroup =
                Global.YoursiteDS.tblConfig_AgentGroup.
                    FindByPkey(queueAgentGroupMembersRow.FKAgentGroup);
            if (agentGroup == null)
            {
                Logger.Log(Level.WARN,
                             "Agent group Members rows did not correspond to an Agent Group");
                return;
            }

            string key = agentGroup.Reporting;
            if (!m_AnsBys.ContainsKey(key))
            {
                m_AnsBys.Add(key, queueAgentGroupMembersRow.AnswerByPosition);
            }

            AgentGrp agentGrp = DeviceManager.GetDeviceByPkey(agentGroup.Pkey) as AgentGrp;
            if (agentGrp != null)
            {
                // A second group at an answer-by position already taken is logged and skipped. It
                // is neither linked nor subscribed.
                if (!m_AgentGrps.ContainsKey(
                        queueAgentGroupMembersRow.AnswerByPosition.ToString()))
                {
                    m_AgentGrps.Add(queueAgentGroupMembersRow.AnswerByPosition.ToString(),
                                    agentGrp);
                    agentGrp.AddQueue(this);
                    agentGrp.SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent +=
                        m_SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent;
                }
                else
                {
                    Logger.Log(Level.WARN, new Token(typeof(Queue)),
                                 "More than one answer by [{0}] member for queue [{1}:{2}:{3}]",
                                 queueAgentGroupMembersRow.AnswerByPosition,
                                 MediaServer.ID, ID, Name);
                }
            }
            else
            {
                Logger.Log(Level.WARN, new Token(typeof(Queue)),
                             "Agent group member [{0}:{1}] not found!", key, agentGroup.Pkey);
            }

            tblConfig_AgentGroupMembersRow[] agentGrpMbrs =
                agentGroup.GettblConfig_AgentGroupMembersRows();
            foreach (var agentGrpMbr in agentGrpMbrs)
            {
                Agent agent = DeviceManager.GetDeviceByPkey(agentGrpMbr.FKAgent) as Agent;
                if (agent != null)
                {
                    // This condition reduces to: the agent is not historical, or the process is in
                    // on-demand summarize mode, or it is in super-auditor mode.
                    if ((!agent.IsHistorical && !Global.IsOnDemandSummarizeMode &&
                        !Global.IsRunningInSuperAuditorMode) ||
                        (Global.IsOnDemandSummarizeMode || Global.IsRunningInSuperAuditorMode))
                    {
                        string key1 = agent.MakeKey();
                        if (!m_Agents.ContainsKey(key1))
                        {
                            // An agent joins only when this is a voice queue and the agent is a
                            // voice agent, or when both sit on the same media server node type.
                            if( (this is Statistics.Queues.VoiceQueue && agent is Statistics.Agents.VoiceAgent) || agent.MediaServer.NodeType == MediaServer.NodeType)
                            {
                                m_Agents.Add(key1, agent);
                                agent.AddQueue(this);
                            }
                        }
                    }
                }
            }
        }

        protected void m_SetQueueCallersToGroupWhenNoLocalAgentsAreLoggedInEvent
            (object sender, EventArgs e)
        {
            SetAllowCallsToQueueWhenNoAgentsAreLoggedIn();
        }

        /// <summary>
        /// True when at least one linked agent group has its
        /// QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn flag set. Load re-evaluates this, and so
        /// does each event raised by a subscribed group.
        /// </summary>
        protected void SetAllowCallsToQueueWhenNoAgentsAreLoggedIn()
        {
            AllowCallsToQueueWhenNoAgentsAreLoggedIn = AgentGrps.Any(keyPair => keyPair.Value.QueueCallersToGroupWhenNoLocalAgentsAreLoggedIn);
        }

        public void AddQueueGrp(QueueGrp queueGrp)
        {
            // Keyed by the group's MakeKey(), so adding the same group twice has no effect.
            string key = queueGrp.MakeKey();
            if (!m_qGrps.ContainsKey(key))
            {
                m_qGrps.Add(key, queueGrp);
            }
        }

        public override void AuditDevice()
        {

            QueueNow.AuditStateLists(false);

            if (CallData != null)
            {
                CallData.AuditDevice();
            }
            IntervalData.Audit();
        }

        public void PulseTime(double seconds)
        {
            QueueNow.PulseTime(seconds);            
        }

        public virtual bool PassesCredittingConditions(IRecord record)
        {
            return true;
        }

        /// <summary>
        /// Both bounds are inclusive, measured in schedule intervals. An excluded date or a
        /// disabled weekday is outside hours, whatever the time of day.
        /// </summary>
        public bool IsWithinBusinessHours(DateTime current)
        {
            int dayStartTime = m_Schedule.GetStartTimeIntervalForDay(current.DayOfWeek);
            int dayEndTime = m_Schedule.GetEndTimeIntervalForDay(current.DayOfWeek);
            int currentInterval = QueueSchedule.CalculateInterval(current);

            return  (!m_Schedule.IsDateExcluded(current) &&
                     m_Schedule.IsDayOfWeekEnabled(current.DayOfWeek) &&
                     (currentInterval >= dayStartTime) &&
                     (currentInterval <= dayEndTime));
        }

        /// <summary>
        /// Returns zero for excluded dates and disabled weekdays. Otherwise it returns the
        /// schedule's start time for that weekday.
        /// </summary>
        public TimeSpan GetStartTimeForDay(DateTime date)
        {
            if (m_Schedule.IsDateExcluded(date) || !m_Schedule.IsDayOfWeekEnabled(date.DayOfWeek))
            {
                return TimeSpan.FromSeconds(0);
            }

            return m_Schedule.GetStartTimeForDay(date.DayOfWeek);
        }

        /// <summary>
        /// Returns zero for excluded dates and disabled weekdays, just as the start-time lookup
        /// does.
        /// </summary>
        public TimeSpan GetEndTimeForDay(DateTime date)
        {
            if (m_Schedule.IsDateExcluded(date) || !m_Schedule.IsDayOfWeekEnabled(date.DayOfWeek))
            {
                return TimeSpan.FromSeconds(0);
            }

            return m_Schedule.GetEndTimeForDay(date.DayOfWeek);
        }

        /// <summary>
        /// Returns the answer-by position of the first linked agent group, in dictionary order,
        /// that shares this queue's media server and contains the agent. It falls back to 1 for a
        /// null agent or when no group matches.
        /// </summary>
        public int GetQueueAnswerByPositionFromAgent(Agent agent)
        {
            int answerByPosition = 1;
            if (agent == null)
                return answerByPosition;

            try
            {
                foreach (var agentGrp in m_AgentGrps)
                {
                    if (agentGrp.Value.MediaServer == MediaServer &&
                        agentGrp.Value.Agents.ContainsKey(agent.MakeKey()))
                    {
                        // The lookup uses the group device's ID as the key into the
                        // Reporting-keyed map. If that key is absent, the exception is caught
                        // below, logged, and the default of 1 is returned.
                        answerByPosition = AnsByAgentGrpReporting[agentGrp.Value.ID];
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, new Token(typeof(Queue)), "{0} {1}", e.Message, e.StackTrace);
            }

            return answerByPosition;
        }

        protected void FireQueueStateChangedEvent(DateTime currentTime)
        {
            if (OnQueueStateChanged != null)
            {
                OnQueueStateChanged(this, new QueueStateChangedEventArgs(currentTime, this));
            }
        }

        /// <summary>
        /// Forwards the agent shift credit to the interval data, each attached queue group and the
        /// device-by-device manager. The first and last are skipped when they are null.
        /// </summary>
        public void OnAgentShiftCredited(AgentShiftIntervalChangedEventArgs intervalArgs)
        {
            if (IntervalData != null)
            {
                IntervalData.CreditAgentShift(intervalArgs);
            }

            //Queue group too
            foreach(var qgrp in this.QGrps.Values)
            {
                (qgrp as StatisticsQueueGrp).OnAgentShiftCredited(intervalArgs);
            }

            if (DeviceByDeviceManager != null)
            {
                DeviceByDeviceManager.CreditAgentShift(intervalArgs.Agent, intervalArgs);
            }
        }

        public void OnAgentStateChanged(Object sender, AgentStateChangedEventArgs e)
        {
            // Agent counts are updated first, so the estimated wait time is computed from the new
            // state.
            QueueNow.CreditAgentData(e);
            QueueNow.CalculateEstimateWaitTime(IntervalData.QueueTotals.AvgTalkTime, IntervalData.QueueTotals.AverageSpeedOfAnswer);
            IntervalData.CreditMinMaxAgent(e.CurrentTime);

            // Spectrum data is not credited for offboard media types.
            if(!jaltaRen.BAL.MediaTypeHelper.IsOffboardMedia(this.MediaServer.NodeType))
            {
                SpectrumDataMgr.CreditAgentData(e);
            }
        }

        /// <summary>
        /// Marks this queue as affected, then sets offer times, requeue counts and DNIS/ANI links
        /// before updating call data and live state.
        /// </summary>
        internal virtual void HandleQueuedEvent(ConvEvent cEvent)
        {
            cEvent.ConversationMetadata.AddDeviceAffected(this);

            //If this is a queue retry attempt due to roaming activated, we ignore it here, as it was already counted as a queued call in the original device
            if (cEvent.EventCause == EventCause.RoamingActivatedRetryAttempt)
                return;

            // Requeues keep the first TimeOfferedToQueue. Only the per-device offer time is
            // refreshed for them.
            if (cEvent.EventCause != EventCause.AgentToAgentRedirection &&
                cEvent.EventCause != EventCause.QueueRetryTransfer)
            {
                cEvent.ConversationMetadata.TimeOfferedToQueue = cEvent.EventTime;
            }
            cEvent.ConversationMetadata.SetTimeOfferedToDevice(this, cEvent.EventTime);

            // Update the Metadata to know if it is a VWM callback.
            cEvent.ConversationMetadata.IsVWMCallback |= cEvent.IsCallback;

            //Mark requeued calls
            if (cEvent.EventType == EventType.Redirection &&
                (cEvent.EventCause == EventCause.AgentToAgentRedirection ||
                cEvent.EventCause == EventCause.QueueRetryTransfer))
            {
                if (Logger.ShouldLog(Level.DEBUG))
                    Logger.Log(Level.DEBUG, "Call is requeued on Queue {0}", this);
                cEvent.ConversationMetadata.AddRequeuedDevice(this);

                QueueTotals.RequeueCount++;

                // The requeue count goes to QGrps, but only when the configured QueueGroups array
                // is non-empty.
                if (QueueGroups.Length > 0)
                {
                    foreach (var qgrp in this.QGrps.Values)
                        qgrp.QueueTotals.RequeueCount++;
                }
            }

            cEvent.ConversationMetadata.FutureQueueKey = PKey;

            CallData.HandleCallQueued(cEvent);

            QueueNow.HandleEnqueued(cEvent);

            // DNIS and ANI come from the metadata's stored data under the keys PFDNIS and PFANI.
            // Each is applied only when present.
            string dnis = cEvent.ConversationMetadata.GetData("PFDNIS");
            string ani = cEvent.ConversationMetadata.GetData("PFANI");
            if (!String.IsNullOrEmpty(dnis))
                cEvent.ConversationMetadata.SetQueueForDevice(StatisticManager.GetDNIS(MediaServer.ID, dnis));

            if (!String.IsNullOrEmpty(ani))
            {
                cEvent.ConversationMetadata.SetQueueForDevice(StatisticManager.GetANI(ani));
                cEvent.ConversationMetadata.SetANIForDevice(this, StatisticManager.GetANI(ani));
            }
        }
        /// <summary>
        /// Dropped and DialogFareMedia dequeues are both recorded as Dropped and go to
        /// HandleCallDropped. Every other dequeue goes to HandleCallDequeued. Encompass, HangUp and
        /// DequeuedException also record an unanswered entry with their own cause. In every case
        /// this queue is then removed from the call participants.
        /// </summary>
        internal virtual void HandleDequeuedEvent(ConvEvent cEvent)
        {
            QueueNow.HandleDequeued(cEvent);

            if (cEvent.ConversationMetadata != null && cEvent.EventType == EventType.DisplayUpdated &&
                (cEvent.EventCause == EventCause.Dropped ||
                cEvent.EventCause == EventCause.DialogFareMedia))
            {
                cEvent.ConversationMetadata.AddDequeuedUnanswered(this, cEvent.EventTime, EventCause.Dropped);

                CallData.HandleCallDropped(cEvent);
            }
            else
            {
                if (cEvent.ConversationMetadata != null && cEvent.EventType == EventType.DisplayUpdated &&
                    (cEvent.EventCause == EventCause.Encompass ||
                    cEvent.EventCause == EventCause.HangUp ||
                    cEvent.EventCause == EventCause.DequeuedException))
                {
                    cEvent.ConversationMetadata.AddDequeuedUnanswered(this, cEvent.EventTime, cEvent.EventCause);

                    string dnis = cEvent.ConversationMetadata.GetData("PFDNIS");
                    if (!String.IsNullOrEmpty(dnis))
                    {
                        // Marks the DNIS device's queue as interflowed from this queue. The
                        // interflow and transfer checks above later read these unanswered entries.
                        cEvent.ConversationMetadata.SetInterflowedQueueForDevice(StatisticManager.GetDNIS(MediaServer.ID, dnis), this);
                    }
                }

                CallData.HandleCallDequeued(cEvent);
            }

            if (cEvent.ConversationMetadata != null)
            {
                cEvent.ConversationMetadata.CallParticipants.Remove(this.PKey);

                Logger.Log(Properties.Settings.Default.EnableLinkerTraceInfoLogging ? Level.INFO : Level.DEBUG, "LinkerTrace CallParticipant HandleQueuedEvent Remove {0} - Count {1}", ID, cEvent.ConversationMetadata.CallParticipants.Count);
            }
        }

        /// <summary>
        /// When a queue stat is updated and the queue is attached to the queue group, 
        /// if the queue stat has callers waiting on the queue then the queue group updates 
        /// its call waiting stat to reflect the new state.
        /// </summary>
        public void UpdateQueueGrpStats()
        {
            // Groups are resolved by Reporting name through the device manager. Names that resolve
            // to nothing, or to something other than StatisticsQueueGrp, are skipped.
            if (QueueGroups.Length > 0)
            {
                for (int queueGrpCount = 0;
                     queueGrpCount < QueueGroups.Length;
                     queueGrpCount++)
                {
                    StatisticsQueueGrp queueGrp =
                        DeviceManager.GetQueueGrp(QueueGroups[queueGrpCount]) as StatisticsQueueGrp;
                    if (queueGrp != null)
                    {
                        queueGrp.UpdateCallsWaitingStats();
                    }
                }
            }
        }

        public override void CreditConversation(ConvMetadata convMetadata)
        {
            // Business hours are judged from the time the call was offered to the system, not the
            // time the queue saw it.
            if (ReportOutsideOfBusinessHours ||
                IsWithinBusinessHours(convMetadata.TimeOfferedToSystem))
            {
                base.CreditConversation(convMetadata);
                IntervalData.CreditConversation(convMetadata);
                SpectrumDataMgr.CreditConversation(convMetadata);
                DeviceByDeviceManager.CreditConversation(convMetadata);

                if (QueueGroups.Length > 0)
                {
                    foreach (var group in QGrps.Values)
                    {
                        group.QueueTotals.CreditConversation(convMetadata, this);
                        group.IntervalData.CreditConversation(convMetadata, this);
                    }
                }
            }
            else
            {
                Logger.Log(Level.INFO, "Not creditting Queue {0} since it is outside of business hours {0}", this);
            }

            // The call is removed from the live snapshot whether or not it was credited above,
            // matched by the original global call ID.
            if (CallData.SnapShotWithoutAbandoned.Any(call=> call.MiTAIGlobalId == convMetadata.OriginalGlobalCallId))
            {
                CallData.RemoveCall(convMetadata.OriginalGlobalCallId);
            }
        }

        /// <summary>
        /// Credits one interval record, then recomputes the estimated wait time from the updated
        /// totals.
        /// </summary>
        public void CreditDevice(VWMQueue record)
        {
            IntervalData.CreditInterval(record);

            var totals = IntervalData.QueueTotals;

            if (totals != null)
                QueueNow.CalculateEstimateWaitTime(totals.AvgTalkTime, totals.AverageSpeedOfAnswer);
        }

        /// <summary>
        /// This stat is important for the stat to be able to determine things like 
        /// service level and avg talk time.
        /// </summary>
        public void RecoverState(jaltaRen.Realtime.QueueNowData data)
        {
            QueueNow.RecoverState(data);
        }

        /// <summary>
        /// Restores the totals held in IntervalData.QueueTotals.
        /// </summary>
        public void RecoverState(jaltaRen.Realtime.QueueTotalsData data)
        {
            QueueTotals.RecoverState(data);
        }

        public void RecoverState(List<QueueByPeriodStateData> data)
        {
            IntervalData.RecoverState(data);
        }
    }
}

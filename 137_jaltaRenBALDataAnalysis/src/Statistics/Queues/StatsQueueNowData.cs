/*
 * Tracks live "queue now" statistics for one queue-like device: which agents or extensions are
 * present on it, which state bucket each one falls into, and the calls currently waiting with the
 * longest wait. Agent state changes enter through CreditAgentData and SetPresence. These call
 * RefreshPresentNotOnThisQueue, UpdateDeviceAvailableList and UpdateStateLists, which move the
 * device's key between the dictionaries. Enqueue and dequeue events add entries to or remove them
 * from the ordered waiting-call list, which drives CW, LW, LWStartedTime and the estimated wait
 * time. Every visible change sets Dirty, which bumps a counter that readers can compare.
 * AuditStateLists periodically rebuilds all buckets from scratch, and RecoverState forces that
 * rebuild before restoring persisted values.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
    using Framework.Common.Logging;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using DataAnalysis.Event;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;

    /// <summary>
    /// Abstract base for per-queue realtime data; derived classes can override the device list,
    /// state mapping, availability tests and the Credit hooks, which do nothing here.
    /// </summary>
    public abstract class StatsQueueNowData : IData
    {
        #region Properties

        /// <summary>
        /// The queue, ring group or other device these statistics describe; its MediaServer and
        /// StatisticManager supply the ACD clock and call tracking.
        /// </summary>
        protected Device MyDevice { get; set; }

        public DataTypes Type
        {
            get { return DataTypes.QueueNow; }
        }

        /// <summary>
        /// All state buckets below are keyed by Device.MakeKey(), so one device appears at most
        /// once in a given bucket.
        /// </summary>
        public Dictionary<string, Device> ACD { get; protected set; } // Available for queue / ACD

        public Dictionary<string, Device> NonACD { get; protected set; } // Available for queue / Non-ACD

        public Dictionary<string, Device> Outbound { get; protected set; } // Available for queue / Outbound

        public Dictionary<string, Device> Idle { get; protected set; } // Available for queue / idle

        public Dictionary<string, Device> DND { get; protected set; } // Unavailable DND

        public Dictionary<string, Device> MKB { get; protected set; } // Unavailable MKB

        public Dictionary<string, Device> Worktimer { get; protected set; } // Available for queue / worktimer

        public Dictionary<string, Device> LoggedOut { get; protected set; } // Unavailable Logged Out

        /// <summary>
        /// Filled by RefreshPresentNotOnThisQueue and AuditStateLists with devices that are not in
        /// DevicesPresent but are in some state other than LoggedIn or LoggedOut.
        /// </summary>
        public Dictionary<string, Device> PresentNotOnThisQueue { get; private set; } // Logged into device present, but not signed into this queue

        /// <summary>
        /// Devices that are present, report IsAvailableToQueue, and are not in the
        /// ForceMakeBusy-to-DND transition tested by IsInvalidUpdate.
        /// </summary>
        public Dictionary<string, Device> DevicesAvailable { get; protected set; }

        /// <summary>
        /// Kept in step with m_groupsAgentPresentIn for agents: an agent stays here while it is
        /// present in at least one agent group.
        /// </summary>
        public Dictionary<string, Device> DevicesPresent { get; private set; } // Logged into and on this queue

        /// <summary>
        /// Holds LW's stored value from just before the latest LW assignment, rounded to whole
        /// seconds and floored at 0.
        /// </summary>
        protected int PreviousLW { get; set; }

        /// <summary>
        /// Starts at -1 so the constructor's first Dirty = true makes it 0; incremented with
        /// Interlocked on each Dirty = true.
        /// </summary>
        private long mDirtyCount = -1;

        /// <summary>
        /// -1 means no count is known yet; the CW getter reports negatives as 0.
        /// </summary>
        private int m_CW;

        private bool m_IsClosed;

        private bool m_IsClosedDueToBusinessHours;

        /// <summary>
        /// Seconds the oldest waiting call has waited, as last stored or advanced by PulseTime; -1
        /// means no call is waiting.
        /// </summary>
        private double m_LongestWaiting;

        private TimeSpan mTotalUnavailableTime;

        public int LastKnownDevicesAvailableCount { get; set; }

        /// <summary>getter property: number of devices unavailable to the queue</summary>
        public short UnavailableCount
        {
            get
            {
                // Starts by counting every NonACD and Outbound device as unavailable; this count
                // is used only when no device is available.
                int numACDOnlyAvail = this.NonACD.Count + this.Outbound.Count;
                if (this.DevicesAvailable.Count != 0)
                {
                    // When some devices are available, only NonACD and Outbound entries whose
                    // key/device pair is not also in DevicesAvailable are counted.
                    numACDOnlyAvail = this.NonACD.Where(device => !this.DevicesAvailable.Contains(device)).Count() +
                                      this.Outbound.Where(device => !this.DevicesAvailable.Contains(device)).Count();
                }

                // Example: DND 2, MKB 1, Worktimer 3 with the worktimer setting on, and 2 NonACD
                // of which 1 is available, gives 2 + 1 + 3 + 1 = 7. The sum is cast to short.
                return
                    (short) (this.DND.Count + this.MKB.Count +
                     (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.
                          IsWorktimerPeggedAsUnavailable
                         ? this.Worktimer.Count
                         : 0) +
                     numACDOnlyAvail);
            }
        }

        public bool Dirty
        {
            get { return this.mDirty; }
            // Setting false only clears the flag; setting true also advances rtDirtyCount, so
            // readers can notice a change even if the flag was already true.
            set
            {
                this.mDirty = value;
                if (value)
                {
                    // Wraps before overflow: at long.MaxValue the counter is set to -1, and the
                    // increment below brings it to 0.
                    if (long.MaxValue == this.rtDirtyCount)
                        this.rtDirtyCount = -1;

                    Interlocked.Increment(ref this.mDirtyCount);
                }
            }
        }

        public long rtDirtyCount
        {
            get { return this.mDirtyCount; }
            protected set { this.mDirtyCount = value; }
        }


        private bool mDirty;
        /// <summary>
        /// Counts every device associated with the queue, as returned by GetDeviceList, whether
        /// present or not.
        /// </summary>
        public virtual int Associated
        {
            get { return this.GetDeviceList().Count(); }
        }

        public int NumberUnavailable { get; protected set; }

        /// <summary>Last known time that a device switched to unavailable</summary>
        public DateTime UnavailableStartTime { get; set; }

        public TimeSpan CurrentUnavailbleTime
        {
            // Zero until an unavailable start time has been set, and also zero when there is no
            // device or media server to supply the ACD clock.
            get
            {
                TimeSpan CurrentUnavailableTime = new TimeSpan(0);
                if (!UnavailableStartTime.Equals(DateTime.MinValue))
                {
                    if (MyDevice != null)
                    {
                        if (MyDevice.MediaServer != null)
                        {
                            // Measured on the media server's ACD clock rather than local time, so
                            // it matches the clock used for the waiting-call timestamps.
                            CurrentUnavailableTime = MyDevice.MediaServer.ACDTime - UnavailableStartTime;
                        }
                    }
                }
                return CurrentUnavailableTime;
            }
        }

        public TimeSpan TotalUnavailableTime
        {
            get { return this.mTotalUnavailableTime; }
            protected set { this.mTotalUnavailableTime = value; }
        }

        protected DateTime m_dtLastAuditTime = System.DateTime.Now;

        /// <summary>
        /// Longest waiting
        /// </summary>
        public int LW
        {
            get
            {
                // Without a media server, the clock comes from the statistic manager's ACD time
                // lookup.
                DateTime now = this.MyDevice.MediaServer == null ? this.MyDevice.StatisticManager.GetACDTimeByMedia("0") : this.MyDevice.MediaServer.ACDTime;

                // The head of m_WaitingCalls is the oldest waiting call, since calls are appended
                // with AddLast; its wait is rounded to whole seconds.
                int timeWaitingToUpdate = this.m_WaitingCalls != null && this.m_WaitingCalls.Count > 0
                                            ? (int)
                                              Math.Round(
                                                  now.Subtract(this.m_WaitingCalls.First().WaitStartTime).TotalSeconds)
                                            : 0;

                // The getter returns the larger of the live head-of-list wait and the stored
                // value. Example: head waiting 42.6 s gives 43, stored 30.4 gives 30, so LW is 43.
                int longestWaitingStored = m_LongestWaiting >= 0 ? Convert.ToInt32(Math.Round(m_LongestWaiting, 0)) : 0;

                if (timeWaitingToUpdate > longestWaitingStored)
                {
                    return timeWaitingToUpdate;
                }
                else
                {
                    return longestWaitingStored;
                }
            }
            set
            {
                // Saves the outgoing stored value into PreviousLW before overwriting, so callers
                // can compare old and new longest waits.
                this.PreviousLW = m_LongestWaiting >= 0 ? Convert.ToInt32(Math.Round(m_LongestWaiting, 0)) : 0;
                m_LongestWaiting = value;
            }
        }

        public virtual DateTime LWStartedTime
        {
            get { return this.mLWStartedTime; }
            // Stamps the media server whose ACD clock the start time came from; assigning
            // DateTime.MinValue means no call is waiting and clears the id to Guid.Empty.
            set
            {
                this.mLWStartedTime = value;
                if (MyDevice != null && MyDevice.MediaServer != null)
                {
                    this.LWStartedTimeMediaServerId = MyDevice.MediaServer.PKey;
                }
                if (value.Equals(DateTime.MinValue))
                {
                    this.LWStartedTimeMediaServerId = Guid.Empty;
                }
            }
        }
        public Guid LWStartedTimeMediaServerId { get; protected set; }
        private DateTime mLWStartedTime;

        public int CW
        {
            get
            {
                if (m_CW < 0)
                {
                    return 0;
                }
                return m_CW;
            }
            protected internal set { m_CW = value; }
        }

        public TimeSpan EstimatedWaitTime { get; set; }

        public virtual bool IsClosed
        {
            // A queue reads as closed if either the manual or call-control flag or the
            // business-hours flag is set; the two setters only mark Dirty on an actual change.
            get { return m_IsClosed || m_IsClosedDueToBusinessHours; }
            set
            {
                if (m_IsClosed != value)
                {
                    m_IsClosed = value;
                    Dirty = true;
                }
            }
        }

        public virtual bool IsClosedDueToBusinessHours
        {
            get { return m_IsClosedDueToBusinessHours; }
            set
            {
                if (m_IsClosedDueToBusinessHours != value)
                {
                    m_IsClosedDueToBusinessHours = value;
                    Dirty = true;
                }
            }
        }

        /// <summary> Indicates whether a direct route voice queue is controlled 
        /// by call control or by agent logins only.
        /// True: Controlled by call control / sipecho plugin.
        /// False: Controlled by agent logins / SIP register.
        /// </summary>
        public bool IsQueueControlEnabled { get; set; }

        /// <summary>
        /// Indicates if the call control event prior to the event where the queue is closed expects that the queue will be 
        /// closed automatically. Only applies when queue is controlled by call control.
        /// 
        /// For instance calls received after hours are currently closed, capr messages are sent. However calls that are 
        /// redirected to the queue will move the queue to OPEN, and in most scenarios the prior event would be from the
        /// redirect, therefor moving the queue to closed should be an automatic event.
        /// 
        /// If call control events arrive processed in expected order then state processing will be good, if state 
        /// processing falls out of order it will be corrected in 10 seconds using audit queue status event.
        /// </summary>
        public bool ExpectedToBeClosedByQueueControl { get; set; }

        /// <summary>
        /// Indicates whether the queue is manually set open or closed by supervisor. If true it can be either Open or Closed by the supervisor.
        /// To return the queue to automatic it must be logged out and allowed to reset then logged back in. 
        /// </summary>
        public bool IsQueueStatusManuallySet { get; set; }

        private bool m_IsInService = true;

        public bool InService
        {
            get { return m_IsInService; }
            // Going out of service clears all counts, buckets and group presence through
            // ResetStats; coming back into service clears nothing.
            set
            {
                if (m_IsInService != value)
                {
                    m_IsInService = value;

                    if (!m_IsInService)
                    {
                        ResetStats();
                    }

                    Dirty = true;
                }
            }
        }

        public bool AllowCallsToQueueWhenNoAgentsAreLoggedIn
        {
            // Decided by device type: voice queues use their own setting, ring groups never allow
            // it, conversation and MCC queues always allow it, and any other type does not.
            get
            {
                if (this.MyDevice is VoiceQueue)
                {
                    return (this.MyDevice as VoiceQueue).AllowCallsToQueueWhenNoAgentsAreLoggedIn;
                }

                if (this.MyDevice is RingGroup)
                {
                    return false;
                }

                if (this.MyDevice is ConvQueue)
                {
                    return true;
                }

                if (this.MyDevice is MCCQueue)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Maps an agent key to the agent groups it is present in through this queue; the agent
        /// counts as present while its list is non-empty.
        /// </summary>
        private Dictionary<string, IList<AgentGrp>> m_groupsAgentPresentIn = new Dictionary<string, IList<AgentGrp>>();

        #endregion

        #region Constructors

        protected StatsQueueNowData(Device device)
        {
            // Every dictionary and the waiting-call list must exist before SetAllDevicesUnknown
            // runs last, because it clears every bucket before filling LoggedOut.
            this.MyDevice = device;
            this.rtDirtyCount = -1;
            // rtDirtyCount is reset to -1 first so this first Dirty assignment starts the counter
            // at 0.
            this.Dirty = true;

            this.DevicesAvailable = new Dictionary<string, Device>();
            this.DevicesPresent = new Dictionary<string, Device>();
            this.m_CW = -1;
            this.m_LongestWaiting = -1.0;
            this.m_IsClosed = false;
            this.m_IsClosedDueToBusinessHours = false;
            this.mRegisteredForCallFinished = false;

            this.ACD = new Dictionary<string, Device>();
            this.NonACD = new Dictionary<string, Device>();
            this.Idle = new Dictionary<string, Device>();
            this.Outbound = new Dictionary<string, Device>();
            this.DND = new Dictionary<string, Device>();
            this.MKB = new Dictionary<string, Device>();
            this.Worktimer = new Dictionary<string, Device>();
            this.LoggedOut = new Dictionary<string, Device>();
            this.PresentNotOnThisQueue = new Dictionary<string, Device>();
            this.m_WaitingCalls = new LinkedList<CallWaiting>();
            this.LastKnownDevicesAvailableCount = 0;
            this.SetAllDevicesUnknown();
        }

        #endregion

        #region Public Methods

        public void SetPresence(Agent agent, AgentGrp agentGrp, bool present)
        {
            // Presence is tracked per agent group: with groups A and B recorded, removing A leaves
            // the agent present through B; only removing the last group drops the key.
            string key = agent.MakeKey();
            if (present)
            {
                if (this.m_groupsAgentPresentIn.ContainsKey(key))
                {
                    if (!this.m_groupsAgentPresentIn[key].Contains(agentGrp))
                    {
                        this.m_groupsAgentPresentIn[key].Add(agentGrp);
                    }
                }
                else
                {
                    IList<AgentGrp> groups = new List<AgentGrp>();
                    groups.Add(agentGrp);
                    this.m_groupsAgentPresentIn.Add(key, groups);
                }

                // On becoming present, the agent is filed under its current overriding state.
                this.AddDeviceForState(agent, agent.GetOverridingState());
            }
            else
            {
                if (this.m_groupsAgentPresentIn.ContainsKey(key))
                {
                    if (this.m_groupsAgentPresentIn[key].Contains(agentGrp))
                    {
                        this.m_groupsAgentPresentIn[key].Remove(agentGrp);

                        if (this.m_groupsAgentPresentIn[key].Count == 0)
                        {
                            this.m_groupsAgentPresentIn.Remove(key);
                        }
                    }
                }
            }

            // DevicesPresent is rebuilt from the group map after the change, and Dirty is set only
            // when membership actually flips.
            if (this.m_groupsAgentPresentIn.ContainsKey(key))
            {
                if (!this.DevicesPresent.ContainsKey(key))
                {
                    this.DevicesPresent.Add(key, agent);
                    this.Dirty = true;
                }
            }
            else
            {
                if (this.DevicesPresent.ContainsKey(key))
                {
                    this.DevicesPresent.Remove(key);
                    this.Dirty = true;
                }
            }

            this.RefreshPresentNotOnThisQueue(agent);

            // Once an agent is no longer present, it is dropped from DevicesAvailable and from one
            // of Idle, DND, MKB or Worktimer.
            if (this.IsPresent(agent) == false)
            {
                this.RemoveDeviceFromActiveLists(key);
            }
        }

        /// <summary>
        /// Presence for a plain device without agent groups; repeated calls with the same flag do
        /// not change DevicesPresent or set Dirty.
        /// </summary>
        public void SetPresence(Device device, bool present)
        {
            string key = device.MakeKey();
            if (present && !this.DevicesPresent.ContainsKey(key))
            {
                this.DevicesPresent.Add(key, device);
                var voiceDevice = device as VoiceExtn;
                if (voiceDevice != null)
                {
                    // Only ring-group extensions with no configured agent logged in are filed into
                    // a state bucket here; other devices get their bucket from the state-change
                    // path.
                    if (voiceDevice.IsRingGroupExtn &&
                        !voiceDevice.HasConfiguredAgentLoggedIn)
                    {
                        this.AddDeviceForState(device, voiceDevice.GetOverridingState());
                    }
                }

                this.Dirty = true;
            }
            else if (!present && this.DevicesPresent.ContainsKey(key))
            {
                this.DevicesPresent.Remove(key);
                this.Dirty = true;
            }

            this.RefreshPresentNotOnThisQueue(device);

            if (present == false)
            {
                this.RemoveDeviceFromActiveLists(key);
            }

            // A ring group opens and closes with presence: it closes when no device is present and
            // reopens once one is present again.
            if (this.MyDevice is RingGroup)
            {
                if (this.DevicesPresent.Count <= 0)
                {
                    this.IsClosed = true;
                }
                else if (this.DevicesPresent.Count > 0 && this.IsClosed)
                {
                    this.IsClosed = false;
                }
            }
        }

        public virtual void AuditPresentNotOnThisQueue()
        {
        }

        public virtual bool IsPresent(Device device)
        {
            return this.DevicesPresent.ContainsKey(device.MakeKey());
        }

        public void UpdateStateLists(Device device, AgentStates currentState, AgentStates previousState)
        {
            if (!currentState.Equals(previousState))
            {
                this.RemoveDeviceFromOldState(device, previousState);
                // Removal from the old bucket always happens. Re-adding happens for present
                // devices, and for MKB, DND or logged-out states even when the device is not
                // present.
                if (this.IsPresent(device) || AgentStateHelper.IsMKB(currentState) || AgentStateHelper.IsDND(currentState) || AgentStateHelper.IsLoggedOutToQueue(currentState))
                {
                    this.AddDeviceForState(device, currentState);
                }
            }
            else
            {
                if (Logger.ShouldLog(Level.Verbose) && Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(
                        Level.Verbose,
                        "Attempt to change state to the same state for device {0}: {1};",
                        device.PKey,
                        device.ID);
                }
            }
        }

        /// <summary>
        /// Unless forced, this runs at most once per 45 seconds by local time. Each run builds
        /// fresh dictionaries and swaps them all in at the end, so readers never see a half-built
        /// bucket set.
        /// </summary>
        public virtual void AuditStateLists(bool force = false)
        {
            DateTime dtNow = System.DateTime.Now;
            if (!force)
            {
                if ((dtNow - this.m_dtLastAuditTime).TotalSeconds <= 45)
                {
                    return;
                }
            }

            this.m_dtLastAuditTime = dtNow;

            Dictionary<string, Device> available = new Dictionary<string, Device>();
            Dictionary<string, Device> loggedOut = new Dictionary<string, Device>();
            Dictionary<string, Device> idle = new Dictionary<string, Device>();
            Dictionary<string, Device> acd = new Dictionary<string, Device>();
            Dictionary<string, Device> nonAcd = new Dictionary<string, Device>();
            Dictionary<string, Device> outbound = new Dictionary<string, Device>();
            Dictionary<string, Device> dnd = new Dictionary<string, Device>();
            Dictionary<string, Device> mkb = new Dictionary<string, Device>();
            Dictionary<string, Device> worktimer = new Dictionary<string, Device>();
            Dictionary<string, Device> presentNotOnThisQueue = new Dictionary<string, Device>();

            foreach (Device device in GetDeviceList())
            {
                try
                {
                    string key = device.MakeKey();

                    bool isAvailable = IsAvailableToQueue(device);

                    var state = GetAgentStateForQueue(device, GetAgentStateForDevice(device));

                    // A device that is not present and is in a state other than LoggedIn or
                    // LoggedOut is recorded as present elsewhere, and it is skipped entirely
                    // unless that state is ACD, NonACD or DND.
                    if (state != AgentStates.LoggedIn && state != AgentStates.LoggedOut && !IsPresent(device))
                    {
                        if (!(presentNotOnThisQueue.ContainsKey(key)))
                        {
                            presentNotOnThisQueue.Add(key, device);
                        }

                        if (state != AgentStates.ACD &&
                            state != AgentStates.NonACD &&
                            state != AgentStates.DND)
                        {
                            continue;
                        }
                    }

                    // Any other device not present on this queue, including LoggedIn and LoggedOut
                    // ones, is also recorded in presentNotOnThisQueue.
                    if (IsPresent(device) == false && presentNotOnThisQueue.ContainsKey(key) == false)
                    {
                        presentNotOnThisQueue.Add(key, device);
                    }

                    if (isAvailable && IsPresent(device) && !IsInvalidUpdate(device))
                    {
                        if (!(available.ContainsKey(key)))
                        {
                            available.Add(key, device);
                        }
                    }

                    bool hasConfiguredAgentLoggedIn = false;

                    var voiceExtn = device as VoiceExtn;

                    if (voiceExtn != null)
                    {
                        hasConfiguredAgentLoggedIn = voiceExtn.HasConfiguredAgentLoggedIn;
                    }

                    // LoggedOut wins over every other bucket. A voice extension with a configured
                    // agent logged in is also filed as logged out, since its agent is tracked
                    // separately.
                    if (AgentStateHelper.IsLoggedOutToQueue(state) || hasConfiguredAgentLoggedIn)
                    {
                        if (!(loggedOut.ContainsKey(key)))
                        {
                            loggedOut.Add(key, device);
                        }
                    }
                    else if (this.IsPresent(device))
                    {
                        if (AgentStateHelper.IsIdle(state))
                        {
                            if (!(idle.ContainsKey(key)))
                            {
                                idle.Add(key, device);
                            }
                        }
                        else if (AgentStateHelper.IsACDToQueue(state))
                        {
                            if (!(acd.ContainsKey(key)))
                            {
                                acd.Add(key, device);
                            }
                        }
                        else if (AgentStateHelper.IsNonACDToQueue(state))
                        {
                            if (!(nonAcd.ContainsKey(key)))
                            {
                                nonAcd.Add(key, device);
                            }
                        }
                        else if (AgentStateHelper.IsOutboundToQueue(state))
                        {
                            if (!(outbound.ContainsKey(key)))
                            {
                                outbound.Add(key, device);
                            }
                        }
                        else if (AgentStateHelper.IsDND(state))
                        {
                            if (!(dnd.ContainsKey(key)))
                            {
                                dnd.Add(key, device);
                            }
                        }
                        else if (AgentStateHelper.IsMKB(state))
                        {
                            if (!(mkb.ContainsKey(key)))
                            {
                                mkb.Add(key, device);
                            }
                        }
                        else if (AgentStateHelper.IsWorktimer(state))
                        {
                            if (!(worktimer.ContainsKey(key)))
                            {
                                worktimer.Add(key, device);
                            }
                        }
                    }
                }
                catch (InvalidCastException ex)
                {
                    Logger.Log(Level.Error, "Unable to cast object: {0}, {1}", ex.Message, ex.StackTrace);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }

            this.DevicesAvailable = available;
            this.LoggedOut = loggedOut;
            this.Idle = idle;
            this.ACD = acd;
            this.NonACD = nonAcd;
            this.Outbound = outbound;
            this.DND = dnd;
            this.MKB = mkb;
            this.Worktimer = worktimer;
            this.PresentNotOnThisQueue = presentNotOnThisQueue;
            this.Dirty = true;
        }

        public virtual void ResetStats()
        {
            // CW -1 reads back as 0 from the getter. LW -1 makes the stored longest wait negative,
            // so LW reads back as 0 unless a call is still listed in m_WaitingCalls.
            this.CW = -1;
            this.LW = -1;
            this.PreviousLW = this.LW;
            this.Dirty = true;
            this.DevicesAvailable.Clear();
            this.ACD.Clear();
            this.NonACD.Clear();
            this.Idle.Clear();
            this.Outbound.Clear();
            this.DND.Clear();
            this.MKB.Clear();
            this.Worktimer.Clear();
            this.LoggedOut.Clear();
            this.PresentNotOnThisQueue.Clear();
            // The waiting-call list itself is not cleared here, only the counters and buckets.
            m_groupsAgentPresentIn.Clear();
        }

        public virtual bool Flush()
        {
            return true;
        }

        /// <summary>
        /// Called with elapsed seconds; while calls are waiting on a non-ring-group device, the
        /// stored longest wait is advanced by that amount. When none are waiting, it is set to 0.
        /// </summary>
        public void PulseTime(double seconds)
        {
            if (this.CW > 0 && !(this.MyDevice is RingGroup))
            {
                m_LongestWaiting = m_LongestWaiting + seconds;
            }

            if (this.CW <= 0)
            {
                this.LW = 0;
            }
        }

        public void CalculateEstimateWaitTime(int avgTalkTime, int avgTimeToAnswer)
        {
            // With an agent available, the estimate is the average talk time; with none, it is the
            // average time to answer. Both are whole seconds.
            this.EstimatedWaitTime = (this.DevicesAvailable.Count > 0)
                ? new TimeSpan(0, 0, avgTalkTime)
                : new TimeSpan(0, 0, avgTimeToAnswer);

            // A zero estimate is replaced by 60 seconds. For example, average talk time 0 with an
            // agent available yields 60 s, not 0.
            if (Convert.ToInt32(this.EstimatedWaitTime.TotalSeconds) == 0)
            {
                this.EstimatedWaitTime = new TimeSpan(0, 0, 60);
            }
        }

        public void UpdateDeviceAvailableList(Device agent)
        {
            string key = agent.MakeKey();

            // Availability requires all three: the device reports itself available, it is present
            // on this queue, and it is not in the ForceMakeBusy-to-DND transition.
            if (IsAvailableToQueue(agent) && IsPresent(agent) && !IsInvalidUpdate(agent))
            {
                if (!this.DevicesAvailable.ContainsKey(key))
                {
                    this.DevicesAvailable.Add(key, agent);
                    this.Dirty = true;
                }
            }
            else
            {
                if (this.DevicesAvailable.ContainsKey(key))
                {
                    this.DevicesAvailable.Remove(key);
                    this.Dirty = true;
                }
            }
            // Recomputed on every call, because the estimate depends on whether DevicesAvailable
            // is empty.
            this.UpdateEstimatedWaitTime();
        }

        public virtual bool Credit(IRecord record)
        {
            return false;
        }

        public virtual void Credit(jaltaRen.CallControl.Events.BaseCallControlEvent callControlEvent)
        {
        }

        public virtual void ExtensionStateChanged(Extn sender, AgentStates oldState, AgentStates newState)
        {
        }

        public virtual bool CreditAgentData(AgentStateChangedEventArgs e)
        {
            // Agents built from a stream are not credited; returning false tells the caller
            // nothing was updated.
            if (e.Agent == null || e.Agent.IsCreatedFromStream)
            {
                return false;
            }

            var agent = e.Agent;

            // Both states are mapped through GetAgentStateForQueue, so ACD work on another queue
            // can appear here as NonACD or Hold.
            AgentStates state = GetAgentStateForQueue(agent, agent.GetOverridingState());

            AgentStates previousState = GetAgentStateForQueue(agent, agent.PreviousOveridingState);

            // An agent whose associated queue is this one but who is not yet present is marked
            // present when its presence is unknown and it is not in a recall, or when its presence
            // data lists this queue. Offboard media is excluded.
            if (agent.AssocQueue == this.MyDevice)
            {
                if (IsPresent(agent) == false)
                {
                    if (MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType) == false)
                    {
                        var isInRecall = agent.AssocExtn is VoiceExtn && (agent.AssocExtn as VoiceExtn).IsRecallReceived;

                        if ((state == AgentStates.LoggedInUnknownPresence && !isInRecall)
                                || (agent != null && agent.PresenceData.ContainsQueue(this.MyDevice)))
                        {
                            this.SetPresence(agent, true);
                        }
                    }
                }
            }

            // A non-present agent in some state other than LoggedIn or LoggedOut is ignored,
            // unless it is leaving LoggedIn, ACD, NonACD or DND and must be taken out of a bucket.
            if (state != AgentStates.LoggedIn &&
                state != AgentStates.LoggedOut &&
                IsPresent(agent) == false)
            {
                if (previousState != AgentStates.LoggedIn &&
                    previousState != AgentStates.ACD &&
                    previousState != AgentStates.NonACD &&
                    previousState != AgentStates.DND)
                {
                    return false;
                }
            }

            // Availability is updated before the buckets move; both read the presence settled
            // above.
            UpdateDeviceAvailableList(agent);
            UpdateStateLists(agent, state, previousState);

            return true;
        }

        public void CheckRemoveCallsWaiting(object sender,
            ConvStateChangedEventArgs args)
        {
            var callInfo = args.CallInfo;
            if (callInfo != null)
            {
                // Registered with call tracking by AddWaitingCall; when a call finishes, it is
                // removed through its linked call ids using the call's last event time.
                this.RemoveWaitingCall(callInfo, callInfo.LastEventTime);
            }
        }
        #endregion Public Methods

        public void RecoverState(jaltaRen.Realtime.QueueNowData data)
        {
            // The forced audit rebuilds buckets first. The following assignments write backing
            // fields directly, so InService does not trigger ResetStats and closure does not set
            // Dirty here.
            AuditStateLists(force: true);
            this.m_IsInService = data.InService;
            this.m_IsClosed = data.State == (int) QueueStateType.Closed;
            this.m_IsClosedDueToBusinessHours = data.State == (int) QueueStateType.DoNotDisturb;
            // Goes through the LW setter, so PreviousLW takes the pre-recovery value;
            // LWStartedTime's setter records the current media server id.
            this.LW = data.LW;
            this.LWStartedTime = data.LWStartedTime;
            this.CW = data.CW;
        }

        #region Protected Methods

        protected virtual IEnumerable<Device> GetDeviceList()
        {
            // Only Queue devices expose an agent list; any other device gets an empty sequence, so
            // audits, Associated and SetAllDevicesUnknown see no devices.
            var asQueue = this.MyDevice as Queue;

            if (asQueue != null)
            {
                return asQueue.Agents.Values;
            }

            Logger.Log(Level.Error, "GetDeviceList does not know what type of device this QueueNowData represents.");
            return Enumerable.Empty<Agent>();
        }

        protected virtual Queue GetAssocQueueForDevice(Device device)
        {
            Queue result = null;

            if (device is Agent)
            {
                result = (device as Agent).AssocQueue;
            }
            else
            {
                Logger.Log(Level.Error, "cannot get queue for device {0}", device);
            }
            return result;
        }

        protected virtual bool IsInvalidUpdate(Device device)
        {
            // A ForceMakeBusy-to-DND transition is treated as not yet settled, so such an agent is
            // kept out of DevicesAvailable.
            return device is Agent &&
                ((device as Agent).PreviousOveridingState == AgentStates.ForceMakeBusy &&
                (device as Agent).GetOverridingState() == AgentStates.DND);
        }

        protected virtual bool IsAvailableToQueue(Device device)
        {
            return device is Agent && (device as Agent).IsAvailableToQueue;
        }

        protected void RefreshPresentNotOnThisQueue(Device device)
        {
            var key = device.MakeKey();
            var state = GetAgentStateForQueue(device, GetAgentStateForDevice(device));

            // Present devices are always removed from PresentNotOnThisQueue. Non-present ones are
            // in it only while they are in some state other than LoggedIn or LoggedOut.
            if (this.IsPresent(device) == false)
            {
                if (state != AgentStates.LoggedIn &&
                    state != AgentStates.LoggedOut)
                {
                    if (!(this.PresentNotOnThisQueue.ContainsKey(key)))
                    {
                        this.PresentNotOnThisQueue.Add(key, device);
                        this.Dirty = true;
                    }
                }
                else
                {
                    if (this.PresentNotOnThisQueue.ContainsKey(key))
                    {
                        this.PresentNotOnThisQueue.Remove(key);
                        this.Dirty = true;
                    }
                }
            }
            else
            {
                if (this.PresentNotOnThisQueue.ContainsKey(key))
                {
                    this.PresentNotOnThisQueue.Remove(key);
                    this.Dirty = true;
                }
            }

            // Presence may have changed, so availability is re-evaluated at the end of every
            // refresh.
            this.UpdateDeviceAvailableList(device);
        }

        protected virtual AgentStates GetAgentStateForQueue(Device device, AgentStates state)
        {
            AgentStates result = state;
            var deviceQueue = this.GetAssocQueueForDevice(device);

            // Applies when the global setting asks for ACD credit only for this queue's own calls,
            // or when the queue's media server is an MCCWebChat node.
            if (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.CreditQNowAgentOnACDOnlyIfAgentOnACDThisQueue ||
                this.MyDevice.MediaServer.NodeType == jaltaRen.BAL.NodeTypes.MCCWebChat)
            {
                if (device != null)
                {
                    // ACD work for no queue or for another queue is reclassified: ACD hold states
                    // become Hold and all other ACD states become NonACD.
                    if (deviceQueue == null || !deviceQueue.Equals(this.MyDevice))
                    {
                        if (AgentStateHelper.IsACDToQueue(state))
                        {
                            result = AgentStateHelper.IsHoldState(state) ? AgentStates.Hold : AgentStates.NonACD;
                        }
                    }
                }
            }

            return result;
        }

        protected AgentStates GetAgentStateForDevice(Device device)
        {
            // Only agents and voice extensions report a state; anything else is logged and treated
            // as LoggedOut.
            AgentStates result = AgentStates.LoggedOut;

            if (device is Agent)
            {
                result = (device as Agent).GetOverridingState();
            }
            else if (device is VoiceExtn)
            {
                result = (device as VoiceExtn).GetOverridingState();
            }
            else
            {
                Logger.Log(Level.Error, "cannot get agent state for device {0}", device);
            }
            return result;
        }

        /// <summary>
        /// Starts every associated device as logged out until real state events or an audit place
        /// it elsewhere.
        /// </summary>
        protected void SetAllDevicesUnknown()
        {
            this.ClearStateLists();
            foreach (Device device in GetDeviceList())
            {
                if (!(this.LoggedOut.ContainsKey(device.MakeKey())))
                {
                    this.LoggedOut.Add(device.MakeKey(), device);
                }
            }
        }

        protected void ClearStateLists()
        {
            this.DevicesAvailable.Clear();
            this.ACD.Clear();
            this.NonACD.Clear();
            this.Idle.Clear();
            this.Outbound.Clear();
            this.DND.Clear();
            this.MKB.Clear();
            this.Worktimer.Clear();
            this.LoggedOut.Clear();
            this.PresentNotOnThisQueue.Clear();
        }

        /// <summary>
        /// DevicesAvailable is always checked. The else-if chain then removes the key from only the
        /// first of Idle, DND, MKB or Worktimer that holds it; ACD, NonACD, Outbound and LoggedOut
        /// are left as they are.
        /// </summary>
        protected void RemoveDeviceFromActiveLists(string key)
        {
            try
            {
                if (DevicesAvailable.ContainsKey(key))
                {
                    DevicesAvailable.Remove(key);
                }

                if (Idle.ContainsKey(key))
                {
                    Idle.Remove(key);
                }
                else if (DND.ContainsKey(key))
                {
                    DND.Remove(key);
                }
                else if (MKB.ContainsKey(key))
                {
                    MKB.Remove(key);
                }
                else if (Worktimer.ContainsKey(key))
                {
                    Worktimer.Remove(key);
                }
            }
            catch (ArgumentNullException ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds a device to a list (if not already there) and returns true if it was added
        /// </summary>
        /// <param name="list">The dictionary we are adding to</param>
        /// <param name="device">The device we are adding</param>
        /// <param name="key">The key we are using to check if the device is already there</param>
        /// <returns></returns>
        protected bool UpdateDeviceList(Dictionary<string, Device> list, Device device, string key)
        {
            bool wasAdded = false;

            if (!(list.ContainsKey(key)))
            {
                list.Add(key, device);
                wasAdded = true;
            }
            return wasAdded;
        }

        /// <summary>
        /// Removes a device from a list (if it is there) and returns true if it was removed
        /// </summary>
        /// <param name="list">The list we are removing from</param>
        /// <param name="device">The device we are removing</param>
        /// <param name="key">The key we are using to check if the device is already there</param>
        /// <returns></returns>
        protected bool RemoveDeviceFromList(Dictionary<string, Device> list, Device device, string key)
        {
            // The key is tried first. If the key is not found, any entries that hold this device
            // under other keys are all removed, each with a warning.
            bool wasRemoved = false;

            if (list.ContainsKey(key))
            {
                list.Remove(key);
                wasRemoved = true;
            }
            else if (list.ContainsValue(device))    // Check to see if it's in the list under a different key (which it should not be)
            {
                var listOfPreviousKeyEntries =
                        from p
                            in list
                        where p.Value == device
                        select p.Key;

                // The matching keys are copied to an array before removal, because removing while
                // enumerating the dictionary would throw.
                string[] keysToRemove = listOfPreviousKeyEntries.ToArray();

                for (int index = 0; index < keysToRemove.Count(); index++)
                {
                    list.Remove(keysToRemove[index]);
                    wasRemoved = true;

                    Logger.Log(
                        Level.Warning,
                        "StatsQueueNowData [{0}] - Device [{1}] exists in the list under a different key [{2}]. Remove entry.",
                        MyDevice.Name,
                        device.Name,
                        keysToRemove[index]);
                }
            }
            return wasRemoved;
        }

        protected void AddDeviceForState(Device device, object newState)
        {
            string key = device.MakeKey();
            // The state comes in as object; anything that is not an AgentStates value is logged
            // and ignored.
            if (!(newState is AgentStates))
            {
                Logger.Log(Level.Warning, "Add device to state requested but agent/extension or state is null or wrong type");
                return;
            }

            var voiceExtn = device as VoiceExtn;

            bool hasConfiguredAgentLoggedIn = false;

            if (voiceExtn != null)
            {
                hasConfiguredAgentLoggedIn = voiceExtn.HasConfiguredAgentLoggedIn;
            }

            AgentStates asAgentState = (AgentStates)newState;

            // The branch order sets the priority when several helpers match: logged out, idle,
            // ACD, NonACD, outbound, DND, MKB, then worktimer. A state that matches none is placed
            // nowhere.
            if (AgentStateHelper.IsLoggedOutToQueue(asAgentState) || hasConfiguredAgentLoggedIn)
            {
                this.UpdateDeviceList(this.LoggedOut, device, key);
            }
            else if (AgentStateHelper.IsIdle(asAgentState))
            {
                this.UpdateDeviceList(this.Idle, device, key);
            }
            else if (AgentStateHelper.IsACDToQueue(asAgentState))
            {
                this.UpdateDeviceList(this.ACD, device, key);
            }
            else if (AgentStateHelper.IsNonACDToQueue(asAgentState))
            {
                this.UpdateDeviceList(this.NonACD, device, key);
            }
            else if (AgentStateHelper.IsOutboundToQueue(asAgentState))
            {
                this.UpdateDeviceList(this.Outbound, device, key);
            }
            else if (AgentStateHelper.IsDND(asAgentState))
            {
                this.UpdateDeviceList(this.DND, device, key);
            }
            else if (AgentStateHelper.IsMKB(asAgentState))
            {
                this.UpdateDeviceList(this.MKB, device, key);
            }
            else if (AgentStateHelper.IsWorktimer(asAgentState))
            {
                this.UpdateDeviceList(this.Worktimer, device, key);
            }
        }

        protected void RemoveDeviceFromOldState(Device device, object oldState)
        {
            if (device == null || !(oldState is AgentStates))
            {
                Logger.Log(Level.Warning, "Remove from old state requested but the arguments are the wrong type or are null");
                return;
            }
            AgentStates state = (AgentStates)oldState;
            string key = device.MakeKey();
            // Dirty is set whether or not anything is found to remove.
            this.Dirty = true;
            // Uses the same branch order as AddDeviceForState, so a state is removed from the same
            // bucket it was added to.
            if (AgentStateHelper.IsLoggedOutToQueue(state))
            {
                this.RemoveDeviceFromList(this.LoggedOut, device, key);
            }
            else if (AgentStateHelper.IsIdle(state))
            {
                this.RemoveDeviceFromList(this.Idle, device, key);
            }
            else if (AgentStateHelper.IsACDToQueue(state))
            {
                this.RemoveDeviceFromList(this.ACD, device, key);
            }
            else if (AgentStateHelper.IsNonACDToQueue(state))
            {
                this.RemoveDeviceFromList(this.NonACD, device, key);
            }
            else if (AgentStateHelper.IsOutboundToQueue(state))
            {
                this.RemoveDeviceFromList(this.Outbound, device, key);
            }
            else if (AgentStateHelper.IsDND(state))
            {
                this.RemoveDeviceFromList(this.DND, device, key);
            }
            else if (AgentStateHelper.IsMKB(state))
            {
                this.RemoveDeviceFromList(this.MKB, device, key);
            }
            else if (AgentStateHelper.IsWorktimer(state))
            {
                this.RemoveDeviceFromList(this.Worktimer, device, key);
            }
        }

        protected void UpdateEstimatedWaitTime()
        {
            // Only Queue devices have QueueTotals; for other devices the estimate keeps its last
            // value.
            Queue asQueue = this.MyDevice as Queue;

            if (asQueue != null)
            {
                QueueTotalsData data = asQueue.QueueTotals;
                this.CalculateEstimateWaitTime(data.AvgTalkTime, data.AverageSpeedOfAnswer);
            }
        }

        /// <summary>
        /// One entry of the waiting-call list; entries are equal when their GlobalCallId values are
        /// equal, with null and empty ids counting as equal to each other.
        /// </summary>
        protected class CallWaiting
        {
            public DateTime WaitStartTime { get; set; }

            // We may not be able to bet the caller number, since the call might be distributed to the queue at the MS, we 
            // should be able to key off eventId
            public string GlobalCallId { get; set; }

            public override string ToString()
            {
                return "Waiting Call: " + this.GlobalCallId;
            }

            public override bool Equals(Object obj)
            {
                var asCallWaiting = obj as CallWaiting;
                if (asCallWaiting != null)
                {
                    if (String.IsNullOrEmpty(asCallWaiting.GlobalCallId))
                        return String.IsNullOrEmpty(GlobalCallId);

                    return asCallWaiting.GlobalCallId.Equals(GlobalCallId);
                }
                return false;
            }

            public override int GetHashCode()
            {
                // Hashes the id itself, so an entry with a null GlobalCallId would throw here;
                // AddWaitingCall refuses null or empty ids.
                return GlobalCallId.GetHashCode();
            }
        }
        #endregion Protected Methods

        #region Internal

        /// <summary>
        /// Ordered by arrival through AddLast, so First() is the oldest waiting call and sets LW
        /// and LWStartedTime.
        /// </summary>
        private LinkedList<CallWaiting> m_WaitingCalls; // Calls that are waiting on this device.

        /// <summary>
        /// Ensures CheckRemoveCallsWaiting is added to call tracking only once per instance.
        /// </summary>
        private bool mRegisteredForCallFinished;

        protected internal void HandleEnqueued(ConvEvent cEvent)
        {
            AddWaitingCall(cEvent.GlobalCallId, cEvent.EventTime);
        }

        protected internal void HandleDequeued(ConvEvent cEvent)
        {
            RemoveWaitingCall(cEvent.GlobalCallId, cEvent.EventTime);
        }

        public void UpdateCallsWaitingStats(int callCount, int longestWaiting)
        {
            // The comparison uses the computed LW getter, so a live head-of-list wait that differs
            // from longestWaiting also counts as a change.
            if (this.CW != callCount || this.LW != longestWaiting)
            {
                this.CW = callCount;
                this.LW = longestWaiting;
                this.Dirty = true;
            }
        }
        public void SetLoggedInNotPresent(Agent agent)
        {
            // Refreshes present-elsewhere and availability first, then removes the agent from
            // whichever bucket the LoggedIn state maps to.
            this.RefreshPresentNotOnThisQueue(agent);
            this.RemoveDeviceFromOldState(agent, AgentStates.LoggedIn);
        }

        protected void AddWaitingCall(string globalCallId, DateTime eventTime)
        {
            // Registration is retried on each add until call tracking exists, so finished calls
            // can later be removed automatically.
            if (!mRegisteredForCallFinished && this.MyDevice.StatisticManager.CallTracking != null)
            {
                this.MyDevice.StatisticManager.CallTracking.AddCallFinishedHandler(CheckRemoveCallsWaiting);
                mRegisteredForCallFinished = true;
            }

            if (String.IsNullOrEmpty(globalCallId))
            {
                Logger.Log(Level.Error, String.Format(
                    "Cannot add calls to a call waiting list if there is no global id, no way to retrieve it later. EventTime: {0}",
                    eventTime));

                return;
            }

            if (this.MyDevice.StatisticManager.CallTracking != null)
            {
                var call = this.MyDevice.StatisticManager.CallTracking.GetCallById(globalCallId);
                if (call != null)
                {
                    // If the tracked call had a consultative-established event at most one second
                    // before this event, or any time after it, it is not counted as waiting.
                    // Example: an event at 12:00:10 gives an anchor of 12:00:09.
                    var eventAnchor = eventTime.AddSeconds(-1);
                    if (call.Events.Exists(e =>
                    {
                        return e.BaseEvent != null && e.BaseEvent.EventType == CallControl.Events.EventType.VEE_CONSULTATIVE_ESTABLISHED 
                                                   && e.EventTime >= eventAnchor;
                    }))
                    {
                        Logger.Log(Level.Error, "Shouldn't add CW because of the call with is already distributed.");
                        return;
                    }
                }
            }

            CallWaiting waitingCall = new CallWaiting()
            {
                WaitStartTime = eventTime,
                GlobalCallId = globalCallId
            };

            // A duplicate global id is not added again, but CW, LWStartedTime and the estimate are
            // still refreshed and Dirty is still set.
            if (!this.m_WaitingCalls.Contains(waitingCall))
            {
                this.m_WaitingCalls.AddLast(waitingCall);
            }
            RefreshLWStartedTimeCallsWaiting();
            this.CW = this.m_WaitingCalls.Count;
            this.UpdateEstimatedWaitTime();
            this.Dirty = true;
        }

        protected void RemoveWaitingCall(string globalCallId, DateTime eventTime)
        {
            // Nothing is removed while CW is 0. A tracked call is matched by all its linked ids;
            // otherwise the id is matched directly.
            if (this.CW > 0)
            {
                var callTracking = this.MyDevice.StatisticManager.CallTracking;
                var call = callTracking != null ? callTracking.GetCallById(globalCallId) : null;

                if (call != null)
                {
                    this.RemoveWaitingCall(call, eventTime);
                }
                else
                {
                    this.RemoveUntrackedWaitingCall(globalCallId, eventTime);
                }
            }

            // Runs even when nothing was removed, so LWStartedTime always follows the current head
            // of the list.
            RefreshLWStartedTimeCallsWaiting();
        }

        public bool IsWaitingCall(ConvMetadata call)
        {
            if (this.CW > 0 && call != null)
            {
                foreach (var id in call.GlobalCallIDs)
                {
                    var id2 = id;
                    foreach (var waitingCall in m_WaitingCalls.Where(waitingCall => waitingCall.GlobalCallId.Equals(id2)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected void RemoveWaitingCall(ConvMetadata linkedCall, DateTime eventTime)
        {
            if (this.CW > 0 && linkedCall != null)
            {
                int containsCountMatchedCalls = 0;
                CallWaiting foundCall = null;

                // Tries each linked id in turn and stops at the first id that matches a waiting
                // entry; at most one entry is removed per call.
                foreach (var callId in linkedCall.GlobalCallIDs)
                {
                    string callId1 = callId;

                    foreach (var waitingCall in m_WaitingCalls.Where(waitingCall => waitingCall.GlobalCallId.Equals(callId1)))
                    {
                        containsCountMatchedCalls++;
                        foundCall = waitingCall;
                        break;
                    }

                    if (containsCountMatchedCalls > 0)
                    {
                        break; // Stop at the first since everything shoudl be linked together
                    }
                }

                if (containsCountMatchedCalls > 0 && foundCall != null)
                {
                    if (Logger.ShouldLog(Level.Info))
                    {
                        Logger.Log(Level.Info, "Removed call from calls waiting list.");
                    }

                    // The removed call's own wait is credited to the linked call for this queue.
                    // Example: enqueued 12:00:00, removed 12:01:30, so 90 seconds.
                    var callTimeWaiting = (eventTime - foundCall.WaitStartTime).TotalSeconds;
                    this.m_WaitingCalls.Remove(foundCall);
                    this.CW = this.m_WaitingCalls.Count;

                    linkedCall.AddCallWaitingTime(this.MyDevice as Queue, callTimeWaiting);
                    // The stored longest wait is reset to the new head's wait at this event time,
                    // or to -1 when the list becomes empty.
                    if (this.CW > 0)
                    {
                        CallWaiting firstWaitingCall = m_WaitingCalls.FirstOrDefault();
                        if (firstWaitingCall != null && firstWaitingCall.WaitStartTime != DateTime.MinValue)
                        {
                            m_LongestWaiting = (eventTime - firstWaitingCall.WaitStartTime).TotalSeconds;
                        }
                    }
                    else
                    {
                        m_LongestWaiting = -1;
                    }
                    RefreshLWStartedTimeCallsWaiting();
                    this.UpdateEstimatedWaitTime();
                    this.Dirty = true;
                }
            }
        }

        private void RemoveUntrackedWaitingCall(string globalCallId, DateTime eventTime)
        {
            // Used when call tracking has no record of the id; only an exact id match is removed,
            // and an unknown id changes nothing.
            CallWaiting foundCall = this.m_WaitingCalls.FirstOrDefault(w => w.GlobalCallId == globalCallId);
            if (foundCall == null)
            {
                return;
            }

            this.m_WaitingCalls.Remove(foundCall);
            this.CW = this.m_WaitingCalls.Count;
            if (this.CW > 0)
            {
                CallWaiting firstWaitingCall = m_WaitingCalls.FirstOrDefault();
                if (firstWaitingCall != null && firstWaitingCall.WaitStartTime != DateTime.MinValue)
                {
                    m_LongestWaiting = (eventTime - firstWaitingCall.WaitStartTime).TotalSeconds;
                }
            }
            else
            {
                m_LongestWaiting = -1;
            }
            this.UpdateEstimatedWaitTime();
            this.Dirty = true;
        }

        private void RefreshLWStartedTimeCallsWaiting()
        {
            // Follows the oldest waiting call; an empty list sets DateTime.MinValue, which also
            // clears LWStartedTimeMediaServerId.
            if (this.m_WaitingCalls.Any()) LWStartedTime = this.m_WaitingCalls.First().WaitStartTime;
            else LWStartedTime = DateTime.MinValue;
        }
        #endregion
    }
}

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    #region Using directives.
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
    using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
    using jaltaRen.Realtime;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Timers;
    using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

    #endregion

    #region Type definition.

    /// <summary>
    /// Base class for real-time statistics of one device. Every change sets Dirty, and rtDirtyCount
    /// lets readers spot an update. Derived classes supply the extension, conversation and queue
    /// lookups through the virtual hooks.
    /// </summary>
    public abstract class DeviceNowData : IData
    {
        /// <summary>
        /// Starts at -1, so the first time Dirty is set the counter reads 0.
        /// </summary>
        private long mDirtyCount = -1;
        protected readonly Dictionary<AgentStates, StateHistory> mStateHistory;
        protected bool m_IsDirty;
        /// <summary>
        /// The time at which the current worktimer started.
        /// </summary>
        private DateTime m_LastWorktimerStartTime;
        private DateTime m_CallStartedAt = DateTime.MinValue;
        protected bool m_IsExternal;
        protected bool m_IsInService = true;
        private string mCallerName;

        private DateTime mPreviousEventStartedAt;
        private DateTime mEventStartedAt;

        protected DeviceNowData(Device device, DataTypes typ)
        {
            Device = device;
            Type = typ;
            WorkTimerCount = 0;
            AvailableState = AgentAvailableState.NotMyDevice;
            FirstEventReceived = DateTime.MinValue;
            LastEventReceived = DateTime.MinValue;
            EventState = AgentStates.Unknown;
            EventStateByConversation = new Dictionary<string, AgentStates>();
            CallEstablishedOn = DateTime.MinValue;
            CallerName = string.Empty;
            CallerNumber = string.Empty;
            CollectedDigits = string.Empty;
            DialedDigits = string.Empty;
            FirstContactReceived = DateTime.MinValue;
            mStateHistory = new Dictionary<AgentStates, StateHistory>();
            PreviousState = AgentStates.Unknown;
            PreviousStateStartTime = DateTime.MinValue;
            PreviousStateStartDurationTime = new int[Enum.GetNames(typeof(AgentStates)).Length];
            Rate = Guid.Empty;
        }

        #region Variables, properties and events.

        public event WorktimerStateEnding OnWorktimerStateEnding;

        public event WorktimerStateChanged OnWorktimerStateChanged;

        public Device Device
        {
            get;set;
        }

        public DataTypes Type
        {
            get;
            private set;
        }

        public virtual DateTime CurrentTime
        {
            get
            {
                return Device.StatisticManager.GetACDTimeByMedia(Device.MediaServer.ID);
            }
        }

        public bool Dirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                if (value)
                {
                    // Wraps the counter to -1 before the increment so that it restarts at 0 and
                    // never overflows. The check and the increment are two separate steps, so they
                    // are not atomic together.
                    if (long.MaxValue == rtDirtyCount)
                    {
                        rtDirtyCount = -1;
                    }
                    Interlocked.Increment(ref mDirtyCount);
                }
            }
        }

        public long rtDirtyCount
        {
            get
            {
                return mDirtyCount;
            }
            private set
            {
                mDirtyCount = value;
            }
        }


        public DateTime PreviousEventStartedAt
        {
            get
            {
                return mPreviousEventStartedAt;
            }
        }
        public DateTime EventStartedAt
        {
            get
            {
                return mEventStartedAt;
            }
            protected set
            {
                // Every assignment shifts the old value into PreviousEventStartedAt. Setting the
                // field directly, as ResetStats does, skips that shift.
                mPreviousEventStartedAt = mEventStartedAt;
                mEventStartedAt = value;
            }
        }
        /// <summary>
        /// A timestamp of when we got the first event of the day. This will be initialized to <see cref="DateTime.MinValue"/> on reset.
        /// </summary>
        public DateTime FirstEventReceived
        {
            get;
            protected set;
        }

        /// <summary>
        /// A timestamp of when we got the FIRST contact of the day. This will be initialized to <see cref="DateTime.MinValue"/> on reset.
        /// </summary>
        public DateTime FirstContactReceived
        {
            get;
            protected set;
        }
        
        /// <summary>
        /// A timestamp of when we got the last event of the day.
        /// </summary>
        public DateTime LastEventReceived
        {
            get;
            protected set;
        }

        /// <summary>
        /// The time the current call was established, as reported by call accounting.
        /// </summary>
        public DateTime CallEstablishedOn
        {
            get;
            private set;
        }
        /// <summary>
        /// 1 while a worktimer is counted for the device, otherwise 0.
        /// </summary>
        public int WorkTimerCount
        {
            get; protected set; }

        /// <summary>
        /// Current 'AgentAvailableState' from the newest state event.
        /// </summary>
        public AgentAvailableState AvailableState
        {
            get;internal set;
        }
        /// <summary>
        /// This is the state of the exension per the most recent state event.
        /// </summary>
        public AgentStates EventState
        {
            get;internal set;
        }

        public Dictionary<string, AgentStates> EventStateByConversation
        {
            get;
            private set;
        }

        public AgentStates PreviousState
        {
            get;
            protected set;
        }

        public DateTime PreviousStateStartTime
        {
            get;set;
        }

        public int[] PreviousStateStartDurationTime
        {
            get;set;
        }

        /// <summary>
        /// Seconds spent in queue occupancy states.
        /// </summary>
        public int Occupancy
        {
            get;protected set;
        }
        /// <summary>
        /// The difference between the current time and the EventStartedAt.
        /// </summary>
        public TimeSpan TimeInState
        {
            get
            {
                // TimeOfDay is compared alone, with the date dropped. If the state began before
                // midnight and the time now is after it, the current time of day is smaller and 0
                // is returned instead of a negative span.
                TimeSpan ret = TimeSpan.FromSeconds(0);
                TimeSpan currentTime = CurrentTime.TimeOfDay;
                TimeSpan eventStartTime = EventStartedAt.TimeOfDay;
                if (currentTime >= eventStartTime)
                {
                    ret = currentTime - eventStartTime;
                }
                return ret;
            }
        }
        /// <summary>
        /// The number of ACD's we've handled per hour since the first contact.
        /// Within the first hour this is the plain count of handled ACDs.
        /// If no contact has been received, we will just return 0.
        /// </summary>
        public float ContactsPerHour
        {
            get
            {
                // Returns 0 when no TalkingExtn has been credited since the last reset.
                if (FirstContactReceived == DateTime.MinValue)
                    return 0;

                // Below one elapsed hour the raw count is returned, because dividing by a fraction
                // of an hour would inflate the rate. For example, 3 ACDs in 20 minutes gives 3,
                // not 9.
                if ((CurrentTime - FirstContactReceived).TotalHours < 1.0)//LOG-21725
                    return ACDCount - ShortACDCount;

                // We've got a DateTime stamp for our first contact.
                return (float)((ACDCount - ShortACDCount) / (CurrentTime - FirstContactReceived).TotalHours);
            }
        }

        /// <summary>
        /// A count of the number of times 'Idle' was entered.
        /// </summary>
        public int IdleCount
        {
            get
            {
                return GetCountsForState(AgentStates.Idle);
            }
        }
        /// <summary>
        /// The total amount of time spent in an idle state.
        /// </summary>
        public int IdleDuration
        {
            get
            {
                return GetTimeForState(AgentStates.Idle);
            }
        }

        /// <summary>
        /// A count of the number of times 'TalkingExtn' was received.
        /// This value is reset upon a new days handling.
        /// </summary>
        public int ACDCount
        {
            get
            {
                return GetCountsForState(AgentStates.TalkingExtn);
            }
        }
        /// <summary>
        /// This should count the number of times Intalk Exterr is received with duration less than the shortcall threshold.
        /// </summary>
        public int ShortACDCount
        {
            get;protected set;
        }

        /// <summary>
        /// Gets the sum of the duration of all 'TalkingExtn' events.
        /// This value is reset upon a new days handling.
        /// </summary>
        public int ACDDuration
        {
            get
            {
                return GetTimeForState(AgentStates.TalkingExtn);
            }
        }
        /// <summary>
        /// A count of the number of times 'IntalkExtn' was received.
        /// This value is reset upon a new days handling.
        /// </summary>
        public int NonACDCount
        {
            get
            {
                return GetCountsForState(AgentStates.IntalkExtn);
            }
        }

        /// <summary>
        /// Gets the sum of the duration of all 'IntalkExtn' events.
        /// This value is reset upon a new days handling.
        /// </summary>
        public int NonACDDuration
        {
            get
            {
                return GetTimeForState(AgentStates.IntalkExtn);
            }
        }

        /// <summary>
        /// The ACD call count/times
        /// </summary>
        public int ACDHoldCount
        {
            get
            {
                return GetCountsForState(AgentStates.OnholdExtn);
            }
        }

        /// <summary>
        /// The ACD call count/time
        /// </summary>
        public int ACDHoldDuration
        {
            get
            {
                return GetTimeForState(AgentStates.OnholdExtn);
            }
        }

        /// <summary>
        /// The Non-ACD call count/time
        /// </summary>
        public int NonACDHoldCount
        {
            get
            {
                return GetCountsForState(AgentStates.OnholdExtern);
            }
        }

        /// <summary>
        /// The Non-ACD call count/time
        /// </summary>
        public int NonACDHoldDuration
        {
            get
            {
                return GetTimeForState(AgentStates.OnholdExtern);
            }
        }

        /// <summary>
        /// The call count/time for calls that are going out.
        /// </summary>
        public int OutboundCount
        {
            get
            {
                return GetCountsForState(AgentStates.IntalkExterr);
            }
        }

        /// <summary>
        /// The time for calls that are going out.
        /// </summary>
        public int OutboundDuration
        {
            get
            {
                return GetTimeForState(AgentStates.IntalkExterr);
            }
        }
        /// <summary>
        /// Count of outbound calls put on hold.
        /// </summary>
        public int OutHoldCount
        {
            get
            {
                return GetCountsForState(AgentStates.OnholdExterr);
            }
        }
        /// <summary>
        /// Refer to OutHoldCount.
        /// </summary>
        public int OutHoldDuration
        {
            get
            {
                return GetTimeForState(AgentStates.OnholdExterr);
            }
        }

        /// <summary>
        /// Count of how many times you have entered Do Not Disturb mode.
        /// </summary>
        public int DNDCount
        {
            get
            {
                return GetCountsForState(AgentStates.DND);
            }
        }

        /// <summary>
        /// Gets the amount of time spent in DND mode.
        /// </summary>
        public int DNDDuration
        {
            get
            {
                return GetTimeForState(AgentStates.DND);
            }
        }

        /// <summary>
        /// This is the string representation of the Monitor Expression Id used to silent monitor agents.
        /// </summary>
        public virtual string SilentMonitorSupervisors
        {
            get;set;
        }
        /// <summary>
        /// If MK Busy, this is the reason.
        /// </summary>
        public Device IfMakeBusyThisIsTheReason
        {
            get;private set;
        }

        /// <summary>
        /// If DND, this is the reason.
        /// </summary>
        public Device IfDNDThisIsTheReason
        {
            get;protected set;
        }

        /// <summary>
        /// If DND, this is the user entered notes.
        /// </summary>
        public string IfDNDThisIsTheNotes
        {
            get;protected set;
        }

        /// <summary>
        /// Call Accounting's rate id.
        /// </summary>
        public Guid Rate
        {
            get;private set;
        }

        /// <summary>
        /// True if the call's total charge passed the toll fraud threshold.
        /// </summary>
        public bool IsTollFraud
        {
            get;private set;
        }

        /// <summary>
        ///Caller name from the CallerID news struct.
        /// </summary>
        public string CallerName
        {
            get
            {
                return mCallerName;
            }
            set
            {
                mCallerName = value;
            }
        }

        /// <summary>
        ///Caller name number from the CallerID news struct.
        /// </summary>
        public string CallerNumber
        {
            get;set;
        }

        /// <summary>
        /// On an ACDVector, the digits collected by the user in response to collect vectors.
        /// </summary>
        public string CollectedDigits
        {
            get;set;
        }

        /// <summary>
        ///  Gets the digits that were dialed to call the device last.
        /// </summary>
        public string DialedDigits
        {
            get;set;
        }

        /// <summary>
        /// By default this is always true.
        /// </summary>
        public virtual bool InService
        {
            get
            {
                return m_IsInService;
            }
            set
            {
                m_IsInService = value;
                Dirty = true;
            }
        }

        public bool IsExternal
        {
            get
            {
                return m_IsExternal;
            }
            set
            {
                if (m_IsExternal != value)
                {
                    m_IsExternal = value;
                    Dirty = true;
                }
            }
        }
        /// <summary>
        /// Always true.
        /// </summary>
        public bool Valid
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Public method.

        public void ACDDateChanged()
        {
            ResetStats();
        }

        public bool Flush()
        {
            return true;
        }

        /// <summary>
        /// This is overridden by any class inheriting from <see cref="DeviceNowData"/>
        /// that wants additional code ran when ResetStats is called.
        /// </summary>
        public virtual void ResetStats()
        {
            AvailableState = AgentAvailableState.NotMyDevice;
            EventState = AgentStates.Unknown;
            // The fields are set directly so that the EventStartedAt setter does not copy the old
            // start into PreviousEventStartedAt.
            mEventStartedAt = DateTime.MinValue;
            mPreviousEventStartedAt = DateTime.MinValue;
            FirstEventReceived = DateTime.MinValue;
            FirstContactReceived = DateTime.MinValue;
            LastEventReceived = DateTime.MinValue;

            IfMakeBusyThisIsTheReason = null;
            IfDNDThisIsTheReason = null;
            mStateHistory.Clear();
            PreviousState = AgentStates.Unknown;
            PreviousStateStartTime = DateTime.MinValue;
            Occupancy = 0;
            Dirty = true;
        }

        public void RefreshMkbCode()
        {
            DateTime mkbStart;
            var mkbCode = GetMkBusyCode(Device, out mkbStart);

            if (mkbCode != IfMakeBusyThisIsTheReason)
            {
                IfMakeBusyThisIsTheReason = mkbCode;
                Dirty = true;
            }
        }

        public void RefreshDNDCode()
        {
            DateTime dndStart;
            var dndCode = this.GetDNDCode(Device, out dndStart);

            if (dndCode != IfDNDThisIsTheReason)
            {
                IfDNDThisIsTheReason = dndCode;
                Dirty = true;
            }
        }

        /// <summary>
        /// A call with no established time that is not toll fraud changes nothing. Only a
        /// non-MinValue establish time replaces CallEstablishedOn. An empty rate forces IsTollFraud
        /// to false.
        /// </summary>
        public void SetCallAccountingMonitorValues(DateTime callEstablishedOn, bool isTollFraud, Guid rate)
        {
            //If the new call is not tollfraud and does not have any callestablished
            // do not reset anything.
            if (!isTollFraud && callEstablishedOn == DateTime.MinValue)
                return;

            // CallEstablishedOn can be max once per DN until the next day.
            // the first occurence is what we care about.
            if (callEstablishedOn != DateTime.MinValue)
            {
                CallEstablishedOn = callEstablishedOn;
            }
            IsTollFraud = isTollFraud;

            // The rate will determine if this call set a new toll fraud record.
            // If it doesn't set IsTollFraud to false.
            if (rate == Guid.Empty)
                IsTollFraud = false;

            Rate = rate;
            Dirty = true;
        }

        /// <summary>
        /// Null means "unchanged" for each value. Dirty is set only when at least one value is not
        /// null, so a call with all four null does nothing.
        /// </summary>
        public void SetCallerIdValues(string newCallerName, string newCallerNumber,
            string newCollectedDigits, string newDialedDigits)
        {
            if (newCallerName != null || newCallerNumber != null ||
                newCollectedDigits != null || newDialedDigits != null)
            {
                if (newCallerName != null)
                    CallerName = newCallerName;
                if (newCallerNumber != null)
                    CallerNumber = newCallerNumber;
                if (newCollectedDigits != null)
                    CollectedDigits = newCollectedDigits;
                if (newDialedDigits != null)
                    DialedDigits = newDialedDigits;

                Dirty = true;
            }
        }

        /// <summary>
        /// Duration in seconds.
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public int GetTimeForState(AgentStates state)
        {
            TimeSpan timeInState = new TimeSpan(0);
            if (mStateHistory.ContainsKey(state))
            {
                timeInState = mStateHistory[state].TotalTimeInState;
            }

            // Rounded to whole seconds. A state that has never been entered gives 0.
            return (int)Math.Round(timeInState.TotalSeconds);
        }

        public int GetCountsForState(AgentStates state)
        {
            int count = 0;
            if (mStateHistory.ContainsKey(state))
            {
                count = mStateHistory[state].Count;
            }
            return count;
        }

        /// <summary>
        /// Credits the state at the current ACD time with no overriding state, so the state is
        /// itself the overriding state.
        /// </summary>
        public void ForceState(AgentStates state)
        {
            CreditState(state, CurrentTime, AgentStates.Unknown);
            Dirty = true;
        }

        /// <summary>
        /// Main state transition. The order matters: the previous state is credited first, then the
        /// new state and its start time are decided, then the reason codes are refreshed, then the
        /// new state is credited. overridingState Unknown means the state itself overrides.
        /// </summary>
        public virtual void CreditState(AgentStates state, DateTime time, AgentStates overridingState = AgentStates.Unknown)
        {
            if (overridingState == AgentStates.Unknown)
            {
                overridingState = state;
            }

            // The MKB and DND codes and their start times are read before any change so that later
            // comparisons see the values from before this event.
            DateTime mkbStart;
            var mkbCode = GetMkBusyCode(Device, out mkbStart);
            DateTime dndStart;
            var dndCode = this.GetDNDCode(Device, out dndStart);
            string dndNotes = this.GetDNDNotes(Device);
            var mkbOrDndStartOnlyAfterCallIsOver = this.DoesMkbDndStartOnlyAfterCallIsOver();

            // This is a provisional value. CreditPreviousState may replace it with the state
            // stored for the current conversation.
            PreviousState = EventState;
            if (Device.IsCredittingEventBased || ShouldCreditVoiceExtnState)
            {
                CreditPreviousState(time, state);
            }

            // A real transition happens only when the state changes and no higher-precedence state
            // overrides it. Otherwise the else-if branches below only adjust the start time or
            // keep the overriding state.
            if (state != EventState && state == overridingState)
            {
                // If we are leaving the worktimer state then fire the WorktimerStateChanged event
                if (EventState == AgentStates.Worktimer)
                {
                    var ringingStartTime = m_LastWorktimerStartTime;
                    // Duration() keeps the value positive if events arrive out of order.
                    var ringingDuration = (time - m_LastWorktimerStartTime).Duration();
                    FireWorktimerStateChanged(ringingStartTime, (int)ringingDuration.TotalSeconds);

                    // The worktimer ends when going idle or make busy.
                    if (AgentStateHelper.IsIdle(state) || AgentStateHelper.IsMKB(state))
                    {
                        if (Device is VoiceAgent)
                            WorkTimerCount = 0;

                        var worktimerEndStartTime = EventStartedAt;
                        var worktimerDuration = (time - EventStartedAt).Duration();
                        FireWorktimerStateEnding(worktimerEndStartTime, (int)worktimerDuration.TotalSeconds);
                    }
                }

                if (state == AgentStates.Worktimer)
                {
                    // Entering the worktimer state: remember when it started.
                    m_LastWorktimerStartTime = time;
                }

                // Handle the call establish case where we are transitioning out of a hold state
                // and are going directly into a talking state
                if (AgentStateHelper.IsTalkState(state))
                {
                    // Coming back from hold into talk keeps the original call start, so the talk
                    // time shown covers the whole call and not just the time since hold.
                    if (AgentStateHelper.IsHoldState(EventState) && m_CallStartedAt != DateTime.MinValue)
                    {
                        // We were on hold, and we now are calling back in
                        // Don't change our call start time
                    }
                    else
                    {
                        // We were previously not in a hold state
                        // Set our call start time to the current time
                        m_CallStartedAt = time;
                    }

                    EventStartedAt = m_CallStartedAt;
                }
                else if (AgentStateHelper.IsMKB(state))
                {
                    if (AgentStateHelper.IsMKB(overridingState))
                    {
                        // The device's own MKB start is used unless the media server delays MKB
                        // until the call ends, or no start is known.
                        EventStartedAt = (mkbOrDndStartOnlyAfterCallIsOver || mkbStart == DateTime.MinValue) ? time : mkbStart;
                    }
                }
                else if (AgentStateHelper.IsDND(state))
                {
                    if (AgentStateHelper.IsDND(overridingState))
                    {
                        EventStartedAt = (mkbOrDndStartOnlyAfterCallIsOver || dndStart == DateTime.MinValue) ? time : dndStart;
                    }
                }
                else if (state == AgentStates.Worktimer)
                {
                    // On a Cisco media server, a move from ACD hold to worktimer is ignored. The
                    // method returns before EventState, the reason codes and the crediting of the
                    // new state, but after the previous state was already credited.
                    if (EventState == AgentStates.OnholdExtn && Device != null && Device.MediaServer != null && Device.MediaServer.NodeType == NodeTypes.MediaServerCisco)
                    {
                        return;
                    }
                    // Poll the extension
                    Extn assocExtn = GetDeviceAsExtn();

                    // A start reported by the extension is preferred, so that worktimer time
                    // counts from when the extension began it.
                    DateTime eventStartTime = (assocExtn != null) ? assocExtn.WorktimerStartTime : time;

                    if (eventStartTime != DateTime.MinValue)
                    {
                        EventStartedAt = eventStartTime;
                    }
                    else
                    {
                        EventStartedAt = time;
                    }

                    m_LastWorktimerStartTime = time;

                    if (Device is VoiceAgent || Device is AgAgent)
                    {
                        WorkTimerCount = 1;
                    }
                }
                else
                {
                    if (AgentStateHelper.IsIdle(state) && StatisticGlobal.Settings.CalculateLastACDIdleFromLastACD)
                    {
                        // Make sure to handle the case where we are going from DND to Idle.
                        EventStartedAt = GetLastACDIdleTime(time);
                    }
                    else if (state == AgentStates.Unknown)
                    {
                        // Unknown clears both starts, so TimeInState and the next talk start
                        // fresh.
                        EventStartedAt = m_CallStartedAt = DateTime.MinValue;
                    }
                    else
                    {
                        EventStartedAt = time;
                    }

                    // Going idle ends the call, so the next talk sets a new call start.
                    if (AgentStateHelper.IsIdle(state))
                    {
                        m_CallStartedAt = DateTime.MinValue;
                    }
                }

                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, "DeviceNowData::CreditState() - Device[{0}] Changing state. PreviousState[{1}] NewState[{2}] Time[{3}]",
                                    Device.ID,
                                    EventState.ToString(),
                                    state.ToString(),
                                    time.ToString());
                }
                EventState = state;
                AvailableState = AgentStateHelper.ToAvailableState(state);
                Dirty = true;
            }
            else if (AgentStateHelper.IsMKB(state))
            {
                // The start moves to now when the MKB is delayed until the call ends and is not
                // yet overriding, or when the agent switches from one MKB code to another while
                // already in MKB. Otherwise the device's MKB start is kept.
                if ((mkbOrDndStartOnlyAfterCallIsOver && !AgentStateHelper.IsMKB(overridingState)) ||
                    (AgentStateHelper.IsMKB(EventState) && IfMakeBusyThisIsTheReason != mkbCode))//AGR12547 fix, HMH Switching between MK busy codes shd not be delayed until call end.
                {
                    EventStartedAt = time;
                }
                else
                {
                    EventStartedAt = mkbStart;
                }
                Dirty = true;
            }
            else if (AgentStateHelper.IsDND(state))
            {
                if ((mkbOrDndStartOnlyAfterCallIsOver && !AgentStateHelper.IsDND(overridingState)) ||
                    (AgentStateHelper.IsDND(EventState) && IfDNDThisIsTheReason != dndCode))
                {
                    EventStartedAt = time;
                }
                else
                {
                    EventStartedAt = dndStart;
                }
                Dirty = true;
            }
            else if (AgentStateHelper.IsIdle(state))
            {
                // Idle under a higher-precedence overriding state takes that state instead, with
                // the MKB or DND start rules applied to it.
                if (AgentStateHelper.IsIdle(overridingState))
                {
                    EventStartedAt = time;
                }
                else
                {
                    EventState = overridingState;
                    AvailableState = AgentStateHelper.ToAvailableState(overridingState);
                    if (AgentStateHelper.IsMKB(overridingState))
                    {
                        EventStartedAt = (mkbOrDndStartOnlyAfterCallIsOver || mkbStart == DateTime.MinValue) ? time : mkbStart;
                    }
                    if (AgentStateHelper.IsDND(overridingState))
                    {
                        EventStartedAt = (mkbOrDndStartOnlyAfterCallIsOver || dndStart == DateTime.MinValue) ? time : dndStart;
                    }
                }
                Dirty = true;
            }
            else if (AgentStateHelper.IsWorktimer(state))
            {
                Dirty = true;
                if (EventState != overridingState)
                {
                    EventState = overridingState;
                    AvailableState = AgentStateHelper.ToAvailableState(overridingState);
                }
            }
            else if (AgentStateHelper.ToAvailableState(state) == AgentAvailableState.OtherWorking)
            {
                VoiceAgent vA = Device as VoiceAgent;
                // Other work ends a counted worktimer for a voice agent, unless its extension has
                // a PF worktimer.
                if (WorkTimerCount == 1 && vA != null)
                {
                    VoiceExtn assocExtn = vA.AssocExtn as VoiceExtn;
                    if (assocExtn != null && !assocExtn.IsPFWorktimer)
                    {
                        WorkTimerCount = 0;
                    }
                }
                Dirty = true;
            }
            else if (AgentStateHelper.IsTalkState(state))
            {
                Dirty = true;
            }
            else if (AgentStateHelper.IsRinging(state))
            {
                Dirty = true;
            }
            else if (AgentStateHelper.IsHoldState(state))
            {
                Dirty = true;
            }

            // The reason codes and notes are refreshed on every call, even when the state does not
            // change.
            if (IfMakeBusyThisIsTheReason != mkbCode)
            {
                IfMakeBusyThisIsTheReason = mkbCode;
                Dirty = true;
            }

            if (IfDNDThisIsTheReason != dndCode)
            {
                IfDNDThisIsTheReason = dndCode;
                Dirty = true;
            }

            if (IfDNDThisIsTheNotes != dndNotes)
            {
                IfDNDThisIsTheNotes = dndNotes;
                Dirty = true;
            }

            // Dirty stays true until something outside this class clears it, so an earlier unread
            // change also moves LastEventReceived here.
            if (Dirty)
            {
                if (FirstEventReceived == DateTime.MinValue)
                {
                    FirstEventReceived = time;
                }

                LastEventReceived = time;
            }

            // The derived-class hook runs before the new state is credited.
            this.ForceStateForExtensionSpecific();

            if (Device.IsCredittingEventBased || ShouldCreditVoiceExtnState)
            {
                CreditNewState(state, time);
            }
        }

        public void CancelState(string originalGlobalCallId, AgentStates state)
        {
            if (mStateHistory.ContainsKey(state))
            {
                if (Logger.ShouldLog(Level.Info))
                {
                    Logger.Log(Level.Info, "Cancelling records for state {0} for device {1}", state, Device);
                }
                mStateHistory[state].CancelState(originalGlobalCallId);
            }
        }

        #endregion

        #region Private methods.
        /// <summary>
        /// Closes the state being left. The state stored for the current conversation takes
        /// precedence over EventState, so that concurrent conversations are credited to their own
        /// state. A history entry is created even when nothing is credited.
        /// </summary>
        private void CreditPreviousState(DateTime time, AgentStates nextState)
        {
            ConvMetadata convMetadata = GetCurrentLinkedCall();

            PreviousState = EventState;
            if (convMetadata != null && convMetadata.OriginalGlobalCallId != null && EventStateByConversation.ContainsKey(convMetadata.OriginalGlobalCallId))
            {
                PreviousState = EventStateByConversation[convMetadata.OriginalGlobalCallId];
            }

            #region LOG-23101
            //Devices default status can say on hold <some time here> instead of Idle <0 seconds>
            if (convMetadata != null && convMetadata.Conferenced.Any() &&
                PreviousState == AgentStates.Unknown &&
                nextState == AgentStates.Idle)
            {
                var previousStateKey = convMetadata.GlobalCallIDs.FirstOrDefault(c => EventStateByConversation.ContainsKey(c));
                if (previousStateKey != null)
                {
                    PreviousState = EventStateByConversation[previousStateKey];
                }
            }
            #endregion

            StateHistory sh;
            if (!mStateHistory.ContainsKey(PreviousState))
            {
                sh = new StateHistory(PreviousState, Device);
                mStateHistory[PreviousState] = sh;
            }
            else
            {
                sh = mStateHistory[PreviousState];
            }

            // Staying in the same state credits no time. LastEnteredTime is kept, so the time
            // keeps adding up until a real exit.
            if (PreviousState == nextState)
            {
                return;
            }

            DateTime previousStateEnteredTime;
            var iSecondsInState = (int)Math.Round(sh.ExitState(time, convMetadata, this.GetCurrentQueue(), nextState, out previousStateEnteredTime));
            PreviousStateStartTime = previousStateEnteredTime;
            // The array is indexed by the enum's integer value. This assumes AgentStates values
            // run from 0 up to less than the number of names.
            PreviousStateStartDurationTime[(int)PreviousState] = iSecondsInState;

            if (AgentStateHelper.IsQueueOccupancyState(sh.State))
            {
                Occupancy += iSecondsInState;
            }
        }

        /// <summary>
        /// Called after CreditPreviousState, so PreviousState already holds the state that was
        /// left. A TalkingExtn entry sets FirstContactReceived, which ContactsPerHour is measured
        /// from.
        /// </summary>
        private void CreditNewState(AgentStates state, DateTime time)
        {
            StateHistory sh;
            if (!mStateHistory.ContainsKey(state))
            {
                sh = new StateHistory(state, Device);
                mStateHistory[state] = sh;
            }
            else
            {
                sh = mStateHistory[state];
            }

            ConvMetadata convMetadata = GetCurrentLinkedCall();
            sh.EnterState(time, PreviousState, convMetadata);

            if (convMetadata != null)
            {
                // OriginalGlobalCallId is used directly as a key here, so a null value would
                // throw.
                EventStateByConversation[convMetadata.OriginalGlobalCallId] = state;
            }

            if (state == AgentStates.TalkingExtn && FirstContactReceived == DateTime.MinValue)
            {
                FirstContactReceived = time;
            }
        }

        /// <summary>
        /// Moves the per-conversation state from oldId to newId. When both exist, the overriding
        /// state wins, except for an outbound and outbound-hold pair, which keeps newId's state.
        /// oldId is always removed.
        /// </summary>
        public void MergeConversations(string newId, string oldId)
        {
            foreach (StateHistory sh in mStateHistory.Values)
            {
                sh.MergeConversations(newId, oldId);
            }
            if (!EventStateByConversation.ContainsKey(newId))
            {
                if (EventStateByConversation.ContainsKey(oldId))
                {
                    EventStateByConversation[newId] = EventStateByConversation[oldId];
                }
            }
            else if (EventStateByConversation.ContainsKey(oldId) && AgentStateHelper.GetOverridingState(EventStateByConversation[newId], EventStateByConversation[oldId]) == EventStateByConversation[oldId])
            {
                //outbond and outholde state switch in case of only one call after supervisor drags
                if (AgentStateHelper.IsOutAndOutHold(EventStateByConversation[newId], EventStateByConversation[oldId]))
                {
                    if (Logger.ShouldLog(Level.Info))
                        Logger.Log(Level.Info, string.Format("MegeConversation EventStateByConversation for old and new ids are not changing."));
                }
                else
                {
                    EventStateByConversation[newId] = AgentStateHelper.GetOverridingState(EventStateByConversation[newId], EventStateByConversation[oldId]);
                }
            }
            EventStateByConversation.Remove(oldId);
        }

        /// <summary>
        /// Used for conferencing.
        /// Remove the expired conversation id from the dictionary.
        /// </summary>
        public void RemoveConversationHistory(ConvMetadata convMetadata)
        {
            foreach (StateHistory sh in mStateHistory.Values)
            {
                sh.EndConversation(convMetadata.GlobalCallIDs);
                // The original call id is removed inside the loop, so it is removed once per
                // history entry. Repeated removals are harmless.
                EventStateByConversation.Remove(convMetadata.OriginalGlobalCallId);
            }
        }

        /// <summary>
        /// Provides any derived classes the ability to force a specific state in
        /// certain cases.
        /// </summary>
        protected virtual void ForceStateForExtensionSpecific()
        {
            // Do nothing by default
        }

        /// <summary>
        /// Obtains the MK Busy code of a device based on the device type.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        protected virtual MKBCode GetMkBusyCode(Device device, out DateTime makeBusyStart)
        {
            // Only an Agent in MKB gives a code. Other devices give null and a MinValue start.
            MKBCode result = null;

            makeBusyStart = DateTime.MinValue;

            Agent agent = device as Agent;
            if (agent != null && agent.IsMKB)
            {
                result = agent.MKBCode;
                makeBusyStart = agent.MKBStart;
            }
            return result;
        }

        protected virtual DNDCode GetDNDCode(Device device, out DateTime dndStart)
        {
            DNDCode DNDCode = null;

            dndStart = DateTime.MinValue;

            Agent agent = device as Agent;
            if (agent != null && agent.IsDND)
            {
                DNDCode = agent.DNDCode;
                dndStart = agent.DNDStart;
            }
            return DNDCode;
        }

        protected virtual string GetDNDNotes(Device device)
        {
            string DNDNotes = string.Empty;

            VoiceAgent vA = device as VoiceAgent;
            if (vA != null)
            {
                Extn extn = vA.GetAssocExtn(vA.StatisticManager.GetACDTimeByMedia(vA.GetMediaID()));
                if (extn != null && extn.IsDND)
                {
                    DNDNotes = extn.UserNotes;
                }
            }
            return DNDNotes;
        }

        protected virtual bool DoesMkbDndStartOnlyAfterCallIsOver()
        {
            var result = false;

            MediaServer mediaServer = this.Device.MediaServer;
            if (mediaServer != null)
            {
                result = mediaServer.DoesMkbDndStartOnlyAfterCallIsOver;
            }
            return result;
        }

        /// <summary>
        /// Methods with the capability of returning the device as 'Extn'.
        /// </summary>
        /// <returns></returns>
        protected virtual Extn GetDeviceAsExtn()
        {
            // Extension, Intermediate, and Supervisor must return a proper value.
            return null;
        }

        /// <summary>
        /// Calculates the duration that an extension was in an idle state.
        /// </summary>
        /// <returns></returns>
        protected virtual DateTime GetLastACDIdleTime(DateTime time)
        {
            // The base returns the given time, so idle counts from now unless a derived class
            // overrides it.
            return time;
        }

        /// <summary>
        /// Returns the metadata for the current conversation.
        /// </summary>
        /// <returns></returns>
        protected virtual ConvMetadata GetCurrentLinkedCall()
        {
            // Only used for ExtensionEX and VoiceAgentEx.
            return null;
        }

        /// <summary>
        /// Returns the current queue of the call.
        /// </summary>
        /// <returns></returns>
        protected virtual Queue GetCurrentQueue()
        {
            // Only used for ExtensionEX and VoiceAgentEx
            return null;
        }

        /// <summary>
        /// Called by incremental threshold with stat.  It can be derived in classes that want to use it.
        /// If not derived it will never be hit.
        /// </summary>
        /// <returns></returns>
        protected virtual int GetShortCallThreshold()
        {
            // int.MaxValue means no call is ever shorter than the threshold.
            return int.MaxValue;
        }
        #endregion

        #region Events

        public class WorktimerStateEndingArgs
        {
            private int duration;
            private DateTime startTime;

            public WorktimerStateEndingArgs(DateTime startTime, int duration)
            {
                StartTime = startTime;
                Duration = duration;
            }

            public int Duration
            {
                get
                {
                    return duration;
                }

                set
                {
                    duration = value;
                }
            }

            public DateTime StartTime
            {
                get
                {
                    return startTime;
                }

                set
                {
                    startTime = value;
                }
            }
        }

        public class WorktimerStateChangedArgs
        {
            private int duration;
            private DateTime startTime;

            public WorktimerStateChangedArgs(DateTime startTime, int duration)
            {
                StartTime = startTime;
                Duration = duration;
            }

            public int Duration
            {
                get
                {
                    return duration;
                }

                set
                {
                    duration = value;
                }
            }

            public DateTime StartTime
            {
                get
                {
                    return startTime;
                }

                set
                {
                    startTime = value;
                }
            }
        }

        private void FireWorktimerStateEnding(DateTime startTime, int duration)
        {
            if (OnWorktimerStateEnding != null)
            {
                OnWorktimerStateEnding(Device, new WorktimerStateEndingArgs(startTime, duration));
            }
        }

        private void FireWorktimerStateChanged(DateTime startTime, int duration)
        {
            if (OnWorktimerStateChanged != null)
            {
                OnWorktimerStateChanged(Device, new WorktimerStateChangedArgs(startTime, duration));
            }
        }




        #endregion

        /// <summary>
        /// DND entries are counted here and not in EnterState. Nothing is added until a DND history
        /// entry exists.
        /// </summary>
        protected void DeviceDNDChanged(object sender, VoiceExtnIsDNDChangedEventArgs e)
        {
            if (e.IsDND && mStateHistory.ContainsKey(AgentStates.DND))
            {
                mStateHistory[AgentStates.DND].Count++;
            }
        }

        /// <summary>
        /// NOTICE: This method should be used in an overridden version of the method when
        /// recovering realtime data on a restart.  This overridden version should be used
        /// only by the TrueVoice* classes.  Do NOT use nowDevice.Value in this method.  The
        /// values should be passed in from outside this object by the parent or child of this
        /// object.
        /// 
        /// The intention is to use this method in conjunction with the Device.SateHistory class
        /// so that any value that is calculated is done so based on this object as
        /// other classes may alter or corrupt the calculation in some way.
        /// </summary>
        public virtual void RecoverState(ExtensionNowData data)
        {
            // Rebuilds the per-state totals from saved data and replaces any history entry already
            // held for these states. LastEnteredTime starts at MinValue, so a state already open
            // is not timed on its first exit.
            RecoverStates(AgentStates.TalkingExtn, data.ACDDuration, data.ACDCount);
            RecoverStates(AgentStates.OnholdExtn, data.ACDHoldDuration, data.ACDHoldCount);
            RecoverStates(AgentStates.DND, data.DNDDuration, data.DNDCount);
            RecoverStates(AgentStates.IntalkExtn, data.NonACDDuration, data.NonACDCount);
            RecoverStates(AgentStates.OnholdExtern, data.NonACDHoldDuration, data.NonACDHoldCount);
            RecoverStates(AgentStates.IntalkExterr, data.OutboundDuration, data.OutboundCount);
            // The outbound-hold entry is restored with OutHoldCount.
            RecoverStates(AgentStates.OnholdExterr, data.OutHoldDuration, data.OutHoldCount);
            Dirty = true;
        }

        public virtual void RecoverState(IDeviceNowData data)
        {
            this.AvailableState = (AgentAvailableState)data.AvailableState;
            this.EventState = (AgentStates)data.EventState;
            // EventStartedAt is assigned twice, so PreviousEventStartedAt ends up equal to the
            // restored start.
            this.EventStartedAt = data.EventStartedAt;

            this.CallEstablishedOn = data.CallEstablishedOn;
            this.CallerName = data.CallerName;
            this.CallerNumber = data.CallerNumber;
            this.CollectedDigits = data.CollectedDigits;
            this.DialedDigits = data.DialedDigits;
            this.EventStartedAt = data.EventStartedAt;
            this.InService = data.InService;
            // The field is set directly, so IsExternal's change check and Dirty are skipped. Dirty
            // is set at the end anyway.
            this.m_IsExternal = data.IsExternal;
            this.IsTollFraud = data.IsTollFraud;
            this.Rate = data.Rate;

            this.Dirty = true;
        }

        private void RecoverStates(AgentStates state, TimeSpan timeInState, int count)
        {
            StateHistory sh = new StateHistory(state, Device, timeInState, count);
            mStateHistory[state] = sh;
        }

        /// <summary>
        /// Gets the rounded average while avoiding dividing by 0; in that case it returns 0.
        /// </summary>
        /// <param name="numerator"></param>
        /// <param name="denominator"></param>
        /// <returns></returns>
        protected int GetSafeAverage(int numerator, int denominator)
        {
            if (denominator == 0)
            {
                return 0;
            }

            // Adding 0.5 rounds half up for non-negative ratios; for example, 7 / 2 = 3.5 gives 4.
            // Negative ratios truncate toward zero instead.
            return (int)((float)numerator / (float)denominator + 0.5);
        }

        private bool ShouldCreditVoiceExtnState
        {
            get
            {
                var voiceExtn = this.Device as VoiceExtn;
                // A VoiceExtn credits its own states when no configured agent is logged in, or
                // when the associated agent is not hotdesking. AssocAgent must be set whenever
                // HasConfiguredAgentLoggedIn is true.
                return voiceExtn != null && (!voiceExtn.HasConfiguredAgentLoggedIn || !voiceExtn.AssocAgent.IsHotdesking);
            }
        }

        /// <summary>
        /// Per-state accumulator: total seconds and entry count for one AgentStates value, plus the
        /// queue each ACD ringing conversation came from. One instance per state lives in
        /// mStateHistory.
        /// </summary>
        protected class StateHistory
        {
            private const string DEFAULT_ID = "NoID";

            #region Properties
            public DateTime LastEnteredTime
            {
                get;
                set;
            }

            public TimeSpan TotalTimeInState
            {
                get;
                protected set;
            }

            public AgentStates State
            {
                get;
                protected set;
            }

            public int Count
            {
                get;
                set;
            }

            public Device MyDevice
            {
                get;
                set;
            }

            //<ConversationID, Queue>
            public Dictionary<string, Queue> RingingQueues
            {
                get;
                set;
            }

            #endregion

            #region Construction/Teardown

            public StateHistory(AgentStates state, Device device)
                : this(state, device, new TimeSpan(0), 0)
            {
            }

            public StateHistory(AgentStates state, Device device, TimeSpan timeInState, int count = 0)
            {
                LastEnteredTime = DateTime.MinValue;
                RingingQueues = new Dictionary<string, Queue>();
                TotalTimeInState = timeInState;
                Count = count;
                State = state;
                MyDevice = device; //this is somewhat legacy as TotalTimeInState is really only needed to account for interruptions Realtime,
                //but is where we would capture the saved realtime data in the case of a restart.
            }
            #endregion

            /// <summary>
            /// Counts an entry only on a real change of state. Re-entering the same state changes
            /// neither Count nor LastEnteredTime, so a repeated event does not restart the timer.
            /// </summary>
            public void EnterState(DateTime curTime, AgentStates oldState, ConvMetadata conv)
            {
                if (oldState != State)
                {
                    if (conv != null)
                    {
                        //<Conversation Id, Queue>
                        if (State == AgentStates.Ringing)
                        {
                            RingingQueues[conv.OriginalGlobalCallId] = conv.GetQueueForDevice(MyDevice);
                        }

                        // Talk, Hold, and Direct state incrementing
                        if (State.Equals(AgentStates.TalkingExtn) ||
                            State.Equals(AgentStates.IntalkExtn) ||
                            State.Equals(AgentStates.IntalkExterr))
                        {
                            // Talk states are counted once per conversation and device. A
                            // conversation that has already pegged this state for the device does
                            // not add to the count again.
                            if (!conv.IsStatePegged(MyDevice, State))
                            {
                                Count++;
                            }
                        }
                        // DND and all other state incrementing
                        else if (!AgentStateHelper.IsDND(State))
                        {
                            Count++;
                        }
                        conv.AddDeviceAffected(MyDevice);
                    }
                    // No linked conversation: count every non-DND entry.
                    else if (!AgentStateHelper.IsDND(State))
                    {
                        Count++;
                    }
                }

                // address issue where we end up in this same state, and this was just a side affect
                if (oldState != State)
                {
                    LastEnteredTime = curTime;
                }
            }

            /// <summary>
            /// Returns the seconds since LastEnteredTime, with milliseconds dropped from both ends
            /// first; for example, 10:00:05.900 minus 10:00:01.100 gives 4 seconds, not 4.8.
            /// Returns 0 and leaves stateEnteredtime at MinValue when the state was never entered
            /// or was cancelled.
            /// </summary>
            public double ExitState(DateTime curTime, ConvMetadata conv, Queue currentQueue, AgentStates nextState, out DateTime stateEnteredtime)
            {
                double seconds = 0;
                stateEnteredtime = DateTime.MinValue;

                if (LastEnteredTime != DateTime.MinValue)
                {
                    stateEnteredtime = LastEnteredTime;

                    // Both ends are cut to whole seconds so that durations added to
                    // TotalTimeInState and to the conversation match the whole-second values
                    // reported elsewhere.
                    curTime = curTime.AddMilliseconds(-curTime.Millisecond);
                    stateEnteredtime = stateEnteredtime.AddMilliseconds(-stateEnteredtime.Millisecond);
                    TimeSpan duration = (curTime - stateEnteredtime);
                    seconds = duration.TotalSeconds;

                    if (conv != null)
                    {
                        // When no current queue is known, the queue remembered when ringing
                        // started for this conversation is used instead.
                        if (State == AgentStates.Ringing && currentQueue == null && RingingQueues.ContainsKey(conv.OriginalGlobalCallId))
                        {
                            currentQueue = RingingQueues[conv.OriginalGlobalCallId];
                        }

                        // An ACD ring that ends in Idle on a RingGroup counts as unanswered, so
                        // its ringing time is added to the dequeue-unanswered total for the queue.
                        if (State == AgentStates.Ringing && nextState == AgentStates.Idle && currentQueue != null && currentQueue is RingGroup)
                        {
                            var queueDevice = conv.GetQueueForDevice(this.MyDevice);
                            if (queueDevice != null)
                            {
                                conv.AddTimeToDequeueUnanswered(queueDevice, (int)seconds, stateEnteredtime);
                            }
                        }

                        // A hold that gives way to a lower-precedence ring or talk is not credited
                        // here, so the same seconds are not also counted as hold time.
                        if (this.ShouldCreditThisDuration(State, nextState))
                        {
                            TotalTimeInState += duration;
                            conv.AddStateDuration(MyDevice, currentQueue, State, stateEnteredtime, curTime, seconds);
                            if (conv.DnisDigits != null)
                            {
                                conv.AddStateDuration(conv.DnisDigits, null, State, stateEnteredtime, curTime, seconds);
                            }
                        }
                    }
                    else if (this.ShouldCreditRingGroupExtensionWithDND(nextState))
                    {
                        TotalTimeInState += duration;
                        if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(Level.Debug, string.Format("DeviceNowData.ExistState Setting DND Duration for an Extn working for a ring group Device [{0}] DNDDuration [{1}] for TotalTimeInState [{2}] ", MyDevice.ID, duration, TotalTimeInState));
                        }
                    }
                }

                return seconds;
            }

            /// <summary>
            /// For LOGWEB-8490/AGR19185, we need to credit RingState and InboundFor for ring group extensions working DND duration.
            /// </summary>
            /// <param name="nextState"></param>
            /// <returns></returns>
            private bool ShouldCreditRingGroupExtensionWithDND(AgentStates nextState)
            {
                // True only for a VoiceExtn in at least one ring group that leaves DNDExtn for
                // another state.
                var bCredit = false;

                if (this.MyDevice is VoiceExtn &&
                    (this.MyDevice as VoiceExtn).RingGroups.Count > 0 &&
                    this.State == AgentStates.DND && nextState != AgentStates.DND)
                {
                    bCredit = true;
                }
                return bCredit;
            }

            /// <summary>
            /// Defaults to true. False only for a hold state followed by ringing or talk when the
            /// hold is not the overriding state.
            /// </summary>
            private bool ShouldCreditThisDuration(AgentStates currentState, AgentStates nextState)
            {
                var bCredit = true;

                // holds are lowest in the food chain...so if we consider someone in inintalk when
                // they are really in talk we throw off the reports
                if (AgentStateHelper.IsHoldState(currentState))
                {
                    if (AgentStateHelper.IsRinging(nextState) ||
                        AgentStateHelper.IsTalkState(nextState))
                    {
                        if (!AgentStateHelper.IsOverridingState(currentState, nextState))
                        {
                            if (Logger.ShouldLog(Level.Warn))
                            {
                                Logger.Log(Level.Warn, string.Format("DeviceNowData.ShouldCreditThisDuration Device [{0}] NOT crediting the state duration for CurrentState [{1}] since it has higher precedence than Next State [{2}].  CurrentState [{1}] will be credited when it is no longer the overriding state.", MyDevice.ID, currentState.ToString(), nextState.ToString()));
                            }
                            bCredit = false;
                        }
                    }
                }
                return bCredit;
            }

            /// <summary>
            /// The key is not used. Count goes down by one, and clearing LastEnteredTime makes the
            /// next ExitState credit no time for this state.
            /// </summary>
            public void CancelState(string key)
            {
                LastEnteredTime = DateTime.MinValue;
                Count--;
            }

            /// <summary>
            /// Moves the remembered ringing queue from oldId to newId. oldId is always removed,
            /// even when it had no entry.
            /// </summary>
            public void MergeConversations(string newId, string oldId)
            {
                if (RingingQueues.ContainsKey(oldId))
                {
                    RingingQueues[newId] = RingingQueues[oldId];
                }
                RingingQueues.Remove(oldId);
            }

            /// <summary>
            /// The globalCallIDs set must not be null, since it is enumerated directly.
            /// </summary>
            public void EndConversation(HashSet<string> globalCallIDs)
            {
                foreach (string id in globalCallIDs)
                {
                    RingingQueues.Remove(id);
                }
            }
        }
    }

    #endregion
}

using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Realtime;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc
{
    /// <summary>
    /// Live state of one multimedia agent, built from parsed MCC records. Open items are kept per
    /// message ID in m_Msgs, and open work timers are keyed by message ID. Every state change is
    /// also pushed to the shift, interval, device and employee statistics.
    /// </summary>
    public class MCCAgent : Agent
    {
        #region variable declaration

        private bool m_IsDND;
        private DateTime m_DNDStart;
        private DNDCode m_DNDCode;
        private DateTime m_MKBStart;
        /// <summary>
        /// Each open work timer maps its message ID to the media's ACD time when the timer was set.
        /// WorkTimerCount is the number of keys, so setting the same ID twice still counts once.
        /// </summary>
        private readonly Dictionary<String, DateTime> m_workTimerInstances;
        /// <summary>
        /// Per-message agent states keyed by message ID. Idle entries are pruned lazily by
        /// GetOverridingMsgState, AuditMessages and LogOut. HOLD entries outlive a logout.
        /// </summary>
        private readonly Dictionary<string, MCCAgentMsgState> m_Msgs;
        private MCCQueue m_AssocQueue;

        #endregion variable declaration

        public Dictionary<string, DateTime> WorkTimerInstances
        {
            get
            {
                return m_workTimerInstances;
            }
        }

        /// <summary>
        /// Holds the message ID only while SetWorkTimer or CancelWorkTimer runs, so handlers of the
        /// state-change event can see which timer fired. It is reset to empty afterwards. "*" means
        /// every timer was cancelled at once.
        /// </summary>
        public string SpecificWorktimerMessageIdForEvent { get; set; }

        #region MCCAgent Specific Properties Override

        public override DateTime MKBStart
        {
            get { return m_MKBStart; }
        }

        public override bool IsDND
        {
            get { return m_IsDND; }
            set { m_IsDND = value; }
        }

        public override DateTime DNDStart
        {
            get { return m_DNDStart; }
        }

        public override DNDCode DNDCode
        {
            get { return m_DNDCode; }
            set { m_DNDCode = value; }
        }

        public override int WorkTimerCount
        {
            get { return m_workTimerInstances.Keys.Count; }
        }

        public override bool IsAvailableToQueue
        {
            get
            {
                // An overloaded make-busy code leaves the agent available to the queue even when
                // DND is also on. This check must stay ahead of the DND and MKB tests below.
                if (IsMKB && MKBCode.IsOverloadedCode)
                {
                    return true;
                }
                else
                {
                    if (IsDND == true)
                    {
                        return false;
                    }
                    if (IsMKB == true)
                    {
                        return false;
                    }
                    if (AgentNow.AvailableState == AgentAvailableState.BUSY)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        public override Queue AssocQueue
        {
            get { return m_AssocQueue; }
            // Any queue that is not an MCCQueue is stored as null.
            set { m_AssocQueue = value as MCCQueue; }
        }

        public override bool IsOnSecondaryMedia
        {
            get { return false; }
        }

        public IntervalDataMgr IntervalData
        {
            get { return m_IntervalData; }
        }

        public MCCAgentShifts MCCShiftStats
        {
            get { return m_Shifts as MCCAgentShifts; }
        }

        public override String GetInvokationID()
        {
            return ID;
        }

        #endregion MCCAgent Specific Properties Override

        public MCCAgent(Guid pKey, MediaServer mediaServer, String iD, String name, StatisticMgr deviceMgr)
            : base(pKey, mediaServer, iD, name, deviceMgr)
        {
            this.m_Shifts = new MCCAgentShifts(this);
            this.Inbox = new MCCAgentInbox(this);
            this.AgentNow = new AgentNowData(this);
            this.m_Msgs = new Dictionary<string, MCCAgentMsgState>();
            this.DeviceByDeviceMgr = new DeviceByDeviceDataMgr(this);
            this.m_presenceData = new AgentPresenceData(this);
            this.m_IntervalData = new MCCAgentByPeriodIntervalDataMgr(this);
            m_IsDND = false;
            m_workTimerInstances = new Dictionary<String, DateTime>();
            SpecificWorktimerMessageIdForEvent = "";
        }

        #region MCCAgent Specific Methods

        /*Agent State
                    1.    An agent is LOGGEDOUT if:
                        a.    agent is not logged into the ACD
                    2.    An agent is AVAILABLE if:
                        a.    agent is logged into the ACD but has no events in progress
                        b.    agent has no DND, work timer or MKB set
                    3.    An agent is IDLE if:
                        a.    agent has completed a call and an IDLE event is received
                    4.    An agent is HOLD if:
                        a.    Agent is engaged in a call scenario that results in hold
                    5.    An agent is TALK if:
                        a.    Agent receives an ANSWER event
                    6.    An agent is RING if:
                        a.    An incoming call is ringing on the Agent
                    7.    An agent is WT if:
                        a.    Agent is logged into ACD but WT is on
                    8.    An agent is DND if:
                        a.    Agent is logged into ACD but DND is on
                    9.    An agent is in MKB if:
                        a.    Agent is logged into ACD but MKB is on
        */

        public override AgentStates GetOverridingState()
        {
            // Precedence: a ringing, talking or held message wins over work timer, then DND, then
            // MKB, then AVAILABLE. A logged-out agent is LOGGEDOUT whatever else is set.
            AgentStates overridingState;
            if (this.LoggedIn == true)
            {
                MCCAgentMsgState overridingMsgState = this.GetOverridingMsgState();
                // An idle message counts the same as having no message, so the agent falls back to
                // the timer, DND and MKB checks.
                if (overridingMsgState != null && overridingMsgState.IsIdle == false)
                {
                    overridingState = overridingMsgState.CurrentMsgState;
                    // A non-overloaded MKB replaces a message state such as RING. TALK, HOLD and
                    // IDLE are never replaced.
                    if (overridingState != AgentStates.ACDHold && overridingState != AgentStates.Idle && overridingState != AgentStates.ACD)
                    {
                        if (IsMKB == true && MKBCode != null)//IsOverloadedCode was the condition to check from Right hand 9.2.2014
                        {
                            if (MKBCode.IsOverloadedCode == false)
                            {
                                overridingState = AgentStates.MKB;
                            }
                        }
                    }
                }
                else
                {
                    if (WorkTimerCount > 0)
                    {
                        overridingState = AgentStates.Worktimer;
                    }
                    else
                    {
                        if (IsDND == true)
                        {
                            overridingState = AgentStates.DND;
                        }
                        else
                        {
                            if (IsMKB == true)
                            {
                                overridingState = AgentStates.MKB;
                            }
                            else
                            {
                                overridingState = AgentStates.Idle;
                            }
                        }
                    }
                }
            }
            else
            {
                overridingState = AgentStates.LoggedOut;
            }

            return overridingState;
        }

        public override MediaServer ActiveMedia
        {
            get
            {
                // Falls back to the agent's own media server until a record sets the active media.
                return mActiveMedia ?? this.MediaServer;
            }
            set
            {
                mActiveMedia = value;
            }
        }

        public MCCAgentMsgState GetMsgState(String messageID)
        {
            // Returns null for an unknown ID, and never creates an entry. Use GetCreateAgentMsg to
            // create one.
            if (m_Msgs == null || m_Msgs.Count == 0 || !m_Msgs.ContainsKey(messageID))
            {
                return null;
            }
            return m_Msgs[messageID];
        }

        /// <summary>
        /// Get the state of the agent based on last message state
        /// </summary>
        public override MCCAgentMsgState GetOverridingMsgState()
        {
            if (m_Msgs == null || m_Msgs.Count == 0)
            {
                return null;
            }

            MCCAgentMsgState mccMsg = null;
            string ringingMessageID = string.Empty;
            string acdMessageID = string.Empty;
            string holdMessageID = string.Empty;

            // Picks one message by priority: ringing first, then ACD, then ACD hold. Only the
            // first match of each kind is kept, so when several messages share a kind, dictionary
            // enumeration order decides which one is returned.
            var enumMsgs = m_Msgs.Values.GetEnumerator();
            // Idle IDs are collected and removed only after enumeration ends, because removing
            // from a Dictionary during enumeration throws.
            var idleMsgs = new List<string>();//MessageIDs of Idle msgs

            while (enumMsgs.MoveNext())
            {
                MCCAgentMsgState msgState = enumMsgs.Current;
                // The else-if chain puts a message in one bucket only. A ringing message is
                // therefore never also collected as idle.
                if (msgState.IsRinging() && string.IsNullOrEmpty(ringingMessageID))
                {
                    ringingMessageID = msgState.MessageID;
                }
                else if (msgState.IsACD() && string.IsNullOrEmpty(acdMessageID))
                {
                    acdMessageID = msgState.MessageID;
                }
                else if (msgState.IsACDHold() && string.IsNullOrEmpty(holdMessageID))
                {
                    holdMessageID = msgState.MessageID;
                }
                else if (msgState.IsIdle)
                {
                    idleMsgs.Add(msgState.MessageID);
                }
            }

            if (!string.IsNullOrEmpty(ringingMessageID))
            {
                mccMsg = m_Msgs[ringingMessageID];
            }
            else if (!string.IsNullOrEmpty(acdMessageID))
            {
                mccMsg = m_Msgs[acdMessageID];
            }
            else if (!string.IsNullOrEmpty(holdMessageID))
            {
                mccMsg = m_Msgs[holdMessageID];
            }

            //Delete all Idle messages
            for (int i = 0; i < idleMsgs.Count; i++)
            {
                m_Msgs.Remove(idleMsgs[i]);
            }

            return mccMsg;
        }

        /// <summary>
        /// Delete all inactive states from the AgentMsgs collection
        /// </summary>
        public void AuditMessages(string[] messages)
        {
            // A null list means no message is still active, so every tracked message is dropped.
            if (messages == null)
            {
                m_Msgs.Clear();
                return;
            }

            List<string> idleMsgs = new List<string>();//MessageIDs of Idle msgs

            // Keys missing from the given list are collected first and removed after the loop, so
            // the dictionary is not changed while it is enumerated.
            foreach (String key in m_Msgs.Keys)
            {
                //IMPORTANT: Create a local copy of key for lambda expression
                string msgID = key;
                if (Array.Exists<string>(messages, s => s == msgID) == false)
                {
                    idleMsgs.Add(key);
                }
            }

            //Delete all Idle messages
            for (int i = 0; i < idleMsgs.Count; i++)
            {
                m_Msgs.Remove(idleMsgs[i]);
            }
        }
        /// <summary>
        /// credits join group for agent using Group addresss
        /// </summary>
        /// <param name="groups">group being joined</param>
        public void CreditJoinGroups(string[] groups)
        {
            // A null array means the agent is logging out, as LogOut relies on.
            this.PresenceData.CreditJoinGroupPresence((string[])groups);
        }
        /// <summary>
        /// credits leave group for agent using Group addresss
        /// </summary>
        /// <param name="groups">group being left; if null then agent is being logged out</param>
        public void CreditLeaveGroups(string[] groups)
        {
            this.PresenceData.CreditLeaveGroupPresence((string[])groups);
        }

        public override bool CreditDevice(IRecord record)
        {
            // Only records the base agent accepted and that are MCC records are handled. Every
            // other record returns false.
            if (base.CreditDevice(record) == false)
            {
                return false;
            }
            else if (record.IsMCC() == true)
            {
                ALVOTORecord mccRecord = record as ALVOTORecord;
                this.ActiveMedia = record.Media;

                // The queue from the latest record replaces the associated queue. A record without
                // a queue keeps the old one.
                if (mccRecord.Queue != null)
                {
                    m_AssocQueue = mccRecord.Queue as MCCQueue;
                }

                // A queue answer routed away from an unavailable agent who is already logged out
                // closes that message as idle. Otherwise it would stay open with no one to finish
                // it.
                if (mccRecord.Parser.IsQueueAnsweredEvent
                    && mccRecord.Agent != null
                    && mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.UnAvailableRoutedFrom
                    && mccRecord.Agent.GetOverridingState() == AgentStates.LoggedOut)
                {
                    // agent logged out without responding to call
                    Idle(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);
                }

                // On a 24-hour media a logout is followed by an immediate re-login from midnight,
                // so the agent stays in service around the clock.
                if (mccRecord.Agent != null
                    && mccRecord.Parser.IsAgentEvent
                    && mccRecord.Parser.IsAgentLogoutEvent
                    && !LoggedIn
                    && MediaServer.Is24HourEnabled)
                {
                    // agent gets logged out but we need to go back in for 24 hours medias
                    LogInAgentExplicitly(mccRecord);
                }

                // && binds tighter than ||. This matches either an agent event other than login,
                // logout or email park, or a queue answer that was not routed from an unavailable
                // agent. Either one implies the agent is logged in.
                if ((mccRecord.Parser.IsAgentEvent //IF AGENT
                    && (mccRecord.Parser.IsAgentLoginEvent == false
                    && mccRecord.Parser.IsAgentLogoutEvent == false
                    && mccRecord.IsEmailParkEvent == false))
                    || mccRecord.Parser.IsQueueAnsweredEvent
                    && mccRecord.Agent != null
                    && mccRecord.Parser.CaseHandledStatus != MCCHandledStatus.UnAvailableRoutedFrom)
                {
                    // On 24-hour media the implicit login is placed at midnight with synthetic MKB
                    // and DND. Otherwise it uses the record's time. LogIn does nothing if the
                    // agent is already logged in.
                    if (!LoggedIn && MediaServer.Is24HourEnabled)
                    {
                        LogInAgentExplicitly(mccRecord);
                    }
                    else
                    {
                        //Credit Agent Login by assuming the 1st Event with Agent Login is Login Event
                        LogIn(mccRecord.Parser.RecordTime);
                    }
                }

                // Shift statistics see the record before the state handlers below change the
                // agent.
                MCCShiftStats.Credit(record);

                if (mccRecord.Parser.IsAgentLoginEvent)
                {
                    LogIn(mccRecord.Parser.RecordTime);
                }
                else if (mccRecord.Parser.IsAgentLogoutEvent)
                {
                    LogOut(mccRecord.Parser.RecordTime);
                }
                else if (mccRecord.Parser.IsAgentAnswerEvent)
                {
                    AnswerACD(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);
                }
                else if (mccRecord.Parser.IsAgentRemoveMakeBusyEvent)
                {
                    RemoveMKB();
                }
                else if (mccRecord.Parser.IsAgentSetMakeBusyEvent)
                {
                    SetMKB(mccRecord);
                }
                else if (mccRecord.Parser.IsAgentRemoveDNDEvent)
                {
                    RemoveDND();
                }
                else if (mccRecord.Parser.IsAgentSetDNDEvent)
                {
                    SetDND(mccRecord);
                }
                else if (mccRecord.Parser.IsAgentSetWorkTimerEvent)
                {
                    SetWorkTimer(mccRecord);
                }
                else if (mccRecord.Parser.IsAgentCancelWorkTimerEvent)
                {
                    CancelWorkTimer(mccRecord);
                }
                else if (mccRecord.Parser.IsAgentRingingEvent)
                {
                    Ringing(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);
                }
                else if (mccRecord.Parser.IsAgentHoldEvent)
                {
                    Hold(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);
                }
                else if (mccRecord.Parser.IsAgentRetriveHoldEvent)
                {
                    RetrieveHold(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);
                }
                else if (mccRecord.Parser.IsAgentIdleEvent)
                {
                    Idle(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);

                    //Credit MKB after IDLE event if corresponding tag was sent with IDLE
                    if (mccRecord.MakeBusyCode != null && ((IsMKB == false) || (MKBCode != null && MKBCode.ID != mccRecord.MakeBusyCode.ID)))
                    {
                        //IMPORTANT CHANGE - This should only be credited if MKB status is false or if there
                        //is an mismatch in MKBCodeID from the IDLE packet
                        //Do not expect a SET_MKB event to be generated from SMDR for this
                        SetMKB(mccRecord);
                    }
                }
                else if (mccRecord.Parser.IsAgentSetAccountCodeEvent)
                {
                    CreditAccountCode(mccRecord);
                }
                //Check for Server refresh/HB event to apply a full status
                else if (mccRecord.Parser.IsServerRefreshEvent)
                {
                    // A refresh carries the full state. Login is applied before MKB so the MKB
                    // period begins with the agent already logged in.
                    if (mccRecord.Parser.IsServerRefreshLoginEvent)
                    {
                        this.LogIn(mccRecord.Parser.RecordTime);
                        if (mccRecord.MakeBusyCode != null)
                        {
                            this.SetMKB(mccRecord);
                        }
                    }
                    else if (mccRecord.Parser.IsServerRefreshLogoutEvent)
                    {
                        this.LogOut(mccRecord.Parser.RecordTime);
                    }
                }
                else if (mccRecord.Parser.IsAgentJoinGroupEvent)
                {
                    CreditJoinGroups(mccRecord.Parser.Groups);
                    FireAgentStateChangeEvent();
                    
                    //update employee now using the agent's newly updated presence data
                    if (this.PresenceData.Dirty)
                    {
                        Employee emplyee = this.GetAssocEmployee();
                        if (emplyee != null && emplyee.EmployeeNow != null)
                        {
                            emplyee.EmployeeNow.Dirty = true;
                        }
                    }
                }
                else if (mccRecord.Parser.IsAgentLeaveGroupEvent)
                {
                    CreditLeaveGroups(mccRecord.Parser.Groups);
                    FireAgentStateChangeEvent();
                    
                    //update employee now using the agents' newly updated presence data
                    if (this.PresenceData.Dirty)
                    {
                        Employee emplyee = this.GetAssocEmployee();
                        if (emplyee != null && emplyee.EmployeeNow != null)
                        {
                            emplyee.EmployeeNow.Dirty = true;
                        }
                    }
                }
                //Check for ice server date event. This will make sure all shifts are updated to new time
                //irrespective of whether next login is ACD or not
                else if (mccRecord.Parser.IsServerDateChangeEvent)
                {
                    // Moves all shifts to the new date even when the next login is not an ACD
                    // login.
                    MCCShiftStats.UpdateShift(mccRecord.Parser.RecordTime);
                }
                //credite email prak event
                else if (mccRecord.Parser.IsAgentEmailParkEvent)
                {
                    //Set state as "Hold event" for the corresponding messageID
                    Hold(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);
                }
                else if (mccRecord.Parser.IsAgentParkRefreshEvent)
                {
                    // Park info is copied before Hold, and the answer and hold pegs are cleared,
                    // so re-holding a parked item is not counted again as a new answer or hold.
                    UpdateCallParkInfo(mccRecord);
                    /// update answer/hold counter to false as it will be taken care in 
                    /// Answer/Hold methods
                    MCCShiftStats.SetAnswerPegCount(mccRecord.Parser.MessageID, false);
                    MCCShiftStats.SetHoldPegCount(mccRecord.Parser.MessageID, false);
                    Hold(mccRecord.Parser.RecordTime, mccRecord.Parser.MessageID);
                }

                // Inbox failures are logged and swallowed, so the agent state already credited
                // above is kept and the record still counts as handled.
                try
                {
                    //CreditInbox
                    Inbox.Credit(mccRecord);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR1, new Token(typeof(MCCAgent)), "{0}-{1}", ex.Message, ex.StackTrace);
                }

                //Done
                return true;
            }
            else
            {
                return false;
            }
        }

        private void UpdateCallParkInfo(ALVOTORecord record)
        {
            /// call get call with messageID
            ConvMetadata call = this.StatisticManager.CallTracking.GetCall(record.Parser.MessageID);

            if (call != null)
            {
                /// set overridden logout time
                if (call.LastLoggedOutTime == DateTime.MinValue)
                {
                    call.LastLoggedOutTime = record.Parser.LastLogoutTime;
                }

                /// set Logout park duration
                if (call.LoggedOutParkDuration == 0)
                {
                    call.LoggedOutParkDuration = record.Parser.LogoutDuration;
                }

                call.ParkingAgent = this;
            }
        }

        /// <summary>
        /// Updates the agent state if a 24 hour media is enabled
        /// Creates an fake MKB and DND period if the media is 24 hour.
        /// <see cref="LogInAgentExplicitly"/>.
        /// </summary>
        /// <param name="record">RawMedia from text log file</param>
        private void UpdateStateFor24HourMedia(ALVOTORecord record)
        {
            // Runs only before login and only on 24-hour media.
            if (this.LoggedIn == true || MediaServer.Is24HourEnabled == false)
            {
                return;
            }

            // CR:17010 Changed to set agent time in 24 hr media to never ending times (so just set state at midnight)
            DateTime offsetTime = new DateTime(record.Parser.RecordTime.Year, record.Parser.RecordTime.Month, record.Parser.RecordTime.Day, 0, 0, 0);

            // Applies only to the first record after a reset (previous state UNKNOWN) when no MKB
            // is tracked. A remove-MKB arriving then means an MKB was already running, so one is
            // opened from midnight and the remove has a period to close.
            if (record.Parser.IsAgentRemoveMakeBusyEvent == true &&
                this.PreviousOveridingState == AgentStates.Unknown && this.IsMKB == false &&
                this.MKBStart == DateTime.MinValue)
            {
                this.m_MKBStart = offsetTime;
                this.IsMKB = true;
                if (record.Parser.IsMakeBusyCodeValid == true)
                {
                    // The code field may hold either a device key or a code name. A parseable Guid
                    // is looked up by key, anything else by name within the site.
                    Guid mkbID;
                    if (Guid.TryParse(record.Parser.MakeBusyCode, out mkbID) == true)
                    {
                        this.MKBCode = this.DeviceManager.GetDeviceByPkey(mkbID) as MKBCode;
                    }
                    else
                    {
                        this.MKBCode = this.DeviceManager.GetMKBCode(record.Parser.MakeBusyCode, this.MediaServer.FKSite);
                    }
                }

                // if we could not find the MakeBusyCode by name or by ID, use "0" - some equipment sends this to mark the end of the MKB time
                if (this.MKBCode == null)
                {
                    this.MKBCode = this.DeviceManager.GetMKBCode("0", this.MediaServer.FKSite);
                }
            }

            // Same rule for DND: a remove-DND arriving with nothing tracked opens a synthetic DND
            // from midnight.
            if (record.Parser.IsAgentRemoveDNDEvent == true && this.PreviousOveridingState == AgentStates.Unknown && this.IsDND == false && this.DNDStart == DateTime.MinValue)
            {
                this.m_DNDStart = offsetTime;
                this.m_IsDND = true;

                if (record.Parser.IsDNDCodeValid == true)
                {
                    Guid dndCodeKey;
                    if (Guid.TryParse(record.Parser.DNDCode, out dndCodeKey) == true)
                    {
                        this.m_DNDCode = this.DeviceManager.GetDeviceByPkey(dndCodeKey) as DNDCode;
                    }
                    else
                    {
                        this.m_DNDCode = this.DeviceManager.GetDNDCode(record.Parser.DNDCode, MediaServer.FKSite);
                    }
                }
                // Fallback code when the record gives none or lookup fails, the same way the MKB
                // fallback above works.
                if (this.m_DNDCode == null)
                {
                    this.m_DNDCode = this.DeviceManager.GetDNDCode("1", MediaServer.FKSite);
                }
            }
        }

        public void OnAgentMsgStateChanging()
        {
            // Captures the state before a change, so statistics can compare old and new. Callers
            // must invoke it before they change any field that GetOverridingState reads.
            this.PreviousOveridingState = this.GetOverridingState();
        }

        public void OnAgentMsgStateChanged(MCCAgentMsgState msg)
        {
            this.MCCShiftStats.AgentMsgChanged(msg);
            FireAgentStateChangeEvent(); // remove when server events are available
        }

        /// <summary>
        /// Shift stats are flushed only when the base flush succeeds. Device-by-device stats are
        /// flushed against the media's SMDR time.
        /// </summary>
        public override bool Flush()
        {
            if (base.Flush() == false)
            {
                return false;
            }
            this.MCCShiftStats.Flush();

            var info = StatisticManager.GetSMDRTimeByMedia(this.MediaServer.ID);
            this.DeviceByDeviceMgr.Flush(info);
            return true;
        }

        public override void LogOut(DateTime time)
        {
            // only assume a logged in agent.
            if (!this.LoggedIn)
            {
                return;
            }

            Employee employee = null;
            AgentStates stateBeforeLogout = this.GetOverridingState();

            // Every message except HOLD is dropped. Held or parked items survive logout so their
            // time can be tracked while the agent is away. The shift is updated only when there
            // were messages.
            if (m_Msgs.Count > 0)
            {
                List<string> idleList = new List<string>();
                foreach (String key in m_Msgs.Keys)
                {
                    if (m_Msgs[key].CurrentMsgState != AgentStates.ACDHold)
                    {
                        idleList.Add(key);
                    }
                }

                if (idleList.Count > 0)
                {
                    foreach (var idle in idleList)
                    {
                        m_Msgs.Remove(idle);
                    }
                }

                MCCShiftStats.UpdateShift(time);
            }
            // MKB and DND are cleared first. Each takes its own snapshot while the agent still
            // counts as logged in.
            RemoveMKB();
            RemoveDND();

            // The snapshot is taken before any message is dropped, so the change is recorded as
            // old state to LOGGEDOUT.
            this.PreviousOveridingState = stateBeforeLogout;
            this.LoggedIn = false;
            this.LoggedInLoggedOutTime = time;
            this.HasPendingLogout = false;

            (this.MediaServer as MCCMediaServer).LoggedInMCCAgents.Remove(PKey);
            MCCShiftStats.Logout(time, true/*entireDay*/);
            
            CreditLeaveGroups(null);

            employee = GetAssocEmployee();
            if (employee != null)
            {
                employee.Logout(time);
            }
            FireAgentStateChangeEvent(); // remove when server events are available

            // PW-2119: support tracking an agent's overall logout time even when their email is in progress
            foreach (var item in this.Inbox.Items)
            {
                // this re-checks with statistics
                var call = StatisticManager.CallTracking.GetCall(item.MessageID);

                if (call != null)
                {
                    // not park
                    if (call.ParkingAgent != this)
                    {
                        call.LoggedOutParkDuration = 0;
                    }
                    
                    call.LastLoggedOutTime = time;
                    call.ParkingAgent = this;
                }
            }
        }

        /// <summary>
        /// Determine the ACD Completed durtion by deducting park duration from the total duration
        /// </summary>
        /// <param name="completionTime">Time at which the call is completed</param>
        /// <param name="msgId">Call's message ID</param>
        /// <param name="duration">Call's original completion duration</param>
        /// <param name="cause">Call's completion cause</param>
        public void GetCompletedDurationWithoutLoggedOutParkTime(DateTime completionTime, string msgId, ref int duration, MCCHandledStatus cause)
        {
            var call = StatisticManager.CallTracking.GetCall(msgId);

            // Park time is removed only for calls this agent parked during a logout.
            if (call != null && call.ParkingAgent == this && call.LastLoggedOutTime != DateTime.MinValue)
            {
                // Example: a 600 s completion with 120 s parked while logged out gives 480 s.
                duration -= call.LoggedOutParkDuration;

                // When the system transfers the item away while the agent is still logged out, the
                // time since the last logout is also removed. Example: logout at 10:25, completion
                // at 10:30, 480 s becomes 180 s.
                if (cause == MCCHandledStatus.TransferFrom_BySystem)
                {
                    if (this.LoggedIn == false)
                    {
                        duration -= (int)(completionTime - call.LastLoggedOutTime).TotalSeconds;
                    }
                }
            }
        }
        
        /// <summary>
        /// resets timers for shifts and device by device
        /// </summary>
        public override void ACDDateChanged()
        {
            // Device-by-device stats restart at the media's current ACD time, and the employee
            // shift is flagged so it recalculates.
            DeviceByDeviceMgr.ResetStats(StatisticManager.GetACDTimeByMedia(GetMediaID()));
            MCCShiftStats.ACDDateChanged();
            if (Employee != null && Employee.EmployeeShift != null)
            {
                Employee.EmployeeShift.Dirty = true;
            }
        }

        /// <summary>
        /// Check if all MCCAgentMsgState were in HOLD state
        /// </summary>
        public bool AreAllMsgsOnHold
        {
            // True for an empty collection as well.
            get
            {
                foreach (var state in this.m_Msgs.Values)
                {
                    if (state.CurrentMsgState != AgentStates.ACDHold)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public override void AddQueue(Queue queue)
        {
            base.AddQueue(queue);
            var eQueue = queue as MCCQueue;
            if (eQueue == null)
            {
                return;
            }

            // Existing group presence is re-credited so the new queue sees the agent's groups
            // before it receives the agent state below.
            var agentGroupPKeys = this.PresenceData.GroupListPresentIn.Select(c => c.Pkey.ToString()).ToArray();
            if (agentGroupPKeys.Any())
            {
                // need to do this so that we have the right values when we call credit
                CreditJoinGroups(agentGroupPKeys);
            }
            
            var miEngageQueueNow = eQueue.QueueNow;
            if (miEngageQueueNow != null)
            {
                DateTime acdTime = StatisticManager.GetACDTimeByMedia(MediaServer.ID);
                miEngageQueueNow.CreditAgentData(new AgentStateChangedEventArgs(acdTime, this));
            }
            else
            {
                Logger.Log(Level.ERROR1, "QueueNow data in MCCQueue is null.");
            }
        }

        public void SetAssociatedQueue(Guid queuePKey)
        {
            // Leaves the associated queue unchanged when no queue has the key.
            foreach (var queue in this.Queues.Values)
            {
                if (queue.PKey == queuePKey)
                {
                    this.m_AssocQueue = queue as MCCQueue;
                }
            }
        }

        /// <summary>
        /// check whether the Agent has logged onto the ice during a day with respect to 'time'
        /// </summary>
        /// <param name="time"></param>
        public override bool IsLoggedIn(DateTime time)
        {
            if (MCCShiftStats != null && MCCShiftStats.IsLoggedIn(time))
            {
                return true;
            }
            return false;
        }

        public override ConvMetadata GetCurrentLinkedCall()
        {
            return null;
        }

        /// <summary>
        /// PreviousOveridingState goes back to UNKNOWN, which again allows the synthetic 24-hour
        /// MKB and DND in UpdateStateFor24HourMedia.
        /// </summary>
        public override void ResetStats()
        {
            if (DeviceByDeviceMgr != null)
            {
                DeviceByDeviceMgr.ResetStats(StatisticManager.GetACDTimeByMedia(GetMediaID()));
            }
            if (MCCShiftStats != null)
            {
                MCCShiftStats.ResetStats();
            }
            if (AgentNow != null)
            {
                AgentNow.ResetStats();
            }
            PreviousOveridingState = AgentStates.Unknown;
        }
        #endregion MCCAgent Specific Methods

        #region Private Methods

        /// <summary>
        /// For 24 hour medias we don't get events to initilize agent day-by-day and start gets handled 
        /// at the first event it comes across which will be MKB or DND set or remove as these events
        /// are process at ice server startup. So we need to login agent if it's not already logged on.
        /// Once that's done we'll update the agent status.
        /// </summary>
        /// <param name="mccRecord"></param>
        private void LogInAgentExplicitly(ALVOTORecord mccRecord)
        {
            // This must run before LogIn, because it returns early once the agent is logged in.
            UpdateStateFor24HourMedia(mccRecord);
            // The login is placed at midnight of the record's day, matching the synthetic MKB and
            // DND start.
            DateTime signonTime = new DateTime(mccRecord.Parser.RecordTime.Year, mccRecord.Parser.RecordTime.Month, mccRecord.Parser.RecordTime.Day, 0, 0, 0);
            this.LogIn(signonTime);
            SetDefaultPresentEverywhere(true);
        }

        private Boolean AgentFoundInYourSiteQueue(Guid qPkey)
        {
            // True if the agent belongs to any agent group that is a member of the queue in the
            // configuration data.
            bool found = false;
            jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow queue = jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_Queue.FindByPkey(qPkey);
            if (queue != null)
            {
                foreach (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueAgentGroupMembersRow agGrMember in queue.GettblConfig_QueueAgentGroupMembersRows())
                {
                    foreach (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupMembersRow agentInGr in jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(agGrMember.FKAgentGroup).GettblConfig_AgentGroupMembersRows())
                    {
                        if (agentInGr.FKAgent == this.PKey)
                        {
                            found = true;
                            break;

                        }
                    }
                    if (found == true)
                    {
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the existing state for the ID, or creates and stores a new one. It never returns
        /// null.
        /// </summary>
        private MCCAgentMsgState GetCreateAgentMsg(String msgID)
        {
            MCCAgentMsgState msg;
            //Create the agent msg if it's not available already
            if (m_Msgs.ContainsKey(msgID) == false)
            {
                msg = new MCCAgentMsgState(this, msgID);
                m_Msgs.Add(msgID, msg);
            }
            else
            {
                msg = m_Msgs[msgID];
            }
            return msg;
        }

        private void AnswerACD(DateTime time, String msgID)
        {
            MCCAgentMsgState stateInfo = GetCreateAgentMsg(msgID);
            // An item first seen mid-conversation has no history. Its state times are set to
            // midnight of the event day and it is seeded as TALK before the answer is applied.
            if (stateInfo != null && stateInfo.CurrentMsgState == AgentStates.Unknown)
            {
                m_Msgs[msgID].SetStateTimes(new DateTime(time.Year, time.Month, time.Day, 0, 0, 0));
                m_Msgs[msgID].UpdateStateFromUnknown(AgentStates.ACD);
                MCCShiftStats.OverridingState = AgentStates.ACD;
            }
            if (stateInfo != null)
            {
                stateInfo.AnswerACD(time);
            }
        }

        private void Hold(DateTime time, String msgID)
        {
            MCCAgentMsgState stateInfo = GetCreateAgentMsg(msgID);
            if (stateInfo != null)
            {
                stateInfo.Hold(time);
            }
        }

        private void RetrieveHold(DateTime time, String msgID)
        {
            MCCAgentMsgState stateInfo = GetCreateAgentMsg(msgID);
            // Same seeding for an item first seen on retrieve: it is treated as held since
            // midnight.
            if (stateInfo != null && stateInfo.CurrentMsgState == AgentStates.Unknown)
            {
                m_Msgs[msgID].SetStateTimes(new DateTime(time.Year, time.Month, time.Day, 0, 0, 0));
                m_Msgs[msgID].UpdateStateFromUnknown(AgentStates.ACDHold);
                MCCShiftStats.OverridingState = AgentStates.ACDHold;
            }
            if (stateInfo != null)
            {
                stateInfo.RetrieveHold(time);
            }
        }

        private void Idle(DateTime time, String msgID)
        {
            MCCAgentMsgState stateInfo = GetCreateAgentMsg(msgID);
            // Same seeding for an item first seen on idle: it is treated as idle since midnight.
            if (stateInfo != null && stateInfo.CurrentMsgState == AgentStates.Unknown)
            {
                m_Msgs[msgID].SetStateTimes(new DateTime(time.Year, time.Month, time.Day, 0, 0, 0));
                m_Msgs[msgID].UpdateStateFromUnknown(AgentStates.Idle);
                MCCShiftStats.OverridingState = AgentStates.Idle;
            }
            if (stateInfo != null)
            {
                stateInfo.Idle(time);
            }
        }

        private void Ringing(DateTime time, String msgID)
        {
            MCCAgentMsgState stateInfo = GetCreateAgentMsg(msgID);
            if (stateInfo != null)
            {
                stateInfo.RingingACD(time);
            }

            // PW-2274 "treat agent returning to service like a transfer"
            ConvMetadata call = this.StatisticManager.CallTracking.GetCall(msgID);
            if (call != null && call.ParkingAgent != null)
            {
                call.ParkingAgent = null;
                call.LoggedOutParkDuration = 0;
                call.LastLoggedOutTime = DateTime.MinValue;
            }
        }

        private void SetMKB(ALVOTORecord record)
        {
            DateTime eventTime = record.Parser.RecordTime;

            MKBCode MKB = record.MakeBusyCode;

            SetMKB(eventTime, MKB);
        }

        public override void RemoveMKB()
        {
            // A snapshot is taken only when MKB was actually on. The statistics calls below still
            // run when it was off.
            if (IsMKB == true)
            {
                this.OnAgentMsgStateChanging();
            }
            IsMKB = false;
            m_MKBStart = DateTime.MinValue;
            StoredCode = null;
            MCCShiftStats.RemoveMKB();
            MKBCode = null;
            FireAgentStateChangeEvent(); // remove when server events are available
        }

        private void SetDND(ALVOTORecord record)
        {
            DateTime eventTime = record.Parser.RecordTime;

            DNDCode dndCode = record.DNDCode;

            SetDND(eventTime, dndCode);
        }

        public override void SetDND(DateTime time, DNDCode code)
        {
            // A new code while DND is already on is a code change. The old DND is closed and a new
            // one opened.
            bool blnCausedWrapup = IsDND && (code != m_DNDCode);

            // No snapshot is taken when the same DND is set again while it is already on.
            if (IsDND == false || blnCausedWrapup == true)
            {
                OnAgentMsgStateChanging();
            }
            if (blnCausedWrapup == true)
            {
                RemoveDND();
                OnAgentMsgStateChanging();
                m_DNDCode = code;
            }
            else
            {
                m_DNDCode = code;
            }
            m_IsDND = true;
            m_DNDStart = time;

            // The flag tells shift stats whether a previous DND period was closed by this change.
            this.MCCShiftStats.SetDND(blnCausedWrapup);
            m_DNDCode = code;
            FireAgentStateChangeEvent(); // remove when server events are available
        }

        public override void RemoveDND()
        {
            if (IsDND == true)
            {
                OnAgentMsgStateChanging();
            }
            m_IsDND = false;
            m_DNDStart = DateTime.MinValue;

            this.MCCShiftStats.RemoveDND();
            FireAgentStateChangeEvent(); // remove when server events are available
        }

        private void SetWorkTimer(ALVOTORecord record)
        {
            SpecificWorktimerMessageIdForEvent = record.Parser.MessageID;
            // A repeated set for an open timer ID adds no new entry. The shift and AgentNow
            // counters below are still credited.
            if (m_workTimerInstances.ContainsKey(SpecificWorktimerMessageIdForEvent) == false)
            {
                this.OnAgentMsgStateChanging();
                m_workTimerInstances.Add(SpecificWorktimerMessageIdForEvent, MediaServer.ACDTime);
                if (Logger.ShouldLog(Level.VERBOSE3))
                {
                    Logger.Log(Level.VERBOSE3, "Set Worktimer - MCC Agent:{0}; Worktimer Count: {1}; Specific Worktimer:{2}",
                        this.PKey.ToString(),
                        m_workTimerInstances.Count,
                        this.SpecificWorktimerMessageIdForEvent);
                }
            }
            MCCShiftStats.SetWorkTimer();
            AgentNow.IncrementWorkTimerCount();
            FireAgentStateChangeEvent(); // remove when server events are available
            SpecificWorktimerMessageIdForEvent = String.Empty;
        }

        private void CancelWorkTimer(ALVOTORecord record)
        {
            SpecificWorktimerMessageIdForEvent = record.Parser.MessageID;
            // An empty message ID cancels every open timer. A known ID cancels only its own timer.
            // An unknown ID changes nothing here, but the counters below are still decremented.
            if ((SpecificWorktimerMessageIdForEvent == string.Empty) || (m_workTimerInstances.ContainsKey(SpecificWorktimerMessageIdForEvent) == true))
            {
                this.OnAgentMsgStateChanging();
                if (SpecificWorktimerMessageIdForEvent == string.Empty)
                {
                    SpecificWorktimerMessageIdForEvent = "*";
                    m_workTimerInstances.Clear();
                    AgentNow.ClearWorkTimerCount();
                }
                else
                {
                    m_workTimerInstances.Remove(SpecificWorktimerMessageIdForEvent);
                }
               
                if (Logger.ShouldLog(Level.VERBOSE3))
                {
                    Logger.Log(Level.VERBOSE3, "Cancel Worktimer - MCC Agent:{0}; Worktimer Count: {1}; Specific Worktimer:{2}",
                        this.PKey.ToString(),
                        m_workTimerInstances.Count,
                        this.SpecificWorktimerMessageIdForEvent);
                }
            }

            MCCShiftStats.RemoveWorkTimer();
            AgentNow.DecrementWorkTimerCount();
            FireAgentStateChangeEvent(); // remove when server events are available
            SpecificWorktimerMessageIdForEvent = String.Empty;

            // OnAgentMsgStateChanged will reconstitute HasPendingLogout if it needs to be kept TRUE.
            if (this.HasPendingLogout)
            {
                // check for pending messages that haven't completed
                if (Inbox.Items.Where(c => c.State == jaltaRen.Interfaces.InboxItemState.SystemActive || c.State == jaltaRen.Interfaces.InboxItemState.Supervisor).Any())
                {
                    Logger.Log(Level.INFORMATION, "Not handling pending logout for MCCAgent [{0}] because there are unhandled multimedia items.", this.ID);
                }
                else
                {
                    Logger.Log(Level.VBS1, "Handling pending logout for {0}", this);
                    LogOut(record.Parser.RecordTime);
                }
            }
        }

        private void LogIn(DateTime time)
        {
            // An agent already logged in but without a current shift gets a shift started. Nothing
            // else changes.
            if (this.LoggedIn == true)
            {
                if (MCCShiftStats.CurrentShift == null)
                {
                    MCCShiftStats.Login(time);
                }
                return;
            }

            OnAgentMsgStateChanging();
            this.LoggedIn = true;
            this.HasPendingLogout = false;
            this.LoggedInLoggedOutTime = time;
            (this.MediaServer as MCCMediaServer).LoggedInMCCAgents.Add(this.PKey, this);

            MCCShiftStats.Login(time);
            SetDefaultPresentEverywhere(true);
            Employee employee = GetAssocEmployee();
            if (employee != null)
            {
                employee.Login(time);
            }
            FireAgentStateChangeEvent(); // remove when server events are available

            // Open items restart their state timing at login. Items parked at logout get the
            // logged-out gap added, e.g. logout 09:00 and login 09:15 add 900 s. Fractions of a second
            // are truncated.
            foreach (var item in this.Inbox.Items)
            {
                var msgState = this.GetMsgState(item.MessageID);
                if (msgState != null)
                {
                    msgState.SetStateTimes(time);
                }

                // so, time to track time!
                ConvMetadata call = this.StatisticManager.CallTracking.GetCall(item.MessageID);
                if (call != null && call.LastLoggedOutTime != DateTime.MinValue)
                {
                    call.LoggedOutParkDuration += (int)(time - call.LastLoggedOutTime).TotalSeconds;
                }
            }
        }

        private void CreditAccountCode(ALVOTORecord record)
        {
            if (record.AccountCode != null)
            {
                this.DeviceByDeviceMgr.Credit(record.AccountCode, record);
            }
        }

        public override void SetMKB(DateTime time, MKBCode mkbCode)
        {
            // These flags are computed before MKBCode is replaced. They describe the change from
            // the old code to the new one.
            bool blnCausedWrapup = IsMKB && (mkbCode != MKBCode);
            bool isSameMKBButPOP = IsMKB && (mkbCode == MKBCode);
            bool isOverload = IsMKB && MKBCode.IsOverloadedCode;

            if (IsMKB == false || blnCausedWrapup == true)
            {
                OnAgentMsgStateChanging();
            }

            // A code stored earlier with its own set time keeps that earlier start instead of the
            // event time.
            if (StoredCode != null && StoredCode.ID == mkbCode.ID && StoredCodeSetTime != DateTime.MinValue)
            {
                time = StoredCodeSetTime;
            }

            // A different code while MKB is on closes the old period and then opens a new one.
            if (blnCausedWrapup == true)
            {
                RemoveMKB();
                OnAgentMsgStateChanging();
                MKBCode = mkbCode;
            }
            else
            {
                //just update MKB code in case it was changed. This could be if an overload command happened while an agent is in MKB
                MKBCode = mkbCode;
            }
            IsMKB = true;
            m_MKBStart = time;

            // Shift stats start a new MKB count when MKB was off, or when the old code was an
            // overload code. They do not when the same code is set again. Example: MKB off and
            // code A set gives true. A set again while A is on gives false.
            MCCShiftStats.SetMKB(((!blnCausedWrapup || isOverload) && !isSameMKBButPOP));

            MKBCode = mkbCode;
            FireAgentStateChangeEvent(); // remove when server events are available
        }

        #endregion Private Methods
    }
}

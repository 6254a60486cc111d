/*
 * Wraps one parsed ALVOTO event from one media server and answers, device by device, whether that
 * event should credit the device as answered, completed, interflowed, delivered, transferred,
 * held, requeued, abandoned or given an account code. ProcessRecord must run before any Credit
 * method. If the parser reports no error, AnalyzeRecord resolves the parser's agent, queue, agent
 * group, to-device, account, MKB and DND values into device objects through StatisticMgr and
 * caches them. Each Credit method then tests the event kind live on the parser and compares the
 * device it is given with the cached ones. Time-to-answer is counted only inside the queue's daily
 * business hours.
 */
using System;
using System.Collections.Generic;


using jaltaRen.BAL.DataAnalysis.Devices;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
namespace jaltaRen.BAL.DataAnalysis.Engine
{
    public class ALVOTORecord : IRecord
    {
        /// <summary>
        /// Resolves parser values into devices and codes in AnalyzeRecord, GetCreateToDevice,
        /// GetMkBCode and GetDNDCode, scoped by Media.ID or Media.FKSite.
        /// </summary>
        protected StatisticMgr m_DeviceMgr;
        /// <summary>
        /// A fresh Guid per instance, so each record built for an event has its own InstanceID.
        /// </summary>
        readonly Guid guid = Guid.NewGuid();
        readonly MediaServer m_Media;
        public Guid InstanceID { get { return this.guid; } }

        public MediaServer Media { get { return m_Media; } }
        
        public RecordTypes RecordType
        {
            get { return RecordTypes.ALVOTORecord; }
        }

        public ALVOTOParser Parser { get { return this.m_Parser; } }

        private readonly ALVOTOParser m_Parser;
        protected MCCRecordReturnCodes m_LastError;
        /// <summary>
        /// These device fields stay null until AnalyzeRecord runs, and also stay null when the
        /// parser flags a value as invalid or the lookup finds nothing; the Credit methods then
        /// return false for that device type.
        /// </summary>
        private Agent m_Agent;
        private Queue m_Queue;
        private MKBCode m_MkBCode;
        private DNDCode m_dndCode;
        private Device m_ToDevice;
        private AgentGrp m_AgentGroup;
        private AccCode m_AccountCode;
        #region Constructor
        /// <summary>
        /// If Media.ID is not an integer, int.TryParse sets nodeID to 0, and that is the value
        /// SetNodeID receives.
        /// </summary>
        public ALVOTORecord(MediaServer mediaServer, StatisticMgr deviceMgr, ALVOTOParser parser)
        {
            this.m_Media = mediaServer;
            m_DeviceMgr = deviceMgr;
            m_Parser = parser;
            int nodeID = -1;
            int.TryParse(this.m_Media.ID, out nodeID);
            this.m_Parser.SetNodeID(nodeID);
        }
        #endregion

        #region IRecord member functions
        public void ResetRecord()
        {
            
        }

        /// <summary>
        /// Because of the short-circuit, AnalyzeRecord runs only when the parser reports NoError,
        /// so a parse error leaves every cached device null and the call returns false.
        /// </summary>
        public bool ProcessRecord()
        {
            if (this.Parser == null)
                return false;
            Init();

            return ValidateParser() && AnalyzeRecord();
        }

        public bool IsHandledMessage { get { return false; } }

        #region Protected variables
        #region Devices
        public Agent Agent { get { return m_Agent; } }

        public AgentGrp AgentGroup { get { return m_AgentGroup; } }

        public Queue Queue { get { return m_Queue; } }

        public MKBCode MakeBusyCode { get { return m_MkBCode; } }

        public DNDCode DNDCode { get { return m_dndCode; } }

        public Device ToDevice { get { return m_ToDevice; } }

        public AccCode AccountCode { get { return m_AccountCode; } }
        #endregion

        #region Event types
        /// <summary>
        /// An interflow is a queue-cleared event whose case status is InterflowedFrom;
        /// GetTimeToAnsOrToIntfInBusinessHours also uses this to choose its end time.
        /// </summary>
        public bool IsInterflowed { get { return Parser.IsQueueClearedEvent && Parser.CaseHandledStatus == MCCHandledStatus.InterflowedFrom; } }

        public bool IsCompleted { get { return Parser.IsQueueAnsweredEvent; } }

        public bool IsQueueDelivered { get { return Parser.IsQueueDeliveredEvent; } }

        public bool IsUnavailable { get { return Parser.IsQueueClearedEvent && Parser.CaseHandledStatus == MCCHandledStatus.UnAvailableRoutedFrom; } }

        /// <summary>
        /// Covers both directions of a transfer, but only when the parser has a valid to-device.
        /// </summary>
        public bool IsTransferredCall { get { return Parser.IsToDeviceValid && (Parser.CaseHandledStatus == MCCHandledStatus.TransferFrom || Parser.CaseHandledStatus == MCCHandledStatus.TransferTo); } }

        public bool IsAbandonedCall { get { return Parser.IsQueueAnsweredEvent && Parser.CaseHandledStatus == MCCHandledStatus.Abandoned; } }

        /// <summary>
        /// Exact, case-sensitive comparison with the function code string.
        /// </summary>
        public bool IsIdleEvent { get { return (Parser.FunctionCode == "IDLE"); } }

        public bool IsEmailParkEvent { get { return Parser.IsAgentEmailParkEvent; } }
        #endregion

        #region Record event types
        /// <summary>
        /// True for ten event types: agent login and logout, group join and leave, and the set and
        /// remove of DND and MKB for agents, plus DND set and remove for queues.
        /// </summary>
        public bool IsTraceEvent
        {
            get
            {
                return Parser.EventType == CallRecordLinking.CallEventDataType.AgentLogin ||
                Parser.EventType == CallRecordLinking.CallEventDataType.AgentLogout ||
                Parser.EventType == CallRecordLinking.CallEventDataType.JoinGroup ||
                Parser.EventType == CallRecordLinking.CallEventDataType.LeaveGroup ||
                Parser.EventType == CallRecordLinking.CallEventDataType.AgtRemDnd ||
                Parser.EventType == CallRecordLinking.CallEventDataType.RemMkb ||
                Parser.EventType == CallRecordLinking.CallEventDataType.AgtSetDnd ||
                Parser.EventType == CallRecordLinking.CallEventDataType.SetMkb ||
                Parser.EventType == CallRecordLinking.CallEventDataType.QueueSetDnd ||
                Parser.EventType == CallRecordLinking.CallEventDataType.QueueRemDnd;
            }
        }
        #endregion


        #endregion

        #region Credit Device
        /// <summary>
        /// Only agent-answer events qualify, and only Agent and Queue devices. pegCount turns true
        /// whenever the matching cached device exists, even if the passed device is a different
        /// one, so callers must check the return value before counting.
        /// </summary>
        public bool CreditAnswered(Device device, ref bool pegCount)
        {
            bool findResult = false;
            pegCount = false;

            if (!Parser.IsAgentAnswerEvent)
            {
                return findResult;
            }

            switch (device.Type)
            {
                case DeviceTypes.Agent:
                    if (this.Agent != null)
                    {
                        findResult = (device == this.Agent);
                        pegCount = true;
                    }
                    break;

                case DeviceTypes.Queue:
                    if (this.Queue != null)
                    {
                        findResult = (device == this.Queue);
                        pegCount = true;
                    }
                    break;
            }
            return findResult;
        }
        /// <summary>
        /// May return false when condition is met. This happens when the caller
        /// has prevously attempted the device is already in the proper group.
        /// This works well in a supervisor / teamstats scenario because the
        /// entire set of call phases and credits go to the group and not the
        /// person. If the agent is credited for the same there would be data out 
        /// of sync
        /// </summary>
        /// <param name="device"></param>
        /// <param name="pegCount"></param>
        /// <param name="duration"></param>
        /// <returns></returns>
        public bool CreditComplete(Device device, ref bool pegCount, ref int duration, ref int timeToAns)
        {
            bool findResult = false;
            pegCount = false;
            duration = 0;
            timeToAns = 0;

            // With this global setting on, spam-answered items are removed from completed stats on
            // every node type.
            bool subtractJunkEmail = Statistics.GlobalStats.StatisticGlobal.Settings.SubtractJunkEmailStatsFromCompletedStats;

            // Example: on an MCCWebChat node a NonAcdDelivered item never counts as completed,
            // while on other node types only Answered_No_Reply_Spam with the setting on is
            // excluded, besides the three statuses that are always excluded.
            if ((Parser.CaseHandledStatus == MCCHandledStatus.Abandoned) ||
                (Parser.CaseHandledStatus == MCCHandledStatus.TransferFrom_BySystem) ||
                (Parser.CaseHandledStatus == MCCHandledStatus.RoutingFailure)  ||
                ((Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam) && subtractJunkEmail) ||
                ((Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam || Parser.CaseHandledStatus == MCCHandledStatus.NonAcdDelivered) && Media.NodeType == jaltaRen.BAL.NodeTypes.MCCWebChat))
                return false;

            // Chat abandons are credited by CreditAbandonned instead, so they are kept out of
            // completed here.
            if (CheckForAbandonChat())
                return false;
            if (Parser.IsQueueAnsweredEvent && device != null)
            {
                switch (device.Type)
                {
                    case DeviceTypes.Agent:
                        if (this.Agent != null)
                        {
                            findResult = (device == this.Agent);
                            pegCount = true;
                        }
                        break;

                    case DeviceTypes.Queue:
                        if (this.Queue != null)
                        {
                            findResult = (device == this.Queue);
                            pegCount = true;
                        }
                        break;
                }
            }

            // Duration and time-to-answer are filled only on a match; otherwise they stay 0 as set
            // on entry.
            if (findResult)
            {
                duration = Parser.MessageDurationTotalSecs;
                timeToAns = this.GetTimeToAnsOrToIntfInBusinessHours();
            }

            return findResult;
        }
        /// <summary>
        /// Returns true only for MCCWebChat nodes: either a QACDCLEARED event with case status
        /// Abandoned, or a QCOMPLETE event whose case status is spam, NonAcdDelivered or Abandoned.
        /// </summary>
        public bool CheckForAbandonChat()
        {
            bool isAbdunded = false;
            if (Media.NodeType == jaltaRen.BAL.NodeTypes.MCCWebChat)
            {

                if (Parser.FunctionCode == "QACDCLEARED" && Parser.CaseHandledStatus == MCCHandledStatus.Abandoned)
                {
                    isAbdunded = true;
                }
                else if (Parser.FunctionCode == "QCOMPLETE")
                {
                    if (Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam || Parser.CaseHandledStatus == MCCHandledStatus.NonAcdDelivered  ||
                        Parser.CaseHandledStatus == MCCHandledStatus.Abandoned)
                        isAbdunded = true;
                   
                }
            }
            return isAbdunded;
        }
        /// <summary>
        /// Credits only the record's own queue, and only on interflow events. Duration and
        /// time-to-answer are filled on a match, where time-to-answer runs up to the record time.
        /// </summary>
        public bool CreditInterflowed(Device device, ref bool pegCount, ref int duration, ref int timeToAns)
        {
            bool findResult = false;
            pegCount = false;
            duration = 0;

            if (IsInterflowed)
            {
                if (device.Type == DeviceTypes.Queue)
                {
                    findResult = (device == this.Queue);
                    pegCount = true;
                }
            }

            if (findResult)
            {
                duration = Parser.MessageDurationTotalSecs;
                timeToAns = this.GetTimeToAnsOrToIntfInBusinessHours();
            }

            return findResult;
        }

        /// <summary>
        /// Queue-only check with no count or duration outputs; an agent device always returns
        /// false.
        /// </summary>
        public bool CreditUnavailable(Device device)
        {
            bool findResult = false;

            if (IsUnavailable)
            {
                if (device.Type == DeviceTypes.Queue)
                {
                    findResult = (device == Queue);
                }
            }

            return findResult;
        }

        /// <summary>
        /// Filters on MsgHandledStatus rather than CaseHandledStatus: queue-delivered events are
        /// credited except for forced forwards, agent requeues, system transfers and
        /// synchronization deliveries.
        /// </summary>
        public bool CreditDelivered(Device device)
        {
            bool findResult = false;
            if (Parser.IsQueueDeliveredEvent && 
                MCCHandledStatus.Ringing_Agent_ForceForward != Parser.MsgHandledStatus &&
                MCCHandledStatus.Ringing_Agent_ReQueued != Parser.MsgHandledStatus &&
                MCCHandledStatus.Ringing_System_ForceForward != Parser.MsgHandledStatus &&
                MCCHandledStatus.TransferFrom_BySystem != Parser.MsgHandledStatus &&
                MCCHandledStatus.Synchronization != Parser.MsgHandledStatus)
            {
                if (device.Type == DeviceTypes.Queue)
                {
                    findResult = (device == Queue);
                }
            }
            return findResult;
        }

        /// <summary>
        /// The receiving side of a transfer. An agent must be the resolved ToDevice, while a queue
        /// must be the record's own Queue with case status TransferTo; the queue branch does not
        /// require a valid to-device.
        /// </summary>
        public bool CreditTransferredIn(Device device)
        {
            bool findResult = false;
            switch (device.Type)
            {
                case DeviceTypes.Agent:
                    findResult = this.IsTransferredCall && (device == ToDevice);
                    break;
                case DeviceTypes.Queue:
                    findResult = (Parser.CaseHandledStatus == MCCHandledStatus.TransferTo) && (device == this.Queue);
                    break;
            }
            return findResult;
        }
        /// <summary>
        /// The sending side of a transfer: the record's own Agent or Queue, for either transfer
        /// direction.
        /// </summary>
        public bool CreditTransferredFrom(Device device)
        {
            bool findResult = false;
            if (IsTransferredCall)
            {
                switch (device.Type)
                {
                    case DeviceTypes.Agent:
                        findResult = (device == this.Agent);
                        break;
                    case DeviceTypes.Queue:
                        findResult = (device == this.Queue);
                        break;
                }
            }
            return findResult;
        }
        /// <summary>
        /// Agents only, on HOLDRETRIEVE events. pegCount is true for any agent device, so the
        /// return value decides whether this agent is the one credited.
        /// </summary>
        public bool CreditHold(Device device, ref bool pegCount)
        {
            bool findResult = false;
            pegCount = false;
            if (Parser.FunctionCode == "HOLDRETRIEVE" &&
                device.Type == DeviceTypes.Agent)
            {
                findResult = (device == Agent);
                pegCount = true;
            }
            return findResult;
        }
        /// <summary>
        /// Two cases count as a requeue: an agent requeue event not handled by System, or a
        /// queue-answered event where the system transferred the item to a queue and the parser's
        /// Queue equals its ToDevice, meaning it went back to the same queue.
        /// </summary>
        public bool CreditRequeued(Device device, ref bool pegCount)
        {
            bool findResult = false;
            pegCount = false;

            if ((Parser.IsAgentRequeueEvent && Parser.MsgHandledStatus != MCCHandledStatus.System) ||
                (Parser.IsQueueAnsweredEvent && Parser.CaseHandledStatus == MCCHandledStatus.TransferFrom_BySystem 
                && Parser.ToDeviceType == DeviceTypes.Queue && Parser.Queue == Parser.ToDevice))
            {
                switch (device.Type)
                {
                    case DeviceTypes.Agent:
                        findResult = (device == Agent);
                        pegCount = true;
                        break;
                    case DeviceTypes.Queue:
                        findResult = (device == Queue);
                        pegCount = true;
                        break;
                }
            }

            return findResult;
        }



        /// <summary>
        /// For web chat abandons found by CheckForAbandonChat, duration is the number of seconds
        /// from the queued time to the record time, or from the answered time when no queued time
        /// is set. Example: queued 10:00:00 and recorded 10:02:30 gives 150. With neither time set
        /// it stays 0.
        /// </summary>
        public bool CreditAbandonned(Device device, ref bool pegCount, ref int duration)
        {
            bool findResult = false;
            pegCount = false;
            duration = 0;
            int enteredQLessAnsweredDur = 0;
            bool isEnteredQLessAnsweredDurValid = false;
            if (this.CheckForAbandonChat())
            {
                isEnteredQLessAnsweredDurValid = true;
                if (Parser.QueuedAtTime != DateTime.MinValue)
                {
                    enteredQLessAnsweredDur = (int)(Parser.RecordTime - Parser.QueuedAtTime).TotalSeconds;
                }
                else if (Parser.AnsweredTime != DateTime.MinValue)
                {
                    enteredQLessAnsweredDur = (int)(Parser.RecordTime - Parser.AnsweredTime).TotalSeconds;
                }
            }
            // On MCCWebChat nodes IsAbandonedCall is ignored, so chat abandons come only through
            // CheckForAbandonChat.
            if ((IsAbandonedCall && !(Media.NodeType==jaltaRen.BAL.NodeTypes.MCCWebChat)) || isEnteredQLessAnsweredDurValid)
            {
                switch (device.Type)
                {
                    case DeviceTypes.Agent:
                        findResult = (device == Agent);
                        pegCount = true;
                        break;
                    case DeviceTypes.Queue:
                        findResult = (device == this.Queue);
                        pegCount = true;
                        break;
                }
            }

            if (findResult)
            {
                duration = Parser.MessageDurationTotalSecs;
                
            }
            // The chat duration replaces the parser's message duration, and it is assigned whether
            // or not the device matched.
            if (isEnteredQLessAnsweredDurValid)
            {
                duration = enteredQLessAnsweredDur;
            }
            return findResult;
        }

        /// <summary>
        /// Account-code-set events with a non-null code credit the record's Agent or Queue. When
        /// the code start time is valid, duration is the number of seconds from AccountCodeStart to
        /// RecordTime.
        /// </summary>
        public bool CreditAccountCode(Device device, ref bool pegCount, ref int duration)
        {
            bool findResult = false;
            pegCount = false;
            duration = 0;
            if (Parser.IsAgentSetAccountCodeEvent
                && Parser.AccountCode != null)
            {
                switch (device.Type)
                {
                    case DeviceTypes.Agent:
                        findResult = (device == Agent);
                        pegCount = true;
                        break;

                    case DeviceTypes.Queue:
                        findResult = (device == Queue);
                        pegCount = true;
                        break;
                }
            }

            if (findResult && IsAccountCodeStartValid())
            {
                duration = (int)(Parser.RecordTime - Parser.AccountCodeStart).TotalSeconds;
            }
            return findResult;
        }

        /// <summary>
        /// A start time in the year 1899 counts as unset, so CreditAccountCode leaves its duration
        /// at 0.
        /// </summary>
        private bool IsAccountCodeStartValid()
        {
            return !(Parser.AccountCodeStart.Year == 1899);
        }
        #region Not Supported at this time
        /// <summary>
        /// Always false; pegCount and duration are not touched.
        /// </summary>
        public bool CreditSetMKB(Device device, ref bool pegCount, ref int duration)
        {
            return false;
        }
        #endregion
        #endregion

        #endregion
        #region Protected Functions
        private void Init()
        {
        }

        private bool ValidateParser()
        {
            return (m_Parser.LastError == ALVOTOParserErrors.NoError);
        }

        /// <summary>
        /// Each lookup runs only when the parser flags that value as valid. Agents are looked up by
        /// reporting DN and queues and groups by Media.ID, while account, MKB and DND codes are
        /// scoped to Media.FKSite. GetMkBCode and GetDNDCode store their results in fields, so
        /// their return values are not needed here. This always returns true.
        /// </summary>
        private bool AnalyzeRecord()
        {
            if (Parser.IsAgentValid)
            {
                m_Agent = m_DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.Agent);
            }

            if (Parser.IsQueueValid)
            {
                m_Queue = m_DeviceMgr.GetQueue(Media.ID, Parser.Queue);
            }

            if (Parser.IsAgentGroupValid)
            {
                m_AgentGroup = m_DeviceMgr.GetAgentGrp(Media.ID, Parser.AgentGroup);
            }

            if (Parser.IsToDeviceValid)
            {
                m_ToDevice = this.GetCreateToDevice();
            }

            if (Parser.IsAccountCodeValid)
            {
                m_AccountCode = this.m_DeviceMgr.GetAccCode(Parser.AccountCode, Media.FKSite);
            }

            this.GetMkBCode();
            this.GetDNDCode();

            return true;
        }

        /// <summary>
        /// Only Agent and Queue to-device types resolve; any other type gives null.
        /// </summary>
        private Device GetCreateToDevice()
        {
            Device findResult = null;
            if (Parser.IsToDeviceValid)
            {
                switch (Parser.ToDeviceType)
                {
                    case DeviceTypes.Agent:
                        findResult = m_DeviceMgr.GetAgentByReportingDN(Media.ID, Parser.ToDevice);
                        break;
                    case DeviceTypes.Queue:
                        findResult = m_DeviceMgr.GetQueue(Media.ID, Parser.ToDevice);
                        break;
                }
            }
            return findResult;
        }

        /// <summary>
        /// A code that parses as a Guid is looked up by primary key, and the as cast yields null if
        /// that key belongs to another device type. Otherwise the code is looked up by value within
        /// the site. A set-make-busy event that still has no code falls back to the site's "0"
        /// code.
        /// </summary>
        private MKBCode GetMkBCode()
        {
            if (Parser.IsMakeBusyCodeValid)
            {
                Guid guID;
                if (Guid.TryParse(Parser.MakeBusyCode, out guID))
                {
                    // This can pass MKB.MkbGuid = "1E0E3A75-2C4B-FAA9-3B55-D9BACEDA62B7"
                    m_MkBCode = (m_DeviceMgr.GetDeviceByPkey(guID) as MKBCode);
                }
                else
                {
                    m_MkBCode = m_DeviceMgr.GetMKBCode(Parser.MakeBusyCode, Media.FKSite);
                }
            }

            if (Parser.IsAgentSetMakeBusyEvent &&
                this.m_MkBCode == null)
            {
                // Default to MKB ID 0
                this.m_MkBCode = m_DeviceMgr.GetMKBCode("0", Media.FKSite);
            }
            return this.m_MkBCode;
        }

        /// <summary>
        /// Follows the same order as GetMkBCode: primary key when the value parses as a Guid,
        /// otherwise lookup by value within the site, then the "1" fallback only on agent set-DND
        /// events.
        /// </summary>
        private DNDCode GetDNDCode()
        {
            if (Parser.IsDNDCodeValid)
            {
                Guid guID;
                if (Guid.TryParse(Parser.DNDCode, out guID))
                {
                    this.m_dndCode = (m_DeviceMgr.GetDeviceByPkey(guID) as DNDCode);
                }
                else
                {
                    this.m_dndCode = m_DeviceMgr.GetDNDCode(Parser.DNDCode, Media.FKSite);
                }
            }

            if (Parser.IsAgentSetDNDEvent &&
                this.m_dndCode == null)
            {
                // Default to DND ID 1
                this.m_dndCode = m_DeviceMgr.GetDNDCode("1", Media.FKSite);
            }

            return this.m_dndCode;
        }

        /// <summary>
        /// Counts the seconds between queueing and answering, or the record time for an interflow,
        /// that fall inside the queue's daily start and end window. Returns 0 when there is no
        /// queue, no queued time, or the queued time is after the end time.
        /// </summary>
        private int GetTimeToAnsOrToIntfInBusinessHours()
        {
            Queue queue = this.Queue;
            if (queue == null)
            {
                return 0;
            }

            DateTime dtQueued = Parser.QueuedAtTime;
            DateTime dtAnse = DateTime.MinValue;

            if (this.IsInterflowed)
            {
                dtAnse = Parser.RecordTime;
            }
            else
            {
                dtAnse = Parser.AnsweredTime;
            }

            if (dtQueued == DateTime.MinValue)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARN,
                        "GetTimeToAnsOrToIntfInBusinessHours() - dtQueued == DateTime.MinValue for MessageID [{0}]", Parser.MessageID);
                return 0;
            }

            if (dtQueued > dtAnse)
            {
                return 0; // Paranoia
            }

            // Same-day case, with a window of 08:00 to 17:00. Queued 07:30 and answered 08:10
            // clamps the start to 08:00 and gives 600. Queued 17:30 gives 0.
            if ( dtQueued.Date == dtAnse.Date )
            {
                DateTime dt_Start = dtQueued.Date + queue.GetStartTimeForDay(dtQueued.Date);
                DateTime dt_End = dtQueued.Date + queue.GetEndTimeForDay(dtQueued.Date);
                if ((dtAnse <= dt_Start) || (dtQueued >= dt_End))
                {
                    return 0;
                }

                if (dtQueued < dt_Start)
                {
                    dtQueued = dt_Start;
                }

                if (dtAnse > dt_End)
                {
                    dtAnse = dt_End;
                }

                return System.Math.Max(0, Convert.ToInt32((dtAnse - dtQueued).TotalSeconds));
            }

            /*******
             * Calculations based on business hours MUST always end at
             * the end of the businessday boundary. Otherwise, data from 
             * the following day(s) will be detected by the method below.
             ******/

            TimeSpan duration = TimeSpan.FromSeconds(0);
            // First day: from the later of the queued time and the day's start, up to the day's
            // end. A queued time after the end adds nothing.
            DateTime dt_Start1 = dtQueued.Date + queue.GetStartTimeForDay(dtQueued.Date);
            DateTime dt_End1 = dtQueued.Date + queue.GetEndTimeForDay(dtQueued.Date);
            if (dtQueued < dt_End1)
            {
                if (dtQueued < dt_Start1)
                {
                    dtQueued = dt_Start1;
                }

                duration = dt_End1 - dtQueued;
            }

            // Last day: from the day's start up to the earlier of the answer time and the day's
            // end. An answer before the start adds nothing.
            DateTime dt_Start2 = dtAnse.Date + queue.GetStartTimeForDay(dtAnse.Date);
            DateTime dt_End2 = dtAnse.Date + queue.GetEndTimeForDay(dtAnse.Date);
            if (dtAnse > dt_Start2)
            {
                if (dtAnse > dt_End2)
                {
                    dtAnse = dt_End2;
                }

                    duration += dtAnse - dt_Start2;
            }

            // Counts only the days strictly between the two dates. Example: queued Monday 16:00
            // and answered Wednesday 09:00, with an 08:00 to 17:00 window each day, gives 3600 +
            // 3600 + 32400 for Tuesday = 39600. For consecutive days the loop never runs.
            int daysDiff = ((TimeSpan)(dtAnse.Date - dtQueued.Date)).Days - 1;
            DateTime dtTemp = dtQueued.Date;
            while (daysDiff-- > 0)
            {
                dtTemp = dtTemp.AddDays(1);
                TimeSpan businessDayDuration = queue.GetEndTimeForDay(dtTemp) - queue.GetStartTimeForDay(dtTemp);
                duration += businessDayDuration;
            }

            return System.Math.Max(0, Convert.ToInt32(duration.TotalSeconds));
        }
        #endregion
    }
}

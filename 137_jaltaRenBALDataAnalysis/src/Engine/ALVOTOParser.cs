/*
 * Turns one comma-separated event record from a contact-center server log into typed fields and
 * exposes them through read-only properties. Parse resets the record text, splits it on commas,
 * and checks the header prefix and the fixed date separators in ValidateRecord. ExtractHeaderInfo
 * then reads the sequence number, timestamp and function code, and ExtractTypeBasedInfo dispatches
 * on the function code to one extractor, which copies fields at fixed indexes into member fields.
 * Extractors report failure only by setting m_LastError, and Parse turns that, or any exception,
 * into its return value. Init clears only the record text, so a field that a record type does not
 * write keeps what an earlier Parse stored.
 */
using System;
using System.Text.RegularExpressions;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// One instance is reused record after record: call Parse, then read the properties. CompareTo
    /// orders parsed records by time of day, and Clone gives a fresh parser with the same header
    /// but none of the parsed state.
    /// </summary>
    public class ALVOTOParser : IParser, IComparable, ICloneable
    {
		#region File Format

		// Header Info.
		// Sequence number . Date . Function Code

		#endregion

		#region Constants

		public const string DATE_REGEX = @"(?<Year>\d{4})/(?<Month>\d{2})/(?<Day>\d{2})\s{1}(?<Hour>\d{2}):(?<Minute>\d{2}):(?<Second>\d{2})";

		/// <summary>
		/// Separator for Split in Parse; a comma inside a field therefore shifts every later index,
		/// which is why ExtractMessageDetails cuts its payload from the raw record instead.
		/// </summary>
		public const char RECORD_SPLIT_VALUE = ',';

		/// <summary>
		/// Function codes are compared with == against field 3 exactly as split, so matching is
		/// ordinal and case-sensitive and a stray space makes a code unknown.
		/// </summary>
		public const string PFMCCEVT_SERVER_START = "SERVERSTART";
		public const string PFMCCEVT_SERVER_STOP = "SERVERSTOP";
		public const string PFMCCEVT_SERVER_INFO = "INFORMATION";
		public const string PFMCCEVT_SERVER_SYS_DATE_CHANGE = "SYSDATECHANGE";
		public const string PFMCCEVT_DATETIME_UPDATE = "DATETIME";

		public const string PFMCCEVT_ALARM_STATUS = "ALARMSTATUS";

		/// <summary>
		/// Queue codes; IsQueueEvent tests all six, and for these ExtractHeaderInfo stores field 4
		/// as the queue.
		/// </summary>
		public const string PFMCCEVT_QUEUE_DELIVERED = "QACDDELIVERED";
		public const string PFMCCEVT_QUEUE_CLEARED = "QACDCLEARED";
		public const string PFMCCEVT_QUEUE_MSG_WTG = "QSTATUS";
		public const string PFMCCEVT_QUEUE_ANSWERED = "QCOMPLETE";
		public const string PFMCCEVT_QUEUE_SETDND = "QSETDND";
		public const string PFMCCEVT_QUEUE_REMDND = "QREMDND";

		/// <summary>
		/// Agent codes; IsAgentEvent includes these, and for them ExtractHeaderInfo stores field 4
		/// as the agent.
		/// </summary>
		public const string PFMCCEVT_AGT_LOGIN = "LOGIN";
		public const string PFMCCEVT_AGT_LOGOUT = "LOGOUT";
		public const string PFMCCEVT_AGT_IDLE = "IDLE";
		public const string PFMCCEVT_AGT_SETMB = "SETMKBSY";
		public const string PFMCCEVT_AGT_REMMB = "REMMKBSY";
		public const string PFMCCEVT_AGT_SETDND = "SETDND";
		public const string PFMCCEVT_AGT_REMDND = "REMDND";
		public const string PFMCCEVT_AGT_SETWT = "SETWT";
		public const string PFMCCEVT_AGT_REMWT = "REMWT";
		public const string PFMCCEVT_AGT_RINGACD = "RINGACD";
		public const string PFMCCEVT_AGT_ANSACD = "ANSACD";
		public const string PFMCCEVT_AGT_HOLDACD = "HOLDACD";
		public const string PFMCCEVT_AGT_HOLDRETRIEVE = "HOLDRETRIEVE";
		public const string PFMCCEVT_AGT_SETACCTCODE = "SETACCODE";
		public const string PFMCCEVT_AGT_REQUEUEACD = "REQUEUEACD";

		/// <summary>
		/// The six refresh codes tested by IsServerRefreshEvent; only the agent login, logout and
		/// message-status ones have an extractor, the rest carry no extra fields.
		/// </summary>
		public const string PFMCCEVT_SERVER_REFRESH_START = "REFRESHSTART";
		public const string PFMCCEVT_SERVER_REFRESH_END = "REFRESHEND";
		public const string PFMCCEVT_SERVER_REFRESH_AGENT_LOGIN = "AGENT_LOGINSTATUS";
		public const string PFMCCEVT_SERVER_REFRESH_AGENT_LOGOUT = "AGENT_LOGGEDOUT_STATUS";
		public const string PFMCCEVT_SERVER_REFRESH_AGENT_MSGSTATUS = "AGENT_MSGSTATUS";
		public const string PFMCCEVT_SERVER_REFRESH_QUEUE_DELIVERED = "QUEUE_MSGSTATUS";

		/// <summary>
		/// The force-forward and declined codes join REQUEUEACD in IsAgentRequeueEvent and share
		/// ExtractAgentRequeueInfo; CLIENTMSGDETAIL is neither an agent nor a queue event, so field
		/// 4 is read only by ExtractMessageDetails.
		/// </summary>
		public const string PFMCCEVT_AGT_FORCE_FORWARD_ACD = "AGTFORCEFWDACD";
		public const string PFMCCEVT_SYSTEM_FORCE_FORWARD_ACD = "SYSFORCEFWDACD";
		public const string PFMCCEVT_AGT_CONVERSATION_RESPONSE = "AGENTRESPONSE";
		public const string PFMCCEVT_AGT_CONVERSATION_CUSTOMER_RESPONSE = "CUSTOMERRESPONSE";
		public const string PFMCCEVT_AGT_LEAVE_GROUP = "LEAVEGRP";
		public const string PFMCCEVT_AGT_JOIN_GROUP = "JOINGRP";
		public const string PFMCCEVT_AGT_DECLINED = "AGTDECLINED";
		public const string PFMCCEVT_ADD_CLIENT_MSG_DETAIL = "CLIENTMSGDETAIL";
		public const string PFMCCEVT_AGT_EMAIL_PARK = "EMAILPARK";
		public const string PFMCCEVT_AGT_PARK_REFRESH = "PARKREFRESH";
		

		#endregion


		#region Member Variables

		/// <summary>
		/// Expected record prefix, fixed by the constructor; ValidateRecord requires every record
		/// to start with it and ParserType maps it to a parser type.
		/// </summary>
		private string m_Header;

		private string m_Record;
		/// <summary>
		/// Fields of the current record, rebuilt by each Parse; every extractor indexes into this
		/// array after checking its length.
		/// </summary>
		private string[] m_SplitRecord;

		/// <summary>
		/// Date and time parts of field 2, filled by ExtractHeaderInfo and used by the
		/// RecordGeneratedTime properties and m_recordTime.
		/// </summary>
		protected int m_Year;
		protected int m_Month;
		protected int m_Day;

		protected int m_Hours;
		protected int m_Minutes;
		protected int m_Seconds;

		/// <summary>
		/// Outcome of the last Parse; Parse sets NoError first, so extractors only write it to
		/// report a failure.
		/// </summary>
		protected ALVOTOParserErrors m_LastError;

		/// <summary>
		/// Timestamp of the record from field 2; ExtractQueueMessageWaiting also uses it as the
		/// reference time for the longest-wait span.
		/// </summary>
		protected DateTime m_recordTime = DateTime.MinValue;
        protected string m_FunctionCode;
		protected int m_SeqNum = 0;
        private string m_CausingName;
        private string m_CausingIP;

		// These are for the Agent events.....
		private string m_MsgID;
		private string m_MkBCode;
		private string m_dndCode;
		private string m_Agent;
        
        // and this is for the Queue event.
        private string m_Queue;

		// These are used by both the agent and queue events...
		private string m_CallerID;
		private string m_CaseID;

        // Used by the "event" and "refresh" messages...
		private MCCAgentState m_AgentStateOnMsg;

		/// <summary>
		/// Set only from field 5 of a SETACCODE record.
		/// </summary>
		private DateTime m_AccountCodeStart = System.DateTime.MinValue;
		private string m_AccountCode;

		private DateTime m_MsgStart = System.DateTime.MinValue;
		private DateTime m_HoldStart = DateTime.MinValue;
        private DateTime m_LoginTime = System.DateTime.MinValue;
		private DateTime m_MkBStart = System.DateTime.MinValue;
		private DateTime m_LogoutTime = DateTime.MinValue;
		private DateTime m_QueuedAtTime = DateTime.MinValue;
		/// <summary>
		/// Written only by QACDDELIVERED records with at least 21 fields; while it is MinValue,
		/// OriginalOfferedTime returns the queued time.
		/// </summary>
		private DateTime m_OriginalOfferedTime = DateTime.MinValue;
		private MCCHandledStatus m_CaseHandledStatus;
        private string m_LastAgent;
        private MCCHandledStatus m_MsgHandledStatus;
        private DeviceTypes m_LastHandledDevice;
		private string m_LastID;

        private string m_QueueDialable;
        private DeviceTypes m_ToDeviceType;
		private string m_ToDevice;

        /// <summary>
        /// Queue statistics from a QSTATUS record; m_LongestWaiting is in seconds.
        /// </summary>
        private int m_MessagesWaiting = 0;
        private int m_AgentsAvailable = 0;
        private int m_LongestWaiting = 0;
        private bool m_IsQueueDND = false;

		private DateTime m_AnsweredTime = DateTime.MinValue;

		private string m_AgentGroup;

		/// <summary>
		/// Set only by RINGACD records with at least 10 fields; int.TryParse leaves 0 when field 9
		/// is not a number.
		/// </summary>
		private int m_AnsBy = 0;

		//The node identifying number as integer
		private int mNodeID = -1;

		#endregion

		#region Properties
        /// <summary>
        /// Filled by ParseGroupList for JOINGRP and LEAVEGRP records; null when the group field is
        /// empty.
        /// </summary>
        public string[] Groups { get; set; }

        /// <summary>
        /// Plain auto-properties that no parsing method here writes; they hold whatever the caller
        /// assigns.
        /// </summary>
        public int DataFileLineNumber { get; set; }
        public DateTime DataFileDate { get; set; }

        /// <summary>
        /// Derived from the header string, not from the record; any header other than the four
        /// listed makes the getter throw, so a parser built with another header must not have this
        /// read.
        /// </summary>
        public ParserTypes ParserType
        {
			get
			{
				if (m_Header == "PFEM1")
				{
					return ParserTypes.ALVOTOParser_Email;
				}
				else if (m_Header == "PFOM1")
				{
					return ParserTypes.ALVOTOParser_Outbound;
				}
				else if (m_Header == "PFCH1")
				{
					return ParserTypes.ALVOTOParser_Chat;
				}
				else if (m_Header == "PFSM1")
				{
					return ParserTypes.ALVOTOParser_Social;
				}
				else
				{
					throw new Exception("Unknown MCC Parser Header: " + m_Header);
				}
			}
		}

		public int Seconds
		{
			get { return m_Seconds; }
		}

		public bool IsParsed
		{
			get { return (ALVOTOParserErrors.NotParsed != m_LastError); }
		}

		public int Minutes
		{
			get { return m_Minutes; }
		}

		public bool IsParsedSuccessfully
		{
			get { return (ALVOTOParserErrors.NoError == m_LastError); }
		}

		public int Hours
		{
			get { return m_Hours; }
		}

		public string Record
		{
            get { return m_Record; }
            set { m_Record = value; }
        }

		public int NodeID
		{
			get { return this.mNodeID; }
		}

		/// <summary>
		/// Seconds since midnight truncated to the minute, e.g. 13:45:30 gives 13*3600 + 45*60 =
		/// 49500; -1 is returned only when both hour and minute are negative.
		/// </summary>
		public int RecordGeneratedTime_HHMM_InSecs
		{
			get
			{
				if (0 > m_Hours && 0 > m_Minutes)
				{
					return -1;
				}

				return ((m_Hours * 3600) + (m_Minutes * 60));
			}
		}

        /// <summary>
        /// Same value as RecordGeneratedTime_HHMMSS_InSecs.
        /// </summary>
        public int RecordStartTime
        {
            get
            {
                return this.RecordGeneratedTime_HHMMSS_InSecs;
            }
        }

		/// <summary>
		/// Seconds since midnight including seconds, e.g. 13:45:30 gives 46800 + 2700 + 30 = 49530;
		/// -1 when any part is negative. The date is ignored.
		/// </summary>
		public int RecordGeneratedTime_HHMMSS_InSecs
		{
			get
			{
				if (0 > m_Hours || 0 > m_Minutes || 0 > m_Seconds)
				{
					return -1;
				}

				return ((m_Hours * 3600) + (m_Minutes * 60) + m_Seconds);
			}
		}

        /// <summary>
        /// MinValue until a header has been parsed; a later Parse that fails before the date is
        /// read leaves the previous value.
        /// </summary>
        public DateTime RecordTime
        {
            get { return m_recordTime; }
        }

		public string FunctionCode
		{
			get { return m_FunctionCode; }
		}

        public bool IsServerDateChangeEvent
        {
            get { return (FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_SYS_DATE_CHANGE); }
        }

		/// <summary>
		/// True for any of the six refresh codes, including REFRESHSTART and REFRESHEND, which
		/// ExtractTypeBasedInfo accepts without reading further fields.
		/// </summary>
		public bool IsServerRefreshEvent
		{
			get
			{
				return
                    (FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_START ||
                     FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_END ||
                     FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_LOGIN ||
                     FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_LOGOUT ||
                     FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_MSGSTATUS ||
                     FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_QUEUE_DELIVERED
                );
			}
		}

        public bool IsAgentJoinGroupEvent
        {
            get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_JOIN_GROUP); }
        }

        public bool IsAgentLeaveGroupEvent
        {
            get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_LEAVE_GROUP); }
        }

		/// <summary>
		/// Also decides in ExtractHeaderInfo whether field 4 is taken as the agent name;
		/// IsAgentEvent is tested before IsQueueEvent there, and the two code sets do not overlap.
		/// </summary>
		public bool IsAgentEvent
		{
			get 
			{ 
				return 
                        (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_ANSACD ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_LOGIN ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_LOGOUT ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_IDLE ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETMB ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REMMB ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETDND ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REMDND ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETWT ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REMWT ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_RINGACD ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_ANSACD ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_HOLDACD ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_AGT_HOLDRETRIEVE ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETACCTCODE ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REQUEUEACD ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_FORCE_FORWARD_ACD ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_RESPONSE ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_CUSTOMER_RESPONSE ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_JOIN_GROUP ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_LEAVE_GROUP ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_DECLINED ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_PARK_REFRESH ||
						FunctionCode == ALVOTOParser.PFMCCEVT_AGT_EMAIL_PARK ||
						FunctionCode == ALVOTOParser.PFMCCEVT_SYSTEM_FORCE_FORWARD_ACD
                    );
			}
		}

		/// <summary>
		/// The same six queue codes for which ExtractHeaderInfo stores field 4 as the queue.
		/// </summary>
		public bool IsQueueEvent
		{
			get
			{
                return 
                        (FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_DELIVERED ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_CLEARED ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_MSG_WTG || 
                        FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_ANSWERED ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_SETDND ||
                        FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_REMDND
                    );
            }
        }

        public bool IsQueueMessageWaitingEvent
        {
            get { return (FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_MSG_WTG); }
        }

		public bool IsAgentAnswerEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_ANSACD); }
		}

		public bool IsAgentRingingEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_RINGACD); }
		}

		public bool IsAgentHoldEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_HOLDACD); }
		}

		public bool IsAgentRetriveHoldEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_HOLDRETRIEVE); }
		}

		public bool IsAgentConversationResponseEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_RESPONSE); }
		}

		public bool IsAgentConversationCustomerResponseEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_CUSTOMER_RESPONSE); }
		}

		public bool IsAgentSetMakeBusyEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETMB); }
		}

		public bool IsAgentRemoveMakeBusyEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REMMB); }
		}

		public bool IsAgentSetDNDEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETDND); }
		}

		public bool IsAgentRemoveDNDEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REMDND); }
		}

		public bool IsAgentSetWorkTimerEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETWT); }
		}

		public bool IsAgentCancelWorkTimerEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REMWT); }
		}

		public bool IsAgentLoginEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_LOGIN); }
		}

		public bool IsAgentLogoutEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_LOGOUT); }
		}

		public bool IsAgentIdleEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_IDLE); }
        }

		/// <summary>
		/// The four codes that ExtractTypeBasedInfo sends to ExtractAgentRequeueInfo.
		/// </summary>
		public bool IsAgentRequeueEvent
		{
			get
			{
				return 
					(FunctionCode == ALVOTOParser.PFMCCEVT_AGT_REQUEUEACD ||
					FunctionCode == ALVOTOParser.PFMCCEVT_AGT_DECLINED ||
					FunctionCode == ALVOTOParser.PFMCCEVT_AGT_FORCE_FORWARD_ACD ||
					FunctionCode == ALVOTOParser.PFMCCEVT_SYSTEM_FORCE_FORWARD_ACD);
			}
		}

		public bool IsAgentSetAccountCodeEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_SETACCTCODE); }
		}

		public bool IsAgentEmailParkEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_EMAIL_PARK); }
		}

		public bool IsAgentParkRefreshEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_AGT_PARK_REFRESH); }
		}

		// just info, noy really needed.......
		public string CausingName
		{
            get { return m_CausingName; }
        }

        public string CausingIP
		{
            get { return m_CausingIP; }
        }
     
        public string MessageID
		{
			get { return m_MsgID; }
		}

        public string MakeBusyCode
        {
            get { return m_MkBCode; }
        }

        /// <summary>
        /// True when the last make-busy code stored is non-empty; ParseMKBCode may have replaced an
        /// "SM" code with the system code.
        /// </summary>
        public bool IsMakeBusyCodeValid
        {
            get { return (false == string.IsNullOrEmpty(m_MkBCode)); }
        }

        public string DNDCode
        {
            get { return m_dndCode; }
        }

        public bool IsDNDCodeValid
        {
            get { return (false == string.IsNullOrEmpty(m_dndCode)); }
        }

        public string Queue
        {
            get { return m_Queue; }
        }

		/// <summary>
		/// True when the stored queue name is non-empty; the queue may come from field 4 of a queue
		/// event or field 5 or 6 of several agent events.
		/// </summary>
		public bool IsQueueValid
		{
			get { return (!string.IsNullOrEmpty(Queue)); }
		}

        public string CallerID
        {
            get { return m_CallerID; }
        }

        public string CaseID
        {
            get { return m_CaseID; }
        }

		#region Agent State info

		public DateTime AccountCodeStart
		{
			get { return this.m_AccountCodeStart; }
		}

		public bool IsAccountCodeValid
		{
			get { return (false == String.IsNullOrEmpty(this.AccountCode)); }
		}

		public string AccountCode
		{
			get { return this.m_AccountCode; }
		}

        public DateTime MessageStart
        {
            get { return m_MsgStart; }
        }

		public DateTime HoldStart
		{
			get { return m_HoldStart; }
		}

        public MCCAgentState AgentStateOnMsg
        {
            get { return m_AgentStateOnMsg; }
        }

        public DateTime LoginTime
        {
            get { return m_LoginTime; }
        }

        public DateTime MakeBusyStart
        {
            get { return m_MkBStart; }
        }

        public DateTime LogoutTime
        {
            get { return m_LogoutTime; }
        }

		#endregion

        public DateTime QueuedAtTime
		{
			get { return m_QueuedAtTime; }
		}

		/// <summary>
		/// Falls back to the queued time when no original offered time was read, so it is never
		/// earlier than MinValue semantics allow: both MinValue means neither was set.
		/// </summary>
		public DateTime OriginalOfferedTime
		{
			get
			{
				if (DateTime.MinValue == m_OriginalOfferedTime)
				{
					return m_QueuedAtTime;
				}

				return m_OriginalOfferedTime;
			}
		}

		public MCCHandledStatus CaseHandledStatus
		{
			get { return m_CaseHandledStatus; }
		}

        public string LastAgent
        {
            get { return m_LastAgent; }
        }

		public MCCHandledStatus MsgHandledStatus
        {
            get { return m_MsgHandledStatus; }
        }

        public DeviceTypes LastHandledDeviceType
        {
            get { return m_LastHandledDevice; }
        }

        public string LastID
        {
            get { return m_LastID; }
        }

        public string QueueDialable
        {
            get { return m_QueueDialable; }
        }

        public DeviceTypes ToDeviceType
        {
            get { return m_ToDeviceType; }
        }

        public string ToDevice
        {
            get { return m_ToDevice; }
        }

		/// <summary>
		/// Needs both a non-empty device string and a recognised first letter in the device type
		/// field, e.g. type "QUEUE" with device "200" is valid, type "X" is not.
		/// </summary>
		public bool IsToDeviceValid
		{
			get { return(false == string.IsNullOrEmpty(this.ToDevice) && DeviceTypes.Unknown != this.ToDeviceType); }
		}

        public int MessagesWaiting
        {
            get { return m_MessagesWaiting; }
        }

        public int AgentsAvailable
        {
            get { return m_AgentsAvailable; }
        }

        /// <summary>
        /// Age in seconds of the oldest waiting message, computed in ExtractQueueMessageWaiting
        /// from the record time.
        /// </summary>
        public int LongestWaiting
        {
            get { return m_LongestWaiting; }
        }

        public bool IsQueueDND
        {
            get { return m_IsQueueDND; }
        }

		/// <summary>
		/// Set only by QCOMPLETE records from field 6; MinValue otherwise.
		/// </summary>
		public DateTime AnsweredTime
		{
			get { return m_AnsweredTime; }
		}

        public string AgentGroup
        {
            get { return m_AgentGroup; }
        }

		/// <summary>
		/// Value read by ExtractAgentEmailInfo for RINGACD records; 0 when absent or not numeric.
		/// </summary>
		public int AnsBy
		{
			get { return m_AnsBy; }
		}

		public bool IsAgentGroupValid
		{
			get { return (false == String.IsNullOrEmpty(this.AgentGroup)); }
		}

		public string Agent
		{
			get { return m_Agent; }
		}

        public bool IsAgentValid
        {
            get { return (false == string.IsNullOrEmpty(m_Agent)); }
        }

		public ALVOTOParserErrors LastError
		{
			get { return m_LastError; }
		}

		#endregion  // Properties

		/// <summary>
		/// The header passed in must match the start of every record given to Parse and must be one
		/// of the four values ParserType recognises.
		/// </summary>
		public ALVOTOParser(string parserType)
		{
			// The parser type is the first 5 bytes of the data sent to the parser.
			// At present we have the following parser types (full TLA):
			// - ALVOTOParser_Queue
			// - ALVOTOParser_Agent
			// - And a few more.....

			m_Header = parserType;
			// Starts with no record; m_LastError keeps the enum default until the first Parse.
			m_Record = string.Empty;
			mNodeID = -1;
		}

		#region IParser Implementation

		/// <summary>
		/// Matches QACDDELIVERED, the code ExtractQueueDelivered handles.
		/// </summary>
		public bool IsQueueDeliveredEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_DELIVERED); }
		}

		public bool IsQueueClearedEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_CLEARED); }
		}

		public bool IsQueueAnsweredEvent
		{
			get { return (FunctionCode == ALVOTOParser.PFMCCEVT_QUEUE_ANSWERED); }
		}

		/// <summary>
		/// Abandoned or interflowed-from cases with a queued time measure record time minus queued
		/// time; all other cases measure record time minus answered time, and 0 is returned when
		/// the needed time is MinValue. For example queued 10:00:00 and record 10:01:15 give 75.
		/// </summary>
		public int MessageDurationTotalSecs
		{
			get
			{
				int iMsgDuration = 0;

				if ((CaseHandledStatus == MCCHandledStatus.Abandoned ||
						CaseHandledStatus == MCCHandledStatus.InterflowedFrom) &&
						DateTime.MinValue != QueuedAtTime)
				{
					// TotalSeconds is formatted and parsed back; times here are built from whole
					// seconds, so the text is an integer such as "75" or "-30", and a string that
					// does not parse as an integer leaves 0.
					int.TryParse((RecordTime - QueuedAtTime).TotalSeconds.ToString(), out iMsgDuration);
				}
				else
				{
					if (DateTime.MinValue != AnsweredTime)
					{
						int.TryParse((RecordTime - AnsweredTime).TotalSeconds.ToString(), out iMsgDuration);
					}
				}

				return iMsgDuration;
			}
		}

		/// <summary>
		/// Answered time minus queued time, e.g. queued 10:00:00 and answered 10:00:42 give 42; 0
		/// unless both times were set, which only a QCOMPLETE record does.
		/// </summary>
		public int TimeToAnswerTotalSeconds
		{
			get
			{
				int iTimeToAnswer = 0;

				if (DateTime.MinValue != this.AnsweredTime && DateTime.MinValue != this.QueuedAtTime)
				{
					int.TryParse((AnsweredTime - QueuedAtTime).TotalSeconds.ToString(), out iTimeToAnswer);
				}

				return iTimeToAnswer;
			}
		}

		public bool IsServerRefreshLoginEvent
		{
			get { return (this.FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_LOGIN); }
		}

		public bool IsServerRefreshLogoutEvent
		{
			get { return (this.FunctionCode == ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_LOGOUT); }
		}

		public int SeqNumber
		{
			get { return m_SeqNum; }
		}

		/// <summary>
		/// From, To and Subject are filled only by QACDDELIVERED records with at least 20 fields.
		/// </summary>
		public string FromName
		{
			get;
			set;
		}

		public string FromAddress
		{
			get;
			set;
		}

		public string ToName
		{
			get;
			set;
		}

		public string ToAddress
		{
			get;
			set;
		}

		public string Subject
		{
			get;
			set;
		}

		/// <summary>
		/// Filled only by CLIENTMSGDETAIL records, with commas already removed.
		/// </summary>
		public string MessageDetails
		{
			get;
			private set;
		}

		/// <summary>
		/// LastLogoutTime and LogoutDuration come from fields 9 and 10 of a PARKREFRESH record.
		/// </summary>
		public DateTime LastLogoutTime
		{
			get;
			private set;
		}

		public int LogoutDuration
		{
			get;
			private set;
		}

		/// <summary>
		/// Set only by QACDDELIVERED records with at least 22 fields, with line breaks removed.
		/// </summary>
		public string ScreenPopOnRingingUrl
		{
			get;
			private set;
		}

		/// <summary>
		/// Maps the function code to the event type used elsewhere; QCOMPLETE and QACDCLEARED are
		/// refined by the handled status read from the record, three requeue codes share Requeued,
		/// and IDLE, REFRESHEND, QSTATUS and every unlisted code give Unknown.
		/// </summary>
		public CallEventDataType EventType
		{
			get
			{
				switch (m_FunctionCode)
				{
					case ALVOTOParser.PFMCCEVT_AGT_ANSACD:
						return CallEventDataType.Established;
					case ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_CUSTOMER_RESPONSE:
						return CallEventDataType.CustomerResponse;
					case ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_RESPONSE:
						return CallEventDataType.AgentResponse;
					case ALVOTOParser.PFMCCEVT_AGT_DECLINED:
						return CallEventDataType.AgentDeclined;
					case ALVOTOParser.PFMCCEVT_AGT_EMAIL_PARK:
						return CallEventDataType.EmailParked;
					case ALVOTOParser.PFMCCEVT_AGT_FORCE_FORWARD_ACD:
						return CallEventDataType.Requeued;
					case ALVOTOParser.PFMCCEVT_AGT_HOLDACD:
						return CallEventDataType.Held;
					case ALVOTOParser.PFMCCEVT_AGT_HOLDRETRIEVE:
						return CallEventDataType.Retrieved;
					case ALVOTOParser.PFMCCEVT_AGT_IDLE:
						return CallEventDataType.Unknown;
					case ALVOTOParser.PFMCCEVT_AGT_JOIN_GROUP:
						return CallEventDataType.JoinGroup;
					case ALVOTOParser.PFMCCEVT_AGT_LEAVE_GROUP:
						return CallEventDataType.LeaveGroup;
					case ALVOTOParser.PFMCCEVT_AGT_LOGIN:
						return CallEventDataType.AgentLogin;
					case ALVOTOParser.PFMCCEVT_AGT_LOGOUT:
						return CallEventDataType.AgentLogout;
					case ALVOTOParser.PFMCCEVT_AGT_PARK_REFRESH:
						return CallEventDataType.ParkRefresh;
					case ALVOTOParser.PFMCCEVT_AGT_REMDND:
						return CallEventDataType.AgtRemDnd;
					case ALVOTOParser.PFMCCEVT_AGT_REMMB:
						return CallEventDataType.RemMkb;
					case ALVOTOParser.PFMCCEVT_AGT_REMWT:
						return CallEventDataType.RemWorktimer;
					case ALVOTOParser.PFMCCEVT_AGT_REQUEUEACD:
						return CallEventDataType.Requeued;
					case ALVOTOParser.PFMCCEVT_AGT_RINGACD:
						return CallEventDataType.Ringing;
					case ALVOTOParser.PFMCCEVT_AGT_SETACCTCODE:
						return CallEventDataType.SetAccountCode;
					case ALVOTOParser.PFMCCEVT_AGT_SETDND:
						return CallEventDataType.AgtSetDnd;
					case ALVOTOParser.PFMCCEVT_AGT_SETMB:
						return CallEventDataType.SetMkb;
					case ALVOTOParser.PFMCCEVT_AGT_SETWT:
						return CallEventDataType.SetWorktimer;
					case ALVOTOParser.PFMCCEVT_QUEUE_ANSWERED:
						// Depends on m_CaseHandledStatus, so it is only meaningful after a
						// QCOMPLETE record has been parsed.
						return this.GetEventTypeFromQComplete();
					case ALVOTOParser.PFMCCEVT_QUEUE_CLEARED:
						return this.GetEventTypeFromQueueCleared();
					case ALVOTOParser.PFMCCEVT_QUEUE_DELIVERED:
						return CallEventDataType.Queued;
					case ALVOTOParser.PFMCCEVT_QUEUE_REMDND:
						return CallEventDataType.QueueRemDnd;
					case ALVOTOParser.PFMCCEVT_QUEUE_SETDND:
						return CallEventDataType.QueueSetDnd;
					case ALVOTOParser.PFMCCEVT_SERVER_REFRESH_START:
						return CallEventDataType.RefreshTime;
					case ALVOTOParser.PFMCCEVT_SERVER_SYS_DATE_CHANGE:
						return CallEventDataType.SysDateChange;
					case ALVOTOParser.PFMCCEVT_SYSTEM_FORCE_FORWARD_ACD:
						return CallEventDataType.Requeued;
					default:
						return CallEventDataType.Unknown;
				}
			}
		}
		#endregion // IParser Implementation

		#region Public functions.

		/// <summary>
		/// Returns true only when every step leaves m_LastError at NoError. The steps must run in
		/// this order: the split array feeds ValidateRecord, the function code from
		/// ExtractHeaderInfo drives ExtractTypeBasedInfo.
		/// </summary>
		public bool Parse(string record)
		{
			try
			{
				this.Init();
				// Reset before any check so a failure from the previous record does not carry
				// over.
				m_LastError = ALVOTOParserErrors.NoError;

				if (string.IsNullOrEmpty(record))
				{
					// Null and empty input both count as a bad field, and m_Record keeps the empty
					// value set by Init.
					m_LastError = ALVOTOParserErrors.BadDataField;
					return false;
				}

				m_Record = record;

				// Break-up the record so we don't need to keep calling 'split'.
				m_SplitRecord = record.Split(ALVOTOParser.RECORD_SPLIT_VALUE);

				// Verify the record. Returns 'true' if the length and structure is okay.
				if (false == ValidateRecord())
				{
					return false;
				}

				// Extract all the common fields out.
				if (false == ExtractHeaderInfo())
				{
					return false;
				}

				if (false == ExtractTypeBasedInfo())
				{
					return false;
				}
			}
			catch (Exception)
			{
				// Any exception inside the steps, such as an index past the end of a short record,
				// an out-of-range date or a non-numeric count, ends up as BadDataField and a false
				// return.
				m_LastError = ALVOTOParserErrors.BadDataField;
			}

			return (ALVOTOParserErrors.NoError == m_LastError);		
		}

		/// <summary>
		/// Only clears the record text through Init; parsed fields and m_LastError keep their
		/// values.
		/// </summary>
		public void ResetParser()
		{
			this.Init();
		}
		
		/// <summary>
		/// Compares time of day only, so a record at 23:59:59 (86399) sorts after one at 00:00:01
		/// (1) even if the latter is on a later date. Returns 0 when this record did not parse
		/// successfully or obj is not an IParser.
		/// </summary>
		public int CompareTo(object obj)
		{
			int iRet = 0;

			// Valid record?
			if (ALVOTOParserErrors.NoError == m_LastError)
			{
				IParser qrParsed = obj as IParser;

				if (null != qrParsed)
				{
					// Equal times compare as 0. Anything other than a parsed record
					// compares as 0.
					if (RecordGeneratedTime_HHMMSS_InSecs < qrParsed.RecordGeneratedTime_HHMMSS_InSecs)
					{
						iRet = -1;
					}
					else if (RecordGeneratedTime_HHMMSS_InSecs > qrParsed.RecordGeneratedTime_HHMMSS_InSecs)
					{
						iRet = 1;
					}
				}
			}

			return iRet;
		}
        
		/// <summary>
		/// Gives a parser with the same header and nothing parsed: NodeID is -1 and all fields are
		/// at their defaults.
		/// </summary>
		public object Clone()
		{
			return new ALVOTOParser(m_Header);
		}
        
		/// <summary>
		/// Stores the node number returned by NodeID.
		/// </summary>
		public void SetNodeID(int ID)
		{
			this.mNodeID = ID;
		}

		#endregion  // Public declarations.

		#region Utility functions.

		/// <summary>
		/// Function that takes the "QComplete" events and converts the "CaseEventType" 
		/// into something we can use in the 'Event' world.
		/// </summary>
		/// <returns>Corresponding CallEventDataType if there is one, else CallEventDataType.Unknown</returns>
		private CallEventDataType GetEventTypeFromQComplete()
		{
			// Answered statuses give CallCleared, both transfer directions give Transferred, a
			// system transfer gives Requeued and a routing failure gives Failed;
			// UnAvailableRoutedFrom is caught in the default branch as Unavailable and any other
			// status, including InterflowedFrom, gives Unknown.
			switch (this.CaseHandledStatus)
			{
				case MCCHandledStatus.Abandoned:
					{
						return CallEventDataType.Abandoned;
					}
				case MCCHandledStatus.Answered_No_Reply:
				case MCCHandledStatus.Answered_With_Reply:
				case MCCHandledStatus.Answered_No_Reply_Spam:
					{
						return CallEventDataType.CallCleared;
					}
				case MCCHandledStatus.TransferTo:
				case MCCHandledStatus.TransferFrom:
					{
						return CallEventDataType.Transferred;
					}
				case MCCHandledStatus.TransferFrom_BySystem:
					{
						return CallEventDataType.Requeued;
					}
				case MCCHandledStatus.RoutingFailure:
					{
						return CallEventDataType.Failed;
					}
				default:
					{
						if (this.CaseHandledStatus == MCCHandledStatus.UnAvailableRoutedFrom)
						{
							return CallEventDataType.Unavailable;
						}

						return CallEventDataType.Unknown;
					}
			}
		}

		/// <summary>
		/// Function to translate the case handled status to an actual call event data type value.
		/// </summary>
		/// <returns>Corresponding CallEventDataType if there is one, else CallEventDataType.Unknown</returns>
		private CallEventDataType GetEventTypeFromQueueCleared()
		{
			// Interflow, routing failure, pick and unavailable statuses each get their own type;
			// everything else, including Unknown from an unrecognised field, is treated as
			// Dequeued.
			switch (this.CaseHandledStatus)
			{
				case MCCHandledStatus.InterflowedFrom:
					{
						return CallEventDataType.Diverted;
                    }
				case MCCHandledStatus.RoutingFailure:
					{
						return CallEventDataType.Failed;
					}
				case MCCHandledStatus.Picked:
					{
						return CallEventDataType.Picked;
					}
				case MCCHandledStatus.UnAvailableRoutedFrom:
					{
						return CallEventDataType.Unavailable;
					}
				default:
					{
						// This takes care of empty handled status field also.
						return CallEventDataType.Dequeued;
					}
			}
		}

		/// <summary>
		/// Sets the member fields to something useful when off the recycle bin....
		/// </summary>
		private void Init()
		{
			// Clears only the record text; all other members persist until a later extractor
			// writes them.
			m_Record = string.Empty;
		}

		/// <summary>
		/// Function to validate the record passed in.
		/// </summary>
		/// <returns>true if the record is valid.</returns>
		private bool ValidateRecord()
		{
			// The fixed offsets only make sense if the header is five characters long; with a
			// five-character header, the sequence number and the date field then place '/', '/'
			// and ':' at these positions. A record too short to reach a position skips that
			// check.
			if (false == m_Record.StartsWith(m_Header) || (m_Record.Length > 14 && '/' != m_Record[14]) || (m_Record.Length > 17 && '/' != m_Record[17]) || (m_Record.Length > 23 && ':' != m_Record[23]))
			{
				m_LastError = ALVOTOParserErrors.NotMCCRecord;
				return false;
			}
			
			// At least four fields are required, because ExtractHeaderInfo reads the sequence
			// number, the date and field 3 (the function code).
			if (4 > m_SplitRecord.Length)
			{
				// A record with the right prefix but fewer fields gets BadLength rather than
				// NotMCCRecord, so callers can tell the two apart.
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Function to extract the basic header information.
		/// </summary>
		/// <returns>true if the header was extracted correctly.</returns>
		private bool ExtractHeaderInfo()
		{
			// Field 1 is converted through the shared ParserHelper, the same way as the date parts
			// below.
			m_SeqNum = ParserHelper.GetValidNumber(m_SplitRecord[1]);

			// The pattern is not anchored, so a match anywhere in field 2 is accepted and extra
			// text around it is ignored.
			Regex r = new Regex(ALVOTOParser.DATE_REGEX);
			Match current = r.Match(m_SplitRecord[2]);
			if (false == current.Success)
			{
				// Without a timestamp nothing else is read, so the function code and agent or
				// queue are not updated for this record.
				m_LastError = ALVOTOParserErrors.BadDataField;
				return false;
			}
			else
			{
				m_Year = ParserHelper.GetValidNumber(current.Groups["Year"].Value);
				m_Month = ParserHelper.GetValidNumber(current.Groups["Month"].Value);
				m_Day = ParserHelper.GetValidNumber(current.Groups["Day"].Value);

				m_Hours = ParserHelper.GetValidNumber(current.Groups["Hour"].Value);
				m_Minutes = ParserHelper.GetValidNumber(current.Groups["Minute"].Value);
				m_Seconds = ParserHelper.GetValidNumber(current.Groups["Second"].Value);

				// The DateTime constructor throws for impossible parts such as month 13 or day 31
				// in a 30-day month; Parse catches it and reports BadDataField.
				m_recordTime = new DateTime(m_Year, m_Month, m_Day, m_Hours, m_Minutes, m_Seconds);
			}

			// Taken exactly as split, with no trimming; the Is*Event properties and both switches
			// compare this string.
			m_FunctionCode = m_SplitRecord[3];

			// Agent and queue events both read field 4 here; a record with only four fields throws
			// at this index and Parse reports BadDataField. Other codes leave m_Agent and m_Queue
			// as they were.
			if (this.IsAgentEvent)
			{
				m_Agent = m_SplitRecord[4];
			}

			else if (this.IsQueueEvent)
			{
				m_Queue = m_SplitRecord[4];
			}

			return true;
		}

		/// <summary>
		/// Function to extract information once we have determined the type of message.
		/// </summary>
		/// <returns>true if the fields were extracted correctly.</returns>
		private bool ExtractTypeBasedInfo()
		{ 
			// The extractors' return values are not used; success or failure is read back from
			// m_LastError after the switch.
			switch (m_FunctionCode)
			{
				case ALVOTOParser.PFMCCEVT_AGT_LOGIN:
				case ALVOTOParser.PFMCCEVT_AGT_LOGOUT:
					{
                        this.ExtractAgentLoginInfo();
						break;
					}

				case ALVOTOParser.PFMCCEVT_AGT_REMMB:
					{
						this.ExtractAgentRemoveMKBInfo();
                        break;
                    }

				case ALVOTOParser.PFMCCEVT_AGT_REMDND:
					{
						this.ExtractAgentRemoveDNDInfo();
						break;
					}
					

				// REMWT reads the optional message ID from field 7 first, then the causing name
				// and IP from fields 5 and 6, which need at least 7 fields.
				case ALVOTOParser.PFMCCEVT_AGT_REMWT:
					{
						this.ExtractRemWktMessageID();
						this.ExtractAgentLoginInfo();
						break;
					}

				case ALVOTOParser.PFMCCEVT_AGT_IDLE:
					{
						this.ExtractAgentIdleInfo();
						break;
					}

				case ALVOTOParser.PFMCCEVT_AGT_SETMB:
					{
						this.ExtractAgentSetMkBusyInfo();
						break;
					}

				case ALVOTOParser.PFMCCEVT_AGT_SETDND:
					{
						this.ExtractAgentSetDNDInfo();
						break;
					}

				// These six codes share one layout: queue, caller, case and message in fields 5 to
				// 8.
				case ALVOTOParser.PFMCCEVT_AGT_RINGACD:
				case ALVOTOParser.PFMCCEVT_AGT_ANSACD:
				case ALVOTOParser.PFMCCEVT_AGT_HOLDACD:
				case ALVOTOParser.PFMCCEVT_AGT_HOLDRETRIEVE:
				case ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_RESPONSE:
				case ALVOTOParser.PFMCCEVT_AGT_CONVERSATION_CUSTOMER_RESPONSE:
					{
						this.ExtractAgentEmailInfo();
						break;
					}
				case ALVOTOParser.PFMCCEVT_AGT_SETACCTCODE:
					{
						this.ExtractAccountCodeInfo();
						break;
					}

				case ALVOTOParser.PFMCCEVT_AGT_REQUEUEACD:
				case ALVOTOParser.PFMCCEVT_AGT_DECLINED:
				case ALVOTOParser.PFMCCEVT_AGT_FORCE_FORWARD_ACD:
				case ALVOTOParser.PFMCCEVT_SYSTEM_FORCE_FORWARD_ACD:
					{
						this.ExtractAgentRequeueInfo();
						break;
					}

				case ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_MSGSTATUS:
					{
						this.ExtractAgentCurrentEmailStatus();
						break;
					}

				case ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_LOGIN:
					{
						this.ExtractAgentCurrentLoggedInStatus();
						break;
					}

				case ALVOTOParser.PFMCCEVT_SERVER_REFRESH_AGENT_LOGOUT:
					{
						this.ExtractAgentCurrentLoggedOutStatus();
						break;
					}

				case ALVOTOParser.PFMCCEVT_QUEUE_CLEARED:
					{
						this.ExtractQueueCleared();
						break;
					}

				case ALVOTOParser.PFMCCEVT_QUEUE_MSG_WTG:
					{
						this.ExtractQueueMessageWaiting();
						break;
					}

				case ALVOTOParser.PFMCCEVT_QUEUE_ANSWERED:
					{
						this.ExtractQueueCompleted();
						break;
					}

				case ALVOTOParser.PFMCCEVT_QUEUE_DELIVERED:
					{
						this.ExtractQueueDelivered();
						break;
					}
				case ALVOTOParser.PFMCCEVT_AGT_LEAVE_GROUP:
				case ALVOTOParser.PFMCCEVT_AGT_JOIN_GROUP:
					{
						this.ExtractGroupInfo();
						break;
					}
				case ALVOTOParser.PFMCCEVT_AGT_SETWT:
					{
						this.ExtractSetWktMessageID();
						break;
					}
                case ALVOTOParser.PFMCCEVT_ADD_CLIENT_MSG_DETAIL:
                    {
                        this.ExtractMessageDetails();
                        break;
                    }
				case ALVOTOParser.PFMCCEVT_AGT_EMAIL_PARK:
					{
						this.ExtractAgentParkInfo();
						break;
					}
				case ALVOTOParser.PFMCCEVT_AGT_PARK_REFRESH:
					{
						this.ExtractParkRefreshInfo();
						break;
					}
				// Server and alarm records carry nothing beyond the header, so they succeed
				// without further fields.
				case ALVOTOParser.PFMCCEVT_SERVER_START:
				case ALVOTOParser.PFMCCEVT_SERVER_STOP:
				case ALVOTOParser.PFMCCEVT_DATETIME_UPDATE:
				case ALVOTOParser.PFMCCEVT_SERVER_INFO:
				case ALVOTOParser.PFMCCEVT_SERVER_SYS_DATE_CHANGE:
				case ALVOTOParser.PFMCCEVT_ALARM_STATUS:
				case ALVOTOParser.PFMCCEVT_SERVER_REFRESH_START:
				case ALVOTOParser.PFMCCEVT_SERVER_REFRESH_END:
				case ALVOTOParser.PFMCCEVT_SERVER_REFRESH_QUEUE_DELIVERED:
					{
						break;
					}
				default:
					{
						// Any code not listed, including one that differs only in case, fails the
						// parse.
						m_LastError = ALVOTOParserErrors.BadFunctionCode;
						break;
					}
			}

			return (ALVOTOParserErrors.NoError == m_LastError);
        }

        private bool ExtractMessageDetails()
        {
            // The payload runs from the first '<' to the last '>' of the raw record, so commas
            // inside it do not affect where it is cut. If either character is missing, Substring
            // throws and Parse reports BadDataField.
            int startIndex = Record.IndexOf("<", StringComparison.Ordinal);
            int endIndex = Record.LastIndexOf(">", StringComparison.Ordinal);
            m_CaseID = m_SplitRecord[4];
            // Example: a record ending ",<a,b>" gives "<a,b>", which the next line turns into
            // "<ab>".
            MessageDetails = Record.Substring(startIndex, endIndex - startIndex + 1);
            //We have to many issues with , remove , characters to simplify
            MessageDetails = MessageDetails.Replace(",", "");
            return true;
        }

		/// <summary>
		/// Function to extract the logon/logout record information.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentLoginInfo()
		{
			// Login and logout need at least 7 fields: causing name in 5, causing IP in 6.
			if (m_SplitRecord.Length < 7)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_CausingName = m_SplitRecord[5];
			m_CausingIP = m_SplitRecord[6];

			return true;
		}

		/// <summary>
		/// Function to extract the 'idle' record.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentIdleInfo()
		{
			// Field 5 is the message ID and field 6 the make-busy code, which ParseMKBCode may
			// replace with the system code.
			if (m_SplitRecord.Length < 7)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_MsgID = m_SplitRecord[5];			
			ParseMKBCode(m_SplitRecord[6]);

			return true;
		}

		/// <summary>
		/// Function to extract the 'remove make busy record.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentRemoveMKBInfo()
		{
			// NOTE: The Remove Make-Busy record contains the MKB code in a position in which 
			// is it optional. From experience this may not even be present, so avoid. Done
			// to cater for positional incompatibility with other versions of the CCS.
			if (m_SplitRecord.Length < 7)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			// Override the default position if record says it's there!
			if (m_SplitRecord.Length > 7)
			{
				// With only 7 fields no code is read, so MakeBusyCode keeps the value from an
				// earlier record.
				this.ParseMKBCode(m_SplitRecord[7]);
			}

			// Fields 5 and 6 are read through the login extractor; its length check always passes
			// here because 7 fields were already required.
			this.ExtractAgentLoginInfo();
			return true;
		}

		/// <summary>
		/// Function to extract the 'remove DND' record.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentRemoveDNDInfo()
		{
			if (m_SplitRecord.Length < 7)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			// Override the default position if record says it's there!
			if (m_SplitRecord.Length > 7)
			{
				// With only 7 fields no DND code is read, so DNDCode keeps the value from an
				// earlier record.
				this.ParseDNDCode(m_SplitRecord[7]);
			}

			this.ExtractAgentLoginInfo();
			return true;
		}

		/// <summary>
		/// Function to extract the 'set make busy' record.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentSetMkBusyInfo()
		{
			// Unlike the remove variant, setting make-busy requires the code in field 7, so at
			// least 8 fields.
			if (m_SplitRecord.Length < 8)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_CausingName = m_SplitRecord[5];
			m_CausingIP = m_SplitRecord[6];
			ParseMKBCode(m_SplitRecord[7]);

			return true;
		}

		/// <summary>
		/// Function to get the 'work timer' message id.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractSetWktMessageID()
		{
			// Five or fewer fields succeed without touching the message ID, which then keeps any
			// earlier value.
			if (m_SplitRecord.Length <= 5)
			{
				// This is okay, sometimes there may be no message ID.
				return true;
			}

			m_MsgID = m_SplitRecord[5];
			return true;
		}

		/// <summary>
		/// Function to get the 'cancel work timer' message id.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractRemWktMessageID()
		{
			// Sometimes there may be no message ID.
			if (m_SplitRecord.Length > 7)
			{
				// The cancel record carries the message ID in field 7, not field 5 as the set
				// record does.
				m_MsgID = m_SplitRecord[7];
			}

			// Cleared on every REMWT record, so EventType logic that reads the handled status sees
			// Unknown afterwards.
			m_CaseHandledStatus = MCCHandledStatus.Unknown;

			return true;
		}

        
        private bool ExtractGroupInfo()
        {
            // Group records need at least 8 fields: causing name, IP and the group list in field
            // 7.
            if(m_SplitRecord.Length < 8)
            {
                m_LastError = ALVOTOParserErrors.BadLength;
                return false;
            }
            m_CausingName = m_SplitRecord[5];
            m_CausingIP = m_SplitRecord[6];
            ParseGroupList(m_SplitRecord[7]);
            return true;
        }
		/// <summary>
		/// Function to extract the 'set DND' record.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentSetDNDInfo()
		{
			// Set DND needs the code in field 7, so at least 8 fields.
			if (m_SplitRecord.Length < 8)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_CausingName = m_SplitRecord[5];
			m_CausingIP = m_SplitRecord[6];
			ParseDNDCode(m_SplitRecord[7]);

			return true;
		}

		/// <summary>
		/// Function to extract the email agent received info.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentEmailInfo()
		{
			// At least 9 fields: queue, caller, case and message in 5 to 8; field 5 overwrites any
			// queue from earlier records.
			if (m_SplitRecord.Length < 9)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_Queue = m_SplitRecord[5];
			m_CallerID = m_SplitRecord[6];
			m_CaseID = m_SplitRecord[7];
			m_MsgID = m_SplitRecord[8];

			// Only ringing records read field 9 into AnsBy; other codes in this group keep the
			// earlier value.
			if (m_FunctionCode == ALVOTOParser.PFMCCEVT_AGT_RINGACD && m_SplitRecord.Length >= 10)
			{
				int.TryParse(m_SplitRecord[9], out m_AnsBy);
			}
			return true;
		}

		/// <summary>
		/// Function to extract the email park info.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentParkInfo()
		{
			// Same minimum as the email layout, but CallerID is not written, so it keeps the value
			// from an earlier record.
			if (m_SplitRecord.Length < 9)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_Queue = m_SplitRecord[5];
			m_CaseID = m_SplitRecord[7];
			// Index 6 is skipped.
			m_MsgID = m_SplitRecord[8];
			
			return true;
		}

		/// <summary>
		/// Function to extract the park refresh info.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractParkRefreshInfo()
		{
			// At least 12 fields are required although the last one read is field 10.
			if (m_SplitRecord.Length < 12)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_Queue = m_SplitRecord[5];
			m_CaseID = m_SplitRecord[7];
			m_MsgID = m_SplitRecord[8];
			// Culture-sensitive DateTime.Parse is used here instead of DATE_REGEX, and int.Parse
			// for the duration; text that does not parse throws and Parse reports BadDataField.
			this.LastLogoutTime = DateTime.Parse(m_SplitRecord[9]);
			this.LogoutDuration = int.Parse(m_SplitRecord[10]);

			return true;
		}

		/// <summary>
		/// Function to extract the access code info.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAccountCodeInfo()
		{
			// Field 5 is the start time, read with ConvertDate so an unmatched value becomes
			// MinValue; then queue, message and account code in 6 to 8.
			if (m_SplitRecord.Length < 9)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_AccountCodeStart = ConvertDate(this.m_SplitRecord[5]);
			m_Queue = m_SplitRecord[6];
			m_MsgID = m_SplitRecord[7];
			m_AccountCode = m_SplitRecord[8];

			return true;
		}

		/// <summary>
		/// Function to extract the agent requeue info.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentRequeueInfo()
		{
			// Field 4 was already stored as the agent for these codes by ExtractHeaderInfo and is
			// read again here; queue and message come from fields 5 and 6.
			if(m_SplitRecord.Length < 7)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_Agent = m_SplitRecord[4];
			m_Queue = m_SplitRecord[5];
			m_MsgID = m_SplitRecord[6];

			//Revision 3.2.2 changes to accommodate ForceFWD 
			if(m_SplitRecord.Length > 7)
			{
				// An eighth field is optional; when present it is mapped like any handled status,
				// e.g. "AgentForceFwd" gives Ringing_Agent_ForceForward.
				m_MsgHandledStatus = GetHandledStatus(m_SplitRecord[7]);
			}

			return true;
		}

		/// <summary>
		/// Function to extract the agent status information.
		/// </summary>
		/// <returns>true if the record is extracted successfully.</returns>
		private bool ExtractAgentCurrentEmailStatus()
		{
			// At least 12 fields; message start, queue, caller, case and message ID come from 5 to
			// 9 and the agent state from field 11.
			if (m_SplitRecord.Length < 12)
			{
				m_LastError = ALVOTOParserErrors.BadLength;
				return false;
			}

			m_MsgStart = ConvertDate(m_SplitRecord[5]);
			m_Queue = m_SplitRecord[6];
			m_CallerID = m_SplitRecord[7];
			m_CaseID = m_SplitRecord[8];
			m_MsgID = m_SplitRecord[9];

			// Agent state on this 'queue msg'...
			switch(m_SplitRecord[11])
			{
				case "Ringing":
					{
						m_AgentStateOnMsg = MCCAgentState.Ringing;
						break;
					}

				case "Connected":
					{                                            
						m_AgentStateOnMsg = MCCAgentState.ACD;
						break;
					}

				case "OnHOLD":
					{
						m_AgentStateOnMsg = MCCAgentState.Hold;
						// Field 10 is read only for the hold state, so HoldStart keeps its earlier
						// value for other states.
						m_HoldStart = ConvertDate(m_SplitRecord[10]);
						break;
					}

				default:
					{
						m_AgentStateOnMsg = MCCAgentState.Unknown;
						break;
					}
			}

			return true;
		}

        /// <summary>
        /// At least 8 fields: agent, login time, make-busy start and make-busy code in 4 to 7.
        /// </summary>
        private bool ExtractAgentCurrentLoggedInStatus()
        {
            if (m_SplitRecord.Length < 8)
            {
                m_LastError = ALVOTOParserErrors.BadLength;
                return false;
            }

            m_Agent = m_SplitRecord[4];
            m_LoginTime = ConvertDate(m_SplitRecord[5]);
            m_MkBStart = ConvertDate(m_SplitRecord[6]);
            ParseMKBCode(m_SplitRecord[7]);

            return true;
        }

        /// <summary>
        /// Needs only 6 fields: agent in 4 and logout time in 5.
        /// </summary>
        private bool ExtractAgentCurrentLoggedOutStatus()
        {
			if (m_SplitRecord.Length < 6)
            {
                m_LastError = ALVOTOParserErrors.BadLength;
                return false;
            }
		
            m_LogoutTime = ConvertDate(m_SplitRecord[5]);
            m_Agent = m_SplitRecord[4];

            return true;
        }

        private bool ExtractQueueDelivered()
        {
            // At least 15 fields for the fixed part; the optional email, offered-time and URL
            // groups depend on the count.
            if(m_SplitRecord.Length < 15)
            {
                m_LastError = ALVOTOParserErrors.BadLength;
                return false;
            }

            m_QueuedAtTime = ConvertDate(m_SplitRecord[5]);            
            m_QueueDialable = m_SplitRecord[6];
			this.m_CallerID = m_SplitRecord[7];
			this.m_CaseID = m_SplitRecord[8];
			this.m_MsgID = m_SplitRecord[9];
			// Fields 10 and 12 are two separate statuses: one for the case, one for the message.
			this.m_CaseHandledStatus = GetHandledStatus(m_SplitRecord[10]);
			this.m_LastAgent = m_SplitRecord[11];
			this.m_MsgHandledStatus = GetHandledStatus(m_SplitRecord[12]);
			this.m_LastHandledDevice = GetDeviceType(m_SplitRecord[13]);
			this.m_LastID = m_SplitRecord[14];

            // The email fields are read only as a whole group of five, so a record with 16 to 19
            // fields leaves them unchanged.
            if (m_SplitRecord.Length >= 20)
			{
				//Email
				FromName = m_SplitRecord[15];
				FromAddress = m_SplitRecord[16];
				ToName = m_SplitRecord[17];
				ToAddress = m_SplitRecord[18];
				Subject = m_SplitRecord[19];
			}
			if (this.m_SplitRecord.Length >= 21)
			{
				//Revision 4.1
				//Get the oringialOffering time.  This is for chats
				this.m_OriginalOfferedTime = ConvertDate(m_SplitRecord[20]);
			}
			if (this.m_SplitRecord.Length >= 22)
			{
				//Revision 4.1
				//Get the ScreenPopOnRingingUrl.
                ScreenPopOnRingingUrl = String.Empty;
                // The URL is reset only when a 22nd field exists; a field that is exactly "\r\n"
                // leaves it empty, and otherwise line breaks are removed, e.g. "abc\r\n" becomes
                // "abc".
                if (!String.IsNullOrEmpty(m_SplitRecord[21]))
                {
                    if ( m_SplitRecord[21] != "\r\n" )
                    {
					    ScreenPopOnRingingUrl = m_SplitRecord[21];
					    ScreenPopOnRingingUrl = ScreenPopOnRingingUrl.Replace("\r\n", "");
                    }
				}
			}

			return true;
        }

        private bool ExtractQueueCleared()
        {
            // At least 13 fields: queued time, dialable, caller, case, message, handled status,
            // device type and device in 5 to 12.
            if(m_SplitRecord.Length < 13)
            {
                m_LastError = ALVOTOParserErrors.BadLength;
                return false;
            }

            this.m_QueuedAtTime = ConvertDate(m_SplitRecord[5]);            
            this.m_QueueDialable = m_SplitRecord[6];
            this.m_CallerID = m_SplitRecord[7];
            this.m_CaseID = m_SplitRecord[8];
            this.m_MsgID = m_SplitRecord[9];
            this.m_CaseHandledStatus = GetHandledStatus(m_SplitRecord[10]);
            this.m_ToDeviceType = GetDeviceType(m_SplitRecord[11]);
            this.m_ToDevice = m_SplitRecord[12];

            return true;
        }

        private bool ExtractQueueMessageWaiting()
        {
            if(m_SplitRecord.Length < 9)
            {
                m_LastError = ALVOTOParserErrors.BadLength;
                return false;
            }

            // Convert.ToInt32 throws on empty or non-numeric text, which Parse reports as
            // BadDataField.
            m_MessagesWaiting = System.Convert.ToInt32(m_SplitRecord[5]);
            m_AgentsAvailable = System.Convert.ToInt32(m_SplitRecord[6]);

            // This is the age of the oldest waiting message, measured as record time minus the
            // date in field 7. An empty or unparseable field gives MinValue and is taken as a zero
            // span. Zero or negative spans leave the previous value untouched.
            DateTime dtOldestWtg = ConvertDate(m_SplitRecord[7]);
            TimeSpan tsLongestWtg = (DateTime.MinValue == dtOldestWtg) ? TimeSpan.Zero : (m_recordTime - dtOldestWtg);
            if(tsLongestWtg.TotalSeconds > 0)
            {
                // Convert.ToInt32 rounds to the nearest whole second; e.g. record time 10:05:00
                // and oldest 10:02:30 give 150.
                m_LongestWaiting = System.Convert.ToInt32(tsLongestWtg.TotalSeconds);
            }

            // Only the exact text "Q_IN_DND" marks the queue as in DND; any other value clears the
            // flag.
            m_IsQueueDND = ("Q_IN_DND" == m_SplitRecord[8]);

            return true;
		}

		private bool ExtractQueueCompleted() 
		{
			// At least 16 fields: queued and answered times in 5 and 6, then the standard layout
			// in 7 to 15.
			if (m_SplitRecord.Length < 16)
            {
                m_LastError = ALVOTOParserErrors.BadLength;
                return false;
            }

            m_QueuedAtTime = ConvertDate(m_SplitRecord[5]);
			m_AnsweredTime = ConvertDate(m_SplitRecord[6]);

			// Some records carry an extra field, either in the dialable or in the caller position.
			if (this.m_SplitRecord.Length >= 17 && string.IsNullOrEmpty(this.m_SplitRecord[10]))
			{
				// An empty field 9 joins fields 7 and 8 into the dialable; otherwise fields 8 and
				// 9 are joined with a space into the caller ID.
				if (true == string.IsNullOrEmpty(this.m_SplitRecord[9]))
				{
					this.m_QueueDialable = this.m_SplitRecord[7] + " " + this.m_SplitRecord[8];
					this.m_CallerID = this.m_SplitRecord[9];
				}
				else
				{
					this.m_QueueDialable = this.m_SplitRecord[7];
					this.m_CallerID = this.m_SplitRecord[8] + " " + this.m_SplitRecord[9];
				}

				this.m_CaseID = this.m_SplitRecord[10];
				this.m_MsgID = this.m_SplitRecord[11];
				this.m_AgentGroup = this.m_SplitRecord[12];
				this.m_Agent = this.m_SplitRecord[13];
				this.m_CaseHandledStatus = GetHandledStatus(this.m_SplitRecord[14]);
				this.m_ToDeviceType = GetDeviceType(this.m_SplitRecord[15]);
				this.m_ToDevice = this.m_SplitRecord[16];
			}
			else
			{
				// Standard 16-field layout; extra fields past 15 are ignored.
				this.m_QueueDialable = this.m_SplitRecord[7];
				this.m_CallerID = this.m_SplitRecord[8];
				this.m_CaseID = this.m_SplitRecord[9];
				this.m_MsgID = this.m_SplitRecord[10];
				this.m_AgentGroup = this.m_SplitRecord[11];
				this.m_Agent = this.m_SplitRecord[12];
				this.m_CaseHandledStatus = GetHandledStatus(this.m_SplitRecord[13]);
				this.m_ToDeviceType = GetDeviceType(this.m_SplitRecord[14]);
				this.m_ToDevice = this.m_SplitRecord[15];
			}

			return true;
        }

		/// <summary>
		/// Function to convert MCC date strings into something we can understand.
		/// </summary>
		/// <param name="date">MCC Date; date in the format YYY/MM/dd HH:mm:ss.</param>
		/// <returns>Returns the date structure.</returns>
		private DateTime ConvertDate(string date)
		{
			// Same pattern as the header date and also unanchored; empty or unmatched text gives
			// MinValue, which callers treat as not set, while impossible date parts still throw
			// from the DateTime constructor.
			Regex r = new Regex(ALVOTOParser.DATE_REGEX);
			Match current = r.Match(date);
			if (false == current.Success)
			{
				return System.DateTime.MinValue;
			}
			else
			{
				int nYear = ParserHelper.GetValidNumber(current.Groups["Year"].Value);
				int nMonth = ParserHelper.GetValidNumber(current.Groups["Month"].Value);
				int nDay = ParserHelper.GetValidNumber(current.Groups["Day"].Value);

				int nHour = ParserHelper.GetValidNumber(current.Groups["Hour"].Value);
				int nMinutes = ParserHelper.GetValidNumber(current.Groups["Minute"].Value);
				int nSeconds = ParserHelper.GetValidNumber(current.Groups["Second"].Value);

				return new DateTime(nYear, nMonth, nDay, nHour, nMinutes, nSeconds);
			}
		}

		/// <summary>
		/// Function to convert MCC handled status strings into something we can understand.
		/// </summary>
		/// <param name="str">MCC Handled Status string.</param>
		/// <returns>Returns the handled status.</returns>
		private MCCHandledStatus GetHandledStatus(string str)
		{
			// Exact, case-sensitive match on the status text; an empty field or any other string
			// gives Unknown.
			switch(str)
			{
				case "Queued":
					{
						return MCCHandledStatus.Queued;
					}
				case "NoReplyAns":
					{
						return MCCHandledStatus.Answered_No_Reply;
					}
				case "AnsWithReply":
					{
						return MCCHandledStatus.Answered_With_Reply;
					}
				case "IntfTo":
					{
						return MCCHandledStatus.InterflowedTo;
					}
				case "IntfFrom":
					{
						return MCCHandledStatus.InterflowedFrom;
					}
				case "UnAvailTo":
					{
						return MCCHandledStatus.UnAvailableRoutedTo;
					}
				case "UnAvailFrom":
					{
						return MCCHandledStatus.UnAvailableRoutedFrom;
					}
				case "TransfTo":
					{
						return MCCHandledStatus.TransferTo;
					}
				case "TransfFrom":
					{
						return MCCHandledStatus.TransferFrom;
					}
				case "NewCase":
					{
						return MCCHandledStatus.Ringing_NewCase;
					}
				case "ContinueCase":
					{
						return MCCHandledStatus.Ringing_ContinuingCase;
					}
				case "NewMsg":
					{
						return MCCHandledStatus.Ringing_NewMsg;
					}
				case "ContinueMsg":
					{
						return MCCHandledStatus.Ringing_ContinuingMsg;
					}
				case "NoReplySpam":
					{
						return MCCHandledStatus.Answered_No_Reply_Spam;
					}
				case "AgentReQueue":
					{
						return MCCHandledStatus.Ringing_Agent_ReQueued;
					}
				//Rev3.2.2
				case "AgentForceFwd":
					{
						return MCCHandledStatus.Ringing_Agent_ForceForward;
					}
				//Rev3.2.2
				case "SysForceFwd":
					{
						return MCCHandledStatus.Ringing_System_ForceForward;
					}
				case "SysTransferFrom":
					{
						return MCCHandledStatus.TransferFrom_BySystem;
					}
				case "RoutingFailure":
					{
						return MCCHandledStatus.RoutingFailure;
					}
				case "DeletedFromQueue":
					{
						return MCCHandledStatus.DeletedFromQueue;
					}
				case "Abandoned":
					{
						return MCCHandledStatus.Abandoned;
					}
				case "ACDDelivered":
					{
						return MCCHandledStatus.ACD_Delivered;
					}
				case "DeliveredToPreferredAgent":
					{
						return MCCHandledStatus.DeliveredToPreferredAgent;
					}
				case "NonACDDelivered":
					{
						return MCCHandledStatus.NonAcdDelivered;
					}
				case "Picked":
					{
						return MCCHandledStatus.Picked;
					}
				case "Redirected":
					{
						return MCCHandledStatus.Redirected;
					}
				case "Declined":
					{
						return MCCHandledStatus.Declined;
					}
				case "FailedToEstablish":
					{
						return MCCHandledStatus.FailedToEstablish;
					}
				case "Timeout":
					{
						return MCCHandledStatus.Timeout;
					}
				case "System":
					{
						return MCCHandledStatus.System;
					}
				case "Synchronization":
					{
						return MCCHandledStatus.Synchronization;
					}
				default:
					{
						return MCCHandledStatus.Unknown;
					}
			}
		}

		/// <summary>
		/// Function to convert MCC DN types into something we can understand.
		/// </summary>
		/// <param name="device">Device description, e.g. ACD/MAILBOX.</param>
		/// <returns>Returns the device as understood by us.</returns>
		private DeviceTypes GetDeviceType(string device)
		{
			// Only the first character decides, and it is case-sensitive: "ACD" gives AgentGroup,
			// "MAILBOX" gives Mailbox, a leading 'Q' gives Queue, and lowercase or other letters
			// give Unknown.
			if (string.IsNullOrEmpty(device))
			{
				return DeviceTypes.Unknown;
			}

			char ch = device[0];

			switch (ch)
			{
				case 'A':
				{
					return DeviceTypes.AgentGroup;
				}

				case 'M':
				{
					return DeviceTypes.Mailbox;
				}

				case 'Q':
				{
					return DeviceTypes.Queue;
				}

				default:
				{
					return DeviceTypes.Unknown;
				}
			}
		}
        
        /// <summary>
		/// Function to parse the MCC agent make busy codes, mapping the system code.
		/// </summary>
		/// <param name="code">The make busy code.</param>
        private void ParseMKBCode(string code)
        {
            m_MkBCode = code;
            // "SM" in any case, such as "sm" or "Sm", is replaced by MKBCode.SystemMakeBusyCode;
            // every other code is stored as given.
            if (string.Compare(code, "SM", true) == 0)
            {
                m_MkBCode = MKBCode.SystemMakeBusyCode;
            }
        }

        private void ParseGroupList(string groupList)
        {
            // An empty list gives null rather than an empty array; otherwise groups are separated
            // by '=', e.g. "A=B" gives two entries.
            if(groupList == String.Empty)
            {
                Groups = null;
                return;
            }
            Groups = groupList.Split('=');
        }
		#endregion

		#region Utility functions -- DND

		/// <summary>
		/// Function to store the MCC agent DND code.
		/// </summary>
		/// <param name="code">The DND code.</param>
        private void ParseDNDCode(string code)
        {
            // Stored verbatim, with no mapping of special codes as the make-busy path does.
            m_dndCode = code;
        }
		#endregion
	}
}

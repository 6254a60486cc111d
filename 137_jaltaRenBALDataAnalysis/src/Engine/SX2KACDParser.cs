/*
 * Turns one line of an ACD record stream into typed fields held on a reusable parser instance.
 * Parse runs PreParse, which resets the fields through Init, sets aside raw OAI and VWM lines,
 * checks length and character classes in ValidateRecord, and reads the sequence number, the
 * function-code character at index 2 and the HHMMSS time in ExtractHeaderInfo. InternalParse then
 * picks one Extract method by function code, and that method slices fixed offsets chosen by the
 * record length. Every step reports through the shared m_LastError, and the Is...Event properties
 * only test the stored function code or the record length.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CallControl.Events.Formatters;
using System.Text.RegularExpressions;


namespace jaltaRen.BAL.DataAnalysis.Engine
{
	/// <summary>
	/// Keeps the fields of the most recent record only; a later Parse call on the same instance
	/// replaces them, and Clone does not copy them, so a caller that must keep a record has to read
	/// the values out first.
	/// </summary>
	public class SX2KACDParser : IACDParser, IParser, IComparable, ICloneable, IACDFunctionCode, IMiTAIFunctionCode, IACDParserMiTAIQueueSync
	{
		/// <summary>
		///     Node ID number of the phone system the record comes from. Not used on this platform.
		/// </summary>
		public void SetNodeID(int ID)
		{
		}
		
        /// <summary>
        /// Returns the raw record text last stored, which is the empty string on a fresh instance
        /// and after Init.
        /// </summary>
        public override string ToString()
        {
            return Record;
        }
    	
       
	    #region Constants
	    /// <summary>
	    /// ValidateRecord rejects lengths below 9, or of 350 and above, with BadLength. Two kinds
	    /// of record are exempt: client-info records with 'w' at index 2, which only log a warning,
	    /// and MiTAI stream records starting "--x", "--y" or "--z", which pass silently. Nine
	    /// characters hold the header: two sequence characters, the function code and HHMMSS.
	    /// </summary>
	    public const int SX2K_MIN_LEN_ANY_EVT = 9;			
	    public const int SX2K_MAX_LEN_ANY_EVT = 350;		
	    /// <summary>
	    /// Field widths in characters. Some also serve as start offsets in the Extract methods; the
	    /// 16 of SX2K_MAX_MITAI_CAUSE_NAME_SIZE is where the agent field begins in 25- and
	    /// 26-character agent records.
	    /// </summary>
	    public const int SX2K_MAX_AGT_ID_LEN = 7;
	    public const int SX2K_MAX_PATH_ID_LEN = 7;		
	    public const int SX2K_MAX_NETACD_PATH_ID_LEN = 14;		
	    public const int SX2K_MAX_LINE_NUMBER_LEN = 2;	
	    public const int SX2K_MAX_EXTN_ID_LEN = 7;			
	    public const int SX2K_MAX_GROUP_ID_LEN = 3;		
	    public const int SX2K_MAX_CWTG_LEN = 3;			
	    public const int SX2K_MAX_AGTAVAIL_LEN = 3;		
	    public const int SX2K_MAX_LWTG_LEN = 4;		
	    public const int SX2K_MAX_MITAI_NAME_LEN = 40;		
	    public const int SX2K_MAX_MITAI_ANS_AGENT_GRP_LEN = 1;				
	    public const int SX2K_MAX_MITAI_ANSBY_LEN = 1;			
	    public const int SX2K_MAX_NODE_ID_LEN = 2;				
	    public const int SX2K_MAX_MITAI_AGENT_COUNT_LEN = 4;	
	    public const int SX2K_MAX_MITAI_CAUSE_NAME_SIZE = 16;
	   
	    /// <summary>
	    /// Exact record lengths. Each Extract method picks its layout by comparing Record.Length
	    /// with these, and any other length gives BadLength. SX2K_LEN_PATH_EVT (22) and
	    /// SX2K_LEN_PATH_EX_EVT (23) are also reused as start offsets of later fields.
	    /// </summary>
	    public const int SX2K_LEN_AGENT_IDLE_EVT = 26;
	    public const int SX2K_LEN_AGENT_NON_IDLE_EVT = 25;
	    public const int SX2K_LEN_AGENT_ANS_ACD_EVT = 25;
	    public const int SX2K_LEN_AGENT_REMOTE_ANS_EVT = 32;
	    public const int SX2K_LEN_NEW_AGENT_REMOTE_ANS_EVT = 25;
	    public const int SX2K_LEN_AGENT_GRP_EVT = 29;
	    public const int SX2K_LEN_PATH_EVT = 22;
	    public const int SX2K_LEN_PATH_EX_EVT = 23;
	    public const int SX2K_LEN_DATE_EVT = 17;
	    public const int SX2K_LEN_AGENT_MITAI_REQ_EVT = 57;
	    
	    /// <summary>
	    /// Values of the character at index 25 of a 26-character idle record, mapped to
	    /// IdleAgentModifier by GetIdleAgentModifier.
	    /// </summary>
	    public const char SX2K_AGT_IDLE_MODIFIER = '0';
	    public const char SX2K_AGT_DND_MODIFIER = '1';
	    public const char SX2K_AGT_MKBUSY_MODIFIER = '2';
	    public const char SX2K_AGT_MKBUSY_AND_DND_MODIFIER = '3';
	    /// <summary>
	    /// Function codes, read from index 2 by ExtractHeaderInfo; the upper-case codes below are
	    /// exactly the set IsPBXEvent accepts.
	    /// </summary>
	    public const char SX2K_AGT_LOGIN_CODE = 'A';
	    public const char SX2K_AGT_LOGOUT_CODE = 'B';
	    public const char SX2K_AGT_SET_DND_CODE = 'C';
	    public const char SX2K_AGT_REM_DND_CODE = 'D';
	    public const char SX2K_AGT_SET_MB_CODE = 'E';
	    public const char SX2K_AGT_REM_MB_CODE = 'F';
	    public const char SX2K_AGT_ANS_ACD_CODE = 'G';
	    public const char SX2K_AGT_ANS_PER_CODE = 'H';
	    public const char SX2K_AGT_MAKE_OUT_CODE = 'I';
	    public const char SX2K_AGT_IDLE_CODE = 'J';
	    public const char SX2K_AGT_WORKTIMER_START_CODE = 'L';
	    public const char SX2K_AGT_WORKTIMER_STOP_CODE = 'M';
	    public const char SX2K_AGT_HOLD_ACTIVATE = 'N';
	    public const char SX2K_AGT_HOLD_RETRIEVE = 'O';
	    public const char SX2K_AGT_HOLD_ABANDON = 'P';
	    public const char SX2K_AGRP_CODE = 'K';
	    public const char SX2K_PATH_CODE = 'Q';
	    public const char SX2K_DATE_CODE = 'R';
	    public const char SX2K_AGT_ANS_REMOTE_CODE = 'S';
	    public const char SX2K_AGT_RINGING_CODE = 'T';
	    public const char SX2K_AGT_STOP_RINGING_CODE = 'U';
	    /// <summary>
	    /// Codes for MiTAI requests, sync, stream and client records. ValidateRecord demands a
	    /// letter at index 2 unless index 1 is '-', so records using the punctuation codes below
	    /// can only pass when index 1 is '-'.
	    /// </summary>
	    public const char SX2K_PFACD_MITAI_PATH_SET_DND_REQ = 'b';
	    public const char SX2K_PFACD_MITAI_PATH_SET_DND = 'c';
	    public const char SX2K_PFACD_MITAI_PATH_REMOVE_DND_REQ = 'd';
	    public const char SX2K_PFACD_MITAI_PATH_REMOVE_DND = 'e';
	    public const char SX2K_PFACD_MITAI_AGENT_LOGIN_REQ = 'f';
	    public const char SX2K_PFACD_MITAI_AGENT_LOGOUT_REQ = 'h';
	    public const char SX2K_PFACD_AGENT_SETMKBUSY_WITHREASON_CODE_REQ	= 'j';
	    public const char SX2K_PFACD_MITAI_AGENT_REMOVE_MKBUSY_REQ = 'l';
	    public const char SX2K_PFACD_MITAI_AGENT_REMOVE_WORK_TIMER_REQ = 'm';
	    public const char SX2K_PFACD_MITAI_AGENT_SET_DND_REQ = 'n';
	    public const char SX2K_PFACD_MITAI_AGENT_REMOVE_DND_REQ = 'p';
	    public const char SX2K_PFACD_MITAI_SYNC_QUEUE = 'r';
	    public const char SX2K_PFACD_MITAI_SYNC_AGENT_GRP = 's';
	    public const char SX2K_PFACD_MITAI_SYNC_AGENT = 't';
	    public const char SX2K_PFACD_MITAI_SYNC_FINISHED = 'u';
	    public const char SX2K_PFACD_MITAI_SYNC_STARTED = 'v';
	    public const char SX2K_PFACD_MITAI_STREAM_INFO_RECORD = 'x';
	    public const char SX2K_PFACD_MITAI_STREAM_EVENT_RECORD = 'y';
	    public const char SX2K_PFACD_MITAI_STREAM_CMD_RECORD = 'z';
	    public const char SX2K_PFACD_CLIENT_CALL_ANNOTATION = 'a';
	    public const char SX2K_PFACD_CALL_RECORDING = 'g';
	    public const char SX2K_PFACD_CLIENT_CALL_INFO_RECORD = 'w';
	    public const char SX2K_PFACD_EXTN_CLASSIFICATION_CODE = 'k'; 
	    public const char SX2K_PFACD_MITAI_AGENT_JOIN_GROUP_REQ = '$';
	    public const char SX2K_PFACD_MITAI_AGENT_LEAVE_GROUP_REQ = '%';
	    public const char SX2K_PFACD_MITAI_AGENT_JOIN_ALL_GROUPS_REQ = '^';
	    public const char SX2K_PFACD_MITAI_AGENT_LEAVE_ALL_GROUPS_REQ = '&';
	    public const char SX2K_PFACD_MITAI_EXTERNAL_AGENT_LOGIN_REQ = '@';
	    public const char SX2K_PFACD_MITAI_EXTERNAL_AGENT_LOGOUT_REQ = '#';
	    public const char SX2K_PFACD_MITAI_EXTERNAL_AGENT_CANCEL_RESEIZE_TIMER = '*';
	   
		#endregion
		
		#region Variables
		
		/// <summary>
		/// Outcome of the last parse: Unknown after Init, NoError once PreParse accepts the input,
		/// then overwritten by a failing step. Extract methods set errors but never clear them, and
		/// the assignments after a BadDataField still run.
		/// </summary>
		protected ACDParserReturnCodes m_LastError; 
		public int DataFileLineNumber { get; set; } 
        public DateTime DataFileDate { get; set; }     
		/// <summary>
		/// Raw record text; PreParse assigns this field directly, bypassing the Record setter and
		/// its CallControlEvent mirroring.
		/// </summary>
		protected string m_Record;
        /// <summary>
        /// Parsed from the first two characters; -1 until a header is read.
        /// </summary>
        protected int m_SeqNumber;
        /// <summary>
        /// The date parts stay -1 except after a date record, a classification-code record
        /// containing '|', or a MiTAI stream event record. AdjustTime treats -1 in any of them as
        /// "no date" and takes the date from its ACDTime argument instead.
        /// </summary>
        protected int m_Year;      
        protected int m_Month;         
        protected int m_Day;       
        /// <summary>
        /// Time of day from the header, -1 when unset; UpdateTime turns these into seconds since
        /// midnight.
        /// </summary>
        protected int m_Hours;     
        protected int m_Minutes;       
        protected int m_Seconds;       
        /// <summary>
        /// Filled only from the header of a MiTAI stream event record ('y').
        /// </summary>
        protected int mMilliseconds;    
        protected int mHourUtcOffSet;   
        protected int mMinuteUtcOffSet; 
        /// <summary>
        /// '?' after Init, so no Is...Event property matches an unparsed instance.
        /// </summary>
        protected char m_FunctionCode;        
        protected string m_Extn;     
        protected string m_Agent;        
        protected string m_Queue;     
        protected string m_AgentGrp;      
        protected string m_AccountCode;
		protected string m_Cluster;        
        /// <summary>
        /// Counts and waits from queue and agent group records, -1 when absent. The longest-wait
        /// values hold seconds converted from an MMSS field.
        /// </summary>
        protected int m_CW;        
        protected int m_LW;        
        protected int m_AA;     
        protected int m_RemCW;     
        protected int m_RemLW;     
        /// <summary>
        /// Line number from agent records, -1 when the record has none.
        /// </summary>
        protected int m_Line;      
        protected char m_IdleModifierChar;        
        protected IdleAgentModifier m_IdleModifier;
        protected string m_CausedByIP;
        protected string m_CausedByName;
        protected string m_Reason;
        protected string m_UserNotes;        
        protected string m_qs_Dialable;         
        protected string m_qs_Name;      
        protected int m_qs_AgentGroupCount;        
        protected string m_qs_AnsBy;     
        protected int m_qs_AgentCount; 
        /// <summary>
        /// Seconds since midnight, first counting hours and minutes only, then also seconds; both
        /// are computed by UpdateTime.
        /// </summary>
        protected int m_RecordGeneratedTime_HHMM_InSecs;       
        protected int m_RecordGeneratedTime_HHMMSS_InSecs;         
        protected string m_CallID;
        protected string m_CallInfo;

		public ParserTypes ParserType
		{
			get { return ParserTypes.SX2K_ACD; }
		}
		
		/// <summary>
		/// Assigning Record also copies the text into CallControlEvent, but only when
		/// CallControlEvent already holds a non-empty value; otherwise it stays empty.
		/// </summary>
		public string Record
		{
		    get {return m_Record;}
            set { m_Record = value; if (IsCallControlEventValid) CallControlEvent = value; }
		}

        public bool IsParsed
        {
            get { return (0 != m_LastError); }
        }

        /// <summary>
        /// SeqError counts as a successful parse, the same as NoError.
        /// </summary>
        public bool IsParsedSuccessfully
        {
            get { return ((ACDParserReturnCodes.NoError == m_LastError) || (ACDParserReturnCodes.SeqError == m_LastError)); }
        }

		public int RecordGeneratedTime_HHMMSS_InSecs
		{
			get {return m_RecordGeneratedTime_HHMMSS_InSecs;}		
		}
		
		public int RecordGeneratedTime_HHMM_InSecs
		{
			get {return m_RecordGeneratedTime_HHMM_InSecs;}	
		}

		/// <summary>
		/// Same value as RecordGeneratedTime_HHMMSS_InSecs, which CompareTo also sorts on.
		/// </summary>
		public int RecordStartTime
		{
			get {return RecordGeneratedTime_HHMMSS_InSecs;}			
		}
		
		public int SeqNumber
		{
			get {return m_SeqNumber;}
		}
		
		public virtual int Year
		{
			get {return m_Year;}
		}
		
		public virtual int Month
		{
			get {return m_Month;}
		}
		
		public virtual int Day
		{
			get {return m_Day;}
		}
		
		public int Hours
		{
			get {return m_Hours;}
		}
		
		public virtual int Minutes
		{
			get {return m_Minutes;}
		}
		
		public int Seconds
		{
			get {return m_Seconds;}
		}

		public char FunctionCode
		{
			get {return m_FunctionCode;}
		}
		
		public string Extn
		{
			get {return m_Extn;}
			internal set {m_Extn = value;}			
		}
		
		public bool IsExtnValid
		{
			get 
			{ 
                // Reads Extn.Length, so it relies on Init and the Extract methods never leaving
                // Extn null.
                return ((Extn.Length <= 0) ? false : true);			
            }
		}
		public string Agent
		{
			get {return m_Agent;}
		}
		
		public bool IsAgentValid
		{
			get 
			{ 
                return ((m_Agent.Length <= 0) ? false : true);			
			}
		}

        /// <summary>
        /// Falls back to the cluster when the queue text is empty: a record that set m_Cluster to
        /// "1234" and left m_Queue empty reports Queue as "1234". When both are empty it returns
        /// the empty queue string.
        /// </summary>
        public string Queue
        {
            get 
            {
                if (0 < m_Queue.Length)
                    return m_Queue;
                else if (0 < m_Cluster.Length)
                    return m_Cluster;
                return m_Queue;
            }
        }

        public bool IsQueueValid
        {
            get
            {
                return ((Queue.Length <= 0) ? false : true);			
            }
        }
		
		public string AgentGrp
		{
			get {return m_AgentGrp;}
		}
		
		public bool IsAgentGrpValid
		{
			get 
			{ 
                return ((m_AgentGrp.Length <= 0) ? false : true);			
			}
		}

        public string AccountCode
        {
            get { return m_AccountCode; }
        }

        public bool IsAccountCodeValid
        {
            get
            {
                // Unlike the other validity checks this one tolerates null. m_AccountCode is set
                // only by ExtractMiTAICallClassification, and Init does not clear it.
                return !string.IsNullOrEmpty(m_AccountCode);
            }
        }
		
		public string Cluster
		{
			get {return m_Cluster;}
		}
		
		public bool IsClusterValid
		{
			get 
			{ 
                return ((m_Cluster.Length <= 0) ? false : true);			
			}
		}

        public int Version
        {
            // No record-format version is reported by this parser; the value is fixed.
            get { return -1; }
        }

        public int Line
        {
            get { return m_Line; }
        }

        public IdleAgentModifier IdleModifier
        {
            get { return m_IdleModifier; }
        }

        public int AgentsAvail
        {
            get { return m_AA; }
        }

        public int CallsWaiting
        {
            get { return m_CW; }
        }

        public int LongestWaiting
        {
            get { return m_LW; }
        }

        public int RemoteCallsWaiting
        {
            get { return m_RemCW; }
        }

        public int RemoteLongestWaiting
        {
            get { return m_RemLW; }
        }

        public ACDParserReturnCodes LastError
        {
            get { return m_LastError; }
        }

        public bool IsAgentLoginEvent
        {
            get { return (SX2K_AGT_LOGIN_CODE == m_FunctionCode); }
        }

        public virtual bool IsAgentLogoutEvent
        {
            get { return (SX2K_AGT_LOGOUT_CODE == m_FunctionCode); }
        }
		
		public bool IsAgentSetDNDEvent
		{
			get { return (SX2K_AGT_SET_DND_CODE == m_FunctionCode); }			
		}
		
		public bool IsAgentRemoveDNDEvent
		{
			get { return (SX2K_AGT_REM_DND_CODE == m_FunctionCode); }			
		}
		
		public bool IsAgentSetMKBEvent
		{
			get { return (SX2K_AGT_SET_MB_CODE == m_FunctionCode); }			
		}
	
		public bool IsAgentRemoveMKBEvent
		{
			get { return (SX2K_AGT_REM_MB_CODE == m_FunctionCode); }			
		}
		
		public bool IsAgentRingingEvent
		{
			get { return (m_FunctionCode == SX2K_AGT_RINGING_CODE); }
		}
		
		public bool IsAgentNetworkEvent
		{
			get 
            { 
                // True for remote-answer records, and for ringing or stop-ringing records in the
                // 32-character network layout. A 25-character ringing record counts as local.
                return (IsAgentAnsNetACDEvent || 
				        (IsAgentRingingEvent && SX2K_LEN_AGENT_REMOTE_ANS_EVT == m_Record.Length) ||
				        (IsAgentStopRingingEvent && SX2K_LEN_AGENT_REMOTE_ANS_EVT == m_Record.Length));				
            }
		}
		
		public bool IsAgentStopRingingEvent
		{
			get { return (m_FunctionCode == SX2K_AGT_STOP_RINGING_CODE); }
		}
		
		public bool IsAgentAnsACDEvent
		{
			get { return (m_FunctionCode == SX2K_AGT_ANS_ACD_CODE); }
		}
	
		public bool IsAgentAnsNonACDEvent
		{
			get { return (m_FunctionCode == SX2K_AGT_ANS_PER_CODE); }
		}

        public bool IsAgentOutboundEvent
        {
            get { return (m_FunctionCode == SX2K_AGT_MAKE_OUT_CODE); }
        }
		
		public bool IsAgentIdleEvent
		{
			get { return (m_FunctionCode == SX2K_AGT_IDLE_CODE); }
		}
		
		public bool IsAgentNonIdleEvent
		{
			get 
			{
				// Covers every upper-case agent code except idle 'J'; the group 'K', queue 'Q' and
				// date 'R' codes are also left out.
				switch (m_FunctionCode)
				{
					case SX2K_AGT_LOGIN_CODE:                   
					case SX2K_AGT_LOGOUT_CODE:                     
					case SX2K_AGT_SET_DND_CODE:                    
					case SX2K_AGT_REM_DND_CODE:                    
					case SX2K_AGT_SET_MB_CODE:                     
					case SX2K_AGT_REM_MB_CODE:                     
					case SX2K_AGT_ANS_ACD_CODE:                    
					case SX2K_AGT_ANS_PER_CODE:                    
                    case SX2K_AGT_MAKE_OUT_CODE:
					case SX2K_AGT_WORKTIMER_START_CODE:            
					case SX2K_AGT_WORKTIMER_STOP_CODE:             
					case SX2K_AGT_HOLD_ACTIVATE:                   
					case SX2K_AGT_HOLD_RETRIEVE:                   
					case SX2K_AGT_HOLD_ABANDON:
					case SX2K_AGT_ANS_REMOTE_CODE:
					case SX2K_AGT_RINGING_CODE:
					case SX2K_AGT_STOP_RINGING_CODE:
						return true;                               
				}
				return false;
			}
		}
		
		public bool IsAgentWorktimerEvent
		{
			get { return (SX2K_AGT_WORKTIMER_START_CODE == m_FunctionCode); }	
		}
		
		public bool IsAgentRemoveWorktimerEvent
		{
			get { return (SX2K_AGT_WORKTIMER_STOP_CODE == m_FunctionCode); }			
		}
		
		public bool IsAgentHoldEvent
		{
			get { return (SX2K_AGT_HOLD_ACTIVATE == m_FunctionCode); }			
		}
		
		public bool IsAgentRetrieveHoldEvent
		{
			get { return (SX2K_AGT_HOLD_RETRIEVE == m_FunctionCode); }			
		}
		
		public bool IsAgentHoldAbdnEvent
		{
			get { return (SX2K_AGT_HOLD_ABANDON == m_FunctionCode); }			
		}
				
		public bool IsAgentAnsNetACDEvent
		{
			get { return (m_FunctionCode == SX2K_AGT_ANS_REMOTE_CODE); }
		}
		
		public bool IsQueueEvent
		{
			get { return (SX2K_PATH_CODE == m_FunctionCode); }	
		}
		
		public bool IsAgentGrpEvent
		{
			get { return (SX2K_AGRP_CODE == m_FunctionCode); }
		}
		
		public bool IsDateEvent
		{
			get { return (SX2K_DATE_CODE == m_FunctionCode); }			
		}
		
		public bool IsPBXEvent
		{
			get
			{
				// Accepts every upper-case function code defined above, which separates PBX
				// records from the lower-case and punctuation MiTAI and client codes.
				switch (m_FunctionCode)                
				{
					case SX2K_AGT_LOGIN_CODE:
					case SX2K_AGT_LOGOUT_CODE:
					case SX2K_AGT_SET_DND_CODE:
					case SX2K_AGT_REM_DND_CODE:
					case SX2K_AGT_SET_MB_CODE:
					case SX2K_AGT_REM_MB_CODE:
					case SX2K_AGT_ANS_ACD_CODE:
					case SX2K_AGT_ANS_PER_CODE:
                    case SX2K_AGT_MAKE_OUT_CODE:
					case SX2K_AGT_IDLE_CODE:
					case SX2K_AGRP_CODE:
					case SX2K_PATH_CODE:
					case SX2K_DATE_CODE:
					case SX2K_AGT_WORKTIMER_START_CODE:
					case SX2K_AGT_WORKTIMER_STOP_CODE:
					case SX2K_AGT_HOLD_ACTIVATE:
					case SX2K_AGT_HOLD_RETRIEVE:
					case SX2K_AGT_HOLD_ABANDON:
					
					case SX2K_AGT_ANS_REMOTE_CODE:
					case SX2K_AGT_RINGING_CODE:					
					case SX2K_AGT_STOP_RINGING_CODE:
						return true;
				}
				return false;
			}			
		}
		
		//Can't inlude Queue Sync and Agent Grp Sync because they don't have the right time 
		public bool IsPBXEventWithValidTime
		{
			get
			{
			    // Date records ('R') stay included; only agent group ('K') and queue ('Q') records
			    // are dropped from the PBX set.
			    bool retvalue = false;
			    if (IsPBXEvent)
				{
					switch (m_FunctionCode)                
					{
						case SX2K_AGRP_CODE:
					    	break;					
						case SX2K_PATH_CODE: 
					    	break;					
						default:					    					
						    retvalue = true;
						    break;
					}					    
				}			
				return retvalue;
			}
		}
		
		/// <summary>
		/// The MiTAI, client-detail, annotation and recording codes are all lower-case or
		/// punctuation, so those negations never exclude a PBX code, and the base result equals
		/// IsPBXEventWithValidTime. MKB-with-reason requests ('j') are then added, and so is any
		/// classification-code record ('k') and any record with a non-empty account code.
		/// </summary>
		public bool IsEventWithValidDateTime
		{
		    get 
		    {
		        bool retvalue = (IsPBXEventWithValidTime && 
                        !IsMiTAIRequestEvent && 
                        !IsClientCallDetailEvent &&
                        !IsClientCallAnnotationEvent &&
                        !IsCallRecordingEvent);
		        if (!retvalue && IsMiTAIAgentSetMKBReqEvent)
		            retvalue = true;
		        if (IsExtnCallClassificationCode || IsAccountCodeValid)
		            retvalue = true;
		        return retvalue;
		    }
		}
		
		/// <summary>
		/// Lists the MiTAI agent, queue-DND and sync codes, but not the external-agent codes '@',
		/// '#' and '*', which InternalParse still sends to ExtractMiTAIRequestInfo.
		/// </summary>
		public bool IsMiTAIRequestEvent
		{
			get
			{
				switch (m_FunctionCode)
				{
					case SX2K_PFACD_MITAI_AGENT_JOIN_ALL_GROUPS_REQ:	
					case SX2K_PFACD_MITAI_AGENT_LEAVE_ALL_GROUPS_REQ:
					case SX2K_PFACD_MITAI_AGENT_JOIN_GROUP_REQ:	
					case SX2K_PFACD_MITAI_AGENT_LEAVE_GROUP_REQ:
					
					case SX2K_PFACD_MITAI_PATH_SET_DND_REQ:
					case SX2K_PFACD_MITAI_PATH_SET_DND:		
					case SX2K_PFACD_MITAI_PATH_REMOVE_DND_REQ:	
					case SX2K_PFACD_MITAI_PATH_REMOVE_DND:	
					case SX2K_PFACD_MITAI_AGENT_LOGIN_REQ:	
					case SX2K_PFACD_MITAI_AGENT_LOGOUT_REQ:	
					case SX2K_PFACD_AGENT_SETMKBUSY_WITHREASON_CODE_REQ:
					case SX2K_PFACD_MITAI_AGENT_REMOVE_MKBUSY_REQ:
					case SX2K_PFACD_MITAI_AGENT_REMOVE_WORK_TIMER_REQ:
					case SX2K_PFACD_MITAI_AGENT_SET_DND_REQ:	
					case SX2K_PFACD_MITAI_AGENT_REMOVE_DND_REQ:	
					case SX2K_PFACD_MITAI_SYNC_QUEUE:				
					case SX2K_PFACD_MITAI_SYNC_AGENT_GRP:			
					case SX2K_PFACD_MITAI_SYNC_AGENT:			
					case SX2K_PFACD_MITAI_SYNC_FINISHED:			
					case SX2K_PFACD_MITAI_SYNC_STARTED:
						return true;
				}
				return false;
			}			
		}
		
		public bool IsClientCallDetailEvent
		{
			get { return (m_FunctionCode == SX2K_PFACD_CLIENT_CALL_INFO_RECORD); }
		}

        public bool IsClientCallAnnotationEvent
        {
            get { return (m_FunctionCode == SX2K_PFACD_CLIENT_CALL_ANNOTATION); }
        }

        public bool IsCallRecordingEvent
        {
            get { return (m_FunctionCode == SX2K_PFACD_CALL_RECORDING); }
        }
		
		public string CausedByIP
		{
			get {return m_CausedByIP;}
		}
		
		public string CausedByName
		{
			get {return m_CausedByName;}
		}
		
		public string Reason
		{
			get {return m_Reason;}
		}
		
		public string UserNotes
		{
			get {return m_UserNotes;}
		}
		
		public string CallID
		{
			get {return m_CallID;}
		}
		
		public string CallInfo
		{
			get {return m_CallInfo;}
		}

        public string QueueSync_Dialable
		{
			get {return m_qs_Dialable;}
		}
		
		public string QueueSync_Name
		{
			get {return m_qs_Name;}
		}
		
		public int QueueSync_AgentGroupCount
		{
			get {return m_qs_AgentGroupCount;}
		}
		
		public string QueueSync_AnswerBy
		{
			get {return m_qs_AnsBy;}
		}
	
		public int QueueSync_AgentCount
		{
			get {return m_qs_AgentCount;}
		}
        
        public bool IsPFMiTAIStreamEvent
        {
            get { return (m_FunctionCode == SX2K_PFACD_MITAI_STREAM_EVENT_RECORD); }
        }
		
		public bool IsPFMiTAIStreamInfoEvent
		{
			// Command records ('z') are grouped with info records ('x') here; event records ('y')
			// are reported by IsPFMiTAIStreamEvent instead.
			get { return (m_FunctionCode == SX2K_PFACD_MITAI_STREAM_INFO_RECORD || m_FunctionCode == SX2K_PFACD_MITAI_STREAM_CMD_RECORD); }
		}
        
        public bool IsCallControlEventValid
        {
            get { return !string.IsNullOrEmpty(CallControlEvent); }
        }

        /// <summary>
        /// Holds the whole line for MiTAI stream records, set by ExtractMiTAIStreamInfo; Init does
        /// not reset it.
        /// </summary>
        public string CallControlEvent { get; protected set; }

        /// <summary>
        /// Set by PreParse for lines starting "--,PFOAI". Such lines are rejected with
        /// RecordNotACDRTFormat, and this flag is how a caller tells them apart from malformed
        /// input.
        /// </summary>
        public bool IsRawOAIEvent { get; protected set; }

        /// <summary>
        /// Set by PreParse when the VWM parse of the line produces data; the line itself is still
        /// rejected with RecordNotACDRTFormat.
        /// </summary>
        public bool IsVWMEvent { get; protected set; }

		#endregion

        public bool IsExtnCallClassificationCode
        {
            get { return (m_FunctionCode == SX2K_PFACD_EXTN_CLASSIFICATION_CODE); }
        }

       
        /// <summary>
        /// Set by ValidateRecord for records starting "INFO" in any letter case. These records fail
        /// the digit check at index 1, and the flag only stops that failure from being logged.
        /// </summary>
        public bool IsInfoRecord { get; protected set; }
		public SX2KACDParser()
		{
	 		Init();
		}
	    
		/// <summary>
		/// Returns true only when PreParse and InternalParse both succeed. The try covers only
		/// InternalParse: any exception there, such as a Substring running past the end of a record
		/// shorter than its layout, becomes BadDataField and a false return.
		/// </summary>
		public bool Parse(string record)
		{
			var retVal = false;
			if (PreParse(record))
			    try
			    {
				    retVal = InternalParse(record);
			    }
			    catch (Exception)
			    {
				    m_LastError = ACDParserReturnCodes.BadDataField;
			    }
			return retVal;
		}
		
		public void ResetParser()
		{
			// The same reset that PreParse performs before every record.
			Init();	
		}
		
		/// <summary>
		/// Orders by HHMMSS seconds, but only when this instance parsed with NoError and obj is an
		/// SX2KACDParser; otherwise it returns 0. An earlier time gives -1 and anything else gives
		/// 1, so equal times also give 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			int Retint = 0;
			
			if (ACDParserReturnCodes.NoError == m_LastError)
			{
				var mobj = obj as SX2KACDParser;
				if (mobj != null)
					if (RecordGeneratedTime_HHMMSS_InSecs < mobj.RecordGeneratedTime_HHMMSS_InSecs)
						Retint = -1;				        
					else
						Retint =  1;
			}
			
			return Retint;
		}
		
		public virtual object Clone()
		{
			// Returns a new parser in its initial state; none of this instance's parsed fields are
			// copied.
			return (object) new SX2KACDParser();
		}

        /// <summary>
        /// Shifts the record's time by ts, taking the date from the record when all three parts are
        /// set and from ACDTime otherwise. Only a date that came from the record is written back;
        /// otherwise just the time changes, so 23:59:50 plus 20 s becomes 00:00:10 with the date
        /// still -1. Before a header is parsed the hours are -1, and the DateTime constructor
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void AdjustTime(TimeSpan ts, DateTime ACDTime)
        {
            DateTime date = DateTime.Now;
            if ((m_Year != -1) && (m_Month != -1) && (m_Day != -1))
            {
                date = new DateTime(m_Year, m_Month, m_Day, m_Hours, m_Minutes, m_Seconds);
            }
            else
            {
                date = new DateTime(ACDTime.Year, ACDTime.Month, ACDTime.Day, m_Hours, m_Minutes, m_Seconds);
            }
            date += ts;
            if ((m_Year != -1) && (m_Month != -1) && (m_Day != -1))
            {
                m_Year = date.Year;
                m_Month = date.Month;
                m_Day = date.Day;
            }
            m_Hours = date.Hour;
            m_Minutes = date.Minute;
            m_Seconds = date.Second;
            UpdateTime();
        }

        /// <summary>
        /// For example, 13:05:07 gives HHMM 13*3600 + 5*60 = 47100 and HHMMSS 47107. Negative
        /// seconds set only HHMMSS to -1. Negative hours or minutes set HHMM to -1 and leave HHMMSS
        /// at its previous value.
        /// </summary>
        private void UpdateTime()
        {
            if ((m_Hours >= 0) && (m_Minutes >= 0))
            {
                int num = (m_Hours * 3600) + (m_Minutes * 60);
                this.m_RecordGeneratedTime_HHMM_InSecs = num;
                if (m_Seconds >= 0)
                {
                    this.m_RecordGeneratedTime_HHMMSS_InSecs = num + m_Seconds;
                }
                else
                {
                    this.m_RecordGeneratedTime_HHMMSS_InSecs = -1;
                }
            }
            else
            {
                this.m_RecordGeneratedTime_HHMM_InSecs = -1;
            }
        }

        public bool IsMiTAIAgentRingingEvent
        {
		    // Fixed false: no function code of this format maps to this event.
		    get { return false;}
        }
		
        public bool IsMiTAIQueueSetDNDReqEvent
        {		        
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_PATH_SET_DND_REQ);
            }
        }

        public bool IsMiTAIQueueSetDNDEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_PATH_SET_DND);
            }
        }

        public bool IsMiTAIQueueRemoveDNDReqEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_PATH_REMOVE_DND_REQ);
            }
        }

        public bool IsMiTAIQueueRemoveDNDEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_PATH_REMOVE_DND);
            }
        }

        public bool IsMiTAIAnyQueueDNDEvent
        {
		    get 
            {
			    bool ret = false; 
                if (IsMiTAIQueueSetDNDEvent || IsMiTAIQueueSetDNDReqEvent || 
				    IsMiTAIQueueRemoveDNDEvent || IsMiTAIQueueRemoveDNDReqEvent)
				    ret = true;
				    
				return ret;
            }
        }

        public bool IsMiTAIAgentLoginReqEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_AGENT_LOGIN_REQ);
            }
        }

        public bool IsMiTAIAgentLoginEvent
        {
			// Also fixed false, like the other non-request MiTAI agent properties below; only the
			// ...Req variants test the function code.
			get {return false;}
        }

        public bool IsMiTAIAgentLogoutReqEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_AGENT_LOGOUT_REQ);
            }
        }

        public bool IsMiTAIAgentLogoutEvent
        {
			get {return false;}
        }

        public bool IsMiTAIAgentSetMKBReqEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_AGENT_SETMKBUSY_WITHREASON_CODE_REQ);
            }
        }

        public bool IsMiTAIAgentSetMKBEvent
        {
			get {return false;}
        }
		
		public bool IsMiTAIAgentRemoveMKBReqEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_AGENT_REMOVE_MKBUSY_REQ);
            }
        }

        public bool IsMiTAIAgentRemoveMKBEvent
        {
			get {return false;}
        }

        public bool IsMiTAIAgentSetDNDReqEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_AGENT_SET_DND_REQ);
            }
        }

        public bool IsMiTAIAgentSetDNDEvent
        {
			get {return false;}
        }

        public bool IsMiTAIAgentRemoveDNDReqEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_AGENT_REMOVE_DND_REQ);
            }
        }

        public bool IsMiTAIAgentRemoveDNDEvent
        {
			get {return false;}
        }		
				
        public bool IsMiTAIAgentSyncQueueEvent
        {
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_SYNC_QUEUE);
            }
        }
		
		public bool IsMiTAIAgentSyncAgentGrpEvent
		{
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_SYNC_AGENT_GRP);
            }
		}
		
		public bool IsMiTAIAgentSyncAgentEvent
		{
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_SYNC_AGENT);
            }
		}
		
		public bool IsMiTAISyncFinishEvent
		{
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_SYNC_FINISHED);
            }
		}
		
		public bool IsMiTAISyncStartEvent
		{
		    get 
            {
				return (m_FunctionCode == SX2K_PFACD_MITAI_SYNC_STARTED);
            }
		}
		
		public bool IsMiTAISyncEvent
		{
            get
            {
				// True for the sync start and finish records and the three sync record kinds,
				// which are the codes InternalParse sends to ExtractMiTAISyncInfo.
				var Retval = false;
				if (IsMiTAISyncStartEvent || IsMiTAISyncFinishEvent || IsMiTAIAgentSyncQueueEvent || 
				    IsMiTAIAgentSyncAgentGrpEvent || IsMiTAIAgentSyncAgentEvent)
					Retval = true;
				return Retval;
            }
		}
		
		public bool IsMitaiJustBeforeMidnight
		{
			get			
			{
				// True for 23:59:57, 23:59:58 and 23:59:59; at 23:59:56, 60 - 56 = 4 is not below
				// 4.
				return (Hours == 23 && Minutes == 59 && (60-Seconds) < 4);
			}			
		}	
		
		/// <summary>
		/// Resets the parsed fields to their absent values: -1 for numbers, empty strings, '?' for
		/// the function code and Unknown for m_LastError. It does not touch m_AccountCode,
		/// GlobalCallID, VWMData, CallControlEvent, the IsRawOAIEvent, IsVWMEvent and IsInfoRecord
		/// flags, the idle modifier, milliseconds, UTC offsets or the seconds-since-midnight
		/// totals, which keep earlier values until reassigned.
		/// </summary>
		protected virtual void Init()
		{
			m_LastError = ACDParserReturnCodes.Unknown;
			m_Record = String.Empty;
            m_SeqNumber = -1;
            m_Year = -1;
            m_Month = -1;
            m_Day = -1;
            m_Hours = -1;
            m_Minutes = -1;
            m_Seconds = -1;
            m_FunctionCode = '?';
            Extn = String.Empty;
            m_Agent = String.Empty;
            m_Queue = String.Empty;
            m_AgentGrp = String.Empty;
            m_Cluster = String.Empty;
            m_UserNotes = String.Empty;
            m_CW = -1; 
            m_LW = -1;
            m_AA = -1;
            m_RemCW = -1;
            m_RemLW = -1;
            m_Line = -1;
            m_CausedByIP = String.Empty;
            m_CausedByName = String.Empty;
            m_Reason = String.Empty;
            m_qs_Dialable = String.Empty;
            m_qs_Name = String.Empty;
            m_qs_AgentGroupCount = -1;
            m_qs_AnsBy = String.Empty;
            m_qs_AgentCount = -1;
            m_CallID = String.Empty;
            m_CallInfo = String.Empty;
		}

        /// <summary>
        /// Checks the length, then the character class at each position, setting BadLength or
        /// RecordNotACDRTFormat on failure. Records with '-' at index 1 skip the character checks
        /// altogether, which lets MiTAI stream and classification-code records through whatever
        /// their content.
        /// </summary>
        protected virtual bool ValidateRecord()
        {
            if ((SX2K_MIN_LEN_ANY_EVT > m_Record.Length) || (SX2K_MAX_LEN_ANY_EVT <= m_Record.Length))            
            {
                // The m_Record.Length > 2 guard keeps the read of index 2 inside short input
                // before the client-info exemption is tested.
                if (m_Record.Length > 2 && m_Record[2] == SX2K_PFACD_CLIENT_CALL_INFO_RECORD)
                {
                    Logger.Log(Level.Warning, "***WARNING*** ACD Parsing warning! Client Info record length {0} is invalid for ACD Record {1} ", m_Record.Length, m_Record);
                }
                // Can be commented if client info records turn up to be a problem, but this is a good sanitycheck
                else if (!IsMiTAIStreamRecord)
                {
                    m_LastError = ACDParserReturnCodes.BadLength;
                    return false;
                }
            }                              
            bool retVal = true;
            bool isAnsrPlatEvent = false;
            bool isAnsrPlatU2KQueueEvent = false;
            IsInfoRecord = m_Record.StartsWith("INFO", true, CultureInfo.InvariantCulture);
            int errorIndex = -1;
            if (m_Record[1] != '-')
            {
				bool is3DecimalAgentNumber = false;
                for (int i = 0, length = m_Record.Length; i < length; ++i)
                {
                    // The scan stops at the first failing index, so errorIndex points at the
                    // earliest bad character.
                    if (!retVal)
                        break;
                    switch (i)
                    {
                        case 0:
                            continue;
                        case 1:
                            if (!Char.IsDigit(m_Record[i]))
                            {
                                retVal = false;
                                errorIndex = i;
                            }
                            continue;
                        case 2:
                            
							if (!Char.IsLetter(m_Record[i]))
                            {
                                retVal = false;
                                errorIndex = i;
                            }			
                            else if (m_Record[i] == 'A')
						    { 
						       isAnsrPlatEvent = true;
						    }
						    else if ('J' == m_Record[i])
						    {
						    	is3DecimalAgentNumber = true;
						    }
                            else if (m_Record[i] == 'E')
                            {
                                isAnsrPlatU2KQueueEvent = true;
                            }
			                
                            continue;
						
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8://just used for AgtGrp Event CWTG But it is ok to validate as number always
                            // Indices 3 to 8 hold the HHMMSS time and must all be digits.
                            if (!Char.IsDigit(m_Record[i]))
                            {
                                retVal = false;
                                errorIndex = i;
                            }
                            continue;
                        case 9:
							// Index 9 accepts a digit, 'P', '*', '#', 'G' or 'U', and a space only
							// for the 'A', 'E' and 'J' codes flagged above. For example, a 'G'
							// record with a space at index 9 fails here.
							if (!Char.IsDigit(m_Record[i]) &&
								 m_Record[i] != 'P' &&
								 m_Record[i] != '*' &&
								 m_Record[i] != '#' &&
								 m_Record[i] != 'G' &&
								 m_Record[i] != 'U' &&
								 !((isAnsrPlatEvent || is3DecimalAgentNumber || isAnsrPlatU2KQueueEvent) && m_Record[i] == ' '))
							{
								retVal = false;
								errorIndex = i;
                                if (isAnsrPlatU2KQueueEvent && Logger.ShouldLog(Level.Debug))
                                    Logger.Log(Level.Debug, "SX2KACDParser.ValidateRecord MKB is invalid {0}", IsMiTAIStreamRecord);
							}

                            continue;
                    }
                    // From index 10 onward only digits, spaces, '*' and '#' are allowed, so a
                    // letter anywhere past index 9 rejects the record.
                    if (!Char.IsDigit(m_Record[i]) && m_Record[i] != ' ' && m_Record[i] != '*' && m_Record[i] != '#')
                    {
                        retVal = false;
                        errorIndex = i;
                    }
                }
            }//if != - in 1 index

            if (!retVal)
            {
                m_LastError =  ACDParserReturnCodes.RecordNotACDRTFormat;
                // A record starting "INFO" is rejected without the error being logged.
                if (0 <= errorIndex && !IsInfoRecord)
                {                   
                    Logger.Log( Level.Error, 
                                new Token(typeof(SX2KACDParser)), 
                                "Parsing error at character {0} of ACD record '{1}'", errorIndex, m_Record);
                }
            }
            return retVal;
        }

		/// <summary>
		/// Init runs first so the reset fields hold nothing from the previous record, and
		/// m_LastError becomes NoError so that later steps can test it. Null or empty input fails
		/// with BadLength.
		/// </summary>
		protected virtual bool PreParse(string record)
		{
			Init();
			m_LastError = ACDParserReturnCodes.NoError;

			if (string.IsNullOrEmpty(record))
			{						
				m_LastError = ACDParserReturnCodes.BadLength;
				return false;
			}

			m_Record = record;
            // Raw OAI and VWM lines return false with RecordNotACDRTFormat; callers tell them
            // apart from broken records through IsRawOAIEvent and IsVWMEvent.
            if (GetIsRawOAIEvent(record))
            {
                IsRawOAIEvent = true;
                m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                return false;
            }
            if (jaltaRen.BAL.DataAnalysis.VWM.GetIsVWMEvent(record))
            {
                // The VWM line is parsed only while VWMData is still null. Its UTC timestamp,
                // converted to local time, supplies the hours, minutes and seconds, while the date
                // fields stay -1.
                if (VWMData == null)
                     VWMData = jaltaRen.BAL.DataAnalysis.VWM.ParseRecord(record);
                
                if (VWMData != null)
                {
                    setRecordTime(jaltaRen.BAL.DataAnalysis.VWM.GetTimeStampUTC(VWMData).ToLocalTime());
                    IsVWMEvent = true;
                }
                m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                return false;
            }
            // Validation has to come first, because header extraction indexes up to position 8
            // without a length check of its own.
            if (!ValidateRecord())
                return false;

			if (!ExtractHeaderInfo())
				return false;
			
			return true;		
		}

        /// <summary>
        /// Sets only the time of day; the date fields are left as they are.
        /// </summary>
        private void setRecordTime(DateTime timeStamp)
        {
            m_Hours = timeStamp.Hour;
            m_Minutes = timeStamp.Minute;
            m_Seconds = timeStamp.Second;            
            UpdateTime();
        }
		
		protected virtual bool ExtractHeaderInfo()
		{
			// The sequence number and function code are read for every record, including records
			// that start with "--".
			m_SeqNumber = m_Record.Substring(0, 2).GetValidNumber();
			m_FunctionCode = m_Record[2];
			
			//Extract the HHMMSS info
			//Assuming already in HHMMSS format
            if (m_FunctionCode != SX2K_PFACD_MITAI_STREAM_EVENT_RECORD)
            {
                m_Hours = m_Record.Substring(3, 2).GetValidNumber();
                m_Minutes = m_Record.Substring(5, 2).GetValidNumber();
                m_Seconds = m_Record.Substring(7, 2).GetValidNumber();
                if (IsExtnCallClassificationCode && m_Record.Contains("|"))
                {
                    var headerData = PipeDelimitedFormatter.ExtractClassCodeServerTime(m_Record);
                    m_Day = headerData.Day;
                    m_Month = headerData.Month;
                    m_Year = headerData.Year;
                }
            }
            else
            {
                try
                {
                    // Stream event records carry a pipe-delimited header instead. Its event time
                    // supplies the date, time and milliseconds, and the header also gives the UTC
                    // hour and minute offsets. If deserializing throws, the time is zeroed and
                    // false is returned with m_LastError still NoError.
                    var header = PipeDelimitedFormatter.DesearializeHeader(m_Record);                 
                    m_Day = header.EventTime.Day;
                    m_Month = header.EventTime.Month;
                    m_Year = header.EventTime.Year;
                    m_Hours = header.EventTime.Hour;
                    m_Minutes = header.EventTime.Minute;
                    m_Seconds = header.EventTime.Second;
                    mMilliseconds = header.EventTime.Millisecond;
                    mHourUtcOffSet = header.HourUtcOffSet;
                    mMinuteUtcOffSet = header.MinuteUtcOffSet;
                }
                catch (Exception)
                {
                    Logger.Log(Level.Error, "Cannot process this record {0} ", m_Record);
                    m_Hours = 0;
                    m_Minutes = 0;
                    m_Seconds = 0;
                    return false;
                }
            }
			// A time outside 00:00:00 to 23:59:59 gives RecordNotACDRTFormat, and UpdateTime is
			// skipped for that record.
			if ((m_Hours < 0 || m_Hours > 23) ||
				(m_Minutes < 0 || m_Minutes > 59) || 
				(m_Seconds < 0 || m_Seconds > 59)
				)
			{
				m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
				return false;		
			}
			UpdateTime();
			return true;
		}
		
		/// <summary>
		/// Agent group records must be exactly 29 characters: group 9-11, calls waiting 12-14,
		/// agents available 15-17, longest wait as MMSS at 18-21, remote calls waiting 22-24 and
		/// remote longest wait as MMSS at 25-28. The group is converted to an int and back, so it
		/// holds the numeric text rather than the raw characters.
		/// </summary>
		protected virtual bool ExtractAgentGrpInfo()
		{
			if (SX2K_LEN_AGENT_GRP_EVT == m_Record.Length)
			{				
				m_AgentGrp = m_Record.Substring(9, 3).GetValidNumber().ToString();
				m_CW = m_Record.Substring(12, 3).GetValidNumberCouldBeBlank();
				m_AA = m_Record.Substring(15, 3).GetValidNumberCouldBeBlank();
				m_LW = GetValidLWTGTimeFromMMSS(m_Record.Substring(18, 4));
				
				// Calls waiting and agents available must be 0 to 999, and the longest wait 0 to
				// 6000 seconds. A bad value sets BadDataField, but the remote fields below are
				// still read, and they get no range check.
				if ((m_CW < 0 || m_CW > 999) ||				
					(m_AA < 0 || m_AA > 999) ||				
					(m_LW < 0 || m_LW > 6000))       // 60 m (if we load it again)
				{
					m_LastError = ACDParserReturnCodes.BadDataField;
				}						
				m_RemCW = m_Record.Substring(SX2K_LEN_PATH_EVT, 3).GetValidNumberCouldBeBlank();
				m_RemLW = GetValidLWTGTimeFromMMSS(m_Record.Substring(25, 4));								
			}
			else
			{
				m_LastError = ACDParserReturnCodes.BadLength;
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);			
		}
		
		/// <summary>
		/// Queue records come in two widths: 23 characters with a four-character queue id at 9-12,
		/// or 22 characters with a three-character id at 9-11. The count and wait fields follow,
		/// shifted by one in the wider form. The id gets a "P" prefix, so "045" becomes "P045".
		/// </summary>
		protected virtual bool ExtractQueueInfo()
		{
			if (SX2K_LEN_PATH_EX_EVT == m_Record.Length)
			{
				m_Queue = "P" + m_Record.Substring(9, 4);
				m_CW = m_Record.Substring(13, 3).GetValidNumberCouldBeBlank();
				m_AA = m_Record.Substring(16, 3).GetValidNumberCouldBeBlank();
				m_LW = GetValidLWTGTimeFromMMSS(m_Record.Substring(19, 4));
				
				// Agents available may be -1 here, unlike in agent group records.
				if ((m_CW < 0 || m_CW > 999) ||				
					(m_AA < -1 || m_AA > 999) ||				
					(m_LW < 0 || m_LW > 6000))       // 60 m (if we load it again)
				{
					m_LastError = ACDParserReturnCodes.BadDataField;
				}				
			}
			else if (SX2K_LEN_PATH_EVT == m_Record.Length)
			{
				m_Queue = "P" + m_Record.Substring(9, 3);
				m_CW = m_Record.Substring(12, 3).GetValidNumberCouldBeBlank();
				m_AA = m_Record.Substring(15, 3).GetValidNumberCouldBeBlank();
				m_LW = GetValidLWTGTimeFromMMSS(m_Record.Substring(18, 4));
				
				if ((m_CW < 0 || m_CW > 999) ||				
					(m_AA < -1 || m_AA > 999) ||				
					(m_LW < 0 || m_LW > 6000))       // 60 m (if we load it again)
				{
					m_LastError = ACDParserReturnCodes.BadDataField;
				}				
			}
			else
			{
				m_LastError = ACDParserReturnCodes.BadLength;	
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);		
		}
		
		/// <summary>
		/// Date records must be 17 characters: year 9-12, month 13-14, day 15-16. The year must be
		/// 1998 to 2037 and the day 1 to 31, and the day is not checked against the month.
		/// </summary>
		protected virtual bool ExtractDateInfo()
		{
			if (SX2K_LEN_DATE_EVT == m_Record.Length)
			{	
				//We don't seem to use these, but extract for completeness
				m_Year = m_Record.Substring(9, 4).GetValidNumber();
				m_Month = m_Record.Substring(13, 2).GetValidNumber();
				m_Day = m_Record.Substring(15, 2).GetValidNumber();
				
				if ((m_Year < 1998 || m_Year > 2037) ||
					(m_Month < 1 || m_Month > 12) ||
					(m_Day < 1 || m_Day > 31))
				{
					m_LastError = ACDParserReturnCodes.BadDataField;
				}	
			}
			else
			{
				m_LastError = ACDParserReturnCodes.BadLength;
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);
		}
		
		protected virtual bool ExtractRingingInfo()//ExtractAgentRingingInfo
		{
			if (SX2K_LEN_NEW_AGENT_REMOTE_ANS_EVT == m_Record.Length)
			{
				m_Queue = m_Record.Substring(9, SX2K_MAX_PATH_ID_LEN).TrimEnd();
				m_Agent = m_Record.Substring(SX2K_MAX_MITAI_CAUSE_NAME_SIZE, SX2K_MAX_AGT_ID_LEN).TrimEnd();	
				m_Line = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_LINE_NUMBER_LEN).GetValidNumber();
				if(m_FunctionCode == SX2K_AGT_STOP_RINGING_CODE)
				{
					string PathNo = m_Record.Substring(9, SX2K_MAX_PATH_ID_LEN).TrimEnd();				
					if (PathNo == m_Agent)
						m_Extn = PathNo;
				}
 			    				
			}
			else if (SX2K_LEN_AGENT_REMOTE_ANS_EVT == m_Record.Length)
			{
				// The 32-character network layout holds a 14-character path at 9-22. When the
				// trimmed path is longer than 4, its first four characters become the cluster and
				// the text from index 5 becomes the queue, so "1234 P100" gives cluster "1234" and
				// queue "P100". The agent is at 23-29 and the line at 30-31.
				m_Queue = m_Record.Substring(9, SX2K_MAX_NETACD_PATH_ID_LEN).TrimEnd();
                if (4 < m_Queue.Length)
                {                    
                    m_Cluster = m_Queue.Substring(0, 4);
                    m_Queue = m_Queue.Substring(5);
                }
				m_Agent = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_AGT_ID_LEN).TrimEnd();	
				m_Line = m_Record.Substring(30, SX2K_MAX_LINE_NUMBER_LEN).GetValidNumber();
			}
			else
			{
				m_LastError = ACDParserReturnCodes.BadLength;
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);						
		}
		
		/// <summary>
		/// Remote-answer ('S') records. The 32-character form reads the cluster at 9-12 and the
		/// queue at 13-22 at fixed positions, unlike the path split in ExtractRingingInfo. The
		/// 25-character form has no cluster and matches the local answer layout.
		/// </summary>
		protected virtual bool ExtractRemoteACDInfo()
		{
			if (SX2K_LEN_AGENT_REMOTE_ANS_EVT == m_Record.Length)
			{
				m_Cluster = m_Record.Substring(9, 4).TrimEnd();
				m_Queue = m_Record.Substring(13, 10).TrimEnd();
				m_Agent = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_AGT_ID_LEN).TrimEnd();	
				m_Line = m_Record.Substring(30, SX2K_MAX_LINE_NUMBER_LEN).GetValidNumber();
			}
			else if (SX2K_LEN_NEW_AGENT_REMOTE_ANS_EVT == m_Record.Length)
			{
				m_Cluster = "";
				m_Queue = m_Record.Substring(9, SX2K_MAX_PATH_ID_LEN).TrimEnd();
				m_Agent = m_Record.Substring(SX2K_MAX_MITAI_CAUSE_NAME_SIZE, SX2K_MAX_AGT_ID_LEN).TrimEnd();	
				m_Line = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_LINE_NUMBER_LEN).GetValidNumber();
			}
			else
			{
				m_LastError = ACDParserReturnCodes.BadLength;
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);											
		}
		
		protected virtual bool ExtractNonIdleInfo()
		{
			if (SX2K_LEN_NEW_AGENT_REMOTE_ANS_EVT == m_Record.Length)
			{
				Extn = m_Record.Substring(9, SX2K_MAX_EXTN_ID_LEN).TrimEnd();
				m_Agent = m_Record.Substring(SX2K_MAX_MITAI_CAUSE_NAME_SIZE, SX2K_MAX_AGT_ID_LEN).TrimEnd();	
				m_Line = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_LINE_NUMBER_LEN).GetValidNumber();
			}
			else
			{
				m_LastError = ACDParserReturnCodes.BadLength;
			}
					
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);						
		}
		
		/// <summary>
		/// Idle records are 26 characters: the 25-character agent layout plus the modifier at index
		/// 25.
		/// </summary>
		protected virtual bool ExtractIdleInfo()
		{
			if (SX2K_LEN_AGENT_IDLE_EVT == m_Record.Length)
			{
				Extn = m_Record.Substring(9, SX2K_MAX_EXTN_ID_LEN).TrimEnd();
				m_Agent = m_Record.Substring(SX2K_MAX_MITAI_CAUSE_NAME_SIZE, SX2K_MAX_AGT_ID_LEN).TrimEnd();	
                // A blank extension is replaced by the agent id, so an idle record always names
                // the agent's position when it names an agent.
                if (String.IsNullOrWhiteSpace(Extn))
                    Extn = m_Agent;
				m_Line = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_LINE_NUMBER_LEN).GetValidNumber();
				m_IdleModifierChar = m_Record[25];
				m_IdleModifier = GetIdleAgentModifier(m_IdleModifierChar);
				// The enum's zero value is taken as an unreadable modifier.
				if (0 == m_IdleModifier)
				{
					m_LastError = ACDParserReturnCodes.BadDataField;
				}						
			}
			else
			{
				m_LastError = ACDParserReturnCodes.BadLength;
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);						
		}

		/// <summary>
		/// '0' maps to none set, '1' to DND, '2' to MKB and '3' to both; any other character maps
		/// to Unknown.
		/// </summary>
		protected static IdleAgentModifier GetIdleAgentModifier(char v)
		{
			IdleAgentModifier retModifier;
			switch (v)
			{
			    case SX2K_AGT_IDLE_MODIFIER:
			    {
				    retModifier = IdleAgentModifier.NoDNDNoMKBSet;	
				    break;
			    }
			    case SX2K_AGT_DND_MODIFIER:
			    {
				    retModifier = IdleAgentModifier.DNDSet;	
				    break;
			    }
			    case SX2K_AGT_MKBUSY_MODIFIER:
			    {
				    retModifier = IdleAgentModifier.MKBSet;	
				    break;
			    }
			    case SX2K_AGT_MKBUSY_AND_DND_MODIFIER:
			    {
				    retModifier = IdleAgentModifier.MKBAndDNDSet;	
				    break;
			    }
			    default:
			    {
				    retModifier = IdleAgentModifier.Unknown;	
				    break;
			    }
			}
			
			return retModifier;
		}

		/// <summary>
		/// Queue DND records have no length check; a record too short for these slices throws, and
		/// Parse turns that into BadDataField. The queue is at 9-15, the caused-by IP at 23-38 and
		/// the caused-by name at 39-54.
		/// </summary>
		protected virtual bool ExtractQueueDnDInfo()
		{
			m_Queue = m_Record.Substring(9, SX2K_MAX_PATH_ID_LEN).TrimEnd();
			m_CausedByIP = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_MITAI_CAUSE_NAME_SIZE).TrimEnd();
			m_CausedByName = m_Record.Substring(39, SX2K_MAX_MITAI_CAUSE_NAME_SIZE).TrimEnd();
			
			// The reason runs from index 55 to the end, since the length argument works out to
			// Length - 55. It is read only when the record is longer than 57, so a 60-character
			// record gives characters 55-59.
			if (m_Record.Length > SX2K_LEN_AGENT_MITAI_REQ_EVT)
				m_Reason = m_Record.Substring(55, m_Record.Length - (SX2K_LEN_AGENT_MITAI_REQ_EVT - 2)).TrimEnd();
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);		
		}
		
		protected virtual bool ExtractMiTAIRequestInfo()
		{
			Extn = m_Record.Substring(9, SX2K_MAX_EXTN_ID_LEN).TrimEnd();
			m_Agent = m_Record.Substring(SX2K_MAX_MITAI_CAUSE_NAME_SIZE, SX2K_MAX_AGT_ID_LEN).TrimEnd();
			m_Line = m_Record.Substring(SX2K_LEN_PATH_EX_EVT, SX2K_MAX_LINE_NUMBER_LEN).GetValidNumber();
			
			m_CausedByIP = m_Record.Substring(25, SX2K_MAX_MITAI_CAUSE_NAME_SIZE).TrimEnd();
			m_CausedByName = m_Record.Substring(41, SX2K_MAX_MITAI_CAUSE_NAME_SIZE).TrimEnd();
			
			if (m_Record.Length > SX2K_LEN_AGENT_MITAI_REQ_EVT)
			{
				m_Reason = m_Record.Substring(SX2K_LEN_AGENT_MITAI_REQ_EVT, m_Record.Length - SX2K_LEN_AGENT_MITAI_REQ_EVT).TrimEnd();
				// For make-busy-with-reason ('j'), a reason of "SM" in any letter case is replaced
				// by "-1"; UserNotes then copies the reason after that substitution.
				if(m_FunctionCode == SX2K_PFACD_AGENT_SETMKBUSY_WITHREASON_CODE_REQ && m_Reason != null && string.Compare(m_Reason, "SM", true) == 0)
				{
					m_Reason = "-1";
				}
								
				//The following part initially applied to MITAI request and it still is used to UserNotes
				m_UserNotes = m_Reason;
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);	
		}
		
		/// <summary>
		/// Sync fields start at index 11. Queue sync has dialable 11-17, queue 18-24, name 25-64
		/// and agent group count at 65. Agent group sync has dialable 11-17, group 18-24, name
		/// 25-64, queue 65-71, answer-by at 72 and agent count 73-76. Agent sync has agent 11-17,
		/// name 18-57 and group 58-64. Start and finish records carry nothing past the header.
		/// </summary>
		protected virtual bool ExtractMiTAISyncInfo()
		{
			switch (FunctionCode)
			{
				case SX2K_PFACD_MITAI_SYNC_QUEUE:
					m_qs_Dialable = m_Record.Substring(11, SX2K_MAX_PATH_ID_LEN).TrimEnd();
					m_Queue = m_Record.Substring(18, SX2K_MAX_PATH_ID_LEN).TrimEnd();
					m_qs_Name = m_Record.Substring(25, SX2K_MAX_MITAI_NAME_LEN).TrimEnd();
					m_qs_AgentGroupCount = m_Record.Substring(65, SX2K_MAX_MITAI_ANS_AGENT_GRP_LEN).GetValidNumber();
					break;
				case SX2K_PFACD_MITAI_SYNC_AGENT_GRP:
					m_qs_Dialable = m_Record.Substring(11, SX2K_MAX_PATH_ID_LEN).TrimEnd();
					m_AgentGrp = m_Record.Substring(18, SX2K_MAX_PATH_ID_LEN).TrimEnd();
					m_qs_Name = m_Record.Substring(25, SX2K_MAX_MITAI_NAME_LEN).TrimEnd();
					m_Queue = m_Record.Substring(65, SX2K_MAX_PATH_ID_LEN).TrimEnd();
					m_qs_AnsBy = m_Record.Substring(72, SX2K_MAX_MITAI_ANSBY_LEN);
					m_qs_AgentCount = m_Record.Substring(73, SX2K_MAX_MITAI_AGENT_COUNT_LEN).GetValidNumber();
					break;
				case SX2K_PFACD_MITAI_SYNC_AGENT:
					m_Agent = m_Record.Substring(11, SX2K_MAX_EXTN_ID_LEN).TrimEnd();
					m_qs_Name = m_Record.Substring(18, SX2K_MAX_MITAI_NAME_LEN).TrimEnd();
					m_AgentGrp = m_Record.Substring(58, SX2K_MAX_PATH_ID_LEN).TrimEnd();
					break;
				case SX2K_PFACD_MITAI_SYNC_FINISHED:
					break;
				case SX2K_PFACD_MITAI_SYNC_STARTED:
					break;
			}
			
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);				
		}
		
		/// <summary>
		/// Stream info, event and command records are not split into fields; the whole line is
		/// handed on as CallControlEvent.
		/// </summary>
		protected virtual bool ExtractMiTAIStreamInfo()
		{
			CallControlEvent = m_Record;
            return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);	
		}
		
		/// <summary>
		/// A 'G' at index 9 marks the form with a global call id: call id 10-15, extension 16-22,
		/// global id 23-62, call info from 63. Otherwise the call id is at 9-15, the extension at
		/// 16-22 and the call info from 23.
		/// </summary>
		protected virtual bool ExtractClientCallInfo()
		{
		    if (IsGlobalCallIdFlagged(9))
		    {
		        m_CallID = m_Record.Substring(10, 6).TrimEnd();
		        Extn = m_Record.Substring(16, 7).TrimEnd();
		        GlobalCallID = m_Record.Substring(23, 40).TrimEnd();
		        m_CallInfo = m_Record.Substring(63).TrimEnd();		        		        
		    }
		    else
		    {
			    m_CallID = m_Record.Substring(9, 7).TrimEnd();
			    Extn = m_Record.Substring(SX2K_MAX_MITAI_CAUSE_NAME_SIZE, 7).TrimEnd();
			    m_CallInfo = m_Record.Substring(23).TrimEnd();
			}
			return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);
		}
		
		protected virtual bool ExtractClientCallAnnotation()
		{
            var ipPattern = new Regex(@"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}:\d{1,5}");
            // global call id doesn't start with IP
            bool hasIP = true;
            if (ipPattern.IsMatch(m_Record.Substring(30,21)))
            {
                hasIP = false;
            }
            Extn = m_Record.Substring(9, 7).TrimEnd();
            m_Agent = m_Record.Substring(16, 7).TrimEnd();
            
		    // Pattern absent: no call id, global call id 24-43, caused-by IP 45-65, call info from
		    // 67. Pattern present: call id 23-29, caused-by IP 30-53, call info from 54.
		    if (hasIP)
		    {
                m_CallID = String.Empty;
                GlobalCallID = m_Record.Substring(24, 20).TrimEnd().TrimStart();
                m_CausedByIP = m_Record.Substring(45, 21).TrimEnd().TrimStart();
                m_CallInfo = m_Record.Substring(67).TrimEnd().TrimStart();
            }
            else 
            {
                m_CallID = m_Record.Substring(23, 7).TrimEnd();
                m_CausedByIP = m_Record.Substring(30, 24).TrimEnd();                
                m_CallInfo = m_Record.Substring(54).TrimEnd();
            }            
            return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);
        }
        
        /// <summary>
        /// Index 9 selects the layout. 'G' matches the global-id client-info form. 'H' adds an
        /// HHMMSS at 23-28 before a global id at 30-69 and call info from 70. Any other character
        /// uses the plain client-info form.
        /// </summary>
        protected virtual bool ExtractCallRecording()
        {
            switch (m_Record[9])
            {
                case 'G':
                    m_CallID = m_Record.Substring(10, 6).TrimEnd();
                    Extn = m_Record.Substring(16, 7).TrimEnd();
                    GlobalCallID = m_Record.Substring(23, 40).TrimEnd();
		            m_CallInfo = m_Record.Substring(63).TrimEnd();
		            break;
		        case 'H':
                    m_CallID = m_Record.Substring(10, 6).TrimEnd();
                    Extn = m_Record.Substring(16, 7).TrimEnd();
                    int hh = m_Record.Substring(23, 2).GetValidNumber();
                    int mm = m_Record.Substring(25, 2).GetValidNumber();
                    int ss = m_Record.Substring(27, 2).GetValidNumber();
                    // An invalid embedded time sets RecordNotACDRTFormat, yet the remaining fields
                    // are still read.
                    if (hh < 0 || hh > 23 || mm < 0 || mm > 59 || ss < 0 || ss > 59)
                    {
                        m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                    }
                    else
                    {
                        // The embedded time replaces the header time only when it is not later.
                        // With header 10:00:05 and embedded 09:59:58 the difference is 7 s, so
                        // 09:59:58 is kept; an embedded 10:00:09 is ignored. UpdateTime is not
                        // called, so the seconds-since-midnight fields still hold the header time.
                        TimeSpan recordTime = new TimeSpan(m_Hours, m_Minutes, m_Seconds);
                        TimeSpan newTime = new TimeSpan(hh, mm, ss);
                        if ((recordTime - newTime).TotalSeconds >= 0)
                        {
                            m_Hours = hh; m_Minutes = mm; m_Seconds = ss;
                        }
                    }
                    GlobalCallID = m_Record.Substring(30, 40).TrimEnd();
		            m_CallInfo = m_Record.Substring(70).TrimEnd();
		            break;
                default :
                    m_CallID = m_Record.Substring(9, 7).TrimEnd();
                    Extn = m_Record.Substring(16, 7).TrimEnd();
		            m_CallInfo = m_Record.Substring(23).TrimEnd();
                    break;		       
            }
		    return ((ACDParserReturnCodes.NoError == m_LastError) ? true : false);
		}

        private bool IsGlobalCallIdFlagged(int index)
        {
           return m_Record[index] == 'G'; 
        }

        /// <summary>
        /// Classification-code ('k') records need at least 24 characters: extension 9-15, agent
        /// 16-22, then the account code from 23 up to the first '|' or the end. An agent of "0" is
        /// stored as empty, and the method returns true without consulting m_LastError.
        /// </summary>
        protected virtual bool ExtractMiTAICallClassification()
        {
            if (m_Record.Length < 24)
            {
                m_LastError = ACDParserReturnCodes.BadLength;
                return false;
            }
            Extn = m_Record.Substring(9, 7).TrimEnd();
            m_Agent = m_Record.Substring(16, 7).TrimEnd();
            if (m_Agent == "0") m_Agent = "";
            if (m_Record.Contains("|"))
                m_AccountCode = m_Record.Substring(23, (m_Record.IndexOf('|') - 23)).Trim();
            else
                m_AccountCode = m_Record.Substring(23).Trim();
            return true;
        }

		/// <summary>
		/// The function code was stored by ExtractHeaderInfo. The Extract methods' return values
		/// are ignored and the result comes from m_LastError alone; an unlisted code gives
		/// BadFunctionCode.
		/// </summary>
		protected virtual bool InternalParse(string record)
		{
			switch (m_FunctionCode)
			{
				case SX2K_AGRP_CODE:		ExtractAgentGrpInfo();			break;
				case SX2K_PATH_CODE:		ExtractQueueInfo();				break;
				case SX2K_DATE_CODE:		ExtractDateInfo();				break;
				case SX2K_AGT_ANS_ACD_CODE:
				case SX2K_AGT_RINGING_CODE:
				case SX2K_AGT_STOP_RINGING_CODE:
                                            ExtractRingingInfo();			break;
				case SX2K_AGT_ANS_REMOTE_CODE:	ExtractRemoteACDInfo();			break;
							
				case SX2K_AGT_LOGIN_CODE:
				case SX2K_AGT_LOGOUT_CODE:
				case SX2K_AGT_SET_DND_CODE:
				case SX2K_AGT_REM_DND_CODE:
				case SX2K_AGT_SET_MB_CODE:
				case SX2K_AGT_REM_MB_CODE:
				case SX2K_AGT_ANS_PER_CODE:
                case SX2K_AGT_MAKE_OUT_CODE:
				case SX2K_AGT_WORKTIMER_START_CODE:
				case SX2K_AGT_WORKTIMER_STOP_CODE:
				case SX2K_AGT_HOLD_ACTIVATE:
				case SX2K_AGT_HOLD_RETRIEVE:
				case SX2K_AGT_HOLD_ABANDON:			ExtractNonIdleInfo();			break;

				case SX2K_AGT_IDLE_CODE:				ExtractIdleInfo();				break;			
				case SX2K_PFACD_MITAI_EXTERNAL_AGENT_LOGOUT_REQ:
				case SX2K_PFACD_MITAI_EXTERNAL_AGENT_LOGIN_REQ:
				case SX2K_PFACD_MITAI_EXTERNAL_AGENT_CANCEL_RESEIZE_TIMER:
				case SX2K_PFACD_MITAI_AGENT_JOIN_GROUP_REQ:
				case SX2K_PFACD_MITAI_AGENT_LEAVE_GROUP_REQ:
				case SX2K_PFACD_MITAI_AGENT_JOIN_ALL_GROUPS_REQ:
				case SX2K_PFACD_MITAI_AGENT_LEAVE_ALL_GROUPS_REQ:
				
				case SX2K_PFACD_MITAI_AGENT_LOGIN_REQ:
				case SX2K_PFACD_MITAI_AGENT_LOGOUT_REQ:
				case SX2K_PFACD_AGENT_SETMKBUSY_WITHREASON_CODE_REQ:
				case SX2K_PFACD_MITAI_AGENT_REMOVE_MKBUSY_REQ:
				case SX2K_PFACD_MITAI_AGENT_REMOVE_WORK_TIMER_REQ:
				case SX2K_PFACD_MITAI_AGENT_SET_DND_REQ:
 				case SX2K_PFACD_MITAI_AGENT_REMOVE_DND_REQ:
                                            ExtractMiTAIRequestInfo();		break;
                                            
				case SX2K_PFACD_MITAI_PATH_SET_DND_REQ:
				case SX2K_PFACD_MITAI_PATH_SET_DND:
				case SX2K_PFACD_MITAI_PATH_REMOVE_DND_REQ:
				case SX2K_PFACD_MITAI_PATH_REMOVE_DND:
 					                        ExtractQueueDnDInfo();            break;

				case SX2K_PFACD_MITAI_SYNC_QUEUE:
				case SX2K_PFACD_MITAI_SYNC_AGENT_GRP:
				case SX2K_PFACD_MITAI_SYNC_AGENT:
				case SX2K_PFACD_MITAI_SYNC_FINISHED:
				case SX2K_PFACD_MITAI_SYNC_STARTED:			
 					                        ExtractMiTAISyncInfo();			break;
 					                        
                case SX2K_PFACD_MITAI_STREAM_INFO_RECORD:       
                                            ExtractMiTAIStreamInfo();       break;
                                        
                case SX2K_PFACD_MITAI_STREAM_EVENT_RECORD:       
                                            ExtractMiTAIStreamInfo();       break;
                case SX2K_PFACD_MITAI_STREAM_CMD_RECORD:
				                            ExtractMiTAIStreamInfo();       break;
                                            
                case SX2K_PFACD_CLIENT_CALL_INFO_RECORD:
                                            ExtractClientCallInfo();        break;
                
                case SX2K_PFACD_CLIENT_CALL_ANNOTATION:
                                            ExtractClientCallAnnotation();  break;

                case SX2K_PFACD_CALL_RECORDING:
                                            ExtractCallRecording();         break;
                case SX2K_PFACD_EXTN_CLASSIFICATION_CODE:
                                            ExtractMiTAICallClassification(); break;
				default: 	
				{
					m_LastError = ACDParserReturnCodes.BadFunctionCode;
					break;
				}
			}
			return ((m_LastError == ACDParserReturnCodes.NoError) ? true : false);
		}

        /// <summary>
        /// Matches the three MiTAI stream prefixes, which ValidateRecord lets through whatever
        /// their length.
        /// </summary>
        protected bool IsMiTAIStreamRecord
        {
            get
            {
                return (m_Record.StartsWith("--x") || m_Record.StartsWith("--y") || m_Record.StartsWith("--z"));
            }
        }

        /// <summary>
        /// Turns a four-character MMSS field into seconds, so "0230" gives 2*60 + 30 = 150. Minutes
        /// may reach 99, making 5999 the largest value. An out-of-range part gives -1, which the
        /// range checks on the main longest-wait fields report as BadDataField.
        /// </summary>
        private static int GetValidLWTGTimeFromMMSS(string time)
        {
            int mm = time.Substring(0,2).GetValidNumberCouldBeBlank();
            if (mm < 0 || mm > 99)
                return -1;
            int ss = time.Substring(2, 2).GetValidNumberCouldBeBlank();
            if (ss < 0 || ss > 59)
                return -1;

            return ((mm * 60) + ss);
        }
		
        /// <summary>
        /// Case-insensitive prefix test under the current culture.
        /// </summary>
        private static bool GetIsRawOAIEvent(string record)
        {
            return record.StartsWith("--,PFOAI", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Builds a record that ExtractMiTAICallClassification can read back: "--k", HHmmss, the
        /// extension and agent each left-aligned in 7 characters, then the code from index 23. For
        /// 14:03:09, extension "2001", agent "501" and code "77" it yields "--k140309" followed by
        /// "2001   501    77". Ids longer than 7 characters are not cut, which shifts the code.
        /// </summary>
        public static string CreateClassificationCodeRecord(DateTime pbxTime, string extensionId, string agentId, string code)
        {
            return string.Format("--{0}{1}{2,-7}{3,-7}{4}", SX2K_PFACD_EXTN_CLASSIFICATION_CODE, pbxTime.ToString("HHmmss"), extensionId, agentId, code);
        }
        /// <summary>
        /// Any PBX record other than logout, idle and hold-abandon counts as in service, including
        /// queue, agent group and date records.
        /// </summary>
        public bool IndicatesAgentInService
        {
            get
            {
                return (IsPBXEvent 
                        && !IsAgentLogoutEvent 
                        && !IsAgentIdleEvent 
                        && !IsAgentHoldAbdnEvent);
            }
        }

        /// <summary>
        /// Set by client-info, annotation and recording records; Init does not clear it.
        /// </summary>
        public string GlobalCallID { get; set; }
        /// <summary>
        /// Holds the parsed VWM record; PreParse fills it only while it is null.
        /// </summary>
        public object VWMData { get; set; }
	}
}

/*
 * Parses one fixed-width ACD real-time record per call and exposes its fields as typed properties.
 * Parse resets all state through Init, checks the overall length and character layout in
 * ValidateRecord, and reads sequence number, function code and time in ExtractHeaderInfo. It then
 * picks one extractor by function code, which checks the exact record length for that event and
 * slices fixed offsets into fields. Every step reports failure by writing m_LastError instead of
 * throwing, and Parse returns true only while it is still NoError. The Is*Event properties
 * classify whatever function code the last Parse left behind, so an instance holds one record at a
 * time and is reused by calling Parse again.
 */
using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /////////////////////////////////////////////////////////////////////
    // Not safe for derivation
    //
    public class SX200ACDParser : IACDParser, IParser, IComparable, ICloneable, IACDFunctionCode
    {
		/// <summary>
		///     Node ID number of the phone system the record comes from. Not used on this platform.
		/// </summary>
		public void SetNodeID(int ID)
		{
		}

        /// <summary>
        /// Bounds used by ValidateRecord: a record needs at least the 9-character header (2-digit
        /// sequence, function code, HHMMSS), and a length of 100 or more is rejected because the
        /// upper check uses less-or-equal.
        /// </summary>
        public const int SX200_MIN_LEN_ANY_EVT = 9;
        public const int SX200_MAX_LEN_ANY_EVT = 100;

        public const int SX200_MAX_AGT_ID_LEN = 7;
        public const int SX200_MAX_LINE_NUMBER_LEN = 2;
        public const int SX200_MAX_EXTN_ID_LEN = 7;
        public const int SX200_MAX_GROUP_ID_LEN = 3;
        public const int SX200_MAX_CWTG_LEN = 3;
        public const int SX200_MAX_AGTAVAIL_LEN = 3;
        public const int SX200_MAX_LWTG_LEN = 4;

        /// <summary>
        /// Exact lengths each extractor requires before slicing; any other length gives BadLength,
        /// so a record with one extra trailing character fails even if all its fields are readable.
        /// </summary>
        public const int SX200_LEN_AGENT_IDLE_EVT = 26;
        public const int SX200_LEN_AGENT_NON_IDLE_EVT = 25;
        public const int SX200_LEN_AGENT_ANS_ACD_EVT = 25;
        public const int SX200_LEN_AGENT_GRP_EVT = 24;
        public const int SX200_LEN_PATH_EVT = 26;
        public const int SX200_LEN_DATE_EVT = 19;

        /// <summary>
        /// Idle modifier characters read from index 25 of an idle record, where ExtractIdleInfo
        /// maps them to IdleAgentModifier values.
        /// </summary>
        public const char SX200_AGT_IDLE_MODIFIER = '0';
        public const char SX200_AGT_DND_MODIFIER = '1';
        public const char SX200_AGT_MKBUSY_MODIFIER = '2';
        public const char SX200_AGT_MKBUSY_AND_DND_MODIFIER = '3';

        /// <summary>
        /// Function codes, read from index 2 of the record; Parse and the Is*Event properties
        /// switch on these values.
        /// </summary>
        public const char SX200_AGT_LOGIN_CODE = 'A';
        public const char SX200_AGT_LOGOUT_CODE = 'B';

        public const char SX200_AGT_SET_DND_CODE = 'C';
        public const char SX200_AGT_REM_DND_CODE = 'D';

        public const char SX200_AGT_SET_MB_CODE = 'E';
        public const char SX200_AGT_REM_MB_CODE = 'F';

        public const char SX200_AGT_ANS_ACD_CODE = 'G';
        public const char SX200_AGT_ANS_PER_CODE = 'H';

        public const char SX200_AGT_MAKE_OUT_CODE = 'I';
        public const char SX200_AGT_IDLE_CODE = 'J';

        public const char SX200_AGT_WORKTIMER_START_CODE = 'L';
        public const char SX200_AGT_WORKTIMER_STOP_CODE = 'M';

        public const char SX200_AGT_HOLD_ACTIVATE = 'N';
        public const char SX200_AGT_HOLD_RETRIEVE = 'O';
        public const char SX200_AGT_HOLD_ABANDON = 'P';

        public const char SX200_AGT_ANS_REMOTE_ACD_CODE = 'S';

        /// <summary>
        /// Codes for the agent-group, path (queue) and date records; K and Q carry no usable event
        /// time according to IsPBXEventWithValidTime.
        /// </summary>
        public const char SX200_AGRP_CODE = 'K';
        public const char SX200_PATH_CODE = 'Q';
        public const char SX200_DATE_CODE = 'R';

        ///////////////////////////////////////////////////
        //Protected members
        //
        protected ACDParserReturnCodes m_LastError = ACDParserReturnCodes.Unknown;
        /// <summary>
        /// Holds the raw text of the last record given to Parse; every extractor slices this string
        /// at fixed offsets.
        /// </summary>
        protected string m_Record = String.Empty;

        /// <summary>
        /// Minus one marks a value not yet read; Init restores these sentinels before each parse,
        /// and time properties return -1 while any part is unset.
        /// </summary>
        protected int m_SeqNumber = -1;
        protected int m_Year = -1;
        protected int m_Month = -1;
        protected int m_Day = -1;
        protected int m_Hours = -1;
        protected int m_Minutes = -1;
        protected int m_Seconds = -1;
        /// <summary>
        /// Set only from the pipe-delimited header path in ExtractHeaderInfo, together with the UTC
        /// offsets below.
        /// </summary>
        protected int mMilliseconds;

        /// <summary>
        /// Offsets copied from the deserialized header of a 'y' record; Init does not reset them.
        /// </summary>
        protected int mHourUtcOffSet = 0;
        protected int mMinuteUtcOffSet = 0;

        /// <summary>
        /// A question mark is not one of the listed codes, so every Is*Event property that tests a
        /// specific code is false until a record is parsed.
        /// </summary>
        protected char m_FunctionCode = '?';
        protected string m_Extn = String.Empty;
        protected string m_Agent = String.Empty;
        protected string m_Queue = String.Empty;
        protected string m_AgentGrp = String.Empty;


        // Date and Time
        protected int m_Version;

        // AGT info
        protected int m_CW = -1;
        /// <summary>
        /// Longest wait in seconds, produced by GetValidLWTGTimeFromHHMMSS from an HHMMSS field.
        /// </summary>
        protected int m_LW = -1;
        protected int m_AA = -1;

        // PATH info

        protected int m_RemCW = -1;
        protected int m_RemLW = -1;

        /// <summary>
        /// Raw character at index 25 of an idle record, kept alongside the mapped enum value.
        /// </summary>
        protected char m_IdleModifierChar;
        protected IdleAgentModifier m_IdleModifier;

        /// <summary>
        /// Stored zero-based: a record field of 03 becomes 2, while 00 stays 0 and an unreadable
        /// field stays -1.
        /// </summary>
        protected int m_Line = -1;


        public ParserTypes ParserType { get { return ParserTypes.SX200_ACD; } }

        public string Record { get { return m_Record; } set { m_Record = value; } }
        /// <summary>
        /// Unknown is set only by Init, so any completed Parse call counts as parsed even when it
        /// failed.
        /// </summary>
        public bool IsParsed { get { return ACDParserReturnCodes.Unknown != m_LastError; } }
        /// <summary>
        /// SeqError also counts as success here, while Parse itself returns true only for NoError.
        /// </summary>
        public bool IsParsedSuccessfully { get { return (ACDParserReturnCodes.NoError == m_LastError || ACDParserReturnCodes.SeqError == m_LastError); } }
        /// <summary>
        /// Example: 12:30:45 gives 12*3600 + 30*60 + 45 = 45045 seconds.
        /// </summary>
        public int RecordGeneratedTime_HHMMSS_InSecs { get { if (0 <= m_Hours && 0 <= m_Minutes && 0 <= m_Seconds) { return m_Hours * 3600 + m_Minutes * 60 + m_Seconds; } else { return -1; } } }
        /// <summary>
        /// Like the HHMMSS variant, this one returns -1 unless both hours and minutes are set.
        /// </summary>
        public int RecordGeneratedTime_HHMM_InSecs { get { if (0 <= m_Hours && 0 <= m_Minutes) { return m_Hours * 3600 + m_Minutes * 60; } else { return -1; } } }

        /// <summary>
        /// The data file line no where this record is taken from, unused for now
        /// </summary>
        public int DataFileLineNumber { get; set; }

        /// <summary>
        /// The data file date where this record is taken from, unused for now
        /// </summary>
        public DateTime DataFileDate { get; set; }

        //starting time of the acd record in seconds
        public int RecordStartTime
        {
            // Uses the full HHMMSS value, so it is -1 until a header has been read.
            get { return RecordGeneratedTime_HHMMSS_InSecs; }
        }

        public int SeqNumber { get { return m_SeqNumber; } }
        public int Year { get { return m_Year; } }
        public int Month { get { return m_Month; } }
        public int Day { get { return m_Day; } }
        public int Hours { get { return m_Hours; } }
        public int Minutes { get { return m_Minutes; } }
        public int Seconds { get { return m_Seconds; } }
        public char FunctionCode { get { return m_FunctionCode; } }

        public string Extn { get { return m_Extn; } }
        public bool IsExtnValid { get { return 0 < m_Extn.Length; } }

        public string AccountCode { get { return string.Empty; } }
        public bool IsAccountCodeValid { get { return false; } }

        public string Agent { get { return m_Agent; } }
        public bool IsAgentValid { get { return 0 < m_Agent.Length; } }

        public string Queue { get { return m_Queue; } }
        public bool IsQueueValid { get { return 0 < Queue.Length; } }

        public string AgentGrp { get { return m_AgentGrp; } }
        public bool IsAgentGrpValid { get { return 0 < m_AgentGrp.Length; } }

        public string Cluster { get { return string.Empty; } }
        public bool IsClusterValid { get { return false; } }

        public int Version { get { return m_Version; } }

        public int Line { get { return m_Line; } }

        public string UserNotes { get { return String.Empty; } }

        public IdleAgentModifier IdleModifier { get { return m_IdleModifier; } }

        public int AgentsAvail { get { return m_AA; } }
        public int CallsWaiting { get { return m_CW; } }
        public int LongestWaiting { get { return m_LW; } }
        public int RemoteCallsWaiting { get { return m_RemCW; } }
        public int RemoteLongestWaiting { get { return m_RemLW; } }

        public ACDParserReturnCodes LastError { get { return m_LastError; } }

        /// <summary>
        /// Each of these compares only the stored function code, so they describe the last parsed
        /// record even if its fields failed to parse.
        /// </summary>
        public bool IsAgentLoginEvent { get { return (SX200_AGT_LOGIN_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentLogoutEvent { get { return (SX200_AGT_LOGOUT_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentSetDNDEvent { get { return (SX200_AGT_SET_DND_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentRemoveDNDEvent { get { return (SX200_AGT_REM_DND_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentSetMKBEvent { get { return (SX200_AGT_SET_MB_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentRemoveMKBEvent { get { return (SX200_AGT_REM_MB_CODE == m_FunctionCode) ? true : false; } }

        /// <summary>
        /// Fixed values for event kinds this record format does not carry.
        /// </summary>
        public bool IsAgentRingingEvent { get { return false; } }
        public bool IsAgentStopRingingEvent { get { return false; } }

        public bool IsAgentAnsACDEvent { get { return (SX200_AGT_ANS_ACD_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentAnsNonACDEvent { get { return (SX200_AGT_ANS_PER_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentOutboundEvent { get { return (SX200_AGT_MAKE_OUT_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentIdleEvent { get { return (SX200_AGT_IDLE_CODE == m_FunctionCode) ? true : false; } }
        public string GlobalCallID { get; set; }

        public bool IsAgentNonIdleEvent
        {
            // Login = 'A', Logout = 'B', SetDND = 'C', RemDND = 'D',
            // SetMB = 'E', RemMB = 'F', AnsAcd = 'G', AnsPr = 'H'
            // MakeOut = 'I', WorkTimerStart = 'L', WorkTimerStop = 'M'
            // HoldActivate = 'N', HoldRetrieve= 'O', HoldAbandon = 'P'
            get
            {
                // Covers every agent code except the idle code J; group, path and date records are
                // not agent events and fall to default.
                bool bIsAgentNonIdle = false;
                switch (m_FunctionCode)
                {
                    case SX200_AGT_LOGIN_CODE:
                    case SX200_AGT_LOGOUT_CODE:
                    case SX200_AGT_SET_DND_CODE:
                    case SX200_AGT_REM_DND_CODE:
                    case SX200_AGT_SET_MB_CODE:
                    case SX200_AGT_REM_MB_CODE:
                    case SX200_AGT_ANS_ACD_CODE:
                    case SX200_AGT_ANS_PER_CODE:
                    case SX200_AGT_MAKE_OUT_CODE:
                    case SX200_AGT_WORKTIMER_START_CODE:
                    case SX200_AGT_WORKTIMER_STOP_CODE:
                    case SX200_AGT_HOLD_ACTIVATE:
                    case SX200_AGT_HOLD_RETRIEVE:
                    case SX200_AGT_HOLD_ABANDON:
                        bIsAgentNonIdle = true;
                        break;
                    default:
                        bIsAgentNonIdle = false;
                        break;
                }
                return bIsAgentNonIdle;
            }
        }  // IsAgentNonIdleEvent

        public bool IsAgentWorktimerEvent { get { return (SX200_AGT_WORKTIMER_START_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentRemoveWorktimerEvent { get { return (SX200_AGT_WORKTIMER_STOP_CODE == m_FunctionCode) ? true : false; } }
        public bool IsAgentHoldEvent { get { return (SX200_AGT_HOLD_ACTIVATE == m_FunctionCode) ? true : false; } }
        public bool IsAgentRetrieveHoldEvent { get { return (SX200_AGT_HOLD_RETRIEVE == m_FunctionCode) ? true : false; } }
        public bool IsAgentHoldAbdnEvent { get { return (SX200_AGT_HOLD_ABANDON == m_FunctionCode) ? true : false; } }

        public bool IsAgentAnsNetACDEvent { get { return false; } }

        public bool IsAgentNetworkEvent { get { return false; } }

        public bool IsQueueEvent { get { return (SX200_PATH_CODE == m_FunctionCode) ? true : false; } }

        public bool IsAgentGrpEvent { get { return (SX200_AGRP_CODE == m_FunctionCode) ? true : false; } }

        public bool IsDateEvent { get { return (SX200_DATE_CODE == m_FunctionCode) ? true : false; } }

        /*
        * This method will return true if the function code represents the event generated by PBX.
        */
        public bool IsPBXEvent
        {
            // Returns true for all codes Parse can dispatch on, so any record that got past
            // ExtractHeaderInfo with a known code qualifies.
            get
            {
                bool bPBXEvent = false;
                switch (m_FunctionCode)
                {
                    case SX200_AGT_LOGIN_CODE:
                    case SX200_AGT_LOGOUT_CODE:
                    case SX200_AGT_SET_DND_CODE:
                    case SX200_AGT_REM_DND_CODE:
                    case SX200_AGT_SET_MB_CODE:
                    case SX200_AGT_REM_MB_CODE:
                    case SX200_AGT_ANS_ACD_CODE:
                    case SX200_AGT_ANS_PER_CODE:
                    case SX200_AGT_MAKE_OUT_CODE:
                    case SX200_AGT_IDLE_CODE:
                    case SX200_AGRP_CODE:
                    case SX200_AGT_WORKTIMER_START_CODE:
                    case SX200_AGT_WORKTIMER_STOP_CODE:
                    case SX200_AGT_HOLD_ACTIVATE:
                    case SX200_AGT_HOLD_RETRIEVE:
                    case SX200_AGT_HOLD_ABANDON:
                    case SX200_PATH_CODE:
                    case SX200_DATE_CODE:
                        bPBXEvent = true;
                        break;
                    default:
                        bPBXEvent = false;
                        break;
                }
                return bPBXEvent;
            }
        }  // IsPBXEvent

        /*
        * This method will return true if the function code represents the event generated by PBX with valid time.
        */
        public bool IsPBXEventWithValidTime
        {
            get
            {
                // Checking IsPBXEvent first keeps unknown codes, including the initial question
                // mark, out of the default branch below, which would otherwise return true.
                if (!IsPBXEvent) { return false; }
                bool bPBXEventValidTime = false;
                // Only the group and path records are excluded; the date record R counts as having
                // a valid time.
                switch (m_FunctionCode)
                {
                    case SX200_AGRP_CODE:
                    case SX200_PATH_CODE:
                        bPBXEventValidTime = false;
                        break;
                    default:
                        bPBXEventValidTime = true;
                        break;
                }
                return bPBXEventValidTime;
            }
        }  // IsPBXEventWithValidTime

        /// <summary>
        /// The four terms after IsPBXEventWithValidTime are always false in this class, so the
        /// result equals IsPBXEventWithValidTime.
        /// </summary>
        public bool IsEventWithValidDateTime
        {
            // AgentGroup = 'K', Queue = 'Q' have no valid time
            get { return (IsPBXEventWithValidTime && !IsMiTAIRequestEvent && !IsClientCallDetailEvent && !IsClientCallAnnotationEvent && !IsCallRecordingEvent); }
        }

        /// <summary>
        /// Event categories that this parser never produces.
        /// </summary>
        public bool IsMiTAIRequestEvent { get { return false; } }
        public bool IsClientCallDetailEvent { get { return false; } }
        public bool IsClientCallAnnotationEvent { get { return false; } }
        public bool IsCallRecordingEvent { get { return false; } }

        /// <summary>
        /// Fields this record format does not carry; they return empty strings so callers can treat
        /// every parser alike.
        /// </summary>
        public string CausedByIP { get { return string.Empty; } }
        public string CausedByName { get { return string.Empty; } }

        public string Reason { get { return string.Empty; } }
        public string CallID { get { return string.Empty; } }
        public string CallInfo { get { return string.Empty; } }

        public bool IsRawOAIEvent { get { return false; } }
        public bool IsExtnCallClassificationCode { get { return false; } }
        public bool IsVWMEvent { get { return false; } }

        /// <summary>
        /// Init sets the same sentinels as the field initializers, so a new instance reports
        /// IsParsed as false.
        /// </summary>
        public SX200ACDParser()
        {
            Init();
        }

        /// <summary>
        /// Converts text to an int, returning -1 when the conversion throws, for example on letters
        /// or a value too large for an int.
        /// </summary>
        protected int GetValidNumber(string number)
        {
            int num = -1;
            try
            {
                // Convert.ToInt32 accepts leading and trailing blanks, so " 7" reads as 7; a field
                // of all blanks throws and becomes -1.
                num = System.Convert.ToInt32(number);
            }
            catch (System.Exception /* ex */)
            {
                // Record is already garbled as we could not convert it to number.
                num = -1;
            }
            return num;
        }  // GetValidNumber


        /// <summary>
        /// Like GetValidNumber, but an all-blank field means zero instead of an error: "   " gives
        /// 0, while "12 " trims to "12" and gives 12.
        /// </summary>
        protected int GetValidNumberCouldBeBlank(string number)
        {
            // The string may have trailing blank but cannot be empty.
            number = number.TrimEnd();
            if (number.Length <= 0) { return 0; }     // could be no value in the event record(meaningful)
            return GetValidNumber(number);
        }  // GetValidNumberCouldBeBlank


        /// <summary>
        /// Expects at least six characters as HHMMSS and returns the total in seconds, or -1 after
        /// setting BadDataField when a part is out of range.
        /// </summary>
        protected int GetValidLWTGTimeFromHHMMSS(string time)
        {
            // HOURS can be anywhere between 0 to 23
            int hrs = GetValidNumberCouldBeBlank(time.Substring(0, 2));
            if (hrs < 0 || hrs > 23)
            {
                m_LastError = ACDParserReturnCodes.BadDataField;
                return -1;
            }

            // MINS can be anywhere between 0 to 99
            int mins = GetValidNumberCouldBeBlank(time.Substring(2, 2));
            // Minutes may go up to 99 here, unlike the header time, so "009900" is accepted as 99
            // minutes and gives 5940 seconds.
            if (mins < 0 || mins > 99)
            {
                m_LastError = ACDParserReturnCodes.BadDataField;
                return -1;
            }

            int secs = GetValidNumberCouldBeBlank(time.Substring(4, 2));             // SECONDS can be anywhere between 0 to 59
            if (secs < 0 || secs > 59)
            {
                m_LastError = ACDParserReturnCodes.BadDataField;
                return -1;
            }

            // Example: "000130" gives 0 + 60 + 30 = 90 seconds; the largest accepted value,
            // 23:99:59, gives 88799, which the callers' 86400 limit then rejects.
            return (hrs * (60 * 60) + mins * 60 + secs);    // times in seconds
        }  // GetValidLWTGTimeFromHHMMSS


        /// <summary>
        /// Checks length bounds and, unless index 1 is a dash, the character class at every
        /// position; on failure it sets BadLength or RecordNotACDRTFormat and returns false.
        /// </summary>
        protected bool ValidateRecord()
        {
            // validate the length
            if (SX200_MIN_LEN_ANY_EVT > m_Record.Length || SX200_MAX_LEN_ANY_EVT <= m_Record.Length) // Min and Max len
            {
                m_LastError = ACDParserReturnCodes.BadLength;
                return false;
            }

            // validate the record itself
            bool isValid = true;
            // Index 1 is safe to read here because the length check above guarantees at least 9
            // characters.
            if('-' != m_Record[1])  // Not an RT ACD record through SBC
            {
                // The loop stops at the first bad character because its condition also tests
                // isValid.
                for (int i = 0, j = m_Record.Length; i < j && isValid; i++)
                {
                    switch (i)
                    {
                        // Index 0 is the first sequence digit and may hold any character; only
                        // index 1 is checked as a digit.
                        case 0:     // first char is not checked
                            break;

                        case 1:     // second char should be digit
                            // if not a digit
                            if (!Char.IsDigit(m_Record[i])) { isValid = false; }    // not a number
                            break;

                        // Index 2 holds the function code, so only letters get past this point.
                        case 2:
                            // if salphabet
                            if (!Char.IsLetter(m_Record[i])) { isValid = false; }   // not a letter
                            break;

                        // Indices 3 to 8 hold HHMMSS of the header time.
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8: // other chars to be digit
                            // if not a digit
                            if (!Char.IsDigit(m_Record[i])) { isValid = false; }    // not a number
                            break;

                        // Index 9 is the first field after the header and may also be P, star or
                        // hash besides a digit.
                        case 9: // to be digit and P(LP) or '*' or '#'
                            // if not a digit or P at this place
                            if (!Char.IsDigit(m_Record[i]) && 'P' != m_Record[i] && '*' != m_Record[i] && '#' != m_Record[i]) { isValid = false; }    // not a number and not P
                            break;

                        // Blanks are allowed from index 10 onward so padded fields such as
                        // extension and agent ids still pass.
                        default:    // to be a digit or ' ' or '*' or '#'
                            // if not a digit
                            if (!Char.IsDigit(m_Record[i]) && ' ' != m_Record[i] && '*' != m_Record[i] && '#' != m_Record[i]) { isValid = false; }    // not a number and not blank
                            break;
                    }  // switch
                }  // for
            }
            else
            {
                isValid = true;
            }

            // Length failures keep BadLength from above; only character failures reach this line.
            if (!isValid) { m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat; }
            return isValid;
        }  // ValidateRecord


        /// <summary>
        /// Reads sequence number, function code and time; records with function code 'y' take their
        /// date, time and UTC offsets from the pipe-delimited header instead of fixed offsets.
        /// </summary>
        protected bool ExtractHeaderInfo()
        {
            // An unreadable sequence number only becomes -1 here and does not fail the parse.
            m_SeqNumber = GetValidNumber(m_Record.Substring(0, 2));
            m_FunctionCode = m_Record[2];

            if(m_FunctionCode!='y')
            {
                // Extract time info from ACDRT
                m_Hours = GetValidNumber(m_Record.Substring(3, 2));
                m_Minutes = GetValidNumber(m_Record.Substring(5, 2));
                m_Seconds = GetValidNumber(m_Record.Substring(7, 2));
            }
            else
            {
                // Extract time info from SBC
                var eventHeader = jaltaRen.CallControl.Events.Formatters.PipeDelimitedFormatter.DesearializeHeader(m_Record);
                // This path fills year, month and day too, which fixed-width records only get from
                // a date record.
                m_Day = eventHeader.EventTime.Day;
                m_Month = eventHeader.EventTime.Month;
                m_Year = eventHeader.EventTime.Year;
                m_Hours = eventHeader.EventTime.Hour;
                m_Minutes = eventHeader.EventTime.Minute;
                m_Seconds = eventHeader.EventTime.Second;
                mMilliseconds = eventHeader.EventTime.Millisecond;

                mHourUtcOffSet = eventHeader.HourUtcOffSet;
                mMinuteUtcOffSet = eventHeader.MinuteUtcOffSet;
            }

            // validate the values
            if (m_Hours < 0 || m_Hours > 23 ||
                m_Minutes < 0 || m_Minutes > 59 ||
                m_Seconds < 0 || m_Seconds > 59)
            {
                // An unreadable time part is -1 and also fails this check, so garbled time digits
                // end the parse here.
                m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                return false;
            }
            return true;
        }  // ExtractHeaderInfo


        /// <summary>
        /// Agent-group record of 24 characters: group id at 9–11, calls waiting at 12–14, agents
        /// available at 15–17 and longest wait as HHMMSS at 18–23.
        /// </summary>
        protected bool ExtractAgentGrpInfo()
        {
            if (SX200_LEN_AGENT_GRP_EVT == m_Record.Length)
            {
                // Converting through an int drops leading zeros, so "005" is stored as "5".
                m_AgentGrp = GetValidNumber(m_Record.Substring(9, 3)).ToString();
                // Blank counts read as 0, so an empty group reports no calls waiting rather than
                // an error.
                m_CW = GetValidNumberCouldBeBlank(m_Record.Substring(12, 3));
                m_AA = GetValidNumberCouldBeBlank(m_Record.Substring(15, 3));
                // On a bad time this call has already set BadDataField, and the -1 it returns also
                // fails the range check below.
                m_LW = GetValidLWTGTimeFromHHMMSS(m_Record.Substring(18, 6));

                // validate the values
                if (m_CW < 0 || m_CW > 999 ||
                    m_AA < 0 || m_AA > 999 ||
                    m_LW < 0 || m_LW > 86400 /* 24 hrs */)
                {
                    m_LastError = ACDParserReturnCodes.BadDataField;
                }
            }
            else
            {
                m_LastError = ACDParserReturnCodes.BadLength;
            }
            // Returns false whenever any earlier step set an error, not only errors set inside
            // this method.
            return (ACDParserReturnCodes.NoError == m_LastError) ? true : false;
        }  // ExtractAgentGrpInfo


        /// <summary>
        /// Path record of 26 characters: queue number at 9–13, calls waiting at 14–16, agents
        /// available at 17–19 and longest wait as HHMMSS at 20–25.
        /// </summary>
        protected bool ExtractQueueInfo()
        {
            if (SX200_LEN_PATH_EVT == m_Record.Length)
            {
                // Queue names are built as P followed by at least four digits: "00012" gives
                // "P0012" and "12345" gives "P12345".
                m_Queue = String.Format("P{0}", GetValidNumber(m_Record.Substring(9, 5)).ToString("0000"));
                m_CW = GetValidNumberCouldBeBlank(m_Record.Substring(14, 3));
                m_AA = GetValidNumberCouldBeBlank(m_Record.Substring(17, 3));
                m_LW = GetValidLWTGTimeFromHHMMSS(m_Record.Substring(20, 6) /* HHMMSS */);
                // validate the values
                if (m_CW < 0 || m_CW > 999 ||
                    m_AA < 0 || m_AA > 999 ||
                    m_LW < 0 || m_LW > 86400 /* 24 hrs */)
                {
                    m_LastError = ACDParserReturnCodes.BadDataField;
                }
            }
            else
            {
                m_LastError = ACDParserReturnCodes.BadLength;
            }
            return (ACDParserReturnCodes.NoError == m_LastError) ? true : false;
        }  // ExtractQueueInfo


        /// <summary>
        /// Date record of 19 characters: year at 9–12, month at 13–14, day at 15–16 and version at
        /// 17–18.
        /// </summary>
        protected bool ExtractDateInfo()
        {
            if (SX200_LEN_DATE_EVT == m_Record.Length)
            {
                // Example: "20240315" at 9–16 reads as year 2024, month 3, day 15; any unreadable
                // part becomes -1 and fails the range check.
                m_Year = GetValidNumber(m_Record.Substring(9, 4));
                m_Month = GetValidNumber(m_Record.Substring(13, 2));
                m_Day = GetValidNumber(m_Record.Substring(15, 2));
                m_Version = GetValidNumber(m_Record.Substring(17, 2));

                // validate the values
                if (m_Year < 1998 || m_Year > 2037 ||   // 2038 is the last year of PBX time
                    m_Month < 1 || m_Month > 12 ||
                    m_Day < 1 || m_Day > 31)
                {
                    // The version field is not range-checked, so -1 from an unreadable version
                    // does not set an error.
                    m_LastError = ACDParserReturnCodes.BadDataField;
                }
            }
            else
            {
                m_LastError = ACDParserReturnCodes.BadLength;
            }
            return (ACDParserReturnCodes.NoError == m_LastError) ? true : false;
        }  // ExtractDateInfo


        /// <summary>
        /// ACD-answer record of 25 characters: queue number at 9–15, agent id at 16–22 and line at
        /// 23–24.
        /// </summary>
        protected bool ExtractACDInfo()
        {
            if (SX200_LEN_AGENT_ANS_ACD_EVT == m_Record.Length)
            {
                // The seven-digit queue field is formatted like path records, so "0000012" becomes
                // "P0012", which lets answer events match queue names from path records.
                m_Queue = String.Format("P{0}", GetValidNumber(m_Record.Substring(9, 7)).ToString("0000"));
                // Trailing pad blanks are removed so the agent id compares equal to the same id
                // elsewhere.
                m_Agent = m_Record.Substring(16, 7).TrimEnd();
                m_Line = GetValidNumber(m_Record.Substring(23, 2));
                // Turns the one-based line in the record into a zero-based index; 0 and -1 are
                // left unchanged.
                if (0 < m_Line) { m_Line = m_Line - 1; }
            }
            else
            {
                m_LastError = ACDParserReturnCodes.BadLength;
            }
            return (ACDParserReturnCodes.NoError == m_LastError) ? true : false;
        }  // ExtractACDInfo


        /// <summary>
        /// Non-idle agent record of 25 characters: extension at 9–15, agent id at 16–22, line at
        /// 23–24; fields are not range-checked, so only the length can fail here.
        /// </summary>
        protected bool ExtractNonIdleInfo()
        {
            if (SX200_LEN_AGENT_NON_IDLE_EVT == m_Record.Length)
            {
                m_Extn = m_Record.Substring(9, 7).TrimEnd();
                m_Agent = m_Record.Substring(16, 7).TrimEnd();
                m_Line = GetValidNumber(m_Record.Substring(23, 2));
                if (0 < m_Line) { m_Line = m_Line - 1; }
            }
            else
            {
                m_LastError = ACDParserReturnCodes.BadLength;
            }
            return (ACDParserReturnCodes.NoError == m_LastError) ? true : false;
        }  // ExtractNonIdleInfo


        /// <summary>
        /// Idle agent record of 26 characters: same layout as non-idle records plus the modifier
        /// character at index 25.
        /// </summary>
        protected bool ExtractIdleInfo()
        {
            if (SX200_LEN_AGENT_IDLE_EVT == m_Record.Length)
            {
                m_Extn = m_Record.Substring(9, 7).TrimEnd();
                m_Agent = m_Record.Substring(16, 7).TrimEnd();
                m_Line = GetValidNumber(m_Record.Substring(23, 2));
                if (0 < m_Line) { m_Line = m_Line - 1; }
                m_IdleModifierChar = m_Record[25];

                if (SX200_AGT_IDLE_MODIFIER == m_IdleModifierChar)
                {
                    m_IdleModifier = IdleAgentModifier.NoDNDNoMKBSet;
                }
                else if (SX200_AGT_DND_MODIFIER == m_IdleModifierChar)
                {
                    m_IdleModifier = IdleAgentModifier.DNDSet;
                }
                else if (SX200_AGT_MKBUSY_MODIFIER == m_IdleModifierChar)
                {
                    m_IdleModifier = IdleAgentModifier.MKBSet;
                }
                else if (SX200_AGT_MKBUSY_AND_DND_MODIFIER == m_IdleModifierChar)
                {
                    m_IdleModifier = IdleAgentModifier.MKBAndDNDSet;
                }
                else
                {
                    // Any modifier other than 0–3 fails the parse, leaving IdleModifier at its
                    // previous value.
                    m_LastError = ACDParserReturnCodes.BadDataField;
                }
            }
            else
            {
                m_LastError = ACDParserReturnCodes.BadLength;
            }
            return (ACDParserReturnCodes.NoError == m_LastError) ? true : false;
        }  // ExtractIdleInfo

        /// <summary>
        /// Restores the sentinel values listed here before each parse; milliseconds, UTC offsets,
        /// version and idle modifier keep whatever an earlier record set.
        /// </summary>
        protected void Init()
        {
            this.m_LastError = ACDParserReturnCodes.Unknown;
            this.m_Record = String.Empty;
            this.m_SeqNumber = -1;
            this.m_Year = -1;
            this.m_Month = -1;
            this.m_Day = -1;
            this.m_Hours = -1;
            this.m_Minutes = -1;
            this.m_Seconds = -1;
            this.m_FunctionCode = '?';
            this.m_Extn = String.Empty;
            this.m_Agent = String.Empty;
            this.m_Queue = String.Empty;
            this.m_AgentGrp = String.Empty;
            this.m_CW = -1;
            this.m_LW = -1;
            this.m_AA = -1;
            this.m_RemCW = -1;
            this.m_RemLW = -1;
            this.m_Line = -1;
        }  // Init

        public bool Parse(string record)
        {
            try
            {
                Init();
                // Set to NoError first so that later steps can fail by overwriting it and the
                // final comparison below decides the result.
                m_LastError = ACDParserReturnCodes.NoError;
                // A null record is reported as BadLength rather than throwing.
                if (null == record)
                {
                    m_LastError = ACDParserReturnCodes.BadLength;
                    return false;
                }

                // Stored before validation so ValidateRecord and the extractors can all read the
                // same text.
                m_Record = record;
                if (!ValidateRecord())
                {
                    return false;
                }

                // Header extraction relies on ValidateRecord having checked the minimum length,
                // since it slices up to index 8 without its own length check.
                if (!ExtractHeaderInfo())
                {
                    return false;
                }

                // Extractor return values are ignored; each reports through m_LastError, which the
                // return statement below reads.
                switch (m_FunctionCode)
                {
                    case SX200_AGRP_CODE:
                        ExtractAgentGrpInfo();
                        break;
                    case SX200_PATH_CODE:
                        ExtractQueueInfo();
                        break;
                    case SX200_DATE_CODE:
                        ExtractDateInfo();
                        break;
                    case SX200_AGT_ANS_ACD_CODE:
                        ExtractACDInfo();
                        break;
                    case SX200_AGT_LOGIN_CODE:
                    case SX200_AGT_LOGOUT_CODE:
                    case SX200_AGT_SET_DND_CODE:
                    case SX200_AGT_REM_DND_CODE:
                    case SX200_AGT_SET_MB_CODE:
                    case SX200_AGT_REM_MB_CODE:
                    case SX200_AGT_ANS_PER_CODE:
                    case SX200_AGT_MAKE_OUT_CODE:
                    case SX200_AGT_WORKTIMER_START_CODE:
                    case SX200_AGT_WORKTIMER_STOP_CODE:
                    case SX200_AGT_HOLD_ACTIVATE:
                    case SX200_AGT_HOLD_RETRIEVE:
                    case SX200_AGT_HOLD_ABANDON:
                        ExtractNonIdleInfo();
                        break;
                    case SX200_AGT_IDLE_CODE:
                        ExtractIdleInfo();
                        break;
                    // Codes not listed above, including S, give BadFunctionCode even though the
                    // header was read.
                    default:
                        m_LastError = ACDParserReturnCodes.BadFunctionCode;
                        break;
                }
            }
            catch (System.Exception /* e */)
            {
                // Any exception from slicing or header deserialization is reported as BadDataField
                // instead of reaching the caller.
                m_LastError = ACDParserReturnCodes.BadDataField;
            }  // try-catch

            return (ACDParserReturnCodes.NoError == m_LastError) ? true : false;
        }  // Parse


        /// <summary>
        /// Returns the instance to the unparsed state, so IsParsed becomes false.
        /// </summary>
        public void ResetParser()
        {
            Init();
        }  // ResetParser

        // Implement IComparable ( so that we do not double copy)
        public int CompareTo(object obj)
        {
            // Orders parsers by record time of day only; the date is not used.
            int compareResult = 0;
            // Parsers that did not parse cleanly compare as equal (0), and so do equal times.
            if (ACDParserReturnCodes.NoError == m_LastError)
            {
                // Any other object type, or null, leaves the result at 0, and the other parser's
                // error state is not checked.
                SX200ACDParser parser = obj as SX200ACDParser;
                if (null != parser)
                {    // not the exact check (streaming clips do not care as record needs only for simu)
                    // An unset time reads as -1, so a parser without a valid time sorts before all
                    // timed records.
                    if (this.RecordGeneratedTime_HHMMSS_InSecs < parser.RecordGeneratedTime_HHMMSS_InSecs)
                    {
                        compareResult = -1;
                    }
                    else if (this.RecordGeneratedTime_HHMMSS_InSecs > parser.RecordGeneratedTime_HHMMSS_InSecs)
                    {
                        compareResult = 1;
                    }  // if-else
                }
            }
            return compareResult;
        }  // CompareTo


        // Implement IClonable
        public object Clone()
        {
            // Returns a fresh, unparsed parser; none of this instance's fields or record are
            // copied.
            return new SX200ACDParser();   // do not copy any info, will be done later on if needed
        }

        /// <summary>
        /// True for any recognized event except logout, idle and hold abandon, so login, answer,
        /// group, path and date records all count as in service.
        /// </summary>
        public bool IndicatesAgentInService
        {
            get
            {
                
                return this.IsPBXEvent
                        && !this.IsAgentLogoutEvent
                        && !this.IsAgentIdleEvent
                        && !this.IsAgentHoldAbdnEvent
                        ;
                
            }
        }
        }  // class SX200ACDParser
}

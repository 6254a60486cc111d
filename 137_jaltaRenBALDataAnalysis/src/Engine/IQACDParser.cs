using System;
using System.Runtime.CompilerServices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// This is the IQ ACD parser
    /// </summary>
    /// <remarks>
    ///    'R' - Indicates a Date event
    ///    'Q' - Indicates a Path event
    ///    'G' - Indicates an Agent in ACD event
    ///    'H' - Indicates an Agent in non-ACD call event
    ///    'I' - Indicates an Agent in Outbound call event
    ///    'J' - Indicates an Agent in idle event
    /// </remarks> 
    public class IQACDParser : IParser, IComparable, ICloneable
    {
		/// <summary>
		///     Node ID number of the phone system the record comes from. Not used on this platform.
		/// </summary>
		public void SetNodeID(int ID)
		{
		}

        public int DataFileLineNumber { get; set; }

        public DateTime DataFileDate { get; set; }

        #region all constants for this parser
        public const char IQACD_AGT_IDLE_CODE = 'J';
        public const char IQACD_AGT_ANS_ACD_CODE = 'G';
        public const char IQACD_AGT_ANS_PER_CODE = 'H';
        public const char IQACD_AGT_MAKE_OUT_CODE = 'I';
        public const char IQACD_PATH_CODE = 'Q';
        public const char IQACD_DATE_CODE = 'R';
        public const int IQACD_PATH_MSG_LENGTH = 29;
        public const int IQACD_DATE_MSG_LENGTH = 22;
        public const int IQACD_NONIDLE_MSG_LENGTH = 27;
        #endregion

        #region - Internals -

        private ACDParserReturnCodes m_LastError;
        private string m_Record;
        private int m_Year;
        private int m_Month;
        private int m_Day;
        private int m_Hours;
        private int m_Minutes;
        private int m_Seconds;
        private char m_FunctionCode;
        private string m_Extn;
        private string m_Agent;
        private string m_Queue;
        private int m_CW;
        private int m_LW;
        #endregion

        /// <summary>
        /// Returns the Last error.
        /// </summary>
        /// <value>The last error.</value>
        public ACDParserReturnCodes LastError
        {
            get
            {
                return this.m_LastError;
            }
        }


        /// <summary>
        /// The constructor.
        /// </summary>
        public IQACDParser()
        {
            Init();
        }


        /// <summary>
        /// Overriden Compare method.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            int iReturn = 0;

            return iReturn;
        }


        /// <summary>
        /// Overriden Clone method.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            IQACDParser objIQACDParser = new IQACDParser();

            return objIQACDParser;
        }


        /// <summary>
        /// Returns the IQACD Record.
        /// </summary>
        /// <value>The record.</value>
        public string Record
        {
            get
            {
                return this.m_Record;
            }

            set
            {
                this.m_Record = value;
            }
        }


        /// <summary>
        /// Parses the supplied record
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public Boolean Parse(string record)
        {
            Init();

            // Anything starting with "INFO" is rejected with the same code as a malformed line,
            // before the length check.
            if (record.StartsWith("INFO"))
            {
                this.m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                return false;
            }

            // The accepted length is 14 to 29 characters, where 29 is the path message length and
            // the longest layout. The header read below touches index 13, so at least 14
            // characters are needed. A shorter line returns false instead of throwing in
            // Substring.
            if (record.Length < 14 || record.Length > IQACD_PATH_MSG_LENGTH || !record.StartsWith("IQACD"))
            {
                this.m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                return false;
            }

            // Record is valid.
            this.m_Record = record;

            // Extract the Date and Time
            if (!ExtractHeaderInfo())
                return false;


            bool bRet = false;

            // Extract the extempragious information
            switch (this.m_FunctionCode)
            {
                case IQACD_AGT_ANS_ACD_CODE:
                case IQACD_AGT_ANS_PER_CODE:
                // The idle code 'J' shares the agent layout with 'G' and 'H', so an idle line
                // fills Extn and Agent from the same columns.
                case IQACD_AGT_IDLE_CODE:
                    bRet = ExtractNonIdleInfo();
                    break;
                case IQACD_PATH_CODE:
                    bRet = ExtractPathInfo();
                    break;
                case IQACD_DATE_CODE:
                    bRet = ExtractDateInfo();
                    break;
                case IQACD_AGT_MAKE_OUT_CODE:
                    break;
            }

            // LastError is set to NoError only here. Every failure path before this has already
            // set its own code.
            if (bRet)
                this.m_LastError = ACDParserReturnCodes.NoError;

            return bRet;
        }


        /// <summary>
        /// Resets the internal variables.
        /// </summary>
        public void ResetParser()
        {
            Init();
        }


        /// <summary>
        /// Extracts the path info from the record
        /// </summary>
        /// <returns></returns>
        private Boolean ExtractPathInfo()
        {
            // A path line must be exactly 29 characters. Example: the queue is in columns 14-19,
            // calls waiting in 20-22, and longest waiting in 23-28.
            if (this.m_Record.Length == IQACD_PATH_MSG_LENGTH)
            {
                this.m_Queue = this.m_Record.Substring(14, 6).TrimEnd();
                this.m_CW = ParserHelper.GetValidNumber(this.m_Record.Substring(20, 3));
                this.m_LW = ParserHelper.GetValidNumber(this.m_Record.Substring(23, 6));

                // The bounds match the field widths: calls waiting has 3 digits (0-999), and
                // longest waiting is capped at 86400 seconds, one day. A field GetValidNumber
                // cannot read as a number in range fails here.
                if (this.m_CW < 0 || this.m_CW > 999 || this.m_LW < 0 || this.m_LW > 86400)
                {
                    this.m_LastError = ACDParserReturnCodes.BadDataField;
                    return false;
                }
            }
            else
            {
                this.m_LastError = ACDParserReturnCodes.BadLength;
                return false;
            }

            return true;
        }


        /// <summary>
        /// Extract the Date info from the record
        /// </summary>
        /// <returns></returns>
        private Boolean ExtractDateInfo()
        {
            // A date line must be exactly 22 characters: the year is in columns 14-17, the month
            // in 18-19 and the day in 20-21.
            if (this.m_Record.Length == IQACD_DATE_MSG_LENGTH)
            {
                this.m_Year = ParserHelper.GetValidNumber(this.m_Record.Substring(14, 4));
                this.m_Month = ParserHelper.GetValidNumber(this.m_Record.Substring(18, 2));
                this.m_Day = ParserHelper.GetValidNumber(this.m_Record.Substring(20, 2));

                // The year is not range-checked, and the day is only checked against 31. A real
                // calendar date is enforced only later, when a DateTime is built from these
                // values.
                if (this.m_Month < 1 || this.m_Month > 12 || this.m_Day < 1 || this.m_Day > 31)
                {
                    this.m_LastError = ACDParserReturnCodes.BadDataField;
                    return false;
                }
            }
            else
            {
                this.m_LastError = ACDParserReturnCodes.BadLength;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Extracts the Non Idle info from the record.
        /// </summary>
        /// <returns></returns>
        private Boolean ExtractNonIdleInfo()
        {
            // Unlike path and date lines, the agent layout accepts any length of 27 or more. Parse
            // already caps records at 29, and the agent field is cut short when the record ends
            // before column 27.
            if (this.m_Record.Length >= IQACD_NONIDLE_MSG_LENGTH)
            {
                // For 'G' the 7-character field at column 14 is a queue, and for 'H' and 'J' it is
                // an extension. So exactly one of Queue or Extn is filled.
                if (this.IsAgentAnsACDEvent)
                {
                    this.m_Queue = this.m_Record.Substring(14, 7).TrimEnd();
                }
                else
                {
                    this.m_Extn = this.m_Record.Substring(14, 7).TrimEnd();
                }

                this.m_Agent = this.m_Record.Substring(21, System.Math.Min(7, this.m_Record.Length - 21)).TrimEnd();
                return true;
            }

            this.m_LastError = ACDParserReturnCodes.BadLength;
            return false;
        }

        /// <summary>
        /// Extracts the Header Info from the record.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        ///    'R' - Indicates a Date event
        ///    'Q' - Indicates a Path event
        ///    'G' - Indicates an Agent in ACD event
        ///    'H' - Indicates an Agent in non-ACD call event
        ///    'I' - Indicates an Agent in Outbound call event
        ///    'J' - Indicates an Agent in idle event
        /// </remarks> 
        private Boolean ExtractHeaderInfo()
        {
            // The function code is the character right after the 7-character prefix, at index 7.
            // The time follows it as HHMMSS in columns 8-13.
            this.m_FunctionCode = this.m_Record[7];
            switch (this.m_FunctionCode)
            {
                case IQACD_AGT_ANS_ACD_CODE:
                case IQACD_AGT_ANS_PER_CODE:
                case IQACD_AGT_MAKE_OUT_CODE:
                case IQACD_AGT_IDLE_CODE:
                case IQACD_PATH_CODE:
                case IQACD_DATE_CODE:
                    this.m_Hours = ParserHelper.GetValidNumber(this.m_Record.Substring(8, 2));
                    this.m_Minutes = ParserHelper.GetValidNumber(this.m_Record.Substring(10, 2));
                    this.m_Seconds = ParserHelper.GetValidNumber(this.m_Record.Substring(12, 2));

                    // A bad time is reported as RecordNotACDRTFormat, not BadDataField, and the
                    // code checks the time before any type-specific field.
                    if (this.m_Hours < 0 || this.m_Hours > 23 || this.m_Minutes < 0 || this.m_Minutes > 59 ||
                        this.m_Seconds < 0 || this.m_Seconds > 59)
                    {
                        this.m_LastError = ACDParserReturnCodes.RecordNotACDRTFormat;
                        return false;
                    }

                    return true;
                default:
                    this.m_LastError = ACDParserReturnCodes.BadFunctionCode;
                    return false;
            }
        }


        /// <summary>
        /// Clears all internal variables
        /// </summary>
        private void Init()
        {
            // Unknown is the sentinel that IsParsed tests, so LastError must go back to it on
            // every reset.
            this.m_LastError = ACDParserReturnCodes.Unknown;
            this.m_Record = string.Empty;
            // -1 marks a value as not parsed. RecordGeneratedTime_HHMMSS_InSecs relies on it to
            // return -1.
            this.m_Year = -1;
            this.m_Month = -1;
            this.m_Day = -1;
            this.m_Hours = -1;
            this.m_Minutes = -1;
            this.m_Seconds = -1;
            this.m_FunctionCode = '?';
            this.m_Extn = string.Empty;
            this.m_Agent = string.Empty;
            this.m_Queue = string.Empty;
            this.m_CW = -1;
            this.m_LW = -1;
        }


        /// <summary>
        /// Returns the Year.
        /// </summary>
        /// <value>The year.</value>
        public int Year
        {
            get
            {
                return this.m_Year;
            }
        }


        /// <summary>
        /// Returns the Month
        /// </summary>
        /// <value>The month.</value>
        public int Month
        {
            get
            {
                return this.m_Month;
            }
        }

        /// <summary>
        /// Returns the Day
        /// </summary>
        /// <value>The day.</value>
        public int Day
        {
            get
            {
                return this.m_Day;
            }
        }

        /// <summary>
        /// Returns the Hours.
        /// </summary>
        /// <value>The hours.</value>
        public int Hours
        {
            get
            {
                return this.m_Hours;
            }
        }

        /// <summary>
        /// Returns the Minutes.
        /// </summary>
        /// <value>The minutes.</value>
        public int Minutes
        {
            get
            {
                return this.m_Minutes;
            }
        }

        /// <summary>
        /// Returns the seconds.
        /// </summary>
        /// <value>The seconds.</value>
        public int Seconds
        {
            get
            {
                return this.m_Seconds;
            }
        }

        /// <summary>
        /// Returns the Function Code for this parser.
        /// </summary>
        /// <value>The function code.</value>
        public char FunctionCode
        {
            get
            {
                return this.m_FunctionCode;
            }
        }

        
        /// <summary>
        /// Returns the Extn.
        /// </summary>
        /// <value>The extn.</value>
        public string Extn
        {
            get
            {
                return this.m_Extn;
            }
        }


        /// <summary>
        /// Returns the IsExtnValid.
        /// </summary>
        /// <value></value>
        public bool IsExtnValid
        {
            // This holds only when the extension field was present and not all spaces, because
            // TrimEnd turns a blank field into an empty string.
            get { return (string.Empty != this.m_Extn); }
        }


        /// <summary>
        /// Returns the Agent.
        /// </summary>
        /// <value>The agent.</value>
        public string Agent
        {
            get
            {
                return this.m_Agent;
            }
        }

        
        /// <summary>
        /// Returns the IsAgentValid.
        /// </summary>
        /// <value></value>
        public bool IsAgentValid
        {
            get { return (string.Empty != this.m_Agent); }
        }


        /// <summary>
        /// Returns the Queue.
        /// </summary>
        /// <value>The queue.</value>
        public string Queue
        {
            get
            {
                return this.m_Queue;
            }
        }

        
        /// <summary>
        /// Returns the IsQueueValid.
        /// </summary>
        /// <value></value>
        public bool IsQueueValid
        {
            get { return (string.Empty != this.m_Queue); }
        }

        /// <summary>
        /// Returns the CallsWaiting.
        /// </summary>
        /// <value>The calls waiting.</value>
        public int CallsWaiting
        {
            get
            {
                return this.m_CW;
            }
        }


        /// <summary>
        /// Returns the LongestWaiting.
        /// </summary>
        /// <value>The longest waiting.</value>
        public int LongestWaiting
        {
            get
            {
                return this.m_LW;
            }
        }

        /// <summary>
        /// Returns the Parser Type.
        /// </summary>
        /// <value></value>
        public ParserTypes ParserType
        {
            get { return ParserTypes.IQ_ACD; }
        }

        /// <summary>
        /// Always returns 0 for this parser.
        /// </summary>
        /// <value></value>
        public int RecordGeneratedTime_HHMM_InSecs
        {
            // ACD lines have no record-generated HHMM time, so this is always 0, unlike the SMDR
            // parser.
            get { return 0; }
        }


        /// <summary>
        /// Returns the record start time to be used.
        /// </summary>
        /// <value></value>
        public int RecordStartTime
        {
            get { return this.RecordGeneratedTime_HHMMSS_InSecs; }
        }


        /// <summary>
        /// Returns true if an ACDRT record was parsed.
        /// </summary>
        /// <value></value>
        public bool IsParsed
        {
            get { return m_LastError != ACDParserReturnCodes.Unknown; }
        }


        /// <summary>
        /// Returns the IsParsedSuccessfully.
        /// </summary>
        /// <value></value>
        public bool IsParsedSuccessfully
        {
            get { return (ACDParserReturnCodes.NoError == m_LastError); }
        }


        /// <summary>
        /// Returns how many seconds into this day was this record generated.
        /// </summary>
        /// <value></value>
        public int RecordGeneratedTime_HHMMSS_InSecs
        {
            get
            {
                if (this.m_Hours >= 0 && this.m_Minutes >= 0 && this.m_Seconds >= 0)
                {
                    // Example: 13:05:09 gives 13*3600 + 5*60 + 9 = 47109 seconds.
                    return (this.m_Hours * 3600) + (this.m_Minutes * 60) + this.m_Seconds;
                }
                else
                {
                    return -1;
                }
            }
        }


        #region FunctionCode Wrappers
        /// <summary>
        /// Returns true if FunctionCode is a Queue event.
        /// </summary>
        /// <value></value>
        public bool IsQueueEvent
        {
            get { return (IQACD_PATH_CODE == m_FunctionCode); }
        }

        /// <summary>
        /// Returns true if FunctionCode is a Date event.
        /// </summary>
        /// <value></value>
        public bool IsDateEvent
        {
            get { return (IQACD_DATE_CODE == m_FunctionCode); }
        }

        /// <summary>
        /// Returns true if FunctionCode is an agent answering an ACD call event.
        /// </summary>
        /// <value></value>
        public bool IsAgentAnsACDEvent
        {
            get { return (IQACD_AGT_ANS_ACD_CODE == m_FunctionCode); }
        }

        /// <summary>
        /// Returns true if FunctionCode is an agent answering a non-ACD call event.
        /// </summary>
        /// <value></value>
        public bool IsAgentAnsNonACDEvent
        {
            get { return (IQACD_AGT_ANS_PER_CODE == m_FunctionCode); }
        }

        /// <summary>
        /// returns true if FunctionCode is an agent making an outbound call.
        /// </summary>
        /// <value></value>
        public bool IsAgentOutboundEvent
        {
            get { return (IQACD_AGT_MAKE_OUT_CODE == m_FunctionCode); }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// Summary description for IQSMDRParserConstants.
    /// </summary>
    public class IQSMDRParserConstants
    {
        /// <summary>
        /// The record must be 20 to 200 characters long. The fixed columns read below reach index
        /// 139.
        /// </summary>
        public const int MAX_IQ_SMDR_RECORD_SIZE = 200;
        public const int MIN_IQ_SMDR_RECORD_SIZE = 20;
    }

    /// <summary>
    /// 	<para>
    ///         This is the <b>IQ SMDR Parser</b>. Objects of this type are created and set to the
    ///         appropriate SMDR record via the SMDRParserHelperV2 factory.
    ///     </para>
    ///     <para>
    ///         This parser is used across all types of media servers.
    ///     </para>
    /// </summary>
    public class IQSMDRParser : IParser, IComparable, ICloneable
    {
		/// <summary>
		///     Node ID number of the phone system the record comes from. Not used on this platform.
		/// </summary>
		public void SetNodeID(int ID)
		{
		}

        public int DataFileLineNumber { get; set; }

        public DateTime DataFileDate { get; set; }


        /// <summary>
        /// Returns the Parser Type.
        /// </summary>
        /// <value></value>
        public ParserTypes ParserType
        {
            get { return ParserTypes.IQ_SMDR; }
        }


        /// <summary>
        /// Returns the seconds portion of the record start time.
        /// </summary>
        /// <value></value>
        public int Seconds
        {
            get
            {
                return m_StartSec;
            }
        }


        /// <summary>
        /// Returns how many seconds into this day was this record generated.
        /// </summary>
        /// <value></value>
        public int RecordGeneratedTime_HHMM_InSecs
        {
            get
            {
                // DateTime hours and minutes are never negative, so this always returns the
                // seconds up to the minute. Example: 14:30 gives 52200.
                if (m_RecordGeneratedTime.Hour >= 0 && m_RecordGeneratedTime.Minute >= 0)
                {
                    return (m_RecordGeneratedTime.Hour * 3600) + (m_RecordGeneratedTime.Minute * 60);
                }
                else
                {
                    return -1;
                }
            }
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
        /// Returns true if an SMDR record was parsed.
        /// </summary>
        /// <value></value>
        public bool IsParsed
        {
            get { return m_LastError != SMDRParserErrors.Unknown; }
        }


        /// <summary>
        /// Returns the minutes portion of the record start time.
        /// </summary>
        /// <value></value>
        public int Minutes
        {
            get
            {
                return m_StartMin;
            }
        }


        /// <summary>
        /// Returns the hours portion of the record start time.
        /// </summary>
        /// <value></value>
        public int Hours
        {
            get
            {
                return m_StartHr;
            }
        }


        /// <summary>
        /// Sets and Returns the SMDR record to be parsed.
        /// </summary>
        /// <value></value>
        public string Record
        {
            get
            {
                return m_Record;
            }
            set
            {
                m_Record = value;
            }
        }


        /// <summary>
        /// Returns how many seconds into this day was this record generated.
        /// </summary>
        /// <value></value>
        public int RecordGeneratedTime_HHMMSS_InSecs
        {
            get
            {
                // Because these tests are joined with ||, Hour >= 0 is always true for a DateTime,
                // so this never returns -1.
                if (m_RecordGeneratedTime.Hour >= 0 ||
                    m_RecordGeneratedTime.Minute >= 0 ||
                    m_RecordGeneratedTime.Second > 0)
                {
                    return (m_RecordGeneratedTime.Hour * 3600) + (m_RecordGeneratedTime.Minute * 60) + m_RecordGeneratedTime.Second;
                }
                else
                {
                    return -1;
                }
            }
        }


        /// <summary>
        /// Returns the IsParsedSuccessfully.
        /// </summary>
        /// <value></value>
        public bool IsParsedSuccessfully
        {
            get { return (m_LastError == SMDRParserErrors.NoError); }
        }


        /// <summary>
        /// Returns the Year part of the record start time.
        /// </summary>
        public int Year
        {
            get
            {
                return m_Year;
            }
        }


        /// <summary>
        /// Returns the Month part of the record start time.
        /// </summary>
        public int Month
        {
            get
            {
                return m_Month;
            }
        }


        /// <summary>
        /// Returns the Day part of the record start time.
        /// </summary>
        public int Day
        {
            get
            {
                return m_Day;
            }
        }


        /// <summary>
        /// Returns the DurationHours.
        /// </summary>
        public int DurationHours
        {
            get
            {
                return m_DurHr;
            }
        }


        /// <summary>
        /// Returns the DurationMinutes.
        /// </summary>
        public int DurationMinutes
        {
            get
            {
                return m_DurMin;
            }
        }


        /// <summary>
        /// Returns the DurationSeconds.
        /// </summary>
        public int DurationSeconds
        {
            get
            {
                return m_DurSec;
            }
        }


        /// <summary>
        /// Returns the call duration in seconds.
        /// </summary>
        public int CallDurationTotalSecs
        {
            get
            {
                return m_CallDurationTotalSecs;
            }
        }


        /// <summary>
        /// Returns the CallDuration.
        /// </summary>
        public string CallDuration
        {
            get
            {
                return m_CallDuration;
            }
        }


        /// <summary>
        /// Returns the LastError.
        /// </summary>
        public SMDRParserErrors LastError
        {
            get
            {
                return m_LastError;
            }
        }


        /// <summary>
        /// Returns the RecordTime
        /// </summary>
        public DateTime RecordTime
        {
            get
            {
                return m_RecordTime;
            }
        }


        /// <summary>
        /// Returns the RecordGenerated.
        /// </summary>
        public DateTime RecordGenerated
        {
            get
            {
                return m_RecordGeneratedTime;
            }
        }


        /// <summary>
        /// Returns the RecordStarted.
        /// </summary>
        public DateTime RecordStarted
        {
            get
            {
                return m_RecordStartedTime;
            }
        }


        /// <summary>
        /// Returns the CallingParty.
        /// </summary>
        public string CallingParty
        {
            get
            {
                return m_CallingParty;
            }
        }


        /// <summary>
        /// Returns the IsCallingPartyValid.
        /// </summary>
        public bool IsCallingPartyValid
        {
            get { return (0 < CallingParty.Length); }
        }


        /// <summary>
        /// Returns the TimeToAnswer.
        /// </summary>
        public string TimeToAnswer
        {
            get
            {
                return m_TimeToAnswer;
            }
        }


        /// <summary>
        /// Returns the TimeToAnswerSecs.
        /// </summary>
        public int TimeToAnswerSecs
        {
            get
            {
                return m_TTA;
            }
        }


        /// <summary>
        /// Returns the DigitsDialed.
        /// </summary>
        public string DigitsDialed
        {
            get
            {
                return m_AllDigitsDialed;
            }
        }


        /// <summary>
        /// Returns the DoesDigitsDialedContainQueueReporting.
        /// </summary>
        public bool DoesDigitsDialedContainQueueReporting
        {
            // Index 1 is read only when the string holds at least two characters.
            get { return ((1 < DigitsDialed.Length) && (('P' == DigitsDialed[0]) && (char.IsDigit(DigitsDialed[1])))); }
        }


        /// <summary>
        /// Returns the SmartChoiceQueue.
        /// </summary>
        public string SmartChoiceQueue
        {
            get
            {
                return m_SmartChoiceQueue;
            }
        }


        /// <summary>
        /// Returns the CalledParty.
        /// </summary>
        public string CalledParty
        {
            get
            {
                return m_CalledParty;
            }
        }


        /// <summary>
        /// Returns the IsCalledPartyValid.
        /// </summary>
        public bool IsCalledPartyValid
        {
            get { return (0 < CalledParty.Length); }
        }


        /// <summary>
        /// Returns the IsAccCodeValid.
        /// </summary>
        public bool IsAccCodeValid
        {
            get { return (0 < AccCode.Length); }
        }


        /// <summary>
        /// Returns the AccCode.
        /// </summary>
        public string AccCode
        {
            get
            {
                return m_AccCode;
            }
        }


        /// <summary>
        /// Returns the SysID.
        /// </summary>
        public string SysID
        {
            get
            {
                return m_SysID;
            }
        }


        /// <summary>
        /// Returns the DNIS.
        /// </summary>
        public string DNISDigits
        {
            get
            {
                return m_DNIS;
            }
        }


        /// <summary>
        /// Returns the CallID.
        /// </summary>
        public string CallID
        {
            get
            {
                return m_CALLID;
            }
        }


        /// <summary>
        /// Returns the IsCallIDValid.
        /// </summary>
        public bool IsCallIDValid
        {
            get { return (0 < m_CALLID.Length); }
        }


        /// <summary>
        /// Returns the IsOutboundCall.
        /// </summary>
        public bool IsOutboundCall
        {
            get { return !IsInboundCall; }
        }


        /// <summary>
        /// Returns the IsInboundCall.
        /// </summary>
        public bool IsInboundCall
        {
            // The call counts as inbound only when the time-to-answer field trims to 3 or 4
            // characters. That field is set only for "IQ_IN->" records, so every other record is
            // outbound.
            get { return ((3 == TimeToAnswer.Length) || (4 == TimeToAnswer.Length)); }
        }


        /// <summary>
        /// Returns the IsAnsweredCall.
        /// </summary>
        public bool IsAnsweredCall
        {
            get
            {
                if (IsInboundCall)
                {
                    // An inbound time-to-answer that starts with a non-digit means the call was
                    // not answered.
                    return char.IsDigit(TimeToAnswer[0]);
                }
                else
                {
                    // For outbound calls, a duration above zero seconds counts as answered.
                    return (0 < CallDurationTotalSecs);
                }
            }
        }


        /// <summary>
        /// Returns the IsANIValid.
        /// </summary>
        public bool IsANIValid
        {
            // The length-greater-than-0 test adds nothing, because each allowed length (3, 6, 7 or
            // 10) is already positive.
            get { return ((0 < ANIDigits.Length) && ((10 == ANIDigits.Length) || (6 == ANIDigits.Length) || (3 == ANIDigits.Length) || (7 == ANIDigits.Length))); }
        }


        /// <summary>
        /// Returns the ANIDigits.
        /// </summary>
        public string ANIDigits
        {
            get
            {
                return m_ANIFull;
            }
        }


        /// <summary>
        /// Returns the ANIAreaCode.
        /// </summary>
        public string ANIAreaCode
        {
            get
            {
                return m_ANIAreaCode;
            }
        }


        /// <summary>
        /// Returns the ANIAreaOfficeCode.
        /// </summary>
        public string ANIAreaOfficeCode
        {
            get
            {
                return m_ANIAreaOfficeCode;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public IQSMDRParser()
        {
            Init();
        }


        /// <summary>
        /// 	<para>
        ///         Parses the param/IQ SMDR record.
        ///     </para>
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerStepThrough()]
        public Boolean Parse(string record)
        {
            try
            {
                Init();

                // LastError is set to NoError before the checks, so a parse interrupted by an
                // exception is still marked BadDataField in the catch.
                m_LastError = SMDRParserErrors.NoError;

                // Sanity check.
                if (null == record)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                // Pad thru the record so we don't run into null terminated records.
                m_Record = record.PadRight(IQSMDRParserConstants.MAX_IQ_SMDR_RECORD_SIZE + 1, ' ');

                // If the record length is incorrect
                if (record.Length > IQSMDRParserConstants.MAX_IQ_SMDR_RECORD_SIZE || 
                     record.Length < IQSMDRParserConstants.MIN_IQ_SMDR_RECORD_SIZE)
                {
                    m_LastError = SMDRParserErrors.BadLength;
                    return false;
                }

                if (!m_Record.StartsWith("IQ_IN") &&
                     !m_Record.StartsWith("IQOUT"))
                {
                    m_LastError = SMDRParserErrors.NotSMDR;
                    return false;
                }

                // If Valid SMDR Date & Records fields are present
                if (('/' != m_Record[11]) ||
                    ('/' != m_Record[14]) ||
                    (' ' != m_Record[17]) ||
                    (':' != m_Record[20]) ||
                    (':' != m_Record[23]) ||
                    (' ' != m_Record[26]))
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                // Record Start TIME Fields
                m_Year = ParserHelper.GetValidNumber(m_Record.Substring(7, 4));

                m_Month = ParserHelper.GetValidNumber(m_Record.Substring(12, 2));
                if (m_Month < 1 || m_Month > 12)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                m_Day = ParserHelper.GetValidNumber(m_Record.Substring(15, 2));
                if (m_Day < 1 || m_Day > 31)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                m_StartHr = ParserHelper.GetValidNumber(m_Record.Substring(18, 2));
                if (m_StartHr < 0 || m_StartHr > 23)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                m_StartMin = ParserHelper.GetValidNumber(m_Record.Substring(21, 2));
                if (m_StartMin < 0 || m_StartMin > 59)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                m_StartSec = ParserHelper.GetValidNumber(m_Record.Substring(24, 2));
                if (m_StartSec < 0 || m_StartSec > 59)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }


                // CALL DURATION TIME fields
                m_DurHr = ParserHelper.GetValidNumber(m_Record.Substring(27, 4));
                m_DurMin = ParserHelper.GetValidNumber(m_Record.Substring(32, 2));
                m_DurSec = ParserHelper.GetValidNumber(m_Record.Substring(35, 2));
                if (m_DurHr < 0 || m_DurMin < 0 || m_DurSec < 0)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                // Call Duration
                m_CallDuration = m_Record.Substring(27, 10);

                // Calling Party.
                m_CallingParty = m_Record.Substring(38, 7);
                if (m_Record.StartsWith("IQ_IN->"))
                {
                    // Sometimes we see an extra space in the Calling Party Field in the Inbound call Record
                    // Set the time to answer accordingly based on if there is space or not.
                    m_TimeToAnswer = m_Record.Substring(46, 4);
                    // A non-space at column 45 means the calling-party field takes 8 characters.
                    // Every later inbound field then shifts one column right.
                    if (false == Char.IsWhiteSpace(m_Record[45]))
                    {
                        m_CallingParty = m_Record.Substring(38, 8);
                        m_TimeToAnswer = m_Record.Substring(47, 4);
                    }

                    // Clear the white space
                    m_TimeToAnswer = m_TimeToAnswer.TrimEnd();
                }

                // Clear the white space
                m_CallingParty = m_CallingParty.TrimEnd();

                if ((3 == m_TimeToAnswer.Length) || (4 == m_TimeToAnswer.Length))
                {
                    // Since Time to Answer is a valid field
                    // Check if the Time to Answer is indeed in seconds or if it's some other field

                    if (true == Char.IsDigit(m_TimeToAnswer[0]))
                    {
                        // Get the Time To Answer from the Record
                        m_TTA = ParserHelper.GetValidNumber(m_TimeToAnswer);
                        // A time to answer outside 0-9999 is clamped to 0. For outbound records
                        // m_TTA stays -1, from Init.
                        if ((0 > m_TTA) || (9999 < m_TTA))
                            m_TTA = 0;
                    }
                    else
                    {
                        // Since Time to Answer is not valid -  Default it to zero
                        m_TTA = 0;
                    }
                }

                // Calculate the Record Times
                m_RecordTime = new DateTime(m_Year, m_Month, m_Day, m_StartHr, m_StartMin, m_StartSec);
                // Example: 0001:02:03 gives 3600 + 120 + 3 = 3723 seconds. Each part was
                // checked above to be non-negative.
                m_CallDurationTotalSecs = (m_DurHr * 3600) + (m_DurMin * 60) + m_DurSec;
                m_RecordGeneratedTime = m_RecordTime.AddSeconds(m_CallDurationTotalSecs);

                // For stats this is a critical time to calculate.
                // Take away time to answer from the hangup time to
                // get the time at which the call started to get rung.
                m_RecordStartedTime = m_RecordTime.AddSeconds(-System.Math.Max(m_TTA, 0));

                // All Digits Dialled
                m_AllDigitsDialed = m_Record.Substring((m_Record.StartsWith("IQ_IN->") && !Char.IsWhiteSpace(m_Record[45])) ? 52 : 51, 26);

                // Clear the white space
                m_AllDigitsDialed = m_AllDigitsDialed.TrimEnd();

                // Called Party
                if (IsInboundCall && Char.IsWhiteSpace(m_Record[45]))
                {
                    // The called party starts one column earlier when there is no extra
                    // calling-party character, matching the shift above.
                    m_CalledParty = m_Record.Substring(78, 7);
                }
                else
                {
                    m_CalledParty = m_Record.Substring(79, 7);
                }

                // Clear the white space
                m_CalledParty = m_CalledParty.TrimEnd();

                // Account Code
                m_AccCode = m_Record.Substring(86, 12);

                // Clear the white space
                m_AccCode = m_AccCode.TrimEnd();
                
                // SYS ID
                m_SysID = m_Record.Substring(99, 3);

                // ANI Digits
                m_ANIFull = m_Record.Substring(103, 10);

                // Clear the white space
                m_ANIFull = m_ANIFull.TrimEnd();

                // DNIS Digits
                m_DNIS = m_Record.Substring(114, 10);

                // Clear the white space
                m_DNIS = m_DNIS.TrimEnd();
                
                // Call ID.
                m_CALLID = m_Record.Substring(125, 15);
                
                // The Area Code and the Office Code.
                if (IsANIValid)
                {
                    // An ANI of 7 digits is valid but not split, so its area and office codes stay
                    // empty.
                    if (10 == m_ANIFull.Length || 6 == m_ANIFull.Length || 3 == m_ANIFull.Length)
                    {
                        m_ANIAreaCode = m_ANIFull.Substring(0, 3);
                        if (3 < m_ANIFull.Length)
                        {
                            m_ANIAreaOfficeCode = m_ANIFull.Remove(0, 3);
                        }
                    }
                }

                // If we a 3 digit number dialed on an inbound call, store it as the queue called.
                if ((string.Empty != DigitsDialed) && IsInboundCall)
                {
                    // Any non-empty dialed string on an inbound call is stored, whatever its
                    // length.
                    m_SmartChoiceQueue = DigitsDialed;
                }

                // Record is valid.
                m_LastError = SMDRParserErrors.NoError;
            }
            catch (Exception e )
            {
                Logger.Log(Level.Exception, "{0} {1}", e.Message, e.StackTrace);
                this.m_LastError = SMDRParserErrors.BadDataField;
                return false;
            }

            // Parse returns true only when the record was parsed. Callers may also check
            // LastError or IsParsedSuccessfully.
            return true;
        }


        /// <summary>
        /// Resets the internal variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerStepThrough()]
        public void ResetParser()
        {
            Init();
        }


        /// <summary>
        /// Overriden Compare method.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [DebuggerStepThrough()]
        public int CompareTo(object obj)
        {
            int iReturn = 0;

            return (iReturn);
        }


        /// <summary>
        /// Overriden Clone method.
        /// </summary>
        /// <returns></returns>
        [DebuggerStepThrough()]
        public object Clone()
        {
            IQSMDRParser objIQSMDRParser = new IQSMDRParser();

            return objIQSMDRParser;
        }

        /// <summary>
        /// Initializes all the parser state.
        /// </summary>
        [DebuggerStepThrough()]
        private void Init()
        {
            m_Record = string.Empty;
            m_Year = -1;
            m_Month = -1;
            m_Day = -1;
            m_StartHr = -1;
            m_StartMin = -1;
            m_StartSec = -1;
            m_DurHr = -1;
            m_DurMin = -1;
            m_DurSec = -1;
            m_CallDurationTotalSecs = -1;
            m_CallDuration = string.Empty;
            m_LastError = SMDRParserErrors.Unknown;
            m_CallingParty = string.Empty;
            m_TimeToAnswer = string.Empty;
            m_TTA = -1;
            m_AllDigitsDialed = string.Empty;
            m_SmartChoiceQueue = string.Empty;
            m_CalledParty = string.Empty;
            m_AccCode = string.Empty;
            m_SysID = string.Empty;
            m_DNIS = string.Empty;
            m_CALLID = string.Empty;
            m_ANIFull = string.Empty;
            m_ANIAreaCode = string.Empty;
            m_ANIAreaOfficeCode = string.Empty;
        }

        #region - Private Data Members -
        
        private string  m_Record;
        private int     m_Year;
        private int     m_Month;
        private int     m_Day;
        private int     m_StartHr;
        private int     m_StartMin;
        private int     m_StartSec;
        private int     m_DurHr;
        private int     m_DurMin;
        private int     m_DurSec;
        private int     m_CallDurationTotalSecs;
        private string  m_CallDuration;

        private SMDRParserErrors m_LastError;

        private DateTime    m_RecordTime;
        private DateTime    m_RecordGeneratedTime;
        private DateTime    m_RecordStartedTime;
        private string      m_CallingParty;
        private string      m_TimeToAnswer;
        private int         m_TTA;
        private string      m_AllDigitsDialed;
        private string      m_SmartChoiceQueue;
        private string      m_CalledParty;
        private string      m_AccCode;
        private string      m_SysID;
        private string      m_DNIS;
        private string      m_CALLID;
        private string      m_ANIFull;
        private string      m_ANIAreaCode;
        private string      m_ANIAreaOfficeCode;
        #endregion
    }
}

using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    ///     Parses SX-200 SMDR records.
    ///     This class parses a given string and stores its values.
    /// </summary>
    public class SX200SMDRParser : ISMDRParser, IParser, IComparable, ICloneable
    {
        /// <summary>
        ///     Defines if the switch reports time in 24 hour format.
        ///     Older platforms may report time in 12 hour format, so this parameter
        ///     is configured and passed from the outside world.
        ///     Default value: true.
        /// </summary>
        protected bool m_Is24HourFormat = true;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public SX200SMDRParser(int year)
        {
            m_Year = year;
            m_FirstRecordsOfDay = true;
            m_defaultANIAreaCode = string.Empty;
        }

        /// <summary>
        ///     Node ID number is the number of the phone system where 
        ///     SMDR record is being generated from. Not used on this platform.
        /// </summary>
        /// <param name="ID">Node ID number</param>
        public void SetNodeID(int ID)
        {
        }

        /// <summary>
        ///     Parses the given SMDR record. Depending on the type of record
        ///     different SMDR parser will be invoked, e.g. SX200SMDRParser or
        ///     CXISMDRParser
        /// </summary>
        /// <param name="record">smdr record to be parsed</param>
        /// <returns>True if no errors were detected</returns>
        public bool Parse(string record)
        {
            try
            {
                Init();

                m_LastError = SMDRParserErrors.NoError;

                if (record == null)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                const int SMDR_MAX_RECORD_LEN = 512;
                const int SX200_MIN_RECORD_LEN = 20;
                // Padding to one past the maximum length lets every fixed-offset Substring and
                // index below read blanks instead of throwing on a short record. The length rules
                // are checked against the unpadded record, never against m_Record.
                m_Record = record.PadRight(SMDR_MAX_RECORD_LEN + 1, ' ');

                //  check record markers 
                if ((m_Record.Length >= 4 && '/' != m_Record[3]) ||
                    (m_Record.Length >= 7 && ' ' != m_Record[6]) ||
                    (m_Record.Length >= 10 && ':' != m_Record[9]))
                {
                    m_LastError = SMDRParserErrors.NotSMDR;
                    return false;
                }

                // This length check runs after the marker check, so a short line with wrong
                // markers reports NotSMDR rather than BadLength. The accepted range is 20 to 512
                // characters inclusive.
                if (SMDR_MAX_RECORD_LEN < record.Length || SX200_MIN_RECORD_LEN > record.Length)
                {
                    m_LastError = SMDRParserErrors.BadLength;
                    return false;
                }

                //  check if there is zero duration which means blank
                if ("        " == m_Record.Substring(14, 8))
                {
                    m_callDurationIsBlank = true;
                    if (' ' != m_Record[13])
                    {
                        m_LastError = SMDRParserErrors.BadDataField;
                        return false;
                    }
                }
                else if (':' != m_Record[9] || ' ' != m_Record[13] || ':' != m_Record[16] || ':' != m_Record[19] ||
                         ' ' != m_Record[22])
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                //  parse date and timestamps
                m_longCall = m_Record[0];
                // GetValidNumber results are range-checked right after each call, so any value it
                // returns for non-numeric text is rejected here unless it lands inside the range.
                m_Month = ParserHelper.GetValidNumber(m_Record.Substring(1, 2));
                if (Month < 1 || 12 < Month)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                m_day = ParserHelper.GetValidNumber(m_Record.Substring(4, 2));
                if (1 > Day || 31 < Day)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                m_hours = ParserHelper.GetValidNumber(m_Record.Substring(7, 2));
                if (0 > m_hours || 23 < m_hours)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                m_minutes = ParserHelper.GetValidNumber(m_Record.Substring(10, 2));
                if (0 > m_minutes || 59 < m_minutes)
                {
                    m_LastError = SMDRParserErrors.BadDataField;
                    return false;
                }

                // Older Mitels do not support 24 hour format.
                m_aMPM = m_Record[12];
                if (!Is24HourClockFormat && 12 == m_hours && 'P' != m_aMPM)
                {
                    m_hours = 0;
                }

                // Column 12 is read in either clock mode, so a 'P' always moves hours 1-11
                // forward. For example, 03 with 'P' becomes 15, while 12 with 'P' stays 12.
                if ('P' == m_aMPM)
                {
                    if (m_hours < 12)
                    {
                        m_hours += 12;
                    }
                }

                //  check if SMDR format is still regular, i.e. extended format has not been detected yet
                if (SMDRFormat.Regular == m_SMDRFormat)
                {
                    //  regular record starts with timestamp MM/dd/HH:mm
                    //  call protocol adjunct stuff starts with four digits
                    if(27 < record.Length && char.IsDigit(m_Record[27]))
                    {
                        m_SMDRFormat = SMDRFormat.Extended;
                    }
                    //  if we did not determine extended SMDR format on length than check call completion flag
                    if (66 < record.Length && char.IsDigit(m_Record[65]))
                    {
                        m_SMDRFormat = SMDRFormat.Extended;
                    }
                }

                // A blank duration leaves m_timeToAnswer at the empty string from Init, which
                // makes IsInboundCall false. The inbound checks below are then skipped.
                if (m_callDurationIsBlank)
                {
                    m_durationHour = 0;
                    m_durationMin = 0;
                    m_durationSec = 0;
                    m_durationTotalSecs = 0;
                }
                else
                {
                    //  parse duration time
                    m_durationHour = ParserHelper.GetValidNumber(m_Record.Substring(14, 2));
                    m_durationMin = ParserHelper.GetValidNumber(m_Record.Substring(17, 2));
                    m_durationSec = ParserHelper.GetValidNumber(m_Record.Substring(20, 2));
                    // Worked example: duration 01:02:03 gives 3600 + 120 + 3 = 3723 seconds.
                    m_durationTotalSecs = m_durationHour * 3600 +
                        m_durationMin * 60 +
                        m_durationSec;

                    //  parse timeToAnswer
                    m_timeToAnswer = m_Record.Substring(29, 3).Trim();
                }

                // IsInboundCall needs the trimmed time to answer to be 3 or more characters long,
                // so a value such as "5" counts as not inbound. Any answered value that reaches
                // int.Parse therefore has three characters.
                if (IsInboundCall)
                {
                    if (IsAnsweredCall)
                    {
                        // int.Parse throws on text such as "1*2". The outer catch turns that into
                        // BadDataField.
                        m_timeToAnswerSec = int.Parse(m_timeToAnswer);
                        if (0 > m_timeToAnswerSec || 9999 < m_timeToAnswerSec)
                        {
                            m_LastError = SMDRParserErrors.BadDataField;
                            return false;
                        }
                    }
                    else //  abandoned call sets time to answer to ***
                    {
                        // An unanswered inbound call must show "***". IsInboundCall guarantees
                        // three characters, so indexes 0-2 exist.
                        if ('*' != m_timeToAnswer[0] ||
                            '*' != m_timeToAnswer[1] ||
                            '*' != m_timeToAnswer[2])
                        {
                            m_LastError = SMDRParserErrors.BadDataField;
                            return false;
                        }
                    }
                }

                // An invalid date, such as February 30, makes this constructor throw. The outer
                // catch then reports BadDataField.
                m_recordTime = new DateTime(m_Year, m_Month, m_day,
                    m_hours, m_minutes, 0);

                // m_timeToAnswerSec stays at -1 from Init for calls that are not answered inbound
                // calls, so the start time then equals the stamp time. Example: stamp 14:57 with
                // 12 s to answer gives a start of 14:56:48.
                if (0 < m_timeToAnswerSec)
                {
                    m_recordStarted = m_recordTime - TimeSpan.FromSeconds(m_timeToAnswerSec);
                }
                else
                {
                    m_recordStarted = m_recordTime;
                }

                // calculate the call end time
                if (0 < m_durationTotalSecs)
                {
                    TimeSpan duration = new TimeSpan(m_durationHour, m_durationMin, m_durationSec);
                    m_recordGenerated = m_recordTime + duration;
                }
                else
                {
                    m_recordGenerated = m_recordTime;
                }

                //  parse the rest of the record depending on the format, there is overlapping
                if (!IsNotExtendedFormat)
                {
                    m_callingParty = m_Record.Substring(23, 5).TrimEnd();
                    m_attendantFlag = m_Record[28];
                    m_digitsDialed = m_Record.Substring(33, 26).TrimEnd();
                    // This must run after m_digitsDialed is set, because the queue test reads that
                    // field.
                    DoesDigitsDialedStartWithQueue = DoesOriginalDigitsDialedStartWithQueue;
                    m_callCompletionFlag = m_Record[59];
                    m_calledParty = m_Record.Substring(61, 5).TrimEnd();
                    m_transConfFlag = m_Record[66];
                    m_thirdParty = m_Record.Substring(67, 5).TrimEnd();
                    m_accountCode = m_Record.Substring(72, 12).TrimEnd();
                    // The account code is trimmed on both sides, so a field of only blanks becomes
                    // empty and IsAccCodeValid is false.
                    m_accountCode = m_accountCode.TrimStart();
                    m_sysID = m_Record.Substring(85, 3).TrimEnd();
                    m_aNIDigits = m_Record.Substring(89, 10).TrimEnd();
                    m_dNISDigits = m_Record.Substring(102, 10).TrimEnd();
                }
                else
                {
                    // In this layout the calling party stops at 26, so column 27 is never included
                    // in it.
                    m_callingParty = m_Record.Substring(23, 4).TrimEnd();
                    m_attendantFlag = m_Record[28];
                    m_digitsDialed = m_Record.Substring(33, 26).TrimEnd();
                    DoesDigitsDialedStartWithQueue = DoesOriginalDigitsDialedStartWithQueue;
                    m_callCompletionFlag = m_Record[59];
                    m_calledParty = m_Record.Substring(61, 4).TrimEnd();
                    m_transConfFlag = m_Record[65];
                    m_thirdParty = m_Record.Substring(67, 4).TrimEnd();
                    m_accountCode = m_Record.Substring(72, 12).TrimEnd();
                    m_accountCode = m_accountCode.TrimStart();
                    m_sysID = m_Record.Substring(85, 3).TrimEnd();
                    m_aNIDigits = m_Record.Substring(89, 10).TrimEnd();
                    m_dNISDigits = m_Record.Substring(102, 10).TrimEnd();
                }

                // When an inbound call carries an account code, the answer delay is dropped and
                // the start time goes back to the stamp time. TimeToAnswerSecs keeps its parsed
                // value.
                if (IsInboundCall && IsAccCodeValid)
                {
                    m_recordStarted = m_recordTime;
                }

                // Split DIGITS DIALED into space-separated parts
                m_digitsDialedParsed = m_digitsDialed.Split(' ');

                // the last element of DIGITS DIALED could be an agent group which was disconnected
                // surface it in third party field
                if (IsInboundCall && DoesDigitsDialedContainQueueReporting && !IsAnsweredCall)
                {
                    var number = DigitsDialedParsed.GetValue(DigitsDialedParsed.Length - 1).ToString();
                    char ch = !string.IsNullOrEmpty(number) ? number[0] : '\0';
                    if ('I' == ch)
                    {
                        // A char is compared to 0 here, and the flag comes from a padded record,
                        // so it is never '\0'. This condition always holds after the field parse.
                        if (0 < m_transConfFlag)
                        {
                            m_transConfFlag = ch;
                        }
                        if (1 < number.Length)
                        {
                            m_thirdParty = number.Substring(1, number.Length - 1);
                        }
                    }
                }
            }
            catch (Exception)
            {
                m_LastError = SMDRParserErrors.BadDataField;
            }

            return (SMDRParserErrors.NoError == m_LastError);
        }

        /// <summary>
        ///     Resets a parser to uninitialized state.
        /// </summary>
        public void ResetParser()
        {
            Init();
        }

        /// <summary>
        ///     Compares SX200SMDRParser objects by their record time in seconds.
        /// </summary>
        /// <param name="obj">SX200SMDRParser</param>
        /// <returns>
        ///     -1 if this record is earlier than the given one, 1 if later.
        ///     Zero if the times are equal, this record was not parsed successfully or the given object is not SX200SMDRParser.
        /// </returns>
        public int CompareTo(object obj)
        {
            // The result is 0 when this record did not parse cleanly, the other object is not
            // this type, or both times are equal.
            int result = 0;

            if (SMDRParserErrors.NoError == m_LastError)
            {
                SX200SMDRParser target = obj as SX200SMDRParser;
                if (null != target)
                {
                    // Only hour and minute are compared. The date is ignored, so records from
                    // different days order by time of day alone.
                    if (RecordGeneratedTime_HHMMSS_InSecs < target.RecordGeneratedTime_HHMMSS_InSecs)
                    {
                        result = -1;
                    }
                    else if (RecordGeneratedTime_HHMMSS_InSecs > target.RecordGeneratedTime_HHMMSS_InSecs)
                    {
                        result = 1;
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Clone parser.
        /// </summary>
        /// <returns>Clone of this object.</returns>
        public object Clone()
        {
            // The clone carries the year, the first-records flag, the clock format and the default
            // ANI area code. Parsed fields start from a new instance.
            SX200SMDRParser clone = new SX200SMDRParser(Year, m_FirstRecordsOfDay);
            clone.m_Is24HourFormat = m_Is24HourFormat;
            clone.m_defaultANIAreaCode = m_defaultANIAreaCode;
            return clone;
        }

        /// <summary>
        ///     Constructor.
        /// </summary>
        private SX200SMDRParser(int year, bool firstRecords)
        {
            m_Year = year;
            m_FirstRecordsOfDay = firstRecords;
            m_defaultANIAreaCode = string.Empty;
        }

        /// <summary>
        ///     Initializes parser. Resets all values.
        /// </summary>
        protected void Init()
        {
            // Time fields are set to -1 so that the derived second counts return -1 until a
            // successful parse. The error is set to Unknown so that IsParsed is false until Parse
            // runs.
            m_Record = string.Empty;

            m_longCall = ' ';
            m_Month = -1;
            m_day = -1;
            m_hours = -1;
            m_minutes = -1;
            m_aMPM = ' ';
            m_durationHour = -1;
            m_durationMin = -1;
            m_durationSec = -1;
            m_durationTotalSecs = -1;
            m_attendantFlag = ' ';
            m_timeToAnswer = string.Empty;
            m_timeToAnswerSec = -1;
            m_callingParty = string.Empty;
            m_digitsDialed = string.Empty;
            m_digitsDialedParsed = null;
            m_callCompletionFlag = ' ';
            m_speedForwardcallFlag = ' ';
            m_calledParty = string.Empty;
            m_transConfFlag = ' ';
            m_thirdParty = string.Empty;
            m_accountCode = string.Empty;
            m_sysID = string.Empty;
            m_aNIDigits = string.Empty;
            m_dNISDigits = string.Empty;
            m_callID = string.Empty;
            m_callIDSeq = ' ';
            m_assocCallID = string.Empty;
            m_routeOptFlag = ' ';

            // DateTime.Now is only a placeholder until Parse fills in the real times.
            m_recordTime = DateTime.Now;
            m_recordStarted = DateTime.Now;
            m_recordGenerated = DateTime.Now;

            m_callDurationIsBlank = false;

            m_SMDRFormat = SMDRFormat.Regular;
            m_LastError = SMDRParserErrors.Unknown;
        }

        /// <summary>
        ///     Determines if party is trunk.
        /// </summary>
        /// <param name="party">extension</param>
        /// <returns>True if party is Tnn, false otherwise.</returns>
        protected bool IsTrunk(string party)
        {
            // Both 'T' and 'X' prefixes count as a trunk. The Normalized...Trunk properties drop
            // the first character whichever prefix it is.
            bool result = false;

            if (0 < party.Length && ('T' == party[0] || 'X' == party[0]))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        ///     Determines if party is queue.
        /// </summary>
        /// <param name="party">extension</param>
        /// <returns>True if party is Pnn, false otherwise.</returns>
        protected bool IsQueue(string party)
        {
            bool result = false;

            if (0 < party.Length  && 'P' == party[0])
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        ///     SMDR record as received from the switch
        /// </summary>
        protected string m_Record;

        protected char m_longCall;

        protected int m_Year;

        protected int m_Month;

        protected int m_day;

        protected int m_hours;

        protected int m_minutes;

        protected char m_aMPM;

        protected int m_durationHour;

        protected int m_durationMin;

        protected int m_durationSec;

        protected int m_durationTotalSecs;

        protected char m_attendantFlag;

        protected string m_timeToAnswer;

        protected int m_timeToAnswerSec;

        protected string m_callingParty;

        protected string m_digitsDialed;

        protected string[] m_digitsDialedParsed;

        protected char m_callCompletionFlag;

        protected string m_calledParty;

        protected char m_transConfFlag;

        protected string m_thirdParty;

        protected string m_accountCode;

        protected string m_sysID;

        protected string m_aNIDigits;

        /// <summary>
        ///     Area code supplemented to a 7-digit ANI which comes without area code.
        /// </summary>
        protected string m_defaultANIAreaCode;

        protected string m_dNISDigits;

        protected string m_callID;

        protected char m_callIDSeq;

        protected string m_assocCallID;

        protected char m_routeOptFlag;

        protected Sequencer.Call m_assocCall;

        protected IParser m_previousRecord;

        protected string m_uniqueID;

        protected int m_sequenceNum;

        protected char m_speedForwardcallFlag;

        /// <summary>
        ///     Call time as stamped in the SMDR record.
        /// </summary>
        protected DateTime m_recordTime;

        /// <summary>
        ///     Call start time, e.g.
        ///     RecordTimeStarted = RecordTime - TimeToAnswerSecs
        /// </summary>
        protected DateTime m_recordStarted;

        /// <summary>
        ///     Call end time, e.g.
        ///     RecordGenerated = RecordTime + CallDuration
        /// </summary>
        protected DateTime m_recordGenerated;

        /// <summary>
        ///     Defines if this record is the first of the several first records of the day.
        ///     Initialized to TRUE.
        /// </summary>
        protected bool m_FirstRecordsOfDay;

        /// <summary>
        ///     Defines if duration of the call is zero. In this case specification says that
        ///     duration field is blank.
        /// </summary>
        protected bool m_callDurationIsBlank;

        /// <summary>
        ///     SMDR record format, regular or extended.
        /// </summary>
        protected SMDRFormat m_SMDRFormat;

        /// <summary>
        ///     Holds last occurred error.
        /// </summary>
        protected SMDRParserErrors m_LastError;
        public int DataFileLineNumber { get; set; }
        public DateTime DataFileDate { get; set; }

        public Framework.ContactCenterManagement.Interfaces.ParserTypes ParserType
        {
            get => Framework.ContactCenterManagement.Interfaces.ParserTypes.SX200_SMDR;
            
        }

        /// <summary>
        ///     SMDR record as received from the switch
        /// </summary>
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
        ///     Defines if this record has been parsed.
        /// </summary>
        /// <returns>
        ///     True if parsed successfully or partially. False otherwise.
        /// </returns>
        public bool IsParsed
        {
            get
            {
                // Any outcome except Unknown, including a failure, counts as parsed.
                return SMDRParserErrors.Unknown != m_LastError;
            }
        }

        /// <summary>
        ///     Defines if call record is parsed successfully. I.e. no errors were reported while parsing.
        /// </summary>
        /// <returns>
        ///     True if no errors occured. False otherwise.
        /// </returns>
        public bool IsParsedSuccessfully
        {
            get
            {
                return SMDRParserErrors.NoError == m_LastError;
            }
        }

        /// <summary>
        ///     Get the record time HH:MM in seconds 
        /// </summary>
        public int RecordGeneratedTime_HHMMSS_InSecs
        {
            get
            {
                // Example: 14:57 gives 14*3600 + 57*60 = 53820. It returns -1 before a parse or
                // after Init, because hours and minutes are then -1.
                if (0 <= m_hours && 0 <= m_minutes)
                {
                    return (m_hours*3600 + m_minutes*60);
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        ///     Get the time in seconds from HH:MM
        /// </summary>
        public int RecordGeneratedTime_HHMM_InSecs
        {
            get
            {
                return RecordGeneratedTime_HHMMSS_InSecs;
            }
        }


        /// <summary>
        ///     Get time in seconds from HH:MM
        /// </summary>
        public int RecordStartTime
        {
            get
            {
                return RecordGeneratedTime_HHMMSS_InSecs;
            }
        }

        /// <summary>
        ///      Date/Time of the record
        /// </summary>
        /// <returns>Date/Time of the record (in local Windows time)</returns>
        public DateTime RecordTime
        {
            get
            {
                return m_recordTime;
            }
            set
            {
                // Setting the record time also resets the date parts and works out the time to
                // answer again as the absolute gap from RecordStarted, so set RecordStarted first
                // if the gap matters.
                m_recordTime = value;
                m_Year = value.Year;
                m_Month = value.Month;
                m_day = value.Day;
                m_hours = value.Hour;
                m_minutes = value.Minute;
                // Duration() makes the gap positive whichever time is later. For example, a start
                // 30 s after the record time still gives 30.
                m_timeToAnswerSec = (int)m_recordTime.Subtract(m_recordStarted).Duration().TotalSeconds;
                m_timeToAnswer = string.Format("{0}", m_timeToAnswerSec);
            }
        }

        /// <summary>
        ///      Call end Date/Time of the record
        /// </summary>
        /// <returns>Call end Date/Time of the record (in local Windows time)</returns>
        public DateTime RecordGenerated
        {
            get
            {
                return m_recordGenerated;
            }
            set
            {
                m_recordGenerated = value;
            }
        }

        /// <summary>
        ///     Record start time parameter. Real time when call was started on 
        ///     the line.
        /// </summary>
        public DateTime RecordStarted
        {
            get
            {
                return m_recordStarted;
            }
            set
            {
                m_recordStarted = value;
                // The time to answer is always rewritten as a plain number string. Unless it is
                // shorter than three characters, IsInboundCall and IsAnsweredCall then read it as
                // answered inbound.
                m_timeToAnswerSec = (int)m_recordTime.Subtract(m_recordStarted).Duration().TotalSeconds;
                m_timeToAnswer = string.Format("{0}", m_timeToAnswerSec);
            }
        }

        /// <summary>
        ///     Call start year
        ///     We need this method because SMDR does not make year-long timestamp.
        ///     We manually calculate time, and SX-200 is providing only month\day\hh\min.
        ///     We have to take current year when the software is running.
        /// </summary>
        /// <returns>Call start year</returns>
        public int Year
        {
            get
            {
                return m_Year;
            }
            set
            {
                // Changing the year marks the next records as the first of the day again.
                m_FirstRecordsOfDay = true;
                m_Year = value;
            }
        }

        /// <summary>
        ///     Defines Speed Forward call processing flag. Normally, it is blank.
        /// </summary>
        public char SpeedForwardCallFlag
        {
            get
            {
                return m_speedForwardcallFlag;
            }
        }

        /// <summary>
        ///     Normalized DNIS for long distance outbound calls
        /// </summary>
        public string LdnCalled
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     Not available in SX200.
        /// </summary>
        public string BChannelTransferIdentifier
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     Not available in SX200.
        /// </summary>
        public char CallPriorityLevel
        {
            get
            {
                return ' ';
            }
        }

        /// <summary>
        ///     Not available in SX200.
        /// </summary>
        public string CallingHotDeskUser
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     Not available in SX200.
        /// </summary>
        public string CalledHotDeskUser
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     Call start month, 1 = January, etc.
        /// </summary>
        public int Month
        {
            get
            {
                return m_Month;
            }
        }

        /// <summary>
        ///     Call start day of the month
        /// </summary>
        public int Day
        {
            get
            {
                return m_day;
            }
        }

        /// <summary>
        ///     Call start hours, valid value is 00-23, 
        /// </summary>
        public int Hours
        {
            get
            {
                return m_hours;
            }
        }

        /// <summary>
        ///     Call start minutes, valid value is 00-59, 
        /// </summary>
        public int Minutes
        {
            get
            {
                return m_minutes;
            }
        }

        /// <summary>
        ///     Call start seconds, not available in SX200, always 0.
        /// </summary>
        public int Seconds
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        ///     AM or PM value, stored as "A" or "P"
        /// </summary>
        public char AMPM
        {
            get
            {
                return m_aMPM;
            }
        }

        /// <summary>
        ///     Determines if SMDR recorded zero duration call
        /// </summary>
        public bool IsCallDurationBlank
        {
            get
            {
                return m_callDurationIsBlank;
            }
        }

        /// <summary>
        ///     Call completion duration in hours
        /// </summary>
        public int CallDurationHours
        {
            get
            {
                return m_durationHour;
            }
        }

        /// <summary>
        ///     Call completion duration in minutes
        /// </summary>
        public int CallDurationMins
        {
            get
            {
                return m_durationMin;
            }
        }

        /// <summary>
        ///     Call completion duration in seconds
        /// </summary>
        public int CallDurationSecs
        {
            get
            {
                return m_durationSec;
            }
        }

        /// <summary>
        ///     Call total completion duration in seconds
        /// </summary>
        public int CallDurationTotalSecs
        {
            get
            {
                int result = -1;

                // This is computed from the parts rather than returning m_durationTotalSecs, so it
                // follows changes made by SetCallDuration.
                if (0 <= m_durationHour && 0 <= m_durationMin && 0 <= m_durationSec)
                {
                    result = m_durationHour * 3600 + m_durationMin * 60 + m_durationSec;
                }

                return result;
            }
        }

        /// <summary>
        ///     Sets call duration in seconds - HH:MM:SS.
        /// </summary>
        /// <param name="seconds">new call duration</param>
        public void SetCallDuration(int seconds)
        {
            // Whole hours include any days, so 90000 seconds (25 h) is stored as 25:00:00.
            // m_durationTotalSecs is not updated.
            TimeSpan duration = TimeSpan.FromSeconds(seconds);
            m_durationHour = (int)duration.TotalHours;
            m_durationMin = duration.Minutes;
            m_durationSec = duration.Seconds;
        }

        /// <summary>
        ///     Time to answer as recorded in SMDR.
        /// </summary>
        public string TimeToAnswer
        {
            get
            {
                return m_timeToAnswer;
            }
            set
            {
                m_timeToAnswer = value;
            }
        }

        /// <summary>
        ///     Time to answer in seconds.
        /// </summary>
        public int TimeToAnswerSecs
        {
            get
            {
                return m_timeToAnswerSec;
            }
            set
            {
                m_timeToAnswerSec = value;
            }
        }


        /// <summary>
        ///     Calling station makes a call and the digits of the called party's directory 
        ///     number (up to 26 digits) are recorded here. For SSC, this field contains the 
        ///     operating mode. Note that the ACD flow may be unique to a given customer, 
        ///     exceed 26 digits, and thus the recording can be abbreviated. Accounting codes, 
        ///     Imet, forwarding numbers and tone detector forward numbers can also occupy this 
        ///     space. The sequencer reserves space for the maximum number of digits that can 
        ///     be dialed. If the digit recording reaches or exceeds this value, a discard 
        ///     occurs (finalize call flow). If IDA is the final destination, the number 
        ///     recorded will be that of the station that replied to the IDA.
        /// </summary>
        public string DigitsDialed
        {
            get
            {
                return m_digitsDialed;
            }
        }

        /// <summary>
        ///     Determines if DIGITS DIALED field might have queue reporting in it.
        /// </summary>
        public virtual bool DoesDigitsDialedContainQueueReporting
        {
            get
            {
                bool result = false;

                // This matches 'P' followed by three digits anywhere in the field, for example
                // "P123" inside "5551212 P123".
                string pattern = @"P\d\d\d";
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(m_digitsDialed, pattern);
                if (match.Success)
                {
                    result = true;
                }

                return result;
            }
        }

        public virtual bool DoesDigitsDialedContainRingGroup(Statistics.StatisticMgr mgr, string node)
        {
            return false;
        }

        /// <summary>
        ///     Determines if original data has number dialed which is queue number.
        ///     If it is so the call is routed to the ACD queue by user.
        /// </summary>
        private bool DoesOriginalDigitsDialedStartWithQueue
        {
            get
            {
                bool result = false;

                // Unlike the Pnnn search above, this needs only 'P' plus one digit at the very
                // start of the field.
                if (1 < m_digitsDialed.Length &&
                    'P' == m_digitsDialed[0] &&
                    char.IsDigit(m_digitsDialed[1]))
                {
                    result = true;
                }

                return result;
            }
        }

        public virtual bool DoesDigitsDialedStartWithQueue { get; private set; }

        /// <summary>
        ///     DIGITS DIALED split into space-separated parts.
        /// </summary>
        public string[] DigitsDialedParsed
        {
            get
            {
                return m_digitsDialedParsed;
            }
        }

        /// <summary>
        ///     Determines if DIGITS DIALED contains valid data.
        /// </summary>
        public bool IsDigitsDialedValid
        {
            get
            {
                return (0 < m_digitsDialed.Length);
            }
        }

        /// <summary>
        ///     Determines answering queue extension Pnnn if call came to the queue.
        /// </summary>
        /// <returns>
        ///     Returns the last part of DIGITS DIALED if it contains queue reporting.
        ///     Empty string otherwise.
        /// </returns>
        public string AnsweringAgentGrp
        {
            get
            {
                string result = string.Empty;

                // This returns the last space-separated part even when the Pnnn match was found in
                // an earlier part.
                if ((DoesDigitsDialedContainQueueReporting) && (1 <= DigitsDialedParsed.Length))
                {
                    result = DigitsDialedParsed[DigitsDialedParsed.Length - 1];
                }
                return result;
            }
        }

        /// <summary>
        ///     Call Completion flag as defined in SMDR record - A, B, Q, I, M or P.
        /// </summary>
        public char CallCompletionFlag
        {
            get
            {
                return m_callCompletionFlag;
            }
        }

        /// <summary>
        ///     Number of the calling party can be 5 digits.
        /// </summary>
        public string CallingParty
        {
            get
            {
                return m_callingParty;
            }
        }

        /// <summary>
        ///     Determines if the calling party is present.
        /// </summary>
        public bool IsCallingPartyValid
        {
            get
            {
                return (0 < CallingParty.Length);
            }
        }

        /// <summary>
        ///     Determines if the calling party is trunk.
        /// </summary>
        public bool IsCallingPartyTrunk
        {
            get
            {
                return IsTrunk(m_callingParty);
            }
        }

        /// <summary>
        ///     Determines if the calling party is hot desk user
        /// </summary>
        public bool IsCallingHotDeskUserValid
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///     Determines if the calling party is IP trunk.
        /// </summary>
        public bool IsCallingPartyIPTrunk
        {
            get
            {
                // The IP-trunk ids are compared with the full party string, prefix included.
                return (IsCallingPartyTrunk) && ((m_callingParty.Equals(SMDRRecord.IP_TRUNK_ID)) ||
                                                    (m_callingParty.Equals(SMDRRecord.IP_TRUNK_ID2)))
                                                ;
            }
        }

        /// <summary>
        ///     Determines if the calling party is ACD queue.
        /// </summary>
        public bool IsCallingPartyQueue
        {
            get
            {
                return IsQueue(m_callingParty);
            }
        }

        /// <summary>
        ///     If calling party is trunk, the trunk number is normalized and without T symbol.
        /// </summary>
        public string NormalizedCallingPartyTrunk
        {
            get
            {
                if (IsCallingPartyTrunk)
                {
                    return m_callingParty.Substring(1);
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     Number of the called party can be 5 digits.
        /// </summary>
        public string CalledParty
        {
            get
            {
                return m_calledParty;
            }
        }

        /// <summary>
        ///     Determines if the called party is present.
        /// </summary>
        public bool IsCalledPartyValid
        {
            get
            {
                return (0 < CalledParty.Length);
            }
        }

        /// <summary>
        ///     Determines if the called party is trunk.
        /// </summary>
        public bool IsCalledPartyTrunk
        {
            get
            {
                return IsTrunk(m_calledParty);
            }
        }

        /// <summary>
        ///     Determines if the called party is hot-desk user.
        /// </summary>
        public bool IsCalledHotDeskUserValid
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///     Determines if the called party is IP trunk.
        /// </summary>
        public bool IsCalledPartyIPTrunk
        {
            get
            {
                return (IsCalledPartyTrunk) && ((m_calledParty.Equals(SMDRRecord.IP_TRUNK_ID)) ||
                                                    (m_calledParty.Equals(SMDRRecord.IP_TRUNK_ID2)))
                                                ;
            }
        }

        /// <summary>
        ///     If called party is trunk, the trunk number is normalized and without T symbol.
        /// </summary>
        public string NormalizedCalledPartyTrunk
        {
            get
            {
                if (IsCalledPartyTrunk)
                {
                    return m_calledParty.Substring(1);
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     Determines if the called party is ACD queue.
        /// </summary>
        public bool IsCalledPartyQueue
        {

            get
            {
                return IsQueue(m_calledParty);
            }
        }

        /// <summary>
        ///     Describes the record type. For SSC, this field is blank.
        /// </summary>
        public char TransConfFlag
        {
            get
            {
                return m_transConfFlag;
            }
        }

        /// <summary>
        ///     Party number for Trans flag.
        /// </summary>
        public string ThirdParty
        {
            get
            {
                return m_thirdParty;
            }
        }

        /// <summary>
        ///     Determines if the third party is saved and valid.
        /// </summary>
        public bool IsThirdPartyValid
        {
            get
            {
                return (0 < m_thirdParty.Length);
            }
        }

        /// <summary>
        ///     Determines if the third party is trunk.
        /// </summary>
        public bool IsThirdPartyTrunk
        {
            get
            {
                return IsTrunk(m_thirdParty);
            }
        }

        /// <summary>
        ///     Determines if the third party is IP trunk.
        /// </summary>
        public bool IsThirdPartyIPTrunk
        {
            get
            {
                return (IsThirdPartyTrunk) && ((m_thirdParty.Equals(SMDRRecord.IP_TRUNK_ID)) ||
                                                    (m_thirdParty.Equals(SMDRRecord.IP_TRUNK_ID2)))
                                                ;
            }
        }

        /// <summary>
        ///     If third party is trunk, the trunk number is normalized and without T symbol.
        /// </summary>
        public string NormalizedThirdPartyTrunk
        {
            get
            {
                if (IsThirdPartyTrunk)
                {
                    return m_thirdParty.Substring(1);
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     Determines if the third party is ACD queue.
        /// </summary>
        public bool IsThirdPartyQueue
        {
            get
            {
                return IsQueue(m_thirdParty);
            }
        }

        /// <summary>
        ///     Validity or calling or authorization code for a particular call.
        /// </summary>
        public bool IsAccCodeValid
        {
            get
            {
                return (0 < m_accountCode.Length);
            }
        }

        /// <summary>
        ///     If there is a calling or authorization code, the number is here.
        /// </summary>
        public string AccCode
        {
            get
            {
                return m_accountCode;
            }
        }

        /// <summary>
        ///     If there is a calling or authorization code, the number without leading zeros is here.
        /// </summary>
        public string NormalizedAccCode
        {
            get
            {
                if (IsAccCodeValid)
                {
                    return m_accountCode.TrimStart(new char[] { '0' });
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     Defines if Route Optimization failed is set.
        /// </summary>
        /// <returns>
        ///     r - Route optimization failed.
        /// </returns>
        public char RouteOptFlag
        {
            get
            {
                return m_routeOptFlag;
            }
        }

        /// <summary>
        ///     Determines if call came from\went to other node
        ///     not directly but through link.
        /// </summary>
        /// <returns>
        ///     True if lin was used, false otherwise.
        /// </returns>
        public bool IsSysIDValid
        {
            get
            {
                return (0 < m_sysID.Length);
            }
        }

        /// <summary>
        ///     Identifies the remote sys id.
        /// </summary>
        /// <returns>
        ///     Remote sys id.
        /// </returns>
        public string SysID
        {
            get
            {
                return m_sysID;
            }
        }

        /// <summary>
        ///     Automatic Number Identification (ANI). Should be same as callingParty except
        ///     in trunk call-thru or call forward.
        /// </summary>
        /// <returns>
        ///    Phone number of the calling party.
        /// </returns>
        public string ANIDigits
        {
            get
            {
                return m_aNIDigits;
            }
            set
            {
                m_aNIDigits = value;
            }
        }

        /// <summary>
        ///     Default area code of the calling party.
        /// </summary>
        /// <returns>
        ///    Area code of the calling party.
        /// </returns>
        public string DefaultANIAreaCode
        {
            get
            {
                return m_defaultANIAreaCode;
            }
            set
            {
                m_defaultANIAreaCode = value;
            }
        }

        /// <summary>
        ///     Determines if ANI value is valid. I.e. there is ANI parsed and its
        ///     length is equal to 10, 7, 6 or 3.
        /// </summary>
        public bool IsANIValid
        {
            // Example: "6135551212" (10 digits) gives area "613" and office "613555". A 7-digit
            // ANI takes DefaultANIAreaCode, which is empty unless it has been set.
            get { return (0 < m_aNIDigits.Length
                          && (10 == m_aNIDigits.Length
                              || 6 == m_aNIDigits.Length
                              || 3 == m_aNIDigits.Length
                              || 7 == m_aNIDigits.Length)); }
        }

        /// <summary>
        ///     Normalized area code
        /// </summary>
        public string ANIAreaCode
        {
            get
            {
                if (IsANIValid)
                {
                    if (10 == m_aNIDigits.Length
                        || 6 == m_aNIDigits.Length
                        || 3 == m_aNIDigits.Length)
                    {
                        return m_aNIDigits.Substring(0, 3);
                    }
                    else if (7 == m_aNIDigits.Length)
                    {
                        return m_defaultANIAreaCode;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     Normalized area and office code
        /// </summary>
        public string ANIAreaOfficeCode
        {
            get
            {
                if (IsANIValid)
                {
                    if (10 == m_aNIDigits.Length
                        || 6 == m_aNIDigits.Length)
                    {
                        return m_aNIDigits.Substring(0, 6);
                    }
                    else if (7 == m_aNIDigits.Length)
                    {
                        // Example: with default area "613", ANI "5551212" gives "613555".
                        return m_defaultANIAreaCode + m_aNIDigits.Substring(0, 3);
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     Dial number identification. Number dialed is analyzed by sequencer.
        /// </summary>
        /// <returns>
        ///    Dialed digits.
        /// </returns>
        public string DNISDigits
        {
            get
            {
                return m_dNISDigits;
            }
            set
            {
                m_dNISDigits = value;
            }
        }


        /// <summary>
        ///     Determines if DNIS digits are present.
        /// </summary>
        /// <returns>
        ///     True if DNIS digits are present.
        /// </returns>
        public bool IsDNISDigitsValid
        {
            get
            {
                return (0 < m_dNISDigits.Length);
            }
        }

        /// <summary>
        ///     CallID of this call in form --#node-#seq.-
        /// </summary>
        /// <returns>
        ///     CallID of this call.
        /// </returns>
        public string CallID
        {
            get
            {
                return m_callID;
            }
        }


        /// <summary>
        ///     Determines if there is call ID.
        /// </summary>
        /// <returns>
        ///     True if call ID is present.
        /// </returns>
        public bool IsCallIDValid
        {
            get
            {
                return (0 < m_callID.Length);
            }
        }

        /// <summary>
        ///     Node number as part of CallID of this call in form --#node-#seq.-
        /// </summary>
        /// <returns>
        ///     Node number as part of CallID of this call.
        /// </returns>
        public string CallIDNode
        {
            get
            {
                // This takes the three characters after the first. It needs at least four
                // characters, so "-123-" gives "123".
                if (3 < m_callID.Length)
                {
                    return m_callID.Substring(1, 3);
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     CallIDSeq of this call in form --#node-#seq.-
        ///     [s|J|D|====] and [s=Start|J=Join|D=Drop|====]
        /// </summary>
        /// <returns>
        ///     CallIDSeq of this call.
        /// </returns>
        public char CallIDSeq
        {
            get
            {
                return m_callIDSeq;
            }
        }

        /// <summary>
        ///     Associated CallID of this call in form --#node-#seq.-
        /// </summary>
        /// <returns>
        ///     Associated CallID of this call.
        /// </returns>
        public string AssocCallID
        {
            get
            {
                return m_assocCallID;
            }
        }

        /// <summary>
        ///     Node number as part of associtated CallID of this call in form --#node-#seq.-
        /// </summary>
        /// <returns>
        ///     Node number as part of associated CallID of this call.
        /// </returns>
        public string AssocCallIDNode
        {
            get
            {
                if (3 < m_assocCallID.Length)
                {
                    return m_assocCallID.Substring(1, 3);
                }
                return string.Empty;
            }
        }

        /// <summary>
        ///     Determines if there is associated call created.
        /// </summary>
        /// <returns>
        ///     True if associated call created.
        /// </returns>
        public bool IsAssocCallIDValid
        {
            get
            {
                return (0 < m_assocCallID.Length);
            }
        }

        /// <summary>
        ///     Determines if ANI has trunk reporting.
        /// </summary>
        /// <returns>
        ///     True if ANI has trunk reporting.
        /// </returns>
        public bool IsANIContainsTrunkReporting
        {
            get
            {
                return IsANIValid && m_aNIDigits.StartsWith("T");
            }
        }

        /// <summary>
        ///     Determines if route optimization failed.
        /// </summary>
        /// <returns>
        ///     True if route optimization failed.
        /// </returns>
        public bool IsRouteOptimizedIncomplete
        {
            get
            {
                return ('r' == m_routeOptFlag);
            }
        }

        /// <summary>
        ///     Determines if call is inbound. Inbound calls always have
        ///     time to answer.
        /// </summary>
        public bool IsInboundCall
        {
            get
            {
                // Inbound status is inferred only from time to answer having at least three
                // characters. Blank-duration records never qualify.
                return (3 <= TimeToAnswer.Length);
            }
        }

        /// <summary>
        ///     Determines if the call is external out, i.e. 7+ dialed digits.
        /// </summary>
        public bool IsExternalOut
        {
            get
            {
                // A call that is not inbound with 7 or more dialed characters counts as external
                // outbound. Spaces and queue text count toward the length.
                return (!IsInboundCall && !(7 > DigitsDialed.Length));
            }
        }

        /// <summary>
        ///     Determines if the call is answered successfully.
        /// </summary>
        public bool IsAnsweredCall
        {
            get
            {
                if (IsInboundCall)
                {
                    // Inbound calls are answered when time to answer starts with a digit, so "***"
                    // means not answered. Other calls are answered when the duration is not blank.
                    return (char.IsDigit(TimeToAnswer[0]));
                }
                else
                {
                    return (!IsCallDurationBlank);
                }
            }
        }

        /// <summary>
        ///     Determines if the called party was busy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return (CallCompletionFlag == 'B');
            }
        }

        /// <summary>
        ///     Returns last occurred error in the parser. Parser can stop parsing if it is unable to continue, 
        ///     or continue parsing if this is not defect (like connect time is zero).
        /// </summary>
        public SMDRParserErrors LastError
        {
            get
            {
                return m_LastError;
            }
        }

        /// <summary>
        ///     Returns platform dependent SMDR record format
        /// </summary>
        public SMDRFormat Format
        {
            get
            {
                return m_SMDRFormat;
            }
        }

        public bool IsNotExtendedFormat
        {
            get
            {
                bool result = false;

                // This is true only while the format is Regular and column 65 of a record longer
                // than 66 characters is filled. That combination can follow only when column 65
                // holds a non-digit, because a digit there sets Extended.
                if (SMDRFormat.Regular == Format
                    && 66 < Record.Length
                    && false == Char.IsWhiteSpace(m_Record[65])
                    )
                {
                    result = true;
                }

                return result;
            }
        }

        /// <summary>
        ///     Attendant flag as defined in SMDR record.
        /// </summary>
        public char AttendantFlag
        {
            get
            {
                return m_attendantFlag;
            }
        }

        /// <summary>
        ///     Determines if this call should be considered as the one initiated by attendant.
        /// </summary>
        public bool IsAttendantFlagSet
        {
            get
            {
                return ('*' == AttendantFlag);
            }
        }

        /// <summary>
        ///     Setups the parser to work in either 12 or 24 format.
        /// </summary>
        public bool Is24HourClockFormat
        {
            get
            {
                return m_Is24HourFormat;
            }
            set
            {
                m_Is24HourFormat = value;
            }
        }

        /// <summary>
        /// Determines if record is timestamp for specific period (not started call):
        /// 2017-Feb-27 14:57:35.02  Mon
        /// 2017-Feb-30 11:26:23.38  Thu
        /// SX-2000 supports this writing timestamps.
        /// </summary>
        public bool IsTimeStamp
        {
            get
            {
                // This regex is built on each call. It matches the start of the record against a
                // "yyyy-MMM-dd HH:mm:ss.ff Ddd" timestamp line, and Parse does not check it.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\d{4}\-\w{3}\-\d{2} \d{2}\:\d{2}\:\d{2}\.\d{2} *\w{3}");
                return regex.IsMatch(Record);
            }
        }
    }
}

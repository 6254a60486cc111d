/*
 * Parses one fixed-column SMDR call record line into typed fields and derives the call's answer,
 * start and end times from them. Parse runs InternalParse, which resets every field through Init,
 * pads the line, checks separators in ValidateRecord and reads date and time. It then picks one of
 * the SMDRFormat layouts from separator positions and slices parties, digits, ANI, DNIS and call
 * IDs at that layout's columns. The outcome is held in m_LastError, which IsParsed,
 * IsParsedSuccessfully and LastError read. The RecordTime and RecordStarted setters,
 * SetCallDuration and AdjustTime rewrite the shared time fields and rerun UpdateTime, so the
 * derived second counts stay in step.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;

using System.Text.RegularExpressions;
using System.Diagnostics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using System.Collections.Generic;

using jaltaRen.Framework.ContactCenterManagement.Interfaces;

using jaltaRen.CCS.ClientRemoting;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
	/// <summary>
	/// Summary description for SX2KSMDRParser.
	/// </summary>
	public class SX2KSMDRParser : ISMDRParser, IParser, IComparable, ICloneable
	{
		/// <summary>
		///     Node ID number of the phone system the record comes from. Not used on this platform.
		/// </summary>
		public void SetNodeID(int ID)
		{
		}

		/// <summary>
		/// Holds the line padded to at least 513 characters by InternalParse, so fixed-column reads
		/// past the end of a short line see spaces instead of throwing. The Record setter stores
		/// whatever it is given, unpadded.
		/// </summary>
		protected string		m_Record;

		private char			m_longCall;
		/// <summary>
		/// The record carries only month and day, so the year comes from the constructor or the
		/// Year setter. InternalParse may replace it with the current year for a 29 February date.
		/// </summary>
		protected int			m_Year;
		protected int			m_month;
		protected int			m_day;
		protected int			m_hours;
		protected int			m_minutes;
		protected int			m_seconds;
		/// <summary>
		/// Character after the clock time. 'A' or 'P' converts the hour from 12-hour to 24-hour
		/// form; any other character leaves the hour as read.
		/// </summary>
		protected char			m_aMPM;

		protected int			m_durationHour;
		protected int			m_durationMin;
		protected int			m_durationSec;
		protected int			m_durationTotalSecs;

		protected char			m_attendantFlag;
		/// <summary>
		/// Trimmed time-to-answer text, three or four characters wide when present. Its length
		/// alone decides IsInboundCall.
		/// </summary>
		protected string		m_timeToAnswer;
		/// <summary>
		/// Stays -1 from Init unless an answered inbound record or RecalculateTimeToAnswer sets it,
		/// so the 0 &lt; test in InternalParse skips it for other calls.
		/// </summary>
		protected int			m_timeToAnswerSec;
		protected string		m_callingParty;
		protected string		m_digitsDialed;
		protected string[]		m_digitsDialedParsed;
		protected char			m_callCompletionFlag;
		protected char			m_speedForwardcallFlag;
		protected string		m_calledParty;
		protected char			m_transConfFlag;
		protected string		m_thirdParty;
		protected string		m_accountCode;
		protected string		m_sysID;
		protected string		m_aNIDigits;
		protected string		m_defaultANIAreaCode;
		protected string		m_dNISDigits;
		protected string		m_callID;
		protected char			m_callIDSeq;
		protected string		m_assocCallID;
		protected char			m_routeOptFlag;
        protected string        m_LdnCalled;
        protected char          m_CallPriorityLevel;
        protected string        m_BChannelTransferIdentifier;
        protected string        m_CallingHotDeskUser;
        protected string        m_CalledHotDeskUser;

        protected DateTime m_recordTime;
		protected DateTime m_recordStarted;
		protected DateTime m_recordGenerated;

		/// <summary>
		/// Second of the day at which the call ended, at minute resolution, or -1 when the start
		/// hour or minute is unknown. No wrap at midnight: 23:50 with a duration of 0:20 gives
		/// 23*3600 + 70*60 = 87000.
		/// </summary>
		private int m_RecordGeneratedTime_HHMM_InSecs;
		/// <summary>
		/// Same end time including seconds, for example 10:15:40 plus 85 seconds gives 36000 + 900
		/// + 40 + 85 = 37025.
		/// </summary>
		private int m_RecordGeneratedTime_HHMMSS_InSecs;

		
		
		/// <summary>
		/// Set when the duration columns are all spaces. Such records take a separate
		/// format-detection path and get a zero duration.
		/// </summary>
		protected bool			m_callDurationIsBlank;
		
		
		protected SMDRFormat	m_SMDRFormat;

		/// <summary>
		/// True when column 12 holds ':', meaning the clock time carries seconds. It selects
		/// between the two generated-time values.
		/// </summary>
		protected bool			m_recordIncludesSeconds;

		/// <summary>
		/// Init sets Unknown, and InternalParse replaces it with NoError at once. Any check that
		/// fails then overwrites it with a specific error.
		/// </summary>
		protected SMDRParserErrors	m_LastError;

		/// <summary>
		/// Init is not called here, so the string fields stay null until Parse or ResetParser runs.
		/// </summary>
		public SX2KSMDRParser(int year)
		{
			m_Year = year;
			m_defaultANIAreaCode = "000";
		}

		/// <summary>
		/// Indicates the line number of the datafile when the record is read.
		/// </summary>
		public int DataFileLineNumber { get; set ; }

		/// <summary>
		/// SMDR parser has no knowledge about the date of the current datafile
		/// Calling class should keep track of the current datafile and use this
		/// property to record its date.
		/// </summary>
		public DateTime DataFileDate { get; set ; }

		public ParserTypes ParserType => ParserTypes.SX2K_SMDR;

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

		public override string ToString()
		{
			return Record;
		}

		public bool IsParsed
		{
			get
			{
				// True after any parse attempt, failed or not. Only Init, through ResetParser,
				// brings it back to false.
				return (SMDRParserErrors.Unknown != m_LastError);
			}
		}

		public bool IsParsedSuccessfully
		{
			get
			{
				return (SMDRParserErrors.NoError == m_LastError);
			}
		}

		/// <summary>
		/// In InternalParse, the first call runs before the duration is read and sees Init's -1
		/// duration parts. The calls made after the duration is read overwrite that result. When
		/// the hour or minute is negative, only the minute-resolution value is set to -1, and the
		/// seconds value keeps what it held.
		/// </summary>
		private void UpdateTime()
		{
			if( (m_hours >= 0) && (m_minutes >= 0) )
			{
				// Seconds are not summed here. A carry of one minute is added only when start
				// seconds plus duration seconds reach 60. For example, 10:15:40 with 0:01:25
				// gives (10*3600)+(16*60)+60.
				this.m_RecordGeneratedTime_HHMM_InSecs = ((m_hours + m_durationHour)*3600) + 
					((m_minutes + m_durationMin)*60) + 
					( ((m_seconds + m_durationSec)>=60)?60:0 );

				if( m_seconds >= 0 )
				{
					// Full duration in seconds is added here, unlike the minute-resolution value,
					// which carries only a possible 60.
					this.m_RecordGeneratedTime_HHMMSS_InSecs = (m_hours*3600) +
						(m_minutes*60) + 
						m_seconds + 
						(this.CallDurationTotalSecs);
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

		public int RecordGeneratedTime_HHMMSS_InSecs
		{
			get
			{
				int iRetVal = m_RecordGeneratedTime_HHMMSS_InSecs;
				// Falls back to the minute-resolution end time when the record had no seconds, so
				// records without seconds still compare consistently.
				if( false == this.UseSecondsInGeneratedTime )
				{
					iRetVal = RecordGeneratedTime_HHMM_InSecs;
				}
				return iRetVal;
			}
		}

		protected bool UseSecondsInGeneratedTime
		{
			get
			{
				bool bRetVal = this.m_recordIncludesSeconds;
				return bRetVal;
			}
		}

		public int RecordGeneratedTime_HHMM_InSecs
		{
			get
			{
				return m_RecordGeneratedTime_HHMM_InSecs;
			}
		}
		public int RecordStartTime
		{
			get
			{
				// Start time of day in seconds, for example 10:15:40 gives 36940. It is negative
				// after Init, while the hour and minute are still -1.
				return ((m_hours*3600)+(m_minutes*60)+m_seconds);
			}
		}

		public DateTime RecordTime
		{
			get
			{
				return m_recordTime;
			}
			set
			{
				// Splits the new time into its parts so that the second counts and time-to-answer
				// recomputed below match it.
				m_recordTime = value;
				m_Year = value.Year;
				m_month = value.Month;
				m_day = value.Day;
				m_hours = value.Hour;
				m_minutes = value.Minute;
				m_seconds = value.Second;

				this.UpdateTime();

				this.RecalculateTimeToAnswer();
			}
		}

		/// <summary>
		/// Acts only on inbound calls whose record time is later than the start time. The text is
		/// rebuilt zero-padded to its current width, so a three-character "012" with a 45-second
		/// gap becomes "045". A value wider than the pad keeps all its digits, for example 1200
		/// stays "1200".
		/// </summary>
		private void RecalculateTimeToAnswer()
		{
			if( this.IsInboundCall )
			{
				if( m_recordTime > m_recordStarted )
				{
					m_timeToAnswerSec = (int)m_recordTime.Subtract(m_recordStarted).Duration().TotalSeconds; 
					// Width comes from the existing text, so an empty text would give a format
					// with no digit placeholders.
					string strFormat = "{0:" + new string('0', m_timeToAnswer.Length) + "}";
					m_timeToAnswer =  String.Format(strFormat, m_timeToAnswerSec);
				}
			}
		}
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

		public DateTime RecordStarted
		{
			get
			{
				return m_recordStarted;
			}
			set
			{
				m_recordStarted = value;
				// Start time changes the time-to-answer gap, so it is recomputed here too.
				this.RecalculateTimeToAnswer();
			}
		}

		public int Year
		{
			get
			{
				return m_Year;
			}
			set
			{
				// Only the field changes. RecordTime and the other timestamps are not rebuilt from
				// it.
				m_Year = value;
			}
		}

		public int Month
		{
			get
			{
				return m_month;
			}
		}

		public int Day
		{
			get
			{
				return m_day;
			}
		}

		public int Hours
		{
			get
			{
				return m_hours;
			}
		}

		public int Minutes
		{
			get
			{
				return m_minutes;
			}
		}
		public int Seconds
		{
			get
			{
				return m_seconds;
			}
		}
		public char AMPM
		{
			get
			{
				return m_aMPM;
			}
		}

		public bool IsCallDurationBlank
		{
			get
			{
				return m_callDurationIsBlank;
			}
			set
			{
				m_callDurationIsBlank = value;
			}
		}

		public int CallDurationHours
		{
			get
			{
				return m_durationHour;
			}
		}
		public int CallDurationMins
		{
			get
			{
				return m_durationMin;
			}
		}
		public int CallDurationSecs
		{
			get
			{
				return m_durationSec;
			}
		}
		public int CallDurationTotalSecs
		{
			get
			{
				return m_durationTotalSecs;
			}
		}

		/// <summary>
		/// Whole hours include any days, so a duration of 90000 seconds keeps 25 hours. Negative
		/// input produces negative parts.
		/// </summary>
		public void SetCallDuration(int seconds)
		{
			TimeSpan ts = TimeSpan.FromSeconds(seconds);
			// TotalHours is truncated, so 3725 seconds gives 1 hour, 2 minutes and 5 seconds, and
			// a total of 3725 again. The blank-duration flag is left as it was.
			this.m_durationHour = (int)ts.TotalHours;
			this.m_durationMin = ts.Minutes;
			this.m_durationSec = ts.Seconds;

			this.m_durationTotalSecs = (((m_durationHour)*3600) + 
				((m_durationMin)*60) + 
				( m_durationSec ));

			this.UpdateTime();
		}

		public string TimeToAnswer
		{
			get
			{
				return m_timeToAnswer;
			}
			set
			{
				// Text length decides IsInboundCall, so setting this can reclassify the record.
				// The seconds value is not updated from it.
				this.m_timeToAnswer = value;
			}
		}
		public int TimeToAnswerSecs
		{
			get
			{
				return m_timeToAnswerSec;
			}
			set
			{
				this.m_timeToAnswerSec = value;
			}
		}
		public string DigitsDialed
		{
			get
			{
				return m_digitsDialed;
			}
		}

		public virtual bool DoesDigitsDialedContainQueueReporting
		{
			get
			{
				// Matches 'P' followed by three digits anywhere in the digits, for example "P100
				// 2001" or "T001 P100".
				return Regex.Match(m_digitsDialed, @"P\d\d\d").Success;
			}
		}

		public virtual bool DoesDigitsDialedContainRingGroup(StatisticMgr mgr, string node)
		{
			// Looks up the whole digits-dialed text as a queue on the given node. The result is
			// true only when a queue is found and is flagged as a ring group.
			Queue queue = mgr.GetQueue(node, this.DigitsDialed);
			if(queue != null)
			{
				Trace.WriteLine("Queue found.");
			}
			return (null != queue) && queue.IsRingGroup;
		}

		private bool DoesOriginalDigitsDialedStartWithQueue
		{
			get
			{
				// Index 1 is read only when the string holds at least two characters.
				return (1 < m_digitsDialed.Length) && (('P' == m_digitsDialed[0]) && char.IsDigit(m_digitsDialed[1]));
			}
		}

		/// <summary>
		/// Set right after the digits field is read, so an inbound "T001 P100" gives false even
		/// though DigitsDialed later becomes "P100".
		/// </summary>
		public virtual bool DoesDigitsDialedStartWithQueue { get; private set; }

		public bool IsANIContainsTrunkReporting
		{
			get
			{
				// A trunk in the ANI is marked by a leading 'T'.
				return IsANIValid && m_aNIDigits.StartsWith("T");
			}
		}

		public string[] DigitsDialedParsed
		{
			get
			{
				return m_digitsDialedParsed;
			}
		}

		public bool IsDigitsDialedValid
		{
			get
			{
				return 0 < m_digitsDialed.Length;
			}
		}

		public string AnsweringAgentGrp
		{
			get
			{
				string sRetVal = string.Empty;
				// Picks the last space-separated token when the digits carry queue reporting and
				// hold more than one token, for example "P100 2001" gives "2001".
				if(DoesDigitsDialedContainQueueReporting && (1 < DigitsDialedParsed.Length))
				{
					sRetVal = DigitsDialedParsed[DigitsDialedParsed.Length - 1];
				}
				return sRetVal;
			}
		}

		public char SpeedForwardCallFlag
		{
			get
			{
				return m_speedForwardcallFlag;
			}
		}

		public char CallCompletionFlag
		{
			get
			{
				return m_callCompletionFlag;
			}
		}

		public string CallingParty
		{
			get
			{
				return m_callingParty;
			}
		}

		public bool IsCallingPartyValid
		{
			get
			{
				return (0 < CallingParty.Length);
			}
		}
		public bool IsCallingPartyTrunk
		{
			get
			{
				return IsTrunk(m_callingParty);
			}
		}

        public bool IsCallingHotDeskUserValid
		{
			get
			{
				return CallingHotDeskUser.Length > 0;
			}
		}

        public bool IsCallingPartyIPTrunk
		{
			get
			{
				// A trunk party counts as IP only when it equals one of the two SMDRRecord IP
				// trunk IDs exactly.
				return IsCallingPartyTrunk && ((m_callingParty.Equals(SMDRRecord.IP_TRUNK_ID)) || (m_callingParty.Equals(SMDRRecord.IP_TRUNK_ID2)));
			}
		}
		public bool IsCallingPartyQueue
		{
			get
			{
				return IsQueue(m_callingParty);
			}
		}
		public string NormalizedCallingPartyTrunk
		{
			get
			{
				string sRetVal = "";
				if(this.IsCallingPartyTrunk)
				{
					// Drops the leading 'T' or 'X', so "T0012" gives "0012". A party that is not a
					// trunk gives an empty string.
					sRetVal = m_callingParty.Substring(1);
				}
				return sRetVal;
			}
		}

		public string CalledParty
		{
			get
			{
				return m_calledParty;
			}
		}
		public bool IsCalledPartyValid
		{
			get
			{
				return (0 < CalledParty.Length);
			}
		}
		public bool IsCalledPartyTrunk
		{
			get
			{
				return IsTrunk(m_calledParty);
			}
		}

        public bool IsCalledHotDeskUserValid
		{
			get
			{
				return CalledHotDeskUser.Length > 0;
			}
		}

        public bool IsCalledPartyIPTrunk
		{
			get
			{
				return IsCalledPartyTrunk && ((m_calledParty.Equals(SMDRRecord.IP_TRUNK_ID)) || (m_calledParty.Equals(SMDRRecord.IP_TRUNK_ID2)));
			}
		}

		public string NormalizedCalledPartyTrunk
		{
			get
			{
				string sRetVal = "";
				if(this.IsCalledPartyTrunk)
				{
					sRetVal = m_calledParty.Substring(1);
				}
				return sRetVal;
			}
		}

		public bool IsCalledPartyQueue
		{
			get
			{
				return IsQueue(m_calledParty);
			}
		}
		public char TransConfFlag
		{
			get
			{
				return m_transConfFlag;
			}
		}
		public string ThirdParty
		{
			get
			{
				return m_thirdParty;
			}
		}
		public bool IsThirdPartyValid
		{
			get
			{
				return (0 < m_thirdParty.Length);
			}
		}
		public bool IsThirdPartyTrunk
		{
			get
			{
				return IsTrunk(m_thirdParty);
			}
		}
		public bool IsThirdPartyIPTrunk
		{
			get
			{
				return IsThirdPartyTrunk && ((m_thirdParty.Equals(SMDRRecord.IP_TRUNK_ID)) || (m_thirdParty.Equals(SMDRRecord.IP_TRUNK_ID2)));
			}
		}
		public string NormalizedThirdPartyTrunk
		{
			get
			{
				string sRetVal = "";
				if(this.IsThirdPartyTrunk)
				{
					sRetVal = m_thirdParty.Substring(1);
				}
				return sRetVal;
			}
		}
		public bool IsThirdPartyQueue
		{
			get
			{
				return IsQueue(m_thirdParty);
			}
		}
		public bool IsAccCodeValid
		{
			get
			{
				return (0 < m_accountCode.Length);
			}
		}
		public string AccCode
		{
			get
			{
				return m_accountCode;
			}
		}

		public string NormalizedAccCode
		{
			get
			{
				string sRetVal = "";
				if(this.IsAccCodeValid)
				{
					// Leading zeros are removed, so "000123" gives "123", and an all-zero code
					// gives an empty string.
					sRetVal = m_accountCode.TrimStart('0');
				}
				return sRetVal;
			}
		}

		public char RouteOptFlag
		{
			get
			{
				return m_routeOptFlag;
			}
		}
		public bool IsSysIDValid
		{
			get
			{
				return (0 < m_sysID.Length);
			}
		}
		public string SysID
		{
			get
			{
				return m_sysID;
			}
		}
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

		public string DefaultANIAreaCode
		{
			get
			{
				return this.m_defaultANIAreaCode;
			}
			set
			{
				this.m_defaultANIAreaCode = value;
			}
		}

		public bool IsANIValid
		{
			get
			{
				return !string.IsNullOrEmpty(m_aNIDigits);
			}
		}
		public string ANIAreaCode
		{
			get
			{
				string sRetVal = "";
				if(IsANIValid)
				{
					// Takes the area code from the length of the ANI. 10, 6 or 3 characters give
					// the first three, for example "1234567890" gives "123". 7 characters give
					// DefaultANIAreaCode, "000" unless set. Any other length gives an empty
					// string.
					if( 10 == m_aNIDigits.Length ||
						 6 == m_aNIDigits.Length ||
						 3 == m_aNIDigits.Length)
					{
						sRetVal = m_aNIDigits.Substring(0,3);
					}
					else if(7 == m_aNIDigits.Length)
					{
						sRetVal = m_defaultANIAreaCode;
					}
				}
				return sRetVal;
			}
		}
		public string  ANIAreaOfficeCode
		{
			get
			{
				string sRetVal = "";
				if(IsANIValid)
				{
					// 10 or 6 characters give the first six. 7 characters give the default area
					// code plus the first three, so "5551234" gives "000555". Unlike ANIAreaCode,
					// a three-character ANI gives an empty string here.
					if(10 == m_aNIDigits.Length || 6 == m_aNIDigits.Length)
					{
						sRetVal = m_aNIDigits.Substring(0, 6);
					}
					else if(7 == m_aNIDigits.Length)
					{
						sRetVal = m_defaultANIAreaCode + m_aNIDigits.Substring(0, 3);
					}
				}
				return sRetVal;
			}
		}
		public string DNISDigits
		{
			get
			{
				return m_dNISDigits;
			}

			set
			{
				this.m_dNISDigits = value;
			}
		}

		public bool IsDNISDigitsValid
		{
			get
			{
				return (0 < m_dNISDigits.Length);
			}
		}

		public string CallID
		{
			get
			{
				return m_callID;
			}
		}

		public bool IsCallIDValid
		{
			get
			{
				return (0 < m_callID.Length);
			}
		}

		public string CallIDNode
		{
			get
			{
				string sRetVal = string.Empty;
				// Skips the first character and takes the next three, so "A1230001" gives "123".
				// IDs of three characters or fewer give an empty string.
				if(3 < m_callID.Length)
				{
					sRetVal = m_callID.Substring(1, 3);
				}
				return sRetVal;
			}
		}

		public char CallIDSeq
		{
			get
			{
				return m_callIDSeq;
			}
		}
		public string AssocCallID
		{
			get
			{
				return m_assocCallID;
			}
		}

		public bool IsAssocCallIDValid
		{
			get
			{
				return (0 < m_assocCallID.Length);
			}
		}

		public string AssocCallIDNode
		{
			get
			{
				string sRetVal = string.Empty;
				if(3 < m_assocCallID.Length)
				{
					sRetVal = m_assocCallID.Substring(1, 3);
				}
				return sRetVal;
			}
		}

		public bool IsRouteOptimizedIncomplete
		{
			get
			{
				// Only a lowercase 'r' counts.
				return ('r' == m_routeOptFlag);
			}
		}

		public bool IsInboundCall
		{
			get
			{
				// A three- or four-character time-to-answer field marks an inbound call. Any other
				// length counts as not inbound, including the empty text left after a blank field
				// is trimmed.
				return ((3 == TimeToAnswer.Length)||(4 == TimeToAnswer.Length));
			}
		}

		public bool IsForwardedCall
		{
			get
			{
				return ('F' == m_speedForwardcallFlag);
			}
		}

		public bool IsSpeedCall
		{
			get
			{

				return ('S' == m_speedForwardcallFlag);
			}
		}

		public bool IsExternalOut
		{
			get
			{
				// Calls that are not inbound and have at least seven dialed digits count as
				// external outgoing calls.
				return (!IsInboundCall && (7 <= DigitsDialed.Length));
			}
		}
		public bool IsAnsweredCall
		{
			get
			{
				bool bRetVal = true;
				if(IsInboundCall)
				{
					// Inbound calls count as answered when the time-to-answer starts with a digit;
					// InternalParse requires "***" otherwise. All other calls count as answered
					// when the duration was not blank.
					bRetVal = char.IsDigit(TimeToAnswer[0]);
				}
				else
				{
					bRetVal = (!IsCallDurationBlank);
				}
				return bRetVal;
			}
		}

		public bool IsBusy
		{
			get
			{
				return ('B' == CallCompletionFlag);
			}
		}

		public SMDRParserErrors LastError
		{
			get
			{
				return m_LastError;
			}
		}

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
                return SMDRFormat.Regular == Format;
			}
		}

		public char AttendantFlag  => m_attendantFlag;

        /// <summary>
        /// Attendant flag is the character just before the time-to-answer field, and '*' sets it.
        /// </summary>
        public bool IsAttendantFlagSet => '*' == AttendantFlag;
        public string LdnCalled => m_LdnCalled;
        public string BChannelTransferIdentifier => m_BChannelTransferIdentifier;
        public char CallPriorityLevel => m_CallPriorityLevel;
        public string CallingHotDeskUser => m_CallingHotDeskUser;
        public string CalledHotDeskUser => m_CalledHotDeskUser;

        public bool IsTimeStamp
		{
			get
			{
				// Matches a line that starts with a year, a three-character month, the day, a time
				// with hundredths, optional spaces and three word characters, rather than a call
				// record. The regex is built anew on every read.
				Regex rx = new Regex(@"^\d{4}\-\w{3}\-\d{2} \d{2}\:\d{2}\:\d{2}\.\d{2} *\w{3}");
				return rx.IsMatch(Record);
			}
		}

		public bool Parse(string record)
		{
			return InternalParse(record);
		}
		
		protected virtual bool InternalParse(string record)
		{
			try
			{
				// Clears every field so that nothing from the previous record survives a failed
				// parse.
				this.Init();

				m_LastError = SMDRParserErrors.NoError;

				// Check for empty records
				if(null == record)
				{
					m_LastError = SMDRParserErrors.BadDataField;
					return false;
				}

				// Padding keeps every fixed-column read below in range. Length checks still use
				// the raw record, so they see its real length.
				m_Record = record.PadRight(513);
				// Perform additional validation before processing
				if(!this.ValidateRecord(record))
				{
					return false;
				}

				// Column 0 precedes the "MM/DD hh:mm" date and time at columns 1 to 11.
				m_longCall = m_Record[0];

				m_month = ParserHelper.GetValidNumber(m_Record.Substring(1,2));
				// Out-of-range values are rejected here. Day 31 in a shorter month passes, but the
				// DateTime built later throws, and the catch reports BadDataField.
				if((1 > m_month) || (12 < m_month))
				{
					m_LastError = SMDRParserErrors.BadDataField;
					return false;
				}

				m_day = ParserHelper.GetValidNumber(m_Record.Substring(4,2));
				if((1 > m_day) || (31 < m_day))
				{
					m_LastError = SMDRParserErrors.BadDataField;
					return false;
				}

				m_hours = ParserHelper.GetValidNumber(m_Record.Substring(7,2));
				if((0 > m_hours) || (23 < m_hours))
				{
					m_LastError = SMDRParserErrors.BadDataField;
					return false;
				}

				m_minutes = ParserHelper.GetValidNumber(m_Record.Substring(10,2));
				if((0 > m_minutes) || (59 < m_minutes))
				{
					m_LastError = SMDRParserErrors.BadDataField;
					return false;
				}

				// A colon at column 12 means seconds sit at columns 13 and 14 and AM/PM at column
				// 15. Without it, AM/PM sits at column 12.
				if(':' == m_Record[12])
				{
					m_seconds = ParserHelper.GetValidNumber(m_Record.Substring(13,2));
					this.m_recordIncludesSeconds = true;
					if((0 > m_seconds) || (59 < m_seconds))
					{
						m_LastError = SMDRParserErrors.BadDataField;
						return false;
					}
					m_aMPM = record[15];
					// With seconds, the duration is shifted and checked for blanks at columns 17
					// to 24, in addition to ValidateRecord's check at columns 14 to 21.
					if("        " == this.m_Record.Substring(17,8))
					{
						m_callDurationIsBlank = true;
					}
				}
				else
				{
					m_aMPM = m_Record[12];
				}

				if('A' == m_aMPM || 'P' == m_aMPM)
				{
					// 12 with 'A' becomes 0 and 3 with 'P' becomes 15. 12 with 'P' stays 12.
					if(12 == m_hours && 'A' == m_aMPM)
					{
						m_hours = 0;
					}
					if('P' == m_aMPM && m_hours < 12)
					{
						m_hours += 12;
					}
				}
				UpdateTime();

				if(m_callDurationIsBlank)
				{
					// Duration is blank, so no colons are available. The format is guessed from
					// the column where a space is first followed by a non-space, checked in this
					// order with the first match winning. When nothing matches and the time has no
					// seconds, a 'T' or 'X' at column 61 or 66 keeps Init's Regular format;
					// without one, the record is rejected.
					if(' ' == m_Record[22] && ' ' != m_Record[23])
					{
						m_SMDRFormat = SMDRFormat.Regular;
					}
					else if(' ' == m_Record[24] && ' ' != m_Record[25])
					{
						m_SMDRFormat = SMDRFormat.Extended;
					}
					else if(' ' == m_Record[32] && ' ' != m_Record[33])
					{
						m_SMDRFormat = SMDRFormat.Regular;
					}
					else if(' ' == m_Record[37] && ' ' != m_Record[38])
					{
						m_SMDRFormat = SMDRFormat.Extended;
					}
					else if(m_Record[12]==':')
					{
						m_SMDRFormat = SMDRFormat.SuperExtendedWithSeconds;
					}
					else if
						('T' != m_Record[61] 
						&&
						'X' != m_Record[61] 
						&&
						'T' != m_Record[66]
						&&
						'X' != m_Record[66]
						)
					{
						m_LastError = SMDRParserErrors.BadDataField;
						return false;
					}
					// Blank duration means zero, so durations of -1 from Init cannot distort the
					// end times.
					m_durationHour = m_durationMin = m_durationSec = m_durationTotalSecs = 0;
					UpdateTime();
				}
				else
				{
					// First colon of the HH:MM:SS duration shows how wide the hour part is. Column
					// 16 means two hour digits from column 14 (Regular). Column 18 means four hour
					// digits (Extended). Column 21 means the layout shifted by seconds, and a
					// colon at 24 marks SuperExtendedWithSeconds.
					if(':' == m_Record[16])
					{
						m_SMDRFormat = SMDRFormat.Regular;
					}
					else if(':' == m_Record[18])
					{
						m_SMDRFormat = SMDRFormat.Extended;
					}
					else if(':' == m_Record[21])
					{
						if(':' == m_Record[24])
						{
							m_SMDRFormat = SMDRFormat.SuperExtendedWithSeconds;
						}
						else
						{
							m_SMDRFormat = SMDRFormat.SuperExtended;
						}
					}
					else
					{
						m_LastError = SMDRParserErrors.BadDataField;
						return false;
					}

					if(SMDRFormat.Regular == m_SMDRFormat)
					{
						// Regular layout: the clock colon is at column 9 and a space at 13, the
						// duration HH:MM:SS fills columns 14 to 21, and a space follows at 22.
						if
							(
							':' != m_Record[9] ||
							' ' != m_Record[13] ||
							':' != m_Record[16] ||
							':' != m_Record[19] ||
							' ' != m_Record[22]
						)
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
						m_durationHour = ParserHelper.GetValidNumber(m_Record.Substring(14,2));
						m_durationMin = ParserHelper.GetValidNumber(m_Record.Substring(17,2));
						m_durationSec = ParserHelper.GetValidNumber(m_Record.Substring(20,2));
						m_durationTotalSecs = m_durationHour*3600 + m_durationMin*60 + m_durationSec;
						UpdateTime();
						// Time-to-answer is four wide at columns 28 to 31 with the attendant flag
						// at 27 when column 28 holds a digit or '*'. Otherwise it is three wide at
						// columns 29 to 31 with the flag at 28.
						if(char.IsDigit(m_Record[28]) || m_Record[28].Equals('*'))
						{
							m_attendantFlag = m_Record[27];
							m_timeToAnswer = m_Record.Substring(28,4).Trim();
						}
						else
						{
							m_attendantFlag = m_Record[28];
							m_timeToAnswer = m_Record.Substring(29,3).Trim();
						}
					}
					else if( SMDRFormat.SuperExtendedWithSeconds == m_SMDRFormat)
					{
						// With seconds, the clock colon is at 12 and a space at 16, and the
						// duration HHHH:MM:SS fills columns 17 to 26.
						if
							(
							':' != m_Record[12] ||
							' ' != m_Record[16] ||
							':' != m_Record[21] ||
							':' != m_Record[24] ||
							' ' != m_Record[27]
						)
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
						m_durationHour = ParserHelper.GetValidNumber(m_Record.Substring(17,4));
						m_durationMin = ParserHelper.GetValidNumber(m_Record.Substring(22,2));
						m_durationSec = ParserHelper.GetValidNumber(m_Record.Substring(25,2));
						m_durationTotalSecs = m_durationHour*3600 + m_durationMin*60 + m_durationSec;
						UpdateTime();
						if(char.IsDigit(m_Record[36])|| m_Record[36].Equals('*'))
						{
							m_attendantFlag = m_Record[35];
							m_timeToAnswer  = m_Record.Substring(36,4).Trim(null);
						}
						else
						{
							m_attendantFlag = m_Record[36];
							m_timeToAnswer  = m_Record.Substring(37,3).Trim(null);
						}
						// Only this layout carries the called LDN, priority level, B-channel
						// transfer ID and hot-desk users.
						m_LdnCalled = m_Record.Substring(77,6);
						m_CallPriorityLevel = m_Record[111];
                        if (m_Record.Length >= 180)
                        {
                            m_BChannelTransferIdentifier = m_Record.Substring(173, 6);
                        }
                        if (m_Record.Length >= 187)
                        {
                            m_CallingHotDeskUser = m_Record.Substring(180, 6).Trim();
                        }
                        if (m_Record.Length >= 195)
                        {
                            m_CalledHotDeskUser = m_Record.Substring(188, 7).Trim();
                        }
					}
					else
					{
						// Extended and SuperExtended layouts: duration HHHH:MM:SS at columns 14 to
						// 23, then time-to-answer at 33 or 34 by the same digit-or-'*' test.
						if
							(
							':' != m_Record[9] ||
							' ' != m_Record[13] ||
							':' != m_Record[18] ||
							':' != m_Record[21] ||
							' ' != m_Record[24]
						)
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
						m_durationHour = ParserHelper.GetValidNumber(m_Record.Substring(14,4));
						m_durationMin = ParserHelper.GetValidNumber(m_Record.Substring(19,2));
						m_durationSec = ParserHelper.GetValidNumber(m_Record.Substring(22,2));
						m_durationTotalSecs = m_durationHour*3600 + m_durationMin*60 + m_durationSec;
						UpdateTime();
						if(char.IsDigit(m_Record[33])|| m_Record[33].Equals('*'))
						{
							m_attendantFlag = m_Record[32];
							m_timeToAnswer  = m_Record.Substring(33,4).Trim(null);
						}
						else
						{
							m_attendantFlag = m_Record[33];
							m_timeToAnswer  = m_Record.Substring(34,3).Trim(null);
						}
					}
				}

				if(IsInboundCall)
				{
					if(IsAnsweredCall)
					{
						// int.Parse throws on text such as "12*". The catch then reports
						// BadDataField.
						m_timeToAnswerSec = int.Parse(m_timeToAnswer);
						if(0 > m_timeToAnswerSec || 9999 < m_timeToAnswerSec)
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
					}
					else
					{
						// Unanswered inbound calls must show "***". A three- or four-character
						// field always has index 2.
						if('*' != m_timeToAnswer[0])
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
						if('*' != m_timeToAnswer[1])
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
						if('*' != m_timeToAnswer[2])
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
					}
				}

				// Zero threshold disables the check. An over-long call sets the error but parsing
				// goes on, so the fields are still filled and the method returns false.
				if(Statistics.GlobalStats.StatisticGlobal.Settings.SMDRDurationThreshold != TimeSpan.Zero)
				{
					if(m_durationTotalSecs > Statistics.GlobalStats.StatisticGlobal.Settings.SMDRDurationThreshold.TotalSeconds)
					{
						m_LastError = SMDRParserErrors.BadDataField;
					}
				}

				// Supplied year may not have 29 February. The current year is used when it is a
				// leap year, so the DateTime below can be built; otherwise the constructor throws
				// and the record fails as BadDataField.
				if( 2 == m_month && 29 == m_day )
				{
					if(false == DateTime.IsLeapYear(m_Year))
					{
						if(true == DateTime.IsLeapYear(DateTime.Now.Year))
						{
							m_Year = DateTime.Now.Year;
						}
					}
				}

                // Printed date and time become the record time. Start is that time minus
                // time-to-answer, and generated is that time plus duration. For example, 10:15:40
                // with 12 seconds to answer and 0:01:25 duration gives a start of 10:15:28 and a
                // generated time of 10:17:05.
                m_recordTime = new DateTime(m_Year, m_month, m_day, m_hours, m_minutes, m_seconds);
				if(0 < m_timeToAnswerSec)
				{
					m_recordStarted = m_recordTime - TimeSpan.FromSeconds(m_timeToAnswerSec);
				}
				else
				{
					m_recordStarted = m_recordTime;
				}

				if(0 < m_durationTotalSecs)
				{
					TimeSpan tsDuration = new TimeSpan(m_durationHour, m_durationMin, m_durationSec);
					m_recordGenerated = m_recordTime + tsDuration;
				}
				else
				{
					m_recordGenerated = m_recordTime;
				}

				// Correction for Extended format which are in fact Super-Extended
				if(SMDRFormat.Extended == m_SMDRFormat)
				{
					// Both branches make the record SuperExtended whenever the raw line is longer
					// than 139 characters. For shorter lines, spaces at columns 73 and 82, digits
					// at 104 to 106 and a space at 107 decide.
					if('I' != m_Record[65] && record.Length > 139)
					{
						m_SMDRFormat = SMDRFormat.SuperExtended;
					}
					else
					{
						if(record.Length > 139 
							|| 
							(   char.IsWhiteSpace(m_Record[73])
								&&
								char.IsWhiteSpace(m_Record[82])
								&&
								char.IsDigit(m_Record[104])
								&&
								char.IsDigit(m_Record[105])
								&&
								char.IsDigit(m_Record[106])
								&&
								char.IsWhiteSpace(m_Record[107])
							)
						)
						{
							m_SMDRFormat = SMDRFormat.SuperExtended;
						}
					}
                    if(SMDRFormat.SuperExtended == m_SMDRFormat)
                    {
						// SuperExtended separators sit between its wider fields. Any non-space
						// here rejects the record before fields are sliced.
						if
						(
							' ' != m_Record[37] ||
							' ' != m_Record[73] ||
							' ' != m_Record[82] ||
							' ' != m_Record[90] ||
							' ' != m_Record[107] ||
							' ' != m_Record[109] ||
							' ' != m_Record[130] ||
							' ' != m_Record[141] ||
							' ' != m_Record[149] ||
							' ' != m_Record[158] 
						)
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
						m_callingParty = m_Record.Substring(25,7).TrimEnd();
						m_digitsDialed = m_Record.Substring(38,26).TrimEnd();
						this.DoesDigitsDialedStartWithQueue = this.DoesOriginalDigitsDialedStartWithQueue;
						
						m_callCompletionFlag = m_Record[64];
						m_speedForwardcallFlag = m_Record[65];
						m_calledParty = m_Record.Substring(66,7).TrimEnd();
						m_transConfFlag = m_Record[81];
						m_thirdParty = m_Record.Substring(83,7).TrimEnd();
						m_accountCode = m_Record.Substring(91,12).TrimEnd();
						// Account code is trimmed on both sides, so padding on either side is
						// dropped.
						m_accountCode = m_accountCode.TrimStart();
						m_routeOptFlag = m_Record[103];
						m_sysID = m_Record.Substring(104,3).TrimEnd();
						m_aNIDigits = m_Record.Substring(110,20).TrimEnd();
						m_dNISDigits = m_Record.Substring(131,10).TrimEnd();
						m_callID = m_Record.Substring(150,8).TrimEnd();
						m_callIDSeq = m_Record[159];
						m_assocCallID = m_Record.Substring(161,8).TrimEnd();
                    }
                    else 
					{
						// Separator columns for the Extended field layout, which is narrower than
						// SuperExtended, with seven-character parties and a ten-character ANI.
						if
							(
							' ' != m_Record[37] ||
							' ' != m_Record[74] ||
							' ' != m_Record[82] ||
							' ' != m_Record[99] ||
							' ' != m_Record[120] ||
							' ' != m_Record[130]
							)
						{
							m_LastError = SMDRParserErrors.BadDataField;
							return false;
						}
						m_callingParty = m_Record.Substring(25,7).TrimEnd();
						m_digitsDialed = m_Record.Substring(38,26).TrimEnd();
						this.DoesDigitsDialedStartWithQueue = this.DoesOriginalDigitsDialedStartWithQueue;

						m_callCompletionFlag = m_Record[64];
						m_speedForwardcallFlag = m_Record[65];
						m_calledParty = m_Record.Substring(66,7).TrimEnd();
						m_transConfFlag = m_Record[73];
						m_thirdParty = m_Record.Substring(75,7).TrimEnd();
						m_accountCode = m_Record.Substring(83,12).TrimEnd();
						m_accountCode = m_accountCode.TrimStart();
						m_routeOptFlag = m_Record[95];
						m_sysID = m_Record.Substring(96,3).TrimEnd();
						m_aNIDigits = m_Record.Substring(102,10).TrimEnd();
						m_dNISDigits = m_Record.Substring(113,7).TrimEnd();
						m_callID = m_Record.Substring(121,8).TrimEnd();
						m_callIDSeq = m_Record[129];
						m_assocCallID = m_Record.Substring(131,8).TrimEnd();
					}
				}
				else if( SMDRFormat.SuperExtendedWithSeconds == m_SMDRFormat)
				{
					// SuperExtendedWithSeconds fields are the SuperExtended fields shifted right
					// by three columns for the seconds.
					if
						(
						' ' != m_Record[40] ||
						' ' != m_Record[76] ||
						' ' != m_Record[85] ||
						' ' != m_Record[93] ||
						' ' != m_Record[112] ||
						' ' != m_Record[133] ||
						' ' != m_Record[144] ||
						' ' != m_Record[152] ||
						' ' != m_Record[163]
					)
					{
						m_LastError = SMDRParserErrors.BadDataField;
						return false;
					}
					m_callingParty = m_Record.Substring(28,7).TrimEnd();
					m_digitsDialed = m_Record.Substring(41,26).TrimEnd();
					this.DoesDigitsDialedStartWithQueue = this.DoesOriginalDigitsDialedStartWithQueue;
					
					m_callCompletionFlag = m_Record[67];
					m_speedForwardcallFlag = m_Record[68];
					m_calledParty = m_Record.Substring(69,7).TrimEnd();
					m_transConfFlag = m_Record[84];
					m_thirdParty = m_Record.Substring(86,7).TrimEnd();
					m_accountCode = m_Record.Substring(94,12).TrimEnd().TrimStart();
					m_routeOptFlag = m_Record[106];
					m_sysID = m_Record.Substring(107,3).TrimEnd();
					m_aNIDigits = m_Record.Substring(113,20).TrimEnd();
					m_dNISDigits = m_Record.Substring(134,10).TrimEnd();
					m_callID = m_Record.Substring(153,8).TrimEnd();
					m_callIDSeq = m_Record[162];
					m_assocCallID = m_Record.Substring(164,8).TrimEnd();
				}
				else
				{
					// Regular layout uses four-character parties starting at column 23, so all
					// later fields sit further left.
					if
						(
						' ' != m_Record[32] ||
						' ' != m_Record[66] ||
						' ' != m_Record[88] ||
						' ' != m_Record[112] ||
						' ' != m_Record[122]
					)
					{
						m_LastError = SMDRParserErrors.BadDataField;
						return false;
					}
					m_callingParty = m_Record.Substring(23,4).TrimEnd();
					m_digitsDialed = m_Record.Substring(33,26).TrimEnd();
					this.DoesDigitsDialedStartWithQueue = this.DoesOriginalDigitsDialedStartWithQueue;

					m_callCompletionFlag = m_Record[59];
					m_speedForwardcallFlag = m_Record[60];
					m_calledParty = m_Record.Substring(61,4).TrimEnd();
					m_transConfFlag = m_Record[65];
					m_thirdParty = m_Record.Substring(67,4).TrimEnd();
					m_accountCode = m_Record.Substring(72,12).TrimEnd();
					m_accountCode = m_accountCode.TrimStart();
					m_routeOptFlag = m_Record[84];
					m_sysID = m_Record.Substring(85,3).TrimEnd();
					m_aNIDigits = m_Record.Substring(91,10).TrimEnd();
					m_dNISDigits = m_Record.Substring(102,10).TrimEnd();
					m_callID = m_Record.Substring(113,8).TrimEnd();
					m_callIDSeq = m_Record[121];
					m_assocCallID = m_Record.Substring(123,8).TrimEnd();
				}

				// Inbound digits dialed may start with a trunk ID;
				// strip it off so the queue comes first.
				if( IsInboundCall)
				{
					// "T001 P100 2001" becomes "P100 2001". Digits with no space are left as they
					// are.
					if(m_digitsDialed.StartsWith("T"))
					{
						int iIndex = m_digitsDialed.IndexOf(' ');
						if(0 < iIndex)
						{
							int iLength = m_digitsDialed.Length;
							if(iIndex < iLength)
							{
								iIndex++;
								m_digitsDialed = m_digitsDialed.Substring(iIndex);
							}
						}
					}
				}
				// Split is on single spaces, so adjacent spaces give empty entries and empty
				// digits give one empty entry.
				m_digitsDialedParsed = m_digitsDialed.Split(' ');
			}
			catch(Exception)
			{
				 // Any exception, such as a bad number, a bad index or an invalid date, is
				 // reported as BadDataField. Fields assigned before the exception keep their
				 // values.
				 m_LastError = SMDRParserErrors.BadDataField;
			}
			return (SMDRParserErrors.NoError == m_LastError);
		}

		protected virtual bool ValidateRecord(string record)
		{
			// Checks the padded copy, so a short line with the right separators at columns 3, 6
			// and 9 reaches the length check and gets BadLength rather than throwing.
			if(('/' != m_Record[3]) || (' ' != m_Record[6]) || (':' != m_Record[9]))
			{
				m_LastError = SMDRParserErrors.NotSMDR;
				return false;
			}
			if(20 > record.Length)
			{
				m_LastError = SMDRParserErrors.BadLength;
				return false; 
			}
			// All-blank duration at columns 14 to 21 must be preceded by a space at column 13.
			if("        " == m_Record.Substring(14,8))
			{
				m_callDurationIsBlank = true;
				if(' ' != m_Record[13])
				{
					m_LastError = SMDRParserErrors.BadDataField;
					return false; 
				}
			}
			return true;

		}
		public void ResetParser()
		{
			// Leaves LastError as Unknown, so IsParsed reads false until the next Parse.
			this.Init();
		}

		/// <summary>
		/// Only a successfully parsed record compares as non-zero. Equal times return 0.
		/// </summary>
		public int CompareTo(Object obj)
		{
			// Orders by the end time of day only, with no date, so 23:59 on one day sorts after
			// 00:01 on the next. A failed record or an object of another type compares as 0. The
			// state of the other record is not checked.
			int iRetVal = 0;
			if(SMDRParserErrors.NoError == m_LastError)
			{
				SX2KSMDRParser toCompare = obj as SX2KSMDRParser;
				if(null != toCompare)
				{
					// Compare Start Time
					if(this.RecordGeneratedTime_HHMMSS_InSecs < toCompare.RecordGeneratedTime_HHMMSS_InSecs)
					{
						iRetVal = -1;
					}
					else if(this.RecordGeneratedTime_HHMMSS_InSecs > toCompare.RecordGeneratedTime_HHMMSS_InSecs)
					{
						iRetVal = 1;
					}
				}
			}
			return iRetVal;
		}

		#region ICloneable Members

		public virtual object Clone()
		{
			// Only the year is carried over. No parsed fields are copied, and DefaultANIAreaCode
			// is back to "000".
			var parser = new SX2KSMDRParser(Year);
            return parser;
		}

		#endregion

		#region Public Mandated From Actual Switch Maintenance

		public void AdjustTime(TimeSpan ts)
		{
			// Shifts all three timestamps by the same span, for example one hour, then rebuilds
			// the date and time parts from the record time. Duration and time-to-answer are
			// unchanged.
			m_recordTime += ts;
			m_recordGenerated += ts;
			m_recordStarted += ts;
			this.m_Year = this.m_recordTime.Year;
			this.m_month = this.m_recordTime.Month;
			this.m_day = this.m_recordTime.Day;
			this.m_hours = this.m_recordTime.Hour;
			this.m_minutes = this.m_recordTime.Minute;
			this.m_seconds = this.m_recordTime.Second;
			this.UpdateTime();
		}

	#endregion
		protected void Init()
		{

			m_Record = string.Empty;
			m_longCall = ' ';

			// Hour and minute of -1 make UpdateTime report -1 until a time is read. Seconds start
			// at 0, because a record without seconds never sets them.
			m_month = -1;
			m_day = -1;
			m_hours = -1;
			m_minutes = -1;
			m_seconds = 0;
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
			m_recordTime = DateTime.Now;
			m_recordStarted = DateTime.Now;
			m_recordGenerated = DateTime.Now;

			m_callDurationIsBlank = false;
			m_recordIncludesSeconds = false;

			// Blank-duration records with a trunk at column 61 or 66 rely on this default, since
			// no branch assigns their format.
			m_SMDRFormat = SMDRFormat.Regular;
			m_LastError = SMDRParserErrors.Unknown;

			m_RecordGeneratedTime_HHMM_InSecs = -1;
			m_RecordGeneratedTime_HHMMSS_InSecs = -1;
            m_CalledHotDeskUser = string.Empty;
            m_CallingHotDeskUser = string.Empty;
    }


		#region Protected Helper Functions

		protected bool IsTrunk(string party)
		{
			// Parties starting with 'T' or 'X' are trunks. An empty party is neither a trunk nor a
			// queue.
			return (0 < party.Length) && 
				(('T' == party[0]) || ('X' == party[0]));
		}
		protected bool IsQueue(string party)
		{
			return (0 < party.Length ) && ('P' == party[0]);
		}
		#endregion
	}
}

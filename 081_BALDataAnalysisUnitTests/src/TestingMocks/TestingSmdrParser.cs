/*
 * Implements ISMDRParser for tests by storing a few values directly and deriving the call duration
 * from two timestamps; most other fields throw NotImplementedException when read. A test sets
 * RecordTime and then calls SetCallDuration, or assigns RecordGenerated, so that the CallDuration
 * properties report the span between the two. The call ID fields, TransConfFlag, TimeToAnswerSecs
 * and the data-file position are plain storage. Parse always reports success without reading its
 * input, and Clone returns a member-wise copy holding the same property values.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests.TestingMocks
{
    internal class TestingSmdrParser : ISMDRParser
    {
        /// <summary>
        /// Record starts as an empty string rather than null, so code that reads Record before a
        /// test assigns it gets a non-null value.
        /// </summary>
        public TestingSmdrParser()
        { Record = ""; }

        public int CompareTo( object obj )
        { throw new NotImplementedException(); }

        /// <summary>
        /// MemberwiseClone copies every backing field, so the clone starts with the same
        /// RecordTime, RecordGenerated, call IDs and Record. Assigning a property on either
        /// instance afterwards does not change the other.
        /// </summary>
        public object Clone()
        { return this.MemberwiseClone(); }

        public int RecordStartTime
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Returns true and ignores record; Record keeps its current value because this method does
        /// not assign it.
        /// </summary>
        public bool Parse( string record )
        { return true; }

        public void SetNodeID( int ID )
        { throw new NotImplementedException(); }

        public void ResetParser()
        { throw new NotImplementedException(); }

        public ParserTypes ParserType
        { get { throw new NotImplementedException(); } }

        public string Record
        { get; set; }

        public bool IsParsed
        { get { throw new NotImplementedException(); } }

        public bool IsParsedSuccessfully
        { get { throw new NotImplementedException(); } }

        public int Hours
        { get { throw new NotImplementedException(); } }

        public int Minutes
        { get { throw new NotImplementedException(); } }

        public int Seconds
        { get { throw new NotImplementedException(); } }

        public int RecordGeneratedTime_HHMMSS_InSecs
        { get { throw new NotImplementedException(); } }

        public int RecordGeneratedTime_HHMM_InSecs
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Sets RecordGenerated relative to the current RecordTime, so RecordTime must be assigned
        /// first. Changing RecordTime later changes the duration, because RecordGenerated stays
        /// where it is. Example: RecordTime 10:00:00 and seconds 3725 give RecordGenerated
        /// 11:02:05, a duration of 1 h 2 min 5 s. A negative argument puts RecordGenerated before
        /// RecordTime.
        /// </summary>
        public void SetCallDuration( int seconds )
        { RecordGenerated = RecordTime.AddSeconds( seconds ); }

        public bool IsANIContainsTrunkReporting
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Base timestamp for the duration calculation; defaults to DateTime.MinValue.
        /// </summary>
        public DateTime RecordTime
        { get; set; }

        /// <summary>
        /// Set either directly or through SetCallDuration; whichever write comes later wins.
        /// </summary>
        public DateTime RecordGenerated
        { get; set; }

        public DateTime RecordStarted
        { get; set; }

        public int Year
        { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public int Month
        { get { throw new NotImplementedException(); } }

        public int Day
        { get { throw new NotImplementedException(); } }

        public char AMPM
        { get { throw new NotImplementedException(); } }

        public bool IsCallDurationBlank
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Hours is the hour part within a day, so a 25-hour span reports 1 here while
        /// CallDurationTotalSecs still counts all 90000 seconds.
        /// </summary>
        public int CallDurationHours
        { get { return RecordDuration.Hours; } }

        /// <summary>
        /// Remainder minutes after whole hours; for a 3725-second span this is 2, and
        /// CallDurationSecs is 5.
        /// </summary>
        public int CallDurationMins
        { get { return RecordDuration.Minutes; } }

        public int CallDurationSecs
        { get { return RecordDuration.Seconds; } }

        /// <summary>
        /// Recomputed on every read as RecordGenerated minus RecordTime. With both left at their
        /// default the span is zero. If RecordGenerated is earlier than RecordTime the span is
        /// negative, and so are its components, e.g. -90 seconds gives Minutes -1 and Seconds -30.
        /// </summary>
        private TimeSpan RecordDuration
        {
            get { return RecordGenerated - RecordTime; }
        }

        /// <summary>
        /// The cast to int drops the fractional part, truncating toward zero: 90.7 seconds gives
        /// 90, and -0.5 seconds gives 0.
        /// </summary>
        public int CallDurationTotalSecs
        { get { return ( int )RecordDuration.TotalSeconds; } }

        public string TimeToAnswer
        { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        /// <summary>
        /// Stored independently; the string TimeToAnswer throws, so only this seconds form holds a
        /// value.
        /// </summary>
        public int TimeToAnswerSecs
        { get; set; }

        public string DigitsDialed
        { get { throw new NotImplementedException(); } }

        public bool DoesDigitsDialedContainQueueReporting
        { get { throw new NotImplementedException(); } }

        public bool DoesDigitsDialedStartWithQueue
        { get { throw new NotImplementedException(); } }

        public string[] DigitsDialedParsed
        { get { throw new NotImplementedException(); } }

        public bool IsDigitsDialedValid
        { get { throw new NotImplementedException(); } }

        public string AnsweringAgentGrp
        { get { throw new NotImplementedException(); } }

        public char CallCompletionFlag
        { get { throw new NotImplementedException(); } }

        public string CallingParty
        { get { throw new NotImplementedException(); } }

        public bool IsCallingPartyValid
        { get { throw new NotImplementedException(); } }

        public bool IsCallingPartyTrunk
        { get { throw new NotImplementedException(); } }

        public bool IsCallingHotDeskUserValid
        { get { throw new NotImplementedException(); } }

        public bool IsCallingPartyIPTrunk
        { get { throw new NotImplementedException(); } }

        public bool IsCallingPartyQueue
        { get { throw new NotImplementedException(); } }

        public string NormalizedCallingPartyTrunk
        { get { throw new NotImplementedException(); } }

        public string CalledParty
        { get { throw new NotImplementedException(); } }

        public bool IsCalledPartyValid
        { get { throw new NotImplementedException(); } }

        public bool IsCalledPartyTrunk
        { get { throw new NotImplementedException(); } }

        public bool IsCalledHotDeskUserValid
        { get { throw new NotImplementedException(); } }

        public bool IsCalledPartyIPTrunk
        { get { throw new NotImplementedException(); } }

        public string NormalizedCalledPartyTrunk
        { get { throw new NotImplementedException(); } }

        public bool IsCalledPartyQueue
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Plain stored character, '\0' until a test sets it.
        /// </summary>
        public char TransConfFlag
        { get; set; }

        public string ThirdParty
        { get { throw new NotImplementedException(); } }

        public bool IsThirdPartyValid
        { get { throw new NotImplementedException(); } }

        public bool IsThirdPartyTrunk
        { get { throw new NotImplementedException(); } }

        public bool IsThirdPartyIPTrunk
        { get { throw new NotImplementedException(); } }

        public string NormalizedThirdPartyTrunk
        { get { throw new NotImplementedException(); } }

        public bool IsThirdPartyQueue
        { get { throw new NotImplementedException(); } }

        public bool IsAccCodeValid
        { get { throw new NotImplementedException(); } }

        public string AccCode
        { get { throw new NotImplementedException(); } }

        public string NormalizedAccCode
        { get { throw new NotImplementedException(); } }

        public char RouteOptFlag
        { get { throw new NotImplementedException(); } }

        public bool IsSysIDValid
        { get { throw new NotImplementedException(); } }

        public string SysID
        { get { throw new NotImplementedException(); } }

        public string ANIDigits
        { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public string DefaultANIAreaCode
        { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool IsANIValid
        { get { throw new NotImplementedException(); } }

        public string ANIAreaCode
        { get { throw new NotImplementedException(); } }

        public string ANIAreaOfficeCode
        { get { throw new NotImplementedException(); } }

        public string DNISDigits
        { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        public bool IsDNISDigitsValid
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// CallID and the validity flags are independent stored values. Setting CallID does not set
        /// IsCallIDValid, so a test must set both, and likewise AssocCallID together with
        /// IsAssocCallIDValid.
        /// </summary>
        public string CallID
        { get; set; }

        public bool IsCallIDValid
        { get; set; }

        public string CallIDNode
        { get { throw new NotImplementedException(); } }

        public char CallIDSeq
        { get; set; }

        public string AssocCallID
        { get; set; }

        public string AssocCallIDNode
        { get { throw new NotImplementedException(); } }

        public bool IsAssocCallIDValid
        { get; set; }

        public bool IsRouteOptimizedIncomplete
        { get { throw new NotImplementedException(); } }

        public bool IsInboundCall
        { get { throw new NotImplementedException(); } }

        public bool IsExternalOut
        { get { throw new NotImplementedException(); } }

        public bool IsAnsweredCall
        { get { throw new NotImplementedException(); } }

        public bool IsBusy
        { get { throw new NotImplementedException(); } }

        public SMDRParserErrors LastError
        { get { throw new NotImplementedException(); } }

        public SMDRFormat Format
        { get { throw new NotImplementedException(); } }

        public bool IsNotExtendedFormat
        { get { throw new NotImplementedException(); } }

        public char AttendantFlag
        { get { throw new NotImplementedException(); } }

        public bool IsAttendantFlagSet
        { get { throw new NotImplementedException(); } }

        public char SpeedForwardCallFlag
        { get { throw new NotImplementedException(); } }

        public string LdnCalled
        { get { throw new NotImplementedException(); } }

        public string BChannelTransferIdentifier
        { get { throw new NotImplementedException(); } }

        public char CallPriorityLevel
        { get { throw new NotImplementedException(); } }

        public string CallingHotDeskUser
        { get { throw new NotImplementedException(); } }

        public string CalledHotDeskUser
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Data-file position values are plain storage, and Clone copies them along with the rest.
        /// </summary>
        public int DataFileLineNumber
        { get; set; }

        public DateTime DataFileDate
        { get; set; }

        public bool IsTimeStamp
        { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Virtual, and returns false for any manager and node, so a test subclass can override it
        /// to report a match without a populated StatisticMgr.
        /// </summary>
        public virtual bool DoesDigitsDialedContainRingGroup( StatisticMgr mgr, string node )
        { return false; }
    }
}

/*
 * Adapts an ISMDRParser to the SmdrRecord type, so the parser's results can be used wherever an
 * SmdrRecord is expected. The constructor passes the raw text to the SmdrRecord base.
 * WrappedParser must then be assigned before any override is read, since each one dereferences it
 * and throws NullReferenceException while it is null. Most members forward the parser's value
 * directly. The exceptions are IsInformationalRecord, which tests the parser's record text, and
 * the time members: RecordTime and RecordGeneratedTime both report the parser's RecordTime moved
 * forward by the call duration. Values are read fresh on each access, not stored.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// Only the members below are redirected; base members not overridden here keep their
    /// SmdrRecord behaviour.
    /// </summary>
    public class WrappedSmdrRecord : SmdrRecord
    {
        /// <summary>
        /// The raw text goes only to the base constructor; RawRecord and Record below read the
        /// parser, not this argument.
        /// </summary>
        public WrappedSmdrRecord(string rawRecord) : base(rawRecord)
        {

        }
        /// <summary>
        /// Tests the parser's record text, through the RawRecord override, for a leading "INFO".
        /// The comparison is case-sensitive and uses the current culture, so "info ..." is not
        /// informational. A null record text throws NullReferenceException.
        /// </summary>
        public override bool IsInformationalRecord { get { return RawRecord.StartsWith("INFO"); } }
        /// <summary>
        /// Overrides the base raw text with the parser's Record, so RawRecord reports the parser's
        /// text rather than the constructor argument.
        /// </summary>
        public override string RawRecord
        {
            get
            {
                return WrappedParser.Record;
            }
        }
        /// <summary>
        /// Public and settable: assign it before reading any member. Replacing it changes every
        /// value this object reports on the next read.
        /// </summary>
        public ISMDRParser WrappedParser { get; set; }
        /// <summary>
        /// Returns the same parser text as RawRecord. It is declared without override, so a call
        /// through an SmdrRecord reference does not reach it.
        /// </summary>
        public string Record
        {
            get
            {
                return WrappedParser.Record;
            }
        }

        /// <summary>
        /// The parse state is read from the parser rather than from the base record.
        /// </summary>
        public override bool IsParsed
        {
            get
            {
                return WrappedParser.IsParsed;
            }
        }

        public override bool IsParsedSuccessfully
        {
            get
            {
                return WrappedParser.IsParsedSuccessfully;
            }
        }

        /// <summary>
        /// Hours, Minutes and Seconds are the parser's values and are not shifted by the call
        /// duration, so they can describe a different moment from RecordTime below.
        /// </summary>
        public override int Hours
        {
            get
            {
                return WrappedParser.Hours;
            }
        }

        public override int Minutes
        {
            get
            {
                return WrappedParser.Minutes;
            }
        }

        public override int Seconds
        {
            get
            {
                return WrappedParser.Seconds;
            }
        }

        /// <summary>
        /// Adds the parser's total call duration in seconds to the parser's RecordTime. For
        /// example, 10:15:00 with CallDurationTotalSecs of 90 gives 10:16:30, and 23:59:30 with 60
        /// gives 00:00:30 on the following day. A duration of 0 leaves the time unchanged.
        /// AddSeconds throws ArgumentOutOfRangeException if the result passes DateTime's minimum or
        /// maximum.
        /// </summary>
        public override DateTime RecordGeneratedTime
        {
            get
            {
                return WrappedParser.RecordTime.AddSeconds(WrappedParser.CallDurationTotalSecs);
            }
        }

        /// <summary>
        /// Returns the shifted RecordGeneratedTime instead of the parser's RecordTime, so both time
        /// properties agree. RecordGeneratedTime reads WrappedParser.RecordTime, not this property;
        /// pointing it at this.RecordTime would make the two getters call each other without end.
        /// </summary>
        public override DateTime RecordTime
        {
            get
            {
                return RecordGeneratedTime;
            }
        }

        /// <summary>
        /// RecordStartTime is forwarded without the duration shift applied to RecordTime.
        /// </summary>
        public override int RecordStartTime
        {
            get
            {
                return WrappedParser.RecordStartTime;
            }
        }

        /// <summary>
        /// Year, Month and Day are the parser's date parts and, like Hours, do not move when the
        /// duration carries RecordTime past midnight.
        /// </summary>
        public override int Year
        {
            get
            {
                return WrappedParser.Year;
            }
        }

        public override int Month
        {
            get
            {
                return WrappedParser.Month;
            }
        }

        public override int Day
        {
            get
            {
                return WrappedParser.Day;
            }
        }

        /// <summary>
        /// AMPM is passed through as a single character; this class does not combine it with Hours.
        /// </summary>
        public override char AMPM
        {
            get
            {
                return WrappedParser.AMPM;
            }
        }

        /// <summary>
        /// IsCallDurationBlank and the duration parts below are forwarded separately.
        /// CallDurationTotalSecs is read directly from the parser, not computed here from hours,
        /// minutes and seconds, and it is the same value RecordGeneratedTime adds.
        /// </summary>
        public override bool IsCallDurationBlank
        {
            get
            {
                return WrappedParser.IsCallDurationBlank;
            }
        }

        public override int CallDurationHours
        {
            get
            {
                return WrappedParser.CallDurationHours;
            }
        }

        public override int CallDurationMins
        {
            get
            {
                return WrappedParser.CallDurationMins;
            }
        }

        public override int CallDurationSecs
        {
            get
            {
                return WrappedParser.CallDurationSecs;
            }
        }

        public override int CallDurationTotalSecs
        {
            get
            {
                return WrappedParser.CallDurationTotalSecs;
            }
        }

        /// <summary>
        /// TimeToAnswer as text and TimeToAnswerSecs as a number are separate parser members;
        /// nothing here converts one into the other.
        /// </summary>
        public override string TimeToAnswer
        {
            get
            {
                return WrappedParser.TimeToAnswer;
            }
        }

        public override int TimeToAnswerSecs
        {
            get
            {
                return WrappedParser.TimeToAnswerSecs;
            }
        }

        /// <summary>
        /// DigitsDialed, its parsed array and its flags come from the parser; this wrapper returns
        /// whatever array the parser's getter returns, without copying it.
        /// </summary>
        public override string DigitsDialed
        {
            get
            {
                return WrappedParser.DigitsDialed;
            }
        }

        public override bool DoesDigitsDialedContainQueueReporting
        {
            get
            {
                return WrappedParser.DoesDigitsDialedContainQueueReporting;
            }
        }

        public override string[] DigitsDialedParsed
        {
            get
            {
                return WrappedParser.DigitsDialedParsed;
            }
        }

        public override bool IsDigitsDialedValid
        {
            get
            {
                return WrappedParser.IsDigitsDialedValid;
            }
        }

        public override string AnsweringAgentGrp
        {
            get
            {
                return WrappedParser.AnsweringAgentGrp;
            }
        }

        public override char CallCompletionFlag
        {
            get
            {
                return WrappedParser.CallCompletionFlag;
            }
        }

        /// <summary>
        /// Calling, called and third parties each have a raw string, a validity flag, trunk and
        /// IP-trunk flags, a queue flag and a normalized trunk string, all forwarded. The raw
        /// string is returned even when its validity flag is false.
        /// </summary>
        public override string CallingParty
        {
            get
            {
                return WrappedParser.CallingParty;
            }
        }

        public override bool IsCallingPartyValid
        {
            get
            {
                return WrappedParser.IsCallingPartyValid;
            }
        }

        public override bool IsCallingPartyTrunk
        {
            get
            {
                return WrappedParser.IsCallingPartyTrunk;
            }
        }

        public override bool IsCallingPartyIPTrunk
        {
            get
            {
                return WrappedParser.IsCallingPartyIPTrunk;
            }
        }

        public override bool IsCallingPartyQueue
        {
            get
            {
                return WrappedParser.IsCallingPartyQueue;
            }
        }

        public override string NormalizedCallingPartyTrunk
        {
            get
            {
                return WrappedParser.NormalizedCallingPartyTrunk;
            }
        }

        public override string CalledParty
        {
            get
            {
                return WrappedParser.CalledParty;
            }
        }

        public override bool IsCalledPartyValid
        {
            get
            {
                return WrappedParser.IsCalledPartyValid;
            }
        }

        public override bool IsCalledPartyTrunk
        {
            get
            {
                return WrappedParser.IsCalledPartyTrunk;
            }
        }

        public override bool IsCalledPartyIPTrunk
        {
            get
            {
                return WrappedParser.IsCalledPartyIPTrunk;
            }
        }


        public override string NormalizedCalledPartyTrunk
        {
            get
            {
                return WrappedParser.NormalizedCalledPartyTrunk;
            }
        }

        public override bool IsCalledPartyQueue
        {
            get
            {
                return WrappedParser.IsCalledPartyQueue;
            }
        }

        /// <summary>
        /// TransConfFlag, CallCompletionFlag and the other single-character flags are the parser's
        /// chars, not interpreted here.
        /// </summary>
        public override char TransConfFlag
        {
            get
            {
                return WrappedParser.TransConfFlag;
            }
        }

        public override string ThirdParty
        {
            get
            {
                return WrappedParser.ThirdParty;
            }
        }

        public override bool IsThirdPartyValid
        {
            get
            {
                return WrappedParser.IsThirdPartyValid;
            }
        }

        public override bool IsThirdPartyTrunk
        {
            get
            {
                return WrappedParser.IsThirdPartyTrunk;
            }
        }

        public override bool IsThirdPartyIPTrunk
        {
            get
            {
                return WrappedParser.IsThirdPartyIPTrunk;
            }
        }

        public override string NormalizedThirdPartyTrunk
        {
            get
            {
                return WrappedParser.NormalizedThirdPartyTrunk;
            }
        }

        public override bool IsThirdPartyQueue
        {
            get
            {
                return WrappedParser.IsThirdPartyQueue;
            }
        }

        /// <summary>
        /// The account code comes in raw and normalized forms; both are forwarded alongside the
        /// validity flag.
        /// </summary>
        public override bool IsAccCodeValid
        {
            get
            {
                return WrappedParser.IsAccCodeValid;
            }
        }

        public override string AccCode
        {
            get
            {
                return WrappedParser.AccCode;
            }
        }

        public override string NormalizedAccCode
        {
            get
            {
                return WrappedParser.NormalizedAccCode;
            }
        }

        public override char RouteOptFlag
        {
            get
            {
                return WrappedParser.RouteOptFlag;
            }
        }

        public override bool IsSysIDValid
        {
            get
            {
                return WrappedParser.IsSysIDValid;
            }
        }

        public override string SysID
        {
            get
            {
                return WrappedParser.SysID;
            }
        }

        /// <summary>
        /// The ANI fields, including the default area code, are forwarded unchanged; this class
        /// does not fall back to DefaultANIAreaCode when ANIAreaCode is empty.
        /// </summary>
        public override string ANIDigits
        {
            get
            {
                return WrappedParser.ANIDigits;
            }
        }

        public override string DefaultANIAreaCode
        {
            get
            {
                return WrappedParser.DefaultANIAreaCode;
            }
        }

        public override bool IsANIValid
        {
            get
            {
                return WrappedParser.IsANIValid;
            }
        }

        public override string ANIAreaCode
        {
            get
            {
                return WrappedParser.ANIAreaCode;
            }
        }


        public override string ANIAreaOfficeCode
        {
            get
            {
                return WrappedParser.ANIAreaOfficeCode;
            }
        }

        public override string DNISDigits
        {
            get
            {
                return WrappedParser.DNISDigits;
            }
        }
        public override bool IsDNISDigitsValid
        {
            get
            {
                return WrappedParser.IsDNISDigitsValid;
            }
        }

        /// <summary>
        /// CallID and AssocCallID are forwarded with their node parts, sequence char and validity
        /// flags; the ID string is not parsed here.
        /// </summary>
        public override string CallID
        {
            get
            {
                return WrappedParser.CallID;
            }
        }


        public override bool IsCallIDValid
        {
            get
            {
                return WrappedParser.IsCallIDValid;
            }
        }


        public override string CallIDNode
        {
            get
            {
                return WrappedParser.CallIDNode;
            }
        }


        public override char CallIDSeq
        {
            get
            {
                return WrappedParser.CallIDSeq;
            }
        }


        public override string AssocCallID
        {
            get
            {
                return WrappedParser.AssocCallID;
            }
        }


        public override string AssocCallIDNode
        {
            get
            {
                return WrappedParser.AssocCallIDNode;
            }
        }


        public override bool IsAssocCallIDValid
        {
            get
            {
                return WrappedParser.IsAssocCallIDValid;
            }
        }


        public override bool IsRouteOptimizedIncomplete
        {
            get
            {
                return WrappedParser.IsRouteOptimizedIncomplete;
            }
        }

        /// <summary>
        /// Direction and outcome flags such as IsInboundCall, IsExternalOut and IsAnsweredCall are
        /// the parser's classification, passed through.
        /// </summary>
        public override bool IsInboundCall
        {
            get
            {
                return WrappedParser.IsInboundCall;
            }
        }

        public override bool IsExternalOut
        {
            get
            {
                return WrappedParser.IsExternalOut;
            }
        }

        public override bool IsAnsweredCall
        {
            get
            {
                return WrappedParser.IsAnsweredCall;
            }
        }

        /// <summary>
        /// Format reports the parser's SMDRFormat; IsNotExtendedFormat is read from the parser
        /// separately rather than derived from Format here.
        /// </summary>
        public override SMDRFormat Format
        {
            get
            {
                return WrappedParser.Format;
            }
        }

        public override bool IsNotExtendedFormat
        {
            get
            {
                return WrappedParser.IsNotExtendedFormat;
            }
        }

        public override char AttendantFlag
        {
            get
            {
                return WrappedParser.AttendantFlag;
            }
        }

        public override bool IsAttendantFlagSet
        {
            get
            {
                return WrappedParser.IsAttendantFlagSet;
            }
        }


        public override char SpeedForwardCallFlag
        {
            get
            {
                return WrappedParser.SpeedForwardCallFlag;
            }
        }


        public override bool IsANIContainsTrunkReporting
        {
            get
            {
                return WrappedParser.IsANIContainsTrunkReporting;
            }
        }


        /// <summary>
        /// IsTimeStamp ends the list with the same direct forwarding.
        /// </summary>
        public override bool IsTimeStamp
        {
            get
            {
                return WrappedParser.IsTimeStamp;
            }
        }
    }
}

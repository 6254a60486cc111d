using System;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// One call accounting (SMDR) record with its parsed fields; WrappedSmdrRecord reads them from
    /// the data analysis parser instead.
    /// </summary>
    public class SmdrRecord : Record
    {
        public SmdrRecord(string rawRecord) : base(rawRecord) { }

        public virtual bool IsInformationalRecord { get; set; }
        public virtual bool IsParsed { get; set; }
        public virtual bool IsParsedSuccessfully { get; set; }
        public virtual int Hours { get; set; }
        public virtual int Minutes { get; set; }
        public virtual int Seconds { get; set; }
        public virtual DateTime RecordGeneratedTime { get; set; }
        public virtual int RecordStartTime { get; set; }
        public virtual int Year { get; set; }
        public virtual int Month { get; set; }
        public virtual int Day { get; set; }
        public virtual char AMPM { get; set; }
        public virtual bool IsCallDurationBlank { get; set; }
        public virtual int CallDurationHours { get; set; }
        public virtual int CallDurationMins { get; set; }
        public virtual int CallDurationSecs { get; set; }
        public virtual int CallDurationTotalSecs { get; set; }
        public virtual string TimeToAnswer { get; set; }
        public virtual int TimeToAnswerSecs { get; set; }
        public virtual string DigitsDialed { get; set; }
        public virtual bool DoesDigitsDialedContainQueueReporting { get; set; }
        public virtual string[] DigitsDialedParsed { get; set; }
        public virtual bool IsDigitsDialedValid { get; set; }
        public virtual string AnsweringAgentGrp { get; set; }
        public virtual char CallCompletionFlag { get; set; }
        public virtual string CallingParty { get; set; }
        public virtual bool IsCallingPartyValid { get; set; }
        public virtual bool IsCallingPartyTrunk { get; set; }
        public virtual bool IsCallingPartyIPTrunk { get; set; }
        public virtual bool IsCallingPartyQueue { get; set; }
        public virtual string NormalizedCallingPartyTrunk { get; set; }
        public virtual string CalledParty { get; set; }
        public virtual bool IsCalledPartyValid { get; set; }
        public virtual bool IsCalledPartyTrunk { get; set; }
        public virtual bool IsCalledPartyIPTrunk { get; set; }
        public virtual string NormalizedCalledPartyTrunk { get; set; }
        public virtual bool IsCalledPartyQueue { get; set; }
        public virtual char TransConfFlag { get; set; }
        public virtual string ThirdParty { get; set; }
        public virtual bool IsThirdPartyValid { get; set; }
        public virtual bool IsThirdPartyTrunk { get; set; }
        public virtual bool IsThirdPartyIPTrunk { get; set; }
        public virtual string NormalizedThirdPartyTrunk { get; set; }
        public virtual bool IsThirdPartyQueue { get; set; }
        public virtual bool IsAccCodeValid { get; set; }
        public virtual string AccCode { get; set; }
        public virtual string NormalizedAccCode { get; set; }
        public virtual char RouteOptFlag { get; set; }
        public virtual bool IsSysIDValid { get; set; }
        public virtual string SysID { get; set; }
        public virtual string ANIDigits { get; set; }
        public virtual string DefaultANIAreaCode { get; set; }
        public virtual bool IsANIValid { get; set; }
        public virtual string ANIAreaCode { get; set; }
        public virtual string ANIAreaOfficeCode { get; set; }
        public virtual string DNISDigits { get; set; }
        public virtual bool IsDNISDigitsValid { get; set; }
        public virtual string CallID { get; set; }
        public virtual bool IsCallIDValid { get; set; }
        public virtual string CallIDNode { get; set; }
        public virtual char CallIDSeq { get; set; }
        public virtual string AssocCallID { get; set; }
        public virtual string AssocCallIDNode { get; set; }
        public virtual bool IsAssocCallIDValid { get; set; }
        public virtual bool IsRouteOptimizedIncomplete { get; set; }
        public virtual bool IsInboundCall { get; set; }
        public virtual bool IsExternalOut { get; set; }
        public virtual bool IsAnsweredCall { get; set; }
        public virtual SMDRFormat Format { get; set; }
        public virtual bool IsNotExtendedFormat { get; set; }
        public virtual char AttendantFlag { get; set; }
        public virtual bool IsAttendantFlagSet { get; set; }
        public virtual char SpeedForwardCallFlag { get; set; }
        public virtual bool IsANIContainsTrunkReporting { get; set; }
        public virtual bool IsTimeStamp { get; set; }
    }
}

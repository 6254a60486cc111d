/*
 * Holds one parsed contact-centre (ACD) event record on top of the base Record built from the raw
 * text. Parsed values are exposed as plain settable properties: event-kind flags, date parts,
 * identifiers with validity flags, queue statistics and call details. Nothing in this class reads
 * the raw text itself, so whatever parses it must fill these properties. The only computed member
 * is RecordTime, which combines the Year, Month and Day properties with RecordGeneratedTime.
 */
namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using System;
    /// <summary>
    /// Passes the raw record text straight to the base Record constructor and sets nothing else, so
    /// every property below starts at its type's default until assigned.
    /// </summary>
    public class AcdRecord : Record
    {
        public AcdRecord(string rawRecord) : base(rawRecord) { }
        #region Properties
        /// <summary>
        /// Backing value for RecordTime, used only when Year, Month or Day is not positive. It
        /// starts as default(DateTime), the minimum date, unless a caller sets RecordTime.
        /// </summary>
        private DateTime recordTime = new DateTime();
        public override DateTime RecordTime
        {
            get
            {
                // Uses the parsed date only when all three parts are above zero; one zero part
                // falls back to recordTime. Year, Month and Day must still form a real date, or
                // the DateTime constructor throws ArgumentOutOfRangeException (Month 13 or Day 31
                // in a 30-day month, for example).
                if(Year > 0 && Month > 0 && Day > 0)
                {
                    // Treats RecordGeneratedTime as seconds after midnight of the parsed day; for
                    // example, RecordGeneratedTime 3661 gives 01:01:01 on that date.
                    return new DateTime(Year, Month, Day).AddSeconds(this.RecordGeneratedTime);
                }
                return recordTime.AddSeconds(this.RecordGeneratedTime);
            }
            // The stored value is only a base, and the getter still adds RecordGeneratedTime
            // seconds. Reading back returns the set value only when RecordGeneratedTime is 0. Once
            // all date parts are positive, the set value is ignored entirely.
            set { recordTime = value; }
        }
        /// <summary>
        /// Defaults to RecordType.Unknown, because an unassigned enum is 0 and Unknown is the
        /// member numbered 0.
        /// </summary>
        public virtual RecordType Type { get; set; }
        public virtual bool IsParsed { get; set; }
        public virtual bool IsParsedSuccessfully { get; set; }
        public virtual int Hours { get; set; }
        public virtual int Minutes { get; set; }
        public virtual int Seconds { get; set; }
        public virtual int RecordGeneratedTime { get; set; }
        public virtual int RecordStartTime { get; set; }
        public virtual bool IsAgentLoginEvent { get; set; }
        public virtual bool IsAgentLogoutEvent { get; set; }
        public virtual bool IsAgentSetDNDEvent { get; set; }
        public virtual bool IsAgentRemoveDNDEvent { get; set; }
        public virtual bool IsAgentSetMKBEvent { get; set; }
        public virtual bool IsAgentRemoveMKBEvent { get; set; }
        public virtual bool IsAgentRingingEvent { get; set; }
        public virtual bool IsAgentStopRingingEvent { get; set; }
        public virtual bool IsAgentAnsACDEvent { get; set; }
        public virtual bool IsAgentAnsNonACDEvent { get; set; }
        public virtual bool IsAgentOutboundEvent { get; set; }
        public virtual bool IsAgentIdleEvent { get; set; }
        public virtual bool IsAgentNonIdleEvent { get; set; }
        public virtual bool IsAgentWorktimerEvent { get; set; }
        public virtual bool IsAgentRemoveWorktimerEvent { get; set; }
        public virtual bool IsAgentHoldEvent { get; set; }
        public virtual bool IsAgentRetrieveHoldEvent { get; set; }
        public virtual bool IsAgentHoldAbdnEvent { get; set; }
        public virtual bool IsAgentAnsNetACDEvent { get; set; }
        public virtual bool IsQueueEvent { get; set; }
        public virtual bool IsAgentGrpEvent { get; set; }
        public virtual bool IsDateEvent { get; set; }
        public virtual bool IsPBXEvent { get; set; }
        public virtual bool IsMiTAIRequestEvent { get; set; }
        public virtual bool IsRawOAIEvent { get; set; }
        public virtual bool IsAgentNetworkEvent { get; set; }
        public virtual bool IsClientCallDetailEvent { get; set; }
        public virtual bool IsClientCallAnnotationEvent { get; set; }
        public virtual bool IsCallRecordingEvent { get; set; }
        public virtual bool IsExtnCallClassificationCode { get; set; }

        public virtual int SeqNumber { get; set; }
        public virtual int Year { get; set; }
        public virtual int Month { get; set; }
        public virtual int Day { get; set; }
        public virtual string Extn { get; set; }
        public virtual bool IsExtnValid { get; set; }
        public virtual string AccountCode { get; set; }
        public virtual bool IsAccountCodeValid { get; set; }
        public virtual string Agent { get; set; }
        public virtual bool IsAgentValid { get; set; }
        public virtual string Queue { get; set; }
        public virtual bool IsQueueValid { get; set; }
        public virtual string AgentGrp { get; set; }
        public virtual bool IsAgentGrpValid { get; set; }
        public virtual string Cluster { get; set; }
        public virtual bool IsClusterValid { get; set; }
        public virtual int Line { get; set; }
        public virtual IdleAgentModifier IdleModifier { get; set; }
        public virtual int AgentsAvail { get; set; }
        public virtual int CallsWaiting { get; set; }
        public virtual int LongestWaiting { get; set; }
        public virtual int RemoteCallsWaiting { get; set; }
        public virtual int RemoteLongestWaiting { get; set; }
        public virtual string CausedByIP { get; set; }
        public virtual string CausedByName { get; set; }
        public virtual string Reason { get; set; }

        public virtual string CallID { get; set; }
        public virtual string CallInfo { get; set; }

        public virtual string UserNotes { get; set; }
        #endregion

        /// <summary>
        /// Members carry explicit numbers, so casting an integer code gives the member with that
        /// number. A number not listed still casts without error but matches no named member.
        /// </summary>
        public enum RecordType
        {
            Unknown = 0,

            AcdAgentLogin = 65,
            AcdAgentLogout = 66,
            AcdAgentSetDnd = 67,
            AcdAgentRemoveDnd = 68,
            AcdAgentSetMakeBusy = 69,
            AcdAgentRemoveMakeBusy = 70,
            AcdAgentAnswerAcd = 71,
            AcdAgentAnswerPersonal = 72,
            AcdAgentOutbound = 73,
            AcdAgentIdle = 74,
            AgentGroupStats = 75,
            AcdAgentStartWorktimer = 76,
            AcdAgentRemoveWorktimer = 77,
            AcdAgentHold = 78,
            AcdAgentRetrieveHold = 79,
            AcdAgentAbandonHold = 80,
            QueueStats = 81,
            Refresh = 82,
            AcdAgentAnswerRemoteAcd = 83,
            AcdAgentRinging = 84,
            AcdAgentRemoveRinging = 85,
            MitaiEvent = 121
        }
    }
}

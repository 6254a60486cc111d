/*
 * Holds the customer side of one call. The constructor builds it from an interaction's ID, caller
 * number (ANI) and start time, and derives date and time keys from that start. Other fields start
 * at empty values through Init. Only subclasses can change them, through the protected setters.
 */
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;
using System;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    public class CustomerFacts : ICustomerFacts, IFacts
    {
        // The table StatisticWriterStream writes these facts to.
        public const string SchemaName = "CustomerFacts";
        /// <summary>
        /// interactionFact must not be null, since its members are read directly. Init runs first,
        /// so any field not copied here keeps its empty value.
        /// </summary>
        public CustomerFacts(IInteractionFacts interactionFact)
        {
            Init();
            InteractionKey = interactionFact.InteractionID;
            CallerNumber = interactionFact.ANI;
            OfferedTimeStamp = interactionFact.StartTime;
            // The keys are computed after OfferedTimeStamp is assigned, so both describe the
            // interaction's start time.
            DateKey = ElderixCreditingHelper.CalculateDateKey(OfferedTimeStamp);
            TimeKey = ElderixCreditingHelper.CalculateTimeKey(OfferedTimeStamp);
        }
        /// <summary>
        /// Events are not processed here; they are already recorded via the queue and device facts.
        /// </summary>
        /// <param name="dralelioEvt"> IDralelioRawReportingEvent dralelioEvt </param>
        public virtual void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {

        }
        /// <summary>
        /// Uses DateTime.MinValue, the same value Init treats as "not set", to clear both end
        /// timestamps.
        /// </summary>
        public virtual void ResetCompletedHangUpTime()
        {
            CompletedTimeStamp = DateTime.MinValue;
            HangUpTimeStamp = DateTime.MinValue;
        }
        /// <summary>
        /// Sets strings to empty, counts to zero and timestamps to DateTime.MinValue. The
        /// constructor relies on this as the baseline before copying the interaction values.
        /// </summary>
        protected void Init()
        {
            GlobalCallID = string.Empty;
            OtherPartyDN = string.Empty;
            InteractionKey = Guid.Empty;
            CallerNumber = string.Empty;
            IsInternal = false;
            // Nothing in this class changes the hold values, so they stay zero unless a subclass
            // sets them.
            HoldDuration = 0;
            HoldCount = 0;
            OfferedTimeStamp = DateTime.MinValue;
            AnsweredTimeStamp = DateTime.MinValue;
            CompletedTimeStamp = DateTime.MinValue;
            HangUpTimeStamp = DateTime.MinValue;
            DateKey = 0;
            TimeKey = 0;

        }
        #region ICustomerFacts Members
        /// <summary>
        /// Like the other properties here, it has a protected setter and keeps its Init value
        /// unless a subclass assigns it.
        /// </summary>
        public string OtherPartyDN
        {
            get;
            protected set;
        }
        public string GlobalCallID
        {
            get;
            protected set;
        }

        public Guid InteractionKey
        {
            get;
            protected set;
        }

        public string CallerNumber
        {
            get;
            protected set;
        }

        public bool IsInternal
        {
            get;
            protected set;
        }

        public int HoldDuration
        {
            get;
            protected set;
        }

        public int HoldCount
        {
            get;
            protected set;
        }

        public DateTime OfferedTimeStamp
        {
            get;
            protected set;
        }

        public DateTime AnsweredTimeStamp
        {
            get;
            protected set;
        }

        public DateTime CompletedTimeStamp
        {
            get;
            protected set;
        }

        public DateTime HangUpTimeStamp
        {
            get;
            protected set;
        }

        public int DateKey
        {
            get;
            protected set;
        }

        public int TimeKey
        {
            get;
            protected set;
        }

        #endregion
    }
}

/*
 * Builds one interaction summary from raw events passed to DispatchDraleLioEvent one at a time.
 * Each event can widen the StartTime/EndTime span. ANI, CallerID and DNIS are filled from the
 * earliest events that supply them and are then kept. The constructor runs Init and only
 * afterwards assigns a fresh InteractionID, because Init resets it to Guid.Empty.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    using System;
    using global::Elderix.DraleLio.Reporting;

    using jaltaRen.CallControl.Events;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;

    public class InteractionFacts : IInteractionFacts
    {
        // The table StatisticWriterStream writes these facts to.
        public const string SchemaName = "InteractionFacts";
        public InteractionFacts()
        {
            Init();
            InteractionID = Guid.NewGuid();
        }

        public virtual void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                //Start time is set to first
                //occurring event and end
                //time is set to last, the
                //dralelioEvt parring ensures
                //orderly events.
                if (StartTime == DateTime.MinValue || StartTime > dralelioEvt.EventTime)
                {
                    StartTime = dralelioEvt.EventTime;
                }
                if (EndTime == DateTime.MinValue ||
                    (EndTime < dralelioEvt.EventTime &&
                    dralelioEvt.Type != EventType.Abandoned &&
                    dralelioEvt.Type != EventType.CallOriginatedEvent))
                {
                    // EndTime moves only to a later event that is neither Abandoned nor
                    // CallOriginatedEvent, and never to an event with cause 0x278. The cause check
                    // also applies to the very first event, so EndTime stays MinValue if that
                    // event carries this cause.
                    if (dralelioEvt.Cause != (global::Elderix.DraleLio.Reporting.EventCause)0x278)
                    {
                        EndTime = dralelioEvt.EventTime;
                    }
                }

                //Calling Information is set with most
                //relevant information, ANI should
                //always be the calling debice, if not
                //then there was an error in the stream
                //or the call is internal
                if (CollectionUtil.IsNullOrEmpty(ANI) &&
                    CollectionUtil.IsNullOrEmpty(CallerID))
                {
                    // This branch runs only while ANI and CallerID are both still empty, so the
                    // first event that fills them decides their values. A MakeCall event makes the
                    // monitored device the ANI.
                    if (dralelioEvt.Type == EventType.MakeCall)
                    {
                        ANI = dralelioEvt.MonitoredDN;
                    }
                    else
                    {
                        // For EC_USER_USER, the monitored device becomes both ANI and CallerID,
                        // and the event's caller number becomes DNIS. This also stops the
                        // DigitsDialed fallback below.
                        if (dralelioEvt.Cause == global::Elderix.DraleLio.Reporting.EventCause.EC_USER_USER)
                        {
                            ANI = dralelioEvt.MonitoredDN;
                            DNIS = dralelioEvt.CallerNumber;
                            CallerID = ANI;
                        }
                        else
                        {
                            // Any other event takes its caller number as ANI: caller number "300"
                            // gives ANI "300". The next check then sets CallerID to this same
                            // event's CallerName, because ANI now equals its CallerNumber.
                            ANI = dralelioEvt.CallerNumber;
                        }
                    }
                }
                if (CollectionUtil.IsNullOrEmpty(CallerID) && ANI == dralelioEvt.CallerNumber)
                {
                    CallerID = dralelioEvt.CallerName;
                }
                // DNIS falls back to DigitsDialed on each event until some event gives a non-empty
                // value.
                if (CollectionUtil.IsNullOrEmpty(DNIS))
                {
                    DNIS = dralelioEvt.DigitsDialed;
                }
            }
            catch (Exception err)
            {
                // A failing event is logged and skipped, and any fields it had already updated
                // keep their new values.
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("InteractionFacts.DispatchDraleLioEvent {0}", err.ToString()));
            }
        }

        protected void Init()
        {
            InteractionID = Guid.Empty;
            StartTime = DateTime.MinValue;
            EndTime = DateTime.MinValue;
            DNIS = string.Empty;
            ANI = string.Empty;
            CallerID = string.Empty;
            CallOriginatedInternal = false;
        }

        public Guid InteractionID { get; protected set; }
        public DateTime StartTime { get; protected set; }
        public DateTime EndTime { get; protected set; }
        public string DNIS { get; protected set; }
        public string ANI { get; protected set; }
        public string CallerID { get; protected set; }
        /// <summary>
        /// Publicly settable; DispatchDraleLioEvent never changes it, and Init sets it to false.
        /// </summary>
        public bool CallOriginatedInternal { get; set; }
    }
}

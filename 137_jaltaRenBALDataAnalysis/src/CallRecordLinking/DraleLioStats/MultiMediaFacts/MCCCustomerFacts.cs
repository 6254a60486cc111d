/*
 * Turns raw reporting events into one customer's timeline on a multimedia call: the offered,
 * answered and completed time stamps, a hold count and the total hold seconds.
 * DispatchDraleLioEvent switches on the event type. Queue, held, retrieved, answer and release
 * events go to StartHold and RemoveHold, which share mStartHold as the marker of an open hold.
 * Only one hold can be open at a time, so a queue event followed by a held event before any
 * retrieve counts as one hold. Exceptions are logged and not rethrown.
 */
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Reactive;
using System.Reactive.Subjects;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts
{
    public class MCCCustomerFacts : CustomerFacts
    {
        /// <summary>
        /// Start time of the open hold. DateTime.MinValue means no hold is open, and IsHolding,
        /// StartHold and RemoveHold all test against that value.
        /// </summary>
        DateTime mStartHold = DateTime.MinValue;

        public MCCCustomerFacts(IInteractionFacts interationFact)
            : base(interationFact)
        { }

        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                switch (dralelioEvt.Type)
                {
                    case CallControl.Events.EventType.EV_OFFERED:
                        // The offering party's address fills both the other-party field and the
                        // caller field.
                        OtherPartyDN = dralelioEvt.FromAddress;
                        CallerNumber = dralelioEvt.FromAddress;
                        OfferedTimeStamp = dralelioEvt.EventTime;
                        break;
                    case CallControl.Events.EventType.CallEstablishedEvent:
                        // Only the first established event sets the answered time, so later ones
                        // leave it unchanged.
                        if (AnsweredTimeStamp == DateTime.MinValue)
                            AnsweredTimeStamp = dralelioEvt.EventTime;
                        // An answer ends any hold that is still open, such as time in queue.
                        if (IsHolding())
                            RemoveHold(dralelioEvt);
                        break;
                    case CallControl.Events.EventType.EV_INQUEUE:
                        StartHold(dralelioEvt);
                        break;
                    case CallControl.Events.EventType.CallHeldEvent:
                        StartHold(dralelioEvt);
                        break;
                    case CallControl.Events.EventType.CallRetrievedEvent:
                        RemoveHold(dralelioEvt);
                        break;
                    case CallControl.Events.EventType.EV_RELEASED:
                        // A release closes any open hold at the release time, and only then stamps
                        // completion.
                        if (IsHolding())
                            RemoveHold(dralelioEvt);
                        CompletedTimeStamp = dralelioEvt.EventTime;
                        break;
                }
            }
            catch (Exception except)
            {
                // If the event is null, the switch throws and this log line puts placeholder text
                // in place of the event fields.
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCCustomerFacts.DispatchDraleLioEvent eventdn = {0} eventtype = {1} eventcause = {2} Exception = {3} ",
                    dralelioEvt != null ? dralelioEvt.MonitoredDN : "EmptyEvent", dralelioEvt != null ? dralelioEvt.Type.ToString() : "EmptyEventType", dralelioEvt != null ? dralelioEvt.Cause.ToString():"EmptyEventCause", except.ToString()));
            }
        }
        void StartHold(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // A second start while a hold is open is ignored, which keeps the earlier start
                // time and the count unchanged.
                if (mStartHold == DateTime.MinValue)
                {
                    HoldCount++;
                    mStartHold = dralelioEvt.EventTime;
                }
            }
            catch (Exception except)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCCustomerFacts.StartHold {0}", except.ToString()));
            }

        }
        private bool IsHolding()
        {
            return (mStartHold != DateTime.MinValue);
        }

        private void RemoveHold(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                if (mStartHold != DateTime.MinValue)
                {
                    // Each hold adds its truncated whole seconds, so a hold of 5.9 seconds adds 5.
                    // Clearing the marker afterwards closes the hold.
                    HoldDuration = HoldDuration + (int)(dralelioEvt.EventTime - mStartHold).TotalSeconds;
                    mStartHold = DateTime.MinValue;
                }
            }
            catch (Exception except)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCCustomerFacts.RemoveHold {0} ", except.ToString()));
            }
        }
    }
}

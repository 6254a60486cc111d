/*
 * Builds statistics for one device's leg of a multimedia call from raw reporting events: ringing
 * and talk durations, holds, abandons, no-replies, requeues, declines, transfers in and out, and
 * after-call work time. DispatchDraleLioEvent switches on the event type and pairs events through
 * the marks mRingingTime and mEstablishedTime, which are DateTime.MinValue when unset. Holds are
 * stored in mHoldPairs keyed by ACDHoldCount, so the newest hold is always the entry at the
 * current count, and IsHolding and RemoveHold look only at that entry. Transfers are classed by
 * comparing the monitored, agent and called numbers with DeviceID, and by parsing CalledName as a
 * device type. Errors are logged and swallowed.
 */
using Elderix.DraleLio.Reporting;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts
{
    public class MCCDeviceFacts : DeviceFacts
    {
        //Hold Timer is counted off of the Held event.
        Dictionary<int, HoldEvent> mHoldPairs;

        string mQueueDN = string.Empty;

        public MCCDeviceFacts(IDralelioRawReportingEvent dralelioEvt, Guid InteractionID, Guid queueInteractionKey, string queueDN)
            : base(dralelioEvt, InteractionID, queueInteractionKey, queueDN)
        {
            mQueueDN = queueDN;
            // The call ID joins the global call ID and DeviceID, so "C100" and "2001" give
            // "C1002001". DeviceID here is the value the base constructor set.
            mCallID = string.Format("{0}{1}", dralelioEvt.GlobalCallID, DeviceID);
        }

        public MCCDeviceFacts(string activeDN, IDralelioRawReportingEvent dralelioEvt, Guid InteractionID, Guid queueInteractionKey, string queueDN)
            : base(dralelioEvt, InteractionID, queueInteractionKey, queueDN)
        {
            // This overload takes DeviceID from activeDN and uses the bare global call ID as
            // mCallID.
            DeviceID = activeDN;
            mQueueDN = queueDN;
            mCallID = dralelioEvt.GlobalCallID;
        }

        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                switch (dralelioEvt.Type)
                {
                    case CallControl.Events.EventType.CallDivertedEvent:
                        // Only a diversion with the CAUSE_POS cause marks the leg as picked.
                        if ((int)dralelioEvt.Cause == (int)CallControl.Events.DiversionCause.CAUSE_POS)
                        {
                            Picked = 1;
                        }

                        break;

                    case CallControl.Events.EventType.EV_DISTRIBUTING:
                        OtherPartyDN = dralelioEvt.FromAddress;
                        break;

                    case CallControl.Events.EventType.EV_RINGING:
                        // Ringing sets ACDCount to 1 rather than incrementing it, so repeated
                        // ringing still counts as one offer.
                        mRingingTime = dralelioEvt.EventTime;
                        ACDCount = 1;

                        break;

                    case CallControl.Events.EventType.CallEstablishedEvent:
                        // Only the first established event while no conversation is open is
                        // handled. Later ones are ignored until a release clears the mark.
                        if (mEstablishedTime == DateTime.MinValue)
                        {
                            mEstablishedTime = dralelioEvt.EventTime;

                            //If the requeue count is greater than 0 then this is the second time the agent
                            //connected to the call, so we want to keep the complete time stamp set to min value, that
                            //way we can track the complete time from the abondoned time in CompleteConversation().
                            CompleteTimeStamp = ACDRequeueCount > 0 ? DateTime.MinValue : CompleteTimeStamp;

                            //If the event has a FromAddress attached then use that for the OtherPartyDN as
                            //it will have the CallerID name. On a TXFER back to the agent, the queueDN will have a
                            //CallerID name attached so we need to check for a blank name.
                            OtherPartyDN = !string.IsNullOrEmpty(dralelioEvt.FromAddress) ? dralelioEvt.FromAddress : dralelioEvt.QueueDN;

                            // If the call is answered without a ringing event, the offer is
                            // counted here. Otherwise the ringing seconds are added, so ringing at
                            // :10 and an answer at :18 adds 8, and the mark is then cleared.
                            if (mRingingTime == DateTime.MinValue)
                            {
                                ACDCount = 1;
                            }
                            else
                            {
                                ACDRingingTime = ACDRingingTime + (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;
                                mRingingTime = DateTime.MinValue;
                            }
                        }

                        break;

                    case CallControl.Events.EventType.CallHeldEvent:
                    case CallControl.Events.EventType.EV_INQUEUE:

                        StartHold(dralelioEvt);
                        break;

                    case CallControl.Events.EventType.CallRetrievedEvent:

                        RemoveHold(dralelioEvt);
                        break;

                    case CallControl.Events.EventType.EV_RELEASED:

                        // Any open hold is closed at the release time before the talk totals are
                        // computed.
                        if (IsHolding(dralelioEvt.GlobalCallID))
                            RemoveHold(dralelioEvt);

                        if (dralelioEvt.Class == CallControl.Events.EventClass.CallEvent)
                        {
                            // For an answered conversation that has not yet completed, this stamps
                            // completion and adds the talk seconds. Clearing the mark makes a
                            // second release fall through to the abandon test, which then reports
                            // the call as answered.
                            if (mEstablishedTime != DateTime.MinValue && CompleteTimeStamp == DateTime.MinValue)
                            {
                                CompleteTimeStamp = dralelioEvt.EventTime;
                                ACDDuration = ACDDuration + (int)(dralelioEvt.EventTime - mEstablishedTime).TotalSeconds;
                                mEstablishedTime = DateTime.MinValue;
                            }
                            else if (!WasConversationAnswered())
                            {
                                // The leg rang but was never answered, so the offer becomes an
                                // abandon. The ringing-to-release seconds go to AbandonDuration,
                                // so ringing at :00 and a release at :12 adds 12.
                                ACDCount--;
                                AbandonCount++;
                                AbandonDuration = AbandonDuration + (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;

                                CompleteTimeStamp = dralelioEvt.EventTime;
                            }
                        }
                        else if (dralelioEvt.Class == CallControl.Events.EventClass.FAILEVENT)
                        {
                            // A failure release counts as a no-reply only for TIMEOUT or
                            // TOO_MANY_DIVERSIONS, and Junk is 1 only for TOO_MANY_DIVERSIONS.
                            if ((int)dralelioEvt.Cause == (int)CallControl.Events.FailureCause.TIMEOUT || (int)dralelioEvt.Cause == (int)CallControl.Events.FailureCause.TOO_MANY_DIVERSIONS)
                            {
                                NoReply++;
                                Junk = (int)dralelioEvt.Cause == (int)CallControl.Events.FailureCause.TOO_MANY_DIVERSIONS ? 1 : 0;
                            }
                        }
                        break;

                    case CallControl.Events.EventType.Transfered:
                        if ((int)dralelioEvt.Cause == (int)CallControl.Events.TransferedCause.CAUSE_REQUEUE)
                        {
                            // An event with the requeue cause counts only when IsRequeue confirms
                            // that another monitored DN sent the call to a queue.
                            if (IsRequeue(dralelioEvt))
                            {
                                ACDRequeueCount++;
                                ACDRequeueTime = ACDRequeueTime;

                                // 4.17.2019 TT31520 When transfer back to queue happens while the agent is holding a call then we should stop counting
                                // hold time when the transfer event happens
                                // 8.20.19 TT31834 only check if we are holding after we have determined it is, in fact, a transfer.
                                // since most transfer events are not tranfers back, this check shouldn't be necessary in most cases
                                if (IsHolding(dralelioEvt.GlobalCallID))
                                {
                                    RemoveHold(dralelioEvt);
                                }
                            }
                        }
                        else if (IsTransferOut(dralelioEvt))
                        {
                            // The transfer-out fields are set to 1 rather than incremented, so
                            // they act as flags for the leg.
                            TransferOutCount = 1;
                            TransferOutResultIsTransferred = 1;

                            SetTransferOutDestination(dralelioEvt);

                        }
                        else
                        {
                            // Any transfer that has neither the requeue cause nor passes the
                            // transfer-out test is handled as a transfer in.
                            HandleTransferIn(dralelioEvt);
                        }
                        break;

                    case CallControl.Events.EventType.EV_WORK_NOT_READY:

                        WorkTimerCount = 1;
                        // Work time runs from the completion stamp to the not-ready event, so
                        // completion at :30 and not-ready at :75 gives 45. It replaces any earlier
                        // value.
                        WorkTimerDuration = (int)(dralelioEvt.EventTime - CompleteTimeStamp).TotalSeconds;
                        break;

                    case CallControl.Events.EventType.EV_CALLBACK_SCHEDULED:
                    case CallControl.Events.EventType.EV_DECLINE:
                        // Scheduling a callback and declining both count as requeues, and declines
                        // are also counted on their own.
                        ACDRequeueCount++;

                        if (dralelioEvt.Type == CallControl.Events.EventType.EV_DECLINE)
                            ACDDeclineCount++;

                        ACDCount--;

                        // ACDCount is clamped at zero, so a decrement with no counted offer cannot
                        // leave it negative.
                        if (ACDCount < 0)
                            ACDCount = 0;

                        // ACDRequeueTime gets the span from the ringing mark to this event only
                        // when that span is zero or more.
                        if ((int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds >= 0)
                            ACDRequeueTime = ACDRequeueTime + (int)(dralelioEvt.EventTime - mRingingTime).TotalSeconds;

                        break;
                }
            }
            catch (Exception except)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCDevicFacts.DispatchDraleLioEvent device {0} eventdn = {1} eventtype = {2} eventcause = {3} Exception = {4}", DeviceID,
                    dralelioEvt != null ? dralelioEvt.MonitoredDN : "EmptyEvent", dralelioEvt != null ? dralelioEvt.Type.ToString() : "EmptyEventType", dralelioEvt != null ? dralelioEvt.Cause.ToString() : "EmptyEventCause", except.ToString()));
            }
        }

        private bool WasConversationAnswered()
        {
            // The call counts as unanswered only when an offer was counted, no conversation
            // started and ringing began. Every other combination, including no ringing at all,
            // counts as answered.
            if (ACDCount > 0 && mEstablishedTime == DateTime.MinValue && mRingingTime != DateTime.MinValue)
            {
                return false;
            }
            return true;
        }

        void StartHold(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // The dictionary is created when the first hold starts.
                if (mHoldPairs == null)
                    mHoldPairs = new System.Collections.Generic.Dictionary<int, HoldEvent>();

                // Each start opens a new entry under the incremented count, so holds are never
                // merged. The customer hold count mirrors the device hold count.
                ACDHoldCount++;
                CustomerHoldCount = ACDHoldCount;

                HoldEvent hold = new HoldEvent { GlobalCallID = dralelioEvt.GlobalCallID, StartHold = dralelioEvt.EventTime, EndHold = DateTime.MinValue };
                mHoldPairs.Add(ACDHoldCount, hold);

                // An in-queue event counts both as a hold and as parked.
                if (dralelioEvt.Type == CallControl.Events.EventType.EV_INQUEUE)
                    Parked++;
            }

            catch (Exception hex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCDeviceFacts.StartHold device {0} Exception {1}", DeviceID, hex.ToString()));
            }
        }
        private void RemoveHold(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // Only the newest hold, at key ACDHoldCount, can be ended. HoldEvent is a class,
                // so setting EndHold updates the stored entry, and IsHolding then returns false.
                if (mHoldPairs.ContainsKey(ACDHoldCount))
                {
                    var hold = mHoldPairs[ACDHoldCount];
                    hold.EndHold = dralelioEvt.EventTime;

                    // A hold from :05 to :20 adds 15 seconds. The customer hold duration mirrors
                    // the device total.
                    ACDHoldDuration = ACDHoldDuration + (int)(hold.EndHold - hold.StartHold).TotalSeconds;
                    CustomerHoldDuration = ACDHoldDuration;
                }
            }
            catch (Exception except)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCDeviceFacts.RemoveHold device {0} exception {1}", DeviceID, except.ToString()));
            }
        }
        bool IsHolding(string globalCallId)
        {
            // Holding means the newest entry has no end time yet. The result is false when no hold
            // was ever started.
            bool isHolding = false;

            try
            {
                if(mHoldPairs == null)
                {
                    return isHolding;
                }

                if (mHoldPairs.Count > 0)
                {
                    if (mHoldPairs.ContainsKey(ACDHoldCount))
                    {
                        if (mHoldPairs[ACDHoldCount].EndHold == DateTime.MinValue)
                        {
                            isHolding = true;
                        }
                    }
                }
            }
            catch (Exception hex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCDeviceFacts.IsHolding {0}", hex.ToString()));
            }
            return isHolding;
        }
        void SetTransferOutDestination(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                int destinationType = -1;
                // CalledName carries the destination type as a number. If parsing fails, TryParse
                // sets destinationType to 0, overwriting the -1 start value.
                Int32.TryParse(dralelioEvt.CalledName, out destinationType);

                if (destinationType == (int)DeviceTypes.Device)
                    TransferOutToDevice = dralelioEvt.CalledNumber;
                else if (destinationType == (int)DeviceTypes.Queue)
                    TransferOutToQueue = dralelioEvt.CalledNumber;
            }
            catch(Exception hex)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCDeviceFacts.SetTransferOutDestination {0}", hex.ToString()));
            }
        }

        bool IsTransferOut(IDralelioRawReportingEvent dralelioEvt)
        {
            bool isTransferOut = false;

            // A transfer out is reported on this device, with this device as the agent, to a
            // different called number.
            if (dralelioEvt.MonitoredDN == DeviceID && dralelioEvt.AgentDN == DeviceID && dralelioEvt.CalledNumber != DeviceID)
                isTransferOut = true;

            return isTransferOut;
        }

        void HandleTransferIn(IDralelioRawReportingEvent dralelioEvt)
        {
            // A transfer in records the monitored DN and the queue DN as its source and marks it
            // complete.
            TransferInCount = 1;
            TransferInFromDevice = dralelioEvt.MonitoredDN;
            TransferInFromQueue = dralelioEvt.QueueDN;
            TransferInWasComplete = 1;
        }

        bool IsRequeue(IDralelioRawReportingEvent dralelioEvt)
        {
            bool isRequeue = false;

            // A requeue is reported by another monitored DN that is also the called number, and
            // its CalledName must parse as the queue type.
            if (dralelioEvt.MonitoredDN != DeviceID && dralelioEvt.MonitoredDN == dralelioEvt.CalledNumber && IsCalledQueue(dralelioEvt))            
                isRequeue = true;
            
            return isRequeue;
        }

        //If a call is transfered to a queue that is not returned to the original agent we then get
        //a requeue event for the call and then a ringing, etc. So we need to make sure the requeued
        //number is a Queue ID so that we do not get a double count of rings.
        bool IsCalledQueue(IDralelioRawReportingEvent dralelioEvt)
        {
            bool isCalledQueue = false;
            // The default type is used only when CalledName is empty. A name that does not parse
            // yields 0 from TryParse.
            int destinationType = 31;

            if (!string.IsNullOrEmpty(dralelioEvt.CalledName))
            {
                Int32.TryParse(dralelioEvt.CalledName, out destinationType);

                if (destinationType == (int)jaltaRen.BAL.DeviceTypes.Queue)
                    isCalledQueue = true;
            }

            return isCalledQueue;
        }
    }

    /// <summary>
    /// One hold span, keyed in mHoldPairs by hold number. EndHold stays DateTime.MinValue while the
    /// hold is open.
    /// </summary>
    public class HoldEvent
    {
        public string GlobalCallID { get; set; }
        public DateTime StartHold { get; set; }
        public DateTime EndHold { get; set; }

        public HoldEvent()
        {
        }
    }
}

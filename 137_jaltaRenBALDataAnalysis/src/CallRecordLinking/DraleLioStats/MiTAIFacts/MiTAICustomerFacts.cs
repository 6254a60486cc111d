/*
 * Builds customer-side timing and hold statistics for one interaction from raw telephony reporting
 * events. DispatchDraleLioEvent feeds each event to a private handler chosen by event type. The
 * handlers update inherited facts such as AnsweredTimeStamp, HangUpTimeStamp, CompletedTimeStamp,
 * OtherPartyDN, HoldCount and HoldDuration, and they share private state: the open hold start, the
 * holding device, consultation, transfer and conference call IDs, and the last retrieved party.
 * StartHold opens hold intervals, and RemoveHold or CalculateHoldFactsOnTransOrConf closes them,
 * with DateTime.MinValue meaning "unset" throughout. Once the customer-dropped flag is set, later
 * dispatched events are ignored, so the order of events decides the result.
 */
using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{
    public class MiTAICustomerFacts : CustomerFacts
    {
        /// <summary>
        /// Passed to IsCallerInternal when the handlers decide whether the caller is internal.
        /// </summary>
        private DeviceMgr mDeviceMgr;
        /// <summary>
        /// Set when an originated event shows a consultation call off this call; the origination
        /// time can also become the start of a hold.
        /// </summary>
        private DateTime mConsCallOriginatedTime = DateTime.MinValue;
        private DateTime mConsCallEstablishedTime = DateTime.MinValue;

        /// <summary>
        /// Start of the currently open hold interval; DateTime.MinValue means no hold is open,
        /// which is what IsCustomerOnHold reports.
        /// </summary>
        private DateTime mHoldTime = DateTime.MinValue;

        /// <summary>
        /// Set by a consultation call placed toward the caller or by an established event with
        /// ECOutsideTransferedOut. While true, a transfer does not close the hold, and a cause 245
        /// drop with a known holding device counts the customer as dropped.
        /// </summary>
        private bool mIsBlindTransfer = false;
        private string mConsCallGlobalCallID;
        /// <summary>
        /// Monitored device that put the caller on hold; later transfer, established and retrieve
        /// events are compared with it to decide whether they close that hold.
        /// </summary>
        private string mHoldingDevice = string.Empty;
        /// <summary>
        /// Once true, DispatchDraleLioEvent returns at once for every further event, which freezes
        /// the recorded facts.
        /// </summary>
        private bool mCustomerDroppedOut = false;
        private MiTAIConferenceMgr mMiTAIConferenceMgr;
        /// <summary>
        /// Global call ID after a transfer. It is matched like GlobalCallID for consultation,
        /// abandon and transfer events, so the call is still followed through a chain of transfers.
        /// </summary>
        private string mTransferredCallGlobalCallID;
        /// <summary>
        /// Party connected to the caller at its last retrieve, or set by RemoveHold on received
        /// cause 201. Clear events use it to pick the other party and to tell whether the agent
        /// changed.
        /// </summary>
        private string mLastRetrievedParty = string.Empty;
        /// <summary>
        /// Called number of the caller's consultation call; a later cause 245 drop can make it the
        /// other party.
        /// </summary>
        private string mConsultedParty = string.Empty;
        /// <summary>
        /// Taken from a conference completion. Originations whose primary call ID matches it open a
        /// hold, and a matching completion closes one.
        /// </summary>
        private string mConfGlobalCallID;
        /// <summary>
        /// Start of a conference hold on the caller's device, opened by ProcessConferenceHeldEvent
        /// and closed by a queued conferenced event on the caller's device.
        /// </summary>
        private DateTime mConferenceHeldEvt = DateTime.MinValue;
        /// <summary>
        /// Both flags are set only by received cause 177. ACD help that is not a barge-in takes a
        /// short path on clear events.
        /// </summary>
        private bool mIsBargeIn = false;
        private bool mIsACDHelp = false; 

        public MiTAICustomerFacts(IInteractionFacts interactionFact, MiTAIConferenceMgr ConferenceMgr, DeviceMgr deviceMgr)
            : base(interactionFact)
        {
            mDeviceMgr = deviceMgr;
            // The other party starts as the interaction's DNIS and is replaced as answer,
            // delivery, established and clear events name the connected party.
            OtherPartyDN = interactionFact.DNIS;
            mMiTAIConferenceMgr = ConferenceMgr;
        }

        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {

            if (mCustomerDroppedOut) return;
            try
            {
               
                // Event types not listed here change nothing.
                switch (dralelioEvt.Type)
                {
                    case EventType.CallAnswered:
                        ProcessCallAnswered(dralelioEvt);
                        break;

                    case EventType.CallClearedEvent:
                        ProcessCallClearedEvent(dralelioEvt);
                        break;

                    case EventType.CallConferencedEvent:
                        ProcessCallConferencedEvent(dralelioEvt);
                        break;

                    case EventType.CallDeliveredEvent:
                        ProcessCallDeliveredEvent(dralelioEvt);
                        break;

                    case EventType.CallDisconnected:
                        ProcessCallDisconnected(dralelioEvt);
                        break;

                    case EventType.CallEstablishedEvent:
                        ProcessCallEstablishedEvent(dralelioEvt);
                        break;

                    case EventType.CallHeldEvent:
                        ProcessCallHeldEvent(dralelioEvt);
                        break;

                    case EventType.CallIsWaiting:
                        ProcessCallIsWaiting(dralelioEvt);
                        break;

                    case EventType.CallOriginatedEvent:
                        ProcessCallOriginatedEvent(dralelioEvt);
                        break;

                    case EventType.CallReceivedEvent:
                        ProcessCallReceivedEvent(dralelioEvt);
                        break;

                    case EventType.CallRetrievedEvent:
                        ProcessCallRetrievedEvent(dralelioEvt);
                        break;

                    case EventType.CallTransferredEvent:
                        ProcessCallTransferredEvent(dralelioEvt);
                        break;

                    case EventType.CallWaitingPartyDisconnected:
                        ProcessCallWaitingPartyDisconnected(dralelioEvt);
                        break;

                    case EventType.ConferenceHeldEvent:
                        ProcessConferenceHeldEvent(dralelioEvt);
                        break;

                    case EventType.DeviceDroppedEvent:
                        ProcessDeviceDroppedEvent(dralelioEvt);
                        break;

                    case EventType.PathCallAbandoned:
                        ProcessPathCallAbandoned(dralelioEvt);
                        break;

                    case EventType.PathRequeueRequestEvent:
                        ProcessPathRequeueRequestEvent(dralelioEvt);
                        break;

                    case EventType.RemotePartyUpdated:
                        ProcessRemotePartyUpdateEvent(dralelioEvt);
                        break;
                }
            }
            catch (Exception exception)
            {
                // Handler exceptions are logged and swallowed, so a bad event keeps the facts
                // gathered so far and does not stop later events.
                Logger.Log(exception);
            }

        }

        /// <summary>
        /// Only the first answer time and the first call ID are kept, but any non-empty GroupMember
        /// replaces the other party.
        /// </summary>
        private void ProcessCallAnswered(IDralelioRawReportingEvent dralelioEvt)
        {
            if (AnsweredTimeStamp == DateTime.MinValue)
            {
                AnsweredTimeStamp = dralelioEvt.EventTime;
            }
            if (string.IsNullOrEmpty(GlobalCallID))
            {
                GlobalCallID = dralelioEvt.GlobalCallID;
            }
            if (!string.IsNullOrEmpty(dralelioEvt.GroupMember))
            {
                OtherPartyDN = dralelioEvt.GroupMember;
            }
        }

        private void ProcessCallClearedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            bool isNewAgent = false;
            
            // ACD help that is not a barge-in only stamps completion, plus hang-up on a two-party
            // clear, and skips the agent logic below.
            if (mIsACDHelp && !mIsBargeIn)
            {
                if (dralelioEvt.Cause == EventCause.ECTwoPartyClear)
                    HangUpTimeStamp = dralelioEvt.EventTime;

                CompletedTimeStamp = dralelioEvt.EventTime;

                return;
            }
            
            if (!mCustomerDroppedOut)
            {
                // While the caller is one of more than two conference participants, a clear
                // removes someone else, so nothing is recorded.
                if (mMiTAIConferenceMgr.ConfParticipantCount > 2 && mMiTAIConferenceMgr.ConfParticipantsList.Contains(this.CallerNumber))
                    return;

                //handle otherparty retrieval scenario with cause other
                if ((CallerNumber != dralelioEvt.MonitoredDN) && mMiTAIConferenceMgr.ConfParticipantCount == 0)
                {
                    // The party last retrieved by the caller wins over the monitored device. For
                    // example, OtherPartyDN 2001 with last retrieved 2002 sets isNewAgent and
                    // makes 2002 the other party.
                    if (!string.IsNullOrEmpty(mLastRetrievedParty))
                    {
                        if (mLastRetrievedParty != OtherPartyDN)
                            isNewAgent = true;
                        
                        OtherPartyDN = mLastRetrievedParty;
                    }
                    else
                    {
                        if (dralelioEvt.MonitoredDN != OtherPartyDN)
                            isNewAgent = true;

                        OtherPartyDN = dralelioEvt.MonitoredDN;
                    }
                }
               if (dralelioEvt.Cause == EventCause.ECOtherCleared && CallerNumber != dralelioEvt.MonitoredDN)
               {
                   // Hang-up is set only the first time, or moved later when a different agent is
                   // now the other party.
                   if (HangUpTimeStamp == DateTime.MinValue || (isNewAgent && HangUpTimeStamp < dralelioEvt.EventTime))
                   {
                       HangUpTimeStamp = dralelioEvt.EventTime;
                       CompletedTimeStamp = dralelioEvt.EventTime;
                   }
               }
               if (dralelioEvt.Cause == EventCause.ECTwoPartyClear)
               {
                    // A two-party clear first erases the hang-up time; it is set again further
                    // down only when the caller's own device cleared.
                    HangUpTimeStamp = DateTime.MinValue;
                    // Completion moves when the last two conference participants are this device
                    // and the caller, when no completion is recorded yet, or when the agent
                    // changed.
                    if ((mMiTAIConferenceMgr.ConfParticipantCount == 2 && 
                        mMiTAIConferenceMgr.ConfParticipantsList.Contains(dralelioEvt.MonitoredDN) &&
                        mMiTAIConferenceMgr.ConfParticipantsList.Contains(CallerNumber)) || CompletedTimeStamp == DateTime.MinValue || isNewAgent)
                    {
                       CompletedTimeStamp = dralelioEvt.EventTime;
                    }
               }
               if (CallerNumber == dralelioEvt.MonitoredDN)
               {
                    // The caller's own device clearing always sets completion to this event's
                    // time.
                    CompletedTimeStamp = dralelioEvt.EventTime;
                    if(dralelioEvt.Cause == EventCause.ECTwoPartyClear)
                    {
                        HangUpTimeStamp = dralelioEvt.EventTime;
                        if (!string.IsNullOrEmpty(mLastRetrievedParty))
                        {
                            // If the other party is already the last retrieved party, the customer
                            // counts as dropped, and further events are ignored.
                            if (OtherPartyDN == mLastRetrievedParty)
                            {
                                mCustomerDroppedOut = true;
                            }
                            OtherPartyDN = mLastRetrievedParty;
                        }
                    }
               }
            }
        }

        private void ProcessCallConferencedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Only queued-state conferenced events are counted.
            if (dralelioEvt.State == EventState.QueuedState && dralelioEvt.Type == EventType.CallConferencedEvent)
            {
                if (dralelioEvt.Cause == EventCause.ECConferenceCompletion)
                {
                    mConfGlobalCallID = dralelioEvt.GlobalCallID;
                }
                if (mConferenceHeldEvt != DateTime.MinValue && CallerNumber == dralelioEvt.MonitoredDN)
                {
                    // Closes a conference hold on the caller's device. Held at 10:00:00 and
                    // conferenced at 10:00:45 adds 45 seconds, and both hold markers are reset.
                    HoldDuration += (int)(dralelioEvt.EventTime - mConferenceHeldEvt).TotalSeconds;
                    mHoldTime = mConferenceHeldEvt = DateTime.MinValue;
                    return;
                }
                // Otherwise a conference completion matching mConfGlobalCallID may close an
                // ordinary open hold.
                CalculateHoldFactsOnTransOrConf(dralelioEvt);
            }
        }

        private void ProcessCallDeliveredEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // An auto-answer delivery is used as the answer time when none is set yet, and the
            // event is handled no further.
            if (AnsweredTimeStamp == DateTime.MinValue && dralelioEvt.Cause == EventCause.ECAutoAnswer)
            {
                AnsweredTimeStamp = dralelioEvt.EventTime;
                return;
            }

            if (!mIsACDHelp)
            {
                SetIsInternal(dralelioEvt);

                // When the caller's device delivers its own consultation call, the called number
                // is kept as the consulted party.
                if (CallerNumber == dralelioEvt.MonitoredDN && mConsCallGlobalCallID == dralelioEvt.GlobalCallID)
                {
                    mConsultedParty = dralelioEvt.CalledNumber;
                }

                // The called number only fills an empty other party and never replaces one.
                if (string.IsNullOrEmpty(OtherPartyDN) && !string.IsNullOrEmpty(dralelioEvt.CalledNumber))
                {
                    OtherPartyDN = dralelioEvt.CalledNumber;
                }
            }
        }

        private void ProcessCallDisconnected(IDralelioRawReportingEvent dralelioEvt)
        {
            // Completion and hang-up only move forward: a disconnect earlier than the recorded
            // completion leaves both unchanged.
            if (CompletedTimeStamp == DateTime.MinValue || CompletedTimeStamp < dralelioEvt.EventTime)
            {
                CompletedTimeStamp = dralelioEvt.EventTime;
                HangUpTimeStamp = dralelioEvt.EventTime;
            }
        }

        private void ProcessCallEstablishedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Any device other than the caller that reaches established becomes the other party.
            if (CallerNumber != dralelioEvt.MonitoredDN)
            {
                OtherPartyDN = dralelioEvt.MonitoredDN;
            }
            
            // Establishing the consultation call, or the transfer/conference clear cause, means
            // the transfer was not blind.
            if (dralelioEvt.GlobalCallID == mConsCallGlobalCallID || dralelioEvt.Cause == EventCause.ECUseTransferConferenceClearFeature)
            {
                mIsBlindTransfer = false;
            }

            if (dralelioEvt.Cause == EventCause.ECOutsideTransferedOut)
            {
                mIsBlindTransfer = true;
            }

            if (AnsweredTimeStamp == DateTime.MinValue)
            {
                AnsweredTimeStamp = dralelioEvt.EventTime;
                GlobalCallID = dralelioEvt.GlobalCallID;
            }

            // When the caller is the connected number, this event's call ID becomes the tracked
            // call and follows the caller onto the new leg.
            if (CallerNumber == dralelioEvt.ConnectedNumber)
            {
                GlobalCallID = dralelioEvt.GlobalCallID;
            }

            // RemoveHold runs before the reset below, so the hold is closed at this event's time
            // either way.
            RemoveHold(dralelioEvt);
            
            if (dralelioEvt.ConnectedNumber == CallerNumber && !mCustomerDroppedOut)
            {
                // Reconnecting to the caller reopens the call and erases hang-up and completion
                // set by earlier clears.
                HangUpTimeStamp = DateTime.MinValue;
                CompletedTimeStamp = DateTime.MinValue;
            }
        }

        private void ProcessCallHeldEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            StartHold(dralelioEvt);
        }

        private void ProcessCallIsWaiting(IDralelioRawReportingEvent dralelioEvt)
        {
            // The first waiting event supplies the offered time, the caller (from WaitingDevice)
            // and the call ID; later ones only fill fields that are still empty.
            if (OfferedTimeStamp == DateTime.MinValue)
            {
                OfferedTimeStamp = dralelioEvt.EventTime;
            }

            if (string.IsNullOrEmpty(CallerNumber))
            {
                CallerNumber = dralelioEvt.WaitingDevice;
            }

            if (string.IsNullOrEmpty(GlobalCallID))
            {
                GlobalCallID = dralelioEvt.GlobalCallID;
            }
        }

        private void ProcessCallOriginatedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Each origination starts by assuming the transfer is not blind.
            mIsBlindTransfer = false;

            // A consultation call off this call placed toward the caller counts as a possible
            // blind transfer. Unless the cause is 161, it also opens a hold on the originating
            // device, timed from the origination.
            if (IsConsCall(dralelioEvt.PrimaryCallID) && dralelioEvt.OtherPartyDN == CallerNumber)
            {
                mIsBlindTransfer = true;

                mConsCallGlobalCallID = dralelioEvt.GlobalCallID;
                mConsCallOriginatedTime = dralelioEvt.EventTime;

                if (((int) dralelioEvt.Cause) != 161)
                {
                    HoldCount++;
                    mHoldingDevice = dralelioEvt.MonitoredDN;
                    mHoldTime = mConsCallOriginatedTime;
                }
            }
            else if (dralelioEvt.PrimaryCallID != string.Empty && ((mConfGlobalCallID != string.Empty && mConfGlobalCallID == dralelioEvt.PrimaryCallID) || ((int) dralelioEvt.Cause) == 150) && 
                dralelioEvt.OtherPartyDN == CallerNumber && mConferenceHeldEvt == DateTime.MinValue)
            {
                 HoldCount++;
                 mHoldTime = dralelioEvt.EventTime;
            }
            else if (IsConsCall(dralelioEvt.PrimaryCallID) && CallerNumber == dralelioEvt.MonitoredDN)
            {
                // The caller placing a consultation call records its ID and time but opens no
                // hold.
                mConsCallGlobalCallID = dralelioEvt.GlobalCallID;
                mConsCallOriginatedTime = dralelioEvt.EventTime;
            }

            // Cause 161 on the tracked call from a device other than the caller, when the other
            // party has not changed since the last retrieve, can mark the customer dropped and
            // stamp completion and hang-up.
            if (dralelioEvt.PrimaryCallID == GlobalCallID && ((int) dralelioEvt.Cause) == 161)
            {
                if (mLastRetrievedParty == OtherPartyDN || string.IsNullOrEmpty(mLastRetrievedParty))
                {
                    if (CallerNumber != dralelioEvt.MonitoredDN)
                    {
                        if ((!string.IsNullOrEmpty(dralelioEvt.OtherPartyDN) && (dralelioEvt.OtherPartyDN == CallerNumber || CallerNumber != OtherPartyDN)) || mHoldTime == DateTime.MinValue)
                        {
                            mCustomerDroppedOut = true;
                            CompletedTimeStamp = dralelioEvt.EventTime;
                            HangUpTimeStamp = dralelioEvt.EventTime;
                        }
                        else if (mHoldTime == DateTime.MinValue)
                        {
                            mHoldTime = mConsCallOriginatedTime;
                        }
                    }
                }
            }

            // With cause 158 and no caller yet, the originating monitored device becomes the
            // caller and the call is marked internal.
            if (dralelioEvt.Type == EventType.CallOriginatedEvent && ((int) dralelioEvt.Cause) == 158 && string.IsNullOrEmpty(this.CallerNumber))
            {
                this.IsInternal = true;

                this.CallerNumber = dralelioEvt.MonitoredDN;
                this.GlobalCallID = dralelioEvt.GlobalCallID;
            }
        }

        private void ProcessCallReceivedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Cause 177 marks ACD help. If no call ID is tracked yet, the call is treated as
            // internal and this event supplies the call ID and other party. A barge-in is the
            // non-internal case.
            if (((int) dralelioEvt.Cause) == 177)
            {
                mIsACDHelp = true;

                if (string.IsNullOrEmpty(GlobalCallID))
                {
                    IsInternal = true;

                    GlobalCallID = dralelioEvt.GlobalCallID;

                    OtherPartyDN = dralelioEvt.CallerNumber;
                }

                if (IsInternal)
                {
                    mIsBargeIn = false;
                }
                else
                {
                    mIsBargeIn = true;
                }
                
                return;
            }
            // RemoveHold runs before the call ID is replaced, and the replacement happens on every
            // received event other than cause 177.
            SetIsInternal(dralelioEvt);
            RemoveHold(dralelioEvt);
            GlobalCallID = dralelioEvt.GlobalCallID;
        }

        private void ProcessCallRetrievedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // For cause 226, StartHold may either close or open a hold, depending on whether the
            // caller is the connected party; other causes only try to close one.
            if (((int) dralelioEvt.Cause) == 226)
            {
                StartHold(dralelioEvt);
            }
            else
            {
                RemoveHold(dralelioEvt);
            }
            // Only retrieves on the caller's own device update the last retrieved party.
            if (CallerNumber == dralelioEvt.MonitoredDN)
            {
                mLastRetrievedParty = dralelioEvt.ConnectedNumber;
            }
            GlobalCallID = dralelioEvt.GlobalCallID;
        }

        private void ProcessCallTransferredEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // A consultation hold is closed here only for a non-blind transfer coming from the
            // device that did the holding.
            if (!mIsBlindTransfer && mHoldingDevice == dralelioEvt.MonitoredDN)
            {
                CalculateHoldFactsOnTransOrConf(dralelioEvt);
            }

            if (dralelioEvt.MonitoredDN == CallerNumber)
            {
                // A transfer reported on the caller's device ends the customer's part and freezes
                // the facts.
                CompletedTimeStamp = dralelioEvt.EventTime;
                HangUpTimeStamp = dralelioEvt.EventTime;
                mCustomerDroppedOut = true;
            }
            if (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
            {
                // Chains transfer IDs: for a transfer A to B and then B to C, the second event's
                // primary ID matches the stored transferred ID, so C's ID becomes the new one.
                if (dralelioEvt.PrimaryCallID == GlobalCallID || dralelioEvt.PrimaryCallID == mTransferredCallGlobalCallID)
                {
                    mTransferredCallGlobalCallID = dralelioEvt.GlobalCallID;
                }
            }
            
            RemoveHold(dralelioEvt);
        }

        private void ProcessCallWaitingPartyDisconnected(IDralelioRawReportingEvent dralelioEvt)
        {
            // Overwrites completion and hang-up with no check against earlier values.
            CompletedTimeStamp = dralelioEvt.EventTime;
            HangUpTimeStamp = dralelioEvt.EventTime;
        }

        private void ProcessConferenceHeldEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Opens at most one conference hold at a time, and only for the caller's device.
            if (CallerNumber == dralelioEvt.MonitoredDN && mConferenceHeldEvt == DateTime.MinValue)
            {
                HoldCount++;
                mConferenceHeldEvt = dralelioEvt.EventTime;
            }
        }


        private void ProcessDeviceDroppedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // A failed-state drop ends the customer's part at once, with both timestamps.
            if (dralelioEvt.State == EventState.FailedState)
            {
                mCustomerDroppedOut = true;
                HangUpTimeStamp = dralelioEvt.EventTime;
                CompletedTimeStamp = dralelioEvt.EventTime;
            }


            else if (dralelioEvt.DroppedDevice == CallerNumber && dralelioEvt.MonitoredDN != dralelioEvt.DroppedDevice && dralelioEvt.State == EventState.QueuedState)
            {
                mCustomerDroppedOut = true;
                HangUpTimeStamp = dralelioEvt.EventTime;
            }
            else if (((int) dralelioEvt.Cause) == 245)
            {
                // With a known holding device, cause 245 drops the customer if the caller itself
                // held, the transfer was blind, or a hold is still open.
                if (!string.IsNullOrEmpty(mHoldingDevice))
                {
                    if (mHoldingDevice == CallerNumber || mIsBlindTransfer)
                    {
                        mCustomerDroppedOut = true;
                        HangUpTimeStamp = dralelioEvt.EventTime;
                    }
                    else if (mHoldTime!=DateTime.MinValue)
                    {
                        mCustomerDroppedOut = true;
                        HangUpTimeStamp = dralelioEvt.EventTime;
                    }
                }
                else if (IsInternal)
                {
                    // Internal calls with no holding device drop only when the caller's own device
                    // reports the caller dropping.
                    if (dralelioEvt.MonitoredDN == CallerNumber && dralelioEvt.DroppedDevice == CallerNumber)
                    {
                        mCustomerDroppedOut = true;
                        CompletedTimeStamp = dralelioEvt.EventTime;
                        HangUpTimeStamp = dralelioEvt.EventTime;
                    }
                }
                else
                {
                    mCustomerDroppedOut = true;
                    HangUpTimeStamp = dralelioEvt.EventTime;
                }
                // When the caller's device drops someone other than the consulted party, the
                // consulted party becomes the other party.
                if (!string.IsNullOrEmpty(mConsultedParty) && CallerNumber == dralelioEvt.MonitoredDN && !string.IsNullOrEmpty(dralelioEvt.DroppedDevice) && dralelioEvt.DroppedDevice != mConsultedParty)
                {
                    OtherPartyDN = mConsultedParty;
                }
            }
            else if (((int) dralelioEvt.Cause) == 241 && dralelioEvt.DroppedDevice != CallerNumber && 
                dralelioEvt.State == EventState.QueuedState && CallerNumber != dralelioEvt.MonitoredDN)
            {
                // Cause 241: a queued drop of another device, reported by a device other than the
                // caller, makes the reporting device the other party.
                OtherPartyDN = dralelioEvt.MonitoredDN;
            }
            if (mCustomerDroppedOut)
            {
                // Every branch above that sets the dropped flag also gets completion stamped here.
                CompletedTimeStamp = dralelioEvt.EventTime;
            }
            // RemoveHold runs last, even after a drop, so a qualifying drop closes an open hold at
            // this event's time.
            RemoveHold(dralelioEvt);

        }

        private void ProcessPathCallAbandoned(IDralelioRawReportingEvent dralelioEvt)
        {
            if (!mCustomerDroppedOut)
            {
                // Abandoning the tracked call or its transferred successor stamps completion and
                // hang-up.
                if (dralelioEvt.GlobalCallID == GlobalCallID || dralelioEvt.GlobalCallID == mTransferredCallGlobalCallID)
                {
                    CompletedTimeStamp = dralelioEvt.EventTime;
                    HangUpTimeStamp = dralelioEvt.EventTime;
                }
            }
        }

        private void ProcessPathRequeueRequestEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // A requeue of the same caller reopens the call by erasing hang-up and completion.
            if (dralelioEvt.CallerNumber == CallerNumber)
            {
                CompletedTimeStamp = DateTime.MinValue;
                HangUpTimeStamp = DateTime.MinValue;
            }
        }

        void ProcessRemotePartyUpdateEvent(IDralelioRawReportingEvent dralelioEvt)
        {
           
           // While a conference is active, a caller missing from its participant list counts as
           // having left.
           if (mMiTAIConferenceMgr.ConfParticipantCount > 0 && !mMiTAIConferenceMgr.ConfParticipantsList.Contains(CallerNumber))
           {
               mCustomerDroppedOut = true;
               HangUpTimeStamp = dralelioEvt.EventTime;
               CompletedTimeStamp = dralelioEvt.EventTime;
           }
        }

        public bool IsCustomerOnHold()
        {
            return (mHoldTime != DateTime.MinValue);
        }

        /// <summary>
        /// Takes the caller number from an IVR port event; a changed caller is marked external.
        /// </summary>
        public void UpdateANIFromIVRPort(DralelioRawReportingEvent dralelioEvt)
        {
            if (dralelioEvt.CallerNumber != CallerNumber)
            {
                CallerNumber = dralelioEvt.CallerNumber;
                IsInternal = false;
            }
        }

        private void SetIsInternal(IDralelioRawReportingEvent dralelioEvt)
        {
            // Internal status is sticky here: once true, it is never evaluated again.
            if (this.IsInternal)
                return;

            // IsCallerInternal is consulted only for deliveries without a primary call ID and for
            // received events.
            if (string.IsNullOrEmpty(dralelioEvt.PrimaryCallID) && dralelioEvt.Type == EventType.CallDeliveredEvent)
            {
                this.IsInternal = ElderixCreditingHelper.IsCallerInternal(dralelioEvt.NodeID, CallerNumber, mDeviceMgr);
            }
            else if ((dralelioEvt.Type == EventType.CallReceivedEvent))
            {
                this.IsInternal = ElderixCreditingHelper.IsCallerInternal(dralelioEvt.NodeID, CallerNumber, mDeviceMgr);
            }
        }

        private void CalculateHoldFactsOnTransOrConf(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                // A transfer touching the tracked or transferred call through any of its three IDs
                // closes the open hold. Seconds are truncated, so 12.9 s adds 12.
                if (mHoldTime != DateTime.MinValue && dralelioEvt.Type == EventType.CallTransferredEvent)
                {
                    if (dralelioEvt.GlobalCallID == GlobalCallID || dralelioEvt.PrimaryCallID == GlobalCallID ||
                       dralelioEvt.SecondaryCallID == GlobalCallID || dralelioEvt.GlobalCallID == mTransferredCallGlobalCallID ||
                       dralelioEvt.PrimaryCallID == mTransferredCallGlobalCallID || dralelioEvt.SecondaryCallID == mTransferredCallGlobalCallID)
                    {
                        HoldDuration += (int)(dralelioEvt.EventTime - mHoldTime).TotalSeconds;

                        mHoldTime = DateTime.MinValue;
                    }
                }

                // A conference completion on the stored conference call also closes the open hold.
                if (mHoldTime != DateTime.MinValue && dralelioEvt.GlobalCallID == mConfGlobalCallID &&
                    dralelioEvt.Cause == EventCause.ECConferenceCompletion)
                {
                    HoldDuration += (int)(dralelioEvt.EventTime - mHoldTime).TotalSeconds;

                    mHoldTime = DateTime.MinValue;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(Ex);
            }
        }

        private bool IsConsCall(string primCallID)
        {
            try
            {
                // Empty or null IDs never match, so they never count as a consultation call.
                if (!string.IsNullOrEmpty(primCallID))
                {
                    if (primCallID == GlobalCallID || primCallID == mTransferredCallGlobalCallID)
                        return true;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(Ex);
            }
            return false;
        }

        private void StartHold(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                if (dralelioEvt.Type == EventType.CallHeldEvent)
                {
                    // Held cause 142 or 593 involving the caller, as other party or as monitored
                    // device, opens a hold. HoldCount counts hold starts, not closes.
                    if ((((int) dralelioEvt.Cause) == 142 || ((int) dralelioEvt.Cause) == 593) && ((dralelioEvt.OtherPartyDN == CallerNumber) || (dralelioEvt.MonitoredDN == CallerNumber)))
                    {
                        HoldCount++;

                        mHoldTime = dralelioEvt.EventTime;
                        mHoldingDevice = dralelioEvt.MonitoredDN;
                    }
                }
                else if (dralelioEvt.Type == EventType.CallRetrievedEvent && ((int) dralelioEvt.Cause) == 226)
                {
                    // A cause 226 retrieve closes the hold when the caller is connected; otherwise
                    // it opens a new hold unless IsInternalCustomerHolding returns false.
                    if (isCallerNumberInEstablishedState(dralelioEvt))
                    {
                        if (mHoldTime != DateTime.MinValue)
                            HoldDuration += (int)(dralelioEvt.EventTime - mHoldTime).TotalSeconds;
                        mHoldTime = DateTime.MinValue;
                    }
                    else if (IsInternalCustomerHolding(dralelioEvt))
                    {
                        HoldCount++;
                        mHoldTime = dralelioEvt.EventTime;
                    }
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(Ex);
            }
        }

        private void RemoveHold(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {   
                bool IsHoldCompensationDone = false;

                // Returns early when no hold is open, or none was counted, and the event is not
                // from the caller's device.
                if ((HoldCount == 0 || mHoldTime == DateTime.MinValue) && (CallerNumber != dralelioEvt.MonitoredDN))
                    return;
                
                switch (dralelioEvt.Type)
                {
                    case EventType.CallReceivedEvent:
                        if ((((int) dralelioEvt.Cause) == 201) || ((int) dralelioEvt.Cause) == 217)
                        {
                            if (dralelioEvt.CallerNumber == CallerNumber)
                                IsHoldCompensationDone = true;
                        }
                        // Received cause 201 from a different caller names the new other party and
                        // also records it as last retrieved.
                        if ((((int) dralelioEvt.Cause) == 201) && dralelioEvt.CallerNumber != CallerNumber)
                        {
                            OtherPartyDN = dralelioEvt.CallerNumber;
                            mLastRetrievedParty = OtherPartyDN;
                        }
                        break;

                    case EventType.CallRetrievedEvent:
                        if ((((int) dralelioEvt.Cause) == 234 || ((int) dralelioEvt.Cause) == 226))
                        {
                            if ((mHoldingDevice == CallerNumber) || isCallerNumberInEstablishedState(dralelioEvt))
                            {
                                IsHoldCompensationDone = true;
                            }
                        }
                        // Any retrieve reopens the call by erasing hang-up and completion, whether
                        // or not the hold closes.
                        CompletedTimeStamp = DateTime.MinValue;
                        HangUpTimeStamp = DateTime.MinValue;
                        break;

                    case EventType.CallEstablishedEvent:
                        if (dralelioEvt.MonitoredDN == mHoldingDevice && isCallerNumberInEstablishedState(dralelioEvt))
                        {
                            IsHoldCompensationDone = true;
                        }
                        break;

                    case EventType.DeviceDroppedEvent:
                        // Drops with cause 249 or 245 reported by a device other than the caller
                        // close the hold.
                        if (((int) dralelioEvt.Cause) == 249 || ((int) dralelioEvt.Cause) == 245)
                        {
                            if (this.CallerNumber != dralelioEvt.MonitoredDN)
                            {
                                IsHoldCompensationDone = true;
                            }
                        }
                        break;

                    case EventType.CallTransferredEvent:
                        if (dralelioEvt.MonitoredDN == mHoldingDevice && ((int) dralelioEvt.Cause) == 238)
                        {
                            IsHoldCompensationDone = true;
                        }
                        break;                        

                    default:
                        break;
                }

                // The close is applied once. A hold opened at 10:02:00 and closed at 10:03:30 adds
                // 90 seconds, then mHoldTime is reset, so a repeated event adds nothing.
                if (IsHoldCompensationDone && mHoldTime != DateTime.MinValue)
                {
                    HoldDuration += (int)(dralelioEvt.EventTime - mHoldTime).TotalSeconds;
                    mHoldTime = DateTime.MinValue;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(Ex);
            }
        }

        private bool isCallerNumberInEstablishedState(IDralelioRawReportingEvent dralelioEvt)
        {
            return (!string.IsNullOrEmpty(dralelioEvt.ConnectedNumber) && dralelioEvt.ConnectedNumber == CallerNumber);
        }

        private bool IsInternalCustomerHolding(IDralelioRawReportingEvent dralelioEvt)
        {
            // Defaults to true. Only an internal call retrieved on the caller's own device with
            // cause 226 returns false, so StartHold opens no hold in that case.
            bool isCustomerHolding = true;

            if (IsInternal && dralelioEvt.Type == EventType.CallRetrievedEvent && ((int) dralelioEvt.Cause) == 226 && dralelioEvt.MonitoredDN == CallerNumber)
            {
                isCustomerHolding = false;
            }

            return isCustomerHolding;
        }

    }
}

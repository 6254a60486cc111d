/*
 * Turns telephony call-control events for one voice agent into inbox items, and keeps the shared
 * call record's display and transfer data in step with them. ProcessMitaiEvents finds the tracked
 * call for each event and picks an inbox state from the event type and its cause code, then
 * updates the call record's fields. AddInboxItem and GetNewAgentInboxItem then rebuild the agent's
 * inbox item for that call. Feature events go to ProcessMitaiFeatureEvents, which tracks
 * silent-monitor, whisper and barge sessions. Pulse keeps refreshing a ringing item's caller
 * details for a short configured window that GetNewAgentInboxItem opens and Pulse closes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Properties;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Realtime;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Common.Telephony;
using LoggingLevel = jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.Interfaces;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Inbox for a voice agent. It overrides the base handlers for call events, state lookup,
    /// forced removal and pulse, and fills in call details on the tracked call record.
    /// </summary>
    public class VoiceAgentInbox : AgentInbox
    {
        /// <summary>
        /// Last call ID seen on a call event that was neither "0" nor empty. AddInboxItem uses it
        /// when an event carries "0" as its call ID.
        /// </summary>
        private string mCallId = string.Empty;
        /// <summary>
        /// How long Pulse keeps refreshing a ringing item's caller details. The static constructor
        /// sets it and keeps it within 2 to 5 seconds.
        /// </summary>
        private static readonly TimeSpan mWaitForCallInfoLimit = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Conference size taken from the last conference event. A conference-member drop lowers it
        /// by one, and it goes back to zero when the call clears.
        /// </summary>
        private int mTotalConferenceMembers;
        /// <summary>
        /// Time the current wait for ringing-call details began. DateTime.MinValue means no wait is
        /// in progress, and Pulse then does nothing.
        /// </summary>
        private DateTime mFirstCheckForCallInfo = DateTime.MinValue;

        /// <summary>
        /// Reads the wait limit from app settings once per process. A missing setting makes
        /// Convert.ToInt32(null) return 0, and a non-numeric one throws, caught below. Either way
        /// the limit ends up at 2 seconds.
        /// </summary>
        static VoiceAgentInbox()
        {
            try
            {
                mWaitForCallInfoLimit = TimeSpan.FromSeconds(Convert.ToInt32(ConfigurationManager.AppSettings["StaleClientInfoDetailMonitorThreshold"]));
            }
            catch
            {
                mWaitForCallInfoLimit = TimeSpan.FromSeconds(2);
            }
            finally
            {
                // Keeps the limit at 2 unless its seconds component is 2 to 5. For example, a
                // setting of 3 keeps 3 seconds, while 0 or 10 falls back to 2 seconds.
                if (mWaitForCallInfoLimit.Seconds < 2 || mWaitForCallInfoLimit.Seconds > 5)
                {
                    mWaitForCallInfoLimit = TimeSpan.FromSeconds(2);
                }
            }
        }
        
     
        public VoiceAgentInbox(VoiceAgent agent): base(agent)
        {
        }

        /// <summary>
        /// Main entry for call-control events. It finds the tracked call by global call ID, applies
        /// per-event-type changes to the call record's fields, then re-adds the agent's inbox item
        /// with the chosen state. Any exception is logged with its stack trace and is not rethrown,
        /// so one bad event does not stop later events.
        /// </summary>
        public override void ProcessMitaiEvents(BaseCallControlEvent evt)
        {
            // Events that are not call events never touch call tracking. Only feature events get
            // further handling, and every other kind is just logged at debug level.
            if (!(evt is CallEvent))
            {
                if (Logger.ShouldLog(LoggingLevel.Debug))
                {
                    Logger.Log(LoggingLevel.Debug, "VoiceAgentInbox.ProcessMitaiEvents - event is not CallEvent: " + evt + ": " + evt.RawData);
                }

                if (evt is FeatureEvent)
                {
                    ProcessMitaiFeatureEvents(evt as FeatureEvent);
                }

                return;
            }
            Logger.Log(LoggingLevel.Info, "Received MitaiEvent: [{0}] on DN: [{1}]", evt.EventType.ToString(), evt.DN);
            try
            {
                // Keeps the last real call ID so that later events carrying "0" can still be tied
                // to this call's inbox item.
                string callID = (evt as CallEvent).CallID.ID;
                if (callID != "0" && !string.IsNullOrEmpty(callID))
                {
                    mCallId = callID;
                }


                // The call record can stay null if the event has no global call ID or tracking
                // does not know the call. The CallFailed and conference handling check for null,
                // but several other branches use the record directly.
                ConvMetadata call = null;
                if ((evt != null) && (evt.GlobalCallId != null))
                {
                    call = m_agent.StatisticManager.CallTracking.GetCall(evt.GlobalCallId.GlobalCallId);
                }

                // A help-request marker of "End" is cleared on the next call event for the call.
                if (call != null && (call.GetData("RequestHelpInfo") == "End"))
                {
                    call.UpdateCallInfo("RequestHelpInfo", string.Empty, true, false);
                }

                // A CallReceived event with cause 632 is dropped whole when it names no calling
                // device DN. No inbox item is made and no call data changes.
                var callReceivedEvt = evt as CallReceivedEvent;
                if ((evt.EventType == EventType.CallReceivedEvent) && callReceivedEvt != null &&
                    !string.IsNullOrEmpty(evt.DN) &&
                    ((int)callReceivedEvt.EventCause == 632))
                {
                    if ((callReceivedEvt.CallingDevice == null) || string.IsNullOrEmpty(callReceivedEvt.CallingDevice.Dn))
                    {
                        Logger.Log(LoggingLevel.Warning, "Ignoring CallReceivedEvent on DN: [{0}] as there are no calling device details", evt.DN);
                        return;
                    }
                }

                // Each case picks the inbox state and call-data changes for one event type. Event
                // types not listed here are ignored.
                switch (evt.EventType)
                {
                    // Delivery causes other than the three handled here add no item.
                    case EventType.CallDeliveredEvent:
                        {
                            CallDeliveredEvent cdEvent = evt as CallDeliveredEvent;
                            if (cdEvent != null)
                            {
                                // The Unknown state passed here is replaced in
                                // GetNewAgentInboxItem, which turns a delivered
                                // RingOnExistingDevice event into a Handling state.
                                if (cdEvent.EventCause == CallDeliveredCause.RingOnExistingDevice)
                                {
                                    AddInboxItem(evt as CallEvent, InboxItemState.Unknown);
                                }
                                else if (cdEvent.EventCause == CallDeliveredCause.CallForwardedAll)
                                {
                                    AddInboxItem(evt as CallEvent, InboxItemState.Outbound);
                                }
                                else if ((cdEvent.EventCause == CallDeliveredCause.CallForwardedBusy) ||
                                         (cdEvent.EventCause == CallDeliveredCause.CallForwardedNoAnswer))
                                {
                                    // For busy or no-answer forwarding, the original inbox state
                                    // is recorded as Outbound before the item is added.
                                    call.UpdateOriginalInbox(m_agent, InboxItemState.Outbound,
                                                             cdEvent.GlobalCallId.GlobalCallId);
                                    AddInboxItem(evt as CallEvent, InboxItemState.Outbound);
                                }
                            }
                        }
                        break;

                    // A failed call clears the invite initiator and this DN's transfer entry. It
                    // re-adds the item only when the failure is not one of the two logged-only
                    // cases.
                    case EventType.CallFailedEvent:
                        if (call != null)
                        {
                            CallFailedEvent cfEvent = evt as CallFailedEvent;
                            call.UpdateCallInfo("InviteInitiator", string.Empty, true, false);
                            call.UpdateTransferInitiators(evt.DN, TransferringState.Unknown, false);
                            // The state recorded as the original inbox state wins. The current
                            // inbox item's state is used only when that record is Unknown.
                            InboxItemState itemState = call.GetOriginalInboxState(m_agent, evt.GlobalCallId);
                            if (itemState == InboxItemState.Unknown)
                            {
                                itemState = GetAgentInboxItemState(evt as CallEvent);
                            }

                            //should not remove inbox item if it is not an actual cleared on this DN...
                            if ((cfEvent.CalledDevice != null) && string.IsNullOrEmpty(cfEvent.CalledDevice.Dn) && string.IsNullOrEmpty(cfEvent.CalledDevice.DialedDigits))
                            {
                                // A called device with neither a DN nor dialed digits counts as
                                // the agent having left the handset off hook, so the item is kept
                                // as it is.
                                Logger.Log(LoggingLevel.Warning, "CallFailedEvent Received on Agent [{0}] - DN [{1}] - Agent cleared his CallLeg but left the HandSet offhook", m_agent.Name, m_agent.ID);
                            }
                            else if (((int)cfEvent.EventCause == 640) || ((int)cfEvent.EventCause == 636))
                            {
                                Logger.Log(LoggingLevel.Warning, "CallFailedEvent Received on Agent [{0}] - DN [{1}] - with cause: [{2}]", m_agent.Name, m_agent.ID, cfEvent.EventCause.ToString());
                            }
                            else
                            {
                                // Every other failure cause re-adds the item with the state chosen
                                // above, through AddInboxItem's remove-then-add path.
                                AddInboxItem(evt as CallEvent, itemState);
                            }
                        }
                        break;
                    // These four event types share one path. It works out the inbox state, writes
                    // PFANI, PFCALLERNAME, PFDNIS and PFDNISNAME on the call record, then adds the
                    // item.
                    case EventType.CallReceivedEvent:
                    case EventType.CallRetrievedEvent:
                    case EventType.RemotePartyUpdateEvent:
                    case EventType.CallEstablishedEvent:
                        {
                            // setState is the Handling state matching the call's ACD flag. It is
                            // the fallback when no better state is known.
                            InboxItemState setState = call.IsACD ? InboxItemState.HandlingACD : InboxItemState.HandlingNonACD;
                            // itemState is the state recorded as this agent's original inbox state
                            // for the call. currentItemState is the state of the item now in the
                            // inbox.
                            InboxItemState itemState = call.GetOriginalInboxState(m_agent, evt.GlobalCallId);
                            InboxItemState currentItemState = GetAgentInboxItemState(evt as CallEvent);
                            // Once a call is established, a ringing or held item counts as
                            // Handling. An item held on an outbound call counts as Outbound again.
                            // That state is stored as the original inbox state for later events.
                            if (evt.EventType == EventType.CallEstablishedEvent)
                            {
                                var cae = evt as CallEstablishedEvent;
                                if ((currentItemState == InboxItemState.RingingACD) || (currentItemState == InboxItemState.RingingNonACD) || (currentItemState == InboxItemState.OnHold))
                                {
                                    currentItemState = setState;
                                }

                                if (currentItemState == InboxItemState.IntDisconnectWithOutboundMedia)
                                {
                                    currentItemState = InboxItemState.Outbound;
                                }

                                call.UpdateOriginalInbox(m_agent, currentItemState, cae.GlobalCallId.GlobalCallId);
                                // On a warm line pickup, the agent is the caller when the original
                                // state was Outbound, so ANI becomes the agent and DNIS the
                                // connected device. Otherwise only DNIS is set to the agent.
                                if (cae.EventCause == CallEstablishedCause.WarmLinePickup)
                                {
                                    if (itemState == InboxItemState.Outbound)
                                    {
                                        call.UpdateCallInfo("PFANI", m_agent.ID, true, false);
                                        call.UpdateCallInfo("PFCALLERNAME", m_agent.Name, true, false);
                                        call.UpdateCallInfo("PFDNIS", cae.ConnectedDevice.Dn, true, false);
                                        call.UpdateCallInfo("PFDNISNAME", cae.ConnectedDevice.Name, true, false);
                                    }
                                    else
                                    {
                                        call.UpdateCallInfo("PFDNIS", m_agent.ID, true, false);
                                        call.UpdateCallInfo("PFDNISNAME", m_agent.Name, true, false);
                                    }                                    
                                }
                                else if (cae.EventCause == CallEstablishedCause.CantCompleteTransfer
                                    && (call.TransferInitiators.ContainsKey(cae.DN)))
                                {
                                    // A transfer that could not be completed is marked Confirmed
                                    // only if this DN already has a transfer-initiator entry.
                                    call.UpdateTransferInitiators(cae.DN, TransferringState.Confirmed, true);
                                }
                            }

                            if (evt.EventType == EventType.CallReceivedEvent || evt.EventType == EventType.CallRetrievedEvent || evt.EventType == EventType.RemotePartyUpdateEvent || evt.EventType == EventType.CallEstablishedEvent)
                            {
                                // While any transfer initiator exists, the four display fields are
                                // reset first, so that values from the previous leg are not
                                // reused.
                                if (call.TransferInitiators.Count > 0)
                                {
                                    call.ResetCallInfo("PFANI");
                                    call.ResetCallInfo("PFCALLERNAME");
                                    call.ResetCallInfo("PFDNIS");
                                    call.ResetCallInfo("PFDNISNAME");
                                }
                                // The original state is mapped the same way as above: OnHold
                                // becomes the ACD or non-ACD Handling state, and
                                // IntDisconnectWithOutboundMedia becomes Outbound.
                                if (itemState == InboxItemState.OnHold)
                                {
                                    if (call != null)
                                    {
                                        itemState = call.IsACD ? InboxItemState.HandlingACD : InboxItemState.HandlingNonACD;
                                    }
                                }
                                else if (itemState == InboxItemState.IntDisconnectWithOutboundMedia)
                                {
                                    itemState = InboxItemState.Outbound;
                                }

                                // From here the original inbox state, not the current item state,
                                // decides the state of the re-added item.
                                currentItemState = itemState;
                                // The display name for the DNIS side starts as the agent's name.
                                // The outbound swap or a device lookup below may replace it.
                                String ani = String.Empty,
                                    anilName = String.Empty,
                                    dnis = String.Empty,
                                    agentDisplayName = m_agent.Name;
                                if (evt.EventType == EventType.CallRetrievedEvent)
                                {
                                    var ringCallEvt = evt as CallRetrievedEvent;
                                    // With cause 437, the hold and transfer markers for this DN
                                    // are cleared and the stored caller details are kept. DNIS
                                    // stays empty for this cause.
                                    if ((int)ringCallEvt.EventCause == 437)
                                    {
                                        call.UpdateHoldInitiatorHeldDevice(ringCallEvt.DN, string.Empty, false);
                                        call.UpdateCallInfo("InviteInitiator", string.Empty, true, false);
                                        call.UpdateTransferInitiators(ringCallEvt.DN, TransferringState.Unknown, false);
                                        // do not update with other device info if ACD release, otherwise it shows customers number as agent's dn caller.
                                        if (!call.IsConference)
                                        {
                                            ani = call.GetData("PFANI");
                                            anilName = call.GetData("PFCALLERNAME");
                                        }
                                    }
                                    else
                                    {
                                        // Other retrieve causes take the connected device as the
                                        // caller and this event's DN as the called number.
                                        ani = ringCallEvt.ConnectedDevice.Dn;
                                        dnis = ringCallEvt.DN;
                                        anilName = ringCallEvt.ConnectedDevice.Name;
                                    }

                                    // Cause 234 also clears the invite initiator and sets
                                    // HangupOnRemoveHold to "false". It is handled again below,
                                    // after the fields are written.
                                    if ((int)ringCallEvt.EventCause == 234)
                                    {
                                        call.UpdateCallInfo("InviteInitiator", string.Empty, true, false);
                                        call.UpdateCallInfo("HangupOnRemoveHold", "false", true, false);
                                    }
                                }
                                else if (evt.EventType == EventType.RemotePartyUpdateEvent)
                                {
                                    var partyUpdateEvt = evt as RemotePartyUpdateEvent;
                                    // A party update gives the new far end as ANI and this DN as
                                    // DNIS.
                                    ani = partyUpdateEvt.ConnectedDevice.Dn;
                                    dnis = partyUpdateEvt.DN;
                                    anilName = partyUpdateEvt.ConnectedDevice.Name;
                                }
                                else if (evt.EventType == EventType.CallEstablishedEvent)
                                {
                                    // An established call uses the connected device as ANI, this
                                    // DN as DNIS, and sets HangupOnRemoveHold to "false".
                                    var callEstEvent = evt as CallEstablishedEvent;
                                    ani = callEstEvent.ConnectedDevice.Dn;
                                    dnis = callEstEvent.DN;
                                    anilName = callEstEvent.ConnectedDevice.Name;
                                    call.UpdateCallInfo("HangupOnRemoveHold", "false", true, false);
                                }
                                else if (evt.EventType == EventType.CallReceivedEvent)
                                {
                                    // A received call keeps the caller details already stored on
                                    // the record and only sets DNIS to this DN.
                                    dnis = (evt as CallReceivedEvent).DN;
                                    ani = call.GetData("PFANI");
                                    anilName = call.GetData("PFCALLERNAME");
                                    call.UpdateCallInfo("HangupOnRemoveHold", "false", true, false);
                                }

                                string aniKeyName = "PFANI";
                                string aniNameKey = "PFCALLERNAME";
                                string dnisKeyName = "PFDNIS";
                                string dnisNameKeyName = "PFDNISNAME";
                                // For outbound calls the agent should be on the ANI side. If DNIS
                                // equals the agent's ID, the two sides are swapped. For example,
                                // agent 2001 with ANI 5550 and DNIS 2001 ends up with ANI 2001 and
                                // DNIS 5550, and the agent's name moves to the caller name.
                                if ((itemState == InboxItemState.Outbound) || (itemState == InboxItemState.IntDisconnectWithOutboundMedia))
                                {
                                    //if inconsistant data - reverse it!
                                    if (dnis == m_agent.ID)
                                    {
                                        string tmpAni = dnis;
                                        dnis = ani;
                                        agentDisplayName = anilName;
                                        ani = tmpAni;
                                        anilName = m_agent.Name;
                                    }
                                }
                                Device dev = null;
                                // When UpdateDeviceNameFromPBX is off, names come from the call's
                                // own device list by number. The name from the event or swap is
                                // kept only when no device matches.
                                call.UpdateCallInfo(aniKeyName, ani, true, false);
                                //find the name of the device and set it...
                                if (!Properties.Settings.Default.UpdateDeviceNameFromPBX)
                                {
                                    dev = call.FindDeviceByDeviceNumber(ani);
                                    if (dev != null)
                                    {
                                        anilName = dev.Name;
                                    }
                                }

                                call.UpdateCallInfo(aniNameKey, anilName, true, false);
                                call.UpdateCallInfo(dnisKeyName, dnis, true, false);
                                if (!Properties.Settings.Default.UpdateDeviceNameFromPBX)
                                {
                                    dev = call.FindDeviceByDeviceNumber(dnis);
                                    if (dev != null)
                                    {
                                        agentDisplayName = dev.Name;
                                    }
                                }
                                // The DNIS name is the agent's name, the swapped-in caller name,
                                // or a device name found by number, depending on the steps above.
                                call.UpdateCallInfo(dnisNameKeyName, agentDisplayName, true, false);

                                if (evt.EventType == EventType.CallRetrievedEvent)
                                {
                                    var evtCast = evt as CallRetrievedEvent;
                                    // A retrieve with cause 234 on an outbound item also marks the
                                    // agent's voice extension outbound at the event time on its
                                    // overriding line. It then clears queue info and stores the
                                    // state as the original inbox state.
                                    if ((int)evtCast.EventCause == 234)
                                    {
                                        if ((currentItemState == InboxItemState.Outbound) &&
                                            (m_agent.AssocExtn != null))
                                        {
                                            var voiceExtn = m_agent.AssocExtn as VoiceExtn;
                                            voiceExtn.Outbound(evt.EventTime, voiceExtn.GetOverridingLine());
                                        }
                                        ClearInboxItemQueueInfo(call, currentItemState);
                                        call.UpdateOriginalInbox(m_agent, currentItemState,
                                                                 evtCast.GlobalCallId.GlobalCallId);
                                    }
                                }
                            }

                            // If no state is known yet, a received call counts as ringing and
                            // other events count as handling. A party update is the exception and
                            // is decided from the call's event history.
                            if (currentItemState == InboxItemState.Unknown)
                            {
                                if (evt.EventType == EventType.CallReceivedEvent && call != null)
                                {
                                    currentItemState = call.IsACD ? InboxItemState.RingingACD : InboxItemState.RingingNonACD;
                                }
                                else if (evt.EventType == EventType.RemotePartyUpdateEvent && call != null && call.Events != null)
                                {
                                    // A party update counts as handling only if the latest
                                    // Established event is later than the latest Received event.
                                    // If either event is missing, the call counts as ringing.
                                    var lastEstablished = call.Events.LastOrDefault(c => c.BaseEvent.EventType == EventType.CallEstablishedEvent);
                                    var lastReceived = call.Events.LastOrDefault(c => c.BaseEvent.EventType == EventType.CallReceivedEvent);
                                    if (lastEstablished != null && lastReceived != null && lastEstablished.EventTime > lastReceived.EventTime)
                                    {
                                        currentItemState = setState;
                                    }
                                    else
                                    {
                                        currentItemState = call.IsACD ? InboxItemState.RingingACD : InboxItemState.RingingNonACD;
                                    }
                                }
                                else
                                {
                                    currentItemState = setState;
                                }
                                Logger.Log(LoggingLevel.Info, "Modifying inboxstate - currentItemState  is Unknown using callState {0} and event is  {1}", currentItemState, evt.EventType);
                            }

                            // This always re-adds the item, even when the state was Unknown and
                            // then replaced above.
                            AddInboxItem(evt as CallEvent, currentItemState);
                        }
                        break;
                    // Conference events update the stored member count, clear transfer markers for
                    // completed conferences, move to the primary call record and re-add the item
                    // in a Handling or Outbound state.
                    case EventType.CallConferencedEvent:
                    case EventType.CallConference:
                        {
                            //If the conferenced event is triggered from a warm or cold transfer the inviteInitiator will be overwritten which is problematic in various scenarios. Hence this Logic needs to be added
                            CallConferenceMemberEvent confMemeberEvent = evt as CallConferenceMemberEvent;
                            if (confMemeberEvent != null)
                            {
                                // int.TryParse writes 0 when the party-list count is not a number,
                                // so a bad value resets the member count to zero.
                                int.TryParse(confMemeberEvent.ConferenceMemberInfo.TotalMemberOnPartyList, out mTotalConferenceMembers);
                            }

                            if (evt is CallConferencedEvent)
                            {
                                var evtCast = evt as CallConferencedEvent;
                                // Warm or cold conference completion clears the invite initiator.
                                // Cause 229 in Hold state also clears this DN's transfer-initiator
                                // entry.
                                if (evtCast.EventCause == CallConferencedCause.WarmConferenceCompletion || evtCast.EventCause == CallConferencedCause.ColdConferenceCompletion)
                                {
                                    call.UpdateCallInfo("InviteInitiator", string.Empty, true, false);
                                }
                                else if (((int)evtCast.EventCause == 229) && evtCast.EventState == EventState.Hold)
                                {
                                    //call is made up, hold last confparty, setup a new transferconference(229)
                                    call.UpdateCallInfo("InviteInitiator", string.Empty, true, false);
                                    call.UpdateTransferInitiators(evt.DN, TransferringState.Unknown, false);
                                }
                            }

                            // From here on, the primary global call's record is the one used and
                            // flagged as a conference. If that record is not found, call becomes
                            // null.
                            if ((evt.GlobalCallId != null) && !string.IsNullOrEmpty(evt.GlobalCallId.PrimaryGlobalCallId))
                            {
                                call = m_agent.StatisticManager.CallTracking.GetCall(evt.GlobalCallId.PrimaryGlobalCallId);

                                //Conference event found
                                if (call != null)
                                {
                                    call.IsConference = true;
                                }
                            }

                            // Outbound and IntDisconnectWithOutboundMedia map to Outbound,
                            // RingingACD maps to HandlingACD, and every other state, including
                            // Unknown, maps to HandlingNonACD.
                            var itemState = GetAgentInboxItemState(evt as CallEvent);
                            if ((itemState == InboxItemState.Outbound) || (itemState == InboxItemState.IntDisconnectWithOutboundMedia))
                            {
                                itemState = InboxItemState.Outbound;
                            }
                            else
                            {
                                itemState = itemState == InboxItemState.RingingACD ? InboxItemState.HandlingACD : InboxItemState.HandlingNonACD;
                            }

                            // Only a conferenced event stores the state as the original inbox
                            // state. A plain conference event just re-adds the item.
                            if (evt is CallConferencedEvent)
                            {
                                var evtCast = evt as CallConferencedEvent;
                                call.UpdateOriginalInbox(m_agent, itemState, evtCast.GlobalCallId.GlobalCallId);
                            }

                            AddInboxItem(evt as CallEvent, itemState);
                        }
                        break;
                    // Only a Hold-state event with cause 137 and a known holding device changes
                    // anything here. The holding DN is recorded as both hold initiator and held
                    // device.
                    case EventType.ConferenceHeldEvent:
                        {
                            var evtCast = evt as ConferenceHeldEvent;
                            if ((evtCast.EventState == EventState.Hold) && ((int)evtCast.EventCause == 137))
                            {
                                InboxItemState itemState = GetAgentInboxItemState(evt as CallEvent);
                                string holdingPartyDN = (evtCast.HoldingDevice != null) ? evtCast.HoldingDevice.Dn : string.Empty;

                                //Not to Add the Non Held Member on the Conference to the Inbox Item. so we only execute the below block to add the held party dn to the UC6 Grid by refreshing the callInfo control
                                if (!string.IsNullOrEmpty(holdingPartyDN))
                                {
                                    call.UpdateHoldInitiatorHeldDevice(holdingPartyDN, holdingPartyDN, true);
                                    AddInboxItem(evt as CallEvent, itemState);
                                }
                            }
                        }
                        break;

                    // Cause 150 or 161 adds the item as OnHold, cause 158 adds it as Outbound, and
                    // any other cause adds nothing. AddInboxItem turns OnHold into
                    // IntDisconnectWithOutboundMedia when the existing item is Outbound.
                    case EventType.CallOriginatedEvent:
                        CallOriginatedEvent coEvent = evt as CallOriginatedEvent;
                        if ((int)coEvent.EventCause == 150)
                        {
                            AddInboxItem(evt as CallEvent, InboxItemState.OnHold);
                        }
                        else if ((int)coEvent.EventCause == 161)
                        {
                            // For cause 161 the original state is looked up only to log a warning
                            // when it is Unknown. HangupOnRemoveHold is then set to "true".
                            InboxItemState itemState = call.GetOriginalInboxState(m_agent, evt.GlobalCallId);
                            if (itemState == InboxItemState.Unknown)
                            {
                                Logger.Log(LoggingLevel.Warning, "CallOriginate ClearedOtherDevice for agent [{0}] DN [{1}] inbox item state is unknown", m_agent.Name, coEvent.DN);
                            }
                            call.UpdateCallInfo("HangupOnRemoveHold", "true", true, false);
                            AddInboxItem(evt as CallEvent, InboxItemState.OnHold);
                        }
                        else if ((int)coEvent.EventCause == 158)
                        {
                            Logger.Log(LoggingLevel.Warning, "CallOriginated with cause NewCallInvoked - Agent [{0}] DN [{1}] - set inbox item state to outbound", m_agent.Name, coEvent.DN);
                            AddInboxItem(evt as CallEvent, InboxItemState.Outbound);
                        }

                        break;
                    // A hold records who holds and who is held. Causes 142 and 593 mean the agent
                    // is the holder. Causes 137 and 133 mean another device holds the agent.
                    case EventType.CallHeldEvent:
                        var heldEvent = evt as CallHeldEvent;
                        // In a conference the agent is stored as both holder and held device,
                        // because there is no single held party.
                        if (call.IsConference && (((int)heldEvent.EventCause == 142) || ((int)heldEvent.EventCause == 593)))
                        {
                            call.UpdateHoldInitiatorHeldDevice(m_agent.ID, m_agent.ID, true);
                        }
                        else
                        {
                            if (((int)heldEvent.EventCause == 593) || ((int)heldEvent.EventCause == 142))
                            {
                                // The held party is the event's HeldDevice, or the other device's
                                // DN when HeldDevice is empty.
                                var heldParty = !string.IsNullOrEmpty(heldEvent.HeldDevice) ? heldEvent.HeldDevice : heldEvent.OtherDevice.Dn;
                                call.UpdateHoldInitiatorHeldDevice(m_agent.ID, heldParty, true);
                                Logger.Log(LoggingLevel.Info, "{0} - Set HeldDevice: [{1}] - on DN: [{2}] - CallID: [{3}]",
                                    this, heldParty, heldEvent.DN, heldEvent.CallID.ID);
                            }
                            else if (((int)heldEvent.EventCause == 137) || ((int)heldEvent.EventCause == 133))
                            {
                                // When the holding device is an IVR port, the hold data on the
                                // call record is left unchanged.
                                if (!string.IsNullOrEmpty(heldEvent.HoldingDevice) && call.IsIVRPort(heldEvent.HoldingDevice))
                                {
                                    Logger.Log(LoggingLevel.Warning,
                                        "{0} - The HoldingParty: [{1}] is an IVR port. Not updating callInfo Holding/Held Device",
                                        this, heldEvent.HoldingDevice);
                                }
                                else
                                {
                                    call.UpdateHoldInitiatorHeldDevice(heldEvent.HoldingDevice, m_agent.ID, true);
                                    Logger.Log(LoggingLevel.Info, "{0} - Set HoldingDevice: [{1}] - on DN: [{2}] - CallID: [{3}]",
                                        this, heldEvent.HoldingDevice, heldEvent.DN, heldEvent.CallID.ID);
                                }
                            }
                            else
                            {
                                Logger.Log(LoggingLevel.Error, "{0} - Unhandled EventCause: [{1}] - CallID: [{2}]",
                                    this, heldEvent.EventCause.ToString(), heldEvent.CallID.ID);
                            }
                        }

                        // Causes 137 and 142 set HangupOnRemoveHold to "false". Cause 593 and 133
                        // leave it as it is.
                        if (((int) heldEvent.EventCause == 137) || ((int) heldEvent.EventCause == 142))
                        {
                            call.UpdateCallInfo("HangupOnRemoveHold", "false", true, false);
                        }

                        // A hold on an outbound item becomes IntDisconnectWithOutboundMedia, and
                        // any other hold becomes OnHold. The result is stored both as the original
                        // inbox state and on the re-added item.
                        InboxItemState itemHoldState = GetItemHoldState(evt);
                        call.UpdateOriginalInbox(m_agent, itemHoldState, (evt as CallEvent).GlobalCallId.GlobalCallId);
                        AddInboxItem(evt as CallEvent, itemHoldState);
                        break;

                    // A cleared call goes through the work-timer logic in HandleCallCleared. It
                    // also resets the conference count and stops any supervisor monitoring
                    // recorded on the call.
                    case EventType.CallClearedEvent:
                        CallClearedEvent cEvent = evt as CallClearedEvent;                        
                        HandleCallCleared(evt as CallEvent, cEvent.IsWorkTimerActive);
                        //Reinitialize conference count.
                        mTotalConferenceMembers = 0;
                        UpdateSupervisorMonitoring(call);
                        break;

                    // A transfer away clears this DN's transfer-initiator entry and then ends the
                    // item just as a cleared call does, but keeps the conference count.
                    case EventType.CallTransferredEvent:
                        CallTransferredEvent transEvt = evt as CallTransferredEvent;
                        call.UpdateTransferInitiators(transEvt.DN, TransferringState.Unknown, false);
                        HandleCallCleared(evt as CallEvent, transEvt.IsWorkTimerActive);
                        break;
                    case EventType.AgentLoggedOut:
                        RemoveInboxItem(evt as CallEvent, true, true, InboxItemState.Worktimer);
                        break;

                    // A dropped device either ends the item or keeps it and updates the call's
                    // display fields for whoever is left on the call.
                    case EventType.DeviceDroppedEvent:

                        // The first held item is read before any item is removed or added, so the
                        // checks below see the inbox as it was.
                        IAgentInboxItem firstItemOnHold = FirstItemOnHold;

                        CallEvent ccevent = evt as CallEvent;
                        String dnisName = String.Empty;
                        var devEvt = evt as DeviceDroppedEvent;
                        // A Clear-state drop with no active work timer falls to the else branch at
                        // the end, which removes the item.
                        if (devEvt.IsWorkTimerActive || (devEvt.EventState != EventState.Clear))
                        {
                            // A call ID of "0" with a held item, when neither the queue nor the
                            // agent is in work time and the cause is not 241, means the call was
                            // already torn down. The item is removed.
                            if (((ccevent.CallID.ID == "0") && (firstItemOnHold != null) && !ShouldWaitForWorktimer(m_agent.AssocQueue))
                                && !m_agent.IsWorkTimer
                                && ((int) devEvt.EventCause != 241))
                            {
                                //we are propably being the 2nd party in a conference - so call was already destroyed...
                                RemoveInboxItem(ccevent, true, true, InboxItemState.Worktimer);
                            }
                            else
                            {
                                devEvt = evt as DeviceDroppedEvent;
                                // Otherwise an active work timer turns the item into a Worktimer
                                // item.
                                if ((devEvt != null) && devEvt.IsWorkTimerActive)
                                {
                                    AddInboxItem(ccevent, InboxItemState.Worktimer);
                                }
                            }

                            // The call record is looked up again from this event's own global call
                            // ID, which replaces any record chosen earlier.
                            call = m_agent.StatisticManager.CallTracking.GetCall(devEvt.GlobalCallId.GlobalCallId);
                            // While Agent/CSR participated in the Conference, other personnel drops from it at some point.
                            if ((int)devEvt.EventCause == 241)
                            {
                                Logger.Log(LoggingLevel.Warning, "{0} - Agent: {1} - received Event deviceDroppedEvent with Cause ConferenceMemberDropped - EventState {2}", this, devEvt.DN, devEvt.EventState.ToString());
                                // Each member drop with cause 241 lowers the count. For example, 3
                                // members dropping to 2 means the parent call, found by
                                // OriginalGlobalCallId, is no longer flagged as a conference.
                                mTotalConferenceMembers = mTotalConferenceMembers - 1;

                                if (mTotalConferenceMembers <= 2)
                                {
                                    var parent = m_agent.StatisticManager.CallTracking.GetCall(call.OriginalGlobalCallId);
                                    if (parent != null)
                                    {
                                        parent.IsConference = false;
                                    }
                                }

                                // dnisName becomes the first remaining participant that is neither
                                // the dropped DN nor the agent, or null if there is none.
                                dnisName = GetConferenceParticipant(call.CallInfoParticipants.Keys.ToList(), devEvt.DN);
                                ClearInboxItemQueueInfo(call, call.GetOriginalInboxState(m_agent, evt.GlobalCallId.GlobalCallId));
                                
                                // When the devEvt's CallState is Hold, it indicates that another consultation call is being made from within
                                // an existing conference call. Here's what happens:
                                // 1. gets into a conference gets call on hold 
                                // 2. consult call
                                // 3. gets consult call on hold
                                // 4. door ring - goes to ringing
                                // 5. hangs up consult call
                                if (devEvt.EventState == EventState.Hold)
                                {
                                    call.UpdateHoldInitiatorHeldDevice(m_agent.ID, string.Empty, false);
                                }
                            }

                            // The display fix-up below depends on which side the agent is on. When
                            // the stored caller name is the agent's name or ID, the agent is the
                            // caller side.
                            InboxItemState itemState = GetAgentInboxItemState(evt as CallEvent);
                            String callerName = call.GetData("PFCALLERNAME");
                            String ani = call.GetData("PFANI");
                            if ((callerName == m_agent.Name) || (callerName == m_agent.ID))
                            {
                                // The far side is taken from PFDNIS and PFDNISNAME, and a
                                // remaining conference participant replaces both the number and
                                // the name.
                                String displayName = call.GetData("PFDNISNAME");
                                String dnis = call.GetData("PFDNIS");
                                if (!string.IsNullOrEmpty(dnisName))
                                {
                                    displayName = dnis = dnisName;
                                }
                                // These fields are rewritten only when the dropped DN is not the
                                // current DNIS.
                                if (devEvt.DN != call.GetData("PFDNIS"))
                                {
                                    //if no display name was found for the number - try to find it by finding the name based on the original media channel
                                    jaltaRen.BAL.DataAnalysis.Devices.Device dev = null;
                                    // With no display name, the far number is looked up as an
                                    // agent reporting DN, first on the originating media and then
                                    // on the current media.
                                    if (String.IsNullOrEmpty(displayName))
                                    {
                                        if (call.OriginatingMedia != null)
                                        {
                                            dev = m_agent.StatisticManager.GetAgentByReportingDN(call.OriginatingMedia.ID, dnis);
                                            if (dev != null)
                                            {
                                                displayName = dev.Name;
                                            }
                                        }
                                        if (dev == null && call.CurrentMedia != null)
                                        {
                                            dev = m_agent.StatisticManager.GetAgentByReportingDN(call.CurrentMedia.ID, dnis);
                                            if (dev != null)
                                            {
                                                displayName = dev.Name;
                                            }
                                        }
                                    }

                                    // ToName and ToAddress are always set to the far side. For
                                    // outbound items the DNIS fields are set too; otherwise the
                                    // far side becomes ANI and the agent becomes DNIS.
                                    call.UpdateCallInfo("ToName", displayName, true, false);
                                    call.UpdateCallInfo("ToAddress", dnis, true, false);
                                    if (itemState == InboxItemState.Outbound)
                                    {
                                        call.UpdateCallInfo("PFDNIS", dnis, true, false);
                                        call.UpdateCallInfo("PFDNISNAME", displayName, true, false);
                                    }
                                    else
                                    {
                                        call.UpdateCallInfo("PFANI", dnis, true, false);
                                        call.UpdateCallInfo("PFCALLERNAME", displayName, true, false);
                                        call.UpdateCallInfo("PFDNIS", m_agent.ID, true, false);
                                        call.UpdateCallInfo("PFDNISNAME", m_agent.Name, true, false);
                                    }
                                }
                            }
                            else if (ani == devEvt.DroppedDevice.Dn)
                            {
                                // ANI is Dropping

                                string pfdnisName = call.GetData("PFDNISNAME");
                                // When the dropped device is the stored ANI, the remaining
                                // participant's name is written to both PFANI and PFCALLERNAME.
                                // That name comes from a device lookup on the current media when
                                // one matches. The agent becomes DNIS.
                                string pfdnis = call.GetData("PFDNIS");

                                if (!string.IsNullOrEmpty(dnisName))
                                {
                                    pfdnisName = dnisName;
                                    
                                    var dev = m_agent.StatisticManager.GetAgentByReportingDN(call.CurrentMedia.ID, dnisName);
                                    if (dev != null)
                                    {
                                        pfdnisName = dev.Name;
                                    }
                                }

                                call.UpdateCallInfo("PFANI", pfdnisName, true, false);
                                call.UpdateCallInfo("PFCALLERNAME", pfdnisName, true, false);
                                call.UpdateCallInfo("PFDNIS", m_agent.ID, true, false);
                                call.UpdateCallInfo("PFDNISNAME", m_agent.Name, true, false);
                            }

                            //We have two members left dropping from the call.
                            if ((mTotalConferenceMembers == 2) && ((int)devEvt.EventCause == 241))
                            {
                                // When two members remain after a cause-241 drop, OtherDevice
                                // names the last far party. Blank values are logged and not
                                // written, so earlier values stay.
                                String otherDevice = devEvt.OtherDevice.Dn;
                                String otherdeviceName = devEvt.OtherDevice.Name;
                                if (string.IsNullOrEmpty(devEvt.OtherDevice.Dn))
                                {
                                    Logger.Log(LoggingLevel.Warning, "{0} - OtherDevice.Dn is blank - DN: [{1}] - CallID: [{2}]",
                                    this, devEvt.DN, devEvt.CallID.ID);
                                }

                                if (string.IsNullOrEmpty(devEvt.OtherDevice.Name))
                                {
                                    Logger.Log(LoggingLevel.Warning, "{0} - OtherDevice.Name is blank - DN: [{1}] - CallID: [{2}]",
                                    this, devEvt.DN, devEvt.CallID.ID);
                                }

                                // An outbound item puts the far party on the DNIS side and the
                                // agent on ANI. Other states do the reverse.
                                if (itemState == InboxItemState.Outbound)
                                {
                                    if (!string.IsNullOrEmpty(otherDevice))
                                    {
                                        call.UpdateCallInfo("PFDNIS", otherDevice, true, false);
                                    }

                                    if (!string.IsNullOrEmpty(otherdeviceName))
                                    {
                                        call.UpdateCallInfo("PFDNISNAME", otherdeviceName, true, false);
                                    }

                                    call.UpdateCallInfo("PFANI", m_agent.ID, true, false);
                                    call.UpdateCallInfo("PFCALLERNAME", m_agent.Name, true, false);
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(otherDevice))
                                    {
                                        call.UpdateCallInfo("PFANI", otherDevice, true, false);
                                    }

                                    if (!string.IsNullOrEmpty(otherdeviceName))
                                    {
                                        call.UpdateCallInfo("PFCALLERNAME", otherdeviceName, true, false);
                                    }

                                    call.UpdateCallInfo("PFDNIS", m_agent.ID, true, false);
                                    call.UpdateCallInfo("PFDNISNAME", m_agent.Name, true, false);
                                }
                            }

                            // The item is re-added only while the agent is logged in. Otherwise
                            // the earlier steps have only updated the call record.
                            if (m_agent.LoggedIn)
                            {
                                AddInboxItem(evt as CallEvent, itemState);
                            }
                        }
                        else
                        {
                            RemoveInboxItem(evt as CallEvent, true, true, InboxItemState.Worktimer);
                        }
                        break;

                    // A monitored call that ended is removed only when its event state is Clear.
                    case EventType.MonitorCallEnded:
                        if ((evt as CallEvent).EventState == EventState.Clear)
                        {
                            RemoveInboxItem(evt as CallEvent, true, true, InboxItemState.Worktimer);
                        }
                        break;

                    // A new logon removes every inbox item left from before.
                    case EventType.AgentLoggedOn:
                        ForceRemovalOfInboxItems();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in event handling is logged here and not rethrown.
                Logger.Log(LoggingLevel.Error, new Token(typeof(VoiceAgentInbox)), "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// When the call's OutboundCallType is Monitor, Whisper or Barge, the agent at the call's
        /// ToAddress is found on any media server and this agent's silent monitoring of them is
        /// removed. ProcessMitaiFeatureEvents is what sets those values. Errors are logged and not
        /// rethrown.
        /// </summary>
        private void UpdateSupervisorMonitoring(ConvMetadata call)
        {
            try
            {
                if (call.CallInfoMap.ContainsKey("OutboundCallType"))
                {
                    Tuple<string, bool> outType;
                    call.CallInfoMap.TryGetValue("OutboundCallType", out outType);
                    if (outType != null)
                    {
                        string outTypeVal = outType.Item1;
                        // Only the three silent-monitor levels count. Any other or empty
                        // OutboundCallType leaves monitoring unchanged.
                        if(!string.IsNullOrEmpty(outTypeVal) &&
                            (outTypeVal.Equals(SilentMonitorLevel.Monitor.ToString()) 
                            || outTypeVal.Equals(SilentMonitorLevel.Whisper.ToString()) 
                            || outTypeVal.Equals(SilentMonitorLevel.Barge.ToString())))
                        {
                            Tuple<string, bool> toAddress;
                            call.CallInfoMap.TryGetValue("ToAddress", out toAddress);
                            if (toAddress != null)
                            {
                                var toAgent = m_agent.DeviceManager.GetAgentByReportingDNAnyMediaServer(Convert.ToString(m_agent.MediaServer.ID), toAddress.Item1);
                                if (toAgent != null)
                                {
                                    toAgent.RemoveSupervisorSilentMonitoring(m_agent.ID);
                                }                            
                            }                        
                        }                                          
                    
                    }                
                }
            }
            catch(Exception e)
            {
                Logger.Log(this, LoggingLevel.Error, "Error in UpdateSupervisorMonitoring(). {0}", e.ToString());
            }
        }

        /// <summary>
        /// Removes every inbox item by message ID, then clears the ID list.
        /// </summary>
        public override void ForceRemovalOfInboxItems()
        {
            // The loop runs over a ToList snapshot, so it does not enumerate InboxMessageIds while
            // items are removed.
            foreach (var item in InboxMessageIds.ToList())
            {
                ForceRemovalOfInboxItem(item);
            }
            InboxMessageIds.Clear();
        }

        /// <summary>
        /// Returns the first participant that is neither the given DN nor the agent, or null if
        /// none is left. For example, participants [2001, 2002, 5550] with agent 2001 and dropped
        /// DN 2002 give 5550.
        /// </summary>
        private String GetConferenceParticipant(List<string> callInfoParticipantsList, string dN)
        {
            return callInfoParticipantsList.FirstOrDefault(f => (f != dN && f != m_agent.ID));
        }

        #region "MitaiEvent Translation"

        /// <summary>
        /// Finds this call's inbox item by its resolved global ID and returns that item's state. It
        /// returns Unknown when the inbox is empty or holds no item with that ID.
        /// </summary>
        public override InboxItemState GetAgentInboxItemState(CallEvent evt)
        {
            if (m_inbox != null && m_inbox.Count > 0)
            {
                string globalID = "";
                if ((evt).GlobalCallId != null)
                {
                    // The known global ID from GetKnownGlobalID is preferred, with the event's
                    // first call ID as the fallback. AddInboxItem and GetItemHoldState resolve IDs
                    // the same way, so lookups match the IDs items were stored under.
                    globalID = GetKnownGlobalID((evt).GlobalCallId.GetFirstCallID());
                    if (globalID == null)
                    {
                        globalID = (evt).GlobalCallId.GetFirstCallID();
                    }
                }

                var item = m_inbox.Find(c => (c.MessageID == globalID));
                if (item != null)
                    return item.State;
            }
            return InboxItemState.Unknown;
        }

        #region "Pulse"

        /// <summary>
        /// Runs only in live realtime mode, for employees allowed extended call info, while a
        /// details wait is open. It re-fills the first ringing item's caller details from the call
        /// record, and marks only that item as changed when its client info text differs, ignoring
        /// case. The wait closes when there is no ringing item, when its call is not tracked, or
        /// when more than mWaitForCallInfoLimit has passed since GetNewAgentInboxItem opened it.
        /// For example, at 2.5 seconds with a 2-second limit, the wait closes.
        /// </summary>
        internal override void Pulse()
        {
            if (Global.IsRunningInLiveRealtimeMode && CanShowExtendedCallInfo()
                && mFirstCheckForCallInfo != DateTime.MinValue)
            {
                var inboxItm = (AgentInboxItem) FirstItemRinging;
                ConvMetadata call = null;
                if (inboxItm != null)
                {
                    call = m_agent.StatisticManager.CallTracking.GetCall(inboxItm.MessageID);
                    if (call != null)
                    {
                        // The old client info is kept so that an update containing only the same
                        // text, ignoring case, does not mark the inbox dirty.
                        string currentClientInfo = inboxItm.ClientInfo;
                        PopulateItemInfo(inboxItm, call, "PFCOLLECTEDINFO", "PFANI", "PFCALLERNAME", "PFDNIS", "PFDNISNAME", "PFVERIFIEDCOLLECTEDDIGITS");
                        if (String.Compare(currentClientInfo, inboxItm.ClientInfo, true) != 0)
                        {
                            // The delta is replaced with just this item before the inbox is
                            // flagged dirty.
                            m_delta.Clear();
                            m_delta.Add(inboxItm);
                            Dirty = true;
                        }
                    }
                }

                //If we are waiting for data and we have no item or we get the data or we waited too long...
                if ((inboxItm == null) || (call == null) || ((DateTime.Now - mFirstCheckForCallInfo) > mWaitForCallInfoLimit))
                {
                    //drop it
                    mFirstCheckForCallInfo = DateTime.MinValue;
                }
            }
        }

	    #endregion
        /// <summary>
        /// Rebuilds the inbox item for an event's call. It removes any existing item for that event
        /// and adds a fresh one in the given state. Nothing happens when no global ID can be
        /// resolved.
        /// </summary>
        private void AddInboxItem(CallEvent evt, InboxItemState state)
        {
            string globalID = null;
            if ((evt).GlobalCallId != null)
            {
                globalID = GetKnownGlobalID((evt).GlobalCallId.GetFirstCallID());
                if (globalID == null)
                {
                    globalID = (evt).GlobalCallId.GetFirstCallID();
                }
            }

            if (!string.IsNullOrEmpty(globalID))
            {
                // Events that carry "0" as their call ID use the last real call ID seen by
                // ProcessMitaiEvents.
                var callID = evt.CallID.ID != "0" ? evt.CallID.ID : mCallId;

                // For a hold event, the call ID comes from the proxy info of the item being
                // handled (field index 3 of its pipe-separated text) instead.
                if (evt.EventType == EventType.CallHeldEvent && FirstItemBeingHandled != null)
                {
                    callID = extractCallIDFromMitaiProxyInfo(FirstItemBeingHandled.MediaSpecificInfo);
                }

                // An OnHold request on an item that is now Outbound becomes
                // IntDisconnectWithOutboundMedia, so the item still shows as an outbound call on
                // hold.
                if (state == InboxItemState.OnHold)
                {
                    var foundMCCItem = m_inbox.Find(c => (c.MessageID == globalID));
                    if ((foundMCCItem != null) && (foundMCCItem.State == InboxItemState.Outbound))
                    {
                        state = InboxItemState.IntDisconnectWithOutboundMedia;
                    }
                }
                // The old item is always removed before the new one is built, so each call has at
                // most one item from this path.
                RemoveInboxItem(evt, false, true, InboxItemState.Worktimer);
                // Remove inbox item if the ID is being updated and it exists
                if (evt is RemotePartyUpdateEvent && m_inbox.Any(i => i.MessageID == (evt).GlobalCallId.GlobalCallId || i.MessageID == (evt).GlobalCallId.PrimaryGlobalCallId))
                {
                    // A party update whose global or primary global call ID matches an existing
                    // item also removes that item, with different flags, before the new one is
                    // added.
                    RemoveInboxItem(evt, true, true, InboxItemState.Worktimer);
                }
                var item = GetNewAgentInboxItem(evt, state, globalID, callID);
                AddInboxItem(item, "", false);
            }
        }

        /// <summary>
        /// Ends a call's inbox item and decides whether a work-timer item replaces it. At most one
        /// Worktimer item is added, and an existing one is kept in two cases: a reorder tone, or
        /// when it is the only item left.
        /// </summary>
        private void HandleCallCleared(CallEvent evt, Boolean isWorktimerActive)
        {
            bool hasWorkTimerItem = false;
            var inbox = m_agent.Inbox;
            AgentInboxItem workTimerItem = null;
            if (inbox != null)
            {
                // Stops at the first Worktimer item in the agent's inbox and keeps it for the
                // checks below.
                foreach (var item in inbox.Items)
                {
                    if (item.State == InboxItemState.Worktimer)
                    {
                        workTimerItem = (AgentInboxItem) item;
                        Logger.Log(LoggingLevel.Warning, "{0} - HandleCallCleared - Not Adding InboxItem WorkTimer - Agent: [{1}] already has one", this, m_agent.ID);
                        hasWorkTimerItem = true;
                        break;
                    }
                }
            }

            Logger.Log(LoggingLevel.Info, "{0} - HandleCallCleared - InboxItem WorkTimer - Agent: [{1}] - IsWorktimerActive: [{2}] - hasWorkTimerItem: [{3}]", this, m_agent.ID, isWorktimerActive, hasWorkTimerItem);
            // When the work timer is active and no Worktimer item exists yet, the cleared call's
            // item is re-added as the Worktimer item.
            if (!hasWorkTimerItem && isWorktimerActive)
            {                
                AddInboxItem(evt, InboxItemState.Worktimer);
            }
            else
            {
                if (isWorktimerActive && evt.EventType == EventType.CallClearedEvent)
                {
                    CallClearedEvent cleClrEvnt = (CallClearedEvent)evt;
                    // A failed-state clear with a reorder cause keeps the active work timer,
                    // because the agent left the headset off hook.
                    if (cleClrEvnt.EventState == EventState.FailedState && cleClrEvnt.EventCause == CallClearedCause.Reorder)
                    {
                        Logger.Log(LoggingLevel.Warning, "{0} - HandleCallCleared - WorkTimer is active - Not Clearing it - Agent left headset off hook & reorder tone received - Agent: [{1}] already has one", this, m_agent.ID);
                        return;
                    }
                    // If the only item left is the existing Worktimer item, it is kept instead of
                    // removed.
                    if (inbox != null && workTimerItem != null && inbox.InboxMessageIds.Count == 1)
                    {
                        Logger.Log(LoggingLevel.Warning, "{0} - HandleCallCleared - WorkTimer is active - Not Clearing it - Agent: [{1}].", this, m_agent.ID);
                        return;
                    }
                }

                Logger.Log(LoggingLevel.Warning, "{0} - HandleCallCleared - Removing InboxItem WorkTimer - Agent: [{1}] - IsWorktimerActive: [{2}] - hasWorkTimerItem: [{3}]", this, m_agent.ID, isWorktimerActive, hasWorkTimerItem);

                // The removal state depends on whether the item was ringing as ACD and whether
                // this is a cleared event. GetStateForInboxItemRemoval makes that choice.
                bool isRingingACD = GetAgentInboxItemState(evt) == InboxItemState.RingingACD;
                bool isCallClearedEvent = evt.EventType == EventType.CallClearedEvent;

                InboxItemState inboxItemState = GetStateForInboxItemRemoval(isRingingACD, isCallClearedEvent, evt);
                RemoveInboxItem(evt, true, true, inboxItemState);
            }
        }

        /// <summary>
        /// Picks the state passed to the removal call. A ringing ACD item that is cleared with
        /// cause 381 gives Worktimer, and with any other cause gives FailedToRing. An item that is
        /// not ringing ACD gives Worktimer. A ringing ACD item ended by a non-cleared event, such
        /// as a transfer, gives FailedToRing.
        /// </summary>
        public InboxItemState GetStateForInboxItemRemoval(bool IsRingingACD, bool IsCallClearedEvent, CallEvent evt)
        {
            if (IsRingingACD && IsCallClearedEvent)
            {
                // The cast is safe only because this branch requires IsCallClearedEvent.
                if ((int)((CallClearedEvent)evt).EventCause == 381)
                {
                    return InboxItemState.Worktimer;
                }
                return InboxItemState.FailedToRing;
            }
            else if (!IsRingingACD)
            {
                return InboxItemState.Worktimer;
            }
            return InboxItemState.FailedToRing;
        }

        /// <summary>
        /// Builds a new inbox item for the call, adjusts its state by event type, stamps timing
        /// fields on the call record and copies the caller fields into the item. It still returns
        /// the item when no global call ID or tracked call is found, with only its state and proxy
        /// info set.
        /// </summary>
        protected override AgentInboxItem GetNewAgentInboxItem(CallEvent evt, InboxItemState state, string globalID, string callID)
        {            
            var inboxItem = new AgentInboxItem(globalID, state);            
            // Proxy info is the pipe-separated text built by createMitaiProxyInfo. The call ID is
            // read back from it later.
            inboxItem.MediaSpecificInfo = createMitaiProxyInfo(evt, callID);
            
            ConvMetadata call;
            if ((evt != null) && ((evt).GlobalCallId != null))
            {
                call = m_agent.StatisticManager.CallTracking.GetCall((evt).GlobalCallId.GetFirstCallID());
            }
            else
            {
                Logger.Log(LoggingLevel.Error, "getNewMCCAgentInboxItem: Unable to find call in the Call Linker. There was no global call ID.");
                return inboxItem;
            }

            if (call != null)
            {
                // Time stamps join the media server's ACD date with the event's time of day. For
                // example, an event at 14:05:30 is stamped as 14:05:30 on the server's current ACD
                // date.
                var todaysDate = m_agent.MediaServer.ACDTime.Date;
                switch (evt.EventType)
                {
                    // A delivered event rings by default. Any forwarding cause makes it Outbound,
                    // and ringing on an existing device makes it Handling.
                    case EventType.CallDeliveredEvent:
                        inboxItem.State = call.IsACD ? InboxItemState.RingingACD : InboxItemState.RingingNonACD;
                        var deliveredEvent = evt as CallDeliveredEvent;
                        if (deliveredEvent != null)
                        {
                            if ((deliveredEvent.EventCause == CallDeliveredCause.CallForwardedBusy)
                                || (deliveredEvent.EventCause == CallDeliveredCause.CallForwardedNoAnswer)
                                || (deliveredEvent.EventCause == CallDeliveredCause.CallForwardedAll))
                            {
                                inboxItem.State = InboxItemState.Outbound;
                            }
                            else if (deliveredEvent.EventCause == CallDeliveredCause.RingOnExistingDevice)
                            {
                                inboxItem.State = call.IsACD ? InboxItemState.HandlingACD : InboxItemState.HandlingNonACD;
                            }
                        }
                        break;
                    case EventType.CallReceivedEvent:
                        inboxItem.State = call.IsACD ? InboxItemState.RingingACD : InboxItemState.RingingNonACD;
                        break;
                    // An established event turns any state except Outbound into Handling. An
                    // Outbound item keeps its state and gets TimeAgentEstablished stamped here.
                    case EventType.CallEstablishedEvent:
                        InboxItemState newState = call.IsACD ? InboxItemState.HandlingACD : InboxItemState.HandlingNonACD;
                        if (inboxItem.State != InboxItemState.Outbound)
                            inboxItem.State = newState;
                        else if (inboxItem.State == InboxItemState.Outbound)
                        {
                            call.UpdateCallInfo("TimeAgentEstablished", (todaysDate.Add((evt).EventTime.TimeOfDay)).ToString(), true, false);
                        }
                        break;
                }

                // Ringing from any event except delivery stamps TimeOfferedToAgent. It also opens
                // the Pulse window in which caller details keep being refreshed.
                if ((evt.EventType != EventType.CallDeliveredEvent)
                    && ((inboxItem.State == InboxItemState.RingingACD) || (inboxItem.State == InboxItemState.RingingNonACD)))
                {
                    call.UpdateCallInfo("TimeOfferedToAgent", (todaysDate.Add((evt).EventTime.TimeOfDay)).ToString(), true, false);
                    mFirstCheckForCallInfo = DateTime.Now;
                }
                else if ((inboxItem.State == InboxItemState.HandlingACD)
                    || (inboxItem.State == InboxItemState.HandlingNonACD)
                    || (inboxItem.State == InboxItemState.Outbound))
                {
                    // Handling and Outbound items stamp both the established time and the time of
                    // the agent's last response.
                    call.UpdateCallInfo("TimeAgentEstablished", (todaysDate.Add((evt).EventTime.TimeOfDay)).ToString(), true, false);
                    call.UpdateCallInfo("TimeOfLastAgentResponse", (todaysDate.Add((evt).EventTime.TimeOfDay)).ToString(), true, false);
                }
                

                // A warm line pickup or a received event with cause 217 adds one to the call's
                // transfer count under this item's global ID.
                if ((evt is CallEstablishedEvent && ((evt as CallEstablishedEvent).EventCause == CallEstablishedCause.WarmLinePickup))
                    || ((evt is CallReceivedEvent) && ((int)(evt as CallReceivedEvent).EventCause == 217)))
                {
                    m_agent.StatisticManager.CallTracking.IncrementTransferCount(globalID);
                }

                // Caller details such as collected info, ANI, caller name, DNIS and verified
                // digits are copied from the call record into the item. Pulse repeats this for
                // ringing items.
                PopulateItemInfo(inboxItem, call, "PFCOLLECTEDINFO", "PFANI", "PFCALLERNAME",
                    "PFDNIS", "PFDNISNAME", "PFVERIFIEDCOLLECTEDDIGITS");
            }
            else
            {
                Logger.Log(LoggingLevel.Error, "Unable to find call in the Call Linker for GlobalCallId[{0}]", (evt).GlobalCallId.GetFirstCallID());
            }
            return inboxItem;
        }
        /// <summary>
        /// Builds "MitaiVoiceCommand|&lt;active media ID&gt;|&lt;event DN&gt;|&lt;call
        /// ID&gt;|&lt;global call ID JSON&gt;". The call ID is the fourth field, at index 3, which
        /// is what extractCallIDFromMitaiProxyInfo reads back.
        /// </summary>
        private String createMitaiProxyInfo(CallEvent evt, String callID)
        {
            var sb = new StringBuilder("MitaiVoiceCommand");
            sb.Append("|").Append(m_agent.ActiveMedia.ID);
            sb.Append("|").Append((evt).DN);
            sb.Append("|").Append(callID);
            sb.Append("|").Append(((evt).GlobalCallId.ToJson()));
            return sb.ToString();
        }
        private static String extractCallIDFromMitaiProxyInfo(String info)
        {
            return info.Split('|')[3];
        }

        /// <summary>
        /// Returns the employee's CanShowExtendedCallInfo flag. When the agent has no employee, it
        /// returns false, and Pulse then does nothing.
        /// </summary>
        private Boolean CanShowExtendedCallInfo()
        {
            var retVal = false;
            var agent = (VoiceAgent)m_agent;
            if (agent != null)
            {
                if (agent.Employee != null)
                {
                    retVal = agent.Employee.CanShowExtendedCallInfo;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Clears the call's Queue value only when the item is HandlingNonACD. Any other state
        /// keeps it and logs a warning. Errors are logged and not rethrown.
        /// </summary>
        private void ClearInboxItemQueueInfo(ConvMetadata call, InboxItemState currentItemState)
        {
            try
            {
                if (!string.IsNullOrEmpty(call.GetData("Queue")))
                {
                    if (currentItemState == InboxItemState.HandlingNonACD)
                    {
                        call.UpdateCallInfo("Queue", String.Empty, true, false);
                    }
                    else
                    {
                        Logger.Log(LoggingLevel.Warning, "Not Clearing QueueInfo on InboxItem for Agent: [{0}] - CurrentState: [{1}]", m_agent.ID, currentItemState.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }
        }


        /// <summary>
        /// Handles Bridge feature events for the agent's first item that is not a Worktimer item.
        /// It records the monitoring level as OutboundCallType on that call and tracks the
        /// monitored agent's coacher DN. All other feature event types are ignored.
        /// </summary>
        private void ProcessMitaiFeatureEvents(FeatureEvent evt)
        {
            try
            {
                ConvMetadata call = null;
                switch (evt.EventType)
                {
                    case EventType.Bridge:
                        var bridgeEvent = evt as BridgeFeatureEvent;
                        if (Logger.ShouldLog(LoggingLevel.Verbose))
                        {
                            Logger.Log(LoggingLevel.Verbose, "BridgeFeatureEvent Received on Agent [{0}] - DN [{1}] - BridgeStatus: [{2}] - Actionee: [{3}] - BridgeParty: [{4}]", m_agent.Name, m_agent.ID, bridgeEvent.BridgeStatus.ToString(), bridgeEvent.Actionee, bridgeEvent.BridgedParty);
                        }

                        if ((Items != null && Items.Count > 0) || bridgeEvent.BridgeStatus == BridgeStatus.SupervisorCleared)
                        {                            
                            // Worktimer items are skipped, so the bridge applies to the call the
                            // agent is actually on.
                            IAgentInboxItem item = Items.FirstOrDefault(i => 
                                i.State != InboxItemState.Worktimer);

                            if (item != null)
                            {
                                call = m_agent.StatisticManager.CallTracking.GetCallInfo(item.MessageID);
                                if (call != null)
                                {
                                    // The monitored agent is looked up by the bridged party's DN
                                    // on the call's current media.
                                    var agent = (VoiceAgent) m_agent.StatisticManager.GetAgentByReportingDN(call.CurrentMedia.ID, bridgeEvent.BridgedParty);
                                    string callActionee = bridgeEvent.Actionee;

                                    // Changes are made only when the actionee is the item's
                                    // FromAddress and the bridged party resolves to an agent.
                                    if (callActionee.Equals(item.FromAddress) && agent !=null)
                                    {
                                        // agentAddress is true when the actionee is already the
                                        // monitored agent's coacher.
                                        bool agentAddress = callActionee.Equals(agent.CoacherDN);
                                        switch (bridgeEvent.BridgeStatus)
                                        {
                                            // Silent monitor clears the coacher if it was this
                                            // actionee and records the Monitor level. Greeting
                                            // ports are ignored.
                                            case BridgeStatus.SilentMonitor:
                                                if (!IsAgentGreetingPort(callActionee))
                                                {
                                                    agent.CoacherDN = agentAddress ? null : agent.CoacherDN;
                                                    call.UpdateCallInfo("OutboundCallType", SilentMonitorLevel.Monitor.ToString(), true, false);
                                                    RefreshCallInfo(item.MessageID);
                                                }
                                                break;

                                            case BridgeStatus.SilentCoachInitiated:
                                                // Whisper starts only when the agent has no coacher
                                                // or this actionee already is the coacher. The
                                                // actionee is then stored as coacher.
                                                if ((string.IsNullOrEmpty(agent.CoacherDN) | agentAddress) && !IsAgentGreetingPort(callActionee))
                                                {
                                                    agent.CoacherDN = callActionee;
                                                    call.UpdateCallInfo("OutboundCallType", SilentMonitorLevel.Whisper.ToString(), true, false);
                                                    RefreshCallInfo(item.MessageID);
                                                }
                                                break;

                                            // Barge is accepted only from the current coacher. The
                                            // coacher is cleared and the Barge level is recorded.
                                            case BridgeStatus.JoinSession:
                                                if (agentAddress && !IsAgentGreetingPort(callActionee))
                                                {
                                                    agent.CoacherDN = null;
                                                    call.UpdateCallInfo("OutboundCallType", SilentMonitorLevel.Barge.ToString(), true, false);
                                                    RefreshCallInfo(item.MessageID);
                                                }                                              
                                                break;
                                            // A supervisor clear removes only the coacher entry
                                            // and leaves OutboundCallType as it is, which
                                            // UpdateSupervisorMonitoring reads when the call
                                            // clears.
                                            case BridgeStatus.SupervisorCleared:
                                                if (agentAddress)
                                                {
                                                    agent.CoacherDN = null;
                                                }
                                                break;

                                        }
                                    }
                                }
                                else
                                {
                                    Logger.Log(LoggingLevel.Error, "Failed to Find Non WorkTimer InboxItem for Agent [{0}] on DN: [{1}] - EventType: [{2}]",
                                        m_agent.Name, m_agent.ID, evt.EventType.ToString());
                                }
                            }
                            else
                            {
                                //this is a non evaluation call or consult
                                Logger.Log(LoggingLevel.Warning, "Failed to Find InboxItem for Agent [{0}] on DN: [{1}] - EventType: [{2}]",
                                    m_agent.Name, m_agent.ID, evt.EventType.ToString());
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Checks the configured extension whose reporting number equals the DN. It returns true
        /// only if that extension's type is 15 and it is both active and real-time. An empty DN, no
        /// match or a lookup error all give false.
        /// </summary>
        private Boolean IsAgentGreetingPort(String DN)
        {
            Boolean retVal = false;
            try
            {
                if (!string.IsNullOrEmpty(DN))
                {
                    // Using Agents Site
                    foreach (var currRow in Global.YoursiteDS.tblConfig_Extension.Cast<DSYourSite.tblConfig_ExtensionRow>().Where(currRow => (currRow.Reporting == DN)))
                    {
                        // Only the first matching extension row is checked.
                        retVal = (currRow.FKExtensionType == 15 && currRow.isActive && currRow.IsRealTime);
                        break;
                    }

                    if (retVal && Logger.ShouldLog(LoggingLevel.Verbose))
                    {
                        Logger.Log(this, LoggingLevel.Verbose, "Ignoring silent monitor BridgeFeatureEvent from agent greeting port [{0}]", DN);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, LoggingLevel.Error, "Failed to check IsAgentGreetingPort. {0}", e.Message);
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Picks the inbox state for a held call. It returns IntDisconnectWithOutboundMedia when
        /// the existing item is Outbound or already IntDisconnectWithOutboundMedia, and OnHold
        /// otherwise, including on any error.
        /// </summary>
        private InboxItemState GetItemHoldState(BaseCallControlEvent evt)
        {
            try
            {
                InboxItemState holdState = InboxItemState.OnHold;
                string globalID = null;

                if ((evt).GlobalCallId != null)
                {
                    globalID = GetKnownGlobalID((evt).GlobalCallId.GetFirstCallID());
                    if (globalID == null)
                    {
                        globalID = (evt).GlobalCallId.GetFirstCallID();
                    }
                }

                if (!string.IsNullOrEmpty(globalID))
                {
                    var item = m_inbox.Find(c => (c.MessageID == globalID));
                    if (item != null && (item.State == InboxItemState.Outbound || item.State == InboxItemState.IntDisconnectWithOutboundMedia))
                    {
                        holdState = InboxItemState.IntDisconnectWithOutboundMedia;
                    }
                }
                return holdState;
            }
            catch (Exception e)
            {
                Logger.Log(e);
                return InboxItemState.OnHold;
            }
        }
    }
}

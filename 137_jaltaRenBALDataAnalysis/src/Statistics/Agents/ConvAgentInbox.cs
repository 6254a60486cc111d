/*
 * Turns conversation events into agent inbox changes: each event is mapped to adding, re-adding or
 * removing an inbox item in a particular InboxItemState. CreditConversationEvent resolves the
 * agent line for the event, picks a removal state of Abandoned or Removed, and dispatches on the
 * event type. Subclasses supply the two abstract primitives that build and delete items. The
 * protected AddInboxItem helper replaces an existing item, writes timing and agent data into the
 * call metadata, and passes the item to the base inbox. Event-based removals look up the line
 * again and delete the item keyed by that line's LineKey.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Interfaces;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Realtime;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Manages calls in the agent's inbox
    /// </summary>
    internal abstract class ConvAgentInbox : AgentInbox
    {
        /// <summary>
        /// Line used for internal calculations
        /// </summary>
        AgnLineInfo line;

        /// <summary>
        /// Holds the same agent object the base class keeps in m_agent, typed as ConvAgent. It is
        /// used for the ConvAgent-only calls IsAbandonedCallClearedEvent and
        /// RemoveHeldLineByCallId.
        /// </summary>
        private ConvAgent MyConvAgent { get; set; }

        /// <summary>
        /// The base constructor receives the same agent, so m_agent and MyConvAgent always refer to
        /// one object.
        /// </summary>
        public ConvAgentInbox(ConvAgent agent)
            : base(agent)
        {
            this.MyConvAgent = agent;
        }

        /// <summary>
        /// Applies one conversation event to the inbox. A null line is resolved from the agent.
        /// Event types not listed in the switch leave the inbox unchanged. Within a listed type,
        /// some causes or device states also do nothing; for example, Diverted only acts on the
        /// causes QueueTransfer and Ok.
        /// </summary>
        public override void CreditConversationEvent(ConvEvent evt, AgnLineInfo line)
        {
            // Any exception, including one raised when the resolved line is still null and a
            // branch reads its state, is logged and swallowed. That event then has no effect on
            // the inbox.
            try
            {
                // Filled only in the RedirectConsult and RedirectAccept branches.
                global::Elderix.PlatformGateway.Messaging.DeviceId callerDevice = null;
                global::Elderix.PlatformGateway.Messaging.DeviceId calledDevice = null;

                // This assigns the parameter, not the field of the same name. Only the event-based
                // RemoveInboxItem writes the field.
                if (line == null)
                {
                    line = ((ConvAgent)m_agent).GetLineForEvent(evt);
                }

                // Computed once for every event, but only removal branches use it. It tags a
                // removal as Abandoned when the agent reports an abandoned-call clear, otherwise
                // as Removed.
                InboxItemState inboxActionState = (MyConvAgent.IsAbandonedCallClearedEvent(evt)) ? InboxItemState.Abandoned : InboxItemState.Removed;
                switch (evt.EventType)
                {
                    // Removes the item on the line for the event, unconditionally.
                    case EventType.ClearCall:
                        RemoveInboxItem(evt, true, inboxActionState);
                        break;
                    
                    // Reset
                    case EventType.Empty:
                        // Removes every item the inbox holds.
                        ClearInbox();
                        break;

                    case EventType.Established:
                        // Established with any other device state is ignored.
                        if (evt.DeviceState == DeviceState.ACTIVE ||
                            evt.DeviceState == DeviceState.MediaEncryption)
                        {
                            if (evt.ConversationMetadata.IsACD)
                            {
                                // A line already in the Outbound state keeps the item Outbound.
                                // Otherwise the ACD flag in the conversation metadata picks the
                                // handling state.
                                AddInboxItem(evt, line, (line.CurrentLineState == LineStates.Outbound) ?
                                    InboxItemState.Outbound :
                                    InboxItemState.HandlingACD);
                            }
                            else
                            {
                                AddInboxItem(evt, line, (line.CurrentLineState == LineStates.Outbound) ?
                                    InboxItemState.Outbound :
                                    InboxItemState.HandlingNonACD);
                            }
                        }
                        break;

                    // Delayed (live) transfer
                    case EventType.Offer: 
                        // If the line's queue waits for the work timer, the item stays so the work
                        // timer can still be credited to it.
                        if (!ShouldWaitForWorktimer(line.AssociatedQueue))
                        {                            
                            RemoveInboxItem(evt, true, inboxActionState);
                        }								                    
                        break;

                    // Conferenced/Delayed Conferenced/Deflect/Supervisor Barged/Supervisor Listened/Redirected/DTMF from non participant/Waiting party
                    case EventType.DeviceUpdate:
                        // The device state chooses the action. A Passive state while the queue
                        // waits for the work timer, or while the agent is in work timer, matches
                        // no branch and changes nothing.
                        if (evt.DeviceState == DeviceState.RINGING)
                        {                            
                            // If the agent's employee is the calling device, this agent placed the
                            // call, so the ringing item is Outbound.
                            bool isInboxOwner = m_agent.Employee.Equals(evt.GetDeviceByType(DeviceType.Calling));
                            if (isInboxOwner)
                            {
                                AddInboxItem(evt, line, InboxItemState.Outbound);
                            }
                            else
                            {
                                if (evt.ConversationMetadata.IsACD)
                                {
                                    AddInboxItem(evt, line, InboxItemState.RingingACD);
                                }
                                else
                                {
                                    AddInboxItem(evt, line, InboxItemState.RingingNonACD);
                                }
                            }
                        }
                        else if (evt.DeviceState == DeviceState.HELD)
                        {                        
                            // Both HELD and Idle device states produce an OnHold item.
                            AddInboxItem(evt, line, InboxItemState.OnHold);
                        }                        
                        // If the !m_agent == active  & passive & endpoint then agent is consulted by an external party, who never transferes the case -> clear case
                        else if (evt.DeviceState == DeviceState.Passive && !ShouldWaitForWorktimer(line.AssociatedQueue) && !m_agent.IsWorkTimer)
                        {
                            // Only reached for Passive when neither the queue nor the agent is
                            // waiting on the work timer.
                            RemoveInboxItem(evt, true, inboxActionState);
                        }
                        // redirect consult for existing non-acd calls do not give us the device active state 
                        else if (evt.DeviceState == DeviceState.ACTIVE)
                        {
                            // The same mapping as Established, for redirect consults that report
                            // ACTIVE only through a device update.
                            if (evt.ConversationMetadata.IsACD)
                            {
                                AddInboxItem(evt, line, (line.CurrentLineState == LineStates.Outbound) ?
                                    InboxItemState.Outbound :
                                    InboxItemState.HandlingACD);
                            }
                            else
                            {
                                AddInboxItem(evt, line, (line.CurrentLineState == LineStates.Outbound) ?
                                    InboxItemState.Outbound :
                                    InboxItemState.HandlingNonACD);
                            }
                        }
                        else if (evt.DeviceState == DeviceState.Idle)
                        {                            
                            AddInboxItem(evt, line, InboxItemState.OnHold);
                        }                                            
                        break;
                                        
                    // Consult s (agent initiated a transfer)
                    case EventType.QueueTransferConsult:
                        // Agent-initiated consult transfers are always shown as Outbound.
                        AddInboxItem(evt, line, InboxItemState.Outbound);
                        break;

                    // Conversation timer kick
                    case EventType.ConversationTimerKick:
                        // The resume handling below runs only for chat media with at least one
                        // connection ID. Every timer kick, chat or not, then re-adds the item as
                        // handling.
                        if (evt.ConnectionIDs != null && evt.ConnectionIDs.Count > 0)
                        {
                            if (evt.MyConversationEvent != null && evt.MyConversationEvent.MediaType == MediaType.Chat)
                            {
                                // The first connection's CallId locates the earlier event for that
                                // call. Its item is removed through that earlier event's line.
                                ConvEvent previousCallEvent = m_agent.StatisticManager.CallTracking.GetConvEventByCallId(evt.ConnectionIDs[0].CallId);
                                if (previousCallEvent != null)
                                {
                                    // resume call
                                    RemoveInboxItem(previousCallEvent, true, inboxActionState);
                                    // Also drops the agent's held-line record for the resumed
                                    // call.
                                    MyConvAgent.RemoveHeldLineByCallId(evt.ConnectionIDs[0].CallId);
                                }
                                else if (m_agent is ConvAgent)
                                {                                                                        
                                    //try the id we have recorded for this line havent found the correct missing event
                                    AgnLineInfo lineInfo = ((ConvAgent)m_agent).LinesEnumerable.FirstOrDefault(l => LineStateHelper.IsOnHold(l.CurrentLineState));
                                    // Fallback when no earlier event is tracked: the first line
                                    // that is on hold is treated as the resumed call. Its
                                    // CurrentCall is used both as the inbox id and as the
                                    // held-line id.
                                    if (lineInfo != null)
                                    {                                        
                                        RemoveInboxItem(true, lineInfo.CurrentCall, inboxActionState);                                        
                                        MyConvAgent.RemoveHeldLineByCallId(lineInfo.CurrentCall);
                                    }                                    
                                }
                                // get the call to clear the hold originator
                                ConvMetadata call = m_agent.StatisticManager.CallTracking.GetCallById(evt.GlobalCallId);
                                // Clears hold and transfer initiators on the call for this event's
                                // global id, once the resumed call's hold state has been undone.
                                if (call != null)
                                {
                                    call.ClearAllHoldInitiators();
                                    call.ClearAllTransferInitiators();
                                }
                            }
                        }
                        // Unlike Established, this does not check for an Outbound line state.
                        if (evt.ConversationMetadata.IsACD)
                        {
                            AddInboxItem(evt, line, InboxItemState.HandlingACD);
                        }
                        else
                        {
                            AddInboxItem(evt, line, InboxItemState.HandlingNonACD);
                        }
                        break;
                    
                    // Monitoring Session
                    case EventType.MonitoringSessionTerminated:                        
                        // The monitoring item is kept while the queue waits for the work timer or
                        // the agent is in work timer.
                        if(!ShouldWaitForWorktimer(line.AssociatedQueue) && !m_agent.IsWorkTimer)
                        {                            
                            RemoveInboxItem(evt, true, inboxActionState);
                        }
                        break;

                    // Remove the outbound item with a canceled state 
                    // but keep the idle state           
                    case EventType.CancelQueueTransferConsult:
                        // Removal by line key, using the same state as other removals.
                        RemoveInboxItem(evt, true, inboxActionState);
                        break;

                    // RedirectConsult
                    case EventType.RedirectConsult:
                        // For a call-forward cause whose called device is this agent's own line
                        // URI, the item is removed and nothing is re-added.
                        calledDevice = evt.GetDeviceIdByType(DeviceType.Called);

                        // Calling ICD number?
                        if (EnumHelper.IsCallForward(evt.EventCause) && calledDevice != null && calledDevice.Id.Equals(m_agent.Employee.LineUri))
                        {
                            RemoveInboxItem(evt, true, inboxActionState);
                            break;
                        }

                        if (EnumHelper.IsCallForward(evt.EventCause) && calledDevice != null)
                        {
                            // Records the forwarding device id under both keys, so later readers
                            // find it under either.
                            evt.ConversationMetadata.UpdateCallInfo("CallForwardFrom", calledDevice.Id, true);
                            evt.ConversationMetadata.UpdateCallInfo("Redirect", calledDevice.Id, true);
                        }

                        // The event arrives for both the calling and the called party. The calling
                        // device decides which side this agent is on.
                        callerDevice = evt.GetDeviceIdByType(DeviceType.Calling);
                        // Is the redirect for us? - redirectConsult is called both for call for a calling device and for the device of the called party
                        if (callerDevice != null && callerDevice.Id.Equals(m_agent.Employee.LineUri))
                        {
                            // This agent is the calling party, so the item is Outbound.
                            AddInboxItem(evt, line, InboxItemState.Outbound);
                        }
                        else
                        {
                            // This agent is being redirected to, so the item rings. The metadata
                            // ACD flag picks RingingACD or RingingNonACD.
                            AddInboxItem(evt, line, evt.ConversationMetadata.IsACD ? InboxItemState.RingingACD : InboxItemState.RingingNonACD);
                        }
                        break;

                    // Queue consult
                    case EventType.QueueConsult:                        
                        AddInboxItem(evt, line, InboxItemState.Outbound);
                        break;

                    // RedirectAccept
                    case EventType.RedirectAccept:
                        // Written only by TryParse. It serves just as a check that the global call
                        // id is numeric.
                        int intValue;
                        // MDC call arrives at the agent
                        if (evt.IsNative && int.TryParse(evt.GlobalCallId, out intValue))
                        {
                            // A native event whose global call id parses as an integer takes the
                            // called side from the InternalCallId device. Other events use the
                            // Called device.
                            calledDevice = evt.GetDeviceIdByType(DeviceType.InternalCallId);                        
                        }
                        else
                        {                            
                            // look for ICD number (IN RTPDefaultTranslationConfig)
                            calledDevice = evt.GetDeviceIdByType(DeviceType.Called);
                        }

                        // Same forwarding bookkeeping as RedirectConsult, but with the called
                        // device chosen just above.
                        if (EnumHelper.IsCallForward(evt.EventCause) && calledDevice != null)
                        {
                            evt.ConversationMetadata.UpdateCallInfo("CallForwardFrom", calledDevice.Id, true);
                            evt.ConversationMetadata.UpdateCallInfo("Redirect", calledDevice.Id, true);
                        }

                        callerDevice = evt.GetDeviceIdByType(DeviceType.Calling);
                        
                        // cold transfer consult
                        if (evt.ConversationMetadata.IsACD) //when we don't know it's an ACD call we don't get this info so we use the Wait for WorkTimer later on this is cold transfer consult
                        {
                            // ACD calls go straight to HandlingACD, whatever the calling and
                            // called devices are.
                            AddInboxItem(evt, line, InboxItemState.HandlingACD);
                        }
                        else
                        {
                            // Is the redirect for us?
                            if (callerDevice != null &&
                                ((calledDevice != null && callerDevice.Id.Equals(calledDevice.Id))
                                || callerDevice.Id.Equals(m_agent.Employee.LineUri)))
                            {                                
                                // Outbound when the caller matches the called device, or when the
                                // caller is this agent's own line.
                                AddInboxItem(evt, line, InboxItemState.Outbound);
                            }
                            else
                            {                             
                                // A non-ACD redirect accept that neither comes from nor goes to
                                // this agent's line adds no item.
                                if (calledDevice != null && calledDevice.Id.Equals(m_agent.Employee.LineUri))
                                {
                                    AddInboxItem(evt, line, InboxItemState.HandlingNonACD);
                                }
                            }
                        }                        
                        break;

                    //queuecompleted on MDC Confirm Device Status
                    case EventType.QueueCompleted:
                        // QueueCompleted is always shown as OnHold.
                        AddInboxItem(evt, line, InboxItemState.OnHold);
                        break;

                    // Diverted
                    case EventType.Diverted:
                        // Causes other than QueueTransfer and Ok leave the inbox unchanged.
                        if (evt.EventCause == EventCause.QueueTransfer)
                        {
                            AddInboxItem(evt, line, InboxItemState.Outbound);
                        }
                        else if (evt.EventCause == EventCause.Ok) //Diverted from conversation is a delayed transfer
                        {
                            // With cause Ok, the item state is copied from the line's current
                            // state. Unmapped line states give InboxItemState.Unknown.
                            InboxItemState itemState = ItemInboxStateForLineState(line.CurrentLineState);
                            // For example, a line in NonACD yields HandlingNonACD, while a line in
                            // Worktimer yields Worktimer.
                            AddInboxItem(evt, line, itemState);
                        }
                        break;

                    // SuspendConversation - Close		
                    case EventType.ConversationClosed:
                        // Null metadata falls to the non-ACD branch instead of throwing.
                        if (evt.ConversationMetadata != null && evt.ConversationMetadata.IsACD)
                        {
                            AddInboxItem(evt, line, (line.CurrentLineState == LineStates.Outbound) ?
                                InboxItemState.Outbound :
                                InboxItemState.HandlingACD);
                        }
                        else
                        {
                            AddInboxItem(evt, line, (line.CurrentLineState == LineStates.Outbound) ?
                                 InboxItemState.Outbound :
                                 InboxItemState.HandlingNonACD);
                        }
                        break;

                    // WiresReadyForCommand (ringTo transfer) 
                    case EventType.WiresReadyForCommand:
                        // Set by Contains. It is the inbox id matching the event's global call id.
                        string callId;
                        // ignore if IC is not an InboxItem
                        if (Contains(evt.GlobalCallId, out callId))
                        {
                            // Stays Unknown if no item in m_inbox has that id, and the item is
                            // then re-added as Unknown.
                            InboxItemState itemState = InboxItemState.Unknown;
                            // Get the inbox item state
                            foreach (IAgentInboxItem item in m_inbox)
                            {
                                //item exists move to active state
                                if (item.MessageID.Equals(callId))
                                {
                                    // The first item whose MessageID equals the id supplies its
                                    // state. Re-adding with that state refreshes the item from
                                    // this event without changing how it is shown.
                                    itemState = item.State;
                                    break;
                                }
                            }

                            // The item is refreshed with the current event and line but keeps the
                            // state it already had.
                            AddInboxItem(evt, line, itemState);
                        }
                        break;

                    // A timed out deflect will still get it's Workitem for thirty seconds                    
                    case EventType.Deflect:
                        // A park deflect puts the call on hold instead of removing it.
                        if (evt.IsParkEvent)
                        {
                            AddInboxItem(evt, line, InboxItemState.OnHold);
                        }
                        else
                        {
                            // Only a ring-no-answer deflect can remove the item. Other causes
                            // leave it in place.
                            if (evt.EventCause == EventCause.RNA)
                            {
                                // Removes when both hold: some item is in Worktimer, and a
                                // non-Worktimer item has this event's global call id. It also
                                // removes when neither the queue nor the agent is waiting on the
                                // work timer.
                                if ((Items.FirstOrDefault(item => item.State == InboxItemState.Worktimer) != null &&
                                     Items.FirstOrDefault(item => item.State != InboxItemState.Worktimer && item.MessageID == evt.GlobalCallId) != null) ||
                                    (!ShouldWaitForWorktimer(line.AssociatedQueue) && !m_agent.IsWorkTimer))
                                {
                                    RemoveInboxItem(evt, true, inboxActionState);
                                }
                            }
                        }
                        break;

                    // Worktimer 
                    // QueueWaitCompleted
                    case EventType.QueueWaitCompleted:
                        // Only TransferReject and NormalClear are handled. Any other cause leaves
                        // the inbox unchanged.
                        if (evt.EventCause == EventCause.TransferReject)
                        {
                            // A rejected transfer moves the item into the Worktimer state.
                            AddInboxItem(evt, line, InboxItemState.Worktimer);
                        }
                        else if (evt.EventCause == EventCause.NormalClear)
                        {
                            RemoveInboxItem(evt, true, inboxActionState);
                        }
                        break;
                }                
            }
            catch (Exception ex)
            {
                // The logged method name differs from this class's name, so search the logs for
                // that prefix.
                Logger.Log(Level.Error, "AgnAgentInbox::CreditConversationEvent - {0} - {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds a new inbox item.
        /// </summary>
        /// <param name="evt">The event that contains the Conversation</param>
        /// <param name="line">The AgnLineInfo that the conversation is on</param>
        /// <param name="state">The state of the inbox item</param>
        protected abstract void AddInboxItem(ConvEvent evt, AgnLineInfo line, InboxItemState state);

        /// <summary>
        /// Adds an inbox item, replacing the item with the given id.
        /// </summary>
        protected void AddInboxItem(AgentInboxItem item, string callIdToRemove, DateTime time, ConvMetadata metadata = null, bool delta = false)
        {
            // Logs the incoming item's id, the agent id and the new state before any change is
            // made.
            Logger.Log(Level.Debug, "InboxTrace::ConvAgentInbox::AddInboxItem() Using inbox item ID [{0}] for agent [{1}]. New State [{2}]",
                    item.MessageID,
                    m_agent.ID,
                    item.State.ToString());

            // Deletes the old item first, so an item re-added under the same id replaces it rather
            // than existing alongside it. The delta flag passes through unchanged, and the removal
            // is always tagged Removed.
            RemoveInboxItem(delta, callIdToRemove, InboxItemState.Removed);

            // Without metadata the item is added as given, with no call info updates and no
            // populated fields.
            if(metadata != null)
            {
                Logger.Log(Level.Debug, "InboxTrace::Populating Inbox item [{0}] with info: Caller[{1}] CalledParty[{2}] MediaSpecificInfo[{3}]",
                item.MessageID, metadata.GetData("PFCALLERNAME"), metadata.GetData("PFDNISNAME"), item.MediaSpecificInfo);

                // Replaces MediaSpecificInfo with the metadata's linked id list. The log call
                // above runs before this line.
                item.MediaSpecificInfo = metadata.GetLinkedIDListString();
                               
                // Ringing items stamp the offer time on the call. HandlingACD items stamp the
                // establish time. Other states, including HandlingNonACD, stamp nothing.
                if (item.State == InboxItemState.RingingACD || item.State == InboxItemState.RingingNonACD)
                {
                    // Uses the time passed by the caller, formatted with DateTime.ToString, not
                    // the current clock.
                    metadata.UpdateCallInfo("TimeOfferedToAgent", time.ToString());
                    // An agent with an empty PKey offers the call without recording a receiving
                    // agent.
                    if (m_agent.PKey != Guid.Empty)
                    {
                        metadata.UpdateCallInfo("ReceivingAgent", m_agent.PKey.ToString(), true );
                    }
                }
                else if (item.State == InboxItemState.HandlingACD)
                {
                    // Records when an ACD call was established with this agent, using the caller's
                    // time.
                    metadata.UpdateCallInfo("TimeAgentEstablished", time.ToString());                            
                }
                                                 
                // Copies the listed metadata fields onto the item.
                PopulateItemInfo(item, metadata, "PFCOLLECTEDINFO", "PFANI", "PFCALLERNAME", "ToAddress", "ToName");
               
            }
            // Now add the item to the inbox collection
            base.AddInboxItem(item, "", false);
        }

        /// <summary>
        /// Removes the inbox item
        /// </summary>
        /// <param name="evt">The conv event information</param>
        /// <param name="addDelta">Add the data to the delta</param>
        /// <param name="state">InboxItemState to be used for logging</param>
        protected virtual void RemoveInboxItem(ConvEvent evt, bool addDelta, InboxItemState state)
        {
            // Writes the class field, not a local. The line is looked up again here even when
            // CreditConversationEvent was given one.
            line = ((ConvAgent)m_agent).GetLineForEvent(evt);
            // If no line matches the event, nothing is removed.
            if (line != null)
            {
                // Line exists
                string key = line.LineKey;
                // The line's LineKey is used as the inbox id to remove.
                RemoveInboxItem(addDelta, key, state);
            }
        }

        /// <summary>
        /// Abstract method for removing an inbox item
        /// </summary>
        /// <param name="addDelta">Add the removal to the delta</param>
        /// <param name="id">The id to remove from the inbox</param>
        protected abstract void RemoveInboxItem(bool addDelta, string id, InboxItemState state);

        /// <summary>
        /// Gets the item state for a line state
        /// </summary>
        /// <param name="currentLineState">The line state</param>
        /// <returns></returns>
        protected InboxItemState ItemInboxStateForLineState(LineStates currentLineState)
        {
            // Line states not listed here map to Unknown. NonACDHold maps to OnHold because there
            // is no separate non-ACD hold item state.
            InboxItemState eState = InboxItemState.Unknown;
            // Get the new state                
            switch (currentLineState)
            {
                // A plain Ringing line maps to the ACD ringing state. Only NonACDRinging gives
                // RingingNonACD.
                case LineStates.Ringing:
                    eState = InboxItemState.RingingACD;
                    break;
                case LineStates.ACD:
                    eState = InboxItemState.HandlingACD;
                    break;
                case LineStates.ACDHold:
                    eState = InboxItemState.OnHold;
                    break;
                case LineStates.NonACDRinging:
                    eState = InboxItemState.RingingNonACD;
                    break;
                case LineStates.NonACD:
                    eState = InboxItemState.HandlingNonACD;
                    break;
                case LineStates.NonACDHold:
                    eState = InboxItemState.OnHold;
                    break;
                case LineStates.Outbound:
                    eState = InboxItemState.Outbound;
                    break;
                // Hold on an outbound line keeps its own outbound hold state instead of plain
                // OnHold.
                case LineStates.OutboundHold:
                    eState = InboxItemState.OutboundOnHold;
                    break;
                case LineStates.Worktimer:
                    eState = InboxItemState.Worktimer;
                    break;
            }

            // For example, OutboundHold yields OutboundOnHold, and a state absent from the switch
            // yields Unknown.
            return eState;
        }

        /// <summary>
        /// Removes all items in the inbox
        /// </summary>
        protected void ClearInbox()
        {            
            // The count of m_inbox is tested, but the ids removed come from m_inboxMessageIds.
            if (m_inbox.Count > 0)
            {                
                // The ids are copied to an array first, so the loop does not enumerate a
                // collection that each removal may change.
                string[] arrayIds = new string[m_inboxMessageIds.Count];
                m_inboxMessageIds.CopyTo(arrayIds);
                for (int i = 0; i < arrayIds.Length; i++)
                {
                    // Every id is removed with the delta flag set and tagged Removed.
                    RemoveInboxItem(true, arrayIds[i], InboxItemState.Removed);                    
                }
            }
        }
    }
}

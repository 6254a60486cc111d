namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
    using jaltaRen.Realtime;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
    using jaltaRen.Framework.ContactCenterManagement.Realtime.Common;
    using jaltaRen.Interfaces;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.Event;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

    using global::Elderix.PlatformGateway.Messaging;

    /// <summary>
    /// Keeps a map from each conversation UniqueID to the inbox message id currently shown for it,
    /// because the message id can change during a call while the UniqueID stays the same.
    /// </summary>
    internal class AgnAgentInbox : ConvAgentInbox
    {
        #region Private Variables
        /// <summary>
        /// All the inbox items for a given agents are maintained in a collection. Need to have a mapping between 
        /// PF's event and the corresponding inbox item that represents the call, this collection helps in lookups
        /// </summary>
        private Dictionary<Guid, string> mPfUniqueIdToInboxId;
        #endregion

        public AgnAgentInbox(ConvAgent agent)
            : base(agent)
        {
            mPfUniqueIdToInboxId = new Dictionary<Guid, string>();
        }

        /// <summary>
        /// Puts an inbox item back into delivery when its line is on hold.
        /// </summary>
        public override void ForceItemIntoHoldState(string id, Statistics.Extension.LineStates currentState, ConvEvent cEvent)
        {
            string agentInboxItemId = id;

            // check if pfUniqueID is already mapped to inbox item
            if (cEvent.ConversationMetadata != null)
            {
                // On a miss the passed id is kept.
                string mappedId;
                if (mPfUniqueIdToInboxId.TryGetValue(cEvent.ConversationMetadata.UniqueID, out mappedId))
                {
                    agentInboxItemId = mappedId;
                }
            }

            if (!string.IsNullOrEmpty(agentInboxItemId) && this.Contains(agentInboxItemId))
            {
                switch (currentState)
                {
                    case LineStates.ACDHold:
                    case LineStates.NonACDHold:
                    case LineStates.OutboundHold:
                        //remove agent inboxitem from 'due 6 sec selected' state as this agent was selected since it got roundrobin
                        RemoveInboxItem(false, agentInboxItemId, InboxItemState.SelectedDelivery);

                        // A new Delivery item replaces the SelectedDelivery one under the same
                        // message id.
                        AgentInboxItem item = new AgentInboxItem(agentInboxItemId, InboxItemState.Delivery);
                        if (cEvent.ConversationMetadata != null)
                        {
                            item.MediaSpecificInfo = cEvent.ConversationMetadata.GetLinkedIDListString();


                            PopulateItemInfo(item, cEvent.ConversationMetadata
                                            , "PFCOLLECTEDINFO"
                                            , "PFANI"
                                            , "PFCALLERNAME"
                                            , "ToAddress"
                                            , "ToName"
                                            , null);
                        }

                        //add a copy of inbox item to this agent inbox with 'delivery' state
                        AddInboxItem(item);
                        break;
                    default:
                        break;
                }
            }
        }

        protected override void RemoveInboxItem(ConvEvent evt, bool addDelta, InboxItemState state)
        {
            if (evt.ConversationMetadata == null) { return; }

            string messageId = string.Empty;
            // A mapped conversation is removed with the caller's state and unmapped. The fallback
            // paths below always report Removed.
            if (mPfUniqueIdToInboxId.TryGetValue(evt.ConversationMetadata.UniqueID, out messageId))
            {
                this.RemoveInboxItem(addDelta, messageId, state);
                mPfUniqueIdToInboxId.Remove(evt.ConversationMetadata.UniqueID);
                return;
            }

            //Get call id from last action on the phone/event
            string callId = this.GetCorrectMessageIdFromEvent(evt, (m_agent as ConvAgent).CurrentCredittingLine);
            if (!string.IsNullOrEmpty(callId))
            {
                this.RemoveInboxItem(addDelta, callId, InboxItemState.Removed);
                return;
            }

            // As a last resort, the original global call id is used as the message id.
            this.RemoveInboxItem(addDelta, evt.ConversationMetadata.OriginalGlobalCallId, InboxItemState.Removed);
        }

        protected override void AddInboxItem(ConvEvent evt, AgnLineInfo line, InboxItemState state)
        {
            if (evt.ConversationMetadata == null)
            {
                Logger.Log(Level.WARN, "InboxTrace::AgnAgentInbox::AddInboxItem() - Event's conversation is null. Unable to add the item to inbox. Agent[{0}] Event[{1}]", this.m_agent.ID, evt.ToStringVerbose());
                return;
            }

            string messageId = string.Empty;
            // Get message id from Supervisor call. If the call does not involve supervisor it would be GCID.
            //if this conversation is agent initiated call or monitor , and this agent
            //opted for call to be monitored or is monitoring someone else, the callid retrieved is supervisor/monitor callid
            //else get the client call id from the event
            string inboxMessageId = this.GetCorrectMessageIdFromEvent(evt, line);
            if (string.IsNullOrEmpty(inboxMessageId))
            {
                Logger.Log(Level.WARN, "InboxTrace::AgnAgentInbox::AddInboxItem() - No call id retrieved from the conversation, unable to add the item to inbox. Agent[{0}] Event[{1}]", this.m_agent.ID, evt.ToStringVerbose());
                return;
            }

            AgentInboxItem item = null;
            //Prevent manual out from going to delivery
            if (line.CurrentLineState == LineStates.OutboundHold && state.IsOnHold())
                state = InboxItemState.ManualOutForDeliveryOnHold;
            
            // Known conversation: the new id replaces the previously mapped one.
            // isDifferentMessageId tells the base class whether the old id must be dropped. The
            // map then points at the new id.
            if (mPfUniqueIdToInboxId.TryGetValue(evt.ConversationMetadata.UniqueID, out messageId))
            {

                bool isDifferentMessageId = false;

                // In agn, message ID changes can result in multiple consecutive calls,
                // for example accepting call and putting it on hold re-sync.
                // We need to add a new inbox item with verbose statistics off for
                // any line state changes even if message ID is the same.
                {
                    isDifferentMessageId = messageId != inboxMessageId;
                   
                    Logger.Log(Level.TRACE, new Token(typeof(AgentInbox)), "InboxTrace::Adding inbox item with ID {0}. Removing [{1}] Event[{2}-{3}]", inboxMessageId, messageId, evt.EventType, evt.DeviceState);
                    item = new AgentInboxItem(inboxMessageId, state);
                    this.AddInboxItem(item, messageId, evt.EventTime, evt.ConversationMetadata, isDifferentMessageId);

                    mPfUniqueIdToInboxId[evt.ConversationMetadata.UniqueID] = inboxMessageId;
                }
            }
            else
            {
                Logger.Log(Level.TRACE, new Token(typeof(AgentInbox)), "InboxTrace::New call. Adding inbox item with ID {0}. Removing [{1}] Event[{2}-{3}]", inboxMessageId, messageId, evt.EventType, evt.DeviceState);
                item = new AgentInboxItem(inboxMessageId, state);
                this.AddInboxItem(item, inboxMessageId, evt.EventTime, evt.ConversationMetadata, false);
                // Dictionary.Add throws if the UniqueID is already mapped, but the TryGetValue
                // branch above rules that out.
                mPfUniqueIdToInboxId.Add(evt.ConversationMetadata.UniqueID, inboxMessageId);
            }

            setNativeProperty(item, evt);

            // Added to support wrap up time realtime statistics
            if (line.IsWorktimer && line.AssociatedQueue != null)
            {
                item.QueueID = line.AssociatedQueue.PKey;
            }
        }

        private void setNativeProperty(AgentInboxItem item, ConvEvent evt)
        {
            if (item == null || evt == null || evt.ConversationMetadata == null)
            {
                return;
            }

            ConvMetadata convMetadata = evt.ConversationMetadata;
            item.Native = convMetadata.Native;
        }

        /// <summary>
        /// Removes an item from the inbox.
        /// </summary>
        /// <param name="id">The id to use for removal.</param>
        /// <param name="addDelta">Flag indicating whether the delta should be updated.</param>
        protected override void RemoveInboxItem(bool addDelta, string id, InboxItemState state = InboxItemState.Removed)
        {
            Logger.Log(Level.TRACE, "InboxTrace::AgnAgentInbox::RemoveInboxItem() Using inbox item ID [{0}] for agent [{1}].", id, this.m_agent.ID);
            // The id is dropped from the id set even if no matching item exists in the inbox.
            this.m_inboxMessageIds.Remove(id);

            for (int i = 0; i < this.m_inbox.Count; i++)
            {
                if (this.m_inbox[i].MessageID == id)
                {
                    InboxItemState itemState = state;
                    this.m_inbox.RemoveAt(i);
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, "InboxTrace::AgnAgentInbox::RemoveInboxItem - Removing item with id [{0}] for agent [{1}]", id, this.m_agent.ID);
                    }
                    // Without addDelta the item disappears silently, and no delta entry is
                    // produced.
                    if (!addDelta)
                    {
                        break;
                    }

                    //Removing the old agent inbox - as per prev implementation the last event wins for a removal
                    int deltaIdx = GetIndexForMessageId(this.m_delta, id);
                    if (deltaIdx >= 0)
                    {
                        IAgentInboxItem oldItem = this.m_delta[deltaIdx];
                        this.m_delta.RemoveAt(deltaIdx);
                        Logger.Log(Level.TRACE, this.AgtLoggingToken,
                            "Delta Inbox [remove] - AgnAgentInbox::RemoveInboxItem ID: [{0}] - State: [{1}] - AgtID: [{2}]",
                            oldItem.MessageID, oldItem.State.ToString(), this.AgentID);
                    }

                    var newItem = new AgentInboxItem(id, itemState);
                    this.m_delta.Add(newItem);
                    Logger.Log(Level.TRACE, this.AgtLoggingToken,
                        "Delta Inbox [add] - AgnAgentInbox::RemoveInboxItem ID: [{0}] - State: [{1}] - AgtID: [{2}]",
                        newItem.MessageID, newItem.State.ToString(), this.AgentID);

                    this.Dirty = true;
                    break;
                }
            }
        }

        public override void ForceRemovalOfInboxItems()
        {
            // Each removal is reported as Removed with a delta. The map is cleared afterwards,
            // not inside the loop, because removing entries while enumerating would throw.
            foreach (var item in this.mPfUniqueIdToInboxId)
            {
                this.RemoveInboxItem(true, item.Value);
            }

            this.mPfUniqueIdToInboxId.Clear();
        }

        public override void UpdateInboxItem(AgnLineInfo line, ConvEvent evt)
        {
            // Only conversations already in the map are updated. Unknown ones are ignored, but are
            // logged when the event is a work-timer request.
            if (evt.ConversationMetadata != null && this.mPfUniqueIdToInboxId.ContainsKey(evt.ConversationMetadata.UniqueID))
            {
                AddInboxItem(evt, line, ItemInboxStateForLineState(line.CurrentLineState));
                return;
            }

            if (evt.EventType == EventType.WorkTimerRequest)
            {
                Logger.Log(Level.WARN, this.AgtLoggingToken, "Failed to UpdateInboxItem for WorkTimer - Could Not Find UniqueID: [{0}] in mPfUniqueIdToInboxId - EvtCause: [{1}] - event CallID: [{2}]", 
                    evt.ConversationMetadata?.UniqueID, evt.EventCause, evt.GlobalCallId);
            }
        }

        public override void UpdateMergedInboxItems(AgnLineInfo line, DateTime time, ConvMetadata metadata, ConvMetadata deadCall)
        {
            var state = ItemInboxStateForLineState(line.CurrentLineState);
            string messageId = String.Empty;
            AgentInboxItem item = null;

            // A merged call that is already mapped keeps its message id and only takes the new
            // state.
            if (mPfUniqueIdToInboxId.TryGetValue(metadata.UniqueID, out messageId))
            {
                item = new AgentInboxItem(messageId, state);
                this.AddInboxItem(item, messageId, time, metadata, false);
            }
            else
            {
                if (state == InboxItemState.Unknown)
                {
                    Logger.Log(Level.WARN, "InboxTrace::AgnAgentInbox::UpdateInboxItem() - Conversation Inbox Item state is Unknown. Unable to add item. Agent[{0}] GCID[{1}]", m_agent.ID, metadata.OriginalGlobalCallId);
                    return;
                }
                else if (state == InboxItemState.Resolved)
                {
                    // A resolved merge inherits the dead call's message id, so the surviving
                    // conversation continues the same inbox item.
                    if (metadata is AgnConvMetadata && (mPfUniqueIdToInboxId.TryGetValue(deadCall.UniqueID, out messageId)))
                    {
                        item = new AgentInboxItem(messageId, state);
                        this.AddInboxItem(item, messageId, time, metadata, false);
                        mPfUniqueIdToInboxId.Add(metadata.UniqueID, messageId);
                    }
                }
                else
                {
                    AgnConvMetadata agnMetadata = metadata as AgnConvMetadata;
                    if (agnMetadata != null)
                    {
                        // Any other state starts a new item keyed by the SIP original call id.
                        item = new AgentInboxItem(agnMetadata.SipGcid.OriginalCallId, state);
                        this.AddInboxItem(item, agnMetadata.SipGcid.OriginalCallId, time, metadata, false);
                        mPfUniqueIdToInboxId.Add(metadata.UniqueID, agnMetadata.SipGcid.OriginalCallId);
                    }
                    else
                    {
                        Logger.Log(Level.WARN, "InboxTrace::AgnAgentInbox::UpdateInboxItem() - Conversation is not agnostic, unable to retrieve correct call id. Agent[{0}] GCID[{1}]", m_agent.ID, metadata.OriginalGlobalCallId);
                    }
                }

            }

            //Update CurrentInboxItem property from the call's LastEvent
            setNativeProperty(item, metadata.LastEvent);

        }

        public override void ForceRemovalOfInboxItems(ConvMetadata call)
        {
            if (call != null)
            {
                string messageId = string.Empty;
                if (this.mPfUniqueIdToInboxId.TryGetValue(call.UniqueID, out messageId))
                {
                    this.RemoveInboxItem(true, messageId);
                    this.mPfUniqueIdToInboxId.Remove(call.UniqueID);
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Attempts to retrieve an inbox itemid from the device and call id in the evt.
        /// </summary>
        /// <param name="evt"></param>
        /// <returns></returns>
        private string GetCorrectMessageIdFromEvent(ConvEvent evt, AgnLineInfo line)
        {

            // Returns an empty string when the metadata is not agnostic or the line is null.
            // Callers treat empty as "no id".
            var device = evt.GetDeviceByType(DeviceType.Calling);
            var agnMetadata = evt.ConversationMetadata as AgnConvMetadata;
            string retVal = string.Empty;
            if (agnMetadata == null || line == null)
                return retVal;

            var stateDevice = device as StatsEmployee.StatisticsEmployee;

            if (stateDevice != null)
            {
                string supAgntId = (stateDevice.ActiveVoiceAgent != null) ? agnMetadata.GetSupervisorForAgent(stateDevice.ActiveVoiceAgent.PKey.ToString()) : null;
                // When the calling employee's supervisor for this call is this agent, the monitor
                // leg (the event's global call id) is used and recorded for this employee.
                if (supAgntId != null && supAgntId.Equals(this.m_agent.EmployeeID))
                {
                    //Empl initiated a consult/virtual call and assigned agn supervisor to this call
                    //In order to show monitor state this conv agent needs the monitor call id
                    if (agnMetadata.SipGcid.CallLegsByEmployeePkey.ContainsKey(this.m_agent.Employee.PKey.ToString()))
                    {
                        agnMetadata.SipGcid.CallLegsByEmployeePkey[this.m_agent.Employee.PKey.ToString()] = evt.GlobalCallId;
                    }
                    return evt.GlobalCallId;
                }
            }

            // A leg already recorded for this employee takes priority over line-based resolution.
            if (agnMetadata.SipGcid.CallLegsByEmployeePkey.ContainsKey(this.m_agent.Employee.PKey.ToString()))
            {
                retVal = agnMetadata.SipGcid.CallLegsByEmployeePkey[this.m_agent.Employee.PKey.ToString()];
            }
            else if (string.IsNullOrEmpty(line.OtherLegId))
            {
                if (device != null && device.Equals(this.m_agent.Employee))
                {
                    //this is an inbound call to this agent
                    //If the SIP leg for incoming call is not available it means 5 second delay
                    //in sip leg correlation happened so the line isn't correct.
                    //In that case use the original call legs as correlation may eventually happen
                    if (string.IsNullOrEmpty(agnMetadata.SipGcid.SecondLegId))
                    {
                        retVal = agnMetadata.SipGcid.OriginalCallId;
                    }
                    else
                    {
                        retVal = agnMetadata.SipGcid.SecondLegId;
                    }
                }
                else
                { 
                    retVal = agnMetadata.SipGcid.OriginalCallId; 
                }
            }
            else
            {
                //this is a virtual/consult line, fetch the current line associated with this agent
                retVal = line.CurrentCall; 
            }

            return retVal;
        }

        #endregion
        /// <summary>
        /// The hold and unhold actions are always mutually exclusive. The Remove calls act on a
        /// fresh set and have no effect.
        /// </summary>
        protected override HashSet<AgentInboxUiAction> GetUiStateFromInboxState(InboxItemState state, string primaryDeviceId)
        {
            HashSet<AgentInboxUiAction> uiState = new HashSet<AgentInboxUiAction>();
            if (state.IsOnHold())
            {
                // Set UI action to unhold if call is in a hold state
                uiState.Remove(AgentInboxUiAction.HoldCall);
                uiState.Add(AgentInboxUiAction.UnholdCall);
            }
            else
            {
                // Set UI action to hold if call is in a non hold state
                uiState.Add(AgentInboxUiAction.HoldCall);
                uiState.Remove(AgentInboxUiAction.UnholdCall);
            }
            return uiState;
        }
    }
}

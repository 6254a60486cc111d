/*
 * Keeps an agent's inbox of in-progress MCC messages in step with parsed log records, and buffers
 * a drop record for each message that leaves the inbox. Credit first looks up the message's
 * call-tracking entry. It then classifies the record as an add event or as a closing status. For
 * an add event, AddInboxItem replaces any existing item with one in a new state. For a closing
 * status, RemoveInboxItem removes the item and writes a Completed or RoutingFailure drop into the
 * delta buffer. Both paths build items through GetNewMCCAgentInboxItem, which also stamps timing
 * fields on the shared call-tracking entry. The inherited message-ID set and the item list are
 * updated together on every add and removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;

using jaltaRen.Interfaces;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData
{
    /// <summary>
    /// The MCCAgentInbox is the collection of messages that an Agent may be working on 
    /// at any given time, and utilizes records processed from an MCC log processor.
    /// </summary>
    public class MCCAgentInbox : AgentInbox
    {
        public MCCAgentInbox(MCCAgent agent)
            : base(agent)
        { }

        #region get item methods
        /// <summary>
        /// Returns a new array of the items whose state reports on hold, so a caller can iterate it
        /// while the inbox keeps changing.
        /// </summary>
        public jaltaRen.Interfaces.IAgentInboxItem[] ItemsOnHold
        {
            get
            {
                return m_inbox.Where(item => item.State.IsOnHold()).ToArray();
            }
        }

        #endregion

        /// <summary>
        /// Updates the agent inbox.
        /// </summary>
        /// <param name="rec">The rec.</param>
        public override void Credit(IRecord rec)
        {
            // Only ALVOTORecord input is handled; any other record type leaves the inbox
            // untouched.
            ALVOTORecord mccRecord = rec as ALVOTORecord;
            if (mccRecord != null)
            {
                ConvMetadata callInfo = null;
                // A null message ID skips the lookup and leaves callInfo null, so only the
                // routing-failure branch below can act.
                if (mccRecord.Parser.MessageID != null)
                {
                    callInfo = m_agent.StatisticManager.CallTracking.GetCallInfo(mccRecord.Parser.MessageID);
                }
                if (callInfo != null)
                {
                    ((MCCAgent)m_agent).SetAssociatedQueue(callInfo.GetQueuePkey());
                    // A queue-answered TransferFrom record aimed at an agent device counts a
                    // transfer only in the inbox of the agent whose ID matches the target device.
                    if (mccRecord.Parser.IsQueueAnsweredEvent && mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.TransferFrom && mccRecord.Parser.ToDeviceType == DeviceTypes.desAgent
                        && m_agent.ID == mccRecord.Parser.ToDevice)
                    {
                        m_agent.StatisticManager.CallTracking.IncrementTransferCount(mccRecord.Parser.MessageID);
                    }
                    // Add events are tested first, so a record that is one of these events is
                    // added even if its handled status also appears in the removal list below.
                    if (mccRecord.Parser.IsAgentRingingEvent || 
                        mccRecord.Parser.IsAgentAnswerEvent ||
                        mccRecord.Parser.IsAgentHoldEvent || 
                        mccRecord.Parser.IsAgentRetriveHoldEvent ||
                        mccRecord.Parser.IsAgentConversationResponseEvent ||
                        mccRecord.Parser.IsAgentConversationCustomerResponseEvent ||
                        mccRecord.Parser.IsAgentSetAccountCodeEvent ||
                        mccRecord.Parser.IsAgentEmailParkEvent ||
                        mccRecord.Parser.IsAgentParkRefreshEvent ||
                        mccRecord.Parser.IsAgentSetWorkTimerEvent)
                    {//add item to inbox
                        AddInboxItem(mccRecord.Parser);
                    }
                    else if (mccRecord.Parser.IsAgentIdleEvent ||
                            mccRecord.Parser.IsAgentCancelWorkTimerEvent ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.None ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_With_Reply ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Redirected ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_Agent_ForceForward ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_Agent_ReQueued ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_System_ForceForward ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.RoutingFailure ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.TransferFrom ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.TransferFrom_BySystem ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply ||
                            mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.UnAvailableRoutedFrom)
                    {//remove item from inbox
                        RemoveInboxItem(mccRecord.Parser, true);
                    }

                    //track last agent group to ring
                    if (mccRecord.Parser.IsAgentRingingEvent && mccRecord.Parser.AnsBy != 0)
                    {
                        // Only ringing records with a non-zero answering group overwrite
                        // LastAgentGroupAnsBy, so a later ring replaces the value and a zero
                        // leaves it as it was.
                        callInfo.UpdateCallInfo("LastAgentGroupAnsBy", mccRecord.Parser.AnsBy.ToString());
                    }
                }
                else if (mccRecord.Parser.CaseHandledStatus == MCCHandledStatus.RoutingFailure)
                {
                    // Even without a tracked call, a routing failure still drops the message if it
                    // is in the inbox and writes its RoutingFailure or Completed delta.
                    RemoveInboxItem(mccRecord.Parser, true);
                }
            }
        }

        //needed for unit testing - avoid invalid calls to the call tracking singleton and delta buffering
        public void UnitTestCredit(ALVOTORecord record)
        {
            // Applies the same add-then-remove rules as Credit, but without the call-tracking
            // lookup, queue association or answering-group tracking. It also covers fewer events:
            // park, park refresh, work timer, idle, cancel work timer and the later closing
            // statuses are not handled here.
            if (record.Parser.IsQueueAnsweredEvent && record.Parser.CaseHandledStatus == MCCHandledStatus.TransferFrom && record.Parser.ToDeviceType == DeviceTypes.desAgent
                        && m_agent.ID == record.Parser.ToDevice)
            {
                m_agent.StatisticManager.CallTracking.IncrementTransferCount(record.Parser.MessageID);
            }
            if (record.Parser.IsAgentRingingEvent || 
                record.Parser.IsAgentAnswerEvent ||
                record.Parser.IsAgentHoldEvent ||
                record.Parser.IsAgentRetriveHoldEvent ||
                record.Parser.IsAgentConversationResponseEvent ||
                record.Parser.IsAgentConversationCustomerResponseEvent ||
                record.Parser.IsAgentSetAccountCodeEvent)
            {//add item to inbox
                AddInboxItem(record.Parser);
            }else if (record.Parser.CaseHandledStatus == MCCHandledStatus.None ||
                   record.Parser.CaseHandledStatus == MCCHandledStatus.Answered_No_Reply_Spam ||
                   record.Parser.CaseHandledStatus == MCCHandledStatus.Answered_With_Reply ||
                   record.Parser.CaseHandledStatus == MCCHandledStatus.Redirected ||
                   record.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_Agent_ForceForward ||
                   record.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_Agent_ReQueued ||
                   record.Parser.CaseHandledStatus == MCCHandledStatus.Ringing_System_ForceForward)
            {//remove item from inbox
                RemoveInboxItem(record.Parser, true);
            }
        }

        /// <summary>
        /// Replaces any existing item for the message instead of updating it in place. The old item
        /// is removed without a delta, and its state is kept as prevState for the events that
        /// resume it.
        /// </summary>
        private void AddInboxItem(ALVOTOParser parser)
        {
            string messageId = parser.MessageID;
            InboxItemState prevState = InboxItemState.None;

            bool parserIsKnownInInbox = m_inboxMessageIds.Contains(messageId);
            if (parserIsKnownInInbox)
            {
                prevState = RemoveInboxItem(parser, false);
            }

            InboxItemState newState = InboxItemState.None;
            if (parser.IsAgentRingingEvent)
            {//set state for ringing
                // An empty Queue marks an offer that came from no queue, so the same event yields
                // SystemRinging instead of Ringing; answer and retrieve below split into
                // SystemTalking and ACD the same way.
                newState = (parser.Queue == String.Empty) ? InboxItemState.SystemRinging : InboxItemState.Ringing;
            }else if (parser.IsAgentAnswerEvent || parser.IsAgentRetriveHoldEvent)
            {//set state for talking
                newState = (parser.Queue == String.Empty) ? InboxItemState.SystemTalking : InboxItemState.ACD;
            }
            else if (parser.IsAgentHoldEvent || parser.IsAgentEmailParkEvent || parser.IsAgentParkRefreshEvent)
            {//set state for hold
                newState = InboxItemState.OnHold;
            }
            else if (parser.IsAgentSetAccountCodeEvent)
            {//resume state before account code override
                // For a message not yet in the inbox, prevState is still None, so an account-code
                // event adds the item with state None.
                newState = prevState;
            }
            else if (parser.IsAgentSetWorkTimerEvent)
            {
                newState = InboxItemState.AgentWorktime;
            }
            else if (parser.IsAgentConversationResponseEvent || parser.IsAgentConversationCustomerResponseEvent)
            {//Just update CallInfo with conversation timer details to calculate teh abandoned sla
                if (parserIsKnownInInbox)
                {//resume state before account code override
                    newState = prevState;
                }
                else
                {//Conversation Response event received by an AgentGroup where this message was NOT handled by them, ignore it
                    // Returning here leaves the inbox unchanged, since nothing was removed for an
                    // unknown message.
                    return;
                }
            }

            // The rebuilt item comes with refreshed call-tracking timestamps, which is what a
            // conversation response re-added with its unchanged state contributes.
            AgentInboxItem inboxItem = GetNewMCCAgentInboxItem(parser, newState);
            AddInboxItem(inboxItem);
        }

        /// <summary>
        /// Returns the removed item's state, or None when the message is not in the inbox. Callers
        /// that only replace the item pass addDelta false, so no drop is reported.
        /// </summary>
        private InboxItemState RemoveInboxItem(ALVOTOParser parser, bool addDelta)
        {
            InboxItemState prevState = InboxItemState.None;

            string messageId = parser.MessageID;
            if (m_inboxMessageIds.Contains(messageId))
            {
                // The ID leaves the set before the list is searched, so if no list item matches,
                // the set entry is still gone and None is returned.
                m_inboxMessageIds.Remove(messageId);

                //find item
                for (int i = 0; i < m_inbox.Count; i++)
                {
                    if (m_inbox[i].MessageID == messageId)
                    {
                        prevState = m_inbox[i].State;
                        InboxItemState newState = InboxItemState.Completed;

                        // Only an item still ringing from a queue can be reported as a routing
                        // failure; from any other state the drop is reported as Completed.
                        if(prevState == InboxItemState.Ringing)
                        {
                            // Example: a queue-Ringing item that closes with status None is
                            // reported as RoutingFailure, while the same status on an ACD item is
                            // reported as Completed.
                            if (parser.CaseHandledStatus == MCCHandledStatus.RoutingFailure ||
                                parser.CaseHandledStatus == MCCHandledStatus.None)
                            {//handled by routing failure or unknow (potential parsing error)
                                newState = InboxItemState.RoutingFailure;
                            }
                        }
                        
                        //remove found item from inbox
                        m_inbox.RemoveAt(i);

                        //if add detla wil be false if addInboxItem called this method first to resume a paused state
                        if (addDelta)
                        {
                            //always remove previous instances of this item in delta buffer to avoid DB error 
                            int index = GetIndexForMessageId(m_delta, parser.MessageID);
                            // GetIndexForMessageId yields one index, so a single earlier buffered
                            // entry for this message is replaced by the new drop item; a negative
                            // result means none was buffered.
                            if (index >= 0)
                            {
                                m_delta.RemoveAt(index);
                            }

                            // The drop item is built from the closing record, so
                            // GetNewMCCAgentInboxItem may still stamp account-code or response
                            // times on the call as the item leaves the inbox.
                            AgentInboxItem dropItem = GetNewMCCAgentInboxItem(parser, newState);

                            //determine if item dropped from worktimer was complete or if it is marked not yet processed (since being in worktimer allows the ability to pop
                            //an item without calcualting worktimer that would result from using the native popInboxItem method (which would update the timer on answer, 
                            //squashing any reporting of the rework time element)
                            if (prevState == InboxItemState.AgentWorktime)
                            {
                                dropItem.IsWorktimerDeltaProcessed = false;
                            }

                            m_delta.Add(dropItem);
                            this.Dirty = true;
                        }
                        // Stops after the first match, so at most one item per message is removed.
                        break;
                    }
                }
            }

            return prevState;
        }

        private AgentInboxItem GetNewMCCAgentInboxItem(ALVOTOParser parser, InboxItemState state)
        {
            AgentInboxItem item = new AgentInboxItem(parser.MessageID,state);
            item.MediaSpecificInfo = String.Empty;
            // Uses GetCall, where Credit uses GetCallInfo. A miss only logs an error, and the item
            // is returned without any collected info.
            ConvMetadata callInfo = m_agent.StatisticManager.CallTracking.GetCall(parser.MessageID);
            if (callInfo != null)
            {
                // Only the queue Ringing state stamps the offer time and receiving agent.
                // SystemRinging items and drop items (Completed or RoutingFailure) fall through to
                // the event checks instead.
                if (state == InboxItemState.Ringing)
                {
                    callInfo.UpdateCallInfo("TimeOfferedToAgent", parser.RecordTime.ToString());
                    callInfo.UpdateCallInfo("ReceivingAgent", m_agent.PKey.ToString());
                }
                else if (parser.IsAgentSetAccountCodeEvent)
                {
                    callInfo.UpdateCallInfo("TimeLastAcctCodeSet", parser.RecordTime.ToString());
                }
                else if (parser.IsAgentAnswerEvent)
                {
                    callInfo.UpdateCallInfo("TimeAgentEstablished", parser.RecordTime.ToString());
                }
                else if (((jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.PF_MCCEMAIL_PARSER == parser.ParserType) ||
                         (jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.PFMMP_Email_Parser == parser.ParserType)) &&
                         parser.CaseHandledStatus == MCCHandledStatus.Answered_With_Reply ||
                         ((jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.PF_MCCECHAT_PARSER == parser.ParserType) ||
                         (jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes.PFMMP_EChat_Parser == parser.ParserType)) &&
                         parser.IsAgentConversationResponseEvent)
                {
                    callInfo.UpdateCallInfo("TimeOfLastAgentResponse", parser.RecordTime.ToString());
                }
                else if (parser.IsAgentConversationCustomerResponseEvent)
                {
                    callInfo.UpdateCallInfo("TimeOfLastCustomerResponse", parser.RecordTime.ToString());
                }
                // Runs for every found call whatever the item's state, passing the PFCOLLECTEDINFO
                // key and the address, name and subject field names.
                PopulateItemInfo(item, callInfo, "PFCOLLECTEDINFO", "FromAddress", "FromName", "ToAddress", "ToName", "Subject");
            }
            else
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.ERROR, "Unable to find message {0} in the Call Linker", parser.MessageID);
            }
            return item;
        }
    }
}

/*
 * Handles device-control requests for MCC agents and queues that come from realtime clients.
 * Handle picks a handler from the action type. Most handlers look up the agent on the requesting
 * node, build event XML with that node's MCCEventGenerator, feed it to the node as an Event stream
 * record, and then acknowledge the client with a routing return code. Logout is the longest path:
 * it may put off logging out while chat items remain, otherwise requeues or parks each inbox item,
 * cancels work timers, emits the logout event, publishes bus messages and logs off the employee's
 * voice agents. Failures raised through ThrowException reach Handle as EnterpriseRTMsgException
 * and become an error acknowledgement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.CallControl.Events;
using jaltaRen.Interfaces;
using jaltaRen.Server.Messaging;
using MassTransit;
using BAL = jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL;


namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Carries one device-control request; the base class holds the request fields (Node, ID, Code,
    /// Name, ClientIP, Groups, action, request ID, client handle), and Handle runs the handler
    /// chosen by the action.
    /// </summary>
    public class MCCDeviceControlMsg : DeviceControlMsg
    {
        /// <summary>
        /// Every argument goes unchanged to DeviceControlMsg; this subclass adds no state of its
        /// own, so all handlers read the inherited fields.
        /// </summary>
        public MCCDeviceControlMsg(int reqID, DeviceCtrlActionType action, int node, string ID, string transID, string clientIP, long clientHandle, string msgID, string code, string name, string[] groups)
            : base(reqID, action, node, ID, transID, clientIP, clientHandle, msgID, code, name, groups)
        { }

        /// <summary>
        /// Shorthand for the most common failure: it uses EnterpriseRoutingError as the return
        /// code.
        /// </summary>
        protected void ThrowException(string message)
        {
            ThrowException(MCCRoutingRCTypes.EnterpriseRoutingError, message);
        }

        protected void ThrowException(MCCRoutingRCTypes RC, string message)
        {
            // The MCC return code travels inside the exception as a short, and Handle casts it
            // back to MCCRoutingRCTypes before acknowledging, so the codes used here must fit in a
            // short.
            throw new EnterpriseRTMsgException(RealtimeRCType.C_RC_ENTERPRISE_RT_MSG, (short)RC, message);
        }

        protected virtual Agent ValidateAndGetAgent(int node, string agentID)
        {
            // The node number is turned into text to match the reporting DN lookup, and the cast
            // to MCCAgent gives null for any agent of another kind, so such agents are rejected
            // like missing ones.
            var agent = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(node.ToString(), agentID) as MCCAgent;
            // An agent is also rejected when it exists but belongs to another media server, for
            // example when it is found but its MediaServer.ID is "7" for a request on node 5.
            if (agent == null || agent.MediaServer.ID != node.ToString())
            {
                // ThrowException always throws, so the return below is reached only with a
                // non-null MCCAgent on the requested node; the message names the current method
                // through reflection.
                ThrowException(string.Format("{0} - MCC agent {1} at node {2} does not exist", System.Reflection.MethodBase.GetCurrentMethod(), agentID, node));
            }
            return agent;
        }

        protected void ValidateConnectionWithMCCRouter()
        {
        }

        /// <summary>
        /// Logs an agent out in stages: an optional deferral for chat agents, one requeue-or-park
        /// pass over the inbox, work-timer cancellation, the logout event, bus notifications, and
        /// finally log-off of the employee's voice agents. requeueActiveChats is true for a forced
        /// logout and skips the deferral.
        /// </summary>
        protected void Logout(Agent agent, bool requeueActiveChats = false)
        {
            // Returns after logging only; the caller still sends a success acknowledgement
            // afterwards.
            if (agent == null || agent.MediaServer == null)
            {
                Logger.Log(Level.ERROR, "MCCDeviceControlMsg::Logout() - NULL agent.");
                return;
            }

            try
            {
                // Captured once at the start so the logout event carries the time the logout began
                // rather than the time it was emitted.
                DateTime now = Utility.Now;

                // The deferral logic below applies only when the agent's active media is a chat
                // node.
                bool IsChatForceLogout = agent.ActiveMedia != null && agent.ActiveMedia.NodeType == NodeTypes.AppChat;

                // Without a generator no events can be built, so the method stops before touching
                // any inbox item.
                MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID);
                if (eventGenerator == null)
                {
                    Logger.Log(Level.ERROR, "MCCDeviceControlMsg::Logout() - NULL generator");
                    return;
                }

                // Every later loop walks this copy, so they all see the inbox as it was when
                // logout began, whatever the emitted events do to agent.Inbox.
                List<IAgentInboxItem> inboxItems = new List<IAgentInboxItem>(agent.Inbox.Items);

                // User is in conference mode and clicks logout, agent is made ready because only 1 conference left
                // and ONLY the workitem was left in the inbox.
                if (IsChatForceLogout && inboxItems.Count == 1 && inboxItems.First().State == InboxItemState.eOnHoldWorktimer)
                {
                    // This single item on a work timer does not hold up logout; control falls
                    // through to the full logout below.
                    Logger.Log(this, Level.INFO, "Only 1 chat remaining in inbox for Agent [{0}] and it's on Worktimer, continuing with logout...",
                        agent.ID);
                }
                else if (!requeueActiveChats && IsChatForceLogout && inboxItems.Count > 0)
                {
                    // Do not log out agent if there are active chat items in the inbox.
                    Logger.Log(Level.INFO, "Agent [{0}] Node [{1}] will wait until chat inbox is empty before logging out.", agent.ID, agent.MediaServer.ID);
                    // The flag is set before the decision below, so it stays set even when every
                    // item turns out to be ringing and logout goes ahead.
                    agent.HasPendingLogout = true;

                    // Records whether any ringing item was forced back to its queue in this pass.
                    bool ringingACD = false;
                    // Records whether any item is still being worked on (ready or in conference).
                    bool conferenced = false;
                    //If inbox item refuses to stop ringing forcefully decline it
                    foreach (IAgentInboxItem inboxItem in inboxItems)
                    {
                        // Ringing items are not waited for: each is requeued and a forced-logout
                        // decline is published right away.
                        if (inboxItem.State == InboxItemState.Ringing)
                        {
                            // The queue may be null here; RequeueInboxItem catches and logs its
                            // own failures, so a missing queue does not stop the loop.
                            var queue = (EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(inboxItem.QueueID)) as MCCQueue;
                            RequeueInboxItem(inboxItem, queue, agent);
                            IServiceBus bus = EnterpriseServer.GetInstance().ServiceBus;
                            var agentDecline = new AgentDeclineRequest(inboxItem.MessageID, Utility.Now)
                            {
                                NodeType = (jaltaRen.Lookup.NodeTypes)agent.MediaServer.NodeType,
                                AgentID = agent.PKey,
                                QueueId = (inboxItem as IAgentInboxItem).QueueID,
                                Reason = AgentDeclinedReason.ForcedLogout
                            };
                            // Other services learn of the decline through the service bus with the
                            // ForcedLogout reason.
                            bus.Publish(agentDecline);

                            ringingACD = true;
                            Logger.Log(Level.INFO, "Agent [{0}] Node [{1}] logging out agent as chat item is ringingACD [{2}].", agent.ID, agent.MediaServer.ID, inboxItem.MessageID);
                        }
                        // A ready or conferenced item means the agent still owns live work, which
                        // blocks logout below.
                        if (inboxItem.State == InboxItemState.eReady || inboxItem.State == InboxItemState.eConference)
                        {
                            conferenced = true;
                        }
                    }
                    //If no ringing inbox item was declined or an item is still being handled, leave agent logged in until inbox is free.
                    if (!ringingACD || conferenced)
                    {
                        // Example: one ringing and one eReady item gives ringingACD true and
                        // conferenced true, so the agent stays logged in; two ringing items only
                        // give ringingACD true and no conference, so logout continues.
                        Logger.Log(this, Level.WARN, "Not logging out chat Agent [{0}] now because there are unhandled items in inbox.", agent.ID);
                        // No logout event is emitted, yet OnMCCAgentControlLogout still
                        // acknowledges success to the client.
                        return;
                    }
                }

                // Each item is either parked or requeued, depending on its queue's RequeueOnLogout
                // setting and its state.
                foreach (IAgentInboxItem item in inboxItems)
                {
                    // Null entries are logged and skipped without stopping the logout.
                    if (item == null)
                    {
                        Logger.Log(Level.ERROR, "MCCDeviceControlMsg::Logout() - NULL inbox item");
                        continue;
                    }

                    // The queue is resolved in up to three steps: by the item's QueueID, then by
                    // the queue key stored in call tracking, then by the queue name stored as
                    // "Queue" in call tracking on the agent's node.
                    var queue = (EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(item.QueueID)) as MCCQueue;
                    if (queue == null)
                    {
                        // fallback on calltracker metadata
                        var call = EnterpriseServer.GetInstance().BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(item.MessageID);

                        // cannot fallback on event record due to the fact that event record is generated after logout is processed
                        queue = call != null ? (EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(call.GetQueuePkey())) as MCCQueue : null;
                        // The name lookup is tried only when call metadata exists, since the name
                        // comes from it.
                        if (queue == null && call != null)
                        {
                            queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetQueue(agent.MediaServer.ID, call.GetData("Queue")) as MCCQueue;
                        }

                        if (queue == null)
                        {
                            // An item whose queue cannot be found is neither parked nor requeued.
                            Logger.Log(Level.ERROR, "MCCDeviceControlMsg::Logout() - Invalid queue: {0}", item.QueueID);
                            // Later stages still see this item, because they walk the same copied
                            // list.
                            continue;
                        }
                    }

                    // Ringing items are always requeued. Other items are parked only when their
                    // queue does not requeue on logout. Example: an eReady email on a queue with
                    // RequeueOnLogout false is parked; the same item on a queue with it true is
                    // requeued.
                    if (!queue.RequeueOnLogout && item.State != InboxItemState.Ringing)
                    {
                        // Parking keeps the item with the agent on hold rather than returning it
                        // to the queue.
                        ParkEmailMessage(item, queue, agent);
                    }
                    else
                    {
                        // Requeued items go back to their queue, and an idle event is emitted for
                        // the agent.
                        RequeueInboxItem(item, queue, agent);
                    }
                }

                // Work timers are cancelled only when the agent has at least one, and then only
                // for inbox items waiting on a work timer.
                if (agent.WorkTimerCount > 0)
                {
                    // cancel worktimer

                    foreach (IAgentInboxItem item in inboxItems)
                    {
                        // The item's message ID is passed as the work timer instance, with empty
                        // name and client IP, and the record goes to the request's node.
                        if (item.State == InboxItemState.eOnHoldWorktimer)
                        {
                            string xml = eventGenerator.MakeEventAgentCancelWorkTimer(DateTime.Now, agent.ID, "", "", item.MessageID);
                            EnterpriseServer.GetInstance().NodeMgr.GetNode(this.Node).OnNewRecordReceived(StreamTypes.Event, xml);
                        }
                    }
                }

                // The logout event is emitted only after every item has been requeued or parked
                // and the work timers cancelled, and it goes to the agent's own media server node.
                string str = eventGenerator.MakeEventAgentLogOut(now, agent.ID, agent.Name, this.ClientIP);
                EnterpriseServer.GetInstance().NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.Event, str);

                // Second pass over the same items, for bus notifications only; here the queue is
                // resolved by QueueID alone, without the fallbacks used above.
                foreach (IAgentInboxItem item in inboxItems)
                {
                    MCCQueue queue = (EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(item.QueueID)) as MCCQueue;
                    // Items that were parked (queue found, not ringing, queue does not requeue)
                    // get no message; every other item gets a decline or a transfer message.
                    if (queue == null || item.State == InboxItemState.Ringing || queue.RequeueOnLogout)
                    {
                        // Ringing items are declined with the ForcedLogout reason, as in the chat
                        // deferral branch.
                        if (item.State == InboxItemState.Ringing)
                        {
                            IServiceBus bus = EnterpriseServer.GetInstance().ServiceBus;
                            var agentDecline = new AgentDeclineRequest(item.MessageID, Utility.Now)
                            {
                                NodeType = (jaltaRen.Lookup.NodeTypes)agent.MediaServer.NodeType,
                                AgentID = agent.PKey,
                                QueueId = item.QueueID,
                                Reason = AgentDeclinedReason.ForcedLogout
                            };
                            bus.Publish(agentDecline);
                        }
                        else if (item.State == InboxItemState.eReady || (EnumHelper.IsOnHold(item.State)))
                        {
                            // Ready or on-hold items are reported as moved to their queue because
                            // of agent logout.
                            IServiceBus bus = EnterpriseServer.GetInstance().ServiceBus;
                            var wit = new WorkItemTransferred(item.MessageID, agent.PKey, item.QueueID, TransferDestination.Queue, TransferReason.AgentLogout, Utility.Now, string.Empty)
                            {
                                NodeType = (jaltaRen.Lookup.NodeTypes)agent.MediaServer.NodeType
                            };
                            bus.Publish(wit);
                        }
                    }
                }
                // Other agents of the same employee are checked so that a voice agent still logged
                // in does not remain reachable after this logout.
                Employee emp = agent.DeviceManager.GetEmployee(agent.EmployeePKey);
                if (emp != null)
                {
                    foreach (Agent ag in emp.VoiceAgents.Values)
                    {
                        // Only voice agents with active media that report themselves logged in at
                        // that media's ACD time are logged off.
                        if (ag.ActiveMedia != null && ag.IsLoggedIn(ag.ActiveMedia.ACDTime))
                        {
                            //PATCH Logoff extensions if we logoff: extension can receive calls if we don't do that 
                            string Extension = string.Empty;
                            // With no associated extension, an empty extension ID is passed to the
                            // log-off.
                            if (ag.AssocExtn != null)
                            {
                                Extension = ag.AssocExtn.ID;
                            }
                            // The node number comes from Convert.ToInt32 on the media server ID,
                            // which throws for non-numeric text; that lands in the catch below.
                            EnterpriseRTMsgMgr.LogOffAgentAndExtension(EnterpriseServer.GetInstance(), ag, Convert.ToInt32(ag.MediaServer.ID), 0, "", "", Extension);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The diagnostics are wrapped in their own try so a failure while describing the
                // agent cannot escape; the original exception is never rethrown, so the caller
                // still acknowledges success.
                try
                {
                    Logger.Log(Level.ERROR, "Exception thrown during MCCLogout {0}, {1}\r\n", e.Message, e.StackTrace);
                    Logger.Log(Level.ERROR, "During above error Agent Inbox had {0} items", agent.Inbox.Items.Count);
                    Logger.Log(Level.ERROR, "During above error Agent worktimer was {0}", agent.WorkTimerCount);
                    Logger.Log(Level.ERROR, "During above error Agent was {0}", agent);
                    Logger.Log(Level.ERROR, "During above error Employee ID/info was {0}/{1}", agent.EmployeeID, agent.DeviceManager.GetEmployee(agent.EmployeePKey));
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "Exception during detailed error reporting after an exception during MCCLogout {0}, {1}\r\n", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Parks an item that stays with the agent: for ready or on-hold items it flushes pending
        /// account codes, emits a park event, moves the message to the Unresolved storage folder,
        /// and registers it with the hold timer. Ringing states only warn, other states do nothing,
        /// and any exception is logged so Logout goes on with the next item.
        /// </summary>
        private void ParkEmailMessage(IAgentInboxItem item, Queue queue, Agent agent)
        {
            try
            {
                MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID);
                switch (item.State)
                {
                    case InboxItemState.Ringing:
                    case InboxItemState.eRingingAccepted:
                        // Ringing items should have been requeued by the caller; reaching this
                        // case only logs a warning.
                        Logger.Log(Level.WARN, "Ringing email message [{0}] not properly requeued on agent [{1}] logout.", item.MessageID, agent.ID);
                        break;
                    case InboxItemState.eReady:
                    case InboxItemState.OnHold:
                        // Account code records are flushed before the park event so they carry the
                        // time range up to now.
                        ClearAccountCode(item.MessageID, agent, queue);

                        // The park event carries the queue's display ID and goes to the request's
                        // node.
                        string xml = eventGenerator.MakeEventAgentEmailPark(Utility.Now, agent.ID, queue.ID, "", item.MessageID);
                        EnterpriseServer.GetInstance().NodeMgr.GetNode(this.Node).OnNewRecordReceived(StreamTypes.Event, xml);

                        // The message's search storage folder is set to Unresolved through the
                        // service bus.
                        EnterpriseServer.GetInstance().ServiceBus.Publish(new SearchStorageSetFolder(item.MessageID, Storage.Common.Models.FolderNames.Unresolved));
                        // The hold timer is keyed by message ID and tracks both the agent's and
                        // the queue's keys.
                        EnterpriseServer.GetInstance().MCCHoldTimer.AddItemOnHold(item.MessageID, agent.PKey, queue.PKey);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Emits one set-account-code record for each code stored in the call's metadata, spanning
        /// from the time it was set until now, and then clears both metadata fields so the same
        /// codes are not recorded twice.
        /// </summary>
        private void ClearAccountCode(string msgId, Agent agent, Queue queue)
        {
            ConvMetadata call = EnterpriseServer.GetInstance().BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(msgId);
            if (call == null)
            {
                // Without call metadata nothing is emitted and nothing is reset.
                return;
            }

            DateTime lastSetTime = DateTime.MinValue;
            // TryParse leaves DateTime.MinValue when the text is missing or cannot be parsed, so
            // in that case no records are emitted, but the reset below still runs.
            DateTime.TryParse(call.GetData("TimeLastAcctCodeSet"), out lastSetTime);
            DateTime endTime = Utility.Now;
            // The reset at the end stores DateTime.MinValue as text, the same value this check
            // treats as no code set.
            if (lastSetTime != DateTime.MinValue)
            {
                string accountCodes = call.GetData("LastAccountCodeSet");

                // for agent conferences with conference 0 as the server, the account code variable gets set to both conferences.
                // this creates an extra code set record having two accounts codes. this code splits them up to create multiple code
                // set records if need be.
                string[] splitAcctCodes = null;
                // Example: "A,B" gives two records, A and B; "A,,B" also gives A and B because
                // empty entries are dropped; text without a comma gives a single record, even if
                // that text is empty.
                if (accountCodes.Contains(","))
                {
                    splitAcctCodes = accountCodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    splitAcctCodes = new string[] { accountCodes };
                }

                foreach (string acctCode in splitAcctCodes)
                {
                    // Every record shares the same endTime and lastSetTime and differs only in its
                    // code.
                    string xml = MCCEventGenerator.GetMCCEventGenerator(Node).MakeEventAgentSetAccCode(endTime, lastSetTime,
                        agent.ID, queue.ID, msgId, acctCode);

                    EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, xml);
                    // The guard avoids building the debug message when debug logging is off.
                    if (jaltaRen.Framework.Common.Logging.Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG, "Generating record for account code {0} for MsgID[{1}]", acctCode, msgId);
                    }
                }
            }

            // Both fields are cleared even when no record was emitted, for example when the stored
            // time could not be parsed.
            call.UpdateCallInfo("LastAccountCodeSet", string.Empty, true, false);
            call.UpdateCallInfo("TimeLastAcctCodeSet", DateTime.MinValue.ToString(), true, false);
        }

        /// <summary>
        /// Returns an item to its queue with events only. It first finds when the agent took the
        /// item (from call tracking, else now), then emits a force-forward for ringing items or a
        /// requeued queue-completed record for ready or on-hold items, and always ends with an
        /// agent idle event. Exceptions are logged, not rethrown.
        /// </summary>
        private void RequeueInboxItem(IAgentInboxItem item, Queue queue, Agent agent)
        {
            try
            {
                MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID);
                DateTime agentEstablished = DateTime.MinValue;

                ConvMetadata mccCall = EnterpriseServer.GetInstance().BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(item.MessageID);
                if (mccCall != null)
                {
                    // A missing or unparseable value leaves agentEstablished at MinValue, which
                    // the next check replaces.
                    DateTime.TryParse(mccCall.GetData("TimeAgentEstablished"), out agentEstablished);
                }

                if (agentEstablished == DateTime.MinValue)
                {
                    // Example: with no call metadata, the queue-completed record shows the agent
                    // as established at the moment of the requeue.
                    agentEstablished = Utility.Now;
                }

                if (item.State == InboxItemState.Ringing)
                {
                    // A ringing item was never taken by the agent, so it is force-forwarded back
                    // to the queue instead of being closed.
                    string xml = eventGenerator.MakeEventSysForceForward(Utility.Now, agent.ID, queue.ID, item.MessageID);
                    EnterpriseServer.GetInstance().NodeMgr.GetNode(this.Node).OnNewRecordReceived(StreamTypes.Event, xml);
                }
                else if (item.State == InboxItemState.eReady || (EnumHelper.IsOnHold(item.State)))
                {
                    // The queue-completed record marks the item as Requeued to a Queue device,
                    // with the same queue as its target, and keeps the item's original time
                    // offered to the queue.
                    string xml = eventGenerator.MakeEventQueueCompleted(Utility.Now, queue.ID, item.TimeOfferedToQueue, agentEstablished, item.ToAddress, "", "", item.MessageID, "", agent.ID,
                        PFNode_HandledStatus.Requeued, PFNode_DeviceType.Queue, queue.ID);
                    EnterpriseServer.GetInstance().NodeMgr.GetNode(this.Node).OnNewRecordReceived(StreamTypes.Event, xml);

                    // On chat nodes the agent also leaves every chat room tied to this message.
                    if (agent.MediaServer.NodeType == NodeTypes.AppChat)
                    {
                        EnterpriseServer.GetInstance().RealtimeServer.EnterpriseRTMsgMgr.LeaveAllRooms(agent.PKey.ToString(), item.MessageID);
                    }
                }

                // The idle event is emitted for every state, including states neither branch above
                // handled, and uses the request's ID field for the agent.
                string xmlRecord = eventGenerator.MakeEventAgentIdle(Utility.Now, ID, item.MessageID, String.Empty);
                EnterpriseServer.GetInstance().NodeMgr.GetNode(this.Node).OnNewRecordReceived(StreamTypes.Event, xmlRecord);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Runs the handler for the requested action. Handlers send their own success
        /// acknowledgements; this method sends the error acknowledgement when a handler throws. The
        /// call-related actions at the end, and any action not listed, do nothing and send no
        /// acknowledgement.
        /// </summary>
        public override void Handle()
        {
            try
            {
                switch (m_action)
                {
                    case DeviceCtrlActionType.AgentLogin:
                        // A normal login also joins all groups.
                        OnMCCAgentControlLogin(true);
                        break;
                    case DeviceCtrlActionType.MCCLoginWithoutJoinAllGroups:
                        // Same login without joining groups.
                        OnMCCAgentControlLogin(false);
                        break;
                    case DeviceCtrlActionType.AgentLogout:
                        // An ordinary logout may be deferred while chat items are still being
                        // handled.
                        OnMCCAgentControlLogout(false);
                        break;
                    case DeviceCtrlActionType.MCCForceLogout:
                        // A forced logout passes true, which skips the chat deferral and requeues
                        // active chats.
                        OnMCCAgentControlLogout(true);
                        break;
                    case DeviceCtrlActionType.DeviceJoinGroup:
                    case DeviceCtrlActionType.DeviceJoinAllGroups:
                        // Both join actions pass the request's Groups; the join-all helper used at
                        // login passes null instead.
                        OnMCCAgentControlJoinGroup(this.Groups);
                        break;
                    case DeviceCtrlActionType.DeviceLeaveGroup:
                    case DeviceCtrlActionType.DeviceLeaveAllGroups:
                        // Both leave actions likewise pass the request's Groups.
                        OnMCCAgentControlLeaveGroup(this.Groups);
                        break;
                    case DeviceCtrlActionType.AgentSetMKB:
                        OnMCCAgentControlSetMKB();
                        break;
                    case DeviceCtrlActionType.AgentRemMKB:
                        OnMCCAgentControlRemoveMKB();
                        break;
                    case DeviceCtrlActionType.ExtnSetDND:
                        OnMCCAgentControlSetDND();
                        break;
                    case DeviceCtrlActionType.ExtnRemDND:
                        OnMCCAgentControlRemoveDND();
                        break;
                    case DeviceCtrlActionType.CancelWorkTimer:
                        OnMCCAgentControlCancelWorkTimer();
                        break;
                    case DeviceCtrlActionType.CancelReseizeTimer:
                        OnMCCAgentControlCancelReseizeTimer();
                        break;
                    case DeviceCtrlActionType.QueueSetDND:
                        OnMCCQueueControlSetDND();
                        break;
                    case DeviceCtrlActionType.QueueRemDND:
                        OnMCCQueueControlRemoveDND();
                        break;
                    case DeviceCtrlActionType.ExtnAddClassificationCode:
                        // This action is rejected here with an error log and no acknowledgement.
                        Logger.Log(Level.ERROR, "Error in MCC device ctrl: ExtnAddClassificationCode is only supported by Service Bus now.");
                        break;
                    case DeviceCtrlActionType.HoldCall:
                    case DeviceCtrlActionType.RetrieveCall:
                    case DeviceCtrlActionType.CallPickUp:
                    case DeviceCtrlActionType.CallTransferToAgent:
                    case DeviceCtrlActionType.TransferToQueue:
                    case DeviceCtrlActionType.CallExternalTransfer:
                    case DeviceCtrlActionType.CallNoReplyNeeded:
                    case DeviceCtrlActionType.CallReply:
                    case DeviceCtrlActionType.AgentPingServer:
                        // These actions are accepted but do nothing here, and no acknowledgement
                        // is sent.
                        break;
                }
            }
            catch (EnterpriseRTMsgException e)
            {
                // The return code carried by the exception is sent back to the client, so
                // validation failures report their own code.
                SendEnterpriseMsgRC((MCCRoutingRCTypes)e.RC);
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.ERROR, new Token(typeof(MCCDeviceControlMsg)), "Error in MCC device ctrl {0} - {1} {2}", e.GetErrorCode(), e.Message, e.ToString());
            }
            catch (Exception e)
            {
                // Any other exception is reported to the client as a generic routing error.
                SendEnterpriseMsgRC((MCCRoutingRCTypes)(MCCRoutingRCTypes.EnterpriseRoutingError));
                Logger.Log(Level.ERROR, new Token(typeof(MCCDeviceControlMsg)), "{0} {1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Logs the agent in. It emits the login event, clears a regular MKB state, optionally
        /// joins all groups, refreshes parked on-hold items, copies MKB and DND from the employee's
        /// active voice agent, and then acknowledges success. A missing agent throws before any
        /// event is emitted.
        /// </summary>
        protected virtual void OnMCCAgentControlLogin(bool joinAllGroups)
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Validate agent
            Agent agent = ValidateAndGetAgent(Node, ID);

            MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(Node);
            // The login event goes to the request's node, which ValidateAndGetAgent has checked is
            // the agent's media server.
            String str = eventGenerator.MakeEventAgentLogIn(Utility.Now, ID, Name, ClientIP);
            EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);

            // Only a regular MKB code is removed at login; system codes and the overloaded code
            // are kept.
            if (agent.IsMKB && agent.MKBCode != null && !agent.MKBCode.IsSystemMKBCode && !agent.MKBCode.IsOverloadedCode)
            {
                str = eventGenerator.MakeEventAgentRmMkBusy(Utility.Now, ID, Name, ClientIP, agent.MKBCode.ID);
                EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);
            }

            if (joinAllGroups)
            {
                // The group join sends its own acknowledgement (success, or AgentNotLoggedIn or an
                // error) before login goes on.
                OnAgentControlJoinAllGroups();
            }

            // Walks the live inbox from the end; each on-hold item gets a park-refresh event that
            // carries its last logged-out time and its park duration while logged out.
            for (int ndx = agent.Inbox.Items.Count - 1; ndx >= 0; ndx--)
            {
                if (EnumHelper.IsOnHold(agent.Inbox.Items[ndx].State))
                {
                    ConvMetadata call = EnterpriseServer.GetInstance().BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(agent.Inbox.Items[ndx].MessageID);
                    if (call == null)
                    {
                        // Items without call metadata are skipped, since the refresh needs that
                        // metadata's logout time and park duration.
                        Logger.Log(Level.WARN, "OnMCCAgentControlLogin - no call metadata for inbox item [{0}] of Agent [{1}]", agent.Inbox.Items[ndx].MessageID, ID);
                        continue;
                    }

                    // The queue is resolved in the same order as in Logout: by the item's QueueID,
                    // then by the queue key in call tracking, then by the queue name in call
                    // tracking.
                    Device queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(agent.Inbox.Items[ndx].QueueID);
                    string queueID = string.Empty;

                    if (queue != null)
                    {
                        queueID = queue.ID;
                    }
                    else
                    {
                        queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(call.GetQueuePkey());
                        if (queue != null)
                        {
                            queueID = queue.ID;
                        }
                        else
                        {
                            // fallback on calltracker metadata
                            queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetQueue(agent.MediaServer.ID, call.GetData("Queue"));
                            if (queue != null)
                            {
                                queueID = queue.ID;
                            }
                        }
                    }

                    // queueID can still be blank at this point

                    str = eventGenerator.MakeEventAgentParkRefresh(Utility.Now, ID, queueID, "", agent.Inbox.Items[ndx].MessageID,
                        call.LastLoggedOutTime, call.LoggedOutParkDuration);
                    // The refresh is emitted even when queueID is still empty.
                    EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);
                }
            }

            // The employee's active voice agent decides whether MKB and DND are set on the MCC
            // agent; both handlers use this request's Code and each sends its own acknowledgement.
            if ((agent.Employee != null) && (agent.Employee.ActiveVoiceAgent != null))
            {
                if (agent.Employee.ActiveVoiceAgent.IsMKB)
                {
                    OnMCCAgentControlSetMKB();
                }
                if (agent.Employee.ActiveVoiceAgent.IsDND)
                {
                    OnMCCAgentControlSetDND();
                }
            }

            // A final success acknowledgement is sent after all the steps above.
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Validates the agent, runs Logout, and acknowledges success whether Logout finished, was
        /// deferred, returned early or caught an exception; only a failed agent lookup gives an
        /// error acknowledgement.
        /// </summary>
        protected virtual void OnMCCAgentControlLogout(bool requeueActiveChats = false)
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - Agent {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Validate service
            Agent agent = ValidateAndGetAgent(Node, ID);
            Logout(agent, requeueActiveChats);

            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Joins all groups by passing null instead of a group list.
        /// </summary>
        protected virtual void OnAgentControlJoinAllGroups()
        {
            OnMCCAgentControlJoinGroup(null);
        }

        /// <summary>
        /// Leaves all groups by passing null instead of a group list.
        /// </summary>
        protected virtual void OnAgentControlLeaveAllGroups()
        {
            OnMCCAgentControlLeaveGroup(null);
        }

        /// <summary>
        /// Asks the MCC agent to join the given groups; the agent must be logged in, otherwise the
        /// client receives AgentNotLoggedIn and no event is emitted.
        /// </summary>
        protected virtual void OnMCCAgentControlJoinGroup(string[] groups)
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Validate service
            Agent agent = ValidateAndGetAgent(Node, ID);
            if (agent == null)
            {
                Logger.Log(Level.WARN, "OnMCCAgentControlJoinGroup - Unable to retrieve agent for join group command. Agent[{0}] Node[{1}]", ID, this.Node.ToString());
                this.SendEnterpriseMsgRC(MCCRoutingRCTypes.EnterpriseRoutingError);
                return;
            }

            // An agent that is not logged in gets the AgentNotLoggedIn code rather than the
            // generic error.
            if (!agent.LoggedIn)
            {
                Logger.Log(Level.WARN, "OnMCCAgentControlJoinGroup - agent is not logged in. Cannot join group. Agent[{0}] Node[{1}]", agent.ID, this.Node.ToString());
                this.SendEnterpriseMsgRC(MCCRoutingRCTypes.AgentNotLoggedIn);
                return;
            }

            //send the message to the mcc agent to join groups;
            string xml = MCCEventGenerator.GetMCCEventGenerator(Node).MakeEventAgentJoinGroups(Utility.Now,
                                                  agent.ID, this.Name, this.ClientIP, groups);
            // The generator comes from the request's node and the record goes to the agent's media
            // server node; ValidateAndGetAgent ensures these are the same node.
            EnterpriseServer.GetInstance().NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.Event, xml);

            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Mirror of the join handler: the agent must be logged in, otherwise AgentNotLoggedIn is
        /// returned and no event is emitted.
        /// </summary>
        protected virtual void OnMCCAgentControlLeaveGroup(string[] groups)
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Validate service
            Agent agent = ValidateAndGetAgent(Node, ID);
            if (agent == null)
            {
                Logger.Log(Level.WARN, "OnMCCAgentControlLeaveGroup - Unable to retrieve agent for leave group command. Agent[{0}] Node[{1}]", ID, this.Node.ToString());
                this.SendEnterpriseMsgRC(MCCRoutingRCTypes.EnterpriseRoutingError);
                return;
            }

            if (!agent.LoggedIn)
            {
                Logger.Log(Level.WARN, "OnMCCAgentControlLeaveGroup - agent is not logged in. Cannot leave group. Agent[{0}] Node[{1}]", agent.ID, this.Node.ToString());
                this.SendEnterpriseMsgRC(MCCRoutingRCTypes.AgentNotLoggedIn);
                return;
            }

            //send the message to the mcc agent to leave groups;
            string xml = MCCEventGenerator.GetMCCEventGenerator(Node).MakeEventAgentLeaveGroups(Utility.Now,
                                                  agent.ID, this.Name, this.ClientIP, groups);
            // As with join, the request's node and the agent's media server node are the same node
            // here.
            EnterpriseServer.GetInstance().NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.Event, xml);

            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Only acknowledges success; no agent is looked up and no event is emitted.
        /// </summary>
        protected virtual void OnAgentControlPingServer()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{1} Node {0}", Node, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Puts the agent into make-busy with the code key in Code, handling the overloaded code
        /// specially. A request for a regular code while overloaded is stored for later, and a
        /// request for the overloaded code is ignored unless the employee is in system MKB.
        /// Otherwise work timers are cancelled where needed and a set-MKB event is emitted.
        /// </summary>
        protected virtual void OnMCCAgentControlSetMKB()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "OnMCCAgentControlSetMKB() - Node {0} - ID {1} - Code {2}", Node, ID, Code);
            }
            Agent agent = ValidateAndGetAgent(Node, ID);
            // While work timers run and the agent is in the overloaded code, the timers are
            // cancelled and the overload check is rerun for the employee before the new code is
            // looked at.
            if (agent.WorkTimerCount > 0) 
            {
                if ((agent.MKBCode != null) && (agent.MKBCode.IsOverloadedCode))
                {
                    // Clear worktimer if we are going in MKB (if we are not in MKB worktimer code will be set)
                    OnMCCAgentControlCancelWorkTimer();

                    Utility.OverloadedAgentCheck(EnterpriseServer.GetInstance(), agent.Employee, null);
                }
            }

            // Code must be a GUID device key: Guid.Parse throws for other text, which Handle turns
            // into an EnterpriseRoutingError acknowledgement. An empty Code gives no new code.
            var newMkbCode = (!string.IsNullOrEmpty(Code)) ? EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(Guid.Parse(Code)) as MKBCode : null;

            // Example: an agent in the overloaded code who asks for a regular code does not switch
            // now; the code is kept as StoredCode and applied when the overload ends.
            if ((agent.MKBCode != null) && (agent.MKBCode.IsOverloadedCode) && (newMkbCode != null) && (!newMkbCode.IsOverloadedCode))
            {
                //Currently in overloaded mkb and we want to go in reguar MKB save there requested code. It will be set when we leave the overloaded mkb
                agent.StoredCode = newMkbCode;
                if (!agent.MediaServer.DoesMkbDndStartOnlyAfterCallIsOver)
                {
                    // The time is recorded only when the media server does not wait until the call
                    // is over before starting MKB or DND.
                    agent.StoredCodeSetTime = Utility.Now;
                }
                // Returns with no event and no acknowledgement.
                return;
            }
            
            // Asking for the overloaded code while already in some code is ignored unless the
            // employee is in system MKB; no event or acknowledgement is sent.
            if ((agent.MKBCode != null) && (newMkbCode != null) && (newMkbCode.IsOverloadedCode) && (!agent.Employee.IsSysMKB))
            {
                //We are not in sys_mkb and requested MKBCode is overloaded
                //Do nothing, overloaded MKB cannot be asked directly unless we enter sys_mkb
                return;
            }

            // If the node or its generator is missing, nothing is emitted and no acknowledgement
            // is sent.
            Node node = EnterpriseServer.GetInstance().NodeMgr.GetNode(Node);
            if (node != null)
            {
                MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(Node);
                if (eventGenerator != null)
                {
                    // Going from after-call work into a regular MKB code cancels the work timers
                    // first; that handler sends its own acknowledgement and may store the
                    // requested code.
                    if (agent.WorkTimerCount > 0)
                    {
                        if (agent.MKBCode != null && !agent.MKBCode.IsOverloadedCode) //acw to Regular MKB
                        {
                            // Clear worktimer if we are going in MKB (if we are not in MKB worktimer code will be set)
                            OnMCCAgentControlCancelWorkTimer();
                        }
                    }

                    // The raw Code text, a device key, is passed into the set-MKB event.
                    string str = eventGenerator.MakeEventAgentSetMkBusy(Utility.Now, ID, Name, ClientIP, Code);
                    node.OnNewRecordReceived(StreamTypes.Event, str);

                    //Send ack
                    SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
                }
            }
        }

        /// <summary>
        /// Takes the agent out of make-busy. In the overloaded code, a waiting stored code is
        /// either dropped or applied in place of a plain removal. Otherwise a remove-MKB event is
        /// emitted, the overload check is rerun and success is acknowledged. The early exits send
        /// no acknowledgement.
        /// </summary>
        protected virtual void OnMCCAgentControlRemoveMKB()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Validate service
            Agent agent = ValidateAndGetAgent(Node, ID);

            // An agent not in MKB is only warned about.
            if (!agent.IsMKB)
            {
                Logger.Log(Level.WARN, "MCCDeviceControlMsg::OnMCCAgentControlRemoveMKB - Agent[{0}] on Node[{1}] is not MKB", ID, Node);
                return;
            }

            if (agent.MKBCode == null)
            {
                Logger.Log(Level.WARN, "MCCDeviceControlMsg::OnMCCAgentControlRemoveMKB - Agent[{0}] on Node[{1}] has no current MKBCode", ID, Node);
                return;
            }

            // Removing the overloaded code needs care because a regular code may be waiting in
            // StoredCode.
            if (agent.MKBCode.IsOverloadedCode)
            {
                var mkBCodePkey = Guid.Empty;
                // A Code that is not a GUID leaves Guid.Empty; that is logged, and the lookup
                // below still runs with Guid.Empty.
                Guid.TryParse(Code, out mkBCodePkey);
                if (mkBCodePkey == Guid.Empty)
                {
                    Logger.Log(Level.WARN, "MCCDeviceControlMsg::OnMCCAgentControlRemoveMKB Recieved MKBCode not in Pkey format but was sent as {0} from ClientIP {1} ", Code, ClientIP);
                }
                var deviceForMkBCode = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mkBCodePkey);
                // A request naming some other code while the agent is overloaded is logged but
                // still handled below.
                if ((deviceForMkBCode != null) && (deviceForMkBCode.ID != BAL.DataAnalysis.Devices.MKBCode.OverloadedCode))
                {
                    Logger.Log(Level.WARN, "MCCDeviceControlMsg::OnMCCAgentControlRemoveMKB - Agent[{0}] on Node[{1}] is in Overload but trying to remove MKBCode[{2}]", ID, Node, Code);
                }

                // Example: with a stored code waiting, a request that names the overloaded code
                // applies the stored code through a set-MKB event; a request naming another code,
                // or none that can be found, drops the stored code and leaves the agent
                // overloaded.
                if (agent.StoredCode != null)
                {
                    // Stored code still exists - set back the stored MKB code (this will clear the overloaded code)
                    if ((deviceForMkBCode == null) || (deviceForMkBCode.ID != BAL.DataAnalysis.Devices.MKBCode.OverloadedCode))
                    {
                        // The stored code is discarded and the method returns without any event or
                        // acknowledgement.
                        agent.StoredCode = null;
                        return;
                    }

                    if (Logger.ShouldLog(Level.TRACE))
                    {
                        Logger.Log(Level.TRACE, "OnMCCAgentControlRemoveMKB - StoredCode is not null, generating SetMKB {0}. StackTrace: {1}", agent.StoredCode.ID, Environment.StackTrace);
                    }

                    // The stored code is applied by its device key; the set-MKB event replaces the
                    // overloaded code, and no acknowledgement is sent on this path.
                    var str2 = MCCEventGenerator.GetMCCEventGenerator(Node).MakeEventAgentSetMkBusy(Utility.Now, ID, Name, ClientIP, agent.StoredCode.PKey.ToString());
                    EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str2);

                    return;
                }
            }

            // The remove event carries the current code's device key.
            var str = MCCEventGenerator.GetMCCEventGenerator(Node).MakeEventAgentRmMkBusy(Utility.Now, ID, Name, ClientIP, agent.MKBCode.PKey.ToString());
            EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);

            // The overload check is rerun after leaving MKB.
            Utility.OverloadedAgentCheck(EnterpriseServer.GetInstance(), agent.Employee, null);
            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Emits a set-DND event with the raw Code and acknowledges success; no agent lookup is
        /// done, so an unknown agent is not rejected here.
        /// </summary>
        protected virtual void OnMCCAgentControlSetDND()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{3} Node {0} - ID {1} - Code {2}", Node, ID, Code, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(Node);
            String str = eventGenerator.MakeEventAgentSetDND(Utility.Now, ID, Name, ClientIP, Code);
            EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);

            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Emits a remove-DND event only when the agent is in DND, using an empty code when it has
        /// no DND code, and acknowledges success either way.
        /// </summary>
        protected virtual void OnMCCAgentControlRemoveDND()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Validate service
            Agent agent = ValidateAndGetAgent(Node, ID);

            if (agent.IsDND)
            {
                MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(Node);
                String str = eventGenerator.MakeEventAgentRmDND(Utility.Now, ID, Name, ClientIP, agent.DNDCode != null ? agent.DNDCode.PKey.ToString() : "");
                EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);
            }

            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Clear out the worktimer regardless of how many are multiple worktimers are set
        /// </summary>
        private void OnMCCAgentControlCancelWorkTimer()
        {
            // Logged at INFO so each cancel appears in the log without debug logging.
            Logger.Log(Level.INFO, new Token(typeof(MCCDeviceControlMsg)), "CancelWorktimer Node {0} - ID {1}", Node, ID);
            //Validate service
            Agent agent = ValidateAndGetAgent(Node, ID);

            // BAL.Agent
            MCCAgent agentB = agent as BAL.DataAnalysis.Statistics.Mcc.MCCAgent;
            // Before cancelling, a regular code asked for while the active voice agent is
            // overloaded is kept as that voice agent's StoredCode, unless one is already stored.
            if (agent.Employee.ActiveVoiceAgent != null)
            {
                VoiceAgent actVoiceAgent = agent.Employee.ActiveVoiceAgent as VoiceAgent;
                //Store preffered code, we will need it after worktimer!
                //Can be Overload as well we need to keep it in time if we are CFW to MC agent that is in Overload CFW disabled
                var newMkbCode = (!string.IsNullOrEmpty(Code)) ? EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(Guid.Parse(Code)) as MKBCode : null;
                // The code is stored only when it is regular, the voice agent's current code is
                // the overloaded one, and nothing is stored yet.
                if (newMkbCode != null && !newMkbCode.IsOverloadedCode && actVoiceAgent.MKBCode != null && actVoiceAgent.MKBCode.IsOverloadedCode && actVoiceAgent.StoredCode == null)
                {
                    actVoiceAgent.StoredCode = newMkbCode;
                    if (!actVoiceAgent.MediaServer.DoesMkbDndStartOnlyAfterCallIsOver)
                    {
                        // As in SetMKB, the time is set only when MKB and DND are not delayed
                        // until the call is over.
                        actVoiceAgent.StoredCodeSetTime = Utility.Now;
                    }
                }
            }

            // Agents that are not MCC agents receive an error acknowledgement and no cancel
            // events.
            if (agentB == null)
            {
                Logger.Log(Level.ERROR, "OnMCCAgentControlCancelWorkTimer not implemented for non MCCAgents or agent was null.");
                this.SendEnterpriseMsgRC(MCCRoutingRCTypes.EnterpriseRoutingError);
                return;
            }

            // One cancel event is emitted for each work timer instance, so several timers are all
            // cleared by one request.
            if (agentB.WorkTimerCount > 0)
            {
                // The calling of .ToList() is required so that the iteration of worktimerInstances
                // does not fail if the worktimer instances are emptied while they are cancelled.
                List<string> worktimerInstances = agentB.WorkTimerInstances.Keys.ToList();

                foreach (string workTimerInstance in worktimerInstances)
                {
                    string str = MCCEventGenerator.GetMCCEventGenerator(Node).MakeEventAgentCancelWorkTimer(Utility.Now,
                                                          ID, Name, ClientIP, workTimerInstance);
                    EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);
                }
            }

            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Ends a reseize timer by removing make-busy, but only when the agent's current MKB code
        /// is the reseize timer code; success is acknowledged either way.
        /// </summary>
        private void OnMCCAgentControlCancelReseizeTimer()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            //Validate service
            Agent agent = ValidateAndGetAgent(Node, ID);
            if (agent.IsMKB && agent.MKBCode != null && agent.MKBCode.IsReseizeTimerCode)
            {
                //we should cancel this tmer. Direct call MkBRm
                string str = MCCEventGenerator.GetMCCEventGenerator(Node).MakeEventAgentRmMkBusy(Utility.Now, ID, Name, ClientIP, agent.MKBCode.ID);
                // Unlike the other removals, the event carries the code's ID rather than its
                // device key.
                EnterpriseServer.GetInstance().NodeMgr.GetNode(Node).OnNewRecordReceived(StreamTypes.Event, str);
            }
            //Send ack
            SendEnterpriseMsgRC(MCCRoutingRCTypes.SuccessfulDeviceCommand);
        }

        /// <summary>
        /// Closes the queue by setting QueueNow.IsClosed directly; no event is emitted and no
        /// acknowledgement is sent on success, while a missing queue throws and gets an error
        /// acknowledgement from Handle.
        /// </summary>
        private void OnMCCQueueControlSetDND()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // BAL.Queue
            var queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetQueue(Node.ToString(), ID) as MCCQueue;

            if (queue == null)
            {
                // ThrowException always throws, so the assignment below runs only for a queue that
                // was found.
                ThrowException(string.Format("OnMCCQueueControlSetDND - MCC queue {0} at node {1} does not exist", ID, Node));
            }

            queue.QueueNow.IsClosed = true;
        }

        /// <summary>
        /// Reopens the queue by clearing QueueNow.IsClosed; as with SetDND there is no event and no
        /// success acknowledgement.
        /// </summary>
        private void OnMCCQueueControlRemoveDND()
        {
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG, new Token(typeof(MCCDeviceControlMsg)), "{2} Node {0} - ID {1}", Node, ID, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            // BAL.Queue
            var queue = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetQueue(Node.ToString(), ID) as MCCQueue;

            if (queue == null)
            {
                ThrowException(string.Format("OnMCCQueueControlRemoveDND - MCC queue {0} at node {1} does not exist", ID, Node));
            }

            queue.QueueNow.IsClosed = false;
        }

        protected virtual void OnAgentControlCallPick()
        {

        }

        protected virtual void OnAgentControlCallHold()
        {

        }

        protected virtual void OnAgentControlCallRemoveHold()
        {

        }

        protected virtual void OnAgentControlCallTransferToAgent()
        {

        }

        protected virtual void OnAgentControlCallTransferToQueue()
        {

        }

        protected virtual void OnAgentControlCallExternalTransfer()
        {

        }

        protected virtual void OnAgentControlCallNoReplyNeeded()
        {

        }

        protected virtual void OnAgentControlCallReply()
        {

        }

        /// <summary>
        /// Sends the acknowledgement to the client handle of the request, echoing the request ID
        /// narrowed to a short and carrying the MCC return code as an int.
        /// </summary>
        public virtual void SendEnterpriseMsgRC(MCCRoutingRCTypes rc)
        {
            EnterpriseServer.GetInstance().RealtimeServer.SendMsg(
                m_clientHandle,
                new SrvrAckMsg(-1, (short)m_reqID, RealtimeRCType.C_RC_ENTERPRISE_RT_MSG, (int)rc));
        }
    }
}

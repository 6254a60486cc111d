/*
 * Processes an agent's request to take a non-voice conversation off hold, following the hold
 * command's structure with different gating. Handle looks up the call among parked calls and drops
 * requests whose item is not in the inbox or not in a hold state, then branches on the call's
 * media. For offboard media it either acknowledges without sending anything to the collector,
 * flagging the call as being retrieved, or sends a device control message to the collector and
 * sets ClientRetrieve. Otherwise it acknowledges ConvAgents, reports unknown calls, and feeds a
 * hold-retrieve event into the node when the agent is logged in and a queue is found.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Handles an agent's request to retrieve a work item from hold
    /// </summary>
    public class AgentRemoveHoldCommand : MCCRouterCommand
    {
        /// <summary>
        /// The retrieve request captured at construction; Handle reads its MessageID, AgentID,
        /// EventTime and Publisher from it.
        /// </summary>
        private AgentRemoveHoldOnWorkItem m_message;

#region ConstructorAndDestructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">AgentRemoveHoldOnWorkItem</param>
        /// <param name="enterpriseServer">EnterpriseServer</param>
        public AgentRemoveHoldCommand(AgentRemoveHoldOnWorkItem message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG,
                    "New AgentRemoveHoldCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID);
            }
        }
#endregion //ConstuctorAndDestructor

#region CommandHandler
        /// <summary>
        /// Handles a AgentRemoveHoldOnWorkItem
        /// </summary>
        public override void Handle()
        {
            // Unlike the constructor's message, this entry is logged at INFO on every call.
            Logger.Log(Level.INFO,
                "Handling AgentRemoveHoldCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                m_message.MessageID, m_message.EventTime, m_message.AgentID);

            try
            {
                // Voice conversations exit with no response or event; only the finally block runs.
                if (m_message.IsVoiceConversation())
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG,
                            "Ignoring AgentRemoveHoldCommand for a VoiceAgent: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentID);
                    }
                    return;
                }

                //BZ 27712:JAut-003-217 conference retrieve does not work in MCC; Calls->RHD->Retrieve->ERROR in WFO debug

                // BZ 29868: Retrieve a consultcall : From emulator consulted call but add parked call further goes to  request help
                // Changed the logic to fetch the parkedCalls and doing necessary modification
                ConvMetadata readLiveCall = getParkedCall(m_message.MessageID);
                // The call is looked up among parked calls and may be null.
                Agent requestingAgent = getAgent(m_message.AgentID, readLiveCall);
                // The null-conditional access turns a missing call into a null currentMedia, so a
                // null call never reaches the offboard branch, which uses readLiveCall without
                // checks; it falls to the else branch that handles readLiveCall == null.
                MediaServer currentMedia = readLiveCall?.CurrentMedia;

                // Exits silently with no response when the item is not in the agent's inbox.
                if (!requestingAgent.Inbox.Contains(m_message.MessageID))
                {
                    // we may not have seen the invitation yet. Just exit, accepting will come again.
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG,
                            "Ignoring AgentRemoveHoldCommand, Item not in Agent's Inbox: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentID);
                    }
                    return;
                }

                // EnumHelper.IsOnHold decides which inbox states count as held; items in any other
                // state are dropped with no response or event, whereas the hold command reports a
                // not-handling event in the matching case.
                if (!EnumHelper.IsOnHold(requestingAgent.Inbox[m_message.MessageID].State)
                    )
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG,
                            "Ignoring AgentRemoveHoldCommand, Item not in Hold State: MessageID[{0}], EventTime[{1}], AgentID[{2}], State[{3}]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentID, requestingAgent.Inbox[m_message.MessageID].State);
                    }
                    return;
                }

                // Offboard media goes through the collector; all other media, and a missing call,
                // take the event-generation branch.
                if (currentMedia != null && MediaTypeHelper.IsOffboardMedia(currentMedia.NodeType))
                {
                    if (requestingAgent != null && requestingAgent.Employee != null)
                    {
                        //Bz30993:To support features involving other layers(Ex: Centrex) in Offboarded system
                        var convAgent = requestingAgent as ConvAgent;
                        // The collector is skipped here only when the call is not natively held
                        // and the agent has no native call, and then only for a consultation,
                        // parked or conference call. For example, a parked call with IsNativeHold
                        // false on an agent without a native call is acknowledged here, while the
                        // same call with IsNativeHold true continues toward the collector.
                        if (!readLiveCall.IsNativeHold && !convAgent.HasNativeCall())
                        {
                            if (convAgent.HasConsultationCall() || readLiveCall.IsParked || readLiveCall.IsConference)
                            {
                                //Don't send the retrieve to the Switch
                                readLiveCall.IsBeingRetrieved = true;
                                Logger.Log(Level.INFO, "Ignoring AgentRemoveHoldCommand and publishing AgentRemoveHoldResponse to Router. CallId[{0}] Agent [{1}] Call[NativeHold={2};Parked{3};Conference={4}] ", m_message.MessageID, requestingAgent.GetInvokationID(), readLiveCall.IsNativeHold, readLiveCall.IsParked, readLiveCall.IsConference);
                                // The response carries the request's AgentID and is stamped with
                                // DateTimeOffset.Now, not the request's EventTime.
                                mEnterpriseServer.ServiceBus.Publish(new AgentRemoveHoldResponseWorkItem(m_message.MessageID, m_message.AgentID, DateTimeOffset.Now));
                                return;
                            }
                        }
                        // Ignore RemoveHold Command while RequestHelp(Conference) is in progress
                        // Call will be in proper after the end of Conference
                        if (readLiveCall.RequestHelpByAgent.Count > 0 && !readLiveCall.Native)
                        {
                            // Checked after the branch above, so a non-native request-help call is
                            // acknowledged here even when the native-hold conditions let it pass
                            // that branch.
                            readLiveCall.IsBeingRetrieved = true;
                            Logger.Log(Level.INFO, "Ignoring AgentRemoveHoldCommand and publishing AgentRemoveHoldResponse to Router while RequestlHelp In Progress. CallId[{0}] Agent [{1}] Call[NativeHold={2};Parked{3};Conference={4}] ", m_message.MessageID, requestingAgent.GetInvokationID(), readLiveCall.IsNativeHold, readLiveCall.IsParked, readLiveCall.IsConference);
                            mEnterpriseServer.ServiceBus.Publish(new AgentRemoveHoldResponseWorkItem(m_message.MessageID, m_message.AgentID, DateTimeOffset.Now));
                            return;
                        }

                        // Get the MiTAI ptrs for the current call
                        // Bz:53258 [VT-Native-B159]Agent that is handling a call requests WFO to send a MiTAI HOLD request to the Switch
                        Guid convId = Guid.Empty;
                        String convIdStr = null;
                        // The call id is keyed by the agent's invocation ID; without one the
                        // method logs and returns, and no response is published on this path.
                        if (readLiveCall.CallIdsByDeviceIds.ContainsKey(requestingAgent.GetInvokationID()))
                        {
                            convIdStr = readLiveCall.CallIdsByDeviceIds[requestingAgent.GetInvokationID()];
                        }
                        if (convIdStr == null)
                        {
                            Logger.Log(Level.ERROR, "No call id found associated with this agent ID {0}", m_message.AgentID);
                            return;
                        }

                        Logger.Log(Level.INFO,
                            "AgentRemoveHoldCommand Sending to Collector: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentID);

                        // The same device control message as the hold command, differing only in
                        // the final argument: 36 here, 35 there. Int32.Parse throws on a
                        // non-numeric media server ID, and the catch below logs it.
                        string collectorMsg = CollectorServerMsg.CreateDeviceControlMsg(0, m_message.Publisher,
                                requestingAgent.Employee.LoginUserName, 0, Int32.Parse(requestingAgent.MediaServer.ID),
                                requestingAgent.ID, requestingAgent.Employee.LineUri, string.Empty, String.Empty,
                                String.Empty, String.Empty, string.Empty, string.Empty, convIdStr,
                                String.Empty, 36);

                        // Set before the send, so the flag stays true even if SendToCollector
                        // throws.
                        requestingAgent.ClientRetrieve = true;
                        mEnterpriseServer.CollectorServer.SendToCollector(Int32.Parse(requestingAgent.MediaServer.ID), collectorMsg);
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, "Agent or Employee device for Hold request in unknown. Unable to process hold. MessageID[{0}] AgentId[{1}]", m_message.MessageID, m_message.AgentID);
                    }
                }
                else
                {
                    //We need to log conversation event since we will not process this workitem, bz 22523
                    if (requestingAgent != null && requestingAgent is ConvAgent)
                    {
                        // Only ConvAgents get a response here; other agent types go straight on to
                        // queue lookup and event generation.
                        Logger.Log(Level.INFO, "Ignoring AgentRemoveHoldCommand and publishing AgentRemoveHoldResponse to Router. CallId[{0}] Agent [{1}]", m_message.MessageID, requestingAgent.Employee);
                        mEnterpriseServer.ServiceBus.Publish(new AgentRemoveHoldResponseWorkItem(m_message.MessageID, m_message.AgentID, DateTimeOffset.Now));

                        // A missing call also gets an MCC_NOT_APPROPRIATE_UNKNOWN_CALL event
                        // against the agent's line URI as a PHONE_ID device, stamped with the
                        // request's EventTime in UTC; processing then continues below.
                        if (readLiveCall == null)
                        {
                            this.GenerateConversationEvent(new DeviceId(DeviceType.PHONE_ID, requestingAgent.Employee.LineUri)
                                                             , null
                                                             , EventType.MCC_ACTION
                                                             , EventCause.MCC_NOT_APPROPRIATE_UNKNOWN_CALL
                                                             , m_message.EventTime.UtcDateTime
                                                             , m_message.MessageID, requestingAgent.MediaServer.ID, ""
                                                             );
                        }
                    }

                    Logger.Log(Level.INFO,
                        "AgentRemoveHoldCommand GenerateMccEvent: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                        m_message.MessageID, m_message.EventTime, m_message.AgentID);

                    // getQueue is called even when readLiveCall is null; a null result is handled
                    // by the fallback and the guard below.
                    Queue queue = getQueue(readLiveCall);

                    // bug #9864
                    if (queue == null && readLiveCall != null && readLiveCall.ParkingAgent != null)
                    {
                        // When no queue is found but the call has a parking agent, that agent's
                        // associated queue is used instead, so a parked call can still produce a
                        // retrieve event.
                        queue = readLiveCall.ParkingAgent.AssocQueue;
                    }

                    // The agent@recovery may be logging out when this occurs.
                    if (requestingAgent.LoggedIn && queue != null)
                    {
                        // Publish to the our own queue.   Generate event
                        String mccEventString =
                            MCCEventGenerator.GetMCCEventGenerator(requestingAgent.MediaServer.ID).MakeEventAgentHoldRetrieve(
                                m_message.EventTime.LocalDateTime,
                                requestingAgent.GetInvokationID(),
                                queue.ID,
                                string.Empty,
                                string.Empty,
                                m_message.MessageID);
                        // The retrieve event goes to the node of the agent's media server as a
                        // COMMAND record, like the hold event in AgentHoldCommand; no hold timer
                        // entry is added or removed in this method.
                        mEnterpriseServer.NodeMgr.GetNode(requestingAgent.MediaServer.ID).OnNewRecordReceived(StreamTypes.COMMAND, mccEventString);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged with the message identifiers and then swallowed, so no
                // response is published on that path.
                Logger.Log(Level.ERROR,
                    "Exception handling AgentRemoveHoldCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID);
                Logger.Log(e);
            }
            finally
            {
                // Runs on every exit, including the early returns inside try, so each command is
                // counted once as processed.
                ServiceBusCounters.ServiceBusMessagesProcessed++;
            }
        }
#endregion //CommandHandler

    }
}

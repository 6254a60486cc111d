/*
 * Processes an agent's hold request for a non-voice conversation, choosing the route by the call's
 * media type. Handle passes the request through a chain of early exits: voice conversations, items
 * missing from the agent's inbox, items not accepted, answered or handling, and unknown calls. For
 * offboard media it either acknowledges the request without acting (consultation call, non-native
 * conference, non-native request-help session, or no call id) or sends a device control message to
 * the collector and sets the agent's ClientHold. For any other media it builds an ACD hold event,
 * feeds it to the media server's node as a command record, and registers the item with the hold
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Handles an agent's request to put a work item on hold
    /// </summary>
    public class AgentHoldCommand : MCCRouterCommand
    {
        /// <summary>
        /// The hold request captured at construction; Handle reads its MessageID, AgentID,
        /// EventTime and Publisher from it.
        /// </summary>
        private AgentHoldWorkItem m_message;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">AgentHoldWorkItem</param>
        /// <param name="enterpriseServer">EnterpriseServer</param>
        public AgentHoldCommand(AgentHoldWorkItem message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            m_message = message;
            // ShouldLog guards the call so the debug message is only written when debug logging is
            // enabled.
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG,
                    "New AgentHoldCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID);
            }
        }

        /// <summary>
        /// Handles a AgentHoldWorkItem object
        /// </summary>
        public override void Handle()
        {
            // Handling is logged only at DEBUG here, while AgentRemoveHoldCommand logs the same
            // step at INFO unconditionally.
            if (Logger.ShouldLog(Level.DEBUG))
            {
                Logger.Log(Level.DEBUG,
                    "Handling AgentHoldCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID);
            }

            try
            {
                // Voice conversations exit with no response and no conversation event; only the
                // finally block runs.
                if (m_message.IsVoiceConversation())
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG,
                            "Ignoring AgentHoldWorkItem for a VoiceAgent: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentID);
                    }
                    return;
                }

                // BZ 70862: Parked calls Hold and Retrieve not working 
                ConvMetadata currentMessage = getMessage(m_message.MessageID);
                // currentMessage may be null at this point and is passed to getAgent as is; it is
                // only checked after the inbox and state checks, so a request on an unknown call
                // whose inbox item is not in a handling state gets the not-handling event rather
                // than the error log.
                Agent requestingAgent = getAgent(m_message.AgentID, currentMessage);

                // Exits without publishing a response or event.
                if (!requestingAgent.Inbox.Contains(m_message.MessageID))
                {
                    // we may not have seen the invitation yet. Just exit, accepting will come again.
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG,
                            "Ignoring AgentHoldCommand, Item not in Agent's Inbox: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentID);
                    }
                    return;
                }

                // Only ACCEPTED, ANSWERED and HANDLING items may be held; every other state is
                // rejected.
                if (requestingAgent.Inbox[m_message.MessageID].State != InboxItemState.ACCEPTED
                    && requestingAgent.Inbox[m_message.MessageID].State != InboxItemState.ANSWERED
                    && requestingAgent.Inbox[m_message.MessageID].State != InboxItemState.HANDLING
                    )
                {
                    if (Logger.ShouldLog(Level.DEBUG))
                    {
                        Logger.Log(Level.DEBUG,
                            "Ignoring AgentHoldCommand, Item not in Handling State: MessageID[{0}], EventTime[{1}], AgentID[{2}], State[{3}]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentID, requestingAgent.Inbox[m_message.MessageID].State);
                    }
                    // The rejection is reported as an MCC_ACTION event against the agent's SIP
                    // address, stamped with the current UTC time rather than the message's
                    // EventTime.
                    GenerateConversationEvent(new DeviceId(DeviceType.AGENT_ID, requestingAgent.Employee.SipAddress)
                        , null
                        , EventType.MCC_ACTION
                        , EventCause.MCC_NOT_APPROPRIATE_NOT_HANDLING_CALL
                        , DateTime.UtcNow
                        , m_message.MessageID, requestingAgent.MediaServer.ID, ""
                        );
                    return;
                }

                // BZ 82893
                if (currentMessage == null)
                {
                    // Reached only after the inbox and state checks pass; the missing call is
                    // logged as an error and no response is published.
                    Logger.Log(Level.ERROR, "Ignoring AgentHoldCommand as the call can not be found from Messsage ID [{0}]", m_message.MessageID);
                    return;
                }

                // BZ 61448
                MediaServer currentMedia = currentMessage.CurrentMedia;
                // Offboard media is controlled through the collector; every other media, including
                // a null CurrentMedia, takes the event-generation branch below.
                if (currentMedia != null && MediaTypeHelper.IsOffboardMedia(currentMedia.NodeType))
                {
                    // The Employee supplies the login name and line URI that go into the collector
                    // message.
                    if (requestingAgent != null && requestingAgent.Employee != null)
                    {
                        //Bz30993:To support features involving other layers(Ex: Centrex) in Offboarded system
                        var convAgent = requestingAgent as ConvAgent;
                        // Each of the three checks below applies only to a non-native call; in
                        // each case the hold is acknowledged with AgentHoldWorkItemResponse, so
                        // the requester gets an answer, but nothing is sent to the collector.
                        if (convAgent.HasConsultationCall() && !currentMessage.Native)
                        {
                            mEnterpriseServer.ServiceBus.Publish(new AgentHoldWorkItemResponse(m_message.MessageID, requestingAgent.PKey, DateTime.Now));
                            Logger.Log(Level.INFO, "Ignoring AgentHoldCommand. Agent [{0}] has at least one consultation call.", requestingAgent.GetInvokationID());
                            return;
                        }
                        else if (currentMessage.IsConference && !currentMessage.Native)
                        {
                            mEnterpriseServer.ServiceBus.Publish(new AgentHoldWorkItemResponse(m_message.MessageID, requestingAgent.PKey, DateTime.Now));
                            Logger.Log(Level.INFO, "Ignoring AgentHoldCommand. Agent [{0}] as this is a non native conference.", requestingAgent.GetInvokationID());
                            return;
                        }
                        else if (currentMessage.RequestHelpByAgent.Count > 0 && !currentMessage.Native)
                        {
                            mEnterpriseServer.ServiceBus.Publish(new AgentHoldWorkItemResponse(m_message.MessageID, requestingAgent.PKey, DateTime.Now));
                            Logger.Log(Level.INFO, "Ignoring AgentHoldCommand. Agent [{0}] as there is a request help session in progress.", requestingAgent.GetInvokationID());
                            return;
                        }

                        // to solve the bug 20376
                        requestingAgent.Inbox.RefreshCallInfo(m_message.MessageID);

                        // Generate the call (ptrs) object to prepare the data collector request.
                        //Generate AgentHold request here for offboarded (Centrex) Agent and send to MIU.

                        // Get the MiTAI ptrs for the current call
                        // Bz:53258 [VT-Native-B159]Agent that is handling a call requests WFO to send a MiTAI HOLD request to the Switch
                        Guid convId = Guid.Empty;
                        String convIdStr = null;
                        // The call id is keyed by the agent's invocation ID; with no entry,
                        // convIdStr stays null.
                        if (currentMessage.CallIdsByDeviceIds.ContainsKey(requestingAgent.GetInvokationID()))
                        {
                            convIdStr = currentMessage.CallIdsByDeviceIds[requestingAgent.GetInvokationID()];
                        }

                        if (convIdStr == null)
                        {
                            // Even without a call id, a response is published before returning,
                            // unlike the error-only exit for a missing call above.
                            mEnterpriseServer.ServiceBus.Publish(new AgentHoldWorkItemResponse(m_message.MessageID, requestingAgent.PKey, DateTime.Now));
                            Logger.Log(Level.ERROR, "No call id found associated with this Agent ID [{0}] Message ID [{1}]", requestingAgent.GetInvokationID(), m_message.MessageID);
                            return;
                        }

                        // The call id goes in the fourteenth argument and 35 in the last;
                        // AgentRemoveHoldCommand builds the same message with 36. Int32.Parse
                        // throws on a non-numeric media server ID, and the catch below logs that.
                        string collectorMsg = CollectorServerMsg.CreateDeviceControlMsg(0, m_message.Publisher,
                            requestingAgent.Employee.LoginUserName, 0, Int32.Parse(requestingAgent.MediaServer.ID),
                            requestingAgent.ID, requestingAgent.Employee.LineUri, string.Empty, String.Empty,
                            String.Empty, String.Empty, string.Empty, string.Empty, convIdStr,
                            String.Empty, 35);

                        // Set before the send, so the flag stays true even if SendToCollector
                        // throws.
                        requestingAgent.ClientHold = true;
                        mEnterpriseServer.CollectorServer.SendToCollector(Int32.Parse(requestingAgent.MediaServer.ID), collectorMsg);
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, "Agent or Employee device for Hold request in unknown. Unable to process hold. MessageID[{0}] AgentId[{1}]", m_message.MessageID, m_message.AgentID);
                    }
                }
                else
                {
                    // The queue found for the call is the one the hold event and the hold timer
                    // entry are attributed to.
                    Queue queue = getQueue(currentMessage);

                    // Generate a MCC_ACTION_AGENT_HOLD_ACD event to cause the (remote) agent's state to be updated (to HOLD), and publish that event to
                    //    ourselves by putting it on our stats processing queue.
                    MCCEventGenerator mccEventGenerator = MCCEventGenerator.GetMCCEventGenerator(requestingAgent.MediaServer.ID);

                    // The event time is converted to the server's local time for the event stream,
                    // and the agent is identified by its invocation ID.
                    String streamData =
                    mccEventGenerator.MakeEventAgentHoldACD(
                        m_message.EventTime.LocalDateTime,
                        requestingAgent.GetInvokationID(),
                        queue.ID,
                        String.Empty,
                        String.Empty,
                        m_message.MessageID
                   );

                    mEnterpriseServer.NodeMgr.GetNode(requestingAgent.MediaServer.ID).OnNewRecordReceived(StreamTypes.COMMAND, streamData);

                    // Register this message (ourselves) to get back notification if it gets no answer - so we can generate the conversation event
                    // BZ 10485; 10486 Note that ONLY the LOCAL Queue is reported on for the timeout - nobody could do anything about a remote queue 
                    mEnterpriseServer.MCCHoldTimer.AddItemOnHold(m_message.MessageID, requestingAgent.PKey, queue.PKey);
                }
            }
            catch (Exception e)
            {
                // Any exception is logged with the message identifiers and then swallowed, so no
                // response is published on that path.
                Logger.Log(Level.ERROR,
                    "Exception handling AgentHoldCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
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
    }
}

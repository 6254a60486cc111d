/*
 * Handles a WorkItemOfferedToAgent message by offering the work item to the named agent and
 * reporting the outcome with OfferToAgentAck or OfferToAgentNack. Agents on off-board media get a
 * Queued conversation event straight away when routing is allowed or the offer was dispatched.
 * Other agents go through OfferItemToMCCAgent, which loads the conversation metadata, resolves the
 * queue and caller name, and checks availability. It then either injects an agent-ringing RTA
 * record at once or waits up to 15 seconds for the agent's voice state to change. Acks and Nacks
 * go out only when the message came from the router. A consume context, present for Pick requests,
 * also gets a direct response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using MassTransit;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// This command is executed at the recipient of a WorkItemOfferedToAgent message
    /// </summary>
    public class WorkItemOfferedToAgentCommand : MCCRouterCommand
    {
        /// <summary>
        /// Immutable per command; all ack, nack and log output echoes its MessageID, CorrelationId
        /// and AgentID.
        /// </summary>
        private readonly WorkItemOfferedToAgent m_message;
        /// <summary>
        /// Gates every Ack and Nack publication; without it the command completes or fails
        /// silently.
        /// </summary>
        private readonly bool mIsFromRouter;
        /// <summary>
        /// Set only by the four-argument constructor; null means no direct response is sent, only
        /// bus publications.
        /// </summary>
        private readonly IConsumeContext mConsumeContext; 

        // This will be populated when the WorkItemOfferedToAgent message originated from a Pick call   
        public WorkItemOfferedToAgentCommand(IConsumeContext consumeContext, WorkItemOfferedToAgent message, EnterpriseServer enterpriseServer, bool isFromRouter) : this(message, enterpriseServer, isFromRouter)
        {
            mConsumeContext = consumeContext; 
        }

        /// <summary>
        /// Shared constructor; the overload with a consume context chains here first and then
        /// stores the context.
        /// </summary>
        public WorkItemOfferedToAgentCommand(WorkItemOfferedToAgent message, EnterpriseServer enterpriseServer, bool isFromRouter) : base(enterpriseServer)
        {
            m_message = message;          
            mIsFromRouter = isFromRouter;

            Logger.Log(Level.Info, "New WorkItemOfferedToAgentCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                 m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);
        }

        /// <summary>
        /// Splits on media type. A found agent on an off-board media server is handled inline; a
        /// missing agent or an on-board one goes to OfferItemToMCCAgent, which can still resolve
        /// the agent from conversation metadata.
        /// </summary>
        public override void Handle()
        {
            Logger.Log(Level.Info, "Handling WorkItemOfferedToAgentCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                 m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);

            ServiceBusCounters.ServiceBusMessagesProcessed++;

            Agent agent = getAgent(m_message.AgentID);

            if (agent != null && MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
            {
                // Expected check: If the Agent LoggedOut or set to DND during the time the OfferToAgentRequest message was generated AND the WorkItemOfferToAgent message came across..
                // we need to generate this event
                if (agent.AgentNow.RoutingAllowed || m_message.Reason == WorkItemOfferedToAgentReason.Dispatched /* Agent might have logged on becuase asked to */ )
                {
                    // The event carries two devices: the answering agent group as AGENT and the
                    // calling device as the agent group.
                    List<global::Elderix.PlatformGateway.Messaging.DeviceId> devices = new List<global::Elderix.PlatformGateway.Messaging.DeviceId>();
                    // AgentId
                    devices.Add(new global::Elderix.PlatformGateway.Messaging.DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.AGENT, m_message.AnsweringAgentGroup.Value));
                    // OriginalCallId
                    devices.Add(new global::Elderix.PlatformGateway.Messaging.DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.ACDAGTGroup,
                        m_message.CallingDevice));
                    // The agent's SIP address identifies the immediate group, and the cause is
                    // always transfer, whatever the offer reason.
                    GenerateConversationEvent(
                        new global::Elderix.PlatformGateway.Messaging.DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.ACDGroupImm, agent.Employee.SipAddress), devices,
                       global::Elderix.PlatformGateway.Messaging.EventType.Queued, global::Elderix.PlatformGateway.Messaging.EventCause.transfer, m_message.EventTime.UtcDateTime,
                       m_message.MessageID, agent.MediaServer.ID, m_message.MediaSpecificInfo);

                    Logger.Log(Level.Info, "Publishing ack to mass transit for WorkItemOfferedToAgentCommand");

                    PublishAck();
                    return;
                }

                // Reached only when routing is not allowed and the offer was not dispatched.
                Logger.Log(Level.Info, "Publishing Nack to mass transit for WorkItemOfferedToAgentCommand");
                PublishNack();
            }
            else
            {
                OfferItemToMCCAgent(agent); 
            } 
        }

        /// <summary>
        /// Runs for MCC agents in three stages. Lookups inside the try are turned into a Nack and
        /// early return on failure. The availability check can stop the offer. The final step
        /// either assigns now or defers assignment to a voice state observer.
        /// </summary>
        private void OfferItemToMCCAgent(Agent agent)
        { 
            Device queue = null;
            string callerName = string.Empty;

            try
            {
                // Conversation metadata keyed by the message ID; it supplies the queue, the caller
                // name and, when needed, the agent.
                ConvMetadata messageData = getMessage(m_message.MessageID);

                if (messageData == null && mIsFromRouter)  // If from SME, something wrong happened on publishing event, OfferToAgentRequest Nack should have manage to republish the original event.
                {
                    mEnterpriseServer.ServiceBus.Publish(new OfferToAgentNack(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now, OfferToAgentNackReason.ConversationNotFound));

                    Logger.Log(Level.Error, "Publishing NACK for WorkItemOfferedToAgentCommand with OfferToAgentNackReason.ConversationNotFound: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                        m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);

                    return;
                }

                // CallKeeper - For instacnce, this case appears on CallKeeper crash recovery scenario,
                // where there is no Voice Agent eo - it has not been recovered yet.
                if (agent == null)
                {
                    // Retries the agent lookup with the conversation metadata, since the direct
                    // lookup by ID found nothing.
                    agent = getAgent(m_message.AgentID, messageData);
                }
 
                queue = getQueue(messageData);
                callerName = messageData.GetData(CallEventDetailType.PFCALLERNAME.ToString());

                if (!string.IsNullOrEmpty(m_message.ScreenPopOnRingingUrl))
                {
                    // Stores the screen-pop URL in the call info before the ringing record is
                    // generated, so it is present when the agent is rung.
                    messageData.UpdateCallInfo("ScreenPopOnRinging", m_message.ScreenPopOnRingingUrl, true, true);
                }
            }
            catch (Exception e)
            {
                // Any failure in the lookups above ends the offer; only router-originated offers
                // get a Nack, with AgentUnavailable as the reason. No ack is ever sent from here.
                if (mIsFromRouter)  // If from SME, something wrong happened on publishing event, OfferToAgentRequest Nack should have manage to republish the original event.
                {
                    mEnterpriseServer.ServiceBus.Publish(new OfferToAgentNack(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now, OfferToAgentNackReason.AgentUnavailable));

                    Logger.Log(Level.Info, "Publishing NACK for WorkItemOfferedToAgentCommand on unhandled exception: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                        m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);
                }

                Logger.Log(Level.Error, "Exception handling WorkItemOfferedToAgentCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);
                Logger.Log(e);

                return;
            }
            
            // AgentCanReceiveRoutedMessage has already logged and, when applicable, published the
            // Nack, so this just stops.
            if (!AgentCanReceiveRoutedMessage(agent))
                return;

            // Dispatched offers and agents without an active voice agent skip the voice state
            // check and are rung immediately.
            if (agent.Employee.ActiveVoiceAgent != null && m_message.Reason != WorkItemOfferedToAgentReason.Dispatched)
            {
                AgentStates state = agent.Employee.ActiveVoiceAgent.GetOverridingState();
                bool voiceIsExcluded = Utility.ShouldVoiceBeExcluded(agent.Employee, agent);

                // Waits when voice is busy and excluded for this agent. It also waits when voice
                // is dead and excluded for this agent but not excluded when checked without an
                // agent. Any other state assigns immediately.
                if ((state == AgentStates.AGENT_BUSY && voiceIsExcluded)
                    || (state == AgentStates.AGENT_DEAD && voiceIsExcluded && !Utility.ShouldVoiceBeExcluded(agent.Employee, null)))
                {
                    System.IDisposable rxObserver = null;

                    // Wraps the employee's OnVoiceEmployeeStateChanged event: subscribing attaches
                    // the handler, and disposing the subscription detaches it.
                    var agentStateChangedObservable = Observable.FromEvent<AgentStateChanged, AgentStateChangedEventArgs>(handler =>
                    {
                        AgentStateChanged emHandler = (object sender, AgentStateChangedEventArgs args) => handler(args);
                        return emHandler;
                    },
                        subscriber =>
                        {
                            agent.Employee.OnVoiceEmployeeStateChanged += subscriber;
                        },
                        remover =>
                        {
                            agent.Employee.OnVoiceEmployeeStateChanged -= remover;
                        });

                    // Rx Timeout fails if no state change arrives within 15 seconds of subscribing
                    // or of the previous change, which runs the error callback and publishes a
                    // Nack. For example, BUSY at 5s keeps listening, and DEAD at 12s assigns the
                    // item. No further change by 20s times out instead.
                    rxObserver = agentStateChangedObservable.Timeout(TimeSpan.FromSeconds(15)).Subscribe(args =>
                    {
                        // DEAD means the voice side is free, so the item is rung to the agent.
                        if (args.Agent.GetOverridingState() == AgentStates.AGENT_DEAD)
                        {
                            ItemEventuallyAssigned(agent, queue.ID, callerName);
                        } 
                        else if (args.Agent.GetOverridingState() == AgentStates.AGENT_BUSY)
                        {
                            // CONTACTCENTERONSMBS-788240 - For other reasons, e.g. dispatch, the system will NoAnswer to force the call to get reassigned.
                            // Logging this information would be good for now, until we do further handling. Something to investigate another time.
                            Utility.OverloadedAgentCheck(EnterpriseServer.GetInstance(), agent.Employee, agent);
                            // Returns without disposing, so the subscription stays active and the
                            // next change or a timeout decides the offer.
                            return;
                        }
                        else
                        {
                            // Any state other than DEAD or BUSY rejects the offer with
                            // AgentUnavailable.
                            mEnterpriseServer.ServiceBus.Publish(new OfferToAgentNack(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now, OfferToAgentNackReason.AgentUnavailable));
                            Logger.Log(Level.Info, "Publishing NACK for WorkItemOfferedToAgentCommand due to active VoiceCall: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                                m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);
                        }

                        // rxObserver is assigned only after Subscribe returns, so a callback that
                        // runs during Subscribe sees null here.
                        if (rxObserver != null)
                            rxObserver.Dispose();

                    },
                        exception =>
                        {
                            mEnterpriseServer.ServiceBus.Publish(new OfferToAgentNack(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now, OfferToAgentNackReason.AgentUnavailable));
                            Logger.Log(Level.Warn, "Publishing NACK for WorkItemOfferedToAgentCommand due a timeout in OfferItemToMCCAgent - {0}: MessageID[{1}], EventTime[{2}], AgentID[{3}], CorrelationId[{4}], RequeueTime[{5}]",
                                exception.Message, m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);
                        });

                    // Runs after the subscription is in place, so a voice state change raised
                    // during this call reaches the observer above.
                    Utility.OverloadedAgentCheck(EnterpriseServer.GetInstance(), agent.Employee, agent);
                }
                else
                {
                    ItemEventuallyAssigned(agent, queue.ID, callerName);
                }
            }
            else
            {                
                ItemEventuallyAssigned(agent, queue.ID, callerName);
            }
        } 
       

        /// <summary>
        /// Builds an agent-ringing-ACD record with the event generator of the agent's media server.
        /// It feeds the record to that node as if it had arrived on the RTA stream, then acks.
        /// </summary>
        private void ItemEventuallyAssigned(Agent agent, string queueID, string callerName)
        { 
            MCCEventGenerator eventGenerator = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID);
            // Event time is converted to local time here, and AnswerBy is passed as its string
            // form.
            string evArgs = eventGenerator.MakeEventAgentRingingACD(m_message.EventTime.LocalDateTime, agent.ID, queueID, callerName, "", m_message.MessageID, m_message.AnswerBy.ToString());
            mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.RTA, evArgs);

            PublishAck();
        }
         
        /// <summary>
        /// Routed offers need RoutingAllowed, and Dispatched offers need the agent logged in and
        /// not DND. Offers with any other reason always pass.
        /// </summary>
        private bool AgentCanReceiveRoutedMessage(Agent agent)
        {
            bool canReceive = true;

            // CONTACTCENTERONSMBS-533380 - Sanity check to avoid Virtual Premier/Phone Clients, not supporting VC, causes the Agent to stuck to Hold/Ringing state
            // For Dispatch/DispatchWithInvocation Module:Call Manager is generating wrongly, the OfferToAgentRequest to a Virtual Client.
            if ((m_message.Reason == WorkItemOfferedToAgentReason.Routed && !agent.AgentNow.RoutingAllowed)
                || (m_message.Reason == WorkItemOfferedToAgentReason.Dispatched && (!agent.LoggedIn || agent.IsDND)))
            {
                // Returning false stops the offer whatever the source; only router-originated
                // offers also get a Nack.
                if (mIsFromRouter)  // If from SME, something wrong happened on publishing event, OfferToAgentRequest Nack should have manage to republish the original event.
                {
                    mEnterpriseServer.ServiceBus.Publish(new OfferToAgentNack(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now, OfferToAgentNackReason.AgentUnavailable));

                    Logger.Log(Level.Info, "Publishing NACK for WorkItemOfferedToAgentCommand on WorkItemOfferedToAgentReason.Routed with OfferToAgentNackReason.AgentUnavailable: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                        m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);
                }

                Logger.Log(Level.Warn, "Agent[{0}] Unavailable: WorkItemOfferedToAgentReason[{1}] RoutingAllowed[{2}] LoggedIn[{3}] IsDND[{4}]", m_message.AgentID, m_message.Reason, agent.AgentNow.RoutingAllowed, agent.LoggedIn, agent.IsDND);
                canReceive = false;
            }

            return canReceive;
        }


        /// <summary>
        /// Does nothing unless the message came from the router. Otherwise it publishes the ack on
        /// the bus and, for a Pick request, also sends the same ack as the direct response.
        /// </summary>
        private void PublishAck()
        {
            if (mIsFromRouter)
            {
                // Publish Ack
                Logger.Log(Level.Info, "Publishing OfferToAgentAck: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);

                OfferToAgentAck ack = new OfferToAgentAck(m_message.CorrelationId, m_message.MessageID, m_message.AgentID, DateTimeOffset.Now);
                mEnterpriseServer.ServiceBus.Publish(ack);

                if (mConsumeContext != null)
                {
                    Logger.Log(Level.Info, "Sending OfferToAgentAck response for the original Pick request: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]", 
                        m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);

                    mConsumeContext.Respond(ack); 
                }
            }
        }

        /// <summary>
        /// Mirrors PublishAck with a Nack whose reason is always AgentUnavailable; used only by the
        /// off-board path in Handle.
        /// </summary>
        private void PublishNack()
        {
            if (mIsFromRouter)
            {
                Logger.Log(Level.Info, "Publishing OfferToAgentNack: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);

                OfferToAgentNack ack = new OfferToAgentNack(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now, OfferToAgentNackReason.AgentUnavailable);
                mEnterpriseServer.ServiceBus.Publish(ack);

                if (mConsumeContext != null)
                {
                    Logger.Log(Level.Info, "Sending OfferToAgentNack response for the original Pick request: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}], RequeueTime[{4}]",
                        m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.CorrelationId, m_message.RequeueTime);

                    mConsumeContext.Respond(ack); 
                }
            }
        }
    }
}

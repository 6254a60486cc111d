/*
 * Converts worktimer, cancelled-invite and held-party-retrieval messages into conversation events
 * for agents. Each command stores its message in the constructor. Handle resolves agents or
 * employees by primary key through DeviceMgrAccessors, then calls GenerateConversationEvent with
 * the message ID as call ID and the event time in UTC. Worktimer start and end raise
 * call_treatment_begin only for SX2000withMiTAI media servers, with cause AgentLoggedOut for start
 * and AgentLoggedIn for end. The request variant of held-party retrieval also answers the sender
 * over the MassTransit consume context with an ACK or a NACK.
 */
using System;
using System.Linq;
using MassTransit;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.Server.Messaging;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class WorktimerStartCommand : MCCRouterCommand
    {
        private WorktimerStartMessage mMessage;

        public WorktimerStartCommand(WorktimerStartMessage message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Detailed, "New WorktimerStartCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}]", mMessage.MessageID, mMessage.EventTime, mMessage.AgentId);
        }

        public override void Handle()
        {
            Logger.Log(Level.Detailed, "Handling WorktimerStartCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]", mMessage.MessageID, mMessage.EventTime, mMessage.AgentId);
            // Because of the "as Agent" cast, a device that is not an Agent is treated like a
            // missing one and reaches the final else.
            var agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.AgentId) as Agent;
            if (agent != null)
            {
                // This block is diagnostic only. When the message ID is in the agent's inbox and
                // the agent is a ConvAgent, the line carrying that call has its previous states
                // logged, and nothing is changed.
                if (agent.Inbox.Contains(mMessage.MessageID) && (agent as ConvAgent != null))
                {
                    var l = ((ConvAgent)agent).LinesEnumerable.FirstOrDefault(c => c.CurrentCall == mMessage.MessageID);
                    if (l != null)
                    {
                        Logger.Log(this, Level.Detailed, "Previous state for agent [{0}] before going to worktimer was [{1}] AgentState [{2}]", agent.ID, l.PreviousLineState, agent.PreviousOveridingState);
                    }
                }
                var nodeType = agent.MediaServer.NodeType;
                if (nodeType == jaltaRen.BAL.NodeTypes.SX2000withMiTAI)
                {
                    // The origin is the agent's SIP address on its Extension, and the media ID is
                    // the agent's media server ID.
                    GenerateConversationEvent(
                        oOriginDeviceId: new DeviceId(DeviceType.Extension, agent.Employee.SipAddress),
                        eEventType: EventType.call_treatment_begin,
                        eEventCause: EventCause.AgentLoggedOut,
                        dtTimeEvent: mMessage.EventTime.UtcDateTime,
                        sCallId: mMessage.MessageID,
                        sMcmId: agent.MediaServer.ID,
                        dummy: null);
                }
                else
                {
                    Logger.Log(Level.Status, "WorktimerStartCommand received for unsupported agent type. MessageId[{0}], AgentId[{1}], Type[{2}]",mMessage.MessageID,mMessage.AgentId,agent.MediaServer.NodeType.ToString());
                }
            }
            else
            {
                Logger.Log(Level.Normal, "Unable to retrieve agent for WorktimerStartCommand. MessageId[{0}], AgentID[{1}]", mMessage.MessageID, mMessage.AgentId);
            }
        }
    }

    public class WorkItemCancelInviteCommand : MCCRouterCommand
    {
        private readonly WorkItemCancelInvite mMessage;

        public WorkItemCancelInviteCommand(WorkItemCancelInvite message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Detailed, "New WorkItemCancelInvite received: MessageID[{0}], EventTime[{1}]", mMessage.MessageID, mMessage.EventTime);
        }

        public override void Handle()
        {
            // Call metadata is fetched by message ID; if none is found, no events are raised and
            // the else branch logs it.
            var metadata = getMessage(mMessage.MessageID);

            if(metadata != null)
            {
                Logger.Log(Level.Detailed, "Handling WorkItemCancelInviteCommand: MessageID: [{0}] - EventTime: [{1}] - CallInfoPartCount: [{2}] ",
                           mMessage.MessageID, mMessage.EventTime, metadata.CallInfoParticipants.Count);
                // With two or fewer call info participants, for example a caller and one agent,
                // the call stops being a conference. With three or more, IsConference is left
                // unchanged.
                if (metadata.CallInfoParticipants.Count <= 2)
                {
                    metadata.IsConference = false;
                }
                // One event is raised for each participant key that resolves to an Employee with
                // an active voice agent; other keys are skipped silently. The media ID comes from
                // that active voice agent, not from the call.
                foreach (var key in metadata.CallParticipants.Keys)
                {
                    var d = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(key) as Employee;
                    if (d != null && d.ActiveVoiceAgent != null)
                    {
                        GenerateConversationEvent(
                            new DeviceId(DeviceType.Extension, d.LineUri),
                            eEventType: EventType.conference_member_negiative_late,
                            eEventCause: EventCause.callCancelled,
                            dtTimeEvent: mMessage.EventTime.UtcDateTime,
                            sCallId: mMessage.MessageID,
                            sMcmId: d.ActiveVoiceAgent.MediaServer.ID,
                            dummy: "");
                    }
                }

            }
            else
            {
                Logger.Log(Level.Normal, "WorkItemCancelInviteCommand - Could not find callid [{0}]", mMessage.MessageID);
            }
        }
    }

    public class WorktimerEndCommand : MCCRouterCommand
    {
        private WorktimerEndMessage mMessage;

        public WorktimerEndCommand(WorktimerEndMessage message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Detailed, "New WorktimerEndCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}]", mMessage.MessageID, mMessage.EventTime, mMessage.AgentId);
        }

        public override void Handle()
        {
            Logger.Log(Level.Detailed, "Handling WorktimerEndCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]", mMessage.MessageID, mMessage.EventTime, mMessage.AgentId);
            // Because of the "as ConvAgent" cast, an Agent that is not a ConvAgent is reported as
            // not found.
            var agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.AgentId) as ConvAgent;

            if (agent != null)
            {
                // A missing worktimer queue, or one that is not a ConvQueue, only skips the
                // classification-code step; the conversation event below is still raised.
                var wtimerQ = agent.WorktimerQueue as ConvQueue;
                if (wtimerQ == null)
                {
                    Logger.Log(this, Level.Normal, "Could not find WorktimeTimer Queue on Agent [{0}]", agent.Name);
                }
                // The default non-compliance code is applied when the queue requires a
                // classification code, none was received since the last idle, and the agent was
                // previously Notready or Calling or is in worktimer. For example, a mandatory
                // queue with no code and a previous state of Notready records
                // DefaultNonComplianceCodeID against the queue ID.
                if (wtimerQ != null && wtimerQ.IsClassificationCodeMandatory && !agent.ClassificationCodeReceivedSinceLastIdle)
                {
                    if (agent.PreviousOveridingState == AgentStates.Notready || agent.PreviousOveridingState == AgentStates.Calling || agent.IsWorkTimer)
                    {
                        // The event time is passed here twice in local time, whereas the
                        // conversation event below uses UTC.
                        HandleAccountCodes(mMessage.EventTime.LocalDateTime, mMessage.MessageID, agent, agent.MediaServer, AccCode.DefaultNonComplianceCodeID, mMessage.EventTime.LocalDateTime, wtimerQ.ID);
                    }
                }
                var nodeType = agent.MediaServer.NodeType;
                if (nodeType == jaltaRen.BAL.NodeTypes.SX2000withMiTAI)
                {
                    // This mirrors the worktimer start event, with cause AgentLoggedIn instead of
                    // AgentLoggedOut.
                    GenerateConversationEvent(
                        new DeviceId(DeviceType.Extension, agent.Employee.SipAddress),
                        eEventType: EventType.call_treatment_begin,
                        eEventCause: EventCause.AgentLoggedIn,
                        dtTimeEvent: mMessage.EventTime.UtcDateTime,
                        sCallId: mMessage.MessageID,
                        sMcmId: agent.MediaServer.ID,
                        dummy: null);
                }
                else
                {
                    Logger.Log(Level.Status, "WorktimerEndCommand received for unsupported agent type. MessageId[{0}], AgentId[{1}], Type[{2}]", mMessage.MessageID, mMessage.AgentId, agent.MediaServer.NodeType.ToString());
                }
            }
            else
            {
                Logger.Log(Level.Normal, "Unable to retrieve agent for WorktimerEndCommand. MessageId[{0}], AgentID[{1}]",mMessage.MessageID, mMessage.AgentId);
            }
        }
    }

    public class AgentRetrievingHeldPartyCommand : MCCRouterCommand
    {
        private AgentRetrievingHeldParty mMessage;

        public AgentRetrievingHeldPartyCommand(AgentRetrievingHeldParty message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Detailed, "New AgentRetrievingHeldPartyCommand received: MessageID[{0}], HeldPartyID[{1}], EventTime[{2}], AgentID[{3}]", mMessage.MessageID,mMessage.HeldPartyID, mMessage.EventTime, string.Join(",", mMessage.AgentIDs.ToArray()));
        }

        public override void Handle()
        {
            Logger.Log(Level.Detailed, "Handling AgentRetrievingHeldPartyCommand received: MessageID[{0}], HeldPartyID[{1}], EventTime[{2}], AgentID[{3}]", mMessage.MessageID, mMessage.HeldPartyID, mMessage.EventTime, string.Join(",", mMessage.AgentIDs.ToArray()));
            // Each agent ID is handled on its own. IDs that are unknown or do not resolve to a
            // ConvAgent are logged and skipped, and every other agent gets its own event.
            foreach (var agentid in mMessage.AgentIDs)
            {
                var agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(agentid) as ConvAgent;
                if (agent == null)
                {
                    Logger.Log(Level.Normal, "Unable to process AgentRetrievingHeldPartyCommand. Cannot identify agent [{0}]",agentid);
                    continue;
                }
                // The agent's SIP address is sent as a CallAdmin device, and the held party ID
                // travels in the dummy argument.
                GenerateConversationEvent(
                    new DeviceId(DeviceType.CallAdmin, agent.Employee.SipAddress),
                    eEventType: EventType.RETRIEVING_HELD_PARTY,
                    eEventCause: EventCause.MakePrerogative,
                    dtTimeEvent: mMessage.EventTime.UtcDateTime,
                    sCallId: mMessage.MessageID,
                    sMcmId: agent.MediaServer.ID,
                    dummy: mMessage.HeldPartyID);
            }
        }
    }

    [Obsolete]
    public class AgentRetrievingHeldPartyRequestCommamnd : MCCRouterCommand
    {
        private AgentRetrievingHeldPartyRequest mMessage;
        /// <summary>
        /// The consume context is kept so that Handle can Respond to the requester.
        /// </summary>
        private global::MassTransit.IConsumeContext<AgentRetrievingHeldPartyRequest>  mMessageContext;

        public AgentRetrievingHeldPartyRequestCommamnd(global::MassTransit.IConsumeContext<AgentRetrievingHeldPartyRequest> message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessageContext = message;
            mMessage = mMessageContext.Message;
            Logger.Log(Level.Detailed, "New AgentRetrievingHeldPartyRequestCommamnd received: MessageID[{0}], HeldPartyID[{1}], EventTime[{2}], AgentID[{3}]", mMessage.MessageID, mMessage.HeldPartyID, mMessage.EventTime, string.Join(",", mMessage.AgentIDs.ToArray()));
        }

        public override void Handle()
        {
            Logger.Log(Level.Detailed, "Handling AgentRetrievingHeldPartyRequestCommamnd received: MessageID[{0}], HeldPartyID[{1}], EventTime[{2}], AgentID[{3}]", mMessage.MessageID, mMessage.HeldPartyID, mMessage.EventTime, string.Join(",", mMessage.AgentIDs.ToArray()));

            // When no metadata is found, the native-consultation check below can never reject the
            // request.
            var metadata = getMessage(mMessage.MessageID);

            foreach (var agentid in mMessage.AgentIDs)
            {
                var agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(agentid) as ConvAgent;
                if (agent == null)
                {
                    Logger.Log(Level.Normal, "Unable to process AgentRetrievingHeldPartyRequestCommamnd. Cannot identify agent [{0}]", agentid);
                    continue;
                }

                // Make sure the agent doesn't have a consultation call that is native.
                if (agent.HasConsultationCall())
                {
                    var consult = agent.GetConsultationCall();
                    // A NACK is sent only when the retrieved call is known and not native while
                    // the agent's consultation call is native. Handle returns at once, so events
                    // already raised for earlier agents in the list remain, and no ACK follows.
                    if (metadata != null && !metadata.Native && consult != null && consult.Native)
                    {
                        Logger.Log(Level.Normal, "Publishing NACK for AgentRetrievingHeldPartyRequestCommand for MessageId [{0}]. Agent [{1}] has a native consultation call", mMessage.MessageID, agent.ID);
                        // The response echoes the CorrelationId and MessageID, stamped with the
                        // current time.
                        mMessageContext.Respond(new AgentRetrievingHeldPartyResponse(mMessage.CorrelationId, mMessage.MessageID, DateTimeOffset.Now) { Success = false });
                        return;
                    }
                }


                GenerateConversationEvent(
                    new DeviceId(DeviceType.CallAdmin, agent.Employee.SipAddress),
                    eEventType: EventType.RETRIEVING_HELD_PARTY,
                    eEventCause: EventCause.MakePrerogative,
                    dtTimeEvent: mMessage.EventTime.UtcDateTime,
                    sCallId: mMessage.MessageID,
                    sMcmId: agent.MediaServer.ID,
                    dummy: mMessage.HeldPartyID);
            }

            // The guard avoids building the joined agent list when debug logging is off.
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "Publishing ACK for AgentRetrievingHeldPartyRequestCommamnd: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}]]", mMessage.MessageID, mMessage.EventTime, string.Join(",", mMessage.AgentIDs.ToArray()), mMessage.CorrelationId);
            }

            // The ACK is sent after the loop, even when every agent ID was skipped as unknown.
            mMessageContext.Respond(new AgentRetrievingHeldPartyResponse(mMessage.CorrelationId, mMessage.MessageID, DateTimeOffset.Now) { Success = true });
        }
    }
}

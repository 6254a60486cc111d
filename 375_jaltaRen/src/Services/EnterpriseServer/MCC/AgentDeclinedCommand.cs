using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Interfaces;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.MiTAI;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class AgentDeclinedCommand : MCCRouterCommand
    {
        private readonly AgentDeclinedWorkItem mMessage;
        public AgentDeclinedCommand(AgentDeclinedWorkItem message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            this.mMessage = message;
            Logger.Log(Level.Info, "New AgentDeclinedCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}], Reason[{3}] QueueId [{4}]",
                this.mMessage.MessageID, this.mMessage.EventTime, this.mMessage.AgentID, this.mMessage.Reason, this.mMessage.QueueId);
        }

        public override void Handle()
        {
            Logger.Log(Level.Info, "Handling AgentDeclinedCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], Reason[{3}] QueueId [{4}]",
                this.mMessage.MessageID, this.mMessage.EventTime, this.mMessage.AgentID, this.mMessage.Reason, this.mMessage.QueueId);

            try
            {

                ConvMetadata call = getMessage(this.mMessage.MessageID);
                Agent agent = getAgent(mMessage.AgentID, call);
                // For offboad calls, agent id is Zero instead of the agentId in API call affecting the below condition
                // change the condition for offboard calls.
                if (call != null && MediaTypeHelper.IsOffboardMedia(call.CallType) && mMessage.AgentID == Guid.Empty)
                {
                    agent = null;
                }

                // if agent is null, don't go any further, log and get out
                if (agent == null)
                {
                    Logger.Log(Level.Error, "Agent is null, ignoring agent declined command. Agent id given is: {0}", this.mMessage.AgentID);
                    return;
                }

                // Nothing is recorded for an agent who is not logged in. Those messages are
                // dropped without a log entry.
                if (agent.LoggedIn == true)
                {

                    // A reseize-timer decline is handled only for offboard media, using the queue
                    // id carried in the message. For other media it is ignored.
                    if (this.mMessage.Reason == AgentDeclinedReason.ReseizeTimer)
                    {
                        if (MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
                        {
                            Logger.Log(Level.Info, "AgentDeclinedCommand : Handling Reseize Timer, interval : {0}", this.mMessage.ReseizeTimer.TotalSeconds);
                            Queue queue = getQueue(this.mMessage.QueueId);
                            // The reseize interval in seconds is passed on and later truncated to
                            // an int for the event. For example, 12.7 s is recorded as "12".
                            HandleOffboardDecline(call, agent, queue, this.mMessage.ReseizeTimer.TotalSeconds);
                        }
                    }
                    else
                    {
                        // For ordinary declines the queue comes from the call's stored QueueId,
                        // not from the message. A missing call or empty QueueId leaves the queue
                        // null.
                        Queue queue = null;

                        if (call != null)
                        {
                            string queueIdString = call.GetData(CallEventDetailType.QueueId.ToString());
                            if (!string.IsNullOrEmpty(queueIdString))
                            {
                                // new Guid throws on a malformed string. That exception is caught
                                // and logged by the outer handler, and no events are recorded.
                                Guid queueId = new Guid(queueIdString);
                                queue = getQueue(queueId);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Warn, "AgentDeclinedCommand : ES could not find the associated call for ID [{0}]", mMessage.MessageID);
                        }

                        // Offboard agents are handled even without a queue. MCC agents need a
                        // queue, because the MCC events carry its id.
                        if (MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
                        {
                            HandleOffboardDecline(call, agent, queue);
                        }
                        else if (queue != null)
                        {
                            HandleMCCDecline(agent, queue);
                        }
                        else
                        {
                            Logger.Log(Level.Warn, "AgentDeclinedCommand : ES could not find the queue for agent {0}, call [{1}]", agent, this.mMessage.MessageID);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception handling AgentDeclinedCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], Reason[{3}]",
                    this.mMessage.MessageID, this.mMessage.EventTime, this.mMessage.AgentID, this.mMessage.Reason);

                Logger.Log(ex);
            }
            finally
            {
                // Incremented in finally, so every message counts as processed whether it was
                // ignored, handled or threw.
                ServiceBusCounters.ServiceBusMessagesProcessed++;
            }
        }

        /// <summary>
        /// reseizeTimer defaults to 0, so non-reseize declines record "0" as the last
        /// conversation-event field.
        /// </summary>
        private void HandleOffboardDecline(ConvMetadata call, Agent agent, Queue queue, double reseizeTimer = 0)
        {
            // Native offboard calls also send a decline control message to the collector.
            // Processing then continues to the conversation events below.
            if (call != null && call.Native)
                HandleNativeOffboardDecline(call, agent);

            // Conversation events are keyed by the employee's SIP address. Without an employee
            // nothing further is recorded, but the native decline above has already been sent.
            if (agent.Employee == null)
            {
                Logger.Log(Level.Error, "Offboard Agent {0} on media {1} does not have an associated employee. Conversation data cannot be generated and credited.",
                    agent.ID, agent.MediaServer.ID);
                return;
            }

            DeviceId queueId = null;
            if (queue != null)
                queueId = new DeviceId(DeviceType.ACDGroup, queue.Dialable);

            // convert the decline reason to Platform Gateway EventCause enum
            EventCause cause;
            // Maps the decline reason onto the Platform Gateway cause. Timeout is recorded as a
            // re-queue, and any reason not listed (e.g. System, FailedToEstablish) becomes
            // User_Information.
            switch (this.mMessage.Reason)
            {
                case AgentDeclinedReason.Declined:
                    cause = EventCause.Agent_Declined;
                    break;
                case AgentDeclinedReason.Timeout:
                    cause = EventCause.Agent_Re_Queue;
                    break;
                case AgentDeclinedReason.ReseizeTimer:
                    cause = EventCause.Client_Inactivity;
                    break;
                default:
                    cause = EventCause.User_Information;
                    break;
            }

            // The reseize-timer make-busy code is chosen only for ReseizeTimer; every other
            // reason, including Declined and Timeout, sets linked agents to the system make-busy
            // code.
            string mkbCode = (this.mMessage.Reason == AgentDeclinedReason.ReseizeTimer) ? MKBCode.EHDAReseizeTimerCode : MKBCode.SystemMakeBusyCode;
            // Client_Inactivity is produced only by the ReseizeTimer reason, so this block runs
            // only for reseize-timer idles. The cast to ConvAgent assumes the agent is a
            // ConvAgent; any other type gives null and the assignment throws, which the catch in
            // Handle logs.
            if (cause == EventCause.Client_Inactivity)
            {
                if(queue != null)
                {
                    (agent as ConvAgent).ReseizeTimerDuration = (int)this.mMessage.ReseizeTimer.TotalSeconds;
                    // The calling agent is looked up by SIP endpoint on the agent's site. Its
                    // inbox item with the calling device id gets the queue's dialable and name as
                    // the "To" details, so that side shows the queue rather than the agent. The
                    // loop stops at the first match.
                    Employee convAgentFromEmp = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.GetDeviceBySipEndpoint(agent.MediaServer.FKSite, mMessage.CallingAgent) as Employee;
                    if (convAgentFromEmp != null)
                    {
                        Agent convAgent = convAgentFromEmp.ActiveVoiceAgent;
                        foreach (var item in convAgent.Inbox.Items)
                        {
                            if (item.MessageID == mMessage.CallingDeviceId)
                            {
                                ConvMetadata metaData = getMessage(mMessage.CallingDeviceId);
                                if(metaData != null)
                                {
                                    metaData.UpdateCallInfo("ToAddress", queue.Dialable);
                                    metaData.UpdateCallInfo("ToName", queue.Name);
                                    convAgent.Inbox.RefreshCallInfo(mMessage.CallingDeviceId);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            GenerateConversationEvent(
                new DeviceId(DeviceType.AGENT, agent.Employee.SipAddress),
                queueId,
                EventType.EHD_Wrap_Up_Cray,
                cause,
                this.mMessage.EventTime.UtcDateTime,
                this.mMessage.MessageID,
                agent.MediaServer.ID,
                string.Empty,
                string. Empty,
                null,
                CallDirection.NONE,
                ((int)reseizeTimer).ToString());

            // The make-busy switch is recorded only after a reseize idle while the agent is still
            // AVAILABLE_TAU and a queue is known. The queue key is passed as the final field.
            if (cause == EventCause.Client_Inactivity && agent.GetOverridingState() == AgentStates.AVAILABLE_TAU)
            {
                if (queue!= null)
                {
                    string id = queue.PKey.ToString();
                    MKBCode mkBCode = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMKBCode(mkbCode, agent.MediaServer.FKSite);
                    GenerateConversationEvent(
                    new DeviceId(DeviceType.MKBCode, agent.Employee.SipAddress),
                    null,
                    EventType.MKB,
                    EventCause.Switched_To,
                    this.mMessage.EventTime.UtcDateTime,
                    this.mMessage.MessageID,
                    agent.MediaServer.ID,
                    string.Empty,
                    mkBCode.PKey.ToString(),
                    null,
                    CallDirection.NONE,
                    id);
                }
            }

            // Linked agents are made busy only when a queue is known; a decline with no queue
            // leaves them unchanged.
            if (queue != null)
            {
                //for proper full presence state transition for linked agents
                SetMKB(agent, agent.Employee.ChatAgents, agent.Employee.LoginUserName, mkbCode, this.mMessage.EventTime.LocalDateTime);
                SetMKB(agent, agent.Employee.EmailAgents, agent.Employee.LoginUserName, mkbCode, this.mMessage.EventTime.LocalDateTime);
                SetMKB(agent, agent.Employee.OpenMediaAgents, agent.Employee.LoginUserName, mkbCode, this.mMessage.EventTime.LocalDateTime);
                SetMKB(agent, agent.Employee.SMSAgents, agent.Employee.LoginUserName, mkbCode, this.mMessage.EventTime.LocalDateTime);
            }
        }

        private void HandleNativeOffboardDecline(ConvMetadata call, Agent agent)
        {

            AgentStates agentState = agent.GetOverridingState();
            // A wrong state is only logged; the control message is still sent.
            if (!AgentStateHelper.IsNonACDToQueue(agentState))
            {
                Logger.Log(Level.Error, "HandleNativeOffboardDecline( ) - agent {0} is not in right state {1}", agent.ID, agentState);
            }
            string nativeCallId;
            // The native call id is looked up by the employee's primary key. Without it, nothing
            // is sent to the collector.
            if (agent.Employee != null && call.CallIdsByDeviceIds.TryGetValue(agent.Employee.PKey.ToString(), out nativeCallId))
            {
                string ctrlMsg = CollectorServerMsg.CreateDeviceControlMsg(0, this.mMessage.Publisher,
                agent.Employee.LoginUserName, (short)0, Int32.Parse(agent.MediaServer.ID), agent.ID, agent.Employee.LineUri,
                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                nativeCallId, string.Empty, (short)AUDIT_LOG.deviceOAIDECLINEQ);
                mEnterpriseServer.CollectorServer.SendToCollector(Int32.Parse(agent.MediaServer.ID), ctrlMsg);
                return;
            }
            Logger.Log(Level.Error, "HandleNativeOffboardDecline( ) - no native call ID for msg {0}", this.mMessage.MessageID);
        }

        private void HandleMCCDecline(Agent agent, Queue queue)
        {
            string messageID = string.Empty;
            // Contains may find the item under a related id. When it does, the message id is
            // replaced, and all later events and lookups use the inbox's id.
            if (!agent.Inbox.Contains(this.mMessage.MessageID, out messageID))
            {
                Logger.Log(Level.Warn, "Agent decline issued, but the conversation cannot be found for " +
                    "message id {0}, ignoring message.", this.mMessage.MessageID);
                return;
            }

            if (!this.mMessage.MessageID.Equals(messageID))
            {
                Logger.Log(Level.Info, "Found related inbox item for agent declined message under a different id, it was {0} instead of {1}", messageID, this.mMessage.MessageID);
                this.mMessage.MessageID = messageID;
            }
            // only allow decline from "Offer" or "Ringing" states
            if ((agent.Inbox[this.mMessage.MessageID].State != InboxItemState.Offered) &&
                (agent.Inbox[this.mMessage.MessageID].State != InboxItemState.Ringing))
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "Ignoring AgentDeclinedCommand, Item not in Ringing State: MessageID[{0}], EventTime[{1}], AgentID[{2}], State[{3}]",
                        this.mMessage.MessageID, this.mMessage.EventTime, this.mMessage.AgentID, agent.Inbox[this.mMessage.MessageID].State);
                }
                return;
            }

            string id = string.Empty;

            // Only Declined and Timeout set id, which triggers make-busy. A System decline records
            // its event and an idle with an empty code, and makes no one busy.
            MKBCode mkBCode = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMKBCode(MKBCode.SystemMakeBusyCode, Guid.Empty);

            if (this.mMessage.Reason == AgentDeclinedReason.Declined)
            {
                string eventString = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentDeclined(this.mMessage.EventTime.LocalDateTime, agent.ID, queue.ID, this.mMessage.MessageID, ConvertDeclineReason(this.mMessage.Reason));
                mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCCEvents, eventString);
                id = mkBCode.PKey.ToString();
            }
            else if (this.mMessage.Reason == AgentDeclinedReason.Timeout)
            {
                string eventString = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentReQueue(this.mMessage.EventTime.LocalDateTime, agent.ID, queue.ID, this.mMessage.MessageID);
                mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCCEvents, eventString);
                id = mkBCode.PKey.ToString();
            }
            else if (this.mMessage.Reason == AgentDeclinedReason.System)
            {
                string eventString = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentDeclined(this.mMessage.EventTime.LocalDateTime, agent.ID, queue.ID, this.mMessage.MessageID, ConvertDeclineReason(this.mMessage.Reason));
                mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCCEvents, eventString);
            }

            // The idle event is always recorded after the reason-specific event. It carries the
            // make-busy code key, or empty for System and other reasons.
            string eventStr = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentIdle(this.mMessage.EventTime.LocalDateTime, agent.ID, this.mMessage.MessageID, id);
            mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCCEvents, eventStr);

            if (id != string.Empty)
            {
                Employee employee = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetEmployee(agent.EmployeePKey);
                // For a voice agent the state machine sets make-busy directly. For a ConvAgent it
                // is recorded as a conversation MKB event on that agent's media server instead.
                if (employee.ActiveVoiceAgent is VoiceAgent)
                {
                    mEnterpriseServer.BALStateMachine.SetMKB(agent.EmployeeID, MKBCode.SystemMakeBusyCode);
                }
                else if(employee.ActiveVoiceAgent is ConvAgent)
                {
                    MKBCode convMKBCode = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMKBCode(MKBCode.SystemMakeBusyCode, Guid.Empty);
                    GenerateConversationEvent(
                        new DeviceId(DeviceType.MKBCode, agent.Employee.SipAddress),
                        null,
                        EventType.MKB,
                        EventCause.Switched_To,
                        this.mMessage.EventTime.UtcDateTime,
                        string.Empty,
                        employee.ActiveVoiceAgent.MediaServer.ID,
                        string.Empty,
                        convMKBCode.PKey.ToString(),
                        null,
                        CallDirection.NONE,
                        string.Empty);

                }
                //for proper full presence state transition for linked agents
                SetMKB(agent, employee.ChatAgents, employee.LoginUserName, id, this.mMessage.EventTime.LocalDateTime);
                SetMKB(agent, employee.EmailAgents, employee.LoginUserName, id, this.mMessage.EventTime.LocalDateTime);
                SetMKB(agent, employee.OpenMediaAgents, employee.LoginUserName, id, this.mMessage.EventTime.LocalDateTime);
                SetMKB(agent, employee.SMSAgents, employee.LoginUserName, id, this.mMessage.EventTime.LocalDateTime);
            }
        }

        /// <summary>
        /// Makes each other logged-in, non-historical linked agent busy. The main agent is skipped
        /// because its own state is handled by the caller.
        /// </summary>
        private void SetMKB(Agent mainAgent, Dictionary<string, Agent> assocAgents, string userName, string mkbCode, System.DateTime eventTime)
        {
            // Commas are removed from the user name before it is used as the retry counter name.
            // When the employee has no login name, each agent's own name, without commas, is used
            // instead.
            if (!string.IsNullOrEmpty(userName))
                userName = userName.Replace(",", "");

            string retryCounterName = userName;

            foreach (Agent agent in assocAgents.Values)
            {
                if ((agent != mainAgent) &&
                    !agent.IsHistorical &&
                    agent.LoggedIn)
                {
                    if (string.IsNullOrEmpty(userName))
                    {
                        retryCounterName = string.Empty;
                        if (!string.IsNullOrEmpty(agent.Name))
                            retryCounterName = agent.Name.Replace(",", "");
                    }

                    if (MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
                    {
                        // Offboard linked agents get a conversation MKB event with code "-1"
                        // rather than the given code. Only MCC agents receive mkbCode.
                        GenerateConversationEvent(
                            new DeviceId(DeviceType.MKBCode, agent.Employee.SipAddress),
                            null,
                            EventType.MKB,
                            EventCause.Switched_To,
                            this.mMessage.EventTime.UtcDateTime,
                            this.mMessage.MessageID,
                            agent.MediaServer.ID,
                            string.Empty,
                            "-1",
                            null,
                            CallDirection.NONE,
                            string.Empty);
                    }
                    else
                    {
                        string eventStr = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentSetMkBusy(eventTime, agent.ID, retryCounterName, string.Empty, mkbCode);
                        mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCCEvents, eventStr);
                    }
                }
            }
        }

        /// <summary>
        /// Only the reasons listed map to text; every other value is sent as "Unknown".
        /// </summary>
        private static string ConvertDeclineReason(AgentDeclinedReason reason)
        {
            switch (reason)
            {
                case AgentDeclinedReason.Declined:
                    return "Declined";
                case AgentDeclinedReason.FailedToEstablish:
                    return "FailedToEstablish";
                case AgentDeclinedReason.Timeout:
                    return "Timeout";
                case AgentDeclinedReason.System:
                    return "System";
                default:
                    return "Unknown";
            }
        }
    }
}

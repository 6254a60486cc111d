/*
 * Handles a WorkItemCompleted message by first mapping its completion reason to a
 * PFNode_HandledStatus, then dispatching on the message's node type to one of three handlers. The
 * offboard handler finds the releasing device (an agent or employee by key, or else the
 * conversation's queue) and either raises conversation events or sends device-control messages to
 * the collector. The Elderix handler removes the item from the agent's voice inbox and idles its
 * extension. The MCC handler finds the agent or queue for the conversation and feeds generated MCC
 * event rows to the media server node. Handle counts each message in a finally block, along with a
 * per-media counter chosen from the node type the handler returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.CallControl.Events;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using ConvDataTypes = jaltaRen.BAL.DataAnalysis.CallRecordLinking.CallEventDetailType;
using global::Elderix.PlatformGateway.Messaging;
using DeviceType = global::Elderix.PlatformGateway.Messaging.DeviceType;
using EventType = global::Elderix.PlatformGateway.Messaging.EventType;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Wraps a single WorkItemCompleted message; every handler reads its data from that message
    /// plus shared EnterpriseServer state.
    /// </summary>
    public class WorkItemCompletedCommand : MCCRouterCommand
    {
        /// <summary>
        /// Set once in the constructor; the ID, agent, reason, time, node type and releasing device
        /// used below all come from here.
        /// </summary>
        private WorkItemCompleted m_message;

        /// <summary>
        /// Only stores and logs the message; no state changes happen until Handle runs.
        /// </summary>
        public WorkItemCompletedCommand(WorkItemCompleted message, EnterpriseServer enterpriseServer) :
            base(enterpriseServer)
        {
            m_message = message;

            // The check avoids formatting the four fields when debug logging is off.
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "New WorkItemCompletedCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}], Reason[{3}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.Reason);
            }
        }

        /// <summary>
        /// Maps the reason before dispatching, so every handler starts from the same status.
        /// </summary>
        public override void Handle()
        {
            // The node type stays Unassigned on the Elderix path and whenever a handler throws, so
            // only the total message counter moves then.
            NodeTypes nodeType = NodeTypes.Unassigned;

            // Reasons not listed below, such as Requeued, leave the status Unassigned; the
            // handlers may still replace it.
            PFNode_HandledStatus status = PFNode_HandledStatus.Unassigned;
            if (m_message.Reason == WorkItemCompletedReason.Sent)
            {
                status = PFNode_HandledStatus.Success;
            }
            else if (m_message.Reason == WorkItemCompletedReason.AnsweredNone)
            {
                status = PFNode_HandledStatus.Abandoned;
            }
            else if (m_message.Reason == WorkItemCompletedReason.AnsweredGreeting)
            {
                status = PFNode_HandledStatus.Inactive;
            }
            else if (m_message.Reason == WorkItemCompletedReason.Transferred )
            {
                status = PFNode_HandledStatus.Redirected;
            }
            else if (m_message.Reason == WorkItemCompletedReason.MessageDeleted || 
                     m_message.Reason == WorkItemCompletedReason.Discarded
                     )
            {
                status= PFNode_HandledStatus.Terminated;
            }
            else if (m_message.Reason == WorkItemCompletedReason.ConversationNotFound)
            {
                // Only this reason is logged as an error up front; its NotFound status later
                // drives the offboard HANDEDOFF branch.
                Logger.Log(Level.Error, 
                    "A conversation has been referred to in Router which does not exist. ES is now terminating this conversation with no creditting. MessageId[{0}]",
                    m_message.MessageID);
                status=PFNode_HandledStatus.NotFound;
            }
            
            Logger.Log(Level.Info,
                       "Handling WorkItemCompleted: MessageID[{0}], EventTime[{1}], AgentID[{2}], Reason[{3}]",
                       m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.Reason);

            // Dispatch follows the node type carried in the message; any value other than Offboard
            // or Elderix goes to the MCC handler.
            try
            {
                if (m_message.NodeType == jaltaRen.Lookup.NodeTypes.Offboard)
                {
                    nodeType = HandleOffboardItemCompleted(status);
                }
                else if (m_message.NodeType == jaltaRen.Lookup.NodeTypes.Elderix)
                {
                    HandleElderixItemCompleted();
                }
                else
                {
                    nodeType = HandleMCCItemCompleted(status);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error,
                           "Exception handling WorkItemCompletedCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], Reason[{3}]",
                           m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.Reason);
                Logger.Log(e);
            }
            finally
            {
                // Runs even after an exception, so each received message is counted once in the
                // total.
                ServiceBusCounters.ServiceBusMessagesProcessed++;
                incrementPerformanceCounter(nodeType);
            }
        }

        /// <summary>
        /// Only email, fax, SMS and chat have counters; Unassigned and any other node type
        /// increment nothing.
        /// </summary>
        private static void incrementPerformanceCounter(NodeTypes nodeType)
        {
            if (nodeType == NodeTypes.Email)
            {
                ServiceBusCounters.EmailItemsProcessed++;
            }
            else if (nodeType == NodeTypes.Fax)
            {
                ServiceBusCounters.FaxItemsProcessed++;
            }
            else if (nodeType == NodeTypes.SMSConversation)
            {
                ServiceBusCounters.SMSItemsProcessed++;
            }
            else if (nodeType == NodeTypes.Chat)
            {
                ServiceBusCounters.ChatItemsProcessed++;
            }
        }

        /// <summary>
        /// Changes state only when the agent is found, and returns nothing, so Handle records no
        /// per-media count for this path.
        /// </summary>
        private void HandleElderixItemCompleted()
        {
            ConvMetadata conv = getMessage(m_message.MessageID);
            Agent agent = getAgent(m_message.AgentID, conv);

            Logger.Log(Level.Info,
                       "HandleElderixItemCompleted::Handling WorkItemCompleted: MessageID[{0}], EventTime[{1}], AgentID[{2}], " +
                       "Reason[{3}] isCallNull = [{4}], isAgentNull = [{5}]",
                       m_message.MessageID, m_message.EventTime, m_message.AgentID, m_message.Reason, conv != null, agent != null);
            if (agent != null)
            {
                // The result is null-checked, so a missing inbox item skips removal but the
                // extension is still idled below.
                IAgentInboxItem inboxItem = agent.Inbox[m_message.MessageID];
                if (inboxItem != null)
                {
                    // The item is removed only when the conversation exists, unless it is being
                    // requeued while still percolating. For example, Requeued with state
                    // Percolating keeps the item, while Requeued with state Queued removes it.
                    // Removal is keyed by the conversation's original global call id, not by the
                    // message id used for the lookup.
                    if (conv != null && (m_message.Reason != WorkItemCompletedReason.Requeued ||
                        inboxItem.State != InboxItemState.Percolating)) // Fix for issue 1306
                        (agent.Inbox as VoiceAgentInbox).ForceRemovalOfInboxItem(conv.OriginalGlobalCallId);
                }

                // For non-voice extensions the null-conditional call does nothing; idling uses the
                // local clock, not the message's event time.
                VoiceExtn voiceExtn = agent.AssocExtn as VoiceExtn;
                voiceExtn?.Idle(DateTime.Now, voiceExtn.GetOverridingLine());
            }
        }

        /// <summary>
        /// Returns the device's media server node type, or Unassigned when no device is found.
        /// </summary>
        private NodeTypes HandleOffboardItemCompleted(PFNode_HandledStatus handledStatus)
        {
            ConvMetadata conv = getMessage(m_message.MessageID);
            // A missing conversation overrides the status mapped in Handle, so a found device then
            // takes the NotFound branch below.
            if (conv == null)
            {
                handledStatus = PFNode_HandledStatus.NotFound;

            }

            // The message's AgentID is tried first as a device primary key; the conversation's
            // queue stands in only when that lookup fails and a conversation exists.
            Device agentDevice = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.AgentID);
            if (agentDevice == null && conv!=null)
            {
                agentDevice = getQueue(conv);
                

                // In the queue fallback, the help-request info keyed by the conversation's DNIS is
                // also cleared.
                conv.RemoveRequestHelpInfo(conv.DNIS, null);
            }
            
            // ms is null when no device was found, and that case returns before ms.ID is read
            // below.
            MediaServer ms;
            if (agentDevice != null)
            {
                ms = agentDevice.MediaServer;
            }
            else
            {
                ms = null;
            }

            string mediaSpecificInfo = m_message.MediaSpecificInfo;
            // Keeps only the text after the first colon; for example "sms:12:34" becomes "12:34",
            // and a value with no colon passes through unchanged.
            if (mediaSpecificInfo.Contains(':'))
            {
                mediaSpecificInfo =
                    mediaSpecificInfo.Substring(mediaSpecificInfo.IndexOf(':') + 1);
            }
            
            // Without a device, the only action is a VALIDATED event from the releasing device,
            // sent only when both the conversation and a releasing device are known.
            if (agentDevice == null)
            {
                Logger.Log(Level.Warning,
                    "Could not find device for WorkItemCompleted message MessageId[{0}] Sending CallCleared for [{1}] Is Call Null [{2}]",
                    m_message.MessageID, m_message.ReleasingDevice,conv == null);
                
                if (conv != null && !string.IsNullOrEmpty(m_message.ReleasingDevice))
                {
                    GenerateConversationEvent(
                        new global::Elderix.PlatformGateway.Messaging.DeviceId(DeviceType.TelephoneNumber, m_message.ReleasingDevice),
                        null,
                        EventType.VALIDATED,
                        m_message.IsConference ? EventCause.EC_CONFERENCE : EventCause.EC_RELEASE_CALL, 
                        m_message.EventTime.UtcDateTime,
                        m_message.MessageID,
                        conv.CurrentMedia.ID,
                        mediaSpecificInfo
                        );
                }
                // Unassigned means Handle increments no per-media counter for this message.
                return NodeTypes.Unassigned;
            }
            // beIp is the employee SIP address for agents and employees, or the dialable number
            // for a queue; an unknown type leaves it empty and processing continues.
            string beIp = String.Empty;
            if (agentDevice.Type == DeviceTypes.Agent)
            {
                beIp = (agentDevice as Agent).Employee.SipAddress;
            }
            else if (agentDevice.Type == DeviceTypes.Employee)
            {
                beIp = (agentDevice as Employee).SipAddress;
            }
            else if (agentDevice.Type == DeviceTypes.Queue)
            {
                beIp = (agentDevice as Queue).Dialable;
            }
            else
            {
                Logger.Log(Level.Warning, "Unknown device type:{0} when executing work item completed command.", agentDevice.Type);
            }

            // The branches are exclusive. Redirected and NotFound take priority over the
            // agent-type and conference cases, so a redirected agent item never reaches the
            // collector logic.
            if (handledStatus == PFNode_HandledStatus.Redirected)
            { //SendingFresh conv.
                // A redirect is reported as a Logout event with a deflect cause, using the device
                // address as an extension.
                GenerateConversationEvent(
                    new global::Elderix.PlatformGateway.Messaging.DeviceId(DeviceType.Extension, beIp),
                    null,
                    EventType.Logout,
                    EventCause.EC_DEFLECT, 
                    m_message.EventTime.UtcDateTime,
                    m_message.MessageID,
                    ms.ID,
                    mediaSpecificInfo
                    );
            }
            else if (handledStatus == PFNode_HandledStatus.NotFound)
            {//SendingFresh conv.
                ConvAgent agent = agentDevice as ConvAgent;
                // Set when the agent's queue has wrap-up enabled with a positive duration and the
                // agent is currently in the work-timer state; in that case no event is sent.
                bool workTimerConfigured = false;
                if (agent != null && agent.AssocQueue != null && agent.AssocQueue.IsWrapUpTimeEnabled)
                {
                    TimeSpan duration = agent.AssocQueue.WrapUpDuration;

                    if (duration.TotalSeconds > 0 && agent.GetOverridingState()==AgentStates.Worktimer)
                    {
                        Logger.Log(Level.Info, "Ignoring WorkItemCompleted with status ConversationNotFound as this call has worktimer configured");
                        workTimerConfigured = true;
                    }
                }
                if (!workTimerConfigured)
                {
                    // A purely numeric message id such as "48213" is treated as a native call id
                    // and ignored; any other id, for example a GUID string, gets a HANDEDOFF
                    // event.
                    if (Int32.TryParse(m_message.MessageID, out var val))
                    {
                        Logger.Log(Level.Info, "Ignoring WorkItemCompleted with status ConversationNotFound as messageid is native callid");
                    }
                    else
                    {
                        GenerateConversationEvent(
                            new global::Elderix.PlatformGateway.Messaging.DeviceId(DeviceType.TelephoneNumber, beIp),
                            null,
                            EventType.HANDEDOFF,
                            EventCause.EC_UNKNOWN, 
                            m_message.EventTime.UtcDateTime,
                            m_message.MessageID,
                            ms.ID,
                            mediaSpecificInfo
                        );
                    }
                }
            }
            else if (agentDevice.Type == DeviceTypes.Agent)
            {//Handled already in TSAPI , Covering this scenario due to agent out of sync
                // Reached for agent devices whose status is neither Redirected nor NotFound.
                ConvAgent convAgent = agentDevice as ConvAgent;
                // An idle agent only gets a HANDEDOFF release keyed on its line URI, with empty
                // media-specific info, and no collector messages are sent.
                if (AgentStateHelper.IsIdle(convAgent.GetOverridingState()))
                {
                    Logger.Log(Level.Info, "LineUri [{0}] is IDLE no need to generate TSAPI - Generating ConversationKilled for CallID: [{1}]", convAgent.Employee.LineUri, m_message.MessageID);
                    GenerateConversationEvent(new DeviceId(DeviceType.TelephoneNumber, convAgent.Employee.LineUri),
                                                                    null, EventType.HANDEDOFF, EventCause.EC_RELEASE_CALL, m_message.EventTime.UtcDateTime, m_message.MessageID, convAgent.MediaServer.ID, string.Empty
                                                                );                                                       
                }
                else
                {
                    // For the four PBX types named in the first test, conference call ids are used
                    // only when the conversation is a native conference. Other PBX types use them
                    // whenever they exist. Otherwise the single call id recorded for the agent's
                    // invocation id is added.
                    HashSet<string> callIds = new HashSet<string>();
                    if ((convAgent.MediaServer.PBXType == PbxType.Aura || convAgent.MediaServer.PBXType == PbxType.SIPFlow || convAgent.MediaServer.PBXType == PbxType.SIPFlowV5 || convAgent.MediaServer.PBXType == PbxType.AWS) && 
                        conv.IsNativeConference && conv.ConferenceIdsByDeviceIds.ContainsKey(convAgent.GetInvokationID()))
                    {
                        callIds = conv.ConferenceIdsByDeviceIds[convAgent.GetInvokationID()];
                    }
                    else if (convAgent.MediaServer.PBXType != PbxType.Aura && convAgent.MediaServer.PBXType != PbxType.SIPFlow && convAgent.MediaServer.PBXType != PbxType.SIPFlowV5 && convAgent.MediaServer.PBXType != PbxType.AWS && conv.ConferenceIdsByDeviceIds.ContainsKey(convAgent.GetInvokationID()))
                    {
                        callIds = conv.ConferenceIdsByDeviceIds[convAgent.GetInvokationID()];
                    }
                    else if (conv.CallIdsByDeviceIds.ContainsKey(convAgent.GetInvokationID()))
                        callIds.Add(conv.CallIdsByDeviceIds[convAgent.GetInvokationID()]);

                    //Add part to disconnect Held party from client local monitoring
                    if (convAgent.GetOverridingState() == AgentStates.BusyOther && !convAgent.HasConsultationCall())
                    {
                        // An empty set means the held-party release below is skipped and only an
                        // error is logged.
                        if (callIds == null || callIds.Count == 0)
                            Logger.Log(Level.Error, "No call id found associated with this agent ID");
                        else
                        {
                            // Two device-control messages for the first call id, with codes 36 and
                            // then 37, go to the collector for the agent's media server.
                            string msgBE = CollectorServerMsg.CreateDeviceControlMsg(0, m_message.Publisher,
                                convAgent.Employee.LoginUserName,
                                0, int.Parse(convAgent.MediaServer.ID), convAgent.ID, convAgent.Employee.LineUri,
                                String.Empty, string.Empty, String.Empty, String.Empty, String.Empty, String.Empty,
                                callIds.FirstOrDefault(),
                                String.Empty, (short) 36);
                            mEnterpriseServer.CollectorServer.SendToCollector(int.Parse(convAgent.MediaServer.ID), msgBE);
                        
                            msgBE = CollectorServerMsg.CreateDeviceControlMsg(0, m_message.Publisher,
                                convAgent.Employee.LoginUserName,
                                0, int.Parse(convAgent.MediaServer.ID), convAgent.ID, convAgent.Employee.LineUri,
                                String.Empty, string.Empty, String.Empty, String.Empty, String.Empty, String.Empty,
                                callIds.FirstOrDefault(),
                                String.Empty, (short) 37);
                            mEnterpriseServer.CollectorServer.SendToCollector(int.Parse(convAgent.MediaServer.ID), msgBE);
                        }
                    }
                    bool releasedByCollector = false;
                    // For native or conference calls with known ids, code 37 is sent once per call
                    // id and the conversation event below is skipped.
                    if (conv.Native || conv.IsNativeConference || conv.ConferenceIdsByDeviceIds.ContainsKey(convAgent.GetInvokationID()))
                    {
                        if (callIds.Count > 0)
                        {
                            foreach (var callId in callIds)
                            {
                                string msgBE = CollectorServerMsg.CreateDeviceControlMsg(0, m_message.Publisher,
                                    convAgent.Employee.LoginUserName,
                                    0, int.Parse(convAgent.MediaServer.ID), convAgent.ID,
                                    convAgent.Employee.LineUri,
                                    String.Empty, string.Empty, String.Empty, String.Empty, String.Empty, String.Empty,
                                    callId,
                                    String.Empty, (short) 37);
                                mEnterpriseServer.CollectorServer.SendToCollector(
                                    int.Parse(convAgent.MediaServer.ID), msgBE);
                            }
                            releasedByCollector = true;

                        }
                    }
                    
                    // The fallback event names both beIp and the releasing device, with the
                    // conference flag choosing the cause.
                    if (!releasedByCollector)
                    {
                        GenerateConversationEvent(
                            new global::Elderix.PlatformGateway.Messaging.DeviceId(DeviceType.TelephoneNumber, beIp),
                            new global::Elderix.PlatformGateway.Messaging.DeviceId(
                                DeviceType.TelephoneNumber, m_message.ReleasingDevice),
                            EventType.VALIDATED,
                            m_message.IsConference ? EventCause.EC_CONFERENCE : EventCause.EC_RELEASE_CALL, 
                            m_message.EventTime.UtcDateTime,
                            m_message.MessageID,
                            ms.ID,
                            mediaSpecificInfo);
                    }
                }
            }
            else if (m_message.IsConference)
            {
                // For employee or queue devices, an event is raised only for conferences; other
                // cases take no action but still return the node type.
                GenerateConversationEvent(
                    new global::Elderix.PlatformGateway.Messaging.DeviceId(DeviceType.TelephoneNumber, m_message.ReleasingDevice),
                    null,
                    EventType.VALIDATED,
                    EventCause.EC_CONFERENCE, 
                    m_message.EventTime.UtcDateTime,
                    m_message.MessageID,
                    ms.ID,
                    mediaSpecificInfo
                    );
            }
            
            return ms == null ? NodeTypes.Unassigned : ms.NodeType;
        }

        /// <summary>
        /// Returns the node type of whichever media server received a row, or Unassigned when
        /// nothing was written.
        /// </summary>
        private NodeTypes HandleMCCItemCompleted(PFNode_HandledStatus handledStatus)
        {
            NodeTypes nodeType = NodeTypes.Unassigned;

            // Voice conversations are skipped and return Unassigned, so they add nothing to the
            // per-media counters.
            if (m_message.IsVoiceConversation())
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug,
                               "Ignoring WorkItemCompleted for a Voice Call command from Ignite: MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                               m_message.MessageID, m_message.EventTime, m_message.AgentID);
                }
                return nodeType;
            }

            ConvMetadata conv = getMessage(m_message.MessageID);
            // An empty AgentID skips the agent lookup; the agent may still be recovered from the
            // conversation below.
            Agent agent = m_message.AgentID == Guid.Empty ? null : getAgent(m_message.AgentID, conv);
            Queue queue = getQueue(conv);
            // With neither an agent nor a queue, the conversation is marked finished and passed to
            // call auditing, and no row is written.
            if (agent == null && queue == null)
            {
                if (conv != null)
                {
                    conv.IsFinished = true;
                    mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking
                        .AuditedCallVerification(conv);
                }
                Logger.Log(Level.Warning, new Token(typeof(WorkItemCompletedCommand)),
                           "Agent and Queue are null - No QCOMPLETE will be generated. ");
                return nodeType;
            }


            if (agent == null)
            {
                // The agent linked to the conversation is used only if its inbox still holds this
                // message id.
                var agentFromConv = getAgent(conv);
                if (agentFromConv != null)
                {
                    if (agentFromConv.Inbox.Contains(m_message.MessageID))
                    {
                        agent = agentFromConv;
                        Logger.Log(Level.Warning, new Token(typeof(WorkItemCompletedCommand)),
                            "No agent associated to WorkItemCompletedCommand. Agent retrieved from the linked call [{0}]", m_message.MessageID);
                    }
                }
            }
            //get agent/queue transactionid, conversationScript
            string transactionID = string.Empty;
            string conversationScript = string.Empty;
            // This placeholder queue id goes into the agent rows when no queue was found.
            string queueID = queue != null ? queue.ID : "????";
            if (conv != null)
            {
                // The transaction id is the conversation's stored call id, and the script comes
                // from its ToName data.
                transactionID = conv.GetData(ConvDataTypes.CallID.ToString());
                conversationScript = conv.GetData("ToName");
            }
            else
            {
                Logger.Log(Level.Warning,
                    "WorkItemCompletedCommand: WorkItemCompleted was recieved but the conversation does not exist in the linker. There are missing events for this conversation| MessageID[{0}], EventTime[{1}], AgentID[{2}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentID);
            }

            // The agent path takes priority over the queue path; an agent whose inbox lacks this
            // message falls through to the queue, if there is one.
            if (agent != null && agent.Inbox.Contains(m_message.MessageID))
            {
                IAgentInboxItem inboxItem = agent.Inbox[m_message.MessageID];

                string mediaSrvID = agent.MediaServer.ID;
                nodeType = agent.MediaServer.NodeType;

                // Sent and AnsweredNone produce an answer row only when the item is Selected or
                // Completed; items in other states get only the idle row.
                if (m_message.Reason == WorkItemCompletedReason.Sent || m_message.Reason == WorkItemCompletedReason.AnsweredNone)
                {
                    if (inboxItem.State == InboxItemState.Selected || inboxItem.State == InboxItemState.Completed)
                    {
                        // RULE: if inboxItem.State = completed, then this WorkItemCompleted comes before a StatisticsReset
                        string eventStr = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentAnswerACD(m_message.EventTime.LocalDateTime, agent.ID, queueID, transactionID, "", m_message.MessageID);
                        mEnterpriseServer.NodeMgr.GetNode(mediaSrvID).OnNewRecordReceived(StreamTypes.MCCEvents, eventStr);
                    }
                }
                else if (m_message.Reason == WorkItemCompletedReason.MessageDeleted)
                {
                    // This refines the Terminated status from Handle: Selected or Completed
                    // becomes Deleted, Queued or Revoked becomes Abandoned, and any other state
                    // stays Terminated.
                    if(inboxItem.State == InboxItemState.Selected || inboxItem.State == InboxItemState.Completed)
                    {
                        handledStatus = PFNode_HandledStatus.Deleted;
                    }
                    else if (inboxItem.State == InboxItemState.Queued || inboxItem.State == InboxItemState.Revoked)
                    {
                        handledStatus = PFNode_HandledStatus.Abandoned;
                    }
                }

                // Set idle for agent
                // RULE: If the conversation was previously picked, ignore the date & time from WorkItemCompleted. (ES overrides that element with the pick row)
                //          Otherwise use WorkItemCompleted time
                var dateTimePicked = getDateTimePicked(m_message, conv);
                DateTime dateTimeQueued;
                if (conv != null)
                {
                    // The queued time prefers the conversation's reporting offer time.
                    // DateTime.MinValue marks that time as unset, and the utility then derives it
                    // from the event time and message id.
                    dateTimeQueued = conv.TimeOfferedToQueueForReporting == DateTime.MinValue
                        ? Utility.getDateTimeQueued(m_message.EventTime.LocalDateTime, m_message.MessageID,
                            m_message.EventTime.LocalDateTime, mEnterpriseServer)
                        : conv.TimeOfferedToQueueForReporting;
                }
                else
                {
                    // Without a conversation, the picked time also serves as the queued time.
                    dateTimeQueued = dateTimePicked;
                }

                //CloudLink Case : Release Handling is already done by IgniteEvent
                if (agent.MediaServer.NodeType == NodeTypes.Chat &&
                    agent.MediaServer.CloudlinkEnabled &&
                    agent.GetOverridingState() == AgentStates.Worktimer)
                {
                    // Returns the chat node type, so the counter still moves even though no idle
                    // row is written.
                    return nodeType;
                }
                // Writes the agent idle row with the status as refined above, against the agent's
                // own media server.
                MakeAgentIdle(m_message.EventTime.LocalDateTime, queueID, dateTimeQueued, dateTimePicked, transactionID, "", "", m_message.MessageID, "", agent, handledStatus, PFNode_DeviceType.Agent, agent.ID);
            }
            else if (queue != null)
            {
                string mediaSrvID = queue.MediaServer.ID;
                nodeType = queue.MediaServer.NodeType;

                // Queue rows use the conversation's creation time as their start, or the event
                // time when the conversation is missing.
                DateTime timeCreated = conv == null ? m_message.EventTime.LocalDateTime : conv.TimeCreated;

                if (m_message.Reason == WorkItemCompletedReason.MessageDeleted)
                {
                    // In a queue, MessageDeleted becomes DeletedFromQueue; every other reason
                    // keeps the status from Handle.
                    handledStatus = PFNode_HandledStatus.DeletedFromQueue;
                }
                // The same event time fills both the row time and the completion time, and the row
                // carries the queue's dialable number and the conversation script.
                string eventStr = MCCEventGenerator.GetMCCEventGenerator(mediaSrvID).MakeEventQueueCompleted(m_message.EventTime.LocalDateTime, queue.ID, timeCreated, m_message.EventTime.LocalDateTime, queue.Dialable, transactionID, "", m_message.MessageID, "", "", handledStatus, PFNode_DeviceType.Queue, conversationScript);
                mEnterpriseServer.NodeMgr.GetNode(mediaSrvID).OnNewRecordReceived(StreamTypes.MCCEvents, eventStr);
            }
            return nodeType;
        }
    }
}

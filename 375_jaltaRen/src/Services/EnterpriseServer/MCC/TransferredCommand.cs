/*
 * Turns a work-item transfer notification into agent and queue state changes. Handle first lets
 * checkAndHandleForVoiceCall claim voice traffic. For that traffic it either only writes a Visual
 * Q redirect record, or forwards a transfer into a voice queue or voice agent as a device-control
 * message. Anything else proceeds only when the destination device exists and is not offboard
 * media. HandleMccTransfer then finds the item in the source agent's inbox or in its queue. It
 * dispatches to the agent-to-agent or agent-to-queue handler, while transfers found only in a
 * queue are logged and left alone. Every step reads the single message held in m_message.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Interfaces;
using jaltaRen.Routing.Common;
using PF = jaltaRen;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using jaltaRen.Framework.Common.Logging;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class TransferredCommand : MCCRouterCommand
    {
        /// <summary>
        /// The transfer notification this command was built for; every method reads its IDs, event
        /// time, destination kind and reason from here.
        /// </summary>
        private WorkItemTransferred m_message;

        public TransferredCommand(WorkItemTransferred message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            m_message = message;
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "New TransferredCommand received: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
        }

        public override void Handle()
        {
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "Handling TransferredCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
            // Counted before any filtering, so voice and queue transfers that are later ignored
            // still add to the processed total.
            ServiceBusCounters.ServiceBusMessagesProcessed++;
            // Looked up once and passed down; the non-voice branch of the voice check fetches it
            // again on its own.
            ConvMetadata call = getMessage(m_message.MessageID);
            // A true result means the voice path has already consumed the message, so none of the
            // inbox or queue handling below runs. This call sits outside the try block, so its
            // exceptions are not caught by this method.
            if (checkAndHandleForVoiceCall(call))
                return;
            // The destination device decides whether to continue; if it cannot be resolved the
            // transfer is only logged and dropped.
            Device toDevice = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.ToDeviceID);
            if (toDevice != null)
            {
                try
                {
                    // Offboard media transfers are not handled here.
                    if (!MediaTypeHelper.IsOffboardMedia(toDevice.MediaServer.NodeType))
                    {
                        // The source agent is derived from the call rather than from FromDeviceID;
                        // HandleMccTransfer accepts a null agent and then falls back to the queue
                        // lookup.
                        Agent agent = getAgent(call);
                        HandleMccTransfer(agent, call);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the transfer handlers are logged with the message fields and
                    // swallowed, so they do not propagate out of Handle.
                    Logger.Log(Level.Error, "Exception handling TransferredCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
                    Logger.Log(ex);
                }
            }
            else
                Logger.Log(Level.Error, "Transfer initiated but from device cannot be found. Ignoring transfer command: {0}", m_message);
        }

        /// <summary>
        /// Works out where the item currently sits. The source agent's inbox is checked first and
        /// takes precedence over the queue. A match in the queue is only logged. An item found in
        /// neither place is logged as an error unless the reason is Queue_Transfer_To_Agent.
        /// </summary>
        private void HandleMccTransfer(Agent agent, ConvMetadata call)
        {
            PF.BAL.DataAnalysis.Devices.Queue queue = getQueue(call);
            string callerName = call.GetData(CallEventDetailType.PFCALLERNAME.ToString());
            // Resolved up front because both transfer handlers pass it on as the pick time of the
            // idle record.
            DateTime timePicked = getDateTimePicked(m_message, call);

            if (agent != null && agent.Inbox.Contains(m_message.MessageID))
            {
                // Item found in source agents inbox.
                AgentInbox inbox = agent.Inbox;
                // An item still ringing for the source agent is logged as an error and left
                // untouched; only items past ringing are closed out below.
                if (inbox[m_message.MessageID].State == InboxItemState.Ringing || inbox[m_message.MessageID].State == InboxItemState.SilentlyRinging)
                {
                    Logger.Log(Level.Error, "Item is Ringing in source agent's Inbox while handling TransferredCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
                    return;
                }

                // Any destination other than Agent goes to the agent-to-queue handler, together
                // with the message reason that picks the handled status.
                if (m_message.TransferDestination == TransferDestination.Agent)
                {
                    // This is an Agent to Agent transfer.
                    handleAgentToAgentTransfer(call, queue, agent, timePicked, callerName);
                }
                else 
                {
                    handleAgentToQueueTransfer(call, queue, agent, m_message.Reason, timePicked, callerName);
                }
                // Returning here keeps an item found in an inbox from also being matched against
                // the queue below.
                return;
            }
            
            // Only reached when the agent is null or does not hold the item in its inbox.
            if (queue != null && queueContainsCall(queue.PKey, m_message.MessageID))
            {
                if (m_message.TransferDestination == TransferDestination.Agent)
                {
                    // This is Queue to Agent transfer. PSA will send a WIO to the right agent.
                    Logger.Log(Level.Info, "Ignoring Queue to Agent Transfer while handling TransferredCommand");
                    return;
                }
                
                // This is Queue to Queue transfer. 
                // We will get a Completed which we will treat as an abandon. Then a Created for the new Queue with the same MessageID.
                Logger.Log(Level.Info, "Ignoring Queue to Queue Transfer while handling TransferredCommand");
                return;
            }

            // This shouldn't happen. Optimizer should keep track of the item somewhere always.
            if (m_message.Reason != TransferReason.Queue_Transfer_To_Agent)
            {
                // This will happen for Queue_Transfer_To_Agent, because the PSA Manager sends a Transfer to Agent followed by a Work Item Offered To Agent
                // In this case, the Agent that is to be transferred to, may have work blob deletion enabled, which means the WIO is the first event we receive
                Logger.Log(Level.Error, "Did not find this item in an agent inbox or queue handling TransferredCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
            }
        }

        /// <summary>
        /// Returns true when the message must skip the inbox and queue handling. A
        /// voice-conversation message is always consumed. First, if its call is a voice call in a
        /// known queue with a media server and a record for this item, a Visual Q redirect line is
        /// written to that media node. Any other message is consumed only when its destination is a
        /// voice queue or a voice agent.
        /// </summary>
        private bool checkAndHandleForVoiceCall(ConvMetadata call)
        {
            if (m_message.IsVoiceConversation())
            {
                if (call.CallType == NodeTypes.Voice)
                {
                    Guid qKey = call.GetQueuePkey();
                    Device dev = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(qKey);
                    if (dev != null && dev is PF.BAL.DataAnalysis.Devices.Queue)
                    {
                        // The chat stream is the default; a queue whose media server is voice
                        // media writes to the voice stream instead.
                        StreamTypes streamType = StreamTypes.VisualQMediaChat;
                        if (dev.MediaServer != null && MediaTypeHelper.IsVoiceMedia(dev.MediaServer.NodeType))
                        {
                            streamType = StreamTypes.VisualQVCenterVoice;
                        }
                        QueueConvData qConvData = (dev as PF.BAL.DataAnalysis.Devices.Queue).CallData;
                        // A queue without call data yields a null record, which skips the redirect
                        // line.
                        BaseRecord vqRec = qConvData?.GetCall(m_message.MessageID);
                        if (dev.MediaServer != null && vqRec != null)
                        { 
                            // GetNode takes an int while the media server ID is a string, so a
                            // non-numeric ID makes int.Parse throw FormatException, and Handle
                            // does not catch it.
                            int mediaServerID = int.Parse(dev.MediaServer.ID);
                            Node mediaNode = mEnterpriseServer.GetNode(mediaServerID);
                            mediaNode.FileInfoRecord($"Visual Q Redirect Action: From {((dev as PF.BAL.DataAnalysis.Devices.Queue).Dialable)}, to {m_message.TransferDestination}, Call ID {vqRec.ID.ID}, Global ID {vqRec.MiTAIGlobalId}, Caller {vqRec.CallerInfo.Name}-{vqRec.CallerInfo.Dn}, Caused by IP {m_message.UserIpAddress}, User {m_message.UserName}", streamType);
                        }
                    }
                }

                // This is a Voice Call command from Ignite.
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "Ignoring TransferredCommand for a Voice call command from Ignite: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID);
                // Voice conversations stop here whether or not a redirect line was written.
                return true;
            }
            else
            {
                ConvMetadata chatCall = getMessage(m_message.MessageID);
                Device toDevice = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.ToDeviceID);
                if (toDevice != null)
                {
                    // Only voice queues and voice agents go through the Visual Q control path;
                    // other destination types fall through and return false.
                    if (toDevice is PF.BAL.DataAnalysis.Statistics.Queues.VoiceQueue || toDevice is PF.BAL.DataAnalysis.Statistics.Agents.VoiceAgent)
                    {
                        Guid qKey = chatCall.GetQueuePkey();
                        // A transfer into the queue the call is already in sends nothing but still
                        // returns true, so the item is not processed further.
                        if (qKey != toDevice.PKey)
                        {
                            // The target is stored on the call as FutureQueueKey. A
                            // TransferWorkItem control message is then raised against the current
                            // queue key, addressing a voice queue by its Dialable and a voice
                            // agent by its ID.
                            chatCall.FutureQueueKey = toDevice.PKey;
                            var deviceCtrlMsg = new RTStream.VisualQueueCtrlMsg(-1, qKey, (toDevice is PF.BAL.DataAnalysis.Statistics.Queues.VoiceQueue ? ((PF.BAL.DataAnalysis.Statistics.Queues.VoiceQueue)toDevice).Dialable : toDevice.ID), m_message.MessageID, RTStream.DeviceCtrlActionType.TransferWorkItem, null);
                            mEnterpriseServer.RealtimeServer.EnterpriseRTMsgMgr.OnDeviceCtrl(deviceCtrlMsg, 0, m_message.UserIpAddress, m_message.UserName);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Closes the item out of the source agent's inbox when it moves to a queue; both the
        /// current queue and the queue from ToDeviceID must resolve, otherwise only an error is
        /// logged. A logged-in agent is made idle. An agent who is not logged in gets a
        /// queue-completed record with WorkDeleted status instead, fed straight into the agent's
        /// media server node on the chat stream.
        /// </summary>
        private void handleAgentToQueueTransfer(ConvMetadata call, PF.BAL.DataAnalysis.Devices.Queue queue, Agent sourceAgent, TransferReason reason, DateTime timePicked, string callerName)
        {
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "Agent to Queue Transfer while handling TransferredCommand");
            
            PF.BAL.DataAnalysis.Devices.Queue destQueue = getQueue(m_message.ToDeviceID);
            if (queue != null && destQueue != null)
            {
                // Let the original handled status be "Not Answered by Agent" or "Queue Transferred" depending on what type of transfer this is.
                // If we are doing a supervisory retrieval, the agent isn't really active so the conversation counter shouldn't be incremented
                // If we set the original handled status to "Queue Transferred" that will break conversation counter on this call
                if (sourceAgent.LoggedIn)
                    MakeAgentIdle(m_message.EventTime.LocalDateTime, queue.ID, call.TimeOfferedToQueueForReporting, timePicked,
                                    callerName, string.Empty, string.Empty,
                                    m_message.MessageID, string.Empty, sourceAgent,
                                    reason == TransferReason.Agent_Transfer_To_Queue ? PFNode_HandledStatus.QueueTransfer : PFNode_HandledStatus.HandledByOtherDevice,
                                    PFNode_DeviceType.Queue, destQueue.ID);
                else
                {
                    // sourceAgent cannot be null here, because HandleMccTransfer only calls this
                    // method after finding the item in that agent's inbox.
                    var eventGenerator = MCCEventGenerator.GetMCCEventGenerator(sourceAgent.MediaServer.ID);
                    String bwsCompleted = eventGenerator.MakeEventQueueCompleted(m_message.EventTime.LocalDateTime, queue.ID, call.TimeCreated, timePicked,
                        callerName, "", "", m_message.MessageID, "", sourceAgent.ID, PFNode_HandledStatus.WorkDeleted, PFNode_DeviceType.Queue, destQueue.ID);

                    mEnterpriseServer.NodeMgr.GetNode(sourceAgent.MediaServer.ID).OnNewRecordReceived(StreamTypes.VisualQMediaChat, bwsCompleted);
                }
            }
            else
            {
                Logger.Log(Level.Error, "Destination Queue could not be found from ToDeviceID while handling TransferredCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
            }            
        }

        /// <summary>
        /// Moves the item from the source agent to another agent. The source agent is made idle
        /// first, with QueueTransfer pointing at the destination agent. Only then is a synthetic
        /// WorkItemOfferedToAgent built for the destination and handled inline, so the item is
        /// released before it is offered. If the destination agent is missing or not allowed to
        /// receive work, only a log entry is written and the source agent is left as it is.
        /// </summary>
        private void handleAgentToAgentTransfer(ConvMetadata call, PF.BAL.DataAnalysis.Devices.Queue queue, Agent sourceAgent, DateTime timePicked, string callerName)
        {
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "Agent to Agent Transfer while handling TransferredCommand");
           
            Agent destAgent = getAgent(m_message.ToDeviceID, call);
            if (destAgent != null)
            {
                if (isTransferToAllowed(destAgent))
                {
                    MakeAgentIdle(m_message.EventTime.LocalDateTime, queue.ID, call.TimeCreated, timePicked,
                                    callerName, string.Empty, string.Empty, 
                                    m_message.MessageID, string.Empty, sourceAgent, 
                                    PFNode_HandledStatus.QueueTransfer, PFNode_DeviceType.Agent, destAgent.ID);

                    // The first argument is Guid.Empty, the offer time is the local current time
                    // rather than the message EventTime, and the last value is TimeSpan.Zero.
                    PF.Server.Messaging.WorkItemOfferedToAgent offeredToAgentMessage = new WorkItemOfferedToAgent(Guid.Empty, m_message.MessageID, destAgent.PKey,
                    WorkItemOfferedToAgentReason.OfferedToExternalAgent, DateTimeOffset.Now, TimeSpan.Zero);
                    var wioCmd = new WorkItemOfferedToAgentCommand(offeredToAgentMessage, mEnterpriseServer, false);
                    wioCmd.Handle();
                }
                else
                {
                    Logger.Log(Level.Warn, "Destination Agent is not available to receive a transferred item: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
                }
            }
            else
            {
                Logger.Log(Level.Error, "Destination Agent could not be found from ToDeviceID while handling TransferredCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], ToDeviceID[{3}], TransferDestination[{4}]", m_message.MessageID, m_message.EventTime, m_message.FromDeviceID, m_message.ToDeviceID, m_message.TransferDestination);
            }
        } 

        /// <summary>
        /// Allows a transfer only to an agent that is logged in and not in do-not-disturb; the MKB
        /// state is logged but has no effect on the result.
        /// </summary>
        private bool isTransferToAllowed(Agent agent)
        {
           if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "TransferredCommand::isTransferToAllowed Agent[{0}], LoggedIn[{1}], IsDND[{2}], IsMKB[{3}], MKBCode[{4}]", 
                    agent.PKey, agent.LoggedIn, agent.IsDND, agent.IsMKB, agent.MKBCode == null ? "null" : agent.MKBCode.ID);

            // If the agent is not logged in, this Agent shouldn't be on the list but it could be, so make sure they aren't. 
            return agent.LoggedIn && !agent.IsDND;
        }
    }
}

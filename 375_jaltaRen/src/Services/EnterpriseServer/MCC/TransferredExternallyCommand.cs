/*
 * Handles notification that a work item was transferred to a destination given as a plain
 * Destination string rather than a device key. Voice-conversation messages only get a Visual Q
 * redirect record written. A voice call whose message is not a voice conversation is forwarded as
 * a Visual Q TransferWorkItem control message. For the remaining items the source agent is derived
 * from the call. An offboard-media agent produces a blind-transfer conversation event from a SIP
 * account to an email address. Any other case closes the item in the agent's inbox as a
 * QueueTransfer to a Mailbox destination.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Routing.Common;
using jaltaRen.Server.Messaging;
using PF = jaltaRen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using global::Elderix.PlatformGateway.Messaging;
using DeviceType = global::Elderix.PlatformGateway.Messaging.DeviceType;
using EventType = global::Elderix.PlatformGateway.Messaging.EventType;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class TransferredExternallyCommand : MCCRouterCommand
    {
        /// <summary>
        /// The transfer notification for this command; Destination is used throughout as a raw
        /// string.
        /// </summary>
        private WorkItemTransferredExternally mMessage;
    
        public TransferredExternallyCommand(WorkItemTransferredExternally message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "New TransferredExternallyCommand received: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
        }

        public override void Handle()
        {
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "Handling TransferredExternallyCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
            // Counted before any filtering, so voice messages that are only logged still add to
            // the processed total.
            ServiceBusCounters.ServiceBusMessagesProcessed++;
            ConvMetadata call = getMessage(mMessage.MessageID);

            // Voice-conversation messages never reach agent handling. The block below only adds a
            // Visual Q redirect line when the call is a voice call in a known queue that has a
            // media server and a matching record.
            if (mMessage.IsVoiceConversation())
            {
                if (call.CallType == NodeTypes.Voice)
                {
                    Guid qKey = call.GetQueuePkey();
                    Device dev = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(qKey);
                    if (dev != null && dev is PF.BAL.DataAnalysis.Devices.Queue)
                    {
                        StreamTypes streamType = StreamTypes.VisualQMediaChat;
                        if (dev.MediaServer != null && MediaTypeHelper.IsVoiceMedia(dev.MediaServer.NodeType))
                        {
                            streamType = StreamTypes.VisualQVCenterVoice;
                        }
                        QueueConvData qConvData = (dev as PF.BAL.DataAnalysis.Devices.Queue).CallData;
                        BaseRecord vqRec = qConvData?.GetCall(mMessage.MessageID);
                        if (dev.MediaServer != null && vqRec != null)
                        {
                            // A non-numeric media server ID makes int.Parse throw here, outside
                            // the try block below, so the exception leaves Handle.
                            int mediaServerID = int.Parse(dev.MediaServer.ID);
                            Node mediaNode = mEnterpriseServer.GetNode(mediaServerID);
                            mediaNode.FileInfoRecord($"Visual Q Redirect Action: From {((dev as PF.BAL.DataAnalysis.Devices.Queue).Dialable)}, to {mMessage.Destination}, Call ID {vqRec.ID.ID}, Global ID {vqRec.MiTAIGlobalId}, Caller {vqRec.CallerInfo.Name}-{vqRec.CallerInfo.Dn}, Caused by IP {mMessage.UserIpAddress}, User {mMessage.UserName}", streamType);
                        }
                    }
                }

                // This is a Voice Call command from Ignite which doesn't provide from device ID and from queue ID
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "Ignoring WorkItemCompleted for a Voice Call command from Ignite: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
                return; 
            }

            // The realtime server gets a TransferWorkItem request from the call's current queue to
            // Destination, carrying the user IP and name from the message; no agent state is
            // touched.
            if (call.CallType == NodeTypes.Voice)
            {
                Guid qKey = call.GetQueuePkey();
                var deviceCtrlMsg = new RTStream.VisualQueueCtrlMsg(-1, qKey, mMessage.Destination, mMessage.MessageID, RTStream.DeviceCtrlActionType.TransferWorkItem, null);
                mEnterpriseServer.RealtimeServer.EnterpriseRTMsgMgr.OnDeviceCtrl(deviceCtrlMsg, 0, mMessage.UserIpAddress, mMessage.UserName);
                return;
            }

            // A null agent skips the offboard check and goes to HandleMccTransfer, which then only
            // logs, based on the call's queue key.
            Agent sourceAgent = getAgent(call);

            try
            {
                // Whether the transfer is offboard is decided by the source agent's media server,
                // not by the destination.
                if (sourceAgent != null && MediaTypeHelper.IsOffboardMedia(sourceAgent.MediaServer.NodeType))
                {
                    // This is a transfer initiated from Ignite (via bullPen) to some device outside Ignite (ex. email address)
                    HandleOffboardTransfer(sourceAgent, call);
                }
                else
                {
                    HandleMccTransfer(sourceAgent, call);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception handling TransferredExternallyCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Closes out the item for the source agent only when it is in that agent's inbox and a
        /// Destination is given; the destination is recorded as a Mailbox device whose ID is the
        /// raw Destination string. Without an inbox match, an item whose queue key resolves to a
        /// queue is ignored and anything else is logged as an error.
        /// </summary>
        private void HandleMccTransfer(Agent agent, ConvMetadata call)
        {
            if (agent != null && agent.Inbox.Contains(mMessage.MessageID))
            {
                // The queue, caller name and pick time are needed only for the idle record, so
                // they are resolved only after the inbox match.
                PF.BAL.DataAnalysis.Devices.Queue queue = getQueue(call);
                string callerName = call.GetData(CallEventDetailType.PFCALLERNAME.ToString());
                DateTime timePicked = getDateTimePicked(mMessage, call);
                if (string.IsNullOrEmpty(mMessage.Destination))
                {
                    Logger.Log(Level.Error, "No Destination provided while handling TransferredExternallyCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
                }
                else
                {
                    Logger.Log(Level.Info, "External Transfer from Agent to Destination while handling TransferredExternallyCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
                    MakeAgentIdle(mMessage.EventTime.LocalDateTime, queue.ID, call.TimeCreated, timePicked,
                                    callerName, string.Empty, string.Empty, 
                                    mMessage.MessageID, string.Empty, agent, 
                                    PFNode_HandledStatus.QueueTransfer, PFNode_DeviceType.Mailbox, mMessage.Destination);
                }
            }
            else
            {
                if (isQueue(call.GetQueuePkey()))
                {
                    Logger.Log(Level.Info, "Ignoring TransferredExternallyCommand because the message is coming from a Queue: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
                }
                else
                {
                    Logger.Log(Level.Error, "Did not find this item in an agent inbox or queue handling TransferredExternallyCommand: MessageID[{0}], EventTime[{1}], FromDeviceID[{2}], Destination[{3}]", mMessage.MessageID, mMessage.EventTime, mMessage.FromDeviceID, mMessage.Destination);
                }
            }
        }

        /// <summary>
        /// Reports the offboard transfer as a blind-transfer conversation event instead of updating
        /// inbox state. The source is a SipAccount device named by the ID of the FromDeviceID
        /// device, or an empty ID when that device is unknown. The target is an Email device named
        /// by Destination, with the event time converted to UTC and the call's current media ID
        /// attached.
        /// </summary>
        private void HandleOffboardTransfer(Agent agent, ConvMetadata call)
        {
            Logger.Log(Level.Info, "Transfer between devices initiated. Source:[{0}] Destination:[{1}]", agent.Employee.SipAddress, mMessage.Destination);
            Device fromDev = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.FromDeviceID);
            GenerateConversationEvent(new DeviceId(DeviceType.SipAccount, fromDev != null ? fromDev.ID : ""),
                          new DeviceId(DeviceType.Email, mMessage.Destination),
                          EventType.Transfer, EventCause.BlindTransfer, mMessage.EventTime.UtcDateTime, 
                          mMessage.MessageID, call.CurrentMedia.ID, "", "", null,
                          global::Elderix.PlatformGateway.Messaging.CallDirection.Inbound);
        }
    }
}

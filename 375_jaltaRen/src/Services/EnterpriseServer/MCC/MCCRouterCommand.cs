/*
 * Gives MCC router commands a shared base. Each subclass implements Handle and uses these helpers
 * to find agents, queues and calls through the enterprise server's BAL state machine and call
 * tracker. It then emits MCC records or conversation events to the node for a media server. Most
 * lookup helpers log to the MCC logger on a miss and return null. MakeAgentIdle runs
 * HandleAccountCodes first, then sends the queue-completed and agent-idle records, and then either
 * a pending logout or a work-timer record. Conversation events carry the call ID as the global
 * call ID, and the media server's ACD time replaces their time when one is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.BAL;
using jaltaRen.RTStream;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.CallControl.Events;
using global::Elderix.PlatformGateway.Messaging;
using EventType = global::Elderix.PlatformGateway.Messaging.EventType;
using DeviceType = global::Elderix.PlatformGateway.Messaging.DeviceType;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Every helper reaches devices, calls and nodes through the enterprise server given at
    /// construction, so a subclass must pass a non-null server.
    /// </summary>
    public abstract class MCCRouterCommand
    {
        protected EnterpriseServer mEnterpriseServer;

        protected MCCRouterCommand(EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;
        }

        /// <summary>
        /// Each concrete command does its work on its message here, using the helpers below.
        /// </summary>
        public abstract void Handle();

        /// <summary>
        /// Always throws a plain Exception carrying the given message.
        /// </summary>
        protected void ThrowException(String message)
        {
            throw new Exception(message);
        }
      
        /// <summary>
        /// Looks the pkey up among all devices and keeps the result only if it is an Agent. A
        /// missing device and a device of another type both give null and the same log line.
        /// </summary>
        protected Agent getAgent(Guid pkey)
        {
            Agent agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(pkey) as Agent;
            if (agent == null)
            {
                Logger.Log(Level.mcclogger, "MCCRouterCommand.getAgent - agentPkey[{0}] not found", pkey);
            }
            return agent;
        }

        /// <summary>
        /// Falls back to the call's receiving agent only when the pkey finds no device at all. A
        /// pkey that finds a non-agent device gives null without trying the call.
        /// </summary>
        protected Agent getAgent(Guid pkey, ConvMetadata call)
        {
            Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(pkey);
            if (device == null)
            {
                if (call != null)
                {
                    Logger.Log(Level.mcclogger, "MCCRouterCommand.GetAgent - agent Pkey[{0}] not found.  Will try to get Agent from the Call.", pkey);
                    device = call.GetReceivingAgent();
                    
                }
                else
                {
                    Logger.Log(Level.mcclogger, "MCCRouterCommand.GetAgent - agent Pkey[{0}] not found and Call is null!", pkey);
                }
            }

            return device as Agent;

        }

        /// <summary>
        /// Expects a non-null call. Returns the receiving agent, or null when that device is not an
        /// Agent.
        /// </summary>
        protected Agent getAgent(ConvMetadata call)
        {
        
            Agent agent = call.GetReceivingAgent() as Agent;
            return agent;

        }

        /// <summary>
        /// Message IDs are the call tracker's call IDs, so this returns the tracked call, or logs
        /// and returns null when the ID is not tracked.
        /// </summary>
        protected ConvMetadata getMessage(String messageID)
        {
            ConvMetadata call = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(messageID);
            if (call == null)
            {
                Logger.Log(Level.mcclogger, "MCCRouterCommand.getMessage - messageID[{0}] not found", messageID);
            }
            return call;
        }

        /// <summary>
        /// Both the tracker and the key are checked before indexing, so an unknown message ID
        /// returns null instead of throwing. Otherwise the tracked call's CallParticipants are
        /// returned, keyed by Guid.
        /// </summary>
        protected ObservableDictionary<Guid, string> getParticipants(String messageID)
        {
            ConversationTracker callTracking = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking;
            if (callTracking != null && callTracking.CallsByGlobalCallIDs.ContainsKey(messageID))
            {
                return callTracking.CallsByGlobalCallIDs[messageID].CallParticipants;
            }

            Logger.Log(Level.mcclogger, "MCCRouterCommand.getParticipants - no participants for messageID[{0}]", messageID);
            return null;
        }

        /// <summary>
        /// Uses the tracker's parked-call lookup rather than GetCall, and logs and returns null on
        /// a miss.
        /// </summary>
        protected ConvMetadata getParkedCall(String messageID)
        {
            ConvMetadata call = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetParkedCallById(messageID);
            if (call == null)
            {
                Logger.Log(Level.mcclogger, "MCCRouterCommand.getParkedCall - messageID[{0}] not found", messageID);
            }
            return call;
        }

        /// <summary>
        /// True only for a device that is a Queue. An unknown pkey gives false.
        /// </summary>
        protected Boolean isQueue(Guid devicePkey)
        {
            Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(devicePkey);
            return (device is Queue);
        }

        /// <summary>
        /// The call's CurrentQueuePkey data may hold a Guid or other text. A Guid is resolved by
        /// pkey; any other text is passed with the originating media's ID to GetQueue, so "abc"
        /// goes to GetQueue. A null call or empty data gives null.
        /// </summary>
        protected Queue getQueue(ConvMetadata call)
        {
            Queue queue = null;
            if (call != null)
            {
                string temp = call.GetData(CallEventDetailType.CurrentQueuePkey.ToString());
                if (!string.IsNullOrEmpty(temp))
                {
                    Guid queuePkey;
                    if (Guid.TryParse(temp, out queuePkey))
                    {
                        queue = getQueue(queuePkey);
                    }
                    else
                    {
                        queue = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetQueue(call.OriginatingMedia.ID, temp);
                    }
                }
            }

            return queue;
        }

        /* Make sure to call isQueue() first to ensure the device is a queue */
        protected Queue getQueue(Guid pkey)
        {
            // The as cast makes a non-queue device yield null rather than throw.
            Queue queue = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(pkey) as Queue;
            return queue;
        }

        /// <summary>
        /// False when the pkey is not a queue or the queue's CallData does not hold the message ID.
        /// </summary>
        protected Boolean queueContainsCall(Guid queuePkey, String messageID)
        {
            Boolean doesContains = false;
            Queue queue = getQueue(queuePkey);
            if (queue != null)
            {
                doesContains = queue.CallData.Contains(messageID);
            }

            return doesContains;
        }

        /// <summary>
        /// Picks the time the agent took the call by falling back in order. It tries the call's
        /// TimeAgentEstablished data, then the call's last event time, then the bus message's event
        /// time. A failed parse leaves MinValue, which triggers the next fallback; with a null call
        /// the bus time is used directly.
        /// </summary>
        protected DateTime getDateTimePicked(ServiceBusMessage busMsg, ConvMetadata call)
        {
            DateTime agentEstablished = DateTime.MinValue;
            if (call != null)
            {
                DateTime.TryParse(call.GetData(CallEventDetailType.TimeAgentEstablished.ToString()), out agentEstablished);
            }
            if (agentEstablished == DateTime.MinValue && call != null)
            {
                agentEstablished = call.LastEventTime;
            }
            if (agentEstablished == DateTime.MinValue)
            {
                // LocalDateTime converts the message's offset time into the server's local zone.
                agentEstablished = busMsg.EventTime.LocalDateTime;
            }
            return agentEstablished;
        }

        /// <summary>
        /// Closes an agent's handling of a message. Account codes go first, then a queue-completed
        /// and an agent-idle record to the agent's media server node. If a logout is pending on an
        /// MCC node and the inbox is empty, a logout record is sent and the method returns before
        /// the work-timer step.
        /// </summary>
        protected void MakeAgentIdle(DateTime eventTime, string queueId, DateTime queuedTime, DateTime answeredTime,
            String callerName, string callerId, string caseId, String messageId, String agentGroupId, Agent agent, PFNode_HandledStatus handledStatus, PFNode_DeviceType toDeviceType, string toDeviceId)
        {
            // An empty last code and MinValue make the call's stored account codes replay and then
            // clear the stored code in the call data.
            HandleAccountCodes(eventTime, messageId, agent, agent.MediaServer, string.Empty, DateTime.MinValue, queueId);

            // Null caller ID, case ID, agent group ID and target device ID are replaced with empty
            // strings before the record is built.
            String eventQueueCompletedMsg = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventQueueCompleted(eventTime, queueId, queuedTime, answeredTime, callerName, callerId ?? string.Empty, caseId ?? string.Empty,
                messageId, agentGroupId ?? string.Empty, agent.ID, handledStatus, toDeviceType, toDeviceId ?? string.Empty);
            mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCC, eventQueueCompletedMsg);

            // The MKB code PKey is sent only for an MKB agent whose code is set and not
            // overloaded; otherwise the record carries an empty string.
            var accMkb = string.Empty;
            if (agent.IsMKB && agent.MKBCode != null && !agent.MKBCode.IsOverloadedCode)
            {
                accMkb = agent.MKBCode.PKey.ToString();
            }
            String logoutMsg = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentIdle(eventTime, agent.ID, messageId, accMkb);
            mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCC, logoutMsg);

            // An agent with items still in the inbox is not logged out here and goes on to the
            // work-timer check.
            if (agent.HasPendingLogout && agent.MediaServer.NodeType == NodeTypes.MCC && agent.Inbox.Items.Count == 0)
            {
                String bilLogout = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentLogOut(Utility.Now, agent.ID, agent.Name, "PendingLogout");
                EnterpriseServer.GetInstance().NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCC, bilLogout);
                return;
            }

            // A work timer starts only for an MCC agent whose associated queue has wrap-up time
            // enabled. There must be no timer yet for this message ID, and the status must be
            // neither idle nor offering.
            MCCAgent mccAgent = agent as MCCAgent;
            if(mccAgent != null && mccAgent.AssocQueue != null 
                && mccAgent.AssocQueue.IsWrapUpTimeEnabled 
                && !mccAgent.WorkTimerInstances.ContainsKey(messageId) 
                && handledStatus != PFNode_HandledStatus.PFNode_HandledStatus_CallIdle
                && handledStatus != PFNode_HandledStatus.PFNode_HandledStatus_CallOffering)
            {
                String workTimerMsg = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentSetWorkTimer(eventTime, agent.ID, messageId);
                mEnterpriseServer.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(StreamTypes.MCC, workTimerMsg);
            }
        }

        /* Handle MKBCode when Agent was LoggedOut */
        protected void HandleAccountCodes(DateTime eventTime, string msgId, Agent agent, MediaServer mediaServer, string lastCode, DateTime timeLastCode, string queueId)
        {
            // Does nothing when the message has no tracked call.
            var call = getMessage(msgId);
            if (call == null)
                return;

            // On offboard media with a code supplied, an AccountCodeSet conversation event is sent
            // from the agent's SIP extension to the code. The stored call data is then left
            // unchanged.
            if (MediaTypeHelper.IsOffboardMedia(mediaServer.NodeType) && !string.IsNullOrEmpty(lastCode))
            {
                GenerateConversationEvent(new DeviceId(DeviceType.Extension, agent.Employee.SipAddress),
                    new DeviceId(DeviceType.AccCode, lastCode),
                    EventType.AccountCodeSet, EventCause.AccountCode, timeLastCode, msgId,
                    mediaServer.ID, "");

                return;
            }

            // A stored time other than MinValue means a code was recorded earlier. Each
            // comma-separated stored code is replayed as its own set-account-code MCC record with
            // that time; for example "A,,B" yields records for A and B, with the empty entry
            // dropped.
            DateTime timeLastAcctCodeSet = DateTime.MinValue;
            DateTime.TryParse(call.GetData(CallEventDetailType.TimeLastAcctCodeSet.ToString()), out timeLastAcctCodeSet);
            if (timeLastAcctCodeSet != DateTime.MinValue)
            {
                string accountCode = call.GetData(CallEventDetailType.LastAccountCodeSet.ToString());
                string[] allLastCodes = null;
                if (accountCode.Contains(","))
                {
                    allLastCodes = accountCode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    allLastCodes = new string[] { accountCode };
                }
                foreach (var lastCodeSet in allLastCodes)
                {
                    var SAC = MCCEventGenerator.GetMCCEventGenerator(mediaServer.ID).MakeEventAgentSetAccCode(eventTime, timeLastAcctCodeSet, agent.ID, queueId, msgId, lastCodeSet);
                    EnterpriseServer.GetInstance().NodeMgr.GetNode(mediaServer.ID).OnNewRecordReceived(StreamTypes.MCC, SAC);
                    if (Logger.ShouldLog(Level.debug))
                    {
                        Logger.Log(Level.debug, "Setting Account Code {0}  for MsgID{1}", lastCodeSet, msgId);
                    }
                }
            }


            // Overwrites the stored code and time with the arguments. With the empty code and
            // MinValue that MakeAgentIdle passes, the next replay check parses MinValue and sends
            // nothing.
            call.UpdateCallInfo(CallEventDetailType.LastAccountCodeSet.ToString(), lastCode);
            call.UpdateCallInfo(CallEventDetailType.TimeLastAcctCodeSet.ToString(), timeLastCode.ToString());
        }

        /// <summary>
        /// The message code must parse as a non-empty Guid; otherwise a warning is logged and null
        /// returned. A parsed pkey that is not an AccCode device also gives null, without a log.
        /// </summary>
        protected AccCode GetAccountCode(SetAccountCode message)
        {
            Guid code = Guid.Empty;
            Guid.TryParse(message.Code, out code);
            if (code == Guid.Empty)
            {
                Logger.Log(Level.warning, "Message Account Code doesn't match: MessageID[{0}], EventTime[{1}], Code[{2}]",
                    message.MessageID, message.EventTime, message.Code);
                return null;
            }

            AccCode accCode = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(code) as AccCode;
            return accCode;
        }

        /// <summary>
        /// MediaSpecificInfo is read as pipe-separated fields, with the media pkey at index 1 and
        /// the agent or extension reporting DN at index 2. A hotdesking agent found by that DN
        /// supplies its associated extension; otherwise the DN is taken as an extension and its
        /// associated agent is used. The result is true only when the classification record was
        /// injected.
        /// </summary>
        protected bool HandleClassificationCode(SetAccountCode message)
        {
            String[] moreInfo = message.MediaSpecificInfo.Split('|');
            string mediaPkey = moreInfo[1];
            VoiceMediaServer media = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMedia(mediaPkey) as VoiceMediaServer;

            string agentOrExtn = moreInfo[2];
            VoiceExtn extn = null;
            Agent agent = null;
            if (media != null)
            {
                agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(media.ID, agentOrExtn);
                if (agent != null && agent.IsHotdesking)
                {
                    extn = agent.AssocExtn as VoiceExtn;
                }
                else
                {
                    extn = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetExtn(media.ID, agentOrExtn) as VoiceExtn;
                    agent = extn?.AssocAgent;
                }
            }            
            

            // The account code is checked before the devices, so a bad code returns false without
            // the device warning.
            AccCode accCode = GetAccountCode(message);
            if (accCode == null)
                return false;

            if (agent == null || extn == null)
            {                
                Logger.Log(Level.warning, "SetAccountCodeCommand::HandleClassificationCode - Unable to identify agent or extension device [{0}]",
                    agentOrExtn);
                return false;
            }

            // The record is built from the message time and the extension, agent and code IDs,
            // then handed to the realtime server for the voice media by its pkey.
            string record = SX2KACDParser.CreateClassificationCodeRecord(message.EventTime.DateTime, extn.ID, agent.ID, accCode.ID);
            mEnterpriseServer.RealtimeServer.InjectACDRecord(media.PKey, record);
            if (Logger.ShouldLog(Level.debug))
            {
                Logger.Log(Level.debug, "Injecting ACD record to process SetAccountCode : MessageID[{0}], EventTime[{1}], Code[{2}]",
                    message.MessageID, message.EventTime, message.Code);
            }
            return true;
        }

        /// <summary>
        /// Builds an agent-logout device control message for the agent's media server and handles
        /// it at once. The media server ID must parse as an int.
        /// </summary>
        protected void GenerateAndHandleMCCLogoutDeviceCtrl(Agent agent)
        {
            MCCDeviceControlMsg deviceCtrlMsg = new MCCDeviceControlMsg(0,
            DeviceCtrlActionType.AgentLogout,
            int.Parse(agent.MediaServer.ID),
            agent.ID,
            string.Empty,
            string.Empty,
            0,
            string.Empty,
            string.Empty,
            string.Empty,
            null);
            deviceCtrlMsg.Handle();
        }

        /// <summary>
        /// Sends a login only when the agent is not logged in. It carries the MKB code PKey of the
        /// employee's active voice agent when that agent is MKB.
        /// </summary>
        protected void GenerateAndHandleMCCLoginDeviceCtrlMsg(Agent agent)
        {
            if (!agent.LoggedIn)
            {
                String accMKB = String.Empty;
                if (agent.Employee != null && agent.Employee.ActiveVoiceAgent != null && agent.Employee.ActiveVoiceAgent.IsMKB)
                    accMKB = agent.Employee.ActiveVoiceAgent.MKBCode.PKey.ToString();

                MCCDeviceControlMsg deviceCtrlMsg = new MCCDeviceControlMsg(0,
                DeviceCtrlActionType.AgentLogin,
                int.Parse(agent.MediaServer.ID),
                agent.ID,
                string.Empty,
                string.Empty,
                0,
                string.Empty,
                accMKB,
                string.Empty,
                null);
                deviceCtrlMsg.Handle();
            }
        }

        /// <summary>
        /// This list form keeps the caller's device list. It uses the primary device's own device
        /// call ID for the connection when set, falling back to the call ID. A null primary gives
        /// an empty device ID rather than stopping.
        /// </summary>
        protected void GenerateConversationEvent(DeviceId primary, List<DeviceId> deviceIds, EventType eventType, EventCause cause, DateTime eventTime, String callId, String mediaId, String extraId)
        {
            // Strips the "Linked IDs:" label, so only the IDs remain in the originating call ID
            // field.
            if (!string.IsNullOrEmpty(extraId))
            {
                extraId = extraId.Replace("Linked IDs:", "");
            }
            var conv = new ConversationEvent()
            {
                CallLinkageData = new ConversationLinkageData()
                {
                    GlobalCallId = callId,
                },
                ConnectionID = new ConnectionId { DeviceId = (primary == null) ? "" : primary.Id, CallId = (primary == null || string.IsNullOrEmpty(primary.DeviceCallid)) ? callId : primary.DeviceCallid },
                DeviceIds = deviceIds,
                EventType = eventType,
                Cause = cause,
                Time = eventTime.ToUniversalTime(),
                CallDirection = CallDirection.Unknown,
                FreeSwitchOriginatingCallid = extraId,
                IsCallback = false
            };

            // When the matching media server has an ACD time, that time replaces the event time.
            // With no AgNode for the media ID, the event is not delivered and only a log line is
            // written.
            var agNode = mEnterpriseServer.GetNode(mediaId) as AgNode;
            if (agNode != null)
            {
                var media = agNode.GetCorrespondingMediaServer();
                if (media != null && media.ACDTime != DateTime.MinValue)
                    conv.Time = media.ACDTime.ToUniversalTime();
                agNode.OnNewRecordReceived(conv);
            }
            else
                Logger.Log(Level.mcclogger, "could not find media server {0}", mediaId);
        }

        /// <summary>
        /// The commands' named form: the originating device, with an optional alerting device and
        /// extra ID, as the two-device overload takes them.
        /// </summary>
        protected void GenerateConversationEvent(DeviceId oOriginDeviceId, EventType eEventType, EventCause eEventCause, DateTime dtTimeEvent, String sCallId, String sMcmId,
            DeviceId oAlertingDevice = null, String dummy = null)
        {
            GenerateConversationEvent(oOriginDeviceId, oAlertingDevice, eEventType, eEventCause, dtTimeEvent, sCallId, sMcmId, dummy);
        }

        /// <summary>
        /// Unlike the list form, this form stops when the primary is null. It builds the device
        /// list as the primary, then the secondary if given, and always uses the call ID for the
        /// connection.
        /// </summary>
        protected void GenerateConversationEvent(DeviceId primary, DeviceId secondary, EventType eventType, EventCause cause, DateTime eventTime, String callId, String mediaId, String extraId,
            string code = "", string[] groups = null, CallDirection callDirection = CallDirection.Unknown, string UserData = "", bool isCallback = false)
        {
            if (primary == null)
            {
                Logger.Log(Level.mcclogger, "Unable to generate ConversationEvent due to missing primary device. MessageID[{0}]", callId);
                return;
            }

            var deviceIds = new List<DeviceId>();
            deviceIds.Add(primary);
            if (secondary != null)
                deviceIds.Add(secondary);

            if (!string.IsNullOrEmpty(extraId))
            {
                extraId = extraId.Replace("Linked IDs:", "");
            }
            var conv = new ConversationEvent()
            {
                CallLinkageData = new ConversationLinkageData()
                {
                    GlobalCallId = callId,
                },
                ConnectionID = new ConnectionId { DeviceId = (primary == null) ? "" : primary.Id, CallId = callId },
                DeviceIds = deviceIds,
                EventType = eventType,
                Cause = cause,
                Time = eventTime.ToUniversalTime(),
                CallDirection = callDirection,
                FreeSwitchOriginatingCallid = extraId,
                IsCallback = isCallback
            };

            // The code goes to MKBCode for CodeSet and to DNDCode for DndCodeSet. Groups are
            // attached only for picked-up and queue-completed events.
            if (eventType == EventType.CodeSet)
                conv.MKBCode = code;
            else if (eventType == EventType.DndCodeSet)
                conv.DNDCode = code;
            else if (eventType == EventType.CallPickedUp || eventType == EventType.QueueCompleted)
                conv.Groups = groups;

            if (!UserData.IsNullOrEmpty())
                conv.UserData = UserData;

            // Delivery matches the list form: the ACD time overrides the event time when set, and
            // a missing AgNode only logs.
            var agNode = mEnterpriseServer.GetNode(mediaId) as AgNode;
            if (agNode != null)
            {
                var media = agNode.GetCorrespondingMediaServer();
                if (media != null && media.ACDTime != DateTime.MinValue)
                    conv.Time = media.ACDTime.ToUniversalTime();
                agNode.OnNewRecordReceived(conv);
            }
            else
                Logger.Log(Level.mcclogger, "could not find media server {0}", mediaId);
        }
    }
}

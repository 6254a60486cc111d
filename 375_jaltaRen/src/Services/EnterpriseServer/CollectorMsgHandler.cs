/*
 * Turns text messages from one collector connection into typed message objects and acts on each
 * one against the enterprise server's nodes, queues and engines. Deserialize reads the message
 * type and builds the matching message subclass. Handle switches on the same type and passes the
 * message, cast with 'as', to one handler. Most handlers first call VerifyCollector, so a message
 * takes effect only when the collector registered for its node is this handler's own connection
 * and that connection's socket is connected. Records from platform gateway nodes become
 * conversation events for the AGN connection, while records from other nodes go to the node
 * itself.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Net.Sockets;
using jaltaRen.RTStream;
using global::Elderix.PlatformGateway.Messaging;
using System;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Each instance serves exactly one collector connection, and every handler reads or changes
    /// state through the two fields below.
    /// </summary>
    public class CollectorMsgHandler
    {
        #region Fields

        /// <summary>
        /// The connection this handler serves: per-node login state is kept on it, and every login
        /// or logout reply is sent through it.
        /// </summary>
        protected CollectorClient m_client;
        /// <summary>
        /// Gives access to nodes, the collector server registry, the BAL state machine, the queue
        /// control engine and the realtime server.
        /// </summary>
        private EnterpriseServer mEnterpriseServer;

        #endregion

        #region Constructors

        public CollectorMsgHandler(CollectorClient client, EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;
            m_client = client;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns null for an unknown type (logged) or when parsing throws (the exception is
        /// logged, not rethrown), so callers must check for null before calling Handle. Login,
        /// Logout and WatchDog share the base class because they carry no extra fields.
        /// </summary>
        public CollectorClientMsg Deserialize(string strMsg)
        {
            CollectorClientMsg msg = null;
            
            try
            {
                // The type is read from the raw string first, and then the chosen subclass parses
                // the same whole string.
                switch (CollectorClientMsg.GetMsgType(strMsg))
                {
                    case CollectorClientMsgType.Login:
                    case CollectorClientMsgType.Logout:
                    case CollectorClientMsgType.WatchDog:
                        msg = new CollectorClientMsg(strMsg);
                        break;
                    case CollectorClientMsgType.NewRecord:
                        msg = new CollectorRecordMsg(strMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecordsStart:
                        msg = new CollectorStartBufferSendMsg(strMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecord:
                        msg = new CollectorBufferedRecordMsg(strMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecordsEnd:
                        msg = new CollectorEndBufferSendMsg(strMsg);
                        break;
                    case CollectorClientMsgType.Alarm:
                        msg = new CollectorAlarmMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DeviceControlRC:
                        msg = new CollectorDeviceControlRCMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DeviceSnapShotQuery:
                        msg = new CollectorDeviceSnapShotMsg(strMsg);
                        break;
                    case CollectorClientMsgType.QueueControlRC:
                        msg = new CollectorQueueControlRCMsg(strMsg);
                        break;
                    case CollectorClientMsgType.MitaiIPAddress:
                        msg = new CollectorMiTAIIPAddressMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DataBlock:
                        msg = new CollectorDataBlockMsg(strMsg);
                        break;
                    case CollectorClientMsgType.ConnectionStatus:
                        msg = new CollectorConnectionStatusMsg(strMsg);
                        break;
                    case CollectorClientMsgType.DeviceFeatureStateQuery:
                        msg = new CollectorDeviceFeatureStateMsg(strMsg);
                        break;

                    default:
                        // msg stays null here, so the null return is the only signal the caller
                        // gets.
                        Logger.Log(Level.ERROR, "Invalid msg type");
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }

            return msg;

        }

        /// <summary>
        /// A null msg throws on msg.MsgType. That exception, and any thrown by a handler, is caught
        /// and logged below, so one bad message does not stop later messages from being handled. If
        /// the 'as' cast yields null because the object is not the expected subclass, the handler's
        /// first access of msg.Node throws and is logged the same way.
        /// </summary>
        public void Handle(CollectorClientMsg msg)
        {
            try
            {
                switch (msg.MsgType)
                {
                    case CollectorClientMsgType.Login:
                        HandleLogin(msg);
                        break;
                    case CollectorClientMsgType.Logout:
                        HandleLogout(msg);
                        break;
                    case CollectorClientMsgType.WatchDog:
                        HandleWatchDog(msg);
                        break;
                    case CollectorClientMsgType.NewRecord:
                        HandleNewRecord(msg as CollectorRecordMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecordsStart:
                        HandleBeginReceiveBufferedRecords(msg as CollectorStartBufferSendMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecord:
                        HandleBufferedRecord(msg as CollectorBufferedRecordMsg);
                        break;
                    case CollectorClientMsgType.BufferedRecordsEnd:
                        HandleEndReceiveBufferedRecords(msg as CollectorEndBufferSendMsg);
                        break;
                    case CollectorClientMsgType.Alarm:
                        HandleAlarm(msg as CollectorAlarmMsg);
                        break;
                    case CollectorClientMsgType.DeviceControlRC:
                        HandleDeviceControlRC(msg as CollectorDeviceControlRCMsg);
                        break;
                    case CollectorClientMsgType.DeviceSnapShotQuery:
                        HandleDeviceSnapShotQuery(msg as CollectorDeviceSnapShotMsg);
                        break;
                    case CollectorClientMsgType.DeviceFeatureStateQuery:
                        HandleDeviceFeatureStateQuery(msg as CollectorDeviceFeatureStateMsg);
                        break;
                    case CollectorClientMsgType.QueueControlRC:
                        HandleQueueControlRC(msg as CollectorQueueControlRCMsg);
                        break;
                    case CollectorClientMsgType.MitaiIPAddress:
                        HandleMitaiIPAddress(msg as CollectorMiTAIIPAddressMsg);
                        break;
                    case CollectorClientMsgType.DataBlock:
                        HandleDataBlock(msg as CollectorDataBlockMsg);
                        break;
                    case CollectorClientMsgType.ConnectionStatus:
                        HandleConnectionStatus(msg as CollectorConnectionStatusMsg);
                        break;
                    default:
                        Logger.Log(Level.ERROR, "Invalid msg type");
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        #endregion

        #region Handle methods

        /// <summary>
        /// On UP, every queue that is out of service and whose media server ID equals the node
        /// number written in decimal is put back in service. For example, node 12 gives "12", which
        /// matches a queue whose MediaServer.ID is "12". Any other status is only logged, at INFO
        /// level.
        /// </summary>
        private void HandleConnectionStatus(CollectorConnectionStatusMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            if (msg.ConnectionStatus == CollectorConnectionStatusMsg.CollectorConnectionStatus.UP)
            {
                Logger.Log(Level.PUBLIC, $"Connection is up for node {msg.Node}, bringing all queues in service");
                var fieldId = $"{msg.Node}";
                foreach (var device in mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.Queues)
                {
                    var queue = device.Value;
                    // Queues already in service are left untouched, so repeated UP messages change
                    // nothing further.
                    if(!queue.QueueNow.InService)
                    {
                        if(queue.MediaServer.ID == fieldId)
                            queue.QueueNow.InService = true;
                    }
                }
            }
            else
            {
                if (Logger.ShouldLog(Level.INFO))
                    Logger.Log(Level.INFO, $"Connection status is [{msg.ConnectionStatus}] on node [{msg.Node}]");
            }
        }

        /// <summary>
        /// Login is rejected when another connection is registered for the node, when this
        /// connection is already logged in for it, or when the node or its media is not loaded. The
        /// finally block sends a reply carrying loginValid on every path, including early returns
        /// and exceptions. An exception still propagates to Handle after the reply is sent.
        /// </summary>
        protected void HandleLogin(CollectorClientMsg msg)
        {
            var clientNode = ToString(msg.Node);
            bool loginValid = false;
            try
            {
                var existingClient = GetCollectorClientFromNode(msg.Node);
                // A repeated login on the same connection is not rejected here; it is rejected by
                // the IsLoggedIn check below.
                if (existingClient != null && existingClient != m_client)
                {
                    Logger.Log(Level.ERROR,
                        "Collector service ({0}) can not login. Another service {1} is already logged in",
                        clientNode, existingClient.ConnectionDesc);
                    return;
                }

                if (m_client.IsLoggedIn(msg.Node))
                {
                    Logger.Log(Level.ERROR, "Collector service ({0}) is already logged in", clientNode);
                    return;
                }

                // This calls the server directly rather than the overridable GetNode, so
                // overriding GetNode does not change this lookup.
                var clientNodeObject = mEnterpriseServer.GetNode(msg.Node);
                MediaObjectLinker media = GetMediaById(msg);

                if (IsValidLoginMessage(clientNodeObject, media))
                {
                    // The client type is stored before the login is recorded, and ToString(int)
                    // later shows it in log text.
                    m_client.Type = msg.ClientType;
                    m_client.SetLoggedIn(msg.Node);
                    loginValid = true;
                }
                else
                {
                    Logger.Log(Level.ERROR,
                        $"Collector service ({clientNode}) can not login; the node is not loaded. Verify that IIS, SQL and licensing service are all working");
                }
            }
            finally
            {
                m_client.SendMsg(CollectorServerMsg.CreateServerLoginMsg(msg.Node, loginValid));
            }

        }

        /// <summary>
        /// Overridable check: both the node and its media must be non-null for the login to
        /// succeed.
        /// </summary>
        protected virtual bool IsValidLoginMessage(Node node, MediaObjectLinker media)
        {
            return node != null && media != null;
        }

        /// <summary>
        /// Overridable lookup of the media object keyed by the message's node number.
        /// </summary>
        protected virtual MediaObjectLinker GetMediaById(CollectorClientMsg msg)
        {
            return mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.GetMediaByID(msg.Node);
        }

        /// <summary>
        /// Overridable node lookup used by most handlers; HandleLogin and HandleNewRecord bypass
        /// it.
        /// </summary>
        protected virtual Node GetNode(int node)
        {
            return mEnterpriseServer.GetNode(node);
        }

        /// <summary>
        /// Overridable lookup of the connection currently registered for a node; VerifyCollector
        /// and HandleLogin both depend on it.
        /// </summary>
        protected virtual CollectorClient GetCollectorClientFromNode(int node)
        {
            return mEnterpriseServer.CollectorServer.GetCollector(node);
        }

        /// <summary>
        /// The reply flag is true only when this connection was logged in for the node. Otherwise
        /// the failure is logged and a false reply is still sent.
        /// </summary>
        protected void HandleLogout(CollectorClientMsg msg)
        {
            bool logged_out = false;
            try
            {
                if (m_client.IsLoggedIn(msg.Node))
                {
                    m_client.SetLoggedOut(msg.Node);
                    logged_out = true;
                    // Returning inside try still runs the finally block, so the success reply is
                    // sent before the method exits.
                    return;
                }

                Logger.Log(Level.ERROR, "Collector service ({0}) is not logged in", ToString(msg.Node));
            }
            finally
            {
                m_client.SendMsg(CollectorServerMsg.CreateServerLogoutMsg(msg.Node, logged_out)); // always send logout because we want to unblock the client port
            }
        }

        /// <summary>
        /// Changes no state; arriving at Handle is all this message type needs.
        /// </summary>
        protected void HandleWatchDog(CollectorClientMsg msg)
        {
            // nothing special for now, just keeping the connection
        }

        /// <summary>
        /// After the collector check and the node lookup, a platform gateway record that does not
        /// start with "INFO" is parsed into a ConversationEvent for the AGN connection. INFO
        /// records and records from every other node type go to the node.
        /// </summary>
        protected void HandleNewRecord(CollectorRecordMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            Node node = mEnterpriseServer.GetNode(msg.Node);
            if (node == null) return; // ignore

            if (node.Type == NodeTypes.PLATFORMGATEWAY && !msg.Record.StartsWith("INFO"))
            {
                // Send the XML as a recordClick to global::Elderix.PlatformGateway for record construction
                var conversationEvent = ConversationEvent.MakeConversationEvent(msg.Record);
                // If parsing yields null or there is no AGN connection, the record is dropped:
                // control reaches the return below without a call to the node.
                if (conversationEvent != null && mEnterpriseServer.NodeMgr.AgnConnection != null)
                {
                    // Native multimedia Held and ConferenceHeld events may be retargeted to the
                    // other party. When the helper returns null, the unchanged event is sent
                    // instead.
                    if (conversationEvent.IsNative && conversationEvent.MediaType == MediaType.MULTIMEDIA)
                    {
                        if (conversationEvent.EventType == EventType.Held ||
                            conversationEvent.EventType == EventType.ConferenceHeld)
                        {
                            var manualEvent = GenerateManualHeldOrRetrieveConvEvent(node, conversationEvent);
                            mEnterpriseServer.NodeMgr.AgnConnection.HandleNativeEvent(manualEvent ?? conversationEvent);
                            return;
                        }
                    }

                    mEnterpriseServer.NodeMgr.AgnConnection.HandleNativeEvent(conversationEvent);
                }

                return;
            }

            node.OnNewRecordReceived(msg.StreamType, msg.Record);
        }

        /// <summary>
        /// For platform gateway nodes the stream is forced to AGN whatever the message says, which
        /// matches HandleEndReceiveBufferedRecords so both ends of a buffered batch name the same
        /// stream.
        /// </summary>
        protected void HandleBeginReceiveBufferedRecords(CollectorStartBufferSendMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            Node node = GetNode(msg.Node);
            if (node == null) return; // ignore

            if (node.Type == NodeTypes.PLATFORMGATEWAY)
            {
                node.OnBeginReceiveBufferedRecords(StreamTypes.AGN);
                return;
            }

            node.OnBeginReceiveBufferedRecords(msg.StreamType);
        }

        /// <summary>
        /// Routes records the same way as HandleNewRecord but without the Held retargeting.
        /// Platform gateway records go to the AGN connection, even though the begin and end notices
        /// for the batch go to the node.
        /// </summary>
        protected void HandleBufferedRecord(CollectorBufferedRecordMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            Node node = GetNode(msg.Node);
            if (node == null) return; // ignore

            if (node.Type == NodeTypes.PLATFORMGATEWAY && !msg.Record.StartsWith("INFO"))
            {
                // Send the XML as a recordClick to global::Elderix.PlatformGateway for record construction
                var conversationEvent = ConversationEvent.MakeConversationEvent(msg.Record);
                if (conversationEvent != null && mEnterpriseServer.NodeMgr.AgnConnection != null)
                {
                    mEnterpriseServer.NodeMgr.AgnConnection.HandleNativeEvent(conversationEvent);
                }

                return;
            }

            node.OnNewRecordReceived(msg.StreamType, msg.Record);
        }

        /// <summary>
        /// Count comes from the collector and is passed on unchanged to the node along with the
        /// stream.
        /// </summary>
        protected void HandleEndReceiveBufferedRecords(CollectorEndBufferSendMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            Node node = GetNode(msg.Node);
            if (node == null) return; // ignore

            if (node.Type == NodeTypes.PLATFORMGATEWAY)
            {
                node.OnEndReceiveBufferedRecords(StreamTypes.AGN, msg.Count);
                return;
            }

            node.OnEndReceiveBufferedRecords(msg.StreamType, msg.Count);
        }

        /// <summary>
        /// A return code for a queue control request is forwarded only after the collector check
        /// passes.
        /// </summary>
        protected void HandleQueueControlRC(CollectorQueueControlRCMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            PassMessageToQueueControlEngine(msg);
        }

        /// <summary>
        /// Only an RC of exactly -1 maps to OP_FAIL; any other value maps to OP_SUCCESS. For
        /// example, RC -1 gives OP_FAIL, while RC -2 or 5 gives OP_SUCCESS. The raw RC, the request
        /// ID and the dialable are passed along as well.
        /// </summary>
        protected virtual void PassMessageToQueueControlEngine(CollectorQueueControlRCMsg msg)
        {
            mEnterpriseServer.BALStateMachine.QueueControlEngine.NotifyMessage( // pass the message to Queue Control engine
                new QueueControlLib.OperationReturnMessage(msg.QueueControl.RequestID,
                    msg.Node,
                    msg.QueueControl.Dialable,
                    msg.RC == -1 ? QueueControlLib.OperationReturnMessage.OP_RETURN_CODE.OP_FAIL :
                        QueueControlLib.OperationReturnMessage.OP_RETURN_CODE.OP_SUCCESS,
                    msg.RC));
        }

        /// <summary>
        /// Always throws; Handle catches the exception and logs it, although Deserialize still
        /// builds this message type.
        /// </summary>
        protected void HandleMitaiIPAddress(global::jaltaRen.Interfaces.CollectorMiTAIIPAddressMsg msg)
        {
            throw new ApplicationException("SX2000WithMitai medias are no longer supported");
        }

        /// <summary>
        /// The alarm state is stored on the node first. For MiTAI or Oranda nodes, one bit then
        /// decides whether the queue control engine is told the media is offline or online. The
        /// current alarm list is written as info records.
        /// </summary>
        protected void HandleAlarm(CollectorAlarmMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            Node node = GetNode(msg.Node);
            if (node == null) return; // ignore

            node.SetAlarmFromCollector(msg.AlarmState);

            var isQueue = (node.IsMiTAI || node.IsOranda);
            if (isQueue)
            {
                // Only bit 0x02000000 is tested. For example, 0x02000001 reports offline, while
                // 0x00000001 reports online.
                if ((msg.AlarmState & 0x02000000u) != 0)
                {
                    mEnterpriseServer.BALStateMachine.QueueControlEngine.NotifyMediaOffline(msg.Node);
                }
                else
                {
                    mEnterpriseServer.BALStateMachine.QueueControlEngine.NotifyMediaOnline(msg.Node);
                }
            }

            // A null array writes "No alarms" and a single alarm writes "Alarm: x". Two or more
            // are numbered from 01 with two digits: three alarms give "Alarm 01: ", "Alarm 02: "
            // and "Alarm 03: ". An empty array reaches the loop and writes nothing.
            string[] alarms = node.Alarms.CreateAlarmArray();
            if (alarms == null)
            {
                node.FileInfoRecord("No alarms");
            }
            else if (alarms.Length == 1)
            {
                node.FileInfoRecord("Alarm: " + alarms[0]);
            }
            else
            {
                for (int i = 0; i < alarms.Length; i++)
                {
                    node.FileInfoRecord(string.Format("Alarm {0:00}: ", i + 1) + alarms[i]);
                }
            }
        }

        /// <summary>
        /// The result of a device control request goes back to the realtime client that made it,
        /// tagged as DEVICE_CONTROL.
        /// </summary>
        protected void HandleDeviceControlRC(CollectorDeviceControlRCMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            PassMessageToRealtimeServer(msg, RealtimeRCType.DEVICE_CONTROL);
        }

        /// <summary>
        /// Only acts when the node is an SmdrNode, the snapshot text is non-empty and RC is 0;
        /// otherwise the message is ignored without logging. Exceptions from recovery are logged
        /// here and never reach Handle.
        /// </summary>
        protected void HandleDeviceSnapShotQuery(CollectorDeviceSnapShotMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            try
            {
                SmdrNode node = GetNode(msg.Node) as SmdrNode;
                if (node != null && !string.IsNullOrEmpty(msg.SnapShotInfo) && msg.RC == 0)
                {
                    DeviceSnapShotData deviceSnapShotData = new DeviceSnapShotData(msg.SnapShotInfo, node.Id);
                    ElderixSnapShotRecovery elderixSnapShotRecovery = new ElderixSnapShotRecovery(deviceSnapShotData, node, mEnterpriseServer);
                    elderixSnapShotRecovery.ProcessSnapShotData();
                }
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Follows the same rules as the snapshot handler, but the feature state text is fed to
        /// feature state recovery.
        /// </summary>
        protected void HandleDeviceFeatureStateQuery(CollectorDeviceFeatureStateMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore

            try
            {
                SmdrNode node = GetNode(msg.Node) as SmdrNode;
                if (node != null && !string.IsNullOrEmpty(msg.DeviceFeatureStateInfo) && msg.RC == 0)
                {
                    DeviceFeatureStateData deviceFeatureStateData = new DeviceFeatureStateData(msg.DeviceFeatureStateInfo, node.Id);
                    ElderixFeatureStateRecovery elderixFeatureStateRecovery = new ElderixFeatureStateRecovery(deviceFeatureStateData, node, mEnterpriseServer);
                    elderixFeatureStateRecovery.ProcessFeatureStateData();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Sends an acknowledgement to the realtime client identified by the handle carried in the
        /// message, echoing its request ID and the collector's RC unchanged.
        /// </summary>
        protected virtual void PassMessageToRealtimeServer(
            CollectorDeviceControlRCMsg msg,
            RealtimeRCType eRealtimeRC)
        {
            mEnterpriseServer.RealtimeServer.SendMsg(msg.ClientHandle,
                new SrvrAckMsg(-1,
                    msg.ClientReqID,
                    eRealtimeRC,
                    msg.RC));
        }

        /// <summary>
        /// Only SmdrNode nodes take data blocks; other node types and unknown nodes are ignored
        /// without logging.
        /// </summary>
        protected void HandleDataBlock(CollectorDataBlockMsg msg)
        {
            if (!VerifyCollector(msg.Node)) return; // ignore
            SmdrNode node = GetNode(msg.Node) as SmdrNode;
            if (node == null) return; // ignore
            node.OnDataBlockReceived(msg.StreamType, msg.DataBlock, msg.Count);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// True only when a connection is registered for the node, that connection is this
        /// handler's own, and its handler, cast to SocketState, reports connected. A message from a
        /// second connection for the same node is therefore ignored.
        /// </summary>
        protected bool VerifyCollector(int node)
        {
            CollectorClient client = GetCollectorClientFromNode(node); // get the client logged in by the collector service of this node
            return client != null && client == m_client && ((SocketState)client.ClientHandler).IsConnected;
        }

        /// <summary>
        /// Builds log text from the client type, the node number and the connection description.
        /// Because it takes an int, it does not replace the parameterless ToString.
        /// </summary>
        protected string ToString(int node)
        {
            return string.Format("{0} node {1} at {2}", m_client.Type, node, m_client.ConnectionDesc);
        }

        /// <summary>
        /// to handle Platform Gateway feature to not sends a held event when the deviceId holds the call
        /// but when another internal deviceId actively joins and contributes to the existing established call
        /// </summary>
        private ConversationEvent GenerateManualHeldOrRetrieveConvEvent(Node node, ConversationEvent conversationEvt)
        {
            // Acts only on a two-party, non-conference call found by call ID. It looks for the
            // participant whose key differs from the event's device and whose DevicePkey is not
            // empty. When one is found, the event is retargeted to that device with the same call
            // ID. Null is returned otherwise, and also after a logged exception.
            ConversationEvent retConvEvent = null;

            try
            {
                StatisticMgr mgr = node.MyEnterpriseServer.BALStateMachine.DeviceMgrAccessors;
                ConvMetadata convParticipant = mgr.CallTracking.GetCallById(conversationEvt.ConnectionID.CallId);
                if (convParticipant != null && !convParticipant.IsConference && 
                    convParticipant.CallInfoParticipants != null && convParticipant.CallInfoParticipants.Count == 2)
                {
                    DeviceId otherParticipantDeviceId = null;
                    foreach (var participant in convParticipant.CallInfoParticipants)
                    {
                        // If the event's device is not among the keys, both participants can pass
                        // this test, and the one enumerated last is kept.
                        if (participant.Value.DevicePkey != Guid.Empty &&
                            participant.Key != conversationEvt.ConnectionID.DeviceId)
                            otherParticipantDeviceId = participant.Value;
                    }

                    if (otherParticipantDeviceId != null)
                    {
                        // This is the same object the caller holds, so the caller's
                        // conversationEvent is changed too, not only the returned value.
                        retConvEvent = conversationEvt;
                        var newConnId = new ConnectionId()
                        {
                            CallId = conversationEvt.ConnectionID.CallId,
                            DeviceId = otherParticipantDeviceId.Id,
                            DevicePkey = otherParticipantDeviceId.DevicePkey
                        };

                        // The original device is saved before ConnectionID is replaced, so the log
                        // line can name the device that held or retrieved the call.
                        var existingDevId = conversationEvt.ConnectionID.DeviceId;
                        retConvEvent.ConnectionID = newConnId;

                        // The {this} here uses the parameterless ToString, not the ToString(int)
                        // log helper above.
                        Logger.Log(Level.PUBLIC,
                                    $"{this} - Manually generating EventType: [{retConvEvent.EventType.ToString()}] for Device: [{otherParticipantDeviceId.Id}] - HoldInitiator/Retrieving Device: [{existingDevId}]");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return retConvEvent;
        }
        #endregion
    }
}

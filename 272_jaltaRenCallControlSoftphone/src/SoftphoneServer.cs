/*
 * Bridges softphone clients and the MiTAI engine. It keeps two concurrent maps: one from node ID
 * to MitaiCallControlNode and one from client Handle to SoftphoneClientProxy.
 * OnSoftphoneClientMessageReceived sends each client message, by its type, to a handler. The
 * handler finds the client's proxy and the target node, checks that the node is Online, and calls
 * the matching node operation. If a handler throws, a reply built with -1 and carrying the
 * request's tag goes back to the client when it has a proxy, and the error is logged. Proxies are
 * created only by add-monitor requests and are removed on disconnect, while Pulse logs status and
 * audits alarms at most once every five minutes.
 */
using jaltaRen.RTStream;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.RTStream.Softphone;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using jaltaRen.MiTAI.Interop;
using System.Configuration;

namespace jaltaRen.CallControl.Softphone
{
    /// <summary>
    /// Owns the node map and the client-proxy map and runs every client request against them. Both
    /// maps are ConcurrentDictionary instances, so callback threads and timer threads can read and
    /// change them without taking a lock of their own.
    /// </summary>
    public class SoftphoneServer
    {
        #region Private data

        #region Constructor members
        /// <summary>
        /// Maps a node ID to its call-control node. Entries are added only by
        /// AddMiTAINodeAndConnectToICP when the ID is not already present, and removed only by
        /// RemoveMitaiNode, which also closes the node.
        /// </summary>
        private ConcurrentDictionary<int, MitaiCallControlNode> mCallControlNodeMap;
        /// <summary>
        /// Maps an IMitaiRTClient.Handle to that client's proxy. An entry is added the first time
        /// the client asks to add a monitor and is removed and disposed when the client
        /// disconnects; every other request type needs an entry to exist.
        /// </summary>
        private ConcurrentDictionary<long, SoftphoneClientProxy> mRtClientToProxyMap;

        /// <summary>
        /// Static engine setup that is shared by all server instances. The adaptor is assigned
        /// before MiTAIEngine.Init, and the command rate and SSL flag are read from app settings
        /// through the two properties below each time this runs.
        /// </summary>
        public static void InitializeMiTAI() {
            MitaiAdaptor.ActiveAdaptor = new JaltaRenMitaiAdaptor();
            // The command rate passed here is never below 10, because of the floor applied in
            // MiTAICommandRate.
            MiTAIEngine.Init(5, 20, MiTAICommandRate, SSLSecurityEnabled);
            MiTAIEngine.HostServiceIdentifier = "MiTAI Proxy Server";
        }

        /// <summary>
        /// Forwards add and remove straight to the static MiTAIEngine event. A handler registered
        /// through any SoftphoneServer instance is therefore registered engine-wide, and it must be
        /// removed through the same event to stop receiving calls.
        /// </summary>
        public event MitaiHotRestartTriggeredEvent HotRestartTriggered
        {
            add
            {
                MiTAIEngine.HotRestartTriggered += value;
            }
            remove
            {
                MiTAIEngine.HotRestartTriggered -= value;
            }
        }

        private static double MiTAICommandRate
        {
            get
            {
                double MiTAICommandRate = 10;
                try
                {
                    MiTAICommandRate = Convert.ToDouble(ConfigurationManager.AppSettings["MiTAICommandRate"]);
                }
                catch
                {
                    // Parse failures are swallowed without logging, so a bad setting shows up only
                    // as the rate of 10.
                    MiTAICommandRate = 10;
                }
                finally
                {
                    // If command rate avaialble is below 10 then MiTAI engine should override it and set its internal timer speed to be at 10 
                    if (MiTAICommandRate < 10)
                    {
                        // The floor is applied in finally, so it covers both the parsed value and
                        // the fallback from the catch block; for example "0.5" becomes 10.
                        MiTAICommandRate = 10;
                    }
                }
                return MiTAICommandRate;
            }
        }

        /// <summary>
        /// Reads the "SSLSecurityEnabled" app setting. Convert.ToBoolean returns false for a null
        /// string, so a missing key disables SSL. Only text that is neither "true" nor "false"
        /// (compared without case) throws, and in that case the error is logged and the default
        /// true is kept.
        /// </summary>
        private static bool SSLSecurityEnabled
        {
            get
            {
                bool sslEnabled = true;
                try
                {
                    sslEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["SSLSecurityEnabled"]);
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                }
                return sslEnabled;
            }
        }
        #endregion // Constructor members
        #endregion // Private data

        /// <summary>
        /// SoftphoneServer Ctor
        /// </summary>

        public SoftphoneServer()
        {
            // Both maps start empty. Nodes are added later with AddMitaiNode, and client proxies
            // appear as clients add monitors.
            mCallControlNodeMap = new ConcurrentDictionary<int, MitaiCallControlNode>();
            mRtClientToProxyMap = new ConcurrentDictionary<long, SoftphoneClientProxy>();
        }

        /// <summary>
        /// Create a MiTAICallControlNode and connect to it
        /// </summary>
        public void AddMitaiNode(int nodeID, string ipAddress, string localIPAddress, string nodeName)
        {
            // Convenience overload that passes empty strings as the user name and password.
            AddMitaiNode(nodeID, ipAddress, localIPAddress, nodeName, string.Empty, string.Empty);
        }

        /// <summary>
        /// Adds a node and starts connecting it. Any exception is logged and not rethrown, so the
        /// caller cannot tell whether the node was added. A node ID that is already in the map is
        /// ignored without a log entry.
        /// </summary>
        public void AddMitaiNode(int nodeID, string ipAddress, string localIPAddress, string nodeName, string userName, string password)
        {
            try
            {
                AddMiTAINodeAndConnectToICP(nodeID, ipAddress, localIPAddress, nodeName, userName, password);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        /// <summary>
        /// Remove a MiTAI node.
        /// </summary>
        public void RemoveMitaiNode(int nodeID)
        {
            try
            {
                MitaiCallControlNode oCollDel;
                // The node is taken out of the map before Close is called, so lookups made during
                // the close no longer find it. An unknown ID does nothing.
                if (mCallControlNodeMap.TryRemove(nodeID, out oCollDel))
                {
                    // Exceptions from Close are logged by the catch below; the node stays removed
                    // from the map either way.
                    oCollDel.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Entry point for every client message. Each known type runs its handler inside an inner
        /// try; on failure it sends the client a type-specific reply built with -1 and echoing the
        /// request tag, then rethrows so the outer catch logs it. Exceptions do not reach the
        /// caller from inside the try block.
        /// </summary>
        public void OnSoftphoneClientMessageReceived(IMitaiRTClient client, ClientMessage message)
        {
            string methodName = "SoftphoneServer - OnSoftphoneClientMessageReceived";

            try
            {
                // The switch uses the message's SoftphoneMessageType and then casts to the
                // matching class. If the tag and the class disagree, the resulting
                // InvalidCastException is handled like a handler failure and gets the same error
                // reply.
                switch (message.SoftphoneMessageType)
                {
                    case ClientMessageType.PhoneMonitorMessage:
                        try
                        {
                            // An add request can fail after HandleAddMonitorMessage has already
                            // created and stored the proxy, so a first-time client can still
                            // receive the error reply below.
                            HandlePhoneMonitorMessage(client, (ClientPhoneMonitorMessage)message);
                        }
                        catch
                        {
                            // When the client has no proxy (it has never added a monitor, or it
                            // has disconnected), no reply can be sent; the failure is only logged.
                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                // The same empty-lines -1 acknowledgement is used for both phone
                                // and queue monitor failures.
                                ServerMonitorAckMessage monitorAckMessage = new ServerMonitorAckMessage((short)-1);
                                // An empty array rather than null, so the serializer and the
                                // client always get a Lines value.
                                monitorAckMessage.Lines = new KeyValuePair<string, int>[0];
                                // The tag is cast to short to match the reply field; if MessageTag
                                // holds a wider value, only the low 16 bits survive, for example
                                // 70000 becomes 4464.
                                monitorAckMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(monitorAckMessage), true);
                            }
                            // A bare throw keeps the original stack trace for the outer log entry.
                            throw;
                        }
                        break;
                    case ClientMessageType.QueueMonitorMessage:
                        try
                        {
                            HandleQueueMonitorMessage(client, (ClientQueueMonitorMessage)message);
                        }
                        catch
                        {
                            // Uses "as" instead of a cast because the failure being handled may
                            // itself be a failed cast; the log call below substitutes empty
                            // strings when the result is null.
                            ClientQueueMonitorMessage message1 = message as ClientQueueMonitorMessage;
                            // Queue monitor failures are logged here with the DN and node, and
                            // again by the outer catch with the full exception, so each one
                            // produces two error entries.
                            Logger.Log(Level.Error, "Error processing ClientQueueMonitorMessage message - MessageType:[{0}] Tag:[{1}] Client:[{2}] DN:[{3}] Node:[{4}]", message.SoftphoneMessageType, message.MessageTag, client.ConnectionDesc, message1 != null ? message1.DN : "", message1 != null ? message1.NodeID.ToString() : "");

                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                ServerMonitorAckMessage monitorAckMessage = new ServerMonitorAckMessage((short)-1);
                                monitorAckMessage.Lines = new KeyValuePair<string, int>[0];
                                monitorAckMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(monitorAckMessage), true);
                            }
                            throw;
                        }
                        break;
                    // Extension-info query; a failure replies with an extension feature-state
                    // message built with -1.
                    case ClientMessageType.GetExtensionInfoMessage:
                        try
                        {
                            HandleGetExtensionInfoMessage(client, (ClientGetExtensionInfoMessage)message);
                        }
                        catch
                        {
                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                // The error reply carries only the -1 and the client's tag; no
                                // feature data is filled in.
                                ServerExtensionFeatureStateMessage stateMessage = new ServerExtensionFeatureStateMessage((short)-1);
                                stateMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(stateMessage), true);
                            }
                            throw;
                        }
                        break;
                    // Queue-info query; a failure replies with a queue feature-state message built
                    // with -1.
                    case ClientMessageType.GetQueueInfoMessage:
                        try
                        {
                            HandleGetQueueInfoMessage(client, (ClientGetQueueInfoMessage)message);
                        }
                        catch
                        {
                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                ServerQueueFeatureStateMessage stateMessage = new ServerQueueFeatureStateMessage((short)-1);
                                stateMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(stateMessage), true);
                            }
                            throw;
                        }
                        break;
                    // Device snapshot query; a failure replies with a snapshot message built with
                    // -1.
                    case ClientMessageType.GetSnapShotInfoDevieMessage:
                        try
                        {
                            HandleGetSnapShotInfoDeviceMessage(client, (ClientGetSnapShotInfoDeviceMessage)message);
                        }
                        catch
                        {
                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                ServerSnapShotInfoDeviceMessage stateMessage = new ServerSnapShotInfoDeviceMessage((short)-1);
                                stateMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(stateMessage), true);
                            }
                            throw;
                        }
                        break;
                    // Call-control actions; a failure replies with a device-control
                    // acknowledgement built with -1.
                    case ClientMessageType.DeviceControlMessage:
                        try
                        {
                            HandleSoftphoneDeviceControlMessage(client, (ClientDeviceControlMessage)message);
                        }
                        catch
                        {
                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                ServerDeviceControlAck deviceControlAckMessage = new ServerDeviceControlAck((short)-1);
                                deviceControlAckMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(deviceControlAckMessage), true);
                            }
                            throw;
                        }
                        break;
                    // Forwarding change; a failure replies with a forward feature-state message
                    // built with -1.
                    case ClientMessageType.SetForwardFeatureMessage:
                        try
                        {
                            HandleSoftphoneSetForwardFeatureMessage(client, (ClientSetForwardInfoMessage)message);
                        }
                        catch
                        {
                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                ServerForwardFeatureStateMessage stateMessage = new ServerForwardFeatureStateMessage((short)-1);
                                stateMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(stateMessage), true);
                            }
                            throw;
                        }
                        break;
                    // Forwarding query; its error reply uses the same forward feature-state
                    // message type as a failed forwarding change, held through the
                    // ServerAckMessage base type.
                    case ClientMessageType.GetForwardFeatureInfo:
                        try
                        {
                            HandleSoftphoneGetForwardFeatureInfoMessage(client, (ClientGetForwardFeatureInfoMessage)message);
                        }
                        catch
                        {
                            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
                            if (clientProxy != null)
                            {
                                ServerAckMessage ackMessage = new ServerForwardFeatureStateMessage((short)-1);
                                ackMessage.ClientMessageTag = (short)message.MessageTag;
                                clientProxy.SendMessage(SoftphoneServerMessageSerializer.Serialize(ackMessage), true);
                            }
                            throw;
                        }
                        break;
                    // Unknown message types fall outside every inner try, so the client receives
                    // no reply; the exception is only logged by the outer catch.
                    default:
                        throw new NotImplementedException(string.Format("Unable to handle client message of type: MessageType:[{0}] Client:[{1}]", message.SoftphoneMessageType, client.ConnectionDesc));
                }
            }
            catch (Exception e)
            {
                // Includes the exception's ToString, so the log entry carries the stack trace as
                // well as the message type, tag and client.
                string errorMessage = string.Format("Error processing client message - MessageType:[{0}] Tag:[{1}] Client:[{2}]\r\n{3}", message.SoftphoneMessageType, message.MessageTag, client.ConnectionDesc, e);
                Logger.Log(Level.Error, methodName + " " + errorMessage);
            }
        }

        /// <summary>
        /// Removes and disposes the client's proxy. A client that never added a monitor has no
        /// proxy, so its disconnect is ignored without logging.
        /// </summary>
        public void OnSoftphoneClientDisconnected(IMitaiRTClient client)
        {
            string methodName = "SoftphoneServer - OnSoftphoneClientDisconnected";

            try
            {
                SoftphoneClientProxy removedClientProxy;
                // TryRemove runs before Dispose, so a message arriving from the same Handle
                // afterwards finds no proxy; it fails with no reply, or, if it is an add-monitor
                // request, creates a new proxy.
                if (mRtClientToProxyMap.TryRemove(client.Handle, out removedClientProxy))
                {
                    removedClientProxy.Dispose();
                    Logger.Log(Level.Info, methodName + "Softphone client disconnected - Client:[{0}]", client.ConnectionDesc);
                }
            }
            catch (Exception e)
            {
                string errorMessage = string.Format("Error disconnecting Softphone Client - Client:[{0}]\r\n{1}", client.ConnectionDesc, e);
                Logger.Log(Level.Error, methodName + " " + errorMessage);
            }
        }

        /// <summary>
        /// Applies the "Debug_MitaiCommandDelay" setting to every node. The setting is read again
        /// on every call and falls back to 0 when it is missing or not an integer; for example
        /// "250" sends 250 to each node.
        /// </summary>
        public void IntroduceMitaiCommandDelay()
        {
            int mitaiCommandDelayMs = GetIntFromConfig("Debug_MitaiCommandDelay", 0);

            try
            {
                foreach (MitaiCallControlNode callControlNode in mCallControlNodeMap.Values)
                {
                    // Only ApplicationException is caught. When a node throws one, the nodes after
                    // it in the loop are not updated; other exception types reach the caller.
                    callControlNode.IntroduceMitaiCommandDelay(mitaiCommandDelayMs);
                }
            }
            catch (ApplicationException applicationException)
            {
                Logger.Log(Level.Error, "Unable to introduce delay: " + applicationException.Message);
            }
        }

        /// <summary>
        /// Time of the last status log. It starts at DateTime.MinValue, so the first Pulse call
        /// always logs.
        /// </summary>
        private DateTime m_lastPulseTime;
        /// <summary>
        /// Time of the last alarm audit. Like the pulse time it starts at DateTime.MinValue, so the
        /// first Pulse call always audits.
        /// </summary>
        private DateTime m_lastAlarmAuditTime;

        /// <summary>
        /// Meant to be called repeatedly; each block runs at most once every five minutes, measured
        /// with local DateTime.Now. For example, calls at 0, 3 and 5 minutes after the first pulse
        /// log status at 0 and 5 only.
        /// </summary>
        public void Pulse()
        {
            string methodName = "SoftphoneServer - Pulse";

            try
            {
                // The timestamp is updated only after LogStatus returns. If it throws, the next
                // call tries again, and the alarm audit in this call is skipped because control
                // goes straight to the catch.
                if ((DateTime.Now - m_lastPulseTime) >= TimeSpan.FromMinutes(5))
                {
                    LogStatus();
                    m_lastPulseTime = DateTime.Now;
                }

                if ((DateTime.Now - m_lastAlarmAuditTime) >= TimeSpan.FromMinutes(5))
                {
                    // If one node's AuditAlarms throws, the remaining nodes are skipped and
                    // m_lastAlarmAuditTime keeps its old value, so every node is audited again on
                    // the next Pulse.
                    foreach (MitaiCallControlNode callControlNode in mCallControlNodeMap.Values)
                    {
                        callControlNode.AuditAlarms();
                    }
                    m_lastAlarmAuditTime = DateTime.Now;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, methodName + e.ToString());
            }
        }

        /// <summary>
        /// Asks each node to audit its timed-out monitors. There is no try/catch here, so the first
        /// exception stops the loop and reaches the caller.
        /// </summary>
        public void AuditTimedOutMonitors()
        {
            foreach (MitaiCallControlNode callControlNode in mCallControlNodeMap.Values)
            {
                callControlNode.AuditTimedOutMonitors();
            }
        }

        /// <summary>
        /// Splits a phone monitor request into add or remove. Add failures go up to the dispatcher,
        /// which sends the -1 acknowledgement. Remove failures are caught here and logged as a
        /// warning, so the client gets no error reply for them.
        /// </summary>
        private void HandlePhoneMonitorMessage(IMitaiRTClient client, ClientPhoneMonitorMessage softphoneMonitorMessage)
        {
            string methodName = "SoftphoneServer - HandlePhoneMonitorMessage";
            Logger.Log(Level.Debug, methodName + "Phone Monitor Message Received - MessageTag:[{0}] MessageType:[{1}] Action:[{2}] NodeID:[{3}] DN:[{4}]",
                       softphoneMonitorMessage.MessageTag, softphoneMonitorMessage.SoftphoneMessageType, softphoneMonitorMessage.AddMonitor ? "Add" : "Remove", softphoneMonitorMessage.NodeID, softphoneMonitorMessage.DN);

            if (softphoneMonitorMessage.AddMonitor)
            {
                // The message type is passed through so the node can tell a phone monitor from a
                // queue monitor; the tag is cast to short here as well.
                HandleAddMonitorMessage(client, softphoneMonitorMessage.NodeID, softphoneMonitorMessage.PbxIp, softphoneMonitorMessage.DN, (short)softphoneMonitorMessage.MessageTag, ClientMessageType.PhoneMonitorMessage);
            }
            else
            {
                try
                {
                    // ForceMonitorCmdExecution is passed to the node without change.
                    HandleRemoveMonitorMessage(client, softphoneMonitorMessage.NodeID, softphoneMonitorMessage.DN, softphoneMonitorMessage.ForceMonitorCmdExecution);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Warning, methodName + " RemovePhoneMonitor failed - NodeID:[{0}]\r\n{1}", softphoneMonitorMessage.NodeID, e.ToString());
                }
            }
        }

        /// <summary>
        /// Same add/remove split as the phone handler, but the add is tagged as a queue monitor.
        /// </summary>
        private void HandleQueueMonitorMessage(IMitaiRTClient client, ClientQueueMonitorMessage softphoneMonitorMessage)
        {
            string methodName = "SoftphoneServer - HandleQueueMonitorMessage";
            Logger.Log(Level.Debug, methodName + "Queue Monitor Message Received - MessageTag:[{0}] MessageType:[{1}] Action:[{2}] NodeID:[{3}] DN:[{4}]",
                       softphoneMonitorMessage.MessageTag, softphoneMonitorMessage.SoftphoneMessageType, softphoneMonitorMessage.AddMonitor ? "Add" : "Remove", softphoneMonitorMessage.NodeID, softphoneMonitorMessage.DN);

            if (softphoneMonitorMessage.AddMonitor)
            {
                HandleAddMonitorMessage(client, softphoneMonitorMessage.NodeID, softphoneMonitorMessage.PbxIp, softphoneMonitorMessage.DN, (short)softphoneMonitorMessage.MessageTag, ClientMessageType.QueueMonitorMessage);
            }
            else
            {
                try
                {
                    HandleRemoveMonitorMessage(client, softphoneMonitorMessage.NodeID, softphoneMonitorMessage.DN, softphoneMonitorMessage.ForceMonitorCmdExecution);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Warning, methodName + "RemoveQueueMonitor failed - NodeID:[{0}]\r\n{1}", softphoneMonitorMessage.NodeID, e.ToString());
                }
            }
        }

        /// <summary>
        /// Creates the client's proxy on first use, picks the node and adds the monitor. This is
        /// the only place a proxy is created, so adding a monitor first is what makes every other
        /// request type usable for a client.
        /// </summary>
        private void HandleAddMonitorMessage(IMitaiRTClient client, int NodeID, string mediaIP, string DN, short MessageTag, ClientMessageType SoftphoneMessageType)
        {
            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy == null)
            {
                try
                {
                    clientProxy = new SoftphoneClientProxy(client);
                    // The proxy is keyed by client.Handle, the same key that GetSoftphoneProxy and
                    // OnSoftphoneClientDisconnected use.
                    mRtClientToProxyMap.TryAdd(client.Handle, clientProxy);
                }
                catch (Exception e)
                {
                    Logger.Log(e);
                }
            }

            // A non-empty media IP replaces the NodeID from the message with the ID of the node
            // whose MitaiIPAddress equals it. If no node matches, NodeID becomes 0, and
            // VerifyCallControlNode then rejects the request unless node 0 exists and is Online.
            if (mediaIP != string.Empty)
            {
                NodeID = GetCallControlNode(mediaIP);
            }

            MitaiCallControlNode callControlNode = GetCallControlNode(NodeID);
            // Throws when the node is missing or not Online. The dispatcher turns that into the -1
            // monitor acknowledgement.
            VerifyCallControlNode(callControlNode);

            callControlNode.AddMonitor(clientProxy, DN, MessageTag, SoftphoneMessageType);
        }
        
        /// <summary>
        /// Removes a monitor for this client. When the client has no proxy, the method logs and
        /// returns without throwing, so the dispatcher sends no error reply.
        /// </summary>
        private void HandleRemoveMonitorMessage(IMitaiRTClient client, int NodeID, string DN, bool ForceRemoveMonitor)
        {
            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy == null)
            {
                // Clent is not yet added. 
		        string errorMessage = "Removal was called from an RTClient that does not have a corresponding SoftphoneClientProxy";
                Logger.Log(Level.Error, "SofphoneServer - HandleRemoveMonitorMessage " + errorMessage);
                return;
            }

            MitaiCallControlNode callControlNode = GetCallControlNode(NodeID);
            // A missing or offline node throws here. The caller catches that and logs it as a
            // warning.
            VerifyCallControlNode(callControlNode);

            callControlNode.RemoveMonitor(clientProxy, DN, ForceRemoveMonitor);
        }

        /// <summary>
        /// Like the other query handlers, this needs an existing proxy. Without one it throws, but
        /// the dispatcher's error reply also needs the proxy, so the client gets nothing back and
        /// the failure is only logged.
        /// </summary>
        private void HandleSoftphoneGetForwardFeatureInfoMessage(IMitaiRTClient client, ClientGetForwardFeatureInfoMessage clientGetForwardFeatureInfoMessage)
        {
            string methodName = "SoftphoneServer - HandleSoftphoneGetForwardFeatureInfoMessage";
            Logger.Log(Level.Debug, methodName + "Message Received - MessageTag:[{0}] MessageType:[{1}] NodeID:[{2}] Line:[{3}]",
                       clientGetForwardFeatureInfoMessage.MessageTag, clientGetForwardFeatureInfoMessage.SoftphoneMessageType, clientGetForwardFeatureInfoMessage.NodeID, clientGetForwardFeatureInfoMessage.Line);

            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy != null)
            {
                MitaiCallControlNode callControlNode = GetCallControlNode(clientGetForwardFeatureInfoMessage.NodeID);
                VerifyCallControlNode(callControlNode);

                // The node uses the proxy and the request's tag to answer the client.
                callControlNode.QueryForwardingInfo(clientProxy, clientGetForwardFeatureInfoMessage.Line, clientGetForwardFeatureInfoMessage.MessageTag);
                return;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Could not find corresponding SoftphoneClientProxy for RTClientProxy - Client:[{0}]", client.ConnectionDesc));
            }
        }

        /// <summary>
        /// Forwards an extension-feature query for the given line to its node, with the same proxy
        /// and node checks as the other query handlers.
        /// </summary>
        private void HandleGetExtensionInfoMessage(IMitaiRTClient client, ClientGetExtensionInfoMessage clientGetExtensionInfoMessage)
        {
            string methodName = "SoftphoneServer - HandleGetExtensionInfoMessage";
            Logger.Log(Level.Debug, methodName + "Message Received - MessageTag:[{0}] MessageType:[{1}] NodeID:[{2}] Line:[{3}]",
                       clientGetExtensionInfoMessage.MessageTag, clientGetExtensionInfoMessage.SoftphoneMessageType, clientGetExtensionInfoMessage.NodeID, clientGetExtensionInfoMessage.Line);

            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy != null)
            {
                MitaiCallControlNode callControlNode = GetCallControlNode(clientGetExtensionInfoMessage.NodeID);
                VerifyCallControlNode(callControlNode);

                callControlNode.QueryExtensionFeatures(clientProxy, clientGetExtensionInfoMessage.Line, clientGetExtensionInfoMessage.MessageTag);
                return;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Could not find corresponding SoftphoneClientProxy for RTClientProxy - Client:[{0}]", client.ConnectionDesc));
            }
        }

        /// <summary>
        /// Forwards a device snapshot query for the given line to its node, with the same proxy and
        /// node checks.
        /// </summary>
        private void HandleGetSnapShotInfoDeviceMessage(IMitaiRTClient client, ClientGetSnapShotInfoDeviceMessage clientGetSnapShotDeviceInfoMessage)
        {
            string methodName = "SoftphoneServer - HandleGetSnapShotInfoDeviceMessage";
            Logger.Log(Level.Debug, methodName + "Message Received - MessageTag:[{0}] MessageType:[{1}] NodeID:[{2}] Line:[{3}]",
                       clientGetSnapShotDeviceInfoMessage.MessageTag, clientGetSnapShotDeviceInfoMessage.SoftphoneMessageType, clientGetSnapShotDeviceInfoMessage.NodeID, clientGetSnapShotDeviceInfoMessage.Line);

            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy != null)
            {
                MitaiCallControlNode callControlNode = GetCallControlNode(clientGetSnapShotDeviceInfoMessage.NodeID);
                VerifyCallControlNode(callControlNode);

                callControlNode.SnapShotInfoDevice(clientProxy, clientGetSnapShotDeviceInfoMessage.Line, clientGetSnapShotDeviceInfoMessage.MessageTag);
                return;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Could not find corresponding SoftphoneClientProxy for RTClientProxy - Client:[{0}]", client.ConnectionDesc));
            }
        }

        /// <summary>
        /// Forwards a queue-feature query for the given queue DN to its node, with the same proxy
        /// and node checks.
        /// </summary>
        private void HandleGetQueueInfoMessage(IMitaiRTClient client, ClientGetQueueInfoMessage clientGetQueueInfoMessage)
        {
            string methodName = "SoftphoneServer - HandleGetQueueInfoMessage";
            Logger.Log(Level.Debug, methodName + "Message Received - MessageTag:[{0}] MessageType:[{1}] NodeID:[{2}] Line:[{3}]",
                       clientGetQueueInfoMessage.MessageTag, clientGetQueueInfoMessage.SoftphoneMessageType, clientGetQueueInfoMessage.NodeID, clientGetQueueInfoMessage.QueueDN);

            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy != null)
            {
                MitaiCallControlNode callControlNode = GetCallControlNode(clientGetQueueInfoMessage.NodeID);
                VerifyCallControlNode(callControlNode);

                callControlNode.QueryQueueFeatures(clientProxy, clientGetQueueInfoMessage.QueueDN, clientGetQueueInfoMessage.MessageTag);
                return;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Could not find corresponding SoftphoneClientProxy for RTClientProxy - Client:[{0}]", client.ConnectionDesc));
            }
        }

        /// <summary>
        /// Maps each ControlMessageType to one node method. The message fields are reused by
        /// action: DestinationDN holds the agent or hot-desk ID for the login actions, Code holds
        /// an account or key code, and ToggleFlag chooses on or off.
        /// </summary>
        private void HandleSoftphoneDeviceControlMessage(IMitaiRTClient client, ClientDeviceControlMessage softphoneClientControlMsg)
        {
            string methodName = "SoftphoneServer - HandleSoftphoneDeviceControlMessage";
            Logger.Log(Level.Debug, methodName + "Message Received - MessageTag:[{0}] MessageType:[{1}] DeviceControlType:[{2}] NodeID:[{3}] SourceDN:[{4}-{5}] DestDN:[{6}] CallerIdDisplay:[{7}] CallerNameDisplay:[{8}]",
                softphoneClientControlMsg.MessageTag, softphoneClientControlMsg.SoftphoneMessageType, softphoneClientControlMsg.ControlMessageType, softphoneClientControlMsg.NodeID,
                softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.CallerIdDisplay, softphoneClientControlMsg.CallerNameDisplay);

            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy != null)
            {
                MitaiCallControlNode callControlNode = GetCallControlNode(softphoneClientControlMsg.NodeID);
                VerifyCallControlNode(callControlNode);
                // Types that no case handles fall to the empty default, so nothing is called,
                // nothing is thrown and the client receives no reply from this server.
                switch (softphoneClientControlMsg.ControlMessageType)
                {
                    case ControlMessageType.AlternateCall:
                        callControlNode.AlternateCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.AnswerCall:
                        callControlNode.AnswerCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.CamponCall:
                        callControlNode.CamponCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.CancelConsCall:
                        callControlNode.CancelConsCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.CancelWorkTimer:
                        callControlNode.CancelWorkTimer(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.ClearCall:
                        callControlNode.ClearCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.ConferenceCall:
                        callControlNode.ConferenceCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.ConsultationCall:
                        callControlNode.ConsultationCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag, softphoneClientControlMsg.CallerIdDisplay, softphoneClientControlMsg.CallerNameDisplay);
                        break;
                    case ControlMessageType.HoldCall:
                        callControlNode.HoldCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.IntrudeCall:
                        callControlNode.IntrudeCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.ListenInCall:
                        callControlNode.ListenInCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.CoachCall:
                        callControlNode.CoachCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CoachMode,
                                                  softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.CoachAll:
                        callControlNode.CoachAll(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CoachMode,
                                                  softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.MakeCall:
                        callControlNode.MakeCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.Code, softphoneClientControlMsg.MessageTag, softphoneClientControlMsg.CallerIdDisplay, softphoneClientControlMsg.CallerNameDisplay);
                        break;
                    case ControlMessageType.NewCall:
                        callControlNode.NewCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.PickupCall:
                        callControlNode.PickupCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.RedirectCall:
                        callControlNode.RedirectCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.RetreiveCall:
                        callControlNode.RetreiveCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SendCallbackMessage:
                        callControlNode.SendCallbackMessage(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SendDigits:
                        callControlNode.SendDigits(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetAccountCode:
                        callControlNode.SetAccountCode(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.Code, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetACDLoginStatus:
                        // The login actions pass DestinationDN and a PIN in place of the source
                        // line.
                        callControlNode.SetACDLoginStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag, softphoneClientControlMsg.LoginPIN);
                        break;
                    case ControlMessageType.SetHotDskUsrLoginStatus:
                        callControlNode.SetHotDskUsrLoginStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.LoginPIN, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetExternalAgentLoginStatus:
                        callControlNode.SetExternalAgentLoginStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetExternalHotDskUsrLoginStatus:
                        callControlNode.SetExternalHotDskUsrLoginStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.LoginPIN, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetAutoAnswerStatus:
                        callControlNode.SetAutoAnswerStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetCallMeBack:
                        callControlNode.SetCallMeBack(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetDNDStatus:
                        callControlNode.SetDNDStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetQueueDNDStatus:
                        callControlNode.SetQueueDNDStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SetMKBStatus:
                        callControlNode.SetMKBStatus(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.Code, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.SplitConferenceCall:
                        callControlNode.SplitConferenceCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.TradeCall:
                        callControlNode.TradeCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.TransferCall:
                        callControlNode.TransferCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    // For group joins, SourceLine carries group names separated by '|'. For
                    // example "A|B" becomes ["A","B"] and "A||B" becomes ["A","","B"]; a null or
                    // empty SourceLine passes null.
                    case ControlMessageType.AgentJoinGroups:
                        string[] groups = null;
                        if (!string.IsNullOrEmpty(softphoneClientControlMsg.SourceLine))
                            groups = softphoneClientControlMsg.SourceLine.Split('|');
                        callControlNode.AgentJoinGroups(clientProxy, softphoneClientControlMsg.SourcePrimeLine, groups, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.AgentJoinAllGroups:
                        callControlNode.AgentJoinAllGroups(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.MessageTag);
                        break;
                    // Same '|' splitting as AgentJoinGroups; an empty SourceLine passes null.
                    case ControlMessageType.AgentLeaveGroups:
                        string[] leaveGroups = null;
                        if (!string.IsNullOrEmpty(softphoneClientControlMsg.SourceLine))
                            leaveGroups = softphoneClientControlMsg.SourceLine.Split('|');
                        callControlNode.AgentLeaveGroups(clientProxy, softphoneClientControlMsg.SourcePrimeLine, leaveGroups, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.AgentLeaveAllGroups:
                        callControlNode.AgentLeaveAllGroups(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.TapCall:
                        callControlNode.TapCall(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.TapCallBackSetup:
                        // Tap call-back setup and completion share one node method; true marks
                        // setup and false marks completion.
                        callControlNode.TapCallBack(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag, true);
                        break;
                    case ControlMessageType.TapCallBackComplete:
                        callControlNode.TapCallBack(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.SourceLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.CallID, softphoneClientControlMsg.MessageTag, false);
                        break;
                    case ControlMessageType.CancelReseizeTimer:
                        callControlNode.CancelReseizeTimer(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.MessageTag);
                        break;
                    case ControlMessageType.HotDeskUserTestPin:
                        callControlNode.HotDskUsrPinTest(clientProxy, softphoneClientControlMsg.SourcePrimeLine, softphoneClientControlMsg.DestinationDN, softphoneClientControlMsg.LoginPIN, softphoneClientControlMsg.ToggleFlag, softphoneClientControlMsg.MessageTag);
                        break;
                    default:
                        break;
                }
                return;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Could not find corresponding SoftphoneClientProxy for RTClient - Client:[{0}]", client.ConnectionDesc));
            }
        }

        /// <summary>
        /// Passes all five forwarding rules (no-answer external and internal, busy external and
        /// internal, always), each as an enabled flag plus a destination, to the node in one call.
        /// </summary>
        private void HandleSoftphoneSetForwardFeatureMessage(IMitaiRTClient client, ClientSetForwardInfoMessage clientSetForwardInfoMessage)
        {
            Logger.Log(Level.Debug, "Message Received - MessageTag:[{0}] MessageType:[{1}] NodeID:[{2}] SourceDN:[{3}]",
                       clientSetForwardInfoMessage.MessageTag, clientSetForwardInfoMessage.SoftphoneMessageType, clientSetForwardInfoMessage.NodeID, clientSetForwardInfoMessage.SourceDN);

            SoftphoneClientProxy clientProxy = GetSoftphoneProxy(client);
            if (clientProxy != null)
            {
                MitaiCallControlNode callControlNode = GetCallControlNode(clientSetForwardInfoMessage.NodeID);
                VerifyCallControlNode(callControlNode);

                callControlNode.AlterForwardingInfo(clientProxy, clientSetForwardInfoMessage.SourceDN, clientSetForwardInfoMessage.NAExtEnabled, clientSetForwardInfoMessage.NAExtDestination,
                                                    clientSetForwardInfoMessage.NAIntEnabled, clientSetForwardInfoMessage.NAIntDestination, clientSetForwardInfoMessage.BusyExtEnabled, clientSetForwardInfoMessage.BusyExtDestination, clientSetForwardInfoMessage.BusyIntEnabled,
                                                    clientSetForwardInfoMessage.BusyIntDestination, clientSetForwardInfoMessage.AlwaysEnabled, clientSetForwardInfoMessage.AlwaysDestination, clientSetForwardInfoMessage.MessageTag);
                return;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Could not find corresponding SoftphoneClientProxy for RTClientProxy - Client:[{0}]", client.ConnectionDesc));
            }
        }

        /// <summary>
        /// Checks for null first so that ConnectionState is never read on a missing node. Any state
        /// other than Online is rejected, and the state is included in the message.
        /// </summary>
        private static void VerifyCallControlNode(MitaiCallControlNode callControlNode)
        {
            if (callControlNode == null)
            {
                throw new InvalidOperationException("Could not find corresponding Softphone Node for operation");
            }
            if (callControlNode.ConnectionState != CallControlConnectionState.Online)
            {
                throw new InvalidOperationException(string.Format("Softphone Node is not online - State:[{0}]", callControlNode.ConnectionState));
            }
        }

        /// <summary>
        /// Get the mitaiCallcontrol node for the nodeid, return null if it doesn't exist
        /// </summary>
        /// <returns>return MitaiCallControlNode instance</returns>
        public MitaiCallControlNode GetCallControlNode(int nodeID)
        {
            MitaiCallControlNode callControl = null;
            try
            {
                // TryGetValue leaves callControl null on a miss, so an unknown ID returns null
                // rather than throwing.
                mCallControlNodeMap.TryGetValue(nodeID, out callControl);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return callControl;
        }

        /// <summary>
        /// Overload by parameter type. It returns the ID of the node whose MitaiIPAddress equals
        /// the media IP, or 0 when there is no match or the lookup fails.
        /// </summary>
        private int GetCallControlNode(string mediaIp)
        {
            int mitaiNodeId = 0;            
            try
            {
                MitaiCallControlNode callControl = getMiTAICallControlNodeByMediaIP(mediaIp);
                if (callControl != null)
                {
                    mitaiNodeId = callControl.NodeID;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return mitaiNodeId;
        }

        /// <summary>
        /// Linear scan using exact, case-sensitive string equality. When two nodes share an
        /// address, the one returned depends on the dictionary's enumeration order, which is not
        /// defined.
        /// </summary>
        private MitaiCallControlNode getMiTAICallControlNodeByMediaIP(string mediaIp)
        {
            MitaiCallControlNode callControl = null;
            foreach (KeyValuePair<int, MitaiCallControlNode> kvp in mCallControlNodeMap)
            {
                if (kvp.Value.MitaiIPAddress == mediaIp)
                {
                    callControl = kvp.Value;
                    break;
                }
            }
            return callControl;
        }

        /// <summary>
        /// Returns null when the client has no proxy; a lookup exception, such as from a null
        /// client, is logged and also returns null.
        /// </summary>
        private SoftphoneClientProxy GetSoftphoneProxy(IMitaiRTClient client)
        {
            SoftphoneClientProxy clientProxy = null;
            try
            {
                mRtClientToProxyMap.TryGetValue(client.Handle, out clientProxy);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return clientProxy;
        }

        /// <summary>
        /// Returns the integer app setting, or defaultValue when the key is missing, empty or not
        /// an integer. Signed values parse, so "-5" gives -5. Configuration exceptions are
        /// swallowed and give the default as well.
        /// </summary>
        private static int GetIntFromConfig( string optionName, int defaultValue )
        {
            try
            {
                string optionStringValue = ConfigurationManager.AppSettings[optionName];;
                int optionValue;
                if( !string.IsNullOrEmpty( optionStringValue ) && int.TryParse( optionStringValue, out optionValue) )
                {
                    return optionValue;
                }
            }
            catch
            {
            }

            return defaultValue;
        }

        // Creation of MiTAINode, Initialize all required objects and connect to ICP. 
        private void AddMiTAINodeAndConnectToICP(int nodeID, string ipAddress, string localIPAddress, string nodeName, string userName, string password)
        {
            // The node is built before the duplicate check, so a repeated ID creates a node that
            // is dropped without ever connecting.
            MitaiCallControlNode callControlNode = new MitaiCallControlNode(nodeID, nodeName, userName, password);
            callControlNode.LocalIPAddress = localIPAddress;
            // BeginConnect runs only after TryAdd succeeds, so only a node held in the map is ever
            // connected.
            if (mCallControlNodeMap.TryAdd(nodeID, callControlNode))
            {
                callControlNode.BeginConnect(ipAddress);
                // Written right after BeginConnect returns; it records that the node was added,
                // not that the connection is up.
                Logger.Log(Level.Info, "SoftphoneServer::AddMiTAINodeAndConnectToICP - Successfully Added MiTAICallControlNode - ICP [{0}], NodeID [{1}], NodeName [{2}], NiC [{3}]", ipAddress, nodeID, nodeName, localIPAddress);
            }
        }

        private void LogStatus()
        {

            string methodName = "SoftphoneServer - LogStatus";

            MitaiCallControlNode[] callControlNodes = null;
            try
            {
                // Takes a snapshot of the nodes for the log. If the snapshot cannot be taken, the
                // status reports the nodes as unobtainable instead of failing.
                ICollection<MitaiCallControlNode> nodeSnapshot = mCallControlNodeMap.Values;
                callControlNodes = new MitaiCallControlNode[nodeSnapshot.Count];
                nodeSnapshot.CopyTo(callControlNodes, 0);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            // 500 is only the builder's starting capacity; it grows as needed.
            StringBuilder statusMessage = new StringBuilder(500);

            statusMessage.Append("Softphone Server Status:\r\n");

            statusMessage.Append("Mitai Nodes:\r\n");
            if (callControlNodes != null)
            {
                for (int index = 0; index != callControlNodes.Length; ++index)
                {
                    // Reports each node by its MitaiIPAddress and current ConnectionState.
                    statusMessage.AppendFormat("  {0} - Status:[{1}]\r\n", callControlNodes[index].MitaiIPAddress, callControlNodes[index].ConnectionState);
                }
            }
            else
            {
                statusMessage.Append("  Information could not be obtained at present");
            }

            // Counts clients that hold a proxy, meaning clients that have added a monitor and have
            // not disconnected.
            statusMessage.AppendFormat("\r\nConnected Softphone Clients:[{0}]", mRtClientToProxyMap.Count);

            Logger.Log(Level.Info, methodName + " " + statusMessage.ToString());
        }
        #region DebugTestHelp
        /// <summary>
        /// Test helper that asks a node to drop a monitor for the given DN; an unknown node ID only
        /// logs a warning.
        /// </summary>
        public void DebugDropMonitor(int nodeId, string dn)
        {
            if (mCallControlNodeMap.ContainsKey(nodeId))
                mCallControlNodeMap[nodeId].DebugDropMonitor(dn);
            else Logger.Log(Level.Warning, "Node " + nodeId.ToString() + " not found");
        }
        #endregion
    }
}

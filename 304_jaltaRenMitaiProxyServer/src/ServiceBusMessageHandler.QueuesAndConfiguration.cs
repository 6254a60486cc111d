/*
 * Loads MiTAI queue configuration from the local DSYourSite dataset, sets device monitors on
 * queues, reads app settings, and turns service-bus commands into client device control messages.
 * LoadNodesUsingLocalYourSiteDS walks the node rows and keeps voice nodes hosted on this computer.
 * For each such node whose call-control node is online and not yet marked loaded, it calls
 * LoadQueues and merges the results under keys built by MakeQueueKey. It also keeps the shared
 * areAllQueuesLoaded flag and each node's AreQueuesLoaded flag. For commands,
 * EnqueueDeviceControlMessage has GetClientDeviceControlMessage parse the pipe-separated
 * MediaSpecificInfo into a ClientDeviceControlMessage, resolving GUID keys with GetDn and
 * GetDnisByGuid.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MassTransit;
using Newtonsoft.Json;
using Polly;
using Polly.CircuitBreaker;
using jaltaRen.BAL;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Softphone;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using NodeTypes = jaltaRen.BAL.NodeTypes;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Registry;
using tblConfig_DNISRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_DNISRow;

namespace jaltaRen.MitaiProxyServer
{
    // define the structure of the class.
    public partial class ServiceBusMessageHandler : Consumes<AgentAcceptRequest>.All,
        Consumes<AgentHoldWorkItem>.All,
        Consumes<AgentRemoveHoldOnWorkItem>.All,
        Consumes<WorkItemCompleteRequest>.All,
        Consumes<WorkItemTransferred>.All,
        Consumes<WorkItemTransferredExternally>.All,
        Consumes<SetAccountCode>.All,
        Consumes<TagSilentMonitor>.Context,
        Consumes<PerformRequestHelp>.Context,
        Consumes<PerformConsultationCall>.All,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<CancelMessage>.All,
        Consumes<SwapHoldMessage>.All,
        Consumes<Dtmf>.All
    {
        /// <summary>
        /// Validates a Queue-type device monitor on each queue's dialable, using the call-control
        /// node looked up from the queue's node number. The try wraps the whole loop, so one
        /// exception stops the remaining queues from being processed; it is logged and not
        /// rethrown.
        /// </summary>
        private void SetQueueMonitors(IEnumerable<KeyValuePair<string,MitaiQueue>> newQueues)
        {
            try
            {
                foreach (var mitaiQueue in newQueues)
                {
                    MitaiCallControlNode queueMitaiNode = Controller.Instance.SoftphoneServer.GetCallControlNode(mitaiQueue.Value.Node);
                    ValidateDeviceMonitor(mitaiQueue.Value.Dialable, queueMitaiNode, jaltaRen.Lookup.DeviceTypes.Queue);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Returns only the queues loaded during this call, because nodes already marked
        /// AreQueuesLoaded are skipped. Repeated calls therefore pick up nodes that have come
        /// online since the last pass. Unlike LoadQueues, this method rethrows any exception after
        /// logging it, so callers get an exception rather than a partial dictionary.
        /// </summary>
        private Dictionary<string, MitaiQueue> LoadNodesUsingLocalYourSiteDS()
        {
            Dictionary<string, MitaiQueue> Queues = new Dictionary<string, MitaiQueue>();
            try
            {
                // Matched case-insensitively against the computer row of each node, which limits
                // loading to nodes hosted on this machine.
                string localMachineName = jaltaRen.Server.Registry.V46110ZENVAFENCommon.Instance.ComputerName;
                // These three precondition failures are caught below, logged as errors, and
                // rethrown to the caller.
                if (Controller.Instance.DSYourSite == null)
                    throw new InvalidOperationException("DSYourSite is NULL, Config DataSync must not be completed.  Mitai Proxy will not collect any data.");
                if (string.IsNullOrEmpty(localMachineName))
                {
                    throw new InvalidOperationException("Unable to read Computer Name.  Mitai Proxy will not collect any data.");
                }
                
                if (Controller.Instance.DSYourSite.tblEnterpriseConfig_Node.Count == 0)
                {
                    throw new InvalidOperationException("No nodes are configured. Mitai Proxy will not collect any data.");
                }

                int mitaiCallControlNodeCount = 0;
                // Reset at the start of each pass; any local voice node that cannot be loaded
                // clears it again.
                areAllQueuesLoaded = true;
                foreach (Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow nodeRow in Controller.Instance.DSYourSite.tblEnterpriseConfig_Node)
                    if (!nodeRow.IPAddress.Contains("0.0.0.0")) //must have a valid IP address for check below to work each iteration
                    {
                        // Historical nodes are only logged here; they never reach the queue load.
                        if (nodeRow.IsHistorical)
                        {
                            Logger.Log(this, Level.Info, "Node {0} ({1}) was not loaded; it is configured as a Historical media server.", nodeRow.NodeID, nodeRow.Name);
                        }
                        else
                        {
                            // Non-voice node types fall through silently with no log entry.
                            var nodeType = (NodeTypes) nodeRow.FKNodeType;
                            if (MediaTypeHelper.IsVoiceMedia(nodeType))
                            {
                                Logger.Log(this, Level.Info, "Node {0} ({1}) is loading with nodeType = {2}", nodeRow.NodeID, nodeRow.Name, nodeType);
                                if (!nodeRow.IsFKComputerNameNull())
                                {
                                    bool shouldLog = false;
                                    Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterprise_ComputerRow machineRow = Controller.Instance.DSYourSite.tblEnterprise_Computer.FindByPkey(nodeRow.FKComputerName);
                                    // A missing computer row or one on another machine is neither
                                    // counted nor logged, because shouldLog stays false.
                                    if (machineRow != null && machineRow.ComputerName.Equals(localMachineName, StringComparison.OrdinalIgnoreCase))
                                    {
                                        mitaiCallControlNodeCount++;
                                        // Every local node is counted before this check, so the
                                        // reported MiTAI node count can include nodes whose queues
                                        // never loaded.
                                        if (Controller.Instance.SoftphoneServer != null)
                                        {
                                            // If no call-control node exists for this NodeID,
                                            // nothing happens: no queues, no change to
                                            // areAllQueuesLoaded and no log.
                                            MitaiCallControlNode mitaiCallControlNode = Controller.Instance.SoftphoneServer.GetCallControlNode(nodeRow.NodeID);
                                            if (mitaiCallControlNode != null)
                                            {
                                                if (!mitaiCallControlNode.AreQueuesLoaded)
                                                {
                                                    // Only online nodes load their queues. An offline
                                                    // node keeps AreQueuesLoaded false, and the check
                                                    // below turns that into an incomplete pass and an
                                                    // error log.
                                                    if (mitaiCallControlNode.ConnectionState == CallControlConnectionState.Online)
                                                    {
                                                        // Keys combine node ID and dialable, so a later
                                                        // entry overwrites an earlier one only when both
                                                        // match.
                                                        foreach (var mitaiQueue in LoadQueues(nodeRow))
                                                            Queues[mitaiQueue.Key] = mitaiQueue.Value;
                                                        // Set even when LoadQueues returned nothing or
                                                        // logged an error, so later passes skip this node.
                                                        mitaiCallControlNode.AreQueuesLoaded = true;
                                                    }

                                                    if (!mitaiCallControlNode.AreQueuesLoaded)
                                                    {
                                                        areAllQueuesLoaded = false;
                                                        shouldLog = true;
                                                    }
                                                }
                                                else
                                                {
                                                    Logger.Log(this, Level.Info, "Node {0} ({1}) was already loaded and is skipped for this Pulse", nodeRow.NodeID, nodeRow.Name);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without a softphone server, the node is counted but
                                            // its queues cannot be loaded. This path logs and
                                            // marks the pass as incomplete.
                                            areAllQueuesLoaded = false;
                                            shouldLog = true;
                                        }
                                    }

                                    if (shouldLog)
                                    {
                                        // Builds a diagnostic that shows which of the three
                                        // conditions failed: softphone server present,
                                        // call-control node found, node online.
                                        string debugString = "Unable to load queues on Node: " + nodeRow.Name + "\n";
                                        debugString += "Controller.Instance.SoftphoneServer != null: " + (Controller.Instance.SoftphoneServer != null) + "\n";
                                        if (Controller.Instance.SoftphoneServer != null)
                                        {
                                            debugString += "Controller.Instance.SoftphoneServer.GetCallControlNode(nodeRow.NodeID) != null: " + (Controller.Instance.SoftphoneServer.GetCallControlNode(nodeRow.NodeID) != null) + "\n";
                                            if (Controller.Instance.SoftphoneServer.GetCallControlNode(nodeRow.NodeID) != null)
                                            {
                                                debugString += "Controller.Instance.SoftphoneServer.GetCallControlNode(nodeRow.NodeID).ConnectionState == CallControlConnectionState.Online:" + (Controller.Instance.SoftphoneServer.GetCallControlNode(nodeRow.NodeID).ConnectionState == CallControlConnectionState.Online);
                                            }
                                        }

                                        Logger.Log(this, Level.Error, debugString);
                                    }
                                }
                                else
                                {
                                    // A voice node with no computer reference aborts the whole
                                    // pass. The exception is rethrown by the outer catch, so
                                    // queues collected for earlier nodes are not returned.
                                    string logStatement = string.Format("Node {0} ({1}) has a null FKComputerName; please review system configuration", nodeRow.NodeID, nodeRow.Name);
                                    Logger.Log(this, Level.Error, logStatement);
                                    throw new InvalidOperationException(logStatement);
                                }
                            }
                        }
                    }

                // Counts local voice nodes that passed the checks, whether or not their queues
                // were loaded.
                Logger.Log(this, Level.Info, "Detected {0} MiTAI nodes", mitaiCallControlNodeCount);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error Loading Nodes using local DSYoursite: {0}", ex);
                throw;
            }

            return Queues;
        }

        public bool IsInteractive(NodeTypes node)
        {
            // True for interactive voice media types and also for MitaiVoIPMonitoring; LoadQueues
            // uses it to decide whether a node has queues to load.
            return MediaTypeHelper.IsInteractiveVoiceMedia(node) || (node == NodeTypes.MitaiVoIPMonitoring);
        }

        protected Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow[] GetQueueRows(Guid pKey)
        {
            // DataTable filter expression matching the node's primary key GUID against the FKNode
            // column.
            string queueQueryFilter = string.Format("FKNode = '{0}'", pKey);
            return (Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_QueueRow[])Controller.Instance.DSYourSite.tblConfig_Queue.Select(queueQueryFilter);
        }

        protected string MakeQueueKey(int node, string dialable)
        {
            // Builds the dictionary key, for example node 7 with dialable "5000" gives "7-5000".
            return string.Format("{0}-{1}", node, dialable);
        }

        /// <summary>
        /// Rechecks the node because LoadNodesUsingLocalYourSiteDS filters only by voice media: a
        /// voice node that is not interactive yields an empty dictionary here. Only active,
        /// real-time ACD queue rows are kept. An exception is logged and the queues gathered so far
        /// are returned; rows after the failing one are not processed.
        /// </summary>
        protected Dictionary<string, MitaiQueue> LoadQueues(Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow row)
        {
            Dictionary<string, MitaiQueue> Queues = new Dictionary<string, MitaiQueue>();
            try
            {
                if (!row.IsHistorical && IsInteractive((NodeTypes)row.FKNodeType))
                {
                    var queueRows = GetQueueRows(row.Pkey);

                    foreach (var queueRow in queueRows)
                    {
                        if (queueRow.isActive && queueRow.IsRealTime && queueRow.QueueType == (int) DeviceClass.Acd)
                        {
                            var queueKey = MakeQueueKey(row.NodeID, queueRow.Dialable);
                            var queue = new MitaiQueue(row.NodeID);
                            // The queue is stored before LoadAttributes runs, so a queue whose
                            // attribute load throws remains in the returned dictionary.
                            Queues[queueKey] = queue;

                            queue.LoadAttributes(queueRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "MiTAINode LoadQueues {0}", ex);
            }

            // Logged even after an error, giving the number of queues actually collected.
            Logger.Log(this, Level.Info, "Node {0}. Loaded a total of {1} MiTAI queues", row.NodeID, Queues.Count);

            return Queues;
        }

        /// <summary>
        /// Loads and sets configuration properties.
        /// </summary>
        private void LoadConfigurationSettings()
        {
            try
            {
                // Missing keys leave these settings null.
                IgnoreMitaiEvtOnPerformMakeCall = ConfigurationManager.AppSettings["IgnoreMitaiEvtOnPerformMakeCall"];
                IgnoreMitaiEvtOnPerformSilentMonitor = ConfigurationManager.AppSettings["IgnoreMitaiEvtOnPerformSilentMonitor"];
                IgnoreMitaiEvtOnPerformConferenceCall = ConfigurationManager.AppSettings["IgnoreMitaiEvtOnPerformConferenceCall"];
                // On a missing or unparsable value, TryParse writes 0 or TimeSpan.Zero into the
                // field, replacing any earlier value.
                int.TryParse(ConfigurationManager.AppSettings["QueueCircuitBreakerAttempts"], out QueueCircuitBreakerAttempts);
                TimeSpan.TryParse(ConfigurationManager.AppSettings["QueueCircuitBreakerOpenTimeSpan"], out QueueCircuitBreakerOpenTimeSpan);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Method to put a message coming from the bus on a queue on which the message processor operates
        /// </summary>
        /// <param name="msg">Messaging event object</param>
        /// <param name="msgType">Type of message e.g Make Call/Answer Call/Dtmf etc.</param>
        /// <returns></returns>
        private bool EnqueueDeviceControlMessage(ServiceBusMessage msg, ControlMessageType msgType)
        {
            // Returns true only when a message was built and queued. A null result, for example
            // from a non-voice conversation or a parse failure, enqueues nothing.
            var cdcm = GetClientDeviceControlMessage(msg, msgType);
            if (cdcm != null)
            {
                mInboundMessageQueue.Enqueue(cdcm);
            }

            return cdcm != null;
        }

        private ClientDeviceControlMessage GetClientDeviceControlMessage(ServiceBusMessage msg, ControlMessageType type)
        {
            // Non-voice conversations are ignored and produce no message.
            if (!msg.IsVoiceConversation())
                return null;

            Logger.Log(this, Level.Debug, "ServiceBusMessageHandler: Received Command for [{0}] [{1}] [{2}]", type, msg.MessageID, msg.MediaSpecificInfo);

            // The fields are index 1 node ID, index 2 source line, index 3 call ID, and an
            // optional index 4 JSON global call ID; index 0 is not read. For example
            // "x|12|4001|abc" gives NodeID 12, SourceLine "4001" and a CallID built from "abc".
            // The split runs before the try block below.
            var req = msg.MediaSpecificInfo.Split('|');
            var ctlMessage = new ClientDeviceControlMessage();
            // for each type we need to get the proper info from DSYourSite.
            try
            {
                if (msg is TagSilentMonitor)
                {
                    // if we get one of these messages then
                    // we need to reset the destination dialable.
                    req[2] = ((TagSilentMonitor)msg).SupervisorDialable;
                    ctlMessage.DestinationDN = ((TagSilentMonitor)msg).SupervisorDialable;
                    ctlMessage.CorrelationID = ((TagSilentMonitor)msg).CorrelationId + "";
                }
                else if (msg is PerformRequestHelp)
                {
                    // if we get one of these messages then
                    // we need to reset the destination dialable.
                    ctlMessage.DestinationDN = ((PerformRequestHelp)msg).SupervisorDialable;
                    if (!String.IsNullOrEmpty(ctlMessage.DestinationDN))
                    {
                        var pkeyGuid = Guid.Empty;
                        // there was a pkey reference instead of an dialable.
                        if (Guid.TryParse(ctlMessage.DestinationDN, out pkeyGuid))
                        {
                            ctlMessage.DestinationDN = GetDn(pkeyGuid);
                        }
                    }
                    ctlMessage.OtherDeviceNodeId = ((PerformRequestHelp)msg).SupervisorNodeId;
                    ctlMessage.CorrelationID = ((PerformRequestHelp)msg).CorrelationId + "";
                }
                else if (msg is PerformConsultationCall)
                {
                    bool isAcdDial;
                    // The ACD-dial flag returned alongside the DN is not used here.
                    ctlMessage.DestinationDN = GetAgentOrExtensionDn(((PerformConsultationCall)msg).ToDeviceID, out isAcdDial);
                }
                else if (msg is OriginateConversation)
                {
                    ctlMessage.DestinationDN = ((OriginateConversation) msg).To;
                    //There should always be a correlation ID, so we'll set the value even if the From: is not a DNIS
                    ctlMessage.CorrelationID = ((OriginateConversation)msg).CorrelationId + "";
                    var pkey = ((OriginateConversation)msg).From;
                    Logger.Log(this, Level.Info, "OriginateConversation From Value [{0}]", pkey);
                    // A From value that is not a GUID, or a GUID with no DNIS row, leaves caller
                    // ID display unset; the call still proceeds with the destination and
                    // correlation ID.
                    if (!String.IsNullOrEmpty(pkey))
                    {
                        var pkeyGuid = Guid.Empty;
                        //From: was a pkey GUID
                        if (Guid.TryParse(pkey, out pkeyGuid))
                        {
                            OutboundCLIPInfo clip = GetDnisByGuid(pkeyGuid);
                            if (clip != null)
                            {
                                Logger.Log(this, Level.Info, "OriginateConversation Found DNIS match to be used for OutboundCLIP [{0}]", pkeyGuid);
                                ctlMessage.CallerIdDisplay = clip.CallerIdDisplay;
                                ctlMessage.CallerNameDisplay = clip.CallerNameDisplay;
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning, "OriginateConversation Could not find DNIS match to be used for OutboundCLIP [{0}]", pkeyGuid);
                            }
                        }
                    }
                }
                else if (msg is AddDeviceToConference)
                {
                    //These messages may come in multiple times because they are being driven by events, and a correlation ID will help the EventProcessor parse them
                    ctlMessage.CorrelationID = ((AddDeviceToConference)msg).CorrelationId + "";
                }
                else if(msg is WorkItemCompleteRequest)
                {
                    // Complete and accept requests carry the raw MediaSpecificInfo and the agent
                    // ID for the processor.
                    ctlMessage.MediaSpecificInfo = msg.MediaSpecificInfo;
                    ctlMessage.DeviceId = ((WorkItemCompleteRequest)msg).AgentID;
                }
                else if(msg is AgentAcceptRequest)
                {
                    ctlMessage.MediaSpecificInfo = msg.MediaSpecificInfo;
                    ctlMessage.DeviceId = ((AgentAcceptRequest)msg).AgentID;
                }
                else if(msg is Dtmf)
                {
                    ctlMessage.Digits = ((Dtmf)msg).DtmfDigit;
                    ctlMessage.LastTimeDigitPressed = ((Dtmf)msg).LastTimeDigitPressed;
                }

                // These common fields are set after the type-specific branches and apply to every
                // message type. Fewer than four parts throws IndexOutOfRangeException, which the
                // outer catch turns into a null result.
                ctlMessage.ControlMessageType = type;
                ctlMessage.NodeID = int.Parse(req[1]);
                ctlMessage.SourcePrimeLine = req[2];
                ctlMessage.SourceLine = req[2];
                ctlMessage.CallID = new CallID(req[3]);

                // A malformed global call ID is logged but the message is still returned, just
                // without GlobalCallId.
                if (req.Count() > 4)
                {
                    try
                    {
                        ctlMessage.GlobalCallId = JsonConvert.DeserializeObject<MiTAIGlobalCallId>(req[4]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, ex);
                    }
                }

                // test for set account code, replace the messages with the PK of DSYourSite.
                if (type == ControlMessageType.SetAccountCode)
                {
                    var reqCode = ((SetAccountCode)msg).Code;
                    if (string.IsNullOrEmpty(reqCode))
                    {
                        Logger.Log(this, Level.Error, "ServiceBusMessageHandler: SetAccountCode message has a null or empty Code");
                        return null;
                    }

                    // Code must be a DSYourSite primary key GUID. A non-GUID string makes the Guid
                    // constructor throw, which the outer catch turns into null.
                    var code = Controller.Instance.DSYourSite.tblConfig_AccountCode.FindByPkey(new Guid(reqCode));
                    if (code == null)
                    {
                        Logger.Log(this, Level.Error, "ServiceBusMessageHandler: SetAccountCode message cannot find code '{0}' in DSYourSite", reqCode);
                        return null;
                    }
                    // When classification codes are enabled for this account code, the command is
                    // dropped and null is returned, so nothing is enqueued.
                    if (code.IsClassificationCodeEnabled) // if this is enabled then we don't send a message.
                        return null;
                    // The row's Reporting value replaces the key that arrived on the bus.
                    ctlMessage.Code = code.Reporting;
                }

            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                return null;
            }
            return ctlMessage;
        }

        /// <summary>
        /// Resolves a device key by checking agents, then queues, then extensions; the first match
        /// wins. Agents and extensions return their Reporting value, queues return their Dialable.
        /// No match or an exception gives an empty string.
        /// </summary>
        private string GetDn(Guid devicePkey)
        {
            string result = string.Empty;
            try
            {
                var agent = Controller.Instance.DSYourSite.tblConfig_Agent.FindByPkey(devicePkey);
                if (agent != null)
                {
                    result = agent.Reporting;
                }
                else
                {
                    var queue = Controller.Instance.DSYourSite.tblConfig_Queue.FindByPkey(devicePkey);
                    if (queue != null)
                    {
                        result = queue.Dialable;
                    }
                    else
                    {
                        var extension = Controller.Instance.DSYourSite.tblConfig_Extension.FindByPkey(devicePkey);
                        if (extension != null)
                        {
                            result = extension.Reporting;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return result;
        }

        /// <summary>
        /// For TransferDestination.Agent it checks agents, then extensions. Every other destination
        /// value checks only queues. The result is logged even when it is empty, and an exception
        /// also yields an empty string.
        /// </summary>
        private string GetDn(Guid devicePkey, TransferDestination transferDestination)
        {
            string result = string.Empty;
            try
            {
                if (transferDestination == TransferDestination.Agent)
                {
                    var agent = Controller.Instance.DSYourSite.tblConfig_Agent.FindByPkey(devicePkey);
                    if (agent != null)
                    {
                        result = agent.Reporting;
                    }
                    else
                    {
                        var extension = Controller.Instance.DSYourSite.tblConfig_Extension.FindByPkey(devicePkey);
                        if (extension != null)
                        {
                            result = extension.Reporting;
                        }
                    }
                }
                else
                {
                    var queue = Controller.Instance.DSYourSite.tblConfig_Queue.FindByPkey(devicePkey);
                    if (queue != null)
                    {
                        result = queue.Dialable;
                    }
                }
                
                Logger.Log(this, Level.Debug, "ServiceBusMessageHandler: Obtained DN [{0}] for Transfer Command with ID [{1}] and transferDestination [{2}]", result, devicePkey, transferDestination);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
    
            return result;
        }

        /// <summary>
        /// Returns null when no DNIS row has this key or the lookup throws; otherwise wraps the
        /// row's PhoneNumber and Name for use as outbound caller ID.
        /// </summary>
        private OutboundCLIPInfo GetDnisByGuid(Guid pkey)
        {
            OutboundCLIPInfo result = null;
            try
            {
                tblConfig_DNISRow dnisRow = Controller.Instance.DSYourSite.tblConfig_DNIS.FindByPkey(pkey);
                if (dnisRow != null)
                {
                    result = new OutboundCLIPInfo(  dnisRow.PhoneNumber,
                                                    dnisRow.Name);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return result;
        }
    }
}

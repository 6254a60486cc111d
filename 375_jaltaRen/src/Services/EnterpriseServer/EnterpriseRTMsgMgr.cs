/*
 * Receives real-time client requests on the enterprise server and routes each one to the right
 * back end. Device control for voice nodes goes through per-action handlers to the collector
 * server, exchange nodes get MCC control messages, offboard nodes get offboard control messages,
 * and employee-level requests fan out to that employee's agents. Registered interceptors are
 * consulted first on most device-control paths. Other entry points clear or force alarms, reset
 * data links, report stream, alarm and time data, authenticate client logins against the employee
 * attribute table, inject records and conversation events into nodes, and log agents out when a
 * client disconnects. Device-control failures reach the client as an EnterpriseRTMsgException
 * carrying the RTServerReturnCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.RTServer;
using jaltaRen.RTStream;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Implements the enterprise real-time message manager for one EnterpriseServer, keeping the
    /// interceptor list that all device-control paths consult.
    /// </summary>
    public class EnterpriseRTMsgMgr : jaltaRen.RTStream.IEnterpriseRTMsgMgr
    {
        private EnterpriseServer mEnterpriseServer;
        private EmployeeVoiceStateSynchronizer mEmployeeVoiceStateSynchronizer;
        /// <summary>
        /// Interceptors are consulted in registration order by OnDeviceCtrl (exchange and offboard
        /// nodes) and by OnPBXDeviceCtrl; the first whose Intercept returns true consumes the
        /// message. Duplicates are allowed, and each copy is consulted.
        /// </summary>
        private List<IStateControlInterceptor> interceptors = new List<IStateControlInterceptor>();

        public EnterpriseRTMsgMgr(EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;
            // The synchronizer is given this manager and the server, is created once here, and is
            // the instance the property below returns for the life of this manager.
            mEmployeeVoiceStateSynchronizer = new EmployeeVoiceStateSynchronizer(this, mEnterpriseServer);
        }

        public EmployeeVoiceStateSynchronizer EmployeeVoiceStateSynchronizer
        {
            get
            {
                return mEmployeeVoiceStateSynchronizer;
            }
        }

        public void AddInterceptor(IStateControlInterceptor interceptor)
        {
            interceptors.Add(interceptor);
        }

        public void RemoveInterceptor(IStateControlInterceptor interceptor)
        {
            // Removes one occurrence; removing an interceptor that was never added does nothing.
            if (interceptors.Contains(interceptor)) interceptors.Remove(interceptor);
        }

        /// <summary>
        /// Entry point for device control. It resolves the device by pkey and its node from the
        /// device's media server, then dispatches on the node type: interactive voice goes to
        /// OnPBXDeviceCtrl, exchange to the visual-queue handler or MCC, offboard to an offboard
        /// control message. Devices without a media server are accepted only for employee messages.
        /// Any non-Success result is thrown at the end.
        /// </summary>
        public void OnDeviceCtrl(DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName)
        {
            if (Logger.ShouldLog(Level.Fine))
            {
                Logger.Log(Level.Fine, "DeviceCtrlMsg received DevicePkey[{0}] ActionType[{1}]",
                                               msg.DevicePkey, msg.ActionType);
            }
            Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(msg.DevicePkey);
            RTServerReturnCode rc;
            if (device != null)
            {
                if (device.MediaServer != null)
                {
                    // The media server ID is the node number; int.Parse throws FormatException on
                    // a non-numeric ID before any return code is set.
                    int nodeID = int.Parse(device.MediaServer.ID);
                    Node node = mEnterpriseServer.GetNode(nodeID);
                    if (node != null)
                    {
                        if (Logger.ShouldLog(Level.Fine))
                        {
                            Logger.Log(Level.Fine, "Handling DeviceCtrlMsg DevicePkey[{0}] ActionType[{1}] nodeName[{2}]",
                                msg.DevicePkey, msg.ActionType, node.Name);
                        }
                        // OnPBXDeviceCtrl runs its own interceptors and throws on its own
                        // failures, so reaching the next line means the request was accepted.
                        if (MediaTypeHelper.IsInteractiveVoiceMedia(node.Type))
                        {
                            OnPBXDeviceCtrl(node, device, msg, clientHandle, clientMachineIP, clientUserName);
                            rc = RTServerReturnCode.Success;
                        }
                        else if (node.IsExchange)
                        {
                            // Visual queue messages on exchange nodes skip the interceptors and go
                            // straight to the queue's call data.
                            if (msg is VisualQueueCtrlMsg)
                            {
                                rc = handleDeviceControlActionVisualQueue(msg, device as Queue, node, clientHandle, clientMachineIP,
                                    clientUserName);
                            }
                            else
                            {
                                foreach (IStateControlInterceptor interceptor in interceptors)
                                {
                                    if (interceptor.Intercept(device, msg, clientHandle, clientMachineIP, clientUserName))
                                    {
                                        rc = RTServerReturnCode.Success;
                                        // An intercepted message returns at once, so neither the
                                        // MCC path nor the failure check at the end of the method
                                        // runs.
                                        return;
                                    }
                                }
                                OnMCCDeviceCtrl(node, device, msg, clientHandle, clientMachineIP, clientUserName);
                                rc = RTServerReturnCode.Success;
                            }
                        }
                        else if (node.IsOffboard)
                        {
                            foreach (IStateControlInterceptor interceptor in interceptors)
                            {
                                if (interceptor.Intercept(device, msg, clientHandle, clientMachineIP, clientUserName))
                                {
                                    rc = RTServerReturnCode.Success;
                                    return;
                                }
                            }

                            // If not login, proceed to send 
                            ConcurrentAgentsData voiceLicenseData = device.DeviceManager.ConcurrentAgentData;
                            // && binds tighter than ||, so this reads (not AgentLogin and not
                            // MAKE_READY) or a voice license is free. For example, AgentLogout
                            // always proceeds, while AgentLogin proceeds only when a concurrent
                            // voice license is available.
                            if (msg.ActionType != DeviceCtrlActionType.AgentLogin &&
                                msg.ActionType != DeviceCtrlActionType.MAKE_READY ||
                                voiceLicenseData.IsVoiceLicenseAvailable)
                            {
                                // These defaults serve ordinary device controls; a
                                // VisualQueueCtrlMsg supplies the work item's global ID and the
                                // time it was offered to the queue instead.
                                var workItemId = string.Empty;
                                var timeOfferedToQueue = DateTime.UtcNow;

                                if (msg is VisualQueueCtrlMsg)
                                {
                                    var queueMsg = msg as VisualQueueCtrlMsg;
                                    workItemId = queueMsg.GlobalID;
                                    timeOfferedToQueue = queueMsg.TimeOfferedToQueue;
                                }

                                // The offboard message handles itself, and the client then gets an
                                // explicit SrvrAckMsg with the Success code for its sequence
                                // number.
                                var offboardDeviceControlMsg = new jaltaRen.Services.EnterpriseServer.Offboard.
                                    OffboardDeviceControlMsg(msg.SeqNumber, msg.ActionType, node.Id, device.ID,
                                    string.Empty, clientMachineIP, clientHandle, string.Empty, msg.Code, clientUserName,
                                    msg.Groups, workItemId, timeOfferedToQueue);
                                offboardDeviceControlMsg.Handle();
                                rc = RTServerReturnCode.Success;
                                mEnterpriseServer.RealtimeServer.SendMsg(clientHandle, new SrvrAckMsg(msg.SeqNumber,
                                      RealtimeRCType.ENTERPRISE, (int)rc));
                            }
                            else
                            {
                                // A blocked login is logged and recorded, with local time, in the
                                // concurrent-agent data. VOICE_LICENSE_NOT_AVAILABLE is then
                                // thrown to the client by the check at the end.
                                var agent = device as ConvAgent;

                                Logger.Log(Level.Warning, new Token(typeof(EnterpriseRTMsgMgr)),
                                    "OnDeviceCtrl() - Blocking offboard agent login [Employee:{0}, Agent {1}] due to [{2}]",
                                    agent.EmployeeID, agent.ID, RTServerReturnCode.VOICE_LICENSE_NOT_AVAILABLE.ToString());
                                voiceLicenseData.AddBlockedLoginToDictionary(new VoiceLogin(agent.EmployeeID,
                                    agent.ID, DateTime.Now));
                                rc = RTServerReturnCode.VOICE_LICENSE_NOT_AVAILABLE;
                            }
                        }
                        else
                        {
                            rc = RTServerReturnCode.INVALID_NODE;
                        }
                    }
                    else
                    {
                        rc = RTServerReturnCode.INVALID_MEDIASERVER;
                    }
                }
                else if (msg.MsgType == ClientMsgType.EMPLOYEE_DEVICECTRLMSG)
                {
                    OnEmployeeDeviceCtrl(msg as EmployeeDeviceCtrlMsg, clientHandle, clientMachineIP, clientUserName);
                    rc = RTServerReturnCode.Success;
                }
                else
                {
                    rc = RTServerReturnCode.INVALID_MEDIASERVER;
                }
            }
            else
            {
                rc = RTServerReturnCode.InvalidDevice;
            }

            // Every non-Success code becomes an EnterpriseRTMsgException carrying the code as a
            // short. Callers that loop over several agents, such as OnEmployeeDeviceCtrl, see this
            // as an exception that ends their loop.
            if (rc != RTServerReturnCode.Success)
            {
                throw new EnterpriseRTMsgException(RealtimeRCType.ENTERPRISE, (short)rc, "Failure in Device Ctrl");
            }
        }

        /// <summary>
        /// Handles only action type 8, turning it into an ExtnAddClassificationCode MCC control for
        /// the agent named by AgentPkey, with the message's ID and code. Any other action type
        /// throws NotImplementedException. A pkey that does not resolve to an Agent is ignored
        /// without error.
        /// </summary>
        public void OnMCCCtrl(MCCCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName)
        {
            if (msg.ActionType == 8)
            {
                Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(msg.AgentPkey);
                Agent agent = device as Agent;
                if (agent != null)
                {
                    MCC.MCCDeviceControlMsg mccDeviceCtrlMsg;
                    mccDeviceCtrlMsg = new MCC.MCCDeviceControlMsg(msg.SeqNumber, DeviceCtrlActionType.ExtnAddClassificationCode,
                        int.Parse(agent.MediaServer.ID), agent.ID, string.Empty, clientMachineIP, clientHandle,
                        msg.MsgID, msg.Code, clientUserName, null);
                    mccDeviceCtrlMsg.Handle();
                }
            }
            else
            {
                throw new NotImplementedException("IEnterpriseRTMsgMgr::OnMCCCtrl should not be called in 7.0 except for CreditAccountCode");
            }
        }

        public void OnMCCMessageDetails(ClientCallDetailMsg msg)
        {
            // The message is timestamped with Utility.Now and built into an MCC message-details
            // record by the node's event generator. It is then fed into that node's MCC stream as
            // if the media had delivered it.
            DateTime time = Utility.Now;
            // The message's Media pkey selects the node, and the node's ID selects the event
            // generator.
            Node node = EnterpriseServer.GetInstance().NodeMgr.GetNode(msg.Media);
            MCC.MCCEventGenerator eventGenerator = MCC.MCCEventGenerator.GetMCCEventGenerator(node.Id);

            string record = eventGenerator.MakeEventMCCMessageDetails(time, msg.GlobalCallID,msg.CallInfo);
            node.OnNewRecordReceived(StreamTypes.MCC, record);
        }

        public void OnOffboardMessageDetails(ClientCallDetailMsg msg)
        {
            // Offboard call details need the reporting extension, because it becomes the event's
            // device ID. Without it the details are logged and dropped. The content is tagged with
            // the content type CallDetail.
            if (String.IsNullOrEmpty(msg.ExtnReporting))
            {
                Logger.Log(Level.Warning, new Token(typeof(EnterpriseRTMsgMgr)),
                    "OnOffboardMessageDetails - ClientCallDetailMsg ExtnReporting information is null or empty. Details will not be recorded. GlobalCallID={0} Media={1} CallInfo={2} Timestamp={3}",
                    msg.GlobalCallID, msg.Media, msg.CallInfo, msg.TimeStamp);
                return;
            }

            HandleOffboardCallMessageInfo(global::Elderix.PlatformGateway.Messaging.EventType.OffboardCallMessageInfoRecorded, msg.Media, msg.ExtnReporting,
                msg.GlobalCallID, "CallDetail", msg.CallInfo);
        }

        public void OnOffboardCallAnnotations(ClientCallAnnotationMsg msg)
        {
            // Follows the same rule as OnOffboardMessageDetails, but the annotation text is
            // recorded under its own event type with the content type CallAnnotation.
            if (String.IsNullOrEmpty(msg.ExtnReporting))
            {
                Logger.Log(Level.Warning, new Token(typeof(EnterpriseRTMsgMgr)),
                    "OnOffboardCallAnnotation - ClientCallAnnotationMsg ExtnReporting information is null or empty. Note will not be recorded.");
                return;
            }

            HandleOffboardCallMessageInfo(global::Elderix.PlatformGateway.Messaging.EventType.OffboardCallAnnotationRecorded, msg.Media, msg.ExtnReporting, msg.GlobalCallID, "CallAnnotation", msg.Annotation);
        }

        public void OnClearAlarm(ClearAlarmMsg msg)
        {
            // An unknown node throws INVALID_MEDIASERVER, while a known node that is not voice is
            // accepted with no action. For voice nodes the alarms are reset locally first, and
            // then that node's collector is told to clear its alarms.
            Node node = mEnterpriseServer.GetNode((int)msg.Node);
            if (node != null)
            {
                if (node.IsVoice)
                {
                    node.ResetAlarms();
                    string cmd = CollectorServerMsg.CreateClearAlarmsMsg((int)msg.Node);
                    mEnterpriseServer.CollectorServer.SendToCollector(msg.Node, cmd);
                }
            }
            else
            {
                throw new EnterpriseRTMsgException(RealtimeRCType.ENTERPRISE, (short)RTServerReturnCode.INVALID_MEDIASERVER, "Media does not exist");
            }
        }

        public void OnResetDataLink(jaltaRen.RTStream.ResetDataLinkMsg msg)
        {
            // The client's stream type number is cast straight to StreamTypes. Every existing node
            // resets its local data link, but only voice and offboard nodes also make the
            // collector reset its link. An unknown node throws INVALID_MEDIASERVER.
            Node node = mEnterpriseServer.GetNode((int)msg.Node);
            if (node != null)
            {
                StreamTypes streamType = (StreamTypes)msg.StreamType;
                node.ResetDataLink(streamType);
                if (MediaTypeHelper.IsVoiceMedia(node.Type) ||
                    MediaTypeHelper.IsOffboardMedia(node.Type))
                {
                    string cmd = CollectorServerMsg.CreateResetDataLinkMsg((int)msg.Node, streamType);
                    mEnterpriseServer.CollectorServer.SendToCollector(msg.Node, cmd);
                }
            }
            else
            {
                throw new EnterpriseRTMsgException(RealtimeRCType.ENTERPRISE, (short)RTServerReturnCode.INVALID_MEDIASERVER, "Media does not exist");
            }
        }

        public void OnForceAlarm(ForceAlarmMsg msg)
        {
            // An empty node pkey targets the enterprise-wide alarms through the helper. Otherwise
            // the pkey is resolved to a device whose ID is parsed as the node number. An unknown
            // device or node is ignored without error, and a non-numeric ID throws
            // FormatException.
            if (msg.NodePkey == Guid.Empty)
            {
                mEnterpriseServer.Helper.UpdateAlarms(msg.Alarm, msg.Active);
            }
            else
            {
                Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(msg.NodePkey);
                if (device != null)
                {
                    int node = int.Parse(device.ID);
                    Node theNode = mEnterpriseServer.GetNode(node);
                    if (theNode != null)
                    {
                        theNode.UpdateAlarms(msg.Alarm, msg.Active);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the node number is unknown; the StreamType value is cast to the
        /// StreamTypes enum that nodes use.
        /// </summary>
        public IStreamStatsData GetStreamStats(int node, StreamType streamType)
        {
            IStreamStatsData stats = null;
            Node theNode = mEnterpriseServer.GetNode(node);
            if (theNode != null)
            {
                stats = theNode.GetStreamStats((StreamTypes)streamType);
            }
            return stats;
        }

        public IAlarmData GetAlarmData(int node)
        {
            IAlarmData alarms = null;
            // Zero or a negative number means the enterprise as a whole. GetAlarmData(0) and
            // GetAlarmData(-1) return the server's alarms, while GetAlarmData(3) returns node 3's
            // alarms, or null if node 3 does not exist.
            if (node <= 0)
            {
                alarms = mEnterpriseServer.Alarms;
            }
            else
            {
                Node theNode = mEnterpriseServer.GetNode(node);
                if (theNode != null)
                {
                    alarms = theNode.Alarms;
                }
            }
            return alarms;
        }

        public VoiceMediaServerTimeData GetTimeData(Guid mediaPkey)
        {
            VoiceMediaServerTimeData retVal = null;
            // Guid.Empty selects the enterprise helper's time data. Any other pkey must resolve to
            // a device that implements IStatisticsMedia; otherwise the result is null.
            if (mediaPkey == Guid.Empty)
            {
                retVal = mEnterpriseServer.Helper.TimeData;
            }
            else
            {
                IStatisticsMedia media = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mediaPkey) as IStatisticsMedia;
                if (media != null)
                {
                    retVal = media.TimeData;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks that the login name exists in the employee attribute table and that the employee
        /// may use the client type. Expected failures come back as a return code rather than an
        /// exception. Any exception is logged and rethrown with throw;, so its stack trace is kept.
        /// </summary>
        public RTServerReturnCode Authenticate(ClientLoginMsg aLoginMsg)
        {
            RTServerReturnCode retVal = RTServerReturnCode.Success;
            try
            {
                // EscapeFilterValue doubles single quotes so the name stays one literal in the
                // DataTable filter: ab'c becomes LoginUserName = 'ab''c'. When several rows match,
                // only the first one is used.
                Configuration.EnterpriseServices.Configuration.Types.DSYourSite.
                    tblConfig_Attributes_User_EmployeeRow[] users =
                    (Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_Attributes_User_EmployeeRow[])
                    Global.YoursiteDS.tblConfig_Attributes_User_Employee.Select(String.Format("LoginUserName = '{0}'",
                        EscapeFilterValue(aLoginMsg.UserName)));
                if (CollectionUtil.IsNullOrEmpty<jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite
                    .tblConfig_Attributes_User_EmployeeRow>(users))
                {
                    if (Logger.ShouldLog(Level.Fine))
                    {
                        Logger.Log(Level.Fine,
                            "Could not fund user {0} in the tblConfig_Attributes_User_Employee table", aLoginMsg.UserName);
                    }
                    retVal = RTServerReturnCode.UNKNWON_USERNAME;
                }
                else
                {
                    jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_EmployeeRow
                        configEmployee = users[0].tblConfig_EmployeeRow;
                    if (configEmployee != null)
                    {
                        switch (aLoginMsg.ClientType)
                        {
                            // Softphone clients need at least one of the voice, MCC or screen pop
                            // licenses, so an employee with only screen pop still passes.
                            case ClientType.SOFTPHONE_CLIENT:
                                bool isLicensed = (configEmployee.HasLicenseForVoice || configEmployee.HasLicenseForMCC || configEmployee.HasLicenseForScreenPop);
                                if (!isLicensed)
                                {
                                    retVal = RTServerReturnCode.SOFTPHONE_LICENSE_NOT_AVAILABLE;
                                }
                                break;
                            // The connector client type also needs the system-wide connector
                            // license. The same screen-pop-only employee fails with
                            // SOFTPHONE_LICENSE_NOT_AVAILABLE when that license is off.
                            case ClientType.SALESFORCE_CONNECTOR_CLIENT:
                                bool isLicensed2 = (Global.License.IsLicensedForSalesForceConnector
                                    && (configEmployee.HasLicenseForVoice || configEmployee.HasLicenseForMCC || configEmployee.HasLicenseForScreenPop));
                                if (!isLicensed2)
                                {
                                    retVal = RTServerReturnCode.SOFTPHONE_LICENSE_NOT_AVAILABLE;
                                }
                                break;
                            default:
                                // Don't care - No License required. OK to login
                                break;
                        }
                    }
                    else
                    {
                        // A user attribute row with no linked employee row is rejected, even
                        // though the login name was found.
                        retVal = RTServerReturnCode.INVALID_EMPLOYEE;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Severe,
                    "EnterpriseRTMsgMgr.Authenticate() - Failed to authenticate user {0}. Error {1} {2}",
                    aLoginMsg.UserName, e.Message, e.StackTrace);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Starts an HTTP POST of the form values and returns at once; the outcome is only logged
        /// from the continuation. The continuation reads task.Result, so a faulted post raises its
        /// exception inside the continuation, not to the caller.
        /// </summary>
        public void IssuePostUriCommand(Uri uriPostAddress, string conversationID, IDictionary<string, string> postValues)
        {
            Logger.Log(this, Level.Fine, "Posting URI command to {0} with MessageId {1}",
                uriPostAddress, conversationID);
            new Framework.Common.HttpClient.HttpPost().Post(uriPostAddress, postValues).ContinueWith(task =>
            {
                var statusCode = task.Result.HttpStatusCode;

                // A non-empty ErrorDescription counts as failure, whatever the status code.
                if (!string.IsNullOrEmpty(task.Result.ErrorDescription))
                {
                    Logger.Log(this, Level.Severe, "An error occured while posting URI command to {0} with MessageId {1} (HTTP Status Code {2}, Error description: '{3}')",
                        uriPostAddress, conversationID, statusCode, task.Result.ErrorDescription);

                    return;
                }

                Logger.Log(this, Level.Fine, "URI command to {0} with MessageId {1} successfully returned (HTTP Status Code {2})",
                    uriPostAddress, conversationID, statusCode);
            });
        }

        /// <summary>
        /// Asks the chat web API to remove the agent from every room of one conversation. The agent
        /// pkey goes in the form body, and the conversation ID is appended to the request path.
        /// </summary>
        public void LeaveAllRooms(string agentpkey, string conversationID)
        {
            var postValues = new Dictionary<string, string>
            {
                {"agentId", agentpkey},
            };

            var systemMgr = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors;
            // Scheme and port follow the enterprise SSL flag (https with 443 when it is set, http
            // with 80 otherwise) and are joined to the server IP address.
            var serverPortNumber = systemMgr.Enterprise.IsUsingSSL ? "443" : "80";
            var httpPrefix = systemMgr.Enterprise.IsUsingSSL ? "https://" : "http://";
            var baseAddress = string.Format("{0}{1}:{2}", httpPrefix, systemMgr.Enterprise.ServerIPAddress, serverPortNumber);

            Uri uriPostAddress = new Uri(string.Format("{0}/{1}", baseAddress, string.Format("ccmwa/api/v1/chat/leaveallrooms/{0}",
                conversationID)));

            IssuePostUriCommand(uriPostAddress, conversationID, postValues);
        }
        /// <summary>
        /// Runs when a client disconnects. It logs out every logged-in SIP agent of the employee
        /// with this login name, using offboard logout messages with sequence 0, no client handle
        /// and the given user name. A failure on one agent is logged and the other agents are still
        /// logged out; any other failure is logged and swallowed.
        /// </summary>
        public void LogoutOffBoardAgents(string userName)
        {
            try
            {
                var configYourSite = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.Yoursite;
                var users = configYourSite.tblConfig_Attributes_User_Employee.Select(System.String.
                            Format("LoginUserName = '{0}'", EscapeFilterValue(userName))) as
                            Configuration.EnterpriseServices.Configuration.Types.DSYourSite.
                            tblConfig_Attributes_User_EmployeeRow[];
                // The login name must match exactly one row; zero or several matches do nothing.
                if (users != null && users.Length == 1)
                {
                    var employeepkey = users[0].FKEmployee;
                    var employee = this.mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(employeepkey);
                    if (employee is Employee)
                    {
                        var employeedevice = employee as Employee;
                        List<Agent> agents = new List<Agent>();
                        agents.AddRange(employeedevice.SIPAgents.Values.Where(agent => agent.LoggedIn));

                        foreach (Agent agent in agents)
                        {
                            try
                            {
                                Offboard.
                                    OffboardDeviceControlMsg offboardDeviceControlMsg = new Offboard.
                                    OffboardDeviceControlMsg(0, DeviceCtrlActionType.AgentLogout,
                                    int.Parse(agent.MediaServer.ID), agent.ID,
                                    string.Empty, string.Empty, 0, string.Empty, string.Empty, userName, null,
                                    string.Empty, DateTime.UtcNow);
                                offboardDeviceControlMsg.Handle();
                            }
                            catch (Exception e)
                            {
                                Logger.Log(Level.Severe,
                                    "EnterpriseRTMsgMgr.LogoutOffBoardAgents() - Failed to logout the OffBoard agent {0} upon disconnecting. Error {1} {2}",
                                    agent.ID, e.Message, e.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Severe,
                    "EnterpriseRTMsgMgr.LogoutOffBoardAgents() - Failed to logout the OffBoard user {0} upon disconnecting. Error {1} {2}",
                    userName, e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Cleans up the multimedia agents of the named employee when a client disconnects. Chat
        /// rooms are left first, then each in-service email, chat, open media or SMS agent is
        /// logged out. It uses the same exactly-one-row rule and per-agent error handling as
        /// LogoutOffBoardAgents.
        /// </summary>
        public void LogoutMCCAgentsOnIgniteDisconnect(string userName)
        {
            try
            {
                var configYourSite = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.Yoursite;
                var users = configYourSite.tblConfig_Attributes_User_Employee.Select(System.String.
                            Format("LoginUserName = '{0}'", EscapeFilterValue(userName))) as
                            Configuration.EnterpriseServices.Configuration.Types.DSYourSite.
                            tblConfig_Attributes_User_EmployeeRow[];
                if (users != null && users.Length == 1)
                {
                    var employeepkey = users[0].FKEmployee;
                    var employee = this.mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(employeepkey);
                    if (employee is Employee)
                    {
                        var employeedevice = employee as Employee;
                        List<Agent> agents = new List<Agent>();
                        agents.AddRange(employeedevice.EmailAgents.Values.Where(agent => agent.LoggedIn));
                        agents.AddRange(employeedevice.ChatAgents.Values.Where(agent => agent.LoggedIn));
                        agents.AddRange(employeedevice.OpenMediaAgents.Values.Where(agent => agent.LoggedIn));
                        agents.AddRange(employeedevice.SMSAgents.Values.Where(agent => agent.LoggedIn));

                        // Covers every chat agent, whether logged in or not. ToList takes a
                        // snapshot of the items in Reading state before LeaveAllRooms posts one
                        // request per conversation.
                        foreach (var agent in employeedevice.ChatAgents.Values)
                        {
                            foreach (var item in agent.Inbox.Items.Where(it => it.State == InboxItemState.Reading).ToList())
                            {
                                this.LeaveAllRooms(agent.PKey.ToString(), item.MessageID);
                            }
                        }
                        
                        foreach (Agent agent in
                            agents.Where(agent => agent != null && agent.AgentNow != null && agent.AgentNow.InService))
                        {
                            try
                            {
                                DeviceCtrlActionType actionType = DeviceCtrlActionType.AgentLogout;
                                // A chat agent that still holds inbox items is made available
                                // instead of logged out. Every other in-service agent gets
                                // AgentLogout, sent as user system with sequence 0.
                                if (agent.MediaServer.NodeType == NodeTypes.NODE_TYPE_CHAT &&
                                    agent.Inbox.Items.Count > 0)
                                {
                                    actionType = DeviceCtrlActionType.BECOME_AVAILABLE;
                                }

                                MCC.MCCDeviceControlMsg mccDeviceCtrlMsg;
                                mccDeviceCtrlMsg = new MCC.MCCDeviceControlMsg(0, actionType,
                                    int.Parse(agent.MediaServer.ID), agent.ID, string.Empty, string.Empty, 0, string.Empty, string.Empty, "system", null);
                                mccDeviceCtrlMsg.Handle();
                            }
                            catch (Exception e)
                            {
                                Logger.Log(Level.Severe,
                                    "EnterpriseRTMsgMgr.LogoutMCCAgents() - Failed to logout the MCC agent {0} upon disconnecting. Error {1} {2}",
                                    agent.ID, e.Message, e.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Severe, "EnterpriseRTMsgMgr.LogoutMCCAgents() - Failed to logout the MCC user {0} upon disconnecting. Error {1}",
                    userName, e.Message, e.StackTrace);
            }
        }

        public void OnSoftphoneClientMessage(SoftphoneClientMsg msg, RTClientProxy rtClientProxy)
        {
            // Always throws; softphone messages are not accepted by this server.
            throw new NotImplementedException("OnSoftphoneClientMessage() is not implemented. Softphone messages are not implemented in the enterprise server");
        }

        public void OnSoftphoneClientDisconnected(RTClientProxy rtClientProxy)
        {
            // Always throws, for the same reason as OnSoftphoneClientMessage.
            throw new NotImplementedException("OnSoftphoneClientDisconnected() is not implemented. Softphone messages are not implemented in the enterprise server");
        }

        public void InjectACDRecord(Guid media, string record)
        {
            // Feeds a raw record into the ACD stream of the node for that media, as if the
            // collector had delivered it; an unknown media is logged and the record dropped.
            // OnEmployeeDeviceCtrl uses this to close a forced work-timer removal.
            var node = mEnterpriseServer.NodeMgr.GetNode(media);
            if (node == null)
            {
                Logger.Log(Level.Warning, new Token(GetType()), 
                    "Invalid media {0} while trying to inject record '{1}'", media, record);
                return;
            }
            node.OnNewRecordReceived(StreamTypes.ACD, record);
        }

        public void InjectConversationEvent(Guid media, global::Elderix.PlatformGateway.Messaging.ConversationEvent evt)
        {
            // Passes the event to the node's conversation-event overload of OnNewRecordReceived,
            // so no stream type is involved.
            var node = mEnterpriseServer.NodeMgr.GetNode(media);
            node.OnNewRecordReceived(evt);
        }
        #region Helper methods
        /// <summary>
        /// Handles device control for voice nodes. Interceptors run first; then, only if the node's
        /// collector is logged in, a switch on the action type either sends a collector
        /// device-control message directly or hands off to a per-action handler. The result starts
        /// as CEFAILURE, so any path that does not set Success ends in the exception at the bottom.
        /// A missing collector gives NO_COLLECTOR_LOGGED.
        /// </summary>
        protected void OnPBXDeviceCtrl(Node node, Device device, DeviceCtrlMsg msgFromRTClient,
            long clientHandle, string clientMachineIP, string clientUserName)
        {
            foreach (var interceptor in interceptors)
            {
                // An interceptor that consumes the message ends handling with no exception and no
                // collector message.
                if (interceptor.Intercept(device, msgFromRTClient, clientHandle, clientMachineIP, clientUserName))
                {
                    return;
                }
            }

            RTServerReturnCode rc = RTServerReturnCode.CEFAILURE;
            // Voice nodes need their collector connection; without it nothing is sent.
            if (mEnterpriseServer.CollectorServer.IsCollectorLoggedIn(node.Id))
            {
                switch (msgFromRTClient.ActionType)
                {
                    case DeviceCtrlActionType.SET_RINGGRP_REM_UNCONDITIONAL:
                    case DeviceCtrlActionType.SET_RINGGRP_REM_POOLED:
                        {
                            // The cast runs before the RingGroup test, so these two actions
                            // require the device to be a Queue. For a queue that is not a ring
                            // group, this Dialable is the DN the collector receives.
                            String deviceDN = ((Queue)device).Dialable; // actually Ringgroup DN    
                            var rg = device as RingGroup;
                            
                            // Special case: We need to handle this separately because we cannot set DND on RingGroups
                            // but instead need to set DND on all its extensions.
                            if (rg != null)
                            {
                                foreach (var exKvp in rg.Extensions)
                                {
                                    var extn = exKvp.Value;
                                    var extnDN = extn.ID;

                                    // POOLED maps to setting DND on each member extension, and
                                    // UNCONDITIONAL to clearing it. For a group with extensions
                                    // 101 and 102, two extension-level messages are built, each
                                    // with code 1 and the group ID in a one-element array.
                                    var ctrlAction = (msgFromRTClient.ActionType == DeviceCtrlActionType.SET_RINGGRP_REM_POOLED)
                                        ? DeviceCtrlActionType.SET_RINGGRP_EXTN_DND
                                        : DeviceCtrlActionType.CLEAR_RINGGRP_EXTN_DND;

                                    var eDeviceCtrlMsg = new DeviceCtrlMsg(msgFromRTClient.SeqNumber,
                                        extn.PKey, extnDN, "1", string.Empty, new string[] { rg.ID },
                                        ctrlAction);

                                    // Re-enters OnDeviceCtrl with handle 0 and a fixed user name,
                                    // so each extension goes through its own node lookup and
                                    // reaches the ring-group extension branch below. A failure for
                                    // one extension throws out of the loop. Each extension that
                                    // succeeds sends one Success ack to the original client.
                                    OnDeviceCtrl(eDeviceCtrlMsg, 0, string.Empty,"RingGroupSetRemDND");
                                    mEnterpriseServer.RealtimeServer.SendMsg(clientHandle, new SrvrAckMsg(msgFromRTClient.SeqNumber,
                                        RealtimeRCType.ENTERPRISE, (int)RTServerReturnCode.Success));

                                    // Safe to ignore generaed SrvrAckMsg from above call to OnDeviceCtrl.    
                                }

                                rc = RTServerReturnCode.Success;
                            }
                            else
                            {
                                SendMessageToCollector(mEnterpriseServer, device, clientHandle, clientMachineIP,
                                    clientUserName, node.Id, msgFromRTClient.ActionType, deviceDN,
                                    msgFromRTClient.Code, string.Empty, string.Empty, string.Empty, string.Empty,
                                    string.Empty, string.Empty, string.Empty, msgFromRTClient.SeqNumber);
                                rc = RTServerReturnCode.Success;
                            }
                        }
                        break;
                    // CancelWorkTimer is handled for any device type here, before the VoiceAgent
                    // test in the default branch.
                    case DeviceCtrlActionType.CancelWorkTimer:
                        rc = handleDeviceControlActionCancelWorkTimer(msgFromRTClient, node, device, clientHandle,
                            clientMachineIP, clientUserName);
                        break;
                    case DeviceCtrlActionType.CONSULT:
                    case DeviceCtrlActionType.CONFERENCE:
                    case DeviceCtrlActionType.ALTER:
                    case DeviceCtrlActionType.RECONNECT:
                    case DeviceCtrlActionType.TRANSFER:
                    case DeviceCtrlActionType.SET_RING:
                        {
                            String DN = device.ID;
                            // A null Misc is sent as @ in the loginPIN slot, and the device's own
                            // ID is the DN for these call actions.
                            String Misc = (msgFromRTClient.Misc == null) ? "@" : msgFromRTClient.Misc;
                            SendMessageToCollector(mEnterpriseServer, device, clientHandle, clientMachineIP,
                                clientUserName, node.Id, msgFromRTClient.ActionType, DN,
                                msgFromRTClient.Code, string.Empty, string.Empty, Misc, string.Empty,
                                string.Empty, string.Empty, string.Empty, msgFromRTClient.SeqNumber);
                            rc = RTServerReturnCode.Success;
                        }
                        break;

                    default:
                        // Voice agents take every remaining action through
                        // handleVoiceDeviceControl, including login, logout, make busy and DND.
                        if (device is VoiceAgent)
                        {
                            rc = handleVoiceDeviceControl(msgFromRTClient, node, device, clientHandle, clientMachineIP,
                                clientUserName);
                        }
                        else
                        {
                            if ((device is VoiceExtn) && ((device as VoiceExtn).IsRingGroupExtn))
                            {
                                // Ring-group member extensions are where the per-extension
                                // messages built above arrive. They go out with code 1 and the
                                // groups turned into a comma list. The break leaves the switch and
                                // skips the checks below.
                                if (msgFromRTClient.ActionType == DeviceCtrlActionType.SET_RINGGRP_EXTN_DND ||
                                    msgFromRTClient.ActionType == DeviceCtrlActionType.CLEAR_RINGGRP_EXTN_DND)
                                {
                                    String agentGroups = getAgentGroupsFromMsg(msgFromRTClient);
                                    SendMessageToCollector(mEnterpriseServer, device, clientHandle, clientMachineIP,
                                        clientUserName, node.Id, msgFromRTClient.ActionType, device.ID,
                                        "1", agentGroups, string.Empty, string.Empty, string.Empty,
                                        string.Empty, string.Empty, string.Empty, msgFromRTClient.SeqNumber);
                                    rc = RTServerReturnCode.Success;
                                    break;
                                }
                            }

                            // Visual queue messages that reach a voice node are applied to the
                            // queue's call data; the cast requires the device to be a Queue.
                            if (msgFromRTClient.MsgType == ClientMsgType.VISUAL_QUEUE_CTRLMSG)
                            {
                                rc = handleDeviceControlActionVisualQueue(msgFromRTClient, (Queue)device, node, clientHandle,
                                    clientMachineIP, clientUserName);
                            }
                            else if (msgFromRTClient.ActionType == DeviceCtrlActionType.ExtnAddClassificationCode)
                            {
                                // Classification codes on voice extensions are only checked and
                                // logged in this branch; no collector message is sent.
                                var e = device as VoiceExtn;

                                if(e == null || String.IsNullOrEmpty(msgFromRTClient.Code))
                                {
                                    Logger.Log(Level.Warning,
                                        "OnPBXDeviceCtrl - ExtnAddClassificationCode - device is not VoiceExtn or Code is IsNullOrEmpty");
                                }
                            }
                            else if (msgFromRTClient.ActionType == DeviceCtrlActionType.ExtnSetDND ||
                                     msgFromRTClient.ActionType == DeviceCtrlActionType.ExtnRemDND)
                            {
                                // Extension DND set and clear are handled here. Any other action
                                // on a device that is not an agent leaves rc at CEFAILURE.
                                rc = HandleExtensionSetRemoveDND(msgFromRTClient, device, node, clientHandle,
                                    clientMachineIP, clientUserName);
                            }
                        }

                        break;
                }
            }
            else
            {
                rc = RTServerReturnCode.NO_COLLECTOR_LOGGED;
            }
            
            if (rc != RTServerReturnCode.Success)
            {
                throw new EnterpriseRTMsgException(RealtimeRCType.ENTERPRISE, (short)rc, "Error in Device Ctrl");
            }
        }

        /// <summary>
        /// Handles each action for voice agents. Login and make-ready are gated by the concurrent
        /// voice license and preceded by logoffs. All other actions pass the make-busy filter and,
        /// on SDK network nodes, extension and code resolution, and then go out as one collector
        /// message. Success means a message was sent or deliberately held back.
        /// </summary>
        private RTServerReturnCode handleVoiceDeviceControl(DeviceCtrlMsg msgFromRTClient, Node node,
            Device device, long clientHandle, string clientMachineIP, string clientUserName)
        {
            RTServerReturnCode rc = RTServerReturnCode.CEFAILURE;
            String agentGroups = getAgentGroupsFromMsg(msgFromRTClient);
            String extension = msgFromRTClient.Extn;
            int nodeID = node.Id;

            switch (msgFromRTClient.ActionType)
            {
                case DeviceCtrlActionType.AgentLogin:
                case DeviceCtrlActionType.MAKE_READY:
                    ConcurrentAgentsData voiceLicenseData = device.DeviceManager.ConcurrentAgentData;
                    // When a license is free, the method finds which node in the cluster owns the
                    // requested extension, logs off whoever holds it along with the agent's prior
                    // session, and then sends the login. Misc, or @ when it is null, rides in the
                    // loginPIN slot.
                    if (voiceLicenseData.IsVoiceLicenseAvailable)
                    {
                        String MiscCommand = (msgFromRTClient.Misc == null) ? "@" : msgFromRTClient.Misc;

                        // A false result is only logged; nodeID keeps whatever
                        // TranslateTargetNodeId left in it, and the login is still sent.
                        if (!TranslateTargetNodeId(device, msgFromRTClient.Extn, ref nodeID))
                        {
                            Logger.Log(Level.Warning, "Unable to find extension {0} on any media server associated to agent {1}; will likely not be able to perform requested login for agent {1}",
                                msgFromRTClient.Extn, device.ID);
                        }
                        // The logoffs are sent before the login, so on the collector they arrive
                        // first.
                        LogOffAgentAndExtension(mEnterpriseServer, device, nodeID, clientHandle,
                            clientMachineIP, clientUserName, msgFromRTClient.Extn);
                        SendMessageToCollector(mEnterpriseServer, device, clientHandle, clientMachineIP,
                            clientUserName, nodeID, msgFromRTClient.ActionType, extension,
                            msgFromRTClient.Code, agentGroups, string.Empty, MiscCommand, string.Empty,
                            string.Empty, string.Empty, string.Empty, msgFromRTClient.SeqNumber);
                        rc = RTServerReturnCode.Success;
                    }
                    else
                    {
                        // With no license free, this does the same blocked-login bookkeeping as
                        // the offboard path in OnDeviceCtrl. VOICE_LICENSE_NOT_AVAILABLE then
                        // makes OnPBXDeviceCtrl throw.
                        var iGotAChance = device as VoiceAgent;
                        Logger.Log(Level.Warning, new Token(typeof(EnterpriseRTMsgMgr)),
                            "handleVoiceDeviceControl() - Blocking agent login [Employee:{0}, Agent {1}] due to [{2}]",
                            iGotAChance.EmployeeID, iGotAChance.ID, RTServerReturnCode.VOICE_LICENSE_NOT_AVAILABLE.ToString());
                        voiceLicenseData.AddBlockedLoginToDictionary(new VoiceLogin(iGotAChance.EmployeeID,
                            iGotAChance.ID, DateTime.Now));
                        rc = RTServerReturnCode.VOICE_LICENSE_NOT_AVAILABLE;
                    }
                    break;
                default:

                    #region MakeBusy Invalid Remove Filter

                    //Remove MKB States after a worktimer state has started
                    String deviceDN = null;
                    // A request to remove make busy while the extension holds a reseize-timer code
                    // is refused with CEFAILURE before anything is sent.
                    if (IsInvalidRemoveMakeBusy(device, msgFromRTClient))
                    {
                        Logger.Log(Level.Severe, "Intercepted device control message removing MKB for agent {0}.  The request has been canceled before agent {0} is in Reseize Timer state.",
                            extension, device.ID);
                        return RTServerReturnCode.CEFAILURE;
                    }

                    #endregion

                    // do this here once per device control message ala strategy pattern would be preferred
                    String Misc = msgFromRTClient.Misc;
                    VoiceMediaServer aMedia = (VoiceMediaServer)device.MediaServer;
                    // Extension and code rewriting applies only to SDK network nodes. On other
                    // nodes deviceDN stays null, so an empty code is sent.
                    if (aMedia.NodeType == NodeTypes.NODE_TYPE_SDKNETWORK)
                    {
                        VoiceAgent vAgentOriginal = device as VoiceAgent;
                        // Hotdesking agents, and agents with a secondary media server, are
                        // addressed by their own ID. Otherwise an empty extension falls back to
                        // the ID of the associated extension.
                        if (vAgentOriginal != null &&
                            (vAgentOriginal.IsHotdesking || vAgentOriginal.SecondaryMediaServer != null))
                        {
                            extension = device.ID;
                        }
                        else if (String.IsNullOrEmpty(extension) && vAgentOriginal.AssocExtn != null && !String.IsNullOrEmpty(vAgentOriginal.AssocExtn.ID))
                        {
                            extension = vAgentOriginal.AssocExtn.ID;
                        }

                        // The first logout sets LogOutAttempted and refreshes the active
                        // concurrent voice agents. A repeated logout also asks the collector to
                        // query the device's feature state. In both cases the logout itself is
                        // still sent further down.
                        if (msgFromRTClient.ActionType == DeviceCtrlActionType.AgentLogout)
                        {
                            if (vAgentOriginal.LogOutAttempted)
                            {
                                Logger.Log(Level.Warning, new Token(typeof(EnterpriseRTMsgMgr)),
                                    "Logout has already been attempted for agent [ID:{0}, Device DN:{1}]. Sending device feature state recovery msg to Collector.",
                                    vAgentOriginal.ID, extension);
                                SendDeviceStateQueryMessageToCollector(mEnterpriseServer, nodeID, extension);
                            }
                            else
                            {
                                vAgentOriginal.LogOutAttempted = true;
                                Logger.Log(Level.Info, new Token(typeof(EnterpriseRTMsgMgr)),
                                    "Set LoggedOutAttempt to 'true' for agent: [{0}]", vAgentOriginal.ID);

                                mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.
                                    RefreshActiveConcurrentVoiceAgents(vAgentOriginal);
                            }
                        }

                        if (msgFromRTClient.ActionType == DeviceCtrlActionType.AgentSetMKB ||
                            msgFromRTClient.ActionType == DeviceCtrlActionType.ExtnSetDND)
                        {
                            // A GUID code names a make busy or DND code device; its ID becomes
                            // deviceDN, which is what gets sent as the code.
                            if (Guid.TryParse(msgFromRTClient.Code, out Guid In) == true)
                            {
                                Device stDevice;
                                MKBCode MakeBusyParams;

                                stDevice = this.mEnterpriseServer.BALStateMachine.
                                    DeviceMgrAccessors.GetDeviceByPkey(In);
                                deviceDN = stDevice.ID;         
                                if (stDevice.Type == DeviceTypes.MAKEBUSYCODE)
                                {
                                    MakeBusyParams = stDevice as MKBCode;
                                    // Here the code is stored instead of sent. When the new code
                                    // is not overloaded but the agent is currently in make busy
                                    // under an overloaded code, the new code becomes StoredCode
                                    // and Success is returned with no collector message.
                                    // StoredCodeSetTime is stamped only when the media does not
                                    // defer make busy and DND until the call is over.
                                    if (MakeBusyParams.IsOverloadedCode == false)
                                    {
                                        // now it's officially overloaded
                                        if (vAgentOriginal.MKBCode != null
                                            && vAgentOriginal.IsMKB == true
                                            && vAgentOriginal.MKBCode.IsOverloadedCode == true)
                                        {
                                            // this agent was already overloaded and is supposed to un-overload itself upon IDLE, update it
                                            if (Logger.ShouldLog(Level.Finer))
                                            {
                                                Logger.Log(Level.Finer, "RTHandler::handleVoiceDeviceControl - StoredCode is now {0}. StackTrace: {1}",
                                                    MakeBusyParams.ID, System.Environment.StackTrace);
                                            }
                                            vAgentOriginal.StoredCode = MakeBusyParams;

                                            // if the media is prohibiting us from changing the stored code just yet, so make sure we hold it until its time..
                                            if (vAgentOriginal.MediaServer.DoesMkbDndStartOnlyAfterCallIsOver == false)
                                            {
                                                vAgentOriginal.StoredCodeSetTime = Utility.Now;
                                            }

                                            rc = RTServerReturnCode.Success;
                                            return rc;
                                        }
                                    }
                                }
                            }

                            //Check if MakeBusyCode starts with TBL to determine if Agent is Overloaded and if the event should be sent as SET_MAD (for callback). 
                            if (deviceDN == null && int.TryParse(msgFromRTClient.Code, out int numericCode))
                            {
                                deviceDN = numericCode.ToString();

                                MKBCode AgentMakeBusyCodeParams;

                                if (mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.IsSiteBasedSecurityEnabled())
                                {
                                    AgentMakeBusyCodeParams = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMKBCode(deviceDN, device.MediaServer.FKSite);
                                }
                                else
                                {
                                    AgentMakeBusyCodeParams = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetMKBCode(deviceDN, Guid.Empty);
                                }
                                // The same storing rule as the GUID branch above applies. A code
                                // that is unknown, or is itself overloaded, is sent in the normal
                                // way.
                                if (AgentMakeBusyCodeParams != null && AgentMakeBusyCodeParams.IsOverloadedCode == false)
                                {
                                    // now it's officially overloaded
                                    if (vAgentOriginal.MKBCode != null
                                        && vAgentOriginal.IsMKB == true
                                        && vAgentOriginal.MKBCode.IsOverloadedCode == true)
                                    {
                                        // this agent was already overloaded and is supposed to un-overload itself upon IDLE, update it
                                        if (Logger.ShouldLog(Level.Finer))
                                        {
                                            Logger.Log(Level.Finer, "RTHandler::handleVoiceDeviceControl - StoredCode is now {0}. StackTrace: {1}", 
                                                AgentMakeBusyCodeParams.ID, System.Environment.StackTrace);
                                        }
                                        vAgentOriginal.StoredCode = AgentMakeBusyCodeParams;

                                        // if the media is prohibiting us from changing the stored code just yet, so make sure we hold it until its time..
                                        if (vAgentOriginal.MediaServer.DoesMkbDndStartOnlyAfterCallIsOver == false)
                                        {
                                            vAgentOriginal.StoredCodeSetTime = Utility.Now;
                                        }

                                        rc = RTServerReturnCode.Success;
                                        return rc;
                                    }

                                }
                            }
                        }
                    }

                    // Now let's forward the device control message to appropriate collector...
                    SendMessageToCollector(mEnterpriseServer, device, clientHandle, clientMachineIP,
                        clientUserName, nodeID, msgFromRTClient.ActionType, extension,
                        deviceDN ?? "", agentGroups, Misc, string.Empty, string.Empty,
                        string.Empty, string.Empty, string.Empty, msgFromRTClient.SeqNumber);
                    // In the message just sent, a null deviceDN becomes an empty code and Misc
                    // travels in the invokerDN slot.
                    rc = RTServerReturnCode.Success;
                    break;
            }
            return rc;
        }

        /// <summary>
        /// Turns the message's groups into the comma list the collector expects. Entries that parse
        /// as GUIDs are replaced by that agent group's Dialable, and other entries are copied as
        /// given. Every entry is followed by a comma, so 500 plus the pkey of a group dialled as
        /// 600 gives 500,600, and null or empty groups give an empty string.
        /// </summary>
        private String getAgentGroupsFromMsg(DeviceCtrlMsg msgFromRTClient)
        {
            String agentGroups = string.Empty;

            if (msgFromRTClient.Groups != null && msgFromRTClient.Groups.Length > 0)
            {
                StringBuilder agentGroupsFormatter = new StringBuilder();
                foreach (String group in msgFromRTClient.Groups)
                {
                    // group data may be dbkeys or dialables
                    // lookup dialable
                    if (Guid.TryParse(group, out Guid In) == true)
                    {
                        AgentGrp grp = this.mEnterpriseServer.BALStateMachine.
                            DeviceMgrAccessors.GetDeviceByPkey(new Guid(group)) as AgentGrp;
                        agentGroupsFormatter.Append(grp.Dialable);
                        agentGroupsFormatter.Append(",");
                    }
                    else
                    {
                        agentGroupsFormatter.Append(group);
                        agentGroupsFormatter.Append(",");
                    }
                }
                agentGroups = agentGroupsFormatter.ToString();
            }

            return agentGroups;
        }

        /// <summary>
        /// Sends an extension DND set or clear. For a voice extension the DN is the extension's own
        /// ID; if an agent is logged in on it, the message is sent for that agent instead. An
        /// out-of-service extension with no logged-in agent returns InvalidDevice.
        /// </summary>
        private RTServerReturnCode HandleExtensionSetRemoveDND(DeviceCtrlMsg msgFromRTClient, Device device, Node node,
            long clientHandle, string clientMachineIP, string clientUserName)
        {
            String extension = msgFromRTClient.Extn;
            int nodeID = node.Id;
            if (device is VoiceExtn)
            {
                var vExtnOriginal = device as VoiceExtn;
                extension = vExtnOriginal.ID;
                if ((vExtnOriginal.AssocAgent != null) && (vExtnOriginal.AssocAgent.LoggedIn))
                {
                    device = vExtnOriginal.AssocAgent;
                }
                else if ((vExtnOriginal.ExtensionNow != null) &&
                         (!vExtnOriginal.ExtensionNow.InService))
                {
                    return RTServerReturnCode.InvalidDevice;
                }
            }

            // Hotdesking agents are addressed by their own ID on their own media server. TryParse
            // writes nodeID even when it fails, so a non-numeric media ID sets nodeID to 0.
            if (IsHotdeskingAgent(device))
            {
                extension = device.ID;

                if (device.MediaServer != null)
                {
                    int.TryParse(device.MediaServer.ID, out nodeID);
                }
            }

            String Misc = msgFromRTClient.Misc;
            var dnd = "0"; // default to cancel DND

            // Only ExtnSetDND carries a code. ExtnRemDND and an unparsable GUID both send 0, while
            // a valid GUID is resolved to the DND code device and its ID is sent. Misc goes in the
            // extensionDNDNotes slot.
            if (DeviceCtrlActionType.ExtnSetDND == msgFromRTClient.ActionType)
            {
                Guid.TryParse(msgFromRTClient.Code, out var In);
                if (In == Guid.Empty)
                {
                    Logger.Log(Level.Severe, "HandleExtensionSetRemoveDND : Wrong DND code GUID {0}", msgFromRTClient.Code);
                    // cancel DND
                }
                else
                {
                    Device stDevice = this.mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(In);
                    dnd = stDevice.ID;
                }
            }

            SendMessageToCollector(mEnterpriseServer, device, clientHandle, clientMachineIP,
                clientUserName, nodeID, msgFromRTClient.ActionType, extension,
                dnd, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, Misc,
                msgFromRTClient.SeqNumber);
            return RTServerReturnCode.Success;
        }

        /// <summary>
        /// Applies a visual queue action to one work item, found by global ID in the queue's call
        /// data. When the call is found, redirect, remove and tag-as-junk are written to the node's
        /// info record and then either published as WorkItemDequeued (conversation nodes) or
        /// handled locally or through the collector. When it is not found, only the abandoned-call
        /// and remove actions succeed; anything else logs the known calls and returns
        /// INVALID_WORKITEM.
        /// </summary>
        private RTServerReturnCode handleDeviceControlActionVisualQueue(DeviceCtrlMsg msgFromRTClient, Queue fromQueue,
            Node node, long clientHandle, string clientMachineIP, string clientUserName)
        {
            RTServerReturnCode rc = RTServerReturnCode.CEFAILURE;
            var visMsg = (VisualQueueCtrlMsg)msgFromRTClient;
            var callData = fromQueue.CallData;
            var call = callData.GetCall(visMsg.GlobalID);
            var deviceID = fromQueue.Dialable;
            StreamTypes eventType = StreamTypes.MCC;

            // To make things a little bit backward compatible
            if (MediaTypeHelper.IsVoiceMedia(fromQueue.MediaServer.NodeType))
            {
                eventType = StreamTypes.ACD;
            }
            if (call != null)
            {
                string callID = call.ID.ID;
                if (visMsg.ActionType == DeviceCtrlActionType.RedirectCall)
                {
                    string toDN = visMsg.Extn;
                    node.FileInfoRecord(string.Format(
                        "Visual Q Redirect Action: From {0}, to {1}, Call ID {2}, Global ID {3}, Caller {4}-{5}, Caused by IP {6}, User {7}",
                        deviceID, toDN, callID, call.MiTAIGlobalId, call.CallerInfo.Name, call.CallerInfo.Dn,
                        clientMachineIP, clientUserName), eventType);
                    if (node.Type == NodeTypes.NODE_TYPE_CONVERSATION)
                    {
                        var managedWorkItemAbandoned = new Server.Messaging.WorkItemDequeued(callID,
                            fromQueue.PKey, OutQueueEventCause.ManualRedirect, DateTimeOffset.Now);
                        mEnterpriseServer.ServiceBus.Publish(managedWorkItemAbandoned);
                    }
                    else if (AllowRedirect(node, deviceID, ref toDN))
                    {
                            // Redirects on other nodes are checked by AllowRedirect, which may
                            // rewrite toDN from an agent ID to that agent's current DN. The
                            // collector then gets the source queue DN, the destination and the
                            // call ID. A refused redirect returns INVALID_STATE.
                            SendMessageToCollector(mEnterpriseServer, fromQueue, clientHandle, clientMachineIP, clientUserName,
                            node.Id, DeviceCtrlActionType.RedirectCall, string.Empty,
                            string.Empty, string.Empty, string.Empty, string.Empty, deviceID, toDN,
                            callID, string.Empty, msgFromRTClient.SeqNumber);
                        rc = RTServerReturnCode.Success;
                    }
                    else
                    {
                        rc = RTServerReturnCode.INVALID_STATE;
                    }
                }
                else if (visMsg.ActionType == DeviceCtrlActionType.RemoveCall)
                {
                    node.FileInfoRecord(string.Format(
                        "Visual Q Remove Action: Queue {0}, Call ID {1}, Global ID {2}, Caller {3}-{4}, Caused by IP {5}, User {6}",
                        deviceID, callID, call.MiTAIGlobalId, call.CallerInfo.Name, call.CallerInfo.Dn, clientMachineIP,
                        clientUserName), eventType);
                    if (node.Type == NodeTypes.NODE_TYPE_CONVERSATION)
                    {
                        // Removals on conversation nodes are published with the call's global ID,
                        // whereas redirect and junk publish with the call ID.
                        var managedWorkItemAbandoned = new Server.Messaging.WorkItemDequeued(call.MiTAIGlobalId,
                            fromQueue.PKey, OutQueueEventCause.Removed, DateTimeOffset.Now);
                        mEnterpriseServer.ServiceBus.Publish(managedWorkItemAbandoned);
                    }
                    else
                    {
                        callData.RemoveCall(visMsg.GlobalID);
                    }
                    rc = RTServerReturnCode.Success;
                }
                // This is a plain if after the redirect and remove branches, and it always
                // publishes, whatever the node type.
                if (visMsg.ActionType == DeviceCtrlActionType.TagAsJunk)
                {
                    node.FileInfoRecord(string.Format(
                        "Visual Q Tag As Junk Action: Queue {0}, Call ID {1}, Global ID {2}, Caller {3}-{4}, Caused by IP {5}, User {6}",
                        deviceID, callID, call.MiTAIGlobalId, call.CallerInfo.Name, call.CallerInfo.Dn, clientMachineIP,
                        clientUserName), eventType);
                    var managedWorkItemAbandoned = new Server.Messaging.WorkItemDequeued(callID,
                        fromQueue.PKey, OutQueueEventCause.TagAsJunk, DateTimeOffset.Now);
                    mEnterpriseServer.ServiceBus.Publish(managedWorkItemAbandoned);
                    rc = RTServerReturnCode.Success;
                }
            }
            else if (visMsg.ActionType == DeviceCtrlActionType.RemoveAbandonedCall)
            {
                // These actions apply when GetCall found nothing. Abandoned entries are identified
                // by global ID plus the time offered to the queue, and a callback also names the
                // employee.
                callData.RemoveAbandonedCall(visMsg.GlobalID, visMsg.TimeOfferedToQueue);
                rc = RTServerReturnCode.Success;
            }
            else if (visMsg.ActionType == DeviceCtrlActionType.CallbackAbandonedCall)
            {
                callData.CallbackAbandonedCall(visMsg.GlobalID, visMsg.TimeOfferedToQueue, visMsg.CallbackEmployee);
                rc = RTServerReturnCode.Success;
            }
            else if (visMsg.ActionType == DeviceCtrlActionType.RemoveCall)
            {
                // Never the less remove it from the call center, under the hood. 
                callData.RemoveCall(visMsg.GlobalID);
                rc = RTServerReturnCode.Success;
            }
            else
            {
                Logger.Log(Level.Fine,
                    "handleDeviceControlActionVisualQueue - Unable to find call {0} for action {1} on behalf of user {2} from IP address {3}",
                    visMsg.GlobalID, visMsg.ActionType, clientUserName, clientMachineIP);

                // The diagnostic lists each known call as its global ID and state joined by a bar
                // and followed by a comma, for example A|x, B|y, .
                var buf = new StringBuilder(200);
                var allCalls = callData.GetAllCalls();
                foreach (var c in allCalls)
                {
                    buf.AppendFormat("{0}|{1}, ", c.MiTAIGlobalId, c.State);
                }
                Logger.Log(Level.Fine,
                    "handleDeviceControlActionVisualQueue - Total of {0} known calls: {1}",
                    allCalls.Count, buf);

                rc = RTServerReturnCode.INVALID_WORKITEM;
            }
            return rc;
        }

        /// <summary>
        /// Finds the extension behind the device, picks the DN to cancel on, and may hold the
        /// request back when the queue demands a classification code. The cancel is then sent with
        /// the action fixed and the client's code.
        /// </summary>
        private RTServerReturnCode handleDeviceControlActionCancelWorkTimer(DeviceCtrlMsg msgFromRTClient, Node node,
            Device device, long clientHandle, string clientMachineIP, string clientUserName)
        {
            RTServerReturnCode rc = RTServerReturnCode.CEFAILURE;
            String extension = msgFromRTClient.Extn;
            VoiceExtn vExtn = null;
           
            if (device is VoiceAgent)
            {
                vExtn = (device as VoiceAgent).AssocExtn as VoiceExtn;
            }
            else if (device is VoiceExtn)
            {
                vExtn = device as VoiceExtn;
            }
            else
            {
                Logger.Log(Level.Severe, "CancelWorkTimer message cannot handle device of type {0}", device.GetType().Name);
                rc = RTServerReturnCode.InvalidDevice;
            }

            if (vExtn != null)
            {
                // The DN is the hotdesking agent's own ID if there is one; otherwise the client's
                // extension, or, when that is blank, the DN found from the extension object.
                if (IsHotdeskingAgent(device))
                {
                    extension = device.ID;
                }
                else if (msgFromRTClient.Extn == null || msgFromRTClient.Extn.Trim() == String.Empty)
                {
                    extension = FindDNForExtension(vExtn);

                    if (Logger.ShouldLog(Level.Fine))
                    {
                        Logger.Log(Level.Fine,
                            "Cancel Worktimer request had an empty or null extension; using {0} found from extn object", extension);
                    }
                }

                // 7123 Verify that we can remove the worktimer if Classification codes are mandatory
                if ((vExtn.GetOverridingState() == AgentStates.WorkTimerWorkState) && (vExtn.IsPFWorktimer))
                {
                    DeviceCtrlActionType eAction = DeviceCtrlActionType.CancelWorkTimer;
                    msgFromRTClient = new DeviceCtrlMsg(msgFromRTClient.DevicePkey, extension, msgFromRTClient.Code,
                        eAction);
                    if (vExtn.AssocQueue is VoiceQueue)
                    {
                        VoiceQueue queue = vExtn.AssocQueue as VoiceQueue;
                        // For false positive the worktimer needs to stay
                        if (queue.IsClassificationCodeMandatory && vExtn.ClassificationCodeReceivedSinceLastIdle == false)
                        {
                            Logger.Log(Level.Warning,
                                "Intercepted device control message removing worktimer for agent {0}.  The request has been canceled because no classification code has been entered yet and queue {1} requires classification codes.",
                                device.ID, queue.ID);
                            return RTServerReturnCode.Success;
                        }
                    }
                }
            }

            SendMessageToCollector(mEnterpriseServer, device, clientHandle, clientMachineIP,
                clientUserName, node.Id, DeviceCtrlActionType.CancelWorkTimer, extension,
                msgFromRTClient.Code, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                string.Empty, msgFromRTClient.SeqNumber);
            rc = RTServerReturnCode.Success;
            return rc;
        }

        /// <summary>
        /// True only for AgentRemMKB when the agent's associated voice extension currently holds a
        /// reseize-timer make busy code. Any other action, or a missing extension or code, gives
        /// false.
        /// </summary>
        private static bool IsInvalidRemoveMakeBusy(Device device, DeviceCtrlMsg msg)
        {
            bool retVal = false;
            if (msg.ActionType == DeviceCtrlActionType.AgentRemMKB)
            {
                var vagent = device as VoiceAgent;
                var voiceExtn = vagent.AssocExtn as VoiceExtn;
                if (voiceExtn != null)
                {
                    MKBCode makebusy = voiceExtn.MKBCode;
                    if (makebusy != null && makebusy.IsReseizeTimerCode)
                    {
                        retVal = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Null and non-voice devices count as not hotdesking.
        /// </summary>
        private static bool IsHotdeskingAgent(Device device)
        {
            VoiceAgent va = device as VoiceAgent;
            return (va != null) && (va.IsHotdesking);
        }

        /// <summary>
        /// Finds the node that owns an extension for a login. It returns true with nodeID untouched
        /// when the agent's own media server owns the extension. Otherwise it searches the other
        /// voice media servers in the same cluster and, on a match, sets nodeID from that server's
        /// ID. It returns false when the agent has no voice media server or no cluster, or no owner
        /// is found.
        /// </summary>
        private static bool TranslateTargetNodeId(Device device, String extn, ref int nodeID)
        {
            VoiceMediaServer currMedia = device.MediaServer as VoiceMediaServer;
            if (currMedia == null)
            {
                return false;
            }

            if (IsHomeMediaServerForExtn(currMedia, extn))
            {
                return true;
            }

            if (currMedia.Cluster == null)
            {
                return false;
            }

            // If we didn't find the extension on the same cluster as the agent, look for the extension on other active media servers in 
            // the same cluster. We will assume that that agent can roam between any two media servers in the same cluster.
            if (Logger.ShouldLog(Level.Fine))
            {
                Logger.Log(Level.Fine, "Extension {0} not found on same media server as agent {1}, will look for extension on other nodes in cluster {2}",
                    extn, device.ID, currMedia.Cluster.Name);
            }

            var media = device.DeviceManager.Media;
            foreach (var kvp in media)
            {
                var otherMedia = kvp.Value as VoiceMediaServer;
                if (otherMedia != null &&
                    otherMedia.Cluster == currMedia.Cluster)
                {
                    if (IsHomeMediaServerForExtn(otherMedia, extn))
                    {
                        if (Logger.ShouldLog(Level.Fine))
                        {
                            Logger.Log(Level.Fine, "Found extension {0} on node {1}", extn, otherMedia.ID);
                        }
                        // TryParse writes nodeID even when it fails, leaving 0 there while the
                        // search goes on.
                        if (int.TryParse(otherMedia.ID, out nodeID))
                        {
                            return true;
                        }
                        else
                        {
                            Logger.Log(Level.Warning, "Found extension {0} on media {1} but was unable to convert the media server ID to an int value",
                                extn, otherMedia.ID);
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// An extension belongs to this server when the server's extension table has the DN, the
        /// entry was not created from the data stream, and the entry points back to this same
        /// server.
        /// </summary>
        private static bool IsHomeMediaServerForExtn(IMedia mediaServer, String extensionDn)
        {
            // Note that we cannot examine the DN property of the extension because it is not configured for AutoResume, and it is
            // AutoResume that is responsible for determining (using the HomeNodes table) which media server an extension 'belongs' to.
            // So we need to examine all extensions on the media server and check whether the extension in question is 'owned' by that media
            if (mediaServer.Extns.ContainsKey(extensionDn))
            {
                var actualExtn = mediaServer.Extns[extensionDn];
                if (actualExtn != null &&
                    !actualExtn.IsCreatedFromStream &&
                    actualExtn.MediaServer == mediaServer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the way for a login. If an agent is still logged in on the target extension of
        /// the device's voice media, that agent is logged out on its media's node; then the device
        /// itself is always sent AgentLogout. Both messages use sequence -1. The device's logout
        /// targets the agent's ID when the extension's agent hotdesks, the given DN otherwise, and
        /// the device ID when that is empty.
        /// </summary>
        public static void LogOffAgentAndExtension(EnterpriseServer es, Device device, int nodeId,
            long clientHandle, string clientMachineIP, string clientUserName, string extensionDn)
        {
            VoiceMediaServer media = device.MediaServer as VoiceMediaServer;
            string targetDN = extensionDn; // assume no hot desking

            if (media!=null)
            {
                VoiceExtn extn = media.Extns.ContainsKey(extensionDn) ? media.Extns[extensionDn] as VoiceExtn : null;
                if (extn != null)
                {
                    VoiceAgent agent = extn.AssocAgent;
                    if (agent != null)
                    {
                        if (agent.IsHotdesking)
                        {
                            targetDN = extn.AssocAgent.ID;
                        }

                        // If an agent is still logged in on this extension already, log them off
                        if (agent.AssocExtn == extn && agent.LoggedIn)
                        {
                            // Falls back to the caller's node when the media ID is not numeric.
                            int mid;
                            if (!int.TryParse(media.ID, out mid))
                            {
                                mid = nodeId;
                            }
                            SendMessageToCollector(es, extn.AssocAgent, clientHandle, clientMachineIP,
                                clientUserName, mid, DeviceCtrlActionType.AgentLogout, extensionDn,
                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                string.Empty, -1);
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(targetDN))
            {
                targetDN = device.ID;
            }
            SendMessageToCollector(es, device, clientHandle, clientMachineIP,
                clientUserName, nodeId, DeviceCtrlActionType.AgentLogout, targetDN,
                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                -1);
        }

        /// <summary>
        /// Every device-control message to the collector goes through here: the device's ID and the
        /// positional fields are packed by CreateDeviceControlMsg and sent to the given node.
        /// Callers reuse slots (Misc as loginPIN, invokerDN or notes), so the order of arguments
        /// matters.
        /// </summary>
        private static void SendMessageToCollector(EnterpriseServer es, Device device,
            long clientHandle, string clientMachineIP, string clientUserName,
            int nodeId, DeviceCtrlActionType actionType, string DN, string code,
            string groups, string invokerDN, string loginPIN,
            string sourceQueueDN, string destinationQueueDN, string callID,
            string extensionDNDNotes, short seqNumber)
        {
            es.CollectorServer.SendToCollector(nodeId,
                CollectorServerMsg.CreateDeviceControlMsg(
                clientHandle, clientMachineIP, clientUserName, seqNumber, nodeId,
                device.ID, DN, code, groups, invokerDN, loginPIN,
                sourceQueueDN, destinationQueueDN, callID,
                extensionDNDNotes, (short)actionType));
        }

        private static void SendDeviceStateQueryMessageToCollector(EnterpriseServer es,
            int nodeId, string deviceDn)
        {
            // Asks the collector to report the feature state of one DN, with the device family
            // left as unknown.
            es.CollectorServer.SendToCollector(nodeId, CollectorServerMsg.CreateDeviceStateQueryMsg(nodeId,
                deviceDn, DeviceFamily.UNKNOWN_DEVICE));
        }

        /// <summary>
        /// Returns the associated agent's ID when that agent is hotdesking, logged in and still on
        /// this extension; otherwise it returns the extension's own ID. For example, extension 2001
        /// with hotdesker 7001 logged in on it gives 7001, and after 7001 logs out it gives 2001.
        /// </summary>
        private static string FindDNForExtension(VoiceExtn extn)
        {
            String DN = null;
            VoiceAgent assocAgent = extn.AssocAgent;
            // Hot desking?
            if (IsHotdeskingAgent(assocAgent) && assocAgent != null)
            {
                if (assocAgent.LoggedIn && assocAgent.AssocExtn == extn)
                {
                    DN = assocAgent.ID;
                    if (Logger.ShouldLog(Level.Fine))
                    {
                        Logger.Log(Level.Fine, "Using extension's associated agent ID because of hotdesking");
                    }
                }
            }

            return DN ?? extn.ID;
        }
        
        /// <summary>
        /// Forwards a device control for an exchange node as an MCC control message. On MAKE_READY
        /// it also copies the employee's voice state across, both with sequence 0: if the active
        /// voice agent is in make busy with a code, AgentSetMKB with that code follows, and if it
        /// is in DND with a reason, ExtnSetDND with that reason's ID follows.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        protected void OnMCCDeviceCtrl(Node node, Device agent, DeviceCtrlMsg msg,
            long clientHandle, string clientMachineIP, string clientUserName)
        {
            DeviceControlMsg devCtrlMsg = new MCC.MCCDeviceControlMsg(msg.SeqNumber, msg.ActionType,
                node.Id, agent.ID, string.Empty, clientMachineIP, clientHandle,
                string.Empty, msg.Code, clientUserName, msg.Groups);
            devCtrlMsg.Handle();

            if (msg.ActionType == DeviceCtrlActionType.MAKE_READY)
            {
                Agent firstAgent = agent as Agent;
                Employee emp = firstAgent.Employee as Employee;
                VoiceAgent vagent = emp.ActiveVoiceAgent as VoiceAgent;
                if (vagent != null)
                {
                    if (vagent.IsMKB && vagent.MKBCode != null)
                    {
                        // Handle MKB
                        MCC.MCCDeviceControlMsg mccDeviceCtrlMsgMKB = new MCC.
                            MCCDeviceControlMsg(0, DeviceCtrlActionType.AgentSetMKB,
                            node.Id, agent.ID, string.Empty, clientMachineIP,
                            clientHandle, string.Empty, vagent.MKBCode.ID, clientUserName, msg.Groups);
                        mccDeviceCtrlMsgMKB.Handle();
                    }
                    if (vagent.IsDND && vagent.AgentNow.IfDNDThisIsTheReason != null)
                    {
                        MCC.MCCDeviceControlMsg mccDeviceCtrlMsgDND = new MCC.MCCDeviceControlMsg(0, DeviceCtrlActionType.ExtnSetDND,
                            node.Id, agent.ID, string.Empty, clientMachineIP,
                            clientHandle, string.Empty, vagent.AgentNow.IfDNDThisIsTheReason.ID, clientUserName, msg.Groups);
                        mccDeviceCtrlMsgDND.Handle();
                    }
                }
            }
        }

        /// <summary>
        /// Applies an employee-level request to the employee's agents. Login and make-ready are
        /// re-addressed to the agent pkey and re-enter OnDeviceCtrl. Other actions go to the active
        /// voice agent when isValidVoiceAgentRequest accepts them; otherwise they go to every
        /// logged-in chat, email, open media, SMS and SIP agent, followed by one Success ack.
        /// </summary>
        protected void OnEmployeeDeviceCtrl(EmployeeDeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName)
        {
            DeviceCtrlActionType actionType = msg.ActionType;
            if (actionType == DeviceCtrlActionType.AgentLogin
                || actionType == DeviceCtrlActionType.MAKE_READY)
            {
                DeviceCtrlMsg alt;
                // The agent pkey replaces the employee, groups are dropped, and the original
                // sequence number is kept.
                alt = new DeviceCtrlMsg(msg.SeqNumber, msg.AgentPkey, msg.Extn, msg.Code, msg.Misc, null, msg.ActionType);
                OnDeviceCtrl(alt, clientHandle, clientMachineIP, clientUserName);
                return;
            }

            var sMgr = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors;
            Device device = sMgr.GetDeviceByPkey(msg.EmployeePkey);
            Employee employee = (Employee)device;
            Agent agent = employee.ActiveVoiceAgent;
            bool isVoice = false;
            // With no active voice agent, the first voice agent becomes active for later calls,
            // but the local agent stays null, so this request takes the multi-agent path.
            if (agent == null)
            {
                if (employee.VoiceAgents.Any())
                {
                    employee.ActiveVoiceAgent = employee.VoiceAgents.FirstOrDefault().Value;
                    Logger.Log(this, Level.Severe, "Setting ActiveVoiceAgent [{0}] on Employee [{1}]",
                        employee.ActiveVoiceAgent.EmployeeID, employee.ID);
                }
            }
            else
            {                
                isVoice = isValidVoiceAgentRequest(agent, msg.ActionType);
                // Case - agentnow state is workwond, device control ctrl is CANCEL_WORKTIMER
                bool isInvalidRemoveWorkTimer = ((msg.ActionType == DeviceCtrlActionType.CancelWorkTimer) &&
                                                 (agent.AgentNow.EventState != AgentStates.WorkTimerWorkState));
                // Record can get stuck in inbox if the device did not go through the 
                // expected progression of states. We need to remove it
                if ((agent != null)
                    && isInvalidRemoveWorkTimer
                    && (agent.Inbox.Items.Count > 0))
                {
                    try
                    {
                        var gettingItem = agent.Inbox.Items.FirstOrDefault(
                            c => c.State == InboxItemState.ReseizeTimer);

                        if ((gettingItem != null) && (gettingItem.State == InboxItemState.ReseizeTimer))
                        {
                            Logger.Log(this, Level.Severe, "Forcing the removal of worktimer item [{0}] on Employee [{1}] AgentNow State was [{2}]",
                                employee.ActiveVoiceAgent.EmployeeID, employee.ID, agent.AgentNow.EventState);
                            // Voice inboxes use the audit removal plus an injected ACD record;
                            // other inboxes use the generic forced removal.
                            if (agent.Inbox is VoiceAgentInbox)
                            {
                                // OK, we're cutting through the protocol because this is a very special
                                // case...
                                (agent.Inbox as VoiceAgentInbox).
                                    ForceRemoveInboxItemDueToAudit(gettingItem.MessageID);
                                // Must also send an ACDRecord to Studio to mark this as done...
                                string workTimerFinishRecord = String.Format("--{0}{1}{2,-7}{3,-7}{4}00",
                                    'M', agent.MediaServer.ACDTime.ToString("HHmmss"),
                                    agent.AssocExtn.ID,
                                    agent.ID,
                                    msg.Code);
                                InjectACDRecord(agent.MediaServer.PKey, workTimerFinishRecord);
                            }
                            else
                            {
                                agent.Inbox.ForceRemovalOfInboxItem(gettingItem.MessageID);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, e);
                    }
                }
            }

            if (agent != null && isVoice)
            {
                if (msg.ActionType == DeviceCtrlActionType.AgentSetMKB
                    || msg.ActionType == DeviceCtrlActionType.ExtnSetDND)
                {
                    Guid In;

                    // MKB and DND codes that arrive as GUIDs are replaced by the code device's
                    // native ID; an unresolvable GUID is logged and sent unchanged.
                    if (Guid.TryParse(msg.Code, out In) == true)
                    {
                        Device pDevice = this.mEnterpriseServer.BALStateMachine.
                            DeviceMgrAccessors.GetDeviceByPkey(In);

                        if (pDevice != null)
                        {
                            // update the control message from sent Guid to native key
                            msg = new EmployeeDeviceCtrlMsg(msg.SeqNumber, msg.EmployeePkey,
                                msg.AgentPkey, msg.Extn, pDevice.ID, msg.ActionType, msg.Misc);
                        }
                        else
                        {
                            Logger.Log(Level.Severe, "OnEmployeeDeviceCtrl: Can not retrieve {0} code : {1}", 
                                msg.ActionType == DeviceCtrlActionType.AgentSetMKB ? "MKB" : "DND", msg.Code);
                        }
                    }
                }

                VoiceAgent va = agent as VoiceAgent;
                if (va != null && va.AssocExtn != null)
                {
                    // The DN is the associated extension, or empty for a hotdesking agent.
                    String DN = va.AssocExtn.ID; // no hot desking

                    if (agent.IsHotdesking)
                    {
                        DN = string.Empty;
                    }

                    // Clearing make busy or DND also clears it on every logged-in multimedia and
                    // SIP agent, each in its own message with sequence -1, before the voice
                    // agent's own message is sent.
                    if (msg.ActionType == DeviceCtrlActionType.AgentRemMKB || msg.ActionType == DeviceCtrlActionType.ExtnRemDND)
                    {
                        List<Agent> employeeAgents = new List<Agent>(employee.ChatAgents.Values);
                        employeeAgents.AddRange(employee.EmailAgents.Values);
                        employeeAgents.AddRange(employee.OpenMediaAgents.Values);
                        employeeAgents.AddRange(employee.SMSAgents.Values);
                        employeeAgents.AddRange(employee.SIPAgents.Values);

                        foreach (Agent item in employeeAgents)
                        {
                            if (item.LoggedIn)
                            {
                                DeviceCtrlMsg devCtrlMsg = new DeviceCtrlMsg(-1, item.PKey, msg.Extn, msg.Code, msg.ActionType);
                                OnDeviceCtrl(devCtrlMsg, clientHandle, clientMachineIP, clientUserName);
                            }
                        }
                    }
                    DeviceCtrlMsg devCtrlMsg2;
                    // The voice agent's own message keeps the client's sequence number, and the
                    // method returns without a separate ack.
                    devCtrlMsg2 = new DeviceCtrlMsg(msg.SeqNumber, va.PKey, DN, msg.Code, msg.ActionType);
                    OnDeviceCtrl(devCtrlMsg2, clientHandle, clientMachineIP, clientUserName);
                    return;
                }
            }
            else
            {
                // On this path each logged-in agent gets the request under the original sequence
                // number. An exception from any agent's OnDeviceCtrl stops the loop before the ack
                // is sent.
                List<Agent> employeeAgents = new List<Agent>(employee.ChatAgents.Values);
                employeeAgents.AddRange(employee.EmailAgents.Values);
                employeeAgents.AddRange(employee.OpenMediaAgents.Values);
                employeeAgents.AddRange(employee.SMSAgents.Values);
                employeeAgents.AddRange(employee.SIPAgents.Values);
                foreach (Agent item in employeeAgents)
                {
                    if (item.LoggedIn)
                    {
                        DeviceCtrlMsg devCtrlMsg;
                        devCtrlMsg = new DeviceCtrlMsg(msg.SeqNumber, item.PKey, msg.Extn, msg.Code, msg.ActionType);
                        OnDeviceCtrl(devCtrlMsg, clientHandle, clientMachineIP, clientUserName);
                    }
                }
                mEnterpriseServer.RealtimeServer.SendMsg(clientHandle, new SrvrAckMsg(msg.SeqNumber,
                    RealtimeRCType.ENTERPRISE, (int)RTServerReturnCode.Success));
            }
        }

        /// <summary>
        /// A request goes to the voice agent only if it is a VoiceAgent, a CancelWorkTimer finds it
        /// in the work-timer state, a SET_RING finds it in reseize timer, and it is not
        /// NotAvailable. The first test that fails returns false.
        /// </summary>
        private static bool isValidVoiceAgentRequest(Agent voiceAgent, DeviceCtrlActionType actionType)
        {
            bool retVal = true;
            if ((voiceAgent is VoiceAgent) == false)
            {
                retVal = false;
            }
            else if ((actionType == DeviceCtrlActionType.CancelWorkTimer) && (voiceAgent.AgentNow.EventState != AgentStates.WorkTimerWorkState))
            {
                retVal = false;
            }
            else if ((actionType == DeviceCtrlActionType.SET_RING) &&
                    (voiceAgent.IsReseizetimer == false))
            {
                retVal = false;
            }
            else if (voiceAgent.AgentNow.AvailableState == AgentAvailableState.NotAvailable)
            {
                retVal = false;
            }           
            return retVal;
        }

        /// <summary>
        /// Refuses to redirect a call to the queue it is already in. When the target is an agent ID
        /// on this node's media, the redirect is allowed only if that agent is logged in at the
        /// media's ACD time with an associated device, and toDN is then rewritten to that device's
        /// DN (through FindDNForExtension for an extension). Targets that are not agents, and nodes
        /// without statistics media, are allowed unchanged.
        /// </summary>
        protected bool AllowRedirect(Node node, string fromDN, ref string toDN)
        {
            if (string.Compare(fromDN, toDN) == 0)
            {
                Logger.Log(this, Level.Severe, "Cannot perform a Redirect to the same path");
                return false;
            }
            bool allow = true;
            var mgr = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors;
            // The node's numeric ID, as a string, is the key for the media lookup.
            IStatisticsMedia media = mgr.GetMedia(node.Id.ToString()) as IStatisticsMedia;
            if (media != null)
            {
                // 6.2 this is only for Communications Manager nodes
                if (media.Agents.ContainsKey(toDN))
                {
                    allow = false;
                    VoiceAgent vagent = media.Agents[toDN] as VoiceAgent;
                    if (vagent != null &&
                        vagent.IsLoggedIn(media.ACDTime))
                    {
                        Device dest0 = vagent.GetAssocExtn(media.ACDTime);
                        if (dest0 != null &&
                            !string.IsNullOrEmpty(dest0.ID))
                        {
                            VoiceExtn dest = dest0 as VoiceExtn;
                            toDN = dest == null
                                ? dest0.ID
                                : FindDNForExtension(dest);

                            allow = true;
                        }
                    }
                }
            }

            return allow;
        }

        /// <summary>
        /// Wraps one piece of offboard call content as a conversation event and feeds it to the
        /// node for the media. The call ID serves as both the global call linkage and the
        /// connection's call ID, and the reporting extension is the connection's device and the
        /// only DN device. The cause is TrackingId and the time is the call-tracking clock in UTC.
        /// </summary>
        private static void HandleOffboardCallMessageInfo(global::Elderix.PlatformGateway.Messaging.EventType type, Guid media, string extn, string callId, string contentType, string content)
        {
            var node = EnterpriseServer.GetInstance().NodeMgr.GetNode(media);
            var messageInfoItem = new global::Elderix.PlatformGateway.Messaging.MessageInfoItem() { ContentTypeAndSubtype = contentType, Contents = content };
            var messageInfoList = new List<global::Elderix.PlatformGateway.Messaging.MessageInfoItem>() { messageInfoItem };
            var evt = new global::Elderix.PlatformGateway.Messaging.ConversationEvent()
            {
                CallLinkageData = new global::Elderix.PlatformGateway.Messaging.ConversationLinkageData { GlobalCallId = callId },
                ConnectionID = new global::Elderix.PlatformGateway.Messaging.ConnectionId() { DeviceId = extn, CallId = callId },
                DeviceIds = new List<global::Elderix.PlatformGateway.Messaging.DeviceId>() { new global::Elderix.PlatformGateway.Messaging.DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.DN, extn) },
                EventType = type,
                Cause = global::Elderix.PlatformGateway.Messaging.EventCause.TrackingId,
                Time = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.CallTracking.CurrentTime.ToUniversalTime(),
                MessageInfo = messageInfoList
            };

            node.OnNewRecordReceived(evt);
        }

        /// <summary>
        /// Null stays null, and single quotes are doubled as DataTable filter literals require.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}

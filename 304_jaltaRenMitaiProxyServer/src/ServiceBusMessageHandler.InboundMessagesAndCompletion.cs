/*
 * Drains a shared concurrent queue of device-control messages and runs each one on its own
 * background task. Each task finds the message's call-control node and makes sure the source line
 * is monitored there. It then dispatches on the control-message type, either to a Perform helper
 * or straight to a MiTAI engine call that carries a tag GUID and a completion callback. The
 * completion handlers turn engine return codes into response reasons and either raise an event,
 * publish a work-item completion, or reply to the MassTransit request context stored under the
 * returned tag. A monitored-device cache and the last outpulse time are shared by all tasks, and
 * static helpers read agent and extension rows from site configuration to find reporting DNs and a
 * node's silent-monitor code.
 */
using Elderix.Routing.Workflow.Common.Telephony;
using MassTransit;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Softphone;
using jaltaRen.Common;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Lookup;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.MitaiProxyServer;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IConsumeContextPerformRequestHelp = MassTransit.IConsumeContext<jaltaRen.Server.Messaging.PerformRequestHelp>;
using IConsumeContextTagSilentMonitor = MassTransit.IConsumeContext<jaltaRen.Server.Messaging.TagSilentMonitor>;
using static jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine;


namespace jaltaRen.MitaiProxyServer
{
    public partial class ServiceBusMessageHandler
    : global::MassTransit.Consumes<AgentAcceptRequest>.All
    , global::MassTransit.Consumes<AgentHoldWorkItem>.All
    , global::MassTransit.Consumes<AgentRemoveHoldOnWorkItem>.All
    , global::MassTransit.Consumes<WorkItemCompleteRequest>.All
    , global::MassTransit.Consumes<WorkItemTransferred>.All
    , global::MassTransit.Consumes<WorkItemTransferredExternally>.All
    , global::MassTransit.Consumes<SetAccountCode>.All
    , global::MassTransit.Consumes<TagSilentMonitor>.Context
    , global::MassTransit.Consumes<PerformRequestHelp>.Context
    , global::MassTransit.Consumes<PerformConsultationCall>.All
    , global::MassTransit.Consumes<OriginateConversation>.Context
    , global::MassTransit.Consumes<AddDeviceToConference>.Context
    , global::MassTransit.Consumes<CancelMessage>.All
    , global::MassTransit.Consumes<SwapHoldMessage>.All
    , global::MassTransit.Consumes<Dtmf>.All
    {

        /// <summary>
        /// It will loop until the concurrentqueue empties.
        /// </summary>
        private void ProcessInboundMessages()
        {
            // Messages added while the queue is draining are picked up by the same loop. The
            // method returns once every message has been scheduled, not once they have run,
            // because nothing waits on the tasks it starts.
            while (mInboundMessageQueue.Any())
            {
                // Dequeue a message - if it is null it is ignored.
                ClientDeviceControlMessage msg = null;
                // TryDequeue can fail if another reader takes the item between Any and this call.
                // In that case msg stays null, the message is skipped, and the loop checks the
                // queue again.
                mInboundMessageQueue.TryDequeue(out msg);
                if (msg != null)
                {
                    // This try only covers scheduling the task. An exception thrown inside the
                    // task body is caught and logged inside the task instead.
                    try
                    {
                        // Each message gets its own task, so commands for the same line can run at
                        // the same time and finish in any order. The task is never awaited or
                        // observed, so its result does not reach this method.
                        Task.Factory.StartNew(() => {
                          try
                          {
                            // A node ID with no matching node leaves node null. The null then
                            // causes an exception inside ValidateDeviceMonitor, which that method
                            // catches, so the message is dropped after logging.
                            var node = Controller.Instance.SoftphoneServer.GetCallControlNode(msg.NodeID);

                            // Commands run only once the engine reports the source line as
                            // monitored. If validation fails, the message is discarded without a
                            // retry and only a warning or exception is logged.
                            if (ValidateDeviceMonitor(msg.SourceLine, node, msg.FromDeviceType))
                            {
                                // Some cases call the engine directly with a fresh tag and the
                                // catch-all completion callback. Others hand the message and node
                                // to a Perform helper that manages its own engine calls.
                                switch (msg.ControlMessageType)
                                {
                                    case ControlMessageType.AnswerCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing AnswerCall on DN [{0}] Node [{1}]", msg.SourceLine, node.NodeID);
                                        PerformAnswerCall(msg, node);
                                        break;
                                    case ControlMessageType.HoldCall:
                                        // A new tag per command goes both into this Info line and
                                        // to the engine, so the later catch-all completion log can
                                        // be matched to the request that caused it.
                                        Guid holdCallTag = Guid.NewGuid();
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing HoldCall on DN [{0}] Node [{1}] CallID [{2}] Tag [{3}]", msg.SourceLine, node.NodeID, msg.CallID.ID, holdCallTag);
                                        node.MitaiEngine.HoldCall(holdCallTag, mMitaiCompletionCallBack, msg.SourceLine, msg.CallID.ID);
                                        break;
                                    case ControlMessageType.RetrieveCall:
                                        Guid retrieveCallTag = Guid.NewGuid();
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing RetrieveCall on DN [{0}] Node [{1}] CallID [{2}] Tag [{3}]", msg.SourceLine, node.NodeID, msg.CallID.ID, retrieveCallTag);
                                        node.MitaiEngine.RetrieveCall(retrieveCallTag, mMitaiCompletionCallBack, msg.SourceLine, msg.CallID.ID);
                                        break;
                                    case ControlMessageType.ClearCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing ClearCall on DN [{0}] Node [{1}]", msg.SourceLine, node.NodeID);
                                        PerformHangupCall(msg, node);
                                        break;
                                    case ControlMessageType.DesktopIgniteTransfer:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing DekstopIgnite TransferCall on DN [{0}] Node [{1}] CallID [{2}] Destination [{3}]", msg.SourceLine, node.NodeID, msg.CallID.ID, msg.DestinationDN);
                                        PerformTransferCall(msg, node);
                                        break;
                                    case ControlMessageType.BlindTransfer:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing BlindTransfer on DN [{0}] Node [{1}] CallID [{2}] Destination [{3}]", msg.SourceLine, node.NodeID, msg.CallID.ID, msg.DestinationDN);
                                        PerformBlindTransfer(msg, node);
                                        break;
                                    case ControlMessageType.ConsultationCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing ConsultationCall for DN [{0}] Node [{1}] CallID [{2}] Destination [{3}]", msg.SourceLine, node.NodeID, msg.CallID.ID, msg.DestinationDN);
                                        PerformConsultationCall(msg, node);
                                        break;
                                    case ControlMessageType.CancelConsultationCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing CancelConsultationCall for DN [{0}] Node [{1}] CallID [{2}]", msg.SourceLine, node.NodeID, msg.CallID.ID);
                                        PerformCancelConsultationCall(msg, node);
                                        break;
                                    case ControlMessageType.SetAccountCode:
                                        Guid setAccountCodeTag = Guid.NewGuid();
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing SetAccountCode on DN [{0}] Node [{1}] Code [{2}] CallID [{3}] Tag [{4}]", msg.SourceLine, node.NodeID, msg.Code, msg.CallID.ID, setAccountCodeTag);
                                        // The account code is sent before the call ID here,
                                        // matching the engine method's parameter order.
                                        node.MitaiEngine.SetAccountCode(setAccountCodeTag, mMitaiCompletionCallBack, msg.SourceLine, msg.Code, msg.CallID.ID);
                                        break;
                                    case ControlMessageType.MakeCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing MakeCall on DN [{0}] Node [{1}] Destination [{2}]", msg.SourceLine, node.NodeID, msg.DestinationDN);
                                        PerformMakeCall(msg, node);
                                        break;
                                    case ControlMessageType.MakeSilentCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing MakeSilentCall on DN [{0}] Node [{1}] Destination [{2}]", msg.SourceLine, node.NodeID, msg.DestinationDN);
                                        PerformSilentMonitor(msg, node);
                                        break;
                                    case ControlMessageType.ListenInCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing ListenInCall on DN [{0}] Node [{1}] Destination [{2}] CallID [{3}] CorrelationID [{4}]", msg.SourceLine, node.NodeID, msg.DestinationDN, msg.CallID.ID, msg.CorrelationID);
                                        PerformRequestHelp(msg, node);
                                        break;
                                    case ControlMessageType.CoachCall:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing CoachCall on DN [{0}] Node [{1}] Destination [{2}] CallID [{3}] CorrelationID [{4}] Coach Mode [{5}]", msg.SourceLine, node.NodeID, msg.DestinationDN, msg.CallID.ID, msg.CorrelationID, msg.CoachMode);

                                        // The correlation ID arrives as a string. Its parsed GUID
                                        // becomes the engine tag, and the coach completion handler
                                        // looks up the waiting request context by the tag the
                                        // engine returns.
                                        Guid coachCallCorrelationID = Guid.Empty;
                                        Guid.TryParse(msg.CorrelationID, out coachCallCorrelationID);
                                        // A correlation ID that fails to parse leaves Guid.Empty,
                                        // and so does one that parses to the empty GUID. Either
                                        // way this return leaves the task lambda, so no engine
                                        // call is made and the coach completion handler never runs
                                        // for this request.
                                        if (coachCallCorrelationID == Guid.Empty)
                                        {
                                            Logger.Log(this, Level.Warn, "ServiceBusMessageHandler: Executing CoachCall on DN [{0}] : Invalid correlation ID", msg.SourceLine);
                                            return;
                                        }
                                        node.MitaiEngine.CoachCall(coachCallCorrelationID, mCoachCallCompletionCallBack, msg.DestinationDN, msg.CoachMode, msg.CallID.ID);
                                        break;
                                    case ControlMessageType.CoachAll:
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing CoachAll on DN [{0}] Node [{1}] Destination [{2}] CallID [{3}] CorrelationID [{4}] Coach Mode [{5}]", msg.SourceLine, node.NodeID, msg.DestinationDN, msg.CallID.ID, msg.CorrelationID, msg.CoachMode);
                                        Guid coachAllCorrelationID = Guid.Empty;
                                        Guid.TryParse(msg.CorrelationID, out coachAllCorrelationID);
                                        if (coachAllCorrelationID == Guid.Empty)
                                        {
                                            Logger.Log(this, Level.Warn, "ServiceBusMessageHandler: Executing CoachAll on DN [{0}] : Invalid correlation ID", msg.SourceLine);
                                            return;
                                        }
                                        // Same correlation rules as CoachCall, but the result goes
                                        // to the CoachAll completion handler.
                                        node.MitaiEngine.CoachAll(coachAllCorrelationID, mCoachAllCompletionCallBack, msg.DestinationDN, msg.CoachMode, msg.CallID.ID);
                                        break;
                                    case ControlMessageType.Conference:
                                        // Conference, Invite and SwapHold log nothing here; their
                                        // helpers take the message and node as they are.
                                        PerformConferenceCall(msg, node);
                                        break;
                                    case ControlMessageType.Invite:
                                        PerformInvite(msg, node);
                                        break;
                                    case ControlMessageType.SwapHold:
                                        PerformSwapHold(msg, node);
                                        break;
                                    case ControlMessageType.RedirectCall:
                                        Guid redirectCallTag = Guid.NewGuid();
                                        Logger.Log(this, Level.Info, "ServiceBusMessageHandler: Executing RedirectCall on DN [{0}] Node [{1}] Destination [{2}] Tag [{3}]", msg.SourceLine, node.NodeID, msg.DestinationDN, redirectCallTag);
                                        // The engine's RedirectCall takes the call ID before the
                                        // source line, unlike HoldCall and RetrieveCall, which
                                        // take the source line first.
                                        node.MitaiEngine.RedirectCall(redirectCallTag, mMitaiCompletionCallBack, msg.CallID.ID, msg.SourceLine, msg.DestinationDN);
                                        break;
                                    case ControlMessageType.OutpulseDigits:
                                        Guid outpulseDigitsTag = Guid.NewGuid();
                                        // once in a while the OutpulseDigits put in the queue may cause a sync problem
                                        // this is done to pause just in case more than one is queued in the same moment
                                        if (DateTime.Compare(mLastOutpulseTime, DateTime.Now) == 0)
                                        {
                                            Thread.Sleep(jaltaRen.MitaiProxyServer.Properties.Settings.Default.MillisecondPauseBetweenQueueOutpulseCommands);
                                        }
                                        Logger.Log(this, Level.Info, "Queue OutpulseDigits command with Tag [{0}] LastTimeDigitPressed [{1}]", outpulseDigitsTag, msg.LastTimeDigitPressed.ToString("HH:mm:ss.fff"));
                                        node.MitaiEngine.OutpulseDigits(outpulseDigitsTag, mMitaiCompletionCallBack, msg.SourceLine, msg.Digits);
                                        // The time is recorded after the engine call, so the next
                                        // OutpulseDigits message compares against the moment this
                                        // command was queued.
                                        mLastOutpulseTime = DateTime.Now;
                                        break;
                                    default:
                                        // Unknown types are logged and dropped; no response is
                                        // sent for them.
                                        Logger.Log(this, Level.Warn, "Received Un-supported ControlMessageType: [{0}]", msg.ControlMessageType.ToString());
                                        break;
                                }
                            }
                          }
                          catch (Exception taskEx)
                          {
                              // Exceptions are logged inside the task rather than rethrown. A
                              // failing command therefore does not stop other queued commands or
                              // leave the task's exception unobserved.
                              Logger.Log(this, taskEx);
                          }
                        });
                        
                    }
                    catch (Exception ex)
                    {
                        // Only failures in starting the task reach this handler; the loop then
                        // continues with the next message.
                        jaltaRen.Framework.Common.Logging.Logger.Log(this, ex);
                    }
                }
            }
        }

        /// <summary>
        /// The result is true only when the engine reports dn monitored and the "dn|NodeID" key is
        /// in mMonitoredDevices. For example, DN 2001 on a node whose NodeID is N uses the key
        /// "2001|N". Any exception is logged and the method returns false.
        /// </summary>
        private bool ValidateDeviceMonitor(string dn, MitaiCallControlNode node,DeviceTypes fromDeviceType)
        {
            bool success = false;
            try
            {
                var monitoredDevice = string.Format("{0}|{1}",dn,node.NodeID);
                // Only an uncached key triggers a monitor request; cached keys go straight to the
                // final check below.
                if (!mMonitoredDevices.ContainsKey(monitoredDevice))
                {
                    MonitoredDevice dev = new MonitoredDevice(dn, node.NodeID);
                    Logger.Log(this, Level.Info, "ServiceBusMessageHandler: setting monitor on DN [{0}] Node [{1}]", dn, node);

                    // A Queue30 source gets a queue monitor and every other device type gets a
                    // phone monitor. Either way, engine events for the DN are delivered to the new
                    // MonitoredDevice's handler.
                    if (fromDeviceType == DeviceTypes.Queue30)
                    {
                        node.MitaiEngine.SetQueueMonitor(Guid.NewGuid(), mMitaiCompletionCallBack, dev.MitaiEventCallbackHandler, dn);
                    }
                    else
                    {
                        node.MitaiEngine.SetPhoneMonitor(Guid.NewGuid(), mMitaiCompletionCallBack, dev.MitaiEventCallbackHandler, dn);
                    }

                    // loop a max of 1 sec waiting for the monitor to be set
                    const int MAX_LOOP = 10;
                    const int WAIT_TIME = 100;
                    // The loop polls at most 10 times with 100 ms sleeps, so it waits up to about
                    // one second and stops early once the engine reports the DN monitored. The
                    // sleeps block this task's thread-pool thread.
                    for (int loopCtr = 0; !node.MitaiEngine.DeviceManager.IsDeviceMonitored(dn) && loopCtr < MAX_LOOP; loopCtr++)
                    {
                        Thread.Sleep(WAIT_TIME);
                    }
                    // The device is cached only once the engine reports it monitored, so a
                    // timed-out poll leaves it uncached and a later message sets the monitor again.
                    if (node.MitaiEngine.DeviceManager.IsDeviceMonitored(dn))
                    {
                        mMonitoredDevices[monitoredDevice] = monitoredDevice;
                    }
                }

                // Both conditions are needed: the engine must report the DN monitored now, and the
                // key must be cached. A fresh monitor that timed out above fails the second check.
                if (node.MitaiEngine.DeviceManager.IsDeviceMonitored(dn) && mMonitoredDevices.ContainsKey(monitoredDevice))
                {
                    Logger.Log(this, Level.Debug, "ServiceBusMessageHandler: DN [{0}] Node [{1}] is being monitored.", dn, node);
                    success = true;
                }
                else
                {
                    Logger.Log(this, Level.Warn, "ServiceBusMessageHandler: Unable to set monitor on DN [{0}] Node [{1}]", dn, node);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return success;
        }


        #region Silent Monitor Misc

        /// <summary>
        /// The device row's FKNode is looked up in the agent table when isAgent is true and in the
        /// extension table otherwise. The SilentMonitor value of that node row is returned. If the
        /// device row is missing, the node key stays empty and the method returns an empty string.
        /// </summary>
        static private string GetSilentMonitorFac(Guid devicePKey, bool isAgent)
        {
            Guid nodePKey = Guid.Empty;
            string silentMonitorFac = String.Empty;

            try
            {
                // first get the node
                if (isAgent)
                {
                    tblConfig_AgentRow agentRow = Controller.Instance.DSYourSite.tblConfig_Agent.FindByPkey(devicePKey);
                    if (agentRow != null)
                    {
                        nodePKey = agentRow.FKNode;
                    }
                }
                else
                {
                    tblConfig_ExtensionRow extensionRow = Controller.Instance.DSYourSite.tblConfig_Extension.FindByPkey(devicePKey);
                    if (extensionRow != null)
                    {
                        nodePKey = extensionRow.FKNode;
                    }
                }

                // then get the silent monitor code from that node
                if (!nodePKey.Equals(Guid.Empty))
                {
                    // The node row from FindByPkey is dereferenced directly. If it is missing, the
                    // resulting exception is logged below and the empty string is returned.
                    silentMonitorFac = Controller.Instance.DSYourSite.tblEnterpriseConfig_Node.FindByPkey(nodePKey).SilentMonitor;
                }
            }
            catch (Exception ex)
            {
                // Any lookup exception is logged, and whatever value was set before the failure is
                // returned.
                Logger.Log(ex);
            }

            return silentMonitorFac;
        }

        /// <summary>
        /// The agent table is checked first, so a key found there returns the agent's Reporting
        /// value with isAgent true even if the extension table also holds it. Otherwise the
        /// extension's Reporting value is returned with isAgent false. If neither table has the
        /// key, the result is an empty string with isAgent false.
        /// </summary>
        static private string GetAgentOrExtensionDn(Guid devicePKey, out bool isAgent)
        {
            // isAgent is set before the try so the out parameter has a value even if a lookup
            // throws.
            isAgent = false;
            string dn = string.Empty;

            try
            {
                // First try Agents
                tblConfig_AgentRow agentRow = Controller.Instance.DSYourSite.tblConfig_Agent.FindByPkey(devicePKey);
                if (agentRow != null)
                {
                    dn = agentRow.Reporting;
                    isAgent = true;
                    return dn;
                }

                // Now try agent extensions
                tblConfig_ExtensionRow extensionRow = Controller.Instance.DSYourSite.tblConfig_Extension.FindByPkey(devicePKey);
                if (extensionRow != null)
                {
                    dn = extensionRow.Reporting;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return dn;
        }

        #endregion

        #region MitaiCompletionCallHandlers

        /// <summary>
        /// All defined parameters should be assigned.
        /// </summary>
        /// <param name="miTaiReturn">IMiTAIReturn</param>
        /// <returns>OriginateResponseReason</returns>
        private OriginateResponseReason GetResponseReasonFromMiTai(IMiTAIReturn miTaiReturn)
        {
            // assign the parameters

            OriginateResponseReason responseReason = OriginateResponseReason.Unhandled;

            // Codes map to reasons exactly as listed, and both 1215 and 1279 give ParameterError.
            // Any code not listed, for example 1300, falls to Unhandled, which is also the initial
            // value.
            switch (miTaiReturn.ReturnCode)
            {
                // when there is no error
                case 0:
                    responseReason = OriginateResponseReason.Success;
                    break;
                case 1215:
                case 1279:
                    responseReason = OriginateResponseReason.ParameterError;
                    break;
                case 1219:
                    responseReason = OriginateResponseReason.DeviceAlreadyMonitored;
                    break;
                case 1235:
                    responseReason = OriginateResponseReason.UnableToAnswer;
                    break;
                case 1233:
                    responseReason = OriginateResponseReason.UnableToCallListenIn;
                    break;
                case 1241:
                    responseReason = OriginateResponseReason.BusyDevice;
                    break;
                case 1245:
                    responseReason = OriginateResponseReason.NonResponsiveDevice;
                    break;
                default:
                    responseReason = OriginateResponseReason.Unhandled;
                    break;
            }

            // don't log success results
            if (responseReason != OriginateResponseReason.Success)
            {
                // The value logged under the Node label is miTaiReturn.ReturnType.
                Logger.Log(this, Level.Info, "GetResponseReasonFromMiTai - Tag: [{0}] - Node: [{1}] - Code: [{2} {3}]", miTaiReturn.Tag, miTaiReturn.ReturnType, miTaiReturn.ReturnCode, responseReason.ToString());
            }

            return responseReason;
        }

        /// <summary>
        /// This is the "catch all" handler.
        /// </summary>
        /// <param name="miTaiReturn">IMiTAIReturn</param>
        private void MitaiCompletionCallBackhandler(IMiTAIReturn miTaiReturn)
        {
            try
            {
                // The cast to MITAI_RETURN_CODE is used only to add the code's name to the log
                // line.
                MITAI_RETURN_CODE miTAIReturnCode = (MITAI_RETURN_CODE)miTaiReturn.ReturnCode;

                Logger.Log(this, Level.Info, "MitaiCompletionCallBackhandler - Tag: [{0}] - Node: [{1}] - Code: [{2} {3}]", miTaiReturn.Tag, miTaiReturn.ReturnType, miTaiReturn.ReturnCode, miTAIReturnCode);

                // Subscribers to MitaiReturnCodeReceived run synchronously on the thread that
                // delivered the completion. An exception thrown by a subscriber is caught and
                // logged here.
                if (MitaiReturnCodeReceived != null)
                {
                    MitaiReturnCodeReceived(this, new MitaiReturnCodeEventArgs(miTaiReturn));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Handles results of MiTai call SnapShotInfo made when ClientDeviceControlMessage fails in processing for answer result code.
        /// </summary>
        /// <param name="miTaiReturn">MiTai snapshot results</param>
        private void ProcessSnapShotOnAnswerFailed(IMiTAIReturn miTaiReturn)
        {
            try
            {
                MITAI_RETURN_CODE miTAIReturnCode = (MITAI_RETURN_CODE)miTaiReturn.ReturnCode;

                // This direct cast throws if the return is not a SnapShotInfoDeviceStateReturn,
                // and the catch below logs it. The handler therefore only works as the callback
                // for SnapShotInfo requests.
                SnapShotInfoDeviceStateReturn deviceState = (SnapShotInfoDeviceStateReturn)miTaiReturn;
                String deviceText = deviceState.ToString();

                Logger.Log(this, Level.Info, "{0} - ProcessSnapShotOnAnswerFailed::SnapShotInfo rc= [{1}] - SnapShotInfo= [{2}]", this, miTAIReturnCode, deviceText);

                ClientDeviceControlMessage clientDeviceControlMessage;
                // TryRemove is evaluated first, so the stored message is removed for this tag even
                // when the device is not idle or its work timer is active. A later snapshot with
                // the same tag then finds nothing to publish.
                if (mClientDeviceCtrlMessageCollection.TryRemove(miTaiReturn.Tag, out clientDeviceControlMessage) &&
                    deviceState.CallState == (int)CallState.Idle &&
                    deviceState.IsWorkTimerActive == 0)
                {
                    // The work item is reported complete only when the device is idle with no
                    // active work timer, using the call ID, device, line and media details saved
                    // with the failed answer message.
                    PublishWorkItemCompleted(clientDeviceControlMessage.GlobalCallId.GlobalCallId, clientDeviceControlMessage.DeviceId, clientDeviceControlMessage.SourceLine, clientDeviceControlMessage.MediaSpecificInfo);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Message callback handler for Request Help.
        /// All defined parameters should be assigned
        /// </summary>
        /// <param name="miTaiReturn">IMiTAIReturn</param>
        private void RequestHelpCompletionCallBackHandler(IMiTAIReturn miTaiReturn)
        {
            try
            {
                MITAI_RETURN_CODE miTAIReturnCode = (MITAI_RETURN_CODE)miTaiReturn.ReturnCode;

                Logger.Log(this, Level.Info, "RequestHelpCompletionCallBackHandler - Tag: [{0}] - Node: [{1}] - Code: [{2} {3}]", miTaiReturn.Tag, miTaiReturn.ReturnType, miTaiReturn.ReturnCode, miTAIReturnCode);

                // Need to convert our return parameters from the MiTAI return object to an OriginateResponseReason type and pass it to the bus object (PerformSilentMonitorResponse) that is expected by the requestor.
                //
                OriginateResponseReason responseReason = GetResponseReasonFromMiTai(miTaiReturn);
                Logger.Log(this, Level.Info, "RequestHelpCompletionCallBackHandler - Publishing MassTransit PerformSilentMonitorResponse - Correlation ID: [{0}] Reason: [{1}]", miTaiReturn.Tag, responseReason.ToString());

                // Fist we need to remove our MassTransit ServiceBusMessageContext (IConsumeContextPerformRequestHelp) associated with the tag_correlationID from our dictionary
                // and pass the return to the IPC object that was sent in the message to the proxy server to the requestor via an object to respond on.
                //
                ((IConsumeContextPerformRequestHelp)RemoveServiceBusMessageContext(miTaiReturn.Tag)).Respond(new PerformSilentMonitorResponse(
                    miTaiReturn.Tag,
                    String.Empty,
                    Guid.Empty,
                    String.Empty,
                    SilentMonitorLevel.DTMF,
                    String.Empty,
                    responseReason));
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Message callback handler for the Coach Call.
        /// All defined parameters should be assigned.
        /// </summary>
        /// <param name="miTaiReturn">IMiTAIReturn</param>
        private void CoachCallCompletionCallBackHandler(IMiTAIReturn miTaiReturn)
        {
            try
            {
                MITAI_RETURN_CODE miTAIReturnCode = (MITAI_RETURN_CODE)miTaiReturn.ReturnCode;

                Logger.Log(this, Level.Info, "CoachCallCompletionCallBackHandler - Tag: [{0}] - Node: [{1}] - Code: [{2} {3}]", miTaiReturn.Tag, miTaiReturn.ReturnType, miTaiReturn.ReturnCode, miTAIReturnCode);

                // Need to convert our return parameters from the MiTAI return object to an OriginateResponseReason type and pass it to the bus object (PerformSilentMonitorResponse) that is expected by the requestor.
                //
                OriginateResponseReason responseReason = GetResponseReasonFromMiTai(miTaiReturn);
                Logger.Log(this, Level.Info, "CoachCallCompletionCallBackHandler - Publishing MassTransit PerformSilentMonitorResponse - Correlation ID: [{0}] Reason: [{1}]", miTaiReturn.Tag, responseReason.ToString());

                // Fist we need to remove our MassTransit ServiceBusMessageContext associated with the tag_correlationID from our dictionary
                // and pass the return to the IPC object that was sent in the message to the proxy server to the requestor via an object to respond on.
                //
                ((IConsumeContextTagSilentMonitor)RemoveServiceBusMessageContext(miTaiReturn.Tag)).Respond(new PerformSilentMonitorResponse(
                    miTaiReturn.Tag,
                    String.Empty,
                    Guid.Empty,
                    String.Empty,
                    SilentMonitorLevel.DTMF,
                    String.Empty,
                    responseReason));
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Message callback handler for the Coach All.
        /// All defined parameters should be assigned.
        /// </summary>
        /// <param name="miTaiReturn">IMiTAIReturn</param>
        private void CoachAllCompletionCallBackHandler(IMiTAIReturn miTaiReturn)
        {
            try
            {
                MITAI_RETURN_CODE miTAIReturnCode = (MITAI_RETURN_CODE)miTaiReturn.ReturnCode;

                Logger.Log(this, Level.Info, "CoachAllCompletionCallBackHandler - Tag: [{0}] - Node: [{1}] - Code: [{2} {3}]", miTaiReturn.Tag, miTaiReturn.ReturnType, miTaiReturn.ReturnCode, miTAIReturnCode);

                // Need to convert our return parameters from the MiTAI return object to an OriginateResponseReason type and pass it to the bus object (PerformSilentMonitorResponse) that is expected by the requestor.
                //
                OriginateResponseReason responseReason = GetResponseReasonFromMiTai(miTaiReturn);
                Logger.Log(this, Level.Info, "CoachAllCompletionCallBackHandler - Publishing MassTransit PerformSilentMonitorResponse - Correlation ID: [{0}] Reason: [{1}]", miTaiReturn.Tag, responseReason.ToString());

                // Fist we need to remove our MassTransit ServiceBusMessageContext associated with the tag_correlationID from our dictionary
                // and pass the return to the IPC object that was sent in the message to the proxy server to the requestor via an object to respond on.
                //
                ((IConsumeContextTagSilentMonitor)RemoveServiceBusMessageContext(miTaiReturn.Tag)).Respond(new PerformSilentMonitorResponse(
                    miTaiReturn.Tag,
                    String.Empty,
                    Guid.Empty,
                    String.Empty,
                    SilentMonitorLevel.DTMF,
                    String.Empty,
                    responseReason));
            }
            catch (Exception ex)
            {
                // Failures while removing, casting or responding are logged, and the requestor
                // gets no reply.
                Logger.Log(this, ex);
            }
        }

        #endregion

    }
}

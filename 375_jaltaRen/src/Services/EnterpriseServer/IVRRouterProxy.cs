/*
 * Takes reporting messages and diagnostic requests off a MassTransit bus for the enterprise
 * server. Reporting messages (device, condition, callback queue, callback agent and phone events)
 * are serialized into VWM record strings. Depending on a setting, each record goes straight to the
 * VWM SmdrNode or into a concurrent queue that Pulse later drains in bulk. Request handlers read
 * agent, queue, inbox and linked-call state through the EnterpriseServer singleton's BAL state
 * machine, and every one replies from a finally block with either data and Success or the caught
 * exception. Static concurrent dictionaries keep per-port line states and per-node HPiQ port
 * states across instances, and Pulse sums slow-drain seconds that drive SafeMode.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using MassTransit;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Reporting.Conditions;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.Reporting.Voice;
using Elderix.Routing.Common.Reporting.Voice.Callbacks;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using static jaltaRen.BAL.DataAnalysis.VWM;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using LinkedCall = jaltaRen.Server.Messaging.Diagnostics.LinkedCall;
using Queue = jaltaRen.BAL.DataAnalysis.Devices.Queue;
using AgentInbox = jaltaRen.Server.Messaging.Diagnostics.AgentInbox;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Proxy class for routing server consumer and producer.
    /// </summary>
    public class IVRRouterProxy :
        Consumes<DeviceReportingDataRequest>.All,
        Consumes<ConditionReportingDataRequest>.All,
        Consumes<CallbackQueueReportingDataRequest>.All,
        Consumes<CallbackAgentEventReportingDataRequest>.All,
        Consumes<DeviceDataEventArgs>.All,
        Consumes<ClearAgentStateRequest>.Context,
        Consumes<AgentInboxRequest>.Context,
        Consumes<LinkedCallsRequest>.Context,
        Consumes<AgentStatRequest>.Context,
        Consumes<ClearAgentIntervalRequest>.Context,
        Consumes<ClearQueueIntervalRequest>.Context,
        Consumes<QueueStatRequest>.Context
    {
        /// <summary>
        /// Proxy VWM SmdrNode to access the node member functions
        /// </summary>
        private SmdrNode m_vwmNode;

        /// <summary>
        /// Set after the first "node missing" critical log so that FileRecord logs it once, not on
        /// every message, while the VWM node stays absent.
        /// </summary>
        private bool alreadyWarnedVWMNodeIsMissing = false;

        /// <summary>
        /// Retrieve the SmdrNode
        /// </summary>
        public SmdrNode VwmNode
        {
            // Resolves the node lazily and caches it once found; while the lookup returns null,
            // every access repeats the config wait and the lookup.
            get
            {
                if (m_vwmNode == null)
                {
                    // wait till config is loaded
                    while (!IsConfigLoaded())
                    {
                        // Blocks the calling thread, polling every two seconds with no timeout, so
                        // the first message to reach FileRecord before configuration loads stalls
                        // its consumer until the cached dataset appears.
                        Thread.Sleep(2000);
                    }

                    // The `as` cast yields null when the VWM node is absent or is not an SmdrNode,
                    // and either case counts as missing from here on.
                    m_vwmNode = EnterpriseServer.GetInstance().NodeMgr.GetNodeByMediaType(NodeTypes.VWM) as SmdrNode;
                }

                // Posted on every access, not only on the first lookup, with the missing-node
                // condition as its flag, so the alarm tracks whether the node is currently null.
                AsyncAlarmClient.PostGeneralAlarm(
                    AlarmIdentifiers.VwmNodeMissing,
                    string.Empty,
                    m_vwmNode == null);
                return m_vwmNode;
            }
        }

        private bool IsConfigLoaded()
        {
            // Configuration counts as loaded once the global cached dataset has been assigned; no
            // other readiness signal is checked.
            return (Global.CachedYoursiteDS != null);
        }

        // use this queue to enqueue all VWMs, go through in pulse
        private ConcurrentQueue<VWMRecord> mRecordQueue = new ConcurrentQueue<VWMRecord>();

        /// <summary>
        /// Process DEVICE vwms (from port events)
        /// </summary>
        /// <param name="request">The vwm request</param>
        public void Consume(DeviceReportingDataRequest request)
        {
            // ShouldLog is checked first so request.ToString() and the string formatting are
            // skipped when Info logging is off.
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, new Token(typeof(DataServerHost)),
                    string.Format("SendDeviceReportingData :Receive data {0}", request.ToString()));
            }

            // Each reporting handler differs only in the VWM type argument, which picks the data
            // contract used to serialize the request in FileRecord.
            FileRecord<VWMPort>(request.DateTimeUTC, request); // only device reporting data.
        }

        /// <summary>
        /// Process Condition vwms
        /// </summary>
        /// <param name="request">The condition request</param>
        public void Consume(ConditionReportingDataRequest request)
        {
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, new Token(typeof(DataServerHost)),
                    string.Format("SendConditionReportingData :Receive data {0}", request.ToString()));
            }

            FileRecord<VWMCondition>(request.DateTimeUTC, request);
        }

        /// <summary>
        /// Process Callback queue vwms
        /// </summary>
        /// <param name="request">The callback queue request</param>
        public void Consume(CallbackQueueReportingDataRequest request)
        {
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, new Token(typeof(DataServerHost)),
                    string.Format("SendCallbackQueueReportingData :Receive data {0}", request.ToString()));
            }

            FileRecord<VWMQueue>(request.DateTimeUTC, request);
        }

        /// <summary>
        /// Process Callback Agent Event vwms
        /// </summary>
        /// <param name="request">The agent event request</param>
        public void Consume(CallbackAgentEventReportingDataRequest request)
        {
            if (Logger.ShouldLog(Level.Info))
            {
                Logger.Log(Level.Info, new Token(typeof(DataServerHost)),
                    string.Format("SendCallbackAgentEventReportingData :Receive data {0}", request.ToString()));
            }

            FileRecord<VWMAgent>(request.DateTimeUTC, request);
        }

        /// <summary>
        /// Send DeviceDataEvents to VWM
        /// </summary>
        /// <param name="args">The device data event args to file as a VWM record</param>
        public void Consume(DeviceDataEventArgs args)
        {
            // Updates the port's line state before filing, so GetTotalPortUsageCount already
            // reflects this event by the time the record is filed or queued.
            UpdatePortUsageCount(args.DN, args.PhoneState);
            FileRecord<VWMPhone>(args.DateTimeUTC, args);
        }

        /// <summary>
        /// Responds with Linked Calls requested by keystroke ctl+shift+j in the RccDiagGui
        /// </summary>
        /// <param name="context">The consumed message context</param>
        public void Consume(IConsumeContext<LinkedCallsRequest> context)
        {
            LinkedCallsRequest request = context.Message;
            LinkedCallsResponse response = new LinkedCallsResponse(request.CorrelationId);
            try
            {
                // Returns null when the state machine or call tracking is not ready; Select on
                // null then throws, and the catch reports that exception in the response.
                IEnumerable<ConvMetadata> activeLinksCalls = GetActiveLinkedCalls();
                // Each distinct linked-call metadata object is flattened into the diagnostic
                // LinkedCall shape, with the ID list and the participants rendered as strings.
                response.LinkedCalls = activeLinksCalls.Select(p => new LinkedCall
                {
                    ANI = p.ANI,
                    DNIS = p.DNIS,
                    IDString = p.GetLinkedIDListString(),
                    Participants = p.GetParticipantDevicesAsString()
                }).ToList();
                // Success is only set after the whole list is built; on any exception it is not
                // set here and the exception travels in the response instead.
                response.Success = true;
            }
            catch (Exception exception)
            {
                response.Exception = exception;
            }
            finally
            {
                // Responding in finally means the requester always gets a reply carrying its
                // CorrelationId, whether the lookup succeeded or threw.
                context.Respond(response);
            }
        }

        /// <summary>
        /// Responds with an Agent's stat for a given intervalTime
        /// </summary>
        /// <param name="context">The consumed message context</param>
        public void Consume(IConsumeContext<AgentStatRequest> context)
        {
            EnterpriseServer server = EnterpriseServer.GetInstance();
            AgentStatRequest request = context.Message;
            AgentStatResponse response = new AgentStatResponse(request.CorrelationId);
            try
            {
                // When the state machine or call tracking is unavailable, no stats are copied and
                // Success is not set, but a response is still sent.
                if (server.BALStateMachine != null && server.BALStateMachine.DeviceMgrAccessors.CallTracking != null)
                {
                    // The node ID is passed as its string form, matching how reporting DNs are
                    // keyed per node.
                    Agent agent = server.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(request.NodeId.ToString(), request.AgentId);
                    ConvAgent convAgent = agent as ConvAgent;
                    if (convAgent != null)
                    {
                        // Fetches, through GetCreateAgentInterval, the per-period interval record
                        // for the requested interval time, which the reflection loop below reads
                        // from.
                        AgnAgentInterval agentInterval = convAgent.AgentByPeriod.GetCreateAgentInterval(request.IntervalTime);
                        // Copies values by property name: every public property of the response
                        // DTO is looked up on the interval object, and names with no match keep
                        // the DTO's default value.
                        foreach (PropertyInfo intervalData in response.IntervalData.GetType().GetProperties())
                        {
                            PropertyInfo agentIntervalPropInfo = agentInterval.GetType().GetProperty(intervalData.Name);
                            if (agentIntervalPropInfo != null)
                            {
                                // A value whose type does not fit the DTO property makes SetValue
                                // throw, which ends the copy and is returned as the response
                                // exception.
                                intervalData.SetValue(response.IntervalData, agentIntervalPropInfo.GetValue(agentInterval, null));
                            }
                        }
                        response.Success = true;
                    }
                }
            }
            catch (Exception exception)
            {
                response.Exception = exception;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Responds to ClearAgentIntervalRequest
        /// </summary>
        /// <param name="context">The consumed message context</param>
        public void Consume(IConsumeContext<ClearAgentIntervalRequest> context)
        {
            EnterpriseServer server = EnterpriseServer.GetInstance();
            ClearAgentIntervalRequest request = context.Message;
            ClearAgentIntervalResponse response = new ClearAgentIntervalResponse(request.CorrelationId);
            try
            {
                if (server.BALStateMachine != null && server.BALStateMachine.DeviceMgrAccessors.CallTracking != null)
                {
                    Agent agent = server.BALStateMachine.DeviceMgrAccessors.GetAgentByReportingDN(request.NodeId.ToString(), request.AgentId);
                    ConvAgent convAgent = agent as ConvAgent;
                    if (convAgent != null)
                    {
                        AgnAgentInterval agentInterval = convAgent.AgentByPeriod.GetCreateAgentInterval(request.IntervalTime);
                        AgentPerformanceStats agentPerformanceStats = new AgentPerformanceStats();
                        // AgentPerformanceStats is used only as a list of property names; each
                        // matching writable property on the agent interval is reset.
                        foreach (PropertyInfo performanceStat in agentPerformanceStats.GetType().GetProperties())
                        {
                            PropertyInfo agentIntervalPropInfo = agentInterval.GetType().GetProperty(performanceStat.Name);
                            if (agentIntervalPropInfo != null && agentIntervalPropInfo.CanWrite)
                            {
                                // The boxed value is an int 0, so a matching property of another
                                // numeric type makes SetValue throw; properties zeroed before that
                                // point stay zeroed and the exception is reported.
                                agentIntervalPropInfo.SetValue(agentInterval, 0);
                            }
                        }
                        response.Success = true;
                    }
                }
            }
            catch (Exception exception)
            {
                response.Exception = exception;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Responds to ClearQueueIntervalRequest
        /// </summary>
        /// <param name="context">The consumed message context</param>
        public void Consume(IConsumeContext<ClearQueueIntervalRequest> context)
        {
            EnterpriseServer server = EnterpriseServer.GetInstance();
            ClearQueueIntervalRequest request = context.Message;
            ClearQueueIntervalResponse response = new ClearQueueIntervalResponse(request.CorrelationId);
            try
            {
                if (server.BALStateMachine != null && server.BALStateMachine.DeviceMgrAccessors.CallTracking != null)
                {
                    Queue queue = server.BALStateMachine.DeviceMgrAccessors.GetQueue(request.NodeId.ToString(), request.QueueId);
                    ConvQueue convQueue = queue as ConvQueue;
                    if (convQueue != null)
                    {
                        // Same pattern as the agent clear: find the queue's period record for the
                        // requested interval, then zero the fields named by QueuePerformanceStats.
                        QueueByPeriodData queueData = convQueue.IntervalData.GetCreateQueueInterval(request.IntervalTime);
                        QueuePerformanceStats queuePerformanceStats = new QueuePerformanceStats();
                        foreach (PropertyInfo performanceStat in queuePerformanceStats.GetType().GetProperties())
                        {
                            PropertyInfo queuePropInfo = queueData.GetType().GetProperty(performanceStat.Name);
                            if (queuePropInfo != null && queuePropInfo.CanWrite)
                            {
                                // Read-only properties are skipped by the CanWrite check; for
                                // example, a computed total with only a getter keeps its value.
                                queuePropInfo.SetValue(queueData, 0);
                            }
                        }
                        response.Success = true;
                    }
                }
            }
            catch (Exception exception)
            {
                response.Exception = exception;
            }
            finally
            {
                context.Respond(response);
            }
        }


        /// <summary>
        /// Responds to QueueStatRequest
        /// </summary>
        /// <param name="context">The consumed message context</param>
        public void Consume(IConsumeContext<QueueStatRequest> context)
        {
            EnterpriseServer server = EnterpriseServer.GetInstance();
            QueueStatRequest request = context.Message;
            QueueStatResponse response = new QueueStatResponse(request.CorrelationId);
            try
            {
                if (server.BALStateMachine != null && server.BALStateMachine.DeviceMgrAccessors.CallTracking != null)
                {
                    Queue queue = server.BALStateMachine.DeviceMgrAccessors.GetQueue(request.NodeId.ToString(), request.QueueId);
                    ConvQueue convQueue = queue as ConvQueue;
                    if (convQueue != null)
                    {
                        QueueByPeriodData queueData = convQueue.IntervalData.GetCreateQueueInterval(request.IntervalTime);
                        QueuePerformanceStats queuePerformanceStats = new QueuePerformanceStats();
                        // Iterates the response DTO's properties and pulls same-named values from
                        // the queue period record, so the DTO defines which fields are returned.
                        foreach (PropertyInfo performanceStat in response.IntervalData.GetType().GetProperties())
                        {
                            PropertyInfo queuePropInfo = queueData.GetType().GetProperty(performanceStat.Name);
                            if (queuePropInfo != null)
                            {
                                performanceStat.SetValue(response.IntervalData, queuePropInfo.GetValue(queueData, null));
                            }
                        }
                    }
                    // Placed outside the convQueue check, so Success is set once call tracking is
                    // available, whether or not the queue lookup returned a ConvQueue.
                    response.Success = true;
                }
            }
            catch (Exception exception)
            {
                response.Exception = exception;
            }
            finally
            {
                context.Respond(response);
            }
        }


        /// <summary>
        /// Retrieves active linked calls
        /// </summary>
        /// <returns>An Enumerable list of active calls.</returns>
        public IEnumerable<ConvMetadata> GetActiveLinkedCalls()
        {
            // Stays null unless the BAL state machine and call tracking both exist; callers
            // receive null, not an empty sequence.
            IEnumerable<ConvMetadata> linkedCalls = null;

            EnterpriseServer server = EnterpriseServer.GetInstance();
            if (server.BALStateMachine != null && server.BALStateMachine.DeviceMgrAccessors.CallTracking != null)
            {
                // The linked-call map can hold the same metadata object under several keys, so
                // Distinct reduces the values to one entry per object by equality.
                linkedCalls = server.BALStateMachine.DeviceMgrAccessors.CallTracking.GetAllLinkedCalls().Values.Distinct();
            }

            return linkedCalls;
        }

        /// <summary>
        /// Get Agent Inbox
        /// </summary>
        /// <param name="context">Consumer of request message</param>
        public void Consume(IConsumeContext<AgentInboxRequest> context)
        {
            AgentInboxRequest request = context.Message;
            AgentInboxResponse response = new AgentInboxResponse(request.CorrelationId);
            try
            {
                EnterpriseServer server = EnterpriseServer.GetInstance();
                // Unlike the stat handlers, a missing state machine is reported as an exception in
                // the response rather than a silent Success of false.
                if (server.BALStateMachine == null || server.BALStateMachine.DeviceMgrAccessors.CallTracking == null)
                    throw new Exception(string.Format("Server cannot process GetAgentInbox for agent {0}", request.AgentId));

                // With NodeId 0, any node's agent with this ID matches, and the first found is
                // used.
                Agent agent = GetAgent(request.AgentId, request.NodeId, server);
                if (agent == null)
                    throw new KeyNotFoundException(string.Format("Could not find Agent [{0}] on NodeId [{1}]", request.AgentId, request.NodeId == 0 ? "unspecified" : request.NodeId.ToString()));

                // When no node was given, the node is taken from the found agent's media ID,
                // converted from its string form to an int.
                int nodeID = request.NodeId;
                if (nodeID == 0)
                    nodeID = Convert.ToInt32((agent as ConvAgent).GetMediaID());

                AgNode agNode = server.GetNode(nodeID) as AgNode;

                // If the inbox item list is null, neither Success nor an exception is set and the
                // response goes back empty.
                List<IAgentInboxItem> inboxList = agent.Inbox.Items;
                if (inboxList != null)
                {
                    IAgentInboxItem inboxItem = null;
                    // Maps the requested inbox state onto one or more item states; for example,
                    // InCall also matches items in IdlePrimaryLine or PreparingAgent, and the
                    // first match in list order wins.
                    switch (request.InboxState)
                    {
                        case AgentInboxState.Dialing:
                            inboxItem = inboxList.FirstOrDefault(inbox => inbox.State == InboxItemState.DialingCallback || inbox.State == InboxItemState.DialingCallback);
                            break;

                        case AgentInboxState.InCall:
                            inboxItem = inboxList.FirstOrDefault(inbox => inbox.State == InboxItemState.InCall
                                || inbox.State == InboxItemState.IdlePrimaryLine || inbox.State == InboxItemState.PreparingAgent);
                            break;

                        case AgentInboxState.OnHold:
                            // Hold detection goes through the IsOnHold extension, so any item
                            // state it classes as held is matched, not one fixed value.
                            inboxItem = inboxList.FirstOrDefault(inbox => inbox.State.IsOnHold());
                            break;

                        case AgentInboxState.Conferencing:
                            inboxItem = inboxList.FirstOrDefault(inbox => inbox.State == InboxItemState.InCallConferencing);
                            break;

                        default:
                            inboxItem = null;
                            break;
                    }

                    // Only the first matching item is returned, copied into the diagnostic
                    // AgentInbox with its state rendered as a string.
                    if (inboxItem != null)
                    {
                        response.Inbox = new AgentInbox(inboxItem.MessageID)
                        {
                            State = inboxItem.State.ToString(),
                            FromAddress = inboxItem.FromAddress,
                            ToAddress = inboxItem.ToAddress,
                            QueueId = inboxItem.QueueID,
                            Native = inboxItem.Native
                        };

                        response.Success = true;
                    }
                    else
                        response.Exception = new Exception("No agent inbox was found for the requested criteria");
                }
            }
            catch (Exception exception)
            {
                response.Exception = exception;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Clears the agent state on the server
        /// </summary>
        /// <param name="context">Consumer of request message</param>
        public void Consume(IConsumeContext<ClearAgentStateRequest> context)
        {

            ClearAgentStateRequest request = context.Message;
            ClearAgentStateResponse response = new ClearAgentStateResponse(request.CorrelationId);
            try
            {
                EnterpriseServer server = EnterpriseServer.GetInstance();
                if (server.BALStateMachine == null || server.BALStateMachine.DeviceMgrAccessors.CallTracking == null)
                {
                    // Logs at Critical before throwing so the failure is recorded server-side as
                    // well as returned in the response.
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical, "Server cannot process ClearAgentState for agent {0}. BALStateMachine is not initialized!", request.AgentId);
                    throw new Exception(string.Format("Server cannot process ClearAgentState for agent {0} nodeID {1}. BALStateMachine is not initialized!", request.AgentId, request.NodeId));
                }
                // ForceClear is passed through unchanged; how the clear behaves is decided
                // entirely inside EnterpriseServer.ClearAgentState.
                server.ClearAgentState(request.AgentId, request.NodeId, request.ForceClear);
                response.Success = true;
            }
            catch (Exception exception)
            {
                response.Exception = exception;
            }
            finally
            {
                context.Respond(response);
            }
        }

        /// <summary>
        /// Get the total port usage count
        /// </summary>
        /// <returns>Total number of off-hook port</returns>
        public static int GetTotalPortUsageCount()
        {
            int count = 0;
            try
            {
                // Counts ports in Normal or Multiline state; for example, ports A=Normal,
                // B=Multiline and C in any other non-idle state give 2. Idle ports are never
                // present because UpdatePortUsageCount removes them.
                count = mPortUsage.Count(arg => (arg.Value == ePrimeLineState.Normal
                    || arg.Value == ePrimeLineState.Multiline));//EPL-6573: count multiline state as nornal for call on multiple appearance line
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return count;
        }

        /// <summary>
        /// Indicates whether the IVRRouterProxy is running in Safe Mode.
        /// Safe Mode means that the IVRRouterProxy is taking too much time to
        /// process the VWMRecord backlog. In this situation, we must discard
        /// VWMRecords to catch up, and prevent RAM from being consumed uncontrollably.
        /// </summary>
        static internal bool SafeMode
        {
            // Safe mode level of 60.0 means 60s. This is based on our 60s EnterpriseServer
            // warning threshold. A pulse call taking longer than a few seconds should be abnormal.
            get { return WarningCounter >= 60.0; }
        }

        /// <summary>
        /// Seconds spent in consecutive slow pulses (over one second each); a pulse of one second
        /// or less resets it to zero. Static, so it is shared by every instance.
        /// </summary>
        internal static double WarningCounter = 0;

        /// <summary>
        /// Pulse proccess the VWMRecord queue
        /// </summary>
        public void Pulse()
        {
            // Reads the field, not the VwmNode property, so Pulse never blocks waiting for
            // configuration; it returns and leaves the queue untouched. Records are only queued
            // after FileRecord has resolved the node, so the field is set by then.
            if (m_vwmNode == null) // the node is not online
                return; // drop the records

            // The count is snapshotted once, so records enqueued while this loop runs wait for the
            // next pulse, and a steady stream of input cannot keep one pulse running indefinitely.
            int recordCount = mRecordQueue.Count;
            if (recordCount == 0)
                return;

            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // The loop stops once the snapshotted count has been dequeued; recordCount is then
                // what is left, which the safe-mode log reports.
                while (recordCount > 0)
                {
                    VWMRecord pVWMRecord;
                    // On the pulse path this is the only consumer of the queue, so a failed
                    // dequeue while the snapshot says records remain is treated as abnormal and
                    // ends the loop.
                    if (mRecordQueue.TryDequeue(out pVWMRecord))
                    {
                        m_vwmNode.OnVWMRecordReceived(pVWMRecord.TimeStamp, pVWMRecord.Record);
                        recordCount--;
                    }
                    else
                    {
                        // Breaking here avoids spinning forever on a count that can no longer be
                        // satisfied.
                        Logger.Log(Level.Critical, "IVRRouterProxy::Pulse() - cannot dequeue from the VwmRecord queue");
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                // Timing sits in finally so a pulse that throws still counts toward
                // WarningCounter.
                if (sw.Elapsed > TimeSpan.FromSeconds(1))
                {
                    Logger.Log(Level.Warn, "IVRRouterProxy::Pulse() took {0}", sw.Elapsed);
                    // For example, consecutive slow pulses of 25 s, 20 s and 16 s add up to 61,
                    // which reaches the 60 threshold and makes SafeMode true until a fast pulse
                    // resets it.
                    WarningCounter += sw.Elapsed.TotalSeconds;
                    if (WarningCounter >= 60.0)
                    {
                        Logger.Log(Level.Critical, "Spent {0} in IVRRouterProxy::Pulse() consecutively. Queue size {1}. Switching to safe mode", sw.Elapsed, recordCount);
                    }
                }
                else
                {
                    // Any pulse finishing within one second clears the accumulated time, so only
                    // an unbroken run of slow pulses enters safe mode.
                    WarningCounter = 0;
                }
            }
        }

        /// <summary>
        /// Port information for HPiQ
        /// </summary>
        private class HPiQDetails
        {
            /// <summary>
            /// The current state of the port
            /// </summary>
            public HPiQState State;

            /// <summary>
            /// The given callID
            /// </summary>
            public string CallID = "";

            /// <summary>
            /// Initialize a HPiQ port details object.
            /// </summary>
            /// <param name="state">The state to set this port to</param>
            /// <param name="callID">The callID the port is to be assigned too</param>
            public HPiQDetails(HPiQState state, string callID)
            {
                State = state;
                CallID = callID;
            }
        }

        /// <summary>
        /// Port DN to latest non-idle line state, static and shared across all instances; an entry
        /// exists only while the port is not idle.
        /// </summary>
        static ConcurrentDictionary<string, ePrimeLineState> mPortUsage = new ConcurrentDictionary<string, ePrimeLineState>();
        // outer key is the nodeID to represent a specific node instance
        static ConcurrentDictionary<int, ConcurrentDictionary<string, HPiQDetails>> mHPiQUsage = new ConcurrentDictionary<int, ConcurrentDictionary<string, HPiQDetails>>();
        /// <summary>
        /// Update the hpiq port information
        /// </summary>
        /// <param name="args">The port information</param>
        internal static void UpdateHPiQPort(HPiQArgs args)
        {
            // Creates the node's inner dictionary on first use; a new empty dictionary is
            // constructed on every call even when the node already has one.
            var nodeIDHPiQUsage = mHPiQUsage.GetOrAdd(args.NodeId, new ConcurrentDictionary<string, HPiQDetails>());

            switch (args.Action)
            {
                case HPiQAction.AddOrUpdatePort:
                    // Inserts the port if absent; an existing entry is kept, and the two
                    // assignments below then overwrite its fields in place.
                    nodeIDHPiQUsage.GetOrAdd(args.PortDn, new HPiQDetails(args.State, args.CallID));
                    // Fields are set on the stored object rather than swapped as a whole entry;
                    // the two writes are separate, so a concurrent reader may briefly see the new
                    // State with the old CallID.
                    nodeIDHPiQUsage[args.PortDn].State = args.State;
                    nodeIDHPiQUsage[args.PortDn].CallID = args.CallID;
                    break;

                case HPiQAction.RemovePort:
                    // Removing a port that is not present is a no-op; TryRemove alone would also
                    // tolerate a missing key.
                    if (nodeIDHPiQUsage.ContainsKey(args.PortDn))
                    {
                        HPiQDetails port;
                        nodeIDHPiQUsage.TryRemove(args.PortDn, out port);
                    }
                    break;
            }
        }

        /// <summary>
        /// Check whether there are available ports at this time
        /// </summary>
        /// <returns>Port availablity</returns>
        internal static bool AvailableHPiQPorts(int nodeId, string callId)
        {
            // An unknown node gets an empty inner dictionary registered and the count is 0, so the
            // result is false.
            var nodeIDHPiQUsage = mHPiQUsage.GetOrAdd(nodeId, new ConcurrentDictionary<string, HPiQDetails>());
            // A port counts as available if it is on-hook or already assigned to this call; for
            // example, an off-hook port holding callId "X" still counts for a request with "X".
            return nodeIDHPiQUsage.Count(port => port.Value.State == HPiQState.On_Hook || port.Value.CallID == callId) > 0;
        }

        /// <summary>
        /// Retrieves the agent
        /// </summary>
        /// <param name="agentId">The agent id</param>
        /// <param name="nodeId">The node id</param>
        /// <param name="server">The enterprise server</param>
        /// <returns>The agent</returns>
        private static Agent GetAgent(string agentId, int nodeId, EnterpriseServer server)
        {
            // Scans every agent in order and takes the first ID match; nodeId 0 skips the node
            // check, otherwise the media ID string must equal the node number's string, for
            // example "3" for node 3.
            Agent agent = server.BALStateMachine.DeviceMgrAccessors.Agents.Values.FirstOrDefault(
                    ag => ag.ID == agentId && ((nodeId == 0) || (ag.GetMediaID() == nodeId.ToString())));
            return agent;
        }

        /// <summary>
        /// Serialize the file and file a vwm record
        /// </summary>
        /// <typeparam name="T">The type of record to serialize</typeparam>
        /// <param name="timeStamp">The time stamp of the VWM</param>
        /// <param name="graph">The graph object to serialize</param>
        private void FileRecord<T>(DateTime timeStamp, object graph)
        {
            // Incoming timestamps are converted to local time before filing, so the VWM node
            // receives local times whether the record is queued or sent directly.
            timeStamp = timeStamp.ToLocalTime();

            // Reading VwmNode here can block until configuration loads; once the node is known
            // missing, messages are discarded with no queuing.
            if (VwmNode == null)
            {
                if (!alreadyWarnedVWMNodeIsMissing)
                {
                    Logger.Log(Level.Critical, new Token(typeof(DataServerHost)),
                        "VWM Node does not exist. VWM filing and pegging is disabled.");
                    alreadyWarnedVWMNodeIsMissing = true;
                }
                return;
            }

            // T selects the data contract used for serialization; a null result means nothing is
            // filed.
            string record = VWM.SerializeDataContract<T>(graph);
            if (record != null)
            {
                // When the setting is on, records wait in mRecordQueue for Pulse; when it is off,
                // the node is called synchronously on the bus consumer's thread.
                if (Properties.Settings.Default.ProcessVwmRecordsOnMainThread)
                {
                    mRecordQueue.Enqueue(new VWMRecord { TimeStamp = timeStamp, Record = record });
                }
                else
                {
                    // Goes through the property rather than the field, though the check above has
                    // already resolved and cached the node.
                    VwmNode.OnVWMRecordReceived(timeStamp, record);
                }
            }
        }

        /// <summary>
        /// Track the line state for all the ports so we can
        /// - get the number of lines that's off-hook
        /// - send to Enterprise Manager upon request
        /// </summary>
        /// <param name="portDN">The port dn</param>
        /// <param name="lineState">The line state</param>
        private void UpdatePortUsageCount(string portDN, ePrimeLineState lineState)
        {
            try
            {
                // IDLE removes the port so that the dictionary holds only ports in use; removing
                // an absent port is a no-op.
                if (lineState == ePrimeLineState.IDLE) //remove it
                {
                    ePrimeLineState temp;
                    mPortUsage.TryRemove(portDN, out temp);
                }
                else if (!mPortUsage.TryAdd(portDN, lineState))  //otherwise update it
                {
                    // TryAdd failing means the port already has an entry, so its state is
                    // overwritten with the latest value.
                    mPortUsage[portDN] = lineState;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }
}

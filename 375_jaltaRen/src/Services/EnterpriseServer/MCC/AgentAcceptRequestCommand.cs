/*
 * Handles a request for an agent on offboard media to accept a conversation, and turns it into a
 * device-control message for that media's collector. Voice conversations and agents on other media
 * are ignored. An auto-answer request goes to a background task that polls the tracked call for
 * about two seconds and then republishes the request on the service bus with
 * IsReadyToAnswerSelfCalling set. A plain request goes to HandleOffboardAgentAccept. For an agent
 * already in a talk state, that method returns early and records a Called event only when no call
 * leg exists. Otherwise it resolves a native call ID and sends the accept to the collector.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Server.Messaging;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class AgentAcceptRequestCommand : MCCRouterCommand
    {
        /// <summary>
        /// Request being handled; every method reads MessageID, AgentID and the flags from here,
        /// except the ready flag, which Handle passes to HandleOffboardAgentAccept.
        /// </summary>
        private AgentAcceptRequest m_message;

        public AgentAcceptRequestCommand(AgentAcceptRequest message, EnterpriseServer enterpriseServer) : base(enterpriseServer)
        {
            m_message = message;
            Logger.Log(Level.Debug, "New AgentAcceptRequestCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
        }

        public override void Handle()
        {
            Logger.Log(Level.Debug, "Handling AgentAcceptRequestCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
            try
            {
                // Voice conversations are accepted through another message path, so the command
                // stops before any agent lookup, and the finally block still counts the message.
                if (m_message.IsVoiceConversation())
                {
                    if (Logger.ShouldLog(Level.Warning))
                    {
                        Logger.Log(Level.Warning, "Ignoring AgentAcceptRequestCommand for a VoiceAgent expecting MiTAI message to trigger agent accept: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
                    }
                    return;
                }

                var agent = getAgent(m_message.AgentID);

                if (agent != null)
                {
                    // Only offboard media are handled here; AgentAcceptedWorkItemCommand tests the
                    // opposite condition.
                    if (MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType))
                    {
                        if (m_message.IsAutoAnswer)
                        {
                            // The wait runs on a thread-pool thread so Handle returns at once.
                            // Exceptions thrown inside the task are not caught by the surrounding
                            // try, and the processed counter is bumped before the wait finishes.
                            Task.Run(() =>
                            {
                                WaitforRingingEventAndPublish(agent);
                            });
                        }
                        else
                            HandleOffboardAgentAccept(agent, m_message.IsReadyToAnswerSelfCalling);
                    }
                }
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception handling AgentAcceptedWorkItemCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}]", m_message.MessageID, m_message.EventTime, m_message.AgentID);
                Logger.Log(ex);
            }

            finally
            {
                // Incremented on every exit path, including the voice early return and caught
                // exceptions.
                ServiceBusCounters.ServiceBusMessagesProcessed += 1;
            }
        }

        /// <summary>
        /// Waits for the call to show a MediaServingEnds event or a device-ID entry for this agent,
        /// then republishes the request. Any path that passes the employee and call checks reaches
        /// the publish, whether or not the wait succeeded.
        /// </summary>
        private void WaitforRingingEventAndPublish(Agent agent)
        {
            if (agent.Employee == null)
            {
                Logger.Log(Level.Error, "Offboard Agent {0} on media {1} does not have an associated employee. Conversation data cannot be generated and credited.", agent.ID, agent.MediaServer.ID);
                return;
            }

            // This is an offboard employee because it was a device delivered event from offboard media, so because we are handling an AgentAcceptRequestCommand that means we need to get at the conversation handle
            var call = getMessage(m_message.MessageID);

            if (call == null)
            {
                Logger.Log(Level.Error, "Cannot accept call as there is no call with CallID. MessageID[{0}], AgentID[{1}], LineUri[{2}]", m_message.MessageID, m_message.AgentID, agent.Employee.LineUri);
                return;
            }

            int counter = 0;

            // The events are copied once here, so the loop condition tests this copy on every
            // pass. Unless the copy already holds MediaServingEnds, the loop ends through one of
            // the two breaks below.
            var eventDataList = call.Events.ToList();
            while (!eventDataList.Any(c => (c as ConversationEventData).ConversationEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.MediaServingEnds))
            {
                System.Threading.Thread.Sleep(100);
                counter++;
                string nativeCallID = string.Empty;
                // counter is incremented after each 100 ms sleep, so this branch first runs on the
                // 21st pass, about 2.1 seconds in, and always leaves the loop.
                if (counter > 20)
                {
                    var selfCall = GetSelfCallWithNativeDeliveredCallID(m_message.MessageID);
                    // The self call's single entry is copied only when the live call has no
                    // mapping and the self call has exactly one, so an existing mapping is never
                    // overwritten. nativeCallID is used only in the log line.
                    if (selfCall != null && call.CallIdsByDeviceIds.Count == 0 && selfCall.CallIdsByDeviceIds.Count == 1)
                    {
                        nativeCallID = selfCall.CallIdsByDeviceIds.ElementAt(0).Value;
                        // use self call's info to correct the call info on the live call
                        call.CallIdsByDeviceIds.Add(selfCall.CallIdsByDeviceIds.ElementAt(0).Key, selfCall.CallIdsByDeviceIds.ElementAt(0).Value);
                    }
                    Logger.Log(Level.Info, "Could not auto answer the call [{0}] - Using Native Delivered CallID: [{1}] from ConvMetaData [{2}].", call.OriginalGlobalCallId, nativeCallID, selfCall != null ? selfCall.ToString() : "N/A");
                    break;
                }

                // The agent's invocation ID in the live call's map is the same key
                // HandleOffboardAgentAccept looks up first, so finding it ends the wait early.
                if (call.CallIdsByDeviceIds.ContainsKey(agent.GetInvokationID()))
                {
                    Logger.Log(Level.Debug, "AutoAnswer is set and found call in dictionary [{0}]", call.OriginalGlobalCallId);
                    break;
                }
            }

            // The republished request carries the agent's PKey as AgentID and
            // IsReadyToAnswerSelfCalling true. If it comes back through Handle without
            // auto-answer, HandleOffboardAgentAccept skips its talk-state early return.
            AgentAcceptRequest agentAcceptRequestFromCall = new AgentAcceptRequest(m_message.MessageID, DateTime.Now,false);
            agentAcceptRequestFromCall.AgentID = agent.PKey;
            agentAcceptRequestFromCall.IsReadyToAnswerSelfCalling = true;
            mEnterpriseServer.ServiceBus.Publish(agentAcceptRequestFromCall);
        }

        /// <summary>
        /// Finds a tracked call that looks like the caller calling itself. It must have the same
        /// ANI as the call for messageID, a DNIS equal to that ANI, a non-empty device map and a
        /// last event of Conversation_Delivered. When nothing matches, FirstOrDefault yields a
        /// default pair whose Value is null, and lookup errors are logged and also give null.
        /// </summary>
        private ConvMetadata GetSelfCallWithNativeDeliveredCallID(string messageID)
        {
            ConvMetadata selfCall = null;
            try
            {
                var call = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.GetCall(messageID);
                if (call != null)
                {
                    selfCall = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.CallTracking.CallsByGlobalCallIDs.FirstOrDefault(c => c.Value.ANI == call.ANI &&
                        c.Value.DNIS == call.ANI &&
                        c.Value.CallIdsByDeviceIds != null && c.Value.CallIdsByDeviceIds.Count>0 &&
                        c.Value.Events != null && c.Value.Events.Last() != null &&
                        c.Value.Events.Last().TraceEventType == CallEventDataType.Conversation_Delivered).Value;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return selfCall;
        }

        /// <summary>
        /// Sends the accept for a plain request. It needs an employee on the agent and a tracked
        /// call, and without either it logs and returns.
        /// </summary>
        private void HandleOffboardAgentAccept(Agent agent, bool isReadyToAnswerSelfCalling)
        {
            if (agent.Employee == null)
            {
                Logger.Log(Level.Error, "Offboard Agent {0} on media {1} does not have an associated employee. Conversation data cannot be generated and credited.", agent.ID, agent.MediaServer.ID);
                return;
            }
            // This is an offboard employee because it was a device delivered event from offboard media, so because we are handling an AgentAcceptRequestCommand that means we need to get at the conversation handle
            var call = getMessage(m_message.MessageID);

            if (call == null)
            {
                Logger.Log(Level.Error, "Cannot accept call as there is no call with CallID. MessageID[{0}], AgentID[{1}], LineUri[{2}]", m_message.MessageID, m_message.AgentID, agent.Employee.LineUri);
                return;
            }

            // True is if the ringing event started before CCA receives UCMA's "delivered" event in normal scenario it happens when ringing event has 
            // not yet started in which case we need to wait for ringing event to get conversation handle before processing the AgentAccept request
            if (AgentStateHelper.IsTalkState(agent.GetOverridingState()) && !isReadyToAnswerSelfCalling)
            {
                // Call arrived before AcceptRequest, already answered
                bool callLegExists = true;
                // callLegExists starts true, so any of these suppresses the Called event below: a
                // missing platform connection, a MessageID that is not a GUID, or a failed check.
                try
                {
                    Guid messageGuid;
                    if (this.mEnterpriseServer.NodeMgr.PlatformConnection != null && Guid.TryParse(m_message.MessageID, out messageGuid))
                        callLegExists = this.mEnterpriseServer.NodeMgr.PlatformConnection.CallLegExists(m_message.MessageID);
                    else
                    {
                        Logger.Log(Level.Error, "PlatformConnection is null");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                Logger.Log(Level.Error, "No need to accept call CallID MessageID[{0}] as AgentID[{1}] LineURI [{2}]  is already talking, call leg exists [{3}]", m_message.MessageID, m_message.AgentID, agent.Employee.LineUri, callLegExists);
                // A Called event is generated only when the platform reports no leg. It names the
                // agent's line endpoint and is stamped with the request's UTC time and the call's
                // current media.
                if (!callLegExists)
                {
                    base.GenerateConversationEvent(new DeviceId(DeviceType.EndPoint, agent.Employee.LineUri),
                        null,
                        global::Elderix.PlatformGateway.Messaging.EventType.Called,
                        global::Elderix.PlatformGateway.Messaging.EventCause.normal,
                        m_message.EventTime.UtcDateTime, m_message.MessageID, call.CurrentMedia.ID, String.Empty);
                }
                // An agent in a talk state never gets a device-control accept, whatever the leg
                // check returned.
                return;
            }

            string nativeCallID = null;

            // The direct mapping from the agent's invocation ID wins; the fallback below runs only
            // when it is absent.
            if (call.CallIdsByDeviceIds.ContainsKey(agent.GetInvokationID()))
            {
                nativeCallID = call.CallIdsByDeviceIds[agent.GetInvokationID()];
                Logger.Log(Level.Debug, "The call delivered event for [{0}]", nativeCallID);
            }

            if (nativeCallID == null)
            {
                // No native mapping of the globalCallId and the globalCallId is not a native id - search for an entry where the device id is a native id, use first token of the nativeID
                var callIdDeviceInfo = "";
                call.CallIdsByDeviceIds.ToList().ForEach(f => callIdDeviceInfo += string.Format("{0} : {1},", f.Key, f.Value));
                // Walks the map in reverse enumeration order and takes the first entry whose value
                // parses as an integer. Example: entries {K1: "x9", K2: "4521"} reversed give K2
                // first, so nativeCallID becomes "4521".
                var nativeDeviceId = call.CallIdsByDeviceIds.Reverse().FirstOrDefault(f =>
                {
                    int value = 0;

                    // If parsed successfully, it is a device ID, a name of device ID is in the value.
                    if (int.TryParse(f.Value, out value))
                    {
                        value.ToString();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                });
                Logger.Log(Level.Debug, "CallIdByDevice output:{0}", callIdDeviceInfo);

                // The default pair that FirstOrDefault returns when no value was numeric fails
                // this check, leaving nativeCallID null.
                if (nativeDeviceId.Key != null)
                {
                    nativeCallID = nativeDeviceId.Value;
                    Logger.Log(Level.Debug, "nativeDeviceId found {0}-{1}", nativeDeviceId.Key, nativeDeviceId.Value);
                }

                if (nativeCallID == null)
                {
                    Logger.Log(Level.Error, "No call id found associated with this agent ID");
                    Logger.Log(Level.Error, "Cannot accept call as there is no native call ID. MessageID[{0}], AgentID[{1}]", m_message.AgentID, agent.GetInvokationID());
                    return;
                }
            }

            // send Accept (Agent State Message)
            if (nativeCallID != null)
            {
                try
                {
                    // The media server ID must parse as an integer here and again for
                    // SendToCollector. A FormatException lands in the catch below, and nothing is
                    // sent.
                    var messageAsString =
                        CollectorServerMsg.CreateDeviceControlMsg(0, m_message.Publisher, agent.Employee.LoginUserName, 0, int.Parse(agent.MediaServer.ID), agent.ID, agent.Employee.LineUri, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, nativeCallID, string.Empty, 34);

                    bool requestHelpBySupervisor = call.RequestHelpBySupervisor.ContainsKey(agent.Employee.LineUri);
                    // The correlation ID is stored only for work items that are non-ACD or where a
                    // supervisor was asked for help on this agent's line. It is set before the
                    // message goes to the collector.
                    if (call != null && (!call.IsACD || requestHelpBySupervisor) && call.CallType == NodeTypes.WorkItemMcc)
                    {
                        call.AgentAcceptedWorkItemCorrelationId = m_message.CorrelationId;
                    }
                    mEnterpriseServer.CollectorServer.SendToCollector(int.Parse(agent.MediaServer.ID), messageAsString);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "HandleOffboardAgentAccept Exception Occurred {0}", ex.ToString());
                }
            }
        }
    }
}

/*
 * Moves ACD conversations between queues, agents and external destinations. InterflowItemUnsafe
 * does the core move. It checks that the conversation is queued and resolves the target queue. It
 * then dequeues the conversation, rewrites its queue, state and priority, and publishes a
 * PendingActions state event. Finally it has the voice layer transfer the call, runs the in-queue
 * workflow, or removes the item. The queue-to-queue, agent-to-queue and agent-to-agent transfer
 * handlers either reuse that interflow, drive a FreeSwitch call transfer, or rewrite the agent
 * variables on the media record.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Elderix.PlatformGateway;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Elasticsearch;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;

using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using Timer = System.Timers.Timer;
using System.Timers;
using Elderix.Routing.Workflow.Common.Media;
using AcdConversation = Elderix.Routing.Acd.DeviceMgr.AcdConversation;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using MassTransit.Exceptions;

namespace Elderix.Routing.Acd
{
    public partial class ConversationRouter : IConversationRouter, IConversationRouterDiagnostics
    {
        //should be locked before usage
        private async Task InterflowItemUnsafe(IMediaRecord mediaRecord, String destination, bool maintainPriority,
                                        OutQueueEventCause cause = OutQueueEventCause.Interflown, AcdConversationState state = AcdConversationState.Interflowed)
        {
            // The conversation is looked up from the media record. When no conversation is found,
            // the method logs an error and returns without touching any state.
            AcdConversation conversation = GetAcdConversation(mediaRecord);
            if (conversation == null)
            {
                this.ConversationLog(Level.Error, GetConversationIdSafe(mediaRecord), "Unable to find conversation in router! Cannot dequeue the item! Item ID: {0}", GetItemId(mediaRecord));
                return;
            }

            //lets not allow an interflow until state is queued
            if (conversation.State != AcdConversationState.Queued)
            {
                this.ConversationLog(Level.Warning, mediaRecord, "Unable to interflow conversation. It is not in a queued state: [{0}]", conversation.State);
                return;
            }

            // The pending workflow action flag is cleared before the dequeue, so that the
            // conversation is no longer marked as waiting on the workflow while it moves.
            conversation.IsPendingWorkflowAction = false;

            // get the destination id - queue based only
            Guid newQueueId;
            // A destination that parses as a GUID is taken as the target queue's key. Otherwise
            // the queue is looked up by the external destination within the record's media. If
            // neither finds a queue, TryParse has left newQueueId as Guid.Empty. For example, a
            // non-GUID destination with no matching queue ends up on the external-destination
            // branches below.
            if (!Guid.TryParse(destination, out newQueueId))
            {
                // lookup the queue by the external destination
                Guid mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                QueueBase queue = mConfigProvider.GetQueueByDestination(mediaId, destination);
                if (queue != null)
                    newQueueId = queue.ID;
            }


            //// first dequeue
            try
            {
                // A failed dequeue does not stop the interflow. A request timeout is swallowed
                // silently, any other exception is logged, and the state rewrite below still runs.
                await DequeueConversation(conversation, newQueueId, DeviceTypes.Queue, cause);
            }
            catch (RequestTimeoutException)
            {

            }
            catch (Exception e)
            {
                this.ConversationLog(conversation.MediaRecord, e);
            }

            // The record is marked as a continuing conversation with cause Interflow. The in-queue
            // workflow started later can then tell it apart from a new call.
            mediaRecord.UpdateVariableData(ContinuingConversationVariable.ID, InQueueEventCause.Interflow, ContinuingConversationVariable);
            // The old queue is captured before QueueId is overwritten. It is needed for the
            // maintainPriority lookup and as the queue for the fallback workflow when a voice
            // transfer fails.
            Guid originalQueue = conversation.QueueId;
            conversation.QueueId = newQueueId;
            conversation.State = state;

            // advance priority if needed, set new destination
            if (newQueueId != Guid.Empty)
            {
                // If the target queue device is not found, only a warning is logged. Priority is
                // left as it was, and destination keeps its original text instead of the queue's
                // dial string.
                ELRARIOQueueDevice queue = mDeviceMgr.GetQueueByPKey(newQueueId);
                if (queue != null)
                {
                    // With maintainPriority the conversation keeps the priority of the queue it
                    // was in, otherwise it gets -1. The destination string is replaced by the queue's dial
                    // string so voice transfers address the queue.
                    ELRARIOQueueDevice fromQueue = mDeviceMgr.GetQueueByPKey(originalQueue);
                    conversation.Priority = maintainPriority && fromQueue != null ? fromQueue.Priority : -1;
                    destination = queue.Diablable;
                }
                else
                {
                    this.ConversationLog(Level.Warning, conversation.ConversationId, "Unable to find queue: [{0}] to interflow conversation into!", newQueueId);
                }
            }
            else
            {
                // Guid.Empty here means the conversation leaves the ACD queues entirely. The
                // router's state record is deleted when a tracker is configured.
                this.ConversationLog(Level.Information, conversation.ConversationId, "Interflowing to a external destination [{0}] ", destination);

                // remove the queuelog record - we left the queues
                if (mZenvafenRoutingDbTracker != null)
                    mZenvafenRoutingDbTracker.DeleteRouterStateRecord(conversation.ConversationId);
            }

            // update state of conversation
            this.mItemStateChangedSubject.OnNext(new ConversationManagerEvent(conversation.WorkflowId, string.Empty,
                                                                               conversation.ConversationId,
                                                                               Guid.Empty,
                                                                               AcdRouterConversationState.PendingActions,
                                                                               TimeManager.CurrentTime, conversation.Picked));

            // handle calls with in queue activities
            if (conversation.VoiceActions != null)
            {
                // Voice conversations are moved by the voice layer. transferred stays false only
                // if the transfer call throws, and that case falls back to the in-queue workflow.
                bool transferred = false;
                try
                {
                    // Applied fix for outbound MobileTaskTransfer for Freeswitch only.
                    var callbackReferenceId = conversation.MediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");
                    // A callback reference or the outbound make-call flag selects the outbound
                    // path. The single | evaluates both operands, and either one being set is
                    // enough. On that path only FreeSwitch actions do anything. With other voice
                    // actions no call is made, yet transferred still becomes true, so the fallback
                    // workflow does not run.
                    Boolean MakeCallFlag = mediaRecord.GetVariableData<Boolean>(WorkflowProvider.cOutboundMakeCall);

                    if (callbackReferenceId != Guid.Empty | MakeCallFlag == true)
                    {
                        if (conversation.VoiceActions is IFreeSwitchActions)
                        {
                            await ((IFreeSwitchActions)conversation.VoiceActions).InterflowOutbound(conversation.MediaRecord, destination);
                        }
                    }
                    else
                    {

                        // When the FreeSwitch call leg for this conversation's call id no longer
                        // exists, the other party's conversation is used if one is found. From
                        // here on, the transfer, the error log and the fallback workflow all use
                        // that other conversation's record and id.
                        if (conversation.VoiceActions is IFreeSwitchActions && !conversation.VoiceConversationSession.CallLegExists(conversation.VoiceConversationSession.CallId))
                        {
                            Logger.Log(this, Level.Information, "Interflow  CallId [{0}] does not exist using OtherPartyCallID to transfer to Queue", conversation.VoiceConversationSession.CallId);
                            AcdConversation otherPartyConversation = mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId) as AcdConversation;
                            if (otherPartyConversation != null)
                                conversation = otherPartyConversation;
                        }

                        // A blind pre-transfer sends the call to destination. For a queue that was
                        // found, destination is now the queue's dial string; for an external
                        // destination it is the original text.
                        await conversation.VoiceActions.Transfer(conversation.MediaRecord, TransferTypes.PreTransferBlind,
                                                destination,
                                                false,
                                                true, 60000, false, false, false, false);
                    }
                    transferred = true;
                }
                catch (Exception ae)
                {
                    // Only one level of AggregateException is unwrapped, so the log shows the
                    // first inner exception rather than the wrapper.
                    Exception e = ae is AggregateException ? ae.InnerException : ae;
                    this.ConversationLog(conversation.ConversationId, e);
                }

                // if an exception occurred, treat it like a call is coming in
                if (!transferred)
                {
                    // The fallback treats the failed transfer as an interflow arrival and runs the
                    // in-queue workflow against the original queue, not the new one.
                    await RunInqueueWorkflow(conversation.ConversationId, InQueueEventCause.Interflow, mConversationMgr.GetMediaRecord(conversation.ConversationId), originalQueue);
                }
            }
            else if (newQueueId != Guid.Empty) // non voice interflow to queue
            {
                // A non-voice conversation moving to a known queue just runs the in-queue workflow
                // for its new QueueId.
                await RunInqueueWorkflow(conversation.ConversationId, InQueueEventCause.Interflow, mConversationMgr.GetMediaRecord(conversation.ConversationId), conversation.QueueId);
            }
            else // non voice interflow outside of ACD
            {
                // remove conversation
                ELRARIOAgentDevice agent = mDeviceMgr.GetAgentByPKey(conversation.AgentId);
                // A non-voice conversation sent outside the ACD is removed with cause
                // InterflowRequested. The agent is looked up from the conversation's AgentId and
                // passed along as found.
                await RemoveItem(agent, conversation, OutQueueEventCause.InterflowRequested);
            }
        }

        //should be locked before usage
        public bool PickConversationsUnsafe(string conversationId, Guid agentId)
        {
            // The result is false unless a queued conversation is found for an existing agent and
            // the dequeue reports success. Missing agent, missing conversation, wrong state and
            // any exception all leave it false.
            bool conversationReserved = false;
            try
            {
                ELRARIOAgentDevice agent = mDeviceMgr.GetAgentByPKey(agentId);
                if (agent != null)
                {
                    AcdConversation conversation = GetAcdConversation(conversationId);
                    if (conversation != null)
                    {
                        if (conversation.State == AcdConversationState.Queued)
                        {
                            this.ConversationLog(Level.Information, conversation.ConversationId, "Conversation PICKED by agent: [{0}]", agent);
                            // The agent is reserved with PendingPicked before the conversation is
                            // dequeued. This overload of DequeueConversation returns a bool
                            // directly and is not awaited.
                            ReserveAgentForConversation(conversation, agent, false, AcdRouterConversationState.PendingPicked);
                            conversationReserved = DequeueConversation(conversation);
                        }
                        else
                        {
                            Logger.Log(this, Level.Warning, "Ignoring PICKED request. Conversation is not in a queued state: {0}", conversation.State.ToString());
                        }
                    }
                    else
                    {
                        this.ConversationLog(Level.Error, conversationId, "Unable to find item: [{0}] associated with agent: [{1}] to update the state to pending picked!", conversationId, agent);
                    }
                }
                else
                {
                    this.ConversationLog(Level.Error, conversationId, "Unable to find agent: [{0}] to update item: [{1}] to pending picked!", agentId, conversationId);
                }
            }
            catch (Exception ex)
            {
                this.ConversationLog(conversationId, ex);
            }
            return conversationReserved;
        }

        #region server messaging handler

        /// <summary>
        /// Exactly one callback runs per normal outcome. A valid state calls successAction and an
        /// invalid one calls failAction. A TimeoutException or any other exception calls
        /// timeoutAction. An exception thrown by successAction or failAction themselves also lands
        /// in the general catch and triggers timeoutAction.
        /// </summary>
        public async Task ValidateActiveConversation(string conversationId, Action successAction, Action failAction, Action timeoutAction)
        {
            // Server does not know if this is an ACD conversation or not since it only knows the
            // native ID and not the ACD IDK
            this.ConversationLog(Level.Information, conversationId, "Validating conversation...");
            try
            {
                if (await mSearchProxy.IsConversationStateValid(conversationId, AcdRouterSettings.Default.ValidateConversationTimeout))
                {
                    successAction();
                    return;
                }

                failAction();
                return;
            }
            catch (TimeoutException)
            {
                this.ConversationLog(Level.Warning, conversationId, "Timed out validating conversation in search store.");
                timeoutAction();
                return;
            }
            catch (Exception ex)
            {
                this.ConversationLog(Level.Warning, conversationId, "Unexpected error validating conversation in search store.");
                Logger.Log(ex);
                timeoutAction();
                return;
            }
        }

        /// <summary>
        /// Handle AgentToAgent transfer
        /// </summary>
        /// <param name="conversation">conversation that is to be transferred</param>
        /// <param name="conversationId">native conversation id</param>
        /// <param name="toDeviceId">device id that the conversation should be transferred to</param>
        /// <param name="destination">Voice Mail or conversation</param>
        /// <param name="fromDeviceId">device id that the conversation should be transferred from</param>
        private async Task TransferAgentToAgent(string conversationId, Guid toDeviceId, TransferDestination destination, Guid fromDeviceId, AcdConversation conversation)
        {
            // Offboard voice calls are moved on the switch. Other conversations only have their
            // agent reassigned in the router and in the media record.
            if (conversation.IsOffboardVoiceConversation)
            {
                this.ConversationLog(Level.Information, conversation.ConversationId,
                    "Received Agent to Agent TRANSFER message. Transfer Destination: {0}, To Device: {1}, From Device: {2}",
                    destination, toDeviceId, fromDeviceId);

                // get the sip address
                string sipAddress = mConfigProvider.GetSipAddressByAgent(toDeviceId);
                // An agent without a SIP address cannot be dialled, so the transfer is logged and
                // dropped. For a VoiceMail destination, the agent's SIP address is turned into the
                // voicemail box address before dialling.
                if (!string.IsNullOrEmpty(sipAddress))
                {
                    // build the transfer string
                    string assignedSip = destination == TransferDestination.VoiceMail ? GetAgentVoiceMailBox(conversationId, sipAddress) : sipAddress;

                    // The direct cast requires VoiceActions to implement IFreeSwitchActions. The
                    // language throws InvalidCastException otherwise. Both the source and target
                    // device ids are passed through to the switch.
                    await ((IFreeSwitchActions)conversation.VoiceActions).TransferExistingCall(conversation.MediaRecord, assignedSip, fromDeviceId, toDeviceId);
                }
                else
                {
                    this.ConversationLog(Level.Warning, conversationId, "Cannot find the agent: {0} to handle the TRANSFER message! Ignoring transfer request ...", toDeviceId);
                }
            }
            else
            {
                // agents are connected - switch the agent for this call
                conversation.State = AcdConversationState.PendingAssigned;
                // The state becomes PendingAssigned, and the workflow id is cleared because no
                // workflow owns the conversation after an agent-to-agent handover. AgentId now
                // points at the receiving agent.
                conversation.WorkflowId = Guid.Empty;
                conversation.AgentId = toDeviceId;

                // update contactauditall for session bind etc.
                conversation.MediaRecord.UpdateVariableData("<<AgentId>>", toDeviceId);

                // It no longer reries on CC-DB, it uses Configurationdb cache
                Agent Agent = mConfigProvider.Agents.Query(
                   (agents) => agents.FirstOrDefault(a => a.ID == toDeviceId));

                // The agent's reporting name, line URI and employee reference are copied into the
                // record only when the target agent is in the configuration cache. The employee
                // name fields are also copied when the employee lookup succeeds; otherwise the
                // previous values stay.
                if (Agent != null)
                {
                    conversation.MediaRecord.UpdateVariableData("<<AgentReporting>>", Agent.Reporting);
                    conversation.MediaRecord.UpdateVariableData("<<AgentDN>>", mConfigProvider.GetLineUriByAgent(Agent.ID));
                    conversation.MediaRecord.UpdateVariableData("<<EmployeeId>>", Agent.EmployeeRefId);
                    Employee employee = mConfigProvider.GetEmployeeById(Agent.EmployeeRefId);
                    if (employee != null)
                    {
                        conversation.MediaRecord.UpdateVariableData("<<EmployeeName>>", employee.Name);
                        conversation.MediaRecord.UpdateVariableData("<<EmployeeFirstName>>", employee.FirstName);
                        conversation.MediaRecord.UpdateVariableData("<<EmployeeLastName>>", employee.LastName);
                    }
                }



                // Besides the variable rewrite, no workflow is started and no message is sent for
                // this kind of transfer.
                this.ConversationLog(Level.Information, conversation.ConversationId,
                    "Ignoring WorkItemTransferred message. No action needed for agent to agent transfer for conversation: [{0}].",
                    conversationId);
            }
        }

        // NOTE: THIS method is just an interflow at the moment and does not require polling
        private async Task TransferQueueToQueue(string conversationId, Guid toDeviceId, TransferDestination destination, Guid fromDeviceId, AcdConversation conversation)
        {
            this.ConversationLog(Level.Information, conversation.ConversationId,
                "Received Queue to Queue TRANSFER message. Transfer Destination: {0}, To Device: {1}, From Device: {2}",
                destination, toDeviceId, fromDeviceId);

            // The platform and workflow types are read from the record to detect one case. The
            // transfer is skipped only for a NonSpecific, GeneralAcdMedia conversation whose
            // current queue is the target. For example, a conversation in queue A transferred to A
            // on another platform still interflows.
            ELRARIOQueueDevice toQueue = mDeviceMgr.GetQueueByPKey(toDeviceId);
            PlatformType platfromType = conversation.MediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");
            WorkflowType workflowType = conversation.MediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
            bool isSameQueue = conversation.QueueId == toDeviceId;
            if (toQueue != null && !(platfromType == PlatformType.NonSpecific && workflowType == WorkflowType.GeneralAcdMedia && isSameQueue))
            {
                // The transfer reuses the interflow with maintainPriority false, so the
                // conversation gets priority -1. The state is Transferring and the cause is
                // InterflowRequested. Because the interflow requires the Queued state, a
                // conversation in any other state is left where it is.
                await InterflowItemUnsafe(conversation.MediaRecord, toDeviceId.ToString(), false, OutQueueEventCause.InterflowRequested, AcdConversationState.Transferring);
            }
            else
            {
                if (toQueue == null)
                {
                    this.ConversationLog(Level.Warning, conversationId, "Cannot find the associated queue: {0} to handle the TRANSFER message. Ignoring conversation!", toDeviceId);
                }
                else
                {
                    // This branch is reached only when the target queue exists but the same-queue
                    // skip case applies, so the message is logged at verbose level.
                    this.ConversationLog(Level.Verbose, conversationId, "Transfering to the same email queue: {0}. Ignoring transfer!", toDeviceId);
                }
            }
        }

        /// <summary>
        /// Handle AgentToQueue transfer.
        /// </summary>
        /// <param name="conversation">conversation that is to be transferred</param>
        /// <param name="toDeviceId">device id that the conversation should be transferred to</param>
        /// <param name="destination">Voice Mail or conversation</param>
        /// <param name="fromDeviceId">device id that the conversation should be transferred from</param>
        /// <param name="reason"> Is the transfer a consultative or non-consultative transfer</param>
        private async Task TransferAgentToQueue(string conversationId, Guid toDeviceId, TransferDestination destination, Guid fromDeviceId, TransferReason reason, AcdConversation conversation)
        {
            this.ConversationLog(Level.Information, conversationId,
                "Received Agent to Queue TRANSFER message. Transfer Destination: {0}, To Device: {1}, From Device: {2}",
                destination, toDeviceId, fromDeviceId);

            // When the target queue device is unknown, none of the record variables are touched,
            // and the transfer is only logged as a warning.
            ELRARIOQueueDevice toQueue = mDeviceMgr.GetQueueByPKey(toDeviceId);
            if (toQueue != null)
            {
                //Get the Reserved From Prefered Agent to clear the assingment of that Preferred agent
                string AgentStringId = conversation.MediaRecord.GetVariableData<string>("<<PreferredAgent>>");
                // The preferred agent variable holds a string id resolved per media. It is cleared
                // only when it names the agent currently on the conversation, so that agent is not
                // picked again for the requeued call.
                if (!string.IsNullOrEmpty(AgentStringId))
                {
                    Guid MediaId = conversation.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
                    Agent reservedFromPreAgent = mEntityCache.GetAgentByStringIdByMedia(AgentStringId, MediaId);

                    // If conversation is being transferred from the PSTN user's PreferredAgent, clear the Transferring
                    // user in prefferedAgent variable
                    if (reservedFromPreAgent != null && reservedFromPreAgent.ID == conversation.AgentId)
                    {
                        conversation.MediaRecord.UpdateVariableData("<<PreferredAgent>>", string.Empty);
                    }
                }




                // lose the agent id and go into the acd queue
                conversation.MediaRecord.UpdateVariableData("<<AgentId>>", string.Empty);

                // It no longer reries on CC-DB, it uses Configurationdb cache
                Agent Agent = mConfigProvider.Agents.Query(
                   (agents) => agents.FirstOrDefault(a => a.ID == conversation.AgentId));

                // AgentId on the conversation is not changed here, so this lookup finds the
                // transferring agent. Finding it gates clearing the reporting, line and employee
                // variables. The employee lookup only gates clearing the name fields.
                if (Agent != null)
                {
                    conversation.MediaRecord.UpdateVariableData("<<AgentReporting>>", string.Empty);
                    conversation.MediaRecord.UpdateVariableData("<<AgentDN>>", string.Empty);
                    conversation.MediaRecord.UpdateVariableData("<<EmployeeId>>", string.Empty);
                    Employee employee = mConfigProvider.GetEmployeeById(Agent.EmployeeRefId);
                    if (employee != null)
                    {
                        conversation.MediaRecord.UpdateVariableData("<<EmployeeName>>", string.Empty);
                        conversation.MediaRecord.UpdateVariableData("<<EmployeeFirstName>>", string.Empty);
                        conversation.MediaRecord.UpdateVariableData("<<EmployeeLastName>>", string.Empty);
                    }
                }

                // Offboard voice calls are sent to the queue's dial string with Guid.Empty as the
                // target device. If the voice actions are not FreeSwitch, nothing is sent. A
                // failing switch transfer is logged as an error and not rethrown.
                if (conversation.IsOffboardVoiceConversation)
                {
                    if (conversation.VoiceActions is IFreeSwitchActions)
                    {
                        try
                        {
                            await ((IFreeSwitchActions)conversation.VoiceActions).TransferExistingCall(conversation.MediaRecord, toQueue.Diablable, fromDeviceId, Guid.Empty);
                        }
                        catch (Exception)
                        {
                            this.ConversationLog(Level.Error, conversationId, "Transferred to Queue [{0}] from Agent [{1}] failed", toQueue.Diablable, fromDeviceId);
                        }
                    }
                }
                else
                {
                    // inqueue or blind transfer (personal queue)...need to call the inqueue/blind transfer workflow
                    var transferType = reason == TransferReason.NonConsultative ? InQueueEventCause.BlindTransfer : InQueueEventCause.ConsultativeTransfer;
                    // Non-offboard transfers re-enter the queue through the in-queue workflow. A
                    // non-consultative reason maps to BlindTransfer and any other reason maps to
                    // ConsultativeTransfer.
                    await RunInqueueWorkflow(conversationId, transferType, mConversationMgr.GetMediaRecord(conversationId), toDeviceId);
                }
            }
            else
            {
                this.ConversationLog(Level.Warning, conversationId, "Cannot find the associated queue: {0} to handle the TRANSFER message. Ignoring conversation!", toDeviceId);
            }
        }

        private async Task RestartWorkflow(IMediaRecord mediaRecord, Guid queueId, string conversationId)
        {
            // The restart flag is written before the old workflow is terminated. The record then
            // carries it through the termination and into the new run.
            mediaRecord.UpdateVariableData("<<IsWorkflowRestarted>>", true);
            this.mWorkflowProvider.TerminateWorkFlow("RestartWorkflow", WorkflowTerminationType.Terminated, mediaRecord);
            // The new run uses cause NewCall and the overload that takes a queue device, resolved
            // from queueId at call time.
            await this.RunInqueueWorkflow(conversationId, InQueueEventCause.NewCall, mediaRecord, this.mDeviceMgr.GetQueueByPKey(queueId));
        }

        public void SetPlatformConnections(ConcurrentDictionary<string, IPlatformConnection> connections)
        {
            // The caller's dictionary instance itself is stored, so entries it adds or removes
            // later are visible to the router.
            mPlatformConnections = connections;
        }

        #endregion;

    }
}

/*
 * Answers diagnostic and supervisor requests that arrive over MassTransit for the conversation
 * router: agent group state, queue lists, bus state, conversation audits and silent monitoring.
 * Each handler builds a response carrying the request's CorrelationId, fills it inside a try
 * block, and replies through context.Respond in a finally block, so the requester gets an answer
 * even when a step throws. Configured entities come from mEntityCache, live devices from
 * mDeviceMgr, and mDiagnosticHelper turns devices into response objects. The silent monitor
 * handler has no catch, so its exceptions still leave the method after the reply is sent; the
 * other handlers record the exception on the response instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.Routing;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Storage.Common.Models;
using System.Activities.Tracking;
using MassTransit;
using AgentGroup = jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup;
using FailedRouteReason = jaltaRen.Storage.Common.Models.FailedRouteReason;
using Queue = jaltaRen.Server.Messaging.Diagnostics.Queue;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

namespace Elderix.Routing.Acd
{
    /// <summary>
    /// Routes and tracks all inbound conversations
    /// </summary>
    public partial class ConversationRouter : IConversationRouter,
        IConversationRouterDiagnostics,
        IMediaProvider,
        IObserver<ConnectedEventArgs>,
        IObserver<DisconnectedEventArgs>,
        Consumes<OfferToAgentAck>.All,
        Consumes<OfferToAgentNack>.All,
        Consumes<AgentAcceptedWorkItem>.All, 
        Consumes<AgentPickRequest>.All, 
        Consumes<WorkItemTransferredExternally>.All,
        Consumes<AgentStateRequest>.Context, Consumes<IConsumeContext<AgentStateRequest>>.All, 
        Consumes<AgentGroupStateRequest>.Context, Consumes<IConsumeContext<AgentGroupStateRequest>>.All, 
        Consumes<QueueStateRequest>.Context, Consumes<IConsumeContext<QueueStateRequest>>.All, 
        Consumes<ConversationStateRequest>.Context, Consumes<IConsumeContext<ConversationStateRequest>>.All, 
        Consumes<AllConversationsRequest>.Context, Consumes<IConsumeContext<AllConversationsRequest>>.All, 
        Consumes<ConversationCountRequest>.Context, Consumes<IConsumeContext<ConversationCountRequest>>.All,
        Consumes<QueueListRequest>.Context, Consumes<IConsumeContext<QueueListRequest>>.All,
        Consumes<MassTransitStateRequest>.Context, Consumes<IConsumeContext<MassTransitStateRequest>>.All,
        Consumes<AuditConversationRequest>.Context, Consumes<IConsumeContext<AuditConversationRequest>>.All,
        Consumes<PerformConferenceAction>.All,
        Consumes<PerformSilentMonitor>.Context, Consumes<IConsumeContext<PerformSilentMonitor>>.All,
        Consumes<CancelMessage>.All, 
        Consumes<OriginateConversationResponse>.Context, Consumes<IConsumeContext<OriginateConversationResponse>>.All,
        Consumes<SwapHoldMessage>.All
    {
        // For each in-queue media server, looks up the groups matching the request's string id and
        // adds the first one found as a detailed group. A server with no match, or with a null
        // first lookup, adds nothing, so the list can come back empty while Success is still true.
        public void Consume(IConsumeContext<AgentGroupStateRequest> context)
        {
            var request = context.Message;
            var response = new AgentGroupStateResponse(request.CorrelationId);
            try
            {
                //Elderix.Routing.Common.WorkflowExtensions.IConversationRouter interface only supports [inqueue] agents at this moment.

                foreach (var curMediaServer in mEntityCache.GetDevices<MediaServerBase>().FilterByInQueueMedia())
                {
                    // Each configured group matching the string id is resolved to its live device
                    // on this server by site, media server type and group id. Entries can be null,
                    // and only index 0 is used: two matching groups on one server still add a
                    // single entry.
                    var curAgentGrp =
                        mEntityCache.GetAgentGroupsByStringId(request.AgentGroupId)
                            .Select(
                                a =>
                                    mDeviceMgr.GetAgentGrpByPKey(curMediaServer.SiteRefId, curMediaServer.MediaServerType, a.ID))
                            .ToList();
                    // Any() is checked before indexing so a server without matching groups cannot
                    // index an empty list.
                    if (curAgentGrp.Any() && curAgentGrp[0] != null)
                    {
                        // Need to send detailed agent information including their state for this during supervisor listen
                        response.AgentGroups.Add(mDiagnosticHelper.AgentGroupDeviceToAgentGroup(curAgentGrp[0], true));
                    }
                }
                // Reached only when every server was processed; on an exception the response
                // carries Exception and Success keeps its default.
                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                // Responding in finally guarantees exactly one reply per request, success or
                // failure.
                context.Respond(response);
            }
        }

        // Returns every in-queue queue device in summary form, with both conversion flags false.
        public void Consume(IConsumeContext<QueueListRequest> context)
        {
            var response = new QueueListResponse(context.Message.CorrelationId);
            try
            {
                // The query is deferred, so the device lookups run during the foreach below,
                // inside the try block.
                IEnumerable<ELRARIOQueueDevice> queueList =
                    from q in mEntityCache.GetDevices<QueueBase>().FilterByInQueueMedia()
                    select mDeviceMgr.GetQueueByPKey(q.ID);
                // If a conversion throws part way through, the queues added so far stay on the
                // response alongside the Exception.
                response.Queues = new List<Queue>();
                foreach (var currentQueue in queueList)
                {
                    response.Queues.Add(mDiagnosticHelper.QueueDeviceToQueue(currentQueue, false, false));
                }
                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        // Reports the bus state as the string form of the Probe() result.
        public void Consume(IConsumeContext<MassTransitStateRequest> context)
        {
            var response = new MassTransitStateResponse(context.Message.CorrelationId);
            try
            {
                response.State = mServiceBus.Probe().ToString();
                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        // Forcibly ends a conversation on request: it fails the conversation, publishes a
        // WorkItemCompleted with reason Audited when the queue is known, and aborts its workflow.
        public void Consume(IConsumeContext<AuditConversationRequest> context)
        {
            var request = context.Message;
            var response = new AuditConversationResponse(request.CorrelationId);

            try
            {
                Logger.Log(this, Level.Info, "Recieved audit command from router diagnostic tool to audit conversation [{0}].", request.ConversationId);
                var ac = GetAcdConversation(request.ConversationId, false);

                if (ac == null)
                {
                    var description = string.Format("Could not audit conversation [{0}]. We could not find the conversation!", request.ConversationId);
                    Logger.Log(this, Level.Warn, description);
                    // Throwing hands the message to the catch, which returns it as the response's
                    // Exception, and the audit steps are skipped.
                    throw new Exception(description);
                }

                // The result of FailConversation is passed to LogExceptions and not inspected
                // here; the publish and abort steps run next.
                FailConversation(ac.ConversationId, FailedRouteReason.RouterDiagnosticToolAuditCommand).LogExceptions();

                // The completion message needs the queue's node type, so it is published only when
                // the queue device is found; the workflow is aborted either way.
                var curQueue = mDeviceMgr.GetQueueByPKey(ac.QueueId);
                if (curQueue != null)
                {
                    var msg = new WorkItemCompleted(ac.ConversationId, WorkItemCompletedReason.Audited, curQueue.Node.Type, DateTimeOffset.Now);
                    mServiceBus.Publish(msg);
                }

                mWorkflowProvider.AbortWorkflow(ac.ConversationId, ac.WorkflowId, ac.MediaRecord);

                response.Success = true;
            }
            catch (Exception ex)
            {
                response.Exception = ex;
            }
            finally
            {
                context.Respond(response);
            }
        }

        // Starts a supervisor listen on an agent's conversation and always replies with a reason.
        // The reason starts as AgentNotAvailable, so a missing conversation returns that value.
        public void Consume(IConsumeContext<PerformSilentMonitor> context)
        {
            PerformSilentMonitor message = context.Message;

            // Built once and reused in the log lines and by SilentMonitor.
            string performSilentMonitorInfo = string.Format("[Agent ID: {0}, Conversation ID: {1}, Supervisor DN: {2}, Level: {3}, Media specific info: {4}]", message.AgentId, message.ConversationId, message.SupervisorDialable, message.Level, message.MediaSpecificInfo);

            OriginateResponseReason originateResponseReason = OriginateResponseReason.AgentNotAvailable;

            try
            {
                var ac = GetAcdConversation(message, message.AgentId, false);

                if (ac == null)
                {
                    Logger.Log(Level.Error, "Couldn't find conversation to perform silent monitor on {0}", performSilentMonitorInfo);
                    return;
                }

                //Match up the conversation with the agent leg so the UUID is set to the correct thing.
                //AgentPick only set the supervisors conversation uuid
                if (ac.VoiceActions is VoiceMediaProvider)
                {
                    // For voice conversations the agent's own leg can have a different
                    // conversation id; when it does, monitoring targets that leg instead.
                    var agentLegConversation = (ac.VoiceActions as VoiceMediaProvider).GetAgentLegConversation(mEntityCache.GetDevice<Agent>(message.AgentId), message.MessageID, false);
                    if (agentLegConversation != null && agentLegConversation.ConversationId != ac.ConversationId)
                    {
                        Logger.Log(this, Level.Warn, "PerformSilentMonitor replacing conversation {0} with {1} as we believe that is the agents leg", ac.ConversationId, agentLegConversation.ConversationId);
                        ac = (AcdConversation)agentLegConversation;
                    }
                }

                bool isQueueDn = false;

                // A supervisor number ending in any SIP queue's dialable counts as a queue number.
                // For example, a supervisor dialable of 5551001 matches a queue dialable of 1001.
                foreach (QueueBase currentSipQueue in mEntityCache.GetDevices<QueueBase>(q => q is SIPQueue))
                {
                    if (message.SupervisorDialable.EndsWith(currentSipQueue.Dialable))
                    {
                        isQueueDn = true;
                        break;
                    }
                }

                if (isQueueDn)
                {
                    // The reply tells the caller that the supervisor number points at a queue, and
                    // no monitoring is attempted.
                    originateResponseReason = OriginateResponseReason.SupervisorDNInvalid;
                    Logger.Log(this, Level.Warn, "{0} - Performing Silent Monitor on CallLegID [{1}] failed - SupervisorDialable [{2}] is a queue", message.ConversationId, ac.ConversationId, message.SupervisorDialable);
                    return;
                }

                Logger.Log(Level.Info, "Performing silent monitor {0}", performSilentMonitorInfo);
                // Records the agent as the party acting on the conversation before the monitor
                // starts.
                SetActionPerformByConversationOwner(message.AgentId, ac, false, true);
                // .Result blocks until SilentMonitor finishes. If it faults, the reply still goes
                // out with the earlier AgentNotAvailable reason and the exception leaves the
                // method.
                originateResponseReason = SilentMonitor(ac as AcdConversation, message, performSilentMonitorInfo).Result;
            }
            finally
            {
                // The response echoes the request's identifiers and the reason that stood at this
                // point.
                context.Respond(new PerformSilentMonitorResponse(message.CorrelationId, message.MessageID, message.AgentId, message.SupervisorDialable, message.Level, message.ConversationId, originateResponseReason));
            }
        }
    }
}

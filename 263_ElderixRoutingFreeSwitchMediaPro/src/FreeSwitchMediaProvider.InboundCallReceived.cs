/*
 * Handles a new inbound call on the FreeSWITCH media provider. It first checks whether the caller
 * is a known agent. It then resolves the media server and inbound workflow, falling back to a
 * queue whose dialable equals the called URI, and builds or updates the conversation that tracks
 * the call. The call's media record gathers SIP header values, the logging token and the media IP
 * before any workflow runs. Calls from agents, or calls whose conversation carries a transfer tag,
 * are matched to a queued conversation so the transfer can be originated onward. Finally the call
 * either enters the queue's in-queue workflow or starts the media server's inbound workflow.
 */
#region Using Directives
using MassTransit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider,
                                                   IFreeSwitchActions,
                                                   IVoiceActions,
                                                   IInteractiveActions,
                                                   IRoutingActions,
                                                   Consumes<OriginateConversation>.Context,
                                                   Consumes<AddDeviceToConference>.Context,
                                                   Consumes<WorkItemNativePhoneMessage>.Context,
                                                   Consumes<Dtmf>.All
    {
        /// <summary>
        ///     This event is triggered when an incoming call is received
        /// </summary>
        /// <param name="call"></param>
        /// <param name="providedMediaRecord"></param>
        private void InboundCallReceived(IAudioVideoCallSession call, IMediaRecord providedMediaRecord = null)
        {
            // Filled through the out parameter of each RunInqueueWorkflow call below; declared
            // outside the try so every branch assigns the same variable.
            WorkflowApplication queueWorkflowApp = null;
            try
            {
                QueueBase queue = null;
                Agent fromAgent = null;
                SIPMediaServer mediaServer = null;

                Callflow inBoundWorkflow = null;

                // Matches employees whose Reporting or LineURI equals the caller's URI. The result
                // decides whether the call is treated as coming from an agent's phone.
                var agents = mConfigProvider.Employees.Query(_ =>
                {
                    return _.Where(x => x.Reporting.Equals(call.FromUri) || x.LineURI.Equals(call.FromUri)).ToList();
                });


                // Only a single match counts: with zero or several employees fromAgent stays null
                // and the caller name is left as received. With one match the caller name becomes
                // "LastName, FirstName", and fromAgent is that employee's FreeSWITCH agent, or
                // null if it has none.
                if (agents.Count == 1)
                {
                    var agent = agents.First();
                    call.FromName = $"{agent.LastName}, {agent.FirstName}";
                    fromAgent = mEntityCache.GetAgentsFor(agent).FirstOrDefault(a => a.MediaServerType == NodeTypes.FreeSWITCHMediaServer);
                }

                // Snapshot of ani, dnis, CallId and caller name for the log line, taken after the
                // caller name may have been replaced above.
                var callInfo = new CallSessionInfo(call.FromUri, call.ToOriginatingUri, call.CallId, call.FromName);

                Logger.Log(Level.Inform, "{0} - Received New Incoming Call - Ani: [{1}] - Dnis: [{2}] - CallId: [{3}] - CallerName: [{4}] - Destination [{5}]", this, callInfo.Ani, callInfo.Dnis, callInfo.CallId, callInfo.CallerName, call.ToUri);
                // Find media server with the incoming Sip Address (IP:Port) of Call
                try
                {
                    // Keeps only the SIP media servers whose endpoint accepts the called URI, as
                    // judged by IsValidEndpoint.
                    var mediaServers = mConfigProvider.SIPMediaServers.Query<List<SIPMediaServer>>(entity => entity.OfType<SIPMediaServer>().Where(m => IsValidEndpoint(m, call.ToUri)).ToList());

                    // Several servers can share one endpoint, so the origin IP breaks the tie.
                    // Example: two servers match the called URI and only the one whose IPAddress
                    // equals call.OriginServer is kept; if neither does, mediaServer becomes null
                    // and the queue lookup below takes over.
                    if (mediaServers.Count > 1)
                    {
                        Log(Level.Inform, call, "{0} - More than 1 media server was found with the same endpoint, filtering based on incoming IP {1}", this, call.OriginServer);
                        mediaServer = mediaServers.FirstOrDefault(m => m.IPAddress == call.OriginServer);
                    }
                    else
                    {
                        mediaServer = mediaServers.FirstOrDefault();
                    }

                    // A matched server without an InboundWorkflow skips this block.
                    // inBoundWorkflow then stays null, and the queue fallback is not tried because
                    // mediaServer is already set.
                    if (mediaServer != null && mediaServer.InboundWorkflow != null)
                    {
                        // An INVALID_DNIS_RANGE cause marks the media server offline. The shared
                        // mIsMediaServerOffline flag is set, the offline alarm is raised, and the
                        // call is disposed without running any workflow.
                        if (call.Cause == EventCause.INVALID_DNIS_RANGE)
                        {
                            mIsMediaServerOffline = true;

                            CheckAndSetMediaServerOfflineAlarm(PlatformType.SIP, mediaServer, false, false, true);

                            call.Dispose();

                            return;
                        }

                        // media server is online, let's clear alarm if alarm is already beetup
                        else if (mIsMediaServerOffline)
                        {
                            // The first normal call after an offline period clears the alarm and
                            // resets the flag, so the clear happens once rather than on every
                            // call.
                            CheckAndSetMediaServerOfflineAlarm(PlatformType.SIP, mediaServer, false, true);

                            mIsMediaServerOffline = false;
                        }

                        // We no longer get the workflow based on the SipUri of the IncomingCall, since each SipUri can be tied
                        // to more than 1 media server. We instead retrieve the InboundWorkflow from the MediaServer entity
                        inBoundWorkflow = mConfigProvider.GetInboundWorkflowFromMediaServer(mediaServer.ID) as Callflow;

                        // Only FreeSWITCH sessions expose the connection; the
                        // DisablePlaybackTerminators variable is set with the CallId as its value.
                        if (call is FreeswitchAudioVideoCallSession)
                        {
                            (call as FreeswitchAudioVideoCallSession).Connection.SetVariable(FreeSwitchEventKeys.DisablePlaybackTerminators, callInfo.CallId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing lookup is logged and not rethrown. Processing continues with
                    // whatever mediaServer was set before the exception, which may be null.
                    Log(Level.Warning, call, "{0} - Could not find MediaServer for IncomingSipAddress: [{1}] - {2}", this, call.ToUri, ex);
                }

                // Fallback when no media server matched: the called URI is treated as a queue's
                // dialable number, and both the media server and the workflow come from that
                // queue.
                if (mediaServer == null)
                {
                    queue = mConfigProvider.EntityCache.GetDevice<QueueBase>(_ => _.Dialable == call.ToUri);

                    if (queue != null)
                    {
                        mediaServer = (SIPMediaServer)queue.GetMediaServer();

                        // If running in 2013 Migration (listener media server is pointing to EMS, all other media server types are pointing to FS)
                        // we need to find the workflow indirectly relating thru the Queue, else, in 2014 R1 or up, the IncomingSipAddress is a unique endpoint 
                        // thus the media server, which means we should be able to get the workflow directly
                        inBoundWorkflow = mConfigProvider.Workflows.Query<Callflow>(_ => _.FirstOrDefault(x => x.ID == queue.FKMediaWorkflow));
                    }
                    else
                    {
                        // With neither a media server nor a queue there is nothing to route to, so
                        // the method returns without touching the call.
                        Log(Level.Warning, call, "{0} - Could not find Queue for Incoming Dialable: [{1}]", this, call.ToUri);
                        Log(Level.Warning, call, "{0} - No Workflow will be executed", this);
                        return;
                    }
                }

                // The concurrent-call check applies only to calls not aimed at a queue. When it
                // reports true, the call is hung up and nothing more happens.
                if (queue == null)
                    if (CheckAndSetConcurrentCallsAlarm(PlatformType.SIP))
                    {
                        Logger.Log(Level.Warning, "Insufficient IVR Licenses - Rejecting Incoming Call from " + call.FromUri + " - " + call.FromName + " - CallID " +
                            call.CallId);

                        // Reject the call
                        call.Hangup();
                        return;
                    }

                // Create or retrieve the media record containing call variables
                var mediaRecord = providedMediaRecord ?? GetOrCreateMediaRecord(mediaServer, call);
                // An existing conversation under this CallId means the call is a re-offer or
                // transfer of a known call rather than a fresh one.
                var conv = mConversationMgr.GetConversation(call.CallId);
                if (mediaRecord == null)
                {
                    Log(Level.Warning, call, "{0} - Failed To Process IncomingCall - MediaRecord is NULL.", this);
                    return;
                }
                else if ((queue != null && GetTagValue(mediaRecord, "OriginalCallIsFromIVR") == "true") || (conv != null && conv.VoiceConversationSession != null && conv.VoiceConversationSession.IsIVRTransfer))
                {
                    // Reached when a queue call's record carries OriginalCallIsFromIVR = "true",
                    // or when the existing conversation's session is marked as an IVR transfer.
                    SetCaseIdAndUpdateElasticsearch(mediaRecord, queue, call.CallId);
                }

                // Header values are written into the media record first, so every later step that
                // reads the record sees them.
                UpdateCustomVariables(mediaRecord, call.SipHeaders);

                // Ties later log output for this call to the token stored in the <<TokenId>>
                // variable.
                call.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");



                // Records the media server's IP in the <<MediaIPAddress>> variable of the record
                // that the workflows receive.
                mediaRecord.UpdateVariableData("<<MediaIPAddress>>", mediaServer.IPAddress);

                ExecutingWorkflow executingWorkflow = new ExecutingWorkflow(inBoundWorkflow);

                // The XAML path is checked for queue and non-queue calls alike, so a queue call
                // also stops here when the inbound workflow path is not valid. The label passed is
                // the called URI followed by "-Inbound".
                if (!CommonHelper.IsValidXamlPath(executingWorkflow.FilePath, $"{call.ToUri}-Inbound", mAlarmProvider))
                {
                    Log(Level.Warning, call, "{0} - Failed to Start Workflow - FilePath is Null or Empty - WorkflowRefId: [{1}].", this, (inBoundWorkflow == null) ? Guid.Empty : inBoundWorkflow.ID);
                    return;
                }

                // Merges the new call into an existing conversation; when the stored session
                // exists, its tags replace the new call's tags.
                if (conv != null)
                {

                    if (conv.VoiceConversationSession != null)
                    {
                        call.Tags = conv.VoiceConversationSession.Tags;
                    }


                    // Replace the call object in the conversation with this new call object from the media server
                    if (conv.VoiceConversationSession != null &&
                    !(conv.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession))
                    {
                        // A different, non-outbound stored session is disposed and replaced by the
                        // new call, which takes over its AnsweredTime.
                        if (conv.VoiceConversationSession != call)
                        {
                            conv.VoiceConversationSession.Dispose();

                            //The AnsweredTime of existing call will be lost in the new conversation
                            call.AnsweredTime = conv.VoiceConversationSession.AnsweredTime;
                            conv.VoiceConversationSession = call;
                        }
                    }
                    else if (conv.VoiceConversationSession == null)
                    {
                        // A conversation without a session simply adopts the new call.
                        conv.VoiceConversationSession = call;
                    }
                    else
                    {
                        // When the existing session is outbound, the
                        // existing session object is kept. Only the new call's custom headers move
                        // onto it, and `call` now refers to the stored session.
                        var customheaders = call.CustomHeaders;
                        call = conv.VoiceConversationSession;
                        call.CustomHeaders = customheaders;
                    }

                    //To fix the callId - AgentLegCallId misplacement issue, call UnRegisterDisposable method to stop disposing calls.
                    (conv.VoiceConversationSession as FreeswitchAudioVideoCallSession).UnRegisterDisposable();

                    // Called only after the conversation's session has been settled by the
                    // branches above.
                    RegisterCallEvents(conv);
                }
                else
                {
                    //To fix the callId - AgentLegCallId misplacement issue, call UnRegisterDisposable method to stop disposing calls.
                    (call as FreeswitchAudioVideoCallSession).UnRegisterDisposable();
                    // This is the initial offer, create a new conversation for the call
                    var newConv = mConversationMgr.CreateConversation(call, this, mediaRecord, queue != null);

                    // The new conversation is created with the queue flag set exactly when a queue
                    // was resolved, then has its call events registered.
                    RegisterCallEvents(newConv);
                }


                // queuedCallId and queuedDir describe the queued customer conversation that a
                // transfer targets. queuedDir stays null when no transfer is recognised, and later
                // branches test it to decide whether to originate onward.
                var queuedCallId = string.Empty;

                IAcdConversation queuedDir = null;

                if (fromAgent != null)
                {
                    // A call from an agent's own line is treated as that agent transferring a
                    // caller from the phone.
                    Logger.Log(this, Level.Inform, "Inbound Call Received is coming from [{0}] destination [{1}], most likely agent is transferring the call from the phone", fromAgent.Reporting, call.ToUri);

                    var sp = new Stopwatch();
                    sp.Start();
                    sp.Stop();

                    Logger.Log(this, Level.Inform, "Inbound Call Received coming from agent [{0}] took [{1}]ms to process the native blind transfer event", fromAgent.Reporting, sp.ElapsedMilliseconds);

                    // we find a list of conversations that doesn't yet have an AgentLegCallId set or has this agent on hold
                    var convs = mConversationMgr.GetAllConversations.Where(a => ((a.Value.VoiceConversationSession.Tags[AgentIdOnHold] == fromAgent.ID.ToString() ||
                          a.Value.VoiceConversationSession.AgentLegCallId == null)));


                    // When no conversation has this agent on hold or lacks an agent leg, the
                    // agent's Queued conversations are searched instead. Exactly one is used as
                    // the transfer target; several or none only produce a log entry.
                    if (!convs.Any())
                    {
                        var otherConv = mConversationMgr.GetAgentConversations(fromAgent.ID).Where(a =>
                        {
                            return a.State == AcdConversationState.Queued;
                        });
                        if (otherConv.Any())
                        {
                            if (otherConv.Count() == 1)
                            {
                                var the3rdAgentConv = otherConv.FirstOrDefault();

                                queuedDir = GetQueuedConv(the3rdAgentConv, call, fromAgent);
                            }
                            else
                            {
                                Logger.Log(Level.Warning, "Inbound Call Received, found many linked other Agent [{0}] conversations that are linked to being transferred", fromAgent.Name);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Inform, " Inbound Call Received - Could not find other conversation for agent[{0}] ", fromAgent.Name);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Inform, " Inbound Call Received - Could not find main conversation for agent[{0}] ", fromAgent.Name);
                    }

                    // Only a candidate whose AgentIdOnHold tag equals this agent is acted on.
                    // Candidates picked solely for a null AgentLegCallId are passed over, and the
                    // first match ends the loop.
                    foreach (var supervisedConv in convs)
                    {
                        if (supervisedConv.Value != null)
                        {
                            string agentId = supervisedConv.Value.VoiceConversationSession.Tags[AgentIdOnHold];
                            if (agentId == fromAgent.ID.ToString())
                            {
                                // The held conversation names the customer leg to transfer, and
                                // that leg's conversation becomes the consulting side for the new
                                // call. The device type is Employee when no queue was resolved and
                                // Queue otherwise.
                                queuedCallId = supervisedConv.Value.VoiceConversationSession.GetCallIdToTransfer();

                                var queuedSideConv = mConversationMgr.GetConversation(queuedCallId);

                                CreateConsultingConversation(call, queuedSideConv, fromAgent.GetEmployee(), fromAgent, fromAgent.Name, fromAgent.GetEmployee().LineURI, call.ToUri, queue == null ? DeviceTypes.Employee : DeviceTypes.Queue);

                                // Tags the new call's conversation with the customer leg's call id
                                // under SupervisedTransferCustomerLeg.
                                AddTag(mConversationMgr.GetConversation(call.CallId), FSUtils.SupervisedTransferCustomerLeg, queuedCallId, true);

                                queuedDir = GetQueuedConv(queuedSideConv, call, fromAgent);

                                break;
                            }
                        }

                    }

                }
                else
                {
                    // For a non-agent caller, a conversation already stored under this CallId is
                    // treated as a transfer. The agent performing it is read from the
                    // AgentPeformingTransfer tag, and the transfer handling is skipped if that tag
                    // is empty or missing.
                    var queued = mConversationMgr.GetAllConversationsSafe().FirstOrDefault(a => a.Key == call.CallId);


                    if (queued.Value != null)
                    {
                        var agentId = GetTagValue(queued.Value.MediaRecord, AgentPeformingTransfer);
                        Guid agentGuid;

                        // A tag that does not parse as a Guid leaves fromAgent null and queuedDir
                        // unset, so the call continues down the non-transfer path.
                        if (Guid.TryParse(agentId, out agentGuid))
                        {
                            fromAgent = mEntityCache.GetDevice<Agent>(agentGuid);
                            queuedDir = GetQueuedConv(queued.Value, call, fromAgent);
                        }
                    }
                }

                if (call.ActionPerformerOfSupervisedTransfer && queue == null)
                {
                    // If the call tranfser is refering to a endpoint and the action perform is allow.
                    // we keep the record that is already there, because this is an extention using the main 
                    // line to do the transfer.
                    var conversation = mConversationMgr.GetAllAgentConversations(call.CallId).FirstOrDefault(m => m.MediaRecord != null);
                    // When no agent conversation for this CallId has a media record, the record
                    // built above is kept.
                    if (conversation != null)
                    {
                        mediaRecord = conversation.MediaRecord;
                    }

                    Logger.Log(this, Level.Inform, "Performing a transfer to an endpoint will be using the ivr leg and not the agents");
                }

                // Runs in the background and is not awaited, so the queue or workflow steps below
                // can start before these variables are updated.
                Task.Run(() => UpdateOmniChannelVariables(call, mediaRecord));

                // Marks the call as ACD exactly when a queue was resolved.
                SetIsACD(call, queue != null);

                if (queue != null)
                {
                    // A call already in a conference gets the queue's hold music and the in-queue
                    // workflow straight away. LogExceptions records failures from the returned
                    // workflow run.
                    if (call.IsInConference)
                    {
                        SetMusicOnHold(call, mediaRecord, queue.FKMusicOnHoldPlaylist);

                        var runInqueueWorkflow = mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queue.ID, out queueWorkflowApp, this);
                        runInqueueWorkflow.LogExceptions();
                    }
                    else
                    {
                        // A fresh direct call to the queue with no prior conversation is answered
                        // first, with a 10-second limit.
                        if (conv == null)
                        {
                            try
                            {
                                Answer(mediaRecord, TimeSpan.FromSeconds(10));
                                // With a recognised transfer target, the call is originated
                                // towards that conversation. The in-queue workflow then runs on
                                // the target's media record, not on this call's record.
                                if (queuedDir != null)
                                {
                                    // InitialCallId is added only if absent and is set to the
                                    // target's conversation id, so an earlier value is never
                                    // overwritten.
                                    if (!queuedDir.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                                    {
                                        queuedDir.VoiceConversationSession.CustomHeaders.Add(FSUtils.VariableInitialCallId, queuedDir.ConversationId);
                                    }

                                    OriginateCallToEndpointOrQueue(call, queuedDir.ConversationId, call.ToUri, call.FromUri, queuedDir.MediaRecord, fromAgent, queuedDir.VoiceConversationSession.AgentLegCallId, WorkItemOfferRequestReason.Offer, false, string.Empty, string.Empty, true, true);

                                    //Get Called Number before abandon
                                    string callId = queuedDir.MediaRecord.GetVariableData<string>("<<CallID>>");

                                    Logger.Log(Level.Inform, "InboundCallReceived calling InQueue WF for Conv CallId [{0}] - MediaRecordCallId [{1}]", queuedDir.ConversationId, callId);

                                    var runInqueueWorkflow = mWorkflowProvider.RunInqueueWorkflow(queuedDir.MediaRecord, queue.ID, out queueWorkflowApp, this);
                                    runInqueueWorkflow.LogExceptions();
                                }
                                else
                                {
                                    // Without a transfer target, the call is resume-transferred to
                                    // the queue's dialable number with 10000 passed as the
                                    // timeout. Wait blocks until the transfer finishes and
                                    // surfaces failures as an AggregateException.
                                    Transfer(mediaRecord, TransferTypes.ResumeTransfer, queue.Dialable, false, false, 10000, false, false, false, false).Wait();
                                }

                            }
                            catch (Exception ex)
                            {
                                // Unwraps the AggregateException from Wait so the logged exception
                                // is the real cause. Any failure here ends with a hangup, passing
                                // 5000.
                                Exception realEx = (ex is AggregateException) ? ex.InnerException : ex;
                                Logger.Log(Level.Warning, "Failed to handle direct call to Queue [{0}]. Hangup the Call. See Exception for details: {1}", queue.Dialable, realEx);
                                HangUp(mediaRecord, 5000);
                            }
                        }
                        else if (conv.QueueId == queue.ID && conv.State == AcdConversationState.Queued)
                        {
                            // A conversation already queued in this same queue keeps its running
                            // in-queue workflow, so this branch only logs.
                            Log(Level.Error, call, "Conversation was originally in the Queue [{0}]. No need to run a new instance of InqueueWorkflow. The State is [{1}]", queue.Dialable, conv.State);

                        }
                        else if (call.CustomHeaders != null && call.CustomHeaders.ContainsKey("EventType") && call.CustomHeaders["EventType"] != "Queued")
                        {
                            // Calls carrying an EventType header other than "Queued" are ignored.
                            // A missing header does not lead here and falls through to queueing.
                            Log(Level.Error, call, "Received queued call: [{0}] with eventype: [{1}]. Ignoring call ..", call.CallId, call.CustomHeaders["EventType"]);
                        }
                        else
                        {
                            SetMusicOnHold(call, mediaRecord, queue.FKMusicOnHoldPlaylist);

                            // An InitialCallId header points back to a stored session whose record
                            // replaces this call's record, so the queued call keeps the original
                            // call's id and variables. If that session is missing, the current
                            // record is used.
                            if (call.CustomHeaders != null && call.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                            {
                                var callId = call.CustomHeaders[FSUtils.VariableInitialCallId];
                                Logger.Log(Level.Inform, "InboundCallReceived - found InitialCallId which will be the callID in queue as well as when being offered to an agent [{0}]", callId);

                                var storedCallSession = GetCallSession(callId);

                                if (storedCallSession != null)
                                {
                                    mediaRecord = storedCallSession.MediaRecord;
                                    // Stores the initial call id in the QueuedCallId runtime
                                    // variable, which is created if it does not exist yet.
                                    var mediaRecordCallId = mediaRecord.CreateOrGetRuntimeVariable(VoiceMediaProvider.QueuedCallId);

                                    mediaRecord.UpdateVariableData(mediaRecordCallId.ID, callId);
                                }
                                else
                                {
                                    Logger.Log(this, Level.Warning, "Could not find CallID [{0}] when trying to run the Inqueue Workflow", callId);
                                }
                            }

                            var runInqueueWorkflow = mWorkflowProvider.RunInqueueWorkflow(mediaRecord, queue.ID, out queueWorkflowApp, this);
                            runInqueueWorkflow.LogExceptions();
                        }
                    }
                }
                else
                {
                    // No queue: a recognised transfer is originated onward before the inbound
                    // workflow starts. The final argument is false here, while the queue branch
                    // passes true.
                    if (queuedDir != null)
                    {
                        // For warm inbound transfers via endpoint, the call needs to be queued before continuing with
                        // the transfer
                        if (!queuedDir.VoiceConversationSession.CustomHeaders.ContainsKey(FSUtils.VariableInitialCallId))
                        {
                            queuedDir.VoiceConversationSession.CustomHeaders.Add(FSUtils.VariableInitialCallId, queuedDir.ConversationId);
                        }

                        OriginateCallToEndpointOrQueue(call, queuedDir.ConversationId, call.ToUri, call.FromUri, queuedDir.MediaRecord, fromAgent, queuedDir.VoiceConversationSession.AgentLegCallId, WorkItemOfferRequestReason.Offer, false, string.Empty, string.Empty, true, false);
                    }
                    // Marks the record so that hanging up terminates the call, then sets the site
                    // and starts the inbound workflow with wfid starting as Guid.Empty and passed
                    // by reference.
                    AddTag(mediaRecord, "TerminateCallOnHangup", "true");

                    SetSite(call, mediaRecord);
                    var wfid = Guid.Empty;

                    Startworkflow(executingWorkflow, mediaRecord, ref wfid);

                    // Hold music is set without a playlist here, unlike the queue branches, which
                    // pass the queue's playlist.
                    this.SetMusicOnHold(call, mediaRecord);
                }
            }
            catch (Exception ex)
            {
                // Any unhandled failure is only logged; the call is not hung up here.
                Logger.Log(this, ex);
            }
        }
    }
}

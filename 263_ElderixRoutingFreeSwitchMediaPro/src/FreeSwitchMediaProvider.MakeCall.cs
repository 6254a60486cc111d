/*
 * Places an outbound call for a media record through FreeSwitch, choosing one of two paths by the
 * resolved destination device type. Dial-plan destinations such as queues are not dialled
 * directly: a derived media record is built and then either a queue or inbound workflow is started
 * and the method blocks until the session reports an answer, or the call is blind-conference
 * transferred. Every other destination is dialled with EstablishOutbound after the caller identity
 * and exported channel variables are adjusted for agents, supervised transfers and callbacks.
 * Callback and outbound-dialer calls also get a case id and an Elasticsearch update on either
 * path.
 */
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Polly;
using Polly.Registry;
using jaltaRen.CallControl.Events;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Server.Messaging;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Data;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using MassTransit;
using System;
using System.Activities;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions
    {
        /// <summary>
        /// Returns only when the call has been set up, transferred or handed to a workflow;
        /// failures come back as exceptions, with TimeoutException on the dial-plan
        /// callback/outbound path when no answer is signalled within timeout plus one second.
        /// </summary>
        public async Task MakeCall(IMediaRecord mediaRecord, string callId, string destination, string callerName, string callerNumber,
                             List<string> variablesToExport, int timeout, bool isExternal, bool waitForAnswer)
        {
            // The outbound flag is read from the incoming record and copied onto the call
            // session's own media record, so later steps that read the session's record see the
            // same value.
            bool outboundMakeCall = mediaRecord.GetVariableData<bool>(WorkflowProvider.cOutboundMakeCall);
            var callSession = GetCallSession(mediaRecord);
            Logger.Log(Level.Info, "MakeCall CallId [{0}] ", new object[] { callId });

            var outboundMakeCallVar = callSession.MediaRecord.CreateOrGetRuntimeVariable(WorkflowProvider.cOutboundMakeCall);
            callSession.MediaRecord.UpdateVariableData(outboundMakeCallVar.ID, outboundMakeCall);

            // Marking the channel lets later processing of this session treat it as a call to one
            // of the configured special device numbers.
            if (DraleLioSipSettings.SpecialDeviceDNs.Contains(destination))
            {
                callSession.VoiceConversationSession.isChannelSpecialDestinationDn = true;
            }

            DeviceTypes destinationDeviceType;
            // Resolves the dialable FreeSwitch address and reports the destination device type
            // through the out parameter, and that type picks the branch below.
            string freeSwitchDestinationAddress = GetFreeSwitchDestinationAddress(mediaRecord, destination,
                out destinationDeviceType, false, true);
            // The bare device number, without any sub-address, is what the agent lookup and the
            // ConnectingToDN tag use.
            string destNoSubAddess =
                global::Elderix.PlatformGateway.Utils.FSHelper.GetDeviceNumber(freeSwitchDestinationAddress);

            // Dial-plan device types are routed through a workflow or a transfer instead of being
            // dialled directly.
            if (IsDialPlan(destinationDeviceType))
            {
                // A new media record is built from the original, so the runtime variables set
                // below go onto this copy rather than onto the caller's record.
                var newMediaRecord1 = new MediaRecord(mRealtimeProvider, null, mediaRecord);
                var mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                var destinationQueue = mConfigProvider.GetQueueBasedOnDialable(destination, mediaId);
                // Only a Queue destination supplies its own hold playlist; any other dial-plan
                // type passes Guid.Empty.
                SetMusicOnHold(callSession.VoiceConversationSession, newMediaRecord1,
                    destinationDeviceType == DeviceTypes.Queue ? destinationQueue.FKMusicOnHoldPlaylist : Guid.Empty);

                Log(Level.Info, callSession,
                    "MakeCall to a [{0}]-> running  Workflow Callername {1} CallerNumber {2}",
                    destinationDeviceType, callerName, callerNumber);

                // This flag and the exported variable list travel with the new record into
                // whichever workflow or transfer handles it.
                var executingOutboudMakeCallToQueueVar =
                    newMediaRecord1.CreateOrGetRuntimeVariable("ExecutingOutboudMakeCallToQueue");
                newMediaRecord1.UpdateVariableData(executingOutboudMakeCallToQueueVar.ID, true);

                var variablesToExportVar = newMediaRecord1.CreateOrGetRuntimeVariable(sVariablesToExport);
                newMediaRecord1.UpdateVariableData(variablesToExportVar.ID, variablesToExport);

                var callbackReferenceId = newMediaRecord1.GetVariableData<Guid>("<<CallbackReferenceId>>");

                // The wait-for-answer path runs only for a callback or outbound-dialer call whose
                // callback request is not yet recorded as completed; everything else takes the
                // blind-conference transfer in the else branch.
                if (!CallBackHelper.HasCallBackRequestSuccessfullyCompleted(mediaRecord) &&
                    (callbackReferenceId != Guid.Empty || outboundMakeCall))
                {
                    // The queue passed here may be null when the dialable maps to no queue.
                    SetCaseIdAndUpdateElasticsearch(mediaRecord, destinationQueue, callId);

                    var other = callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession;

                    Logger.Log(this, Level.Info, "Outbound [{0}] makecall to [{1}] waiting for completion timeout {2}",
                        callSession.VoiceConversationSession.CallId, freeSwitchDestinationAddress, timeout);
                    try
                    {
                        // Stays null unless the in-queue workflow is started, so the timer state
                        // can carry a null application on other paths.
                        WorkflowApplication wfApplication = null;

                        // A Queue destination that resolves to a configured queue runs that
                        // queue's in-queue workflow; any other case falls back to the inbound
                        // workflow configured for the media id.
                        if (destinationDeviceType == DeviceTypes.Queue && destinationQueue != null)
                        {
                            Logger.Log(this, Level.Info, "Starting Inqueue for callback/outbound - {0}",
                                callSession.VoiceConversationSession.CallId);

                            // The in-queue workflow is started before the timer so that the timer
                            // can reach the workflow application that was handed back.
                            var inQueueTask = mWorkflowProvider.RunInqueueWorkflow(newMediaRecord1,
                                destinationQueue.ID, out wfApplication,
                                new object[] { this });

                            // A period of -1 makes the timer fire once, timeout milliseconds after
                            // creation; with timeout 30000 OnTimerMakeCall runs at 30 s with the
                            // session and workflow application unless the in-queue task finishes
                            // first.
                            var timer = new Timer(OnTimerMakeCall, new object[] { callSession, wfApplication },
                                timeout, -1);

                            await inQueueTask;

                            // Disposing after the in-queue task completes stops a timer that has
                            // not fired yet from calling OnTimerMakeCall.
                            timer.Dispose();

                            Logger.Log(this, Level.Info, "Completed Inqueue for callback/outbound - {0}",
                                callSession.VoiceConversationSession.CallId);
                            timer = null;
                        }
                        else
                        {
                            var inboundWorkflow = mConfigProvider.GetInboundWorkflowFromMediaServer(mediaId,
                                true) as Callflow;
                            if (inboundWorkflow != null)
                            {
                                var executingWorkflow = new ExecutingWorkflow(inboundWorkflow);
                                var sysId = Guid.Empty;
                                // sysId is passed by reference and starts as Guid.Empty.
                                Startworkflow(executingWorkflow, newMediaRecord1, ref sysId);
                            }
                            else
                            {
                                Logger.Log(this, Level.Error, "Could not find workflow for mediaID [{0}]", mediaId);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors while starting the workflow are logged and not rethrown, so the
                        // wait for an answer below still runs and can end in a timeout.
                        Logger.Log(exc);
                    }


                    // Waits one second longer than the timer; with timeout 30000 the handle is
                    // given 31000 ms before the conversation is removed as CallTimeout.
                    if (!other.WaitForAnswerHandle.WaitOne(timeout + 1000))
                    {
                        await mConversationRouter.RemoveConversation(callSession.VoiceConversationSession.CallId,
                            OutQueueEventCause.CallTimeout);
                        throw new TimeoutException(
                            "Did not offer the call to an agent, was abandoned for some reason");
                    }

                    // A signalled handle with no recorded answer time is also treated as a
                    // timeout, so the conversation is removed and the same exception is thrown.
                    if (other.AnsweredTime == DateTime.MinValue)
                    {
                        await mConversationRouter.RemoveConversation(callSession.VoiceConversationSession.CallId,
                            OutQueueEventCause.CallTimeout);
                        throw new TimeoutException(
                            "Did not offer the call to an agent, was abandoned for some reason");
                    }
                }
                // BSENSOR-913 do not create secondary transfer workflows for callback
                else
                {
                    // The variables come from the original record, not the derived one, and each
                    // is exported on the call id returned by GetCallIdToTransfer before the
                    // transfer starts.
                    var exportedChannelVars = mediaRecord.GetVariableData<List<string>>(sVariablesToExport);
                    if (exportedChannelVars != null)
                    {
                        var callId1 = callSession.VoiceConversationSession.GetCallIdToTransfer();
                        foreach (var var in exportedChannelVars)
                        {
                            ((FreeswitchAudioVideoCallSession) (callSession.VoiceConversationSession)).Connection
                                .ExportChannelVariable(var, callId1);
                        }
                    }

                    // Hands the derived record to a blind-conference transfer with a 60000 ms
                    // timeout.
                    await Transfer(newMediaRecord1, TransferTypes.BlindConference, destination, false,
                        false, 60000, false, false, false, false);
                }
            }
            else
            {
                try
                {
                    // The agent is looked up by the bare device number within this record's site;
                    // when one is found its id is stored on the session.
                    var agent =
                        mConfigProvider.GetAgentBySipAddress(destNoSubAddess, GetSite(mediaRecord));
                    if (agent != null)
                    {
                        callSession.AgentId = agent.ID;
                    }

                    // A null list is replaced so the device-type variable below can always be
                    // appended; the caller's list is changed in place when one was passed.
                    if (variablesToExport == null)
                    {
                        variablesToExport = new List<string>();
                    }

                    // Every directly dialled call carries the destination device type as a custom
                    // channel variable.
                    variablesToExport.Add(
                        $"{FreeSwitchEventKeys.ElderixCustomVariableCalledDeviceType}={destinationDeviceType}");

                    List<string> playFilesToPlayAfterAnswered = new List<string>();

                    // The ringtone text is queued for playback after answer unless the session is
                    // tagged as a blind transfer to IVR.
                    string audiTextToPlay = mediaRecord.GetVariableData<string>(sRingtoneToPlay);
                    if (GetTagValue(callSession.MediaRecord, BlindTransferToIVR) != "true" &&
                        !string.IsNullOrEmpty(audiTextToPlay))
                    {
                        playFilesToPlayAfterAnswered.Add(audiTextToPlay);
                    }

                    string calledNumberToBeTransferredTo =
                        agent != null ? agent.GetEmployee().LineURI : destNoSubAddess;
                    string agentName = agent != null ? agent.Name : string.Empty;
                    IAcdConversation supervisorNativePhone = null;
                    // During a supervised transfer, the agent-leg tag names a session that the
                    // rest of this block looks up; after dialling, that session or the customer
                    // leg is used for special-DN linking.
                    if (callSession.VoiceConversationSession.Tags.ContainsKey(
                            FSUtils.SupervisedTransferAgentLeg))
                    {
                        supervisorNativePhone = GetCallSession(
                            GetTagValue(callSession.MediaRecord, FSUtils.SupervisedTransferAgentLeg));

                        if (supervisorNativePhone != null)
                        {
                            var transferringCustomerSession =
                                GetCallSession(
                                    GetTagValue(callSession.MediaRecord,
                                        FSUtils.SupervisedTransferCustomerLeg));

                            // When the customer leg came from a DN, it is tagged with the DN now
                            // being dialled.
                            if (transferringCustomerSession != null && transferringCustomerSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.ConnectingFromDN))
                            {
                                AddTag(transferringCustomerSession.MediaRecord, FSUtils.ConnectingToDN,
                                    destNoSubAddess);
                            }
                        }
                        else
                        {
                            // With no agent-leg session found, the customer-leg session takes its
                            // place for the special-DN handling after dialling.
                            supervisorNativePhone =
                                GetCallSession(
                                    GetTagValue(callSession.MediaRecord,
                                        FSUtils.SupervisedTransferCustomerLeg));

                            if (supervisorNativePhone != null)
                            {
                                var transferringCustomerSession =
                                    GetCallSession(
                                        GetTagValue(callSession.MediaRecord,
                                            FSUtils.SupervisedTransferCustomerLeg));

                                // A customer leg that came from a DN supplies the caller number
                                // and name shown on the new call.
                                if (transferringCustomerSession != null && transferringCustomerSession.VoiceConversationSession
                                        .Tags
                                        .ContainsKey(FSUtils.ConnectingFromDN))
                                {
                                    callerNumber = ((FreeswitchAudioVideoCallSession) (transferringCustomerSession
                                        .VoiceConversationSession)).GetCallerNumber();
                                    callerName = ((FreeswitchAudioVideoCallSession) (transferringCustomerSession
                                        .VoiceConversationSession)).GetCallerName();
                                }
                            }
                        }
                    }

                    var outboundCallbackref = mediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>");

                    // Callback calls get the callback client number and a callback-text name
                    // prefix; the prefix check stops the text from being added twice.
                    if (outboundCallbackref != Guid.Empty &&
                        !callerName.StartsWith(global::Elderix.Routing.Common.Properties.Resources.CallbackText))
                    {
                        // Bsensor-1395
                        if (!variablesToExport.Any(c =>
                        {
                            return c.Contains(FreeSwitchEventKeys.ElderixCustomCallingCallId);
                        }))
                        {
                            callerNumber = mediaRecord.GetVariableData<string>("<<CallbackClientNumber>>");
                            callerName = $"{(global::Elderix.Routing.Common.Properties.Resources.CallbackText)} - {callerName}";
                            Logger.Log(Level.Info,
                                "{0} CallBackRequest - Setting Variable [{1}={2}] - CallID: [{3}]", this,
                                FreeSwitchEventKeys.ElderixCallBackRequestCallerNumber.ToString(), callerNumber,
                                callId);
                            // The substituted caller number is also exported as a channel variable
                            // for FreeSwitch.
                            variablesToExport.Add(
                                $"{FreeSwitchEventKeys.ElderixCallBackRequestCallerNumber}={callerNumber}");
                        }
                        else
                        {
                            Logger.Log(Level.Info, "Performing a consult on a callback request {0}", callId);
                        }
                    }

                    // The conversation registered under callId, if any, is flagged to bridge once
                    // connected, before the outbound leg is established.
                    var vcSession = mConversationMgr.GetConversation(callId);
                    if (vcSession != null && vcSession.VoiceConversationSession != null)
                    {
                        vcSession.VoiceConversationSession.PerformBridgeAfterConnected = true;
                    }

                    // The remaining steps run only after this await completes; an exception here
                    // goes to the catch below.
                    await callSession.VoiceConversationSession.EstablishOutbound(
                        callId,
                        freeSwitchDestinationAddress,
                        isExternal,
                        timeout,
                        callerName,
                        callerNumber,
                        waitForAnswer,
                        playFilesToPlayAfterAnswered,
                        variablesToExport);

                    if (supervisorNativePhone != null &&
                        supervisorNativePhone.VoiceConversationSession != null)
                    {
                        // For a special-DN destination, the supervisor or customer session records
                        // the conversation id of the call registered under callId.
                        if (destinationDeviceType == DeviceTypes.SpecialDeviceDN)
                        {
                            supervisorNativePhone.VoiceConversationSession.SpecialDestinationDnChannelID =
                                vcSession.ConversationId;
                            Logger.Log(Level.Info,
                                "SpecialDeviceDNs - Calling Session - Caller: [{0}] - CallID: [{1}] - is Calling SpecialDeviceDn: [{2}]- SpecialDeviceDn CallID: [{3}]",
                                callerNumber, supervisorNativePhone.VoiceConversationSession.CallId,
                                supervisorNativePhone.VoiceConversationSession.SpecialDestinationDn,
                                supervisorNativePhone.VoiceConversationSession.SpecialDestinationDnChannelID);
                        }

                        // When a native phone is dialled and that session already points at a
                        // special-DN channel, this call takes over that channel's identifiers.
                        if (destinationDeviceType == DeviceTypes.NativePhone && !string.IsNullOrEmpty(supervisorNativePhone.VoiceConversationSession.SpecialDestinationDnChannelID))
                        {
                            var specialDNSession = mConversationMgr.GetConversation(
                                supervisorNativePhone.VoiceConversationSession.SpecialDestinationDnChannelID);
                            if (specialDNSession != null)
                            {
                                // We need to specially update conversation contexts here to handle the special case of a 
                                // transfer to a special DN. The caller's special DN channel ID will be set to associate 
                                // the destined DN element's conversation to the same element interacting with the caller's multispace device.
                                callSession.VoiceConversationSession.SpecialDestinationDnChannelID =
                                    specialDNSession.ConversationId;
                                // Both AgentLegCallId and OtherPartyCallId are set to the
                                // special-DN session's agent-leg call id.
                                callSession.VoiceConversationSession.AgentLegCallId =
                                    specialDNSession.VoiceConversationSession.AgentLegCallId;
                                callSession.VoiceConversationSession.OtherPartyCallId =
                                    specialDNSession.VoiceConversationSession.AgentLegCallId;

                                //For debugging purpose added this.
                                Logger.Log(Level.Info,
                                    "SpecialDeviceDNs - Callee Session - callee: [{0}] - CallID: [{1}] - AgentLegCallId: [{2}] - OtherPartyCallId: [{3}] - SpecialDestinationDnChannelID: [{4}]",
                                    freeSwitchDestinationAddress, callSession.VoiceConversationSession.CallId,
                                    callSession.VoiceConversationSession.AgentLegCallId,
                                    callSession.VoiceConversationSession.OtherPartyCallId,
                                    callSession.VoiceConversationSession.SpecialDestinationDnChannelID);

                                // Removes the special-DN conversation from the supervisor or
                                // customer session's connected parties.
                                supervisorNativePhone.VoiceConversationSession.OtherPartiesConnectedTo
                                    .RemoveWhere(item => item.Key == specialDNSession.ConversationId);
                            }
                        }
                    }

                    // Passing Guid.Empty sets no queue playlist for hold music on this leg.
                    SetMusicOnHold(callSession.VoiceConversationSession, mediaRecord, Guid.Empty);

                    if (outboundCallbackref != Guid.Empty || outboundMakeCall)
                    {
                        Logger.Log(this, Level.Info,
                            "MakeCall updating elastic as the request is a callback or an outboundDialer");
                        QueueBase queue = null;
                        // The reporting queue id is kept as a string; when it is empty the queue
                        // stays null, and when it is not a GUID Guid.Parse throws, which the catch
                        // below logs and rethrows.
                        var queueId = mediaRecord.GetVariableData<string>("<<QueueReporting>>");

                        if (!string.IsNullOrEmpty(queueId))
                        {
                            queue = mConfigProvider.EntityCache.GetDevice<QueueBase>(c =>
                            {
                                return c.ID == Guid.Parse(queueId);
                            });
                        }

                        SetCaseIdAndUpdateElasticsearch(mediaRecord, queue, callId);
                    }
                }
                catch (Exception ex)
                {
                    // One level of AggregateException is unwrapped so the log and the rethrown
                    // exception show the inner error message.
                    var exception = ex is AggregateException ? ex.InnerException : ex;
                    Logger.Log(Level.Error,
                        "MakeCall - failed to establish call. Callername {0} CallerNumber {1} destination {2}: Exception: {3}",
                        callerName, callerNumber, freeSwitchDestinationAddress, exception.Message);
                    throw exception;
                }
            }
        }
    }
}

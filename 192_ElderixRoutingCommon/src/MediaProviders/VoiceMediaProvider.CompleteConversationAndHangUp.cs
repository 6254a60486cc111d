/*
 * Finishes an agent's voice work item and decides which call legs to tear down.
 * CompleteConversation runs the base completion, finds the conversation (or rebuilds it from the
 * id), swaps in a conference member call id when there is one, and then picks one hang-up path.
 * The paths cover silent monitoring with a help request, a completed transfer, a supervised
 * transfer, a cancelled help request, and a default path. For Error and CompletedByAgent reasons
 * it also hands the conversation to HangUpCallAndClearItemIfNeccessary. In every case the lock of
 * the conversation it found is released in the finally block. HangUpTransferringCallIfNeeded tears
 * down the target leg of an in-progress transfer and reports it as abandoned by the agent.
 */
namespace Elderix.Routing.Common.MediaProviders
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Threading.Tasks;

    using global::Elderix.PlatformGateway;
    using global::Elderix.PlatformGateway.Freeswitch;
    using global::Elderix.PlatformGateway.Messaging;
    using global::Elderix.PlatformGateway.Utils;

    using jaltaRen.CallControl.Events;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Server.Messaging.Diagnostics;

    using Common.Logging;

    using WorkflowExtensions;

    public abstract partial class VoiceMediaProvider : BaseMediaProvider,
       MassTransit.Consumes<AgentHoldWorkItemResponse>.All,
       MassTransit.Consumes<AgentRemoveHoldResponseWorkItem>.All,
       MassTransit.Consumes<AgentGreetingConfiguration>.All,
        MassTransit.Consumes<CloseConversationRequest>.Context
    {
        #region Public Methods

        /// <summary>
        /// Each branch below reads the conversation's voice session, its tags and custom headers,
        /// and the conversations they point to by call id. Each branch either hangs up one or more
        /// legs, removes the conversation, or publishes a completion with a reason. Several
        /// branches return early, and all of them still pass through the finally block.
        /// </summary>
        protected override async Task
        CompleteConversation(WorkItemCompleteRequest message)
        {
            // Runs before the try and before any lookup. If it throws, no conversation has been
            // taken yet and there is no lock to release.
            await base.CompleteConversation(message);

            // Declared outside the try so the finally block can release the lock of whatever
            // conversation was found or recreated.
            IAcdConversation conversation = null;
            try
            {
                // The message id is used as the conversation and call id. It may be replaced below
                // by a conference member call id.
                string conversationId = message.MessageID;

                Guid dummyGuid;
                // A non-GUID id publishes an Error completion, but processing carries on. Because
                // the publish further down only fires for ids that parse, a non-GUID id with no
                // conversation gets exactly one Error publish, and it comes from here.
                if (!Guid.TryParse(conversationId, out dummyGuid))
                {
                    PublishWorkItemCompleted(conversationId, message.AgentID, WorkItemCompletedReason.Error);
                }

                // Looks the conversation up by message and agent. When nothing comes back, it is
                // rebuilt from the id.
                conversation = mConversationMgr.GetConversation(message, message.AgentID, true);
                if (conversation == null)
                {
                    conversation = RecreateConversation(conversationId);
                }

                if (conversation != null)
                {
                    Log(Level.Info, conversation, "CompleteConversation MessageID [{0}] and Agent ID [{1}] ", message.MessageID, message.AgentID);

                    if (conversation.VoiceConversationSession != null)
                    {
                        // Looks for a conference member call id for this conversation's agent leg.
                        // When one exists, conversationId takes that value, and the equality check
                        // further down then matches only if the member id equals the
                        // conversation's own id.
                        var conferenceMemberCallId = mConversationMgr.GetConferenceMemberCallId(
                       conversationId, conversation.VoiceConversationSession.AgentLegCallId);

                        if (!String.IsNullOrEmpty(conferenceMemberCallId))
                        {
                            conversationId = conferenceMemberCallId;
                            this.ConversationLog(Level.Info, conversationId,
                            "WorkItemCompleted Found Conference ID for Agent: [{0}] was set to [{1}], publisher: [{2}], publisher FQDN: [{3}]",
                            message.AgentID, message.Reason, message.Publisher, message.PublisherFQDN);
                        }
                    }
                }

                if (conversation != null)
                {
                    // Only voice sessions outside a conference go through the leg-specific
                    // handling. Conference sessions skip straight to the reason check near the
                    // end.
                    if (conversation.VoiceConversationSession != null
                        && !conversation.VoiceConversationSession.IsInConference)
                    {
                        // A mismatch here, for example after the conference member id was
                        // substituted, falls through to the else branch. That branch logs an error
                        // and publishes Abandoned for conversationId.
                        if (conversationId == conversation.ConversationId)
                        {
                            // If the agent is unknown, the method returns without hanging anything
                            // up. The finally block still releases the lock.
                            var agent = mEntityCache.GetDevice<Agent>(message.AgentID);
                            if (agent == null)
                            {
                                this.ConversationLog(Level.Error, conversationId,
                                    "WorkItemCompleted::Could not find agent id [{0}]", message.AgentID);
                                return;
                            }
                            var agentLineUri = mConfigProvider.GetLineUriByAgent(agent.ID);
                            // Builds the key from the SILENT_MONITOR prefix followed by the
                            // agent's line URI. When this header and REQUESTHELP_CALL_ID are both
                            // present, only the help-request call is ended and the method returns
                            // without touching the agent's own legs.
                            String key = string.Format("{0}{1}", SILENT_MONITOR, agentLineUri);
                            if (conversation.VoiceConversationSession.CustomHeaders.ContainsKey(key)
                                   && conversation.VoiceConversationSession.CustomHeaders.ContainsKey(REQUESTHELP_CALL_ID))
                            {

                                var supervisorCallId = conversation.VoiceConversationSession.CustomHeaders[REQUESTHELP_CALL_ID];
                                var supervisorConversation = mConversationMgr.GetConversation(supervisorCallId, false);

                                if (supervisorConversation != null)
                                {
                                    supervisorConversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing);
                                    return;
                                }

                                // If no supervisor conversation matches the stored call id, the
                                // method logs it and returns, and no leg is hung up.
                                jaltaRen.Framework.Common.Logging.Logger.Log(this,Level.Error,"Could not find the requsted help call id to terminate the call [{0}]", conversation.VoiceConversationSession.CustomHeaders[REQUESTHELP_CALL_ID]);
                                return;
                            }

                            // On a completed transfer, only the other party's leg is hung up. This
                            // conversation itself is left as it is.
                            if (message.Reason == WorkItemCompletedReason.CompletedTransfer)
                            {

                                var otherCall = mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId, false);

                                if(otherCall != null && otherCall.VoiceConversationSession != null)
                                {
                                    // When the other leg is an extra conversation that dialled a
                                    // special DN, the member's device number is taken from its
                                    // channel_name variable. The original conversation that called
                                    // that DN, if found, replaces otherCall as the leg to hang up.
                                    if (otherCall.VoiceConversationSession.IsExtraConvCallingSpecialDN)
                                    {
                                        var memberDN = ((FreeswitchAudioVideoCallSession)otherCall.VoiceConversationSession).Connection.GetVariable("channel_name", otherCall.VoiceConversationSession.CallId);
                                        memberDN = memberDN.GetDeviceNumber();

                                        var orignalConvCallingSpecialDN = mConversationMgr.GetOrignalConversationCallingSpecialDN(memberDN);
                                        if (orignalConvCallingSpecialDN != null && orignalConvCallingSpecialDN.VoiceConversationSession != null)
                                        {
                                            jaltaRen.Framework.Common.Logging.Logger.Log(Level.Info, "SpecialDeviceDNs - Replacing agentConv: [{0}] with originalConvCallingSpecialDN: [{1}]", otherCall.VoiceConversationSession.CallId, orignalConvCallingSpecialDN.VoiceConversationSession.CallId);
                                            otherCall = orignalConvCallingSpecialDN;
                                        }
                                    }

                                    //this block is handling when the agentLeg to be terminated is the agent's leg to whom the call was transferred
                                    //instead of the agent to whom the call is transferring

                                    if (otherCall.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg) && otherCall.VoiceConversationSession.Tags.ContainsKey(FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint))
                                    {
                                        // The linked call id is only read and logged. The leg hung
                                        // up below is still otherCall.
                                        var linkedCallIdToBeCheckedAgainst = otherCall.VoiceConversationSession.Tags[FSUtils.LinkedCallIdUsedForExternalTransferToEndpoint];
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Info, "Complete Transfer Agent Conversation is incorrect, mapping callId [{0}]-[{1}] to the agents leg", otherCall.ConversationId, linkedCallIdToBeCheckedAgainst);


                                    }

                                    // Records the completing agent as the owner of the action on
                                    // the leg that is about to be hung up.
                                    mConversationRouter.SetActionPerformByConversationOwner(message.AgentID, otherCall);

                                    jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Info, "Complete Transfer terminating callId [{0}] ActionPerformerOwner is [{1}]", otherCall.VoiceConversationSession.CallId, otherCall.VoiceConversationSession.ActionPerformedByConversationOwner);
                                    // Set on this conversation before the other leg is hung up.
                                    // The supervised-transfer branch below reads this same flag on
                                    // its otherCall and skips its hang-up while it is true.
                                    conversation.VoiceConversationSession.ProcessingCompleteTransfer = true;
                                    jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Info, "Initiated complete transfer. Setting ProcessingCompleteTransfer : {0}",conversation.VoiceConversationSession.ProcessingCompleteTransfer);
                                    otherCall.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, true);
                                }

                            }
                            else
                            {
                                // Every path that does not return early in this branch ends at the
                                // queued/CS_INIT check at the bottom.
                                var otherCall = mConversationMgr.GetConversation(conversation.VoiceConversationSession.OtherPartyCallId, false);

                                // The other leg started a supervised transfer. Its audio playback
                                // is stopped and its flag is cleared, and the transferring state
                                // of the tagged customer leg is cleared. Then this conversation is
                                // hung up if its call leg still exists; otherwise it is removed
                                // through the router with a VoiceHangup cause, and the method
                                // returns.
                                if (otherCall != null && otherCall.VoiceConversationSession.ActionPerformerOfSupervisedTransfer)
                                {

                                    mConversationRouter.SetActionPerformByConversationOwner(message.AgentID, otherCall);

                                    otherCall.VoiceConversationSession.StopAudioPlayback();
                                    otherCall.VoiceConversationSession.ActionPerformerOfSupervisedTransfer = false;
                                    if (otherCall.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                                    {
                                        IAcdConversation otherPartyConversation = mConversationMgr.GetConversation(otherCall.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg], false);
                                        if (otherPartyConversation != null)
                                        {
                                            ClearTransferringState(otherPartyConversation.MediaRecord, null);
                                        }
                                    }

                                    if (conversation.VoiceConversationSession.CallLegExists(conversation.VoiceConversationSession.CallId))
                                    {
                                        conversation.VoiceConversationSession.Hangup(true, true,
                                            conversation.VoiceConversationSession.ActionPerformedByConversationOwner ? HangupCause.NormalClearing : HangupCause.NormalClearing, true);
                                    }
                                    else
                                    {
                                        await mConversationRouter.RemoveConversation(conversation.VoiceConversationSession.CallId, OutQueueEventCause.VoiceHangup);
                                    }
                                    return;
                                }

                                // Picks the first conversation, among those listed for the message
                                // id, that belongs to the completing agent. The branches below are
                                // tried in order, and only the first match runs.
                                var agentConversation = mConversationMgr.GetAllAgentConversations(message.MessageID).FirstOrDefault(conv => conv.AgentId == message.AgentID);

                                // Ends a help request. The supervisor leg stored in the agent
                                // conversation's tags is hung up and the tag is removed. An empty
                                // tag value does nothing. A CancelHelpRequest without that tag
                                // falls through to the next test.
                                if (agentConversation != null && message.Reason == WorkItemCompletedReason.CancelHelpRequest && agentConversation.VoiceConversationSession != null
                                        && agentConversation.VoiceConversationSession.Tags.ContainsKey(FSUtils.RequestHelp_SupervisorCallId))
                                {
                                    var supervisorCallLeg = agentConversation.VoiceConversationSession.Tags[FSUtils.RequestHelp_SupervisorCallId];
                                    if (!String.IsNullOrEmpty(supervisorCallLeg))
                                    {
                                        // end the supervisor call, after termination of agent RequestHelp.
                                        var supervisorConversation = mConversationMgr.GetConversation(supervisorCallLeg, false);
                                        if (supervisorConversation != null && supervisorConversation.VoiceConversationSession != null)
                                        {
                                            supervisorConversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, true);

                                            RemoveTag(agentConversation.MediaRecord, FSUtils.RequestHelp_SupervisorCallId);

                                            jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Info, "{0} - Performing CancelHelpRequest - Agent RequestHelp [{1}] from supervisor [{2}] is cancelling HelpRequest - callID Leg [{3}]",  this,  supervisorConversation.VoiceConversationSession.OtherPartyOnReleasingDevice, supervisorConversation.VoiceConversationSession.ReleasingDevice, supervisorCallLeg);
                                        }
                                    }
                                }
                                else if(agentConversation != null && agentConversation.VoiceConversationSession != null 
                                    && !agentConversation.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferAgentLeg)) //Added check for supervised transfer as this is the primary use case
                                {
                                    // Marks the agent as the owner before hanging up the agent
                                    // leg. This conversation's leg is then also hung up, but only
                                    // if it still exists and its other party is that agent leg.
                                    agentConversation.VoiceConversationSession.ActionPerformedByConversationOwner = true;
                                    agentConversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing);

                                    var callId = conversation.VoiceConversationSession.CallId;
                                    if (conversation.VoiceConversationSession.CallLegExists(callId) && conversation.VoiceConversationSession.OtherPartyCallId == agentConversation.VoiceConversationSession.CallId)
                                    {
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "CompleteConversation - handling Hangup - Clearing CallID: [{0}]", callId);
                                        conversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, true);
                                    }
                                }

                                else if (otherCall != null && otherCall.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg) && !message.IsOnHold  )
                                {
                                    if (!otherCall.VoiceConversationSession.ProcessingCompleteTransfer)
                                    {
                                        conversation.VoiceConversationSession.ConsultCallLegCancelled = otherCall.VoiceConversationSession.CallId;
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "CompleteConversation - handling Hangup - Setting ConsultCallLegCancelled: [{0}]", otherCall.VoiceConversationSession.CallId);
                                        otherCall.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, true);
                                    }
                                    else
                                    {
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "Ignoring Hangup on Callid : [{0}] as the complete transfer is getting processed.", otherCall.VoiceConversationSession.CallId);
                                    }
                                }
                                else if (conversation.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg) &&
                                    conversation.VoiceConversationSession.ActionPerformedByConversationOwner && ((FreeswitchAudioVideoCallSession)conversation.VoiceConversationSession).ActionPerformerId != message.AgentID )
                                {
                                    var otherConversation = mConversationMgr.GetAllAgentConversations(message.MessageID).Where(c => c.VoiceConversationSession.IsParked && c.VoiceConversationSession.OtherPartyCallId == message.MessageID && c.AgentId == message.AgentID).FirstOrDefault();
                                    if (otherConversation != null)
                                    {
                                        jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Info, "Hanging Up callID [{0}] this is because the caller was on a hold as part of a consultative tranfer",
                                            otherConversation.VoiceConversationSession.CallId);
                                        otherConversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, true);
                                    }
                                    else
                                    {
                                        jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Error, "Could not find the conversation to hangup based [{0}] which is parked", message.MessageID);

                                        // No parked leg was found, and the tagged agent leg no
                                        // longer exists, so the item is published as Abandoned.
                                        if (conversation.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferAgentLeg) && !conversation.VoiceConversationSession.CallLegExists(conversation.VoiceConversationSession.Tags[FSUtils.SupervisedTransferAgentLeg]))
                                        {
                                            PublishWorkItemCompleted(conversationId, message.AgentID, WorkItemCompletedReason.Abandoned);
                                        }

                                    }
                                }
                                else
                                {

                                    //set action performerOwner, in this case the other action performed by conv remains false and the aacsession will not be killed. 
                                    if (conversation.VoiceConversationSession.CustomHeaders.ContainsKey(MONITORED_CALL_ID))
                                    {
                                        // When the session carries a monitored call id header, the
                                        // agent is set as the conversation owner with the extra
                                        // true argument.
                                        mConversationRouter.SetActionPerformByConversationOwner(message.AgentID, conversation, true);

                                        jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Info, "Agent in Request Help, set Agent [{0}] CallId [{1}] as the conversation owner", conversation.AgentId, conversation.VoiceConversationSession.CallId);
                                    }

                                    // Skips the hang-up when the cancelled consult leg is this
                                    // conversation's agent leg, because that leg was already
                                    // terminated.
                                    if (conversation.VoiceConversationSession.ConsultCallLegCancelled != conversation.VoiceConversationSession.AgentLegCallId)
                                    {
                                        //Valid use of ActionPerformedByConversationOwner in CompleteConversation - HandleCompleted has no knowledge of Being a supervised transfer
                                        conversation.VoiceConversationSession.Hangup(true, true, conversation.VoiceConversationSession.ActionPerformedByConversationOwner ? HangupCause.NormalClearing : HangupCause.NormalClearing);
                                    }
                                    else
                                    {
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "CompleteConversation - Ignoring Hanging up Call ID: [{0}] - Consultated Leg has already been terminated - ConsultCallLegCancelled: [{1}]", conversation.VoiceConversationSession.CallId, conversation.VoiceConversationSession.ConsultCallLegCancelled);
                                    }

                                    // Hangs up the other leg only under all of these conditions:
                                    // no consult leg was cancelled, the owner did not act, each
                                    // side is connected to exactly one party, and the message id's
                                    // leg still exists. This hang-up passes false as the last
                                    // argument, unlike the other hang-ups.
                                    if (otherCall != null && otherCall.VoiceConversationSession != null && conversation.VoiceConversationSession.ConsultCallLegCancelled == null && !conversation.VoiceConversationSession.ActionPerformedByConversationOwner && conversation.VoiceConversationSession.OtherPartiesConnectedTo.Count == 1 &&
                                        otherCall.VoiceConversationSession.OtherPartiesConnectedTo.Count == 1 && conversation.VoiceConversationSession.CallLegExists(message.MessageID) )
                                    {
                                        //Workaround to SD-35878 12.1: User is not getting removed from Conference/SupervisedTransfer when IdleCause=AbandonmentIVRWorkflow
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warn, "Failed to hang up CallID: [{0}] - Hanging up Other Leg with CallID: [{1}]", otherCall.VoiceConversationSession.CallId, conversation.VoiceConversationSession.CallId);
                                        otherCall.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, false);
                                    }

                                    // If the ActiveCallLeg tag points to another conversation,
                                    // that conversation's leg is hung up as well.
                                    if (conversation.VoiceConversationSession.Tags.ContainsKey(ActiveCallLeg))
                                    {
                                        var activeConversation = mConversationMgr.GetConversation(conversation.VoiceConversationSession.Tags[ActiveCallLeg], false);

                                        if (activeConversation != null && activeConversation.VoiceConversationSession != null)
                                        {
                                            activeConversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, true);
                                        }
                                    }

                                }

                                // A conversation still queued while its call is in CS_INIT has its
                                // other party's leg hung up by call id.
                                if (conversation.State == AcdConversationState.Queued && conversation.VoiceConversationSession.CallState == DeviceState.CS_INIT)
                                {
                                    conversation.VoiceConversationSession.Hangup(conversation.VoiceConversationSession.OtherPartyCallId, HangupCause.NormalClearing);
                                }
                            }
                        }
                        else
                        {
                            Logger.Log(this, Level.Error, "Could not find Conversation Id [{0}] from ConversationMgr", conversationId);
                            PublishWorkItemCompleted(conversationId, message.AgentID, WorkItemCompletedReason.Abandoned);
                        }
                    }

                    // Runs after the leg handling above and also for conference sessions that
                    // skipped it. It applies only to the Error and CompletedByAgent reasons.
                    if (conversation.VoiceConversationSession != null
                        && (message.Reason == WorkItemCompletedReason.Error
                        || message.Reason == WorkItemCompletedReason.CompletedByAgent))
                    {
                        await HangUpCallAndClearItemIfNeccessary(conversation, message.AgentID, message.MediaSpecificInfo);
                    }
                }
                else if (message.Reason != WorkItemCompletedReason.Abandoned && message.Publisher != mProcessName)
                {
                    this.ConversationLog(Level.Info, conversationId, "Could not find conversation: [{0}].  Cannot set to [{1}].", conversationId, message.Reason);

                    Guid parsedGuid;
                    // For example, a GUID id with reason CompletedByAgent from another process,
                    // and no conversation, gets an Error completion published here.
                    if (Guid.TryParse(conversationId, out parsedGuid))
                    {
                        PublishWorkItemCompleted(conversationId, message.AgentID, WorkItemCompletedReason.Error);
                    }
                }

                Log(Level.Info, conversation, "CompleteConversation MessageID [{0}] and Agent ID [{1}] END ", message.MessageID, message.AgentID);
            }
            finally
            {
                // Also reached after the early returns for a missing agent, the help-request paths
                // and the supervised-transfer path. A recreated conversation has its lock released
                // here too.
                if (conversation != null)
                {
                    Log(Level.Info, conversation, "CompleteConversation: Releasing Lock on Conversation [{0}]", conversation.ConversationId);
                    conversation.ConversationLock.Release();
                }
            }
        }


        /// <summary>
        /// Conference sessions go to conference completion. Any other session is only checked for
        /// an in-progress transfer leg to tear down.
        /// </summary>
        protected async Task HangUpCallAndClearItemIfNeccessary(IAcdConversation conversation, Guid agentId, string mediaSpecificInfo)
        {
            if (conversation.VoiceConversationSession.IsInConference)
            {
                await CompleteConferenceIfNecessary(conversation, agentId, mediaSpecificInfo);
            }
            else
            {
                HangUpTransferringCallIfNeeded(conversation.VoiceConversationSession);
            }

        }

        /// <summary>
        /// The InProgressTransferring tag holds the call id of the transfer target leg. If no
        /// conversation matches that id, nothing is hung up and the tag stays in place.
        /// </summary>
        protected void HangUpTransferringCallIfNeeded(IAudioVideoCallSession callSession)
        {
            if (callSession.Tags.ContainsKey(InProgressTransferring))
            {
                var callId = callSession.Tags[InProgressTransferring];
                var conversation = mConversationMgr.GetConversation(callId, false);
                if (conversation != null)
                {
                    // The target is torn down only when the release came from a device other than
                    // the target's FromUri, and the cause was not a transfer started on the agent
                    // leg. Otherwise it is just logged.
                    if (callSession.ReleasingDevice != conversation.VoiceConversationSession.FromUri
                        && callSession.Cause != EventCause.VoiceTransferInitiatedOnAgentLeg)
                    {
                        //Possible race condition call the agent hung up before we could set the callId (can happen when stranded)
                        conversation.VoiceConversationSession.CustomHeaders.Remove(global::Elderix.PlatformGateway.Freeswitch.FSUtils.VariableInitialCallId);
                        // Before hang-up, the initial-call-id header is removed from the target,
                        // and this session's other party is pointed at the target's call id.
                        callSession.OtherPartyCallId = conversation.VoiceConversationSession.CallId;
                        conversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing);

                        // The target's completion is published with its ToUri, the SiteId variable
                        // read as a Guid from its media record, and reason AbandonedByAgent.
                        PublishWorkItemCompletedForAgent(conversation.VoiceConversationSession.CallId, conversation.VoiceConversationSession.ToUri,
                            conversation.MediaRecord.GetVariableData<Guid>("<<SiteId>>"), WorkItemCompletedReason.AbandonedByAgent);
                    }
                    else
                    {
                        Log(Level.Info, callSession, "HangUpTransferringCallIfNeeded: Transferrring Conversation [{0}] hung up by the phone, no need to terminate the other party call", conversation.VoiceConversationSession.CallId);
                    }

                    string dummyValue;
                    // The tag is removed on both paths, so a second call finds nothing to tear
                    // down.
                    callSession.Tags.TryRemove(InProgressTransferring, out dummyValue);
                }
            }
        }


        #endregion Public Methods
        /// <summary>
        /// A count of zero or less returns false. Otherwise the count plays no part. Two sessions
        /// are linked when neither is parked and any of four call id pairings match. For example,
        /// if otherCall's OtherPartyCallId is "A" and currentCall's CallId is "A", the result is
        /// true.
        /// </summary>
        bool IsCallsLinked(IAudioVideoCallSession otherCall, IAudioVideoCallSession currentCall, int agentLegCount)
        {
            if (agentLegCount <= 0)
            {
                return false;
            }

            return !currentCall.IsParked && !otherCall.IsParked && (otherCall.OtherPartyCallId == currentCall.CallId || otherCall.CallId == currentCall.OtherPartyCallId || otherCall.CallId == currentCall.CallId || otherCall.OtherPartyCallId == currentCall.OtherPartyCallId);
        }
    }
}

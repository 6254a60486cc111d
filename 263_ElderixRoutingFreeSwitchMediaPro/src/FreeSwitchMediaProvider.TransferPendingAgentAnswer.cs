using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

#pragma warning disable CS1998
namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    /// <summary>
    /// A workflow action provider for freeswitch calls.
    /// </summary>
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions
    {
        /// <summary>
        /// Updates variables and content for the omnichannel
        /// </summary>
        /// <param name="mediaRecord"></param>
        /// <param name="callId"></param>
        /// <param name="siteId"></param>
        /// <param name="session"></param>
        private void UpdateAltIdsAndContentForOmniChannel(IMediaRecord mediaRecord, string callId, Guid siteId, IAudioVideoCallSession session)
        {
            // Any failure while updating the omnichannel variables is logged and swallowed, so it
            // never reaches the caller.
            try
            {
                Logger.Log(Level.Debug, "{0} - Updating OmniChannelVariables...", this);

                var omni = new OmniChannelHelper(mRenvoVikDiagnostics, mediaRecord, callId, siteId, String.Empty, session.FromUri, String.Empty, session.FromName);
                omni.UpdateOmniChannelVariables(null);
                Logger.Log(Level.Debug, "{0} - Updating OmniChannelVariables done...", this);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public async Task TransferPendingAgentAnswer(IAcdConversation conversation, string callId, Guid agentId, string destination, IAcdConversation otherPartyConversation, IAudioVideoCallSession newCall, IMediaRecord newMediaRecordForMakeCall, IAcdConversation agentConversation, string callerName, string callerNumber, List<string> variablesToExport, bool isMakeCallSuccessful, bool actionPerformedByConversationOwner, TaskCompletionSource<bool> tcs, Guid toDevice, IMediaRecord mediaRecord, Guid media)
        {
            try
            {
                Log(Level.Info, conversation, "OfferRequestToTransferExistingCall - Received Ack for CallId [{0}] AgentId [{1}] Destination [{2}]", callId, agentId, destination);
                IAcdConversation originalConversation = otherPartyConversation;
                if (originalConversation == null)
                {
                    originalConversation = conversation;
                }

                IAcdConversation createdConversation = null;
                try
                {

                    // A conversation is created here only when none exists yet for callId.
                    // createdConversation stays null otherwise, and that null later selects which
                    // conversation gets the agent assignment.
                    if (mConversationMgr.GetConversation(callId) == null)
                    {
                        newCall.ActionPerformedByConversationOwner = true;
                        // Since the call already got created for the External participant, we are create an empty conversation with new Call Id
                        createdConversation = mConversationMgr.CreateConversation(newCall, this, newMediaRecordForMakeCall, false);
                    }

                    // First clear those variables.
                    var savedFromUri = agentConversation.VoiceConversationSession.ToUri;
                    // The agent leg's URIs are blanked before MakeCall. The old ToUri is saved
                    // first and restored onto the new call as its FromUri once MakeCall succeeds.
                    agentConversation.VoiceConversationSession.FromUri = "";
                    agentConversation.VoiceConversationSession.ToUri = "";

                    // This should indicate that the Agent's call is going to be transferred in progress
                    //i.e. an Agent is attempting to Xfer an established call back out via a Make Call step
                    // We need to update the Agent's call as well as the other party's call such that they are
                    // not affected by the Max Consecutive of Send Retries when trying to xfer the call (and failing due to Max Retries Exceeded)
                    // We can SkipTagUpdateForSendRetry since we are only checking for the InProgressTransfer tag once we process the Agent Hangup....
                    AddTag(conversation.MediaRecord, InProgressTransferring, newCall.CallId);
                    // Both legs are tagged before MakeCall so that send-retry limits do not count
                    // a failing transfer against either call. The tags are removed again on
                    // success or in the finally block.
                    AddTag(agentConversation.MediaRecord, InProgressTransferring, newCall.CallId);

                    //Issue the MakeCall. It'll get intercepted by MakeCallForAgent, which ends up doing a call transfer.
                    await conversation.VoiceActions.MakeCall(newMediaRecordForMakeCall, destination,
                        false, 60000, callerName, callerNumber, true, variablesToExport);


                    isMakeCallSuccessful = true;
                    newCall.FromUri = savedFromUri;
                    newCall.ActionPerformedByConversationOwner = false;

                    //restart timer, set appropiate flag to inform switch that we've bridged, and the switch shouldn't continue with processing during exit
                    (agentConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableHangup}=true", agentConversation.VoiceConversationSession.CallId);
                    // The hangup flag is exported to the switch channel and also mirrored into
                    // CustomHeaders. The key is checked first because Dictionary.Add throws on a
                    // duplicate key.
                    if (!agentConversation.VoiceConversationSession.CustomHeaders.ContainsKey(FreeSwitchEventKeys.ElderixCustomVariableHangup))
                        agentConversation.VoiceConversationSession.CustomHeaders.Add(FreeSwitchEventKeys.ElderixCustomVariableHangup, true.ToString());

                    RemoveTag(conversation.MediaRecord, InProgressTransferring);

                    ///Lookup the conversation for the moved call and set the AgentID property before bridging to invoke "xfers with Agenteval set"
                    newCall.OtherPartyCallId = conversation.VoiceConversationSession.CallId;
                    // This assumes the conversation manager already knows newCall.CallId by now. A
                    // null result would throw on the next line and fall into the catch.
                    IAcdConversation newConversation = mConversationMgr.GetConversation(newCall.CallId);
                    newConversation.AgentId = agentId;

                    // Now trigger the transfer by setting this empty, and then hang up which will bridge
                    agentConversation.VoiceConversationSession.OtherPartyCallId = string.Empty;
                    (agentConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).SetIsParked(false);
                    // All done, let go of IrfToken
                    RemoveTag(agentConversation.MediaRecord, InProgressTransferring);
                    // The agent leg is hung up only after OtherPartyCallId has been cleared and
                    // parking has been turned off, because this hangup is what drives the bridge.
                    agentConversation.VoiceConversationSession.Hangup(true, true, HangupCause.NormalClearing, false);

                    //Set the custom tags after the xfer has concluded
                    string transferCallId = actionPerformedByConversationOwner ? conversation.VoiceConversationSession.CallId : originalConversation.VoiceConversationSession.CallId;
                    //Customer exited the conversation scenario use case (Instead of the agent).
                    if (string.IsNullOrEmpty(conversation.VoiceConversationSession.OtherPartyCallId))
                    {
                        // An empty OtherPartyCallId means the customer left the conversation, so
                        // the agent leg of the original conversation becomes the transfer target
                        // instead.
                        transferCallId = originalConversation.VoiceConversationSession.AgentLegCallId;
                    }

                    // Clear off the old variables.
                    (originalConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable(
                        $"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice} '{string.Empty}'",
                        transferCallId);

                    (originalConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice} '{string.Empty}'", callId);

                    // The new leg's caller_id_number is copied into its callee_id_number profile
                    // variable.
                    var callerIdNumber = (newConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetVariable("caller_id_number", newConversation.VoiceConversationSession.CallId);
                    (newConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.Execute("set_profile_var", string.Format("callee_id_number={0}", callerIdNumber), newConversation.VoiceConversationSession.CallId, false);

                    // Add the FreeswitchAudioVideoCallSession to the target entity given they are permitted to bridge using the external source uri API
                    await mConversationMgr.GetConversation(transferCallId).VoiceConversationSession.Bridge(callId, false, false);

                    // The new call and the original conversation are pointed at the transfer leg
                    // only after Bridge completes. A failed bridge therefore leaves these links
                    // unchanged.
                    newCall.OtherPartyCallId = transferCallId;

                    originalConversation.VoiceConversationSession.AgentLegCallId = transferCallId;
                    originalConversation.VoiceConversationSession.ToUri = newCall.ToUri;
                    (originalConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice}={FSHelper.GetDeviceNumber(destination)}", transferCallId);

                    // The task completes with true here, so the TrySetResult after the finally
                    // block has no further effect on this path.
                    tcs.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    // A caller abandon is swallowed rather than rethrown. The task is then
                    // completed with true by the TrySetResult after the finally block.
                    if (ex is MediaProviderCallAbandonedException) // caller released
                    {
                        //sometimes the exception is thrown with additional items
                        var releasingDevice = (ex as MediaProviderCallAbandonedException).ReleasingDevice;
                        // ReleasingDevice is compared to the caller's FromUri to decide who hung
                        // up. Only a caller hang-up also tears down the pending MakeCall leg.
                        if (conversation.VoiceConversationSession.FromUri == releasingDevice)
                        {
                            Log(Level.Warn, conversation, "Customer hung up before the call was transferred");
                            (conversation.VoiceActions as IInteractiveActions).HangUp(newMediaRecordForMakeCall, 60000);
                        }
                        else
                        {
                            Log(Level.Warn, conversation, "Agent hung up that is performing the xfer");
                        }
                    }
                    else if (ex is MediaProviderDestinationBusyException || ex is MediaProviderAgentDisconnectedException)
                    {
                        mConversationRouter.PublishAgentDeclined(conversation.VoiceConversationSession.CallId, conversation.AgentId, toDevice, conversation.QueueId, AgentDeclinedReason.Busy);
                        // The busy or disconnect error is rethrown after the decline is published.
                        // The finally block still runs first and removes the
                        // InProgressTransferring tags.
                        throw;
                    }
                    else if (ex is MediaProviderInvalidDestinationException)
                    {
                        // Put that agent on hold (so he's not choosen for the next call)
                        mServiceBus.Publish(new AgentHoldWorkItem(agentConversation.VoiceConversationSession.CallId, agentId, DateTimeOffset.Now));

                        // An invalid destination finishes the work item as AgentRejected and
                        // places the agent on hold so routing does not pick that agent again
                        // straight away.
                        PublishWorkItemCompletedForAgent(callId, destination, GetSite(mediaRecord), WorkItemCompletedReason.AgentRejected);
                        tcs.TrySetResult(false);
                        // TrySetResult(false) has just completed the task, so this TrySetException
                        // returns false and waiters see false rather than the exception.
                        tcs.TrySetException(ex);
                    }
                    else // another agent exits the conversation
                    {
                        Log(Level.Warn, conversation, "Agent hung up that is performing the xfer");
                    }
                }
                finally
                {
                    // isMakeCallSuccessful is set only after MakeCall returns, so a throw from
                    // MakeCall or earlier leaves it false and the tags and any created
                    // conversation get rolled back below. A throw after that point still takes
                    // this branch and assigns the agent.
                    if (isMakeCallSuccessful)
                    {
                        if (createdConversation != null)
                        {
                            // Attach a state hander to the new agent call Release event to ensure that the workItemComplete is published for the agent.
                            var disposableSubscriptionNew =
                                createdConversation.VoiceConversationSession.ObserveCallState().Subscribe(CallStateChanged);
                            // The state subscription is registered with the session so that it is
                            // disposed along with it. CallStateChanged then handles this call's
                            // release.
                            createdConversation.VoiceConversationSession.RegisterDisposable(disposableSubscriptionNew);

                            UpdateConversationAgentID(createdConversation, destination, toDevice, media);
                        }
                        else
                        {
                            // With no conversation created here, the original conversation, or the
                            // caller's conversation when there is no other party, takes the new
                            // agent assignment.
                            UpdateConversationAgentID(originalConversation, destination, toDevice, media);
                        }
                    }
                    else
                    {
                        RemoveTag(conversation.MediaRecord, InProgressTransferring);
                        RemoveTag(agentConversation.MediaRecord, InProgressTransferring);
                        // On failure, a conversation that was created here is removed with Drop. A
                        // conversation that already existed is left in place.
                        if (createdConversation != null)
                            mConversationRouter.RemoveConversation(createdConversation.ConversationId, OutQueueEventCause.Drop);
                    }
                }

                // A TaskCompletionSource completes only once, so this call has no effect when the
                // transfer path or the invalid-destination branch already set a result. It does
                // complete the task after a caller or agent hang-up, which is swallowed above.
                tcs.TrySetResult(true);
            }
            catch (Exception ex)
            {
                // Reached by rethrown busy or agent-disconnected errors and by failures outside
                // the inner try. When the task is still pending, the result is false and the later
                // TrySetException has no effect.
                tcs.TrySetResult(false);
                tcs.TrySetException(ex);
            }
        }
    }
}

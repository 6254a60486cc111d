/*
 * Handles an agent's decline of a voice conversation, publishes WorkItemCompleted messages, and
 * plays prompts and music on hold to a call. DeclineConversation looks up the conversation in
 * mConversationMgr, falling back to the agent conversation and then the parent leg. Depending on
 * the conversation state, it cancels the bridge, hangs up, or ignores the request. Every
 * PublishWorkItemCompleted overload ends in the six-argument form, which logs and publishes on
 * mServiceBus; the conversation overload first works out which agent id to report. PlayPrompt may
 * redirect playback to the other party's leg, then stops music on hold and validates the call
 * state. It then plays text through Speak and batches audio files through StartAudioPlayback,
 * stops on barge-in, restarts music on hold, and always starts the input timer at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Routing.Workflow.Common;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.Common.MediaProviders
{
    public abstract partial class VoiceMediaProvider
    {
        public event EventHandler<CollectedDataArg> OnCollectedDataReceived;
        public event EventHandler<InputTimerEventArgs> OnStartInputTimer;

        protected override async Task DeclineConversation(AgentDeclineRequest message)
        {
            // The base handling runs first. If it throws, the exception reaches the caller without
            // passing through the conversation log in the catch below.
            await base.DeclineConversation(message);

            try
            {
                // For a successful interflow, nothing voice-specific is done beyond the base
                // handling.
                if (message.Reason == AgentDeclinedReason.InterflowSuccess)
                {
                    //TAS-11499 do not have to support this case. Transition SLOTS to CCMWA/SipEndpoint instead
                    return;
                }

                // The primary lookup uses the message together with the agent id. The
                // agent-conversation lookup below is keyed only by the message id.
                var call = mConversationMgr.GetConversation(message, message.AgentID);

                var agentConv = mConversationMgr.GetAgentConversation(message.MessageID);
                // The agent conversation replaces the primary result only when the primary lookup
                // found nothing, so a direct match always takes precedence.
                if (call == null && agentConv != null)
                {
                    //If ringingCallId terminates this conversation we don't know anymore about it
                    //FS sends a modified callID which makes it impossible to correlate callID for the agent
                    //with the callId that belongs to the incoming call.
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Decline Call:: Using CallId [{0}] instead of [{1}]", agentConv.VoiceConversationSession.CallId, message.MessageID);
                    call = agentConv;
                }

                if (call != null)
                {
                    //CRIB-19548 - An agent declining an interflow.
                    if (mNodeType == NodeTypes.Interflow)
                    {
                        // On an Interflow node, a conversation without a voice session cannot be
                        // declined. A CallCleared WorkItemCompleted is published under the message
                        // id and agent so the item is still closed out.
                        if (call.VoiceConversationSession == null)
                        {
                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Agent Decline does not contain a voice conversation for [{0}]", call.ConversationId);
                            PublishWorkItemCompleted(message.MessageID, message.AgentID, WorkItemCompletedReason.CallCleared);
                            return;
                        }
                    }
                    
                    // This applies only when the agent was not available and the call had already
                    // been answered. The conversation keyed by AgentLegCallId is used instead, and
                    // the current one is kept if no such conversation exists.
                    if (message.Reason == AgentDeclinedReason.AgentNotAvailable && call.VoiceConversationSession.AnsweredTime != DateTime.MinValue)
                    {
                        //FS sends a modified callID which makes it impossible to correlate callID for the agent
                        //with the callId that belongs to the incoming call.
                        //Use the parentCall if this entity is a child first on a child is looked up
                        //in order to use the parentCall  
                        var parent = mConversationMgr.GetConversation(call.VoiceConversationSession.AgentLegCallId);
                        if (parent != null)
                        {
                            call = parent;
                        }
                    }

                    // An answered call is left alone unless its session carries the outbound
                    // dialer tag. Tagged calls only log and then fall through to the state
                    // handling below; untagged ones return here.
                    if (
                        call.VoiceConversationSession.AnsweredTime != DateTime.MinValue)
                    {

                        //Ext17543 - Outbound Dialler Implementation
                        //An Outbound Call will have a answered time as outbound call begins by making a call already.

						if (call.VoiceConversationSession.Tags.ContainsKey(WorkflowProvider.OutboundDialerTag))
						{
                            // Logs the CallId and AnsweredTime of call.
                            this.ConversationLog(Level.Info, call.ConversationId,
                                "Not Ignoring Item DECLINED as callID [{0}] has been established at [{1}] but this is an outbound dialer",
                                 call.VoiceConversationSession.CallId, call.VoiceConversationSession.AnsweredTime);
                        }
                        else
                        {
                            // Same as the outbound branch, this logs the CallId and AnsweredTime
                            // of call.
                            this.ConversationLog(Level.Info, call.ConversationId,
                                                 "Ignoring Item DECLINED as callID [{0}] has been established at [{1}]",
                                                 call.VoiceConversationSession.CallId, call.VoiceConversationSession.AnsweredTime);
                            return;
                        };
                    };

                    // For NonAcd, Outbound and Hold conversations, the decision depends on the
                    // other party's leg. If that leg is still Ringing, the bridge is cancelled.
                    // Otherwise this session is hung up.
                    if (call.State == AcdConversationState.NonAcd || call.State == AcdConversationState.Outbound || call.State == AcdConversationState.Hold)
                    {
                        var otherPartyConv = this.mConversationMgr.GetConversation(call.VoiceConversationSession.OtherPartyCallId);

                        if (otherPartyConv != null && otherPartyConv.VoiceConversationSession != null &&
                            otherPartyConv.State == AcdConversationState.Ringing)
                        {
                            this.ConversationLog(Level.Info, call.ConversationId,
                                "Item DECLINED by agent: [{0}] - ConversationState [{1}] OtherPartyConvState [{2}]",
                                message.AgentID, call.State, otherPartyConv.State);
                            // The decline reason is stored on the conversation before the bridge
                            // is cancelled, so it is already in place when the cancellation is
                            // handled.
                            call.DeclineReason = message.Reason;
                            call.VoiceActions.CancelBridge(call.MediaRecord);
                        }
                        else if (call.VoiceConversationSession != null)
                        {
                            // A hangup failure is logged and swallowed. Control then falls out of
                            // the state branches without publishing anything.
                            try
                            {
                                this.ConversationLog(Level.Info, call.ConversationId,
                                    "Item DECLINED by agent: [{0}] - ConversationState [{1}]. Hanging up the call..",
                                    message.AgentID, call.State);

                                //Hanging up the ringing call
                                call.VoiceConversationSession.Hangup(true, true, HangupCause.AppCloseSession, true);

								// The other party is also hung up only when a blind transfer is in
								// progress on it. Without one, only this session is released.
								if (otherPartyConv != null && otherPartyConv.VoiceConversationSession != null && otherPartyConv.VoiceConversationSession.BlindTransferInProgress != BlindTransferState.None)
								{
									otherPartyConv.VoiceConversationSession.Hangup(true, true, HangupCause.AppCloseSession, true);
								}
								return;
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, ex);
                            }
                        }
                    }
                    else if (call.State == AcdConversationState.Ringing)
                    {
                        this.ConversationLog(Level.Info, call.ConversationId, "Item DECLINED by agent: [{0}] - ConversationState [{1}]", message.AgentID, call.State);
                        // A ringing conversation without a workflow has no bridge to cancel, so
                        // the request is logged and ignored. A missing VoiceActions object also
                        // makes this step do nothing.
                        if (call.WorkflowId != Guid.Empty)
                        {
                            if (call.VoiceActions != null)
                            {
                                call.DeclineReason = message.Reason;
                                call.VoiceActions.CancelBridge(call.MediaRecord);
                            }
                        }
                        else
                        {
                            this.ConversationLog(Level.Warn, call.ConversationId, "Ignoring decline request from agent: [{0}] as there is no workflow associated to this conversation", message.AgentID);
                        }
                    }
                    else if (call.State == AcdConversationState.Acd)
                    {
                        // While a conversation is Acd, the agent can be ringing with a second
                        // call. That call is taken as the first non-parked agent conversation for
                        // the message id. It is cancelled only if it is Ringing, has a workflow
                        // and has VoiceActions.
                        if (call.VoiceConversationSession != null)
                        {
                            var ringingcall = mConversationMgr.GetAllAgentConversations(message.MessageID)
                                .FirstOrDefault(c => c.VoiceConversationSession.IsParked == false);
                            if (ringingcall != null && ringingcall.State == AcdConversationState.Ringing)
                            {
                                //When the Agent is ringing with 2 calls, this would happen.
                                this.ConversationLog(Level.Info, ringingcall.ConversationId, "Item DECLINED by agent: [{0}] - ConversationState [{1}]", message.AgentID, ringingcall.State);
                                if (ringingcall.WorkflowId != Guid.Empty && ringingcall.VoiceActions != null)
                                {
                                    ringingcall.DeclineReason = message.Reason;
                                    ringingcall.VoiceActions.CancelBridge(ringingcall.MediaRecord);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other state, for example Interflowed, is only logged.
                        Log(Level.Warn, call, "Ignoring DECLINED request. Conversation is not in a ringing state: {0}", call.State.ToString());
                    }
                }
                else
                {
                    //If this is a native session, or not GUID we still have to write WIC.
                    var convId = Guid.Empty;
                    // With no conversation found, a WorkItemCompleted is published only when
                    // MessageID is not a GUID. For example, "abc123" publishes CallCleared for the
                    // agent. A GUID id with no conversation publishes nothing.
                    if(!Guid.TryParse(message.MessageID, out convId))
                    {
                        Logger.Log(this, Level.Info, "This call could be [Native]. Publish WorkItemCompleted as [CallCleared] to allow ES to clear the call. callID: [{0}] AgentID: [{1}]", message.MessageID, message.AgentID);
                        PublishWorkItemCompleted(message.MessageID, message.AgentID, WorkItemCompletedReason.CallCleared);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged against the message id and then rethrown, so the caller
                // still sees it.
                this.ConversationLog(message.MessageID, ex);
                throw;
            }
        }

        /// <summary>
        /// Resolves the agent from the SIP dialable within the given site, then defers to the agent
        /// overload. An unknown address therefore reports Guid.Empty.
        /// </summary>
        protected void PublishWorkItemCompletedForAgent(string conversationId, string dialable, Guid siteId, WorkItemCompletedReason reason = WorkItemCompletedReason.CallCleared)
        {
            var agent = mConfigProvider.GetAgentBySipAddress(dialable, siteId);
            PublishWorkItemCompletedForAgent(conversationId, agent, reason);            
        }

        protected void PublishWorkItemCompletedForAgent(string conversationId, jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent, WorkItemCompletedReason reason = WorkItemCompletedReason.CallCleared)        
        {
            // A null agent is reported as Guid.Empty rather than skipped, so the WorkItemCompleted
            // is always published.
            if (agent != null)
            {
                PublishWorkItemCompleted(conversationId, agent.ID, reason);
            }
            else
            {
                PublishWorkItemCompleted(conversationId, Guid.Empty, reason);
            }
        }

        /// <summary>
        /// Chooses the agent id to report in several steps. It starts with call.AgentId. A
        /// releasing device that maps to a different agent wins. If that device maps to no agent or
        /// to the same agent, a session with both a conference id and a member id resets the id to
        /// Empty. An Empty id then takes ActionPerformerId, and is set back to Empty when no
        /// releasing-device agent was found and ConferenceId is set. For example, a device with no
        /// agent that is in a conference ends as Empty. If the device maps to the call's own agent,
        /// the result is ActionPerformerId.
        /// </summary>
        protected void PublishWorkItemCompleted(IAcdConversation call, string releasingDevice, WorkItemCompletedReason reason)
        {
            jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent releasingDeviceAgent = null;

            // Without a voice session there is no CallId to report, so nothing is published and
            // only a warning is logged.
            if (call.VoiceConversationSession == null)
            {
                Log(jaltaRen.Framework.Common.Logging.Level.Warn, call, "Unable to send WIC for AgentId {0} ConversationId {1}. Voice session does not exist!", call.AgentId, call.ConversationId);
                return;
            }

            //Ext4264 - FS transfers proceeding calls to an agent on the ringing device. We need to complete the correct call.
            var agentId = call.AgentId;
            if (!string.IsNullOrEmpty(releasingDevice))
            {
                // The agent lookup is scoped to the site stored in the media record's SiteId
                // variable.
                releasingDeviceAgent = mConfigProvider.GetAgentBySipAddress(releasingDevice, 
                    call.MediaRecord.GetVariableData<Guid>("<<SiteId>>"));

                if (releasingDeviceAgent != null && call.AgentId != releasingDeviceAgent.ID)
                {
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Using releasingDevice [{0}] as the agent [{1}] call agentId [{2}]", releasingDevice, releasingDeviceAgent.Name, call.AgentId);
                    agentId = releasingDeviceAgent.ID;
                }
                else
                {
                    if (call.VoiceConversationSession != null && !String.IsNullOrEmpty(((FreeswitchAudioVideoCallSession)(object)call.VoiceConversationSession).ConferenceId) && !String.IsNullOrEmpty(((FreeswitchAudioVideoCallSession)(object)call.VoiceConversationSession).ConfMemberId))
                    {
                        //CRIB-9118: Devices hanging out of Conference do not have an agent associated to it
                        //Using Empty(serverid).
                        agentId = Guid.Empty;
                        Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Setting agentIdOfTerminatedCall to Empty as ReleasingDevice= [{0}] hung up while in a Conference ConferenceID: [{1}]", releasingDevice, ((FreeswitchAudioVideoCallSession)(object)call.VoiceConversationSession).ConfMemberId);
                    }
                }
            }

            // Empty when there is no GlobalCallId; otherwise the text "Linked IDs:" followed by
            // the GlobalCallId.
            var mediaSPecificInfo = !String.IsNullOrEmpty(call.VoiceConversationSession.GlobalCallId) ? "Linked IDs:" + call.VoiceConversationSession.GlobalCallId : String.Empty;

            if (agentId == Guid.Empty)
            {
                if (call.VoiceConversationSession is FreeswitchAudioVideoCallSession)
                {
                    agentId = ((FreeswitchAudioVideoCallSession)(object)call.VoiceConversationSession).ActionPerformerId;

                    if (releasingDeviceAgent == null)
                    {
                        var sess = (((object)call.VoiceConversationSession as FreeswitchAudioVideoCallSession));
                        if (!string.IsNullOrEmpty(sess.ConferenceId))
                        {
                            agentId = Guid.Empty;
                        }
                    }
                }
            }

            // The session's CallId is reported, not the conversation id, and the conference flag
            // comes from the session.
            PublishWorkItemCompleted(call.VoiceConversationSession.CallId, agentId, reason, call.VoiceConversationSession.IsInConference, releasingDevice, mediaSPecificInfo);
        }

        /// <summary>
        /// Short form for callers without a session: it reports no conference, no releasing device
        /// and no media-specific info.
        /// </summary>
        protected void PublishWorkItemCompleted(string callId, Guid agentId, WorkItemCompletedReason reason)
        {
            PublishWorkItemCompleted(callId, agentId, reason, false, null, string.Empty);
        }

        /// <summary>
        /// Reports the caller's agent id unchanged and always marks the item as not in a
        /// conference. The linked-id text is built the same way as in the conversation overload
        /// above.
        /// </summary>
        protected void PublishWorkItemCompleted(IAcdConversation call, Guid agentId, string releasingDevice, WorkItemCompletedReason reason)
        {
            var mediaSPecificInfo = !String.IsNullOrEmpty(call.VoiceConversationSession.GlobalCallId) ? "Linked IDs:" + call.VoiceConversationSession.GlobalCallId : String.Empty;
            PublishWorkItemCompleted(call.VoiceConversationSession.CallId, agentId, reason, false, releasingDevice, mediaSPecificInfo);
        }

        /// <summary>
        /// Every overload ends here. A null or empty mediaSpecificInfo is published as an empty
        /// string, and the timestamp is local time taken at publish.
        /// </summary>
        protected void PublishWorkItemCompleted(string callId, Guid agentId, WorkItemCompletedReason reason, bool isConference, string releasingDevice, string mediaSpecificInfo)
        {

            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Publish WorkItemCompleted message for AgentId {0} CallId {1} with Reason {2} ReleasingDevice {3}",
                        agentId, callId, reason, releasingDevice);

            mServiceBus.Publish(new WorkItemCompleted(callId, reason, mNodeType, DateTime.Now)
            {
                AgentID = agentId,
                IsConference = isConference,
                ReleasingDevice = releasingDevice,
                MediaSpecificInfo = String.IsNullOrEmpty(mediaSpecificInfo) ? String.Empty : mediaSpecificInfo
            });

        }

        /// <summary>
        /// Returns false only when the record's workflow type is an in-queue type and its
        /// conversation is no longer known. Any other workflow type always passes.
        /// </summary>
        protected bool ValidateConversationForPlayingPromptOrMoh(IMediaRecord mediaRecord)
        {
            if (WorkflowTypeHelper.IsInqueueType(mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>")) &&
                this.mConversationMgr.GetConversation(mediaRecord) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in order, and the first failure returns false. A simulated-ring blind
        /// transfer fails while the call is Ringing, Acd or Interflowed. A deferred-prompt session
        /// fails if its workflow has ended. A Failed call also fails.
        /// </summary>
        protected bool ValidateCallStateForPlayingPromptOrMoh(IAcdConversation conversation, IMediaRecord mediaRecord)
        {
            if (mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>") ==
                WorkflowType.BlindTransferSimulatedRing &&
                (conversation.State == AcdConversationState.Ringing ||
                 conversation.State == AcdConversationState.Acd ||
                 conversation.State == AcdConversationState.Interflowed)
                )
            {
                return false;
            }

            if (!conversation.VoiceConversationSession.AllowedToPlayPrompts)
            {
                //Ext17543 Outbound_Dialler:: VoiceConversationSession.AllowedToPlayPrompts indicates if media provider 
                //can play prompts to the media immediately or queue up on the Conversation Object.
                var workflowId = mediaRecord.GetVariableData<Guid>("<<WorkflowId>>");
                // Once the workflow is confirmed to exist, the flag is switched on. Later checks
                // on this session therefore skip this branch.
                if (!mWorkflowProvider.Exists(workflowId))
                {
                    //If the prompt was delayed, and the conversation is already terminated then do not go on to play the prompt
                    Log(jaltaRen.Framework.Common.Logging.Level.Warn, conversation,
                        "{0} - VoiceConverstate State is set not to allow prompts to be played most likely due to Dial Out of Queue being processed [{1}] and WorkflowID does not exist [{2}]",
                        this,
                        conversation.VoiceConversationSession.CallId, workflowId);

                    return false;
                }
                conversation.VoiceConversationSession.AllowedToPlayPrompts = true;
            }
            
            //CRIB-23383 - Some times when the agent is bridged after the Play audio function flips the AudioPlayBackChannel, it might take a while for
            //the call to be established.
            if (conversation.VoiceConversationSession.CallState == DeviceState.RINGING)
            {
                Log(jaltaRen.Framework.Common.Logging.Level.Warn, conversation, "{0} - VoiceConverstate State is RINGING - waiting a max of 1500 ms... CallId: [{1}]", this, conversation.VoiceConversationSession.CallId);
                // This blocks the calling thread for a fixed 1500 ms and then reads the state
                // again. A call that is still ringing after the wait is not rejected.
                Thread.Sleep(1500);
            }
            if (conversation.VoiceConversationSession.CallState == DeviceState.Failed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Virtual, so a derived provider may resolve the text-to-speech voice differently from the
        /// configuration lookup.
        /// </summary>
        public virtual string GetSpeechVoiceName(Guid mediaServerId, Languages language)
        {
            return mConfigProvider.GetSpeechVoiceName(mediaServerId, language);
        }

        public virtual async Task PlayPrompt(IMediaRecord mediaRecord, CallLeg callLeg, bool appendBeep, Guid promptId, bool bargeInEnabled)
        {
            // Set when playback is redirected to the other party's leg. The session checks before
            // playback and before music on hold then validate against the original record.
            var playOnActiveSession = false;
            // Holds the caller's record because mediaRecord may be replaced by a clone below.
            // Validation must still look up the original conversation.
            IMediaRecord OriginalMediaRecord = mediaRecord;
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);

            try
            {
                var wfType = mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                if (callSession != null)
                {
                    if (callSession.VoiceConversationSession != null)
                    {
                        // With no other party, the leg becomes Caller. The channel mapping further
                        // down then turns this into AudioPlaybackChannel.None.
                        if (String.IsNullOrEmpty(callSession.VoiceConversationSession.OtherPartyCallId))
                        {
                            //TAS-22268 the confId is set to the session as well, so we need to flip.
                            Logger.Log(Level.Warn, $"PlayPrompt - Flipping AudioPlayBackChannel from {callLeg} to {CallLeg.Caller} as" +
                                                                                        $" SessionID: {callSession.VoiceConversationSession.CallId} has NO OtherPartyCallID");
                            callLeg = CallLeg.Caller;
                        }

                        // Redirection is considered for in-queue workflows and for blind transfers
                        // that have a dial-out-of-queue linked leg.
                        if (WorkflowTypeHelper.IsInqueueType(wfType) ||
                           (wfType == WorkflowType.BlindTransfer && !String.IsNullOrEmpty(callSession.VoiceConversationSession.DialOutOfQueueLinkedLeg.Item1)))
                        {
                            // Redirects only when the session's own CallId is no longer an active
                            // leg and an other-party id exists.
                            if (!callSession.VoiceConversationSession.CallLegExists(callSession.VoiceConversationSession.CallId) && !String.IsNullOrEmpty(callSession.VoiceConversationSession.OtherPartyCallId))
                            {
                                //Conf-22627
                                //After an agent change workflow type of the dial out of queue leg from InQueue/BT to V, 
                                //this condition will be satisfied and play audio on that callid(OtherPartyCallId).
                                playOnActiveSession = true;
                                this.Log(Level.Warn, callSession, $"Call Id [{callSession.VoiceConversationSession.CallId}] is not active will use the otherpartycallid to play audio [{callSession.VoiceConversationSession.OtherPartyCallId}]");

                                //clone a new mediaRecord to append changed parameters, Conf-28407: deep copy needed to fix clone changes parent mr sendscreenpopdata to false 
                                mediaRecord = ((ICloneable)mediaRecord).Clone() as IMediaRecord;

                                //CRIB-29026 - Screen Pop Data needs to be sent to this particular event
                                mediaRecord.SendScreenpopData = true;
                                // Only the clone receives the other party's ids, so
                                // OriginalMediaRecord keeps the old CallID for the validation
                                // checks below.
                                mediaRecord.UpdateVariableData("<<GlobalCallId>>", callSession.VoiceConversationSession.OtherPartyCallId);
                                mediaRecord.UpdateVariableData("<<CallID>>", callSession.VoiceConversationSession.OtherPartyCallId);
                            }
                        }
                        else if (GetTagValue(callSession.MediaRecord, BlindTransferToIVR) == "true")
                        {
                            // Setting send screen to false since ivr is blindTransferedIVR
                            OriginalMediaRecord.SendScreenpopData = false;
                            // In this branch no clone was made, so mediaRecord and
                            // OriginalMediaRecord are the same object. The caller's record itself
                            // is rewritten with the other party's ids.
                            OriginalMediaRecord.UpdateVariableData("<<GlobalCallId>>", callSession.VoiceConversationSession.OtherPartyCallId);
                            OriginalMediaRecord.UpdateVariableData("<<CallID>>", callSession.VoiceConversationSession.OtherPartyCallId);
                        }
                    }
                }
                

                // Music on hold is stopped before any validation. If the request is then rejected,
                // it is not restarted, because the return skips StartMusicOnHold; the finally
                // block still starts the input timer.
                StopMusicOnHold(mediaRecord);

                // This check can also block for 1500 ms while the call is ringing.
                if (!ValidateCallStateForPlayingPromptOrMoh(callSession, mediaRecord))
                {
                    Log(Level.Warn, callSession, "Ignoring play prompt request, call is in an invalid state: [{0}] Conversation State [{1}]", callSession.VoiceConversationSession.CallState, callSession.State);
                    return;
                }

                // The language is stored in the record as an int and cast to Languages. It is then
                // converted to a language code for Speak.
                var language = (Languages)mediaRecord.GetVariableData<int>("<<Language>>");
                var lang = Utility.getLanguageCodeForID(language);
                var promptRecordings = GetPromptsToPlay(mediaRecord, promptId, language, appendBeep);

                if (promptRecordings != null && promptRecordings.Count > 0)
                {
                    var loggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");
                    var mediaServerId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");

                    // The other party's session is used only when the session has a RequestReason
                    // tag and no supervised-transfer customer-leg tag. It is applied further down
                    // only for BlindTransferWithThanksMessage.
                    var useOtherPartySession = callSession != null &&
                                               callSession.VoiceConversationSession != null &&
                                               callSession.VoiceConversationSession.Tags.ContainsKey(RequestReason) &&
                                               !callSession.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg);

                    // Agent maps to BChannel and Both maps to Both. Caller, or any other leg, maps
                    // to None.
                    var channel = callLeg switch
                                  {
                                      CallLeg.Agent => AudioPlaybackChannel.BChannel,
                                      CallLeg.Both => AudioPlaybackChannel.Both,
                                      _ => AudioPlaybackChannel.None
                                  };

                    // Becomes true when playback or speech reports a barge-in. It stops every
                    // remaining prompt and skips the final audio flush.
                    var bargeInActivated = false;

                    // Consecutive audio prompts collect here and are played as one batch. The
                    // batch is flushed before each text prompt, so the prompts keep their order.
                    var audioFilesToBePlayed = new List<string>();

                    // Each iteration re-resolves the call session from the current record,
                    // preferring the IVR leg, before anything is played.
                    foreach (var promptRecording in promptRecordings)
                    {
                        //CRIB-30409 - Race condition with blindTransferToivr on PlayPrompt
                        //Need to refresh the callSession object, so that we have the update CallLegId
                        callSession = GetIVRCallLegIfExists(CheckAndGetCallSession(mediaRecord));

                        if (bargeInActivated)
                        {
                            this.Log(Level.Warn, callSession, "Stopping all prompts BargedIn Detected...");
                            break;
                        }

                        if (promptRecording.PromptType == PromptTypes.Text)
                        {
                            // Queued audio is played before the text is spoken. If a barge-in is
                            // detected during that playback, the text and all later prompts are
                            // skipped.
                            if (!bargeInActivated && audioFilesToBePlayed.Any())
                            {
                                bargeInActivated = await StartAudioPlayback(audioFilesToBePlayed,
                                                                            callSession, channel,
                                                                            bargeInEnabled,
                                                                            false);

                                audioFilesToBePlayed.Clear();

                                if (bargeInActivated)
                                {
                                    this.Log(Level.Warn, callSession, "Stopping all prompts BargedIn Detected...");
                                    break;
                                }
                            }

                            var filepath = promptRecording.GetFullPath();
                            // A text prompt file supplies the words to speak. If the file is
                            // missing, the path itself with ".wav" removed is spoken; for example,
                            // "/prompts/hello.wav" becomes "/prompts/hello".
                            var text = File.Exists(filepath) ? File.ReadAllText(filepath) : filepath.Replace(".wav", "");
                            this.ConversationLog(Level.Info, loggingToken, "Playing text: [{0}]", text);
                            var speechVoiceName = this.GetSpeechVoiceName(mediaServerId, language);

                            try
                            {
                                // Runtime variable values from the record are substituted into the
                                // text before it is spoken on the chosen leg.
                                var spoke = await callSession.VoiceConversationSession.Speak(callLeg, lang, speechVoiceName, CommonHelper.ReplaceRuntimeVariableValues(mediaRecord, text), bargeInEnabled);

                                // A successful call clears any earlier text-to-speech alarm raised
                                // for this prompt file.
                                mAlarmProvider.ClearAlarm(AlarmIdentifiers.TtsPlaybackError, promptRecording.Filename);

                                // Speak returning false is treated as a barge-in, which ends the
                                // prompt sequence.
                                if(!spoke)
                                {
                                    bargeInActivated = true;
                                }
                            }
                            catch (Exception)
                            {
                                // A speech failure raises an alarm keyed by the file name and
                                // moves on to the next prompt, without marking a barge-in.
                                Log(Level.Error, callSession, "{0} - Raising Alarm TextToSpeechPlaybackError", this);
                                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.TtsPlaybackError, promptRecording.Filename);
                            }
                            continue;
                        }

                        var path = promptRecording.GetFullPath();
                        this.ConversationLog(Level.Info, loggingToken, "Playing prompt member [{0}]", promptRecording.ToString());

                        // Invalid paths are dropped from the batch. The validation receives the
                        // alarm provider, so an invalid path can affect alarms.
                        if (IsValidAudioPath(path, promptRecording.Filename, mAlarmProvider))
                        {
                            audioFilesToBePlayed.Add(path);
                        }
                    }

                    //This will satisfy:
                    // -audio-record/play audio requests from the Platform Tester 
                    // -The rest of the Play Audio sequences 
                    try
                    {
                        // Final flush of the audio still queued after the loop, unless a barge-in
                        // already stopped playback.
                        if (!bargeInActivated && audioFilesToBePlayed.Any())
                        {

                        // After a redirect, the original conversation must still exist, or
                        // playback and music on hold are abandoned.
                        if (playOnActiveSession)
                        {
                            if (!ValidateConversationForPlayingPromptOrMoh(OriginalMediaRecord))
                            {
                                Log(Level.Warn, callSession, "Ignoring play prompt request. Call session no longer exists. CallId {0}", mediaRecord.GetVariableData<Guid>("<<CallID>>"));
                                return;
                            }
                        }

                        IAcdConversation convToUse = callSession;

                        // A blind transfer with a thanks message plays the batch on the other
                        // party's conversation, if that conversation and its session exist.
                        if (useOtherPartySession && wfType == WorkflowType.BlindTransferWithThanksMessage )
                        {
                            IAcdConversation otherPartyConv = mConversationMgr.GetConversation(callSession.VoiceConversationSession.OtherPartyCallId);
                            if (otherPartyConv != null && otherPartyConv.VoiceConversationSession != null )
                            {
                                convToUse = otherPartyConv;
                                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Blind Transfer will play the other callId for the agent greeting [{0}]", convToUse.ConversationId);
                            }
                        }
                        // The last argument tells StartAudioPlayback whether this is the
                        // blind-transfer thanks message.
                        bargeInActivated = await StartAudioPlayback(audioFilesToBePlayed, convToUse, channel,
                                                                        bargeInEnabled,
                                                                        wfType == WorkflowType.BlindTransferWithThanksMessage);
                        audioFilesToBePlayed.Clear();
                    }

                    }
                    catch (Exception pex)
                    {
                        // Playback errors are logged here so that music on hold and the input
                        // timer still run afterwards.
                        Logger.Log(this, pex);
                    }
                }
                else
                {
                    // Reached when no prompt recordings were resolved for the id and language, for
                    // example an unknown prompt id.
                    Log(Level.Warn, callSession, "{0} - Failed to play Prompt - ID: [{1}] - Language: [{2}]", this, promptId.ToString(), language.ToString());
                }

                // This repeats the existence check because the original conversation may have
                // ended during playback.
                if (playOnActiveSession)
                {
                    if (!ValidateConversationForPlayingPromptOrMoh(OriginalMediaRecord))
                    {
                        Log(Level.Warn, callSession, "Ignoring StartMusicOnHold(MOH). Call session no longer exists. CallId {0}", mediaRecord.GetVariableData<Guid>("<<CallID>>"));
                        return;
                    }
                }
                // Music on hold resumes on the record in use, which may be the redirected clone.
                await StartMusicOnHold(mediaRecord);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            finally
            {
                // The input timer starts even after an early return or an error, always using the
                // record in use at that point.
                OnStartInputTimerHandler(mediaRecord);
            }
        }
    }
}

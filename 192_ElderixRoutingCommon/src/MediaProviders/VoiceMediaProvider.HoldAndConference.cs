/*
 * Puts voice conversations on hold and takes them off hold when agent hold and remove-hold
 * messages arrive. It also starts and stops music on hold and prompts, sends DTMF, and removes an
 * agent from a conference. A hold message is resolved to a conversation through up to three
 * lookups. The playlist is then exported to the Freeswitch channel and the call is held while the
 * handler waits. A remove-hold request runs asynchronously and may switch to another parked
 * conversation of the same agent before unholding it or rejoining a conference. Both handlers
 * release the lock their lookups take in a finally block, and several helpers are virtual with
 * minimal base bodies.
 */
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.Properties;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Common.Telephony;
using Newtonsoft.Json.Linq;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Server.Messaging.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using MediaServerBase = jaltaRen.Configuration.BusinessObjects.MediaServerBase;
using HoldWorkItemMessage = jaltaRen.Server.Messaging.AgentHoldWorkItemResponse;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;
using System.Collections;

namespace Elderix.Routing.Common.MediaProviders
{

  public abstract partial class VoiceMediaProvider : BaseMediaProvider, Consumes<HoldWorkItemMessage>.All, 
      Consumes<AgentRemoveHoldResponseWorkItem>.All,
      Consumes<AgentGreetingConfiguration>.All, Consumes<CloseConversationRequest>.Context
  {
    /// <summary>
    /// Exports the hold-music source for a Freeswitch call. The playlist is chosen in this order:
    /// the one passed in, then the conversation queue's playlist, then the media server's playlist.
    /// For example, if no playlist is passed and the queue has P1 while the server has P2, P1 is
    /// used. If the queue is missing or has an empty playlist, P2 is used.
    /// </summary>
    public virtual void SetMusicOnHold(IAudioVideoCallSession call,
        IMediaRecord mediaRecord, Guid playListId = default(Guid))
    {
      // Any exception here, including a failed cast of a session that is not a Freeswitch session,
      // is logged and swallowed, so a hold can still go ahead without music.
      try
      {
        // get the global or site default playlist if nothing has been configured locally
        if (playListId == Guid.Empty)
        {
          // The media server is matched by comparing its IP address with the record's media IP
          // variable. When no server matches, no default is applied and the playlist stays empty.
          var mediaServer = mEntityCache.GetMediaServersOfType<SIPMediaServer>().FirstOrDefault(s => s.IPAddress == mediaRecord.GetVariableData<string>(SystemVariableConstants.MediaIPAddress));
          if (mediaServer != null)
          {
            var queueId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.Queue);
            var commProcIq = mEntityCache.GetDevice<QueueBase>(queueId);
            if (commProcIq != null)
            {
              playListId = commProcIq.FKMusicOnHoldPlaylist;
            }

            // The media server default applies only when the queue lookup produced no playlist.
            if (playListId == Guid.Empty)
            {
              playListId = mediaServer.FKMusicOnHoldPlaylist;
            }
          }
        }

        Logger.Log(Level.Trace, "SetMusicOnHold - CallID: [{0}] - PlayListID: [{1}]", call.CallId, playListId);
        // With an empty playlist nothing is exported and HoldMusicEnabled is left unchanged.
        if (playListId != Guid.Empty)
        {
          var fCall = (FreeswitchAudioVideoCallSession)call;
          fCall.HoldMusicEnabled = true;
          var localstreamDevice = $"local_stream://{playListId}";
          (fCall.Connection).ExportChannelVariable($"{FreeSwitchEventKeys.HoldMusic}={localstreamDevice}", fCall.CallId);
        }
      }
      catch (Exception ex)
      {
        Logger.Log(ex);
      }
    }

    /// <summary>
    /// will put the conversation on hold
    /// </summary>
    public void Consume(AgentHoldWorkItemResponse message)
    {
      // Declared outside the try so the finally block can release the lock of whichever
      // conversation is held at the end.
      IAcdConversation acdConversation = null;
      try
      {
        // Messages for agents of another media type are ignored, and so are messages whose
        // publisher equals "RoutingMediaService", compared without case.
        if (mConfigProvider.IsAgentAssociatedToMediaType(message.AgentID, mNodeType) && message.Publisher.ToLower() != "RoutingMediaService".ToLower())
        {
          acdConversation = GetCallSession(message.MessageID, true);
          Log(Level.Trace, acdConversation, "Consuming AgentHoldWorkItemResponse for agent [{0}]. MessageId [{1}]", message.AgentID, message.MessageID);
          ConversationEvent sessionCreated = null;
          
          // The first lookup treats the message id as a call id. A conversation found without a
          // voice session has its lock released and is dropped before the next lookup.
          if (acdConversation == null || acdConversation.VoiceConversationSession == null)
          {
            if (acdConversation != null)
            {
              acdConversation.ConversationLock.Release();
              acdConversation = null;
            }
            // The second lookup searches agent conversations under the same message id.
            acdConversation = mConversationMgr.GetAgentConversation(message.MessageID, true);

            if (acdConversation == null || acdConversation.VoiceConversationSession == null)
            {
              // As a last resort the message id is treated as the agent's B-leg, and its session
              // details supply the global call id of the A-leg that is then looked up.
              sessionCreated = GetSessionDetails(message.MessageID);

              if (sessionCreated != null)
              {
                Log(Level.Trace, acdConversation, "{0} Consume(AgentHoldWorkItem) - Found B-Leg [{1}] - AgentGuid: [{2}], will try to find A-Leg with [{3}]", this, message.MessageID, message.AgentID, sessionCreated.CallLinkageData.GlobalCallId);
                acdConversation = GetCallSession(sessionCreated.CallLinkageData.GlobalCallId, true);
              }
              else
              {
                Log(Level.Warn, acdConversation, "{0} Consume(AgentHoldWorkItem) - Invalid Call Session CallID: [{1}] - AgentGuid: [{2}]", this, message.MessageID, message.AgentID);

                // An orphan completion is published only when the message id parses as a GUID.
                // Otherwise the message is just logged and dropped.
                if (Guid.TryParse(message.MessageID, out _))
                {
                  PublishWorkItemCompleted(message.MessageID, message.AgentID, WorkItemCompletedReason.OrphanConversation);
                }
              }
            }
          }

          if (acdConversation != null && acdConversation.VoiceConversationSession != null)
          {
            // Marks the agent as the party acting on the conversation before the hold, using the
            // same flags as the remove-hold path.
            mConversationRouter.SetActionPerformByConversationOwner(message.AgentID, acdConversation, false, true);
            Log(Level.Trace, acdConversation, "{0} Consume(AgentHoldWorkItem) - Attempting HOLD for CallID: [{1}] - AgentGuid: [{2}]", this, message.MessageID, message.AgentID);
            // Music and hold run on a background task that the message handler waits for, so
            // errors thrown by Hold reach the surrounding try.
            Task.Run(() =>
            {
              // The playlist is exported before Hold runs, so the hold music variable is already
              // set on the channel when the hold takes effect.
              SetMusicOnHold(acdConversation.VoiceConversationSession, acdConversation.MediaRecord);
              // Holds the other party's leg, with the recorded action performer DN as the acting
              // device.
              Hold(acdConversation, acdConversation.VoiceConversationSession.OtherPartyCallId, acdConversation.VoiceConversationSession.ActionPerformerDN).Wait();
            }).Wait();
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Log(this, ex);
      }
      finally
      {
        // The lookups above pass true, which takes the conversation lock; it is released here
        // whether the hold succeeds, throws or never runs. The hold work queued with Task.Run has
        // finished before the lock is released.
        if (acdConversation != null)
        {
          acdConversation.ConversationLock.Release();
        }
      }
    }
    /// <summary>
    /// The base version delegates directly to the voice session, and derived providers may override
    /// it.
    /// </summary>
    public virtual async Task Hold(IAcdConversation callSession, string holdingCallLeg, string deviceActionPerformer)
    {
      await callSession.VoiceConversationSession.Hold(holdingCallLeg, deviceActionPerformer);
    }

    /// <summary>
    /// will remove the hold on the conversation
    /// </summary>
    public void Consume(AgentRemoveHoldResponseWorkItem message)
    {
      // The returned task is not awaited here but handed to LogExceptions, so this handler returns
      // before the unhold finishes.
      AgentRemoveHold(message).LogExceptions();
    }

    /// <summary>
    /// Returns the four values through ref parameters and logs them, with prefixLog filling the
    /// last placeholder. The session is expected to be a Freeswitch session.
    /// </summary>
    protected void GetCalleeAndCallerInformation(IAudioVideoCallSession voiceConversationSession, ref string callerName, ref string callerNumber, ref string calleeName, ref string calleeNumber, string prefixLog = "")
    {
      callerName = (voiceConversationSession as FreeswitchAudioVideoCallSession).GetCallerName();
      callerNumber = (voiceConversationSession as FreeswitchAudioVideoCallSession).GetCallerNumber();
      calleeName = (voiceConversationSession as FreeswitchAudioVideoCallSession).GetCalleeName();
      calleeNumber = (voiceConversationSession as FreeswitchAudioVideoCallSession).GetCalleeNumber();
      Logger.Log(this, Level.Trace, "OutputCalleeAndCallerInformation [{5}]: CallId [{0}] CallerName [{1}] CallerNumber [{2}] CalleeName [{3}] CalleeNumber [{4}]", voiceConversationSession.CallId, callerName, callerNumber, calleeName, calleeNumber, prefixLog);
    }

    public async Task AgentRemoveHold(AgentRemoveHoldResponseWorkItem message)
    {
      IAcdConversation callSession = null;
      // Remembers the conversation whose lock was taken, because callSession may later be switched
      // to another parked conversation whose lock this method never took. Only this original
      // conversation is released in finally.
      var orignalCallSession = callSession;
      try
      {
        // The agent's media type must equal this provider's node type exactly, which is a
        // different check from the one in the hold handler.
        if (mConfigProvider.GetAgentMediaTypeFromId(message.AgentID) == mNodeType)
        {
          callSession = GetConversationFromMessage(message, true);
          orignalCallSession = callSession;
          Log(Level.Trace, callSession, "Consuming AgentRemoveHoldResponseWorkItem for agent [{0}]. MessageId [{1}]", message.AgentID, message.MessageID);
          if (callSession == null || callSession.VoiceConversationSession == null)
          {
            Log(Level.Warn, callSession, "{0} Consume(AgentRemoveHoldResponseWorkItem) - Invalid Call Session CallID: [{1}] - AgentGuid: [{2}]", this, message.MessageID, message.AgentID);
            // The return is reached only for GUID ids. Either way the finally block still releases
            // any lock that was taken.
            if (Guid.TryParse(message.MessageID, out _))
            {
              PublishWorkItemCompleted(message.MessageID, message.AgentID, WorkItemCompletedReason.OrphanConversation);
              return;
            }
          }
          else
          {
            // When a transfer is in progress, the tag holds the consult conversation id. That
            // consult leg is hung up and completed instead of being unheld.
            if (callSession.VoiceConversationSession.Tags.ContainsKey(InProgressTransferring))
            {
              var conversationId = callSession.VoiceConversationSession.Tags[InProgressTransferring];
              // Looked up with false, so no lock is taken on the consult conversation.
              var consultCall = mConversationMgr.GetConversation(conversationId, false);

              if (consultCall != null)
              {
                // Points the consult session at its own call id before the hangup.
                consultCall.VoiceConversationSession.OtherPartyCallId = consultCall.VoiceConversationSession.CallId;
                consultCall.VoiceConversationSession.Hangup(true, true, HangupCause.LoseRace, false);
                PublishWorkItemCompletedForAgent(consultCall.VoiceConversationSession.CallId,
                    consultCall.VoiceConversationSession.ToUri,
                    consultCall.MediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId),
                    WorkItemCompletedReason.ConversationStateChanged);
                // If the agent has another parked conversation, the current session's other party
                // is redirected to it so the unhold below targets that call.
                var otherHeldConversation = mConversationMgr.GetAgentsOtherConversations(callSession.VoiceConversationSession.AgentLegCallId, callSession.VoiceConversationSession.CallId).FirstOrDefault(c => c.VoiceConversationSession.IsParked);

                if (otherHeldConversation != null)
                  callSession.VoiceConversationSession.OtherPartyCallId = otherHeldConversation.VoiceConversationSession.CallId;

                Log(Level.Trace, callSession, "{0} Hanging up tranferred call", this);
              }
            }
            else if (!callSession.VoiceConversationSession.IsParked)
            {
              // A session whose call state is HELD but whose IsParked flag is false gets its flag
              // corrected, and it is then unheld as it is.
              if (callSession.VoiceConversationSession.CallState == DeviceState.HELD)
              {
                Logger.Log(Level.Trace, "RemoveHold the call session [{0}] is actually on hold however the IsParked is set to false", callSession.ConversationId);
                (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).SetIsParked(true);
              }
              else
              {
                // Otherwise the unhold is applied to the agent's other conversation that is
                // parked, if there is one. When none is found, a warning is logged and the current
                // conversation is used.
                var ownerOfHeldLeg = mConversationMgr.GetAgentsOtherConversations(callSession.VoiceConversationSession.AgentLegCallId, callSession.VoiceConversationSession.CallId).FirstOrDefault(c => c.VoiceConversationSession.IsParked);
                if (ownerOfHeldLeg != null)
                {
                  callSession = ownerOfHeldLeg;
                }
                else
                {
                  Log(Level.Warn, callSession, "{0} - Could not find a Parked conversation for AgentId [{1}] - AgentLegCallId [{2}] - CallID: [{3}]", this
                    , message.AgentID, callSession.VoiceConversationSession.AgentLegCallId, callSession.ConversationId);
                }
              }
            }
            Log(Level.Trace, callSession, "{0} Consume(AgentHoldWorkItem) - Attempting REMOVE HOLD for MessageID: [{1}] - AgentGuid: [{2}] - CallID: [{3}]", this, message.MessageID, message.AgentID, callSession.ConversationId);
            mConversationRouter.SetActionPerformByConversationOwner(message.AgentID, callSession, false, true);

            // Picks the leg that identifies the agent: the agent leg when the owner performed the
            // action, otherwise the other party's leg.
            string agentLegCallId = callSession.VoiceConversationSession.ActionPerformedByConversationOwner ? callSession.VoiceConversationSession.AgentLegCallId : callSession.VoiceConversationSession.OtherPartyCallId;

            // Every other conversation on that leg is also marked as acted on by this agent, so
            // they all agree on who performed the unhold.
            var conversations = mConversationMgr.GetAgentsOtherConversationsEx(agentLegCallId, callSession.VoiceConversationSession.CallId);

            if (conversations != null && conversations.Any())
            {
              Log(Level.Trace, callSession, "Found {0} conversations candidate to SetActionPerformByConversationOwner by AgentId [{1}] - AgentLegCallId [{2}] - CallID: [{3}]"
                , conversations.Count(), message.AgentID, callSession.VoiceConversationSession.AgentLegCallId, callSession.ConversationId);
              foreach (var conversation in conversations)
              {
                mConversationRouter.SetActionPerformByConversationOwner(message.AgentID, conversation, false, true);
              }
            }

            // A conference call is not unheld. Instead the agent's employee line URI is added back
            // as a conference member.
            if (callSession.VoiceConversationSession.IsInConference)
            {
              var agent = mEntityCache.GetDevice<Agent>(message.AgentID);
              if (agent != null)
              {
                await callSession.VoiceConversationSession.PerformConferenceAction(agent.GetEmployee().LineURI, ConferenceActionType.AddMember);
              }
            }
            else
            {
              await RemoveHold(callSession, message.AgentID);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Log(this, ex);
      }
      finally
      {
        if (orignalCallSession != null)
        { orignalCallSession.ConversationLock.Release(); }
      }
    }

    /// <summary>
    /// The base version unholds the voice session; derived providers may use the agent id in their
    /// own override.
    /// </summary>
    public virtual async Task RemoveHold(IAcdConversation callSession, Guid actionPerformerId)
    {
      await callSession.VoiceConversationSession.RemoveHold();
    }

    /// <summary>
    /// The base always allows the call to complete, and derived providers may return false.
    /// </summary>
    public virtual bool ShouldCompleteCall(IAcdConversation conversation)
    {
      return true;
    }

    public void StopMusicOnHold(IMediaRecord mediaRecord)
    {
      // The conversation is looked up before the workflow check, so it is also used for the trace
      // log when nothing is stopped.
      IAcdConversation conversation = CheckAndGetCallSession(mediaRecord);

      var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);

      // Music on hold is stopped only when the running workflow is an in-queue type.
      if (WorkflowTypeHelper.IsInqueueType(workflowType))
      {
        conversation.VoiceConversationSession.StopMusicOnHold();
      }
      else
      {
        Log(Level.Trace, conversation, "Not stoping music on hold due to workflow [{0}] running is not an inqueue type", workflowType);
      }
    }

    public async Task StartMusicOnHold(IMediaRecord mediaRecord)
    {
      IAcdConversation conversation = CheckAndGetCallSession(mediaRecord);

      var workflowType = mediaRecord.GetVariableData<WorkflowType>(SystemVariableConstants.WorkflowType);
      var hasWorkflow = false;

      // A Hold workflow always qualifies. An in-queue workflow qualifies only when the workflow
      // provider allows a media workflow, and that check runs only for in-queue types. Its
      // hasWorkflow output is not used afterwards.
      if (workflowType == WorkflowType.Hold ||
          (WorkflowTypeHelper.IsInqueueType(workflowType) && mWorkflowProvider.CanRunMediaWorkflow(mediaRecord, out hasWorkflow)))
      {
        // Even when the workflow qualifies, the music starts only if the call and conversation
        // state pass validation; otherwise a warning is logged.
        if (ValidateCallStateForPlayingPromptOrMoh(conversation, mediaRecord))
        {
          await conversation.VoiceConversationSession.StartMusicOnHold();
        }
        else
        {
          Log(Level.Warn, conversation, "Ignoring StartMusicOnHold(MOH). call is in an invalid state: [{0}] Conversation State [{1}]", conversation.VoiceConversationSession.CallState, conversation.State);
        }
      }
      else
      {
        Log(Level.Trace, conversation, "Not starting music on hold due to workflow [{0}] running is not an inqueue type", workflowType);
      }
    }

    public void DisablePlayPrompt(IMediaRecord mediaRecord)
    {
      // Does nothing when no conversation is found for the record. The other media helpers below
      // do not check for this.
      var conversation = GetCallSession(mediaRecord);
      if (conversation != null)
      {
        conversation.VoiceConversationSession.AllowedToPlayPrompts = false;
      }
    }

    public void DisableMoh(IMediaRecord mediaRecord)
    {
      // Sets a flag on the voice session instead of stopping music that is already playing.
      GetCallSession(mediaRecord).VoiceConversationSession.CancelMoh = true;
    }

    public void StopAudioPlayback(IMediaRecord mediaRecord)
    {
      GetCallSession(mediaRecord).VoiceConversationSession.StopAudioPlayback();
    }

    /// <summary>Stops the prompt playing on the call, after delayPost milliseconds when one is given.</summary>
    public void StopPrompt(IMediaRecord mediaRecord, int delayPost)
    {
      // The session is captured before any delay, so the later stop acts on this session. With a
      // delay, the method returns at once without awaiting the stop; for example, a delay of 500
      // stops playback about 500 ms later, while 0 or a negative value stops it right away.
      var session = GetCallSession(mediaRecord).VoiceConversationSession;
      if (delayPost > 0)
        Task.Delay(delayPost).ContinueWith(t => session.StopAudioPlayback());
      else
        session.StopAudioPlayback();
    }

    /// <summary>On a voice call the data sent is dialled as DTMF tones.</summary>
    public void SendData(IMediaRecord mediaRecord, string data, int actionTimeoutMs)
    {
      // The timeout argument is not passed on to the DTMF call.
      PressDTMF(mediaRecord, data);
    }

    /// <summary>
    /// Expects the info to read as "prefix:id1,id2,..." with exactly two non-empty parts around the
    /// colon. It returns the first listed conversation that exists and differs from the given one.
    /// For example, "x:A,B", where A is the current conversation and B exists, returns B. "x:A:B"
    /// has three parts, so the conversation is returned unchanged.
    /// </summary>
    public IAcdConversation GetCorrectConversationByAgent(IAcdConversation conversation, string mediaSpecificInfo)
    {
      if (!string.IsNullOrEmpty(mediaSpecificInfo))
      {
        var infoSplit = mediaSpecificInfo.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

        if (infoSplit.Length == 2)
        {
          var startedAgentOptions = infoSplit[1];
          var startedAgentOptionsSplit = startedAgentOptions.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

          foreach (var conversationId in startedAgentOptionsSplit)
          {
            var tmpCallSession = mConversationMgr.GetConversation(conversationId, false);
            if (tmpCallSession != null && tmpCallSession.ConversationId != conversation.ConversationId)
            {
              conversation = tmpCallSession;
              break;
            }
          }
        }
      }
      return conversation;
    }

    /// <summary>
    /// 1) The agent is release from the conference if the conversation is in a conference (removing himself from the group)
    /// 2) the conversation is completed if it doesn't have other members in it's conference
    /// 3) if no members are left in the group the group is aborted and removed from the system
    /// </summary>
    /// <param name="conversation"></param>
    public async Task<bool> CompleteConferenceIfNecessary(IAcdConversation conversation, Guid agentId, string mediaSpecificInfo = "")
    {
      // The completion source is set and read synchronously on each path, so the returned value is
      // simply the result set just before.
      var tcs = new TaskCompletionSource<bool>();

      try
      {
        // Conversations that are not in a conference fall through and return false.
        if (conversation != null && conversation.VoiceConversationSession != null && conversation.VoiceConversationSession.IsInConference)
        {
          var agent = mEntityCache.GetDevice<Agent>(agentId);
          var releasingDevice = conversation.VoiceConversationSession.ReleasingDevice; 
          // When the session has not recorded which device released the call, the agent's
          // configured line URI is used instead.
          if (string.IsNullOrEmpty(releasingDevice)) // the releasing device might not be filled, so we need to fetch it
            releasingDevice = mConfigProvider.GetLineUriByAgent(agent.ID);

          try
          {
            Log(Level.Trace, conversation, "Party [{0}] has hung up while in a conference", releasingDevice);
            
            // The order matters: the releasing device is kicked first, then the member list is
            // refreshed, then conference creation is aborted.
            await conversation.VoiceConversationSession.PerformConferenceAction(releasingDevice, ConferenceActionType.Kick);

            await UpdateConferenceMembers(conversation);

            AbortConferenceCreation(conversation.VoiceConversationSession as FreeswitchAudioVideoCallSession);
          }
          catch (Exception ex)
          {
            // The missing-member error may come wrapped once or twice (inside an
            // AggregateException). It is read as the party having already left, so the work item
            // is completed instead. Other errors from the conference steps are logged.
            if ((ex.InnerException is AggregateException ? ex.InnerException.InnerException : ex.InnerException) is NoMembersFoundInConferenceException)
            {
              //Possible double disconnect, publishing this to complete.

              if (agent != null)
              {
                // Completion is published only when the agent was found in the cache.
                PublishWorkItemCompleted(conversation.ConversationId, agent.ID, WorkItemCompletedReason.ConversationStateChanged);
              }
            }
            else
            {
              Logger.Log(this, ex);
            }
          }

          // Returns true when the session still reports being in a conference after the kick, and
          // false once it has left.
          tcs.SetResult(conversation.VoiceConversationSession.IsInConference);
          return tcs.Task.Result;
        }
      }
      catch (Exception)
      {
        // Any exception outside the inner try, such as one from the agent or line lookups, makes
        // the method return false.
        tcs.SetResult(false);
        return tcs.Task.Result;
      }

      tcs.SetResult(false);
      return tcs.Task.Result;
    }

    /// <summary>
    /// Returns the agent's first conversation whose call id matches originalCallId, or whose other
    /// party call id matches it. When compareOnlyOtherPartyCallId is true, only the other party
    /// call id is compared. Conversations without a voice session are skipped.
    /// </summary>
    public virtual IAcdConversation GetAgentLegConversation(Agent agent, string originalCallId, bool compareOnlyOtherPartyCallId = false)
    {
      return mConversationMgr.GetAgentConversations(agent.ID).Where(c => c.VoiceConversationSession != null &&
      (((!compareOnlyOtherPartyCallId && c.VoiceConversationSession.CallId == originalCallId) || c.VoiceConversationSession.OtherPartyCallId == originalCallId)))
        .FirstOrDefault();
    }

    /// <summary>
    /// The base has no members to refresh and returns a task that is already complete.
    /// </summary>
    protected virtual Task UpdateConferenceMembers(IAcdConversation conversation)
    {
      return Task.FromResult<object>(null);
    }

    /// <summary>
    /// The base creates no dialing session and returns an empty id.
    /// </summary>
    public virtual string CreateOutboundDialingSession(IMediaRecord mediaRecord)
    {
      return string.Empty;
    }

    protected void SetAddressListForLocalHostIPs()
    {
      // Resolves the local host name and keeps only its IPv4 addresses, replacing the whole stored
      // list.
      var addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList.Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToList();
      mAddressList = addressList;
    }

    protected int GetDefaultTransferTimeout()
    {
      int timeout;
      // TotalMilliseconds is a double, so the text parses only for a whole number within int
      // range. For example, 30 s gives "30000" and a timeout of 30000. A fractional value such as
      // 1.5 ms, or anything beyond int.MaxValue (about 24.8 days), fails to parse and falls back
      // to 60000.
      if (int.TryParse(Settings.Default.DefaultTransferTimeout.TotalMilliseconds.ToString(), out timeout))
      {
        Logger.Log(Level.Trace, "Setting Transfer Timeout to {0}", timeout);
      }
      else
      {
        timeout = (int)TimeSpan.FromMilliseconds(60000).TotalMilliseconds;
      }

      return timeout;
    }

    protected override void AcceptConversation(AgentAcceptRequest message)
    {
      base.AcceptConversation(message);
      // Runs after the base accept. The conversation is looked up without taking its lock, and the
      // request's correlation id is stored on it for the later response.
      var conversation = mConversationMgr.GetConversation(message.MessageID, false);
      if (conversation != null)
      {
        Logger.Log(this, Level.Trace, "AcceptConversation correlationID [{0}] conversationID [{1}]", message.CorrelationId, conversation.ConversationId);
        conversation.AgentAcceptedWorkItemCorrelationId = message.CorrelationId;
      }
      else
      {
        this.ConversationLog(Level.Warn, message.MessageID, "Unable to find conversation in the ConversationMgr. Will not be able to respond to AgentAcceptRequest properly.");
      }
    }

    protected Guid GetSite(IMediaRecord mediaRecord)
    {
      // Finds the media server from the record's media id and returns its site, or Guid.Empty when
      // the server is not cached.
      Guid mediaId = mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId);
      var media = mEntityCache.GetDevice<MediaServerBase>(mediaId);
      if (media != null)
      {
        return media.SiteRefId;
      }
      return Guid.Empty;
    }

    protected void Log(Level eventLevel, IAcdConversation obj, string messageFormat, params object[] messageParams)
    {
      // Logs with the voice session as context when there is one, and without context otherwise.
      IAudioVideoCallSession callSession = (obj != null && obj.VoiceConversationSession != null) ? obj.VoiceConversationSession : null;
      if (callSession != null)
      {
        Log(eventLevel, callSession, messageFormat, messageParams);
      }
      else
      {
        Logger.Log(eventLevel, messageFormat, messageParams);
      }
    }

    protected void Log(Level eventLevel, IAudioVideoCallSession obj, string messageFormat, params object[] messageParams)
    {
      if (obj != null)
      {
        Logger.Log(obj, eventLevel, messageFormat, messageParams);
      }
      else
      {
        Logger.Log(eventLevel, messageFormat, messageParams);
      }
    }

    protected OutboundDialer GetDialerForMediaServer(MediaServerBase ms)
    {
      try
      {
        // When no entry matches, FirstOrDefault yields a default pair whose Value is null, which
        // leads to the error log and a null return.
        var tmpDialer = mOutbountDialers.FirstOrDefault(n => n.Key == ms.ID).Value;
        if (tmpDialer != null)
        {
          return tmpDialer;
        }

        Logger.Log(Level.Error, "{0} - Cannot find outbound dialer for MediaServer: [{1}]", this, ms.Name);
      }
      catch (Exception ex)
      {
        // Lookup exceptions are logged, and the method then returns null just as it does when no
        // dialer is found.
        Logger.Log(ex);
      }

      return null;
    }
  }
}

/*
 * Starts or raises a supervisor's silent monitoring level on a live ACD call, and puts calls on
 * hold, for the FreeSwitch media provider. Monitoring keeps one custom header per supervisor on
 * the monitored session, keyed by the supervisor's DN and holding the current level. A request is
 * rejected unless it raises that level, and a Coach request is rejected if anyone already coaches.
 * Monitor and SilentCoach first get their own outbound leg and conversation, then the session is
 * asked to monitor; if that fails, the header and request-help state are rolled back. Hold either
 * rings the agent back when the other party is gone, or holds the leg and creates or reuses a
 * parked conversation for the held party.
 */
using System;
using System.Linq;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
#pragma warning disable 1591

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context, Consumes<WorkItemNativePhoneMessage>.Context, Consumes<Dtmf>.All
    {

        #region Silent Monitor

        /// <summary>
        /// Raises one supervisor's monitoring level on the call behind mediaRecord, and waits for
        /// the agent leg to bridge if it has not yet. The timeout is only forwarded to the
        /// session's SilentMonitor call.
        /// </summary>
        public async System.Threading.Tasks.Task StartOrChangeSilentMonitorForCallSid(IMediaRecord mediaRecord, string supervisorDn, SilentMonitorLevel silentMonitorLevel, int timeout)
        {
            IAcdConversation callSession = CheckAndGetCallSession(mediaRecord);
            GetSessionDetails(callSession.VoiceConversationSession.CallId);
            // A fresh GUID serves as the call ID of the supervisor's leg, of its conversation, and
            // of the SilentMonitor request.
            string callId = Guid.NewGuid().ToString();
            SilentMonitorLevel currentLevel = SilentMonitorLevel.None;
            // One header per supervisor, for example supervisorDn "4001" gives the key
            // "SilentMonitor_4001", with the level name as its value.
            string silentMonitorKey = String.Format("{0}{1}", "SilentMonitor_", supervisorDn);
            
            // monitorCounter counts every supervisor header on the call. coachCounter counts only
            // those whose stored value is Coach or SilentCoach.
            int monitorCounter = callSession.VoiceConversationSession.CustomHeaders.Count(kvp => kvp.Key.StartsWith("SilentMonitor_"));
            int coachCounter = callSession.VoiceConversationSession.CustomHeaders.Count(kvp => kvp.Key.StartsWith("SilentMonitor_") &&
                                                                                              (kvp.Value == SilentMonitorLevel.Coach.ToString()
                                                                                               || kvp.Value == SilentMonitorLevel.SilentCoach.ToString()));

            // With no header, currentLevel stays None. If the stored text does not parse, TryParse
            // leaves the enum's default value.
            if (callSession.VoiceConversationSession.CustomHeaders.ContainsKey(silentMonitorKey))
            {
                Enum.TryParse(callSession.VoiceConversationSession.CustomHeaders[silentMonitorKey], out currentLevel);
            }

            Log(Level.INFO, callSession, $"Silent Monitor - Request - Supervisor:{supervisorDn}, Current Level:{currentLevel}, Call:{callSession.VoiceConversationSession.CallId}, Monitored by:{monitorCounter}, Coached by:{coachCounter}");

            // The comparison uses the enum's underlying order, so only a strict raise passes.
            // Repeating the current level or lowering it throws before any leg is created or any
            // header is changed.
            if (silentMonitorLevel <= currentLevel)
            {
                Log(Level.WARN, callSession, $"Silent Monitor - Level must be higher than the current level - Requested level:{silentMonitorLevel.ToString()}, Current level:{currentLevel.ToString()}, Call:{callSession.VoiceConversationSession.CallId}, Supervisor:{supervisorDn}");
                throw new MediaProviderSilentMonitorException("Silent monitor level must be higher than the current level");
            }

            // Coach feature - only 1 supervisor is allowed to coach
            if (silentMonitorLevel == SilentMonitorLevel.Coach && coachCounter > 0)
            {
                // coachCounter also counts SilentCoach holders, so an existing silent coach also
                // blocks a Coach request.
                Log(Level.WARN, callSession, $"Silent Monitor - Only 1 supervisor can coach an ACD call - Requested level:{silentMonitorLevel.ToString()}, Coached by:{coachCounter}, Call:{callSession.VoiceConversationSession.CallId}, Supervisor:{supervisorDn}");
                throw new MediaProviderCoachException("Only one supervisor can coach an ACD call");
            }

            // Monitor and SilentCoach get their own outbound leg and conversation after the level
            // checks above.
            if (silentMonitorLevel == SilentMonitorLevel.SilentCoach || silentMonitorLevel == SilentMonitorLevel.Monitor )
            {
                // The media server comes from the call's media record and is cast directly to
                // SIPMediaServer for the supervisor leg, so a device of any other type makes the
                // cast throw.
                Guid mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                var mediaServer = mEntityCache.GetDevice<MediaServerBase>(mediaId);
                var outboundCallSession = CreateOutboundAudioVideoCallSession(callId, callSession.VoiceConversationSession.CallId,
                    callSession.VoiceConversationSession.FromHostIP, callSession.VoiceConversationSession.FromName, String.Empty,
                    callSession.VoiceConversationSession.ToOriginatingUri, String.Empty, callId, (SIPMediaServer)mediaServer, false, true);

                // The lookup uses the new GUID, so normally nothing is found. The supervisor
                // conversation then gets a clone of the monitored call's media record and the
                // Silent_Monitor state.
                var conversation = mConversationMgr.GetConversation(callId);
                if (conversation == null)
                {
                    conversation = mConversationMgr.CreateConversation(outboundCallSession, this, (IMediaRecord)callSession.MediaRecord.Clone(), true);
                    conversation.State = AcdConversationState.Silent_Monitor;
                }
                // CallID is set to the supervisor leg's ID whether the conversation was just
                // created or already existed.
                conversation.MediaRecord.UpdateVariableData("<<CallID>>", callId);
                UpdateConversationAgentID(conversation, supervisorDn, Guid.Empty, mediaId);

                // Registering the subscription with the session ties its lifetime to that leg,
                // while CallStateChanged receives the leg's state changes.
                var subscription = outboundCallSession.ObserveCallState().Subscribe(CallStateChanged);
                outboundCallSession.RegisterDisposable(subscription);

                // The new leg carries the monitored call's ID and this supervisor's header key, so
                // the two can be related later.
                outboundCallSession.CustomHeaders["MonitoredCallId"] = callSession.VoiceConversationSession.CallId;
                outboundCallSession.CustomHeaders["SilentMonitorKey"] = silentMonitorKey;
                if (silentMonitorLevel == SilentMonitorLevel.SilentCoach)
                {
                    // For SilentCoach, the monitored session also records the supervisor leg's
                    // global call ID under REQUESTHELP_CALL_ID.
                    callSession.VoiceConversationSession.CustomHeaders[REQUESTHELP_CALL_ID] = outboundCallSession.GlobalCallId;
                }
            }

            // Coach gets no separate leg above, and its destination address is built with this
            // flag false.
            bool isSilentMonitororRequestHelp = (silentMonitorLevel == SilentMonitorLevel.SilentCoach || silentMonitorLevel == SilentMonitorLevel.Monitor);
            string destinationAddress = GetFreeSwitchDestinationAddress(mediaRecord, supervisorDn, isSilentMonitororRequestHelp);
            // The owning conversation is fetched again to reach the FreeSwitch session. Its action
            // performer supplies the caller name and DN that SilentMonitor receives.
            var freeswitchCallSession = mConversationMgr.GetConversation(callSession.VoiceConversationSession).VoiceConversationSession as FreeswitchAudioVideoCallSession;
            var callerName = mConfigProvider.GetAgentNameFromId(freeswitchCallSession.ActionPerformerId);
            var callerDn = freeswitchCallSession.ActionPerformerDN;
            bool success = true;

            // The wait happens only when the other party has no live session and the agent leg is
            // still unanswered (AnsweredTime at its minimum). The wait is bounded by 500 hours.
            if (GetCallSession(freeswitchCallSession.OtherPartyCallId) == null && freeswitchCallSession.AnsweredTime == DateTime.MinValue)
            {
                try
                {
                    // Wait on the agent leg to be bridged with the caller
                    await freeswitchCallSession.WaitForBridge(callSession.VoiceConversationSession.CallId, callerDn, TimeSpan.FromHours(500));
                }
                catch
                {
                    // Any bridge failure is swallowed here. The method then logs an error and
                    // returns normally, without touching the header.
                    Log(Level.WARN, callSession, "MakeCall - Agent: [{0}] failed to Bridge.", callerDn);
                    success = false;
                }
            }
            if (success)
            {
                string previousLevel;
                // The old value is kept so the catch can restore it. For example, a failed raise
                // from Monitor to SilentCoach puts "Monitor" back, while a failed first request
                // removes the key.
                bool hadPreviousLevel = callSession.VoiceConversationSession.CustomHeaders.TryGetValue(silentMonitorKey, out previousLevel);
                // The new level is written before the awaited SilentMonitor call, so counters
                // computed by other requests during the await already see it.
                callSession.VoiceConversationSession.CustomHeaders[silentMonitorKey] = silentMonitorLevel.ToString();
                try
                {
                // SilentCoach also drives the request-help flow. The supervisor call ID is tagged
                // on the record, the state goes to "in_progress", then to "connected" once
                // SilentMonitor completes, and the tag is removed.
                if (silentMonitorLevel == SilentMonitorLevel.SilentCoach)
                {
                    AddTag(callSession.MediaRecord, FSUtils.RequestHelp_SupervisorCallId, callId, true);
                    if (silentMonitorLevel != SilentMonitorLevel.Monitor)
                    {
                        callSession.MediaRecord.UpdateAndForceSendRuntimeVariable(RequestHelpState, RequestHelpState, "in_progress", false, true);
                    }
                    await callSession.VoiceConversationSession.SilentMonitor(destinationAddress, silentMonitorLevel, callerName, callerDn, timeout,
                        callId);
                    if (silentMonitorLevel != SilentMonitorLevel.Monitor)
                    {
                        callSession.MediaRecord.UpdateAndForceSendRuntimeVariable(RequestHelpState, RequestHelpState, "connected", true, true);
                    }
                    RemoveTag(callSession.MediaRecord, FSUtils.RequestHelp_SupervisorCallId);
                    Log(Level.INFO, callSession, $"Request Help - Level Changed - Current level:{silentMonitorLevel.ToString()}, Previous level:{currentLevel.ToString()}, Call:{callSession.VoiceConversationSession.CallId}, Supervisor:{supervisorDn}");
                }
                else
                {
                    // Monitor and Coach only log and ask the session to monitor, with no
                    // request-help state.
                    Log(Level.INFO, callSession, $"Silent Monitor - Current level:{silentMonitorLevel.ToString()}, Previous level:{currentLevel.ToString()}, CallID:{callId}, Supervisor:{supervisorDn}");
                    await callSession.VoiceConversationSession.SilentMonitor(destinationAddress, silentMonitorLevel, callerName, callerDn, timeout,
                        callId);
                }
                }
                catch
                {
                    // Rollback runs for any exception from the try block, restoring or removing
                    // this supervisor's header.
                    if (hadPreviousLevel)
                    {
                        callSession.VoiceConversationSession.CustomHeaders[silentMonitorKey] = previousLevel;
                    }
                    else
                    {
                        callSession.VoiceConversationSession.CustomHeaders.Remove(silentMonitorKey);
                    }
                    // For SilentCoach, the supervisor tag is cleared and the request-help state is
                    // force-sent as an empty string. The original exception is then rethrown
                    // unchanged.
                    if (silentMonitorLevel == SilentMonitorLevel.SilentCoach)
                    {
                        RemoveTag(callSession.MediaRecord, FSUtils.RequestHelp_SupervisorCallId);
                        callSession.MediaRecord.UpdateAndForceSendRuntimeVariable(RequestHelpState, RequestHelpState, "", false, true);
                    }
                    throw;
                }
            }
            else
            {
                // Reached only when the bridge wait failed. Nothing is thrown, so callers see a
                // normal completion.
                Log(Level.ERROR, callSession, "SilentMonitor Failed - Agent: [{0}] outbound call was never established.", callerDn);
            }
        }

        #endregion

        #region IFreeSwitchProvider

        /// <summary>
        /// Holds the call on holdingCallLeg on behalf of deviceActionPerformer, and makes sure the
        /// held party has a parked conversation. An exception from Hold propagates, so no
        /// conversation is created or updated after a failed hold.
        /// </summary>
        public async System.Threading.Tasks.Task PutCallOnHold(IAcdConversation callSession, string holdingCallLeg, string deviceActionPerformer)
        {
            bool success;
            IAcdConversation heldParty;
            string calleeDisplayName, calleeSipAddress, calleeUserName, callerDisplayName;

            // This branch is taken when OtherPartyCallId is null or empty, or when it has no live
            // session.
            if ((callSession.VoiceConversationSession.OtherPartyCallId == null
                 || GetCallSession(callSession.VoiceConversationSession.OtherPartyCallId) == null)
                || string.IsNullOrEmpty(callSession.VoiceConversationSession.OtherPartyCallId))
            {
                // Remote party hung up
                Log(Level.INFO, callSession, "Calling agent back from other leg.  Talking party has hung up.");
                // The agent's SIP address becomes a FreeSwitch destination, and a blind transfer
                // with a new GUID call ID rings the agent back instead of holding.
                var destinationAddress = GetFreeSwitchDestinationAddress(callSession.MediaRecord, mConfigProvider.GetSipAddressByAgent(callSession.AgentId), false);
                await callSession.VoiceConversationSession.Transfer(destinationAddress, Guid.NewGuid().ToString(), TransferTypes.Blind, null, GetDefaultTransferTimeout());
            }
            else
            {
                //check if already parked
                if (callSession.VoiceConversationSession.IsParked && !callSession.VoiceConversationSession.IsInConference)
                {
                    // A parked call that is not in a conference is left as is. A parked call that
                    // is in a conference still goes through the hold below.
                    Log(Level.INFO, callSession, "Call is already on hold [{0}]", callSession.VoiceConversationSession.CallId);
                    return;                    
                }

                Log(Level.INFO, callSession, "Attempting to place call [{0}] on Hold", callSession.VoiceConversationSession.CallId);

                var session = callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession;
                // When the holding leg has a conversation, its caller and callee details are
                // filled into the locals and logged both before and after the hold.
                heldParty = mConversationMgr.GetConversation(holdingCallLeg);
                calleeDisplayName = String.Empty;
                calleeSipAddress = String.Empty;
                calleeUserName = String.Empty;
                callerDisplayName = String.Empty;


                if (heldParty != null)
                {
                    //log the details before parking for troubleshooting.
                    GetCalleeAndCallerInformation(heldParty.VoiceConversationSession,
                                                  ref callerDisplayName,
                                                  ref calleeUserName,
                                                  ref calleeSipAddress,
                                                  ref calleeDisplayName,
                                                  "Before Hold");
                }

                await callSession.VoiceConversationSession.Hold(holdingCallLeg, deviceActionPerformer);
                success = true;

                if (heldParty != null)
                {
                    //log the details after parking for troubleshooting.
                    GetCalleeAndCallerInformation(heldParty.VoiceConversationSession,
                                                  ref callerDisplayName,
                                                  ref calleeUserName,
                                                  ref calleeSipAddress,
                                                  ref calleeDisplayName,
                                                  "After Hold");
                }

                var mediaId = callSession.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
                // When the owner performed the action, the new leg uses the agent leg's call ID,
                // otherwise the other party's call ID.
                string callId = session.ActionPerformedByConversationOwner
                    ? callSession.VoiceConversationSession.AgentLegCallId
                    : callSession.VoiceConversationSession.OtherPartyCallId;

                // The held party's conversation is keyed by OtherPartyCallId and is reused if it
                // already exists. Only a missing one is built, with its own leg, media record and
                // music on hold.
                IAcdConversation newCallSession = mConversationMgr.GetConversation(callSession.VoiceConversationSession.OtherPartyCallId);
                if (newCallSession == null)
                {
                    // The held leg takes OtherPartyCallId as its own call ID and the current
                    // CallId as its related call. It starts in CONFERENCE_HOLD and carries the
                    // call's logging token.
                    var hc = CreateOutboundAudioVideoCallSession(callSession.VoiceConversationSession.OtherPartyCallId, callSession.VoiceConversationSession.CallId,
                        callSession.VoiceConversationSession.FromHostIP, callSession.VoiceConversationSession.FromName,
                        callSession.VoiceConversationSession.FromUri, callSession.VoiceConversationSession.ToOriginatingUri,
                        callSession.VoiceConversationSession.ToUri, callId, mEntityCache.GetDevice<MediaServerBase>(mediaId) as SIPMediaServer, true, false
                     );
                    var subscription = hc.ObserveCallState().Subscribe(CallStateChanged);
                    hc.LoggingToken = callSession.MediaRecord.GetVariableData<Token>("<<TokenId>>");
                    hc.CallState = DeviceState.CONFERENCE_HOLD;
                    hc.RegisterDisposable(subscription);

                    var mediaRecord = mConversationMgr.CreateMediaRecord(hc.CallId);

                    // If the media record is null for the held party call, use the media server of the agent
                    // on the live party call leg to get the media record.
                    if (mediaRecord == null)
                    {
                        // The fallback media server comes from the agent when the agent is found,
                        // and otherwise from the call's own media ID.
                        var agent = mEntityCache.GetDevice<Agent>(callSession.AgentId);
                        MediaServerBase agentMediaServer = null;
                        if (agent == null)
                        {
                            Log(Level.ERROR, callSession, "Could not find agent from callSession AgentId {0}", callSession.AgentId);
                            agentMediaServer = mEntityCache.GetDevice<MediaServerBase>(callSession.MediaRecord.GetVariableData<Guid>("<<MediaId>>"));
                        }
                        else
                        {
                            agentMediaServer = agent.GetMediaServer() as MediaServerBase;
                        }
                        // If neither the agent nor its media server is found, agentMediaServer can be
                        // null when it is passed in here.
                        mediaRecord = GetOrCreateMediaRecord(agentMediaServer, callSession.VoiceConversationSession, false);
                    }

                    newCallSession = mConversationMgr.CreateConversation(hc, this, mediaRecord, true);
                    // CallID is written while screen pop data sending is turned off, then sending
                    // is turned back on.
                    newCallSession.MediaRecord.SendScreenpopData = false;
                    newCallSession.MediaRecord.UpdateVariableData("<<CallID>>", callSession.VoiceConversationSession.OtherPartyCallId);
                    newCallSession.MediaRecord.SendScreenpopData = true;
                    (newCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).ActionPerformedByConversationOwner =
                        (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).ActionPerformedByConversationOwner;

                    SetMusicOnHold(newCallSession.VoiceConversationSession, newCallSession.MediaRecord);

                }

                (newCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).SetIsParked(true);

                string clientSipAddress = string.Empty;
                // If the owner acted, the client is the ToUri. Otherwise it is the FromUri, except
                // on outbound sessions, where the ToUri is the far end.
                if ((newCallSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).ActionPerformedByConversationOwner)
                {
                    clientSipAddress = callSession.VoiceConversationSession.ToUri;
                }
                else
                {
                    clientSipAddress = callSession.VoiceConversationSession.FromUri;

                    if (callSession.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession)
                    {
                        clientSipAddress = callSession.VoiceConversationSession.ToUri;
                    }

                }

                var mediaServerId = callSession.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
                var mediaServer = mEntityCache.GetDevice<MediaServerBase>(mediaServerId);
                // An agent is assigned only when none is set. It is looked up by the client SIP
                // address at the media server's site, falling back to the holding conversation's
                // agent.
                if (newCallSession.AgentId == Guid.Empty)
                {
                    var candidateAgent = mConfigProvider.GetAgentBySipAddress(clientSipAddress, mediaServer.SiteRefId);
                    if (candidateAgent != null)
                    {
                        newCallSession.AgentId = candidateAgent.ID;
                    }
                    else
                    {
                        newCallSession.AgentId = callSession.AgentId;
                    }
                }

                // The held party's conversation takes on the holding conversation's state.
                newCallSession.State = callSession.State;
            }
        }

        #endregion
    }
}

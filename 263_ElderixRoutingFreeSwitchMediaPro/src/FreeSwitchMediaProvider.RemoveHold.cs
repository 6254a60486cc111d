/*
 * Takes a held call off hold for an agent, choosing one of two paths depending on whether both of
 * the call's legs still exist. When both legs exist, each of the agent's other conversations is
 * held, removed or left alone by state, then the legs are rebridged through
 * ConsulationBridgeCorrectParty and music on hold stops. When a leg is missing, the agent is
 * called back on a new outbound leg, a conversation is created for that leg if none is registered,
 * the two legs are bridged and AgentRetrievingHeldParty is published. Both paths read and rewrite
 * the session's AgentLegCallId and OtherPartyCallId pair, which the conversation manager uses to
 * find the matching conversation of each leg. A failed callback is logged and rethrown; an
 * abandoning caller also hangs up the held call, and any other failure publishes AgentHoldWorkItem
 * first.
 */
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider
                   , IFreeSwitchActions
                   , Consumes<OriginateConversation>.Context, Consumes<AddDeviceToConference>.Context, Consumes<WorkItemNativePhoneMessage>.Context, Consumes<Dtmf>.All
    {
        /// <summary>
        /// actionPerformerId is the agent asking for the retrieve and is used for holding other
        /// calls and owning any new conversation; callSession is the held conversation and may be
        /// swapped for a parked one on the callback path.
        /// </summary>
        public async Task RemoveHold(Guid actionPerformerId, IAcdConversation callSession)
        {
            // Starts from the session's agent leg; when someone other than the conversation owner
            // acts, the other party's leg stands in as the agent's leg for every later lookup.
            string agentLegCallId = callSession.VoiceConversationSession.AgentLegCallId;
            if (!callSession.VoiceConversationSession.ActionPerformedByConversationOwner)
            {
                agentLegCallId = callSession.VoiceConversationSession.OtherPartyCallId;
            }

            // The two flags pick the path at the test below: both true rebridges existing legs,
            // anything else falls to the callback branch.
            var doesAgentLegCallExist = callSession.VoiceConversationSession.CallLegExists(agentLegCallId);
            bool callbackLegCallIdExists = callSession.VoiceConversationSession.CallLegExists(callSession.VoiceConversationSession.OtherPartyCallId);
            Log(Level.Debug, callSession, "Removing hold from call. AgentLeg=[{0}]- exists[{1}] OtherPartyCallId=[{2}]- exists[{3}]", agentLegCallId, doesAgentLegCallExist, callSession.VoiceConversationSession.OtherPartyCallId, callbackLegCallIdExists);
            // Recovery case: with neither leg present and exactly one connected party, that
            // party's key becomes both ids. For example, OtherPartiesConnectedTo {"B"} sets
            // AgentLegCallId and OtherPartyCallId to "B", so both flags become CallLegExists("B")
            // and are equal.
            if (!doesAgentLegCallExist && !callbackLegCallIdExists && callSession.VoiceConversationSession.OtherPartiesConnectedTo.Count == 1)
            {
                //Address a bug that doesn't have the agent leg and callback legs swapped correctly when a phone is not present
                var otherPartyConnected = callSession.VoiceConversationSession.OtherPartiesConnectedTo.FirstOrDefault();
                agentLegCallId = otherPartyConnected.Key;
                Log(Level.Debug, callSession, "Removing hold from call.Potential AgentLeg=[{0}]- exists[{1}] OtherPartyCallId=[{2}]- exists[{3}]. AgentLeg is invalid trying to get the correct one.", agentLegCallId, doesAgentLegCallExist, callSession.VoiceConversationSession.OtherPartyCallId, callbackLegCallIdExists);
                // Written back to the session so later lookups by OtherPartyCallId, and the bridge
                // step, see the corrected ids.
                callSession.VoiceConversationSession.AgentLegCallId = agentLegCallId;
                callSession.VoiceConversationSession.OtherPartyCallId = agentLegCallId;
                doesAgentLegCallExist = callSession.VoiceConversationSession.CallLegExists(agentLegCallId);
                callbackLegCallIdExists = callSession.VoiceConversationSession.CallLegExists(callSession.VoiceConversationSession.OtherPartyCallId);
            }

            if (doesAgentLegCallExist && callbackLegCallIdExists)
            {
                Log(Level.Debug, callSession, "Removing hold from call. heldPartyCallId=[{0}] callSession.AgentId=[{1}]", callSession.VoiceConversationSession.CallId, callSession.AgentId);
                // Conversations the agent holds besides this call, found from the agent leg and
                // this call id; each is handled by state before this call is reconnected.
                var otherCallDetails = mConversationMgr.GetAgentsOtherConversationsEx(agentLegCallId, callSession.VoiceConversationSession.CallId);
                IAcdConversation secondaryCallDetails = null;
                var transferringParties = new Dictionary<string, string>();
                if (otherCallDetails != null && otherCallDetails.Any())
                {
                    Log(Level.Debug, callSession, "Attempting to put other conversations on hold for Agent [{0}] - AgentLegCallId [{1}] - CallId [{2}]", callSession.AgentId, agentLegCallId, callSession.VoiceConversationSession.CallId);
                    foreach (var otherCall in otherCallDetails)
                    {
                        // Each matching call replaces the whole dictionary with a copy of its
                        // tags, so with several matches the last one in enumeration order wins.
                        if (otherCall.VoiceConversationSession.Tags.ContainsKey("TransferringParties"))
                        {
                            transferringParties = new Dictionary<string, string>(otherCall.VoiceConversationSession.Tags);
                        }

                        // A ringing call is not held but torn down: the agent-leg conversation is
                        // unparked, the transferring tag is removed, the call is hung up, its work
                        // item is completed as customer abandoned, and it is removed from the
                        // router.
                        if (otherCall.VoiceConversationSession.CallState == DeviceState.RINGING)
                        {
                            //DO NOT allow ringing calls to any hold, this can interfere with new offering calls to the agent
                            Log(Level.Warn, callSession, "Not placing call id [{0}] on hold due to the fact the call is ringing", otherCall.VoiceConversationSession.CallId);
                            // Looks up by agentLegCallId rather than by the ringing call, so the
                            // unpark and self-pointing leg id apply to the agent-leg conversation.
                            var otherCallBeingRemoved = mConversationMgr.GetConversation(agentLegCallId, false);
                            (otherCallBeingRemoved.VoiceConversationSession as FreeswitchAudioVideoCallSession).SetIsParked(false);
                            otherCallBeingRemoved.VoiceConversationSession.OtherPartyCallId = otherCallBeingRemoved.VoiceConversationSession.CallId;
                            RemoveTag(otherCall.MediaRecord, InProgressTransferring);
                            //dont trigger disconnected because it messes up agent states
                            otherCall.VoiceConversationSession.OtherPartyCallId = otherCall.VoiceConversationSession.CallId;
                            otherCall.VoiceConversationSession.Hangup(true, false, HangupCause.NormalClearing, false);
                            // Completion is published before the router removal on this branch and
                            // on the offering branch below.
                            PublishWorkItemCompletedForAgent(otherCall.VoiceConversationSession.CallId, mEntityCache.GetDevice<Agent>(callSession.AgentId), WorkItemCompletedReason.CustomerAbandoned);
                            await mConversationRouter.RemoveConversation(otherCall.VoiceConversationSession.CallId, callSession.AgentId, WorkItemCompletedReason.MadeAppear, NodeTypes.Media, "", "", "");
                        }
                        else if (otherCall.State == AcdConversationState.Offering)
                        {
                        
                            var agentId = callSession.AgentId;
                            // An offering call is removed only when the agent has more than one
                            // other conversation; for example, two others with one offering
                            // removes it, while a single offering call is left in place.
                            if ((otherCallDetails.Count() > 1))
                            {
                                Log(Level.Debug, callSession, "Removing queued conversation for AgentId [{0}] CallID [{1}] to Queue [{2}]", agentId, otherCall.VoiceConversationSession.CallId, otherCall.VoiceConversationSession.ToUri);
                                //Need to call remove conversation to remove notification from Agent
                                PublishWorkItemCompletedForAgent(otherCall.VoiceConversationSession.CallId, mEntityCache.GetDevice<Agent>(callSession.AgentId), WorkItemCompletedReason.CustomerAbandoned);
                                await mConversationRouter.RemoveConversation(otherCall.VoiceConversationSession.CallId, callSession.AgentId, WorkItemCompletedReason.MadeAppear, NodeTypes.Media, "", "", "");
                            }
                            else
                            {
                                Logger.Log(Level.Debug, "Skipping removing queue item for AgentId [{0}] CallID [{1}] to Queue [{2}] on remove hold as its the only current item", agentId, otherCall.VoiceConversationSession.CallId, otherCall.VoiceConversationSession.ToUri);
                            }

                        }
                        else if (otherCall.VoiceConversationSession.CustomHeaders.ContainsKey("MonitoredCallId"))
                        {
                            Logger.Log(Level.Debug, "Skipping Hold because the supervisor is in a request help. AgentId [{0}] CallID [{1}]", callSession.AgentId, otherCall.VoiceConversationSession.CallId);
                        }
                        else
                        {
                            // The hold is performed in the name of the acting agent's employee
                            // line URI; a hold failure is logged and the loop moves on to the next
                            // conversation.
                            var agent = mEntityCache.GetDevice<Agent>(actionPerformerId);
                            if (agent != null)
                            {
                                // Put the call on hold now
                                try
                                {
                                    await Hold(otherCall, otherCall.VoiceConversationSession.CallId, agent.GetEmployee().LineURI);
                                }
                                catch (Exception e)
                                {
                                    Logger.Log(this, Level.Error, "Hold failed for callID [{0}]", otherCall.VoiceConversationSession.OtherPartyCallId);
                                }
                            }
                            else
                            {
                                // Without a matching agent the conversation is not held, and the
                                // loop continues.
                                Log(Level.Error, callSession, "RemoveHold: Could not find [{0}] as an Agent", actionPerformerId);
                            }
                        }

                    }
                }

                // Conversation of the other leg; it supplies the fallback transferring state and
                // the supervised-transfer tag checked below.
                var otherCallls = mConversationMgr.GetConversation(callSession.VoiceConversationSession.OtherPartyCallId, false);

                // The held call's own transferring state wins; the other leg's is read only when
                // this one is Undefined.
                TransferringState transferringState = callSession.MediaRecord.GetVariableData<TransferringState>("TransferringState");
                if (otherCallls != null && transferringState == TransferringState.Undefined)
                {
                    transferringState = otherCallls.MediaRecord.GetVariableData<TransferringState>("TransferringState");
                }

                //if its a consult call it is always in the correct order
                //if it was put on hold and retrieved and then put back on hold it may already be in the correct order
                // only switch the call legs if its not a consult call and its in the incorrect order
                bool reverseConsulationOrder = false;
                // Decides reverseConsulationOrder: an inbound session always reverses; otherwise a
                // supervised transfer whose customer-leg tag names this call reverses; otherwise,
                // with no transferring state, a session whose agent leg is its own call reverses
                // unless the connected party is the agent's line.
                if (callSession.VoiceConversationSession is FreeswitchInboundAudioVideoCallSession)
                {
                    reverseConsulationOrder = true;
                }
                else if (otherCallls != null && otherCallls.VoiceConversationSession.Tags.ContainsKey(FSUtils.SupervisedTransferCustomerLeg))
                {
                    // The tag value is a call id, and the conversation it names is compared with
                    // this session's call id.
                    var agentCallls = mConversationMgr.GetConversation(otherCallls.VoiceConversationSession.Tags[FSUtils.SupervisedTransferCustomerLeg], false);

                    // Self-calling other legs are excluded, so only a tagged leg that is not
                    // self-calling and points back to this call flips the order.
                    if ((agentCallls != null) && (callSession.VoiceConversationSession.CallId == agentCallls.VoiceConversationSession.CallId) && (!otherCallls.VoiceConversationSession.IsSelfCalling))
                    {
                        //Invert if the call is from SCXML to the Agent and its a supervised and the call has already been modified
                        reverseConsulationOrder = true;
                        Logger.Log(this, Level.Debug, "Setting reverseConsulationOrder to true CallId [{0}] since the callingParty is the same as the call session", callSession.VoiceConversationSession.CallId);
                    }
                }
                else if (transferringState == TransferringState.Undefined)
                {
                    // Occurs in the SwapHold scenario with no agent leg connected
                    var acdAgent = mEntityCache.GetDevice<Agent>(actionPerformerId);
                    // Line URI of the acting agent, compared below with the address of the
                    // connected party.
                    var acdAgentLineURI = "";
                    if (acdAgent != null)
                    {
                        acdAgentLineURI = acdAgent.GetEmployee().LineURI;
                    }

                    Logger.Log(this, Level.Debug, "RemoveHold on CallId [{0}] Agent LineURI [{1}] CallSession ToURI[{2}]", callSession.VoiceConversationSession.CallId, acdAgentLineURI, callSession.VoiceConversationSession.ToUri);

                    // Example: CallId "X" with AgentLegCallId "X" sets reverse to true; if
                    // OtherPartiesConnectedTo["Y"], where "Y" is OtherPartyCallId, has Item2 equal
                    // to the agent's line URI, it goes back to false.
                    if (callSession.VoiceConversationSession.AgentLegCallId == callSession.VoiceConversationSession.CallId)
                    {
                        reverseConsulationOrder = true;

                        // Both the dictionary and the entry are null-checked, so a missing
                        // connection keeps the reversal.
                        if (callSession.VoiceConversationSession.OtherPartiesConnectedTo != null && callSession.VoiceConversationSession.OtherPartiesConnectedTo.ContainsKey(callSession.VoiceConversationSession.OtherPartyCallId))
                        {
                            var otherPartyConnectedTo = callSession.VoiceConversationSession.OtherPartiesConnectedTo[callSession.VoiceConversationSession.OtherPartyCallId];
                            if (otherPartyConnectedTo != null)
                            {
                                //if the customer leg is connected to the agent address in the wormhole we dont want to swtich the calls around
                                //this prevents an unanswered incoming call from putting both consult call legs on hold
                                var otherAgentAddress = otherPartyConnectedTo.Item2;
                                if (otherAgentAddress == acdAgentLineURI)
                                {
                                    reverseConsulationOrder = false;
                                    Logger.Log(this, Level.Debug, "Setting reverseConsulationOrder to false as CallId [{0}] is the calledParty conversation, callingDevice is [{1}] and agent [{2}] is the from ", callSession.VoiceConversationSession.CallId, callSession.VoiceConversationSession.OtherPartyCallId, otherAgentAddress);
                                }
                            }
                        }

                        //special code to handle temporary hold on transfer
                        if (reverseConsulationOrder)
                        {
                            Logger.Log(this, Level.Debug, "Setting reverseConsulationOrder to true CallId [{0}] Remove hold was performed on a single item with AgentLegCallId being the same as CallId", callSession.VoiceConversationSession.CallId);
                        }
                    }
                }

                // Bridges the legs using the chosen order; the third argument is true only when no
                // transferring state was found on either conversation.
                await ConsulationBridgeCorrectParty(callSession.VoiceConversationSession, true, transferringState == TransferringState.Undefined, reverseConsulationOrder);
                // Music on hold stops after the bridge call returns, not before.
                StopMusicOnHold(callSession.MediaRecord);
                // CRM_ACTIVEMV-18888. Checking the swap Hold action has been performed on consulation call.
                callSession.VoiceConversationSession.HasSwapHoldBeenPerformed = true;
                if (secondaryCallDetails != null)
                {
                    foreach (string listKey in secondaryCallDetails.VoiceConversationSession.Tags.Keys)
                    {
                        if (listKey == FSUtils.SupervisedTransferAgentLeg)
                        {
                            AddTag(callSession.MediaRecord, listKey, secondaryCallDetails.VoiceConversationSession.Tags[listKey], true);
                        }
                        else if (listKey == FSUtils.SupervisedTransferCustomerLeg)
                        {
                            AddTag(callSession.MediaRecord, listKey, secondaryCallDetails.VoiceConversationSession.Tags[listKey], true);
                        }
                    } // We are doing this to let DevicePlacedOnHold event HOLD data not get overriden with fromuri message
                    callSession.MediaRecord.UpdateAndForceSendRuntimeVariable(base.TransferringStateTag, base.TransferringStateTag, TransferringState.Held, false, true); // Sending TransferringState Held to model the Bridge Speech Call Flow.
                    foreach (string listKey in transferringParties.Keys)
                    {
                        if (callSession.VoiceConversationSession.Tags.ContainsKey(listKey))
                        {
                            callSession.VoiceConversationSession.Tags[listKey] = transferringParties[listKey];
                        }
                        else
                        {
                            callSession.VoiceConversationSession.Tags.TryAdd(listKey, transferringParties[listKey]);
                        }
                    }

                    (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).SetHangupAndParkAfterBridge(false);
                }

                // Fetched after bridging; the other leg's conversation is unparked and given the
                // mirror of this session's ids, e.g. this session's CallId "A" and
                // OtherPartyCallId "B" give the other leg CallId "B" and OtherPartyCallId "A".
                var otherCallLeg = mConversationMgr.GetConversation(callSession.VoiceConversationSession.OtherPartyCallId, false);
                if (otherCallLeg != null)
                {
                    (otherCallLeg.VoiceConversationSession as FreeswitchAudioVideoCallSession).SetIsParked(false);
                    (otherCallLeg.VoiceConversationSession as FreeswitchAudioVideoCallSession).CallId = callSession.VoiceConversationSession.OtherPartyCallId;
                    (otherCallLeg.VoiceConversationSession as FreeswitchAudioVideoCallSession).OtherPartyCallId = callSession.VoiceConversationSession.CallId;
                }
            }
            else
            {
                // Hold completely less one of the conversations and perform the retrieve from escape
                Agent otherCallDetails = null;
                // Callback path: at least one leg is missing, so the agent is dialled again and
                // the new leg is bridged to the held call.
                Log(Level.Debug, callSession, "RemoveHold. Attempting to determine the retrieving agent based on ActionPerformedByConversationOwner.");
                // The media server found from the <<MediaId>> variable supplies the site for the
                // SIP-address lookup and the server for a newly created session.
                var mediaId = callSession.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
                var meidaServer = mEntityCache.GetDevice<MediaServerBase>(mediaId);
                // The performer recorded on the session decides the retrieving agent, not the
                // actionPerformerId parameter; Guid.Empty means none was recorded.
                Guid actionPerformerID = (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).ActionPerformerId;
                if (actionPerformerID != Guid.Empty)
                {
                    otherCallDetails = mEntityCache.GetDevice<Agent>(actionPerformerID);
                }
                else
                {
                    // With no action performer recorded on the session, the conversation's agent
                    // is used as the retrieving agent.
                    otherCallDetails = mEntityCache.GetDevice<Agent>(callSession.AgentId);

                }

                // If no agent resolves, nothing else happens on this path and the method returns
                // normally.
                if (otherCallDetails != null)
                {
                    Log(Level.Debug, callSession, "RemoveHold. Conversation Belongs to [{0}] CallID [{1}]", otherCallDetails.Name, callSession.VoiceConversationSession.CallId);

                    // Without active session details for this call, the agent's first other
                    // conversation is used if it is parked, and callSession is switched to it, so
                    // every later step acts on that parked conversation.
                    var Details = GetSessionDetails(callSession.VoiceConversationSession.CallId);
                    if (Details == null)
                    {
                        Log(Level.Debug, callSession, "RemoveHold. Could not find active callID [{0}], looking for agents parked conversation", callSession.VoiceConversationSession.CallId);

                        var parkedCall = mConversationMgr.GetAgentsOtherConversations(agentLegCallId, callSession.VoiceConversationSession.CallId).FirstOrDefault();
                        if ((parkedCall != null) && (parkedCall.VoiceConversationSession.IsParked))
                        {
                            Log(Level.Debug, callSession, "RemoveHold. found parked  callID [{0}]", parkedCall.VoiceConversationSession.CallId);

                            Details = GetSessionDetails(parkedCall.VoiceConversationSession.CallId);
                            callSession = parkedCall;
                        }
                        else
                        {
                            Log(Level.Debug, callSession, "RemoveHold. Active Call does not exist CallId=[{0}]", callSession.VoiceConversationSession.CallId);
                            // The work item is completed as CallEnded, and with Details still null
                            // the callback below is skipped.
                            PublishWorkItemCompleted(callSession.VoiceConversationSession.CallId, otherCallDetails.ID, WorkItemCompletedReason.CallEnded);
                        }
                    }

                    if (Details != null)
                    {
                        // Starts with the conversation's agent; after a successful callback it is
                        // cleared and refilled with the agent whose SIP device is on the active
                        // session, so it can be published empty if no agent matches that address.
                        var activeAddresses = new List<Guid>
                        {
                            callSession.AgentId
                        };

                        IAcdConversation secondaryCallDetails = null;
                        try
                        {
                            //sync
                            mConversationMgr.SyncMediaRecordCallId(callSession.VoiceConversationSession, callSession.MediaRecord);

                            // The callback destination is built from the retrieving agent's line
                            // URI, not from the acting agent's.
                            string LineURI = mConfigProvider.GetLineUriByAgent(otherCallDetails.ID);
                            string destination = GetFreeSwitchDestinationAddress(callSession.MediaRecord, LineURI);
                            // Picks the id for the new leg: when the agent leg exists, the other
                            // party's id is reused; otherwise the agent leg id is. For example,
                            // agent leg present and other leg gone dials on OtherPartyCallId.
                            var destinationCallId = doesAgentLegCallExist ? callSession.VoiceConversationSession.OtherPartyCallId : agentLegCallId;
                            Log(Level.Debug, callSession, "RemoveHold: Calling back agent with callId [{0}]", destinationCallId);
                            // Caller id number and name come from this call's channel variables;
                            // the name is replaced by the agent's name when the number matches an
                            // agent's SIP address at the media record's site.
                            var fromNumber = (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetVariable("caller_id_number", callSession.VoiceConversationSession.CallId);
                            var agentCallerIdNumber = mConfigProvider.GetAgentBySipAddress(fromNumber, callSession.MediaRecord.GetVariableData<Guid>("<<SiteId>>"));
                            var fromName = (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetVariable("caller_id_name", callSession.VoiceConversationSession.CallId);
                            if (agentCallerIdNumber != null)
                            {
                                fromName = agentCallerIdNumber.Name;
                            }
                            // The removing-hold flag sent as true here is set back to false on
                            // both legs once the bridge completes.
                            var customHeaders = new List<string> { $"{FreeSwitchEventKeys.ElderixCustomVariableInitialCallId}={callSession.VoiceConversationSession.CallId}", $"{FreeSwitchEventKeys.ElderixCustomIsRemovingHold}=true" };
                            await callSession.VoiceConversationSession.EstablishOutbound(destinationCallId, destination, false, 60000, fromName, fromNumber, true, null, customHeaders);
                            activeAddresses.Clear();
                            // The first SIP device of the active session identifies the agent
                            // placed into activeAddresses.
                            var sipCaller = Details.DeviceIds.FirstOrDefault(dIDs => dIDs.DeviceType == DeviceType.SIP).Id;
                            var agentWithDeviceFomDevId= mConfigProvider.GetAgentBySipAddress(sipCaller, meidaServer.SiteRefId);
                            if (agentWithDeviceFomDevId != null)
                            {
                                activeAddresses.Add(agentWithDeviceFomDevId.ID);
                            }

                            // When no conversation exists for the new leg, one is built from the
                            // held call: from URI and name default to the held call's and are
                            // replaced by the acting agent's line URI and name when that agent
                            // exists.
                            secondaryCallDetails = mConversationMgr.GetConversation(callSession.VoiceConversationSession.OtherPartyCallId, false);
                            if (secondaryCallDetails == null)
                            {
                                // Calls coming directly from goto REMOTEHOLD archive state 
                                Log(Level.Debug, callSession, "RemoveHold: Creating Converstion for callID [{0}] ", callSession.VoiceConversationSession.OtherPartyCallId);

                                var actionPerformeragent = mEntityCache.GetDevice<Agent>(actionPerformerId);
                                var fromAslUri = callSession.VoiceConversationSession.FromUri;
                                var fromAslName = callSession.VoiceConversationSession.FromName;
                                if (actionPerformeragent != null)
                                {
                                    fromAslUri = mConfigProvider.GetLineUriByAgent(actionPerformeragent.ID);
                                    fromAslName = actionPerformeragent.Name;
                                }
                                var otherSession = CreateOutboundAudioVideoCallSession(callSession.VoiceConversationSession.OtherPartyCallId,
                                                                                       callSession.VoiceConversationSession.CallId,
                                                                                       callSession.VoiceConversationSession.FromHostIP,
                                                                                       fromAslName,
                                                                                       fromAslUri,
                                                                                       callSession.VoiceConversationSession.ToOriginatingUri,
                                                                                       Details != null ? Details.DeviceIds.FirstOrDefault(d => d.DeviceType == DeviceType.Telephone).Id : callSession.VoiceConversationSession.ToUri,
                                                                                       agentLegCallId,
                                                                                       (SIPMediaServer)meidaServer);
                                // The new conversation shares this call's voice actions and media
                                // record, and is owned by actionPerformerId.
                                var newConversation = mConversationMgr.CreateConversation(otherSession, callSession.VoiceActions, callSession.MediaRecord, false);
                                SetMusicOnHold(otherSession, callSession.MediaRecord);
                                newConversation.AgentId = actionPerformerId;
                                // The call-state subscription is registered with the session so it
                                // is disposed along with it.
                                IDisposable ssOut = newConversation.VoiceConversationSession.ObserveCallState().Subscribe(CallStateChanged);
                                newConversation.VoiceConversationSession.RegisterDisposable(ssOut);
                            }
                        }
                        catch (Exception ee)
                        {
                            // Every failure is rethrown after logging, so the bridge step never
                            // runs; the inner exception decides the extra handling.
                            Logger.Log(this, ee);
                            // A caller who abandoned during the callback gets the held call hung
                            // up; any other failure publishes AgentHoldWorkItem for the call and
                            // agent first.
                            if (ee.InnerException is MediaProviderCallAbandonedException)
                            {
                                string releasingDevice = (ee.InnerException as MediaProviderCallAbandonedException).ReleasingDevice;
                                Log(Level.Warn, callSession, "Customer hung up before the call was retrieved from hold. releasingDevice: [{0}]", releasingDevice);
                                callSession.VoiceConversationSession.Hangup(false, true, HangupCause.None, false);
                                throw;
                            }
                            else
                            {
                                Log(Level.Warn, callSession, "RemoveHold: Publshing AgentHoldWorkItem for CallId[{0}]", callSession.VoiceConversationSession.CallId);
                                mServiceBus.Publish(new AgentHoldWorkItem(callSession.VoiceConversationSession.CallId, callSession.AgentId, DateTimeOffset.Now));
                            }
                            throw;
                        }

                        // Bridge step, reached only when the callback succeeded.
                        Log(Level.Debug, callSession, "RemoveHold: Bridging [{0}] and [{1}]", callSession.VoiceConversationSession.OtherPartyCallId, callSession.VoiceConversationSession.CallId);
                        // Before bridging, the calling-device override variable is set on both
                        // legs to an empty quoted value; after bridging, the removing-hold flag is
                        // set to false on both legs.
                        try
                        {
                            (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), callSession.VoiceConversationSession.CallId);
                            (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, string.Empty), callSession.VoiceConversationSession.OtherPartyCallId);
                            await callSession.VoiceConversationSession.Bridge(callSession.VoiceConversationSession.OtherPartyCallId, false, false);
                            (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomIsRemovingHold, "false"), callSession.VoiceConversationSession.CallId);
                            (callSession.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.SetVariable(string.Format("{0} '{1}'", FreeSwitchEventKeys.ElderixCustomIsRemovingHold, "false"), callSession.VoiceConversationSession.OtherPartyCallId);
                            Log(Level.Debug, callSession, "RemoveHold: Bridging [{0}] and [{1}] Completed", callSession.VoiceConversationSession.OtherPartyCallId, callSession.VoiceConversationSession.CallId);
                            // Only a conversation already registered for the other leg, found
                            // earlier, is repointed at this call; secondaryCallDetails stays null
                            // when one was just created.
                            if (secondaryCallDetails != null)
                            {
                                if (secondaryCallDetails.VoiceConversationSession != null)
                                {
                                    if (secondaryCallDetails.VoiceConversationSession.OtherPartyCallId != callSession.VoiceConversationSession.CallId)
                                    {
                                        secondaryCallDetails.VoiceConversationSession.OtherPartyCallId = callSession.VoiceConversationSession.CallId;
                                    }
                                }
                            }

                            // Announces the retrieval with this call id and the agent addresses
                            // gathered above, stamped with local time.
                            mServiceBus.Publish(new AgentRetrievingHeldParty(callSession.VoiceConversationSession.CallId, activeAddresses, callSession.VoiceConversationSession.CallId, DateTime.Now));
                        }
                        catch (Exception ex)
                        {
                            // Bridge failures are logged and rethrown with no hangup or extra
                            // publish.
                            Logger.Log(this, ex);
                            throw;
                        }
                    }
                }
            }
        }
    }
}

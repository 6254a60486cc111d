/*
 * Transfers an existing FreeSwitch voice conversation to a new destination, with small helpers for
 * channel variables, host checks, outbound session creation and media server loading.
 * TransferExistingCall finds the transferring employee and agent and puts the call on hold. It
 * then points each leg's OtherPartyCallId back at itself. If the other leg has a conversation, one
 * of two paths runs. For an endpoint, dial plan or queue destination, the agent leg is flagged and
 * hung up, and the call is originated to the target. Otherwise a proxy outbound session and media
 * record are built and an offer request is sent; if it succeeds, WorkItemTransferComplete is
 * published.
 */
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using MassTransit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using MediaEntities = jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider,
        IFreeSwitchActions,
        MassTransit.Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        /// <summary>
        /// fromDevice may be either an Employee or an Agent device id. toDevice is only passed on
        /// to the offer request. Exceptions thrown inside the agent-conversation block are logged
        /// and not rethrown, but the casts and lookups before it can throw to the caller.
        /// </summary>
        public async Task TransferExistingCall(IMediaRecord mediaRecord, string destination, Guid fromDevice, Guid toDevice)
        {
            var transferedConversation = CheckAndGetCallSession(mediaRecord);
            // Kept so it can be passed to OriginateCallToEndpointOrQueue as the original agent
            // leg.
            var originalAgentCallLeg = transferedConversation.VoiceConversationSession.CallId;
            var otherPartyCallId = transferedConversation.VoiceConversationSession.OtherPartyCallId;

            Logger.Log(Level.DEBUG, "Transferred Conversation - CallID:[{0}] - OtherPartyCallID:[{1}]", transferedConversation.VoiceConversationSession.CallId, otherPartyCallId);

            // If fromDevice is an employee, the agent is the employee's first agent on a
            // FreeSwitch media server, and may be null. If fromDevice is an agent, the employee
            // comes from its EmployeeRefId. If neither resolves, employee stays null.
            var employee = mEntityCache.GetDevice<Employee>(fromDevice);
            MediaEntities.Agent fromAgent;
            if (employee is null)
            {
                fromAgent = mEntityCache.GetDevice<MediaEntities.Agent>(fromDevice);
                if (fromAgent is not null)
                {
                    employee = mEntityCache.GetDevice<Employee>(fromAgent.EmployeeRefId);
                }
            }
            else
            {
                var agents = mEntityCache.GetAgentsFor(employee);
                fromAgent = agents.FirstOrDefault(a => a.MediaServerType == NodeTypes.FreeSwitch);
            }
            if (employee is null)
            {
                Logger.Log(this, Level.INFO, "Could not find Employee [{0}]", fromDevice);
                return;
            }
            // Hard cast outside the try block, so a session that is not a
            // FreeswitchAudioVideoCallSession throws InvalidCastException to the caller.
            var fsCallSession = (FreeswitchAudioVideoCallSession)transferedConversation.VoiceConversationSession;
            var actionPerformedByConversationOwner = fsCallSession.ActionPerformedByConversationOwner;

            // Example: a conversation in TransferPending on an inbound session gives true. The
            // value only matters together with the owner flag when choosing originatedCall.
            var isOutbound = transferedConversation.State == AcdConversationState.TransferPending || transferedConversation.VoiceConversationSession is FreeswitchOutboundAudioVideoCallSession;

            Log(Level.DEBUG, transferedConversation.VoiceConversationSession, "TransferExistingCall - Transferring to [{0}] From Device [{1}] - IsActionPerformedByOwner:[{2}] - IsOutbound:[{3}]",
                destination,
                employee.Name,
                actionPerformedByConversationOwner,
                isOutbound);

            // The other party's leg, whose conversation is released or used as the offer's agent
            // conversation below.
            var releasingLeg = otherPartyCallId;

            var fsConnection = (transferedConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection;
            // GetDeviceNumber is applied to destination here and in the headers, while the later
            // override exports in the endpoint path use the raw destination.
            fsConnection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={FSHelper.GetDeviceNumber(destination)}", transferedConversation.VoiceConversationSession.CallId);

            // The hold is placed before the leg pointers are rewired and before any new leg is
            // originated.
            await transferedConversation.VoiceActions.HoldCall(transferedConversation.MediaRecord, HoldTypes.OriginationHold, 60000);

            var agentConversation = mConversationMgr.GetConversation(releasingLeg);
            var callLegId = transferedConversation.VoiceConversationSession.CallId;
            var ocsLeg = transferedConversation.VoiceConversationSession.OtherPartyCallId;
            var ocsConversation = mConversationMgr.GetConversation(ocsLeg);
            if (ocsConversation is not null)
            {
                ocsConversation.VoiceConversationSession.OtherPartyCallId = ocsLeg; //Setting this to itself since we released this agent leg
            }
            transferedConversation.VoiceConversationSession.OtherPartyCallId = callLegId; //Setting this to itself since we released this agent leg
            // Only when the call is outbound and the owner performed the action is the other
            // party's session used in place of the transferred conversation in the offer request.
            var originatedCall = isOutbound && actionPerformedByConversationOwner ? GetCallSession(otherPartyCallId) : null;

            // Read from the "<<MediaId>>" variable. It is used for queue lookups and for fetching
            // the media server device, whereas the completion lookup further down reads
            // "<<SiteId>>".
            var siteId = transferedConversation.MediaRecord.GetVariableData<Guid>("<<MediaId>>");
            // With no conversation for the released leg, the method ends after the hold and the
            // rewiring.
            if (agentConversation is not null)
            {
                Log(Level.DEBUG, transferedConversation.VoiceConversationSession, "TransferExistingCall - AgentConversation [{0}] found", agentConversation.VoiceConversationSession.CallId);

                // Picks whichever URI is not the employee's line. Example: FromUri equals the
                // employee's LineURI and ToUri is the caller, so ToUri is chosen.
                var callingDevice = transferedConversation.VoiceConversationSession.FromUri == employee.LineURI ? transferedConversation.VoiceConversationSession.ToUri : transferedConversation.VoiceConversationSession.FromUri;
                Logger.Log(this, Level.DEBUG, "Transfer CallingDevice [{0}] ToUri[{1}] FromUri [{2}]", callingDevice, transferedConversation.VoiceConversationSession.ToUri, transferedConversation.VoiceConversationSession.FromUri);

                // The channel's caller_id_number. A reply of "-ERR" is treated as a failed lookup
                // throughout.
                var originateToAddress = ((FreeswitchAudioVideoCallSession)transferedConversation.VoiceConversationSession).Connection.GetVariable("caller_id_number", transferedConversation.VoiceConversationSession.CallId);

                // Both URIs equal the employee's line, so the channel's caller id is used instead,
                // or empty on "-ERR".
                if (callingDevice == employee.LineURI) //if this is true then not an agent leg
                {
                    callingDevice = originateToAddress != "-ERR" ? originateToAddress : string.Empty;
                }
                 
                // A calling device that is some queue's dialable at this site is replaced by the
                // caller_id_number, or by empty if the lookup returns "-ERR".
                if (mConfigProvider.GetQueueBasedOnDialable(callingDevice, siteId) is not null)
                    {
                        //caller is also a queue, it could be the ocs conversation that is calling back (ocs only has one callerfrom)
                        originateToAddress = ((FreeswitchAudioVideoCallSession)transferedConversation.VoiceConversationSession).Connection.GetVariable("caller_id_number", transferedConversation.VoiceConversationSession.CallId);
                        if (originateToAddress != "-ERR")
                        {
                            callingDevice = originateToAddress;
                        }
                        else
                        {
                            callingDevice = string.Empty;
                        }
                    }

                // Whitespace-only values become empty, so the headers below carry the key followed
                // by "=" and nothing else.
                if (string.IsNullOrWhiteSpace(callingDevice))
                {
                    callingDevice = string.Empty;
                }

                //We don't add normal variables as they don't seem to work within the transfer scenario
                var headers = new List<string>
                {
                    $"{FreeSwitchEventKeys.ElderixCustomVariableInitialCallId}={transferedConversation.VoiceConversationSession.CallId}",
                    $"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={FSHelper.GetDeviceNumber(destination)}",
                    $"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice}={callingDevice}",
                    $"{FreeSwitchEventKeys.ElderixCustomVariableTransferringDeviceNumber}={callingDevice}",
                };


                // The other leg's session. In the endpoint path it is marked for hangup and hung
                // up.
                var fsAudioVideoCallSession = agentConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession;

                try
                {
                    DeviceTypes deviceType;
                    // Called for its out parameter. The resulting device type feeds the IsDialPlan
                    // check below.
                    GetFreeSwitchDestinationAddress(transferedConversation.MediaRecord, destination, out deviceType, true);

                    // The endpoint path runs when any SIP media server reports the destination as
                    // a valid endpoint, or when the device type is DialPlan or LPONOCSQ.
                    if (mConfigProvider.SIPMediaServers.Query(mediaServers => mediaServers.OfType<SIPMediaServer>().Where(m =>IsValidEndpoint(m, destination)).ToList()).Any() ||
                        IsDialPlan(deviceType))
                    {
                        Log(Level.DEBUG, transferedConversation.VoiceConversationSession, "TransferExistingCall - Destination is endpoint or queue");

                        //Now if agent to cleanup the other leg
                        fsAudioVideoCallSession.Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableHangup}=true", fsAudioVideoCallSession.CallId);
                        // The hangup flag is set both as a channel variable and in the session's
                        // headers. The key check keeps it from being added twice.
                        if (!fsAudioVideoCallSession.CustomHeaders.ContainsKey(FreeSwitchEventKeys.ElderixCustomVariableHangup))
                        {
                            fsAudioVideoCallSession.CustomHeaders.Add(FreeSwitchEventKeys.ElderixCustomVariableHangup, true.ToString());
                        }
                        ((IFreeSwitchActions)transferedConversation.VoiceActions).GetRingtonePath(transferedConversation.MediaRecord);

                        var agentOutboundAudioVideoCallSession = transferedConversation.VoiceConversationSession as FreeswitchAudioVideoCallSession;

                        Log(Level.DEBUG, transferedConversation.VoiceConversationSession, "TransferExistingCall - Clearing the FromURI from AgentConversation [{0}], this is done so we do not clear the inbox for that agent", agentConversation.VoiceConversationSession.FromUri);
                        // Done before the Hangup call so that its handling sees empty URIs on the
                        // released agent leg.
                        agentConversation.VoiceConversationSession.FromUri = string.Empty; //We don't want to remove the inbox or popup and we remove the existing call
                        agentConversation.VoiceConversationSession.ToUri = string.Empty; //We don't want to remove the inbox or popup and we remove the existing call
                        agentConversation.VoiceConversationSession.OtherPartyCallId = agentConversation.VoiceConversationSession.CallId; //Setting this to itself since we released this agent leg
                        ((FreeswitchAudioVideoCallSession)agentConversation.VoiceConversationSession).SetIsParked(false);

                        // When a transferring agent was resolved, the released conversation is
                        // attributed to that agent.
                        if (fromAgent is not null)
                        {
                            agentConversation.AgentId = fromAgent.ID;
                        }

                        ((FreeswitchAudioVideoCallSession)agentConversation.VoiceConversationSession).Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableState}=Active", agentOutboundAudioVideoCallSession.CallId);

                        if (agentOutboundAudioVideoCallSession is FreeswitchOutboundAudioVideoCallSession && agentOutboundAudioVideoCallSession.ActionPerformedByConversationOwner)
                        {
                            agentConversation.VoiceConversationSession.Hangup(true, true, HangupCause.BusyEvent);
                        }
                        else
                        {
                            agentConversation.VoiceConversationSession.Hangup(true, true, HangupCause.BusyEvent);
                        }
                        // For an outbound session not started by the owner, OtherPartyCallId first
                        // becomes its own CallId, so the export targets CallId. For an
                        // owner-started outbound session, the stored other-party id is used,
                        // falling back to CallId if empty. Non-outbound sessions target CallId,
                        // falling back to OtherPartyCallId.
                        if (agentOutboundAudioVideoCallSession is FreeswitchOutboundAudioVideoCallSession)
                        {
                            if (!agentOutboundAudioVideoCallSession.ActionPerformedByConversationOwner)
                            {
                                agentOutboundAudioVideoCallSession.OtherPartyCallId = agentOutboundAudioVideoCallSession.CallId;
                            }
                            agentOutboundAudioVideoCallSession.Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={destination}", (string.IsNullOrEmpty(agentOutboundAudioVideoCallSession.OtherPartyCallId) ? agentOutboundAudioVideoCallSession.CallId : agentOutboundAudioVideoCallSession.OtherPartyCallId));
                        }
                        else
                        {
                            agentOutboundAudioVideoCallSession.Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableOverrideCalledDevice}={destination}", (string.IsNullOrEmpty(agentOutboundAudioVideoCallSession.CallId) ? agentOutboundAudioVideoCallSession.OtherPartyCallId : agentOutboundAudioVideoCallSession.CallId));
                        }

                        // Order matters: FromUri takes the old ToUri before ToUri is replaced with
                        // destination. The originate call below then receives destination as the
                        // target URI.
                        agentOutboundAudioVideoCallSession.FromUri = agentOutboundAudioVideoCallSession.ToUri;
                        agentOutboundAudioVideoCallSession.AgentLegCallId = agentOutboundAudioVideoCallSession.CallId;
                        Log(Level.DEBUG, transferedConversation.VoiceConversationSession, "TransferExistingCall - Agent DN Transferring [{0}]", callingDevice);
                        agentOutboundAudioVideoCallSession.ToUri = destination;

                        // Keeps "<<CallID>>" on the transferred record aligned with the session
                        // that is now being originated from.
                        transferedConversation.MediaRecord.UpdateVariableData("<<CallID>>", transferedConversation.VoiceConversationSession.CallId, false);

                        // A fresh GUID is used as the new call id, with Consult as the offer
                        // reason and callingDevice as the presented caller.
                        OriginateCallToEndpointOrQueue(agentOutboundAudioVideoCallSession,
                            Guid.NewGuid().ToString(),
                            destination,
                            agentOutboundAudioVideoCallSession.ToUri,
                            transferedConversation.MediaRecord,
                            fromAgent,
                            originalAgentCallLeg,
                            WorkItemOfferRequestReason.Consult,
                            false,
                            callingDevice);
                        // Only for an outbound, non-owner session carrying an OriginatingNumber
                        // tag. The initial-direction variable is cleared by exporting it with an
                        // empty value, and the caller-from header is set to that number.
                        if (agentOutboundAudioVideoCallSession.Tags.ContainsKey("OriginatingNumber") && agentOutboundAudioVideoCallSession is FreeswitchOutboundAudioVideoCallSession && !agentOutboundAudioVideoCallSession.ActionPerformedByConversationOwner)
                        {
                            //Outbound endpoint to endpoint call where you need to align the originating number with the caller id number
                            //First since we converted this from an inbound call initially, we need to remove our is inbound variable
                            agentOutboundAudioVideoCallSession.Connection.ExportChannelVariable(($"{FreeSwitchEventKeys.ElderixCustomVariableIsInitialDirectionOutbound}="), agentOutboundAudioVideoCallSession.CallId);

                            //Allow caller id to pass through
                            ((FreeswitchOutboundAudioVideoCallSession)agentOutboundAudioVideoCallSession).UpdateCallerFromHeader(agentOutboundAudioVideoCallSession.Tags["OriginatingNumber"], String.Empty);
                        }
                        // Ends the endpoint path, so the outbound-dial code below runs only for
                        // destinations that are neither endpoints nor dial plans.
                        return;
                    }

                    //Otherwise we are going to outbound dial
                    var callId = Guid.NewGuid().ToString();
                    // The device is looked up by the siteId read from "<<MediaId>>" and cast to
                    // SIPMediaServer for the proxy session.
                    var device = mEntityCache.GetDevice<MediaServerBase>(siteId);
                    // The proxy session presents the employee's name and line. Its
                    // OtherPartyCallId is the transferred call, and it is placed on the
                    // transferred session's FreeSwitch host.
                    var proxySession = CreateOutboundAudioVideoCallSession(callId, transferedConversation.VoiceConversationSession.CallId, transferedConversation.VoiceConversationSession.FromHostIP, employee.Name, employee.LineURI, employee.LineURI, employee.LineURI, callId, (SIPMediaServer)device);
                    var outboundMediaRecord = GetOrCreateMediaRecord(device, transferedConversation.VoiceConversationSession, false);

                    // Without a media record, the method returns without sending an offer.
                    if (outboundMediaRecord is null)
                    {
                        return;
                    }

                    // Replaces the redirect token set by CreateOutboundAudioVideoCallSession. It
                    // prefers the token on the caller's mediaRecord and falls back to the released
                    // leg's token.
                    proxySession.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>") ?? agentConversation.VoiceConversationSession.LoggingToken;

                    var callerName = outboundMediaRecord.GetVariableData<string>("<<CallerName>>");
                    var callerId = callingDevice;
                    // If the calling device is an agent's SIP address at the record's site, the
                    // agent's name replaces the caller name stored on the record.
                    var agent = mConfigProvider.GetAgentBySipAddress(callingDevice, GetSite(outboundMediaRecord));
                    if (agent is not null)
                    {
                        callerName = agent.Name;
                    }

                    // These variables must be set before the offer request so the new record
                    // carries the new call's identity, token and media server address.
                    outboundMediaRecord.UpdateVariableData("<<CallID>>", callId, false);
                    outboundMediaRecord.UpdateVariableData("<<GlobalCallId>>", callId, false);
                    outboundMediaRecord.UpdateVariableData("<<TokenId>>", proxySession.LoggingToken, false);
                    outboundMediaRecord.UpdateVariableData("<<MediaIPAddress>>", device.IPAddress, false);
                    outboundMediaRecord.UpdateVariableData("<<SiteId>>", device.SiteRefId, false);

                    Log(Level.DEBUG, transferedConversation.VoiceConversationSession, "TransferExistingCall - Destination is agent/external");

                    var transferResult = false;
                    try
                    {
                        // If this throws, transferResult stays false. The finally block still
                        // forces the screen pop, and the exception is then logged by the outer
                        // catch.
                        transferResult = await OfferRequestToTransferExistingCall(
                            mediaRecord,
                            outboundMediaRecord,
                            callId,
                            agentConversation.AgentId,
                            destination,
                            originatedCall ?? transferedConversation, //if this is an external device and it was the owner that initiated the call we need to use the original call so queues are aligned
                            transferedConversation,
                            agentConversation,
                            actionPerformedByConversationOwner,
                            headers,
                            callerName,
                            callerId,
                            toDevice,
                            siteId,
                            proxySession,
                            fromDevice);
                    }
                    finally
                    {
                        // Screen pop data is sent whether the offer succeeded, failed or threw.
                        outboundMediaRecord.SendScreenpopData = true;
                        outboundMediaRecord.ForceSendScreenPopData();
                        // Looks up an agent by the destination's device number at the "<<SiteId>>"
                        // site. Its ID, or Guid.Empty if none is found, becomes the published
                        // transfer target.
                        var site = mConfigProvider.GetAgentBySipAddress(FSHelper.GetDeviceNumber(destination),
                            transferedConversation.MediaRecord.GetVariableData<Guid>("<<SiteId>>"));
                        if (transferResult)
                        {
                            // Published only after a successful offer, with local time and the
                            // TransferRinging state.
                            mServiceBus.Publish(new WorkItemTransferComplete(

                                callId,
                               fromDevice,
                               site?.ID ?? Guid.Empty,
                               DateTime.Now,
                               TransferringState.TransferRinging));
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }

        }

        /// <summary>
        /// True for exactly two device types, DialPlan and LPONOCSQ. Any other type sends the
        /// transfer down the outbound-dial path.
        /// </summary>
        public bool IsDialPlan(DeviceTypes deviceType) => deviceType == DeviceTypes.DialPlan || deviceType == DeviceTypes.LPONOCSQ;

        public override string ToString() => nameof(FreeSwitchMediaProvider);

        /// <summary>
        /// The variable receives bool.ToString output, i.e. "True" or "False". The cast throws if
        /// the session is not a FreeSwitch session.
        /// </summary>
        private static void SetIsACD(IAudioVideoCallSession call, bool isACD)
        {
            var fsSession = (FreeswitchAudioVideoCallSession)call;
            fsSession.Connection.ExportChannelVariable($"{FreeSwitchEventKeys.ElderixCustomVariableIsAcd}={isACD}", fsSession.CallId);
        }

        /// <summary>
        /// Exports both domain and domain_name as the quoted site GUID. When
        /// "&lt;&lt;SiteId&gt;&gt;" is Guid.Empty, nothing is exported.
        /// </summary>
        private static void SetSite(IAudioVideoCallSession call, IMediaRecord mediaRecord)
        {
            var siteId = mediaRecord.GetVariableData<Guid>("<<SiteId>>");
            if (siteId != Guid.Empty)
            {
                var fsSession = (FreeswitchAudioVideoCallSession)call;
                fsSession.Connection.ExportChannelVariable($"domain=\"{siteId}\"", fsSession.CallId);
                fsSession.Connection.ExportChannelVariable($"domain_name=\"{siteId}\"", fsSession.CallId);
            }
        }

        /// <summary>
        /// Restarts the provider after a configuration restore. Stop must come first so the old
        /// configuration is released. Wait blocks the event thread until Start completes and
        /// surfaces any failure as an AggregateException.
        /// </summary>
        private void RestoreComplete(object sender, RestoreCompleteEventArgs e)
        {
            Logger.Log(this, Level.DEBUG, "RestoreComplete event received");
            Stop();//Cleanup our old config
            Start().Wait();
        }

        private static bool IsLocalIpAddress(string host, IPAddress[] localIps)
        {
            var ret = false;
            try
            {
                if (host.ToLower().Equals("localhost") || host.Equals("127.0.0.1") || host.Equals("::1"))
                {
                    return true;
                }

                ret = localIps.Any(i => i.ToString().Equals(host));
            }
            catch { }
            return ret;

        }

        /// <summary>
        /// Builds an outbound session on the platform connection for fsHostToUse. Direct media is
        /// requested only when the server enables it and the destination is not external; for
        /// example, IsDirectMediaEnabled false gives false whatever toUri is. Defaults: not parked,
        /// not owner-performed.
        /// </summary>
        private IAudioVideoCallSession CreateOutboundAudioVideoCallSession(string callId, string originalCallId, string fsHostToUse, string name, string lineUri, string toOriginatingUrl, string toUri, string agentLegCallId, SIPMediaServer mediaServer, bool isOnHold = false, bool actionPerformedByOwner = false)
        {
            var fsPlatformConnection = mFreeSwitchPlatform.FetchPlaformConnectionByIP(fsHostToUse);

            var proxySession = mFreeSwitchPlatform.CreateOutboundAudioVideoCallSession(fsPlatformConnection, mediaServer.IsDirectMediaEnabled ? !IsDestinationExternal(mediaServer.ID, toUri) : false);
            proxySession.CallId = callId;
            proxySession.OtherPartyCallId = originalCallId;
            proxySession.FromName = name;
            proxySession.FromUri = lineUri;
            proxySession.ToOriginatingUri = toOriginatingUrl;
            proxySession.ToUri = toUri;
            proxySession.FromHostIP = fsHostToUse;
            proxySession.AgentLegCallId = agentLegCallId;
            // Outbound proxy sessions start in the Inbound device state.
            proxySession.CallState = DeviceState.Inbound;
            ((FreeswitchAudioVideoCallSession)proxySession).SetIsParked(isOnHold);
            ((FreeswitchAudioVideoCallSession)proxySession).ActionPerformedByConversationOwner= actionPerformedByOwner;
            // Taken last, after every other field is set, because GetRedirectToken receives the
            // fully populated session.
            proxySession.LoggingToken = GetRedirectToken(proxySession);
            return proxySession;
        }


        /// <summary>
        /// Loads a SIP media server only when it has members or this machine is configured as a
        /// server. The setup runs only if the first alarm check returns false.
        /// </summary>
        private void LoadMediaServer(SIPMediaServer sipMediaServer)
        {
            if (sipMediaServer == null)
                return;

            var members = mEntityCache.GetSipMediaServerMembers(sipMediaServer);

            // Because of the ||, this reduces to: the server has members, or IsServer is set.
            if (members.Any() || (!members.Any() && jaltaRen.BAL.Settings.Common.IsServer))
            {
                if (!CheckAndSetMediaServerOfflineAlarm(PlatformType.SIP, sipMediaServer, true, false))
                {
                    ReportDataToEnterprise(false);
                    Logger.Log(this, Level.DEBUG, "Successfully started FreeSwitch Platform.  Listening for inbound Call Received Events");

                    // The endpoint filter only requires some media server reference, while queues
                    // below are limited to this server's ID.
                    var endpoints = mConfigProvider.EntityCache.GetDevices<Endpoint>(e => e.MediaServerRefId != Guid.Empty);//The om is always in the list so no external aor needed
                    foreach (var e in endpoints)
                    {
                        // Endpoints are registered with true and queue dialables with false as the
                        // last argument. The associated IP list is fetched again for each entry.
                        AddEndPoint(sipMediaServer, GetAllAssociatedMediaServerIPAddresses(sipMediaServer), e.LineUri, true);
                    }

                    var queues = mConfigProvider.EntityCache.GetDevicesByMediaServerId<QueueBase>(sipMediaServer.ID);
                    foreach (var q in queues)
                    {
                        AddEndPoint(sipMediaServer, GetAllAssociatedMediaServerIPAddresses(sipMediaServer), q.Dialable, false);
                    }

                    // The outbound dialer starts only after every endpoint and queue is
                    // registered. The alarm check then runs again with the opposite flag pair.
                    StartFSOutboundDialer(sipMediaServer);
                    CheckAndSetMediaServerOfflineAlarm(PlatformType.SIP, sipMediaServer, false, true);
                }

            }
            else
            {
                // Reached when the server has no members and IsServer is false.
                Logger.Log(this, Level.WARN, "No Platform to start since no SIP media server have a remote server pointing to this machine");
            }
        }


    }

}

/*
 * Manages the consultation and transfer legs of agent calls on a FreeSWITCH media platform.
 * Conversations held by mConversationMgr, and the tags on their media records, are the shared
 * state. Creating a consult leg, whether directly or after a work-item offer is acknowledged over
 * the service bus, writes the supervised-transfer agent-leg and customer-leg tags. Bridging and
 * transfer completion later read those tags to pick the bridge target, decide whether to hang up
 * after bridging, and stamp completion data. Helper logic resolves a dialed number to a device,
 * finds an agent's own call leg, sets originating caller identity and builds the ringtone string
 * played to a held party.
 */
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Elderix.PlatformGateway.Freeswitch.FSUtils;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, IVoiceActions, IInteractiveActions, IRoutingActions
        , MassTransit.Consumes<OriginateConversation>.Context
        , MassTransit.Consumes<AddDeviceToConference>.Context
        , MassTransit.Consumes<WorkItemNativePhoneMessage>.Context
        , MassTransit.Consumes<Dtmf>.All
    {
        /// <summary>
        /// Acts only when the destination is listed in DraleLioSipSettings.SpecialDeviceDNs;
        /// otherwise it logs and returns null. It returns an existing conversation if one is
        /// already registered for the new outbound session. It builds one only when none exists and
        /// customerConv is non-null. If no conversation exists and customerConv is null, the result
        /// is null.
        /// </summary>
        private IAcdConversation CreateConsultingConversation(IAudioVideoCallSession call,
            IAcdConversation customerConv, Employee employee, Agent agent, string fromName, string fromLineURI, string destination, DeviceTypes deviceType)
        {
            IAcdConversation consultingConv = null;

            // Every step below is skipped for destinations outside this set, so no consult leg or
            // PotentialConsultingAgentCallId tags are produced for them.
            if (DraleLioSipSettings.SpecialDeviceDNs.Contains(destination))
            {
                // The media server of the supplied agent is used both for the new outbound session
                // and for the consult leg's media record fields.
                var agentMediaServer = agent.GetMediaServer() as SIPMediaServer;

                // Make sure we don't use the same CallId for consulting agent
                var consultingAgentCallId = Guid.NewGuid().ToString();
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "Agent [{0}] is performing a consulation with [{1}] and the callId that will be received at the consulting agent wil be [{2}]",
                    fromLineURI, destination, consultingAgentCallId);
                // The new session carries the fresh GUID as its CallId and the original call's
                // CallId as its initial id. It sends from and to the employee's LineURI and is
                // tied to the customer conversation id, so the consult leg can be traced back to
                // both calls.
                var consultingConversationCall = CreateOutboundAudioVideoCallSession(consultingAgentCallId, // new CallId
                    call.CallId, // InitialCallId
                    call.FromHostIP, // this call sent to the consulting agent will always originate from FS
                    employee.Name, // consulting agents name
                    employee.LineURI, // consulting agents lineUri
                    employee.LineURI, // this must be the consulting agent's line.. to which the agent device will be listening
                    employee.LineURI,
                    customerConv?.ConversationId, //conversation id of customer agent conversation
                    agentMediaServer,
                    false, true);

                // Checking the manager first means that a repeated request for the same session
                // reuses the registered conversation and does not add a second one.
                consultingConv = mConversationMgr.GetConversation(consultingConversationCall);
                if (consultingConv == null && customerConv != null)
                {
                    // The record is obtained through the original call, then overwritten so it
                    // describes the consult leg. CallID and GlobalCallId become the fresh GUID,
                    // QueueReporting is cleared, and TokenId keeps the original call's logging
                    // token so log lines from both legs share it.
                    var consultingAgentMediaRec = GetOrCreateMediaRecord(agentMediaServer, call, false);
                    consultingAgentMediaRec.UpdateVariableData("<<QueueReporting>>", string.Empty, false);
                    consultingAgentMediaRec.UpdateVariableData("<<CallID>>", consultingAgentCallId, false);
                    consultingAgentMediaRec.UpdateVariableData("<<GlobalCallId>>", consultingAgentCallId, false);
                    consultingAgentMediaRec.UpdateVariableData("<<TokenId>>", call.LoggingToken, false);
                    consultingAgentMediaRec.UpdateVariableData("<<MediaIPAddress>>", agentMediaServer.IPAddress, false);
                    consultingAgentMediaRec.UpdateVariableData("<<SiteId>>", agentMediaServer.SiteRefId, false);
                    consultingAgentMediaRec.UpdateVariableData("<<MediaIPAddress>>", agentMediaServer.IPAddress, false);
                    consultingAgentMediaRec.UpdateVariableData("<<SiteId>>", agentMediaServer.SiteRefId, false);
                    consultingAgentMediaRec.UpdateVariableData("<<AgentId>>", agent.ID, false);
                    consultingAgentMediaRec.UpdateVariableData("<<EmployeeId>>", employee.ID, false);
                    // AgentDN is looked up from the agent ID through the config provider, not
                    // taken from the employee's LineURI used for the session.
                    consultingAgentMediaRec.UpdateVariableData("<<AgentDN>>", mConfigProvider.GetLineUriByAgent(agent.ID), false);
                    consultingAgentMediaRec.UpdateVariableData("<<CallerName>>", fromName, false);
                    consultingAgentMediaRec.UpdateVariableData("<<ANI>>", fromLineURI, false);

                    // The conversation is registered with this provider as owner, using the media
                    // record prepared above.
                    consultingConv = mConversationMgr.CreateConversation(consultingConversationCall, this, consultingAgentMediaRec, false);

                    // These three tags let the consult leg be recognised later. CompleteTransfer
                    // checks for SupervisedTransferAgentLeg. ConsulationBridgeCorrectParty bridges
                    // to the SupervisedTransferCustomerLeg value and forces a hang-up after that
                    // bridge.
                    AddTag(consultingConv.MediaRecord, VoiceMediaProvider.RequestReason, WorkItemOfferRequestReason.AgentConsultation.ToString(), true);
                    AddTag(consultingConv.MediaRecord, FSUtils.SupervisedTransferAgentLeg, call.CallId, true);
                    AddTag(consultingConv.MediaRecord, FSUtils.SupervisedTransferCustomerLeg, customerConv.ConversationId, true);

                    // The parties are marked OnHoldForConsult, and call events are registered only
                    // after the tags and state above are in place.
                    SetTransferringParties(consultingConv, consultingConv.VoiceConversationSession, DeviceState.OnHoldForConsult, false);
                    RegisterCallEvents(consultingConv);

                    // The agent's own session, found by the original CallId, and the customer
                    // conversation both record the consult leg id. That lets either side locate
                    // the consult leg. The dial-plan flag is stored as the string "true" or
                    // "false", derived from deviceType.
                    var customerAgentSession = mConversationMgr.GetConversation(call.CallId, false);
                    AddTag(customerAgentSession, FSUtils.PotentialConsultingAgentCallId, consultingAgentCallId, true);
                    AddTag(customerConv, FSUtils.PotentialConsultingAgentCallId, consultingAgentCallId, true);
                    AddTag(customerConv, AgentPeformingTransfer, agent.ID.ToString(), true);
                    var consultingIsDialPlan = IsDialPlan(deviceType) ? "true" : "false";
                    AddTag(customerConv, IsConsultingDeviceDialPlan, consultingIsDialPlan, true); // customerconv
                    AddTag(customerAgentSession, IsConsultingDeviceDialPlan, consultingIsDialPlan, true);
                }
                else
                {
                    // This branch covers an existing consult conversation and a missing customer
                    // conversation; in the first case the existing conversation is still returned.
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                        "Attempting to create consulting conversation for Agent [{0}] fromName [{1}] fromLineURI [{2}] destination [{3}] CallId [{4}] but customer conversation is null or consulting agent conversation isn't null already.",
                        agent, fromName, fromLineURI, destination, call.CallId);
                }
            }
            else
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "Skipping CreateConsultingConversation() because the consultation destination is not a Special Device DN. Agent [{0}] Destination [{1}] CallId [{2}]",
                    agent, destination, call.CallId);
            }

            // Null here means no consultation was set up, either because the destination was not a
            // special device DN or because the customer conversation was missing.
            return consultingConv;
        }
        /// <summary>
        /// The supplied session may be either leg, so the stored conversation for its CallId
        /// decides what to do. Blind flows and legs already tagged BridgedIntoAgent are left alone.
        /// Otherwise the leg is bridged to the customer leg recorded for a consultation, or to
        /// whichever party is not the stored session. When no conversation exists, an inbound leg
        /// and its media record are rebuilt before bridging.
        /// </summary>
        protected override async Task ConsulationBridgeCorrectParty(IAudioVideoCallSession calledParty, bool force = false, bool hangupAfterbridge = false, bool reverseBridgeOrder = false)
        {
            IAudioVideoCallSession callSession;
            //requests arrive over different id types. sometimes it's the other party and sometimes it's the dialplan, we need to figure out what it is
            var conv = mConversationMgr.GetConversation(calledParty.CallId, false);

            if (conv != null)
            {
                string bridgedIntoAgent;

                // Only a CurrentFlowTag that parses as a GUID and resolves to an SRFlow of type
                // Blind stops processing; a missing tag, an unparsable value or an unknown flow
                // falls through.
                if (GetTagData(conv.MediaRecord, Common.MediaProviders.IVRAMediaProvider.CurrentFlowTag, out var flowData))
                {
                    Guid flowId;
                    if (Guid.TryParse(flowData, out flowId))
                    {
                        var flow = mEntityCache.GetDevice<SRFlow>(flowId);
                        if (flow != null && flow.Type == SRFlowType.Blind)
                        {
                            Log(jaltaRen.Framework.Common.Logging.Level.Warn, calledParty, "In ConsulationBridgeCorrectParty Flow Type is [{0}], ignoring processing", flow.Type);
                            return;
                        }
                    }
                }

                // The BridgedIntoAgent tag is set after a successful bridge below, so this check
                // keeps a repeated request from bridging the same leg twice.
                if (GetTagData(conv.MediaRecord, FSUtils.BridgedIntoAgent, out bridgedIntoAgent))
                {
                    Log(jaltaRen.Framework.Common.Logging.Level.Warn, calledParty, "In ConsulationBridgeCorrectParty already on bridge are [{0} and {1}]", conv.VoiceConversationSession.OtherPartyCallId, bridgedIntoAgent);
                    return;
                }
                string targetToBridgeTo;
                // With no voice session for the media record there is nothing to export variables
                // on or to bridge from, so the method logs and returns.
                callSession = GetCallSession(conv.MediaRecord)?.VoiceConversationSession;
                if (callSession != null)
                {
                    // A recorded customer leg marks a consult leg created for supervised transfer.
                    // It becomes the bridge target and forces hangupAfterbridge to true, whatever
                    // the caller passed.
                    if (GetTagData(conv.MediaRecord, global::Elderix.PlatformGateway.Freeswitch.FSUtils.SupervisedTransferCustomerLeg, out targetToBridgeTo))
                    {
                        hangupAfterbridge = true;
                    }
                    else
                    {
                        // Example: the stored session's CallId is "A". If calledParty.CallId is
                        // also "A" with OtherPartyCallId "B", the target is "B". If
                        // calledParty.CallId is "C", the target is "C".
                        targetToBridgeTo = callSession.CallId == calledParty.CallId ? calledParty.OtherPartyCallId : calledParty.CallId;
                    }

                    // The export stores calledParty.CallId in a custom channel variable on the
                    // stored session's channel before the bridge is issued.
                    Log(jaltaRen.Framework.Common.Logging.Level.Info, calledParty, "calling bridge call [{0}] with [{1}] existing session other party [{2}]", calledParty.CallId, targetToBridgeTo, callSession.OtherPartyCallId);
                    (callSession as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableBridgeConsulationCallTo, calledParty.CallId), callSession.CallId);
                    // Bridge order follows reverseBridgeOrder from the caller; the empty string
                    // and false are passed through unchanged.
                    Bridge(targetToBridgeTo, calledParty.CallId, string.Empty, false, reverseBridgeOrder);
                    // Tags are written on this record and on the related session only when the leg
                    // stays up after bridging; consult legs bridged to the customer leg skip this
                    // because they are hung up.
                    if (!hangupAfterbridge)
                    {
                        AddTag(conv.MediaRecord, FSUtils.BridgedIntoAgent, "true");
                        AddTag(GetRelatedCallSession(conv.MediaRecord).CallId, FSUtils.BridgedIntoAgent, "true");
                    }
                }
                else
                {
                    Log(jaltaRen.Framework.Common.Logging.Level.Warn, calledParty, "calling bridge DIDN'T find call session");
                    return;
                }
            }
            else
            {
                // we don't seem to have record of the agent conversation, re-createe it here
                var callerName = calledParty.StationPhoneName;
                // The media server is matched by comparing each device's IPAddress with the leg's
                // FromHostIP; the "as" cast yields null if the match is not a SIPMediaServer.
                var agentMediaServer = mEntityCache.GetDevice<MediaServerBase>(m => m.IPAddress == calledParty.FromHostIP) as SIPMediaServer;
                var callersNumber = calledParty.OtherPartyDirectoryNumber;   //use short one because long one will have the IP address of the dialplan
                var calledNumber = calledParty.StationLineNumber;
                var endpoint = GetEndpoint(agentMediaServer, callersNumber, string.Empty, Guid.Empty);
                Log(jaltaRen.Framework.Common.Logging.Level.Info, calledParty, "calling bridge call [{0}] looks like we lost the agent conversation at least media record we need to recreate it", calledParty.CallId);
                try
                {
                    // Creation of the rebuilt leg and its conversation happens under
                    // mConversationCreateLock, the same lock object any other creation path must
                    // take to avoid interleaving.
                    lock (mConversationCreateLock)
                    {
                        // The rebuilt inbound leg uses the other party's CallId as both its CallId
                        // and initial id, with calledParty.CallId as its own other party, so it
                        // mirrors the leg that was lost.
                        var oppositeLeg = CreateInboundAudioVideoCallSession(calledParty.OtherPartyCallId, calledParty.OtherPartyCallId, calledParty.CallId, calledParty.FromHostIP, callerName, callersNumber, calledNumber);
                        var agentOppositeSideMediaRecord = GetOrCreateMediaRecord(agentMediaServer, oppositeLeg);
                        conv = mConversationMgr.CreateConversation(oppositeLeg, this, agentOppositeSideMediaRecord, false);


                        Log(jaltaRen.Framework.Common.Logging.Level.Info, calledParty, "calling bridge call [{0}] created empty media record", calledParty.CallId);

                        // The employee is found from the endpoint's ForeignEntityRefID. A value
                        // that is not a GUID makes the Guid constructor throw, which the catch
                        // below logs.
                        Employee employee = null;
                        if (endpoint != null && !String.IsNullOrEmpty(endpoint.ForeignEntityRefID))
                        {
                            employee = mEntityCache.GetDevice<Employee>(new Guid(endpoint.ForeignEntityRefID));
                            if (employee != null)
                            {
                                // The first agent whose reporting value matches the employee's
                                // LineURI at the employee's site is used; with none, the AgentId,
                                // GlobalCallId and TokenId fields stay unset.
                                var agent = mEntityCache.GetDevicesByReportingValue<Agent>(employee.LineURI, employee.SiteRefId).FirstOrDefault();
                                if (agent != null)
                                {
                                    agentOppositeSideMediaRecord.UpdateVariableData("<<AgentId>>", agent.ID, false);
                                    agentOppositeSideMediaRecord.UpdateVariableData("<<GlobalCallId>>", oppositeLeg.CallId, false);
                                    agentOppositeSideMediaRecord.UpdateVariableData("<<TokenId>>", oppositeLeg.LoggingToken, false);
                                }
                            }
                        }

                        // BridgeAfterRecovery marks this record as rebuilt by this recovery path.
                        AddTag(agentOppositeSideMediaRecord, FSUtils.BridgeAfterRecovery, "true", true);
                        // A known station line number is bridged directly in reversed order.
                        // Without one, the rebuilt leg is bridged to its own other party unless
                        // the media record is already tagged as bridged.
                        if (!String.IsNullOrEmpty(calledNumber))
                        {
                            Bridge(calledNumber, calledParty.CallId, string.Empty, false, true);
                        }
                        else
                        {
                            string bridgedIntoAgent;

                            // GetOrCreateMediaRecord can return a record that already exists, so
                            // the tag may already be present even though the conversation was just
                            // created.
                            if (GetTagData(conv.MediaRecord, FSUtils.BridgedIntoAgent, out bridgedIntoAgent))
                            {
                                Log(jaltaRen.Framework.Common.Logging.Level.Warn, calledParty, "Not bridging the call as we are already bridged");
                            }
                            else
                            {
                                // need to be able to bridge for the case where the agent transfers to the queue in a INCD call.
                                oppositeLeg.Bridge(oppositeLeg.OtherPartyCallId);
                                // The record and its related session are tagged BridgedIntoAgent
                                // and BridgedCall, so a later call to this method stops at the
                                // early already-bridged check.
                                conv.MediaRecord.UpdateVariableData("<<TransferTarget>>", FSUtils.BridgedIntoAgent, false);
                                AddTag(conv.MediaRecord, BridgedIntoAgent, true.ToString());
                                GetRelatedCallSession(conv.MediaRecord).StationPhoneName = calledNumber;
                                AddTag(GetRelatedCallSession(conv.MediaRecord).CallId, BridgedIntoAgent, true.ToString());
                                AddTag(conv.MediaRecord, FSUtils.BridgedCall, "true", true);
                                AddTag(GetRelatedCallSession(conv.MediaRecord).CallId, BridgedCall, "true", true);
                                Bridge(conv.MediaRecord);
                            }

                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the recovery path is logged and swallowed, so the caller sees
                    // the method complete normally.
                    Logger.Log(ex);
                }
            }
        }
        /// <summary>
        /// Does nothing while the voice session is reconnecting. Otherwise the transfer target is
        /// the session's current other party, which must have its own conversation. Consult legs
        /// tagged with SupervisedTransferAgentLeg first receive completion tags on both sides.
        /// Every accepted session is then bridged to its other party.
        /// </summary>
        protected override async Task CompleteTransfer(IAcdConversation session)
        {
            if (!IsReconnecting(session.VoiceConversationSession as FreeswitchAudioVideoCallSession))
            {
                var targetToBridgeTo = session.VoiceConversationSession.OtherPartyCallId;
                // If the other party has no conversation, the transfer is abandoned with an error
                // log and no bridge is attempted.
                if (mConversationMgr.GetConversation(targetToBridgeTo, false) == null)
                {
                    Log(jaltaRen.Framework.Common.Logging.Level.Error, session.VoiceConversationSession, "completing an xfer but the session and connected party are not both in the path tree. cannot complete the xfer");
                }
                else
                {
                    string transferType;
                    // Only the presence of the tag matters here; its value is the agent leg's
                    // CallId, and the variable is not read afterwards.
                    if (GetTagData(session.MediaRecord, SupervisedTransferAgentLeg, out transferType))
                    {
                        session.MediaRecord.UpdateVariableData("<<TransferTarget>>", targetToBridgeTo, false);
                        IAudioVideoCallSession destinationCallSession = GetRelatedCallSession(session.MediaRecord);
                        // The consult leg records the target as BridgedIntoAgent and stores the
                        // related destination session's CallId. It also stores the ID of the
                        // employee whose LineURI equals that session's StationLineNumber.
                        AddTag(session.MediaRecord, FSUtils.BridgedIntoAgent, targetToBridgeTo, true);
                        AddTag(session.MediaRecord, SupervisedTransferCompleteAgentLeg, destinationCallSession.CallId, true);
                        AddTag(session.MediaRecord, SupervisedTransferCompleteAgentLegAgentId, mEntityCache.GetDevice<Employee>(e => e.LineURI == destinationCallSession.StationLineNumber).ID.ToString(), true);

                        // The destination session is repointed at the transfer target and its
                        // supervised-transfer flag is cleared, so later handling treats it as an
                        // ordinary connected leg.
                        AddTag(destinationCallSession.CallId, BridgedIntoAgent, session.VoiceConversationSession.CallId, true);
                        destinationCallSession.OtherPartyCallId = targetToBridgeTo;
                        AddTag(destinationCallSession.CallId, SupervisedTransferCompleteCustomer, destinationCallSession.CallId, true);
                        destinationCallSession.IsSupervisedTransferBeingPerformed = false;
                    }

                    // This bridge runs for supervised and plain transfers alike, joining the
                    // session to its current other party.
                    SimpleBridge(session.VoiceConversationSession.CallId, session.VoiceConversationSession.OtherPartyCallId, string.Empty, false, true, string.Empty);
                }
            }

            // The method finishes synchronously; this await only satisfies the async signature.
            await Task.CompletedTask;
        }

        /// <summary>
        /// Plays the ringtone locally to the held party only when a blind transfer is in progress,
        /// the other party has a conversation, and FreeSWITCH reports that party as RINGING; in
        /// every other case nothing is played.
        /// </summary>
        protected override void PlayRingingPartyOnHold(IAcdConversation partyOnHold)
        {
            if (partyOnHold != null)
            {
                if (partyOnHold.VoiceConversationSession.BlindTransferInProgress != BlindTransferState.None)
                {
                    var conv = mConversationMgr.GetConversation(partyOnHold.VoiceConversationSession.OtherPartyCallId, false);

                    if (conv != null)
                    {
                        // Session details are fetched from the held party's own FreeSWITCH
                        // connection, using the other party's CallId.
                        ConversationEvent details = (partyOnHold.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection.GetSessionDetails(partyOnHold.VoiceConversationSession.OtherPartyCallId);
                        if (details != null && details.DeviceState == DeviceState.RINGING)
                        {
                            // GetRingtonePath yields either a quoted file_string path or a looping
                            // ringback tone, based on the media server configured in this record.
                            var ringtonePath = GetRingtonePath(partyOnHold.MediaRecord);
                            (partyOnHold.VoiceConversationSession as FreeswitchAudioVideoCallSession).StartAudioPlayback(new List<string>() { ringtonePath }, AudioPlaybackChannel.Local, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolution order is agent, then employee, then queue, then SIP endpoint, and the first
        /// hit wins. For example, a number that is both an employee line and a queue's dialable
        /// number resolves as Employee. With no match the result is Guid.Empty with the default
        /// combined flags. Only a queue sets musicOnHoldId.
        /// </summary>
        private Guid GetDeviceID(string callingNumber, Guid siteID, out DeviceTypes deviceTypes, out Guid musicOnHoldId)
        {
            var mediaDeviceId = Guid.Empty;
            deviceTypes = DeviceTypes.UserPort | DeviceTypes.Unkwown | DeviceTypes.ServiceAccess;
            musicOnHoldId = Guid.Empty;

            var agent = mConfigProvider.GetAgentBySipAddress(callingNumber, siteID);

            if (agent != null)
            {
                mediaDeviceId = agent.ID;
                deviceTypes = DeviceTypes.Agent;
            }
            else
            {
                var employee = mConfigProvider.GetEmployeeBySipAddressOrLineUri(callingNumber, siteID);
                if (employee != null)
                {
                    mediaDeviceId = employee.ID;
                    deviceTypes = DeviceTypes.Employee;
                }
                else
                {
                    // Queues are matched by dialable number across all sites, then filtered to
                    // siteID; the first matching queue is taken.
                    var queue = mEntityCache.GetDevicesByDialable<QueueBase>(callingNumber).Where(c => c.SiteRefId == siteID).FirstOrDefault();
                    if (queue != null)
                    {
                        mediaDeviceId = queue.ID;
                        deviceTypes = DeviceTypes.ACDQueue;
                        musicOnHoldId = queue.FKMusicOnHoldPlaylist;
                    }
                    else
                    {
                        // The endpoint search is not limited to siteID: each SIP media server is
                        // tried in turn, and the first one with an endpoint for the number ends
                        // the loop.
                        var mediaServers = GetSipMediaServers();

                        foreach (var server in mediaServers)
                        {
                            var endpoint = GetEndpoint(server, callingNumber, null, default(System.Guid));
                            if (endpoint != null)
                            {
                                mediaDeviceId = endpoint.ID;
                                deviceTypes = DeviceTypes.SIPEndpoint;
                                break;
                            }
                        }
                    }
                }
            }

            return mediaDeviceId;
        }

        /// <summary>
        /// Among the agent's conversations, those without a voice session and those on
        /// FreeswitchInboundAudioVideoCallSession legs are skipped. A conversation matches on
        /// CallId, unless compareOnlyOtherPartyCallId is set, or on OtherPartyCallId. For example,
        /// with the flag false and id "X", a session with CallId "X" or OtherPartyCallId "X"
        /// matches; with the flag true only OtherPartyCallId "X" does.
        /// </summary>
        public override IAcdConversation GetAgentLegConversation(Agent agent, string originalCallId, bool compareOnlyOtherPartyCallId = false)
        {
            var possibleConversations = mConversationMgr.GetAgentConversations(agent.ID);

            // When the agent has any conversations, the filtered match or null is returned
            // directly.
            if (possibleConversations.Any())
            {
                return possibleConversations.Where(c => c.VoiceConversationSession != null &&
                     c.VoiceConversationSession is FreeswitchInboundAudioVideoCallSession == false
                     && ((!compareOnlyOtherPartyCallId && c.VoiceConversationSession.CallId == originalCallId) || c.VoiceConversationSession.OtherPartyCallId == originalCallId)).FirstOrDefault();
            }

            // Diagnostic logging here runs only when the agent has no conversations at all, and it
            // also shows any conversation registered under the call id.
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "could not find agent's leg conversation for Call Id [{0}] AgentId [{1}]", originalCallId, agent.ID);
            var imCall = mConversationMgr.GetConversation(originalCallId, false);
            if (imCall != null && imCall.VoiceConversationSession != null)
            {
                var debugImCall = string.Format("ConvId[{0}] AgentId [{1}] OtherPartyCallId [{2}]", imCall.ConversationId, imCall.AgentId, imCall.VoiceConversationSession.OtherPartyCallId);
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "could not find agent's leg conversation for Call Id [{0}] AgentId [{1}] conv [{2}]",
                    originalCallId, agent.ID, debugImCall);
            }

            return possibleConversations.FirstOrDefault();
        }

        /// <summary>
        /// Builds an outbound session whose CallId and conversation id are dialPlanCallId, with the
        /// original call as its initial call. It then publishes a work-item offer request. The
        /// conversation and the actual outbound call are created only inside the response handler,
        /// so the method returns dialPlanCallId before either exists. Nothing happens beyond the
        /// session setup if no response arrives within the timeout.
        /// </summary>
        private string OriginateCallToEndpointOrQueue(IAudioVideoCallSession call, string dialPlanCallId, string to,
                   string from, IMediaRecord mediaRecord, Agent fromAgent, string agentCallId, WorkItemOfferRequestReason reason,
                   bool isBlind = false, string overrideCallingDevice = "", string customerCallId = "", bool isActiveCall = false, bool isQueue = false)
        {
            var agentEmp = mEntityCache.GetDevice<Employee>(fromAgent.EmployeeRefId);
            var mediaServer = fromAgent.GetMediaServer() as SIPMediaServer;
            var hostIp = call.FromHostIP;
            if (string.IsNullOrEmpty(hostIp))
            {
                // Without a FromHostIP the key of the first FreeSWITCH connection is used as the
                // host.
                hostIp = mFreeSwitchPlatform.Connections.FirstOrDefault().Key;
            }

            // The calling device defaults to the agent's employee LineURI. It is used in the log
            // and, for transfers, in the TransferringDeviceNumber channel variable.
            if (string.IsNullOrEmpty(overrideCallingDevice))
            {
                overrideCallingDevice = agentEmp.LineURI;
            }
            Log(jaltaRen.Framework.Common.Logging.Level.Info, call, "OriginateCallToEndpointOrQueue: Calling Device is {0}", overrideCallingDevice);

            // Caller name and number come from the original media record, except for conferences
            // and consultations, where the originating agent's name and line URI are presented
            // instead.
            var callersName = mediaRecord.GetVariableData<string>("<<Name>>");
            var callersNumber = mediaRecord.GetVariableData<string>("<<PhoneNumber>>");
            if (reason == WorkItemOfferRequestReason.Conference || reason == WorkItemOfferRequestReason.AgentConsultation)
            {
                callersName = fromAgent.Name;
                callersNumber = mConfigProvider.GetLineUriByAgent(fromAgent.ID);
            }
            var mkcall = CreateOutboundAudioVideoCallSession(dialPlanCallId, call.CallId,// will be InitialCallId
                hostIp, callersName,
                callersNumber,
                to, from, dialPlanCallId, mediaServer, false, true);

            (call as FreeswitchAudioVideoCallSession).Connection.ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableInitialCallId, mkcall.CallId), call.CallId);

            // A conversation already registered for the new session's other party is stamped with
            // the originating agent.
            var destconv = mConversationMgr.GetConversation(mkcall.OtherPartyCallId, false);
            if (destconv != null)
            {
                destconv.OriginatingAgentId = fromAgent.ID;
            }

            // The offer carries the new session's CallId, the originating agent, the destination
            // and the current ACD time, with the reason copied from the caller.
            var workItem = new WorkItemOfferRequest(mkcall.CallId, fromAgent.ID, to, global::Elderix.Routing.Acd.TimeManager.CurrentTime);
            workItem.Reason = reason;


            // The publish call is not awaited, so the response handler below runs later, after
            // this method has already returned.
            mServiceBus.PublishRequestAsync(workItem, contextCallback =>
            {
                contextCallback.Handle<WorkItemOfferResponse>(response =>
                {

                    Log(jaltaRen.Framework.Common.Logging.Level.Info, call, "OriginateConveration - Received Ack for CallId [{0}] AgentId [{1}] Destination [{2}]", mkcall.CallId, fromAgent.ID, to);
                    // The agent media record is tied to the original call and refreshed with the
                    // agent's media server, IDs, AgentDN and the presented caller identity.
                    var agentMediaRecord = GetOrCreateMediaRecord(mediaServer, call, true);
                    if (agentMediaRecord != null)
                    {
                        agentMediaRecord.UpdateVariableData("<<MediaIPAddress>>", mediaServer.IPAddress, false);
                        agentMediaRecord.UpdateVariableData("<<SiteId>>", mediaServer.SiteRefId, false);
                        agentMediaRecord.UpdateVariableData("<<AgentId>>", fromAgent.ID, false);
                        agentMediaRecord.UpdateVariableData("<<EmployeeId>>", fromAgent.EmployeeRefId, false);
                        agentMediaRecord.UpdateVariableData("<<AgentDN>>", mConfigProvider.GetLineUriByAgent(fromAgent.ID), false);
                        agentMediaRecord.UpdateVariableData("<<CallerName>>", callersName, false);
                        agentMediaRecord.UpdateVariableData("<<ANI>>", callersNumber, false);
                        // The new leg reuses the logging token of the original media record so
                        // both legs log under one token.
                        mkcall.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");

                        // A conversation is created only if none exists for the new CallId.
                        // Consultation legs receive the same agent-leg and customer-leg tags as
                        // CreateConsultingConversation, with customerCallId as the customer leg.
                        var conv = mConversationMgr.GetConversation(mkcall.CallId, false);
                        if (conv == null)
                        {
                            conv = mConversationMgr.CreateConversation(mkcall, this, agentMediaRecord, true);
                            AddTag(conv.MediaRecord, VoiceMediaProvider.RequestReason, reason.ToString(), true);
                            if (reason == WorkItemOfferRequestReason.AgentConsultation)
                            {
                                AddTag(conv.MediaRecord, FSUtils.SupervisedTransferAgentLeg, call.CallId, true);
                                AddTag(conv.MediaRecord, FSUtils.SupervisedTransferCustomerLeg, customerCallId, true);
                                if (conv != null)
                                {
                                    SetTransferringParties(conv, conv.VoiceConversationSession, DeviceState.OnHoldForConsult, true);
                                }
                            }
                        }

                        RegisterCallEvents(conv);

                        // For an active call only the InitialCallId variable is set on the
                        // original call and no new call is placed; the other branch dials the
                        // destination.
                        if (isActiveCall)
                        {
                            (call as FreeswitchAudioVideoCallSession).Connection.SetVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableInitialCallId, mkcall.CallId), call.CallId);
                        }
                        else
                        {
                            List<string> chVariables = new List<string>();
                            chVariables.Add(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableInitialCallId, mkcall.CallId));
                            if (reason == WorkItemOfferRequestReason.Transfer)
                            {
                                chVariables.Add(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableTransferringDeviceNumber, overrideCallingDevice));
                            }

                            // In a blind transfer the new leg takes over the original call's other
                            // party. The call is placed and waited on, and then the original call
                            // is hung up without parking after bridge. A non-blind call is placed
                            // without waiting, and the original call stays up.
                            if (isBlind)
                            {
                                // blind transfer, no bridge.
                                conv.VoiceConversationSession.OtherPartyCallId = call.OtherPartyCallId;


                                AddTag(agentMediaRecord, PlayAudioToSelf, "true", true);
                                AddTag(agentMediaRecord, BlindTransferToIVR, "true", true);

                                MakeCall(agentMediaRecord, to, false, 60000, string.Empty, to, false, chVariables).Wait();
                                call.SetHangupAndParkAfterBridge(false);
                                call.Hangup();
                            }
                            else
                            {
                                MakeCall(agentMediaRecord, to, false, 60000, string.Empty, to, false, chVariables);
                            }


                        }
                    }

                });

                // The response handler is registered with a five-second timeout.
                contextCallback.SetTimeout(TimeSpan.FromSeconds(5));
            });


            return dialPlanCallId;
        }

        /// <summary>
        /// Sets the originating number and name tags on the media record. A GUID fromCaller that
        /// resolves to a DNIS gives the DNIS number and name, unless the destination is shorter
        /// than the media server's MinDigitsDialed. Example: MinDigitsDialed 7 and destination
        /// "4021" is treated as internal, so the employee's LineURI and name are used instead. A
        /// non-GUID fromCaller falls back to the employee. A GUID with no DNIS sets nothing.
        /// </summary>
        private void AddOriginatingCallerInfo(Employee originatingEmployee, IMediaRecord mediaRecord, string destination, SIPMediaServer mediaServer, DeviceTypes deviceType, string fromCaller)
        {
            Guid guid;
            if (Guid.TryParse(fromCaller, out guid))
            {
                var dnis = mEntityCache.GetDevice<DNIS>(guid);
                if (dnis != null)
                {
                    if(destination.Length < mediaServer.MinDigitsDialed)
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Skipping CLIP Info - Destination Len is less than the MinDigitsDialed - Call To= [{0}] is internal.", destination);
                        if (originatingEmployee != null)
                        {
                            AddTag(mediaRecord, FSUtils.sOriginatingNumber, originatingEmployee.LineURI);
                            AddTag(mediaRecord, FSUtils.sOriginatingName, originatingEmployee.Name);
                        }
                        return;
                    }
                    
                    AddTag(mediaRecord, FSUtils.sOriginatingNumber, dnis.PhoneNumber);
                    AddTag(mediaRecord, FSUtils.sOriginatingName, dnis.Name);

                    // For external calls the DNIS reporting value is also exported to the call's
                    // channel as the override calling device, when a call session exists for the
                    // record.
                    var conv = GetCallSession(mediaRecord);
                    if (conv != null)
                    {
                        (conv.VoiceConversationSession as FreeswitchAudioVideoCallSession).Connection
                            .ExportChannelVariable(string.Format("{0}={1}", FreeSwitchEventKeys.ElderixCustomVariableOverrideCallingDevice, dnis.Reporting), conv.VoiceConversationSession.CallId);
                    }
                }
            }
            else if (originatingEmployee != null)
            {
                AddTag(mediaRecord, FSUtils.sOriginatingNumber, originatingEmployee.LineURI);
                AddTag(mediaRecord, FSUtils.sOriginatingName, originatingEmployee.Name);
            }
        }

        public override string GetRingtonePath(IMediaRecord mediaRecord)
        {
            string ringtone = null;

            try
            {
                var mediaId = mediaRecord.GetVariableData<Guid>("<<MediaId>>");
                var mediaServer = mConfigProvider.EntityCache.GetDevice<MediaServerBase>(mediaId) as SIPMediaServer;
                if (mediaServer != null)  //configured media server
                {
                    if (!string.IsNullOrEmpty(mediaServer.RingtoneAudioFile))
                    {
                        var ringToneFile = jaltaRen.Configuration.BusinessObjects.Song.GetFullPath(mediaServer.RingtoneAudioFile, mediaServer.SiteRefId);
                        ringtone = @"file_string://'" + ringToneFile.Replace(@"\", @"/") + "'";
                    }
                    else
                    {
                        var tone = SIPAdapterHelper.GetRingbackTone((mediaServer as SIPMediaServer).CountryRefID);
                        ringtone = tone + ";loops=-1";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return ringtone;
        }
    }
}

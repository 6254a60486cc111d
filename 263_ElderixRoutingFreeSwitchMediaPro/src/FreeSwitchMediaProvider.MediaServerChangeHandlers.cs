/*
 * Reacts to live configuration changes of SIP media servers, their members, endpoints, voice
 * queues and callflows, and builds FreeSWITCH dial strings for outbound legs. Each change handler
 * catches and logs its own exceptions, so a failed update never reaches the code raising the
 * event. Structural changes to a server go through UnloadMediaServer followed by LoadMediaServer,
 * which rebuilds the server from its current configuration. Numbering changes are forwarded to
 * E164PhoneNumberMgr, and trunk address changes to SIPTrunkIPMgr. Helpers near the end keep
 * omnichannel case data and workflow variables on a call's media record up to date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using Elderix.PlatformGateway;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.MediaProviders;
using MassTransit;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Common;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using Level = jaltaRen.Framework.Common.Logging.Level;
using RoutingSettings = Elderix.Routing.Common.Properties.Settings;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Utils;
using Elderix.Routing.Common.OmniChannel;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Lookup;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    /// <summary>
    /// FreeSwitch (media layer) run-time.
    /// </summary>
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider,
            global::Elderix.Routing.Workflow.Common.Media.IFreeSwitchActions,
            global::Elderix.Routing.Workflow.Common.Media.IVoiceActions,
            global::Elderix.Routing.Workflow.Common.Media.IInteractiveActions,
            global::Elderix.Routing.Workflow.Common.Media.IRoutingActions,
            Consumes<OriginateConversation>.Context,
            Consumes<AddDeviceToConference>.Context,
            Consumes<WorkItemNativePhoneMessage>.Context,
            Consumes<Dtmf>.All
    {
        /// <summary>
        /// Reacts to <see cref="MediaServerBase.MaxDigitsDialed"/> changes.
        /// </summary>
        /// <param name="mediaServer"></param>
        private void OnMaxDigitsDialedChanged(ChildPropertyChangedEventArgs<MediaServerBase> mediaServer)
        {
            try
            {
                // ChildElement is read directly, so a null child throws here and the exception
                // goes to the catch below rather than to the event source.
                Logger.Log(this, Level.Verbose, "{0} - [MaxDigitsDialed] Changed to {1} for Media [{2},{3}]", this, mediaServer.ChildElement.MaxDigitsDialed, mediaServer.ChildElement.Name, mediaServer.ChildElement.ID);

                // after the first configuration pull, we should have all of this information.
                // SIP Devices do not have a settable field for this, but we are allowed to 
                // dynamically determine a switch's phone digit capabilities.
                E164PhoneNumberMgr.UpdateMinMaxDigitsDialed(mediaServer.ChildElement as SIPMediaServer);
            }
            catch (Exception ex)
            {
                // Swallowing and logging keeps one bad configuration change from breaking the
                // provider's change notifications.
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Reacts to <see cref="SIPMediaServer.LocalOfficeNumber"/> changes.
        /// </summary>
        /// <param name="mediaServer"></param>
        private void OnLocalOfficeNumberChanged(ChildPropertyChangedEventArgs<MediaServerBase> mediaServer)
        {
            try
            {
                // The changed server is assumed to be SIP. For any other type the cast yields
                // null, the property read throws, and the catch logs it.
                string newNumber = (mediaServer.ChildElement as SIPMediaServer).LocalOfficeNumber;

                Logger.Log(this, Level.Verbose, "{0} - [LocalOfficeNumber] Changed to {1} for Media [{2},{3}]", this, newNumber, mediaServer.ChildElement.Name, mediaServer.ChildElement.ID);

                // The E164 manager re-reads the local office number from the server object itself;
                // the value logged above is not passed to it.
                E164PhoneNumberMgr.UpdateLocalOfficeNumber(mediaServer.ChildElement as SIPMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Delegate to load the settings for the specified <paramref name="mediaServer"/>.
        /// </summary>
        /// <param name="mediaServer"></param>
        private void OnSipMediaServerFound(SIPMediaServer mediaServer)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "{0} - [SIPMediaServers] found {1}", this, mediaServer.Name);
                // Runs once per SIP media server the configuration pull finds. Load failures are
                // logged per server, so one bad server does not stop the others from loading.
                LoadMediaServer(mediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Reacts to <see cref="Callflow"/> <see cref="Callflow.SimultaneousCalls"/> and <see cref="Callflow.ContinuouslyExecute"/> changes.
        /// </summary>
        /// <param name="args"></param>
        private void OnCallflowChanged(ChildPropertyChangedEventArgs<Callflow> args)
        {
            try
            {
                var workflow = args.ChildElement;

                Logger.Log(this, Level.Verbose, "{0} - [Workflows] Received PropertyChanged [{1}] - SimultaneousCalls: [{2}], ContinuouslyExecute: [{3}], Callflow: {4}, ID: [{5}]",
                        this, args.PropertyName, workflow.SimultaneousCalls, workflow.ContinuouslyExecute, workflow.Name, workflow.ID);

                // Only SIP servers assigned to the changed callflow are touched. Other media
                // server kinds in the cache are filtered out by OfType.
                foreach (var ms in mEntityCache.GetAssignedMediaServers(workflow).OfType<SIPMediaServer>())
                {
                    var dialer = GetDialerForMediaServer(ms);
                    // A server with no outbound dialer is skipped, so a callflow change never
                    // creates a dialer.
                    if (dialer != null)
                    {
                        // The dialer gets the new callflow object, so later reads of
                        // SimultaneousCalls and ContinuouslyExecute see the changed values.
                        dialer.Workflow = workflow;
                        // Starting outbound workflows is only re-evaluated when continuous
                        // execution is on. Turning it off just updates the dialer's settings.
                        if (dialer.Workflow.ContinuouslyExecute)
                        {
                            EvaluateOutboundWfToStart(ms, dialer, false);
                        }

                        Logger.Log(this, Level.Verbose, "{0} - Updated Outbound Dialer Settings for MediaServer: [{1}] - SimultaneousCalls: [{2}] - ContinuouslyExecute: [{3}]",
                                cOutboundDialerLogPrefix, ms.Name, dialer.Workflow.SimultaneousCalls, dialer.Workflow.ContinuouslyExecute);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Predicate for header or variable pairs: string == is an ordinal, case-sensitive
        /// comparison of the key against REQUESTHELP_CALL_ID.
        /// </summary>
        private bool MatchesRequestHelpCallId(KeyValuePair<string, string> x)
        {
            return x.Key == REQUESTHELP_CALL_ID;
        }

        /// <summary>
        /// One event-socket connection a FreeSWITCH host: the distinct addresses of every SIP media
        /// server member, on the port and password of the routing settings.
        /// </summary>
        private IEnumerable<FreeswitchPlatformSettings> FetchAllFreeswitchPlatformSettings()
        {
            // Member addresses of all SIP servers are flattened, empty entries dropped, and
            // duplicates removed with the default case-sensitive string comparison. For example,
            // server A with members h1 and h2 and server B with members h2 and "" give two
            // settings, h1 and h2. Every entry shares the port and password from RoutingSettings.
            // ToList evaluates the query once at call time.
            return GetSipMediaServers()
                .SelectMany(GetSipMediaServerMembers)
                .Where(ip => !string.IsNullOrEmpty(ip))
                .Distinct()
                .Select(ip => new FreeswitchPlatformSettings
                {
                    Host = ip,
                    Port = RoutingSettings.Default.FreeswitchEventSocketPort,
                    Password = RoutingSettings.Default.FreeswitchEventSocketPassword
                })
                .ToList();
        }

        /// <summary>
        /// Raised when the enterprise connection is established again.
        /// </summary>
        private void OnProviderConnected(ConnectedEventArgs args)
        {
            try
            {
                // The enterprise server came back: it gets this provider's counts again.
                ReportDataToEnterprise(resetSessionCount: true, resetEngineCount: true);
                // The concurrent-calls alarm for SIP is re-evaluated after reconnecting, so its
                // state is resent along with the reset counts.
                CheckAndSetConcurrentCallsAlarm(PlatformType.SIP, false);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// A voice conversation the router put back in queue hears the queue's music again.
        /// </summary>
        private void HandleConversationRequeued(ConversationManagerEvent args)
        {
            try
            {
                // Every other router state is ignored; only a conversation moving back to Requeued
                // gets music again.
                if (args.State != AcdRouterConversationState.Requeued)
                    return;

                // A missing conversation, or one without a voice session or media record, is
                // dropped silently. SetMusicOnHold needs both the session and the record.
                var conversation = mConversationMgr.GetConversation(args.ConversationId, false);
                if (conversation?.VoiceConversationSession == null || conversation.MediaRecord == null)
                    return;

                Log(Level.Debug, conversation.VoiceConversationSession, "{0} - Conversation requeued, restarting music on hold", this);
                // The media record is passed along so the music is chosen from the conversation's
                // own data.
                SetMusicOnHold(conversation.VoiceConversationSession, conversation.MediaRecord);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Linear scan over the current SIP servers by ID. It returns null when no server matches,
        /// which callers treat as "not ours".
        /// </summary>
        private SIPMediaServer GetSipMediaServer(Guid mediaServerId)
        {
            return GetSipMediaServers().FirstOrDefault(ms => ms.ID == mediaServerId);
        }

        /// <summary>A member added to a server adds its host: the server is loaded again over all of its members.</summary>
        private void OnSipMediaServerMemberAdded(SIPMediaServerMember member)
        {
            try
            {
                // NodeRefID is the ID of the server that owns the member.
                var mediaServer = GetSipMediaServer(member.NodeRefID);
                // The log line is written before the null check, so an orphan member still appears
                // in the log, with an empty media name.
                Logger.Log(this, Level.Verbose, "{0} - [SIPMediaServerMembers] added {1} ({2}) to Media [{3}]", this, member.Name, member.ComputerIP, mediaServer?.Name);
                if (mediaServer == null)
                    return;

                // Opens the event-socket connection to the new member's host and blocks until
                // startup finishes. A failed startup surfaces as an AggregateException from Wait,
                // lands in the catch, and the reload below is skipped.
                mFreeSwitchPlatform.Startup(new FreeswitchPlatformSettings
                {
                    Host = member.ComputerIP,
                    Port = RoutingSettings.Default.FreeswitchEventSocketPort,
                    Password = RoutingSettings.Default.FreeswitchEventSocketPassword
                }).Wait();
                // Unload then load, in that order, so the server's registrations are rebuilt over
                // the full member list, including the new host.
                UnloadMediaServer(mediaServer);
                LoadMediaServer(mediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>A member removed from a server: the server is loaded again over the members left.</summary>
        private void OnSipMediaServerMemberRemoved(SIPMediaServerMember member)
        {
            try
            {
                var mediaServer = GetSipMediaServer(member.NodeRefID);
                Logger.Log(this, Level.Verbose, "{0} - [SIPMediaServerMembers] removed {1} ({2}) from Media [{3}]", this, member.Name, member.ComputerIP, mediaServer?.Name);
                if (mediaServer == null)
                    return;

                // The server is rebuilt from the members that remain; no event-socket connection
                // is closed in this handler.
                UnloadMediaServer(mediaServer);
                LoadMediaServer(mediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnMediaServerAdded(MediaServerBase mediaServer)
        {
            try
            {
                // Non-SIP media servers are ignored by every handler of this kind.
                var sipMediaServer = mediaServer as SIPMediaServer;
                if (sipMediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [SIPMediaServers] added {1}", this, sipMediaServer.Name);
                // Both managers learn the server before LoadMediaServer runs. Removal tears down
                // in the reverse order.
                SIPTrunkIPMgr.AddMediaServer(sipMediaServer);
                E164PhoneNumberMgr.AddMediaServer(sipMediaServer);
                LoadMediaServer(sipMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnMediaServerRemoved(MediaServerBase mediaServer)
        {
            try
            {
                var sipMediaServer = mediaServer as SIPMediaServer;
                if (sipMediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [SIPMediaServers] removed {1}", this, sipMediaServer.Name);
                // The outbound dialer is stopped first, then the server's registrations are
                // unloaded, and only then is the server dropped from the trunk and E164 managers.
                RemoveOutboundDialer(sipMediaServer);
                UnloadMediaServer(sipMediaServer);
                SIPTrunkIPMgr.RemoveMediaServer(sipMediaServer);
                E164PhoneNumberMgr.RemoveMediaServer(sipMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>The trunk addresses changed: the trunk list is rebuilt and the endpoints listen again with the new addresses.</summary>
        private void OnMediaServerIpAddressChanged(ChildPropertyChangedEventArgs<MediaServerBase> args)
        {
            try
            {
                var sipMediaServer = args.ChildElement as SIPMediaServer;
                if (sipMediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [IPAddress] Changed to {1} for Media [{2},{3}]", this, sipMediaServer.IPAddress, sipMediaServer.Name, sipMediaServer.ID);
                // The trunk list is refreshed before the reload. GetFreeSwitchDestinationAddress
                // reads trunks through SIPTrunkIPMgr first and falls back to IPAddress only when
                // the manager has none.
                SIPTrunkIPMgr.UpdateSipTrunkIPs(sipMediaServer);
                UnloadMediaServer(sipMediaServer);
                LoadMediaServer(sipMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>Another outbound workflow: the server's dialer is built again from it.</summary>
        private void OnMediaServerOutboundWorkflowChanged(ChildPropertyChangedEventArgs<MediaServerBase> args)
        {
            try
            {
                var sipMediaServer = args.ChildElement as SIPMediaServer;
                if (sipMediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [OutboundWorkflow] Changed for Media [{1},{2}]", this, sipMediaServer.Name, sipMediaServer.ID);
                // The old dialer is removed before the new one starts, so a server never runs two
                // dialers at once.
                RemoveOutboundDialer(sipMediaServer);
                StartFSOutboundDialer(sipMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnSipEndpointAdded(Endpoint endpoint)
        {
            try
            {
                // MediaServerRefId ties the endpoint to its server. Endpoints of unknown servers
                // are ignored.
                var mediaServer = GetSipMediaServer(endpoint.MediaServerRefId);
                if (mediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [EndPoints] added {1} to Media [{2}]", this, endpoint.LineUri, mediaServer.Name);
                // The endpoint listens on all associated addresses of the server. Endpoints pass
                // true as the last argument, whereas queues pass false for theirs.
                AddEndPoint(mediaServer, GetAllAssociatedMediaServerIPAddresses(mediaServer), endpoint.LineUri, true);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnSipEndpointRemoved(Endpoint endpoint)
        {
            try
            {
                var mediaServer = GetSipMediaServer(endpoint.MediaServerRefId);
                if (mediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [EndPoints] removed {1} from Media [{2}]", this, endpoint.LineUri, mediaServer.Name);
                // Removal needs only the line URI; the addresses are not looked up again.
                RemoveEndPoint(mediaServer, endpoint.LineUri);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnSipQueueAdded(QueueBase queue)
        {
            try
            {
                var mediaServer = GetSipMediaServer(queue.MediaServerRefId);
                if (mediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [VoiceQueues] added {1} to Media [{2}]", this, queue.Dialable, mediaServer.Name);
                // A queue's Dialable number is registered like an endpoint line, on all of the
                // server's associated addresses.
                AddEndPoint(mediaServer, GetAllAssociatedMediaServerIPAddresses(mediaServer), queue.Dialable, false);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnSipQueueRemoved(QueueBase queue)
        {
            try
            {
                var mediaServer = GetSipMediaServer(queue.MediaServerRefId);
                if (mediaServer == null)
                    return;

                Logger.Log(this, Level.Verbose, "{0} - [VoiceQueues] removed {1} from Media [{2}]", this, queue.Dialable, mediaServer.Name);
                // Mirrors OnSipQueueAdded, keyed by the same Dialable value.
                RemoveEndPoint(mediaServer, queue.Dialable);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnMediaServerCountryCodeChanged(ChildPropertyChangedEventArgs<MediaServerBase> args)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "{0} - [CountryRef] Changed for Media [{1},{2}]", this, args.ChildElement.Name, args.ChildElement.ID);
                // As with the other numbering handlers, the cast to SIPMediaServer is handed to
                // the manager without a check.
                E164PhoneNumberMgr.UpdateCountryCode(args.ChildElement as SIPMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnMediaServerAreaCodeChanged(ChildPropertyChangedEventArgs<MediaServerBase> args)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "{0} - [AreaCode] Changed for Media [{1},{2}]", this, args.ChildElement.Name, args.ChildElement.ID);
                // Area or city code changes go to the same E164 manager as the country code.
                E164PhoneNumberMgr.UpdateAreaCityCode(args.ChildElement as SIPMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void OnMediaServerMinDigitsChanged(ChildPropertyChangedEventArgs<MediaServerBase> args)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "{0} - [MinDigits] Changed for Media [{1},{2}]", this, args.ChildElement.Name, args.ChildElement.ID);
                // The minimum and maximum digit changes both call UpdateMinMaxDigitsDialed, which
                // refreshes the pair together.
                E164PhoneNumberMgr.UpdateMinMaxDigitsDialed(args.ChildElement as SIPMediaServer);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }


        /// <summary>
        /// Only these four device types count as configured. Every other type, including
        /// ExternalDialNumber and DialPlan, is treated as an outside destination.
        /// </summary>
        private static bool IsConfiguredDevice(DeviceTypes deviceType)
        {
            return deviceType == DeviceTypes.Agent || deviceType == DeviceTypes.Employee
                   || deviceType == DeviceTypes.ACDQueue || deviceType == DeviceTypes.SIPEndpoint;
        }

        /// <summary>
        /// Convenience overload: it discards the resolved device type and never converts to E164.
        /// </summary>
        private string GetFreeSwitchDestinationAddress(IMediaRecord mediaRecord, string destination, bool checkDialPlan = false)
        {
            DeviceTypes deviceType;
            return GetFreeSwitchDestinationAddress(mediaRecord, destination, out deviceType, checkDialPlan);
        }

        /// <summary>
        /// The dial string of a destination. A FreeSWITCH endpoint or queue of the call's media server
        /// (checkDialPlan) is the dial plan, dialled on the internal profile of that server's FreeSWITCH
        /// host; agents, employees and external numbers leave by the external profile to the server's
        /// trunk. An address already in dial-string form is kept. deviceType says which it was.
        /// </summary>
        private string GetFreeSwitchDestinationAddress(IMediaRecord mediaRecord, string destination, out DeviceTypes deviceType,
            bool checkDialPlan = false, bool convertToE164 = false)
        {
            // The default type is ExternalDialNumber. An empty destination returns an empty dial
            // string with that type.
            deviceType = DeviceTypes.ExternalDialNumber;
            if (string.IsNullOrEmpty(destination))
                return string.Empty;

            var number = destination.GetDeviceNumber();
            // Without a media record, the media ID stays Guid.Empty, so GetSipMediaServer finds no
            // server and trunk lookup is skipped.
            var mediaId = mediaRecord != null ? mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId) : Guid.Empty;
            var mediaServer = GetSipMediaServer(mediaId);
            // Site precedence: the server's own SiteRefId, otherwise the record's SiteId variable,
            // otherwise Guid.Empty.
            var siteId = mediaServer != null ? mediaServer.SiteRefId
                : mediaRecord != null ? mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId) : Guid.Empty;

            DeviceTypes found;
            Guid musicOnHoldId;
            // Only the device type found is used here; it is looked up within the resolved site.
            GetDeviceID(number, siteId, out found, out musicOnHoldId);
            // A lookup that finds no configured device leaves the ExternalDialNumber default in
            // place.
            if (IsConfiguredDevice(found))
                deviceType = found;
            // A valid endpoint on the call's own server takes precedence over a configured device
            // type, but only when the caller asks for the dial plan check.
            if (checkDialPlan && mediaServer != null && IsValidEndpoint(mediaServer, number))
                deviceType = DeviceTypes.DialPlan;

            // An address already starting with "sofia/" (in any case) is returned unchanged. The
            // device type is still set above, so out-parameter callers get it either way.
            if (destination.StartsWith("sofia/", StringComparison.OrdinalIgnoreCase))
                return destination;

            if (IsDialPlan(deviceType))
            {
                // The dial plan route uses the first member host of the server. For example,
                // number 1001 on a server whose first member is h1 gives "sofia/internal/1001@h1".
                // With no members it gives "sofia/internal/1001".
                var fsHost = mediaServer != null ? GetSipMediaServerMembers(mediaServer).FirstOrDefault() : null;
                return string.IsNullOrEmpty(fsHost) ? $"sofia/internal/{number}" : $"sofia/internal/{number}@{fsHost}";
            }

            // E164 conversion is applied only when requested, only to external numbers, and only
            // when the media ID is known.
            if (convertToE164 && deviceType == DeviceTypes.ExternalDialNumber && mediaId != Guid.Empty)
                number = E164PhoneNumberMgr.GetE164Destination(mediaId, number);

            // The trunk comes from SIPTrunkIPMgr first. Otherwise it is the first comma-separated
            // entry of IPAddress: "t1,t2" with number 5551234 gives "sofia/external/5551234@t1".
            // Agents, employees and queues outside the dial plan also take this external route.
            var trunk = mediaId != Guid.Empty ? SIPTrunkIPMgr.GetSipTrunkIP(mediaId) : null;
            if (string.IsNullOrEmpty(trunk) && mediaServer != null)
                trunk = mediaServer.IPAddress?.Split(',').FirstOrDefault();
            return string.IsNullOrEmpty(trunk) ? $"sofia/external/{number}" : $"sofia/external/{number}@{trunk}";
        }

        /// <summary>True when the destination is no agent, employee, queue or endpoint of the media server's site.</summary>
        private bool IsDestinationExternal(Guid mediaServerId, string destination)
        {
            // An unknown server ID searches with an empty site ID, so the result depends on how
            // GetDeviceID treats an empty site.
            var mediaServer = GetSipMediaServer(mediaServerId);
            DeviceTypes deviceType;
            Guid musicOnHoldId;
            GetDeviceID(destination.GetDeviceNumber(), mediaServer != null ? mediaServer.SiteRefId : Guid.Empty, out deviceType, out musicOnHoldId);
            // True for any type outside the four configured ones, including an unmatched number.
            return !IsConfiguredDevice(deviceType);
        }

        /// <summary>One outbound attempt of MakeCall: the session dials the destination (the retries stay with MakeCall).</summary>
        private Task MakeOutboundCall(IMediaRecord mediaRecord, string destination, bool isExternal, int timeout, string callerName,
            string callerNumber, bool waitForAnswer, List<string> variablesToExport, string callId)
        {
            // callId is used only for this log line; the base MakeCall does not receive it.
            Logger.Log(this, Level.Debug, "{0} - MakeCall - Destination: [{1}] - CallId: [{2}] - External: [{3}]", this, destination, callId, isExternal);
            return base.MakeCall(mediaRecord, destination, isExternal, timeout, callerName, callerNumber, waitForAnswer, variablesToExport);
        }

        /// <summary>
        /// A call from the IVR keeps its case: the case id is looked up by the caller's number when the
        /// record has none, and the case record in Elasticsearch is brought up to date for the queue.
        /// </summary>
        private void SetCaseIdAndUpdateElasticsearch(IMediaRecord mediaRecord, QueueBase queue, string callId)
        {
            // Fire and forget: the caller returns at once and is never told whether the update
            // succeeded. Exceptions are logged inside the task because nothing observes it.
            Task.Run(() =>
            {
                try
                {
                    var helper = CreateOmniChannelHelper(mediaRecord, callId);
                    // An existing case ID is kept. Only an empty one triggers a lookup by caller
                    // number (Ani), site and media.
                    if (string.IsNullOrEmpty(mediaRecord.GetVariableData<string>(SystemVariableConstants.CaseId)))
                    {
                        helper.UpdateCaseId(mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani),
                            mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId), mConfigProvider,
                            mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId));
                    }
                    // Elasticsearch is updated whether or not a case was found. The queue may be
                    // null when called from the overload below.
                    helper.UpdateElasticsearch(mConfigProvider, queue, callId, mNodeType);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            });
        }

        /// <summary>The call takes the case given (none: its case is looked up again), then Elasticsearch is updated.</summary>
        private void SetCaseIdAndUpdateElasticsearch(IMediaRecord mediaRecord, string caseId, string callId)
        {
            // A null caseId is stored as empty, which makes the asynchronous step look the case up
            // again by the caller's number.
            mediaRecord.UpdateVariableData(SystemVariableConstants.CaseId, caseId ?? string.Empty, false);
            // The cast picks the QueueBase overload; a bare null would be ambiguous between the
            // two three-argument overloads.
            SetCaseIdAndUpdateElasticsearch(mediaRecord, (QueueBase)null, callId);
        }

        private OmniChannelHelper CreateOmniChannelHelper(IMediaRecord mediaRecord, string callId)
        {
            // Email and mobile number are read by their literal variable names. A missing caller
            // name becomes empty; the other values are passed through as read.
            return new OmniChannelHelper(mRenvoVikDiagnostics, mediaRecord, callId,
                mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId),
                mediaRecord.GetVariableData<string>("<<Email>>"),
                mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani),
                mediaRecord.GetVariableData<string>("<<MobilePhoneNumber>>"),
                mediaRecord.GetVariableData<string>(SystemVariableConstants.CallerName) ?? string.Empty);
        }

        /// <summary>The caller's contact fills the omnichannel variables, and the call's case is found by number (and contact).</summary>
        private void UpdateOmniChannelVariables(IAudioVideoCallSession call, IMediaRecord mediaRecord)
        {
            try
            {
                var ani = mediaRecord.GetVariableData<string>(SystemVariableConstants.Ani);
                // GlobalCallId identifies the call when present; otherwise the session's own
                // CallId is used.
                var helper = CreateOmniChannelHelper(mediaRecord, call.GlobalCallId ?? call.CallId);
                var contact = helper.UpdateOmniChannelVariables(null);
                // With a matched contact, the number saved for the case lookup is "ani;contactId",
                // for example "5551234;42". Without a contact it is the bare ANI.
                var phoneNumberToSave = contact == null ? ani : string.Format("{0};{1}", ani, contact.Id);
                helper.UpdateCaseId(phoneNumberToSave, mediaRecord.GetVariableData<Guid>(SystemVariableConstants.SiteId), mConfigProvider,
                    mediaRecord.GetVariableData<Guid>(SystemVariableConstants.MediaId));
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, at Error level against the call, and the
                // call goes on without the omnichannel data.
                Log(Level.Error, call, "{0} - UpdateOmniChannelVariables failed: {1}", this, ex.Message);
            }
        }

        /// <summary>A SIP header named as a variable of the call's workflow ("X" for &lt;&lt;X&gt;&gt;) sets that variable.</summary>
        private void UpdateCustomVariables(IMediaRecord mediaRecord, Dictionary<string, string> sipHeaders)
        {
            // A call without SIP headers changes nothing.
            if (sipHeaders == null)
                return;

            foreach (var header in sipHeaders)
            {
                // Header "Region" maps to variable "<<Region>>". Only variables the workflow
                // already defines are updated; other headers are ignored, and no new variables are
                // created.
                var name = "<<" + header.Key + ">>";
                if (mediaRecord.GetVariable(name) != null)
                    mediaRecord.UpdateVariableData(name, header.Value, false);
            }
        }

        /// <summary>
        /// The queued conversation an agent's new call belongs to: the customer leg the agent's
        /// conversation is connected to while that one waits in queue, else the agent's conversation itself.
        /// </summary>
        private IAcdConversation GetQueuedConv(IAcdConversation conversation, IAudioVideoCallSession call, Agent fromAgent)
        {
            // A null conversation yields null. Otherwise the result is never null.
            if (conversation == null)
                return null;

            var otherPartyCallId = conversation.VoiceConversationSession?.OtherPartyCallId;
            var otherParty = string.IsNullOrEmpty(otherPartyCallId) ? null : mConversationMgr.GetConversation(otherPartyCallId, false);
            // The other party is preferred only while it is in Queued state. If it is missing,
            // unknown or in any other state, the agent's own conversation is returned.
            var queued = otherParty != null && otherParty.State == AcdConversationState.Queued ? otherParty : conversation;
            // call and fromAgent are used only for logging here. A null agent just logs an empty
            // name.
            Log(Level.Info, call, "{0} - Call from agent [{1}] joins queued conversation [{2}]", this, fromAgent?.Reporting, queued.ConversationId);
            return queued;
        }
    }
}

/*
 * Registers FreeSwitch dialable endpoints for SIP media servers, removes them, and starts the
 * outbound dialer once FreeSwitch is ready. StartFSOutboundDialer finds the platform connection
 * for the server's first member IP. A background retry loop then polls that connection until
 * FreeSwitch reports ready, and only after that are the outbound workflows evaluated. AddEndPoint
 * and RemoveEndPoint handle the same dialable variants for every member, so a removal undoes an
 * addition. The Answer override also records the call IDs of conference participants in a runtime
 * variable.
 */
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Common.Configuration;
using Polly;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;



namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : Common.MediaProviders.VoiceMediaProvider, Workflow.Common.Media.IFreeSwitchActions, Workflow.Common.Media.IVoiceActions, Workflow.Common.Media.IInteractiveActions, Workflow.Common.Media.IRoutingActions, MassTransit.Consumes<jaltaRen.Server.Messaging.OriginateConversation>.Context, MassTransit.Consumes<MassTransit.IConsumeContext<jaltaRen.Server.Messaging.OriginateConversation>>.All, MassTransit.Consumes<jaltaRen.Server.Messaging.AddDeviceToConference>.Context, MassTransit.Consumes<MassTransit.IConsumeContext<jaltaRen.Server.Messaging.AddDeviceToConference>>.All, MassTransit.Consumes<jaltaRen.Server.Messaging.WorkItemNativePhoneMessage>.Context, MassTransit.Consumes<MassTransit.IConsumeContext<jaltaRen.Server.Messaging.WorkItemNativePhoneMessage>>.All, MassTransit.Consumes<jaltaRen.Server.Messaging.Dtmf>.All
    {

        /// <summary>
        /// Does nothing past the log line unless the server has members and the first member has a
        /// non-empty IP with an open event socket. Any exception thrown while setting up is logged
        /// here and not rethrown. Exceptions inside the background task are not caught by this
        /// handler.
        /// </summary>
        private void StartFSOutboundDialer(SIPMediaServer sipMediaServer)
        {
            try
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Normal, "OutboundDialer - StartFSOutboundDialer for SipMediaServer: [{0}]", sipMediaServer.Name);

                var sipMediaServerMembers = mEntityCache.GetSipMediaServerMembers(sipMediaServer);

                if (sipMediaServerMembers.Any())
                {
                    UpdateOutboundDialerWf(sipMediaServer);

                    // Only the first member's IP is used to find the connection, even when the
                    // server has several members.
                    string ipAddress = sipMediaServerMembers.FirstOrDefault()!.ComputerIP!;

                    if (!string.IsNullOrEmpty(ipAddress))
                    {

                        var conn = mFreeSwitchPlatform.FetchPlaformConnectionByIP(ipAddress);

                        if (conn != null && conn!.mFSEventSocket != null)
                        {
                            // Runs on the thread pool so the endless readiness retry never blocks
                            // the caller.
                            Task.Run(() =>
                            {
                                // Each failed check waits a fixed five seconds and logs a warning
                                // before trying again. There is no limit on attempts, so retries
                                // stop only on success or on cancellation of
                                // auditFsReadinessToken.
                                var auditIfFreeSwitchIsReady = Policy.Handle<Exception>().WaitAndRetryForever(
                                    retryAttempt => TimeSpan.FromSeconds(5),
                                    (ex, timeSpan) =>
                                    {
                                        jaltaRen.Framework.Common.Logging.Logger.Log(Level.Warning, "OutboundDialer - StartFSOutboundDialer - {0} - Retrying in [{1}] secs", ex.Message, timeSpan.TotalSeconds);
                                    });

                                auditIfFreeSwitchIsReady.ExecuteAndCapture((context, ct) =>
                                {
                                    Logger.Log(Level.Normal, "OutboundDialer - StartFSOutboundDialer - Auditing if FreeSwitch is ready to Process Calls...");

                                    // Throwing here is what makes the policy schedule another
                                    // attempt. If the connection or socket became null, the check
                                    // counts as passed.
                                    if (conn is not null && conn.mFSEventSocket is not null && !conn.mFSEventSocket.IsFreeSwitchReady)
                                        throw new Exception("OutboundDialer - FreeSwitch is NOT ready to process calls.");

                                    Logger.Log(Level.Normal, "OutboundDialer - StartFSOutboundDialer - FreeSwitch is ready to Process Calls.");
                                    // The readiness token source is cancelled only after the check
                                    // passes, and before the outbound workflows are evaluated.
                                    CancelToken(auditFsReadinessTokenCancelTokenSource);
                                    EvaluateOutboundWfToStart(sipMediaServer);
                                }, new Context("AuditInProgressCallBackRequests"), auditFsReadinessToken);
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(e);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the IP addresses of all SIP media servers. When the
        /// enterprise uses site-based security, only servers with the same SiteRefId as the given
        /// server are included. For example, two matching servers with addresses a and b give
        /// "a,b". A null address becomes an empty entry between commas.
        /// </summary>
        private string GetAllAssociatedMediaServerIPAddresses(IMediaServer sipMediaServer)
        {
            var ipAddresses = new List<string?>();

            if (mEntityCache.GetEnterprise().UseSiteBasedSecurity)
                GetSipMediaServers().Where(ms => ms.SiteRefId == sipMediaServer.SiteRefId).ToList().ForEach(ms => ipAddresses.Add(ms.IPAddress));
            else
                GetSipMediaServers().ForEach(ms => ipAddresses.Add(ms.IPAddress));

            return string.Join(@",", ipAddresses);
        }

        private IEnumerable<SIPMediaServer> GetSipMediaServers()
        {
            return mEntityCache.GetMediaServersOfType<SIPMediaServer>();
        }

        /// <summary>
        /// For every member of the media server, registers the dialable with the platform and
        /// subscribes to that endpoint's incoming calls. If there are no members, an error is
        /// logged and nothing is registered.
        /// </summary>
        private void AddEndPoint(SIPMediaServer mediaServer, string? mediaServerIPAddresses, string dialable, bool isRoutingEndpoint)
        {
            var sipMediaServerMembers = GetSipMediaServerMembers(mediaServer);

            if (!sipMediaServerMembers.Any())
            {
                Logger.Log(this, Level.Error, "{0} - There was no sip media server member found for : [{1}] - Media: [{2}] ", this, dialable, mediaServer.Name);
            }
            sipMediaServerMembers.ForEach(ip =>
            {
                var dialableList = new List<string>() { dialable };
                // With a presence server configured, the dialable is also registered in its other
                // form, with the leading plus added or removed. For example, "+100" also registers
                // "100", and "100" also registers "+100".
                if (!string.IsNullOrEmpty(mediaServer.PresenceServer))
                {
                    if (dialable.StartsWith(@"+"))
                        dialableList.Add(dialable.Substring(1, dialable.Length - 1));
                    else
                        dialableList.Add(@"+" + dialable);
                }

                foreach (var d in dialableList)
                {
                    var newEndpoint = mFreeSwitchPlatform.AddEndpoint(mediaServer.ID, mediaServer.Name, mediaServerIPAddresses, ip, d, isRoutingEndpoint, mediaServer.IsDirectMediaEnabled);
                    if (newEndpoint is not null)
                    {
                        // The subscription is kept on the endpoint's Subscribed property. Calls
                        // are observed on the task pool and passed to InboundCallReceived with a
                        // null second argument.
                        newEndpoint.Subscribed = newEndpoint.ObserveIncomingCalls().SubscribeOn(TaskPoolScheduler.Default).Subscribe(call =>
                        {
                            InboundCallReceived(call, null);
                        });
                        Logger.Log(this, Level.Normal, "{0} - Subscribed to InboundCallReceived for Endoint: [{1}] - Media: [{2}] - fsHostIP: [{3}]", this, d, mediaServer.Name, ip);
                    }
                }
            });
        }

        /// <summary>
        /// Builds the same plus and no-plus variants as AddEndPoint, so both registered forms are
        /// removed. A log line is written only when the platform returns a removed endpoint.
        /// </summary>
        private void RemoveEndPoint(SIPMediaServer mediaServer, string dialable)
        {
            GetSipMediaServerMembers(mediaServer).ForEach(ip =>
            {
                var dialableList = new List<string>() { dialable };
                if (!string.IsNullOrEmpty(mediaServer.PresenceServer))
                {
                    if (dialable.StartsWith(@"+"))
                        dialableList.Add(dialable.Substring(1, dialable.Length - 1));
                    else
                        dialableList.Add(@"+" + dialable);
                }

                foreach (var d in dialableList)
                {
                    if (mFreeSwitchPlatform.RemoveEndpoint(mediaServer.ID, mediaServer.Name, ip, d) is not null)
                        Logger.Log(this, Level.Normal, "{0} - unSubscribing from InboundCallReceived for Endoint: [{1}] - Media: [{2}] - fsHostIP: [{3}]", this, d, mediaServer.Name, ip);
                }
            });
        }

        /// <summary>
        /// Looks up the server's endpoints by ID. When no entry matches, FirstOrDefault returns a
        /// default pair with a null Value, and nothing is done.
        /// </summary>
        private void UnloadMediaServer(IUniqueID? sipMediaServer)
        {
            if (sipMediaServer is not null)
            {
                var selectedProviders = mFreeSwitchPlatform.MediaEndpoints.FirstOrDefault(item => item.Key == sipMediaServer.ID);

                if (selectedProviders.Value is not null)
                {
                    // Each endpoint is stopped synchronously, one after another, before its entry
                    // is removed from MediaEndpoints and the enterprise report is sent.
                    selectedProviders.Value?.ForEach(item => item.Stop().Wait());
                    mFreeSwitchPlatform.MediaEndpoints.TryRemove(selectedProviders.Key, out _);
                    ReportDataToEnterprise(false, true);
                }
            }
        }

        /// <summary>
        /// Validates the session and answers through the base class first. Any exception, including
        /// one from the conference lookup, is logged and swallowed.
        /// </summary>
        public override void Answer(Workflow.Common.Media.IMediaRecord mediaRecord, TimeSpan actionTimeout)
        {
            try
            {
                var acdConversation = CheckAndGetCallSession(mediaRecord);
                base.Answer(mediaRecord, actionTimeout);

                if (acdConversation.VoiceConversationSession.IsInConference)
                {

                    // Blocks on the participant lookup and keeps only each participant's CallId.
                    // The session is cast to the FreeSwitch call session type to make this lookup.
                    var conferenceMembers = (acdConversation!.VoiceConversationSession as global::Elderix.PlatformGateway.Freeswitch.FreeswitchAudioVideoCallSession)!.GetConferenceParticipantInfos()!.Result!.ToList().Select(c => c.CallId);


                    // The participant call IDs are stored under the "<<ConferenceMemberCallIds>>"
                    // runtime variable. The variable is created if it does not exist yet.
                    var conferenceMembersVar = mediaRecord.CreateOrGetRuntimeVariable("<<ConferenceMemberCallIds>>");
                    mediaRecord.UpdateVariableData(conferenceMembersVar.ID, conferenceMembers, (Workflow.Common.Media.LittleCallVariable?)null, false);
                }

            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(e);
            }
        }
    }
}

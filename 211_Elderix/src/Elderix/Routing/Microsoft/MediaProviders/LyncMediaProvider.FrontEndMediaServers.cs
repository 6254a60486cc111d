/*
 * Brings a Lync front-end media server online on this host and hands its incoming calls to queue
 * workflows. Loading finds the local member and the server's first endpoint, checks the UCMA 4.0
 * runtime, and starts the UCMA platform. It then creates the presence controller, registers the
 * default endpoint and one endpoint per SIP queue, and starts the presence controller, then a
 * music engine. Each incoming call on a registered endpoint goes to HandleInQueueCall on its own
 * task. Music engines and presence controllers are stored per media server name in shared
 * dictionaries, and live call and endpoint counts are reported to the enterprise after a
 * successful start.
 */
namespace Elderix.Routing.Microsoft.MediaProviders
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Activities;
    using Common;
    using Common.Configuration;
    using Common.MediaProviders;
    using Common.Reporting.Data;
    using MassTransit;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.MediaServers;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Configuration.BusinessObjects.OCS;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Monitoring.Client;
    using jaltaRen.Monitoring.Client.Alarms;
    using jaltaRen.Server.Messaging;
    using Newtonsoft.Json;
    using PlatformGateway;
    using Workflow.Common.Media;
    using OCS = jaltaRen.Configuration.BusinessObjects.OCS;

    public partial class LyncMediaProvider : VoiceMediaProvider, IVoiceActions, IInteractiveActions, IRoutingActions, Consumes<AcdLoginRequest>.All
    {
        private OCS.FrontEndMediaServer GetLyncMediaServer(Guid mediaServerId)
        {
            // The `as` cast yields null when the cached device is some other kind of media server,
            // so callers must handle null.
            return mEntityCache.GetDevice<MediaServerBase>(mediaServerId) as OCS.FrontEndMediaServer;
        }

        private IEnumerable<OCS.FrontEndMediaServer> GetLyncMediaServers()
        {
            return mEntityCache.GetMediaServersOfType<OCS.FrontEndMediaServer>();
        }

        private void AddEndpoint(Guid mediaServerID, string mediaServerName, string mediaServerIPAddress, string uri, bool defaultEndpoint)
        {
            // The platform may return null for the endpoint; in that case no incoming-call
            // subscription is made.
            var endpoint = mUcmaPlatform.AddEndpoint(mediaServerID, mediaServerName, mediaServerIPAddress, uri, defaultEndpoint);

            if (endpoint != null)
            {
                Logger.Log(this, Level.Info, "Observing Incoming calls on endpoint: {0}", uri);
                // Each call is handed to a thread-pool task so the observable is not held while
                // the call is handled; the returned task is not awaited here.
                endpoint.ObserveIncomingCalls().Subscribe(call => Task.Run(() => HandleInQueueCall(call)));
            }
        }

        private void LoadFrontEndMediaServer(OCS.FrontEndMediaServer fms)
        {
            try
            {
                var frontEndMembers = fms.NodeMemberHelper.Members.Load();
                // Only the member flagged as local can host the platform on this machine; without
                // one nothing is started and an error is logged.
                var computerMember = frontEndMembers.FirstOrDefault<jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMember>(fmm => fmm.IsLocal);

                if (computerMember != null)
                {
                    // Only the first configured endpoint is used; if there is none this is null,
                    // and StartUcmaPlatform then declines to start.
                    var endpoint = fms.EndpointHelper.Members.Load().FirstOrDefault<OCS.Endpoint>();

                    // The music engine is started only when the platform started, because queued
                    // calls look up their hold music through it.
                    if (StartUcmaPlatform(endpoint, fms, computerMember))
                    {
                        StartMusicEngine(fms);
                    }
                }
                else
                {
                    Logger.Log(this, Level.Error, "{0} - Failed to Start Engine on [{1}] - Could not find a computer.", this, fms.Name);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed load does not propagate to the
                // caller.
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        ///     Unload Media Server
        /// </summary>
        /// <param name="fms">IEntity</param>
        /// <returns>Task</returns>
        private async Task UnLoadFrontEndMediaServer(IEntity fms)
        {
            // A null entity casts to null and is skipped by the check below.
            var mediaServer = (MediaServerBase)fms;

            if (mediaServer != null)
            {
                Logger.Log(this, Level.Info, "{0} - Received Media Server Unload Request from Enterprise.  Attempting to Unload [{1}].", this, mediaServer.Name);

                // Stop takes no argument, so the server's identity is used only for the log line
                // above.
                await Task.Run(() => Stop());
            }
        }

        private bool StartUcmaPlatform(OCS.Endpoint endpoint, OCS.FrontEndMediaServer fms, jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMember computerMember)
        {
            var ret = false;

            try
            {
                // The alarm is raised on a failed runtime check and cleared on a passing one, both
                // keyed by host name, so each start attempt refreshes its state.
                if (!UcmaHelper.IsUcma4Dot0RuntimeInstalled())
                {
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.UCMA40RuntimeNotInstalled, base.HostName);

                    Logger.Log(this, Level.Error, "{0} - UCMA Engine can not start. UCMA 4.0 is not installed", this);

                    return false;
                }

                mAlarmProvider.ClearAlarm(AlarmIdentifiers.UCMA40RuntimeNotInstalled, base.HostName);

                Logger.Log(this, Level.Info, "{0} - UCMA 4.0 is installed", this);

                var port = computerMember.TrustedApplicationPort;

                var applicationGruu = computerMember.ApplicationGruu;

                // Checked after the runtime test, so the runtime alarm is still updated when no
                // endpoint is configured.
                if (endpoint == null)
                {
                    Logger.Log(this, Level.Warn, "{0} - UCMA Engine will not start - No enpoint configured.", this);

                    return false;
                }

                Logger.Log(this, Level.Info, "{0} - Attempting to Start Ucma Engine for Endpoint [{1}] on [{2}:{3}].", this, endpoint.Sip, computerMember.ComputerIP, port);

                // The platform start runs only when this call returns false; otherwise ret stays
                // false. After the start succeeds the same helper is called again with the two
                // flags reversed.
                if (!CheckAndSetMediaServerOfflineAlarm(PlatformType.MSLync, fms, true, false))
                {
                    // ApplicationEndpoints is left empty because endpoints are added one by one
                    // through AddEndpoint after startup; the local FQDN comes from a DNS lookup of
                    // localhost.
                    var ucmaSettings = new UcmaPlatformSettings
                    {
                        ApplicationUserAgentName = endpoint.Name,
                        CertificateName = string.Empty,
                        TrustedApplicationServiceGruu = applicationGruu,
                        LocalMachineFqdn = System.Net.Dns.GetHostEntry("localhost").HostName,
                        TrustedApplicationPort = port,
                        ApplicationEndpoints = new string[0],
                        LyncServerFqdn = fms.PoolFQDN,
                        LyncServerPort = fms.Port
                    };

                    // Wait blocks until startup finishes; a startup failure is rethrown here,
                    // caught below, and the method returns false.
                    mUcmaPlatform.Startup(ucmaSettings).Wait();

                    // Created before the endpoints are added below, so its subscription to the
                    // platform's SIP endpoint stream is in place when those additions occur.
                    var presenceControl = InitializePresenceController(fms, mUcmaPlatform);

                    Logger.Log(this, Level.Info, "Successfully started the Ucma platform");

                    // The server's own SIP address is registered as the default endpoint; each
                    // queue's dialable address below is registered as non-default.
                    AddEndpoint(fms.ID, fms.Name, fms.IPAddress, endpoint.Sip, true);

                    // These are queues across all Lync node types, not only those assigned to this
                    // server.
                    var queues = GetLyncQueues();

                    queues.ForEach(q => AddEndpoint(fms.ID, fms.Name, fms.IPAddress, q.Dialable, false));

                    StartPresenceController(mUcmaPlatform, presenceControl);

                    Logger.Log(this, Level.Info, "{0} - Successfully Started Ucma platform.", this);

                    CheckAndSetMediaServerOfflineAlarm(PlatformType.MSLync, fms, false, true);

                    UpdateOutboundDialerWf(fms);

                    // Reports the call and endpoint counts now that the endpoints exist.
                    ReportDataToEnterprise();

                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return ret;
        }

        private IEnumerable<SIPQueue> GetLyncQueues()
        {
            // Queues of other concrete types are dropped by the OfType filter.
            return this.mEntityCache.GetDevicesByMediaServerTypes<QueueBase>(MediaServerCollection.LyncNodeTypes).OfType<SIPQueue>();
        }

        private async Task RunInqueueWorkflow(IAudioVideoCallSession call, QueueBase queue)
        {
            // The caller waits in a conference on the queue's endpoint, with the queue's hold music.
            var endpoint = mUcmaPlatform.MediaEndpoints.Values.SelectMany(e => e).FirstOrDefault(e => e.Uri == queue.Dialable);
            // The endpoint is the registered one whose URI equals the queue's dialable address, or
            // null when none matches; the music endpoint is null when no music engine serves the
            // queue.
            var queuedCall = new jaltaRen.Routing.Microsoft.MediaProviders.UcmaQueuedAudioVideoCallSession(endpoint, call, FindLyncMusicEndpointByQueue(queue.Dialable)) { LocalEndpoint = endpoint, ToUri = call.ToUri, FromUri = call.FromUri };

            var media = CreateMediaRecord(queue, queuedCall);

            // The conversation is created and its events registered before the call is answered,
            // so events raised by answering are caught.
            var conversation = this.mConversationMgr.CreateConversation(queuedCall, this, media, true);
            RegisterCallEvents(conversation);

            // Opens in Band3 Communicator or when in correct region of Communicator.
            await queuedCall.Answer();

            // Delay to allow the last speaker play out before Enqueueing and Music Queueing
            await Task.Delay(TimeSpan.FromSeconds(2));

            // Start inqueue workflow
            System.Activities.WorkflowApplication workflowApplication;
            await this.mWorkflowProvider.RunInqueueWorkflow(media, queue.ID, out workflowApplication, this);

            Logger.Log(this, Level.Verbose, "{0} - Started InQueue Workflow for Call [{1} | {2}]", this, call.CallId, conversation.ConversationId);
        }
        
        protected void ReportDataToEnterprise(bool resetSessionCount = false, bool resetEngineCount = false)
        {
            
            try
            {
                // Either count can be forced to zero. The engine count is the number of value
                // collections in MediaEndpoints, not the endpoints inside them: two collections
                // holding three endpoints each report 2.
                var args = new SIPDataEventArgs(HostName, resetSessionCount ? 0 : GetNumberOfLiveCalls(), resetEngineCount ? 0 : mUcmaPlatform.MediaEndpoints.Values.Count());

                mInqueueDataService.SendSIPData(args);
            }
            catch (Exception ex)
            {
                // Reporting failures are only logged as warnings, so they never abort the start
                // sequence that calls this.
                Logger.Log(this, Level.Warn, "{0} - Unable to report Lync data to Enterprise. {1}", this, ex.Message);
            }
        }

        private int GetNumberOfLiveCalls()
        {
            // Only conversations that have a voice session count as live calls.
            return mConversationMgr.GetAllConversations.Count(c => c.Value.VoiceConversationSession != null);
        }

        private void StartMusicEngine(MediaServerBase fms)
        {
            Logger.Log(this, Level.Info, "{0} - Attempting to Start MusicEngine for Media Server [{1}].", this, fms.Name);

            global::Elderix.MusicEngine.MusicEngine musicEngine = null;
            IEnumerable<QueueBase> queues = null;

            var reasonFailed = string.Empty;

            // The lock makes the name check and insert atomic, so at most one engine exists per
            // media server name even under concurrent loads.
            lock (this.mMusicEnginesLock)
            {
                if (!this.mMusicEngines.ContainsKey(fms.Name))
                {
                    queues = this.mConfigProvider.EntityCache.GetDevicesByMediaServerId<QueueBase>(fms.ID);

                    // No engine is created for a server with no queues, since there would be no
                    // hold music to serve.
                    if (queues.Any())
                    {
                        musicEngine = new global::Elderix.MusicEngine.MusicEngine(MediaPlatformType.Lync, this.mAlarmProvider) { Name = fms.Name, MediaServerRefId = fms.ID };
                        this.mMusicEngines.TryAdd(fms.Name, musicEngine);
                    }
                    else
                    {
                        reasonFailed = "There is no Queue Configured";
                    }
                }
                else
                {
                    reasonFailed = "The Same MusicEngine has been Started";
                }
            }

            // Initialization runs outside the lock, so a slow start does not block other servers;
            // if it throws, the engine stays registered under the server name.
            if (musicEngine != null)
            {
                try
                {
                    musicEngine.Initialize(queues, fms.FKMusicOnHoldPlaylist, this.mConfigProvider);
                    // Example: three queues and an empty playlist key log "[3] Queues without
                    // Default Playlist".
                    Logger.Log(this, Level.Info, "{0} - Successfully Started MusicEngine for Media Server [{1}]. [{2}] Queues {3} Default Playlist on Media Server.", this, fms.Name, queues.Count(), fms.FKMusicOnHoldPlaylist == Guid.Empty ? "without" : "with");
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }
            else
            {
                Logger.Log(this, Level.Warn, "{0} - Skipped to Start MusicEngine for [{1}] - Error: {2} ", this, fms.Name, reasonFailed);
            }
        }

        /// <summary>
        ///     Stop All MusicEngines
        /// </summary>
        /// <returns>Task</returns>
        private async Task StopMusicEngines()
        {            
            // Each engine is looked up by key and all are stopped concurrently; the task completes
            // when every stop has finished.
            await Task.WhenAll(mMusicEngines.Keys.Select(id => StopMusicEngine(mMusicEngines[id])));
        }

        /// <summary>
        /// Attempt to find a matching Music Endpoint given a dialed queue that is in hold.
        /// </summary>
        /// <param name="queue">the dialed queue name we are trying to find the music endpoint uri for.</param>
        /// <returns>null or a matching IEndpoint object</returns>
        private global::Elderix.PlatformGateway.IEndpoint FindLyncMusicEndpointByQueue(string queue)
        {
            Logger.Log(this, Level.Verbose, "{0} - Try to Find MusicEngine for [{1}]. ", this, queue);
            global::Elderix.PlatformGateway.IEndpoint endpoint = null;

            // Find if we have an ME engine associated with the dialed number.
            foreach (var key in mMusicEngines.Values)
            {
                endpoint = key.GetEndpoint(queue);
                if (endpoint != null)
                {
                    break;
                }
            }

            return endpoint;
        }
        
        private IPresenceManager InitializePresenceController(OCS.FrontEndMediaServer fms, UcmaPlatform ucmaPlatform)
        {
            Logger.Log(this, Level.Info, "{0} - Attempting to Start PresenceController for Media Server [{1}].", this, fms.Name);

            IPresenceManager presenceControl = null;

            // A second call for the same server name leaves presenceControl null, so no
            // subscription or initialization happens and StartPresenceController does nothing.
            if (!mPresenceControllers.ContainsKey(fms.Name))
            {
                presenceControl = new LyncPresenceManager
                {
                    MediaServerName = fms.Name,
                    SiteID = fms.SiteRefId,
                    MediaServerId = fms.ID
                };

                mPresenceControllers.TryAdd(fms.Name, presenceControl);
            }
            else
            {
                Logger.Log(this, Level.Warn, "{0} - The Same PresenceController has been Started. [{1}].", this, fms.Name);
            }

            if (presenceControl != null)
            {
                // Queue endpoint additions and removals on the platform are mirrored into the
                // controller; other collection actions such as Replace or Reset are ignored.
                ucmaPlatform.UcmaSipEndpointStream.Subscribe(
                    item =>
                    {
                        if (item.Action == NotifyCollectionChangedAction.Add)
                        {
                            presenceControl.AddQueueEndpoint(item.NewItems);
                        }
                        else if (item.Action == NotifyCollectionChangedAction.Remove)
                        {
                            presenceControl.RemoveQueueEndpoint(item.OldItems);
                        }
                    });

                // The controller receives the collaboration platform and the Lync server FQDN and
                // port taken from the settings the platform was started with.
                presenceControl.Initialize(mRealtimeProvider,
                    mConfigProvider,
                    mAlarmProvider,
                    ucmaPlatform.PlatformConnection.CollaborationPlatform,
                    ucmaPlatform.PlatformConnection.UcmaSettings.LyncServerFqdn,
                    ucmaPlatform.PlatformConnection.UcmaSettings.LyncServerPort,
                    mEntityCache);
            }

            return presenceControl;
        }

        private void StartPresenceController(UcmaPlatform ucmaPlatform, IPresenceManager presenceControl)
        {
            try
            {
                // A null controller, from a duplicate server name, is skipped without logging.
                if (presenceControl != null)
                {
                    presenceControl.Start();

                    Logger.Log(this, Level.Info, "{0} - Successfully Started PresenceController for Media Server [{1}]. Lync Pool FQDN [{2}] Port [{3}].",
                        this, ucmaPlatform.PlatformConnection.UcmaSettings.LocalMachineFqdn, ucmaPlatform.PlatformConnection.UcmaSettings.LyncServerFqdn, ucmaPlatform.PlatformConnection.UcmaSettings.LyncServerPort);
                }
            }
            catch (Exception ex)
            {
                // A failed start is logged and swallowed, so the platform start still completes
                // and is reported.
                Logger.Log(this, ex);
            }
        }

        private IMediaRecord CreateMediaRecord(QueueBase queue, IAudioVideoCallSession call)
        {
            // Find media server.
            var mediaServer =
                mConfigProvider.LyncMediaServers.Query<MediaServerBase>(
                    ms => ms.FirstOrDefault(m => m.ID == queue.MediaEntityID().MediaServerRefID));

            // A server that is not a front-end media server passes null to GetOrCreateMediaRecord.
            var mediaRecord = GetOrCreateMediaRecord(mediaServer as OCS.FrontEndMediaServer, call);

            if (mediaRecord != null)
            {
                // The call's ID is stored as the GlobalCallId variable on the record; when no
                // record is produced, null is returned unchanged.
                mediaRecord.UpdateVariableData("<<GlobalCallId>>", call.CallId);
            }

            return mediaRecord;
        }
    }
}

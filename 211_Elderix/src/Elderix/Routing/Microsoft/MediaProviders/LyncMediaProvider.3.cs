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
        /// <summary>
        /// Returns null when the device with this ID is not a front-end media server, because the
        /// cast uses "as".
        /// </summary>
        private OCS.FrontEndMediaServer GetLyncMediaServer(Guid mediaServerId)
        {
            return mEntityCache.GetDevice<MediaServerBase>(mediaServerId) as OCS.FrontEndMediaServer;
        }

        private IEnumerable<OCS.FrontEndMediaServer> GetLyncMediaServers()
        {
            return mEntityCache.GetMediaServersOfType<OCS.FrontEndMediaServer>();
        }

        private void AddEndpoint(Guid mediaServerID, string mediaServerName, string mediaServerIPAddress, string uri, bool defaultEndpoint)
        {
            var endpoint = mUcmaPlatform.AddEndpoint(mediaServerID, mediaServerName, mediaServerIPAddress, uri, defaultEndpoint);

            if (endpoint != null)
            {
                Logger.Log(this, Level.Info, "Observing Incoming calls on endpoint: {0}", uri);
                // Each incoming call is handed to its own background task, so a slow or failing
                // call never holds up the observable stream for the calls that follow on this
                // endpoint.
                endpoint.ObserveIncomingCalls().Subscribe(call => SafeTask.Run(() => InboundCallReceived(call)));
            }
        }

        private void LoadFrontEndMediaServer(OCS.FrontEndMediaServer fms)
        {
            try
            {
                var frontEndMembers = fms.NodeMemberHelper.Members.Load();
                // Only the member flagged as local to this machine can host the platform. When no
                // member is local, nothing is started and only an error is logged.
                var computerMember = frontEndMembers.FirstOrDefault(fmm => fmm.IsLocal);

                if (computerMember != null)
                {
                    // Only the first configured endpoint is used. A missing endpoint is passed on
                    // as null, and StartUcmaPlatform rejects it.
                    var endpoint = fms.EndpointHelper.Members.Load().FirstOrDefault();

                    // The music engine starts only after the platform has come up, so a failed
                    // platform start also leaves this server without hold music.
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
            // A direct cast, so an entity that is not a MediaServerBase throws here rather than
            // reaching the null check.
            var mediaServer = (MediaServerBase)fms;

            if (mediaServer != null)
            {
                Logger.Log(this, Level.Info, "{0} - Received Media Server Unload Request from Enterprise.  Attempting to Unload [{1}].", this, mediaServer.Name);

                // This shuts down the whole provider, not just the named server.
                await Shutdown();
            }
        }

        private bool StartUcmaPlatform(OCS.Endpoint endpoint, OCS.FrontEndMediaServer fms, OCS.FrontEndMediaServerMember computerMember)
        {
            var ret = false;

            try
            {
                // The runtime check runs before anything else. Its alarm is raised on failure and
                // cleared on success, so the alarm always reflects the latest attempt.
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

                if (endpoint == null)
                {
                    Logger.Log(this, Level.Warn, "{0} - UCMA Engine will not start - No enpoint configured.", this);

                    return false;
                }

                Logger.Log(this, Level.Info, "{0} - Attempting to Start Ucma Engine for Endpoint [{1}] on [{2}:{3}].", this, endpoint.Sip, computerMember.ComputerIP, port);

                // The platform starts only when this check returns false. After a successful
                // start, the same helper is called again at the end with the opposite flags.
                if (!CheckAndSetMediaServerOfflineAlarm(PlatformType.Lync, fms, true, false))
                {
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

                    // Blocks until the platform is up. Endpoints and presence depend on it, so a
                    // failed startup throws, drops to the catch, and the method returns false.
                    mUcmaPlatform.Startup(ucmaSettings).Wait();

                    // The presence manager is created and subscribed to endpoint changes before
                    // any endpoint is added. That way the default and queue endpoints added below
                    // reach it through the stream.
                    var presenceControl = InitializePresenceController(fms, mUcmaPlatform);

                    Logger.Log(this, Level.Info, "Successfully started the Ucma platform");

                    // The configured endpoint is registered as the default. Every SIP queue on a
                    // Lync node is then registered as a non-default endpoint, keyed by its
                    // dialable address.
                    AddEndpoint(fms.ID, fms.Name, fms.IPAddress, endpoint.Sip, true);

                    var queues = GetLyncQueues();

                    queues.ForEach(q => AddEndpoint(fms.ID, fms.Name, fms.IPAddress, q.Dialable, false));

                    // Presence is started only after all endpoints are registered.
                    StartPresenceController(mUcmaPlatform, presenceControl);

                    Logger.Log(this, Level.Info, "{0} - Successfully Started Ucma platform.", this);

                    CheckAndSetMediaServerOfflineAlarm(PlatformType.Lync, fms, false, true);

                    TryAddRemoveOutboundDialer(fms, true);

                    // The count sent here includes the endpoints just added.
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
            return this.mEntityCache.GetDevicesByMediaServerTypes<QueueBase>(MediaServerCollection.LyncNodeTypes).OfType<SIPQueue>();
        }

        private async Task RunInboundWorkflow(IAudioVideoCallSession call, OCS.FrontEndMediaServer mediaServer, Guid workflowId)
        {
            // The call is accepted and answered before the conversation is recorded. This lets the
            // presence offer and the later lookup by CallId find it.
            call.Accept(global::Elderix.PlatformGateway.Ucma.AudioVideoCallMcuType.Conferencing);
            call.Answer(mConfigProvider.PlatformSettings);
            
            this.mConversationManager.AddConversation(call.CallId, this.CreateMediaRecord(mediaServer, call), call.Contact.Uri);

            // If no active computer member is found, the media server name is used in place of the
            // computer name.
            var computerMember = mediaServer.ComputerMemberHelper.Lookup(mediaServer.ActiveMembers);

            // Update this call's state to "offering", so that clients subscribed to Contact's presence will be able to get this update.
            this.mPresenceControllers[mediaServer.Name].Offer(call.Contact.Uri, mediaServer.Name, computerMember != null ? computerMember.ComputerName : mediaServer.Name);

            await call.WaitForEstablishment();

            // Delay to allow the last speaker play out
            await Task.Delay(TimeSpan.FromSeconds(2));
            
            var conversation = mConversationManager.GetConversation(call.CallId);
            var media = new Media(call.CallId);
            
            // This is sent without awaiting the reply. The log below records that the resume was
            // requested, not that it completed.
            mMessageQueue.SendRequestAsync<RoutingCompletedResponse>(new ResurrectWorkflowRequest(workflowId));
            
            Logger.Log(this, Level.Verbose, "{0} [{1}] - Started Inbound Workflow for Call [{2} | {3}]", this, call.GetType(), conversation.Caller, media.Id);
        }

        private async Task RunInqueueWorkflow(IAudioVideoCallSession call, QueueBase queue)
        {
            var media = new Media(call.CallId);

            var conversation = this.mConversationManager.GetConversation(call.CallId);

            call.Accept(global::Elderix.PlatformGateway.Ucma.AudioVideoCallMcuType.Conferencing);

            // Opens in Band3 Communicator or when in correct region of Communicator.
            call.Answer(this.mConfigProvider.PlatformSettings);

            await call.WaitForEstablishment();

            // Delay to allow the last speaker play out before Enqueueing and Music Queueing
            await Task.Delay(TimeSpan.FromSeconds(2));

            // Start inqueue workflow
            var activityRequest = new WorkflowActivityRequest
            {
                WorkflowID = media["<<WorkflowID>>"].ToString(),
                ActivityKey = queue.ActivityKey,
                EnablePatternNotification = false
            };

            WorkflowActivityResponse rsp;
            // Blocks until the queue workflow replies. The navigate event below is published only
            // after that reply.
            this.mMessageQueue.SendRequest(activityRequest, out rsp);

            // Last call activity should be navigate since the workflow has returned.
            this.mEventQueueProvider.PublishCallNavigate(call.CallId, conversation.Caller, queue.Extension, media);
            
            Logger.Log(this, Level.Verbose, "{0} - Started InQueue Workflow for Call [{1} | {2}]", this, call.CallId, media.Id);
        }
        
        private async Task InboundCallReceived(IAudioVideoCallSession call)
        {
            Logger.Log(this, Level.Verbose, "{0} - Incoming Call: {1}.", this, call.CallId);

            // If the contact is known, load the extended attributes - requires contact search permissions
            if (string.IsNullOrEmpty(call.Contact.FirstName) && string.IsNullOrEmpty(call.Contact.LastName))
            {
                call.Contact.AttributesEnabled = ContactAttributes.Extended;
                call.Contact.Load();
            }

            // Create media object and store it in the call history.
            var dialable = call.Uri.Split(new string[] { "@", ":" }, StringSplitOptions.RemoveEmptyEntries)[1];

            try
            {
                var mediaServer = GetMediaServerFromPlatformEndpoint((Listener) call.Endpoint);

                var mediaServerConfig = GetLyncMediaServer(mediaServer.ID);

                // A queue matches only when both its media server and its dialable match, so the
                // same dialable can route to different queues on different servers.
                var queue =
                    this.mConfigProvider.NonResidentManagedAcdQueues.Items.SelectMany(pair => pair.Value)
                        .FirstOrDefault(aq => aq.MediaServerID == mediaServer.ID && aq.Dialable == dialable);

                // Supports same queue on different media servers
                if (queue != null)
                {
                    // Queue
                    Logger.Log(this, Level.Info, "{0} - Found a NRACD Queue for URL [{1}]", this, dialable);

                    await RunInqueueWorkflow(call, queue);
                }
                else
                {
                    // Inbound
                    Logger.Log(this, Level.Info, "{0} - No NRACD Queue for URL [{1}]", this, call.Uri);

                    var inboundRequest = new RunWorkflowActivityRequest
                    {
                        Activity = mediaServerConfig.InboundActivity,
                        Arguments = new Dictionary<string, object>
                        {
                            { "<<Dialed>>", dialable },
                            { "<<TimeOfCall>>", DateTime.Now },
                            { "<<GlobalCallId>>", call.CallId },
                            { "<<NRACDQueue>>", string.Empty }
                        },
                        CallFlowID = mediaServerConfig.FKCallFlowInbound
                    };

                    // The inbound call-flow is started first. Answering the call happens in the
                    // reply callback, once the new workflow ID is known.
                    this.mMessageQueue.SendRequest<RunWorkflowActivityRequest, RunWorkflowActivityResponse>(inboundRequest, (request, response) => this.RunInboundWorkflow(call, mediaServerConfig, response.WorkflowID));
                }
            }
            catch (Exception ex)
            {
                // On any failure, the call-end event is published and the call is dropped, so no
                // half-handled call stays open.
                mEventQueueProvider.PublishCallEnd(call.CallId);

                // End the call
                call.EndCall();

                Logger.Log(this, Level.Error, "{0} - An Error Occured Processing a Platform Event [{1}]", this, ex.Message);
            }
        }
        protected void ReportDataToEnterprise(bool resetSessionCount = false, bool resetEngineCount = false)
        {
            
            try
            {
                // The reset flags let a caller report zero for sessions or engines without
                // counting them, for example during shutdown.
                var args = new SIPDataEventArgs(HostName, resetSessionCount ? 0 : GetNumberOfLiveCalls(), resetEngineCount ? 0 : mUcmaPlatform.MediaEndpoints.Values.Count());

                mInqueueDataService.SendSIPData(args);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warn, "{0} - Unable to report Lync data to Enterprise. {1}", this, ex.Message);
            }
        }

        private int GetNumberOfLiveCalls()
        {
            return mConversationManager.ConversationVoiceCount;
        }

        private void StartMusicEngine(MediaServerBase fms)
        {
            Logger.Log(this, Level.Info, "{0} - Attempting to Start MusicEngine for Media Server [{1}].", this, fms.Name);

            global::Elderix.MusicEngine.MusicEngine musicEngine = null;
            IEnumerable<QueueBase> queues = null;

            var reasonFailed = string.Empty;

            // The check and the insert run under one lock, so two concurrent starts for the same
            // server cannot both create an engine. Engines are keyed by server name, not ID.
            lock (this.mMusicEnginesLock)
            {
                if (!this.mMusicEngines.ContainsKey(fms.Name))
                {
                    queues = this.mConfigProvider.EntityCache.GetDevicesByMediaServerId<QueueBase>(fms.ID);

                    // No engine is created for a server with no queues. A later reset will try
                    // again.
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

            if (musicEngine != null)
            {
                try
                {
                    // Initialization runs outside the lock. If it throws, the engine stays
                    // registered in the dictionary even though it is not initialized.
                    musicEngine.Initialize(queues, fms.FKMusicOnHoldPlaylist, this.mConfigProvider);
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

        private async Task ResetMusicEngine(MediaServerBase fms)
        {
            IMusicEngine value = null;

            // The old engine is removed before it is stopped. This lets StartMusicEngine build a
            // fresh one rather than skip with "already started".
            if (this.mMusicEngines.TryRemove(fms.Name, out value))
            {
                await StopMusicEngine(value);
            }

            this.StartMusicEngine(fms);
        }

        private async Task ResetMusicEngine(QueueBase queue)
        {
            // Only servers listed as SIP media servers are searched. A queue on any other server
            // is logged and left unreset.
            var fms = mConfigProvider.SipMediaServers.Query<MediaServerBase>(ms => ms.FirstOrDefault(m => m.ID == queue.MediaEntityID().MediaServerRefID));
            if (fms != null)
            {
                await ResetMusicEngine(fms);
            }
            else
            {
                Logger.Log(this, Level.Warn, "{0} - Could not find associated Sip Media Server for Queue {1}.", this, queue.Extension + "@" + queue.Dialable);
            }
        }
        
        private async Task ResetMusicEngine(ICollection<Playlist> playlists)
        {
            foreach (var playlist in playlists)
            {
                // One reset runs per changed playlist, so several playlists on one server restart
                // that engine several times.
                var fms = mConfigProvider.SipMediaServers.Query<MediaServerBase>(
                    ms => ms.FirstOrDefault(m => m.ID == playlist.MediaServerRefId));
                
                if (fms != null)
                {
                    await ResetMusicEngine(fms);
                }
                else
                {
                    Logger.Log(this, Level.Warn, "{0} - Could not find associated Media Server for Playlist {1}.", this, playlist.Name + "@" + playlist.SiteName);
                }
            }
        }

        private async Task ResetMusicEngine(ICollection<PlaylistMember> playlistMembers)
        {
            foreach (var playlistMember in playlistMembers)
            {
                // This is awful, but I imagine this notification feature for playlists will be re-worked at some point
                // for all media types, so until then, jam it in here
                var fms = mConfigProvider.SipMediaServers.Query<MediaServerBase>(ms => ms.FirstOrDefault(m => m.Playlists.Items.ContainsKey(playlistMember.PlaylistID)));

                if (fms != null)
                {
                    await this.ResetMusicEngine(fms);
                }
                else
                {
                    Logger.Log(this, Level.Warn, "{0} - Could not find associated Media Server for PlaylistMember {1}.", this, playlistMember.Name + "@" + playlistMember.FK_PlaylistID);
                }
            }
        }
        
        /// <summary>
        ///     Reset the Music Engine by associating the reloaded Music Queues and Playlists with the running engine.
        /// </summary>
        /// <param name="fms">MediaServerBase</param>
        private async Task ResetMusicEngine(MediaServerBase fms, IMusicEngine musicEngine, List<QueueBase> changedQueues, IEnumerable<Playlist> changedPlaylists)
        {
            try
            {
                foreach (var musicQueue in changedQueues)
                {
                    // Changed queues always take the server's default hold playlist, replacing any
                    // playlist they carried before.
                    musicQueue.PlaylistRefId = fms.FKMusicOnHoldPlaylist;

                    musicEngine.ModifyMusicQueue(musicQueue);
                }

                // Each queue the engine holds is either attached or deleted, depending on
                // ShouldAttachToZENVAFEN. The checks run concurrently.
                await Task.WhenAll(musicEngine.GetAllMusicQueues().Select(async mq =>
                    {
                        if (await ShouldAttachToZENVAFEN(mq.Dialable))
                        {
                            musicEngine.AttachMusicQueueToZENVAFEN(mq.PlaylistRefId, mq.Dialable);
                        }
                        else
                        {
                            musicEngine.DeleteMusicQueue(mq.Dialable);
                        }
                    }));

                foreach (var playlist in changedPlaylists)
                {
                    musicEngine.ModifyPlaylist(playlist);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        ///     Stop All MusicEngines
        /// </summary>
        /// <returns>Task</returns>
        private async Task StopMusicEngines()
        {            
            // This reads the live dictionary without removing entries, so stopped engines stay
            // registered.
            await Task.WhenAll(mMusicEngines.Keys.Select(id => StopMusicEngine(mMusicEngines[id])));
        }

        /// <summary>
        ///     Stop A MusicEngine
        /// </summary>
        /// <param name="musicEngine">IMusicEngine</param>
        /// <returns>Task</returns>
        private static async Task StopMusicEngine(IMusicEngine musicEngine)
        {
            try
            {
                // A null engine is ignored. Shutdown errors are logged and not rethrown, so one
                // failing engine does not fail the others in StopMusicEngines.
                if (musicEngine != null)
                {
                    var serverName = musicEngine.Name;

                    await musicEngine.ShutdownAsync();

                    Logger.Log(null, Level.Info, "Successfully Shutdown MusicEngine for Queue [{0}]", serverName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(null, ex);
            }
        }
        
        /// <summary>
        /// Attempt to find a matching Music Endpoint given a dialed queue that is in hold.
        /// </summary>
        /// <param name="queue">the dialed queue name we are trying to find the music endpoint uri for.</param>
        /// <returns>null or a matching IEndpoint object</returns>
        private IEndpoint FindLyncMusicEndpointByQueue(string queue)
        {
            Logger.Log(this, Level.Verbose, "{0} - Try to Find MusicEngine for [{1}]. ", this, queue);
            IEndpoint endpoint = null;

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

            // When a controller for this server name already exists, null is returned. In that
            // case no subscription, initialization or start happens for this call.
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
                // Keeps the presence manager's set of queue endpoints in step with endpoints added
                // to or removed from the platform. Other change kinds are ignored.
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
                if (presenceControl != null)
                {
                    presenceControl.Start();

                    Logger.Log(this, Level.Info, "{0} - Successfully Started PresenceController for Media Server [{1}]. Lync Pool FQDN [{2}] Port [{3}].",
                        this, ucmaPlatform.PlatformConnection.UcmaSettings.LocalMachineFqdn, ucmaPlatform.PlatformConnection.UcmaSettings.LyncServerFqdn, ucmaPlatform.PlatformConnection.UcmaSettings.LyncServerPort);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private IMediaRecord CreateMediaRecord(QueueBase queue, IAudioVideoCallSession call)
        {
            // Find media server.
            var mediaServer =
                mConfigProvider.LyncMediaServers.Query<MediaServerBase>(
                    ms => ms.FirstOrDefault(m => m.ID == queue.MediaEntityID().MediaServerRefID));

            // The media server is looked up among the Lync media servers. If it is not a front-end
            // server, null is passed on to GetOrCreateMediaRecord.
            var mediaRecord = GetOrCreateMediaRecord(mediaServer as OCS.FrontEndMediaServer, call);

            if (mediaRecord != null)
            {
                // The call ID is stamped only when a record exists. A null record is returned to
                // the caller as it is.
                mediaRecord.UpdateVariableData("<<GlobalCallId>>", call.CallId);
            }

            return mediaRecord;
        }
    }
}

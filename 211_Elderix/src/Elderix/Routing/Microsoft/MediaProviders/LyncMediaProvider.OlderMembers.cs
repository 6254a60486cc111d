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
        // LyncMediaProvider.FrontEndMediaServers' older members, moved here unchanged: .InboundAndInQueueCalls, .MusicEngine and .EventsAndCallSupport hold the built forms of the same signatures
        // (HandleInQueueCall takes InboundCallReceived's callers; RunInqueueWorkflow is built in .FrontEndMediaServers on the current calls).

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
    }
}

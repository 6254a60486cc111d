namespace Elderix.Routing.Microsoft.MediaProviders
{
    using System;
    using System.Activities;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Timers;
    using global::Elderix.Routing.Common;
    using global::Elderix.Routing.Common.MediaProviders;
    using global::Elderix.Routing.Common.WorkflowExtensions;
    using global::Elderix.Routing.Workflow.Common.Media;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using global::Microsoft.Rtc.Collaboration;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.OCS;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Routing.Microsoft.MediaProviders;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Application.Data;
    using global::Elderix.PlatformGateway;

    /// <summary>
    /// This is the Microsft Lync Specific MediaProvider called by the WWE Activity Set: SystemPrimitives.CM.LyncMessaging.Activities
    /// </summary>
    public partial class LyncMediaProvider :
        VoiceMediaProvider,
        IVoiceActions,
        IInteractiveActions,
        IRoutingActions,
        MassTransit.Consumes<AcdLoginRequest>.All
    {
        #region event publish callbacks

        /// <summary>
        /// This is the method for grabbing the Media Server and performing the music stop.
        /// </summary>
        private async Task StopMusicOnServerIsDown()
        {
            // Engines are stopped one at a time, each awaited before the next. StopMusicEngine
            // absorbs its own exceptions, so one failing engine does not stop the rest from being
            // shut down.
            foreach (var musicEngine in this.mMusicEngines.Values)
            {
                await StopMusicEngine(musicEngine);
            }
        }

        /// <summary>
        /// This method will Stop/Shutdown the Music Engine.
        /// </summary>
        /// <param name="musicEngine">the Music Engine to be stopped</param>
        private async static Task StopMusicEngine(IMusicEngine musicEngine)
        {
            // Exceptions are logged and swallowed so that shutdown can carry on past an engine
            // that fails to stop.
            try
            {
                await musicEngine.Stop();
            }
            catch (Exception ex)
            {
                Logger.Log(mLogToken, ex);
            }
        }

        #endregion event publish callbacks

        #region EndPoint Util Methods

        /// <summary>
        /// This Method is used to verify the if the End Point Type and SIP Match
        /// </summary>
        /// <param name="sip">the Sip of the End Point </param>
        /// <param name="mediaServers">The media servers to Check</param>
        private static FrontEndMediaServer GetFrontEndMediaServerWithEndpoint(string sip, IEnumerable<MediaServerBase> mediaServers)
        {
            // SingleOrDefault returns null when no front-end server has this SIP among its
            // endpoint members. It throws InvalidOperationException when more than one server
            // does, so a SIP must belong to at most one front-end media server.
            return mediaServers.OfType<FrontEndMediaServer>().SingleOrDefault(media => media.EndpointHelper.Members.Select<Endpoint, string>(n => n.Sip).Contains(sip));
        }

        #endregion

        #region media events

        /// <summary>
        /// Raises the CollectedDigitReceivedEvent
        /// </summary>
        /// <param name="callSession">the call session</param>
        /// <param name="digit">the collected digit</param>
        protected void OnCollectedDigitReceived(IAudioVideoCallSession callSession, eDigit digit)
        {
            // Only the call id is passed on to the callback, not the session itself.
            this.OnCollectedDigitReceivedCallBack(callSession.CallId, digit);
        }

        #endregion media events

        #region call support

        /// <summary>
        /// This Method Handles the Entire Process from Creating the Call to Routing it to the Destination Sip Address
        /// as well as all the prompts for a Consultation call
        /// </summary>
        /// <param name="mediaRecord">The Media record the External Action was called on</param>
        /// <param name="destination">The Sip Address of theDestination for the Outbound Call</param>
        /// <param name="preConnectPromptId"> the id of the prompt to play while the call is being put on hold</param>
        /// <param name="connectingToCustomerPromptId">the id of the prompt to play to inform the agent we are transfering the call </param>
        /// <param name="greetingPromptId">the greating to play to the caller on the call if applicable</param>
        public async Task Conference(IMediaRecord mediaRecord, string destination, Guid preConnectPromptId, Guid connectingToCustomerPromptId, Guid greetingPromptId)
        {
            var acdConversation = GetCallSession(mediaRecord);
            if (acdConversation == null || acdConversation.VoiceConversationSession == null)
            {
                throw new MediaProviderInvalidCallSessionException("Invalid Call Session");
            }
            // Conferencing is supported only for callback calls. A missing or empty reference id
            // ends in the exception at the bottom of this method.
            var callbackReferenceId = mediaRecord.GetVariableData<System.Guid>("<<CallbackReferenceId>>");
            if (callbackReferenceId != Guid.Empty)
            {
                // The queued conversation is looked up by the callback reference id, not by the
                // current call session. Its voice session is then cast to
                // UcmaQueuedAudioVideoCallSession, and the cast throws InvalidCastException if the
                // session is of another type.
                var interactiveConversation = FetchQueueConversation(callbackReferenceId);
                if (interactiveConversation != null)
                {
                    // The steps below depend on their order. Each party is taken out of the
                    // default MCU route while its prompt plays and is added back straight after,
                    // so the other party does not hear that prompt. If any step throws, the steps
                    // after it are skipped and a party may be left out of the route.
                    var mediaProviderSession = (UcmaQueuedAudioVideoCallSession)interactiveConversation.VoiceConversationSession;
                    #region Transition from Queue to Agent
                    //Play PreConnect Prompt
                    await PlayPrompt(mediaRecord, CallLeg.Consult, false, preConnectPromptId, false);
                    //Call Group Member
                    await mediaProviderSession.ConferenceParty(destination, 60000);
                    //Remove Agent from the Queue Room
                    await mediaProviderSession.RemoveParticipantFromDefaultMcuRoute(mediaProviderSession.AgentToInvite);
                    //Play the Greeting
                    await PlayPrompt(mediaRecord, CallLeg.Consult, false, greetingPromptId, false);
                    //Readd Agent to The Queue Room
                    await mediaProviderSession.AddParticipantToDefaultMcuRoute(mediaProviderSession.AgentToInvite);
                    //Remove the Caller
                    await mediaProviderSession.RemoveParticipantFromDefaultMcuRoute(destination);
                    //Play Connecting to caller Prompt
                    await PlayPrompt(mediaRecord, CallLeg.Consult, false, connectingToCustomerPromptId, false);
                    //Readd the caller
                    await mediaProviderSession.AddParticipantToDefaultMcuRoute(destination);
                    #endregion // Transition from Queue to Agent
                }
                else
                {
                    // A callback reference was present, but no queue conversation matches it.
                    throw new Exception("Failed to Conference - Coud not find Queue Conversation with CallbackRefId");
                }
            }
            else
            {
                throw new Exception("Conference NOT supported - Reason: no callback request found");
            }
        }

        #region hold and unhold media methods

        /// <summary>
        /// This action will place the specified call on hold. Music or silence will get played depending on the Hold Type.
        /// </summary>
        /// <param name="mediaRecord">This is the data record containing the call data</param>
        /// <param name="holdType">This is the Hold Type that will be pplaying on the hold action</param>
        /// <param name="timeout">This is the optional timeout to stop the music played</param>
        public async Task Hold(IMediaRecord mediaRecord, HoldTypes holdType, int timeout)                    //throws MediaProviderInvalidCallSessionException;
        {
            // Both hold and unhold need a live voice session. Without one the caller gets
            // MediaProviderInvalidCallSessionException.
            var acdConversation = GetCallSession(mediaRecord);
            if (acdConversation == null || acdConversation.VoiceConversationSession == null)
            {
                throw new MediaProviderInvalidCallSessionException("Invalid Call Session");
            }
            // Only HoldTypes.Silence takes the hold path. Every other hold type takes the
            // RemoveHold and StopMusic path.
            if (holdType == global::Elderix.Routing.Workflow.Common.Media.HoldTypes.Silence)
            {
                //put the call on hold
                await acdConversation.VoiceConversationSession.Hold(global::Elderix.PlatformGateway.HoldType.Dynamic.ToString(), "");
                //look after music
                await PlayMusic(mediaRecord, new TimeSpan(0, 0, 0, 0, timeout));
            }
            else
            {
                //remove the call from hold
                await acdConversation.VoiceConversationSession.RemoveHold();
                //stop music
                await StopMusic(mediaRecord, new TimeSpan(0, 0, 0, 0, timeout));
            }
        }

        /// <summary>
        /// This action will play music to the Endpoint specified in the configuration.
        /// </summary>
        /// <param name="mediaRecord">the record containing data specific to a call</param>
        public async Task PlayMusicWithConfiguredMusicEndpoint(IMediaRecord mediaRecord)
        {
            var acdConversation = GetCallSession(mediaRecord);
            // Music is started only for queued UCMA sessions. Any other session, or a missing one,
            // is logged and skipped without throwing.
            if (acdConversation != null && acdConversation.VoiceConversationSession is UcmaQueuedAudioVideoCallSession)
            {
                await acdConversation.VoiceConversationSession.StartMusicOnHold();
            }
            else
            {
                Logger.Log(this, Level.Warning, "{0} - Ignore start music for this call session", this);
            }
        }

        #endregion hold and unhold media methods
        /// <summary>
        /// Look up the queue, if it has music assigned grab it. If the music engine exists on the media server play the music to the endpoint specified.
        /// </summary>
        /// <param name="mediaRecord">This is the data record containing the call data</param>
        /// <param name="queue">the queue to play music to</param>
        public async Task PlayMusicOnQueue(IMediaRecord mediaRecord, QueueBase queue)
        {
            // The call session is fetched before the engine lookup because both warning messages
            // read its CallId.
            var acdConversation = CheckAndGetCallSession(mediaRecord);

            // This lookup matches queue.MediaServerName by exact, case-sensitive equality. A null
            // or empty result means no music engine is registered for that media server.
            var mediaServerName = mMusicEngines.Keys.FirstOrDefault(q => q == queue.MediaServerName);
            var endpoint = (IEndpoint)null;
            if (!string.IsNullOrEmpty(mediaServerName))
            {
                var lockTaken = false;
                // Monitor.Enter with a ref flag sets lockTaken only once the lock is held, so the
                // finally block releases it only if it was actually acquired. This holds even if
                // an exception interrupts the enter.
                try
                {
                    Monitor.Enter(mMusicEnginesLock, ref lockTaken);
                    // The key is checked again under the lock because the lookup above reads
                    // mMusicEngines without holding mMusicEnginesLock. The engine could have been
                    // removed in between.
                    if (mMusicEngines.ContainsKey(mediaServerName))
                    {
                        endpoint = mMusicEngines[mediaServerName].GetEndpoint(queue.Dialable);
                    }
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(mMusicEnginesLock);
                }

                // A music engine exists for the server, but it has no endpoint for this queue's
                // dialable. No music is started, and the call is left as it is.
                if (endpoint == null)
                {
                    Logger.Log(this, Level.Warning,
                               "{0} - Could not Play Music to the Call [{1}]. There is no Music Configured on the Queue [{2}].",
                               this, acdConversation.VoiceConversationSession.CallId, queue.Dialable);
                }
            }
            else
            {

                Logger.Log(this, Level.Warning,
                           "{0} - Could not Play Music to the Call [{1}]. There is no MusicEngine Found for the Media Server [{2}].",
                           this, acdConversation.VoiceConversationSession.CallId, queue.MediaServerName);
            }


            // Music is started only when an endpoint was found. Failures from StartMusicOnHold are
            // logged and not rethrown, so a music failure never fails the queueing step that
            // called this method.
            try
            {
                if (endpoint != null)
                {
                    await acdConversation.VoiceConversationSession.StartMusicOnHold();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        #endregion call support

        #region MediaProvider overrides

        /// <summary>
        /// This Method will initialize the Provider and Listen for Media Server Changes
        /// </summary>
        protected async Task InitializeProvider()
        {
            try
            {
                // Music engines are loaded first, then prompt property changes are listened for,
                // then media is loaded. Any exception is logged and swallowed, so a failure here
                // does not fail initialisation, but the steps after the failing one do not run.
                await LoadMusicEngines();
                mConfigProvider.ListenForPromptPropertiesChange();
                LoadMedia();
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        #endregion MediaProvider overrides
    }
}

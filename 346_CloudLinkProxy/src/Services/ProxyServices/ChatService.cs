/*
 * Bridges conversations on the Cloudlink chat platform and the DraleLio router. ChatService
 * subscribes to Cloudlink notifications, keeps conversations, participants and tags in
 * ICachedInteractionService, and passes conversations to the DraleLio router queue and to
 * transcript distribution. Start opens the connectivity and Cloudlink subscriptions and then runs
 * a startup pass. That pass caches existing router and chat conversations, replays them, and
 * drains the queues of publications that arrived while IsStartingUp was true. A ConversationState
 * tag (Routed, OnPremise, Ended) written on each conversation decides which cache a chat rejoins
 * after a restart or reconnect. Chat endings go through transcript processing, which queues one
 * distribution request per interaction.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Chat;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.CloudlinkServices.Router;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using JalreNo;
using JalreNo.Notifications.Websocket;
using Ninject;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalreNo.Chat.Generated.Model;
using Tag = JalreNo.Chat.Generated.Model.Tag;
using JalreNo.Notifications;
using System.Diagnostics;
using JalreNo.Admin.Generated.Model;
using CloudLinkProxy.Infrastructure;
using CloudLinkProxy.Models.SystemMessages;
using Contact = JalreNo.Admin.Generated.Model.Contact;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Every collaborator is resolved from the Ninject kernel in the constructor. Almost all shared
    /// state lives in ICachedInteractionService, so the snapshots, startup queues and id maps read
    /// here are the same ones that other services see. The object itself holds only settings, the
    /// proxy client id, the last disconnect time and the connectivity subscription.
    /// </summary>
    public class ChatService : IChatService
    {
        #region Private Members

        /// <summary>
        /// Kept after construction so PresenceAuditorService can be resolved again from the kernel
        /// on each access, rather than once in the constructor.
        /// </summary>
        private readonly IKernel mKernel;
        private readonly ICloudlinkAdminService mCloudlinkAdminService;
        private readonly ICloudlinkChatService mCloudlinkChatService;
        private readonly ICloudlinkNotificationsService mCloudlinkNotificationsService;
        private readonly ICloudlinkRouterService mCloudlinkRouterService;
        private readonly IDeviceManagerService mDeviceManagerService;
        private readonly ICachedInteractionService mCachedInteractionService;
        private readonly ITokenService mTokenService;
        private readonly ISubscriptionService mSubscriptionService;
        private readonly IWorkflowManagerService mWorkflowManagerService;
        private readonly IConfigurationService mConfigurationService;
        private readonly IApplicationSettingsService mApplicationSettingsService;
        private readonly IDralelioRouterService mDralelioRouterService;

        /// <summary>
        /// The single Cloudlink router skill group this service acts for. Overlay publications for
        /// any other non-empty skill group are ignored, and every router dequeue, queue
        /// subscription and ping response uses this id.
        /// </summary>
        private readonly string mCloudlinkRouterSkillgroupId;
        private readonly bool mDisplayTimeStampInTranscript;
        private readonly bool mDisplayUTCTimeStampInChatTranscript;
        private readonly string mGoogleBotParticipantPrefix;
        /// <summary>
        /// Upper bound on the Cloudlink reads GetCriticalChatTag makes for one tag that is missing
        /// from the cache. With zero, no read is made and the tag is reported as missing.
        /// </summary>
        private readonly int mGetCriticalChatTagAttempts;
        /// <summary>
        /// Pause between critical tag read attempts. It is not applied after the last attempt, so a
        /// missing tag costs (attempts - 1) times this delay.
        /// </summary>
        private readonly int mGetCriticalChatTagDelayInMilliseconds;

        /// <summary>
        /// Local time of the last websocket disconnect seen while fully running, stored 2 seconds
        /// early. When it is set, the recache after a reconnect fetches only conversations from
        /// that point instead of the whole age window.
        /// </summary>
        private DateTime? mLastDisconnectEvent;

        // ReSharper disable once NotAccessedField.Local
        private string mCloudlinkProxy;

        /// <summary>
        /// Handle for the websocket connectivity stream opened in Start. Stop disposes it and sets
        /// it to null so a later Start opens a fresh one.
        /// </summary>
        private IDisposable mConnectivitySubscription;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Settings are read once here, so later changes to the application settings need a new
        /// instance. The proxy client id is not read here: mCloudlinkProxy stays unset until Start
        /// runs.
        /// </summary>
        public ChatService(IKernel kernel)
        {
            mKernel = kernel;
            mCloudlinkAdminService = kernel.Get<ICloudlinkAdminService>();
            mCloudlinkChatService = kernel.Get<ICloudlinkChatService>();
            mCloudlinkNotificationsService = kernel.Get<ICloudlinkNotificationsService>();
            mCloudlinkRouterService = kernel.Get<ICloudlinkRouterService>();
            mConfigurationService = kernel.Get<IConfigurationService>();
            mDeviceManagerService = kernel.Get<IDeviceManagerService>();
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
            mTokenService = kernel.Get<ITokenService>();
            mSubscriptionService = kernel.Get<ISubscriptionService>();
            mWorkflowManagerService = kernel.Get<IWorkflowManagerService>();
            mDralelioRouterService = kernel.Get<IDralelioRouterService>();
            mApplicationSettingsService = kernel.Get<IApplicationSettingsService>();
            var applicationSettings = mApplicationSettingsService.GetSettings();
            mCloudlinkRouterSkillgroupId = applicationSettings.CloudlinkRouterSkillgroupId;
            mDisplayTimeStampInTranscript = applicationSettings.DisplayTimeStampInChatTranscript;
            mGoogleBotParticipantPrefix = applicationSettings.GoogleBotParticipantPrefix;
            mDisplayUTCTimeStampInChatTranscript = applicationSettings.DisplayUTCTimeStampInChatTranscript;
            mGetCriticalChatTagAttempts = applicationSettings.GetCriticalChatTagAttempts;
            mGetCriticalChatTagDelayInMilliseconds = applicationSettings.GetCriticalChatTagDelayInMilliseconds;
        }

        #endregion Constructor

        #region IService Implementation

        public string Name { get { return "ChatService"; } }

        public Int32 StopPriority { get { return Int32.MaxValue; } }

        /// <summary>
        /// Gates the notification handlers, the subscription retry loops and the loops that drain
        /// the startup queues. Stop clears it first so those loops end.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// While true, routed and started publications and transcript requests go into the
        /// "observed/submitted during startup" queues instead of the live caches. It is set by
        /// Start and by a websocket reconnect, and cleared by CacheAndProcessCloudlinkInteractions.
        /// </summary>
        public bool IsStartingUp { get; private set; }

        /// <summary>
        /// A second call while running does nothing. Both flags are raised before any subscription
        /// is made, so the retry predicates see IsRunning as true and early publications are queued
        /// as startup events.
        /// </summary>
        public async Task Start()
        {
            if (!IsRunning)
            {
                Logger.Log(this, Level.Info, "Starting Chat Service");

                IsRunning = true;
                IsStartingUp = true;

                var applicationSettings = mApplicationSettingsService.GetSettings();
                // The proxy's own Cloudlink client id. TryCacheInteraction uses it to decide
                // whether the proxy must join a conversation, and TryAddClientParticipantToCache
                // uses it to recognise the proxy as a participant.
                mCloudlinkProxy = applicationSettings.CloudlinkClientId;

                // The workflow manager is started in the background and not awaited, so its
                // failures do not stop the chat service from starting.
                Task.Run(async () => { await mWorkflowManagerService.Start(); });

                // The connectivity stream is opened before the Cloudlink subscriptions. A
                // Connected event that arrives while IsStartingUp is still true is ignored by its
                // handler, so the initial connection does not trigger a second recache.
                SubscribeToWebsocketConnectivityEvents();

                // ContinueWith with an async lambda yields a task that completes when the lambda
                // returns its inner task at its first pending await. Start can therefore return
                // while the startup caching is still running. The continuation also runs if the
                // subscriptions faulted, because no continuation option filters on the outcome.
                await SubscribeToCloudlink()
                    //Once all is done, cache any existing interaction
                    .ContinueWith(async (t) => await CacheAndProcessCloudlinkInteractions());
            }
        }

        /// <summary>
        /// IsRunning is cleared before anything is torn down, so the retry and drain loops stop and
        /// the handlers return early while caches and subscriptions are being removed.
        /// </summary>
        public async Task Stop()
        {
            IsRunning = false;

            Logger.Log(this, Level.Info, "Stopping Chat Service");

            //Remove everything related to chats in cache
            //Presumably we're not handling any interactions right now
            mCachedInteractionService.DeleteInteractions();

            //Remove Cloudlink subscriptions
            mSubscriptionService.DeleteSubscriptions();

            mConnectivitySubscription?.Dispose();
            mConnectivitySubscription = null;

            await mWorkflowManagerService.Stop();
        }

        /// <summary>
        /// Stop runs to completion before Start, so Start sees IsRunning as false and performs a
        /// full startup pass again.
        /// </summary>
        public async Task Restart()
        {
            await Stop();
            await Start();
        }

        #endregion IService Implementation

        #region IChatService Implementation

        #region API

        /// <summary>
        /// Returns true when the device is, or already was, an active participant in Cloudlink and
        /// the cache. Employees join with their Cloudlink id as Agent or Supervisor. Other devices
        /// join with their token principal id, after the guest contact and DisplayName tag are
        /// upserted.
        /// </summary>
        public async Task<bool> AddParticipant(Guid interactionId, Guid deviceId, bool isSilentParticipant)
        {
            // LoadDeviceById runs only when the device is not already known, because the &&
            // short-circuits on DeviceExists.
            if (!mConfigurationService.DeviceExists(deviceId)
                && !await mConfigurationService.LoadDeviceById(deviceId))
            {
                Logger.Log(this, Level.Error, "Unable to add participant {0} to interaction {1}. The Device could not be loaded by id.", deviceId, interactionId);
                return false;
            }

            var participantInCache = mCachedInteractionService.GetCloudlinkParticipant(interactionId, deviceId);
            // A cached entry flagged RemovedFromInteraction counts as absent, so a participant who
            // left can be added again. A cached active entry skips straight to the silent-flag
            // update at the end.
            if (participantInCache == null || participantInCache.RemovedFromInteraction)
            {
                if (participantInCache != null)
                {
                    participantInCache.RemovedFromInteraction = false;
                    participantInCache.IsSilentParticipant = isSilentParticipant;
                    AddCloudlinkParticipantToCache(interactionId, participantInCache);
                    // A returning participant is re-flagged in the cache before the Cloudlink
                    // call, and true is returned whatever that call returns. If the call throws,
                    // the exception reaches the caller with the cache already showing the
                    // participant as present.
                    await mCloudlinkChatService.AddParticipant(interactionId, participantInCache.Participant.UserId);
                    return true;
                }

                var device = mDeviceManagerService.GetDevice(deviceId);
                if (device == null)
                {
                    Logger.Log(this, Level.Error, "Unable to add participant {0} to interaction {1}. The Device does not exist in our cache.", deviceId, interactionId);
                    return false;
                }

                if (device is EmployeeModel model)
                {
                    // The cache check uses the employee's Cloudlink id. An entry found here under
                    // that id means the employee is already present, so true is returned without a
                    // Cloudlink call.
                    if (!mCachedInteractionService.CloudlinkParticipantExists(interactionId, model.CloudlinkId))
                    {
                        return await AddParticipant(interactionId, model.CloudlinkId, device,
                            model.IsSupervisor ? CloudlinkParticipantType.Supervisor : CloudlinkParticipantType.Agent, isSilentParticipant);
                    }
                    return true;
                }

                // A device without a token gets one more chance: its device record is reloaded,
                // which is expected to bring a token, and the same join logic is tried again.
                var deviceToken = mTokenService.GetToken(deviceId);
                if (deviceToken != null)
                {
                    // We must ensure the contact and conversation DisplayName tag exist before we add the device
                    // to the chat so the google dialog flow bot has access to tag contents of the device.
                    // The bot must use the display name from the tag, not from the Cloudlink Profile to
                    // ensure the correct text displays in chat for guests.
                    if (!mCachedInteractionService.CloudlinkParticipantExists(interactionId, deviceToken.Claims.PrincipalId))
                    {
                        await UpsertGuestContactAndConversationDisplayNameTag(interactionId, device);
                        return await AddParticipant(interactionId, deviceToken.Claims.PrincipalId, device, CloudlinkParticipantType.Device, isSilentParticipant);
                    }
                    return true;
                }

                // device exists in memory, but not token...try to refresh device which 
                // should provide a full refresh of the device and token
                await mConfigurationService.LoadDevice(device);

                // grab the token (should exist)
                deviceToken = mTokenService.GetToken(deviceId);
                if (deviceToken != null)
                {
                    if (!mCachedInteractionService.CloudlinkParticipantExists(interactionId, deviceToken.Claims.PrincipalId))
                    {
                        await UpsertGuestContactAndConversationDisplayNameTag(interactionId, device);
                        return await AddParticipant(interactionId, deviceToken.Claims.PrincipalId, device, CloudlinkParticipantType.Device, isSilentParticipant);
                    }
                    return true;
                }

                // Reached only when the token is still missing after the reload. Nothing is added
                // in Cloudlink or in the cache.
                Logger.Log(this, Level.Error, "Unable to add participant {0} to interaction {1}. The Device's token does not exist in our cache.", deviceId, interactionId);
                return false;
            }

            // Already present and active: only the silent flag changes, and the entry is written
            // back so the cache holds the new value.
            participantInCache.IsSilentParticipant = isSilentParticipant;
            AddCloudlinkParticipantToCache(interactionId, participantInCache);

            return true;
        }

        /// <summary>
        /// Works only from the caches and makes no Cloudlink call. It looks up by DraleLio device
        /// id first, then by the employee's Cloudlink id or the device token's principal id. It
        /// returns null when the device is unknown, has no token, or is not cached under either
        /// key.
        /// </summary>
        public CloudlinkParticipant GetCloudlinkParticipant(Guid interactionId, Guid deviceId)
        {
            var participantInCache = mCachedInteractionService.GetCloudlinkParticipant(interactionId, deviceId);
            if (participantInCache != null)
            {
                return participantInCache;
            }

            var device = mDeviceManagerService.GetDevice(deviceId);
            if (device == null)
                return null;

            if (device is EmployeeModel model)
            {
                return !mCachedInteractionService.CloudlinkParticipantExists(interactionId, model.CloudlinkId)
                    ? null
                    : mCachedInteractionService.GetCloudlinkParticipant(interactionId, model.CloudlinkId);
            }

            var deviceToken = mTokenService.GetToken(deviceId);
            return deviceToken == null ?
                null :
                !mCachedInteractionService.CloudlinkParticipantExists(interactionId, deviceToken.Claims.PrincipalId) ?
                    null :
                    mCachedInteractionService.GetCloudlinkParticipant(interactionId, deviceToken.Claims.PrincipalId);
        }

        // Removes all otherAgentParticipants, other than the one specified in employeeDeviceIdToKeep
        public async Task RemoveOtherParticipatingAgents(Guid interactionId, Guid employeeDeviceIdToKeep)
        {
            // Only participants with a DralelioDeviceId are candidates. Transcript-only entries
            // built with Guid.Empty as their device id are also candidates, unless the id to keep
            // is Guid.Empty.
            var otherAgentParticipants = mCachedInteractionService.GetAllParticipatingAgents(interactionId);
            if (otherAgentParticipants != null && otherAgentParticipants.Any())
            {
                var otherAgentParticipantsExceptEmployeeToKeep =
                    otherAgentParticipants
                        .Where(p => p.DralelioDeviceId.HasValue)
                        .Where(p => p.DralelioDeviceId.Value != employeeDeviceIdToKeep)
                        .ToList();

                if (otherAgentParticipantsExceptEmployeeToKeep.Any())
                {
                    foreach (var participant in otherAgentParticipantsExceptEmployeeToKeep)
                    {
                        // never remove a supervisor
                        EmployeeModel employee = (EmployeeModel)mDeviceManagerService.GetDevice(participant.DralelioDeviceId.Value);
                        // A device that is no longer known locally yields null and is treated as a
                        // non-supervisor, so it is removed. Supervisors are always left in place.
                        if (employee == null || employee.IsSupervisor == false)
                        {
                            // Goes through the private overload, which removes the participant in
                            // Cloudlink and then from the cache. A failure is logged there, and
                            // the loop goes on to the next participant.
                            await RemoveParticipant(interactionId, participant.Participant.UserId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the device has no cached participant for this interaction. Removal
        /// uses the Cloudlink user id stored on the cached entry.
        /// </summary>
        public async Task RemoveParticipant(Guid interactionId, Guid deviceId)
        {
            var participantInCache = mCachedInteractionService.GetCloudlinkParticipant(interactionId, deviceId);

            if (participantInCache != null)
            {
                await RemoveParticipant(interactionId, participantInCache.Participant.UserId);
            }
        }

        /// <summary>
        /// The message is posted with the sending device's own token, so Cloudlink records the
        /// device as its author. Any exception is logged and turned into a null result.
        /// </summary>
        public async Task<JalreNo.Chat.Generated.Model.Message> AddMessage(Guid interactionId, Guid deviceId, ChatMessageModel chatMessageModel)
        {
            try
            {
                return await mCloudlinkChatService.AddMessage(mTokenService.GetToken(deviceId), interactionId, chatMessageModel.Message, chatMessageModel.ContentType, chatMessageModel.FallbackText);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to add message coming from device id {0} and interaction Id {1}: {2}", deviceId, interactionId, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Take(1) ends the sequence after the first publication the predicate accepts, so
        /// subscribers get at most one message.
        /// </summary>
        public IObservable<Publication> NextMessageObservable(Guid interactionId, Func<Publication, bool> isDesiredMessage)
        {
            var observable = mCloudlinkNotificationsService.GetConversationMessageObservable(interactionId);
            var filteredObservable = observable.Where(isDesiredMessage);
            return filteredObservable.Take(1);
        }

        public IObservable<Publication> CustomerMessagesObservable(Guid interactionId)
        {
            var observable = mCloudlinkNotificationsService.GetConversationMessageObservable(interactionId);
            // IsCustomerMessage checks each publication against the participants cached at the
            // time it arrives, so a guest not yet cached is not treated as a customer.
            var filteredObservable = observable.Where(publication => IsCustomerMessage(publication));
            return filteredObservable;
        }

        public IObservable<Publication> AllMessagesObservable(Guid interactionId)
        {
            var observable = mCloudlinkNotificationsService.GetConversationMessageObservable(interactionId);
            return observable;
        }

        /// <summary>
        /// Goes through PreProcessTranscript, which lets only the first termination of an
        /// interaction reach transcript processing. Errors are logged and not rethrown.
        /// </summary>
        public async Task TerminateInteraction(Guid interactionId, TerminationReason terminationReason)
        {
            try
            {
                await PreProcessTranscript(interactionId, terminationReason);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while terminating interaction Id {0}: {1}", interactionId, ex);
            }
        }

        public async Task DeleteInteraction(Guid interactionId)
        {
            // The Ended tag is written before queueing. If the service restarts before deletion,
            // ProcessChatInteractionOnStart sees Ended on the still-existing conversation and
            // queues it again.
            await UpsertConversationStateTag(interactionId, ConversationRouteState.Ended);
            QueueForDeletion(interactionId);
        }

        public async Task<Conversation> GetInteraction(Guid interactionId)
        {
            // Always reads Cloudlink and never the interaction cache.
            return await mCloudlinkChatService.GetConversation(interactionId);
        }

        public async Task DequeueInteraction(Guid interactionId)
        {
            try
            {
                Logger.Log(this, Level.Debug, "Dequeuing Conversation in Cloudlink Router - Conversation : {0}", interactionId);
                // The tag is written only after the router dequeue succeeds. If the dequeue
                // throws, the conversation keeps its previous ConversationState.
                await mCloudlinkRouterService.DequeueConversation(interactionId.ToString(), mCloudlinkRouterSkillgroupId);
                await UpsertConversationStateTag(interactionId, ConversationRouteState.OnPremise);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred dequeuing conversation {0}", interactionId);
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Each transcript message is turned into a ChatMessage concurrently. Author lookups can go
        /// to Cloudlink, so messages are added to the list in the order their conversions finish. A
        /// message whose conversion fails returns null and is left out.
        /// </summary>
        public async Task ProcessTranscript(Guid interactionId)
        {
            var transcriptMessages = await mCloudlinkChatService.GetTranscript(interactionId);

            if (transcriptMessages != null)
            {
                var chatMessages = new List<ChatMessage>();

                var tasks = transcriptMessages.Select(async (message) =>
                {
                    var chatMessage = await ProcessTranscriptMessage(message);
                    if (chatMessage != null)
                    {
                        // The async lambdas can resume on different threads, and List<T> is not
                        // thread-aware, so every Add happens under this lock.
                        lock (chatMessages)
                        {
                            chatMessages.Add(chatMessage);
                        }
                    }
                });
                await Task.WhenAll(tasks);

                // Nothing is stored when Cloudlink returns no transcript. An empty list is stored
                // when every conversion failed.
                mCachedInteractionService.AddChatMessagesToTranscript(interactionId, chatMessages);
            }
        }

        #region System Messages

        /// <summary>
        /// Posts a system message and then waits up to 2 seconds for it to come back on the
        /// conversation's message stream. The only results are a log of the round-trip time or a
        /// warning. Errors are logged, not thrown.
        /// </summary>
        public async Task AddSystemUnavailableSystemMessage(Guid interactionId)
        {
            var sw = new Stopwatch();
            try
            {
                var resetEvent = new ManualResetEvent(false);
                var wasSystemMessageObserved = false;

                var culture = new CultureInfo("en-US");
                // The culture set here stays on whichever thread runs this line after the method
                // returns.
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;

                // The subscription is made before the message is posted, so an echo that arrives
                // quickly is not missed. The callback runs on the notification thread and signals
                // the wait below.
                NextSystemMessageObservable(interactionId).Subscribe(publication =>
                {
                    wasSystemMessageObserved = true;
                    resetEvent.Set();
                    sw.Stop();
                    Logger.Log(this, Level.Vomit, "SystemUnavailable system message observed for interactionId {0} after {1}msec", interactionId, sw.ElapsedMilliseconds);
                });

                sw.Start();
                await AddSystemMessage(new SystemUnavailableMessage(interactionId));
                // WaitOne blocks the current thread, not just this task, for up to 2 seconds. It
                // returns as soon as the echo sets the event.
                resetEvent.WaitOne(TimeSpan.FromSeconds(2));

                if (!wasSystemMessageObserved)
                {
                    sw.Stop();
                    Logger.Log(this, Level.Warn, "SystemUnavailable system message not observed for interactionId {0} after 2 seconds", interactionId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while adding a SystemUnavailable system message for interactionId {0}: {1}", interactionId, ex);
                sw.Stop();
            }
        }

        /// <summary>
        /// Same post-and-wait flow as AddSystemUnavailableSystemMessage, using a
        /// SessionCompleteMessage.
        /// </summary>
        public async Task AddSessionCompleteSystemMessage(Guid interactionId)
        {
            var sw = new Stopwatch();
            try
            {
                var resetEvent = new ManualResetEvent(false);
                var wasSystemMessageObserved = false;

                var culture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;

                NextSystemMessageObservable(interactionId).Subscribe(publication =>
                {
                    wasSystemMessageObserved = true;
                    resetEvent.Set();
                    sw.Stop();
                    Logger.Log(this, Level.Vomit, "SessionComplete system message observed for interactionId {0} after {1}msec", interactionId, sw.ElapsedMilliseconds);
                });

                sw.Start();
                await AddSystemMessage(new SessionCompleteMessage(interactionId));
                resetEvent.WaitOne(TimeSpan.FromSeconds(2));

                if (!wasSystemMessageObserved)
                {
                    sw.Stop();
                    Logger.Log(this, Level.Warn, "SessionComplete system message not observed for interactionId {0} after 2 seconds", interactionId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while adding a SessionComplete system message for interactionId {0}: {1}", interactionId, ex);
                sw.Stop();
            }
        }

        /// <summary>
        /// Does nothing when the device is not known locally, because the message body is built
        /// from the device record. deviceJustJoined chooses between a joined message and a left
        /// message.
        /// </summary>
        public async Task AddParticipantSystemMessage(Guid interactionId, Guid deviceId, bool deviceJustJoined)
        {
            var sw = new Stopwatch();
            try
            {
                var device = mDeviceManagerService.GetDevice(deviceId);
                if (device != null)
                {
                    var culture = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;

                    var resetEvent = new ManualResetEvent(false);
                    var wasSystemMessageObserved = false;

                    NextSystemMessageObservable(interactionId).Subscribe(publication =>
                    {
                        wasSystemMessageObserved = true;
                        resetEvent.Set();
                        sw.Stop();
                        Logger.Log(this, Level.Vomit, "System message observed for interactionId {0} after {1}msec", interactionId, sw.ElapsedMilliseconds);
                    });

                    sw.Start();

                    // Both messages are built from the same device record. Only the message type
                    // differs, so both are awaited with the same 2-second echo check.
                    if (deviceJustJoined)
                    {
                        await AddSystemMessage(new ParticipantJoinedMessage(interactionId, device));
                    }
                    else
                    {
                        await AddSystemMessage(new ParticipantLeftMessage(interactionId, device));
                    }

                    resetEvent.WaitOne(TimeSpan.FromSeconds(2));

                    if (!wasSystemMessageObserved)
                    {
                        sw.Stop();
                        Logger.Log(this, Level.Warn, "System message not observed for interactionId {0} after 2 seconds", interactionId);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while adding a system message for interactionId {0} and deviceId {1}: {2}", interactionId, deviceId, ex);
                sw.Stop();
            }
        }

        /// <summary>
        /// Sends a hidden-content message whose body is the device id followed by messageSuffix.
        /// With a suffix of ":joined", for example, the body is "&lt;deviceId&gt;:joined". Unlike
        /// the system-message methods, it leaves the thread culture unchanged.
        /// </summary>
        public async Task AddHiddenParticipantMessage(Guid interactionId, Guid deviceId, string messageSuffix)
        {
            var sw = new Stopwatch();
            try
            {
                var resetEvent = new ManualResetEvent(false);
                var wasHiddenMessageObserved = false;

                // Watches for the next hidden content type rather than the system-message type, so
                // it pairs with the message posted below.
                NextHiddenMessageObservable(interactionId).Subscribe(publication =>
                {
                    wasHiddenMessageObserved = true;
                    resetEvent.Set();
                    sw.Stop();
                    Logger.Log(this, Level.Vomit, "Hidden message observed for interactionId {0} after {1}msec", interactionId, sw.ElapsedMilliseconds);
                });

                //message for the Dialogflow
                sw.Start();
                await AddHiddenMessage(interactionId,
                    $"{deviceId}{messageSuffix}");

                resetEvent.WaitOne(TimeSpan.FromSeconds(2));

                if (!wasHiddenMessageObserved)
                {
                    sw.Stop();
                    Logger.Log(this, Level.Warn, "Hidden message not observed for interactionId {0} after 2 seconds", interactionId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while adding a hidden message for interactionId {0} and deviceId {1}: {2}", interactionId, deviceId, ex);
                sw.Stop();
            }
        }

        /// <summary>
        /// Same post-and-wait flow as AddSystemUnavailableSystemMessage, using a
        /// SessionTimeoutMessage.
        /// </summary>
        public async Task AddSessionTimeoutSystemMessage(Guid interactionId)
        {
            var sw = new Stopwatch();
            try
            {
                var resetEvent = new ManualResetEvent(false);
                var wasSystemMessageObserved = false;

                var culture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;

                NextSystemMessageObservable(interactionId).Subscribe(publication =>
                {
                    wasSystemMessageObserved = true;
                    resetEvent.Set();
                    sw.Stop();
                    Logger.Log(this, Level.Vomit, "SessionTimeout system message observed for interactionId {0} after {1}msec", interactionId, sw.ElapsedMilliseconds);
                });

                sw.Start();
                await AddSystemMessage(new SessionTimeoutMessage(interactionId));
                resetEvent.WaitOne(TimeSpan.FromSeconds(2));

                if (!wasSystemMessageObserved)
                {
                    sw.Stop();
                    Logger.Log(this, Level.Warn, "SessionTimeout system message not observed for interactionId {0} after 2 seconds", interactionId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while adding a SessionTimeout system message for interactionId {0}: {1}", interactionId, ex);
                sw.Stop();
            }
        }

        #endregion System Messages

        #endregion API

        #region Cloudlink Interaction Caching

        /// <summary>
        /// Runs the startup pass after Start and after each websocket reconnect. The steps are:
        /// cache snapshots, replay them, drain the startup queues, clear IsStartingUp, drain again,
        /// then release the transcript requests. If any step throws, IsStartingUp is still cleared,
        /// and the remaining queued items wait for the next pass.
        /// </summary>
        private async Task CacheAndProcessCloudlinkInteractions()
        {
            try
            {
                Logger.Log(this, Level.Info, "CacheAndProcessCloudlinkInteractions() - CacheInteractionsOnStart");

                // Fills only the router and chat snapshots. Nothing is routed or processed yet.
                await CacheInteractionsOnStart();

                Logger.Log(this, Level.Info, "CacheAndProcessCloudlinkInteractions() - ProcessInteractionsCachedOnStart");
                // Router snapshot entries are replayed before chat entries, so a conversation that
                // is both routed and a chat is handled once, as routed.
                await ProcessInteractionsCachedOnStart();

                Logger.Log(this, Level.Info, "CacheAndProcessCloudlinkInteractions() - ProcessInteractionsObservedOnStart first pass");
                // The first pass drains the events queued while the snapshots were being replayed.
                // New publications keep going into the startup queues during this pass.
                await ProcessInteractionsObservedOnStart();

                Logger.Log(this, Level.Info, "CacheAndProcessCloudlinkInteractions() - Setting IsStartingUp to false");
                // From here the handlers act on publications directly. The second pass picks up
                // anything queued between the first drain and this switch.
                IsStartingUp = false;

                Logger.Log(this, Level.Info, "CacheAndProcessCloudlinkInteractions() - ProcessInteractionsObservedOnStart second pass");
                // Only events that were queued before the flag cleared can be in the queues now,
                // so this pass is expected to end quickly.
                await ProcessInteractionsObservedOnStart();

                Logger.Log(this, Level.Info, "CacheAndProcessCloudlinkInteractions() - ProcessTranscriptDistributionRequestsSubmittedDuringStartup");
                // This must run after IsStartingUp is cleared. The routed and started handlers
                // check the startup request ids, so the ids stay in place until this point,
                // keeping chats that already ended from being routed.
                ProcessTranscriptDistributionRequestsSubmittedDuringStartup();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred caching interactions in Cloudlink: {0}", ex);
                // Clearing the flag here keeps the service from routing every later publication
                // into the startup queues after a failed pass.
                IsStartingUp = false;
            }
        }

        // We should be able to try to reuse as much as possible the subscription mechanism.
        // Over here, we can use the existing observables and call the functions that are supposed to be called
        // From then on and until we are fully running off subscriptions, the very first time
        // the system is receiving publications from Cloudlink (i.e. right after restart) we want
        // to enqueue those events and handle them after this cache, in the order they were received.

        // 1. Get all existing conversations in Cloudlink
        // 2. Extract routed conversations and sort by skillId and first created first
        // 3. Cache all existing conversations
        // 4. For existing routed conversations (starting from top of skill specific queues to avoid overwriting DraleLio's queue position)
        //      a. Execute our standard routing logic (since this is during startup and these interactions would have been missed)
        // 5. Dequeue start events and process as we would on normal runtime
        //      a. Cache skillId, queue time and position in queue for chats routed to a skill we  are monitoring
        //      b. If chat is not routed: Interactions in this state that arent in the cache are for partners that arent a part of our solution and fall outside our area of concern.
        //         They will be added to the cache if the 'endedBy' or 'ParticipantLeft' publications are observed.
        //      c. For Chats that were started during runtime (not existing after bouncing), we will complete the process that omni does when a chat is started in chat overlay (i.e. call the workflow service to see which workflow to apply, which skillGroup should receive it etc.)
        // 6. For interactions that are terminated during the startup process, we still treat them as terminated.  i.e. If the chat is routed to our skill, we dequeue it and then remove the conversation. If it is not a skill that we have in our config, then we wont dequeue it and will just remove from cache.

        #region Cache Methods

        private async Task CacheInteractionsOnStart()
        {
            // Router interactions are cached first. ProcessChatInteractionsCachedOnStart later
            // skips chats that also appear on the router side.
            await CacheExistingRouterInteractions();
            await CacheExistingChatInteractions();
        }

        private async Task CacheExistingRouterInteractions()
        {
            Logger.Log(this, Level.Info, "Retrieving interactions from Cloudlink Router that have not 'Ended'...");
            var existingInteractionsForSkillGroup = await mCloudlinkRouterService.GetConversations(mCloudlinkRouterSkillgroupId);
            // An empty result just logs. It leaves any router snapshot entries from an earlier
            // pass in place.
            if (existingInteractionsForSkillGroup.Count == 0)
            {
                Logger.Log(this, Level.Info, "No active interactions found in Cloudlink Router");
            }
            else
            {
                // match cloudlink service behavior - update following upgrade of chatservice to maintain websocket connection across active chats 
                if (mLastDisconnectEvent != null)
                {
                    Logger.Log(this, Level.Info, "Filtering interactions found Cloudlink Router based on last Disconnect event {0}", mLastDisconnectEvent.ToString());
                    // The disconnect time is stored in local time and converted to UTC for the
                    // comparison. Example: a disconnect seen at 10:00:05 local is stored as
                    // 10:00:03, and a router offer made before 10:00:03 is not recached.
                    existingInteractionsForSkillGroup = existingInteractionsForSkillGroup.Where(i => i.TimeOfferedToSystem >= mLastDisconnectEvent.Value.ToUniversalTime()).ToList();
                }

                Logger.Log(this, Level.Debug, "Caching {0} interactions found in Cloudlink Router", existingInteractionsForSkillGroup.Count);
                existingInteractionsForSkillGroup.ForEach(routedInteraction =>
                {
                    // Keyed by interaction id, so the same id offered twice keeps the latest
                    // model.
                    mCachedInteractionService.RouterSnapshot.InsertUpdate<Guid, CloudlinkInteractionModel>(
                        routedInteraction.InteractionId,
                        routedInteraction);
                });
                Logger.Log(this, Level.Info, "Cached {0} interactions found in Cloudlink Router", existingInteractionsForSkillGroup.Count);
            }
        }

        /// <summary>
        /// Caches every chat conversation that Cloudlink returns after a cutoff time, as a bare
        /// model with channel "chat". The cutoff is the last disconnect if one was seen, otherwise
        /// now minus the configured maximum age.
        /// </summary>
        private async Task CacheExistingChatInteractions()
        {
            Logger.Log(this, Level.Info, "Retrieving remaining interactions from Cloudlink...");

            DateTime? filterDate = null;

            if (mLastDisconnectEvent != null)
            {
                // if we have seen a disconnect, then get all recent conversations from that point in time
                // this patterns matches the patteren used in cloudlink services            
                Logger.Log(this, Level.Info, "Filtering interactions found in Cloudlink based on last Disconnect event {0}", mLastDisconnectEvent.ToString());
                filterDate = mLastDisconnectEvent;
            }
            else
            {
                // previous behaviour - chat service was restarted and a disconnect event wasn't observed.
                // cache all valid conversations. valid conversations are conversations that have started in the past 'X' hours.
                // this ensures that conversations that are not deleted and left in apollo and do not count against client Active
                // chat thresholds.
                // This is also a safety precaution should the service restart after a disconnect and not pickup the disconnect event.

                // MaxAgeToFetchExistingInteractionsOnStartupInHours is saved as a negative value - so that when it comes from appsettings
                // we do not need to invert the positive value in the appsettings. Here we multiple it by -1 to create the positive DateTime offset.
                double offset = (Math.Abs(Properties.Settings.Default.MaxAgeToFetchExistingInteractionsOnStartupInHours) * -1);
                // Math.Abs makes the setting's sign irrelevant. Example: a setting of -24 or 24
                // gives an offset of -24, so only conversations created in the last 24 hours are
                // fetched.
                filterDate = DateTime.Now.AddHours(offset);
                Logger.Log(this, Level.Info,
                               "Filtering interactions found in Cloudlink based on items created after {0} (using settings key: {1}, value: {2})",
                               filterDate.ToString(),
                               nameof(Properties.Settings.Default.MaxAgeToFetchExistingInteractionsOnStartupInHours),
                               Properties.Settings.Default.MaxAgeToFetchExistingInteractionsOnStartupInHours);
            }

            var total = 0;
            // The callback runs once for each page Cloudlink returns, and total counts items
            // across all pages.
            await mCloudlinkChatService.PageConversations(
                filterDate,
                (userConversationCollection) =>
                {
                    var userConversations = userConversationCollection.Embedded.Items;
                    userConversations.ForEach(userConversation =>
                    {
                        // new Guid throws for a conversation id that is not a GUID. That exception
                        // leaves this method and ends the startup pass through the catch in
                        // CacheAndProcessCloudlinkInteractions.
                        var conversationId = new Guid(userConversation.Conversation.ConversationId);
                        // TimeOfferedToSystem is the time of caching, not of creation, so the
                        // later oldest-first replay follows the order in which pages arrived.
                        mCachedInteractionService.ChatSnapshot.InsertUpdate<Guid, CloudlinkInteractionModel>(
                            conversationId,
                            new CloudlinkInteractionModel()
                            {
                                ChannelType = "chat",
                                InteractionId = conversationId,
                                TimeOfferedToSystem = DateTime.UtcNow,
                            });

                        total++;
                    });
                });
            Logger.Log(this, Level.Info, "Cached {0} interactions found in Cloudlink Chat", total);
        }

        #endregion Cache Methods

        #region Startup Processing Methods

        private async Task ProcessInteractionsCachedOnStart()
        {
            await ProcessRouterInteractionsCachedOnStart();
            await ProcessChatInteractionsCachedOnStart();
        }

        private async Task ProcessRouterInteractionsCachedOnStart()
        {
            // Router interactions are replayed oldest first so the DraleLio router queue keeps the
            // order in which the cloud router offered them.
            var routerInteractions = mCachedInteractionService.RouterSnapshot.Values.OrderBy(interaction => interaction.TimeOfferedToSystem).ToList();
            // Starts at zero, so the log reads "0 of N" for the first item.
            var count = 0;

            foreach (var routerInteraction in routerInteractions)
            {
                Logger.Log(this, Level.Info, "Processing Router Interaction {0} of {1} cached on start with id: {2}",
                    count, routerInteractions.Count, routerInteraction.InteractionId);
                // Interactions are processed one at a time and awaited, so each one is queued for
                // DraleLio before the next. This keeps the offer-time order.
                await ProcessRouterInteractionOnStart(routerInteraction);
                // Each entry is removed after processing. Chats that were routed successfully are
                // then found through RouterInteractions. Routed ids that failed validation or
                // caching are in neither place, so the chat pass may process them again as chats.
                mCachedInteractionService.RouterSnapshot.TryRemove(routerInteraction.InteractionId, out _);
                count++;
            }
        }

        private async Task ProcessChatInteractionsCachedOnStart()
        {
            // Chat snapshot entries are replayed oldest first by caching time.
            var chatInteractions = mCachedInteractionService.ChatSnapshot.Values.OrderBy(interaction => interaction.TimeOfferedToSystem).ToList();
            var count = 0;

            foreach (var chatInteraction in chatInteractions)
            {
                Logger.Log(this, Level.Info, "Processing Chat Interaction {0} of {1} cached on start with id: {2}",
                    count, chatInteractions.Count, chatInteraction.InteractionId);

                //Check if we've already processed this interaction as a routed interaction, if we have, we dont want to process it again.
                var interactionId = chatInteraction.InteractionId;
                // A chat is skipped if it is routed in any of three places: the snapshot, the live
                // router cache, or the ids observed during startup. This stops it being queued for
                // DraleLio twice.
                var routerInteractionExists = mCachedInteractionService.RouterSnapshot.ContainsKey(interactionId) ||
                                              mCachedInteractionService.RouterInteractions.ContainsKey(interactionId) ||
                                              mCachedInteractionService.RouterInteractionIdsObservedDuringStartup.ContainsKey(interactionId);

                if (!routerInteractionExists)
                {
                    await ProcessChatInteractionOnStart(chatInteraction);
                }

                // Removed whether or not it was processed, so the snapshot is empty after the
                // pass.
                mCachedInteractionService.ChatSnapshot.TryRemove(chatInteraction.InteractionId, out _);
                count++;
            }
        }

        private async Task ProcessInteractionsObservedOnStart()
        {
            await ProcessRouterInteractionsObservedOnStart();
            await ProcessChatInteractionsObservedOnStart();
        }

        private async Task ProcessRouterInteractionsObservedOnStart()
        {
            // Peek, process, then dequeue. This keeps the item in the queue while it is handled,
            // so IsEmpty stays false until the work is done. Each item is processed at most once
            // per pass, and the loop stops early when the service stops.
            while (IsRunning && !mCachedInteractionService.RouterInteractionsObservedDuringStartup.IsEmpty)
            {
                if (mCachedInteractionService.RouterInteractionsObservedDuringStartup.TryPeek(out var interaction))
                {
                    Logger.Log(this, Level.Info, "Processing Router Interaction {0} observed on start", interaction.InteractionId);

                    await ProcessRouterInteractionOnStart(interaction);
                    mCachedInteractionService.RouterInteractionsObservedDuringStartup.TryDequeue(out _);

                    // The id map is cleared only after processing. Until then, the chat snapshot
                    // replay and the participant handler still see the interaction as routed
                    // during startup.
                    if (mCachedInteractionService.RouterInteractionIdsObservedDuringStartup.ContainsKey(interaction.InteractionId))
                    {
                        mCachedInteractionService.RouterInteractionIdsObservedDuringStartup.TryRemove(interaction.InteractionId, out _);
                    }
                }
            }
        }

        private async Task ProcessChatInteractionsObservedOnStart()
        {
            // Same peek, process, dequeue pattern as the router queue, over chats whose overlay
            // start was published during startup.
            while (IsRunning && !mCachedInteractionService.StartedInteractionsObservedDuringStartup.IsEmpty)
            {
                if (mCachedInteractionService.StartedInteractionsObservedDuringStartup.TryPeek(out var interaction))
                {
                    Logger.Log(this, Level.Info, "Processing Chat Interaction {0} observed on start", interaction.InteractionId);

                    await ProcessChatInteractionOnStart(interaction);
                    mCachedInteractionService.StartedInteractionsObservedDuringStartup.TryDequeue(out _);

                    // While the id is in this map, OnParticipantUpdate still treats the chat as
                    // started when its guest leaves.
                    if (mCachedInteractionService.StartedInteractionIdsObservedDuringStartup.ContainsKey(interaction.InteractionId))
                    {
                        mCachedInteractionService.StartedInteractionIdsObservedDuringStartup.TryRemove(interaction.InteractionId, out _);
                    }
                }
            }
        }

        /// <summary>
        /// Puts a chat found at startup into the right cache. The chat must still exist in
        /// Cloudlink and cache successfully with its end-state check. Its ConversationState tag
        /// then picks the Router, Premise, Started or deletion path.
        /// </summary>
        private async Task ProcessChatInteractionOnStart(CloudlinkInteractionModel interaction)
        {
            var foundConversation = await ValidateInteractionExists(interaction.InteractionId);
            if (foundConversation)
            {
                // checkIfChatWasEnded is true, so CacheInteraction may already have queued a
                // transcript for an ended chat. The tag-based placement below still runs
                // afterwards.
                var cacheSuccess = await TryCacheInteraction(interaction.InteractionId, false, true);
                if (cacheSuccess)
                {
                    var transcriptRequestReceivedDuringStartup = false;
                    // A customer who left during startup already has a transcript request queued.
                    // Passing true as indexOnly makes the DraleLio queue entry index-only rather than
                    // a new routing.
                    if (mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.ContainsKey(interaction.InteractionId))
                    {
                        Logger.Log(this, Level.Vomit, "Interaction Id {0} was found in Cloudlink Chat but the customer already left. Adding it to the processing queue...", interaction.InteractionId);
                        transcriptRequestReceivedDuringStartup = true;
                    }

                    // With no tags in the cache, the interaction is not placed in any of the
                    // caches below.
                    var tags = mCachedInteractionService.GetTags(interaction.InteractionId);
                    if (tags != null)
                    {
                        if (tags.Any(t => t.Id == "ConversationState"))
                        {
                            var tag = tags.First(t => t.Id == "ConversationState");
                            // The ConversationState tag decides which cache a chat joins on
                            // restart. Routed chats rejoin the DraleLio queue, OnPremise chats are
                            // held as premise, Ended chats are queued for deletion, and anything
                            // else is treated as started.
                            if (tag.Value == ((ConversationRouteState)ConversationRouteState.Routed).ToEnumMember())
                            {
                                mCachedInteractionService.RouterInteractions.InsertUpdate<Guid, CloudlinkInteractionModel>(interaction.InteractionId, interaction);
                                // The queue time is now, not the original offer time, because a
                                // chat found by the chat scan has no router offer time of its own.
                                AddInteractionToDraleLioRouterQueue(interaction, DateTime.Now, false, true, transcriptRequestReceivedDuringStartup);
                            }
                            else if (tag.Value == ((ConversationRouteState)ConversationRouteState.OnPremise).ToEnumMember())
                            {
                                mCachedInteractionService.PremiseInteractions.InsertUpdate<Guid, CloudlinkInteractionModel>(interaction.InteractionId, interaction);
                            }
                            else if (tag.Value == ((ConversationRouteState)ConversationRouteState.Ended).ToEnumMember())
                            {
                                // The conversation exists in chat but the tag is set to ended. The chat service
                                // most likely missed the conversation delete event while not running,
                                // so lets call it again and then queue for deletion.
                                QueueForDeletion(interaction.InteractionId);
                            }
                            else
                            {
                                mCachedInteractionService.StartedInteractions.InsertUpdate<Guid, CloudlinkInteractionModel>(interaction.InteractionId, interaction);
                            }
                        }
                        else
                        {
                            //This Chat isn't routed, cache it as started and wait.
                            mCachedInteractionService.StartedInteractions.InsertUpdate<Guid, CloudlinkInteractionModel>(interaction.InteractionId, interaction);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replays one routed interaction. If it still exists and caches, its ConversationState tag
        /// is set to Routed and it is queued for DraleLio with its original offer time. isRouted is
        /// passed, so a chat that had already ended is reported as EndedByCustomer rather than
        /// AbandonedInCloudlink.
        /// </summary>
        private async Task ProcessRouterInteractionOnStart(CloudlinkInteractionModel interaction)
        {
            var foundConversation = await ValidateInteractionExists(interaction.InteractionId);
            if (foundConversation)
            {
                var cacheSuccess = await TryCacheInteraction(interaction.InteractionId, false, true, true);
                if (cacheSuccess)
                {
                    //tag the conversation as Routed
                    await UpsertConversationStateTag(interaction.InteractionId, ConversationRouteState.Routed);

                    var transcriptRequestReceivedDuringStartup = false;
                    if (mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.ContainsKey(interaction.InteractionId))
                    {
                        Logger.Log(this, Level.Vomit, "Interaction Id {0} was found in Cloudlink Router but the customer already left. Adding it to the processing queue...", interaction.InteractionId);
                        transcriptRequestReceivedDuringStartup = true;
                    }

                    mCachedInteractionService.RouterInteractions.InsertUpdate<Guid, CloudlinkInteractionModel>(interaction.InteractionId, interaction);
                    // The original router offer time is kept, so the chat's position in the DraleLio
                    // queue follows the cloud router order.
                    AddInteractionToDraleLioRouterQueue(interaction, interaction.TimeOfferedToSystem, false, true, transcriptRequestReceivedDuringStartup);
                }
            }
        }

        /// <summary>
        /// The flags are set on the model instance itself. The same instance is also stored in
        /// RouterInteractions by the callers, so both places see PeekFirst, Dequeue and IndexOnly.
        /// </summary>
        private void AddInteractionToDraleLioRouterQueue(CloudlinkInteractionModel interaction, DateTime time, bool peekFirst, bool dequeue, bool indexOnly)
        {
            interaction.PeekFirst = peekFirst;
            interaction.Dequeue = dequeue;
            interaction.IndexOnly = indexOnly;
            // The id map records when each interaction entered the DraleLio queue. It is written
            // before the enqueue so anyone reading the queue can find the id.
            mCachedInteractionService.DraleLioRouterQueueInteractionIds.InsertUpdate<Guid, DateTime>(interaction.InteractionId, time);
            mCachedInteractionService.DraleLioRouterQueue.Enqueue(interaction);
        }

        #endregion Startup Processing Methods

        #region Runtime Subscription Methods

        #region Start Subscriptions

        /// <summary>
        /// All seven subscriptions start together. Each keeps retrying until it is created or
        /// IsRunning turns false, and the returned task completes only when all seven have
        /// finished.
        /// </summary>
        private async Task SubscribeToCloudlink()
        {
            // in order to run in parallel, subscriptions should not await anything after
            // the call to NotificationsUtility
            await Task.WhenAll(
                SubscribeToConversationMessages(),
                SubscribeToChatOverlayConversations(),
                SubscribeToChatOverlayPing(),
                SubscribeToChatKeepAlive(),
                SubscribeForRoutedInteractionNotifications(),
                SubscribeToConversationParticipants(),
                SubscribeToConversationTags());
        }

        #region Subscribe To Chat Overlay Start

        /// <summary>
        /// The callbacks create the subscription, report whether to keep trying (IsRunning), log
        /// each attempt, wire the new subscription to its handler, log a failure with the wait
        /// time, and log when the service has stopped.
        /// </summary>
        private async Task SubscribeToChatOverlayConversations()
        {
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                    () => mCloudlinkNotificationsService.CreateChatOverlayConversationSubscription(mCloudlinkRouterSkillgroupId),
                    () => IsRunning,
                    () => Logger.Log(this, Level.Info, "Creating subscription for chat overlay conversation publications in skillgroup {0}", mCloudlinkRouterSkillgroupId),
                    (newSub) =>
                    {
                        Logger.Log(this, Level.Debug, "Created subscription for chat overlay conversation publications in skillgroup {0}", mCloudlinkRouterSkillgroupId);

                        NotificationsUtility
                            .NotificationsObservable(newSub)
                            .Subscribe(async (pub) => await OnChatOverlayConversationPublication(pub));
                    },
                    (waitTime) => Logger.Log(this, Level.Error,
                        "An error occurred creating subscription for chat overlay conversation publications in skillgroup {0} Trying again in {1} seconds...", mCloudlinkRouterSkillgroupId, waitTime),
                    () => Logger.Log(this, Level.Info,
                        "Chat Service is no longer running, aborting creating subscription for chat overlay conversation publications"));
        }

        private async Task SubscribeToChatOverlayPing()
        {
            // Same retry helper as the overlay subscription, wired to the ping handler for this
            // skill group.
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                    () => mCloudlinkNotificationsService.CreateChatOverlayPingSubscription(mCloudlinkRouterSkillgroupId),
                    () => IsRunning,
                    () => Logger.Log(this, Level.Info, "Creating subscription for chat overlay ping publications in skillgroup {0}", mCloudlinkRouterSkillgroupId),
                    (newSub) =>
                    {
                        Logger.Log(this, Level.Debug, "Created subscription for chat overlay ping publications in skillgroup {0}", mCloudlinkRouterSkillgroupId);

                        NotificationsUtility
                            .NotificationsObservable(newSub)
                            .Subscribe(async (pub) => await OnChatOverlayPingPublication(pub));
                    },
                    (waitTime) => Logger.Log(this, Level.Error,
                        "An error occurred creating subscription for chat overlay ping publications in skillgroup {0} Trying again in {1} seconds...", mCloudlinkRouterSkillgroupId, waitTime),
                    () => Logger.Log(this, Level.Info,
                        "Chat Service is no longer running, aborting creating subscription for chat overlay ping publications"));
        }

        #endregion Subscribe To Chat Overlay Start

        private async Task SubscribeForRoutedInteractionNotifications()
        {
            // Publications here are router queue posts for the configured skill group. Each one is
            // checked and queued for DraleLio by OnInteractionRoutedToDraleLio.
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                () => mCloudlinkNotificationsService.CreateRouterQueuePostSubscription(mCloudlinkRouterSkillgroupId),
                () => IsRunning,
                () => Logger.Log(this, Level.Info, "Creating subscription for chats routed to DraleLio skillgroup {0}", mCloudlinkRouterSkillgroupId),
                (newSub) =>
                {
                    Logger.Log(this, Level.Debug, "Created subscription for chats routed to DraleLio skillgroup {0}", mCloudlinkRouterSkillgroupId);

                    NotificationsUtility
                        .NotificationsObservable(newSub)
                        .Subscribe(async (pub) => await OnInteractionRoutedToDraleLio(pub));
                },
                (waitTime) => Logger.Log(this, Level.Error,
                    "An error occurred creating subscription for chats routed to DraleLio skillgroup {0} Trying again in {1} seconds...", mCloudlinkRouterSkillgroupId, waitTime),
                () => Logger.Log(this, Level.Info,
                    "Chat Service is no longer running, aborting creating subscription for chats routed to DraleLio skillgroup"));
        }

        private async Task SubscribeToConversationParticipants()
        {
            // Covers participant changes in all conversations, not just cached ones. The handlers
            // decide per publication whether the interaction matters.
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                () => mCloudlinkNotificationsService.CreateAllConversationParticipantSubscription(),
                () => IsRunning,
                () => Logger.Log(this, Level.Info, "Creating subscription for participants updated in interactions"),
                (newSub) =>
                {
                    Logger.Log(this, Level.Debug, "Created subscription for participants updated in interactions");

                    NotificationsUtility
                        .NotificationsObservable(newSub)
                        .Subscribe(async (pub) => await OnParticipantNotification(pub));
                },
                (waitTime) => Logger.Log(this, Level.Error,
                    "An error occurred creating subscription for participants updated in interactions. Trying again in {0} seconds...", waitTime),
                () => Logger.Log(this, Level.Info,
                    "Chat Service is no longer running, aborting creating subscription for participants updated in interactions"));
        }

        private async Task SubscribeToConversationMessages()
        {
            // On creation only a log entry is written. No handler is attached here, and the
            // message observables in this class read conversation messages through
            // GetConversationMessageObservable.
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                () => mCloudlinkNotificationsService.CreateConversationMessageSubscription(),
                () => IsRunning,
                () => Logger.Log(this, Level.Info, "Creating subscription for messages added to interactions"),
                (newSub) => Logger.Log(this, Level.Debug, "Created subscription for messages added to interactions"),
                (waitTime) => Logger.Log(this, Level.Error, "An error occurred Creating subscription for messages added to interactions. Trying again in {0} seconds...", waitTime),
                () => Logger.Log(this, Level.Info, "Chat Service is no longer running, aborting Creating subscription for messages added to interactions."));
        }

        private async Task SubscribeToConversationTags()
        {
            // Covers tag changes in all conversations. OnTagCreateUpdate keeps only tags of
            // interactions already in the cache.
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                () => mCloudlinkNotificationsService.CreateAllConversationTagSubscription(),
                () => IsRunning,
                () => Logger.Log(this, Level.Info, "Creating subscription for tags on interactions"),
                (newSub) =>
                {
                    Logger.Log(this, Level.Debug, "Created subscription for tags on interactions");

                    NotificationsUtility
                        .NotificationsObservable(newSub)
                        .Subscribe(OnConversationTagNotification);
                },
                (waitTime) => Logger.Log(this, Level.Error,
                    "An error occurred creating subscription for tags on interactions. Trying again in {0} seconds...", waitTime),
                () => Logger.Log(this, Level.Info,
                    "Chat Service is no longer running, aborting creating subscription for tags on interactions"));
        }

        private async Task SubscribeToChatKeepAlive()
        {
            // The keep-alive handler is synchronous and is passed as a method group. It only
            // updates the cached keep-alive time.
            await SubscriptionExtension.CreateSubscriptionWithRetry(
                () => mCloudlinkNotificationsService.CreateChatOverlayKeepAliveSubscription(),
                () => IsRunning,
                () => Logger.Log(this, Level.Info, "Creating subscription for Chat Overlay Keep Alive"),
                (newSub) =>
                {
                    Logger.Log(this, Level.Debug, "Created subscription for Chat Overlay Keep Alive");
                    NotificationsUtility
                        .NotificationsObservable(newSub)
                        .Subscribe(OnChatOverlayKeepAlive);
                },
                (waitTime) => Logger.Log(this, Level.Error, "An error occurred Creating subscription for Chat Overlay Keep Alive. Trying again in {0} seconds...", waitTime),
                () => Logger.Log(this, Level.Info, "Chat Service is no longer running, aborting Creating subscription for Chat Overlay Keep Alive."));
        }

        /// <summary>
        /// Moves transcript requests queued during startup into the live dictionary, in arrival
        /// order. TryAdd keeps the first request for an id, so a later request for an interaction
        /// that already has one is dropped.
        /// </summary>
        private void ProcessTranscriptDistributionRequestsSubmittedDuringStartup()
        {
            while (IsRunning && !mCachedInteractionService.TranscriptDistributionRequestsSubmittedDuringStartup.IsEmpty)
            {
                if (mCachedInteractionService.TranscriptDistributionRequestsSubmittedDuringStartup.TryPeek(out TranscriptDistributionRequest transcriptDistributionRequest))
                {
                    mCachedInteractionService.TranscriptDistributionRequests.TryAdd(
                        transcriptDistributionRequest.InteractionId,
                        transcriptDistributionRequest);
                    mCachedInteractionService.TranscriptDistributionRequestsSubmittedDuringStartup.TryDequeue(out _);

                    // The id is removed after the move. From then on, routed publications find the
                    // request through TranscriptDistributionRequests instead.
                    if (mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.ContainsKey(transcriptDistributionRequest.InteractionId))
                    {
                        mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.TryRemove(
                            transcriptDistributionRequest.InteractionId,
                            out _);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the chat service returned the conversation. A false result from
        /// a completed read has already dequeued and uncached the interaction.
        /// </summary>
        private async Task<bool> ValidateInteractionExists(Guid interactionId)
        {
            // A null conversation from Cloudlink counts as missing. An exception counts as
            // unknown.
            var exists = false;

            try
            {
                var conversation = await mCloudlinkChatService.GetConversation(interactionId);
                if (conversation != null)
                    exists = true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred validating Routed interaction {0}.", interactionId);
                Logger.Log(this, ex);
                // On an exception the interaction is neither dequeued nor removed from the cache.
                return false;
            }

            if (!exists)
            {
                Logger.Log(this, Level.Warn, "Routed interaction {0} does not exist in the Conversation micro. Dequeueing conversation and removing from cache.", interactionId);
                // An interaction that the chat service returned as null is dequeued from the
                // cloud router and dropped from the cache.
                await mCloudlinkRouterService.DequeueConversation(interactionId.ToString(), mCloudlinkRouterSkillgroupId);
                // If the router dequeue throws, the exception reaches the caller before this line,
                // and the cached interaction stays.
                mCachedInteractionService.DeleteInteraction(interactionId);
            }

            return exists;
        }

        #endregion Start Subscriptions

        #region On Notifications

        /// <summary>
        /// A POST marks a chat started in the overlay, and a DELETE marks a bot conversation that
        /// ended without routing. Other methods are ignored.
        /// </summary>
        private async Task OnChatOverlayConversationPublication(Publication pub)
        {
            switch (pub.Method)
            {
                case "POST":
                    await OnChatStartedInOverlay(pub);
                    break;

                case "DELETE":
                    await OnBotConversationEnded(pub);
                    break;
            }
        }

        private async Task OnChatOverlayPingPublication(Publication pub)
        {
            if (!IsRunning)
            {
                // don't assume the contact center is open
                return;
            }

            // The participant id is the fifth path segment. Example: "a/b/c/d/p1" splits into five
            // parts, and index 4 is "p1". Subjects with fewer segments get no response.
            var subject = pub.Subject.Split('/');
            if (subject.Length > 4)
            {
                var participantId = subject[4];
                // The presence auditor is resolved from the kernel here. A reply is published only
                // when the contact center is Ready and not at capacity, so a closed or full center
                // lets the ping go unanswered.
                var contactCenterState = this.PresenceAuditorService.GetCurrentState();
                if (contactCenterState.Ready == false)
                {
                    Logger.Log(this, Level.Vomit,
                        "ChatOverlayPing received. Contact Center is Closed. Not publishing response. {0} - {1} - {2}",
                        pub.Topic, pub.Subject, pub.Content);
                }
                else if (contactCenterState.AtCapacity == true)
                {
                    Logger.Log(this, Level.Vomit,
                        "ChatOverlayPing received. Contact Center is At Capacity. Not publishing response. {0} - {1} - {2}",
                        pub.Topic, pub.Subject, pub.Content);
                }
                else
                {
                    Logger.Log(this, Level.Vomit,
                        "ChatOverlayPing received {0} - {1} - {2}",
                        pub.Topic, pub.Subject, pub.Content);
                    var response =
                        await mCloudlinkNotificationsService.PublishChatOverlayPingResponse(mCloudlinkRouterSkillgroupId, participantId);
                    if (response != null)
                    {
                        Logger.Log(this, Level.Vomit,
                            "Chat Overlay Ping responded for Cloudlink skillgroup: {0} guestId {1} - {2}",
                            mCloudlinkRouterSkillgroupId, participantId,
                            response.PublicationId);
                    }
                }
            }
        }

        /// <summary>
        /// Handles an overlay chat start. It may refresh the chat's workflow, caches the chat as
        /// started or queues it for the startup pass, and subscribes to its message streams. A
        /// skill group that is set and differs from the configured one ends handling at once. A
        /// missing skill group does not.
        /// </summary>
        private async Task OnChatStartedInOverlay(Publication publication)
        {
            if (!IsRunning)
            {
                return;
            }

            try
            {
                var jObject = GetPublicationContentJObject(publication);
                if (jObject != null)
                {
                    var skillGroup = jObject["skillgroup"];
                    if (skillGroup != null && !string.IsNullOrEmpty(skillGroup.ToString()))
                    {
                        if (skillGroup.ToString() != mCloudlinkRouterSkillgroupId)
                        {
                            return;
                        }
                        // Runs in the background and is not awaited. Only a workflow id the
                        // manager does not already manage triggers an update.
                        Task.Run(async () =>
                        {
                            var workflowId = jObject["workflowId"];
                            if (workflowId != null && !string.IsNullOrEmpty(workflowId.ToString()))
                            {
                                var id = workflowId.ToString();
                                if (!mWorkflowManagerService.ManagedWorkflowIds.Contains(id))
                                {
                                    await mWorkflowManagerService.UpdateExistingWorkflow(id);
                                }
                            }
                        });
                    }

                    if (jObject.TryCreateCloudlinkInteractionModel(out var interaction))
                    {
                        Logger.Log(this, Level.Info, "New interaction [Id {0}] received from Cloudlink", interaction.InteractionId);

                        // While starting up, the chat is only recorded.
                        // ProcessChatInteractionsObservedOnStart caches and places it later.
                        if (IsStartingUp)
                        {
                            mCachedInteractionService.StartedInteractionIdsObservedDuringStartup.InsertUpdate<Guid, DateTime>(interaction.InteractionId, DateTime.Now);
                            mCachedInteractionService.StartedInteractionsObservedDuringStartup.Enqueue(interaction);
                        }
                        else
                        {
                            // Live chats read the critical tags. The interaction joins
                            // StartedInteractions only if caching succeeded.
                            var success = await TryCacheInteraction(interaction.InteractionId, true, false);
                            if (success)
                            {
                                mCachedInteractionService.StartedInteractions.InsertUpdate<Guid, CloudlinkInteractionModel>(interaction.InteractionId, interaction);
                            }
                        }

                        // These message subscriptions are created even while starting up. Customer
                        // messages for chats not yet on premise are buffered. Once a chat is on
                        // premise, they are forwarded to the DraleLio router as new customer messages.
                        var customerMessageSubscription = CustomerMessagesObservable(interaction.InteractionId).Subscribe(customerMessagesPublication =>
                        {
                            try
                            {
                                // The message body goes to the customer message buffer until the
                                // chat is in PremiseInteractions. After that, each message is sent
                                // to the DraleLio router as a new customer message request.
                                var response = JsonConvert.DeserializeObject<JalreNo.Chat.Generated.Model.Message>(customerMessagesPublication.Content.ToString());
                                if (response != null)
                                {
                                    if (!mCachedInteractionService.PremiseInteractions.ContainsKey(interaction.InteractionId))
                                    {
                                        mCachedInteractionService.AddCustomerMessage(interaction.InteractionId, response.Body);
                                    }
                                    else
                                    {
                                        mDralelioRouterService.RoutePutRequest(new RouteNewCustomerMessageRequest()
                                        {
                                            InteractionId = interaction.InteractionId,
                                            MediaType = "chat",
                                            NewCustomerMessage = response.Body
                                        });
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, Level.Error, "An error occurred handling observed customer message: {0}", ex);
                            }
                        });

                        var allMessagesSubscription = AllMessagesObservable(interaction.InteractionId).Subscribe(allMessagesPublication =>
                        {
                            try
                            {
                                var response = JsonConvert.DeserializeObject<JalreNo.Chat.Generated.Model.Message>(allMessagesPublication.Content.ToString());
                                if (response != null)
                                {
                                    // Records the ModifiedOn time of every message in the
                                    // conversation, from any author, as the interaction's last
                                    // message time.
                                    mCachedInteractionService.AddLastMessage(interaction.InteractionId, response.ModifiedOn);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(this, Level.Error, "An error occurred handling observed all messages: {0}", ex);
                            }
                        });

                        // Both subscriptions are stored per interaction, so the
                        // Delete*ObservableSubscription calls used when a chat ends can dispose
                        // them. They are stored even when caching failed.
                        mCachedInteractionService.AddCustomerMessagesObservableSubscription(interaction.InteractionId, customerMessageSubscription);
                        mCachedInteractionService.AddAllMessagesObservableSubscription(interaction.InteractionId, allMessagesSubscription);

                        return;
                    }

                    Logger.Log(this, Level.Error, "New interaction publication received from Cloudlink Router, however its content couldn't be used");
                    Logger.Log(this, Level.Error, jObject.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "OnChatStartedInOverlay - An error occurred handling a Cloudlink notification");
                Logger.Log(this, ex);
            }
        }

        private void OnChatOverlayKeepAlive(Publication publication)
        {
            if (!IsRunning)
            {
                return;
            }

            // Only keep-alives for interactions already in the cache update the keep-alive time.
            // Others are dropped.
            var jObject = GetPublicationContentJObject(publication);
            if (jObject != null)
            {
                var conversationId = Guid.Parse(jObject["conversationId"].ToString());
                var participantId = jObject["participantId"].ToString();

                if (mCachedInteractionService.InteractionExists(conversationId))
                {
                    mCachedInteractionService.InteractionKeepAliveUpdated(conversationId, participantId, DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Handles the DELETE of a bot overlay conversation. The transcript is queued with
        /// EndedInsteadOfRouted, which becomes a bot-specific reason once the transcript is cached.
        /// This path calls ProcessTranscript directly, without the claim that PreProcessTranscript
        /// makes.
        /// </summary>
        private async Task OnBotConversationEnded(Publication publication)
        {
            try
            {
                var jObject = GetPublicationContentJObject(publication);
                if (jObject != null)
                {
                    try
                    {
                        var conversationId = Guid.Parse(jObject["conversationId"].ToString());
                        Logger.Log(this, Level.Info,
                            "Bot conversation ended for InteractionId {0}. Details and transcript will eventually be sent to the DraleLio router",
                            conversationId);

                        await ProcessTranscript(conversationId, TerminationReason.EndedInsteadOfRouted);
                    }
                    catch (Exception)
                    {
                        Logger.Log(this, Level.Error, "OnBotConversationEnded - Publication received from Cloudlink, however its content couldn't be used to process the transcript: {0}", jObject.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "OnBotConversationEnded - An error occurred handling a cloudlink router notification");
                Logger.Log(this, ex);
            }
        }

        private async Task OnInteractionRoutedToDraleLio(Publication publication)
        {
            if (!IsRunning)
            {
                return;
            }

            try
            {
                var jObject = GetPublicationContentJObject(publication);
                if (jObject != null)
                {
                    if (jObject.TryCreateCloudlinkInteractionModel(out var interaction))
                    {
                        Logger.Log(this, Level.Info, "Routed interaction Id {0} received from Cloudlink", interaction.InteractionId);

                        // A conversation missing in Cloudlink is dequeued and uncached inside
                        // ValidateInteractionExists, and nothing else happens here.
                        var foundConversation = await ValidateInteractionExists(interaction.InteractionId);

                        if (foundConversation)
                        {
                            // A chat already waiting for its transcript, whether live or queued
                            // during startup, is not routed to DraleLio again.
                            var transcriptDistributionRequestQueued = mCachedInteractionService.TranscriptDistributionRequests.ContainsKey(interaction.InteractionId) ||
                                mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.ContainsKey(interaction.InteractionId);

                            if (!transcriptDistributionRequestQueued)
                            {
                                var cacheSuccess = false;
                                // A chat already in StartedInteractions was cached when it
                                // started, so removing it counts as cached. Otherwise it is cached
                                // now with its critical tags.
                                if (mCachedInteractionService.StartedInteractions.ContainsKey(interaction.InteractionId))
                                {
                                    Logger.Log(this, Level.Debug, "Removing Routed interaction Id {0} from Started Interactions", interaction.InteractionId);
                                    mCachedInteractionService.StartedInteractions.TryRemove(interaction.InteractionId, out _);
                                    cacheSuccess = true;
                                }
                                else
                                {
                                    Logger.Log(this, Level.Debug, "Routed interaction Id {0} not found in Started Interactions, caching now.", interaction.InteractionId);
                                    var trySuccess = await TryCacheInteraction(interaction.InteractionId, true);
                                    cacheSuccess = trySuccess;
                                }

                                if (cacheSuccess)
                                {
                                    Logger.Log(this, Level.Debug, "Routed interaction Id {0} cached, tagging as Routed.", interaction.InteractionId);
                                    await UpsertConversationStateTag(interaction.InteractionId, ConversationRouteState.Routed);

                                    // Marks the model so the DraleLio side dequeues it from the
                                    // Cloudlink router. The flag is also kept on the copy queued
                                    // for startup replay.
                                    interaction.Dequeue = true;
                                    // During startup the id map is written before the queue,
                                    // matching the order ProcessChatInteractionsCachedOnStart uses
                                    // to decide that a chat is routed.
                                    if (IsStartingUp)
                                    {
                                        Logger.Log(this, Level.Debug, "Adding Routed interaction Id {0} to Router Interactions Observed During Startup.", interaction.InteractionId);
                                        mCachedInteractionService.RouterInteractionIdsObservedDuringStartup.TryAdd(interaction.InteractionId, DateTime.Now);
                                        mCachedInteractionService.RouterInteractionsObservedDuringStartup.Enqueue(interaction);
                                    }
                                    else
                                    {
                                        Logger.Log(this, Level.Debug, "Routed interaction Id {0} cached, adding to Router Queue.", interaction.InteractionId);
                                        // The interaction moves from the started cache to the
                                        // router cache before it is queued for DraleLio.
                                        mCachedInteractionService.RouterInteractions.InsertUpdate<Guid, CloudlinkInteractionModel>(interaction.InteractionId, interaction);

                                        //remove the chat from the started interaction cache before adding it to the DraleLio router queue
                                        mCachedInteractionService.StartedInteractions.TryRemove(interaction.InteractionId, out _);

                                        AddInteractionToDraleLioRouterQueue(interaction, DateTime.Now, false, true, false);
                                    }
                                }
                                else
                                {
                                    Logger.Log(this, Level.Debug, "Routed interaction Id {0} not cached. Not adding to Router Queue.", interaction.InteractionId);
                                }
                            }
                            else
                            {
                                Logger.Log(this, Level.Debug, "Routed interaction Id {0} received from Cloudlink, but is queued for transcript. Not adding to Router Queue.", interaction.InteractionId);
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Publication received from Cloudlink Router, however its content couldn't be used to generate a CloudlinkRouterInteractionModel");
                        Logger.Log(this, Level.Error, jObject.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "OnInteractionRoutedToDraleLio - An error occurred handling a cloudlink router notification");
                Logger.Log(this, ex);
            }
        }

        private void OnConversationTagNotification(Publication publication)
        {
            try
            {
                // Only creates and updates change the cache. A deleted tag stays in the cached tag
                // list.
                switch (publication.Method)
                {
                    case "POST":
                    case "PUT":
                        OnTagCreateUpdate(publication);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred handling Conversation Tag publication : {0}", ex);
            }
        }

        private void OnTagCreateUpdate(Publication publication)
        {
            try
            {
                var subject = publication.Subject.Split('/');
                // The conversation id is the fourth path segment. An unparsable id ignores the
                // publication.
                var interactionIdString = subject[3];

                if (Guid.TryParse(interactionIdString, out var interactionId))
                {
                    var tag = JsonConvert.DeserializeObject<Tag>(publication.Content.ToString());
                    if (tag == null)
                        return;

                    // Tags for interactions not yet cached are dropped. CacheInteraction later
                    // loads them from Cloudlink.
                    if (mCachedInteractionService.InteractionExists(interactionId))
                    {
                        mCachedInteractionService.AddTag(interactionId, tag);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred handling Conversation {0} Tag publication : {1}", publication.Method, ex);
            }
        }

        private async Task OnParticipantNotification(Publication publication)
        {
            try
            {
                // A POST adds a participant and a PUT updates one. Other methods are ignored.
                switch (publication.Method)
                {
                    case "POST":
                        await OnParticipantAdd(publication);
                        break;

                    case "PUT":
                        await OnParticipantUpdate(publication);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred handling Conversation Tag publication : {0}", ex);
            }
        }

        private async Task OnParticipantAdd(Publication publication)
        {
            try
            {
                var subject = publication.Subject.Split('/');
                // The conversation id is the fourth subject segment, the same layout the tag
                // handler uses.
                var interactionIdString = subject[3];

                if (Guid.TryParse(interactionIdString, out var interactionId))
                {
                    var participant = JsonConvert.DeserializeObject<Participant>(publication.Content.ToString());
                    if (participant == null)
                        return;
                    // The participant is cached even when the interaction itself is not cached.
                    await AddParticipantToCache(interactionId, participant);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred handling Participant Created publication : {0}", ex);
            }
        }

        private async Task OnParticipantUpdate(Publication publication)
        {
            try
            {
                var subject = publication.Subject.Split('/');
                var interactionIdString = subject[3];
                // Example subject "a/b/c/<conversationId>/d/<participantId>" gives the
                // conversation at index 3 and the participant at index 5. Fewer than six segments
                // throw, and the catch below logs it.
                var participantId = subject[5];

                if (Guid.TryParse(interactionIdString, out var interactionId))
                {
                    var interactionFoundInCache = mCachedInteractionService.InteractionExists(interactionId);
                    // An uncached interaction is checked against Cloudlink. If it is missing
                    // there, ValidateInteractionExists dequeues and uncaches it and the update is
                    // ignored.
                    if (interactionFoundInCache || await ValidateInteractionExists(interactionId))
                    {
                        var participantFromPublication = JsonConvert.DeserializeObject<Participant>(publication.Content.ToString());
                        if (participantFromPublication == null)
                            return;
                        // Looks up by the Cloudlink participant id from the subject. An unknown
                        // participant is resolved and cached from the publication first, and the
                        // update stops if that still leaves no entry.
                        var cachedParticipant = mCachedInteractionService.GetCloudlinkParticipant(interactionId, participantId);
                        if (cachedParticipant == null)
                        {
                            await AddParticipantToCache(interactionId, participantFromPublication);
                            cachedParticipant = mCachedInteractionService.GetCloudlinkParticipant(interactionId, participantId);
                            if (cachedParticipant == null)
                                return;
                        }

                        // A participant with status LEFT is the only update that can end a chat.
                        // Any other update only copies LastReadMessageDate.
                        if (participantFromPublication.Status == Participant.StatusEnum.LEFT)
                        {
                            // Started means the chat start was processed live or is still waiting
                            // in the startup queue.
                            var interactionExists = mCachedInteractionService.StartedInteractions.ContainsKey(interactionId) ||
                                                    mCachedInteractionService.StartedInteractionIdsObservedDuringStartup.ContainsKey(interactionId);

                            var participants = mCachedInteractionService.GetAllParticipants(interactionId);
                            var googleBot = participants?.FirstOrDefault(p => p.IsGoogleBot(mGoogleBotParticipantPrefix));

                            // overlayType holds JSON whose "type" field is read below. The value
                            // "AI" marks an AI overlay chat.
                            var overlayType = mCachedInteractionService.GetTags(interactionId)?.FirstOrDefault(t => t.Id == "overlayType");

                            // A guest leaving a started chat that has a bot participant or an AI
                            // overlay only drops the guest and the message subscriptions. No
                            // transcript is processed here for such chats. For other chats, the
                            // guest leaving starts termination unless deletion pre-processing
                            // already holds the interaction.
                            if (cachedParticipant.ParticipantType == CloudlinkParticipantType.Guest)
                            {
                                // if the guest left an interaction whose start we processed (i.e we processed chat start event)
                                // and the conversation has a google bot or was started as an AI overlay
                                if (interactionExists &&
                                    (googleBot != null || overlayType?.Value != null && overlayType.Value.ToDynamic().type == "AI"))
                                {
                                    // remove the guest from the cache
                                    mCachedInteractionService.RemoveCloudlinkParticipant(interactionId, participantId);

                                    // remove all other subscriptions in the cache
                                    mCachedInteractionService.DeleteCustomerMessagesObservableSubscription(interactionId);
                                    // The buffered customer messages are dropped together with
                                    // both subscriptions.
                                    mCachedInteractionService.DeleteCustomerMessages(interactionId);
                                    mCachedInteractionService.DeleteAllMessagesObservableSubscription(interactionId);

                                    return;
                                }

                                // if the interaction has been marked for transcript processing remove the chat               
                                if (mCachedInteractionService.InteractionsForDeletionPreProcess.ContainsKey(interactionId))
                                {
                                    // This Logger.Log overload is called without the owner
                                    // argument.
                                    Logger.Log(Level.Info,
                                        "Detected guest participant leaving Interaction {0} but the interaction is already being processed for termination.",
                                        interactionId);
                                    return;
                                }

                                // The reason is Abandoned unless an active, non-silent DraleLio agent
                                // is still in the chat, in which case it is EndedByCustomer.
                                var terminationReason = GetTerminationReason(interactionId);

                                // Only EndedByCustomer stops the message streams here. For
                                // Abandoned, the subscriptions are left in place.
                                if (terminationReason == TerminationReason.EndedByCustomer)
                                {
                                    // if we are going to process the transcript as a result of drop then remove
                                    // the customer subscription here so no more observations are observed.
                                    mCachedInteractionService.DeleteCustomerMessagesObservableSubscription(interactionId);
                                    mCachedInteractionService.DeleteCustomerMessages(interactionId);
                                    mCachedInteractionService.DeleteAllMessagesObservableSubscription(interactionId);
                                }
                                // PreProcessTranscript claims the interaction id, so a second LEFT
                                // publication for the same chat does not queue a second
                                // transcript.
                                await PreProcessTranscript(interactionId, terminationReason);
                                return;
                            }

                            // a participant other than the guest left the interaction
                            mCachedInteractionService.RemoveCloudlinkParticipant(interactionId, participantId);
                        }
                        else
                        {
                            // Only LastReadMessageDate is copied. Other fields in the publication,
                            // status included, do not reach the cached participant.
                            if (participantFromPublication.LastReadMessageDate.HasValue) //cursor is being updated independently of lastReadMessageDate
                            {
                                cachedParticipant.Participant.LastReadMessageDate = participantFromPublication.LastReadMessageDate;
                                mCachedInteractionService.AddCloudlinkParticipant(interactionId, cachedParticipant);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred handling Participant Updated publication : {0}", ex);
            }
        }

        #endregion On Notifications

        #region Helpers

        /// <summary>
        /// Returns the content parsed as a JSON object, or null for a null publication or empty
        /// content. Content that is not a JSON object makes JObject.Parse throw, and each caller
        /// catches that.
        /// </summary>
        private JObject GetPublicationContentJObject(Publication publication)
        {
            if (publication != null)
            {
                if (publication.Content != null)
                {
                    var content = publication.Content.ToString();
                    if (!string.IsNullOrEmpty(content))
                    {
                        Logger.Log(this, Level.Vomit, "Valid publication content received from Cloudlink [SubscriptionId: {0}] [Method: {1}] [Subject: {2}] [Topic: {3}] [Content: {4}]", publication.subscription.SubscriptionId, publication.Method, publication.Subject, publication.Topic, publication.Content);
                        return JObject.Parse(content);
                    }
                }

                // "EMPTY" marks content that is present but renders as an empty string. "NULL"
                // marks content that is missing.
                Logger.Log(this, Level.Warn, "{0} publication content received from Cloudlink [SubscriptionId: {1}] [Method: {2}] [Subject: {3}] [Topic: {4}]", publication.Content != null ? "EMPTY" : "NULL", publication.subscription != null ? (string.IsNullOrEmpty(publication.subscription.SubscriptionId) ? "NULL OR EMPTY" : publication.subscription.SubscriptionId) : "NULL OR EMPTY SUBSCRIPTION", !string.IsNullOrEmpty(publication.Method) ? publication.Method : "NULL OR EMPTY", !string.IsNullOrEmpty(publication.Subject) ? publication.Subject : "NULL OR EMPTY", !string.IsNullOrEmpty(publication.Topic) ? publication.Topic : "NULL OR EMPTY");
            }
            else
            {
                Logger.Log(this, Level.Warn, "NULL publication received from Cloudlink");
            }    

            return null;
        }

        /// <summary>
        /// A message counts as a customer's when its author matches the user id of a cached guest
        /// participant in its conversation. Any deserialization or lookup error, or a conversation
        /// with no cached participants, gives false.
        /// </summary>
        private bool IsCustomerMessage(Publication publication)
        {
            var isCustomerMessage = false;
            try
            {
                var response = JsonConvert.DeserializeObject<JalreNo.Chat.Generated.Model.Message>(publication.Content.ToString());
                if (response != null)
                {
                    var cloudlinkParticipants = mCachedInteractionService.GetCurrentCloudlinkParticipants(new Guid(response.ConversationId));
                    if (cloudlinkParticipants != null)
                    {
                        var cloudlinkParticipant =
                            cloudlinkParticipants.FirstOrDefault(cp => cp.ParticipantType == CloudlinkParticipantType.Guest && response.CreatedBy == cp.Participant.UserId);
                        if (cloudlinkParticipant != null)
                        {
                            isCustomerMessage = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred trying to analyze if a message publication is coming from a customer: {0}", ex);
            }

            return isCustomerMessage;
        }

        /// <summary>
        /// Adds the interaction to the deletion queue once. The ContainsKey check skips the common
        /// duplicate case. When two calls race, only the one whose TryAdd succeeds enqueues the
        /// request.
        /// </summary>
        private void QueueForDeletion(Guid interactionId)
        {
            // don't queue the same interaction twice
            if (!mCachedInteractionService.InteractionsForDeletion.ContainsKey(interactionId))
            {
                if (!mCachedInteractionService.InteractionsForDeletion.TryAdd(interactionId, DateTime.Now))
                {
                    return;
                }
                Logger.Log(this, Level.Debug, "Queuing Conversation {0} for deletion.", interactionId);
                mCachedInteractionService.InteractionsDeletionQueue.Enqueue(new DeleteInteractionRequest
                {
                    InteractionId = interactionId,
                    ConversationEnded = DateTime.Now
                });
            }
        }

        #region Chat APIs

        private async Task<JalreNo.Chat.Generated.Model.Message> AddHiddenMessage(Guid interactionId, string message)
        {
            try
            {
                // Errors are logged and returned as null. Callers that wait for the echo then see
                // the 2-second warning.
                return await mCloudlinkChatService.AddHiddenMessage(interactionId, message);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to add hidden message for interaction Id {0}: {1}", interactionId, ex.Message);
            }
            return null;
        }

        private async Task<JalreNo.Chat.Generated.Model.Message> AddSystemMessage(SystemMessage message)
        {
            try
            {
                // The body and fallback text come from the SystemMessage subclass, so each system
                // message type decides its own content.
                return await mCloudlinkChatService.AddSystemMessage(message.InteractionId, message.GetMessageBody(), message.FallbackText);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to add system message for interaction Id {0}: {1}", message.InteractionId, ex.Message);
            }
            return null;
        }

        #endregion Chat APIs

        #region Chat Observables

        #region System Messages

        /// <summary>
        /// Matches the hidden content type. Take(1) ends the stream after the first match, so it
        /// fits a single wait.
        /// </summary>
        private IObservable<Publication> NextHiddenMessageObservable(Guid interactionId)
        {
            var observable = mCloudlinkNotificationsService.GetConversationMessageObservable(interactionId);
            var filteredObservable = observable.Where(publication =>
            {
                var message = JsonConvert.DeserializeObject<JalreNo.Chat.Generated.Model.Message>(publication.Content.ToString());
                return message != null && message.ContentType == "application/vnd.elderix.hidden";
            });
            return filteredObservable.Take(1);
        }

        /// <summary>
        /// Matches the system-message content type, whatever the message's text is. Any system
        /// message posted at the same time can satisfy a waiter.
        /// </summary>
        private IObservable<Publication> NextSystemMessageObservable(Guid interactionId)
        {
            var observable = mCloudlinkNotificationsService.GetConversationMessageObservable(interactionId);
            var filteredObservable = observable.Where(publication =>
            {
                var message = JsonConvert.DeserializeObject<JalreNo.Chat.Generated.Model.Message>(publication.Content.ToString());
                return message != null && message.ContentType == "application/vnd.elderix.system-message";
            });
            return filteredObservable.Take(1);
        }

        #endregion

        #endregion Chat Observables

        #region Chat APIs

        /// <summary>
        /// Writes the ConversationState tag and caches it. Routed always calls CreateTag. Other
        /// states call UpdateTag and fall back to CreateTag only on a 404, which covers a
        /// conversation without the tag. Any other failure leaves the tag null and the cache
        /// unchanged.
        /// </summary>
        private async Task<Tag> UpsertConversationStateTag(Guid interactionId, ConversationRouteState state)
        {
            Tag tag = null;
            try
            {
                Logger.Log(this, Level.Debug, "Upserting ConversationRouteState Tag for interaction {0} - State: {1}", interactionId, state.ToEnumMember());

                if (state == ConversationRouteState.Routed)
                {
                    tag = await mCloudlinkChatService.CreateTag(TagFactory.CreateChatStateTag(interactionId, state));
                }
                else
                {
                    try
                    {
                        tag = await mCloudlinkChatService.UpdateTag(TagFactory.CreateChatStateTag(interactionId, state));
                    }
                    catch (ApiException e)
                    {
                        if (e.ErrorCode == 404)
                        {
                            tag = await mCloudlinkChatService.CreateTag(TagFactory.CreateChatStateTag(interactionId, state));
                        }
                    }
                }

                if (tag != null)
                {
                    Logger.Log(this, Level.Debug, "Upserted ConversationRouteState Tag for interaction {0} - {1}", interactionId, tag.Value);
                    mCachedInteractionService.AddTag(interactionId, tag);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred Upserting Conversation Tag {0} for interaction id {1}: {2}", "ConversationState", interactionId, ex);
            }
            return tag;
        }

        /// <summary>
        /// Makes sure Cloudlink has a guest contact for the device and a DisplayName tag that
        /// matches its current name. The contact creation is started but not awaited, and
        /// TraceErrors handles its failures. The tag is read from the cache, then from Cloudlink,
        /// and is created if absent or updated if RequiresUpdate says it is stale.
        /// </summary>
        private async Task UpsertGuestContactAndConversationDisplayNameTag(Guid interactionId, DeviceModel device)
        {
            try
            {
                var createContactsTask = TaskParallelLibraryUtils.TraceErrors(mCloudlinkAdminService.CreateContacts(new List<Contact>
                {
                    new Contact
                    {
                        ContactId = device.DeviceId.ToString(),
                        Name = device.GetDisplayName(),
                        ContactType = Contact.ContactTypeEnum.GUEST
                    }
                }));

                var tag = mCachedInteractionService.GetTagById(interactionId, "DisplayName");
                if (tag == null)
                {
                    tag = await mCloudlinkChatService.GetTag(interactionId, "DisplayName");
                }

                if (tag == null)
                {
                    Logger.Log(this, Level.Vomit, "DisplayName tag not found for interaction {0}. Creating...", interactionId);

                    // A null existing tag is passed to the factory to create one from scratch. The
                    // update path passes the current tag.
                    tag = await mCloudlinkChatService.CreateTag(TagFactory.CreateChatDisplayNameTag(null, interactionId, device));
                    if (tag != null)
                    {
                        Logger.Log(this, Level.Debug,
                            "Created DisplayName tag for interaction {0} - {1} {2}", interactionId, device.DeviceId, device.GetDisplayName());
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Could not create DisplayName tag for interaction {0} - {1} {2}", interactionId, device.DeviceId, device.GetDisplayName());
                    }
                }
                else if (tag.RequiresUpdate(device))
                {
                    Logger.Log(this, Level.Vomit, "DisplayName tag found for interaction {0}. Updating...", interactionId);
                    tag = await mCloudlinkChatService.UpdateTag(TagFactory.CreateChatDisplayNameTag(tag, interactionId, device));
                    Logger.Log(this, Level.Debug,
                        "Updated DisplayName tag for interaction {0} - {1} {2}", interactionId, device.DeviceId, device.GetDisplayName());
                }
                else
                {
                    Logger.Log(this, Level.Vomit, "DisplayName tag found for interaction {0}. Up To Date!", interactionId);
                }

                // Whichever tag ends up current is written to the cache, including one that was
                // already cached and up to date.
                if (tag != null)
                {
                    mCachedInteractionService.AddTag(interactionId, tag);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred Upserting DisplayName Tag {0} for interaction id {1}: {2}", "DisplayName", interactionId, ex);
            }
        }

        private TerminationReason GetTerminationReason(Guid interactionId)
        {
            // Silent participants, participants removed from the interaction, and non-DraleLio
            // participants do not count. A chat with no cached participants is Abandoned.
            var participants = mCachedInteractionService.GetCurrentCloudlinkParticipants(interactionId);
            // if no chat participants are DraleLio agents
            if (participants.Any(IsActiveAgentParticipant) == false)
            {
                return TerminationReason.Abandoned;
            }

            return TerminationReason.EndedByCustomer;
        }

        /// <summary>
        /// All three conditions must hold. A silent supervisor or a transcript-only entry, which is
        /// built as removed, never counts as active.
        /// </summary>
        private static bool IsActiveAgentParticipant(CloudlinkParticipant p)
        {
            return p.IsSilentParticipant == false &&
                   p.RemovedFromInteraction == false &&
                   p.IsDralelioAgent();
        }

        /// <summary>
        /// Turns one transcript message into a ChatMessage with a resolved author. The author is
        /// looked up in the cached participants, then local devices, Cloudlink users, Cloudlink
        /// clients, and the DisplayName tag. An author with none of these becomes Unknown, named by
        /// its id. Errors give null, and ProcessTranscript drops that message.
        /// </summary>
        private async Task<ChatMessage> ProcessTranscriptMessage(JalreNo.Chat.Generated.Model.Message message)
        {
            ChatMessage chatMessage = null;
            try
            {
                var interactionId = new Guid(message.ConversationId);

                // Check our cache for dralelio device id
                var cloudlinkParticipant = mCachedInteractionService.GetCloudlinkParticipant(interactionId, message.CreatedBy);
                if (cloudlinkParticipant == null)
                {
                    // Now check our clients/devices cache
                    var device = mDeviceManagerService.GetDevice(message.CreatedBy);
                    if (device != null)
                    {
                        // Entries added while building a transcript are flagged
                        // RemovedFromInteraction. IsActiveAgentParticipant ignores them, so they
                        // never change a termination reason.
                        cloudlinkParticipant = AddCloudLinkParticipantToCache(interactionId, message.CreatedBy, device);
                    }
                    else
                    {
                        // Okay, so maybe we did not add the user/client to the cache because the chat wasn't processed (abandoned chat by DraleLio or Guest).
                        // we may still have it sitting in our static cache.
                        var user = await mCloudlinkAdminService.GetUser(message.CreatedBy);
                        if (user != null)
                        {
                            cloudlinkParticipant = AddCloudlinkParticipantToCache(interactionId, user);
                        }
                        else
                        {
                            var client = await mCloudlinkAdminService.GetClient(message.CreatedBy);
                            if (client != null)
                            {
                                cloudlinkParticipant = AddCloudLinkParticipantToCache(interactionId, client);
                            }
                            else
                            {
                                if (IsGuest(interactionId, message.CreatedBy, out var guestName))
                                {
                                    cloudlinkParticipant = AddCloudLinkParticipantToCache(interactionId, message.CreatedBy, guestName, CloudlinkParticipantType.Guest);
                                }
                                else
                                {
                                    cloudlinkParticipant = AddCloudLinkParticipantToCache(interactionId, message.CreatedBy, message.CreatedBy, CloudlinkParticipantType.Unknown);
                                }
                            }
                        }
                    }
                }
                else if (string.IsNullOrEmpty(cloudlinkParticipant.Name))
                {
                    Logger.Log(this, Level.Debug, "Participant with empty name detected while processing transcript message for InteractionId {0} for cached participant {1}", interactionId, cloudlinkParticipant.Participant.UserId);

                    // make a final attempt to grab the name from the display name tag and update our cache
                    if (IsGuest(interactionId, message.CreatedBy, out var guestName))
                    {
                        cloudlinkParticipant = AddCloudLinkParticipantToCache(interactionId, message.CreatedBy, guestName, CloudlinkParticipantType.Guest);
                    }
                    else
                    {
                        cloudlinkParticipant = AddCloudLinkParticipantToCache(interactionId, message.CreatedBy, message.CreatedBy, CloudlinkParticipantType.Unknown);
                    }
                }

                // The two flags are read from application settings and control whether, and in
                // which zone, timestamps appear in the transcript.
                chatMessage = new ChatMessage(message, cloudlinkParticipant, mDisplayTimeStampInTranscript, mDisplayUTCTimeStampInChatTranscript);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while trying to add a transcript message");
                Logger.Log(this, ex);
            }

            return chatMessage;
        }

        /// <summary>
        /// Adds the Cloudlink id to the conversation and caches it with the device's name and id.
        /// Returns false when Cloudlink returns no participant or when the Cloudlink call or the
        /// cache write throws.
        /// </summary>
        private async Task<bool> AddParticipant(Guid interactionId, string CloudlinkId, DeviceModel deviceModel, CloudlinkParticipantType cloudlinkParticipantType, bool isSilentParticipant)
        {
            try
            {
                var participant = await mCloudlinkChatService.AddParticipant(interactionId, CloudlinkId);
                if (participant != null)
                {
                    AddCloudlinkParticipantToCache(interactionId, deviceModel, participant, cloudlinkParticipantType, isSilentParticipant);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to add participant matching device id {0} for interaction Id {1}: {2}", deviceModel.DeviceId, interactionId, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Adds a participant by the token's principal id and caches it as a Client named after the
        /// token. Failures are logged and not returned.
        /// </summary>
        private async Task AddParticipant(Guid interactionId, ProxyToken token)
        {
            try
            {
                var participant = await mCloudlinkChatService.AddParticipant(interactionId, token.Claims.PrincipalId);
                if (participant != null)
                {
                    AddCloudlinkParticipantToCache(interactionId, token, participant);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to add participant matching CloudLink user id {0} for interaction Id {1}: {2}", token.Claims.PrincipalId, interactionId, ex.Message);
            }
        }

        /// <summary>
        /// The exception is rethrown after logging so the calling AddParticipant overload can log
        /// it too.
        /// </summary>
        private void AddCloudlinkParticipantToCache(Guid interactionId, ProxyToken token, Participant participant)
        {
            try
            {
                AddCloudlinkParticipantToCache(interactionId, new CloudlinkParticipant
                {
                    InteractionId = interactionId,
                    Name = token.Name,
                    Participant = participant,
                    ParticipantType = CloudlinkParticipantType.Client
                });
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to add CloudLink participant to cache matching token name {0} for interaction Id {1}: {2}", token.Name, interactionId, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Rethrows after logging. The private AddParticipant catches it and returns false even
        /// though Cloudlink already added the participant.
        /// </summary>
        private void AddCloudlinkParticipantToCache(Guid interactionId, DeviceModel deviceModel, Participant participant, CloudlinkParticipantType cloudlinkParticipantType, bool isSilentParticipant)
        {
            try
            {
                AddCloudlinkParticipantToCache(interactionId, new CloudlinkParticipant
                {
                    InteractionId = interactionId,
                    DralelioDeviceId = deviceModel.DeviceId,
                    Name = deviceModel.GetDisplayName(),
                    Participant = participant,
                    ParticipantType = cloudlinkParticipantType,
                    IsSilentParticipant = isSilentParticipant
                });
                Logger.Log(this, Level.Debug, "DraleLio {0} participant cached for InteractionId {1} [Cloudlink UserId: {2}, DraleLio DeviceId: {3}, Username: {4}]", cloudlinkParticipantType.ToString(), interactionId, participant.UserId, deviceModel.DeviceId, deviceModel.GetDisplayName());
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to add CloudLink participant to cache matching device id {0} for interaction Id {1}: {2}", deviceModel.DeviceId, interactionId, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Caches a Cloudlink user under the type passed in. A user who maps to a local employee
        /// becomes that employee's Agent or Supervisor entry instead.
        /// </summary>
        private void AddCloudlinkParticipantToCache(Guid interactionId, User user, Participant participant, CloudlinkParticipantType cloudlinkParticipantType)
        {
            var cloudlinkParticipant = new CloudlinkParticipant
            {
                InteractionId = interactionId,
                Name = user.DisplayName,
                Participant = participant,
                ParticipantType = cloudlinkParticipantType
            };

            // A user who maps to a DraleLio employee takes the employee's name, device and agent or
            // supervisor type over the type passed in.
            var employee = mDeviceManagerService.GetEmployee(user.UserId);
            if (employee != null)
            {
                cloudlinkParticipant.DralelioDeviceId = employee.DeviceId;
                cloudlinkParticipant.Name = employee.GetDisplayName();
                cloudlinkParticipant.ParticipantType = employee.IsSupervisor ? CloudlinkParticipantType.Supervisor : CloudlinkParticipantType.Agent;
            }

            AddCloudlinkParticipantToCache(interactionId, cloudlinkParticipant);

            if (employee != null)
            {
                Logger.Log(this, Level.Debug, "DraleLio {0} participant cached for InteractionId {1} [Cloudlink UserId: {2}, DraleLio DeviceId: {3}, Username: {4}]", cloudlinkParticipant.ParticipantType.ToString(), interactionId, participant.UserId, employee.DeviceId, employee.GetDisplayName());
            }
            else
            {
                if (cloudlinkParticipant.ParticipantType == CloudlinkParticipantType.AccountAdmin)
                {
                    Logger.Log(this, Level.Debug, "AccountAdmin User participant cached for InteractionId {0} [Cloudlink UserId: {1}, Username: {2}]", interactionId, participant.UserId, user.DisplayName);
                }
                else
                {
                    Logger.Log(this, Level.Debug, "Unknown User participant cached (as an agent) for InteractionId {0} [Cloudlink UserId: {1}, Username: {2}]", interactionId, participant.UserId, user.DisplayName);
                }
            }
        }

        /// <summary>
        /// Builds a transcript-only entry for a Cloudlink user: removed, type Unknown, device
        /// Guid.Empty. It is upgraded to the employee's name, device and type when the user maps to
        /// a local employee.
        /// </summary>
        private CloudlinkParticipant AddCloudlinkParticipantToCache(Guid interactionId, User user)
        {
            var cloudlinkParticipant = new CloudlinkParticipant
            {
                InteractionId = interactionId,
                Name = user.DisplayName,
                Participant = new Participant
                {
                    UserId = user.UserId
                },
                ParticipantType = CloudlinkParticipantType.Unknown,
                RemovedFromInteraction = true,
                DralelioDeviceId = Guid.Empty
            };

            var employee = mDeviceManagerService.GetEmployee(user.UserId);
            if (employee != null)
            {
                cloudlinkParticipant.DralelioDeviceId = employee.DeviceId;
                cloudlinkParticipant.Name = employee.GetDisplayName();
                cloudlinkParticipant.ParticipantType = employee.IsSupervisor ? CloudlinkParticipantType.Supervisor : CloudlinkParticipantType.Agent;
            }

            AddCloudlinkParticipantToCache(interactionId, cloudlinkParticipant);

            return cloudlinkParticipant;
        }

        /// <summary>
        /// Builds a transcript-only Client entry from a Cloudlink client, flagged removed.
        /// </summary>
        private CloudlinkParticipant AddCloudLinkParticipantToCache(Guid interactionId, ModelClient client)
        {
            var cloudlinkParticipant = new CloudlinkParticipant
            {
                InteractionId = interactionId,
                Name = client.Name,
                Participant = new Participant
                {
                    UserId = client.ClientId
                },
                ParticipantType = CloudlinkParticipantType.Client,
                RemovedFromInteraction = true,
                DralelioDeviceId = Guid.Empty
            };

            AddCloudlinkParticipantToCache(interactionId, cloudlinkParticipant);
            return cloudlinkParticipant;
        }

        /// <summary>
        /// Builds a transcript-only entry with any name and type. The transcript resolver uses it
        /// for guests named by the DisplayName tag and for unknown authors named by their own id.
        /// </summary>
        private CloudlinkParticipant AddCloudLinkParticipantToCache(Guid interactionId, string id, string name, CloudlinkParticipantType cloudlinkParticipantType)
        {
            var cloudlinkParticipant = new CloudlinkParticipant
            {
                InteractionId = interactionId,
                Name = name,
                Participant = new Participant
                {
                    UserId = id
                },
                ParticipantType = cloudlinkParticipantType,
                RemovedFromInteraction = true,
                DralelioDeviceId = Guid.Empty
            };

            AddCloudlinkParticipantToCache(interactionId, cloudlinkParticipant);
            return cloudlinkParticipant;
        }

        /// <summary>
        /// Builds a transcript-only entry for a local device. Employees get Agent or Supervisor,
        /// and every other device is Device.
        /// </summary>
        private CloudlinkParticipant AddCloudLinkParticipantToCache(Guid interactionId, string id, DeviceModel device)
        {
            var cloudlinkParticipantType = CloudlinkParticipantType.Device;
            if (device is EmployeeModel employee) cloudlinkParticipantType = employee.IsSupervisor ? CloudlinkParticipantType.Supervisor : CloudlinkParticipantType.Agent;

            var cloudlinkParticipant = new CloudlinkParticipant
            {
                InteractionId = interactionId,
                Name = device.GetDisplayName(),
                Participant = new Participant
                {
                    UserId = id
                },
                ParticipantType = cloudlinkParticipantType,
                RemovedFromInteraction = true,
                DralelioDeviceId = device.DeviceId
            };

            AddCloudlinkParticipantToCache(interactionId, cloudlinkParticipant);
            return cloudlinkParticipant;
        }

        /// <summary>
        /// Caches a participant from Cloudlink, resolved in a fixed order: already cached, local
        /// device, Cloudlink client, Cloudlink user, and otherwise guest. Each step returns once it
        /// succeeds, and any exception is logged.
        /// </summary>
        private async Task AddParticipantToCache(Guid interactionId, Participant participant)
        {
            try
            {
                CloudlinkParticipant cloudlinkParticipant;
                if (mCachedInteractionService.CloudlinkParticipantExists(interactionId, participant.UserId))
                {
                    cloudlinkParticipant = mCachedInteractionService.GetCloudlinkParticipant(interactionId, participant.UserId);
                    // The cached entry keeps its type and name but takes the Participant from
                    // Cloudlink, which carries the new status.
                    cloudlinkParticipant.Participant = participant;
                    // Only a guest whose name is still empty tries again to get a name from the
                    // DisplayName tag. A name that is already set is kept.
                    if (cloudlinkParticipant.ParticipantType == CloudlinkParticipantType.Guest && string.IsNullOrEmpty(cloudlinkParticipant.Name))
                    {
                        Logger.Log(this, Level.Debug, "Found existing Guest participant. Attempting to update name with value from DisplayName tag for InteractionId {0} [Cloudlink UserId: {1}, Username: {2}]", interactionId, participant.UserId, String.Empty);

                        // make a final attempt to grab the name from the display name tag and update our cache
                        var guestName = string.Empty;
                        if (IsGuest(interactionId, participant.UserId, out guestName))
                        {
                            Logger.Log(this, Level.Debug, "Updating existing Guest participant name with value from DisplayName tag for InteractionId {0} [Cloudlink UserId: {1}, Username: {2}]", interactionId, participant.UserId, guestName);
                            cloudlinkParticipant.Name = guestName;
                        }
                        else
                        {
                            Logger.Log(this, Level.Debug, "Unable to update name with value from DisplayName tag for InteractionId {0} [Cloudlink UserId: {1}, Username: {2}]", interactionId, participant.UserId, String.Empty);
                        }
                    }

                    mCachedInteractionService.AddCloudlinkParticipant(interactionId, cloudlinkParticipant);
                    return;
                }

                //If the ParticipantId is a Local Device, add to cache with the corresponding information
                if (TryAddLocalDeviceParticipantToCache(interactionId, participant))
                {
                    return;
                }

                //try to find the participant in Cloudlink using the ParticipantId as the CloudlinkId - so they might be Client or a Cloudlink User
                if (await TryAddClientParticipantToCache(interactionId, participant))
                {
                    return;
                }

                //try to find the participant in Cloudlink using the ParticipantId as the CloudlinkId - so they might be a User
                if (await TryAddUnknownUserParticipantToCache(interactionId, participant))
                {
                    return;
                }

                // else, add the guest to the cache
                AddGuestParticipantToCache(interactionId, participant);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while trying to add participant to the cache");
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Queues and media servers are cached as Device, and employees as Agent or Supervisor, all
        /// non-silent. Other device types return false so the caller tries the Cloudlink lookups.
        /// An exception is ignored and the result reflects only what was set before it.
        /// </summary>
        private bool TryAddLocalDeviceParticipantToCache(Guid interactionId, Participant participant)
        {
            var success = false;

            var device = mDeviceManagerService.GetDevice(participant.UserId);
            if (device != null)
            {
                try
                {
                    var queue = device as QueueModel;
                    var mediaServer = device as MediaServerModel;
                    if (mediaServer != null || queue != null)
                    {
                        AddCloudlinkParticipantToCache(interactionId, device, participant, CloudlinkParticipantType.Device, false);
                        success = true;
                    }

                    var employee = device as EmployeeModel;
                    if (employee != null)
                    {
                        AddCloudlinkParticipantToCache(interactionId, device, participant, employee.IsSupervisor ? CloudlinkParticipantType.Supervisor : CloudlinkParticipantType.Agent, false);
                        success = true;
                    }
                }
                catch
                {
                    // ignored
                }
            }

            return success;
        }

        private async Task<bool> TryAddClientParticipantToCache(Guid interactionId, Participant participant)
        {
            try
            {
                ModelClient client;
                // The proxy's own id is recognised without any Cloudlink lookup.
                if (participant.UserId == mCloudlinkProxy)
                {
                    // the modelclient class doesn't have a public constructor so we cant serialize it
                    client = new ModelClient
                    {
                        ClientId = mCloudlinkProxy,
                        Name = "DraleLio Business Cloudlink Proxy Client"
                    };
                }
                else
                {
                    var isClientCached = mCachedInteractionService.ModelClientExists(participant.UserId);
                    // A client looked up in Cloudlink is cached in the client cache. Later
                    // participants with the same id skip the Cloudlink call.
                    client = isClientCached ?
                        mCachedInteractionService.GetModelClient(participant.UserId) :
                        await mCloudlinkAdminService.GetClient(participant.UserId);

                    if (client != null)
                    {
                        if (!isClientCached)
                        {
                            mCachedInteractionService.AddModelClient(client);
                        }
                        else
                        {
                            Logger.Log(this, Level.Debug, "Used cached client for participant Id {0}!", participant.UserId);
                        }
                    }
                }

                if (client != null)
                {
                    // The participant cache is checked by ClientId. An existing entry is left
                    // unchanged, but true is still returned, so the lookup chain stops at client.
                    if (!mCachedInteractionService.CloudlinkParticipantExists(interactionId, client.ClientId))
                    {
                        AddCloudlinkParticipantToCache(interactionId, new CloudlinkParticipant
                        {
                            InteractionId = interactionId,
                            Name = client.Name,
                            Participant = participant,
                            ParticipantType = CloudlinkParticipantType.Client
                        });

                        Logger.Log(this, Level.Debug,
                            "Client participant cached for InteractionId {0} [Cloudlink UserId: {1}, ClientId: {2}, ClientName: {3}]"
                            , interactionId, participant.UserId, client.ClientId, client.Name);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "ChatService - An Error occurred while trying to add a client participant");
                Logger.Log(this, ex);
            }
            return false;
        }

        /// <summary>
        /// Phone-number ids never go to the Cloudlink user lookup, so those participants fall
        /// through to the guest path. A user found in Cloudlink is cached in the user cache.
        /// </summary>
        private async Task<bool> TryAddUnknownUserParticipantToCache(Guid interactionId, Participant participant)
        {
            try
            {
                var isUserCached = mCachedInteractionService.UserExists(participant.UserId);
                var user = isUserCached ?
                        mCachedInteractionService.GetUser(participant.UserId) :
                        isPhoneNumber(participant.UserId) ? null : await mCloudlinkAdminService.GetUser(participant.UserId);

                if (user != null)
                {
                    if (!isUserCached)
                    {
                        mCachedInteractionService.AddUser(user);
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, "Used cached user for participant Id {0}!", participant.UserId);
                    }

                    // Account admins keep their own type. Other users are passed as Agent, and the
                    // user overload upgrades that to Supervisor when the user maps to a
                    // supervising employee.
                    if (user.Role == User.RoleEnum.ACCOUNTADMIN)
                        AddCloudlinkParticipantToCache(interactionId, user, participant, CloudlinkParticipantType.AccountAdmin);
                    else
                        AddCloudlinkParticipantToCache(interactionId, user, participant, CloudlinkParticipantType.Agent);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "ChatService - An Error occurred while trying to add a user participant");
                Logger.Log(this, ex);
            }
            return false;
        }

        private bool isPhoneNumber(string userId)
        {
            // Accepts an optional "+", up to four groups of digits separated by "-", "." or
            // whitespace, and an optional bracketed area code. Example: "5551234" matches, and any
            // id containing letters does not.
            var pattern = @"^\+?\d{1,4}?[-.\s]?\(?\d{1,3}?\)?[-.\s]?\d{1,4}[-.\s]?\d{1,4}[-.\s]?\d{1,9}$";
            var timeout = TimeSpan.FromSeconds(2);
            // A match that takes longer than 2 seconds throws RegexMatchTimeoutException, and the
            // catch below treats that as not a phone number.
            var regex = new Regex(pattern, RegexOptions.None, timeout);
            try
            {
                return regex.IsMatch(userId);
            }
            catch (RegexMatchTimeoutException ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Caches an unresolved participant as a Guest. The name comes from the DisplayName tag
        /// when it yields one, and is empty otherwise. An id that is already cached is left
        /// unchanged.
        /// </summary>
        private void AddGuestParticipantToCache(Guid interactionId, Participant participant)
        {
            try
            {
                if (mCachedInteractionService.CloudlinkParticipantExists(interactionId, participant.UserId))
                {
                    Logger.Log(this, Level.Debug, "Used cached guest participant for interaction Id {0} and participant Id {1}!", interactionId, participant.UserId);
                    return;
                }

                var name = string.Empty;
                var tags = mCachedInteractionService.GetTags(interactionId);
                if (tags != null)
                {
                    var displayNameTag = tags.FirstOrDefault(tag => tag.Id == "DisplayName");
                    if (displayNameTag != null && !string.IsNullOrEmpty(displayNameTag.Value))
                    {
                        GetNameFromTagValue(displayNameTag, participant.UserId, out name);
                    }
                }

                var cloudlinkParticipant = new CloudlinkParticipant
                {
                    InteractionId = interactionId,
                    Name = name,
                    Participant = participant,
                    ParticipantType = CloudlinkParticipantType.Guest
                };

                AddCloudlinkParticipantToCache(interactionId, cloudlinkParticipant);
                Logger.Log(this, Level.Debug, "Guest participant cached for InteractionId {0} [Cloudlink UserId: {1}, Username: {2}]", interactionId, participant.UserId, name);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "ChatService - An Error occurred while trying to add a guest participant to the cache");
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Only ids that are not local devices are checked. Returns true with the name when the
        /// cached DisplayName tag yields one, otherwise false with an empty name.
        /// </summary>
        private bool IsGuest(Guid interactionId, string participantId, out string customerName)
        {
            var device = mDeviceManagerService.GetDevice(participantId);
            if (device == null)
            {
                var tags = mCachedInteractionService.GetTags(interactionId);
                if (tags != null)
                {
                    var displayNameTag = tags.FirstOrDefault(tag => tag.Id == "DisplayName");
                    if (displayNameTag != null && !string.IsNullOrEmpty(displayNameTag.Value))
                    {
                        if (GetNameFromTagValue(displayNameTag, participantId, out customerName))
                        {
                            return true;
                        }
                    }
                }
            }

            customerName = string.Empty;
            return false;
        }

        /// <summary>
        /// The tag value is read as a JSON object of strings in one of two shapes.
        /// {"id":"x","name":"Guest One"} gives "Guest One" for any participant. {"p1":"Guest One"}
        /// gives that name only for participant "p1". Non-string values make deserialization throw,
        /// and the callers catch it.
        /// </summary>
        private static bool GetNameFromTagValue(Tag tag, string participantId, out string name)
        {
            if (tag != null)
            {
                if (!string.IsNullOrEmpty(tag.Value))
                {
                    var tagValueDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(tag.Value);

                    if (tagValueDictionary != null)
                    {
                        // The id/name shape is checked first and does not compare the id to
                        // participantId.
                        if (tagValueDictionary.ContainsKey("id") &&
                            tagValueDictionary.ContainsKey("name"))
                        {
                            name = tagValueDictionary["name"];
                            return true;
                        }

                        if (tagValueDictionary.ContainsKey(participantId))
                        {
                            name = tagValueDictionary[participantId];
                            return true;
                        }
                    }
                }
            }

            name = string.Empty;
            return false;
        }

        /// <summary>
        /// Every participant cache write in this class goes through this method.
        /// </summary>
        private void AddCloudlinkParticipantToCache(Guid interactionId, CloudlinkParticipant cloudlinkParticipant)
        {
            mCachedInteractionService.AddCloudlinkParticipant(interactionId, cloudlinkParticipant);
        }

        /// <summary>
        /// The cache entry is removed only after Cloudlink confirms the removal. A failed Cloudlink
        /// call leaves the participant cached.
        /// </summary>
        private async Task RemoveParticipant(Guid interactionId, string cloudlinkId)
        {
            try
            {
                await mCloudlinkChatService.RemoveParticipant(interactionId, cloudlinkId);
                mCachedInteractionService.RemoveCloudlinkParticipant(interactionId, cloudlinkId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to remove participant matching CloudLink user id {0} for interaction Id {1}: {2}", cloudlinkId, interactionId, ex.Message);
            }
        }

        #endregion Chat APIs

        /// <summary>
        /// Returns true when the interaction is in the cache afterwards. The conversation is
        /// upserted and, unless it is the creator or already a participant, the proxy joins it. If
        /// the join fails the result is false, even though the conversation itself was upserted.
        /// </summary>
        private async Task<bool> TryCacheInteraction(Guid interactionId, bool getCriticalTags = false, bool checkIfChatWasEnded = false, bool isRouted = false)
        {
            var cached = false;
            var joined = false;

            try
            {
                var isInteractionCached = mCachedInteractionService.InteractionExists(interactionId);
                // A cached conversation is reused as is, so its embedded participant list may be
                // older than Cloudlink's.
                var conversation = isInteractionCached ?
                        mCachedInteractionService.GetInteraction(interactionId) :
                        await mCloudlinkChatService.GetConversation(interactionId);

                if (conversation == null)
                {
                    //Wasnt able to find the interaction
                    return false;
                }

                if (!isInteractionCached)
                {
                    mCachedInteractionService.UpsertInteraction(interactionId, conversation);
                }
                else
                {
                    Logger.Log(this, Level.Debug, "Used cached interaction for interaction Id {0}!", interactionId);
                }

                if (conversation.CreatedBy != mCloudlinkProxy)
                {
                    // A missing Embedded level gives an empty list. The proxy then counts as
                    // absent and tries to join.
                    var participantCollection = conversation.Embedded != null && conversation.Embedded.Participants != null ? conversation.Embedded.Participants : new ParticipantCollection();
                    var participants = participantCollection.Embedded != null && participantCollection.Embedded.Items != null ? participantCollection.Embedded.Items : new List<Participant>();

                    if (participants.All(p => p.UserId != mCloudlinkProxy))
                    {
                        Logger.Log(this, Level.Debug, "CloudlinkProxy is not a member of conversation {0}. Joining now.", interactionId);
                        try
                        {
                            var participant = await mCloudlinkChatService.AddParticipant(interactionId, mCloudlinkProxy);
                            if (participant != null)
                            {
                                Logger.Log(this, Level.Debug, "CloudlinkProxy joined conversation {0}.", interactionId);
                                joined = true;
                            }
                        }
                        catch (Exception)
                        {
                            Logger.Log(this, Level.Debug, "CloudlinkProxy is not a member of conversation {0} and could not be added.", interactionId);
                            joined = false;
                        }
                    }
                    else
                    {
                        Logger.Log(this, Level.Debug, "CloudlinkProxy is member of conversation {0}. Caching now.", interactionId);
                        joined = true;
                    }
                }
                else
                {
                    Logger.Log(this, Level.Debug, "CloudlinkProxy is the conversation creator so therefore a member of conversation {0}. Caching now.", interactionId);
                    joined = true;
                }

                if (joined)
                {
                    await CacheInteraction(interactionId, getCriticalTags, checkIfChatWasEnded, isRouted);
                    // Read from the cache after CacheInteraction, because that method can also end
                    // the chat through transcript processing.
                    cached = mCachedInteractionService.InteractionExists(interactionId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred when trying to cache interaction {0}", interactionId);
                Logger.Log(this, ex);
            }

            return cached;
        }

        /// <summary>
        /// Loads tags and participants into the cache and may end the chat. In the shown callers,
        /// getCriticalTags and checkIfChatWasEnded are never both true, so the end check always
        /// sees the full tag list.
        /// </summary>
        private async Task CacheInteraction(Guid interactionId, bool getCriticalTags = false, bool checkIfChatWasEnded = false, bool isRouted = false)
        {
            List<Tag> tags;
            if (getCriticalTags)
            {
                tags = await GetCriticalChatTags(interactionId);
            }
            else
            {
                // All tags are fetched from Cloudlink and cached one by one. Null entries are
                // logged and skipped.
                tags = await mCloudlinkChatService.GetTags(interactionId);
                tags.ForEach(tag =>
                {
                    if (tag == null)
                    {
                        Logger.Log(this, Level.Error, "CacheInteraction: NULL tag found for interaction {0}", interactionId);
                        return;
                    }
                    mCachedInteractionService.AddTag(interactionId, tag);
                });
            }
            
            // Somehow the participants were returning 0 for some reason from the messenger microservice
            // Lets add an extra check here for a retry
            var participants = await mCloudlinkChatService.GetParticipants(interactionId);
            Logger.Log(this, Level.Debug, "CacheInteraction: GetParticipants returned {0} participants for interaction {1}", participants.Count, interactionId);
            var retryCount = 1;
            // Retries when Cloudlink lists nobody but the proxy and no guest is cached yet.
            // Example: [proxy] five times in a row means five retries about a second apart, after
            // which the list is used as is.
            while(participants.Count(p => p.UserId != mCloudlinkProxy) == 0 && 
                    mCachedInteractionService.GetAllParticipants(interactionId).All(p => p.ParticipantType != CloudlinkParticipantType.Guest) &&
                    retryCount <= 5)
            {
                Logger.Log(this, Level.Debug, "Expecting more than 1 participant in interaction {0}. Will try again to fetch participants. Retry {1} of 5", interactionId, retryCount);
                await Task.Delay(TimeSpan.FromSeconds(1));
                participants = await mCloudlinkChatService.GetParticipants(interactionId);
                Logger.Log(this, Level.Debug, "CacheInteraction: GetParticipants returned {0} participants for interaction {1}", participants.Count, interactionId);
                retryCount++;
            }

            // Participants are cached concurrently. Each one goes through the full lookup chain in
            // AddParticipantToCache.
            var tasks = participants.Select(async (participant) => { await AddParticipantToCache(interactionId, participant); });
            await Task.WhenAll(tasks);

            if (checkIfChatWasEnded)
            {
                var processConversation = false;
                // A non-empty endedBy tag or an Ended ConversationState tag ends the chat.
                // isRouted picks EndedByCustomer, and otherwise the reason is
                // AbandonedInCloudlink.
                if (tags.Any(t => t.Id == "endedBy" && !string.IsNullOrEmpty(t.Value)))
                {
                    var tag = tags.First(t => t.Id == "endedBy");
                    Logger.Log(this, Level.Debug, "Interaction {0} was ended by {1}. Processing Transcript.", interactionId, tag.Value);
                    processConversation = true;
                }
                else if (tags.Any(t => t.Id == "ConversationState" && t.Value == ConversationRouteState.Ended.ToEnumMember()))
                {
                    Logger.Log(this, Level.Debug, "Interaction {0} was tagged as ended. Processing Transcript.", interactionId);
                    processConversation = true;
                }

                if (processConversation)
                {
                    mCachedInteractionService.DeleteCustomerMessagesObservableSubscription(interactionId);
                    mCachedInteractionService.DeleteCustomerMessages(interactionId);
                    mCachedInteractionService.DeleteAllMessagesObservableSubscription(interactionId);
                    await ProcessTranscript(interactionId, isRouted ? TerminationReason.EndedByCustomer : TerminationReason.AbandonedInCloudlink);
                    return;
                }
            }

            var cachedParticipants = mCachedInteractionService.GetAllParticipants(interactionId);

            if (cachedParticipants != null)
            {
                // The chat ends when a guest has left or is flagged removed, or when no cached
                // participant is a guest. All() over an empty list is true, so an interaction with
                // no cached participants also ends.
                if (cachedParticipants.Any(p => p.ParticipantType == CloudlinkParticipantType.Guest &&
                                                (p.Participant.Status == Participant.StatusEnum.LEFT || p.RemovedFromInteraction)) ||
                    cachedParticipants.All(p => p.ParticipantType != CloudlinkParticipantType.Guest))
                {
                    var terminationReason = GetTerminationReason(interactionId);
                    // if we are going to process the transcript as a result of non guest drop then remove
                    // the customer subscription here so no more observations are observed.
                    if (terminationReason == TerminationReason.EndedByCustomer)
                    {
                        mCachedInteractionService.DeleteCustomerMessagesObservableSubscription(interactionId);
                        mCachedInteractionService.DeleteCustomerMessages(interactionId);
                        mCachedInteractionService.DeleteAllMessagesObservableSubscription(interactionId);
                    }
                    Logger.Log(this, Level.Debug, "Interaction {0} contains no customer, or the customer has left. Processing Transcript.", interactionId);
                    // The reason is recomputed here from the same cached participants, so it
                    // matches the value checked above.
                    await ProcessTranscript(interactionId, GetTerminationReason(interactionId));
                }
            }
        }

        /// <summary>
        /// Returns the tags found for "initial", "DisplayName" and "overlayType", plus
        /// "dialogflowHandoffData" for AI overlays and "showDayOfWeek" and "language". Each tag is
        /// read through GetCriticalChatTag with its retries. Example: with 3 attempts and 500 ms
        /// delay, each missing tag adds 1 s. The first three run in parallel, and the rest run one
        /// after another.
        /// </summary>
        private async Task<List<Tag>> GetCriticalChatTags(Guid interactionId)
        {
            var criticalChatTags = new List<Tag>();
            try
            {
                /*'initial' is used by google bot to determine which Dialogflow Intent to execute based on location hop off reference
                * DisplayName and is used by mica and the Google bot. familyName is replaced with DisplayName.
                * showDayOfWeek is used by MICA to determine whether to inject the day of the week into the milestone message.
                * DialogFlowHandoffData is used by Omni to pass context to the live agent in mica. This is only used when the customer is transitioning from AI with context to agent,
                * which is determined by the 'overlayType' being AI.
                */
                var criticalChatTagNames = new List<string> { "initial", "DisplayName", "overlayType" };
                
                Logger.Log(this, Level.Debug, "Getting critical chat tags for interaction {0}: {1}", interactionId, string.Join(",", criticalChatTagNames));

                var tasks = criticalChatTagNames.Select(async (criticalChatTagName) =>
                {
                    var criticalChatTag = await GetCriticalChatTag(interactionId, criticalChatTagName);
                    if (criticalChatTag != null)
                    {
                        // Adds from the parallel tasks share a list guarded by a lock.
                        lock (criticalChatTags)
                        {
                            // GetCriticalChatTag caches each tag on its own, so the list only
                            // serves the ended check in CacheInteraction.
                            criticalChatTags.Add(criticalChatTag);
                        }
                    }
                });
                await Task.WhenAll(tasks);
                
                //Get the dialogflowHandoffData tag for AI to Agent handoff with context.  The DialogflowHandoffData tags key is 'dialogflowHandoffData'
                var conversationStartMethodTag = !criticalChatTags.Any() ? null : criticalChatTags.FirstOrDefault(t => t.Id == "overlayType");
                // The overlayType value is JSON, and only a "type" of "AI" adds the handoff data
                // tag.
                if (conversationStartMethodTag?.Value != null && conversationStartMethodTag.Value.ToDynamic().type == "AI")
                {
                    var dialogflowHandoffDataTag = await GetCriticalChatTag(interactionId, "dialogflowHandoffData");
                    if (dialogflowHandoffDataTag != null)
                    {
                        criticalChatTags.Add(dialogflowHandoffDataTag);
                    }
                }

                var showDayOfWeekTag = await GetCriticalChatTag(interactionId, "showDayOfWeek");
                if (showDayOfWeekTag != null)
                {
                    criticalChatTags.Add(showDayOfWeekTag);
                }

                var languageTag = await GetCriticalChatTag(interactionId, "language");
                if (languageTag != null)
                {
                    criticalChatTags.Add(languageTag);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred while getting critical chat tags for interaction id {0}: {1}", interactionId, ex);
            }

            return criticalChatTags;
        }
       
        /// <summary>
        /// Returns the cached tag if present. Otherwise Cloudlink is read up to
        /// mGetCriticalChatTagAttempts times and the first hit is cached. Example: with 3 attempts
        /// the reads are try 1, wait, try 2, wait, try 3, with no wait after the last. A tag still
        /// missing returns null with a warning.
        /// </summary>
        public async Task<Tag> GetCriticalChatTag(Guid interactionId, string criticalChatTagName)
        {
            var isCriticalChatTagCached = false;
            var criticalChatTag = mCachedInteractionService.GetTagById(interactionId, criticalChatTagName);
            if (criticalChatTag == null)
            {
                //attempt to get the critical chat tag several times in case of failure on first attempt.
                for (var i = 0; i < mGetCriticalChatTagAttempts; i++)
                {
                    Logger.Log(this, Level.Debug, "Attempting to get critical tag {0} for interaction Id {1}",
                        criticalChatTagName, interactionId);

                    criticalChatTag = await mCloudlinkChatService.GetTag(interactionId, criticalChatTagName);

                    //if the tag was successfully retrieved, end the loop.
                    if (criticalChatTag != null)
                    {
                        Logger.Log(this, Level.Debug, "Successfully got critical tag {0} for interaction Id {1}",
                            criticalChatTagName, interactionId);
                        break;
                    }

                    Logger.Log(this, Level.Info,
                        "Failed getting critical chat tag {0} for interaction {1}. Attempt {2} of {3}",
                        criticalChatTagName, interactionId, i + 1, mGetCriticalChatTagAttempts);
                    if (i != mGetCriticalChatTagAttempts - 1)
                    {
                        //if we haven't gotten the critical chat tag, do not take the delay on the last attempt
                        await Task.Delay(mGetCriticalChatTagDelayInMilliseconds);
                    }
                }
            }
            else
            {
                isCriticalChatTagCached = true;
                Logger.Log(this, Level.Debug, "Used cached tag for interaction Id {0} and tag name {1}", interactionId,
                    criticalChatTagName);
            }

            if (criticalChatTag != null)
            {
                if (!isCriticalChatTagCached)
                {
                    mCachedInteractionService.AddTag(interactionId, criticalChatTag);
                    Logger.Log(this, Level.Debug, "Cached tag name {0} for interaction Id {1}", criticalChatTagName, interactionId);
                }
            }
            else
            {
                Logger.Log(this, Level.Warn,
                    "Failed Getting critical chat tag {0} for interaction {1}",
                    criticalChatTagName, interactionId);
            }

            return criticalChatTag;
        }

        /// <summary>
        /// Caches the transcript and then queues a distribution request. The continuation runs even
        /// when the transcript fetch fails, so the request is queued either way.
        /// EndedInsteadOfRouted is resolved after the transcript is cached, which lets
        /// HasGoogleBotMessage read it.
        /// </summary>
        private async Task ProcessTranscript(Guid interactionId, TerminationReason terminationReason)
        {
            await ProcessTranscript(interactionId)
                .ContinueWith(s =>
                {
                    if (terminationReason == TerminationReason.EndedInsteadOfRouted)
                    {
                        // The assignments inside the conditional all write the same variable. The
                        // result is EndedByGoogleBot when the cached transcript has a message from
                        // the prefixed bot, and EndedByBot otherwise.
                        terminationReason = HasGoogleBotMessage(interactionId) ?
                        terminationReason = TerminationReason.EndedByGoogleBot :
                        terminationReason = TerminationReason.EndedByBot;
                    }

                    // add to the queue and allow the transcript distribution request to process when
                    // we are ready. Note - Return in this case is asynchronous.
                    var transcriptDistributionRequest = new TranscriptDistributionRequest
                    {
                        InteractionId = interactionId,
                        TerminationReason = terminationReason,
                    };

                    // During startup the request waits in the startup queue until
                    // ProcessTranscriptDistributionRequestsSubmittedDuringStartup moves it. Until
                    // then, its id keeps router handling from routing the chat.
                    if (IsStartingUp)
                    {
                        mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.TryAdd(interactionId, DateTime.Now);
                        mCachedInteractionService.TranscriptDistributionRequestsSubmittedDuringStartup.Enqueue(transcriptDistributionRequest);
                    }
                    else
                    {
                        // TryAdd keeps the first request per interaction, so a later reason for
                        // the same id is dropped.
                        mCachedInteractionService.TranscriptDistributionRequests.TryAdd(interactionId, transcriptDistributionRequest);
                    }
                });
        }

        /// <summary>
        /// With no cached transcript the answer is false, so the ended bot chat is reported as
        /// EndedByBot.
        /// </summary>
        private bool HasGoogleBotMessage(Guid interactionId)
        {
            var transcript = mCachedInteractionService.GetChatTranscript(interactionId);
            if (transcript != null)
            {
                return transcript.HasGoogleBotMessage(mGoogleBotParticipantPrefix);
            }

            Logger.Log(this, Level.Error,
                "Could not get transcript for interaction {0} from memory, so couldn't determine whether a google bot posted a message...",
                interactionId);
            return false;
        }

        #endregion Helpers

        #endregion Runtime Subscription Methods

        #region Websocket Handling

        // fires when the notification service is connected, reconnected, disconnected and permanently disconnected.
        // we will recache chats and reregister subscriptions when the websocket connection is established. A
        // permanent disconnect in the sdk will fail to reconnect within reconnect window and will require user intervention
        // typically restart api.
        private void SubscribeToWebsocketConnectivityEvents()
        {
            // The observable will continuously fire when the events are triggered
            // The reason it will keep firing indefinitely is so that you can detect the disconnect events while the service
            // is running
            mConnectivitySubscription = mCloudlinkNotificationsService.MqttSocketConnectivityObservable()
              .Subscribe(async (message) =>
           {
               // Set only when this handler starts a recache. The finally block uses it to clear
               // IsStartingUp, even though CacheAndProcessCloudlinkInteractions also clears it.
               var recached = false;
               try
               {
                   // The event's payload is cast to the MQTT connectivity event. A different
                   // payload type throws and is logged by the catch.
                   var data = (MqttSocket.ConnectivityEvent)message.Data;

                   // A reconnect while fully running triggers a full recache. IsStartingUp is
                   // raised first, so publications arriving meanwhile are queued as startup
                   // events. A Connected event during startup is ignored.
                   if (data.EventStatus == MqttSocket.EventStatus.Connected)
                   {
                       if (IsRunning && IsStartingUp == false)
                       {
                           Logger.Log(this, Level.Info,
                               "A websocket connectivity event was observed. Recacheing cloudlink chats.");
                           IsStartingUp = true;
                           recached = true;
                           await CacheAndProcessCloudlinkInteractions();
                       }
                   }

                   if (data.EventStatus == MqttSocket.EventStatus.Disconnected)
                   {
                       if (IsRunning && IsStartingUp == false)
                       {
                           Logger.Log(this, Level.Info,
                               "A websocket disconnect event was observed. Storing time for use during reconnection.");
                           // The time is stored 2 seconds early as a margin. Example: a disconnect
                           // at 12:00:10 stores 12:00:08, so a conversation offered at 12:00:09 is
                           // still recached after the reconnect.
                           mLastDisconnectEvent = DateTime.Now.AddSeconds(-2);
                       }
                   }
               }
               catch (Exception ex)
               {
                   Logger.Log(this, Level.Error, "An Error occurred handling diagnostic event - {0}.", message);
                   Logger.Log(this, ex);
               }
               finally
               {
                   // The finally block clears IsStartingUp only after a recache pass started
                   // by this handler.
                   if (recached)
                   {
                       IsStartingUp = false;
                   }
               }
           });
        }

        #endregion Websocket Handling

        #endregion Cloudlink Interaction Caching

        #region Transcript Processing

        /// <summary>
        /// Resolved from the kernel on every access, not cached.
        /// </summary>
        private IPresenceAuditorService PresenceAuditorService => mKernel.Get<IPresenceAuditorService>();

        /// <summary>
        /// Lets exactly one transcript run per interaction. The first caller claims the id in
        /// InteractionsForTranscriptProcessing and goes on. Later callers, or one that loses the
        /// TryAdd race, do nothing more than a warning or a silent return. No claim is released
        /// here.
        /// </summary>
        private async Task PreProcessTranscript(Guid interactionId, TerminationReason terminationReason)
        {
            if (!mCachedInteractionService.InteractionsForTranscriptProcessing.ContainsKey(interactionId))
            {
                // Because the value is null, the map only records that the id was claimed.
                // ProcessTranscript runs only for the call whose TryAdd succeeds.
                if (mCachedInteractionService.InteractionsForTranscriptProcessing.TryAdd(interactionId, null))
                {
                    Logger.Log(this, Level.Vomit, "PreProcessTranscript - Successfully added the InteractionID to InteractionsForTranscriptProcessing tracking list. InteractionID: {0}, TerminationReason: {1}", interactionId, terminationReason);
                    await ProcessTranscript(interactionId, terminationReason);
                }
            }
            else
            {
                // Reached when the id is already claimed, for example when the guest leaves and
                // TerminateInteraction is then called for the same chat.
                Logger.Log(this, Level.Warn, "PreProcessTranscript - Block an attemption to ProcessTranscript twice.  InteractionID: {0}, TerminationReason: {1}", interactionId, terminationReason);
            }
        }

        #endregion Transcript Processing

        #endregion IChatService Implementation
    }
}

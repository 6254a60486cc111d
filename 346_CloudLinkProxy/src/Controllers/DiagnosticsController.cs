/*
 * Exposes an authorized HTTP diagnostics API for a running proxy, covering log levels,
 * notification subscriptions, cached chat interactions, device configuration and local services.
 * Each action asks the injected Ninject kernel for the service it needs at call time, calls it,
 * and turns the result into ExpandoObject trees that Web API serializes to JSON. Lists are wrapped
 * by FormatCollection as a Count plus Embedded pair, and the Format helpers nest inside one
 * another; for example, FormatInteractionCache calls FormatInteraction for each interaction
 * waiting for deletion. Nearly every action catches any exception, logs it at Error and returns
 * 500 with the exception, while bad input gives 400 and absent items 404. All instances share two
 * static pieces: the first-chance exception handler and the level it logs at.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ProxyServices;
using NSwag.Annotations;
using Ninject;
using Ninject.Parameters;
using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json.Linq;
using static CloudLinkProxy.Models.ModelExtensions;

namespace CloudLinkProxy.Controllers
{
    /// <summary>
    /// Authorize on the class covers every action. RoutePrefix joins each action's Route, so
    /// loglevel/{levelString} is served at api/v1/diagnostics/loglevel/{levelString}.
    /// </summary>
    [Authorize]
    [RoutePrefix("api/v1/diagnostics")]
    [OpenApiTag("Diagnostics", Description = "Provides access to diagnostic requests.")]
    public class DiagnosticsController : ApiController
    {
        /// <summary>
        /// Used as a service locator. Each action resolves its service from the kernel on every
        /// request instead of keeping a reference, so the instance it gets depends on how the
        /// kernel binds that service.
        /// </summary>
        private readonly IKernel mKernel;

        /// <summary>
        /// The handler is never detached in this class, so it stays attached for the life of the
        /// AppDomain.
        /// </summary>
        static DiagnosticsController()
        {
            // The static handler is added to the AppDomain event once per AppDomain, so each
            // first-chance exception is logged once however many controllers are constructed.
            AppDomain.CurrentDomain.FirstChanceException += OnFirstChanceException;
        }

        /// <summary>
        /// Only stores the kernel. Because no service is resolved here, a failing binding shows up
        /// inside an action's try block and is reported as a 500.
        /// </summary>
        public DiagnosticsController(IKernel kernel)
        {
            mKernel = kernel;
        }

        [HttpPut]
        [Route("loglevel/{levelString}")]
        public async Task<IHttpActionResult> LogLevel(string levelString)
        {
            // The parse ignores case and accepts any Level member name, so "VERBOSE" becomes
            // Level.Verbose. Enum.TryParse also accepts numeric strings. Anything that fails to
            // parse gets the 400 below.
            if(Enum.TryParse<Level>(levelString, true, out var level))
            {
                try
                {
                    // The level is stored on Logger.Detailed rather than on this controller, so it
                    // still applies to later requests.
                    Logger.Detailed.LoggingLevel = level;
                    // LevelName.Of takes the enum's integer value and produces the display name
                    // used in both the log line and the response body.
                    var logText = $"Logging Level updated to {LevelName.Of((int)level)}";
                    // This is logged at Info after the change, so the change itself is recorded.
                    Logger.Log(this, Level.Info, logText);
                    return Ok(logText);
                }
                catch(Exception e)
                {
                    Logger.Log(this, Level.Error, $"An error occurred updating logging level", e);
                    return InternalServerError(e);
                }
            }
            else
            {
                return BadRequest($"Logging Level must be: info, verbose, or trace");
            }
        }

        /// <summary>
        /// Static, so every controller instance and the static first-chance handler share one
        /// value. It starts at Off and only the toggle endpoint below changes it.
        /// </summary>
        private static Level mFirstChanceLogLevel = Level.Off;

        [HttpPut]
        [Route("loglevel/firstchance/{enable}")]
        public async Task<IHttpActionResult> EnableFirstChanceExceptionLogging(bool enable)
        {
            try
            {
                // true selects Verbose and false selects Off; for example, PUT
                // loglevel/firstchance/true makes later first-chance exceptions log at Verbose.
                mFirstChanceLogLevel = enable ? Level.Verbose : Level.Off;
                // The message is built from the value just stored, so the response shows the level
                // that is now in effect.
                var logText = $"FirstChanceException Logging Level updated to {LevelName.Of((int)mFirstChanceLogLevel)}";
                Logger.Log(this, Level.Info, logText);
                return Ok(logText);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred enabling FirstChanceException logging", e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// First-chance notifications fire on the throwing thread before any catch block runs. That
        /// includes exceptions that are later handled, such as those caught in this controller's
        /// own actions. Only the exception message and the AppDomain name are logged, at whatever
        /// level mFirstChanceLogLevel holds right then.
        /// </summary>
        private static void OnFirstChanceException(object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
        {
            Logger.Log(mFirstChanceLogLevel, LoggingTokens.Debug, $"FirstChance Exception Observed in {AppDomain.CurrentDomain.FriendlyName}: {e.Exception.Message}");
        }

        [HttpGet]
        [Route("subscriptions")]
        public async Task<IHttpActionResult> GetSubscriptions()
        {
            try
            {
                // This reads the locally held subscriptions through ISubscriptionService, in
                // contrast to GetCloudSubscriptions, which asks the notifications service.
                var cacheSubService = mKernel.Get<ISubscriptionService>();

                // Sorting is by Topic and then by SubjectFilter, so subscriptions with Topic "a"
                // and subjects "y" and "x" come back as x then y. ToList runs the query once,
                // before formatting.
                var orderedSubs = cacheSubService
                    .GetSubscriptions()
                    .OrderBy(s => s.Subscription.Topic)
                    .ThenBy(s => s.Subscription.SubjectFilter).ToList();

                var subs = orderedSubs.Select(FormatSubscription).ToList();

                var jObj = FormatCollection(subs);

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting subscriptions", e);
                return InternalServerError(e);
            }
        }

        [HttpGet]
        [Route("subscriptions/cloud")]
        public async Task<IHttpActionResult> GetCloudSubscriptions()
        {
            try
            {
                // The user's subscriptions come from the notifications service asynchronously, and
                // a failure there becomes a 500 through the catch below.
                var subService = mKernel.Get<ICloudlinkNotificationsService>();
                var orderedSubs = await subService.GetCloudlinkUserSubscriptions();
                // The same Topic-then-SubjectFilter order as GetSubscriptions, so the local and
                // cloud lists can be compared line by line.
                orderedSubs = orderedSubs.OrderBy(s => s.Subscription.Topic).ThenBy(s => s.Subscription.SubjectFilter).ToList();

                var subs = orderedSubs.Select(FormatCloudSubscription).ToList();

                var jObj = FormatCollection(subs);

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting subscriptions", e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Flattens a proxy subscription into Id, Topic, Subject, Method and Expiry. A null
        /// MethodFilter becomes an empty string. Expiry reads ExpiryDateTime.Value, so a
        /// subscription without an expiry throws InvalidOperationException, and the calling action
        /// reports that as 500.
        /// </summary>
        private static object FormatSubscription(ProxySubscription sub)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Id = sub.Subscription.SubscriptionId;
            jObj.Topic = sub.Subscription.Topic;
            jObj.Subject = sub.Subscription.SubjectFilter;
            jObj.Method = sub.Subscription.MethodFilter ?? string.Empty;
            jObj.Expiry = sub.Subscription.ExpiryDateTime.Value.ToLocalTime();

            return jObj;
        }

        /// <summary>
        /// The same shape as FormatSubscription plus UserId and DeviceId, with the same
        /// empty-string rule for Method and the same requirement that ExpiryDateTime is set.
        /// </summary>
        private static object FormatCloudSubscription(ProxySubscription sub)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Id = sub.Subscription.SubscriptionId;
            jObj.Topic = sub.Subscription.Topic;
            jObj.Subject = sub.Subscription.SubjectFilter;
            jObj.Method = sub.Subscription.MethodFilter ?? string.Empty;
            jObj.UserId = sub.Subscription.UserId;
            jObj.DeviceId = sub.Subscription.DeviceId;
            jObj.Expiry = sub.Subscription.ExpiryDateTime.Value.ToLocalTime();

            return jObj;
        }

        [HttpDelete]
        [Route("subscriptions/{subscriptionId}")]
        public async Task<IHttpActionResult> DeleteSubscription(string subscriptionId)
        {
            try
            {
                // An empty id is rejected before any service is resolved.
                if(string.IsNullOrEmpty(subscriptionId)) { return BadRequest($"Must Include SubscriptionId"); }

                var subService = mKernel.Get<ISubscriptionService>();

                // The local cache only decides between 404 and going on. An id the cache does not
                // hold is never sent for deletion.
                var subscription = subService.GetSubscription(subscriptionId);

                if(subscription == null) { return NotFound(); }

                var notify = mKernel.Get<ICloudlinkNotificationsService>();

                Logger.Log(this, Level.Verbose, $"Deleting subscription {subscriptionId}");
                // The deletion itself goes through the notifications service. Its completion is
                // awaited before the success text is built.
                await notify.DeleteSubscription(subscriptionId);

                var logText = $"Deleted Subscription {subscriptionId}";
                Logger.Log(this, Level.Verbose, logText);

                return Ok(logText);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred deleting subscription {subscriptionId} - {e}");
                return InternalServerError(e);
            }
        }

        [HttpPost]
        [Route("subscriptions")]
        public async Task<IHttpActionResult> PostSubscriptions([FromBody] PostSubscriptionModel sub)
        {
            // Topic and Subject must both contain non-whitespace text. Method is optional, and
            // LogEvents defaults to whatever the model binder sets.
            if(string.IsNullOrWhiteSpace(sub.Topic)) { return BadRequest("Must include Topic."); }
            if (string.IsNullOrWhiteSpace(sub.Subject)) { return BadRequest("Must include Subject."); }

            try
            {
                var notify = mKernel.Get<ICloudlinkNotificationsWrapper>();

                var cache = mKernel.Get<ISubscriptionService>();

                Logger.Log(this, Level.Verbose, $"Creating subscription T[{sub.Topic}] - S[{sub.Subject}] - M[{sub.Method}] - Log[{sub.LogEvents}]");

                // An empty or null Method is passed as null, so { Topic: "t", Subject: "s",
                // Method: "" } creates a subscription with no method filter.
                var cloudSub = await notify.CreateSubscription(sub.Topic, sub.Subject, string.IsNullOrEmpty(sub.Method) ? null : sub.Method);

                // The subscription created in the cloud is wrapped with RenewSubscription set to
                // true before it is cached.
                var proxySub = new ProxySubscription
                {
                    RenewSubscription = true,
                    Subscription = cloudSub
                };

                // Caching it means GetSubscriptions, DeleteSubscription and UpdateSubscription can
                // find it by id afterwards.
                cache.InsertUpdateSubscription(proxySub);

                if(sub.LogEvents)
                {
                    // When LogEvents is set, each publication that arrives for this subscription
                    // is passed to LogPostedSubscriptionPublication.
                    NotificationsUtility.NotificationsObservable(proxySub).Subscribe(LogPostedSubscriptionPublication);
                }

                Logger.Log(this, Level.Verbose, $"Created subscription T[{sub.Topic}] - S[{sub.Subject}] - M[{sub.Method}] - Log[{sub.LogEvents}] - Id[{cloudSub.SubscriptionId}]");

                // The response uses the local-subscription shape, so the created subscription must
                // carry an expiry for FormatSubscription.
                return Json(FormatSubscription(proxySub));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred creating subscription {e}");
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Logs the subscription id and the raw publication content at Verbose. The delegate is
        /// bound to this controller instance, which becomes the log source.
        /// </summary>
        private void LogPostedSubscriptionPublication(JalreNo.Notifications.Publication pub)
        {
            Logger.Log(this, Level.Verbose, $"Publication received for Posted Subscription {pub.subscription.SubscriptionId} - {pub.Content}");
        }

        [HttpPut]
        [Route("subscriptions/{subscriptionId}")]
        public async Task<IHttpActionResult> UpdateSubscription(string subscriptionId)
        {
            try
            {
                if (string.IsNullOrEmpty(subscriptionId)) { return BadRequest($"Must Include SubscriptionId"); }

                var subService = mKernel.Get<ISubscriptionService>();

                // As with deletion, only a subscription present in the local cache can be renewed;
                // an unknown id gives 404.
                var subscription = subService.GetSubscription(subscriptionId);

                if (subscription == null) { return NotFound(); }

                var notify = mKernel.Get<ICloudlinkNotificationsService>();

                Logger.Log(this, Level.Verbose, $"Updating subscription {subscriptionId}");
                // The cached ProxySubscription is handed to Resubscribe. The response and log use
                // the object it returns, not the one read from the cache.
                var sub = await notify.Resubscribe(subscription);

                Logger.Log(this, Level.Verbose, $"Updated subscription T[{sub.Subscription.Topic}] - S[{sub.Subscription.SubjectFilter}] - M[{sub.Subscription.MethodFilter}] - Id[{sub.Subscription.SubscriptionId}]");

                return Json(FormatSubscription(sub));
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred updating subscription {subscriptionId} - {e}");
                return InternalServerError(e);
            }
        }

        [HttpPut]
        [Route("subscriptions")]
        public async Task<IHttpActionResult> UpdateSubscriptions()
        {
            try
            {
                var subscriptions = mKernel.Get<ISubscriptionService>();

                // ToList fixes the set of subscriptions being renewed, so the count logged next
                // matches what is resubscribed.
                var subs = subscriptions.GetSubscriptions().ToList();

                var notify = mKernel.Get<ICloudlinkNotificationsService>();

                Logger.Log(this, Level.Verbose, $"Updating {subs.Count()} subscriptions.");

                // Select is lazy. The Resubscribe calls start when Task.WhenAll enumerates this
                // sequence, and they all run concurrently rather than one after another.
                var proxySubs = subs.Select(async sub => await notify.Resubscribe(sub));

                // The results come back in the same order as subs. If any Resubscribe fails, the
                // await rethrows and the action returns 500, even though other renewals may
                // already have finished.
                var newSubs = await Task.WhenAll(proxySubs);

                var updatedSubs = newSubs.Select(FormatSubscription).ToList();

                var jObj = FormatCollection(updatedSubs);

                Logger.Log(this, Level.Verbose, $"Updated {newSubs.Count()} subscriptions.");

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred updating subscriptions {e}");
                return InternalServerError(e);
            }
        }

        [HttpGet]
        [Route("interactions")]
        public async Task<IHttpActionResult> GetInteractions()
        {
            try
            {
                var cache = mKernel.Get<ICachedInteractionService>();

                // Each cached interaction id is expanded with its tags, participants and
                // keep-alive times, all read from the same cache instance.
                var interactionIds = cache.GetInteractionIds();

                var jObj = FormatCollection(interactionIds.Select(i => FormatInteraction(i, cache)).ToList());
                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        [HttpGet]
        [Route("interactions/{interactionId}")]
        public async Task<IHttpActionResult> GetInteraction(string interactionId)
        {
            // Checks run in order: an empty id gives 400, a non-Guid id gives 400, and an unknown
            // Guid gives 404. For example, "1234" gets "Interaction Id must be Guid".
            if (string.IsNullOrEmpty(interactionId)) { return BadRequest("Must include interaction id."); }

            try
            {
                if (Guid.TryParse(interactionId, out var id))
                {
                    var cache = mKernel.Get<ICachedInteractionService>();

                    // Only interactions the cache reports as existing are formatted; anything else
                    // falls through to NotFound.
                    if (cache.InteractionExists(id))
                    {
                        var jObj = FormatInteraction(id, cache);
                        return Json(jObj);
                    }

                    return NotFound();
                }
                return BadRequest("Interaction Id must be Guid");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        [HttpDelete]
        [Route("interactions/{interactionId}")]
        public async Task<IHttpActionResult> DeleteInteraction(string interactionId)
        {
            if (string.IsNullOrEmpty(interactionId)) { return BadRequest("Must include interaction id."); }

            try
            {
                if (Guid.TryParse(interactionId, out var id))
                {
                    var cache = mKernel.Get<ICachedInteractionService>();

                    Logger.Log(this, Level.Verbose, $"Removing Interaction {interactionId} from cache.");

                    // The cache entry is removed and its chat transcript purged before the chat
                    // service is told, and each step is awaited in turn. If a later step throws,
                    // the earlier ones stay done and the caller gets a 500.
                    cache.DeleteInteraction(id);
                    await cache.PurgeChatTranscript(id);

                    Logger.Log(this, Level.Verbose, $"Interaction {interactionId} removed from cache.");

                    var chat = mKernel.Get<IChatService>();

                    // The interaction is dequeued from the chat service before it is deleted
                    // there.
                    await chat.DequeueInteraction(id);
                    await chat.DeleteInteraction(id);

                    // No existence check is made first, so any well-formed Guid reaches these
                    // steps and receives this message.
                    return Ok($"Interaction {interactionId} has been deleted.");
                }
                return BadRequest("Interaction Id must be Guid");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        [HttpDelete]
        [Route("interactions")]
        public async Task<IHttpActionResult> DeleteInteractions()
        {
            try
            {
                var cache = mKernel.Get<ICachedInteractionService>();

                var count = 0;

                // Runs the same four steps as DeleteInteraction for every id the cache returns,
                // one interaction at a time.
                var ids = cache.GetInteractionIds();

                foreach (var interactionId in ids)
                {
                    Logger.Log(this, Level.Verbose, $"Removing Interaction {interactionId} from cache.");

                    cache.DeleteInteraction(interactionId);
                    await cache.PurgeChatTranscript(interactionId);

                    Logger.Log(this, Level.Verbose, $"Interaction {interactionId} removed from cache.");

                    // The chat service is resolved inside the loop, once for each interaction.
                    var chat = mKernel.Get<IChatService>();

                    await chat.DequeueInteraction(interactionId);
                    await chat.DeleteInteraction(interactionId);

                    Logger.Log(this, Level.Verbose, $"Interaction {interactionId} has been deleted.");
                    // The count only grows after all four steps succeed. Three interactions give
                    // "Interactions deleted 3.", and an exception ends the loop with a 500 instead
                    // of a count.
                    count++;
                }

                return Ok($"Interactions deleted {count}.");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        [HttpPut]
        [Route("interactions")]
        public async Task<IHttpActionResult> PutInteractions()
        {
            try
            {
                var chat = mKernel.Get<IChatService>();

                // Restarts the chat service and awaits it. Nothing in the cache is touched here.
                await chat.Restart();

                return Ok("Restarted Chat Service");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        [HttpGet]
        [Route("interactions/cache")]
        public async Task<IHttpActionResult> GetInteractionsCache()
        {
            try
            {
                var cache = mKernel.Get<ICachedInteractionService>();

                var jObj = FormatInteractionCache(cache);
                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting cached interactions", e);
                return InternalServerError(e);
            }
        }

        /// <summary>
        /// Builds one object with a section for each collection the interaction cache holds. Each
        /// source is copied with ToList or ToArray before formatting, so formatting works on that
        /// copy. The sections are read one after another, so they are not one consistent snapshot
        /// across the whole cache.
        /// </summary>
        private static object FormatInteractionCache(ICachedInteractionService cache)
        {
            dynamic obj = new ExpandoObject();

            // Only the dictionary values are shown; each request reports its interaction id, its
            // termination reason and whether it is being processed.
            obj.TranscriptDistributionRequests = FormatCollection(
                    cache.TranscriptDistributionRequests.Values.ToList().Select(FormatTranscriptDistributionRequests).ToList());

            // Each entry maps an interaction id to its participants' last keep-alive times, and
            // those are formatted as a nested collection for each interaction.
            obj.ChatKeepAlives = FormatCollection(
                cache.GetInteractionKeepAliveTimes()
                .ToList()
                .Select(kvp => FormatKeepAliveCollection(kvp.Key, kvp.Value.ToList())));

            obj.RouterSnapShot = FormatCollection(
                    cache.RouterSnapshot.Values
                        .ToList()
                        .Select(FormatRoutedInteraction)
                        .ToList());

            obj.ChatSnapShot = FormatCollection(
                    cache.ChatSnapshot.Values
                        .ToList()
                        .Select(FormatStartedInteraction)
                        .ToList());

            // Participants and tags are grouped by interaction, and each group carries its
            // interaction id.
            obj.ParticipantsByInteraction = FormatCollection(
                    cache.GetAllParticipants()
                        .Select(kvp => FormatParticipantCollection(kvp.Key, kvp.Value))
                        .ToList());

            obj.TagsByInteraction = FormatCollection(
                    cache.GetAllTags()
                        .Select(kvp => FormatTagCollection(kvp.Key, kvp.Value))
                        .ToList());

            obj.StartedInteractionsObservedDuringStartup = FormatCollection(
                    cache.StartedInteractionsObservedDuringStartup
                        .ToList()
                        .Select(FormatStartedInteraction)
                        .ToList());

            obj.StartedInteractions = FormatCollection(
                cache.StartedInteractions.Values
                        .ToList()
                        .Select(FormatStartedInteraction)
                        .ToList());

            obj.RouterInteractionsObservedDuringStartup = FormatCollection(
                    cache.RouterInteractionsObservedDuringStartup
                        .ToList()
                        .Select(FormatRoutedInteraction)
                        .ToList());

            obj.RouterInteractions = FormatCollection(
                    cache.RouterInteractions.Values
                        .ToList()
                        .Select(FormatRoutedInteraction)
                        .ToList());

            obj.PremiseInteractions = FormatCollection(
                    cache.PremiseInteractions.Values
                        .ToList()
                        .Select(FormatRoutedInteraction)
                        .ToList());

            // This queue is copied with ToArray and formatted with the same routed-interaction
            // shape as the router and premise dictionaries.
            obj.DraleLioRouterQueue = FormatCollection(
                    cache.DraleLioRouterQueue
                        .ToArray()
                        .ToList()
                        .Select(FormatRoutedInteraction)
                        .ToList());

            // Each entry's key is the interaction id and its value is the time the conversation
            // ended. Every entry is also expanded with full details from the cache through
            // FormatInteraction.
            obj.InteractionsForDeletion = FormatCollection(
                    cache.InteractionsForDeletion
                        .ToArray()
                        .ToList()
                        .Select(i => FormatInteractionForDeletion(i.Key, i.Value, cache))
                        .ToList());

            return obj;
        }

        /// <summary>
        /// Wraps one interaction's keep-alives, given as participant id to time pairs, under that
        /// interaction's id.
        /// </summary>
        private static object FormatKeepAliveCollection(Guid interactionId, List<KeyValuePair<string, DateTime>> participantKeepAlives)
        {
            dynamic jObj = new ExpandoObject();

            jObj.InteractionId = interactionId.ToString();
            jObj.KeepAlives = FormatCollection(participantKeepAlives.Select(FormatKeepAlive).ToList());

            return jObj;
        }

        private static object FormatKeepAlive(KeyValuePair<string, DateTime> keepAlive)
        {
            dynamic jObj = new ExpandoObject();

            jObj.ParticipantId = keepAlive.Key;
            // The time is passed through as stored, unlike the subscription and tag timestamps,
            // which are converted with ToLocalTime.
            jObj.LastReceivedLocal = keepAlive.Value;

            return jObj;
        }

        private static object FormatTranscriptDistributionRequests(TranscriptDistributionRequest req)
        {
            dynamic jObj = new ExpandoObject();

            jObj.InteractionId = req.InteractionId.ToString();
            // ToEnumMember comes from the statically imported ModelExtensions and turns the enum
            // into its serialized member text.
            jObj.TerminationReason = req.TerminationReason.ToEnumMember();
            jObj.IsBeingProcessed = req.IsBeingProcessed;

            return jObj;
        }

        private static object FormatStartedInteraction(CloudlinkInteractionModel interaction)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Id = interaction.InteractionId.ToString();
            jObj.TimeOfferedToSystem = interaction.TimeOfferedToSystem;

            return jObj;
        }

        private static object FormatRoutedInteraction(CloudlinkInteractionModel interaction)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Id = interaction.InteractionId.ToString();
            jObj.TimeOfferedToSystem = interaction.TimeOfferedToSystem;
            // PeekFirst and IndexOnly are nullable, and comparing with true maps null to false, so
            // the JSON always holds a plain boolean.
            jObj.PeekFirst = interaction.PeekFirst == true;
            jObj.IndexOnly = interaction.IndexOnly == true;

            return jObj;
        }

        private static object FormatInteraction(Guid interactionId, ICachedInteractionService cache)
        {
            // A null participant list from the cache is replaced with an empty one, so
            // Participants serializes as a Count of 0.
            var participants = cache.GetAllParticipants(interactionId) ?? new List<CloudlinkParticipant>();

            dynamic jObj = new ExpandoObject();

            jObj.Id = interactionId.ToString();
            jObj.Tags = FormatCollection(cache.GetTags(interactionId).Select(FormatTag).ToList());
            jObj.Participants = FormatCollection(participants.ToList().Select(FormatParticipant).ToList());
            // Keep-alives here are looked up by interaction id, while FormatInteractionCache reads
            // them for all interactions at once.
            jObj.KeepAlives = FormatCollection(cache.GetInteractionKeepAliveTimes(interactionId).Select(FormatKeepAlive).ToList());

            return jObj;
        }

        /// <summary>
        /// Combines an interaction pending deletion with the time it ended and its full
        /// FormatInteraction details.
        /// </summary>
        private static object FormatInteractionForDeletion(Guid interactionId, DateTime ended, ICachedInteractionService cache)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Id = interactionId.ToString();
            jObj.ConversationEnded = ended;
            jObj.Interaction = FormatInteraction(interactionId, cache);

            return jObj;
        }

        private static object FormatParticipantCollection(Guid interactionId, List<CloudlinkParticipant> participants)
        {
            dynamic jObj = new ExpandoObject();

            // The id stays a Guid here, while FormatInteraction and FormatKeepAliveCollection
            // store it as a string.
            jObj.InteractionId = interactionId;
            jObj.Participants = FormatCollection(participants.Select(FormatParticipant).ToList());

            return jObj;
        }

        private static object FormatParticipant(CloudlinkParticipant participant)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Type = participant.ParticipantType.ToEnumMember();
            jObj.IsDraleLio = participant.IsDralelioDevice;
            jObj.Id = participant.Participant.UserId;
            jObj.Name = participant.Name;

            // The device id property is added only for devices, so for other participants it is
            // missing from the JSON rather than null.
            if (participant.IsDralelioDevice) { jObj.DralelioDeviceId = participant.DralelioDeviceId; }

            jObj.RemovedFromInteraction = participant.RemovedFromInteraction;
            jObj.SilentParticipant = participant.IsSilentParticipant;
            // A set LastReadMessageDate is converted to local time, and an unset one stays null.
            jObj.LastMessageRead = participant.Participant.LastReadMessageDate.HasValue ? participant.Participant.LastReadMessageDate.Value.ToLocalTime() : participant.Participant.LastReadMessageDate;

            return jObj;
        }

        private static object FormatTagCollection(Guid interactionId, List<JalreNo.Chat.Generated.Model.Tag> tags)
        {
            dynamic jObj = new ExpandoObject();

            jObj.InteractionId = interactionId;
            jObj.Tags = FormatCollection(tags.Select(FormatTag).ToList());

            return jObj;
        }

        private static object FormatTag(JalreNo.Chat.Generated.Model.Tag tag)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Id = tag.Id;
            jObj.Value = tag.Value;
            // Both CreatedOn and ModifiedOn are read through Value, so a tag missing either one
            // throws, and the calling action returns 500.
            jObj.CreatedOn = tag.CreatedOn.Value.ToLocalTime();
            jObj.ModifiedOn = tag.ModifiedOn.Value.ToLocalTime();

            return jObj;
        }

        [HttpGet]
        [Route("configuration")]
        public async Task<IHttpActionResult> GetConfiguration()
        {
            try
            {
                var cache = mKernel.Get<IDeviceManagerService>();

                var contactCenter = cache.GetContactCenter();

                // Employees are formatted with FormatEmployee, and devices with FormatDevice,
                // before being handed to FormatConfiguration.
                var employees = cache.GetEmployees().Select(FormatEmployee).ToList();

                // Media servers come first, then queues. Each formatted entry is a new
                // ExpandoObject, which Union compares by reference, so every entry is kept.
                var devices = cache.GetMediaServers().Select(FormatDevice).ToList().Union(cache.GetQueues().Select(FormatDevice).ToList());

                var jObj = FormatConfiguration(contactCenter, devices, employees);

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        private static object FormatConfiguration(ContactCenterModel contactCenter, IEnumerable<object> deviceCollection, IEnumerable<object> employeeCollection)
        {
            dynamic obj = new ExpandoObject();

            // A null contact center becomes the text "Not Yet Started" instead of an object, so
            // clients see a string until the device manager has one.
            obj.ContactCenter = contactCenter != null ? FormatContactCenter(contactCenter) : "Not Yet Started";
            obj.Devices = FormatCollection(deviceCollection);
            obj.Employees = FormatCollection(employeeCollection);

            return obj;
        }

        [HttpGet]
        [Route("configuration/employees")]
        public async Task<IHttpActionResult> GetEmployees()
        {
            try
            {
                var cache = mKernel.Get<IDeviceManagerService>();

                // The employee query is passed without ToList, so FormatCollection counts it once
                // and serialization runs it again.
                var employees = cache.GetEmployees().Select(FormatEmployee);

                var jObj = FormatCollection(employees);

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        private static object FormatEmployee(EmployeeModel employee)
        {
            dynamic jObj = new ExpandoObject();

            jObj.DeviceId = employee.DeviceId;
            jObj.CloudlinkId = employee.CloudlinkId;
            jObj.Email = employee.Email;
            jObj.NickName = employee.Nickname;
            // The device name comes from a helper on the model rather than a stored field.
            jObj.DeviceName = employee.GetDeviceName();
            jObj.Supervisor = employee.IsSupervisor;

            return jObj;
        }

        [HttpGet]
        [Route("configuration/devices")]
        public async Task<IHttpActionResult> GetDevices()
        {
            try
            {
                var cache = mKernel.Get<IDeviceManagerService>();

                // The same media-server-then-queue union as GetConfiguration. It is left lazy, so
                // it is run once for the count and again during serialization.
                var devices = cache.GetMediaServers().Select(FormatDevice).Union(cache.GetQueues().Select(FormatDevice));

                var jObj = FormatCollection(devices);

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        private static object FormatDevice(DeviceModel device)
        {
            dynamic jObj = new ExpandoObject();

            // Type, Name and DisplayName all come from helper methods on DeviceModel; only
            // DeviceId is a plain property.
            jObj.Type = device.GetDeviceType();
            jObj.DeviceId = device.DeviceId;
            jObj.Name = device.GetDeviceName();
            jObj.DisplayName = device.GetDisplayName();

            return jObj;
        }

        private static object FormatContactCenter(ContactCenterModel device)
        {
            dynamic jObj = new ExpandoObject();

            jObj.SkillGroupId = device.SkillGroupId;
            jObj.Ready = device.Ready;
            // The property name AtCapactiy is kept as written, because clients read that exact
            // key.
            jObj.AtCapactiy = device.AtCapacity; 

            return jObj;
        }

        [HttpPut]
        [Route("configuration")]
        public async Task<IHttpActionResult> PutDevices()
        {
            try
            {
                var config = mKernel.Get<IConfigurationService>();

                // Restarts the configuration service and returns only a message. Use
                // GetConfiguration afterwards to see the reloaded data.
                await config.Restart();

                return Ok("Restarted Configuration Service");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting interactions", e);
                return InternalServerError(e);
            }
        }

        [HttpGet]
        [Route("services")]
        public async Task<IHttpActionResult> GetServices()
        {
            try
            {
                var cache = mKernel.Get<IServerConnection>();

                // Services are sorted by Name so repeated calls list them in a stable order.
                var localServices = cache.GetLocalServices().OrderBy(s=>s.Name);

                var jObj = FormatCollection(localServices.Select(FormatLocalService).ToList());

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred getting services", e);
                return InternalServerError(e);
            }
        }

        [HttpPut]
        [Route("services")]
        public async Task<IHttpActionResult> UpdateServices()
        {
            try
            {
                var server = mKernel.Get<IServerConnection>();

                // The server connection restarts first. The service list is read afterwards, so
                // the response shows each service's running state after the restart.
                await server.Restart();

                var localServices = server.GetLocalServices();

                var jObj = FormatCollection(localServices.Select(FormatLocalService).ToList());

                return Json(jObj);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred updating subscriptions {e}");
                return InternalServerError(e);
            }
        }

        [HttpPut]
        [Route("services/{serviceName}")]
        public async Task<IHttpActionResult> UpdateService(string serviceName)
        {
            try
            {
                if (string.IsNullOrEmpty(serviceName)) { return BadRequest($"Must Include Service Name"); }

                var server = mKernel.Get<IServerConnection>();

                var localServices = server.GetLocalServices();

                // Names match exactly and are case-sensitive. The first service whose name matches
                // is restarted, and only that one.
                if(localServices.Any(s=>s.Name == serviceName))
                {
                    var service = localServices.First(s => s.Name == serviceName);

                    await service.Restart();

                    return Json(FormatLocalService(service));
                }
                // A name that is not in the local list gets 400 rather than 404.
                return BadRequest($"{serviceName} is not a local service.");
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"An error occurred updating service {serviceName} - {e}");
                return InternalServerError(e);
            }
        }

        private static object FormatLocalService(IService localService)
        {
            dynamic jObj = new ExpandoObject();

            jObj.Name = localService.Name;
            jObj.IsRunning = localService.IsRunning;

            return jObj;
        }

        /// <summary>
        /// Wraps any sequence as { Count, Embedded }. Count enumerates the sequence right away,
        /// while Embedded keeps the same reference for the serializer. A list passed in is
        /// therefore read twice, and a lazy query is run twice.
        /// </summary>
        private static object FormatCollection(IEnumerable<object> collection)
        {
            dynamic obj = new ExpandoObject();

            obj.Count = collection.Count();
            obj.Embedded = collection;

            return obj;
        }
    }
}

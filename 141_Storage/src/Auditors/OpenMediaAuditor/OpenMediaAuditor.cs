/*
 * Re-rings open media conversations that are stuck in the in-process folder. Each
 * AuditOpenMediaConversations message from the service bus triggers a search for such
 * conversations. Those old enough, under the ring limit and not already known to the sender go to
 * a background task. That task takes one item at a time: it raises the stored ring count, posts a
 * JSON routing request over HTTP to the enterprise server on port 5029, and moves items already at
 * the limit to the failed route folder. A lock-guarded flag keeps audits from overlapping, and
 * each new batch cancels the one before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Routing;
using MassTransit;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Storage.Auditors.EmailAuditor;
using Logger = jaltaRen.Framework.Common.Logging.Logger;
using Level = jaltaRen.Framework.Common.Logging.Level;
using jaltaRen.MCC.Server.Common.Elasticsearch;

namespace Storage.Auditors.OpenMediaAuditor
{
    public class OpenMediaAuditor : IOpenMediaAuditor
    {
        #region Attributes

        private readonly OpenMediaAuditorConfiguration mOpenMediaAuditorConfiguration;
        /// <summary>
        /// Stop sets this event so the wait in InternalStart returns at once instead of running out
        /// the full PulseInterval.
        /// </summary>
        private readonly AutoResetEvent mResetEvent = new AutoResetEvent(false);
        private readonly ISearch mSearch;
        private readonly IConfigProvider mConfigProvider;
        private readonly IServiceBus mServiceBus;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly HttpClient mHttpClient;

        private CounterHelper<FailedStateCounters> mPerformanceCounterHelper;

        private bool mRunning;
        private readonly IObservableCollection<jaltaRen.Configuration.BusinessObjects.Sites> mSites;
        private DateTime mLastCheckForFailedSendItems = DateTime.MinValue;

        #endregion attributes

        public OpenMediaAuditor(OpenMediaAuditorConfiguration openMediaAuditorConfiguration, ISearch search, IConfigProvider configProvider, IServiceBus serviceBus, IAlarmProvider alarmProvider, IMessageIndexController messageIndexController, IObservableEntityCache entityEntityCache)
        {
            mOpenMediaAuditorConfiguration = openMediaAuditorConfiguration;
            mSearch = search;
            mConfigProvider = configProvider;
            mServiceBus = serviceBus;
            mAlarmProvider = alarmProvider;
            mMessageIndexController = messageIndexController;
            // The handler is subscribed in the constructor, so audits are handled whether or not
            // Start has been called. Stop does not unsubscribe it.
            mServiceBus.SubscribeHandler<AuditOpenMediaConversations>(HandleAuditOpenMediaConversations);
            var sites = new jaltaRen.Configuration.BusinessObjects.SiteCollection();
            mSites = sites.ToLiveObservable();
            mCts = null;
            mHttpClient = new HttpClient();
            string ipAddress = "localhost";
            jaltaRen.Configuration.BusinessObjects.Enterprise enterpriseConfiguration = entityEntityCache.GetDevice<jaltaRen.Configuration.BusinessObjects.Enterprise>(e => e != null);
            if (enterpriseConfiguration != null)
            {
                ipAddress = enterpriseConfiguration.ServerIPAddress;
            }
            mHttpClient.BaseAddress = new Uri(string.Format("http://{0}:{1}", ipAddress, "5029"));
        }

        public void Start()
        {
            // LongRunning suits InternalStart, which blocks in its wait loop until Stop is called.
            Task.Factory.StartNew(InternalStart, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            // The flag is cleared before the event is set. Otherwise the woken loop could see
            // mRunning still true and wait another full interval before stopping.
            mRunning = false;
            mResetEvent.Set();
        }

        private void InternalStart()
        {
            Logger.Log(this, Level.All, "OpenMediaAuditor has started...");

            mRunning = true;

            mPerformanceCounterHelper = PerformanceHelper.CreateCounterHelper<FailedStateCounters>();

            while (mRunning)
            {
                // Returns when PulseInterval elapses or when Stop signals. The loop then re-checks
                // mRunning.
                mResetEvent.WaitOne(mOpenMediaAuditorConfiguration.PulseInterval);
            }
        }

        /// <summary>
        /// Guards mAuditConversationsRunning so that only one handler call at a time searches.
        /// Calls that overlap return at once without searching.
        /// </summary>
        private readonly object mAuditConversationsSyncLock = new object();
        private bool mAuditConversationsRunning;

        /// <summary>
        /// Holds the source for the most recent re-ring batch, so the next audit that finds items
        /// can cancel it.
        /// </summary>
        private CancellationTokenSource mCts;

        /// <summary>
        /// Runs on a thread-pool task started by HandleAuditOpenMediaConversations. Cancellation is
        /// checked only before each item, so a cancelled batch still finishes its current post and
        /// sleep. Items with a null or empty Id are skipped without sleeping.
        /// </summary>
        private void ReRingOpenMediaItems(IList<SearchResultsItem> openMediasToReRingItems, CancellationToken token)
        {
            foreach (var openMediaItem in openMediasToReRingItems)
            {
                if (token.IsCancellationRequested)
                {
                    Logger.Log(this, Level.Info, "ReRingOpenMediaItems thread has been cancalled");
                    break;
                }

                if (!openMediaItem.Id.IsNullOrEmpty())
                {
                    ReRingItem(openMediaItem);
                    // RingAttempts is the value from before this re-ring. With a maximum of 3, an
                    // item found at 3 is rung a fourth time, stored as 4, and marked failed here.
                    if (openMediaItem.RingAttempts >= mOpenMediaAuditorConfiguration.ReRingMaxAttempts)
                    {
                        MessageConversation mc = new MessageConversation(openMediaItem.Id, mMessageIndexController, mConfigProvider);
                        mc.UpdateProperty(PropertyName.Folder, FolderNames.FailedRoute.ToString());
                        mc.UpdateProperty(PropertyName.FailedRouteReason, FailedRouteReason.OpenMedia.ToString());
                        mc.Update();
                    }
                    // Paces the posts. With a 2 second interval and 10 items, a batch takes about
                    // 20 seconds unless a newer audit cancels it.
                    Thread.Sleep(mOpenMediaAuditorConfiguration.ReRingPulseInterval);
                }
            }

            // Counts over the whole list, including items the loop never reached because of
            // cancellation. It uses the ring counts from the search, not the stored ones.
            var badItems = openMediasToReRingItems.Where(f => f.RingAttempts >= mOpenMediaAuditorConfiguration.ReRingMaxAttempts).ToList();
            if (badItems.Any())
            {
                Logger.Log(this, Level.All, "Found {0} Open Media items that have reached their max ring retry attempts. Marking as FailedRoute.", badItems.Count());
            }
        }

        /// <summary>
        /// Filters the search results and starts a re-ring batch. It never waits for that batch, so
        /// the running flag covers only the search and filtering.
        /// </summary>
        private void HandleAuditOpenMediaConversations(AuditOpenMediaConversations auditOpenMediaConversations)
        {
            bool auditStarted = false;
            try
            {
                // Returns before taking the lock when no open media servers are configured.
                // auditStarted stays false, so the finally block leaves the flag alone.
                if (!mConfigProvider.OpenMediaMediaServers.Query(mediaServers => mediaServers.Any()))
                    return;

                // The flag is set inside the lock and cleared in finally only by the call that set
                // it. A call that returned early therefore cannot clear the flag of a call still
                // running.
                lock (mAuditConversationsSyncLock)
                {
                    if (mAuditConversationsRunning)
                        return;

                    mAuditConversationsRunning = true;
                    auditStarted = true;
                }

                // Builds a query of two name:value pairs separated by a semicolon. It starts at
                // offset 0 and takes at most MaxOpenMediasToReRingPerPulse results, so one audit
                // handles at most that many items.
                IEnumerable<SearchResultsItem> searchResults = mSearch.SearchQuery(string.Format("{0}:{1};{2}:{3}",
                                                                            PropertyName.Folder, FolderNames.InProc,
                                                                            PropertyName.MediaType,
                                                                            MediaType.OpenMedia), 0,
                                                                            mOpenMediaAuditorConfiguration.MaxOpenMediasToReRingPerPulse, SearchType.PsaDefault);

                // Keeps items at or under the limit that were received longer ago than
                // ReRingMinTimeSinceModified and whose ticket the message does not list. Example:
                // with a limit of 3 and 5 minutes, an item at 3 attempts received 10 minutes ago
                // passes. Items at 4 attempts, or received 2 minutes ago, are dropped.
                List<SearchResultsItem> curSearchItems = searchResults.ToList().Where(f =>
                                                                      f.RingAttempts <= mOpenMediaAuditorConfiguration.ReRingMaxAttempts &&
                                                                      (DateTime.UtcNow - f.DateReceived.ToUniversalTime()) > mOpenMediaAuditorConfiguration.ReRingMinTimeSinceModified &&
                                                                      !auditOpenMediaConversations.KnownConversations.Contains(f.Ticket)).ToList();

                if (curSearchItems.Any())
                {
                    // Cancels the previous batch before a new one starts. Because cancellation is
                    // only checked between items, that batch may still finish its current item.
                    if (mCts != null) { mCts.Cancel(); }
                    Logger.Log(this, Level.Info, "Found {0} open media conversations that need to be re-rung.", curSearchItems.Count());
                    var cts = new CancellationTokenSource();
                    mCts = cts;
                    CancellationToken token = cts.Token;
                    // Started without awaiting. The handler returns and releases the flag while
                    // this batch may still be running.
                    Task.Run(() => ReRingOpenMediaItems(curSearchItems, token));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. The finally block still releases the
                // flag.
                Logger.Log(this, ex);
            }
            finally
            {
                if (auditStarted)
                {
                    lock (mAuditConversationsSyncLock)
                    {
                        mAuditConversationsRunning = false;
                    }
                }
            }
        }

        /// <summary>
        /// The logged attempt number is RingAttempts + 1, the same value PostRingingRequest stores.
        /// The second message is written once the HTTP post has started, before any response.
        /// </summary>
        private void ReRingItem(SearchResultsItem searchResultItem)
        {
            Logger.Log(this, Level.Info, "Attempting to re-ring Open Media with ConversationId {0}. Attempt count: {1}", searchResultItem.Id, searchResultItem.RingAttempts + 1);
            PostRingingRequest(searchResultItem);
            Logger.Log(this, Level.Info, "Re-ring request published to the service bus for ConversationId {0}", searchResultItem.Id);
        }

        /// <summary>
        /// Stores the raised ring count before posting, so the count goes up even if the post later
        /// fails. Example: an item found at 2 is stored as "3".
        /// </summary>
        private void PostRingingRequest(SearchResultsItem searchResultItem)
        {
            MessageConversation mc = new MessageConversation(searchResultItem.Id, mMessageIndexController, mConfigProvider);
            int ringAttempts = searchResultItem.RingAttempts + 1;
            // Invariant culture keeps the stored number free of culture-specific formatting.
            mc.UpdateProperty(PropertyName.RingAttempts, ringAttempts.ToString(CultureInfo.InvariantCulture));
            mc.Update();
            // Properties are loaded after Update, so they include the new ring count.
            var properties = mc.LoadAllProperties();
            var routingRequestModel = new RingingRequestModel
            {
                MediaType = MediaType.OpenMedia.ToString(),
                ConversationId = mc.ConversationId,
                From = mc.GetProperty(properties, PropertyName.From),
                To = mc.GetProperty(properties, PropertyName.To),
                Subject = mc.GetProperty(properties, PropertyName.Subject),
                CaseId = mc.GetProperty(properties, PropertyName.Case),
                IsContinuingCase = true
            };
            // Replaces the initializer's true value: the request is a continuing case only when a
            // case id is present.
            routingRequestModel.IsContinuingCase = !routingRequestModel.CaseId.IsNullOrEmpty();

            // Queue ID
            Guid queueId;
            // A null, empty or malformed value fails TryParse. Both that case and Guid.Empty fall
            // through to the temporary-storage lookup.
            bool hasQueue = Guid.TryParse(mc.GetProperty(properties, PropertyName.CurFromRQueue), out queueId);
            // if you are inbound, you should have a queue, but if you are outbound, some times you do not have queue
            if (hasQueue && queueId != Guid.Empty)
            {
                // ForQueueRoute is set only on this branch. A queue found in temporary storage
                // leaves it at its default.
                routingRequestModel.ForQueueRoute = true;
                routingRequestModel.QueueId = queueId;
            }
            else
            {
                // outbound email, specified queue stored in the temporary storage
                var emailRequestId = mc.GetProperty(properties, PropertyName.EmailRequestId);
                // Looks up the temporary field under the mQueueId key name for this email request
                // id.
                string inMailDestinationQueue = mc.GetTemporaryField(mQueueId, emailRequestId);
                // use the retrieved queue
                if (!inMailDestinationQueue.IsNullOrEmpty())
                {
                    // Guid.Parse throws on a non-GUID value. ReRingOpenMediaItems does not catch
                    // this, so the rest of that batch is not processed.
                    routingRequestModel.QueueId = Guid.Parse(inMailDestinationQueue);
                }
            }

            // Site ID
            Guid siteId = Guid.Empty;
            // SiteId and CreationDate keep their defaults when the stored value is missing or does
            // not parse.
            if (Guid.TryParse(mc.GetProperty(properties, PropertyName.SiteId), out siteId))
            {
                routingRequestModel.SiteId = siteId;
            }

            // Creation Date
            DateTime creationDate;
            // DateTime.TryParse uses the current culture to read the stored date.
            if (DateTime.TryParse(mc.GetProperty(properties, PropertyName.DateReceived), out creationDate))
            {
                routingRequestModel.CreationDate = creationDate;
            }

            // A dictionary is used so each key appears once in the request.
            var variableData = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> keyValuePairVariable in searchResultItem.Variables)
            {
                // A repeated key keeps the last value, and a null variable value becomes empty.
                variableData[keyValuePairVariable.Key] = Convert.ToString(keyValuePairVariable.Value);
            }
            // Set after the copy, so it replaces a variable already named
            // OpenMediaDestinationQueue. An empty GUID is sent when no queue was found.
            variableData["OpenMediaDestinationQueue"] = routingRequestModel.QueueId.ToString();

            // The list follows the dictionary's enumeration order.
            routingRequestModel.VariableData = new List<KeyValuePair<string, string>>(variableData);

            // Json.NET serializes the whole model, which is sent as a UTF-8 application/json body.
            var httpContent = new StringContent(JsonConvert.SerializeObject(routingRequestModel), Encoding.UTF8, "application/json");
            // Not awaited, so the method returns at once and the continuation only logs. An HTTP
            // failure changes neither the ring count nor the folder, and the item is searched
            // again on the next audit while it stays in process.
            mHttpClient.PostAsync("api/v1/routing", httpContent).ContinueWith(
                responseTask =>
                {
                    if (!responseTask.IsCanceled && !responseTask.IsFaulted)
                    {
                        if (!responseTask.Result.IsSuccessStatusCode)
                        {
                            Logger.Log(this, Level.Error, "PostRingingRequest with requestUri {0} and content {1} failed with status code {2}", "api/v1/routing", responseTask.Result.Content, responseTask.Result.StatusCode);
                        }
                    }
                    else
                    {
                        // A faulted task carries its exception. A cancelled task has none, so it
                        // gets the unknown-reason message.
                        if (responseTask.Exception != null)
                        {
                            Logger.Log(this, Level.Error, "PutRingingRequest task is cancelled or faulted: exception {0}", responseTask.Exception);
                        }
                        else
                        {
                            Logger.Log(this, Level.Error, "PutRingingRequest PostAsync failed for unknown reason");
                        }
                    }
                });


        }

        /// <summary>
        /// Returns the first configured open media server whose ID matches. It returns null when
        /// none matches, or when the query throws, in which case the exception is logged.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.MCCMediaServer GetOpenMediaServer(Guid mediaServerId)
        {
            try
            {
                jaltaRen.Configuration.BusinessObjects.MCCMediaServer mediaServer =
                    mConfigProvider.OpenMediaMediaServers.Query(
                        mediaServers =>
                        mediaServers.Cast<jaltaRen.Configuration.BusinessObjects.MCCMediaServer>().FirstOrDefault(
                            e => e.ID == mediaServerId));

                return mediaServer;
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }

            return null;
        }

        /// <summary>
        /// Key name for the temporary field that holds an outbound email's destination queue, read
        /// in PostRingingRequest.
        /// </summary>
        private const string mQueueId = "<queueId>";
    }
}

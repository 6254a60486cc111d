/*
 * Runs searches for media items through a search proxy and reports the results as events. Connect
 * must succeed before any search, because it stores the proxy that every search method calls.
 * IssueSearch builds one query string from the user's phrase, the culture and time zone, the
 * folder restrictions and the employee or queue restrictions. It runs the query on a background
 * task and hands each hit to MediaAdded observers before raising a summary event. Each search
 * registers a CancellationTokenSource in mTokenList under a fresh Guid, and a new search cancels
 * every earlier one so that stale results stop being delivered.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Subjects;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;

/// <summary>
///     Provides access to search operations and has the ability to encapsulate results as searchRecords as opposed to the
///     use of SearchResultsItems
/// </summary>
namespace jalreVia
{
    internal class pFSearchServer : IMediaSearchProvider
    {
        /// <summary>
        /// Default paging window: skip none and take 50. IssueSearch also replaces a totalCount of
        /// 0 with 50.
        /// </summary>
        private const int DEFAULT_TOTAL_SKIP = 0;
        private const int DEFAULT_TOTAL_COUNT = 50;
        /// <summary>
        /// Holds one token source per search that is still in flight, keyed by that search's Guid.
        /// Each search removes its own entry on every exit path, or when its delivery task ends.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, CancellationTokenSource> mTokenList = new ConcurrentDictionary<Guid, CancellationTokenSource>();
        /// <summary>
        /// Cache from a localized operator word to its English word, where an empty value records a
        /// word that could not be translated. It is only read or written under a lock in
        /// GetEnglishOperator.
        /// </summary>
        private readonly Dictionary<string, string> mOperatorConverter = new Dictionary<string, string>();

        /// <summary>
        /// A provider built this way has no folders, so its searches add no folder restriction and
        /// must supply a phrase.
        /// </summary>
        public pFSearchServer()
        {
            IsConnected = false;
            IsConnecting = false;
            IsDisconnecting = false;
            IsFaulted = false;
            IsStaticSearchProvider = false;
            SearchFolders = new List<string>();
        }

        /// <summary>
        /// Builds a static provider limited to one folder. Spaces are stripped from the name, so
        /// "My Folder" is matched as "MyFolder".
        /// </summary>
        public pFSearchServer(string searchFolder)
            : this()
        {
            SearchFolders = new List<string> {searchFolder.Replace(" ", "")};
            IsStaticSearchProvider = true;
        }

        /// <summary>
        /// Same as the single-folder constructor for a sequence of folders. It replaces the empty
        /// list created by this().
        /// </summary>
        public pFSearchServer(IEnumerable<string> searchFolder)
            : this()
        {
            SearchFolders = new List<string>();
            foreach (var folder in searchFolder)
                SearchFolders.Add(folder.Replace(" ", ""));

            IsStaticSearchProvider = true;
        }

        public ISearchProxy SearchProxy { get; private set; }

        public List<string> SearchFolders { get; private set; }

        /// <summary>
        /// True only when folders were given at construction, and this is what permits the
        /// phrase-less StartSearch(int, int).
        /// </summary>
        public bool IsStaticSearchProvider { get; private set; }

        #region IMediaSearchProvider Members

        public event Action SearchNoResultsFound;
        public event Action<int, bool> SearchResultsFound;

        public event Action<IMediaMetadata> MediaAdded;

        /// <summary>
        /// The add and remove accessors are empty, so subscribing is accepted but no handler is
        /// stored and the event is never raised. Connecting, ConnectionFaulted and Disconnecting
        /// below behave the same way.
        /// </summary>
        public event Action<IMediaMetadata> MediaRemoved
        {
            add { }
            remove { }
        }

        public event Action MediaCleared;

        public event Action<IServerConnection> Connected;
        public event Action<IServerConnection> Disconnected;

        public event Action<IServerConnection> Connecting
        {
            add { }
            remove { }
        }

        public event Action<IServerConnection, string> ConnectionFailed;

        public event Action<IServerConnection, string> ConnectionFaulted
        {
            add { }
            remove { }
        }

        public event Action<IServerConnection> Disconnecting
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Always null here, since results are delivered one by one through MediaAdded.
        /// </summary>
        public CompositeCollection Media => null;

        #endregion

        #region IServerConnection Members

        public bool IsConnected { get; private set; }
        public bool IsConnecting { get; private set; }
        public bool IsDisconnecting { get; private set; }
        public bool IsFaulted { get; private set; }
        public string ServerName => "StorageServer";
        /// <summary>
        /// When set and no queue ids are passed to a search, results are limited to items whose
        /// owner is the current employee's ID.
        /// </summary>
        public bool EmployeeScopeOnly { set; get; }

        /// <summary>
        /// The interface entry point creates a SearchProxyProvider from the same authentication
        /// details and delegates to the public overload.
        /// </summary>
        void IServerConnection.Connect(IAuthenticationDetails authentication)
        {
            Connect(authentication, new SearchProxyProvider(authentication));
        }

        #endregion

        /// <summary>
        /// The server address is checked before the proxy. On either failure ConnectionFailed is
        /// raised and IsConnected is left as it was. A null proxy also clears any earlier proxy.
        /// </summary>
        public void Connect(IAuthenticationDetails authentication, ISearchProxy searchProxy)
        {
            if (authentication.ServerAddress == null)
            {
                RaiseConnectionFailed("No valid server to connect to.");
                return;
            }

            if (searchProxy == null)
            {
                SearchProxy = null;
                RaiseConnectionFailed("Valid search proxy not provided.");
                return;
            }

            SearchProxy = searchProxy;
            IsConnected = true;
            RaiseConnected();
        }

        /// <summary>
        /// After this, SearchProxy is null. A later IssueSearch then fails inside its try block,
        /// logs the error, raises no-results and completes with false.
        /// </summary>
        public void Disconnect()
        {
            SearchProxy = null;
            IsConnected = false;
            RaiseDisconnected();
        }

        /// <summary>
        /// Because Connecting, Disconnecting and ConnectionFaulted discard handlers, only
        /// Connected, Disconnected and ConnectionFailed actually reach this observer.
        /// </summary>
        public void AddObserver(IServerConnectionObserver observer)
        {
            if (observer == null) return;
            Connecting += observer.OnConnecting;
            Connected += observer.OnConnected;
            Disconnecting += observer.OnDisconnecting;
            Disconnected += observer.OnDisconnected;
            Disconnecting += observer.OnDisconnecting;
            ConnectionFailed += observer.OnConnectionFailed;
            ConnectionFaulted += observer.OnConnectionFaulted;
        }

        /// <summary>
        /// Mirrors the AddObserver overload for connection observers, detaching the same handlers.
        /// </summary>
        public void RemoveObserver(IServerConnectionObserver observer)
        {
            if (observer == null) return;
            Connecting -= observer.OnConnecting;
            Connected -= observer.OnConnected;
            Disconnecting -= observer.OnDisconnecting;
            Disconnected -= observer.OnDisconnected;
            Disconnecting -= observer.OnDisconnecting;
            ConnectionFailed -= observer.OnConnectionFailed;
            ConnectionFaulted -= observer.OnConnectionFaulted;
        }

        /// <summary>
        /// Subscribes the media events through the IMediaObserver overload, then adds the two
        /// search-summary events. Connection-failure handlers are not attached by this path.
        /// </summary>
        public void AddObserver(IMediaSearchObserver observer)
        {
            if (observer != null)
            {
                AddObserver((IMediaObserver) observer);
                SearchNoResultsFound += observer.OnSearchNoResultsFound;
                SearchResultsFound += observer.OnSearchResultsFound;
            }
        }

        public void RemoveObserver(IMediaSearchObserver observer)
        {
            if (observer != null)
            {
                RemoveObserver((IMediaObserver) observer);
                SearchNoResultsFound -= observer.OnSearchNoResultsFound;
                SearchResultsFound -= observer.OnSearchResultsFound;
            }
        }

        /// <summary>
        /// Attaches MediaAdded, MediaCleared, Connected and Disconnected.
        /// </summary>
        public void AddObserver(IMediaObserver observer)
        {
            if (observer != null)
            {
                MediaAdded += observer.OnMediaAdded;
                MediaCleared += observer.OnMediaCleared;
                Connected += observer.OnConnected;
                Disconnected += observer.OnDisconnected;
            }
        }

        public void RemoveObserver(IMediaObserver observer)
        {
            if (observer != null)
            {
                MediaAdded -= observer.OnMediaAdded;
                MediaCleared -= observer.OnMediaCleared;
                Connected -= observer.OnConnected;
                Disconnected -= observer.OnDisconnected;
            }
        }

        /// <summary>
        /// The returned task completes with false only when the proxy call throws. No results, a
        /// missing employee and normal delivery all complete with true.
        /// </summary>
        public Task<bool> StartSearch(string searchPhrase, bool useSiteBasedSecurity = true, int totalSkip = DEFAULT_TOTAL_SKIP, int totalCount = DEFAULT_TOTAL_COUNT, IEnumerable<Guid> queueIds = null)
        {
            return IssueSearch(searchPhrase, useSiteBasedSecurity, totalSkip, totalCount, queueIds);
        }

        /// <summary>
        /// Searches with only the folder restrictions and no phrase. The ArgumentException is
        /// thrown synchronously, before any task starts.
        /// </summary>
        public Task<bool> StartSearch(int totalSkip, int totalCount)
        {
            if (!IsStaticSearchProvider)
            {
                throw new ArgumentException("Must call version of StartSearch which requires a search phrase to be provided");
            }

            return IssueSearch(null, true, totalSkip, totalCount, null);
        }

        /// <summary>
        /// Disposal does nothing, so token sources still in mTokenList are neither cancelled nor
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The Raise helpers invoke handlers only when some are attached. For the search events
        /// they run on the background search task, not on the thread that started the search.
        /// </summary>
        private void RaiseMediaCleared()
        {
            if (MediaCleared != null) MediaCleared();
        }

        private void RaiseConnected()
        {
            if (Connected != null) Connected(this);
        }

        private void RaiseConnectionFailed(string message)
        {
            if (ConnectionFailed != null) ConnectionFailed(this, message);
        }

        private void RaiseDisconnected()
        {
            if (Disconnected != null) Disconnected(this);
        }

        private void RaiseMediaAdded(IMediaMetadata mediaItem)
        {
            if (MediaAdded != null) MediaAdded(mediaItem);
        }

        private void RaiseSearchNoResultsFound()
        {
            if (SearchNoResultsFound != null) SearchNoResultsFound();
        }
        private void RaiseSearchResultsFound(int total, bool hasMore)
        {
            if (SearchResultsFound != null) SearchResultsFound(total, hasMore);
        }

        /// <summary>
        /// Pairs the item with the IRealtimeServer returned by
        /// pFServerGenerator.Instance.Encapsulate. GetDraftSearchRecordFromOriginal uses this to
        /// build its result.
        /// </summary>
        public IMediaMetadata CreateSearchRecord(SearchResultsItem item)
        {
            var server = pFServerGenerator.Instance.Encapsulate<IRealtimeServer>();
            return new pFSearchRecord(item, server);
        }

        /// <summary>
        /// A missing key is ignored, and the removed source is not disposed here.
        /// </summary>
        private void RemoveCancellationToken(Guid key)
        {
            CancellationTokenSource token;
            mTokenList.TryRemove(key, out token);
        }

        /// <summary>
        /// Cancels and disposes every source that has not already been cancelled, but leaves it in
        /// the dictionary so its own search can still find the entry and see the cancellation. Then
        /// it registers a new source for this search.
        /// </summary>
        private void CancelOldSearch(Guid key)
        {
            foreach (var tokenPair in mTokenList)
            {
                if (tokenPair.Value != null && !tokenPair.Value.IsCancellationRequested)
                {
                    tokenPair.Value.Cancel();
                    tokenPair.Value.Dispose();
                }
            }

            mTokenList.TryAdd(key, new CancellationTokenSource());
        }

        /// <summary>
        /// The whole search runs inside Task.Factory.StartNew. Because the proxy call blocks on
        /// .Result, the returned task finishes only after the proxy answers, though the MediaAdded
        /// delivery may still be running.
        /// </summary>
        private Task<bool> IssueSearch(string searchPhrase, bool useSiteBasedSecurity = true, int totalSkip = DEFAULT_TOTAL_SKIP, int totalCount = DEFAULT_TOTAL_COUNT, IEnumerable<Guid> queueIds = null)
        {
            return Task.Factory.StartNew(() =>
            {
                // Older searches are cancelled before anything else, so one still raising
                // MediaAdded stops at its next item.
                var taskId = Guid.NewGuid();
                CancelOldSearch(taskId);

                // first convert the operator from what the user is using to English if we are not using the English culture
                // the engine uses English operators exclusively
                searchPhrase = ConvertOperatorsToEnglishCulture(searchPhrase);

                // now escape characters that can conflict with engine specific operators
                searchPhrase = EncodeSpecialCharacters(searchPhrase);

                // For the phrase-less static search this starts as null, and only restrictions are
                // appended to it.
                var finalSearchPhrase = searchPhrase;

                var folderRestrictions = string.Empty;
                if (!string.IsNullOrEmpty(searchPhrase))
                {
                    // Clearing the cached time-zone data makes TimeZoneInfo.Local reflect the
                    // current system zone. For example, culture "de-DE" with zone id "W. Europe
                    // Standard Time" and phrase "invoice" gives "DateDetails:de-DE|W. Europe
                    // Standard Time;invoice".
                    TimeZoneInfo.ClearCachedData();
                    var dateDetails = $"DateDetails:{Thread.CurrentThread.CurrentCulture.Name}|{TimeZoneInfo.Local.Id}";

                    finalSearchPhrase = $"{dateDetails}{";"}{searchPhrase}";
                }

                // Folder restrictions are skipped when the phrase carries the
                // ***INACTIVE_DRAFTS*** marker, as draft lookups do.
                if (SearchFolders.Count > 0)
                {
                    if (string.IsNullOrEmpty(searchPhrase) || !searchPhrase.Contains("***INACTIVE_DRAFTS***"))
                    {
                        if (!string.IsNullOrEmpty(searchPhrase)) finalSearchPhrase += ";";

                        // Folders ["Inbox", "Sent"] aggregate to "Inbox OR Sent OR ", and empty
                        // names are filtered out first.
                        folderRestrictions = SearchFolders
                            .Where(searchFolder => !string.IsNullOrEmpty(searchFolder))
                            .Aggregate(folderRestrictions,
                                (current, searchFolder) => current + string.Format("{0} OR ", searchFolder));

                        if (!string.IsNullOrEmpty(folderRestrictions))
                        {
                            // Cutting at the last " OR " drops the trailing separator. The example
                            // then becomes "folder:Inbox OR Sent".
                            folderRestrictions = folderRestrictions.Remove(folderRestrictions.LastIndexOf(" OR ", StringComparison.Ordinal));
                            folderRestrictions = "folder:" + folderRestrictions;
                        }

                        // After this, if any configured folder is Answering, Accepted, Completed,
                        // Queued, Worktable or Unassigned, "***INCLUDE_DRAFTS*** " is prefixed to
                        // the whole phrase, ahead of DateDetails.
                        finalSearchPhrase += folderRestrictions;

                        // include drafts in the search
                        if (SearchFolders.Contains(FolderNames.Answering.ToString()) ||
                            SearchFolders.Contains(FolderNames.Accepted.ToString()) ||
                            SearchFolders.Contains(FolderNames.Completed.ToString()) ||
                            SearchFolders.Contains(FolderNames.Queued.ToString()) ||
                            SearchFolders.Contains(FolderNames.Worktable.ToString()) ||
                            SearchFolders.Contains(FolderNames.Unassigned.ToString()))
                            finalSearchPhrase = "***INCLUDE_DRAFTS*** " + finalSearchPhrase;
                    }
                }

                // When no assistant or employee is available, the search ends with no results but
                // still completes with true.
                var employeeAssistant = GetValidEmployeeAssistant();
                if (employeeAssistant == null)
                {
                    RemoveCancellationToken(taskId);
                    RaiseSearchNoResultsFound();
                    return true;
                }

                // A null result means a non-supervisor with no permitted queues, which is treated
                // as no results. An empty string means no restriction.
                var employeeRestrictions = GetSearchRestrictions(queueIds, employeeAssistant);

                if (employeeRestrictions == null)
                {
                    RemoveCancellationToken(taskId);
                    RaiseSearchNoResultsFound();
                    return true;
                }

                // The ";" separator is added only when something precedes it, giving for example
                // "DateDetails:…;invoice;folder:Inbox;LastQueueId:g1 OR g2".
                finalSearchPhrase += (!string.IsNullOrEmpty(finalSearchPhrase) ? ";" : string.Empty) + employeeRestrictions;

                // This is only empty when there is no phrase, no folder restriction and no
                // employee restriction, such as a supervisor's static search with no folders.
                if (string.IsNullOrEmpty(finalSearchPhrase))
                {
                    RemoveCancellationToken(taskId);
                    RaiseSearchNoResultsFound();
                    return true;
                }

                IEnumerable<SearchResultsItem> searchResults;
                try
                {
                    // A negative skip is clamped to 0 and a count of 0 becomes 50. A negative
                    // count is passed on unchanged.
                    if (totalSkip < 0) totalSkip = 0;
                    if (totalCount == 0) totalCount = DEFAULT_TOTAL_COUNT;

                    // With site-based security the assistant's SiteKey scopes the search;
                    // otherwise Guid.Empty is sent. Exceptions from .Result arrive as
                    // AggregateException and are handled by the catch below.
                    if (useSiteBasedSecurity)
                    {
                        this.LogInfo("Requesting search for siteKey {0}: skipping {1} items and taking {2} with the following query: '{3}'", employeeAssistant.SiteKey, totalSkip, totalCount, finalSearchPhrase);
                        searchResults = SearchProxy.Search(finalSearchPhrase, employeeAssistant.SiteKey, totalSkip, totalCount, false).Result;
                    }
                    else
                    {
                        this.LogInfo("Requesting search: skipping {0} items and taking {1} with the following query: '{2}'", totalSkip, totalCount, finalSearchPhrase);
                        searchResults = SearchProxy.Search(finalSearchPhrase, Guid.Empty, totalSkip, totalCount, false).Result;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                    RemoveCancellationToken(taskId);
                    RaiseSearchNoResultsFound();
                    return false;
                }

                // The results are materialized once, so the repeated Count and Any calls below do
                // not re-run the proxy's enumeration.
                var searchResultItems = (searchResults as IList<SearchResultsItem>) ?? searchResults.ToList();
                if (searchResultItems.Any())
                {
                    // One realtime server is fetched and shared by every record created for this
                    // search.
                    var realtimeServer = pFServerGenerator.Instance.Encapsulate<IRealtimeServer>();
                    try
                    {
                        // Delivery runs on a separate task that is not awaited, so
                        // SearchResultsFound below can fire before all MediaAdded events. Passing
                        // this search's token stops the task from starting at all if a newer
                        // search has already cancelled it.
                        Task.Factory.StartNew(() =>
                        {
                            // The row whose Subject equals SearchResultsItem.MoreItemsString is
                            // not delivered as media.
                            searchResultItems.Where(r => r.Subject != SearchResultsItem.MoreItemsString).ForEach(result =>
                            {
                                CancellationTokenSource source;
                                // Checked per item, so a newer search, which cancels this source,
                                // stops delivery part-way through the list.
                                if (mTokenList.TryGetValue(taskId, out source) && !source.IsCancellationRequested)
                                    RaiseMediaAdded(new pFSearchRecord(result, realtimeServer));
                            });

                        }, mTokenList[taskId].Token)
                            .ContinueWith(T =>
                            {
                                // The continuation runs whether delivery completed, faulted or was
                                // cancelled, so the entry is always removed.
                                RemoveCancellationToken(taskId);
                            });
                    }
                    catch (Exception ex)
                    {
                        // Only exceptions from starting the delivery task land here. For instance,
                        // reading Token from a source that a newer search already disposed throws
                        // ObjectDisposedException. Cancellation and disposal are expected races
                        // and are not logged.
                        RemoveCancellationToken(taskId);
                        var inner = ex as TaskCanceledException;
                        var inner2 = ex as ObjectDisposedException;
                        if (inner == null && inner2 == null)
                        {
                            Logger.Log(this, Level.Error, "Error adding media after search: {0}", ex);
                        }
                    }

                    // One item beyond totalCount signals that more pages exist. With totalCount
                    // 50, 51 items report (50, true) and 30 items report (30, false).
                    RaiseSearchResultsFound(searchResultItems.Count() == totalCount + 1 ? totalCount : searchResultItems.Count(), searchResultItems.Count() == totalCount + 1);
                }
                else
                {
                    RemoveCancellationToken(taskId);
                    RaiseSearchNoResultsFound();
                }

                // Completing with true does not mean every MediaAdded event has been raised yet.
                return true;
            });
        }

        /// <summary>
        /// Looks up the draft replying to a given conversation with a synchronous proxy call scoped
        /// to the employee's site and the default window. If several drafts match, it logs an error
        /// and uses the first. Any failure, or no match, returns null.
        /// </summary>
        public IMediaMetadata GetDraftSearchRecordFromOriginal(string originalConversation)
        {
            try
            {
                var searchPhrase = "***INACTIVE_DRAFTS***OriginalMessageIdReplyingTo:" + originalConversation;
                var assistant = GetValidEmployeeAssistant();
                if (assistant == null)
                {
                    this.LogError("Could not find valid employeee...");
                    return null;
                }

                this.LogInfo("Searching draft using the following query: '{0}' (SiteKey: {1})", searchPhrase, assistant.SiteKey);
                var searchResults = SearchProxy.Search(searchPhrase, assistant.SiteKey, DEFAULT_TOTAL_SKIP, DEFAULT_TOTAL_COUNT, false).Result;

                var searchResultItems = (searchResults as IList<SearchResultsItem>) ?? searchResults.ToList();
                if (searchResultItems.Any())
                {
                    if (searchResultItems.ToList().Count > 1)
                        this.LogError("Found more than 1 draft!");

                    this.LogVerbose("Found 1 search result: TicketID '{0}'", searchResultItems.ToList()[0].Ticket);
                    return CreateSearchRecord(searchResultItems.ToList()[0]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Translation runs only when the current culture is not en-US. The localized Or, And and
        /// Not resource strings are each replaced by their English form. An error is logged and the
        /// phrase is returned as it stood at that point.
        /// </summary>
        private string ConvertOperatorsToEnglishCulture(string searchPhrase)
        {
            try
            {
                if (!string.IsNullOrEmpty(searchPhrase) &&
                    !CultureInfo.CurrentCulture.Equals(CultureInfo.CreateSpecificCulture("en-US")))
                {
                    searchPhrase = ConvertOperatorToEnglishCulture(searchPhrase, Properties.Resources.Or);
                    searchPhrase = ConvertOperatorToEnglishCulture(searchPhrase, Properties.Resources.And);
                    searchPhrase = ConvertOperatorToEnglishCulture(searchPhrase, Properties.Resources.Not);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            return searchPhrase;
        }

        /// <summary>
        /// The operator matches only when a single space sits on each side, case-insensitively
        /// because of (?i). If the localized word were "ou" with English "or", then "a ou b" would
        /// become "a OR b", but an operator at the very start or end would not change.
        /// </summary>
        private string ConvertOperatorToEnglishCulture(string searchPhrase, string searchOperator)
        {
            try
            {
                if (!string.IsNullOrEmpty(searchPhrase) && !string.IsNullOrEmpty(searchOperator))
                {
                    var translatedOperator = GetEnglishOperator(searchOperator);
                    if (!string.IsNullOrEmpty(translatedOperator))
                    {
                        searchPhrase =
                            Regex.Replace(
                                searchPhrase,
                                $"(?i) {searchOperator.ToUpper()} (?i)",
                                $" {translatedOperator.ToUpper()} ");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            return searchPhrase;
        }

        private string GetEnglishOperator(string searchOperator)
        {
            try
            {
                // Results are cached per localized word, including misses (empty string), so the
                // resource lookup and the warning occur once per word. The dictionary is locked.
                lock (mOperatorConverter)
                {
                    if (mOperatorConverter.ContainsKey(searchOperator))
                        return mOperatorConverter[searchOperator];

                    // The resource name is found by value in the current culture. That same name
                    // is then read in en-US, and a missing English string is cached as empty.
                    var resourceName = GetResourceNameByValue(searchOperator);
                    if (resourceName != string.Empty)
                    {
                        var cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
                        var translatedValue = Properties.Resources.ResourceManager.GetString(resourceName, cultureInfo) ?? string.Empty;
                        mOperatorConverter.Add(searchOperator, translatedValue);
                        return translatedValue;
                    }

                    mOperatorConverter.Add(searchOperator, string.Empty);
                    Logger.Log(this, Level.Warning, "the {0} operator was not translated...", searchOperator.ToUpper());
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            return string.Empty;
        }

        private string GetResourceNameByValue(string value)
        {
            try
            {
                // Only a resource set already loaded for exactly the current culture is searched,
                // with no creation and no parent fallback. The first entry whose value equals the
                // word exactly, case-sensitive, supplies the key, and any failure yields an empty
                // string.
                var entry = Properties.Resources.ResourceManager.GetResourceSet(Thread.CurrentThread.CurrentCulture, false, false).OfType<System.Collections.DictionaryEntry>().FirstOrDefault(e => e.Value.ToString() == value);

                return entry.Key == null ? string.Empty : entry.Key.ToString();
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                return string.Empty;
            }
        }

        /// <summary>
        /// None of the replacement texts contains a later target, so the order of replacements does
        /// not change the output. For example, "a/b?" becomes "a!fwdslash!b!qmark!".
        /// </summary>
        public string EncodeSpecialCharacters(string searchPhrase)
        {
            try
            {
                if (!string.IsNullOrEmpty(searchPhrase))
                {
                    searchPhrase = searchPhrase.Replace("/", "!fwdslash!")
                        .Replace("<", "&lt;")
                        .Replace("+", "&#43;")
                        .Replace("?", "!qmark!");
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            return searchPhrase;
        }

        /// <summary>
        /// Returns null, after logging an error, when either the assistant or its Employee is
        /// missing.
        /// </summary>
        private IEmployeeAssistant GetValidEmployeeAssistant()
        {
            var assistant = alroLix.Instance.Encapsulate<IEmployeeAssistant>();

            if (assistant == null)
            {
                Logger.Log(this, Level.Error, "EmployeeAssistant object was null: cannot perform search...");
            }
            else if (assistant.Employee == null)
            {
                Logger.Log(this, Level.Error, "Cannot perform search without a valid loaded Employee.");
                return null;
            }
            return assistant;
        }

        /// <summary>
        /// Explicit queue ids take precedence and give "LastQueueId:g1 OR g2". Next comes
        /// EmployeeScopeOnly with an owner filter, then non-supervisors limited to their fax,
        /// response, telephony and distributed-email queues. Supervisors get an empty string,
        /// meaning no restriction.
        /// </summary>
        private string GetSearchRestrictions(IEnumerable<Guid> queueIds, IEmployeeAssistant employeeAssistant)
        {
            if (queueIds != null && queueIds.Any())
            {
                return "LastQueueId:" + string.Join(" OR ", queueIds);
            }
            if (EmployeeScopeOnly)
            {
                return string.Format("owner:{0}", employeeAssistant.Employee.ID);
            }
            if (!employeeAssistant.IsSupervisor)
            {
                // let's restrict the search by assigned Queue(s) as well... contactCenterEmployee -> Queues
                var allowedQueueIds = employeeAssistant.Queues.Query(queues => queues.Where(q => q.MediaServerType == NodeTypes.Fax ||
                                                                                                 q.MediaServerType == NodeTypes.Response ||
                                                                                                 q.MediaServerType == NodeTypes.Telephony ||
                                                                                                 q.MediaServerType == NodeTypes.DistributedEmail).Select(queue => queue.ID).ToList());

                if (allowedQueueIds != null && allowedQueueIds.Any())
                {
                    // queue/owner restriction
                    return "LastQueueId:" + string.Join(" OR ", allowedQueueIds);
                }
                return null; //no search restrictions available - will return no records
            }
            return string.Empty;
        }

        /// <summary>
        /// A synchronous pass-through to the proxy. It does not rethrow: a cancelled search is
        /// logged at Debug and other failures at Error, and either case returns an empty list.
        /// </summary>
        public IEnumerable<SearchResultsItem> GetSearchResults(string searchPhrase, Guid siteKey,
            int numberOfItemsToSkip = DEFAULT_TOTAL_SKIP, int numberOfItemsToTake = DEFAULT_TOTAL_COUNT, bool disableExtendedSearch = false)
        {
            try
            {
                return SearchProxy.Search(searchPhrase, siteKey, numberOfItemsToSkip, numberOfItemsToTake, disableExtendedSearch).Result;
            }
            catch (AggregateException exc)
            {
                if (exc.InnerExceptions.OfType<TaskCanceledException>().Count() > 0)
                {
                    Logger.Log(this, Level.Debug, "Searching operation for [{0}] was cancelled", searchPhrase);
                }
                else
                {
                    Logger.Log(this, Level.Error, "Error in searching [{0}] -- {1} ", searchPhrase, exc.ToString());
                }
                return new List<SearchResultsItem>();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "{0}", ex);
                return new List<SearchResultsItem>();
            }
        }

        /// <summary>
        /// The logging helpers pass this instance as the log source together with a fixed level.
        /// </summary>
        private void LogInfo(string message, params object[] messageInfo)
        {
            Logger.Log(this, Level.Info, message, messageInfo);
        }

        private void LogError(string message, params object[] messageInfo)
        {
            Logger.Log(this, Level.Error, message, messageInfo);
        }

        private void LogVerbose(string message, params object[] messageInfo)
        {
            Logger.Log(this, Level.Verbose, message, messageInfo);
        }
    }
}

/*
 * Keeps an in-memory cache of reply template .txt files for the MCC media servers, keyed by node,
 * directory and search option, and keeps it in step with the disk. At startup each server's
 * template location gets a WatcherEx and one lazily loaded entry per folder that holds templates.
 * A background task, woken through an auto-reset handle, forces any entry not yet loaded. Created
 * or changed files are queued by path and replayed by a 100 ms timer, while deletes and renames
 * edit the cache at once. A change of a server's template location or a restore-complete remote
 * event tears down the affected watchers and entries and builds them again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Ccmwa.Infrastructure;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.FileWatcher;
using System.Configuration;
using jaltaRen.Lookup;

namespace Ccmwa.Services
{
    /// <summary>
    /// Dispose stops the watchers, the timer and the background loader; a disposed instance ignores
    /// later restore events.
    /// </summary>
    public class TemplateCacheProvider : ITemplateCacheProvider, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Enumeration filter that matches every name; the .txt filtering is done in code with a
        /// case-insensitive suffix test.
        /// </summary>
        private static readonly string cAllFilesFilter = "*.*";
        private static readonly string cTxtFilePostfix = ".txt";
        /// <summary>
        /// Used to split a file path into its folder, so paths are handled as backslash-separated
        /// paths.
        /// </summary>
        private static readonly char cFileSeparator = '\\';
        /// <summary>
        /// Separator between the node ID, the directory and the search option in cache keys.
        /// </summary>
        private static readonly char cKeySeparator = ';';
        /// <summary>
        /// Only PropertyChanged notifications with this name rebuild a server's watcher and
        /// entries.
        /// </summary>
        private static readonly string cMediaServer_ReplyTemplateLocation_PropertyName = "ReplyTemplateLocation";

        private readonly IDeviceConfiguration mConfigProvider;
        private readonly ITextTransform mTextTransform;

        private readonly ConcurrentDictionary<string, Lazy<ConcurrentDictionary<string, string>>> mTemplateCache;    // Key will have delimeter separeated MediaServersNodeID, DirectoryPath being watch, SearchOption and FilePath being watched. Example: 501;C:\Repos\CCMWA_dev\conf-repo-cache;TopDirectoryOnly;C:\Repos\CCMWA_dev\conf-repo-cache. 
        private readonly ConcurrentDictionary<int, WatcherEx> mTemplateFilesWatchers;   // Key will be MediaServer.NodeID

        /// <summary>
        /// Upper bound, in characters, on a template file; files at or above it are logged and
        /// skipped.
        /// </summary>
        private int mMaxReplyTemplateLength;

        /// <summary>
        /// Guards TemplateCacheInitialiser() so it runs once per build;
        /// DisposeTemplateFilesWatchers clears it.
        /// </summary>
        private bool mIsInitialised;
        /// <summary>
        /// Volatile because OnRestoreComplete reads it on the remote-event thread after Dispose
        /// sets it on another thread.
        /// </summary>
        private volatile bool mIsDisposed;

        /// <summary>
        /// Pending add-or-update actions keyed by full file path, so repeated events for one file
        /// within the timer window collapse into one action.
        /// </summary>
        private readonly ConcurrentDictionary<string, Action> ListToAddOrUpdate;
        /// <summary>
        /// Debounce timer: each queued event stops and restarts it, so the queue is drained only
        /// after 100 ms pass without a new event.
        /// </summary>
        private readonly System.Timers.Timer mFileWatcherTimer;
        /// <summary>
        /// Background loader; it is replaced on restore and must have finished before it is
        /// disposed.
        /// </summary>
        private Task mBackgroundWorkToLoadTemplates;
        /// <summary>
        /// Auto-reset signal that wakes the loader; several Set calls before it waits collapse into
        /// one pass, which is enough because one pass loads every pending entry.
        /// </summary>
        private readonly EventWaitHandle mHandle;
        /// <summary>
        /// Replaced on restore; the loader lambda reads this field, not a captured copy.
        /// </summary>
        private CancellationTokenSource mTaskToken;
        /// <summary>
        /// Servers whose PropertyChanged handler is attached, kept so the handlers can be detached
        /// on teardown.
        /// </summary>
        private readonly List<MediaServerBase> mSubscribedMediaServers = new List<MediaServerBase>();

        #endregion

        #region Constructor/Destructor

        public TemplateCacheProvider(IDeviceConfiguration configuration, ITextTransform textTransform)
        {
            mConfigProvider = configuration;
            mTextTransform = textTransform;

            mIsInitialised = false; 

            mTemplateCache = new ConcurrentDictionary<string, Lazy<ConcurrentDictionary<string, string>>>();
            mTemplateFilesWatchers = new ConcurrentDictionary<int, WatcherEx>();


            try
            {
                // int.Parse throws for a missing or non-numeric setting, so both fall back to the
                // default below.
                mMaxReplyTemplateLength = int.Parse(ConfigurationManager.AppSettings["MaxReplyTemplateLength"]);
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Invalid MaxReplyTemplateLength value: {0}", e);
                mMaxReplyTemplateLength = 100000; // 100000 number of characters of 2 bytes (200KB). 
            }

            // Start the Task
            // to track file modifications.
            ListToAddOrUpdate = new ConcurrentDictionary<string, Action>();
            // Created disabled; the event handlers start it and StartTemplateFilesWatchers
            // attaches its Elapsed handler. With AutoReset set it keeps ticking every 100 ms once
            // started, and each tick drains whatever is queued.
            mFileWatcherTimer = new System.Timers.Timer
            {
                AutoReset = true,
                Interval = TimeSpan.FromMilliseconds(100).TotalMilliseconds,
                Enabled = false
            };

            // Starts unsignalled, so the loader blocks until the first Set; a Set made before the
            // loader waits stays latched, so no signal is lost to start-up order.
            mHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            mTaskToken = new CancellationTokenSource();
            mBackgroundWorkToLoadTemplates = Task.Factory.StartNew(() =>
            {
                // Passing the same token to StartNew lets ThrowIfCancellationRequested end the
                // task in the Canceled state rather than Faulted.
                LoadTemplatesToCacheForMediaServersTask(mTaskToken.Token);
            }, mTaskToken.Token);

            // Start the Task to reload after restore from system image.
            RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorecomplete.evt", OnRestoreComplete);

            // Builds watchers and entries for every MCC server and signals the loader.
            TemplateCacheInitialiser();
        }

        /// <summary>
        /// The flag is set first so a restore event arriving meanwhile returns early; cancel and
        /// wait follow so the loader stops touching the cache before the task, watchers and cache
        /// are released. Task.Dispose throws on a task that has not completed, which is why the
        /// wait comes before it.
        /// </summary>
        public void Dispose()
        {
            mIsDisposed = true;
            mTaskToken.Cancel();
            WaitForBackgroundWork();
            mTaskToken.Dispose();
            mBackgroundWorkToLoadTemplates.Dispose();
            // Stops and disposes the watchers, drops queued actions and detaches the
            // PropertyChanged handlers.
            DisposeTemplateFilesWatchers();
            mTemplateCache.Clear();
            mFileWatcherTimer.Dispose();
            mHandle.Dispose();
        }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Tears down only the watching side; cache entries stay. Clearing mIsInitialised lets a
        /// later TemplateCacheInitialiser() build watchers and subscriptions afresh.
        /// </summary>
        public void DisposeTemplateFilesWatchers()
        {
            // Unsubscribes and stops each watcher, stops the timer, detaches its Elapsed handler
            // and drops queued actions before the watchers are disposed.
            StopTemplateFilesWatchers();
            foreach (WatcherEx mTemplateFilesWatch in mTemplateFilesWatchers.Values)
            {
                mTemplateFilesWatch.Dispose();
            }
            mTemplateFilesWatchers.Clear();
            foreach (var mediaServer in mSubscribedMediaServers)
            {
                mediaServer.PropertyChanged -= mediaServer_PropertyChangedEventHandler;
            }
            mSubscribedMediaServers.Clear();
            mIsInitialised = false;
        }

        /// <summary>
        /// Returns the folders to key in the cache: the given root, then every folder below it
        /// whose own subtree holds at least one .txt file. Example: root C:\T with a\x.txt, an
        /// empty a\c and b holding only y.doc gives C:\T and C:\T\a. A blank root gives an empty
        /// list; an enumeration error is logged and the root already added is still returned.
        /// </summary>
        public IEnumerable<string> GetAllDirectoriesUnderPath(string templateDir)
        {
            var dirs = new List<string>();
            try
            {
                if (string.IsNullOrWhiteSpace(templateDir))
                {
                    return dirs;
                }
                dirs.Add(templateDir);
                // Check for .txt files exist. If not found don't include directory in watch list.
                if (Directory.EnumerateDirectories(templateDir, cAllFilesFilter, SearchOption.AllDirectories).Any())
                {
                    dirs.AddRange(Directory.EnumerateDirectories(templateDir, cAllFilesFilter, SearchOption.AllDirectories)
                        .Where(dir => Directory.EnumerateFiles(dir, cAllFilesFilter, SearchOption.AllDirectories).Any(
                            fname => fname.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))));
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return dirs;
        }

        /// <summary>
        /// Builds the key for node, folder and option, adds a lazy entry if absent and returns a
        /// copy of its contents, so callers cannot alter the cache. An entry not yet loaded is read
        /// from disk on this call, and the Lazy makes concurrent callers share that one load.
        /// </summary>
        public Dictionary<string, string> GetTemplates(IMediaServer mediaServer, string directoryPath, SearchOption searchOption)
        {
            var cacheKey = MakeCacheKey(mediaServer, directoryPath, searchOption);

            return mTemplateCache
                .GetOrAdd(cacheKey, key => new Lazy<ConcurrentDictionary<string, string>>(() => GetTemplates(directoryPath, searchOption))).Value
                    .ToDictionary(k => k.Key, v => v.Value);
        }

        #endregion

        #region WatcherEx Event Handlers

        /// <summary>
        /// Queues a reload for a changed .txt file instead of reading it now, so a file still being
        /// written is read only after 100 ms without further events. Non-.txt paths are only
        /// logged.
        /// </summary>
        private void mTemplateFilesWatchers_OnTemplateFileChanged(object sender, WatcherExEventArgs e)
        {
            var args = e.Arguments as FileSystemEventArgs;
            var fileName = args.FullPath;
            Logger.Log(Level.INFO, "[{0}] file is changed.", fileName);
            if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
            {
                // Adding some delay to the event handler due to PRAIRIE-13678 to allow GPA new content file to be fully written.
                mFileWatcherTimer.Stop();
                // An action already queued for the path is kept, so a pending create is not
                // replaced by a change; both end by re-reading the file.
                if (!ListToAddOrUpdate.ContainsKey(fileName))
                {
                    ListToAddOrUpdate[fileName] = () => OnTemplateFileChanged(sender, e);
                }
                mFileWatcherTimer.Start();
            }
        }

        /// <summary>
        /// Same debounce as the change handler, but a create replaces any pending action for the
        /// path, so the creation steps, including keying a new folder, are the ones that run.
        /// </summary>
        private void mTemplateFilesWatchers_OnTemplateFileCreated(object sender, WatcherExEventArgs e)
        {
            var args = e.Arguments as FileSystemEventArgs;
            var fileName = args.FullPath;
            Logger.Log(Level.INFO, "[{0}] file is created.", fileName);
            if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
            {
                // Adding some delay to the event handler due to PRAIRIE-13678 to allow GPA new content file to be fully written.
                mFileWatcherTimer.Stop();
                ListToAddOrUpdate[fileName] = () => OnTemplateFileCreated(sender, e);
                mFileWatcherTimer.Start();
            }
        }

        private void mTemplateFilesWatchers_OnTemplateFileDeleted(object sender, WatcherExEventArgs e)
        {
            var args = e.Arguments as FileSystemEventArgs;
            var fileName = args.FullPath;
            Logger.Log(Level.INFO, "[{0}] file is deleted.", fileName);
            if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
            {
                var watcher = sender as WatcherEx;
                // Folder of the file: C:\T\a\x.txt gives C:\T\a.
                var filePath = fileName.Substring(0, fileName.LastIndexOf(cFileSeparator));
                // Because && binds tighter than ||, a key matches when it is the watcher root
                // loaded with AllDirectories, or when its folder is the file's own folder; both
                // kinds of entry can hold the file.
                foreach (var key in mTemplateCache.Keys
                    .Where(k => k.Split(new[] { cKeySeparator })[1] == watcher.GetWatchPath &&
                            k.Split(new[] { cKeySeparator })[2] == SearchOption.AllDirectories.ToString() ||
                            k.Split(new[] { cKeySeparator })[1] == filePath)
                    )
                {
                    Lazy<ConcurrentDictionary<string, string>> templateCache;
                    // Reading Value loads the entry from disk if it was not loaded yet; that load
                    // runs after the deletion.
                    if (mTemplateCache.TryGetValue(key, out templateCache))
                    {
                        string templateText;
                        templateCache.Value.TryRemove(fileName, out templateText);
                    }
                }
            }
            else
            {
                // A non-.txt path is treated as a possibly deleted folder. The trailing separator
                // keeps C:\T\a from matching C:\T\ab; for an ordinary non-.txt file normally
                // nothing starts with this prefix.
                var subDirPath = fileName + cFileSeparator;
                // Drops the entries for the deleted folder itself and for every folder below it.
                foreach (var key in mTemplateCache.Keys
                    .Where(k => k.Split(new[] { cKeySeparator })[1] == fileName ||
                            k.Split(new[] { cKeySeparator })[1].StartsWith(subDirPath))
                    )
                {
                    Lazy<ConcurrentDictionary<string, string>> templateCache;
                    mTemplateCache.TryRemove(key, out templateCache);
                }
                // Entries that load every subfolder, such as the root AllDirectories entry, may
                // still hold files from the deleted folder.
                foreach (var templateCache in mTemplateCache.Values.Where(v => v.IsValueCreated))
                {
                    // Only loaded entries are pruned here, so no load is forced just to remove
                    // files.
                    foreach (var templateFile in templateCache.Value.Keys.Where(f => f.StartsWith(subDirPath)))
                    {
                        string templateText;
                        templateCache.Value.TryRemove(templateFile, out templateText);
                    }
                }
            }
        }

        /// <summary>
        /// Renames edit the cache at once, without the timer, in three cases: a .txt file renamed,
        /// a file renamed to .txt, or a folder renamed.
        /// </summary>
        private void mTemplateFilesWatchers_OnTemplateFileRenamed(object sender, WatcherExEventArgs e)
        {
            var args = e.Arguments as RenamedEventArgs;
            var watcher = sender as WatcherEx;
            Logger.Log(Level.INFO, "[{0}] file is renamed to [{1}].", args.OldFullPath, args.FullPath);
            if (args.OldFullPath.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
            {
                var filePath = args.OldFullPath.Substring(0, args.OldFullPath.LastIndexOf(cFileSeparator));
                foreach (var key in mTemplateCache.Keys
                    .Where(k => k.Split(new[] { cKeySeparator })[1] == watcher.GetWatchPath &&
                            k.Split(new[] { cKeySeparator })[2] == SearchOption.AllDirectories.ToString() ||
                            k.Split(new[] { cKeySeparator })[1] == filePath)
                    )
                {
                    Lazy<ConcurrentDictionary<string, string>> templateCache;
                    string templateText;
                    // The old entry is removed first. Its text moves under the new name without
                    // re-reading the file only when the new name also ends in .txt; otherwise the
                    // template leaves the cache.
                    if (mTemplateCache.TryGetValue(key, out templateCache) && templateCache.Value.TryRemove(args.OldFullPath, out templateText) && (args.FullPath.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase)))
                    {
                        templateCache.Value[args.FullPath] = templateText;
                    }
                }
            }
            else
            {
                // A file gaining the .txt suffix is a new template; RenamedEventArgs derives from
                // FileSystemEventArgs, so the create path reads FullPath as the new name.
                if (args.FullPath.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
                {
                    mFileWatcherTimer.Stop();
                    ListToAddOrUpdate[args.FullPath] = () => OnTemplateFileCreated(sender, e);
                    mFileWatcherTimer.Start();
                }
                else if (Directory.Exists(args.FullPath))
                {
                    // Prefix of the old folder's contents, with the separator so a sibling such as
                    // C:\T\ab is not caught.
                    var subDirPath = args.OldFullPath + cFileSeparator;
                    // Matches the watcher root loaded with AllDirectories, the renamed folder
                    // itself and every folder below it.
                    foreach (var key in mTemplateCache.Keys
                        .Where(k => k.Split(new[] { cKeySeparator })[1] == watcher.GetWatchPath &&
                                k.Split(new[] { cKeySeparator })[2] == SearchOption.AllDirectories.ToString() ||
                                    k.Split(new[] { cKeySeparator })[1] == args.OldFullPath ||
                                    k.Split(new[] { cKeySeparator })[1].StartsWith(subDirPath))
                        )
                    {
                        // Update templateCache dictionary key
                        Lazy<ConcurrentDictionary<string, string>> templateCache;
                        if (mTemplateCache.TryRemove(key, out templateCache))
                        {
                            // Get tokens from key to make comparisons
                            var keyTokens = key.Split(new[] { cKeySeparator });

                            // Will use this if search option set to all
                            var searchOption = SearchOption.AllDirectories;

                            // If Directory being watched is the directory get with full path, update with new path and recursion
                            if (keyTokens[1] != watcher.GetWatchPath)
                            {
                                // Swaps the old folder prefix for the new one: renaming C:\T\a to
                                // C:\T\b turns key folder C:\T\a\x into C:\T\b\x. The root key
                                // keeps its folder and AllDirectories.
                                keyTokens[1] = args.FullPath + keyTokens[1].Substring(args.OldFullPath.Length);
                                searchOption = SearchOption.TopDirectoryOnly;
                            }

                            // Add both keys to get templates data, parent and sub directories
                            if (templateCache.IsValueCreated)
                            {
                                // A loaded entry keeps its texts; file keys under the old folder
                                // get the new prefix, so C:\T\a\x.txt becomes C:\T\b\x.txt.
                                foreach (var modFkey in templateCache.Value.Keys.Where(f => f.StartsWith(subDirPath)))
                                {
                                    string template;
                                    if (templateCache.Value.TryRemove(modFkey, out template))
                                    {
                                        templateCache.Value[args.FullPath + modFkey.Substring(args.OldFullPath.Length)] = template;
                                    }
                                }

                                // Stored under the rewritten key; for the root key this is the
                                // same key that was just removed.
                                mTemplateCache[string.Join(cKeySeparator.ToString(), keyTokens)] = templateCache;
                            }
                            else
                            {
                                // An unloaded entry is replaced by a fresh lazy entry for the new
                                // folder, and the loader is woken to read it.
                                AddTemplatesDirectoryToCache(string.Join(cKeySeparator.ToString(), keyTokens), keyTokens[1], searchOption);
                                mHandle.Set();
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread each tick. Keys is a snapshot, so actions queued during the
        /// pass wait for the next tick; TryRemove lets each action run once even if two ticks
        /// overlap.
        /// </summary>
        private void mFileWatcherTimer_OnFileWatcherTimerElapsed(object sender, ElapsedEventArgs e)
        {
            foreach (var key in ListToAddOrUpdate.Keys)
            {
                Action addOrUpdateAction;
                if (ListToAddOrUpdate.TryRemove(key, out addOrUpdateAction))
                {
                    addOrUpdateAction();
                }
            }
        }

        #endregion

        #region Template Cache Watcher File Changed/Created Handlers

        /// <summary>
        /// Re-reads the changed file into every entry that can hold it, using the same key match as
        /// the delete handler. A file that cannot be read or is too long leaves the old text in
        /// place, because AddTemplateToCache only writes on success.
        /// </summary>
        private void OnTemplateFileChanged(object sender, WatcherExEventArgs e)
        {
            var args = e.Arguments as FileSystemEventArgs;
            var fileName = args.FullPath;
            if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
            {
                var watcher = sender as WatcherEx;
                var filePath = fileName.Substring(0, fileName.LastIndexOf(cFileSeparator));
                foreach (var key in mTemplateCache.Keys
                    .Where(k => k.Split(new[] { cKeySeparator })[1] == watcher.GetWatchPath &&
                            k.Split(new[] { cKeySeparator })[2] == SearchOption.AllDirectories.ToString() ||
                            k.Split(new[] { cKeySeparator })[1] == filePath)
                    )
                {
                    Lazy<ConcurrentDictionary<string, string>> templateCache;
                    // Value first loads an unloaded entry, which already reads the file;
                    // AddTemplateToCache then reads it again.
                    if (mTemplateCache.TryGetValue(key, out templateCache))
                    {
                        Logger.Log(Level.INFO, "[{0}] file is updated.", fileName);
                        AddTemplateToCache(fileName, templateCache.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the new file to every matching entry, then keys its folder if no entry has it yet,
        /// which covers a file arriving in a newly created folder.
        /// </summary>
        private void OnTemplateFileCreated(object sender, WatcherExEventArgs e)
        {
            var args = e.Arguments as FileSystemEventArgs;
            var fileName = args.FullPath;
            if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
            {
                var watcher = sender as WatcherEx;
                var filePath = fileName.Substring(0, fileName.LastIndexOf(cFileSeparator));
                foreach (var key in mTemplateCache.Keys
                    .Where(k => k.Split(new[] { cKeySeparator })[1] == watcher.GetWatchPath &&
                            k.Split(new[] { cKeySeparator })[2] == SearchOption.AllDirectories.ToString() ||
                            k.Split(new[] { cKeySeparator })[1] == filePath)
                    )
                {
                    Lazy<ConcurrentDictionary<string, string>> templateCache;
                    if (mTemplateCache.TryGetValue(key, out templateCache))
                    {
                        Logger.Log(Level.INFO, "[{0}] file is added.", fileName);
                        AddTemplateToCache(fileName, templateCache.Value);
                    }
                }
                // Directory isn't being watch and templatecache dictionary doesn't contain the key add it.
                if (!mTemplateCache.Keys.Any(k => k.Split(new[] { cKeySeparator })[1] == filePath))
                {
                    foreach (var mediaServer in GetMCCMediaServers())
                    {
                        var templateDir = mediaServer.GetCurrentReplyTemplateLocation();
                        // The folder is keyed for each MCC server whose template location is a
                        // string prefix of it, e.g. location C:\T covers C:\T\new.
                        if (!string.IsNullOrWhiteSpace(templateDir) && filePath.StartsWith(templateDir))
                        {
                            AddTemplatesDirectoryToCache((IMediaServer)mediaServer, filePath, SearchOption.TopDirectoryOnly);
                        }
                    }
                    // Wakes the loader to read the new entries.
                    mHandle.Set();
                }

            }
        }
        #endregion

        #region RemoteEvent callbacks

        /// <summary>
        /// Rebuilds everything after a restore: stop and await the loader, drop watchers,
        /// subscriptions and all entries, then start a fresh loader and initialise again. The new
        /// token source is assigned before StartNew because the loader lambda reads the field.
        /// </summary>
        private void OnRestoreComplete(object sender, ReceivedEventArgs e)
        {
            // A disposed provider ignores later restore events.
            if (mIsDisposed) return;
            mTaskToken.Cancel();
            WaitForBackgroundWork();
            mTaskToken.Dispose();
            mBackgroundWorkToLoadTemplates.Dispose();
            DisposeTemplateFilesWatchers();
            mTemplateCache.Clear();
            mTaskToken = new CancellationTokenSource();
            mBackgroundWorkToLoadTemplates = Task.Factory.StartNew(() =>
            {
                LoadTemplatesToCacheForMediaServersTask(mTaskToken.Token);
            }, mTaskToken.Token);
            TemplateCacheInitialiser();
        }

        /// <summary>
        /// Task.Wait reports a cancelled or faulted task as an AggregateException; catching it lets
        /// the teardown go on.
        /// </summary>
        private void WaitForBackgroundWork()
        {
            try
            {
                mBackgroundWorkToLoadTemplates.Wait();
            }
            catch (AggregateException)
            {
                // The background task ends by cancellation.
            }
        }

        #endregion

        #region Media Server Changes Handlers

        /// <summary>
        /// Acts only on a change of template location: the node's watcher and all its entries are
        /// dropped, then rebuilt for the new location.
        /// </summary>
        private void mediaServer_PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == cMediaServer_ReplyTemplateLocation_PropertyName)
            {
                var mediaServer = sender as MediaServerBase;
                WatcherEx watcher;
                // Unsubscribing before Dispose keeps late events from the old location out of the
                // cache.
                if (mTemplateFilesWatchers.TryRemove(mediaServer.NodeID, out watcher))
                {
                    watcher.Stop();
                    UnsubscribeToWatcherEvents(watcher);
                    watcher.Dispose();
                }
                // Token 0 is compared whole, so node 50 does not catch keys of node 501.
                foreach (var key in mTemplateCache.Keys
                    .Where(k => k.Split(new[] { cKeySeparator })[0] == mediaServer.NodeID.ToString())
                    )
                {
                    Lazy<ConcurrentDictionary<string, string>> dicAdd;
                    mTemplateCache.TryRemove(key, out dicAdd);
                }

                // False when the new location is blank, missing or already watched for another
                // server; the node then has no watcher and no pre-built entries.
                if (TemplateCacheInitialiser(mediaServer))
                {
                    try
                    {
                        // The initialiser has just stored this watcher; any failure while
                        // subscribing or starting it is logged instead of thrown.
                        watcher = mTemplateFilesWatchers[mediaServer.NodeID];
                        SubscribeToWatcherEvents(watcher);
                        watcher.Start();
                        mHandle.Set();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
            }
        }

        #endregion

        #region Private Template Cache Methods

        /// <summary>
        /// Runs once until DisposeTemplateFilesWatchers clears the flag, which also detaches the
        /// PropertyChanged handlers, so a rebuild after a restore subscribes each server once.
        /// </summary>
        private void TemplateCacheInitialiser()
        {
            if (mIsInitialised) return;

            // Each server gets its watcher and entries, and its PropertyChanged handler is
            // recorded so it can be detached later.
            foreach (var mediaServer in GetMCCMediaServers())
            {
                TemplateCacheInitialiser(mediaServer);
                mediaServer.PropertyChanged += mediaServer_PropertyChangedEventHandler;
                mSubscribedMediaServers.Add(mediaServer);
            }
            // Subscribes and starts all watchers and attaches the timer handler, only after every
            // server has been populated.
            StartTemplateFilesWatchers();
            mIsInitialised = true;

            // Start the Task
            mHandle.Set(); // Notification is sent.
        }

        /// <summary>
        /// Creates the server's watcher and pre-keys its folders only when the location is set,
        /// exists and is not watched yet; two servers sharing one location get one watcher, under
        /// the first node. Returns whether it did so.
        /// </summary>
        private bool TemplateCacheInitialiser(MediaServerBase mediaServer)
        {
            var templateDir = mediaServer.GetCurrentReplyTemplateLocation();
            if (!string.IsNullOrWhiteSpace(templateDir) && Directory.Exists(templateDir) &&
                        !mTemplateFilesWatchers.Any(x => x.Value.GetWatchPath == templateDir))
            {
                Logger.Log(Level.INFO, "Adding watcher for path [{0}]", templateDir);
                // Watches file names, folder names and writes over the whole subtree, so folder
                // creates, renames and deletes reach the handlers.
                mTemplateFilesWatchers[mediaServer.NodeID] = new WatcherEx(new WatcherInfo
                {
                    ChangesFilters = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite,
                    WatchesFilters = WatcherChangeTypes.All,
                    IncludeSubFolders = true,
                    FileFilter = cAllFilesFilter,
                    WatchPath = templateDir,
                    MonitorPathInterval = 500,
                    BufferKBytes = 8
                });
                // Populate TemplateCache
                foreach (var dir in GetAllDirectoriesUnderPath(templateDir))
                {
                    // Each folder is keyed TopDirectoryOnly, so a file belongs to the entry of its
                    // own folder; entries stay unloaded until the loader or a reader reaches them.
                    AddTemplatesDirectoryToCache((IMediaServer)mediaServer, dir, SearchOption.TopDirectoryOnly);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the two MCC node types take part in template caching.
        /// </summary>
        private IEnumerable<MediaServerBase> GetMCCMediaServers()
        {
            return mConfigProvider.GetMediaServers().ToSafeList().Where(m => (m.MediaServerType == NodeTypes.MCCMEDIASERVER) ||
                                                                (m.MediaServerType == NodeTypes.MCCNMEDIASERVER));
        }

        /// <summary>
        /// The timer handler is attached here and detached in StopTemplateFilesWatchers, so each
        /// start-stop pair leaves one subscription.
        /// </summary>
        private void StartTemplateFilesWatchers()
        {
            foreach (var watcher in mTemplateFilesWatchers.Values)
            {
                SubscribeToWatcherEvents(watcher);
                watcher.Start();
                Logger.Log(Level.INFO, "Watcher for path [{0}] started", watcher.GetWatchPath);
            }
            mFileWatcherTimer.Elapsed += mFileWatcherTimer_OnFileWatcherTimerElapsed;
        }

        private void SubscribeToWatcherEvents(WatcherEx watcher)
        {
            watcher.EventChangedDirectoryName += mTemplateFilesWatchers_OnTemplateFileChanged;
            watcher.EventChangedFileName += mTemplateFilesWatchers_OnTemplateFileChanged;
            watcher.EventChangedLastWrite += mTemplateFilesWatchers_OnTemplateFileChanged;
            watcher.EventCreated += mTemplateFilesWatchers_OnTemplateFileCreated;
            watcher.EventDeleted += mTemplateFilesWatchers_OnTemplateFileDeleted;
            watcher.EventRenamed += mTemplateFilesWatchers_OnTemplateFileRenamed;
        }

        /// <summary>
        /// The queue is cleared after the timer is stopped and detached, so no queued action runs
        /// against watchers being torn down.
        /// </summary>
        private void StopTemplateFilesWatchers()
        {

            foreach (var watcher in mTemplateFilesWatchers.Values)
            {
                UnsubscribeToWatcherEvents(watcher);
                watcher.Stop();
            }
            mFileWatcherTimer.Stop();
            mFileWatcherTimer.Elapsed -= mFileWatcherTimer_OnFileWatcherTimerElapsed;
            ListToAddOrUpdate.Clear();
        }

        private void UnsubscribeToWatcherEvents(WatcherEx watcher)
        {
            watcher.EventChangedDirectoryName -= mTemplateFilesWatchers_OnTemplateFileChanged;
            watcher.EventChangedFileName -= mTemplateFilesWatchers_OnTemplateFileChanged;
            watcher.EventChangedLastWrite -= mTemplateFilesWatchers_OnTemplateFileChanged;
            watcher.EventCreated -= mTemplateFilesWatchers_OnTemplateFileCreated;
            watcher.EventDeleted -= mTemplateFilesWatchers_OnTemplateFileDeleted;
            watcher.EventRenamed -= mTemplateFilesWatchers_OnTemplateFileRenamed;
        }

        /// <summary>
        /// Example: node 501, folder C:\T\a and TopDirectoryOnly give
        /// "501;C:\T\a;TopDirectoryOnly". Handlers split on ';' and read tokens 0, 1 and 2, which
        /// holds while the folder contains no ';'.
        /// </summary>
        private string MakeCacheKey(IMediaServer mediaServer, string directoryPath, SearchOption searchOption)
        {
            return string.Join(cKeySeparator.ToString(), mediaServer.NodeID, directoryPath, searchOption.ToString());
        }

        /// <summary>
        /// Reads the whole file, converts newlines with ParseNewlinesToHTML and stores the result
        /// under the full path. The length test is strict: with the default 100000, a
        /// 99999-character file is stored and a 100000-character one is skipped. Read errors are
        /// logged and leave the dictionary as it was.
        /// </summary>
        private void AddTemplateToCache(string fileName, ConcurrentDictionary<string, string> templateCache)
        {
            try
            {
                if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
                {
                    var templateFileText = File.ReadAllText(fileName);
                    if (mMaxReplyTemplateLength > templateFileText.Length)
                    {
                        var templateText = mTextTransform.ParseNewlinesToHTML(templateFileText);
                        templateCache[fileName] = templateText;
                    }
                    else
                        Logger.Log(Level.ERROR, "Reply template text file length ({0}) is too large (max {1}) from path {2} based on your MaxReplyTemplateLength, not adding to list", templateFileText.Length, mMaxReplyTemplateLength, fileName);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private void AddTemplatesDirectoryToCache(IMediaServer mediaServer, string directoryPath, SearchOption searchOption)
        {
            var cacheKey = MakeCacheKey(mediaServer, directoryPath, searchOption);
            AddTemplatesDirectoryToCache(cacheKey, directoryPath, searchOption);
        }

        /// <summary>
        /// GetOrAdd leaves an existing entry alone and does not evaluate the new Lazy; loading
        /// waits for the loader after mHandle.Set or for the first GetTemplates call.
        /// </summary>
        private void AddTemplatesDirectoryToCache(string cacheKey, string directoryPath, SearchOption searchOption)
        {
            mTemplateCache.GetOrAdd(cacheKey,
                key => new Lazy<ConcurrentDictionary<string, string>>(() => GetTemplates(directoryPath, searchOption)));
        }

        /// <summary>
        /// Builds a fresh dictionary of all .txt files under the folder for the option; a folder
        /// with none logs a warning and yields an empty dictionary. An enumeration error is logged,
        /// and whatever was loaded so far is returned.
        /// </summary>
        private ConcurrentDictionary<string, string> GetTemplates(string directoryPath, SearchOption searchOption)
        {
            var templateCache = new ConcurrentDictionary<string, string>();
            try
            {
                if (Directory.EnumerateFiles(directoryPath, cAllFilesFilter, searchOption).Any(fname => fname.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase)))
                {

                    Logger.Log(Level.INFO, "Adding {0} templates found under {1} to the cache", cTxtFilePostfix, directoryPath);
                    foreach (var fileName in Directory.EnumerateFiles(directoryPath, cAllFilesFilter, searchOption).Where(fname => fname.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase)))
                    { // Just add the txt templates to the cache.
                        AddTemplateToCache(fileName, templateCache);
                    }
                }
                else
                    Logger.Log(Level.WARN, "No {0} templates found under {1}", cTxtFilePostfix, directoryPath);
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return templateCache;
        }

        /// <summary>
        /// Loops until cancelled: waits for mHandle or cancellation, then reads Value on every
        /// entry not yet loaded, checking the token between entries. Cancellation throws
        /// OperationCanceledException, which ends the task as Canceled.
        /// </summary>
        private void LoadTemplatesToCacheForMediaServersTask(CancellationToken token)
        {
            var handles = new[] { mHandle, token.WaitHandle };
            while (true)
            {
                WaitHandle.WaitAny(handles);
                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }
                foreach (var cacheKey in mTemplateCache.Keys)
                {
                    Lazy<ConcurrentDictionary<string, string>> lazyCache;
                    if (mTemplateCache.TryGetValue(cacheKey, out lazyCache) && !lazyCache.IsValueCreated)
                    {
                        // Reading Value runs the entry's load on this thread, so later readers get
                        // the loaded dictionary.
                        var cache = lazyCache.Value;
                    }
                    if (token.IsCancellationRequested)
                    {
                        token.ThrowIfCancellationRequested();
                    }
                }
            }
        }
        #endregion
    }
}

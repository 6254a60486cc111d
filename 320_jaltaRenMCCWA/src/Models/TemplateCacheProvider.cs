/*
 * Keeps an in-memory cache of reply templates (.txt and .msg files) read from each email media
 * server's reply template folder, and keeps it current with file watchers. Each cache entry is
 * keyed by node, directory and search option. It holds a Lazy map from full file path to template
 * text, so a directory is only read when the background loader or a GetTemplates caller forces it.
 * Construction starts that loader, registers entries and starts one watcher per server; each Set
 * of the shared wait handle makes the loader read every entry not yet loaded. Watcher change and
 * create events are queued per file and run by a 100 ms timer once events stop arriving, while
 * delete and rename events edit the cache at once. A restore event rebuilds everything, and a
 * change of a server's template location rebuilds that server's part.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common.FileWatcher;
using jaltaRen.Framework.Common.Logging;
using System.Timers;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCCWA.Models
{
  /// <summary>
  /// Timer callbacks and the background loader run on pool threads alongside GetTemplates callers,
  /// which is why the cache, the watcher map and the pending queue are concurrent dictionaries.
  /// </summary>
  public class TemplateCacheProvider : ITemplateCacheProvider, IDisposable
  {
    private static readonly string cAllFilesFilter = "*.*";
    private static readonly string cTxtFilePostfix = ".txt";
    private static readonly string cMsgFilePostfix = ".msg";
    /// <summary>
    /// A file's parent directory is taken up to the last backslash, so watched paths are expected
    /// in Windows form.
    /// </summary>
    private static readonly char cFileSeparator = '\\';
    private static readonly char cKeySeparator = ';';
    private static readonly string cMediaServer_ReplyTemplateLocation_PropertyName = "ReplyTemplateLocation";

    private readonly IConfigProvider mConfigProvider;
    private readonly IEmail mEmail;
    /// <summary>
    /// Keys are "NodeID;directory;SearchOption", e.g. node 5, C:\T, AllDirectories gives
    /// "5;C:\T;AllDirectories". Handlers split on ';' and read index 1 as the directory and index 2
    /// as the option. Values map a full file path to template text.
    /// </summary>
    private readonly ConcurrentDictionary<string, Lazy<ConcurrentDictionary<string, string>>> mTemplateCache;
    /// <summary>
    /// One watcher per media server, keyed by NodeID; a change of that server's template location
    /// replaces it.
    /// </summary>
    private readonly ConcurrentDictionary<int, WatcherEx> mTemplateFilesWatchers;
    private int mMaxReplyTemplateLength;
    /// <summary>
    /// Stops TemplateCacheInitialiser() from running twice; DisposeTemplateFilesWatchers clears it
    /// so a restore can initialise again.
    /// </summary>
    private bool mIsInitialised;
    /// <summary>
    /// Set by Dispose and checked by OnRestoreComplete; volatile so the check sees a write made on
    /// another thread.
    /// </summary>
    private volatile bool mIsDisposed;

    public TemplateCacheProvider(IConfigProvider configuration, IEmail email)
    {
      mConfigProvider = configuration;
      mEmail = email;
      mIsInitialised = false;
      mTemplateCache = new ConcurrentDictionary<string, Lazy<ConcurrentDictionary<string, string>>>();
      mTemplateFilesWatchers = new ConcurrentDictionary<int, WatcherEx>();

      try
      {
        // int.Parse throws for a missing or non-numeric setting, so both reach the 100000
        // fallback.
        mMaxReplyTemplateLength = int.Parse(System.Configuration.ConfigurationManager.AppSettings["MaxReplyTemplateLength"]);
      }
      catch (Exception exception)
      {
        Logger.Log(Level.Error, "Invalid MaxReplyTemplateLength value: {0}", exception);
        mMaxReplyTemplateLength = 100000;
      }

      ListToAddOrUpdate = new ConcurrentDictionary<string, Action>();
      // Starts disabled. The event handlers stop and restart it, so queued actions run about 100
      // ms after the last event, and once started it keeps ticking every 100 ms.
      mFileWatcherTimer = new System.Timers.Timer { AutoReset = true, Interval = TimeSpan.FromMilliseconds(100).TotalMilliseconds, Enabled = false };

      // AutoReset: each Set releases one wait of the loader. Sets made while nothing waits
      // collapse into one pass, which is enough because each pass covers every unloaded entry.
      mHandle = new EventWaitHandle(false, EventResetMode.AutoReset);

      mTaskToken = new CancellationTokenSource();
      // Passing the token as well means a cancel before the task starts leaves it canceled without
      // running the loop.
      mBackgroundWorkToLoadTemplates = Task.Factory.StartNew(
        () => LoadTemplatesToCacheForMediaServersTask(mTaskToken.Token),
        mTaskToken.Token);

      // The handler tears down and rebuilds the whole cache when the restore-complete remote event
      // arrives.
      RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorecomplete.evt", OnRestoreComplete);
      // Registers entries, starts the watchers and sets the handle, which wakes the loader started
      // above.
      TemplateCacheInitialiser();
    } //TemplateCacheProvider()

    public void Dispose()
    {
      // Set first, so a restore event arriving during teardown returns at once instead of starting
      // a new loader.
      mIsDisposed = true;
      mTaskToken.Cancel();
      try
      {
        // The loader ends by throwing through ThrowIfCancellationRequested, so Wait raises an
        // AggregateException. Handle swallows the cancellation exceptions and rethrows any other.
        mBackgroundWorkToLoadTemplates.Wait();
      }
      catch (AggregateException exception)
      {
        exception.Handle(inner => inner is OperationCanceledException);
      }
      mTaskToken.Dispose();
      mBackgroundWorkToLoadTemplates.Dispose();
      // Stops and disposes the watchers, unhooks the server events and drops queued actions before
      // the cache itself is cleared.
      DisposeTemplateFilesWatchers();
      mTemplateCache.Clear();
      mFileWatcherTimer.Dispose();
      mHandle.Dispose();
    } //Dispose()

    /// <summary>
    /// Also resets mIsInitialised, which is what lets TemplateCacheInitialiser() run again after a
    /// restore.
    /// </summary>
    public void DisposeTemplateFilesWatchers()
    {
      // Unsubscribes each watcher, stops the debounce timer and discards actions still queued.
      StopTemplateFilesWatchers();
      foreach (WatcherEx watcher in mTemplateFilesWatchers.Values)
        watcher.Dispose();

      mTemplateFilesWatchers.Clear();
      foreach (MediaServerBase mediaServer in mSubscribedMediaServers)
        mediaServer.PropertyChanged -= mediaServer_PropertyChangedEventHandler;
      mSubscribedMediaServers.Clear();
      mIsInitialised = false;
    } //DisposeTemplateFilesWatchers()

    /// <summary>
    /// Returns the root first, then every subdirectory at any depth whose subtree holds a .txt or
    /// .msg file. E.g. root C:\T with A\x.txt, an empty D and B\C\y.msg gives C:\T, C:\T\A, C:\T\B
    /// and C:\T\B\C, but not C:\T\D. A blank or missing root gives an empty list. An IO error is
    /// logged and the list is returned as built up to then.
    /// </summary>
    public IEnumerable<string> GetAllDirectoriesUnderPath(string templateDir)
    {
      List<string> directories = new List<string>();
      try
      {
        if (string.IsNullOrWhiteSpace(templateDir) || !Directory.Exists(templateDir))
          return directories;

        directories.Add(templateDir);

        if (Directory.EnumerateDirectories(templateDir, cAllFilesFilter, SearchOption.AllDirectories).Any())
        {
          directories.AddRange(Directory.EnumerateDirectories(templateDir, cAllFilesFilter, SearchOption.AllDirectories).Where(dir => Directory.EnumerateFiles(dir, cAllFilesFilter, SearchOption.AllDirectories).Any(fname => fname.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase)
                                                                                                                                      || fname.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))));
        }
      }
      catch (Exception exception)
      {
        Logger.Log(exception);
      }
      return directories;
    } //GetAllDirectoriesUnderPath()

    /// <summary>
    /// GetOrAdd registers a Lazy for an unknown key. Value then loads the directory on the calling
    /// thread if the loader has not done so yet, and Lazy's default thread-safe mode keeps that
    /// load to one run when callers race. The result is a new Dictionary copied through a
    /// SortedDictionary, so callers never hold the live cache map.
    /// </summary>
    public Dictionary<string, string> GetTemplates(IMediaServer mediaServer, string directoryPath, SearchOption searchOption)
    {
      string cacheKey = MakeCacheKey(mediaServer, directoryPath, searchOption);
      return new SortedDictionary<string, string>(mTemplateCache.GetOrAdd(cacheKey, key => new Lazy<ConcurrentDictionary<string, string>>(() => GetTemplates(key, directoryPath, searchOption))).Value).ToDictionary(kv => kv.Key, kv => kv.Value);
    } //GetTemplates()

    //-- EVENT HANDLING
    private void mTemplateFilesWatchers_OnTemplateFileChanged(object sender, WatcherExEventArgs e)
    {
      string fileName = (e.Arguments as FileSystemEventArgs).FullPath;
      Logger.Log(Level.Trace, "[{0}] file is changed.", fileName);

      if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
      {
        // Stopping and restarting resets the 100 ms countdown, so a burst of writes to one file
        // leads to a single reload after the burst.
        mFileWatcherTimer.Stop();

        // An action already queued for this path is kept, so a pending create is not turned into a
        // change. Both reload the file into matching entries, but only the create path can also
        // register a new directory.
        if (!ListToAddOrUpdate.ContainsKey(fileName))
          ListToAddOrUpdate[fileName] = () => OnTemplateFileChanged(sender, e);
        mFileWatcherTimer.Start();
      }
    } //mTemplateFilesWatchers_OnTemplateFileChanged()

    private void mTemplateFilesWatchers_OnTemplateFileCreated(object sender, WatcherExEventArgs e)
    {
      string fileName = (e.Arguments as FileSystemEventArgs).FullPath;
      Logger.Log(Level.Trace, "[{0}] file is created.", fileName);

      if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
      {
        mFileWatcherTimer.Stop();
        // Overwrites any pending action for this path, since the create path does everything the
        // change path does.
        ListToAddOrUpdate[fileName] = () => OnTemplateFileCreated(sender, e);
        mFileWatcherTimer.Start();
      }
    } //mTemplateFilesWatchers_OnTemplateFileCreated()

    /// <summary>
    /// Runs at once, without the timer, since a deletion needs no file read.
    /// </summary>
    private void mTemplateFilesWatchers_OnTemplateFileDeleted(object sender, WatcherExEventArgs e)
    {
      string fileName = (e.Arguments as FileSystemEventArgs).FullPath;
      Logger.Log(Level.Trace, "[{0}] file is deleted.", fileName);

      if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
      {
        WatcherEx watcher = sender as WatcherEx;
        // E.g. C:\T\A\x.txt gives C:\T\A.
        string filePath = fileName.Substring(0, fileName.LastIndexOf(cFileSeparator));
        foreach (string cacheKey in mTemplateCache.Keys.Where(k =>
        {
          string[] arrKey = k.Split(cKeySeparator);
          // These are the entries that can hold this file: the watch root loaded with
          // AllDirectories and any entry for the file's own directory.
          return (arrKey[1] == watcher.GetWatchPath && arrKey[2] == SearchOption.AllDirectories.ToString()) || arrKey[1] == filePath;
        }))
        {
          Lazy<ConcurrentDictionary<string, string>> templateCache;
          if (mTemplateCache.TryGetValue(cacheKey, out templateCache))
          {
            string temp;
            // Reading Value loads an entry not yet loaded. That load no longer finds the file, so
            // TryRemove then just misses.
            templateCache.Value.TryRemove(fileName, out temp);
          }
        }
      }
      else
      {
        // A name without a template extension is treated as a directory. The trailing separator
        // keeps C:\T\A from matching C:\T\AB.
        string subDirPath = fileName + cFileSeparator;
        foreach (string cacheKey in mTemplateCache.Keys.Where(k =>
        {
          string[] arrKey = k.Split(cKeySeparator);
          return arrKey[1] == fileName || arrKey[1].StartsWith(subDirPath);
        }))
        {
          Lazy<ConcurrentDictionary<string, string>> templateCache;
          // Entries for the deleted directory and everything under it are dropped instead of
          // edited.
          mTemplateCache.TryRemove(cacheKey, out templateCache);
        }
        // Entries that load every subdirectory, such as the root AllDirectories key, may still
        // hold files from the deleted directory.
        foreach (Lazy<ConcurrentDictionary<string, string>> lazyCache in mTemplateCache.Values.Where(v => v.IsValueCreated))
        {
          // Only entries already loaded are edited, so this pass forces no reads; unloaded entries
          // will not find the directory when they load.
          foreach (string templateFile in lazyCache.Value.Keys.Where(f => f.StartsWith(subDirPath)))
          {
            string removed;
            lazyCache.Value.TryRemove(templateFile, out removed);
          }
        }
      }
    } //mTemplateFilesWatchers_OnTemplateFileDeleted()

    private void mTemplateFilesWatchers_OnTemplateFileRenamed(object sender, WatcherExEventArgs e)
    {
      RenamedEventArgs args = e.Arguments as RenamedEventArgs;
      WatcherEx watcher = sender as WatcherEx;
      Logger.Log(Level.Trace, "[{0}] file is renamed to [{1}].", args.OldFullPath, args.FullPath);

      //-- File
      if (args.OldFullPath.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || args.OldFullPath.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
      {
        // Old name is a template file: its cached text moves to the new name within the same
        // entries that OnTemplateFileChanged would match, without rereading the file.
        string filePath = args.OldFullPath.Substring(0, args.OldFullPath.LastIndexOf(cFileSeparator));
        foreach (string cacheKey in mTemplateCache.Keys.Where(k =>
        {
          string[] arrKey = k.Split(cKeySeparator);
          return (arrKey[1] == watcher.GetWatchPath && arrKey[2] == SearchOption.AllDirectories.ToString()) || arrKey[1] == filePath;
        }))
        {
          Lazy<ConcurrentDictionary<string, string>> templateCache;
          string val;
          // The new name is stored only if it is still a template, so x.txt renamed to x.bak is
          // just removed. An entry that did not hold the old name gets nothing.
          if (mTemplateCache.TryGetValue(cacheKey, out templateCache) && templateCache.Value.TryRemove(args.OldFullPath, out val) &&
              (args.FullPath.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || args.FullPath.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase)))
          {
            templateCache.Value[args.FullPath] = val;
          }
        }
      }
      //-- Directory
      else
      {
        //-- new File name
        if (args.FullPath.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || args.FullPath.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
        {
          // Old name was not a template but the new one is, e.g. x.tmp renamed to x.txt, so it is
          // handled like a creation through the debounce queue.
          mFileWatcherTimer.Stop();
          ListToAddOrUpdate[args.FullPath] = () => OnTemplateFileCreated(sender, e);
          mFileWatcherTimer.Start();
        }
        //-- new directory name
        else if (Directory.Exists(args.FullPath))
        {
          // Renamed directory: the root AllDirectories entry, the entry for the old directory and
          // every entry below it are taken out and re-keyed.
          string subDirPath = args.OldFullPath + cFileSeparator;
          foreach (string cacheKey in mTemplateCache.Keys.Where(k =>
          {
            string[] arrKey = k.Split(cKeySeparator);
            return (arrKey[1] == watcher.GetWatchPath && arrKey[2] == SearchOption.AllDirectories.ToString())
                    || arrKey[1] == args.OldFullPath || arrKey[1].StartsWith(subDirPath);
          }))
          {
            Lazy<ConcurrentDictionary<string, string>> templateCache;
            if (mTemplateCache.TryRemove(cacheKey, out templateCache))
            {
              var arrKey = cacheKey.Split(cKeySeparator);
              var action = SearchOption.AllDirectories;
              // The root entry keeps its key and would reload with AllDirectories. Every other
              // entry gets the new prefix and would reload TopDirectoryOnly, e.g.
              // 5;C:\T\A\S;TopDirectoryOnly becomes 5;C:\T\B\S;TopDirectoryOnly when A is renamed
              // to B.
              if (arrKey[1] != watcher.GetWatchPath)
              {
                arrKey[1] = args.FullPath + arrKey[1].Substring(args.OldFullPath.Length);
                action = SearchOption.TopDirectoryOnly;
              }

              if (templateCache.IsValueCreated)
              {
                // A loaded entry has its file keys moved to the new prefix and is stored under the
                // new key without rereading.
                foreach (string fileName in templateCache.Value.Keys.Where(f => f.StartsWith(subDirPath)))
                {
                  string val;
                  if (templateCache.Value.TryRemove(fileName, out val))
                  {
                    templateCache.Value[args.FullPath + fileName.Substring(args.OldFullPath.Length)] = val;
                  }
                }
                mTemplateCache[string.Join(cKeySeparator.ToString(), arrKey)] = templateCache;
              }
              else
              {
                // An unloaded entry is registered fresh under the new key, and the loader is woken
                // to read it from the new path.
                AddTemplatesDirectoryToCache(string.Join(cKeySeparator.ToString(), arrKey), arrKey[1], action);
                mHandle.Set();
              }
            }
          }
        }
      }
    } //mTemplateFilesWatchers_OnTemplateFileRenamed()

    /// <summary>
    /// Keys returns a snapshot, and TryRemove lets only one run take each action even if ticks
    /// overlap. Actions queued during the pass wait for the next tick.
    /// </summary>
    private void mFileWatcherTimer_OnFileWatcherTimerElapsed(object sender, ElapsedEventArgs e)
    {
      foreach (var fileName in ListToAddOrUpdate.Keys)
      {
        Action action;
        if (ListToAddOrUpdate.TryRemove(fileName, out action))
          action();
      }
    } //mFileWatcherTimer_OnFileWatcherTimerElapsed()

    /// <summary>
    /// Rereads the file into every matching entry, loading any entry not yet loaded. If the reread
    /// fails or the file is now too long, AddTemplateToCache leaves the old text in place.
    /// </summary>
    private void OnTemplateFileChanged(object sender, WatcherExEventArgs e)
    {
      string fileName = (e.Arguments as FileSystemEventArgs).FullPath;
      if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
      {
        WatcherEx watcher = sender as WatcherEx;
        string filePath = fileName.Substring(0, fileName.LastIndexOf(cFileSeparator));
        foreach (string cacheKey in mTemplateCache.Keys.Where(k =>
        {
          string[] arrKey = k.Split(cKeySeparator);
          return (arrKey[1] == watcher.GetWatchPath && arrKey[2] == SearchOption.AllDirectories.ToString()) || arrKey[1] == filePath;
        }))
        {
          Lazy<ConcurrentDictionary<string, string>> templateCache;
          if (mTemplateCache.TryGetValue(cacheKey, out templateCache))
          {
            Logger.Log(Level.Trace, "[{0}] file is updated.", fileName);
            AddTemplateToCache(fileName, templateCache.Value);
          }
        }
      }
    } //OnTemplateFileChanged()

    /// <summary>
    /// Runs from the debounce queue and adds the new file's text to every matching entry, loading
    /// any entry not yet loaded.
    /// </summary>
    private void OnTemplateFileCreated(object sender, WatcherExEventArgs e)
    {
      string fileName = (e.Arguments as FileSystemEventArgs).FullPath;

      if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase) || fileName.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
      {
        WatcherEx watcher = sender as WatcherEx;
        string filePath = fileName.Substring(0, fileName.LastIndexOf(cFileSeparator));

        //-- If a cacheKey exits for watcher or filepath then add the template to the cache.
        foreach (string cacheKey in mTemplateCache.Keys.Where(k =>
        {
          string[] arrKey = k.Split(cKeySeparator);
          return ((arrKey[1] == watcher.GetWatchPath && arrKey[2] == SearchOption.AllDirectories.ToString()) || arrKey[1] == filePath);
        }))
        {
          Lazy<ConcurrentDictionary<string, string>> lazyCache;
          if (mTemplateCache.TryGetValue(cacheKey, out lazyCache))
          {
            Logger.Log(Level.Trace, "[{0}] file is added.", fileName);
            AddTemplateToCache(fileName, lazyCache.Value);
          }
        }

        //-- If no file path related to watcher found in cache then add the template to the cache directly.
        if (!mTemplateCache.Keys.Any(k => k.Split(cKeySeparator)[1] == filePath))
        {
          // For a directory with no entry yet, such as a new subfolder, each email media server
          // whose current template location is a prefix of the folder gets a TopDirectoryOnly
          // entry for it. The Set below wakes the loader to read those entries.
          foreach (MediaServerBase ms in mConfigProvider.EmailMediaServers.ToSafeList())
          {
            string path = ms.GetCurrentReplyTemplateLocation();
            if (string.IsNullOrWhiteSpace(path) == false && filePath.StartsWith(path))
            {
              AddTemplatesDirectoryToCache((IMediaServer)ms, filePath, SearchOption.TopDirectoryOnly);
            }
          }
          mHandle.Set();
        }
      }
    } //OnTemplateFileCreated()

    /// <summary>
    /// Stops and awaits the loader, drops the watchers and the cache, then starts a new loader and
    /// initialises again from the current configuration.
    /// </summary>
    private void OnRestoreComplete(object sender, ReceivedEventArgs e)
    {
      // A disposed provider ignores later restore events.
      if (mIsDisposed) return;
      //-- cancel task and dispose handles
      mTaskToken.Cancel();
      try
      {
        mBackgroundWorkToLoadTemplates.Wait();
      }
      catch (AggregateException exception)
      {
        exception.Handle(inner => inner is OperationCanceledException);
      }
      mTaskToken.Dispose();
      mBackgroundWorkToLoadTemplates.Dispose();

      //-- dispose watchers and clear cache
      DisposeTemplateFilesWatchers();
      mTemplateCache.Clear();

      //-- reset handles and recreate watchers
      mTaskToken = new CancellationTokenSource();
      mBackgroundWorkToLoadTemplates = Task.Factory.StartNew(
        () => LoadTemplatesToCacheForMediaServersTask(mTaskToken.Token),
        mTaskToken.Token);

      // This can run again because DisposeTemplateFilesWatchers cleared mIsInitialised.
      TemplateCacheInitialiser();
    } //OnRestoreComplete()

    /// <summary>
    /// Only ReplyTemplateLocation matters. That server's watcher and all of its entries, meaning
    /// keys whose first part is its NodeID, are dropped and then rebuilt from the new location.
    /// </summary>
    private void mediaServer_PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == cMediaServer_ReplyTemplateLocation_PropertyName)
      {
        MediaServerBase mediaServer = sender as MediaServerBase;

        //-- Remove directory watcher.
        WatcherEx directoryWatcher;
        if (mTemplateFilesWatchers.TryRemove(mediaServer.NodeID, out directoryWatcher))
        {
          directoryWatcher.Stop();
          UnsubscrubeToWatcherEvents(directoryWatcher);
          directoryWatcher.Dispose();
        }

        //-- remove templates from cache.
        foreach (string cacheKey in mTemplateCache.Keys.Where(k => k.Split(cKeySeparator)[0] == mediaServer.NodeID.ToString()))
        {
          Lazy<ConcurrentDictionary<string, string>> templateCache;
          mTemplateCache.TryRemove(cacheKey, out templateCache);
        }

        // The per-server initialiser creates a watcher but does not start it, since
        // StartTemplateFilesWatchers runs only at full initialisation, so it is subscribed and
        // started here. A blank or missing new location returns false and leaves the server with
        // no watcher and no entries.
        if (TemplateCacheInitialiser(mediaServer))
        {
          try
          {
            directoryWatcher = mTemplateFilesWatchers[mediaServer.NodeID];
            SubscrubeToWatcherEvents(directoryWatcher);
            directoryWatcher.Start();
            mHandle.Set();
          }
          catch (Exception exception)
          {
            Logger.Log(exception);
          }
        }
      }
    } //mediaServer_PropertyChangedEventHandler()

    //-- HELPER METHODS
    private void TemplateCacheInitialiser()
    {
      if (mIsInitialised)
        return;

      // Servers are hooked even when their location is missing, so setting a valid one later still
      // builds their cache. Each is recorded so the same instance can be unhooked.
      foreach (MediaServerBase mediaServer in mConfigProvider.EmailMediaServers.ToSafeList())
      {
        TemplateCacheInitialiser(mediaServer);
        mediaServer.PropertyChanged += mediaServer_PropertyChangedEventHandler;
        mSubscribedMediaServers.Add(mediaServer);
      }
      StartTemplateFilesWatchers();
      mIsInitialised = true;
      // Wakes the loader to read every registered entry in the background.
      mHandle.Set();
    } //TemplateCacheInitialiser()

    /// <summary>
    /// Returns true only when the location exists, after storing a watcher over it and its
    /// subfolders and registering unloaded entries.
    /// </summary>
    private bool TemplateCacheInitialiser(MediaServerBase mediaServer)
    {
      string path = mediaServer.GetCurrentReplyTemplateLocation();
      if (string.IsNullOrWhiteSpace(path) == false && Directory.Exists(path))
      {
        Logger.Log(Level.Trace, "Watcher for path [{0}] is added.", path);
        mTemplateFilesWatchers[mediaServer.NodeID] = new WatcherEx(new WatcherInfo
        {
          ChangesFilters = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite,
          WatchesFilters = WatcherChangeTypes.All,
          IncludeSubFolders = true,
          FileFilter = cAllFilesFilter,
          WatchPath = path,
          MonitorPathInterval = 500,
          BufferKBytes = 8
        });

        foreach (string p in GetAllDirectoriesUnderPath(path))
        {
          //-- only add current replytemplatelocation directory AllDirectories.
          if (p == path)
            AddTemplatesDirectoryToCache(mediaServer, p, SearchOption.AllDirectories);
          // Every listed directory also gets a TopDirectoryOnly entry, so root C:\T with subfolder
          // A yields 5;C:\T;AllDirectories, 5;C:\T;TopDirectoryOnly and 5;C:\T\A;TopDirectoryOnly.
          AddTemplatesDirectoryToCache(mediaServer, p, SearchOption.TopDirectoryOnly);
        }
        return true;
      }
      return false;
    } //TemplateCacheInitialiser()

    //-- LAUCH WATCHERS AND PRELOAD TEMPLATE CACHE.
    private void StartTemplateFilesWatchers()
    {
      foreach (WatcherEx watcher in mTemplateFilesWatchers.Values)
      {
        SubscrubeToWatcherEvents(watcher);
        watcher.Start();
      }
      // StopTemplateFilesWatchers detaches this handler again, so repeated restores do not stack
      // handlers.
      mFileWatcherTimer.Elapsed += mFileWatcherTimer_OnFileWatcherTimerElapsed;
    } //StartTemplateFilesWatchers()

    private void SubscrubeToWatcherEvents(WatcherEx watcher)
    {
      watcher.EventChangedDirectoryName += mTemplateFilesWatchers_OnTemplateFileChanged;
      watcher.EventChangedFileName += mTemplateFilesWatchers_OnTemplateFileChanged;
      watcher.EventChangedLastWrite += mTemplateFilesWatchers_OnTemplateFileChanged;
      watcher.EventCreated += mTemplateFilesWatchers_OnTemplateFileCreated;
      watcher.EventDeleted += mTemplateFilesWatchers_OnTemplateFileDeleted;
      watcher.EventRenamed += mTemplateFilesWatchers_OnTemplateFileRenamed;
    } //SubscrubeToWatcherEvents()

    private void StopTemplateFilesWatchers()
    {
      foreach (WatcherEx watcher in mTemplateFilesWatchers.Values)
      {
        UnsubscrubeToWatcherEvents(watcher);
        watcher.Stop();
      }

      mFileWatcherTimer.Stop();
      mFileWatcherTimer.Elapsed -= mFileWatcherTimer_OnFileWatcherTimerElapsed;
      // Pending actions are discarded, not run.
      ListToAddOrUpdate.Clear();
    } //StopTemplateFilesWatchers()

    private void UnsubscrubeToWatcherEvents(WatcherEx watcher)
    {
      watcher.EventChangedDirectoryName -= mTemplateFilesWatchers_OnTemplateFileChanged;
      watcher.EventChangedFileName -= mTemplateFilesWatchers_OnTemplateFileChanged;
      watcher.EventChangedLastWrite -= mTemplateFilesWatchers_OnTemplateFileChanged;
      watcher.EventCreated -= mTemplateFilesWatchers_OnTemplateFileCreated;
      watcher.EventDeleted -= mTemplateFilesWatchers_OnTemplateFileDeleted;
      watcher.EventRenamed -= mTemplateFilesWatchers_OnTemplateFileRenamed;
    } //UnsubscrubeToWatcherEvents()

    private string MakeCacheKey(IMediaServer mediaServer, string directoryPath, SearchOption searchOption)
    {
      // The enum part is written as its name, e.g. AllDirectories, which the handlers compare
      // against SearchOption.AllDirectories.ToString().
      return string.Join(cKeySeparator.ToString(), mediaServer.NodeID, directoryPath, searchOption);
    } //MakeCacheKey()

    /// <summary>
    /// .txt text has its newlines converted to HTML. .msg files are loaded through the shared
    /// IEmail, and the HTML body is stored when it is non-empty. A template is stored only if its
    /// length is strictly below mMaxReplyTemplateLength: with 100000, 99999 characters are stored
    /// and 100000 are rejected. A rejected or unreadable file leaves any earlier text for that path
    /// in place.
    /// </summary>
    private void AddTemplateToCache(string fileName, ConcurrentDictionary<string, string> templateCache)
    {
      try
      {
        if (fileName.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase))
        {
          string fileContent = File.ReadAllText(fileName);
          if (mMaxReplyTemplateLength > fileContent.Length)
          {
            string parsedText = jaltaRen.MCC.Server.Common.Util.ParseNewlinesToHTML(fileContent);
            templateCache[fileName] = parsedText;
          }
          else
          {
            Logger.Log(Level.Error, "Reply template text file length ({0}) is too large (max {1}) from path {2} based on your MaxReplyTemplateLength, not adding to list", fileContent.Length, mMaxReplyTemplateLength, fileName);
          }
        }
        else if (fileName.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase))
        {
          // One IEmail instance serves all threads, so loading a message and reading its body
          // happen under its lock.
          lock (mEmail)
          {
            mEmail.Load(fileName, true);

            // The limit is checked on BodyText even when BodyHtml is the text that gets stored.
            if (mMaxReplyTemplateLength > mEmail.BodyText.Length)
            {
              // This quick way of getting text should be fine since it's just for templates
              string parsedText = string.IsNullOrEmpty(mEmail.BodyHtml) ? mEmail.BodyText : mEmail.BodyHtml;

              templateCache[fileName] = parsedText;
            }
            else
            {
              Logger.Log(Level.Error, "Reply template message body text file length ({0}) is too large (max {1}) from path {2} based on your MaxReplyTemplateLength, not adding to list", mEmail.BodyText.Length, mMaxReplyTemplateLength, fileName);
            }
          }
        }
      }
      catch (Exception exception)
      {
        Logger.Log(exception);
      }
    } //AddTemplateToCache()

    private void AddTemplatesDirectoryToCache(IMediaServer mediaServer, string directoryPath, SearchOption searchOption)
    {
      string cacheKey = MakeCacheKey(mediaServer, directoryPath, searchOption);
      AddTemplatesDirectoryToCache(cacheKey, directoryPath, searchOption);
    }

    /// <summary>
    /// GetOrAdd keeps an existing entry, so registering a key twice reads and replaces nothing; the
    /// Lazy is only loaded later.
    /// </summary>
    private void AddTemplatesDirectoryToCache(string cacheKey, string directoryPath, SearchOption searchOption)
    {
      mTemplateCache.GetOrAdd(cacheKey, key => new Lazy<ConcurrentDictionary<string, string>>(() => GetTemplates(key, directoryPath, searchOption)));
    } //AddTemplatesDirectoryToCache()

    /// <summary>
    /// The whole tree is first checked for any template, then files are read with the given search
    /// option. A TopDirectoryOnly entry whose templates all lie in subfolders therefore loads empty
    /// without a warning. Errors such as a missing directory are logged, and the map built so far
    /// becomes the entry's loaded value.
    /// </summary>
    private ConcurrentDictionary<string, string> GetTemplates(string cacheKey, string directoryPath, SearchOption searchOption)
    {
      ConcurrentDictionary<string, string> templateCache = new ConcurrentDictionary<string, string>();
      try
      {
        Logger.Log(Level.Trace, "[{0}] directory is added to the cache.", directoryPath);

        if (Directory.EnumerateFiles(directoryPath, cAllFilesFilter, System.IO.SearchOption.AllDirectories).Any(fname => fname.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase)
                                                                    || fname.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase)))
        {
          foreach (string fileName in Directory.EnumerateFiles(directoryPath, cAllFilesFilter, searchOption).Where(fname => fname.EndsWith(cTxtFilePostfix, StringComparison.OrdinalIgnoreCase)
                                                                                                                    || fname.EndsWith(cMsgFilePostfix, StringComparison.OrdinalIgnoreCase)))
          {
            AddTemplateToCache(fileName, templateCache);
          }
        }
        else
        {
          Logger.Log(Level.Warning, "No .txt templates found at {0}", directoryPath);
        }
      }
      catch (Exception exception)
      {
        Logger.Log(exception);
      }
      return templateCache;
    } //GetTemplates()

    /// <summary>
    /// Sleeps until the handle is set or the token is canceled, then forces every entry not yet
    /// loaded, checking for cancellation after each one. The throw ends the task as canceled, which
    /// Dispose and OnRestoreComplete expect.
    /// </summary>
    private void LoadTemplatesToCacheForMediaServersTask(CancellationToken token)
    {
      var WaitHandles = new[] { mHandle, token.WaitHandle };
      while (true)
      {
        WaitHandle.WaitAny(WaitHandles);

        if (token.IsCancellationRequested)
          token.ThrowIfCancellationRequested();

        foreach (var cacheKey in mTemplateCache.Keys)
        {
          Lazy<ConcurrentDictionary<string, string>> lazyCache;
          if (mTemplateCache.TryGetValue(cacheKey, out lazyCache) && !lazyCache.IsValueCreated)
          {
            // Reading Value runs the load; the Lazy keeps the result, and it is not used here.
            var templates = lazyCache.Value;
          }

          if (token.IsCancellationRequested)
            token.ThrowIfCancellationRequested();
        }
      }
    } //LoadTemplatesToCacheForMediaServersTask()

    /// <summary>
    /// Pending actions keyed by full file path, so each file has at most one queued reload.
    /// </summary>
    private readonly ConcurrentDictionary<string, Action> ListToAddOrUpdate;
    private readonly System.Timers.Timer mFileWatcherTimer;
    private Task mBackgroundWorkToLoadTemplates;
    private readonly EventWaitHandle mHandle;
    /// <summary>
    /// OnRestoreComplete replaces it, so it cannot be readonly.
    /// </summary>
    private CancellationTokenSource mTaskToken;
    /// <summary>
    /// Servers whose PropertyChanged this provider hooked, kept so the same instances can be
    /// unhooked.
    /// </summary>
    private readonly List<MediaServerBase> mSubscribedMediaServers = new List<MediaServerBase>();
  } //TemplateCacheProvider{}
} //MCCWA.Models{}

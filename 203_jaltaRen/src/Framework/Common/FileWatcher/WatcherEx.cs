using System;
using System.IO;

namespace jaltaRen.Framework.Common.FileWatcher
{
    /// <summary>
    /// Watches one folder with one FileSystemWatcher per change filter asked for, so that each kind
    /// of change raises its own event (EventChangedLastWrite, EventChangedSize, ...), plus one
    /// watcher for creations, deletions and renames.
    /// </summary>
    public class WatcherEx : IDisposable
    {
        private readonly WatcherInfo mWatcherInfo;
        private readonly WatchersList mWatchers = new WatchersList();

        public WatcherEx(WatcherInfo aWatcherInfo)
        {
            if (aWatcherInfo == null)
            {
                throw new ArgumentNullException("aWatcherInfo");
            }

            mWatcherInfo = aWatcherInfo;
            Initialize();
        }

        public event WatcherExEventHandler EventChangedAttribute;
        public event WatcherExEventHandler EventChangedCreationTime;
        public event WatcherExEventHandler EventChangedDirectoryName;
        public event WatcherExEventHandler EventChangedFileName;
        public event WatcherExEventHandler EventChangedLastAccess;
        public event WatcherExEventHandler EventChangedLastWrite;
        public event WatcherExEventHandler EventChangedSecurity;
        public event WatcherExEventHandler EventChangedSize;
        public event WatcherExEventHandler EventCreated;
        public event WatcherExEventHandler EventDeleted;
        public event WatcherExEventHandler EventRenamed;
        public event WatcherExEventHandler EventError;

        public string GetWatchPath
        {
            get { return mWatcherInfo.WatchPath; }
        }

        public void Start()
        {
            foreach (FileSystemWatcher lWatcher in mWatchers)
            {
                lWatcher.EnableRaisingEvents = true;
            }
        }

        public void Stop()
        {
            foreach (FileSystemWatcher lWatcher in mWatchers)
            {
                lWatcher.EnableRaisingEvents = false;
            }
        }

        public void Dispose()
        {
            Stop();
            foreach (FileSystemWatcher lWatcher in mWatchers)
            {
                lWatcher.Dispose();
            }

            mWatchers.Clear();
        }

        private void Initialize()
        {
            if ((mWatcherInfo.WatchesFilters & WatcherChangeTypes.Changed) != 0)
            {
                foreach (NotifyFilters lFilter in Enum.GetValues(typeof(NotifyFilters)))
                {
                    if ((mWatcherInfo.ChangesFilters & lFilter) != 0)
                    {
                        NotifyFilters lChangeFilter = lFilter;
                        FileSystemWatcher lWatcher = CreateWatcher(lChangeFilter);
                        lWatcher.Changed += (aSender, aArgs) => Raise(GetChangedEvent(lChangeFilter), (FileSystemWatcher)aSender, aArgs, ArgumentType.FileSystem, lChangeFilter);
                        mWatchers.Add(lWatcher);
                    }
                }
            }

            WatcherChangeTypes lOperations = mWatcherInfo.WatchesFilters & (WatcherChangeTypes.Created | WatcherChangeTypes.Deleted | WatcherChangeTypes.Renamed);
            if (lOperations != 0)
            {
                FileSystemWatcher lWatcher = CreateWatcher(NotifyFilters.FileName | NotifyFilters.DirectoryName);
                if ((lOperations & WatcherChangeTypes.Created) != 0)
                    lWatcher.Created += (aSender, aArgs) => Raise(EventCreated, (FileSystemWatcher)aSender, aArgs, ArgumentType.FileSystem, 0);
                if ((lOperations & WatcherChangeTypes.Deleted) != 0)
                    lWatcher.Deleted += (aSender, aArgs) => Raise(EventDeleted, (FileSystemWatcher)aSender, aArgs, ArgumentType.FileSystem, 0);
                if ((lOperations & WatcherChangeTypes.Renamed) != 0)
                    lWatcher.Renamed += (aSender, aArgs) => Raise(EventRenamed, (FileSystemWatcher)aSender, aArgs, ArgumentType.Renamed, 0);
                lWatcher.Error += (aSender, aArgs) => Raise(EventError, (FileSystemWatcher)aSender, aArgs, ArgumentType.Error, 0);
                mWatchers.Add(lWatcher);
            }
        }

        private FileSystemWatcher CreateWatcher(NotifyFilters aFilter)
        {
            var lWatcher = new FileSystemWatcher(mWatcherInfo.WatchPath, string.IsNullOrEmpty(mWatcherInfo.FileFilter) ? "*.*" : mWatcherInfo.FileFilter)
            {
                IncludeSubdirectories = mWatcherInfo.IncludeSubFolders,
                NotifyFilter = aFilter,
                EnableRaisingEvents = false
            };

            if (mWatcherInfo.BufferKBytes > 0)
            {
                lWatcher.InternalBufferSize = mWatcherInfo.BufferKBytes * 1024;
            }

            return lWatcher;
        }

        private WatcherExEventHandler GetChangedEvent(NotifyFilters aFilter)
        {
            switch (aFilter)
            {
                case NotifyFilters.Attributes: return EventChangedAttribute;
                case NotifyFilters.CreationTime: return EventChangedCreationTime;
                case NotifyFilters.DirectoryName: return EventChangedDirectoryName;
                case NotifyFilters.FileName: return EventChangedFileName;
                case NotifyFilters.LastAccess: return EventChangedLastAccess;
                case NotifyFilters.LastWrite: return EventChangedLastWrite;
                case NotifyFilters.Security: return EventChangedSecurity;
                case NotifyFilters.Size: return EventChangedSize;
                default: return null;
            }
        }

        private void Raise(WatcherExEventHandler aHandler, FileSystemWatcher aWatcher, object aArgs, ArgumentType aArgType, NotifyFilters aFilter)
        {
            if (aHandler != null)
            {
                aHandler(this, new WatcherExEventArgs(aWatcher, aArgs, aArgType, aFilter));
            }
        }
    }
}

using System.IO;

namespace jaltaRen.Framework.Common.FileWatcher
{
    /// <summary>
    /// What a WatcherEx watches: the folder and file filter, the kinds of change (ChangesFilters)
    /// and the operations (WatchesFilters) that raise its events.
    /// </summary>
    public class WatcherInfo
    {
        public string WatchPath { get; set; }
        public string FileFilter { get; set; }
        public bool IncludeSubFolders { get; set; }
        public NotifyFilters ChangesFilters { get; set; }
        public WatcherChangeTypes WatchesFilters { get; set; }
        /// <summary>Milliseconds between checks that the watched path is still there.</summary>
        public int MonitorPathInterval { get; set; }
        /// <summary>Size of each watcher's internal buffer in KB; 0 keeps the default.</summary>
        public int BufferKBytes { get; set; }
    }
}

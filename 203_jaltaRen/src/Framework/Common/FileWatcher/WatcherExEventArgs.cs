using System.IO;

namespace jaltaRen.Framework.Common.FileWatcher
{
    public delegate void WatcherExEventHandler(object sender, WatcherExEventArgs e);

    /// <summary>
    /// The event data WatcherEx hands its handlers: the FileSystemWatcher that saw the change, its
    /// own event args in Arguments, their kind, and the change filter that caught it.
    /// </summary>
    public class WatcherExEventArgs : WatcherEventArgs
    {
        public WatcherExEventArgs(FileSystemWatcher watcher, object arguments, ArgumentType argType, NotifyFilters filter)
            : base(watcher, arguments, argType, filter)
        {
        }

        public WatcherExEventArgs(FileSystemWatcher watcher, object arguments, ArgumentType argType)
            : base(watcher, arguments, argType)
        {
        }
    }
}

/*
 * Groups a FileSystemWatcher with an untyped argument object, an ArgumentType tag and a
 * NotifyFilters value; unlike the usual event data, it does not derive from EventArgs.
 */
using System.IO;

namespace jaltaRen.Framework.Common.FileWatcher
{
    public class WatcherEventArgs 
    {
        public FileSystemWatcher Watcher { get; set; }

        public object Arguments { get; set; }

        public ArgumentType ArgType { get; set; }

        public NotifyFilters Filter { get; set; }

        public WatcherEventArgs(FileSystemWatcher watcher, object arguments, ArgumentType argType, NotifyFilters filter)
        {
            Watcher = watcher;
            Arguments = arguments;
            ArgType = argType;
            Filter = filter;

        }

        /// <summary>
        /// Without a filter argument, Filter defaults to NotifyFilters.Attributes.
        /// </summary>
        public WatcherEventArgs(FileSystemWatcher watcher, object arguments, ArgumentType argType)
        {
            Watcher = watcher;
            Arguments = arguments;
            ArgType = argType;
            Filter = NotifyFilters.Attributes;
        }
    }
}

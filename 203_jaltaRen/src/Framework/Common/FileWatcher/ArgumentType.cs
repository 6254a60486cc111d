/*
 * Tells which kind of object a watcher event's Arguments holds.
 */
namespace jaltaRen.Framework.Common.FileWatcher
{
    public enum ArgumentType
    {
        FileSystem,
        Renamed,
        Error,
        StandardEvent,
        PathAvailability
    }
}

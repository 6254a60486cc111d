/*
 * Signature for handlers receiving WatcherEventArgs from file watching.
 */
namespace jaltaRen.Framework.Common.FileWatcher
{
    public delegate void WatcherEventHandler(object sender, WatcherEventArgs e);
}

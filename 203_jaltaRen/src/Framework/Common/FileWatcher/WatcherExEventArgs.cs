namespace jaltaRen.Framework.Common.FileWatcher
{
    public delegate void WatcherExEventHandler(object sender, WatcherExEventArgs e);
}

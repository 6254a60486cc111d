/*
 * Signature for handlers notified with PathAvailablitiyEventArgs.
 */
namespace jaltaRen.Framework.Common.FileWatcher
{
    public delegate void PathAvailabilityHandler(object sender, PathAvailablitiyEventArgs e);
}

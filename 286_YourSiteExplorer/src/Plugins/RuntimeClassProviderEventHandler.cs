/*
 * Handler signature for events that carry RuntimeClassProviderEventArgs.
 */
namespace YourSiteExplorer.Plugins
{
    public delegate void RuntimeClassProviderEventHandler(object sender, RuntimeClassProviderEventArgs e);
}

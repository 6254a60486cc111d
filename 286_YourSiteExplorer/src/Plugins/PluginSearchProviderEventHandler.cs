/*
 * Handler signature for events that carry PluginSearchProviderEventArgs.
 */
namespace YourSiteExplorer.Plugins
{
    public delegate void PluginSearchProviderEventHandler(object sender , PluginSearchProviderEventArgs e);
}

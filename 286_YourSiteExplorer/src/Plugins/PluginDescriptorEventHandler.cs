/*
 * Handler signature for events that carry PluginDescriptorEventArgs.
 */
namespace YourSiteExplorer.Plugins
{
    public delegate void PluginDescriptorEventHandler(object sender, PluginDescriptorEventArgs e);
}

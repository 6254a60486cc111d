/*
 * A tree node that pairs one PluginDescriptor with its child links. The hosting engine builds
 * trees of dependencies or of dependents from these nodes and walks each node's children before
 * the node itself.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace YourSiteExplorer.Plugins
{
    public  class PluginDescriptorLink
    {
        private PluginDescriptor _descriptor;
        private List<PluginDescriptorLink> _links;

        public PluginDescriptorLink(PluginDescriptor descriptor)
        {
            _descriptor = descriptor;
            _links = new List<PluginDescriptorLink>();
        }

        public PluginDescriptor Descriptor
        {
            get { return _descriptor; }
        }

        public List<PluginDescriptorLink> Links
        {
            get { return _links; }
        }
    }
}

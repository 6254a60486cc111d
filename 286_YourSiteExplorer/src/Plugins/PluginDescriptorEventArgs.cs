/*
 * Carries one PluginDescriptor, fixed at construction and read-only afterwards, as the argument of
 * the hosting engine's plugin events.
 */
using System;
using System.Windows.Forms;

namespace YourSiteExplorer.Plugins
{
    public  class PluginDescriptorEventArgs : EventArgs
    {
        private PluginDescriptor _descriptor;

        public PluginDescriptorEventArgs(PluginDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        public PluginDescriptor Descriptor
        {
            get { return _descriptor; }
        }
    }
}

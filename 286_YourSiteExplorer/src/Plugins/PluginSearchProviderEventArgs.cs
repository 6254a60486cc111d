/*
 * Event data that carries one FileInfo, set by the constructor and read back through the read-only
 * File property.
 */
using System;
using System.IO;

namespace YourSiteExplorer.Plugins
{
    public class PluginSearchProviderEventArgs : EventArgs
    {
        private FileInfo _file;

        public PluginSearchProviderEventArgs(FileInfo file)
        {
            _file = file;
        }

        public FileInfo File 
        {
            get { return _file; }
        }
    }
}

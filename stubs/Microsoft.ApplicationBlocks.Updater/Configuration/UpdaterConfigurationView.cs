// Stand-in for Microsoft.ApplicationBlocks.Updater: where the updater keeps its files. BasePath is
// the appSetting "UpdaterBasePath", else the "Updater" folder beside the program.
using System;
using System.Configuration;
using System.IO;

namespace Microsoft.ApplicationBlocks.Updater.Configuration
{
    public class UpdaterConfigurationView
    {
        public string BasePath
        {
            get
            {
                string path = ConfigurationManager.AppSettings["UpdaterBasePath"];
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater") : path;
            }
        }
    }
}

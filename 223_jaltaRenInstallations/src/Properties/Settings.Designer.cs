using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Installations.Properties {
    using Common = jaltaRen.BAL.Settings.Common;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    [global::System.Configuration.SettingsProviderAttribute(typeof(jaltaRen.Framework.Common.Configuration.GlobalApplicationSettingsProvider))]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static readonly global::System.TimeSpan cDefaultupdateinterval = new global::System.TimeSpan(0, 10, 0);
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        private const string cUpdaterservicapplicationid = "{627ce24a-399a-4141-a86e-d7877a5aaaa7}";
        private const string cClientUpdaterManifestFilename = "ClientUpdaterManifest.xml";
        private const string cRemoteUpdaterManifestFilename = "RemoteUpdaterManifest.xml";
        private const string cProxyUpdaterManifestFilename = "ProxyUpdaterManifest.xml";
        private Applications mApplicationList;

        public Applications ApplicationList
        {
            get
            {
                if (this.mApplicationList == null)
                {
                    this.LoadApplications();
                }
                return this.mApplicationList;
            }
        }

        static Settings()
        {
            try 
            {
                Default.WatchConfiguration();
                var initializer = Default.DefaultSettingsInitializer;
            }
            catch (global::System.Exception ex) 
            {
                global::jaltaRen.Framework.Common.Logging.Logger.Log(global::jaltaRen.Framework.Common.Logging.Level.Warn, "Default.WatchConfiguration() failed: {0}", ex);
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSettingsInitializer")]
        public string DefaultSettingsInitializer {
            get {
                string defaultInitializer = "DefaultSettingsInitializer";
                try
                {
                    defaultInitializer = this["DefaultSettingsInitializer"] as string;
                }
                catch (global::System.Configuration.SettingsPropertyNotFoundException) 
                {
                }
                return defaultInitializer;
            }
        }

        /// <summary>
        /// Loads the application list from the updater manifests.
        /// </summary>
        private void LoadApplications()
        {
            try
            {
                string manifestUriFormat = string.Format("{0}/ccmweb/applications/{{0}}", Common.UpdaterSourceUrl);
                var manifestFileNamesToStore = new List<string>();
                if (RemoteServer.Installed)
                {
                    Logger.Log(Level.Info, "loadApplication detected remote server");
                    manifestFileNamesToStore.Add(cRemoteUpdaterManifestFilename);
                    if (Common.FeatureList[DraleLioFeature.ProxyUpdater])
                    {
                        Logger.Log(Level.Info, "Proxy Updater enabled.  Fetching proxy updater manifest");
                        manifestFileNamesToStore.Add(cProxyUpdaterManifestFilename);
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "loadApplication detected client component pack");
                    manifestFileNamesToStore.Add(cClientUpdaterManifestFilename);
                }

                StoreManifestFromServer(string.Format(manifestUriFormat, cClientUpdaterManifestFilename));
                StoreManifestFromServer(string.Format(manifestUriFormat, cRemoteUpdaterManifestFilename));
                StoreManifestFromServer(string.Format(manifestUriFormat, cProxyUpdaterManifestFilename));

                var adapters = new List<Application>();
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Applications));
                foreach (var manifestFileName in manifestFileNamesToStore)
                {
                    string manifestFileUri = string.Format("{0}/ccmweb/applications/{1}", Common.UpdaterSourceUrl, manifestFileName);
                    Logger.Log(Level.Info, "Attempting to load control manifest from: {0}", manifestFileUri);
                    using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(manifestFileUri))
                    {
                        IEnumerable<Application> applications = ((Applications)serializer.Deserialize(reader)).Cast<Application>();
                        foreach (Application application in applications)
                        {
                            application.ManifestString = Common.UpdaterSourceUrl + application.ManifestUri.AbsolutePath;
                        }
                        adapters.AddRange(applications);
                    }
                }

                var sortedadapters = adapters.Where(app => app.Id.Equals(cUpdaterservicapplicationid))
                                                .Concat(adapters.Where(a => !a.Id.Equals(cUpdaterservicapplicationid)))
                                                .ToList();
                this.mApplicationList = new Applications(sortedadapters);

                Logger.Log(Level.Info, "******************************************************************");
                Logger.Log(Level.Info, "Manifest loaded.  Found {0} updater items", this.mApplicationList.Count);
                Logger.Log(Level.Info, "******************************************************************");
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error loading and deserializing applications list: {0}", ex);
            }
        }

        private void StoreManifestFromServer(string clientManifest)
        {
            if (Common.FeatureList[DraleLioFeature.ProxyUpdater])
            {
                Logger.Log(Level.Info, "Proxy Updater enabled.  Storing client/remote manifests");
                string manifestFileName = clientManifest.Substring(clientManifest.LastIndexOf('/') + 1);
                string fileStoreDirectory = global::System.IO.Path.Combine(Common.InstallDir, @"Websites\RemoteZENVAFENWeb\Applications");
                if (!global::System.IO.Directory.Exists(fileStoreDirectory))
                {
                    global::System.IO.Directory.CreateDirectory(fileStoreDirectory);
                }
                string downloadFileName = global::System.IO.Path.Combine(fileStoreDirectory, manifestFileName);
                using (var client = new global::System.Net.WebClient())
                {
                    client.DownloadFile(clientManifest, downloadFileName);
                }
            }
        }

        internal static Guid GetInitialManifestId(string manifestUri)
        {
            Guid initialManifestId;
            Microsoft.ApplicationBlocks.Updater.ManifestManager mManifestManager = new Microsoft.ApplicationBlocks.Updater.ManifestManager();
            int indexOfFileName;
            string manifestFilename = manifestUri;

            indexOfFileName = manifestFilename.LastIndexOf("/");
            manifestFilename = manifestFilename.Substring(indexOfFileName + 1);
            var initialManifest = string.Format(@"{0}Services\UpdaterService\UpdaterService Files\InitialManifests\{1}", Common.InstallDir, manifestFilename);
            if (global::System.IO.File.Exists(initialManifest))
            {
                try
                {
                    initialManifestId = mManifestManager.GetManifest(initialManifest).ManifestId;
                }
                catch
                {
                    Logger.Log(Level.Info, "Initial manifest does not exist, setting default.");
                    initialManifestId = Guid.Empty;
                }
            }
            else
            {
                Logger.Log(Level.Info, "Initial manifest does not exist, setting default.");
                return Guid.Empty;
            }
            return initialManifestId;
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:02:00")]
        public global::System.TimeSpan DebugInterval {
            get {
                return ((global::System.TimeSpan)(this["DebugInterval"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeleteAllPerformanceCounterCategoriesBeforeCreating {
            get {
                return ((bool)(this["DeleteAllPerformanceCounterCategoriesBeforeCreating"]));
            }
            set {
                this["DeleteAllPerformanceCounterCategoriesBeforeCreating"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://{0}:{1}/WCFStreamingService.svc")]
        public string ClientEndpointAddress {
            get {
                return ((string)(this["ClientEndpointAddress"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:10:00")]
        public global::System.TimeSpan ReleaseInterval {
            get {
                return ((global::System.TimeSpan)(this["ReleaseInterval"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        public global::System.TimeSpan IntervalToWaitForMainThreadToStop {
            get {
                return ((global::System.TimeSpan)(this["IntervalToWaitForMainThreadToStop"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MaxFailedHashValidationBeforeBlocked {
            get {
                return ((int)(this["MaxFailedHashValidationBeforeBlocked"]));
            }
        }
    }
}

using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Configuration.EnterpriseServices.Client;


using DraleLio.Installer.Core.Actions;
using DraleLio.Installer.Core.Utilities;
using jaltaRen.Security.Cryptography;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using jaltaRen.BAL.Settings;

namespace DraleLio.Installer.Core
{
    /// <summary>
    /// Product line of the deployment.
    /// </summary>
    public enum BusinessStream
    {
        Elderix,
        Microsoft,
        Neutral
    }
}

namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// Data that carries a feature selector.
    /// </summary>
    public interface IEnableFeatureData
    {
        SelectorData SelectorData { get; set; }
    }

    /// <summary>
    /// The deployment that a workflow file describes (its pages, data, pre-requisites and
    /// deployment steps), read from and written to the file as XML. Written from its callers and
    /// IConfigurationData: the class was in no file.
    /// </summary>
    public class ConfigurationData : IConfigurationData
    {
        private readonly CryptoProvider mCryptoProvider = new CryptoProvider();

        public string DeploymentName { get; set; }
        public string Version { get; set; }
        public string SCUVersion { get; set; }
        public DeploymentType DeploymentType { get; set; }
        public bool UninstallMode { get; set; }
        public List<BaseData> Data { get; set; } = new List<BaseData>();
        public BusinessStream BusinessStream { get; set; }
        public string BackgroundColor { get; set; }
        public bool SilentMode { get; set; }
        public bool CloudInstance { get; set; }
        public string GcpInstance { get; set; }
        public string GcpProject { get; set; }
        public string GcpZone { get; set; }
        [XmlIgnore]
        public IList<UpdaterPackageEnum> UpdaterPackagesToRepackage { get; set; } = new List<UpdaterPackageEnum>();
        public bool ContinueFromLastRun { get; set; }
        public List<PageInfo> Pages { get; set; } = new List<PageInfo>();
        [XmlIgnore]
        public CryptoProvider CryptoProvider => mCryptoProvider;
        public ActionList PreReqs { get; set; } = new ActionList();
        public ActionList SslTasks { get; set; } = new ActionList();
        public ActionList DeploymentSteps { get; set; } = new ActionList();
        public List<RunningProcess> ProcessesToShutDown { get; set; } = new List<RunningProcess>();
        public ProxyTransport TransportType { get; set; }
        public string RequiresPackage { get; set; }
        public string HotfixNumber { get; set; }
        public bool IsHighAvailability { get; set; }
        public bool IsComputerNameChanged { get; set; }
        public bool? DisableLdapSearching { get; set; }

        /// <summary>
        /// A product is installed and this deployment is of a later version.
        /// </summary>
        [XmlIgnore]
        public bool IsUpgrade => InstalledVersion != null && DeploymentVersion != null && DeploymentVersion > InstalledVersion;

        /// <summary>
        /// The installed product is of this deployment's version.
        /// </summary>
        [XmlIgnore]
        public bool IsApplied => InstalledVersion != null && DeploymentVersion != null && DeploymentVersion.Equals(InstalledVersion);

        /// <summary>
        /// No product is installed yet.
        /// </summary>
        [XmlIgnore]
        public bool IsFreshInstall => string.IsNullOrEmpty(SettingsCommonWrapper.ProductVersion);

        /// <summary>
        /// Whether the workflow browser lets this deployment run: a hotfix needs this installer's
        /// version, the server installed and the hotfix not yet applied; any other deployment needs
        /// a clean system, or an installed version it may upgrade from (valid path, not newer
        /// than this installer). SetupGUI's tooltips name the reason when it is false.
        /// </summary>
        [XmlIgnore]
        public bool CanApply => DeploymentType == DeploymentType.Hotfix
            ? VersionUtility.CheckDoesVersionOfInstallerMatchVersionOf() && Server.Installed && !Hotfix.HasBeenApplied(HotfixNumber)
            : IsFreshInstall || (VersionUtility.IsValidUpgradeableVersion()
                && !VersionUtility.CheckIsVersionOfInstallerLessThanVersionOfSystem() && VersionUtility.IsValidUpgradePath());

        private System.Version DeploymentVersion => ParseVersion(Version);

        private static System.Version InstalledVersion => ParseVersion(SettingsCommonWrapper.ProductVersion);

        private static System.Version ParseVersion(string value)
        {
            System.Version version;
            return System.Version.TryParse(value, out version) ? version : null;
        }

        public T GetDataForType<T>()
        {
            return Data.OfType<T>().FirstOrDefault();
        }

        public bool IsFeatureSelected(string featurename)
        {
            var features = GetDataForType<EnableFeatureData>();
            return features != null && features.SelectorData != null && features.SelectorData.ItemDetails != null
                && features.SelectorData.ItemDetails.Any(item => item.Selected && item.Identifier.ToString().Equals(featurename, StringComparison.OrdinalIgnoreCase));
        }

        public static ConfigurationData Read(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                return (ConfigurationData)CreateSerializer().Deserialize(stream);
            }
        }

        public static void Write(string file, IConfigurationData data)
        {
            using (var stream = File.Create(file))
            {
                CreateSerializer().Serialize(stream, data);
            }
        }

        /// <summary>
        /// The kinds of page data a workflow may hold are every BaseData of this assembly.
        /// </summary>
        private static XmlSerializer CreateSerializer()
        {
            Type[] types;
            try
            {
                types = typeof(BaseData).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(type => type != null).ToArray();
            }
            return new XmlSerializer(typeof(ConfigurationData),
                types.Where(type => type.IsPublic && !type.IsAbstract && typeof(BaseData).IsAssignableFrom(type)).ToArray());
        }
    }
}

/*
 * Contract for a deployment's configuration, implemented by ConfigurationData, which reads and
 * writes it as XML. Tasks in this document read UninstallMode and call GetDataForType through
 * GlobalData.ConfigurationData.
 */
using jaltaRen.Framework.Common.DraleLioSetup;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Collections.Generic;
using DraleLio.Installer.Core.Actions;
using jaltaRen.Security.Cryptography;
using System;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace DraleLio.Installer.Core.Data
{
    public interface IConfigurationData
    {
        string DeploymentName { get; set; }

        string Version { get; set; }

        string SCUVersion { get; set; }

        DeploymentType DeploymentType { get; set; }

        /// <summary>
        /// When this is true, the Elasticsearch tasks either skip themselves or switch to uninstall
        /// work.
        /// </summary>
        bool UninstallMode { get; set; }

        List<BaseData> Data { get; set; }

        BusinessStream BusinessStream { get; set; }

        string BackgroundColor { get; set; }

        bool SilentMode { get; set; }

        bool CloudInstance { get; set; }

        string GcpInstance { get; set; }

        string GcpProject { get; set; }

        string GcpZone { get; set; }

        IList<UpdaterPackageEnum> UpdaterPackagesToRepackage { get; set; }

        bool ContinueFromLastRun { get; set; }

        List<PageInfo> Pages { get; set; }

        CryptoProvider CryptoProvider { get; }

        ActionList PreReqs { get; set; }

        ActionList SslTasks { get; set; }
        ActionList DeploymentSteps { get; set; }

        List<RunningProcess> ProcessesToShutDown { get; set; }

        ProxyTransport TransportType { get; set; }

        string RequiresPackage { get; set; }

        string HotfixNumber { get; set; }

        /// <summary>
        /// In ConfigurationData, IsUpgrade, IsApplied and IsFreshInstall are computed, not stored.
        /// The first two compare parsed version strings, and a fresh install means no product
        /// version is recorded.
        /// </summary>
        bool IsUpgrade { get; }
        bool IsApplied { get; }       
        bool IsHighAvailability { get; set; }
        bool IsFreshInstall { get; }

        /// <summary>
        /// Returns the first item of type T in Data, or the default value when none matches.
        /// </summary>
        T GetDataForType<T>();
        /// <summary>
        /// Returns whether a selected feature's identifier matches the name, ignoring case.
        /// </summary>
        bool IsFeatureSelected(string featurename);

        bool IsComputerNameChanged { get; set; }

        bool? DisableLdapSearching { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Settings shared by every ZENVAFEN component on this machine, kept as values of the
	/// HKLM "Common" key beside the Client, Server and Router keys. A value never written reads as
	/// empty, false or 0.
	/// </summary>
	public class Common
	{
		internal const string c_COMMON_REGISTRY_SUBKEY = @"Common";
		internal const string c_FEATURES_SUBKEY = @"Common\Features";

		private static readonly object mFeatureLock = new object();
		private static Dictionary<jaltaRen.ZENVAFEN.DraleLioFeature, bool> mFeatureList;

		internal static object GetValue(string subKey, string name, object defaultValue)
		{
			RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + subKey);
			return key == null ? defaultValue : key.GetValue(name, defaultValue);
		}

		internal static void SetValue(string subKey, string name, object value)
		{
			RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + subKey).SetValue(name, value);
		}

		private static string Get(string name) { return Convert.ToString(GetValue(c_COMMON_REGISTRY_SUBKEY, name, string.Empty)); }
		private static bool GetBool(string name) { return Convert.ToBoolean(GetValue(c_COMMON_REGISTRY_SUBKEY, name, false)); }
		private static int GetInt(string name) { return Convert.ToInt32(GetValue(c_COMMON_REGISTRY_SUBKEY, name, 0)); }
		private static void Set(string name, object value) { SetValue(c_COMMON_REGISTRY_SUBKEY, name, value); }

		/// <summary>
		/// Whether Windows Media Player's control is registered on this machine, so a form can host
		/// it to play prompts (AudioForm); without it the prompts are listed but not played.
		/// </summary>
		public static bool IsWindowsMediaPlayerInstalled
		{
			get
			{
				using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\{6BF52A52-394A-11d3-B153-00C04F79FAA6}"))
				{
					return key != null;
				}
			}
		}

		public static string InstallDir { get { return Get("InstallDir"); } set { Set("InstallDir", value); } }
		/// <summary>The installer's cache of deployment workflows (*.deploy, the "Repair ..." files it relaunches).</summary>
		public static string ProgramDataDraleLioSetup { get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DraleLioSetup"); } }
		public static string ElasticDataDir { get { return Get("ElasticDataDir"); } set { Set("ElasticDataDir", value); } }
		public static string ElasticLogsDir { get { return Get("ElasticLogsDir"); } set { Set("ElasticLogsDir", value); } }
		public static bool ElasticTLS { get { return GetBool("ElasticTLS"); } set { Set("ElasticTLS", value); } }
		public static bool CustomWorkHasBeenDone { get { return GetBool("CustomWorkHasBeenDone"); } set { Set("CustomWorkHasBeenDone", value); } }
		public static bool GCPInstance { get { return GetBool("GCPInstance"); } set { Set("GCPInstance", value); } }
		public static string GCPZone { get { return Get("GCPZone"); } set { Set("GCPZone", value); } }
		public static string GCPProject { get { return Get("GCPProject"); } set { Set("GCPProject", value); } }
		public static string IVRSharedDir { get { return Get("IVRSharedDir"); } set { Set("IVRSharedDir", value); } }
		public static string IvrNetworkShared { get { return Get("IvrNetworkShared"); } set { Set("IvrNetworkShared", value); } }
		public static string MediaNetworkShared { get { return Get("MediaNetworkShared"); } set { Set("MediaNetworkShared", value); } }
		public static string WorkflowDir { get { return Get("WorkflowDir"); } set { Set("WorkflowDir", value); } }
		/// <summary>The folders of a language's system and speech prompts: MediaDir\System\en-US and MediaDir\Speech\en-US.</summary>
		public static string GetSystemMediaDir(jaltaRen.Lookup.Languages aLanguage) { return global::System.IO.Path.Combine(MediaDir, "System", jaltaRen.Framework.Common.StringEnum.GetStringValue(aLanguage)); }
		public static string GetSpeechMediaDir(jaltaRen.Lookup.Languages aLanguage) { return global::System.IO.Path.Combine(MediaDir, "Speech", jaltaRen.Framework.Common.StringEnum.GetStringValue(aLanguage)); }
		public static string ProductVersion { get { return Get("ProductVersion"); } set { Set("ProductVersion", value); } }
		public static string ServerVersion { get { return Get("ServerVersion"); } set { Set("ServerVersion", value); } }
		public static string ServerInformationalVersion { get { return Get("ServerInformationalVersion"); } set { Set("ServerInformationalVersion", value); } }
		public static string ServicePackLevel { get { return Get("ServicePackLevel"); } set { Set("ServicePackLevel", value); } }
		public static DraleLioPlatform DraleLioPlatform { get { return (DraleLioPlatform)GetInt("DraleLioPlatform"); } set { Set("DraleLioPlatform", (int)value); } }
		/// <summary>
		/// The features a server install of this platform selects from the start (the installer's
		/// feature page): the SIP contact-center platform brings the SIP feature; the page's own
		/// platform rules lock or clear the rest.
		/// </summary>
		public static List<jaltaRen.ZENVAFEN.DraleLioFeature> GetFeaturesAssociatedWithPlatform(DraleLioPlatform platform)
		{
			var features = new List<jaltaRen.ZENVAFEN.DraleLioFeature>();
			if (platform == DraleLioPlatform.SIP)
				features.Add(jaltaRen.ZENVAFEN.DraleLioFeature.SIP);
			return features;
		}
		public static string PreviousVersion { get { return Get("PreviousVersion"); } set { Set("PreviousVersion", value); } }
		public static string LogsDir { get { return Get("LogsDir"); } set { Set("LogsDir", value); } }
		public static bool IsMassTransitReady { get { return GetBool("MassTransitReady"); } set { Set("MassTransitReady", value); } }
		public static string DataDir { get { return Get("DataDir"); } set { Set("DataDir", value); } }
		public static string BackupDir { get { return Get("BackupDir"); } set { Set("BackupDir", value); } }
		public static string MultimediaStoragePath { get { return Get("MultimediaStoragePath"); } set { Set("MultimediaStoragePath", value); } }
		public static string ComputerName { get { return Get("ComputerName"); } set { Set("ComputerName", value); } }
		public static bool IsServer { get { return GetBool("IsServer"); } set { Set("IsServer", value); } }
		public static string WorkflowCompiledDir { get { return Get("WorkflowCompiledDir"); } set { Set("WorkflowCompiledDir", value); } }
		public static string WorkflowActivityDir { get { return Get("WorkflowActivityDir"); } set { Set("WorkflowActivityDir", value); } }
		public static string MediaDir { get { return Get("MediaDir"); } set { Set("MediaDir", value); } }
		public static string IVRSongDir { get { return Get("IVRSongDir"); } set { Set("IVRSongDir", value); } }
		public static string IvrDirName { get { return Get("IvrDirName"); } set { Set("IvrDirName", value); } }
		/// <summary>The web server the updaters fetch their manifests and files from (".../ccmweb/applications/...").</summary>
		public static string UpdaterSourceUrl { get { return Get("UpdaterSourceUrl"); } set { Set("UpdaterSourceUrl", value); } }
		/// <summary>The site's key from its licence, kept for usage reporting; empty when reporting is anonymous.</summary>
		public static string SiteKey { get { return Get("SiteKey"); } set { Set("SiteKey", value); } }
		public static bool ClientAutoUpdate { get { return GetBool("ClientAutoUpdate"); } set { Set("ClientAutoUpdate", value); } }
		public static string ReportingDir { get { return Get("ReportingDir"); } set { Set("ReportingDir", value); } }
		public static string SyncDir { get { return System.IO.Path.Combine(ReportingDir, "SyncReports"); } }
		public static string FlexDir { get { return Get("FlexDir"); } set { Set("FlexDir", value); } }
		public static string FlexibleReportsRDLDir { get { return Get("FlexibleReportsRDLDir"); } set { Set("FlexibleReportsRDLDir", value); } }
		public static string MediaServersEnterpriseComputerName { get { return Get("MediaServersEnterpriseComputerName"); } set { Set("MediaServersEnterpriseComputerName", value); } }
		public static string MediaServersEnterpriseIpAddress { get { return Get("MediaServersEnterpriseIpAddress"); } set { Set("MediaServersEnterpriseIpAddress", value); } }
		public static string EnterpriseServicesUrl { get { return Get("EnterpriseServicesUrl"); } set { Set("EnterpriseServicesUrl", value); } }
		public static string EnterpriseIPAddress { get { return Get("EnterpriseIPAddress"); } set { Set("EnterpriseIPAddress", value); } }
		/// <summary>The updater server the installer was given, when it is not the enterprise server (the installer's remote server page and command line).</summary>
		public static string UpdaterIPAddress { get { return Get("UpdaterIPAddress"); } set { Set("UpdaterIPAddress", value); } }
		public static bool UpdaterIPAddressSpecified { get { return !string.IsNullOrEmpty(UpdaterIPAddress); } }
		/// <summary>The path the installer's remote server page asks the enterprise web server for to test the connection (empty: the site's root).</summary>
		public static string EnterpriseClientTestUrlPath { get { return Get("EnterpriseClientTestUrlPath"); } set { Set("EnterpriseClientTestUrlPath", value); } }
		/// <summary>Stored as 0/1, as 356's registry wrapper writes it and Authentication reads it.</summary>
		public static bool SSL { get { return GetBool("SSL"); } set { Set("SSL", value ? 1 : 0); } }
		/// <summary>The installed language (a Lookup.Languages value), which new employees take.</summary>
		public static int Language { get { return GetInt("Language"); } set { Set("Language", value); } }
		public static int CloudLinkGatewayListeningPortYSE { get { return GetInt("CloudLinkGatewayListeningPortYSE"); } set { Set("CloudLinkGatewayListeningPortYSE", value); } }
		public static int CloudLinkGatewayListeningPortCCC { get { return GetInt("CloudLinkGatewayListeningPortCCC"); } set { Set("CloudLinkGatewayListeningPortCCC", value); } }
		public static int CloudLinkGatewayListeningPortFLEX { get { return GetInt("CloudLinkGatewayListeningPortFLEX"); } set { Set("CloudLinkGatewayListeningPortFLEX", value); } }
		public static int CloudLinkGatewayListeningPortWFS { get { return GetInt("CloudLinkGatewayListeningPortWFS"); } set { Set("CloudLinkGatewayListeningPortWFS", value); } }
		public static int CloudLinkGatewayListeningPortInspectors { get { return GetInt("CloudLinkGatewayListeningPortInspectors"); } set { Set("CloudLinkGatewayListeningPortInspectors", value); } }
		public static int CloudLinkGatewayListeningPortForecasting { get { return GetInt("CloudLinkGatewayListeningPortForecasting"); } set { Set("CloudLinkGatewayListeningPortForecasting", value); } }

		/// <summary>
		/// The licensed features, one value a feature under Common\Features. The same dictionary is
		/// handed out on every read; setting it writes every entry back.
		/// </summary>
		public static Dictionary<jaltaRen.ZENVAFEN.DraleLioFeature, bool> FeatureList
		{
			get
			{
				lock (mFeatureLock)
				{
					if (mFeatureList == null)
					{
						var features = new Dictionary<jaltaRen.ZENVAFEN.DraleLioFeature, bool>();
						RegistryKey key = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_FEATURES_SUBKEY);
						if (key != null)
						{
							foreach (string name in key.GetValueNames())
							{
								jaltaRen.ZENVAFEN.DraleLioFeature feature;
								if (Enum.TryParse(name, true, out feature))
									features[feature] = Convert.ToBoolean(key.GetValue(name, false));
							}
						}
						mFeatureList = features;
					}
					return mFeatureList;
				}
			}
			set
			{
				lock (mFeatureLock)
				{
					foreach (var entry in value)
						SetValue(c_FEATURES_SUBKEY, entry.Key.ToString(), entry.Value);
					mFeatureList = value;
				}
			}
		}

		/// <summary>
		/// Deletes the common settings key with its subkeys (features among them), as an uninstall does.
		/// </summary>
		public static void DeleteAllKeys(IRegistryManager registryManager)
		{
			registryManager.DeleteSubKeyTree32Bit(RegistryHive.LocalMachine, Router.c_REGISTRY_SUBKEY_BASE + c_COMMON_REGISTRY_SUBKEY);
			lock (mFeatureLock)
				mFeatureList = null;
		}
	}
}

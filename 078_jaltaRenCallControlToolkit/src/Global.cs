/*
 * Holds toolkit-wide settings as public static fields that a static constructor fills once from
 * configuration through Utility, with a default for each missing key. The cache options fall back
 * to CacheOption.Never when the configured text is not a member name. After all values are set,
 * the constructor logs each one as a verbose entry.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.CallControl.Toolkit
{
	
	public static class Global
	{
		#region Configuration options

		/// <summary>
		/// The maximum time for the CTI Toolkit to wait for a device
		/// configuration to load.
		/// </summary>
		public static int ConfigurationLoadTimeout;

		public static int ConsultationCallEstablishedTimeout;

		public static int ConsultationCallDeliveredTimeout;

		/// <summary>
		/// Keys compare case-insensitively, so "Error" and "error" are the same logging type.
		/// </summary>
		public static Dictionary<string, string> LoggingType = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

		public static string LoggingPath;

		public static string LoggingFile;

		public static bool LoggingEnabled;

		public static CacheOption CacheLoad;

		public static CacheOption CacheSave;

		public static string CachePath;

		public static string CacheFile;

		#endregion

		static Global()
		{
			ConfigurationLoadTimeout = Utility.GetConfigurationValueAsInteger("Toolkit.Configuration.LoadTimeout", 60);

			ConsultationCallEstablishedTimeout = Utility.GetConfigurationValueAsInteger("Toolkit.ConsultationCallEstablishedTimeout", 20);
			ConsultationCallDeliveredTimeout = Utility.GetConfigurationValueAsInteger("Toolkit.ConsultationCallDeliveredTimeout", 10);

			string configValue;

			// Logging supports multiple types of output as configured in App.Config
			string loggingType = Utility.GetConfigurationValue("Toolkit.Logging.Type", "error|warning|information");
			if (!string.IsNullOrEmpty(loggingType))
			{
				// Splits the value on '|', for example "error|warning" becomes two keys. A
				// repeated type, including one that differs only in case, makes Add throw inside
				// the static constructor. An empty segment such as in "error||warning" adds an
				// empty key.
				foreach (string type in loggingType.Split('|'))
				{
					LoggingType.Add(type, type);
				}
			}

			LoggingPath = Utility.GetConfigurationValue("Toolkit.Logging.Path", ".");
			LoggingFile = Utility.GetConfigurationValue("Toolkit.Logging.File", string.Empty);
			// The default file name is empty, so logging is off unless Toolkit.Logging.File is
			// configured and at least one type is listed.
			LoggingEnabled = !string.IsNullOrEmpty(LoggingFile) && LoggingType.Count > 0;

			// Cache loading enables or disables loading the DSYourSite from a previous cached version, if available
			configValue = Utility.GetConfigurationValue("Toolkit.Cache.Load", "Never");
			// Enum.IsDefined matches names case-sensitively, so text that differs from a member
			// name only in case yields Never, and the ignore-case flag passed to Parse never
			// changes the result.
			CacheLoad = Enum.IsDefined(typeof(CacheOption), configValue) ? (CacheOption)Enum.Parse(typeof(CacheOption), configValue, true) : CacheOption.Never;

			// Cache saving enables or disables saving the DSYourSite from CTI Server
			configValue = Utility.GetConfigurationValue("Toolkit.Cache.Save", "Never");
			CacheSave = Enum.IsDefined(typeof(CacheOption), configValue) ? (CacheOption)Enum.Parse(typeof(CacheOption), configValue, true) : CacheOption.Never;

			CachePath = Utility.GetConfigurationValue("Toolkit.Cache.Path", ".");
			CacheFile = Utility.GetConfigurationValue("Toolkit.Cache.File", "DSYourSite.cache.xml");

			// These entries are written only after every field above has its final value.
			Utility.LogVerbose("************************************************************");
			Utility.LogVerbose("CTI Developer Toolkit configured settings:");
			Utility.LogVerbose(string.Format("  Toolkit.Configuration.LoadTimeout = \"{0}\"", ConfigurationLoadTimeout));
			Utility.LogVerbose(string.Format("  Toolkit.ConsultationCallEstablishedTimeout = \"{0}\"", ConsultationCallEstablishedTimeout));
			Utility.LogVerbose(string.Format("  Toolkit.ConsultationCallDeliveredTimeout = \"{0}\"", ConsultationCallDeliveredTimeout));
			Utility.LogVerbose(string.Format("  Toolkit.Logging.Type = \"{0}\"", loggingType));
			Utility.LogVerbose(string.Format("  Toolkit.Logging.Path = \"{0}\"", LoggingPath));
			Utility.LogVerbose(string.Format("  Toolkit.Logging.File = \"{0}\"", LoggingFile));
			Utility.LogVerbose(string.Format("  Toolkit.Cache.Load = \"{0}\"", CacheLoad));
			Utility.LogVerbose(string.Format("  Toolkit.Cache.Save = \"{0}\"", CacheSave));
			Utility.LogVerbose(string.Format("  Toolkit.Cache.Path = \"{0}\"", CachePath));
			Utility.LogVerbose(string.Format("  Toolkit.Cache.File = \"{0}\"", CacheFile));
			Utility.LogVerbose("------------------------------------------------------------");
		}
	}
}

using System;

namespace jaltaRen.BAL.Settings
{
	/// <summary>
	/// Settings of the ZENVAFEN server on this machine, kept as values of the HKLM "Server" key.
	/// A value never written reads as empty or false.
	/// </summary>
	public class Server
	{
		internal const string c_SERVER_REGISTRY_SUBKEY = @"Server";

		private static string Get(string name) { return Convert.ToString(Common.GetValue(c_SERVER_REGISTRY_SUBKEY, name, string.Empty)); }
		private static void Set(string name, object value) { Common.SetValue(c_SERVER_REGISTRY_SUBKEY, name, value); }

		public static bool Installed
		{
			get { return Convert.ToBoolean(Common.GetValue(c_SERVER_REGISTRY_SUBKEY, "Installed", false)); }
			set { Set("Installed", value); }
		}

		/// <summary>
		/// Whether an idle event that arrives for a line in its PF work timer is ignored (VoiceExtn).
		/// </summary>
		public static bool IgnoreOrphanedIdleDuringWorktimer
		{
			get { return Convert.ToBoolean(Common.GetValue(c_SERVER_REGISTRY_SUBKEY, "IgnoreOrphanedIdleDuringWorktimer", false)); }
			set { Set("IgnoreOrphanedIdleDuringWorktimer", value); }
		}

		public static string InstallDir { get { return Get("InstallDir"); } set { Set("InstallDir", value); } }
		public static string ConnectionString { get { return Get("ConnectionString"); } set { Set("ConnectionString", value); } }
		public static string MCCConnectionString { get { return Get("MCCConnectionString"); } set { Set("MCCConnectionString", value); } }
		public static string BackupFilePath { get { return Get("BackupFilePath"); } set { Set("BackupFilePath", value); } }
		public static string SqlDir { get { return Get("SqlDir"); } set { Set("SqlDir", value); } }
		public static string FreeSwitchConfDir { get { return Get("FreeSwitchConfDir"); } set { Set("FreeSwitchConfDir", value); } }
		public static string FreeSwitchLogsDir { get { return Get("FreeSwitchLogsDir"); } set { Set("FreeSwitchLogsDir", value); } }
		public static string ReplyTemplateLocation { get { return Get("ReplyTemplateLocation"); } set { Set("ReplyTemplateLocation", value); } }
		public static string ADUsername { get { return Get("ADUsername"); } set { Set("ADUsername", value); } }
		public static string ADPassword { get { return Get("ADPassword"); } set { Set("ADPassword", value); } }
		public static string ElasticsearchUsername { get { return Get("ElasticsearchUsername"); } set { Set("ElasticsearchUsername", value); } }
		public static string ElasticsearchPassword { get { return Get("ElasticsearchPassword"); } set { Set("ElasticsearchPassword", value); } }
		public static string TimeZone { get { return Get("TimeZone"); } set { Set("TimeZone", value); } }
		public static string Country { get { return Get("Country"); } set { Set("Country", value); } }
		public static string LastScriptRun { get { return Get("LastScriptRun"); } set { Set("LastScriptRun", value); } }
		public static string LanguageCode { get { return Get("LanguageCode"); } set { Set("LanguageCode", value); } }
		public static string MigrateToMCCSimplifiedConfiguration { get { return Get("MigrateToMCCSimplifiedConfiguration"); } set { Set("MigrateToMCCSimplifiedConfiguration", value); } }
		public static string CloudlinkClientId { get { return Get("CloudlinkClientId"); } set { Set("CloudlinkClientId", value); } }
		public static string CloudlinkClientSecret { get { return Get("CloudlinkClientSecret"); } set { Set("CloudlinkClientSecret", value); } }
		/// <summary>
		/// Records that a full synchronization ran for this server version: "True" under the
		/// MiXMLSync key, in a value named by Common.ServerVersion (earlier versions' values stay).
		/// </summary>
		public static void SetHasExecutedFullSyncForCurrentVersion() { Common.SetValue("MiXMLSync", Common.ServerVersion, "True"); }
		public static string AdminEmailAddress { get { return Get("AdminEmailAddress"); } set { Set("AdminEmailAddress", value); } }
		public static Guid CountryId
		{
			get { Guid id; return Guid.TryParse(Get("CountryId"), out id) ? id : Guid.Empty; }
			set { Set("CountryId", value.ToString()); }
		}
		public static bool CloudlinkDaemonConfigured
		{
			get { return Convert.ToBoolean(Common.GetValue(c_SERVER_REGISTRY_SUBKEY, "CloudlinkDaemonConfigured", false)); }
			set { Set("CloudlinkDaemonConfigured", value); }
		}
	}
}

/*
 * Exposes the ZENVAFEN "Common\" settings as typed properties and publishes them to COM through
 * the nested dispatch interface. Most getters read one value through the inherited GetValue with a
 * fallback. Directory getters pass the result through getFullFileLocationFromPath, which anchors
 * relative paths to InstallDir, so those paths depend on InstallDir being set. BaseURL and
 * WebSiteURL combine SSL and EnterpriseIPAddress, while DatabaseConnection opens the Enterprise
 * key itself. Instance hands out one lazily created shared object under a lock, though the public
 * constructors still allow separate instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Framework.Common.Registry;
namespace jaltaRen.Server.Registry
{
	/// <summary>
	/// The three GUIDs are the class, interface and event identifiers that COM clients bind to.
	/// They are repeated in ClassID, InterfaceID and EventID and on the nested interface, and must
	/// stay identical wherever they appear.
	/// </summary>
	[Guid("4BC27723-4EE1-425c-A953-89198005D3CB")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComClass("4BC27723-4EE1-425c-A953-89198005D3CB", "A0A78A92-E2CD-4eea-A1A3-F2201DB9EB95", "D6F0D3AC-E093-4c06-8BB3-51C6CA1D965F")]
	public class V46110ZENVAFENCommon : V46110ZENVAFENBase, V46110ZENVAFENCommon._V46110ZENVAFENCommon
	{
		public const string ClassID = "4BC27723-4EE1-425c-A953-89198005D3CB";

		public const string EventID = "D6F0D3AC-E093-4c06-8BB3-51C6CA1D965F";

		public const string InterfaceID = "A0A78A92-E2CD-4eea-A1A3-F2201DB9EB95";

		/// <summary>
		/// Returned when the Enterprise key cannot be opened; the DatabaseConnection getter repeats
		/// the same text as its GetValue default for a key that exists but lacks ConnectionString.
		/// </summary>
		protected const string S_DEFAULT_CONNECTION = "Data Source=.\\SQLEXPRESS;Initial Catalog=ZENVAFENData;Integrated Security=True";

		protected const string S_ENTERPRISE = "Enterprise\\";

		protected const string S_COMMON = "Common\\";

		protected const string S_DATABASE_CONNECTION = "ConnectionString";

		protected const string S_INSTALLDIR = "InstallDir";

		protected const string S_LOGSDIR = "LogsDir";

		protected const string S_DATADIRECTORY = "DataDir";

		protected const string S_BACKUPFILESDIRECTORY = "BackupFilesDirectory";

		protected const string S_PERSISTEDREPORTSDIRECTOR = "PersistedReportsDirectory";

		protected const string S_SOURCEDIRECTORY = "SourceDirectory";

		protected const string S_PRODUCTVERSION = "ServerVersion";

		protected const string S_ACCOUNTPASSWORD = "AccountPassword";

		protected const string S_ENTERPRISEIPADDRESS = "EnterpriseIPAddress";

		protected const string S_ENTERPRISEPORT = "EnterprisePort";

		protected const string S_PREVIOUSVERSION = "PreviousServerVersion";

		protected const string S_MEDIASERVERINSTALLDIR = "MediaServerInstallDir";

		protected const string S_DEFAULTLANGUAGE = "Language";

		protected const string S_LOCALSUMMARIZEDIR = "LocalSummarizeDir";

		protected const string S_CCMI_DATABASE_FILE = "CCMIDatabaseFile";

		protected const string S_PARSING_RULES_FILE = "ParsingRulesFile";

		protected const string S_PARSING_RULES_CASCADE = "ParsingRulesCascade";

		protected const string S_SSL = "SSL";

		protected const string S_REMOTESQL = "IsRemote";

		protected const string S_COMPUTERNAME = "ComputerName";

		/// <summary>
		/// Shared object handed out by Instance; it stays null until the first Instance call.
		/// </summary>
		private static V46110ZENVAFENCommon sinstance;

		/// <summary>
		/// Monitor used only by Instance to serialise the null check and the creation.
		/// </summary>
		private static object lockObj = RuntimeHelpers.GetObjectValue(new object());

		/// <summary>
		/// Root for relative paths in getFullFileLocationFromPath and for LocalSummarizeDir,
		/// LocalFormatFilesDir and ParsingRulesFile. It is returned raw, without resolution or
		/// trimming.
		/// </summary>
		public string InstallDir
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("InstallDir", "")));
			}
			set
			{
				SetValue("InstallDir", value);
			}
		}

		/// <summary>
		/// Every call takes the lock, checks for null and creates the object at most once, so
		/// concurrent first calls still share one object. The finally block releases the lock only
		/// if Monitor.Enter actually took it.
		/// </summary>
		public static V46110ZENVAFENCommon Instance
		{
			get
			{
				object objectValue = RuntimeHelpers.GetObjectValue(lockObj);
				ObjectFlowControl.CheckForSyncLockOnValueType(objectValue);
				bool lockTaken = false;
				try
				{
					Monitor.Enter(objectValue, ref lockTaken);
					if (sinstance == null)
					{
						sinstance = new V46110ZENVAFENCommon();
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(objectValue);
					}
				}
				return sinstance;
			}
		}

		/// <summary>
		/// The default is the relative name "BackupFiles", which resolves under InstallDir.
		/// </summary>
		public string BackupFilesDirectory
		{
			get
			{
				return getFullFileLocationFromPath(Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("BackupFilesDirectory", "BackupFiles"))));
			}
			set
			{
				SetValue("BackupFilesDirectory", value);
			}
		}

		public string DataDirectory
		{
			get
			{
				// Relative values are resolved against InstallDir first. The empty check below
				// then covers a missing DataDir, because getFullFileLocationFromPath returns empty
				// for empty input.
				string text = getFullFileLocationFromPath(Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("DataDir", string.Empty))));
				// An empty DataDir falls back to InstallDir plus "\DataDirectory". For example,
				// "C:\ZENVAFEN\" becomes "C:\ZENVAFEN\DataDirectory". A stored value has trailing
				// backslashes and spaces trimmed, so this property never ends with a separator.
				text = ((Operators.CompareString(text, string.Empty, TextCompare: false) == 0) ? (InstallDir.TrimEnd(new char[2]
				{
                    '\\',
					' '
				}) + "\\DataDirectory") : text.TrimEnd(new char[2]
				{
                    '\\',
					' '
				}));
				return text;
			}
			set
			{
				SetValue("DataDir", value);
			}
		}

		public string LocalFormatFilesDir
		{
			get
			{
                // With IsRemoteSQL set, format files sit under LocalSummarizeDir (InstallDir plus
                // "Summarize\") and then "FormatFiles\". Otherwise they sit directly under
                // InstallDir plus "FormatFiles\".
                string result = ((!IsRemoteSQL) ? (Utility.ForwardSlashDir(InstallDir) + "FormatFiles\\") : (Utility.ForwardSlashDir(LocalSummarizeDir) + "FormatFiles\\"));
                return result;
			}
		}

		public string LocalSummarizeDir
		{
			get
			{
				return Utility.ForwardSlashDir(InstallDir) + "Summarize\\";
			}
		}

		public int DefaultLanguage
		{
			get
			{
				// The fallback is 0 when no Language value is stored.
				return Convert.ToInt32(RuntimeHelpers.GetObjectValue(GetValue("Language", 0)));
			}
			set
			{
				SetValue("Language", value);
			}
		}

		public bool IsRemoteSQL
		{
			get
			{
				// Any nonzero stored number reads as true.
				return Convert.ToBoolean(RuntimeHelpers.GetObjectValue(GetValue("IsRemote", 0)));
			}
			set
			{
				// The VB conversion turns true into -1, and Math.Abs makes that 1, so the stored
				// value is 1 or 0.
				SetValue("IsRemote", System.Math.Abs(Conversions.ToInteger(value)));
			}
		}

		/// <summary>
		/// Read-only here and through COM; no setter is exposed.
		/// </summary>
		public string MediaServerInstallDir
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("MediaServerInstallDir", "")));
			}
		}

		public string PreviousVersion
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("PreviousServerVersion", "")));
			}
		}

		public string EnterpriseIPAddress
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("EnterpriseIPAddress", "")));
			}
			set
			{
				SetValue("EnterpriseIPAddress", value);
			}
		}

		/// <summary>
		/// Obsolete with the error flag set, so any compiled reference to this property fails to
		/// build.
		/// </summary>
		[Obsolete("You must now get the port from YourSite. This value will never be in sync", true)]
		public int EnterprisePort
		{
			get
			{
				return Conversions.ToInteger(Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("EnterprisePort", ""))));
			}
			set
			{
				SetValue("EnterprisePort", value);
			}
		}

		public string AccountPassword
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("AccountPassword", "")));
			}
			set
			{
				SetValue("AccountPassword", value);
			}
		}

		public string ProductVersion
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("ServerVersion", "")));
			}
		}

		public string SourceDirectory
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("SourceDirectory", "")));
			}
			set
			{
				SetValue("SourceDirectory", value);
			}
		}

		public string CCMIDatabaseFile
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("CCMIDatabaseFile", "")));
			}
			set
			{
				SetValue("CCMIDatabaseFile", value);
			}
		}

		public string PersistedReportsDirectory
		{
			get
			{
				// The default is the relative name "PersistedReports", which resolves under
				// InstallDir.
				return getFullFileLocationFromPath(Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("PersistedReportsDirectory", "PersistedReports"))));
			}
			set
			{
				SetValue("PersistedReportsDirectory", value);
			}
		}

		public string DatabaseConnection
		{
			get
			{
				// Reads from the Enterprise key, not the Common key this object is bound to, using
				// the 32-bit view opened by RegistryKeyEx. The key is disposed when the using
				// block exits.
				using (var key = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Enterprise\\"))
				{
					if (key == null)
					{
						return S_DEFAULT_CONNECTION;
					}
					return Conversions.ToString(key.GetValue("ConnectionString", "Data Source=.\\SQLEXPRESS;Initial Catalog=ZENVAFENData;Integrated Security=True"));
				}
			}
			set
			{
				SetValue("ConnectionString", value);
			}
		}

		public string ComputerName
		{
			get
			{
				return Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("ComputerName", "")));
			}
			set
			{
				SetValue("ComputerName", value);
			}
		}

		public string LogsDir
		{
			get
			{
				// The default "Logs\" is relative and so resolves under InstallDir.
				return getFullFileLocationFromPath(Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("LogsDir", "Logs\\"))));
			}
		}

		public bool SSL
		{
			get
			{
				return Convert.ToBoolean(RuntimeHelpers.GetObjectValue(GetValue("SSL", 0)));
			}
			set
			{
				// Stored the same way as IsRemote: 1 for true, 0 for false.
				SetValue("SSL", System.Math.Abs(Conversions.ToInteger(value)));
			}
		}

		public string BaseURL
		{
			get
			{
				// The result is "http", plus "s" when SSL is on, then "://", EnterpriseIPAddress
				// and a trailing slash. An empty address leaves only the scheme and the slashes.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("http");
				if (SSL)
				{
					sb.Append("s");
				}
				sb.Append("://");
				sb.Append(EnterpriseIPAddress);
				sb.Append("/");
				return sb.ToString();
			}
		}

		public string WebSiteURL
		{
			get
			{
                // Same prefix as BaseURL, followed by Utility.WebSiteLead and another slash, so
                // the result always ends in "/".
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("http");
				if (SSL)
				{
					sb.Append("s");
				}
				sb.Append("://");
				sb.Append(EnterpriseIPAddress);
				sb.Append("/");
				sb.Append(Utility.WebSiteLead);
				sb.Append("/");
				return sb.ToString();
			}
		}

		public string ParsingRulesFile
		{
			get
			{
				string text = Convert.ToString(RuntimeHelpers.GetObjectValue(GetValue("ParsingRulesFile", string.Empty)));
				if (Operators.CompareString(text, string.Empty, TextCompare: false) != 0)
				{
					// Joins the name to InstallDir by plain concatenation with no separator added:
					// "C:\Z\" and "rules.xml" give "C:\Z\rules.xml". An empty value stays empty
					// rather than becoming InstallDir.
					text = InstallDir + text;
				}
				return text;
			}
		}

		public bool ParsingRulesCascade
		{
			get
			{
				// The fallback is false when no ParsingRulesCascade value is stored.
				return Convert.ToBoolean(RuntimeHelpers.GetObjectValue(GetValue("ParsingRulesCascade", false)));
			}
		}

		/// <summary>
		/// Both constructors bind this object to the "Common\" hive under the ZENVAFEN base key.
		/// </summary>
		public V46110ZENVAFENCommon()
				: base("Common\\")
		{
		}

		public V46110ZENVAFENCommon(bool bWritable)
				: base("Common\\")
		{
		}

		/// <summary>
		/// Null or empty input gives an empty string. A path with ":\" after its first character,
		/// such as "D:\Backups", or one starting with "\\" is returned unchanged. Anything else,
		/// such as "Logs\", is treated as relative and appended to InstallDir, with each part
		/// passed through Utility.ForwardSlashDir.
		/// </summary>
		private string getFullFileLocationFromPath(string path)
		{
			string result = string.Empty;
			if (path != null && path.Length > 0)
			{
				result = ((path.IndexOf(":\\") <= 0 && !path.StartsWith("\\\\")) ? (Utility.ForwardSlashDir(InstallDir) + Utility.ForwardSlashDir(path)) : path);
			}
			return result;
		}

		/// <summary>
		/// Late-bound COM clients call members by these DispIds, so a member's number must not
		/// change or be reused. A property's getter and setter share that property's DispId.
		/// </summary>
		[Guid("A0A78A92-E2CD-4eea-A1A3-F2201DB9EB95")]
		[ComVisible(true)]
		public interface _V46110ZENVAFENCommon
		{
			[DispId(1)]
			string BackupFilesDirectory { [DispId(1)] get; [DispId(1)] set; }

			[DispId(2)]
			string DataDirectory { [DispId(2)] get; [DispId(2)] set; }

			[DispId(3)]
			string LocalFormatFilesDir { [DispId(3)] get; }

			[DispId(4)]
			string LocalSummarizeDir { [DispId(4)] get; }

			[DispId(5)]
			int DefaultLanguage { [DispId(5)] get; [DispId(5)] set; }

			[DispId(6)]
			bool IsRemoteSQL { [DispId(6)] get; [DispId(6)] set; }

			[DispId(7)]
			string MediaServerInstallDir { [DispId(7)] get; }

			[DispId(8)]
			string PreviousVersion { [DispId(8)] get; }

			[DispId(9)]
			string EnterpriseIPAddress { [DispId(9)] get; [DispId(9)] set; }

			[DispId(10)]
			[Obsolete("You must now get the port from YourSite. This value will never be in sync", true)]
			int EnterprisePort { [DispId(10)] get; [DispId(10)] set; }

			[DispId(11)]
			string AccountPassword { [DispId(11)] get; [DispId(11)] set; }

			[DispId(12)]
			string ProductVersion { [DispId(12)] get; }

			[DispId(13)]
			string SourceDirectory { [DispId(13)] get; [DispId(13)] set; }

			[DispId(14)]
			string CCMIDatabaseFile { [DispId(14)] get; [DispId(14)] set; }

			[DispId(15)]
			string PersistedReportsDirectory { [DispId(15)] get; [DispId(15)] set; }

			[DispId(16)]
			string DatabaseConnection { [DispId(16)] get; [DispId(16)] set; }

			[DispId(17)]
			string InstallDir { [DispId(17)] get; [DispId(17)] set; }

			[DispId(18)]
			string ComputerName { [DispId(18)] get; [DispId(18)] set; }

			[DispId(19)]
			string LogsDir { [DispId(19)] get; }

			[DispId(23)]
			bool SSL { [DispId(23)] get; [DispId(23)] set; }

			[DispId(24)]
			string BaseURL { [DispId(24)] get; }

			[DispId(25)]
			string WebSiteURL { [DispId(25)] get; }

			[DispId(26)]
			string ParsingRulesFile { [DispId(26)] get; }

			[DispId(27)]
			bool ParsingRulesCascade { [DispId(27)] get; }
		}
	}
}

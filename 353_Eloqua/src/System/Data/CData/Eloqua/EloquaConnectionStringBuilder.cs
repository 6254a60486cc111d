/*
 * Holds the settings for an Eloqua connection twice: as typed properties and as the key/value
 * entries of DbConnectionStringBuilder, and keeps the two in step. Each property setter stores its
 * backing field and then writes the value as text into the base dictionary, using a spaced display
 * name such as "Auto Cache". That spaced name is what ConnectionString emits. Incoming keys come
 * from the indexer or from the base parser when ConnectionString is assigned. They have their
 * whitespace stripped and are matched case-insensitively against each keyword, and bool keywords
 * go through Convert.ToBoolean. A key that matches no typed keyword but is in a provider list
 * built on first use goes into a separate dictionary instead of the base entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.CData.EloquaSource;
using System.Drawing.Design;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.CData.Eloqua {

	/// <summary>
	/// The sorter type acts as the type converter for the whole builder. DefaultProperty makes a
	/// property grid select Company first when it shows an instance.
	/// </summary>
	[System.ComponentModel.TypeConverterAttribute(typeof(EloquaConnectionStringBuilderPropertySorter))]
	[System.ComponentModel.DefaultProperty("Company")]
	public class EloquaConnectionStringBuilder : System.Data.Common.DbConnectionStringBuilder
	{
		/// <summary>
		/// These are the typed backing fields, one per keyword. A property setter writes a field
		/// together with its base entry. Clear and Remove reset the field directly, so a reset
		/// never adds a base entry back.
		/// </summary>
		private bool _AutoCache;
		private string _BulkPollingInterval;
		private string _BulkQueryTimeout;
		private string _CacheConnection;
		private string _CacheLocation;
		private bool _CacheMetadata;
		private string _CacheProvider;
		private string _CallbackURL;
		private string _Company;
		private string _DataRetentionDuration;
		private string _FirewallPassword;
		private string _FirewallPort;
		private string _FirewallServer;
		private string _FirewallType;
		private string _FirewallUser;
		private string _Location;
		private string _Logfile;
		private string _OAuthAccessToken;
		private string _OAuthAccessTokenSecret;
		private string _OAuthClientId;
		private string _OAuthClientSecret;
		private string _OAuthRefreshToken;
		private string _OAuthSettingsLocation;
		private bool _Offline;
		private string _Other;
		private string _Pagesize;
		private string _Password;
		private string _ProxyAuthScheme;
		private bool _ProxyAutoDetect;
		private string _ProxyPassword;
		private string _ProxyPort;
		private string _ProxyServer;
		private string _ProxySSLType;
		private string _ProxyUser;
		private string _PseudoColumns;
		private string _QueryCache;
		private bool _Readonly;
		private string _RetryCount;
		private string _RetryInterval;
		private string _RTK;
		private string _SSLCert;
		private string _Tables;
		private string _Timeout;
		private string _UseBulkAPI;
		private string _User;
		private string _Verbosity;
		/// <summary>
		/// This stays null until it is first read through UndocumentedProperties. Clear sets it
		/// back to null, which drops every value stored under a provider-listed key.
		/// </summary>
		private Dictionary<string, string> _undocumentedProperties;
		/// <summary>
		/// This is built on first use by ProviderUndocumentedPropertyList and kept from then on.
		/// Clear does not reset it.
		/// </summary>
		private List<string> _providerUndocumentedPropertyList;

		/// <summary>
		/// This stays null until Keys is first read. After that the same read-only collection is
		/// returned each time.
		/// </summary>
		private ReadOnlyCollection<string> _validKeyWords = null;
		/// <summary>
		/// Ordinal and case-insensitive, so "autocache", "AutoCache" and "AUTOCACHE" all compare
		/// equal to "autocache" whatever the current culture.
		/// </summary>
		private readonly StringComparer _comparer = StringComparer.OrdinalIgnoreCase;

		/// <summary>
		/// Chains with an empty string, so a new builder ends up with the text "Offline=False"
		/// through the default path of ConnectionString.
		/// </summary>
		public EloquaConnectionStringBuilder()
			: this("")
		{ }

		public EloquaConnectionStringBuilder(string connString)
		{
			// Clear runs first so every backing field holds its default before any keyword is
			// parsed. Values not named in connString therefore read as their defaults.
			Clear();
			ConnectionString = connString;
		}
		/// <summary>
		/// Declared with new, not override. Code that holds this object as a
		/// DbConnectionStringBuilder calls the base property and skips the empty-string default
		/// below.
		/// </summary>
		public new string ConnectionString
		{
			get
			{
				// The base text is built only from base entries, and those exist only for keywords
				// set since the last Clear. After AutoCache = true alone, this returns "Auto
				// Cache=True", with the spaced name written by SetValue.
				string value = base.ConnectionString;
				return value;
			}

			set
			{
				// Null and "" both take the default path. A string of only spaces is not empty, so
				// it goes to the base parser instead.
				bool checkResult = (!String.IsNullOrEmpty(value));
				if (checkResult == false)
				{
					// GetDefaultConnectionString runs before the base setter clears anything, so
					// it sees the current Offline value. If Offline was true, assigning ""
					// produces "Offline=True" and Offline stays true after parsing.
					base.ConnectionString = GetDefaultConnectionString();
				} else {
					// The base setter clears the entries, which calls the overridden Clear, and
					// passes each parsed pair to the overridden indexer. For example,
					// "autocache=true" sets AutoCache and leaves "Auto Cache=True" in the base
					// entries.
					base.ConnectionString = value;
				}
			}

		}

		/// <summary>
		/// Builds the text from the live Offline value, whose bool text is "True" or "False". This
		/// is the only property that feeds the default string.
		/// </summary>
		public string GetDefaultConnectionString()
		{
			string defaultConnectionString = "Offline=" + (Offline.ToString());
			return defaultConnectionString;
		}
		/// <summary>
		/// Bool keyword. TrySetValue converts incoming text with Convert.ToBoolean, so "true" or
		/// "FALSE" work, but "1" or "yes" throw FormatException. SetValue writes back "True" or
		/// "False".
		/// </summary>
		[System.ComponentModel.Category("Caching")]
		[System.ComponentModel.Description("The AutoCache property controls automatic caching of data.")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.DisplayName("Auto Cache")]
		public bool AutoCache
		{
			get
			{
				bool value = _AutoCache;
				return value;
			}

			// The field and the base entry are written together. Without the SetValue call the
			// getter would report the new value while ConnectionString left the keyword out.
			set
			{
				_AutoCache = (value);
				SetValue("Auto Cache", value);
			}

		}
		/// <summary>
		/// Held as text and never parsed here. Any string, numeric or not, is kept, and Clear and
		/// Remove restore "200".
		/// </summary>
		[System.ComponentModel.DefaultValue("200")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.Description("The time interval between requests that check the availability of the bulk query response. The default value is 200 ms.")]
		[System.ComponentModel.DisplayName("Bulk Polling Interval")]
		public string BulkPollingInterval
		{
			get
			{
				string value = _BulkPollingInterval;
				return value;
			}

			set
			{
				_BulkPollingInterval = (value);
				SetValue("Bulk Polling Interval", value);
			}

		}
		/// <summary>
		/// A number passed through the indexer, for example 30, becomes "30" through
		/// Convert.ToString before it reaches this setter. The default is "25".
		/// </summary>
		[System.ComponentModel.Category("")]
		[System.ComponentModel.DefaultValue("25")]
		[System.ComponentModel.Description("The timeout in minutes for which the provider will wait for a bulk query response.  The default value is 25 minutes.")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Bulk Query Timeout")]
		public string BulkQueryTimeout
		{
			get
			{
				string value = _BulkQueryTimeout;
				return value;
			}

			set
			{
				_BulkQueryTimeout = (value);
				SetValue("Bulk Query Timeout", value);
			}

		}
		/// <summary>
		/// The value can itself contain ';' or '='. The base builder quotes such text when it
		/// rebuilds ConnectionString, so it reads back intact.
		/// </summary>
		[System.ComponentModel.Category("Caching")]
		[System.ComponentModel.DisplayName("Cache Connection")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("The connection string for the cache database.")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string CacheConnection
		{
			get
			{
				string value = _CacheConnection;
				return value;
			}

			set
			{
				_CacheConnection = (value);
				SetValue("Cache Connection", value);
			}

		}
		/// <summary>
		/// Remove("cache location") resets this to "" only when the base holds a "Cache Location"
		/// entry. Otherwise the field is left as it was.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Specifies the path to the cache when caching to a file.")]
		[System.ComponentModel.Category("Caching")]
		[System.ComponentModel.DisplayName("Cache Location")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string CacheLocation
		{
			get
			{
				string value = _CacheLocation;
				return value;
			}

			set
			{
				_CacheLocation = (value);
				SetValue("Cache Location", value);
			}

		}
		/// <summary>
		/// TryGetValue hands back a boxed bool for this keyword and the other bool keywords, but a
		/// string for the text keywords. Indexer callers get different types depending on the key.
		/// </summary>
		[System.ComponentModel.DisplayName("Cache Metadata")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Category("Caching")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Description("Whether or not to cache the table metadata. The cache will be stored in memory unless CacheConnection or CacheLocation are set.")]
		public bool CacheMetadata
		{
			get
			{
				bool value = _CacheMetadata;
				return value;
			}

			set
			{
				_CacheMetadata = (value);
				SetValue("Cache Metadata", value);
			}

		}
		/// <summary>
		/// Matched as "cacheprovider" once whitespace is removed, so "Cache Provider" and
		/// "CacheProvider" both reach this property.
		/// </summary>
		[System.ComponentModel.DisplayName("Cache Provider")]
		[System.ComponentModel.Description("The name of the provider to be used to cache data.")]
		[System.ComponentModel.Category("Caching")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string CacheProvider
		{
			get
			{
				string value = _CacheProvider;
				return value;
			}

			set
			{
				_CacheProvider = (value);
				SetValue("Cache Provider", value);
			}

		}
		/// <summary>
		/// The setter and getter accept "Callback URL", "CallbackURL" or "callback url". Remove
		/// accepts only the spaced name, in any letter case.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DisplayName("Callback URL")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Description("The OAuth callback URL to return to when authenticating. This value must match the callback URL you specify in your app settings.")]
		[System.ComponentModel.Category("OAuth")]
		public string CallbackURL
		{
			get
			{
				string value = _CallbackURL;
				return value;
			}

			set
			{
				_CallbackURL = (value);
				SetValue("Callback URL", value);
			}

		}
		/// <summary>
		/// Grouped under Authentication with User and Password. It starts as "", and assigning "x"
		/// adds the base entry "Company=x".
		/// </summary>
		[MyBrowsable()]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DisplayName("Company")]
		[System.ComponentModel.Description("The company of the Eloqua account. This field is used to authenticate the user.")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Category("Authentication")]
		public string Company
		{
			get
			{
				string value = _Company;
				return value;
			}

			// Setting null stores null in the field. The base entry becomes "", because
			// Convert.ToString of a null object returns an empty string.
			set
			{
				_Company = (value);
				SetValue("Company", value);
			}

		}
		/// <summary>
		/// No range is checked here. "0" and "9999" are stored unchanged, and Clear and Remove
		/// restore "24".
		/// </summary>
		[System.ComponentModel.DefaultValue("24")]
		[System.ComponentModel.Description("The length of time (in hours) that bulk data is stored on the server. Valid values are from 1 hour to 2 weeks. The default value is 24 hours.")]
		[System.ComponentModel.DisplayName("Data Retention Duration")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string DataRetentionDuration
		{
			get
			{
				string value = _DataRetentionDuration;
				return value;
			}

			set
			{
				_DataRetentionDuration = (value);
				SetValue("Data Retention Duration", value);
			}

		}
		/// <summary>
		/// PasswordPropertyText masks the value only in a property grid. The base entry and the
		/// ConnectionString text hold it as given.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Firewall Password")]
		[System.ComponentModel.Description("A password, if authentication is required to connect through a firewall.")]
		[System.ComponentModel.PasswordPropertyText(true)]
		[System.ComponentModel.Category("Firewall")]
		public string FirewallPassword
		{
			get
			{
				string value = _FirewallPassword;
				return value;
			}

			set
			{
				_FirewallPassword = (value);
				SetValue("Firewall Password", value);
			}

		}
		/// <summary>
		/// Stored as text, so "8080" and "abc" are both accepted. An empty default means no port
		/// entry appears until one is set.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
		[System.ComponentModel.DisplayName("Firewall Port")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Category("Firewall")]
		public string FirewallPort
		{
			get
			{
				string value = _FirewallPort;
				return value;
			}

			set
			{
				_FirewallPort = (value);
				SetValue("Firewall Port", value);
			}

		}
		/// <summary>
		/// An empty string after Clear. The value is stored unchanged and is not checked as a host
		/// name or address.
		/// </summary>
		[System.ComponentModel.DisplayName("Firewall Server")]
		[System.ComponentModel.Category("Firewall")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Specify a firewall name or IP address to authenticate requested connections, if necessary.")]
		public string FirewallServer
		{
			get
			{
				string value = _FirewallServer;
				return value;
			}

			set
			{
				_FirewallServer = (value);
				SetValue("Firewall Server", value);
			}

		}
		/// <summary>
		/// CandidateValue lists the choices and the converter attribute is attached, but this
		/// setter stores any text. "NONE" is the only non-empty default in the Firewall group.
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Category("Firewall")]
		[System.ComponentModel.Description("The type of firewall to connect through.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(EloquaConnectionStringBuilderConverter))]
		[System.ComponentModel.DefaultValue("NONE")]
		[CandidateValue("NONE,TUNNEL,SOCKS4,SOCKS5")]
		[System.ComponentModel.DisplayName("Firewall Type")]
		public string FirewallType
		{
			get
			{
				string value = _FirewallType;
				return value;
			}

			set
			{
				_FirewallType = (value);
				SetValue("Firewall Type", value);
			}

		}
		/// <summary>
		/// Matched as "firewalluser". The whole-string comparison keeps it from matching plain
		/// "user" or "proxyuser".
		/// </summary>
		[System.ComponentModel.Description("The user name to authenticate with the firewall.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DisplayName("Firewall User")]
		[System.ComponentModel.Category("Firewall")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string FirewallUser
		{
			get
			{
				string value = _FirewallUser;
				return value;
			}

			set
			{
				_FirewallUser = (value);
				SetValue("Firewall User", value);
			}

		}
		/// <summary>
		/// The FolderSelector editor lets a designer pick the folder. The chosen path is stored as
		/// plain text and the directory is not checked.
		/// </summary>
		[System.ComponentModel.Category("Schema")]
		[System.ComponentModel.DisplayName("Location")]
		[System.ComponentModel.Description("A path to the directory that contains the schema files defining tables, views, and stored procedures.")]
		[System.ComponentModel.Editor(typeof(FolderSelector), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DefaultValue("")]
		public string Location
		{
			get
			{
				string value = _Location;
				return value;
			}

			set
			{
				_Location = (value);
				SetValue("Location", value);
			}

		}
		/// <summary>
		/// The FileSelector editor is attached for designers. The path is stored as text and the
		/// file is not opened or checked here.
		/// </summary>
		[System.ComponentModel.Description("A path to the log file.")]
		[System.ComponentModel.Category("Logging")]
		[System.ComponentModel.DisplayName("Logfile")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Editor(typeof(FileSelector), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DefaultValue("")]
		public string Logfile
		{
			get
			{
				string value = _Logfile;
				return value;
			}

			set
			{
				_Logfile = (value);
				SetValue("Logfile", value);
			}

		}
		/// <summary>
		/// Checked before "oauthaccesstokensecret" in the lookups, but each comparison covers the
		/// whole string, so the shorter name never captures the longer one.
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("OAuth Access Token")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("OAuth")]
		[System.ComponentModel.Description("The OAuth access token secret of the authenticated account.")]
		public string OAuthAccessToken
		{
			get
			{
				string value = _OAuthAccessToken;
				return value;
			}

			set
			{
				_OAuthAccessToken = (value);
				SetValue("OAuth Access Token", value);
			}

		}
		/// <summary>
		/// Reached by "OAuth Access Token Secret" or "oauthaccesstokensecret". Remove needs the
		/// spaced form.
		/// </summary>
		[System.ComponentModel.Description("The OAuth access token secret of the authenticated account.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("OAuth")]
		[System.ComponentModel.DisplayName("OAuth Access Token Secret")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string OAuthAccessTokenSecret
		{
			get
			{
				string value = _OAuthAccessTokenSecret;
				return value;
			}

			set
			{
				_OAuthAccessTokenSecret = (value);
				SetValue("OAuth Access Token Secret", value);
			}

		}
		/// <summary>
		/// Text keyword with an empty default. It becomes the base entry "OAuth Client Id" once it
		/// is set.
		/// </summary>
		[System.ComponentModel.Category("OAuth")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("OAuth Client Id")]
		[System.ComponentModel.Description("The client Id assigned when you register your application with an OAuth authorization server.")]
		[System.ComponentModel.DefaultValue("")]
		public string OAuthClientId
		{
			get
			{
				string value = _OAuthClientId;
				return value;
			}

			set
			{
				_OAuthClientId = (value);
				SetValue("OAuth Client Id", value);
			}

		}
		/// <summary>
		/// PasswordPropertyText is not applied, so a property grid shows this value unmasked.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("The client secret assigned when you register your application with an OAuth authorization server.")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Category("OAuth")]
		[System.ComponentModel.DisplayName("OAuth Client Secret")]
		public string OAuthClientSecret
		{
			get
			{
				string value = _OAuthClientSecret;
				return value;
			}

			set
			{
				_OAuthClientSecret = (value);
				SetValue("OAuth Client Secret", value);
			}

		}
		/// <summary>
		/// Category is "", unlike the other OAuth keywords, so a grid lists it outside the OAuth
		/// group.
		/// </summary>
		[System.ComponentModel.Category("")]
		[System.ComponentModel.Description("Specifies the refresh token received from or sent to the authorization server.")]
		[System.ComponentModel.DisplayName("OAuth Refresh Token")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string OAuthRefreshToken
		{
			get
			{
				string value = _OAuthRefreshToken;
				return value;
			}

			set
			{
				_OAuthRefreshToken = (value);
				SetValue("OAuth Refresh Token", value);
			}

		}
		/// <summary>
		/// Stored as a path string and never read back or resolved by this class.
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("OAuth Settings Location")]
		[System.ComponentModel.Description("The location of the settings file where OAuth values are saved when InitiateOAuth is set to true.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("OAuth")]
		public string OAuthSettingsLocation
		{
			get
			{
				string value = _OAuthSettingsLocation;
				return value;
			}

			set
			{
				_OAuthSettingsLocation = (value);
				SetValue("OAuth Settings Location", value);
			}

		}
		/// <summary>
		/// Bool keyword read by GetDefaultConnectionString. Its value decides the text used when
		/// ConnectionString is given null or "".
		/// </summary>
		[System.ComponentModel.Description("Use offline mode to get the data from the cache instead of the live source.")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Category("Caching")]
		[System.ComponentModel.DisplayName("Offline")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public bool Offline
		{
			get
			{
				bool value = _Offline;
				return value;
			}

			set
			{
				_Offline = (value);
				SetValue("Offline", value);
			}

		}
		/// <summary>
		/// Kept as one string. This class does not split it into separate pairs.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Other")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.Description("The other parameters necessary to connect to a data source, such as username and password, when applicable.")]
		public string Other
		{
			get
			{
				string value = _Other;
				return value;
			}

			set
			{
				_Other = (value);
				SetValue("Other", value);
			}

		}
		/// <summary>
		/// Text with default "500". A value such as "0" is not rejected here.
		/// </summary>
		[System.ComponentModel.Description("The maximum number of results to return per page from Eloqua.")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.DisplayName("Pagesize")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DefaultValue("500")]
		public string Pagesize
		{
			get
			{
				string value = _Pagesize;
				return value;
			}

			set
			{
				_Pagesize = (value);
				SetValue("Pagesize", value);
			}

		}
		/// <summary>
		/// Masked in a property grid by PasswordPropertyText. It carries the same MyBrowsable
		/// marker as Company and User.
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.PasswordPropertyText(true)]
		[MyBrowsable()]
		[System.ComponentModel.DisplayName("Password")]
		[System.ComponentModel.Description("The password of the Eloqua account used to authenticate.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Authentication")]
		public string Password
		{
			get
			{
				string value = _Password;
				return value;
			}

			set
			{
				_Password = (value);
				SetValue("Password", value);
			}

		}
		/// <summary>
		/// CandidateValue lists the allowed schemes, but the setter stores any text. Clear and
		/// Remove reset it to "".
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Proxy Auth Scheme")]
		[CandidateValue("BASIC,DIGEST,NONE,NEGOTIATE,NTLM,PROPRIETARY")]
		[System.ComponentModel.Description("The proxy server authorization scheme (default: BASIC).")]
		[System.ComponentModel.TypeConverterAttribute(typeof(EloquaConnectionStringBuilderConverter))]
		[System.ComponentModel.Category("Proxy")]
		public string ProxyAuthScheme
		{
			get
			{
				string value = _ProxyAuthScheme;
				return value;
			}

			set
			{
				_ProxyAuthScheme = (value);
				SetValue("Proxy Auth Scheme", value);
			}

		}
		/// <summary>
		/// The only bool keyword whose default is true. After setting it false, Remove("Proxy Auto
		/// Detect") sets it back to true and drops the base entry.
		/// </summary>
		[System.ComponentModel.Category("Proxy")]
		[System.ComponentModel.Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.DisplayName("Proxy Auto Detect")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public bool ProxyAutoDetect
		{
			get
			{
				bool value = _ProxyAutoDetect;
				return value;
			}

			set
			{
				_ProxyAutoDetect = (value);
				SetValue("Proxy Auto Detect", value);
			}

		}
		/// <summary>
		/// Masked in a grid like the other password keywords. The base entry keeps the raw text.
		/// </summary>
		[System.ComponentModel.PasswordPropertyText(true)]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Proxy Password")]
		[System.ComponentModel.Description("A password, if authenticating with a proxy server.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Proxy")]
		public string ProxyPassword
		{
			get
			{
				string value = _ProxyPassword;
				return value;
			}

			set
			{
				_ProxyPassword = (value);
				SetValue("Proxy Password", value);
			}

		}
		/// <summary>
		/// Default "" after Clear, so no "Proxy Port" entry appears in ConnectionString until it is
		/// set.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Description("The TCP port for the proxy ProxyServer (default: 80).")]
		[System.ComponentModel.Category("Proxy")]
		[System.ComponentModel.DisplayName("Proxy Port")]
		public string ProxyPort
		{
			get
			{
				string value = _ProxyPort;
				return value;
			}

			set
			{
				_ProxyPort = (value);
				SetValue("Proxy Port", value);
			}

		}
		/// <summary>
		/// Stored unchanged. Nothing here links it to ProxyAutoDetect.
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Proxy Server")]
		[System.ComponentModel.Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Proxy")]
		public string ProxyServer
		{
			get
			{
				string value = _ProxyServer;
				return value;
			}

			set
			{
				_ProxyServer = (value);
				SetValue("Proxy Server", value);
			}

		}
		/// <summary>
		/// CandidateValue lists four modes, but any string is kept. Clear resets it to "".
		/// </summary>
		[CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL")]
		[System.ComponentModel.Description("The SSL type to use when connecting to the proxy server (default: AUTO).")]
		[System.ComponentModel.Category("Proxy")]
		[System.ComponentModel.DisplayName("Proxy SSL Type")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.TypeConverterAttribute(typeof(EloquaConnectionStringBuilderConverter))]
		[System.ComponentModel.DefaultValue("")]
		public string ProxySSLType
		{
			get
			{
				string value = _ProxySSLType;
				return value;
			}

			set
			{
				_ProxySSLType = (value);
				SetValue("Proxy SSL Type", value);
			}

		}
		/// <summary>
		/// Matched as "proxyuser". Removing whitespace lets "Proxy User" and "ProxyUser" reach the
		/// same property.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("A user name, if authentication is to be used for the proxy.")]
		[System.ComponentModel.Category("Proxy")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Proxy User")]
		public string ProxyUser
		{
			get
			{
				string value = _ProxyUser;
				return value;
			}

			set
			{
				_ProxyUser = (value);
				SetValue("Proxy User", value);
			}

		}
		/// <summary>
		/// Kept as text even though it describes an on/off choice, so no Convert.ToBoolean is
		/// applied.
		/// </summary>
		[System.ComponentModel.Category("")]
		[System.ComponentModel.Description("Indicates whether or not to include pseudo columns as columns to the table.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DisplayName("Pseudo Columns")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string PseudoColumns
		{
			get
			{
				string value = _PseudoColumns;
				return value;
			}

			set
			{
				_PseudoColumns = (value);
				SetValue("Pseudo Columns", value);
			}

		}
		/// <summary>
		/// A text duration. Clear and Remove restore "".
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Query Cache")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("The time duration, in seconds, for which the in-memory cached data is reused.")]
		[System.ComponentModel.Category("Caching")]
		public string QueryCache
		{
			get
			{
				string value = _QueryCache;
				return value;
			}

			set
			{
				_QueryCache = (value);
				SetValue("Query Cache", value);
			}

		}
		/// <summary>
		/// Bool keyword, so "true" or "false" parse and other text throws FormatException in
		/// TrySetValue.
		/// </summary>
		[System.ComponentModel.DisplayName("Readonly")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("You can use this property to enforce read-only access to Eloqua from the provider.")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public bool Readonly
		{
			get
			{
				bool value = _Readonly;
				return value;
			}

			set
			{
				_Readonly = (value);
				SetValue("Readonly", value);
			}

		}
		/// <summary>
		/// Text with default "5". It is not parsed as a number here.
		/// </summary>
		[System.ComponentModel.DisplayName("Retry Count")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Description("The maximum number of times to retry a Bulk API request that fails due to an HTTP 500 status code (Internal Server Error).")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.DefaultValue("5")]
		public string RetryCount
		{
			get
			{
				string value = _RetryCount;
				return value;
			}

			set
			{
				_RetryCount = (value);
				SetValue("Retry Count", value);
			}

		}
		/// <summary>
		/// Text with default "200", the same default as BulkPollingInterval.
		/// </summary>
		[System.ComponentModel.Description("The time interval between attempts to retry a Bulk API request that failed with an HTTP 500 status code (Internal Server Error).")]
		[System.ComponentModel.DefaultValue("200")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.DisplayName("Retry Interval")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string RetryInterval
		{
			get
			{
				string value = _RetryInterval;
				return value;
			}

			set
			{
				_RetryInterval = (value);
				SetValue("Retry Interval", value);
			}

		}
		/// <summary>
		/// Matched as "rtk". Remove accepts "RTK" in any letter case.
		/// </summary>
		[System.ComponentModel.DisplayName("RTK")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Description("The runtime key used for licensing.")]
		public string RTK
		{
			get
			{
				string value = _RTK;
				return value;
			}

			set
			{
				_RTK = (value);
				SetValue("RTK", value);
			}

		}
		/// <summary>
		/// The certificate text is stored as given. Clear and Remove restore "".
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("The certificate to be accepted from the server when connecting using SSL.")]
		[System.ComponentModel.Category("")]
		[System.ComponentModel.DisplayName("SSL Cert")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		public string SSLCert
		{
			get
			{
				string value = _SSLCert;
				return value;
			}

			set
			{
				_SSLCert = (value);
				SetValue("SSL Cert", value);
			}

		}
		/// <summary>
		/// The comma list is kept as one string. Splitting it is left to the code that reads the
		/// property.
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
		[System.ComponentModel.DisplayName("Tables")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Schema")]
		public string Tables
		{
			get
			{
				string value = _Tables;
				return value;
			}

			set
			{
				_Tables = (value);
				SetValue("Tables", value);
			}

		}
		/// <summary>
		/// Text with default "60". A "Timeout" key from a connection string is matched here by the
		/// typed lookup.
		/// </summary>
		[System.ComponentModel.Category("")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DefaultValue("60")]
		[System.ComponentModel.DisplayName("Timeout")]
		[System.ComponentModel.Description("The value in seconds until the timeout error is thrown, canceling the operation.")]
		public string Timeout
		{
			get
			{
				string value = _Timeout;
				return value;
			}

			set
			{
				_Timeout = (value);
				SetValue("Timeout", value);
			}

		}
		/// <summary>
		/// Held as a string, not a bool, so "Auto" can be stored. TrySetValue uses
		/// Convert.ToString, and the default is "False".
		/// </summary>
		[System.ComponentModel.Category("")]
		[System.ComponentModel.TypeConverterAttribute(typeof(EloquaConnectionStringBuilderConverter))]
		[System.ComponentModel.Description("Whether or not bulk API is used for retrieving data.")]
		[System.ComponentModel.DisplayName("Use Bulk API")]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[CandidateValue("Auto,False,True")]
		[System.ComponentModel.DefaultValue("False")]
		public string UseBulkAPI
		{
			get
			{
				string value = _UseBulkAPI;
				return value;
			}

			set
			{
				_UseBulkAPI = (value);
				SetValue("Use Bulk API", value);
			}

		}
		/// <summary>
		/// Matched only by the whole key "user". "Proxy User" and "Firewall User" reach their own
		/// properties instead.
		/// </summary>
		[MyBrowsable()]
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Authentication")]
		[System.ComponentModel.DisplayName("User")]
		[System.ComponentModel.Description("The user of the Eloqua account. This field is used to authenticate the user.")]
		public string User
		{
			get
			{
				string value = _User;
				return value;
			}

			set
			{
				_User = (value);
				SetValue("User", value);
			}

		}
		/// <summary>
		/// Text with default "1". It is not checked against a range.
		/// </summary>
		[System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
		[System.ComponentModel.DisplayName("Verbosity")]
		[System.ComponentModel.DefaultValue("1")]
		[System.ComponentModel.Description("The verbosity level that determines the amount of detail included in the log file.")]
		[System.ComponentModel.Category("Logging")]
		public string Verbosity
		{
			get
			{
				string value = _Verbosity;
				return value;
			}

			set
			{
				_Verbosity = (value);
				SetValue("Verbosity", value);
			}

		}
		/// <summary>
		/// Both directions go through the whitespace-stripping, case-insensitive lookups. "Auto
		/// Cache", "autocache" and "AUTO CACHE" all address AutoCache.
		/// </summary>
		public override object this[string key]
		{
			get
			{
				object value = null;
				// Only the typed keywords are searched. Values stored for provider-listed keys are
				// read through UndocumentedProperties instead.
				if (TryGetValue(key, out value))
				{
					return value;
				}

				// An unknown key raises ArgumentException with the text "Keyword not supported:
				// '<key>'".
				throw InvalidKeyword(key);
			}

			set
			{
				// This is also where the base ConnectionString parser sends each pair. A false
				// result therefore rejects an unknown key in a connection string.
				if (!TrySetValue(key, value))
				{
					throw InvalidKeyword(key);
				}

			}

		}
		/// <summary>
		/// This empties the base entries and resets the typed fields to the same values their
		/// DefaultValue attributes declare. Remove repeats these same values, so a new default has
		/// to be changed in three places: the attribute, this method and Remove.
		/// </summary>
		public override void Clear()
		{
			// Clearing the base entries comes first. The fields below are then assigned directly,
			// not through their properties, because the setters would call SetValue and put every
			// default back into ConnectionString.
			base.Clear();
			_AutoCache = false;
			_BulkPollingInterval = "200";
			_BulkQueryTimeout = "25";
			_CacheConnection = "";
			_CacheLocation = "";
			_CacheMetadata = false;
			_CacheProvider = "";
			_CallbackURL = "";
			_Company = "";
			_DataRetentionDuration = "24";
			_FirewallPassword = "";
			_FirewallPort = "";
			_FirewallServer = "";
			_FirewallType = "NONE";
			_FirewallUser = "";
			_Location = "";
			_Logfile = "";
			_OAuthAccessToken = "";
			_OAuthAccessTokenSecret = "";
			_OAuthClientId = "";
			_OAuthClientSecret = "";
			_OAuthRefreshToken = "";
			_OAuthSettingsLocation = "";
			_Offline = false;
			_Other = "";
			_Pagesize = "500";
			_Password = "";
			_ProxyAuthScheme = "";
			_ProxyAutoDetect = true;
			_ProxyPassword = "";
			_ProxyPort = "";
			_ProxyServer = "";
			_ProxySSLType = "";
			_ProxyUser = "";
			_PseudoColumns = "";
			_QueryCache = "";
			_Readonly = false;
			_RetryCount = "5";
			_RetryInterval = "200";
			_RTK = "";
			_SSLCert = "";
			_Tables = "";
			_Timeout = "60";
			_UseBulkAPI = "False";
			_User = "";
			_Verbosity = "1";
			// The next read of UndocumentedProperties creates a fresh empty dictionary.
			this._undocumentedProperties = null;
			
		}

		/// <summary>
		/// Lists the 46 spaced display names whether or not they are set. Provider-listed keys are
		/// not included. Adding a keyword means extending this list, TryGetValue, TrySetValue,
		/// Clear and Remove together.
		/// </summary>
		public override ICollection Keys
		{
			get
			{
				if (_validKeyWords == null) {
					var keys = new List<string>();
					keys.Add("Auto Cache");
					keys.Add("Bulk Polling Interval");
					keys.Add("Bulk Query Timeout");
					keys.Add("Cache Connection");
					keys.Add("Cache Location");
					keys.Add("Cache Metadata");
					keys.Add("Cache Provider");
					keys.Add("Callback URL");
					keys.Add("Company");
					keys.Add("Data Retention Duration");
					keys.Add("Firewall Password");
					keys.Add("Firewall Port");
					keys.Add("Firewall Server");
					keys.Add("Firewall Type");
					keys.Add("Firewall User");
					keys.Add("Location");
					keys.Add("Logfile");
					keys.Add("OAuth Access Token");
					keys.Add("OAuth Access Token Secret");
					keys.Add("OAuth Client Id");
					keys.Add("OAuth Client Secret");
					keys.Add("OAuth Refresh Token");
					keys.Add("OAuth Settings Location");
					keys.Add("Offline");
					keys.Add("Other");
					keys.Add("Pagesize");
					keys.Add("Password");
					keys.Add("Proxy Auth Scheme");
					keys.Add("Proxy Auto Detect");
					keys.Add("Proxy Password");
					keys.Add("Proxy Port");
					keys.Add("Proxy Server");
					keys.Add("Proxy SSL Type");
					keys.Add("Proxy User");
					keys.Add("Pseudo Columns");
					keys.Add("Query Cache");
					keys.Add("Readonly");
					keys.Add("Retry Count");
					keys.Add("Retry Interval");
					keys.Add("RTK");
					keys.Add("SSL Cert");
					keys.Add("Tables");
					keys.Add("Timeout");
					keys.Add("Use Bulk API");
					keys.Add("User");
					keys.Add("Verbosity");
					// Copying to an array and wrapping it keeps the cached collection from being
					// changed by callers.
					_validKeyWords = new ReadOnlyCollection<string>(keys.ToArray());
				}
				var value = _validKeyWords;
				return value;
			}

		}
		/// <summary>
		/// Matches the spaced display name case-insensitively but does not strip whitespace, unlike
		/// the lookups, so "AutoCache" returns false. Each branch calls base.Remove only when the
		/// name matches, and resets the field only if an entry existed.
		/// </summary>
		public override bool Remove(string key)
		{
			// Example: after AutoCache = true, Remove("auto cache") removes the base entry, sets
			// the field back to false and returns true. A second call finds no entry and returns
			// false.
			if (_comparer.Compare(key, "Auto Cache") == 0 && base.Remove(key))
			{
				_AutoCache = false;
				return true;
			}
			if (_comparer.Compare(key, "Bulk Polling Interval") == 0 && base.Remove(key))
			{
				_BulkPollingInterval = "200";
				return true;
			}
			if (_comparer.Compare(key, "Bulk Query Timeout") == 0 && base.Remove(key))
			{
				_BulkQueryTimeout = "25";
				return true;
			}
			if (_comparer.Compare(key, "Cache Connection") == 0 && base.Remove(key))
			{
				_CacheConnection = "";
				return true;
			}
			if (_comparer.Compare(key, "Cache Location") == 0 && base.Remove(key))
			{
				_CacheLocation = "";
				return true;
			}
			if (_comparer.Compare(key, "Cache Metadata") == 0 && base.Remove(key))
			{
				_CacheMetadata = false;
				return true;
			}
			if (_comparer.Compare(key, "Cache Provider") == 0 && base.Remove(key))
			{
				_CacheProvider = "";
				return true;
			}
			if (_comparer.Compare(key, "Callback URL") == 0 && base.Remove(key))
			{
				_CallbackURL = "";
				return true;
			}
			if (_comparer.Compare(key, "Company") == 0 && base.Remove(key))
			{
				_Company = "";
				return true;
			}
			if (_comparer.Compare(key, "Data Retention Duration") == 0 && base.Remove(key))
			{
				_DataRetentionDuration = "24";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Password") == 0 && base.Remove(key))
			{
				_FirewallPassword = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Port") == 0 && base.Remove(key))
			{
				_FirewallPort = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Server") == 0 && base.Remove(key))
			{
				_FirewallServer = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Type") == 0 && base.Remove(key))
			{
				_FirewallType = "NONE";
				return true;
			}
			if (_comparer.Compare(key, "Firewall User") == 0 && base.Remove(key))
			{
				_FirewallUser = "";
				return true;
			}
			if (_comparer.Compare(key, "Location") == 0 && base.Remove(key))
			{
				_Location = "";
				return true;
			}
			if (_comparer.Compare(key, "Logfile") == 0 && base.Remove(key))
			{
				_Logfile = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Access Token") == 0 && base.Remove(key))
			{
				_OAuthAccessToken = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Access Token Secret") == 0 && base.Remove(key))
			{
				_OAuthAccessTokenSecret = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Client Id") == 0 && base.Remove(key))
			{
				_OAuthClientId = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Client Secret") == 0 && base.Remove(key))
			{
				_OAuthClientSecret = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Refresh Token") == 0 && base.Remove(key))
			{
				_OAuthRefreshToken = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Settings Location") == 0 && base.Remove(key))
			{
				_OAuthSettingsLocation = "";
				return true;
			}
			if (_comparer.Compare(key, "Offline") == 0 && base.Remove(key))
			{
				_Offline = false;
				return true;
			}
			if (_comparer.Compare(key, "Other") == 0 && base.Remove(key))
			{
				_Other = "";
				return true;
			}
			if (_comparer.Compare(key, "Pagesize") == 0 && base.Remove(key))
			{
				_Pagesize = "500";
				return true;
			}
			if (_comparer.Compare(key, "Password") == 0 && base.Remove(key))
			{
				_Password = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Auth Scheme") == 0 && base.Remove(key))
			{
				_ProxyAuthScheme = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Auto Detect") == 0 && base.Remove(key))
			{
				_ProxyAutoDetect = true;
				return true;
			}
			if (_comparer.Compare(key, "Proxy Password") == 0 && base.Remove(key))
			{
				_ProxyPassword = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Port") == 0 && base.Remove(key))
			{
				_ProxyPort = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Server") == 0 && base.Remove(key))
			{
				_ProxyServer = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy SSL Type") == 0 && base.Remove(key))
			{
				_ProxySSLType = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy User") == 0 && base.Remove(key))
			{
				_ProxyUser = "";
				return true;
			}
			if (_comparer.Compare(key, "Pseudo Columns") == 0 && base.Remove(key))
			{
				_PseudoColumns = "";
				return true;
			}
			if (_comparer.Compare(key, "Query Cache") == 0 && base.Remove(key))
			{
				_QueryCache = "";
				return true;
			}
			if (_comparer.Compare(key, "Readonly") == 0 && base.Remove(key))
			{
				_Readonly = false;
				return true;
			}
			if (_comparer.Compare(key, "Retry Count") == 0 && base.Remove(key))
			{
				_RetryCount = "5";
				return true;
			}
			if (_comparer.Compare(key, "Retry Interval") == 0 && base.Remove(key))
			{
				_RetryInterval = "200";
				return true;
			}
			if (_comparer.Compare(key, "RTK") == 0 && base.Remove(key))
			{
				_RTK = "";
				return true;
			}
			if (_comparer.Compare(key, "SSL Cert") == 0 && base.Remove(key))
			{
				_SSLCert = "";
				return true;
			}
			if (_comparer.Compare(key, "Tables") == 0 && base.Remove(key))
			{
				_Tables = "";
				return true;
			}
			if (_comparer.Compare(key, "Timeout") == 0 && base.Remove(key))
			{
				_Timeout = "60";
				return true;
			}
			if (_comparer.Compare(key, "Use Bulk API") == 0 && base.Remove(key))
			{
				_UseBulkAPI = "False";
				return true;
			}
			if (_comparer.Compare(key, "User") == 0 && base.Remove(key))
			{
				_User = "";
				return true;
			}
			if (_comparer.Compare(key, "Verbosity") == 0 && base.Remove(key))
			{
				_Verbosity = "1";
				return true;
			}
			// Reached for unknown names, for names given without their spaces, and for keywords
			// with no base entry. Provider-listed keys are never removed here.
			return false;
		}

		/// <summary>
		/// Returns the exception rather than throwing it, so the indexer can write "throw
		/// InvalidKeyword(key)".
		/// </summary>
		Exception InvalidKeyword(string keyword)
		{
			return new ArgumentException(String.Format("Keyword not supported: '{0}'", keyword));
		}
		/// <summary>
		/// Every property setter goes through here. Convert.ToString turns bools into "True" or
		/// "False" and a null object into "". The value is keyed by the spaced name the setter
		/// passes.
		/// </summary>
		private void SetValue(string key, object value)
		{
			base[key] = Convert.ToString(value);
		}
		/// <summary>
		/// Strips whitespace, then compares the key with each lower-case keyword in turn. The first
		/// match returns that property's current value, either a boxed bool or a string.
		/// </summary>
		public override bool TryGetValue(string key, out object value)
		{
			// The pattern \s+ removes spaces, tabs and line breaks anywhere in the key. A null key
			// makes Regex.Replace throw ArgumentNullException.
			key = Regex.Replace(key, @"\s+", string.Empty);
			// A key matching none of the branches leaves value as null and returns false.
			value = null;
			if (_comparer.Compare(key, "autocache") == 0)
			{
				value = AutoCache;
				return true;
			}
			
			if (_comparer.Compare(key, "bulkpollinginterval") == 0)
			{
				value = BulkPollingInterval;
				return true;
			}
			
			if (_comparer.Compare(key, "bulkquerytimeout") == 0)
			{
				value = BulkQueryTimeout;
				return true;
			}
			
			if (_comparer.Compare(key, "cacheconnection") == 0)
			{
				value = CacheConnection;
				return true;
			}
			
			if (_comparer.Compare(key, "cachelocation") == 0)
			{
				value = CacheLocation;
				return true;
			}
			
			if (_comparer.Compare(key, "cachemetadata") == 0)
			{
				value = CacheMetadata;
				return true;
			}
			
			if (_comparer.Compare(key, "cacheprovider") == 0)
			{
				value = CacheProvider;
				return true;
			}
			
			if (_comparer.Compare(key, "callbackurl") == 0)
			{
				value = CallbackURL;
				return true;
			}
			
			if (_comparer.Compare(key, "company") == 0)
			{
				value = Company;
				return true;
			}
			
			if (_comparer.Compare(key, "dataretentionduration") == 0)
			{
				value = DataRetentionDuration;
				return true;
			}
			
			if (_comparer.Compare(key, "firewallpassword") == 0)
			{
				value = FirewallPassword;
				return true;
			}
			
			if (_comparer.Compare(key, "firewallport") == 0)
			{
				value = FirewallPort;
				return true;
			}
			
			if (_comparer.Compare(key, "firewallserver") == 0)
			{
				value = FirewallServer;
				return true;
			}
			
			if (_comparer.Compare(key, "firewalltype") == 0)
			{
				value = FirewallType;
				return true;
			}
			
			if (_comparer.Compare(key, "firewalluser") == 0)
			{
				value = FirewallUser;
				return true;
			}
			
			if (_comparer.Compare(key, "location") == 0)
			{
				value = Location;
				return true;
			}
			
			if (_comparer.Compare(key, "logfile") == 0)
			{
				value = Logfile;
				return true;
			}
			
			if (_comparer.Compare(key, "oauthaccesstoken") == 0)
			{
				value = OAuthAccessToken;
				return true;
			}
			
			if (_comparer.Compare(key, "oauthaccesstokensecret") == 0)
			{
				value = OAuthAccessTokenSecret;
				return true;
			}
			
			if (_comparer.Compare(key, "oauthclientid") == 0)
			{
				value = OAuthClientId;
				return true;
			}
			
			if (_comparer.Compare(key, "oauthclientsecret") == 0)
			{
				value = OAuthClientSecret;
				return true;
			}
			
			if (_comparer.Compare(key, "oauthrefreshtoken") == 0)
			{
				value = OAuthRefreshToken;
				return true;
			}
			
			if (_comparer.Compare(key, "oauthsettingslocation") == 0)
			{
				value = OAuthSettingsLocation;
				return true;
			}
			
			if (_comparer.Compare(key, "offline") == 0)
			{
				value = Offline;
				return true;
			}
			
			if (_comparer.Compare(key, "other") == 0)
			{
				value = Other;
				return true;
			}
			
			if (_comparer.Compare(key, "pagesize") == 0)
			{
				value = Pagesize;
				return true;
			}
			
			if (_comparer.Compare(key, "password") == 0)
			{
				value = Password;
				return true;
			}
			
			if (_comparer.Compare(key, "proxyauthscheme") == 0)
			{
				value = ProxyAuthScheme;
				return true;
			}
			
			if (_comparer.Compare(key, "proxyautodetect") == 0)
			{
				value = ProxyAutoDetect;
				return true;
			}
			
			if (_comparer.Compare(key, "proxypassword") == 0)
			{
				value = ProxyPassword;
				return true;
			}
			
			if (_comparer.Compare(key, "proxyport") == 0)
			{
				value = ProxyPort;
				return true;
			}
			
			if (_comparer.Compare(key, "proxyserver") == 0)
			{
				value = ProxyServer;
				return true;
			}
			
			if (_comparer.Compare(key, "proxyssltype") == 0)
			{
				value = ProxySSLType;
				return true;
			}
			
			if (_comparer.Compare(key, "proxyuser") == 0)
			{
				value = ProxyUser;
				return true;
			}
			
			if (_comparer.Compare(key, "pseudocolumns") == 0)
			{
				value = PseudoColumns;
				return true;
			}
			
			if (_comparer.Compare(key, "querycache") == 0)
			{
				value = QueryCache;
				return true;
			}
			
			if (_comparer.Compare(key, "readonly") == 0)
			{
				value = Readonly;
				return true;
			}
			
			if (_comparer.Compare(key, "retrycount") == 0)
			{
				value = RetryCount;
				return true;
			}
			
			if (_comparer.Compare(key, "retryinterval") == 0)
			{
				value = RetryInterval;
				return true;
			}
			
			if (_comparer.Compare(key, "rtk") == 0)
			{
				value = RTK;
				return true;
			}
			
			if (_comparer.Compare(key, "sslcert") == 0)
			{
				value = SSLCert;
				return true;
			}
			
			if (_comparer.Compare(key, "tables") == 0)
			{
				value = Tables;
				return true;
			}
			
			if (_comparer.Compare(key, "timeout") == 0)
			{
				value = Timeout;
				return true;
			}
			
			if (_comparer.Compare(key, "usebulkapi") == 0)
			{
				value = UseBulkAPI;
				return true;
			}
			
			if (_comparer.Compare(key, "user") == 0)
			{
				value = User;
				return true;
			}
			
			if (_comparer.Compare(key, "verbosity") == 0)
			{
				value = Verbosity;
				return true;
			}
			
			// Provider-listed keys are not looked up here, so they report false even after
			// TrySetValue has accepted them.
			return false;
		}
		/// <summary>
		/// Created on first read. Keys are lower-case with whitespace removed, as TrySetValue
		/// stores them. Its entries never reach the base dictionary.
		/// </summary>
		internal Dictionary<string, string> UndocumentedProperties
		{
			get
			{
				if (_undocumentedProperties==null){
					_undocumentedProperties = new Dictionary<string, string>();
				}
				return _undocumentedProperties;
			}
		}

		/// <summary>
		/// Built once and cached. It starts from the five default names and adds any names that
		/// EloquaSourceProperties returns under "UndocumentedProperties".
		/// </summary>
		List<string> ProviderUndocumentedPropertyList
		{
			get
			{
				if (_providerUndocumentedPropertyList == null)
				{
					// Starts from a new list each time it is built, so the Add calls below cannot
					// change a shared list.
					_providerUndocumentedPropertyList = GetDefaultUndocumentedPropertyList();
					// When the value is null or empty, only the five default names are kept.
					var undocumentedPropertiesString = EloquaSourceProperties.GetValue("UndocumentedProperties");
					if (!string.IsNullOrEmpty(undocumentedPropertiesString))
					{
						// StringSplitOptions.None keeps empty pieces. "a,,b" yields "a", "", "b",
						// and the empty piece is also added.
						var undocumentedPropertiesArray = undocumentedPropertiesString.Split(new string[] { "," }, StringSplitOptions.None);
						for (int i = 0; i < undocumentedPropertiesArray.Length; i++)
						{
			  var rawProperty = undocumentedPropertiesArray[i];
			  // Entries are normalised the same way TrySetValue normalises keys: lower-cased, with
			  // all whitespace removed. "Foo Bar, Baz" yields "foobar" and "baz".
			  var property = Regex.Replace(rawProperty.ToLower(), @"\s+", string.Empty);
			  _providerUndocumentedPropertyList.Add(property);
						}
					}
					
				}
	 // Later reads return this same list without rereading the provider value.
	 return _providerUndocumentedPropertyList;
			}
		}
		/// <summary>
		/// Builds a new list on each call, so the caller can append to it safely.
		/// </summary>
		static List<string> GetDefaultUndocumentedPropertyList()
		{
			var propertyList = new List<string>(new string[] {
			  "culture",
			  "ignoretypes",
			  "maxprecision",
			  "initiateoauth",
			  "timeout"
			  });
			return propertyList;
		}
		/// <summary>
		/// Called by the indexer setter and therefore by ConnectionString parsing. Typed keywords
		/// are checked first, then the provider list, and false means an unknown key.
		/// </summary>
		private bool TrySetValue(string key, object value)
		{
			// Stripping whitespace here is what lets "Auto Cache" from a connection string match
			// "autocache".
			key = Regex.Replace(key, @"\s+", string.Empty);
			if (_comparer.Compare(key, "autocache") == 0)
			{
				// Convert.ToBoolean accepts a bool, or the strings "True" and "False" in any case.
				// A null value gives false, and other text throws FormatException, which passes up
				// through the indexer.
				AutoCache = Convert.ToBoolean(value);
				return true;
			}
			
			if (_comparer.Compare(key, "bulkpollinginterval") == 0)
			{
				BulkPollingInterval = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "bulkquerytimeout") == 0)
			{
				BulkQueryTimeout = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "cacheconnection") == 0)
			{
				CacheConnection = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "cachelocation") == 0)
			{
				CacheLocation = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "cachemetadata") == 0)
			{
				CacheMetadata = Convert.ToBoolean(value);
				return true;
			}
			
			if (_comparer.Compare(key, "cacheprovider") == 0)
			{
				CacheProvider = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "callbackurl") == 0)
			{
				CallbackURL = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "company") == 0)
			{
				Company = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "dataretentionduration") == 0)
			{
				DataRetentionDuration = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "firewallpassword") == 0)
			{
				FirewallPassword = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "firewallport") == 0)
			{
				FirewallPort = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "firewallserver") == 0)
			{
				FirewallServer = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "firewalltype") == 0)
			{
				FirewallType = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "firewalluser") == 0)
			{
				FirewallUser = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "location") == 0)
			{
				Location = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "logfile") == 0)
			{
				Logfile = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "oauthaccesstoken") == 0)
			{
				OAuthAccessToken = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "oauthaccesstokensecret") == 0)
			{
				OAuthAccessTokenSecret = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "oauthclientid") == 0)
			{
				OAuthClientId = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "oauthclientsecret") == 0)
			{
				OAuthClientSecret = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "oauthrefreshtoken") == 0)
			{
				OAuthRefreshToken = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "oauthsettingslocation") == 0)
			{
				OAuthSettingsLocation = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "offline") == 0)
			{
				Offline = Convert.ToBoolean(value);
				return true;
			}
			
			if (_comparer.Compare(key, "other") == 0)
			{
				Other = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "pagesize") == 0)
			{
				Pagesize = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "password") == 0)
			{
				Password = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "proxyauthscheme") == 0)
			{
				ProxyAuthScheme = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "proxyautodetect") == 0)
			{
				ProxyAutoDetect = Convert.ToBoolean(value);
				return true;
			}
			
			if (_comparer.Compare(key, "proxypassword") == 0)
			{
				ProxyPassword = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "proxyport") == 0)
			{
				ProxyPort = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "proxyserver") == 0)
			{
				ProxyServer = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "proxyssltype") == 0)
			{
				ProxySSLType = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "proxyuser") == 0)
			{
				ProxyUser = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "pseudocolumns") == 0)
			{
				PseudoColumns = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "querycache") == 0)
			{
				QueryCache = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "readonly") == 0)
			{
				Readonly = Convert.ToBoolean(value);
				return true;
			}
			
			if (_comparer.Compare(key, "retrycount") == 0)
			{
				RetryCount = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "retryinterval") == 0)
			{
				RetryInterval = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "rtk") == 0)
			{
				RTK = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "sslcert") == 0)
			{
				SSLCert = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "tables") == 0)
			{
				Tables = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "timeout") == 0)
			{
				Timeout = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "usebulkapi") == 0)
			{
				UseBulkAPI = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "user") == 0)
			{
				User = Convert.ToString(value);
				return true;
			}
			
			if (_comparer.Compare(key, "verbosity") == 0)
			{
				Verbosity = Convert.ToString(value);
				return true;
			}
			
			// The key reaching this line has had its whitespace removed; it is lowered to match
			// the lower-cased list.
			if (ProviderUndocumentedPropertyList.Contains(key.ToLower()))
			{
				// Stored only in the side dictionary, with no base entry, so the value does not
				// appear in ConnectionString. Setting the same key again replaces the earlier
				// value.
				UndocumentedProperties[key.ToLower()] = Convert.ToString(value);
				return true;
			}
			
			// The indexer turns this result into the "Keyword not supported" ArgumentException.
			return false;
		}
	}
}

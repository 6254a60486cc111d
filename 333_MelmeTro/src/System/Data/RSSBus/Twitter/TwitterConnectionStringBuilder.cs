/*
 * Holds the connection options for a Twitter data provider as typed properties that stay in step
 * with the string dictionary of DbConnectionStringBuilder. Each property keeps its value in a
 * private field, and its setter also writes the value as text into the base dictionary under a
 * spaced display key such as "Auto Cache". That dictionary is what ConnectionString reads back.
 * Keys that arrive through the indexer have their whitespace stripped and are matched
 * case-insensitively by TrySetValue and TryGetValue, which convert the value and go through the
 * matching property. A short set of extra keys is accepted without a property and kept in a
 * separate dictionary that never reaches the connection string.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text.RegularExpressions;
using CertStore;

namespace System.Data.RSSBus.Twitter {
	/// <summary>
	/// Every property setter writes its field and the base dictionary together, so after a set
	/// through a property both hold the same value. Clear empties the dictionary while setting
	/// fields to defaults, so a default such as Proxy Auto Detect being true lives only in its
	/// field until it is set again.
	/// </summary>
	[DefaultProperty("Location")]
	public class TwitterConnectionStringBuilder : Common.DbConnectionStringBuilder {
		/// <summary>
		/// Passing an empty string makes the ConnectionString setter substitute the default string.
		/// Right after Clear that string is "Offline=False", because Offline is false and a bool
		/// interpolates as False.
		/// </summary>
		public TwitterConnectionStringBuilder() : this("") {
		}

		/// <summary>
		/// Used for every key match in Remove, TryGetValue and TrySetValue, so "OFFLINE" and
		/// "offline" select the same option. It does not ignore spaces; each caller deals with
		/// spaces in its own way.
		/// </summary>
		StringComparer _comparer = StringComparer.OrdinalIgnoreCase;

		/// <summary>
		/// Cache for Keys. It is built on first read and never rebuilt, since the list of 36
		/// display names is fixed.
		/// </summary>
		private Collections.ObjectModel.ReadOnlyCollection<string> _knownKeys = null;

		public TwitterConnectionStringBuilder(string connString) {
			// Clear runs first so every field holds its declared default before the string is
			// applied. Without it, any key the string omits would keep the type default: null for
			// strings, false for ProxyAutoDetect and null for Verbosity instead of "1".
			Clear();
			ConnectionString = connString;

		}

		/// <summary>
		/// This declaration hides the non-virtual base property rather than overriding it. A caller
		/// holding a DbConnectionStringBuilder reference reaches the base property directly and
		/// skips the empty-string substitution below.
		/// </summary>
		public string ConnectionString {
			get {
				// Returns the text the base builds from its dictionary. Only entries written
				// through SetValue appear in it, so undocumented keys held in the extra dictionary
				// are absent.
				var connectionString = base.ConnectionString;
				return connectionString;
			}
			set {
				// A null or empty value is replaced with the default string instead of leaving the
				// builder empty. The default is built from the current Offline value before the
				// base setter runs, so that value is carried into the new string.
				if (string.IsNullOrEmpty(value)) {
					base.ConnectionString = GetDefaultConnectionString();
				}
				else {
					// The base setter parses the pairs and assigns each one through this class's
					// indexer. A recognized key therefore lands in its field via TrySetValue, and
					// an unknown key raises the ArgumentException from MakeException.
					base.ConnectionString = value;
				}
			}
		}
		public string GetDefaultConnectionString() {
			// Produces "Offline=" followed by the bool's text, for example "Offline=False". The
			// key is the property name, which TrySetValue accepts because it equals "offline"
			// ignoring case.
			var defaultConnectionString = $"{nameof(Offline)}={Offline}";
			return defaultConnectionString;
		}

		#region Properties

		#region AutoCache
		/// <summary>
		/// Backing field that the getter returns and TryGetValue reads. The base dictionary keeps a
		/// text copy of it under "Auto Cache".
		/// </summary>
		private bool _autoCache;
		/// <summary>
		/// The AutoCache property controls automatic caching of data.
		/// </summary>
		[DisplayName("Auto Cache")]
		[Description("The AutoCache property controls automatic caching of data.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DefaultValue(false)]
		public bool AutoCache {
			get {
				var autoCache = _autoCache;
				return autoCache;
			}
			set {
				// The field is set first, then the dictionary. The field is what TryGetValue and
				// the getter return, while the dictionary entry is what appears in
				// ConnectionString. SetValue stores the bool as "True" or "False".
				_autoCache = value;
				SetValue("Auto Cache", value);
			}
		}
		#endregion

		#region CacheConnection
		private string _cacheConnection;
		/// <summary>
		/// The connection string for the cache.
		/// </summary>
		[DisplayName("Cache Connection")]
		[Description("The connection string for the cache.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DefaultValue("")]
		public string CacheConnection {
			get {
				var cacheConnection = _cacheConnection;
				return cacheConnection;
			}
			set {
				// A null value leaves the field null but stores an empty string in the dictionary,
				// because SetValue hands the value to Convert.ToString as an object.
				_cacheConnection = value;
				SetValue("Cache Connection", value);
			}
		}
		#endregion

		#region CacheLocation
		private string _cacheLocation;
		/// <summary>
		/// Specifies the path and file name of the cache database.
		/// </summary>
		[DisplayName("Cache Location")]
		[Description("Specifies the path and file name of the cache database.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DefaultValue("")]
		public string CacheLocation {
			get {
				var cacheLocation = _cacheLocation;
				return cacheLocation;
			}
			set {
				_cacheLocation = value;
				SetValue("Cache Location", value);
			}
		}
		#endregion

		#region CacheMetadata
		private bool _cacheMetadata;
		/// <summary>
		/// Whether or not to cache the table metadata.
		/// </summary>
		[DisplayName("Cache Metadata")]
		[Description("Whether or not to cache the table metadata.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DefaultValue(false)]
		public bool CacheMetadata {
			get {
				var cacheMetadata = _cacheMetadata;
				return cacheMetadata;
			}
			set {
				// Like the other bool options, this is written to the dictionary as "True" or
				// "False" text, and TryGetValue returns the bool itself.
				_cacheMetadata = value;
				SetValue("Cache Metadata", value);
			}
		}
		#endregion

		#region CacheProvider
		private string _cacheProvider;
		/// <summary>
		/// The name of the provider to be used to cache data.
		/// </summary>
		[DisplayName("Cache Provider")]
		[Description("The name of the provider to be used to cache data.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DefaultValue("")]
		public string CacheProvider {
			get {
				var cacheProvider = _cacheProvider;
				return cacheProvider;
			}
			set {
				_cacheProvider = value;
				SetValue("Cache Provider", value);
			}
		}
		#endregion

		#region FirewallPassword
		private string _firewallPassword;
		/// <summary>
		/// A password, if authentication is required to connect through a firewall.
		/// </summary>
		[DisplayName("Firewall Password")]
		[Description("A password, if authentication is required to connect through a firewall.")]
		[PasswordPropertyText(true)]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Firewall")]
		[DefaultValue("")]
		public string FirewallPassword {
			get {
				var firewallPassword = _firewallPassword;
				return firewallPassword;
			}
			set {
				_firewallPassword = value;
				SetValue("Firewall Password", value);
			}
		}
		#endregion

		#region FirewallPort
		private string _firewallPort;
		/// <summary>
		/// The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.
		/// </summary>
		[DisplayName("Firewall Port")]
		[Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Firewall")]
		[DefaultValue("")]
		public string FirewallPort {
			get {
				var firewallPort = _firewallPort;
				return firewallPort;
			}
			set {
				// The port is stored as text without parsing or a range check, so any string is
				// accepted here.
				_firewallPort = value;
				SetValue("Firewall Port", value);
			}
		}
		#endregion

		#region FirewallServer
		private string _firewallServer;
		/// <summary>
		/// Specify a firewall name or IP address to authenticate requested connections, if necessary.
		/// </summary>
		[DisplayName("Firewall Server")]
		[Description("Specify a firewall name or IP address to authenticate requested connections, if necessary.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Firewall")]
		[DefaultValue("")]
		public string FirewallServer {
			get {
				var firewallServer = _firewallServer;
				return firewallServer;
			}
			set {
				_firewallServer = value;
				SetValue("Firewall Server", value);
			}
		}
		#endregion

		#region FirewallType
		private string _firewallType;
		/// <summary>
		/// The type of firewall to connect through.
		/// </summary>
		[DisplayName("Firewall Type")]
		[Description("The type of firewall to connect through.")]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(TwitterConnectionStringBuilderConverter))]
		[Category("Firewall")]
		[DefaultValue("")]
		[CandidateValue("TUNNEL,SOCKS4,SOCKS5")]
		public string FirewallType {
			get {
				var firewallType = _firewallType;
				return firewallType;
			}
			set {
				// The setter does not check the value against the listed candidates; any string,
				// including one outside that list, is stored.
				_firewallType = value;
				SetValue("Firewall Type", value);
			}
		}
		#endregion

		#region FirewallUser
		private string _firewallUser;
		/// <summary>
		/// The user name to authenticate with the firewall.
		/// </summary>
		[DisplayName("Firewall User")]
		[Description("The user name to authenticate with the firewall.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Firewall")]
		[DefaultValue("")]
		public string FirewallUser {
			get {
				var firewallUser = _firewallUser;
				return firewallUser;
			}
			set {
				_firewallUser = value;
				SetValue("Firewall User", value);
			}
		}
		#endregion

		#region Location
		private string _location;
		/// <summary>
		/// A path to the directory that contains the schema files defining tables, views, and stored procedures.
		/// </summary>
		[DisplayName("Location")]
		[Description("A path to the directory that contains the schema files defining tables, views, and stored procedures.")]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(FolderSelector), typeof(UITypeEditor))]
		[Category("Schema")]
		[DefaultValue("")]
		public string Location {
			get {
				var location = _location;
				return location;
			}
			set {
				// The path is stored as given; the setter does not check that the directory
				// exists.
				_location = value;
				SetValue("Location", value);
			}
		}
		#endregion

		#region Logfile
		private string _logfile;
		/// <summary>
		/// A path to the log file.
		/// </summary>
		[DisplayName("Logfile")]
		[Description("A path to the log file.")]
		[RefreshProperties(RefreshProperties.All)]
		[Editor(typeof(FileSelector), typeof(UITypeEditor))]
		[Category("Logging")]
		[DefaultValue("")]
		public string Logfile {
			get {
				var logfile = _logfile;
				return logfile;
			}
			set {
				// The path is kept as text only; the setter does not open or create any file.
				_logfile = value;
				SetValue("Logfile", value);
			}
		}
		#endregion

		#region OAuthAccessToken
		private string _oAuthAccessToken;
		/// <summary>
		/// The OAuth access token of the authenticated Twitter account.
		/// </summary>
		[DisplayName("OAuth Access Token")]
		[Description("The OAuth access token of the authenticated Twitter account.")]
		[RefreshProperties(RefreshProperties.All)]
		[MyBrowsable]
		[Category("OAuth")]
		[DefaultValue("")]
		public string OAuthAccessToken {
			get {
				var oAuthAccessToken = _oAuthAccessToken;
				return oAuthAccessToken;
			}
			set {
				_oAuthAccessToken = value;
				SetValue("OAuth Access Token", value);
			}
		}
		#endregion

		#region OAuthAccessTokenSecret
		private string _oAuthAccessTokenSecret;
		/// <summary>
		/// The OAuth Access Token Secret of the authenticated Twitter account.
		/// </summary>
		[DisplayName("OAuth Access Token Secret")]
		[Description("The OAuth Access Token Secret of the authenticated Twitter account.")]
		[RefreshProperties(RefreshProperties.All)]
		[MyBrowsable]
		[Category("OAuth")]
		[DefaultValue("")]
		public string OAuthAccessTokenSecret {
			get {
				var oAuthAccessTokenSecret = _oAuthAccessTokenSecret;
				return oAuthAccessTokenSecret;
			}
			set {
				_oAuthAccessTokenSecret = value;
				SetValue("OAuth Access Token Secret", value);
			}
		}
		#endregion

		#region OAuthClientId
		private string _oAuthClientId;
		/// <summary>
		/// The Consumer Key or OAuth Client Id for your Twitter App.
		/// </summary>
		[DisplayName("OAuth Client ID")]
		[Description("The Consumer Key or OAuth Client Id for your Twitter App.")]
		[RefreshProperties(RefreshProperties.All)]
		[MyBrowsable]
		[Category("OAuth")]
		[DefaultValue("")]
		public string OAuthClientID {
			get {
				var oAuthClientId = _oAuthClientId;
				return oAuthClientId;
			}
			set {
				// The property is spelled OAuthClientID while its field uses Id. Case-insensitive
				// matching lets the key "oauthclientid" in TryGetValue and TrySetValue select it.
				_oAuthClientId = value;
				SetValue("OAuth Client ID", value);
			}
		}
		#endregion

		#region OAuthClientSecret
		private string _oAuthClientSecret;
		/// <summary>
		/// The consumer secret or OAuth client secret for your Twitter app.
		/// </summary>
		[DisplayName("OAuth Client Secret")]
		[Description("The consumer secret or OAuth client secret for your Twitter app.")]
		[RefreshProperties(RefreshProperties.All)]
		[MyBrowsable]
		[Category("OAuth")]
		[DefaultValue("")]
		public string OAuthClientSecret {
			get {
				var oAuthClientSecret = _oAuthClientSecret;
				return oAuthClientSecret;
			}
			set {
				_oAuthClientSecret = value;
				SetValue("OAuth Client Secret", value);
			}
		}
		#endregion

		#region Offline
		private bool _offline;
		/// <summary>
		/// Use offline mode to get the data from the cache instead of the live source.
		/// </summary>
		[DisplayName("Offline")]
		[Description("Use offline mode to get the data from the cache instead of the live source.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DefaultValue(false)]
		public bool Offline {
			get {
				var offline = _offline;
				return offline;
			}
			set {
				// GetDefaultConnectionString reads this field, so its value at the moment an empty
				// connection string is assigned decides the Offline pair in the substituted
				// default.
				_offline = value;
				SetValue("Offline", value);
			}
		}
		#endregion

		#region Other
		private string _other;
		/// <summary>
		/// The other parameters necessary to connect to a data source, such as user name and password, when applicable.
		/// </summary>
		[DisplayName("Other")]
		[Description("The other parameters necessary to connect to a data source, such as user name and password, when applicable.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("")]
		[DefaultValue("")]
		public string Other {
			get {
				var other = _other;
				return other;
			}
			set {
				// The text is stored as one option under "Other"; this builder does not split it
				// into further keys.
				_other = value;
				SetValue("Other", value);
			}
		}
		#endregion

		#region Password
		private string _password;
		/// <summary>
		/// Your Twitter password. Specify only if the OAuth access token is not specified.
		/// </summary>
		[DisplayName("Password")]
		[Description("Your Twitter password. Specify only if the OAuth access token is not specified.")]
		[RefreshProperties(RefreshProperties.All)]
		[PasswordPropertyText(true)]
		[MyBrowsable]
		[Category("XAuth")]
		[DefaultValue("")]
		public string Password {
			get {
				var password = _password;
				return password;
			}
			set {
				// PasswordPropertyText only masks the value in a property grid. This setter still
				// writes the plain text into the dictionary, so the value is part of
				// ConnectionString.
				_password = value;
				SetValue("Password", value);
			}
		}
		#endregion

		#region ProxyAuthScheme
		private string _proxyAuthScheme;
		/// <summary>
		/// The proxy server authorization scheme (default: BASIC).
		/// </summary>
		[DisplayName("Proxy Auth Scheme")]
		[Description("The proxy server authorization scheme (default: BASIC).")]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(TwitterConnectionStringBuilderConverter))]
		[Category("Proxy")]
		[DefaultValue("")]
		[CandidateValue("BASIC,DIGEST,NONE,NTLM,PROPRIETARY")]
		public string ProxyAuthScheme {
			get {
				var proxyAuthScheme = _proxyAuthScheme;
				return proxyAuthScheme;
			}
			set {
				_proxyAuthScheme = value;
				SetValue("Proxy Auth Scheme", value);
			}
		}
		#endregion

		#region ProxyAutoDetect
		/// <summary>
		/// This bool is the only one whose default is true. Clear and Remove both restore true to
		/// match the DefaultValue attribute.
		/// </summary>
		private bool _proxyAutoDetect;
		/// <summary>
		/// This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.
		/// </summary>
		[DisplayName("Proxy Auto Detect")]
		[Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Proxy")]
		[DefaultValue(true)]
		public bool ProxyAutoDetect {
			get {
				var proxyAutoDetect = _proxyAutoDetect;
				return proxyAutoDetect;
			}
			set {
				_proxyAutoDetect = value;
				SetValue("Proxy Auto Detect", value);
			}
		}
		#endregion

		#region ProxyPassword
		private string _proxyPassword;
		/// <summary>
		/// A password, if authenticating with a proxy server.
		/// </summary>
		[DisplayName("Proxy Password")]
		[Description("A password, if authenticating with a proxy server.")]
		[RefreshProperties(RefreshProperties.All)]
		[PasswordPropertyText(true)]
		[Category("Proxy")]
		[DefaultValue("")]
		public string ProxyPassword {
			get {
				var proxyPassword = _proxyPassword;
				return proxyPassword;
			}
			set {
				_proxyPassword = value;
				SetValue("Proxy Password", value);
			}
		}
		#endregion

		#region ProxyPort
		private string _proxyPort;
		/// <summary>
		/// The TCP port for the proxy ProxyServer (default: 80).
		/// </summary>
		[DisplayName("Proxy Port")]
		[Description("The TCP port for the proxy ProxyServer (default: 80).")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Proxy")]
		[DefaultValue("")]
		public string ProxyPort {
			get {
				var proxyPort = _proxyPort;
				return proxyPort;
			}
			set {
				_proxyPort = value;
				SetValue("Proxy Port", value);
			}
		}
		#endregion

		#region ProxyServer
		private string _proxyServer;
		/// <summary>
		/// If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.
		/// </summary>
		[DisplayName("Proxy Server")]
		[Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Proxy")]
		[DefaultValue("")]
		public string ProxyServer {
			get {
				var proxyServer = _proxyServer;
				return proxyServer;
			}
			set {
				_proxyServer = value;
				SetValue("Proxy Server", value);
			}
		}
		#endregion

		#region ProxySSLType
		private string _proxySSLType;
		/// <summary>
		/// The SSL type to use when connecting to the proxy server (default: AUTO).
		/// </summary>
		[DisplayName("Proxy SSL Type")]
		[Description("The SSL type to use when connecting to the proxy server (default: AUTO).")]
		[RefreshProperties(RefreshProperties.All)]
		[CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL")]
		[TypeConverter(typeof(TwitterConnectionStringBuilderConverter))]
		[Category("Proxy")]
		[DefaultValue("")]
		public string ProxySSLType {
			get {
				var proxySSLType = _proxySSLType;
				return proxySSLType;
			}
			set {
				_proxySSLType = value;
				SetValue("Proxy SSL Type", value);
			}
		}
		#endregion

		#region ProxyUser
		private string _proxyUser;
		/// <summary>
		/// A user name, if authentication is to be used for the proxy.
		/// </summary>
		[DisplayName("Proxy User")]
		[Description("A user name, if authentication is to be used for the proxy.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Proxy")]
		[DefaultValue("")]
		public string ProxyUser {
			get {
				var proxyUser = _proxyUser;
				return proxyUser;
			}
			set {
				_proxyUser = value;
				SetValue("Proxy User", value);
			}
		}
		#endregion

		#region PseudoColumns
		private string _pseudoColumns;
		/// <summary>
		/// Indicates whether or not to include pseudo columns as columns to the table.
		/// </summary>
		[DisplayName("Pseudo Columns")]
		[Description("Indicates whether or not to include pseudo columns as columns to the table.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("")]
		[DefaultValue("")]
		public string PseudoColumns {
			get {
				var pseudoColumns = _pseudoColumns;
				return pseudoColumns;
			}
			set {
				_pseudoColumns = value;
				SetValue("Pseudo Columns", value);
			}
		}
		#endregion

		#region QueryCache
		/// <summary>
		/// The duration is held as text. The seconds the summary describes are not parsed or
		/// validated by this builder.
		/// </summary>
		private string _queryCache;
		/// <summary>
		/// The time duration, in seconds, for which the in-memory cached data is reused.
		/// </summary>
		[DisplayName("Query Cache")]
		[Description("The time duration, in seconds, for which the in-memory cached data is reused.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DefaultValue("")]
		public string QueryCache {
			get {
				var queryCache = _queryCache;
				return queryCache;
			}
			set {
				_queryCache = value;
				SetValue("Query Cache", value);
			}
		}
		#endregion

		#region RTK
		private string _rTK;
		/// <summary>
		/// The runtime key used for licensing.
		/// </summary>
		[DisplayName("RTK")]
		[Description("The runtime key used for licensing.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("")]
		[DefaultValue("")]
		public string RTK {
			get {
				var rTK = _rTK;
				return rTK;
			}
			set {
				_rTK = value;
				SetValue("RTK", value);
			}
		}
		#endregion

		#region SearchTerms
		private string _searchTerms;
		/// <summary>
		/// Default SearchTerms if none are specified. Used for some tables such as Tweets where SearchTerms may be specified.
		/// </summary>
		[DisplayName("Search Terms")]
		[Description("Default SearchTerms if none are specified. Used for some tables such as Tweets where SearchTerms may be specified.")]
		[RefreshProperties(RefreshProperties.All)]
		[MyBrowsable]
		[Category("Misc")]
		[DefaultValue("")]
		public string SearchTerms {
			get {
				var searchTerms = _searchTerms;
				return searchTerms;
			}
			set {
				_searchTerms = value;
				SetValue("Search Terms", value);
			}
		}
		#endregion

		#region SSLCert
		private string _sSLCert;
		/// <summary>
		/// The certificate to be accepted from the server when connecting using SSL.
		/// </summary>
		[DisplayName("SSL Cert")]
		[Description("The certificate to be accepted from the server when connecting using SSL.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("")]
		[DefaultValue("")]
		public string SSLCert {
			get {
				var sSLCert = _sSLCert;
				return sSLCert;
			}
			set {
				_sSLCert = value;
				SetValue("SSL Cert", value);
			}
		}
		#endregion

		#region Tables
		private string _tables;
		/// <summary>
		/// Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.
		/// </summary>
		[DisplayName("Tables")]
		[Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Schema")]
		[DefaultValue("")]
		public string Tables {
			get {
				var tables = _tables;
				return tables;
			}
			set {
				// The comma-separated list is stored as one string, unsplit, so "TableA,TableB" is
				// a single value.
				_tables = value;
				SetValue("Tables", value);
			}
		}
		#endregion

		#region Timeout
		/// <summary>
		/// Held as text like QueryCache; no numeric conversion happens in this builder.
		/// </summary>
		private string _timeout;
		/// <summary>
		/// A timeout for the adapter.
		/// </summary>
		[DisplayName("Timeout")]
		[Description("A timeout for the adapter.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("")]
		[DefaultValue("")]
		public string Timeout {
			get {
				var timeout = _timeout;
				return timeout;
			}
			set {
				_timeout = value;
				SetValue("Timeout", value);
			}
		}
		#endregion

		#region UseAppOnlyAuthentication
		private bool _useAppOnlyAuthentication;
		/// <summary>
		/// A boolean that indicates whether or not you would like to use app-only authentication.
		/// </summary>
		[DisplayName("Use App Only Authentication")]
		[Description("A boolean that indicates whether or not you would like to use app-only authentication.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Authentication")]
		[DefaultValue(false)]
		public bool UseAppOnlyAuthentication {
			get {
				var useAppOnlyAuthentication = _useAppOnlyAuthentication;
				return useAppOnlyAuthentication;
			}
			set {
				_useAppOnlyAuthentication = value;
				SetValue("Use App Only Authentication", value);
			}
		}
		#endregion

		#region User
		private string _user;
		/// <summary>
		/// Your Twitter user account. Specify only if the access token is not specified.
		/// </summary>
		[DisplayName("User")]
		[Description("Your Twitter user account. Specify only if the access token is not specified.")]
		[RefreshProperties(RefreshProperties.All)]
		[MyBrowsable]
		[Category("XAuth")]
		[DefaultValue("")]
		public string User {
			get {
				var user = _user;
				return user;
			}
			set {
				_user = value;
				SetValue("User", value);
			}
		}
		#endregion

		#region Verbosity
		/// <summary>
		/// The default is the string "1", which Clear and Remove restore; the setter accepts any
		/// text.
		/// </summary>
		private string _verbosity;
		/// <summary>
		/// The verbosity level that determines the amount of detail included in the log file.
		/// </summary>
		[DisplayName("Verbosity")]
		[Description("The verbosity level that determines the amount of detail included in the log file.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Logging")]
		[DefaultValue("1")]
		public string Verbosity {
			get {
				var verbosity = _verbosity;
				return verbosity;
			}
			set {
				_verbosity = value;
				SetValue("Verbosity", value);
			}
		}
		#endregion

		#endregion

		#region Abstracts and Virtual Overrides

		/// <summary>
		/// Both accessors accept keys with or without spaces and in any case, because TryGetValue
		/// and TrySetValue strip whitespace before matching. For example, this["proxy port"] and
		/// this["ProxyPort"] reach the same field.
		/// </summary>
		public override object this[string key] {
			get {
				object value = null;
				// Returns the field's typed value, so bool options come back as bool rather than
				// the "True" or "False" text held in the base dictionary.
				if (TryGetValue(key, out value)) return value;
				// Both unknown keys and keys kept only in the extra dictionary end here with an
				// ArgumentException, since TryGetValue recognizes neither.
				throw MakeException(key);
			}
			set {
				// For a recognized bool option, text such as "yes" fails inside Convert.ToBoolean
				// with a FormatException before MakeException is reached. A null value converts to
				// false or to the empty string.
				bool success = TrySetValue(key, value);
				if (!success) throw MakeException(key);
			}
		}

		public override void Clear() {
			// base.Clear empties the dictionary first. The field resets that follow do not call
			// SetValue, so afterwards the dictionary holds no entries, fields hold their defaults,
			// and ConnectionString is empty.
			base.Clear();
			_autoCache = false;
			_cacheConnection = "";
			_cacheLocation = "";
			_cacheMetadata = false;
			_cacheProvider = "";
			_firewallPassword = "";
			_firewallPort = "";
			_firewallServer = "";
			_firewallType = "";
			_firewallUser = "";
			_location = "";
			_logfile = "";
			_oAuthAccessToken = "";
			_oAuthAccessTokenSecret = "";
			_oAuthClientId = "";
			_oAuthClientSecret = "";
			_offline = false;
			_other = "";
			_password = "";
			_proxyAuthScheme = "";
			// Set to true here, matching the DefaultValue attribute and the reset in Remove.
			_proxyAutoDetect = true;
			_proxyPassword = "";
			_proxyPort = "";
			_proxyServer = "";
			_proxySSLType = "";
			_proxyUser = "";
			_pseudoColumns = "";
			_queryCache = "";
			_rTK = "";
			_searchTerms = "";
			_sSLCert = "";
			_tables = "";
			_timeout = "";
			_useAppOnlyAuthentication = false;
			_user = "";
			_verbosity = "1";
			// Dropping the dictionary discards values stored through undocumented keys, and
			// GetExtraProperties creates a new empty one on next use. The undocumented-name list
			// and the Keys cache are kept.
			_extendedProperties = null;
		}

		/// <summary>
		/// Holds values for keys accepted only through the undocumented list. Entries are keyed by
		/// the whitespace-stripped key with its case as given, and the field is null until
		/// GetExtraProperties first needs it.
		/// </summary>
		private Dictionary<string, string> _extendedProperties = null;

		public override ICollection Keys {
			get {
				// Lists the 36 display names in declaration order whatever the dictionary
				// currently holds, and never the undocumented keys. The names carry spaces,
				// matching the keys SetValue writes.
				if (_knownKeys == null) {
					var promotedProperties = new List<string>();
					promotedProperties.Add("Auto Cache");
					promotedProperties.Add("Cache Connection");
					promotedProperties.Add("Cache Location");
					promotedProperties.Add("Cache Metadata");
					promotedProperties.Add("Cache Provider");
					promotedProperties.Add("Firewall Password");
					promotedProperties.Add("Firewall Port");
					promotedProperties.Add("Firewall Server");
					promotedProperties.Add("Firewall Type");
					promotedProperties.Add("Firewall User");
					promotedProperties.Add("Location");
					promotedProperties.Add("Logfile");
					promotedProperties.Add("OAuth Access Token");
					promotedProperties.Add("OAuth Access Token Secret");
					promotedProperties.Add("OAuth Client ID");
					promotedProperties.Add("OAuth Client Secret");
					promotedProperties.Add("Offline");
					promotedProperties.Add("Other");
					promotedProperties.Add("Password");
					promotedProperties.Add("Proxy Auth Scheme");
					promotedProperties.Add("Proxy Auto Detect");
					promotedProperties.Add("Proxy Password");
					promotedProperties.Add("Proxy Port");
					promotedProperties.Add("Proxy Server");
					promotedProperties.Add("Proxy SSL Type");
					promotedProperties.Add("Proxy User");
					promotedProperties.Add("Pseudo Columns");
					promotedProperties.Add("Query Cache");
					promotedProperties.Add("RTK");
					promotedProperties.Add("Search Terms");
					promotedProperties.Add("SSL Cert");
					promotedProperties.Add("Tables");
					promotedProperties.Add("Timeout");
					promotedProperties.Add("Use App Only Authentication");
					promotedProperties.Add("User");
					promotedProperties.Add("Verbosity");
					// Wrapped read-only so no caller can change the cached list that later reads
					// share.
					_knownKeys = new Collections.ObjectModel.ReadOnlyCollection<string>(promotedProperties.ToArray());
				}
				return _knownKeys;
			}
		}

		/// <summary>
		/// Unlike TryGetValue, this method does not strip whitespace from the key, so the key must
		/// match a display name such as "Proxy Port" apart from case. "ProxyPort" falls through
		/// every branch and returns false.
		/// </summary>
		public override bool Remove(string key) {
			// base.Remove runs only when the name matches, and the field is reset only when the
			// dictionary actually held the entry. A known key that was never set returns false and
			// leaves the field as it is.
			if (_comparer.Compare(key, "Auto Cache") == 0 && base.Remove(key)) {
				_autoCache = false;
				return true;
			}
			if (_comparer.Compare(key, "Cache Connection") == 0 && base.Remove(key)) {
				_cacheConnection = "";
				return true;
			}
			if (_comparer.Compare(key, "Cache Location") == 0 && base.Remove(key)) {
				_cacheLocation = "";
				return true;
			}
			if (_comparer.Compare(key, "Cache Metadata") == 0 && base.Remove(key)) {
				_cacheMetadata = false;
				return true;
			}
			if (_comparer.Compare(key, "Cache Provider") == 0 && base.Remove(key)) {
				_cacheProvider = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Password") == 0 && base.Remove(key)) {
				_firewallPassword = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Port") == 0 && base.Remove(key)) {
				_firewallPort = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Server") == 0 && base.Remove(key)) {
				_firewallServer = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall Type") == 0 && base.Remove(key)) {
				_firewallType = "";
				return true;
			}
			if (_comparer.Compare(key, "Firewall User") == 0 && base.Remove(key)) {
				_firewallUser = "";
				return true;
			}
			if (_comparer.Compare(key, "Location") == 0 && base.Remove(key)) {
				_location = "";
				return true;
			}
			if (_comparer.Compare(key, "Logfile") == 0 && base.Remove(key)) {
				_logfile = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Access Token") == 0 && base.Remove(key)) {
				_oAuthAccessToken = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Access Token Secret") == 0 && base.Remove(key)) {
				_oAuthAccessTokenSecret = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Client ID") == 0 && base.Remove(key)) {
				_oAuthClientId = "";
				return true;
			}
			if (_comparer.Compare(key, "OAuth Client Secret") == 0 && base.Remove(key)) {
				_oAuthClientSecret = "";
				return true;
			}
			if (_comparer.Compare(key, "Offline") == 0 && base.Remove(key)) {
				_offline = false;
				return true;
			}
			if (_comparer.Compare(key, "Other") == 0 && base.Remove(key)) {
				_other = "";
				return true;
			}
			if (_comparer.Compare(key, "Password") == 0 && base.Remove(key)) {
				_password = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Auth Scheme") == 0 && base.Remove(key)) {
				_proxyAuthScheme = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Auto Detect") == 0 && base.Remove(key)) {
				// Reset to true, the same default Clear uses.
				_proxyAutoDetect = true;
				return true;
			}
			if (_comparer.Compare(key, "Proxy Password") == 0 && base.Remove(key)) {
				_proxyPassword = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Port") == 0 && base.Remove(key)) {
				_proxyPort = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy Server") == 0 && base.Remove(key)) {
				_proxyServer = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy SSL Type") == 0 && base.Remove(key)) {
				_proxySSLType = "";
				return true;
			}
			if (_comparer.Compare(key, "Proxy User") == 0 && base.Remove(key)) {
				_proxyUser = "";
				return true;
			}
			if (_comparer.Compare(key, "Pseudo Columns") == 0 && base.Remove(key)) {
				_pseudoColumns = "";
				return true;
			}
			if (_comparer.Compare(key, "Query Cache") == 0 && base.Remove(key)) {
				_queryCache = "";
				return true;
			}
			if (_comparer.Compare(key, "RTK") == 0 && base.Remove(key)) {
				_rTK = "";
				return true;
			}
			if (_comparer.Compare(key, "Search Terms") == 0 && base.Remove(key)) {
				_searchTerms = "";
				return true;
			}
			if (_comparer.Compare(key, "SSL Cert") == 0 && base.Remove(key)) {
				_sSLCert = "";
				return true;
			}
			if (_comparer.Compare(key, "Tables") == 0 && base.Remove(key)) {
				_tables = "";
				return true;
			}
			if (_comparer.Compare(key, "Timeout") == 0 && base.Remove(key)) {
				_timeout = "";
				return true;
			}
			if (_comparer.Compare(key, "Use App Only Authentication") == 0 && base.Remove(key)) {
				_useAppOnlyAuthentication = false;
				return true;
			}
			if (_comparer.Compare(key, "User") == 0 && base.Remove(key)) {
				_user = "";
				return true;
			}
			if (_comparer.Compare(key, "Verbosity") == 0 && base.Remove(key)) {
				// Reset to "1", the Verbosity default.
				_verbosity = "1";
				return true;
			}
			// Unknown keys and undocumented keys return false here. Values in the extra dictionary
			// are not touched by this method.
			return false;
		}

		/// <summary>
		/// The exception is built, not thrown, so each caller throws it. The message embeds the key
		/// exactly as the caller passed it, before whitespace stripping, because the callers strip
		/// only their own copy.
		/// </summary>
		private Exception MakeException(string key) {
			Exception exception = new ArgumentException(string.Format("Keyword not supported '{0}'", key));
			return exception;
		}

		private void SetValue(string key, object value) {
			// Writes through base[key] rather than this[key]. The override would route back
			// through TrySetValue into the property setter and call SetValue again without end.
			// Convert.ToString turns a bool into "True" or "False" and null into an empty string.
			base[key] = Convert.ToString(value);
		}

		public override bool TryGetValue(string key, out object value) {
			// Every run of whitespace is removed, so "Use App Only Authentication" and "use
			// appOnly authentication" both become one key that matches "useapponlyauthentication"
			// ignoring case. A null key makes Regex.Replace throw ArgumentNullException.
			key = Regex.Replace(key, @"\s+", string.Empty);
			// Set before matching so that an unknown key returns false with value left null.
			value = null;
			if (_comparer.Compare(key, "autocache") == 0) {
				// The field is returned as a boxed bool, not as the dictionary text.
				value = AutoCache;
				return true;
			}
			if (_comparer.Compare(key, "cacheconnection") == 0) {
				value = CacheConnection;
				return true;
			}
			if (_comparer.Compare(key, "cachelocation") == 0) {
				value = CacheLocation;
				return true;
			}
			if (_comparer.Compare(key, "cachemetadata") == 0) {
				value = CacheMetadata;
				return true;
			}
			if (_comparer.Compare(key, "cacheprovider") == 0) {
				value = CacheProvider;
				return true;
			}
			if (_comparer.Compare(key, "firewallpassword") == 0) {
				value = FirewallPassword;
				return true;
			}
			if (_comparer.Compare(key, "firewallport") == 0) {
				value = FirewallPort;
				return true;
			}
			if (_comparer.Compare(key, "firewallserver") == 0) {
				value = FirewallServer;
				return true;
			}
			if (_comparer.Compare(key, "firewalltype") == 0) {
				value = FirewallType;
				return true;
			}
			if (_comparer.Compare(key, "firewalluser") == 0) {
				value = FirewallUser;
				return true;
			}
			if (_comparer.Compare(key, "location") == 0) {
				value = Location;
				return true;
			}
			if (_comparer.Compare(key, "logfile") == 0) {
				value = Logfile;
				return true;
			}
			if (_comparer.Compare(key, "oauthaccesstoken") == 0) {
				value = OAuthAccessToken;
				return true;
			}
			if (_comparer.Compare(key, "oauthaccesstokensecret") == 0) {
				value = OAuthAccessTokenSecret;
				return true;
			}
			if (_comparer.Compare(key, "oauthclientid") == 0) {
				value = OAuthClientID;
				return true;
			}
			if (_comparer.Compare(key, "oauthclientsecret") == 0) {
				value = OAuthClientSecret;
				return true;
			}
			if (_comparer.Compare(key, "offline") == 0) {
				value = Offline;
				return true;
			}
			if (_comparer.Compare(key, "other") == 0) {
				value = Other;
				return true;
			}
			if (_comparer.Compare(key, "password") == 0) {
				value = Password;
				return true;
			}
			if (_comparer.Compare(key, "proxyauthscheme") == 0) {
				value = ProxyAuthScheme;
				return true;
			}
			if (_comparer.Compare(key, "proxyautodetect") == 0) {
				value = ProxyAutoDetect;
				return true;
			}
			if (_comparer.Compare(key, "proxypassword") == 0) {
				value = ProxyPassword;
				return true;
			}
			if (_comparer.Compare(key, "proxyport") == 0) {
				value = ProxyPort;
				return true;
			}
			if (_comparer.Compare(key, "proxyserver") == 0) {
				value = ProxyServer;
				return true;
			}
			if (_comparer.Compare(key, "proxyssltype") == 0) {
				value = ProxySSLType;
				return true;
			}
			if (_comparer.Compare(key, "proxyuser") == 0) {
				value = ProxyUser;
				return true;
			}
			if (_comparer.Compare(key, "pseudocolumns") == 0) {
				value = PseudoColumns;
				return true;
			}
			if (_comparer.Compare(key, "querycache") == 0) {
				value = QueryCache;
				return true;
			}
			if (_comparer.Compare(key, "rtk") == 0) {
				value = RTK;
				return true;
			}
			if (_comparer.Compare(key, "searchterms") == 0) {
				value = SearchTerms;
				return true;
			}
			if (_comparer.Compare(key, "sslcert") == 0) {
				value = SSLCert;
				return true;
			}
			if (_comparer.Compare(key, "tables") == 0) {
				value = Tables;
				return true;
			}
			if (_comparer.Compare(key, "timeout") == 0) {
				value = Timeout;
				return true;
			}
			if (_comparer.Compare(key, "useapponlyauthentication") == 0) {
				value = UseAppOnlyAuthentication;
				return true;
			}
			if (_comparer.Compare(key, "user") == 0) {
				value = User;
				return true;
			}
			if (_comparer.Compare(key, "verbosity") == 0) {
				value = Verbosity;
				return true;
			}
			// The undocumented keys are not looked up here. A value set for "culture" therefore
			// cannot be read back through this method or the indexer getter; GetExtraProperties is
			// the way to reach it.
			return false;
		}
		/// <summary>
		/// Holds lowercased, whitespace-free names that TrySetValue accepts beyond the 36 options.
		/// It is built on first use and kept for the builder's lifetime, since Clear does not reset
		/// it.
		/// </summary>
		private List<string> _undocumentedProperties = null;
		internal Dictionary<string, string> GetExtraProperties() {
			// Creates the dictionary on first call and returns the live instance. Callers see
			// later writes from TrySetValue, and an instance they hold is detached once Clear sets
			// the field to null.
			if (_extendedProperties == null) _extendedProperties = new Dictionary<string, string>();

			return _extendedProperties;
		}

		private List<string> GetUndocumentedProperties() {
			if (_undocumentedProperties == null) {
				// Starts from the four built-in names so they stay accepted whatever the provider
				// setting holds.
				_undocumentedProperties = GetDefaultUndocumentedProperties();
				var flag = ProviderDefaults.OAuthOptions.c("UndocumentedProperties");
				// A null or empty setting adds nothing and leaves only the built-in names. A
				// configured name that repeats a built-in one is added again, which has no effect
				// on Contains.
				if (!string.IsNullOrEmpty(flag)) {
					var strArray = AttributeHelpers.M(flag, true, ",");
					for (Int32 i = 0; i < strArray.Length; i++) {
						var str = strArray[i];
						// Each configured entry is lowercased and stripped of whitespace, the
						// shape TrySetValue compares against, so an entry " Max Rows" is stored as
						// "maxrows".
						var str1 = Regex.Replace(str.ToLowerInvariant(), @"\s+", string.Empty);
						_undocumentedProperties.Add(str1);
					}
				}
			}
			return _undocumentedProperties;
		}

		/// <summary>
		/// Returns a new list on each call, so names added from the provider setting never change
		/// the defaults another builder starts from.
		/// </summary>
		private static List<string> GetDefaultUndocumentedProperties() => new List<string> {
				"culture",
				"ignoretypes",
				"maxprecision",
				"initiateoauth"
			};
		#endregion

		private bool TrySetValue(string key, object value) {
			// Uses the same whitespace stripping as TryGetValue. The stripped key, not the
			// original, is what the undocumented branch stores, so "Max Precision" is saved as
			// "MaxPrecision".
			key = Regex.Replace(key, @"\s+", string.Empty);
			if (_comparer.Compare(key, "autocache") == 0) {
				// Convert.ToBoolean accepts a bool, or the texts "true" and "false" in any case
				// with surrounding spaces. Other text such as "1" or "yes" throws FormatException,
				// and null gives false.
				AutoCache = Convert.ToBoolean(value);
				return true;
			}
			if (_comparer.Compare(key, "cacheconnection") == 0) {
				// Assigning through the property rather than the field keeps the base dictionary
				// in step via SetValue.
				CacheConnection = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "cachelocation") == 0) {
				CacheLocation = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "cachemetadata") == 0) {
				CacheMetadata = Convert.ToBoolean(value);
				return true;
			}
			if (_comparer.Compare(key, "cacheprovider") == 0) {
				CacheProvider = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "firewallpassword") == 0) {
				FirewallPassword = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "firewallport") == 0) {
				FirewallPort = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "firewallserver") == 0) {
				FirewallServer = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "firewalltype") == 0) {
				FirewallType = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "firewalluser") == 0) {
				FirewallUser = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "location") == 0) {
				Location = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "logfile") == 0) {
				Logfile = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "oauthaccesstoken") == 0) {
				OAuthAccessToken = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "oauthaccesstokensecret") == 0) {
				OAuthAccessTokenSecret = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "oauthclientid") == 0) {
				OAuthClientID = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "oauthclientsecret") == 0) {
				OAuthClientSecret = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "offline") == 0) {
				Offline = Convert.ToBoolean(value);
				return true;
			}
			if (_comparer.Compare(key, "other") == 0) {
				Other = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "password") == 0) {
				Password = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "proxyauthscheme") == 0) {
				ProxyAuthScheme = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "proxyautodetect") == 0) {
				ProxyAutoDetect = Convert.ToBoolean(value);
				return true;
			}
			if (_comparer.Compare(key, "proxypassword") == 0) {
				ProxyPassword = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "proxyport") == 0) {
				ProxyPort = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "proxyserver") == 0) {
				ProxyServer = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "proxyssltype") == 0) {
				ProxySSLType = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "proxyuser") == 0) {
				ProxyUser = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "pseudocolumns") == 0) {
				PseudoColumns = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "querycache") == 0) {
				QueryCache = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "rtk") == 0) {
				RTK = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "searchterms") == 0) {
				SearchTerms = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "sslcert") == 0) {
				SSLCert = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "tables") == 0) {
				Tables = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "timeout") == 0) {
				Timeout = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "useapponlyauthentication") == 0) {
				UseAppOnlyAuthentication = Convert.ToBoolean(value);
				return true;
			}
			if (_comparer.Compare(key, "user") == 0) {
				User = Convert.ToString(value);
				return true;
			}
			if (_comparer.Compare(key, "verbosity") == 0) {
				Verbosity = Convert.ToString(value);
				return true;
			}
			// Reached only when no option matched. The lowercased key is checked against the
			// undocumented list, whose entries are already lowercase, so "Culture" is accepted as
			// well as "culture".
			if (GetUndocumentedProperties().Contains(key.ToLowerInvariant())) {
				// The value is stored under the stripped key with its original case in a
				// case-sensitive dictionary, so "Culture" and "culture" become separate entries.
				// Nothing is written to the base dictionary, so these values never appear in
				// ConnectionString.
				GetExtraProperties()[key] = Convert.ToString(value);
				return true;
			}
			// Returning false makes the indexer setter throw the keyword-not-supported
			// ArgumentException.
			return false;
		}
	}
}

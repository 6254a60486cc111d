using System;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.Generic;

namespace System.Data.RSSBus.DynamicsCRM

{
	/// <summary>Provides a simple way to create and manage the contents of connection strings used by the Dynamics CRM provider.</summary>
	[DefaultProperty("Location")]
	public class DynamicsCRMConnectionStringBuilder : DbConnectionStringBuilder
	{
		private string _authScheme;
		private bool _autoCache;
		private string _cacheConnection;
		private string _cacheLocation;
		private bool _cacheMetadata;
		private string _cacheProvider;
		private string _callerId;
		private string _cRMVersion;
		private string _defaultPrecision;
		private string _deviceCredentialLocation;
		private string _deviceCredentialPassword;
		private string _deviceName;
		private string _devicePassword;
		private string _firewallPassword;
		private string _firewallPort;
		private string _firewallServer;
		private string _firewallType;
		private string _firewallUser;
		private string _location;
		private string _logfile;
		private bool _offline;
		private string _organizationName;
		private string _other;
		private string _pagesize;
		private string _password;
		private string _proxyAuthScheme;
		private bool _proxyAutoDetect;
		private string _proxyPassword;
		private string _proxyPort;
		private string _proxyServer;
		private string _proxySSLType;
		private string _proxyUser;
		private string _pseudoColumns;
		private string _queryCache;
		private string _queryMethod;
		private string _rTK;
		private string _sSLCert;
		private string _sTSURL;
		private string _tables;
		private string _timeout;
		private string _url;
		private bool _useDisplayNames;
		private string _user;
		private bool _useSimpleNames;
		private string _verbosity;
		private Dictionary<string, string> _userDefinedProps;
				/// <summary>Initializes and returns a new instance of DynamicsCRMConnectionStringBuilder.</summary>
		public DynamicsCRMConnectionStringBuilder() : this("") { }
		/// <summary>
		/// Holds the cached list built by the Keys property; it is null until Keys is first read.
		/// </summary>
		private System.Collections.ObjectModel.ReadOnlyCollection<string> metaKeys = null;
		/// <summary>
		/// Ordinal and case-insensitive, so key matching does not depend on the current culture.
		/// </summary>
		private System.StringComparer Comparer = System.StringComparer.OrdinalIgnoreCase;

		/// <summary>Initializes and returns a new instance of DynamicsCRMConnectionStringBuilder using a connection string.</summary>
		/// <param name="connString">A connection string containing the properties is parsed and assigned to the properties of the new object.</param>
		public DynamicsCRMConnectionStringBuilder(string connString)
		{
			// Resets every field to its default before parsing, so any key absent from connString
			// keeps its documented default.
			this.Clear();
			// Goes through the new ConnectionString setter, so an empty connString still produces
			// the defaults string.
			this.ConnectionString = connString;
		}
		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <returns>
		/// The connection string.
		/// </returns>
		/// <remarks>
		/// 	<para>The DynamicsCRMConnectionStringBuilder works like any ADO.NET ConnectionStringBuilder class (e.g. SqlConnectionStringBuilder) and can be used for setting and manipulating the connection string.</para>
		/// </remarks>
		public new string ConnectionString
		{
			get
			{
				string baseConnectionString = base.ConnectionString;
				return baseConnectionString;
			}
			// An empty or null string is replaced by the defaults string. For example, with
			// Offline false this stores "Offline=False" rather than an empty string. The base
			// setter parses the pairs and assigns each one through this class's indexer, so each
			// key reaches set() and the typed fields.
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					base.ConnectionString = GetDefaultConnectionString();
				}
				else
				{
					base.ConnectionString = value;
				}
			}
		}
		
		/// <summary>
		/// Retrieves the default connection string.
		/// </summary>
		/// <returns>
		/// The default connection string.
		/// </returns>
		/// <remarks>
		/// Several properties have default values that are cumbersome to add to the connection string.  There may be a need to call this method if default values are required for connecting.
		/// </remarks>
		public string GetDefaultConnectionString()
		{
			// Only Offline is written out; all other defaults live in the fields set by Clear.
			// With the default false this yields "Offline=False".
			string defaults = String.Format("Offline={0}", Offline);
			return defaults;
		}

		/// <summary>The authentication scheme you want to use. Accepted entries are NTLM, BASIC, DIGEST, and NONE.</summary>
		[Description("The authentication scheme used. Accepted entries are NTLM, BASIC, DIGEST, and NONE.")]
		[TypeConverter(typeof(DynamicsCRMConnectionStringBuilderConverter))]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue("NTLM")]
		[CandidateValue(@"NTLM,BASIC,DIGEST,NONE")]
		[DisplayName("Auth Scheme")]
		[Category("Authentication")]
		public string AuthScheme { get { return _authScheme; } set { _authScheme = value; SetValue("Auth Scheme", value);} }
		/// <summary>The AutoCache property controls automatic caching of data.</summary>
		[Description("The AutoCache property controls automatic caching of data.")]
		[DisplayName("Auto Cache")]
		[Category("Caching")]
		[RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
		public bool AutoCache { get { return _autoCache; } set { _autoCache = value; SetValue("Auto Cache", value);} }
		/// <summary>The connection string for the cache.</summary>
		[Description("The connection string for the cache.")]
		[Category("Caching")]
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("Cache Connection")]
        [DefaultValue("")]
		public string CacheConnection { get { return _cacheConnection; } set { _cacheConnection = value; SetValue("Cache Connection", value);} }
		/// <summary>Specifies the path and file name of the cache database.</summary>
		[DisplayName("Cache Location")]
        [DefaultValue("")]
		[Category("Caching")]
		[Description("Specifies the path and file name of the cache database.")]
		[RefreshProperties(RefreshProperties.All)]
		public string CacheLocation { get { return _cacheLocation; } set { _cacheLocation = value; SetValue("Cache Location", value);} }
		/// <summary>Whether or not to cache the table metadata.</summary>
		[DefaultValue(false)]
		[Description("Whether or not to cache the table metadata.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Caching")]
		[DisplayName("Cache Metadata")]
		public bool CacheMetadata { get { return _cacheMetadata; } set { _cacheMetadata = value; SetValue("Cache Metadata", value);} }
		/// <summary>The name of the provider to be used to cache data.</summary>
		[Category("Caching")]
		[Description("The name of the provider to be used to cache data.")]
		[DisplayName("Cache Provider")]
		[RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
		public string CacheProvider { get { return _cacheProvider; } set { _cacheProvider = value; SetValue("Cache Provider", value);} }
		/// <summary>The Id of a user to impersonate when inserting or updating new records.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[Category("")]
		[DisplayName("Caller Id")]
		[Description("The Id of a user to impersonate when inserting or updating new records.")]
        [DefaultValue("")]
		public string CallerId { get { return _callerId; } set { _callerId = value; SetValue("Caller Id", value);} }
		/// <summary>The type of Dynamics CRM server to which you are connecting. Accepted entries are CRM Online WLID, CRM Online Office 365, CRM 2011, CRM 2011 IFD, CRM 4.0, CRM 4.0 IFD, CRM 2013, and CRM 2013 IFD.</summary>
		[TypeConverter(typeof(DynamicsCRMConnectionStringBuilderConverter))]
		[Description("The type of Dynamics CRM server to which you are connecting. Accepted entries are CRM Online WLID, CRM Online Office 365, CRM 2011, CRM 2011 IFD, CRM 4.0, CRM 4.0 IFD, CRM 2013, and CRM 2013 IFD.")]
		[DefaultValue("CRM 2011")]
        [MyBrowsable]
		[Category("Authentication")]
		[CandidateValue(@"CRM Online WLID,CRM Online Office 365,CRM 2011,CRM 2011 IFD,CRM 4.0,CRM 4.0 IFD,CRM 2013,CRM 2013 IFD")]
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("CRM Version")]
		public string CRMVersion { get { return _cRMVersion; } set { _cRMVersion = value; SetValue("CRM Version", value);} }
		/// <summary>The currency precision that is used for pricing throughout the system. Valid values are 0-4 and Auto. If the value is Auto, the default value will be retrieved from the Dynamics CRM server.</summary>
		[Category("")]
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("Default Precision")]
		[Description("The currency precision that is used for pricing throughout the system. Valid values are 0-4 and Auto. If the value is Auto, the default value will be retrieved from the Dynamics CRM server.")]
		[DefaultValue("2")]
		public string DefaultPrecision { get { return _defaultPrecision; } set { _defaultPrecision = value; SetValue("Default Precision", value);} }
		/// <summary>The path to a file where device credentials are stored. If the file does not exist or is empty a new set of credentials will be generated and stored in that file.</summary>
		[Description("The path to a file where device credentials are stored. If the file does not exist or is empty a new set of credentials will be generated and stored in that file.")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
        [Editor(typeof(System.Data.RSSBus.DynamicsCRM.FileSelector), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("")]
		[DisplayName("Device Credential Location")]
		public string DeviceCredentialLocation { get { return _deviceCredentialLocation; } set { _deviceCredentialLocation = value; SetValue("Device Credential Location", value);} }
		/// <summary>The password used to encrypt or decrypt the credentials stored in the credentials file.</summary>
		[DisplayName("Device Credential Password")]
		[RefreshProperties(RefreshProperties.All)]
        [PasswordPropertyText(true)]
		[DefaultValue("")]
		[Description("The password used to encrypt or decrypt the credentials stored in the credentials file.")]
		[Category("")]
		public string DeviceCredentialPassword { get { return _deviceCredentialPassword; } set { _deviceCredentialPassword = value; SetValue("Device Credential Password", value);} }
		/// <summary>The device name used to authenticate along with a Windows Live Id.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The device name used to authenticate along with a Windows Live Id.")]
		[DisplayName("Device Name")]
        [DefaultValue("")]
		[Category("")]
		public string DeviceName { get { return _deviceName; } set { _deviceName = value; SetValue("Device Name", value);} }
		/// <summary>The device password used to authenticate along with a Windows Live Id.</summary>
        [PasswordPropertyText(true)]
        [DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("")]
		[DisplayName("Device Password")]
		[Description("The device password used to authenticate along with a Windows Live Id.")]
		public string DevicePassword { get { return _devicePassword; } set { _devicePassword = value; SetValue("Device Password", value);} }
		/// <summary>A password, if authentication is required to connect through a firewall.</summary>
        [PasswordPropertyText(true)]
		[DisplayName("Firewall Password")]
		[DefaultValue("")]
		[Description("A password, if authentication is required to connect through a firewall.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Firewall")]
		public string FirewallPassword { get { return _firewallPassword; } set { _firewallPassword = value; SetValue("Firewall Password", value);} }
		/// <summary>The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.</summary>
		[DisplayName("Firewall Port")]
		[RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
		[Category("Firewall")]
		[Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
		public string FirewallPort { get { return _firewallPort; } set { _firewallPort = value; SetValue("Firewall Port", value);} }
		/// <summary>Specify a firewall name or IP address to authenticate requested connections, if necessary.</summary>
		[DisplayName("Firewall Server")]
		[RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
		[Category("Firewall")]
		[Description("Specify a firewall name or IP address to authenticate requested connections, if necessary.")]
		public string FirewallServer { get { return _firewallServer; } set { _firewallServer = value; SetValue("Firewall Server", value);} }
		/// <summary>The type of firewall to connect through.</summary>
        [DisplayName("Firewall Type")]
		[Description("The type of firewall to connect through.")]
		[CandidateValue(@"TUNNEL,SOCKS4,SOCKS5")]
		[RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
		[TypeConverter(typeof(DynamicsCRMConnectionStringBuilderConverter))]
		[Category("Firewall")]
		public string FirewallType { get { return _firewallType; } set { _firewallType = value; SetValue("Firewall Type", value);} }
		/// <summary>The user name to authenticate with the firewall.</summary>
		[DefaultValue("")]
		[Description("The user name to authenticate with the firewall.")]
		[Category("Firewall")]
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("Firewall User")]
		public string FirewallUser { get { return _firewallUser; } set { _firewallUser = value; SetValue("Firewall User", value);} }
		/// <summary>A path to the directory that contains the schema files defining tables, views, and stored procedures.</summary>
		[Description("A path to the directory that contains the schema files defining tables, views, and stored procedures.")]
		[Category("Schema")]
		[DisplayName("Location")]
		[Editor(typeof(System.Data.RSSBus.DynamicsCRM.FolderSelector), typeof(System.Drawing.Design.UITypeEditor))]
		[RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
		public string Location { get { return _location; } set { _location = value; SetValue("Location", value);} }
		/// <summary>A path to the log file.</summary>
        [DefaultValue("")]
		[Editor(typeof(System.Data.RSSBus.DynamicsCRM.FileSelector), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("A path to the log file.")]
		[Category("Logging")]
		[DisplayName("Logfile")]
		[RefreshProperties(RefreshProperties.All)]
		public string Logfile { get { return _logfile; } set { _logfile = value; SetValue("Logfile", value);} }
		/// <summary>Use offline mode to get the data from the cache instead of the live source.</summary>
		[Category("Caching")]
		[DisplayName("Offline")]
        [DefaultValue(false)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Use offline mode to get the data from the cache instead of the live source.")]
		public bool Offline { get { return _offline; } set { _offline = value; SetValue("Offline", value);} }
		/// <summary>The name of organization. In Dynamics CRM 4.0 without IFD, the organization is specified in the URL; for example, http://website/organizationname. In Dynamics CRM 4.0 with IFD, this property must be set.</summary>
		[Description("The name of organization. In Dynamics CRM 4.0 without IFD, the organization is specified in the URL; for example, http://website/organizationname. In Dynamics CRM 4.0 with IFD, this property must be set.")]
		[DisplayName("Organization Name")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Authentication")]
        [DefaultValue("")]
		public string OrganizationName { get { return _organizationName; } set { _organizationName = value; SetValue("Organization Name", value);} }
		/// <summary>The other parameters necessary to connect to a data source, such as user name and password, when applicable.</summary>
		[Description("The other parameters necessary to connect to a data source, such as user name and password, when applicable.")]
		[Category("")]
        [DefaultValue("")]
		[DisplayName("Other")]
		[RefreshProperties(RefreshProperties.All)]
		public string Other { get { return _other; } set { _other = value; SetValue("Other", value);} }
		/// <summary>The number of rows to return per page from the data source.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[Description("The number of rows to return per page from the data source.")]
		[DefaultValue("500")]
		[DisplayName("Pagesize")]
		[Category("")]
		public string Pagesize { get { return _pagesize; } set { _pagesize = value; SetValue("Pagesize", value);} }
		/// <summary>The password used to authenticate to the Dynamics CRM site.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("Password")]
		[DefaultValue("")]
		[Description("The password used to authenticate to the Dynamics CRM site.")]
		[Category("Authentication")]
		[MyBrowsable]
        [PasswordPropertyText(true)]
		public string Password { get { return _password; } set { _password = value; SetValue("Password", value);} }
		/// <summary>The proxy server authorization scheme (default: BASIC).</summary>
		[Category("Proxy")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue("")]
		[Description("The proxy server authorization scheme (default: BASIC).")]
		[DisplayName("Proxy Auth Scheme")]
		[TypeConverter(typeof(DynamicsCRMConnectionStringBuilderConverter))]
		[CandidateValue(@"BASIC,DIGEST,NONE,NTLM,PROPRIETARY")]
		public string ProxyAuthScheme { get { return _proxyAuthScheme; } set { _proxyAuthScheme = value; SetValue("Proxy Auth Scheme", value);} }
		/// <summary>This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.</summary>
		[Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
        [DefaultValue(true)]
		[DisplayName("Proxy Auto Detect")]
		[Category("Proxy")]
		[RefreshProperties(RefreshProperties.All)]
		public bool ProxyAutoDetect { get { return _proxyAutoDetect; } set { _proxyAutoDetect = value; SetValue("Proxy Auto Detect", value);} }
		/// <summary>A password, if authenticating with a proxy server.</summary>
		[Description("A password, if authenticating with a proxy server.")]
		[Category("Proxy")]
        [PasswordPropertyText(true)]
		[DefaultValue("")]
		[DisplayName("Proxy Password")]
		[RefreshProperties(RefreshProperties.All)]
		public string ProxyPassword { get { return _proxyPassword; } set { _proxyPassword = value; SetValue("Proxy Password", value);} }
		/// <summary>The TCP port for the proxy ProxyServer (default: 80).</summary>
		[Description("The TCP port for the proxy ProxyServer (default: 80).")]
		[Category("Proxy")]
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("Proxy Port")]
		[DefaultValue("")]
		public string ProxyPort { get { return _proxyPort; } set { _proxyPort = value; SetValue("Proxy Port", value);} }
		/// <summary>If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.</summary>
		[DisplayName("Proxy Server")]
        [DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Proxy")]
		[Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
		public string ProxyServer { get { return _proxyServer; } set { _proxyServer = value; SetValue("Proxy Server", value);} }
		/// <summary>The SSL type to use when connecting to the proxy server (default: AUTO).</summary>
		[Description("The SSL type to use when connecting to the proxy server (default: AUTO).")]
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("Proxy SSL Type")]
		[TypeConverter(typeof(DynamicsCRMConnectionStringBuilderConverter))]
		[DefaultValue("")]
		[Category("Proxy")]
		[CandidateValue(@"AUTO,ALWAYS,NEVER,TUNNEL")]
		public string ProxySSLType { get { return _proxySSLType; } set { _proxySSLType = value; SetValue("Proxy SSL Type", value);} }
		/// <summary>A user name, if authentication is to be used for the proxy.</summary>
		[DefaultValue("")]
		[DisplayName("Proxy User")]
		[Description("A user name, if authentication is to be used for the proxy.")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Proxy")]
		public string ProxyUser { get { return _proxyUser; } set { _proxyUser = value; SetValue("Proxy User", value);} }
		/// <summary>Indicates whether or not to include pseudo columns as columns to the table.</summary>
		[Category("")]
		[Description("Indicates whether or not to include pseudo columns as columns to the table.")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue("")]
		[DisplayName("Pseudo Columns")]
		public string PseudoColumns { get { return _pseudoColumns; } set { _pseudoColumns = value; SetValue("Pseudo Columns", value);} }
		/// <summary>The time duration, in seconds, for which the in-memory cached data is reused.</summary>
        [DefaultValue("")]
		[Category("Caching")]
		[DisplayName("Query Cache")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The time duration, in seconds, for which the in-memory cached data is reused.")]
		public string QueryCache { get { return _queryCache; } set { _queryCache = value; SetValue("Query Cache", value);} }
		/// <summary>The method to use when querying data from Dynamics CRM. In most cases FetchXML will work with all tables.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue("FetchXML")]
		[DisplayName("Query Method")]
		[Category("")]
		[CandidateValue(@"FetchXML,QueryExpression")]
		[TypeConverter(typeof(DynamicsCRMConnectionStringBuilderConverter))]
		[Description("The method to use when querying data from Dynamics CRM. In most cases FetchXML will work with all tables.")]
		public string QueryMethod { get { return _queryMethod; } set { _queryMethod = value; SetValue("Query Method", value);} }
		/// <summary>The runtime key used for licensing.</summary>
		[Category("")]
		[DisplayName("RTK")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The runtime key used for licensing.")]
		[DefaultValue("")]
		public string RTK { get { return _rTK; } set { _rTK = value; SetValue("RTK", value);} }
		/// <summary>The certificate to be accepted from the server when connecting using SSL.</summary>
		[DisplayName("SSL Cert")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("The certificate to be accepted from the server when connecting using SSL.")]
		[Category("")]
		[DefaultValue("")]
		public string SSLCert { get { return _sSLCert; } set { _sSLCert = value; SetValue("SSL Cert", value);} }
		/// <summary>The URL of the security token service (RALRANOR).This value only needs to be set manually for IFD instances of CRM or CRM Online with local ADFS.</summary>
		[DisplayName("STSURL")]
        [DefaultValue("")]
		[Category("Authentication")]
		[RefreshProperties(RefreshProperties.All)]
        [Description("The URL of the security token service (RALRANOR).This value only needs to be set manually for IFD instances of CRM or CRM Online with local ADFS.")]
		public string STSURL { get { return _sTSURL; } set { _sTSURL = value; SetValue("STSURL", value);} }
		/// <summary>Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.</summary>
        [Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
        [DefaultValue("")]
		[DisplayName("Tables")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Schema")]
		public string Tables { get { return _tables; } set { _tables = value; SetValue("Tables", value);} }
		/// <summary>A timeout for the adapter.</summary>
		[DisplayName("Timeout")]
        [DefaultValue("")]
		[Category("")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("A timeout for the adapter.")]
		public string Timeout { get { return _timeout; } set { _timeout = value; SetValue("Timeout", value);} }
		/// <summary>The root URL of the organization. For example, a CRM 4.0 or CRM 2011 URL will resemble http://MySite/MyOrganization. For CRM Online, the URL will resemble https://myOrg.crm.dynamics.com/.</summary>
		[Category("Authentication")]
		[DisplayName("Url")]
		[Description("The root URL of the organization. For example, a CRM 4.0 or CRM 2011 URL will resemble http://MySite/MyOrganization. For CRM Online, the URL will resemble https://myOrg.crm.dynamics.com/.")]
		[MyBrowsable]
		[RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
		public string Url { get { return _url; } set { _url = value; SetValue("Url", value);} }
		/// <summary>Boolean determining if the display names for the columns should be used instead of the API names.</summary>
		[Category("")]
        [DefaultValue(false)]
		[DisplayName("Use Display Names")]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Boolean determining if the display names for the columns should be used instead of the API names.")]
		public bool UseDisplayNames { get { return _useDisplayNames; } set { _useDisplayNames = value; SetValue("Use Display Names", value);} }
		/// <summary>The user who is authenticating to the Dynamics CRM site.</summary>
		[DefaultValue("")]
		[Description("The user who is authenticating to the Dynamics CRM site.")]
		[DisplayName("User")]
		[Category("Authentication")]
		[RefreshProperties(RefreshProperties.All)]
		[MyBrowsable]
		public string User { get { return _user; } set { _user = value; SetValue("User", value);} }
		/// <summary>Boolean determining if simple names should be used for tables and columns.</summary>
        [DefaultValue(false)]
		[Category("")]
		[DisplayName("Use Simple Names")]
		[Description("Boolean determining if simple names should be used for tables and columns.")]
		[RefreshProperties(RefreshProperties.All)]
		public bool UseSimpleNames { get { return _useSimpleNames; } set { _useSimpleNames = value; SetValue("Use Simple Names", value);} }
		/// <summary>The verbosity level that determines the amount of detail included in the log file.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[Category("Logging")]
		[Description("The verbosity level that determines the amount of detail included in the log file.")]
		[DisplayName("Verbosity")]
		[DefaultValue("1")]
		public string Verbosity { get { return _verbosity; } set { _verbosity = value; SetValue("Verbosity", value);} }
				/// <summary>
		/// Indexer to get and set property values associatd with this connection string builder.
		/// </summary>
		/// <param name="key">The key of the value to set or retrieve.</param>
		public override object this[string key]
		{
			get
			{
				// Reads come from the typed fields through TryGetValue, not from the base store.
				// So a bool is returned as a bool, not as its stored string.
				object v = null;
				if (this.TryGetValue(key, out v))
				{
					return v; //respond to a "property"
				}
				else
				{
					// TryGetValue is false only for an unrecognised key, so reading any name
					// outside the known set throws ArgumentException.
					throw NotSupportedException(key);
				}
			}
			set
			{
				// set() returns false for a key that is neither typed nor listed as undocumented,
				// and the indexer then throws.
				if (!set(key, value))
				{
					throw NotSupportedException(key);
				}
			}
		}

		/// <summary>
		/// Clears the values from the connection string builder and resets the state of the instance.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			// These defaults must match each property's DefaultValue attribute and the reset
			// values in Remove. The settings grid uses DefaultValue to decide whether a value is
			// shown as changed.
			_authScheme = "NTLM";
			_autoCache = false;
			_cacheConnection = "";
			_cacheLocation = "";
			_cacheMetadata = false;
			_cacheProvider = "";
			_callerId = "";
			_cRMVersion = "CRM 2011";
			_defaultPrecision = "2";
			_deviceCredentialLocation = "";
			_deviceCredentialPassword = "";
			_deviceName = "";
			_devicePassword = "";
			_firewallPassword = "";
			_firewallPort = "";
			_firewallServer = "";
			_firewallType = "";
			_firewallUser = "";
			_location = "";
			_logfile = "";
			_offline = false;
			_organizationName = "";
			_other = "";
			_pagesize = "500";
			_password = "";
			_proxyAuthScheme = "";
			// This is the only bool that defaults to true, matching DefaultValue(true) on
			// ProxyAutoDetect.
			_proxyAutoDetect = true;
			_proxyPassword = "";
			_proxyPort = "";
			_proxyServer = "";
			_proxySSLType = "";
			_proxyUser = "";
			_pseudoColumns = "";
			_queryCache = "";
			_queryMethod = "FetchXML";
			_rTK = "";
			_sSLCert = "";
			_sTSURL = "";
			_tables = "";
			_timeout = "";
			_url = "";
			_useDisplayNames = false;
			_user = "";
			_useSimpleNames = false;
			_verbosity = "1";
			_userDefinedProps = null;
		}
		/// <summary>
		/// A collection of the keys in this connection string build.
		/// </summary>
		public override System.Collections.ICollection Keys
		{
			get
			{
				// Built once and cached. The list holds the spaced display names, in the same
				// order as the properties.
				if (metaKeys == null)
				{
					var keys = new List<string>();
					keys.Add("Auth Scheme");
					keys.Add("Auto Cache");
					keys.Add("Cache Connection");
					keys.Add("Cache Location");
					keys.Add("Cache Metadata");
					keys.Add("Cache Provider");
					keys.Add("Caller Id");
					keys.Add("CRM Version");
					keys.Add("Default Precision");
					keys.Add("Device Credential Location");
					keys.Add("Device Credential Password");
					keys.Add("Device Name");
					keys.Add("Device Password");
					keys.Add("Firewall Password");
					keys.Add("Firewall Port");
					keys.Add("Firewall Server");
					keys.Add("Firewall Type");
					keys.Add("Firewall User");
					keys.Add("Location");
					keys.Add("Logfile");
					keys.Add("Offline");
					keys.Add("Organization Name");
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
					keys.Add("Query Method");
					keys.Add("RTK");
					keys.Add("SSL Cert");
					keys.Add("STSURL");
					keys.Add("Tables");
					keys.Add("Timeout");
					keys.Add("Url");
					keys.Add("Use Display Names");
					keys.Add("User");
					keys.Add("Use Simple Names");
					keys.Add("Verbosity");
					// Wrapped read-only so callers cannot change the shared cached list.
					metaKeys = new System.Collections.ObjectModel.ReadOnlyCollection<string>(keys.ToArray());
				}
				return metaKeys;
			}
		}

		/// <summary>
		/// Removes the property with the specified key from the DynamicsCRMConnectionStringBuilder instance.
		/// </summary>
		/// <param name="key">The key of the key/value pair to be removed from the connection string in this DynamicsCRMConnectionStringBuilder.</param>
		/// <returns>bool if remove is successful. fails if it is not a valid key.</returns>
		public override bool Remove(string key)
		{
			// Each branch resets the field to its default only when the base store actually held
			// the key. If the key is absent, base.Remove fails, the chain moves on, and the call
			// ends with false without touching the field.
			if (Comparer.Compare(key, "Auth Scheme") == 0 && base.Remove(key))
			{
				_authScheme = "NTLM";
				return true;
			}
			else if (Comparer.Compare(key, "Auto Cache") == 0 && base.Remove(key))
			{
				_autoCache = false;
				return true;
			}
			else if (Comparer.Compare(key, "Cache Connection") == 0 && base.Remove(key))
			{
				_cacheConnection = "";
				return true;
			}
			else if (Comparer.Compare(key, "Cache Location") == 0 && base.Remove(key))
			{
				_cacheLocation = "";
				return true;
			}
			else if (Comparer.Compare(key, "Cache Metadata") == 0 && base.Remove(key))
			{
				_cacheMetadata = false;
				return true;
			}
			else if (Comparer.Compare(key, "Cache Provider") == 0 && base.Remove(key))
			{
				_cacheProvider = "";
				return true;
			}
			else if (Comparer.Compare(key, "Caller Id") == 0 && base.Remove(key))
			{
				_callerId = "";
				return true;
			}
			else if (Comparer.Compare(key, "CRM Version") == 0 && base.Remove(key))
			{
				_cRMVersion = "CRM 2011";
				return true;
			}
			else if (Comparer.Compare(key, "Default Precision") == 0 && base.Remove(key))
			{
				_defaultPrecision = "2";
				return true;
			}
			else if (Comparer.Compare(key, "Device Credential Location") == 0 && base.Remove(key))
			{
				_deviceCredentialLocation = "";
				return true;
			}
			else if (Comparer.Compare(key, "Device Credential Password") == 0 && base.Remove(key))
			{
				_deviceCredentialPassword = "";
				return true;
			}
			else if (Comparer.Compare(key, "Device Name") == 0 && base.Remove(key))
			{
				_deviceName = "";
				return true;
			}
			else if (Comparer.Compare(key, "Device Password") == 0 && base.Remove(key))
			{
				_devicePassword = "";
				return true;
			}
			else if (Comparer.Compare(key, "Firewall Password") == 0 && base.Remove(key))
			{
				_firewallPassword = "";
				return true;
			}
			else if (Comparer.Compare(key, "Firewall Port") == 0 && base.Remove(key))
			{
				_firewallPort = "";
				return true;
			}
			else if (Comparer.Compare(key, "Firewall Server") == 0 && base.Remove(key))
			{
				_firewallServer = "";
				return true;
			}
			else if (Comparer.Compare(key, "Firewall Type") == 0 && base.Remove(key))
			{
				_firewallType = "";
				return true;
			}
			else if (Comparer.Compare(key, "Firewall User") == 0 && base.Remove(key))
			{
				_firewallUser = "";
				return true;
			}
			else if (Comparer.Compare(key, "Location") == 0 && base.Remove(key))
			{
				_location = "";
				return true;
			}
			else if (Comparer.Compare(key, "Logfile") == 0 && base.Remove(key))
			{
				_logfile = "";
				return true;
			}
			else if (Comparer.Compare(key, "Offline") == 0 && base.Remove(key))
			{
				_offline = false;
				return true;
			}
			else if (Comparer.Compare(key, "Organization Name") == 0 && base.Remove(key))
			{
				_organizationName = "";
				return true;
			}
			else if (Comparer.Compare(key, "Other") == 0 && base.Remove(key))
			{
				_other = "";
				return true;
			}
			else if (Comparer.Compare(key, "Pagesize") == 0 && base.Remove(key))
			{
				_pagesize = "500";
				return true;
			}
			else if (Comparer.Compare(key, "Password") == 0 && base.Remove(key))
			{
				_password = "";
				return true;
			}
			else if (Comparer.Compare(key, "Proxy Auth Scheme") == 0 && base.Remove(key))
			{
				_proxyAuthScheme = "";
				return true;
			}
			else if (Comparer.Compare(key, "Proxy Auto Detect") == 0 && base.Remove(key))
			{
				_proxyAutoDetect = true;
				return true;
			}
			else if (Comparer.Compare(key, "Proxy Password") == 0 && base.Remove(key))
			{
				_proxyPassword = "";
				return true;
			}
			else if (Comparer.Compare(key, "Proxy Port") == 0 && base.Remove(key))
			{
				_proxyPort = "";
				return true;
			}
			else if (Comparer.Compare(key, "Proxy Server") == 0 && base.Remove(key))
			{
				_proxyServer = "";
				return true;
			}
			else if (Comparer.Compare(key, "Proxy SSL Type") == 0 && base.Remove(key))
			{
				_proxySSLType = "";
				return true;
			}
			else if (Comparer.Compare(key, "Proxy User") == 0 && base.Remove(key))
			{
				_proxyUser = "";
				return true;
			}
			else if (Comparer.Compare(key, "Pseudo Columns") == 0 && base.Remove(key))
			{
				_pseudoColumns = "";
				return true;
			}
			else if (Comparer.Compare(key, "Query Cache") == 0 && base.Remove(key))
			{
				_queryCache = "";
				return true;
			}
			else if (Comparer.Compare(key, "Query Method") == 0 && base.Remove(key))
			{
				_queryMethod = "FetchXML";
				return true;
			}
			else if (Comparer.Compare(key, "RTK") == 0 && base.Remove(key))
			{
				_rTK = "";
				return true;
			}
			else if (Comparer.Compare(key, "SSL Cert") == 0 && base.Remove(key))
			{
				_sSLCert = "";
				return true;
			}
			else if (Comparer.Compare(key, "STSURL") == 0 && base.Remove(key))
			{
				_sTSURL = "";
				return true;
			}
			else if (Comparer.Compare(key, "Tables") == 0 && base.Remove(key))
			{
				_tables = "";
				return true;
			}
			else if (Comparer.Compare(key, "Timeout") == 0 && base.Remove(key))
			{
				_timeout = "";
				return true;
			}
			else if (Comparer.Compare(key, "Url") == 0 && base.Remove(key))
			{
				_url = "";
				return true;
			}
			else if (Comparer.Compare(key, "Use Display Names") == 0 && base.Remove(key))
			{
				_useDisplayNames = false;
				return true;
			}
			else if (Comparer.Compare(key, "User") == 0 && base.Remove(key))
			{
				_user = "";
				return true;
			}
			else if (Comparer.Compare(key, "Use Simple Names") == 0 && base.Remove(key))
			{
				_useSimpleNames = false;
				return true;
			}
			else if (Comparer.Compare(key, "Verbosity") == 0 && base.Remove(key))
			{
				_verbosity = "1";
				return true;
			}
			else
			{
				// Undocumented extra properties are not matched here, so removing one returns
				// false.
				return false;
			}
		}
		private Exception NotSupportedException(string key)
		{
			// Returned rather than thrown, so the throw stays visible at each call site in the
			// indexer.
			Exception ex = new ArgumentException(string.Format("Keyword not supported '{0}'", key));
			return ex;
		}
		
		private void SetValue(string key, object value)
		{
			// Stores every value as a string. A bool is stored as "True" or "False", and null
			// becomes an empty string.
			base[key] = Convert.ToString(value);
		}
		/// <summary>
		/// Tries to retrieve value for a key. Returns false if not found.
		/// </summary>
		/// <param name="key">The key to look for in this connection string builder.</param>
		/// <param name="value">The value of the key. null if not found.</param>
		/// <returns>true if value was found, false otherwise.</returns>
		public override bool TryGetValue(string key, out object value)
		{
			// Keys are matched with their whitespace removed, so the spaced display names and the
			// joined forms both resolve. This differs from Remove, which compares the spaced
			// display name.
			key = System.Text.RegularExpressions.Regex.Replace(key, @"\s+", string.Empty);
			value = null;
			// Every known key returns true, even when the value is still the default. So this
			// never reports "not set" for a typed property.
			if (Comparer.Compare(key, "authscheme") == 0)
			{
				value = this.AuthScheme;
				return true;
			}
			else if (Comparer.Compare(key, "autocache") == 0)
			{
				value = this.AutoCache;
				return true;
			}
			else if (Comparer.Compare(key, "cacheconnection") == 0)
			{
				value = this.CacheConnection;
				return true;
			}
			else if (Comparer.Compare(key, "cachelocation") == 0)
			{
				value = this.CacheLocation;
				return true;
			}
			else if (Comparer.Compare(key, "cachemetadata") == 0)
			{
				value = this.CacheMetadata;
				return true;
			}
			else if (Comparer.Compare(key, "cacheprovider") == 0)
			{
				value = this.CacheProvider;
				return true;
			}
			else if (Comparer.Compare(key, "callerid") == 0)
			{
				value = this.CallerId;
				return true;
			}
			else if (Comparer.Compare(key, "crmversion") == 0)
			{
				value = this.CRMVersion;
				return true;
			}
			else if (Comparer.Compare(key, "defaultprecision") == 0)
			{
				value = this.DefaultPrecision;
				return true;
			}
			else if (Comparer.Compare(key, "devicecredentiallocation") == 0)
			{
				value = this.DeviceCredentialLocation;
				return true;
			}
			else if (Comparer.Compare(key, "devicecredentialpassword") == 0)
			{
				value = this.DeviceCredentialPassword;
				return true;
			}
			else if (Comparer.Compare(key, "devicename") == 0)
			{
				value = this.DeviceName;
				return true;
			}
			else if (Comparer.Compare(key, "devicepassword") == 0)
			{
				value = this.DevicePassword;
				return true;
			}
			else if (Comparer.Compare(key, "firewallpassword") == 0)
			{
				value = this.FirewallPassword;
				return true;
			}
			else if (Comparer.Compare(key, "firewallport") == 0)
			{
				value = this.FirewallPort;
				return true;
			}
			else if (Comparer.Compare(key, "firewallserver") == 0)
			{
				value = this.FirewallServer;
				return true;
			}
			else if (Comparer.Compare(key, "firewalltype") == 0)
			{
				value = this.FirewallType;
				return true;
			}
			else if (Comparer.Compare(key, "firewalluser") == 0)
			{
				value = this.FirewallUser;
				return true;
			}
			else if (Comparer.Compare(key, "location") == 0)
			{
				value = this.Location;
				return true;
			}
			else if (Comparer.Compare(key, "logfile") == 0)
			{
				value = this.Logfile;
				return true;
			}
			else if (Comparer.Compare(key, "offline") == 0)
			{
				value = this.Offline;
				return true;
			}
			else if (Comparer.Compare(key, "organizationname") == 0)
			{
				value = this.OrganizationName;
				return true;
			}
			else if (Comparer.Compare(key, "other") == 0)
			{
				value = this.Other;
				return true;
			}
			else if (Comparer.Compare(key, "pagesize") == 0)
			{
				value = this.Pagesize;
				return true;
			}
			else if (Comparer.Compare(key, "password") == 0)
			{
				value = this.Password;
				return true;
			}
			else if (Comparer.Compare(key, "proxyauthscheme") == 0)
			{
				value = this.ProxyAuthScheme;
				return true;
			}
			else if (Comparer.Compare(key, "proxyautodetect") == 0)
			{
				value = this.ProxyAutoDetect;
				return true;
			}
			else if (Comparer.Compare(key, "proxypassword") == 0)
			{
				value = this.ProxyPassword;
				return true;
			}
			else if (Comparer.Compare(key, "proxyport") == 0)
			{
				value = this.ProxyPort;
				return true;
			}
			else if (Comparer.Compare(key, "proxyserver") == 0)
			{
				value = this.ProxyServer;
				return true;
			}
			else if (Comparer.Compare(key, "proxyssltype") == 0)
			{
				value = this.ProxySSLType;
				return true;
			}
			else if (Comparer.Compare(key, "proxyuser") == 0)
			{
				value = this.ProxyUser;
				return true;
			}
			else if (Comparer.Compare(key, "pseudocolumns") == 0)
			{
				value = this.PseudoColumns;
				return true;
			}
			else if (Comparer.Compare(key, "querycache") == 0)
			{
				value = this.QueryCache;
				return true;
			}
			else if (Comparer.Compare(key, "querymethod") == 0)
			{
				value = this.QueryMethod;
				return true;
			}
			else if (Comparer.Compare(key, "rtk") == 0)
			{
				value = this.RTK;
				return true;
			}
			else if (Comparer.Compare(key, "sslcert") == 0)
			{
				value = this.SSLCert;
				return true;
			}
			else if (Comparer.Compare(key, "stsurl") == 0)
			{
				value = this.STSURL;
				return true;
			}
			else if (Comparer.Compare(key, "tables") == 0)
			{
				value = this.Tables;
				return true;
			}
			else if (Comparer.Compare(key, "timeout") == 0)
			{
				value = this.Timeout;
				return true;
			}
			else if (Comparer.Compare(key, "url") == 0)
			{
				value = this.Url;
				return true;
			}
			else if (Comparer.Compare(key, "usedisplaynames") == 0)
			{
				value = this.UseDisplayNames;
				return true;
			}
			else if (Comparer.Compare(key, "user") == 0)
			{
				value = this.User;
				return true;
			}
			else if (Comparer.Compare(key, "usesimplenames") == 0)
			{
				value = this.UseSimpleNames;
				return true;
			}
			else if (Comparer.Compare(key, "verbosity") == 0)
			{
				value = this.Verbosity;
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Created lazily, so it stays null until the first extra property is stored. Clear sets it
		/// back to null.
		/// </summary>
		internal Dictionary<string, string> GetExtraProperties() { if (_userDefinedProps == null) { _userDefinedProps = new Dictionary<string, string>(); } return _userDefinedProps; }
		private List<string> _undocumentedProps = null;
		/// <summary>
		/// Built once on first use and then reused. It starts from the built-in names and adds any
		/// comma-separated names from the "UndocumentedProperties" provider option.
		/// </summary>
		private List<string> UndocumentedProps
		{
			get
			{
				if (_undocumentedProps == null)
				{
					_undocumentedProps = defaultUndocumentedProps();
					String undocCsv = CertificateValidation.CrmConfig.ProviderOptions.defaultValueString("UndocumentedProperties");
					// If the option is null or empty, only the built-in names are accepted.
					if (!String.IsNullOrEmpty(undocCsv))
					{
						var undocProps = CertificateValidation.StringHelper.splitKnoten(undocCsv, true, ",");
						foreach (var property in undocProps)
						{
							// Entries are lowercased and stripped of whitespace so they can be
							// compared with a key that set() has also stripped of whitespace.
							var sanitizedKey = System.Text.RegularExpressions.Regex.Replace(property.ToLower(), @"\s+", string.Empty);
							_undocumentedProps.Add(sanitizedKey);
						}
					}
				}
				return _undocumentedProps;
			}
		}
		private static List<string> defaultUndocumentedProps()
		{
			// A fresh list is returned on each call, so the entries added from configuration in
			// UndocumentedProps never change this default set.
			return new List<string>(new String[]{"culture",
			"ignoretypes",
			"maxprecision",
			"initiateoauth"
			});
		}
		/// <summary>
		/// Routes one key to its typed property and returns false for an unknown key, which the
		/// indexer turns into an ArgumentException. Whitespace is stripped first, so "Auth Scheme",
		/// "AuthScheme" and "authscheme" all match the same branch case-insensitively. Each
		/// property setter also writes the string form into the base store, so ConnectionString
		/// stays in step with the fields.
		/// </summary>
		private bool set(string key, object value)
		{
			key = System.Text.RegularExpressions.Regex.Replace(key, @"\s+", string.Empty);
			if (Comparer.Compare(key, "authscheme") == 0)
			{
				this.AuthScheme = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "autocache") == 0)
			{
				// Convert.ToBoolean accepts a bool or the strings "True"/"False" in any case, and
				// null gives false. Any other text, such as "yes" or "1" as a string, throws
				// FormatException out of the indexer.
				this.AutoCache = Convert.ToBoolean(value);
				return true;
			}
			else if (Comparer.Compare(key, "cacheconnection") == 0)
			{
				this.CacheConnection = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "cachelocation") == 0)
			{
				this.CacheLocation = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "cachemetadata") == 0)
			{
				this.CacheMetadata = Convert.ToBoolean(value);
				return true;
			}
			else if (Comparer.Compare(key, "cacheprovider") == 0)
			{
				this.CacheProvider = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "callerid") == 0)
			{
				this.CallerId = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "crmversion") == 0)
			{
				this.CRMVersion = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "defaultprecision") == 0)
			{
				this.DefaultPrecision = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "devicecredentiallocation") == 0)
			{
				this.DeviceCredentialLocation = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "devicecredentialpassword") == 0)
			{
				this.DeviceCredentialPassword = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "devicename") == 0)
			{
				this.DeviceName = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "devicepassword") == 0)
			{
				this.DevicePassword = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "firewallpassword") == 0)
			{
				this.FirewallPassword = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "firewallport") == 0)
			{
				this.FirewallPort = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "firewallserver") == 0)
			{
				this.FirewallServer = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "firewalltype") == 0)
			{
				this.FirewallType = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "firewalluser") == 0)
			{
				this.FirewallUser = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "location") == 0)
			{
				this.Location = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "logfile") == 0)
			{
				this.Logfile = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "offline") == 0)
			{
				this.Offline = Convert.ToBoolean(value);
				return true;
			}
			else if (Comparer.Compare(key, "organizationname") == 0)
			{
				this.OrganizationName = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "other") == 0)
			{
				this.Other = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "pagesize") == 0)
			{
				this.Pagesize = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "password") == 0)
			{
				this.Password = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "proxyauthscheme") == 0)
			{
				this.ProxyAuthScheme = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "proxyautodetect") == 0)
			{
				this.ProxyAutoDetect = Convert.ToBoolean(value);
				return true;
			}
			else if (Comparer.Compare(key, "proxypassword") == 0)
			{
				this.ProxyPassword = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "proxyport") == 0)
			{
				this.ProxyPort = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "proxyserver") == 0)
			{
				this.ProxyServer = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "proxyssltype") == 0)
			{
				this.ProxySSLType = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "proxyuser") == 0)
			{
				this.ProxyUser = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "pseudocolumns") == 0)
			{
				this.PseudoColumns = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "querycache") == 0)
			{
				this.QueryCache = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "querymethod") == 0)
			{
				this.QueryMethod = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "rtk") == 0)
			{
				this.RTK = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "sslcert") == 0)
			{
				this.SSLCert = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "stsurl") == 0)
			{
				this.STSURL = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "tables") == 0)
			{
				this.Tables = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "timeout") == 0)
			{
				this.Timeout = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "url") == 0)
			{
				this.Url = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "usedisplaynames") == 0)
			{
				this.UseDisplayNames = Convert.ToBoolean(value);
				return true;
			}
			else if (Comparer.Compare(key, "user") == 0)
			{
				this.User = Convert.ToString(value);
				return true;
			}
			else if (Comparer.Compare(key, "usesimplenames") == 0)
			{
				this.UseSimpleNames = Convert.ToBoolean(value);
				return true;
			}
			else if (Comparer.Compare(key, "verbosity") == 0)
			{
				this.Verbosity = Convert.ToString(value);
				return true;
			}
			else if (UndocumentedProps.Contains(key.ToLower()))
			{
				GetExtraProperties()[key.ToLower()] = Convert.ToString(value);
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}

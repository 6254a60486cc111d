/*
 * Builds and parses connection strings for an API-profile data provider. It pairs every supported
 * keyword with a typed backing field and with a string entry in the base DbConnectionStringBuilder
 * dictionary. Writes through the indexer go to TrySetValue, which strips whitespace from the key,
 * matches it case-insensitively, converts the value and calls the matching property setter. Each
 * setter updates its field and then stores the value's string form through SetValue. Reads go
 * through TryGetValue, which returns the typed field. Clear and Remove restore the same defaults,
 * and a side dictionary holds extra keywords that are accepted but are outside the named set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Text.RegularExpressions;
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace System.Data.CData.API
{
/// <summary>
/// Property grid attributes sort the properties through the sorter type and make Profile the
/// default property. Every named keyword exists in two forms at once: the typed private field that
/// its getter returns, and the converted string kept by the base class, which makes up
/// ConnectionString. Writes through the property setters, TrySetValue, Clear or Remove keep the two
/// forms in step.
/// </summary>
[TypeConverter(typeof(APIConnectionStringBuilderPropertySorter))]
[DefaultProperty("Profile")]
public class APIConnectionStringBuilder : DbConnectionStringBuilder
{
  /// <summary>
  /// Passing an empty string makes the other constructor fall back to GetDefaultConnectionString,
  /// so a new builder never starts with no entries.
  /// </summary>
  public APIConnectionStringBuilder()
    : this("")
  {
  }

  public APIConnectionStringBuilder(string connString)
  {
    // Clear runs first so every backing field holds its default instead of null before anything
    // reads it. For example, Timeout becomes "60" and Auth Scheme becomes "NONE".
    // GetDefaultConnectionString, which reads Offline, is one of those readers.
    Clear();
    ConnectionString = connString;
  }

  /// <summary>
  /// Declared without override, so it hides the base property; the empty-string fallback applies
  /// only when the caller holds this type. The value read back is the base class's serialized form
  /// of its current entries.
  /// </summary>
  public string ConnectionString
  {
    get
    {
      string connString = base.ConnectionString;
      return connString;
    }
    set
    {
      // Null and empty are handled alike: the builder is loaded with the default string, for
      // example "Offline=False" while Offline is false.
      if (string.IsNullOrEmpty(value))
      {
          base.ConnectionString = GetDefaultConnectionString();
      } else {
	      // The base parser splits the text into keyword/value pairs and assigns each one through
	      // the overridden indexer. Every keyword is therefore validated and converted by
	      // TrySetValue, and an unsupported one ends in the exception built by InvalidKeyword.
	      base.ConnectionString = value;
      }
    }
  }

  /// <summary>
  /// Builds the fallback from the current Offline value. Bool formatting gives "Offline=False" or
  /// "Offline=True", which Convert.ToBoolean in TrySetValue reads back without error.
  /// </summary>
  public string GetDefaultConnectionString()
  {
      string connString = string.Format("Offline={0}", Offline);
      return connString;
  }

  /// <summary>
  /// Sets the pattern shared by every keyword property below. The getter returns the typed backing
  /// field. The setter writes the field and then the string form into the base dictionary under the
  /// spaced display name, which is the form that appears in ConnectionString. The "NONE" default
  /// here has to match the value assigned in Clear and in Remove.
  /// </summary>
  [DefaultValue("NONE")]
  [Description("The scheme used for HTTP authentication. Accepted entries are NTLM, BASIC, DIGEST, or NONE.")]
  [Category("HTTP")]
  [DisplayName("Auth Scheme")]
  [RefreshProperties(RefreshProperties.All)]
	public string AuthScheme
	{
	  get
     {
        string ret = _AuthScheme;
        return ret;
	     }
	  set
	  {
	     _AuthScheme = value;
	     this.SetValue("Auth Scheme", value);
	  }
	}

  /// <summary>
  /// Boolean keyword: SetValue stores it as "True" or "False", while the getter and TryGetValue
  /// hand back a bool.
  /// </summary>
  [Category("Caching")]
  [Description("The AutoCache property controls automatic caching of data.")]
  [DisplayName("Auto Cache")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue(false)]
	public bool AutoCache
	{
	  get
     {
        bool ret = _AutoCache;
        return ret;
	     }
	  set
	  {
	     _AutoCache = value;
	     this.SetValue("Auto Cache", value);
	  }
	}

  /// <summary>
  /// Stored as one opaque string; any semicolons inside it are quoted by the base class when
  /// ConnectionString is built, so they do not split the outer string.
  /// </summary>
  [Category("Caching")]
  [Description("The connection string for the cache database.")]
  [DisplayName("Cache Connection")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
	public string CacheConnection
	{
	  get
     {
        string ret = _CacheConnection;
        return ret;
	     }
	  set
	  {
	     _CacheConnection = value;
	     this.SetValue("Cache Connection", value);
	  }
	}

  [DefaultValue("")]
  [Category("Caching")]
  [DisplayName("Cache Location")]
  [Description("Specifies the path to the cache when caching to a file.")]
  [RefreshProperties(RefreshProperties.All)]
	public string CacheLocation
	{
	  get
     {
        string ret = _CacheLocation;
        return ret;
	     }
	  set
	  {
	     _CacheLocation = value;
	     this.SetValue("Cache Location", value);
	  }
	}

  /// <summary>
  /// Boolean keyword with default false; Clear and Remove both reset it to false.
  /// </summary>
  [DisplayName("Cache Metadata")]
  [Description("Whether or not to cache the table metadata. The cache will be stored in memory unless CacheConnection or CacheLocation are set.")]
  [DefaultValue(false)]
  [Category("Caching")]
  [RefreshProperties(RefreshProperties.All)]
	public bool CacheMetadata
	{
	  get
     {
        bool ret = _CacheMetadata;
        return ret;
	     }
	  set
	  {
	     _CacheMetadata = value;
	     this.SetValue("Cache Metadata", value);
	  }
	}

  [Category("Caching")]
  [Description("The name of the provider to be used to cache data.")]
  [DisplayName("Cache Provider")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
	public string CacheProvider
	{
	  get
     {
        string ret = _CacheProvider;
        return ret;
	     }
	  set
	  {
	     _CacheProvider = value;
	     this.SetValue("Cache Provider", value);
	  }
	}

  /// <summary>
  /// PasswordPropertyText changes only how a property grid displays the value. The setter stores it
  /// in the base dictionary like any other keyword, so it is part of ConnectionString.
  /// </summary>
  [DefaultValue("")]
  [Description("A password, if authentication is required to connect through a firewall.")]
  [Category("Firewall")]
  [RefreshProperties(RefreshProperties.All)]
  [PasswordPropertyText(true)]
  [DisplayName("Firewall Password")]
	public string FirewallPassword
	{
	  get
     {
        string ret = _FirewallPassword;
        return ret;
	     }
	  set
	  {
	     _FirewallPassword = value;
	     this.SetValue("Firewall Password", value);
	  }
	}

  /// <summary>
  /// Kept as a string, so no numeric parsing or range check happens here; any text, including an
  /// empty string, is stored as given.
  /// </summary>
  [Category("Firewall")]
  [Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
  [DisplayName("Firewall Port")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
	public string FirewallPort
	{
	  get
     {
        string ret = _FirewallPort;
        return ret;
	     }
	  set
	  {
	     _FirewallPort = value;
	     this.SetValue("Firewall Port", value);
	  }
	}

  [Description("Specify a firewall name or IP address to authenticate requested connections, if necessary.")]
  [Category("Firewall")]
  [DisplayName("Firewall Server")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
	public string FirewallServer
	{
	  get
     {
        string ret = _FirewallServer;
        return ret;
	     }
	  set
	  {
	     _FirewallServer = value;
	     this.SetValue("Firewall Server", value);
	  }
	}

  /// <summary>
  /// The candidate attribute carries the accepted values as one comma-separated string for use with
  /// the converter type. The setter itself stores any string, so values outside that list are not
  /// rejected here.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)]
  [Category("Firewall")]
  [TypeConverter(typeof(APIConnectionStringBuilderConverter))]
  [CandidateValue("NONE,TUNNEL,SOCKS4,SOCKS5")]
  [Description("The type of firewall to connect through.")]
  [DefaultValue("NONE")]
  [DisplayName("Firewall Type")]
	public string FirewallType
	{
	  get
     {
        string ret = _FirewallType;
        return ret;
	     }
	  set
	  {
	     _FirewallType = value;
	     this.SetValue("Firewall Type", value);
	  }
	}

  [DefaultValue("")]
  [Description("The user name to authenticate with the firewall.")]
  [Category("Firewall")]
  [DisplayName("Firewall User")]
  [RefreshProperties(RefreshProperties.All)]
	public string FirewallUser
	{
	  get
     {
        string ret = _FirewallUser;
        return ret;
	     }
	  set
	  {
	     _FirewallUser = value;
	     this.SetValue("Firewall User", value);
	  }
	}

  /// <summary>
  /// Also appears in the default undocumented list. TrySetValue tests its named branch first, so a
  /// value for this key always lands in this field and never in UndocumentedProperties.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)]
	[DefaultValue(false)]
	[Description("This property sets whether the ADO.NET will initiate the process to obtain the OAuthAccessToken when it connects. If this property is set, the ADO.NET also automatically exchanges the refresh token for a new, valid OAuth access token. This property is applicable only to the profiles that use an OAuth-based authentication.")]
	[Category("")]
	[DisplayName("Initiate OAuth")]
	public bool InitiateOAuth
	{
	  get
     {
        bool ret = _InitiateOAuth;
        return ret;
	     }
	  set
	  {
	     _InitiateOAuth = value;
	     this.SetValue("Initiate OAuth", value);
	  }
	}

  /// <summary>
  /// The Editor attribute attaches a folder picker for property-grid editing. The setter stores the
  /// path string without checking that the folder exists.
  /// </summary>
  [Editor(typeof(FolderSelector), typeof(UITypeEditor))]
  [DefaultValue("")]
  [Category("APIProfile")]
  [DisplayName("Location")]
  [RefreshProperties(RefreshProperties.All)]
  [Description("A path to the directory that contains the API profiles. Each profile has its own directory under location and can be selected by using the Profile property.")]
	public string Location
	{
	  get
     {
        string ret = _Location;
        return ret;
	     }
	  set
	  {
	     _Location = value;
	     this.SetValue("Location", value);
	  }
	}

  /// <summary>
  /// Same as Location but with a file picker; the path is stored as text and is not opened here.
  /// </summary>
  [Description("A path to the log file.")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
  [Category("Logging")]
  [DisplayName("Logfile")]
  [Editor(typeof(FileSelector), typeof(UITypeEditor))]
	public string Logfile
	{
	  get
     {
        string ret = _Logfile;
        return ret;
	     }
	  set
	  {
	     _Logfile = value;
	     this.SetValue("Logfile", value);
	  }
	}

  /// <summary>
  /// Plain string keyword with an empty default; like every setter, it writes both the field and
  /// the base entry.
  /// </summary>
  [DefaultValue("")]
  [Description("An access token for connecting using OAuth.")]
  [Category("OAuth")]
  [DisplayName("OAuth Access Token")]
  [RefreshProperties(RefreshProperties.All)]
	public string OAuthAccessToken
	{
	  get
     {
        string ret = _OAuthAccessToken;
        return ret;
	     }
	  set
	  {
	     _OAuthAccessToken = value;
	     this.SetValue("OAuth Access Token", value);
	  }
	}

  [Category("OAuth")]
  [DefaultValue("")]
  [DisplayName("OAuth Access Token Secret")]
  [RefreshProperties(RefreshProperties.All)]
  [Description("The token secret for the access token for connecting using OAuth.")]
	public string OAuthAccessTokenSecret
	{
	  get
     {
        string ret = _OAuthAccessTokenSecret;
        return ret;
	     }
	  set
	  {
	     _OAuthAccessTokenSecret = value;
	     this.SetValue("OAuth Access Token Secret", value);
	  }
	}

  [Description("The client Id assigned when you register your application with an OAuth authorization server.")]
  [DefaultValue("")]
  [Category("OAuth")]
  [DisplayName("OAuth Client Id")]
  [RefreshProperties(RefreshProperties.All)]
	public string OAuthClientId
	{
	  get
     {
        string ret = _OAuthClientId;
        return ret;
	     }
	  set
	  {
	     _OAuthClientId = value;
	     this.SetValue("OAuth Client Id", value);
	  }
	}

  [DisplayName("OAuth Client Secret")]
  [Description("The client secret assigned when you register your application with an OAuth authorization server.")]
  [Category("OAuth")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
	public string OAuthClientSecret
	{
	  get
     {
        string ret = _OAuthClientSecret;
        return ret;
	     }
	  set
	  {
	     _OAuthClientSecret = value;
	     this.SetValue("OAuth Client Secret", value);
	  }
	}

  [Category("")]
  [DefaultValue("")]
  [DisplayName("OAuth Settings Location")]
  [Description("The location of the settings file where OAuth values are saved when InitiateOAuth is set to true.")]
  [RefreshProperties(RefreshProperties.All)]
	public string OAuthSettingsLocation
	{
	  get
     {
        string ret = _OAuthSettingsLocation;
        return ret;
	     }
	  set
	  {
	     _OAuthSettingsLocation = value;
	     this.SetValue("OAuth Settings Location", value);
	  }
	}

  /// <summary>
  /// GetDefaultConnectionString reads this value, so it decides the string used whenever
  /// ConnectionString is set to null or empty.
  /// </summary>
  [DisplayName("Offline")]
  [Description("Use offline mode to get the data from the cache instead of the live source.")]
  [Category("Caching")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue(false)]
	public bool Offline
	{
	  get
     {
        bool ret = _Offline;
        return ret;
	     }
	  set
	  {
	     _Offline = value;
	     this.SetValue("Offline", value);
	  }
	}

  [RefreshProperties(RefreshProperties.All)]
  [PasswordPropertyText(true)]
  [Description("The password used to connect to a remote data source using HTTP.")]
  [DisplayName("Password")]
  [Category("HTTP")]
  [DefaultValue("")]
	public string Password
	{
	  get
     {
        string ret = _Password;
        return ret;
	     }
	  set
	  {
	     _Password = value;
	     this.SetValue("Password", value);
	  }
	}

  /// <summary>
  /// Also the class's default property for property-grid display; its default is an empty string.
  /// </summary>
  [Description("The profile property enables you to select one of the data sources from Location .")]
  [DefaultValue("")]
  [Category("APIProfile")]
  [DisplayName("Profile")]
  [RefreshProperties(RefreshProperties.All)]
	public string Profile
	{
	  get
     {
        string ret = _Profile;
        return ret;
	     }
	  set
	  {
	     _Profile = value;
	     this.SetValue("Profile", value);
	  }
	}

  /// <summary>
  /// The whole semicolon-separated list is a single keyword value and is stored as one string. The
  /// base class quotes it when building ConnectionString so that its inner semicolons stay inside
  /// this value.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)]
  [Description("A semicolon-separated list of name-value pairs required by your chosen data source, e.g.: username=myname; password=mypassword;appid=myapp.")]
  [DefaultValue("")]
  [Category("APIProfile")]
  [DisplayName("Profile Settings")]
  [MyBrowsable]
	public string ProfileSettings
	{
	  get
     {
        string ret = _ProfileSettings;
        return ret;
	     }
	  set
	  {
	     _ProfileSettings = value;
	     this.SetValue("Profile Settings", value);
	  }
	}

  /// <summary>
  /// Uses the same candidate-list pattern as Firewall Type. Its default is an empty string in
  /// DefaultValue, Clear and Remove alike.
  /// </summary>
  [Description("The proxy server authorization scheme (default: BASIC).")]
  [Category("Proxy")]
  [DefaultValue("")]
  [RefreshProperties(RefreshProperties.All)]
  [TypeConverter(typeof(APIConnectionStringBuilderConverter))]
  [CandidateValue("BASIC,DIGEST,NONE,NEGOTIATE,NTLM,PROPRIETARY")]
  [DisplayName("Proxy Auth Scheme")]
	public string ProxyAuthScheme
	{
	  get
     {
        string ret = _ProxyAuthScheme;
        return ret;
	     }
	  set
	  {
	     _ProxyAuthScheme = value;
	     this.SetValue("Proxy Auth Scheme", value);
	  }
	}

  /// <summary>
  /// The only boolean keyword whose default is true. Clear and Remove both reset it to true, so
  /// removing the key switches auto-detection back on rather than off.
  /// </summary>
  [DefaultValue(true)]
  [Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
  [Category("Proxy")]
  [DisplayName("Proxy Auto Detect")]
  [RefreshProperties(RefreshProperties.All)]
	public bool ProxyAutoDetect
	{
	  get
     {
        bool ret = _ProxyAutoDetect;
        return ret;
	     }
	  set
	  {
	     _ProxyAutoDetect = value;
	     this.SetValue("Proxy Auto Detect", value);
	  }
	}

  [DefaultValue("")]
  [DisplayName("Proxy Password")]
  [PasswordPropertyText(true)]
  [Description("A password, if authenticating with a proxy server.")]
  [RefreshProperties(RefreshProperties.All)]
  [Category("Proxy")]
	public string ProxyPassword
	{
	  get
     {
        string ret = _ProxyPassword;
        return ret;
	     }
	  set
	  {
	     _ProxyPassword = value;
	     this.SetValue("Proxy Password", value);
	  }
	}

  /// <summary>
  /// Held as text with an empty default; nothing in this class turns it into a port number.
  /// </summary>
  [Description("The TCP port for the proxy ProxyServer (default: 80).")]
  [DefaultValue("")]
  [Category("Proxy")]
  [DisplayName("Proxy Port")]
  [RefreshProperties(RefreshProperties.All)]
	public string ProxyPort
	{
	  get
     {
        string ret = _ProxyPort;
        return ret;
	     }
	  set
	  {
	     _ProxyPort = value;
	     this.SetValue("Proxy Port", value);
	  }
	}

  [Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
  [DefaultValue("")]
  [DisplayName("Proxy Server")]
  [Category("Proxy")]
  [RefreshProperties(RefreshProperties.All)]
	public string ProxyServer
	{
	  get
     {
        string ret = _ProxyServer;
        return ret;
	     }
	  set
	  {
	     _ProxyServer = value;
	     this.SetValue("Proxy Server", value);
	  }
	}

  [RefreshProperties(RefreshProperties.All)]
  [DisplayName("Proxy SSL Type")]
  [DefaultValue("")]
  [Description("The SSL type to use when connecting to the proxy server (default: AUTO).")]
  [CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL")]
  [TypeConverter(typeof(APIConnectionStringBuilderConverter))]
  [Category("Proxy")]
	public string ProxySSLType
	{
	  get
     {
        string ret = _ProxySSLType;
        return ret;
	     }
	  set
	  {
	     _ProxySSLType = value;
	     this.SetValue("Proxy SSL Type", value);
	  }
	}

  [Category("Proxy")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
  [DisplayName("Proxy User")]
  [Description("A user name, if authentication is to be used for the proxy.")]
	public string ProxyUser
	{
	  get
     {
        string ret = _ProxyUser;
        return ret;
	     }
	  set
	  {
	     _ProxyUser = value;
	     this.SetValue("Proxy User", value);
	  }
	}

  /// <summary>
  /// String keyword with an empty default, even though its values are read as an on/off choice
  /// elsewhere.
  /// </summary>
  [Description("Indicates whether or not to include pseudo columns as columns to the table.")]
  [DisplayName("Pseudo Columns")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("")]
  [Category("")]
	public string PseudoColumns
	{
	  get
     {
        string ret = _PseudoColumns;
        return ret;
	     }
	  set
	  {
	     _PseudoColumns = value;
	     this.SetValue("Pseudo Columns", value);
	  }
	}

  [RefreshProperties(RefreshProperties.All)]
  [Category("")]
  [Description("The runtime key used for licensing.")]
  [DefaultValue("")]
  [DisplayName("RTK")]
	public string RTK
	{
	  get
     {
        string ret = _RTK;
        return ret;
	     }
	  set
	  {
	     _RTK = value;
	     this.SetValue("RTK", value);
	  }
	}

  [DefaultValue("")]
  [Description("The certificate to be accepted from the server when connecting using SSL.")]
  [Category("")]
  [DisplayName("SSL Cert")]
  [RefreshProperties(RefreshProperties.All)]
	public string SSLCert
	{
	  get
     {
        string ret = _SSLCert;
        return ret;
	     }
	  set
	  {
	     _SSLCert = value;
	     this.SetValue("SSL Cert", value);
	  }
	}

  /// <summary>
  /// Held as a string with default "60"; TryGetValue returns that string, not a number, and nothing
  /// here parses it. It is also in the default undocumented list, but the named branch in
  /// TrySetValue always wins.
  /// </summary>
  [RefreshProperties(RefreshProperties.All)]
  [Description("The value in seconds until the timeout error is thrown, canceling the operation.")]
  [DisplayName("Timeout")]
  [Category("")]
  [DefaultValue("60")]
	public string Timeout
	{
	  get
     {
        string ret = _Timeout;
        return ret;
	     }
	  set
	  {
	     _Timeout = value;
	     this.SetValue("Timeout", value);
	  }
	}

  [Category("HTTP")]
  [RefreshProperties(RefreshProperties.All)]
  [Description("The username that will be used to connect to a remote data source using HTTP.")]
  [DefaultValue("")]
  [DisplayName("User")]
	public string User
	{
	  get
     {
        string ret = _User;
        return ret;
	     }
	  set
	  {
	     _User = value;
	     this.SetValue("User", value);
	  }
	}

  /// <summary>
  /// String keyword with default "1", kept in step with Clear and Remove like the other defaults.
  /// </summary>
  [Description("The verbosity level that determines the amount of detail included in the log file.")]
  [DisplayName("Verbosity")]
  [RefreshProperties(RefreshProperties.All)]
  [DefaultValue("1")]
  [Category("Logging")]
	public string Verbosity
	{
	  get
     {
        string ret = _Verbosity;
        return ret;
	     }
	  set
	  {
	     _Verbosity = value;
	     this.SetValue("Verbosity", value);
	  }
	}

	/// <summary>
	/// Every keyword access funnels through this indexer. Example: this["proxy auto detect"] =
	/// "false" strips to "proxyautodetect", matches case-insensitively and sets ProxyAutoDetect to
	/// false, which also writes "False" into the base entry.
	/// </summary>
	public override object this[string key]
	{
	  // Unknown keywords throw instead of yielding null. TryGetValue reports false for anything
	  // outside the named set, including keys held in UndocumentedProperties.
	  get
	  {
      object val = null;
	    if (TryGetValue(key, out val))
	      return val;
	    else
	      throw InvalidKeyword(key);
	  }
	  // Accepts the named set plus the provider's undocumented names and throws for anything else.
	  // A conversion failure inside TrySetValue propagates from here unchanged.
	  set
	  {
	    bool handled = TrySetValue(key, value);
	    if (!handled)
	      throw InvalidKeyword(key);
	  }
	}

  /// <summary>
  /// This empties the base entries and sets the backing fields to the same defaults used by the
  /// DefaultValue attributes and by Remove. All three places must change together whenever a
  /// default changes.
  /// </summary>
  public override void Clear()
  {
    // base.Clear empties the keyword entries first. The fields are then reset directly rather than
    // through the setters, so no defaults are written back into the base dictionary and
    // ConnectionString ends up empty.
    base.Clear();
    //set defaults
		_AuthScheme = "NONE";
		_AutoCache = false;
		_CacheConnection = "";
		_CacheLocation = "";
		_CacheMetadata = false;
		_CacheProvider = "";
		_FirewallPassword = "";
		_FirewallPort = "";
		_FirewallServer = "";
		_FirewallType = "NONE";
		_FirewallUser = "";
		_InitiateOAuth = false;
		_Location = "";
		_Logfile = "";
		_OAuthAccessToken = "";
		_OAuthAccessTokenSecret = "";
		_OAuthClientId = "";
		_OAuthClientSecret = "";
		_OAuthSettingsLocation = "";
		_Offline = false;
		_Password = "";
		_Profile = "";
		_ProfileSettings = "";
		_ProxyAuthScheme = "";
		_ProxyAutoDetect = true;
		_ProxyPassword = "";
		_ProxyPort = "";
		_ProxyServer = "";
		_ProxySSLType = "";
		_ProxyUser = "";
		_PseudoColumns = "";
		_RTK = "";
		_SSLCert = "";
		_Timeout = "60";
		_User = "";
		_Verbosity = "1";
		// Discards every undocumented value; the property creates a fresh empty dictionary on next
		// access. The list of accepted undocumented names is left as it is.
		_undocumentedProperties = null;
    }

  /// <summary>
  /// Lists only the 36 spaced display names of the named properties, so undocumented keys accepted
  /// by TrySetValue never appear here. The list is built on first access, and the same read-only
  /// collection is returned afterwards.
  /// </summary>
  public override ICollection Keys
  {
    get
    {
      if (_validKeyWords == null)
      {
        List<string> keys = new List<string>();
        keys.Add("Auth Scheme");
        keys.Add("Auto Cache");
        keys.Add("Cache Connection");
        keys.Add("Cache Location");
        keys.Add("Cache Metadata");
        keys.Add("Cache Provider");
        keys.Add("Firewall Password");
        keys.Add("Firewall Port");
        keys.Add("Firewall Server");
        keys.Add("Firewall Type");
        keys.Add("Firewall User");
        keys.Add("Initiate OAuth");
        keys.Add("Location");
        keys.Add("Logfile");
        keys.Add("OAuth Access Token");
        keys.Add("OAuth Access Token Secret");
        keys.Add("OAuth Client Id");
        keys.Add("OAuth Client Secret");
        keys.Add("OAuth Settings Location");
        keys.Add("Offline");
        keys.Add("Password");
        keys.Add("Profile");
        keys.Add("Profile Settings");
        keys.Add("Proxy Auth Scheme");
        keys.Add("Proxy Auto Detect");
        keys.Add("Proxy Password");
        keys.Add("Proxy Port");
        keys.Add("Proxy Server");
        keys.Add("Proxy SSL Type");
        keys.Add("Proxy User");
        keys.Add("Pseudo Columns");
        keys.Add("RTK");
        keys.Add("SSL Cert");
        keys.Add("Timeout");
        keys.Add("User");
        keys.Add("Verbosity");
        _validKeyWords = new ReadOnlyCollection<string>(keys.ToArray());
      }
      return _validKeyWords;
    }
  }

  /// <summary>
  /// Matches the key against the spaced display names case-insensitively but without the whitespace
  /// stripping the indexer does. So "auth scheme" removes Auth Scheme, while "AuthScheme" does not.
  /// The field goes back to its default only when base.Remove reports that the entry existed.
  /// Undocumented keys are never removed here.
  /// </summary>
  public override bool Remove(string key)
  {
	  if (_comparer.Compare("Auth Scheme", key) == 0 && base.Remove("Auth Scheme"))
	  {
	    _AuthScheme = "NONE";
	    return true;
	  }
	  else if (_comparer.Compare("Auto Cache", key) == 0 && base.Remove("Auto Cache"))
	  {
	    _AutoCache = false;
	    return true;
	  }
	  else if (_comparer.Compare("Cache Connection", key) == 0 && base.Remove("Cache Connection"))
	  {
	    _CacheConnection = "";
	    return true;
	  }
	  else if (_comparer.Compare("Cache Location", key) == 0 && base.Remove("Cache Location"))
	  {
	    _CacheLocation = "";
	    return true;
	  }
	  else if (_comparer.Compare("Cache Metadata", key) == 0 && base.Remove("Cache Metadata"))
	  {
	    _CacheMetadata = false;
	    return true;
	  }
	  else if (_comparer.Compare("Cache Provider", key) == 0 && base.Remove("Cache Provider"))
	  {
	    _CacheProvider = "";
	    return true;
	  }
	  else if (_comparer.Compare("Firewall Password", key) == 0 && base.Remove("Firewall Password"))
	  {
	    _FirewallPassword = "";
	    return true;
	  }
	  else if (_comparer.Compare("Firewall Port", key) == 0 && base.Remove("Firewall Port"))
	  {
	    _FirewallPort = "";
	    return true;
	  }
	  else if (_comparer.Compare("Firewall Server", key) == 0 && base.Remove("Firewall Server"))
	  {
	    _FirewallServer = "";
	    return true;
	  }
	  else if (_comparer.Compare("Firewall Type", key) == 0 && base.Remove("Firewall Type"))
	  {
	    _FirewallType = "NONE";
	    return true;
	  }
	  else if (_comparer.Compare("Firewall User", key) == 0 && base.Remove("Firewall User"))
	  {
	    _FirewallUser = "";
	    return true;
	  }
	  else if (_comparer.Compare("Initiate OAuth", key) == 0 && base.Remove("Initiate OAuth"))
	  {
	    _InitiateOAuth = false;
	    return true;
	  }
	  else if (_comparer.Compare("Location", key) == 0 && base.Remove("Location"))
	  {
	    _Location = "";
	    return true;
	  }
	  else if (_comparer.Compare("Logfile", key) == 0 && base.Remove("Logfile"))
	  {
	    _Logfile = "";
	    return true;
	  }
	  else if (_comparer.Compare("OAuth Access Token", key) == 0 && base.Remove("OAuth Access Token"))
	  {
	    _OAuthAccessToken = "";
	    return true;
	  }
	  else if (_comparer.Compare("OAuth Access Token Secret", key) == 0 && base.Remove("OAuth Access Token Secret"))
	  {
	    _OAuthAccessTokenSecret = "";
	    return true;
	  }
	  else if (_comparer.Compare("OAuth Client Id", key) == 0 && base.Remove("OAuth Client Id"))
	  {
	    _OAuthClientId = "";
	    return true;
	  }
	  else if (_comparer.Compare("OAuth Client Secret", key) == 0 && base.Remove("OAuth Client Secret"))
	  {
	    _OAuthClientSecret = "";
	    return true;
	  }
	  else if (_comparer.Compare("OAuth Settings Location", key) == 0 && base.Remove("OAuth Settings Location"))
	  {
	    _OAuthSettingsLocation = "";
	    return true;
	  }
	  else if (_comparer.Compare("Offline", key) == 0 && base.Remove("Offline"))
	  {
	    _Offline = false;
	    return true;
	  }
	  else if (_comparer.Compare("Password", key) == 0 && base.Remove("Password"))
	  {
	    _Password = "";
	    return true;
	  }
	  else if (_comparer.Compare("Profile", key) == 0 && base.Remove("Profile"))
	  {
	    _Profile = "";
	    return true;
	  }
	  else if (_comparer.Compare("Profile Settings", key) == 0 && base.Remove("Profile Settings"))
	  {
	    _ProfileSettings = "";
	    return true;
	  }
	  else if (_comparer.Compare("Proxy Auth Scheme", key) == 0 && base.Remove("Proxy Auth Scheme"))
	  {
	    _ProxyAuthScheme = "";
	    return true;
	  }
	  else if (_comparer.Compare("Proxy Auto Detect", key) == 0 && base.Remove("Proxy Auto Detect"))
	  {
	    _ProxyAutoDetect = true;
	    return true;
	  }
	  else if (_comparer.Compare("Proxy Password", key) == 0 && base.Remove("Proxy Password"))
	  {
	    _ProxyPassword = "";
	    return true;
	  }
	  else if (_comparer.Compare("Proxy Port", key) == 0 && base.Remove("Proxy Port"))
	  {
	    _ProxyPort = "";
	    return true;
	  }
	  else if (_comparer.Compare("Proxy Server", key) == 0 && base.Remove("Proxy Server"))
	  {
	    _ProxyServer = "";
	    return true;
	  }
	  else if (_comparer.Compare("Proxy SSL Type", key) == 0 && base.Remove("Proxy SSL Type"))
	  {
	    _ProxySSLType = "";
	    return true;
	  }
	  else if (_comparer.Compare("Proxy User", key) == 0 && base.Remove("Proxy User"))
	  {
	    _ProxyUser = "";
	    return true;
	  }
	  else if (_comparer.Compare("Pseudo Columns", key) == 0 && base.Remove("Pseudo Columns"))
	  {
	    _PseudoColumns = "";
	    return true;
	  }
	  else if (_comparer.Compare("RTK", key) == 0 && base.Remove("RTK"))
	  {
	    _RTK = "";
	    return true;
	  }
	  else if (_comparer.Compare("SSL Cert", key) == 0 && base.Remove("SSL Cert"))
	  {
	    _SSLCert = "";
	    return true;
	  }
	  else if (_comparer.Compare("Timeout", key) == 0 && base.Remove("Timeout"))
	  {
	    _Timeout = "60";
	    return true;
	  }
	  else if (_comparer.Compare("User", key) == 0 && base.Remove("User"))
	  {
	    _User = "";
	    return true;
	  }
	  else if (_comparer.Compare("Verbosity", key) == 0 && base.Remove("Verbosity"))
	  {
	    _Verbosity = "1";
	    return true;
	  }
    // Reached for unknown keys, for unspaced names, and for known keys that have no entry in the
    // base dictionary; in that last case the field keeps its value.
    return false;
  }

  /// <summary>
  /// Builds the exception but does not throw it; the indexer throws it, with the offending keyword
  /// passed as the message argument.
  /// </summary>
  private Exception InvalidKeyword(string keyword)
  {
    return new ArgumentException(RssFormatters.StringFormatter.L("Keyword not supported: '{0}'", new object[] { keyword }));
  }

  /// <summary>
  /// Writes through base[key] rather than this[key], so the value skips TrySetValue and cannot call
  /// back into the setter that invoked it. Convert.ToString turns bools into "True" or "False" and
  /// turns null into an empty string.
  /// </summary>
  private void SetValue(string key, object value)
  {
    base[key] = Convert.ToString(value);
  }

	/// <summary>
	/// Strips all whitespace and compares case-insensitively, so "Cache Location", "cachelocation"
	/// and "CACHE LOCATION" all return CacheLocation. Bool keywords come back as boxed bools and
	/// the rest as strings. Any other key, including one stored in UndocumentedProperties, leaves
	/// value null and returns false.
	/// </summary>
	public override bool TryGetValue(string key, out object value)
	{
	    // A null key makes Regex.Replace throw ArgumentNullException before any comparison runs.
	    key = Regex.Replace(key, @"\s+", string.Empty);
	    value = null;
	if (_comparer.Compare(key, "authscheme") == 0)
	{
	  value = AuthScheme;
	}
	else if (_comparer.Compare(key, "autocache") == 0)
	{
	  value = AutoCache;
	}
	else if (_comparer.Compare(key, "cacheconnection") == 0)
	{
	  value = CacheConnection;
	}
	else if (_comparer.Compare(key, "cachelocation") == 0)
	{
	  value = CacheLocation;
	}
	else if (_comparer.Compare(key, "cachemetadata") == 0)
	{
	  value = CacheMetadata;
	}
	else if (_comparer.Compare(key, "cacheprovider") == 0)
	{
	  value = CacheProvider;
	}
	else if (_comparer.Compare(key, "firewallpassword") == 0)
	{
	  value = FirewallPassword;
	}
	else if (_comparer.Compare(key, "firewallport") == 0)
	{
	  value = FirewallPort;
	}
	else if (_comparer.Compare(key, "firewallserver") == 0)
	{
	  value = FirewallServer;
	}
	else if (_comparer.Compare(key, "firewalltype") == 0)
	{
	  value = FirewallType;
	}
	else if (_comparer.Compare(key, "firewalluser") == 0)
	{
	  value = FirewallUser;
	}
	else if (_comparer.Compare(key, "initiateoauth") == 0)
	{
	  value = InitiateOAuth;
	}
	else if (_comparer.Compare(key, "location") == 0)
	{
	  value = Location;
	}
	else if (_comparer.Compare(key, "logfile") == 0)
	{
	  value = Logfile;
	}
	else if (_comparer.Compare(key, "oauthaccesstoken") == 0)
	{
	  value = OAuthAccessToken;
	}
	else if (_comparer.Compare(key, "oauthaccesstokensecret") == 0)
	{
	  value = OAuthAccessTokenSecret;
	}
	else if (_comparer.Compare(key, "oauthclientid") == 0)
	{
	  value = OAuthClientId;
	}
	else if (_comparer.Compare(key, "oauthclientsecret") == 0)
	{
	  value = OAuthClientSecret;
	}
	else if (_comparer.Compare(key, "oauthsettingslocation") == 0)
	{
	  value = OAuthSettingsLocation;
	}
	else if (_comparer.Compare(key, "offline") == 0)
	{
	  value = Offline;
	}
	else if (_comparer.Compare(key, "password") == 0)
	{
	  value = Password;
	}
	else if (_comparer.Compare(key, "profile") == 0)
	{
	  value = Profile;
	}
	else if (_comparer.Compare(key, "profilesettings") == 0)
	{
	  value = ProfileSettings;
	}
	else if (_comparer.Compare(key, "proxyauthscheme") == 0)
	{
	  value = ProxyAuthScheme;
	}
	else if (_comparer.Compare(key, "proxyautodetect") == 0)
	{
	  value = ProxyAutoDetect;
	}
	else if (_comparer.Compare(key, "proxypassword") == 0)
	{
	  value = ProxyPassword;
	}
	else if (_comparer.Compare(key, "proxyport") == 0)
	{
	  value = ProxyPort;
	}
	else if (_comparer.Compare(key, "proxyserver") == 0)
	{
	  value = ProxyServer;
	}
	else if (_comparer.Compare(key, "proxyssltype") == 0)
	{
	  value = ProxySSLType;
	}
	else if (_comparer.Compare(key, "proxyuser") == 0)
	{
	  value = ProxyUser;
	}
	else if (_comparer.Compare(key, "pseudocolumns") == 0)
	{
	  value = PseudoColumns;
	}
	else if (_comparer.Compare(key, "rtk") == 0)
	{
	  value = RTK;
	}
	else if (_comparer.Compare(key, "sslcert") == 0)
	{
	  value = SSLCert;
	}
	else if (_comparer.Compare(key, "timeout") == 0)
	{
	  value = Timeout;
	}
	else if (_comparer.Compare(key, "user") == 0)
	{
	  value = User;
	}
	else if (_comparer.Compare(key, "verbosity") == 0)
	{
	  value = Verbosity;
	}
	else
	{
	  return false;
	}
	return true;
	}

  /// <summary>
  /// Created on demand and reset to null by Clear; keys are lowercase with no whitespace, and
  /// values are strings. These entries live only here and not in the base dictionary, so they never
  /// appear in ConnectionString or Keys.
  /// </summary>
  private Dictionary<string, string> _undocumentedProperties = null;
  internal Dictionary<string, string> UndocumentedProperties
  {
    get
    {
      if (_undocumentedProperties == null)
      {
        _undocumentedProperties = new Dictionary<string, string>();
      }
      return _undocumentedProperties;
    }
  }

  private List<string> _providerUndocumentedPropertyList = null;
  /// <summary>
  /// Filled once on first use and reused afterwards. It starts with the five defaults and then adds
  /// the entries derived from the string returned for "UndocumentedProperties". Clear does not
  /// reset it, so the list lasts for the builder's lifetime.
  /// </summary>
  private List<string> ProviderUndocumentedPropertyList
  {
    get
    {
      if (_providerUndocumentedPropertyList == null)
      {
        _providerUndocumentedPropertyList = GetDefaultUndocumentedPropertyList();
        string undocProps = RssFormatters.OperationRegistry.schemaOptions.u("UndocumentedProperties");
        // A null or empty setting leaves only the defaults in the list.
        if (!string.IsNullOrEmpty(undocProps))
        {
          string[] undocPropsArray = RssFormatters.Ok.w(undocProps, true, ",");
          for (int i = 0; i < undocPropsArray.Length; i++)
          {
            string undocProp = undocPropsArray[i];
            // Entries are normalized the same way TrySetValue normalizes keys so that Contains can
            // match them: " Max Rows " becomes "maxrows". Duplicates are added again, which does
            // not change the Contains result.
            string cleanUndocumentedProperty = Regex.Replace(undocProp.ToLower(), @"\s+", string.Empty);
            _providerUndocumentedPropertyList.Add(cleanUndocumentedProperty);
          }
        }
      }
      return _providerUndocumentedPropertyList;
    }
  }

  /// <summary>
  /// Returns a new list on each call, so additions made in ProviderUndocumentedPropertyList never
  /// change later defaults. "initiateoauth" and "timeout" are also named keywords, and their own
  /// branches in TrySetValue match first.
  /// </summary>
  private static List<string> GetDefaultUndocumentedPropertyList()
  {
    List<string> defaultUndocumentedPropertyList = new List<string>(new string[]
    {
      "culture", 
	    "ignoretypes", 
	    "maxprecision", 
	    "initiateoauth", 
	    "timeout"
    });
    return defaultUndocumentedPropertyList;
  }

  /// <summary>
  /// Mirrors TryGetValue's matching, then converts the value. Bool keywords go through
  /// Convert.ToBoolean: "true" or "false" in any case is accepted, null becomes false, and text
  /// such as "yes" or "1" throws FormatException. All other keywords go through Convert.ToString,
  /// which turns null into an empty string.
  /// </summary>
  private bool TrySetValue(string key, object value)
  {
    //ensure remove whitespace
    key = Regex.Replace(key, @"\s+", string.Empty);

	if (_comparer.Compare(key, "authscheme") == 0)
	{
	  this.AuthScheme = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "autocache") == 0)
	{
	  this.AutoCache = Convert.ToBoolean(value);
	}
	else if (_comparer.Compare(key, "cacheconnection") == 0)
	{
	  this.CacheConnection = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "cachelocation") == 0)
	{
	  this.CacheLocation = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "cachemetadata") == 0)
	{
	  this.CacheMetadata = Convert.ToBoolean(value);
	}
	else if (_comparer.Compare(key, "cacheprovider") == 0)
	{
	  this.CacheProvider = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "firewallpassword") == 0)
	{
	  this.FirewallPassword = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "firewallport") == 0)
	{
	  this.FirewallPort = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "firewallserver") == 0)
	{
	  this.FirewallServer = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "firewalltype") == 0)
	{
	  this.FirewallType = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "firewalluser") == 0)
	{
	  this.FirewallUser = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "initiateoauth") == 0)
	{
	  this.InitiateOAuth = Convert.ToBoolean(value);
	}
	else if (_comparer.Compare(key, "location") == 0)
	{
	  this.Location = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "logfile") == 0)
	{
	  this.Logfile = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "oauthaccesstoken") == 0)
	{
	  this.OAuthAccessToken = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "oauthaccesstokensecret") == 0)
	{
	  this.OAuthAccessTokenSecret = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "oauthclientid") == 0)
	{
	  this.OAuthClientId = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "oauthclientsecret") == 0)
	{
	  this.OAuthClientSecret = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "oauthsettingslocation") == 0)
	{
	  this.OAuthSettingsLocation = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "offline") == 0)
	{
	  this.Offline = Convert.ToBoolean(value);
	}
	else if (_comparer.Compare(key, "password") == 0)
	{
	  this.Password = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "profile") == 0)
	{
	  this.Profile = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "profilesettings") == 0)
	{
	  this.ProfileSettings = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "proxyauthscheme") == 0)
	{
	  this.ProxyAuthScheme = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "proxyautodetect") == 0)
	{
	  this.ProxyAutoDetect = Convert.ToBoolean(value);
	}
	else if (_comparer.Compare(key, "proxypassword") == 0)
	{
	  this.ProxyPassword = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "proxyport") == 0)
	{
	  this.ProxyPort = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "proxyserver") == 0)
	{
	  this.ProxyServer = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "proxyssltype") == 0)
	{
	  this.ProxySSLType = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "proxyuser") == 0)
	{
	  this.ProxyUser = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "pseudocolumns") == 0)
	{
	  this.PseudoColumns = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "rtk") == 0)
	{
	  this.RTK = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "sslcert") == 0)
	{
	  this.SSLCert = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "timeout") == 0)
	{
	  this.Timeout = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "user") == 0)
	{
	  this.User = Convert.ToString(value);
	}
	else if (_comparer.Compare(key, "verbosity") == 0)
	{
	  this.Verbosity = Convert.ToString(value);
	}
	else if (ProviderUndocumentedPropertyList.Contains(key.ToLower()))
	{
	  UndocumentedProperties[key.ToLower()] = Convert.ToString(value);
	}
	else
	{
	  // Returning false here makes the indexer throw the unsupported-keyword exception.
	  return false;
	}
    return true;
  }

  /// <summary>
  /// Cache for Keys, built once on first read and never rebuilt.
  /// </summary>
  private ReadOnlyCollection<string> _validKeyWords = null;
  /// <summary>
  /// Used by every lookup. OrdinalIgnoreCase compares characters without culture rules and ignores
  /// only case, so spacing has to match already or be stripped beforehand.
  /// </summary>
  private StringComparer _comparer = StringComparer.OrdinalIgnoreCase;
	/// <summary>
	/// Typed backing fields, one per named keyword. Clear assigns their defaults, and the getters
	/// read only these fields, never the base dictionary.
	/// </summary>
	private string _AuthScheme;
	private bool _AutoCache;
	private string _CacheConnection;
	private string _CacheLocation;
	private bool _CacheMetadata;
	private string _CacheProvider;
	private string _FirewallPassword;
	private string _FirewallPort;
	private string _FirewallServer;
	private string _FirewallType;
	private string _FirewallUser;
	private bool _InitiateOAuth;
	private string _Location;
	private string _Logfile;
	private string _OAuthAccessToken;
	private string _OAuthAccessTokenSecret;
	private string _OAuthClientId;
	private string _OAuthClientSecret;
	private string _OAuthSettingsLocation;
	private bool _Offline;
	private string _Password;
	private string _Profile;
	private string _ProfileSettings;
	private string _ProxyAuthScheme;
	private bool _ProxyAutoDetect;
	private string _ProxyPassword;
	private string _ProxyPort;
	private string _ProxyServer;
	private string _ProxySSLType;
	private string _ProxyUser;
	private string _PseudoColumns;
	private string _RTK;
	private string _SSLCert;
	private string _Timeout;
	private string _User;
	private string _Verbosity;
}
}

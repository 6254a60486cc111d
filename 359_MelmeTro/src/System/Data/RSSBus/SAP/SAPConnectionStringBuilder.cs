/*
 * Keeps a SAP connection string in two forms that are kept in step: typed backing fields read by
 * the named properties, and the base DbConnectionStringBuilder dictionary of text values keyed by
 * display names such as "Max Rows". Every property setter writes both forms through SetValue. The
 * indexer, TryGetValue, TrySetValue and Remove strip whitespace and ignore case, so "maxrows",
 * "Max Rows" and "MAX ROWS" reach the same property. Parsing a whole string runs the base
 * ConnectionString setter, then the overridden Clear, then the indexer for each pair, then
 * TrySetValue, the property setter and SetValue, which stores the pair again under its display
 * name. A few extra keyword names, some taken from provider settings, are accepted but kept in a
 * separate dictionary that never reaches the connection string.
 */
using Lookups;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing.Design;
using System.Text.RegularExpressions;

namespace System.Data.RSSBus.SAP {
  /// <summary>Manages the information contained in a SAP connection string.</summary>
  public class SAPConnectionStringBuilder : DbConnectionStringBuilder {
    /// <summary>
    /// Each backing field holds the typed value its property returns. Clear assigns the real
    /// defaults, such as "DEFAULT", "Classic", "1000" and true for proxy auto detection, so the
    /// language defaults of false and null last only until the constructor's Clear call. Within
    /// this class a field leaves its default only when its setter runs, and that setter also writes
    /// the base dictionary; Remove relies on this pairing.
    /// </summary>
    private bool _AutoCache;
    private string _CacheConnection;
    private string _CacheLocation;
    private bool _CacheMetadata;
    private string _CacheProvider;
    private string _Charset;
    private string _Client;
    private string _ConnectionType;
    private string _Destination;
    private string _EndianType;
    private string _FirewallPassword;
    private string _FirewallPort;
    private string _FirewallServer;
    private string _FirewallType;
    private string _FirewallUser;
    private string _GatewayHost;
    private string _GatewayService;
    private string _Group;
    private string _Host;
    private string _InitialValueMode;
    private string _Language;
    private string _Location;
    private string _Logfile;
    private string _MaxRows;
    private string _MessageServer;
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
    private string _ReadTableFunction;
    private string _RFCUrl;
    private string _RTK;
    private string _SNCLibPath;
    private string _SNCMode;
    private string _SNCName;
    private string _SNCPartnerName;
    private string _SNCQop;
    private string _SSLCert;
    private string _SystemID;
    private string _SystemNumber;
    private string _Tables;
    private string _Timeout;
    private string _User;
    private string _Verbosity;

    /// <summary>
    /// Filled lazily by Keys with the display names and then reused for the life of the instance;
    /// Clear leaves it alone because the names never change.
    /// </summary>
    private ReadOnlyCollection<string> _knownKeys = null;
    /// <summary>
    /// Ordinal, case-insensitive comparison used for every key match, so "HOST" and "host" name the
    /// same keyword and culture rules play no part.
    /// </summary>
    private StringComparer _comparer = StringComparer.OrdinalIgnoreCase;

    /// <summary>Initializes a new instance of the <see cref="SAPConnectionStringBuilder"/> class with the default connection properties.</summary>
    public SAPConnectionStringBuilder()
      : this("") { }

    /// <summary>Initializes a new instance of the <see cref="SAPConnectionStringBuilder"/> class using the specified connection properties.</summary>
    /// <param name="connString">The connection properties to assign.</param>
    public SAPConnectionStringBuilder(string connString) {
      // Clear runs first so every field holds its default; the pairs in connString then overwrite
      // only the fields they name, and the rest keep those defaults.
      Clear();
      // Goes through the ConnectionString declared on this class, so an empty or null argument,
      // including the one from the parameterless constructor, produces "Offline=False" rather than
      // an empty builder.
      ConnectionString = connString;
    }

    /// <summary>A string containing all necessary connection properties.</summary>
    public string ConnectionString {
      // Returns the base builder's text, which is built only from dictionary entries that setters
      // wrote; defaults held only in backing fields are left out. After new
      // SAPConnectionStringBuilder("maxrows=50") the text holds the single pair "Max Rows=50",
      // with the key in its display form.
      get { return base.ConnectionString; }
      // This property hides the non-virtual base property rather than overriding it, so only
      // callers that hold a SAPConnectionStringBuilder reference reach this setter and its
      // empty-string default.
      set {
        // Null and empty are treated alike: both reset the fields and then load the default string
        // instead of leaving the builder blank.
        if (string.IsNullOrEmpty(value)) {
          Clear();
          // Assigning the base property parses "Offline=False": the base setter calls the
          // overridden Clear again and then the indexer, so the default passes through TrySetValue
          // like any other pair and leaves one Offline entry.
          base.ConnectionString = GetDefaultConnectionString();
          return;
        }

        // The base setter parses the text, clears, and assigns each pair through this class's
        // indexer. An unknown keyword makes TrySetValue return false and the indexer throw
        // ArgumentException, so a string such as "Foo=1" is rejected as a whole.
        base.ConnectionString = value;
      }
    }
    /// <summary>Gets the default options as a connection string.</summary>
    public string GetDefaultConnectionString() {
      // Reads the Offline field as it stands. Right after Clear the result is "Offline=False",
      // because bool formats with a capital letter; after Offline = true it would be
      // "Offline=True".
      var result = string.Format("Offline={0}", Offline);
      return result;
    }

    /// <summary>Controls automatic caching of data.</summary>
    [Category("Caching"), DisplayName("Auto Cache"), DefaultValue(false), Description("The AutoCache property controls automatic caching of data."), RefreshProperties(RefreshProperties.All)]
    public bool AutoCache {
      // Returns the typed field, not the dictionary text; after SetValue the dictionary holds the
      // same value as "True" or "False".
      get { return _AutoCache; }
      set {
        _AutoCache = value;
        // The field and the dictionary are written together so the typed getter and
        // ConnectionString agree. Writing only the field would leave the value out of the
        // generated string.
        SetValue("Auto Cache", value);
      }
    }

    /// <summary>The connection string for the cache.</summary>
    [DefaultValue(""), Category("Caching"), Description("The connection string for the cache."), RefreshProperties(RefreshProperties.All), DisplayName("Cache Connection")]
    public string CacheConnection {
      get { return _CacheConnection; }
      set {
        _CacheConnection = value;
        // Writing the display name "Cache Connection" rather than "CacheConnection" is what puts
        // the spaced form into the generated string. Whitespace stripping in TrySetValue and
        // Remove maps either spelling back to this property.
        SetValue("Cache Connection", value);
      }
    }

    /// <summary>Specifies the path and file name of the cache database.  This can be a relative or absolute path.</summary>
    [DisplayName("Cache Location"), Description("Specifies the path and file name of the cache database."), Category("Caching"), RefreshProperties(RefreshProperties.All), DefaultValue("")]
    public string CacheLocation {
      get { return _CacheLocation; }
      set {
        _CacheLocation = value;
        SetValue("Cache Location", value);
      }
    }

    /// <summary>Whether or not to cache the table metadata. The cache is stored in memory unless CacheConnection or CacheLocation are set.</summary>
    [Category("Caching"), Description("Whether or not to cache the table metadata. The cache will be stored in memory unless CacheConnection or CacheLocation are set."), DefaultValue(false), DisplayName("Cache Metadata"), RefreshProperties(RefreshProperties.All)]
    public bool CacheMetadata {
      get { return _CacheMetadata; }
      set {
        // TrySetValue parses the text with Convert.ToBoolean before this setter runs, so "true"
        // and "TRUE" are accepted, while "1" or "yes" raise FormatException.
        _CacheMetadata = value;
        SetValue("Cache Metadata", value);
      }
    }

    /// <summary>The name of the provider to be used to cache data.</summary>
    [DefaultValue(""), Category("Caching"), DisplayName("Cache Provider"), Description("The name of the provider to be used to cache data."), RefreshProperties(RefreshProperties.All)]
    public string CacheProvider {
      get { return _CacheProvider; }
      set {
        _CacheProvider = value;
        SetValue("Cache Provider", value);
      }
    }

    /// <summary>The system code page which is used for the translation between Unicode and Multi-Byte text. Can also be set to DEFAULT in order to use the machine default.</summary>
    [Category(""), DisplayName("Charset"), RefreshProperties(RefreshProperties.All), Description("The system code page used for Unicode to Multibyte translations. Use DEFAULT to use the machine default."), DefaultValue("DEFAULT")]
    public string Charset {
      get { return _Charset; }
      set {
        _Charset = value;
        SetValue("Charset", value);
      }
    }

    /// <summary>The SAP client to use when logging in.</summary>
    /// <remarks>The client number is used to address a database section within a database server and thus to ensure that different clients work with different data.</remarks>
    [Category("Authentication"), MyBrowsable, Description("The client authenticating to the SAP system."), DisplayName("Client"), RefreshProperties(RefreshProperties.All), DefaultValue("")]
    public string Client {
      get { return _Client; }
      set {
        _Client = value;
        // A null assignment keeps null in the field but stores "" in the dictionary, because
        // Convert.ToString of a null object returns an empty string. The getter then returns null
        // while ConnectionString shows an empty value.
        SetValue("Client", value);
      }
    }

    /// <summary>The type of connection you will make with the Provider: Classic, Classic_Unicode, NetWeaver, JCo or Soap.</summary>
    [RefreshProperties(RefreshProperties.All), Category("Authentication"), DefaultValue("Classic"), Description("The type of connection you are making."), DisplayName("Connection Type"), CandidateValue("Classic,Classic_Unicode,NetWeaver,JCo,Soap")]
    [MyBrowsable, TypeConverter(typeof(SAPConnectionStringBuilderConverter))]
    public string ConnectionType {
      get { return _ConnectionType; }
      set {
        _ConnectionType = value;
        // Any string is stored: nothing in the setter limits the value to the names listed in
        // CandidateValue. Clear and Remove set the field back to "Classic".
        SetValue("Connection Type", value);
      }
    }

    /// <summary>Reference to an existing destination that is specified in a local saprfc.ini file.</summary>
    [Category(""), DisplayName("Destination"), Description("Reference to an existing destination that is specified in a local saprfc.ini file."), RefreshProperties(RefreshProperties.All), DefaultValue("")]
    public string Destination {
      get { return _Destination; }
      set {
        _Destination = value;
        SetValue("Destination", value);
      }
    }

    /// <summary>Determines the endian type of byte streams to and from SAP RFC.</summary>
    [DisplayName("Endian Type"), CandidateValue("Big,Little"), Category(""), RefreshProperties(RefreshProperties.All), TypeConverter(typeof(SAPConnectionStringBuilderConverter)), Description("The endian type for the SAP server. Enter either Big or Little."), DefaultValue("")]
    public string EndianType {
      get { return _EndianType; }
      set {
        _EndianType = value;
        // Values keep their case, so "big" and "Big" stay different text even though key lookup
        // ignores case.
        SetValue("Endian Type", value);
      }
    }

    /// <summary>The firewall password. Only required if your system is behind a firewall that uses one.</summary>
    [DisplayName("Firewall Password"), Description("A password, if authentication is required to connect through a firewall."), PasswordPropertyText(true), Category("Firewall"), RefreshProperties(RefreshProperties.All), DefaultValue("")]
    public string FirewallPassword {
      get { return _FirewallPassword; }
      set {
        _FirewallPassword = value;
        SetValue("Firewall Password", value);
      }
    }

    /// <summary>The port to connect to your firewall with. Only required if your firewall requires it.</summary>
    [Category("Firewall"), DisplayName("Firewall Port"), RefreshProperties(RefreshProperties.All), DefaultValue(""), Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
    public string FirewallPort {
      get { return _FirewallPort; }
      set {
        _FirewallPort = value;
        SetValue("Firewall Port", value);
      }
    }

    /// <summary>The server IP address for your firewall. Only required if your firewall requires it.</summary>
    [Category("Firewall"), Description("Specify a firewall name or IP address to authenticate requested connections, if necessary."), RefreshProperties(RefreshProperties.All), DisplayName("Firewall Server"), DefaultValue("")]
    public string FirewallServer {
      get { return _FirewallServer; }
      set {
        _FirewallServer = value;
        SetValue("Firewall Server", value);
      }
    }

    /// <summary>The type of firewall to connect through: TUNNEL, SOCKS4 or SOCKS5.</summary>
    [DisplayName("Firewall Type"), Category("Firewall"), TypeConverter(typeof(SAPConnectionStringBuilderConverter)), RefreshProperties(RefreshProperties.All), CandidateValue("TUNNEL,SOCKS4,SOCKS5"), DefaultValue(""), Description("The type of firewall to connect through.")]
    public string FirewallType {
      get { return _FirewallType; }
      set {
        _FirewallType = value;
        SetValue("Firewall Type", value);
      }
    }

    /// <summary>The user name to use when authenticating on your firewall. Only required if your firewall requires it.</summary>
    [Category("Firewall"), DisplayName("Firewall User"), DefaultValue(""), RefreshProperties(RefreshProperties.All), Description("The user name to authenticate with the firewall.")]
    public string FirewallUser {
      get { return _FirewallUser; }
      set {
        _FirewallUser = value;
        SetValue("Firewall User", value);
      }
    }

    /// <summary>Can either be a valid IP address or host name.</summary>
    [RefreshProperties(RefreshProperties.All), Category(""), DisplayName("Gateway Host"), Description("The gateway host you wish to connect to."), DefaultValue("")]
    public string GatewayHost {
      get { return _GatewayHost; }
      set {
        _GatewayHost = value;
        SetValue("Gateway Host", value);
      }
    }

    /// <summary>Contains the service name of a SAP gateway.</summary>
    [Category(""), DisplayName("Gateway Service"), DefaultValue(""), RefreshProperties(RefreshProperties.All), Description("The gateway service you wish to connect to.")]
    public string GatewayService {
      get { return _GatewayService; }
      set {
        _GatewayService = value;
        SetValue("Gateway Service", value);
      }
    }

    /// <summary>The group of logon servers, which are to be used. This typically only needs to be specified when connecting to an SAP system that uses load balancing.</summary>
    [Category("Authentication"), RefreshProperties(RefreshProperties.All), DefaultValue(""), DisplayName("Group"), Description("The Logon Group being used. This typically only needs to be specified when connecting to an SAP system that uses load balancing.")]
    public string Group {
      get { return _Group; }
      set {
        _Group = value;
        SetValue("Group", value);
      }
    }

    /// <summary>IP address or DNS name of the target SAP application server to be used when connecting to an SAP system that does not use load balancing.</summary>
    [DisplayName("Host"), RefreshProperties(RefreshProperties.All), DefaultValue(""), MyBrowsable, Description("Host name of the target system."), Category("Authentication")]
    public string Host {
      get { return _Host; }
      set {
        _Host = value;
        SetValue("Host", value);
      }
    }

    /// <summary>Set to InitialValue to treat SAP initial values as if they were actual data.</summary>
    [TypeConverter(typeof(SAPConnectionStringBuilderConverter)), RefreshProperties(RefreshProperties.All), DefaultValue("Null"), CandidateValue("Null,InitialValue"), DisplayName("Initial Value Mode"), Description("How to treat initial values in SAP. Set to Null to treat them as if they were null."), Category("")]
    public string InitialValueMode {
      get { return _InitialValueMode; }
      set {
        _InitialValueMode = value;
        // The default "Null" is literal text, not a null reference; Clear and Remove both set that
        // text.
        SetValue("Initial Value Mode", value);
      }
    }

    /// <summary>The language to use when connecting to the SAP system, as its ISO 639-1 code.</summary>
    [DefaultValue("EN"), DisplayName("Language"), RefreshProperties(RefreshProperties.All), Category(""), Description("The language value to be used when connecting SAP system. This should be set to the ISO 639-1 for the language the SAP system uses.")]
    public string Language {
      get { return _Language; }
      set {
        _Language = value;
        // On a fresh builder the getter returns "EN", set by Clear, even though ConnectionString
        // has no Language pair until this setter runs.
        SetValue("Language", value);
      }
    }

    /// <summary>The path to the directory containing the schema files.</summary>
    [Category("Authentication"), DisplayName("Location"), Editor(typeof(FolderSelector), typeof(UITypeEditor)), RefreshProperties(RefreshProperties.All), DefaultValue(""), Description("A path to the directory that contains the schema files defining tables, views, and stored procedures to work with your chosen data source.  This must be set in order to add new tables to provider.")]
    public string Location {
      get { return _Location; }
      set {
        _Location = value;
        SetValue("Location", value);
      }
    }

    /// <summary>The name of the log file.</summary>
    [Category("Logging"), DefaultValue(""), DisplayName("Logfile"), Description("A path to the log file."), Editor(typeof(FileSelector), typeof(UITypeEditor)), RefreshProperties(RefreshProperties.All)]
    public string Logfile {
      get { return _Logfile; }
      set {
        _Logfile = value;
        SetValue("Logfile", value);
      }
    }

    /// <summary>This is the max rows the provider will attempt to return. The default is 1000</summary>
    [Description("The maximum number of rows to return. Defaults to 1000."), DisplayName("Max Rows"), RefreshProperties(RefreshProperties.All), DefaultValue("1000"), Category("")]
    public string MaxRows {
      get { return _MaxRows; }
      set {
        _MaxRows = value;
        // Kept as text: TrySetValue passes the raw value through Convert.ToString, so "abc" is
        // stored as given. Clear and Remove both restore "1000", which matches the DefaultValue
        // attribute.
        SetValue("Max Rows", value);
      }
    }

    /// <summary>Must be specified when connecting to an SAP system that uses load balancing.</summary>
    [RefreshProperties(RefreshProperties.All), DefaultValue(""), DisplayName("Message Server"), Category("Authentication"), Description("The message server must be specified when connecting to an SAP system that uses load balancing.")]
    public string MessageServer {
      get { return _MessageServer; }
      set {
        _MessageServer = value;
        SetValue("Message Server", value);
      }
    }

    /// <summary>When offline is set to true, the provider will go exclusively to the cache instead of to the live data source.</summary>
    [DefaultValue(false), DisplayName("Offline"), Description("Use offline mode to get the data from the cache instead of the live source."), RefreshProperties(RefreshProperties.All), Category("Caching")]
    public bool Offline {
      get { return _Offline; }
      set {
        _Offline = value;
        // GetDefaultConnectionString formats this value, so an empty connection string produces
        // the Offline pair and no other.
        SetValue("Offline", value);
      }
    }

    /// <summary>Use this property to store other parameters necessary to connect to a data source.</summary>
    [Category(""), DisplayName("Other"), RefreshProperties(RefreshProperties.All), Description("The other parameters necessary to connect to a data source, such as user name and password, when applicable."), DefaultValue("")]
    public string Other {
      get { return _Other; }
      set {
        _Other = value;
        // Stored as one text value. When ConnectionString is built, the base builder quotes it if
        // it contains separators such as semicolons.
        SetValue("Other", value);
      }
    }

    /// <summary>The number of rows to return per page from SAP.</summary>
    [Description("The number of results to return per page from SAP. Only used for SAP tables."), Category(""), DisplayName("Pagesize"), DefaultValue(""), RefreshProperties(RefreshProperties.All)]
    public string Pagesize {
      get { return _Pagesize; }
      set {
        _Pagesize = value;
        SetValue("Pagesize", value);
      }
    }

    /// <summary>The password used to authenticate the user.</summary>
    [RefreshProperties(RefreshProperties.All), DisplayName("Password"), PasswordPropertyText(true), MyBrowsable, DefaultValue(""), Description("The password used to authenticate to the SAP system."), Category("Authentication")]
    public string Password {
      get { return _Password; }
      set {
        _Password = value;
        // Once set, the value is part of the text that ConnectionString returns, because SetValue
        // stores it in the base dictionary like any other key. Remove("password") drops the entry
        // and resets the field to "".
        SetValue("Password", value);
      }
    }

    /// <summary>The proxy server authorization scheme: BASIC, DIGEST, NONE, NTLM or PROPRIETARY.</summary>
    [Category("Proxy"), DisplayName("Proxy Auth Scheme"), TypeConverter(typeof(SAPConnectionStringBuilderConverter)), RefreshProperties(RefreshProperties.All), CandidateValue("BASIC,DIGEST,NONE,NTLM,PROPRIETARY"), DefaultValue(""), Description("The proxy server authorization scheme (default: BASIC).")]
    public string ProxyAuthScheme {
      get { return _ProxyAuthScheme; }
      set {
        _ProxyAuthScheme = value;
        SetValue("Proxy Auth Scheme", value);
      }
    }

    /// <summary>Indicates whether to use the default system proxy settings or not.</summary>
    [DisplayName("Proxy Auto Detect"), Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings."), RefreshProperties(RefreshProperties.All), Category("Proxy"), DefaultValue(true)]
    public bool ProxyAutoDetect {
      get { return _ProxyAutoDetect; }
      set {
        _ProxyAutoDetect = value;
        // Its default is true, unlike the other bool keys, so Clear and Remove set it back to true
        // rather than false. The dictionary still has no entry for it until a value is assigned.
        SetValue("Proxy Auto Detect", value);
      }
    }

    /// <summary>ProxyPassword, along with ProxyUser, is optional and is to be used if and only if the proxy server requires authentication.</summary>
    [Category("Proxy"), RefreshProperties(RefreshProperties.All), DisplayName("Proxy Password"), DefaultValue(""), PasswordPropertyText(true), Description("A password, if authenticating with a proxy server.")]
    public string ProxyPassword {
      get { return _ProxyPassword; }
      set {
        _ProxyPassword = value;
        SetValue("Proxy Password", value);
      }
    }

    /// <summary>Port where the proxy server is listening (default 80).</summary>
    [DisplayName("Proxy Port"), RefreshProperties(RefreshProperties.All), Category("Proxy"), DefaultValue(""), Description("The TCP port for the proxy ProxyServer (default: 80).")]
    public string ProxyPort {
      get { return _ProxyPort; }
      set {
        _ProxyPort = value;
        SetValue("Proxy Port", value);
      }
    }

    /// <summary>A proxy can be configured either explicitly (as here) or automatically use the system's proxy settings.</summary>
    [RefreshProperties(RefreshProperties.All), DefaultValue(""), Category("Proxy"), DisplayName("Proxy Server"), Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
    public string ProxyServer {
      get { return _ProxyServer; }
      set {
        _ProxyServer = value;
        SetValue("Proxy Server", value);
      }
    }

    /// <summary>The SSL type to use when connecting to the proxy server (default: AUTO).</summary>
    [RefreshProperties(RefreshProperties.All), TypeConverter(typeof(SAPConnectionStringBuilderConverter)), CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL"), DefaultValue(""), DisplayName("Proxy SSL Type"), Description("The SSL type to use when connecting to the proxy server (default: AUTO)."), Category("Proxy")]
    public string ProxySSLType {
      get { return _ProxySSLType; }
      set {
        _ProxySSLType = value;
        SetValue("Proxy SSL Type", value);
      }
    }

    /// <summary>ProxyUser and ProxyPassword are optional and should be used if and only if the proxy server requires authentication.</summary>
    [DisplayName("Proxy User"), RefreshProperties(RefreshProperties.All), Category("Proxy"), DefaultValue(""), Description("A user name, if authentication is to be used for the proxy.")]
    public string ProxyUser {
      get { return _ProxyUser; }
      set {
        _ProxyUser = value;
        SetValue("Proxy User", value);
      }
    }

    /// <summary>Indicates whether or not to include pseudo columns as columns to the table.</summary>
    [RefreshProperties(RefreshProperties.All), DefaultValue(""), DisplayName("Pseudo Columns"), Category(""), Description("Indicates whether or not to include pseudo columns as columns to the table.")]
    public string PseudoColumns {
      get { return _PseudoColumns; }
      set {
        _PseudoColumns = value;
        SetValue("Pseudo Columns", value);
      }
    }

    /// <summary>A time duration. If the query is executed within this duration after a result is returned, the in-memory cached data is reused.</summary>
    /// <remarks>This duration is specified in terms of seconds.</remarks>
    [RefreshProperties(RefreshProperties.All), DefaultValue(""), DisplayName("Query Cache"), Description("The time duration, in seconds, for which the in-memory cached data is reused."), Category("Caching")]
    public string QueryCache {
      get { return _QueryCache; }
      set {
        _QueryCache = value;
        SetValue("Query Cache", value);
      }
    }

    /// <summary>The function to use for reading table data.</summary>
    [DisplayName("Read Table Function"), RefreshProperties(RefreshProperties.All), Category(""), DefaultValue("RFC_READ_TABLE"), Description("The function to use for reading table data.")]
    public string ReadTableFunction {
      get { return _ReadTableFunction; }
      set {
        _ReadTableFunction = value;
        // Clear and Remove restore "RFC_READ_TABLE", so reading this property on a fresh builder
        // returns that name rather than an empty string.
        SetValue("Read Table Function", value);
      }
    }

    /// <summary>The URL of the SOAP interface to connect with SAP.</summary>
    [RefreshProperties(RefreshProperties.All), Category("Authentication"), DefaultValue(""), Description("The URL of the SOAP interface to connect with SAP."), MyBrowsable, DisplayName("RFC Url")]
    public string RFCUrl {
      get { return _RFCUrl; }
      set {
        _RFCUrl = value;
        SetValue("RFC Url", value);
      }
    }

    /// <summary>The runtime key.</summary>
    [DisplayName("RTK"), RefreshProperties(RefreshProperties.All), Category(""), Description("The runtime key used for licensing."), DefaultValue("")]
    public string RTK {
      get { return _RTK; }
      set {
        _RTK = value;
        SetValue("RTK", value);
      }
    }

    /// <summary>Optional input detailing the path and file name of the external library.</summary>
    [DisplayName("SNC Lib Path"), RefreshProperties(RefreshProperties.All), Description("An optional input detailing the path and file name of the external library."), DefaultValue(""), Category("Security")]
    public string SNCLibPath {
      get { return _SNCLibPath; }
      set {
        _SNCLibPath = value;
        SetValue("SNC Lib Path", value);
      }
    }

    /// <summary>Set this to true if you are using SNC to connect with SAP.</summary>
    [Category("Security"), DisplayName("SNC Mode"), DefaultValue("false"), RefreshProperties(RefreshProperties.All), Description("A boolean determining if you are using SNC. Set this to true to use SNC.")]
    public string SNCMode {
      get { return _SNCMode; }
      set {
        _SNCMode = value;
        // Although it holds "true" or "false", this is a string property, so TrySetValue stores
        // the text unchanged instead of parsing it. "yes" is accepted here, while the same text
        // given for Offline would throw.
        SetValue("SNC Mode", value);
      }
    }

    /// <summary>Optional input with the name of your SNC connection.</summary>
    [RefreshProperties(RefreshProperties.All), Description("An optional input with the name of your SNC connection."), DisplayName("SNC Name"), DefaultValue(""), Category("Security")]
    public string SNCName {
      get { return _SNCName; }
      set {
        _SNCName = value;
        SetValue("SNC Name", value);
      }
    }

    /// <summary>This is the SNC name of the application server, required when using SNC.</summary>
    [DisplayName("SNC Partner Name"), RefreshProperties(RefreshProperties.All), DefaultValue(""), Description("The application server's SNC name. This is a required input when using SNC."), Category("Security")]
    public string SNCPartnerName {
      get { return _SNCPartnerName; }
      set {
        _SNCPartnerName = value;
        SetValue("SNC Partner Name", value);
      }
    }

    /// <summary>A number, between 1 and 9 that represents your SNC RFC access protection for your connection.</summary>
    [DisplayName("SNC Qop"), RefreshProperties(RefreshProperties.All), DefaultValue(""), Description("The quality of protection for your SNC connection."), Category("Security")]
    public string SNCQop {
      get { return _SNCQop; }
      set {
        _SNCQop = value;
        SetValue("SNC Qop", value);
      }
    }

    /// <summary>The certificate to be accepted from the server when connecting using SSL.</summary>
    [DisplayName("SSL Cert"), RefreshProperties(RefreshProperties.All), Category(""), Description("The certificate to be accepted from the server when connecting using SSL."), DefaultValue("")]
    public string SSLCert {
      get { return _SSLCert; }
      set {
        _SSLCert = value;
        SetValue("SSL Cert", value);
      }
    }

    /// <summary>The System Id or R3Name of the SAP System is a string with a maximum of three characters. It is often used in load balanced connections who connect through an SAP Message Server.</summary>
    [DisplayName("System ID"), RefreshProperties(RefreshProperties.All), Description("The System Id or R3Name of the SAP System is a string with a maximum of three characters. It is often used in load balancing connections."), DefaultValue(""), Category("Authentication")]
    public string SystemID {
      get { return _SystemID; }
      set {
        _SystemID = value;
        SetValue("System ID", value);
      }
    }

    /// <summary>The system number is used to address services on the target system, such as the gateway, message server, and dispatcher.</summary>
    [Category(""), DisplayName("System Number"), MyBrowsable, RefreshProperties(RefreshProperties.All), DefaultValue("0"), Description("The number by which the target system is defined.")]
    public string SystemNumber {
      get { return _SystemNumber; }
      set {
        _SystemNumber = value;
        // The default is the text "0", restored by Clear and Remove. A value such as "00" is kept
        // exactly as given because no number parsing happens.
        SetValue("System Number", value);
      }
    }

    /// <summary>Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.</summary>
    [DisplayName("Tables"), RefreshProperties(RefreshProperties.All), Category("Schema"), Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC."), DefaultValue("")]
    public string Tables {
      get { return _Tables; }
      set {
        _Tables = value;
        // No splitting happens here: "TableA,TableB" is stored and returned as a single string.
        SetValue("Tables", value);
      }
    }

    /// <summary>The value in seconds until the timeout error is thrown, canceling the operation.</summary>
    [DisplayName("Timeout"), RefreshProperties(RefreshProperties.All), Description("The value in seconds until the timeout error is thrown, canceling the operation."), DefaultValue(""), Category("")]
    public string Timeout {
      get { return _Timeout; }
      set {
        _Timeout = value;
        SetValue("Timeout", value);
      }
    }

    /// <summary>The user who will be authenticating with the SAP system.</summary>
    [Category("Authentication"), RefreshProperties(RefreshProperties.All), MyBrowsable, DisplayName("User"), DefaultValue(""), Description("The user that is authenticating to the SAP system.")]
    public string User {
      get { return _User; }
      set {
        _User = value;
        SetValue("User", value);
      }
    }

    /// <summary>The verbosity level that determines the amount of detail included in the log file.</summary>
    [RefreshProperties(RefreshProperties.All), DisplayName("Verbosity"), Description("The verbosity level that determines the amount of detail included in the log file."), DefaultValue("1"), Category("Logging")]
    public string Verbosity {
      get { return _Verbosity; }
      set {
        _Verbosity = value;
        // Verbosity is last in every key list. A new key needs a field, a property, and entries in
        // Clear, Keys, Remove, TryGetValue and TrySetValue; a place that is missed makes that key
        // unreadable, unsettable or not removable.
        SetValue("Verbosity", value);
      }
    }

    /// <summary>An indexed property that returns the specified connection property value.</summary>
    public override object this[string key] {
      get {
        object val = null;

        // Returns the property's current value, which for a key never set is its Clear default:
        // builder["Max Rows"] yields "1000" on an empty builder. Bool keys come back as boxed
        // bool, all others as strings.
        if (TryGetValue(key, out val)) {
          return val;
        } else {
          // A key not matched by TryGetValue raises ArgumentException. This includes extra
          // parameter names accepted by TrySetValue, because those live only in the separate
          // extra-parameter dictionary.
          throw KeywordNotSupported(key);
        }
      }
      set {
        // The base ConnectionString setter calls this for each parsed pair, so a false return here
        // aborts the whole parse with ArgumentException.
        if (!TrySetValue(key, value)) {
          throw KeywordNotSupported(key);
        }
      }
    }

    /// <summary>Clears the contents of the <see cref="SAPConnectionStringBuilder"/> instance.</summary>
    public override void Clear() {
      // base.Clear empties the dictionary, so the ConnectionString text is empty after Clear even
      // though the fields below hold non-empty defaults.
      base.Clear();
      // These literals match the DefaultValue attributes and the reset values in Remove; changing
      // a default means editing all three places.
      _AutoCache = false;
      _CacheConnection = "";
      _CacheLocation = "";
      _CacheMetadata = false;
      _CacheProvider = "";
      _Charset = "DEFAULT";
      _Client = "";
      _ConnectionType = "Classic";
      _Destination = "";
      _EndianType = "";
      _FirewallPassword = "";
      _FirewallPort = "";
      _FirewallServer = "";
      _FirewallType = "";
      _FirewallUser = "";
      _GatewayHost = "";
      _GatewayService = "";
      _Group = "";
      _Host = "";
      _InitialValueMode = "Null";
      _Language = "EN";
      _Location = "";
      _Logfile = "";
      _MaxRows = "1000";
      _MessageServer = "";
      _Offline = false;
      _Other = "";
      _Pagesize = "";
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
      _ReadTableFunction = "RFC_READ_TABLE";
      _RFCUrl = "";
      _RTK = "";
      _SNCLibPath = "";
      _SNCMode = "false";
      _SNCName = "";
      _SNCPartnerName = "";
      _SNCQop = "";
      _SSLCert = "";
      _SystemID = "";
      _SystemNumber = "0";
      _Tables = "";
      _Timeout = "";
      _User = "";
      _Verbosity = "1";
      // Drops extra parameters such as culture from an earlier parse; GetExtraParameters creates a
      // new empty dictionary on its next call.
      _undocumentedProperties = null;
    }

    /// <summary>Gets an <see cref="ICollection"/> containing the keys of each property within the <see cref="SAPConnectionStringBuilder"/>.</summary>
    public override ICollection Keys {
      get {
        // Built once per instance on first access. The list holds the 53 display names in the same
        // spelling SetValue writes, which Remove uses to map a compact key back to the stored
        // form.
        if (_knownKeys == null) {
          List<string> keys = new List<string>();
          keys.Add("Auto Cache");
          keys.Add("Cache Connection");
          keys.Add("Cache Location");
          keys.Add("Cache Metadata");
          keys.Add("Cache Provider");
          keys.Add("Charset");
          keys.Add("Client");
          keys.Add("Connection Type");
          keys.Add("Destination");
          keys.Add("Endian Type");
          keys.Add("Firewall Password");
          keys.Add("Firewall Port");
          keys.Add("Firewall Server");
          keys.Add("Firewall Type");
          keys.Add("Firewall User");
          keys.Add("Gateway Host");
          keys.Add("Gateway Service");
          keys.Add("Group");
          keys.Add("Host");
          keys.Add("Initial Value Mode");
          keys.Add("Language");
          keys.Add("Location");
          keys.Add("Logfile");
          keys.Add("Max Rows");
          keys.Add("Message Server");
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
          keys.Add("Read Table Function");
          keys.Add("RFC Url");
          keys.Add("RTK");
          keys.Add("SNC Lib Path");
          keys.Add("SNC Mode");
          keys.Add("SNC Name");
          keys.Add("SNC Partner Name");
          keys.Add("SNC Qop");
          keys.Add("SSL Cert");
          keys.Add("System ID");
          keys.Add("System Number");
          keys.Add("Tables");
          keys.Add("Timeout");
          keys.Add("User");
          keys.Add("Verbosity");
          // Wrapped read-only so callers cannot add names, and the same list is returned on every
          // later call. It lists every known key whether or not the connection string contains it,
          // unlike the base builder's Keys.
          _knownKeys = new ReadOnlyCollection<string>(keys.ToArray());
        }
        return _knownKeys;
      }
    }

    /// <summary>Removes the entry with the specified key from the <see cref="SAPConnectionStringBuilder"/> instance.</summary>
    /// <param name="key">The key of the key/value pair to be removed from the connection string in this <see cref="SAPConnectionStringBuilder"/>.</param>
    public override bool Remove(string key) {
      // A null key skips normalization. The comparisons below then all fail, because the ordinal
      // comparer orders null before any string, and the method returns false without throwing.
      if (key != null) {
        // Whitespace is stripped from both sides, so "maxrows", "Max Rows" and "MAX  ROWS" all
        // match "Max Rows". The key is then replaced by that spelling because base.Remove needs
        // the spaced form the dictionary was written with.
        string compact = Regex.Replace(key, @"\s+", string.Empty);
        foreach (string known in Keys) {
          if (_comparer.Compare(compact, Regex.Replace(known, @"\s+", string.Empty)) == 0) {
            key = known;
            break;
          }
        }
      }
      // Each branch resets its field only when base.Remove found an entry. For a known key that
      // was never set, base.Remove returns false, the field already holds its default, and control
      // falls through to return false.
      if (_comparer.Compare(key, "Auto Cache") == 0) {
        if (base.Remove(key)) {
          _AutoCache = false;
          return true;
        }
      } else if (_comparer.Compare(key, "Cache Connection") == 0) {
        if (base.Remove(key)) {
          _CacheConnection = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Cache Location") == 0) {
        if (base.Remove(key)) {
          _CacheLocation = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Cache Metadata") == 0) {
        if (base.Remove(key)) {
          _CacheMetadata = false;
          return true;
        }
      } else if (_comparer.Compare(key, "Cache Provider") == 0) {
        if (base.Remove(key)) {
          _CacheProvider = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Charset") == 0) {
        if (base.Remove(key)) {
          _Charset = "DEFAULT";
          return true;
        }
      } else if (_comparer.Compare(key, "Client") == 0) {
        if (base.Remove(key)) {
          _Client = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Connection Type") == 0) {
        if (base.Remove(key)) {
          _ConnectionType = "Classic";
          return true;
        }
      } else if (_comparer.Compare(key, "Destination") == 0) {
        if (base.Remove(key)) {
          _Destination = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Endian Type") == 0) {
        if (base.Remove(key)) {
          _EndianType = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Firewall Password") == 0) {
        if (base.Remove(key)) {
          _FirewallPassword = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Firewall Port") == 0) {
        if (base.Remove(key)) {
          _FirewallPort = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Firewall Server") == 0) {
        if (base.Remove(key)) {
          _FirewallServer = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Firewall Type") == 0) {
        if (base.Remove(key)) {
          _FirewallType = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Firewall User") == 0) {
        if (base.Remove(key)) {
          _FirewallUser = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Gateway Host") == 0) {
        if (base.Remove(key)) {
          _GatewayHost = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Gateway Service") == 0) {
        if (base.Remove(key)) {
          _GatewayService = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Group") == 0) {
        if (base.Remove(key)) {
          _Group = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Host") == 0) {
        if (base.Remove(key)) {
          _Host = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Initial Value Mode") == 0) {
        if (base.Remove(key)) {
          _InitialValueMode = "Null";
          return true;
        }
      } else if (_comparer.Compare(key, "Language") == 0) {
        if (base.Remove(key)) {
          _Language = "EN";
          return true;
        }
      } else if (_comparer.Compare(key, "Location") == 0) {
        if (base.Remove(key)) {
          _Location = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Logfile") == 0) {
        if (base.Remove(key)) {
          _Logfile = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Max Rows") == 0) {
        if (base.Remove(key)) {
          // Example: after MaxRows = "50", Remove("maxrows") normalizes to "Max Rows", base.Remove
          // succeeds, the field goes back to "1000" and true is returned. A second call finds no
          // entry and returns false.
          _MaxRows = "1000";
          return true;
        }
      } else if (_comparer.Compare(key, "Message Server") == 0) {
        if (base.Remove(key)) {
          _MessageServer = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Offline") == 0) {
        if (base.Remove(key)) {
          _Offline = false;
          return true;
        }
      } else if (_comparer.Compare(key, "Other") == 0) {
        if (base.Remove(key)) {
          _Other = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Pagesize") == 0) {
        if (base.Remove(key)) {
          _Pagesize = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Password") == 0) {
        if (base.Remove(key)) {
          _Password = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Proxy Auth Scheme") == 0) {
        if (base.Remove(key)) {
          _ProxyAuthScheme = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Proxy Auto Detect") == 0) {
        if (base.Remove(key)) {
          _ProxyAutoDetect = true;
          return true;
        }
      } else if (_comparer.Compare(key, "Proxy Password") == 0) {
        if (base.Remove(key)) {
          _ProxyPassword = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Proxy Port") == 0) {
        if (base.Remove(key)) {
          _ProxyPort = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Proxy Server") == 0) {
        if (base.Remove(key)) {
          _ProxyServer = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Proxy SSL Type") == 0) {
        if (base.Remove(key)) {
          _ProxySSLType = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Proxy User") == 0) {
        if (base.Remove(key)) {
          _ProxyUser = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Pseudo Columns") == 0) {
        if (base.Remove(key)) {
          _PseudoColumns = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Query Cache") == 0) {
        if (base.Remove(key)) {
          _QueryCache = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Read Table Function") == 0) {
        if (base.Remove(key)) {
          _ReadTableFunction = "RFC_READ_TABLE";
          return true;
        }
      } else if (_comparer.Compare(key, "RFC Url") == 0) {
        if (base.Remove(key)) {
          _RFCUrl = "";
          return true;
        }
      } else if (_comparer.Compare(key, "RTK") == 0) {
        if (base.Remove(key)) {
          _RTK = "";
          return true;
        }
      } else if (_comparer.Compare(key, "SNC Lib Path") == 0) {
        if (base.Remove(key)) {
          _SNCLibPath = "";
          return true;
        }
      } else if (_comparer.Compare(key, "SNC Mode") == 0) {
        if (base.Remove(key)) {
          _SNCMode = "false";
          return true;
        }
      } else if (_comparer.Compare(key, "SNC Name") == 0) {
        if (base.Remove(key)) {
          _SNCName = "";
          return true;
        }
      } else if (_comparer.Compare(key, "SNC Partner Name") == 0) {
        if (base.Remove(key)) {
          _SNCPartnerName = "";
          return true;
        }
      } else if (_comparer.Compare(key, "SNC Qop") == 0) {
        if (base.Remove(key)) {
          _SNCQop = "";
          return true;
        }
      } else if (_comparer.Compare(key, "SSL Cert") == 0) {
        if (base.Remove(key)) {
          _SSLCert = "";
          return true;
        }
      } else if (_comparer.Compare(key, "System ID") == 0) {
        if (base.Remove(key)) {
          _SystemID = "";
          return true;
        }
      } else if (_comparer.Compare(key, "System Number") == 0) {
        if (base.Remove(key)) {
          _SystemNumber = "0";
          return true;
        }
      } else if (_comparer.Compare(key, "Tables") == 0) {
        if (base.Remove(key)) {
          _Tables = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Timeout") == 0) {
        if (base.Remove(key)) {
          _Timeout = "";
          return true;
        }
      } else if (_comparer.Compare(key, "User") == 0) {
        if (base.Remove(key)) {
          _User = "";
          return true;
        }
      } else if (_comparer.Compare(key, "Verbosity") == 0) {
        if (base.Remove(key)) {
          _Verbosity = "1";
          return true;
        }
      }
      // Reached for unknown keys, for known keys with no entry, and for extra parameter names.
      // Extra names are not in Keys and are never stored in the base dictionary.
      return false;
    }

    /// <summary>
    /// Returned rather than thrown, so callers write throw KeywordNotSupported(key). The message
    /// quotes the key as the caller passed it, before whitespace was stripped.
    /// </summary>
    private Exception KeywordNotSupported(string key) {
      Exception x = new ArgumentException(string.Format("Keyword not supported '{0}'", key));
      return x;
    }

    private void SetValue(string key, object value) {
      // Writes through base[key], the base indexer, not this class's override; going through
      // this[key] would re-enter TrySetValue and the property setter and recurse without end.
      // Convert.ToString turns false into "False" and a null string into "".
      base[key] = Convert.ToString(value);
    }

    /// <summary>Retrieves a value corresponding to the supplied key from this <see cref="SAPConnectionStringBuilder"/>.</summary>
    /// <param name="key">The key of the item to retrieve.</param>
    /// <param name="value">The value corresponding to the key.</param>
    public override bool TryGetValue(string key, out object value) {
      // Regex.Replace throws ArgumentNullException on a null key, so no lookup runs. Otherwise
      // every run of whitespace is removed, and "Proxy SSL Type" then compares equal to
      // "proxyssltype" under the case-insensitive comparer.
      key = Regex.Replace(key, @"\s+", string.Empty);
      value = null;
      // The chain returns true for every known name even when the base dictionary has no entry, so
      // a key that was never set yields its default rather than false.
      if (_comparer.Compare(key, "autocache") == 0) {
        value = AutoCache;
        return true;
      } else if (_comparer.Compare(key, "cacheconnection") == 0) {
        value = CacheConnection;
        return true;
      } else if (_comparer.Compare(key, "cachelocation") == 0) {
        value = CacheLocation;
        return true;
      } else if (_comparer.Compare(key, "cachemetadata") == 0) {
        value = CacheMetadata;
        return true;
      } else if (_comparer.Compare(key, "cacheprovider") == 0) {
        value = CacheProvider;
        return true;
      } else if (_comparer.Compare(key, "charset") == 0) {
        value = Charset;
        return true;
      } else if (_comparer.Compare(key, "client") == 0) {
        value = Client;
        return true;
      } else if (_comparer.Compare(key, "connectiontype") == 0) {
        value = ConnectionType;
        return true;
      } else if (_comparer.Compare(key, "destination") == 0) {
        value = Destination;
        return true;
      } else if (_comparer.Compare(key, "endiantype") == 0) {
        value = EndianType;
        return true;
      } else if (_comparer.Compare(key, "firewallpassword") == 0) {
        value = FirewallPassword;
        return true;
      } else if (_comparer.Compare(key, "firewallport") == 0) {
        value = FirewallPort;
        return true;
      } else if (_comparer.Compare(key, "firewallserver") == 0) {
        value = FirewallServer;
        return true;
      } else if (_comparer.Compare(key, "firewalltype") == 0) {
        value = FirewallType;
        return true;
      } else if (_comparer.Compare(key, "firewalluser") == 0) {
        value = FirewallUser;
        return true;
      } else if (_comparer.Compare(key, "gatewayhost") == 0) {
        value = GatewayHost;
        return true;
      } else if (_comparer.Compare(key, "gatewayservice") == 0) {
        value = GatewayService;
        return true;
      } else if (_comparer.Compare(key, "group") == 0) {
        value = Group;
        return true;
      } else if (_comparer.Compare(key, "host") == 0) {
        value = Host;
        return true;
      } else if (_comparer.Compare(key, "initialvaluemode") == 0) {
        value = InitialValueMode;
        return true;
      } else if (_comparer.Compare(key, "language") == 0) {
        value = Language;
        return true;
      } else if (_comparer.Compare(key, "location") == 0) {
        value = Location;
        return true;
      } else if (_comparer.Compare(key, "logfile") == 0) {
        value = Logfile;
        return true;
      } else if (_comparer.Compare(key, "maxrows") == 0) {
        value = MaxRows;
        return true;
      } else if (_comparer.Compare(key, "messageserver") == 0) {
        value = MessageServer;
        return true;
      } else if (_comparer.Compare(key, "offline") == 0) {
        value = Offline;
        return true;
      } else if (_comparer.Compare(key, "other") == 0) {
        value = Other;
        return true;
      } else if (_comparer.Compare(key, "pagesize") == 0) {
        value = Pagesize;
        return true;
      } else if (_comparer.Compare(key, "password") == 0) {
        value = Password;
        return true;
      } else if (_comparer.Compare(key, "proxyauthscheme") == 0) {
        value = ProxyAuthScheme;
        return true;
      } else if (_comparer.Compare(key, "proxyautodetect") == 0) {
        value = ProxyAutoDetect;
        return true;
      } else if (_comparer.Compare(key, "proxypassword") == 0) {
        value = ProxyPassword;
        return true;
      } else if (_comparer.Compare(key, "proxyport") == 0) {
        value = ProxyPort;
        return true;
      } else if (_comparer.Compare(key, "proxyserver") == 0) {
        value = ProxyServer;
        return true;
      } else if (_comparer.Compare(key, "proxyssltype") == 0) {
        value = ProxySSLType;
        return true;
      } else if (_comparer.Compare(key, "proxyuser") == 0) {
        value = ProxyUser;
        return true;
      } else if (_comparer.Compare(key, "pseudocolumns") == 0) {
        value = PseudoColumns;
        return true;
      } else if (_comparer.Compare(key, "querycache") == 0) {
        value = QueryCache;
        return true;
      } else if (_comparer.Compare(key, "readtablefunction") == 0) {
        value = ReadTableFunction;
        return true;
      } else if (_comparer.Compare(key, "rfcurl") == 0) {
        value = RFCUrl;
        return true;
      } else if (_comparer.Compare(key, "rtk") == 0) {
        value = RTK;
        return true;
      } else if (_comparer.Compare(key, "snclibpath") == 0) {
        value = SNCLibPath;
        return true;
      } else if (_comparer.Compare(key, "sncmode") == 0) {
        value = SNCMode;
        return true;
      } else if (_comparer.Compare(key, "sncname") == 0) {
        value = SNCName;
        return true;
      } else if (_comparer.Compare(key, "sncpartnername") == 0) {
        value = SNCPartnerName;
        return true;
      } else if (_comparer.Compare(key, "sncqop") == 0) {
        value = SNCQop;
        return true;
      } else if (_comparer.Compare(key, "sslcert") == 0) {
        value = SSLCert;
        return true;
      } else if (_comparer.Compare(key, "systemid") == 0) {
        value = SystemID;
        return true;
      } else if (_comparer.Compare(key, "systemnumber") == 0) {
        value = SystemNumber;
        return true;
      } else if (_comparer.Compare(key, "tables") == 0) {
        value = Tables;
        return true;
      } else if (_comparer.Compare(key, "timeout") == 0) {
        value = Timeout;
        return true;
      } else if (_comparer.Compare(key, "user") == 0) {
        value = User;
        return true;
      } else if (_comparer.Compare(key, "verbosity") == 0) {
        value = Verbosity;
        return true;
      }
      // Extra parameter names such as culture are not checked here, so they report false even
      // after TrySetValue accepted them.
      return false;
    }

    /// <summary>
    /// Creates the dictionary on first call and returns the same instance until Clear sets it back
    /// to null. Keys are the lowercase, whitespace-free names written by TrySetValue; values are
    /// their text.
    /// </summary>
    internal Dictionary<string, string> GetExtraParameters() {
      if (_undocumentedProperties == null) _undocumentedProperties = new Dictionary<string, string>();
      return _undocumentedProperties;
    }

    /// <summary>
    /// Holds accepted extra parameters outside the base dictionary, so they never appear in
    /// ConnectionString; null means none have been stored since the last Clear.
    /// </summary>
    private Dictionary<string, string> _undocumentedProperties = null;

    private List<string> GetIgnoredAttributes() {
      // Built on first use and cached for the instance. Clear does not reset it, so the provider
      // setting is read at most once per builder.
      if (_ignoredAttributes == null) {
        _ignoredAttributes = GetDefaultIgnoredAttributes();
        // When the value found for "UndocumentedProperties" is not null or empty, it is passed to
        // Conversions.p with true and ",", and each name that call yields is added after the four
        // built-in names.
        var value = RsbDefaults.ProviderSettings.r("UndocumentedProperties");
        if (!string.IsNullOrEmpty(value)) {
          var names = Conversions.p(value, true, ",");
          foreach (var name in names) {
            // Names are lowercased and stripped of whitespace to match how TrySetValue tests keys:
            // "Max Precision" becomes "maxprecision".
            var normalized = Regex.Replace(name.ToLower(), @"\s+", string.Empty);
            _ignoredAttributes.Add(normalized);
          }
        }
      }
      return _ignoredAttributes;
    }

    /// <summary>
    /// Null until GetIgnoredAttributes first runs; after that it holds built-in and configured
    /// names, all lowercase with no whitespace.
    /// </summary>
    private List<string> _ignoredAttributes = null;
    private static List<string> GetDefaultIgnoredAttributes() {
      // The four names are already in the lowercase, whitespace-free form TrySetValue compares
      // against. Each call returns a new list, so names added from settings go only into the
      // calling instance's list.
      var list = new List<string> { "culture", "ignoretypes", "maxprecision", "initiateoauth" };
      return new List<string>(list);
    }

    private bool TrySetValue(string key, object value) {
      // Same normalization as TryGetValue. The stripped key is also the one lowercased in the
      // extra-parameter branch, so "Max Precision" is stored as "maxprecision".
      key = Regex.Replace(key, @"\s+", string.Empty);
      if (_comparer.Compare(key, "autocache") == 0) {
        // Bool keys go through Convert.ToBoolean: "true" and "FALSE" parse, null becomes false,
        // and text such as "1" raises FormatException, which escapes instead of producing a false
        // return.
        AutoCache = Convert.ToBoolean(value);
        return true;
      } else if (_comparer.Compare(key, "cacheconnection") == 0) {
        // String keys use Convert.ToString, so a null value is stored as "" and other objects as
        // their text. The property setter then updates the field and writes the dictionary under
        // the display name.
        CacheConnection = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "cachelocation") == 0) {
        CacheLocation = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "cachemetadata") == 0) {
        CacheMetadata = Convert.ToBoolean(value);
        return true;
      } else if (_comparer.Compare(key, "cacheprovider") == 0) {
        CacheProvider = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "charset") == 0) {
        Charset = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "client") == 0) {
        Client = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "connectiontype") == 0) {
        ConnectionType = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "destination") == 0) {
        Destination = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "endiantype") == 0) {
        EndianType = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "firewallpassword") == 0) {
        FirewallPassword = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "firewallport") == 0) {
        FirewallPort = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "firewallserver") == 0) {
        FirewallServer = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "firewalltype") == 0) {
        FirewallType = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "firewalluser") == 0) {
        FirewallUser = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "gatewayhost") == 0) {
        GatewayHost = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "gatewayservice") == 0) {
        GatewayService = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "group") == 0) {
        Group = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "host") == 0) {
        Host = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "initialvaluemode") == 0) {
        InitialValueMode = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "language") == 0) {
        Language = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "location") == 0) {
        Location = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "logfile") == 0) {
        Logfile = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "maxrows") == 0) {
        MaxRows = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "messageserver") == 0) {
        MessageServer = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "offline") == 0) {
        Offline = Convert.ToBoolean(value);
        return true;
      } else if (_comparer.Compare(key, "other") == 0) {
        Other = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "pagesize") == 0) {
        Pagesize = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "password") == 0) {
        Password = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "proxyauthscheme") == 0) {
        ProxyAuthScheme = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "proxyautodetect") == 0) {
        ProxyAutoDetect = Convert.ToBoolean(value);
        return true;
      } else if (_comparer.Compare(key, "proxypassword") == 0) {
        ProxyPassword = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "proxyport") == 0) {
        ProxyPort = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "proxyserver") == 0) {
        ProxyServer = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "proxyssltype") == 0) {
        ProxySSLType = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "proxyuser") == 0) {
        ProxyUser = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "pseudocolumns") == 0) {
        PseudoColumns = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "querycache") == 0) {
        QueryCache = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "readtablefunction") == 0) {
        ReadTableFunction = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "rfcurl") == 0) {
        RFCUrl = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "rtk") == 0) {
        RTK = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "snclibpath") == 0) {
        SNCLibPath = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "sncmode") == 0) {
        SNCMode = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "sncname") == 0) {
        SNCName = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "sncpartnername") == 0) {
        SNCPartnerName = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "sncqop") == 0) {
        SNCQop = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "sslcert") == 0) {
        SSLCert = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "systemid") == 0) {
        SystemID = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "systemnumber") == 0) {
        SystemNumber = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "tables") == 0) {
        Tables = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "timeout") == 0) {
        Timeout = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "user") == 0) {
        User = Convert.ToString(value);
        return true;
      } else if (_comparer.Compare(key, "verbosity") == 0) {
        Verbosity = Convert.ToString(value);
        return true;
      } else if (GetIgnoredAttributes().Contains(key.ToLower())) {
        GetExtraParameters()[key.ToLower()] = Convert.ToString(value);
        return true;
      }
      // An unknown key returns false, which the indexer turns into ArgumentException.
      return false;
    }
  }
}

/*
 * Holds connection settings as typed properties on top of DbConnectionStringBuilder, and keeps
 * each typed field in step with the base keyword dictionary. Each property setter writes its field
 * and then stores a string copy under the spaced display keyword. TrySetValue and TryGetValue map
 * spaced or unspaced keywords, in any case, to those properties. Remove and Clear reset fields to
 * the same defaults the DefaultValue attributes declare. A fixed list of extra lowercase keywords
 * is kept in a separate, lazily created dictionary instead of going through SetValue. The
 * ConnectionString getter rebuilds text from the explicitly set typed keys plus those extras,
 * while the setter normalizes input before passing it to the base class.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using App.SapSchemaGenerator;
using System.Data.CData.Salesforce;
using SAPConnectionStringBuilderConverter = System.Data.CData.Salesforce.SalesforceConnectionStringBuilderConverter;
using SAPConnectionStringBuilderPropertySorter = System.Data.CData.Salesforce.SalesforceConnectionStringBuilderPropertySorter;

namespace System.Data.CData.SAP {
  /// <summary>
  /// The sorter alias is the type converter for the whole builder, and ConnectionType is the
  /// property a designer selects first.
  /// </summary>
  [TypeConverter(typeof(SAPConnectionStringBuilderPropertySorter))]
  [DefaultProperty("ConnectionType")]
  public class SAPConnectionStringBuilder : DbConnectionStringBuilder {
    /// <summary>
    /// Chains with an empty string, which takes the early path of the ConnectionString setter, so a
    /// new builder holds only the Clear defaults and an empty base dictionary.
    /// </summary>
    public SAPConnectionStringBuilder()
             : this("") {
    }
  
    /// <summary>
    /// Backing fields hold the live values that TryGetValue reports, and these can differ from the
    /// base dictionary. Clear fills them with defaults but writes nothing to the base store, so a
    /// default can be read but is not serialized until its property is assigned.
    /// </summary>
    private bool _AutoCache;
    private string _CacheConnection;
    private string _CacheLocation;
    private bool _CacheMetadata;
    private string _CacheProvider;
    private bool _CacheQueryResult;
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
    private string _MaxLogFileSize;
    private string _MaxRows;
    private string _MessageServer;
    private string _MessageServerService;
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
    private bool _SNCMode;
    private string _SNCName;
    private string _SNCPartnerName;
    private string _SNCQop;
    private string _SSLServerCert;
    private bool _SupportEnhancedSQL;
    private string _SystemId;
    private string _SystemNumber;
    private string _Tables;
    private string _Timeout;
    private string _User;
    private bool _UseUnicodeRFC;
    private string _Verbosity;
    private string _Views;

    /// <summary>
    /// Display keywords, built on the first read of Keys and then reused; Clear does not reset them
    /// because the list is fixed.
    /// </summary>
    private ReadOnlyCollection<string> _validKeyWords = null;
    /// <summary>
    /// Ordinal, case-insensitive comparer used by Remove, TryGetValue and TrySetValue, so "HOST",
    /// "Host" and "host" all match the same keyword.
    /// </summary>
    private StringComparer _comparer = StringComparer.OrdinalIgnoreCase;

    /// <summary>
    /// Clear runs first so every typed field holds its default before any parsed keyword overrides
    /// it; a null connString takes the same early path in the setter as an empty one.
    /// </summary>
    public SAPConnectionStringBuilder(string connString) : base() {
      Clear();
      ConnectionString = connString;
    }

    /// <summary>
    /// Hides the base property. Reading builds the text from this class's own state rather than
    /// from the base string, so the result includes extra keywords that the base dictionary never
    /// holds.
    /// </summary>
    public new string ConnectionString {
      get {
        // ConnectionStringBuilder here is a separate type, not this class or its base; it collects
        // the lowercase key and value pairs that are returned through its ToString.
        ConnectionStringBuilder connStringBuilder = new ConnectionStringBuilder();
        foreach (string connectionKey in Keys) {
          // Lowercasing keeps the spaces: "Auto Cache" becomes "auto cache", which is the form
          // written to the output, and TryGetValue removes the spaces when it looks the value up.
          string connectionConnectionKey = connectionKey.ToLowerInvariant();
          object value;
          // ShouldSerialize asks the base dictionary, whose keyword matching ignores case, whether
          // this keyword was ever stored. Only a property setter stores it, so values left at
          // their Clear defaults are skipped. For example, after Host = "sap01" only "host" is
          // emitted, even though Language still reads "EN".
          if (ShouldSerialize(connectionConnectionKey) && TryGetValue(connectionConnectionKey, out value)) {
            // The indexer runs TryGetValue again to get the value. Booleans become "True" or
            // "False" under the invariant culture, and a null value is passed on as null.
            connStringBuilder.Add(connectionConnectionKey, this[connectionConnectionKey] == null ? null : Convert.ToString(this[connectionConnectionKey], System.Globalization.CultureInfo.InvariantCulture));
          }
        }

        // Extras are appended after every typed keyword, in the order of the fixed list, and only
        // those that have been set; they come from the side dictionary, not from the base store.
        foreach (string undocKey in ProviderUndocumentedPropertyList) {
          string undocConnectionKey = undocKey.ToLowerInvariant();
          // Entries in both the list and the dictionary are already lowercase, so the
          // ToLowerInvariant call above leaves them unchanged.
          if (UndocumentedProperties.ContainsKey(undocConnectionKey)) {
            connStringBuilder.Add(undocConnectionKey, UndocumentedProperties[undocConnectionKey]);
          }
        }

        string ret = connStringBuilder.ToString();
        return ret;
      }
      // Writing does not assign the typed fields directly: it normalizes the text and lets the
      // base setter parse it and route each pair back through this class's indexer.
      set {
        // Null or empty text skips parsing. The base setter still clears the builder, which runs
        // this class's Clear override and resets every field and the extras.
        if (String.IsNullOrEmpty(value)) {
          base.ConnectionString = value;
          return;
        }
        // Entries are pulled with Next until it returns null, and each one is copied into a fresh
        // ConnectionStringBuilder; the base class receives that builder's ToString text instead of
        // the raw input.
        ConnectionStringParser baseConnStringBuilder = new ConnectionStringParser(value);        
        ConnectionStringBuilder connStringBuilder = new ConnectionStringBuilder();

        ConnectionStringEntry kvp;
        while ((kvp = baseConnStringBuilder.Next()) != null) {
          connStringBuilder.Add(kvp.Key, kvp.Value);
        }

        // The base parse calls the overridden indexer for each pair. An unknown keyword therefore
        // raises the "Keyword not supported" ArgumentException, and non-boolean text for a boolean
        // keyword fails inside Convert.ToBoolean.
        base.ConnectionString = connStringBuilder.ToString();
      }
    }

    /// <summary>
    /// Boolean keyword "Auto Cache". The setter passes the bool to SetValue, which stores "True" or
    /// "False", and the ConnectionString getter emits it only after this setter has run at least
    /// once.
    /// </summary>
    [Category("Caching")]
    [DefaultValue(false)]
    [Description("Persists the results of SELECT queries, allowing real-time reporting while online and use while offline.")]
    [DisplayName("Auto Cache")]
    [RefreshProperties(RefreshProperties.All)]
    public bool AutoCache {
      get { return _AutoCache; }
      set {
        _AutoCache = value;
        SetValue("Auto Cache", value);
      }
    }
  
    /// <summary>
    /// Stored under "Cache Connection". The indexer accepts "cacheconnection" and "Cache
    /// Connection" alike because TrySetValue strips spaces before comparing. Empty until assigned.
    /// </summary>
    [Category("Caching")]
    [DefaultValue("")]
    [Description("The connection string for the cache database.")]
    [DisplayName("Cache Connection")]
    [RefreshProperties(RefreshProperties.All)]
    public string CacheConnection {
      get { return _CacheConnection; }
      set {
        _CacheConnection = value;
        SetValue("Cache Connection", value);
      }
    }
  
    /// <summary>
    /// String with no editor attribute, unlike Location and Logfile; Clear and Remove("Cache
    /// Location") put it back to an empty string.
    /// </summary>
    [Category("Caching")]
    [DefaultValue("")]
    [Description("Specifies the path to the cache when caching to a file.")]
    [DisplayName("Cache Location")]
    [RefreshProperties(RefreshProperties.All)]
    public string CacheLocation {
      get { return _CacheLocation; }
      set {
        _CacheLocation = value;
        SetValue("Cache Location", value);
      }
    }
  
    /// <summary>
    /// Boolean, false after Clear. A value assigned through the indexer must be a bool or text that
    /// can be parsed as one, because TrySetValue uses Convert.ToBoolean.
    /// </summary>
    [Category("Caching")]
    [DefaultValue(false)]
    [Description("Whether or not to cache the table metadata to a file store.")]
    [DisplayName("Cache Metadata")]
    [RefreshProperties(RefreshProperties.All)]
    public bool CacheMetadata {
      get { return _CacheMetadata; }
      set {
        _CacheMetadata = value;
        SetValue("Cache Metadata", value);
      }
    }
  
    /// <summary>
    /// Plain string; nothing in this class checks it against known provider names, so any text is
    /// stored and serialized as given.
    /// </summary>
    [Category("Caching")]
    [DefaultValue("")]
    [Description("The name of the provider to be used to cache data.")]
    [DisplayName("Cache Provider")]
    [RefreshProperties(RefreshProperties.All)]
    public string CacheProvider {
      get { return _CacheProvider; }
      set {
        _CacheProvider = value;
        SetValue("Cache Provider", value);
      }
    }
  
    /// <summary>
    /// Boolean kept separate from AutoCache here: setting one never changes the other, because each
    /// has its own field and base entry.
    /// </summary>
    [Category("Caching")]
    [DefaultValue(false)]
    [Description("When CacheQueryResult and AutoCache is set, the entire result of every SELECT query is cached in the cache database.")]
    [DisplayName("Cache Query Result")]
    [RefreshProperties(RefreshProperties.All)]
    public bool CacheQueryResult {
      get { return _CacheQueryResult; }
      set {
        _CacheQueryResult = value;
        SetValue("Cache Query Result", value);
      }
    }
  
    /// <summary>
    /// Category is an empty string, as it is for several connection-level settings below. The
    /// default is the literal text "DEFAULT", which both Clear and Remove restore.
    /// </summary>
    [Category("")]
    [DefaultValue("DEFAULT")]
    [Description("The system code page used for Unicode to Multibyte translations.")]
    [DisplayName("Charset")]
    [RefreshProperties(RefreshProperties.All)]
    public string Charset {
      get { return _Charset; }
      set {
        _Charset = value;
        SetValue("Charset", value);
      }
    }
  
    /// <summary>
    /// One of six properties marked MyBrowsable, along with ConnectionType, Host, Password,
    /// SystemNumber and User; empty by default.
    /// </summary>
    [Category("Authentication")]
    [Description("The client authenticating to the SAP system.")]
    [DisplayName("Client")]
    [MyBrowsable]
    [RefreshProperties(RefreshProperties.All)]
    [DefaultValue("")]
    public string Client {
      get { return _Client; }
      set {
        _Client = value;
        SetValue("Client", value);
      }
    }
  
    /// <summary>
    /// The class's DefaultProperty. The setter stores any text, and nothing in this class compares
    /// it with the CandidateValue list. "Classic" is restored by Clear and by Remove("Connection
    /// Type").
    /// </summary>
    [Category("Authentication")]
    [CandidateValue("Classic,Classic_Unicode,NetWeaver,JCo,Soap")]
    [DefaultValue("Classic")]
    [Description("The type of connection you are making.")]
    [DisplayName("Connection Type")]
    [MyBrowsable]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(SAPConnectionStringBuilderConverter))]
    public string ConnectionType {
      get { return _ConnectionType; }
      set {
        _ConnectionType = value;
        SetValue("Connection Type", value);
      }
    }
  
    /// <summary>
    /// Empty by default; stored and serialized as given, with no lookup of the named destination in
    /// this class.
    /// </summary>
    [Category("")]
    [Description("Reference to an existing destination that is specified in a local saprfc.ini file.")]
    [DisplayName("Destination")]
    [DefaultValue("")]
    [RefreshProperties(RefreshProperties.All)]
    public string Destination {
      get { return _Destination; }
      set {
        _Destination = value;
        SetValue("Destination", value);
      }
    }
  
    /// <summary>
    /// The default is an empty string rather than either candidate, Big or Little, so an unset
    /// builder reports "" for this keyword.
    /// </summary>
    [Category("")]
    [CandidateValue("Big,Little")]
    [DefaultValue("")]
    [Description("The endian type for the SAP server. Enter either Big or Little.")]
    [DisplayName("Endian Type")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(SAPConnectionStringBuilderConverter))]
    public string EndianType {
      get { return _EndianType; }
      set {
        _EndianType = value;
        SetValue("Endian Type", value);
      }
    }
  
    /// <summary>
    /// PasswordPropertyText only masks the value in a property grid. Once set, the plain text sits
    /// in the base dictionary and is written out by the ConnectionString getter.
    /// </summary>
    [Category("Firewall")]
    [DefaultValue("")]
    [Description("A password used to authenticate to a proxy-based firewall.")]
    [DisplayName("Firewall Password")]
    [PasswordPropertyText(true)]
    [RefreshProperties(RefreshProperties.All)]
    public string FirewallPassword {
      get { return _FirewallPassword; }
      set {
        _FirewallPassword = value;
        SetValue("Firewall Password", value);
      }
    }
  
    /// <summary>
    /// Kept as a string, not a number: "8080" and "abc" are both accepted and stored unchanged.
    /// </summary>
    [Category("Firewall")]
    [DefaultValue("")]
    [Description("The TCP port for a proxy-based firewall.")]
    [DisplayName("Firewall Port")]
    [RefreshProperties(RefreshProperties.All)]
    public string FirewallPort {
      get { return _FirewallPort; }
      set {
        _FirewallPort = value;
        SetValue("Firewall Port", value);
      }
    }
  
    /// <summary>
    /// Empty by default; stored under "Firewall Server" and matched by TrySetValue as
    /// "firewallserver".
    /// </summary>
    [Category("Firewall")]
    [DefaultValue("")]
    [Description("The name or IP address of a proxy-based firewall.")]
    [DisplayName("Firewall Server")]
    [RefreshProperties(RefreshProperties.All)]
    public string FirewallServer {
      get { return _FirewallServer; }
      set {
        _FirewallServer = value;
        SetValue("Firewall Server", value);
      }
    }
  
    /// <summary>
    /// Defaults to "NONE", which Clear and Remove restore; the setter does not enforce the
    /// candidate list or the converter attribute.
    /// </summary>
    [CandidateValue("NONE,TUNNEL,SOCKS4,SOCKS5")]
    [Category("Firewall")]
    [DefaultValue("NONE")]
    [Description("The protocol used by a proxy-based firewall.")]
    [DisplayName("Firewall Type")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(SAPConnectionStringBuilderConverter))]
    public string FirewallType {
      get { return _FirewallType; }
      set {
        _FirewallType = value;
        SetValue("Firewall Type", value);
      }
    }
  
    /// <summary>
    /// Empty by default; the class sets and clears it independently of FirewallPassword.
    /// </summary>
    [Category("Firewall")]
    [DefaultValue("")]
    [Description("The user name to use to authenticate with a proxy-based firewall.")]
    [DisplayName("Firewall User")]
    [RefreshProperties(RefreshProperties.All)]
    public string FirewallUser {
      get { return _FirewallUser; }
      set {
        _FirewallUser = value;
        SetValue("Firewall User", value);
      }
    }
  
    /// <summary>
    /// String keyword "Gateway Host"; empty after Clear.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("The gateway host you wish to connect to.")]
    [DisplayName("Gateway Host")]
    [RefreshProperties(RefreshProperties.All)]
    public string GatewayHost {
      get { return _GatewayHost; }
      set {
        _GatewayHost = value;
        SetValue("Gateway Host", value);
      }
    }
  
    /// <summary>
    /// String keyword "Gateway Service"; empty after Clear and after a successful Remove.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("The gateway service you wish to connect to.")]
    [DisplayName("Gateway Service")]
    [RefreshProperties(RefreshProperties.All)]
    public string GatewayService {
      get { return _GatewayService; }
      set {
        _GatewayService = value;
        SetValue("Gateway Service", value);
      }
    }
  
    /// <summary>
    /// Empty by default. The keyword "Group" has no spaces, so its spaced and unspaced forms are
    /// the same.
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("")]
    [Description("The Logon Group being used. This typically only needs to be specified when connecting to an SAP system that uses load balancing.")]
    [DisplayName("Group")]
    [RefreshProperties(RefreshProperties.All)]
    public string Group {
      get { return _Group; }
      set {
        _Group = value;
        SetValue("Group", value);
      }
    }
  
    /// <summary>
    /// Empty by default; TryGetValue compares with OrdinalIgnoreCase, so "HOST" and "host" both
    /// read this property.
    /// </summary>
    [Category("Authentication")]
    [Description("Host name of the target system.")]
    [DisplayName("Host")]
    [MyBrowsable]
    [RefreshProperties(RefreshProperties.All)]
    [DefaultValue("")]
    public string Host {
      get { return _Host; }
      set {
        _Host = value;
        SetValue("Host", value);
      }
    }
  
    /// <summary>
    /// The default is the four-letter text "Null", not a null reference; TryGetValue returns that
    /// string after Clear.
    /// </summary>
    [Category("")]
    [CandidateValue("Null,InitialValue")]
    [DefaultValue("Null")]
    [Description("How to treat initial values in SAP.")]
    [DisplayName("Initial Value Mode")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(SAPConnectionStringBuilderConverter))]
    public string InitialValueMode {
      get { return _InitialValueMode; }
      set {
        _InitialValueMode = value;
        SetValue("Initial Value Mode", value);
      }
    }
  
    /// <summary>
    /// Defaults to the text "EN", which Clear and Remove restore; no format check is made on
    /// assignment.
    /// </summary>
    [Category("")]
    [DefaultValue("EN")]
    [Description("The language value to be used when connecting SAP system. This should be set to the ISO 639-1 for the language the SAP system uses.")]
    [DisplayName("Language")]
    [RefreshProperties(RefreshProperties.All)]
    public string Language {
      get { return _Language; }
      set {
        _Language = value;
        SetValue("Language", value);
      }
    }
  
    /// <summary>
    /// FolderSelector is attached as the UITypeEditor, so a property grid edits this value through
    /// that selector; the stored value is still a plain string path.
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("")]
    [Description("A path to the directory that contains the schema files defining tables, views, and stored procedures to work with your chosen data source.  This must be set in order to add new tables to provider.")]
    [DisplayName("Location")]
    [Editor(typeof(FolderSelector), typeof(System.Drawing.Design.UITypeEditor))]
    [RefreshProperties(RefreshProperties.All)]
    public string Location {
      get { return _Location; }
      set {
        _Location = value;
        SetValue("Location", value);
      }
    }
  
    /// <summary>
    /// Follows the same pattern as Location but uses FileSelector as the editor; empty by default.
    /// </summary>
    [Category("Logging")]
    [DefaultValue("")]
    [Description("A path to the log file.")]
    [DisplayName("Logfile")]
    [Editor(typeof(FileSelector), typeof(System.Drawing.Design.UITypeEditor))]
    [RefreshProperties(RefreshProperties.All)]
    public string Logfile {
      get { return _Logfile; }
      set {
        _Logfile = value;
        SetValue("Logfile", value);
      }
    }
  
    /// <summary>
    /// Kept as text, so a value such as "10MB" is stored without being parsed; empty by default.
    /// </summary>
    [Category("Logging")]
    [DefaultValue("")]
    [Description("A string specifying the maximum size in bytes for a log file (ex: 10MB).  When the limit is hit, a new log is created in the same folder with the date and time appended to the end.")]
    [DisplayName("Max Log File Size")]
    [RefreshProperties(RefreshProperties.All)]
    public string MaxLogFileSize {
      get { return _MaxLogFileSize; }
      set {
        _MaxLogFileSize = value;
        SetValue("Max Log File Size", value);
      }
    }
  
    /// <summary>
    /// The default is the string "1000", not an integer, and TryGetValue returns the string.
    /// </summary>
    [Category("")]
    [DefaultValue("1000")]
    [Description("The maximum number of rows to return. Defaults to 1000.")]
    [DisplayName("Max Rows")]
    [RefreshProperties(RefreshProperties.All)]
    public string MaxRows {
      get { return _MaxRows; }
      set {
        _MaxRows = value;
        SetValue("Max Rows", value);
      }
    }
  
    /// <summary>
    /// Empty by default; stored under "Message Server" and matched as "messageserver".
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("")]
    [Description("The message server must be specified when connecting to an SAP system that uses load balancing.")]
    [DisplayName("Message Server")]
    [RefreshProperties(RefreshProperties.All)]
    public string MessageServer {
      get { return _MessageServer; }
      set {
        _MessageServer = value;
        SetValue("Message Server", value);
      }
    }
  
    /// <summary>
    /// The unspaced form "messageserverservice" differs from "messageserver", and the exact
    /// comparisons keep the two apart.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("The message server service you wish to connect to.")]
    [DisplayName("Message Server Service")]
    [RefreshProperties(RefreshProperties.All)]
    public string MessageServerService {
      get { return _MessageServerService; }
      set {
        _MessageServerService = value;
        SetValue("Message Server Service", value);
      }
    }
  
    /// <summary>
    /// Boolean, false after Clear; Convert.ToBoolean in TrySetValue turns a null assignment into
    /// false.
    /// </summary>
    [Category("Caching")]
    [DefaultValue(false)]
    [Description("Use offline mode to get the data from the cache instead of the live source.")]
    [DisplayName("Offline")]
    [RefreshProperties(RefreshProperties.All)]
    public bool Offline {
      get { return _Offline; }
      set {
        _Offline = value;
        SetValue("Offline", value);
      }
    }
  
    /// <summary>
    /// A single free-text value; this class does not split its contents into further keywords.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("The other parameters necessary to connect to a data source, such as username and password, when applicable.")]
    [DisplayName("Other")]
    [RefreshProperties(RefreshProperties.All)]
    public string Other {
      get { return _Other; }
      set {
        _Other = value;
        SetValue("Other", value);
      }
    }
  
    /// <summary>
    /// Empty by default and stored as text. "Pagesize" is one word, so its key needs no space
    /// stripping.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("The number of results to return per page from SAP. Only used for SAP tables.")]
    [DisplayName("Pagesize")]
    [RefreshProperties(RefreshProperties.All)]
    public string Pagesize {
      get { return _Pagesize; }
      set {
        _Pagesize = value;
        SetValue("Pagesize", value);
      }
    }
  
    /// <summary>
    /// Masked only in a property grid. Once set, the plain value is returned by TryGetValue and
    /// written out by the ConnectionString getter.
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("")]
    [Description("The password used to authenticate to the SAP system.")]
    [DisplayName("Password")]
    [MyBrowsable]
    [PasswordPropertyText(true)]
    [RefreshProperties(RefreshProperties.All)]
    public string Password {
      get { return _Password; }
      set {
        _Password = value;
        SetValue("Password", value);
      }
    }
  
    /// <summary>
    /// Defaults to "BASIC"; the setter accepts any text.
    /// </summary>
    [Category("Proxy")]
    [CandidateValue("BASIC,DIGEST,NONE,NEGOTIATE,NTLM,PROPRIETARY")]
    [DefaultValue("BASIC")]
    [Description("The authentication type to use to authenticate to the ProxyServer proxy.")]
    [DisplayName("Proxy Auth Scheme")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(SAPConnectionStringBuilderConverter))]
    public string ProxyAuthScheme {
      get { return _ProxyAuthScheme; }
      set {
        _ProxyAuthScheme = value;
        SetValue("Proxy Auth Scheme", value);
      }
    }
  
    /// <summary>
    /// Unlike most booleans here, the default is true: Clear and Remove("Proxy Auto Detect") set it
    /// to true, not false.
    /// </summary>
    [Category("Proxy")]
    [DefaultValue(true)]
    [Description("This indicates whether to use the system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
    [DisplayName("Proxy Auto Detect")]
    [RefreshProperties(RefreshProperties.All)]
    public bool ProxyAutoDetect {
      get { return _ProxyAutoDetect; }
      set {
        _ProxyAutoDetect = value;
        SetValue("Proxy Auto Detect", value);
      }
    }
  
    /// <summary>
    /// Masked in a property grid like the other password fields; empty by default.
    /// </summary>
    [Category("Proxy")]
    [DefaultValue("")]
    [Description("A password to be used to authenticate to the ProxyServer proxy.")]
    [DisplayName("Proxy Password")]
    [PasswordPropertyText(true)]
    [RefreshProperties(RefreshProperties.All)]
    public string ProxyPassword {
      get { return _ProxyPassword; }
      set {
        _ProxyPassword = value;
        SetValue("Proxy Password", value);
      }
    }
  
    /// <summary>
    /// The default is the text "80", which Clear and Remove restore.
    /// </summary>
    [Category("Proxy")]
    [DefaultValue("80")]
    [Description("The TCP port the ProxyServer proxy is running on.")]
    [DisplayName("Proxy Port")]
    [RefreshProperties(RefreshProperties.All)]
    public string ProxyPort {
      get { return _ProxyPort; }
      set {
        _ProxyPort = value;
        SetValue("Proxy Port", value);
      }
    }
  
    /// <summary>
    /// Empty by default; stored under "Proxy Server".
    /// </summary>
    [Category("Proxy")]
    [DefaultValue("")]
    [Description("The hostname or IP address of a proxy to route HTTP traffic through.")]
    [DisplayName("Proxy Server")]
    [RefreshProperties(RefreshProperties.All)]
    public string ProxyServer {
      get { return _ProxyServer; }
      set {
        _ProxyServer = value;
        SetValue("Proxy Server", value);
      }
    }
  
    /// <summary>
    /// Defaults to "AUTO". TryGetValue and TrySetValue compare against the unspaced key
    /// "proxyssltype".
    /// </summary>
    [Category("Proxy")]
    [CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL")]
    [DefaultValue("AUTO")]
    [Description("The SSL type to use when connecting to the ProxyServer proxy.")]
    [DisplayName("Proxy SSL Type")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(SAPConnectionStringBuilderConverter))]
    public string ProxySSLType {
      get { return _ProxySSLType; }
      set {
        _ProxySSLType = value;
        SetValue("Proxy SSL Type", value);
      }
    }
  
    /// <summary>
    /// Empty by default; stored under "Proxy User".
    /// </summary>
    [Category("Proxy")]
    [DefaultValue("")]
    [Description("A user name to be used to authenticate to the ProxyServer proxy.")]
    [DisplayName("Proxy User")]
    [RefreshProperties(RefreshProperties.All)]
    public string ProxyUser {
      get { return _ProxyUser; }
      set {
        _ProxyUser = value;
        SetValue("Proxy User", value);
      }
    }
  
    /// <summary>
    /// A string, not a boolean, so text is stored as given; empty by default.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("Indicates whether or not to include pseudo columns as columns to the table.")]
    [DisplayName("Pseudo Columns")]
    [RefreshProperties(RefreshProperties.All)]
    public string PseudoColumns {
      get { return _PseudoColumns; }
      set {
        _PseudoColumns = value;
        SetValue("Pseudo Columns", value);
      }
    }
  
    /// <summary>
    /// Kept as text even though it holds a duration; empty by default.
    /// </summary>
    [Category("Caching")]
    [DefaultValue("")]
    [Description("The time duration, in seconds, for which data is cached in memory and reused.")]
    [DisplayName("Query Cache")]
    [RefreshProperties(RefreshProperties.All)]
    public string QueryCache {
      get { return _QueryCache; }
      set {
        _QueryCache = value;
        SetValue("Query Cache", value);
      }
    }
  
    /// <summary>
    /// Defaults to the text "RFC_READ_TABLE", which Clear and Remove restore.
    /// </summary>
    [Category("")]
    [DefaultValue("RFC_READ_TABLE")]
    [Description("The function to use for reading table data.")]
    [DisplayName("Read Table Function")]
    [RefreshProperties(RefreshProperties.All)]
    public string ReadTableFunction {
      get { return _ReadTableFunction; }
      set {
        _ReadTableFunction = value;
        SetValue("Read Table Function", value);
      }
    }
  
    /// <summary>
    /// The display keyword "RFC Url" collapses to "RFCUrl", which the case-insensitive comparison
    /// matches against "rfcurl".
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("")]
    [Description("The URL of the SOAP interface to connect with SAP.")]
    [DisplayName("RFC Url")]
    [RefreshProperties(RefreshProperties.All)]
    public string RFCUrl {
      get { return _RFCUrl; }
      set {
        _RFCUrl = value;
        SetValue("RFC Url", value);
      }
    }
  
    /// <summary>
    /// Empty by default; stored and serialized like any other string keyword.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("The runtime key used for licensing.")]
    [DisplayName("RTK")]
    [RefreshProperties(RefreshProperties.All)]
    public string RTK {
      get { return _RTK; }
      set {
        _RTK = value;
        SetValue("RTK", value);
      }
    }
  
    /// <summary>
    /// Edited through FileSelector in a property grid; empty by default.
    /// </summary>
    [Category("Security")]
    [DefaultValue("")]
    [Description("An optional input detailing the path and file name of the external library.")]
    [DisplayName("SNC Lib Path")]
    [Editor(typeof(FileSelector), typeof(System.Drawing.Design.UITypeEditor))]
    [RefreshProperties(RefreshProperties.All)]
    public string SNCLibPath {
      get { return _SNCLibPath; }
      set {
        _SNCLibPath = value;
        SetValue("SNC Lib Path", value);
      }
    }
  
    /// <summary>
    /// Boolean, false after Clear; setting it does not require or fill the other SNC fields in this
    /// class.
    /// </summary>
    [Category("Security")]
    [DefaultValue(false)]
    [Description("A boolean determining if you are using SNC. Set this to true to use SNC.")]
    [DisplayName("SNC Mode")]
    [RefreshProperties(RefreshProperties.All)]
    public bool SNCMode {
      get { return _SNCMode; }
      set {
        _SNCMode = value;
        SetValue("SNC Mode", value);
      }
    }
  
    /// <summary>
    /// Empty by default; stored under "SNC Name".
    /// </summary>
    [Category("Security")]
    [DefaultValue("")]
    [Description("An optional input with the name of your SNC connection.")]
    [DisplayName("SNC Name")]
    [RefreshProperties(RefreshProperties.All)]
    public string SNCName {
      get { return _SNCName; }
      set {
        _SNCName = value;
        SetValue("SNC Name", value);
      }
    }
  
    /// <summary>
    /// Empty by default; nothing in this class makes it required when SNCMode is true.
    /// </summary>
    [Category("Security")]
    [DefaultValue("")]
    [Description("The application server's SNC name. This is a required input when using SNC.")]
    [DisplayName("SNC Partner Name")]
    [RefreshProperties(RefreshProperties.All)]
    public string SNCPartnerName {
      get { return _SNCPartnerName; }
      set {
        _SNCPartnerName = value;
        SetValue("SNC Partner Name", value);
      }
    }
  
    /// <summary>
    /// Stored as text; empty by default.
    /// </summary>
    [Category("Security")]
    [DefaultValue("")]
    [Description("The quality of protection for your SNC connection.")]
    [DisplayName("SNC Qop")]
    [RefreshProperties(RefreshProperties.All)]
    public string SNCQop {
      get { return _SNCQop; }
      set {
        _SNCQop = value;
        SetValue("SNC Qop", value);
      }
    }
  
    /// <summary>
    /// Uses the framework MultilineStringEditor, so a property grid allows multi-line input; the
    /// value stays one string however many lines it holds.
    /// </summary>
    [Category("")]
    [DefaultValue("")]
    [Description("The certificate to be accepted from the server when connecting using TLS/SSL.")]
    [DisplayName("SSL Server Cert")]
    [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [RefreshProperties(RefreshProperties.All)]
    public string SSLServerCert {
      get { return _SSLServerCert; }
      set {
        _SSLServerCert = value;
        SetValue("SSL Server Cert", value);
      }
    }
  
    /// <summary>
    /// Boolean that defaults to true; Clear and Remove restore true.
    /// </summary>
    [Category("")]
    [DefaultValue(true)]
    [Description("If set to true, the provider will execute more advanced features such as data aggregation and joins client side. This is useful for getting around limitations in SAP.")]
    [DisplayName("Support Enhanced SQL")]
    [RefreshProperties(RefreshProperties.All)]
    public bool SupportEnhancedSQL {
      get { return _SupportEnhancedSQL; }
      set {
        _SupportEnhancedSQL = value;
        SetValue("Support Enhanced SQL", value);
      }
    }
  
    /// <summary>
    /// Empty by default; no length check is applied on assignment.
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("")]
    [Description("The System Id or R3Name of the SAP System is a string with a maximum of three characters. It is often used in load balancing connections.")]
    [DisplayName("System Id")]
    [RefreshProperties(RefreshProperties.All)]
    public string SystemId {
      get { return _SystemId; }
      set {
        _SystemId = value;
        SetValue("System Id", value);
      }
    }
  
    /// <summary>
    /// The default is the text "0"; marked MyBrowsable.
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("0")]
    [Description("The number by which the target system is defined. Used when setting the Host connection property.")]
    [DisplayName("System Number")]
    [MyBrowsable]
    [RefreshProperties(RefreshProperties.All)]
    public string SystemNumber {
      get { return _SystemNumber; }
      set {
        _SystemNumber = value;
        SetValue("System Number", value);
      }
    }
  
    /// <summary>
    /// One comma-separated string; this class stores it whole and does not split it into table
    /// names.
    /// </summary>
    [Category("Schema")]
    [DefaultValue("")]
    [Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
    [DisplayName("Tables")]
    [RefreshProperties(RefreshProperties.All)]
    public string Tables {
      get { return _Tables; }
      set {
        _Tables = value;
        SetValue("Tables", value);
      }
    }
  
    /// <summary>
    /// The default is the text "60"; kept as a string.
    /// </summary>
    [Category("")]
    [DefaultValue("60")]
    [Description("The value in seconds until the timeout error is thrown, canceling the operation.")]
    [DisplayName("Timeout")]
    [RefreshProperties(RefreshProperties.All)]
    public string Timeout {
      get { return _Timeout; }
      set {
        _Timeout = value;
        SetValue("Timeout", value);
      }
    }
  
    /// <summary>
    /// Empty by default; marked MyBrowsable like Client and Password.
    /// </summary>
    [Category("Authentication")]
    [DefaultValue("")]
    [Description("The user that is authenticating to the SAP system.")]
    [DisplayName("User")]
    [MyBrowsable]
    [RefreshProperties(RefreshProperties.All)]
    public string User {
      get { return _User; }
      set {
        _User = value;
        SetValue("User", value);
      }
    }
  
    /// <summary>
    /// Boolean that defaults to true, which Clear and Remove restore.
    /// </summary>
    [Category("")]
    [DefaultValue(true)]
    [Description("A boolean indicating if you want to use RFC_GET_UNICODE_STRUCTURE to get structure information.")]
    [DisplayName("Use Unicode RFC")]
    [RefreshProperties(RefreshProperties.All)]
    public bool UseUnicodeRFC {
      get { return _UseUnicodeRFC; }
      set {
        _UseUnicodeRFC = value;
        SetValue("Use Unicode RFC", value);
      }
    }
  
    /// <summary>
    /// The default is the text "1", which Clear and Remove restore.
    /// </summary>
    [Category("Logging")]
    [DefaultValue("1")]
    [Description("The verbosity level that determines the amount of detail included in the log file.")]
    [DisplayName("Verbosity")]
    [RefreshProperties(RefreshProperties.All)]
    public string Verbosity {
      get { return _Verbosity; }
      set {
        _Verbosity = value;
        SetValue("Verbosity", value);
      }
    }
  
    /// <summary>
    /// One comma-separated string, stored whole like Tables; empty by default.
    /// </summary>
    [Category("Schema")]
    [DefaultValue("")]
    [Description("Comma-separated list of Views to be listed. For example: Views=ViewsA,ViewsB,ViewsC.")]
    [DisplayName("Views")]
    [RefreshProperties(RefreshProperties.All)]
    public string Views {
      get { return _Views; }
      set {
        _Views = value;
        SetValue("Views", value);
      }
    }
  
    /// <summary>
    /// Overrides the base indexer so reads and writes go through the typed properties. Both
    /// directions throw the same ArgumentException for a keyword that matches neither a typed
    /// property nor the extra list.
    /// </summary>
    public override object this[string key] {
      get {
        object value = null;
        // A listed extra keyword that was never set still succeeds with null, so this getter
        // returns null for it instead of throwing.
        if (TryGetValue(key, out value)) {
          return value;
        }
        throw InvalidKeyword(key);
      }
      set {
        // The matched property's Convert call converts the value, so a null value becomes false
        // for a boolean keyword or an empty string for any other.
        bool ok = TrySetValue(key, value);
        if (!ok) {
          throw InvalidKeyword(key);
        }
      }
    }
  
    /// <summary>
    /// Resets everything to the declared defaults. base.Clear first empties the keyword dictionary,
    /// so afterwards ShouldSerialize is false for every typed keyword and ConnectionString reads
    /// back with no entries.
    /// </summary>
    public override void Clear() {
      base.Clear();
      _AutoCache = false;
      _CacheConnection = "";
      _CacheLocation = "";
      _CacheMetadata = false;
      _CacheProvider = "";
      _CacheQueryResult = false;
      _Charset = "DEFAULT";
      _Client = "";
      _ConnectionType = "Classic";
      _Destination = "";
      _EndianType = "";
      _FirewallPassword = "";
      _FirewallPort = "";
      _FirewallServer = "";
      _FirewallType = "NONE";
      _FirewallUser = "";
      _GatewayHost = "";
      _GatewayService = "";
      _Group = "";
      _Host = "";
      _InitialValueMode = "Null";
      _Language = "EN";
      _Location = "";
      _Logfile = "";
      _MaxLogFileSize = "";
      _MaxRows = "1000";
      _MessageServer = "";
      _MessageServerService = "";
      _Offline = false;
      _Other = "";
      _Pagesize = "";
      _Password = "";
      _ProxyAuthScheme = "BASIC";
      _ProxyAutoDetect = true;
      _ProxyPassword = "";
      _ProxyPort = "80";
      _ProxyServer = "";
      _ProxySSLType = "AUTO";
      _ProxyUser = "";
      _PseudoColumns = "";
      _QueryCache = "";
      _ReadTableFunction = "RFC_READ_TABLE";
      _RFCUrl = "";
      _RTK = "";
      _SNCLibPath = "";
      _SNCMode = false;
      _SNCName = "";
      _SNCPartnerName = "";
      _SNCQop = "";
      _SSLServerCert = "";
      _SupportEnhancedSQL = true;
      _SystemId = "";
      _SystemNumber = "0";
      _Tables = "";
      _Timeout = "60";
      _User = "";
      _UseUnicodeRFC = true;
      _Verbosity = "1";
      _Views = "";
      // Dropping the dictionary discards every extra value; UndocumentedProperties creates a new
      // empty one on next use.
      _undocumentedProperties = null;
    }
  
    /// <summary>
    /// Returns the 59 spaced display keywords, one per typed property, in the order the
    /// ConnectionString getter serializes them. The extra keywords are not included, so anything
    /// that enumerates Keys never sees them.
    /// </summary>
    public override System.Collections.ICollection Keys {
      get {
        if (_validKeyWords == null) {
          List<string> keywords = new List<string>();
          keywords.Add("Auto Cache");
          keywords.Add("Cache Connection");
          keywords.Add("Cache Location");
          keywords.Add("Cache Metadata");
          keywords.Add("Cache Provider");
          keywords.Add("Cache Query Result");
          keywords.Add("Charset");
          keywords.Add("Client");
          keywords.Add("Connection Type");
          keywords.Add("Destination");
          keywords.Add("Endian Type");
          keywords.Add("Firewall Password");
          keywords.Add("Firewall Port");
          keywords.Add("Firewall Server");
          keywords.Add("Firewall Type");
          keywords.Add("Firewall User");
          keywords.Add("Gateway Host");
          keywords.Add("Gateway Service");
          keywords.Add("Group");
          keywords.Add("Host");
          keywords.Add("Initial Value Mode");
          keywords.Add("Language");
          keywords.Add("Location");
          keywords.Add("Logfile");
          keywords.Add("Max Log File Size");
          keywords.Add("Max Rows");
          keywords.Add("Message Server");
          keywords.Add("Message Server Service");
          keywords.Add("Offline");
          keywords.Add("Other");
          keywords.Add("Pagesize");
          keywords.Add("Password");
          keywords.Add("Proxy Auth Scheme");
          keywords.Add("Proxy Auto Detect");
          keywords.Add("Proxy Password");
          keywords.Add("Proxy Port");
          keywords.Add("Proxy Server");
          keywords.Add("Proxy SSL Type");
          keywords.Add("Proxy User");
          keywords.Add("Pseudo Columns");
          keywords.Add("Query Cache");
          keywords.Add("Read Table Function");
          keywords.Add("RFC Url");
          keywords.Add("RTK");
          keywords.Add("SNC Lib Path");
          keywords.Add("SNC Mode");
          keywords.Add("SNC Name");
          keywords.Add("SNC Partner Name");
          keywords.Add("SNC Qop");
          keywords.Add("SSL Server Cert");
          keywords.Add("Support Enhanced SQL");
          keywords.Add("System Id");
          keywords.Add("System Number");
          keywords.Add("Tables");
          keywords.Add("Timeout");
          keywords.Add("User");
          keywords.Add("Use Unicode RFC");
          keywords.Add("Verbosity");
          keywords.Add("Views");
          // Wrapping the array in ReadOnlyCollection keeps callers from changing the cached list.
          _validKeyWords = new ReadOnlyCollection<string>(keywords.ToArray());
        }
        return _validKeyWords;
      }
    }
  
    /// <summary>
    /// Matches only the spaced display keyword, ignoring case: "host" and "SNC MODE" match, but
    /// "sncmode" does not, because this method does not strip whitespace as TryGetValue does. The
    /// field is reset only when base.Remove reports the key was present, so removing a keyword that
    /// was never set returns false.
    /// </summary>
    public override Boolean Remove(string key) {
      // The && short-circuits, so base.Remove runs only for the single keyword that matches.
      if ((_comparer.Compare(key, "Auto Cache") == 0) && base.Remove(key)) {
        _AutoCache = false;
        return true;
      }
      if ((_comparer.Compare(key, "Cache Connection") == 0) && base.Remove(key)) {
        _CacheConnection = "";
        return true;
      }
      if ((_comparer.Compare(key, "Cache Location") == 0) && base.Remove(key)) {
        _CacheLocation = "";
        return true;
      }
      if ((_comparer.Compare(key, "Cache Metadata") == 0) && base.Remove(key)) {
        _CacheMetadata = false;
        return true;
      }
      if ((_comparer.Compare(key, "Cache Provider") == 0) && base.Remove(key)) {
        _CacheProvider = "";
        return true;
      }
      if ((_comparer.Compare(key, "Cache Query Result") == 0) && base.Remove(key)) {
        _CacheQueryResult = false;
        return true;
      }
      if ((_comparer.Compare(key, "Charset") == 0) && base.Remove(key)) {
        _Charset = "DEFAULT";
        return true;
      }
      if ((_comparer.Compare(key, "Client") == 0) && base.Remove(key)) {
        _Client = "";
        return true;
      }
      if ((_comparer.Compare(key, "Connection Type") == 0) && base.Remove(key)) {
        _ConnectionType = "Classic";
        return true;
      }
      if ((_comparer.Compare(key, "Destination") == 0) && base.Remove(key)) {
        _Destination = "";
        return true;
      }
      if ((_comparer.Compare(key, "Endian Type") == 0) && base.Remove(key)) {
        _EndianType = "";
        return true;
      }
      if ((_comparer.Compare(key, "Firewall Password") == 0) && base.Remove(key)) {
        _FirewallPassword = "";
        return true;
      }
      if ((_comparer.Compare(key, "Firewall Port") == 0) && base.Remove(key)) {
        _FirewallPort = "";
        return true;
      }
      if ((_comparer.Compare(key, "Firewall Server") == 0) && base.Remove(key)) {
        _FirewallServer = "";
        return true;
      }
      if ((_comparer.Compare(key, "Firewall Type") == 0) && base.Remove(key)) {
        _FirewallType = "NONE";
        return true;
      }
      if ((_comparer.Compare(key, "Firewall User") == 0) && base.Remove(key)) {
        _FirewallUser = "";
        return true;
      }
      if ((_comparer.Compare(key, "Gateway Host") == 0) && base.Remove(key)) {
        _GatewayHost = "";
        return true;
      }
      if ((_comparer.Compare(key, "Gateway Service") == 0) && base.Remove(key)) {
        _GatewayService = "";
        return true;
      }
      if ((_comparer.Compare(key, "Group") == 0) && base.Remove(key)) {
        _Group = "";
        return true;
      }
      if ((_comparer.Compare(key, "Host") == 0) && base.Remove(key)) {
        _Host = "";
        return true;
      }
      if ((_comparer.Compare(key, "Initial Value Mode") == 0) && base.Remove(key)) {
        _InitialValueMode = "Null";
        return true;
      }
      if ((_comparer.Compare(key, "Language") == 0) && base.Remove(key)) {
        _Language = "EN";
        return true;
      }
      if ((_comparer.Compare(key, "Location") == 0) && base.Remove(key)) {
        _Location = "";
        return true;
      }
      if ((_comparer.Compare(key, "Logfile") == 0) && base.Remove(key)) {
        _Logfile = "";
        return true;
      }
      if ((_comparer.Compare(key, "Max Log File Size") == 0) && base.Remove(key)) {
        _MaxLogFileSize = "";
        return true;
      }
      if ((_comparer.Compare(key, "Max Rows") == 0) && base.Remove(key)) {
        _MaxRows = "1000";
        return true;
      }
      if ((_comparer.Compare(key, "Message Server") == 0) && base.Remove(key)) {
        _MessageServer = "";
        return true;
      }
      if ((_comparer.Compare(key, "Message Server Service") == 0) && base.Remove(key)) {
        _MessageServerService = "";
        return true;
      }
      if ((_comparer.Compare(key, "Offline") == 0) && base.Remove(key)) {
        _Offline = false;
        return true;
      }
      if ((_comparer.Compare(key, "Other") == 0) && base.Remove(key)) {
        _Other = "";
        return true;
      }
      if ((_comparer.Compare(key, "Pagesize") == 0) && base.Remove(key)) {
        _Pagesize = "";
        return true;
      }
      if ((_comparer.Compare(key, "Password") == 0) && base.Remove(key)) {
        _Password = "";
        return true;
      }
      if ((_comparer.Compare(key, "Proxy Auth Scheme") == 0) && base.Remove(key)) {
        _ProxyAuthScheme = "BASIC";
        return true;
      }
      if ((_comparer.Compare(key, "Proxy Auto Detect") == 0) && base.Remove(key)) {
        _ProxyAutoDetect = true;
        return true;
      }
      if ((_comparer.Compare(key, "Proxy Password") == 0) && base.Remove(key)) {
        _ProxyPassword = "";
        return true;
      }
      if ((_comparer.Compare(key, "Proxy Port") == 0) && base.Remove(key)) {
        _ProxyPort = "80";
        return true;
      }
      if ((_comparer.Compare(key, "Proxy Server") == 0) && base.Remove(key)) {
        _ProxyServer = "";
        return true;
      }
      if ((_comparer.Compare(key, "Proxy SSL Type") == 0) && base.Remove(key)) {
        _ProxySSLType = "AUTO";
        return true;
      }
      if ((_comparer.Compare(key, "Proxy User") == 0) && base.Remove(key)) {
        _ProxyUser = "";
        return true;
      }
      if ((_comparer.Compare(key, "Pseudo Columns") == 0) && base.Remove(key)) {
        _PseudoColumns = "";
        return true;
      }
      if ((_comparer.Compare(key, "Query Cache") == 0) && base.Remove(key)) {
        _QueryCache = "";
        return true;
      }
      if ((_comparer.Compare(key, "Read Table Function") == 0) && base.Remove(key)) {
        _ReadTableFunction = "RFC_READ_TABLE";
        return true;
      }
      if ((_comparer.Compare(key, "RFC Url") == 0) && base.Remove(key)) {
        _RFCUrl = "";
        return true;
      }
      if ((_comparer.Compare(key, "RTK") == 0) && base.Remove(key)) {
        _RTK = "";
        return true;
      }
      if ((_comparer.Compare(key, "SNC Lib Path") == 0) && base.Remove(key)) {
        _SNCLibPath = "";
        return true;
      }
      if ((_comparer.Compare(key, "SNC Mode") == 0) && base.Remove(key)) {
        _SNCMode = false;
        return true;
      }
      if ((_comparer.Compare(key, "SNC Name") == 0) && base.Remove(key)) {
        _SNCName = "";
        return true;
      }
      if ((_comparer.Compare(key, "SNC Partner Name") == 0) && base.Remove(key)) {
        _SNCPartnerName = "";
        return true;
      }
      if ((_comparer.Compare(key, "SNC Qop") == 0) && base.Remove(key)) {
        _SNCQop = "";
        return true;
      }
      if ((_comparer.Compare(key, "SSL Server Cert") == 0) && base.Remove(key)) {
        _SSLServerCert = "";
        return true;
      }
      if ((_comparer.Compare(key, "Support Enhanced SQL") == 0) && base.Remove(key)) {
        _SupportEnhancedSQL = true;
        return true;
      }
      if ((_comparer.Compare(key, "System Id") == 0) && base.Remove(key)) {
        _SystemId = "";
        return true;
      }
      if ((_comparer.Compare(key, "System Number") == 0) && base.Remove(key)) {
        _SystemNumber = "0";
        return true;
      }
      if ((_comparer.Compare(key, "Tables") == 0) && base.Remove(key)) {
        _Tables = "";
        return true;
      }
      if ((_comparer.Compare(key, "Timeout") == 0) && base.Remove(key)) {
        _Timeout = "60";
        return true;
      }
      if ((_comparer.Compare(key, "User") == 0) && base.Remove(key)) {
        _User = "";
        return true;
      }
      if ((_comparer.Compare(key, "Use Unicode RFC") == 0) && base.Remove(key)) {
        _UseUnicodeRFC = true;
        return true;
      }
      if ((_comparer.Compare(key, "Verbosity") == 0) && base.Remove(key)) {
        _Verbosity = "1";
        return true;
      }
      if ((_comparer.Compare(key, "Views") == 0) && base.Remove(key)) {
        _Views = "";
        return true;
      }
      // Extra keywords also end up here; Remove leaves their dictionary entries untouched.
      return false;
    }
  
    /// <summary>
    /// Returns the exception rather than throwing it; both indexer paths throw the result, quoting
    /// the key as passed, spaces included.
    /// </summary>
    private Exception InvalidKeyword(string keyword) {
      return new ArgumentException(string.Format("Keyword not supported: '{0}'", keyword));
    }
    
    /// <summary>
    /// Writes the string form through the base indexer, not this class's override, so the call does
    /// not loop back into TrySetValue and the property setters. Booleans are stored as "True" or
    /// "False".
    /// </summary>
    private void SetValue(string key, object value) {
      // A null value is passed on as null, which the base indexer treats as a request to remove
      // the keyword.
      base[key] = value == null ? null : Convert.ToString(value);
    }
    
    /// <summary>
    /// Resolves a keyword to its live value. Whitespace is removed, the key is compared
    /// case-insensitively against each unspaced typed keyword in turn, and the first match returns
    /// the boxed property value: a bool for boolean keywords, a string for all others. For example,
    /// "Max Rows" becomes "MaxRows", matches "maxrows", and yields "1000" after Clear, even though
    /// the base dictionary lacks it.
    /// </summary>
    public override bool TryGetValue(string key, out object value) {
      // \s+ removes every run of whitespace anywhere in the key, so "Proxy  SSL Type" and
      // "ProxySSL Type" both collapse to "ProxySSLType"; a null key throws ArgumentNullException
      // from Regex.Replace.
      key = Regex.Replace(key, @"\s+", String.Empty);

      // Assigned before the chain because the out parameter must hold a value on every return
      // path, including the final false.
      value = null;
      // The typed keywords are all tested before the extra list, and no unspaced typed keyword
      // appears in that list, so each key reaches at most one target.
      if (_comparer.Compare(key, "autocache") == 0) {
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
      if (_comparer.Compare(key, "cachequeryresult") == 0) {
        value = CacheQueryResult;
        return true;
      }
      if (_comparer.Compare(key, "charset") == 0) {
        value = Charset;
        return true;
      }
      if (_comparer.Compare(key, "client") == 0) {
        value = Client;
        return true;
      }
      if (_comparer.Compare(key, "connectiontype") == 0) {
        value = ConnectionType;
        return true;
      }
      if (_comparer.Compare(key, "destination") == 0) {
        value = Destination;
        return true;
      }
      if (_comparer.Compare(key, "endiantype") == 0) {
        value = EndianType;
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
      if (_comparer.Compare(key, "gatewayhost") == 0) {
        value = GatewayHost;
        return true;
      }
      if (_comparer.Compare(key, "gatewayservice") == 0) {
        value = GatewayService;
        return true;
      }
      if (_comparer.Compare(key, "group") == 0) {
        value = Group;
        return true;
      }
      if (_comparer.Compare(key, "host") == 0) {
        value = Host;
        return true;
      }
      if (_comparer.Compare(key, "initialvaluemode") == 0) {
        value = InitialValueMode;
        return true;
      }
      if (_comparer.Compare(key, "language") == 0) {
        value = Language;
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
      if (_comparer.Compare(key, "maxlogfilesize") == 0) {
        value = MaxLogFileSize;
        return true;
      }
      if (_comparer.Compare(key, "maxrows") == 0) {
        value = MaxRows;
        return true;
      }
      if (_comparer.Compare(key, "messageserver") == 0) {
        value = MessageServer;
        return true;
      }
      if (_comparer.Compare(key, "messageserverservice") == 0) {
        value = MessageServerService;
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
      if (_comparer.Compare(key, "pagesize") == 0) {
        value = Pagesize;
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
      if (_comparer.Compare(key, "readtablefunction") == 0) {
        value = ReadTableFunction;
        return true;
      }
      if (_comparer.Compare(key, "rfcurl") == 0) {
        value = RFCUrl;
        return true;
      }
      if (_comparer.Compare(key, "rtk") == 0) {
        value = RTK;
        return true;
      }
      if (_comparer.Compare(key, "snclibpath") == 0) {
        value = SNCLibPath;
        return true;
      }
      if (_comparer.Compare(key, "sncmode") == 0) {
        value = SNCMode;
        return true;
      }
      if (_comparer.Compare(key, "sncname") == 0) {
        value = SNCName;
        return true;
      }
      if (_comparer.Compare(key, "sncpartnername") == 0) {
        value = SNCPartnerName;
        return true;
      }
      if (_comparer.Compare(key, "sncqop") == 0) {
        value = SNCQop;
        return true;
      }
      if (_comparer.Compare(key, "sslservercert") == 0) {
        value = SSLServerCert;
        return true;
      }
      if (_comparer.Compare(key, "supportenhancedsql") == 0) {
        value = SupportEnhancedSQL;
        return true;
      }
      if (_comparer.Compare(key, "systemid") == 0) {
        value = SystemId;
        return true;
      }
      if (_comparer.Compare(key, "systemnumber") == 0) {
        value = SystemNumber;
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
      if (_comparer.Compare(key, "user") == 0) {
        value = User;
        return true;
      }
      if (_comparer.Compare(key, "useunicoderfc") == 0) {
        value = UseUnicodeRFC;
        return true;
      }
      if (_comparer.Compare(key, "verbosity") == 0) {
        value = Verbosity;
        return true;
      }
      if (_comparer.Compare(key, "views") == 0) {
        value = Views;
        return true;
      }
      // The list is lowercase, so the key is lowered before the lookup: "ConnectOnOpen" finds
      // "connectonopen".
      key = key.ToLower();
      // Membership in the fixed list decides success, not whether a value was ever stored for the
      // keyword.
      if (ProviderUndocumentedPropertyList.Contains(key)) {
        if (UndocumentedProperties.ContainsKey(key)) {
          value = UndocumentedProperties[key];
        }
        else {
          value = null;
        }
        return true;
      }
      // This is the only path where the lookup fails; the indexer turns that result into the
      // keyword exception.
      return false;
    }



    /// <summary>
    /// Values for the extra keywords, keyed by lowercase name; created lazily and set back to null
    /// by Clear.
    /// </summary>
    private Dictionary<string, string> _undocumentedProperties;

    /// <summary>
    /// Internal, so the rest of the assembly can read the extras; it never returns null, because a
    /// missing dictionary is created on first access.
    /// </summary>
    internal Dictionary<string, string> UndocumentedProperties {
      get {
        if (_undocumentedProperties == null) {
          _undocumentedProperties = new Dictionary<string, string>();
        }
        return _undocumentedProperties;
      }
    }

    /// <summary>
    /// Built once per instance from GetDefaultUndocumentedPropertyList and kept; Clear leaves it
    /// alone.
    /// </summary>
    List<string> _providerUndocumentedPropertyList;

    private List<string> ProviderUndocumentedPropertyList {
      get {
        if (_providerUndocumentedPropertyList == null) {
          _providerUndocumentedPropertyList = GetDefaultUndocumentedPropertyList();
        }
        return _providerUndocumentedPropertyList;
      }
    }

    /// <summary>
    /// Returns a new list of 38 lowercase keywords on each call. List.Contains compares
    /// case-sensitively, which is why both lookup paths lower the key before testing membership.
    /// </summary>
    private static List<string> GetDefaultUndocumentedPropertyList() {
      return new List<string>(new string[] { "allowreadonlycolumnsinupdate", "cachecommandtimeout", "cachedriver", "cacheoptions", "cachetransactionsize", "checkpromptmode", "clientculture", "connectonopen", "culture", "defaultcolumnsize", "enablemultipesyncs", "excludeembeddedschemas", "executestoredprocforschema", "ignoretypeerrors", "ignoretypes", "includedualtable", "limitkeysize", "maptoint", "maptolongvarchar", "maptowvarchar", "maximumcolumnsize", "maxprecision", "oauthtokenleasetime", "poolidletimeout", "poolmaxsize", "poolwaittime", "preloaddatalocation", "replaceinvaliddateswithnull", "replaceinvalidtypeswithnull", "replicateignoredeletederrors", "replicateinterval", "replicatestartdate", "schemacacheduration", "sslcert", "supportaccesslinkedmode", "uppercaseidentifiers", "usecacheinaccesslinkedmode", "useconnectionpooling" });
    }

    /// <summary>
    /// Write-side mirror of TryGetValue. The same chain picks the property, converts the value to
    /// that property's type and assigns it through the setter, so the field and the base dictionary
    /// update together. Returns false only when neither a typed keyword nor a listed extra matches,
    /// leaving all state unchanged.
    /// </summary>
    private bool TrySetValue(string key, object value) {
      // Uses the same stripping as TryGetValue, so "Connection Type", "connectiontype" and
      // "CONNECTION TYPE" all select the same property.
      key = Regex.Replace(key, @"\s+", String.Empty);
      if (_comparer.Compare(key, "autocache") == 0) {
        // Convert.ToBoolean accepts a bool or the text "true" or "false" in any case; a null value
        // gives false, and other text such as "yes" throws FormatException instead of returning
        // false.
        AutoCache = Convert.ToBoolean(value);
        return true;
      }

      if (_comparer.Compare(key, "cacheconnection") == 0) {
        // Convert.ToString turns a null value into an empty string, so a string field set through
        // the indexer is never null.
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

      if (_comparer.Compare(key, "cachequeryresult") == 0) {
        CacheQueryResult = Convert.ToBoolean(value);
        return true;
      }

      if (_comparer.Compare(key, "charset") == 0) {
        Charset = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "client") == 0) {
        Client = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "connectiontype") == 0) {
        ConnectionType = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "destination") == 0) {
        Destination = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "endiantype") == 0) {
        EndianType = Convert.ToString(value);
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

      if (_comparer.Compare(key, "gatewayhost") == 0) {
        GatewayHost = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "gatewayservice") == 0) {
        GatewayService = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "group") == 0) {
        Group = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "host") == 0) {
        Host = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "initialvaluemode") == 0) {
        InitialValueMode = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "language") == 0) {
        Language = Convert.ToString(value);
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

      if (_comparer.Compare(key, "maxlogfilesize") == 0) {
        MaxLogFileSize = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "maxrows") == 0) {
        MaxRows = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "messageserver") == 0) {
        MessageServer = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "messageserverservice") == 0) {
        MessageServerService = Convert.ToString(value);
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

      if (_comparer.Compare(key, "pagesize") == 0) {
        Pagesize = Convert.ToString(value);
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

      if (_comparer.Compare(key, "readtablefunction") == 0) {
        ReadTableFunction = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "rfcurl") == 0) {
        RFCUrl = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "rtk") == 0) {
        RTK = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "snclibpath") == 0) {
        SNCLibPath = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "sncmode") == 0) {
        SNCMode = Convert.ToBoolean(value);
        return true;
      }

      if (_comparer.Compare(key, "sncname") == 0) {
        SNCName = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "sncpartnername") == 0) {
        SNCPartnerName = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "sncqop") == 0) {
        SNCQop = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "sslservercert") == 0) {
        SSLServerCert = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "supportenhancedsql") == 0) {
        SupportEnhancedSQL = Convert.ToBoolean(value);
        return true;
      }

      if (_comparer.Compare(key, "systemid") == 0) {
        SystemId = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "systemnumber") == 0) {
        SystemNumber = Convert.ToString(value);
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

      if (_comparer.Compare(key, "user") == 0) {
        User = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "useunicoderfc") == 0) {
        UseUnicodeRFC = Convert.ToBoolean(value);
        return true;
      }

      if (_comparer.Compare(key, "verbosity") == 0) {
        Verbosity = Convert.ToString(value);
        return true;
      }

      if (_comparer.Compare(key, "views") == 0) {
        Views = Convert.ToString(value);
        return true;
      }

      // Only listed keys are accepted. Keys are lowered first, as the list is, and stored so.
      key = key.ToLower();
      if (ProviderUndocumentedPropertyList.Contains(key)) {
        // Unlike a typed value, an extra value is stored only in the side dictionary and never in
        // the base one, so ShouldSerialize and base.ConnectionString do not see it; only this
        // class's ConnectionString getter writes it out.
        if (UndocumentedProperties.ContainsKey(key)) {
          UndocumentedProperties[key] = Convert.ToString(value);
        }
        else {
          UndocumentedProperties.Add(key, Convert.ToString(value));
        }
        return true;
      }

      // Nothing has been modified when this is reached, and the indexer turns the false result
      // into the keyword exception.
      return false;
    }
  }
}

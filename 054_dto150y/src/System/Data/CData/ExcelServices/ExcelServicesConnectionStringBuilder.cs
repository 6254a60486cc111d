/*
 * Keeps a set of provider connection settings in two places at once: a typed private field per
 * setting, and a string entry in the inherited DbConnectionStringBuilder dictionary keyed by the
 * setting's spaced display name. Each typed property setter writes both, and indexer writes for
 * known keys reach those setters through TrySetValue, so the two stay in step. Lookups strip
 * whitespace from the key and compare it case-insensitively, while Remove needs the spaced name.
 * Clear restores every field to the default its DefaultValue attribute declares. Keys found only
 * in a configurable allow-list go to a separate dictionary that never enters the connection
 * string.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using System.Drawing.Design;

namespace System.Data.CData.ExcelServices {
  /// <summary>
  /// A connection string builder that exposes the provider's connection properties.
  /// </summary>
  [TypeConverter(typeof(ExcelServicesConnectionStringBuilderPropertySorter))]
  [DefaultProperty("URL")]
  public class ExcelServicesConnectionStringBuilder : DbConnectionStringBuilder {
    /// <summary>
    /// Typed backing fields, one per connection setting. Each holds the value its property and
    /// TryGetValue return. Clear resets each one to its declared default, and Remove does the same
    /// when the matching base entry was present.
    /// </summary>
    private Boolean _AutoCache;
    private String _CacheConnection;
    private String _CacheLocation;
    private Boolean _CacheMetadata;
    private String _CacheProvider;
    private String _File;
    private String _FirewallPassword;
    private String _FirewallPort;
    private String _FirewallServer;
    private String _FirewallType;
    private String _FirewallUser;
    private String _Folder;
    private String _Library;
    private String _Location;
    private String _Logfile;
    /// <summary>
    /// GetDefaultConnectionString reads this field, so its value at the moment an empty string is
    /// assigned decides the default connection string.
    /// </summary>
    private Boolean _Offline;
    private String _Other;
    private String _Password;
    private String _ProxyAuthScheme;
    /// <summary>
    /// Unlike the other Boolean fields, this one defaults to true in both Clear and Remove.
    /// </summary>
    private Boolean _ProxyAutoDetect;
    private String _ProxyPassword;
    private String _ProxyPort;
    private String _ProxyServer;
    private String _ProxySSLType;
    private String _ProxyUser;
    private String _PseudoColumns;
    private String _QueryCache;
    private Boolean _Readonly;
    private String _RTK;
    private String _SSLCert;
    private String _Tables;
    /// <summary>
    /// Held as text. No numeric or range check is made anywhere in this class, so any string set
    /// through the property or the indexer is stored as given.
    /// </summary>
    private String _Timeout;
    private String _URL;
    private String _User;
    /// <summary>
    /// Also numeric in meaning but kept as a string; Clear and Remove restore "1".
    /// </summary>
    private String _Verbosity;
    /// <summary>
    /// Values for allow-listed keys outside the typed set, keyed by their lowercase, space-free
    /// name. Null until UndocumentedProperties is first read, and set back to null by Clear.
    /// </summary>
    private Dictionary<String, String> _undocumentedProperties;

    /// <summary>
    /// Lazily built allow-list of lowercase, space-free keys that TrySetValue accepts beyond the
    /// typed settings. It is built once per instance and Clear does not reset it.
    /// </summary>
    private List<String> _providerUndocumentedPropertyList;

    /// <summary>
    /// Initializes a new instance of the <see cref="System.Data.CData.ExcelServices.ExcelServicesConnectionStringBuilder"/> class.
    /// </summary>
    public ExcelServicesConnectionStringBuilder() : this(String.Empty) {}

    /// <summary>
    /// Cache for Keys, built on the first read and never changed afterwards.
    /// </summary>
    private ReadOnlyCollection<string> _validKeyWords = null;
    /// <summary>
    /// Case-insensitive ordinal comparer shared by TryGetValue, TrySetValue and Remove, so "URL",
    /// "url" and "Url" all match the same branch.
    /// </summary>
    StringComparer _comparer = StringComparer.OrdinalIgnoreCase;
    /// <summary>
    /// Initializes a new instance of the <see cref="System.Data.CData.ExcelServices.ExcelServicesConnectionStringBuilder"/> class.
    /// </summary>
    /// <param name="connString">The connection used to open the repository.</param>
    public ExcelServicesConnectionStringBuilder(String connString) : base() {
      // Clear runs first so every field holds its default before the connection string is parsed.
      // In particular Offline is false when GetDefaultConnectionString reads it during the next
      // assignment.
      Clear();
      // Goes through the new ConnectionString setter below, so a null or empty argument is
      // replaced by the default string rather than leaving the builder empty.
      ConnectionString = connString;
    }
    /// <summary>
    /// The connection string used to open the database.
    /// </summary>
    public new String ConnectionString {
      // Returns the base builder's text, which is composed from the string entries SetValue
      // writes, not from the typed fields. Because the property is declared with new, an
      // assignment made through a DbConnectionStringBuilder-typed reference skips this setter and
      // its empty-string handling.
      get { return base.ConnectionString; }
      set 
      {
        // Null and empty input both take this branch. After the constructor's Clear, Offline is
        // false, so the builder ends up holding "Offline=False" instead of nothing.
        if (String.IsNullOrEmpty(value))
        {
          base.ConnectionString = GetDefaultConnectionString();
        }
        else
        {
          // The base setter parses the text into key/value pairs and assigns them through this
          // class's indexer. Each known key therefore reaches its typed property via TrySetValue,
          // and a key this class does not recognise surfaces as an ArgumentException from the
          // indexer.
          base.ConnectionString = value;
        }
      }
    }

    /// <summary>
    /// Initializes a default connection string for mode when it is null.
    /// </summary>
    public string GetDefaultConnectionString()
    {
      // A Boolean formats as "True" or "False", so with Offline set to true this yields
      // "Offline=True". Only this one key is emitted; every other setting keeps its field default.
      var connectionString = String.Format("Offline={0}", Offline);
      return connectionString;
    }

    /// <summary>
    /// Each property below follows the same pattern. The setter stores the typed field, then
    /// SetValue writes the string form under the spaced display name, so a later read of
    /// ConnectionString includes the new pair. For example, AutoCache = true adds "Auto
    /// Cache=True".
    /// </summary>
    [DisplayName("Auto Cache")]
    [Description("The AutoCache property controls automatic caching of data.")]
    [DefaultValue(false)]
    [Category("Caching")]
    [RefreshProperties(RefreshProperties.All)]
    public Boolean AutoCache {
      get { return _AutoCache; }
      // Setting false still writes a base entry, so "Auto Cache=False" appears in the connection
      // string even though false is also the default.
      set { _AutoCache = value; SetValue("Auto Cache", value); }
    }
    [DisplayName("Cache Connection")]
    [Description("The connection string for the cache database.")]
    [DefaultValue("")]
    [Category("Caching")]
    [RefreshProperties(RefreshProperties.All)]
    public String CacheConnection {
      get { return _CacheConnection; }
      // A null value becomes an empty string in the base entry through Convert.ToString. The field
      // itself keeps the null, and that null is what TryGetValue hands back.
      set { _CacheConnection = value; SetValue("Cache Connection", value); }
    }
    [DisplayName("Cache Location")]
    [Description("Specifies the path to the cache when caching to a file.")]
    [DefaultValue("")]
    [Category("Caching")]
    [RefreshProperties(RefreshProperties.All)]
    public String CacheLocation {
      get { return _CacheLocation; }
      set { _CacheLocation = value; SetValue("Cache Location", value); }
    }
    [DisplayName("Cache Metadata")]
    [Description("Whether or not to cache the table metadata. The cache will be stored in memory unless CacheConnection or CacheLocation are set.")]
    [DefaultValue(false)]
    [Category("Caching")]
    [RefreshProperties(RefreshProperties.All)]
    public Boolean CacheMetadata {
      get { return _CacheMetadata; }
      set { _CacheMetadata = value; SetValue("Cache Metadata", value); }
    }
    [DisplayName("Cache Provider")]
    [Description("The name of the provider to be used to cache data.")]
    [DefaultValue("")]
    [Category("Caching")]
    [RefreshProperties(RefreshProperties.All)]
    public String CacheProvider {
      get { return _CacheProvider; }
      set { _CacheProvider = value; SetValue("Cache Provider", value); }
    }
    [MyBrowsable]
    [DisplayName("File")]
    [Description("The name of the Excel file to which to connect.")]
    [DefaultValue("")]
    [Category("Connection")]
    [RefreshProperties(RefreshProperties.All)]
    public String File {
      get { return _File; }
      set { _File = value; SetValue("File", value); }
    }
    /// <summary>
    /// PasswordPropertyText makes a property grid mask the value on screen. The getter and
    /// ConnectionString still return it as ordinary text, because SetValue stores it like any other
    /// setting.
    /// </summary>
    [DisplayName("Firewall Password")]
    [Description("A password, if authentication is required to connect through a firewall.")]
    [DefaultValue("")]
    [PasswordPropertyText(true)]
    [Category("Firewall")]
    [RefreshProperties(RefreshProperties.All)]
    public String FirewallPassword {
      get { return _FirewallPassword; }
      set { _FirewallPassword = value; SetValue("Firewall Password", value); }
    }
    [DisplayName("Firewall Port")]
    [Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
    [DefaultValue("")]
    [Category("Firewall")]
    [RefreshProperties(RefreshProperties.All)]
    public String FirewallPort {
      get { return _FirewallPort; }
      // Port kept as a string; no check that it is numeric or within the TCP port range is made
      // here.
      set { _FirewallPort = value; SetValue("Firewall Port", value); }
    }
    [DisplayName("Firewall Server")]
    [Description("Specify a firewall name or IP address to authenticate requested connections, if necessary.")]
    [DefaultValue("")]
    [Category("Firewall")]
    [RefreshProperties(RefreshProperties.All)]
    public String FirewallServer {
      get { return _FirewallServer; }
      set { _FirewallServer = value; SetValue("Firewall Server", value); }
    }
    /// <summary>
    /// The DefaultValue of "NONE" matches what Clear and Remove assign, so a property grid treats
    /// the cleared value as the default.
    /// </summary>
    [DisplayName("Firewall Type")]
    [Description("The type of firewall to connect through.")]
    [DefaultValue("NONE")]
    [Category("Firewall")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(ExcelServicesConnectionStringBuilderConverter))]
    [CandidateValue("NONE,TUNNEL,SOCKS4,SOCKS5")]
    public String FirewallType {
      get { return _FirewallType; }
      // The setter does not compare the value against the candidate list in the attribute; any
      // string, including one outside that list, is stored.
      set { _FirewallType = value; SetValue("Firewall Type", value); }
    }
    [DisplayName("Firewall User")]
    [Description("The user name to authenticate with the firewall.")]
    [DefaultValue("")]
    [Category("Firewall")]
    [RefreshProperties(RefreshProperties.All)]
    public String FirewallUser {
      get { return _FirewallUser; }
      set { _FirewallUser = value; SetValue("Firewall User", value); }
    }
    [MyBrowsable]
    [DisplayName("Folder")]
    [Description("The folder containing the File .")]
    [DefaultValue("")]
    [Category("Connection")]
    [RefreshProperties(RefreshProperties.All)]
    public String Folder {
      get { return _Folder; }
      set { _Folder = value; SetValue("Folder", value); }
    }
    [DisplayName("Library")]
    [Description("The Document Library to which to connect.")]
    [DefaultValue("")]
    [Category("Connection")]
    [RefreshProperties(RefreshProperties.All)]
    public String Library {
      get { return _Library; }
      set { _Library = value; SetValue("Library", value); }
    }
    [DisplayName("Location")]
    [Editor(typeof(CData.ExcelServices.FolderSelector), typeof(UITypeEditor))]
    [Description("A path to the directory that contains the schema files defining tables, views, and stored procedures.")]
    [DefaultValue("")]
    [Category("Schema")]
    [RefreshProperties(RefreshProperties.All)]
    public String Location {
      get { return _Location; }
      set { _Location = value; SetValue("Location", value); }
    }
    [DisplayName("Logfile")]
    [Editor(typeof(System.Data.CData.ExcelServices.FileSelector), typeof(UITypeEditor))]
    [Description("A path to the log file.")]
    [DefaultValue("")]
    [Category("Logging")]
    [RefreshProperties(RefreshProperties.All)]
    public String Logfile {
      get { return _Logfile; }
      set { _Logfile = value; SetValue("Logfile", value); }
    }
    /// <summary>
    /// Because GetDefaultConnectionString reads this field, setting Offline to true and then
    /// assigning an empty ConnectionString produces "Offline=True". The string is computed before
    /// the base setter clears and reparses, so the value survives that Clear.
    /// </summary>
    [DisplayName("Offline")]
    [Description("Use offline mode to get the data from the cache instead of the live source.")]
    [DefaultValue(false)]
    [Category("Caching")]
    [RefreshProperties(RefreshProperties.All)]
    public Boolean Offline {
      get { return _Offline; }
      set { _Offline = value; SetValue("Offline", value); }
    }
    [DisplayName("Other")]
    [Description("The other parameters necessary to connect to a data source, such as username and password, when applicable.")]
    [DefaultValue("")]
    [Category("")]
    [RefreshProperties(RefreshProperties.All)]
    public String Other {
      get { return _Other; }
      set { _Other = value; SetValue("Other", value); }
    }
    [MyBrowsable]
    [DisplayName("Password")]
    [Description("The password of the SharePoint Online account used to authenticate to the SharePoint Online server.")]
    [DefaultValue("")]
    [Category("Authentication")]
    [PasswordPropertyText(true)]
    [RefreshProperties(RefreshProperties.All)]
    public String Password {
      get { return _Password; }
      set { _Password = value; SetValue("Password", value); }
    }
    [DisplayName("Proxy Auth Scheme")]
    [Description("The proxy server authorization scheme (default: BASIC).")]
    [DefaultValue("")]
    [Category("Proxy")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(ExcelServicesConnectionStringBuilderConverter))]
    [CandidateValue("BASIC,DIGEST,NONE,NEGOTIATE,NTLM,PROPRIETARY")]
    public String ProxyAuthScheme {
      get { return _ProxyAuthScheme; }
      set { _ProxyAuthScheme = value; SetValue("Proxy Auth Scheme", value); }
    }
    /// <summary>
    /// DefaultValue(true) matches the true that Clear and Remove assign to the backing field.
    /// </summary>
    [DisplayName("Proxy Auto Detect")]
    [Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
    [DefaultValue(true)]
    [Category("Proxy")]
    [RefreshProperties(RefreshProperties.All)]
    public Boolean ProxyAutoDetect {
      get { return _ProxyAutoDetect; }
      // Convert.ToString gives "True" or "False", which Convert.ToBoolean in TrySetValue reads
      // back, so a round trip through ConnectionString keeps the value.
      set { _ProxyAutoDetect = value; SetValue("Proxy Auto Detect", value); }
    }
    [DisplayName("Proxy Password")]
    [Description("A password, if authenticating with a proxy server.")]
    [DefaultValue("")]
    [PasswordPropertyText(true)]
    [Category("Proxy")]
    [RefreshProperties(RefreshProperties.All)]
    public String ProxyPassword {
      get { return _ProxyPassword; }
      set { _ProxyPassword = value; SetValue("Proxy Password", value); }
    }
    [DisplayName("Proxy Port")]
    [Description("The TCP port for the proxy ProxyServer (default: 80).")]
    [DefaultValue("")]
    [Category("Proxy")]
    [RefreshProperties(RefreshProperties.All)]
    public String ProxyPort {
      get { return _ProxyPort; }
      set { _ProxyPort = value; SetValue("Proxy Port", value); }
    }
    [DisplayName("Proxy Server")]
    [Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
    [DefaultValue("")]
    [Category("Proxy")]
    [RefreshProperties(RefreshProperties.All)]
    public String ProxyServer {
      get { return _ProxyServer; }
      set { _ProxyServer = value; SetValue("Proxy Server", value); }
    }
    [DisplayName("Proxy SSL Type")]
    [Description("The SSL type to use when connecting to the proxy server (default: AUTO).")]
    [DefaultValue("")]
    [Category("Proxy")]
    [RefreshProperties(RefreshProperties.All)]
    [TypeConverter(typeof(ExcelServicesConnectionStringBuilderConverter))]
    [CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL")]
    public String ProxySSLType {
      get { return _ProxySSLType; }
      set { _ProxySSLType = value; SetValue("Proxy SSL Type", value); }
    }
    [DisplayName("Proxy User")]
    [Description("A user name, if authentication is to be used for the proxy.")]
    [DefaultValue("")]
    [Category("Proxy")]
    [RefreshProperties(RefreshProperties.All)]
    public String ProxyUser {
      get { return _ProxyUser; }
      set { _ProxyUser = value; SetValue("Proxy User", value); }
    }
    [DisplayName("Pseudo Columns")]
    [Description("Indicates whether or not to include pseudo columns as columns to the table.")]
    [DefaultValue("")]
    [Category("")]
    [RefreshProperties(RefreshProperties.All)]
    public String PseudoColumns {
      get { return _PseudoColumns; }
      set { _PseudoColumns = value; SetValue("Pseudo Columns", value); }
    }
    [DisplayName("Query Cache")]
    [Description("The time duration, in seconds, for which the in-memory cached data is reused.")]
    [DefaultValue("")]
    [Category("Caching")]
    [RefreshProperties(RefreshProperties.All)]
    public String QueryCache {
      // The duration is kept as a string; no parsing into seconds happens in this class.
      get { return _QueryCache; }
      set { _QueryCache = value; SetValue("Query Cache", value); }
    }
    [DisplayName("Readonly")]
    [Description("You can use this property to enforce read-only access to Excel Services from the provider.")]
    [DefaultValue(false)]
    [Category("")]
    [RefreshProperties(RefreshProperties.All)]
    public Boolean Readonly {
      get { return _Readonly; }
      set { _Readonly = value; SetValue("Readonly", value); }
    }
    [DisplayName("RTK")]
    [Description("The runtime key used for licensing.")]
    [DefaultValue("")]
    [Category("")]
    [RefreshProperties(RefreshProperties.All)]
    public String RTK {
      get { return _RTK; }
      set { _RTK = value; SetValue("RTK", value); }
    }
    [DisplayName("SSL Cert")]
    [Description("The certificate to be accepted from the server when connecting using SSL.")]
    [DefaultValue("")]
    [Category("")]
    [RefreshProperties(RefreshProperties.All)]
    public String SSLCert {
      get { return _SSLCert; }
      set { _SSLCert = value; SetValue("SSL Cert", value); }
    }
    [DisplayName("Tables")]
    [Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
    [DefaultValue("")]
    [Category("Schema")]
    [RefreshProperties(RefreshProperties.All)]
    public String Tables {
      get { return _Tables; }
      set { _Tables = value; SetValue("Tables", value); }
    }
    /// <summary>
    /// The string "60" here matches the value Clear and Remove restore, so a cleared builder
    /// reports Timeout as its default.
    /// </summary>
    [DisplayName("Timeout")]
    [Description("The value in seconds until the timeout error is thrown, canceling the operation.")]
    [DefaultValue("60")]
    [Category("")]
    [RefreshProperties(RefreshProperties.All)]
    public String Timeout {
      get { return _Timeout; }
      set { _Timeout = value; SetValue("Timeout", value); }
    }
    /// <summary>
    /// URL is also the builder's DefaultProperty, so a property grid selects it first.
    /// </summary>
    [DisplayName("URL")]
    [Description("URL to the Organization root or the SharePoint online services file. For example, https://exampleorg.example.")]
    [DefaultValue("")]
    [Category("Authentication")]
    [MyBrowsable]
    [RefreshProperties(RefreshProperties.All)]
    public String URL {
      get { return _URL; }
      set { _URL = value; SetValue("URL", value); }
    }
    [DisplayName("User")]
    [Description("The username of the SharePoint Online account used to authenticate to the server.")]
    [DefaultValue("")]
    [Category("Authentication")]
    [MyBrowsable]
    [RefreshProperties(RefreshProperties.All)]
    public String User {
      get { return _User; }
      set { _User = value; SetValue("User", value); }
    }
    [DisplayName("Verbosity")]
    [Description("The verbosity level that determines the amount of detail included in the log file.")]
    [DefaultValue("1")]
    [Category("Logging")]
    [RefreshProperties(RefreshProperties.All)]
    public String Verbosity {
      get { return _Verbosity; }
      set { _Verbosity = value; SetValue("Verbosity", value); }
    }


    /// <summary>
    /// Indexes the <see cref="System.Data.CData.ExcelServices.ExcelServicesConnectionStringBuilder"/> with the specified key.
    /// </summary>
    /// <returns>The value of the associated provider connection property.</returns>
    /// <param name="key">The keyword of the associated provider connection property.</param>
    /// <exception cref="ArgumentException">The keyword does not exist.</exception>
    public override object this[String key] 
    {
      // Reads the typed field through TryGetValue, so Boolean settings come back as a boxed bool
      // rather than the stored string. Keys accepted only through the allow-list are not looked up
      // by TryGetValue, so reading one of them here throws ArgumentException.
      get { object value = null; if (TryGetValue(key, out value)) { return value; } throw InvalidKeyword(key); }
      // An unknown key throws ArgumentException naming that key. A value that Convert.ToBoolean
      // cannot read, such as "yes" for a Boolean key, throws FormatException from inside
      // TrySetValue instead.
      set { if (!TrySetValue(key, value)) throw InvalidKeyword(key); }
    
    }

    /// <summary>
    /// Clears the connection string.
    /// </summary>
    public override void Clear() {
      // Empties the base dictionary first. The fields are then reset one by one, because
      // base.Clear has no knowledge of them.
      base.Clear();
      _AutoCache = false;
      _CacheConnection = "";
      _CacheLocation = "";
      _CacheMetadata = false;
      _CacheProvider = "";
      _File = "";
      _FirewallPassword = "";
      _FirewallPort = "";
      _FirewallServer = "";
      // The non-empty defaults here, "NONE", true, "60" and "1", match the DefaultValue attributes
      // on their properties and the values Remove restores.
      _FirewallType = "NONE";
      _FirewallUser = "";
      _Folder = "";
      _Library = "";
      _Location = "";
      _Logfile = "";
      _Offline = false;
      _Other = "";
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
      _RTK = "";
      _SSLCert = "";
      _Tables = "";
      _Timeout = "60";
      _URL = "";
      _User = "";
      _Verbosity = "1";
      // Dropping the dictionary discards every allow-listed value, while the allow-list itself
      // stays cached for the next TrySetValue.
      _undocumentedProperties = null;
    
    }
    /// <summary>
    /// Gets an <see cref="System.Collections.ICollection"/> contains the keys assigned for the Connection.
    /// </summary>
    /// <value>The keys of the <see cref="System.Collections.IDictionary"/>.</value>
    public override ICollection Keys {
      // Returns the same fixed list of 35 spaced names on every read, whether or not each one has
      // been set, rather than the keys actually present in the base dictionary. Allow-listed extra
      // keys are never included.
      get {
        if (_validKeyWords == null) {
          var kwlist = new List<String>();
          kwlist.Add("Auto Cache");
          kwlist.Add("Cache Connection");
          kwlist.Add("Cache Location");
          kwlist.Add("Cache Metadata");
          kwlist.Add("Cache Provider");
          kwlist.Add("File");
          kwlist.Add("Firewall Password");
          kwlist.Add("Firewall Port");
          kwlist.Add("Firewall Server");
          kwlist.Add("Firewall Type");
          kwlist.Add("Firewall User");
          kwlist.Add("Folder");
          kwlist.Add("Library");
          kwlist.Add("Location");
          kwlist.Add("Logfile");
          kwlist.Add("Offline");
          kwlist.Add("Other");
          kwlist.Add("Password");
          kwlist.Add("Proxy Auth Scheme");
          kwlist.Add("Proxy Auto Detect");
          kwlist.Add("Proxy Password");
          kwlist.Add("Proxy Port");
          kwlist.Add("Proxy Server");
          kwlist.Add("Proxy SSL Type");
          kwlist.Add("Proxy User");
          kwlist.Add("Pseudo Columns");
          kwlist.Add("Query Cache");
          kwlist.Add("Readonly");
          kwlist.Add("RTK");
          kwlist.Add("SSL Cert");
          kwlist.Add("Tables");
          kwlist.Add("Timeout");
          kwlist.Add("URL");
          kwlist.Add("User");
          kwlist.Add("Verbosity");
          // Wrapped read-only so no caller can alter the cached list that every later read shares.
          _validKeyWords = new ReadOnlyCollection<string>(kwlist.ToArray());
        }
        return _validKeyWords;
      }
    }

    /// <summary>
    /// Removes the entry with the specified key from the <see cref="CData.ExcelServices.ExcelServicesConnectionStringBuilder"/> instance. 
    /// </summary>
    /// <param name="key">
    /// The key of the key/value pair to be removed from the connection string in this <see cref="CData.ExcelServices.ExcelServicesConnectionStringBuilder"/>. 
    /// </param>
    /// <returns>true if the key existed within the connection string and was removed; false if the key did not exist.</returns>
    public override bool Remove(string key)  {
      // Each branch compares against the spaced display name without stripping whitespace, so
      // "Auto Cache" or "auto cache" removes the entry while "AutoCache" returns false. Because of
      // the &&, the field is reset only when base.Remove reports that an entry existed and was
      // removed.
      if ((0 == _comparer.Compare(key, "Auto Cache")) && base.Remove(key)) {
        _AutoCache = false;
        return true;
      } else if ((0 == _comparer.Compare(key, "Cache Connection")) && base.Remove(key)) {
        _CacheConnection = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Cache Location")) && base.Remove(key)) {
        _CacheLocation = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Cache Metadata")) && base.Remove(key)) {
        _CacheMetadata = false;
        return true;
      } else if ((0 == _comparer.Compare(key, "Cache Provider")) && base.Remove(key)) {
        _CacheProvider = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "File")) && base.Remove(key)) {
        _File = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Firewall Password")) && base.Remove(key)) {
        _FirewallPassword = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Firewall Port")) && base.Remove(key)) {
        _FirewallPort = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Firewall Server")) && base.Remove(key)) {
        _FirewallServer = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Firewall Type")) && base.Remove(key)) {
        // Restores the same non-empty default that Clear assigns, not an empty string.
        _FirewallType = "NONE";
        return true;
      } else if ((0 == _comparer.Compare(key, "Firewall User")) && base.Remove(key)) {
        _FirewallUser = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Folder")) && base.Remove(key)) {
        _Folder = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Library")) && base.Remove(key)) {
        _Library = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Location")) && base.Remove(key)) {
        _Location = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Logfile")) && base.Remove(key)) {
        _Logfile = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Offline")) && base.Remove(key)) {
        _Offline = false;
        return true;
      } else if ((0 == _comparer.Compare(key, "Other")) && base.Remove(key)) {
        _Other = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Password")) && base.Remove(key)) {
        _Password = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Proxy Auth Scheme")) && base.Remove(key)) {
        _ProxyAuthScheme = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Proxy Auto Detect")) && base.Remove(key)) {
        // Restores true, matching the Clear default for this setting.
        _ProxyAutoDetect = true;
        return true;
      } else if ((0 == _comparer.Compare(key, "Proxy Password")) && base.Remove(key)) {
        _ProxyPassword = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Proxy Port")) && base.Remove(key)) {
        _ProxyPort = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Proxy Server")) && base.Remove(key)) {
        _ProxyServer = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Proxy SSL Type")) && base.Remove(key)) {
        _ProxySSLType = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Proxy User")) && base.Remove(key)) {
        _ProxyUser = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Pseudo Columns")) && base.Remove(key)) {
        _PseudoColumns = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Query Cache")) && base.Remove(key)) {
        _QueryCache = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Readonly")) && base.Remove(key)) {
        _Readonly = false;
        return true;
      } else if ((0 == _comparer.Compare(key, "RTK")) && base.Remove(key)) {
        _RTK = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "SSL Cert")) && base.Remove(key)) {
        _SSLCert = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Tables")) && base.Remove(key)) {
        _Tables = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Timeout")) && base.Remove(key)) {
        // Restores "60", so Timeout reads as its default after removal.
        _Timeout = "60";
        return true;
      } else if ((0 == _comparer.Compare(key, "URL")) && base.Remove(key)) {
        _URL = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "User")) && base.Remove(key)) {
        _User = "";
        return true;
      } else if ((0 == _comparer.Compare(key, "Verbosity")) && base.Remove(key)) {
        // Restores "1", the same value Clear assigns.
        _Verbosity = "1";
        return true;
      }
      // Reached for unknown names, for known names whose base entry was absent, and for
      // allow-listed keys, which live in UndocumentedProperties and are never removed by this
      // method.
      return false;
    }

    private Exception InvalidKeyword(string keyword) {
      // Returned rather than thrown, so callers write "throw InvalidKeyword(key)" at the point of
      // failure.
      return new ArgumentException(string.Format("Keyword not supported: '{0}'", keyword));
    }

    private void SetValue(String key, object value) {
      // Base entries always hold strings: a bool becomes "True" or "False" and null becomes an
      // empty string. Writing through base calls the inherited indexer, so this class's indexer
      // and TrySetValue are not re-entered.
      base[key] = Convert.ToString(value);
    }

    /// <summary>
    /// Indicates whether the <see cref="System.Data.CData.ExcelServices.ExcelServicesConnectionStringBuilder"/> contains the specified key.
    /// </summary>
    /// <param name="key">The key to locate in the CData.ExcelServices.ExcelServicesConnectionStringBuilder</param>
    /// <returns>true if the System.Data.CData.ExcelServices.ExcelServicesConnectionStringBuilder contains an entry with the specified key; otherwise false.</returns>
    public override bool TryGetValue(string key, out object value) {
      // Whitespace anywhere in the key is removed before matching, so "Proxy SSL Type",
      // "ProxySSLType" and "proxy ssltype" all reach the same branch. A null key throws
      // ArgumentNullException from Regex.Replace.
      key = Regex.Replace(key, @"\s+", string.Empty);
      // value stays null whenever the method returns false.
      value = null;
      if (0 == _comparer.Compare(key, "autocache")) {
        // Each branch returns the typed property, so Boolean keys yield a boxed bool rather than
        // the string held in the base dictionary.
        value = AutoCache;
        return true;
      } else if (0 == _comparer.Compare(key, "cacheconnection")) {
        value = CacheConnection;
        return true;
      } else if (0 == _comparer.Compare(key, "cachelocation")) {
        value = CacheLocation;
        return true;
      } else if (0 == _comparer.Compare(key, "cachemetadata")) {
        value = CacheMetadata;
        return true;
      } else if (0 == _comparer.Compare(key, "cacheprovider")) {
        value = CacheProvider;
        return true;
      } else if (0 == _comparer.Compare(key, "file")) {
        value = File;
        return true;
      } else if (0 == _comparer.Compare(key, "firewallpassword")) {
        value = FirewallPassword;
        return true;
      } else if (0 == _comparer.Compare(key, "firewallport")) {
        value = FirewallPort;
        return true;
      } else if (0 == _comparer.Compare(key, "firewallserver")) {
        value = FirewallServer;
        return true;
      } else if (0 == _comparer.Compare(key, "firewalltype")) {
        value = FirewallType;
        return true;
      } else if (0 == _comparer.Compare(key, "firewalluser")) {
        value = FirewallUser;
        return true;
      } else if (0 == _comparer.Compare(key, "folder")) {
        value = Folder;
        return true;
      } else if (0 == _comparer.Compare(key, "library")) {
        value = Library;
        return true;
      } else if (0 == _comparer.Compare(key, "location")) {
        value = Location;
        return true;
      } else if (0 == _comparer.Compare(key, "logfile")) {
        value = Logfile;
        return true;
      } else if (0 == _comparer.Compare(key, "offline")) {
        value = Offline;
        return true;
      } else if (0 == _comparer.Compare(key, "other")) {
        value = Other;
        return true;
      } else if (0 == _comparer.Compare(key, "password")) {
        value = Password;
        return true;
      } else if (0 == _comparer.Compare(key, "proxyauthscheme")) {
        value = ProxyAuthScheme;
        return true;
      } else if (0 == _comparer.Compare(key, "proxyautodetect")) {
        value = ProxyAutoDetect;
        return true;
      } else if (0 == _comparer.Compare(key, "proxypassword")) {
        value = ProxyPassword;
        return true;
      } else if (0 == _comparer.Compare(key, "proxyport")) {
        value = ProxyPort;
        return true;
      } else if (0 == _comparer.Compare(key, "proxyserver")) {
        value = ProxyServer;
        return true;
      } else if (0 == _comparer.Compare(key, "proxyssltype")) {
        value = ProxySSLType;
        return true;
      } else if (0 == _comparer.Compare(key, "proxyuser")) {
        value = ProxyUser;
        return true;
      } else if (0 == _comparer.Compare(key, "pseudocolumns")) {
        value = PseudoColumns;
        return true;
      } else if (0 == _comparer.Compare(key, "querycache")) {
        value = QueryCache;
        return true;
      } else if (0 == _comparer.Compare(key, "readonly")) {
        value = Readonly;
        return true;
      } else if (0 == _comparer.Compare(key, "rtk")) {
        value = RTK;
        return true;
      } else if (0 == _comparer.Compare(key, "sslcert")) {
        value = SSLCert;
        return true;
      } else if (0 == _comparer.Compare(key, "tables")) {
        value = Tables;
        return true;
      } else if (0 == _comparer.Compare(key, "timeout")) {
        value = Timeout;
        return true;
      } else if (0 == _comparer.Compare(key, "url")) {
        value = URL;
        return true;
      } else if (0 == _comparer.Compare(key, "user")) {
        value = User;
        return true;
      } else if (0 == _comparer.Compare(key, "verbosity")) {
        value = Verbosity;
        return true;
      }
      // Only the 35 typed settings are recognised here; allow-listed keys stored by TrySetValue
      // are not found.
      return false;
    }

    internal Dictionary<String, String> UndocumentedProperties {
      get {
        if (_undocumentedProperties == null) {
          // Created on first access, and created again after Clear sets the field back to null.
          _undocumentedProperties = new Dictionary<String, String>();
        }
        return _undocumentedProperties;
      }
    }

    private List<String> ProviderUndocumentedPropertyList {
      get {
        if (_providerUndocumentedPropertyList == null) {
          // Starts from the built-in defaults, so configured names are added to them rather than
          // replacing them.
          _providerUndocumentedPropertyList = GetDefaultUndocumentedPropertyList();

          var undocumentedPropertyString = Config.GetValue("UndocumentedProperties");

          if(!String.IsNullOrEmpty(undocumentedPropertyString))
          {
           // The configured value is comma-separated; empty segments, such as those from "a,,b" or
           // a trailing comma, are skipped.
           var undocumentedPropertyList = undocumentedPropertyString.Split(new [] {','}, StringSplitOptions.RemoveEmptyEntries);
            
            foreach (var prop in undocumentedPropertyList)
            {
              // Normalised the same way TrySetValue treats keys, lowercase with no whitespace, so
              // " Max Rows " becomes "maxrows".
              var normalizedProp = System.Text.RegularExpressions.Regex.Replace(prop.ToLower(), @"\s+", string.Empty);
              // A name already present is added again; Contains only needs one match, so
              // duplicates change nothing.
              _providerUndocumentedPropertyList.Add(normalizedProp);
            }
          }
        }
        return _providerUndocumentedPropertyList;
      }
    }

    /// <summary>
    /// Builds a new list on every call, so appending configured names never alters an instance
    /// shared with another builder.
    /// </summary>
    private static List<string> GetDefaultUndocumentedPropertyList() {
      return new List<string>(new[] {
        "culture",
        "ignoretypes",
        "maxprecision",
        "initiateoauth",
        "timeout"
      });
    }

    private Boolean TrySetValue(String key, object value) {
      // Same whitespace stripping as TryGetValue, so spaced and unspaced spellings select the same
      // branch.
      key = Regex.Replace(key, @"\s+", string.Empty);
      if (0 == _comparer.Compare(key, "autocache")) {
        // Convert.ToBoolean accepts a bool or the strings "true" and "false" in any case, and
        // turns a null value into false.
        AutoCache = Convert.ToBoolean(value);
        return true;
      } else if (0 == _comparer.Compare(key, "cacheconnection")) {
        // Each assignment goes through the public property, so SetValue also writes the base entry
        // under the spaced name and ConnectionString reflects the change.
        CacheConnection = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "cachelocation")) {
        CacheLocation = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "cachemetadata")) {
        CacheMetadata = Convert.ToBoolean(value);
        return true;
      } else if (0 == _comparer.Compare(key, "cacheprovider")) {
        CacheProvider = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "file")) {
        File = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "firewallpassword")) {
        FirewallPassword = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "firewallport")) {
        FirewallPort = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "firewallserver")) {
        FirewallServer = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "firewalltype")) {
        FirewallType = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "firewalluser")) {
        FirewallUser = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "folder")) {
        Folder = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "library")) {
        Library = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "location")) {
        Location = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "logfile")) {
        Logfile = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "offline")) {
        Offline = Convert.ToBoolean(value);
        return true;
      } else if (0 == _comparer.Compare(key, "other")) {
        Other = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "password")) {
        Password = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "proxyauthscheme")) {
        ProxyAuthScheme = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "proxyautodetect")) {
        ProxyAutoDetect = Convert.ToBoolean(value);
        return true;
      } else if (0 == _comparer.Compare(key, "proxypassword")) {
        ProxyPassword = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "proxyport")) {
        ProxyPort = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "proxyserver")) {
        ProxyServer = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "proxyssltype")) {
        ProxySSLType = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "proxyuser")) {
        ProxyUser = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "pseudocolumns")) {
        PseudoColumns = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "querycache")) {
        QueryCache = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "readonly")) {
        Readonly = Convert.ToBoolean(value);
        return true;
      } else if (0 == _comparer.Compare(key, "rtk")) {
        RTK = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "sslcert")) {
        SSLCert = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "tables")) {
        Tables = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "timeout")) {
        Timeout = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "url")) {
        URL = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "user")) {
        User = Convert.ToString(value);
        return true;
      } else if (0 == _comparer.Compare(key, "verbosity")) {
        Verbosity = Convert.ToString(value);
        return true;
      } else if (ProviderUndocumentedPropertyList.Contains(key.ToLower())) {
        // Stored under the lowercase key in the separate dictionary. No base entry is written, so
        // the value does not appear in ConnectionString, and reading it back through the indexer
        // throws.
        UndocumentedProperties[key.ToLower()] = Convert.ToString(value);
        return true;
      }
      // A false result makes the indexer setter throw ArgumentException for the key.
      return false;
    }
  }
}

/*
 * Builds and parses Gmail connection strings by keeping each of 34 recognized options in two
 * places: a typed backing field, and a string entry in the base DbConnectionStringBuilder under
 * its spaced display name. Every property setter writes its field and then calls SetBaseValue, so
 * the base rendering uses names such as "Proxy SSL Type". Reads through the indexer go to
 * TryGetValue, which returns the typed property. Writes go to SetValue, which converts the value
 * and assigns the matching property. Both strip whitespace and compare case-insensitively. Names
 * outside the 34 options are accepted only if they are in a lazily built list of extra names, and
 * those values go into a separate dictionary instead of the base entries.
 */
using System;

using App.Pairs;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Drawing.Design;

namespace System.Data.RSSBus.Gmail
{
    /// <summary>
    /// Location is marked as the default property, the one property-grid style designers select
    /// first for this builder.
    /// </summary>
    [DefaultProperty("Location")]
    public class GmailConnectionStringBuilder : System.Data.Common.DbConnectionStringBuilder
    {
        /// <summary>
        /// Typed backing fields for the 34 options. Each mirrors a base entry under its display
        /// name, and the property setters, Clear and Remove keep the pair in step. Four are bool;
        /// the rest are strings, including port, timeout and cache duration values, which are kept
        /// as text exactly as assigned.
        /// </summary>
        private bool autoCache;
        private string cacheConnection;
        private string cacheLocation;
        private bool cacheMetadata;
        private string cacheProvider;
        private string firewallPassword;
        private string firewallPort;
        private string firewallServer;
        private string firewallType;
        private string firewallUser;
        private string keepAlive;
        private string location;
        private string logfile;
        private string oauthAccessToken;
        private string oauthClientId;
        private string oauthClientSecret;
        private bool offline;
        private string other;
        private string password;
        private string proxyAuthScheme;
        private bool proxyAutoDetect;
        private string proxyPassword;
        private string proxyPort;
        private string proxyServer;
        private string proxySSLType;
        private string proxyUser;
        private string pseudoColumns;
        private string queryCache;
        private string rtk;
        private string sslCert;
        private string tables;
        private string timeout;
        private string user;
        private string verbosity;
        /// <summary>
        /// Values for accepted extra option names, keyed by the lowercased, whitespace-free name.
        /// GetExtraProperties creates it on first use and Clear sets it back to null. SetValue
        /// never writes these values into the base entries, so they do not appear in
        /// ConnectionString.
        /// </summary>
        private Dictionary<string, string> extraProperties;
        /// <summary>
        /// Lazily filled list of extra option names that SetValue accepts. Unlike extraProperties,
        /// Clear does not reset it, so once loaded it is reused for the life of the builder.
        /// </summary>
        private List<string> extraPropertyNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="GmailConnectionStringBuilder"/> class.
        /// </summary>
        public GmailConnectionStringBuilder() : this("") { }

        /// <summary>
        /// Cached result of the Keys getter; null until the first read builds it.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<string> _keyNames = null;

        //object comparer for case-insensitive string comparisons
        private StringComparer _comparer = StringComparer.OrdinalIgnoreCase;

        /// <summary>
        /// Initializes a new instance of the <see cref="GmailConnectionStringBuilder"/> class.
        /// </summary>
        /// <param name="connString">The conn string.</param>
        public GmailConnectionStringBuilder(string connString): base()
        {
            // Clear runs first so every typed field holds its default before connString is parsed.
            // The base ConnectionString setter then routes each parsed pair back through this
            // class's overridden indexer, which fills the fields.
            Clear();
            // A null or empty connString is replaced by GetDefaultConnectionString, so a new
            // builder starts with the single entry Offline=False.
            ConnectionString = connString;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        public string ConnectionString
        {
            get
            {
                // The base produces this text from the entries SetBaseValue wrote, so keys carry
                // their spaces and bools appear as True or False, for example Auto Cache=True
                // after AutoCache is set.
                string ret = base.ConnectionString;
                return ret;
            }
            set
            {
                // Null and empty are treated alike: both fall back to the default string instead
                // of leaving the builder with no entries.
                bool hasConnectionString = !String.IsNullOrEmpty(value);
                if (!hasConnectionString)
                {
                    // The default string is computed before the base parses anything. Example:
                    // with Offline already true, assigning "" yields "Offline=True"; the base then
                    // clears, which resets the offline field to false, and the parsed pair sets it
                    // back to true. Offline therefore survives the reset.
                    base.ConnectionString = GetDefaultConnectionString();
                } else {
                    // Each keyword in value goes through the indexer setter, so any name SetValue
                    // rejects makes the assignment throw ArgumentException.
                    base.ConnectionString = value;
                }
            }
            
        }

        /// <summary>
        /// Builds the fallback string from the current Offline property. String.Format renders the
        /// bool as True or False, giving for example "Offline=False".
        /// </summary>
        public string GetDefaultConnectionString()
        {
            // Only Offline is included; every other option stays absent from the base entries
            // until it is set.
            string cs
                 = String.Format("Offline={0}", Offline);
            return cs;
        }
        /// <summary>
        /// The setter writes the field first and then the base entry; Convert.ToString inside
        /// SetBaseValue turns the bool into True or False.
        /// </summary>
        [Category("Caching")]
        [DisplayName("Auto Cache")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("The AutoCache property controls automatic caching of data.")]
        [DefaultValue(false)]
        public bool AutoCache { get => autoCache; set { autoCache = value; SetBaseValue("Auto Cache", value); } }

        /// <summary>
        /// A null assignment leaves the field null but stores an empty base entry, because
        /// Convert.ToString of a null object yields an empty string.
        /// </summary>
        [Description("The connection string for the cache.")]
        [DefaultValue("")]
        [Category("Caching")]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Cache Connection")]
        public string CacheConnection { get => cacheConnection; set { cacheConnection = value; SetBaseValue("Cache Connection", value); } }

        /// <summary>
        /// Stored as given; nothing here checks that the path exists or is well formed.
        /// </summary>
        [Description("Specifies the path and file name of the cache database.")]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Cache Location")]
        [Category("Caching")]
        [DefaultValue("")]
        public string CacheLocation { get => cacheLocation; set { cacheLocation = value; SetBaseValue("Cache Location", value); } }

        /// <summary>
        /// When set through the indexer, SetValue parses the value with Convert.ToBoolean, so text
        /// such as "true" or "FALSE" works while "1" or "yes" throws FormatException.
        /// </summary>
        [Description("Whether or not to cache the table metadata.")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Caching")]
        [DisplayName("Cache Metadata")]
        [DefaultValue(false)]
        public bool CacheMetadata { get => cacheMetadata; set { cacheMetadata = value; SetBaseValue("Cache Metadata", value); } }

        /// <summary>
        /// Plain string option; the provider name is stored as given and not resolved here.
        /// </summary>
        [Category("Caching")]
        [DisplayName("Cache Provider")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("The name of the provider to be used to cache data.")]
        [DefaultValue("")]
        public string CacheProvider { get => cacheProvider; set { cacheProvider = value; SetBaseValue("Cache Provider", value); } }

        /// <summary>
        /// PasswordPropertyText only masks the value in property displays; the base entry holds the
        /// same text as the field.
        /// </summary>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Firewall")]
        [Description("A password, if authentication is required to connect through a firewall.")]
        [DisplayName("Firewall Password")]
        [PasswordPropertyText(true)]
        public string FirewallPassword { get => firewallPassword; set { firewallPassword = value; SetBaseValue("Firewall Password", value); } }

        /// <summary>
        /// Kept as a string, so a value such as "8080" is stored as text and is never checked to be
        /// numeric.
        /// </summary>
        [DisplayName("Firewall Port")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Firewall")]
        [Description("The TCP port for the firewall FirewallServer -- see the description of the FirewallServer option for details.")]
        [DefaultValue("")]
        public string FirewallPort { get => firewallPort; set { firewallPort = value; SetBaseValue("Firewall Port", value); } }

        [DisplayName("Firewall Server")]
        [Description("Specify a firewall name or IP address to authenticate requested connections, if necessary.")]
        [Category("Firewall")]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        public string FirewallServer { get => firewallServer; set { firewallServer = value; SetBaseValue("Firewall Server", value); } }

        /// <summary>
        /// CandidateValue offers TUNNEL, SOCKS4 and SOCKS5 as choices, but the setter stores any
        /// string it is given.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(GmailConnectionStringBuilderConverter))]
        [DefaultValue("")]
        [Description("The type of firewall to connect through.")]
        [Category("Firewall")]
        [DisplayName("Firewall Type")]
        [CandidateValue("TUNNEL,SOCKS4,SOCKS5")]
        public string FirewallType { get => firewallType; set { firewallType = value; SetBaseValue("Firewall Type", value); } }

        [DefaultValue("")]
        [Description("The user name to authenticate with the firewall.")]
        [DisplayName("Firewall User")]
        [Category("Firewall")]
        [RefreshProperties(RefreshProperties.All)]
        public string FirewallUser { get => firewallUser; set { firewallUser = value; SetBaseValue("Firewall User", value); } }

        /// <summary>
        /// Held as a string, not a bool, with "True" as its default. SetValue uses Convert.ToString
        /// here, so a bool true becomes "True" and "yes" is kept as "yes".
        /// </summary>
        [Category("")]
        [DefaultValue("True")]
        [DisplayName("Keep Alive")]
        [Description("The IMAP connection should be kept alive when this value is true.")]
        [RefreshProperties(RefreshProperties.All)]
        public string KeepAlive { get => keepAlive; set { keepAlive = value; SetBaseValue("Keep Alive", value); } }

        /// <summary>
        /// FolderSelector is registered as the UITypeEditor for this property; the setter itself
        /// stores whatever path text it receives.
        /// </summary>
        [Editor(typeof(FolderSelector), typeof(UITypeEditor))]
        [Description("A path to the directory that contains the schema files defining tables, views, and stored procedures.")]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Schema")]
        [DisplayName("Location")]
        public string Location { get => location; set { location = value; SetBaseValue("Location", value); } }

        /// <summary>
        /// FileSelector is registered as the UITypeEditor for choosing the log file path.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("Logging")]
        [DisplayName("Logfile")]
        [Description("A path to the log file.")]
        [DefaultValue("")]
        [Editor(typeof(FileSelector), typeof(UITypeEditor))]
        public string Logfile { get => logfile; set { logfile = value; SetBaseValue("Logfile", value); } }

        /// <summary>
        /// Stored and rendered as ordinary text like the other string options.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("OAuth")]
        [Description("The access token, required for OAuth authentication with Gmail.")]
        [DisplayName("OAuth Access Token")]
        [DefaultValue("")]
        public string OAuthAccessToken { get => oauthAccessToken; set { oauthAccessToken = value; SetBaseValue("OAuth Access Token", value); } }

        [DisplayName("OAuth Client Id")]
        [DefaultValue("")]
        [Category("OAuth")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("The client Id obtained during application registration.")]
        public string OAuthClientId { get => oauthClientId; set { oauthClientId = value; SetBaseValue("OAuth Client Id", value); } }

        [Description("The client secret obtained during application registration.")]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("OAuth Client Secret")]
        [Category("OAuth")]
        [DefaultValue("")]
        public string OAuthClientSecret { get => oauthClientSecret; set { oauthClientSecret = value; SetBaseValue("OAuth Client Secret", value); } }

        /// <summary>
        /// Besides its own entry, this value is what GetDefaultConnectionString reads when an empty
        /// connection string is assigned.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Category("Caching")]
        [DefaultValue(false)]
        [Description("Use offline mode to get the data from the cache instead of the live source.")]
        [DisplayName("Offline")]
        public bool Offline { get => offline; set { offline = value; SetBaseValue("Offline", value); } }

        /// <summary>
        /// Stored as one string value under the single key Other; nothing here splits it into
        /// separate options.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Description("The other parameters necessary to connect to a data source, such as user name and password, when applicable.")]
        [DisplayName("Other")]
        [DefaultValue("")]
        [Category("")]
        public string Other { get => other; set { other = value; SetBaseValue("Other", value); } }

        [DefaultValue("")]
        [Category("Authentication")]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Password")]
        [PasswordPropertyText(true)]
        [MyBrowsable]
        [Description("The password of the Gmail account used to authenticate.")]
        public string Password { get => password; set { password = value; SetBaseValue("Password", value); } }

        /// <summary>
        /// CandidateValue lists the offered schemes, but any string is accepted and stored.
        /// </summary>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(GmailConnectionStringBuilderConverter))]
        [DisplayName("Proxy Auth Scheme")]
        [CandidateValue("BASIC,DIGEST,NONE,NTLM,PROPRIETARY")]
        [Category("Proxy")]
        [Description("The proxy server authorization scheme (default: BASIC).")]
        public string ProxyAuthScheme { get => proxyAuthScheme; set { proxyAuthScheme = value; SetBaseValue("Proxy Auth Scheme", value); } }

        /// <summary>
        /// Defaults to true, unlike the other three bool options. Clear and Remove both restore
        /// true.
        /// </summary>
        [DisplayName("Proxy Auto Detect")]
        [Category("Proxy")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("This indicates whether to use the default system proxy settings or not. Set ProxyAutoDetect to FALSE to use custom proxy settings. This  takes precedence over other proxy settings.")]
        public bool ProxyAutoDetect { get => proxyAutoDetect; set { proxyAutoDetect = value; SetBaseValue("Proxy Auto Detect", value); } }

        [PasswordPropertyText(true)]
        [Category("Proxy")]
        [DisplayName("Proxy Password")]
        [Description("A password, if authenticating with a proxy server.")]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        public string ProxyPassword { get => proxyPassword; set { proxyPassword = value; SetBaseValue("Proxy Password", value); } }

        /// <summary>
        /// Kept as text; when the field is empty, no base entry for it exists.
        /// </summary>
        [Description("The TCP port for the proxy ProxyServer (default: 80).")]
        [DefaultValue("")]
        [Category("Proxy")]
        [DisplayName("Proxy Port")]
        [RefreshProperties(RefreshProperties.All)]
        public string ProxyPort { get => proxyPort; set { proxyPort = value; SetBaseValue("Proxy Port", value); } }

        [DefaultValue("")]
        [DisplayName("Proxy Server")]
        [Description("If a proxy server is given, then the HTTP request is sent to the proxy instead of the specified server.")]
        [Category("Proxy")]
        [RefreshProperties(RefreshProperties.All)]
        public string ProxyServer { get => proxyServer; set { proxyServer = value; SetBaseValue("Proxy Server", value); } }

        /// <summary>
        /// Like the other candidate-valued options, the listed values are offered choices and are
        /// not enforced by the setter.
        /// </summary>
        [CandidateValue("AUTO,ALWAYS,NEVER,TUNNEL")]
        [DefaultValue("")]
        [Description("The SSL type to use when connecting to the proxy server (default: AUTO).")]
        [TypeConverter(typeof(GmailConnectionStringBuilderConverter))]
        [DisplayName("Proxy SSL Type")]
        [Category("Proxy")]
        [RefreshProperties(RefreshProperties.All)]
        public string ProxySSLType { get => proxySSLType; set { proxySSLType = value; SetBaseValue("Proxy SSL Type", value); } }

        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Proxy User")]
        [Description("A user name, if authentication is to be used for the proxy.")]
        [DefaultValue("")]
        [Category("Proxy")]
        public string ProxyUser { get => proxyUser; set { proxyUser = value; SetBaseValue("Proxy User", value); } }

        /// <summary>
        /// A string rather than a bool, so any text given is kept unchanged.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
        [Category("")]
        [Description("Indicates whether or not to include pseudo columns as columns to the table.")]
        [DisplayName("Pseudo Columns")]
        public string PseudoColumns { get => pseudoColumns; set { pseudoColumns = value; SetBaseValue("Pseudo Columns", value); } }

        /// <summary>
        /// A duration held as a string; the value is not parsed into a number here.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("")]
        [Description("The time duration, in seconds, for which the in-memory cached data is reused.")]
        [DisplayName("Query Cache")]
        [Category("Caching")]
        public string QueryCache { get => queryCache; set { queryCache = value; SetBaseValue("Query Cache", value); } }

        [DefaultValue("")]
        [Category("")]
        [Description("The runtime key used for licensing.")]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("RTK")]
        public string RTK { get => rtk; set { rtk = value; SetBaseValue("RTK", value); } }

        /// <summary>
        /// Stored exactly as given, with no parsing of certificate content in this class.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Description("The certificate to be accepted from the server when connecting using SSL.")]
        [Category("")]
        [DefaultValue("")]
        [DisplayName("SSL Cert")]
        public string SSLCert { get => sslCert; set { sslCert = value; SetBaseValue("SSL Cert", value); } }

        /// <summary>
        /// The comma list stays one string; this class never splits it into table names.
        /// </summary>
        [DefaultValue("")]
        [Category("Schema")]
        [Description("Comma-separated list of tables to be listed. For example: Tables=TableA,TableB,TableC.")]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Tables")]
        public string Tables { get => tables; set { tables = value; SetBaseValue("Tables", value); } }

        /// <summary>
        /// Kept as a string, so "30" and "abc" are stored alike.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Description("A timeout for the adapter.")]
        [DisplayName("Timeout")]
        [DefaultValue("")]
        [Category("")]
        public string Timeout { get => timeout; set { timeout = value; SetBaseValue("Timeout", value); } }

        [Description("The user of the Gmail account. This field is used to authenticate the user.")]
        [DefaultValue("")]
        [DisplayName("User")]
        [MyBrowsable]
        [Category("Authentication")]
        [RefreshProperties(RefreshProperties.All)]
        public string User { get => user; set { user = value; SetBaseValue("User", value); } }

        /// <summary>
        /// Default is the string "1", restored by both Clear and Remove.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Verbosity")]
        [Category("Logging")]
        [Description("The verbosity level that determines the amount of detail included in the log file.")]
        [DefaultValue("1")]
        public string Verbosity { get => verbosity; set { verbosity = value; SetBaseValue("Verbosity", value); } }


        /// <summary>
        /// Gets or sets the <see cref="System.Object"/> with the specified key.
        /// </summary>
        /// <value></value>
        public override object this[string key]
        {
            get
            {
                // Lookup goes through the overridden TryGetValue, so key whitespace and case do
                // not matter.
                object value = null;
                // Bool options come back boxed as bool and the rest as string, taken from the
                // typed properties rather than the base text. Extra names that SetValue accepts
                // are not found here, so reading "Culture" throws even after it was set.
                if (TryGetValue(key, out value))
                    return value;
                else
                    throw KeywordNotSupported(key);
            }
            set
            {
                // SetValue returns false only when neither a typed option nor an extra name
                // matched; in that case this setter throws ArgumentException.
                bool success = SetValue(key, value);
                if (!success)
                    throw KeywordNotSupported(key);
            }
        }
        #endregion

        /// <summary>
        /// The base entries, the typed fields and the extra-option dictionary are reset here. The
        /// defaults must stay identical to the DefaultValue attributes and to the values assigned
        /// in Remove. Otherwise the grid would show a freshly cleared builder as modified.
        /// </summary>
        public override void Clear()
        {
            // Drops every base entry. The field resets below assign the fields directly instead of
            // going through the properties, so after Clear the rendered ConnectionString is empty.
            base.Clear();
            autoCache = false;
            cacheConnection = "";
            cacheLocation = "";
            cacheMetadata = false;
            cacheProvider = "";
            firewallPassword = "";
            firewallPort = "";
            firewallServer = "";
            firewallType = "";
            firewallUser = "";
            keepAlive = "True";
            location = "";
            logfile = "";
            oauthAccessToken = "";
            oauthClientId = "";
            oauthClientSecret = "";
            offline = false;
            other = "";
            password = "";
            proxyAuthScheme = "";
            proxyAutoDetect = true;
            proxyPassword = "";
            proxyPort = "";
            proxyServer = "";
            proxySSLType = "";
            proxyUser = "";
            pseudoColumns = "";
            queryCache = "";
            rtk = "";
            sslCert = "";
            tables = "";
            timeout = "";
            user = "";
            verbosity = "1";
            // Only the extra values are discarded; extraPropertyNames stays cached and is not
            // reloaded.
            extraProperties = null;
        }

        /// <summary>
        /// Gets an <see cref="System.Collections.ICollection"/> containing the keys in the <see cref="GmailConnectionStringBuilder"/>.
        /// </summary>
        /// <value></value>
        public override System.Collections.ICollection Keys
        {
            get
            {
                // Built once per instance and reused. Extra option names never appear in this
                // list.
                if (_keyNames == null)
                {
                    // Display names with spaces, matching the base entry keys that SetBaseValue
                    // writes. Their order follows the typed fields.
                    List<string> keys = new List<string>();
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
                    keys.Add("Keep Alive");
                    keys.Add("Location");
                    keys.Add("Logfile");
                    keys.Add("OAuth Access Token");
                    keys.Add("OAuth Client Id");
                    keys.Add("OAuth Client Secret");
                    keys.Add("Offline");
                    keys.Add("Other");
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
                    keys.Add("RTK");
                    keys.Add("SSL Cert");
                    keys.Add("Tables");
                    keys.Add("Timeout");
                    keys.Add("User");
                    keys.Add("Verbosity");
                    // ReadOnlyCollection wraps a copied array, so callers cannot alter the cached
                    // list.
                    _keyNames = new System.Collections.ObjectModel.ReadOnlyCollection<string>(keys.ToArray());
                }
                return _keyNames;
            }
        }

        /// <summary>
        /// Removes the entry with the specified key from the <see cref="GmailConnectionStringBuilder"/> instance.
        /// </summary>
        /// <param name="key">The key of the key/value pair to be removed from the connection string in this <see cref="GmailConnectionStringBuilder"/>.</param>
        /// <returns>
        /// true if the key existed within the connection string and was removed; false if the key did not exist.
        /// </returns>
        public override bool Remove(string key)
        {
            // Each branch needs both a case-insensitive match on the spaced display name and a
            // successful base.Remove. If the entry is absent, base.Remove returns false and the
            // chain moves on. No whitespace is stripped here, so "AutoCache" matches no branch
            // even though SetValue accepts it.
            if (_comparer.Compare(key, "Auto Cache") == 0 && base.Remove(key))
            {
                autoCache = false;
                return true;
            }
            else if (_comparer.Compare(key, "Cache Connection") == 0 && base.Remove(key))
            {
                cacheConnection = "";
                return true;
            }
            else if (_comparer.Compare(key, "Cache Location") == 0 && base.Remove(key))
            {
                cacheLocation = "";
                return true;
            }
            else if (_comparer.Compare(key, "Cache Metadata") == 0 && base.Remove(key))
            {
                cacheMetadata = false;
                return true;
            }
            else if (_comparer.Compare(key, "Cache Provider") == 0 && base.Remove(key))
            {
                cacheProvider = "";
                return true;
            }
            else if (_comparer.Compare(key, "Firewall Password") == 0 && base.Remove(key))
            {
                firewallPassword = "";
                return true;
            }
            else if (_comparer.Compare(key, "Firewall Port") == 0 && base.Remove(key))
            {
                firewallPort = "";
                return true;
            }
            else if (_comparer.Compare(key, "Firewall Server") == 0 && base.Remove(key))
            {
                firewallServer = "";
                return true;
            }
            else if (_comparer.Compare(key, "Firewall Type") == 0 && base.Remove(key))
            {
                firewallType = "";
                return true;
            }
            else if (_comparer.Compare(key, "Firewall User") == 0 && base.Remove(key))
            {
                firewallUser = "";
                return true;
            }
            else if (_comparer.Compare(key, "Keep Alive") == 0 && base.Remove(key))
            {
                // Removal restores "True" rather than an empty string, matching the default in
                // Clear.
                keepAlive = "True";
                return true;
            }
            else if (_comparer.Compare(key, "Location") == 0 && base.Remove(key))
            {
                location = "";
                return true;
            }
            else if (_comparer.Compare(key, "Logfile") == 0 && base.Remove(key))
            {
                logfile = "";
                return true;
            }
            else if (_comparer.Compare(key, "OAuth Access Token") == 0 && base.Remove(key))
            {
                oauthAccessToken = "";
                return true;
            }
            else if (_comparer.Compare(key, "OAuth Client Id") == 0 && base.Remove(key))
            {
                oauthClientId = "";
                return true;
            }
            else if (_comparer.Compare(key, "OAuth Client Secret") == 0 && base.Remove(key))
            {
                oauthClientSecret = "";
                return true;
            }
            else if (_comparer.Compare(key, "Offline") == 0 && base.Remove(key))
            {
                offline = false;
                return true;
            }
            else if (_comparer.Compare(key, "Other") == 0 && base.Remove(key))
            {
                other = "";
                return true;
            }
            else if (_comparer.Compare(key, "Password") == 0 && base.Remove(key))
            {
                password = "";
                return true;
            }
            else if (_comparer.Compare(key, "Proxy Auth Scheme") == 0 && base.Remove(key))
            {
                proxyAuthScheme = "";
                return true;
            }
            else if (_comparer.Compare(key, "Proxy Auto Detect") == 0 && base.Remove(key))
            {
                // Removal restores true, the same value Clear sets.
                proxyAutoDetect = true;
                return true;
            }
            else if (_comparer.Compare(key, "Proxy Password") == 0 && base.Remove(key))
            {
                proxyPassword = "";
                return true;
            }
            else if (_comparer.Compare(key, "Proxy Port") == 0 && base.Remove(key))
            {
                proxyPort = "";
                return true;
            }
            else if (_comparer.Compare(key, "Proxy Server") == 0 && base.Remove(key))
            {
                proxyServer = "";
                return true;
            }
            else if (_comparer.Compare(key, "Proxy SSL Type") == 0 && base.Remove(key))
            {
                proxySSLType = "";
                return true;
            }
            else if (_comparer.Compare(key, "Proxy User") == 0 && base.Remove(key))
            {
                proxyUser = "";
                return true;
            }
            else if (_comparer.Compare(key, "Pseudo Columns") == 0 && base.Remove(key))
            {
                pseudoColumns = "";
                return true;
            }
            else if (_comparer.Compare(key, "Query Cache") == 0 && base.Remove(key))
            {
                queryCache = "";
                return true;
            }
            else if (_comparer.Compare(key, "RTK") == 0 && base.Remove(key))
            {
                rtk = "";
                return true;
            }
            else if (_comparer.Compare(key, "SSL Cert") == 0 && base.Remove(key))
            {
                sslCert = "";
                return true;
            }
            else if (_comparer.Compare(key, "Tables") == 0 && base.Remove(key))
            {
                tables = "";
                return true;
            }
            else if (_comparer.Compare(key, "Timeout") == 0 && base.Remove(key))
            {
                timeout = "";
                return true;
            }
            else if (_comparer.Compare(key, "User") == 0 && base.Remove(key))
            {
                user = "";
                return true;
            }
            else if (_comparer.Compare(key, "Verbosity") == 0 && base.Remove(key))
            {
                // Removal restores "1", the same string Clear sets.
                verbosity = "1";
                return true;
            }
            // Reached for unknown names, for extra option names, and for known names that have no
            // base entry. The field and extraProperties are left unchanged.
            return false;
        }

        /// <summary>
        /// Creates the exception for an unsupported keyword.
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        /// <returns>Exception.</returns>
        private Exception KeywordNotSupported(string keyword)
        {
            // Only creates the exception; both indexer accessors throw what this returns, with the
            // keyword quoted in the message.
            Exception e = new ArgumentException(string.Format("Keyword not supported '{0}'", keyword));
            return e;
        }

        /// <summary>
        /// Stores the value of the specified field in the underlying connection string.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        private void SetBaseValue(string fieldName, object value)
        {
            // Writes through the base indexer instead of the override, so no key normalization or
            // SetValue call happens here. Bools become True or False, and null becomes an empty
            // string.
            base[fieldName] = Convert.ToString(value);
        }

        /// <summary>
        /// Tries the get value.
        /// </summary>
        /// <param name="key">The keyword.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool TryGetValue(string key, out object value)
        {
            // Every run of whitespace is removed first. For example, "Proxy SSL Type" becomes
            // "ProxySSLType", which matches "proxyssltype" under OrdinalIgnoreCase. A null key
            // makes Regex.Replace throw ArgumentNullException.
            key = Regex.Replace(key, @"\s+", String.Empty);
            // Set before the checks so that a miss returns false with value null.
            value = null;
            // Values are read from the typed properties, not the base entries, so a bool reads
            // back as bool rather than its stored text.
            if (_comparer.Compare(key, "autocache") == 0)
            {
                value = AutoCache;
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
            
            if (_comparer.Compare(key, "keepalive") == 0)
            {
                value = KeepAlive;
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
            
            // Extra option names also end here with false; their values are reachable only through
            // GetExtraProperties.
            return false;
        }

        /// <summary>
        /// Creates the dictionary on first request, so after Clear it returns a new empty one. Keys
        /// are the lowercased, whitespace-free names that SetValue uses.
        /// </summary>
        internal Dictionary<string, string> GetExtraProperties()
        {
            if (extraProperties == null)
            {
                extraProperties = new Dictionary<string, string>();
            }
            return extraProperties;
        }

        /// <summary>
        /// Built once: first the default names, then each entry that ApiHelper.S returns for the
        /// "UndocumentedProperties" setting with a comma argument.
        /// </summary>
        private List<string> GetExtraPropertyNames()
        {
            if (extraPropertyNames == null)
            {
                extraPropertyNames = GetDefaultExtraPropertyNames();
                // Load ExtendedProperties
                string extendedProperties = GlobalSettings.Config.y("UndocumentedProperties");
                // An absent or empty setting leaves only the four default names.
                if (!String.IsNullOrEmpty(extendedProperties))
                {
                    string[] props = ApiHelper.S(extendedProperties, true, ",");
                    for (int i = 0; i < props.Length; i++)
                    {
                        string p = props[i];
                        // Normalized the same way SetValue normalizes keywords, so " Max Rows "
                        // becomes "maxrows" and can match a lookup on "MaxRows".
                        string key = Regex.Replace(p.ToLower(), @"\s+", String.Empty);
                        // Duplicates are not filtered out; a repeated name only adds another list
                        // item, which Contains treats the same.
                        extraPropertyNames.Add(key);
                    }
                }
            }
            return extraPropertyNames;
        }

        private static List<string> GetDefaultExtraPropertyNames()
        {
            // Stored lowercase without spaces, the form SetValue compares against after it strips
            // and lowercases a keyword.
            List<string> props = new List<string>(new string[] { "culture", "ignoretypes", "maxprecision", "initiateoauth" });
            return props;
        }
        
        /// <summary>
        /// Sets the value of the specified keyword.
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the keyword is supported; otherwise, <c>false</c>.</returns>
        private bool SetValue(string keyword, object value)
        {
            // Normalization mirrors TryGetValue. Each typed branch converts the value and assigns
            // it through the property, so both the field and the base entry are written. For
            // example, "Proxy Auto Detect" with "false" leaves proxyAutoDetect false and writes
            // base entry Proxy Auto Detect=False.
            keyword = Regex.Replace(keyword, @"\s+", String.Empty);
            if (_comparer.Compare(keyword, "autocache") == 0)
            {
                // Convert.ToBoolean accepts bool values and the strings True or False in any case.
                // Strings such as "1" or "yes" throw FormatException, which escapes through the
                // indexer; null becomes false.
                AutoCache = Convert.ToBoolean(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "cacheconnection") == 0)
            {
                // Convert.ToString of null yields an empty string, so string options set through
                // the indexer never receive null.
                CacheConnection = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "cachelocation") == 0)
            {
                CacheLocation = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "cachemetadata") == 0)
            {
                CacheMetadata = Convert.ToBoolean(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "cacheprovider") == 0)
            {
                CacheProvider = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "firewallpassword") == 0)
            {
                FirewallPassword = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "firewallport") == 0)
            {
                FirewallPort = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "firewallserver") == 0)
            {
                FirewallServer = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "firewalltype") == 0)
            {
                FirewallType = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "firewalluser") == 0)
            {
                FirewallUser = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "keepalive") == 0)
            {
                // Converted as text, not parsed as a bool, so any value is accepted.
                KeepAlive = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "location") == 0)
            {
                Location = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "logfile") == 0)
            {
                Logfile = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "oauthaccesstoken") == 0)
            {
                OAuthAccessToken = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "oauthclientid") == 0)
            {
                OAuthClientId = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "oauthclientsecret") == 0)
            {
                OAuthClientSecret = Convert.ToString(value);
                return true;
            }
            
            // Same bool parsing as the other bool options, so the "Offline=False" pair from the
            // default string parses cleanly.
            if (_comparer.Compare(keyword, "offline") == 0)
            {
                Offline = Convert.ToBoolean(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "other") == 0)
            {
                Other = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "password") == 0)
            {
                Password = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "proxyauthscheme") == 0)
            {
                ProxyAuthScheme = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "proxyautodetect") == 0)
            {
                // A value such as "false" turns off auto detection; non-bool text throws
                // FormatException.
                ProxyAutoDetect = Convert.ToBoolean(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "proxypassword") == 0)
            {
                ProxyPassword = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "proxyport") == 0)
            {
                ProxyPort = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "proxyserver") == 0)
            {
                ProxyServer = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "proxyssltype") == 0)
            {
                ProxySSLType = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "proxyuser") == 0)
            {
                ProxyUser = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "pseudocolumns") == 0)
            {
                PseudoColumns = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "querycache") == 0)
            {
                QueryCache = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "rtk") == 0)
            {
                RTK = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "sslcert") == 0)
            {
                SSLCert = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "tables") == 0)
            {
                Tables = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "timeout") == 0)
            {
                // Kept as text, so a number passed in is stored in its string form, such as "30".
                Timeout = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "user") == 0)
            {
                User = Convert.ToString(value);
                return true;
            }
            
            if (_comparer.Compare(keyword, "verbosity") == 0)
            {
                Verbosity = Convert.ToString(value);
                return true;
            }
            
            // Checked only after every typed name, so a typed option is never captured as an
            // extra. For example, "Max Precision" with "10" becomes keyword "MaxPrecision",
            // matches "maxprecision", and is stored in extraProperties with no base entry.
            if (GetExtraPropertyNames().Contains(keyword.ToLower()))
            {
                // A repeated name overwrites the earlier value under the same lowercase key.
                GetExtraProperties()[keyword.ToLower()] = Convert.ToString(value);
                return true;
            }
            
            // Returning false makes the indexer setter throw ArgumentException for this keyword.
            return false;
        }
    }
}

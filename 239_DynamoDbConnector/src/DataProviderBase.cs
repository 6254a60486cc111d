/*
 * Builds a connection builder from string settings read out of the ConnectionSettings context,
 * then walks rows read from an XML document and writes each row's column values back into that
 * same context as named properties. ReleaseResources clears earlier state, and Connect calls it
 * before it rebuilds the builder's settings. ApplyConfigValues dereferences connectionBuilder
 * without a null check, so Connect must have run first. Each processed row ends with the virtual
 * OnConfigured hook, which subclasses can override.
 */
using System;

namespace DynamoDbConnector
{
    /// <summary>
    /// Holds the settings context, the builder and two lookup maps: SettingNames drives the generic
    /// loop in Connect, and SettingsMap drives the column loop in ApplyConfigValues.
    /// </summary>
    internal abstract class DataProviderBase
    {
        /// <summary>
        /// Each call is guarded by a null check, so this can run before any connection or builder
        /// exists, as it does on the first Connect. The fields themselves are not set to null, so
        /// Connect reuses the same builder object.
        /// </summary>
        protected internal void ReleaseResources()
        {
            lastError = null;
            if (connection != null)
            {
                connection.O();
            }
            if (connectionBuilder != null)
            {
                connectionBuilder.Z();
            }
        }
        protected internal void Connect()
        {
            // Cleanup runs first so that a repeated Connect starts from the released state. A new
            // builder is created only while the field is still null.
            ReleaseResources();
            if (connectionBuilder == null)
            {
                connectionBuilder = new ConnectionStringBuilder();
            }
            // Each optional setting is read by key from the context and passed on only when it is
            // neither null nor empty, so a missing key leaves the builder untouched for that
            // setting.
            var recordToFile = ConnectionSettings.Qc("recordtofile");
            if (!ConnectorUtils.IsNullOrEmpty(recordToFile))
            {
                connectionBuilder.RB("RecordToFile=\"" + recordToFile + "\"");
            }
            connectionBuilder.RB("UserAgent=MelmeTro Data Provider Engine - www.melmetro.com");
            // When the platform check reports the HTTP client as unsupported, the context is
            // adjusted as well and the builder is told to use the platform client.
            if (ConnectorUtils.IsPlatformHttpClientUnsupported())
            {
                ConnectorUtils.ApplyPlatformHttpClient(ConnectionSettings, null);
                connectionBuilder.RB("UsePlatformHTTPClient=true");
            }
            connectionBuilder.E(ConnectionSettings.Qc("accesskey"));
            connectionBuilder.RE(ConnectionSettings.Qc("secretkey"));
            // Matching is case-insensitive, so "UK" and "uk" choose the same code. Any other
            // value, including an empty one, makes no RR call at all.
            var locale = ConnectionSettings.Qc("locale");
            if (StringHelper.EqualsIgnoreCase(locale, "us"))
            {
                connectionBuilder.RR(0);
            }
            else if (StringHelper.EqualsIgnoreCase(locale, "fr"))
            {
                connectionBuilder.RR(4);
            }
            else if (StringHelper.EqualsIgnoreCase(locale, "ca"))
            {
                connectionBuilder.RR(5);
            }
            else if (StringHelper.EqualsIgnoreCase(locale, "de"))
            {
                connectionBuilder.RR(2);
            }
            else if (StringHelper.EqualsIgnoreCase(locale, "jp"))
            {
                connectionBuilder.RR(3);
            }
            else if (StringHelper.EqualsIgnoreCase(locale, "uk"))
            {
                connectionBuilder.RR(1);
            }
            var timeout = ConnectionSettings.Qc("timeout");
            if (!ConnectorUtils.IsNullOrEmpty(timeout))
            {
                // The timeout text is parsed as an integer and then narrowed with a cast to int.
                connectionBuilder.Ry((int)NumberParser.ParseInt(timeout));
            }
            // Every proxy_* setting is read only when proxy_server is set. Without a server, the
            // port, user, password, scheme, token and SSL type are ignored even if present.
            var proxyServer = ConnectionSettings.Qc("proxy_server");
            if (!ConnectorUtils.IsNullOrEmpty(proxyServer))
            {
                connectionBuilder.y();
                connectionBuilder.t(proxyServer);
                var proxyPort = ConnectionSettings.Qc("proxy_port");
                if (!ConnectorUtils.IsNullOrEmpty(proxyPort))
                {
                    connectionBuilder.C((int)NumberParser.ParseInt(proxyPort));
                }
                var proxyUser = ConnectionSettings.Qc("proxy_user");
                if (!ConnectorUtils.IsNullOrEmpty(proxyUser))
                {
                    connectionBuilder.Z(proxyUser);
                }
                var proxyPassword = ConnectionSettings.Qc("proxy_password");
                if (!ConnectorUtils.IsNullOrEmpty(proxyPassword))
                {
                    connectionBuilder.j(proxyPassword);
                }
                var proxyAuthScheme = ConnectionSettings.Qc("proxy_authscheme");
                // Scheme names other than the four listed are skipped without error, and the same
                // holds for unknown SSL types below.
                if (!ConnectorUtils.IsNullOrEmpty(proxyAuthScheme))
                {
                    if (StringHelper.EqualsIgnoreCase(proxyAuthScheme, "BASIC"))
                    {
                        connectionBuilder.O(0);
                    }
                    else if (StringHelper.EqualsIgnoreCase(proxyAuthScheme, "DIGEST"))
                    {
                        connectionBuilder.O(1);
                    }
                    else if (StringHelper.EqualsIgnoreCase(proxyAuthScheme, "NTLM"))
                    {
                        connectionBuilder.O(4);
                    }
                    else if (StringHelper.EqualsIgnoreCase(proxyAuthScheme, "PROPRIETARY"))
                    {
                        connectionBuilder.O(2);
                    }
                }
                var proxyAuthToken = ConnectionSettings.Qc("proxy_authtoken");
                if (!ConnectorUtils.IsNullOrEmpty(proxyAuthToken))
                {
                    connectionBuilder.RB("ProxyAuthorization=" + proxyAuthToken);
                }
                var proxySslType = ConnectionSettings.Qc("proxy_ssltype");
                if (!ConnectorUtils.IsNullOrEmpty(proxySslType))
                {
                    if (StringHelper.EqualsIgnoreCase(proxySslType, "ALWAYS"))
                    {
                        connectionBuilder.u(1);
                    }
                    else if (StringHelper.EqualsIgnoreCase(proxySslType, "NEVER"))
                    {
                        connectionBuilder.u(2);
                    }
                    else if (StringHelper.EqualsIgnoreCase(proxySslType, "TUNNEL"))
                    {
                        connectionBuilder.u(3);
                    }
                }
            }
            // Firewall settings follow the same pattern as the proxy ones and are read only when
            // firewall_server is non-empty. firewall_type accepts TUNNEL, SOCKS4 or SOCKS5,
            // matched case-insensitively.
            var firewallServer = ConnectionSettings.Qc("firewall_server");
            if (!ConnectorUtils.IsNullOrEmpty(firewallServer))
            {
                connectionBuilder.P();
                connectionBuilder.y(firewallServer);
                var firewallPassword = ConnectionSettings.Qc("firewall_password");
                if (!ConnectorUtils.IsNullOrEmpty(firewallPassword))
                {
                    connectionBuilder.q(firewallPassword);
                }
                var firewallPort = ConnectionSettings.Qc("firewall_port");
                if (!ConnectorUtils.IsNullOrEmpty(firewallPort))
                {
                    connectionBuilder.A(NumberParser.ParseIntOrDefault(firewallPort));
                }
                var firewallUser = ConnectionSettings.Qc("firewall_user");
                if (!ConnectorUtils.IsNullOrEmpty(firewallUser))
                {
                    connectionBuilder.l(firewallUser);
                }
                var firewallType = ConnectionSettings.Qc("firewall_type");
                if (!ConnectorUtils.IsNullOrEmpty(firewallType))
                {
                    if (StringHelper.EqualsIgnoreCase(firewallType, "TUNNEL"))
                    {
                        connectionBuilder.R(1);
                    }
                    else if (StringHelper.EqualsIgnoreCase(firewallType, "SOCKS4"))
                    {
                        connectionBuilder.R(2);
                    }
                    else if (StringHelper.EqualsIgnoreCase(firewallType, "SOCKS5"))
                    {
                        connectionBuilder.R(3);
                    }
                }
            }
            // For each key in SettingNames, the context value is read under that key and passed to
            // the builder under the name stored for the key. Keys with empty values are skipped.
            for (var settings = SettingNames.y(); settings.LB(); )
            {
                var settingKey = (string)settings.Lc();
                var settingName = (string)SettingNames.P(settingKey);
                var settingValue = ConnectionSettings.Qc(settingKey);
                if (!ConnectorUtils.IsNullOrEmpty(settingValue))
                {
                    if (StringHelper.EqualsIgnoreCase(settingName, "SearchIndex"))
                    {
                        // A SearchIndex value is upper-cased before it is looked up in the map.
                        // For example, "books" is looked up as "BOOKS", and the mapped entry
                        // replaces the text.
                        settingValue = (string)AmazonItemSearch.Map.P((System.String)settingValue.ToUpper());
                    }
                    connectionBuilder.M(settingName, settingValue);
                }
            }
            // The internalconfig entries are passed in index order, starting at 0, after every
            // other setting has been applied.
            if (ConnectionSettings.QJ("internalconfig") > 0)
            {
                var configCount = ConnectionSettings.LU().LL("internalconfig");
                for (var i = 0; i < configCount; i++)
                {
                    connectionBuilder.RB((System.String)ConnectionSettings.QY("internalconfig", i));
                }
            }
        }
        /// <summary>
        /// Only runs the row loop when SettingsMap has at least one entry. It reads the rows of
        /// CurrentTable through DocumentXmlReader, writes each mapped column into the context, and
        /// then calls OnConfigured once for that row.
        /// </summary>
        protected internal void ApplyConfigValues()
        {
            // After the loop, processedCount equals the number of rows for which OnConfigured ran.
            processedCount = 0;
            connectionBuilder.nP();
            if (SettingsMap.y().LB())
            {
                var reader = new DocumentXmlReader(ConnectionSettings, connectionBuilder);
                var rows = reader.W(CurrentTable);
                for (var i = 0; i < rows.b(); i++)
                {
                    var row = (ConnectionInfo)rows.R(i);
                    for (var columns = SettingsMap.y(); columns.LB(); )
                    {
                        var key = (string)columns.Lc();
                        var propName = (string)SettingsMap.P(key);
                        if (row.P(key) == null)
                        {
                            // the row may lack this column; single-valued columns
                            // then take the value from the document, or an empty string
                            if (!propName.EndsWith("#"))
                            {
                                // Underscores in the key become path separators. For example, the
                                // key "item_title" is read from the document as "/item/title".
                                var colName = "/" + key.Replace('_', '/');
                                var value = reader.M(colName);
                                if (value == null) value = "";
                                ConnectionSettings.QT(propName, value);
                            }
                        }
                        else if (row.P(key) is string)
                        {
                            // A single string value is stored under the property name exactly as
                            // it is.
                            ConnectionSettings.QT(propName, (string)row.P(key));
                        }
                        else
                        {
                            // List values are always stored under a name ending in "#", and the
                            // suffix is added if it is missing. Each entry gets its own QT call,
                            // with null turned into "". For example, property "Author" with two
                            // values produces two writes to "Author#".
                            if (!propName.EndsWith("#")) propName += "#";
                            var values = (NodeList)row.P(key);
                            for (var j = 0; j < values.b(); j++)
                            {
                                var value = (string)values.R(j);
                                ConnectionSettings.QT(propName, value ?? "");
                            }
                        }
                    }
                    // Runs after every column of the row has been written, so an override sees the
                    // complete row in the context.
                    OnConfigured();
                    processedCount++;
                }
            }
        }
        /// <summary>
        /// Touches only the builder, not processedCount or the context. It needs a builder that
        /// Connect has already created.
        /// </summary>
        protected internal void Reset()
        {
            connectionBuilder.nP();
        }
        /// <summary>
        /// The base version calls LF on the context once per row. Overrides change the per-row
        /// handling.
        /// </summary>
        protected internal virtual void OnConfigured()
        {
            ConnectionSettings.LF();
        }
        /// <summary>
        /// Writes one name and value pair through the same QT call that ApplyConfigValues uses
        /// directly.
        /// </summary>
        protected internal virtual void SetConfigValue(string name, string value)
        {
            ConnectionSettings.QT(name, value);
        }
        /// <summary>
        /// Keys are the setting keys looked up in the context, and values are the builder setting
        /// names used in Connect.
        /// </summary>
        internal ConnectionInfo SettingNames = new ConnectionInfo();
        /// <summary>
        /// Keys are column keys, with '_' becoming '/' for document lookups. Values are property
        /// names, where a trailing "#" marks a multi-valued property.
        /// </summary>
        internal ConnectionInfo SettingsMap = new ConnectionInfo();
        protected internal string WildcardPattern = "*";
        protected internal string CurrentTable = null;
        protected internal ConnectorContext ConnectionSettings = null;
        protected internal byte[] RawData = null;
        /// <summary>
        /// Cleared on every ReleaseResources call.
        /// </summary>
        private Exception lastError = null;
        protected internal bool isConnected = false;
        /// <summary>
        /// Counts the rows handled in the latest ApplyConfigValues run.
        /// </summary>
        protected internal int processedCount = 0;
        /// <summary>
        /// Created on the first Connect and then kept and reused on later calls.
        /// </summary>
        protected internal ConnectionStringBuilder connectionBuilder = null;
        internal ProviderConnection connection = null;
    }
}

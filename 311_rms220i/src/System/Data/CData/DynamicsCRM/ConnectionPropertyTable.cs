/*
 * Builds one flat string array that describes every connection property the provider knows, then
 * returns it. GetProperties makes a fresh list and hands each property's values to AddProperty,
 * which appends them in the order written, so the result is 200 fixed-width records joined end to
 * end with no separators or counts between them. A reader can find a value only by position:
 * record index times 19, plus the value's offset inside the record. No state is kept between
 * calls. Each call rebuilds the whole table from the literals below, so the order of the
 * AddProperty calls is the order of the records in the array.
 */
using System;
using System.Collections.Generic;

namespace System.Data.CData.DynamicsCRM
{
    #region "ProviderStrings "
    /// <summary>
    /// Sealed holder for the property table. It declares no fields, so every instance acts the same
    /// way, and instances share no data through this class.
    /// </summary>
    sealed class ConnectionPropertyTable : ConnectionPropertyTableBase
    {
        /// <summary>
        /// Has nothing to set up. GetProperties reads no instance data, so any instance, or a new
        /// one made for each call, returns arrays with equal contents.
        /// </summary>
        public ConnectionPropertyTable()
        {
        }

        // Each connection property takes 19 consecutive entries, beginning with its
        // name, display name, type, default value, allowed values and description.
        public string[] GetProperties()
        {
            // The starting capacity of 3800 is exactly 200 AddProperty calls times 19 values each,
            // so the list never has to regrow while it is filled. If a record is added or removed,
            // the product changes and the list simply grows as needed. The figure affects only
            // memory allocation, never the returned contents.
            List<string> table = new List<string>(3800);
            // The first record shows the layout, counting positions from 1. Position 1 is the name
            // ADFSServer and 2 is display text. Position 3 is the value type, 4 an empty default,
            // 5 an empty allowed list and 6 the description. Then come 7 "false", 8 the group
            // label "OAuth", 9 "true", 10 empty, 11 "20" and 12 "10". Position 13 is the condition
            // "AuthScheme=OAuth", 14 and 15 are empty, 16 repeats the name, 17 is "RequiredBasic",
            // and 18 and 19 are empty. As record 0, it fills array indices 0 through 18.
            AddProperty(table, "ADFSServer", "ADFS Server", "string", "", "", "The ADFS Server used for authentication.", "false", "OAuth", "true", "", "20", "10", "AuthScheme=OAuth", "", "", "ADFSServer", "RequiredBasic", "", "");
            // The fifth value is a comma-separated list of accepted entries, and the default NTLM
            // in the fourth position is one of them. The thirteenth value is a condition that
            // names another property and the values it must hold: here CRMVersion with CRMOnline
            // or CRM2011+. The AuthScheme=... conditions on many later records point back to this
            // record. As record index 1, its name is at array index 19 and its default at 22.
            AddProperty(table, "AuthScheme", "Auth Scheme", "string", "NTLM", "OAuth,Auto,NTLM,Kerberos", "The authentication scheme used. Accepted entries are Auto,OAuth,NTLM,Kerberos.", "false", "Authentication", "true", "", "1", "1", "CRMVersion=CRMOnline,CRM2011+", "", "ASTERIABASIC", "AuthScheme", "RequiredBasic", "", "");
            // Booleans are stored as text, just like every other value. Defaults in this table
            // appear as "false", "true", "True" and "False", so whatever casing is written here is
            // exactly what ends up in the returned array.
            AddProperty(table, "AutoCache", "Auto Cache", "bool", "false", "", "Automatically caches the results of SELECT queries into a cache database specified by either CacheLocation or both of CacheConnection and CacheProvider .", "false", "Caching", "true", "", "1", "40", "", "", "", "AutoCache", "", "", "");
            // Records that share a group label share the same twelfth value. Examples are "4" for
            // Azure Authentication, "1" for Authentication, "10" for OAuth, "15" for Kerberos,
            // "25" for Firewall, "26" for Proxy, "30" for Logging, "35" for Schema and "40" for
            // Caching. A new record placed in an existing group would follow that pattern.
            AddProperty(table, "AzureTenant", "Azure Tenant", "string", "", "", "The Microsoft Online tenant being used to access data. If not specified, your default tentant will be used.", "false", "Azure Authentication", "true", "", "20", "4", "AuthScheme=OAuth", "", "", "AzureTenant", "RequiredBasic", "", "");
            AddProperty(table, "BrowsableSchemas", "Browsable Schemas", "string", "", "", "This property restricts the schemas reported to a subset of the available schemas. For example, BrowsableSchemas=SchemaA,SchemaB,SchemaC.", "false", "Schema", "true", "", "2", "35", "", "", "", "BrowsableSchemas", "", "", "");
            AddProperty(table, "CacheConnection", "Cache Connection", "string", "", "", "The connection string for the cache database. This property is always used in conjunction with CacheProvider . Setting both properties will override the value set for CacheLocation for caching data.", "false", "Caching", "true", "", "5", "40", "", "", "", "CacheConnection", "", "", "");
            // Each escaped backslash in the default becomes a single backslash in the stored
            // string. The %APPDATA% token is stored here as plain text and is not expanded. The
            // fifteenth value, FOLDERSELECTOR, is a marker word. Other records carry FILESELECTOR,
            // MULTILINE or ASTERIABASIC in the same position.
            AddProperty(table, "CacheLocation", "Cache Location", "string", "%APPDATA%\\CData\\DynamicsCRM Data Provider", "", "Specifies the path to the cache when caching to a file.", "false", "Caching", "true", "", "10", "40", "", "", "FOLDERSELECTOR", "CacheLocation", "", "", "");
            AddProperty(table, "CacheMetadata", "Cache Metadata", "bool", "false", "", "This property determines whether or not to cache the table metadata to a file store.", "false", "Caching", "true", "", "20", "40", "", "", "", "CacheMetadata", "", "", "");
            AddProperty(table, "CacheProvider", "Cache Provider", "string", "", "", "The name of the provider to be used to cache data.", "false", "Caching", "true", "", "2", "40", "", "", "", "CacheProvider", "", "", "");
            // Numeric defaults such as 600 are also kept as strings. The "int" in the third
            // position is the only place in this table that records the value's type.
            AddProperty(table, "CacheTolerance", "Cache Tolerance", "int", "600", "", "The tolerance for stale data in the cache specified in seconds when using AutoCache .", "false", "Caching", "true", "", "15", "40", "", "", "", "CacheTolerance", "", "", "");
            // The fifteenth position holds ASTERIABASIC here, as it does on AuthScheme, Password,
            // User, Timeout and others. The condition in the thirteenth position lists several
            // AuthScheme values, separated by commas after the equals sign.
            AddProperty(table, "CallbackURL", "Callback URL", "string", "", "", "The OAuth callback URL to return to when authenticating. This value must match the callback URL you specify in your app settings.", "false", "OAuth", "true", "", "15", "10", "AuthScheme=OAuth,OAuth2,AzureAD", "", "ASTERIABASIC", "CallbackURL", "", "", "");
            // This record has no group label, an empty eleventh value and "99" as its twelfth.
            // Most records without a group in the first run carry "99" in the twelfth position.
            AddProperty(table, "CallerId", "Caller Id", "string", "", "", "The Id of a user to impersonate when inserting or updating new records.", "false", "", "true", "", "", "99", "", "", "", "CallerId", "", "", "");
            // The seventh value is "true" here. In this whole table, only CRMVersion, Password,
            // URL and User have "true" in that position. This is record index 12, so its name is
            // at array index 228 and its default, CRM2011+, at 231.
            AddProperty(table, "CRMVersion", "CRM Version", "string", "CRM2011+", "CRM2011+,CRMOnline", "The type of Dynamics CRM server to which you are connecting. Accepted entries are CRM2011+, CRMOnline.", "true", "Authentication", "true", "", "3", "1", "", "", "", "CRMVersion", "RequiredBasic", "", "");
            AddProperty(table, "DefaultPrecision", "Default Precision", "string", "2", "", "The currency precision that is used for pricing throughout the system. Valid values are 0-4 and Auto. If the value is Auto, the default value will be retrieved from the Microsoft Dynamics CRM server.", "false", "", "true", "", "", "99", "", "", "", "DefaultPrecision", "", "", "");
            AddProperty(table, "ExposeVirtualSubColumn", "Expose Virtual Sub Column", "bool", "false", "", "A boolean to expose a virtual subcolumn that returns data in a different format.", "false", "", "true", "", "", "99", "", "", "", "ExposeVirtualSubColumn", "", "", "");
            // The tenth position holds a marker word. "PASSWORD" appears on FirewallPassword,
            // ProxyPassword, Password, DevicePassword, OdaPassword, PWD and similar records.
            // "SENSITIVE" appears on OAuthClientSecret, the OAuth token records, OAuthEncryptKey,
            // OAuthJWTCert, OEMKey and PLI. Most records leave the tenth position empty.
            AddProperty(table, "FirewallPassword", "Firewall Password", "string", "", "", "A password used to authenticate to a proxy-based firewall.", "false", "Firewall", "true", "PASSWORD", "5", "25", "", "", "", "FirewallPassword", "", "", "");
            // The default "0" is a string even though the type says int. Any conversion to a
            // number happens outside this table.
            AddProperty(table, "FirewallPort", "Firewall Port", "int", "0", "", "The TCP port for a proxy-based firewall.", "false", "Firewall", "true", "", "3", "25", "", "", "", "FirewallPort", "", "", "");
            AddProperty(table, "FirewallServer", "Firewall Server", "string", "", "", "The name or IP address of a proxy-based firewall.", "false", "Firewall", "true", "", "2", "25", "", "", "", "FirewallServer", "", "", "");
            // Within the Firewall group, the eleventh values run 1 to 5: FirewallType 1,
            // FirewallServer 2, FirewallPort 3, FirewallUser 4 and FirewallPassword 5. The record
            // order in the array still follows the name, not these numbers.
            AddProperty(table, "FirewallType", "Firewall Type", "string", "NONE", "NONE,TUNNEL,SOCKS4,SOCKS5", "The protocol used by a proxy-based firewall.", "false", "Firewall", "true", "", "1", "25", "", "", "", "FirewallType", "", "", "");
            AddProperty(table, "FirewallUser", "Firewall User", "string", "", "", "The user name to use to authenticate with a proxy-based firewall.", "false", "Firewall", "true", "", "4", "25", "", "", "", "FirewallUser", "", "", "");
            AddProperty(table, "IncludeCalculatedColumns", "Include Calculated Columns", "bool", "true", "", "This option controls whether the driver returns the Calculated Columns defined on a table. Only applicable for CRM 2015+.", "false", "", "true", "", "", "99", "", "", "", "IncludeCalculatedColumns", "", "", "");
            // This condition lists only one value after the equals sign, so it names AuthScheme
            // with NTLM alone.
            AddProperty(table, "InternetFacingDeployment", "Internet Facing Deployment", "bool", "false", "", "Whether you are connecting to an Internet Facing Deployment (IFD) for CRM.", "false", "Authentication", "true", "", "4", "1", "AuthScheme=NTLM", "", "", "InternetFacingDeployment", "RequiredBasic", "", "");
            AddProperty(table, "KerberosKDC", "Kerberos KDC", "string", "", "", "The Kerberos Key Distribution Center (KDC) service used to authenticate the user.", "false", "Kerberos", "true", "", "5", "15", "AuthScheme=Kerberos", "", "", "KerberosKDC", "RequiredBasic", "", "");
            // The seventeenth value is "UnrequiredBasic" here, where neighbouring Kerberos records
            // have "RequiredBasic". Many records leave the seventeenth position empty.
            AddProperty(table, "KerberosKeytabFile", "Kerberos Keytab File", "string", "", "", "The Keytab file containing your pairs of Kerberos principals and encrypted keys.", "false", "Kerberos", "true", "", "20", "15", "AuthScheme=Kerberos", "", "", "KerberosKeytabFile", "UnrequiredBasic", "", "");
            AddProperty(table, "KerberosRealm", "Kerberos Realm", "string", "", "", "The Kerberos Realm used to authenticate the user with.", "false", "Kerberos", "true", "", "10", "15", "AuthScheme=Kerberos", "", "", "KerberosRealm", "RequiredBasic", "", "");
            // Kerberos records use widely spaced eleventh values: KDC 5, Realm 10, SPN 15,
            // KeytabFile 20, ServiceRealm 25, ServiceKDC 30 and TicketCache 35. The twelfth value
            // is "15" on every one of them.
            AddProperty(table, "KerberosServiceKDC", "Kerberos Service KDC", "string", "", "", "The Kerberos KDC of the service.", "false", "Kerberos", "true", "", "30", "15", "AuthScheme=Kerberos", "", "", "KerberosServiceKDC", "", "", "");
            AddProperty(table, "KerberosServiceRealm", "Kerberos Service Realm", "string", "", "", "The Kerberos realm of the service.", "false", "Kerberos", "true", "", "25", "15", "AuthScheme=Kerberos", "", "", "KerberosServiceRealm", "", "", "");
            AddProperty(table, "KerberosSPN", "Kerberos SPN", "string", "", "", "The service principal name (SPN) for the Kerberos Domain Controller.", "false", "Kerberos", "true", "", "15", "15", "AuthScheme=Kerberos", "", "", "KerberosSPN", "RequiredBasic", "", "");
            AddProperty(table, "KerberosTicketCache", "Kerberos Ticket Cache", "string", "", "", "The full file path to an MIT Kerberos credential cache file.", "false", "Kerberos", "true", "", "35", "15", "AuthScheme=Kerberos", "", "", "KerberosTicketCache", "UnrequiredBasic", "", "");
            // The fifteenth value "DEFAULT FOLDERSELECTOR" holds two marker words separated by a
            // space. A single position can therefore carry more than one marker.
            AddProperty(table, "Location", "Location", "string", "%APPDATA%\\CData\\DynamicsCRM Data Provider\\Schema", "", "A path to the directory that contains the schema files defining tables, views, and stored procedures.", "false", "Schema", "true", "", "1", "35", "", "", "DEFAULT FOLDERSELECTOR", "Location", "", "", "");
            AddProperty(table, "Logfile", "Logfile", "string", "", "", "A filepath which designates the name and location of the log file.", "false", "Logging", "true", "", "1", "30", "", "", "FILESELECTOR", "Logfile", "", "", "");
            AddProperty(table, "LogModules", "Log Modules", "string", "", "", "Core modules to be included in the log file.", "false", "Logging", "true", "", "6", "30", "", "", "", "LogModules", "", "", "");
            // The default "-1" is stored as text, just like positive numbers.
            AddProperty(table, "MaxLogFileCount", "Max Log File Count", "int", "-1", "", "A string specifying the maximum file count of log files.", "false", "Logging", "true", "", "11", "30", "", "", "", "MaxLogFileCount", "", "", "");
            // The type here is "string" and the default "100MB" includes its unit inside the text.
            AddProperty(table, "MaxLogFileSize", "Max Log File Size", "string", "100MB", "", "A string specifying the maximum size in bytes for a log file (for example, 10 MB).", "false", "Logging", "true", "", "10", "30", "", "", "", "MaxLogFileSize", "", "", "");
            AddProperty(table, "MaxRows", "Max Rows", "int", "-1", "", "Limits the number of rows returned rows when no aggregation or group by is used in the query. This helps avoid performance issues at design time.", "false", "", "true", "", "", "99", "", "", "", "MaxRows", "", "", "");
            // The fifteenth value "OAUTHFIELD  ASTERIABASIC" has two spaces between its two
            // markers. The string is stored exactly as written, spacing included.
            AddProperty(table, "OAuthClientId", "OAuth Client Id", "string", "", "", "The client Id assigned when you register your application with an OAuth authorization server.", "false", "OAuth", "true", "", "3", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "", "OAUTHFIELD  ASTERIABASIC", "OAuthClientId", "RequiredBasic", "", "");
            AddProperty(table, "OAuthClientSecret", "OAuth Client Secret", "string", "", "", "The client secret assigned when you register your application with an OAuth authorization server.", "false", "OAuth", "true", "SENSITIVE", "4", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "", "OAUTHFIELD  ASTERIABASIC", "OAuthClientSecret", "RequiredBasic", "", "");
            AddProperty(table, "OAuthGrantType", "OAuth Grant Type", "string", "CODE", "CODE,CLIENT,PASSWORD", "The grant type for the OAuth flow.", "false", "OAuth", "true", "", "20", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "", "", "OAuthGrantType", "", "", "");
            // Offline belongs to the Caching group, with eleventh value 16, placed between
            // CacheTolerance at 15 and CacheMetadata at 20.
            AddProperty(table, "Offline", "Offline", "bool", "false", "", "Use offline mode to get the data from the cache instead of the live source.", "false", "Caching", "true", "", "16", "40", "", "", "", "Offline", "", "", "");
            AddProperty(table, "OrganizationName", "Organization Name", "string", "", "", "The name of the organization. In Dynamics CRM 4.0 without IFD, the organization is specified in the URL; for example, http://website/organizationname. In Dynamics CRM 4.0 with IFD, this property must be set. In other versions of CRM, this property is optional.", "false", "Authentication", "true", "", "8", "1", "", "", "", "OrganizationName", "UnrequiredBasic", "", "");
            AddProperty(table, "Other", "Other", "string", "", "", "These hidden properties are used only in specific use cases.", "false", "", "true", "", "", "99", "", "", "", "Other", "", "", "");
            // Unlike most other ungrouped records in the first run, Pagesize leaves both the
            // eleventh and twelfth positions empty.
            AddProperty(table, "Pagesize", "Pagesize", "int", "500", "", "The maximum number of results to return per page from Microsoft Dynamics CRM.", "false", "", "true", "", "", "", "", "", "", "Pagesize", "", "", "");
            // Password has "true" in its seventh position and the marker "PASSWORD" in its tenth.
            // Its condition limits it to AuthScheme NTLM or Kerberos.
            AddProperty(table, "Password", "Password", "string", "", "", "The password used to authenticate the user.", "true", "Authentication", "true", "PASSWORD", "6", "1", "AuthScheme=NTLM,Kerberos", "", "ASTERIABASIC", "Password", "RequiredBasic", "", "");
            AddProperty(table, "ProxyAuthScheme", "Proxy Auth Scheme", "string", "BASIC", "BASIC,DIGEST,NONE,NEGOTIATE,NTLM,PROPRIETARY", "The authentication type to use to authenticate to the ProxyServer proxy.", "false", "Proxy", "true", "", "4", "26", "", "", "", "ProxyAuthScheme", "", "", "");
            // The boolean default is written "True", with a capital letter. ProxyAuthScheme on the
            // line above is one of the records that carries an allowed list of six values.
            AddProperty(table, "ProxyAutoDetect", "Proxy Auto Detect", "bool", "True", "", "This indicates whether to use the system proxy settings or not. This takes precedence over other proxy settings, so you'll need to set ProxyAutoDetect to FALSE in order use custom proxy settings.", "false", "Proxy", "true", "", "1", "26", "", "", "", "ProxyAutoDetect", "", "", "");
            AddProperty(table, "ProxyExceptions", "Proxy Exceptions", "string", "", "", "A semicolon separated list of destination hostnames or IPs that are exempt from connecting through the ProxyServer .", "false", "Proxy", "true", "", "10", "26", "", "", "", "ProxyExceptions", "", "", "");
            AddProperty(table, "ProxyPassword", "Proxy Password", "string", "", "", "A password to be used to authenticate to the ProxyServer proxy.", "false", "Proxy", "true", "PASSWORD", "6", "26", "", "", "", "ProxyPassword", "", "", "");
            AddProperty(table, "ProxyPort", "Proxy Port", "int", "80", "", "The TCP port the ProxyServer proxy is running on.", "false", "Proxy", "true", "", "3", "26", "", "", "", "ProxyPort", "", "", "");
            AddProperty(table, "ProxyServer", "Proxy Server", "string", "", "", "The hostname or IP address of a proxy to route HTTP traffic through.", "false", "Proxy", "true", "", "2", "26", "", "", "", "ProxyServer", "", "", "");
            // The default "AUTO" is the first of the four comma-separated entries in the allowed
            // list.
            AddProperty(table, "ProxySSLType", "Proxy SSL Type", "string", "AUTO", "AUTO,ALWAYS,NEVER,TUNNEL", "The SSL type to use when connecting to the ProxyServer proxy.", "false", "Proxy", "true", "", "7", "26", "", "", "", "ProxySSLType", "", "", "");
            AddProperty(table, "ProxyUser", "Proxy User", "string", "", "", "A user name to be used to authenticate to the ProxyServer proxy.", "false", "Proxy", "true", "", "5", "26", "", "", "", "ProxyUser", "", "", "");
            AddProperty(table, "QueryMethod", "Query Method", "string", "FetchXML", "FetchXML,QueryExpression", "The method to use when querying data from Dynamics CRM. In most cases FetchXML will work with all tables.", "false", "", "true", "", "", "99", "", "", "", "QueryMethod", "", "", "");
            AddProperty(table, "QueryPassthrough", "Query Passthrough", "bool", "False", "", "This option passes the query to the Microsoft Dynamics CRM server as is.", "false", "", "true", "", "", "99", "", "", "", "QueryPassthrough", "", "", "");
            AddProperty(table, "Readonly", "Readonly", "bool", "false", "", "You can use this property to enforce read-only access to Microsoft Dynamics CRM from the provider.", "false", "", "true", "", "", "99", "", "", "", "Readonly", "", "", "");
            AddProperty(table, "SavedQueryFilter", "Saved Query Filter", "string", "", "", "A comma-separated list of filters to use for displaying Saved Queries as views (ex: Accounts%,Contacts%).", "false", "", "true", "", "", "99", "", "", "", "SavedQueryFilter", "", "", "");
            // The fifteenth value "MULTILINE" also appears on SSLCert and OAuthJWTCert.
            AddProperty(table, "SSLServerCert", "SSL Server Cert", "string", "", "", "The certificate to be accepted from the server when connecting using TLS/SSL.", "false", "SSL", "true", "", "11", "20", "", "", "MULTILINE", "SSLServerCert", "", "", "");
            AddProperty(table, "Tables", "Tables", "string", "", "", "This property restricts the tables reported to a subset of the available tables. For example, Tables=TableA,TableB,TableC.", "false", "Schema", "true", "", "3", "35", "", "", "", "Tables", "", "", "");
            AddProperty(table, "Timeout", "Timeout", "int", "60", "", "The value in seconds until the timeout error is thrown, canceling the operation.", "false", "", "true", "", "", "99", "", "", "ASTERIABASIC", "Timeout", "", "", "");
            // URL has "true" in its seventh position, like CRMVersion, Password and User, and
            // "KERBEROSSPN" in its fifteenth. Its Authentication eleventh value is 2, and
            // AuthScheme's is 1.
            AddProperty(table, "URL", "URL", "string", "", "", "The root URL of the organization. For example, a CRM 4.0 or CRM 2011 URL will resemble http://MySite/MyOrganization. For CRM Online, the URL will resemble https://myOrg.crm.dynamics.com/.", "true", "Authentication", "true", "", "2", "1", "", "", "KERBEROSSPN", "URL", "RequiredBasic", "", "");
            AddProperty(table, "UseDisplayNames", "Use Display Names", "bool", "false", "", "Boolean determining if the display names for the columns should be used instead of the API names.", "false", "", "true", "", "", "99", "", "", "", "UseDisplayNames", "", "", "");
            // This record's type is "string" and it has an allowed list of three entries. The
            // default, NONE, is the first of them.
            AddProperty(table, "UseDisplayTableNames", "Use Display Table Names", "string", "NONE", "NONE,LOCALIZED,USERLOCALIZED", "Boolean determining if the display names for the table should be used instead of the API names.", "false", "", "true", "", "", "99", "", "", "", "UseDisplayTableNames", "", "", "");
            AddProperty(table, "UseNameForPicklistValue", "Use Name For Picklist Value", "bool", "true", "", "Boolean determining if the string value should be used for picklist field values instead of integers.", "false", "", "true", "", "", "99", "", "", "", "UseNameForPicklistValue", "", "", "");
            // User has "true" in its seventh position. It carries the same NTLM or Kerberos
            // condition as Password.
            AddProperty(table, "User", "User", "string", "", "", "The SharePoint user account used to authenticate.", "true", "Authentication", "true", "", "5", "1", "AuthScheme=NTLM,Kerberos", "", "ASTERIABASIC", "User", "RequiredBasic", "", "");
            AddProperty(table, "UseSimpleNames", "Use Simple Names", "bool", "False", "", "Boolean determining if simple names should be used for tables and columns.", "false", "", "true", "", "", "", "", "", "", "UseSimpleNames", "", "", "");
            AddProperty(table, "Verbosity", "Verbosity", "string", "1", "", "The verbosity level that determines the amount of detail included in the log file.", "false", "Logging", "true", "", "5", "30", "", "", "", "Verbosity", "", "", "");
            AddProperty(table, "Views", "Views", "string", "", "", "Restricts the views reported to a subset of the available tables. For example, Views=ViewA,ViewB,ViewC.", "false", "Schema", "true", "", "4", "35", "", "", "", "Views", "", "", "");
            // From here to the end, every record has "false" in the ninth position and an empty
            // description. This record is index 66, with its name at 1254. Its fourteenth value is
            // "true", as on the next three records. Its nineteenth value is "false", as on
            // OAuthExpiresIn, OAuthRefreshToken and OAuthVerifier.
            AddProperty(table, "OAuthAccessToken", "OAuth Access Token", "string", "", "", "", "false", "OAuth", "false", "SENSITIVE", "5", "10", "InitiateOAuth=REFRESH,OFF", "true", "OAUTHREQ", "OAuthAccessToken", "", "", "false");
            // The eleventh values of the OAuth token records are 5, 37, 36, 40 and 30. They are
            // not in name order, and they do not follow the order of the records.
            AddProperty(table, "OAuthExpiresIn", "OAuth Expires In", "string", "", "", "", "false", "OAuth", "false", "", "37", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "true", "", "OAuthExpiresIn", "", "", "false");
            AddProperty(table, "OAuthRefreshToken", "OAuth Refresh Token", "string", "", "", "", "false", "OAuth", "false", "SENSITIVE", "36", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "true", "", "OAuthRefreshToken", "", "", "false");
            // OAuthTokenTimestamp has "true" in its fourteenth position but leaves its nineteenth
            // empty. OAuthVerifier, on the next line, does the reverse.
            AddProperty(table, "OAuthTokenTimestamp", "OAuth Token Timestamp", "string", "", "", "", "false", "OAuth", "false", "", "40", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "true", "", "OAuthTokenTimestamp", "", "", "");
            AddProperty(table, "OAuthVerifier", "OAuth Verifier", "string", "", "", "", "false", "OAuth", "false", "SENSITIVE", "30", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "", "", "OAuthVerifier", "", "", "false");
            AddProperty(table, "PseudoColumns", "Pseudo Columns", "string", "", "", "", "false", "", "false", "", "", "99", "", "", "", "PseudoColumns", "", "", "");
            AddProperty(table, "RTK", "RTK", "string", "", "", "", "false", "", "false", "", "", "99", "", "", "", "RTK", "", "", "");
            // From this record, index 73 with its name at 1387, to the end, names run in
            // case-insensitive order. For example, OdaUser comes before OEMKey,
            // ProviderPermissions before PWD, and UserViewsSchemaName before UseSchemaNames.
            AddProperty(table, "AllowLoadLocalInfile", "Allow Load Local Infile", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "AllowLoadLocalInfile", "", "", "");
            AddProperty(table, "AllowLocalInfile", "Allow Local Infile", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "AllowLocalInfile", "", "", "");
            AddProperty(table, "AllowNormalizeBitAsBool", "Allow Normalize Bit As Bool", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "AllowNormalizeBitAsBool", "", "", "");
            AddProperty(table, "AllowReadOnlyColumnsInUpdate", "Allow Read Only Columns In Update", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "AllowReadOnlyColumnsInUpdate", "", "", "");
            AddProperty(table, "BooleanAsBit", "Boolean As Bit", "bool", "True", "", "", "false", "", "false", "", "", "", "", "", "", "BooleanAsBit", "", "", "");
            AddProperty(table, "BooleanColumnSize", "Boolean Column Size", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "BooleanColumnSize", "", "", "");
            // Caching records in this second run continue the group's eleventh numbering from 50
            // to 60. CacheSchema uses 25. Every one of them keeps "40" in the twelfth position.
            AddProperty(table, "CacheCommandTimeout", "Cache Command Timeout", "string", "300", "", "", "false", "Caching", "false", "", "50", "40", "", "", "", "CacheCommandTimeout", "", "", "");
            AddProperty(table, "CacheOptions", "Cache Options", "string", "", "", "", "false", "Caching", "false", "", "53", "40", "", "", "", "CacheOptions", "", "", "");
            AddProperty(table, "CacheSchema", "Cache Schema", "string", "", "", "", "false", "Caching", "false", "", "25", "40", "", "", "", "CacheSchema", "", "", "");
            AddProperty(table, "CacheStatusConnection", "Cache Status Connection", "string", "", "", "", "false", "Caching", "false", "", "54", "40", "", "", "", "CacheStatusConnection", "", "", "");
            AddProperty(table, "CacheStatusProvider", "Cache Status Provider", "string", "", "", "", "false", "Caching", "false", "", "55", "40", "", "", "", "CacheStatusProvider", "", "", "");
            AddProperty(table, "CacheTransactionSize", "Cache Transaction Size", "string", "", "", "", "false", "Caching", "false", "", "56", "40", "", "", "", "CacheTransactionSize", "", "", "");
            // Many records from here on fill only the name, display text, type, the seventh and
            // ninth "false" values, and the repeated name in the sixteenth position. All other
            // positions are empty strings, never null.
            AddProperty(table, "Charset", "Charset", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Charset", "", "", "");
            AddProperty(table, "CheckPromptMode", "Check Prompt Mode", "bool", "True", "", "", "false", "", "false", "", "", "", "", "", "", "CheckPromptMode", "", "", "");
            AddProperty(table, "Class", "Class", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Class", "", "", "");
            AddProperty(table, "ClientCulture", "Client Culture", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "ClientCulture", "", "", "");
            AddProperty(table, "ConnectTimeout", "Connect Timeout", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "ConnectTimeout", "", "", "");
            AddProperty(table, "ContentBidiFormatStr", "Content Bidi Format Str", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "ContentBidiFormatStr", "", "", "");
            // A "bool" record can have an empty fourth value, as here. The default position is not
            // filled in for every type.
            AddProperty(table, "ConvertDatetimeToGMT", "Convert Datetime To GMT", "bool", "", "", "", "false", "", "false", "", "", "", "", "", "", "ConvertDatetimeToGMT", "", "", "");
            AddProperty(table, "Culture", "Culture", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Culture", "", "", "");
            AddProperty(table, "CustomizedLog", "Customized Log", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "CustomizedLog", "", "", "");
            AddProperty(table, "Database", "Database", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Database", "", "", "");
            AddProperty(table, "DateStringFormat", "Date String Format", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DateStringFormat", "", "", "");
            AddProperty(table, "DateTimeStringFormat", "Date Time String Format", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DateTimeStringFormat", "", "", "");
            // The Spark group uses twelfth value "51". Its eleventh values are 1, 2 and 3, on
            // DbTable, Query and FetchSize in that order.
            AddProperty(table, "DbTable", "Db Table", "string", "", "", "", "false", "Spark", "false", "", "1", "51", "", "", "", "DbTable", "", "", "");
            AddProperty(table, "DefaultColumnSize", "Default Column Size", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DefaultColumnSize", "", "", "");
            AddProperty(table, "DefaultDecimalPrecision", "Default Decimal Precision", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DefaultDecimalPrecision", "", "", "");
            AddProperty(table, "DefaultDecimalScale", "Default Decimal Scale", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DefaultDecimalScale", "", "", "");
            AddProperty(table, "DefaultLongVarcharColumnSize", "Default Long Varchar Column Size", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DefaultLongVarcharColumnSize", "", "", "");
            AddProperty(table, "DefaultTimestampScale", "Default Timestamp Scale", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DefaultTimestampScale", "", "", "");
            // The DeviceAuthentication group uses twelfth value "90". Its eleventh values are 22
            // to 25 across this record and the next three. This record also carries the
            // FILESELECTOR marker.
            AddProperty(table, "DeviceCredentialLocation", "Device Credential Location", "string", "", "", "", "false", "DeviceAuthentication", "false", "", "22", "90", "", "", "FILESELECTOR", "DeviceCredentialLocation", "", "", "");
            AddProperty(table, "DeviceCredentialPassword", "Device Credential Password", "string", "", "", "", "false", "DeviceAuthentication", "false", "PASSWORD", "23", "90", "", "", "", "DeviceCredentialPassword", "", "", "");
            AddProperty(table, "DeviceName", "Device Name", "string", "", "", "", "false", "DeviceAuthentication", "false", "", "24", "90", "", "", "", "DeviceName", "", "", "");
            AddProperty(table, "DevicePassword", "Device Password", "string", "", "", "", "false", "DeviceAuthentication", "false", "PASSWORD", "25", "90", "", "", "", "DevicePassword", "", "", "");
            AddProperty(table, "DisableTelemetry", "Disable Telemetry", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "DisableTelemetry", "", "", "");
            AddProperty(table, "Driver", "Driver", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Driver", "", "", "");
            AddProperty(table, "EmptyDateValue", "Empty Date Value", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "EmptyDateValue", "", "", "");
            // Some records without a group in the second run carry "99" in the twelfth position,
            // as here and on HideProperties and NormalizeSchema. Most leave it empty.
            AddProperty(table, "EnableCookies", "Enable Cookies", "bool", "true", "", "", "false", "", "false", "", "", "99", "", "", "", "EnableCookies", "", "", "");
            AddProperty(table, "EnabledScriptTypes", "Enabled Script Types", "string", "", "", "", "false", "", "false", "", "", "99", "", "", "", "EnabledScriptTypes", "", "", "");
            AddProperty(table, "EnableLooseCriteriaEvaluation", "Enable Loose Criteria Evaluation", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "EnableLooseCriteriaEvaluation", "", "", "");
            AddProperty(table, "EnableMultipeSyncs", "Enable Multipe Syncs", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "EnableMultipeSyncs", "", "", "");
            AddProperty(table, "EnablePowerBICriteriaModifier", "Enable Power BI Criteria Modifier", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "EnablePowerBICriteriaModifier", "", "", "");
            AddProperty(table, "EncAlgo", "Enc Algo", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "EncAlgo", "", "", "");
            AddProperty(table, "EncIV", "Enc IV", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "EncIV", "", "", "");
            AddProperty(table, "EncKey", "Enc Key", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "EncKey", "", "", "");
            AddProperty(table, "EncKeyLen", "Enc Key Len", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "EncKeyLen", "", "", "");
            AddProperty(table, "ExcludeEmbeddedSchemas", "Exclude Embedded Schemas", "string", "False", "", "", "false", "", "false", "", "", "", "", "", "", "ExcludeEmbeddedSchemas", "", "", "");
            AddProperty(table, "ExecuteStoredProcForSchema", "Execute Stored Proc For Schema", "string", "True", "", "", "false", "", "false", "", "", "", "", "", "", "ExecuteStoredProcForSchema", "", "", "");
            AddProperty(table, "FetchSize", "Fetch Size", "int", "", "", "", "false", "Spark", "false", "", "3", "51", "", "", "", "FetchSize", "", "", "");
            AddProperty(table, "GetLookupFields", "Get Lookup Fields", "string", "", "", "", "false", "", "false", "", "", "99", "", "", "", "GetLookupFields", "", "", "");
            AddProperty(table, "HideConnectionStringInLog", "Hide Connection String In Log", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "HideConnectionStringInLog", "", "", "");
            AddProperty(table, "HideCustomerDataInExceptions", "Hide Customer Data In Exceptions", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "HideCustomerDataInExceptions", "", "", "");
            AddProperty(table, "HideProperties", "Hide Properties", "string", "", "", "", "false", "", "false", "", "", "99", "", "", "", "HideProperties", "", "", "");
            AddProperty(table, "IdentifierQuoteString", "Identifier Quote String", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "IdentifierQuoteString", "", "", "");
            AddProperty(table, "IgnoreTypeErrors", "Ignore Type Errors", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "IgnoreTypeErrors", "", "", "");
            AddProperty(table, "IgnoreTypes", "Ignore Types", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "IgnoreTypes", "", "", "");
            AddProperty(table, "IncludeSavedQueryColumnSets", "Include Saved Query Column Sets", "bool", "false", "", "", "false", "", "false", "", "", "99", "", "", "", "IncludeSavedQueryColumnSets", "", "", "");
            AddProperty(table, "IncludeSynonyms", "Include Synonyms", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "IncludeSynonyms", "", "", "");
            AddProperty(table, "InvariantDecimalString", "Invariant Decimal String", "bool", "False", "", "", "false", "", "false", "", "", "", "", "", "", "InvariantDecimalString", "", "", "");
            AddProperty(table, "Jar", "Jar", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Jar", "", "", "");
            AddProperty(table, "JdbcDriverClassName", "Jdbc Driver Class Name", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "JdbcDriverClassName", "", "", "");
            AddProperty(table, "JdbcURL", "Jdbc URL", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "JdbcURL", "", "", "");
            // The default "1033" is kept as text, like every other numeric default.
            AddProperty(table, "LanguageCode", "Language Code", "string", "1033", "", "", "false", "", "false", "", "", "99", "", "", "", "LanguageCode", "", "", "");
            AddProperty(table, "LogPrefix", "Log Prefix", "string", "", "", "", "false", "Logging", "false", "", "20", "30", "", "", "", "LogPrefix", "", "", "");
            AddProperty(table, "MaxKeyColumnSize", "Max Key Column Size", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "MaxKeyColumnSize", "", "", "");
            AddProperty(table, "MaxPrecision", "Max Precision", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "MaxPrecision", "", "", "");
            AddProperty(table, "MaxThreads", "Max Threads", "string", "5", "", "", "false", "", "false", "", "", "", "", "", "", "MaxThreads", "", "", "");
            AddProperty(table, "MetadataBidiFormatStr", "Metadata Bidi Format Str", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "MetadataBidiFormatStr", "", "", "");
            AddProperty(table, "MinimumDateTime", "Minimum Date Time", "bool", "", "", "", "false", "", "false", "", "", "", "", "", "", "MinimumDateTime", "", "", "");
            AddProperty(table, "NormalizeSchema", "Normalize Schema", "bool", "false", "", "", "false", "", "false", "", "", "99", "", "", "", "NormalizeSchema", "", "", "");
            // OAuthEncryptKey is in the OAuth group with eleventh value 60 and "SENSITIVE" in its
            // tenth position. It has no condition.
            AddProperty(table, "OAuthEncryptKey", "OAuth Encrypt Key", "string", "", "", "", "false", "OAuth", "false", "SENSITIVE", "60", "10", "", "", "", "OAuthEncryptKey", "", "", "");
            // The JWT OAuth group uses twelfth value "11". Its six records carry eleventh values 1
            // to 6. This record has "RequiredBasic" in its seventeenth position even though its
            // ninth value is "false".
            AddProperty(table, "OAuthJWTCert", "OAuth JWT Cert", "string", "", "", "", "false", "JWT OAuth", "false", "SENSITIVE", "1", "11", "AuthScheme=OAuthJWT,AzureServicePrincipal", "", "MULTILINE", "OAuthJWTCert", "RequiredBasic", "", "");
            AddProperty(table, "OAuthJWTCertPassword", "OAuth JWT Cert Password", "string", "", "", "", "false", "JWT OAuth", "false", "PASSWORD", "3", "11", "AuthScheme=OAuthJWT", "", "", "OAuthJWTCertPassword", "UnrequiredBasic", "", "");
            AddProperty(table, "OAuthJWTCertSubject", "OAuth JWT Cert Subject", "string", "*", "", "", "false", "JWT OAuth", "false", "", "4", "11", "AuthScheme=OAuthJWT", "", "", "OAuthJWTCertSubject", "UnrequiredBasic", "", "");
            // The allowed list here has 16 comma-separated entries, and the default, USER, is the
            // first of them. Its condition names two AuthScheme values, like OAuthJWTCert.
            AddProperty(table, "OAuthJWTCertType", "OAuth JWT Cert Type", "string", "USER", "USER,MACHINE,PFXFILE,PFXBLOB,JKSFILE,JKSBLOB,PEMKEY_FILE,PEMKEY_BLOB,PUBLIC_KEY_FILE,PUBLIC_KEY_BLOB,SSHPUBLIC_KEY_FILE,SSHPUBLIC_KEY_BLOB,P7BFILE,PPKFILE,XMLFILE,XMLBLOB", "", "false", "JWT OAuth", "false", "", "2", "11", "AuthScheme=OAuthJWT,AzureServicePrincipal", "", "", "OAuthJWTCertType", "RequiredBasic", "", "");
            AddProperty(table, "OAuthJWTIssuer", "OAuth JWT Issuer", "string", "", "", "", "false", "JWT OAuth", "false", "", "5", "11", "AuthScheme=OAuthJWT", "", "", "OAuthJWTIssuer", "RequiredBasic", "", "");
            AddProperty(table, "OAuthJWTSubject", "OAuth JWT Subject", "string", "", "", "", "false", "JWT OAuth", "false", "", "6", "11", "AuthScheme=OAuthJWT", "", "", "OAuthJWTSubject", "UnrequiredBasic", "", "");
            AddProperty(table, "OdaDriverClass", "Oda Driver Class", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "OdaDriverClass", "", "", "");
            AddProperty(table, "OdaJndiName", "Oda Jndi Name", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "OdaJndiName", "", "", "");
            AddProperty(table, "OdaPassword", "Oda Password", "string", "", "", "", "false", "", "false", "PASSWORD", "", "", "", "", "", "OdaPassword", "", "", "");
            AddProperty(table, "OdaPropertyConfigId", "Oda Property Config Id", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "OdaPropertyConfigId", "", "", "");
            AddProperty(table, "OdaURL", "Oda URL", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "OdaURL", "", "", "");
            AddProperty(table, "OdaUser", "Oda User", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "OdaUser", "", "", "");
            AddProperty(table, "OEMKey", "OEM Key", "string", "", "", "", "false", "", "false", "SENSITIVE", "", "", "", "", "", "OEMKey", "", "", "");
            AddProperty(table, "PLI", "PLI", "string", "", "", "", "false", "", "false", "SENSITIVE", "", "", "", "", "", "PLI", "", "", "");
            AddProperty(table, "PreferredDateFormats", "Preferred Date Formats", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "PreferredDateFormats", "", "", "");
            AddProperty(table, "PreloadDataLocation", "Preload Data Location", "string", "", "", "", "false", "", "false", "", "", "", "", "", "FILESELECTOR", "PreloadDataLocation", "", "", "");
            AddProperty(table, "Prompt", "Prompt", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Prompt", "", "", "");
            AddProperty(table, "ProviderPermissions", "Provider Permissions", "string", "All", "", "", "false", "", "false", "", "", "", "", "", "", "ProviderPermissions", "", "", "");
            // PWD carries the "PASSWORD" marker but no group, order number or condition.
            AddProperty(table, "PWD", "PWD", "string", "", "", "", "false", "", "false", "PASSWORD", "", "", "", "", "", "PWD", "", "", "");
            AddProperty(table, "Query", "Query", "string", "", "", "", "false", "Spark", "false", "", "2", "51", "", "", "", "Query", "", "", "");
            AddProperty(table, "QueryCache", "Query Cache", "string", "", "", "", "false", "Caching", "false", "", "57", "40", "", "", "", "QueryCache", "", "", "");
            AddProperty(table, "RemarksReporting", "Remarks Reporting", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "RemarksReporting", "", "", "");
            AddProperty(table, "ReplaceInvalidDatesWithNull", "Replace Invalid Dates With Null", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "ReplaceInvalidDatesWithNull", "", "", "");
            AddProperty(table, "ReplaceInvalidTypesWithNull", "Replace Invalid Types With Null", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "ReplaceInvalidTypesWithNull", "", "", "");
            AddProperty(table, "ReplicateIgnoreDeletedErrors", "Replicate Ignore Deleted Errors", "bool", "false", "", "", "false", "Caching", "false", "", "58", "40", "", "", "", "ReplicateIgnoreDeletedErrors", "", "", "");
            AddProperty(table, "ReplicateInterval", "Replicate Interval", "string", "", "", "", "false", "Caching", "false", "", "59", "40", "", "", "", "ReplicateInterval", "", "", "");
            AddProperty(table, "ReplicateStartDate", "Replicate Start Date", "string", "", "", "", "false", "Caching", "false", "", "60", "40", "", "", "", "ReplicateStartDate", "", "", "");
            AddProperty(table, "ReportMetadataExceptions", "Report Metadata Exceptions", "bool", "False", "", "", "false", "", "false", "", "", "", "", "", "", "ReportMetadataExceptions", "", "", "");
            AddProperty(table, "ReturnCatalog", "Return Catalog", "bool", "", "", "", "false", "", "false", "", "", "", "", "", "", "ReturnCatalog", "", "", "");
            AddProperty(table, "ReturnSchema", "Return Schema", "bool", "", "", "", "false", "", "false", "", "", "", "", "", "", "ReturnSchema", "", "", "");
            AddProperty(table, "ReturnViewsAsTables", "Return Views As Tables", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "ReturnViewsAsTables", "", "", "");
            AddProperty(table, "SchemaCacheDuration", "Schema Cache Duration", "string", "3600", "", "", "false", "", "false", "", "", "", "", "", "", "SchemaCacheDuration", "", "", "");
            // Scope shares the five-value AuthScheme condition used by the OAuth token records,
            // and it has eleventh value 16.
            AddProperty(table, "Scope", "Scope", "string", "", "", "", "false", "OAuth", "false", "", "16", "10", "AuthScheme=OAuth,OAuth2,OAuthJWT,AzureAD,AzureServicePrincipal", "", "", "Scope", "", "", "");
            AddProperty(table, "SelectMethod", "Select Method", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "SelectMethod", "", "", "");
            AddProperty(table, "SetBigStringTryClob", "Set Big String Try Clob", "bool", "", "", "", "false", "", "false", "", "", "", "", "", "", "SetBigStringTryClob", "", "", "");
            AddProperty(table, "SSLCert", "SSL Cert", "string", "", "", "", "false", "", "false", "", "", "", "", "", "MULTILINE", "SSLCert", "", "", "");
            // STSURL is in the Authentication group with eleventh value 7, which fills the gap
            // between Password at 6 and OrganizationName at 8. Its ninth value is "false".
            AddProperty(table, "STSURL", "STSURL", "string", "", "", "", "false", "Authentication", "false", "", "7", "1", "", "", "", "STSURL", "UnrequiredBasic", "", "");
            AddProperty(table, "SupportAccessLinkedMode", "Support Access Linked Mode", "bool", "True", "", "", "false", "", "false", "", "", "", "", "", "", "SupportAccessLinkedMode", "", "", "");
            AddProperty(table, "SupportEnhancedSQL", "Support Enhanced SQL", "bool", "true", "", "", "false", "", "false", "", "", "99", "", "", "", "SupportEnhancedSQL", "", "", "");
            AddProperty(table, "SupportNativeDataType", "Support Native Data Type", "bool", "False", "", "", "false", "", "false", "", "", "", "", "", "", "SupportNativeDataType", "", "", "");
            AddProperty(table, "SupportsCatalogsInTableDefinitions", "Supports Catalogs In Table Definitions", "bool", "False", "", "", "false", "", "false", "", "", "", "", "", "", "SupportsCatalogsInTableDefinitions", "", "", "");
            AddProperty(table, "SupportsSchemasInTableDefinitions", "Supports Schemas In Table Definitions", "bool", "False", "", "", "false", "", "false", "", "", "", "", "", "", "SupportsSchemasInTableDefinitions", "", "", "");
            AddProperty(table, "TestPooledConnection", "Test Pooled Connection", "bool", "false", "", "", "false", "", "false", "", "", "99", "", "", "", "TestPooledConnection", "", "", "");
            AddProperty(table, "ThrowsKeyNotFound", "Throws Key Not Found", "bool", "", "", "", "false", "", "false", "", "", "", "", "", "", "ThrowsKeyNotFound", "", "", "");
            AddProperty(table, "TimeStringFormat", "Time String Format", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "TimeStringFormat", "", "", "");
            AddProperty(table, "TransactionAsBatch", "Transaction As Batch", "bool", "false", "", "", "false", "", "false", "", "", "", "", "", "", "TransactionAsBatch", "", "", "");
            AddProperty(table, "UID", "UID", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "UID", "", "", "");
            AddProperty(table, "URNAddress", "URN Address", "string", "", "", "", "false", "", "false", "", "", "99", "", "", "", "URNAddress", "", "", "");
            AddProperty(table, "UseCacheInAccessLinkedMode", "Use Cache In Access Linked Mode", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "UseCacheInAccessLinkedMode", "", "", "");
            AddProperty(table, "UseInternalSecurityAPI", "Use Internal Security API", "bool", "", "", "", "false", "", "false", "", "", "", "", "", "", "UseInternalSecurityAPI", "", "", "");
            AddProperty(table, "UserAgent", "User Agent", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "UserAgent", "", "", "");
            AddProperty(table, "UserDefinedViews", "User Defined Views", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "UserDefinedViews", "", "", "");
            AddProperty(table, "Username", "Username", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "Username", "", "", "");
            AddProperty(table, "UserViewsSchemaName", "User Views Schema Name", "string", "", "", "", "false", "", "false", "", "", "", "", "", "", "UserViewsSchemaName", "", "", "");
            AddProperty(table, "UseSchemaNames", "Use Schema Names", "bool", "false", "", "", "false", "", "false", "", "", "99", "", "", "", "UseSchemaNames", "", "", "");
            // This is the last record, index 199. Its name is at array index 3781 and its
            // nineteenth value at 3799, the final index of the 3800-element array.
            AddProperty(table, "ValidateStoredProcedureParameters", "Validate Stored Procedure Parameters", "string", "False", "", "", "false", "", "false", "", "", "", "", "", "", "ValidateStoredProcedureParameters", "", "", "");
            // ToArray copies the 3800 strings into a new array of exactly that length. Because the
            // list is also built fresh on each call, changes a caller makes to the returned array
            // never reach later calls.
            return table.ToArray();
        }

        /// <summary>
        /// Appends one record's values to the shared list, in the order they are passed. The params
        /// array accepts any count. Each call must pass exactly 19 values, because one extra or
        /// missing value would shift every later record and break the index arithmetic that readers
        /// rely on.
        /// </summary>
        private static void AddProperty(List<string> table, params string[] fields)
        {
            // AddRange adds the values to the end of the list without reordering them. So the
            // order of the calls in GetProperties becomes the order of the records in the returned
            // array.
            table.AddRange(fields);
        }
    }
    #endregion
}

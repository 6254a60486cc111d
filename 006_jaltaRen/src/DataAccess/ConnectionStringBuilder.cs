/*
 * Converts between a SQL Server style connection string and typed properties. Reading
 * ConnectionString builds a string from the current fields in a fixed key order. Setting it parses
 * the input with one static case-insensitive regex per key and overwrites the fields. Parsing
 * accepts alternate key names such as Server, Address, Database, Pwd and Trusted_Connection, but
 * building writes only the canonical names held in the c_ constants, so a round trip normalizes
 * the keys.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Text.RegularExpressions;
    
    public class ConnectionStringBuilder
    {
        private const string c_CONNECTIONTIMEOUT = "Connect Timeout";
        private const string c_DATASOURCE = "Data Source";
        private const string c_INITIALCATALOG = "Initial Catalog";
        private const string c_INTEGRATEDSECURITY = "Integrated Security";
        private const string c_PASSWORD = "Password";
        private const string c_PERSISTSECURITYINFO = "Persist Security Info";
        private const string c_POOLING = "Pooling";
        private const string c_USERID = "User ID";
        /// <summary>
        /// These defaults apply only to an instance built without a string: 30 seconds, "(local)",
        /// integrated security and pooling on.
        /// </summary>
        private int m_connectionTimeout = 30;
        private string m_dataSource = "(local)";
        private string m_initialCatalog = String.Empty;
        private bool m_integratedSecurity = true;
        private string m_password = String.Empty;
        private bool m_persistSecurityInfo;
        private bool m_pooling = true;
        private string m_userID = String.Empty;

        public ConnectionStringBuilder()
        {
        }

        /// <summary>
        /// Parsing goes through the ConnectionString setter, so a key missing from the input sets
        /// DataSource, InitialCatalog, UserID and Password to empty rather than to the field
        /// defaults; only the timeout keeps its earlier value.
        /// </summary>
        public ConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public int ConnectionTimeout
        {
            get { return m_connectionTimeout; }
            set { m_connectionTimeout = value; }
        }

        public string DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; }
        }

        public string InitialCatalog
        {
            get { return m_initialCatalog; }
            set { m_initialCatalog = value; }
        }

        public bool IntegratedSecurity
        {
            get { return m_integratedSecurity; }
            set { m_integratedSecurity = value; }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public bool PersistSecurityInfo
        {
            get { return m_persistSecurityInfo; }
            set { m_persistSecurityInfo = value; }
        }

        public bool Pooling
        {
            get { return m_pooling; }
            set { m_pooling = value; }
        }

        public string UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        #region Properties

        public string ConnectionString
        {
            get
            {
                // With the defaults the result is "Persist Security Info=false;Integrated
                // Security=SSPI;Data Source=(local);Initial Catalog=;Connect Timeout=30;", with
                // keys appended in the order below.
                var connectionString = new System.Text.StringBuilder();

                // persistSecurityInfo should always be false.
                connectionString.Append(c_PERSISTSECURITYINFO);
                connectionString.Append("=false;");

                // If Integrated then use integrated authentificators.
                if (IntegratedSecurity)
                {
                    connectionString.Append(c_INTEGRATEDSECURITY);
                    connectionString.Append("=SSPI;");
                }
                else
                {
                    // With integrated security off, both keys are written even when empty, giving
                    // "User ID=;Password=;".
                    connectionString.Append(c_USERID);
                    connectionString.Append("=");
                    connectionString.Append(UserID);
                    connectionString.Append(";");

                    connectionString.Append(c_PASSWORD);
                    connectionString.Append("=");
                    connectionString.Append(Password);
                    connectionString.Append(";");
                }

                connectionString.Append(c_DATASOURCE);
                connectionString.Append("=");
                connectionString.Append(DataSource);
                connectionString.Append(";");

                connectionString.Append(c_INITIALCATALOG);
                connectionString.Append("=");
                connectionString.Append(InitialCatalog);
                connectionString.Append(";");

                connectionString.Append(c_CONNECTIONTIMEOUT);
                connectionString.Append("=");
                connectionString.Append(ConnectionTimeout);
                connectionString.Append(";");

                // Pooling is written only when it is disabled; Append(bool) renders it as "False",
                // so the output ends with "Pooling=False;".
                if (!Pooling)
                {
                    connectionString.Append(c_POOLING);
                    connectionString.Append("=");
                    connectionString.Append(Pooling);
                    connectionString.Append(";");
                }

                return connectionString.ToString();
            }
            set
            {
                // Only "Connect" followed by one whitespace character and "Timeout=" matches, so
                // "Connection Timeout=15" is not picked up; a non-numeric match such as "Connect
                // Timeout=abc" makes Convert.ToInt32 throw FormatException.
                string matched = parseConnectionTimeout.Match(value).Groups["timeout"].Value;
                if (matched.Length > 0)
                {
                    ConnectionTimeout = Convert.ToInt32(matched);
                }

                // Match returns the earliest hit in the string, so if several server key spellings
                // appear, the first one wins.
                DataSource = parseDataSource.Match(value).Groups["server"].Value;

                InitialCatalog = parseInitialCatalog.Match(value).Groups["database"].Value;

                // A string with no catalog and no User ID counts as integrated security. Otherwise
                // the value must be true, yes or sspi. "Integrated Security=false" therefore gives
                // false.
                IntegratedSecurity = ((InitialCatalog.Length == 0 && parseUserID.Match(value).Groups["user"].Value.Length == 0) || parseIntegratedSecurity.Match(value).Groups["auth"].Value.Length > 0);

                // The user is read only from the "User ID" spelling; the same match also decides
                // IntegratedSecurity above.
                UserID = parseUserID.Match(value).Groups["user"].Value;

                Password = parsePassword.Match(value).Groups["password"].Value;

                PersistSecurityInfo = parsePersistSecurityInfo.Match(value).Groups["persist"].Value.Length > 0;

                // Resetting to true first keeps a false from an earlier parse from surviving when
                // the new string has no Pooling key. Convert.ToBoolean accepts only true or false
                // in any case and throws FormatException for values such as "yes".
                Pooling = true;
                matched = parsePooling.Match(value).Groups["pooling"].Value;
                if (matched.Length > 0)
                {
                    Pooling = Convert.ToBoolean(matched);
                }
            }
        }
        #endregion


        #region Private members

        #region Regular Expressions

        /// <summary>
        /// Each pattern wraps its key in (?i:...) so keys match in any case, \s allows one
        /// whitespace character between words, and [^;]+ captures the value up to the next
        /// semicolon. The instances are static and compiled, so every ConnectionStringBuilder
        /// shares them.
        /// </summary>
        private static Regex parseConnectionTimeout = new Regex(@"(?i:(Connect\sTimeout=(?<timeout>[^;]+)))", RegexOptions.Compiled);
        private static Regex parseDataSource = new Regex(@"(?i:((Data\sSource)|(Server)|(Address)|(Addr)|(Network Address))=(?<server>[^;]+))", RegexOptions.Compiled);
        private static Regex parseInitialCatalog = new Regex(@"(?i:((Initial\sCatalog)|(Database))=(?<database>[^;]+))", RegexOptions.Compiled);
        /// <summary>
        /// Only true, yes or sspi fill the auth group, so any other value leaves the group empty.
        /// </summary>
        private static Regex parseIntegratedSecurity = new Regex(@"(?i:((Integrated\sSecurity)|(Trusted_Connection))=(?<auth>(true)|(yes)|(sspi)))", RegexOptions.Compiled);
        private static Regex parseUserID = new Regex(@"(?i:(User\sID=(?<user>[^;]+)))", RegexOptions.Compiled);
        private static Regex parsePassword = new Regex(@"(?i:((Password)|(Pwd))=(?<password>[^;]+))", RegexOptions.Compiled);
        private static Regex parsePersistSecurityInfo = new Regex(@"(?i:(Persist\sSecurity\sInfo=(?<persist>[^;]+)))", RegexOptions.Compiled);
        private static Regex parsePooling = new Regex(@"(?i:(Pooling=(?<pooling>[^;]+)))", RegexOptions.Compiled);
        #endregion

        #endregion
    }
}

/*
 * Holds the settings for one external data source and sends its connection, command, adapter and
 * schema calls through a provider factory (IRSSBusFactory) chosen by DatabaseType. Setting
 * DatabaseType builds the factory and reruns validation. ConnectionString and CreateConnection
 * build the factory when it is null, and ConnectionString rebuilds it on every read for
 * DynamicsCRM and NetSuite, whose factories capture credential fields when they are constructed.
 * For DynamicsCRM without a required tenant ID, a password-grant token is fetched over HTTP into
 * oAuthAccesToken and passed to the CRM factory. TestDatabaseConnection fetches that token again
 * once after a 401. The nested Properties class registers the CSLA property infos, and
 * AddBusinessRules attaches static predicates that make credential fields required depending on
 * type, CRM version, auth type and the tenant flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Elderix.Configuration.DataProviders;
using Newtonsoft.Json.Linq;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// RSSBusDatabase (editable child object).<br/>
    /// This is a generated <see cref="T:DatabaseProvider"/> business object.
    /// </summary>
    [Serializable()]
    public class RSSBusDatabase : DatabaseProvider
    {

        #region Business Properties and Methods

        /// <summary>
        /// Marked NonSerialized, so it is null on a deserialized copy until the DatabaseType
        /// setter, ConnectionString or CreateConnection rebuilds it. CreateCommand,
        /// CreateDataAdapter, GetTables, GetColumnsForTable and GetToken use it without a null
        /// check, so one of those rebuilding members must have run first on the instance.
        /// </summary>
        [NonSerialized()]
        private IRSSBusFactory dataProviderFactory;

        /// <summary>
        /// Used as HttpClient.BaseAddress in GetAccessTokenCommand. The request there sets no
        /// relative URI, so the token POST goes to exactly this address.
        /// </summary>
        private const string baseUrl = @"https://login.microsoftonline.com/common/oauth2/token";

        /// <summary>
        /// Set only by a successful GetAccessTokenCommand and read when CreateFactoryForType builds
        /// the CRM factory. It is not serialized, and ConnectionString tests it with IsNullOrEmpty,
        /// so a missing value and an empty value both count as having no token.
        /// </summary>
        [NonSerialized()]
        private string oAuthAccesToken = string.Empty;

        //--------------------------------------------------------------------------------------
        #region CSLA properties registration

        /// <summary>
        /// Static constructor initializes static properties with <see cref="Csla.PropertyInfo"/> objects.
        /// </summary>
        static RSSBusDatabase()
        {
            // Initialize reads this class's Name and ID infos, which forces the nested class's
            // RegisterProperty initializers to run before the base class's properties are
            // initialized.
            RSSBusDatabase.Properties.Initialize();
            DatabaseProvider.Properties.Initialize();
        }

        public static class Properties
        {
            #region Fields

            /// <summary>
            /// A throwaway instance, used only to reach FieldManager when GetAll builds the lookup;
            /// it is built with the private constructor, so no data portal call or site assignment
            /// happens.
            /// </summary>
            private static RSSBusDatabase local;

            /// <summary>
            /// Lookup of every registered property by Name, built once by GetAll and shared by all
            /// callers afterwards.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            static private RSSBusDatabase Local
            {
                get
                {
                    // Created on the first GetAll call that builds the lookup.
                    if (RSSBusDatabase.Properties.local == null)
                    {
                        lock (RSSBusDatabase.Properties.sync)
                        {
                            RSSBusDatabase.Properties.local = new RSSBusDatabase();
                        }
                    }
                    return RSSBusDatabase.Properties.local;
                }
            }

            #endregion

            internal static void Initialize()
            {
                // Points the base entity's Name and ID infos at this class's column names, so ID
                // is read from the "Pkey" column instead of the entity default.
                Entity<DatabaseProvider>.Properties.Name.FieldName = Name.FieldName;
                Entity<DatabaseProvider>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// The enum is stored in the DriverType column as an int, and the default is
            /// Salesforce, matching the PropertyMetadata on the DatabaseType override.
            /// </summary>
            public static PropertyInfo<DatabaseType> DatabaseType = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<DatabaseType>(nameof(DatabaseType), nameof(DatabaseType), Databases.DatabaseType.Salesforce) { FieldName = @"DriverType", FieldType = typeof(int) });
            public static PropertyInfo<string> CrmVersion = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(CrmVersion), nameof(CrmVersion), string.Empty) { FieldName = @"CrmVersion", FieldType = typeof(string) });
            /// <summary>
            /// Stored as an int column; the default None fails ValidateAuthType when the type is
            /// NetSuite.
            /// </summary>
            public static PropertyInfo<DynamicAuthenticationType> AuthType = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<DynamicAuthenticationType>(nameof(AuthType), nameof(AuthType), DynamicAuthenticationType.None) { FieldName = @"AuthType", FieldType = typeof(int) });
            public static PropertyInfo<string> HashKey = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(HashKey), nameof(HashKey), string.Empty) { FieldName = "HashKey", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<Guid>(nameof(SiteRefId), Resources.SiteRefId) { FieldName = @"FKSite", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Username = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(Username), Resources.Username, string.Empty) { FieldName = @"Username", FieldType = typeof(string) });
            public static PropertyInfo<string> Password = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(Password), Resources.Password, string.Empty) { FieldName = @"Password", FieldType = typeof(string) });
            /// <summary>
            /// SecurityToken serves several types: the SAP, Salesforce and NetSuite rules each
            /// require it for their own type, and ConnectionString passes it to the factory.
            /// </summary>
            public static PropertyInfo<string> SecurityToken = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(SecurityToken), nameof(SecurityToken), string.Empty) { FieldName = @"SecurityToken", FieldType = typeof(string) });
            /// <summary>
            /// Url is also sent as the "resource" field in the token request, and ValidateUrl
            /// requires it for every type except NetSuite.
            /// </summary>
            public static PropertyInfo<string> Url = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(Url), nameof(Url), string.Empty) { FieldName = @"Url", FieldType = typeof(string) });
            public static PropertyInfo<string> ServerName = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(ServerName), nameof(ServerName), string.Empty) { FieldName = @"ServerName", FieldType = typeof(string) });
            public static PropertyInfo<string> DatabaseName = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(DatabaseName), nameof(DatabaseName), string.Empty) { FieldName = @"DatabaseName", FieldType = typeof(string) });
            public static PropertyInfo<bool> IsWindowsAuthentication = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<bool>(nameof(IsWindowsAuthentication), nameof(IsWindowsAuthentication), false) { FieldName = @"IsWindowsAuthentication", FieldType = typeof(bool) });
            public static PropertyInfo<string> ClientId = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(ClientId), nameof(ClientId), string.Empty) { FieldName = @"ClientId", FieldType = typeof(string) });
            public static PropertyInfo<string> ClientSecret = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(ClientSecret), nameof(ClientSecret), string.Empty) { FieldName = @"ClientSecret", FieldType = typeof(string) });
            public static PropertyInfo<string> TenantId = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(TenantId), nameof(TenantId), string.Empty) { FieldName = @"TenantId", FieldType = typeof(string) });
            public static PropertyInfo<string> CallbackUrl = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(CallbackUrl), nameof(CallbackUrl), string.Empty) { FieldName = @"CallbackUrl", FieldType = typeof(string) });
            /// <summary>
            /// AccessTokenId and AccessTokenSecret are required only for NetSuite with OAuth, and
            /// they are passed into the NetSuite factory.
            /// </summary>
            public static PropertyInfo<string> AccessTokenId = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(AccessTokenId), nameof(AccessTokenId), string.Empty) { FieldName = @"AccessTokenId", FieldType = typeof(string) });
            public static PropertyInfo<string> AccessTokenSecret = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(AccessTokenSecret), nameof(AccessTokenSecret), string.Empty) { FieldName = @"AccessTokenSecret", FieldType = typeof(string) });

            //different from entity
            public static PropertyInfo<Guid> ID = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<Guid>(nameof(ID), nameof(ID), Guid.Empty) { FieldName = @"Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(Name), Resources.Name, string.Empty) { FieldName = @"Name", FieldType = typeof(string) });
            /// <summary>
            /// Audit properties map to the CreatedOn/ModifiedOn/CreatedBy/ModifiedBy columns; the
            /// dates default to DateTime.MinValue.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<DateTime>(nameof(Created), Resources.Created, DateTime.MinValue) { FieldName = @"CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<DateTime>(nameof(LastModified), Resources.LastModified, DateTime.MinValue) { FieldName = @"ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(CreatedBy), Resources.CreatedBy, string.Empty) { FieldName = @"CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(RSSBusDatabase), new PropertyInfo<string>(nameof(LastModifiedBy), Resources.LastModifiedBy, string.Empty) { FieldName = @"ModifiedBy", FieldType = typeof(string) });

            #region Helper Method

            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException for a name that is not
            /// registered; it does not return null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Guards creation of the Local instance.
            /// </summary>
            private static object sync = new object();

            /// <summary>
            /// Guards the one-time build of mPropInfoLookup, so concurrent first calls build it
            /// only once.
            /// </summary>
            private static object lLookupSync = new object();
            /// <summary>
            /// Obtains a lookup dictionary of all the properties
            /// for this business object
            /// This is useful to exhibit properties which aren't
            /// readily used from the code
            /// </summary>
            /// <returns></returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The dictionary is returned outside the lock and is the same shared instance for
                // every caller, so a caller that changes it changes it for all of them.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // The indexer assignment lets a later registration with the same Name
                        // replace an earlier one instead of throwing.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
            #endregion
        }

        #endregion
        //--------------------------------------------------------------------------------------

        #region Factory Methods
        private RSSBusDatabase()
        { /* Require use of factory methods */ }


        /// <summary>
        /// Initialise object for reading over network connection
        /// </summary>
        internal RSSBusDatabase(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Normal create new object for browsing
        /// </summary>
        public RSSBusDatabase(Reusable.IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="RSSBusDatabase"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="RSSBusDatabase"/> object.</returns>
        public static RSSBusDatabase New()
        {
            // Each call gets a fresh Guid as the object's identity.
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="RSSBusDatabase"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="RSSBusDatabase"/> object.</returns>
        public static RSSBusDatabase New(Guid id)
        {
            // The object is created through the CSLA data portal with the given id, then passed to
            // AssignSiteIfTenanting before it is returned.
            RSSBusDatabase obj = Csla.DataPortal.Create<RSSBusDatabase>(id);
            AssignSiteIfTenanting(obj);
            return obj;
        }
        #endregion

        /// <summary>
        /// Rebuilds dataProviderFactory for the given type. A DatabaseType value with no case here
        /// leaves the previous factory in place. The CRM and NetSuite factories copy the current
        /// field values in their constructors, so later edits reach them only after a rebuild.
        /// Facebook and Twitter read application-wide Settings instead of this object's fields.
        /// </summary>
        void CreateFactoryForType(DatabaseType value)
        {

            // Read once here; only the Facebook and Twitter cases use it.
            var settings = Settings.Default;
            switch (value)
            {
                case (DatabaseType.AmazonSimpleDb):
                    dataProviderFactory = new AmazonSimpleDbFactory();
                    break;
                case (DatabaseType.Apis):
                    dataProviderFactory = new ApisFactory();
                    break;
                case (DatabaseType.AzureTableStorage):
                    dataProviderFactory = new AzureTableStorageFactory();
                    break;
                case (DatabaseType.DynamicsCRM):
                    // The CRM factory receives oAuthAccesToken as it stands now. If no token has
                    // been fetched yet, it receives an empty value; ConnectionString fetches a
                    // token before calling here when one is needed.
                    dataProviderFactory = new CrmFactory(ClientId, ClientSecret, CallbackUrl, CrmVersion, oAuthAccesToken, TenantId);
                    break;
                case (DatabaseType.DynamicsGp):
                    dataProviderFactory = new DynamicsGpFactory();
                    break;
                case (DatabaseType.DynamoDb):
                    dataProviderFactory = new DynamoDbFactory();
                    break;
                case (DatabaseType.Eloqua):
                    dataProviderFactory = new EloquaFactory();
                    break;
                case (DatabaseType.Email):
                    dataProviderFactory = new EmailFactory();
                    break;
                case (DatabaseType.ExactOnline):
                    dataProviderFactory = new ExactOnlineFactory();
                    break;
                case (DatabaseType.CDataExcel):
                    dataProviderFactory = new ExcelFactory();
                    break;
                case (DatabaseType.ExcelServices):
                    dataProviderFactory = new ExcelServicesFactory();
                    break;
                case (DatabaseType.Facebook):
                    // The OAuth key, secret and site URL come from application settings, so every
                    // Facebook source shares them.
                    dataProviderFactory = new FacebookFactory(settings.FacebookOAuthKey, settings.FacebookOAuthSecret, settings.FacebookSiteUrl);
                    break;
                case (DatabaseType.Freshbooks):
                    dataProviderFactory = new FreshbooksFactory();
                    break;
                case (DatabaseType.Gmail):
                    dataProviderFactory = new GmailFactory();
                    break;
                case (DatabaseType.GoogleAnalytics):
                    dataProviderFactory = new GoogleAnalyticsFactory();
                    break;
                case (DatabaseType.GoogleApps):
                    dataProviderFactory = new GoogleAppsFactory();
                    break;
                case (DatabaseType.GoogleSpreadsheets):
                    dataProviderFactory = new GoogleSpreadsheetsFactory();
                    break;
                case (DatabaseType.Hpcc):
                    dataProviderFactory = new HpccFactory();
                    break;
                case (DatabaseType.HubSpot):
                    dataProviderFactory = new HubSpotFactory();
                    break;
                case (DatabaseType.LDAP):
                    dataProviderFactory = new LdapFactory();
                    break;
                case (DatabaseType.Marketo):
                    dataProviderFactory = new MarketoFactory();
                    break;
                case (DatabaseType.NetSuite):
                    // NetSuite captures AuthType and the OAuth fields at this moment;
                    // ConnectionString rebuilds it on every read so that edits made after
                    // construction are picked up.
                    dataProviderFactory = new NetSuiteFactory(AuthType, ClientId, ClientSecret, AccessTokenId, AccessTokenSecret);
                    break;
                case (DatabaseType.OData):
                    dataProviderFactory = new ODataFactory();
                    break;
                case (DatabaseType.Ofx):
                    dataProviderFactory = new OfxFactory();
                    break;
                case (DatabaseType.PowerShell):
                    dataProviderFactory = new PowerShellFactory();
                    break;
                case (DatabaseType.QuickBooks):
                    dataProviderFactory = new QuickBooksFactory();
                    break;
                case (DatabaseType.QuickBooksOnline):
                    dataProviderFactory = new QuickBooksOnlineFactory();
                    break;
                case (DatabaseType.QuickBooksPos):
                    dataProviderFactory = new QuickBooksPosFactory();
                    break;
                case (DatabaseType.Rss):
                    dataProviderFactory = new RssFactory();
                    break;
                // Sage gets no factory, so dataProviderFactory is cleared to null.
                case (DatabaseType.Sage):
                    dataProviderFactory = null;
                    break;
                case (DatabaseType.Salesforce):
                    dataProviderFactory = new SalesforceFactory();
                    break;
                case (DatabaseType.SAP):
                    dataProviderFactory = new SapFactory();
                    break;
                case (DatabaseType.SharePoint):
                    dataProviderFactory = new SharepointFactory();
                    break;
                case (DatabaseType.SugarCrm):
                    dataProviderFactory = new SugarCrmFactory();
                    break;
                case (DatabaseType.Twitter):
                    // Twitter uses the application settings for key and secret and passes null as
                    // the third argument.
                    dataProviderFactory = new TwitterFactory(settings.TwitterOAuthKey, settings.TwitterOAuthSecret, null);
                    break;
                case (DatabaseType.Xero):
                    dataProviderFactory = new XeroFactory();
                    break;
            }
        }

        #region Function override

        /// <summary>
        /// The factory is built from the incoming value before the base stores it. All rules then
        /// rerun, because most rules, whatever property they are attached to, depend on
        /// DatabaseType.
        /// </summary>
        [PropertyMetadata("DriverType", FieldType = typeof(int), DefaultValue = "jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.Salesforce")]
        public override DatabaseType DatabaseType
        {
            get { return base.DatabaseType; }
            set
            {
                CreateFactoryForType(value);
                base.DatabaseType = value;
                ValidationRules.CheckRules();
            }
        }

        /// <summary>
        /// The CrmVersion setter reruns every rule, not just the CrmVersion one, because the
        /// ClientId, ClientSecret, CallbackUrl, TenantId, Username and Password rules also test
        /// CrmVersion.
        /// </summary>
        public override string CrmVersion
        {
            get { return base.CrmVersion; }
            set
            {
                base.CrmVersion = value;
                ValidationRules.CheckRules();
            }
        }

        /// <summary>
        /// The tenant flag decides whether CallbackUrl or TenantId is required and also affects the
        /// Username/Password rules, so all rules are rechecked.
        /// </summary>
        public override bool IsTenantIDRequired
        {
            get { return base.IsTenantIDRequired; }
            set
            {
                base.IsTenantIDRequired = value;
                ValidationRules.CheckRules();
            }
        }

        /// <summary>
        /// AuthType drives the NetSuite rules for ClientId, ClientSecret, AccessTokenId,
        /// AccessTokenSecret, Username and Password, so all rules rerun after it changes.
        /// </summary>
        [PropertyMetadata("AuthType", FieldType = typeof(int), DefaultValue = "jaltaRen.Common.DynamicAuthenticationType.None")]
        public override DynamicAuthenticationType AuthType
        {
            get { return base.AuthType; }
            set
            {
                base.AuthType = value;
                ValidationRules.CheckRules();
            }
        }

        /// <summary>
        /// Hidden from property browsers; the value is built on each read rather than stored.
        /// </summary>
        [Browsable(false)]
        public override string ConnectionString
        {
            get
            {
                // Rebuilds when there is no factory yet, and always rebuilds for DynamicsCRM and
                // NetSuite, because those factories hold credential values copied at construction.
                if (dataProviderFactory == null || DatabaseType == DatabaseType.DynamicsCRM || DatabaseType == DatabaseType.NetSuite)
                {
                    // A token is fetched only for DynamicsCRM without a required tenant ID, and
                    // only when none is held. For example, a CRM source with IsTenantIDRequired
                    // false and an empty token posts for a token, and the rebuilt CrmFactory then
                    // carries it. An expired token is not refreshed here; TestDatabaseConnection
                    // handles that case.
                    if (string.IsNullOrEmpty(oAuthAccesToken) && DatabaseType == DatabaseType.DynamicsCRM && !IsTenantIDRequired)
                    {
                        GetAccessTokenCommand();
                    }

                    CreateFactoryForType(DatabaseType);
                }
                // The factory composes the provider-specific string from these four fields; what
                // each field means depends on the factory.
                return dataProviderFactory.CreateConnectionString(Username, Password, SecurityToken, Url);
            }
        }

        /// <summary>
        /// Builds the factory only when missing; the ConnectionString read that follows rebuilds it
        /// again for CRM and NetSuite.
        /// </summary>
        public override IDbConnection CreateConnection()
        {
            if (dataProviderFactory == null)
            {
                CreateFactoryForType(DatabaseType);
            }
            return dataProviderFactory.CreateConnection(ConnectionString);
        }

        /// <summary>
        /// Depends on dataProviderFactory already existing; it is normally reached through
        /// CreateCommand(string, IDbConnection) after a connection has been created.
        /// </summary>
        public override IDbCommand CreateCommand()
        {
            return dataProviderFactory.CreateCommand();
        }

        /// <summary>
        /// A failure in Open is logged and not rethrown, so the returned connection may still be
        /// closed, and the error then shows up at its first use.
        /// </summary>
        public override IDbConnection CreateOpenConnection()
        {
            IDbConnection connection = CreateConnection();
            try
            {
                connection.Open();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Connection error " + e);
            }
            return connection;
        }

        /// <summary>
        /// Builds a text command bound to the caller's connection; the caller owns and disposes
        /// both.
        /// </summary>
        public override IDbCommand CreateCommand(string commandText, IDbConnection connection)
        {
            IDbCommand command = CreateCommand();
            command.CommandText = commandText;
            command.Connection = connection;
            command.CommandType = CommandType.Text;
            return command;
        }

        public override IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return dataProviderFactory.CreateDataAdapter(command);
        }

        /// <summary>
        /// Collects the columns of every table into one DataTable keyed by (TableName, ColumnName).
        /// Merge with that key updates matching rows instead of adding duplicates. For example,
        /// tables A(x, y) and B(x) give rows (A,x), (A,y) and (B,x). With no tables, the result is
        /// null.
        /// </summary>
        public override DataTable GetColumns(IDbConnection connection)
        {
            DataTable masterTable = null;
            DataTable tables = GetTables(connection);
            foreach (DataRow row in tables.Rows)
            {
                DataTable dt;

                // The table list uses a "Table_Name" column, while column rows use "TableName" and
                // "ColumnName", the names returned by ColumnsTableNameField and ColumnNameField.
                dt = dataProviderFactory.GetColumnsForTable(connection, row["Table_Name"].ToString());
                dt.PrimaryKey = new DataColumn[] { dt.Columns["TableName"], dt.Columns["ColumnName"] };

                if (masterTable == null)
                {
                    masterTable = dt;
                    masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["TableName"], masterTable.Columns["ColumnName"] };
                }
                else
                {
                    // Merge needs matching primary keys on both tables, which is why each
                    // per-table result gets the key before it is merged.
                    masterTable.Merge(dt);
                }
            }

            return masterTable;
        }

        public override DataTable GetColumnsForTable(IDbConnection connection, string tableName)
        {

            return dataProviderFactory.GetColumnsForTable(connection, tableName);
        }

        public override DataTable GetTables(IDbConnection connection)
        {
            return dataProviderFactory.GetTables(connection);
        }

        /// <summary>
        /// The type and parameterValues arguments are not used here. The adapter's SelectCommand is
        /// set explicitly to the given command, and Fill adds a DataTable for each result set it
        /// returns.
        /// </summary>
        public override DataSet ExecuteReader(IDbConnection connection, IDbCommand command, DatabaseDataCommand.DBActionType type, object[] parameterValues)
        {
            DataSet ds = new DataSet();
            IDbDataAdapter adapter = CreateDataAdapter(command);
            adapter.SelectCommand = command;
            adapter.Fill(ds);
            return ds;
        }

        /// <summary>
        /// Runs the statement inside a transaction that is always rolled back, so it executes but
        /// nothing is committed. The connection must already be open for BeginTransaction. Any
        /// error propagates to the caller, so a true result means only that the statement ran.
        /// </summary>
        public override bool ExecuteSyntaxCheck(IDbCommand command)
        {
            IDbTransaction tx = null;
            try
            {
                var conn = command.Connection;
                tx = conn.BeginTransaction();
                command.Transaction = tx;
                command.ExecuteNonQuery();
            }
            finally
            {
                //only rollback if something got set
                if (tx != null) tx.Rollback();
            }

            // Reached only when ExecuteNonQuery did not throw; a failing statement leaves by
            // exception, never with false.
            return true;
        }

        /// <summary>
        /// At this time, there's nothing to check, other than connecting.
        /// </summary>
        public override bool TestDatabaseConnection()
        {
            // Any exception that escapes the inner handlers, including a rethrow from the token
            // retry path, is logged here and turned into false.
            try
            {
                IDbCommand command;
                DataRowCollection rows = null;
                IDbConnection connection = null;


                // The using block disposes the connection on every path, including after the retry
                // reopens it.
                using (connection = CreateOpenConnection())
                {
                    try
                    {
                        rows = dataProviderFactory.GetTables(connection).Rows;
                    }
                    catch (Exception e)
                    {
                        // The one retry is for Dynamics CRM with no tenant ID required, after an
                        // unauthorized error. Every other failure is rethrown to the outer catch,
                        // so the test reports false with the actual cause.
                        if (HttpStatusCodeIsUnauthorized(e) && !IsTenantIDRequired
                            && DatabaseType == DatabaseType.DynamicsCRM)
                        {
                            Logger.Log(Level.Debug, "Access token has expired, let's get a new access token.");
                            // Refreshes oAuthAccesToken. If that fetch fails, it only logs, so the
                            // retry below runs with the old token and its error reaches the outer
                            // catch.
                            GetAccessTokenCommand();
                            // The retry reopens the same connection with a fresh connection
                            // string, so the using block disposes it.
                            connection.Close();
                            // Reading ConnectionString rebuilds the CRM factory with the fresh
                            // token, so the reopened connection and the second GetTables call use
                            // it.
                            connection.ConnectionString = ConnectionString;
                            connection.Open();
                            rows = dataProviderFactory.GetTables(connection).Rows;
                        }
                        else
                        {
                            throw;
                        }
                    }
                    // Tries each table in order until one select succeeds. For example, with three
                    // tables where the first select fails and the second works, the test returns
                    // true after two commands. An empty table list goes straight to the false
                    // result below.
                    for (int index = 0; index < rows.Count; index++)
                    {
                        string tableName = rows[index]["Table_Name"].ToString();
                        // Only the first column is selected. This lookup is outside the inner try,
                        // so a table that returns no column rows throws to the outer catch and
                        // ends the test with false instead of moving on to the next table.
                        string columnName = dataProviderFactory.GetColumnsForTable(connection, tableName).Rows[0]["ColumnName"].ToString();
                        // Names are inserted as returned by the provider, without quoting.
                        string statement = String.Format("select {0} from {1}", columnName, tableName);

                        Logger.Log(Level.Debug, "Testing Generic Data Provider with command - {0}", statement);

                        using (command = CreateCommand(statement, connection))
                        {
                            try
                            {
                                // The reader is never read; ExecuteReader not throwing counts as a
                                // passing test.
                                command.ExecuteReader();
                                return true;
                            }
                            catch (Exception e)
                            {
                                Logger.Log(Level.Debug, "Command failed. Trying next table. {0}", e.Message);
                            }
                        }
                    }

                    Logger.Log(Level.Error, "Generic Data Provider Connection Test Failed - Command failed on all tables.");
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Generic Data Provider Connection Test Failed - {0}", e.Message);
                return false;
            }
        }

        // MARK: On Loading Database Individually
        public override string ColumnNameField
        {
            // Matches the column key that GetColumns merges on and the column
            // TestDatabaseConnection reads.
            get { return @"ColumnName"; }
        }

        public override string ColumnsTableNameField
        {
            get { return @"TableName"; }
        }

        /// <summary>
        /// Builds a connection string from all-null credentials, runs the factory's token command
        /// and reads the first row of the first table. OAuthAccessToken is stored into Username
        /// and, when the column exists, OAuthAccessTokenSecret into Password, so later connection
        /// strings use these values. An empty result throws, and the factory must already exist.
        /// </summary>
        public void GetToken()
        {
            var CNS = dataProviderFactory.CreateConnectionString(null, null, null, null);
            using (var CON = dataProviderFactory.CreateConnection(CNS))
            {
                var cmd = dataProviderFactory.CreateGetTokenCommand(CON);
                var ds = new DataSet();
                dataProviderFactory.CreateDataAdapter(cmd).Fill(ds);

                var row = ds.Tables[0].Rows[0];
                this.Username = row["OAuthAccessToken"].ToString();
                if (ds.Tables[0].Columns.Contains("OAuthAccessTokenSecret"))
                    this.Password = row["OAuthAccessTokenSecret"].ToString();
            }
        }
        #endregion

        #region Rule Validation

        /// <summary>
        /// Each validator returns true when the rule passes. The target is cast with as, so a
        /// target that is not a DatabaseProvider gives a NullReferenceException. This rule requires
        /// CrmVersion only for DynamicsCRM.
        /// </summary>
        public static bool ValidateDynamicsCRMVersion(Object target, RuleArgs args)
        {
            return !((target as DatabaseProvider).DatabaseType == DatabaseType.DynamicsCRM && string.IsNullOrEmpty((target as DatabaseProvider).CrmVersion));
        }

        /// <summary>
        /// NetSuite passes only with TBA or OAuth; for example, NetSuite with the default None
        /// fails, and any other type passes whatever its AuthType.
        /// </summary>
        public static bool ValidateAuthType(object target, RuleArgs args)
        {
            return !((target as DatabaseProvider).DatabaseType == DatabaseType.NetSuite && ((target as DatabaseProvider).AuthType != DynamicAuthenticationType.TBA && (target as DatabaseProvider).AuthType != DynamicAuthenticationType.OAuth));
        }

        /// <summary>
        /// ClientId is required for DynamicsCRM whose CrmVersion equals the name of
        /// DynamicCrmVersion.CrmOnline, or for NetSuite with OAuth; the version is compared as the
        /// enum member's ToString text.
        /// </summary>
        public static bool ValidateClientId(Object target, RuleArgs args)
        {
            var dbType = (target as DatabaseProvider).DatabaseType;
            if ((dbType == DatabaseType.DynamicsCRM && (target as DatabaseProvider).CrmVersion == DynamicCrmVersion.CrmOnline.ToString())
                || dbType == DatabaseType.NetSuite && (target as DatabaseProvider).AuthType == DynamicAuthenticationType.OAuth)
            {
                return !string.IsNullOrEmpty((target as DatabaseProvider).ClientId);
            }
            return true;
        }

        /// <summary>
        /// Uses the same conditions as ValidateClientId, applied to ClientSecret.
        /// </summary>
        public static bool ValidateClientSecret(Object target, RuleArgs args)
        {
            var dbType = (target as DatabaseProvider).DatabaseType;
            if ((dbType == DatabaseType.DynamicsCRM && (target as DatabaseProvider).CrmVersion == DynamicCrmVersion.CrmOnline.ToString())
                || dbType == DatabaseType.NetSuite && (target as DatabaseProvider).AuthType == DynamicAuthenticationType.OAuth)
            {
                return !string.IsNullOrEmpty((target as DatabaseProvider).ClientSecret);
            }
            return true;
        }

        /// <summary>
        /// Required only for NetSuite using OAuth; TBA does not require it under this rule.
        /// </summary>
        public static bool ValidateAccessTokenId(Object target, RuleArgs args)
        {
            return !((target as DatabaseProvider).DatabaseType == DatabaseType.NetSuite && (target as DatabaseProvider).AuthType == DynamicAuthenticationType.OAuth && string.IsNullOrEmpty((target as DatabaseProvider).AccessTokenId));
        }

        public static bool ValidateAccessTokenSecret(Object target, RuleArgs args)
        {
            return !((target as DatabaseProvider).DatabaseType == DatabaseType.NetSuite && (target as DatabaseProvider).AuthType == DynamicAuthenticationType.OAuth && string.IsNullOrEmpty((target as DatabaseProvider).AccessTokenSecret));
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the last group holds for any type with a
        /// non-empty CrmVersion and no tenant flag. For example, CRM online with IsTenantIDRequired
        /// true does not need a username. CRM online with the flag false needs one, as the
        /// password-grant token request uses it. NetSuite with OAuth and an empty CrmVersion does
        /// not need one.
        /// </summary>
        public static bool ValidateUserName(Object target, RuleArgs args)
        {
            var dbType = (target as DatabaseProvider).DatabaseType;
            if (dbType != DatabaseType.NetSuite && dbType != DatabaseType.DynamicsCRM ||
                (dbType == DatabaseType.NetSuite && (target as DatabaseProvider).AuthType != DynamicAuthenticationType.OAuth) ||
                (dbType == DatabaseType.DynamicsCRM && (target as DatabaseProvider).CrmVersion != DynamicCrmVersion.CrmOnline.ToString() || 
                    (!string.IsNullOrEmpty((target as DatabaseProvider).CrmVersion) && !(target as DatabaseProvider).IsTenantIDRequired)))
            {
                return !string.IsNullOrEmpty((target as DatabaseProvider).Username);
            }
            return true;
        }

        /// <summary>
        /// Uses the same condition as ValidateUserName, applied to Password.
        /// </summary>
        public static bool ValidatePassword(Object target, RuleArgs args)
        {
            var dbType = (target as DatabaseProvider).DatabaseType;
            if (dbType != DatabaseType.NetSuite && dbType != DatabaseType.DynamicsCRM ||
                (dbType == DatabaseType.NetSuite && (target as DatabaseProvider).AuthType != DynamicAuthenticationType.OAuth) ||
                (dbType == DatabaseType.DynamicsCRM && (target as DatabaseProvider).CrmVersion != DynamicCrmVersion.CrmOnline.ToString() ||
                    (!string.IsNullOrEmpty((target as DatabaseProvider).CrmVersion) && !(target as DatabaseProvider).IsTenantIDRequired)))
            {
                return !string.IsNullOrEmpty((target as DatabaseProvider).Password);
            }
            return true;
        }

        /// <summary>
        /// The callback URL is needed for CRM online only when no tenant ID is required;
        /// ValidateTenantId covers the other value of the flag.
        /// </summary>
        public static bool ValidateCallbackUrl(Object target, RuleArgs args)
        {
            if ((target as DatabaseProvider).DatabaseType == DatabaseType.DynamicsCRM && (target as DatabaseProvider).CrmVersion == DynamicCrmVersion.CrmOnline.ToString()
                && !(target as DatabaseProvider).IsTenantIDRequired)
            {
                return !string.IsNullOrEmpty((target as DatabaseProvider).CallbackUrl);
            }
            return true;
        }

        /// <summary>
        /// SecurityToken carries this type's settings, so SAP requires it to be non-empty.
        /// </summary>
        public static bool ValidateSapSettings(Object target, RuleArgs args)
        {
            return !((target as DatabaseProvider).DatabaseType == DatabaseType.SAP && string.IsNullOrEmpty((target as DatabaseProvider).SecurityToken));
        }

        public static bool ValidateSalesforceSettings(Object target, RuleArgs args)
        {
            return !((target as DatabaseProvider).DatabaseType == DatabaseType.Salesforce && string.IsNullOrEmpty((target as DatabaseProvider).SecurityToken));
        }

        /// <summary>
        /// For NetSuite the SecurityToken field holds the account id, which this rule requires.
        /// </summary>
        public static bool ValidateNetSuiteAccountId(Object target, RuleArgs args)
        {
            return !((target as DatabaseProvider).DatabaseType == DatabaseType.NetSuite && string.IsNullOrEmpty((target as DatabaseProvider).SecurityToken));
        }

        /// <summary>
        /// Every type except NetSuite needs a Url; for DynamicsCRM it is also the token request's
        /// resource.
        /// </summary>
        private static bool ValidateUrl(Object target, RuleArgs arg)
        {
            return (target as DatabaseProvider).DatabaseType == DatabaseType.NetSuite
                || !string.IsNullOrEmpty((target as DatabaseProvider).Url);
        }

        /// <summary>
        /// TenantId is required for CRM online only when IsTenantIDRequired is set, the opposite
        /// case from ValidateCallbackUrl.
        /// </summary>
        private static bool ValidateTenantId(Object target, RuleArgs arg)
        {
            if ((target as DatabaseProvider).DatabaseType == DatabaseType.DynamicsCRM && (target as DatabaseProvider).CrmVersion == DynamicCrmVersion.CrmOnline.ToString()
                && (target as DatabaseProvider).IsTenantIDRequired)
            {
                return !string.IsNullOrEmpty((target as DatabaseProvider).TenantId);
            }
            return true;
        }

        /// <summary>
        /// Base rules are added first. Each rule is attached to the property whose field should
        /// show the error, though its condition may test other fields, which is why the setters
        /// above call CheckRules for all rules. The trailing number is the rule's priority.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            ValidationRules.AddRule(
                ValidateDynamicsCRMVersion,
                new RuleArgs(RSSBusDatabase.Properties.CrmVersion, RuleSeverity.Error) { Description = Resources.ErrorCRMSettingsRequired },
                4);

            ValidationRules.AddRule(
                ValidateAuthType,
                new RuleArgs(RSSBusDatabase.Properties.AuthType, RuleSeverity.Error) { Description = Resources.ErrorAuthTypeRequired },
                5);

            ValidationRules.AddRule(
                ValidateClientId,
                new RuleArgs(RSSBusDatabase.Properties.ClientId, RuleSeverity.Error) { Description = Resources.ErrorClientIdRequired },
                6);

            ValidationRules.AddRule(
                ValidateClientSecret,
                new RuleArgs(RSSBusDatabase.Properties.ClientSecret, RuleSeverity.Error) { Description = Resources.ErrorClientSecretRequired },
                7);
            
            ValidationRules.AddRule(
                ValidateCallbackUrl,
                new RuleArgs(RSSBusDatabase.Properties.CallbackUrl, RuleSeverity.Error) { Description = Resources.ErrorCallbackUrlRequired },
                8);

            ValidationRules.AddRule(
                ValidateAccessTokenId,
                new RuleArgs(RSSBusDatabase.Properties.AccessTokenId, RuleSeverity.Error) { Description = Resources.ErrorAccessTokenIdRequired },
                9);

            ValidationRules.AddRule(
                ValidateAccessTokenSecret,
                new RuleArgs(RSSBusDatabase.Properties.AccessTokenSecret, RuleSeverity.Error) { Description = Resources.ErrorAccessTokenSecretRequired },
                10);

            ValidationRules.AddRule(
                ValidateUserName,
                new RuleArgs(RSSBusDatabase.Properties.Username, RuleSeverity.Error) { Description = Resources.ErrorUsernameRequired },
                11);

            // Not required for CRM online
            ValidationRules.AddRule(
                ValidatePassword,
                new RuleArgs(RSSBusDatabase.Properties.Password, RuleSeverity.Error) { Description = Resources.ErrorPasswordRequired },
                12);

            // The SAP, Salesforce and NetSuite rules share the SecurityToken property and priority
            // 13; each applies only to its own type, so at most one can fail.
            ValidationRules.AddRule(
                ValidateSapSettings,
                new RuleArgs(RSSBusDatabase.Properties.SecurityToken, RuleSeverity.Error) { Description = Resources.ErrorSAPSettingsRequired },
                13);

            ValidationRules.AddRule(
                ValidateSalesforceSettings,
                new RuleArgs(RSSBusDatabase.Properties.SecurityToken, RuleSeverity.Error) { Description = Resources.ErrorSalesforceSettingsRequired },
                13);

            ValidationRules.AddRule(
                ValidateNetSuiteAccountId,
                new RuleArgs(RSSBusDatabase.Properties.SecurityToken, RuleSeverity.Error) { Description = Resources.ErrorNetSuiteAccountIdRequired },
                13);

            // Url failures are reported on Url with priority 14.
            ValidationRules.AddRule(
                ValidateUrl,
                new RuleArgs(RSSBusDatabase.Properties.Url, RuleSeverity.Error) { Description = Resources.ErrorUrlRequired },
                14);

            // TenantId failures are reported on TenantId with priority 15.
            ValidationRules.AddRule(
                ValidateTenantId,
                new RuleArgs(RSSBusDatabase.Properties.TenantId, RuleSeverity.Error) { Description = Resources.ErrorTenantIDRequired },
                15);
        }



        /// <summary>
        /// Returns a new object loaded by ID through the base class; this instance and its cached
        /// factory and token stay unchanged.
        /// </summary>
        public override DatabaseProvider Reload()
        {
            return DatabaseProvider.GetByID(ID);
        }

        /// <summary>
        /// Accepts null and checks only the top-level Message, so a 401 text carried only in an
        /// InnerException is not recognised.
        /// </summary>
        public static bool HttpStatusCodeIsUnauthorized(Exception Exception)
        {
            // This is until we find a more robust way to check the StatusCode. 
            // Because, the WebServiceError.HttpStatus (StatusCode.Unauthorized) is always 
            // returned as 0.
            return (Exception != null) && (Exception.Message != null) && (Exception.Message.Contains("401 Unauthorized"));
        }

        /// <summary>
        /// Posts a form with client_id, resource (Url), username, password and grant_type
        /// "password" to baseUrl. On 200 the access_token from the JSON body is stored. Any other
        /// status leaves the old token in place without logging, and exceptions are logged and
        /// swallowed, so callers cannot tell whether a token was obtained.
        /// </summary>
        public override void GetAccessTokenCommand()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(baseUrl);
                    var request = new HttpRequestMessage();
                    request.Method = HttpMethod.Post;
                    var postData = new List<KeyValuePair<string, string>>();
                    postData.Add(new KeyValuePair<string, string>("client_id", this.ClientId));
                    postData.Add(new KeyValuePair<string, string>("resource", this.Url));
                    postData.Add(new KeyValuePair<string, string>("username", this.Username));
                    postData.Add(new KeyValuePair<string, string>("password", this.Password));
                    postData.Add(new KeyValuePair<string, string>("grant_type", "password"));
                    request.Content = new FormUrlEncodedContent(postData);

                    // .Result waits synchronously for the send; a failure surfaces as an exception
                    // that the catch below logs.
                    HttpResponseMessage tokenResponse = client.SendAsync(request).Result;

                    if (tokenResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        JObject jsonObject = JObject.Parse(tokenResponse.Content.ReadAsStringAsync().Result);
                        // A body without access_token makes the indexer return null, and the
                        // ToString call then throws into the catch below, leaving the previous
                        // token in place.
                        oAuthAccesToken = jsonObject["access_token"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0}, Exception while fetching access token.", ex.Message);
            }
        }
        #endregion

        #endregion
    }
}

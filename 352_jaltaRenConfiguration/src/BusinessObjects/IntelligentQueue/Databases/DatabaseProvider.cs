/*
 * Holds the settings for one external data source record stored in the table
 * tblConfig_VWM_DBConnection: server, database, credentials, client and token values, and the
 * driver and authentication kinds. The nested Properties class registers each setting with its
 * storage column, and the static constructor links those registrations to the base entity and adds
 * enum-to-integer converters before any record is read or written. LoadFields reads a row, takes
 * the row's HashKey as the decryption key and decrypts the secret fields. AdditionalParams
 * encrypts them again and writes the key back with the record. The connection, command and schema
 * methods are virtual defaults that throw NotImplementedException unless a derived type such as
 * MSSQLDatabase replaces them.
 */
namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Data;
   using System.Linq;
   
   using Csla;
   using Csla.Core;
   using Csla.Validation;
   
   using jaltaRen.Common;
   using jaltaRen.Configuration.BusinessObjects.Reusable;
   using jaltaRen.Configuration.BusinessObjects.Util;
   using jaltaRen.Framework.Common.Logging;
   using jaltaRen.Security.Cryptography;
   using Msc = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
   
   [Serializable]
   public class DatabaseProvider : Entity<DatabaseProvider>
   {
      #region Properties
      
      /// <summary>
      /// A new, unsaved instance is built on every read, so callers never share or change one
      /// common empty object.
      /// </summary>
      public static DatabaseProvider EmptyDatabaseProvider { get { return new DatabaseProvider(); } }
      
      /// <summary>
      /// Registry of the CSLA property descriptors for this entity; each FieldName is the storage
      /// column the value is read from and written to, which can differ from the property name.
      /// </summary>
      public static class Properties
      {
         #region Members
         
         private static object sync = new object();
         private static object lLookupSync = new object();
         
         /// <summary>
         /// Stored in the column DriverType as an integer; the converter registered in the static
         /// constructor of DatabaseProvider turns the enum into an int and back.
         /// </summary>
         public static PropertyInfo<DatabaseType> DatabaseType = RegisterProperty<DatabaseType>(typeof(DatabaseProvider),
                                                                   new PropertyInfo<DatabaseType>("DatabaseType", "DatabaseType", jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.MSSQL) { FieldName = "DriverType", FieldType = typeof(int) });
                                                                   
         public static PropertyInfo<String> HashKey = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("HashKey", "HashKey", string.Empty) { FieldName = "HashKey", FieldType = typeof(String) });
         public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(DatabaseProvider),
                                                                new PropertyInfo<Guid>("SiteRefId", Msc.SiteRefId, default(Guid)) { FieldName = "FKSite", FieldType = typeof(Guid) });
         public static PropertyInfo<String> Username = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("Username", Msc.Username, string.Empty) { FieldName = "Username", FieldType = typeof(String) });
         public static PropertyInfo<String> Password = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("Password", Msc.Password, string.Empty) { FieldName = "Password", FieldType = typeof(String) });
         public static PropertyInfo<String> SecurityToken = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("SecurityToken", "SecurityToken", string.Empty) { FieldName = "SecurityToken", FieldType = typeof(String) });
         public static PropertyInfo<String> Url = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("Url", "Url", string.Empty) { FieldName = "Url", FieldType = typeof(String) });
         public static PropertyInfo<String> ServerName = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("ServerName", "ServerName", string.Empty) { FieldName = "ServerName", FieldType = typeof(String) });
         public static PropertyInfo<String> DatabaseName = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("DatabaseName", "DatabaseName", string.Empty) { FieldName = "DatabaseName", FieldType = typeof(String) });
         public static PropertyInfo<Boolean> IsWindowsAuthentication = RegisterProperty<Boolean>(typeof(DatabaseProvider), new PropertyInfo<Boolean>("IsWindowsAuthentication", "IsWindowsAuthentication", false) { FieldName = "IsWindowsAuthentication", FieldType = typeof(Boolean) });
         
         public static PropertyInfo<String> ClientId = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("ClientId", "ClientId", string.Empty) { FieldName = "ClientId", FieldType = typeof(String) });
         public static PropertyInfo<String> ClientSecret = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("ClientSecret", "ClientSecret", string.Empty) { FieldName = "ClientSecret", FieldType = typeof(String) });
         public static PropertyInfo<String> CallbackUrl = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("CallbackUrl", "CallbackUrl", string.Empty) { FieldName = "CallbackUrl", FieldType = typeof(String) });
         public static PropertyInfo<String> CrmVersion = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("CrmVersion", "CrmVersion", string.Empty) { FieldName = "CrmVersion", FieldType = typeof(String) });
         public static PropertyInfo<String> TenantId = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("TenantId", "TenantId", string.Empty) { FieldName = "TenantId", FieldType = typeof(String) });
         public static PropertyInfo<Boolean> IsTenantIDRequired = RegisterProperty<Boolean>(typeof(DatabaseProvider), new PropertyInfo<Boolean>("IsTenantIDRequired", "IsTenantIDRequired", false) { FieldName = "IsTenantIDRequired", FieldType = typeof(Boolean) });
         /// <summary>
         /// Stored as an Int32 column; it uses the second enum converter registered in the static
         /// constructor of DatabaseProvider.
         /// </summary>
         public static PropertyInfo<DynamicAuthenticationType> AuthType = RegisterProperty<DynamicAuthenticationType>(typeof(DatabaseProvider),
                                                                            new PropertyInfo<DynamicAuthenticationType>("AuthType", "AuthType", DynamicAuthenticationType.None) { FieldName = "AuthType", FieldType = typeof(Int32) });
         public static PropertyInfo<String> AccessTokenId = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("AccessTokenId", "AccessTokenId", string.Empty) { FieldName = "AccessTokenId", FieldType = typeof(String) });
         public static PropertyInfo<String> AccessTokenSecret = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("AccessTokenSecret", "AccessTokenSecret", string.Empty) { FieldName = "AccessTokenSecret", FieldType = typeof(String) });
         
         /// <summary>
         /// These six are assigned in the static constructor below; the field initializers above
         /// run first, in textual order, so they are registered before these.
         /// </summary>
         public static PropertyInfo<Guid> ID;
         public static PropertyInfo<String> Name;
         public static PropertyInfo<DateTime> Created;
         public static PropertyInfo<DateTime> LastModified;
         public static PropertyInfo<String> CreatedBy;
         public static PropertyInfo<String> LastModifiedBy;
         
         /// <summary>
         /// Instance used only to reach the FieldManager's list of registered properties when
         /// GetAll builds its lookup.
         /// </summary>
         private static DatabaseProvider Local
         {
            get
            {
               if (null == local)
               {
                  lock (sync)
                  {
                     local = new DatabaseProvider();
                  }
               }
               
               return local;
            }
         }
         
         private static DatabaseProvider local;
         private static IDictionary<String, IPropertyInfo> mPropInfoLookup;
         
         /// <summary>
         /// Copies the column names of ID (Pkey) and Name onto the base Entity's own descriptors,
         /// so base-class queries and lookups by ID or Name use this table's columns.
         /// </summary>
         internal static void Initialize()
         {
            Entity<DatabaseProvider>.Properties.Name.FieldName = DatabaseProvider.Properties.Name.FieldName;
            Entity<DatabaseProvider>.Properties.ID.FieldName = DatabaseProvider.Properties.ID.FieldName;
         }
         
         #endregion
         
         #region Methods
         
         static Properties()
         {
            ID = RegisterProperty<Guid>(typeof(DatabaseProvider), new PropertyInfo<Guid>("ID", "ID", default(Guid)) { FieldName = "Pkey", FieldType = typeof(Guid) });
            Name = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("Name", Msc.Name, string.Empty) { FieldName = "Name", FieldType = typeof(String) });
            Created = RegisterProperty<DateTime>(typeof(DatabaseProvider), new PropertyInfo<DateTime>("Created", Msc.Created, default(DateTime)) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            LastModified = RegisterProperty<DateTime>(typeof(DatabaseProvider), new PropertyInfo<DateTime>("LastModified", Msc.LastModified, default(DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            CreatedBy = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("CreatedBy", Msc.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(String) });
            LastModifiedBy = RegisterProperty<String>(typeof(DatabaseProvider), new PropertyInfo<String>("LastModifiedBy", Msc.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(String) });
         }
         
         /// <summary>
         /// Lookup by the property's registered name, such as "ServerName"; an unknown name throws
         /// KeyNotFoundException from the dictionary indexer.
         /// </summary>
         public static IPropertyInfo GetBy(string propertyName)
         {
            return GetAll()[propertyName];
         }
         
         /// <summary>
         /// Builds the name-to-descriptor map once, on first call under lLookupSync, then hands
         /// back the same dictionary each time; if a name is registered twice, the later entry
         /// replaces the earlier one.
         /// </summary>
         public static IDictionary<String, IPropertyInfo> GetAll()
         {
            lock (lLookupSync)
               if (mPropInfoLookup == null)
               {
                  mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                  Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
               }
               
            return mPropInfoLookup;
         }
         #endregion
      }
      
      #endregion
      /// <summary>
      /// Runs once before any instance is used, so the table name, the ID/Name column mapping and
      /// the enum converters are all in place before LoadFields or AdditionalParams run.
      /// </summary>
      static DatabaseProvider()
      {
         SetTableName("tblConfig_VWM_DBConnection");
         DatabaseProvider.Properties.Initialize();
         // Casting both ways stores the enum's numeric value, so changing the numeric values of
         // DatabaseType alters how stored rows read back.
         PropertyConverter.GetInstance().Register<DatabaseType, Int32>(Properties.DatabaseType, db => (Int32)db, i => (DatabaseType)i);
         PropertyConverter.GetInstance().Register<DynamicAuthenticationType, Int32>(Properties.AuthType, db => (Int32)db, i => (DynamicAuthenticationType)i);
      }
      
      #region Constructor
      
      protected DatabaseProvider()
      {
      }
      
      internal DatabaseProvider(Guid id)
         : base(id)
      {
      }
      
      public DatabaseProvider(IQueryResult aResult, bool aIsChild)
         : base(aResult, aIsChild)
      {
      }
      
      #endregion
      
      #region Business Methods
      /// <summary>
      /// Wraps this provider in a TestConnection command, runs it through the CSLA DataPortal and
      /// returns only its Success flag.
      /// </summary>
      public virtual Boolean TestDatabaseConnection()
      {
         DatabaseDataCommand cmd = new DatabaseDataCommand(this, DatabaseDataCommand.DBActionType.TestConnection);
         return Csla.DataPortal.Execute<DatabaseDataCommand>(cmd).Success;
      }
      
      /// <summary>
      /// Auto-property, so unlike the hand-written setters below it raises no change notification
      /// when assigned.
      /// </summary>
      [PropertyMetadata("DriverType", FieldType = typeof(Int32), DefaultValue = "jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.MSSQL")]
      public virtual DatabaseType DatabaseType { get; set; }
      
      [PropertyMetadata("HashKey")]
      public string HashKey { get; set; }
      
      [PropertyMetadata("FKSite")]
      public override Guid SiteRefId { get { return base.SiteRefId; } set { base.SiteRefId = value; } }
      
      public virtual string GetSQLSelectFormatWithQuotes()
      {
         //Format for SQL statements with a quote around the column value
         return "select [@{4} = {0}] from [{1}] where [{2}] = '@{3}'";
      }
      
      public virtual string GetSQLSelectFormat()
      {
         return "select [@{4} = {0}] from [{1}] where [{2}] = @{3}";
      }
      
      [PropertyMetadata("Username")]
      public String Username
      {
         get
         {
            return m_username;
         }
         
         set
         {
            if (m_username != value)
            {
               m_username = value;
               PropertyHasChanged("Username");
            }
         }
      }
      
      [PropertyMetadata("Password")]
      public String Password
      {
         get
         {
            // A null backing field reads as an empty string, so callers such as Encrypt in
            // AdditionalParams and the password rule never receive null from this getter.
            return m_password ?? String.Empty;
         }
         
         set
         {
            if (m_password != value)
            {
               m_password = value;
               PropertyHasChanged("Password");
            }
         }
      }
      
      [PropertyMetadata("SecurityToken")]
      public String SecurityToken
      {
         get
         {
            return m_securityToken;
         }
         
         set
         {
            if (m_securityToken != value)
            {
               m_securityToken = value;
               PropertyHasChanged("SecurityToken");
            }
         }
      }
      
      [PropertyMetadata("Url")]
      public String Url
      {
         get
         {
            return m_url;
         }
         
         set
         {
            if (m_url != value)
            {
               m_url = value;
               PropertyHasChanged("Url");
            }
         }
      }
      
      /// <summary>
      /// The base returns an empty string; only an override supplies a real connection string.
      /// </summary>
      [Browsable(false)]
      public virtual String ConnectionString { get { return string.Empty; } }
      
      [PropertyMetadata("ServerName")]
      public String ServerName
      {
         get
         {
            return m_serverName;
         }
         
         set
         {
            // SetPropertyValue with the registered descriptor handles change tracking for this and
            // the setters that follow, in place of the manual compare used for Username and
            // Password.
            SetPropertyValue<String>(ref m_serverName, value, Properties.ServerName);
         }
      }
      
      /// <summary>
      /// Empty by default, meaning no filter is applied unless an override returns one.
      /// </summary>
      public virtual String GetFilterString()
      {
         return string.Empty;
      }
      
      [PropertyMetadata("DatabaseName")]
      public String DatabaseName
      {
         get
         {
            return m_databaseName;
         }
         
         set
         {
            SetPropertyValue<String>(ref m_databaseName, value, Properties.DatabaseName);
         }
      }
      
      [PropertyMetadata("IsWindowsAuthentication")]
      public Boolean IsWindowsAuthentication
      {
         get
         {
            return m_isWindowsAuthentication;
         }
         
         set
         {
            SetPropertyValue<Boolean>(ref m_isWindowsAuthentication, value, Properties.IsWindowsAuthentication);
         }
      }
      [PropertyMetadata("ClientId")]
      public String ClientId
      {
         get
         {
            return m_clientId;
         }
         
         set
         {
            SetPropertyValue<String>(ref m_clientId, value, Properties.ClientId);
         }
      }
      [PropertyMetadata("ClientSecret")]
      public String ClientSecret
      {
         get
         {
            return m_clientSecret;
         }
         
         set
         {
            SetPropertyValue<String>(ref m_clientSecret, value, Properties.ClientSecret);
         }
      }
      [PropertyMetadata("CallbackUrl")]
      public String CallbackUrl
      {
         get
         {
            return m_callbackUrl;
         }
         
         set
         {
            SetPropertyValue<String>(ref m_callbackUrl, value, Properties.CallbackUrl);
         }
      }
      [PropertyMetadata("CrmVersion")]
      public virtual String CrmVersion
      {
         get
         {
            return m_crmVersion;
         }
         
         set
         {
            SetPropertyValue<String>(ref m_crmVersion, value, Properties.CrmVersion);
         }
      }
      [PropertyMetadata("TenantId")]
      public String TenantId
      {
         get
         {
            return m_tenantId;
         }

         set
         {
            SetPropertyValue<String>(ref m_tenantId, value, Properties.TenantId);
         }
      }
      [PropertyMetadata("IsTenantIDRequired")]
      public virtual Boolean IsTenantIDRequired
      {
         get
         {
            return m_isTenantIDRequired;
         }

         set
         {
            SetPropertyValue<Boolean>(ref m_isTenantIDRequired, value, Properties.IsTenantIDRequired);
         }
      }
      /// <summary>
      /// Auto-property stored as an Int32 column through the converter; it raises no change
      /// notification.
      /// </summary>
      [PropertyMetadata("AuthType", FieldType = typeof(Int32), DefaultValue = "jaltaRen.Common.DynamicAuthenticationType.None")]
      public virtual DynamicAuthenticationType AuthType { get; set; }

      [PropertyMetadata("AccessTokenId")]
      public virtual String AccessTokenId
      {
         get
         {
            return m_accessTokenId;
         }
         set
         {
            SetPropertyValue<String>(ref m_accessTokenId, value, Properties.AccessTokenId);
         }
      }
      [PropertyMetadata("AccessTokenSecret")]
      public virtual String AccessTokenSecret
      {
         get
         {
            return m_accessTokenSecret;
         }
         set
         {
            SetPropertyValue<String>(ref m_accessTokenSecret, value, Properties.AccessTokenSecret);
         }
      }
      /// <summary>
      /// The two schema type strings default to empty and are hidden from property grids by
      /// Browsable(false).
      /// </summary>
      [Browsable(false)]
      public virtual String SchemaDataType { get { return string.Empty; } }
      
      [Browsable(false)]
      public virtual String SchemaDataTypeNumber { get { return string.Empty; } }
      /// <summary>
      /// LoadFields already decrypts Password, so Password is returned as it is.
      /// </summary>
      public String DecryptPassword()
      {
         //Password already holds the decrypted value once loaded
         if (HashKey != string.Empty)
         {
            return this.Password;
         }
         
         else
         {
            return this.Password;
         }
      }
      
      /// <summary>
      /// True only for ODBC, Excel, DynamicsCRM and NetSuite; every other driver type, MSSQL
      /// included, gives false.
      /// </summary>
      public Boolean RunQueryOnServer()
      {
         return (DatabaseType == DatabaseType.ODBC) || (DatabaseType == DatabaseType.Excel) || (DatabaseType == DatabaseType.DynamicsCRM) || (DatabaseType == DatabaseType.NetSuite);
      }
      
      /// <summary>
      /// SupportWrite, SupportsLikeSyntax and ExecuteSyntaxCheck return true in the base, so a
      /// derived type has to override them to report otherwise.
      /// </summary>
      public virtual Boolean SupportWrite()
      {
         return true;
      }
      
      public virtual Boolean SupportsLikeSyntax()
      {
         return true;
      }
      
      /// <summary>
      /// The connection, command, adapter, schema and token members from here on throw
      /// NotImplementedException in the base; calling them works only on a type that overrides
      /// them.
      /// </summary>
      public virtual IDbConnection CreateConnection()
      {
         throw new NotImplementedException();
      }
      
      public virtual IDbCommand CreateCommand()
      {
         throw new NotImplementedException();
      }
      
      public virtual IDbConnection CreateOpenConnection()
      {
         throw new NotImplementedException();
      }


      public virtual IDbCommand CreateCommand(string commandText, IDbConnection connection)
      {
         throw new NotImplementedException();
      }
      
      public virtual IDbDataAdapter CreateDataAdapter(IDbCommand command)
      {
         throw new NotImplementedException();
      }
      
      public virtual DataTable GetColumns(IDbConnection connection)
      {
         throw new NotImplementedException();
      }
      
      public virtual DataTable GetColumnsForTable(IDbConnection connection, string tableName)
      {
         throw new NotImplementedException();
      }
      
      public virtual DataTable GetTables(IDbConnection connection)
      {
         throw new NotImplementedException();
      }
      
      public virtual List<string> GetInstances()
      {
         throw new NotImplementedException();
      }
      
      public virtual DataTable GetDatabases(string instanceName)
      {
         throw new NotImplementedException();
      }
      
      public virtual DataSet ExecuteReader(IDbConnection connection, IDbCommand command, DatabaseDataCommand.DBActionType type, object[] parameterValues)
      {
         throw new NotImplementedException();
      }
      
      public virtual Boolean ExecuteSyntaxCheck(IDbCommand command)
      {
         return true;
      }
      
      public virtual void GetAccessTokenCommand()
      {
         throw new NotImplementedException();
      }
      
      #region Field Mappings
      /// <summary>
      /// Default column names read from the schema tables that GetColumns, GetTables and
      /// GetDatabases return; an override can change them to match another driver's schema.
      /// </summary>
      public virtual string ColumnNameField { get { return @"Column_Name"; } }
      
      public virtual string TableNameField { get { return @"Table_Name"; } }
      
      public virtual string ColumnsTableNameField { get { return @"Table_Name"; } }
      
      public virtual string ColumnTypeField { get { return @"TYPE_NAME"; } }
      
      public virtual string ColumnDataTypeNumberField { get { return @"NUMBER"; } }
      
      public virtual string DatabaseNameField { get { return @"TABLE_CAT"; } }
      
      #endregion
      #endregion
      
      #region Validation Rules
      /// <summary>
      /// Requires a non-empty DatabaseName only when the object is an MSSQLDatabase; every other
      /// type passes.
      /// </summary>
      public static Boolean ValidateDatabaseName(object target, RuleArgs args)
      {
         if (target is MSSQLDatabase)
         {
            return !(String.IsNullOrEmpty((target as DatabaseProvider).DatabaseName));
         }
         
         else
         {
            return true;
         }
      }
      
      /// <summary>
      /// Same pattern as ValidateDatabaseName, applied to ServerName: enforced for MSSQLDatabase
      /// only.
      /// </summary>
      public static Boolean ValidateServerName(object target, RuleArgs args)
      {
         if (target is MSSQLDatabase)
         {
            return !(String.IsNullOrEmpty((target as DatabaseProvider).ServerName));
         }
         
         else
         {
            return true;
         }
      }
      
      /// <summary>
      /// Casts target directly, so a target that is not a DatabaseProvider throws
      /// InvalidCastException; Username is required unless the target is an ODBCDatabase or uses
      /// Windows authentication.
      /// </summary>
      public static Boolean ValidateUserName(object target, RuleArgs args)
      {
         if (!(target is ODBCDatabase) && !((DatabaseProvider)target).IsWindowsAuthentication)
         {
            return !(String.IsNullOrEmpty((target as DatabaseProvider).Username));
         }
         
         else
         {
            return true;
         }
      }
      
      /// <summary>
      /// Password is required only for an MSSQLDatabase that does not use Windows authentication;
      /// the getter maps null to empty, so null and empty both fail.
      /// </summary>
      public static Boolean ValidatePasswordName(object target, RuleArgs args)
      {
         if (target is MSSQLDatabase && !(target as DatabaseProvider).IsWindowsAuthentication)
         {
            return !(String.IsNullOrEmpty((target as DatabaseProvider).Password));
         }
         
         else
         {
            return true;
         }
      }
      #endregion
      #region Factory
      
      /// <summary>
      /// Loads the collection filtered on the Pkey column and returns the first match, or null when
      /// no record has that ID.
      /// </summary>
      public static DatabaseProvider GetByID(Guid id)
      {
         DatabaseCollection coll = new DatabaseCollection();
         return coll.Where(Properties.ID, id).Load().FirstOrDefault();
      }
      #endregion
      
      #region Data Access
      
      /// <summary>
      /// Registers three rules with priorities 1 to 3: Name must be present, then the server and
      /// database name checks that apply only to MSSQLDatabase.
      /// </summary>
      protected override void AddBusinessRules()
      {
         ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs("Name") { Description = Msc.ErrorEmptyName }, 1);
         ValidationRules.AddRule(ValidateServerName, new DecoratedRuleArgs(Properties.ServerName) { Description = Msc.ErrorServerNameRequired }, 2);
         ValidationRules.AddRule(ValidateDatabaseName, new DecoratedRuleArgs(Properties.DatabaseName) { Description = Msc.ErrorDatabaseNameRequired }, 3);
      }
      
      /// <summary>
      /// Pairs the entity's table name with the current Name, so two providers with the same Name
      /// give equal arrays.
      /// </summary>
      protected override string[] ConstraintValues()
      {
         return new string[] { Entity<DatabaseProvider>.TableName, Name };
      }
      
      protected override void LoadFields(IQueryResult aQueryResult)
      {
         // Fields are assigned during load, so rules are switched off until the end of this
         // method. The flag is only reset on the last line, after the fields are decrypted.
         ValidationRules.SuppressRuleChecking = true;
         // Built before the fields are read so its key can be set from the row's HashKey; when
         // HashKey is null or empty the key is left as CryptoProvider sets it.
         CryptoProvider crypto = new CryptoProvider();
         m_username = aQueryResult.GetField<String>(Properties.Username);
         // HashKey is read before any decryption because it supplies the key used on every
         // encrypted field below.
         HashKey = aQueryResult.GetField<String>(Properties.HashKey);
         if (!string.IsNullOrEmpty(HashKey))
         {
            crypto.EncryptionKey = HashKey;
         }
         
         // The stored, encrypted text is held here for now and replaced by the Decrypt calls
         // further down.
         m_password = aQueryResult.GetField<String>(Properties.Password);
         m_securityToken = aQueryResult.GetField<String>(Properties.SecurityToken);
         m_url = aQueryResult.GetField<String>(Properties.Url);
         // Assigned through the property, not a backing field, so its value is known before the
         // NetSuite check that decides whether ClientId is decrypted.
         DatabaseType = aQueryResult.GetField<DatabaseType>(Properties.DatabaseType);
         m_isWindowsAuthentication = aQueryResult.GetField<Boolean>(Properties.IsWindowsAuthentication);
         m_serverName = aQueryResult.GetField<String>(Properties.ServerName);
         m_databaseName = aQueryResult.GetField<String>(Properties.DatabaseName);
         SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
         m_clientId = aQueryResult.GetField<String>(Properties.ClientId);
         m_clientSecret = aQueryResult.GetField<String>(Properties.ClientSecret);
         m_callbackUrl = aQueryResult.GetField<String>(Properties.CallbackUrl);
         m_crmVersion = aQueryResult.GetField<String>(Properties.CrmVersion);
         m_tenantId = aQueryResult.GetField<String>(Properties.TenantId);
         m_isTenantIDRequired = aQueryResult.GetField<Boolean>(Properties.IsTenantIDRequired);
         AuthType = aQueryResult.GetField<DynamicAuthenticationType>(Properties.AuthType);
         m_accessTokenId = aQueryResult.GetField<String>(Properties.AccessTokenId);
         m_accessTokenSecret = aQueryResult.GetField<String>(Properties.AccessTokenSecret);
         // The fields are decrypted one after another. One that fails is logged and left empty
         // for the user to enter again, so no stored text is kept and later encrypted again.
         string Decrypt(string aStored)
         {
            try
            {
               return String.IsNullOrEmpty(aStored) ? String.Empty : crypto.Decrypt(aStored);
            }
            catch(Exception ex)
            {
               Logger.Log(ex);
               return String.Empty;
            }
         }
         // Encrypted in AdditionalParams and decrypted here: Password, ClientSecret,
         // AccessTokenId, AccessTokenSecret, and ClientId for NetSuite only. A field added to one
         // side must be added to the other.
         m_password = Decrypt(m_password);
         m_clientSecret = Decrypt(m_clientSecret);
         m_accessTokenId = Decrypt(m_accessTokenId);
         m_accessTokenSecret = Decrypt(m_accessTokenSecret);
         // Matches AdditionalParams, which encrypts ClientId only for NetSuite; for other drivers
         // ClientId is stored and read as plain text.
         if (DatabaseType == DatabaseType.NetSuite)
         {
            m_clientId = Decrypt(m_clientId);
         }
         
         ValidationRules.SuppressRuleChecking = false;
      }
      
      /// <summary>
      /// Builds the save parameters; the same CryptoProvider instance encrypts every secret, so
      /// they all share the one key written to the HashKey column.
      /// </summary>
      protected override void AdditionalParams(IDictionary<string, object> aParams)
      {
         // Uses the loaded HashKey when there is one; otherwise a fresh Guid string becomes the
         // key, and it is stored through the HashKey parameter below so the next LoadFields can
         // decrypt with it.
         CryptoProvider crypto = new CryptoProvider { EncryptionKey = String.IsNullOrEmpty(HashKey) ? Guid.NewGuid().ToString() : HashKey };
         // For DynamicsCRM with a required tenant ID, Username, Password and CallbackUrl are saved
         // as empty strings instead of their current values.
         AddParamTo(aParams, Properties.Username, DatabaseType == DatabaseType.DynamicsCRM && IsTenantIDRequired ? string.Empty : Username);
         AddParamTo(aParams, Properties.Password, DatabaseType == DatabaseType.DynamicsCRM && IsTenantIDRequired ? string.Empty : crypto.Encrypt(Password));
         AddParamTo(aParams, Properties.SecurityToken, SecurityToken);
         AddParamTo(aParams, Properties.Url, Url);
         // Writes the key actually used for encryption, which differs from the HashKey property
         // when that was empty and a Guid was generated.
         AddParamTo(aParams, Properties.HashKey, crypto.EncryptionKey);
         AddParamTo(aParams, Properties.DatabaseType, DatabaseType);
         AddParamTo(aParams, Properties.ServerName, ServerName);
         AddParamTo(aParams, Properties.DatabaseName, DatabaseName);
         AddParamTo(aParams, Properties.IsWindowsAuthentication, IsWindowsAuthentication);
         AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
         AddParamTo(aParams, Properties.ClientId, DatabaseType == DatabaseType.NetSuite ? crypto.Encrypt(ClientId) : ClientId);
         AddParamTo(aParams, Properties.ClientSecret, crypto.Encrypt(ClientSecret));
         AddParamTo(aParams, Properties.CallbackUrl, DatabaseType == DatabaseType.DynamicsCRM && IsTenantIDRequired ? string.Empty : CallbackUrl);
         AddParamTo(aParams, Properties.CrmVersion, CrmVersion);
         AddParamTo(aParams, Properties.TenantId, TenantId);
         AddParamTo(aParams, Properties.IsTenantIDRequired, IsTenantIDRequired);
         AddParamTo(aParams, Properties.AuthType, AuthType);
         AddParamTo(aParams, Properties.AccessTokenId, crypto.Encrypt(AccessTokenId));
         AddParamTo(aParams, Properties.AccessTokenSecret, crypto.Encrypt(AccessTokenSecret));
      }
      #region IsAdhocSQL
      /// <summary>
      /// Case-insensitive prefix test on select, insert, update or delete followed by a space; for
      /// example "SELECT *" gives true, while " select x" with leading space or "select\n" gives
      /// false. A null statement throws NullReferenceException.
      /// </summary>
      public static bool IsAdhocSQL(string sqlStatement)
      {
         List<string> adHocSQLStatements = new List<string>() { 
                "select ", "insert ", "update ", "delete "
            };
         return adHocSQLStatements.Any(item => sqlStatement.StartsWith(item, StringComparison.InvariantCultureIgnoreCase));
      }
      #endregion
      #endregion
      #region Members
      private	String	m_username;
      private	String	m_password;
      /// <summary>
      /// Starts as empty rather than null, so ServerName on a new instance reads as an empty
      /// string; the other string fields stay null until set or loaded.
      /// </summary>
      private	String	m_serverName = String.Empty;
      private	String	m_securityToken;
      private	String	m_databaseName;
      private	String	m_url;
      private	Boolean	m_isWindowsAuthentication;

      private String m_clientId;
      private String m_clientSecret;
      private String m_callbackUrl;
      private String m_crmVersion;
      private String m_tenantId;
      private String m_accessTokenId;
      private String m_accessTokenSecret;
      private Boolean m_isTenantIDRequired;
      #endregion
   }
}

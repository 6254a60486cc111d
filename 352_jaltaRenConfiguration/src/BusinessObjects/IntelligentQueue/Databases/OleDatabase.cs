/*
 * Connects configuration objects to spreadsheet files through the ACE OLE DB provider. ServerName
 * holds a file path, ConnectionString builds a provider string chosen by its extension, and the
 * Create methods wrap OleDb connections, commands and adapters behind the IDbConnection and
 * IDbCommand interfaces. CreateOpenConnection checks that the file exists and serializes Open
 * across all instances with one static lock. The nested Properties class registers each CSLA
 * property with the database field it maps to, and the static constructor runs that registration
 * before copying the Name and ID field names to the base entity. New creates instances through the
 * data portal and marks them as Excel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
   /// <summary>
   /// Serializable so that instances can travel through the CSLA data portal. Validation of
   /// ServerName is added in AddBusinessRules.
   /// </summary>
   [Serializable]
   public class OleDatabase : DatabaseProvider
   {
      /// <summary>
      /// One lock shared by every instance in the process. It is taken only around
      /// OleDbConnection.Open, so at most one spreadsheet connection opens at a time.
      /// </summary>
      private static readonly object mLocker;

      /// <summary>
      /// Order matters here. Properties.Initialize reads Name.FieldName, which forces the nested
      /// class's static constructor to register every property first; only then are field names
      /// copied to the base entity.
      /// </summary>
      static OleDatabase()
      {
         mLocker = new object();
         Properties.Initialize();
         // Runs the base provider's own initialization after this type's field names are in place.
         DatabaseProvider.Properties.Initialize();
      }

      /// <summary>
      /// Used only by Properties.Local, to get an instance whose FieldManager lists the registered
      /// properties.
      /// </summary>
      private OleDatabase()
      {
      }

      internal OleDatabase(Guid id)
         : base(id)
      {
      }

      public OleDatabase(Reusable.IQueryResult aResult, bool aIsChild)
         : base(aResult, aIsChild)
      {
      }

      public static OleDatabase New()
      {
         // Shorthand for New with a fresh random Guid as the identifier.
         return New(Guid.NewGuid());
      }

      public static OleDatabase New(Guid id)
      {
         // The data portal creates the object with the given id. DatabaseType is then set to
         // Excel, overriding the MSSQL default registered in Properties.
         var local = DataPortal.Create<OleDatabase>(id);
         local.DatabaseType = DatabaseType.Excel;
         // Passes the new object to AssignSiteIfTenanting before returning it.
         AssignSiteIfTenanting(local);
         return local;
      }

      /// <summary>
      /// Fixed value. Browsable(false) keeps this property and the two below it out of
      /// property-grid editors.
      /// </summary>
      [Browsable(false)]
      public override string SchemaDataType
      {
         get { return "Data_type"; }
      }

      [Browsable(false)]
      public override string SchemaDataTypeNumber
      {
         get { return "5"; }
      }

      [Browsable(false)]
      public override string ConnectionString
      {
         // A null or empty ServerName skips the FileInfo call and takes the second format with an
         // empty quoted Data Source. Any extension other than .xls, such as .xlsx or .csv, also
         // takes the second format, which adds HDR=YES.
         get
         {
            try
            {
               // FileInfo throws on malformed paths; the catch below turns that into an empty
               // connection string instead of an exception. Example: "\\share\data.xls" gets Excel
               // 8.0, "\\share\data.xlsx" gets Excel 12.0 Xml. The extension test ignores
               // case, so ".XLS" also gets Excel 8.0.
               return !ServerName.IsNullOrEmpty() && string.Equals((new FileInfo(ServerName)).Extension, ".xls", StringComparison.OrdinalIgnoreCase) ? string.Format("Provider=Microsoft.ACE.OLEDB.12.0; Data Source={0};Extended Properties=Excel 8.0", (object)ServerName) : string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source='{0}';Extended Properties='Excel 12.0 Xml;HDR=YES';", (object)(ServerName ?? string.Empty));
            }
            catch (Exception ex)
            {
               return string.Empty;
            }
         }
      }

      /// <summary>
      /// Returns an unopened connection; the caller owns it and must open and dispose it.
      /// </summary>
      public override IDbConnection CreateConnection()
      {
         return new OleDbConnection(ConnectionString);
      }

      public override IDbCommand CreateCommand()
      {
         return (IDbCommand)new OleDbCommand();
      }

      public override IDbConnection CreateOpenConnection()
      {
         // The cast holds because CreateConnection always builds an OleDbConnection.
         var oleDbConnection = (OleDbConnection)CreateConnection();

         try
         {
            // DataSource is read back from the connection string built above, so a missing
            // workbook is reported here, before the provider is asked to open it.
            if (!File.Exists(oleDbConnection.DataSource))
            {
               var zenvafenSystemMessage = new ZenvafenSystemMessage("VWM0011", string.Format("Could not find excel file {0}", (object)oleDbConnection.DataSource), Level.CriticalError);
               zenvafenSystemMessage.Log();
               var missingFile = new FileNotFoundException(string.Format("Could not find file {0}", (object)oleDbConnection.DataSource));
               // Disposed before throwing because the caller never receives the connection on this
               // path. FileNotFoundException is not an OleDbException, so the catch below lets it
               // pass.
               oleDbConnection.Dispose();
               throw missingFile;
            }
            // The lock is held only for the Open call; queries on the opened connection run
            // outside it.
            lock (mLocker)
            {
               oleDbConnection.Open();
            }
         }
         catch (OleDbException ex)
         {
            // Provider failures on Open are logged twice: once as a system message naming the
            // file, and once as the raw exception. The connection is then disposed, and the
            // original exception is rethrown with its stack intact.
            ZenvafenSystemMessage zenvafenSystemMessage = new ZenvafenSystemMessage("VWM0011", string.Format("Could not connect to excel file {0}", (object)oleDbConnection.DataSource), Level.CriticalError);
            zenvafenSystemMessage.Log();
            Logger.Log((Exception)ex);
            oleDbConnection.Dispose();
            throw;
         }
         // On success the open connection passes to the caller, who must dispose it.
         return (IDbConnection)oleDbConnection;
      }

      /// <summary>
      /// Both casts require OleDb objects, so a connection from another provider raises
      /// InvalidCastException here. The command runs as plain text, not as a stored procedure.
      /// </summary>
      public override IDbCommand CreateCommand(string commandText, IDbConnection connection)
      {
         OleDbCommand dbCommand = (OleDbCommand)CreateCommand();
         dbCommand.CommandText = commandText;
         dbCommand.Connection = (OleDbConnection)connection;
         dbCommand.CommandType = CommandType.Text;
         return (IDbCommand)dbCommand;
      }

      public override IDbDataAdapter CreateDataAdapter(IDbCommand command)
      {
         // The adapter takes the given command as its SelectCommand.
         return (IDbDataAdapter)new OleDbDataAdapter((OleDbCommand)command);
      }

      /// <summary>
      /// Unrestricted schema query that returns every column the provider reports. The connection
      /// must already be open.
      /// </summary>
      public override DataTable GetColumns(IDbConnection connection)
      {
         return ((OleDbConnection)connection).GetSchema("Columns");
      }

      /// <summary>
      /// Returns every table, which for a workbook means the sheets and named ranges the provider
      /// lists. The connection must already be open.
      /// </summary>
      public override DataTable GetTables(IDbConnection connection)
      {
         return ((OleDbConnection)connection).GetSchema("Tables");
      }

      /// <summary>
      /// Opens a throwaway connection built from instanceName alone, reads its Databases schema,
      /// and disposes the connection through using. The returned DataTable stays usable after the
      /// connection is gone.
      /// </summary>
      public override DataTable GetDatabases(string instanceName)
      {
         DataTable schema;
         using (var connection = new OleDbConnection(string.Format("Data Source={0}", (object)instanceName)))
         {
            connection.Open();
            schema = connection.GetSchema("Databases");
         }
         return schema;
      }

      /// <summary>
      /// Fills a new DataSet from the command through an OleDbDataAdapter. If the connection is
      /// closed, Fill opens it and closes it again afterwards.
      /// </summary>
      public override DataSet ExecuteReader(IDbConnection connection, IDbCommand command, DatabaseDataCommand.DBActionType type, object[] parameterValues)
      {
         var dataSet = new DataSet();
         var dataAdapter = CreateDataAdapter(command);
         dataAdapter.SelectCommand = command;
         dataAdapter.Fill(dataSet);
         return dataSet;
      }

      /// <summary>
      /// Runs the statement inside a transaction that the finally block always rolls back, so a
      /// statement that succeeds leaves no changes behind. Errors from BeginTransaction or
      /// ExecuteNonQuery reach the caller, so the method never returns false; true means the
      /// statement ran. The connection must be open for BeginTransaction.
      /// </summary>
      public override bool ExecuteSyntaxCheck(IDbCommand command)
      {
         IDbTransaction transaction = null;
         try
         {
            transaction = command.Connection.BeginTransaction();
            command.Transaction = transaction;
            command.ExecuteNonQuery();
         }
         finally
         {
            // The transaction is null only when BeginTransaction itself threw, and then there is
            // nothing to roll back.
            if (transaction != null)
            {
               transaction.Rollback();
            }
         }
         return true;
      }

      /// <summary>
      /// Adds no rules beyond the base type's.
      /// </summary>
      protected override void AddCanWriteRules()
      {
         base.AddCanWriteRules();
      }

      protected override void AddBusinessRules()
      {
         // Registers IsFileUNCPath against ServerName as an error-level rule with priority 1,
         // described by the ExcelPathNotUNC resource text. While the rule fails, the object counts
         // as invalid.
         this.ValidationRules.AddRule(new Csla.Validation.RuleHandler(IsFileUNCPath), new Csla.Validation.RuleArgs((IPropertyInfo)Properties.ServerName, Csla.Validation.RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ExcelPathNotUNC }, 1);
      }

      public override DatabaseProvider Reload()
      {
         // Returns a separately fetched copy by ID through the base lookup; this instance is left
         // unchanged.
         return DatabaseProvider.GetByID(this.ID);
      }

      private static bool IsFileUNCPath(object target, Csla.Validation.RuleArgs args)
      {
         // Passes for other target types and for a null ServerName. Any other value, including the
         // empty-string default, is judged by the IsFileUNCPath extension.
         return !(target is OleDatabase) || (target as OleDatabase).ServerName == null || (target as OleDatabase).ServerName.IsFileUNCPath();
      }

      /// <summary>
      /// CSLA property metadata for OleDatabase. Each PropertyInfo pairs a property name and
      /// display text with a default and the data field it maps to, for example ID to Pkey, Created
      /// to CreatedOn, and DatabaseType to DriverType stored as int.
      /// </summary>
      public static class Properties
      {
         private static OleDatabase local;
         private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
         private static object sync = new object();
         private static object lLookupSync = new object();
         public static PropertyInfo<DatabaseType> DatabaseType;
         public static PropertyInfo<string> HashKey;
         public static PropertyInfo<Guid> SiteRefId;
         public static PropertyInfo<string> Username;
         public static PropertyInfo<string> Password;
         public static PropertyInfo<string> SecurityToken;
         public static PropertyInfo<string> Url;
         public static PropertyInfo<string> ServerName;
         public static PropertyInfo<string> DatabaseName;
         public static PropertyInfo<bool> IsWindowsAuthentication;
         public static PropertyInfo<Guid> ID;
         public static PropertyInfo<string> Name;
         public static PropertyInfo<DateTime> Created;
         public static PropertyInfo<DateTime> LastModified;
         public static PropertyInfo<string> CreatedBy;
         public static PropertyInfo<string> LastModifiedBy;


         /// <summary>
         /// Creates the helper instance on first use and then reuses it. It is read only for its
         /// FieldManager, in GetAll.
         /// </summary>
         private static OleDatabase Local
         {
            get
            {
               if (OleDatabase.Properties.local == null)
               {
                  lock (OleDatabase.Properties.sync)
                     OleDatabase.Properties.local = new OleDatabase();
               }
               return OleDatabase.Properties.local;
            }
         }

         /// <summary>
         /// Copies this type's Name and ID field names, Name and Pkey, into the base entity's
         /// metadata so that shared lookups use the same columns.
         /// </summary>
         internal static void Initialize()
         {
            Entity<DatabaseProvider>.Properties.Name.FieldName = Name.FieldName;
            Entity<DatabaseProvider>.Properties.ID.FieldName = ID.FieldName;
         }

         static Properties()
         {
            // The registered default is MSSQL, but New overrides it with Excel for every instance
            // it creates.
            DatabaseType = RegisterProperty<DatabaseType>(typeof(OleDatabase), new PropertyInfo<DatabaseType>("DatabaseType", "DatabaseType", jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.MSSQL, RelationshipTypes.PrivateField)
            {
               FieldName = "DriverType",
               FieldType = typeof(int)
            });
            HashKey = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("HashKey", "HashKey", string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "HashKey",
               FieldType = typeof(string)
            });
            SiteRefId = RegisterProperty<Guid>(typeof(OleDatabase), new PropertyInfo<Guid>("SiteRefId", BusinessObjects.Properties.Resources.SiteRefId, new Guid(), RelationshipTypes.PrivateField)
            {
               FieldName = "FKSite",
               FieldType = typeof(Guid)
            });
            Username = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("Username", BusinessObjects.Properties.Resources.Username, string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "Username",
               FieldType = typeof(string)
            });
            Password = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("Password", BusinessObjects.Properties.Resources.Password, string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "Password",
               FieldType = typeof(string)
            });
            SecurityToken = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("SecurityToken", "SecurityToken", string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "SecurityToken",
               FieldType = typeof(string)
            });
            Url = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("Url", "Url", string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "Url",
               FieldType = typeof(string)
            });
            ServerName = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("ServerName", "ServerName", string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "ServerName",
               FieldType = typeof(string)
            });
            DatabaseName = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("DatabaseName", "DatabaseName", string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "DatabaseName",
               FieldType = typeof(string)
            });
            IsWindowsAuthentication = RegisterProperty<bool>(typeof(OleDatabase), new PropertyInfo<bool>("IsWindowsAuthentication", "IsWindowsAuthentication", false, RelationshipTypes.PrivateField)
            {
               FieldName = "IsWindowsAuthentication",
               FieldType = typeof(bool)
            });
            ID = RegisterProperty<Guid>(typeof(OleDatabase), new PropertyInfo<Guid>("ID", "ID", new Guid(), RelationshipTypes.PrivateField)
            {
               FieldName = "Pkey",
               FieldType = typeof(Guid)
            });
            Name = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "Name",
               FieldType = typeof(string)
            });
            Created = RegisterProperty<DateTime>(typeof(OleDatabase), new PropertyInfo<DateTime>("Created", BusinessObjects.Properties.Resources.Created, new DateTime(), RelationshipTypes.PrivateField)
            {
               FieldName = "CreatedOn",
               FieldType = typeof(DateTime)
            });
            LastModified = RegisterProperty<DateTime>(typeof(OleDatabase), new PropertyInfo<DateTime>("LastModified", BusinessObjects.Properties.Resources.LastModified, new DateTime(), RelationshipTypes.PrivateField)
            {
               FieldName = "ModifiedOn",
               FieldType = typeof(DateTime)
            });
            CreatedBy = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "CreatedBy",
               FieldType = typeof(string)
            });
            LastModifiedBy = RegisterProperty<string>(typeof(OleDatabase), new PropertyInfo<string>("LastModifiedBy", BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField)
            {
               FieldName = "ModifiedBy",
               FieldType = typeof(string)
            });
         }

         public static IPropertyInfo GetBy(string propertyName)
         {
            // Looks up by property name, such as ServerName, not by field name. An unknown name
            // makes the dictionary indexer throw KeyNotFoundException.
            return OleDatabase.Properties.GetAll()[propertyName];
         }

         public static IDictionary<string, IPropertyInfo> GetAll()
         {
            // Builds the name-to-property map once under lLookupSync, from the properties
            // registered on the Local instance. Later calls return the same dictionary; if two
            // properties shared a name, only the last would remain.
            lock (OleDatabase.Properties.lLookupSync)
            {
               if (OleDatabase.Properties.mPropInfoLookup == null)
               {
                  OleDatabase.Properties.mPropInfoLookup = (IDictionary<string, IPropertyInfo>)new Dictionary<string, IPropertyInfo>();
                  OleDatabase.Properties.Local.FieldManager.GetRegisteredProperties().ForEach((Action<IPropertyInfo>)(aInfo => OleDatabase.Properties.mPropInfoLookup[aInfo.Name] = aInfo));
               }
            }
            // Returned outside the lock as a single shared dictionary, so any change made through
            // it is seen by every later caller.
            return OleDatabase.Properties.mPropInfoLookup;
         }
      }
   }
}

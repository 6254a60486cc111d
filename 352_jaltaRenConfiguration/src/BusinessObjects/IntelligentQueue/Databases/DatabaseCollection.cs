/*
 * Loads and stores the configured IQ database providers, turning each row into a provider subclass
 * chosen by its database type column. A fetch runs the base load first. When the load has no
 * filter and the active data provider is the SQL one, the fetch also matches the ODBC entries
 * against the machine's system data source names. It adds missing names, removes stale ones,
 * saves, and marks the collection old. A separate filter limits data-change notifications to rows
 * whose device type is one of five provider class names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    /// <summary>
    /// IQ Databases application setting collection class. 
    /// </summary>
    /// <remarks>
    /// This class is an <see cref="EntityCollection{TCollection, TEntity}"/> 
    /// collection of <see cref="DatabaseProvider"/> objects.
    /// </remarks>
    [Serializable]
    public class DatabaseCollection : EntityCollection<DatabaseCollection, DatabaseProvider>
    {
        /// <summary>
        /// Internal factory for the private reader constructor, which hands the reader to the base
        /// class to build entities through CreateEntity.
        /// </summary>
        internal static DatabaseCollection Get(IDataReader aDataReader)
        {
            return new DatabaseCollection(aDataReader);
        }

        /// <summary>
        /// Initializes an empty object of <see cref="DatabaseCollection"/> type.
        /// </summary>
        public DatabaseCollection()
        {
        }

        private DatabaseCollection(IDataReader aDataReader) : base(aDataReader) { }

        /// <summary>
        /// Reuses the provider's table name so the collection and its entities always read the same
        /// table.
        /// </summary>
        protected override string TableName { get { return DatabaseProvider.TableName; } }

        protected override string EntityDataChangedExpressionFilter
        {
            get
            {
                // Joins one clause per class with " | ", giving [DeviceType] = "MSSQLDatabase" |
                // [DeviceType] = "ODBCDatabase" | … for all five types, matched by class name.
                return
                    string.Join(" | ", new[] { typeof(MSSQLDatabase), typeof(ODBCDatabase), typeof(OleDatabase), typeof(LDAPDatabase), typeof(RSSBusDatabase) }.
                        Select(type => string.Format("[DeviceType] = \"{0}\"", type.Name)));
            }
        }

        protected override void DataPortal_Fetch(object aCriteria)
        {
            base.DataPortal_Fetch(aCriteria);

            // The sync runs only on an unfiltered load. A filtered load may leave out existing
            // ODBC rows, so Find would miss them and duplicates would be added. Short-circuit
            // evaluation means the criteria cast only happens under the SQL provider.
            if (DataProviderManager.GetProvider() is SqlDataProvider &&
                !((EntityCollectionCriteria)aCriteria).WhereInfos.Any())
            {
                LoadODBCFromDisk();
            }
        }

        /// <summary>
        /// Synchronizes the ODBC Database providers with the system data source names of the local machine and saves the collection.
        /// </summary>
        private void LoadODBCFromDisk()
        {
            // Keys are data source names. Each value becomes the new entry's DriverType.
            var dataSourceNames = new OdbcManager().GetSystemDataSourceNames();

            foreach (var name in dataSourceNames.Keys)
            {
                // An existing entry counts only if both its name and its ODBC type match. A
                // non-ODBC provider with the same name does not stop a new ODBC entry from being
                // added. The name comparison is case-sensitive.
                if (!(this.Find(d => d.Name == name && d.DatabaseType == DatabaseType.ODBC) is ODBCDatabase))
                {
                    var aNewODBC = ODBCDatabase.New();
                    aNewODBC.Name = name;
                    aNewODBC.DatabaseType = DatabaseType.ODBC;
                    aNewODBC.DriverType = dataSourceNames[name];
                    Add(aNewODBC);
                }
            }

            // Stale entries are collected here first, because removing them from this collection
            // during the foreach below would break its enumeration.
            var odbcToRemove = new DatabaseCollection();

            foreach (DatabaseProvider item in this)
            {
                // An ODBC entry is stale when its name is no longer among the machine's data
                // source names. Other database types are never removed here.
                if (!dataSourceNames.Keys.Any(name => item.Name == name) && item.DatabaseType == DatabaseType.ODBC)
                {
                    odbcToRemove.Add(item);
                }
            }

            this.Remove(odbcToRemove.ToArray<DatabaseProvider>());

            // One Save stores both the added and the removed entries. MarkOld runs afterwards, so
            // the collection returned by the fetch ends in the old state.
            Save();

            MarkOld();
        }

        /// <summary>
        /// Return WhereInfo list that represent this business object is associated to current site or not.
        /// </summary>
        /// <returns>
        /// Return WhereInfo list that represent this business object is associated to current site or not.
        /// </returns>
        protected override DatabaseCollection WhereAssociatedToSite()
        {
            return this.WhereStandardAssociatedToSiteClause();
        }

        protected override DatabaseProvider CreateEntity(IQueryResult aQueryResult)
        {
            // The type column must be in the reader before any subclass can be picked. Without it,
            // the final throw is reached.
            if (aQueryResult.GetReader().FieldExists(DatabaseProvider.Properties.DatabaseType.FieldName))
            {
                DatabaseProvider database;

                // For example, Excel maps to OleDatabase and GoogleAnalytics to RSSBusDatabase.
                // LDAP maps to LDAPDatabase, while the separate Ldap value maps to RSSBusDatabase.
                switch (aQueryResult.GetField<DatabaseType>(DatabaseProvider.Properties.DatabaseType))
                {
                    case DatabaseType.MSSQL:
                        database = new MSSQLDatabase(aQueryResult, true);
                        break;

                    case DatabaseType.ODBC:
                        database = new ODBCDatabase(aQueryResult, true);
                        break;

                    case DatabaseType.Excel:
                        database = new OleDatabase(aQueryResult, true);
                        break;

                    case DatabaseType.LDAP:
                        database = new LDAPDatabase(aQueryResult, true);
                        break;

                    case DatabaseType.Apis:
                    case DatabaseType.AmazonSimpleDb:
                    case DatabaseType.AzureTableStorage:
                    case DatabaseType.Email:
                    case DatabaseType.DynamicsCRM:
                    case DatabaseType.DynamicsGp:
                    case DatabaseType.DynamoDb:
                    case DatabaseType.Eloqua:
                    case DatabaseType.ExactOnline:
                    case DatabaseType.CDataExcel:
                    case DatabaseType.ExcelServices:
                    case DatabaseType.Facebook:
                    case DatabaseType.Freshbooks:
                    case DatabaseType.Gmail:
                    case DatabaseType.GoogleAnalytics:
                    case DatabaseType.GoogleApps:
                    case DatabaseType.GoogleSpreadsheets:
                    case DatabaseType.Hpcc:
                    case DatabaseType.HubSpot:
                    case DatabaseType.Ldap:
                    case DatabaseType.Marketo:
                    case DatabaseType.NetSuite:
                    case DatabaseType.OData:
                    case DatabaseType.Ofx:
                    case DatabaseType.PowerShell:
                    case DatabaseType.QuickBooks:
                    case DatabaseType.QuickBooksOnline:
                    case DatabaseType.QuickBooksPos:
                    case DatabaseType.Rss:
                    case DatabaseType.Salesforce:
                    case DatabaseType.Sage:
                    case DatabaseType.SAP:
                    case DatabaseType.SharePoint:
                    case DatabaseType.SugarCrm:
                    case DatabaseType.Twitter:
                    case DatabaseType.Xero:
                        database = new RSSBusDatabase(aQueryResult, true);
                        break;

                    default:
                        // Any type value with no case above, including values added to the enum
                        // later, fails the whole load here.
                        throw new NotSupportedException("This type of database is not supported");
                }
                
                // load extended attributes for refactored entities
                database.LoadExtendedAttributes();
                // Extended attributes are loaded before the entity is returned, so every entity
                // built here has them.
                return database;
            }
            throw new NotSupportedException("The database type field not found in DB");
        }
    }
}

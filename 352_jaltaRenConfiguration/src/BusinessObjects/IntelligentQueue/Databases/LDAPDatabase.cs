using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Data.OleDb;
using System.Globalization;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Framework.Common.Logging;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Security;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
	using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

	/// <summary>
	/// This is the LDAP implementation of the DatabaseProvider object.
	/// </summary>
	[Serializable]
    public class LDAPDatabase : DatabaseProvider
	{
		/// <summary>
		/// Runs before the first use of LDAPDatabase; the LDAPDatabase mappings are pushed into the
		/// base entity first, then DatabaseProvider's own property setup runs.
		/// </summary>
		static LDAPDatabase()
		{
			LDAPDatabase.Properties.Initialize();
			DatabaseProvider.Properties.Initialize();
		}

		public LDAPDatabase()
		{
		}

		internal LDAPDatabase(System.Guid id)
			: base(id)
		{
		}

		public LDAPDatabase(IQueryResult aResult, bool aIsChild)
			: base(aResult, aIsChild)
		{
		}

		#region Factory Methods
		/// <summary>
		/// This factory method returns a new Database instance.
		/// </summary>
		/// <returns>
		/// This method returns a newly initialized instance of the LDAPDatabase class.
		/// </returns>
        public static LDAPDatabase New()
        {
        	// Each call gets a new random Guid, so two calls never share an ID.
        	return New(System.Guid.NewGuid());
        }
        
        /// <summary>
        /// This factory method returns a new LDAPDatabase instance.
        /// </summary>
        /// <param name="id">
        /// This parameter identifies the new ID of the new LDAPDatabase instance.
        /// </param>
        /// <returns>
        /// This method returns a newly initialized instance of the LDAPDatabase class.
        /// </returns>
        public static LDAPDatabase New(System.Guid id)
        {
            LDAPDatabase info = DataPortal.Create<LDAPDatabase>(id);
			// The registered DatabaseType default is MSSQL, so a new instance must be set to LDAP
			// here; the stored value is what maps a loaded row back to this subclass.
			info.DatabaseType = DatabaseType.LDAP;
            Entity<DatabaseProvider>.AssignSiteIfTenanting(info);
			
            return info;
        }
        #endregion

        #region DatabaseProvider members

        public override string GetSQLSelectFormatWithQuotes()
        {
            // Template for a caller's string.Format: {0} is the selected item assigned to the @{4}
            // variable, {1} is matched against objectClass, and attribute {2} is compared with the
            // quoted parameter '@{3}'. ServerName is concatenated in now, so the template reflects
            // the server at call time.
            return "select @{4} = {0} from '" + "LDAP://" + this.ServerName + "'" + " where objectClass='{1}'" + " AND {2} = '@{3}'";
        }
        
        public override string GetSQLSelectFormat()
        {
            // Same template as the quoted variant, except @{3} is left unquoted.
            return "select @{4} = {0} from '" + "LDAP://" + this.ServerName + "'" + " where objectClass='{1}'" + " AND {2} = @{3}";
        }

        public override string ConnectionString
        {
            get
            {
                // Username and Password go into single-quoted values of the OLE DB connection
                // string. ADSDSOObject is the Active Directory OLE DB provider.
                return (String.Format("Provider=ADSDSOObject;User Id='{0}';Password='{1}';", this.Username, this.Password));
            }
        }

        public override IDbConnection CreateConnection()
        {
            // Returns a closed connection; callers must open it themselves.
            return new OleDbConnection(this.ConnectionString);
        }

        public override IDbCommand CreateCommand()
        {
            return new OleDbCommand();
        }

        public override System.Data.IDbConnection CreateOpenConnection()
        {
            // Any failure to open is logged and turned into a null return, so callers must check
            // for null rather than catch.
            try
            {
                OleDbConnection ConnectionObj = (OleDbConnection)this.CreateConnection();
                ConnectionObj.Open();
                return ConnectionObj;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "Unable to open LDAP Connection : ", ex.Message);
                return null;
            }
        }

        public override System.Data.IDbCommand CreateCommand(string commandText, System.Data.IDbConnection connection)
        {
            // Casts are unchecked: a connection that is not an OleDbConnection throws
            // InvalidCastException here.
            System.Data.OleDb.OleDbCommand cmd = (System.Data.OleDb.OleDbCommand)CreateCommand();
            cmd.CommandText = commandText;
            cmd.Connection = (System.Data.OleDb.OleDbConnection)connection;
            cmd.CommandType = CommandType.Text;
            return cmd;
        }
        
        public override IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The command must be an OleDbCommand, or the cast throws.
            return new OleDbDataAdapter((OleDbCommand)command);
        }

        public override bool SupportWrite()
        {
            // The provider is read-only; only query paths are implemented.
            return false;
        }

        public override bool SupportsLikeSyntax()
        {
            // Callers must not build LIKE filters for this provider.
            return false;
        }
        
        /// <summary>
        /// This function will query the connected server and return the list of columns
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public override System.Data.DataTable GetColumns(System.Data.IDbConnection connection)
        {
            // The connection argument is ignored; LDAPHelper opens its own connection from
            // ConnectionString and returns each schema class with its inherited attributes.
            List<LDAPClass> classes = LDAPHelper.GetLDAPClasses(this);
            return LDAPHelper.GetObjectClassAttributesTable(classes);
        }

        /// <summary>
        /// This function will query the connected server and return a list of tables
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public override System.Data.DataTable GetTables(System.Data.IDbConnection connection)
        {
            // The connection argument is ignored here too; one row is produced per schema object
            // class name.
            List<LDAPClass> classes = LDAPHelper.GetLDAPClasses(this);

            return LDAPHelper.GetObjectClassTable(classes);
        }
	
        public override DataSet ExecuteReader(IDbConnection connection, IDbCommand command, DatabaseDataCommand.DBActionType type, object[] parameterValues)
        {
            // Two routes fill the result: the OLE DB adapter when FillSchema succeeds, or the
            // directory search fallback when it throws. The type and parameterValues arguments are
            // not read.
            DataTable resultTable     = new DataTable();
            OleDbDataAdapter Adapter  = new OleDbDataAdapter(command as OleDbCommand);
            DataSet     tempDataSet   = new DataSet();
            DataSet     resultDataSet = new DataSet();
            bool        passSchemaCheck = false;

            try
            {
                // FillSchema only reads column metadata. Succeeding here is the signal that the
                // OLE DB route can be used; if the fallback called from the catch throws, that
                // exception reaches the caller.
                Adapter.FillSchema(tempDataSet, System.Data.SchemaType.Source);
                passSchemaCheck = true;
            }
            catch (Exception ex)
            {
                // schema lookup is not supported by every LDAP server, fall back to a paged directory search
                resultDataSet = GetOpenLdapResult(command.CommandText);
                // A fallback result with at least one table is returned unchanged, because
                // passSchemaCheck stays false and the OLE DB copy below is skipped.
                if (resultDataSet.Tables.Count == 0)
                {
                    passSchemaCheck = false;
                    resultTable.Columns.Add(new DataColumn("ExecuteReaderException"));
                    DataRow exceptionRow = resultTable.NewRow();
                    exceptionRow[0] = ex.ToString();
                    resultTable.Rows.Add(exceptionRow);
                    tempDataSet.Tables.Add(resultTable);
                }
            }

            if (passSchemaCheck)
            {
                try
                {
                    // Result columns are added by name only, so every column is string-typed
                    // whatever type the source reported.
                    resultDataSet.Tables.Add();
                    foreach (System.Data.DataColumn column in tempDataSet.Tables[0].Columns)
                    {
                        resultDataSet.Tables[0].Columns.Add(column.ColumnName);
                    } 
                    // tempDataSet already holds the schema table from FillSchema, so Fill adds its
                    // rows to Tables[0] and the column indexes line up with the result table.
                    Adapter.Fill(tempDataSet);

                    for (int i = 0; i < tempDataSet.Tables[0].Rows.Count; i++)
                    {
                        System.Data.DataRow row = resultDataSet.Tables[0].NewRow();
                        for (int j = 0; j < tempDataSet.Tables[0].Rows[i].ItemArray.Length; j++)
                        {
                            object currentItem = tempDataSet.Tables[0].Rows[i].ItemArray[j];
                            // A COM object with LowPart and HighPart is a 64-bit large integer
                            // split into two 32-bit halves, read here through late-bound property
                            // calls.
                            if (currentItem.GetType().Name == "__ComObject" && currentItem.GetType() != typeof(System.DBNull))
                            {
                                object low = currentItem.GetType().InvokeMember("LowPart", System.Reflection.BindingFlags.GetProperty, null, currentItem, null);
                                object high = currentItem.GetType().InvokeMember("HighPart", System.Reflection.BindingFlags.GetProperty, null, currentItem, null);
                                // The high half is shifted up by 32 bits and the low half is added
                                // as unsigned. For example, high 1 and low 0 give 4294967296, read
                                // as a FILETIME in 100-nanosecond ticks and formatted as a local
                                // date string.
                                currentItem = DateTime.FromFileTime(((int)high) * 0x100000000 + (uint)(int)low).ToString();
                            }
                            else if (currentItem.GetType().Name == "Object[]" && currentItem.GetType() != typeof(System.DBNull))
                            {
                                // Multi-valued attributes arrive as object arrays; only the first
                                // value is kept.
                                currentItem = ((object[])currentItem)[0];
                            }
                            // Every cell is stored as text; a DBNull becomes an empty string
                            // through ToString.
                            row[j] = currentItem.ToString();

                        }
                        resultDataSet.Tables[0].Rows.Add(row);
                    }
                }
                catch (System.Data.OleDb.OleDbException)
                {
                    // Only OLE DB errors are caught; rows copied before the error stay in the
                    // returned DataSet, and any other exception propagates.
                    Logger.Log(Level.WARN, "DatabaseDataCommand:Error Executing Query - Unable to execute sql statement: SqlStatement {0}\nServerName {1}", command.CommandText, this.ServerName);
                }
            }

            return resultDataSet;
        }

        /// <summary>
        /// Parses sql query and gives us the result using openldap
        /// </summary>
        /// <param name="commandText"></param>
        private DataSet GetOpenLdapResult(string commandText)
        {
            DataSet ret = new DataSet();

            string [] columns = null;
            string query = string.Empty;
            string baseOfSearch = string.Empty;
            string ldapAttributeFilter = string.Empty;
            string searchHost = string.Empty;
            int ldapPort = 0;

            try
            {
                // First parse attempt: the column list is the text between the first "select" and
                // the first "from", split on commas with only the outer whitespace trimmed.
                int left = commandText.IndexOf("select", StringComparison.CurrentCultureIgnoreCase) + "select".Length;
                int right = commandText.IndexOf("from", StringComparison.CurrentCultureIgnoreCase) - left;
                columns = commandText.Substring(left, right).Trim().Split(',');

                int index = commandText.IndexOf("LDAP", StringComparison.CurrentCultureIgnoreCase);
                // Takes the text from "LDAP" up to, but not including, the last single quote after
                // it.
                string subStr = commandText.Substring(index, commandText.Substring(index).LastIndexOf('\''));
                int subStrIndex = subStr.Replace(" ", "").IndexOf(",", StringComparison.CurrentCultureIgnoreCase);
                int subStrIndex2 = subStr.IndexOf(" ", subStrIndex);
                query = subStr.Substring(subStrIndex + 1).Replace(" ", "");
                // The filter starts two characters past the first occurrence of the search base,
                // skipping the closing quote and a space; in the trace above this gives "(cn=a)".
                ldapAttributeFilter = commandText.Substring(commandText.IndexOf(query) + query.Length + 2).Trim();
                
                baseOfSearch = query;
                searchHost = ServerName;
                // 389 is the standard LDAP port; this first attempt always uses it with ServerName
                // as the host.
                ldapPort = 389;
                ret = this.GetOpenLdapResult(baseOfSearch, searchHost, ldapPort, columns, ldapAttributeFilter);
            }
            catch (Exception e)
            {
                // Any exception in the positional parse or its search leads to this second
                // attempt, which uses SqlToLdapConverter on the same text; if that attempt fails
                // too, its exception reaches the caller.
                try
                {
                    string base_url = string.Empty;
                    int limit = 0;
                    SqlToLdapConverter.ParseSqlQuery(commandText, out columns, out baseOfSearch, out ldapAttributeFilter, out searchHost, out base_url);
                    // The SQL where text is rewritten into an LDAP filter; limit is passed by
                    // reference, but its result is not used afterwards.
                    ldapAttributeFilter = SqlToLdapConverter.ConstructLDAPWhere(ldapAttributeFilter, ref limit);
                    // The parsed base_url value is used as a port number: empty means 389,
                    // otherwise it must convert to an int or a FormatException is thrown.
                    ldapPort = string.IsNullOrEmpty(base_url) ? 389 : Convert.ToInt32(base_url);
                    Logger.Log(this, Level.DEBUG, "OpenLdap Parameters ldapHost:[{0}] baseSearch:[{1}] ldapPort:[{2}] commandText:[{3}]",
                                searchHost, baseOfSearch, ldapPort, commandText);

                    // The true flag routes the search through PagedSearchbySqlToLdapParse instead
                    // of PagedSearch.
                    ret = this.GetOpenLdapResult(baseOfSearch, searchHost, ldapPort, columns, ldapAttributeFilter, true);
                }
                catch
                {
                    throw;
                }
            }
            return ret;
        }
        private DataSet GetOpenLdapResult(string baseOfSearch, string ldapHost, int ldapPort, string[] attributesToLoad, string searchFilter, bool parseSqlToLDAP = false) 
        {

            DataSet ret = new DataSet();
            DataTable dt = new DataTable();
            // Results are requested in pages of 1000 entries; each page comes back as one
            // SearchResultEntryCollection.
            int pageSize = 1000;

            try
            {
                // The password is copied character by character into a SecureString for
                // OpenLDAPHelper, which binds with Basic authentication as Username.
                SecureString LDAP_password = new SecureString();
                foreach (char pass in Password.ToArray())
                {
                    LDAP_password.AppendChar(pass);
                }

                List<SearchResultEntryCollection> entriesSearchResult = new List<SearchResultEntryCollection>() { };
                OpenLDAPHelper openLDAPhelper = new OpenLDAPHelper(baseOfSearch, ldapHost, ldapPort, System.DirectoryServices.Protocols.AuthType.Basic, this.Username, LDAP_password, pageSize);

                if (!parseSqlToLDAP)
                {
                    // ToList forces every page to be fetched before any rows are built.
                    entriesSearchResult = openLDAPhelper.PagedSearch(searchFilter, attributesToLoad).ToList();
                }
                else
                {
                    entriesSearchResult = openLDAPhelper.PagedSearchbySqlToLdapParse(searchFilter, attributesToLoad).ToList();
                }

                // GET COLUMNS AND LOAD RESULT TO RET
                foreach (string attribute in attributesToLoad)
                {
                    // One column per requested attribute, in request order; a repeated attribute
                    // name makes Columns.Add throw DuplicateNameException.
                    dt.Columns.Add(attribute);
                }

                ret.Tables.Add(dt);

                foreach (SearchResultEntryCollection entries in entriesSearchResult)
                {
                    foreach (SearchResultEntry entry in entries)
                    {
                        DataRow drNew = dt.NewRow();
                        int columnCounter = 0;
                        
                        foreach (string attribute in attributesToLoad)
                        {
                            // Entries without the attribute get an empty string. For multi-valued
                            // attributes, only the first value is stored.
                            if (entry.Attributes.Contains(attribute))
                            {
                                drNew[columnCounter] = entry.Attributes[attribute][0];

                            }
                            else
                            {
                                drNew[columnCounter] = string.Empty;
                            }
                            columnCounter++;
                        }
                        dt.Rows.Add(drNew);
                    }
                }
                
                return ret;
            }
            catch
            {
                throw;
            }
        }

        public override bool ExecuteSyntaxCheck(IDbCommand command)
        {
            // No syntax check is done; every command is reported as valid.
            return true;
        }

        public override List<string> GetInstances()
        {
            // LDAP has no server instances to list, so the list is always empty.
            return new List<string>() { };
        }
        public override System.Data.DataTable GetDatabases(string instanceName)
        {
            // No LDAP-specific database listing; the base implementation decides the result.
            return base.GetDatabases(instanceName);
        }
		
		public override bool TestDatabaseConnection()
		{
			// Success needs both opening the connection and reading the schema of the server root;
			// any failure is logged and yields false.
			bool bTestSuccess = false;

			string SqlStatement = String.Format(
                                    "SELECT * FROM '" + "LDAP://" + this.ServerName + "'");

            OleDbConnection LDAPConnection = new OleDbConnection(this.ConnectionString);
            try
			{
				LDAPConnection.Open();

				DataSet returnData = new System.Data.DataSet();

				OleDbDataAdapter adapter = new OleDbDataAdapter(new OleDbCommand(SqlStatement, LDAPConnection));
				// Only schema is read, so no directory entries are fetched during the test.
				adapter.FillSchema(returnData, SchemaType.Source);

				bTestSuccess = true;
			}
			catch (System.Data.OleDb.OleDbException ex)
			{
				// OLE DB errors count as an expected failure and are logged as a warning.
				Logger.Log(Level.WARN, "Error occured while trying to test the LDAP connection.\n{0}", ex.Message);
			}
			catch (Exception ex)
			{
				// Other exceptions are logged as errors, and the full exception is logged as well.
				Logger.Log(Level.ERROR, "Error occured while trying to test the LDAP connection.\n{0}", ex.Message);
				Logger.Log(ex);
			}
			finally
			{
				// Closing runs whether or not Open succeeded.
				LDAPConnection.Close();
			}

			return bTestSuccess;
		}
		#endregion

		#region Business Rules
	    protected override void AddCanWriteRules()
	    {
	        base.AddCanWriteRules();
	    }
		
		protected override void AddBusinessRules()
		{
			// ServerName, Username, Password and Name are each required, all at priority 1, with
			// error severity and resource text descriptions.
			ValidationRules.AddRule(IsNotBlank, new RuleArgs(Properties.ServerName, RuleSeverity.Error) { Description = Resources.ErrorDomainRequired }, 1);
			ValidationRules.AddRule(IsNotBlank, new RuleArgs(Properties.Username, RuleSeverity.Error) { Description = Resources.ErrorUsernameRequired }, 1);
			ValidationRules.AddRule(IsNotBlank, new RuleArgs(Properties.Password, RuleSeverity.Error) { Description = Resources.ErrorPasswordRequired }, 1);
			ValidationRules.AddRule(IsNotBlank, new RuleArgs(Properties.Name, RuleSeverity.Error) { Description = Resources.ErrorNameRequired }, 1);
		}
		
		/// <summary>
		/// Shared rule for every required string property: the value is looked up by the rule's
		/// property name.
		/// </summary>
		private static bool IsNotBlank(object target, RuleArgs args)
		{
			string propertyValue = null;
			try
			{
				var thisDbProvider = (LDAPDatabase)target;
				// Reflection reads the named public property. A missing property, a non-string
				// value or a target of another type leaves propertyValue null.
				propertyValue = thisDbProvider.GetType().GetProperty(args.PropertyName).GetValue(thisDbProvider, null) as string;
			}
			catch (Exception ex) { }
			// Null and empty both fail the rule, so any failure in the lookup is reported as a
			// blank value.
			return !String.IsNullOrEmpty(propertyValue);
		}		
		#endregion

        #region Properties
        /// <summary>
        /// Contains property definitions for the LDAPDatabase class
        /// </summary>
        public static class Properties
        {
            private static LDAPDatabase local;
            private static object sync = new object();
            /// <summary>
            /// Lazily creates one instance whose FieldManager exposes the registered properties; it
            /// exists only to serve GetAll.
            /// </summary>
            private static LDAPDatabase Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                            local = new LDAPDatabase();
                    }

                    return local;
                }
            }

            // Called from the LDAPDatabase static constructor
            internal static void Initialize()
            {
                // Copies the column names registered here onto the base Entity property infos, so
                // base-class mapping of Name and ID uses "Name" and "Pkey".
                Entity<DatabaseProvider>.Properties.Name.FieldName = LDAPDatabase.Properties.Name.FieldName;
                Entity<DatabaseProvider>.Properties.ID.FieldName = LDAPDatabase.Properties.ID.FieldName;
            }

            //============================================================================================================================
            // Database type, only used to reverse map to the appropriate sub class when loading
            public static PropertyInfo<DatabaseType> DatabaseType = RegisterProperty<DatabaseType>(typeof(LDAPDatabase), new PropertyInfo<DatabaseType>("DatabaseType", "DatabaseType", jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.MSSQL, RelationshipTypes.PrivateField) { FieldName = "DriverType", FieldType = typeof(int) });
            
			/// <summary>
			/// Mapped to a private field stored in the HashKey column.
			/// </summary>
			public static PropertyInfo<string> HashKey = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("HashKey", "HashKey", string.Empty, RelationshipTypes.PrivateField) { FieldName = "HashKey", FieldType = typeof(string) });

            /// <summary>
            /// Site reference stored in the FKSite column, defaulting to Guid.Empty.
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(LDAPDatabase), new PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId, System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKSite", FieldType = typeof(System.Guid) });
            
            //============================================================================================================================
            // LDAPDatabase Properties
            //============================================================================================================================
            public static PropertyInfo<string> Username = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("Username", Resources.Username, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Username", FieldType = typeof(string) });
            /// <summary>
            /// Password and Username are also what ConnectionString and the directory bind use.
            /// </summary>
            public static PropertyInfo<string> Password = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("Password", Resources.Password, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Password", FieldType = typeof(string) });
			public static PropertyInfo<string> SecurityToken = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("SecurityToken", "SecurityToken", string.Empty, RelationshipTypes.PrivateField) { FieldName = "SecurityToken", FieldType = typeof(string) });
			public static PropertyInfo<string> Url = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("Url", "Url", string.Empty, RelationshipTypes.PrivateField) { FieldName = "Url", FieldType = typeof(string) });
            public static PropertyInfo<string> ServerName = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("ServerName", "ServerName", string.Empty, RelationshipTypes.PrivateField) { FieldName = "ServerName", FieldType = typeof(string) });
			public static PropertyInfo<string> DatabaseName = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("DatabaseName", "DatabaseName", string.Empty, RelationshipTypes.PrivateField) { FieldName = "DatabaseName", FieldType = typeof(string) });
			public static PropertyInfo<bool> IsWindowsAuthentication = RegisterProperty<bool>(typeof(LDAPDatabase), new PropertyInfo<bool>("IsWindowsAuthentication", "IsWindowsAuthentication", false, RelationshipTypes.PrivateField) { FieldName = "IsWindowsAuthentication", FieldType = typeof(bool) });
            //============================================================================================================================
            
            //============================================================================================================================
            // Entity Properties
			// these are defined to override the base class field mappings
			//============================================================================================================================
			public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(LDAPDatabase), new PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
			/// <summary>
			/// These registrations are what Initialize pushes into the base entity mappings.
			/// </summary>
			public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });
			/// <summary>
			/// Created and LastModified map to the CreatedOn and ModifiedOn columns and default to
			/// DateTime.MinValue.
			/// </summary>
			public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(LDAPDatabase), new PropertyInfo<System.DateTime>("Created", Resources.Created, System.DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
			public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(LDAPDatabase), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, System.DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
			public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
			public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(LDAPDatabase), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            //============================================================================================================================
			  
			// used for lookupPropertyInfo
			//
			private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;

			/// <summary>
			/// Dictionary indexing means an unknown property name throws KeyNotFoundException.
			/// </summary>
			public static IPropertyInfo GetBy(string propertyName)
			{
				return GetAll()[propertyName];
			}

			private static object lLookupSync = new object();
			/// <summary>
			/// Builds the name lookup once, under a lock, and returns the same shared dictionary on
			/// every later call.
			/// </summary>
			public static IDictionary<string, IPropertyInfo> GetAll()
			{
				lock (lLookupSync)
				{
					// adding property info objects for search by name to the PropertyInfoLookup hash
					//
					if (mPropInfoLookup == null)
					{
						mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
						// Entries are keyed by property name; a later property with the same name
						// overwrites an earlier one.
						Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo; });
					}
				}
				return mPropInfoLookup;
			}
        }
        #endregion
    }
	
	/// <summary>
	/// LDAP Helper
	/// </summary>
	public static class LDAPHelper
	{
		/// <summary>
		/// Grabs a List of all the objectClasses in a given database
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public static List<LDAPClass> GetLDAPClasses(LDAPDatabase source)
		{
			// Reads the schema aggregate entry of the server's domain and makes one LDAPClass from
			// each string in the objectClasses values.
			List<LDAPClass> ldapClasses = new List<LDAPClass>();

			using (OleDbConnection connection = new OleDbConnection(source.ConnectionString))
			{
				try
				{
					connection.Open();
					DataSet returnData = new DataSet();

                    // The server name is turned into DC= form to address the schema aggregate
                    // entry, e.g. CN=Aggregate, CN=Schema, CN=Configuration, DC=corp, DC=example,
                    // DC=com.
                    OleDbDataAdapter adapter  = new System.Data.OleDb.OleDbDataAdapter(new OleDbCommand(string.Format(
                                                    "SELECT objectclasses,Name FROM 'LDAP://CN=Aggregate, CN=Schema, CN=Configuration, {0}'", 
                                                            GetSplitDomainName(source.ServerName)), connection));
					
					adapter.Fill(returnData, "Classes");

					// Column index 1 of each row is cast to an object array; OfType keeps only its
					// string elements, and each string is parsed by the LDAPClass constructor.
					foreach (var row in from DataRow dr
					                    in returnData.Tables["Classes"].Rows
					                    select (object[]) dr[1])
						ldapClasses.AddRange(from strClass
						                     in row.OfType<string>()
						                     select new LDAPClass(strClass));

					connection.Close();
				}
				catch (Exception ex)
				{
					connection.Close();
					Logger.Log(Level.ERROR, "Error generating LDAPClass objects : unable to retrieve objectClasses from LDAP provider : {0}", ex.Message);
					// On any failure the error is logged and null is returned instead of a partial
					// list.
					return null;
				}
			}

			return ldapClasses;
		}

		/// <summary>
		/// Gets the HashSet of attributes for a given class that can populated recursively using the visitor pattern
		/// </summary>
		/// <param name="source"></param>
		/// <param name="target"></param>
		/// <returns></returns>
		public static HashSet<string> GetAllAttributes(List<LDAPClass> source, LDAPClass target)
		{
			// Collects the attributes of the target class and of every superclass reachable
			// through SUP, using an explicit stack instead of recursion.
			HashSet<string> allAttributes = new HashSet<string>();
			Stack<LDAPClass> traverseStack = new Stack<LDAPClass>();
			// Each call takes a visitor ID from LDAPClass.NextVistitorID; classes are marked with
			// it as they are popped, so a class already processed in this call is not pushed
			// again, which stops cycles in the superclass graph.
			int visitorID = LDAPClass.NextVistitorID;

			traverseStack.Push(target);

			while (traverseStack.Count > 0)
			{
				var current = traverseStack.Pop();
				// Superclass names are matched case-insensitively against the source list; names
				// with no matching class are skipped.
				foreach (var parent in from parent in current.SUP
				                       where source.Exists(ldc => ldc.Name.ToLower() == parent.ToLower())
				                       select source.Find(ldc => ldc.Name.ToLower() == parent.ToLower()) into parentClass
				                       where parentClass.LastVisitor != visitorID
				                       select parentClass)
				{
					traverseStack.Push(parent);
				}
				// mark the class with the id so we dont revisit it
				current.LastVisitor = visitorID;
				// Since classes are marked only when popped, a shared ancestor can be pushed twice
				// before it is processed; UnionWith on the HashSet keeps each attribute once. For
				// example, user -> organizationalPerson -> person yields the union of all three
				// attribute sets.
				allAttributes.UnionWith(current.Attributes);
			}

			return allAttributes;
		}

		/// <summary>
		/// Spits out a clean DC=x, DC=y syntax
		/// </summary>
		/// <param name="ServerName"></param>
		/// <returns></returns>
		public static string GetSplitDomainName(string ServerName)
		{
			string Output;
			// The pattern is not anchored: it matches when three dot-separated alphanumeric runs
			// appear anywhere, and then every dot-separated part is converted.
			if (Regex.IsMatch(ServerName, @"[a-zA-Z0-9]+\.[a-zA-Z0-9]+\.[a-zA-Z0-9]+"))
			{
				string[] split = ServerName.Split(new char[] { '.' });
				// "corp.example.com" becomes "DC=corp, DC=example, DC=com"; a two-part name such
				// as "example.com" fails the match and is returned unchanged.
				StringBuilder strBuilder = new StringBuilder("DC=" + split[0]);
				for (int i = 1; i < split.Length; i++)
				{
					strBuilder.Append(", DC=");
					strBuilder.Append(split[i]);
				}
				Output = strBuilder.ToString();
			}
			else
				Output = ServerName;
			return Output;
		}

		/// <summary>
		/// Creates an object class table for a databse 
		/// </summary>
		/// <param name="objectClasses"></param>
		/// <returns></returns>
		public static DataTable GetObjectClassTable(List<LDAPClass> objectClasses)
		{
			// Named "Columns" like the attribute table; it holds one string Table_Name column,
			// compares case-insensitively, and has one row per class in list order.
			DataTable table = new DataTable("Columns");
			table.Locale = new CultureInfo(127);
			table.CaseSensitive = false;

			DataColumn column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Table_Name";
			column.AutoIncrement = false;
			column.Caption = "Table_Name";
			column.ReadOnly = false;
			column.Unique = false;
			column.ColumnMapping = MappingType.Element;
			table.Columns.Add(column);

			// A null list throws here, so a failed GetLDAPClasses result must not reach this
			// method.
			foreach (LDAPClass ldapClass in objectClasses)
			{
				DataRow row = table.NewRow();
				row["Table_Name"] = ldapClass.Name;
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>
		/// Creates a object class attribute table for a given database
		/// </summary>
		/// <param name="objectClasses"></param>
		/// <returns></returns>
		public static DataTable GetObjectClassAttributesTable(List<LDAPClass> objectClasses)
		{
			// Two string columns, Column_Name and Table_Name, with one row for each class and each
			// attribute it has directly or through a superclass.
			DataTable table = new DataTable("Columns");
			table.Locale = new CultureInfo(127);
			table.CaseSensitive = false;

			DataColumn column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Column_Name";
			column.AutoIncrement = false;
			column.Caption = "Column_Name";
			column.ReadOnly = false;
			column.Unique = false;
			column.ColumnMapping = MappingType.Element;
			table.Columns.Add(column);

			column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "Table_Name";
			column.AutoIncrement = false;
			column.Caption = "Table_Name";
			column.ReadOnly = false;
			column.Unique = false;
			column.ColumnMapping = MappingType.Element;
			table.Columns.Add(column);

			foreach (LDAPClass ldapClass in objectClasses)
				foreach (string ldapClassAttribute in GetAllAttributes(objectClasses, ldapClass))
				{
					// Inherited attributes are repeated under every subclass, so a common
					// attribute shows up once per class that reaches it.
					DataRow row = table.NewRow();
					row["Table_Name"] = ldapClass.Name;
					row["Column_Name"] = ldapClassAttribute;
					table.Rows.Add(row);
				}
			return table;
		}
	}

}

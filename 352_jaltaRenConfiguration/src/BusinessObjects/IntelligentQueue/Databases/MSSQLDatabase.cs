using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Core;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System.Text.RegularExpressions;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// The SQL Server data-source provider. It must stay serializable for CSLA to move it across
    /// the data portal.
    /// </summary>
    [Serializable]
    public class MSSQLDatabase : DatabaseProvider
    {
        #region Constructors/Factory

        /// <summary>
        /// This is a static constructor used to initialize the properties of the class. Since this class
        /// used a code generator to generate the business logic layer, It will go ahead and use the create 
        /// call during the initilize method on the properties class.  
        /// </summary>
        static MSSQLDatabase()
        {
            // initialize the properties on our object.
            Properties.Initialize();
            // Both property sets must be initialized before any instance exists, so the shared
            // Name and ID field names point at this class's columns.
            DatabaseProvider.Properties.Initialize();
        }

        /// <summary>
        /// Basic parameterless constructor. Since this has been extended to handle different types of
        /// databases, we need a basic constructor so Activator.CreateInstance does not fail
        /// </summary>
        public MSSQLDatabase() { }

        /// <summary>
        /// Basic internal constructor to create a database provider with the Id passed in.
        /// </summary>
        /// <param name="id">Id of the newly created object. We pass this value to define the primary key for the object in the database</param>
        internal MSSQLDatabase(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Builds the object from a query result row. aIsChild is passed on to the base class.
        /// </summary>
        public MSSQLDatabase(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }
        #endregion

        /// <summary>
        /// Create a new database provider.
        /// </summary>
        /// <returns>Instance of the newly created database provider</returns>
        public static MSSQLDatabase New()
        {
            // A fresh Guid becomes the primary key of the new provider.
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Create a new database provider with the given id.
        /// </summary>
        /// <returns>Instance of the newly created database provider</returns>
        public static MSSQLDatabase New(Guid id)
        {
            // DataPortal.Create builds the object through CSLA. The type and authentication
            // defaults are set afterwards, so they apply on top of whatever the create step
            // produced.
            MSSQLDatabase Result = DataPortal.Create<MSSQLDatabase>(id);

            Result.DatabaseType = DatabaseType.MSSQL;
            // New providers default to Windows authentication, which makes Username and Password
            // read-only through the write rules below.
            Result.IsWindowsAuthentication = true;

            AssignSiteIfTenanting(Result);
            return Result;
        }
        
        #region Business Properties and Methods

        #region IDatabaseProvider methods

        /// <summary>
        /// Gets the connection string for the SQL database
        /// </summary>
        /// <returns>The connection string that should be used when making SQL calls to the database</returns>
        [System.ComponentModel.Browsable(false)]
        public override string ConnectionString
        {
            get
            {
                // Windows authentication ignores Username and Password. SQL logins embed both into
                // the string, and both forms use a 30-second connection timeout.
                if (IsWindowsAuthentication)
                    return string.Format("Data Source={0};Database={1};Connection Timeout=30;Integrated Security=True;", ServerName, DatabaseName);
                else
                {
                    SqlConnectionStringBuilder Builder = new SqlConnectionStringBuilder(string.Format("Data Source={0};Database={1};Connection Timeout=30;", ServerName, DatabaseName));
                    Builder.UserID = Username ?? string.Empty;
                    Builder.Password = Password ?? string.Empty;
                    return Builder.ConnectionString;
                }
            }
        }

        /// <summary>
        /// Create a connection to the SQL database
        /// </summary>
        /// <returns>Instance of an SqlConnection</returns>
        public override IDbConnection CreateConnection()
        {
            // The connection is returned closed. CreateOpenConnection is the variant that opens
            // it.
            return new SqlConnection(this.ConnectionString);
        }


        /// <summary>
        /// Create of an SqlCommand
        /// </summary>
        /// <returns>The instance of the SqlCommand</returns>
        public override IDbCommand CreateCommand()
        {
            return new SqlCommand();
        }

        /// <summary>
        /// Create a connection to the SQL database, and run the open on the connection before returning it
        /// </summary>
        /// <returns>Instance of an SqlConnection that has been opened</returns>
        public override IDbConnection CreateOpenConnection()
        {
            // The cast holds because CreateConnection always builds an SqlConnection. Open throws
            // if the server cannot be reached, and the caller owns and must dispose the result.
            SqlConnection Result = (SqlConnection)CreateConnection();
            Result.Open();
            return Result;
        }

        /// <summary>
        /// Create a new instance of an SqlCommand with the connection and command text already added to the command
        /// </summary>
        /// <param name="commandText">The command text to execute when the command is run</param>
        /// <param name="connection">The connection the command should run on</param>
        /// <returns>An instance of an SqlCommand already assinged the connection and command text</returns>
        public override IDbCommand CreateCommand(string commandText, IDbConnection connection)
        {
            // The cast relies on CreateCommand returning an SqlCommand. The connection passed in
            // must also be an SqlConnection or the cast throws.
            SqlCommand Result = (SqlCommand)CreateCommand();
            Result.CommandText = commandText;
            Result.Connection = (SqlConnection)connection;
            // Always text here. ExecuteReader later decides whether the command becomes a stored
            // procedure call.
            Result.CommandType = CommandType.Text;

            return Result;
        }

        /// <summary>
        /// Create a new instance of an IDbDataAdapter with the command already added to the adapter
        /// </summary>
        /// <param name="command">The instance of the command that should be used by the data adapter to execute the SQL statement</param>
        /// <returns>An instance of an IDbDataAdapter already assinged the command</returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            // The command must be an SqlCommand or the cast throws.
            return new SqlDataAdapter((SqlCommand)command);
        }

        #region Schema/Data/Instance related methods

        /// <summary>
        /// Makes a call to the connection object to get the columns on the database associated with that database account
        /// </summary>
        /// <param name="connection">The connection object that should be used to query the database schema</param>
        /// <returns>DataTable of current columns on the connection</returns>
        public override DataTable GetColumns(IDbConnection connection)
        {
            // The connection must be an open SqlConnection for schema queries to succeed.
            return ((SqlConnection)connection).GetSchema("Columns");
        }

        /// <summary>
        /// Make a call to the connection object to get the tables on the 
        /// database associated with that database account
        /// </summary>
        /// <param name="connection">The connection object that should be used to query the database schema</param>
        /// <returns>DataTable of current tables on the connection</returns>
        public override DataTable GetTables(IDbConnection connection)
        {
            // The connection must be an open SqlConnection for schema queries to succeed.
            return ((SqlConnection)connection).GetSchema("Tables");
        }

        /// <summary>
        /// Execute the query/stored procedure we are running against the database FOR the datarepeater. Returns a dataset with the
        /// data from the database
        /// </summary>
        /// <param name="connection">The connection that should be used to execute the command</param>
        /// <param name="command">The command that contains the SQL statement that we should run</param>
        /// <param name="type">The type of execution we should perform (business, discover stored procedure parameters)</param>
        /// <returns>DataSet that contains the data that was returned from the SQL execution</returns>
        public override DataSet ExecuteReader(IDbConnection connection, IDbCommand command, DatabaseDataCommand.DBActionType type, Object[] parameterValues)
        {
            DataTable Table = new DataTable();
            DataSet Result = new DataSet();
            try
            {
                #region Type specific logic
                // we are a query (whether stored procedure or adhoc)
                if (type == DatabaseDataCommand.DBActionType.QueryForceText)
                {
                    // force the type to be text so we do not do any parameter checks
                    command.CommandType = CommandType.Text;

                    // make sure we are not processing Adhoc SQL and we did not start with exec. If we did, then wrap everything into exec, this will run up against the stored procedure properly.
                    if (!IsAdhocSQL(command.CommandText) && !command.CommandText.ToLower().StartsWith("exec "))
                        command.CommandText = string.Format("exec {0}", command.CommandText);
                }
                else
                {
                    // Only text that begins with "select " after lower-casing and trimming runs as
                    // plain text. Anything else is treated as a stored procedure name, so
                    // parameters are derived for it below.
                    command.CommandType = (command.CommandText.ToLower().Trim().StartsWith("select ")) ? CommandType.Text : CommandType.StoredProcedure;

                    if (type != DatabaseDataCommand.DBActionType.QueryForceText)
                    {
                        // if we are processing an Adhoc statement, then we want to clear out everything upto the first object(stored procedure) we are querying.
                        // If we are processing an SQL statement, then we want to clear out everything upto the first space after the exec
                        Regex RegEx = new Regex(@"exec [\S]*");
                        Match Match = RegEx.Match(command.CommandText.ToLower());
                        if (Match.Groups.Count > 0 && Match.Success)
                        {
                            // Keeps only the word after the first "exec ", in lower case. For
                            // example, "EXEC dbo.GetCalls @a=1" becomes "dbo.getcalls". The
                            // argument list is dropped because values are supplied through derived
                            // parameters instead.
                            command.CommandText = Match.Groups[0].Value.Substring(Match.Groups[0].Value.IndexOf(" ") + 1);
                        }
                        else if (!IsAdhocSQL(command.CommandText))
                        {
                            // With no "exec", the first run of non-space characters is taken as
                            // the procedure name. For example, "GetCalls 5" becomes "getcalls".
                            MatchCollection Matches = new Regex(@"[\S]*").Matches(command.CommandText.ToLower().Trim());
                            if (Matches.Count > 0)
                                command.CommandText = Matches[0].Value;
                        }
                    }
                }
                #endregion

                #region Parameter Processing
                // if we are a stored procedure, we will want to process the parameters
                if (command.CommandType == CommandType.StoredProcedure)
                {
                    // This asks the server for the procedure's parameter list, so the connection
                    // must already be open. Parameters already on the command are replaced.
                    SqlCommandBuilder.DeriveParameters((SqlCommand)command);

                    // Discover mode only describes the input parameters as rows and does not run
                    // the procedure, because execution below happens only for Query and
                    // QueryForceText.
                    if (type == DatabaseDataCommand.DBActionType.Discover)
                    {
                        Table.Columns.Add(new DataColumn("Parameter"));
                        Table.Columns.Add(new DataColumn("DataType"));
                        Table.Columns.Add(new DataColumn("OutputParameter", typeof(System.Boolean)));
                        Table.Columns.Add(new DataColumn("PassNullValue", typeof(System.Boolean)));
                        Table.Columns.Add(new DataColumn("Value"));
                        Table.Columns.Add(new DataColumn("Use Dialpad Compare", typeof(System.Boolean)));

                        foreach (SqlParameter Parameter in command.Parameters)
                        {
                            // Output and return-value parameters are left out, so the rows match
                            // the positional values expected by the Query path.
                            if (Parameter.Direction == ParameterDirection.Input || Parameter.Direction == ParameterDirection.InputOutput)
                            {
                                DataRow NewRow = Table.NewRow();
                                NewRow["Parameter"] = Parameter.ParameterName;
                                // Produces text such as "Int32 (4)": the DbType name, then the
                                // size in parentheses.
                                NewRow["DataType"] = string.Format("{0} ({1})", Parameter.DbType.ToString(), Parameter.Size);
                                NewRow["OutputParameter"] = (Parameter.Direction == ParameterDirection.Output);
                                NewRow["PassNullValue"] = Parameter.IsNullable;
                                NewRow["Value"] = Parameter.Value;
                                Table.Rows.Add(NewRow);
                            }
                        }
                    }
                    else
                    {
                        // Values are matched by position, skipping parameters that are not input.
                        // parameterValues must hold at least one entry per input or input-output
                        // parameter, in the procedure's declared order. A null entry is sent as
                        // DBNull.
                        int Position = 0;
                        foreach (SqlParameter Parameter in command.Parameters)
                        {
                            if (Parameter.Direction == ParameterDirection.Input || Parameter.Direction == ParameterDirection.InputOutput)
                            {
                                if (parameterValues[Position] == null)
                                    Parameter.Value = System.DBNull.Value;
                                else
                                    Parameter.Value = parameterValues[Position];
                                Position++;

                            }
                        }
                    }
                }
                #endregion

                #region Execute reader and load the table
                // Discover and any other action type fall through without executing, leaving a
                // table that is empty or holds only parameter rows.
                if (type == DatabaseDataCommand.DBActionType.Query || type == DatabaseDataCommand.DBActionType.QueryForceText)
                {
                    try
                    {
                        // CloseConnection closes the caller's connection when the reader is
                        // closed. Callers should not expect to reuse it afterwards.
                        using (IDataReader Reader = command.ExecuteReader(CommandBehavior.CloseConnection))
                            Table.Load(Reader);
                    }
                    catch (Exception ex)
                    {
                        // A failure while executing or loading is not thrown. It is returned as a
                        // single-column table whose one row carries the exception text, both as
                        // its value and as its RowError.
                        Table.Columns.Add(new DataColumn("ExecuteReaderException"));
                        DataRow row = Table.NewRow();
                        row[0] = ex.ToString();
                        row.RowError = ex.ToString();
                        Table.Rows.Add(row);
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                // Errors from parameter derivation or command rewriting are rethrown unchanged.
                // The finally block still attaches the table to the result set, but that set is
                // not returned in this case.
                throw;
            }
            finally
            {
                // add the table to the dataset
                Result.Tables.Add(Table);
            }
            // The result always holds exactly one table, even when nothing was executed.
            return Result;
        }

        /// <summary>
        /// This is the default method to take an SQL command and charge forward with the SQLStatement passed in.
        /// We will grab the command object and replace the command text with the SQL text that the core server is attempting
        /// to pass in. We also specify that the type of the command for the data adapter is text.
        /// 
        /// In order to perform a syntax check on an MSSQL database, we will actually turn on PARSEONLY which will force
        /// sql server to parse the SQL tsatement without executing it. By doing that, we  will return either a Success or a 
        /// SQLException that has occured.
        /// </summary>
        /// <param name="command">Command object we should use to pass the SQL statement in.</param>
        /// <returns>Success if true, Exception if not</returns>
        public override Boolean ExecuteSyntaxCheck(IDbCommand command)
        {
            List<String> tSqlStatements = new List<string>();
            // The three statements run one after another on the same command and connection.
            // PARSEONLY must be switched on before the user's text, so that text is parsed but not
            // run. A syntax error surfaces as an exception from ExecuteNonQuery, and true is
            // returned only if all three succeed.
            tSqlStatements.Add("SET PARSEONLY ON;");
            tSqlStatements.Add(command.CommandText);
            // If the user's statement throws, PARSEONLY is switched off in the catch block below
            // before the exception is rethrown.
            tSqlStatements.Add("SET PARSEONLY OFF; ");

            try
            {
                foreach (String tSQLStatement in tSqlStatements)
                {
                    // This overwrites the caller's CommandText. After the call, the command holds the
                    // final PARSEONLY OFF statement.
                    command.CommandText = tSQLStatement;
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                command.CommandText = "SET PARSEONLY OFF; ";
                try { command.ExecuteNonQuery(); }
                catch (Exception) { }
                throw;
            }
            return true;
        }

        /// <summary>
        /// Get the names of MSSQL instances. Instances are not enumerated, so the list is always empty.
        /// </summary>
        /// <returns>An empty List(of String)</returns>
        public override List<String> GetInstances()
        {
            // Always empty, so callers get a list and never null.
            List<string> Result = new List<string>();
            return Result;
        }

        /// <summary>
        /// Get the names of databases that are registered under a SQL server instance
        /// </summary>
        /// <param name="instanceName">Instance name we should be checking for databases on</param>
        /// <returns>DataTable that holds the database name, the created date, and last modified date</returns>
        public override DataTable GetDatabases(String instanceName)
        {
            DataTable Result = null;

            // Returns null, not an empty table, when no instance name is given. The connection
            // itself is built from this object's own ConnectionString.
            if (!string.IsNullOrEmpty(instanceName))
            {
                using (SqlConnection Connection = new SqlConnection(ConnectionString))
                {
                    Connection.Open();
                    // The connection is opened only for this schema read and is disposed when the
                    // using block ends.
                    Result = Connection.GetSchema("Databases");
                    // Sorting is applied to the default view only. The row order of the table
                    // itself is unchanged.
                    Result.DefaultView.Sort = "database_name";
                }
            }

            return Result;
        }
        #endregion

        #endregion
        #endregion

        #region Data Access portal methods
        /// <summary>
        /// Add the rules that decide which properties can be written
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            // Username and Password can be written only while Windows authentication is off.
            AddCanWriteRule(Properties.Username, IsLogOnAuthentication);
            AddCanWriteRule(Properties.Password, IsLogOnAuthentication);
        }

        #region BaseBusinessEntity Members

        /// <summary>
        /// Call into the factory directly to get the new state of the database provider
        /// </summary>
        /// <returns>New database provider object loaded from the business portal</returns>
        public override DatabaseProvider Reload()
        {
            // Returns a newly fetched object by ID. This instance is left unchanged.
            return GetByID(ID);
        }
        
        #endregion

        #endregion

        #region Business Rules
        /// <summary>
        /// Basic rule for determining the ability to write logon information
        /// </summary>
        /// <param name="database">Database we are testing against</param>
        /// <param name="aArgs">Rule arg</param>
        /// <returns>True if we are pass-through, False if we are impersonation mode</returns>
        private static Boolean IsLogOnAuthentication(DatabaseProvider database, RuleArgs aArgs)
        {
            // Inverse of IsWindowsAuthentication: true means a SQL login is in use.
            return !database.IsWindowsAuthentication;
        }
        #endregion

        #region Property Definitions ...
        /// <summary>
        /// This class holds all the properties that are currently in this business object. It will also provide
        /// the definition for each property, the field that it should use to save the data into the database.
        /// Also this class will let the main object know what properties are currently in this object, withour
        /// the user having to interact with reflection.
        /// 
        /// This class uses singleton and general business logic
        /// </summary>
        public static class Properties
        {
            #region Singleton Management
            /// <summary>
            /// Stores local variables for the singleton. What this means is that the
            /// first instantion of this class creates the local variable itself. Then every time after that
            /// it will use the local variable that has already been built
            /// </summary>
            private static MSSQLDatabase local;

            /// <summary>
            /// Gets or sets the Local singleton pattern parent object
            /// </summary>
            private static MSSQLDatabase Local
            {
                get
                {
                    // we want to use a low-level lock. what happens here is that
                    // when we tell this process to lock, we are telling all threads
                    // that came into the application after this point cannot access the next instructions
                    // until we unclock. The key to remember is that this is only available when the property
                    // accessor has not been called, once it has been processed, everyt thing continues as 
                    // before (the local object is protected anyways)
                    if (local == null)
                    {
                        // The null check happens outside the lock and is not repeated inside it.
                        // Two threads arriving together may each build an instance, and the last
                        // assignment wins. Only registered property metadata is read from it.
                        lock (sync)
                        {
                            // A bare instance is used only to reach the FieldManager's registered
                            // properties.
                            local = new MSSQLDatabase();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Thread sync object
            /// </summary>
            private static Object sync = new object();
            #endregion

            #region Lookup

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;
            private static object lLookupSync = new object();

            ///<summary>
            /// Return the property info for the indicated property
            /// name or null.
            ///</summary>
            /// <param name="propertyName">The property name to retrieve.</param>
            /// <returns></returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // The dictionary indexer throws KeyNotFoundException for an unknown name and does
                // not return null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Return the list of property info for the known properties.
            /// name or null.
            /// </summary>
            /// <returns></returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lookup is built once under the lock and cached for the process lifetime.
                // Properties registered after the first call are not included.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // A later property with the same name overwrites an earlier one instead of
                        // throwing on a duplicate key.
                        Local.FieldManager.GetRegisteredProperties()
                            .ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
            #endregion

            #region Property Definitions

            /// <summary>
            /// Gets whether the database type information
            /// </summary>
            public static PropertyInfo<DatabaseType> DatabaseType = RegisterProperty<DatabaseType>(typeof(MSSQLDatabase), new PropertyInfo<DatabaseType>("DatabaseType", "DatabaseType", IntelligentQueue.Databases.DatabaseType.MSSQL, RelationshipTypes.Child)
            {
                FieldName = "DriverType",
                FieldType = typeof(System.Int32)
            });

            /// <summary>
            /// Gets the hash key for this database provider
            /// </summary>
            public static PropertyInfo<String> HashKey = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("HashKey", "HashKey", string.Empty, RelationshipTypes.Child)
            {
                FieldName = "HashKey",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the SiteRefId information
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(MSSQLDatabase), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child)
            {
                FieldName = "FKSite",
                FieldType = typeof(System.Guid)
            });

            /// <summary>
            /// Gets the Username information
            /// </summary>
            public static PropertyInfo<String> Username = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("Username", Resources.Username, string.Empty, RelationshipTypes.Child)
            {
                FieldName = "Username",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the Password information
            /// </summary>
            public static PropertyInfo<String> Password = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("Password", Resources.Password, string.Empty, RelationshipTypes.Child)
            {
                FieldName = "Password",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the SecurityToken information
            /// </summary>
            public static PropertyInfo<String> SecurityToken = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("SecurityToken", "SecurityToken", string.Empty, RelationshipTypes.Child)
            {
                FieldName = "SecurityToken",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the Url information
            /// </summary>
            public static PropertyInfo<String> Url = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("Url", "Url", string.Empty, RelationshipTypes.Child)
            {
                FieldName = "Url",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the ServerName information
            /// </summary>
            public static PropertyInfo<String> ServerName = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("ServerName", "ServerName", string.Empty, RelationshipTypes.Child)
            {
                FieldName = "ServerName",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the DatabaseName information
            /// </summary>
            public static PropertyInfo<String> DatabaseName = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("DatabaseName", "DatabaseName", string.Empty, RelationshipTypes.Child)
            {
                FieldName = "DatabaseName",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the IsWindowsAuthentication information
            /// </summary>
            public static PropertyInfo<Boolean> IsWindowsAuthentication = RegisterProperty<Boolean>(typeof(MSSQLDatabase), new PropertyInfo<Boolean>("IsWindowsAuthentication", "IsWindowsAuthentication", false, RelationshipTypes.Child)
            {
                FieldName = "IsWindowsAuthentication",
                FieldType = typeof(System.Boolean)
            });

            /// <summary>
            /// Gets the ID information
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(MSSQLDatabase), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child)
            {
                FieldName = "Pkey",
                FieldType = typeof(System.Guid)
            });

            /// <summary>
            /// Gets the Name information
            /// </summary>
            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("Name", Resources.Name, string.Empty, RelationshipTypes.Child)
            {
                FieldName = "Name",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the Created information
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(MSSQLDatabase), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.Child)
            {
                FieldName = "CreatedOn",
                FieldType = typeof(System.DateTime)
            });

            /// <summary>
            /// Gets the LastModified information
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(MSSQLDatabase), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child)
            {
                FieldName = "ModifiedOn",
                FieldType = typeof(System.DateTime)
            });

            /// <summary>
            /// Gets the CreatedBy information
            /// </summary>
            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child)
            {
                FieldName = "CreatedBy",
                FieldType = typeof(System.String)
            });

            /// <summary>
            /// Gets the LastModifiedBy information
            /// </summary>
            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(MSSQLDatabase), new PropertyInfo<String>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child)
            {
                FieldName = "ModifiedBy",
                FieldType = typeof(System.String)
            });


            #endregion

            #region Class Initialization
            /// <summary>
            /// Called by the static instructor for the parent class. This method will directly use the 
            /// properties we have defined in this object and will initialize the property on the class
            /// along with setting the proper fieldnames for saving in the database. This initilaizer is used
            /// to point the sub object properties to the parent object properties. This is used with object
            /// inhertance, not object containment.
            /// </summary>
            internal static void Initialize()
            {
                // name should be a shared field
                Entity<DatabaseProvider>.Properties.Name.FieldName = MSSQLDatabase.Properties.Name.FieldName;
                // Maps the base entity's ID to this class's "Pkey" column, and Name to "Name", for
                // saving in the database.
                Entity<DatabaseProvider>.Properties.ID.FieldName = MSSQLDatabase.Properties.ID.FieldName;
            }

            #endregion

        }
        #endregion
    }
}

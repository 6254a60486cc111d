/*
 * Wraps an ODBC data source as a CSLA business object. A nested Properties class registers the
 * persisted fields and maps each one to its column name. The instance methods build ODBC
 * connections, commands and adapters from a DSN-style connection string made of Name, Username and
 * Password. ExecuteReader is the main path: it chooses between plain text and stored-procedure
 * calls, rewrites procedure text into ODBC {call ...} escape syntax, and derives parameters from
 * the driver. It then either lists those parameters (Discover) or binds the supplied values and
 * reads the results into a single-table DataSet.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Data.Odbc;
using System.IO;
using System.Text;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Utils;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// A database wrapper class for ODBC
    /// </summary>
    [Serializable()]
    public class ODBCDatabase : DatabaseProvider
    {
        /// <summary>
        /// Tuple - PropertyInfo and FieldInfo for all data type values
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily created instance, built through the private constructor, whose FieldManager
            /// supplies the registered properties that GetAll reads.
            /// </summary>
            private static ODBCDatabase Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ODBCDatabase();
                        }
                    }
                    return local;
                }
            }
            private static ODBCDatabase local = null;

            private static object sync = new object();

            /// <summary>
            /// Each registration ties a property to its stored column through FieldName. For
            /// example, DatabaseType is persisted as an int in the DriverType column, and ID in
            /// Pkey. The third argument is the default for new objects, e.g. MSSQL for
            /// DatabaseType.
            /// </summary>
            public static PropertyInfo<DatabaseType> DatabaseType = Csla.Core.BusinessBase.RegisterProperty<DatabaseType>(typeof(ODBCDatabase), new PropertyInfo<DatabaseType>("DatabaseType", "DatabaseType", jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.MSSQL, RelationshipTypes.Child) { FieldName = "DriverType", FieldType = typeof(int) });
            public static PropertyInfo<string> HashKey = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("HashKey", "HashKey", string.Empty, RelationshipTypes.Child) { FieldName = "HashKey", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ODBCDatabase), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Username = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("Username", Resources.Username, string.Empty, RelationshipTypes.Child) { FieldName = "Username", FieldType = typeof(string) });
            public static PropertyInfo<string> Password = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("Password", Resources.Password, string.Empty, RelationshipTypes.Child) { FieldName = "Password", FieldType = typeof(string) });
            public static PropertyInfo<string> SecurityToken = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("SecurityToken", "SecurityToken", string.Empty, RelationshipTypes.Child) { FieldName = "SecurityToken", FieldType = typeof(string) });
            public static PropertyInfo<string> Url = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("Url", "Url", string.Empty, RelationshipTypes.Child) { FieldName = "Url", FieldType = typeof(string) });
            public static PropertyInfo<string> ServerName = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("ServerName", "ServerName", string.Empty, RelationshipTypes.Child) { FieldName = "ServerName", FieldType = typeof(string) });
            public static PropertyInfo<string> DatabaseName = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("DatabaseName", "DatabaseName", string.Empty, RelationshipTypes.Child) { FieldName = "DatabaseName", FieldType = typeof(string) });
            public static PropertyInfo<bool> IsWindowsAuthentication = Csla.Core.BusinessBase.RegisterProperty<bool>(typeof(ODBCDatabase), new PropertyInfo<bool>("IsWindowsAuthentication", "IsWindowsAuthentication", false, RelationshipTypes.Child) { FieldName = "IsWindowsAuthentication", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ODBCDatabase), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(ODBCDatabase), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(ODBCDatabase), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(ODBCDatabase), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Called from the static constructor so the shared Entity&lt;DatabaseProvider&gt;
            /// metadata uses this type's column names for Name and ID.
            /// </summary>
            internal static void Initialize()
            {
                    Entity<DatabaseProvider>.Properties.Name.FieldName = Name.FieldName;
                    Entity<DatabaseProvider>.Properties.ID.FieldName = ID.FieldName;
            }

            // PropertyInfo lookup is amortized to improve performance
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            private static object lLookupSync = new object();

            /// <summary>
            /// Uses the dictionary indexer, so a name that is not registered raises
            /// KeyNotFoundException.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-to-property map once under lLookupSync and afterwards returns the
            /// cached map. If two registrations share a name, the later one overwrites the earlier.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }
        }

        /// <summary>
        /// Runs before the first use of ODBCDatabase, so the column-name mappings of both this
        /// class and DatabaseProvider are in place before any instance or lookup exists.
        /// </summary>
        static ODBCDatabase()
        {
            Properties.Initialize();
            DatabaseProvider.Properties.Initialize();
        }

        #region Factory Methods

        /// <summary>
        /// Parameterless constructor used by Local to obtain a field manager.
        /// </summary>
        private ODBCDatabase() { }

        internal ODBCDatabase(Guid id) : base(id) { }

        public ODBCDatabase(jaltaRen.Configuration.BusinessObjects.Reusable.IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        public static ODBCDatabase New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Creates the object through the CSLA data portal, then sets DatabaseType to ODBC in place
        /// of the registered MSSQL default. It then passes the object to
        /// Entity&lt;DatabaseProvider&gt;.AssignSiteIfTenanting before returning it.
        /// </summary>
        public static ODBCDatabase New(Guid id)
        {
            var lDatabase = DataPortal.Create<ODBCDatabase>(id);
            lDatabase.DatabaseType = DatabaseType.ODBC;

            Entity<DatabaseProvider>.AssignSiteIfTenanting(lDatabase);
            return lDatabase;
        }

        #endregion
        /// <summary>
        /// Plain auto-property that is not registered in Properties, so the field manager does not
        /// track it.
        /// </summary>
        public ODBCDriverType DriverType { get; set; }

        [Browsable(false)]
        public override string ConnectionString
        {
            // Name is used as the DSN. For Name "Sales", Username "u" and Password "p", this
            // yields "dsn=Sales;UID=u;PWD=p;".
            get { return string.Format("dsn={0};UID={1};PWD={2};", Name, Username, Password); }
        }

        public override IDbConnection CreateConnection()
        {
            return new OdbcConnection(ConnectionString);
        }

        public override IDbCommand CreateCommand()
        {
            return new OdbcCommand();
        }

        /// <summary>
        /// The caller owns the returned open connection and must close or dispose it.
        /// </summary>
        public override IDbConnection CreateOpenConnection()
        {
            OdbcConnection conn = (OdbcConnection)CreateConnection();
            conn.Open();

            return conn;
        }

        /// <summary>
        /// The casts mean a non-ODBC connection or command raises InvalidCastException. The command
        /// type is always Text, whatever the text contains.
        /// </summary>
        public override IDbCommand CreateCommand(string commandText, IDbConnection connection)
        {
            OdbcCommand command = (OdbcCommand)CreateCommand();
            command.CommandText = commandText;
            command.Connection = (OdbcConnection)connection;
            command.CommandType = CommandType.Text;
            return command;
        }

        public override IDbDataAdapter CreateDataAdapter(IDbCommand command)
        {
            return new OdbcDataAdapter((OdbcCommand)command);
        }

        public override DataTable GetColumns(IDbConnection connection)
        {
            // Returns the driver's "Columns" schema collection. The connection must already be
            // open for GetSchema to succeed.
            return ((OdbcConnection)connection).GetSchema("Columns");
        }

        public override DataTable GetTables(IDbConnection connection)
        {
            return ((OdbcConnection)connection).GetSchema("Tables");
        }

        public override DataTable GetDatabases(string instanceName)
        {
            DataTable dt;
            // Uses its own connection, built from the instance name, rather than this object's
            // ConnectionString. The using block disposes it, but the schema table stays valid
            // after that.
            using (OdbcConnection conn = new OdbcConnection(string.Format("Data Source={0}", instanceName)))
            {
                conn.Open();
                dt = conn.GetSchema("Databases");
            }
            return dt;
        }

        /// <summary>
        /// Returns false only when the command is not bound to an OdbcConnection. Driver errors
        /// surface as exceptions rather than as a false result, and true means every statement ran
        /// without throwing.
        /// </summary>
        public override bool ExecuteSyntaxCheck(IDbCommand command)
        {
            OdbcConnection odbcConnection = command.Connection as OdbcConnection;
            if (odbcConnection == null) return false;

            // Drivers whose name starts with "SQL" get SQL Server's PARSEONLY mode, which parses
            // statements without executing them.
            if (odbcConnection.Driver.Substring(0, 3) == "SQL")
            {
                List<string> commands = new List<string>();
                commands.Add("SET PARSEONLY ON;");
                commands.Add(command.CommandText);
                commands.Add("SET PARSEONLY OFF; ");

                // Each list entry is assigned to the same command object and executed in order:
                // parse-only on, the caller's text, then parse-only off. As a result, the
                // command's text is left as the final statement.
                foreach (string cmd in commands)
                {
                    if (cmd == command.CommandText)
                    {
                        if (!IsAdhocSQL(command.CommandText))
                        {
                            command.CommandText = string.Format("{0}call {1}{2}", "{", FormatStoredProcParameters(command.CommandText), "}");
                        }
                    }
                    else
                    {
                        command.CommandText = cmd;
                    }

                    command.ExecuteNonQuery();
                }
            }
            else
            {
                // Other drivers actually execute the statement inside a transaction and then roll
                // it back, so changes are undone only as far as the driver honours the rollback.
                IDbTransaction transaction = null;
                try
                {                    
                    transaction = command.Connection.BeginTransaction();
                    command.Transaction = transaction;
                    command.ExecuteNonQuery();
                }
                finally
                {
                    if (transaction != null)
                    {
                        // The rollback sits in finally, so it runs whether ExecuteNonQuery
                        // succeeds or throws, and any exception still propagates to the caller.
                        transaction.Rollback();
                    }                    
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Only Query and QueryForceText execute and read data. Discover returns a description of
        /// the stored procedure's input parameters. Any other type returns an empty table after the
        /// command text has been rewritten.
        /// </summary>
        public override DataSet ExecuteReader(IDbConnection connection, IDbCommand command, DatabaseDataCommand.DBActionType type, object[] parameterValues)
        {
            var lDataTable = new DataTable();
            var lDataSet = new DataSet();

            // QueryForceText keeps the command as Text but wraps procedure calls in the ODBC
            // escape form. Text already starting with "{call " is left unchanged.
            if (type == DatabaseDataCommand.DBActionType.QueryForceText)
            {
                command.CommandType = CommandType.Text;

                //Automatically check for stored procedure if the user didn't figure it out
                if (!IsAdhocSQL(command.CommandText) && !command.CommandText.StartsWith("{call "))
                {
                    // The check is case-sensitive, so only a lowercase "exec" prefix is removed
                    // before wrapping.
                    if (command.CommandText.StartsWith("exec"))
                    {
                        command.CommandText = command.CommandText.Substring("exec".Length);
                    }

                    // For example, "GetUser 5" becomes "{call GetUser(5)}" via
                    // FormatStoredProcParameters.
                    command.CommandText = string.Format("{0}call {1}{2}", "{", FormatStoredProcParameters(command.CommandText), "}");
                }
            }
            else
            {
                // IsAdhocSQL decides whether the text is sent as-is or treated as a stored
                // procedure name for DeriveParameters.
                command.CommandType = IsAdhocSQL(command.CommandText) ? CommandType.Text : CommandType.StoredProcedure;
            }


            if (type != DatabaseDataCommand.DBActionType.QueryForceText)
            {
                //replace exec with a capturing group
                Regex regex = new Regex(@"exec [\S]*");
                // The match runs on lowercased text, so any rewritten command text is lowercased
                // too. For example, "EXEC dbo.GetUser 5" matches "exec dbo.getuser".
                Match match = regex.Match(command.CommandText.ToLower());

                //pull out the sproc name and use it to query the DB for parameters
                if (match.Groups.Count > 0 && match.Success)
                {
                    // Keeps the part after the first space, so the example above leaves
                    // "dbo.getuser" as the procedure name.
                    command.CommandText = (match.Groups[0].Value).Substring(match.Groups[0].Value.IndexOf(" ") + 1);
                }
                else if (command.CommandType == CommandType.StoredProcedure)
                {
                    // With no exec prefix, the leading run of non-whitespace is taken as the
                    // procedure name. For example, "GetUser 5" becomes "getuser" and the trailing
                    // arguments are dropped.
                    regex = new Regex(@"[\S]*");
                    match = regex.Match(command.CommandText.ToLower());

                    if (match.Success)
                    {
                        command.CommandText = match.Groups[0].Value;
                    }
                }
            }

            // start a new dataset and create a single table for the results
            if (command.CommandType == CommandType.StoredProcedure)
            {
                // Asks the driver for the procedure's parameter list and fills command.Parameters.
                // This needs an open connection on the command.
                OdbcCommandBuilder.DeriveParameters((OdbcCommand)command);

                // need to unroll these parameters so that they can be entered into the form
                if (type == DatabaseDataCommand.DBActionType.Discover)
                {
                    // define the schema
                    lDataTable.Columns.Add(new DataColumn("Parameter", typeof(string)));
                    // The Discover result has one row per input or input-output parameter, in the
                    // order the driver reports them. This order is the same one in which
                    // parameterValues are later bound.
                    lDataTable.Columns.Add(new DataColumn("DataType", typeof(string)));
                    lDataTable.Columns.Add(new DataColumn("OutputParameter", typeof(bool)));
                    lDataTable.Columns.Add(new DataColumn("PassNullValue", typeof(bool)));
                    lDataTable.Columns.Add(new DataColumn("Value"));
                    lDataTable.Columns.Add(new DataColumn("Use Dialpad Compare", typeof(bool)));

                    // add the data, don't pass the first one as it is the return value for the sproc
                    foreach (OdbcParameter param in command.Parameters)
                    {
                        if (param.Direction == ParameterDirection.Input || param.Direction == ParameterDirection.InputOutput)
                        {
                            DataRow dr = lDataTable.NewRow();
                            dr["Parameter"] = param.ParameterName;
                            // Shows the DbType and size together, e.g. "String (50)" for a
                            // 50-character string parameter.
                            dr["DataType"] = string.Format("{0} ({1})", param.DbType, param.Size);
                            dr["OutputParameter"] = (param.Direction == ParameterDirection.Output);
                            dr["PassNullValue"] = param.IsNullable;
                            dr["Value"] = param.Value;
                            // add its to the table
                            lDataTable.Rows.Add(dr);
                        }
                    }
                }
                else
                {
                    // reset the command text
                    int i = 0;
                    // Builds the ODBC call with one "?" marker per input parameter. Markers are
                    // bound by position, not by name.
                    System.Text.StringBuilder execCommand = new System.Text.StringBuilder("{call " + command.CommandText);
                    List<OdbcParameter> unmarkedParameters = new List<OdbcParameter>();

                    // iterate the list and execute those input params
                    foreach (OdbcParameter param in command.Parameters)
                    {
                        if (param.Direction == ParameterDirection.Input || param.Direction == ParameterDirection.InputOutput)
                        {
                            // parameterValues must hold at least as many entries as there are
                            // input parameters, matched by position. A null entry is sent as
                            // DBNull.
                            param.Value = parameterValues[i] == null ? DBNull.Value : parameterValues[i];
                            if (i == 0) execCommand.Append("(");
                            execCommand.Append("?");
                            execCommand.Append(",");
                            i++;
                        }
                        else
                        {
                            unmarkedParameters.Add(param);
                        }
                    }
                    // only the input params have markers in the call text
                    foreach (OdbcParameter param in unmarkedParameters)
                    {
                        // Removed after the loop rather than inside it, because the parameter
                        // collection is being enumerated there.
                        command.Parameters.Remove(param);
                    }
                    // remove the last item if params were passed
                    if (i > 0)
                    {
                        // Drops the trailing comma. For example, two inputs give "{call
                        // getuser(?,?" + ")}" = "{call getuser(?,?)}", while no inputs give "{call
                        // getuser}".
                        execCommand = execCommand.Remove(execCommand.Length - 1, 1);
                        execCommand.Append(")");
                    }
                    execCommand.Append("}");
                    command.CommandText = execCommand.ToString();
                }
            }

            // CloseConnection means closing the reader also closes the connection, which Load does
            // once it has consumed all rows.
            if (type == DatabaseDataCommand.DBActionType.Query || type == DatabaseDataCommand.DBActionType.QueryForceText)
            {
                try
                {
                    // define a datareader. the datareader will fetch the results from the database
                    IDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);

                    // load data table sends back a datareader and tell the data table to load all of the table schema
                    // and all table rows
                    lDataTable.Load(reader);
                }
                catch (Exception ex)
                {
                    // A failure is returned as data rather than thrown. The table gets a single
                    // ExecuteReaderException column with one row holding the exception text, also
                    // set as the row error.
                    lDataTable.Columns.Add(new DataColumn("ExecuteReaderException", typeof(string)));
                    DataRow dr = lDataTable.NewRow();
                    dr[0] = ex.ToString();
                    dr.RowError = ex.ToString();
                    lDataTable.Rows.Add(dr);
                }
            }

            // Every call returns exactly one table: query results, the Discover parameter list, or
            // an empty table.
            lDataSet.Tables.Add(lDataTable);
            return lDataSet;
        }

        /// <summary>
        /// Splits at the first space and parenthesises everything after it. For example, "GetUser
        /// 5, 'a'" becomes "GetUser(5, 'a')". Text without a space, or whose arguments already
        /// start with "(", is returned unchanged.
        /// </summary>
        private static string FormatStoredProcParameters(string sqlStatement)
        {
            int endOfSprocName = sqlStatement.IndexOf(' ');
            string realCommand = sqlStatement;
            // support for sprocs with params
            if (endOfSprocName != -1)
            {
                string sprocName = sqlStatement.Substring(0, endOfSprocName).Trim();
                string sprocParams = sqlStatement.Substring(endOfSprocName).Trim();
                if (sprocParams[0] != '(')
                {
                    sprocName += "(";
                    sprocName += sqlStatement.Substring(endOfSprocName).Trim();
                    sprocName += ")";
                    realCommand = sprocName;
                }
            }

            return realCommand;
        }
        /// <summary>
        /// Adds Util.CommonRules.Deny as the write rule for Name on top of the base rules, so
        /// Name's writability follows that handler.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            AddCanWriteRule(Properties.Name.Name, new RuleHandler<DatabaseProvider, RuleArgs>(Util.CommonRules.Deny));
        }

        /// <summary>
        /// Returns a freshly fetched provider looked up by this object's ID rather than updating
        /// this instance, so callers must use the returned object.
        /// </summary>
        public override DatabaseProvider Reload()
        {
            return DatabaseProvider.GetByID(ID);
        }
    }
}

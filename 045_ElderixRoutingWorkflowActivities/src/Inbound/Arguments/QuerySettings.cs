/*
 * Holds the database-query settings of a routing activity (provider, table, SQL text, and the
 * variable-to-column and parameter mappings) and runs schema and data queries against that
 * provider. Every query path picks between two CSLA DataPortal commands:
 * DatabaseRunOnServerDataCommand when the provider's RunQueryOnServer() is true, otherwise
 * DatabaseDataCommand, and reads the first table of the command's Result DataSet. Table and column
 * lists are cached in Tables and Columns; ClearSettings empties them so the next LoadTableNames or
 * LoadColumnNames call queries again. The static methods serve callers without an instance and
 * substitute call-variable values into the SQL before running it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Csla;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Framework.Common.Logging;
using Token = jaltaRen.Framework.Common.Logging.Token;
using CommandType = jaltaRen.Ivr.Workflow.Activities.CommandType;
using QueryFormType = jaltaRen.Ivr.Workflow.Activities.QueryFormType;

namespace Elderix.Routing.Workflow.Activities.Inbound.Arguments
{
    [Serializable()]
    public class QuerySettings
    {

        /// <summary>
        /// Name of the single column the default constructor gives the Columns table.
        /// </summary>
        public const string c_ColumnName = "Column_Name";
        public const string CCMDATA_DATABASENAME = "CCMDATA";

        private DatabaseProvider m_databaseProvider = null;
        /// <summary>
        /// Cached column list behind Columns; it starts with one c_ColumnName column and can be
        /// replaced by a query result, by a copy, or by null.
        /// </summary>
        private DataTable m_columnName = new DataTable();
        private BindingList<VariableColumnMapping> m_mappings = new BindingList<VariableColumnMapping>();
        private BindingList<VariableColumnMapping> m_mappingParameter = new BindingList<VariableColumnMapping>();

        public QuerySettings()
        {
            m_columnName.Columns.Add(new DataColumn(c_ColumnName));
        }

        /// <summary>
        /// Copies the scalar settings and adds each entry of the source's mapping lists into this
        /// instance's own lists, so adding or removing entries later affects only one instance; the
        /// source's cached Tables and Columns are not carried over.
        /// </summary>
        public QuerySettings(QuerySettings settings)
        {
            this.TableName = settings.TableName;
            this.SqlStatement = settings.SqlStatement;
            this.DatabaseProviderID = settings.DatabaseProviderID;
            settings.ListVariables.ToList().ForEach(c => m_mappings.Add(c));
            settings.ParameterVariables.ToList().ForEach(c => m_mappingParameter.Add(c));
            this.WhereClauseNameField = settings.WhereClauseNameField;
            this.PreDefinedLookUp = settings.PreDefinedLookUp;
            this.QueryFormType = settings.QueryFormType;
            this.DBCommandType = settings.DBCommandType;
            this.CommandType = settings.CommandType;
        }

        public string WhereClauseNameField { get; set; }

        public QueryFormType QueryFormType { get; set; }

        public CommandType CommandType { get; set; }

        public Guid DatabaseProviderID { get; set; }

        /// <summary>
        /// Hidden from designer serialization; the provider is found again from DatabaseProviderID
        /// instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DatabaseProvider DatabaseProvider
        {
            get
            {
                // Loads the provider once, on the first read with a non-empty ID; changing
                // DatabaseProviderID after that does not reload it, and with Guid.Empty the getter
                // returns whatever was last set, null by default.
                if (this.DatabaseProviderID != Guid.Empty && m_databaseProvider == null)
                {
                    m_databaseProvider = DatabaseProvider.GetByID(this.DatabaseProviderID);
                }

                return m_databaseProvider;
            }
            set
            {
                m_databaseProvider = value;
            }
        }


        public string TableName { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Tables { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Columns
        {
            get { return m_columnName; }
            private set { m_columnName = value; }
        }

        public void ClearSettings()
        {
            // DataTable.Clear removes rows but keeps the columns; a table left with zero rows
            // makes LoadTableNames and LoadColumnNames query again.
            if (this.Tables != null)
            {
                this.Tables.Clear();
            }

            if (this.Columns != null)
            {
                this.Columns.Clear();
            }
        }



        public BindingList<VariableColumnMapping> ListVariables
        {
            get
            {
                // Recreated on read if it was set to null, so the getter never returns null.
                if (m_mappings == null)
                {
                    m_mappings = new BindingList<VariableColumnMapping>();
                }

                return m_mappings;
            }
            set
            {
                m_mappings = value;
            }
        }

        public BindingList<VariableColumnMapping> ParameterVariables
        {
            get
            {
                if (m_mappingParameter == null)
                {
                    m_mappingParameter = new BindingList<VariableColumnMapping>();
                }

                return m_mappingParameter;
            }
            set
            {
                m_mappingParameter = value;
            }
        }

        public String SqlStatement
        {
            get;
            set;
        }

        public string PreDefinedLookUp
        {
            get;
            set;
        }

        public System.Data.CommandType DBCommandType
        {
            get;
            set;
        }


        /// <summary>
        /// Returns the cached table list and queries the provider with the command text "Tables"
        /// only when Tables is null or has no rows. DatabaseProvider must resolve to a provider,
        /// since RunQueryOnServer is called on it. If the result has no tables, Tables keeps its
        /// previous value, which may be null.
        /// </summary>
        public DataTable LoadTableNames()
        {
            if (this.Tables == null || this.Tables.Rows.Count == 0)
            {
                DatabaseDataCommand c;

                // The server command is held in a DatabaseDataCommand variable, so both branches
                // share the Result handling below.
                if (this.DatabaseProvider.RunQueryOnServer())
                {
                    c = Csla.DataPortal.Execute<DatabaseRunOnServerDataCommand>(
                        new DatabaseRunOnServerDataCommand(this.DatabaseProvider, DatabaseDataCommand.DBActionType.Query, "Tables")) as DatabaseDataCommand;
                }
                else
                {
                    c = Csla.DataPortal.Execute<DatabaseDataCommand>(
                        new DatabaseDataCommand(this.DatabaseProvider, DatabaseDataCommand.DBActionType.Query, "Tables"));
                }

                if (c.Result.Tables.Count > 0)
                {
                    this.Tables = c.Result.Tables[0];
                }
            }

            return this.Tables;
        }


        /// <summary>
        /// Same caching rule as LoadTableNames, with command text "Columns"; a query result
        /// replaces the default one-column table, so the column layout then follows what the
        /// provider returns.
        /// </summary>
        public DataTable LoadColumnNames()
        {
            if (this.Columns == null || this.Columns.Rows.Count == 0)
            {
                DatabaseDataCommand c = null;

                if (this.DatabaseProvider.RunQueryOnServer())
                {
                    c = Csla.DataPortal.Execute<DatabaseRunOnServerDataCommand>(
                        new DatabaseRunOnServerDataCommand(this.DatabaseProvider, DatabaseDataCommand.DBActionType.Query, "Columns"));
                }
                else
                {
                    c = Csla.DataPortal.Execute<DatabaseDataCommand>(
                        new DatabaseDataCommand(this.DatabaseProvider, DatabaseDataCommand.DBActionType.Query, "Columns"));
                }


                if (c.Result.Tables.Count > 0)
                {
                    this.Columns = c.Result.Tables[0];
                }
            }

            return this.Columns;
        }

        /// <summary>
        /// Always queries, ignoring the cache, and overwrites Columns with the column list of the
        /// named table; the text sent is "TableColumns " followed by the name, e.g. "TableColumns
        /// Orders". If nothing comes back, the previous Columns is returned unchanged.
        /// </summary>
        public DataTable LoadColumnNamesForTable(string tableName)
        {
            DatabaseDataCommand c = null;

            if (this.DatabaseProvider.RunQueryOnServer())
            {
                c = Csla.DataPortal.Execute<DatabaseRunOnServerDataCommand>(
                    new DatabaseRunOnServerDataCommand(this.DatabaseProvider, DatabaseDataCommand.DBActionType.Query, "TableColumns " + tableName));
            }
            else
            {
                c = Csla.DataPortal.Execute<DatabaseDataCommand>(
                    new DatabaseDataCommand(this.DatabaseProvider, DatabaseDataCommand.DBActionType.Query, "TableColumns " + tableName));
            }


            if (c.Result.Tables.Count > 0)
            {
                this.Columns = c.Result.Tables[0];
            }

            return this.Columns;
        }
        /// <summary>
        /// Runs the stored SqlStatement with the given action type and parameter values; unlike the
        /// loaders, it caches nothing.
        /// </summary>
        public DataTable ExecuteQuery(DatabaseDataCommand.DBActionType actionType, object[] parameterValues)
        {
            DatabaseDataCommand c;

            if (this.DatabaseProvider.RunQueryOnServer())
            {
                c = Csla.DataPortal.Execute<DatabaseRunOnServerDataCommand>(
                    new DatabaseRunOnServerDataCommand(this.DatabaseProvider, actionType, this.SqlStatement, parameterValues));
            }
            else
            {
                c = Csla.DataPortal.Execute<DatabaseDataCommand>(
                    new DatabaseDataCommand(this.DatabaseProvider, actionType, this.SqlStatement, parameterValues));
            }

            // An empty DataTable is returned when the command yields no tables, so callers get a
            // table rather than null.
            DataTable dt = new DataTable();
            if (c.Result.Tables.Count > 0)
            {
                dt = c.Result.Tables[0];
            }

            return dt;
        }


        /// <summary>
        /// Stores a copy (DataTable.Copy takes structure and rows), so later edits to the argument
        /// do not reach Columns.
        /// </summary>
        public void SetColumns(DataTable dataTable)
        {
            m_columnName = dataTable.Copy();
        }

        /// <summary>
        /// After this call Columns reads null; ClearSettings skips it and LoadColumnNames treats it
        /// as not loaded.
        /// </summary>
        public void SetColumnDataTableToNull()
        {
            m_columnName = null;
        }

        /// <summary>
        /// Replaces all rows with one row per name and writes each name into the column named by
        /// DatabaseProvider.ColumnNameField, so Columns must be non-null and hold a column of that
        /// name; the default table has only c_ColumnName.
        /// </summary>
        public void SetColumns(List<string> list)
        {
            m_columnName.Rows.Clear();

            foreach (string s in list)
            {
                DataRow dr = m_columnName.NewRow();
                dr[this.DatabaseProvider.ColumnNameField] = s;
                m_columnName.Rows.Add(dr);
            }

        }


        /// <summary>
        /// The argument is ignored; the SQL statement is returned for any property name.
        /// </summary>
        public string ConvertToPropertyText(string aPropertyName)
        {
            return SqlStatement;
        }

        #region Static Methods For ActivityUtils

        /// <summary>
        /// Checks run in a fixed order. A provider that runs queries on the server is tested
        /// through the server command, even if it is EZPower. Otherwise an EZPower provider tests
        /// its own connection. Every other provider runs a TestConnection command with empty SQL
        /// text and reports its Success.
        /// </summary>
        public static bool TestCredentials(DatabaseProvider dataProvider)
        {
            if (dataProvider.RunQueryOnServer())
            {
                return Csla.DataPortal.Execute<DatabaseRunOnServerDataCommand>(new DatabaseRunOnServerDataCommand(dataProvider, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseDataCommand.DBActionType.TestConnection, string.Empty)).Success;
            }
            else if (dataProvider.DatabaseType == DatabaseType.EZPower)
            {
                return dataProvider.TestDatabaseConnection();
            }
            else
            {
                return Csla.DataPortal.Execute<DatabaseDataCommand>(new DatabaseDataCommand(dataProvider, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseDataCommand.DBActionType.TestConnection, string.Empty)).Success;
            }

        }

        /// <summary>
        /// Returns the whole DataSet of a Query command, not just the first table; the other static
        /// ExecuteQuery overloads end here.
        /// </summary>
        public static DataSet ExecuteQuery(string sqlStatement, DatabaseProvider dataProvider)
        {
            DatabaseDataCommand c;

            if (dataProvider.RunQueryOnServer())
            {
                c = Csla.DataPortal.Execute<DatabaseRunOnServerDataCommand>(
                    new DatabaseRunOnServerDataCommand(dataProvider, DatabaseDataCommand.DBActionType.Query, sqlStatement));
            }
            else
            {
                c = Csla.DataPortal.Execute<DatabaseDataCommand>(
                    new DatabaseDataCommand(dataProvider, DatabaseDataCommand.DBActionType.Query, sqlStatement));
            }

            return c.Result;
        }

        public static DataSet ExecuteQuery(string sqlStatement, DatabaseProvider dataProvider, IMediaRecord mediaRecord, BindingList<VariableColumnMapping> variableColumnMap, Token token)
        {
            // Substitutes call-variable values from the media record into the SQL, passing whether
            // the provider supports LIKE syntax; ActualValue is the text that runs, and the raw
            // statement is kept for the log.
            Common.Variable.CallVariableDisplay cvText = ActivityHelper.ReplaceCallVariablesWithValues(sqlStatement, mediaRecord, variableColumnMap, dataProvider.SupportsLikeSyntax(), true);

            Logger.Log(Level.Debug, token, "{0} - Conducting DB Query {1}  " +
                                                           "Raw Query:[{2}] Runtime Query:[{3}].",
                                    MethodBase.GetCurrentMethod().Name,
                                    dataProvider.Name,
                                    sqlStatement,
                                    cvText);

            return QuerySettings.ExecuteQuery(cvText.ActualValue, dataProvider);

        }

        /// <summary>
        /// The IVR call flow's form (its call record in place of a media record): each
        /// "&lt;&lt;name&gt;&gt;" takes the call variable's value, each parameter ("@Name") the value
        /// of the call variable mapped to it (by id, else by its name), quotes doubled; then the
        /// statement runs on the provider.
        /// </summary>
        public static DataSet ExecuteQuery(string sqlStatement, DatabaseProvider dataProvider, jaltaRen.Ivr.Common.CallRecord callRecord, BindingList<VariableColumnMapping> variableColumnMap, Token token)
        {
            string runtimeText = jaltaRen.Workflow.Telephony.TelephonyActivityHelper.ReplaceCallVariablesWithValues(sqlStatement, callRecord);
            if (variableColumnMap != null)
            {
                foreach (VariableColumnMapping parameter in variableColumnMap)
                {
                    // Quotes are stripped from the mapped parameter name before it is used for
                    // lookup and matching.
                    string name = (parameter.ColumnName ?? string.Empty).Replace("'", "");
                    // A set VariableRefId takes precedence; only with Guid.Empty is the variable
                    // looked up by name with the leading "@" removed, e.g. "@Account" looks up
                    // "Account".
                    jaltaRen.Ivr.Common.ICallVariable variable = parameter.VariableRefId != Guid.Empty
                        ? callRecord.GetVariable(parameter.VariableRefId)
                        : callRecord.GetVariable(name.TrimStart('@'));
                    // Parameters with an empty name or with no matching call variable stay in the
                    // text as written.
                    if (name.Length > 0 && variable != null)
                    {
                        object data = variable.GetCastedData();
                        string value = data == null ? string.Empty : data.ToString().Replace("'", "''");
                        // The \b after the escaped name prevents a prefix match: for "@Id", the
                        // text "@IdType = 1 AND @Id = 2" changes only the second token. "$" is
                        // doubled because Regex.Replace treats "$" in a replacement as a
                        // substitution marker.
                        runtimeText = Regex.Replace(runtimeText, Regex.Escape(name) + @"\b", value.Replace("$", "$$"));
                    }
                }
            }

            // Only the raw statement is logged, not the text with values substituted.
            Logger.Log(Level.Debug, token, "{0} - Conducting DB Query {1}  Raw Query:[{2}].", MethodBase.GetCurrentMethod().Name, dataProvider.Name, sqlStatement);

            return QuerySettings.ExecuteQuery(runtimeText, dataProvider);
        }

        /// <summary>
        /// Returns only whether the CheckSyntax command reported success; no error text is passed
        /// back.
        /// </summary>
        public static bool CheckSyntax(DatabaseProvider dataProvider, string sqlStatement)
        {
            DatabaseDataCommand c;

            if (dataProvider.RunQueryOnServer())
            {
                c = Csla.DataPortal.Execute<DatabaseRunOnServerDataCommand>(
                    new DatabaseRunOnServerDataCommand(dataProvider, DatabaseDataCommand.DBActionType.CheckSyntax, sqlStatement));
            }
            else
            {

                c = Csla.DataPortal.Execute<DatabaseDataCommand>(
                    new DatabaseDataCommand(dataProvider, DatabaseDataCommand.DBActionType.CheckSyntax, sqlStatement));
            }

            return c.Success;
        }

        #endregion

        /// <summary>
        /// True when ActivityHelper's SQL parameter pattern matches anywhere in the text.
        /// </summary>
        public static Boolean ContainsSQLVariablesParameters(string sqlText)
        {
            bool blnMatch = ActivityHelper.GetSQLParameterRegEx().Match(sqlText).Success;
            return blnMatch;
        }

        /// <summary>
        /// True when the text contains at least one match of ActivityHelper's call-variable
        /// pattern.
        /// </summary>
        public static Boolean ContainCallVariableParameterNotation(string sqlText)
        {
            bool blnMatch = ActivityHelper.GetVariableRegex().Match(sqlText).Success;
            return blnMatch;
        }

        public static string ReplaceCallVariableNotationWithSqlVersion(string aRawString)
        {
            String sqlText = aRawString;
            MatchCollection matches = ActivityHelper.GetVariableRegex().Matches(aRawString);

            foreach (Match m in matches)
            {
                string replacementString = String.Format("@{0}", m.Value.Replace("<<", "").Replace(">>", ""));
                sqlText = sqlText.Replace(m.Value, replacementString);
            }

            return sqlText;
        }
    }
}

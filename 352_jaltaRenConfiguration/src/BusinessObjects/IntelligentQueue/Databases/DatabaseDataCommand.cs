/*
 * Runs a database action against a DatabaseProvider as a CSLA command. The constructors record the
 * provider, action kind, statement text and parameter values, and DataPortal_Execute, run through
 * the data portal, picks a path by action kind and fills Success, plus Result for the query kinds.
 * Query-like kinds go through ExecuteQuery, which treats a few fixed statement words as metadata
 * requests and hands any other statement to the provider's reader; failures come back as a one-row
 * error table rather than as an exception. TestConnection and CheckSyntax report only a boolean,
 * and connection strings written to the log pass through MaskConnectionString first.
 */
using Csla;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    /// <summary>
    /// Serializable so the command and its Result can travel across the CSLA data portal.
    /// </summary>
    [Serializable]
    public class DatabaseDataCommand : CommandBase
    {
        /// <summary>
        /// Query, QueryForceText and Discover all take the ExecuteQuery path and differ only in the
        /// action kind the provider receives in ExecuteReader.
        /// </summary>
        public enum DBActionType
        {
            Query,
            TestConnection,
            CheckSyntax,
            Discover,
            QueryForceText,
        }

        /// <summary>
        /// Set once in the constructor and read by DataPortal_Execute, here and in subclasses, to
        /// choose the path.
        /// </summary>
        protected DBActionType m_commandTypes;
        protected readonly DatabaseProvider m_database;

        public DatabaseDataCommand(DatabaseProvider database)
            : this(database, DBActionType.Query)
        { }

        public DatabaseDataCommand(DatabaseProvider database, DBActionType type)
            : this(database, type, string.Empty)
        { }

        public DatabaseDataCommand(DatabaseProvider database,  DBActionType type, string sqlStatement)
            : this(database, type, sqlStatement, null)
        { }

        /// <summary>
        /// Every shorter constructor funnels here, defaulting to Query, an empty statement and null
        /// parameter values.
        /// </summary>
        public DatabaseDataCommand(DatabaseProvider database, DBActionType type, string sqlStatement, object[] parameterValues)
        {
            SqlStatement = sqlStatement;
            m_commandTypes = type;
            m_database = database;
            ParameterValues = parameterValues;
        }

        public string SqlStatement
        {
            get;
            set;
        }

        /// <summary>
        /// Filled only for the query kinds; stays null after TestConnection or CheckSyntax.
        /// </summary>
        public DataSet Result
        {
            get;
            protected set;
        }

        public Boolean Success
        {
            get;
            protected set;
        }

        public object[] ParameterValues
        {
            get;
            set;
        }

        /// <summary>
        /// Dispatches on m_commandTypes; a value that matches no branch leaves Success false and
        /// Result null.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            if (m_commandTypes == DBActionType.Query || m_commandTypes == DBActionType.QueryForceText || m_commandTypes == DBActionType.Discover)
            {
                Result = ExecuteQuery();
                // An expired token shows up as '401 Unauthorized' text in the first row's
                // RowError, which the catch in ExecuteQuery fills with the exception text; a
                // normal row's RowError is an empty string, so good data never triggers this.
                if ((Result != null) && (Result.Tables != null) && (Result.Tables.Count > 0) && (Result.Tables[0].Rows.Count > 0) && Result.Tables[0].Rows[0].RowError.Contains("401 Unauthorized"))
                {
                    //get a new token
                    Logger.Log(Level.Warning, "Access token has expired, let\'s get a new access token.");
                    // The token is refreshed and the query retried exactly once; a second 401 is
                    // not retried and ends as a failed result.
                    m_database.GetAccessTokenCommand();
                    Result = ExecuteQuery();
                }
                // DataSet.HasErrors is true when any row carries a RowError, so the error table
                // built by ExecuteQuery makes Success false.
                Success = !Result.HasErrors;
            }
            else if (m_commandTypes == DBActionType.TestConnection)
            {
                Success = TestConnection();
            }
            else if (m_commandTypes == DBActionType.CheckSyntax)
            {
                Success = CheckSyntax();
            }
        }

        /// <summary>
        /// Opens a fresh connection on each call and disposes both connection and command before
        /// returning, so the retry in DataPortal_Execute starts from a new connection.
        /// </summary>
        protected DataSet ExecuteQuery()
        {
            DataSet result = new DataSet();
            IDbConnection conn = null;
            try
            {
                using (conn = m_database.CreateOpenConnection())
                {
                    using (IDbCommand command = m_database.CreateCommand())
                    {
 
                            command.Connection = conn;
                            // The exact words 'Columns' and 'Tables' are metadata requests
                            // answered by the provider as one table, not sent as SQL.
                            if (SqlStatement == "Columns")
                            {
                                result.Tables.Add(m_database.GetColumns(conn));
                            }
                            else if (SqlStatement == "Tables")
                            {
                                result.Tables.Add(m_database.GetTables(conn));
                            }
                            else if (SqlStatement.StartsWith("TableColumns"))
                            {
                                // For 'TableColumns Orders' the split gives TableColumns and
                                // Orders, and words[1] names the table; with no second word
                                // nothing is added and an empty DataSet is returned.
                                var words = SqlStatement.Split(' ');
                                if (words.Length >= 2)
                                {
                                    result.Tables.Add(m_database.GetColumnsForTable(conn, words[1]));
                                }
                            }
                            else
                            {
                                // Any other statement is trimmed and run by the provider, which
                                // receives the action kind and parameter values and returns the
                                // whole DataSet, replacing the empty one.
                                command.CommandText = SqlStatement.Trim();
                               
                                result = m_database.ExecuteReader( conn, command, m_commandTypes, ParameterValues);
                            }
                            return result;
                    }
                }
            }
           
            catch (Exception e)
            {
                // The connection string is masked before logging; when opening failed, conn is
                // null and an empty string is logged in its place.
                Logger.Log(Level.Exception, "DatabaseDataCommand:Error Executing Query - Unable to execute sql statement: SqlStatement {0}\nConnectionString {1} \n Stack Trace {2}", SqlStatement, conn == null ? String.Empty : MaskConnectionString(conn.ConnectionString), e);
                // Failures are returned as data: a table with one 'ExecuteReaderException' column
                // and one row whose value and RowError both hold the exception text, which
                // DataPortal_Execute then inspects.
                result.Tables.Add(new DataTable());
                result.Tables[0].Columns.Add(new DataColumn("ExecuteReaderException"));
                var row = result.Tables[0].NewRow();
                row[0] = e.ToString();
                row.RowError = e.ToString();
                result.Tables[0].Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// True only when the provider hands back a non-null open connection without throwing; no
        /// statement is run.
        /// </summary>
        protected Boolean TestConnection()
        {
            try
            {
                using (IDbConnection conn = m_database.CreateOpenConnection())
                {
                    if (conn != null)
                    {
                        using (IDbCommand command = conn.CreateCommand())
                        {
                            return (true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the provider's own connection string here, since no connection object
                // survives a failed open.
                Logger.Log(Level.Exception, "DatabaseDataCommand:Error Testing Connection - Unable to test connection: ConnectionString {0} \n Stack Trace {1}", m_database == null ? String.Empty : MaskConnectionString(m_database.ConnectionString), e);
            }
            return (false);
        }

        /// <summary>
        /// The provider's ExecuteSyntaxCheck decides the result; any exception while opening or
        /// checking is logged and yields false.
        /// </summary>
        protected bool CheckSyntax()
        {

            IDbConnection conn = null;
            try
            {
                Boolean success = false;
                using (conn = m_database.CreateOpenConnection())
                {
                    using (IDbCommand command = m_database.CreateCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = SqlStatement;


                        success = m_database.ExecuteSyntaxCheck(command);
                    }
                }
                return success;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Exception, "DatabaseDataCommand:Error CheckSyntax - Unable to test connection: ConnectionString {0} \n Stack Trace {1}", conn == null ? String.Empty : MaskConnectionString(conn.ConnectionString), e);
            }
            return (false);
        }

        /// <summary>
        /// Returns the connection string with any Password or Pwd value replaced by asterisks; null
        /// or empty input gives an empty string.
        /// </summary>
        private static string MaskConnectionString(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return string.Empty;
            try
            {
                // DbConnectionStringBuilder parses the key=value pairs and looks keys up without
                // regard to case, so 'PASSWORD=' is masked as well.
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                foreach (string key in new[] { "Password", "Pwd" })
                {
                    if (builder.ContainsKey(key))
                        builder[key] = "*****";
                }
                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                // A string the builder cannot parse is dropped entirely rather than logged
                // unmasked.
                return string.Empty;
            }
        }
    }
}

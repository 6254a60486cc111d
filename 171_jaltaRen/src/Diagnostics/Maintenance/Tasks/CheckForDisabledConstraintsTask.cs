using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using jaltaRen.Ivr.Common;
using jaltaRen.Common;


using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    /// <summary>
    /// Re-enables constraints that the query file reports as disabled. It throws if any table
    /// cannot be re-enabled, so the caller sees the failure.
    /// </summary>
    public class CheckForDisabledConstraintsTask : ITask
    {
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        protected void OnTaskProgressStatus(string status)
        {
            // The status is logged only when a subscriber exists. Process also logs separately.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.Medium, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }

        #region ITask Members

        public List<TaskParameter> Parameters { get; set; }
        
        #endregion


        /// <summary>
        /// Colum Names
        /// </summary>
        private const string ColumnStatus = "STATUS";
        private const string ColumnConstraintName = "ConstraintName";
        private const string ColumnTableName = "TableName";
        private const string ColumnColumnName = "ColumnName";
        private const string ColumnReferencedTableName = "ReferencedTableName";
        private const string ColumnReferencedColummName = "ReferencedColummName";
        
        // Commands
        private const int DEFAULT_SQL_COMMAND_TIMEOUT = 300;
        private const string SqlCommandFileName = "CheckForDisabledConstraints.sql";
      

        #region Callable Methods
        public void Process()
        {
            OnTaskProgressStatus("Checking for disabled constraints Starting");
            Logger.Log(Level.Medium, "Starting Checking for disabled constraints.");

            var disabledConstraints = FindDisabledConstraints();
            // An empty result skips the enabling step entirely.
            if (disabledConstraints.Rows.Count > 0) 
            {
                HandleDisabledConstraints(disabledConstraints);
            }
            else
            {
                Logger.Log(Level.Medium, "CheckForDisabledConstraintsTask.Process: There are no disabled constraints.");     
            }

            OnTaskProgressStatus("Checking for disabled constratints Complete");
            Logger.Log(Level.Medium, "Starting Checking for disabled Complete.");
        }


        private DataTable FindDisabledConstraints()
        {
            Logger.Log(Level.Medium, "CheckForDisabledConstraintsTask.FindDisabledConstraints Checking SQL for any disabled constraints.");

            // Get SQL statements
            string query = getFindDisabledConstraints();
          
            var constarintTable = new System.Data.DataTable();
            // Each call uses its own connection, disposed on exit. Fill opens a closed connection
            // itself, so the explicit Open only makes the connection state certain.
            using (var conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
            using (var cmd = new SqlCommand(query, conn))
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = DEFAULT_SQL_COMMAND_TIMEOUT;
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(constarintTable);
            }

            return constarintTable;
        }
    

        /// <summary>
        /// Constraint cannot be disabled for just some rows. You must alter the table to WITH CHECK CHECK CONSTRAINT ALL to enable to all columns & rows. No where clause.
        ///     See: https://technet.microsoft.com/en-us/library/ms190273(v=sql.105).aspx
        /// </summary>
        private string BuildSqlStatement(string tableName)
        {
            // A null name becomes empty. The name is escaped once as a string literal for the
            // sysobjects lookup and once as a bracketed identifier. For example, a]b becomes
            // [a]]b].
            string name = tableName ?? string.Empty;
            string literalName = name.Replace("'", "''");
            string quotedName = "[" + name.Replace("]", "]]") + "]";

            var sb = new StringBuilder();
            // The existence check skips tables dropped since the query ran, so no error is raised
            // for them.
            sb.AppendFormat("if((select count(name) from sysobjects where xtype='u' and name='{0}') > 0 )", literalName);
            sb.AppendFormat("{0}begin{1}", System.Environment.NewLine, System.Environment.NewLine);
            // WITH CHECK revalidates existing rows, so it fails if data violates a constraint.
            // That failure surfaces through AttemptEnable.
            sb.AppendFormat("ALTER TABLE {0} WITH CHECK CHECK CONSTRAINT ALL", quotedName);
            sb.AppendFormat("{0}end{1}", System.Environment.NewLine, System.Environment.NewLine);
            return sb.ToString();
        }


        private void HandleDisabledConstraints(DataTable constraints)
        {
            Logger.Log(Level.Major, string.Format("CheckForDisabledConstraintsTask.HandleDisabledConstraints There are {0} constraints that are disabled.", constraints.Rows.Count));

            // The AttemptEnable function returns a bool and an out error.
            // This dictionary of id and error message will list only what had an error.
            var dicFailedkEnables = new Dictionary<string, string>();

            // Loop through all of the constraints.
            constraints.AsEnumerable().ToList().ForEach(r => 
            {
                // Clear the on screen status and out to the MaintenanceAndAlarmDispatcher.txt log file.
                Logger.Log(Level.Major, string.Format("CheckForDisabledConstraintsTask Disabled Constraints: {0} on Table: {1}", r[ColumnConstraintName].ToString(), r[ColumnTableName].ToString()));
            });

            // Loop through all of the constraints again. This time we are only enabling the same table once.
            foreach ( string tableName in constraints.AsEnumerable().Select(row => row.Field<string>(ColumnTableName)).Distinct() )
            { 
                // If enabling failed then add the error to the dictionary.
                string error = string.Empty;
                // The table is enabled once however many of its constraints were disabled. The
                // ContainsKey test also guards against duplicate keys.
                if (!AttemptEnable(tableName, out error) && !dicFailedkEnables.ContainsKey(tableName))
                {
                    dicFailedkEnables.Add(tableName, error);                                        
                }
            }
            
            // If the dictionary has a count greater than 0 then there is at least one error to report.
            if (dicFailedkEnables.Count > 0)
            {
                // Log all of the failed enables.
                dicFailedkEnables.ToList().ForEach(x => 
                {  
                    // Add the reason why a constraint failed to enable on a table.
                    Logger.Log(Level.Alert, string.Format("Failed to enabled constraint on table: {0} error: {1}", x.Key, x.Value));    
                });

                // Raise an exception.
                throw new Exception("Failed to enable constraints.  Database may be in an unknown state.");
            }            
        }


        /// <param name="tableName"></param>
        /// <param name="error">Any error message with an attempted constraint fix.</param>
        /// <returns>False if there was a SQL exception with an explanation of the error condition in the out error param.</returns>
        private bool AttemptEnable(string tableName, out string error)
        {
            // Never throws. Any exception, including a connection failure, becomes false plus the
            // full exception text in error.
            Logger.Log(Level.Debug, string.Format("CheckForDisabledConstraintsTask.AttemptEnable Attempting to enable constraints on table {0}.", tableName));

            bool success = true;
            error = string.Empty;
            try
            {
                using (var conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                using (var cmd = new SqlCommand(BuildSqlStatement(tableName), conn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = DEFAULT_SQL_COMMAND_TIMEOUT;
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    // For DDL SQL a Recordset is not returned, same as ExecuteNonQuery()
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                success = false;
                error = ex.ToString();
            }

            return success;           
        }

        
        private string getFindDisabledConstraints()
        {
            string retVal = string.Empty;

            // Assemble command from file.
            string strFile = SqlCommandFileName;
            // A name with a drive separator is read as-is. Otherwise the entry assembly's folder
            // and all its subfolders are searched.
            if (!strFile.Contains(@":\"))
            {
                // Find the folder in which the source file lives in.
                string sourcefolder = (new FileInfo(Assembly.GetEntryAssembly().Location)).DirectoryName;
                string[] paths = Directory.GetFiles(sourcefolder, strFile, SearchOption.AllDirectories);
                if (paths.Length == 0) { throw new FileNotFoundException("Failed:CheckForDisabledConstraintsTask. " + strFile + " Could not be found relative to " + sourcefolder); }

                // More than one match is rejected rather than picking one arbitrarily.
                if (paths.Length > 1) { throw new ArgumentException("Failed:CheckForDisabledConstraintsTask. Multiple files found for file name " + strFile + " relative to " + sourcefolder); }

                strFile = paths[0];
            }

            retVal = File.ReadAllText(strFile);
            return retVal;
        }
        #endregion
    }
}

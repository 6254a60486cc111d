/*
 * Runs the proc_PurgeCDRDataMtceTask stored procedure against the database given by
 * ConnectionUtilty and logs the first row it returns as name = value pairs. Exceptions from
 * connecting, executing or reading are caught and logged at error level, so the completion status
 * is raised after the purge attempt whether or not it worked.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class PurgeCDRDataTask : ITask
    {
        #region Fields
        private List<TaskParameter> m_parameters;
        /// <summary>
        /// Measured in seconds, as SqlCommand.CommandTimeout expects; the provider default is 30
        /// seconds.
        /// </summary>
        private const int DEFAULT_SQL_COMMAND_TIMEOUT = 300;    // this gives the SP an extra 5 minutes to do its thing

        #endregion

        #region ITask Implementation

        #region Properties
        public List<TaskParameter> Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }
        #endregion

        #region Events
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        #endregion

        #region Methods
        public void Process()
        {
            OnTaskProgressStatus("Purge CDR Data Task Starting");

            Logger.Log(Level.VERBOSE, "Starting CDR Data purge. Calling proc_PurgeCDRDataMtceTask");

            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    // log which DB we are purging
                    Logger.Log(Level.INFO, "Purge CDR Data from DataSource [{0}] and Database [{1}].", connection.DataSource, connection.Database);

                    using (SqlCommand cmd = new SqlCommand("proc_PurgeCDRDataMtceTask", connection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = DEFAULT_SQL_COMMAND_TIMEOUT;

                        // Opening here means Fill finds the connection already open and leaves it
                        // open until the using block disposes it.
                        if (cmd.Connection.State != ConnectionState.Open)
                        {
                            cmd.Connection.Open();
                        }

                        // execute the procedure
                        DataTable dt = new DataTable();
                        SqlDataAdapter sda = new SqlDataAdapter(cmd);

                        // Fill loads the first result set the procedure returns into dt.
                        sda.Fill(dt);

                        if (dt.Rows.Count > 0)
                        {
                            string message = string.Empty;
                            foreach (DataColumn c in dt.Columns)
                            {
                                // Only the first row is reported, and each column appends "Purge
                                // CDR Data: name = value ". For example, columns A and B with
                                // values 3 and 0 give "Purge CDR Data: A = 3 Purge CDR Data: B = 0
                                // ".
                                message += string.Format("Purge CDR Data: {0} = {1} ", c.ColumnName, dt.Rows[0][c.ColumnName].ToString());
                            }

                            Logger.Log(Level.VERBOSE, message);
                        }
                        else
                        {
                            Logger.Log(Level.VERBOSE, "Purge CDR Data: No data deleted.  Procedure did not return rows.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failed purge still reports
                // completion below.
                Logger.Log(Level.ERROR, "Purge CDR Data: An exception was thrown attempting to purge the CDR data tables. {0}", ex.ToString());
            }

            OnTaskProgressStatus("Purge CDR Data Task Complete");
        }
        #endregion
        #region Event Methods

        protected void OnTaskProgressStatus(string status)
        {
            // Logging happens only while a handler is attached, because it sits inside this check.
            if (TaskProgressStatus != null)
            {
                Logger.Log(Level.VERBOSE, GetType().Name + " - " + status);
                TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
        #endregion
        #endregion
    }
}

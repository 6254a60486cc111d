/*
 * Runs a SQL script from disk against the main database in batches split at GO lines, substitutes
 * two configured percentages into the script as it is read, and logs the rows the script returns.
 * Process first asks TaskHelper.ShouldExecuteTask whether to run at all. It then finds the script
 * by searching below the entry assembly's folder, runs each batch on one open connection and fills
 * one shared DataTable, which LogResults writes out. Settings come from the Parameters list
 * through getParameterValue, looked up by key without regard to case, with defaults when a key is
 * absent or cannot be parsed. Progress goes both to the logger and to TaskProgressStatus
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.DataAccess;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    /// <summary>
    /// This task will run the PurgeHistoricalData sql script.
    /// This script is controlled by the TriggerPercentage and ReducePercentage tags in the configuration file.
    /// </summary>
    public class PurgeHistoricalDataTask : ITask
    {
        /// <summary>
        /// Created by ConfigService on first read and reused afterwards.
        /// </summary>
        private EnterpriseConfigService m_configSvc = null;

        /// <summary>
        /// Starts as a bare file name; Process overwrites it with the full path it finds on disk,
        /// so later runs on the same instance skip the directory search.
        /// </summary>
        String mSqlFileName = "PurgeHistoricalDataScript.sql";

        public EnterpriseConfigService ConfigService
        {
            get
            {
                if (m_configSvc == null)
                {
                    m_configSvc = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                }

                return m_configSvc;
            }
        }

        /// <summary>
        /// Returns the trimmed value of the first parameter whose key matches case-insensitively.
        /// It returns an empty string when Parameters is null or empty or has no such key, so
        /// callers check with IsNullOrEmpty or TryParse rather than for null.
        /// </summary>
        private string getParameterValue(string key)
        {
            string the_result = "";

            if (this.Parameters != null)
            {
                if (this.Parameters.Count > 0)
                {
                    TaskParameter theParm = this.Parameters.Find(delegate(TaskParameter a)
                       {
                           return (a.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));
                       }
                    );

                    if (theParm != null)
                    {
                        the_result = theParm.Value;
                    }
                }
            }

            return the_result.Trim();
        }



        private const string c_STATDB = "ZENVAFENStatisticalData";
        private const string c_DEFAULTDB = "ZENVAFENData";

        /// <summary>
        /// This is used to connect to the ZENVAFEN Database which is where the Purge script should run
        /// </summary>
        public string ConnectionStringForMainDB
        {
            get
            {
                // An explicit ConnectionString parameter wins; the shared default connection
                // string is used only when that parameter is missing or blank.
                string connection = getParameterValue("ConnectionString");
                // This should be the connection string for ZENVAFENData
                if (String.IsNullOrEmpty(connection))
                {
                    connection = ConnectionUtilty.GetConnectionString();
                }

                return connection;
            }
        }
        /// <summary>
        /// This is used to connect to the ZENVAFEN Stat Database which is where the task status is logged to
        /// </summary>
        public string ConnectionStringForStatDB
        {
            get
            {
                string connection = getParameterValue("ConnectionString");
                // This should be the connection string for ZENVAFENData
                if (String.IsNullOrEmpty(connection))
                {
                    connection = ConnectionUtilty.GetConnectionString();
                }

                // Need to convert the conneciton string to the ZENVAFENStatisticalData database
                connection = connection.Replace(c_DEFAULTDB, c_STATDB);
                // Replace is case-sensitive and replaces every occurrence, so a string naming
                // ZENVAFENData comes back naming ZENVAFENStatisticalData, while a database name in
                // other casing passes through unchanged.
                return connection;
            }
        }
        public string CommandText
        {
            get
            {
                return getParameterValue("CommandText");
            }
        }

        public string CommandFile
        {
            get
            {
                return getParameterValue("CommandFile");
            }
        }
        public int CommandTimeOut
        {
            get
            {
                string tmp = getParameterValue("SqlCommandTimeout");

                int val;
                // A missing or non-numeric SqlCommandTimeout gives 0, which SqlCommand treats as
                // no time limit for each batch.
                if (!int.TryParse(tmp, out val))
                {
                    val = 0;
                }

                return val;
            }
        }
        private const string C_TriggerValueName = "triggerPercentage";
        public double TriggerPercentage
        {
            get
            {
                // Parsed with the invariant culture, so a value such as "0,7" fails and falls
                // back to 0.8.
                string tmp = getParameterValue(C_TriggerValueName);

                double val;
                if (!double.TryParse(tmp, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    val = 0.8;
                }

                return val;
            }
        }
        private const string C_ReduceToValueName = "reduceToPercentage";
        public double ReduceToPercentage
        {
            get
            {
                string tmp = getParameterValue(C_ReduceToValueName);

                double val;
                // Parsed the same way as TriggerPercentage; a missing or unparseable
                // reduceToPercentage gives 0.6.
                if (!double.TryParse(tmp, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    val = 0.6;
                }

                return val;
            }
        }

        public List<TaskParameter> Parameters { get; set; }

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        /// <summary>
        /// Runs the purge historical data script when the task is configured to run.
        /// The results returned by the script are written to the log.
        /// </summary>
        public void Process()
        {
            OnTaskProgressStatus("Checking if Purging Old Data Task should run");
            Logger.Log(Level.Info, "Checking if Purging Old Data Task should run");

            // Everything inside this branch, including the script search, runs only when the
            // helper approves; the completion status at the end is reported either way.
            if (jaltaRen.MaintenanceAlarmDispatcher.Util.TaskHelper.ShouldExecuteTask(this, this.Parameters, this.TaskProgressStatus))
            {
                OnTaskProgressStatus("Starting Purging Old Data Task");
                Logger.Log(Level.Info, "Starting Purging Old Data Task");
                // Declared outside the try so the catch handlers can log the batch text that was
                // being built or run when the failure happened.
                StringBuilder commandText = new StringBuilder();
                try
                {
                    // A path containing a drive separator such as C:\ is used as it is; anything
                    // else is treated as a file name to search for.
                    if (mSqlFileName.Contains(@":\") == false) // if the file path is not fully defined
                    {
                        // find the folder that we are running from so we can find the file
                        string directory = new FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName;

                        // Searches every subfolder of the entry assembly's directory. Exactly one
                        // match is accepted; zero or several matches throw, and the handlers below
                        // end this run.
                        string[] sqlScriptFiles = Directory.GetFiles(directory, mSqlFileName, SearchOption.AllDirectories);
                        if (sqlScriptFiles.Length == 1)
                        {
                            mSqlFileName = sqlScriptFiles[0];
                        }
                        else if (sqlScriptFiles.Length > 1)
                        {
                            throw new ArgumentException("Failed:ExecuteSqlTask. Multiple files found for file name " + mSqlFileName + " relative to " + directory);
                        }
                        else
                        {
                            throw new FileNotFoundException("Failed:ExecuteSqlTask. " + mSqlFileName + " Could not be found relative to " + directory);
                        }
                    }

                    // The reader is disposed with the connection when the script has been read.
                    DataTable dt = new DataTable();
                    using (StreamReader sr = File.OpenText(mSqlFileName))
                    using (SqlConnection conn = new SqlConnection(this.ConnectionStringForMainDB))
                    {
                        // The connection is opened once and every batch runs on it, so session
                        // state that one batch creates, such as #temporary tables, is visible to
                        // later batches.
                        conn.Open();
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // A line that is only GO, in any case and with surrounding spaces,
                            // ends a batch and is never sent to the server; consecutive GO lines
                            // with nothing between them execute nothing.
                            if (line.ToLower().Trim() == "go")
                            {
                                if (commandText.Length > 0)
                                {
                                    // Fill appends the rows of every result set to the same
                                    // DataTable, so dt gathers the output of all batches. The
                                    // buffer is reset only after Fill returns, so a failing batch
                                    // is still in commandText for the error log.
                                    using (SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(commandText.ToString(), conn) { CommandTimeout = this.CommandTimeOut }))
                                    {
                                        adapter.Fill(dt);
                                        commandText = new StringBuilder();
                                    }
                                }
                            }
                            else
                            {
                                //I can't just pass the Trigger Percentage parameters to the script because they're being
                                //declared in the script.  I'll do a replace then to the configured value on the way through
                                if (line.Contains("declare @triggerPercentage"))
                                {
                                    // Only the literal text 0.80 on the declare line is replaced.
                                    // With a trigger parameter of 0.7, a line declaring
                                    // @triggerPercentage = 0.80 is sent as = 0.7; with no
                                    // parameter the default prints as 0.8, which is the same
                                    // value.
                                    line = line.Replace("0.80", TriggerPercentage.ToString(CultureInfo.InvariantCulture));
                                }

                                if (line.Contains("declare @reduceToPercentage"))
                                {
                                    // The reduce percentage gets the same substitution: its
                                    // literal 0.60 becomes the configured value, or 0.6 by
                                    // default.
                                    line = line.Replace("0.60", ReduceToPercentage.ToString(CultureInfo.InvariantCulture));
                                }

                                // Lines are trimmed, but each keeps its own newline, so a --
                                // comment in the script still ends at its own line instead of
                                // swallowing the rest of the batch.
                                commandText.Append(line.Trim());
                                commandText.Append("\n");
                            }
                        }
                    }
                    // Runs after the using block, so the connection is already closed when the
                    // collected rows are logged.
                    LogResults(dt);
                 
                }
                catch (FileNotFoundException fnfe)
                {
                    // Reached when no script file exists below the program folder; the error is
                    // logged and the task still reports completion instead of rethrowing.
                    Logger.Log(Level.Info, "The setup sql script file was not found -> " + fnfe.Message);
                }
                catch (SqlException sqe)
                {
                    // The batch text is passed as the fourth format argument and appears first in
                    // the message through placeholder {3}.
                    Logger.Log(Level.Info, "An sql error occured while executing the SQL script. Script -> {3} -> {0} SQLError code: {1} SQLLineNumber: {2}", sqe.Message, sqe.Number, sqe.LineNumber, commandText);
                }
                catch (Exception se)
                {
                    // Catches everything else, including the ArgumentException for several
                    // matching script files and any failure while reading rows in LogResults.
                    Logger.Log(Level.Info, "An unknown error occured while executing the sql script -> {0} Script: {1} ", se.Message, commandText);
                }
            }
            else
            {
                Logger.Log(Level.Info, "Purge Old Data Task is not configured to run");
            }

            // Reported whether the task ran, was skipped or failed, because every exception above
            // is caught.
            OnTaskProgressStatus("Purging Old Data Task Complete");
            Logger.Log(Level.Info, "Purging Old Data Task Complete");
        }
        protected void LogResults(DataTable results)
        {
            // Each row needs DatabaseName and LogMsg columns; a result without them makes the
            // column indexer throw, and the general handler in Process logs that.
            foreach (DataRow dr in results.Rows)
            {
                Logger.Log(Level.Info, String.Format("PurgeHistoricalDataTask - {0}: {1}", dr["DatabaseName"].ToString(), dr["LogMsg"].ToString()));
            }
        }

        protected void OnTaskProgressStatus(string status)
        {
            // With no subscribers nothing is logged here. Process also logs its own messages
            // directly, so with a subscriber each status message appears twice in the log.
            if (this.TaskProgressStatus != null)
            {
                Logger.Log(Level.Info, this.GetType().Name + " - " + status);
                this.TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    /// <summary>
    /// Task class for executing SQL statements on the database
    /// </summary>
	public class ExecuteSqlTask : ITask
	{
		private readonly System.Diagnostics.Stopwatch mSw = new System.Diagnostics.Stopwatch();

		public string ConnectionString
		{
			get {
				var csb = GetParameterValue("ConnectionString");
				// An empty or missing ConnectionString parameter falls back to the main
				// application connection.
				if (string.IsNullOrEmpty(csb)) {
					//Optionally get connection string from the main app connection string
					csb = ConnectionUtilty.GetConnectionString(); 
				}
				return csb;
			}
		}

		public string CommandText
		{
			get {
				var retStr = GetParameterValue("CommandText");
				return retStr;
			}
		}

		public string CommandFile
		{
			get { 
				var retStr = GetParameterValue("CommandFile");
				return retStr;
			}
		}

		public bool RunsAsync
		{
			get {
				var retBool = false;
				var boolStr = GetParameterValue("RunsAsync");
				// Missing or unparsable values leave the flag false.
				if (!string.IsNullOrEmpty(boolStr))
					bool.TryParse(boolStr, out retBool);
				return retBool;
			}
		}

		public bool ReturnsTable
		{
			get {
				var returnsTable = false;
				var returnsTableStr = GetParameterValue("ReturnsTable");
				if (!string.IsNullOrEmpty(returnsTableStr))
					bool.TryParse(returnsTableStr, out returnsTable);
				return returnsTable;
			}
		}

		public Level ReturnsTableLoggingLevel
		{
			get {
				//Defaults to Information
				var loggingLevel = Level.INFORMATION;
				var loggingLevelStr = GetParameterValue("ReturnsTableLoggingLevel");
				if (!string.IsNullOrEmpty(loggingLevelStr)) {
					try {
						// An unknown level name is ignored and Information is kept.
						loggingLevel = (Level)Enum.Parse(typeof(Level), loggingLevelStr, true);
					}
					catch {}
				}
				return loggingLevel;
			}
		}

		private MaintenanceAndAlarmEnums.DayOfWeek DayOfWeek
		{
			get
			{
				// Default to everyday
				var day = MaintenanceAndAlarmEnums.DayOfWeek.Everyday;
				var dayOfWeek = GetParameterValue("DayOfWeek");
				if (!string.IsNullOrEmpty(dayOfWeek))
				{
					try
					{
						// An unknown day name is ignored, so a typo makes the task run every day.
						day = (MaintenanceAndAlarmEnums.DayOfWeek)Enum.Parse(typeof(MaintenanceAndAlarmEnums.DayOfWeek), dayOfWeek, true);
					}
					catch { }
				}
				return day;
			
			}
		}

		public List<TaskParameter> Parameters { get; set; }

		public void Process()
			{
			bool canRunTask = false;
			Logger.Log(Level.DEBUG, "Starting:ExecuteSqlTask");

        #region Check DayofWeek paramater
				var today = DateTime.Today.DayOfWeek;
				// Matches today's name against the parameter case-insensitively, so the enum names
				// must match the System.DayOfWeek names.
				if (today.ToString().Equals(DayOfWeek.ToString(), StringComparison.InvariantCultureIgnoreCase))
				{
					canRunTask = true;
				}
				else if (DayOfWeek == MaintenanceAndAlarmEnums.DayOfWeek.Everyday)
				{
					canRunTask = true;
				}
        #endregion
				if (!canRunTask)
				{
                Logger.Log(Level.DEBUG,
                    "Skipped:ExecuteSqlTask. ExecuteSqlTask will not run because the DayOfWeek Parameter excludes it : " + DayOfWeek.ToString());
                    return;
				}


				// The stopwatch is a field so the async completion handler can stop it; it is
				// reset at the start of each run of the same instance.
				mSw.Reset();
				mSw.Start();
            string commandText;
            
				//Check that have a CommandText or a CommandFile
            if (!string.IsNullOrEmpty(CommandText)) {
					Logger.Log(Level.DEBUG, "Running:ExecuteSqlTask. Executing Sql command " + CommandText);
					commandText = CommandText;
				}
				else if (!string.IsNullOrEmpty(CommandFile)) {
					Logger.Log(Level.DEBUG, "Running:ExecuteSqlTask. Executing Sql Command File " + CommandFile);
					var sqlFile = CommandFile;
					//If the path is not fully qualified then search the assembly location for files that match the name
					if (!sqlFile.Contains(@":\")) {
						var dirPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
						var foundFiles = Directory.GetFiles(dirPath,sqlFile, SearchOption.AllDirectories);
						if(foundFiles.Length == 1) {
							sqlFile = foundFiles[0];
						}
						else if(foundFiles.Length > 1) {
							throw new ArgumentException("Failed:ExecuteSqlTask. Multiple files found for file name " + sqlFile + " relative to " + dirPath);
						}
						else if (foundFiles.Length == 0) {
							throw new FileNotFoundException("Failed:ExecuteSqlTask. " + sqlFile + " Could not be found relative to " + dirPath);
						}
					}
					//Read the sql text from the command file
					commandText =File.ReadAllText(sqlFile);
				}
				else {
					throw new ArgumentException("Failed:ExecuteSqlTask. You must specify a CommandText or a CommandFile value to run this task. Check your MaintenanceTasks.config file and ensure these parameters are filled out properly");
				}
				//Run the Sql command asynchronously
				if (RunsAsync) {
					//Creat the conneciton builder based on the connection string
					var connBuilder = new SqlConnectionStringBuilder(ConnectionString);
					//Ensure asyncronous mode is set
					connBuilder.AsynchronousProcessing = true;
					//Create and open the connection
					var conn = new SqlConnection(connBuilder.ToString());
					conn.Open();
					//Create the Sql command
					var cmd = new SqlCommand(commandText, conn) { CommandTimeout = 0, CommandType = CommandType.Text };
					//Create the async callback
					var callback = new AsyncCallback(HandleAsyncSqlCommandResult);
					//Setup the callback using BeginExecuteNonQuery
					cmd.BeginExecuteNonQuery(callback, cmd);  
					return;
				}
				else {
					//Run the Sql command synchronously
					using (var conn = new SqlConnection(ConnectionString)) {
						conn.Open();
						//Create the Sql Command
						using (var cmd = new SqlCommand(commandText, conn)) {
							// Zero timeout here too, so long scripts never time out but can block
							// the task indefinitely.
							cmd.CommandTimeout = 0;
							//Check if this is a select statement that returns a table
							if (ReturnsTable) {
								//Using a data adapter fill the table
								var adapter = new SqlDataAdapter(cmd);
								var dataTable = new DataTable();
								adapter.Fill(dataTable);
								//Log the contents of the table at the specified debug level
								LogReturnTable(dataTable);
							}
							else {
								//Execute the statement
								cmd.ExecuteNonQuery();
							}
						}
					}
				}

				mSw.Stop();	
				Logger.Log(Level.DEBUG,"Finished:ExecuteSqlTask. Elapsed : " + mSw.Elapsed.ToString());
			
		}

		// Called on a worker thread when the asynchronous command completes
		private void HandleAsyncSqlCommandResult(IAsyncResult result)
      {
			if (result.IsCompleted) {
				SqlCommand cmd = null;
				try {
					//Get the sql command
					cmd = (SqlCommand)result.AsyncState;
					//End the excute Async
					cmd.EndExecuteNonQuery(result);
				}
				catch (Exception e) {
					Logger.Log(Level.ERROR, "Failed:ExecuteSqlTask. Async=True Unknown Exception during sql execution. {0}", e);
				}
				finally {
					//Close the conneciton and dispose the sql command
					try {
						//Close the connection
						var conn = cmd.Connection;
						if (conn != null && conn.State != ConnectionState.Closed) {
							conn.Close();
						}
						//Dispose the sql command
						cmd.Dispose();
					}
					catch (Exception e) {
						Logger.Log(Level.ERROR, "Failed:ExecuteSqlTask. Async=True Error during cleanup. {0}", e);
					}
					//Completed
					mSw.Stop();
					Logger.Log(Level.DEBUG, "Finished:ExecuteSqlTask. Async=True Elapsed : " + mSw.Elapsed.ToString());
				}
			}
      }

		/// <summary>
		/// Key lookup is case-insensitive and the first match wins; a missing key or null list
		/// yields an empty string, and the value is trimmed.
		/// </summary>
		private string GetParameterValue(string key) {
			string val = "";
			if (Parameters != null && Parameters.Count > 0) {
				var parameter = Parameters.Find(taskParameter => taskParameter.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));
				if (parameter != null) {
					val = parameter.Value;
				}
			}
			return val.Trim();
		}

    public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

    protected void OnTaskProgressStatus(string status)
    {
			if (TaskProgressStatus != null) {
				Logger.Log(Level.DEBUG, GetType().Name + " - " + status);
				TaskProgressStatus(this, new TaskStatusEventArgs(status));
			}
    }

		/// <summary>
		/// Writes one log line per row listing each column as "[name] value"; an empty result logs
		/// nothing.
		/// </summary>
		protected void LogReturnTable(DataTable table) {
			var sb = string.Empty;
			foreach (DataRow row in table.Rows) {
				sb = "Results:ExecuteSqlTask";
				foreach (DataColumn column in table.Columns) {
					sb = string.Format("{0} [{1}] {2}", sb,column.ColumnName, row[column.ColumnName].ToString());
				}
				Logger.Log(ReturnsTableLoggingLevel, sb);
			}
		}
	}
}

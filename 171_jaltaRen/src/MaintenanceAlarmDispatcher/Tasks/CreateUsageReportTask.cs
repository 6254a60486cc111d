/*
 * Builds a daily usage report for a hosted license and sends it out. It collects license,
 * configuration, agent login and concurrent-call data into a UsageDataSet, writes it as XML into a
 * password-protected zip in the usage data folder, and then posts every zip in that folder to the
 * configured upload destinations. The configuration steps must run in a fixed order because each
 * table's rows point at parent rows loaded by an earlier step. After the upload, files in the Sent
 * folder that are older than the configured number of months are deleted. Database work either
 * reuses a connection passed to the constructor or opens a new SqlConnection for each query.
 */
using jaltaRen.BAL.Settings;
using ICSharpCode.SharpZipLib.Zip;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.TaskManagement;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using System.Data.Common;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using System.Net;

namespace jaltaRen.MaintenanceAlarmDispatcher.Tasks
{
    using Common = jaltaRen.BAL.Settings.Common;
    using Enterprise = jaltaRen.Configuration.BusinessObjects.Enterprise;

    /// <summary>
    /// One instance can be run through Process; the report date, the task parameters and an
    /// optional shared connection are set before the run.
    /// </summary>
    public class CreateUsageReportTask : ITask
    {
        /// <summary>
        /// Fetched from the LicenseTracker on first use and then cached in mLicenseInformation for
        /// the rest of the instance's life.
        /// </summary>
        private LicenseInformation LicenseInformation => mLicenseInformation ?? (mLicenseInformation = LicenseTracker.Get().GetLicenseInformation());

        /// <summary>
        /// Default retention; any value of zero or below, including this one, makes CleanUpOldFiles
        /// keep every file.
        /// </summary>
        private const int mMonthsToKeepUsageData = -1;

        /// <summary>
        /// Maps license property types to the DataColumn type used to store them: the two enum-like
        /// types are stored as int and the extension list as a string. Any type not listed keeps
        /// its own type.
        /// </summary>
        private Dictionary<Type, Type> TypeDictionary => mTypeDictionary ?? (mTypeDictionary = new Dictionary<Type, Type>
        {
            {typeof(WarrantyType), typeof(int)},
            {typeof(EnterpriseVWMLicense), typeof(int)},
            {typeof(List<ProfessionalServicesExtension>), typeof(string)}
        });

        private DateTime mReportDate;
        private UsageDataSet mUsageDataSet;
        /// <summary>
        /// When null, CreateConnection opens a new SqlConnection for each query.
        /// </summary>
        private readonly IDbConnection mDbConnection;
        private LicenseInformation mLicenseInformation;
        private Dictionary<Type, Type> mTypeDictionary;

        /// <summary>
        /// With no connection given, each query builds its own SqlConnection from the configured
        /// connection string and disposes it afterwards.
        /// </summary>
        public CreateUsageReportTask()
        { }

        /// <summary>
        /// The caller keeps ownership of this connection. Each query opens it and ReleaseConnection
        /// closes it again, so it must be closed whenever a query starts.
        /// </summary>
        public CreateUsageReportTask(IDbConnection connection)
        {
            mDbConnection = connection;
        }

        public DateTime ReportDate
        {
            // When the date is unset (still DateTime.MinValue), the report covers yesterday, and
            // DateTime.Today is read again on every access.
            get { return mReportDate != DateTime.MinValue ? mReportDate : DateTime.Today.AddDays(-1); }
            set { mReportDate = value; }
        }

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        /// <summary>
        /// Key/value settings read by MonthsToKeepUsageData and UploadDestinations; a null list is
        /// treated as empty.
        /// </summary>
        public List<TaskParameter> Parameters { get; set; }

        /// <summary>
        /// Runs the whole task: compile, zip, store, then upload and clean up.
        /// </summary>
        public void Process()
        {
            // Without a hosted license the task returns at once, so neither the upload nor the
            // cleanup runs either.
            if (!LicenseInformation.IsHostedLicense)
            {
                OnTaskProgressStatus("License is not hosted. Task will not run.");
                return;
            }

            try
            {
                OnTaskProgressStatus($"Compiling usage data for {ReportDate.ToShortDateString()}");
                mUsageDataSet = new UsageDataSet();

                // Order matters: AddConfigData links Sites rows to the License row,
                // AddLoginEventData links events to Agent rows, and AddConcurrentCallData reads
                // the MediaServer rows, so each step needs the one before it.
                AddLicensingData(mUsageDataSet);
                AddConfigData(mUsageDataSet);
                AddLoginEventData(mUsageDataSet);
                AddConcurrentCallData(mUsageDataSet);

                // The zip is built in the temp folder and moved into the usage data folder only
                // once it is complete, so the upload scan never picks up a half-written file.
                var temporaryPath = Path.Combine(Path.GetTempPath(), ZipFile);
                ZipConstants.DefaultCodePage = 850;
                using (var fileStream = File.Create(temporaryPath))
                {
                    using (var zipStream = new ZipOutputStream(fileStream))
                    {
                        zipStream.SetLevel(9);
                        // A single entry holds the dataset XML together with its schema, so a
                        // reader can rebuild the typed tables from the zip alone.
                        zipStream.Password = UsageReportUtil.ZipPassword;
                        zipStream.PutNextEntry(new ZipEntry("UsageDataSet.xml"));
                        mUsageDataSet.WriteXml(zipStream, XmlWriteMode.WriteSchema);
                        zipStream.CloseEntry();
                    }
                }

                // If a file for this date is already there, a numbered name is chosen instead of
                // overwriting it.
                string safePath = GetSafeFilePath(ZipPath, ZipFile);
                OnTaskProgressStatus($"Saving usage data zip to {safePath}");
                File.Move(temporaryPath, safePath);
            }
            catch (Exception exception)
            {
                // Any failure while compiling or zipping is logged and not rethrown, so the
                // finally block still runs.
                Logger.Log(this, Level.Error, GetType().Name + " - Unknown error. {0}", exception);
            }
            finally
            {
                // Upload and cleanup run even when compiling failed, so zips left over from
                // earlier runs are still retried.
                UploadUsageData();

                CleanUpOldFiles();
            }
        }

        /// <summary>
        /// Adds one License row: the three fixed leading values, followed by one column per public
        /// property of LicenseInformation.
        /// </summary>
        public void AddLicensingData(UsageDataSet usageDataSet)
        {
            OnTaskProgressStatus("Compiling Licensing Data for Usage Report");
            // SiteKey is left out here because it is already the second of the fixed leading
            // values.
            PropertyInfo[] propertyInfos = LicenseInformation.GetPublicProperties()
                .Where(pr => pr.Name != "SiteKey").ToArray();
            // A new column is added for each property, typed through GetDataType and capped at 255
            // characters for string columns. Every column is nullable because GetValue can return
            // DBNull.
            usageDataSet.License.Columns.AddRange(propertyInfos
                .Select(propertyInfo => new DataColumn
                {
                    ColumnName = propertyInfo.Name,
                    DataType = GetDataType(propertyInfo.PropertyType),
                    MaxLength = GetMaxLength(propertyInfo.PropertyType),
                    AllowDBNull = true
                })
                .ToArray());

            // The order of the values must match the order of the table's columns: the three
            // existing leading columns first, then the property values in the same order as the
            // columns added above.
            List<object> license = new List<object>
            {
                ReportDate,
                LicenseInformation.SiteKey,
                Enterprise.Get().UseSiteBasedSecurity
            };
            // Each value is turned into something the column can hold by GetValue.
            license.AddRange(propertyInfos.Select(propertyInfo => GetValue(propertyInfo, LicenseInformation)));
            usageDataSet.License.Rows.Add(license.ToArray());
        }

        /// <summary>
        /// Loads the configuration entities into their tables; each table's parents must already be
        /// loaded, in the order License, Sites, MediaServer, Employee, Agent, Extension.
        /// </summary>
        public void AddConfigData(UsageDataSet usageDataSet)
        {
            OnTaskProgressStatus("Compiling Configuration Data for Usage Report");
            // Every site points at the License row holding the current SiteKey, which
            // AddLicensingData must already have added; First throws if that row is missing. Names
            // longer than 255 characters are cut to their first 255.
            new SiteCollection().Load().Cast<Sites>().ForEach(site =>
                usageDataSet.Sites.AddSitesRow(
                    ReportDate,
                    site.ID,
                    usageDataSet.License.First(license => license.SiteKey == LicenseInformation.SiteKey),
                    site.Name.Length > 255 ? site.Name.Substring(0, 255) : site.Name,
                    (int)site.VwmLicense));

            // First throws InvalidOperationException when a media server's site has no Sites row,
            // so a single orphaned media server makes the whole report fail.
            new MediaServerCollection().Load().Cast<MediaServerBase>().ForEach(mediaServer =>
                usageDataSet.MediaServer.AddMediaServerRow(
                    ReportDate,
                    usageDataSet.Sites.First(row => row.SiteId == mediaServer.SiteRefId),
                    mediaServer.ID,
                    (int)mediaServer.MediaServerType,
                    mediaServer.Name));

            // Employees use FirstOrDefault, so an employee whose site is unknown is still added,
            // with no parent Sites row.
            new EmployeeCollection().Load().Cast<jaltaRen.Configuration.BusinessObjects.Employee>().ForEach(
                employee => usageDataSet.Employee.AddEmployeeRow(
                    ReportDate,
                    usageDataSet.Sites.FirstOrDefault(row => row.SiteId == employee.SiteRefId),
                    employee.ID,
                    employee.Reporting,
                    employee.IsActive,
                    employee.IsScheduled,
                    (int)employee.TelephonyEndPoint,
                    employee.HasLicenseForScreenPop,
                    employee.HasLicenseForVoice,
                    employee.HasLicenseForMCC));

            // An agent needs its media server row, which First requires to exist, while its
            // employee link may be missing and left null.
            new AgentCollection().Load().Cast<Agent>().ForEach(agent =>
                usageDataSet.Agent.AddAgentRow(
                    ReportDate,
                    agent.ID,
                    usageDataSet.MediaServer.First(row => row.MediaServerId == agent.MediaServerRefId),
                    usageDataSet.Employee.FirstOrDefault(row => row.EmployeeId == agent.EmployeeRefId),
                    agent.Reporting,
                    agent.IsActive,
                    agent.IsRealTime));

            // Extensions need an existing media server row in the same way agents do.
            new ExtensionCollection().Load().Cast<jaltaRen.Configuration.BusinessObjects.Extension>().ForEach(
                extension => usageDataSet.Extension.AddExtensionRow(
                    ReportDate,
                    usageDataSet.MediaServer.First(row => row.MediaServerId == extension.MediaServerRefId),
                    extension.ID,
                    extension.Reporting,
                    (int)extension.ExtType,
                    extension.IsActive,
                    extension.IsRealTime,
                    extension.IsCosted));
        }

        /// <summary>
        /// Loads the agent login rows for ReportDate from a stored procedure into AgentEvents,
        /// shaping the columns from the result's schema.
        /// </summary>
        public void AddLoginEventData(UsageDataSet usageDataSet)
        {
            OnTaskProgressStatus("Compiling Agent Event Data for Usage Report");
            // Either the shared connection or a new one; ReleaseConnection in the finally block
            // closes or disposes it to match.
            var sqlConnection = CreateConnection();
            try
            {
                sqlConnection.Open();
                using (var command = sqlConnection.CreateCommand())
                {
                    command.CommandText = "proc_GetAgentLoginDataForDate";
                    command.CommandType = CommandType.StoredProcedure;
                    var dateParameter = command.CreateParameter();
                    dateParameter.ParameterName = "@Date";
                    dateParameter.DbType = DbType.DateTime;
                    dateParameter.Value = ReportDate;
                    command.Parameters.Add(dateParameter);
                    // KeyInfo asks for key and column metadata, so the schema table read next
                    // carries ColumnName, DataType, AllowDBNull and ColumnSize for each result
                    // column.
                    var reader = command.ExecuteReader(CommandBehavior.KeyInfo);
                    var schemaTable = reader.GetSchemaTable();
                    if (schemaTable != null)
                    {
                        foreach (DataRow row in schemaTable.Rows)
                        {
                            // AgentID is not added; its values go into the table's own AgentId
                            // column, which the linking loop below reads.
                            if ((string)row["ColumnName"] != "AgentID")
                            {
                                var column = new DataColumn
                                {
                                    ColumnName = (string)row["ColumnName"],
                                    DataType = (Type)row["DataType"],
                                    AllowDBNull = (bool)row["AllowDBNull"]
                                };

                                // Only string columns get a length limit, taken from the
                                // ColumnSize the database reports.
                                if (column.DataType == typeof(string))
                                {
                                    column.MaxLength = (int)row["ColumnSize"];
                                }

                                usageDataSet.AgentEvents.Columns.Add(column);
                            }
                        }

                        // Load fills the rows, matching the reader's columns to the table's
                        // columns by name.
                        usageDataSet.AgentEvents.Load(reader);

                        // Rows whose agent is missing are collected here and removed after the
                        // loop, because removing rows from Rows during the foreach would break the
                        // enumeration.
                        List<UsageDataSet.AgentEventsRow> badRows = new List<UsageDataSet.AgentEventsRow>();
                        foreach (UsageDataSet.AgentEventsRow row in usageDataSet.AgentEvents.Rows)
                        {
                            UsageDataSet.AgentRow agentRow = usageDataSet.Agent
                                .FirstOrDefault(agent => agent.AgentId == row.AgentId);
                            if (agentRow != null)
                            {
                                row.AgentRow = agentRow;
                            }
                            else
                            {
                                Logger.Log(this, Level.Warning,
                                    $"{GetType().Name} - Agent event collected with no corresponding agent");
                                badRows.Add(row);
                            }
                        }

                        // Each removed event has already been logged as a warning, so the report
                        // keeps only events that link to an agent.
                        badRows.ForEach(row => usageDataSet.AgentEvents.Rows.Remove(row));
                    }
                }
            }
            finally
            {
                ReleaseConnection(sqlConnection);
            }
        }

        /// <summary>
        /// Adds one ConcurrentCalls row for each MediaServer row already in the set, holding that
        /// server's peak for ReportDate. An empty MediaServer table adds no rows and runs no
        /// queries.
        /// </summary>
        public void AddConcurrentCallData(UsageDataSet usageDataSet)
        {
            OnTaskProgressStatus("Compiling Concurrent Call Data for Usage Report");
            // The First lookup finds the MediaServer row with the same id, which links the new row
            // back to its server.
            usageDataSet.MediaServer.ForEach(mediaServer =>
                usageDataSet.ConcurrentCalls.AddConcurrentCallsRow(
                    usageDataSet.MediaServer.First(ms => ms.MediaServerId == mediaServer.MediaServerId),
                    ReportDate, GetMaxConcurrentCalls(mediaServer.MediaServerId)));
        }

        /// <summary>
        /// Returns the highest MaxConnections value the reporting procedure gives for one media
        /// server across the report day, or 0 when it returns no rows.
        /// </summary>
        private int GetMaxConcurrentCalls(Guid mediaServerId)
        {
            var sqlConnection = CreateConnection();
            try
            {
                sqlConnection.Open();
                using (var command = sqlConnection.CreateCommand())
                {
                    command.CommandText = "proc_ReportingService_Reports_VWM_MediaServerConcurrentConnections";
                    command.CommandType = CommandType.StoredProcedure;

                    var fkDeviceParameter = command.CreateParameter();
                    fkDeviceParameter.ParameterName = "@FKDevice";
                    fkDeviceParameter.DbType = DbType.Guid;
                    fkDeviceParameter.Value = mediaServerId;
                    command.Parameters.Add(fkDeviceParameter);

                    var startDateParameter = command.CreateParameter();
                    startDateParameter.ParameterName = "@StartDate";
                    startDateParameter.DbType = DbType.DateTime;
                    startDateParameter.Value = ReportDate;
                    command.Parameters.Add(startDateParameter);

                    var endDateParameter = command.CreateParameter();
                    endDateParameter.ParameterName = "@EndDate";
                    endDateParameter.DbType = DbType.DateTime;
                    // The window runs from the start of ReportDate to the start of the following
                    // day, covering exactly one calendar day.
                    endDateParameter.Value = ReportDate.AddDays(1);
                    command.Parameters.Add(endDateParameter);

                    var includeDaysParameter = command.CreateParameter();
                    includeDaysParameter.ParameterName = "@IncludeDays";
                    includeDaysParameter.DbType = DbType.String;
                    includeDaysParameter.Value = "1,1,1,1,1,1,1";
                    command.Parameters.Add(includeDaysParameter);

                    var fkReportPeriodIntervalParameter = command.CreateParameter();
                    fkReportPeriodIntervalParameter.ParameterName = "@FKReportPeriodInterval";
                    fkReportPeriodIntervalParameter.DbType = DbType.Int32;
                    fkReportPeriodIntervalParameter.Value = 5;
                    command.Parameters.Add(fkReportPeriodIntervalParameter);

                    var fkLowTimeIntervalParameter = command.CreateParameter();
                    fkLowTimeIntervalParameter.ParameterName = "@FKLowTimeInterval";
                    fkLowTimeIntervalParameter.DbType = DbType.Int32;
                    fkLowTimeIntervalParameter.Value = 0;
                    command.Parameters.Add(fkLowTimeIntervalParameter);

                    var fkHighTimeIntervalParameter = command.CreateParameter();
                    fkHighTimeIntervalParameter.ParameterName = "@FKHighTimeInterval";
                    fkHighTimeIntervalParameter.DbType = DbType.Int32;
                    fkHighTimeIntervalParameter.Value = 95;
                    command.Parameters.Add(fkHighTimeIntervalParameter);

                    var dataReader = command.ExecuteReader(CommandBehavior.KeyInfo);

                    int ordinal = dataReader.GetOrdinal("MaxConnections");
                    int maxConnections = 0;

                    // Keeps a running maximum; for example, rows of 3, 7 and 5 give 7.
                    while (dataReader.Read())
                    {
                        int connections = dataReader.GetInt32(ordinal);
                        maxConnections = connections > maxConnections ? connections : maxConnections;
                    }

                    return maxConnections;
                }
            }
            finally
            {
                ReleaseConnection(sqlConnection);
            }
        }

        /// <summary>
        /// Counterpart to CreateConnection: a connection that was opened just for one query is
        /// disposed, while the shared one is left usable for the next query.
        /// </summary>
        private void ReleaseConnection(IDbConnection connection)
        {
            // The injected connection belongs to the caller, so it is only closed here.
            if (connection == mDbConnection) connection.Close();
            else connection.Dispose();
        }

        /// <summary>
        /// Status messages are logged and raised only when the event has a subscriber; without one,
        /// nothing is logged either.
        /// </summary>
        protected void OnTaskProgressStatus(string status)
        {
            if (TaskProgressStatus != null)
            {
                Logger.Log(this, Level.Info, $"{GetType().Name} - {status}");
                TaskProgressStatus.Invoke(this, new TaskStatusEventArgs(status));
            }
        }

        /// <summary>
        /// Lets the setting readers treat an unset Parameters list as empty instead of checking for
        /// null each time.
        /// </summary>
        private List<TaskParameter> GetParameters()
        {
            return Parameters ?? new List<TaskParameter>();
        }

        /// <summary>
        /// Reads the MonthsToKeepUsageData parameter, matching its key without regard to case; when
        /// the parameter is missing or empty, the constant default is used.
        /// </summary>
        private int MonthsToKeepUsageData
        {
            get
            {
                int result = mMonthsToKeepUsageData;
                TaskParameter parameter =
                    GetParameters().Find(
                        parameter1 =>
                            parameter1.Key.Equals("MonthsToKeepUsageData", StringComparison.InvariantCultureIgnoreCase));
                // A value that is not a number makes TryParse set result to 0, which turns cleanup
                // off; for example "six" gives 0, while "6" gives 6.
                if (parameter != null && !parameter.Value.IsNullOrEmpty())
                {
                    int.TryParse(parameter.Value, out result);
                }

                return result;
            }
        }

        /// <summary>
        /// Unlike the months setting, this key must match case exactly, and only the first matching
        /// parameter is used. The list is rebuilt on every access.
        /// </summary>
        private IEnumerable<string> UploadDestinations
        {
            get
            {
                string uploadDestinations = GetParameters()
                    .Where(parameter => parameter.Key == "UploadDestinations")
                    .Select(parameter => parameter.Value).FirstOrDefault();
                var result = new List<string>();
                if (uploadDestinations != null && !string.IsNullOrEmpty(uploadDestinations))
                {
                    // Destinations are separated by '|'; for example, two URLs joined by one '|'
                    // give two destinations.
                    result = uploadDestinations.Split('|').ToList();
                }

                return result;
            }
        }

        /// <summary>
        /// CreateDirectory does nothing if the folder already exists, so every access makes sure
        /// the usage data folder is there and returns its full path.
        /// </summary>
        private static string ZipPath
        {
            get
            {
                var directory = Directory.CreateDirectory(Path.Combine(Common.DataDir, @"UsageData\"));
                return directory.FullName;
            }
        }

        /// <summary>
        /// One file name per report day, in the form Usage-yyyy-MM-dd.zip; repeat runs for the same
        /// day get a numbered suffix from GetSafeFilePath.
        /// </summary>
        private string ZipFile => $"Usage-{ReportDate.ToString("yyyy-MM-dd")}.zip";

        /// <summary>
        /// Sent lives inside the usage data folder, but the upload scan lists only the top level of
        /// that folder, so sent files are not uploaded again.
        /// </summary>
        private static string SentFilesDirectory
        {
            get
            {
                var directory = Directory.CreateDirectory(Path.Combine(ZipPath, @"Sent\"));
                return directory.FullName;
            }
        }

        private static string ConnectionString => ConnectionUtilty.GetConnectionString();

        /// <summary>
        /// Returns the shared connection if there is one, otherwise a new SqlConnection, which the
        /// caller must hand back to ReleaseConnection.
        /// </summary>
        private IDbConnection CreateConnection()
        {
            return mDbConnection ?? new SqlConnection(ConnectionString);
        }

        /// <summary>
        /// Posts every zip in the usage data folder to each destination and moves a file to Sent
        /// only when all destinations accepted it.
        /// </summary>
        private void UploadUsageData()
        {
            OnTaskProgressStatus(
                $"{UploadDestinations.Count()} Upload destinations configured. {(UploadDestinations.Any() ? "Uploading" : "Not Uploading")} data.");
            if (UploadDestinations.Any())
            {
                // The query runs again each time it is enumerated, so the count in the next
                // message and the loop each list the folder afresh.
                var filesToUpload =
                    new DirectoryInfo(ZipPath)
                        .GetFiles()
                        .Where(file => file.Extension.EndsWith("zip", StringComparison.OrdinalIgnoreCase));
                OnTaskProgressStatus(
                    $"Uploading Usage Data. Uploading {filesToUpload.Count()} files to {UploadDestinations.Count()} location(s)");
                foreach (var fileInfo in filesToUpload)
                {
                    // Any failed destination keeps the file in place, so on the next run it is
                    // sent again to every destination, including those that already received it.
                    bool errorUploading = false;
                    foreach (var destination in UploadDestinations)
                    {
                        using (var webClient = new WebClient())
                        {
                            OnTaskProgressStatus($"Uploading {fileInfo.Name} to {destination}");
                            try
                            {
                                // UploadFile sends the file as a POST form upload, and the
                                // response body is logged as ASCII text.
                                byte[] responseArray = webClient.UploadFile(new Uri(destination), "POST",
                                    fileInfo.FullName);
                                string responseString = System.Text.Encoding.ASCII.GetString(responseArray);
                                OnTaskProgressStatus($"Upload complete. {responseString}");
                            }
                            catch (Exception e)
                            {
                                errorUploading = true;
                                Logger.Log(this, Level.Error, GetType().Name + " - Error uploading file {0} to {1}. {2}", fileInfo.Name, destination, e);
                            }
                        }
                    }

                    // If the move fails, the error is logged and the file stays in the folder to
                    // be uploaded again on the next run.
                    if (!errorUploading)
                    {
                        OnTaskProgressStatus($"Moving {fileInfo.Name} to {SentFilesDirectory}");
                        try
                        {
                            string safePath = GetSafeFilePath(SentFilesDirectory, fileInfo.Name);
                            // A base name that differs shows that GetSafeFilePath added a numbered
                            // suffix because a file of that name was already in Sent.
                            if (Path.GetFileNameWithoutExtension(fileInfo.Name) != Path.GetFileNameWithoutExtension(safePath))
                            {
                                OnTaskProgressStatus($"File already exists in Sent folder. Renaming to {Path.GetFileName(safePath)}");
                            }

                            fileInfo.MoveTo(safePath);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Error, GetType().Name + " - Error moving file {0} to {1}. {2}", fileInfo.Name, SentFilesDirectory, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes old zips, searching Sent and all its subfolders; files that were never uploaded
        /// are never removed here.
        /// </summary>
        private void CleanUpOldFiles()
        {
            // With a retention of 6, for example, any file created more than six months before
            // ReportDate is deleted.
            if (MonthsToKeepUsageData > 0)
            {
                var lastDateToKeep = ReportDate.AddMonths(MonthsToKeepUsageData * -1);
                OnTaskProgressStatus(
                    $"Months to keep usage data: {MonthsToKeepUsageData}. Cleaning up usage files older than {lastDateToKeep}");
                // Age is judged by the file's creation time, not by the date in its name.
                var filesToDelete = new DirectoryInfo(SentFilesDirectory).GetFiles("*.zip", SearchOption.AllDirectories)
                    .Where(fileInfo => fileInfo.CreationTime < lastDateToKeep);
                OnTaskProgressStatus($"{filesToDelete.Count()} files to delete.");
                foreach (var file in filesToDelete)
                {
                    OnTaskProgressStatus($"Deleting {file.Name}.");
                    UsageReportUtil.DeleteFile(file.FullName);
                }
            }
            else
            {
                OnTaskProgressStatus($"MonthsToKeepUsageData is less than or equal to 0. Usage data will not be deleted.");
            }
        }

        /// <summary>
        /// Turns one license property into a value the License column can hold, using DBNull for
        /// values that mean "none".
        /// </summary>
        private static object GetValue(PropertyInfo propertyInfo, LicenseInformation licenseInformation)
        {
            object result = DBNull.Value;

            var value = licenseInformation.GetPropertyValue(propertyInfo.Name);
            // DateTime.MinValue and DateTime.MaxValue are stored as DBNull rather than as real
            // dates.
            if (value is DateTime)
            {
                if ((DateTime)value != DateTime.MinValue && (DateTime)value != DateTime.MaxValue)
                {
                    result = value;
                }
            }
            else if (value is List<ProfessionalServicesExtension>)
            {
                var extensions = (List<ProfessionalServicesExtension>)licenseInformation
                    .GetPropertyValue(propertyInfo.Name);
                // An empty list gives DBNull; otherwise the extension names are joined with ", ",
                // for example "A, B".
                if (extensions.Any())
                {
                    result = string.Join(", ", extensions.Select(extension => extension.ExtensionName).ToArray());
                }
            }
            else if (value != null)
            {
                result = value;
            }
            // Strings are cut to 255 characters to fit the length GetMaxLength gives string
            // columns.
            if ((result is string && !string.IsNullOrEmpty((string) result)))
            {
                result = Truncate((string)result, 255);
            }
            return result;
        }

        /// <summary>
        /// Looks up the storage type in TypeDictionary and falls back to the property's own type
        /// when there is no entry.
        /// </summary>
        private Type GetDataType(Type propertyType)
        {
            return TypeDictionary.Where(t => t.Key == propertyType).Select(t => t.Value).FirstOrDefault() ?? propertyType;
        }

        /// <summary>
        /// -1 is the DataColumn value for no length limit; only columns that end up as strings are
        /// capped at 255.
        /// </summary>
        private int GetMaxLength(Type propertyType)
        {
            var dataType = GetDataType(propertyType);
            if (dataType != typeof(string))
            {
                return -1;
            }

            return 255;
        }

        /// <summary>
        /// Returns the first free path in the folder, for example "Usage-X.zip", then
        /// "Usage-X(1).zip", "Usage-X(2).zip" and so on.
        /// </summary>
        private static string GetSafeFilePath(string path, string file)
        {
            string safePath = Path.Combine(path, file);
            int attempts = 0;
            while (File.Exists(safePath))
            {
                // The suffix form always ends in ".zip", whatever the original file's extension.
                safePath = Path.Combine(path, string.Format("{0}({1}).zip", Path.GetFileNameWithoutExtension(file), ++attempts));
            }

            return safePath;
        }

        /// <summary>
        /// Null and empty strings are returned unchanged; longer strings keep their first maxLength
        /// characters.
        /// </summary>
        private static string Truncate(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength); 
        }
    }
}

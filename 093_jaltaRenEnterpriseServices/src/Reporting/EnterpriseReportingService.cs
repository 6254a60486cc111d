/*
 * Serves the reporting requests of IEnterpriseReportingService. Most public methods take a request
 * object, work with SQL Server through stored procedures, typed command wrappers or data adapters,
 * and return a response whose HasErrors and Error describe any caught exception instead of
 * throwing. Besides database reads and writes, the class manages report files on disk: persisted
 * XML datasets, flexible-report RDL files and rendered output. It also purges old files and then
 * removes the matching rows from tblReport_Base. Property-bag values pass through language lookups
 * before they are returned. The forecasting methods total historical call data per weekday across
 * runs of consecutive dates, store forecast rows, and announce each store through an in-process
 * event and a messaging event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Text;
using jaltaRen.EnterpriseServices.Configuration;
using jaltaRen.EnterpriseServices.Configuration.Messages;
using jaltaRen.EnterpriseServices.Configuration.Types;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.DataAccess.Commands.Management;
using jaltaRen.DataAccess.DataAdapters;
using jaltaRen.EnterpriseServices.Reporting.Messages;
using jaltaRen.EnterpriseServices.Reporting.Types;
using jaltaRen.EnterpriseServices.Management;
using jaltaRen.EnterpriseServices.Management.Types;
using jaltaRen.EnterpriseServices.Types;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Synchronization;
using jaltaRen.EnterpriseServices.Reporting.Types.DSFlexibleReportsTableAdapters;
using jaltaRen.Lookup;
using jaltaRen.RDL;
using jaltaRen.ContactCenterManagement;
using System.Diagnostics;
using jaltaRen.Lookup.Translation;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using jaltaRen.DataAccess;
using jaltaRen.EnterpriseServices.Settings;

namespace jaltaRen.EnterpriseServices.Reporting
{
    /// <summary>
    /// Each public method is a self-contained entry point. Beyond the lazily created service
    /// clients and the ForecastDataChanged event, an instance keeps nothing between calls, except
    /// that GetDistributionUsers caches its response in the shared MemoryCacheProvider.
    /// </summary>
    public class EnterpriseReportingService : IEnterpriseReportingService
    {
        /// <summary>
        /// A path fragment. PurgeReports leaves any deleted file whose full path contains this text
        /// out of the tblReport_Base cleanup, so rows for files in that folder are never removed by
        /// the purge.
        /// </summary>
        private const string c_MIXMLREPORTDIR = "SyncReports";
        /// <summary>
        /// The property-bag column that holds a comma-separated list of day flags.
        /// GetReportPropertyBag reorders this value before translating it, and getTranslatedValue
        /// expands it into weekday names.
        /// </summary>
        private const string INCLUDEDAYSCOLUMNNAME = "IncludeDataForDays";
        #region CTORS
        /// <summary>
        /// Nothing is set up here. The service clients are created on first use by the properties
        /// below, and every database connection is opened and disposed inside the method that needs
        /// it.
        /// </summary>
        public EnterpriseReportingService()
        {
        }
        #endregion

        #region PROPERTIES
        private ISecurityService m_securitySvc;
        /// <summary>
        /// Lazily created on the first read through the client service factory and then reused for
        /// the life of this instance.
        /// </summary>
        public ISecurityService SecurityService
        {
            get
            {
                if (m_securitySvc == null)
                {
                    m_securitySvc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Management.CreateSecurityService();
                }

                return m_securitySvc;
            }
        }

        private IEnterpriseConfigService m_configSvc;
        /// <summary>
        /// Lazily created on the first read and then reused. GetDistributionUsers reads it to pull
        /// the site configuration that lists the employees whose accounts are loaded.
        /// </summary>
        public IEnterpriseConfigService ConfigSvc
        {
            get
            {
                if (m_configSvc == null)
                {
                    m_configSvc = jaltaRen.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                }

                return m_configSvc;
            }
        }

        /// <summary>
        /// Every read checks the configured reporting folder, creates it if missing, and returns it
        /// with a trailing backslash so callers can append a file name directly. PurgeReports reads
        /// it when building its folder list, so a creation failure there escapes that method's
        /// per-folder error handling.
        /// </summary>
        public string ReportsDirectory
        {
            get
            {
                string reportsDir = BAL.Settings.Common.ReportingDir;

                if (!System.IO.Directory.Exists(reportsDir))
                {
                    System.IO.Directory.CreateDirectory(reportsDir);
                }
                if (!reportsDir.EndsWith(@"\"))
                {
                    reportsDir += @"\";
                }
                return reportsDir;
            }
        }

        /// <summary>
        /// Builds a fresh ESReportingSettings object on every read, so the value reflects whatever
        /// those settings load at the moment of the call rather than a cached copy.
        /// </summary>
        public string FlexSharedFolder
        {
            get
            {
                ESReportingSettings settings = new ESReportingSettings();
                return settings.SharedFlexFolder;
            }
        }

        #endregion

        /// <summary>
        /// Loads the reports attached to one schedule into a plain DataTable. ReportListHelper then
        /// turns that table into the display dataset, using the language enum derived from the
        /// request's culture string. The adapter opens and closes the connection itself.
        /// </summary>
        public GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay(GetReportsForScheduleForDisplayRequest request)
        {
            GetReportsForScheduleForDisplayResponse response = new GetReportsForScheduleForDisplayResponse();
            response.HasErrors = false;
            try
            {
                // Both the connection and the command are disposed when the block ends, even when
                // Fill or the helper throws. The throw is then reported through the catch below.
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                using (SqlCommand cmd = new SqlCommand("proc_ReportingService_GetScheduleReportList", conn))
                {
                    DSReporting ds = new DSReporting();
                    ds.EnforceConstraints = false;
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@FKSchedule", request.ScheduleID));


                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    DataTable reportsTable = new DataTable();
                    adapter.Fill(reportsTable);
                    response.ClientDisplayReportDataSet = ReportListHelper.FillDisplayDataSetForReportsDataSet(reportsTable, Utility.getLanguageEnumForCultureString(request.CultureString));
                }
            }

            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public GetReportsForDateRange_AllResponse GetReportsForDateRange_All(GetReportsForDateRange_AllRequest request)
        {
            GetReportsForDateRange_AllResponse response = new GetReportsForDateRange_AllResponse();
            try
            {
                response.HasErrors = false;
                // A ReportInbox is built per call from the user and culture, and its table is
                // passed back unchanged. The Scheduled and NotScheduled variants below follow the
                // same pattern with different inbox queries.
                ReportInbox ri = new ReportInbox(request.UserID, request.CultureString);
                response.ClientDisplayReportDataTable = ri.GetReportsForDateRange_All(request.StartDate, request.EndDate);
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled(GetReportsForDateRange_ScheduledRequest request)
        {
            GetReportsForDateRange_ScheduledResponse response = new GetReportsForDateRange_ScheduledResponse();
            try
            {
                // The elapsed milliseconds are only written to the console and are not part of the
                // response. Removing the stopwatch does not change the result.
                System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
                timer.Start();
                response.HasErrors = false;
                ReportInbox ri = new ReportInbox(request.UserID, request.CultureString);
                response.ClientDisplayReportDataTable = ri.GetReportsForDateRange_Scheduled(request.StartDate, request.EndDate);
                timer.Stop();
                Console.WriteLine(timer.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled(GetReportsForDateRange_NotScheduledRequest request)
        {
            GetReportsForDateRange_NotScheduledResponse response = new GetReportsForDateRange_NotScheduledResponse();
            try
            {
                response.HasErrors = false;
                ReportInbox ri = new ReportInbox(request.UserID, request.CultureString);
                response.ClientDisplayReportDataTable = ri.GetReportsForDateRange_NotScheduled(request.StartDate, request.EndDate);
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public GetReportStateCountsResponse GetReportStateCounts(GetReportStateCountsRequest request)
        {
            GetReportStateCountsResponse response = new GetReportStateCountsResponse();
            try
            {
                DSReportStateCounts ds = new DSReportStateCounts();
                // The command wrapper takes no parameters here and fills the typed table by name,
                // so the dataset holds the state counts returned by the procedure exactly as they
                // come back.
                Cmd_proc_ReportingService_GetReportStateCounts cmd = new Cmd_proc_ReportingService_GetReportStateCounts();
                cmd.FillDataSet(ds, ds.proc_ReportingService_GetReportStateCounts.TableName);

                response.HasErrors = false;
                response.ReportStateCountsDataSet = ds;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Reads one report's settings as a single wide row and pivots it into key/value rows, one
        /// per column, with each value translated for the request language. If no row matches, the
        /// response carries an empty PropertyBag table and no error.
        /// </summary>
        public GetReportPropertyBagResponse GetReportPropertyBag(GetReportPropertyBagRequest request)
        {
            GetReportPropertyBagResponse response = new GetReportPropertyBagResponse();
            string value = string.Empty;
            try
            {
                response.HasErrors = false;

                DSReportPropertyBag ds = new DSReportPropertyBag();
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                using (SqlCommand cmd = new SqlCommand("proc_ReportingService_GetReportPropertyBag", conn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new SqlParameter("@pkey", request.ReportID));
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                    DataTable table = new DataTable();
                    adapter.Fill(table);

                    // Only the first returned row is used. Any further rows are ignored, and each
                    // of its columns becomes one property-bag entry in column order.
                    if (table.Rows.Count > 0)
                    {
                        DataRow row = table.Rows[0];
                        foreach (DataColumn col in table.Columns)
                        {
                            DSReportPropertyBag.PropertyBagRow datarow = ds.PropertyBag.NewPropertyBagRow();
                            datarow.Key = col.ColumnName;
                            if (col.ColumnName == INCLUDEDAYSCOLUMNNAME)
                            {
                                // The day-flag list is reordered before translation, so
                                // translateDaysOfWeek sees the Sunday-first order produced by
                                // ReorderDaysToIncludeString rather than the order the procedure
                                // returned.
                                value = ReorderDaysToIncludeString(row[col.ColumnName].ToString());
                            }
                            else
                            {
                                value = row[col.ColumnName].ToString();
                            }
                            // The request's Languages value travels as an int and is cast back to
                            // Languages inside getTranslatedValue. Any language-specific lookup
                            // therefore depends on this cast matching the enum.
                            datarow.Value = getTranslatedValue((int)request.Language, col.ColumnName, value);
                            ds.PropertyBag.AddPropertyBagRow(datarow);
                        }
                    }
                    response.ReportPropertyBagDataSet = ds;
                }
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }

            return response;
        }

        /// <summary>
        /// Moves the seventh entry to the front and shifts the others back by one. For example,
        /// "1,0,0,0,0,0,1" becomes "1,1,0,0,0,0,0", and "a,b,c,d,e,f,g" becomes "g,a,b,c,d,e,f".
        /// Splitting keeps empty entries, so an empty input yields one empty entry.
        /// </summary>
        public string ReorderDaysToIncludeString(string daysToIncludeFromProc)
        {
            string[] daysToIncludeArray = daysToIncludeFromProc.Split(new char[]{','});

            // build a new string ordered

            // Sunday,Monday,Tuesday,Wednesday,Thursday,Friday,Saturday

            // rather than

            // Monday,Tuesday,Wednesday,Thursday,Friday,Saturday,Sunday
            List<string> reorderedDays = new List<string>();
            // Seven slots are preset to empty so a shorter input still produces seven
            // comma-separated positions. For example, "1,1" fills slots 1 and 2 and returns
            // ",1,1,,,,".
            for (int j=0; j < 7; j++)
            {
                reorderedDays.Add(string.Empty);
            }
            // Index 6 goes to slot 0 and every other index i goes to slot i+1. An input with more
            // than seven entries reaches index 7, targets slot 8, and throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i <= daysToIncludeArray.Length - 1; i++)
            {
                if (i == 6)
                {
                    reorderedDays[0] = daysToIncludeArray[i].ToString();
                }
                else
                {
                    reorderedDays[i + 1] = daysToIncludeArray[i].ToString();
                }
            }

            StringBuilder finalDayString = new StringBuilder();
            foreach (string day in reorderedDays)
            {
                finalDayString.Append(day);
                finalDayString.Append(",");
            }
            // The list always has seven entries, so the builder ends with a comma and removing the
            // last character is always valid. The result always contains exactly six commas.
            finalDayString.Remove(finalDayString.Length - 1, 1);
            return finalDayString.ToString();
        }

        /// <summary>
        /// Turns a raw property-bag value into display text, choosing a lookup table by column name
        /// and the given language. A column that matches no branch keeps its raw text, and the
        /// literal text "null" becomes empty for every column.
        /// </summary>
        public string getTranslatedValue(int lang, string name, string value)
        {
            string translatedValue = value;
            int intValue = -1;
            // If parsing fails, TryParse sets intValue to 0, which overwrites the -1 start value.
            // A non-numeric value therefore passes the ">= 0" checks below and looks up key 0.
            int.TryParse(value, out intValue);
            if (name == "OutputLanguageString")
            {
                // Output-language codes are looked up as integer keys in LanguageTypes for the
                // requested display language.
                LanguageTypes lt = new LanguageTypes((Languages)lang);
                if (intValue >= 0)
                {
                    translatedValue = lt.getSingleStringValueForKey((int)intValue);
                }
            }
            else if (name == "ExcelDistIncludeChartString" || name == "ExcelDistPrintOutString"  || name == "OverMidnightString" || name == "ExcelDistPrintOutString" || name == "DisableExtendedHoursString")
            {
                // These flag columns hold numeric codes that the TrueOrFalse lookup maps to
                // localized text.
                TrueOrFalse lt = new TrueOrFalse((Languages)lang);
                if (intValue >= 0)
                {
                    translatedValue = lt.getSingleStringValueForKey((int)intValue);
                }
            }
            
            else if (name == "ReportName")
            {
                // A positive number is treated as a built-in report-name key. Anything else,
                // including a GUID, which parses to 0, is looked up in RDLReportNames only if it
                // is a well-formed GUID present in that table; otherwise the raw text is kept.
                if (intValue > 0)
                {
                    ReportNames rn = new ReportNames((Languages)lang);
                    translatedValue = rn.getSingleStringValueForKey(intValue);
                }
                else
                {
                    RDLReportNames rn = new RDLReportNames((Languages)lang);
                    if (isGuid(value) && rn.ContainsKey(value))
                    {
                        translatedValue = rn.getSingleStringValueForKey(value);
                    }
                }
            }
            else  if (name == "ExcelPrintStateString" || name == "ExcelMailStateString" || name== "ReportStateString")
            {
                // The three state columns share the States lookup, keyed by the numeric state
                // code.
                States lt = new States((Languages)lang);
                if (intValue >= 0)
                {
                    translatedValue = lt.getSingleStringValueForKey((int)intValue);
                }
            }
            else if (name == "DeviceTypeString")
            {
                // Expands a comma list of device-type codes into localized names separated by
                // single spaces. For example, "2,5" becomes the name for 2, a space, then the name
                // for 5. Trimming on each pass drops the leading space added before the first
                // name. An empty value is left as it is.
                if (value.Length > 0)
                {
                    string[] devices = value.Split(new char[] { ',' });
                    translatedValue = string.Empty;
                    DeviceTypes lt = new DeviceTypes((Languages)lang);
                    foreach (string device in devices)
                    {
                        // int.Parse throws on any non-numeric entry, including the empty entry
                        // that a trailing comma produces. The exception ends the whole
                        // property-bag request through GetReportPropertyBag's catch.
                        int d = int.Parse(device);
                        translatedValue += " " + lt.getSingleStringValueForKey(d);
                        translatedValue = translatedValue.Trim();
                    }
                }
            }
            else if (name == "FKDeviceType")
            {
                DeviceTypes lt = new DeviceTypes((Languages)lang);
                if (intValue >= 0)
                {
                    translatedValue = lt.getSingleStringValueForKey((int)intValue);
                }
            }
            else if (name == "ReportPeriodIntervalString")
            {
                // No range check is made here, so the lookup receives the parsed number, or 0 when
                // the value is not numeric.
                FRPeriodInterval lt = new FRPeriodInterval((Languages)lang);
                translatedValue = lt.getSingleStringValueForKey(intValue);
            }
            else  if (name == "LowTimeIntervalString" || name == "StartBusinessDayIntervalString")
            {
                // The parsed number is cast to the TimeIntervals enum and formatted by the
                // utility. A value of 4 formats interval 4.
                translatedValue = Utility.CreateTimeStringFor15MinInterval((jaltaRen.Lookup.TimeIntervals)intValue);
            }
                else if (name == "HighTimeIntervalString" || name == "EndBusinessDayIntervalString" || name == "ExtendedHoursEndString")
            {
                // These columns pass the next interval number. A stored 3 is formatted as interval
                // 4, whereas the low/start columns above would format 3 as interval 3.
                translatedValue = Utility.CreateTimeStringFor15MinInterval(intValue + 1);
            }
            else if (name == INCLUDEDAYSCOLUMNNAME)
            {
                // The value reaching here has already been reordered by GetReportPropertyBag, so
                // position 0 is the entry the procedure returned last.
                translatedValue = translateDaysOfWeek(lang, value);
            }
            else if (name == "RenderType")
            {
                RenderTypes lt = new RenderTypes((Languages)lang);
                translatedValue = lt.getSingleStringValueForKey(intValue);
            }
            else if (name == "AppliedFilter")
            {
                // The stored text is a serialized Parameters object. It is loaded back with
                // LoadContent and rendered as an applied-filter description in the requested
                // language.
                Parameters p = new Parameters();
                p = p.LoadContent(value);
                translatedValue = p.GetAppliedFilter((Languages)lang);
            }
            // This applies after every branch, so a lookup or a raw value that yields the text
            // "null" is shown as empty.
            if (translatedValue == "null")
            {
                translatedValue = string.Empty;
            }
            return translatedValue;
        }

        /// <summary>
        /// Returns true only if the Guid constructor accepts the text. A malformed or null value
        /// throws inside the constructor and is reported as false.
        /// </summary>
        bool isGuid(string value)
        {
            bool isguid = true;
            try
            {
                Guid g = new Guid(value);
            }
            catch
            {
                isguid=false;
            }
            return isguid;
        }

        /// <summary>
        /// Builds a ", "-separated list of weekday names for every position holding exactly "1",
        /// using position index + 1 as the Weekdays key. For example, "0,1,1,0,0,0,0" yields the
        /// names for keys 2 and 3. Any other flag text, such as "0" or " 1", is skipped.
        /// </summary>
        string translateDaysOfWeek(int lang, string value)
        {
            if (value.Length < 0)
            {
                return string.Empty;
            }

            // An empty value splits into one empty entry, which is not "1", so the method returns
            // an empty string.
            string[] days = value.Split(new char[]{','});
            string temp = string.Empty;
            Weekdays lt = new Weekdays((Languages)lang);
            for (int i = 0; i < days.Length; i++)
            {
                if (days[i] == "1")
                {
                    if (temp.Length > 0)
                    {
                        temp += ", " + lt.getSingleStringValueForKey(i + 1);
                    }
                    else
                    {
                        temp = lt.getSingleStringValueForKey(i + 1) ;
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// Deletes each listed report separately and counts the outcome. Each ID ends up counted
        /// exactly once as invalid, deleted or failed, so the three totals add up to the requested
        /// count unless the outer catch stops the loop early.
        /// </summary>
        public DeleteReportsInBulkResponse DeleteReportsInBulk(DeleteReportsInBulkRequest request)
        {
            DeleteReportsInBulkResponse response = new DeleteReportsInBulkResponse();

            try
            {
                response.TotalReportsRequestedForDeletion = request.ReportIDs.Count;

                //Delete the reports one by one and keep track
                //how many reports were really deleted vs. how many
                //had invalid IDs
                foreach (object reportID in request.ReportIDs)
                {
                    // Only boxed Guid values are accepted. A GUID held as a string counts as
                    // invalid. A null entry throws on GetType and is caught by the outer handler,
                    // which ends the loop and leaves the remaining IDs uncounted.
                    if (reportID.GetType() != typeof (Guid))
                    {
                        response.TotalInvalidIDs++;
                        continue;
                    }

                    // A new command wrapper is created for every ID, so no parameter state carries
                    // over between deletions.
                    Cmd_proc_ReportingService_DeleteReportByPkey cmd =
                        new Cmd_proc_ReportingService_DeleteReportByPkey();
                    try
                    {
                        cmd.PIn_Pkey = (Guid) reportID;
                        cmd.Execute();

                        // Zero affected rows means no report had that key, which is counted as a
                        // failed deletion rather than an error.
                        if (cmd.RecordsAffected > 0)
                            response.TotalReportsDeleted++;
                        else
                            response.TotalFailedDeletions++;
                    }
                    catch (Exception e)
                    {
                        // Each failure overwrites Error, so the response carries only the last
                        // exception. The loop continues with the next ID.
                        response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
                        response.HasErrors = true;
                        response.TotalFailedDeletions++;
                    }
                }
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }

            return response;
        }

        public GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser(GetGeneratedReportStatisticsForUserRequest request)
        {
            GetGeneratedReportStatisticsForUserResponse response = new GetGeneratedReportStatisticsForUserResponse();
            try
            {
                DSGeneratedReportStatistics ds = new DSGeneratedReportStatistics();

                // The user's ID is the only filter. The summary statistics land in the
                // SummarizeStatistics table of the typed dataset.
                Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser cmd = new Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser();
                cmd.PIn_FKUser = request.UserID;
                cmd.FillDataSet(ds, ds.SummarizeStatistics.TableName);

                response.HasErrors = false;
                response.GeneratedReportStatisticsDataSet = ds;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser(DeleteReportBaseForDateRangeByStateByUserRequest request)
        {
            DeleteReportBaseForDateRangeByStateByUserResponse response = new DeleteReportBaseForDateRangeByStateByUserResponse();
            try
            {
                // Removes every report of the given state for the user between the two dates in a
                // single procedure call. The number of rows the procedure reports as affected is
                // returned as the deleted count.
                Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser cmd = new Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser();

                cmd.PIn_EndDate = request.EndDate;
                cmd.PIn_FKUser = request.UserID;
                cmd.PIn_StartDate = request.StartDate;
                cmd.PIn_State = (int)request.State;
                cmd.Execute();

                response.TotalReportsDeleted = cmd.RecordsAffected;
                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Deletes a single ReportSchedule record by its Pkey
        /// Parameter(s):    ReportScheduleDataContract
        /// Returns:         The RecordsAffected by the stored_proc
        /// </summary>
        public DeleteReportScheduleResponse DeleteReportSchedule(DeleteReportScheduleRequest request)
        {
            DeleteReportScheduleResponse response = new DeleteReportScheduleResponse();
            try
            {
                Cmd_proc_ReportingService_DeleteReportSchedule cmd = new Cmd_proc_ReportingService_DeleteReportSchedule();
                // The Guid is converted to SqlGuid because the command wrapper's parameter
                // property takes that type.
                cmd.PIn_Pkey = (SqlGuid)request.ScheduleID;
                cmd.Execute();
                response.RecordsDeleted = cmd.RecordsAffected;
                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Retrieves a list of all ReportSchedules by its FKUser column
        /// Parameter(s):    ReportScheduleObjectDataContract
        /// Returns:         All matching ReportSchedules in the DataSet
        /// </summary>
        public GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser(GetAllReportSchedulesForUserRequest request)
        {
            GetAllReportSchedulesForUserResponse response = new GetAllReportSchedulesForUserResponse();
            try
            {
                // The schedules are filled into the table named for GetSingleReportSchedule, so
                // callers read the user's schedules from that table of the returned DSReporting.
                Cmd_proc_ReportingService_GetAllReportSchedulesForUser cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForUser();
                cmd.PIn_FKUser = (SqlGuid)request.UserID;
                DSReporting ds = new DSReporting();
                cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleReportSchedule.TableName);                
                
                response.HasErrors = false;
                response.ReportingDataSet = ds;
                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Adds a record to the ReportingSchedule table
        /// Parameter(s):    ReportScheduleDataContract
        /// Returns:         AddReportScheduleResponse
        /// </summary>
        public AddReportScheduleResponse AddReportSchedule(AddReportScheduleRequest request)
        {
            // Does the same as UpdateReportSchedule: a ReportSchedule is built from the supplied
            // dataset and saved. Whatever distinguishes an add from an update is decided by the
            // dataset's contents and Save.
            AddReportScheduleResponse response = new AddReportScheduleResponse();
            try
            {
                ReportSchedule rpt = new ReportSchedule(request.ReportingDataSet);                
                rpt.Save();
                
                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Updates a record in the ReportScheduleTable
        /// Parameter(s):    ReportScheduleDataContract
        /// Returns:         UpdateReportScheduleResponse
        /// </summary>
        public UpdateReportScheduleResponse UpdateReportSchedule(UpdateReportScheduleRequest request)
        {
            UpdateReportScheduleResponse response = new UpdateReportScheduleResponse();
            try
            {
                // Same construction and Save call as AddReportSchedule.
                ReportSchedule rpt = new ReportSchedule(request.ReportingDataSet);                
                rpt.Save();
                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Retrieves a list of all Reports within the TableReport_Base table by its FKSchedule column
        /// Parameter(s):    ReportObjectDataContract
        /// Returns:         All matching Reports within the table
        /// </summary>
        public GetReportsForScheduleResponse GetReportsForSchedule(GetReportsForScheduleRequest request)
        {
            GetReportsForScheduleResponse response = new GetReportsForScheduleResponse();
            try
            {
                Cmd_proc_ReportingService_GetBaseReportsForSchedule cmd = new Cmd_proc_ReportingService_GetBaseReportsForSchedule();
                
                cmd.PIn_FKSchedule = (SqlGuid)request.ScheduleID;
                
                DSReporting ds = new DSReporting();
                // Constraints are off before filling so the base-report rows can sit in the
                // schedule table without tripping the typed dataset's keys or relations.
                ds.EnforceConstraints = false;
                // As in GetAllReportSchedulesForUser, the results go into the
                // GetSingleReportSchedule table, which is where callers must look for them.
                cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleReportSchedule.TableName);
                
                response.HasErrors = false;
                response.ReportingDataSet = ds;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Loads a schedule and executes it immediately for the requested date range
        /// Parameter(s):    ExecuteScheduleNowRequest
        /// Returns:         ExecuteScheduleNowResponse
        /// </summary>
        public ExecuteScheduleNowResponse ExecuteScheduleNow(ExecuteScheduleNowRequest request)
        {
            ExecuteScheduleNowResponse response = new ExecuteScheduleNowResponse();
            try
            {
                // The schedule must be loaded before Execute runs, because Execute works from the
                // loaded definition. The request's dates override whatever range the schedule
                // would otherwise cover.
                jaltaRen.EnterpriseServices.Reporting.ReportSchedule sched = new ReportSchedule(request.ScheduleID);
                sched.Load();
                sched.Execute(request.StartDate, request.EndDate);
                
                response.HasErrors = false;
            }

            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Retrieves a ReportSchedule by its Pkey column
        /// Parameter(s):    ReportScheduleObjectDataContract
        /// Returns:         The matching ReportSchedule in the DataSet
        /// </summary>
        public GetSingleReportScheduleResponse GetSingleReportSchedule(GetSingleReportScheduleRequest request)
        {
            GetSingleReportScheduleResponse response = new GetSingleReportScheduleResponse();
            try
            {
                // The culture string is passed so the loaded dataset can be localized. The dataset
                // returned by Load is handed back directly.
                ReportSchedule sched = new ReportSchedule(request.ScheduleID, request.CultureString);
                response.HasErrors = false;
                response.ReportingDataSet = sched.Load();                
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Saves the reports of a dataset, choosing the storage routine by the dataset's namespace.
        /// </summary>
        /// <param name="request">Reports to save.</param>
        /// <returns></returns>
        public AddReportsResponse AddReports(AddReportsRequest request)
        {
            AddReportsResponse response = new AddReportsResponse();
            try
            {
                // Each typed reporting dataset carries its own XML namespace, and that namespace
                // alone selects which ReportingDAL routine stores the rows. Adding a new dataset
                // type requires a new case here.
                switch(request.ReportingDataSet.Namespace)
                {
                    case "http://schemas.jaltaren.com/reporting/07/05/DSBenefitAndProviderReport.xsd":
                        ReportingDAL.AddCustomBenefitAndProviderReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSBrimeRa4SightReport.xsd":
                        ReportingDAL.AddCustomBrimeRa4SightReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSBusinessLinePerformanceByPeriodReport.xsd":
                        ReportingDAL.AddCustomBusinessLinePerformanceByPeriodReport(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSBusinessLinePerformanceByQueueReport.xsd":
                        ReportingDAL.AddCustomBusinessLinePerformanceByQueueReport(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSDalnoTroQueueGroupPerformanceByQueueReport.xsd":
                        ReportingDAL.AddCustomDalnoTroQueueGroupPerformanceByQueueReport(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSDNISGroupbyAreaCodebyDNISReport.xsd":
                        ReportingDAL.AddCustomDNISGroupbyAreaCodebyDNISReport(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSIGORAgentGroupDataReport.xsd":
                        ReportingDAL.AddCustomBRIRERAAgentGroupDataReport(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSIGORQueueGroupDataReport.xsd":
                        ReportingDAL.AddCustomBRIRERAQueueGroupDataReport(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSTelreVo.xsd":
                        ReportingDAL.AddCustomTelreVoReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSNoParamReport.xsd":
                        ReportingDAL.AddNoParamsReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSSingleDeviceReport.xsd":
                        ReportingDAL.AddSingleDeviceReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSStandardReport.xsd":
                        ReportingDAL.AddStandardReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSStandardReportGuidDevice.xsd":
                        ReportingDAL.AddStandardGuidDeviceReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSStartEndDateReport.xsd":
                        ReportingDAL.AddStartEndDateReports(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSFlexibleReports.xsd":
                        ReportingDAL.AddFlexibleReport(request.ReportingDataSet);
                        break;
                    case "http://schemas.jaltaren.com/reporting/07/05/DSRDLReports.xsd":
                        ReportingDAL.AddRDLReport(request.ReportingDataSet);
                        break;
                    default:
                        // An unknown namespace throws. The catch below turns this into HasErrors
                        // on the response, so nothing is stored.
                        throw new ApplicationException("Invalid reporting dataset namespace");
                }

                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Reads a flat xml file based upon the passed in reportId
        /// </summary>
        public GetReportXMLResponse GetReportXML(GetReportXMLRequest request)
        {
            // Loads a report's persisted dataset from an XML file named after the report ID in the
            // reporting folder. A missing file raises an exception that is returned as an error.
            GetReportXMLResponse response = new GetReportXMLResponse();
            try
            {
                response.HasErrors = false;
                string reportDir = GetPersistedReportsDirectory();
                
                if (!reportDir.EndsWith(@"\"))
                {
                    reportDir += @"\";
                }

                // The "D" format gives the 36-character hyphenated GUID, so the file name is that
                // text followed by ".xml" and must match the name used when the report was
                // written.
                string reportFile = reportDir + request.ReportID.ToString("D") + ".xml";

                response.ReportDataSet = new DataSet();
                
                // ReadSchema also applies any schema embedded in the file, so the returned DataSet
                // keeps the table and column types it was written with.
                response.ReportDataSet.ReadXml(reportFile, XmlReadMode.ReadSchema) ;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Same folder logic as the ReportsDirectory property, in static form: the folder is
        /// created if missing and returned with a trailing backslash.
        /// </summary>
        private static string GetPersistedReportsDirectory()
        {
            string persistReportsDir = BAL.Settings.Common.ReportingDir;

            if (!System.IO.Directory.Exists(persistReportsDir))
            {
                System.IO.Directory.CreateDirectory(persistReportsDir);
            }

            if (!persistReportsDir.EndsWith(@"\"))
            {
                persistReportsDir += @"\";
            }
            return persistReportsDir;
        }

        /// <summary>
        /// Collects what report distribution needs in one dataset: the reports to send, the user's
        /// email contacts, and every configured SMTP server. Each part is filled into its own typed
        /// table.
        /// </summary>
        public GetReportsForDistributionResponse GetReportsForDistribution(GetReportsForDistributionRequest request)
        {
            GetReportsForDistributionResponse response = new GetReportsForDistributionResponse();
            try
            {
                DSReportsForDistribution ds = new DSReportsForDistribution();
                // Constraints are disabled because the three tables are filled from separate
                // sources, and partial rows would otherwise trip keys or relations.
                ds.EnforceConstraints = false;
                //This is really only true from the job process - which doesn't really have a user
                if (!request.ProcessRequest)
                {
                    // An interactive request reads the user's own reports to print, addressed by
                    // user key.
                    using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                    {
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            conn.Open();
                            cmd.Connection = conn;
                            cmd.CommandText = "proc_ReportingService_GetMyReportsToPrint";
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;

                            // The user key is sent as a uniqueidentifier. The source-column
                            // argument only matters for adapter updates, which this path never
                            // performs.
                            cmd.Parameters.Add("@FKuser", System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser").Value = request.UserID;
                            SqlDataAdapter adapt = new SqlDataAdapter(cmd);

                            adapt.Fill(ds, ds.proc_ReportingService_GetNextReportsForDistribution.TableName);
                        }
                    }
                }
                else
                {
                    // A job request uses the command wrapper instead. It passes the request's
                    // UserID through PIn_UserName and fills the same table as the interactive
                    // path.
                    Cmd_proc_ReportingService_GetNextReportsForDistribution getCmd = new Cmd_proc_ReportingService_GetNextReportsForDistribution();
                    getCmd.PIn_UserName = request.UserID;
                    getCmd.FillDataSet(ds, ds.proc_ReportingService_GetNextReportsForDistribution.TableName);
                }

                // Get the usres SMTP and Email address
                Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution cmdEmail = new Cmd_proc_ReportingService_GetEmailContactsForUserForReportDistribution();
                // The contacts are filled into their own table of the same dataset, whichever path
                // supplied the reports.
                cmdEmail.PIn_User = request.UserID;
                cmdEmail.FillDataSet(ds, ds.proc_ReportingService_GetEmailContactsForUserForReportDistribution.TableName);

                // Get the list of SMTP servers
                SqlDataAdapter adapterSmtp = Tables.Get_tblSmtpServersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()));
                adapterSmtp.Fill(ds, ds.tblSmtpServers.TableName);

                response.HasErrors = false;
                response.ReportDataSet = ds;

                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Deletes life-cycle note and trace data older than the given number of days from a
        /// separate statistics database. Errors are logged and returned, never thrown.
        /// </summary>
        public PurgeLifeCycleReportsResponse PurgeLifeCycleReports(PurgeLifeCycleReportsRequest request)
        {
            Logger.Log(Level.Info, "Begining purge of Life cycle reports");
            PurgeLifeCycleReportsResponse response = new PurgeLifeCycleReportsResponse();
            try
            {
                // The cutoff is today at midnight minus N days. With N = 30 it is midnight thirty
                // days ago, and with N = 0 it is midnight today.
                DateTime EndDate = DateTime.Today.Subtract(new TimeSpan(request.DeleteLifeCycleReportsOlderThanDays, 0, 0, 0));

                using (var connection = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    connection.Open();
                    // Both procedures live in the statistics database, so the open connection is
                    // switched to it before either command runs.
                    connection.ChangeDatabase("ZENVAFENStatisticalData");

                    using (var command = new SqlCommand("proc_DeleteDataFromLifeCycleNoteForTimeRange", connection))
                    {
                        var startDateParameter = new SqlParameter("@StartDate", System.Data.SqlDbType.DateTime);
                        //Initially delete everything
                        startDateParameter.Value = new DateTime(2000, 1, 1);

                        var endDateParameter = new SqlParameter("@EndDate", System.Data.SqlDbType.DateTime);
                        endDateParameter.Value = EndDate;

                        var fkParameter = new SqlParameter("@FKMediaServer", System.Data.SqlDbType.UniqueIdentifier);
                        // A null media-server key is passed, so the range is not limited to one
                        // media server.
                        fkParameter.Value = DBNull.Value;

                        command.Parameters.AddRange(new[] { startDateParameter, endDateParameter, fkParameter });

                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        // The timeout is 300 seconds, because deleting a large time range can
                        // exceed the default command timeout.
                        command.CommandTimeout = 300;
                        command.ExecuteNonQuery();
                    }

                    using (var command = new SqlCommand("proc_DeleteDataFromLifeCycleTraceForTimeRange", connection))
                    {
                        // New parameter objects are created for the second command, because one
                        // SqlParameter cannot belong to two commands' parameter collections.
                        var startDateParameter = new SqlParameter("@StartDate", System.Data.SqlDbType.DateTime);
                        //Initially delete everything
                        startDateParameter.Value = new DateTime(2000, 1, 1);

                        var endDateParameter = new SqlParameter("@EndDate", System.Data.SqlDbType.DateTime);
                        endDateParameter.Value = EndDate;

                        var fkParameter = new SqlParameter("@FKMediaServer", System.Data.SqlDbType.UniqueIdentifier);
                        fkParameter.Value = DBNull.Value;

                        command.Parameters.AddRange(new[] { startDateParameter, endDateParameter, fkParameter });

                        command.CommandTimeout = 300;

                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error attempting to purge life cycle reports - An exception was caught while attempting to remove lifeCycle reports {0}", e);
                response.HasErrors = true;
                // The error object is filled in by hand from the exception, including any inner
                // message, and the exception is logged first.
                response.Error = new ESException();
                response.Error.Message = e.Message;
                response.Error.InnerExceptionMessage = e.InnerException != null ? e.InnerException.Message : null;
                response.Error.Source = e.Source;
                response.Error.Stack = e.StackTrace;
            }

            return response;
        }

        /// <summary>
        ///  Purges reports.
        /// </summary>
        public PurgeReportsResponse PurgeReports(PurgeReportsRequest request)
        {

            // The three folders are the reporting folder, the sync folder and the Excel output
            // location. They are read once before the loop, outside any try, so an exception while
            // reading them leaves the method.
            string[] directories = { ReportsDirectory, BAL.Settings.Common.SyncDir, SettingsManager.Instance.GetSettings().ESReportingSettings.ExcelFileLocation };

            PurgeReportsResponse response = new PurgeReportsResponse();

            for (int d = 0; d < directories.Length; d++)
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(directories[d]);
                    FileInfo[] pFiles = dir.GetFiles();
                    if (pFiles.Length > 0)
                    {
                        Logger.Log(Level.Info, "Number of files found in the directory " + directories[d] + " -> " + pFiles.Length);

                        // Files whose creation time falls before now minus N days are purged. With
                        // N = 7, anything created more than seven days ago qualifies.
                        DateTime deleteDate = DateTime.Now;
                        deleteDate = deleteDate.Subtract(new TimeSpan(request.DeleteReportsOlderThanDays, 0, 0, 0));
                        List<FileInfo> fileListNotToDelete = new List<FileInfo>();
                        List<FileInfo> duplicateFilesToDelete = new List<FileInfo>();
                        int count = 0;
                        foreach (FileInfo fI in pFiles)
                        {
                            // Files created before the cutoff are collected here, and every file
                            // in this list is deleted below.
                            if (fI.CreationTime.CompareTo(deleteDate) < 0)
                            {
                                fileListNotToDelete.Add(fI);
                            }
                            else
                            {
                                // Among newer files, a name containing "pending" after its first
                                // character is checked for a companion file. Duplicates are found
                                // by counting files that share the text before the first dot.
                                if (fI.Name.IndexOf("pending") > 0)
                                {
                                    foreach (FileInfo fileIterator in pFiles)
                                    {
                                        // For example, "abc.pending.xml" and "abc.xml" both reduce
                                        // to "abc". The count reaches 2, so the pending file is
                                        // queued for deletion while "abc.xml" is kept.
                                        string file = fileIterator.Name.Split('.')[0];
                                        string file2 = fI.Name.Split('.')[0];
                                        if (file.Equals(file2))
                                        {
                                            count++;
                                        }
                                    }
                                    // The count always includes the file itself, so a pending file
                                    // with no companion stays at 1 and is kept.
                                    if (count > 1)
                                    {
                                        duplicateFilesToDelete.Add(fI);
                                    }
                                    count = 0;
                                }
                            }
                        }

                        Logger.Log(Level.Info, "ESReporting PurgeOldReports - Deleting " + fileListNotToDelete.Count + " files");
                        foreach (FileInfo fi in fileListNotToDelete)
                        {
                            try
                            {
                                // make sure we remove read-only
                                fi.Attributes = FileAttributes.Normal;
                                fi.Delete();
                            }
                            catch (Exception)
                            {
                                // A failed deletion is only logged, and the loop moves on to the
                                // next file.
                                Logger.Log(Level.Error, "PurgeReports deletion - Failed to delete file (" + fi.FullName + ")");
                            }
                        }

                        Logger.Log(Level.Info, "ESReporting PurgeDuplicateReports - Deleting " + duplicateFilesToDelete.Count + " files");
                        foreach (FileInfo fi in duplicateFilesToDelete)
                        {
                            try
                            {
                                // make sure we remove read-only
                                fi.Attributes = FileAttributes.Normal;
                                fi.Delete();
                            }
                            catch (Exception)
                            {
                                Logger.Log(Level.Error, "PurgeReports deletion - Failed to delete file (" + fi.FullName + ")");
                                
                            }
                        }

                        // The duplicate files are merged into the old-file list so that a single
                        // pass removes the database rows for both sets.
                        fileListNotToDelete.AddRange(duplicateFilesToDelete);

                        if (fileListNotToDelete.Count > 0 )
                        {
                            Logger.Log(Level.Info, "ESReporting PurgeReports - starting to delete any orphaned records in tblReport_Base");

                            // Check to see if we're looking at the Sync Reports directory
                            fileListNotToDelete.RemoveAll(fi => fi.FullName.Contains(c_MIXMLREPORTDIR));

                            // After the files from the excluded folder are removed, the database
                            // cleanup runs only if any file names remain.
                            if (fileListNotToDelete.Count > 0 )
                            {
                                DeleteOrphanedReportsFromDb(fileListNotToDelete);
                                Logger.Log(Level.Info, "ESReporting PurgeReports - finished deleting any orphaned records in tblReport_Base");
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Info, "ESReporting PurgeReports - the directory: " + directories[d] + " has no files");
                    }
                }
                catch (DirectoryNotFoundException)
                {
                    // A missing folder is not reported as an error. The method tries to create it
                    // and then goes on to the next folder.
                    Logger.Log(Level.Info, "The directory " + directories[d] + " doesn't exist.  It should be there, so I'll create it now or atleast try to.");
                    try
                    {
                        Directory.CreateDirectory(directories[d]);
                    }
                    catch (UnauthorizedAccessException doExc)
                    {
                        // A permission failure while creating the folder is logged at Info level
                        // and does not set HasErrors.
                        Logger.Log(Level.Info, "I don't have proper permissions to create the directory " + directories[d] + " -> " + doExc);
                    }
                }

                catch (Exception e)
                {
                    // Any other error marks the response as failed but does not stop the loop, so
                    // later folders are still purged. Error keeps the last failure.
                    Logger.Log(Level.Error, "PurgeReports failed while working on the directory {0} -> {1}", directories[d], e);
                    response.HasErrors = true;
                    response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
                }
            }
            return response;
        }       

        /// <summary>
        /// Gets report names from files and deletes the corresponding data from the database
        /// </summary>
        /// <param name="reportsToDelete">List of reports to delete from the database</param>
        private static void DeleteOrphanedReportsFromDb(IEnumerable<FileInfo> reportsToDelete)
        {
            // Removes tblReport_Base rows whose DataSetFileName equals the name of a deleted file.
            // A file name that matches no row is ignored.
            List<string> reportNames = new List<string>();
            foreach (FileInfo fileIterator in reportsToDelete)
            {
                // Only the name with its extension is kept, without the folder, because
                // DataSetFileName is matched on the bare file name.
                string reportName = Path.GetFileName(fileIterator.FullName);
                reportNames.Add(reportName);
            }

            Logger.Log(Level.Info, "PurgeReports - starting deletion of orphaned rows from tblReport_Base");

            using (SqlConnection tempConn = ConnectionUtilty.CreateConnection())
            {
                string selCmdStr = "DELETE FROM tblReport_Base where DataSetFileName = @DataSetFileName";
                using (SqlCommand selCmd = new SqlCommand(selCmdStr, tempConn))
                {
                    // One parameter object is reused for every name, so each DELETE runs as the
                    // same parameterized statement on one open connection.
                    SqlParameter fileNameParam = selCmd.Parameters.Add("@DataSetFileName", SqlDbType.NVarChar);

                    if (selCmd.Connection.State != ConnectionState.Open)
                    {
                        selCmd.Connection.Open();
                    }
                    foreach (string reportName in reportNames)
                    {
                        fileNameParam.Value = reportName;
                        selCmd.ExecuteNonQuery();
                    }
                    selCmd.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Builds forecasting input for one device. The requested dates are split into runs of
        /// consecutive days, each run is queried once, the per-interval call totals are summed, and
        /// the sums are averaged by how many of each weekday were requested. The dates must be in
        /// ascending order for the run detection to work.
        /// </summary>
        public GetForecastingHistoricalDataResponse GetForecastingHistoricalData(GetForecastingHistoricalDataRequest request)
        {
            GetForecastingHistoricalDataResponse response = new GetForecastingHistoricalDataResponse();
            try
            {
                response.DSForecasting = new DSForecasting();

                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    SqlCommand cmd;
                    // Four procedures cover the choice of over-midnight or same-day data and of a
                    // queue or a queue group. All four are read with the same result-set layout
                    // below.
                    if (!request.OverMidnight)
                    {
                        if (request.IsQueue)
                        {
                            cmd = new SqlCommand("proc_Forecasting_Queue", conn);
                        }
                        else
                        {
                            cmd = new SqlCommand("proc_Forecasting_Queue_Group", conn);
                        }
                    }
                    else
                    {
                        if (request.IsQueue)
                        {
                            cmd = new SqlCommand("proc_Forecasting_Queue_OverMidnight", conn);
                        }
                        else
                        {
                            cmd = new SqlCommand("proc_Forecasting_Queue_Group_Overmidnight", conn);
                        }
                    }

                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandTimeout = 300;
            
                    // This table holds the running per-interval totals across all runs and is
                    // keyed by StartTime so later runs add to existing rows.
                    DataTable temporaryTable = createTemporaryHistoricalCallDataTable();

                    // These count how many requested dates fall on each weekday and later divide
                    // the summed totals.
                    int mondayCount=0;
                    int tuesdayCount = 0;
                    int wednesdayCount = 0;
                    int thursdayCount = 0;
                    int fridayCount = 0;
                    int saturdayCount = 0;
                    int sundayCount = 0;

                    int CallsAnsweredMondayCount=0;
                    int CallsAnsweredTuesdayCount = 0;
                    int CallsAnsweredWednesdayCount = 0;
                    int CallsAnsweredThursdayCount = 0;
                    int CallsAnsweredFridayCount = 0;
                    int CallsAnsweredSaturdayCount = 0;
                    int CallsAnsweredSundayCount = 0;

                    int TalkTimeMondayAverage = 0;
                    int TalkTimeTuesdayAverage = 0;
                    int TalkTimeWednesdayAverage = 0;
                    int TalkTimeThursdayAverage = 0;
                    int TalkTimeFridayAverage = 0;
                    int TalkTimeSaturdayAverage = 0;
                    int TalkTimeSundayAverage = 0;

                    // The service-level targets are read only from the first run's results.
                    bool hasSLData=false;

                    int days=0;
                    // An empty date array skips the loop, so the response has no historical rows
                    // or service-target row, but it still gets an all-zero talk-time row.
                    while (days < request.ForecastingDates.Length)
                    {
                        int MondayCheckNum=0;
                        int TuesdayCheckNum=0;
                        int WednesdayCheckNum=0;
                        int ThursdayCheckNum=0;
                        int FridayCheckNum=0;
                        int SaturdayCheckNum=0;
                        int SundayCheckNum=0;

                        int startSearch=days;
                        int currentDay = days;
                        TimeSpan difference = new TimeSpan(0);
                        // Dates are added to the run while the gap to the next date is under two
                        // whole days. For example, dates on days 1, 2, 3 and 5 give the run 1–3,
                        // because 5 − 3 is two days, and then the run 5–5. A repeated date has a
                        // zero gap, stays in the run and is counted twice.
                        while (difference.Days <= 1 && currentDay < request.ForecastingDates.Length)
                        {
                            DateTime check = request.ForecastingDates[currentDay];
                            switch (check.DayOfWeek)
                            {
                                case DayOfWeek.Monday:
                                    MondayCheckNum++;
                                    break;
                                case DayOfWeek.Tuesday:
                                    TuesdayCheckNum++;
                                    break;
                                case DayOfWeek.Wednesday:
                                    WednesdayCheckNum++;
                                    break;
                                case DayOfWeek.Thursday:
                                    ThursdayCheckNum++;
                                    break;
                                case DayOfWeek.Friday:
                                    FridayCheckNum++;
                                    break;
                                case DayOfWeek.Saturday:
                                    SaturdayCheckNum++;
                                    break;
                                case DayOfWeek.Sunday:
                                    SundayCheckNum++;
                                    break;
                                default:
                                    break;
                            }
                            currentDay++;

                            if (currentDay < request.ForecastingDates.Length)
                            {
                                // The gap is measured to the next date before the loop test, so
                                // the run ends just before the first date that is two or more days
                                // after its predecessor.
                                difference = request.ForecastingDates[currentDay] - request.ForecastingDates[currentDay - 1];
                            }
                        }

                        // The procedure receives the first and last dates of the run, and the
                        // outer loop resumes at the first date after the run.
                        DateTime start= request.ForecastingDates[startSearch];
                        DateTime end = request.ForecastingDates[currentDay - 1];
                        days = currentDay;

                        // Parameters are cleared because the same command object is reused for
                        // every run.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier).Value = (Guid)request.DeviceID;
                        cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime).Value = start;
                        cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime).Value = end;
                        cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int).Value = (int)request.LowTimeInterval;
                        cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int).Value = (int)request.HighTimeInterval;
                        cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int).Value = (int)request.ReportPeriodInterval;
                        // The result sets are read in a fixed order: per-interval rows first, then
                        // a single calls-answered row, then a single talk-time row, and on the
                        // first run three service-target sets.
                        SqlDataReader reader = cmd.ExecuteReader();
                        if (reader != null)
                        {
                            // The weekday counts are added only once the reader exists, so they
                            // always match the runs whose data was summed.
                            mondayCount=mondayCount+MondayCheckNum;
                            tuesdayCount=tuesdayCount+TuesdayCheckNum;
                            wednesdayCount=wednesdayCount+WednesdayCheckNum;
                            thursdayCount=thursdayCount+ThursdayCheckNum;
                            fridayCount=fridayCount+FridayCheckNum;
                            saturdayCount=saturdayCount+SaturdayCheckNum;
                            sundayCount=sundayCount+SundayCheckNum;

                            // Only weekdays that actually appear in this run contribute their
                            // columns. Data for weekdays outside the run is replaced by 0 or left
                            // out of the running sums.
                            fillHistoricalCallDataTable(reader, temporaryTable,
                                                        (MondayCheckNum > 0),
                                                        (TuesdayCheckNum > 0),
                                                        (WednesdayCheckNum > 0),
                                                        (ThursdayCheckNum > 0),
                                                        (FridayCheckNum > 0),
                                                        (SaturdayCheckNum > 0),
                                                        (SundayCheckNum > 0));




                            // The second result set holds one row of calls answered per weekday. A
                            // weekday absent from the run adds nothing.
                            reader.NextResult();
                            if (reader.Read())
                            {
                                CallsAnsweredMondayCount += ((MondayCheckNum > 0) ? Convert.ToInt32(reader["Monday_CallsAnswered"]) : 0);
                                CallsAnsweredTuesdayCount += ((TuesdayCheckNum > 0) ? Convert.ToInt32(reader["Tuesday_CallsAnswered"]) : 0);
                                CallsAnsweredWednesdayCount += ((WednesdayCheckNum > 0) ? Convert.ToInt32(reader["Wednesday_CallsAnswered"]) : 0);
                                CallsAnsweredThursdayCount += ((ThursdayCheckNum > 0) ? Convert.ToInt32(reader["Thursday_CallsAnswered"]) : 0);
                                CallsAnsweredFridayCount += ((FridayCheckNum > 0) ? Convert.ToInt32(reader["Friday_CallsAnswered"]) : 0);
                                CallsAnsweredSaturdayCount += ((SaturdayCheckNum > 0) ? Convert.ToInt32(reader["Saturday_CallsAnswered"]) : 0);
                                CallsAnsweredSundayCount += ((SundayCheckNum > 0) ? Convert.ToInt32(reader["Sunday_CallsAnswered"]) : 0);
                            }

                            // The third result set holds one row of total talk time per weekday.
                            // It is gated the same way and later divided by the calls-answered
                            // totals.
                            reader.NextResult();
                            if (reader.Read())
                            {
                                TalkTimeMondayAverage += ((MondayCheckNum > 0) ? Convert.ToInt32(reader["Monday_TotalTalkTime"]) : 0);
                                TalkTimeTuesdayAverage += ((TuesdayCheckNum > 0) ? Convert.ToInt32(reader["Tuesday_TotalTalkTime"]) : 0);
                                TalkTimeWednesdayAverage += ((WednesdayCheckNum > 0) ? Convert.ToInt32(reader["Wednesday_TotalTalkTime"]) : 0);
                                TalkTimeThursdayAverage += ((ThursdayCheckNum > 0) ? Convert.ToInt32(reader["Thursday_TotalTalkTime"]) : 0);
                                TalkTimeFridayAverage += ((FridayCheckNum > 0) ? Convert.ToInt32(reader["Friday_TotalTalkTime"]) : 0);
                                TalkTimeSaturdayAverage += ((SaturdayCheckNum > 0) ? Convert.ToInt32(reader["Saturday_TotalTalkTime"]) : 0);
                                TalkTimeSundayAverage += ((SundayCheckNum > 0) ? Convert.ToInt32(reader["Sunday_TotalTalkTime"]) : 0);
                            }


                            // The service-target result sets are read only on the first run. Later
                            // runs close the reader without reading them.
                            if (!hasSLData)
                            {
                                DSForecasting.ServiceTargetsRow SLrow;
                                if (response.DSForecasting.ServiceTargets.Rows.Count < 1)
                                {
                                    SLrow = response.DSForecasting.ServiceTargets.NewServiceTargetsRow();
                                }
                                else
                                {
                                    SLrow = response.DSForecasting.ServiceTargets.Rows[0] as DSForecasting.ServiceTargetsRow;
                                }

                                // The service level, its percentage and the interval are each read
                                // from their own result set. An empty set sets both the original
                                // and adjusted values to zero.
                                reader.NextResult();
                                if (reader.Read())
                                {
                                    SLrow.Original_ServiceLevel = Convert.ToInt32(reader[0]);
                                    SLrow.Adjusted_ServiceLevel = Convert.ToInt32(reader[0]);
                                }
                                else
                                {
                                    SLrow.Original_ServiceLevel = 0;
                                    SLrow.Adjusted_ServiceLevel = 0;
                                }

                                reader.NextResult();
                                if (reader.Read())
                                {
                                    SLrow.Original_ServiceLevelPercentage = Convert.ToSingle(reader[0]);
                                    SLrow.Adjusted_ServiceLevelPercentage = Convert.ToSingle(reader[0]);
                                }
                                else
                                {
                                    SLrow.Original_ServiceLevelPercentage = 0.0f;
                                    SLrow.Adjusted_ServiceLevelPercentage = 0.0f;
                                }

                                reader.NextResult();
                                if (reader.Read())
                                {
                                    SLrow.Interval = Convert.ToInt32(reader["Interval"]);
                                }
                                else
                                {
                                    SLrow.Interval = 0;
                                }

                                // Agent efficiency and wrap-up are not read from the database.
                                // They start at the fixed values 100 and 15, with the adjusted
                                // copy equal to the original.
                                SLrow.Original_AgentEfficiency = Convert.ToSingle(100);
                                SLrow.Adjusted_AgentEfficiency = Convert.ToSingle(100);
                                SLrow.Original_WrapUp = 15;
                                SLrow.Adjusted_WrapUp = 15;

                                // A newly created row is still detached and must be added to the
                                // table. A row taken from the table is already in place.
                                if (SLrow.RowState == DataRowState.Detached)
                                {
                                    response.DSForecasting.ServiceTargets.AddServiceTargetsRow(SLrow);
                                }
                                hasSLData = true;
                            }
                        }
                        reader.Close();
                    }

                    // Each summed interval row is averaged per weekday. For example, 25 Monday
                    // calls over 2 requested Mondays gives 12.5, which averageOut rounds to even
                    // as 12. The adjusted values start as copies of the historical averages.
                    foreach (DataRow row in temporaryTable.Rows)
                    {
                        DSForecasting.HistoricalCallDataRow targetRow = response.DSForecasting.HistoricalCallData.NewHistoricalCallDataRow();

                        targetRow.StartTime = Convert.ToDateTime(row["StartTime"]);

                        targetRow.Monday_Historical_CallsOffered = averageOut(row["Monday_CallsOffered"], mondayCount);
                        targetRow.Monday_Historical_AgentsScheduled = averageOut(row["Monday_MannedAgents"], mondayCount);
                        targetRow.Monday_Adjusted_CallsOffered = targetRow.Monday_Historical_CallsOffered;
                        targetRow.Monday_Adjusted_AgentsScheduled = targetRow.Monday_Historical_AgentsScheduled;

                        targetRow.Tuesday_Historical_CallsOffered = averageOut(row["Tuesday_CallsOffered"], tuesdayCount);
                        targetRow.Tuesday_Historical_AgentsScheduled = averageOut(row["Tuesday_MannedAgents"], tuesdayCount);
                        targetRow.Tuesday_Adjusted_CallsOffered = targetRow.Tuesday_Historical_CallsOffered;
                        targetRow.Tuesday_Adjusted_AgentsScheduled = targetRow.Tuesday_Historical_AgentsScheduled;

                        targetRow.Wednesday_Historical_CallsOffered = averageOut(row["Wednesday_CallsOffered"], wednesdayCount);
                        targetRow.Wednesday_Historical_AgentsScheduled = averageOut(row["Wednesday_MannedAgents"], wednesdayCount);
                        targetRow.Wednesday_Adjusted_CallsOffered = targetRow.Wednesday_Historical_CallsOffered;
                        targetRow.Wednesday_Adjusted_AgentsScheduled = targetRow.Wednesday_Historical_AgentsScheduled;

                        targetRow.Thursday_Historical_CallsOffered = averageOut(row["Thursday_CallsOffered"], thursdayCount);
                        targetRow.Thursday_Historical_AgentsScheduled = averageOut(row["Thursday_MannedAgents"], thursdayCount);
                        targetRow.Thursday_Adjusted_CallsOffered = targetRow.Thursday_Historical_CallsOffered;
                        targetRow.Thursday_Adjusted_AgentsScheduled = targetRow.Thursday_Historical_AgentsScheduled;

                        targetRow.Friday_Historical_CallsOffered = averageOut(row["Friday_CallsOffered"], fridayCount);
                        targetRow.Friday_Historical_AgentsScheduled = averageOut(row["Friday_MannedAgents"], fridayCount);
                        targetRow.Friday_Adjusted_CallsOffered = targetRow.Friday_Historical_CallsOffered;
                        targetRow.Friday_Adjusted_AgentsScheduled = targetRow.Friday_Historical_AgentsScheduled;

                        targetRow.Saturday_Historical_CallsOffered = averageOut(row["Saturday_CallsOffered"], saturdayCount);
                        targetRow.Saturday_Historical_AgentsScheduled = averageOut(row["Saturday_MannedAgents"], saturdayCount);
                        targetRow.Saturday_Adjusted_CallsOffered = targetRow.Saturday_Historical_CallsOffered;
                        targetRow.Saturday_Adjusted_AgentsScheduled = targetRow.Saturday_Historical_AgentsScheduled;

                        targetRow.Sunday_Historical_CallsOffered = averageOut(row["Sunday_CallsOffered"], sundayCount);
                        targetRow.Sunday_Historical_AgentsScheduled = averageOut(row["Sunday_MannedAgents"], sundayCount);
                        targetRow.Sunday_Adjusted_CallsOffered = targetRow.Sunday_Historical_CallsOffered;
                        targetRow.Sunday_Adjusted_AgentsScheduled = targetRow.Sunday_Historical_AgentsScheduled;

                        response.DSForecasting.HistoricalCallData.AddHistoricalCallDataRow(targetRow);
                    }

                    DSForecasting.AverageTalkTimeRow avgTalkTimeRow = response.DSForecasting.AverageTalkTime.NewAverageTalkTimeRow();
                    // Average talk time is total talk time divided by calls answered. For example,
                    // 900 over 7 gives 128.57, which Convert.ToInt32 rounds to 129. A weekday with
                    // no answered calls gets 0.
                    avgTalkTimeRow.Monday_Historical_AverageTalkTime = ((CallsAnsweredMondayCount>0)?Convert.ToInt32((Convert.ToSingle(TalkTimeMondayAverage)/Convert.ToSingle(CallsAnsweredMondayCount))):0);
                    avgTalkTimeRow.Tuesday_Historical_AverageTalkTime = ((CallsAnsweredTuesdayCount>0) ? Convert.ToInt32((Convert.ToSingle(TalkTimeTuesdayAverage) / Convert.ToSingle(CallsAnsweredTuesdayCount))):0);
                    avgTalkTimeRow.Wednesday_Historical_AverageTalkTime = ((CallsAnsweredWednesdayCount>0) ? Convert.ToInt32((Convert.ToSingle(TalkTimeWednesdayAverage) / Convert.ToSingle(CallsAnsweredWednesdayCount))):0);
                    avgTalkTimeRow.Thursday_Historical_AverageTalkTime = ((CallsAnsweredThursdayCount>0) ? Convert.ToInt32((Convert.ToSingle(TalkTimeThursdayAverage) / Convert.ToSingle(CallsAnsweredThursdayCount))):0);
                    avgTalkTimeRow.Friday_Historical_AverageTalkTime = ((CallsAnsweredFridayCount>0) ? Convert.ToInt32((Convert.ToSingle(TalkTimeFridayAverage) / Convert.ToSingle(CallsAnsweredFridayCount))):0);
                    avgTalkTimeRow.Saturday_Historical_AverageTalkTime = ((CallsAnsweredSaturdayCount>0) ? Convert.ToInt32((Convert.ToSingle(TalkTimeSaturdayAverage) / Convert.ToSingle(CallsAnsweredSaturdayCount))):0);
                    avgTalkTimeRow.Sunday_Historical_AverageTalkTime = ((CallsAnsweredSundayCount>0) ? Convert.ToInt32((Convert.ToSingle(TalkTimeSundayAverage) / Convert.ToSingle(CallsAnsweredSundayCount))):0);
                    avgTalkTimeRow.Monday_Adjusted_AverageTalkTime = avgTalkTimeRow.Monday_Historical_AverageTalkTime;
                    avgTalkTimeRow.Tuesday_Adjusted_AverageTalkTime = avgTalkTimeRow.Tuesday_Historical_AverageTalkTime;
                    avgTalkTimeRow.Wednesday_Adjusted_AverageTalkTime = avgTalkTimeRow.Wednesday_Historical_AverageTalkTime;
                    avgTalkTimeRow.Thursday_Adjusted_AverageTalkTime = avgTalkTimeRow.Thursday_Historical_AverageTalkTime;
                    avgTalkTimeRow.Friday_Adjusted_AverageTalkTime = avgTalkTimeRow.Friday_Historical_AverageTalkTime;
                    avgTalkTimeRow.Saturday_Adjusted_AverageTalkTime = avgTalkTimeRow.Saturday_Historical_AverageTalkTime;
                    avgTalkTimeRow.Sunday_Adjusted_AverageTalkTime = avgTalkTimeRow.Sunday_Historical_AverageTalkTime;
                    response.DSForecasting.AverageTalkTime.AddAverageTalkTimeRow(avgTalkTimeRow);

                    // The schedule codes and names fill SchedNameCode. The command's type is left
                    // at its default, so the procedure name is sent as command text.
                    cmd = new SqlCommand("proc_CCS_GetAllFromtblCCS_Schedule", conn);
                    cmd.Parameters.Clear();
                    SqlDataReader reader2 = cmd.ExecuteReader();
                    if (reader2 != null)
                    {
                        while (reader2.Read())
                        {
                            // Column 0 is read as the schedule GUID and column 1 as its name.
                            response.DSForecasting.SchedNameCode.AddSchedNameCodeRow(reader2.GetGuid(0), reader2.GetString(1));
                        }
                        reader2.Close();
                    }
                }

            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "GetForecastingHistoricalData failed {0}", e);
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            // This runs even after an error, so the returned dataset never carries pending row
            // changes, whether it is complete or partial.
            response.DSForecasting.AcceptChanges();
            return response;
        }

        /// <summary>
        /// Create a temporary data table that will be used to do some quick calculations...
        /// We should get rid of this when we aggregated the data handling in the forecasting
        /// </summary>
        /// <returns></returns>
        private DataTable createTemporaryHistoricalCallDataTable()
        {
            // A scratch table of per-day calls offered and manned agents, keyed by interval start
            // time, used to build the sums before averaging.
            DataTable oScheduleDataTable = new DataTable("TemporaryHistoricalCall");

            DataColumn oDataCol = oScheduleDataTable.Columns.Add("StartTime", typeof(DateTime));
            oScheduleDataTable.Columns.Add("Monday_CallsOffered", typeof(Int32));
            oScheduleDataTable.Columns.Add("Monday_MannedAgents", typeof(float));
            oScheduleDataTable.Columns.Add("Tuesday_CallsOffered", typeof(Int32));
            oScheduleDataTable.Columns.Add("Tuesday_MannedAgents", typeof(float));
            oScheduleDataTable.Columns.Add("Wednesday_CallsOffered", typeof(Int32));
            oScheduleDataTable.Columns.Add("Wednesday_MannedAgents", typeof(float));
            oScheduleDataTable.Columns.Add("Thursday_CallsOffered", typeof(Int32));
            oScheduleDataTable.Columns.Add("Thursday_MannedAgents", typeof(float));
            oScheduleDataTable.Columns.Add("Friday_CallsOffered", typeof(Int32));
            oScheduleDataTable.Columns.Add("Friday_MannedAgents", typeof(float));
            oScheduleDataTable.Columns.Add("Saturday_CallsOffered", typeof(Int32));
            oScheduleDataTable.Columns.Add("Saturday_MannedAgents", typeof(float));
            oScheduleDataTable.Columns.Add("Sunday_CallsOffered", typeof(Int32));
            oScheduleDataTable.Columns.Add("Sunday_MannedAgents", typeof(float));

            // The primary key on StartTime lets Rows.Find locate the existing row for an interval,
            // so results from different runs merge instead of duplicating.
            oScheduleDataTable.PrimaryKey = new DataColumn[] { oDataCol };
            return oScheduleDataTable;
        }

        /// <summary>
        /// Reads the per-interval result set. A new StartTime adds a row, with zeros for inactive
        /// weekdays; an existing StartTime adds the active weekdays' values to the sums.
        /// </summary>
        private void fillHistoricalCallDataTable(SqlDataReader reader, DataTable table, bool bMonday, bool bTuesday, bool bWednesday, bool bThursday, bool bFriday, bool bSaturday, bool bSunday)
        {
            // The lock on the instance lets only one thread at a time run this method on the same
            // service object.
            lock (this)
            {
                while (reader.Read())
                {
                    DateTime storedTime = Convert.ToDateTime(reader["starttime"]);
                    DataRow row = table.Rows.Find(storedTime);

                    if (row == null)
                    {
                        // Inactive weekdays are stored as 0, so a later run where that weekday is
                        // active can add to a numeric value.
                        row = table.NewRow();
                        row["StartTime"] = reader["starttime"];

                        row["Monday_CallsOffered"] = bMonday ? reader["Monday_CallsOffered"] : 0;
                        row["Monday_MannedAgents"] = bMonday ? reader["Monday_MannedAgents"] : 0;

                        row["Tuesday_CallsOffered"] = bTuesday ? reader["Tuesday_CallsOffered"] : 0;
                        row["Tuesday_MannedAgents"] = bTuesday ? reader["Tuesday_MannedAgents"] : 0;

                        row["Wednesday_CallsOffered"] = bWednesday ? reader["Wednesday_CallsOffered"] : 0;
                        row["Wednesday_MannedAgents"] = bWednesday ? reader["Wednesday_MannedAgents"] : 0;

                        row["Thursday_CallsOffered"] = bThursday ? reader["Thursday_CallsOffered"] : 0;
                        row["Thursday_MannedAgents"] = bThursday ? reader["Thursday_MannedAgents"] : 0;

                        row["Friday_CallsOffered"] = bFriday ? reader["Friday_CallsOffered"] : 0;
                        row["Friday_MannedAgents"] = bFriday ? reader["Friday_MannedAgents"] : 0;

                        row["Saturday_CallsOffered"] = bSaturday ? reader["Saturday_CallsOffered"] : 0;
                        row["Saturday_MannedAgents"] = bSaturday ? reader["Saturday_MannedAgents"] : 0;

                        row["Sunday_CallsOffered"] = bSunday ? reader["Sunday_CallsOffered"] : 0;
                        row["Sunday_MannedAgents"] = bSunday ? reader["Sunday_MannedAgents"] : 0;

                        table.Rows.Add(row);
                    }
                    else
                    {
                        // Only active weekdays are added. Calls offered are summed as integers and
                        // manned agents as floats.
                        if (bMonday)
                        {
                            row["Monday_CallsOffered"] = Convert.ToInt32(row["Monday_CallsOffered"]) + Convert.ToInt32(reader["Monday_CallsOffered"]);
                            row["Monday_MannedAgents"] = Convert.ToSingle(row["Monday_MannedAgents"]) + Convert.ToSingle(reader["Monday_MannedAgents"]);
                        }
                        if (bTuesday)
                        {
                            row["Tuesday_CallsOffered"] = Convert.ToInt32(row["Tuesday_CallsOffered"]) + Convert.ToInt32(reader["Tuesday_CallsOffered"]);
                            row["Tuesday_MannedAgents"] = Convert.ToSingle(row["Tuesday_MannedAgents"]) + Convert.ToSingle(reader["Tuesday_MannedAgents"]);
                        }
                        if (bWednesday)
                        {
                            row["Wednesday_CallsOffered"] = Convert.ToInt32(row["Wednesday_CallsOffered"]) + Convert.ToInt32(reader["Wednesday_CallsOffered"]);
                            row["Wednesday_MannedAgents"] = Convert.ToSingle(row["Wednesday_MannedAgents"]) + Convert.ToSingle(reader["Wednesday_MannedAgents"]);
                        }
                        if (bThursday)
                        {
                            row["Thursday_CallsOffered"] = Convert.ToInt32(row["Thursday_CallsOffered"]) + Convert.ToInt32(reader["Thursday_CallsOffered"]);
                            row["Thursday_MannedAgents"] = Convert.ToSingle(row["Thursday_MannedAgents"]) + Convert.ToSingle(reader["Thursday_MannedAgents"]);
                        }
                        if (bFriday)
                        {
                            row["Friday_CallsOffered"] = Convert.ToInt32(row["Friday_CallsOffered"]) + Convert.ToInt32(reader["Friday_CallsOffered"]);
                            row["Friday_MannedAgents"] = Convert.ToSingle(row["Friday_MannedAgents"]) + Convert.ToSingle(reader["Friday_MannedAgents"]);
                        }
                        if (bSaturday)
                        {
                            row["Saturday_CallsOffered"] = Convert.ToInt32(row["Saturday_CallsOffered"]) + Convert.ToInt32(reader["Saturday_CallsOffered"]);
                            row["Saturday_MannedAgents"] = Convert.ToSingle(row["Saturday_MannedAgents"]) + Convert.ToSingle(reader["Saturday_MannedAgents"]);
                        }
                        if (bSunday)
                        {
                            row["Sunday_CallsOffered"] = Convert.ToInt32(row["Sunday_CallsOffered"]) + Convert.ToInt32(reader["Sunday_CallsOffered"]);
                            row["Sunday_MannedAgents"] = Convert.ToSingle(row["Sunday_MannedAgents"]) + Convert.ToSingle(reader["Sunday_MannedAgents"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rounds total divided by count to a whole number, using the default round-half-to-even
        /// rule, so 12.5 becomes 12 and 13.5 becomes 14. A count of zero or less returns 0 instead
        /// of dividing.
        /// </summary>
        private int averageOut(object total, int count)
        {
            if (count <= 0)
            {
                return 0;
            }
            return Convert.ToInt32(Math.Round(Convert.ToSingle(total) / ((float)(count)), 0));
        }

        /// <summary>
        /// Writes mail and print states back for distributed reports. Nothing runs unless the
        /// dataset has changes.
        /// </summary>
        public UpdateDistributedReportsResponse UpdateDistributedReports(UpdateDistributedReportsRequest request)
        {
            UpdateDistributedReportsResponse response = new UpdateDistributedReportsResponse();
            try
            {
                if (request.Reports.HasChanges())
                {
                    Cmd_proc_ReportingService_UpdateDistributedReports cmd = new Cmd_proc_ReportingService_UpdateDistributedReports();
                    // Every row of the table is sent, not just the modified ones, and each call
                    // passes the row's key with both state values.
                    foreach (DSReportsForDistribution.proc_ReportingService_GetNextReportsForDistributionRow row in request.Reports.proc_ReportingService_GetNextReportsForDistribution)
                    {
                        cmd.PIn_FKReport = row.Pkey;
                        cmd.PIn_FKMailState = row.ExcelDistFKMailState;
                        cmd.PIn_FKPrintState = row.ExcelDistFKPrintState;
                        cmd.Execute();
                    }
                    // The request dataset is marked as saved after all updates succeed. If any
                    // update throws, the changes stay pending.
                    request.Reports.AcceptChanges();
                }
                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Runs the login procedure for a user and builds a ReportIdentity, including its SMTP
        /// settings, from the first returned row.
        /// </summary>
        private ReportIdentity LoadDistributionUser(string user, string pass)
        {
            Cmd_proc_LoginUser loginCmd = new Cmd_proc_LoginUser();
            loginCmd.PIn_sUsername = user;
            loginCmd.PIn_sPassword = pass;
            DataSet ds = loginCmd.ExecuteDataSet();
            ReportIdentity account = new ReportIdentity();

            SMTPServer smtpServer = new SMTPServer();
            // If no row comes back, this line throws. The exception reaches GetDistributionUsers'
            // catch and stops that whole listing.
            DataRow dr = ds.Tables[0].Rows[0];
           
            account.Name = user;
            // Each nullable column is copied only when it holds a value, so properties for missing
            // columns keep the defaults of ReportIdentity and SMTPServer.
            account.Email = (dr["EmailAddress"] != DBNull.Value) ? (string)dr["EmailAddress"] : null;
            if (dr["LastName"] != DBNull.Value)
                account.LastName = (string)dr["LastName"];

            if (dr["UserKey"] != DBNull.Value)
                account.UserID = (System.Guid)dr["UserKey"];

            if (dr["PrintLocally"] != DBNull.Value)
                account.PrintLocally = (bool)dr["PrintLocally"];

            if (dr["PreferredPrinter"] != DBNull.Value)
                account.PreferredPrinter = (string)dr["PreferredPrinter"];

            if (dr["UseEmpEmailForReportDistribution"] != DBNull.Value)
                account.UseEmpEmailForReportDistribution = (int)dr["UseEmpEmailForReportDistribution"];

            #region SMTP PArsing

            // The SMTP columns come from the same login row, and the SMTPServer built from them is
            // attached to the account at the end.
            if (dr["SMTP_PKEY"] != DBNull.Value)
                smtpServer.SMTPKey = (System.Guid)dr["SMTP_PKEY"];

            if (dr["SMTP_PORT"] != DBNull.Value)
                smtpServer.SMTPPort = (int)dr["SMTP_PORT"];

            if (dr["SMTP_SERVER"] != DBNull.Value)
                smtpServer.SMTPServerName = (string)dr["SMTP_SERVER"];

            if (dr["SMTP_SSL_ENABLED"] != DBNull.Value)
                smtpServer.SMTPEnableSSL = (bool)dr["SMTP_SSL_ENABLED"];

            if (dr["SMTP_USER"] != DBNull.Value)
                smtpServer.SMTPUsername = (string)dr["SMTP_USER"];

            if (dr["SMTP_PASSWORD"] != DBNull.Value)
                smtpServer.SMTPPassword = (string)dr["SMTP_PASSWORD"];

            if (dr["SMTP_FROM_ADDRESS"] != DBNull.Value)
                smtpServer.SMTPFromEmailAddress = (string)dr["SMTP_FROM_ADDRESS"];

            if (dr["SMTP_IS_DEFAULT"] != DBNull.Value)
                smtpServer.SMTPIsDefault = (bool)dr["SMTP_IS_DEFAULT"];

            account.SMTPServer = smtpServer;
            #endregion

            return account;
        }

        /// <summary>
        /// Loads every employee account listed in the site configuration as a distribution user. A
        /// successful result is cached.
        /// </summary>
        public GetDistributionUsersResponse GetDistributionUsers(GetDistributionUsersRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request cannot be null");
            }

            // The cache key is the request type's full name, so all requests share a single cached
            // entry whatever their content. A hit returns immediately.
            GetDistributionUsersResponse response = MemoryCacheProvider.Instance.Get(request.GetType().FullName) as GetDistributionUsersResponse;

            if (response != null)
            {
                return response;
            }

            response = new GetDistributionUsersResponse();

            try
            {
                // The site configuration is synced through ConfigSvc and converted to a dataset.
                // Each employee row's login name and password drive one LoadDistributionUser call.
                DSYourSite dsSite = ConfigSvc.SyncYourSite(new SyncYourSiteRequest()).ConvertToDataSet();
                List<ReportIdentity> alUsers = new List<ReportIdentity>();
                for (int i = 0; i < dsSite.tblConfig_Attributes_User_Employee.Rows.Count; i++)
                {
                    DSYourSite.tblConfig_Attributes_User_EmployeeRow dr = (DSYourSite.tblConfig_Attributes_User_EmployeeRow)dsSite.tblConfig_Attributes_User_Employee.Rows[i];

                    ReportIdentity account = LoadDistributionUser(dr.LoginUserName, dr.Password);

                    alUsers.Add(account);
                }
                response.Users = alUsers;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            finally
            {
                // Only an error-free response is cached, so a failed load is retried on the next
                // call.
                if(!response.HasErrors)
                {
                    MemoryCacheProvider.Instance.Insert(request.GetType().FullName, response);
                }
            }
            return response;
        }

      
            /// <summary>
            /// Lists each calendar day that has stored forecast data for a schedule, one entry per
            /// day, in the order the procedure returns them.
            /// </summary>
            public GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule(GetDaysWithStoredForecastDataForScheduleRequest request)
        {
            GetDaysWithStoredForecastDataForScheduleResponse response = new GetDaysWithStoredForecastDataForScheduleResponse();
            try
            {
                
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand("proc_CCS_GetForecastDataByDate", conn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;


                    cmd.Parameters.Clear();
                    // The range runs from a fixed early date to SqlDateTime's maximum, which
                    // covers every stored row for the schedule.
                    cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime).Value = new DateTime(1900,1,1,0,0,0);
                    cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime).Value = SqlDateTime.MaxValue.Value;
                    cmd.Parameters.Add("@SchedCode", System.Data.SqlDbType.UniqueIdentifier).Value = (Guid)request.Schedule;

                    SqlDataReader reader=cmd.ExecuteReader();
                    if(reader!=null)
                    {
                        ArrayList arList = new ArrayList();
                        while (reader.Read())
                        {
                            // Column 1 is taken as the row's start time and cut to midnight, so
                            // all rows for one day collapse into a single date.
                            DateTime sttm = reader.GetDateTime(1);
                            DateTime tempDate = new DateTime(sttm.Year, sttm.Month, sttm.Day,0,0,0);
                            // Contains scans the whole list, which removes duplicate days but
                            // costs time proportional to the list size for each row.
                            if (!arList.Contains(tempDate))
                            {
                                arList.Add(tempDate);
                            }
                        }
                        reader.Close();
                        DateTime[] arrDT = new DateTime[arList.Count];
                        arList.CopyTo(arrDT);
                        response.Days=arrDT;
                    }
                }

            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public StoreForecastDataResponse StoreForecastData(StoreForecastDataRequest request)
        {
            StoreForecastDataResponse response = new StoreForecastDataResponse();
            try
            {
                // during flowback, can have duplicate dates
                request.DSForecasting.EnforceConstraints = true;
            }
            catch (ConstraintException )
            {
                // this can happen if a call just falls after midnight, wait to the time has been stored - then remove offending row
                for (int i = request.DSForecasting.ForecastedData.Count - 1; i > -1; i--)
                {
                    // Walking backwards, the first row whose start is after its end is deleted,
                    // and the loop then stops. At most one offending row is removed before saving.
                    DSForecasting.ForecastedDataRow oRow = (DSForecasting.ForecastedDataRow)request.DSForecasting.ForecastedData[i];
                    if (oRow.STARTDT > oRow.ENDDT)
                    {
                        oRow.Delete();
                        break;
                    }
                }
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    SqlDataAdapter da = new SqlDataAdapter();
                    SqlCommand cmd = new SqlCommand();
                    // Ignore lets the adapter skip unmapped tables and columns instead of failing,
                    // so only ForecastedData and its four mapped columns take part.
                    da.MissingMappingAction = MissingMappingAction.Ignore;
                    da.MissingSchemaAction = MissingSchemaAction.Ignore;
                    // Insert and update share one procedure, which receives the same four
                    // parameters either way.
                    da.InsertCommand = cmd;
                    da.UpdateCommand = cmd;
                    da.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { 
                        new System.Data.Common.DataTableMapping("Table", "ForecastedData", new System.Data.Common.DataColumnMapping[] { 
                            new System.Data.Common.DataColumnMapping("SCHEDNAMECODE", "SCHEDNAMECODE"), 
                            new System.Data.Common.DataColumnMapping("STARTDT", "STARTDT"), 
                            new System.Data.Common.DataColumnMapping("ENDDT", "ENDDT"), 
                            new System.Data.Common.DataColumnMapping("NUMPEOPLE", "NUMPEOPLE")
                        })
                    });
                    cmd.CommandText = "[proc_CCS_InsertUpdateForecastData]";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Connection = conn;
                    cmd.CommandTimeout = 300;
                    // Each parameter names its source column, so the adapter fills it from the row
                    // being saved.
                    cmd.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 0x10, "SCHEDNAMECODE"));
                    cmd.Parameters.Add(new SqlParameter("@StartDateTime", System.Data.SqlDbType.DateTime, 8, "STARTDT"));
                    cmd.Parameters.Add(new SqlParameter("@EndDateTime", System.Data.SqlDbType.DateTime, 8, "ENDDT"));
                    cmd.Parameters.Add(new SqlParameter("@ForecastCount", System.Data.SqlDbType.Int, 4, "NUMPEOPLE"));
                    cmd.UpdatedRowSource = System.Data.UpdateRowSource.OutputParameters;
                    // Update sends every added and modified row through the shared command. The
                    // returned count is not used.
                    int num = da.Update(request.DSForecasting);

                    // Fire a 'forecast updated' event
                    Guid schedule = request.DSForecasting.ForecastedData[0].SCHEDNAMECODE;
                    // The event covers whole days from the first row's start date through the day
                    // after the last row's start date. For example, rows from day D to day D+2
                    // give a range of D to D+3 at midnight. An empty table throws here and is
                    // reported as an error.
                    DateTime start = request.DSForecasting.ForecastedData[0].STARTDT.Date;
                    DateTime end = request.DSForecasting.ForecastedData[request.DSForecasting.ForecastedData.Count - 1].STARTDT.Date.AddDays(1);
                    // Event failures are caught and logged inside the helper, so they do not mark
                    // the store as failed.
                    FireForecastDataChanged(schedule, start, end);
                }
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Responsibility:  Retrieves the flexible reports.
        /// Parameter(s):    GetFlexibleReportsRequest
        /// Returns:        GetFlexibleReportsResponse with all matching rows.
        /// </summary>
        public GetFlexibleReportsResponse GetFlexibleReports(GetFlexibleReportsRequest request)
        {
            // An empty creator means every flexible report is returned; otherwise only that
            // creator's reports are returned. Both queries fill tblFlexibleReports.
            GetFlexibleReportsResponse response = new GetFlexibleReportsResponse();
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Clear();

                        if (request.Creator.Equals(Guid.Empty))
                        {
                            cmd.CommandText = "usp_SelecttblFlexibleReportsAll";
                        }
                        else
                        {
                            cmd.CommandText = "proc_ReportingService_GetFlexibleReportsForUser";
                            cmd.Parameters.Add("@FKCreator", System.Data.SqlDbType.UniqueIdentifier).Value = request.Creator;
                        }
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(response.Reports, response.Reports.tblFlexibleReports.TableName);

                    }
                }

            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// An empty RDL report key returns all RDL reports; otherwise only the matching one.
        /// getReportProperties relies on the single-report form.
        /// </summary>
        public GetRDLReportsResponse GetRDLReports(GetRDLReportsRequest request)
        {
            GetRDLReportsResponse response = new GetRDLReportsResponse();
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Clear();

                        if (request.RDLReport.Equals(Guid.Empty))
                        {
                            cmd.CommandText = "proc_GetALLRDLReports";
                        }
                        else
                        {
                            cmd.CommandText = "proc_GetRDLReports";
                            cmd.Parameters.Add("Pkey", System.Data.SqlDbType.UniqueIdentifier).Value = request.RDLReport;
                        }
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        // Constraints are switched off so rows from either procedure load even if
                        // they do not satisfy the typed table's keys.
                        response.Reports.EnforceConstraints = false;
                        da.Fill(response.Reports, response.Reports.tblRDL_Reports.TableName);

                    }
                }

            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Helper method used to convert a list of node families
        /// to a comma separated string of their numeric values
        /// </summary>
        private static string ConvertToStringArray(List<NodeFamilies> familyTypes)
        {
            // Joins the numeric values of the node families with commas. For example, families
            // with values 3 and 7 give "3,7". An empty list gives an empty string, and a value
            // outside the range of a short throws.
            string result = String.Empty;
            int fam = 0;

            if (familyTypes.Count == 0)
                return string.Empty;

            int count = familyTypes.Count;
            short val = Convert.ToInt16(familyTypes[fam++]);
            result = val.ToString();

            while (fam < count)
            {
                result = string.Format("{0},{1}", result, Convert.ToInt16(familyTypes[fam++]).ToString());
            }

            return result;
        }

        public GetFriendlyDevicesForReportsResponse GetFriendlyDevicesForReports(GetFriendlyDevicesForReportsRequest request)
        {
            GetFriendlyDevicesForReportsResponse response = new GetFriendlyDevicesForReportsResponse();
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;

                        // Outside call accounting, the query is built as text against
                        // vw_DisplayDevices. The "1=1" base lets each optional filter start with
                        // AND.
                        if (!request.IsCallAccounting)
                        {
                            string query = string.Empty;


                            query = string.Format("select * from vw_DisplayDevices where 1=1 ");
                            if (request.DeviceType != null && request.DeviceType.Count > 0)
                            {
                                // The IN list text is taken from the request's ToString, so that
                                // method must return a parenthesized list of device-type values.
                                query = string.Format("{0} AND FKDeviceType in {1}", query, request.ToString());
                            }

                            if (request.FamilyNodeType != null && request.FamilyNodeType.Count > 0)
                            {
                                // Node families are added through ConvertToStringArray inside
                                // parentheses. For example, families 3 and 7 produce "FKNodeFamily
                                // in (3,7)".
                                query = string.Format("{0} AND FKNodeFamily in ({1})", query,
                                                            ConvertToStringArray(request.FamilyNodeType));
                            }
                            // The query is never empty at this point, so the Reporting ordering is
                            // always applied.
                            if (query.Length > 0)
                            {
                                query = string.Format("{0} order by Reporting", query);
                            }
                            cmd.CommandText = query;
                            cmd.CommandType = System.Data.CommandType.Text;
                        }
                        else
                        {
                            //tblDevices which is the name of the table we are filling is created in the procedure, so we don't do it.
                            cmd.CommandText = "proc_Reporting_GetSecureDevices";
                            // Only the first requested device type is sent, so a null or empty
                            // list throws here and is reported as an error.
                            cmd.Parameters.Add(new SqlParameter("@DeviceType", request.DeviceType[0]));
                            cmd.Parameters.Add(new SqlParameter("@User", request.UserId));
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        }

                        SqlDataAdapter daRDL = new SqlDataAdapter(cmd);
                        // Both branches fill tblDevices of the response dataset, whichever query
                        // produced the rows.
                        daRDL.Fill(response.Devices, response.Devices.tblDevices.TableName);
                    }
                }

            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Runs every query of an RDL report and returns one table per dataset, named after it.
        /// Exceptions are not caught here, so they reach the caller.
        /// </summary>
        public LoadReportDataResponse LoadReportData(LoadReportDataRequest request)
        {
            DataSet results = new DataSet();
            bool hasNoData = false;
            using (SqlConnection SQLCon = jaltaRen.DataAccess.ConnectionUtilty.CreateConnection())
            {
                foreach (DataSets ds in request.RDLDataSets)
                {
                    using (SqlCommand SQLCom = SQLCon.CreateCommand())
                    {
                        SQLCom.Connection = SQLCon;

                        DataTable tempTable = new DataTable(ds.Name);
                        SQLCom.CommandText = ds.Query.CommandText;
                        // Only StoredProcedure is mapped to the stored-procedure type; every other
                        // RDL command type runs as text.
                        SQLCom.CommandType = ds.Query.CommandType == jaltaRen.RDL.CommandType.StoredProcedure ? System.Data.CommandType.StoredProcedure : System.Data.CommandType.Text;
                        // The timeout comes from the request, so long reports can extend it per
                        // call.
                        SQLCom.CommandTimeout = request.SqlCommandTimeOut;
                        foreach (QueryParameters p in ds.Query.QueryParameters)
                        {
                            // Every "@" is stripped from the name, and the change is written back
                            // to the request's parameter object, so later use of that name sees it
                            // without the prefix.
                            if (p.Name.StartsWith("@"))
                            {
                                p.Name = p.Name.Replace("@", "");
                            }
                            // The value is resolved from the report parameters by getQueryValue,
                            // which also supplies defaults for known names missing from the list.
                            SQLCom.Parameters.Add(new SqlParameter(p.Name, getQueryValue(p.Name, request.ReportParameters)));
                        }
                        SqlDataAdapter adapter = new SqlDataAdapter(SQLCom);

                        adapter.Fill(tempTable);
                        // A query whose text mentions "answeringpoints", in any case, is checked
                        // for real data. The flag is reassigned for each such query, so when
                        // several match, the last one decides.
                        if (SQLCom.CommandText.ToLower().Contains("answeringpoints"))
                        {
                            hasNoData = CheckNoData(tempTable, request.ReportItems);
                            if (hasNoData)
                            {
                                tempTable.Rows.Clear();
                            }
                        }
                        results.Tables.Add(tempTable);
                    }
                }
            }
            // If that check found no data, the whole result is replaced by null, not just the
            // emptied table.
            if (hasNoData)
            {
                results = null;
            }
            return new LoadReportDataResponse(results);
        }

        /// <summary>
        /// Returns true when the table is empty, or when no report item of the form
        /// "=Fields!Name.Value" points to a column whose first-row value has non-blank text. For
        /// example, "=Fields!Calls.Value" checks column "Calls".
        /// </summary>
        private bool CheckNoData(DataTable table, List<ReportItem> items)
        {
            if (table.Rows.Count == 0)
            {
                return true;
            }
            bool hasNoData = true;
            string colName=string.Empty;
            for (int i=0; i<items.Count; i++)
            {
                // Only field-expression items are considered. Other item values, and names that
                // are not columns of the table, leave the result unchanged.
                if (items[i].Value.StartsWith("=Fields!"))
                {
                    colName = items[i].Value.Replace("=Fields!", "").Replace(".Value", "");
                    if (table.Columns.Contains(colName))
                    {
                        // Only the first row is examined. A value of whitespace or DBNull counts
                        // as no data.
                        if (table.Rows[0][colName].ToString().Trim().Length > 0)
                        {
                            hasNoData = false;
                            // Don't operate past the column length.  
                            // We don't care if additional data exists.  We just care that there is in fact data.
                            i = items.Count + 1;
                        }
                    }
                }
            }

            return hasNoData;
        }

        /// <summary>
        /// Finds the report parameter with the given name and converts its value for SQL. Date-like
        /// names become formatted date text and device keys become normalized GUID text.
        /// </summary>
        private object getQueryValue(string parmName, Parameters specs)
        {
            Trace.WriteLine("Looking for parmName " + parmName);
            string outputValue = string.Empty;
            ReportParameter param = specs.Find(parmName);
            if (param != null)
            {
                Trace.WriteLine("Looking for value in the parameter list" + param.Value);

                // Any name containing STARTDATE or ENDDATE, in any case, is parsed from the
                // yyyyMMdd-style value and sent as "yyyyMMdd HH:mm:ss" text with a midnight time.
                if (parmName.ToUpper().Contains("STARTDATE") || parmName.ToUpper().Contains("ENDDATE"))
                {
                    outputValue = getDate(param.Value).ToString("yyyyMMdd HH:mm:ss");
                }
                else if (parmName.ToUpper().StartsWith("FKDEVICE_"))
                {
                    // The GUID is parsed and reformatted, so a malformed device key throws and
                    // ends LoadReportData.
                    outputValue = new Guid(param.Value).ToString();
                }
                else
                {
                    outputValue = param.Value;
                }
            }
            else
            {
                // Missing parameters fall back to defaults. The prefix check here is
                // case-sensitive, unlike the uppercase check used when the parameter exists, and a
                // device key falls back to the empty Guid in text form.
                if (parmName.StartsWith("FKDevice_"))
                {
                    Guid emptyGuid = Guid.Empty;
                    outputValue = emptyGuid.ToString();
                }
                // Missing IncludeDays, FKLowTimeInterval, FKHighTimeInterval and
                // FKReportPeriodInterval are taken from the Weekdays, Intervals and ReportPeriod
                // parameters. The high interval uses Value2 of Intervals, and an absent source
                // gives null.
                if (parmName == "IncludeDays")
                {
                    param = specs.Find("Weekdays");
                    outputValue = param == null ? null : param.Value;
                }
                if (parmName == "FKLowTimeInterval")
                {
                    param = specs.Find("Intervals");
                    outputValue = param == null ? null : param.Value;
                }
                else if (parmName == "FKHighTimeInterval")
                {
                    param = specs.Find("Intervals");
                    outputValue = param == null ? null : param.Value2;
                }
                else if (parmName == "FKReportPeriodInterval")
                {
                    param = specs.Find("ReportPeriod");
                    outputValue = param == null ? null : param.Value;
                }
            }

            // A name with no match and no fallback returns an empty string, not null.
            return outputValue; 
        }

       	/// <summary>
       	/// Reads year, month and day from the first eight characters. Input shorter than eight
       	/// characters throws, and an unparsable part becomes 0.
       	/// </summary>
       	private DateTime getDate(string MonthDayYear)
       	{
       		string formattedDate = MonthDayYear;
       		int iMonth = 0;
       		int iDay = 0;
       		int iYear = 0;
       		
       		// TryParse leaves 0 on failure, so a non-digit part produces an invalid date that
       		// reaches the catch below.
       		int.TryParse(formattedDate.Substring(0,4), out iYear);
       		int.TryParse(formattedDate.Substring(4,2), out iMonth);
       		int.TryParse(formattedDate.Substring(6,2), out iDay);
       		
       		try
       		{
       			return new DateTime(iYear, iMonth, iDay, 0,0,0);
       		}
       		catch (ArgumentOutOfRangeException ex)
       		{
       			Trace.WriteLine(ex.ToString());
       			// If the date is invalid, month and day are swapped and tried again. For example,
       			// a month part of 13 and a day part of 05 become month 5, day 13. If the swap also
       			// fails, the exception propagates.
       			return new DateTime(iYear, iDay, iMonth, 0, 0, 0);
       		}
       	}
       	
        /// <summary>
        /// Helper function for comparing two column values, where DBNull equals only DBNull
        /// </summary>
        /// <param name="A">1st column value to compare</param>
        /// <param name="B">2nd column value to compare</param>
        /// <returns>true : if the values are equal
        /// false : if they aren't equal</returns>
        public static bool ColumnEqual(object A, object B)
        {
            if (A == System.DBNull.Value && B == System.DBNull.Value)
            {
                return true; // both empty
            }

            if (A == System.DBNull.Value || B == System.DBNull.Value)
            {
                return false; // only one is empty
            }

            // Neither value is DBNull here. A plain null A throws, while a null B simply compares
            // as unequal.
            return A.Equals(B);
        }

        public static DataTable GetTopNDataTable(DataTable table, int rowCount)
        {
            // The table is copied first so the caller's table never gets the extra column.
            table = table.Copy();
            //-----------------------------------------
            //-- Create a Row Indexer  ----------------
            DataColumn indexer =
            new DataColumn("Indexer", typeof(System.Int32));
            // autoincrement by 1
            indexer.AutoIncrement = true;
            indexer.AutoIncrementStep = 1;
            // Adding the auto-increment column numbers the copied rows 0, 1, 2 and so on in their
            // current order.
            indexer.AutoIncrementSeed = 0;
            // add the column to table
            table.Columns.Add(indexer);
            //-----------------------------------------

            table.DefaultView.RowFilter = "Indexer < " +
                rowCount.ToString();

            // The filter keeps rows whose index is below rowCount, so rowCount 3 keeps rows 0 to
            // 2. The returned table still includes the Indexer column.
            return table.DefaultView.ToTable();
        }

        /// <summary>
        /// Joins the named fields of the row with single spaces. For example, fields First and Last
        /// give "Ann Lee". An empty field list gives an empty string, and an unknown field name
        /// throws.
        /// </summary>
        public static string GetDataRowValue(DataRow dr, string[] fields)
        {
            string RowValue = string.Empty;
            foreach (string field in fields)
            {
                RowValue = RowValue + dr[field] + " ";
            }
            if (RowValue != string.Empty)
            {
                // Every field adds a trailing space, so removing one character drops only the
                // final separator.
                RowValue = RowValue.Remove(RowValue.Length - 1, 1);
            }
            return RowValue;
        }

        /// <summary>
        /// Save a Flexible Report. If the report is saved in the Database, this is called from the save from the 
        /// database function. Otherwise this is loaded when the Report Engine starts up.
        /// This function gets called two ways:
        /// 1. Via the client directly when saving a flexible report in the database
        /// 2. When updating the DB from a server web export
        /// </summary>
        /// <param name="request">SaveFlexibleReportRequest object - Contains a single report to save to the DB</param>
        /// <returns>SaveFlexibleReportResponse</returns>
        public SaveFlexibleReportResponse SaveFlexibleReport(SaveFlexibleReportRequest request)
        {
            // For each report, the RDL file is written first and then the row is inserted or
            // updated with the returned path. A non-zero scalar result from the procedure marks
            // the name as a duplicate.
            SaveFlexibleReportResponse response = new SaveFlexibleReportResponse();
            try
            {
                if (request != null)
                {
                    
                    using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                    {
                        string cmd = string.Format("proc_InsertUpdatetblFlexibleReports");
                        using(SqlCommand updCommand = new SqlCommand(cmd, conn))
                        {

                            updCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            conn.Open();

                            string rptPath = string.Empty;
                            int existCount = 0;
                            foreach (ReportProperties rpt in request.RDLReportProperty)
                            {
                                // If writing the file throws, the database call for this report
                                // and every later one is skipped, and the error is returned.
                                rptPath = SaveFlexibleReportRDLFile(rpt);
                                updCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = rpt.ReportID;
                                updCommand.Parameters.Add("@ReportTitle", System.Data.SqlDbType.NVarChar, 250, "ReportTitle").Value = rpt.Title;
                                updCommand.Parameters.Add("@RDLocation", System.Data.SqlDbType.NVarChar, 255, "RDLocation").Value = rptPath;
                                updCommand.Parameters.Add("@FKCreator", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCreator").Value = rpt.Creator;
                                updCommand.Parameters.Add("@Global", System.Data.SqlDbType.Bit, 1, "Global").Value = rpt.Global;
                                updCommand.Parameters.Add("@last_updated_datetime", System.Data.SqlDbType.DateTime).Value = DateTime.Now;
                                //Unmanaged report type
                                updCommand.Parameters.Add("@ReportType", System.Data.SqlDbType.Int).Value = 3;
                                // The procedure's scalar result is cast straight to int. Any
                                // non-zero value sets DuplicateReportName, and processing
                                // continues with the next report.
                                existCount = (int)updCommand.ExecuteScalar();
                                if (existCount != 0)
                                {
                                    response.DuplicateReportName = true;
                                }
                                // The parameters are cleared so the next report can add the same
                                // names to the reused command.
                                updCommand.Parameters.Clear();
                            }
                        }
                    }
                }
                else
                {
                    // A null request is turned into an exception so that the catch below reports
                    // it through HasErrors.
                    throw new ApplicationException("Can not determine where to save the rdl file.  Without an RDL file there is not sql statement to run or formatting to follow for rendering.");
                }
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Save a managed Flexible Report's title, owner and global flag in the database.
        /// </summary>
        /// <param name="request">SaveFlexibleReportRequest object - Contains the reports to save to the DB</param>
        /// <returns>SaveFlexibleReportResponse</returns>
        public SaveFlexibleReportResponse SaveManagedFlexibleReport(SaveFlexibleReportRequest request)
        {
            // Updates title, global flag and creator for managed flexible reports without touching
            // any RDL file, and uses the same duplicate-name signal as SaveFlexibleReport.
            SaveFlexibleReportResponse response = new SaveFlexibleReportResponse();
            try
            {
                if (request != null)
                {
                    using (SqlConnection conn = new SqlConnection())

                    {
                        // The connection string is assigned before Open, which the using block
                        // relies on since the connection was created without one.
                        conn.ConnectionString = ConnectionUtilty.GetConnectionString();

                        string cmd = string.Format("proc_UpdateManagedFlexibleReports");
                        using (SqlCommand updCommand = new SqlCommand(cmd, conn))
                        {
                            updCommand.CommandType = System.Data.CommandType.StoredProcedure;                            

                            conn.Open();

                            int existCount = 0;
                            foreach (ReportProperties rpt in request.RDLReportProperty)
                            {
                                updCommand.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey").Value = rpt.ReportID;
                                updCommand.Parameters.Add("@ReportTitle", System.Data.SqlDbType.NVarChar, 250, "ReportTitle").Value = rpt.Title;
                                updCommand.Parameters.Add("@Global", System.Data.SqlDbType.Bit, 1, "Global").Value = rpt.Global;
                                updCommand.Parameters.Add("@FKCreator", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCreator").Value = rpt.Creator;
                                updCommand.Parameters.Add("@last_updated_datetime", System.Data.SqlDbType.DateTime).Value = DateTime.Now;
                                existCount = (int)updCommand.ExecuteScalar();
                                if (existCount != 0)
                                {
                                    response.DuplicateReportName = true;
                                }
                                updCommand.Parameters.Clear();
                            }
                        }
                    }
                }
                else
                {
                    throw new ApplicationException("Can not determine where to save the rdl file.  Without an RDL file there is not sql statement to run or formatting to follow for rendering.");
                }
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }


        public DeleteFlexibleReportsResponse DeleteFlexibleReport(DeleteFlexibleReportsRequest request)
        {
            DeleteFlexibleReportsResponse response = new DeleteFlexibleReportsResponse();
            try
            {
                if (request.ReportIDs.Count > 0)
                {
                    using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                    {
                        conn.Open();
                        using (SqlCommand cmd = new SqlCommand("usp_DeletetblFlexibleReports", conn))
                        {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            // One parameter object is created once and given each ID in turn. An
                            // empty ID list skips opening the connection.
                            SqlParameter param = cmd.Parameters.Add("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
                            foreach (Guid guid in request.ReportIDs)
                            {
                                param.Value = guid;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Lookup the pre canned reports from tblReport_Precanned
        /// </summary>
        /// <returns></returns>
        public GetPreCannedReportResponse GetPreCannedReports(GetPreCannedReportRequest request)
        {
            GetPreCannedReportResponse response = new GetPreCannedReportResponse();
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    string cmd = string.Empty;
                    // Only supported precanned reports are selected, joined to their report-type
                    // row to get a name and device type.
                    cmd = string.Format("select R.Pkey,R.FkReportType,R.FileName,L.Name,R.FKDeviceType as DeviceType from tblReport_PreCanned R inner join tblLookup_ReportType L on L.pKey = R.FKReportType where Supported = 1");

                    using (SqlCommand getCommand = new SqlCommand(cmd, conn))
                    {
                        getCommand.CommandType = System.Data.CommandType.Text;

                        SqlDataAdapter adapt = new SqlDataAdapter(getCommand);

                        // The table name "PreCannedReoprts" is spelled this way here and in the
                        // next lookup, and callers must use the same spelling.
                        adapt.Fill(response.Reports, "PreCannedReoprts");
                        ReportNames rn = new ReportNames(request.Language);
                        // The report-type names are then passed, together with their FKReportType
                        // keys, to the ReportNames lookup for the request language.
                        rn.replaceDataTableColumnValue("FKReportType", "Name", response.Reports.Tables["PreCannedReoprts"]);
                       
                    }

                }

            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Reads secondary device type, device type, subscriber grouping and the LC flag for one
        /// RDL report. The ref values change only when the lookup succeeds and returns a row.
        /// </summary>
        private void getReportProperties(Guid rdlReport, ref int secondary, ref int device, ref bool isLC, ref bool isSubscriber)
        {
            GetRDLReportsRequest rdlRequest = new GetRDLReportsRequest();
            rdlRequest.RDLReport = rdlReport;
            GetRDLReportsResponse rdlResponse = GetRDLReports(rdlRequest);
            if (!rdlResponse.HasErrors)
            {
                if (rdlResponse.Reports.tblRDL_Reports.Rows.Count > 0)
                {
                    if (rdlResponse.Reports.tblRDL_Reports.Columns.Contains("FKSecondaryDeviceType"))
                    {
                        // If the column holds DBNull or text that is not a number, TryParse sets
                        // the output to 0.
                        int.TryParse(rdlResponse.Reports.tblRDL_Reports.Rows[0]["FKSecondaryDeviceType"].ToString(), out secondary);
                    }
                    if (rdlResponse.Reports.tblRDL_Reports.Columns.Contains("FKDeviceType"))
                    {
                        int.TryParse(rdlResponse.Reports.tblRDL_Reports.Rows[0]["FKDeviceType"].ToString(), out device);
                    }

                    if (rdlResponse.Reports.tblRDL_Reports.Columns.Contains("FKReportGroupClassifier"))
                    {
                        int classifier = 0;
                        int.TryParse(rdlResponse.Reports.tblRDL_Reports.Rows[0]["FKReportGroupClassifier"].ToString(), out classifier);
                        // isSubscriber is only ever set to true here. A false passed in stays
                        // false for other classifiers, and a true passed in is never cleared.
                        if (classifier == 20 || classifier == 21 || classifier == 27)
                        {
                            isSubscriber = true;
                        }
                    }

                    // The report's key is compared in uppercase against one fixed key. Only that
                    // report sets isLC to true, and every other report with a row sets it to
                    // false.
                    if (rdlResponse.Reports.tblRDL_Reports.Rows[0]["Pkey"].ToString().ToUpper() == "C2423A0D-E84B-4CC6-ACB2-2359E9BCC018")
                    {
                        isLC = true;
                    }
                    else
                    {
                        isLC = false;
                    }
                }
            }
        }


        /// <summary>
        /// Occurs when new / updated forecast data is added to the database
        /// </summary>
        public event EventHandler<ForecastDataChangedEventArgs> ForecastDataChanged;

        /// <summary>
        /// Fires the ForecastDataChanged event
        /// </summary>
        /// <param name="e">Event arg object with the forecasting data</param>
        public void FireForecastDataChanged(ForecastDataChangedEventArgs e)
        {
            // The handler is copied to a local first so that a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            EventHandler<ForecastDataChangedEventArgs> handler = ForecastDataChanged;
            if (handler != null)
            {
                handler(this, e);
            }

            //Send an event message:
            jaltaRen.EnterpriseServices.Communications.Messages.FireEventRequest req = new jaltaRen.EnterpriseServices.Communications.Messages.FireEventRequest();
            // Besides the in-process event, a messaging event is fired under a fixed event name so
            // that listeners in other processes are told as well.
            req.EventName = "http://www.jaltaren.com/events/forecastdatachanged.evt";

            jaltaRen.EnterpriseServices.Communications.Types.Message msg = new jaltaRen.EnterpriseServices.Communications.Types.Message();
            // The event arguments are placed in the message with SetObject, so receivers get the
            // schedule and date range that the event carries.
            msg.SetObject(e);

            req.Message = msg;

            jaltaRen.EnterpriseServices.Communications.MessagingService msgService = new jaltaRen.EnterpriseServices.Communications.MessagingService();
            msgService.FireEvent(req);
        }

        /// <summary>
        /// Internal function for firing the ForecastDataChanged event
        /// </summary>
        /// <param name="schedule">Schedule to fire the event for</param>
        /// <param name="start">Starting date for forecasting data</param>
        /// <param name="end">Ending date for forecasting data</param>
        private void FireForecastDataChanged(Guid schedule, System.DateTime start, System.DateTime end)
        {
            // Wraps the arguments and fires both notifications. Any exception is logged and
            // swallowed, so StoreForecastData reports success even when notification fails.
            try
            {
                ForecastDataChangedEventArgs args = new ForecastDataChangedEventArgs();
                args.Schedule = schedule;
                args.StartDate = start;
                args.EndDate = end;
                FireForecastDataChanged(args);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error FireForecastingDataChanged {0}", e);
            }
        }


        /// <summary>
        /// Save the RDL associated with a flexible report
        /// </summary>
        /// <param name="rdlDoc">ReportProperties object to get saved - UPDATED to save report definition now instead SQL PKG</param>
        private string SaveFlexibleReportRDLFile(ReportProperties rdlDoc)
        {
            // Writes the report's RDL text to "<ReportID>.rdl" in the configured flexible-report
            // folder and returns the path to store in the database. An empty folder setting writes
            // nothing and returns an empty path.
            string rdlPath = string.Empty;
            string persistReportsDir = BAL.Settings.Common.FlexibleReportsRDLDir;

            if (!string.IsNullOrEmpty(persistReportsDir))
            {
                if (!System.IO.Directory.Exists(persistReportsDir))
                {
                    System.IO.Directory.CreateDirectory(persistReportsDir);
                }

                if (!persistReportsDir.EndsWith(@"\"))
                {
                    persistReportsDir += @"\";
                }

                // The file name is the report ID's default GUID text, so saving the same report
                // again replaces its earlier file.
                persistReportsDir = string.Format("{0}{1}.rdl", persistReportsDir, rdlDoc.ReportID.ToString());

                if (rdlDoc.RDLContent != null)
                {
                    System.IO.FileStream writeStream = null;
                    try
                    {
                        // File.Create creates or truncates the file, so the new content fully
                        // replaces any previous version.
                        writeStream = System.IO.File.Create(persistReportsDir);
                        
                        //Converting from a string to a byte array might not be very efficient
                        byte[] b = Encoding.UTF8.GetBytes(rdlDoc.RDLContent);

                        writeStream.Write(b, 0, b.Length);
                        writeStream.Flush();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Error, "SaveFlexibleReportRDLFile: Failed to write file {0} {1}", persistReportsDir, e);
                        // The error is logged and rethrown so that SaveFlexibleReport stops and
                        // reports the failure instead of storing a path to a missing file.
                        throw;
                    }
                    finally
                    {
                        if (writeStream != null)
                        {
                            writeStream.Close();
                        }
                    }
                }
                // The path is set even when RDLContent is null and no file was written. It is
                // built from the raw setting plus a backslash and the file name.
                rdlPath = BAL.Settings.Common.FlexibleReportsRDLDir + "\\" + rdlDoc.ReportID.ToString() + ".rdl";                
            }
            return rdlPath;
        }

        public GetFlexibleSearchResponse GetFlexibleSearchData(GetFlexibleSearchRequest request)
        {
            GetFlexibleSearchResponse response = new GetFlexibleSearchResponse();
            try
            {
                // Only the time-interval lookup table is added, loaded from the database with the
                // current connection string.
                response.SearchTables.Tables.Add(jaltaRen.Lookup.Utility.getAllTimeIntervals(ConnectionUtilty.GetConnectionString()));
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        /// <summary>
        /// Reads a rendered report file and returns its contents
        /// </summary>
        /// <param name="request">GetRenderedRDLReportRequest - Holds the filename to retrieve</param>
        /// <returns>GetRenderedRDLReportResponse</returns>
        public GetRenderedRDLReportResponse GetRenderedRDLReport(GetRenderedRDLReportRequest request)
        {
            GetRenderedRDLReportResponse response = new GetRenderedRDLReportResponse();
            try
            {
                // Returns the bytes of a rendered file from the Excel output folder. A missing
                // folder or file leaves RDLFileStream unset and reports no error.
                string rdlDirectory = SettingsManager.Instance.GetSettings().ESReportingSettings.ExcelFileLocation;
                if (!string.IsNullOrEmpty(rdlDirectory) && System.IO.Directory.Exists(rdlDirectory))
                {
                    if (!rdlDirectory.EndsWith(@"\"))
                    {
                        rdlDirectory = rdlDirectory + @"\";
                    }
                    string basePath = Path.GetFullPath(rdlDirectory);
                    string filePath = Path.GetFullPath(rdlDirectory + request.FileName);
                    // Both paths are fully resolved and the file is served only if it resolves
                    // inside the folder. A name such as "..\x" that points elsewhere returns
                    // nothing.
                    if (filePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(filePath))
                    {
                        using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
                        {
                            response.RDLFileStream = new byte[fs.Length];
                            // The whole file is read with one Read call into a buffer sized to the
                            // file length, which limits the file to what an int length can
                            // address.
                            fs.Read(response.RDLFileStream, 0, (int)fs.Length);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }

        public GetRenderedReportLocationResponse GetRenderedReportLocation(GetRenderedReportLocationRequest request)
        {
            GetRenderedReportLocationResponse response = new GetRenderedReportLocationResponse();
            try
            {
                string location = string.Empty;
                // Only render type 1 has a location, the Excel output folder. Any other type
                // returns an empty destination.
                if (request.RenderType == 1)
                {
                    location = SettingsManager.Instance.GetSettings().ESReportingSettings.ExcelFileLocation;
                }
                if (!string.IsNullOrEmpty(location))
                {
                    // The folder is created if missing and returned with a trailing backslash so
                    // callers can append a file name.
                    if (!System.IO.Directory.Exists(location))
                    {
                        System.IO.Directory.CreateDirectory(location);
                    }
                    if (!location.EndsWith(@"\"))
                    {
                        location += @"\";
                    }
                }
                response.Destination = location;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = jaltaRen.EnterpriseServices.Types.ESException.FromException(e);
            }
            return response;
        }
    }
}

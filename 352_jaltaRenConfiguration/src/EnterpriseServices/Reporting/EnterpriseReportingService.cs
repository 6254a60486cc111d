/*
 * Serves reporting requests. Most public methods turn a request message into a response inside a
 * try/catch that records any failure as HasErrors plus an ESException instead of throwing.
 * LoadReportData and MoveFlexibleReportToUser have no such wrapper and let exceptions reach the
 * caller. Data comes either from SqlConnection and SqlCommand calls opened per method through
 * ConnectionUtilty, or from the generated command classes, ReportInbox, ReportSchedule and
 * ReportingDAL. Property-bag values become display text through getTranslatedValue, and
 * forecasting history is summed per node family in keyed temporary tables before it is averaged
 * per weekday. StoreForecastData saves forecast rows and then raises ForecastDataChanged locally
 * and through MessagingService.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.Commands.Management;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using Parameters=jaltaRen.Configuration.BusinessObjects.Reporting.Parameters;
using CommandType = System.Data.CommandType;
using jaltaRen.RDL;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Languages = jaltaRen.Lookup.Languages;
using DeviceTypes = jaltaRen.Lookup.Translation.DeviceTypes;
using DayOfWeek = System.DayOfWeek;
using SMTPServer = jaltaRen.Configuration.EnterpriseServices.Management.Types.SMTPServer;
using ReportParameter = jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter;
using Report = jaltaRen.Configuration.BusinessObjects.Reporting.Report;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    /// <summary>
    /// Implements IEnterpriseReportingService. The only instance state is the two lazily created
    /// service references, the ForecastDataChanged subscribers and the lock taken by the
    /// forecasting fill helpers. Connections, commands, readers and tables are created inside the
    /// method that uses them and are not kept between calls.
    /// </summary>
    public class EnterpriseReportingService : IEnterpriseReportingService
    {
        #region Private Member Variables
        /// <summary>
        /// Name of the weekday-flag column in the property-bag result. GetReportPropertyBag rotates
        /// this column's value and getTranslatedValue turns it into day names, so both comparisons
        /// depend on this exact spelling.
        /// </summary>
        const string cIncludeDaysColumnName = "IncludeDataForDays";
        /// <summary>
        /// Backing field for SecurityService; it stays null until that property is first read.
        /// </summary>
        private ISecurityService m_securitySvc;
        /// <summary>
        /// Backing field for ConfigSvc; it stays null until that property is first read, which in
        /// this class happens in GetDistributionUsers.
        /// </summary>
        private IEnterpriseConfigService m_configSvc;
        public ISecurityService SecurityService
        {
            // The first read creates the service through ServiceFactory.Management and stores it,
            // and later reads return the stored instance.
            get { return m_securitySvc ?? (m_securitySvc = ServiceFactory.Management.CreateSecurityService()); }
        }
        public IEnterpriseConfigService ConfigSvc
        {
            // The first read creates the configuration service through
            // ServiceFactory.Configuration, and later reads reuse it. GetDistributionUsers calls
            // SyncYourSite on it.
            get { return m_configSvc ?? (m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService()); }
        }
        public string ReportsDirectory
        {
            get
            {
                // The setting is read again on every access, so a change to the configured
                // reporting directory takes effect on the next read.
                string dir = jaltaRen.BAL.Settings.Common.ReportingDir;
                // The directory is created on demand, so callers may write into the returned path
                // without checking that it exists first.
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // Adds a trailing backslash so a file name can be appended directly. For example,
                // Reports becomes Reports\ and Reports\ is returned unchanged.
                if (!dir.EndsWith("\\"))
                    dir += "\\";
                return dir;
            }
        }

        public string FlexSharedFolder
        {
            get
            {
                // A new ESReportingSettings object is built on every read and only its
                // SharedFlexFolder value is returned. Nothing is cached.
                return new ESReportingSettings().SharedFlexFolder;
            }
        }
        
        #endregion

        #region GetReportsForScheduleForDisplay(request)
        /// <summary>
        /// Lists the reports of one schedule in display form. The stored procedure's rows are
        /// filled into a plain DataTable, which ReportListHelper converts using the language
        /// derived from the request's culture string.
        /// </summary>
        public GetReportsForScheduleForDisplayResponse GetReportsForScheduleForDisplay(GetReportsForScheduleForDisplayRequest request)
        {
            // HasErrors starts as false here, and only the catch block below changes it.
            GetReportsForScheduleForDisplayResponse response = new GetReportsForScheduleForDisplayResponse()
                                                                   {
                                                                       HasErrors = false
                                                                   }; ;

            try
            {
                // The connection is not opened explicitly, because SqlDataAdapter.Fill opens a
                // closed connection itself and closes it again when it finishes.
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("proc_ReportingService_GetScheduleReportList", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The schedule ID is the only filter passed to the procedure.
                        cmd.Parameters.Add(new SqlParameter("@FKSchedule", request.ScheduleID));

                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        DataTable table = new DataTable();
                        adapter.Fill(table);

                        // getLanguageEnumForCultureString maps the culture text to a Languages
                        // value, and the helper uses that value to localize the display dataset.
                        response.ClientDisplayReportDataSet = ReportListHelper.FillDisplayDataSetForReportsDataSet(table, jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(request.CultureString));
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, from opening the connection to building the display dataset, is
                // reported through the response and no exception leaves the method.
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetReportsForDateRange_All(request)
        /// <summary>
        /// Gets the reports For a Date Range
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetReportsForDateRange_AllResponse GetReportsForDateRange_All(GetReportsForDateRange_AllRequest request)
        {
            GetReportsForDateRange_AllResponse response = new GetReportsForDateRange_AllResponse();

            try
            {
                response.HasErrors = false;
                // A new ReportInbox is built on every call from the request's user ID and culture
                // string. Date filtering happens inside its GetReportsForDateRange_All query.
                ReportInbox rptInbox = new ReportInbox(request.UserID, request.CultureString);
                response.ClientDisplayReportDataTable = rptInbox.GetReportsForDateRange_All(request.StartDate, request.EndDate);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetReportsForDateRange_Scheduled(request)
        /// <summary>
        /// Gets the reports For a Date Range
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetReportsForDateRange_ScheduledResponse GetReportsForDateRange_Scheduled(GetReportsForDateRange_ScheduledRequest request)
        {
            GetReportsForDateRange_ScheduledResponse response = new GetReportsForDateRange_ScheduledResponse();

            try
            {
                // The stopwatch times only the inbox query and writes the elapsed milliseconds to
                // the console. The response does not depend on it.
                Stopwatch sw = new Stopwatch();
                sw.Start();
                response.HasErrors = false;
                // A new ReportInbox is built per call from the request's user and culture. The
                // scheduled-only selection is made by the inbox method called on the next line.
                ReportInbox rptInbox = new ReportInbox(request.UserID, request.CultureString);
                response.ClientDisplayReportDataTable = rptInbox.GetReportsForDateRange_Scheduled(request.StartDate, request.EndDate);
                sw.Stop();
                Console.WriteLine(sw.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetReportsForDateRange_NotScheduled(request)
        /// <summary>
        /// Gets the reports For a Date Range
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetReportsForDateRange_NotScheduledResponse GetReportsForDateRange_NotScheduled(GetReportsForDateRange_NotScheduledRequest request)
        {
            GetReportsForDateRange_NotScheduledResponse response = new GetReportsForDateRange_NotScheduledResponse();

            try
            {
                response.HasErrors = false;
                // Same construction as the other date-range methods. The inbox's NotScheduled
                // query decides which reports are returned for the range.
                ReportInbox rptInbox = new ReportInbox(request.UserID, request.CultureString);
                response.ClientDisplayReportDataTable = rptInbox.GetReportsForDateRange_NotScheduled(request.StartDate, request.EndDate);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetReportStateCounts(request)
        /// <summary>
        /// Gets the report status counts for use with the navigation tree.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetReportStateCountsResponse GetReportStateCounts(GetReportStateCountsRequest request)
        {
            GetReportStateCountsResponse response = new GetReportStateCountsResponse();

            try
            {
                DSReportStateCounts statusCounts = new DSReportStateCounts();
                // The command receives no values from the request. It fills the typed table whose
                // name matches the stored procedure, so the table name links the command result to
                // the dataset.
                Cmd_proc_ReportingService_GetReportStateCounts cmd = new Cmd_proc_ReportingService_GetReportStateCounts();
                // FillDataSet writes into the DSReportStateCounts table named after
                // proc_ReportingService_GetReportStateCounts, and that table is what the response
                // carries.
                cmd.FillDataSet(statusCounts, statusCounts.proc_ReportingService_GetReportStateCounts.TableName);

                response.HasErrors = false;
                response.ReportStateCountsDataSet = statusCounts;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }
        #endregion

        #region GetReportPropertyBag(request)
        /// <summary>
        /// This method is used to populate a DataSet consisting of a Key/Value list with properties 
        /// belonging to a report object.  This is used when sending back reports for display.  Only
        /// those generated reports to be sent back to the Client for use when communicating with it
        /// should be in the propertybag.
        /// The translate boolean determines whether or not the client should want string values or
        /// mentioral strings for certain items keys.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetReportPropertyBagResponse GetReportPropertyBag(GetReportPropertyBagRequest request)
        {
            // Returns one report's properties as Key/Value rows. Every column of the first result
            // row becomes one pair, and its value is translated into display text for the
            // requested language.
            GetReportPropertyBagResponse response = new GetReportPropertyBagResponse();

            try
            {
                response.HasErrors = false;
                DSReportPropertyBag bag = new DSReportPropertyBag();

                // The connection is opened implicitly by the adapter's Fill call.
                using (SqlConnection cn = new SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()))
                {
                    using (SqlCommand cmd = new SqlCommand("proc_ReportingService_GetReportPropertyBag", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // @pkey takes the report ID, so at most the first matching row is used
                        // below.
                        cmd.Parameters.Add(new SqlParameter("@pkey", request.ReportID));

                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        DataTable table = new DataTable();
                        adapter.Fill(table);

                        // With no matching row the bag stays empty but is still returned, and
                        // HasErrors stays false.
                        if (table.Rows.Count > 0)
                        {
                            var row = table.Rows[0];
                            // One bag row is added per column, in column order, so the keys follow
                            // the procedure's column names exactly.
                            foreach (DataColumn col in table.Columns)
                            {
                                DSReportPropertyBag.PropertyBagRow propertyBagRow = bag.PropertyBag.NewPropertyBagRow();
                                propertyBagRow.Key = col.ColumnName;
                                // ToString turns a DBNull value into an empty string.
                                // getTranslatedValue then parses an empty string as 0, so null
                                // columns reach the lookups below as key 0.
                                var value = row[col.ColumnName].ToString();
                                // The weekday-flag column is rotated first. It is still passed
                                // through getTranslatedValue below, which turns the rotated flags
                                // into day names.
                                if (col.ColumnName == cIncludeDaysColumnName)
                                {
                                    // Since weekend start is in the 0 index in the structure, we need to shift the row over by one and place weekend start in the 6 index.
                                    value = ReorderDaysToIncludeString(row[col.ColumnName].ToString());
                                }

                                // The request's language enum is cast to int here and cast back to
                                // Languages inside getTranslatedValue.
                                propertyBagRow.Value = getTranslatedValue((int)request.Language, col.ColumnName, value);
                                bag.PropertyBag.AddPropertyBagRow(propertyBagRow);
                            }
                        }

                        // The response gets the bag even when it is empty. Only an exception
                        // leaves ReportPropertyBagDataSet unset.
                        response.ReportPropertyBagDataSet = bag;
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        /// <summary>
        /// Rotates a comma-separated list one place to the right: element i moves to i+1 and
        /// element 6 wraps to 0. For example, a,b,c,d,e,f,g becomes g,a,b,c,d,e,f. Shorter input
        /// leaves the remaining slots empty, so 1,0 becomes ,1,0,,,, with seven fields. More than
        /// seven parts throw ArgumentOutOfRangeException from the list indexer, and null input
        /// throws from Split.
        /// </summary>
        public string ReorderDaysToIncludeString(string daysToIncludeFromProc)
        {
            // Break into string parts
            var daysToIncludeArray = daysToIncludeFromProc.Split(',');
            // Create a 7 index list.
            var daysToIncludeList = new List<string>();
            // Pre-filling seven empty strings lets the loop below assign by index, and it makes
            // the output always contain exactly seven fields.
            for (int i = 0; i < 7; i++)
            {
                daysToIncludeList.Add(string.Empty);
            }

            // Reorder the days
            for (int i = 0; i <= daysToIncludeArray.Length - 1; i++)
            {
                // The seventh input element (index 6) wraps around to the front of the result.
                if (i == 6)
                {
                    daysToIncludeList[0] = daysToIncludeArray[i];
                }
                else
                {
                    // Every other element shifts one slot to the right.
                    daysToIncludeList[i + 1] = daysToIncludeArray[i];
                }
            }

            // Build a new string
            var newDaysToIncludeString = new StringBuilder();
            // A comma is appended after each of the seven entries, empty ones included, so empty
            // slots still keep their position.
            foreach (var day in daysToIncludeList)
            {
                newDaysToIncludeString.Append(day);
                newDaysToIncludeString.Append(",");
            }
            // Removes the comma left after the seventh entry. The builder always holds at least
            // seven commas at this point, so there is always one to remove.
            newDaysToIncludeString.Remove(newDaysToIncludeString.Length - 1, 1);

            return newDaysToIncludeString.ToString();

        }

        /// <summary>
        /// Method is used to translate values from the value returned from the stored procedure to the human
        /// readable value which is intended for output.  Moved from the reporting classes where only those
        /// reports utilizing the new framework are being automatically translated.  Now all of the ReportPropertyBag
        /// should be automatically translated and ease the support for additional reports in the next release.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public string getTranslatedValue(int lang, string name, string value)
        {
            // Maps a property-bag value to display text by comparing the column name with a fixed
            // set of names, and each branch picks a translation lookup for the language. A name
            // that matches no branch keeps its value unchanged. The returned text is the raw
            // value, a lookup result, or an empty string.
            string retValue = value;

            int val;
            // When the value is not a whole number, TryParse leaves val at 0. Non-numeric or empty
            // values therefore reach the numeric lookups below as key 0.
            int.TryParse(value, out val);

            if (name == "OutputLanguageString")
            {
                // Translates the numeric output-language key into the language name in the
                // caller's language.
                LanguageTypes types = new LanguageTypes((Languages)lang);
                // val is negative only when the text itself is a negative number, because failed
                // parsing yields 0.
                if (val >= 0)
                    retValue = types.getSingleStringValueForKey(val);
            }
            else if (name == "ExcelDistIncludeChartString" ||
                    name == "ExcelDistPrintOutString" ||
                    name == "OverMidnightString" ||
                    name == "ExcelDistPrintOutString" ||
                    name == "DisableExtendedHoursString")
            {
                // These flag columns are translated through TrueOrFalse by their integer key.
                TrueOrFalse truefalse = new TrueOrFalse((Languages)lang);

                if (val >= 0)
                    retValue = truefalse.getSingleStringValueForKey(val);
            }
            else if (name == "ReportName")
            {
                // A positive integer is treated as a numeric report-name key. Anything else,
                // including a GUID string that parses to 0, goes to the RDL name lookup.
                if (val > 0) //--- older regular type reports
                {
                    ReportNames reportNames = new ReportNames((Languages)lang);
                    retValue = reportNames.getSingleStringValueForKey(val);
                }
                else //--- newer rdl type reports
                {
                    RDLReportNames reportNames = new RDLReportNames((Languages)lang);
                    // The RDL branch translates only when the value is a GUID and that GUID is a
                    // known key. Otherwise the raw value is kept as the name.
                    if (isGuid(value))
                    {
                        if (reportNames.ContainsKey(value))
                        {
                            retValue = reportNames.getSingleStringValueForKey(value);
                        }
                    }
                }
            }
            else if (name == "ExcelPrintStateString" ||
                name == "ExcelMailStateString" ||
                name == "ReportStateString")
            {
                // The print, mail and report state columns share the States lookup and are keyed
                // by the parsed integer.
                jaltaRen.Lookup.Translation.States states = new jaltaRen.Lookup.Translation.States((Languages)lang);
                if (val >= 0)
                    retValue = states.getSingleStringValueForKey(val);
            }
            else if (name == "DeviceTypeString")
            {
                // An empty device-type list is returned unchanged, that is, as the empty string.
                if (value.Length > 0)
                {
                    // Every comma-separated part must be an integer, because Int32.Parse throws
                    // FormatException otherwise and the exception reaches GetReportPropertyBag's
                    // catch. For example, 1,2 yields the name for key 1, a space, then the name
                    // for key 2.
                    string[] arr = value.Split(',');
                    retValue = string.Empty;

                    DeviceTypes types = new DeviceTypes((Languages)lang);

                    foreach (string s in arr)
                    {
                        int i = Int32.Parse(s);
                        retValue += " " + types.getSingleStringValueForKey(i);
                        // Trimming after each append removes the leading space that the first
                        // element would otherwise keep.
                        retValue = retValue.Trim();
                    }
                }
            }
            else if (name == "FKDeviceType")
            {
                // A single device-type key is translated the same way as one element of
                // DeviceTypeString.
                DeviceTypes types = new DeviceTypes((Languages)lang);
                if (val >= 0)
                    retValue = types.getSingleStringValueForKey(val);
            }
            else if (name == "ReportPeriodIntervalString")
            {
                // Unlike most branches, this lookup runs without a val >= 0 check, so a
                // non-numeric value is looked up as key 0.
                FRPeriodInterval outVal = new FRPeriodInterval((Languages)lang);
                retValue = outVal.getSingleStringValueForKey(val);
            }
            else if (name == "LowTimeIntervalString" || name == "StartBusinessDayIntervalString")
            {
                // The low and start bounds are formatted from the stored interval key itself, cast
                // to TimeIntervals.
                retValue = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)val);
            }
            else if (name == "HighTimeIntervalString" || name == "EndBusinessDayIntervalString" || name == "ExtendedHoursEndString")
            {
                // The high and end bounds are formatted one interval later than the stored key, so
                // key 4 is formatted as interval 5. This uses the integer overload of
                // CreateTimeStringFor15MinInterval.
                retValue = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval(val + 1);
            }
            else if (name == cIncludeDaysColumnName)
            {
                // When the call comes from GetReportPropertyBag, this value has already been
                // rotated by ReorderDaysToIncludeString.
                retValue = translateDaysOfWeek(lang, value);
            }
            else if (name == "RenderType")
            {
                RenderTypes types = new RenderTypes((Languages)lang);
                // The render-type key is translated without a range check, like the report period
                // branch.
                retValue = types.getSingleStringValueForKey(val);
            }
            else if (name == "AppliedFilter")
            {
                Parameters specs = new Parameters();
                // The applied-filter text is parsed by Parameters.LoadContent and rendered as a
                // filter description in the requested language.
                retValue = specs.LoadContent(value).GetAppliedFilter((Languages)lang);
            }

            // This check runs after every branch, so a raw value or a lookup result equal to the
            // literal text null is returned as an empty string.
            if (retValue == "null")
                retValue = string.Empty;

            return retValue;
        }
        /// <summary>
        /// Reports whether the Guid constructor accepts the string. Any exception, including the
        /// one thrown for null, is turned into false.
        /// </summary>
        private static bool isGuid(string value)
        {
            bool retVal = true;
            try
            {
                new Guid(value);
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the string names for the days that are true in the passed string.  Used for the CCACA_AA_VDNRLABA report
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string translateDaysOfWeek(int lang, string value)
        {
            if (value.Length < 0)
            {
                return string.Empty;
            }
            else
            {
                // Returns day names for each position whose flag is exactly 1, where position i is
                // looked up with key i + 1 and the names are joined by a comma and a space. For
                // example, 0,1,1 yields the names for keys 2 and 3. Text such as true counts as
                // not set, and an empty value splits into one empty element, so the result is
                // empty.
                string[] weekDays = value.Split(',');
                string retVal = string.Empty;

                Weekdays days = new Weekdays((Languages)lang);

                for (int i = 0; i < weekDays.Length; i++)
                {
                    if (weekDays[i] == "1")
                    {
                        // The first name is assigned directly and later names are prefixed with a
                        // comma and a space, so there is no leading separator.
                        if (retVal.Length > 0)
                            retVal += ", " + days.getSingleStringValueForKey(i + 1);
                        else
                            retVal = days.getSingleStringValueForKey(i + 1);
                    }
                }

                return retVal;
            }
        }
        #endregion

        #region DeleteReportsInBulk(request)
        /// <summary>
        /// Given a list of Guids corresponding to the reports that the user wishes to delete it 
        /// delets all.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DeleteReportsInBulkResponse DeleteReportsInBulk(DeleteReportsInBulkRequest request)
        {
            // Deletes each requested report separately and reports counts. One failing ID does not
            // stop the others, because each delete has its own inner try/catch.
            DeleteReportsInBulkResponse response = new DeleteReportsInBulkResponse();

            try
            {
                // The requested count includes invalid entries. When the loop completes, it equals
                // deleted + failed + invalid, so three IDs where one is not a Guid, one deletes a
                // row and one matches nothing give 3 = 1 + 1 + 1.
                response.TotalReportsRequestedForDeletion = request.ReportIDs.Count;
                foreach (object o in request.ReportIDs)
                {
                    // Only boxed Guid values are accepted, so a GUID written as a string counts as
                    // invalid. A null element throws on GetType, and the outer catch then ends the
                    // whole batch.
                    if (o.GetType() != typeof(Guid))
                    {
                        response.TotalInvalidIDs++;
                        continue;
                    }

                    // A new command object is used for every ID, so no parameter value or
                    // RecordsAffected from an earlier delete carries over.
                    Cmd_proc_ReportingService_DeleteReportByPkey cmd = new Cmd_proc_ReportingService_DeleteReportByPkey();
                    try
                    {
                        cmd.PIn_Pkey = (Guid)o;
                        cmd.Execute();

                        // Zero affected rows, for example for an ID with no matching report, is
                        // counted as a failed deletion without setting HasErrors.
                        if (cmd.RecordsAffected > 0)
                        {
                            response.TotalReportsDeleted++;
                        }
                        else
                        {
                            response.TotalFailedDeletions++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception on one ID records the error and the loop continues. Error
                        // holds only the most recent exception.
                        response.Error = ESException.FromException(ex);
                        response.HasErrors = true;
                        response.TotalFailedDeletions++;
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetGeneratedReportStatisticsForUser(request)
        /// <summary>
        /// Gets the generated report statistics for the user, which is stored in a separate user
        /// preference key entry stored in the dataBase.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetGeneratedReportStatisticsForUserResponse GetGeneratedReportStatisticsForUser(GetGeneratedReportStatisticsForUserRequest request)
        {
            GetGeneratedReportStatisticsForUserResponse response = new GetGeneratedReportStatisticsForUserResponse();

            try
            {
                DSGeneratedReportStatistics dsStats = new DSGeneratedReportStatistics();
                // The user ID is the command's only input. The results fill the
                // SummarizeStatistics table of the typed dataset.
                Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser cmd = new Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser();
                cmd.PIn_FKUser = request.UserID;
                cmd.FillDataSet(dsStats, dsStats.SummarizeStatistics.TableName);

                response.HasErrors = false;
                response.GeneratedReportStatisticsDataSet = dsStats;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region DeleteReportBaseForDateRangeByState(request)
        /// <summary>
        /// Deletes a set of base reports that are not contained in a schedule but that are within a 
        /// certain timeframe.  (i.e. In the last week or two weeks, However users can delete reports in bulk that
        /// are two years plus)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DeleteReportBaseForDateRangeByStateByUserResponse DeleteReportBaseForDateRangeByStateByUser(DeleteReportBaseForDateRangeByStateByUserRequest request)
        {
            DeleteReportBaseForDateRangeByStateByUserResponse response = new DeleteReportBaseForDateRangeByStateByUserResponse();

            try
            {
                // All four filters are sent to the delete procedure, and the state enum is passed
                // as its integer value.
                Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser cmd = new Cmd_proc_ReportingService_DeleteReportBaseForDateRangeByStateByUser();
                cmd.PIn_EndDate = request.EndDate;
                cmd.PIn_FKUser = request.UserID;
                cmd.PIn_StartDate = request.StartDate;
                cmd.PIn_State = (int)request.State;
                cmd.Execute();

                // The deleted count is whatever RecordsAffected reports for the procedure call.
                response.TotalReportsDeleted = cmd.RecordsAffected;
                response.HasErrors = false;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region DeleteReportSchedule(request)
        /// <summary>
        /// Deletes a report schedule, and any associated reports that are to be created by that schedule.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DeleteReportScheduleResponse DeleteReportSchedule(DeleteReportScheduleRequest request)
        {
            DeleteReportScheduleResponse response = new DeleteReportScheduleResponse();

            try
            {
                // The procedure receives only the schedule key. Whether dependent report rows are
                // removed as well is decided by the procedure.
                Cmd_proc_ReportingService_DeleteReportSchedule cmd = new Cmd_proc_ReportingService_DeleteReportSchedule();
                cmd.PIn_Pkey = request.ScheduleID;
                cmd.Execute();

                // RecordsDeleted is the procedure's affected-row count, which may include rows
                // from more than one table if the procedure touches several.
                response.RecordsDeleted = cmd.RecordsAffected;
                response.HasErrors = false;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetAllReportSchedulesForUser(request)
        /// <summary>
        /// Gets all of the ReportSchedules for a User that have been created by the users 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetAllReportSchedulesForUserResponse GetAllReportSchedulesForUser(GetAllReportSchedulesForUserRequest request)
        {
            GetAllReportSchedulesForUserResponse response = new GetAllReportSchedulesForUserResponse();

            try
            {
                // Only the user ID is passed, so the list covers all schedules tied to that user.
                Cmd_proc_ReportingService_GetAllReportSchedulesForUser cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForUser();
                cmd.PIn_FKUser = request.UserID;

                DSReporting ds = new DSReporting();
                // The results go into the table named after
                // proc_ReportingService_GetSingleReportSchedule, so callers read them from that
                // table even though another procedure produced them.
                cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleReportSchedule.TableName);

                response.HasErrors = false;
                response.ReportingDataSet = ds;
                response.HasErrors = false;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region AddReportSchedule(request)
        /// <summary>
        /// Adds a new report schedule to the specified user.  Makes use of the
        /// ReportSchedule Business Object.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AddReportScheduleResponse AddReportSchedule(AddReportScheduleRequest request)
        {
            AddReportScheduleResponse response = new AddReportScheduleResponse();

            try
            {
                // The ReportSchedule object is built directly from the client's dataset and
                // persists itself with Save. UpdateReportSchedule makes the same two calls, so in
                // this class add and update differ only in their message types.
                jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule rs = new jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule(request.ReportingDataSet);
                rs.Save();
                response.HasErrors = false;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region UpdateReportSchedule(request)
        /// <summary>
        /// Updates an existing report schedule and persist all of the changes to the database.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public UpdateReportScheduleResponse UpdateReportSchedule(UpdateReportScheduleRequest request)
        {
            UpdateReportScheduleResponse response = new UpdateReportScheduleResponse();

            try
            {
                // Same steps as AddReportSchedule: whatever the dataset holds is written through
                // ReportSchedule.Save.
                jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule rs = new jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule(request.ReportingDataSet);
                rs.Save();
                response.HasErrors = false;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetReportsForSchedule(request)
        /// <summary>
        /// Gets Reports for a Schedule given the the schedules Guid... minus the report
        /// table this class allows us to load up a specific schedule to edit.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetReportsForScheduleResponse GetReportsForSchedule(GetReportsForScheduleRequest request)
        {
            GetReportsForScheduleResponse response = new GetReportsForScheduleResponse();

            try
            {
                // Loads the base report rows of the schedule so the schedule can be edited without
                // its generated-report list.
                Cmd_proc_ReportingService_GetBaseReportsForSchedule cmd = new Cmd_proc_ReportingService_GetBaseReportsForSchedule();
                cmd.PIn_FKSchedule = request.ScheduleID;
                DSReporting ds = new DSReporting();
                // With EnforceConstraints false, Fill raises no ConstraintException for rows that
                // break the typed dataset's keys or non-null rules. GetAllReportSchedulesForUser
                // keeps constraints on.
                ds.EnforceConstraints = false;
                cmd.FillDataSet(ds, ds.proc_ReportingService_GetSingleReportSchedule.TableName);

                response.HasErrors = false;
                response.ReportingDataSet = ds;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }
        #endregion

        #region ExecuteScheduleNow(request)
        public ExecuteScheduleNowResponse ExecuteScheduleNow(ExecuteScheduleNowRequest request)
        {
            ExecuteScheduleNowResponse response = new ExecuteScheduleNowResponse();

            try
            {
                // Builds the schedule object from its ID alone, without a culture string.
                jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule rs = new jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule(request.ScheduleID);
                // Load runs before Execute and its returned dataset is discarded here.
                rs.Load();
                // Runs the schedule for the start and end dates given in the request.
                rs.Execute(request.StartDate, request.EndDate);
                response.HasErrors = false;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetSingleReportSchedule(request)
        /// <summary>
        /// Gets an indivudal report schedule, including the report based upon the ID of the schedule.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetSingleReportScheduleResponse GetSingleReportSchedule(GetSingleReportScheduleRequest request)
        {
            GetSingleReportScheduleResponse response = new GetSingleReportScheduleResponse();

            try
            {
                // Passes the culture string along with the schedule ID, and the dataset returned
                // by Load becomes the response.
                jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule rs = new jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses.ReportSchedule(request.ScheduleID, request.CultureString);
                response.HasErrors = false;
                response.ReportingDataSet = rs.Load();
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }
        #endregion

        #region AddReports(request)
        /// <summary>
        /// Adds a series of reports each of them defined by a specific dataset.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AddReportsResponse AddReports(AddReportsRequest request)
        {
            AddReportsResponse response = new AddReportsResponse();
            try
            {
                // The dataset's XML namespace identifies which typed report dataset the client
                // sent. Each known namespace is routed to the matching ReportingDAL add method by
                // exact, case-sensitive comparison.
                switch (request.ReportingDataSet.Namespace)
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
                        // An unknown or empty namespace throws, and the catch below turns it into
                        // an error response without adding anything.
                        throw new ApplicationException("Invalid reporting dataset namespace");
                }
                response.HasErrors = false;
            }
            catch (Exception e)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(e);
            }

            return response;
        }
        #endregion

        #region GetReportXML(request)
        /// <summary>
        /// Reads a report previously saved as &lt;ReportID&gt;.xml in the reporting directory into
        /// a new DataSet, using the schema embedded in the file.
        /// </summary>
        public GetReportXMLResponse GetReportXML(GetReportXMLRequest request)
        {
            GetReportXMLResponse response = new GetReportXMLResponse();

            try
            {
                response.HasErrors = false;

                string dir = GetPersistedReportsDirectory();
                if (!dir.EndsWith("\\"))
                    dir += "\\";

                // The D format gives the hyphenated 36-character GUID text without braces, so the
                // file name must have been written in that form.
                string filename = string.Format("{0}{1}.xml", dir, request.ReportID.ToString("D"));
                response.ReportDataSet = new DataSet();
                // A missing or unreadable file throws and is reported through the response.
                // ReportDataSet is then an empty DataSet rather than null, because it is assigned
                // before ReadXml.
                response.ReportDataSet.ReadXml(filename, XmlReadMode.ReadSchema);
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        /// <summary>
        /// Same steps as the ReportsDirectory property but static, so GetReportXML can call it. It
        /// creates the folder if absent and guarantees a trailing backslash.
        /// </summary>
        private static string GetPersistedReportsDirectory()
        {
            string dir = jaltaRen.BAL.Settings.Common.ReportingDir;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            if (!dir.EndsWith("\\"))
                dir += "\\";
            return dir;
        }
        #endregion

        #region GetReportsForDistribution(request)
        public GetReportsForDistributionResponse GetReportsForDistribution(GetReportsForDistributionRequest request)
        {
            GetReportsForDistributionResponse response = new GetReportsForDistributionResponse();

            try
            {
                // The chained Where calls select this user's reports that are complete, are still
                // pending printing and are flagged for local printing. Load runs the combined
                // query.
                ReportCollection c = new ReportCollection()
                                         .Where<Guid>(Report.Properties.User, request.UserID)
                                         .Where<jaltaRen.Lookup.States>(Report.Properties.State, jaltaRen.Lookup.States.Complete)
                                         .Where<jaltaRen.Lookup.States>(Report.Properties.PrintState, jaltaRen.Lookup.States.Pending)
                                         .Where<bool>(Report.Properties.PrintLocally, true)
                                         .Load();

                // When nothing matches, ReportsToPrint keeps the response's default value instead
                // of receiving an empty dictionary.
                if (c != null && c.Count > 0)
                {
                    Dictionary<Guid, string> printedReports = new Dictionary<Guid, string>();
                    foreach (Report report in c)
                    {
                        // The dictionary maps report ID to generated report content.
                        // Dictionary.Add throws on a repeated ID, which would send the whole call
                        // to the error path.
                        printedReports.Add(report.ID, report.GeneratedReport);
                    }

                    response.ReportsToPrint = printedReports;
                }

                response.HasErrors = false;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region PurgeLifeCycleReportsAfterDefinedNumberOfDays(request)
        /// <summary>
        /// Deletes life-cycle note, trace and call-recording data older than a given number of
        /// days, then updates performance counters. Every step is logged and errors are returned in
        /// the response.
        /// </summary>
        public PurgeLifeCycleReportsResponse PurgeLifeCycleReports(
            PurgeLifeCycleReportsRequest request)
        {
            Logger.Log(Level.Info, "EnterpriseServicesReporting::PurgeLifeCycleReports(): Beginning purge of Life cycle reports");
            var response = new PurgeLifeCycleReportsResponse();
            var lngStart = Stopwatch.GetTimestamp();
            try
            {
                // Zero or a negative day count does nothing and returns a response with no error
                // set.
                if (request.DeleteLifeCycleReportsOlderThanDays <= 0)
                {
                    Logger.Log(Level.Info,
                               "EnterpriseServicesReporting::PurgeLifeCycleReports(): Value of DeleteLifeCucleReportsOlderThanDays = [{0}]. Nothing to delete.",
                               request.DeleteLifeCycleReportsOlderThanDays);
                    return response;
                }

                // The cutoff is midnight today minus N days, so N = 30 removes data up to 30 days
                // before today's date.
                var daysAgo =
                    DateTime.Today.Subtract(new TimeSpan(request.DeleteLifeCycleReportsOlderThanDays, 0, 0, 0));

                // The three procedures run in list order on the same command object, and each
                // receives the same three parameters.
                List<string> workerStoredProceduresList = new List<string> {"proc_DeleteDataFromLifeCycleNoteForTimeRange",
                "proc_DeleteDataFromLifeCycleTraceForTimeRange",
                "proc_DeleteDataFromLifeCycleCallRecordingForTimeRange"
            };

                long lngEnd;

                using (var cn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    // The connection is opened explicitly because ChangeDatabase requires an open
                    // connection.
                    cn.Open();
                    // Switches this connection to the named statistical database, because the
                    // purge procedures are run there and not in the configuration database.
                    cn.ChangeDatabase("ZENVAFENStatisticalData");

                    using (var cmd = new SqlCommand())
                    {
                        // The range starts at a fixed early date and ends at the cutoff.
                        // @FKMediaServer is sent as SQL NULL.
                        var parmStartDate = new SqlParameter("@StartDate", SqlDbType.DateTime) { Value = new DateTime(2000, 1, 1) };
                        var parmEndDate = new SqlParameter("@EndDate", SqlDbType.DateTime) { Value = daysAgo };
                        var parmFKMediaServer = new SqlParameter("@FKMediaServer", SqlDbType.UniqueIdentifier) { Value = DBNull.Value };

                        cmd.Parameters.AddRange(new SqlParameter[] { parmStartDate, parmEndDate, parmFKMediaServer });

                        cmd.Connection = cn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The timeout comes from the request and applies to each of the three
                        // procedure calls separately.
                        cmd.CommandTimeout = request.SqlCommandTimeout;

                        // Execute the stored procedures
                        foreach (string cmdTxt in workerStoredProceduresList)
                        {
                            cmd.CommandText = cmdTxt; 
                            // A failure in one procedure ends the loop, so the procedures after it
                            // in the list are not run.
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                lngEnd = Stopwatch.GetTimestamp();
                // The counters are touched only when the counter singleton reports that it was
                // created successfully. Otherwise the purge still succeeds without recording
                // metrics.
                if (EnterpriseReportingServicePerformanceCounters.Instance.CreatedSuccessfully)
                {
                    EnterpriseReportingServicePerformanceCounters.Instance.TotalLifeCyclePurges.Increment();
                    // The base counter is incremented by one and then by the elapsed Stopwatch
                    // tick count between lngStart and lngEnd.
                    EnterpriseReportingServicePerformanceCounters.Instance.AvgTimeToPurgeLifeCycleDataTablesBase.Increment
                        ();
                    EnterpriseReportingServicePerformanceCounters.Instance.AvgTimeToPurgeLifeCycleDataTablesBase.
                        IncrementBy(lngEnd - lngStart);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error,
                           "Error attempting to purge life cycle reports - An exception was caught while attempting to remove lifeCycle reports {0}",
                           ex);
                response.HasErrors = true;
                // The error is built by hand instead of through ESException.FromException. It
                // copies the message, the inner exception's message if present, the source and the
                // stack trace.
                response.Error = new ESException
                {
                    Message = ex.Message,
                    InnerExceptionMessage = ex.InnerException != null ? ex.InnerException.Message : null,
                    Source = ex.Source,
                    Stack = ex.StackTrace
                };
            }
            return response;
        }
        #endregion

        #region GetForecastingHistoricalData(request)
        /// <summary>
        /// Builds five forecasting datasets, one per node family, from historical data for one
        /// device. The request's dates are grouped into runs of consecutive days and each run is
        /// queried once per family. Interval results are summed in keyed temporary tables, then
        /// averaged per weekday and copied into the historical and adjusted columns.
        /// </summary>
        public GetForecastingHistoricalDataResponse GetForecastingHistoricalData(
            GetForecastingHistoricalDataRequest request)
        {
            var response = new GetForecastingHistoricalDataResponse();
            try
            {

                using (var connection = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    connection.Open();

                    SqlCommand cmd;

                    // OverMidnight selects the overnight procedure variants, and IsQueue chooses
                    // between the queue and queue group versions.
                    if (!request.OverMidnight)
                    {
                        cmd = request.IsQueue
                                  ? new SqlCommand("proc_Forecasting_Queue", connection)
                                  : new SqlCommand("proc_Forecasting_Queue_Group", connection);
                    }
                    else
                    {
                        cmd = request.IsQueue
                                  ? new SqlCommand("proc_Forecasting_Queue_OverMidnight", connection)
                                  : new SqlCommand("proc_Forecasting_Queue_Group_Overmidnight", connection);
                    }
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Each query may run for up to 300 seconds before SqlClient times it out.
                    cmd.CommandTimeout = 300;

                    // Index i of forecastingDs matches index i of nodeFamilyText. The merge after
                    // the loop depends on that order: 0 Voice, 1 E-mail, 2 Chat, 3 SMS, 4
                    // OpenMedia.
                    DSForecasting[] forecastingDs = new DSForecasting[5];
                    string[] nodeFamilyText = new[] { "Voice", "E-mail", "Chat", "SMS", "OpenMedia" };
                    SqlDataReader sqldr;
                    for (var i = 0; i < forecastingDs.Length; ++i)
                    {
                        forecastingDs[i] = new DSForecasting();
                        // A new accumulator per node family, keyed by StartTime, collects summed
                        // calls offered and manned agents across all runs.
                        var documentTypeHistoricalAccumulatorTable = createTemporaryHistoricalCallDataTable();

                        #region Calls

                        // Number of dates of each weekday across all runs. These counts are the
                        // divisors that averageOut uses later.
                        int totalMonDays = 0;
                        int totalTueDays = 0;
                        int totalWedDays = 0;
                        int totalThurDays = 0;
                        int totalFriDays = 0;
                        int totalSatDays = 0;
                        int totalSunDays = 0;

                        // Calls answered per weekday, summed over runs from the second result set.
                        int totalMonCallsAnswered = 0;
                        int totalTueCallsAnswered = 0;
                        int totalWedCallsAnswered = 0;
                        int totalThurCallsAnswered = 0;
                        int totalFriCallsAnswered = 0;
                        int totalSatCallsAnswered = 0;
                        int totalSunCallsAnswered = 0;

                        // Talk time per weekday, summed over runs from the third result set.
                        // Together with the answered calls above it gives the overall
                        // AverageTalkTime row.
                        int totalMonTotalTalkTime = 0;
                        int totalTueTotalTalkTime = 0;
                        int totalWedTotalTalkTime = 0;
                        int totalThurTotalTalkTime = 0;
                        int totalFriTotalTalkTime = 0;
                        int totalSatTotalTalkTime = 0;
                        int totalSunTotalTalkTime = 0;

                        // Makes the three service-target result sets be read only during the first
                        // run of each node family.
                        bool bServiceLevelInit = false;

                        // Per-interval answered calls and talk time, keyed by StartTime like the
                        // call accumulator. It yields the per-interval average talk time.
                        DataTable avgHistTalkTime = createTempAverageTalkTimeTable();

                        var dayCount = 0;
                        // Consumes ForecastingDates in runs. dayCount is the index of the first
                        // date not yet queried. With no dates, a family gets only an all-zero
                        // AverageTalkTime row and no service targets.
                        while (dayCount < request.ForecastingDates.Length)
                        {
                            int mon = 0;
                            int tue = 0;
                            int wed = 0;
                            int thu = 0;
                            int fri = 0;
                            int sat = 0;
                            int sun = 0;

                            // start is the first index of this run, and end moves forward until
                            // the run breaks.
                            int start = dayCount;
                            var end = dayCount;

                            TimeSpan span = new TimeSpan(0);
                            // The run grows while the gap to the next date has Days <= 1. For Mon,
                            // Tue, Wed, Fri the gaps are 1, 1, 2, giving the run Mon to Wed and
                            // then Fri alone. A repeated date has gap 0, so it stays in the run
                            // and is counted twice.
                            while ((span.Days <= 1) && (end < request.ForecastingDates.Length))
                            {
                                DateTime dayType = request.ForecastingDates[end];

                                // Counts how many dates of each weekday fall in this run. The
                                // counts decide which weekday columns are used and are added to
                                // the divisors.
                                switch (dayType.DayOfWeek)
                                {
                                    case DayOfWeek.Monday:
                                        mon++;
                                        break;
                                    case DayOfWeek.Tuesday:
                                        tue++;
                                        break;
                                    case DayOfWeek.Wednesday:
                                        wed++;
                                        break;
                                    case DayOfWeek.Thursday:
                                        thu++;
                                        break;
                                    case DayOfWeek.Friday:
                                        fri++;
                                        break;
                                    case DayOfWeek.Saturday:
                                        sat++;
                                        break;
                                    case DayOfWeek.Sunday:
                                        sun++;
                                        break;
                                    default:
                                        break;
                                }

                                // end now points one past the date just counted.
                                end++;
                                // The next gap is computed only while another date exists. At the
                                // end of the array the loop stops on the index check.
                                if (end < request.ForecastingDates.Length)
                                    span = request.ForecastingDates[end] - request.ForecastingDates[end - 1];
                            }

                            // The run's first and last dates become @StartDate and @EndDate.
                            var startDt = request.ForecastingDates[start];
                            var endDt = request.ForecastingDates[end - 1];
                            // The next outer iteration starts at the first date after this run.
                            dayCount = end;

                            // Parameters are cleared because the same command object is reused for
                            // every run and every node family.
                            cmd.Parameters.Clear();
                            
                            cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier).Value = request.DeviceID;
                            cmd.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = startDt;
                            cmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = endDt;
                            cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = request.LowTimeInterval;
                            cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = request.HighTimeInterval;
                            cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = request.ReportPeriodInterval;
                            // The node family is passed as text, which ties index i to both the
                            // result dataset and the query filter.
                            cmd.Parameters.Add("@NodeFamily", SqlDbType.VarChar).Value = nodeFamilyText[i];
                            // The reader is read in this order: interval calls and manned agents,
                            // answered-call totals, talk-time totals, interval talk time, and then
                            // on the first run three service-target sets. Each NextResult below
                            // moves one step through that sequence.
                            sqldr = cmd.ExecuteReader();
                            if (sqldr != null)
                            {
                                // This run's weekday counts join the running totals that later
                                // divide the summed interval values.
                                totalMonDays += mon;
                                totalTueDays += tue;
                                totalWedDays += wed;
                                totalThurDays += thu;
                                totalFriDays += fri;
                                totalSatDays += sat;
                                totalSunDays += sun;

                                // A weekday flag is true only when that weekday occurs in this
                                // run, so columns for absent weekdays are neither stored nor
                                // summed.
                                fillHistoricalCallDataTable(sqldr, documentTypeHistoricalAccumulatorTable, (mon > 0), (tue > 0), (wed > 0), (thu > 0), (fri > 0), (sat > 0), (sun > 0));

                                // move to next recordset - calls answered.
                                sqldr.NextResult();
                                // Only the first row of the answered-call totals is read. Weekdays
                                // absent from the run add 0.
                                if (sqldr.Read())
                                {
                                    totalMonCallsAnswered += mon > 0 ? Convert.ToInt32(sqldr["Monday_CallsAnswered"]) : 0;
                                    totalTueCallsAnswered += tue > 0 ? Convert.ToInt32(sqldr["Tuesday_CallsAnswered"]) : 0;
                                    totalWedCallsAnswered += wed > 0 ? Convert.ToInt32(sqldr["Wednesday_CallsAnswered"]) : 0;
                                    totalThurCallsAnswered += thu > 0 ? Convert.ToInt32(sqldr["Thursday_CallsAnswered"]) : 0;
                                    totalFriCallsAnswered += fri > 0 ? Convert.ToInt32(sqldr["Friday_CallsAnswered"]) : 0;
                                    totalSatCallsAnswered += sat > 0 ? Convert.ToInt32(sqldr["Saturday_CallsAnswered"]) : 0;
                                    totalSunCallsAnswered += sun > 0 ? Convert.ToInt32(sqldr["Sunday_CallsAnswered"]) : 0;
                                }

                                // move to next recordset - talk time.
                                sqldr.NextResult();
                                // Same rule for the talk-time totals: one row, with contributions
                                // only for weekdays present in this run.
                                if (sqldr.Read())
                                {
                                    totalMonTotalTalkTime += mon > 0 ? Convert.ToInt32(sqldr["Monday_TotalTalkTime"]) : 0;
                                    totalTueTotalTalkTime += tue > 0 ? Convert.ToInt32(sqldr["Tuesday_TotalTalkTime"]) : 0;
                                    totalWedTotalTalkTime += wed > 0 ? Convert.ToInt32(sqldr["Wednesday_TotalTalkTime"]) : 0;
                                    totalThurTotalTalkTime += thu > 0 ? Convert.ToInt32(sqldr["Thursday_TotalTalkTime"]) : 0;
                                    totalFriTotalTalkTime += fri > 0 ? Convert.ToInt32(sqldr["Friday_TotalTalkTime"]) : 0;
                                    totalSatTotalTalkTime += sat > 0 ? Convert.ToInt32(sqldr["Saturday_TotalTalkTime"]) : 0;
                                    totalSunTotalTalkTime += sun > 0 ? Convert.ToInt32(sqldr["Sunday_TotalTalkTime"]) : 0;
                                }

                                #region Average Talk Time

                                // fillTalkTimeDataTable calls NextResult itself before reading,
                                // which moves the reader from the totals to the interval talk-time
                                // set.
                                fillTalkTimeDataTable(sqldr, avgHistTalkTime, (mon > 0), (tue > 0), (wed > 0), (thu > 0), (fri > 0), (sat > 0), (sun > 0));

                                #endregion

                                #region Target SERVICE LEVEL

                                // Service targets are read once per node family, from the first
                                // run. Later runs never reach these result sets, and closing the
                                // reader discards them.
                                if (!bServiceLevelInit)
                                {
                                    DSForecasting.ServiceTargetsRow newRow;

                                    // The row is reused if one exists. forecastingDs[i] is new per
                                    // family, so the first run creates it.
                                    if (forecastingDs[i].ServiceTargets.Rows.Count < 1)
                                    {
                                        newRow = forecastingDs[i].ServiceTargets.NewServiceTargetsRow();
                                    }
                                    else
                                    {
                                        newRow = (DSForecasting.ServiceTargetsRow)forecastingDs[i].ServiceTargets.Rows[0];
                                    }
                                    // Move to the next service level dataset.
                                    sqldr.NextResult();
                                    // The first service-target set holds the service level. DBNull
                                    // or an empty set becomes 0.
                                    if (sqldr.Read())
                                    {
                                        // The original and adjusted values start equal, so the
                                        // adjusted column begins as a copy of the stored value.
                                        var val = (sqldr[0] == DBNull.Value ? 0 : Convert.ToInt32(sqldr[0]));
                                        newRow.Original_ServiceLevel = val;
                                        newRow.Adjusted_ServiceLevel = val;
                                    }
                                    else
                                    {
                                        newRow.Original_ServiceLevel = 0;
                                        newRow.Adjusted_ServiceLevel = 0;
                                    }
                                    // Move to the next service level dataset.
                                    sqldr.NextResult();
                                    // The second service-target set holds the service level
                                    // percentage, with the same null and empty handling.
                                    if (sqldr.Read())
                                    {
                                        int val = (sqldr[0] == DBNull.Value ? 0 : Convert.ToInt32 (sqldr[0]));
                                        newRow.Original_ServiceLevelPercentage = val;
                                        newRow.Adjusted_ServiceLevelPercentage = val;
                                    }
                                    else
                                    {
                                        newRow.Original_ServiceLevelPercentage = 0f;
                                        newRow.Adjusted_ServiceLevelPercentage = 0f;
                                    }

                                    // Move to the next service level dataset.
                                    sqldr.NextResult();
                                    // The third set holds the interval value, which is read by
                                    // column name and not by position.
                                    if (sqldr.Read())
                                    {
                                        newRow.Interval = (sqldr["Interval"] == DBNull.Value ? 0 : Convert.ToInt32(sqldr["Interval"]));
                                    }
                                    else
                                    {
                                        newRow.Interval = 0;
                                    }

                                    // Agent efficiency starts at 100 and wrap-up at 15 for both
                                    // the original and adjusted values. These are fixed defaults
                                    // in code, not values read from the database.
                                    newRow.Original_AgentEfficiency = Convert.ToSingle(100.00);
                                    newRow.Adjusted_AgentEfficiency = Convert.ToSingle(100.00);
                                    newRow.Original_WrapUp = 15;
                                    newRow.Adjusted_WrapUp = 15;
                                    // Only a newly created, detached row needs adding, because a
                                    // reused row is already in the table.
                                    if (newRow.RowState == DataRowState.Detached)
                                    {
                                        forecastingDs[i].ServiceTargets.AddServiceTargetsRow(newRow);
                                    }

                                    // Setting the flag stops later runs of this family from
                                    // expecting the three extra result sets.
                                    bServiceLevelInit = true;
                                }
                                #endregion
                            }
                            // Closing the reader frees the connection for the next ExecuteReader,
                            // since a SqlConnection without MARS allows only one open reader.
                            sqldr.Close();
                        }

                        // After all runs, each accumulated interval becomes one HistoricalCallData
                        // row. Sums are divided by the number of dates of that weekday, and the
                        // adjusted columns start as copies of the historical ones.
                        foreach (DataRow row in documentTypeHistoricalAccumulatorTable.Rows)
                        {
                            DSForecasting.HistoricalCallDataRow historicalRow = forecastingDs[i].HistoricalCallData.NewHistoricalCallDataRow();

                            historicalRow.StartTime = Convert.ToDateTime(row["StartTime"]);
                            // For example, Monday calls offered summing to 45 over 2 Mondays gives
                            // 22.5, and averageOut rounds that to 22 with Math.Round's default
                            // round-half-to-even.
                            historicalRow.Monday_Historical_CallsOffered = averageOut(row["Monday_CallsOffered"], totalMonDays);
                            historicalRow.Monday_Historical_AgentsScheduled = averageOut(row["Monday_MannedAgents"], totalMonDays);

                            // Set adjusted columns
                            historicalRow.Monday_Adjusted_CallsOffered = historicalRow.Monday_Historical_CallsOffered;
                            historicalRow.Monday_Adjusted_AgentsScheduled = historicalRow.Monday_Historical_AgentsScheduled;

                            historicalRow.Tuesday_Historical_CallsOffered = averageOut(row["Tuesday_CallsOffered"], totalTueDays);
                            historicalRow.Tuesday_Historical_AgentsScheduled = averageOut(row["Tuesday_MannedAgents"], totalTueDays);

                            historicalRow.Tuesday_Adjusted_CallsOffered = historicalRow.Tuesday_Historical_CallsOffered;
                            historicalRow.Tuesday_Adjusted_AgentsScheduled = historicalRow.Tuesday_Historical_AgentsScheduled;

                            historicalRow.Wednesday_Historical_CallsOffered = averageOut(row["Wednesday_CallsOffered"], totalWedDays);
                            historicalRow.Wednesday_Historical_AgentsScheduled = averageOut(row["Wednesday_MannedAgents"], totalWedDays);

                            historicalRow.Wednesday_Adjusted_CallsOffered = historicalRow.Wednesday_Historical_CallsOffered;
                            historicalRow.Wednesday_Adjusted_AgentsScheduled = historicalRow.Wednesday_Historical_AgentsScheduled;

                            historicalRow.Thursday_Historical_CallsOffered = averageOut(row["Thursday_CallsOffered"], totalThurDays);
                            historicalRow.Thursday_Historical_AgentsScheduled = averageOut(row["Thursday_MannedAgents"], totalThurDays);

                            historicalRow.Thursday_Adjusted_CallsOffered = historicalRow.Thursday_Historical_CallsOffered;
                            historicalRow.Thursday_Adjusted_AgentsScheduled = historicalRow.Thursday_Historical_AgentsScheduled;

                            historicalRow.Friday_Historical_CallsOffered = averageOut(row["Friday_CallsOffered"], totalFriDays);
                            historicalRow.Friday_Historical_AgentsScheduled = averageOut(row["Friday_MannedAgents"], totalFriDays);

                            historicalRow.Friday_Adjusted_CallsOffered = historicalRow.Friday_Historical_CallsOffered;
                            historicalRow.Friday_Adjusted_AgentsScheduled = historicalRow.Friday_Historical_AgentsScheduled;

                            historicalRow.Saturday_Historical_CallsOffered = averageOut(row["Saturday_CallsOffered"], totalSatDays);
                            historicalRow.Saturday_Historical_AgentsScheduled = averageOut(row["Saturday_MannedAgents"], totalSatDays);

                            historicalRow.Saturday_Adjusted_CallsOffered = historicalRow.Saturday_Historical_CallsOffered;
                            historicalRow.Saturday_Adjusted_AgentsScheduled = historicalRow.Saturday_Historical_AgentsScheduled;

                            historicalRow.Sunday_Historical_CallsOffered = averageOut(row["Sunday_CallsOffered"], totalSunDays);
                            historicalRow.Sunday_Historical_AgentsScheduled = averageOut(row["Sunday_MannedAgents"], totalSunDays);

                            historicalRow.Sunday_Adjusted_CallsOffered = historicalRow.Sunday_Historical_CallsOffered;
                            historicalRow.Sunday_Adjusted_AgentsScheduled = historicalRow.Sunday_Historical_AgentsScheduled;

                            historicalRow.StartTime = Convert.ToDateTime(row["StartTime"]);
                            // Each StartTime in the call data must also exist in the talk-time
                            // table. If it does not, dr is null, the indexer throws and the whole
                            // call goes to the error path.
                            DataRow dr = avgHistTalkTime.Rows.Find(historicalRow.StartTime);
                            // The interval's average talk time is total talk time over calls
                            // answered, or 0 when no calls were answered. Convert.ToInt32 rounds
                            // half to even, so 125 over 2 gives 62.5, which becomes 62.
                            historicalRow.Monday_Historical_AverageTalkTime = ((Convert.ToSingle(dr["Monday_CallsAnswered"]) > 0) ? Convert.ToInt32(Convert.ToSingle(dr["Monday_TotalTalkTime"]) / Convert.ToSingle(dr["Monday_CallsAnswered"])) : 0);
                            historicalRow.Tuesday_Historical_AverageTalkTime = ((Convert.ToSingle(dr["Tuesday_CallsAnswered"]) > 0) ? Convert.ToInt32(Convert.ToSingle(dr["Tuesday_TotalTalkTime"]) / Convert.ToSingle(dr["Tuesday_CallsAnswered"])) : 0);
                            historicalRow.Wednesday_Historical_AverageTalkTime = ((Convert.ToSingle(dr["Wednesday_CallsAnswered"]) > 0) ? Convert.ToInt32(Convert.ToSingle(dr["Wednesday_TotalTalkTime"]) / Convert.ToSingle(dr["Wednesday_CallsAnswered"])) : 0);
                            historicalRow.Thursday_Historical_AverageTalkTime = ((Convert.ToSingle(dr["Thursday_CallsAnswered"]) > 0) ? Convert.ToInt32(Convert.ToSingle(dr["Thursday_TotalTalkTime"]) / Convert.ToSingle(dr["Thursday_CallsAnswered"])) : 0);
                            historicalRow.Friday_Historical_AverageTalkTime = ((Convert.ToSingle(dr["Friday_CallsAnswered"]) > 0) ? Convert.ToInt32(Convert.ToSingle(dr["Friday_TotalTalkTime"]) / Convert.ToSingle(dr["Friday_CallsAnswered"])) : 0);
                            historicalRow.Saturday_Historical_AverageTalkTime = ((Convert.ToSingle(dr["Saturday_CallsAnswered"]) > 0) ? Convert.ToInt32(Convert.ToSingle(dr["Saturday_TotalTalkTime"]) / Convert.ToSingle(dr["Saturday_CallsAnswered"])) : 0);
                            historicalRow.Sunday_Historical_AverageTalkTime = ((Convert.ToSingle(dr["Sunday_CallsAnswered"]) > 0) ? Convert.ToInt32(Convert.ToSingle(dr["Sunday_TotalTalkTime"]) / Convert.ToSingle(dr["Sunday_CallsAnswered"])) : 0);
                            // The adjusted averages start as copies of the historical ones.
                            historicalRow.Monday_Adjusted_AverageTalkTime = historicalRow.Monday_Historical_AverageTalkTime;
                            historicalRow.Tuesday_Adjusted_AverageTalkTime = historicalRow.Tuesday_Historical_AverageTalkTime;
                            historicalRow.Wednesday_Adjusted_AverageTalkTime = historicalRow.Wednesday_Historical_AverageTalkTime;
                            historicalRow.Thursday_Adjusted_AverageTalkTime = historicalRow.Thursday_Historical_AverageTalkTime;
                            historicalRow.Friday_Adjusted_AverageTalkTime = historicalRow.Friday_Historical_AverageTalkTime;
                            historicalRow.Saturday_Adjusted_AverageTalkTime = historicalRow.Saturday_Historical_AverageTalkTime;
                            historicalRow.Sunday_Adjusted_AverageTalkTime = historicalRow.Sunday_Historical_AverageTalkTime;

                            forecastingDs[i].HistoricalCallData.AddHistoricalCallDataRow(historicalRow);
                        }

                        //Update TalkTime:
                        DSForecasting.AverageTalkTimeRow avgHTTRow = forecastingDs[i].AverageTalkTime.NewAverageTalkTimeRow();
                        // Overall per-weekday averages come from the totals of the second and
                        // third result sets across all runs. For example, 3000 over 40 calls gives
                        // 75, and zero answered calls gives 0.
                        avgHTTRow.Monday_Historical_AverageTalkTime = (totalMonCallsAnswered > 0 ? Convert.ToInt32(Convert.ToSingle(totalMonTotalTalkTime) / Convert.ToSingle(totalMonCallsAnswered)) : 0);
                        avgHTTRow.Tuesday_Historical_AverageTalkTime = (totalTueCallsAnswered > 0 ? Convert.ToInt32(Convert.ToSingle(totalTueTotalTalkTime) / Convert.ToSingle(totalTueCallsAnswered)) : 0);
                        avgHTTRow.Wednesday_Historical_AverageTalkTime = (totalWedCallsAnswered > 0 ? Convert.ToInt32(Convert.ToSingle(totalWedTotalTalkTime) / Convert.ToSingle(totalWedCallsAnswered)) : 0);
                        avgHTTRow.Thursday_Historical_AverageTalkTime = (totalThurCallsAnswered > 0 ? Convert.ToInt32(Convert.ToSingle(totalThurTotalTalkTime) / Convert.ToSingle(totalThurCallsAnswered)) : 0);
                        avgHTTRow.Friday_Historical_AverageTalkTime = (totalFriCallsAnswered > 0 ? Convert.ToInt32(Convert.ToSingle(totalFriTotalTalkTime) / Convert.ToSingle(totalFriCallsAnswered)) : 0);
                        avgHTTRow.Saturday_Historical_AverageTalkTime = (totalSatCallsAnswered > 0 ? Convert.ToInt32(Convert.ToSingle(totalSatTotalTalkTime) / Convert.ToSingle(totalSatCallsAnswered)) : 0);
                        avgHTTRow.Sunday_Historical_AverageTalkTime = (totalSunCallsAnswered > 0 ? Convert.ToInt32(Convert.ToSingle(totalSunTotalTalkTime) / Convert.ToSingle(totalSunCallsAnswered)) : 0);
                        // One AverageTalkTime row is added per node family, even when no dates
                        // were supplied.
                        forecastingDs[i].AverageTalkTime.AddAverageTalkTimeRow(avgHTTRow);
                        #endregion
                    }

                    // Merges all forecasting tables (currently 5) together - based on each node family
                    response.ForecastingData.DSForecastingVoice.Merge(forecastingDs[0]);
                    // The merge copies each family's finished dataset into its fixed slot in the
                    // response, following the index order of nodeFamilyText.
                    response.ForecastingData.DSForecastingEmail.Merge(forecastingDs[1]);
                    response.ForecastingData.DSForecastingChat.Merge(forecastingDs[2]);
                    response.ForecastingData.DSForecastingSMS.Merge(forecastingDs[3]);
                    response.ForecastingData.DSForecastingOpenMedia.Merge(forecastingDs[4]);

                    // The schedule list uses a new command on the same open connection, with the
                    // default CommandType.Text. SQL Server runs the bare procedure name as a text
                    // batch.
                    cmd = new SqlCommand("proc_CCS_GetAllFromtblCCS_Schedule", connection);
                    cmd.Parameters.Clear();
                    sqldr = cmd.ExecuteReader();

                    // Get all schedules (set adds identity keys to Schedule name/code dictionary)
                    if (sqldr != null)
                    {
                        while (sqldr.Read())
                        {
                            // Each schedule row gives a GUID in column 0 and a name in column 1,
                            // and it is added to all five datasets so every node family has the
                            // same schedule list.
                            response.ForecastingData.DSForecastingVoice.SchedNameCode.AddSchedNameCodeRow(sqldr.GetGuid(0), sqldr.GetString(1));
                            response.ForecastingData.DSForecastingEmail.SchedNameCode.AddSchedNameCodeRow(sqldr.GetGuid(0), sqldr.GetString(1));
                            response.ForecastingData.DSForecastingChat.SchedNameCode.AddSchedNameCodeRow(sqldr.GetGuid(0), sqldr.GetString(1));
                            response.ForecastingData.DSForecastingSMS.SchedNameCode.AddSchedNameCodeRow(sqldr.GetGuid(0), sqldr.GetString(1));
                            response.ForecastingData.DSForecastingOpenMedia.SchedNameCode.AddSchedNameCodeRow(sqldr.GetGuid(0), sqldr.GetString(1));
                        }

                        // The reader is closed before the using block disposes the connection.
                        sqldr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "GetForecastingHistoricalData failed {0}", ex);
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            // AcceptChanges also runs after an error, marking any rows added so far as unchanged
            // before the response is returned.
            response.ForecastingData.DSForecastingVoice.AcceptChanges();
            response.ForecastingData.DSForecastingEmail.AcceptChanges();
            response.ForecastingData.DSForecastingChat.AcceptChanges();
            response.ForecastingData.DSForecastingSMS.AcceptChanges();
            response.ForecastingData.DSForecastingOpenMedia.AcceptChanges();

            return response;
        }
        /// <summary>
        /// StartTime is the primary key so that Rows.Find can merge rows for the same interval
        /// across runs. Calls offered are int and manned agents are float, so fractional agent
        /// counts survive summing.
        /// </summary>
        private static DataTable createTemporaryHistoricalCallDataTable()
        {
            var retTable = new DataTable("TemporaryHistoricalCall");

            var dc = retTable.Columns.Add("StartTime",
                      typeof(DateTime)
                  );

            retTable.Columns.Add("Monday_CallsOffered", typeof(int));
            retTable.Columns.Add("Monday_MannedAgents", typeof(float));

            retTable.Columns.Add("Tuesday_CallsOffered", typeof(int));
            retTable.Columns.Add("Tuesday_MannedAgents", typeof(float));

            retTable.Columns.Add("Wednesday_CallsOffered", typeof(int));
            retTable.Columns.Add("Wednesday_MannedAgents", typeof(float));

            retTable.Columns.Add("Thursday_CallsOffered", typeof(int));
            retTable.Columns.Add("Thursday_MannedAgents", typeof(float));

            retTable.Columns.Add("Friday_CallsOffered", typeof(int));
            retTable.Columns.Add("Friday_MannedAgents", typeof(float));

            retTable.Columns.Add("Saturday_CallsOffered", typeof(int));
            retTable.Columns.Add("Saturday_MannedAgents", typeof(float));

            retTable.Columns.Add("Sunday_CallsOffered", typeof(int));
            retTable.Columns.Add("Sunday_MannedAgents", typeof(float));

            retTable.PrimaryKey = new[] { dc };
            return retTable;
        }

        // Flag bool determines whether to use the datafrom during the calc.
        private void fillHistoricalCallDataTable(SqlDataReader reader, DataTable table, bool bMonday,
            bool bTuesday, bool bWednesday, bool bThursday, bool bFriday,
            bool bSaturday, bool bSunday)
        {
            // The lock on this instance serializes fill calls made through the same service
            // object.
            lock (this)
            {
                // Reads every row of the current result set, leaving the reader at its end and
                // ready for NextResult.
                while (reader.Read())
                {
                    var timecheck = Convert.ToDateTime(reader["starttime"]);
                    var row = table.Rows.Find(timecheck);
                    // The first time an interval appears, its row starts with this run's values
                    // for the included weekdays and 0 for the others.
                    if (row == null)
                    {
                        row = table.NewRow();
                        row["StartTime"] = reader["starttime"];
                        row["Monday_CallsOffered"] = (bMonday ? reader["Monday_CallsOffered"] : 0);
                        row["Monday_MannedAgents"] = (bMonday ? reader["Monday_MannedAgents"] : 0);

                        row["Tuesday_CallsOffered"] = (bTuesday ? reader["Tuesday_CallsOffered"] : 0);
                        row["Tuesday_MannedAgents"] = (bTuesday ? reader["Tuesday_MannedAgents"] : 0);

                        row["Wednesday_CallsOffered"] = (bWednesday ? reader["Wednesday_CallsOffered"] : 0);
                        row["Wednesday_MannedAgents"] = (bWednesday ? reader["Wednesday_MannedAgents"] : 0);

                        row["Thursday_CallsOffered"] = (bThursday ? reader["Thursday_CallsOffered"] : 0);
                        row["Thursday_MannedAgents"] = (bThursday ? reader["Thursday_MannedAgents"] : 0);

                        row["Friday_CallsOffered"] = (bFriday ? reader["Friday_CallsOffered"] : 0);
                        row["Friday_MannedAgents"] = (bFriday ? reader["Friday_MannedAgents"] : 0);

                        row["Saturday_CallsOffered"] = (bSaturday ? reader["Saturday_CallsOffered"] : 0);
                        row["Saturday_MannedAgents"] = (bSaturday ? reader["Saturday_MannedAgents"] : 0);

                        row["Sunday_CallsOffered"] = (bSunday ? reader["Sunday_CallsOffered"] : 0);
                        row["Sunday_MannedAgents"] = (bSunday ? reader["Sunday_MannedAgents"] : 0);

                        table.Rows.Add(row);
                    }
                    else
                    {
                        // For an existing interval, included weekdays add this run's values and
                        // excluded weekdays keep their stored sums. Monday 10 from one run plus 12
                        // from a later run stores 22.
                        if (bMonday)
                        {
                            row["Monday_CallsOffered"] = Convert.ToInt32(row["Monday_CallsOffered"]) +
                                                               Convert.ToInt32(reader["Monday_CallsOffered"]);
                            row["Monday_MannedAgents"] = Convert.ToSingle(row["Monday_MannedAgents"]) +
                                                               Convert.ToSingle(reader["Monday_MannedAgents"]);
                        }

                        if (bTuesday)
                        {
                            row["Tuesday_CallsOffered"] = Convert.ToInt32(row["Tuesday_CallsOffered"]) +
                                                                Convert.ToInt32(reader["Tuesday_CallsOffered"]);
                            row["Tuesday_MannedAgents"] = Convert.ToSingle(row["Tuesday_MannedAgents"]) +
                                                                Convert.ToSingle(reader["Tuesday_MannedAgents"]);
                        }

                        if (bWednesday)
                        {
                            row["Wednesday_CallsOffered"] = Convert.ToInt32(row["Wednesday_CallsOffered"]) +
                                                                  Convert.ToInt32(reader["Wednesday_CallsOffered"]);
                            row["Wednesday_MannedAgents"] = Convert.ToSingle(row["Wednesday_MannedAgents"]) +
                                                                  Convert.ToSingle(reader["Wednesday_MannedAgents"]);
                        }

                        if (bThursday)
                        {
                            row["Thursday_CallsOffered"] = Convert.ToInt32(row["Thursday_CallsOffered"]) +
                                                                 Convert.ToInt32(reader["Thursday_CallsOffered"]);
                            row["Thursday_MannedAgents"] = Convert.ToSingle(row["Thursday_MannedAgents"]) +
                                                                 Convert.ToSingle(reader["Thursday_MannedAgents"]);
                        }

                        if (bFriday)
                        {
                            row["Friday_CallsOffered"] = Convert.ToInt32(row["Friday_CallsOffered"]) +
                                                               Convert.ToInt32(reader["Friday_CallsOffered"]);
                            row["Friday_MannedAgents"] = Convert.ToSingle(row["Friday_MannedAgents"]) +
                                                               Convert.ToSingle(reader["Friday_MannedAgents"]);
                        }

                        if (bSaturday)
                        {
                            row["Saturday_CallsOffered"] = Convert.ToInt32(row["Saturday_CallsOffered"]) +
                                                                 Convert.ToInt32(reader["Saturday_CallsOffered"]);
                            row["Saturday_MannedAgents"] = Convert.ToSingle(row["Saturday_MannedAgents"]) +
                                                                 Convert.ToSingle(reader["Saturday_MannedAgents"]);
                        }

                        if (bSunday)
                        {
                            row["Sunday_CallsOffered"] = Convert.ToInt32(row["Sunday_CallsOffered"]) +
                                                               Convert.ToInt32(reader["Sunday_CallsOffered"]);
                            row["Sunday_MannedAgents"] = Convert.ToSingle(row["Sunday_MannedAgents"]) +
                                                               Convert.ToSingle(reader["Sunday_MannedAgents"]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same StartTime-keyed layout as the call accumulator, but every count column is float so
        /// the later averaging divides float values.
        /// </summary>
        private static DataTable createTempAverageTalkTimeTable()
        {
            var retTable = new DataTable("AverageTalkTime");

            var dc = retTable.Columns.Add("StartTime",
                      typeof(DateTime)
                  );

            retTable.Columns.Add("Monday_CallsAnswered", typeof(float));
            retTable.Columns.Add("Monday_TotalTalkTime", typeof(float));

            retTable.Columns.Add("Tuesday_CallsAnswered", typeof(float));
            retTable.Columns.Add("Tuesday_TotalTalkTime", typeof(float));

            retTable.Columns.Add("Wednesday_CallsAnswered", typeof(float));
            retTable.Columns.Add("Wednesday_TotalTalkTime", typeof(float));

            retTable.Columns.Add("Thursday_CallsAnswered", typeof(float));
            retTable.Columns.Add("Thursday_TotalTalkTime", typeof(float));

            retTable.Columns.Add("Friday_CallsAnswered", typeof(float));
            retTable.Columns.Add("Friday_TotalTalkTime", typeof(float));

            retTable.Columns.Add("Saturday_CallsAnswered", typeof(float));
            retTable.Columns.Add("Saturday_TotalTalkTime", typeof(float));

            retTable.Columns.Add("Sunday_CallsAnswered", typeof(float));
            retTable.Columns.Add("Sunday_TotalTalkTime", typeof(float));

            retTable.PrimaryKey = new[] { dc };
            return retTable;
        }

        /// <summary>
        /// Unlike fillHistoricalCallDataTable, this method calls NextResult before reading. It must
        /// therefore be called while the reader sits on the talk-time totals set.
        /// </summary>
        private void fillTalkTimeDataTable(SqlDataReader reader, DataTable tempTable, bool bMonday,
                                 bool bTuesday, bool bWednesday, bool bThursday, bool bFriday,
                                 bool bSaturday, bool bSunday)
        {
            lock (this)
            {
                // Moves from the talk-time totals set to the per-interval talk-time set.
                reader.NextResult();

                while (reader.Read())
                {
                    var timecheck = Convert.ToDateTime(reader["starttime"]);
                    var row = tempTable.Rows.Find(timecheck);
                    // A new interval gets this run's values for included weekdays and 0 for the
                    // others, as in the call accumulator.
                    if (row == null)
                    {
                        row = tempTable.NewRow();

                        row["StartTime"] = reader["starttime"];
                        row["Monday_CallsAnswered"] = (bMonday ? reader["Monday_CallsAnswered"] : 0);
                        row["Monday_TotalTalkTime"] = (bMonday ? reader["Monday_TotalTalkTime"] : 0);

                        row["Tuesday_CallsAnswered"] = (bTuesday ? reader["Tuesday_CallsAnswered"] : 0);
                        row["Tuesday_TotalTalkTime"] = (bTuesday ? reader["Tuesday_TotalTalkTime"] : 0);

                        row["Wednesday_CallsAnswered"] = (bWednesday ? reader["Wednesday_CallsAnswered"] : 0);
                        row["Wednesday_TotalTalkTime"] = (bWednesday ? reader["Wednesday_TotalTalkTime"] : 0);

                        row["Thursday_CallsAnswered"] = (bThursday ? reader["Thursday_CallsAnswered"] : 0);
                        row["Thursday_TotalTalkTime"] = (bThursday ? reader["Thursday_TotalTalkTime"] : 0);

                        row["Friday_CallsAnswered"] = (bFriday ? reader["Friday_CallsAnswered"] : 0);
                        row["Friday_TotalTalkTime"] = (bFriday ? reader["Friday_TotalTalkTime"] : 0);

                        row["Saturday_CallsAnswered"] = (bSaturday ? reader["Saturday_CallsAnswered"] : 0);
                        row["Saturday_TotalTalkTime"] = (bSaturday ? reader["Saturday_TotalTalkTime"] : 0);

                        row["Sunday_CallsAnswered"] = (bSunday ? reader["Sunday_CallsAnswered"] : 0);
                        row["Sunday_TotalTalkTime"] = (bSunday ? reader["Sunday_TotalTalkTime"] : 0);

                        tempTable.Rows.Add(row);
                    }
                    else
                    {
                        // Answered counts are added as integers and talk time as floats, and both
                        // sums are stored back into the float columns.
                        if (bMonday)
                        {
                            row["Monday_CallsAnswered"] = Convert.ToInt32(row["Monday_CallsAnswered"]) +
                                                          Convert.ToInt32(reader["Monday_CallsAnswered"]);
                            row["Monday_TotalTalkTime"] = Convert.ToSingle(row["Monday_TotalTalkTime"]) +
                                                          Convert.ToSingle(reader["Monday_TotalTalkTime"]);
                        }

                        if (bTuesday)
                        {
                            row["Tuesday_CallsAnswered"] = Convert.ToInt32(row["Tuesday_CallsAnswered"]) +
                                                           Convert.ToInt32(reader["Tuesday_CallsAnswered"]);
                            row["Tuesday_TotalTalkTime"] = Convert.ToSingle(row["Tuesday_TotalTalkTime"]) +
                                                           Convert.ToSingle(reader["Tuesday_TotalTalkTime"]);
                        }

                        if (bWednesday)
                        {
                            row["Wednesday_CallsAnswered"] = Convert.ToInt32(row["Wednesday_CallsAnswered"]) +
                                                             Convert.ToInt32(reader["Wednesday_CallsAnswered"]);
                            row["Wednesday_TotalTalkTime"] = Convert.ToSingle(row["Wednesday_TotalTalkTime"]) +
                                                             Convert.ToSingle(reader["Wednesday_TotalTalkTime"]);
                        }

                        if (bThursday)
                        {
                            row["Thursday_CallsAnswered"] = Convert.ToInt32(row["Thursday_CallsAnswered"]) +
                                                            Convert.ToInt32(reader["Thursday_CallsAnswered"]);
                            row["Thursday_TotalTalkTime"] = Convert.ToSingle(row["Thursday_TotalTalkTime"]) +
                                                            Convert.ToSingle(reader["Thursday_TotalTalkTime"]);
                        }

                        if (bFriday)
                        {
                            row["Friday_CallsAnswered"] = Convert.ToInt32(row["Friday_CallsAnswered"]) +
                                                          Convert.ToInt32(reader["Friday_CallsAnswered"]);
                            row["Friday_TotalTalkTime"] = Convert.ToSingle(row["Friday_TotalTalkTime"]) +
                                                          Convert.ToSingle(reader["Friday_TotalTalkTime"]);
                        }

                        if (bSaturday)
                        {
                            row["Saturday_CallsAnswered"] = Convert.ToInt32(row["Saturday_CallsAnswered"]) +
                                                            Convert.ToInt32(reader["Saturday_CallsAnswered"]);
                            row["Saturday_TotalTalkTime"] = Convert.ToSingle(row["Saturday_TotalTalkTime"]) +
                                                            Convert.ToSingle(reader["Saturday_TotalTalkTime"]);
                        }

                        if (bSunday)
                        {
                            row["Sunday_CallsAnswered"] = Convert.ToInt32(row["Sunday_CallsAnswered"]) +
                                                          Convert.ToInt32(reader["Sunday_CallsAnswered"]);
                            row["Sunday_TotalTalkTime"] = Convert.ToSingle(row["Sunday_TotalTalkTime"]) +
                                                          Convert.ToSingle(reader["Sunday_TotalTalkTime"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Simple round method.
        /// </summary>
        /// <param name="total"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        private static int averageOut(object total, int count)
        {
            // A zero or negative count returns 0, so weekdays with no dates never divide by zero.
            if (count > 0)
            {
                // Averages above 1 are rounded to the nearest whole number with ties to even, and
                // averages of 1 or less are rounded up. So 5 over 2 gives 2.5 and then 2, while 1
                // over 4 gives 0.25 and then 1.
                float val = Convert.ToSingle(total) / count;
                if (val > 1.0f)
                    return Convert.ToInt32(System.Math.Round(val, 0));
                else
                    return Convert.ToInt32(System.Math.Ceiling(val));
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region UpdateDistributedReports(request)
        /// <summary>
        /// Applies each print result to its report and saves it. IDs with no matching report are
        /// skipped, and an exception stops the remaining updates.
        /// </summary>
        public UpdateDistributedReportsResponse UpdateDistributedReports(UpdateDistributedReportsRequest request)
        {
            UpdateDistributedReportsResponse response = new UpdateDistributedReportsResponse();

            try
            {
                foreach (KeyValuePair<Guid, jaltaRen.Lookup.States> kvp in request.PrintResults)
                {
                    // Loads the report entity by ID so its print state can be changed and saved
                    // back.
                    Report rpt = Entity<Report>.GetByID(kvp.Key);
                    if (rpt != null)
                    {
                        rpt.PrintState = kvp.Value;
                        rpt.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetDistributionUsers(request)
        /// <summary>
        /// Builds one user's distribution identity and SMTP settings from the first row the login
        /// procedure returns. A user with no row makes Rows[0] throw. Each column is copied only
        /// when it is not DBNull, so unset properties keep their defaults, and the direct casts
        /// require the exact column types.
        /// </summary>
        private static ReportIdentity LoadDistributionUser(string user)
        {
            ReportIdentity id = new ReportIdentity();

            Cmd_proc_LoginUser cmd = new Cmd_proc_LoginUser();
            cmd.PIn_sUsername = user;

            DataSet ds = cmd.ExecuteDataSet();
            // A new SMTPServer is filled from the same row and attached to the identity at the
            // end.
            SMTPServer server = new SMTPServer();
            var row = ds.Tables[0].Rows[0];

            id.Name = user;
            // A missing email address is stored as null and not as an empty string.
            id.Email = (row["EmailAddress"] != DBNull.Value) ? (string)row["EmailAddress"] : null;
            if (row["LastName"] != DBNull.Value)
                id.LastName = (string)row["LastName"];

            if (row["UserKey"] != DBNull.Value)
                id.UserID = (Guid)row["UserKey"];

            if (row["PrintLocally"] != DBNull.Value)
                id.PrintLocally = (bool)row["PrintLocally"];

            if (row["PreferredPrinter"] != DBNull.Value)
                id.PreferredPrinter = (string)row["PreferredPrinter"];

            // This column is cast to int, so the procedure must return it as an integer type.
            if (row["UseEmpEmailForReportDistribution"] != DBNull.Value)
                id.UseEmpEmailForReportDistribution = (int)row["UseEmpEmailForReportDistribution"];

            if (row["SMTP_PKEY"] != DBNull.Value)
                server.SMTPKey = (Guid)row["SMTP_PKEY"];

            if (row["SMTP_PORT"] != DBNull.Value)
                server.SMTPPort = (int)row["SMTP_PORT"];

            if (row["SMTP_SERVER"] != DBNull.Value)
                server.SMTPServerName = (string)row["SMTP_SERVER"];

            if (row["SMTP_SSL_ENABLED"] != DBNull.Value)
                server.SMTPEnableSSL = (bool)row["SMTP_SSL_ENABLED"];

            if (row["SMTP_USER"] != DBNull.Value)
                server.SMTPUsername = (string)row["SMTP_USER"];

            if (row["SMTP_PASSWORD"] != DBNull.Value)
                server.SMTPPassword = (string)row["SMTP_PASSWORD"];

            if (row["SMTP_FROM_ADDRESS"] != DBNull.Value)
                server.SMTPFromEmailAddress = (string)row["SMTP_FROM_ADDRESS"];

            if (row["SMTP_IS_DEFAULT"] != DBNull.Value)
                server.SMTPIsDefault = (bool)row["SMTP_IS_DEFAULT"];
            if (row["SMTP_IS_AUTHENTICATION_REQUIRED"] != DBNull.Value)
                server.SMTPIsAuthenticationRequired = (bool)row["SMTP_IS_AUTHENTICATION_REQUIRED"];
            if (row["SMTP_FROMNAME"] != DBNull.Value)
                server.SMTPFromName = (string)row["SMTP_FROMNAME"];

            if (row["SMTP_DOMAIN"] != DBNull.Value)
                server.SMTPDomain = (string)row["SMTP_DOMAIN"];

            id.SMTPServer = server;

            return id;
        }
        public GetDistributionUsersResponse GetDistributionUsers(GetDistributionUsersRequest request)
        {
            // A null request is the only case in this method that throws instead of returning an
            // error response.
            if (request == null)
                throw new ArgumentNullException ("request", "request cannot be null");
            // The cache key is the request type's full name, so every caller shares one cached
            // user list whatever the request holds.
            GetDistributionUsersResponse response = MemoryCacheProvider.Instance.Get (request.GetType().FullName) as GetDistributionUsersResponse;
            if (response != null)
                return response;
            response = new GetDistributionUsersResponse();
            try
            {
                // populate list of audience users - first a DataSet...
                DSYourSite ds = ConfigSvc.SyncYourSite(new SyncYourSiteRequest()).ConvertToDataSet();

                // ... then a generic list, in which to avoid "There is already an open DataReader ..." exception
                List<ReportIdentity> users = new List<ReportIdentity>();
                // One login lookup runs per employee row after the site dataset is fully built,
                // each executing its own command.
                for (int i = 0; i < ds.tblConfig_Attributes_User_Employee.Rows.Count; i++)
                {
                    // A login name with no user row throws inside LoadDistributionUser, which
                    // fails the whole list and leaves nothing cached.
                    ReportIdentity id = LoadDistributionUser(ds.tblConfig_Attributes_User_Employee[i].LoginUserName);
                    users.Add(id);
                }
                response.Users = users;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            finally
            {
                // Only a successful result is cached. After a failure the next call queries
                // everything again.
                if (!response.HasErrors)
                    MemoryCacheProvider.Instance.Insert (request.GetType().FullName, response);
            }
            return response;
        }
        #endregion

        #region GetDaysWithStoredForecastDataForSchedule(request)
        public GetDaysWithStoredForecastDataForScheduleResponse GetDaysWithStoredForecastDataForSchedule(GetDaysWithStoredForecastDataForScheduleRequest request)
        {
            GetDaysWithStoredForecastDataForScheduleResponse response = new GetDaysWithStoredForecastDataForScheduleResponse();

            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("proc_CCS_GetForecastDataByDate", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Clear();

                    // The range runs from a fixed early date to SqlDateTime.MaxValue, so the
                    // schedule's stored forecast rows for any date are requested.
                    cmd.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = new DateTime(1900, 1, 1, 0, 0, 0);
                    cmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = SqlDateTime.MaxValue.Value;
                    cmd.Parameters.Add("@SchedCode", SqlDbType.UniqueIdentifier).Value = request.Schedule;

                    // The command is not in a using block; the reader is closed explicitly below
                    // and the connection is disposed by its using block.
                    SqlDataReader reader = cmd.ExecuteReader();
                    if (reader != null)
                    {
                        ArrayList days = new ArrayList();
                        while (reader.Read())
                        {
                            // Column 1 holds the date-time, so this ordinal read depends on the
                            // procedure's column order.
                            DateTime fullDate = reader.GetDateTime(1);
                            DateTime date = new DateTime(fullDate.Year, fullDate.Month, fullDate.Day, 0, 0, 0); //get day with midnight time
                            // Repeated days are dropped and the order of first appearance is kept,
                            // so rows at 08:00 and 14:30 on the same day give one entry.
                            if (!days.Contains(date))
                                days.Add(date);
                        }
                        reader.Close();

                        // The ArrayList is copied into a typed array for the response. If the
                        // reader is null, Days is left unset.
                        DateTime[] dateTimes = new DateTime[days.Count];
                        days.CopyTo(dateTimes);
                        response.Days = dateTimes;
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region StoreForecastData(request

        /// <summary>
        /// This event is fired whenever the forecast data changes.
        /// </summary>
        public event EventHandler<ForecastDataChangedEventArgs> ForecastDataChanged;

        public StoreForecastDataResponse StoreForecastData(StoreForecastDataRequest request)
        {
            StoreForecastDataResponse response = new StoreForecastDataResponse();

            try
            {
                // Turning constraints on validates every row. A ConstraintException means at least
                // one row breaks a constraint.
                request.DSForecasting.EnforceConstraints = true;
            }
            catch (ConstraintException)
            {
                // Walks from the last row backwards, deletes the first row found whose STARTDT is
                // after its ENDDT, and then stops.
                for (int i = request.DSForecasting.ForecastedData.Count - 1; i > -1; i--)
                {
                    DSForecasting.ForecastedDataRow row = request.DSForecasting.ForecastedData[i];
                    if (row.STARTDT > row.ENDDT)
                    {
                        row.Delete();
                        break;
                    }
                }
            }
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter();
                    SqlCommand cmd = new SqlCommand();

                    // With both set to Ignore, columns without a mapping are dropped instead of
                    // raising errors.
                    adapter.MissingMappingAction = MissingMappingAction.Ignore;
                    adapter.MissingSchemaAction = MissingSchemaAction.Ignore;

                    // Inserts and updates both use the same insert/update procedure command.
                    adapter.InsertCommand = cmd;
                    adapter.UpdateCommand = cmd;

                    // Maps the source table Table to ForecastedData with identically named
                    // columns, so only ForecastedData is written.
                    DataTableMapping mapping = new DataTableMapping("Table", "ForecastedData", new[] { new DataColumnMapping("SCHEDNAMECODE", "SCHEDNAMECODE"), 
                                                                                              new DataColumnMapping("STARTDT", "STARTDT"),
                                                                                              new DataColumnMapping("ENDDT", "ENDDT"),
                                                                                              new DataColumnMapping("NUMPEOPLE", "NUMPEOPLE")});
                    adapter.TableMappings.AddRange(new[] { mapping });

                    cmd.CommandText = "[proc_CCS_InsertUpdateForecastData]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = conn;
                    cmd.CommandTimeout = 300;


                    // Each parameter is bound through its SourceColumn, so Update fills it from
                    // the changed row's value for every row it sends.
                    cmd.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "SCHEDNAMECODE"));
                    cmd.Parameters.Add(new SqlParameter("@StartDateTime", SqlDbType.DateTime, 8, "STARTDT"));
                    cmd.Parameters.Add(new SqlParameter("@EndDateTime", SqlDbType.DateTime, 8, "ENDDT"));
                    cmd.Parameters.Add(new SqlParameter("@ForecastCount", SqlDbType.Int, 4, "NUMPEOPLE"));
                    // Output parameter values from the procedure are copied back into the row
                    // after each call.
                    cmd.UpdatedRowSource = UpdateRowSource.OutputParameters;

                    // Update sends only rows whose state is added or modified, one procedure call
                    // per row.
                    adapter.Update(request.DSForecasting);

                    // Fire an event for forecast data changed, and let the message bus rebroadcast this message if necessary.
                    Guid schedule = request.DSForecasting.ForecastedData[0].SCHEDNAMECODE;
                    // The event covers the first row's schedule and date through the day after the
                    // last row's start date. Rows starting on days D to D+2 give start D and end
                    // D+3. An empty table throws here, after Update has already run.
                    DateTime start = request.DSForecasting.ForecastedData[0].STARTDT.Date;
                    DateTime end = request.DSForecasting.ForecastedData[request.DSForecasting.ForecastedData.Count - 1].STARTDT.Date;
                    // The end is exclusive: midnight of the day after the last row's start date.
                    end = end.AddDays(1);

                    // When calling this method locally, just fire the event internally, it will get rebroadcast and fire the event again
                    FireForecastDataChanged(schedule, start, end);
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        #endregion

        #region GetFlexibleReports(request)
        public GetFlexibleReportsResponse GetFlexibleReports(GetFlexibleReportsRequest request)
        {
            GetFlexibleReportsResponse response = new GetFlexibleReportsResponse();
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Clear();

                        // An empty creator GUID lists all flexible reports. Otherwise only that
                        // creator's reports are returned.
                        if (request.Creator.Equals(Guid.Empty))
                        {
                            cmd.CommandText = "usp_SelecttblFlexibleReportsAll";
                        }
                        else
                        {
                            cmd.CommandText = "proc_ReportingService_GetFlexibleReportsForUser";
                            cmd.Parameters.Add("@FKCreator", SqlDbType.UniqueIdentifier).Value = request.Creator;
                        }

                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        // The results go into the typed tblFlexibleReports table of the response's
                        // dataset.
                        adapter.Fill(response.Reports, response.Reports.tblFlexibleReports.TableName);
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetRDLReports(request)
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
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Clear();

                        // An empty RDL report GUID lists all RDL reports. Otherwise one report is
                        // requested by key.
                        if (request.RDLReport.Equals(Guid.Empty))
                        {
                            cmd.CommandText = "proc_GetALLRDLReports";
                        }
                        else
                        {
                            cmd.CommandText = "proc_GetRDLReports";
                            cmd.Parameters.Add("Pkey", SqlDbType.UniqueIdentifier).Value = request.RDLReport;
                        }

                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        // Constraints are disabled before the fill, so rows that break the typed
                        // table's rules do not throw ConstraintException.
                        response.Reports.EnforceConstraints = false;
                        adapter.Fill(response.Reports, response.Reports.tblRDL_Reports.TableName);
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetFriendlyDevicesForReports(request)  GetSecurePrivilegedDevices
        /// <summary>
        /// Joins the numeric values of the node families with commas for an SQL IN list. Families
        /// with values 1 and 3 give 1,3, and an empty list gives an empty string.
        /// </summary>
        private static string ConvertToStringArray(List<NodeFamilies> familyTypes)
        {
            int count = 0;
            if (familyTypes.Count == 0)
                return string.Empty;

            int maxCount = familyTypes.Count;

            // The first value is taken before the loop so that later values can be prefixed with a
            // comma.
            string test = Convert.ToInt16(familyTypes[count++]).ToString();

            while (count < maxCount)
            {
                test = string.Format("{0},{1}", test, Convert.ToInt16(familyTypes[count++]).ToString());
            }

            return test;
        }
        /// <summary>
        /// Chooses one of three queries from two flags. Neither flag builds a query over
        /// vw_DisplayDevices. Security without call accounting uses the secure procedure for a
        /// device-type list. Call accounting, with or without security, uses the single-device-type
        /// procedure.
        /// </summary>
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

                        if (!request.IsSecurityAllowed && !request.IsCallAccounting)
                        {
                        // Starting from where 1=1 lets each optional filter be appended with AND,
                        // whether or not an earlier filter was added.
                        string comd = "select * from vw_DisplayDevices where 1=1";

                            if (request.DeviceType != null && request.DeviceType.Count > 0)
                        {
                            // The device-type text comes from request.ToString() and follows in
                            // directly, so that text must supply its own parentheses.
                            comd = string.Format("{0} AND FKDeviceType in {1}", comd, request.ToString());
                        }

                            if (request.FamilyNodeType != null && request.FamilyNodeType.Count > 0)
                        {
                            // Node families are wrapped in parentheses here, unlike the
                            // device-type filter above.
                            comd = string.Format("{0} AND FKNodeFamily in ({1})", comd, ConvertToStringArray(request.FamilyNodeType));
                        }

                            // Adds the site condition only when the request names a site.
                            comd += GetSiteFilterIfTenanting(request.AssociatedSite);
                            if (comd.Length > 0)
                            {
                                comd = string.Format("{0} order by Reporting", comd);
                            }

                            cmd.CommandText = comd;
                            cmd.CommandType = CommandType.Text;
                        }
                        else if (request.IsSecurityAllowed && !request.IsCallAccounting)
                        {
                            // The same request.ToString() text is passed as the @DeviceTypes
                            // argument together with the user.
                            cmd.CommandText = "proc_Reporting_GetSecureDevicesByDeviceTypes";
                            cmd.Parameters.Add(new SqlParameter("@DeviceTypes", request.ToString()));
                            cmd.Parameters.Add(new SqlParameter("@User", request.UserId));
                            cmd.CommandType = CommandType.StoredProcedure;
                        }
                        else
                        {
                            cmd.CommandText = "proc_Reporting_GetSecureDevices";
                            // DeviceType must hold at least one entry on this path. An empty or
                            // null list throws before any query runs, and the catch reports it.
                            cmd.Parameters.Add(new SqlParameter("@DeviceType", request.DeviceType[0]));
                            cmd.Parameters.Add(new SqlParameter("@User", request.UserId));
                            cmd.CommandType = CommandType.StoredProcedure;
                        }

                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        // Whichever command was chosen, the rows go into the typed tblDevices
                        // table.
                        adapter.Fill(response.Devices, response.Devices.tblDevices.TableName);
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }

        /// <summary>
        /// An empty site adds no filter. Otherwise the appended AND group keeps devices whose
        /// FKSite equals the site, devices with a NULL FKSite, and devices matching the GUID cast
        /// from zero in SQL.
        /// </summary>
        private static string GetSiteFilterIfTenanting(Guid associatedSite)
        {
            if (associatedSite == Guid.Empty)
                return string.Empty;
            return string.Format (" And ( FKSite='{0}' Or FKSite=CAST(CAST(0 AS BINARY) AS UNIQUEIDENTIFIER) Or '{0}'=CAST(CAST(0 AS BINARY) AS UNIQUEIDENTIFIER) Or FKSite IS NULL)", associatedSite);
        }
        #endregion

        #region LoadReportData(request)
        /// <summary>
        /// Runs every RDL dataset query in turn on one connection and returns the tables in one
        /// DataSet, each table named after its dataset. Parameter values come from getQueryValue,
        /// and a failing query throws to the caller.
        /// </summary>
        public LoadReportDataResponse LoadReportData(LoadReportDataRequest request)
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            bool hasData = false;
            using (SqlConnection cn = ConnectionUtilty.CreateConnection())
            {
                foreach (DataSets dataset in request.RDLDataSets)
                {
                    // build sql based on parameters
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.Connection = cn;

                        DataTable dt = new DataTable(dataset.Name);

                        cmd.CommandText = dataset.Query.CommandText;
                        // Any RDL command type other than StoredProcedure is run as text.
                        cmd.CommandType = dataset.Query.CommandType == RDL.CommandType.StoredProcedure ? System.Data.CommandType.StoredProcedure : System.Data.CommandType.Text;
                        cmd.CommandTimeout = request.SqlCommandTimeOut;

                        //Add Params
                        foreach (QueryParameters parm in dataset.Query.QueryParameters)
                        {
                            // Replace removes every @ in the name, not only a leading one. The
                            // change is made on the request's own parameter object, and the bare
                            // name is used both for lookup and for the SqlParameter.
                            if (parm.Name.StartsWith("@"))
                                parm.Name = parm.Name.Replace("@", "");
                            cmd.Parameters.Add(new SqlParameter(parm.Name, getQueryValue(parm.Name, request.ReportParameters)));
                        }

                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        adapter.Fill(dt);

                        // Only queries whose text contains answeringpoints, in any letter case,
                        // get the no-data check.
                        if (cmd.CommandText.ToLower().Contains("answeringpoints"))
                        {
                            // A true result means nothing to show, so the table's rows are
                            // cleared. The flag is overwritten for every matching query, so the
                            // last one decides whether the whole result becomes null.
                            hasData = CheckNoData(dt, request.ReportItems);
                            if (hasData)
                                dt.Rows.Clear();
                        }

                        ds.Tables.Add(dt);
                    }
                }
            }
            // When that check found no data, the response is built with a null DataSet.
            if (hasData)
                ds = null;
            LoadReportDataResponse response = new LoadReportDataResponse(ds);
            return response;
        }

        /// <summary>
        /// Returns true, meaning no data, when the table is empty or when no report item bound as
        /// =Fields!X.Value has a non-blank value in the first row. A TotalTime value of only spaces
        /// in row 0 still counts as no data.
        /// </summary>
        private static bool CheckNoData(DataTable table, List<ReportItem> items)
        {
            if (table.Rows.Count == 0)
                return true;

            bool retVal = true;            

            for (int i = 0; i < items.Count; i++)
            {
                // Only items whose value starts with =Fields! are checked. Other report items are
                // ignored.
                if (items[i].Value.StartsWith("=Fields!"))
                {
                    //=Fields!TotalTime.Value
                    string col = items[i].Value.Replace("=Fields!", "").Replace(".Value", "");
                    // Only the first row is inspected, and a column name not present in the table
                    // is skipped.
                    if (table.Columns.Contains(col) && table.Rows[0][col].ToString().Trim().Length > 0)
                    {
                        retVal = false;
                        // Moving i past the end ends the loop at the first non-blank field.
                        i = items.Count + 1;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Finds a value for one RDL query parameter. A direct match in the report parameters takes
        /// priority, with date and device values normalized. Unmatched names fall back to fixed
        /// mappings onto Weekdays, Intervals or ReportPeriod, and other names yield an empty
        /// string.
        /// </summary>
        private static object getQueryValue(string parmName, Parameters specs)
        {
            Trace.WriteLine("Looking for parmName " + parmName);
            string retVal = string.Empty;

            //Looking in the parameter list for the parameter
            ReportParameter rp = specs.Find(parmName);

            if (rp != null)
            {
                Trace.WriteLine("Looking for value in the parameter list" + rp.Value);
                // Any name containing STARTDATE or ENDDATE, in any letter case, is parsed by
                // getDate and reformatted as yyyyMMdd HH:mm:ss. An eight-digit yyyyMMdd value
                // therefore comes back as the same digits followed by 00:00:00.
                if (parmName.ToUpper().Contains("STARTDATE") || parmName.ToUpper().Contains("ENDDATE"))
                {
                    retVal = getDate(rp.Value).ToString("yyyyMMdd HH:mm:ss");
                }
                else if (parmName.ToUpper().StartsWith("FKDEVICE_"))
                {
                    // Device Group type parameters have an XML representation, and can not be converted directly to a guid - we must use the value to convert.
                    retVal = new Guid(rp.Value).ToString();
                }
                else
                {
                    retVal = rp.Value;
                }

            }
            else if (parmName.StartsWith("FKDevice_"))
            {
                // An FKDevice_ parameter with no supplied value gets the text of Guid.Empty and
                // not an empty string. This prefix test is case-sensitive, unlike the upper-cased
                // test above.
                Guid nullid = Guid.Empty;
                retVal = nullid.ToString();
            }
            else
            {
                // IncludeDays takes the value of the Weekdays parameter, or null when that
                // parameter is absent.
                if (parmName == "IncludeDays")
                {
                    rp = specs.Find("Weekdays");
                    retVal = rp == null ? null : rp.Value;
                }

                // Both interval bounds come from the single Intervals parameter: Value for the low
                // bound and Value2 for the high bound.
                if (parmName == "FKLowTimeInterval")
                {
                    rp = specs.Find("Intervals");
                    retVal = rp == null ? null : rp.Value;
                }
                else if (parmName == "FKHighTimeInterval")
                {
                    rp = specs.Find("Intervals");
                    retVal = rp == null ? null : rp.Value2;
                }
                else if (parmName == "FKReportPeriodInterval")
                {
                    // The report period value comes from the ReportPeriod parameter.
                    rp = specs.Find("ReportPeriod");
                    retVal = rp == null ? null : rp.Value;
                }
            }

            // The result is an empty string for unknown names and null when a mapped parameter is
            // missing.
            return retVal;
        }

        /// <summary>
        /// Turns date text into a DateTime, with the position of the first slash choosing the
        /// layout. Text without a slash is read as yyyyMMdd digits.
        /// </summary>
        private static DateTime getDate(string MonthDayYear)
        {
            // Every path below reassigns dt. A failed TryParse sets it to DateTime.MinValue.
            DateTime dt = DateTime.Now;

            //either we get a date from the ui or we create one.
            if (MonthDayYear.Contains("/"))
            {
                // A year-first value such as yyyy/MM/dd has its first slash at index 4, and a
                // month-first value has it at index 2.
                if (MonthDayYear.IndexOf("/") > 3)
                {
                    // ParseExact requires the literal time 00:00:00. Any other time text throws
                    // FormatException.
                    dt = DateTime.ParseExact(MonthDayYear, "yyyy/MM/dd 00:00:00", CultureInfo.InvariantCulture);
                }
                else if (MonthDayYear.IndexOf("/") > 1)
                {
                    dt = DateTime.ParseExact(MonthDayYear, "MM/dd/yyyy 00:00:00", CultureInfo.InvariantCulture);
                }
                else
                {
                    // A slash at index 0 or 1 falls back to culture-dependent TryParse, which
                    // yields DateTime.MinValue on failure.
                    DateTime.TryParse(MonthDayYear, out dt);
                }
            }
            else
            {
                // Substring needs at least eight characters. Shorter text throws here, outside the
                // try below.
                string goal = MonthDayYear;
                //this should be able to parse in first three breaking out to four for year month and day
                int year; int.TryParse(goal.Substring(0, 4), out year);
                int month; int.TryParse(goal.Substring(4, 2), out month);
                int day; int.TryParse(goal.Substring(6, 2), out day);
                //keep in mind this should if not should never parse to a date... This was done in case they
                //copied and pasted the full date.
                try
                {
                    // If month and day are out of range, the constructor is retried with the two
                    // swapped, so digits giving month 25 and day 12 become month 12, day 25. If
                    // the swap also fails, the exception propagates.
                    dt = new DateTime(year, month, day, 0, 0, 0);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Trace.WriteLine(ex);
                    dt = new DateTime(year, day, month, 0, 0, 0);
                }
            }

            return dt;
        }
        #endregion

        #region ColumnEqual (Helper Method)
        public static bool ColumnEqual(object A, object B)
        {
            // Compares two values to see if they are equal. Also compares DBNULL.Value.     
            // Note: If your DataTable contains object fields, then you must extend this    
            // function to handle them in a meaningful way if you intend to group on them.      
            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value      
                return true;
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value     
                return false;
            // Equals on boxed values also compares their types, so an int 1 and a long 1 are
            // unequal. A C# null in A, as opposed to DBNull, throws.
            return (A.Equals(B)); // value type standard comparison 
        }
        #endregion

        #region GetTopNDataTable
        public static DataTable GetTopNDataTable(DataTable table, int rowCount)
        {
            // Works on a copy, so the caller's table does not get the extra column.
            table = table.Copy();
            DataColumn dc = new DataColumn("Indexer", typeof(System.Int32));
            dc.AutoIncrement = true;
            dc.AutoIncrementStep = 1;
            dc.AutoIncrementSeed = 0;
            // Adding the auto-increment column numbers the copy's existing rows from 0 in row
            // order.
            table.Columns.Add(dc);
            // Keeps rows whose index is below rowCount, so 3 keeps rows 0, 1 and 2 and a value of
            // 0 or less keeps none.
            table.DefaultView.RowFilter = "Indexer < " + rowCount;
            // ToTable materializes the filtered view, and the result still contains the Indexer
            // column.
            return table.DefaultView.ToTable();
        }
        #endregion

        #region GetDataRowValue(dr DataRow, fields[] System.String)
        public static string GetDataRowValue(DataRow dr, string[] fields)
        {
            // Joins the named fields of the row with a space after each one. String concatenation
            // turns DBNull into an empty string, so FirstName A and LastName B become A B followed
            // by a space.
            string retStr = fields.Aggregate(string.Empty, (current, field) => current + dr[field] + " ");
            if (retStr != string.Empty)
            {
                // Removes the trailing space. An empty field list leaves the empty string
                // untouched.
                retStr = retStr.Remove(retStr.Length - 1, 1);
            }
            return retStr;
        }
        #endregion

        #region MoveFlexibleReportToUser(request)

        /// <summary>
        /// Reassigns a flexible report's creator with a parameterized UPDATE. Errors are not
        /// caught, and the response carries no row count.
        /// </summary>
        public MoveFlexibleReportToUserResponse MoveFlexibleReportToUser(MoveFlexibleReportToUserRequest request)
        {
            var retVal = new MoveFlexibleReportToUserResponse();

            using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
            {
                using (SqlCommand cmd = new SqlCommand(
                        "update tblFlexibleReports set FKCreator = @NewUser where Pkey = @ReportID",
                        conn)
                    )
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@NewUser", request.NewUser);
                    cmd.Parameters.AddWithValue("@ReportID", request.ReportID);
                    // The connection is opened only if it is not already open before the update
                    // runs.
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            return retVal;
        }
        #endregion

        #region SaveFlexibleReport(request)
        public SaveFlexibleReportResponse SaveFlexibleReport(SaveFlexibleReportRequest request)
        {
            SaveFlexibleReportResponse response = new SaveFlexibleReportResponse();

            try
            {
                // A null request is turned into an exception below and reported as an error
                // response.
                if (request != null)
                {
                    using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                    {
                        using (SqlCommand cmd = new SqlCommand(
                                string.Format("proc_InsertUpdatetblFlexibleReports"),
                                conn)
                            )
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            conn.Open();
                            // For each report description the RDL file is written first, and then
                            // the insert/update procedure is called with that file's path.
                            foreach (ReportProperties document in request.RDLReportProperty)
                            {
                                // The file is written before the database call, so a failing
                                // procedure call can leave a written file without a matching row.
                                string rdlLocation = SaveFlexibleReportRDLFile(document);
                                cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = document.ReportID;
                                cmd.Parameters.Add("@ReportTitle", SqlDbType.NVarChar, 250, "ReportTitle").Value = document.Title;
                                cmd.Parameters.Add("@RDLocation", SqlDbType.NVarChar, 255, "RDLocation").Value = rdlLocation;
                                cmd.Parameters.Add("@FKCreator", SqlDbType.UniqueIdentifier, 16, "FKCreator").Value = document.Creator;
                                cmd.Parameters.Add("@Global", SqlDbType.Bit, 1, "Global").Value = document.Global;
                                cmd.Parameters.Add("@last_updated_datetime", SqlDbType.DateTime).Value = DateTime.Now;
                                cmd.Parameters.Add("@ReportType", SqlDbType.Int).Value = (int)jaltaRen.Lookup.SupportedReportTypes.FlexibleReport;
                                // The procedure's first result is cast to int, and any nonzero
                                // value marks a duplicate report name for the whole request.
                                if ((int)cmd.ExecuteScalar() != 0)
                                    response.DuplicateReportName = true;
                                // Parameters are re-added for each document, so clearing them
                                // makes each call send exactly one set.
                                cmd.Parameters.Clear();
                            }
                        }
                    }
                }
                else
                {
                    throw new ApplicationException("Can not determine where to save the rdl file.  Without an RDL file there is not sql statement to run or formatting to follow for rendering.");
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;

        }
        #endregion

        #region SaveManageFlexibleReport(request)
        /// <summary>
        /// Uses the same loop as SaveFlexibleReport, but writes no RDL file and sends no location
        /// or report type to the update procedure.
        /// </summary>
        public SaveFlexibleReportResponse SaveManagedFlexibleReport(SaveFlexibleReportRequest request)
        {
            SaveFlexibleReportResponse response = new SaveFlexibleReportResponse();
            try
            {
                if (request != null)
                {
                    using (SqlConnection conn = new SqlConnection())
                    {
                        conn.ConnectionString = ConnectionUtilty.GetConnectionString();
                        using (SqlCommand cmd = new SqlCommand(
                            string.Format("proc_UpdateManagedFlexibleReports"),
                            conn)
                            )
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            conn.Open();
                            foreach (ReportProperties document in request.RDLReportProperty)
                            {
                                cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey").Value = document.ReportID;
                                cmd.Parameters.Add("@ReportTitle", SqlDbType.NVarChar, 250, "ReportTitle").Value = document.Title;
                                cmd.Parameters.Add("@Global", SqlDbType.Bit, 1, "Global").Value = document.Global;
                                cmd.Parameters.Add("@FKCreator", SqlDbType.UniqueIdentifier, 16, "FKCreator").Value = document.Creator;
                                cmd.Parameters.Add("@last_updated_datetime", SqlDbType.DateTime).Value = DateTime.Now;
                                // A nonzero first result flags a duplicate name, just as in
                                // SaveFlexibleReport.
                                if ((int)cmd.ExecuteScalar() != 0)
                                    response.DuplicateReportName = true;
                                cmd.Parameters.Clear();
                            }
                        }
                    }
                }
                else
                {
                    throw new ApplicationException("Can not determine where to save the rdl file.  Without an RDL file there is not sql statement to run or formatting to follow for rendering.");
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }
            return response;
        }
        #endregion

        #region DeleteFlexibleReport(request)
        /// <summary>
        /// Deletes flexible reports
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DeleteFlexibleReportsResponse DeleteFlexibleReport(DeleteFlexibleReportsRequest request)
        {
            DeleteFlexibleReportsResponse response = new DeleteFlexibleReportsResponse();

            try
            {
                // An empty list does nothing. A null list throws and is reported as an error.
                if (request.ReportIDs.Count > 0)
                {
                    using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                    {
                        conn.Open();
                        using (SqlCommand cmd = new SqlCommand("usp_DeletetblFlexibleReports", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // One parameter object is reused with a new value for each ID. A
                            // failure stops the remaining deletions, and earlier deletions stay
                            // committed.
                            SqlParameter pkey = cmd.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
                            foreach (Guid g in request.ReportIDs)
                            {
                                pkey.Value = g;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetPreCannedReports(request)
        public GetPreCannedReportResponse GetPreCannedReports(GetPreCannedReportRequest request)
        {
            GetPreCannedReportResponse response = new GetPreCannedReportResponse();

            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    conn.Open();
                    // Joins the pre-canned reports with their report type, keeping only supported
                    // rows and returning the device type as DeviceType.
                    using (SqlCommand cmd = new SqlCommand(string.Format("select R.Pkey,R.FkReportType,R.FileName,L.Name,R.FKDeviceType as DeviceType from tblReport_PreCanned R inner join tblLookup_ReportType L on L.pKey = R.FKReportType where Supported = 1"), conn))
                    {
                        cmd.CommandType = CommandType.Text;
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        // This table name is looked up again on the next line, so both spellings
                        // must match.
                        adapter.Fill(response.Reports, "PreCannedReoprts");
                        // Replaces the Name column with the report-name lookup for the request's
                        // language, keyed by FKReportType.
                        new ReportNames(request.Language).replaceDataTableColumnValue("FKReportType", "Name", response.Reports.Tables["PreCannedReoprts"]);
                    }
                }

            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region FireForecastData(ChangedEventArgs/FireForecastDataChanged)

        /// <summary>
        /// This method is invoked when a forecast data changed event should be published.
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>This event will first broadcast the message to any local receivers, after the local receivers have 
        /// processed the message then this method will broadcast the message on the message bus in which the
        /// server-to-client and client-to-client forwarding services will handle it.</remarks>
        public void FireForecastDataChanged(ForecastDataChangedEventArgs e)
        {
            //
            // publish the event locally.
            //
            EventHandler<ForecastDataChangedEventArgs> handler = ForecastDataChanged;
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException.
            if (handler != null) handler(this, e);

            // After the local handlers run, the same event arguments are sent as the payload of a
            // message-bus event.
            FireEventRequest fireReq = new FireEventRequest();
            fireReq.EventName = "http://www.jaltaren.com/events/forecastdatachanged.evt";
            Message msg = new Message();
            msg.SetObject(e);
            fireReq.Message = msg;

            // A new MessagingService is created for every broadcast.
            MessagingService svc = new MessagingService();
            svc.FireEvent(fireReq);
        }

        /// <summary>
        /// Convenience method for broadcasting the <see cref="ForecastDataChanged"/> event on the message bus.
        /// </summary>
        /// <param name="schedule"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void FireForecastDataChanged(Guid schedule, DateTime start, DateTime end)
        {
            // Errors from local handlers or from the message bus are logged and swallowed, so
            // StoreForecastData still reports success once its data is saved.
            try
            {
                ForecastDataChangedEventArgs e = new ForecastDataChangedEventArgs();
                e.Schedule = schedule;
                e.StartDate = start;
                e.EndDate = end;
                FireForecastDataChanged(e);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error FireForecastingDataChanged {0}", ex);
            }
        }
        #endregion

        #region SaveFlexibleReportRDLFile(document XmlDocument)
        /// <summary>
        /// Writes the RDL text as UTF-8 to &lt;ReportID&gt;.rdl in the configured folder, creating
        /// the folder if needed, and returns that path. With no folder configured nothing is
        /// written and an empty string is returned. With null content nothing is written but the
        /// path is still returned.
        /// </summary>
        private static string SaveFlexibleReportRDLFile(ReportProperties rdlDoc)
        {
            string retDir = string.Empty;

            string dir = jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir;
            if (!string.IsNullOrEmpty(dir))
            {
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                if (!dir.EndsWith("\\"))
                    dir += "\\";

                // The file name is the report ID, so saving the same report again overwrites its
                // earlier file.
                string filename = string.Format("{0}{1}.rdl", dir, rdlDoc.ReportID.ToString());
                if (rdlDoc.RDLContent != null)
                {
                    try
                    {
                        // File.Create truncates an existing file before the new bytes are written.
                        using (FileStream fs = File.Create(filename))
                        {
                            byte[] resultArray = Encoding.UTF8.GetBytes(rdlDoc.RDLContent);
                            fs.Write(resultArray, 0, resultArray.Length);
                            fs.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and rethrown, and SaveFlexibleReport's catch
                        // reports it.
                        Logger.Log(Level.Error, "SaveFlexibleReportRDLFile: Failed to write file {0} {1}", filename, ex);
                        throw;
                    }
                }

                //readers can not read \\ [ip]\        
                retDir = jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir + "\\" + rdlDoc.ReportID.ToString() + ".rdl";
            }

            return retDir;
        }
        #endregion

        #region GetFlexibleSearchData(request)
        public GetFlexibleSearchResponse GetFlexibleSearchData(GetFlexibleSearchRequest request)
        {
            var response = new GetFlexibleSearchResponse();

            try
            {
                // Returns the full time-interval table as the only search table.
                response.SearchTables.Tables.Add(
                    jaltaRen.Lookup.Utility.getAllTimeIntervals(ConnectionUtilty.GetConnectionString()));
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetRenderedRDLReport(request)
        public GetRenderedRDLReportResponse GetRenderedRDLReport(GetRenderedRDLReportRequest request)
        {
            var response = new GetRenderedRDLReportResponse();

            try
            {
                // Rendered files are served only from the configured Excel output folder, and a
                // missing folder returns no bytes and no error.
                var dir = SettingsManager.Instance.GetSettings().ESReportingSettings.ExcelFileLocation;
                if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                {
                    if (!dir.EndsWith("\\"))
                        dir += "\\";

                    // Both paths are made absolute, so a requested name that resolves outside the
                    // folder fails the prefix test below.
                    string baseDir = Path.GetFullPath(dir);
                    string filePath = Path.GetFullPath(baseDir + request.FileName);
                    // When the file is outside the folder or does not exist, RDLFileStream keeps
                    // its default value and HasErrors stays false.
                    if (filePath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && File.Exists(filePath))
                    {
                        using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read))
                        {
                            // The buffer is sized to the file length and filled by a single Read
                            // call.
                            response.RDLFileStream = new byte[stream.Length];
                            stream.Read(response.RDLFileStream, 0, (int)stream.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion

        #region GetRenderedReportLocation(request)
        public GetRenderedReportLocationResponse GetRenderedReportLocation(GetRenderedReportLocationRequest request)
        {
            GetRenderedReportLocationResponse response = new GetRenderedReportLocationResponse();

            try
            {
                var dir = string.Empty;
                // Only the Excel render type has a destination. Any other type returns an empty
                // string.
                if (request.RenderType == (int)jaltaRen.RDL.Render.RenderType.Excel)
                {
                    dir = SettingsManager.Instance.GetSettings().ESReportingSettings.ExcelFileLocation;
                }

                if (!string.IsNullOrEmpty(dir))
                {
                    // The destination folder is created if it is missing and given a trailing
                    // backslash before it is returned.
                    if (!Directory.Exists(dir))
                        Directory.CreateDirectory(dir);
                    if (!dir.EndsWith("\\"))
                        dir += "\\";
                }
                response.Destination = dir;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = ESException.FromException(ex);
            }

            return response;
        }
        #endregion
    }
}

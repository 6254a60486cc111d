/*
 * Loads an RDL report definition, fetches its data from SQL Server, renders it locally through a
 * ReportViewer as an Excel 97-2003 file, and then reworks that file with Syncfusion XlsIO into the
 * final .xls, .xlsx or PDF output. The constructor parses the RDL file several times to collect
 * the dataset commands, the parameter definitions with their defaults and valid values, any
 * subreport, and, for flexible reports, the field names and the last fixed column heading.
 * Generate binds data tables and parameter values to a viewer and checks that every parameter
 * ended up valid. SaveAs reads the target format from the file extension, always renders Excel
 * output first, and lets PostRender apply page setup, freeze panes and any later conversion.
 * Callers set values on the ParameterProperties list; GetValue turns those into SQL and RDL
 * values. DataRowCount is summed across data fetches, and mRenderFormat set by SaveAs steers
 * PostRender.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Reporting.WinForms;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Reporting.Translation;
using Syncfusion.ExcelToPdfConverter;
using Syncfusion.Pdf;
using Syncfusion.XlsIO;
using Syncfusion.XlsIO.Interfaces;
using LayoutOptions = Syncfusion.ExcelToPdfConverter.LayoutOptions;



namespace jaltaRen.Reporting.Rendering
{
    public class RDLReport
    {
        /// <summary>
        /// The member names match the upper-cased file extensions, so DetermineFormat can turn
        /// "pdf" or "xlsx" straight into a value with Enum.Parse.
        /// </summary>
        private enum RenderType { Unknown = 0, XLS, XLSX, PDF }

        /// <summary>
        /// Looked up in ReportHelper to decide chart handling (no fit-to-page) and to find a
        /// configured freeze-pane address in PostRender.
        /// </summary>
        public int ReportId { get; set; }

        public string RDLFile { get; private set; }

        /// <summary>
        /// Used for every SqlConnection this class opens; Generate throws ArgumentNullException
        /// when it is null or empty.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Copied to each SqlCommand's CommandTimeout, which ADO.NET reads as seconds.
        /// </summary>
        public int ConnectionTimeOut { get; set; }

        /// <summary>
        /// Keyed by parameter name as declared in the RDL; each value holds the default values, or
        /// the first listed valid value when no default exists. Only the first definition of a
        /// repeated name is kept.
        /// </summary>
        public Dictionary<string, StringCollection> ReportParameters { get; private set; }

        /// <summary>
        /// Each Supports flag is only a test for whether the RDL declares a parameter of that exact
        /// name; parameter values play no part.
        /// </summary>
        public bool SupportsReportPeriod { get { return ReportParameters.ContainsKey("FKReportPeriodInterval"); } }
        public bool SupportsStartEndTimes { get { return ReportParameters.ContainsKey("FKLowTimeInterval"); } }
        public bool SupportsReportMode { get { return ReportParameters.ContainsKey("ReportMode"); } }
        public bool SupportsDaysOfWeek { get { return ReportParameters.ContainsKey("IncludeDays"); } }
        public bool SupportsAgent { get { return ReportParameters.ContainsKey("Agent"); } }

        public bool SupportsAgentEventShiftType { get { return ReportParameters.ContainsKey("AgentEventShiftType"); } }
        public bool SupportsAMIntervals { get { return ReportParameters.ContainsKey("AMLowInterval"); } }
        public bool SupportsDuration { get { return ReportParameters.ContainsKey("DurationValue1"); } }
        public bool SupportsHoldDuration { get { return ReportParameters.ContainsKey("UpperHoldDuration"); } }
        public bool SupportsDurationInQueue { get { return ReportParameters.ContainsKey("UpperDurationInQueue"); } }
        public bool SupportsEventTypes { get { return ReportParameters.ContainsKey("EventTypes"); } }
        public bool SupportsReasonTypes { get { return ReportParameters.ContainsKey("ReasonType"); } }
        public bool SupportsCallDirection { get { return ReportParameters.ContainsKey("CallDirection"); } }
        public bool SupportsCallType { get { return ReportParameters.ContainsKey("CallType"); } }
        public bool SupportsAccountCodes { get { return ReportParameters.ContainsKey("AccountCode"); } }
        /// <summary>
        /// Both spellings are accepted because dictionary keys are compared with case.
        /// </summary>
        public bool SupportsDnis { get { return ReportParameters.ContainsKey("Dnis") || ReportParameters.ContainsKey("DNIS"); } }
        public bool SupportsExtensions { get { return ReportParameters.ContainsKey("Extension"); } }
        public bool SupportsTrunk { get { return ReportParameters.ContainsKey("Trunk"); } }
        public bool SupportsClassificationCodes { get { return ReportParameters.ContainsKey("ClassificationCodes"); } }
        public bool SupportsCost { get { return ReportParameters.ContainsKey("CostValue1"); } }
        public bool SupportsPhoneNumber { get { return ReportParameters.ContainsKey("PhoneNumber"); } }
        public bool SupportsNumberOfRows { get { return ReportParameters.ContainsKey("NumberOfRows"); } }
        public bool SupportsQueue { get { return ReportParameters.ContainsKey("Queue"); } }
        public bool SupportsSorting { get { return ReportParameters.ContainsKey("Sorting"); } }
        public bool SupportsForecasting { get { return ReportParameters.ContainsKey("ModifyCallsOffered"); } }

        public bool SupportsUsingAccountCodeCategories
        { get { return ReportParameters.ContainsKey("UseAccountCodeCategories"); } }

        public bool SupportsMediaServer { get { return ReportParameters.ContainsKey("MediaServer"); } }
        public bool SupportsWeekDays { get { return ReportParameters.ContainsKey("WeekDays"); } }
        public bool SupportsStartDate { get { return ReportParameters.ContainsKey("StartDate"); } }
        public bool SupportsEndDate { get { return ReportParameters.ContainsKey("EndDate"); } }

        public bool SupportsFilterUnavailableEvents
        {
            get { return ReportParameters.ContainsKey("FilterUnavailableEvents"); }
        }

        public bool SupportsFilterNotes
        {
            get { return ReportParameters.ContainsKey("FilterNotes"); }
        }

        public bool SupportsFilterShiftEvents
        {
            get { return ReportParameters.ContainsKey("WFSFilterShiftEvents"); }
        }

        public bool SupportsFilterBreakEvents
        {
            get { return ReportParameters.ContainsKey("WFSFilterBreakEvents"); }
        }

        public bool SupportsFilterTimeOffEvents
        {
            get { return ReportParameters.ContainsKey("WFSFilterTimeOffEvents"); }
        }

        public bool SupportsFilterJobEvents
        {
            get { return ReportParameters.ContainsKey("WFSFilterJobEvents"); }
        }

        public bool SupportsMultiSelectDevices
        {
            get { return ReportParameters.ContainsKey("FKDevices"); }
        }

        /// <summary>
        /// Returns the static valid-value list of the report-period parameter, or null when the RDL
        /// declares no such parameter.
        /// </summary>
        public StringCollection SupportedReportIntervals()
        {
            ParameterProperties p =
                mParameterProperties.Find(a => a.Name == "FKReportPeriodInterval");
            return p == null ? null : p.ValidValues;
        }

        public bool SupportsReachDates { get { return ReportParameters.ContainsKey("ReachFwdBack"); } }
        public bool SupportsMyEventsOnly { get { return ReportParameters.ContainsKey("MyEventsOnly"); } }
        public bool SupportsStartDateTime { get { return ReportParameters.ContainsKey("StartDateTime"); } }
        public bool SupportsEndDateTime { get { return ReportParameters.ContainsKey("EndDateTime"); } }
        public bool SupportsSupressFormatting { get { return ReportParameters.ContainsKey("SupressFormatting"); } }


        public bool SupportsConversationDispositions
        {
            get { return ReportParameters.ContainsKey("ConversationDispositions"); }
        }


        /// <summary>
        /// Summed in ReportData over stored-procedure datasets whose name does not contain
        /// "Device". It is only ever added to, so counts from an earlier fetch on the same instance
        /// remain in the total.
        /// </summary>
        public int DataRowCount { get; private set; }

        /// <summary>
        /// Generate throws ReportingDataLimitExceededException when DataRowCount goes above this;
        /// the constructor starts it at 65000.
        /// </summary>
        public int MaxDataRows { get; set; }

        /// <summary>
        /// The same list instance is returned, so callers set parameter values by changing its
        /// entries; GetValue and GetReportParameters read them back by name.
        /// </summary>
        public List<ParameterProperties> ParameterProperties { get { return mParameterProperties; } }

        /// <summary>
        /// Set only by the three-argument SaveAs overload.
        /// </summary>
        public bool ReportWillBePrinted { get; private set; }

        /// <summary>
        /// Filled by LoadReportParameters, one entry per ReportParameter element, duplicates
        /// included; Find calls return the first entry with a given name.
        /// </summary>
        private readonly List<ParameterProperties> mParameterProperties = new List<ParameterProperties>();
        /// <summary>
        /// GetNamespace compares the file text with these two schema URIs to choose the XML
        /// namespace used by every loader.
        /// </summary>
        private const string RDL2008 = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";
        private const string RDL2005 = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
        /// <summary>
        /// Holds the last ReportName found by LoadSubReportProperties; Generate loads
        /// "&lt;name&gt;.rdl" from the main report's folder.
        /// </summary>
        private string mSubreportName = string.Empty;
        /// <summary>
        /// Field names taken from "Fields!" expressions in text boxes; CleanUpData uses them to
        /// spot rows where every shown field is null.
        /// </summary>
        private List<string> mReportItems = new List<string>();
        /// <summary>
        /// Text of the header cell over the last fixed column; PostRender searches the sheet for it
        /// to place freeze panes in flexible reports.
        /// </summary>
        private string mLastFixedColumnHeading = string.Empty;

        /// <summary>
        /// Device info passed with the "EXCEL" render call in both SaveAs overloads.
        /// </summary>
        private const string cXLSDeviceInfo = "<DeviceInfo><OutputFormat>jaltaRenExcel</OutputFormat>" +
                                              "  <OmitFormulas>true</OmitFormulas>" +
                                              "</DeviceInfo>";

        /// <summary>
        /// One command per RDL DataSet, keyed by dataset name; ReportData fills parameter values,
        /// runs each one, and disposes it after use.
        /// </summary>
        private Dictionary<string, SqlCommand> mDataSets;
        /// <summary>
        /// Set by SaveAs from the requested file name and read by RenderReport when it calls
        /// PostRender.
        /// </summary>
        private RenderType mRenderFormat;
        /// <summary>
        /// True when the RDL holds any Subreport element; switches Generate to loading definitions
        /// from streams and hooking SubreportProcessing.
        /// </summary>
        private bool mContainsSubreport;
        /// <summary>
        /// Flexible reports get empty-row removal in ReportData, freeze panes from the fixed
        /// header, and a .pdf name switched to .xls in the viewer overload of SaveAs.
        /// </summary>
        private readonly bool mIsFlexibleReport;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="file"></param>
        public RDLReport(string file, bool isFlexibleReport)
        {
            // ReadRDL runs last because it needs RDLFile and mIsFlexibleReport; any parse failure
            // in the RDL file therefore surfaces from the constructor.
            ReportWillBePrinted = false;
            RDLFile = file;
            mIsFlexibleReport = isFlexibleReport;
            MaxDataRows = 65000;
            ReadRDL();
        }

        /// <summary>
        /// Generates a report from an rdl file.
        /// </summary>
        /// <param name="viewer">give the viewer a value in instances where no callback is used. This will bind the file specified at the constructor to the output report</param>
        public void Generate(ReportViewer viewer)
        {
            // Steps run in a fixed order: report definition, data sources, row-limit check,
            // parameters, refresh, and finally validation of the parameter states.
            Logger.Log(Level.INFO, "RDLReport.Generate(viewer)", "Begin generating report.");

            if (string.IsNullOrEmpty(ConnectionString))
            {
                throw new ArgumentNullException("ConnectionString");
            }

            // A viewer made here lives only inside this call.
            if (viewer == null)
            {
                viewer = new ReportViewer();
            }

            // The assembly holding Translate gets full trust inside the sandbox AppDomain,
            // identified by its strong name (public key token, name and version).
            Assembly currentAssembly = typeof(Translate).Assembly;
            AssemblyName assemblyName = currentAssembly.GetName();
            viewer.LocalReport.AddFullTrustModuleInSandboxAppDomain(
                new System.Security.Policy.StrongName(new StrongNamePublicKeyBlob(
                                                          assemblyName.GetPublicKeyToken()), assemblyName.Name,
                                                      assemblyName.Version));
            // All other code in the sandbox starts from no permissions, then gets unrestricted
            // file access and the right to execute.
            PermissionSet permSet = new PermissionSet(PermissionState.None);
            permSet.AddPermission(new FileIOPermission(PermissionState.Unrestricted));
            permSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));
            viewer.LocalReport.SetBasePermissionsForSandboxAppDomain(permSet);


            // With a subreport, both definitions are loaded from streams so the subreport can be
            // registered by name; otherwise the report is loaded from its path.
            if (mContainsSubreport)
            {
                FileInfo fi = new FileInfo(RDLFile);

                //Read file
                using (StreamReader reader = new StreamReader(RDLFile))
                {
                    viewer.LocalReport.LoadReportDefinition(reader.BaseStream);
                    // Replace swaps every occurrence of the main file name in the full path. For
                    // "C:\R\Calls.rdl" and subreport "Detail", it opens "C:\R\Detail.rdl".
                    using (StreamReader subReader = new StreamReader(RDLFile.Replace(fi.Name, mSubreportName + ".rdl")))
                    {
                        viewer.LocalReport.LoadSubreportDefinition(mSubreportName, subReader.BaseStream);
                    }
                    // The handler supplies subreport data on demand; RenderReport detaches it
                    // again in its finally block.
                    viewer.LocalReport.SubreportProcessing += LocalReportSubreportProcessing;
                }
                viewer.LocalReport.EnableHyperlinks = true;
            }
            else
            {
                viewer.LocalReport.ReportPath = RDLFile;
            }

            //Ensure data source and parameters are set correctly.
            using (new DebugStopWatch(String.Format("RDLReport.Generate(viewer) Fetching data and setting data sources."),
                true, Level.DEBUG))
            {
                // Each table is named after its RDL dataset, and that name is what the report's
                // data regions bind to.
                DataSet ds = ReportData();
                foreach (DataTable dr in ds.Tables)
                {
                    viewer.LocalReport.DataSources.Add(new ReportDataSource(dr.TableName, dr));
                }
            }

            // The check runs after the data sources are added, so the whole query cost has been
            // paid before an oversized result is rejected.
            if (DataRowCount > MaxDataRows)
            {
                string msg = String.Format("RDLReport.Generate(viewer).  The number of rows returned from SQL for the report exceeds the number supported as per the Reporting Service (app.config). SQL = {0} Row Limit = {1}.", DataRowCount, MaxDataRows);
                throw new ReportingDataLimitExceededException(msg);
            }

            using (new DebugStopWatch(String.Format("RDLReport.Generate(viewer) Fetching and setting report parameters."),
                true, Level.DEBUG))
            {

                viewer.ProcessingMode = ProcessingMode.Local;

                // Only prompted parameters that have a matching ParameterProperties entry are
                // passed on; all others keep the values the report itself gives them.
                IEnumerable<ReportParameter> reportParameters = GetReportParameters(viewer.LocalReport.GetParameters());

                viewer.LocalReport.SetParameters(reportParameters);
            }
            // Refresh comes before ValidateParameters so the parameter states it reads reflect the
            // values just set.
            viewer.LocalReport.Refresh();

            ValidateParameters(viewer);
        }

       

        /// <summary>
        /// Removes trailing and inner rows of the "ReportData" table in which every listed field
        /// that exists as a column is null. With items Agent and Calls, a row with both null goes,
        /// a row with Calls=5 stays. When none of the listed names are columns, every row is
        /// removed.
        /// </summary>
        private static DataSet CleanUpData(DataSet ReportData, List<string> reportItems)
        {

            //make sure we actually have something to work with
            if (!ReportData.Tables.Contains("ReportData"))
            {
                Logger.Log(Level.WARN, String.Format("The report data set does not contain a table called ReportData. Unable to massage the dataset for the flex report."));
                return ReportData;
            }

            // An empty table or a missing "ReportData" table is returned unchanged, with a log
            // entry.
            if (ReportData.Tables["ReportData"].Rows.Count <= 0)
            {
                Logger.Log(Level.DEBUG, String.Format("The report data set does not have any data to massage. No need to massage the dataset for the flex report."));
                return ReportData;
            }

            DataTable oTable = ReportData.Tables["ReportData"];

            bool hasData = true;

            //Get Last Row

            for (int y = oTable.Rows.Count - 1;
                y >= 0; y--)
            {
                // Starts each row as "all null" and clears the flag as soon as one listed column
                // holds a value.
                hasData = true;
                foreach (string columnheading in reportItems)
                {
                    if (string.IsNullOrEmpty(columnheading))
                        continue;
                    if (!oTable.Columns.Contains(columnheading))
                        continue;

                    // IsNull is only reached for columns present in the table.
                    if (!oTable.Rows[y].IsNull(columnheading))
                        hasData = false;
                }
                if (hasData)
                {
                    // Walking from the last row down keeps lower indexes valid even when Delete
                    // removes an Added row from the collection at once.
                    oTable.Rows[y].Delete();
                }
            }
            // AcceptChanges drops the rows marked as deleted, so the returned table only holds the
            // remaining rows.
            ReportData.Tables[@"ReportData"].AcceptChanges();
            return ReportData;
        }

        /// <summary>
        /// Raised by the LocalReport for subreport instances; each requested data source gets the
        /// table of the same name from a fresh query.
        /// </summary>
        private void LocalReportSubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            //Load All Data Sources
            DataSet ds = LoadSubreportData(e);

            //Parameters are accessible via e
            foreach (string dsn in e.DataSourceNames)
            {
                e.DataSources.Add(new ReportDataSource(dsn, ds.Tables[dsn]));
            }
        }

        /// <summary>
        /// Runs one stored procedure per data source name, using the name itself as the procedure
        /// name, each on its own connection, and fills a table with that name.
        /// </summary>
        private DataSet LoadSubreportData(SubreportProcessingEventArgs e)
        {
            DataSet ds = new DataSet();
            foreach (string dsn in e.DataSourceNames)
            {
                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(dsn, conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = ConnectionTimeOut;
                        // Parameters come from the subreport's own parameter list; display and
                        // language parameters are not sent to SQL.
                        foreach (ReportParameterInfo rpi in e.Parameters)
                        {
                            if (!rpi.Name.Contains("_Display") && !rpi.Name.Contains("Language"))
                            {
                                // Only the first value of each parameter is used. GUID-looking
                                // strings are passed as Guid so SQL receives a uniqueidentifier.
                                if (Helper.IsGuid(rpi.Values[0]))
                                {
                                    cmd.Parameters.Add(new SqlParameter("@" + rpi.Name, new Guid(rpi.Values[0])));
                                }
                                else if (rpi.Name == "StartDate" || rpi.Name == "EndDate")
                                {
                                    // Start and end dates are taken from this report's own
                                    // parameter properties through GetValue, not from the values
                                    // the subreport received.
                                    cmd.Parameters.Add(new SqlParameter("@" + rpi.Name, GetValue(rpi.Name)));
                                }
                                else
                                {
                                    cmd.Parameters.Add(new SqlParameter("@" + rpi.Name, rpi.Values[0]));
                                }
                            }
                        }
                        SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                        // Fill opens and closes the connection itself when it is closed.
                        dataAdapter.Fill(ds, dsn);
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// Records the print request, then runs the normal save path.
        /// </summary>
        public string SaveAs(string location, string fileName, bool printRequired)
        {
            ReportWillBePrinted = printRequired;
            return SaveAs(location, fileName);
        }


        /// <summary>
        /// Save as by creating new ReportViewer from scatch
        /// </summary>
        /// <param name="location"></param>
        /// <param name="fileName"> extensions .xls, .pdf are reconginzed</param>
        /// <returns></returns>
        public string SaveAs(string location, string fileName)
        {

            // Logs the UI culture, which affects how the rendered values are formatted.
            Logger.Log(Level.INFO, "RDLReport.SaveAs()", "Current culture is " + Thread.CurrentThread.CurrentUICulture);
             // Throws ReportingUnsupportedTypeException for an extension that is not xls, xlsx or
             // pdf, before any data is fetched.
             mRenderFormat = DetermineFormat(fileName);

            string outputFileURI = string.Empty;

            using (ReportViewer viewer = new ReportViewer())
            {

                // Generate fills DataRowCount, and the no-data check right after depends on it.
                Generate(viewer);

                // An empty result raises ReportingNoDataException instead of writing an empty
                // file.
                if (DataRowCount <= 0)
                    throw new ReportingNoDataException();

                // Every format is first written as .xls: "Calls.pdf" in "C:\Out" becomes
                // "C:\Out\Calls.xls", and PostRender later makes Calls.pdf from it.
                outputFileURI = GetSafeFileName("xls", location, fileName);
                outputFileURI = RenderReport(viewer, "EXCEL", cXLSDeviceInfo, outputFileURI);

            }


            Logger.Log(Level.INFO, "RDLReport.SaveAs()", string.Format("Report has been saved as {0}", Path.GetFileName(outputFileURI)));

            return outputFileURI;
        }

        /// <summary>
        /// Save as, using an existing report viewer
        /// </summary>
        /// <param name="location"></param>
        /// <param name="fileName">extension .xls, or .pdf are recognized</param>
        /// <param name="aViewer"></param>
        /// <returns></returns>
        public string SaveAs(string location, string fileName, ReportViewer aViewer)
        {
            // The viewer passed in must already hold data and parameters, because this overload
            // does not call Generate and does no row-count check.
            Logger.Log(Level.INFO, "RDLReport.SaveAs()", "Current culture is " + Thread.CurrentThread.CurrentUICulture);
            // The format is taken before the rename below, so a .pdf request keeps mRenderFormat
            // at PDF and PostRender still produces a PDF.
            mRenderFormat = DetermineFormat(fileName);

            string outputFileURI;

            // Replace changes every "pdf" in the name, not only the extension.
            if (mIsFlexibleReport && fileName.EndsWith("pdf"))
            {
                fileName = fileName.Replace("pdf", "xls");
            }

            // GetSafeFileName drops any extension and appends .xls, so the Excel render always
            // goes to an .xls path.
            outputFileURI = GetSafeFileName("xls", location, fileName);
            outputFileURI = RenderReport(aViewer, "EXCEL", cXLSDeviceInfo, outputFileURI);

            Logger.Log(Level.INFO, "RDLReport.SaveAs()", string.Format("Report has been saved as {0}", Path.GetFileName(outputFileURI)));
            return outputFileURI;
        }
         
        

        /// <summary>
        /// Renders the report base on the format of the aViewer supplied
        /// </summary>
        /// <param name="myViewer"></param>
        /// <param name="renderExtn"></param>
        /// <param name="deviceInfo"></param>
        /// <param name="saveAs"></param>

        private string RenderReport(ReportViewer myViewer, string renderExtn, string deviceInfo, string saveAs)
        {
            // Renders with the given format, writes the bytes to saveAs, and for .xls targets
            // returns whatever path PostRender produced (.xls, .xlsx or .pdf).
            try
            {
                using (new DebugStopWatch(String.Format("RDLReport.SaveAs() Rendering Complete."),
                    true, Level.DEBUG))
                {
                    string mimeType;
                    string encoding;
                    string extension;
                    string[] streamids;
                    Warning[] warnings;

                    //Render
                    Byte[] bytes = myViewer.LocalReport.Render(renderExtn, deviceInfo,
                                                               out mimeType, out encoding,
                                                               out extension,
                                                               out streamids, out warnings);
                    // The file is written before post-processing because PostRender opens it from
                    // disk.
                    File.WriteAllBytes(saveAs, bytes);

                    // Any Tweaking required  if an Excel file was selected
                    if (saveAs.ToLower().EndsWith(".xls"))
                    {
                        // The extension test ignores case; any other target path is returned as
                        // written.
                        saveAs = PostRender(saveAs, mRenderFormat);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "RDLReport.SaveAs()",
                           "FAILED to generate report. An unexpected error was encountered. " + exc);
                // The rendering layer nests the real cause several levels deep, so inner
                // exceptions are inspected to log a more specific message.
                if ((exc.InnerException != null) && (exc.InnerException.InnerException != null))
                {
                    // An ArgumentOutOfRangeException three levels down is logged as REP0005, the
                    // column-limit message, before rethrowing.
                    if ((exc.InnerException.InnerException.InnerException != null) && //UnManaged exception
                        (exc.InnerException.InnerException.InnerException is ArgumentOutOfRangeException))
                    {
                        //this is an unmanaged exception from MS, IndexOutOfRangeException
                        string msg =
                            "Error! Column Limit Exceeded. Excel 95-2003 can only support a maximum of 256 columns. This report may have exceeded this amount." +
                            exc;
                        new ZenvafenSystemMessage("REP0005", msg, Level.ERROR).Log();
                        throw;
                    }
                    else if (exc.InnerException.InnerException is OutOfMemoryException)
                    {
                        // An OutOfMemoryException two levels down is logged as REP0006; the
                        // message itself mentions the row count and a service restart.
                        string msg =
                            "WARNING! Out of memory exception encountered.  This usually occurs when the report being rendered has more than 65000 rows. Restarting service.";
                        new ZenvafenSystemMessage("REP0006", msg, Level.ERROR).Log();
                        throw;
                    }
                }
                // Every path rethrows with "throw;", so callers receive the original exception and
                // stack.
                throw;
            }
            finally
            {
                // The handler is detached on both success and failure, so a viewer used again for
                // subreports needs it attached anew.
                if (mContainsSubreport)
                {
                    myViewer.LocalReport.SubreportProcessing -= LocalReportSubreportProcessing;
                }
            }
            return saveAs;
        }

        /// <summary>
        /// Converts an .xls or .xlsx file to a PDF next to it and returns the PDF path. On failure
        /// it logs REP0024 and returns the input path when the error came before the output name
        /// was set, so callers link to the Excel file.
        /// </summary>
        private string SaveAsPdf(string xlsOutput)
        {
            // Create an empty PDF document

            Logger.Log(Level.INFO, "RDLReport.SaveAsPDF()",
                       string.Format("The report is being generated as PDF."));

            // Starts as the input path so that a failure before the name change returns the Excel
            // file.
            string pdfOutput = xlsOutput;
            PdfDocument pdfDocument = null;
            ExcelToPdfConverter excelToPdfConverter = null;

            try
            {
                pdfDocument = new PdfDocument();
                excelToPdfConverter = new ExcelToPdfConverter(xlsOutput);
                ExcelToPdfConverterSettings converterSettings = new ExcelToPdfConverterSettings();
                // Non-chart reports fit each sheet onto one PDF page; charts keep the converter's
                // default layout.
                if (!ReportHelper.IsChart(this.ReportId))
                {
                    converterSettings.LayoutOptions = LayoutOptions.FitSheetOnOnePage;
                }
                converterSettings.TemplateDocument = pdfDocument;
                //Grid lines will be displayed
                converterSettings.DisplayGridLines = Syncfusion.ExcelToPdfConverter.GridLinesDisplayStyle.Visible;
                // Convert returns the finished document, which replaces the template reference
                // kept in pdfDocument.
                pdfDocument = excelToPdfConverter.Convert(converterSettings);

                // Replace acts on every match in the path: "C:\Out\Calls.xls" gives
                // "C:\Out\Calls.pdf".
                pdfOutput = xlsOutput.EndsWith("xlsx")
                            ? xlsOutput.Replace(".xlsx", ".pdf")
                            : xlsOutput.Replace(".xls", ".pdf");

                pdfDocument.Save(pdfOutput); //save & close

                Logger.Log(Level.INFO, "RDLReport.SaveAsPDF()",
                           string.Format("Report has been generated as PDF {0}.", pdfOutput));
            }
            catch (Exception exc)
            {
                Logger.Log(Level.ERROR, "RDLReport.SaveAsPDF()",
                           "FAILED to generate as PDF. Linking to XLS version. " + exc);
                new ZenvafenSystemMessage("REP0024","FAILED to generate as PDF. Linking to XLS version. " + exc, Level.ERROR).Log();
            }
            finally
            {
                // Both objects are released whether or not conversion worked.
                if (pdfDocument != null)
                {
                    pdfDocument.Close(true);
                }
                if (excelToPdfConverter != null)
                {
                    excelToPdfConverter.Dispose();
                }
            }

            return pdfOutput;
        }

        /// <summary>
        /// Opens the rendered .xls file, applies page setup, naming, error suppression and freeze
        /// panes, then saves it as .xls, re-saves it as .xlsx, or turns it into a PDF, and returns
        /// the final file path. A missing file is returned unchanged.
        /// </summary>
        private string PostRender(string generatedFile, RenderType renderType)
        {
            Logger.Log(Level.INFO, "RDLReport.PostRender()", "Performing Post rendering task.");

            string renderedFile = generatedFile;
            if (File.Exists(generatedFile))
            {
                // ThrowNotSavedOnDestroy is false so disposing the engine with an unsaved workbook
                // does not raise an error.
                ExcelEngine excelEngine = new ExcelEngine { ThrowNotSavedOnDestroy = false };
                IWorkbook workBook = null;
                try
                {
                IApplication application = excelEngine.Excel;

                // The file is opened as Excel 97-2003 because RenderReport always writes .xls.
                workBook = application.Workbooks.Open(generatedFile, ExcelVersion.Excel97to2003);

                IWorksheet workSheet = null;

                if (workBook != null)
                {
                    Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Turning off Gridlines and Headings"));
                    // Settings on WorksheetGroup reach every sheet in the workbook.
                    workBook.WorksheetGroup.IsGridLinesVisible = false;
                    workBook.WorksheetGroup.IsRowColumnHeadersVisible = false;
                    Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Setting margins."));
                    // These margins and landscape orientation apply to all reports, charts
                    // included.
                    workBook.WorksheetGroup.PageSetup.BottomMargin = 0.511;
                    workBook.WorksheetGroup.PageSetup.TopMargin = 0.511;
                    workBook.WorksheetGroup.PageSetup.LeftMargin = 0.236;
                    workBook.WorksheetGroup.PageSetup.RightMargin = 0.236;
                    workBook.WorksheetGroup.PageSetup.HeaderMargin = 0.433;
                    workBook.WorksheetGroup.PageSetup.FooterMargin = 0.433;
                    // Non-chart reports print one page wide; a height of 0 leaves the number of
                    // pages down the sheet open.
                    if (!ReportHelper.IsChart(this.ReportId))
                    {
                        Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Setting Fits to Page and Orientation."));
                        workBook.WorksheetGroup.PageSetup.FitToPagesTall = 0;
                        workBook.WorksheetGroup.PageSetup.FitToPagesWide = 1;
                        workBook.WorksheetGroup.PageSetup.IsFitToPage = true;
                    }
                    workBook.WorksheetGroup.PageSetup.Orientation = ExcelPageOrientation.Landscape;

                    // Only the first worksheet gets the per-sheet work below: error flags, footer,
                    // name, freeze panes and date text.
                    workSheet = workBook.Worksheets[0] ;
                    Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Checking for valid worksheet."));
                    if (workSheet == null)
                    {
                        if (workBook.Worksheets[0] != null)
                        {
                            workSheet = workBook.Worksheets[0];
                        }
                        else
                        {
                            throw new ArgumentNullException("Failed to access the current workbook's worksheet.");
                        }
                    }

                    // Generic Post Render Tasks
                    Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Setting Error handling, page split, and page number footer."));
                    
                    // These flags stop Excel from marking cells for numbers stored as text,
                    // inconsistent formulas and similar checks across the used range.
                    workSheet.UsedRange.IgnoreErrorOptions = ExcelIgnoreError.EmptyCellReferences |
                                                             ExcelIgnoreError.EvaluateToError |
                                                             ExcelIgnoreError.InconsistantFormula |
                                                             ExcelIgnoreError.NumberAsText | ExcelIgnoreError.Omitted |
                                                             ExcelIgnoreError.TwoDigitTextYear |
                                                             ExcelIgnoreError.UnlockedFormulaCells;
                    // Clears any horizontal split from the rendered sheet so only the freeze panes
                    // set below divide it.
                    workSheet.HorizontalSplit = 0; // removes the split lines;
                    // Footer code for the page-number footer named in the log line above.
                    workSheet.PageSetup.CenterFooter = "&7&P/&N";
                    // The sheet name comes from the translation table, so it follows the current
                    // language.
                    workSheet.Name = Translate.GetString("DataSheet");


                    // A per-report freeze address from ReportHelper wins; the flexible-report
                    // heading search runs only when none is configured.
                    if (ReportHelper.FreezePaneByReportId().ContainsKey(ReportId))
                    {
                        string freezePaneAddress = ReportHelper.FreezePaneByReportId()[ReportId];
                        Logger.Log(Level.DEBUG,
                                   "RDLReport.PostRender() Freeze pane address ",
                                   freezePaneAddress);
                        // Freezing at a cell locks the rows above it and the columns to its left.
                        IRange aCell = workSheet.Range[freezePaneAddress];
                        if (aCell != null)
                        {//Applies freeze pane.
                         // uses 0 based index
                            Logger.Log(Level.DEBUG,
                                       string.Format(
                                           "RDLReport.PostRender() Setting freeze panes to cell {0} for report {1}",
                                           freezePaneAddress, ReportId));
                            aCell.FreezePanes();
                        }
                        else
                        {
                            Logger.Log(Level.DEBUG,
                                       string.Format(
                                           "RDLReport.PostRender() Can't get a range for this address {0}.  Not setting FreezePanes.",
                                           freezePaneAddress));
                        }
                        // Only the text after the first character is read as a row number: "A3"
                        // gives "$2:$2", repeating row 2 on every printed page. A two-letter
                        // column such as "AB4" leaves "B4", which does not parse, so no print
                        // titles are set.
                        string titleRange = BuildPrintTitleRange(freezePaneAddress);
                        Logger.Log(Level.DEBUG, string.Format("RDLReport.PostRender() Setting Print Titles to {0}", titleRange));
                        if (titleRange.Length > 0)
                        {
                            workSheet.PageSetup.PrintTitleRows = titleRange;
                        }

                    }
                    else if (mIsFlexibleReport)
                    {
                        // Flexible reports without a fixed header leave mLastFixedColumnHeading
                        // empty and get no freeze panes.
                        if (mLastFixedColumnHeading != string.Empty)
                        {
                            // Finds the first cell whose text matches the stored heading; the
                            // freeze point is placed just below and to the right of it.
                            IRange aCell =
                                workSheet.FindFirst(mLastFixedColumnHeading, ExcelFindType.Text, ExcelFindOptions.None);
                            // Uses Excel Column and Row index (1 base)
                            if (aCell != null)
                            {
                                // For a merged heading the freeze cell moves past the whole merge
                                // area: a heading at row 3, column 2 merged over 2 rows and 1
                                // column freezes at row 5, column 3, locking rows 1-4 and columns
                                // A-B. An unmerged heading there freezes at row 4, column 3.
                                Logger.Log(Level.DEBUG,
                                           string.Format(
                                               "RDLReport.PostRender() Setting Freeze Pane address at row: {0}, col: {1}.", aCell.Row + 1,
                                               aCell.Column + 1));
                                //Merged cell spans muliple rows and colums, 
                                if (aCell.IsMerged)
                                    workSheet.Range[aCell.Row + aCell.MergeArea.Rows.Length, // move over the merge area
                                        aCell.Column + aCell.MergeArea.Columns.Length].FreezePanes(); // move over the merged area.
                                else
                                    workSheet.Range[aCell.Row + 1, // move over the merge area
                                        aCell.Column + 1].FreezePanes(); // move over the merged area.

                                // The row is prefixed with "0" because BuildPrintTitleRange drops
                                // the first character and subtracts one: row 3 gives "04", then 4,
                                // then "$3:$3", so the heading row repeats on each page.
                                string titleRange =
                                    BuildPrintTitleRange(string.Format("0{0}",aCell.Row + 1));
                                Logger.Log(Level.DEBUG, string.Format("RDLReport.PostRender() Setting Print Titles to {0}", titleRange));
                                if (titleRange.Length > 0)
                                {
                                    workSheet.PageSetup.PrintTitleRows = titleRange;
                                }
                            }
                        }
                        else
                        {
                            Logger.Log(Level.DEBUG,
                                       string.Format(
                                           "RDLReport.PostRender() Not setting FreezePanes for this Flex Report. No FreezePanes set."));
                        }
                    }
                    else
                    {
                        Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() No freeze pane entry for report {0}", ReportId));
                    }


                    // XLSX output is a new file; the .xls written by the render step is deleted
                    // afterwards.
                    if (renderType == RenderType.XLSX)
                    {// if XLSX - Resave and delete original XLS file. 
                        Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Render type is xlsx. Resaving as xlsx."));
                        string destroy = generatedFile;
                        // The whole path is lower-cased, and every ".xls" in it gains an "x":
                        // "C:\Out\Calls.xls" becomes "c:\out\calls.xlsx".
                        renderedFile = generatedFile.ToLower().Replace(".xls", ".xlsx");
                        workBook.Version = ExcelVersion.Excel2007;
                        // The workbook version is switched to Excel 2007 before SaveAs so the file
                        // is written in the newer format.
                        workBook.SaveAs(renderedFile);
                        if (File.Exists(destroy))
                        {
                            Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Render type is xlsx. Deleting original xls file."));
                            File.Delete(destroy);
                        }
                    }
                    else
                    {//for xls borked-ness
                        // Save errors for .xls and PDF output are logged and not rethrown, so the
                        // caller still gets the file path.
                        try
                        {
                            Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Render type is xls. Resaving."));
                            if (workBook != null)
                                workBook.Save();
                            else
                            {
                                Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() The current workbook is null.  We just applied the post render tasks without error! File that was opened is {0}", generatedFile));
                            }

                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR,String.Format("RDLReport.PostRender() An exception was thrown when resaving the report " + ex) );
                        }
                        
                    }
                }
                else
                {
                    Logger.Log(Level.WARN, "RDLReport.PostRender()", "Failed to open the workbook " + generatedFile);
                }

                // PDF conversion works from the .xls file already saved above, after date cells
                // are turned into plain text.
                if (renderType == RenderType.PDF)
                {
                    Logger.Log(Level.DEBUG, String.Format("RDLReport.PostRender() Render type is pdf. Saving as PDF."));
                    if (workSheet != null)
                    {
                        // Makes UsedCells cover only cells with content, not cells that carry
                        // formatting alone.
                        workSheet.UsedRangeIncludesFormatting = false;

                        if (workSheet.UsedCells != null)
                        {
                            // Each date cell's text is set to its Value, so the converter sees the
                            // same text as the sheet rather than its own date formatting.
                            foreach (var aRange in workSheet.UsedCells.Where(item => item.HasDateTime))
                            {
                                aRange.Text = aRange.Value;
                            }
                            // re-save the workbook and generate the pdf. 
                            workBook.SaveAs(renderedFile);
                        }
                    }
                    // Returns the PDF path on success and the Excel path when conversion fails
                    // early.
                    renderedFile = SaveAsPdf(renderedFile);
                }

                }
                finally
                {
                // The workbook is closed and the engine disposed whether or not any step threw.
                if (workBook != null)
                {
                    workBook.Close();
                }
                if (excelEngine != null)
                {
                    excelEngine.Dispose();
                }
                }
            }

            Logger.Log(Level.INFO, "RDLReport.PostRender()", "Post render task complete.");
            return renderedFile;
        }

        /// <summary>
        /// Turns a freeze address into an Excel print-title row range one row above the parsed
        /// number: "05" gives "$4:$4". A rest of the string that does not parse, or is zero or
        /// less, gives an empty string.
        /// </summary>
        private static string BuildPrintTitleRange(string freezePosition)
        {
            // Only the first character is dropped, so the remaining text must be digits alone for
            // TryParse to succeed.
            string rowString = freezePosition.Remove(0, 1); //Removes the leading 0.
            int repeatRow  = 0;
            int.TryParse(rowString, out repeatRow);
            if (repeatRow <= 0)
                return string.Empty; // only apply freeze if the person wants to!
            // The caller passes row + 1 for flexible reports, so the subtraction brings the range
            // back to the heading row itself.
            return string.Format("${0}:${0}", repeatRow-1 );//rows start at 0 or 1. $1:$1 to $3:$3
        }

        /// <summary>
        /// Maps a file name to RenderType by its extension: "Calls.xlsx" gives XLSX and "Calls.pdf"
        /// gives PDF. A null name gives Unknown; a name with no extension or an unknown one raises
        /// ReportingUnsupportedTypeException after logging REP0019.
        /// </summary>
        private static RenderType DetermineFormat(string fileName)
        {
            //1. Based on the file type the user has supplied
            RenderType returnData = RenderType.Unknown;


            try
            {
                // Path.GetExtension returns an empty string when there is no extension, which
                // Enum.Parse rejects, landing in the catch below.
                string extn = Path.GetExtension(fileName);
                if (extn != null)
                {
                    string formatdo = extn.Replace(".", "");
                    // Upper-casing lets "PDF", "pdf" and "Pdf" all match the enum names.
                    returnData = (RenderType)System.Enum.Parse(typeof(RenderType), formatdo.ToUpper());
                }

                if (returnData == RenderType.PDF)
                {
                    Logger.Log(Level.INFO, "RDLReport.DetermineFormat(filename)",
                               "Render format is PDF.  Report will be generated as XLS and then converted to PDF.");
                }
            }
            catch (Exception ex)
            {
                string msg =
                    "Unable to determine the render type from the filename. Throwing UnsupportType exception. " +
                    ex;
                new ZenvafenSystemMessage("REP0019", msg, Level.ERROR).Log();

                throw new ReportingUnsupportedTypeException(msg);
            }

            Logger.Log(Level.INFO, "RDLReport.DetermineFormat()",
                       "Successfully determined the rendering type: " + returnData);

            return returnData;
        }

        /// <summary>
        /// Lists every parameter not in the HasValidValue state, logs them as REP0018, and throws
        /// ArgumentException so a report never renders with unset parameters.
        /// </summary>
        private static void ValidateParameters(ReportViewer viewer)
        {
            //2. Check that all of the parameters are set.
            StringBuilder outstanding = new StringBuilder();
            StringBuilder dependencies = new StringBuilder();

            foreach (ReportParameterInfo param in viewer.LocalReport.GetParameters())
            {
                // MissingValidValue entries are listed as missing values; any other invalid state
                // is listed as an outstanding dependency.
                if (param.State != ParameterState.HasValidValue)
                {
                    if (param.State == ParameterState.MissingValidValue)
                    {
                        outstanding.AppendLine(param.Name + "=" + param.State);
                    }
                    else
                    {
                        dependencies.AppendLine(param.Name + "=" + param.State);
                    }
                }
            }

            // Either list being non-empty is enough to fail, even when the other is empty.
            if (outstanding.Length > 0 || dependencies.Length > 0)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("One or more report parameters have not been set.");
                builder.Append(Environment.NewLine);
                builder.Append("Missing Values : ");
                builder.Append(Environment.NewLine);
                builder.Append(outstanding.ToString());
                builder.Append(Environment.NewLine);
                builder.Append("Outstanding Dependencies: ");
                builder.Append(Environment.NewLine);
                builder.Append(dependencies.ToString());
                Trace.WriteLine(builder.ToString());
                new ZenvafenSystemMessage("REP0018", builder.ToString(), Level.ERROR).Log();

                // The thrown message points to REP0018 in the log; the parameter names appear only
                // there and in the trace output.
                throw new ArgumentException(
                    "A report parameter required for the report has not been set. See the log file for message REP0018 to see which parameter is not set.");
            }
        }

        /// <summary>
        /// Builds an output path in location with the given extension, creating the folder when
        /// needed.
        /// </summary>
        private string GetSafeFileName(string extn, string location, string fileName)
        {
            if (!Directory.Exists(location))
            {
                Directory.CreateDirectory(location);
            }

            // Replace removes every copy of the extension text in the name, not only the one at
            // its end.
            string ext = Path.GetExtension(fileName);
            if (!string.IsNullOrEmpty(ext))
            {
                fileName = fileName.Replace(Path.GetExtension(fileName), "");
            }

            // An empty name falls back to the RDL file's own name: "C:\R\Calls.rdl" with "xls"
            // gives "Calls.xls".
            if (fileName.Length <= 0)
            {
                // get the rdlfile and reassemble with the chosen extension;
                fileName = RDLFile.Substring(RDLFile.LastIndexOf("\\") + 1).Replace(".rdl", "." + extn);
            }
            else
            {
                fileName = fileName + "." + extn;
            }

            // Path.GetFileName keeps only the file part, so any folder inside fileName is dropped
            // in favour of location.
            string combined = Path.Combine(location, Path.GetFileName(fileName) ?? fileName);

            // Paths longer than 250 characters lose five characters from the end of the base name,
            // once: "…\Monthly12345.xls" becomes "…\Monthly.xls".
            if (combined.Length > 250)
            {
                string filename = Path.GetFileNameWithoutExtension(combined);
                filename = filename.Substring(0, filename.Length - 5);
                combined = combined.Replace(Path.GetFileNameWithoutExtension(combined), filename);
            }

            return combined;
        }

        /// <summary>
        /// Builds the parameter values handed to the viewer from ParameterProperties, matched by
        /// name; multi-value parameters are split on commas, so "1,2,3" becomes three values.
        /// </summary>
        private IEnumerable<ReportParameter> GetReportParameters(IEnumerable<ReportParameterInfo> parms)
        {
            List<ReportParameter> reportParameters = new List<ReportParameter>();
            StringBuilder rdlParameters = new StringBuilder();
            StringBuilder matches = new StringBuilder();

            using (new DebugStopWatch(String.Format("RDLReport.GetReportParameters Discovering current report parameters"),
                true, Level.DEBUG))
            {

                foreach (ReportParameterInfo parm in parms)
                {
                    ReportParameter reportParam = new ReportParameter { Name = parm.Name };
                    // Parameters the report does not prompt for are never overridden here.
                    if (parm.PromptUser)
                    {
                        ParameterProperties parameterProperties =
                            ParameterProperties.Find(match => match.Name == reportParam.Name);
                        if (parameterProperties != null)
                        {
                            // Single-value parameters keep the whole string, commas included.
                            if (parm.MultiValue)
                            {
                                reportParam.Values.AddRange(parameterProperties.GetRDLValue().Split(','));
                            }
                            else
                            {
                                reportParam.Values.Add(parameterProperties.GetRDLValue());
                            }

                            reportParameters.Add(reportParam);
                        }
                    }
                }
            }

            return reportParameters;
        }

        /// <summary>
        /// Runs every dataset command on its own connection with values from GetValue, fills one
        /// table per dataset name, adds stored-procedure row counts to DataRowCount, and for
        /// flexible reports strips rows where all shown fields are null.
        /// </summary>
        public DataSet ReportData()
        {
            DataSet dataSet = new DataSet();
            // Commands are disposed after running, so each RDLReport instance is built to fetch
            // its data once.
            foreach (var commandInfo in mDataSets)
            {
                using (SqlConnection theConnection = new SqlConnection(ConnectionString))
                {
                    using (commandInfo.Value)
                    {
                        commandInfo.Value.Connection = theConnection;
                        commandInfo.Value.CommandTimeout = ConnectionTimeOut;

                        foreach (SqlParameter parameter in commandInfo.Value.Parameters)
                        {
                            // Parameter values are HTML-decoded before being sent. For example,
                            // "&amp;" becomes "&".
                            parameter.Value = WebUtility.HtmlDecode(GetValue(parameter.ParameterName));
                        }
                        // The connection is opened here and stays open for the Fill, then closes
                        // when its using block ends.
                        if (commandInfo.Value.Connection.State != ConnectionState.Open)
                        {
                            commandInfo.Value.Connection.Open();
                        }
                        SqlDataAdapter dataAdapter = new SqlDataAdapter(commandInfo.Value);
                        dataAdapter.Fill(dataSet, commandInfo.Key);
                        // Device datasets and text queries do not count toward DataRowCount, so
                        // they take no part in the row limit or the no-data check.
                        if (commandInfo.Value.CommandType == CommandType.StoredProcedure &&
                            !commandInfo.Key.Contains("Device"))
                        {
                            DataRowCount += dataSet.Tables[commandInfo.Key].Rows.Count;
                        }
                    }
                }
            }

            // Empty rows are removed after counting, so DataRowCount still includes them.
            if (mIsFlexibleReport)
            {
                dataSet = CleanUpData(dataSet, mReportItems);
            }

            return dataSet;
        }

        /// <summary>
        /// Returns the SQL value for a parameter name, with or without a leading "@". An exact name
        /// match wins; otherwise the first matching name fragment below builds the value; any other
        /// name gives an empty string.
        /// </summary>
        private string GetValue(string parameterName)
        {
            string returnValue = string.Empty;
            // Replace drops every "@" in the name, not only a leading one.
            if (parameterName.StartsWith("@"))
            {
                parameterName = parameterName.Replace("@", "");
            }


            ParameterProperties parameterProperties = ParameterProperties.Find(x => x.Name == parameterName);

            if (parameterProperties != null)
            {
                returnValue = parameterProperties.GetSqlValue();
            }
            else if (parameterName.Contains("IncludeDataFor"))
            {
                // Per-day flags come from the IncludeDays selection; without that parameter every
                // day counts as included ("1").
                ParameterProperties dow = ParameterProperties.Find(x => x.Name == "IncludeDays");
                if (dow != null)
                {
                    StringCollection oneDay = new StringCollection();
                    oneDay.AddRange(dow.GetSqlValue().Split(','));
                    returnValue = GetValueForDoW(parameterName, oneDay);
                }
                else
                {
                    returnValue = "1";
                }
            }
            else if (parameterName.Contains("Status"))
            {
                // The RDL form of WFSStatus is used here, not its SQL form; without it the result
                // is empty.
                ParameterProperties p = ParameterProperties.Find(x => x.Name == "WFSStatus");

                if (p != null)
                {
                    returnValue = p.GetRDLValue();
                }
            }
            else if (parameterName.Contains("DurationInQueue"))
            {
                // The DurationInQueue and HoldDuration tests come before the plain Duration test,
                // since both names contain "Duration". All three properties in each group must
                // exist, or the call fails on null.
                ParameterProperties durationOpDisplay = ParameterProperties.Find(x => x.Name == "DurationInQueueOp_Display");
                ParameterProperties durationLimit1 = ParameterProperties.Find(x => x.Name == "LowerDurationInQueue");
                ParameterProperties durationLimit2 = ParameterProperties.Find(x => x.Name == "UpperDurationInQueue");
                returnValue = string.Format("{0}:{1}:{2}", durationOpDisplay.GetSqlValue(), durationLimit1.GetSqlValue(), durationLimit2.GetSqlValue());
            }
            else if (parameterName.Contains("HoldDuration"))
            {
                ParameterProperties durationOpDisplay = ParameterProperties.Find(x => x.Name == "HoldDurationOp_Display");
                ParameterProperties durationLimit1 = ParameterProperties.Find(x => x.Name == "LowerHoldDuration");
                ParameterProperties durationLimit2 = ParameterProperties.Find(x => x.Name == "UpperHoldDuration");
                returnValue = string.Format("{0}:{1}:{2}", durationOpDisplay.GetSqlValue(), durationLimit1.GetSqlValue(), durationLimit2.GetSqlValue());
            }
            else if (parameterName.Contains("Duration"))
            {
                // The operator and both limits are joined with colons: "A", "30" and "60" give
                // "A:30:60".
                ParameterProperties durationOpDisplay = ParameterProperties.Find(x => x.Name == "DurationOperator_Display");
                ParameterProperties durationLimit1 = ParameterProperties.Find(x => x.Name == "DurationValue1");
                ParameterProperties durationLimit2 = ParameterProperties.Find(x => x.Name == "DurationValue2");
                returnValue = String.Format("{0}:{1}:{2}", durationOpDisplay.GetSqlValue(), durationLimit1.GetSqlValue(), durationLimit2.GetSqlValue());
            }
            else if (parameterName.Contains("Cost"))
            {
                // Built the same way as duration: operator, lower value and upper value joined by
                // colons.
                ParameterProperties costOpDisplay = ParameterProperties.Find(x => x.Name == "CostOperator_Display");
                ParameterProperties costLimit1 = ParameterProperties.Find(x => x.Name == "CostValue1");
                ParameterProperties costLimit2 = ParameterProperties.Find(x => x.Name == "CostValue2");
                returnValue = string.Format("{0}:{1}:{2}", costOpDisplay.GetSqlValue(), costLimit1.GetSqlValue(), costLimit2.GetSqlValue());
            }
            else if (parameterName.Contains("FKDevice"))
            {
                // Any name containing "FKDevice" reads the single FKDevice parameter, or an empty
                // string when it is absent.
                ParameterProperties ddfl = ParameterProperties.Find(x => x.Name == "FKDevice");
                returnValue =  (ddfl != null ? ddfl.GetSqlValue() : String.Empty);
            }

            return returnValue;
        }

        /// <summary>
        /// Decides whether one weekday is included, from a name ending in Mon…Sun and the
        /// IncludeDays values. Every value must parse as an integer.
        /// </summary>
        private static string GetValueForDoW(string oneDay, StringCollection allDays)
        {
            string[] daysOfTheWeek = new string[allDays.Count];
            allDays.CopyTo(daysOfTheWeek, 0);

            // When no value exceeds 1, the list is read as one 0/1 flag per day starting at
            // Monday; otherwise as a list of day numbers 1-7.
            int index =
                Array.FindIndex(daysOfTheWeek, s => Int32.Parse(s) > 1);

            bool weekDaysOnly = index < 0;

            string returnValue = string.Empty;
            int dayOndxed = -1;

            // Each suffix sets the day index, Mon=0 to Sun=6; a name with none of these endings
            // keeps -1.
            if (oneDay.EndsWith("Mon"))
                dayOndxed = 0;
            if (oneDay.EndsWith("Tue"))
                dayOndxed = 1;
            if (oneDay.EndsWith("Wed"))
                dayOndxed = 2;
            if (oneDay.EndsWith("Thu"))
                dayOndxed = 3;
            if (oneDay.EndsWith("Fri"))
                dayOndxed = 4;
            if (oneDay.EndsWith("Sat"))
                dayOndxed = 5;
            if (oneDay.EndsWith("Sun"))
                dayOndxed = 6;

            // Flag form: "1,1,1,1,1,0,0" gives "0" for Sat. A list shorter than the index gives
            // "0", so "1" alone includes Monday only.
            if (weekDaysOnly)
            {
                returnValue = daysOfTheWeek.Length > dayOndxed ? daysOfTheWeek[dayOndxed] : "0";
            }
            else //use all days
            {
                // Number form: "2,3,4" gives "1" for Tue (index 1 becomes "2") and "0" for Mon.
                returnValue = allDays.Contains((dayOndxed + 1).ToString()) ? "1" : "0";
            }

            return returnValue;
        }

        /// <summary>
        /// Parses the RDL file into this object's fields. GetNamespace must run first, since every
        /// loader depends on the namespace it finds.
        /// </summary>
        private void ReadRDL()
        {
            // An empty path is rejected before any file access.
            if (RDLFile.Length <= 0)
            {
                throw new ArgumentNullException("rdlFile");
            }
            string nameSpace = GetNamespace();
            mDataSets = LoadDataSets(nameSpace);
            if (ReportParameters == null)
            {
                ReportParameters = new Dictionary<string, StringCollection>();
            }
            // Also fills mParameterProperties, which GetValue and GetReportParameters rely on
            // later.
            ReportParameters = LoadReportParameters(nameSpace);
            LoadSubReportProperties(nameSpace);

            // Field names and the fixed-column heading are read only for flexible reports; other
            // reports leave both at their empty defaults.
            if (mIsFlexibleReport)
            {
                mReportItems = LoadReportItems(nameSpace);
                LoadReportFreezePanes(nameSpace);
            }
        }



        /// <summary>
        /// Collects the field names used in text box Value expressions: "=Fields!Agent.Value +
        /// Fields!Calls.Value" gives "Agent" and "Calls". Repeated names appear more than once.
        /// </summary>
        private List<string> LoadReportItems(string rdlNamespace)
        {

            List<string> reportItems = new List<string>();
            XDocument xdoc = XDocument.Load(RDLFile);
            XNamespace ns = XNamespace.Get(rdlNamespace);

            // Every Value element under any Textbox counts, however deep it is nested.
            IEnumerable<XElement> textBoxes =
                from c in xdoc.Descendants(ns + "Textbox").Descendants()
                where c.Name.LocalName == "Value" && c.Value.Contains("Fields!")
                select c;

            int nxtDot = 0;
            foreach (XElement element in textBoxes)
            {
                int startAt = -1;
                nxtDot = 0;

                // Each pass searches from one character past the previous match, so every
                // "Fields!" in the expression is found.
                while (0 <= (startAt = element.Value.IndexOf("Fields!", startAt + 1)))
                {
                    nxtDot = element.Value.IndexOf(".", startAt);
                    // The name is the text up to the next "."; every "Fields!" reference must be
                    // followed by a dot, or Substring gets a negative length.
                    reportItems.Add(element.Value.Substring(startAt, nxtDot - startAt).Replace("Fields!", ""));
                }
            }
            return reportItems;
        }

        /// <summary>
        /// Loads data sources from the RDL file EG. name = "Master" etc
        /// </summary>
        /// <param name="rdlNameSpace"></param>
        private Dictionary<string, SqlCommand> LoadDataSets(string rdlNameSpace)
        {
            // Builds one SqlCommand per DataSet element: the first attribute names it, a single
            // CommandText and CommandType are read, and each QueryParameter adds an empty
            // parameter. Duplicate dataset names make Dictionary.Add throw.
            XDocument xdoc = XDocument.Load(RDLFile);
            XNamespace ns = XNamespace.Get(rdlNameSpace);

            IEnumerable<XElement> data =
                from c in xdoc.Descendants(ns + "DataSet")
                select c;


            //Read through the additional content in datasets.


            Dictionary<string, SqlCommand> returnValue = new Dictionary<string, SqlCommand>();
            foreach (XElement element in data)
            {
                // The first attribute is taken as the dataset name; a DataSet without attributes
                // gets an empty name.
                string dsName = element.HasAttributes ? element.FirstAttribute.Value : string.Empty;
                SqlCommand command = new SqlCommand();
                IEnumerable<XElement> commandTexts =
                    from c in element.Descendants()
                    where c.Name.LocalName == "CommandText"
                    select c;
                // The text is used only when exactly one CommandText element exists; zero or
                // several leave it empty.
                command.CommandText = (commandTexts.Count() == 1) ? commandTexts.ElementAt(0).Value : string.Empty;
                IEnumerable<XElement> commandTypes =
                    from c in element.Descendants()
                    where c.Name.LocalName == "CommandType"
                    select c;
                string commandType = ((commandTypes.Count() == 1) ? commandTypes.ElementAt(0).Value : string.Empty);
                // Anything other than "StoredProcedure", including a missing element, runs as
                // plain text.
                command.CommandType = commandType == "StoredProcedure" ? CommandType.StoredProcedure : CommandType.Text;
                IEnumerable<XElement> parameters =
                    from c in element.Descendants()
                    where c.Name.LocalName == "QueryParameter"
                    select c;
                // Only names are set here, such as "@StartDate"; ReportData fills in the values at
                // run time.
                foreach (XElement parameter in parameters)
                {
                    SqlParameter sp = new SqlParameter {ParameterName = parameter.FirstAttribute.Value};
                    // the attribute name
                    command.Parameters.Add(sp);
                }
                returnValue.Add(dsName, command);
            }
            return returnValue;
        }

        /// <summary>
        /// Reads every ReportParameter element into a ParameterProperties entry and returns the
        /// name-to-defaults map used for ReportParameters and the Supports flags.
        /// </summary>
        private Dictionary<string, StringCollection> LoadReportParameters(string rdlNameSpace)
        {
            XDocument xdoc = XDocument.Load(RDLFile);
            XNamespace ns = XNamespace.Get(rdlNameSpace);

            IEnumerable<XElement> data =
                from c in xdoc.Descendants(ns + "ReportParameter")
                select c;


            Dictionary<string, StringCollection> returnValue = new Dictionary<string, StringCollection>();
            foreach (XElement element in data)
            {
                ParameterProperties paramProps = new ParameterProperties();
                bool hasDefaultValue = false;
                // The first attribute is taken as the parameter name, or an empty string when none
                // exists.
                string name = element.HasAttributes ? element.FirstAttribute.Value : string.Empty;
                paramProps.Name = name;

                // RDL 2005 files give MultiValue as a child element; other files are read through
                // a MultiValue attribute on the parameter element.
                if (rdlNameSpace == RDL2005)
                {
                    IEnumerable<XElement> oMultiValues =
                        from c in element.Descendants()
                        where c.Name.LocalName == "MultiValue"
                        select c;

                    paramProps.IsMultiValue =
                        oMultiValues.Any() && Convert.ToBoolean(oMultiValues.ElementAt(0).Value);
                }
                else
                {
                    paramProps.IsMultiValue = (element.Attributes("MultiValue").Any()) &&
                                              Convert.ToBoolean(element.Attribute("MultiValue").Value);
                }
                IEnumerable<XElement> oDefaultValue =
                    from c in element.Descendants()
                    where c.Name.LocalName == "DefaultValue"
                    select c;
                var defaultValues = new StringCollection();

                // Every Value element under DefaultValue, matched in any case, goes both to the
                // returned map and to the entry's DefaultValues.
                if (oDefaultValue.Elements().Any())
                {
                    paramProps.DefaultValues = new StringCollection();
                    foreach (XElement value in oDefaultValue.Descendants().Where(v => v.Name.LocalName.ToLower() == "value"))
                    {
                        defaultValues.Add(value.Value);
                        paramProps.DefaultValues.Add(value.Value);
                    
                        hasDefaultValue = true;
                    }
                }
                IEnumerable<XElement> oValidValues =
                    from c in element.Descendants()
                    where c.Name.LocalName == "ValidValues"
                    select c;

                // Valid values come either as a static ParameterValue list or as a dataset
                // reference; the else branch handles the latter.
                if (oValidValues.Elements().Any())
                {
                    IEnumerable<XElement> parameterValues =
                        from valuesElements in oValidValues.Descendants()
                        where valuesElements.Name.LocalName == "ParameterValue"
                        select valuesElements;

                    // Only a static list with child elements is read here; an empty list falls
                    // through to the dataset-reference branch.
                    if (parameterValues.Elements().Any())
                    {
                        // Without defaults, the first listed value becomes the default in the
                        // returned map only, not in the entry's DefaultValues. With "Day", "Week",
                        // "Month" listed, the map holds "Day".
                        if (!hasDefaultValue)
                        {

                            XElement parameterValue = parameterValues.ElementAt(0);
                            foreach (XElement value in
                                from children in parameterValue.Elements()
                                where children.Name.LocalName.ToLower() == "value"
                                // Value or value
                                where !defaultValues.Contains(children.Value)
                                select children)
                            {
                                defaultValues.Add(value.Value); // move the first listed value to default.
                            }
                        }


                        // Value children of all ParameterValue elements, in order; Label children
                        // are left out.
                        paramProps.ValidValues = new StringCollection();
                        foreach (XElement value in
                            from items in parameterValues.Elements()
                            where items.Name.LocalName.ToLower() == "value"
                            // Value or value
                            select items)
                        {
                            paramProps.ValidValues.Add(value.Value);
                        }
                    }
                    else
                    {
                        // Dataset-driven lists record only the dataset and its value and label
                        // field names; no values are loaded.
                        IEnumerable<XElement> validValuesList =
                            from c in oValidValues.ElementAt(0).Descendants()
                            where c.Name.LocalName == "DataSetReference"
                            select c;

                        foreach (XElement child in validValuesList.Elements())
                        {
                            switch (child.Name.LocalName)
                            {
                                case "DataSetName":
                                    paramProps.DataSetName = child.Value;
                                    break;
                                case "ValueField":
                                    paramProps.ValueField = child.Value;
                                    break;
                                case "LabelField":
                                    paramProps.LabelField = child.Value;
                                    break;
                            }
                        }
                    }
                }
                // Every element is added to the list, so a repeated name yields two entries, and
                // Find returns the first.
                mParameterProperties.Add(paramProps);
                // The map keeps the first definition of a name and ignores later ones.
                if (!returnValue.ContainsKey(name))
                {
                    returnValue.Add(name, defaultValues);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Counts the leading fixed columns of the body table and stores the text of the matching
        /// header cell, which PostRender searches for to place freeze panes.
        /// </summary>
        private void LoadReportFreezePanes(string rdlNameSpace)
        {
            Logger.Log(Level.DEBUG, string.Format("RDLReport.PostRender() Loading Freeze Panes for Flex report."));
            XDocument xdoc = XDocument.Load(RDLFile);
            XNamespace ns = XNamespace.Get(rdlNameSpace);

            // FixedHeader values are taken in document order across all matching tables in the
            // body.
            IEnumerable<XElement> data =
                from c in
                    xdoc.Descendants(ns + "Body").Descendants(ns + "Table").Descendants(ns + "TableColumns").
                        Descendants(ns + "TableColumn").Descendants(ns + "FixedHeader")
                select c;

            int numberFixedColumns = 0;

            // Counting stops at the first false, so only fixed columns at the start are counted:
            // true, true, false, true gives 2.
            foreach (XElement element in data)
            {
                // bool.Parse accepts only "true" or "false" in any case; other text throws.
                if (!bool.Parse(element.Value))
                {
                    break;
                }

                numberFixedColumns++;
            }


            string lastFixedColumnHeading = string.Empty;
            if (numberFixedColumns > 0)
            {
                // Cells are taken in document order across every header row, so index n - 1 means
                // the nth cell overall; too few cells, or a cell without a Textbox Value, makes
                // ElementAt throw.
                IEnumerable<XElement> headings =
                    from c in
                        xdoc.Descendants(ns + "Header").Descendants(ns + "TableRows").Descendants(ns + "TableCells").
                            Descendants(ns + "TableCell").ElementAt(numberFixedColumns - 1).Descendants(ns + "Textbox").
                            Descendants(ns + "Value")
                    select c;

                lastFixedColumnHeading = headings.ElementAt(0).Value;
            }

            // This report has a fixed header and fixed columns.
            if (numberFixedColumns > 0 && lastFixedColumnHeading != string.Empty)
            {
                // Left unchanged when the heading is empty, so PostRender skips freeze panes for
                // this report.
                mLastFixedColumnHeading = lastFixedColumnHeading;
            }
        }


        /// <summary>
        /// Helper method to determine whether the specified rdl configuration file is of the 2005 or 2008 style/format.
        /// </summary>
        /// <returns></returns>
        private string GetNamespace()
        {
            // Reads the whole file as text and picks the 2008 URI first, then 2005; when neither
            // appears the result is an empty namespace, matching elements with no namespace.
            string nameSpace = string.Empty;
            using (StreamReader reader = new StreamReader(RDLFile))
            {
                string rdlText = reader.ReadToEnd();
                if (rdlText.Contains(RDL2008))
                {
                    nameSpace = RDL2008;
                }
                else if (rdlText.Contains(RDL2005))
                {
                    nameSpace = RDL2005;
                }
            }
            Logger.Log(Level.DEBUG, "RDLReport.GetNamespace()",
                       string.Format("Determined namespace {0} for file {1}.", nameSpace, Path.GetFileName(RDLFile)));

            return nameSpace;
        }

        /// <summary>
        /// Marks the report as having a subreport when any Subreport element exists and records a
        /// ReportName to load.
        /// </summary>
        private void LoadSubReportProperties(string rdlNameSpace)
        {
            XDocument xdoc = XDocument.Load(RDLFile);
            XNamespace ns = XNamespace.Get(rdlNameSpace);

            IEnumerable<XElement> subreports =
                from c in xdoc.Descendants(ns + "Subreport")
                select c;

            if (subreports.Any())
            {
                mContainsSubreport = true;

                IEnumerable<XElement> subReportNames =
                    from c in subreports.Descendants(ns + "ReportName")
                    select c;

                // Each pass overwrites the name, so with several subreports only the last
                // ReportName is loaded by Generate.
                foreach (XElement element in subReportNames)
                {
                    mSubreportName = element.Value;
                }
            }
        }
    }
}

/*
 * Builds Excel reports by starting an Excel instance through COM interop, opening a template and
 * writing DataSet tables into its worksheets. BuildReport fills the data sheet from m_Report,
 * while BuildWorkbook walks mEnterpriseData and writes each named DataSet to the next worksheet,
 * renaming that sheet after its key. Both paths set up the property bag, resource manager, Excel
 * instance and rule class, then load the template, run the per-sheet formatting and loading steps,
 * raise ReportComplete and select A1 on every sheet. The view mode decides when Excel becomes
 * visible and whether its interactive settings are restored afterwards. Dispose quits Excel only
 * in non-interactive mode and releases the COM references held in the fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

using jaltaRen.Common;
using jaltaRen.Configuration;
using jaltaRen.Configuration.EnterpriseServices;
using Microsoft.CSharp.RuntimeBinder;

using Excel = Interop.ExcelStrong;
using ExcelApp = Microsoft.Office.Interop.Excel;

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {

        /// <summary>
        /// Filled by CreateExcel from the Excel main window handle and left at 0 until an instance
        /// has been created.
        /// </summary>
        private int excelProcessID;

        #region properties
        protected ICustomExcelFormatter m_CustomFormatter;
        /// <summary>
        /// The DataSet the loading steps read. SetReport assigns it, and BuildWorkbook replaces it
        /// with each enterprise entry in turn.
        /// </summary>
        protected System.Data.DataSet m_Report;
        protected string m_CCMXMLRuleFileDirectory;
        protected string m_ZENVAFENExcelTemplatesDirectory;
        protected ExcelRule m_XMLRule;
        /// <summary>
        /// Must be set before SaveWorkbook, PrintWorkBook, the BuildWorkbook sheet loop or
        /// SelectA1OnAllSheets run, since all of them use it without a null check.
        /// </summary>
        protected Excel.Workbook m_WorkBook;
        protected Excel.Worksheet m_DataSheet;        //used to load the properties bag and scratchpad data for creating new ranges
        protected Excel.Worksheet m_myDataSheet;      //our unprotected datasheet
        /// <summary>
        /// Created once by CreateExcel and reused by later builds. Dispose releases it and sets it
        /// back to null.
        /// </summary>
        protected ExcelApp.Application m_ExcelApp;
        protected System.Resources.ResourceManager m_ResMan;
        protected string m_CreateDate;
        protected DataTable m_PropertyBagTable;
        protected System.Drawing.Color m_AlternateRowColor;
        /// <summary>
        /// Read only on the COMException recovery path in CreateExcel. The normal path always turns
        /// screen updating off.
        /// </summary>
        protected bool m_excelScreenUpdating;
        /// <summary>
        /// Counts completed BuildReport passes. It starts at 0 and is never reset, so it carries
        /// over between calls on the same instance.
        /// </summary>
        private int m_worksheetcount;
        
        /// <summary>
        /// Key is the worksheet name and value is the data for that sheet. Enumeration order
        /// decides which sheet each entry lands on, and the field must be non-null when
        /// BuildWorkbook runs.
        /// </summary>
        private Dictionary<String, DataSet> mEnterpriseData;

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Only the process ID written through the ref argument is used. The returned thread ID is
        /// ignored.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern Int32 GetWindowThreadProcessId(Int32 hWnd, ref Int32 lpdwProcessId);

        protected const string S_RANGE_DATA = "Data_Range";
        protected const string S_RANGE_DATE = "Date_Range";
        protected const int I_MOD_FOR_COLORIZING = 2;
        protected const string c_CUSTOMPREFIX = @"\CUSTOM_";
        private const string c_CUSTOMREPORTSDIR = @"ZENVAFENReporting";
        private const string cPROPERTYBAGTABLENAME = "PropertyBag";

        /// <summary>
        /// Lets callers identify the Excel process this builder started. It keeps its value after
        /// Dispose.
        /// </summary>
        public int LastKnownExcelProcessID
        {
            get { return excelProcessID; }
        }

        public string CustomReportsDirectory
        {
            get
            {
                // Personal is the user's Documents folder.
                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                // This guarantees exactly one separator before the folder name, e.g.
                // C:\Users\x\Documents\ZENVAFENReporting.
                if (!appPath.EndsWith(@"\"))
                    appPath += @"\";

                return appPath + c_CUSTOMREPORTSDIR;
            }
        }

        public bool ExcelScreenUpdating
        {
            get
            {
                return m_excelScreenUpdating;
            }
            set
            {
                m_excelScreenUpdating = value;
            }
        }

        #endregion

        #region constructors, destructor
        /// <summary>
        /// Holds no setup. State comes from SetReport, SetViewMode, ExcelScreenUpdating and the
        /// build methods.
        /// </summary>
        public ExcelReportBuilder()
        {
        }

        #endregion 


        #region protected members

        /// <summary>
        /// With the default NotInteractive mode Excel stays hidden during the build and is quit by
        /// Dispose.
        /// </summary>
        protected ViewMode m_ViewMode = ViewMode.NotInteractive;
        protected CultureInfo m_DefaultCulture = CultureInfo.CreateSpecificCulture("en-US");

        /// <summary>
        /// BuildReport raises both events. BuildWorkbook raises only ReportComplete.
        /// </summary>
        public event ReportCompleteEventHandler ReportComplete;
        public event TablesLoadedToSheetEventHandler TablesLoadedToSheet;

        /// <summary>
        /// In the interactive modes Excel is not quit, so a session the user is working in stays
        /// open, but this builder's references are still released.
        /// </summary>
        public void Dispose()
        {
            if (m_ViewMode == ViewMode.NotInteractive && m_ExcelApp != null)
            {
                Trace.WriteLine("Workbook count is: " + m_ExcelApp.Workbooks.Count);
                m_ExcelApp.Quit();
            }

            int retVal=0;
            
            // ReleaseComObject returns the remaining reference count on the runtime wrapper, so
            // each loop repeats until that count reaches 0. Sheet, then workbook, then application
            // are released, innermost object first.
            retVal = m_DataSheet == null ? 0 : System.Runtime.InteropServices.Marshal.ReleaseComObject(m_DataSheet);
            while (retVal > 0) { retVal = System.Runtime.InteropServices.Marshal.ReleaseComObject(m_DataSheet); }

            retVal = m_WorkBook == null ? 0 : System.Runtime.InteropServices.Marshal.ReleaseComObject(m_WorkBook);
            while (retVal > 0) { retVal = System.Runtime.InteropServices.Marshal.ReleaseComObject(m_WorkBook); }

            retVal = m_ExcelApp == null ? 0 : System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ExcelApp);
            while (retVal > 0) { retVal = System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ExcelApp); }

            // retVal here is the last value returned for the application object, or 0 when
            // m_ExcelApp was already null.
            Trace.WriteLine("Marshal.ReleaseComObject return value is: " + retVal.ToString());

            // Clearing the fields makes a second Dispose skip both the Quit call and every
            // release.
            m_ExcelApp = null; 
            m_WorkBook = null;
            m_DataSheet = null;
        }

        /// <summary>
        /// Blank out extra columns so there is always X number of blank columns for report
        /// </summary>
        /// <param name="MySheet"></param>
        /// <param name="iColsRequired"></param>
        /// <param name="sRangeName"></param>
        public void BlankOutExtraColumns(Excel.Worksheet MySheet, int iColsRequired, string sRangeName)
        {
            Excel.Range oRng = null;
            // The named range must exist on the given sheet.
            oRng = (Excel.Range)MySheet.get_Range(sRangeName);
            // The loop walks from the last column down to the column after iColsRequired. For
            // example, a 10-column range with iColsRequired 7 clears columns 10, 9 and 8. If the
            // range has no more columns than that, nothing is changed.
            for (int i = oRng.Columns.Count; i > iColsRequired; i--)
            {
                // Writes an empty string into every cell of this range column and leaves the
                // column in place, unlike DeleteColumns.
                oRng.Columns[i, System.Type.Missing].Value = string.Empty;
            }
        }

        /// <summary>
        /// Remove unrequired columns to keep data alignment
        /// </summary>
        /// <param name="MySheet"></param>
        /// <param name="iColsRequired"></param>
        /// <param name="sRangeName"></param>
        public void DeleteColumns(Excel.Worksheet MySheet, int iColsRequired, string sRangeName)
        {
            Excel.Range oRng = null;
            oRng = (Excel.Range)MySheet.get_Range(sRangeName);
            // Number of surplus columns. For a 10-column range with iColsRequired 7 this is 3, so
            // three deletions run. When the range has no more than iColsRequired columns this is 0
            // or less and nothing is deleted.
            int EndIdx = oRng.Columns.Count - iColsRequired;
            for (int idx = 1; idx <= EndIdx; idx++)
            {
                // The count is read again on every pass, so each deletion targets whatever column
                // the range reports as last at that moment.
                int ColCnt = oRng.Columns.Count;
                oRng.Columns[ColCnt, System.Type.Missing].Delete();
            }
        }

        /// <summary>
        /// Call before BuildReport or BuildWorkbook, because both read the mode to choose
        /// visibility and cleanup, and Dispose reads it to decide whether to quit Excel.
        /// </summary>
        public void SetViewMode(ViewMode eViewMode)
        {
            m_ViewMode = eViewMode;
        }

        /// <summary>
        /// Any exception from SaveAs is traced and swallowed, so the caller gets no signal that the
        /// save failed. An outputtype with no case here leaves the workbook unsaved.
        /// </summary>
        public void SaveWorkbook(string sFileName, jaltaRen.Configuration.EnterpriseServices.Types.OutputExcelForm outputtype)
        {
            try
            {
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime(string.Format("Workbook type is {0}", outputtype.ToString())));
                switch (outputtype)
                {
                    // Each OutputExcelForm value picks an Excel file format. sFileName is passed
                    // through as given, and its extension is neither checked nor changed. The two
                    // false arguments turn off the read-only recommendation and the backup copy.
                    case jaltaRen.Configuration.EnterpriseServices.Types.OutputExcelForm.XLSX:
                        m_WorkBook.SaveAs(sFileName,
                            Excel.XlFileFormat.xlWorkbookNormal, System.Type.Missing,
                            System.Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        ; break;
                    case jaltaRen.Configuration.EnterpriseServices.Types.OutputExcelForm.XLS:
                        m_WorkBook.SaveAs(sFileName,
                            Excel.XlFileFormat.xlExcel5, System.Type.Missing,
                            System.Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        break;
                    case jaltaRen.Configuration.EnterpriseServices.Types.OutputExcelForm.XLSSingleSheet:
                        m_WorkBook.SaveAs(sFileName,
                            Excel.XlFileFormat.xlExcel9795, System.Type.Missing,
                            System.Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        break;

                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Print workbook.
        /// </summary>
        /// <param name="bIncludeCharts"></param>
        /// <remarks>
        /// For Application::PrintOut the signature is as follows:
        /// expression.PrintOut (From, To, Copies, Preview, ActivePrinter, PrintToFile, Collate, PrToFileName)
        /// 
        /// </remarks>
        public void PrintWorkBook(bool bIncludeCharts)
        {
            // With charts the whole workbook is printed. Without them only the last worksheet in
            // the Worksheets collection is printed.
            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime(string.Format("PrintWorkbook(bCharts) Default printer {0}", m_ExcelApp.ActivePrinter.ToString())));
            if (bIncludeCharts == true)
                m_WorkBook.PrintOut(
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing);

            else
                m_WorkBook.Worksheets[m_WorkBook.Worksheets.Count].PrintOut();
        }

        /// <summary>
        /// Same choice as the other overload, but strPrinter is passed in the ActivePrinter
        /// position of PrintOut, so this print job goes to that printer.
        /// </summary>
        public void PrintWorkBook(string strPrinter, bool bIncludeCharts)
        {            
            object objectPrinter = null;
            objectPrinter = strPrinter;

            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime(string.Format("PrintWorkbook(printer, bCharts) Default printer {0} preferred printer {1}",
                m_ExcelApp.ActivePrinter.ToString(), strPrinter)));
            
            if (bIncludeCharts == true)
                m_WorkBook.PrintOut(
                    System.Type.Missing, 
                    System.Type.Missing, 
                    System.Type.Missing, 
                    System.Type.Missing,
                    objectPrinter, 
                    System.Type.Missing, 
                    System.Type.Missing);
            
            else
                m_WorkBook.Worksheets[m_WorkBook.Worksheets.Count].PrintOut(System.Type.Missing, 
                    System.Type.Missing, 
                    System.Type.Missing, 
                    System.Type.Missing,
                    objectPrinter,
                    System.Type.Missing,
                    System.Type.Missing);
        }


        /// <summary>
        /// Sets the data for BuildReport. BuildWorkbook overwrites it per sheet.
        /// </summary>
        public void SetReport(DataSet Report)
        {
            m_Report = Report;
        }
        /// <summary>
        /// Writes every mEnterpriseData entry to its own worksheet of the loaded template, in
        /// enumeration order starting at sheet 1.
        /// </summary>
        public void BuildWorkbook()
        {
            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::Enter"));

            try
            {
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::SetPropertyBagTable()"));
                SetPropertyBagTable();

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::Create resource manager"));
                m_ResMan = LoadResFile();


                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::LoadCreatedDataForLanguage()"));
                LoadCreatedDataForLanguage();

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::Create Excel instance()"));
                CreateExcel();

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::CreateXMLRuleClass()"));
                CreateXMLRuleClass();

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::Load the template"));
                LoadTemplate();

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::ToggleExcelVisible"));
                ToggleExcelVisible(m_ViewMode == ViewMode.Interactive);

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::Set app interactive to false"));
                m_ExcelApp.Interactive = true;

                //variable determines whether data is set to first, second, etc sheet
                int CurrentSheet = 1;

                // Three entries fill worksheets 1, 2 and 3. The template must already hold at
                // least as many worksheets as there are entries, because sheets are only indexed
                // and never added here.
                foreach (KeyValuePair<String, DataSet> nameDataSetPair in mEnterpriseData)
                {
                    m_DataSheet = m_WorkBook.Worksheets[CurrentSheet];
                    m_DataSheet.Name = nameDataSetPair.Key;
                    // The loading steps below take no arguments, so m_DataSheet and m_Report are
                    // set first for them to pick up.
                    m_Report = nameDataSetPair.Value;


                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime(string.Format("BuildWorkbook::Write data {0} to sheet {1}", nameDataSetPair.Key, CurrentSheet)));

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::CommonFormatting_Start()"));
                    CommonFormatting_Start();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::AdjustTimeConvertColumns()"));
                    AdjustTimeConvertColumns();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::LoadTablesToSheet()"));
                    LoadTablesToSheet();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::LoadTableColumnsToSheet"));
                    LoadTableColumnsToSheet();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::LoadFullDeviceNameToSheet()"));
                    // Unlike BuildReport, this path uses the enterprise device-name loader and
                    // skips LoadPropertiesToSheet, RaiseTablesLoadedToSheetEvent and
                    // DeleteRangesForNoTables.
                    LoadEnterpriseFullDeviceNameToSheet();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::LoadTranslationsToSheet()"));
                    LoadTranslationsToSheet(m_DataSheet);
                    CurrentSheet++;
                }

                
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::RaiseReportCompleteEvent()"));
                RaiseReportCompleteEvent();

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::SelectA1OnAllSheets()"));
                SelectA1OnAllSheets();

                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::Set interactive if inline report viewing()"));
                // Excel is shown for both interactive modes, so InteractiveOnceReportIsBuilt
                // becomes visible only here. Interactive was already made visible by
                // ToggleExcelVisible before the sheets were written.
                m_ExcelApp.Visible = m_ViewMode != ViewMode.NotInteractive;
            }

            catch (Exception ex)
            {
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildWorkbook::Exception " + ex.ToString()));
                // The exception is traced and rethrown, and the finally block still runs before it
                // reaches the caller.
                throw ex;
            }
            finally
            {
                // Only the interactive modes get alerts, screen updating, automatic calculation
                // and input restored. NotInteractive keeps whatever the build left, since that
                // instance is quit on Dispose.
                if ((m_ViewMode == ViewMode.Interactive) |
                    (m_ViewMode == ViewMode.InteractiveOnceReportIsBuilt))
                {
                    m_ExcelApp.DisplayAlerts = true;
                    m_ExcelApp.ScreenUpdating = true;
                    m_ExcelApp.Calculation = ExcelApp.XlCalculation.xlCalculationAutomatic;
                    m_ExcelApp.Interactive = true;
                }
            }
        }
        
        /// <summary>
        /// Creates Excel ApplicationClass
        /// </summary>
        private void CreateExcel()
        {

            // Creation happens only once per builder, so repeated builds share one Excel instance
            // and one process ID.
            if (m_ExcelApp == null)
            {
                try
                {
                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("CreateExcel::Creating Excel"));
                    // If fails here, most likely cause is that Excel interop assembly is not installed on the machine.

                    Guid appGuid = new Guid("00024500-0000-0000-C000-000000000046");
                    // The Application type is resolved from its COM class ID and instantiated
                    // through Activator, then cast to the interop Application interface.
                    m_ExcelApp = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(appGuid));

                    // Records which process owns the new Excel window so LastKnownExcelProcessID
                    // can report it.
                    GetWindowThreadProcessId(m_ExcelApp.Hwnd, ref excelProcessID);

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("CreateExcel::Toggle Excel Visible"));
                    ToggleExcelVisible(false);

                    // Turning screen updating off keeps Excel from redrawing while cells are
                    // written.
                    m_ExcelApp.ScreenUpdating = false;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only this one error code is handled, by switching the thread to en-US and
                    // continuing. Any other COMException is rethrown to the caller.
                    if (ex.ErrorCode == -2147319784)
                    {
                        ChangeThread("en-US");

                        ToggleExcelVisible(false);

                        // Here the caller's ExcelScreenUpdating value is applied instead of the
                        // fixed false of the normal path.
                        m_ExcelApp.ScreenUpdating = m_excelScreenUpdating;
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("CreateExcel::Creating Excel Failed with eror" + ex.ToString()));
                    // The original exception appears only in the trace. The caller gets a new
                    // Exception whose message is resource string "392", so m_ResMan must already
                    // be loaded, as both build methods ensure.
                    throw new Exception (m_ResMan.GetString(392.ToString()));
                }
            }
        }

        /// <summary>
        /// Builds from m_Report onto the template's data sheet. The loop runs while
        /// m_worksheetcount is at most 4, so on a fresh instance it makes five passes (counts 0 to
        /// 4), each reloading the template. A later call on the same instance skips the loop and
        /// only sets visibility.
        /// </summary>
        public void BuildReport()
        {
            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Enter"));

            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::SetPropertyBagTable()"));
            SetPropertyBagTable();

            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Create resource manager"));
            m_ResMan = LoadResFile();

            CreateExcel();

            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadCreatedDataForLanguage()"));
            LoadCreatedDataForLanguage();

            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::CreateXMLRuleClass()"));
            CreateXMLRuleClass();
            while (m_worksheetcount <= 4)
            {
                try
                {

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadTemplate()"));
                    LoadTemplate();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::ToggleExcelVisible"));
                    ToggleExcelVisible(m_ViewMode == ViewMode.Interactive);

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Set app interactive to false"));
                    // Blocks keyboard and mouse input to Excel while the sheet is being written.
                    m_ExcelApp.Interactive = false;

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::CommonFormatting_Start()"));
                    CommonFormatting_Start();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::AdjustTimeConvertColumns()"));
                    AdjustTimeConvertColumns();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadTablesToSheet()"));
                    LoadTablesToSheet();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadTableColumnsToSheet"));
                    LoadTableColumnsToSheet();
                    
                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::RaiseTablesLoadedToSheetEvent()"));
                    // Raised after tables and columns are on the sheet but before the property bag
                    // and translations, so handlers see the data without those.
                    RaiseTablesLoadedToSheetEvent();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadPropertiesToSheet()"));
                    LoadPropertiesToSheet();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadFullDeviceNameToSheet()"));
                    LoadFullDeviceNameToSheet();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadTranslationsToSheet()"));
                    LoadTranslationsToSheet(m_DataSheet);

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::LoadSheetNamesToWorkBook()"));

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::CommonFormatting_End()"));

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::DeleteRangesForNoTables()"));
                    DeleteRangesForNoTables();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::RaiseReportCompleteEvent()"));
                    RaiseReportCompleteEvent();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::SelectA1OnAllSheets()"));
                    SelectA1OnAllSheets();

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Set interactive if inline report viewing()"));

                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Return workbook object to caller"));
                    m_worksheetcount = m_worksheetcount + 1;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Exception " + ex.ToString()));
                    // Any failure ends the loop and propagates after the finally block runs.
                    throw ex;
                }
                finally
                {
                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Clean up Excel object properties"));

                    // Runs after every pass. Besides restoring settings it hides Excel again, so
                    // only the final visibility assignment after the loop decides what the user
                    // sees.
                    if ((m_ViewMode == ViewMode.Interactive) | (m_ViewMode == ViewMode.InteractiveOnceReportIsBuilt))
                    {
                        m_ExcelApp.DisplayAlerts = true;
                        m_ExcelApp.ScreenUpdating = true;
                        m_ExcelApp.Calculation = ExcelApp.XlCalculation.xlCalculationAutomatic;
                        m_ExcelApp.Interactive = true;
                        m_ExcelApp.Visible = false;
                    }

                    Trace.WriteLine("");
                    Trace.WriteLine(DebugManager.GetMsgWithTotalElapsedTime());
                }

            }

            // Visible unless the mode is NotInteractive, the same rule BuildWorkbook applies.
            m_ExcelApp.Visible = m_ViewMode != ViewMode.NotInteractive;
        }

        /// <summary>
        /// Resolves the template path, preferring a custom copy over the server copy, then adds a
        /// worksheet and appends a copy of the current data sheet to the workbook.
        /// </summary>
        private void LoadTemplateToWorkbook()
        {
            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Create Template Object"));
            string myFile;

            // First load the template from the custom directory.

            string customFile = CustomReportsDirectory + c_CUSTOMPREFIX + m_XMLRule.TemplateFileName;
            // A template in the user's Documents\ZENVAFENReporting folder, named with the CUSTOM_
            // prefix, takes priority over the server template. The prefix begins with a backslash
            // so that plain concatenation forms the path.
            if (!File.Exists(customFile))
            {
                // Path.Combine supplies the separator, so the server directory may be given with
                // or without a trailing backslash.
                myFile = Path.Combine(m_ZENVAFENExcelTemplatesDirectory, m_XMLRule.TemplateFileName);
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("Attempting to open template from server. " + myFile));
                
            }
            else
            {
                myFile = customFile;
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("A custom template exists: " + myFile));
            }

            Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Trying to load report template: " + myFile));

            if (System.IO.File.Exists(myFile))
            {
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport::Setting Datasheet"));
                // Add with no arguments inserts a new worksheet before the active sheet. The
                // current data sheet is then copied to the end of the workbook.
                Excel.Worksheet myDataSheet = m_WorkBook.Worksheets.Add(
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing) as Excel.Worksheet;

                // Passing Missing for Before and the last sheet for After places the copy at the
                // end of the workbook. m_DataSheet must already be set.
                m_DataSheet.Copy(System.Reflection.Missing.Value, m_WorkBook.Worksheets[m_WorkBook.Worksheets.Count]);

                // From here on m_DataSheet refers to the new copy, so later loading steps write to
                // it rather than to the original.
                m_DataSheet = (Excel.Worksheet)m_WorkBook.Worksheets[m_WorkBook.Worksheets.Count];
            }
            else
            {
                // When neither template path exists, the workbook is left unchanged and only a
                // trace line marks it.
                Trace.WriteLine(DebugManager.GetMsgWithElapsedTime("BuildReport:: Unable to find template file: " + myFile));
            }
            
        }

        private void ProtectSheet()
        {

            string sPassword = "1111";
            // Structure is true and Windows is false, so sheets cannot be added, deleted, moved or
            // renamed, while window arrangement stays unlocked.
            m_WorkBook.Protect(sPassword, true, false);
        }

        /// <summary>
        /// strips off trailing back slashes if they exist
        /// </summary>
        /// <param name="sString"></param>
        private void StripSlash(ref string sString)
        {
            // Removes at most one trailing backslash, so "C:\dir\\" becomes "C:\dir\". An empty
            // string is left as it is.
            if (sString.EndsWith(@"\"))
            {
                sString = sString.Substring(0, sString.Length - 1);
            }
        }

        private void SetAlternateRowColor()
        {
        }

        /// <summary>
        /// Appropriately selects cell "A1" on all sheets within the specified Excel workbook.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// Earlier releases of .NET Interop for Excel did all it could to allow users 
        /// to pretend like it was all old-school Office 97/2000 COM to ease the migration
        /// for customers.  This method appropriately selects cell "A1" on all Excel sheets
        /// within that workbook.
        /// </remarks>
        private void SelectA1OnAllSheets()
        {
            Excel.Worksheet worksheetExcel = null;

            // The bound comes from Sheets.Count while the index goes into Worksheets.
            for (int sheetCountIdx = 1; sheetCountIdx <= m_WorkBook.Sheets.Count; sheetCountIdx++)
            {
                try
                {
                    //Activate the worksheet first
                    worksheetExcel = m_WorkBook.Worksheets[sheetCountIdx];
                    Trace.WriteLine(DebugManager.GetMsgWithElapsedTime(string.Format("Activate sheet {0}. Scroll Column, Scroll Row", sheetCountIdx)));
                    // The sheet must be active because the scroll settings below apply to the
                    // active window and Select acts on the active sheet.
                    worksheetExcel.Activate();

                    // Scrolling to row 1 and column 1 makes A1 visible before it is selected.
                    m_ExcelApp.ActiveWindow.ScrollColumn = 1;
                    m_ExcelApp.ActiveWindow.ScrollRow = 1;
                    // An error on any one sheet is swallowed by the empty catch, and the loop
                    // moves on to the next index.
                    worksheetExcel.get_Range("A1", System.Type.Missing).Select();

                }
                catch { }
            }
        }


        #endregion

    }
}

/*
 * Hosts a report preview made of a parameter panel, a device grid and a Microsoft ReportViewer
 * that renders an RDL report locally. When the model raises LoadedPreviewReceived, a background
 * worker saves the model, copies its RDL into memRDLDoc and loads the device grid, while the
 * parameter inputs are built from the where-parameters the RDL supports. Clicking the run button
 * validates the inputs, loads the definition into the viewer, turns the inputs into viewer
 * parameters and query values, fetches data from the configuration service and binds it. Excel and
 * PDF exports from the viewer toolbar are handed to Model.ExportReport. The model's ExportReceived
 * event starts a second worker that saves the report to the file chosen in a save dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.RDL;
using jaltaRen.RDL.Render;
using jaltaRen.Reporting;
using jaltaRen.Reporting.Controls;
using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Properties;
using jaltaRen.Reporting.Rendering;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using ReportParameters = jaltaRen.Configuration.BusinessObjects.Reporting.Parameters;
using ReportParameter = Microsoft.Reporting.WinForms.ReportParameter;
using reportViewer = Microsoft.Reporting.WinForms.ReportViewer;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// This is used to render and export the report (threw report viewer).
    /// </summary>
    public class PreviewReport : UserControl
    {
        /// <summary>
        /// Delegate shape matching LoadReportData: RDL data sets and viewer parameters in, a
        /// DataSet out.
        /// </summary>
        private delegate DataSet FlushGetData(List<DataSets> dataSets, List<ReportParameter> rdlParams);

        #region Fields
        /// <summary>
        /// Backing field for Model. The constructor sets it from DesignerModel.Instance(), and
        /// every handler here reads it without a null check except Dispose.
        /// </summary>
        private DesignerModel _model;
        /// <summary>
        /// Filled by LoadDevices on the loading worker. btnViewReport_Click binds this same table
        /// as the Devices data source in place of the Devices table the service returns.
        /// </summary>
        private DataTable dt_Devices; // datatable returned with device data
        /// <summary>
        /// Built anew by each load as a separate document parsed from the model's RDL text, so
        /// GetParameters can write query values into it; btnViewReport_Click loads the viewer
        /// definition from it.
        /// </summary>
        private RDLDocument memRDLDoc; //doc updated with parameters for render
        /// <summary>
        /// Runs bwLoading_DoWork. Model_LoadedPreviewReceived starts it only when idle, so a
        /// preview request that arrives mid-load does not start a second load.
        /// </summary>
        private BackgroundWorker bwLoading;
        /// <summary>
        /// Message provider given to the viewer when it is created, and assigned again before each
        /// refresh in btnViewReport_Click.
        /// </summary>
        private ReportViewerCustomMessage rvCustomMsg;
        #endregion

        /// <summary>
        /// Builds the designer layout, creates the viewer inside panel1, then subscribes to the
        /// model's preview and export events and sets up the two workers. If creating the viewer
        /// throws, the user gets an install message and reportViewer1 may stay null, which is why
        /// the ReportExport subscription below checks for null.
        /// </summary>
        public PreviewReport()
        {
            InitializeComponent();
            rvCustomMsg = new ReportViewerCustomMessage();

            // Model is assigned before the viewer setup, so the catch block below can read
            // Model.LogFile.
            Model = DesignerModel.Instance();

            // Work-around for MS Viewer 2008 vs 2005 exception. See TFS work item 188914 for more details
            try
            {
                reportViewer1 = new reportViewer
                {
                    Dock = DockStyle.Fill,
                    Location = new Point(0, 0),
                    Name = "reportViewer1",
                    Size = new Size(791, 232),
                    TabIndex = 1,
                    Messages = rvCustomMsg
                };

                panel1.Controls.Add(reportViewer1);
                panel1.Dock = DockStyle.Fill;
                panel1.Location = new Point(0, 213);
                panel1.Name = "panel1";
                panel1.Size = new Size(791, 232);
                panel1.TabIndex = 3;
            }
            catch (Exception ex)
            {
                // The message is the three install-related resource strings and the log-file hint,
                // each on its own line, ending with the model's log file path.
                var sbMsg = new StringBuilder();
                sbMsg.Append(Resources.RV2008Required);
                sbMsg.Append(Environment.NewLine);
                sbMsg.Append(Resources.RV2008Missing);
                sbMsg.Append(Environment.NewLine);
                sbMsg.Append(Resources.RV2008IsHere);
                sbMsg.Append(Environment.NewLine);
                sbMsg.Append(Resources.SeeLogFileForDetails);
                sbMsg.Append(Environment.NewLine);
                sbMsg.Append(Model.LogFile);

                Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, "PreviewReport", sbMsg + " " + ex));

                // Tell the user that Report Viewer 2008 is needed.
                MessageBox.Show(sbMsg.ToString(), Resources.RV2008WrongVersionTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // These subscriptions are removed again in Dispose.
            Model.LoadedPreviewReceived += Model_LoadedPreviewReceived;
            Model.ExportReceived += Model_ExportReceived;

            // The loading worker's completed handler re-enables the run button only when the load
            // raised no error.
            bwLoading = new BackgroundWorker();
            bwLoading.DoWork += bwLoading_DoWork;
            bwLoading.RunWorkerCompleted += bwLoading_RunWorkerCompleted;

            // The export worker receives the target folder and file name in a ListDictionary built
            // by Model_ExportReceived.
            mExportReportWorker = new BackgroundWorker();
            mExportReportWorker.DoWork += ExportReportWorkerOnDoWork;
            mExportReportWorker.RunWorkerCompleted += mExportReportWorker_RunWorkerCompleted;

            if (reportViewer1 != null)
                reportViewer1.ReportExport += reportViewer1_ReportExport;

            // Both date flags start cleared, so the end date follows the start date until the user
            // edits the end picker.
            m_startDateDirty = false;
            m_gotfocus = false;
        }

        /// <summary>
        /// Intercepts the viewer's own export. A Word export goes ahead in the viewer. Any other
        /// format is cancelled, and Excel or PDF is re-issued through Model.ExportReport with the
        /// matching RenderType. The match is a case-insensitive substring test on the extension
        /// name, so a name such as EXCELOPENXML also counts as Excel. A format that is neither is
        /// cancelled with nothing else done.
        /// </summary>
        void reportViewer1_ReportExport(object sender, ReportExportEventArgs e)
        {
            if (!e.Extension.Name.ToUpper().Contains("WORD")) //disallow the export of word, but allow another export
            {
                e.Cancel = true;

                if (e.Extension.Name.ToUpper().Contains("EXCEL")) //export to excel
                {
                    Model.ExportReport(sender, new ExportEventArgs(RenderType.EXCEL));
                }
                else if (e.Extension.Name.ToUpper().Contains("PDF")) //export to pdf
                {
                    Model.ExportReport(sender, new ExportEventArgs(RenderType.PDF));
                }
            }
        }

        /// <summary>
        /// Runs after an export finishes. It always clears the wait cursor and stops the progress
        /// bar that Model_ExportReceived started, and on failure shows only the innermost exception
        /// message.
        /// </summary>
        void mExportReportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.UseWaitCursor = false;
            Model.StopProgressBar(sender, new EventArgs());
            if (e.Error != null)
            {
                MessageBox.Show(string.Format(Resources.RenderingReportError_Text, BuildErrorMessage(e.Error)),
                                Resources.RenderingReportError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Second worker, separate from bwLoading, so exports and preview loads are tracked apart;
        /// Model_ExportReceived ignores requests while it is busy.
        /// </summary>
        private BackgroundWorker mExportReportWorker;
        /// <summary>
        /// Exports from Model.RDLDocument, not from memRDLDoc. The RDL text becomes an RDLReport
        /// through a temp file, and SaveAs writes it into the chosen folder under the chosen name,
        /// returning the full path. Failures are logged and rethrown so the worker hands them to
        /// mExportReportWorker_RunWorkerCompleted as e.Error.
        /// </summary>
        private void ExportReportWorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // This runs on the worker thread. The wait cursor and the progress bar are started
                // before the worker runs and stopped in RunWorkerCompleted.

                var report = GetRDLReportFrom(Model.RDLDocument);

                // The only caller, Model_ExportReceived, always puts both the location and
                // filename keys in this dictionary.
                var args = doWorkEventArgs.Argument as ListDictionary;
                string fullPathToSavedFile = report.SaveAs(args["location"].ToString(), args["filename"].ToString(), reportViewer1);
                if (fullPathToSavedFile.EndsWith(".pdf")) //2 processes are running at the moment to save the pdf and the excel file, since there is no way to control the generation of only 1
                {
                    // For a PDF save, the .xls file with the same path and name is removed;
                    // File.Delete does nothing when that file does not exist.
                    File.Delete(fullPathToSavedFile.Replace(".pdf", ".xls"));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Unable to export report. Exception caught: {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Hides every rendering extension whose name is not exactly Excel or PDF by clearing its
        /// private visibility flag. btnViewReport_Click calls it right after Reset and before
        /// loading the definition.
        /// </summary>
        private void DisableUnwantedExtensions()
        {
            foreach (RenderingExtension extension in reportViewer1.LocalReport.ListRenderingExtensions())
            {
                if (extension.Name != "Excel" && extension.Name != "PDF")
                {
                    ReflectivelySetVisibilityFalse(extension);
                }
            }
        }

        /// <summary>
        /// Maps a render type to the default file extension for the save dialog: EXCELOPENXML gives
        /// .xlsx, PDF gives .pdf, and every other type, EXCEL included, gives .xls.
        /// </summary>
        private string GetExtensionFromType(RenderType renderType)
        {
            if (renderType == RenderType.EXCELOPENXML)
            {
                return ".xlsx";
            }

            return renderType == RenderType.PDF ? ".pdf" : ".xls";
        }

        /// <summary>
        /// Drops the request while an export is running. Otherwise it reads the
        /// FileFormatFilterAttribute on the enum member named by the render type to build the
        /// dialog filter, falling back to all files when there is none. It proposes ReportName plus
        /// GetExtensionFromType's extension as the file name. Only an OK result starts the worker,
        /// after turning on the wait cursor and progress bar that the completed handler turns off.
        /// </summary>
        void Model_ExportReceived(object sender, ExportEventArgs e)
        {
            if (!mExportReportWorker.IsBusy)
            {
                var filterAttribute =
                    e.RenderType.GetType().GetField(e.RenderType.ToString()).GetCustomAttribute<FileFormatFilterAttribute>();

                var sfd = new SaveFileDialog { Filter = filterAttribute != null ? filterAttribute.Filter : "All files (*.*) | *.*" };
                sfd.FileName = Model.ReportName + GetExtensionFromType(e.RenderType);
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    var args = new ListDictionary();
                    // The chosen path is split into the folder and the file name, the two values
                    // RDLReport.SaveAs takes in the worker.
                    args.Add("location", Path.GetDirectoryName(sfd.FileName));
                    args.Add("filename", Path.GetFileName(sfd.FileName));
                    Application.UseWaitCursor = true;
                    Model.StartProgressBar(mExportReportWorker, new EventArgs());
                    mExportReportWorker.RunWorkerAsync(args);
                }
            }
        }

        /// <summary>
        /// Runs after the loading worker. The run button is enabled only when loading succeeded, so
        /// a failed load leaves the report unrunnable until a later load succeeds. The device
        /// grid's loading state and the progress bar are ended in every case. An error is logged in
        /// full and shown as its innermost message.
        /// </summary>
        void bwLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnViewReport.Enabled = e.Error == null;
            ucDeviceControl.GridControlLoadingDone();

            Model.StopProgressBar(sender, new EventArgs());
            if (e.Error != null)
            {
                Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, "PreviewReport:bwLoading", "Exception Occured:" + e.Error));
                MessageBox.Show(string.Format(Resources.RenderingReportError_Text, BuildErrorMessage(e.Error)),
                                Resources.RenderingReportError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Worker body for a preview load, run off the UI thread. It asks the model to save with
        /// ServerSave false, then parses the model's RDL text in the current language into a new
        /// memRDLDoc, and finally fetches the device list. An exception here reaches
        /// bwLoading_RunWorkerCompleted as e.Error.
        /// </summary>
        void bwLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            var saveEventArgs = new SaveFileEventArgs { ServerSave = false };
            Model.SaveFile(sender, saveEventArgs);

            memRDLDoc = new RDLDocument();
            memRDLDoc.Load(Model.RDLDocument.ToString(), Model.CurrentLanguage);
            LoadDevices();
        }

        private void ToggleViewerToolbar(bool bOn)
        {
            reportViewer1.ShowToolBar = bOn;
        }

        /// <summary>
        /// The model event handlers are removed even when this runs from finalization, because the
        /// model's events hold references to this control. Components are disposed only on an
        /// explicit Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Model != null)
            {
                Model.LoadedPreviewReceived -= Model_LoadedPreviewReceived;
                Model.ExportReceived -= Model_ExportReceived;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Model that every handler reads. Reassigning it does not move the event subscriptions the
        /// constructor made on the first model.
        /// </summary>
        public DesignerModel Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Builds the parameter inputs in flowLayoutPanel from the where-parameters the model's RDL
        /// supports: a date pair, a start and end time pair, a period interval and an included-days
        /// list. Each input is paired with its label in a SearchControl named after its parameter
        /// type. Later lookups read the input at Controls[0].Controls[1] of that SearchControl. Any
        /// exception is logged, and the panel keeps whatever was added before it.
        /// </summary>
        public void CreateAndPopulatePanel()
        {
            try
            {
                Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "PreviewReport:CreateAndPopulatePanel", "Populating Panel"));
                // The pickers are added only when the RDL supports EndDate. The start picker's
                // SearchControl is named after EndDate and the end picker's after StartDate.
                // GetStartDateValue, GetEndDateValue, ValidateForm and dtpStartDate_ValueChanged
                // all look the pickers up by these names, so the names and lookups must change
                // together.
                if (Model.RDLDocument.SupportsWhereParameter(ReportParameterTypes.EndDate))
                {
                    //Create the label for the calendar.
                    var labelSearchBy = new Label
                    {
                        Text = Resources.text_StartDate,
                        Name = "lblStartDate",
                        Width = 250
                    };
                    flowLayoutPanel.Controls.Add(labelSearchBy);

                    //Create the calendar.
                    var startDatePicker = new DateTimePickerAdv { Name = "dtp_" + ReportParameterTypes.EndDate.ToString() };
                    // The start picker drives the end picker through dtpStartDate_ValueChanged
                    // until the user has edited the end date.
                    startDatePicker.ValueChanged += dtpStartDate_ValueChanged;
                    SetToolTip(startDatePicker, Resources.text_StartDate, Resources.StartDateDesc_ToolTip);

                    // Both pickers follow the thread's UI culture, and their today button text
                    // comes from the resource string named today.
                    startDatePicker.Culture = Thread.CurrentThread.CurrentUICulture;
                    startDatePicker.Calendar.TodayButton.Text = Resources.ResourceManager.GetString("today");

                    startDatePicker.Controls[1].Visible = false;

                    startDatePicker.UseShortestDayNames = false;
                    startDatePicker.Width = 250;
                    startDatePicker.NoneButtonVisible = false;

                    var calendarControl = new SearchControl { Name = ReportParameterTypes.EndDate.ToString() };
                    calendarControl.SetControl(labelSearchBy, startDatePicker);
                    calendarControl.Width = 450;

                    flowLayoutPanel.Controls.Add(calendarControl);

                    var labelEndDate = new Label
                    {
                        Text = Resources.text_EndDate,
                        Name = "lblEndDate",
                        Width = 250
                    };
                    flowLayoutPanel.Controls.Add(labelEndDate);

                    //Create the calendar.
                    var endDatePicker = new DateTimePickerAdv();
                    endDatePicker.ValueChanged += dtpEndDate_ValueChanged;
                    // GotFocus feeds m_gotfocus, so a value change counts as a user edit only
                    // after this picker has had focus.
                    endDatePicker.GotFocus += dtpEndDate_GotFocus;
                    endDatePicker.Name = "dtp_" + ReportParameterTypes.StartDate.ToString();

                    endDatePicker.Culture = Thread.CurrentThread.CurrentUICulture;
                    endDatePicker.Calendar.TodayButton.Text = Resources.ResourceManager.GetString("today");
                    endDatePicker.Controls[1].Visible = false;

                    endDatePicker.UseShortestDayNames = false;
                    endDatePicker.Width = 250;
                    endDatePicker.NoneButtonVisible = false;

                    SetToolTip(endDatePicker, Resources.text_EndDate, Resources.EndDateDesc_ToolTip);

                    var sc = new SearchControl { Name = ReportParameterTypes.StartDate.ToString() };
                    sc.SetControl(labelEndDate, endDatePicker);
                    sc.Width = 450;

                    flowLayoutPanel.Controls.Add(sc);
                }             
                #region FKLowTimeInterval/FKHighTimeInterval dropdowns

                // The start and end time dropdowns are created together under the
                // FKLowTimeInterval check, which ValidateForm relies on when it indexes the start
                // dropdown after checking only the end one.
                if (Model.RDLDocument.SupportsWhereParameter(ReportParameterTypes.FKLowTimeInterval))
                {
                    //Create the label.
                    var lblOperation = new Label { Text = Resources.text_StartTime, Name = "lblStartTime" };

                    var startTimeIntervalDropdown = new ComboBox
                    {
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        Name = "cmb_" + ReportParameterTypes.FKLowTimeInterval.ToString()
                    };
                    SetToolTip(startTimeIntervalDropdown, Resources.text_StartTime, Resources.StartTimeDesc_ToolTip);

                    var startTimeIntervalSearchControl = new SearchControl { Name = ReportParameterTypes.FKLowTimeInterval.ToString() };
                    startTimeIntervalSearchControl.SetControl(lblOperation, startTimeIntervalDropdown);
                    flowLayoutPanel.Controls.Add(startTimeIntervalSearchControl);


                    //END TIME LABEL
                    var lblEndIntervalOperation = new Label { Text = Resources.text_EndTime, Name = "lblEndTime" };

                    var endTimeIntervalDropdown = new ComboBox
                    {
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        Name = "cmb_" + ReportParameterTypes.FKHighTimeInterval.ToString()
                    };
                    SetToolTip(endTimeIntervalDropdown, Resources.text_EndTime, Resources.EndTimeDesc_ToolTip);

                    var endTimeIntervalSearchControl = new SearchControl { Name = ReportParameterTypes.FKHighTimeInterval.ToString() };
                    endTimeIntervalSearchControl.SetControl(lblEndIntervalOperation, endTimeIntervalDropdown);
                    flowLayoutPanel.Controls.Add(endTimeIntervalSearchControl);

                    // Both dropdowns list rows from the first table of Model.GetSearchFields(),
                    // showing StartTime or EndTime and using PKey as the value.
                    var dtTimeIntervals = Model.GetSearchFields().Tables[0];
                    startTimeIntervalDropdown.DataSource = dtTimeIntervals;
                    startTimeIntervalDropdown.DisplayMember = "StartTime";
                    startTimeIntervalDropdown.ValueMember = "PKey";
                    // The end dropdown is bound to a copy of the table. In WinForms, two combo
                    // boxes bound to the same table share one currency position, so without the
                    // copy, picking a start time would also move the end time.
                    endTimeIntervalDropdown.DataSource = dtTimeIntervals.Copy();
                    endTimeIntervalDropdown.DisplayMember = "EndTime";
                    endTimeIntervalDropdown.ValueMember = "PKey";
                    endTimeIntervalDropdown.SelectedValue = 95;
                }

                #endregion

                #region TimeIntervals Dropdowns

                // Period choices come from Model.GetPeriodIntervals(). FindValue later reads the
                // selected item itself, not SelectedValue.
                if (Model.RDLDocument.SupportsWhereParameter(ReportParameterTypes.PeriodInterval))
                {
                    var lblPerInt = new Label
                    {
                        Text = Resources.text_Interval,
                        Name = "lblInterval"
                    };
                    var cmbPerInt = new ComboBox
                    {
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        Name = "cmb_" + ReportParameterTypes.PeriodInterval.ToString()
                    };
                    SetToolTip(cmbPerInt, Resources.text_Interval, Resources.IntervalDesc_ToolTip);

                    var scInt = new SearchControl { Name = ReportParameterTypes.PeriodInterval.ToString() };
                    scInt.SetControl(lblPerInt, cmbPerInt);
                    flowLayoutPanel.Controls.Add(scInt);

                    cmbPerInt.DataSource = Model.GetPeriodIntervals();
                    cmbPerInt.DisplayMember = "text";
                    cmbPerInt.ValueMember = "pkey";                    
                }

                #endregion

                #region IncludeDays

                // Included days use a CustomCheckBoxList whose items start checked. FindValue
                // turns its check states into seven comma-separated 0/1 flags. The tooltip is
                // attached to the label rather than to the list.
                if (Model.RDLDocument.SupportsWhereParameter(ReportParameterTypes.IncDays))
                {
                    var lblIncludeDays = new Label
                    {
                        Text = Resources.text_IncludeDays,
                        Name = "lblIncludeDays"
                    };
                    var chklst = new CustomCheckBoxList { Name = "chk_" + ReportParameterTypes.IncDays.ToString() };
                    for (int itr = 0; itr <= chklst.Count(); itr++)
                    {
                        chklst.SetItemCheckState(itr, CheckState.Checked);
                    }

                    var searchControlDays = new SearchControl { Name = ReportParameterTypes.IncDays.ToString() };
                    searchControlDays.SetControl(lblIncludeDays, chklst);
                    searchControlDays.Size = new Size(300, 45);

                    flowLayoutPanel.Controls.Add(searchControlDays);
                    SetToolTip(lblIncludeDays, Resources.text_IncludeDays, Resources.IncludeDaysDesc_ToolTip);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, "PreviewReport:CreateAndPopulatePanel", "Exception Occured:" + ex.ToString()));
            }
        }

        /// <summary>
        /// Set once the user has edited the end picker; from then on the start picker no longer
        /// overwrites the end date. Nothing clears it after the constructor.
        /// </summary>
        private bool m_startDateDirty;
        /// <summary>
        /// Set when the end picker first receives focus and never cleared.
        /// </summary>
        private bool m_gotfocus;
        private void dtpEndDate_GotFocus(object sender, EventArgs e)
        {
            m_gotfocus = true;
        }

        /// <summary>
        /// While the end date is untouched, copies the start picker's value into the end picker,
        /// each found by the names set up in CreateAndPopulatePanel. The copy fires
        /// dtpEndDate_ValueChanged too, so once the end picker has had focus, even this copy marks
        /// the end date as edited.
        /// </summary>
        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {
            if(!m_startDateDirty)
            {
                var endTime = flowLayoutPanel.Controls.Find(ReportParameterTypes.StartDate.ToString(), true);
                var startTime = flowLayoutPanel.Controls.Find(ReportParameterTypes.EndDate.ToString(), true);
                if (endTime.Length == 1)
                {
                    ((DateTimePickerAdv)endTime[0].Controls[0].Controls[1]).Value =
                        ((DateTimePickerAdv)startTime[0].Controls[0].Controls[1]).Value;
                }
            }
        }

        /// <summary>
        /// Marks the end date as user-edited, but only after the end picker has had focus, so
        /// copies made earlier by dtpStartDate_ValueChanged leave it clean.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (m_gotfocus)
                m_startDateDirty = true;
        }

        /// <summary>
        /// Attaches a Syncfusion super tooltip with a light yellow background, a bold copy of the
        /// header font, no footer and no separator.
        /// </summary>
        private void SetToolTip(Control ctl, string titleHeader, string bodyDescription)
        {
            var ti = new ToolTipInfo();
            ti.BackColor = Color.LightYellow;
            //Do not Show Footer
            ti.Footer.Hidden = true;
            ti.Separator = false;
            //Title
            ti.Header.Text = titleHeader;
            ti.Header.Font = new Font(ti.Header.Font, FontStyle.Bold);
            //Desctiption
            ti.Body.Text = bodyDescription;

            superToolTip.SetToolTip(ctl, ti);
        }

        /// <summary>
        /// Retrieve the necessary parameters to send to the report viewer.
        /// </summary>
        /// <param name="reportDescriptor"></param>
        /// <returns></returns>
        public List<ReportParameter> GetParameters(ReportParameterInfoCollection reportDescriptor)
        {
            // Produces one viewer parameter for each parameter declared in the loaded definition,
            // in the same order. Display-only names are filled from the panel, the clock, the site
            // and the current user. Every other name must be a ReportParameterTypes member, and
            // its value is both sent to the viewer and written into memRDLDoc as a query value. A
            // name that is neither throws from Enum.Parse, and btnViewReport_Click reports it as a
            // rendering error.
            var parameters = new List<ReportParameter>();
            ReportParameterTypes pType;
            // value is reset for each parameter, so a branch that assigns nothing sends an empty
            // string.
            var value = string.Empty;
            // Display dates use the short date pattern of the culture for the model's current
            // language, while the query dates below use fixed invariant formats.
            var dateFormat = new CultureInfo(Lookup.Utility.getLanguageCodeForID(Model.CurrentLanguage), false).DateTimeFormat;
            foreach (ReportParameterInfo parameterDescriptor in reportDescriptor)
            {
                value = string.Empty;
                var name = parameterDescriptor.Name;

                if (parameterDescriptor.Name.ToLower().Equals("fkdevice_display"))
                {
                    value = ucDeviceControl.ToString();
                }
                else if (parameterDescriptor.Name.ToLower().Equals("createdate"))
                {
                    // Creation time uses the invariant culture, so the slashes stay slashes
                    // whatever the user's regional settings are.
                    value = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss",
                                                  CultureInfo.InvariantCulture);
                }
                else if (parameterDescriptor.Name.ToLower().Equals("site"))
                {
                    value = Model.GetSiteName();
                }
                else if (parameterDescriptor.Name.ToLower().Equals("ccmuser") || 
                    parameterDescriptor.Name.ToLower().Equals("user"))
                {
                    value = Model.GetCurrentUserName();
                }
                else if (parameterDescriptor.Name.ToUpper() == "STARTDATE_DISPLAY")
                {
                    value = GetStartDateValue().ToString("d", dateFormat);
                }
                else if (parameterDescriptor.Name.ToUpper() == "ENDDATE_DISPLAY")
                {
                    value = GetEndDateValue().ToString("d", dateFormat);
                }
                else if (parameterDescriptor.Name.ToLower().Equals("fklowtimeinterval_display"))
                {
                    // The time display values come from the visible dropdown text; a report
                    // without these dropdowns shows the whole day, 00:00 to 24:00.
                    var found = flowLayoutPanel.Controls.Find(ReportParameterTypes.FKLowTimeInterval.ToString(), true);
                    value = found != null && found.Length > 0
                        ? (found[0].Controls[0].Controls[1] as ComboBox).Text
                        : "00:00";
                }
                else if (parameterDescriptor.Name.ToLower().Equals("fkhightimeinterval_display"))
                {
                    var found = flowLayoutPanel.Controls.Find(ReportParameterTypes.FKHighTimeInterval.ToString(), true);
                    value = found != null && found.Length > 0
                        ? (found[0].Controls[0].Controls[1] as ComboBox).Text
                        : "24:00";
                }
                else
                {
                    // Enum.Parse ignores case here, so a definition parameter named enddate
                    // matches ReportParameterTypes.EndDate.
                    pType = (ReportParameterTypes)System.Enum.Parse(typeof(ReportParameterTypes), parameterDescriptor.Name, true);
                    if (Model.RDLDocument.SupportsWhereParameter(pType))
                    {
                        // For a supported StartDate or EndDate, the time part is the literal
                        // 00:00:00, so the query always gets midnight of the chosen day in
                        // yyyy/MM/dd form; other supported types read their input through
                        // FindValue.
                        if (parameterDescriptor.Name.ToUpper() == "STARTDATE")
                        {
                            value = GetStartDateValue().ToString("yyyy/MM/dd 00:00:00", CultureInfo.InvariantCulture);
                        }
                        else if (parameterDescriptor.Name.ToUpper() == "ENDDATE")
                        {
                            value = GetEndDateValue().ToString("yyyy/MM/dd 00:00:00", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            value = FindValue(parameterDescriptor.Name, pType);
                        }
                        // An empty result, such as a FindValue that found no control, is still
                        // sent to the viewer but leaves memRDLDoc's query value unchanged.
                        if (value != string.Empty)
                        {
                            Trace.WriteLine("setting query " + pType.ToString() + " with value " + value);
                            memRDLDoc.SetQueryParameterValue(pType, value);
                        }
                    }
                    else //Paremeter not available gets a default value.
                    {
                        // When the RDL does not support the parameter, the default from the
                        // model's document is used, except that IncDays is forced to all seven
                        // flags on. A default whose Name is null leaves the value empty and
                        // memRDLDoc untouched.
                        RDL.ReportParameter reportParam = Model.RDLDocument.GetDefaultReportParameterValue(pType);
                        if (reportParam.Name != null)
                        {
                            if (ReportParameterTypes.IncDays == pType)
                            {
                                memRDLDoc.SetQueryParameterValue(pType, "1,1,1,1,1,1,1");
                                value = "1,1,1,1,1,1,1";
                            }
                            else
                            {
                                memRDLDoc.SetQueryParameterValue(pType, reportParam.DefaultValue);
                                value = reportParam.DefaultValue;

                            }
                        }
                    }
                }

                var parameter = new ReportParameter(name, value);
                parameters.Add(parameter);

            }
            return parameters;
        }

        /// <summary>
        /// Reads the current input for one parameter type as a comma-separated string. Types
        /// ordered up to ColModel come from the device control's selection. Any other type is
        /// looked up among the direct children of flowLayoutPanel by exact name, and only the first
        /// matching SearchControl whose input is exactly a ComboBox, DateTimePickerAdv or
        /// CustomCheckBoxList is read. With no match, the result is an empty string.
        /// </summary>
        private string FindValue(string name, ReportParameterTypes pType)
        {
            Trace.WriteLine("looking for name " + name + " for parameter type " + pType.ToString());
            var values = new List<string>();
            // This depends on the enum order: every device-column type must sit at or before
            // ColModel.
            if (pType <= ReportParameterTypes.ColModel) //device controls
            {
                values = ucDeviceControl.GetSelectedDevice(pType);
            }
            else
            {
                for (int itr = 0; itr < flowLayoutPanel.Controls.Count; itr++)
                {
                    if (flowLayoutPanel.Controls[itr].Name == name)
                    {
                        var searchCtrl = (SearchControl)flowLayoutPanel.Controls[itr];
                        if (searchCtrl.Controls[0].Controls[1].GetType() == typeof(ComboBox))
                        {
                            // A combo holding Validvalue items yields the item's ValueField; a
                            // data-bound combo yields the PKey column of the selected row,
                            // whatever its ValueMember is.
                            if (((ComboBox)searchCtrl.Controls[0].Controls[1]).SelectedItem is Validvalue)
                            {
                                var validItem = ((ComboBox)searchCtrl.Controls[0].Controls[1]).SelectedItem as Validvalue;
                                values.Add(validItem.ValueField);
                            }
                            else
                            {
                                var drv = (DataRowView)((ComboBox)searchCtrl.Controls[0].Controls[1]).SelectedItem;
                                values.Add(drv["PKey"].ToString());
                            }
                            break;
                        }
                        else if (searchCtrl.Controls[0].Controls[1].GetType() == typeof(DateTimePickerAdv))
                        {
                            // Dates read here use the RDL document's culture, unlike the fixed
                            // formats GetParameters uses for StartDate and EndDate.
                            values.Add(((DateTimePickerAdv)searchCtrl.Controls[0].Controls[1]).Value.ToString(Model.RDLDocument.CultureInfo));
                            break;
                        }
                        else if (searchCtrl.Controls[0].Controls[1].GetType() == typeof(CustomCheckBoxList))
                        {
                            // The seven zeros give one slot per included-day item, and each
                            // checked index is then set to 1. For example, with only the first and
                            // third items checked, the result is 1,0,1,0,0,0,0.
                            values.Add("0");
                            values.Add("0");
                            values.Add("0");
                            values.Add("0");
                            values.Add("0");
                            values.Add("0");
                            values.Add("0");
                            for (int i = 0; i <= ((CustomCheckBoxList)searchCtrl.Controls[0].Controls[1]).Count(); i++)
                            {
                                if (((CustomCheckBoxList)searchCtrl.Controls[0].Controls[1]).GetItemCheckState(i) ==
                                    CheckState.Checked)
                                {
                                    values[i] = "1";
                                }
                            }
                            break;
                        }
                    }
                }
            }
            // Several selected devices come out as one comma-joined string; an empty list gives an
            // empty string, which GetParameters treats as no value.
            return string.Join(",", values.ToArray());
        }

        /// <summary>
        /// Loads the report spec for the report types chosen from admin tree and
        /// makes the call to custom report viewer for loading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Model_LoadedPreviewReceived(object sender, PreviewEventArgs e)
        {
            // A load is started only when no previous load is still running.
            if (!bwLoading.IsBusy)
            {
                // Before the worker starts, the progress bar runs, the run button is disabled and
                // the device grid enters its loading state; bwLoading_RunWorkerCompleted undoes
                // all three.
                Model.StartProgressBar(sender, new EventArgs());
                btnViewReport.Enabled = false;
                ucDeviceControl.GridControlStartLoading();

                bwLoading.RunWorkerAsync();
            }

            // The parameter panel is built only on a preview that finds it empty; later previews
            // keep the existing controls.
            if (flowLayoutPanel.Controls.Count == 0)
            {
                CreateAndPopulatePanel();
            }

            if (reportViewer1.CurrentPage > 0)
            {
                //Toggle the buttons to Reset. The report has been run, so user can now hit reset if necessary to go back to empty report.
                Model.ToggleButtons(sender, new GUIButtonsEventArgs(Enum.enums.eActiveButtons.RunReport));
            }
        }

        /// <summary>
        /// Fetches the devices for the current user, limited to logger and meter families and to
        /// the RDL's device types. It stores the table in dt_Devices and fills the device grid. It
        /// runs on the loading worker, so a service exception ends the load with e.Error.
        /// </summary>
        private void LoadDevices()
        {
            //get report types
            var req = new GetFriendlyDevicesForReportsRequest();
            var devType = Model.RDLDocument.DeviceTypes();
            if (devType[0] == -1) //A value of -1 means no Device Restrictions enforced on the report, so clear this so all devices will be loaded.
            {
                devType.Clear();
            }
            req.DeviceType = devType;

            req.FamilyNodeType = new List<NodeFamilies> { NodeFamilies.eLogger, NodeFamilies.eMeterFamily };
            req.IsSecurityAllowed = true;
            req.UserId = Model.GetCurrentUser();

            GetFriendlyDevicesForReportsResponse resp = Model.ConfigService.GetFriendlyDevicesForReports(req);
            dt_Devices = resp.Devices.tblDevices;

            //update the grid control.
            ucDeviceControl.LoadGrid(dt_Devices);
        }


        /// <summary>
        /// Load the data for the report
        /// </summary>
        /// <param name="dataSets"></param>
        /// <param name="rdlParams"></param>
        private DataSet LoadReportData(List<DataSets> dataSets, List<ReportParameter> rdlParams)
        {
            // Asks the configuration service for the report data, sending the selected parameters,
            // the RDL data sets and the data cells of the model's document. A service exception is
            // logged with a compatibility hint and not rethrown. btnViewReport_Click treats a null
            // DataSet as a report with no data.
            LoadReportDataResponse resp = null;

            try
            {
                var req = new LoadReportDataRequest();
                req.ReportParameters = getSelectedParams(rdlParams);
                req.RDLDataSets = dataSets;
                req.ReportItems = Model.RDLDocument.GetDataCells();

                resp = Model.ConfigService.LoadReportData(req);
            }
            catch (Exception ex)
            {
                var errorMessage =
                    "An error was encountered getting the data for the report. If you have recently upgraded and the report you are running has been created for a while, it could be that the report is no longer compatible." + ex.ToString();
                Logger.Log(Level.Error, "PreviewReport.LoadReportData {0}", errorMessage);
            }

            return resp.ReportData;
        }

        /// <summary>
        /// Turns the viewer parameters into the service's parameter list using each one's single
        /// value. It then appends StartDate and EndDate as MM/dd/yyyy 00:00:00 with no culture
        /// given, so the date separator follows the current culture.
        /// </summary>
        private ReportParameters getSelectedParams(List<ReportParameter> rdlParams)
        {
            var selparam = new ReportParameters();

            foreach (var rdl in rdlParams)
            {
                selparam.Add(rdl.Name, rdl.Values[0], "", "", false);
            }
            selparam.Add("StartDate", GetStartDateValue().ToString("MM/dd/yyyy 00:00:00"), "", "", false);
            selparam.Add("EndDate", GetEndDateValue().ToString("MM/dd/yyyy 00:00:00"), "", "", false);
            return selparam;
        }

        /// <summary>
        /// Writes the document's text to a randomly named .rdl file in the temp folder, constructs
        /// the report from that path, and deletes the file right away, so the file exists only
        /// during the constructor call.
        /// </summary>
        private static RDLReport GetRDLReportFrom(RDLDocument memRDL)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".rdl");
            using (StreamWriter wr = new StreamWriter(file))
            {
                wr.Write(memRDL.ToString());
            }

            RDLReport report = new RDLReport(file, true);
            File.Delete(file);

            return report;
        }

        /// <summary>
        /// Clears the private m_isVisible field of a rendering extension by reflection; if the type
        /// has no such field, the extension is left as it is.
        /// </summary>
        private void ReflectivelySetVisibilityFalse(RenderingExtension extension)
        {
            FieldInfo fi = extension.GetType().GetField("m_isVisible", BindingFlags.Instance | BindingFlags.NonPublic);
            if (fi != null)
            {
                fi.SetValue(extension, false);
            }
        }

        /// <summary>
        /// Checked first by btnViewReport_Click; when it returns false, the user sees the
        /// TooMuchData warning and nothing is rendered.
        /// </summary>
        private bool CanRender()
        {
            //8/16/2012: TFS 167846
            //         Part of performance improvement. Cutoff rendering after a certain point.
            return Model.SelectedColumns.Count < 676; //676 is AZ. In the xml file AA is where the big performance goes south.
        }

        /// <summary>
        /// Runs the report. After CanRender and ValidateForm pass, it resets the viewer, hides
        /// extensions, loads memRDLDoc as the local definition, and builds parameter values from
        /// that definition. It then fetches data with those values, sets them on the viewer and
        /// binds one data source per returned table. The finally block restores the cursor, the
        /// button and the progress bar on every path, including validation failures and errors.
        /// </summary>
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (CanRender())
                {
                    using (new DebugStopWatch(string.Format("ViewReport", new object[] { })))
                    {
                        var strErrorMsg = ValidateForm();
                        if (strErrorMsg == string.Empty)
                        {
                            Model.StartProgressBar(sender, e);

                            Parent.UseWaitCursor = true;
                            btnViewReport.Enabled = false;

                            // Each run starts from a reset viewer, so hiding extensions and
                            // loading the definition are repeated every time.
                            reportViewer1.Reset();

                            DisableUnwantedExtensions();

                            using (var sr = new StringReader(memRDLDoc.ToString()))
                            {
                                reportViewer1.ProcessingMode = ProcessingMode.Local;

                                reportViewer1.LocalReport.LoadReportDefinition(sr);
                            }

                            // Parameters are read from the loaded definition, so GetParameters
                            // fills only the names the report declares. Its writes into memRDLDoc
                            // come after the viewer has already read the definition text.
                            var reportDescriptor = reportViewer1.LocalReport.GetParameters();
                            var rdlParams = GetParameters(reportDescriptor);

                            DataSet dsReturn = LoadReportData(memRDLDoc.DataSetField, rdlParams);

                            // The viewer gets the same parameter list that was sent to the
                            // service, set after the data fetch.
                            reportViewer1.LocalReport.SetParameters(rdlParams);

                            if (dsReturn != null)
                            {
                                foreach (DataTable dt in dsReturn.Tables)
                                {
                                    // Devices and TimeInterval are replaced by local tables:
                                    // dt_Devices from the last load and the model's search fields.
                                    // Every other table is bound under its own name.
                                    if (dt.TableName == "Devices")
                                        reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Devices", dt_Devices));
                                    else if (dt.TableName == "TimeInterval")
                                        reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("TimeInterval", Model.GetSearchFields().Tables[0]));
                                    else
                                        reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(dt.TableName,
                                                                                                       dsReturn.Tables[dt.TableName]));
                                }
                            }
                            else //create an empty datatable to force the report to show no data
                            {
                                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("ReportData", new DataTable()));
                                reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("ReportTotalData", new DataTable()));

                                // The no-data dialog names the device selection and the
                                // start-to-end range in the current culture's short date format.
                                StringBuilder sbMsg = new StringBuilder();
                                sbMsg.Append(Resources.NoDataForReport);
                                sbMsg.Append(Environment.NewLine);
                                sbMsg.Append(Resources.NoDataForReportDeviceLabel);
                                sbMsg.Append(ucDeviceControl.ToString());
                                sbMsg.Append(Resources.NoDataForReportDateLabel);
                                sbMsg.Append(GetStartDateValue().ToString("d") + " - " + GetEndDateValue().ToString("d"));
                                MessageBox.Show(sbMsg.ToString(),
                                                Resources.NoDataForReportDialogTitle,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                            }

                            // The report's display name is set to the model's report name before
                            // the refresh.
                            reportViewer1.Messages = rvCustomMsg;
                            // And finally set report title
                            reportViewer1.LocalReport.DisplayName = Model.ReportName;
                            reportViewer1.RefreshReport();

                            //Toggle the buttons to Reset. The report has been run, so user can now hit reset if necessary to go back to empty report.
                            Model.ToggleButtons(sender, new GUIButtonsEventArgs(Enum.enums.eActiveButtons.RunReport));
                        }
                        else
                        {
                            MessageBox.Show(strErrorMsg, Resources.ErrorValidation_Caption, MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(Resources.TooMuchData, Resources.TooMuchData_Title, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Only the innermost exception message reaches the user; the full exception goes
                // to the client log at the end of this block.
                string sMsg = BuildErrorMessage(ex);

                // Work-around for MS Viewer 2008 vs 2005 exception. See TFS work item 188914 for more details
                if (ex is LocalProcessingException)
                {
                    // MS no longer supports backwards compatiblity, so tell the user that Report Viewer 2008 is needed.
                    string keyname = @"SOFTWARE\Microsoft\ReportViewer\v9.0";
                    // When the registry key is absent, a LocalProcessingException is shown as the
                    // same install message the constructor builds; when the key is present, it is
                    // shown as a local processing error.
                    if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyname) == null)
                    {
                        StringBuilder sbMsg = new StringBuilder();
                        sbMsg.Append(Resources.RV2008Required);
                        sbMsg.Append(Environment.NewLine);
                        sbMsg.Append(Resources.RV2008Missing);
                        sbMsg.Append(Environment.NewLine);
                        sbMsg.Append(Resources.RV2008IsHere);
                        sbMsg.Append(Environment.NewLine);
                        sbMsg.Append(Resources.SeeLogFileForDetails);
                        sbMsg.Append(Environment.NewLine);
                        sbMsg.Append(Model.LogFile);

                        Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, "PreviewReport", sbMsg + " " + ex));

                        // Tell the user that Report Viewer 2008 is needed.
                        MessageBox.Show(sbMsg.ToString(), Resources.RV2008WrongVersionTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Resources.RenderingLocalProcessingError_Text,
                            Environment.NewLine,
                            sMsg
                            ),
                            Resources.RenderingReportError_Title,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    MessageBox.Show(string.Format(Resources.RenderingReportError_Text,
                        sMsg
                        ),
                        Resources.RenderingReportError_Title,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "PreviewReport:btnViewReport_Click", "Exception Occured while trying to run a report:" + ex.ToString()));
            }
            finally
            {
                // The wait cursor was set on the parent control, so it is cleared there.
                Parent.UseWaitCursor = false;
                btnViewReport.Enabled = true;
                Model.StopProgressBar(sender, e);
            }
        }

        /// <summary>
        /// this will go up the stack and grab the last inner exception
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private string BuildErrorMessage(Exception ex)
        {
            // Walks InnerException to the end of the chain: for A wrapping B wrapping C, the
            // result is C's message. Every caller passes a non-null exception.
            Exception retEx = ex;

            while (retEx.InnerException != null)
            {
                retEx = retEx.InnerException;
            }
            return retEx.Message;
        }

        /// <summary>
        /// Reads the start picker, which sits under the EndDate name. When the panel has no such
        /// picker, or more than one match, the current time is used, so reports without dates still
        /// get a value.
        /// </summary>
        private DateTime GetStartDateValue()
        {
            var found = flowLayoutPanel.Controls.Find(ReportParameterTypes.EndDate.ToString(), true);
            return found.Length == 1
                       ? ((DateTimePickerAdv)found[0].Controls[0].Controls[1]).Value
                       : DateTime.Now;
        }
        /// <summary>
        /// Reads the end picker, which sits under the StartDate name, with the same fallback to the
        /// current time.
        /// </summary>
        private DateTime GetEndDateValue()
        {
            var found = flowLayoutPanel.Controls.Find(ReportParameterTypes.StartDate.ToString(), true);
            return found.Length == 1
                       ? ((DateTimePickerAdv)found[0].Controls[0].Controls[1]).Value
                       : DateTime.Now;
        }
        /// <summary>
        /// Returns an empty string when the form is valid; otherwise it returns a header line from
        /// ErrorMsg_Start followed by one line per problem. Date checks run only when both pickers
        /// exist and compare calendar days. A start day after the end day is an error, and on the
        /// same day the start time text must not sort after the end time text. A device must always
        /// be selected.
        /// </summary>
        public string ValidateForm()
        {
            var errorMsg = new StringBuilder();

            var arrFoundeEndDate = flowLayoutPanel.Controls.Find(ReportParameterTypes.StartDate.ToString(), true);
            var arrFoundStartDate = flowLayoutPanel.Controls.Find(ReportParameterTypes.EndDate.ToString(), true);
            if (arrFoundeEndDate.Length == 1 && arrFoundStartDate.Length == 1)
            { //This report needs to verify the time occurs after the start time.
                var arrFoundEndTime = flowLayoutPanel.Controls.Find(ReportParameterTypes.FKHighTimeInterval.ToString(), true);
                var arrFoundStartTime = flowLayoutPanel.Controls.Find(ReportParameterTypes.FKLowTimeInterval.ToString(), true);

                // The time of day is dropped with Date before comparing, so the tick comparison
                // below compares days; for example, picks on the same day at 09:00 and 08:00 count
                // as equal.
                DateTime dtStartDate = ((DateTimePickerAdv)arrFoundStartDate[0].Controls[0].Controls[1]).Value;
                dtStartDate = dtStartDate.Date;
                TimeSpan timespanFrom = new TimeSpan(dtStartDate.Ticks);

                DateTime dtEndDate = ((DateTimePickerAdv)arrFoundeEndDate[0].Controls[0].Controls[1]).Value;
                dtEndDate = dtEndDate.Date;
                TimeSpan timespanTo = new TimeSpan(dtEndDate.Ticks);

                if (timespanFrom > timespanTo)
                {
                    errorMsg.AppendLine(Resources.ResourceManager.GetString("ErrorMsg_EndTime"));
                }

                //Timespans are the same..time the period intervals.
                if (arrFoundEndTime.Length == 1 && (timespanFrom == timespanTo) && arrFoundStartTime[0].Controls[0].Controls[1].Text.CompareTo(arrFoundEndTime[0].Controls[0].Controls[1].Text) == 1)
                {
                    errorMsg.AppendLine(Resources.ResourceManager.GetString("ErrorMsg_StartTime"));
                }
            }

            if (ucDeviceControl.IsDeviceSelected() == false)
            {
                errorMsg.AppendLine(Resources.ResourceManager.GetString("ErrorMsg_DeviceNotSelect"));
            }

            //Prepend start to the formatted message.
            if (errorMsg.ToString() == string.Empty)
            {
                return string.Empty;
            }

            return errorMsg.Insert(0, Resources.ResourceManager.GetString("ErrorMsg_Start") + Environment.NewLine).ToString();
        }

        #region Designer Code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, and left null if that
        /// creation fails.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.Panel parameterPanel;
        private System.Windows.Forms.Button btnViewReport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        /// <summary>
        /// Left side of the split; it supplies the device selection, its display text and the
        /// device-column values for FindValue.
        /// </summary>
        private jaltaRen.Reporting.Controls.DeviceControl ucDeviceControl;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Holds the SearchControls built by CreateAndPopulatePanel; every lookup by parameter name
        /// searches here.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        /// <summary>
        /// Single tooltip component that SetToolTip uses for every parameter input.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip;

        /// <summary>
        /// Lays out the fixed part of the control: a parameter panel docked at the top, holding a
        /// split container with the device control on the left and the flow panel and run button on
        /// the right. Below it is panel1, which the constructor fills with the viewer. The run
        /// button's click is wired here to btnViewReport_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.parameterPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ucDeviceControl = new jaltaRen.Reporting.Controls.DeviceControl();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnViewReport = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.superToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip((System.Windows.Forms.Control)null);
            this.parameterPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterPanel
            // 
            this.parameterPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.parameterPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.parameterPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.parameterPanel.Controls.Add(this.splitContainer1);
            this.parameterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterPanel.Location = new System.Drawing.Point(0, 0);
            this.parameterPanel.Margin = new System.Windows.Forms.Padding(0);
            this.parameterPanel.Name = "parameterPanel";
            this.parameterPanel.Size = new System.Drawing.Size(791, 213);
            this.parameterPanel.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ucDeviceControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel);
            this.splitContainer1.Panel2.Controls.Add(this.btnViewReport);
            this.splitContainer1.Size = new System.Drawing.Size(787, 209);
            this.splitContainer1.SplitterDistance = 355;
            this.splitContainer1.TabIndex = 1;
            // 
            // ucDeviceControl
            // 
            this.ucDeviceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDeviceControl.Location = new System.Drawing.Point(0, 0);
            this.ucDeviceControl.Name = "ucDeviceControl";
            this.ucDeviceControl.Size = new System.Drawing.Size(355, 209);
            this.ucDeviceControl.TabIndex = 0;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.flowLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(422, 176);
            this.flowLayoutPanel.TabIndex = 1;
            // 
            // btnViewReport
            // 
            this.btnViewReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewReport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnViewReport.Location = new System.Drawing.Point(309, 185);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(116, 24);
            this.btnViewReport.TabIndex = 0;
            this.btnViewReport.Text = Resources.RunReport_Text;
            this.btnViewReport.UseVisualStyleBackColor = true;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // PreviewReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.parameterPanel);
            this.Name = "PreviewReport";
            this.Size = new System.Drawing.Size(791, 445);
            this.parameterPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

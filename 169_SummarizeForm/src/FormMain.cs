/*
 * Runs a manual summarize of stored call data for a chosen date range, with optional OLAP cube
 * rebuild and health-check validation afterwards. On load the form restores saved dates and
 * options, then a loading worker reads license and advanced settings. The Summarize button starts
 * a worker that sets up a Summarize object from either license flags or the checkboxes and runs
 * it. Its completion handler can chain the location-update worker (which starts the OLAP worker)
 * and the health-check worker; all of them share the date fields, the replay object, one progress
 * handler and showBusy. In silent mode, loading triggers the summarize itself and completion
 * handlers close the form.
 */
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Replay;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.Settings;
using jaltaRen.DataAccess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Sql;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.AnalysisServices.AdomdClient;
using Microsoft.Win32;
using jaltaRen.Configuration.EnterpriseServices.Client;
using System.Threading.Tasks;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace SummarizeForm
{
    using Level = jaltaRen.Framework.Common.Logging.Level;
    using Task = System.Threading.Tasks.Task;

    public partial class FormMain : Form
    {
        /// <summary>
        /// Upper bound on the logout wait in FormClosed; if logout takes longer, the form still
        /// closes and only a warning is logged.
        /// </summary>
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(20);
        /// <summary>
        /// Set by the summary worker when the replay reports no data; the completion handler reads
        /// it to skip the OLAP and health-check follow-ups.
        /// </summary>
        private Boolean noData = false;
        /// <summary>
        /// Relative to the application base directory; replaceOlapConnection reads this connection
        /// template and writes it into every workbook.
        /// </summary>
        const string XML_NewConnectionFile = "TroubleshootingXLS\\NewConnection.xml";
        /// <summary>
        /// DBName and ZENVAFENCnx are tokens searched for in the connection template; they are
        /// replaced with CubeDBName and the text of the server box.
        /// </summary>
        const string DBName = "CSUserNameGoesHere";
        const string CubeDBName = "ZENVAFENDataAnalysis";
        const string ZENVAFENCnx = "ZENVAFENConnectionStringGoesHere";

        /// <summary>
        /// Custom service control codes sent through ServiceController.ExecuteCommand, which
        /// accepts custom commands only in the 128 to 255 range; both values fall inside it.
        /// </summary>
        private readonly int c_SUSPEND_SQLWRITER = 200;
        private readonly int c_RESUME_SQLWRITER = 201;

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the bar to a 0 to 100 scale because every worker reports percentages. Only the
        /// dates are compared, so a start of 5 March 14:00 and an end of 5 March 09:00 still pass.
        /// </summary>
        private void buttonSummarize_Click(object sender, EventArgs e)
        {
            pbProgress.Minimum = 0;
            pbProgress.Maximum = 100;
            pbProgress.Value = 0;

            if (dateTimePickerEnd.Value.Date < dateTimePickerStart.Value.Date)
            {
                MessageBox.Show("End date must be greater than the start date.", "Summarize", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The end date is reset to the start date so that a second click goes through.
                dateTimePickerEnd.Value = dateTimePickerStart.Value;
                dateTimePickerEnd.Value = dateTimePickerStart.Value;
                return;
            }

            // Disables Summarize before the worker starts; RunWorkerAsync throws if the worker is
            // already busy.
            showBusy(true);


            backgroundWorkerSummary.RunWorkerAsync();
        }

        /// <summary>
        /// The form stays busy until the loading worker completes, so nothing can start before the
        /// license is read. Calling the checkbox handler with null arguments syncs the enabled
        /// state of the flush boxes; its setUpFlushTypes call does nothing yet because settings is
        /// still null.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            Logger.Log(Level.Debug, "Is Silent? {0} ",
                Properties.Settings.Default.IsSilent);
            Logger.Log(Level.Debug, "Executing folder? {0} ",
                Application.ExecutablePath);

            showBusy(true);
            setUpLogging();
            checkBoxUseLicense_CheckedChanged(null, null);
            labelStatus.Text = "Loading license and custom options.... please wait";

            // A saved value of 1 January 1900 counts as never saved and falls back to now. Start
            // must be set before end: setting start raises ValueChanged, which copies start into
            // end and would overwrite an end set earlier.
            dateTimePickerStart.Value =
                Properties.Settings.Default.LastStartDate != new DateTime(1900, 1, 1)
                ? Properties.Settings.Default.LastStartDate
                : DateTime.Now;
            dateTimePickerEnd.Value =
                Properties.Settings.Default.LastEndDate != new DateTime(1900, 1, 1)
                ? Properties.Settings.Default.LastEndDate
                : DateTime.Now;

            checkBoxAdvancedTraceStatistics.Checked = Properties.Settings.Default.EnableAdvancedData;
            checkBoxOLAPAnalysis.Checked = Properties.Settings.Default.EnableOlap;
            // Replaces the designer default, so Test Connection and Build use this text unless the
            // user edits it.
            textBoxSSASServer.Text = "Disabled";

            backgroundWorkerLoading.RunWorkerAsync();
        }

        private void setUpLogging()
        {
            // Casting to int and taking Distinct means enum members that share a number produce
            // one entry; each number is then shown through LevelName.Of.
            comboBoxLoggingLevel.DataSource = Enum.GetValues(typeof(jaltaRen.Framework.Common.Logging.Level)).Cast<int>().Distinct().Select(jaltaRen.Framework.Common.Logging.LevelName.Of).ToArray();
            comboBoxLoggingLevel.Text = jaltaRen.Framework.Common.Logging.LevelName.Of((int)Logger.Detailed.LoggingLevel);
        }

        /// <summary>
        /// Runs only after the loading worker has assigned settings. It ticks boxes for display
        /// from the license; a voice license, for example, ticks device by period, device by device
        /// and agent trace. The summary worker's license branch maps licenses to flush flags with
        /// its own rules, so the boxes do not mirror it exactly.
        /// </summary>
        private void setUpFlushTypes()
        {
            if (settings != null)
            {
                chkDeviceByPeriod.Checked = Global.License.IsLicensedForVoice || Global.License.IsLicensedForMCC;
                chkDeviceByDevice.Checked = Global.License.IsLicensedForVoice || Global.License.IsLicensedForMCC;
                chkAgentTrace.Checked = Global.License.IsLicensedForVoice || Global.License.IsLicensedForMCC;
                chkCosting.Checked = Global.License.IsLicensedForBusinessReporter || Global.License.IsLicensedForCallAccounting;
                chkRTSA.Checked = Global.License.IsLicensedForRealTimeScheduleAherence;
                chkTraffic.Checked = Global.License.IsLicensedForTrafficReporting;
            }
        }

        /// <summary>
        /// Truncates the statistics tables and deletes the analysis data tables
        /// </summary>
        private void purgeDataTables()
        {
            Logger.Log(Level.Debug, "SummarizeFor.purgeDataTables.");

            // The typed dataset serves only as the list of statistics tables to empty. Constraints
            // are off so that loading each command's reader into its typed table raises no
            // constraint errors.
            jaltaRen.BAL.DataAnalysis.Statistics.DSData ds = new jaltaRen.BAL.DataAnalysis.Statistics.DSData();

            ds.EnforceConstraints = false;

            String cmdText = "";

            //get rid of statistics, flush data, and raw data
            foreach (DataTable tbl in ds.Tables)
            {
                // A fresh connection string is fetched for each table. Tables whose name contains
                // "_LC_" are sent to a separate statistical catalog; all others use the default
                // catalog.
                string cnx = ConnectionUtilty.GetConnectionString();

                //figure out which database the table lives in
                if (tbl.TableName.Contains("_LC_"))
                {//life cycle
                    jaltaRen.DataAccess.ConnectionStringBuilder builder = new jaltaRen.DataAccess.ConnectionStringBuilder(cnx);
                    builder.InitialCatalog = "ZENVAFENStatisticalData";
                    cnx = builder.ConnectionString;
                }

                // Truncate fails if the table is absent. The exception ends the purge, and tables
                // already truncated stay empty.
                cmdText = String.Format("truncate table {0}", tbl.TableName);
                using (SqlConnection cnn = new SqlConnection(cnx))
                {
                    cnn.Open();
                    using (SqlCommand sCmd = new SqlCommand(cmdText, cnn))
                    {
                        // A timeout of 0 lets the command run without limit, which matters for
                        // large tables.
                        sCmd.CommandTimeout = 0;
                        tbl.Load(sCmd.ExecuteReader());
                    }
                }
            }

            //Delete other data tables

            String[] tables = 
            { 
                "FactAgentEventCrediting",
                "FactPerformanceCrediting",
                "DimAgentEventRecord",
                "DimCallRecord",
                "DimCarrierInfo",
                "DimSubscriberInfo",
                "DimMCCRecord",
                "DimSummaryRecord"
            };

            foreach (String table in tables)
            {
                string cnx = ConnectionUtilty.GetConnectionString();

                // The OBJECT_ID guard skips tables that do not exist, so this list can name tables
                // that some databases lack.
                cmdText = String.Format("IF OBJECT_ID('{0}') IS NOT NULL " +
                    "delete from {0}", table);

                using (SqlConnection cnn = new SqlConnection(cnx))
                {
                    cnn.Open();
                    using (SqlCommand sCmd = new SqlCommand(cmdText, cnn))
                    {
                        sCmd.CommandTimeout = 0;
                        sCmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// While the license box is ticked, the flush boxes are locked and refilled from the
        /// license; unticking it lets the user choose them.
        /// </summary>
        private void checkBoxUseLicense_CheckedChanged(object sender, EventArgs e)
        {
            chkAgentTrace.Enabled =
            chkCosting.Enabled =
            chkDeviceByDevice.Enabled =
            chkDeviceByPeriod.Enabled =
            chkRTSA.Enabled =
            chkTraffic.Enabled = !checkBoxUseLicense.Checked;

            setUpFlushTypes();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // Resumes the writer in case a summary that included today suspended it; the resume is
            // sent only if the service is running.
            StartSQLWriterService();
            Application.Exit();
        }

        private void comboBoxLoggingLevel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Parses the shown name back to the enum, ignoring case; this works only while
            // LevelName.Of yields names that Enum.Parse knows.
            Logger.Detailed.LoggingLevel =
            (jaltaRen.Framework.Common.Logging.Level)Enum.Parse(typeof(jaltaRen.Framework.Common.Logging.Level),
            comboBoxLoggingLevel.SelectedItem.ToString(), true);
        }

        private void dateTimePickerStart_ValueChanged(object sender, EventArgs e)
        {
            // Every change to start, time included, is copied into end, so the user must pick the
            // end date after the start date.
            dateTimePickerEnd.Value = dateTimePickerStart.Value;
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            // Clears Exists on every advanced setting; Refresh repaints the grid so the cleared
            // checkboxes show.
            foreach (AdvancedSetting ass in settings)
                ass.Exists = false;

            dataGridViewAdvancedSettings.Refresh();

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the registry-settings documentation page in the default browser.
            System.Diagnostics.Process.Start("http://docs.example/index.php?title=Research_%26_Development/How_it_Works/Summarize_or_Data_Analysis/Registry_Settings");
        }


        /// <summary>
        /// Runs the OLAP setup SQL script from the application folder against the statistics
        /// server. Errors are shown and swallowed, so the summary worker that calls this goes on.
        /// </summary>
        private void setupOLAPTables()
        {
            try
            {
                Logger.Log(Level.Debug, "SummarizeForm.setupOlapTables. {0}", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\OLAPSetup.sql"));
                string cStatsConnectionString = jaltaRen.BAL.Settings.Server.ConnectionString;
                ScriptRunner sr = new ScriptRunner();
                sr.ExecuteScriptFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\OLAPSetup.sql"), cStatsConnectionString);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonBuild_Click(object sender, EventArgs e)
        {
            // Build Cube starts with the location-update worker; that worker's completion handler
            // then starts the OLAP worker.
            this.showBusy(true);
            this.backgroundWorkerUpdateLocation.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the whole XMLA file and sends it as one command with no timeout.
        /// </summary>
        private void runXmlaScriptFile(string cnnString, string scriptFileName)
        {
            using (AdomdConnection cn = new AdomdConnection(cnnString))
            {
                cn.Open();
                using (TextReader reader = File.OpenText(scriptFileName))
                {
                    using (AdomdCommand cmd =
                           new AdomdCommand(reader.ReadToEnd(), cn))
                    {
                        cmd.CommandTimeout = 0; // 0 = No timeout
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Same as runXmlaScriptFile but takes the script text directly; it is used for the create
        /// script after its connection token has been replaced.
        /// </summary>
        private void runXmlaScript(string cnnString, string script)
        {
            using (AdomdConnection cn = new AdomdConnection(cnnString))
            {
                cn.Open();
                using (TextReader reader = new StringReader(script))
                {
                    using (AdomdCommand cmd =
                           new AdomdCommand(reader.ReadToEnd(), cn))
                    {
                        cmd.CommandTimeout = 0; // 0 = No timeout
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
        private void checkBoxOLAPAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            // The same checkbox also gates these buttons in showBusy, so both places must change
            // together.
            textBoxSSASServer.Enabled = checkBoxOLAPAnalysis.Checked;
            buttonTestConnection.Enabled = checkBoxOLAPAnalysis.Checked;
            buttonBuild.Enabled = checkBoxOLAPAnalysis.Checked;
        }

        /// <summary>
        /// Runs on the UI thread, so the form does not respond during the test. The finally block
        /// re-enables all controls whatever the outcome.
        /// </summary>
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            showBusy(true);
            try
            {
                testOLAPConnection();
                MessageBox.Show("Success", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                string lMessage =
                    "Failed to connect. Please ensure that the " +
                    "server specified has an instance of SQL Analysis " +
                    "Services (SSAS) installed and this is running.\r\n" +
                    "Also ensure that the domain account you are running " +
                    "this tool under is added to the administrators group " +
                    "of the SSAS server you are trying to connect to, " +
                    "under Analysis Server Properties.\r\n\r\n" +
                    ex.Message;
                MessageBox.Show(lMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, lMessage);

            }
            finally
            {
                showBusy(false);
            }
        }

        private void testOLAPConnection()
        {
            // The ADOMD connection is opened first, so an unreachable server fails here before any
            // role change is made.
            string cnnString = string.Format("Provider=msolap.3;Datasource={0};", textBoxSSASServer.Text);

            using (AdomdConnection conn = new AdomdConnection(cnnString))
            {
                conn.Open();
            }

            Microsoft.AnalysisServices.Server server;
            Microsoft.AnalysisServices.Role role;
            // If the current Windows account is missing from the Administrators role, it is added,
            // and role.Update sends the change to the server.
            string lCurrentUser = WindowsIdentity.GetCurrent().Name;

            server = new Microsoft.AnalysisServices.Server();
            server.Connect(cnnString);
            role = server.Roles.FindByName("Administrators");

            // Members match only when the name string is exactly equal, case included.
            var lMatches =
                from name in role.Members.OfType<Microsoft.AnalysisServices.RoleMember>()
                where name.Name == lCurrentUser
                select name;
            if (lMatches.FirstOrDefault() == null)
            {
                role.Members.Add(new Microsoft.AnalysisServices.RoleMember(lCurrentUser));
                role.Update();
            }
        }


        private void buttonPurgeAll_Click(object sender, EventArgs e)
        {
            //let us make sure that the user want to do this
            DialogResult dr =
                MessageBox.Show("Warning. Are you sure you want to purge all historical data from your database? " +
                "This cannot be undone.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    purgeDataTables();
                    MessageBox.Show("Done", "Done", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    string lMessage = "Failure. The purging of data tables did not complete successfully.\r\n\r\n" + ex.Message;
                    MessageBox.Show(lMessage, "Done", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log(Level.Error, lMessage);
                }
            }
        }

        /// <summary>
        /// Busy disables the inputs and buttons that could start work or change settings. The OLAP
        /// buttons also need the OLAP box ticked; for example, with busy false and OLAP unticked,
        /// Build stays disabled.
        /// </summary>
        private void showBusy(bool busy)
        {
            this.dateTimePickerEnd.Enabled =
            this.dateTimePickerStart.Enabled =
            this.dataGridViewAdvancedSettings.Enabled =
            this.comboBoxLoggingLevel.Enabled =
            this.buttonClearAll.Enabled =
            this.buttonExit.Enabled =
            this.buttonPurgeAll.Enabled =
            buttonSummarize.Enabled = !busy;
            buttonBuild.Enabled =
            this.buttonTestConnection.Enabled = (!busy) && checkBoxOLAPAnalysis.Checked;

            if (busy)
                this.Cursor = Cursors.WaitCursor;
            else
                this.Cursor = Cursors.Default;
        }


        private void linkLabelViewLog_Click(object sender, EventArgs e)
        {
            // The log path is the logs directory plus the entry assembly's name plus ".log".
            System.Diagnostics.Process.Start(Path.Combine(jaltaRen.BAL.Settings.Common.LogsDir, Assembly.GetEntryAssembly().GetName().Name) + ".log");
        }

        private void linkLabelHealthCheckLog_Click(object sender, EventArgs e)
        {
            // The link is enabled only after a health check finishes without error, so engine is
            // set by the time this runs.
            System.Diagnostics.Process.Start(engine.LogFileName + ".log");
        }

        private void dataGridViewHealthCheck_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 2 is the Result column, the third one added in the designer; header
            // clicks give a row index of -1. The row comes from the binding source's Current, so
            // the result source must be DataRowView items with "Additional Details", "Validator"
            // and "Details" columns.
            if (e.RowIndex != -1 && e.ColumnIndex == 2)
            {
                DataRow row = ((((sender as DataGridView).DataSource) as BindingSource).Current as DataRowView).Row;
                List<jaltaRen.Validation.HealthCheckValidator.ValidationEngine.ValidationResult.AdditionalDetail> details =
                    (List<jaltaRen.Validation.HealthCheckValidator.ValidationEngine.ValidationResult.AdditionalDetail>)row["Additional Details"];
                // The details window grows to fit its label up to 500 by 500 and scrolls beyond
                // that.
                Form newForm = new Form();
                newForm.AutoSize = true;
                newForm.MaximumSize = new Size(500, 500);
                newForm.AutoScroll = true;
                newForm.Text = (string)row["Validator"] + " Additional Details";
                Label detailsLabel = new Label();
                detailsLabel.AutoSize = true;
                detailsLabel.Text = (string)row["Details"] + "\n\n";
                foreach (jaltaRen.Validation.HealthCheckValidator.ValidationEngine.ValidationResult.AdditionalDetail detail in details)
                    detailsLabel.Text += detail.Detail + "\n\n";
                newForm.Controls.Add(detailsLabel);
                newForm.StartPosition = FormStartPosition.CenterScreen;
                newForm.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on a worker thread and reads the UI controls directly. It records dates and timing
        /// in fields that the progress callback, the completion handler and the health-check worker
        /// use later.
        /// </summary>
        private void backgroundWorkerSummary_DoWork(object sender, DoWorkEventArgs e)
        {
            backgroundWorkerSummary.ReportProgress(0, "Starting summary...");
            // Reset on every run because the field outlives a single summary and would otherwise
            // block later follow-dalsalor.
            noData = false;

            if (Properties.Settings.Default.IsSilent)
            {
                Logger.Log(Level.Debug, "Running Silently.");
                // In silent mode the life-cycle history setting comes from the saved settings
                // rather than from any control.
                StatisticGlobal.Settings.EnableLifeCycleHistorical = Properties.Settings.Default.EnableLifeCycle;
            }

            // Either OLAP or advanced trace statistics needs the OLAP tables, so the setup script
            // runs for both.
            if (checkBoxOLAPAnalysis.Checked || checkBoxAdvancedTraceStatistics.Checked)
            {
                backgroundWorkerSummary.ReportProgress(0, "Preparing OLAP Analysis tables...");
                setupOLAPTables();
                backgroundWorkerSummary.ReportProgress(0, "OLAP Analysis tables ready...Preparing summarize..");
            }

            // start is paired with end, which is set in the completion handler, to show elapsed
            // time. startDate and endDate drive the progress percentage and the health-check date
            // list.
            start = DateTime.Now;
            startDate = dateTimePickerStart.Value.Date;
            endDate = dateTimePickerEnd.Value.Date;

            Summarize s = new Summarize();

            if (checkBoxRunHealthCheck.Checked)
            {
                // Marked so that s.Replay is still available after the summary for the validation
                // engine.
                s.ReplayNeededElsewhere = true;
            }

            if (checkBoxUseLicense.Checked)
            {
                // In license mode the flush flags come from the license. Costing trace also turns
                // on whenever advanced trace statistics is ticked, in both branches, and the
                // advanced inspector is always off.
                s.FlushByPeriod =
                    Global.License.IsLicensedForVoice ||
                    Global.License.IsLicensedForBusinessReporter ||
                    Global.License.IsLicensedForCallAccounting ||
                    Global.License.IsLicensedForMCC;
                s.FlushDeviceByDevice =
                    Global.License.IsLicensedForVoice ||
                    Global.License.IsLicensedForBusinessReporter ||
                    Global.License.IsLicensedForCallAccounting ||
                    Global.License.IsLicensedForMCC;
                s.FlushAgentEventTrace =
                    Global.License.IsLicensedForVoice ||
                    Global.License.IsLicensedForMCC;
                s.FlushCostingTrace =
                    Global.License.IsLicensedForBusinessReporter ||
                    Global.License.IsLicensedForCallAccounting ||
                    checkBoxAdvancedTraceStatistics.Checked;
                s.FlushCostingByPeriod =
                    Global.License.IsLicensedForBusinessReporter ||
                    Global.License.IsLicensedForCallAccounting;
                s.FlushAdvancedInspector = false;
                s.FlushRTSA =
                    Global.License.IsLicensedForRealTimeScheduleAherence;
                s.FlushTraffic = Global.License.IsLicensedForTrafficReporting;
            }
            else
            {
                s.FlushByPeriod = this.chkDeviceByPeriod.Checked;
                s.FlushCostingByPeriod = this.chkCosting.Checked;
                s.FlushCostingTrace = this.chkCosting.Checked || checkBoxAdvancedTraceStatistics.Checked;
                s.FlushAdvancedInspector = false;
                s.FlushAgentEventTrace = this.chkAgentTrace.Checked;
                s.FlushDeviceByDevice = this.chkDeviceByDevice.Checked;
                s.FlushRTSA = this.chkRTSA.Checked;
                s.FlushTraffic = this.chkTraffic.Checked;
            }

            s.FlushAdvancedTraceStatistics = checkBoxAdvancedTraceStatistics.Checked;
            // Taken from a hidden control, so the user cannot change this value.
            s.DaysBeforeFlush = (int)numericUpDownDaysBeforeFlush.Value;


            SummarizeStatusUpdate update = new SummarizeStatusUpdate(delegate(object sumSender, SummarizeStatusUpdateEventArgs updateArgs)
            {
                string message = "STAGE: " + updateArgs.CurrentStage.ToString() + " " + updateArgs.CurrentDay.ToString() + " " + updateArgs.Message;
                double p = 0;

                // Only the Summarize stage gets a percentage; the other stages send 0, which
                // leaves the bar as it is. Example: 1 to 2 March is 2 days; a CurrentDay of 2
                // March 00:00 gives 1/2×100−5 = 45, while the first day gives −5, which the
                // progress handler ignores.
                if (updateArgs.CurrentStage == Stage.Summarize)
                {
                    TimeSpan dateRange = (endDate.AddDays(1) - startDate);
                    p = ((double)(updateArgs.CurrentDay - startDate).TotalSeconds / (double)dateRange.TotalSeconds * 100) - 5;
                }

                backgroundWorkerSummary.ReportProgress((Int32)p, message);
            });
            SummarizeProcessingCompleted complete = new SummarizeProcessingCompleted(delegate(object sumSender, SummarizeProcessingCompletedEventArgs updateArgs)
            {
                string message = "Completed: " + updateArgs.ReturnCode.ToString();
                backgroundWorkerSummary.ReportProgress(100, message);
            });

            try
            {
                // The writer is suspended only when the range reaches today or later. Past-only
                // ranges leave it running.
                if (dateTimePickerEnd.Value.Date >= DateTime.Today.Date)
                {//trying to run summarize for today or future date
                    Logger.Log(Level.Debug,
                        "Summary for {0}-{1} does include today. SQLWriter should be suspended.",
                        dateTimePickerStart.Value.Date,
                        dateTimePickerEnd.Value.Date);
                    StopSQLWriterService();
                }
                else
                { //don't stop SQLWriter service, because we are trying to run summarize for past days
                    Logger.Log(Level.Debug,
                        "Summary for {0}-{1} does not include today. Hence SQLWriter won't be suspended",
                        dateTimePickerStart.Value.Date,
                        dateTimePickerEnd.Value.Date);
                }

                Logger.Log(Level.Debug, "SummarizeForm.backgroundWorkerSummary_DoWork Summarizing for {0} {1} ", dateTimePickerStart.Value.Date, dateTimePickerEnd.Value.Date);
                // Runs the whole summary on this worker thread; the update and complete delegates
                // report back through ReportProgress.
                s.SummarizeSelectMedia(null, dateTimePickerStart.Value.Date, dateTimePickerEnd.Value.Date, 3600, false, "manual", update, complete);
                replay = s.Replay; // kept so it can be passed into the validation engine
            }
            catch (ReplayNoDataException)
            {
                // A no-data replay is handled here and the worker finishes normally. Any other
                // exception ends up in e.Error in the completion handler.
                noData = true;
                backgroundWorkerSummary.ReportProgress(100, "No Data");
            }
        }

        /// <summary>
        /// Sends the suspend command only to a running service. Any failure, for example a missing
        /// service, where reading Status throws, is logged as a warning so the summary still runs.
        /// </summary>
        private void StopSQLWriterService()
        {
            Logger.Log(Level.Debug, "Attempting to suspend SQLWriter service. During manual summarize");
            try
            {
                ServiceController sc = new ServiceController("jaltaRen SQLWriter");
                if ((null != sc) && (ServiceControllerStatus.Running == sc.Status))
                {
                    sc.ExecuteCommand(c_SUSPEND_SQLWRITER);
                    Logger.Log(Level.Debug, "Finished suspending SQLWriter service");
                }
                else
                {
                    Logger.Log(Level.Debug, "SQLWriter service is not running");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Warning: Failed to stop jaltaRen SQLWriter." + ex.Message);
            }
        }

        /// <summary>
        /// Mirrors StopSQLWriterService with the resume code. It is called both after each summary
        /// and on Exit.
        /// </summary>
        private void StartSQLWriterService()
        {
            Logger.Log(Level.Debug, "Attempting to resume SQLWriter service");
            try
            {
                ServiceController sc = new ServiceController("jaltaRen SQLWriter");
                if ((null != sc) && (ServiceControllerStatus.Running == sc.Status))
                {
                    sc.ExecuteCommand(c_RESUME_SQLWRITER);
                    Logger.Log(Level.Debug, "Finished resuming SQLWriter service");
                }
                else
                {
                    Logger.Log(Level.Debug, "SQLWriter service is not running");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Warning: Failed to resume jaltaRen SQLWriter." + ex.Message);
            }
        }

        /// <summary>
        /// Shows the error if there is one, appends the elapsed time to the status (for example
        /// "Completed: 0 - 00:12:34"), then starts the follow-up workers. Both follow-ups can run
        /// at once and share the bar and label. The writer is resumed right after they start, not
        /// after they finish.
        /// </summary>
        private void backgroundWorkerSummary_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            #region OLAP
            end = DateTime.Now;
            TimeSpan analysisTime = end - start;

            showBusy(false);

            pbProgress.Value = pbProgress.Maximum;
            if (e.Error != null)
            {
                var message = "Failure : " + e.Error.Message;
                labelStatus.Text = message;
                MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, message);
            }

            labelStatus.Text += " - " + analysisTime.ToString();

            // A failed summary leaves noData false, so the follow-ups start after an error too.
            if (checkBoxOLAPAnalysis.Checked && !noData)
            {
                showBusy(true);
                pbProgress.Value = pbProgress.Minimum;
                backgroundWorkerUpdateLocation.RunWorkerAsync();
            }

            if (checkBoxRunHealthCheck.Checked && !noData)
            {
                     showBusy(true);
                     pbProgress.Value = pbProgress.Minimum;
                     backgroundWorkerHealthCheck.RunWorkerAsync();
            }

            StartSQLWriterService();

            // When OLAP is enabled in the saved settings, the form is closed by the OLAP
            // completion handler instead.
            if (Properties.Settings.Default.IsSilent && !Properties.Settings.Default.EnableOlap)
            {
                this.Close();
            }
            #endregion
        }

        /// <summary>
        /// Tests the connection (which may add the current user as administrator), drops the cube,
        /// creates it from the script with the SQL connection string substituted in, processes it,
        /// and then rewrites the workbook connections. Progress goes 0, 25, 50, 75 and 95, and the
        /// completion handler fills the bar.
        /// </summary>
        private void backgroundWorkerOlap_DoWork(object sender, DoWorkEventArgs e)
        {
            backgroundWorkerOlap.ReportProgress(0, "Starting OLAP Analysis... Testing Connection");
            testOLAPConnection();

            backgroundWorkerOlap.ReportProgress(25, "Dropping OlAP Cube...");
            string cnnString = string.Format("Provider=msolap.3;Datasource={0};", textBoxSSASServer.Text);
            try
            {
                Logger.Log(Level.Debug, string.Format("SummarizeForm.backgroundWorkerOlap_DoWork Drop cube {0} ", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\DropCube.xmla")));
                runXmlaScriptFile(cnnString, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\DropCube.xmla"));
            }
            catch (AdomdErrorResponseException)
            { }

            string createScript = System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\ZENVAFENDataAnalysis.asdatabase.xmla"));
            // The provider prefix is placed before the server connection string so that the token
            // becomes a complete OLE DB connection string for the cube's data source.
            createScript = createScript.Replace("SQL_ZENVAFEN_ConnectionString", "Provider=SQLNCLI10.1;" + jaltaRen.BAL.Settings.Server.ConnectionString);
            backgroundWorkerOlap.ReportProgress(50, "Creating OlAP Cube...");
            Logger.Log(Level.Debug, string.Format("SummarizeForm.backgroundWorkerOlap_DoWork Create cube {0} ", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\ZENVAFENDataAnalysis.asdatabase.xmla")));
            runXmlaScript(cnnString, createScript);

            backgroundWorkerOlap.ReportProgress(75, "Processing OlAP Cube...");
            Logger.Log(Level.Debug, string.Format("SummarizeForm.backgroundWorkerOlap_DoWork Process cube {0} ", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\ProcessCube.xmla")));
            runXmlaScriptFile(cnnString, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OLAP\\ProcessCube.xmla"));

            backgroundWorkerOlap.ReportProgress(95, "Updating Excel OLAP connections");
            replaceOlapConnection(textBoxSSASServer.Text);

        }

        /// <summary>
        /// Tries each named OLAP instance on this machine and keeps the first one, in dictionary
        /// order, that connects; the rest are still tried. Without one it tries the default
        /// instance by machine name, and it returns an empty string if nothing connects.
        /// </summary>
        public string DiscoverySSASInstance()
        {
            Dictionary<string, string> dict = LoadOLAPInstances();
            string currentInstance = string.Empty;
            foreach (var key in dict.Keys)
            {
                if (CanConnectToCube(Environment.MachineName + "\\" + key))
                    if (currentInstance.Length <= 0)
                        currentInstance = Environment.MachineName + "\\" + key;
            }
            if (currentInstance.Length <= 0)
            { // check default instance          
                if (CanConnectToCube(Environment.MachineName))
                {
                    currentInstance = Environment.MachineName;
                }
            }
            return currentInstance;
        }

        private bool CanConnectToCube(string instanceName)
        {
            string cnnString = string.Format("Provider=msolap.3;Datasource={0};", instanceName);
            // Any exception while opening, whatever its cause, counts as unable to connect.
            bool result = true;
            try
            {
                using (AdomdConnection conn = new AdomdConnection(cnnString))
                {
                    conn.Open();
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private Dictionary<string, string> LoadOLAPInstances()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            string registryPath = "SOFTWARE\\Microsoft\\Microsoft SQL Server\\Instance Names\\OLAP";

            // A missing key returns an empty dictionary. Values that are null or empty are
            // skipped, and the ContainsKey check keeps the first entry for a name.
            RegistryKey lRegistryKey = Registry.LocalMachine.OpenSubKey(registryPath);
            if (lRegistryKey == null)
                return dict;
            foreach (string valueName in lRegistryKey.GetValueNames())
            {
                string instanceName = (string)lRegistryKey.GetValue(valueName);
                if (instanceName != null && instanceName.Length > 0)
                {
                    if (!dict.ContainsKey(valueName))
                        dict.Add(valueName, instanceName);
                }
            }
            return dict;
        }
        private void replaceOlapConnection(string ssasInstance)
        {
            // Edits every .xlsx in the TroubleshootingXLS folder in place; the changes are saved
            // when each document is disposed.
            IEnumerable<string> files =
                Directory.EnumerateFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TroubleshootingXLS"), "*.xlsx")
                    .Select(file => file);

            Logger.Log(Level.Debug, string.Format("SummarizeForm.replaceOlapConnection Update Olap connection in templates {0} ", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TroubleshootingXLS")));
            foreach (var file in files)
            {
                using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument lDocument =
                        DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(file, true))
                {
                    // The old connections part is removed and a new one added, then filled from
                    // the template with the database token set to the cube name and the server
                    // token set to the text in the server box.
                    lDocument.WorkbookPart.DeletePart(lDocument.WorkbookPart.ConnectionsPart);
                    // Add a new connections part to the workbook.
                    DocumentFormat.OpenXml.Packaging.ConnectionsPart tempConnectionsPart =
                        lDocument.WorkbookPart.AddNewPart<DocumentFormat.OpenXml.Packaging.ConnectionsPart>();

                    // Read the new connection from file.
                    using (StreamReader lTextStreamReader =
                        new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, XML_NewConnectionFile)))
                    {
                        string lNewConnection = lTextStreamReader.ReadToEnd();
                        lNewConnection = lNewConnection
                            .Replace(DBName, CubeDBName)
                            .Replace(ZENVAFENCnx, textBoxSSASServer.Text);
                        using (StreamWriter lTextStreamWriter =
                               new StreamWriter(tempConnectionsPart.GetStream(FileMode.Create)))
                        {
                            lTextStreamWriter.Write(lNewConnection);
                        }
                    }
                }
            }
        }

        private void backgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only positive percentages move the bar, so the 0 and negative values sent by the
            // summary worker leave it unchanged. The label is always updated, which needs a
            // non-null UserState; every ReportProgress call here passes a string.
            if (e.ProgressPercentage > 0)
                pbProgress.Value = e.ProgressPercentage;
            else if (e.ProgressPercentage > pbProgress.Maximum)
                pbProgress.Value = pbProgress.Maximum;


            labelStatus.Text = e.UserState.ToString();
        }

        private void backgroundWorkerOlap_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Fills the bar and shows the full exception text in the dialog. Silent runs close
            // here because the summary completion handler skipped closing when OLAP was enabled.
            showBusy(false);
            pbProgress.Value = pbProgress.Maximum;

            if (e.Error != null)
            {
                labelStatus.Text = string.Format("Failure: {0}.", e.Error.Message);
                MessageBox.Show("Failure:\n\r\n\r" + e.Error.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log(Level.Error, e.Error.Message);
            }
            else
            {
                labelStatus.Text = "Complete";
            }

            if (Properties.Settings.Default.IsSilent)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Reads the license and the advanced settings file; the file name is relative, so it is
        /// resolved against the current directory.
        /// </summary>
        private void backgroundWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Properties.Settings.Default.IsSilent)
            {
                Logger.Log(Level.Debug, "Setting main form invisible");
                this.Visible = false;
            }

            Global.LoadLicenseInformation();
            settings = AdvancedSummarizeSettings.Open("AdvancedSummarizeSettings.xml");
        }

        private void backgroundWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            showBusy(false);

            // If loading fails, settings stays unbound and the flush boxes are not filled from the
            // license.
            if (e.Error != null)
                labelStatus.Text =
                "Warning: Cannot load license information from local machine.";
            else
            {
                setUpFlushTypes();
                this.advancedSummarizeSettingsBindingSource.DataSource = settings;
                labelStatus.Text = "Ready";
            }


            if (Properties.Settings.Default.IsSilent)
            {
                // Silent mode goes straight into the summarize path; the date check there still
                // applies.
                this.buttonSummarize_Click(this, e);
            }
        }

        /// <summary>
        /// Builds an inclusive day list from the dates stored by the summary worker; 1 to 3 March
        /// gives three dates. Validator plugins are loaded from the current directory, and progress
        /// is polled once a second until the engine stops.
        /// </summary>
        private void backgroundWorkerHealthCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            backgroundWorkerHealthCheck.ReportProgress(0, "Initializing Health Check tool");
            SummarizeConfigLoader config = new SummarizeConfigLoader();
            List<DateTime> dates = new List<DateTime>();
            for (DateTime d = startDate; d <= endDate; d = d.AddDays(1))
            {
                dates.Add(d);
            }
            engine = new SummarizeValidationEngine(dates, config, replay);
            engine.ValidatorSource = new ValidatorPluginLoader(Directory.GetCurrentDirectory());
            backgroundWorkerHealthCheck.ReportProgress(0, "Running Health Check validators...");
            engine.Start();
            while (engine.IsRunning)
            {
                Thread.Sleep(1000);
                backgroundWorkerHealthCheck.ReportProgress(engine.PercentCompleted, "Running Health Check validators...");
            }
        }

        private void backgroundWorkerHealthCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            showBusy(false);
            pbProgress.Value = pbProgress.Maximum;
            if (e.Error != null)
            {
                string message = "Failure with Health Check: " + e.Error.Message;
                labelStatus.Text = message;
                Logger.Log(Level.Error, message);
            }
            else
            {
                // Sorting by Result then Validator needs a source that supports sorted views, such
                // as a DataView; the double-click handler relies on the same row type.
                healthCheckResultsBindingSource.DataSource = engine.GetResults();
                healthCheckResultsBindingSource.Sort = "Result,Validator";
                labelStatus.Text = "Complete";
                linkLabelHealthCheckLog.Enabled = true;
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Logger.Log(this, Level.Info, "Logging out...");
                // Logout runs on a separate task so that a slow logout cannot hold the close past
                // LogoutTimeout.
                if (!Task.Factory.StartNew(() => Authentication.Instance.Logout()).Wait(LogoutTimeout))
                {
                    Logger.Log(this, Level.Warning, "Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds);
                }
                // after operation completion, store dates in local settings
                Properties.Settings.Default.LastEndDate = dateTimePickerEnd.Value;
                Properties.Settings.Default.LastStartDate = dateTimePickerStart.Value;

                // IsSilent is cleared and saved, so the next launch is interactive unless the flag
                // is set again. All errors here are swallowed so closing always completes.
                Properties.Settings.Default.IsSilent = false;
                Properties.Settings.Default.Save();
            }
            catch { }

        }

        private void backgroundWorkerUpdateLocation_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Logger.Log(Level.Debug,
                    "SummarizeForm.backgroundWorkerUpdateLocation_DoWork Updating location in DimCallRecord " +
                    "proc_Cube_UpdateDimCallRecordLocation");
                using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
                {
                    using (SqlCommand sCmd = new SqlCommand("proc_Cube_UpdateDimCallRecordLocation", conn))
                    {
                        sCmd.CommandType = CommandType.StoredProcedure;
                        // The 300-second value is replaced by 0 before the call runs, so the
                        // procedure runs with no time limit.
                        sCmd.CommandTimeout = 300;
                        sCmd.Parameters.Add("@startdate", SqlDbType.DateTime).Value = dateTimePickerStart.Value.Date;
                        sCmd.Parameters.Add("@enddate", SqlDbType.DateTime).Value = dateTimePickerEnd.Value.Date;
                        if (sCmd.Connection.State != ConnectionState.Open)
                        {
                            sCmd.Connection.Open();
                        }
                        sCmd.CommandTimeout = 0;
                        sCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                //non-crucial exceptions
                //we want to continue normal processing
                Logger.Log(Level.Warning,
                    "Failed to update the location field fo DimCallRecord.  Processing can continue. " +
                    ex.ToString());
            }
        }



        private void backgroundWorkerUpdateLocation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Logger.Log(Level.Debug, "SummarizeForm.backgroundWorkerUpdateLocation_RunWorkerCompleted Complete. Calling Olap worker.");
            // Starts the OLAP worker whatever the location update did; this completion handler
            // runs on the UI thread.
            backgroundWorkerOlap.RunWorkerAsync();
        }

        private void chkUseRealtimeFiling_CheckedChanged(object sender, EventArgs e)
        {
            // Writes straight to a global flag, so the choice takes effect for the next summary
            // started from this process.
            Global.UseRealtimeFilingInsteadOfBulkFiling = this.chkUseRealtimeFiling.Checked;
        }
    }
}

/*
 * Drives report loading and the recent-documents menu for the main ribbon form. When data source
 * reconfiguration completes, the form posts a loading status and hands the report properties to a
 * background worker, which passes them to the model's loading routine. Failures in either step are
 * shown as a failed status and logged. The recent-documents panel is rebuilt from the model's
 * report list, newest first. Each button keeps its data row, so a click can build report
 * properties and ask the model to download that report.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EnterpriseServicesClient = jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.RDL;
using jaltaRen.Reporting.Enum;
using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Properties;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.Reporting
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Runs on the BackgroundWorker thread, so a load failure cannot propagate to the caller
        /// and is reported from inside the catch instead.
        /// </summary>
        private void bwProgressBar_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var args = (LoadFileEventArgs)e.Argument;
                Model.LoadingFile(sender, args);
            }
            catch(Exception ex3)
            {
                var failedStatus = new StatusEventArgs(jaltaRen.Reporting.Properties.Resources.Status_LoadedFileFailed);
                // The status update is queued onto the UI thread with BeginInvoke because this
                // handler is not running on it.
                BeginInvoke(new MethodInvoker(() => Model.UpdateStatus(sender, failedStatus)));

                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "MainForm:bwProgressBar_DoWork", ex3.ToString()));
            }

        }

        /// <summary>
        /// Only ReportProperties is carried from the completion arguments into the new load
        /// request.
        /// </summary>
        private void Model_ReconfigureComplete(object sender, ReconfigureDataSourceCompleteEventArgs e)
        {
            try
            {
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "MainForm:Model_ReconfigureComplete", "Wizard has succedded")); 
                var statusEventArgs = new StatusEventArgs(Resources.Status_LoadingFile);
                Model.UpdateStatus(sender, statusEventArgs);

                var loadFileEventArgs = new LoadFileEventArgs();
                loadFileEventArgs.ReportProperties = e.ReportProperties;

                // RunWorkerAsync throws if the worker is already busy; the catch below then
                // reports failure and clears the waiting indicator.
                bwProgressBar.RunWorkerAsync(loadFileEventArgs);

            }
            catch(Exception ex2)
            {
                Model.UpdateStatus(sender, new StatusEventArgs(Resources.Status_LoadedFileFailed));
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "MainForm:Model_ReconfigureComplete", ex2.ToString()));
                showWaiting(false);
            }
        }

        /// <summary>
        /// Detaches twelve model event handlers. A freshly constructed delegate still removes the
        /// one added earlier, because delegate equality compares target and method.
        /// </summary>
        public void unHookEvents()
        {
            Model.OpenedFileReceived -= new EventHandler<OpenFileEventArgs>(Model_OpenedFileReceived);
            Model.ShowErrorReceived -= new EventHandler<ErrorDisplayEventArgs>(Model_ShowErrorReceived);
            Model.LoadedFileReceived -= new EventHandler<LoadFileEventArgs>(Model_LoadedFileReceived);
            Model.SaveFileReceived -= new EventHandler<SaveFileEventArgs>(Model_SaveFileReceived);
            Model.ClearReportReceived -= new EventHandler<EventArgs>(Model_ClearReportReceived);
            Model.ReconfigureRequest -= new EventHandler<ReconfigureDataSourceEventArgs>(Model_ReconfigureRequest);
            Model.ReconfigureComplete -= new EventHandler<ReconfigureDataSourceCompleteEventArgs>(Model_ReconfigureComplete);
            Model.StatusUpdateReceived -= new EventHandler<StatusEventArgs>(Model_StatusUpdateReceived);
            Model.SetFontToolBarReceived -= new EventHandler<FontEventArgs>(Model_SetFontToolBarReceived);
            Model.ToggleButtonsReceived -= new EventHandler<GUIButtonsEventArgs>(Model_ToggleButtonsReceived);
            Model.SaveAsFileReceived -= new EventHandler<SaveFileEventArgs>(Model_SaveAsFileReceived);
            Model.DownloadedFileComplete -= new EventHandler<LoadFileEventArgs>(Model_DownloadedFileComplete);

        }

        /// <summary>
        /// The caption is reset and old buttons are cleared before refilling, so repeated calls do
        /// not accumulate entries.
        /// </summary>
        private void UpdateRecentDocuments()
        {
            ribbonControlAdv1.OfficeMenu.AuxPanel.Text = Resources.recentdocument_text;
            ribbonControlAdv1.OfficeMenu.AuxPanel.Items.Clear();

            DataView fcReports = Model.GetMyFlexibleReports();
            
            if (fcReports != null)
            {
                // Sorting the view descending by last update puts the most recently changed report
                // at index 0.
                fcReports.Sort = "last_updated_datetime desc";
            }

            // The null test in the loop condition skips the loop when the model returns no view,
            // leaving the panel with only its caption.
            for (int index = 0; fcReports != null && index < fcReports.Count; index = index + 1)
            {
                ToolStripButton tsButton = new ToolStripButton();
                string strTitle = (string)fcReports[index].Row["ReportTitle"] + ".rdl";
                // Titles longer than 43 characters, counting ".rdl", are cut to 40 plus "...", so
                // a 50-character title becomes exactly 43.
                if (strTitle.Length > 43)
                {
                    strTitle = strTitle.Substring(0, 40) + "...";
                }
                // Produces labels numbered from 1, such as "1:Sales.rdl".
                tsButton.Text = string.Format("{0}:{1}", index + 1, strTitle);
                // tsRecent_Click reads the row back from Tag to open the report.
                tsButton.Tag = fcReports[index];
                tsButton.Click += new EventHandler(this.tsRecent_Click);

                ribbonControlAdv1.OfficeMenu.AuxPanel.Items.Add(tsButton);

                // Breaking after index 8 caps the list at nine entries.
                if (index == 8)
                {
                    break;
                }
            }
        }

        //Picks a Recently Opened File
        private void tsRecent_Click(object sender, EventArgs e)
        {
            // The waiting indicator is switched off in the catch below when opening fails.
            showWaiting(true);

            var properties = new ReportProperties();
            try
            {
                var fcReport = (sender as ToolStripButton).Tag as DataRowView;
                // These casts throw if a column holds DBNull or another type, and the exception is
                // handled by the catch below.
                properties.Creator = (Guid)fcReport["FKCreator"];
                properties.RDLContent = Model.GetRDLContent((Guid)fcReport["PKey"], (string)fcReport["RDLocation"]);

                properties.ReportID = (Guid)fcReport["PKey"];
                properties.Title = (string)fcReport["ReportTitle"];
                properties.FileName = (string)fcReport["RDLocation"];
                // The report comes from stored data, so it is marked as already saved.
                properties.ReportSaved = true;

                var statusEventArgs = new StatusEventArgs("Opening: " + properties.Title);
                Model.UpdateStatus(sender, statusEventArgs);

                var openFileEventArgs = new LoadFileEventArgs(properties);
                openFileEventArgs.FileAction = enums.eFileAction.Open;

                

                // The request carries the Open file action so the model treats the download as
                // opening a report.
                Model.DownloadingFile(sender,openFileEventArgs);
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "MainForm:tsRecent_Click", "Downloading opening file:" + properties.FileName));

                
            }
            
            catch(Exception exCaught)
            {
                // Logs the inner exception when present; FileName may still be empty if the
                // failure happened before it was assigned.
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "MainForm:tsRecent_Click.  Failed opening file" + properties.FileName, (exCaught.InnerException ?? exCaught).ToString()));

                showWaiting(false);
            }


        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
        }

        private Uri FormatUri(string baseUri)
        {
            return new Uri(string.Format(baseUri, jaltaRen.BAL.Settings.Common.SSL ? "s": string.Empty, EnterpriseServicesClient.Authentication.Instance.ServerIPAddress, System.Threading.Thread.CurrentThread.CurrentUICulture));
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}

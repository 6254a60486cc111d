/*
 * Connects the form to the report Model's events, turning them into window and toolbar changes. A
 * loaded report is rebuilt as a fresh MDI Document in the shared field sp, and a cleared report
 * closes it. Toolbar buttons are enabled to match the selected control or active tab, the font
 * toolbar mirrors the selected control's font, and the status bar and progress bar are driven
 * through two background workers. A load or clear first stops the m_autoSave timer and closes the
 * open tab before doing anything else. Only a load that succeeds restarts the timer, and it does
 * so at the end. HookEvents wires the main handlers, and ActivateReportDirtyMonitoring adds
 * HandleReportChangeEvent to many of the same events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Reporting.Programming;
using jaltaRen.Reporting.Properties;
using jaltaRen.RDL;
using jaltaRen.Reporting.EventArg;
using SC = jaltaRen.Reporting;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Enum;
namespace jaltaRen.Reporting
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Replaces whatever document is open with a new Document built from the Model's current
        /// RDL data. It then applies the first data section's styles, registers header trackers,
        /// fills the grid and styles tab, and enables the design UI. On success the autosave timer
        /// restarts and dirty monitoring is switched on. Neither catch path reaches StartSaveTimer,
        /// so after a failed load autosave stays stopped.
        /// </summary>
        private void Model_LoadedFileReceived(object sender, LoadFileEventArgs e)
        {
            try
            {
                // The timer is stopped before the old tab is closed and the new document is built,
                // so it isn't running while sp is replaced.
                StopSaveTimer();
                CloseTab();
                TabbedMDIOn = true;
                // sp is the shared current-document field; the other handlers here, such as the
                // Save As handler and CloseTab, act on whatever it holds.
                sp = new Document();
                ((Form)sp).Text = e.ReportProperties.Title;
                ((Form)sp).MdiParent = this;
                sp.LoadTabIndex(Model.DocumentIndex);
                ((Control)sp).Show();
                
                // Reading DataSections[0] requires at least one data section; an empty list throws
                // into the general catch below, which clears the report.
                sp.RowCount = Model.RDLDocument.DataSections[0].GetStyle().AltRowCount;
                ((Control)sp).BackColor = ColorTranslator.FromHtml(Model.RDLDocument.DataSections[0].GetStyle().BackGroundColor);
                sp.AltRowColor = ColorTranslator.FromHtml(Model.RDLDocument.DataSections[0].GetStyle().AltBackGroundColor);
                // Compares the two Color structs, which include name state as well as ARGB, so
                // "White" and "#FFFFFF" compare unequal. When both colours are "#EEEEEE", striping
                // would be invisible, so RowCount becomes 0.
                if (((Control)sp).BackColor == sp.AltRowColor)
                {
                    sp.RowCount = 0;
                }
                // One tracker is added per page header control, in the order the Model lists them.
                foreach (Control headerControl in Model.PageHeaderFields)
                {
                    Model.AddTracker(sender, new TrackerEventArgs(headerControl));
                }
                Model.LoadGrid(sender, e);
                FillStylesTab();
                
                // Design buttons are enabled here only when the document opens on tab index 0;
                // other indices leave the toolbar as it was.
                if (Model.DocumentIndex == 0)
                {
                    Model.ToggleButtons(sender,
                        new GUIButtonsEventArgs(jaltaRen.Reporting.Enum.enums.eActiveButtons.Design));
                }
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "MainForm:Model_LoadedFileReceived",
                                                               "File Successfully Loaded:" + e.ReportProperties.FileName));
                StatusEventArgs statusMessage = new StatusEventArgs(Resources.Status_LoadedSuccessfully);
                Model.UpdateStatus(sender, statusMessage);
                UpdateRecentDocuments();
                StartSaveTimer();
                tabItemDesign.CheckState = CheckState.Checked;
                backStageMain.Hide();
                // Set last, so nothing the load itself does above counts as a report change.
                MonitoringReportDirtyActivated = true;
            }
            catch (FileNotFoundException fileNotFound)
            {
                // Builds one message for both the dialog and the log, with the log file path on
                // its own line between blank lines.
                StringBuilder msg = new StringBuilder();
                msg.Append(Resources.RV2008Required);
                msg.Append(Resources.RV2008Missing);
                msg.Append(Resources.SeeLogFileForDetails);
                msg.Append(Environment.NewLine);
                msg.Append(Model.LogFile);
                msg.Append(Environment.NewLine);
                msg.Append(Environment.NewLine);
                msg.Append(Resources.RV2008IsHere);
                Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Warning, "PreviewReport", msg + " " + fileNotFound));
                MessageBox.Show(msg.ToString(), Resources.RV2008WrongVersionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // This return still runs the finally block, so the progress bar is stopped on this
                // path too.
                return;
            }
            catch (Exception ex)
            {
                // ShowError blocks on its dialog, so the detailed log entry and the clear happen
                // only after the user dismisses it.
                ShowError(ex.GetBaseException().Message);
                StringBuilder logStatement = new StringBuilder();
                logStatement.Append("An error occurred loading the report.");
                logStatement.Append(Environment.NewLine);
                logStatement.Append(
                    "Possible reasons: 1 - report could not be found 2 - rdl document could be invalid.");
                logStatement.Append(Environment.NewLine);
                logStatement.Append("It is not safe to show the report.  Clearing the application of the selected report.");
                logStatement.Append(Environment.NewLine);
                logStatement.Append("If the rdl document is invalid you may be able to edit the file in notepad to correct the problem and try reopening the report");
                logStatement.Append(Environment.NewLine);
                logStatement.Append(ex);
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, "MainForm:Model_LoadedFileReceived",
                                                               logStatement.ToString()));
                // Clears the half-built report so the application isn't left showing a document
                // that failed to load.
                Model.ClearReport(sender, e);
            }
            finally
            {
                // Runs on success and on both failure paths.
                Model.StopProgressBar(sender, e);
            }
        }

        /// <summary>
        /// Does nothing when the timer is null or already stopped, so it can be called before the
        /// timer exists or several times in a row.
        /// </summary>
        private void StopSaveTimer()
        {
            if (m_autoSave != null && m_autoSave.Enabled)
            {
                m_autoSave.Stop();
            }            
        }

        /// <summary>
        /// Does nothing when the timer is null or already running, so a repeated call can't restart
        /// a timer that is already running.
        /// </summary>
        private void StartSaveTimer()
        {
            if (m_autoSave != null && !m_autoSave.Enabled)
            {
                m_autoSave.Start();
            }
        }

        /// <summary>
        /// Each call adds another subscription, so calling it twice makes every handler run twice
        /// per change. Pair it with RemoveSlectedChangeHandlers.
        /// </summary>
        private void AddSlectedChangeHandlers()
        {
            tsAltColorPicker.SelectedColorChanged += tsAltColorPicker_SelectedColorChanged;
            tsPrimaryColorPicker.SelectedColorChanged += tsPrimaryColorPicker_SelectedColorChanged;
            tsTxtRowCount.SelectedIndexChanged += tsTxtRowCount_SelectedIndexChanged;
        }

        /// <summary>
        /// Removing a handler that isn't subscribed is a no-op in C#, so this is harmless when the
        /// handlers are already detached.
        /// </summary>
        private void RemoveSlectedChangeHandlers()
        {
            tsAltColorPicker.SelectedColorChanged -= tsAltColorPicker_SelectedColorChanged;
            tsPrimaryColorPicker.SelectedColorChanged -= tsPrimaryColorPicker_SelectedColorChanged;
            tsTxtRowCount.SelectedIndexChanged -= tsTxtRowCount_SelectedIndexChanged;
        }
        
        /// <summary>
        /// Stops the progress indicator before the modal warning so it isn't left animating behind
        /// the dialog. The message shown has the log file path appended. The Error-level log entry
        /// is written only after the dialog closes.
        /// </summary>
        protected void ShowError(string msg)
        {
            Model.StopProgressBar(this, new EventArgs());
            MessageBox.Show(msg + Environment.NewLine + Resources.SeeLogFileForDetails + " " + Model.LogFile, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Model.ClientLog(this, new LoggingEventArgs(LoggingEventArgs.eType.Error, "MainForm:ShowError", msg));
        }

        /// <summary>
        /// Stops autosave first so the timer isn't left running once the document is closed and
        /// RDLDocument is set to null, then asks the Model to begin validation.
        /// </summary>
        private void Model_ClearReportReceived(object sender, EventArgs e)
        {
            StopSaveTimer();
            CloseTab();
            Model.RDLDocument = null;
            Model.ValidateBegin(sender, new EventArgs());
        }

        /// <summary>
        /// Closes every MDI child, and also closes sp and sets it to null on the first pass; later
        /// passes skip it. With no MDI children the loop body never runs, so sp keeps its value.
        /// </summary>
        private void CloseTab()
        {
            foreach (Form childForm in tabbedMDIManager.MdiChildren)
            {
                childForm.Close();
                if (sp != null)
                {
                    ((Form)sp).Close();
                    sp = null;
                }
            }
        }
        
        /// <summary>
        /// Each call adds another subscription to every event, so it must run once per Model.
        /// GridPropertyReceived, the three page header events and StatusUpdateReceived also get
        /// HandleReportChangeEvent when dirty monitoring is active, and both handlers then run.
        /// </summary>
        public void HookEvents()
        {
            Model.OpenedFileReceived += Model_OpenedFileReceived;
            Model.ShowErrorReceived += Model_ShowErrorReceived;
            Model.LoadedFileReceived += Model_LoadedFileReceived;
            Model.SaveFileReceived += Model_SaveFileReceived;
            Model.ClearReportReceived += Model_ClearReportReceived;
            Model.ReconfigureRequest += Model_ReconfigureRequest;
            Model.ReconfigureComplete += Model_ReconfigureComplete;
            Model.StatusUpdateReceived += Model_StatusUpdateReceived;
            Model.SetFontToolBarReceived += Model_SetFontToolBarReceived;
            Model.ToggleButtonsReceived += Model_ToggleButtonsReceived;
            Model.SaveAsFileReceived += Model_SaveAsFileReceived;
            Model.DownloadedFileComplete += Model_DownloadedFileComplete;
            Model.StartProgressBarReceived += Model_StartProgressBarReceived;
            Model.StopProgressBarReceived += Model_StopProgressBarReceived;
            Model.DeletingReportsReceived += Model_DeletingReportsReceived;
            Model.GridPropertyReceived += Model_GridPropertyReceived;
            Model.RemovingPageHeader += Model_RemovingPageHeader;
            Model.AddPageHeader += Model_AddPageHeader;
            Model.AddedPageHeaderReceived += Model_AddedPageHeaderReceived;
            Model.SelectedTabIndexChanged += Model_SelectedTabIndexChanged;
            
        }

        /// <summary>
        /// Routes the Model's editing events and the column width and row height text boxes to
        /// HandleReportChangeEvent. Calling it twice doubles every subscription, so it must be
        /// balanced by DeactivateReportDirtyMonitoring.
        /// </summary>
        private void ActivateReportDirtyMonitoring()
        {
            Model.GridPropertyReceived += HandleReportChangeEvent;
            Model.UpdatingTablePropertiesReceived += HandleReportChangeEvent;
            Model.DeletedControlReceived += HandleReportChangeEvent;
            Model.AddPageHeader += HandleReportChangeEvent;
            Model.AddedPageHeaderReceived += HandleReportChangeEvent;
            Model.RemovingPageHeader += HandleReportChangeEvent;
            Model.FontChangeReceived += HandleReportChangeEvent;
            Model.AddSelectedColumnReceived += HandleReportChangeEvent;
            Model.RemoveSelectedColumnReceived += HandleReportChangeEvent;
            Model.FreezeColumnReceived += HandleReportChangeEvent;
            Model.UnFreezeColumnReceived += HandleReportChangeEvent;
            Model.StatusUpdateReceived += HandleReportChangeEvent;
            Model.AutoFitReceived += HandleReportChangeEvent;
            Model.AddTrackerReceived += HandleReportChangeEvent;
            Model.PageHeaderControlClickedReceived += HandleReportChangeEvent;
            tsTxtColumnWidth.TextChanged += HandleReportChangeEvent;
            tsTxtRowHeight.TextChanged += HandleReportChangeEvent;

        }

        /// <summary>
        /// Mirrors ActivateReportDirtyMonitoring event for event; a subscription left off this list
        /// would keep reporting changes after deactivation.
        /// </summary>
        private void DeactivateReportDirtyMonitoring()
        {
            Model.GridPropertyReceived -= HandleReportChangeEvent;
            Model.UpdatingTablePropertiesReceived -= HandleReportChangeEvent;
            Model.DeletedControlReceived -= HandleReportChangeEvent;
            Model.AddPageHeader -= HandleReportChangeEvent;
            Model.AddedPageHeaderReceived -= HandleReportChangeEvent;
            Model.RemovingPageHeader -= HandleReportChangeEvent;
            Model.FontChangeReceived -= HandleReportChangeEvent;
            Model.AddSelectedColumnReceived -= HandleReportChangeEvent;
            Model.RemoveSelectedColumnReceived -= HandleReportChangeEvent;
            Model.FreezeColumnReceived -= HandleReportChangeEvent;
            Model.UnFreezeColumnReceived -= HandleReportChangeEvent;
            Model.StatusUpdateReceived -= HandleReportChangeEvent;
            Model.AutoFitReceived -= HandleReportChangeEvent;
            Model.AddTrackerReceived -= HandleReportChangeEvent;
            Model.PageHeaderControlClickedReceived -= HandleReportChangeEvent;
            tsTxtColumnWidth.TextChanged -= HandleReportChangeEvent;
            tsTxtRowHeight.TextChanged -= HandleReportChangeEvent;
        }

        /// <summary>
        /// Only Preview and Design change the timer; any other active tab leaves autosave in its
        /// current state.
        /// </summary>
        private void Model_SelectedTabIndexChanged(object sender, TabIndexArgs e)
        {

            //If we are on the preview tab then turn off autosaving
            if (e.ActiveTab == enums.eActiveButtons.Preview)
            {
                StopSaveTimer();
            }

            if (e.ActiveTab == enums.eActiveButtons.Design)
            {
                StartSaveTimer();
            }

        }

        private void Model_AddedPageHeaderReceived(object sender, PageHeaderEventArgs e)
        {
            ToggleHeaderOption(true, e);
        }

        /// <summary>
        /// Maps a header field name to its menu item's check mark. Names outside the six listed
        /// fall to default and change nothing.
        /// </summary>
        private void ToggleHeaderOption(bool bOn, PageHeaderEventArgs e)
        {
            switch (e.Name)
            {
                case "ReportTitle":
                    reportTitleToolStripMenuItem.Checked = bOn;
                    break;
                case "SiteTitle":
                    siteToolStripMenuItem.Checked = bOn;
                    break;
                case "DeviceTitle":
                    deviceToolStripMenuItem.Checked = bOn;
                    break;
                case "CreatedByTitle":
                    createdByToolStripMenuItem.Checked = bOn;
                    break;
                case "CreateDateTitle":
                    createdDateToolStripMenuItem.Checked = bOn;
                    break;
                case "DateRangeTitle":
                    dateRangeToolStripMenuItem.Checked = bOn;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passes false, so this event clears the matching menu item's check mark.
        /// </summary>
        private void Model_AddPageHeader(object sender, PageHeaderEventArgs e)
        {
            ToggleHeaderOption(false, e);
        }

        /// <summary>
        /// Passes true, so this event sets the matching menu item's check mark.
        /// </summary>
        private void Model_RemovingPageHeader(object sender, PageHeaderEventArgs e)
        {
            ToggleHeaderOption(true, e);
        }

        private void Model_DeletingReportsReceived(object sender, DeleteReportEventArgs e)
        {
            UpdateRecentDocuments();
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is busy, so the loop
        /// pumps messages until the previous run finishes. That wait can last up to two seconds,
        /// and other UI handlers can run during it.
        /// </summary>
        private void Model_StopProgressBarReceived(object sender, EventArgs e)
        {
            showWaiting(false);
            while (bwStatusUpdater.IsBusy)
            {
                Application.DoEvents();
            }
            // Restarts the delay; whatever status text is showing stays for about two seconds
            // before the completion handler replaces it with Ready.
            bwStatusUpdater.RunWorkerAsync();
        }

        /// <summary>
        /// Started from the UI thread, so this completion handler runs on the UI thread and can
        /// update the status bar directly.
        /// </summary>
        private void bwStatusUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Model.UpdateStatus(sender, new StatusEventArgs(Resources.Status_Ready));
        }

        /// <summary>
        /// Sleeps 2000 ms on a worker thread, giving the status delay without freezing the UI.
        /// </summary>
        private void statusUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(2000);
        }

        private void Model_StartProgressBarReceived(object sender, EventArgs e)
        {
            showWaiting(true);
            // Pumps messages so the marquee and hourglass appear before the caller's long-running
            // work starts.
            Application.DoEvents();
        }

        /// <summary>
        /// Starts the progress indicator and hands the event args to bwProgressBar, whose
        /// completion handler stops the indicator again. If the worker is already busy,
        /// RunWorkerAsync throws, and the catch logs at Verbose level and shows the error.
        /// </summary>
        private void Model_DownloadedFileComplete(object sender, LoadFileEventArgs e)
        {
            try
            {
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "MainForm:Model_DownloadedFileComplete",
                                                                "Downloading file " + e.ReportProperties.FileName));
                Model.StartProgressBar(sender, new EventArgs());
                bwProgressBar.RunWorkerAsync(e);
            }
            catch (Exception error)
            {
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "MainForm:Model_DownloadedFileComplete",
                                                                "Error Downloading file " + e.ReportProperties.FileName + ":" + error));
                ShowError(error.ToString());
            }
        }

        /// <summary>
        /// The document title is changed only when Save As wasn't cancelled, and this needs sp to
        /// hold a document.
        /// </summary>
        private void Model_SaveAsFileReceived(object sender, SaveFileEventArgs e)
        {
            Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, "MainForm:Model_SaveAsFileReceived",
                                                            "Savoing File AS" + e.Title));
            if (!e.Cancel)
            {
                ((Control)sp).Text = e.Title;
                UpdateRecentDocuments();
            }
        }

        /// <summary>
        /// With a grid selected, all four table buttons are enabled. With StartUp all are off, and
        /// with Design only Add Column is on; other enum values leave the buttons unchanged. Any
        /// other object, including null, a PictureBox or a Label, gets Add Column only.
        /// </summary>
        private void ToggleTableButtons(object controlSelected)
        {
            if (controlSelected is GridControl)
            {
                tsFreezeColumn.Enabled = true;
                tsRemoveColumn.Enabled = true;
                tsAddColumn.Enabled = true;
                tsExpression.Enabled = true;
            }
            else if (controlSelected is enums.eActiveButtons)
            {
                enums.eActiveButtons option = (enums.eActiveButtons)controlSelected;
                switch (option)
                {
                    case enums.eActiveButtons.StartUp:
                        tsFreezeColumn.Enabled = false;
                        tsRemoveColumn.Enabled = false;
                        tsAddColumn.Enabled = false;
                        tsExpression.Enabled = false;
                        break;
                    case enums.eActiveButtons.Design:
                        tsFreezeColumn.Enabled = false;
                        tsRemoveColumn.Enabled = false;
                        tsAddColumn.Enabled = true;
                        tsExpression.Enabled = false;

                        break;
                    default:
                        break;
                }

            }
            else
            {
                tsFreezeColumn.Enabled = false;
                tsRemoveColumn.Enabled = false;
                tsAddColumn.Enabled = true;
                tsExpression.Enabled = false;
            }
        }

        /// <summary>
        /// These four are enabled first on every call. The StartUp branch below turns the font
        /// combos off again.
        /// </summary>
        private void Model_ToggleButtonsReceived(object sender, GUIButtonsEventArgs e)
        {
            tsCmbFontFamily.Enabled = true;
            tsCmbFontSize.Enabled = true;
            tsRemoveHeader.Enabled = true;
            tsbNew.Enabled = true;
            if (e.ControlSelected is GridControl)
            {
                GridControl grid = e.ControlSelected as GridControl;
                ToolTipInfo toolTipFreezeColumn = superToolTip1.GetToolTip(tsFreezeColumn);
                // The freeze button becomes Unfreeze when the current column is the first unfrozen
                // one. With FrozenCount 2 and ColIndex 2 it shows Unfreeze; with ColIndex 4 it
                // shows Freeze.
                if (grid.CurrentCell.ColIndex == grid.Cols.FrozenCount)
                {
                    tsFreezeColumn.Image = jaltaRen.Reporting.Properties.Resources.UnFreezeColumn;
                    tsFreezeColumn.Tag = "UnFreeze";
                    tsFreezeColumn.Text = Resources.UnFreezeColumn_Text;
                    toolTipFreezeColumn.Header.Text = Resources.UnFreezeColumn_Text;
                    toolTipFreezeColumn.Body.Text = Resources.UnFreezeColumn_ToolTip;
                    superToolTip1.SetToolTip(tsFreezeColumn, toolTipFreezeColumn);
                }
                else
                {
                    tsFreezeColumn.Image = jaltaRen.Reporting.Properties.Resources.FreezeColumn1;
                    tsFreezeColumn.Tag = "Freeze";
                    tsFreezeColumn.Text = Resources.FreezeColumn_Text;
                    toolTipFreezeColumn.Header.Text = Resources.FreezeColumn_Text;
                    toolTipFreezeColumn.Body.Text = Resources.FreezeColumn_ToolTip;
                    superToolTip1.SetToolTip(tsFreezeColumn, toolTipFreezeColumn);
                }
                // Must run before the Entity check below, which narrows Remove Column; run after
                // it, ToggleTableButtons would re-enable it.
                ToggleTableButtons(e.ControlSelected);
                // Reads the row-1 cell of the current column. When its Tag is a read-only Entity,
                // Remove Column is disabled; any other Tag keeps it enabled.
                if (grid[1, grid.CurrentCell.ColIndex].Tag is Entity)
                {
                    Entity entity = grid[1, grid.CurrentCell.ColIndex].Tag as Entity;
                    tsRemoveColumn.Enabled = !entity.ReadOnly;
                }

                tsRemoveImage.Enabled = false;
                tsRemoveHeader.Enabled = true;
            }
            else if (e.ControlSelected is PictureBox)
            {
                tsRemoveImage.Enabled = true;
                tsRemoveHeader.Enabled = true;
                ToggleTableButtons(e.ControlSelected);

            }
            else if (e.ControlSelected is TextBox || e.ControlSelected is Label)
            {
                tsRemoveImage.Enabled = false;
                tsRemoveHeader.Enabled = true;
                ToggleTableButtons(e.ControlSelected);
            }
            else if (e.ControlSelected is enums.eActiveButtons)
            {
                enums.eActiveButtons option = (enums.eActiveButtons)e.ControlSelected;
                // Preview keeps the file commands and turns off formatting, table, styles, sizing
                // and export. StartUp turns off file and formatting commands. Design turns editing
                // on and export off.
                if (option == enums.eActiveButtons.Preview)
                {
                    tsSave.Enabled = true;
                    tsbSave.Enabled = true;
                    tsbSaveAs.Enabled = true;
                    backStageButtonSave.Enabled = true;
                    backStageButtonSaveAs.Enabled = true;
                    backStageButtonClose.Enabled = true;
                    tsbOpen.Enabled = true;
                    tsbMainPanelSaveAs.Enabled = true;
                    tsbClose.Enabled = true;
                    toolStripExFont.Enabled = false;
                    toolStripExHeader.Enabled = false;
                    toolStripExTable.Enabled = false;
                    tsDDExport.Enabled = false;
                    tsExStyles.Enabled = false;
                    tsExSizing.Enabled = false;
                    tsExSizing.Enabled = false;
                    ToggleDocking(false);
                }
                else if (option == enums.eActiveButtons.StartUp)
                {
                    tsSave.Enabled = false;
                    tsbSave.Enabled = false;
                    tsbSaveAs.Enabled = false;
                    backStageButtonSave.Enabled = false;
                    backStageButtonSaveAs.Enabled = false;
                    backStageButtonClose.Enabled = false;
                    tsbMainPanelSaveAs.Enabled = false;
                    tsbClose.Enabled = false;
                    tsCmbFontFamily.Enabled = false;
                    tsCmbFontSize.Enabled = false;
                    toolStripExFont.Enabled = false;
                    toolStripExHeader.Enabled = false;
                    toolStripExTable.Enabled = false;
                    tsExSizing.Enabled = false;
                    tsDDExport.Enabled = false;
                    tsExStyles.Enabled = false;
                    ToggleDocking(false);
                    ToggleTableButtons(e.ControlSelected);
                }
                else if (option == enums.eActiveButtons.Design)
                {
                    tsSave.Enabled = true;
                    tsbSaveAs.Enabled = true;
                    backStageButtonSave.Enabled = true;
                    backStageButtonSaveAs.Enabled = true;
                    backStageButtonClose.Enabled = true;
                    tsbMainPanelSaveAs.Enabled = true;
                    tsbOpen.Enabled = true;
                    tsbMainPanelSaveAs.Enabled = true;
                    tsbSave.Enabled = true;
                    tsbClose.Enabled = true;
                    tsCmbFontFamily.Enabled = true;
                    tsCmbFontSize.Enabled = true;
                    toolStripExFont.Enabled = true;
                    toolStripExHeader.Enabled = true;
                    toolStripExTable.Enabled = true;
                    tsExStyles.Enabled = true;
                    tsExSizing.Enabled = true;
                    ToggleTableButtons(e.ControlSelected);
                    tsDDExport.Enabled = false;
                }
                // A separate check, so RunReport enables only export and leaves every other button
                // as it was.
                if (option == enums.eActiveButtons.RunReport)
                {
                    tsDDExport.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Copies the selected control's font, style and alignment into the toolbar.
        /// </summary>
        private void Model_SetFontToolBarReceived(object sender, FontEventArgs e)
        {
            tsBold.Checked = e.Bold;
            tsItalic.Checked = e.Italic;
            // Detaches the combo handlers while the selections are set in code, so the change
            // isn't handled as if the user picked a font. Each is re-attached once its selection
            // is set.
            tsCmbFontFamily.SelectedIndexChanged -= tsCmbFontFamily_SelectedIndexChanged;
            tsCmbFontSize.SelectedIndexChanged -= tsCmbFontSize_SelectedIndexChanged;
            tsCmbFontFamily.SelectedItem = e.Name;
            tsCmbFontFamily.SelectedIndexChanged += tsCmbFontFamily_SelectedIndexChanged;
            // Parses each size item with m_defaultCulture and stops at the first exact match. With
            // items "8", "10" and "12" and a size of 10, index 1 is selected. If no item matches,
            // the previous selection stays.
            for (int i = 0; i < tsCmbFontSize.Items.Count; i++)
            {
                if (Convert.ToDouble(tsCmbFontSize.Items[i], m_defaultCulture) == e.Size)
                {
                    tsCmbFontSize.SelectedIndex = i;
                    break;
                }
            }
            tsCmbFontSize.SelectedIndexChanged += tsCmbFontSize_SelectedIndexChanged;
            switch (e.AlignmentType)
            {
                case HorizontalAlignment.Center:
                    tsCenterAlign.Checked = true;
                    tsLeftAlign.Checked = false;
                    tsRightAlign.Checked = false;
                    break;
                case HorizontalAlignment.Left:
                    tsLeftAlign.Checked = true;
                    tsCenterAlign.Checked = false;
                    tsRightAlign.Checked = false;
                    break;
                case HorizontalAlignment.Right:
                    tsRightAlign.Checked = true;
                    tsLeftAlign.Checked = false;
                    tsCenterAlign.Checked = false;
                    break;
                // HorizontalAlignment defines only Left, Right and Center, so this is reached only
                // by an out-of-range value; it sets Left without clearing the other two.
                default:
                    tsLeftAlign.Checked = true;
                    break;
            }
        }

        private void Model_StatusUpdateReceived(object sender, StatusEventArgs e)
        {
            statusBarAdvPanel.Text = e.Message;
            // Pumps messages so the new text is painted even while the UI thread is busy with the
            // caller's work.
            Application.DoEvents();
        }

        /// <summary>
        /// Shows a moving marquee while waiting; otherwise it switches to Blocks with Value 0,
        /// leaving an empty bar. It then passes the same flag to Hourglass.
        /// </summary>
        public void showWaiting(bool isWaiting)
        {
            if (isWaiting)
            {
                progressBar.Style = ProgressBarStyle.Marquee;
                progressBar.MarqueeAnimationSpeed = 80;
            }
            else
            {
                progressBar.Style = ProgressBarStyle.Blocks;
                progressBar.Value = 0;
            }
            Hourglass(isWaiting);
        }

        private void bwProgressBar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Stops the progress bar whenever the worker ends, without checking e.Error or
            // e.Cancelled.
            Model.StopProgressBar(sender, new EventArgs());
        }



    }
}

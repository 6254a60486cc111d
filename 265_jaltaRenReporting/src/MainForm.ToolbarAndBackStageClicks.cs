/*
 * Handles the ribbon toolbar and backstage commands of the report designer window. These cover
 * font and alignment buttons, column and image edits, toolbox docking, grid styling, export, and
 * the new, open, save, close and exit flow. Most handlers read the current control state, wrap it
 * in an event-args object and pass it to Model; the form then reacts through the Model_* callbacks
 * at the end. New, open, close and form closing ask about unsaved changes through
 * SaveReportandClose, whose false result (Cancel) stops the action. The flags
 * m_dirtystateShowHideToolbars and MonitoringReportDirtyActivated are shared across handlers and
 * control toolbox syncing and dirty tracking.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.BAL.Service;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Enum;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Messages;
using jaltaRen.CustomControls.Controls.CheckedListBox;
using jaltaRen.CustomControls.Controls.Tree;
using jaltaRen.DAL.Service;
using jaltaRen.Framework.ContactCenterManagement.Client;
using jaltaRen.RDL;
using jaltaRen.RDL.Render;
using jaltaRen.Reporting.BAL.ObjectModel.Group;
using jaltaRen.Reporting.BAL.ObjectModel.Report;
using jaltaRen.Reporting.BAL.ObjectModel.Table;
using jaltaRen.Reporting.Controls.ColumnSelectorControls;
using jaltaRen.Reporting.Enum;
using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Properties;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using static jaltaRen.Framework.Common.Utilities.Enums;


namespace jaltaRen.Reporting
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Builds a FontEventArgs from the current bold, italic, family and size controls, so an
        /// alignment change also carries the whole font state. Alignment is the clicked button's
        /// checked state after its toggle, so clicking an already checked button sends false with
        /// that alignment type. The size is converted with m_defaultCulture rather than the current
        /// culture.
        /// </summary>
        private void AlignmentChange(object sender, System.Windows.Forms.HorizontalAlignment type, ToolStripButton tsb)
        {
            FontEventArgs fontEvents = new FontEventArgs(tsBold.Checked, tsItalic.Checked, new FontFamily(tsCmbFontFamily.SelectedItem.ToString()), (float)Convert.ToDouble(tsCmbFontSize.SelectedItem, m_defaultCulture));
            fontEvents.Alignment = tsb.Checked;
            fontEvents.AlignmentType = type;
            Model.FontChange(sender, fontEvents);
        }

        /// <summary>
        /// The checked state is flipped before FontChange runs, so FontChange sees the new state.
        /// </summary>
        private void tsBold_Click(object sender, EventArgs e)
        {
            tsBold.Checked = !tsBold.Checked;
            FontChange(sender);
        }

        private void tsItalic_Click(object sender, EventArgs e)
        {
            tsItalic.Checked = !tsItalic.Checked;
            FontChange(sender);
        }

        private void tsCmbFontFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            FontChange(sender);
        }

        private void tsCmbFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            FontChange(sender);
        }

        /// <summary>
        /// The blank column comes from sp.AddBlankColumn and is handed to the model wrapped in
        /// ColumnEventArgs.
        /// </summary>
        private void tsAddColumnButton_Click(object sender, EventArgs e)
        {
            Model.AddUpdateColumns(sender, new jaltaRen.Reporting.EventArg.ColumnEventArgs(sp.AddBlankColumn()));
        }

        private void tsDeleteColumnButton_Click(object sender, EventArgs e)
        {
            Model.DeleteSelectedColumns(sender, new jaltaRen.Reporting.EventArg.ColumnEventArgs()); ;
        }

        private void tsPropertyColumn_Click(object sender, EventArgs e)
        {
            Model.PropertyColumn(sender, e);
        }

        /// <summary>
        /// Only the toolbox item maps to a control here. In auto-hide mode the item's Tag, not the
        /// control's Visible, decides the new state: an "unchecked" tag shows the panel and any
        /// other tag hides it. Otherwise the panel's current Visible value is inverted.
        /// </summary>
        private void ViewClick(object sender, EventArgs e)
        {
            System.Windows.Forms.Control ctrl = null;
            ToolStripItem tsmn = sender as ToolStripItem;
            if (tsmn.Name.ToLower() == "tsviewtoolbox")
            {
                ctrl = gbToolBox;
            }
            if (dockingManager.GetAutoHideMode(ctrl))
            {
                if ((string)tsmn.Tag == "unchecked")
                {
                    this.ShowDock(ctrl, tsmn, true);
                }
                else
                {
                    this.ShowDock(ctrl, tsmn, false);
                }
            }
            else
            {
                this.ShowDock(ctrl, tsmn, !ctrl.Visible);
            }
        }
        /// <summary>
        /// Keeps the item's image, Tag and Checked state in step with the dock visibility. The Tag
        /// strings written here are the ones ViewClick compares. m_dirtystateShowHideToolbars is
        /// set even when ctrl is null, and from then on both ToggleDocking overloads return at
        /// once, so the user's own choice is not overridden.
        /// </summary>
        private void ShowDock(System.Windows.Forms.Control ctrl, ToolStripItem tsmn, bool dockVisible)
        {
            if (ctrl != null)
            {
                if (dockVisible)
                {
                    tsmn.Image = (System.Drawing.Image)Resources.checkboxChecked;
                    tsmn.Tag = "checked";
                }
                else
                {
                    tsmn.Image = (System.Drawing.Image)Resources.checkboxUnChecked;
                    tsmn.Tag = "unchecked";
                }
                (tsmn as ToolStripButton).Checked = dockVisible;
                this.dockingManager.SetDockVisibility(ctrl, dockVisible);
            }

            m_dirtystateShowHideToolbars = true;
        }

        /// <summary>
        /// Sets toolbox visibility from code, updating the menu item's image, Tag and Checked state
        /// to match. It does nothing once the user has toggled the toolbox through ShowDock.
        /// </summary>
        private void ToggleDocking(bool show)
        {
            if (m_dirtystateShowHideToolbars)
            {
                return;
            }
            if (show)
            {
                tsViewToolBox.Image = (System.Drawing.Image)Resources.checkboxChecked;
                tsViewToolBox.Tag = "checked";
                tsViewToolBox.Checked = true;
            }
            else
            {
                tsViewToolBox.Image = (System.Drawing.Image)Resources.checkboxUnChecked;
                tsViewToolBox.Tag = "unchecked";
                tsViewToolBox.Checked = false;
            }

            this.dockingManager.SetDockVisibility(gbToolBox, show);            
        }
        /// <summary>
        /// Works like the one-argument overload, except that tsViewToolBox.Checked is left
        /// unchanged. Only showHeader affects the result.
        /// </summary>
        private void ToggleDocking(bool showHeader, bool warnings)
        {
            if (m_dirtystateShowHideToolbars)
            {
                return;
            }
            if (showHeader)
            {
                tsViewToolBox.Image = (System.Drawing.Image)Resources.checkboxChecked;
                tsViewToolBox.Tag = "checked";
            }
            else
            {
                tsViewToolBox.Image = (System.Drawing.Image)Resources.checkboxUnChecked;
                tsViewToolBox.Tag = "unchecked";
            }
            this.dockingManager.SetDockVisibility(gbToolBox, showHeader);
        }
        /// <summary>
        /// Returns true when there is nothing to ask about (sp is null or the report is not dirty),
        /// when the user picks No and the changes are dropped, or when the user picks Yes and
        /// saveHelper runs. Only Cancel returns false. saveHelper restarts the save timer in its
        /// finally block, so after Yes the timer is running again when the caller continues. A save
        /// error is reported inside saveHelper, and true is still returned.
        /// </summary>
        private bool SaveReportandClose()
        {
            bool retVal = true;
            if (sp != null)
            {
                if (Model.RDLDocument.ReportProperty.ReportIsDirty)
                {

                    System.Windows.Forms.DialogResult dlgResult = MessageBox.Show(Resources.SaveReportandClose, Resources.FlexibleReporting_Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (dlgResult != DialogResult.Cancel)
                    {
                        if (dlgResult == DialogResult.Yes)
                        {
                            this.saveHelper(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Opens the report manager only when the user has at least one report. Any dialog result
        /// other than Cancel downloads and opens the chosen report.
        /// </summary>
        private void tsmnManageMyReports_Click(object sender, EventArgs e)
        {
            if (Model.GetMyFlexibleReports().Count > 0)
            {
                Reports dlg = new Reports(enums.eFileAction.ManageReport);
                if (dlg.ShowDialog() != DialogResult.Cancel)
                {
                    Model.UpdateStatus(sender, new StatusEventArgs(Resources.Status_Opening + ": " + dlg.ReportProperty.Title));
                    Model.StartProgressBar(sender, new EventArgs());
                    ReportProperties rp = dlg.ReportProperty;

                    // With ReportSaved true, a later saveHelper call saves under FileName instead
                    // of showing the Save As dialog.
                    rp.ReportSaved = true;
                    jaltaRen.Reporting.EventArg.LoadFileEventArgs ev = new jaltaRen.Reporting.EventArg.LoadFileEventArgs(rp);
                    ev.FileAction = jaltaRen.Reporting.Enum.enums.eFileAction.Open;
                    Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, @"MainForm:tsOpenMenuItem_Click", @"Downloading opening file:" + rp.FileName));
                    Model.DownloadingFile(sender, ev);
                }
            }
            else
            {
                MessageBox.Show(Resources.MsgBox_NoMngReports, Resources.MsgBox_NoMngReportsTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void tsInsertImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Image Files(*.bmp;*.png;*.gif;*.jpg;*.jpeg)|*.bmp;*.png;*.gif;*.jpg;*.jpeg";
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Forms.PictureBox pb = new System.Windows.Forms.PictureBox();
                // The first dash-separated group of a new GUID gives a short unique control name,
                // such as "Image_" followed by eight hex digits.
                string[] s = Guid.NewGuid().ToString().Split("-".ToCharArray());
                pb.Name = "Image_" + s[0];
                pb.Image = System.Drawing.Image.FromFile(openFileDialog1.FileName);
                pb.Size = pb.Image.Size;
                // The picture box is sized to the image, registered with the tracker, and also
                // kept in PageHeaderFields.
                Model.AddTracker(sender, new TrackerEventArgs(pb));
                Model.PageHeaderFields.Add(pb);
            }
        }
        private void tsDeleteImage_Click(object sender, EventArgs e)
        {
            Model.DeletingControl(sender, new TrackerEventArgs());
        }
        private void tsFreeze_Click(object sender, EventArgs e)
        {
            // The button's Tag picks the action. "Freeze" freezes the column, and any other Tag,
            // including null, unfreezes it.
            if ((string)(sender as ToolStripItem).Tag == "Freeze")
            {
                Model.FreezeColumn(sender, e);
            }
            else
            {
                Model.UnFreezeColumn(sender, e);
            }
        }
        /// <summary>
        /// A false result from SaveReportandClose cancels the close. Application.Exit is called
        /// only when the close goes ahead.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The save timer is stopped before the unsaved-changes prompt and restarted only when
            // the close is cancelled.
            StopSaveTimer();
            if (SaveReportandClose())
            {
                Model.UpdateStatus(sender, new StatusEventArgs(Resources.Status_ClosingFlex));
                Model.StartProgressBar(sender, e);
                this.bwProgressBar.CancelAsync();
                if (Model.RDLDocument != null)
                {
                    // Marking the report saved here comes after the prompt has been answered.
                    Model.RDLDocument.ReportProperty.ReportSaved = true;
                }
                SaveFlexSettings();
                unHookEvents();
                System.Windows.Forms.Application.Exit();
            }
            else
            {
                StartSaveTimer();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows the start-up dialog unless it has been turned off, then creates or opens a report as chosen there.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            ApplicationSettings appSettings = new ApplicationSettings();
            string strShowStartUp = appSettings.GetValue("FlexStartUp");
            // FlexStartUp holds the dialog's hide choice as lowercase text (see the SetValue
            // below). A missing value or "false" shows the dialog.
            if (strShowStartUp == null || strShowStartUp == "false")
            {
                SetUp setUp = new SetUp();
                setUp.TopLevel = true;
                if (setUp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Only NewReport and ExistingReport start an action. Any other start type just
                    // closes the dialog.
                    switch (Model.StartType)
                    {
                        case enums.eStartType.NewReport:
                            {
                                tsbNew_Click(sender, e);
                            }
                            break;
                        case enums.eStartType.ExistingReport:
                            {
                                tsbOpen_Click(sender, e);
                            }
                            break;
                    }

                }
                // Both settings are written even when the dialog was not closed with OK.
                appSettings.SetValue("FlexStartUpAction", Model.StartType.ToString());
                appSettings.SetValue("FlexStartUp", Convert.ToString(setUp.HideWindow).ToLower());
            }
            // Resetting StartType matters because openHelper reads it. ExistingReport gives
            // DocumentIndex 0, so after this reset later opens use index 1.
            Model.StartType = enums.eStartType.None;
            appSettings.Dispose();
        }

        private void SaveFlexSettings()
        {
            ApplicationSettings appSettings = new ApplicationSettings();
            // Stored with bool.ToString, so the value is "True" or "False".
            appSettings.SetValue("FlexDesignerToolbox", tsViewToolBox.Checked.ToString());
            appSettings.Dispose();
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            // Cultures starting with "en" or "nl" are cut to two letters, so "en-US" becomes "en"
            // and "nl-BE" becomes "nl". Others, such as "de-DE", are passed in full.
            string lang = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            if (lang.StartsWith("en") || lang.StartsWith("nl"))
            {
                lang = lang.Substring(0, 2);
            }
            StringBuilder url = new StringBuilder();
            url.Append(Common.EnterpriseServicesUrl);
            // A slash is added only when the base address lacks one, so the relative help path
            // joins with exactly one separator.
            if (!url.ToString().EndsWith("/"))
            {
                url.Append("/");
            }
            url.Append("ZENVAFENWeb/webforms/help/securityfreehelp.aspx?Culture=");
            url.Append(lang);
            Process.Start(url.ToString());
        }
        private void tsLeftAlign_Click(object sender, EventArgs e)
        {
            // The other two alignment buttons are cleared first, so at most one of the three is
            // checked at a time. The same pattern is used in the center and right handlers.
            tsRightAlign.Checked = false;
            tsCenterAlign.Checked = false;
            tsLeftAlign.Checked = !tsLeftAlign.Checked;
            AlignmentChange(sender, System.Windows.Forms.HorizontalAlignment.Left, tsLeftAlign);
        }

        private void tsCenterAlign_Click(object sender, EventArgs e)
        {
            tsRightAlign.Checked = false;
            tsLeftAlign.Checked = false;
            tsCenterAlign.Checked = !tsCenterAlign.Checked;
            AlignmentChange(sender, System.Windows.Forms.HorizontalAlignment.Center, tsCenterAlign);
        }

        private void tsRightAlign_Click(object sender, EventArgs e)
        {
            tsCenterAlign.Checked = false;
            tsLeftAlign.Checked = false;
            tsRightAlign.Checked = !tsRightAlign.Checked;
            AlignmentChange(sender, System.Windows.Forms.HorizontalAlignment.Right, tsRightAlign);
        }
        private void headerItemView_Click(object sender, EventArgs e)
        {
            // The menu item's Tag must hold a ReportHeader. When the item is unchecked, the header
            // control is selected and then deleted from the design surface. When it is checked,
            // the header is re-added at its stored X and Y, and RemovePageHeader is called with
            // the control name as both arguments.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            ReportHeader rptHeader = (ReportHeader)menuItem.Tag;
            if (!menuItem.Checked)
            {
                Model.SelectControl(sender, new TrackerEventArgs(rptHeader.ControlName));
                Model.DeletingControl(sender, new TrackerEventArgs(rptHeader.ControlName));
            }
            else
            {
                sp.AddHeader(rptHeader.ControlName, rptHeader.DisplayValue, rptHeader.X, rptHeader.Y);
                Model.RemovePageHeader(sender, new PageHeaderEventArgs(rptHeader.ControlName, rptHeader.ControlName));
            }
        }

        private void tsChkScaleToFit_Click_1(object sender, EventArgs e)
        {
            // True is always sent, whatever the button's checked state.
            Model.AutoFitChanged(sender, new GridPropertyEventArgs(true));
        }
        /// <summary>
        /// Empty text is skipped. The key filter allows only digits, and text that is not a valid
        /// Int16 value, such as a value above 32767 or pasted text, is ignored.
        /// </summary>
        private void tsTxtColumnWidth_TextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tsTxtColumnWidth.Text))
            {
                return;
            }
            short columnWidth;
            if (short.TryParse(tsTxtColumnWidth.Text, out columnWidth))
            {
                sp.SetcolumnWidth(columnWidth);
            }
        }

        private void tsTxtRowHeight_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the column-width handler. For example, "40000" fails short.TryParse and
            // leaves the row height unchanged.
            if (String.IsNullOrEmpty(tsTxtRowHeight.Text))
            {
                return;
            }
            short rowHeight;
            if (short.TryParse(tsTxtRowHeight.Text, out rowHeight))
            {
                sp.SetRowHeight(rowHeight);
            }
        }
        private void tsPrimaryColorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            // Any color change pushes the row count and both colors to the model through
            // updateGrid.
            updateGrid();
        }

        private void tsAltColorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            updateGrid();
        }
        private void existingColumnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColumnSelector cs = new ColumnSelector();
            cs.ShowDialog();
        }
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Model.ExportReport(sender, new ExportEventArgs(RenderType.Excel));
        }

        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Model.ExportReport(sender, new ExportEventArgs(RenderType.PDF));
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            // The modifiers must equal Ctrl+Shift exactly. Ctrl+Shift+Alt+D does not match.
            if ((e.KeyCode == Keys.D) && (e.Modifiers == (Keys.Control | Keys.Shift)))
            {
                SafeRecovery safeRecovery = new SafeRecovery();
                safeRecovery.ShowDialog();
            }
        }

        private void tsTxtRowCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row count text is converted inside updateGrid.
            updateGrid();
        }

        private void tsExpression_Click(object sender, EventArgs e)
        {
            Model.BuildExpression();
        }

        private void excel2007ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Model.ExportReport(sender, new ExportEventArgs(RenderType.Excel2007));
        }

        private void MainForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            btn_help_Click(sender, e);
        }
        /// <summary>
        /// Stops the save timer and asks about unsaved changes before clearing. On Cancel the timer
        /// is restarted, as the report stays open.
        /// </summary>
        private void newHelper(object sender, EventArgs e)
        {
            // newHelper's cleared-report sequence sets DocumentIndex to 0 and then reconfigures
            // the data source.
            StopSaveTimer();
            if (!SaveReportandClose())
            {
                StartSaveTimer();
                return;
            }           

            // HandleReportChangeEvent compares this status text and turns dirty monitoring off for
            // it, so clearing the report does not mark the new one dirty.
            Model.UpdateStatus(sender, new StatusEventArgs(mPreparingToCreateNewReportStatusMessage));
            Model.ClearReport(sender, e);
            Model.DocumentIndex = 0;
            Model.ReconfigureDataSource();
        }
        private void openHelper(object sender, EventArgs e)
        {
            StopSaveTimer();
            // As in newHelper, Cancel at the unsaved-changes prompt restarts the timer and leaves
            // the current report open.
            if (!SaveReportandClose())
            {
                StartSaveTimer();
                return;
            }            

            // Model.Open is called before the report dialog is shown, and only an OK result goes
            // on to download.
            Model.Open(sender, new OpenFileEventArgs());
            Reports dlg = new Reports(enums.eFileAction.Open);
            try
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // ExistingReport, set by the start-up dialog, selects document index 0. Every
                    // other start type selects 1.
                    if (Model.StartType == enums.eStartType.ExistingReport)
                    {
                        Model.DocumentIndex = 0;
                    }
                    else
                    {
                        Model.DocumentIndex = 1;
                    }

                    // This first status message is one of the three that HandleReportChangeEvent
                    // uses to switch dirty monitoring off before loading.
                    Model.UpdateStatus(sender, new StatusEventArgs(mPreparingToOpenReportStatusMessage));
                    Model.UpdateStatus(sender, new jaltaRen.Reporting.EventArg.StatusEventArgs(Resources.Status_Opening + ": " + dlg.ReportProperty.Title));
                    Model.StartProgressBar(sender, new EventArgs());
                    ReportProperties rp = dlg.ReportProperty;

                    rp.ReportSaved = true;
                    jaltaRen.Reporting.EventArg.LoadFileEventArgs ev = new jaltaRen.Reporting.EventArg.LoadFileEventArgs(rp);
                    ev.FileAction = jaltaRen.Reporting.Enum.enums.eFileAction.Open;
                    Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, @"MainForm:tsOpenMenuItem_Click", @"Downloading opening file:" + rp.FileName));
                    Model.DownloadingFile(sender, ev);
                }
            }
            catch (Exception ex)
            {
                // The inner exception is logged when there is one, otherwise the exception itself.
                // The waiting indicator and progress bar are then reset and the save timer
                // restarted before the message is shown.
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, @"MainForm:tsOpenMenuItem_Click   Error Opening File", ex.InnerException != null ? ex.InnerException.ToString() : ex.ToString()));
                showWaiting(false);
                Model.StopProgressBar(sender, new EventArgs());
                StartSaveTimer();
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Runs after a successful save. Only a global report whose Creator is Guid.Empty triggers
        /// the prompt. On Yes, the current user becomes Creator on the local report property and is
        /// also sent to the configuration service as the new owner.
        /// </summary>
        private void AuditUser()
        {
            if (Model.RDLDocument != null)
            {
                if (Model.RDLDocument.ReportProperty.Global == true)
                {
                    if (Model.RDLDocument.ReportProperty.Creator.Equals(Guid.Empty))
                    {
                        if (MessageBox.Show(Resources.ReportNeedsNewOwner, Resources.ReportNeedsNewOwnerTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            MoveFlexibleReportToUserRequest request = new MoveFlexibleReportToUserRequest();
                            request.ReportID = Model.RDLDocument.ReportProperty.ReportID;
                            request.NewUser = Model.GetCurrentUser();
                            Model.RDLDocument.ReportProperty.Creator = Model.GetCurrentUser();
                            Model.ConfigService.MoveFlexibleReportToUser(request);                            
                        }                       
                    }
                }
            }
        }

        private void saveHelper(object sender, EventArgs e)
        {
            try
            {
                StopSaveTimer();
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, @"MainForm:tsButtonSave_Click", @"Saving File to the Server:" + Model.RDLDocument.ReportProperty.FileName));
                // ReportSaved decides the path. When it is true, the report saves to its existing
                // FileName and then AuditUser runs. When it is false, the Save As dialog is shown
                // instead.
                if (Model.RDLDocument.ReportProperty.ReportSaved)
                {
                    jaltaRen.Reporting.EventArg.SaveFileEventArgs args = new jaltaRen.Reporting.EventArg.SaveFileEventArgs(Model.RDLDocument.ReportProperty.FileName);
                    Model.SaveFile(sender, args);
                    AuditUser();
                }
                else
                {
                    Reports dlg = new Reports(enums.eFileAction.SaveAs);
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the full exception text, while the user sees only the
                // generic resource message.
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Exception, @"MainForm:tsButtonSave_Click", @"Error Saving File: " + ex.ToString()));
                System.Windows.Forms.MessageBox.Show(Resources.ErrorSaving_Text, Resources.ErrorSaving_Caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after a save, an error or a Save As alike: the timer restarts and the
                // backstage view is hidden. Dirty monitoring is switched back on so that later
                // edits can mark the report dirty again, because HandleReportChangeEvent switches
                // it off after marking.
                StartSaveTimer();
                backStageMain.Hide();
                if (!MonitoringReportDirtyActivated)
                {
                    MonitoringReportDirtyActivated = true;
                }
            }
        }
        private void saveAsHelper(object sender, EventArgs e)
        {
            StopSaveTimer();
            // The dialog result is not checked, so the timer restarts and the backstage view hides
            // whether or not a save happened.
            Reports dlg = new Reports(enums.eFileAction.SaveAs);
            dlg.ShowDialog();
            StartSaveTimer();
            backStageMain.Hide();
        }
        private void closeHelper(object sender, EventArgs e)
        {
            Model.StartProgressBar(sender, new EventArgs());
            Model.UpdateStatus(sender, new StatusEventArgs(mClosingDocumentStatusMessage));
            // The unsaved-changes prompt appears only when a tabbed document is open. The
            // closed-document status is posted in every case, even after Cancel, and
            // HandleReportChangeEvent matches it to switch off dirty monitoring.
            if (tabbedMDIManager.MdiChildren.Length > 0)
            {
                if (SaveReportandClose())
                {
                    Model.ClearReport(sender, e);
                }
            }
            Model.UpdateStatus(sender, new StatusEventArgs(mClosedDocumentStatusMessage));
            Model.StopProgressBar(sender, new EventArgs());
        }
        /// <summary>
        /// Clears the remembered login. The logout handlers call this before either restarting the
        /// application or closing the form.
        /// </summary>
        private void logOutHelper()
        {
            jaltaRen.BAL.Settings.Client.RememberCredentials = false;
            jaltaRen.BAL.Settings.Client.Username = string.Empty;
            jaltaRen.BAL.Settings.Client.Password = string.Empty;
        }
        private void tsbLogoutAndExit_Click(object sender, EventArgs e)
        {
            // Credentials are cleared before Close, so they stay cleared even if FormClosing
            // cancels the close.
            logOutHelper();
            this.Close();

        }
        private void tsbExit_Click(object sender, EventArgs e)
        {
            Model.UpdateStatus(sender, new StatusEventArgs(Resources.Status_ClosingFlex));
            this.Close();
        }
        private void tsbLogout_Click(object sender, EventArgs e)
        {
            logOutHelper();
            System.Windows.Forms.Application.Restart();
        }
        private void tsAbout_Click(object sender, EventArgs e)
        {
            AboutFlex about = new AboutFlex();
            about.ShowDialog();
        }
        /// <summary>
        /// The toolbar and backstage buttons below delegate to the same helpers, so both entry
        /// points behave the same.
        /// </summary>
        private void tsbMainPanelSaveAs_Click(object sender, EventArgs e)
        {
            saveAsHelper(sender, e);
        }
        private void tsbNew_Click(object sender, EventArgs e)
        {
            newHelper(sender, e);
        }
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            openHelper(sender, e);
        }
        private void tsbSave_Click(object sender, EventArgs e)
        {
            saveHelper(sender, e);
        }
        private void tsbClose_Click(object sender, EventArgs e)
        {
            closeHelper(sender, e);
        }
        private void backStageButtonNew_Click(object sender, EventArgs e)
        {
            newHelper(sender, e);
        }
        private void backStageButtonOpen_Click(object sender, EventArgs e)
        {
            openHelper(sender, e);
        }
        private void backStageButtonSave_Click(object sender, EventArgs e)
        {
            saveHelper(sender, e);
        }
        private void backStageButtonSaveAs_Click(object sender, EventArgs e)
        {
            saveAsHelper(sender, e);
        }
        private void backStageButtonClose_Click(object sender, EventArgs e)
        {
            closeHelper(sender, e);
        }
        private void backStageButtonAbout_Click(object sender, EventArgs e)
        {
            AboutFlex about = new AboutFlex();
            about.ShowDialog();
        }
        private void backStageButtonLogOut_Click(object sender, EventArgs e)
        {
            logOutHelper();
            System.Windows.Forms.Application.Restart();
        }
        private void backStageButtonExit_Click(object sender, EventArgs e)
        {
            Model.UpdateStatus(sender, new StatusEventArgs(Resources.Status_ClosingFlex));
            this.Close();
        }
        private void backStageButtonExitLogOut_Click(object sender, EventArgs e)
        {
            logOutHelper();
            this.Close();
        }
        private void FillStylesTab()
        {
            // Change handlers are detached while the controls are filled from sp, so the
            // assignments do not each push updates. updateGrid then runs once, and the handlers
            // are reattached afterwards.
            RemoveSlectedChangeHandlers();

            this.tsTxtRowCount.Text = Convert.ToString(sp.RowCount);
            this.tsPrimaryColorPicker.Color = sp.PrimaryRowColor;
            this.tsAltColorPicker.Color = sp.AltRowColor;
            this.updateGrid();

            AddSlectedChangeHandlers();
        }

        private void Model_GridPropertyReceived(object sender, jaltaRen.Reporting.EventArg.GridPropertyEventArgs e)
        {
            // Only a GridCurrentCell with a column (ColIndex not -1) updates the boxes. Setting
            // their Text raises the TextChanged handlers above, which pass the same width and
            // height back to sp.
            GridCurrentCell gc = e.SelectedObject as GridCurrentCell;
            if ((null != gc) && (gc.ColIndex != -1))
            {
                tsTxtColumnWidth.Text = gc.Grid.GetColWidth(gc.ColIndex).ToString();
                tsTxtRowHeight.Text = gc.Grid.GetRowHeight(gc.RowIndex).ToString();
            }
        }
        private void updateGrid()
        {
            if (sp != null)
            {
                // The row count text is converted with Convert.ToInt16.
                this.sp.RowCount = Convert.ToInt16(this.tsTxtRowCount.Text);
                this.sp.PrimaryRowColor = this.tsPrimaryColorPicker.Color;
                // A row count of 0 sets the alternate color to the primary color, so the table
                // uses one color. For example, primary white with alternate grey and 0 rows gives
                // white for both.
                this.sp.AltRowColor = (this.sp.RowCount == 0) ? this.tsPrimaryColorPicker.Color : this.tsAltColorPicker.Color;
                TablePropertyEventArgs args = new TablePropertyEventArgs(this.sp.AltRowColor, this.sp.PrimaryRowColor, Convert.ToInt16(this.sp.RowCount));
                Model.UpdatingTableProperties(this, args);
            }
        }

        private void tsTxtColumnWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CheckIfKeyPressedIsNumericValue(e);
        }

        private void tsTxtRowHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CheckIfKeyPressedIsNumericValue(e);
        }

        private bool CheckIfKeyPressedIsNumericValue(KeyPressEventArgs e)
        {
            // Returns true for characters that are neither digits nor control characters. The
            // callers assign this to Handled, which suppresses the key. For example, 'a' is
            // suppressed, while '5' and Backspace pass through.
            return (!char.IsDigit(e.KeyChar)) && (!char.IsControl(e.KeyChar));
        }


        private void HandleReportChangeEvent(object sender, EventArgs args)
        {            
            // Changes mark the report dirty by default. Grid events with a current cell in column
            // -1, or with a selected object that is not a GridCurrentCell, GridStyleInfo or bool,
            // are ignored.
            bool monitorDirtyState = true;

            if (args is jaltaRen.Reporting.EventArg.GridPropertyEventArgs)
            {
                var theSelectedObject = (args as jaltaRen.Reporting.EventArg.GridPropertyEventArgs).SelectedObject;
                if (theSelectedObject is GridCurrentCell )
                {
                    if(((GridCurrentCell)theSelectedObject).ColIndex == -1)
                    {
                        monitorDirtyState = false;
                    }
                }
                else if (theSelectedObject is GridStyleInfo || theSelectedObject is Boolean)
                {
                }
                else
                {
                    monitorDirtyState = false;
                }
            }
            else if (args is StatusEventArgs)
            {
                var statusEventMessage = (args as StatusEventArgs).Message;
                if(statusEventMessage == mClosedDocumentStatusMessage || statusEventMessage == mPreparingToCreateNewReportStatusMessage || statusEventMessage == mPreparingToOpenReportStatusMessage)
                {
                    MonitoringReportDirtyActivated = false;     // Turn off to prevent setting to dirty updating status.
                    monitorDirtyState= false;
                }
                else
                {
                    // Status events never mark the report dirty. Only the three lifecycle messages
                    // above also switch monitoring off.
                    monitorDirtyState = false;
                }
            }
            
            if (monitorDirtyState)
            {
                // After a change marks the report dirty, MonitoringReportDirtyActivated is set to
                // false. saveHelper sets it back to true.
                Model.RDLDocument.ReportProperty.ReportIsDirty = true;
                MonitoringReportDirtyActivated = false;
            }

        }

        public void Model_SaveFileReceived(object sender, jaltaRen.Reporting.EventArg.SaveFileEventArgs e)
        {
            // Only server saves update the status with the report title, refresh the
            // recent-documents list and stop the progress bar.
            if (e.ServerSave)
            {
                jaltaRen.Reporting.EventArg.StatusEventArgs args = new jaltaRen.Reporting.EventArg.StatusEventArgs(String.Format(Resources.ResourceManager.GetString("Status_SaveServer"), Model.RDLDocument.ReportProperty.Title));
                Model.UpdateStatus(sender, args);
                UpdateRecentDocuments();
                Model.StopProgressBar(sender, e);
            }
        }

        private void Model_OpenedFileReceived(object sender, jaltaRen.Reporting.EventArg.OpenFileEventArgs e)
        {
            try
            {
                Model.ClientLog(sender, new LoggingEventArgs(LoggingEventArgs.eType.Verbose, @"MainForm:Model_OpenedFileReceived", @"opening file:" + e.Filename));
                jaltaRen.Reporting.EventArg.StatusEventArgs args = new jaltaRen.Reporting.EventArg.StatusEventArgs(Resources.Status_OpeningFile);
                Model.UpdateStatus(sender, args);
                // The load arguments are rebuilt from the file name, with ReportSaved true so that
                // a later Save writes to this file. Loading runs on the background worker.
                jaltaRen.Reporting.EventArg.LoadFileEventArgs a = new jaltaRen.Reporting.EventArg.LoadFileEventArgs();
                a.ReportProperties.FileName = e.Filename;
                a.ReportProperties.ReportSaved = true;
                a.FileAction = jaltaRen.Reporting.Enum.enums.eFileAction.Open;
                this.bwProgressBar.RunWorkerAsync(a);
            }
            catch (Exception ex)
            {
                // Errors while starting the load, including RunWorkerAsync failing because the
                // worker is already busy, are shown through ShowError.
                ShowError(ex.Message);
            }
        }
        private void Model_ShowErrorReceived(object sender, ErrorDisplayEventArgs e)
        {
            // Model errors are displayed with the same ShowError used by the open paths.
            ShowError(e.ErrString);
        }

    }
}

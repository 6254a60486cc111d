/*
 * Locks the dialog while schedule configuration is sent on a background worker, then either closes
 * it or reloads it, and also holds the panel switching, the business-hour dropdown filling and the
 * name and association checks. SetWaitingForBackground(false) disables the controls and shows the
 * wait indicator. backgroundWorker_DoWork sends the ConfigurationData it receives as its argument,
 * together with the schedules that have no business hours, through SchedulingData. The attached
 * completion handler then either closes the dialog with OK, or unlocks it, turns Apply off and
 * re-initializes it. Each validator returns a bool and hands back an error message through its out
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Data;
using jaltaRen.Common;
using Syncfusion.Windows.Forms;
using Timer = System.Threading.Timer;
using jaltaRen.CCS.Client.Dialogs;
using System.Windows.Threading;
using System.Globalization;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationDialog : Form, IScheduleConfigurationDialog
    {
        /// <summary>
        /// This function will lock or unlock the ui for use
        /// </summary>
        private void SetWaitingForBackground(bool enabled)
        {
            // Passing true makes the controls usable and hides the wait picture and label. Passing
            // false shows the wait indicator and disables the controls.
            pictureBoxPleaseWait.Enabled = !enabled;
            pictureBoxPleaseWait.Visible = !enabled;
            labelPleaseWait.Visible = !enabled;
            buttonApply.Enabled = enabled;
            buttonCancel.Enabled = enabled;
            buttonOk.Enabled = enabled;
            buttonAddSchedule.Enabled = enabled;
            buttonDeleteSchedule.Enabled = enabled;
            buttonRenameSchedule.Enabled = enabled;
            listBoxSchedules.Enabled = enabled;
            checkButtonShifts.Enabled = enabled;
            checkButtonJobs.Enabled = enabled;
            checkButtonShiftAssignments.Enabled = enabled;
            checkButtonBreaks.Enabled = enabled;
            comboBoxStartOfScheduleWeek.Enabled = enabled;
            // The day-of-week controls and the 24/7 button are only changed when locking, so a
            // call with true leaves them in whatever state they already have.
            if (!enabled)
            {
                button24_7.Enabled = enabled;
                comboBoxFromSunday.Enabled = enabled;
                comboBoxToSunday.Enabled = enabled;
                checkBoxSunday.Enabled = enabled;
                comboBoxFromMonday.Enabled = enabled;
                comboBoxToMonday.Enabled = enabled;
                checkBoxMonday.Enabled = enabled;
                comboBoxFromTuesday.Enabled = enabled;
                comboBoxToTuesday.Enabled = enabled;
                checkBoxTuesday.Enabled = enabled;
                comboBoxFromWednesday.Enabled = enabled;
                comboBoxToWednesday.Enabled = enabled;
                checkBoxWednesday.Enabled = enabled;
                comboBoxFromThursday.Enabled = enabled;
                comboBoxToThursday.Enabled = enabled;
                checkBoxThursday.Enabled = enabled;
                comboBoxFromFriday.Enabled = enabled;
                comboBoxToFriday.Enabled = enabled;
                checkBoxFriday.Enabled = enabled;
                comboBoxFromSaturday.Enabled = enabled;
                comboBoxToSaturday.Enabled = enabled;
                checkBoxSaturday.Enabled = enabled;
            }
        }
        #region Background worker methods

        /// <summary>
        /// DialogResult is set to OK before Close, so a caller waiting on ShowDialog receives OK.
        /// </summary>
        private void RunWorkerCompleteClose(object sender, RunWorkerCompletedEventArgs e)
        {

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The unlock comes first because SetWaitingForBackground(true) re-enables Apply, and the
        /// next step must switch it off again for the changes that were just sent.
        /// </summary>
        private void RunWorkerCompleteStayOpen(object sender, RunWorkerCompletedEventArgs e)
        {
            //unlock it again
            SetWaitingForBackground(true);

            //disable apply button
            buttonApply.Enabled = false;

            //initalize the dialog
            initializeDialog(false);


        }
        // We need to use a background worker so the main UI  does not lock up when resending an update.
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker argument is expected to be a ConfigurationData. The as cast yields null
            // for any other type.
            ConfigurationData tempConfigChanges = e.Argument as ConfigurationData;

            // This runs on the worker thread. The list of schedules without business hours is
            // copied to an array at the moment the send starts.
            SchedulingData.Instance.SendConfigurationData(DataUpdateType.ScheduleConfiguration, tempConfigChanges,
                m_schedulesWithNoBusinessHours.ToArray());
        }
        #endregion

        #region Event methods
        /// <summary>
        /// Each panel's visibility mirrors the checked state of its own toggle button.
        /// </summary>
        private void kryptonCheckSet1_CheckedButtonChanged(object sender, EventArgs e)
        {
            panelSchedules.Visible = buttonSchedules.Checked;
            panelShifts.Visible = checkButtonShifts.Checked;
            panelBreaks.Visible = checkButtonBreaks.Checked;
            panelJobs.Visible = checkButtonJobs.Checked;
            panelAssignments.Visible =
            checkButtonShiftAssignments.Checked;

            // only try to open the dialog IF there are unsaved changes
            if (ConfigurationChanges != null && !m_doNotShowUnsavedInfoDialogAgain)
            {
                InformationBox infoWindow = new InformationBox(Strings.InfoUnsavedChanges);

                m_doNotShowUnsavedInfoDialogAgain = (infoWindow.ShowDialog() == DialogResult.Yes);
            }
        }

        private void buttonAddSkill_Click(object sender, EventArgs e)
        {
            // The path is the install directory, then the platform separator, then a relative path
            // that is written with fixed backslashes.
            StringBuilder yourSiteExplorerLoc = new StringBuilder(
                jaltaRen.BAL.Settings.Client.InstallDir);
            yourSiteExplorerLoc.Append(Path.DirectorySeparatorChar).Append(
                "Applications\\YSE\\YourSiteExplorer.exe");

            // Starts the executable as a separate process and does not wait for it to exit.
            Process.Start(yourSiteExplorerLoc.ToString());
        }
        #endregion

        #region Private methods
        private void FillInBusinessHourDropDownLists()
        {
            // There are 96 quarter-hour slots in a day, 24 times 4.
            string[] arrFrom = new string[96];
            string[] arrTo = new string[96];

            int i = 0;
            DateTime tempTime = DateTime.Today;
            TimeSpan unit = new TimeSpan(0, 15, 0);

            // Entry i of the From list is the start of slot i and entry i of the To list is its
            // end. With an HH:mm format, i=0 gives 00:00 and 00:15, and i=95 gives 23:45 and
            // 00:00, because the time rolls into the next day and only the time part is printed.
            // The invariant culture keeps the strings the same for every user locale.
            for (; i < 96; i++)
            {
                arrFrom[i] = tempTime.ToString(timeTimeEdit.DisplayFormat.FormatString
                                                    , CultureInfo.InvariantCulture);
                tempTime = tempTime.Add(unit);

                arrTo[i] = tempTime.ToString(timeTimeEdit.DisplayFormat.FormatString
                                                , CultureInfo.InvariantCulture);
            }

            // AddRange appends, so a second call would add another 96 entries to every list.
            comboBoxFromSunday.Items.AddRange(arrFrom);
            comboBoxFromMonday.Items.AddRange(arrFrom);
            comboBoxFromTuesday.Items.AddRange(arrFrom);
            comboBoxFromWednesday.Items.AddRange(arrFrom);
            comboBoxFromThursday.Items.AddRange(arrFrom);
            comboBoxFromFriday.Items.AddRange(arrFrom);
            comboBoxFromSaturday.Items.AddRange(arrFrom);

            comboBoxToSunday.Items.AddRange(arrTo);
            comboBoxToMonday.Items.AddRange(arrTo);
            comboBoxToTuesday.Items.AddRange(arrTo);
            comboBoxToWednesday.Items.AddRange(arrTo);
            comboBoxToThursday.Items.AddRange(arrTo);
            comboBoxToFriday.Items.AddRange(arrTo);
            comboBoxToSaturday.Items.AddRange(arrTo);
        }
        #endregion

        #region Input validation methods
        /// <summary>
        /// The row being renamed is found by the list box's selected index in dataViewSchedule, so
        /// a schedule must be selected before this is called.
        /// </summary>
        private bool validateScheduleRename(string newScheduleName, out string errorMessage)
        {
            string retMessage = String.Empty;
            bool success = true;

            ConfigurationData.tblScheduleRow renameRow =
                dataViewSchedule[listBoxSchedules.SelectedIndex].Row as
                    ConfigurationData.tblScheduleRow;

            // Only null or an exact empty string fails here, because this name is not trimmed.
            if (newScheduleName == null || newScheduleName.Equals(String.Empty))
            {
                retMessage = Strings.ErrorEmptySchedName;
                success = false;
            }
            else // just check that the name entered isnt the same as some already existing sch name (excluding deleted rows and the selected row)
            {
                // The names are lowercased before comparing, so "Day" and "day" clash. The renamed
                // row itself is skipped, which allows a change of case only. Deleted and detached
                // rows are skipped as well, so their names can be reused. The loop stops at the
                // first clash.
                foreach (ConfigurationData.tblScheduleRow row in SchedulingData.Instance.ConfigurationData.tblSchedule)
                {
                    // name validation should be case insensitive
                    if (row.RowState != DataRowState.Deleted &&
                        row.RowState != DataRowState.Detached &&
                        row != renameRow &&
                        row.DisplayName.ToLower().Equals(newScheduleName.ToLower()))
                    {
                        retMessage = Strings.ErrorSchedNameInUse;
                        success = false;
                        break;
                    }
                }
            }

            // The out parameter is always assigned. It holds an empty string when validation
            // succeeds.
            errorMessage = retMessage;
            return success;
        }

        private bool validateNewShiftName(string newShiftName, out string errorMessage)
        {
            string retMessage = String.Empty;
            bool success = true;

            // Trimming means a name made only of whitespace is rejected as empty.
            if (newShiftName == null || newShiftName.Trim().Equals(String.Empty))
            {
                retMessage = String.Format(Strings.ErrorEmptyShiftName);
                success = false;
            }

            errorMessage = retMessage;
            return success;
        }

        private bool validateNewBreakName(string newBreakName, out string errorMessage)
        {
            string retMessage = String.Empty;
            bool success = true;

            // This is the same rule as for shift names: null or whitespace-only fails.
            if (newBreakName == null || newBreakName.Trim().Equals(
                                                String.Empty))
            {
                retMessage = String.Format(Strings.ErrorEmptyBreakName);
                success = false;
            }

            errorMessage = retMessage;
            return success;
        }

        private bool validateNewJobName(string newJobName, out string errorMessage)
        {
            string retMessage = String.Empty;
            bool success = true;

            // This is the same rule as for shift names: null or whitespace-only fails.
            if (newJobName == null || newJobName.Trim().Equals(
                                                String.Empty))
            {
                retMessage = String.Format(Strings.ErrorEmptyJobName);
                success = false;
            }

            errorMessage = retMessage;
            return success;
        }
        #endregion

        /// <summary>
        /// Users cannot associate fixed breaks with shift types that have start times and end times that would pull the break completely out of the shift.
        /// </summary>
        /// <param name="embeddedRow">A row from tblBreakType</param>
        public bool ValidateFixedBreakAssociation(DataRow embeddedRow)
        {
            ConfigurationData.tblShiftTypeRow selectedShiftType = m_commonUtilities.getSelectedShiftOnAssigningBreaksJobs();
            // embeddedRow must be a tblBreakTypeRow. With any other row the cast gives null and
            // the property read below throws.
            ConfigurationData.tblBreakTypeRow selectedBreakRow = embeddedRow as ConfigurationData.tblBreakTypeRow;
            TimeSpan breakStart = selectedBreakRow.MinimumStartFromShiftStart;
            // The break window is measured from the shift start. For example, a minimum start of
            // 1:00 with a duration of 0:15 gives a window from 1:00 to 1:15. That window is
            // checked against the shift currently selected for assigning breaks and jobs.
            TimeSpan breakEnd = breakStart.Add(selectedBreakRow.Duration);
            return m_commonUtilities.validateBreakJobAssociation(selectedShiftType, embeddedRow, breakStart, breakEnd, false);
        }

        /// <summary>
        /// Users cannot associate fixed jobs with shift types that have start times and end times that would pull the job outside the shift.
        /// </summary>
        /// <param name="embeddedRow">A row from tblJobType</param>
        public bool ValidateFixedJobAssociation(DataRow embeddedRow)
        {
            ConfigurationData.tblShiftTypeRow selectedShiftType = m_commonUtilities.getSelectedShiftOnAssigningBreaksJobs();
            // embeddedRow must be a tblJobTypeRow, otherwise the cast gives null and the property
            // read throws.
            ConfigurationData.tblJobTypeRow selectedJobRow = embeddedRow as ConfigurationData.tblJobTypeRow;
            TimeSpan jobStart = selectedJobRow.StartFromShiftStart;
            // The job window is its start offset plus its duration, for example 2:00 + 0:30 =
            // 2:30, both relative to the shift start.
            TimeSpan jobEnd = jobStart.Add(selectedJobRow.Duration);

            return m_commonUtilities.validateBreakJobAssociation(selectedShiftType, embeddedRow, jobStart, jobEnd, false);
        }

        /// <summary>
        /// This method simply shows a message box
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        public void ShowMessageBox(string message, string caption)
        {
            // The message box is shown modally with no owner window passed.
            MessageBox.Show(message, caption);
        }

        /// <summary>
        /// This method evaluates a condition to determine if the Apply button should be enabled, and enables/disables it accordingly
        /// </summary>
        private void EnableApplyButton()
        {
            // The value is always true, so this method only ever enables Apply and never disables
            // it.
            bool setApplyEnabled = true;

            // Nothing happens when Apply is already enabled.
            if (setApplyEnabled != buttonApply.Enabled)
            {
                //Apply button on this form has been invalidated. Ensure the PropertyChanged event handler (essentially, the UI) is invoked on the UI thread.
                if (this.InvokeRequired)
                {
                    // Invoke runs the change on the UI thread and blocks until it is done. The
                    // return stops the worker thread from touching the button directly.
                    this.Invoke(new System.Windows.Forms.MethodInvoker(() => this.buttonApply.Enabled = setApplyEnabled));
                    return;
                }
                this.buttonApply.Enabled = setApplyEnabled;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose and not from the
            // finalizer. The base Form then releases its handle and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

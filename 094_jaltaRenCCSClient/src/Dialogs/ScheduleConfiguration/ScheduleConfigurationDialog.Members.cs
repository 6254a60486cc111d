/*
 * Handles the schedule list, the per-day business-hours editors and the shift, break and job grids
 * of the schedule configuration dialog, and writes every change into localConfigurationData. Seven
 * slots indexed 0 to 6 in m_checkBoxes, m_fromComboBoxes and m_toComboBoxes stand for the days of
 * the selected schedule. setBusinessHoursControls reads that schedule's tblScheduleBusinessHours
 * rows into those controls. reCalculateBusinessHours runs from the control events, deletes the
 * rows and rebuilds them from the controls. Because setting a control in code fires those same
 * events, each bulk update is wrapped in unHookBusinessHoursControlsListeners and
 * hookBusinessHoursControlsListeners. listBoxSchedules.SelectedIndex is used as the index into
 * dataViewSchedule throughout.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using jaltaRen.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationDialog : Form, IScheduleConfigurationDialog
    {
        #region Public Properties

        /// <summary>
        /// Removes the given job row object from listBoxSelectJobs. ListBox.ObjectCollection.Remove
        /// does nothing when the item is not in the list.
        /// </summary>
        public void RemoveJobRow(ConfigurationData.tblJobTypeRow row)
        {
            listBoxSelectJobs.Items.Remove(row);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Attaches the change handlers to all seven days' controls. Each call adds one more
        /// subscription, so every call must be paired with exactly one
        /// unHookBusinessHoursControlsListeners call, or each change would run
        /// reCalculateBusinessHours more than once.
        /// </summary>
        private void hookBusinessHoursControlsListeners()
        {
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                m_fromComboBoxes[dayOfWeek].SelectedIndexChanged += new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_toComboBoxes[dayOfWeek].SelectedIndexChanged += new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_checkBoxes[dayOfWeek].CheckedChanged += new EventHandler(dayOfWeekCheckBox_CheckedChanged);
            }
        }

        /// <summary>
        /// Removes the handlers that hookBusinessHoursControlsListeners added. A new delegate for
        /// the same method on the same instance compares equal, so -= removes the earlier
        /// subscription. Callers do this before setting controls in code, so those assignments do
        /// not rebuild the business-hours rows.
        /// </summary>
        private void unHookBusinessHoursControlsListeners()
        {
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                m_fromComboBoxes[dayOfWeek].SelectedIndexChanged -= new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_toComboBoxes[dayOfWeek].SelectedIndexChanged -= new EventHandler(businessHoursComboBox_SelectedIndexChanged);
                m_checkBoxes[dayOfWeek].CheckedChanged -= new EventHandler(dayOfWeekCheckBox_CheckedChanged);
            }
        }

        /// <summary>
        /// Enables the schedule-specific buttons and day check boxes only while a schedule is
        /// selected. It then loads the chosen schedule's business hours, start of week and annual
        /// start date into the editors.
        /// </summary>
        private void listBoxSchedules_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonDeleteSchedule.Enabled = listBoxSchedules.SelectedIndex > -1;
            buttonRenameSchedule.Enabled = listBoxSchedules.SelectedIndex > -1;
            comboBoxStartOfScheduleWeek.Enabled = listBoxSchedules.SelectedIndex > -1;
            button24_7.Enabled = listBoxSchedules.SelectedIndex > -1;

            checkBoxMonday.Enabled = listBoxSchedules.SelectedIndex > -1;
            checkBoxTuesday.Enabled = listBoxSchedules.SelectedIndex > -1;
            checkBoxWednesday.Enabled = listBoxSchedules.SelectedIndex > -1;
            checkBoxThursday.Enabled = listBoxSchedules.SelectedIndex > -1;
            checkBoxFriday.Enabled = listBoxSchedules.SelectedIndex > -1;
            checkBoxSaturday.Enabled = listBoxSchedules.SelectedIndex > -1;
            checkBoxSunday.Enabled = listBoxSchedules.SelectedIndex > -1;

            if (listBoxSchedules.SelectedIndex > -1)
            {
                // The list box and dataViewSchedule share their ordering, so the selected index
                // picks the matching schedule row.
                ConfigurationData.tblScheduleRow selectedScheduleRow = dataViewSchedule[listBoxSchedules.SelectedIndex].Row as ConfigurationData.tblScheduleRow;

                setBusinessHoursControls();
                // Setting these two controls raises their change handlers. Those handlers write
                // back only when the value differs, so loading a schedule does not itself change
                // the row.
                comboBoxStartOfScheduleWeek.SelectedIndex = (int)selectedScheduleRow.FirstDayOfScheduleWeek;
                annualStartDateTimePicker.Value = selectedScheduleRow.AnnualStartDate;
            }
        }

        /// <summary>
        /// Replaces all business hours of the selected schedule with one row covering the whole
        /// week, then shows that in the controls. It needs a selected schedule, because
        /// SelectedIndex is used as an index.
        /// </summary>
        private void button24_7_Click(object sender, EventArgs e)
        {
            // Without unhooking, each check box and combo box set by setBusinessHoursControls24_7
            // would call reCalculateBusinessHours, which deletes and rebuilds the rows one day at
            // a time.
            unHookBusinessHoursControlsListeners();

            ConfigurationData.tblScheduleRow selectedScheduleRow = dataViewSchedule[listBoxSchedules.SelectedIndex].Row as ConfigurationData.tblScheduleRow;

            deleteBusinessHoursRows(selectedScheduleRow);

            // A single row from 0 to 7.00:00 (168 hours). Read back by setBusinessHoursControls,
            // its end falls on midnight of day 7, so days 0 to 6 are each shown from index 0 to
            // the last index.
            localConfigurationData.tblScheduleBusinessHours.AddtblScheduleBusinessHoursRow(
                selectedScheduleRow,
                new TimeSpan(0, 0, 0),
                new TimeSpan(7 * 24, 0, 0));

            setBusinessHoursControls24_7();

            hookBusinessHoursControlsListeners();
        }

        /// <summary>
        /// Keeps a day's combo boxes enabled only while its check box is checked, then rebuilds the
        /// schedule's rows from the controls.
        /// </summary>
        private void dayOfWeekCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox senderCheckBox = sender as CheckBox;
            int dayOfWeek = -1;

            // The sender's position in m_checkBoxes is the day index shared with m_fromComboBoxes
            // and m_toComboBoxes.
            for (int checkBoxIndex = 0; checkBoxIndex < 7; checkBoxIndex++)
            {
                if (senderCheckBox == m_checkBoxes[checkBoxIndex])
                {
                    dayOfWeek = checkBoxIndex;
                    break;
                }
            }

            m_fromComboBoxes[dayOfWeek].Enabled = senderCheckBox.Checked;
            m_toComboBoxes[dayOfWeek].Enabled = senderCheckBox.Checked;

            // An unchecked day goes back to the full-day range. The combo handlers are hooked
            // here, so these assignments can trigger reCalculateBusinessHours up to two extra
            // times. Each run deletes and rebuilds all rows from the controls, so the repeats end
            // with the same rows.
            if (!senderCheckBox.Checked)
            {
                m_fromComboBoxes[dayOfWeek].SelectedIndex = 0;
                m_toComboBoxes[dayOfWeek].SelectedIndex = ScheduleConfigurationDialog.c_maxDropDownValue;
            }

            reCalculateBusinessHours();
        }

        /// <summary>
        /// Any change to a from or to time rebuilds the selected schedule's business-hours rows.
        /// </summary>
        private void businessHoursComboBox_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            reCalculateBusinessHours();
        }

        #endregion

        #region Business Hours Control Methods

        /// <summary>
        /// Fills the day controls from the selected schedule's business-hours rows. Each row is
        /// spread across every day it touches, so one span running past midnight shows as the end
        /// of one day plus the start of the next. When the list has items, a selected index is
        /// required. With no schedules, it only resets and disables the controls.
        /// </summary>
        private void setBusinessHoursControls()
        {
            // Listeners stay off for the whole refresh. Otherwise the reset and the assignments
            // below would run reCalculateBusinessHours, which deletes this schedule's rows while
            // they are being read.
            unHookBusinessHoursControlsListeners();

            if (listBoxSchedules.Items.Count > 0)
            {
                resetBusinessHoursControls();

                ConfigurationData.tblScheduleRow selectedScheduleRow = dataViewSchedule[listBoxSchedules.SelectedIndex].Row
                    as ConfigurationData.tblScheduleRow;
                // The rows are sorted by StartOffset, so days are filled in week order. Where
                // spans overlap a day, the later row's values win.
                ConfigurationData.tblScheduleBusinessHoursRow[] tblScheduleBusinessHoursRows =
                    localConfigurationData.tblScheduleBusinessHours.Select(
                        "ScheduleID = '" + selectedScheduleRow.ScheduleID.ToString() + "'", "StartOffset asc")
                        as ConfigurationData.tblScheduleBusinessHoursRow[];

                foreach (ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow in tblScheduleBusinessHoursRows)
                {
                    // Offsets are measured from the start of day 0. For example, StartOffset
                    // 2.09:00 begins on day 2.
                    int startDayOfWeek = businessHoursRow.StartOffset.Days;
                    int endDayOfWeek;

                    // An end exactly at midnight is exclusive, so it belongs to the previous day.
                    // For example, 1.00:00 ends on day 0, while 1.02:00 ends on day 1.
                    if (businessHoursRow.EndOffSet.Hours == 0 &&
                        businessHoursRow.EndOffSet.Minutes == 0)
                    {
                        endDayOfWeek = businessHoursRow.EndOffSet.Days - 1;
                    }
                    else
                    {
                        endDayOfWeek = businessHoursRow.EndOffSet.Days;
                    }

                    for (int dayOfWeek = startDayOfWeek; dayOfWeek <= endDayOfWeek; dayOfWeek++)
                    {
                        // A span that starts on day 6 and runs past the end of the week reaches
                        // day 7, which is shown on day 0's controls.
                        int displayDayOfWeek = dayOfWeek < 7 ? dayOfWeek : 0;

                        m_checkBoxes[displayDayOfWeek].Checked = true;
                        m_fromComboBoxes[displayDayOfWeek].Enabled = true;
                        m_toComboBoxes[displayDayOfWeek].Enabled = true;

                        // If the span began before this day's midnight, the day starts at index 0.
                        // Otherwise the index is the start time in quarter hours.
                        if (businessHoursRow.StartOffset <= new TimeSpan(dayOfWeek, 0, 0, 0))
                        {
                            m_fromComboBoxes[displayDayOfWeek].SelectedIndex = 0;
                        }
                        else
                        {
                            // For example, a start of 0.22:00 gives (22 * 60 + 0) / 15 = 88.
                            m_fromComboBoxes[displayDayOfWeek].SelectedIndex = (businessHoursRow.StartOffset.Hours * 60 + businessHoursRow.StartOffset.Minutes) / 15;
                        }

                        // If the span ends at midnight or continues into a later day, this day
                        // runs to c_maxDropDownValue. Otherwise the to index is one less than the
                        // end in quarter hours.
                        if ((businessHoursRow.EndOffSet.Hours == 0 && businessHoursRow.EndOffSet.Minutes == 0) ||
                            businessHoursRow.EndOffSet.Days > dayOfWeek)
                        {
                            m_toComboBoxes[displayDayOfWeek].SelectedIndex = ScheduleConfigurationDialog.c_maxDropDownValue;
                        }
                        else
                        {
                            // For example, an end of 1.02:00 on day 1 gives 120 / 15 - 1 = 7, so
                            // 0.22:00 to 1.02:00 shows as day 0 from 88 to the maximum and day 1
                            // from 0 to 7.
                            m_toComboBoxes[displayDayOfWeek].SelectedIndex = (businessHoursRow.EndOffSet.Hours * 60 + businessHoursRow.EndOffSet.Minutes) / 15 - 1;
                        }
                    }
                }

                button24_7.Enabled = true;
            }
            else
            {
                resetBusinessHoursControls();
            }

            hookBusinessHoursControlsListeners();
        }

        /// <summary>
        /// Unchecks every day and puts all combo boxes back to index 0 and c_maxDropDownValue,
        /// disabled. The check boxes stay enabled, and button24_7 stays enabled, only while the
        /// list holds schedules. Callers unhook the listeners first, so these assignments do not
        /// rebuild rows.
        /// </summary>
        private void resetBusinessHoursControls()
        {
            bool clearControls = listBoxSchedules.Items.Count == 0;

            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                if (clearControls)
                {
                    m_checkBoxes[dayOfWeek].Enabled = false;
                }
                else
                {
                    m_checkBoxes[dayOfWeek].Enabled = true;
                }
                
                m_checkBoxes[dayOfWeek].Checked = false;

                m_fromComboBoxes[dayOfWeek].Enabled = false;
                m_fromComboBoxes[dayOfWeek].SelectedIndex = 0;

                m_toComboBoxes[dayOfWeek].Enabled = false;
                m_toComboBoxes[dayOfWeek].SelectedIndex = ScheduleConfigurationDialog.c_maxDropDownValue;
            }
            button24_7.Enabled = !clearControls;
        }

        /// <summary>
        /// Rebuilds the selected schedule's tblScheduleBusinessHours rows from the seven day
        /// controls. It first folds an overnight range into the next day when the two meet. It then
        /// writes one row per run of touching days and records whether the schedule ended up with
        /// any hours. It requires a selected schedule.
        /// </summary>
        private void reCalculateBusinessHours()
        {
            ConfigurationData.tblScheduleRow selectedScheduleRow = dataViewSchedule[listBoxSchedules.SelectedIndex].Row as ConfigurationData.tblScheduleRow;

            // Every existing row of the schedule is removed, so the controls alone define the
            // result. Running this twice gives the same rows.
            deleteBusinessHoursRows(selectedScheduleRow);

            // The adjustment below sets combo boxes, which would otherwise re-enter this method.
            unHookBusinessHoursControlsListeners();
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                // Day 6 is followed by day 0, so an overnight span at the end of the week is
                // checked against the first day.
                int nextDayOfWeek = dayOfWeek < 6 ? dayOfWeek + 1 : 0;

                // An overnight range (from past to) that reaches the checked next day's start
                // becomes end-of-day plus a next-day start of 0. For example, day 0 from 88 to 7
                // (ends 02:00) with day 1 from 4 (01:00): 4 <= 8, so day 0 to becomes
                // c_maxDropDownValue and day 1 from becomes 0.
                if (m_checkBoxes[nextDayOfWeek].Checked &&
                    m_fromComboBoxes[dayOfWeek].SelectedIndex > m_toComboBoxes[dayOfWeek].SelectedIndex &&
                    m_fromComboBoxes[nextDayOfWeek].SelectedIndex <= m_toComboBoxes[dayOfWeek].SelectedIndex + 1)
                {
                    m_toComboBoxes[dayOfWeek].SelectedIndex = ScheduleConfigurationDialog.c_maxDropDownValue;
                    m_fromComboBoxes[nextDayOfWeek].SelectedIndex = 0;
                }
            }
            hookBusinessHoursControlsListeners();

            // businessHoursRow holds the last row written, so a day that starts exactly where it
            // ended extends that row instead of adding a new one.
            ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow = null;
            bool businessHoursSet = false;
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                if (m_checkBoxes[dayOfWeek].Checked)
                {
                    // From index i starts i * 15 minutes into the day, counted from the day's own
                    // midnight. For example, index 88 on day 2 gives 2.22:00.
                    TimeSpan startOffset = new TimeSpan(
                        dayOfWeek * 24,
                        m_fromComboBoxes[dayOfWeek].SelectedIndex * 15,
                        0);
                    // To index j ends after (j + 1) * 15 minutes, so the selected slot is
                    // included. For example, index 7 ends at 02:00.
                    TimeSpan endOffSet = new TimeSpan(
                        dayOfWeek * 24,
                        (m_toComboBoxes[dayOfWeek].SelectedIndex + 1) * 15,
                        0);

                    // When from is past to, the period runs past midnight and the end moves
                    // into the next day. For example, from 88 and to 7 on Monday gives 0.22:00 to
                    // 1.02:00.
                    if (m_fromComboBoxes[dayOfWeek].SelectedIndex > m_toComboBoxes[dayOfWeek].SelectedIndex)
                    {
                        endOffSet += new TimeSpan(24, 0, 0);
                    }

                    // Contiguous days merge. For example, day 0 ending at 1.00:00 and day 1
                    // starting at 1.00:00 become one row. Day 6 is visited last, so it never
                    // merges into a row for day 0.
                    if (businessHoursRow != null &&
                        startOffset == businessHoursRow.EndOffSet)
                    {
                        businessHoursRow.EndOffSet = endOffSet;
                    }
                    else
                    {
                        businessHoursRow = localConfigurationData.tblScheduleBusinessHours.AddtblScheduleBusinessHoursRow(
                            selectedScheduleRow,
                            startOffset,
                            endOffSet);
                        businessHoursSet = true;
                    }
                }
            }
            // m_schedulesWithNoBusinessHours keeps one entry for each schedule whose rebuild
            // produced no rows. The entry is added when every day is unchecked and removed once a
            // day is set again.
            if (businessHoursSet && m_schedulesWithNoBusinessHours.Contains(selectedScheduleRow.ScheduleID))
            {
                m_schedulesWithNoBusinessHours.Remove(selectedScheduleRow.ScheduleID);
            }
            else if (!businessHoursSet && !m_schedulesWithNoBusinessHours.Contains(selectedScheduleRow.ScheduleID))
            {
                m_schedulesWithNoBusinessHours.Add(selectedScheduleRow.ScheduleID);
            }
        }

        /// <summary>
        /// Removes all business-hours rows of the given schedule from the local table. Delete
        /// detaches a row that was only added, and marks any other row Deleted. AcceptChanges then
        /// removes a Deleted row outright, so no Deleted-state rows remain for the schedule.
        /// </summary>
        private void deleteBusinessHoursRows(ConfigurationData.tblScheduleRow selectedScheduleRow)
        {
            ConfigurationData.tblScheduleBusinessHoursRow[] tblScheduleBusinessHoursRows =
                localConfigurationData.tblScheduleBusinessHours.Select(
                    "ScheduleID = '" + selectedScheduleRow.ScheduleID.ToString() + "'")
                    as ConfigurationData.tblScheduleBusinessHoursRow[];
            foreach (ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow in tblScheduleBusinessHoursRows)
            {
                businessHoursRow.Delete();
                if (businessHoursRow.RowState != DataRowState.Detached)
                {
                    businessHoursRow.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Checks and enables all seven days, each from the first slot to the last item of its to
        /// combo box. Callers unhook the listeners first, so this changes only the controls, not
        /// the rows.
        /// </summary>
        private void setBusinessHoursControls24_7()
        {
            for (int dayOfWeek = 0; dayOfWeek < 7; dayOfWeek++)
            {
                m_checkBoxes[dayOfWeek].Checked = true;

                m_fromComboBoxes[dayOfWeek].Enabled = true;
                m_toComboBoxes[dayOfWeek].Enabled = true;

                m_fromComboBoxes[dayOfWeek].SelectedIndex = 0;
                m_toComboBoxes[dayOfWeek].SelectedIndex = m_toComboBoxes[dayOfWeek].Items.Count - 1;
            }
        }

        /// <summary>
        /// Writes the chosen start-of-week index into the selected schedule as a byte. It writes
        /// only when the value differs, so selecting a schedule (which sets this combo) leaves the
        /// row untouched.
        /// </summary>
        private void comboBoxStartOfScheduleWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxSchedules.SelectedIndex > -1)
            {
                ConfigurationData.tblScheduleRow selectedScheduleRow = dataViewSchedule[listBoxSchedules.SelectedIndex].Row
                        as ConfigurationData.tblScheduleRow;
                if (selectedScheduleRow.FirstDayOfScheduleWeek != (byte)comboBoxStartOfScheduleWeek.SelectedIndex)
                {
                    selectedScheduleRow.FirstDayOfScheduleWeek = (byte)comboBoxStartOfScheduleWeek.SelectedIndex;
                }
            }
        }
        #endregion


        /// <summary>
        /// Stores only the picker's month and day, in year 1970, so the annual start compares the
        /// same whatever year is displayed. As with the start-of-week handler, it writes only on a
        /// real difference.
        /// </summary>
        private void annualStartDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (listBoxSchedules.SelectedIndex > -1)
            {
                ConfigurationData.tblScheduleRow selectedScheduleRow = dataViewSchedule[listBoxSchedules.SelectedIndex].Row as ConfigurationData.tblScheduleRow;
                if (selectedScheduleRow.AnnualStartDate != new DateTime(1970, annualStartDateTimePicker.Value.Month, annualStartDateTimePicker.Value.Day))
                {
                    selectedScheduleRow.AnnualStartDate = new DateTime(1970, annualStartDateTimePicker.Value.Month, annualStartDateTimePicker.Value.Day);
                }
            }
        }
        #region tblSchedule Handlers

        #region Buttons Click Events
        /// <summary>
        /// Runs the new-schedule dialog and, on OK, the employee selection for the new schedule,
        /// merging its changes into localConfigurationData. It then selects the new schedule in the
        /// list. The business-hours controls are refreshed even when the first dialog is cancelled.
        /// </summary>
        private void buttonAddSchedule_Click(object sender, EventArgs e)
        {
            NewScheduleDialog newScheduleNameDialog = new NewScheduleDialog(this.localConfigurationData);

            if (newScheduleNameDialog.ShowDialog() == DialogResult.OK)
            {
                // The IsLoaded column is set by name on the new schedule row.
                localConfigurationData.tblSchedule.FindByScheduleID(
                    newScheduleNameDialog.NewScheduleID)["IsLoaded"] = true;

                EmployeeSelectionDialog employeeSelectionDialog = new EmployeeSelectionDialog(
                    newScheduleNameDialog.NewScheduleID,
                    localConfigurationData);

                if (employeeSelectionDialog.ShowDialog() == DialogResult.OK)
                {
                    localConfigurationData.Merge(employeeSelectionDialog.ConfigurationChanges);
                }

                employeeSelectionDialog.Dispose();

                // Finds the new schedule by ScheduleID at the same index in dataViewSchedule and
                // selects that list position. Selecting it runs
                // listBoxSchedules_SelectedIndexChanged, which loads its settings.
                for(int dataViewIndex = 0; dataViewIndex < listBoxSchedules.Items.Count; dataViewIndex++)
                {
                    if((dataViewSchedule[dataViewIndex].Row as ConfigurationData.tblScheduleRow).ScheduleID == 
                        newScheduleNameDialog.NewScheduleID)
                    {
                        listBoxSchedules.SelectedIndex = dataViewIndex;
                        listBoxSchedules.Focus();
                    }
                }
            }
            newScheduleNameDialog.Dispose();
            setBusinessHoursControls();
        }

        /// <summary>
        /// After a Yes confirmation that names the schedule, deletes the selected schedule row and
        /// enables Apply. It requires a selected schedule.
        /// </summary>
        private void buttonDeleteSchedule_Click(object sender, EventArgs e)
        {
            ConfigurationData.tblScheduleRow scheduleRowToDelete = dataViewSchedule[listBoxSchedules.SelectedIndex].Row
                    as ConfigurationData.tblScheduleRow; System.Text.StringBuilder uiMessage = new StringBuilder(string.Format(Strings.WarningDeleteConfigItem,
                Strings.WordSchedule,
                scheduleRowToDelete.DisplayName));
            uiMessage.Append(Environment.NewLine).Append(Strings.WarningDataLost);
            uiMessage.Append(Environment.NewLine).Append(Strings.WarningAreYouSure);
            if (MessageBox.Show(uiMessage.ToString(),
                Strings.CaptionDeletionConfirmation,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // ConfigurationDataChanged is detached from every table's RowChanged and
                // RowDeleted. The deletion, and any change it carries into related rows, then
                // raises no calls to it. EnableApplyButton is called once afterwards instead.
                foreach (DataTable dataTable in localConfigurationData.Tables)
                {
                    dataTable.RowChanged -= new DataRowChangeEventHandler(ConfigurationDataChanged);
                    dataTable.RowDeleted -= new DataRowChangeEventHandler(ConfigurationDataChanged);
                }

                scheduleRowToDelete.Delete();

                foreach (DataTable dataTable in localConfigurationData.Tables)
                {
                    dataTable.RowChanged += new DataRowChangeEventHandler(ConfigurationDataChanged);
                    dataTable.RowDeleted += new DataRowChangeEventHandler(ConfigurationDataChanged);
                }

                EnableApplyButton();
            }
            // Runs whether or not the deletion was confirmed, so the controls match the current
            // selection.
            setBusinessHoursControls();
        }

        /// <summary>
        /// Opens the rename dialog with the current name and validateScheduleRename as its check,
        /// and stores the new name only on OK.
        /// </summary>
        private void buttonRenameSchedule_Click(object sender, EventArgs e)
        {
            ConfigurationData.tblScheduleRow selectedScheduleRow = dataViewSchedule[listBoxSchedules.SelectedIndex].Row
                    as ConfigurationData.tblScheduleRow;

            NewNameDialog renameScheduleNameDialog = new NewNameDialog(Strings.CaptionRenameSchedule, selectedScheduleRow.DisplayName, validateScheduleRename);

            if (renameScheduleNameDialog.ShowDialog() == DialogResult.OK)
            {
                selectedScheduleRow.DisplayName = renameScheduleNameDialog.NewNameValue;
            }
            renameScheduleNameDialog.Dispose();
        }

        #endregion

        #endregion

        #region tblShiftType Handlers

        /// <summary>
        /// Adds a shift type with a new Guid under a name from NewNameDialog, unless the name
        /// duplicates one in tblShiftType, then focuses the new row in the grid.
        /// </summary>
        private void buttonFixedShiftsAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog newEventTypeNameDialog = new NewNameDialog(Strings.CaptionNewShift, validateNewShiftName);

            if (newEventTypeNameDialog.ShowDialog() == DialogResult.OK)
            {
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblShiftType, newEventTypeNameDialog.NewNameValue))
                {
                    ConfigurationData.tblShiftTypeRow shiftTypeRow = localConfigurationData.tblShiftType.AddtblShiftTypeRow(
                        Guid.NewGuid(),
                        newEventTypeNameDialog.NewNameValue,
                        0,
                        true,
                        TimeSpan.Zero,
                        TimeSpan.Zero,
                        new TimeSpan(8, 0, 0),
                        new TimeSpan(9, 0, 0),
                        TimeSpan.Zero);
                    // The new row starts with no color value.
                    shiftTypeRow.SetColorNull();

                    // find new row & set focus
                    for (int iRow = 0; iRow < this.dataViewFixedShifts.Count; iRow++)
                    {
                        // The row's index in dataViewFixedShifts is used as the grid's row handle.
                        if (shiftTypeRow == dataViewFixedShifts[iRow].Row)
                        {
                            gridViewFixedShifts.FocusedRowHandle = iRow;
                            break;
                        }
                    }
                }
            }

            newEventTypeNameDialog.Dispose();
        }

        private void buttonFixedShiftsDelete_Click(object sender, EventArgs e)
        {
            deleteRowFromEventTypeGridView(this.gridViewFixedShifts, Strings.EventTypeShift);
        }

        /// <summary>
        /// Checks an edited shift cell before it is stored. A zero duration is refused. A duration
        /// too short for a linked break or fixed job is refused with the offending names listed. A
        /// display name is refused if it duplicates another shift's name. A refused edit is
        /// replaced with the cell's previous value.
        /// </summary>
        private void gridViewFixedShifts_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView gridView = sender as GridView;

            bool isEditValid = true;
            object previousValue = gridView.FocusedValue;// set to previous value in case an error it found so that the value can be restored

            if (gridView.FocusedColumn == colFShiftTypicalDuration)
            {
                // The editor supplies a DateTime, and only its time of day is taken as the
                // duration.
                if (((DateTime)e.Value).TimeOfDay == TimeSpan.Zero)
                {
                    MessageBox.Show(
                        Strings.ErrorEventTypeDurationZero,
                        Strings.CaptionInvalidDuration,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    isEditValid = false;
                }
                else
                {
                    // if shift duration is less than duration of breaks and jobs show a warning message
                    ConfigurationData.tblShiftTypeRow tblShiftTypeRow = ((gridView.GetRow(gridView.FocusedRowHandle) as DataRowView).Row as ConfigurationData.tblShiftTypeRow);
                    // Each break linked to this shift must end within the new duration.
                    ConfigurationData.tblShiftTypeBreakTypeRelationRow[] tblShiftTypeBreakTypeRelationRows = tblShiftTypeRow.GettblShiftTypeBreakTypeRelationRows();
                    StringBuilder uiMessage = new StringBuilder();

                    foreach (ConfigurationData.tblShiftTypeBreakTypeRelationRow tblShiftTypeBreakTypeRelationRow in tblShiftTypeBreakTypeRelationRows)
                    {
                        ConfigurationData.tblBreakTypeRow tblBreakTypeRow = tblShiftTypeBreakTypeRelationRow.tblBreakTypeRow;
                        TimeSpan newEventTypeDuration = ((DateTime)e.Value).TimeOfDay;

                        // A break with minimum start 3:50 and duration 0:15 ends at 4:05, so it is
                        // listed when the shift is cut to 4:00. One ending exactly at 4:00 passes.
                        if (tblBreakTypeRow.MinimumStartFromShiftStart + tblBreakTypeRow.Duration > newEventTypeDuration)
                        {
                            if (uiMessage.Length > 0)
                            {
                                uiMessage.Append(", ");
                            }
                            uiMessage.Append(tblBreakTypeRow.DisplayName);
                        }
                    }
                    ConfigurationData.tblShiftTypeJobTypeRelationRow[] tblShiftTypeJobTypeRelationRows = tblShiftTypeRow.GettblShiftTypeJobTypeRelationRows();
                    StringBuilder uiMessage2 = new StringBuilder();

                    foreach (ConfigurationData.tblShiftTypeJobTypeRelationRow tblShiftTypeJobTypeRelationRow in tblShiftTypeJobTypeRelationRows)
                    {
                        ConfigurationData.tblJobTypeRow tblJobTypeRow = tblShiftTypeJobTypeRelationRow.tblJobTypeRow;
                        // Only fixed jobs are checked, because only they have a set start from
                        // shift start.
                        if (tblJobTypeRow.IsFixed)
                        {
                            TimeSpan newEventTypeDuration = ((DateTime)e.Value).TimeOfDay;

                            if (tblJobTypeRow.StartFromShiftStart + tblJobTypeRow.Duration > newEventTypeDuration)
                            {
                                if (uiMessage2.Length > 0)
                                {
                                    uiMessage2.Append(", ");
                                }

                                uiMessage2.Append(tblJobTypeRow.DisplayName);
                            }
                        }
                    }

                    // The message always contains both lists, so one of them may be empty between
                    // its blank lines.
                    if (uiMessage.Length > 0 || uiMessage2.Length > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append(Environment.NewLine).Append(Environment.NewLine).Append(uiMessage.ToString());
                        sb.Append(Environment.NewLine).Append(Environment.NewLine).Append(uiMessage2.ToString());
                        MessageBox.Show(
                            Strings.ErrorShiftDuration + sb.ToString(),
                            Strings.CaptionAgentRequests,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        isEditValid = false;
                    }
                }
            }
            else if (gridView.FocusedColumn == colFShiftDisplayName)
            {
                // The focused row is passed along with the table and the new name.
                isEditValid = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblShiftType,
                                                                             e.Value.ToString(),
                                                                             gridView.GetDataRow(gridView.FocusedRowHandle));
            }

            // Only e.Value is changed, so the editor keeps the earlier value rather than staying
            // in an error state.
            if (!isEditValid)
            {
                e.Value = previousValue;// revert back to previous value
            }
        }
        #endregion

        #region tblBreakType Handlers

        /// <summary>
        /// Adds a break type with a new Guid under a name from NewNameDialog, unless the name
        /// duplicates one in tblBreakType, then focuses it in the grid. Among its values is a 15
        /// minute duration.
        /// </summary>
        private void buttonFixedBreaksAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog newEventTypeNameDialog = new NewNameDialog(Strings.CaptionNewBreak, validateNewBreakName);

            if (newEventTypeNameDialog.ShowDialog() == DialogResult.OK)
            {
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblBreakType, newEventTypeNameDialog.NewNameValue))
                {
                    ConfigurationData.tblBreakTypeRow breakTypeRow = localConfigurationData.tblBreakType.AddtblBreakTypeRow(
                        Guid.NewGuid(),
                        newEventTypeNameDialog.NewNameValue,
                        0,
                        new TimeSpan(0, 15, 0),
                        true,
                        true,
                        new TimeSpan(0, 45, 0),
                        TimeSpan.Zero,
                        TimeSpan.Zero,
                        TimeSpan.Zero);
                    breakTypeRow.SetColorNull();

                    // find new row & set focus
                    for (int iRow = 0; iRow < this.dataViewFixedBreaks.Count; iRow++)
                    {
                        if (breakTypeRow == dataViewFixedBreaks[iRow].Row)
                        {
                            gridViewFixedBreaks.FocusedRowHandle = iRow;
                            break;
                        }
                    }

                }
            }

            newEventTypeNameDialog.Dispose();
        }

        private void buttonFixedBreaksDelete_Click(object sender, EventArgs e)
        {
            deleteRowFromEventTypeGridView(this.gridViewFixedBreaks, Strings.EventTypeBreak);
        }

        /// <summary>
        /// Checks an edited break cell. A zero duration is refused. A change to duration or minimum
        /// start is refused if any shift linked to the break fails validateBreakJobAssociation with
        /// the new times. A display name is refused if it duplicates another break's name. A
        /// refused edit is replaced with the cell's previous value.
        /// </summary>
        private void gridViewFixedBreaks_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView gridView = sender as GridView;

            bool isEditValid = true;
            object previousValue = gridView.FocusedValue;// set to previous value in case an error it found so that the value can be restored

            if (gridView.FocusedColumn == colFBreakDuration)
            {
                if (((DateTime)e.Value).TimeOfDay == TimeSpan.Zero)
                {
                    MessageBox.Show(
                        Strings.ErrorEventTypeDurationZero,
                        Strings.CaptionInvalidDuration,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    isEditValid = false;
                }
            }

            // The zero-duration case skips this check, because isEditValid is already false.
            if (isEditValid &&
                (gridView.FocusedColumn == colFBreakDuration ||
                gridView.FocusedColumn == colFBreakMinimumStartFromShiftStart))
            {
                // check if the minimum start time is greater than the shift end
                ConfigurationData.tblBreakTypeRow tblBreakTypeRow = ((gridView.GetRow(gridView.FocusedRowHandle) as DataRowView).Row as ConfigurationData.tblBreakTypeRow);
                ConfigurationData.tblShiftTypeBreakTypeRelationRow[] tblShiftTypeBreakTypeRelationRow = tblBreakTypeRow.GettblShiftTypeBreakTypeRelationRows();
                StringBuilder uiMessage = new StringBuilder();

                foreach (ConfigurationData.tblShiftTypeBreakTypeRelationRow tblRelationRow in tblShiftTypeBreakTypeRelationRow)
                {
                    ConfigurationData.tblShiftTypeRow tblShiftTypeRow = tblRelationRow.tblShiftTypeRow;
                    TimeSpan newBreakStartTime = TimeSpan.Zero;
                    TimeSpan newBreakEndTime = TimeSpan.Zero;

                    // The edited column takes the new value and the other comes from the stored
                    // row. For example, minimum start 1:00 with duration edited to 0:30 gives 1:00
                    // to 1:30.
                    if (gridView.FocusedColumn == colFBreakMinimumStartFromShiftStart)
                    {
                        newBreakStartTime = ((DateTime)e.Value).TimeOfDay;
                        newBreakEndTime = newBreakStartTime.Add(tblBreakTypeRow.Duration);
                    }
                    else
                    {
                        newBreakStartTime = tblBreakTypeRow.MinimumStartFromShiftStart;
                        newBreakEndTime = newBreakStartTime.Add(((DateTime)e.Value).TimeOfDay);
                    }

                    // Each linked shift that rejects the new span is named in one combined
                    // warning.
                    if (!m_commonUtilities.validateBreakJobAssociation(tblShiftTypeRow, tblBreakTypeRow, newBreakStartTime, newBreakEndTime, false))
                    {
                        if (uiMessage.Length > 0)
                        {
                            uiMessage.Append(", ");
                        }
                        uiMessage.Append(tblShiftTypeRow.DisplayName);
                    }
                }


                if (uiMessage.Length > 0)
                {
                    StringBuilder messageContent = new StringBuilder(String.Format(Strings.ErrorBreakAssociation, Strings.EventTypeBreak));
                    messageContent.Append(Environment.NewLine).Append(Environment.NewLine).Append(uiMessage.ToString());
                    MessageBox.Show(
                        messageContent.ToString(),
                        Strings.CaptionUnableToAssociate,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    isEditValid = false;
                }
            }
            else if (gridView.FocusedColumn == colFBreakDisplayName)
            {
                // The focused row is passed along with the table and the new name.
                isEditValid = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblBreakType,
                                                                             e.Value.ToString(),
                                                                             gridView.GetDataRow(gridView.FocusedRowHandle));
            }

            if (!isEditValid)
            {
                e.Value = previousValue;// revert back to previous value
            }
        }

        #endregion

        #region tblJobType Handlers

        /// <summary>
        /// Adds a job type with a new Guid and a one hour value under a name from NewNameDialog,
        /// unless the name duplicates one in tblJobType, then focuses it in the grid.
        /// </summary>
        private void buttonFixedJobsAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog newEventTypeNameDialog = new NewNameDialog(Strings.CaptionNewJob, validateNewJobName);

            if (newEventTypeNameDialog.ShowDialog() == DialogResult.OK)
            {
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblJobType, newEventTypeNameDialog.NewNameValue))
                {
                    ConfigurationData.tblJobTypeRow jobTypeRow = localConfigurationData.tblJobType.AddtblJobTypeRow(
                        Guid.NewGuid(),
                        newEventTypeNameDialog.NewNameValue,
                        0,
                        new TimeSpan(1, 0, 0),
                        true,
                        false,
                        TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero);
                    jobTypeRow.SetColorNull();

                    // find new row & set focus
                    for (int iRow = 0; iRow < this.dataViewFixedJobs.Count; iRow++)
                    {
                        if (jobTypeRow == dataViewFixedJobs[iRow].Row)
                        {
                            gridViewFixedJobs.FocusedRowHandle = iRow;
                            break;
                        }
                    }
                }
            }

            newEventTypeNameDialog.Dispose();
        }

        /// <summary>
        /// Deletes the focused job type through the same helper the shift and break grids use.
        /// </summary>
        private void buttonFixedJobsDelete_Click(object sender, EventArgs e)
        {
            deleteRowFromEventTypeGridView(this.gridViewFixedJobs, Strings.EventTypeJob);
        }

        #endregion
    }
}

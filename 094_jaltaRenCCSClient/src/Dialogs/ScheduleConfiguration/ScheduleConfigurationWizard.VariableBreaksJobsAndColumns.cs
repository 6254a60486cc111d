/*
 * Manages the variable breaks and variable jobs grids of the schedule configuration wizard and
 * keeps localConfigurationData, the wizard's working copy of configuration, in step with them. Row
 * adds and changes in the grid tables are copied by RowChanged handlers, deletes by the delete
 * buttons, and validating-editor handlers keep break timing windows consistent and put back the
 * old value when a duplicate name is typed. The CustomUnboundColumnData handlers for every fixed
 * and variable grid convert stored TimeSpan values to DateTime for time editors and back, and int
 * ARGB colors to Color. A null color falls back to a default color stored as a preference. The
 * file also mirrors local shift additions and deletions into shiftSelectionClonedData, fills the
 * business-hour combo boxes in 15-minute steps, steps duration editors by the snap interval, and
 * supplies empty-name validators for NewNameDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using System.Resources;
using System.Globalization;
using System.Text;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using jaltaRen.CCS.Data;
using jaltaRen.CustomControls;
using System.ComponentModel;
using jaltaRen.Framework.Common;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationWizard : Form, IScheduleConfigurationDialog
    {
        #region IScheduleConfigDialog Members

        /// <summary>
        /// Method called when the user wishes to delete a variable break.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDeleteVariableBreak_Click(object sender, EventArgs e)
        {
            // The focused row is read through its DataRowView. BreakTypeID is captured before
            // Delete because a deleted row's current values can no longer be read, and the ID is
            // still needed to find the matching local configuration row.
            DataRowView drvView = gridViewVariableBreaks.GetRow(gridViewVariableBreaks.FocusedRowHandle) as DataRowView;
            Guid breakID = (Guid)drvView.Row["BreakTypeID"];
            //we are using the drv just so we can get the datarow to delete... bordering on hackish, in reality, but efficient.
            drvView.Row.Delete();
            //delete from configuration
            localConfigurationData.tblBreakType.FindByBreakTypeID(breakID).Delete();
        }

        /// <summary>
        /// Copies variable-break grid edits into localConfigurationData.tblBreakType. An Add
        /// creates the local row with the same BreakTypeID, and a Change finds that row by ID and
        /// overwrites every field. Other actions, including Delete, are ignored here because the
        /// delete button removes the local row itself. On Add, Color is cast straight to int, so
        /// the grid row must have a non-null color at the moment it is added.
        /// </summary>
        private void m_varBreaksDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            switch (e.Action)
            {
                case DataRowAction.Add:
                    //we add to the local configuration as we add here.  Remember, local configuration is a copy of 
                    //configuration and is used only in this wizard.  All else follow suite.
                    localConfigurationData.tblBreakType.AddtblBreakTypeRow((Guid)e.Row["BreakTypeID"],
                        (string)e.Row["DisplayName"], (int)e.Row["Color"], (TimeSpan)e.Row["Duration"], false,
                        (bool)e.Row["IsPaid"], (TimeSpan)e.Row["MinimumStartFromShiftStart"],
                        (TimeSpan)e.Row["MaximumEndFromShiftStart"],(TimeSpan)e.Row["MinimumTimeBeforeEndOfShift"],(TimeSpan)e.Row["TimeWorkedToQualify"]);
                    break;
                case DataRowAction.Change:
                    // This lookup relies on the Add case having created the local row earlier, so
                    // both tables always share the same BreakTypeIDs.
                    ConfigurationData.tblBreakTypeRow newBreak = localConfigurationData.tblBreakType.FindByBreakTypeID((Guid)e.Row["BreakTypeID"]);
                    newBreak.DisplayName = (string)e.Row["DisplayName"];
                    newBreak.Duration = (TimeSpan)e.Row["Duration"];
                    newBreak.IsPaid = (bool)e.Row["IsPaid"];
                    newBreak.TimeWorkedToQualify = (TimeSpan)e.Row["TimeWorkedToQualify"];
                    newBreak.MinimumStartFromShiftStart = (TimeSpan)e.Row["MinimumStartFromShiftStart"];
                    newBreak.MaximumEndFromShiftStart = (TimeSpan)e.Row["MaximumEndFromShiftStart"];
                    newBreak.MinimumTimeBeforeEndOfShift = (TimeSpan)e.Row["MinimumTimeBeforeEndOfShift"];
                    // A null grid color becomes a null local color rather than 0, so the unbound
                    // Color column keeps showing the default break color from preferences.
                    if(e.Row.IsNull("Color"))
                        newBreak.SetColorNull();
                    else
                        newBreak.Color = (int)e.Row["Color"];
                    break;
            }
        }

        /// <summary>
        /// Runs before an edited cell value is committed. Time columns deliver a DateTime whose
        /// TimeOfDay is the span being entered. The handler keeps MaximumEndFromShiftStart minus
        /// MinimumStartFromShiftStart at least equal to Duration by changing the other fields of
        /// the same row. These writes go through the DataRow, so the table's RowChanged handling
        /// sees them as ordinary changes.
        /// </summary>
        private void gridViewVariableBreaks_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView gridView = sender as GridView;
            GridColumn colChanging = gridView.FocusedColumn;
            if (e.Value is DateTime)
            {
                DataRow breakRow = (gridView.GetRow(gridView.FocusedRowHandle) as DataRowView).Row;
                DateTime newValue = (DateTime)e.Value;
                if (colChanging.FieldName == colVBreakDuration.FieldName)
                {
                    // If the window is too short for the new duration, it is widened at its end.
                    // Example: start 1:00, max end 2:00, new duration 1:30. The window is 1:00,
                    // which is less than 1:30, so max end becomes 1:00 + 1:30 = 2:30.
                    if ((TimeSpan)breakRow["MaximumEndFromShiftStart"]
                        - (TimeSpan)breakRow["MinimumStartFromShiftStart"] < newValue.TimeOfDay)
                    {
                        breakRow["MaximumEndFromShiftStart"]
                            = (TimeSpan)breakRow["MinimumStartFromShiftStart"] + newValue.TimeOfDay;
                        
                    }
                }
                else if (colChanging.FieldName == colVBreakMinimumStartFromShiftStart.FieldName)
                {
                    // A later minimum start pushes the end out so the break still fits. Example:
                    // duration 0:15, max end 2:00, new start 1:50. The gap is 0:10, which is less
                    // than 0:15, so max end becomes 2:05.
                    if ((TimeSpan)breakRow["MaximumEndFromShiftStart"]
                        - newValue.TimeOfDay < (TimeSpan)breakRow["Duration"])
                    {
                        breakRow["MaximumEndFromShiftStart"]
                            = newValue.TimeOfDay + (TimeSpan)breakRow["Duration"];
                    }
                }
                else if (colChanging.FieldName == colVBreakMaximumEndFromShiftStart.FieldName)
                {
                    // An earlier max end first moves the start back. If that would go before shift
                    // start, the duration shrinks instead. Example: duration 0:30, new max end
                    // 0:20. The start is set to -0:10, so the duration becomes 0:30 + (-0:10) =
                    // 0:20 and the start is clamped to 0.
                    if (newValue.TimeOfDay - (TimeSpan)breakRow["MinimumStartFromShiftStart"]
                        < (TimeSpan)breakRow["Duration"])
                    {
                        //we need to adjust either minimum start time or the duration, or both.
                        breakRow["MinimumStartFromShiftStart"] =
                            newValue.TimeOfDay - (TimeSpan)breakRow["Duration"];
                        if ((TimeSpan)breakRow["MinimumStartFromShiftStart"] < TimeSpan.Zero)
                        {
                            // Adding the negative start trims the duration by exactly the amount
                            // the start overshot zero, so start + duration still equals the new
                            // max end.
                            breakRow["Duration"] = ((TimeSpan)breakRow["Duration"])
                                .Add((TimeSpan)breakRow["MinimumStartFromShiftStart"]);
                            breakRow["MinimumStartFromShiftStart"] = TimeSpan.Zero;
                        }
                    }
                }
            }
            else if (gridView.FocusedColumn == colVBreakDisplayName)
            {
                // The duplicate check runs against the local break table, which holds both
                // existing breaks and those added in this wizard, and it is given the row being
                // edited.
                bool dupName = m_commonUtilities.CheckAndWarnIfDuplicateName((DataTable)localConfigurationData.tblBreakType, 
                    e.Value.ToString(), gridView.GetDataRow(gridView.FocusedRowHandle));
                if (dupName)
                {
                    // FocusedValue still holds the cell's value from before the edit, so assigning
                    // it back discards the duplicate name.
                    e.Value = gridView.FocusedValue;
                }
            }
        }

        /// <summary>
        /// Varjobs focus moved:  When a variable job row gets focus, the delete button is enabled
        /// only if the grid has rows and the focused job was added by this wizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridViewVariableJobs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // RowCount is tested first so the || short-circuits when the grid is empty, before
            // jobRow, which would then be null, is dereferenced. Only jobs whose AddedByWizard
            // flag is true can be deleted; jobs loaded from configuration keep the button
            // disabled.
            DataRowView jobRow = gridViewVariableJobs.GetRow(gridViewVariableJobs.FocusedRowHandle) as DataRowView;

            if (gridViewVariableJobs.RowCount == 0 ||
               (bool)jobRow.Row["AddedByWizard"] == false)
            {
                buttonDeleteVariableJobs.Enabled = false;
            }
            else
            {
                buttonDeleteVariableJobs.Enabled = true;
            }
        }

        /// <summary>
        /// Button variable jobs add click:  This particular grid's new jobs RowChanged method will add the
        /// new jobs to the Configuration data table automatically.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVariableJobsAdd_Click(object sender, EventArgs e)
        {
            // validateNewJobName makes the dialog reject null or empty names before OK is
            // accepted.
            NewNameDialog nnd = new NewNameDialog(Strings.CaptionNewJob, validateNewJobName);
            if (nnd.ShowDialog() == DialogResult.OK)
            {
                // The name must be unique in the global job types, the fixed jobs table and the
                // variable jobs table. The && chain stops at the first table that reports a
                // duplicate, and in that case no row is added.
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName((DataTable)SchedulingData.Instance.ConfigurationData.tblJobType, nnd.NewNameValue) 
                    && !m_commonUtilities.CheckAndWarnIfDuplicateName(m_fixedJobsDataTable, nnd.NewNameValue)
                    && !m_commonUtilities.CheckAndWarnIfDuplicateName(m_varJobsDataTable, nnd.NewNameValue))
                {
                    // Values are positional in the table's column order. Color starts as 0 because
                    // the Add case of m_varJobsDataTable_RowChanged casts it to int. Setting it to
                    // DBNull right after raises a Change, which calls SetColorNull on the local
                    // row.
                    DataRow newRow = m_varJobsDataTable.Rows.Add(Guid.NewGuid(), nnd.NewNameValue, false, TimeSpan.Zero, TimeSpan.Zero, 0, true);
                    newRow["Color"] = DBNull.Value;
                    // The grid shows rows in the view's order, which may be sorted, so the new
                    // row's view index is searched for and used as the row handle to focus it.
                    for (int i = 0; i < m_varJobsDataView.Count; i++)
                    {
                        if (newRow == m_varJobsDataView[i].Row)
                        {
                            gridViewVariableJobs.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            // The dialog is disposed whether the user confirmed or cancelled.
            nnd.Dispose();
            nnd = null;
        }

        /// <summary>
        /// Button variable jobs delete click:  This grid calls the delete method of the row, which
        /// marks the current datarow for deletion, and then deletes the matching tblJobType row
        /// from the local configuration data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonVariableJobsDelete_Click(object sender, EventArgs e)
        {
            // JobTypeID is read before Delete for the same reason as with breaks: a deleted row's
            // values are no longer readable, and the ID is needed for the local lookup.
            DataRowView drv = gridViewVariableJobs.GetRow(gridViewVariableJobs.FocusedRowHandle) as DataRowView;
            Guid jobTypeID = (Guid)drv.Row["JobTypeID"];
            drv.Row.Delete();
            localConfigurationData.tblJobType.FindByJobTypeID(jobTypeID).Delete();
        }

        /// <summary>
        /// Copies variable-job grid rows into localConfigurationData.tblJobType. An Add creates a
        /// local row with all its time fields set to zero, wraps it in JobRowWizardAdded and adds
        /// it to listBoxSelectJobs, so the new job can be picked in the skills step. A Change
        /// copies only DisplayName, IsACD and Color. Any other action is ignored.
        /// </summary>
        private void m_varJobsDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            switch (e.Action)
            {
                case DataRowAction.Add:
                    ScheduleConfigurationWizard.JobRowWizardAdded jrea = new ScheduleConfigurationWizard.JobRowWizardAdded(
                        localConfigurationData.tblJobType.AddtblJobTypeRow((Guid)e.Row["JobTypeID"],
                        (string)e.Row["DisplayName"], (int)e.Row["Color"],
                        TimeSpan.Zero, false, (bool)e.Row["IsACD"],TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero), true);
                    listBoxSelectJobs.Items.Add(jrea);
                    break;
                case DataRowAction.Change:
                    ConfigurationData.tblJobTypeRow jrea2 = localConfigurationData.tblJobType.FindByJobTypeID((Guid)e.Row["JobTypeID"]);
                    jrea2.DisplayName = (string)e.Row["DisplayName"];
                    jrea2.IsACD = (bool)e.Row["IsACD"];
                    // As with breaks, a null grid color is stored as a null local color so the job
                    // default color is shown.
                    if (e.Row.IsNull("Color"))
                        jrea2.SetColorNull();
                    else
                        jrea2.Color = (int)e.Row["Color"];
                    break;
            }
        }

        /// <summary>
        /// oldValue is captured before anything else so it can be put back. Only the display name
        /// column is checked; other columns always pass.
        /// </summary>
        private void gridViewVariableJobs_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView gridView = sender as GridView;
            bool isValid = true;
            object oldValue = gridView.FocusedValue;
            if (gridView.FocusedColumn == colVJobDisplayName)
            {
                isValid = !m_commonUtilities.CheckAndWarnIfDuplicateName((DataTable)localConfigurationData.tblJobType, e.Value.ToString(), gridView.GetDataRow(gridView.FocusedRowHandle));
            }
            //if valid, no problem, if not, we need to set back to old value
            if (!isValid)
            {
                e.Value = oldValue;
            }
        }

        #endregion

        /// <summary>
        /// After a local shift is deleted, finds the first cloned shift whose ID is no longer in
        /// the local table and removes it. AcceptChanges makes the removal final, so the clone
        /// holds no rows marked Deleted. The loop stops after one removal because the collection
        /// being enumerated has changed; one call handles one deletion.
        /// </summary>
        private void tblShiftType_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            foreach (ConfigurationData.tblShiftTypeRow row in shiftSelectionClonedData.tblShiftType)
            {
                if (localConfigurationData.tblShiftType.FindByShiftTypeID(row.ShiftTypeID) == null)
                {
                    row.Delete();
                    row.AcceptChanges();
                    break; //avoid collection modified exception
                }
            }
        }

        /// <summary>
        /// Each shift added locally is copied into the cloned table. ItemArray copying needs both
        /// tables to share one schema, which holds because both are ConfigurationData tables.
        /// AcceptChanges leaves the copy Unchanged rather than Added.
        /// </summary>
        private void tblShiftType_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                ConfigurationData.tblShiftTypeRow newRow = shiftSelectionClonedData.tblShiftType.NewtblShiftTypeRow();
                newRow.ItemArray = e.Row.ItemArray;
                shiftSelectionClonedData.tblShiftType.AddtblShiftTypeRow(newRow);
                newRow.AcceptChanges();
            }
        }

        /// <summary>
        /// The skills list is enabled only while a job is selected. FillInSkillControl receives
        /// null when nothing is selected.
        /// </summary>
        private void listBoxSelectJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigurationData.tblJobTypeRow job = null;
            if (listBoxSelectJobs.SelectedIndex > -1)
            {
                job = listBoxSelectJobs.SelectedItem as ConfigurationData.tblJobTypeRow;
                listBoxSelectorSkills.Enabled = true;
            }
            else
            {
                listBoxSelectorSkills.Enabled = false;
            }
            m_commonUtilities.FillInSkillControl(job, listBoxSelectorSkills);
            this.numericUpDownSkillLevel.Enabled = false;
            // The ValueChanged handler is detached while the level is reset to 1 so the reset does
            // not run it, and it is then attached again.
            numericUpDownSkillLevel.ValueChanged -= m_commonUtilities.numericUpDownSkillLevel_ValueChanged;
            numericUpDownSkillLevel.Value = 1;
            numericUpDownSkillLevel.ValueChanged += m_commonUtilities.numericUpDownSkillLevel_ValueChanged;
        }

        /// <summary>
        /// Initializes the business hour drop down lists to contain appropriate values.
        /// </summary>
        private void FillInBusinessHourDropDownLists()
        {
            // 96 slots of 15 minutes cover one day. Entry i of the From list is i×15 minutes after
            // midnight, and the To entry is 15 minutes later. For example, index 0 pairs 00:00
            // with 00:15, and index 95 pairs 23:45 with the next midnight, whose time part is
            // 00:00.
            string[] timesFrom = new string[96];
            string[] timesTo = new string[96];
            int stringIndex = 0;
            DateTime timeToUse = DateTime.Today;
            TimeSpan spinStep = new TimeSpan(0, 15, 0);
            while(stringIndex < 96)
            {
                // Strings use the time editor's display format and the invariant culture, so the
                // lists look the same on every machine.
                timesFrom[stringIndex] = timeToUse.ToString(timeTimeEdit.DisplayFormat.FormatString, CultureInfo.InvariantCulture);
                timeToUse = timeToUse.Add(spinStep);
                timesTo[stringIndex] = timeToUse.ToString(timeTimeEdit.DisplayFormat.FormatString, CultureInfo.InvariantCulture);
                stringIndex++;    
            }

            // The same two arrays fill all seven From and seven To combo boxes, so every weekday
            // offers identical choices.
            comboBoxFromSunday.Items.AddRange(timesFrom);
            comboBoxFromMonday.Items.AddRange(timesFrom);
            comboBoxFromTuesday.Items.AddRange(timesFrom);
            comboBoxFromWednesday.Items.AddRange(timesFrom);
            comboBoxFromThursday.Items.AddRange(timesFrom);
            comboBoxFromFriday.Items.AddRange(timesFrom);
            comboBoxFromSaturday.Items.AddRange(timesFrom);

            comboBoxToSunday.Items.AddRange(timesTo);
            comboBoxToMonday.Items.AddRange(timesTo);
            comboBoxToTuesday.Items.AddRange(timesTo);
            comboBoxToWednesday.Items.AddRange(timesTo);
            comboBoxToThursday.Items.AddRange(timesTo);
            comboBoxToFriday.Items.AddRange(timesTo);
            comboBoxToSaturday.Items.AddRange(timesTo);
        }

        /// <summary>
        /// Asks the user to confirm before marking the focused row deleted. If no row is focused,
        /// GetDataRow returns null and nothing happens. strTimeEventType and the row's DisplayName
        /// fill the warning text.
        /// </summary>
        private void deleteRowFromEventTypeGridView(GridView gridView, string strTimeEventType)
        {
            DataRow rowToDelete = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (rowToDelete != null)
            {
                StringBuilder warning = new StringBuilder(string.Format(Strings.WarningDeleteConfigItem,
                    strTimeEventType, rowToDelete["DisplayName"]));
                warning.Append("\r\n" + Strings.WarningDataLost);
                warning.Append("\r\n" + Strings.WarningAreYouSure);
                if (MessageBox.Show(warning.ToString(), Strings.CaptionDeletionConfirmation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    rowToDelete.Delete();
                }
            }
        }
        
        /// <summary>
        /// Method that is called when prompting for the name of a new shift to create, so that
        /// the NewNameDialog can automatically validate the name, ensuring
        /// no empty names are entered.
        /// </summary>
        /// <param name="newShiftName">The name of the proposed new shift to create</param>
        /// <param name="errorMessage">As an out parameter, the textual message returned to the
        /// user in the NewNameDialog, if the name is invalid.</param>
        /// <returns>True or false, signaling whether the proposed new sift name is valid.</returns>
        private bool validateNewShiftName(string newShiftName, out string errorMessage)
        {
            // Only null or empty names fail; a name of spaces passes. On success errorMessage is
            // an empty string.
            StringBuilder builder = new StringBuilder();
            bool returnValue = true;
            if (newShiftName == null || newShiftName.Equals(string.Empty))
            {
                builder.Append(string.Format(Strings.ErrorEmptyShiftName));
                returnValue = false;
            }
           
            errorMessage = builder.ToString();
            return returnValue;
        }

        /// <summary>
        /// Method that is called when prompting for the name of a new break to create, so that
        /// the NewNameDialog can automatically validate the name, ensuring
        /// no empty names are entered.
        /// </summary>
        /// <param name="newBreakName">The name of the proposed new break to create</param>
        /// <param name="errorMessage">As an out parameter, the textual message returned to the
        /// user in the NewNameDialog, if the name is invalid.</param>
        /// <returns>True or false, signaling whether the proposed new break name is valid.</returns>
        private bool validateNewBreakName(string newBreakName, out string errorMessage)
        {
            // Same rule as for shifts: only null or empty names are rejected, and on success
            // errorMessage is empty.
            StringBuilder builder = new StringBuilder();
            bool returnValue = true;
            if (newBreakName == null || newBreakName.Equals(string.Empty))
            {
                builder.Append(string.Format(Strings.ErrorEmptyBreakName));
                returnValue = false;
            }

            errorMessage = builder.ToString();
            return returnValue;
        }

        /// <summary>
        /// Method that is called when prompting for the name of a new job to create, so that
        /// the NewNameDialog can automatically validate the name, ensuring
        /// no empty names are entered.
        /// </summary>
        /// <param name="newJobName">The name of the proposed new job to create</param>
        /// <param name="errorMessage">As an out parameter, the textual message returned to the
        /// user in the NewNameDialog, if the name is invalid.</param>
        /// <returns>True or false, signaling whether the proposed new job name is valid.</returns>
        private bool validateNewJobName(string newJobName, out string errorMessage)
        {
            // Same rule again: null or empty names fail, and whitespace-only names are accepted.
            StringBuilder builder = new StringBuilder();
            bool returnValue = true;
            if (newJobName == null || newJobName.Equals(string.Empty))
            {
                builder.Append(string.Format(Strings.ErrorEmptyJobName));
                returnValue = false;
            }

            errorMessage = builder.ToString();
            return returnValue;
        }

        /// <summary>
        /// When the caret is at position 3 or later, a spin steps the time by m_snapToGridMinutes
        /// instead of the editor's own step. Setting e.Handled suppresses the default spin. Below
        /// position 3 the editor spins as usual. The selection is saved and restored so the caret
        /// stays on the same part after Time is reassigned.
        /// </summary>
        private void durationTimeEdit_Spin(object sender, SpinEventArgs e)
        {
            TimeEdit timeEdit = sender as TimeEdit;
            if (timeEdit.SelectionStart >= 3)
            {
                int selectionStart = timeEdit.SelectionStart;
                int selectionLength = timeEdit.SelectionLength;
                if (e.IsSpinUp)
                {
                    timeEdit.Time = timeEdit.Time.AddMinutes(m_snapToGridMinutes);
                }
                else
                {
                    // Durations are held as DateTime offsets from DateTime.MinValue, matching the
                    // unbound handlers that build new DateTime(span.Ticks). Spinning down clamps
                    // at zero. Example with a snap of 15: 0:10 is less than 15 minutes, so the
                    // value becomes 0:00 rather than going below MinValue.
                    timeEdit.Time = (timeEdit.Time - DateTime.MinValue).TotalMinutes >= m_snapToGridMinutes
                        ? timeEdit.Time.AddMinutes(-m_snapToGridMinutes) : DateTime.MinValue;
                }
                timeEdit.SelectionStart = selectionStart;
                timeEdit.SelectionLength = selectionLength;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The grid either asks for a cell value (IsGetData) or pushes an edited one (IsSetData).
        /// ListSourceRowIndex indexes the bound DataView. A TimeSpan is shown as new
        /// DateTime(ticks) and saved back as TimeOfDay, which drops whole days: 25:00 shows as day
        /// two, 01:00 and is stored back as 1:00. A null Color shows the shift default preference
        /// parsed as ARGB. Setting a color always stores an int, so an edited color is no longer
        /// null.
        /// </summary>
        private void gridViewFixedShifts_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            GridView gridView = sender as GridView;
            DataRow row = (gridView.DataSource as DataView)[e.ListSourceRowIndex].Row;
            if (e.Column.FieldName == colFShiftColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsNull("Color"))
                    {
                        e.Value = System.Drawing.Color.FromArgb(int.Parse(
                            localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Shift).Value));
                    }
                    else
                    {
                        e.Value = Color.FromArgb((int)row["Color"]);
                    }
                }
                else if (e.IsSetData)
                {
                    row["Color"] = ((Color)e.Value).ToArgb();
                }
            }
            else if (e.Column.FieldName == colFShiftTypicalDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["TypicalDuration"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["TypicalDuration"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colFShiftMinimumStartTime.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MinimumStartTime"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MinimumStartTime"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Same conversions as the fixed shifts grid, applied to break Color, Duration and
        /// MinimumStartFromShiftStart, with the default break color when Color is null.
        /// </summary>
        private void gridViewFixedBreaks_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            GridView gridView = sender as GridView;
            DataRow row = (gridView.DataSource as DataView)[e.ListSourceRowIndex].Row;
            if (e.Column.FieldName == colFBreakColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsNull("Color"))
                    {
                        e.Value = System.Drawing.Color.FromArgb(int.Parse(
                            localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Break).Value));
                    }
                    else
                    {
                        e.Value = Color.FromArgb((int)row["Color"]);
                    }
                }
                else if (e.IsSetData)
                {
                    row["Color"] = ((Color)e.Value).ToArgb();
                }
            }
            else if (e.Column.FieldName == colFBreakDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["Duration"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["Duration"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colFBreakMinimumStartFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MinimumStartFromShiftStart"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MinimumStartFromShiftStart"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Same conversions for fixed jobs: Color with the default job color, plus Duration and
        /// StartFromShiftStart, which ValidateFixedJobAssociation later combines into an interval.
        /// </summary>
        private void gridViewFixedJobs_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            GridView gridView = sender as GridView;
            DataRow row = (gridView.DataSource as DataView)[e.ListSourceRowIndex].Row;
            if (e.Column.FieldName == colFJobColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsNull("Color"))
                    {
                        e.Value = System.Drawing.Color.FromArgb(int.Parse(
                            localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Job).Value));
                    }
                    else
                    {
                        e.Value = Color.FromArgb((int)row["Color"]);
                    }
                }
                else if (e.IsSetData)
                {
                    row["Color"] = ((Color)e.Value).ToArgb();
                }
            }
            else if (e.Column.FieldName == colFJobDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["Duration"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["Duration"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colFJobStartFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["StartFromShiftStart"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["StartFromShiftStart"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Variable shifts convert six columns the same way. Each duration or start-time TimeSpan
        /// round-trips through DateTime ticks and TimeOfDay, so any value of 24 hours or more loses
        /// its whole days when edited.
        /// </summary>
        private void gridViewVariableShifts_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            GridView gridView = sender as GridView;
            DataRow row = (gridView.DataSource as DataView)[e.ListSourceRowIndex].Row;
            if (e.Column.FieldName == colVShiftColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsNull("Color"))
                    {
                        e.Value = System.Drawing.Color.FromArgb(int.Parse(
                            localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Shift).Value));
                    }
                    else
                    {
                        e.Value = Color.FromArgb((int)row["Color"]);
                    }
                }
                else if (e.IsSetData)
                {
                    row["Color"] = ((Color)e.Value).ToArgb();
                }
            }
            else if (e.Column.FieldName == colVShiftMinimumDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MinimumDuration"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MinimumDuration"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVShiftTypicalDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["TypicalDuration"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["TypicalDuration"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVShiftMaximumDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MaximumDuration"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MaximumDuration"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVShiftMinimumStartTime.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MinimumStartTime"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MinimumStartTime"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVShiftMaximumStartTime.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MaximumStartTime"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MaximumStartTime"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Variable breaks expose six unbound columns. Values set here land on the row before
        /// gridViewVariableBreaks_ValidatingEditor's window adjustments are read again, so the
        /// Duration and window fields are kept as plain TimeSpans in the table.
        /// </summary>
        private void gridViewVariableBreaks_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            GridView gridView = sender as GridView;
            DataRow row = (gridView.DataSource as DataView)[e.ListSourceRowIndex].Row;
            if (e.Column.FieldName == colVBreakColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsNull("Color"))
                    {
                        e.Value = System.Drawing.Color.FromArgb(int.Parse(
                            localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Break).Value));
                    }
                    else
                    {
                        e.Value = Color.FromArgb((int)row["Color"]);
                    }
                }
                else if (e.IsSetData)
                {
                    row["Color"] = ((Color)e.Value).ToArgb();
                }
            }
            else if (e.Column.FieldName == colVBreakDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["Duration"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["Duration"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVBreakTimeWorkedToQualify.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["TimeWorkedToQualify"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["TimeWorkedToQualify"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVBreakMinimumStartFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MinimumStartFromShiftStart"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MinimumStartFromShiftStart"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVBreakMaximumEndFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MaximumEndFromShiftStart"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MaximumEndFromShiftStart"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
            else if (e.Column.FieldName == colVBreakMinimumTimeBeforeEndOfShift.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(((TimeSpan)row["MinimumTimeBeforeEndOfShift"]).Ticks);
                }
                else if (e.IsSetData)
                {
                    row["MinimumTimeBeforeEndOfShift"] = ((DateTime)e.Value).TimeOfDay;
                }
            }
        }

        /// <summary>
        /// Only Color is unbound for variable jobs. A null color shows the default job color from
        /// preferences until the user picks one.
        /// </summary>
        private void gridViewVariableJobs_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            GridView gridView = sender as GridView;
            DataRow row = (gridView.DataSource as DataView)[e.ListSourceRowIndex].Row;
            if (e.Column.FieldName == colVJobColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsNull("Color"))
                    {
                        e.Value = System.Drawing.Color.FromArgb(int.Parse(
                            localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)jaltaRen.CCS.Common.Preference.Display_DefaultColor_Job).Value));
                    }
                    else
                    {
                        e.Value = Color.FromArgb((int)row["Color"]);
                    }
                }
                else if (e.IsSetData)
                {
                    row["Color"] = ((Color)e.Value).ToArgb();
                }
            }
        }

        /// <summary>
        /// Treats a fixed break as occupying the span from MinimumStartFromShiftStart to that value
        /// plus Duration, measured from shift start. For example, a 2:00 start with 0:15 duration
        /// gives 2:00–2:15. The span is checked against the shift currently selected in the
        /// break/job assignment step. embeddedRow must be a tblBreakTypeRow, or the as cast yields
        /// null.
        /// </summary>
        public bool ValidateFixedBreakAssociation(DataRow embeddedRow)
        {
            ConfigurationData.tblShiftTypeRow shift = this.m_commonUtilities.getSelectedShiftOnAssigningBreaksJobs();
            ConfigurationData.tblBreakTypeRow breakRow = embeddedRow as ConfigurationData.tblBreakTypeRow;
            TimeSpan start = breakRow.MinimumStartFromShiftStart;
            TimeSpan end = start.Add(breakRow.Duration);
            return m_commonUtilities.validateBreakJobAssociation(shift, embeddedRow, start, end, false);
        }

        /// <summary>
        /// Same check for a fixed job: its span runs from StartFromShiftStart to that plus
        /// Duration. For example, a 1:00 start with 3:30 duration gives 1:00–4:30. embeddedRow must
        /// be a tblJobTypeRow.
        /// </summary>
        public bool ValidateFixedJobAssociation(DataRow embeddedRow)
        {
            ConfigurationData.tblShiftTypeRow shift = this.m_commonUtilities.getSelectedShiftOnAssigningBreaksJobs();
            ConfigurationData.tblJobTypeRow jobRow = embeddedRow as ConfigurationData.tblJobTypeRow;
            TimeSpan start = jobRow.StartFromShiftStart;
            TimeSpan end = start.Add(jobRow.Duration);
            return m_commonUtilities.validateBreakJobAssociation(shift, embeddedRow, start, end, false);
        }
    }
}

/*
 * Lets the wizard edit fixed breaks, fixed jobs, variable shifts and variable breaks in grids
 * backed by wizard-local tables, and mirrors those edits into localConfigurationData so the wizard
 * can still be cancelled. Each Add button asks for a name and rejects names already used in the
 * global configuration or the wizard tables. It then adds a row with default values and focuses
 * that row in the grid. RowChanged and RowDeleting handlers on the fixed tables copy adds, edits
 * and deletes into the local configuration, and fixed jobs also go into listBoxSelectJobs. The
 * ValidatingEditor handlers check new durations and offsets against related shift types through
 * validateBreakAssociation and validateJobAssociation, and they put the old cell value back when a
 * check fails.
 */
using jaltaRen.CCS.Data;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration;
using DevExpress.XtraGrid;
using jaltaRen.CCS.Common;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.LookAndFeel;
using ComponentFactory.Krypton.Toolkit;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationWizard : Form, IScheduleConfigurationDialog
    {
        #region Fixed Breaks Methods

        private void buttonAddFixedBreak_Click(object sender, EventArgs e)
        {
            // validateNewBreakName is handed to the dialog as a callback, so the dialog can check
            // the typed name before it returns OK.
            NewNameDialog newNameDialog = new NewNameDialog(Strings.CaptionNewBreak, validateNewBreakName);

            if (newNameDialog.ShowDialog() == DialogResult.OK)
            {
                // Checks, in order, the global break types and then the wizard's fixed and
                // variable break tables. The && stops at the first duplicate, so the user sees at
                // most one warning, and the row is added only when every check returns false.
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(SchedulingData.Instance.ConfigurationData.tblBreakType,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_fixedBreaksDataTable,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_varBreaksDataTable,
                    newNameDialog.NewNameValue))
                {
                    DataRow breakRow;

                    // Rows.Add raises RowChanged with Action Add at once, and that branch casts
                    // Color to int. So Color must hold an int (0 here) when the row is added, or
                    // the cast would throw.
                    breakRow = m_fixedBreaksDataTable.Rows.Add(Guid.NewGuid(),
                        newNameDialog.NewNameValue, new TimeSpan(0, 15, 0), true, new TimeSpan(0, 45, 0), 0,
                        true);
                    // Clearing Color after the add raises a second RowChanged with Action Change,
                    // and that branch calls SetColorNull on the configuration row. The new break
                    // therefore ends up with no color in both tables.
                    breakRow["Color"] = DBNull.Value;

                    // Finds the new row's index in the data view, which may be sorted differently
                    // from the table, and uses that index as the grid's row handle so the new
                    // break gets focus.
                    for (int i = 0; i < m_fixedBreaksDataView.Count; i++)
                    {
                        if (breakRow == m_fixedBreaksDataView[i].Row)
                        {
                            gridViewFixedBreaks.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            // Runs whether the dialog returned OK or not.
            newNameDialog.Dispose();
        }

        private void buttonDeleteFixedBreak_Click(object sender, EventArgs e)
        {
            DataRowView drv = gridViewFixedBreaks.GetRow(gridViewFixedBreaks.FocusedRowHandle) as DataRowView;
            // Have to save the BreakTypeID so we can manually find the row in the ConfigurationData row
            // after deletion. If we call GetRow after deletion, we'll get a null dataRow
            Guid idOfRowToDelete = (Guid)drv.Row["BreakTypeID"];
            // The RowChanged handler handles only Add and Change, so deleting here does not touch
            // the configuration table. The matching configuration row is deleted explicitly on the
            // next statement.
            drv.Row.Delete();

            // Need to delete the row from the configuration data since the user may cancel
            // changes in the wizard
            localConfigurationData.tblBreakType.FindByBreakTypeID(idOfRowToDelete).Delete();
        }

        /// <summary>
        /// Keeps localConfigurationData.tblBreakType in step with the wizard's fixed-break table.
        /// Add creates a configuration row with the same ID, a constant true and zero time spans in
        /// the extra slots. Change looks the row up by BreakTypeID and copies the editable fields
        /// over. Other actions, such as Delete, are ignored here.
        /// </summary>
        private void m_fixedBreaksDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                // Add to configuration data.
                localConfigurationData.tblBreakType.AddtblBreakTypeRow(
                    (Guid)e.Row["BreakTypeID"],
                    (string)e.Row["DisplayName"],
                    (int)e.Row["Color"],
                    (TimeSpan)e.Row["Duration"],
                    true, 
                    (bool)e.Row["IsPaid"],
                    (TimeSpan)e.Row["MinimumStartFromShiftStart"], 
                    TimeSpan.Zero, 
                    TimeSpan.Zero,
                    TimeSpan.Zero);
            }
            else if (e.Action == DataRowAction.Change)
            {
                ConfigurationData.tblBreakTypeRow breakTypeRow;

                // FindByBreakTypeID depends on the Add branch having created a row with the same
                // ID, so both tables share BreakTypeID as the key.
                breakTypeRow = localConfigurationData.tblBreakType.FindByBreakTypeID((Guid)e.Row["BreakTypeID"]);
                breakTypeRow.DisplayName = (string)e.Row["DisplayName"];
                breakTypeRow.Duration = (TimeSpan)e.Row["Duration"];
                breakTypeRow.IsPaid = (bool)e.Row["IsPaid"];
                // A configuration row whose MinimumStartFromShiftStart is null keeps it null. The
                // grid value is copied only over a value that is already set.
                if (!breakTypeRow.IsMinimumStartFromShiftStartNull())
                {
                    breakTypeRow.MinimumStartFromShiftStart = (TimeSpan)e.Row["MinimumStartFromShiftStart"];
                }

                // A null grid color maps to SetColorNull, because casting DBNull to int would
                // throw.
                if (!e.Row.IsNull("Color"))
                {
                    breakTypeRow.Color = (int)e.Row["Color"];
                }
                else
                {
                    breakTypeRow.SetColorNull();
                }
            }
        }

        /// <summary>
        /// Validates an edit in the fixed-breaks grid before it is committed. Duration and start
        /// editors return a DateTime, and only its TimeOfDay is used as the time span. On any
        /// failure the handler puts the old focused value back into e.Value instead of cancelling
        /// the edit.
        /// </summary>
        private void gridViewFixedBreaks_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView focusedView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            bool isValid = true;
            // Taken before any check, so the cell can be reverted to exactly what it showed before
            // the edit.
            object originalValue = focusedView.FocusedValue;

            if (focusedView.FocusedColumn == colFBreakDuration)
            {
                // A zero duration is rejected. For example, an editor value of 00:00 gives
                // TimeOfDay == TimeSpan.Zero and the message is shown.
                if (((DateTime)e.Value).TimeOfDay == TimeSpan.Zero)
                {
                    MessageBox.Show(Strings.ErrorEventTypeDurationZero, Strings.CaptionInvalidDuration,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isValid = false;
                }
            }

            // Runs only when the duration passed the zero check, or when the start column is being
            // edited. A zero duration skips this block and also the display-name branch below.
            if (isValid && ((focusedView.FocusedColumn == colFBreakDuration) ||
                (focusedView.FocusedColumn == colFBreakMinimumStartFromShiftStart)))
            {
                // The configuration row, not the grid row, supplies the field that is not being
                // edited, so it holds the last committed value that RowChanged copied over.
                DataRowView drv = focusedView.GetRow(focusedView.FocusedRowHandle) as DataRowView;
                ConfigurationData.tblBreakTypeRow breakTypeRow =
                    localConfigurationData.tblBreakType.FindByBreakTypeID((Guid)drv["BreakTypeID"]);
                // Each relation row links this break to one shift type, and every linked shift
                // must still accept the new timing.
                ConfigurationData.tblShiftTypeBreakTypeRelationRow[] relationRows =
                    breakTypeRow.GettblShiftTypeBreakTypeRelationRows();
                StringBuilder invalidShiftTypes = new StringBuilder();
                foreach (ConfigurationData.tblShiftTypeBreakTypeRelationRow relationRow in relationRows)
                {
                    // Check validity of editing.
                    ConfigurationData.tblShiftTypeRow shiftTypeRow = relationRow.tblShiftTypeRow;
                    TimeSpan newStart = new TimeSpan();
                    TimeSpan newEnd = new TimeSpan();
                    // Editing the start keeps the stored duration, and editing the duration keeps
                    // the stored start. For example, start 7:50 with a new duration of 0:15 gives
                    // an end of 8:05, which fails a shift whose TypicalDuration is 8:00.
                    if (focusedView.FocusedColumn == colFBreakMinimumStartFromShiftStart)
                    {
                        newStart = ((DateTime)e.Value).TimeOfDay;
                        newEnd = newStart.Add(breakTypeRow.Duration);
                    }
                    else
                    {
                        newStart = breakTypeRow.MinimumStartFromShiftStart;
                        newEnd = newStart.Add(((DateTime)e.Value).TimeOfDay);
                    }

                    // showMessage is false so no message box is shown for each shift. The names of
                    // the failing shifts are collected and reported together below.
                    if (!validateBreakAssociation(
                        shiftTypeRow,
                        breakTypeRow,
                        newStart,
                        newEnd, false))
                    {
                        // Builds a comma-separated list such as "Early, Late" from the display
                        // names of the shifts that failed.
                        if (invalidShiftTypes.Length > 0)
                        {
                            invalidShiftTypes.Append(", ");
                        }
                        invalidShiftTypes.Append(shiftTypeRow.DisplayName);
                    }
                }

                if (invalidShiftTypes.Length > 0)
                {
                    // Strings.ErrorBreakAssociation is a format string filled with the break
                    // event-type name. The failing shift names follow it after a blank line.
                    StringBuilder errorMessage = new StringBuilder(String.Format(Strings.ErrorBreakAssociation, Strings.EventTypeBreak));
                    errorMessage.Append(Environment.NewLine).Append(Environment.NewLine).Append(invalidShiftTypes.ToString());
                    MessageBox.Show(errorMessage.ToString(),
                        Strings.CaptionUnableToAssociate, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isValid = false;
                }
            }
            else if (focusedView.FocusedColumn == colFBreakDisplayName)
            {
                // Validate display name
                isValid = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblBreakType,
                    e.Value.ToString(), focusedView.GetDataRow(focusedView.FocusedRowHandle));
            }

            if (!isValid)
            {
                // Writing the old value back into e.Value leaves the cell unchanged while the
                // editor still closes normally.
                e.Value = originalValue;
            }
        }
        #endregion

        #region Fixed Jobs Methods

        /// <summary>
        /// The delete button is enabled only for rows the wizard added. RowCount is tested first,
        /// so the short-circuit skips reading drv when the grid is empty.
        /// </summary>
        private void gridViewFixedJobs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DataRowView drv = gridViewFixedJobs.GetRow(gridViewFixedJobs.FocusedRowHandle) as DataRowView;
            if ((gridViewFixedJobs.RowCount == 0) || (!(bool)drv.Row["AddedByWizard"]))
            {
                buttonDeleteFixedJobs.Enabled = false;
            }
            else
            {
                buttonDeleteFixedJobs.Enabled = true;
            }
        }

        private void buttonAddFixedJob_Click(object sender, EventArgs e)
        {
            // Works like the fixed-break Add, but checks names against the global job types and
            // the wizard's fixed and variable job tables.
            NewNameDialog newNameDialog = new NewNameDialog(Strings.CaptionNewJob, validateNewJobName);
            if (newNameDialog.ShowDialog() == DialogResult.OK)
            {
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(SchedulingData.Instance.ConfigurationData.tblJobType,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_fixedJobsDataTable,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_varJobsDataTable,
                    newNameDialog.NewNameValue))
                {
                    DataRow jobRow;

                    // As with breaks, Color holds 0 when the row is added, because the Add branch
                    // of the RowChanged handler casts it to int. It is set to DBNull right after,
                    // which raises a Change event that calls SetColorNull.
                    jobRow = m_fixedJobsDataTable.Rows.Add(Guid.NewGuid(),
                        newNameDialog.NewNameValue, false, TimeSpan.Zero, new TimeSpan(1, 0, 0), 0, true);
                    jobRow["Color"] = DBNull.Value;

                    // Moves grid focus to the new job by matching its DataRow in the view and
                    // treating that view index as the row handle.
                    for (int i = 0; i < m_fixedJobsDataView.Count; i++)
                    {
                        if (jobRow == m_fixedJobsDataView[i].Row)
                        {
                            gridViewFixedJobs.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            newNameDialog.Dispose();
        }

        private void buttonDeleteFixedJob_Click(object sender, EventArgs e)
        {
            DataRowView drv = gridViewFixedJobs.GetRow(gridViewFixedJobs.FocusedRowHandle) as DataRowView;
            // Have to save the JobTypeID so we can manually find the row in the ConfigurationData row
            // after deletion. If we call GetRow after deletion, we'll get a null dataRow
            Guid idOfRowToDelete = (Guid)drv.Row["JobTypeID"];
            // This delete raises RowDeleting first, which removes the job from listBoxSelectJobs
            // while its configuration row can still be found. Only after that is the configuration
            // row deleted below.
            drv.Row.Delete();

            // Need to delete the row from the configuration data since the user may cancel
            // changes in the wizard
            localConfigurationData.tblJobType.FindByJobTypeID(idOfRowToDelete).Delete();
        }

        /// <summary>
        /// Add creates the configuration job row, filling the remaining time slots with
        /// TimeSpan.Zero. It wraps the row in a JobRowWizardAdded marked true and puts it into
        /// listBoxSelectJobs, where RemoveJobRow can later find it by JobTypeID. Change copies
        /// name, IsACD, start, duration and color, and a null color becomes SetColorNull.
        /// </summary>
        private void m_fixedJobsDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                // Add to configuration data.
                JobRowWizardAdded jobRow = new JobRowWizardAdded(
                    localConfigurationData.tblJobType.AddtblJobTypeRow(
                    (Guid)e.Row["JobTypeID"],
                    (string)e.Row["DisplayName"],
                    (int)e.Row["Color"],
                    (TimeSpan)e.Row["Duration"],
                    true,
                    (bool)e.Row["IsACD"],
                    (TimeSpan)e.Row["StartFromShiftStart"], TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero),
                    true);
                listBoxSelectJobs.Items.Add(jobRow);
            }
            else if (e.Action == DataRowAction.Change)
            {
                ConfigurationData.tblJobTypeRow jobTypeRow =
                    localConfigurationData.tblJobType.FindByJobTypeID((Guid)e.Row["JobTypeID"]);
                jobTypeRow.DisplayName = (string)e.Row["DisplayName"];
                jobTypeRow.IsACD = (bool)e.Row["IsACD"];
                jobTypeRow.StartFromShiftStart = (TimeSpan)e.Row["StartFromShiftStart"];
                jobTypeRow.Duration = (TimeSpan)e.Row["Duration"];
                if (!e.Row.IsNull("Color"))
                {
                    jobTypeRow.Color = (int)e.Row["Color"];
                }
                else
                {
                    jobTypeRow.SetColorNull();
                }
            }
        }

        /// <summary>
        /// RowDeleting fires before the row is marked deleted, so e.Row["JobTypeID"] can still be
        /// read here. After deletion, reading it would throw.
        /// </summary>
        private void m_fixedJobsDataTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // If this job was added by the wizard, we need to remove it from the
            // configuration data table before the events are deleted or else
            // the configuration data will still have this job in it.  We don't
            // want this, since we could always cancel the wizard.
            ConfigurationData.tblJobTypeRow jobTypeRow =
                    localConfigurationData.tblJobType.FindByJobTypeID(
                        (Guid)e.Row["JobTypeID"]);
            RemoveJobRow(jobTypeRow);
        }

        /// <summary>
        /// Removes a job from listBoxSelectJobs. It first looks for a JobRowWizardAdded wrapper
        /// whose row has the same JobTypeID and removes it by index. If no wrapper matches, it asks
        /// the list to remove the configuration row object itself. Only the first matching wrapper
        /// is removed.
        /// </summary>
        public void RemoveJobRow(ConfigurationData.tblJobTypeRow jobTypeRow)
        {
            // Search for the job in the list of new jobs that
            // contains a special, hidden JobRowWizardAdded object
            int itemToRemove = -1;
            for (int i = 0; i < listBoxSelectJobs.Items.Count; i++)
            {
                JobRowWizardAdded jobRow = listBoxSelectJobs.Items[i] as JobRowWizardAdded;
                // Items of other types give null from the as-cast and are skipped, so the list can
                // mix wrappers with plain rows.
                if (jobRow != null)
                {
                    if (jobTypeRow.JobTypeID == jobRow.JobRow.JobTypeID)
                    {
                        itemToRemove = i;
                        break;
                    }
                }
            }
            if (itemToRemove > -1)
            {
                listBoxSelectJobs.Items.RemoveAt(itemToRemove);
            }
            else
            {
                listBoxSelectJobs.Items.Remove(jobTypeRow);
            }
        }

        /// <summary>
        /// Same flow as the fixed-break validator, applied to the job duration and
        /// StartFromShiftStart columns, and it uses validateJobAssociation for every related shift
        /// type. A failed check writes the old value back into e.Value.
        /// </summary>
        private void gridViewFixedJobs_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView focusedView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            bool isValid = true;
            object originalValue = focusedView.FocusedValue;

            if (focusedView.FocusedColumn == colFJobDuration)
            {
                if (((DateTime)e.Value).TimeOfDay == TimeSpan.Zero)
                {
                    MessageBox.Show(Strings.ErrorEventTypeDurationZero, Strings.CaptionInvalidDuration,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isValid = false;
                }
            }

            if (isValid && ((focusedView.FocusedColumn == colFJobDuration) ||
                (focusedView.FocusedColumn == colFJobStartFromShiftStart)))
            {
                DataRowView drv = focusedView.GetRow(focusedView.FocusedRowHandle) as DataRowView;
                ConfigurationData.tblJobTypeRow jobTypeRow =
                    localConfigurationData.tblJobType.FindByJobTypeID((Guid)drv["JobTypeID"]);
                ConfigurationData.tblShiftTypeJobTypeRelationRow[] relationRows =
                    jobTypeRow.GettblShiftTypeJobTypeRelationRows();
                StringBuilder invalidShiftTypes = new StringBuilder();
                foreach (ConfigurationData.tblShiftTypeJobTypeRelationRow relationRow in relationRows)
                {
                    // Check validity of editing.
                    ConfigurationData.tblShiftTypeRow shiftTypeRow = relationRow.tblShiftTypeRow;
                    TimeSpan newStart = new TimeSpan();
                    TimeSpan newEnd = new TimeSpan();
                    // Editing the start keeps the stored Duration, and editing the duration keeps
                    // the stored StartFromShiftStart. For example, start 1:00 with a new duration
                    // of 2:00 is checked as the interval 1:00 to 3:00.
                    if (focusedView.FocusedColumn == colFJobStartFromShiftStart)
                    {
                        newStart = ((DateTime)e.Value).TimeOfDay;
                        newEnd = newStart.Add(jobTypeRow.Duration);
                    }
                    else
                    {
                        newStart = jobTypeRow.StartFromShiftStart;
                        newEnd = newStart.Add(((DateTime)e.Value).TimeOfDay);
                    }

                    if (!validateJobAssociation(
                        shiftTypeRow,
                        jobTypeRow,
                        newStart,
                        newEnd, false))
                    {
                        if (invalidShiftTypes.Length > 0)
                        {
                            invalidShiftTypes.Append(", ");
                        }
                        invalidShiftTypes.Append(shiftTypeRow.DisplayName);
                    }
                }

                if (invalidShiftTypes.Length > 0)
                {
                    // Unlike the break message, ErrorJobAssociation is used as it is, with no
                    // format argument.
                    StringBuilder errorMessage = new StringBuilder(Strings.ErrorJobAssociation);
                    errorMessage.Append(Environment.NewLine).Append(Environment.NewLine).Append(invalidShiftTypes.ToString());
                    MessageBox.Show(errorMessage.ToString(), Strings.CaptionUnableToAssociate,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isValid = false;
                }
            }
            else if (focusedView.FocusedColumn == colFJobDisplayName)
            {
                // Validate display name
                isValid = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblJobType,
                    e.Value.ToString(), focusedView.GetDataRow(focusedView.FocusedRowHandle));
            }

            if (!isValid)
            {
                e.Value = originalValue;
            }
        }

        /// <summary>
        /// Returns false when a fixed break running from newStart to newEnd does not fit the shift
        /// type. It fails when the end passes the shift's TypicalDuration, or when the interval
        /// overlaps any other fixed break linked to the same shift. If showMessage is true, a
        /// message box explains the first failure. Passing a row that is not a break type throws
        /// ArgumentException.
        /// </summary>
        private bool validateBreakAssociation(
            ConfigurationData.tblShiftTypeRow shiftRow,
            DataRow embeddedRow,
            TimeSpan newStart,
            TimeSpan newEnd,
            bool showMessage)
        {
            if (!(embeddedRow is ConfigurationData.tblBreakTypeRow))
            {
                throw new ArgumentException("embeddedRow must be a break");
            }

            // Determine whether the break end time falls outside the shift end time.
            ConfigurationData.tblBreakTypeRow breakRow = embeddedRow as ConfigurationData.tblBreakTypeRow;
            // Only the end is checked against TypicalDuration. An end exactly equal to it passes,
            // so with an 8:00 shift an end of 8:00 is allowed and 8:01 is not.
            if (newEnd > shiftRow.TypicalDuration)
            {
                if (showMessage)
                {
                    MessageBox.Show(string.Format(Strings.ErrorInvalideEndTime, Strings.EventTypeBreak),
                        Strings.CaptionUnableToAssociate);
                }
                return false;
            }

            // Get all fixed breaks that use the same shift type.
            foreach (ConfigurationData.tblShiftTypeBreakTypeRelationRow relationRow in shiftRow.GettblShiftTypeBreakTypeRelationRows())
            {
                // Deleted and detached relation rows are skipped, because reading a deleted row's
                // values would throw.
                if (relationRow.RowState != DataRowState.Deleted && relationRow.RowState != DataRowState.Detached)
                {
                    ConfigurationData.tblBreakTypeRow breakTypeRow = relationRow.tblBreakTypeRow;
                    // The break being validated is excluded so it does not collide with its own
                    // old position. Breaks that are not fixed are never compared.
                    if (breakTypeRow.IsFixed && breakTypeRow != breakRow)
                    {
                        TimeSpan breakStart = breakTypeRow.MinimumStartFromShiftStart;
                        TimeSpan breakEnd = breakStart.Add(breakTypeRow.Duration);

                        // Determine whether a break time overlaps any other fixed break time using the same shift type.
                        if ((relationRow.ShiftTypeID == shiftRow.ShiftTypeID) &&
                            (!((newStart >= breakEnd) || (newEnd <= breakStart))))
                        {
                            if (showMessage)
                            {
                                MessageBox.Show(Strings.ErrorBreakOverlap, Strings.CaptionUnableToAssociate);
                            }
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the same end-time rule as validateBreakAssociation, but tolerates overlap. It
        /// counts the other fixed jobs on the same shift that overlap the new interval and returns
        /// false only once that count goes past one. Passing a row that is not a job type throws
        /// ArgumentException.
        /// </summary>
        private bool validateJobAssociation(
            ConfigurationData.tblShiftTypeRow shiftRow,
            DataRow embeddedRow,
            TimeSpan newStart,
            TimeSpan newEnd,
            bool showMessage)
        {
            if (!(embeddedRow is ConfigurationData.tblJobTypeRow))
            {
                throw new ArgumentException("embeddedRow must be a job");
            }

            // Determine whether the job end time falls outside the shift end time.
            ConfigurationData.tblJobTypeRow jobRow = embeddedRow as ConfigurationData.tblJobTypeRow;
            if (newEnd > shiftRow.TypicalDuration)
            {
                if (showMessage)
                {
                    MessageBox.Show(string.Format(Strings.ErrorInvalideEndTime, Strings.EventTypeJob),
                        Strings.CaptionUnableToAssociate);
                }
                return false;
            }

            // Get all fixed jobs that use the same shift type.
            Int32 jobsThatOverlap = 0;
            foreach (ConfigurationData.tblShiftTypeJobTypeRelationRow relationRow in shiftRow.GettblShiftTypeJobTypeRelationRows())
            {
                if (relationRow.RowState != DataRowState.Deleted && relationRow.RowState != DataRowState.Detached)
                {
                    ConfigurationData.tblJobTypeRow jobTypeRow = relationRow.tblJobTypeRow;
                    if (jobTypeRow.IsFixed && jobTypeRow != jobRow)
                    {
                        TimeSpan jobStart = jobTypeRow.StartFromShiftStart;
                        TimeSpan jobEnd = jobStart.Add(jobTypeRow.Duration);

                        // Determine whether a job time overlaps any other fixed job time using the same shift type.
                        if ((relationRow.ShiftTypeID == shiftRow.ShiftTypeID) &&
                            (!((newStart >= jobEnd) || (newEnd <= jobStart))))
                        {
                            jobsThatOverlap += 1;
                        }

                        // The count is checked after each fixed job, so the method returns as soon
                        // as a second overlap is found. With one overlapping job it still returns
                        // true.
                        if (jobsThatOverlap > 1)
                        {
                            if (showMessage)
                            {
                                MessageBox.Show(Strings.ErrorJobOverlap, Strings.CaptionUnableToAssociate);
                            }
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        #endregion

        #region Variable Shifts

        /// <summary>
        /// Enables deleting only for shifts the wizard added, using the same RowCount-first
        /// short-circuit as the jobs grid.
        /// </summary>
        private void gridViewVariableShifts_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DataRowView drv = gridViewVariableShifts.GetRow(gridViewVariableShifts.FocusedRowHandle) as DataRowView;
            if ((gridViewVariableShifts.RowCount == 0) || (!(bool)drv.Row["AddedByWizard"]))
            {
                buttonDeleteVariableShifts.Enabled = false;
            }
            else
            {
                buttonDeleteVariableShifts.Enabled = true;
            }
        }

        /// <summary>
        /// Shifts that the wizard did not add are read-only except for the IsAssigned column.
        /// Cancelling here stops the editor from opening on any other cell of such a row.
        /// </summary>
        private void gridViewVariableShifts_ShowingEditor(object sender, CancelEventArgs e)
        {
            DataRowView drv = gridViewVariableShifts.GetRow(gridViewVariableShifts.FocusedRowHandle) as DataRowView;
            if (!(bool)drv.Row["AddedByWizard"] && gridViewVariableShifts.FocusedColumn.FieldName != "IsAssigned")
            {
                e.Cancel = true;
            }
        }

        private void buttonAddVarShifts_Click(object sender, EventArgs e)
        {
            NewNameDialog newNameDialog = new NewNameDialog(Strings.CaptionNewShift, validateNewShiftName);
            
            if (newNameDialog.ShowDialog() == DialogResult.OK)
            {
                // A shift name must be new across the global shift types and the wizard's fixed
                // and variable shift tables.
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(SchedulingData.Instance.ConfigurationData.tblShiftType,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_fixedShiftsDataTable,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_varShiftsDataTable,
                    newNameDialog.NewNameValue))
                {
                    DataRow shiftRow;
                    // Values are positional and must match the column order of
                    // m_varShiftsDataTable. Along with the new ID and name, the row gets fixed
                    // default time spans, a 0 color and trailing true flags.
                    shiftRow = m_varShiftsDataTable.Rows.Add(true, Guid.NewGuid(), newNameDialog.NewNameValue,
                        new TimeSpan(4, 0, 0), new TimeSpan(8, 0, 0), new TimeSpan(12, 0, 0),
                        new TimeSpan(6, 0, 0), new TimeSpan(10, 0, 0), 0, true);

                    // The 0 color given to Rows.Add is replaced with DBNull right after the add,
                    // so the new shift starts with no color.
                    shiftRow["Color"] = DBNull.Value;
                    for (int i = 0; i < m_varShiftsDataView.Count; i++)
                    {
                        if (shiftRow == m_varShiftsDataView[i].Row)
                        {
                            gridViewVariableShifts.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            newNameDialog.Dispose();
        }

        private void buttonDeleteVarShifts_Click(object sender, EventArgs e)
        {
            DataRowView drv = gridViewVariableShifts.GetRow(gridViewVariableShifts.FocusedRowHandle) as DataRowView;

            // Have to save the ShiftTypeID so we can manually find the row in the ConfigurationData row
            // after deletion. If we call GetRow after deletion, we'll get a null dataRow
            Guid idOfRowToDelete = (Guid)drv.Row["ShiftTypeID"];
            drv.Row.Delete();

            // Need to remove the row from the configuration data since the user may cancel
            // changes in the wizard.
            localConfigurationData.tblShiftType.FindByShiftTypeID(idOfRowToDelete).Delete();
            // Clears grid focus so nothing stays pointed at the deleted row.
            gridViewVariableShifts.FocusedRowHandle = -1;
        }

        private void buttonAssignAllVarShifts_Click(object sender, EventArgs e)
        {
            // Sets IsAssigned on each row handle from 0 to RowCount - 1, which are the rows the
            // view currently shows.
            for (int i = 0; i < gridViewVariableShifts.RowCount; i++)
            {
                (gridViewVariableShifts.GetRow(i) as DataRowView).Row["IsAssigned"] = true;
            }
        }

        /// <summary>
        /// Keeps each variable shift's durations ordered as Minimum &lt;= Typical &lt;= Maximum.
        /// The edited value is compared with the other two durations stored in the local
        /// configuration row. Columns are recognised by caption text, so changing a caption turns
        /// its check off. On failure the old value is written back and the handler returns at once.
        /// </summary>
        private void gridViewVariableShifts_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView focusedView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            // Only the duration editors give a DateTime here. Other values fall through to the
            // display-name check.
            if (e.Value is DateTime)
            {
                DataRowView drv = focusedView.GetRow(focusedView.FocusedRowHandle) as DataRowView;
                ConfigurationData.tblShiftTypeRow shiftRow =
                    localConfigurationData.tblShiftType.FindByShiftTypeID((Guid)drv["ShiftTypeID"]);

                // Verify that the values are consistent for the shift 
                // before calling these events because the minimum and maximum durations are needed to determine this
                if (focusedView.FocusedColumn.Caption == "Minimum Hours")
                {
                    // The new minimum cannot exceed the stored typical or maximum. For example,
                    // with typical 8:00 and maximum 10:00, a minimum of 9:00 fails the first test.
                    if (((DateTime)(object)e.Value).TimeOfDay > shiftRow.TypicalDuration)
                    {
                        MessageBox.Show(Strings.ErrorTypicalLessThanMinimum, Strings.CaptionCannotEditEvent,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Value = (DateTime)focusedView.FocusedValue;
                        return;
                    }

                    if (((DateTime)(object)e.Value).TimeOfDay > shiftRow.MaximumDuration)
                    {
                        MessageBox.Show(Strings.ErrorMinGreaterThanMaxDuration, Strings.CaptionCannotEditEvent,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Value = (DateTime)focusedView.FocusedValue;
                        return;
                    }
                }
                else if (focusedView.FocusedColumn.Caption == "Typical Hours")
                {
                    // The new typical must lie between the stored minimum and maximum. For
                    // example, with minimum 4:00 and maximum 12:00, a typical of 13:00 is rejected
                    // by the second test.
                    if (((DateTime)(object)e.Value).TimeOfDay < shiftRow.MinimumDuration)
                    {
                        MessageBox.Show(Strings.ErrorTypicalLessThanMinimum, Strings.CaptionCannotEditEvent,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Value = (DateTime)focusedView.FocusedValue;
                        return;
                    }

                    if (((DateTime)(object)e.Value).TimeOfDay > shiftRow.MaximumDuration)
                    {
                        MessageBox.Show(Strings.ErrorTypicalGreaterThanMaximum, Strings.CaptionCannotEditEvent,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Value = (DateTime)focusedView.FocusedValue;
                        return;
                    }
                }
                else if (focusedView.FocusedColumn.Caption == "Maximum Hours")
                {
                    // The new maximum cannot be below the stored typical or minimum. Equal values
                    // pass, because the tests use strict less-than.
                    if (((DateTime)(object)e.Value).TimeOfDay < shiftRow.TypicalDuration)
                    {
                        MessageBox.Show(Strings.ErrorTypicalGreaterThanMaximum, Strings.CaptionCannotEditEvent,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Value = (DateTime)focusedView.FocusedValue;
                        return;
                    }

                    if (((DateTime)(object)e.Value).TimeOfDay < shiftRow.MinimumDuration)
                    {
                        MessageBox.Show(Strings.ErrorMinGreaterThanMaxDuration, Strings.CaptionCannotEditEvent,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Value = (DateTime)focusedView.FocusedValue;
                        return;
                    }
                }
            }
            else if (focusedView.FocusedColumn == colVShiftDisplayName)
            {
                // If the name is a duplicate, the old name is restored and no other check runs.
                if (m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblShiftType,
                   e.Value.ToString(), focusedView.GetDataRow(focusedView.FocusedRowHandle)))
                {
                    e.Value = focusedView.FocusedValue;
                }
            }
        }

        #endregion

        #region Variable Breaks

        /// <summary>
        /// Delete is enabled only when the grid has rows and the focused variable break has
        /// AddedByWizard set.
        /// </summary>
        private void gridViewVariableBreaks_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DataRowView drv = gridViewVariableBreaks.GetRow(gridViewVariableBreaks.FocusedRowHandle) as DataRowView;
            if ((gridViewVariableBreaks.RowCount == 0) || (!(bool)drv.Row["AddedByWizard"]))
            {
                buttonDeleteVariableBreaks.Enabled = false;
            }
            else
            {
                buttonDeleteVariableBreaks.Enabled = true;
            }
        }

        private void buttonVariableBreaksAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog newNameDialog = new NewNameDialog(Strings.CaptionNewBreak, validateNewBreakName);

            if (newNameDialog.ShowDialog() == DialogResult.OK)
            {
                // Uses the same three break sources as the fixed-break Add, so a name cannot be
                // shared between a fixed and a variable break.
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(SchedulingData.Instance.ConfigurationData.tblBreakType,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_fixedBreaksDataTable,
                    newNameDialog.NewNameValue) &&
                    !m_commonUtilities.CheckAndWarnIfDuplicateName(m_varBreaksDataTable,
                    newNameDialog.NewNameValue))
                {
                    DataRow breakRow;
                    // Values go in by column position in m_varBreaksDataTable: a new ID, the name,
                    // default time spans, a flag, a 0 color and a trailing true.
                    breakRow = m_varBreaksDataTable.Rows.Add(Guid.NewGuid(), newNameDialog.NewNameValue,
                        new TimeSpan(0, 15, 0), true, new TimeSpan(2, 0, 0), new TimeSpan(0, 45, 0),
                        new TimeSpan(1, 15, 0), TimeSpan.Zero, 0, true);

                    // Clears the 0 color given at add time, then focuses the new row by matching
                    // it in the data view.
                    breakRow["Color"] = DBNull.Value;
                    for (int i = 0; i < m_varBreaksDataView.Count; i++)
                    {
                        if (breakRow == m_varBreaksDataView[i].Row)
                        {
                            gridViewVariableBreaks.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            newNameDialog.Dispose();
        }
        #endregion

    }
}

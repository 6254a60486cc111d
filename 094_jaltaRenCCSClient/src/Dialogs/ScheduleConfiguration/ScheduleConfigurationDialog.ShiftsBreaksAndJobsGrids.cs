/*
 * Event handlers for the shift, break and job grids of the schedule configuration dialog, in their
 * fixed and variable forms, and for the OK, Apply and Cancel buttons. All of them read and write
 * the same typed dataset, localConfigurationData, and pass name checks, break/job association
 * checks and skill list filling to m_commonUtilities. Add buttons ask for a name, add a row with
 * default values and focus it, and delete buttons confirm before deleting. CustomUnboundColumnData
 * handlers convert between the TimeSpan and int color fields of each row and the DateTime and
 * Color values the grid editors use. ValidatingEditor handlers either put back the old value or
 * adjust related fields before an edit is stored.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using ConfigurationData = jaltaRen.CCS.Data.ConfigurationData;
using SchedulingData = jaltaRen.CCS.Data.SchedulingData;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
    public partial class ScheduleConfigurationDialog : System.Windows.Forms.Form, IScheduleConfigurationDialog
    {
        /// <summary>
        /// Runs before an edit in the fixed jobs grid is stored. Rejection never sets e.Valid;
        /// e.Value is set back to the cell's current value, so the edit is stored with no change.
        /// </summary>
        private void gridViewFixedJobs_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Taken from sender, so the handler only works when a GridView raises it.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            bool Valid = true;
            // Read before any check, because FocusedValue still holds the stored value while
            // e.Value holds the edited one.
            object originalValue = gridView.FocusedValue;
            // A duration of exactly zero is refused first. The association checks below are then
            // skipped for that edit.
            if (gridView.FocusedColumn == this.colFJobDuration &&
                ((DateTime)e.Value).TimeOfDay == TimeSpan.Zero)
            {
                MessageBox.Show(Strings.ErrorEventTypeDurationZero, Strings.CaptionInvalidDuration,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }//zero duration
            else if (gridView.FocusedColumn == this.colFJobDuration ||
                gridView.FocusedColumn == this.colFJobStartFromShiftStart)
            {
                // The focused grid row is a DataRowView over the typed job row, so the typed row
                // is reached through its Row.
                ConfigurationData.tblJobTypeRow theJObRow = (gridView.GetRow(gridView.FocusedRowHandle) as DataRowView).Row as ConfigurationData.tblJobTypeRow;
                // Each relation row links this job to one shift type. A job with no relations
                // gives an empty array, and nothing is reported.
                ConfigurationData.tblShiftTypeJobTypeRelationRow[] relationRows = theJObRow.GettblShiftTypeJobTypeRelationRows();
                StringBuilder shiftsWithBadRelations = new StringBuilder();
                foreach (ConfigurationData.tblShiftTypeJobTypeRelationRow relation in relationRows)
                {
                    ConfigurationData.tblShiftTypeRow theShift = relation.tblShiftTypeRow;
                    TimeSpan startFromShiftStart = ((DateTime)e.Value).TimeOfDay;
                    TimeSpan endFromShiftStart = startFromShiftStart.Add(theJObRow.Duration);
                    // Either the start or the duration is taken from e.Value, and the other part
                    // comes from the stored row. Example: a stored start of 1:00 and a new
                    // duration of 0:30 are checked as the window 1:00 to 1:30.
                    if (gridView.FocusedColumn == this.colFJobStartFromShiftStart)
                    {
                        startFromShiftStart = ((DateTime)e.Value).TimeOfDay;
                        endFromShiftStart = startFromShiftStart.Add(theJObRow.Duration);
                    }//user changed Job start field
                    else//if it was duration
                    {
                        // When the duration is edited, the start comes from the stored row and the
                        // end is that start plus the new duration.
                        startFromShiftStart = theJObRow.StartFromShiftStart;
                        endFromShiftStart = startFromShiftStart.Add(((DateTime)e.Value).TimeOfDay);
                    }//user changed Job duration field
                    // A false result marks this shift as one the edited job would no longer fit.
                    // Its name is collected so that one message lists every such shift.
                    if (!m_commonUtilities.validateBreakJobAssociation(theShift, theJObRow, startFromShiftStart, endFromShiftStart, false))
                    {
                        // A comma goes before each name after the first, so the list reads "A, B".
                        if (shiftsWithBadRelations.Length > 0)
                        {
                            shiftsWithBadRelations.Append(", ");
                        }
                        shiftsWithBadRelations.Append(theShift.DisplayName);
                    }
                }//loop
                // Shown only once, after all shifts are checked, so the user gets a single warning
                // per edit.
                if (shiftsWithBadRelations.Length > 0)
                {
                    // The warning is the fixed association error text, a blank line and then the
                    // shift names.
                    StringBuilder errorMessage = new StringBuilder(Strings.ErrorJobAssociation);
                    errorMessage.Append(Environment.NewLine).Append(Environment.NewLine).
                        Append(shiftsWithBadRelations.ToString());
                    MessageBox.Show(errorMessage.ToString(), Strings.CaptionUnableToAssociate, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Valid = false;
                }//bad relations for this job
            }//if worried about affecting existing associations
            else if (gridView.FocusedColumn == colFJobDisplayName)
            { Valid = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblJobType, e.Value.ToString(), gridView.GetDataRow(gridView.FocusedRowHandle)); }
            // A rejected edit is reverted here rather than refused, so the editor closes with the
            // previous value.
            if (!Valid)
            {
                e.Value = originalValue;
            }
        }//gridViewFixedJobs_ValidatingEditor

        #region Shifts

        /// <summary>
        /// Asks for a name in NewNameDialog, which gets validateNewShiftName as its validation
        /// callback, and then checks the name again against tblShiftType before adding.
        /// </summary>
        private void buttonVariableShiftsAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog newNameDialog = new NewNameDialog(Strings.CaptionNewShift,
                new ValidateNewName(validateNewShiftName));

            if (newNameDialog.ShowDialog() == DialogResult.OK)
            {
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(this.localConfigurationData.tblShiftType, newNameDialog.NewNameValue))
                {
                    // The new shift gets a new Guid key, the entered name and fixed default
                    // values. These fixed TimeSpans are what the ValidateRow handler below
                    // compares once the row is edited.
                    ConfigurationData.tblShiftTypeRow newRow = localConfigurationData.tblShiftType.AddtblShiftTypeRow(Guid.NewGuid(),
                        newNameDialog.NewNameValue, 0, false, new TimeSpan(4, 0, 0),
                        new TimeSpan(12,0,0), new TimeSpan(8, 0, 0), new TimeSpan(6, 0, 0), new TimeSpan(10, 0, 0));
                    // A null color makes the grids show the default shift color from the
                    // preference table, not a stored color.
                    newRow.SetColorNull();
                    // Looks up the new row's position in the data view and uses that position as
                    // the focused row handle. If the view does not contain the row, focus stays
                    // where it was.
                    for (int i = 0; i < this.dataViewVariableShifts.Count; i++)
                    {
                        if (newRow == (this.dataViewVariableShifts[i].Row as ConfigurationData.tblShiftTypeRow))
                        {
                            this.gridViewVariableShifts.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            //else ESC pressed
            newNameDialog.Dispose();
        }

        /// <summary>
        /// Deletion, including the confirmation, is done by deleteRowFromEventTypeGridView. The
        /// string passed in names the kind of item in the confirmation text.
        /// </summary>
        private void buttonVariableShiftsDelete_Click(object sender, EventArgs e)
        {
            this.deleteRowFromEventTypeGridView(this.gridViewVariableShifts, Strings.EventTypeShift);
        }

        /// <summary>
        /// Checks a variable shift row as a whole when focus leaves it: minimum ≤ typical ≤ maximum
        /// duration.
        /// </summary>
        private void gridViewVariableShifts_ValidateRow(object sender,
            DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            ConfigurationData.tblShiftTypeRow theRow = (e.Row as DataRowView).Row as ConfigurationData.tblShiftTypeRow;
            StringBuilder errorText = new StringBuilder();
            // Every failed comparison adds its own line, so one message can list several problems.
            // Example: minimum 6h, typical 5h, maximum 10h fails only the first check.
            if (theRow.MinimumDuration > theRow.TypicalDuration)
            { errorText.Append(Strings.ErrorTypicalLessThanMinimum).Append(Environment.NewLine); }
            if (theRow.MinimumDuration > theRow.MaximumDuration)
            { errorText.Append(Strings.ErrorMinGreaterThanMaxDuration).Append(Environment.NewLine); }
            if (theRow.TypicalDuration > theRow.MaximumDuration)
            { errorText.Append(Strings.ErrorTypicalGreaterThanMaximum).Append(Environment.NewLine); }

            if (errorText.Length > 0)
            {
                MessageBox.Show(errorText.ToString(), Strings.CaptionCannotEditEvent,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Refusing the row keeps the user on it. The InvalidRowException handler then
                // stops the grid's own error prompt.
                e.Valid = false;
            }
        }//gridViewVariableShifts_ValidateRow

        /// <summary>
        /// Raised after ValidateRow refuses a row. NoAction suppresses the grid's default error
        /// dialog, since ValidateRow has already shown its own message.
        /// </summary>
        private void gridViewVariableShifts_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
            // Focus goes back to the refused row so the user can correct it.
            this.gridViewVariableShifts.FocusedRowHandle = e.RowHandle;
            this.gridViewVariableShifts.Focus();
        }//gridViewVariableShifts_InvalidRowException

        /// <summary>
        /// Only the display name column is checked here. Duration rules for shifts are checked per
        /// row in ValidateRow.
        /// </summary>
        private void gridViewVariableShifts_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            bool Valid = true;
            object originalValue = gridView.FocusedValue;
            if (gridView.FocusedColumn == this.colVShiftDisplayName)
            { Valid = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblShiftType, e.Value.ToString(), gridView.GetDataRow(gridView.FocusedRowHandle)); }
            if (!Valid)
            {
                e.Value = originalValue;
            }
        }//gridViewVariableShifts_ValidatingEditor

        #endregion

        #region Breaks

        /// <summary>
        /// Works like the shift add handler: ask for a name, check it against tblBreakType for
        /// duplicates, add a row with default values and focus it.
        /// </summary>
        private void buttonVariableBreaksAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog newNameDialog = new NewNameDialog(Strings.CaptionNewBreak, new ValidateNewName(validateNewBreakName));
            if (newNameDialog.ShowDialog() == DialogResult.OK)
            {
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblBreakType, newNameDialog.NewNameValue))
                {
                    // The new break gets a new Guid key, the name and fixed default TimeSpans and
                    // flags.
                    ConfigurationData.tblBreakTypeRow newRow = localConfigurationData.tblBreakType.AddtblBreakTypeRow(Guid.NewGuid(),
                        newNameDialog.NewNameValue, 0, new TimeSpan(0, 15, 0), false,
                        true, new TimeSpan(0, 45, 0), new TimeSpan(1, 15, 0), TimeSpan.Zero, new TimeSpan(2, 0, 0));
                    // A null color makes the grids show the default break color from the
                    // preferences.
                    newRow.SetColorNull();
                    // The position in dataViewVariableBreaks is used as the grid row handle. If
                    // the row is not found in the view, focus is unchanged.
                    for (int i = 0; i < this.dataViewVariableBreaks.Count; i++)
                    {
                        if(newRow == (this.dataViewVariableBreaks[i].Row as ConfigurationData.tblBreakTypeRow))
                        {
                            this.gridViewVariableBreaks.FocusedRowHandle = i;
                            break;
                        }
                    }//loop
                }
            }
            //else, they pressed Cancel
            newNameDialog.Dispose();
        }

        /// <summary>
        /// Hands the focused break row to the shared confirm-and-delete method.
        /// </summary>
        private void buttonVariableBreaksDelete_Click(object sender, EventArgs e)
        {
            this.deleteRowFromEventTypeGridView(this.gridViewVariableBreaks, Strings.EventTypeBreak);
        }

        /// <summary>
        /// Never refuses a value, apart from names. It changes the other timing fields of the break
        /// row directly so the window from minimum start to maximum end stays at least as long as
        /// the duration.
        /// </summary>
        private void gridViewVariableBreaks_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridColumn gridColumn = gridView.FocusedColumn;
            // Fields of this row are written directly, not through the grid, and the edited value
            // itself is stored after this handler returns.
            ConfigurationData.tblBreakTypeRow theBreakRow = (gridView.GetRow(gridView.FocusedRowHandle) as DataRowView).Row as ConfigurationData.tblBreakTypeRow;
            object value = e.Value;
            // Columns are matched by FieldName, not by column identity.
            if (gridColumn.FieldName == this.colVBreakDuration.FieldName)
            {
                // A longer duration moves the maximum end out. Example: minimum start 0:45,
                // maximum end 1:15 and a new duration of 0:40 give a 30-minute window, which is
                // too short, so the maximum end becomes 1:25.
                if (theBreakRow.MaximumEndFromShiftStart - theBreakRow.MinimumStartFromShiftStart < ((DateTime)value).TimeOfDay)
                {
                    theBreakRow.MaximumEndFromShiftStart = theBreakRow.MinimumStartFromShiftStart + ((DateTime)value).TimeOfDay;
                }
            }//validate duration
            else if (gridColumn.FieldName == this.colVBreakMinimumStartFromShiftStart.FieldName)
            {
                // A later minimum start moves the maximum end out. Example: maximum end 1:15,
                // duration 0:15 and a new minimum start of 1:10 leave 5 minutes, so the maximum
                // end becomes 1:25.
                if (theBreakRow.MaximumEndFromShiftStart - ((DateTime)value).TimeOfDay < theBreakRow.Duration)
                {
                    theBreakRow.MaximumEndFromShiftStart = ((DateTime)value).TimeOfDay + theBreakRow.Duration;
                }
            }//validate min start
            else if (gridColumn.FieldName == this.colVBreakMaximumEndFromShiftStart.FieldName)
            {
                // An earlier maximum end moves the minimum start back. Example: minimum start
                // 0:45, duration 0:15 and a new maximum end of 0:50 give a minimum start of 0:35.
                if (((DateTime)value).TimeOfDay - theBreakRow.MinimumStartFromShiftStart < theBreakRow.Duration)
                {
                    theBreakRow.MinimumStartFromShiftStart = ((DateTime)value).TimeOfDay - theBreakRow.Duration;
                    // Example: a maximum end of 0:10 with a duration of 0:15 gives a minimum start
                    // of -0:05. The duration is then cut by 5 minutes to 0:10 and the minimum
                    // start is set to zero.
                    if (theBreakRow.MinimumStartFromShiftStart < TimeSpan.Zero)
                    {
                        theBreakRow.Duration = theBreakRow.Duration.Add(theBreakRow.MinimumStartFromShiftStart);
                        theBreakRow.MinimumStartFromShiftStart = TimeSpan.Zero;
                    }//breaks can't start before the begining of a shift
                }
            }//validat max end
            else if (gridColumn.FieldName == this.colVBreakDisplayName.FieldName)
            {
                // A true result means the name was refused. The cell then gets its current value
                // back, so the rename is dropped.
                if (m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblBreakType, e.Value.ToString(),
                    gridView.GetDataRow(gridView.FocusedRowHandle)))
                {
                    e.Value = gridView.FocusedValue;
                }
            }//check for duplicate Break names
        }//gridViewVariableBreaks_ValidatingEditor

        #endregion

        #region Jobs

        /// <summary>
        /// Works like the other add handlers, using tblJobType and validateNewJobName.
        /// </summary>
        private void buttonVariableJobsAdd_Click(object sender, EventArgs e)
        {
            NewNameDialog newNameDialog = new NewNameDialog(Strings.CaptionNewJob, new ValidateNewName(validateNewJobName));
            if (newNameDialog.ShowDialog() == DialogResult.OK)
            {
                if (!m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblJobType, newNameDialog.NewNameValue))
                {
                    // Every TimeSpan field starts at zero and both flags start false. Start and
                    // duration are then cleared to null below.
                    ConfigurationData.tblJobTypeRow newRow = localConfigurationData.tblJobType.AddtblJobTypeRow(Guid.NewGuid(),
                        newNameDialog.NewNameValue, 0, TimeSpan.Zero, false, false, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero);
                    newRow.SetColorNull();
                    // With start and duration null, the fixed jobs grid leaves those cells empty,
                    // because its unbound handler only supplies a value for non-null fields.
                    newRow.SetStartFromShiftStartNull();
                    newRow.SetDurationNull();
                    // Focuses the new job by its position in dataViewVariableJobs. If the view
                    // does not contain it, focus is unchanged.
                    for (int i = 0; i < this.dataViewVariableJobs.Count; i++)
                    {
                        if (newRow == (this.dataViewVariableJobs[i].Row as ConfigurationData.tblJobTypeRow))
                        {
                            this.gridViewVariableJobs.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            //else: they pressed ESC
            newNameDialog.Dispose();
        }

        /// <summary>
        /// Hands the focused job row to the shared confirm-and-delete method.
        /// </summary>
        private void buttonVariableJobsDelete_Click(object sender, EventArgs e)
        {
            this.deleteRowFromEventTypeGridView(this.gridViewVariableJobs, Strings.EventTypeJob);
        }

        /// <summary>
        /// Only renames are checked. A true result from the duplicate check reverts the cell to its
        /// old value.
        /// </summary>
        private void gridViewVariableJobs_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            bool Valid = true;
            object originalValue = gridView.FocusedValue;
            if (gridView.FocusedColumn == this.colVJobDisplayName)
            { Valid = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblJobType, e.Value.ToString(), gridView.GetDataRow(gridView.FocusedRowHandle)); }
            if (!Valid)
            {
                e.Value = originalValue;
            }
        }//gridViewVariableJobs_ValidatingEditor

        #endregion

        /// <summary>
        /// Displays a confirmation dialog and deletes the selected row from the event type grid
        /// </summary>
        /// <param name="gridView"></param>
        private void deleteRowFromEventTypeGridView(DevExpress.XtraGrid.Views.Grid.GridView gridView,
            string strTimeEventType)
        {
            // Null when no data row is focused, for example in an empty grid. In that case nothing
            // is shown or deleted.
            DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (null != row)
            {
                // The message is the configuration item warning, filled with the item kind and the
                // row's DisplayName, then the data-loss warning and a final question, each on its
                // own line.
                StringBuilder sbMessage = new StringBuilder(string.Format(Strings.WarningDeleteConfigItem,
                    strTimeEventType, row["DisplayName"]));
                sbMessage.Append(Environment.NewLine).Append(Strings.WarningDataLost);
                sbMessage.Append(Environment.NewLine).Append(Strings.WarningAreYouSure);
                if (MessageBox.Show(sbMessage.ToString(), Strings.CaptionDeletionConfirmation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // DataRow.Delete marks the row as deleted in the dataset. A row that was only
                    // added since the last accept is removed outright. The change is only sent to
                    // the database later, with the other configuration changes.
                    row.Delete();
                }
            }//if we can successfully delete the row
        }//deleteRowFromEventTypeGridView

        #region custom unbound columns

        /// <summary>
        /// The grid calls this handler both to read (IsGetData) and to write (IsSetData) each
        /// unbound cell. The row is found through the grid's DataView by ListSourceRowIndex, so the
        /// grid's data source must be a DataView over tblShiftType.
        /// </summary>
        private void gridViewFixedShifts_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            ConfigurationData.tblShiftTypeRow row = (((sender as GridView).DataSource as DataView)
                [e.ListSourceRowIndex].Row) as ConfigurationData.tblShiftTypeRow;
            if (e.Column.FieldName == this.colFShiftColor.FieldName)
            {
                if (e.IsGetData)
                {
                    // A shift with no stored color shows the default shift color. That default is
                    // kept in the preference table as text holding an ARGB integer.
                    if (row.IsColorNull())
                    {
                        e.Value = Color.FromArgb(int.Parse(localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)Preference.Display_DefaultColor_Shift).Value));
                    }
                    else { e.Value = Color.FromArgb(row.Color); }
                }
                else if (e.IsSetData)
                {
                    // The chosen color is stored as its ARGB integer, the same form that FromArgb
                    // reads back.
                    row.Color = ((Color)e.Value).ToArgb();
                }
            }//color cell
            else if (e.Column.FieldName == this.colFShiftTypicalDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    // A TimeSpan becomes a DateTime with the same tick count so a time editor can
                    // show it. Example: 8h becomes 08:00 on the first day of DateTime.
                    e.Value = new DateTime(row.TypicalDuration.Ticks);
                }
                else if (e.IsSetData)
                {
                    // Only TimeOfDay is written back, so the stored TimeSpan is always below 24
                    // hours.
                    row.TypicalDuration = ((DateTime)e.Value).TimeOfDay;
                }
            }//duration column
            else if (e.Column.FieldName == this.colFShiftMinimumStartTime.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.MinimumStartTime.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MinimumStartTime = ((DateTime)e.Value).TimeOfDay;
                }
            }//start column
        }//gridViewFixedShifts_CustomUnboundColumnData
        
        /// <summary>
        /// Same conversions as the fixed shifts handler, for break rows and the default break
        /// color.
        /// </summary>
        private void gridViewFixedBreaks_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            ConfigurationData.tblBreakTypeRow row = (((sender as GridView).DataSource as DataView)
                [e.ListSourceRowIndex].Row) as ConfigurationData.tblBreakTypeRow;
            if (e.Column.FieldName == this.colFBreakColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsColorNull())
                    {
                        // Default break color, parsed from its preference value as an ARGB
                        // integer.
                        e.Value = Color.FromArgb(int.Parse(localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)Preference.Display_DefaultColor_Break).Value));
                    }
                    else { e.Value = Color.FromArgb(row.Color); }
                }
                else if (e.IsSetData)
                {
                    row.Color = ((Color)e.Value).ToArgb();
                }
            }//color cell
            else if (e.Column.FieldName == this.colFBreakDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    // Duration shown as a DateTime with the same ticks.
                    e.Value = new DateTime(row.Duration.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.Duration = ((DateTime)e.Value).TimeOfDay;
                }
            }//duration column
            else if (e.Column.FieldName == this.colFBreakMinimumStartFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.MinimumStartFromShiftStart.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MinimumStartFromShiftStart = ((DateTime)e.Value).TimeOfDay;
                }
            }//start column
        }//gridViewFixedBreaks_CustomUnboundColumnData

        /// <summary>
        /// Same conversions for fixed job rows, except that start and duration may be null.
        /// </summary>
        private void gridViewFixedJobs_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            ConfigurationData.tblJobTypeRow row = (((sender as GridView).DataSource as DataView)
                [e.ListSourceRowIndex].Row) as ConfigurationData.tblJobTypeRow;
            if (e.Column.FieldName == this.colFJobColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsColorNull())
                    {
                        // Default job color, parsed from the preference table.
                        e.Value = Color.FromArgb(int.Parse(localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)Preference.Display_DefaultColor_Job).Value));
                    }
                    else { e.Value = Color.FromArgb(row.Color); }
                }
                else if (e.IsSetData)
                {
                    row.Color = ((Color)e.Value).ToArgb();
                }
            }//color cell
            else if (e.Column.FieldName == this.colFJobDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    // A null duration leaves e.Value unset, so the cell is empty. This is the
                    // state a newly added job starts in.
                    if(!row.IsDurationNull()) e.Value = new DateTime(row.Duration.Ticks);
                }
                else if (e.IsSetData)
                {
                    // Writing a value replaces the null. The ValidatingEditor handler for this
                    // grid has already refused a zero duration.
                    row.Duration = ((DateTime)e.Value).TimeOfDay;
                }
            }//duration column
            else if (e.Column.FieldName == this.colFJobStartFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    // A null start also shows as an empty cell.
                    if (!row.IsStartFromShiftStartNull()) e.Value = new DateTime(row.StartFromShiftStart.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.StartFromShiftStart = ((DateTime)e.Value).TimeOfDay;
                }
            }//start column
        }//gridViewFixedJobs_CustomUnboundColumnData

        /// <summary>
        /// Variable shifts show six unbound columns: color, the three durations that ValidateRow
        /// compares, and minimum and maximum start time.
        /// </summary>
        private void gridViewVariableShifts_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            ConfigurationData.tblShiftTypeRow row = (((sender as GridView).DataSource as DataView)
                [e.ListSourceRowIndex].Row) as ConfigurationData.tblShiftTypeRow;
            if (e.Column.FieldName == this.colVShiftColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsColorNull())
                    {
                        e.Value = Color.FromArgb(int.Parse(localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)Preference.Display_DefaultColor_Shift).Value));
                    }
                    else { e.Value = Color.FromArgb(row.Color); }
                }
                else if (e.IsSetData)
                {
                    row.Color = ((Color)e.Value).ToArgb();
                }
            }//color cell
            else if (e.Column.FieldName == this.colVShiftMinimumDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    // Each duration is shown as a DateTime with the same ticks, and only TimeOfDay
                    // is written back.
                    e.Value = new DateTime(row.MinimumDuration.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MinimumDuration = ((DateTime)e.Value).TimeOfDay;
                }
            }//min column
            else if (e.Column.FieldName == this.colVShiftTypicalDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.TypicalDuration.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.TypicalDuration = ((DateTime)e.Value).TimeOfDay;
                }
            }//typical column
            else if (e.Column.FieldName == this.colVShiftMaximumDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.MaximumDuration.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MaximumDuration = ((DateTime)e.Value).TimeOfDay;
                }
            }//max column
            else if (e.Column.FieldName == this.colVShiftMinimumStartTime.FieldName)
            {
                if (e.IsGetData)
                {
                    // Start times use the same tick-based conversion as the durations.
                    e.Value = new DateTime(row.MinimumStartTime.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MinimumStartTime = ((DateTime)e.Value).TimeOfDay;
                }
            }//min start column
            else if (e.Column.FieldName == this.colVShiftMaximumStartTime.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.MaximumStartTime.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MaximumStartTime = ((DateTime)e.Value).TimeOfDay;
                }
            }//max start column
        }//gridViewVariableShifts_CustomUnboundColumnData

        /// <summary>
        /// Variable breaks show color and five time fields. The ValidatingEditor handler has
        /// already adjusted the related fields before any of these values is set.
        /// </summary>
        private void gridViewVariableBreaks_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            ConfigurationData.tblBreakTypeRow row = (((sender as GridView).DataSource as DataView)
                [e.ListSourceRowIndex].Row) as ConfigurationData.tblBreakTypeRow;
            if (e.Column.FieldName == this.colVBreakColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsColorNull())
                    {
                        e.Value = Color.FromArgb(int.Parse(localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)Preference.Display_DefaultColor_Break).Value));
                    }
                    else { e.Value = Color.FromArgb(row.Color); }
                }
                else if (e.IsSetData)
                {
                    row.Color = ((Color)e.Value).ToArgb();
                }
            }//color cell
            else if (e.Column.FieldName == this.colVBreakDuration.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.Duration.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.Duration = ((DateTime)e.Value).TimeOfDay;
                }
            }//duration column
            else if (e.Column.FieldName == this.colVBreakTimeWorkedToQualify.FieldName)
            {
                if (e.IsGetData)
                {
                    // The time worked to qualify uses the same TimeSpan to DateTime conversion.
                    e.Value = new DateTime(row.TimeWorkedToQualify.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.TimeWorkedToQualify = ((DateTime)e.Value).TimeOfDay;
                }
            }//time worked column
            else if (e.Column.FieldName == this.colVBreakMinimumStartFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.MinimumStartFromShiftStart.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MinimumStartFromShiftStart = ((DateTime)e.Value).TimeOfDay;
                }
            }//start column
            else if (e.Column.FieldName == this.colVBreakMaximumEndFromShiftStart.FieldName)
            {
                if (e.IsGetData)
                {
                    // The maximum end read here may have been moved out by the ValidatingEditor
                    // handler after a duration or start edit.
                    e.Value = new DateTime(row.MaximumEndFromShiftStart.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MaximumEndFromShiftStart = ((DateTime)e.Value).TimeOfDay;
                }
            }//max end column
            else if (e.Column.FieldName == this.colVBreakMinimumTimeBeforeEndOfShift.FieldName)
            {
                if (e.IsGetData)
                {
                    e.Value = new DateTime(row.MinimumTimeBeforeEndOfShift.Ticks);
                }
                else if (e.IsSetData)
                {
                    row.MinimumTimeBeforeEndOfShift = ((DateTime)e.Value).TimeOfDay;
                }
            }//min before end
        }//gridViewVariableBreaks_CustomUnboundColumnData

        /// <summary>
        /// For variable jobs only the color is an unbound column.
        /// </summary>
        private void gridViewVariableJobs_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            ConfigurationData.tblJobTypeRow row = (((sender as GridView).DataSource as DataView)
                [e.ListSourceRowIndex].Row) as ConfigurationData.tblJobTypeRow;
            if (e.Column.FieldName == this.colVJobColor.FieldName)
            {
                if (e.IsGetData)
                {
                    if (row.IsColorNull())
                    {
                        // Default job color from the preference table when the row has none.
                        e.Value = Color.FromArgb(int.Parse(localConfigurationData.tblPreference.FindByPreferenceID(
                            (short)Preference.Display_DefaultColor_Job).Value));
                    }
                    else { e.Value = Color.FromArgb(row.Color); }
                }
                else if (e.IsSetData)
                {
                    row.Color = ((Color)e.Value).ToArgb();
                }
            }//color cell
        }//gridViewVariableJobs_CustomUnboundColumnData

        #endregion custom unbound columns

        /// <summary>
        /// Forces the TimEdit to alter only hours and minutes wihout extending the
        /// range of the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timeTimeEdit_Spin(object sender, SpinEventArgs e)
        {
            // Only acts when the selection starts at or past the fourth character of the text.
            // Below that, the control's own spin handling runs unchanged.
            TimeEdit theTE = sender as TimeEdit;
            if (theTE.SelectionStart >= 3)
            {
                // The selection is saved because setting Time resets it. It is restored after the
                // change so repeated spins keep acting on the same part of the text.
                int start = theTE.SelectionStart;
                int length = theTE.SelectionLength;
                // Spinning up adds m_snapToGridMinutes minutes. Example: 10:50 with a 15-minute
                // step becomes 11:05.
                if (e.IsSpinUp)
                {
                    theTE.Time = theTE.Time.AddMinutes(this.m_snapToGridMinutes);
                }
                else if (theTE.Time > DateTime.MinValue)
                {
                    // Going down is skipped once the time reaches MinValue, the zero time, and a
                    // step that would pass zero stops at zero, so it cannot go below zero.
                    theTE.Time = (theTE.Time - DateTime.MinValue).TotalMinutes >= this.m_snapToGridMinutes
                        ? theTE.Time.AddMinutes(-this.m_snapToGridMinutes) : DateTime.MinValue;
                }
                theTE.SelectionStart = start;
                theTE.SelectionLength = length;
                // Marks the spin as handled so the control does not also apply its own step.
                e.Handled = true;
            }
        }//timeTimeEdit_Spin

        /// <summary>
        /// Refills the skill list for the chosen job. The job may be null when nothing is selected,
        /// and that null is passed to FillInSkillControl unchanged.
        /// </summary>
        private void listBoxSelectJobs_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigurationData.tblJobTypeRow theRow = this.listBoxSelectJobs.SelectedItem as ConfigurationData.tblJobTypeRow;
            m_commonUtilities.FillInSkillControl(theRow, this.listBoxSelectorSkills);
            this.numericUpDownSkillLevel.Enabled = false;
            // The shared ValueChanged handler is detached while the level is reset to 1, so the
            // reset does not trigger it, and is attached again afterwards.
            this.numericUpDownSkillLevel.ValueChanged -= new System.EventHandler(m_commonUtilities.numericUpDownSkillLevel_ValueChanged);
            this.numericUpDownSkillLevel.Value = 1;
            this.numericUpDownSkillLevel.ValueChanged += new System.EventHandler(m_commonUtilities.numericUpDownSkillLevel_ValueChanged);
        }//listBoxSelectJobs_SelectedIndexChanged

        #region Jobs/Shifts/Breaks Tabs

        /// <summary>
        /// Saves and closes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Changes are also sent when no configuration changes exist but some schedules have no
            // business hours, so that those schedules are still dealt with.
            if (null != this.ConfigurationChanges || m_schedulesWithNoBusinessHours.Count > 0)
            {
                // Passing true makes the background worker's completion close the dialog, so the
                // dialog stays open until the save finishes.
                this.sendChanges(true);
            }
            else//no config changes...
            {
                //restore the lock
                ServerUpdateManager.CancelServerUpdate(false);
                // With nothing to send, the dialog closes at once without a DialogResult being set
                // here.
                this.Close();
            }
        }//buttonOk_Click

        /// <summary>
        /// Sends changes to the databse but does not close the dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Sends the same changes as OK but leaves the dialog open when the save completes.
            this.sendChanges(false);
        }//buttonApply_Click

        /// <summary>
        /// Closes the dialog after making sure it's ok to do so
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The user is asked to confirm only when there are pending changes. Answering No
            // leaves the dialog open with its changes.
            if (null != this.ConfigurationChanges)
            {
                if (MessageBox.Show(Strings.WarningCancelWithoutSaving,
                    Strings.CaptionCancelOptions, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //restore lock
                    ServerUpdateManager.CancelServerUpdate(false);
                    // DialogResult is set to Cancel so the caller can tell this close apart from a
                    // save.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            else //no changes
            {
                //restore lock
                ServerUpdateManager.CancelServerUpdate(false);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }//buttonCancel_Click

        /// <summary>
        /// Deals with schedules if need.  disables controls, then start the backgroundWorker
        /// </summary>
        /// <param name="closeDialogWhenFinished">forDetermining whether to close the dialog when we are done</param>
        private void sendChanges(bool closeDialogWhenFinished) 
        {
            // Called before the background work starts. The worker's completion handlers are not
            // shown in this part of the class.
            SetWaitingForBackground(false);

            //removed IsLoaded column before saving changes.  only added it to prevent display of a schedule
            //until it had been fully loaded.
            if (this.localConfigurationData.tblSchedule.Columns.Contains("IsLoaded"))
            {
                this.localConfigurationData.tblSchedule.Columns.Remove("IsLoaded");
            }//remove IsLoaded column

            // A new worker is made for each send. Exactly one of the two completion handlers is
            // attached, depending on closeDialogWhenFinished.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);

            if (closeDialogWhenFinished)
            {
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleteClose);
            }//close when complete
            else
            {
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleteStayOpen);
            }//remain open
            // The dataset is passed as the worker argument, so DoWork receives it through its
            // event arguments. DoWork then runs on a thread pool thread while the form stays
            // responsive.
            backgroundWorker.RunWorkerAsync(this.localConfigurationData);
        }//sendChanges
        
        #endregion
    }
}

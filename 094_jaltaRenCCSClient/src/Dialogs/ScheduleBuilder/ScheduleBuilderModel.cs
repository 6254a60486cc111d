/*
 * Drives the schedule-builder dialog through the controls and selection tables exposed by
 * IScheduleBuilderCommon: it fills the shift, break, fixed-job, employee and priority grids and
 * the filter and sorting lists, and reacts to control changes to keep those selections consistent.
 * The constructor wires the event handlers and precomputes an employee-by-skill table.
 * ScheduleBuilderModel_Load must run afterwards to create and bind the selection tables; it then
 * restores the last saved preferences. Changes cascade: the schedule and time-of-day choices
 * rebuild the shift list, whose row events rebuild the break and job lists, while the filter
 * controls recompute which employees are checked and employee checks drive the priority grid. Many
 * handlers end by raising RecheckScheduleCanBeBuilt, and BuildSchedule copies every setting into
 * both a ScheduleBuilderRequirements object and a ScheduleBuilderPreferences snapshot, saves the
 * snapshot as XML and starts the build.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Client.Data;
using jaltaRen.CCS.Client.Data.ScheduleBuilder;
using jaltaRen.CCS.Client.Dialogs.ScheduleBuilder;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;
using jaltaRen.CCS.Data.BusinessObjects;
using jaltaRen.CCS.Data.ScheduleBuilder;
using jaltaRen.CCS.ScheduleBuilder;
using tblAgentGroupRow = jaltaRen.CCS.Data.ACDConfigurationData.tblAgentGroupRow;
using tblAgentGroupMembersRow = jaltaRen.CCS.Data.ACDConfigurationData.tblAgentGroupMembersRow;
using tblQueueAgentGroupMembersRow = jaltaRen.CCS.Data.ACDConfigurationData.tblQueueAgentGroupMembersRow;
using tblQueueGroupMembersRow = jaltaRen.CCS.Data.ACDConfigurationData.tblQueueGroupMembersRow;
using tblForecastDataRow = jaltaRen.CCS.Data.TimeEventData.tblForecastDataRow;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    public class ScheduleBuilderModel
    {
        #region Column names

        /// <summary>
        /// Column and table names of the scheduling-priority table. The priority grid setup, its
        /// DataBindingComplete handler, the priority handlers and BuildSchedule all index columns
        /// by these strings, so they must keep matching the table's actual columns.
        /// </summary>
        public class PriorityColumns
        {
            public const string c_TableName = "SchedulingPriorityNumberDataTable";
            public const string c_ColumnEmployeeID = "EmployeeID";
            public const string c_ColumnPriority = "PriorityNumber";
            public const string c_ColumnReporting = "Reporting";
            public const string c_ColumnFullName = "FullName";
        }

        /// <summary>
        /// Comparison applied between an employee's skill level and NumericUpDownSkillLevel.
        /// ComboBoxSkillComparer.SelectedIndex is cast straight to this enum, so the combo's items
        /// must follow this order. Invalid, or any index without a case in filterEmployees, makes
        /// no employee pass the skill filter.
        /// </summary>
        public enum SkillCompareOperators 
        {
            Equals,
            GreaterThan,
            GreaterThanOrEquals,
            LessThan,
            LessThanOrEquals,
            Invalid
        };

        #endregion

        /// <summary>
        /// Column names of the loaded-schedule table bound to ComboBoxSchedule. The Guid id is the
        /// combo's ValueMember and is matched in SetSelectedSchedule; the display-name column name
        /// is also used for the name column of the shift, break and job grids.
        /// </summary>
        public const string c_loadedScheduleId = "ScheduleID";
        public const string c_loadedScheduleDisplayName = "DisplayName";
        /// <summary>
        /// Single access point to every dialog control and to the selection tables. Apart from the
        /// interval size and the skill table, the model keeps no UI state of its own.
        /// </summary>
        private readonly IScheduleBuilderCommon m_common;
        /// <summary>
        /// Gradient colours put back on the optimization-iteration track bar when it becomes
        /// enabled; the disabled state uses grey instead.
        /// </summary>
        public readonly Color c_trackbarexGradientStartEnabledColour =  Color.FromArgb(198, 222,254);
        public readonly Color c_trackbarexGradientEndEnabledColour = Color.FromArgb(115, 150, 198);
        /// <summary>
        /// Grid size in minutes, used to turn times of day into interval numbers and to snap the
        /// custom time pickers. It is a divisor throughout this class.
        /// </summary>
        private readonly int m_minutesPerInterval;
        /// <summary>
        /// Private copy of the employee-to-skill relation, holding one row for every employee and
        /// skill pair. It is built in the constructor, and filterEmployees selects from it by skill
        /// id.
        /// </summary>
        private tblEmployeeSkillTypeRelationDataTable m_empSkillTable;

        /// <summary>
        /// Raised with no arguments when a selection or option that can affect whether a build is
        /// possible changes. OnScheduleCanBeBuilt raises it only when a handler is attached.
        /// </summary>
        public event ScheduleEnabledHandler RecheckScheduleCanBeBuilt;

        /// <summary>
        /// Must be called after the constructor. It creates the shift, break, job, employee and
        /// priority tables, hooks their change events, binds each table to its grid and then sets
        /// headers, widths and read-only flags. Columns can be looked up by name only after
        /// DataSource is assigned, because the grid generates its columns from the bound table. The
        /// last steps load queue data, bind the schedule combo, fill the available sort keys and
        /// restore the saved settings.
        /// </summary>
        internal void ScheduleBuilderModel_Load()
        {
            // Table events are hooked before the table is bound. Later adds, edits and clears in
            // the shift list therefore rebuild the break and job lists and trigger a recheck.
            m_common.ShiftSelection = new ShiftSelectionType("ShiftTypeDataTable");
            m_common.ShiftSelection.Table.RowChanged += new DataRowChangeEventHandler(m_shiftTypeSelectionDataTable_RowChanged);
            m_common.ShiftSelection.Table.TableCleared += new DataTableClearEventHandler(m_shiftTypeSelectionDataTable_TableCleared);
            DataGridView shiftTypeGrid = m_common.DataGridViewSelectedShiftType;
            shiftTypeGrid.DataSource = m_common.ShiftSelection.Table;
            shiftTypeGrid.RowHeadersVisible = false;
            shiftTypeGrid.AllowUserToAddRows = false;
            shiftTypeGrid.AllowUserToDeleteRows = false;
            shiftTypeGrid.AllowUserToResizeRows = false;
            // Only the check column stays editable. The display-name and IsFixed columns are
            // read-only, so users can change nothing but the check marks.
            shiftTypeGrid.Columns["IsSelected"].HeaderText = string.Empty;
            shiftTypeGrid.Columns["IsSelected"].Width = 20;
            shiftTypeGrid.Columns["IsSelected"].Resizable = DataGridViewTriState.False;
            shiftTypeGrid.Columns[c_loadedScheduleDisplayName].ReadOnly = true;
            shiftTypeGrid.Columns[c_loadedScheduleDisplayName].HeaderText = DialogResources.ScheduleBuilder_FullNameColumnHeader;
            shiftTypeGrid.Columns[c_loadedScheduleDisplayName].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            shiftTypeGrid.Columns["IsFixed"].ReadOnly = true;
            shiftTypeGrid.Columns["IsFixed"].HeaderText = DialogResources.ScheduleBuilder_IsFixedColumnHeader;
            shiftTypeGrid.Columns["IsFixed"].Width = 60;
            // The sort is applied through the bound view, so rows added later by the refill
            // methods are also placed by name.
            shiftTypeGrid.Sort(shiftTypeGrid.Columns[c_loadedScheduleDisplayName], ListSortDirection.Ascending);

            m_common.BreakSelection = new BreakSelectionType("BreakTypeDataTable");
            m_common.BreakSelection.Table.RowChanged += new DataRowChangeEventHandler(m_breakTypeSelectionDataTable_RowChanged);
            m_common.BreakSelection.Table.TableCleared += new DataTableClearEventHandler(m_breakTypeSelectionDataTable_TableCleared);
            DataGridView breakTypeGrid = m_common.DataGridViewSelectedBreakType;
            breakTypeGrid.DataSource = m_common.BreakSelection.Table;
            breakTypeGrid.RowHeadersVisible = false;
            breakTypeGrid.AllowUserToAddRows = false;
            breakTypeGrid.AllowUserToDeleteRows = false;
            breakTypeGrid.AllowUserToResizeRows = false;
            breakTypeGrid.Columns["IsSelected"].HeaderText = string.Empty;
            breakTypeGrid.Columns["IsSelected"].Width = 20;
            breakTypeGrid.Columns["IsSelected"].Resizable = DataGridViewTriState.False;
            breakTypeGrid.Columns[c_loadedScheduleDisplayName].ReadOnly = true;
            breakTypeGrid.Columns[c_loadedScheduleDisplayName].HeaderText = DialogResources.ScheduleBuilder_FullNameColumnHeader;
            breakTypeGrid.Columns[c_loadedScheduleDisplayName].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            breakTypeGrid.Columns["IsFixed"].ReadOnly = true;
            breakTypeGrid.Columns["IsFixed"].HeaderText = DialogResources.ScheduleBuilder_IsFixedColumnHeader;
            breakTypeGrid.Columns["IsFixed"].Width = 60;
            breakTypeGrid.Sort(breakTypeGrid.Columns[c_loadedScheduleDisplayName], ListSortDirection.Ascending);

            // The job grid sets up no IsFixed column. FixedJobSelection rows are added with only
            // an id, a check state and a name.
            m_common.FixedJobSelection = new FixedJobSelectionType("JobTypeDataTable");
            m_common.FixedJobSelection.Table.RowChanged += new DataRowChangeEventHandler(m_fixedJobTypeSelectionDataTable_RowChanged);
            m_common.FixedJobSelection.Table.TableCleared += new DataTableClearEventHandler(m_fixedJobTypeSelectionDataTable_TableCleared);
            DataGridView fixedJobTypeGrid = m_common.DataGridViewSelectedFixedJobType;
            fixedJobTypeGrid.DataSource = m_common.FixedJobSelection.Table;
            fixedJobTypeGrid.RowHeadersVisible = false;
            fixedJobTypeGrid.AllowUserToAddRows = false;
            fixedJobTypeGrid.AllowUserToDeleteRows = false;
            fixedJobTypeGrid.AllowUserToResizeRows = false;
            fixedJobTypeGrid.Columns["IsSelected"].HeaderText = string.Empty;
            fixedJobTypeGrid.Columns["IsSelected"].Width = 20;
            fixedJobTypeGrid.Columns["IsSelected"].Resizable = DataGridViewTriState.False;
            fixedJobTypeGrid.Columns[c_loadedScheduleDisplayName].ReadOnly = true;
            fixedJobTypeGrid.Columns[c_loadedScheduleDisplayName].HeaderText = DialogResources.ScheduleBuilder_FullNameColumnHeader;
            fixedJobTypeGrid.Columns[c_loadedScheduleDisplayName].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            fixedJobTypeGrid.Sort(fixedJobTypeGrid.Columns[c_loadedScheduleDisplayName], ListSortDirection.Ascending);

            // The employee table has only a RowChanged hook. That hook keeps the priority table
            // and the selected-count label in step with check changes.
            m_common.EmployeeSelection = new EmployeeSelectionType("EmployeeSelectionDataTable");
            m_common.EmployeeSelection.Table.RowChanged += new DataRowChangeEventHandler(m_employeeSelectionDataTable_RowChanged);
            DataGridViewSingleClick employeeGrid = m_common.DataGridViewSelectedEmployees;
            employeeGrid.DataSource = m_common.EmployeeSelection.Table;
            employeeGrid.RowHeadersVisible = false;
            employeeGrid.AllowUserToAddRows = false;
            employeeGrid.AllowUserToDeleteRows = false;
            employeeGrid.AllowUserToResizeRows = false;
            employeeGrid.Columns["IsSelected"].HeaderText = string.Empty;
            employeeGrid.Columns["IsSelected"].Width = 20;
            employeeGrid.Columns["IsSelected"].Resizable = DataGridViewTriState.False;
            employeeGrid.Columns["Reporting"].ReadOnly = true;
            employeeGrid.Columns["Reporting"].HeaderText = DialogResources.ScheduleBuilder_ReportingColumnHeader;
            employeeGrid.Columns["Reporting"].Width = 100;
            employeeGrid.Columns["FullName"].ReadOnly = true;
            employeeGrid.Columns["FullName"].HeaderText = DialogResources.ScheduleBuilder_FullNameColumnHeader;
            employeeGrid.Columns["FullName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // These columns stay in the table but are hidden.
            // DataGridViewSelectedEmployees_DataBindingComplete hides them again, together with
            // the id and hire date, after each binding.
            employeeGrid.Columns["HourlySalary"].Visible = false;
            employeeGrid.Columns["Availability"].Visible = false;
            employeeGrid.Columns["PriorityNumber"].Visible = false;
            employeeGrid.Columns["IsFullTime"].Visible = false;

            // The priority table is watched per column rather than per row, because only edits to
            // the priority number have to be pushed into the employee's scheduling profile.
            m_common.SchedulingPriorityNumber = new SchedulingPriorityTable(PriorityColumns.c_TableName);
            m_common.SchedulingPriorityNumber.Table.ColumnChanged += new DataColumnChangeEventHandler(m_schedulingPriorityNumberDataTable_ColumnChanged);
            DataGridView priorityGrid = m_common.DataGridViewSchedulingPriorityNumber;
            priorityGrid.DataSource = m_common.SchedulingPriorityNumber.Table;
            priorityGrid.RowHeadersVisible = false;
            priorityGrid.AllowUserToAddRows = false;
            priorityGrid.AllowUserToDeleteRows = false;
            priorityGrid.AllowUserToResizeRows = false;
            priorityGrid.Columns[PriorityColumns.c_ColumnPriority].HeaderText = DialogResources.ScheduleBuilder_PriorityColumnHeader;
            priorityGrid.Columns[PriorityColumns.c_ColumnPriority].Width = 75;
            priorityGrid.Columns[PriorityColumns.c_ColumnPriority].Resizable = DataGridViewTriState.False;
            // Priority cells use a numeric up-down editor. The reporting and name columns are
            // read-only, so the priority is the only value a user can change in this grid.
            priorityGrid.Columns[PriorityColumns.c_ColumnPriority].CellTemplate = new DataGridViewNumericUpDownCell();
            priorityGrid.Columns[PriorityColumns.c_ColumnReporting].ReadOnly = true;
            priorityGrid.Columns[PriorityColumns.c_ColumnReporting].HeaderText = DialogResources.ScheduleBuilder_ReportingColumnHeader;
            priorityGrid.Columns[PriorityColumns.c_ColumnReporting].Width = 100;
            priorityGrid.Columns[PriorityColumns.c_ColumnFullName].ReadOnly = true;
            priorityGrid.Columns[PriorityColumns.c_ColumnFullName].HeaderText = DialogResources.ScheduleBuilder_FullNameColumnHeader;
            priorityGrid.Columns[PriorityColumns.c_ColumnFullName].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // Queue and queue-group ACD data for every loaded schedule are fetched before the
            // combo is bound. comboBoxSchedule_SelectedIndexChanged looks up each queue's agent
            // groups in that data when a schedule gets selected.
            LoadedScheduleType loadedSchedules = new LoadedScheduleType();
            LoadQueueGroupData(loadedSchedules);
            // DisplayMember and ValueMember are set before DataSource, so SelectedValue is the
            // schedule Guid as soon as the list is bound. Several handlers unbox SelectedValue to
            // Guid directly.
            m_common.ComboBoxSchedule.DisplayMember = c_loadedScheduleDisplayName;
            m_common.ComboBoxSchedule.ValueMember = c_loadedScheduleId;
            m_common.ComboBoxSchedule.DataSource = loadedSchedules;

            // Available sort keys are added as pairs of opposite directions in a fixed order.
            // buttonRemoveSorting_Click relies on this order when it puts a removed pair back in
            // its original place.
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityLowest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_SalaryLowest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityHighest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityLowest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberHighest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberLowest);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_FullTimeFirst);
            m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst);

            // Saved preferences are applied last, once every table, grid and list they write into
            // exists.
            LoadSavedSettings();
        }

        /// <summary>
        /// For each schedule in the list, loads the ACD configuration of its queue and of its queue
        /// group through RemoteDataAccessManager when those ids are set. A schedule can have both,
        /// one or neither.
        /// </summary>
        private void LoadQueueGroupData(LoadedScheduleType loadedSchedules)
        {
            foreach (DataRow row in loadedSchedules.Rows)
            {
                tblScheduleRow item = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID((Guid)row[loadedSchedules.IDColumn]);
                if (!item.IsQueueIDNull())
                {
                    RemoteDataAccessManager.LoadQueueACDConfigurationData(item.QueueID);
                }
                if (!item.IsQueueGroupIDNull())
                {
                    RemoteDataAccessManager.LoadQueueGroupACDConfigurationData(item.QueueGroupID);
                }
            }
        }

        /// <summary>
        /// Stores the control access, reads the interval size and time format, wires all control
        /// events and builds the employee-skill table. The selection tables that many handlers use
        /// are created only later by ScheduleBuilderModel_Load, so those handlers depend on that
        /// call having run.
        /// </summary>
        public ScheduleBuilderModel(IScheduleBuilderCommon common)
        {
            m_common = common;
            // The interval length comes from the builder's snap-to-grid setting and is fixed for
            // the model's lifetime.
            m_minutesPerInterval = jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.GetBoundedSnapToGrid();
            // Set the time format.
            if (Int32.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_HourFormat).Value) == (int)ViewPreferenceDateTimeFormat.HoursMinutesPM)
            {
                // When the General_HourFormat preference matches HoursMinutesPM, the pickers show
                // 12-hour time with an AM/PM marker; any other value gives 24-hour time. Only the
                // display format changes, not the stored values.
                m_common.DateTimePickerStartTime.CustomFormat = "hh:mm tt";
                m_common.DateTimePickerEndTime.CustomFormat = "hh:mm tt";
            }
            else
            {
                m_common.DateTimePickerStartTime.CustomFormat = "HH:mm";
                m_common.DateTimePickerEndTime.CustomFormat = "HH:mm";
            }

            m_common.ButtonSelectAllShiftTypes.Click += new EventHandler(buttonSelectAllShiftTypes_Click);
            m_common.ButtonClearAllShiftTypes.Click += new EventHandler(buttonClearAllShiftTypes_Click);
            m_common.CheckBoxScheduleBreaks.CheckedChanged += new EventHandler(checkBoxScheduleBreaks_CheckedChanged);
            m_common.CheckBoxScheduleJobs.CheckedChanged += new EventHandler(checkBoxScheduleJobs_CheckedChanged);

            // Data Grid Changes
            m_common.DataGridViewSelectedEmployees.CellContentClick += new DataGridViewCellEventHandler(dataGridViewSelectedEmployees_CellContentClick);
            m_common.DataGridViewSelectedEmployees.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(DataGridViewSelectedEmployees_DataBindingComplete);
            m_common.DataGridViewSelectedShiftType.CellContentClick += new DataGridViewCellEventHandler(dataGridViewSelectedShiftTypes_CellContentClick);
            m_common.DataGridViewSelectedShiftType.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(DataGridViewSelectedShiftType_DataBindingComplete);
            m_common.DataGridViewSelectedBreakType.CellContentClick += new DataGridViewCellEventHandler(dataGridViewSelectedBreakTypes_CellContentClick);
            m_common.DataGridViewSelectedBreakType.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(DataGridViewSelectedBreakType_DataBindingComplete);
            m_common.DataGridViewSelectedFixedJobType.CellContentClick += new DataGridViewCellEventHandler(DataGridViewSelectedFixedJobType_CellContentClick);
            m_common.DataGridViewSelectedFixedJobType.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(DataGridViewSelectedFixedJobType_DataBindingComplete);

            // The schedule combo handler is the main reset point: it rebuilds the shift, employee,
            // priority and agent-group lists for the chosen schedule.
            m_common.ComboBoxSchedule.SelectedIndexChanged += new EventHandler(comboBoxSchedule_SelectedIndexChanged);
            m_common.RadioButtonUseBusinessHours.CheckedChanged += new EventHandler(radioButtonUseBusinessHours_CheckedChanged);
            m_common.ButtonSelectAllAgentGroups.Click += new EventHandler(buttonSelectAllAgentGroups_Click);
            m_common.ButtonClearAllAgentGroups.Click += new EventHandler(buttonClearAllAgentGroups_Click);
            m_common.ButtonSelectAllSkills.Click += new EventHandler(buttonSelectAllSkills_Click);
            m_common.ButtonClearAllSkills.Click += new EventHandler(buttonClearAllSkills_Click);
            m_common.CheckBoxCountExistingShifts.CheckedChanged += new EventHandler(checkBoxCountExistingShifts_CheckedChanged);
            // The Format handlers make the checked lists show a name instead of the data row's
            // type name. The ItemCheck handlers re-filter employees before the new check state is
            // stored.
            m_common.CheckedListBoxAgentGroups.Format += new ListControlConvertEventHandler(checkedListBoxAgentGroups_Format);
            m_common.CheckedListBoxAgentGroups.ItemCheck += new ItemCheckEventHandler(checkedListBoxAgentGroups_ItemCheck);
            m_common.CheckedListBoxSkillTypes.Format += new ListControlConvertEventHandler(checkedListBoxSkillTypes_Format);
            m_common.CheckedListBoxSkillTypes.ItemCheck += new ItemCheckEventHandler(checkedListBoxSkillTypes_ItemCheck);
            m_common.ComboBoxSkillComparer.SelectedIndexChanged += new EventHandler(comboBoxSkillComparer_SelectedIndexChanged);
            m_common.NumericUpDownSkillLevel.ValueChanged += new EventHandler(numericUpDownSkillLevel_ValueChanged);
            m_common.TextBoxNameFilter.TextChanged += new EventHandler(textBoxNameFilter_TextChanged);
            m_common.ButtonSelectAllBreakTypes.Click += new EventHandler(buttonSelectAllBreakTypes_Click);
            m_common.ButtonClearAllBreakTypes.Click += new EventHandler(buttonClearAllBreakTypes_Click);
            m_common.ButtonSelectAllFixedJobTypes.Click += new EventHandler(buttonSelectAllFixedJobTypes_Click);
            m_common.ButtonClearAllFixedJobTypes.Click += new EventHandler(buttonClearAllFixedJobTypes_Click);
            m_common.ButtonSelectAllEmployees.Click += new EventHandler(buttonSelectAllEmployees_Click);
            m_common.ButtonClearAllEmployees.Click += new EventHandler(buttonClearAllEmployees_Click);
            m_common.ButtonSelectEmployees.Click += new EventHandler(buttonSelectEmployees_Click);
            m_common.ButtonClearEmployees.Click += new EventHandler(buttonClearEmployees_Click);
            m_common.CheckBoxScheduleShifts.CheckedChanged += new EventHandler(checkBoxScheduleShifts_CheckedChanged);
            m_common.DateTimePickerEndDate.ValueChanged += new EventHandler(dateTimePickerEndDate_ValueChanged);
            m_common.DateTimePickerStartDate.ValueChanged += new EventHandler(dateTimePickerStartDate_ValueChanged);
            m_common.RadioButtonEntireDay.CheckedChanged += new EventHandler(radioButtonEntireDay_CheckedChanged);
            m_common.RadioButtonCustomTimeOfDay.CheckedChanged += new EventHandler(radioButtonCustomTimeOfDay_CheckedChanged);
            m_common.ComboBoxEmployeeRequirements.SelectedIndexChanged += new EventHandler(comboBoxEmployeeRequirements_SelectedIndexChanged);
            m_common.CheckBoxEnableEmployeeFiltering.CheckedChanged += new EventHandler(checkBoxEnableEmployeeFiltering_CheckedChanged);
            m_common.MonthCalendarExclusionCalendar.DateSelected += new DateRangeEventHandler(monthCalendarExclusionCalendar_DateSelected);
            // Both time pickers share one handler, which uses sender to tell which picker to snap
            // to the interval grid.
            m_common.DateTimePickerStartTime.ValueChanged += new EventHandler(dateTimePickerStartEndTime_ValueChanged);
            m_common.DateTimePickerEndTime.ValueChanged += new EventHandler(dateTimePickerStartEndTime_ValueChanged);
            m_common.ButtonMoveSortOptionDown.Click += new EventHandler(buttonMoveSortOptionDown_Click);
            m_common.ButtonMoveSortOptionUp.Click += new EventHandler(buttonMoveSortOptionUp_Click);
            m_common.ButtonRemoveSorting.Click += new EventHandler(buttonRemoveSorting_Click);
            m_common.ButtonAddSorting.Click += new EventHandler(buttonAddSorting_Click);
            m_common.ListBoxAssignedSorting.DrawItem += new DrawItemEventHandler(listBoxAssignedSorting_DrawItem);
            m_common.ListBoxAssignedSorting.SelectedIndexChanged += new EventHandler(listBoxAssignedSorting_SelectedIndexChanged);
            m_common.ListBoxAvailableSorting.SelectedIndexChanged += new EventHandler(listBoxAvailableSorting_SelectedIndexChanged);
            m_common.CheckBoxUseEmployeeSorting.CheckedChanged += new EventHandler(checkBoxUseEmployeeSorting_CheckedChanged);
            m_common.DataGridViewSchedulingPriorityNumber.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(DataGridViewSchedulingPriorityNumber_DataBindingComplete);
            // The three optimize boxes share one handler, which enables the iteration track bar
            // when at least one of them is checked.
            m_common.CheckBoxOptimizeBreaks.CheckedChanged += new EventHandler(CheckBoxOptimize_CheckedChanged);
            m_common.CheckBoxOptimizeShiftPlacement.CheckedChanged += new EventHandler(CheckBoxOptimize_CheckedChanged);
            m_common.CheckBoxOptimizeShiftSize.CheckedChanged += new EventHandler(CheckBoxOptimize_CheckedChanged);
            ((Control)m_common.TrackBarExNumberOfOptimizationIteration).EnabledChanged += new EventHandler(TrackBarExNumberOfOptimizationIteration_EnabledChanged);
            // Builds a row for every employee and skill type, using level 0 where the employee has
            // no relation row. A less-than comparison in the skill filter can therefore match
            // employees who lack the skill entirely. Example: 3 employees and 4 skill types give
            // 12 rows. AcceptChanges marks the rows as unchanged, so the table acts as plain
            // lookup data.
            m_empSkillTable = new tblEmployeeSkillTypeRelationDataTable();
            foreach (tblEmployeeRow emp in SchedulingData.Instance.ConfigurationData.tblEmployee)
            {
                foreach (tblSkillTypeRow skill in SchedulingData.Instance.ConfigurationData.tblSkillType)
                {
                    tblEmployeeSkillTypeRelationRow empSkillRow = SchedulingData.Instance.ConfigurationData.tblEmployeeSkillTypeRelation.FindByEmployeeIDSkillTypeID(emp.EmployeeID, skill.SkillTypeID);
                    m_empSkillTable.AddtblEmployeeSkillTypeRelationRow(emp, skill, (empSkillRow == null ? (short)0 : empSkillRow.EmployeeSkillLevel));
                }
            }
            m_empSkillTable.AcceptChanges();
        }

        /// <summary>
        /// Recolours the custom track bar to match its enabled state.
        /// CheckBoxOptimize_CheckedChanged triggers it by toggling Enabled.
        /// </summary>
        private void TrackBarExNumberOfOptimizationIteration_EnabledChanged(object sender, EventArgs e)
        {
            if (((Control)m_common.TrackBarExNumberOfOptimizationIteration).Enabled)
            {
                m_common.TrackBarExNumberOfOptimizationIteration.TrackBarGradientStart = c_trackbarexGradientStartEnabledColour;
                m_common.TrackBarExNumberOfOptimizationIteration.TrackBarGradientEnd = c_trackbarexGradientEndEnabledColour;
            }
            else
            {
                m_common.TrackBarExNumberOfOptimizationIteration.TrackBarGradientStart = Color.DarkGray;
                m_common.TrackBarExNumberOfOptimizationIteration.TrackBarGradientEnd = Color.Gray;
            }
        }

        /// <summary>
        /// Hides the employee id, which the priority table uses as the key for Rows.Find.
        /// </summary>
        private void DataGridViewSchedulingPriorityNumber_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            m_common.DataGridViewSchedulingPriorityNumber.Columns[PriorityColumns.c_ColumnEmployeeID].Visible = false;
        }
        private void DataGridViewSelectedEmployees_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            m_common.DataGridViewSelectedEmployees.Columns["EmployeeID"].Visible = false;
            m_common.DataGridViewSelectedEmployees.Columns["HiredDate"].Visible = false;
            m_common.DataGridViewSelectedEmployees.Columns["HourlySalary"].Visible = false;
            m_common.DataGridViewSelectedEmployees.Columns["Availability"].Visible = false;
            m_common.DataGridViewSelectedEmployees.Columns["PriorityNumber"].Visible = false;
            m_common.DataGridViewSelectedEmployees.Columns["IsFullTime"].Visible = false;
        }
        /// <summary>
        /// Hides the Guid type-id column of each selection grid after binding. The column name is
        /// taken from the selection object itself.
        /// </summary>
        private void DataGridViewSelectedShiftType_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            m_common.DataGridViewSelectedShiftType.Columns[m_common.ShiftSelection.ColumnTypeID].Visible = false;
        }
        private void DataGridViewSelectedBreakType_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            m_common.DataGridViewSelectedBreakType.Columns[m_common.BreakSelection.ColumnTypeID].Visible = false;
        }
        private void DataGridViewSelectedFixedJobType_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            m_common.DataGridViewSelectedFixedJobType.Columns[m_common.FixedJobSelection.ColumnTypeID].Visible = false;
        }

        /// <summary>
        /// True when at least one date in the selected range, after excluded dates are removed, is
        /// a holiday according to WarningVerification.
        /// </summary>
        internal bool SelectedDatesContainsHoliday()
        {
            return jaltaRen.CCS.Client.TimebarView.WarningVerification.HasHoliday(getSelectedDates());
        }

        /// <summary>
        /// Adds each holiday in the selected dates to the calendar's bolded, that is excluded,
        /// dates. The optional excluded-dates list box is refreshed only when something was added.
        /// Dates that are already excluded are left out by getSelectedDates, so they are not bolded
        /// twice.
        /// </summary>
        internal void ExcludeHolidays()
        {
            DateTime[] holidays = jaltaRen.CCS.Client.TimebarView.WarningVerification.GetHolidays(getSelectedDates());
            foreach (DateTime date in holidays)
            {
                m_common.MonthCalendarExclusionCalendar.AddBoldedDate(date);
            }
            if (holidays.Length > 0)
            {
                if( m_common.ListBoxDatesExcluded != null)
                    m_common.ListBoxDatesExcluded.DataSource = m_common.MonthCalendarExclusionCalendar.BoldedDates;
            }
        }

        /// <summary>
        /// Lists each day from the start picker to the end picker, both inclusive, and skips days
        /// bolded in the exclusion calendar. Example: start on the 1st, end on the 4th, with the
        /// 3rd bolded, gives the 1st, 2nd and 4th. The .Date calls drop the time of day, so they
        /// match bolded dates stored at midnight.
        /// </summary>
        private DateTime[] getSelectedDates()
        {
            DateTime start = m_common.DateTimePickerStartDate.Value.Date;
            DateTime end = m_common.DateTimePickerEndDate.Value.Date;
            HashSet<DateTime> excludedDates = new HashSet<DateTime>(m_common.MonthCalendarExclusionCalendar.BoldedDates);
            List<DateTime> selectedDates = new List<DateTime>();            
            for (DateTime progression = start; progression <= end; progression = progression.AddDays(1))
            {
                if (!excludedDates.Contains(progression))
                {
                    selectedDates.Add(progression);
                }
            }
            return selectedDates.ToArray();
        }

        /// <summary>
        /// Turns the dialog state into ScheduleBuilderRequirements for the engine and into a
        /// ScheduleBuilderPreferences snapshot, filling both from the same control values. It saves
        /// the snapshot and only then starts the build with the two callbacks and the dialog as
        /// owning control.
        /// </summary>
        internal void BuildSchedule(EventHandler<System.EventArgs> scheduleBuildCompleted, ScheduleBuildProgressHandler scheduleBuilderProgress)
        {
            SchedulingData data = SchedulingData.Instance;
            // Time data is loaded for whole days, from the start date up to the day after the end
            // date, so the last selected day is fully covered.
            data.LoadDateTimeSpans(m_common.DateTimePickerStartDate.Value.Date, m_common.DateTimePickerEndDate.Value.Date.AddDays(1));
            ScheduleBuilderRequirements requirements = new ScheduleBuilderRequirements();
            ScheduleBuilderPreferences newSbPreferences = new ScheduleBuilderPreferences();
            // Most blocks below copy a control value into requirements and the same value into the
            // matching preferences tab. A new option needs both sides and the matching Load…Tab
            // method, or saving and restoring stop being symmetric.
            requirements.MinutesPerInterval = m_minutesPerInterval;
            ScheduleBuilderPreferences.GeneralTabType generalPreferences = newSbPreferences.GeneralTab;
            requirements.ScheduleShifts = m_common.CheckBoxScheduleShifts.Checked;
            generalPreferences.ScheduleShifts = requirements.ScheduleShifts;
            generalPreferences.ScheduleBreaks = m_common.CheckBoxScheduleBreaks.Checked;
            generalPreferences.ScheduleFixedJobs = m_common.CheckBoxScheduleJobs.Checked;
            // A schedule must be selected here, because SelectedValue is unboxed to Guid.
            requirements.ScheduleID = (Guid)m_common.ComboBoxSchedule.SelectedValue;
            generalPreferences.ScheduleID = requirements.ScheduleID;
            generalPreferences.ShiftSelection.SelectedElements = m_common.ShiftSelection.GetSelectedElements();
            generalPreferences.ShiftSelection.UnselectedElements = m_common.ShiftSelection.GetUnselectedElements();
            // Only checked shift types are handed to the engine. Unchecked ones are kept in the
            // preferences only, so both kinds of check mark can be restored.
            foreach (Guid shiftTypeId in generalPreferences.ShiftSelection.SelectedElements)
            {
                requirements.SelectedShiftTypes.Add(jaltaRen.CCS.Data.SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftTypeId));
            }
            requirements.OverrideAssignedShifts = m_common.CheckBoxIgnoreAssignedShifts.Checked;
            generalPreferences.IgnoreAssignedShifts = m_common.CheckBoxIgnoreAssignedShifts.Checked;
            generalPreferences.BreakSelection.SelectedElements = m_common.BreakSelection.GetSelectedElements();
            generalPreferences.BreakSelection.UnselectedElements = m_common.BreakSelection.GetUnselectedElements();
            // SelectedBreakTypes receives only checked break rows, while AllBreakTypes receives
            // both the checked and the unchecked rows of the current list. Job types below are
            // split the same way into SelectedFixedJobTypes and AllJobTypes.
            foreach (Guid breakTypeId in generalPreferences.BreakSelection.SelectedElements)
            {
                tblBreakTypeRow row = jaltaRen.CCS.Data.SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(breakTypeId);
                requirements.SelectedBreakTypes.Add(row);
                requirements.AllBreakTypes.Add(row);
            }
            foreach (Guid breakTypeId in generalPreferences.BreakSelection.UnselectedElements)
            {
                requirements.AllBreakTypes.Add(jaltaRen.CCS.Data.SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(breakTypeId));
            }
            generalPreferences.JobSelection.SelectedElements = m_common.FixedJobSelection.GetSelectedElements();
            generalPreferences.JobSelection.UnselectedElements = m_common.FixedJobSelection.GetUnselectedElements();
            foreach (Guid jobTypeId in generalPreferences.JobSelection.SelectedElements)
            {
                tblJobTypeRow row = jaltaRen.CCS.Data.SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(jobTypeId);
                requirements.SelectedFixedJobTypes.Add(row);
                requirements.AllJobTypes.Add(row);
            }
            foreach (Guid jobTypeId in generalPreferences.JobSelection.UnselectedElements)
            {
                requirements.AllJobTypes.Add(jaltaRen.CCS.Data.SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(jobTypeId));
            }
            // The engine's window is widened by one day before and two days after the chosen
            // range, while the preferences keep the exact dates the user picked. Example: picking
            // the 10th to the 12th gives requirements from the 9th to the 14th.
            requirements.StartDate = m_common.DateTimePickerStartDate.Value.Date.AddDays(-1);
            requirements.EndDate = m_common.DateTimePickerEndDate.Value.Date.AddDays(2);

            generalPreferences.StartDate = m_common.DateTimePickerStartDate.Value.Date;
            generalPreferences.EndDate = m_common.DateTimePickerEndDate.Value.Date;
            // Each of the three time modes fills BusinessHours with a start and end interval per
            // day. Each also picks the matching penalty time strategy, which the penalty
            // calculator uses further down.
            SBPenaltyCalculatorTimes calculatorTimeStrategy = null;
            if (m_common.RadioButtonUseBusinessHours.Checked)
            {
                generalPreferences.RadioButtonTime = ScheduleBuilderRadioButtonTime.UseBusinessHours;
                // Every day slot is set to start 0 and end 0 first. A day with no business-hours
                // row for this schedule keeps those values.
                for (int i = 0; i <= requirements.BusinessHours.GetUpperBound(0); i++)
                {
                    for (int j = 0; j <= requirements.BusinessHours.GetUpperBound(1); j++)
                    {
                        requirements.BusinessHours[i, j] = 0;
                    }
                }
                // Holds the schedule's business hours for the penalty strategy created after the
                // loop.
                BusinessHours totalHours = new BusinessHours(requirements.ScheduleID);
                foreach (tblScheduleBusinessHoursRow shrs in SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours)
                {
                    if (shrs.ScheduleID == requirements.ScheduleID)
                    {
                        // BusinessHours is indexed by each row's day offset, so offsets must stay
                        // inside the array's first dimension. Example with 15-minute intervals,
                        // start at 1 day 09:00 and end at 2 days 19:00: firstDay is 1 and lastDay
                        // is 2. Day 1 gets start 36 (540/15) and end -1; day 2 gets start 0 and
                        // end 75 (1140/15 - 1).
                        int firstDay = shrs.StartOffset.Days;
                        int lastDay;
                        // If the end falls exactly on midnight, we shouldn't count that end day
                        if (shrs.EndOffSet.Hours == 0 && shrs.EndOffSet.Minutes == 0)
                            lastDay = shrs.EndOffSet.Days - 1;
                        else
                            lastDay = shrs.EndOffSet.Days;
                        //Handles multiday Business Hours, marks the starts and ends of each day 
                        //and everythign in-between with that start and end time.  (eg 9-7, 9-7 just 
                        //spreads the 9-7 across the 2 days, instead of doing 9-24, 0-24, 0-7)
                        for (int currentDay = firstDay; currentDay <= lastDay; ++currentDay)
                        {
                            int startTimeInterval = 0;
                            int endTimeInterval = -1;//-1 means the day never ends.
                            //Get the start interval, if this day's is the fist day, else use 0
                            if (shrs.StartOffset > TimeSpan.FromDays(currentDay))
                            {
                                // Integer division floors a start that is off the grid. Example:
                                // 09:10 with 15-minute intervals gives 550/15 = 36, the interval
                                // that begins at 09:00.
                                startTimeInterval = (int) (shrs.StartOffset.Hours * 60 + shrs.StartOffset.Minutes) /
                                                    m_minutesPerInterval;
                            }
                            //Get the end interval, if this day's is the end day, else end on -1 (a magical value)
                            // If the end falls exactly on midnight, we shouldn't count that end day
                            if (shrs.EndOffSet.Hours != 0 || shrs.EndOffSet.Minutes != 0)
                                if (shrs.EndOffSet.Days <= currentDay)
                                {
                                    // The end is the last interval that lies fully inside the
                                    // hours, hence the minus one. Example: 17:00 with 15-minute
                                    // intervals gives 1020/15 - 1 = 67, the interval from 16:45 to
                                    // 17:00.
                                    endTimeInterval = (int) (shrs.EndOffSet.Hours * 60 + shrs.EndOffSet.Minutes)/m_minutesPerInterval - 1;
                                }
                            requirements.BusinessHours[currentDay, 0] = startTimeInterval;
                            requirements.BusinessHours[currentDay, 1] = endTimeInterval;
                        }
                    }
                }
                calculatorTimeStrategy = new SBPenaltyBusinessHours(totalHours);
            }
            else if (m_common.RadioButtonEntireDay.Checked)
            {
                // Twenty-four-seven: every day slot runs from interval 0 to the open end -1, and
                // the penalty strategy covers the day from midnight to midnight.
                generalPreferences.RadioButtonTime = ScheduleBuilderRadioButtonTime.TwentyFourSeven;
                for (int i = 0; i <= requirements.BusinessHours.GetUpperBound(0); i++)
                {
                    requirements.BusinessHours[i, 0] = 0;
                    requirements.BusinessHours[i, 1] = -1;
                }
                calculatorTimeStrategy = new SBPenaltyCustomHours(TimeSpan.Zero, TimeSpan.FromDays(1));
            }
            else
            {
                generalPreferences.RadioButtonTime = ScheduleBuilderRadioButtonTime.Custom;
                // A custom end of exactly midnight is stored as one full day, so 08:00 to 00:00
                // means until the end of the day rather than an empty range.
                TimeSpan startTime = m_common.DateTimePickerStartTime.Value.TimeOfDay;
                generalPreferences.TimeCustomStart = new SerializableTimeSpan(startTime);
                TimeSpan defaultEnd = TimeSpan.FromDays(1);
                TimeSpan endTime = m_common.DateTimePickerEndTime.Value.TimeOfDay > TimeSpan.Zero ? m_common.DateTimePickerEndTime.Value.TimeOfDay : defaultEnd;
                generalPreferences.TimeCustomEnd = new SerializableTimeSpan(endTime);
                for (int i = 0; i <= requirements.BusinessHours.GetUpperBound(0); i++)
                {
                    // Every day gets the same custom window. Convert.ToInt32 rounds the start to
                    // the nearest interval; the snapping in
                    // dateTimePickerStartEndTime_ValueChanged keeps picker values on the grid, so
                    // the quotient is normally whole.
                    requirements.BusinessHours[i, 0] = Convert.ToInt32(m_common.DateTimePickerStartTime.Value.TimeOfDay.TotalMinutes / m_minutesPerInterval);
                    if (m_common.DateTimePickerStartTime.Value.TimeOfDay < m_common.DateTimePickerEndTime.Value.TimeOfDay)
                    {
                        // Same-day window example with 15-minute intervals: 08:00 to 17:00 gives
                        // start 32 and end 1020/15 - 1 = 67.
                        requirements.BusinessHours[i, 1] = Convert.ToInt32(m_common.DateTimePickerEndTime.Value.TimeOfDay.TotalMinutes / m_minutesPerInterval) - 1;
                    }
                    else if (m_common.DateTimePickerEndTime.Value.TimeOfDay == defaultEnd)
                    {
                        requirements.BusinessHours[i, 1] = -1;
                    }
                    else
                    {
                        // An end that is not after the start is treated as running into the next
                        // day. Example: 22:00 to 06:00 gives start 88 and end 1800/15 - 1 = 119,
                        // past the 96 intervals of one day. Equal times such as 00:00 to 00:00
                        // give 0 to 95, a full day.
                        requirements.BusinessHours[i, 1] = Convert.ToInt32((m_common.DateTimePickerEndTime.Value.TimeOfDay.Add(TimeSpan.FromDays(1))).TotalMinutes / m_minutesPerInterval) - 1;
                    }
                }
                calculatorTimeStrategy = new SBPenaltyCustomHours(startTime, endTime);
            }

            // Excluded dates go to the engine as a list and to the preferences through AddDates;
            // both come from the calendar's bolded dates.
            requirements.ExcludedDates.AddRange(m_common.MonthCalendarExclusionCalendar.BoldedDates);
            generalPreferences.ExcludedDates.AddDates(m_common.MonthCalendarExclusionCalendar.BoldedDates);
            // The combo index is cast to EmployeeRequirementType, so the combo items must follow
            // the enum order. comboBoxEmployeeRequirements_SelectedIndexChanged relies on the same
            // mapping.
            requirements.EmployeeRequirementType = (EmployeeRequirementType)m_common.ComboBoxEmployeeRequirements.SelectedIndex;
            generalPreferences.EmployeeRequirement = requirements.EmployeeRequirementType;
            SBPenaltyCalculatorMethod calculatorMethodStrategy = null;
            switch (requirements.EmployeeRequirementType)
            {
                case EmployeeRequirementType.Explicit:
                    {
                        // Explicit mode: the engine gets the chosen number of employees to
                        // schedule. The penalty method is built from the listed employee count and
                        // that number.
                        requirements.SchedulingBalance = m_common.TrackBarExExplicitSchedulingWeight.Value;
                        generalPreferences.SchedulingBalance = requirements.SchedulingBalance;
                        requirements.EmployeeRequirementAdjustment = (int)m_common.NumericUpDownExplicitEmployeeRequirement.Value;
                        generalPreferences.EmployeesToSchedule = requirements.EmployeeRequirementAdjustment;
                        calculatorMethodStrategy = new SBPenaltyExplicitMethod(m_common.EmployeeSelection.Count, generalPreferences.EmployeesToSchedule);
                    }
                    break;
                case EmployeeRequirementType.Forecast:
                    {
                        // Forecast mode: the requirement adjustment comes from its own up-down
                        // control, and the penalty method gets every forecast row stored for this
                        // schedule.
                        requirements.SchedulingBalance = m_common.TrackBarExForecastSchedulingWeight.Value;
                        generalPreferences.SchedulingBalance = requirements.SchedulingBalance;
                        requirements.EmployeeRequirementAdjustment = (int)m_common.NumericUpDownForecastAdjustment.Value;
                        generalPreferences.EmployeeRequirementAdjustment = requirements.EmployeeRequirementAdjustment;
                        List<Forecast> forecasted = new List<Forecast>();
                        foreach (tblForecastDataRow forecast in SchedulingData.Instance.TimeEventData.tblForecastData.Rows)
                        {
                            if (forecast.ScheduleID == requirements.ScheduleID)
                            {
                                forecasted.Add(new Forecast(forecast));
                            }
                        }
                        calculatorMethodStrategy = new SBPenaltyForecastMethod(m_common.EmployeeSelection.Count, forecasted);
                    }
                    break;
                case EmployeeRequirementType.EntireWorkforce:
                default:
                    {
                        // Entire workforce, and any other index: the balance is pinned to the
                        // forecast weight bar's maximum. The requirement equals the number of
                        // employees listed for the schedule, checked or not. Of this branch, only
                        // the filtering flag goes into the preferences.
                        requirements.SchedulingBalance = m_common.TrackBarExForecastSchedulingWeight.Maximum;
                        requirements.EmployeeRequirementAdjustment = m_common.EmployeeSelection.Count;
                        generalPreferences.EmployeeFiltering = m_common.CheckBoxEnableEmployeeFiltering.Checked;
                        calculatorMethodStrategy = new SBPenaltyExplicitMethod(m_common.EmployeeSelection.Count, m_common.EmployeeSelection.Count);
                    }
                    break;
            }

            var shiftBreakJobPreferences = newSbPreferences.ShiftBreakJobTab;
            // Shift, break and job placement options are copied as they are. Their checked and
            // enabled states were kept consistent by the checkbox handlers, and nothing here
            // checks them against each other.
            requirements.CountExistingShifts = m_common.CheckBoxCountExistingShifts.Checked;
            shiftBreakJobPreferences.CountExistingShifts = requirements.CountExistingShifts;
            requirements.OptimizeUnlockedShifts = m_common.CheckBoxAlterExistingUnlockedShifts.Checked;
            shiftBreakJobPreferences.OptimizeUnlockedShifts = requirements.OptimizeUnlockedShifts;
            requirements.OptimizeLockedShifts = m_common.CheckBoxAlterExistingLockedShifts.Checked;
            shiftBreakJobPreferences.OptimizeLockedShifts = requirements.OptimizeLockedShifts;
            requirements.ScheduleUnassignedShifts = m_common.CheckBoxScheduleUnassignedShifts.Checked;
            shiftBreakJobPreferences.ScheduleUnassignedShifts = requirements.ScheduleUnassignedShifts;
            requirements.ScheduleBreakOnNewShift = m_common.CheckBoxInsertBreaksOnNewShifts.Checked;
            shiftBreakJobPreferences.ScheduleBreakOnNewShift = requirements.ScheduleBreakOnNewShift;
            requirements.ScheduleBreakOnExistingLockedShift = m_common.CheckBoxInsertBreaksOnExistingLockedShifts.Checked;
            shiftBreakJobPreferences.ScheduleBreakOnExistingLockedShift = requirements.ScheduleBreakOnExistingLockedShift;
            requirements.ScheduleBreakOnExistingUnlockedShift = m_common.CheckBoxInsertBreaksOnExistingUnlockedShifts.Checked;
            shiftBreakJobPreferences.ScheduleBreakOnExistingUnlockedShift = requirements.ScheduleBreakOnExistingUnlockedShift;
            requirements.CoverForBreak = m_common.CheckBoxCoverForBreaks.Checked;
            shiftBreakJobPreferences.CoverForBreak = requirements.CoverForBreak;
            requirements.UseFixedOffset = m_common.RadioButtonUseFixedOffset.Checked;
            shiftBreakJobPreferences.UseFixedOffset = requirements.UseFixedOffset;
            requirements.FixedOffset = (int)m_common.NumericUpDownFixedOffset.Value;
            shiftBreakJobPreferences.FixedOffset = requirements.FixedOffset;
            requirements.ScheduleFixedJobsOnNewFixedShifts = m_common.CheckBoxInsertFixedJobsOnNewFixedShifts.Checked;
            shiftBreakJobPreferences.ScheduleFixedJobOnNewShift = requirements.ScheduleFixedJobsOnNewFixedShifts;
            requirements.ScheduleFixedJobsOnExistingLockedFixedShifts = m_common.CheckBoxInsertFixedJobsOnExistingLockedFixedShifts.Checked;
            shiftBreakJobPreferences.ScheduleFixedJobOnExistingLockedShift = requirements.ScheduleFixedJobsOnExistingLockedFixedShifts;
            requirements.ScheduleFixedJobsOnExistingUnlockedFixedShifts = m_common.CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts.Checked;
            shiftBreakJobPreferences.ScheduleFixedJobOnExistingUnlockedShift = requirements.ScheduleFixedJobsOnExistingUnlockedFixedShifts;

            ScheduleBuilderPreferences.FilteringTabType filterTab = newSbPreferences.FilteringTab;
            // Each agent group and skill type in the lists is recorded by id as selected or
            // unselected. LoadEmployeeFilteringTab later matches these ids against the list items.
            foreach (tblAgentGroupRow agentGroup in m_common.CheckedListBoxAgentGroups.Items)
            {
                if (m_common.CheckedListBoxAgentGroups.CheckedItems.Contains(agentGroup))
                {
                    filterTab.AgentGroupSelection.SelectedElements.Add(agentGroup.Pkey);
                }
                else
                {
                    filterTab.AgentGroupSelection.UnselectedElements.Add(agentGroup.Pkey);
                }
            }
            foreach (tblSkillTypeRow skillType in m_common.CheckedListBoxSkillTypes.Items)
            {
                if (m_common.CheckedListBoxSkillTypes.CheckedItems.Contains(skillType))
                {
                    filterTab.SkillSelection.SelectedElements.Add(skillType.SkillTypeID);
                }
                else
                {
                    filterTab.SkillSelection.UnselectedElements.Add(skillType.SkillTypeID);
                }
            }
            // The comparator and level are saved only while the comparator is enabled.
            // checkedListBoxSkillTypes_ItemCheck enables it only while at least one skill is
            // checked; otherwise the preferences keep their default values.
            if (m_common.ComboBoxSkillComparer.Enabled)
            {
                filterTab.SkillCompareOperator = (SkillCompareOperators)m_common.ComboBoxSkillComparer.SelectedIndex;
                filterTab.SkillLevel = m_common.NumericUpDownSkillLevel.Value;
            }
            filterTab.SkillNameFilter = m_common.TextBoxNameFilter.Text;
            filterTab.EmployeeSelection.SelectedElements = m_common.EmployeeSelection.GetSelectedElements();
            filterTab.EmployeeSelection.UnselectedElements = m_common.EmployeeSelection.GetUnselectedElements();

            // The assigned sort keys, in list order, become the sort expression of a DataView over
            // the checked employees. The employee rows are then looked up in that order, giving
            // the engine its ranked list.
            EmployeeSorting employeeSorting = new EmployeeSorting(m_common.ListBoxAssignedSorting.Items);
            ScheduleBuilderPreferences.SortingTabType sortingTab = newSbPreferences.SortingTab;
            sortingTab.UseEmployeeSorting = m_common.CheckBoxUseEmployeeSorting.Checked;
            sortingTab.EmployeeSorting = employeeSorting;
            DataView dv = new DataView(m_common.EmployeeSelection.Table, "IsSelected = 1", employeeSorting.ToString(), DataViewRowState.CurrentRows);
            System.Collections.IEnumerator empEum = dv.GetEnumerator();
            List<tblEmployeeRow> sortedEmployees = new List<tblEmployeeRow>();
            while (empEum.MoveNext())
            {
                DataRowView dataRow = (DataRowView)empEum.Current;
                tblEmployeeRow emp = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID((Guid)dataRow["EmployeeID"]);
                sortedEmployees.Add(emp);
            }
            requirements.SortedEmployeeList = sortedEmployees;
            // Priorities shown in the grid are written to each employee's scheduling profile
            // before the build. An empty cell clears the profile's value.
            foreach (DataRow row in m_common.SchedulingPriorityNumber.Table.Rows)
            {
                Guid empId = (Guid)row[PriorityColumns.c_ColumnEmployeeID];
                tblEmployeeSchedulingProfileRow profileRow = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.FindByEmployeeID(empId);
                if (row[PriorityColumns.c_ColumnPriority] == DBNull.Value)
                {
                    profileRow.SetSchedulingPriorityNumberNull();
                }
                else
                {
                    profileRow.SchedulingPriorityNumber = (int)row[PriorityColumns.c_ColumnPriority];
                }
            }

            ScheduleBuilderPreferences.OverrideTabType overrideTab = newSbPreferences.OverrideTab;
            requirements.OverrideDailyWorkHours = m_common.CheckBoxOverrideDailyWorkHours.Checked;
            overrideTab.DailyWorkHours = m_common.CheckBoxOverrideDailyWorkHours.Checked;
            requirements.OverrideWeeklyWorkHours = m_common.CheckBoxOverrideWeeklyWorkHours.Checked;
            overrideTab.WeeklyWorkHours = m_common.CheckBoxOverrideWeeklyWorkHours.Checked;
            requirements.OverrideYearlyWorkHours = m_common.CheckBoxOverrideYearlyWorkHours.Checked;
            overrideTab.YearlyWorkHours = m_common.CheckBoxOverrideYearlyWorkHours.Checked;
            requirements.OverrideMinimumTimeBetweenShifts = m_common.CheckBoxOverrideMinimumTimeBetweenShifts.Checked;
            overrideTab.MinimumTimeBetweenShifts = m_common.CheckBoxOverrideMinimumTimeBetweenShifts.Checked;
            requirements.OverrideAvailability = m_common.CheckBoxOverrideAvailability.Checked;
            overrideTab.Availability = m_common.CheckBoxOverrideAvailability.Checked;
            requirements.OverrideUnavailable = m_common.CheckBoxOverrideUnavailableTimeEvents.Checked;
            overrideTab.Unavailable = m_common.CheckBoxOverrideUnavailableTimeEvents.Checked;
            requirements.OverrideTimeOff = m_common.CheckBoxOverrideTimeOffTimeEvents.Checked;
            overrideTab.TimeOff = m_common.CheckBoxOverrideTimeOffTimeEvents.Checked;
            requirements.OverrideSkill = m_common.CheckBoxOverrideSkills.Checked;
            overrideTab.Skill = m_common.CheckBoxOverrideSkills.Checked;

            var advancedTab = newSbPreferences.AdvancedTab;
            // Tabu iterations without improvement are taken straight from the track bar, for both
            // the engine and the preferences.
            requirements.MaximumNumberOfTabuIterationWithoutBenefit = m_common.TrackBarExOptimizationIterations.Value;
            advancedTab.MaximumNumberOfTabuIterationWithoutBenefit = m_common.TrackBarExOptimizationIterations.Value;
            // This ratio has to be recalculated after every change.
            // Because of this the scheduler does a penalty calculation twice per run.
            // NOTE: SIDE-EFECT!!!! Calculate() must be called AFTER we set CalculatorTimes and CalculatorMethod.
            ScheduleBuilderPenaltyCalculator calculator = new ScheduleBuilderPenaltyCalculator
                { StartTime = newSbPreferences.GeneralTab.StartDate, EndTime = newSbPreferences.GeneralTab.EndDate.AddDays(1), ExcludedDays = requirements.ExcludedDates, CalculatorTimes = calculatorTimeStrategy, CalculatorMethod = calculatorMethodStrategy };
            // The result of Calculate is divided by ten, then the threshold slider scales it
            // linearly: a slider at 0 allows the whole scaled penalty, and a slider at Maximum
            // allows none. Example: Calculate 5000, Maximum 100, Value 30 gives 500, then (70 *
            // 500) / 100 = 350. Multiplying before dividing keeps the precision of integer
            // arithmetic.
            int maximumPenalty = calculator.Calculate()/10;
            requirements.MaximumTolerablePenalty = (m_common.TrackBarExMaximumPenaltyThreshold.Maximum -
                                                    m_common.TrackBarExMaximumPenaltyThreshold.Value) * maximumPenalty / m_common.TrackBarExMaximumPenaltyThreshold.Maximum;
            // The preferences store only Maximum minus Value (70 in the example); LoadAdvancedTab
            // turns it back into the slider position.
            advancedTab.MaximumTolerablePenalty = (m_common.TrackBarExMaximumPenaltyThreshold.Maximum -
                                                                m_common.TrackBarExMaximumPenaltyThreshold.Value);
            requirements.NumberOfOptimizationIterations = m_common.TrackBarExNumberOfOptimizationIteration.Value;
            advancedTab.NumberOfOptimizationIterations = requirements.NumberOfOptimizationIterations;
            requirements.OptimizeBreaks = m_common.CheckBoxOptimizeBreaks.Checked;
            advancedTab.OptimizeBreaks = requirements.OptimizeBreaks;
            requirements.OptimizeShiftPlacement = m_common.CheckBoxOptimizeShiftPlacement.Checked;
            advancedTab.OptimizeShiftPlacement = requirements.OptimizeShiftPlacement;
            requirements.OptimizeShiftSize = m_common.CheckBoxOptimizeShiftSize.Checked;
            advancedTab.OptimizeShiftSize = requirements.OptimizeShiftSize;
            requirements.BalanceOverTheWeek = m_common.CheckBoxBalanceOverTheWeek.Checked;
            advancedTab.BalanceOverTheWeek = requirements.BalanceOverTheWeek;

            requirements.ShowReport = m_common.CheckBoxShowReport.Checked;
            generalPreferences.ShowReport = requirements.ShowReport;

            // The preferences are serialized to XML in memory and passed to SaveAndUpdate before
            // the build is started.
            XmlSerializer xs = new XmlSerializer(typeof(ScheduleBuilderPreferences));
            StringWriter sw = new StringWriter();
            xs.Serialize(sw, newSbPreferences);
            sw.Close();
            ScheduleBuilderPreferences.SaveAndUpdate(sw);

            // The dialog itself is passed as the owning control; progress and completion are
            // reported through the two callbacks.
            jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.BuildSchedule(requirements, scheduleBuilderProgress, scheduleBuildCompleted, (Control)m_common);
        }
        /// <summary>
        /// Reads a static flag of the builder, so it reflects any build in progress in the process,
        /// not only one started by this model.
        /// </summary>
        internal bool IsBuildingSchedule 
        { 
            get
            { 
                return jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.IsBuildingSchedule;
            }
        }
        internal void CancelBuildSchedule()
        {
            jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.CancelBuildSchedule();
        }
        private void OnScheduleCanBeBuilt()
        {
            if (RecheckScheduleCanBeBuilt != null)
                RecheckScheduleCanBeBuilt();
        }
        /// <summary>
        /// Selects the combo row whose id equals the saved schedule id. When no row matches, the
        /// current selection stays as it is.
        /// </summary>
        private void SetSelectedSchedule(ScheduleBuilderPreferences.GeneralTabType generalPreferences)
        {
            DataTable schedules = (DataTable)m_common.ComboBoxSchedule.DataSource;
            int index = 0;
            foreach (DataRow row in schedules.Rows)
            {
                if ((Guid) row[c_loadedScheduleId] == generalPreferences.ScheduleID)
                {
                    m_common.ComboBoxSchedule.SelectedIndex = index;
                    return;
                }
                index++;
            }
        }
        /// <summary>
        /// Restores the General tab. The schedule is selected first, because its change handler
        /// rebuilds the shift, employee and agent-group lists that later steps refine. The time
        /// radio buttons are set after the dates. Shift check marks are applied before the break
        /// and job marks, because changes to shift rows rebuild the break and job lists.
        /// </summary>
        private void LoadGeneralTab(ScheduleBuilderPreferences.GeneralTabType generalPreferences)
        {
            SetSelectedSchedule(generalPreferences);
            m_common.CheckBoxScheduleShifts.Checked = generalPreferences.ScheduleShifts;
            m_common.CheckBoxScheduleBreaks.Checked = generalPreferences.ScheduleBreaks;
            m_common.CheckBoxScheduleJobs.Checked = generalPreferences.ScheduleFixedJobs;
            m_common.CheckBoxIgnoreAssignedShifts.Checked = generalPreferences.IgnoreAssignedShifts;

            //Dates
            m_common.DateTimePickerStartDate.Value = generalPreferences.StartDate;
            m_common.DateTimePickerEndDate.Value = generalPreferences.EndDate;

            //Times
            LoadTimeRadioButtons(generalPreferences);

            //EmployeeRequirements
            m_common.ComboBoxEmployeeRequirements.SelectedIndex = (int)generalPreferences.EmployeeRequirement;
            // Only the controls of the saved mode are restored; the other modes keep their current
            // values.
            switch (generalPreferences.EmployeeRequirement)
            {
                case EmployeeRequirementType.EntireWorkforce:
                    {
                        m_common.CheckBoxEnableEmployeeFiltering.Checked = generalPreferences.EmployeeFiltering;
                        break;
                    }
                case EmployeeRequirementType.Explicit:
                    {
                        m_common.TrackBarExExplicitSchedulingWeight.Value = generalPreferences.SchedulingBalance;
                        m_common.NumericUpDownExplicitEmployeeRequirement.Value = generalPreferences.EmployeesToSchedule;
                        break;
                    }
                case EmployeeRequirementType.Forecast:
                    {
                        m_common.TrackBarExForecastSchedulingWeight.Value = generalPreferences.SchedulingBalance;
                        m_common.NumericUpDownForecastAdjustment.Value = generalPreferences.EmployeeRequirementAdjustment;
                        break;
                    }
            }

            //Excluded Dates
            m_common.MonthCalendarExclusionCalendar.BoldedDates = generalPreferences.ExcludedDates.Dates;
            if (m_common.ListBoxDatesExcluded != null)
                m_common.ListBoxDatesExcluded.DataSource = m_common.MonthCalendarExclusionCalendar.BoldedDates;

            FillBreakSelection();
            FillJobSelection();
            m_common.ShiftSelection.UpdateFromPreferences(generalPreferences.ShiftSelection);
            m_common.BreakSelection.UpdateFromPreferences(generalPreferences.BreakSelection);
            m_common.FixedJobSelection.UpdateFromPreferences(generalPreferences.JobSelection);
            m_common.CheckBoxShowReport.Checked = generalPreferences.ShowReport;
        }

        /// <summary>
        /// Runs after LoadGeneralTab, whose checkbox handlers also set several of these boxes, so
        /// the saved values here win. CountExistingShifts is set first because its handler
        /// overwrites the alter and insert-on-existing boxes; the lines after it restore them.
        /// </summary>
        private void LoadShiftBreakJobOptionsTab(ScheduleBuilderPreferences.ShiftBreakJobTabType preferences)
        {
            m_common.CheckBoxCountExistingShifts.Checked = preferences.CountExistingShifts;
            m_common.CheckBoxAlterExistingUnlockedShifts.Checked = preferences.OptimizeUnlockedShifts;
            m_common.CheckBoxAlterExistingLockedShifts.Checked = preferences.OptimizeLockedShifts;
            m_common.CheckBoxScheduleUnassignedShifts.Checked = preferences.ScheduleUnassignedShifts;
            m_common.CheckBoxInsertBreaksOnNewShifts.Checked = preferences.ScheduleBreakOnNewShift;
            m_common.CheckBoxInsertBreaksOnExistingLockedShifts.Checked = preferences.ScheduleBreakOnExistingLockedShift;
            m_common.CheckBoxInsertBreaksOnExistingUnlockedShifts.Checked = preferences.ScheduleBreakOnExistingUnlockedShift;
            m_common.CheckBoxCoverForBreaks.Checked = preferences.CoverForBreak;
            m_common.RadioButtonUseFixedOffset.Checked = preferences.UseFixedOffset;
            m_common.NumericUpDownFixedOffset.Value = preferences.FixedOffset;
            m_common.CheckBoxInsertFixedJobsOnNewFixedShifts.Checked = preferences.ScheduleFixedJobOnNewShift;
            m_common.CheckBoxInsertFixedJobsOnExistingLockedFixedShifts.Checked = preferences.ScheduleFixedJobOnExistingLockedShift;
            m_common.CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts.Checked = preferences.ScheduleFixedJobOnExistingUnlockedShift;
        }

        /// <summary>
        /// Checks each agent group already in the list whose id was saved as selected, and adds
        /// every skill type with its saved check state. List.Find returns Guid.Empty when nothing
        /// matches, so any other result means the id was saved. SetItemChecked runs
        /// checkedListBoxAgentGroups_ItemCheck, which re-filters employees. The saved employee
        /// check marks are applied last, so they replace any filtered result.
        /// </summary>
        private void LoadEmployeeFilteringTab(ScheduleBuilderPreferences.FilteringTabType filterPreferences)
        {
            for (int groupIter = 0; groupIter < m_common.CheckedListBoxAgentGroups.Items.Count; ++groupIter)
            {
                bool selected = filterPreferences.AgentGroupSelection.SelectedElements.Find(
                        id => { return ((tblAgentGroupRow)m_common.CheckedListBoxAgentGroups.Items[groupIter]).Pkey == id; }) != Guid.Empty;
                m_common.CheckedListBoxAgentGroups.SetItemChecked(groupIter, selected);
            }

            foreach (tblSkillTypeRow skillType in SchedulingData.Instance.ConfigurationData.tblSkillType)
            {
                bool selected = filterPreferences.SkillSelection.SelectedElements.Find(
                        id => { return skillType.SkillTypeID == id; }) != Guid.Empty;
                m_common.CheckedListBoxSkillTypes.Items.Add(skillType, selected);
            }
            m_common.ComboBoxSkillComparer.SelectedIndex = (int)filterPreferences.SkillCompareOperator;
            m_common.NumericUpDownSkillLevel.Value = filterPreferences.SkillLevel;
            m_common.TextBoxNameFilter.Text = filterPreferences.SkillNameFilter;
            m_common.EmployeeSelection.UpdateFromPreferences(filterPreferences.EmployeeSelection);
        }

        /// <summary>
        /// Restores the sort state. Each saved key goes through AddToAssignedSorting, so the key
        /// and its opposite leave the available list, just as when a user adds it.
        /// </summary>
        private void LoadEmployeeSortingTab(ScheduleBuilderPreferences.SortingTabType sortPreferences)
        {
            m_common.CheckBoxUseEmployeeSorting.Checked = sortPreferences.UseEmployeeSorting;
            foreach (string s in sortPreferences.EmployeeSorting.GetDisplayableItems())
            {
                AddToAssignedSorting(s);
            }
        }

        private void LoadOverridesTab(ScheduleBuilderPreferences.OverrideTabType overridePreferences)
        {
            m_common.CheckBoxOverrideDailyWorkHours.Checked = overridePreferences.DailyWorkHours;
            m_common.CheckBoxOverrideWeeklyWorkHours.Checked = overridePreferences.WeeklyWorkHours;
            m_common.CheckBoxOverrideYearlyWorkHours.Checked = overridePreferences.YearlyWorkHours;
            m_common.CheckBoxOverrideMinimumTimeBetweenShifts.Checked = overridePreferences.MinimumTimeBetweenShifts;
            m_common.CheckBoxOverrideAvailability.Checked = overridePreferences.Availability;
            m_common.CheckBoxOverrideUnavailableTimeEvents.Checked = overridePreferences.Unavailable;
            m_common.CheckBoxOverrideTimeOffTimeEvents.Checked = overridePreferences.TimeOff;
            m_common.CheckBoxOverrideSkills.Checked = overridePreferences.Skill;
        }

        /// <summary>
        /// Restores the advanced tab. The penalty slider is inverted because the preference holds
        /// Maximum minus Value.
        /// </summary>
        private void LoadAdvancedTab(ScheduleBuilderPreferences.AdvancedTabType advancedPreferences)
        {
            m_common.TrackBarExOptimizationIterations.Value = advancedPreferences.MaximumNumberOfTabuIterationWithoutBenefit;
            m_common.TrackBarExMaximumPenaltyThreshold.Value = m_common.TrackBarExMaximumPenaltyThreshold.Maximum - advancedPreferences.MaximumTolerablePenalty;
            m_common.TrackBarExNumberOfOptimizationIteration.Value = advancedPreferences.NumberOfOptimizationIterations;
            m_common.CheckBoxOptimizeBreaks.Checked = advancedPreferences.OptimizeBreaks;
            m_common.CheckBoxOptimizeShiftPlacement.Checked = advancedPreferences.OptimizeShiftPlacement;
            m_common.CheckBoxOptimizeShiftSize.Checked = advancedPreferences.OptimizeShiftSize;
            m_common.CheckBoxBalanceOverTheWeek.Checked = advancedPreferences.BalanceOverTheWeek;
        }

        /// <summary>
        /// Reads the XML preference. It falls back to new default preferences when the stored value
        /// is empty or the XML cannot be deserialized, which XmlSerializer reports as
        /// InvalidOperationException. The tabs are then restored in a fixed order, General first,
        /// because it selects the schedule whose lists the other tabs refine.
        /// </summary>
        private void LoadSavedSettings()
        {
            ScheduleBuilderPreferences currentPreferences;
            tblPreferenceRow tblPreferences = SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.ScheduleBuilder_DialogPreferences);
            XmlSerializer xs = new XmlSerializer(typeof(ScheduleBuilderPreferences));
            try
            {
                StringReader reader = new StringReader(tblPreferences.Value);
                if (string.IsNullOrEmpty(tblPreferences.Value))
                    currentPreferences = new ScheduleBuilderPreferences();
                else
                    currentPreferences = (ScheduleBuilderPreferences) xs.Deserialize(reader);
            }
            catch (InvalidOperationException)
            {
                currentPreferences = new ScheduleBuilderPreferences();
            }

            LoadGeneralTab(currentPreferences.GeneralTab);
            LoadShiftBreakJobOptionsTab(currentPreferences.ShiftBreakJobTab);
            LoadEmployeeFilteringTab(currentPreferences.FilteringTab);
            LoadEmployeeSortingTab(currentPreferences.SortingTab);
            LoadOverridesTab(currentPreferences.OverrideTab);
            LoadAdvancedTab(currentPreferences.AdvancedTab);
        }
        /// <summary>
        /// A schedule without business-hours rows cannot use them: the saved choice is replaced by
        /// twenty-four-seven and the business-hours option is disabled. Checking a radio button
        /// runs its CheckedChanged handler, which rebuilds the shift list for that mode. Custom
        /// times are set after their radio button, so each value change goes through the snapping
        /// handler.
        /// </summary>
        private void LoadTimeRadioButtons(ScheduleBuilderPreferences.GeneralTabType generalPreferences)
        {
            Guid scheduleID = (Guid)m_common.ComboBoxSchedule.SelectedValue;
            tblScheduleRow ScheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            if (ScheduleRow.GettblScheduleBusinessHoursRows().Length == 0)
            {
                generalPreferences.RadioButtonTime = ScheduleBuilderRadioButtonTime.TwentyFourSeven;
                m_common.RadioButtonUseBusinessHours.Enabled = false;
            }
            switch (generalPreferences.RadioButtonTime)
            {
                case ScheduleBuilderRadioButtonTime.UseBusinessHours:
                    m_common.RadioButtonUseBusinessHours.Checked = true;
                    break;
                case ScheduleBuilderRadioButtonTime.TwentyFourSeven:
                    m_common.RadioButtonEntireDay.Checked = true;
                    break;
                case ScheduleBuilderRadioButtonTime.Custom:
                    m_common.RadioButtonCustomTimeOfDay.Checked = true;
                    m_common.DateTimePickerStartTime.Value = DateTime.Today.Add(generalPreferences.TimeCustomStart.Time);
                    m_common.DateTimePickerEndTime.Value = DateTime.Today.Add(generalPreferences.TimeCustomEnd.Time);
                    break;
                // An unknown saved value falls back to business hours.
                default:
                    m_common.RadioButtonUseBusinessHours.Checked = true;
                    break;
            }
        }

        private void buttonSelectAllShiftTypes_Click(object sender, EventArgs e)
        {
            m_common.ShiftSelection.SetAllSelected(true);
        }
        private void buttonClearAllShiftTypes_Click(object sender, EventArgs e)
        {
            m_common.ShiftSelection.SetAllSelected(false);
        }

        /// <summary>
        /// Enables the break groups when break scheduling is on and sets every insert-breaks box
        /// and the optimize-breaks box to the same state. It then refills the break list;
        /// FillBreakSelection leaves that list empty while breaks are off.
        /// </summary>
        private void checkBoxScheduleBreaks_CheckedChanged(object sender, EventArgs e)
        {
            m_common.GroupBoxBreakScheduling.Enabled = m_common.CheckBoxScheduleBreaks.Checked;
            m_common.GroupBoxBreakCoverage.Enabled = m_common.CheckBoxScheduleBreaks.Checked;
            m_common.GroupBoxBreakDistribution.Enabled = m_common.CheckBoxScheduleBreaks.Checked;

            m_common.CheckBoxInsertBreaksOnNewShifts.Checked = m_common.CheckBoxScheduleBreaks.Checked;
            m_common.CheckBoxInsertBreaksOnExistingUnlockedShifts.Checked = m_common.CheckBoxScheduleBreaks.Checked;
            m_common.CheckBoxInsertBreaksOnExistingLockedShifts.Checked = m_common.CheckBoxScheduleBreaks.Checked;
            m_common.CheckBoxOptimizeBreaks.Enabled = m_common.CheckBoxScheduleBreaks.Checked;
            m_common.CheckBoxOptimizeBreaks.Checked = m_common.CheckBoxScheduleBreaks.Checked;
            FillBreakSelection();
            SetVisibleSelectedShiftWarning();
            OnScheduleCanBeBuilt();
        }
        /// <summary>
        /// Same pattern for fixed jobs: the job options and the skill override follow the box, and
        /// FillJobSelection refills or empties the job list.
        /// </summary>
        private void checkBoxScheduleJobs_CheckedChanged(object sender, EventArgs e)
        {
            m_common.GroupBoxFixedJobScheduling.Enabled = m_common.CheckBoxScheduleJobs.Checked;
            m_common.CheckBoxInsertFixedJobsOnNewFixedShifts.Enabled = m_common.CheckBoxScheduleJobs.Checked;
            m_common.CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts.Enabled = m_common.CheckBoxScheduleJobs.Checked;
            m_common.CheckBoxInsertFixedJobsOnExistingLockedFixedShifts.Enabled = m_common.CheckBoxScheduleJobs.Checked;

            m_common.GroupBoxFixedJobScheduling.Enabled = m_common.CheckBoxScheduleJobs.Checked;
            m_common.CheckBoxOverrideSkills.Enabled = m_common.CheckBoxScheduleJobs.Checked;

            FillJobSelection();
            SetVisibleSelectedShiftWarning();
            OnScheduleCanBeBuilt();
        }
        /// <summary>
        /// Most options that depend on shifts follow the shift box, while counting existing shifts
        /// and covering breaks are set to checked either way. CountExistingShifts is set before the
        /// alter boxes because its handler sets them to its own state; the next two lines then
        /// apply the shift box's state. When shifts are off, optimizing placement and size is
        /// cleared as well, and the priority grid is disabled and greyed.
        /// </summary>
        private void checkBoxScheduleShifts_CheckedChanged(object sender, EventArgs e)
        {
            m_common.CheckBoxIgnoreAssignedShifts.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.CheckBoxCountExistingShifts.Checked = true;
            m_common.CheckBoxAlterExistingUnlockedShifts.Checked = m_common.CheckBoxScheduleShifts.Checked;
            m_common.CheckBoxAlterExistingLockedShifts.Checked = m_common.CheckBoxScheduleShifts.Checked;
            m_common.GroupBoxShiftOptions.Enabled = m_common.CheckBoxScheduleShifts.Checked;

            m_common.CheckBoxInsertBreaksOnNewShifts.Checked = m_common.CheckBoxScheduleShifts.Checked;
            m_common.CheckBoxInsertBreaksOnNewShifts.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.CheckBoxCoverForBreaks.Checked = true;
            m_common.CheckBoxCoverForBreaks.Enabled = m_common.CheckBoxScheduleShifts.Checked;

            m_common.CheckBoxInsertFixedJobsOnNewFixedShifts.Checked = m_common.CheckBoxScheduleShifts.Checked;
            m_common.CheckBoxInsertFixedJobsOnNewFixedShifts.Enabled = m_common.CheckBoxScheduleShifts.Checked;

            m_common.GroupBoxEmployeeSortingOrder.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.GroupBoxOverrideWorkHours.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.GroupBoxOverrideAvailability.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.GroupBoxOverrideTimeOff.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.CheckBoxOptimizeShiftPlacement.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.CheckBoxOptimizeShiftSize.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.DataGridViewSchedulingPriorityNumber.Enabled = m_common.CheckBoxScheduleShifts.Checked;
            m_common.DataGridViewSchedulingPriorityNumber.ColumnHeadersVisible = m_common.CheckBoxScheduleShifts.Checked;
            m_common.DataGridViewSchedulingPriorityNumber.ForeColor = m_common.CheckBoxScheduleShifts.Checked ? Color.Black : Color.Gray;

            if (!m_common.CheckBoxScheduleShifts.Checked)
            {
                m_common.CheckBoxOptimizeShiftPlacement.Checked = false;
                m_common.CheckBoxOptimizeShiftSize.Checked = false;
            }

            SetVisibleSelectedShiftWarning();
            OnScheduleCanBeBuilt();
        }

        /// <summary>
        /// Keeps the start no later than the end by dragging the start back to an earlier end.
        /// Example: start on the 10th and end set to the 8th moves the start to the 8th. Changing
        /// the other picker runs its handler, which finds the dates in order and only rechecks.
        /// </summary>
        private void dateTimePickerEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (m_common.DateTimePickerEndDate.Value.Date < m_common.DateTimePickerStartDate.Value.Date)
            {
                m_common.DateTimePickerStartDate.Value = m_common.DateTimePickerEndDate.Value.Date;
            }
            OnScheduleCanBeBuilt();
        }
        private void dateTimePickerStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (m_common.DateTimePickerEndDate.Value.Date < m_common.DateTimePickerStartDate.Value.Date)
            {
                m_common.DateTimePickerEndDate.Value = m_common.DateTimePickerStartDate.Value.Date;
            }
            OnScheduleCanBeBuilt();
        }
        /// <summary>
        /// Entire day: every shift type linked to the schedule is listed and checked, with no time
        /// test. When this button is unchecked the handler does nothing, because the newly checked
        /// option's own handler rebuilds the list.
        /// </summary>
        private void radioButtonEntireDay_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_common.RadioButtonEntireDay.Checked)
                return;

            Guid scheduleID = (Guid)m_common.ComboBoxSchedule.SelectedValue;
            tblScheduleRow schedule = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            m_common.ShiftSelection.Clear();
            foreach (tblScheduleShiftTypeRelationRow shiftTypeRelation in schedule.GettblScheduleShiftTypeRelationRows())
            {
                tblShiftTypeRow shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftTypeRelation.ShiftTypeID);
                m_common.ShiftSelection.Add(shiftType.ShiftTypeID, true, shiftType.DisplayName, shiftType.IsFixed);
            }
            OnScheduleCanBeBuilt();
        }
        /// <summary>
        /// Custom time enables the time pickers. Leaving custom mode resets both pickers to
        /// midnight; entering it runs the time handler once to filter shifts by the current window.
        /// </summary>
        private void radioButtonCustomTimeOfDay_CheckedChanged(object sender, EventArgs e)
        {
            m_common.DateTimePickerStartTime.Enabled = m_common.RadioButtonCustomTimeOfDay.Checked;
            m_common.DateTimePickerEndTime.Enabled = m_common.RadioButtonCustomTimeOfDay.Checked;
            if (!m_common.RadioButtonCustomTimeOfDay.Checked)
            {
                // Resetting the pickers runs dateTimePickerStartEndTime_ValueChanged, which
                // returns at once because custom mode is already off.
                m_common.DateTimePickerStartTime.Value = DateTime.Now.Date;
                m_common.DateTimePickerEndTime.Value = DateTime.Now.Date;
            }
            else
            {
                dateTimePickerStartEndTime_ValueChanged(m_common.DateTimePickerStartTime, EventArgs.Empty);
                OnScheduleCanBeBuilt();
            }
        }
        /// <summary>
        /// Snaps the changed picker to the interval grid, then lists the schedule's shift types
        /// that fit the custom window. It does nothing unless custom mode is checked;
        /// radioButtonCustomTimeOfDay_CheckedChanged also calls it directly with the start picker.
        /// </summary>
        private void dateTimePickerStartEndTime_ValueChanged(object sender, EventArgs e)
        {
            if (!m_common.RadioButtonCustomTimeOfDay.Checked)
                return;

            if (sender is DateTimePicker)
            {
                DateTimePicker senderDTP = (sender as DateTimePicker);
                // Off-grid values are snapped while this handler is detached, so setting Value
                // does not re-enter it. A remainder of 1 is treated as a one-minute step up from a
                // grid point and jumps to the next grid point. Example with 15 minutes: 09:01
                // becomes 09:15.
                if (senderDTP.Value.TimeOfDay.TotalMinutes % m_minutesPerInterval != 0)
                {
                    senderDTP.ValueChanged -= new EventHandler(dateTimePickerStartEndTime_ValueChanged);
                    if (senderDTP.Value.TimeOfDay.TotalMinutes % m_minutesPerInterval == 1)
                    {
                        senderDTP.Value = senderDTP.Value.AddMinutes(m_minutesPerInterval - 1);
                    }
                    else
                    {
                        // A minute of 59 is treated as a step down from :00 whose minute field
                        // wrapped within the same hour, so an hour is taken off first. Example:
                        // 10:00 stepped down reads 10:59, becomes 09:59, then rounds down to
                        // 09:45. Any other off-grid value rounds down, so 09:07 becomes 09:00.
                        if (senderDTP.Value.TimeOfDay.Minutes == 59)
                        {
                            senderDTP.Value = senderDTP.Value.AddHours(-1); 
                        }
                        senderDTP.Value = senderDTP.Value.AddMinutes(-(senderDTP.Value.TimeOfDay.TotalMinutes % m_minutesPerInterval));
                    }
                    senderDTP.ValueChanged += new EventHandler(dateTimePickerStartEndTime_ValueChanged);
                }
            }

            Guid scheduleID = (Guid)m_common.ComboBoxSchedule.SelectedValue;
            tblScheduleRow schedule = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            TimeSpan start = m_common.DateTimePickerStartTime.Value.TimeOfDay;
            // An end at or before the start is moved into the next day. Example: 22:00 to 06:00
            // becomes 22:00 to 30:00.
            TimeSpan end = (m_common.DateTimePickerEndTime.Value.TimeOfDay <= start)
                    ? (m_common.DateTimePickerEndTime.Value.TimeOfDay.Add(TimeSpan.FromDays(1)))
                    : (m_common.DateTimePickerEndTime.Value.TimeOfDay);

            // Equal start and end times mean a full day, which accepts every shift type without a
            // time test.
            bool alwaysTrue = false;
            if (m_common.DateTimePickerEndTime.Value.TimeOfDay == start)
            {
                alwaysTrue = true;
            }

            // Each shift type is tested by its earliest start and its latest start. Fixed shifts
            // have a single start and use their typical duration; flexible shifts use their
            // minimum duration.
            m_common.ShiftSelection.Clear();
            foreach (tblScheduleShiftTypeRelationRow shiftTypeRelation in schedule.GettblScheduleShiftTypeRelationRows())
            {
                tblShiftTypeRow shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftTypeRelation.ShiftTypeID);
                TimeSpan shiftDuration = shiftType.IsFixed ? shiftType.TypicalDuration : shiftType.MinimumDuration;
                TimeSpan startTime = shiftType.MinimumStartTime;
                TimeSpan endTime = shiftType.IsFixed ? shiftType.MinimumStartTime : shiftType.MaximumStartTime;
                if (alwaysTrue)
                {
                    m_common.ShiftSelection.Add(shiftType.ShiftTypeID, true, shiftType.DisplayName, shiftType.IsFixed);
                }
                else if (start <= startTime && startTime <= end && startTime.Add(shiftDuration) <= end)
                {
                    // Accepted when the earliest start lies inside the window and a shift of that
                    // length starting then ends inside it. Example: window 08:00 to 17:00 and a
                    // fixed 09:00 shift lasting 8 hours, which ends at 17:00 and is accepted.
                    m_common.ShiftSelection.Add(shiftType.ShiftTypeID, true, shiftType.DisplayName, shiftType.IsFixed);
                }
                else if (startTime <= start && start <= endTime && start.Add(shiftDuration) <= end)
                {
                    // Also accepted when the window start falls within the shift's start range and
                    // a shift starting at the window start fits. Example: flexible start 06:00 to
                    // 10:00, minimum 8 hours, window 08:00 to 17:00 gives 08:00 to 16:00, so it is
                    // accepted.
                    m_common.ShiftSelection.Add(shiftType.ShiftTypeID, true, shiftType.DisplayName, shiftType.IsFixed);
                }
            }
        }

        /// <summary>
        /// The employee filter groups are usable unless the mode is entire workforce with filtering
        /// off. Agent-group filtering also needs the schedule to have a queue or a queue group,
        /// because the agent groups come from those.
        /// </summary>
        private void updateGroupBoxes()
        {
            Guid scheduleID = (Guid)m_common.ComboBoxSchedule.SelectedValue;
            tblScheduleRow schedule = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);

            m_common.GroupBoxAgentGroupFiltering.Enabled = (m_common.ComboBoxEmployeeRequirements.SelectedIndex != (int)EmployeeRequirementType.EntireWorkforce || m_common.CheckBoxEnableEmployeeFiltering.Checked)
                    && (!schedule.IsQueueIDNull() || !schedule.IsQueueGroupIDNull());
            m_common.GroupBoxSkillFiltering.Enabled = (m_common.ComboBoxEmployeeRequirements.SelectedIndex != (int)EmployeeRequirementType.EntireWorkforce || m_common.CheckBoxEnableEmployeeFiltering.Checked);
            m_common.GroupBoxNameFiltering.Enabled = (m_common.ComboBoxEmployeeRequirements.SelectedIndex != (int)EmployeeRequirementType.EntireWorkforce || m_common.CheckBoxEnableEmployeeFiltering.Checked);
            m_common.GroupBoxEmployeeFiltering.Enabled = (m_common.ComboBoxEmployeeRequirements.SelectedIndex != (int)EmployeeRequirementType.EntireWorkforce || m_common.CheckBoxEnableEmployeeFiltering.Checked);
        }

        /// <summary>
        /// Shows the panel of the chosen requirement mode and disables the other two. Unassigned
        /// shifts are forced on for the explicit and forecast modes and forced off for entire
        /// workforce. In entire workforce every employee is also checked unless filtering is
        /// enabled.
        /// </summary>
        private void comboBoxEmployeeRequirements_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_common.ComboBoxEmployeeRequirements.SelectedIndex == (int)EmployeeRequirementType.Explicit)
            {
                m_common.ControlExplicitRequirements.Enabled = true;
                m_common.ControlExplicitRequirements.BringToFront();
                m_common.ControlForecasted.Enabled = false;
                m_common.ControlEntireWorkforce.Enabled = false;
                m_common.CheckBoxScheduleUnassignedShifts.Checked = true;
                m_common.CheckBoxScheduleUnassignedShifts.Enabled = true;
            }
            else if (m_common.ComboBoxEmployeeRequirements.SelectedIndex == (int)EmployeeRequirementType.Forecast)
            {
                m_common.ControlForecasted.Enabled = true;
                m_common.ControlForecasted.BringToFront();
                m_common.ControlExplicitRequirements.Enabled = false;
                m_common.ControlEntireWorkforce.Enabled = false;
                m_common.CheckBoxScheduleUnassignedShifts.Checked = true;
                m_common.CheckBoxScheduleUnassignedShifts.Enabled = true;
            }
            else if (m_common.ComboBoxEmployeeRequirements.SelectedIndex == (int)EmployeeRequirementType.EntireWorkforce)
            {
                m_common.ControlEntireWorkforce.Enabled = true;
                m_common.ControlEntireWorkforce.BringToFront();
                m_common.ControlForecasted.Enabled = false;
                m_common.ControlExplicitRequirements.Enabled = false;
                m_common.CheckBoxScheduleUnassignedShifts.Checked = false;
                m_common.CheckBoxScheduleUnassignedShifts.Enabled = false;
                CheckAndSetAllEmployeesSelected();
            }
            updateGroupBoxes();
        }

        /// <summary>
        /// In entire-workforce mode without filtering, every employee is checked.
        /// </summary>
        private void CheckAndSetAllEmployeesSelected()
        {
            if (m_common.ControlEntireWorkforce.Enabled && !m_common.CheckBoxEnableEmployeeFiltering.Checked)
            {
                m_common.EmployeeSelection.SetAllSelected(true);
            }
        }

        private void checkBoxEnableEmployeeFiltering_CheckedChanged(object sender, EventArgs e)
        {
            updateGroupBoxes();
            CheckAndSetAllEmployeesSelected();
        }
        /// <summary>
        /// A click without Ctrl makes the clicked date the only excluded date, except that clicking
        /// the one remaining excluded date clears them all. A Ctrl click toggles the date within
        /// the existing set. Example: with the 5th and 9th excluded, clicking the 9th leaves just
        /// the 9th, and clicking it again clears all; Ctrl-clicking the 5th on the original set
        /// leaves the 9th. The list is sorted before it is stored.
        /// </summary>
        private void monthCalendarExclusionCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            List<DateTime> boldDates = new List<DateTime>();
            List<DateTime> selectedDatesList = new List<DateTime>(m_common.MonthCalendarExclusionCalendar.BoldedDates);
            // ModifierKeys must equal Ctrl alone; Ctrl together with Shift counts as a plain
            // click.
            if (Control.ModifierKeys == Keys.Control)
            {
                boldDates = selectedDatesList;
            }
            else if (selectedDatesList.Contains(e.Start.Date) && selectedDatesList.Count == 1)
            {
                m_common.MonthCalendarExclusionCalendar.BoldedDates = null;
                return;
            }
            if (boldDates.Contains(e.Start.Date))
            {
                boldDates.Remove(e.Start.Date);
            }
            else
            {
                boldDates.Add(e.Start.Date);
            }
            boldDates.Sort();
            m_common.MonthCalendarExclusionCalendar.BoldedDates = boldDates.ToArray();
        }

        /// <summary>
        /// Switching schedule rebuilds everything tied to it, and business-hours mode is forced. If
        /// that option is already checked, CheckedChanged would not fire, so its handler is called
        /// directly to rebuild the shift list.
        /// </summary>
        private void comboBoxSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            Guid scheduleID = (Guid)m_common.ComboBoxSchedule.SelectedValue;
            tblScheduleRow schedule = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);

            if (m_common.RadioButtonUseBusinessHours.Checked)
            {
                radioButtonUseBusinessHours_CheckedChanged(m_common.RadioButtonUseBusinessHours, EventArgs.Empty);
            }
            else
            {
                m_common.RadioButtonUseBusinessHours.Checked = true;
            }

            // The employee and priority tables are cleared and refilled with each employee linked
            // to the schedule, all checked, so earlier check marks do not carry over between
            // schedules.
            m_common.EmployeeSelection.Clear();
            m_common.SchedulingPriorityNumber.Clear();
            foreach (tblScheduleEmployeeRelationRow employeeRelations in schedule.GettblScheduleEmployeeRelationRows())
            {
                tblEmployeeRow emp = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeRelations.EmployeeID);
                tblEmployeeSchedulingProfileRow empSchedulingProfile = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.FindByEmployeeID(employeeRelations.EmployeeID);
                // An employee without a payroll row gets a new detached row from
                // NewtblEmployeePayrollRow instead of null; that row is not added to the table.
                tblEmployeePayrollRow empPayrollRow = SchedulingData.Instance.ConfigurationData.tblEmployeePayroll.FindByEmployeeID(employeeRelations.EmployeeID) ?? SchedulingData.Instance.ConfigurationData.tblEmployeePayroll.NewtblEmployeePayrollRow();

                // The availability ratio is weekly available hours over the 168 hours of a week,
                // and windows ending at or before their start run past midnight. Example: five
                // rows of 09:00 to 17:00 give 40 / 168, about 0.24, and a row of 22:00 to 06:00
                // counts 8 hours. Employees without availability rows get 1.0.
                double ratioOfAgentOrTeleworkerTimeAvailableToDaysInPeriod = 1.0;
                tblEmployeeAvailabilityRow[] availability = emp.GettblEmployeeAvailabilityRows();
                if (availability.Length > 0)
                {
                    TimeSpan weeklyAvailability = new TimeSpan(0);
                    foreach (tblEmployeeAvailabilityRow empAvailability in availability)
                    {
                        TimeSpan start = empAvailability.StartTimeOfDay;
                        TimeSpan end = empAvailability.EndTimeOfDay;
                        if (end <= start)
                        {
                            end = end.Add(TimeSpan.FromDays(1));
                        }
                        weeklyAvailability = weeklyAvailability + (end - start);
                    }

                    double availablehours = weeklyAvailability.TotalHours;
                    TimeSpan weeklyspan = TimeSpan.FromDays(7);
                    ratioOfAgentOrTeleworkerTimeAvailableToDaysInPeriod = availablehours / weeklyspan.TotalHours;
                }

                m_common.EmployeeSelection.Add(emp, true, empSchedulingProfile, empPayrollRow, ratioOfAgentOrTeleworkerTimeAvailableToDaysInPeriod);

                tblEmployeeSchedulingProfileRow priorityRow = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.FindByEmployeeID(emp.EmployeeID);
                // The priority column holds null when the profile has no priority number.
                object priorityNumber = priorityRow.IsSchedulingPriorityNumberNull() ? null : (object)priorityRow.SchedulingPriorityNumber;

                m_common.SchedulingPriorityNumber.Add(emp.EmployeeID, priorityNumber, emp.Reporting, emp.FullName);

            }
            m_common.LabelSelectedEmployeeCount.Text = string.Format(DialogResources.ScheduleBuilder_SelectedEmployeeCount, m_common.EmployeeSelection.SelectedCount, m_common.EmployeeSelection.Count);
            // Same rule as in updateGroupBoxes: filtering must be active and the schedule needs a
            // queue or queue group.
            m_common.GroupBoxAgentGroupFiltering.Enabled = (m_common.ComboBoxEmployeeRequirements.SelectedIndex != (int)EmployeeRequirementType.EntireWorkforce || m_common.CheckBoxEnableEmployeeFiltering.Checked)
                    && (!schedule.IsQueueIDNull() || !schedule.IsQueueGroupIDNull());

            // Agent groups come from the schedule's queue or, if it has none, from every queue in
            // its queue group. A group reached through several queues is listed once.
            List<tblAgentGroupRow> queueAgGMembers = new List<tblAgentGroupRow>();
            if (!schedule.IsQueueIDNull())
            {
                foreach (tblQueueAgentGroupMembersRow row in SchedulingData.Instance.ACDConfigurationData.tblQueue.FindByPkey(schedule.QueueID).GettblQueueAgentGroupMembersRows())
                {
                    tblAgentGroupRow parentRow = row.tblConfig_AgentGroupRow;
                    if (!queueAgGMembers.Contains(parentRow))
                    {
                        queueAgGMembers.Add(parentRow);
                    }
                }
            }
            else if (!schedule.IsQueueGroupIDNull())
            {
                foreach (tblQueueGroupMembersRow row in SchedulingData.Instance.ACDConfigurationData.tblQueueGroup.FindByPkey(schedule.QueueGroupID).GettblQueueGroupMembersRows())
                {
                    foreach (tblQueueAgentGroupMembersRow nextRow in row.tblQueueRow.GettblQueueAgentGroupMembersRows())
                    {
                        tblAgentGroupRow parentRow = nextRow.tblConfig_AgentGroupRow;
                        if (!queueAgGMembers.Contains(parentRow))
                        {
                            queueAgGMembers.Add(parentRow);
                        }
                    }
                }
            }
            // The list is replaced and every group checked. Each SetItemChecked runs
            // checkedListBoxAgentGroups_ItemCheck, so employees are re-filtered once per group.
            m_common.CheckedListBoxAgentGroups.Items.Clear();
            m_common.CheckedListBoxAgentGroups.Items.AddRange(queueAgGMembers.ToArray());
            for (int i = 0; i < m_common.CheckedListBoxAgentGroups.Items.Count; i++)
            {
                m_common.CheckedListBoxAgentGroups.SetItemChecked(i, true);
            }
        }
        /// <summary>
        /// Rebuilds the shift list from the schedule's business hours. When this option is
        /// unchecked the handler does nothing, because the newly checked option rebuilds the list
        /// itself.
        /// </summary>
        private void radioButtonUseBusinessHours_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_common.RadioButtonUseBusinessHours.Checked)
                return;
            Guid scheduleID = (Guid)m_common.ComboBoxSchedule.SelectedValue;
            tblScheduleRow schedule = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            tblScheduleBusinessHoursRow[] businessHours = schedule.GettblScheduleBusinessHoursRows();
            List<TimeSpan[]> operatingHours = new List<TimeSpan[]>();
            for(int i = 0; i < businessHours.Length; ++i)
            {
                tblScheduleBusinessHoursRow row = businessHours[i];
                // Each row is moved to day-relative time by removing the whole days of its start,
                // and the end loses the same number of days, so hours crossing midnight end above
                // 24 h. Example: start at 1 day 22:00 and end at 2 days 06:00 gives 22:00 to
                // 30:00.
                TimeSpan start = row.StartOffset.Subtract(TimeSpan.FromDays(row.StartOffset.Days));
                TimeSpan end = row.EndOffSet.Subtract(TimeSpan.FromDays(row.StartOffset.Days));
                bool inserted = false;
                // Merges the span into operatingHours, which stays sorted by start with no
                // overlaps, scanning back from the last span. A span that already covers the new
                // one drops it; an overlapping span is removed and absorbed while the scan goes
                // on; the first span ending before it gets it inserted right after. Example: 09:00
                // to 12:00, then 11:00 to 17:00, become one span from 09:00 to 17:00.
                for(int j = operatingHours.Count - 1; j > -1; --j)
                {
                    TimeSpan[] hours = operatingHours[j];
                    if(hours[0] <= start && hours[1] >= end)
                    {
                        inserted = true;
                        break;
                    }
                    else if(start <= hours[1] && end >= hours[0])
                    {
                        operatingHours.RemoveAt(j);
                        start = hours[0] < start ? hours[0] : start;
                        end = hours[1] > end ? hours[1] : end;
                    }
                    else if(hours[1] < start)
                    {
                        operatingHours.Insert(j + 1, new TimeSpan[] { start, end });
                        inserted = true;
                        break;
                    }
                }
                // Reached when the list is empty, when every span was merged into this one, or
                // when all remaining spans lie after it; the span then goes to the front.
                if(!inserted)
                {
                    operatingHours.Insert(0, new TimeSpan[] { start, end });
                }
            }
            m_common.ShiftSelection.Clear();
            foreach (tblScheduleShiftTypeRelationRow shiftTypeRelation in schedule.GettblScheduleShiftTypeRelationRows())
            {
                tblShiftTypeRow shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftTypeRelation.ShiftTypeID);
                TimeSpan shiftDuration = shiftType.IsFixed ? shiftType.TypicalDuration : shiftType.MinimumDuration;
                TimeSpan startTime = shiftType.MinimumStartTime;
                TimeSpan endTime = shiftType.IsFixed ? shiftType.MinimumStartTime : shiftType.MaximumStartTime;
                foreach (TimeSpan[] span in operatingHours)
                {
                    // A span of a full day accepts every shift type. A shift type is added once,
                    // for the first span that fits it.
                    if(span[1] - span[0] == TimeSpan.FromDays(1))
                    {
                        m_common.ShiftSelection.Add(shiftType.ShiftTypeID, true, shiftType.DisplayName, shiftType.IsFixed);
                        break;
                    }
                    else if(span[1] < startTime)
                    {
                        // A span that ends before the shift's earliest start cannot hold it, so
                        // the next span is tried.
                        continue;
                    }
                    else if (span[0] <= startTime && startTime <= span[1] && startTime.Add(shiftDuration) <= span[1])
                    {
                        // These are the same two fit tests as in the custom-time handler, applied
                        // to each span in turn.
                        m_common.ShiftSelection.Add(shiftType.ShiftTypeID, true, shiftType.DisplayName, shiftType.IsFixed);
                        break;
                    }
                    else if (startTime <= span[0] && span[0] <= endTime && span[0].Add(shiftDuration) <= span[1])
                    {
                        m_common.ShiftSelection.Add(shiftType.ShiftTypeID, true, shiftType.DisplayName, shiftType.IsFixed);
                        break;
                    }
                }
            }
            OnScheduleCanBeBuilt();
        }

        /// <summary>
        /// A click in column 1 commits the edit to the grid and then to the bound row straight
        /// away. The table's RowChanged therefore fires at the click, not when the cell loses
        /// focus.
        /// </summary>
        private void dataGridViewSelectedShiftTypes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                m_common.DataGridViewSelectedShiftType.EndEdit();
                DataRowView view = (m_common.DataGridViewSelectedShiftType.Rows[e.RowIndex].DataBoundItem as DataRowView);
                if (view != null)
                    view.EndEdit();
            }
        }
        /// <summary>
        /// Same immediate commit as for shift types, for the break grid.
        /// </summary>
        private void dataGridViewSelectedBreakTypes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                m_common.DataGridViewSelectedBreakType.EndEdit();
                (m_common.DataGridViewSelectedBreakType.Rows[e.RowIndex].DataBoundItem as DataRowView).EndEdit();
            }
        }

        private void DataGridViewSelectedFixedJobType_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                m_common.DataGridViewSelectedFixedJobType.EndEdit();
                (m_common.DataGridViewSelectedFixedJobType.Rows[e.RowIndex].DataBoundItem as DataRowView).EndEdit();
            }
        }
        /// <summary>
        /// Only edits of existing rows trigger a recheck here. Rows added by FillBreakSelection are
        /// followed by one recheck at its end, and clears recheck through TableCleared.
        /// </summary>
        private void m_breakTypeSelectionDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change)
            {
                OnScheduleCanBeBuilt();
            }
        }
        private void m_breakTypeSelectionDataTable_TableCleared(object sender, DataTableClearEventArgs e)
        {
            OnScheduleCanBeBuilt();
        }
        private void m_fixedJobTypeSelectionDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change)
            {
                OnScheduleCanBeBuilt();
            }
        }
        private void m_fixedJobTypeSelectionDataTable_TableCleared(object sender, DataTableClearEventArgs e)
        {
            OnScheduleCanBeBuilt();
        }
        /// <summary>
        /// Shift rows also react to adds and deletes, because any change to the shift list changes
        /// which breaks and fixed jobs belong to the checked shifts.
        /// </summary>
        private void m_shiftTypeSelectionDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete)
            {
                FillBreakSelection();
                FillJobSelection();
                OnScheduleCanBeBuilt();
            }
        }
        private void m_shiftTypeSelectionDataTable_TableCleared(object sender, DataTableClearEventArgs e)
        {
            FillBreakSelection();
            FillJobSelection();
            OnScheduleCanBeBuilt();
        }

        /// <summary>
        /// Clears the break list and, while break scheduling is on, adds each break type related to
        /// at least one checked shift type, already checked. Example: shift types A and B are
        /// checked and break X is linked only to B, so X is listed once; the inner loop stops at
        /// the first matching shift type.
        /// </summary>
        internal void FillBreakSelection()
        {
            m_common.BreakSelection.Clear();
            if (!m_common.CheckBoxScheduleBreaks.Checked)
                return;
            List<Guid> selectedShiftTypes = m_common.ShiftSelection.GetSelectedElements();
            foreach (tblBreakTypeRow breakType in SchedulingData.Instance.ConfigurationData.tblBreakType)
            {
                foreach (Guid shiftTypeID in selectedShiftTypes)
                {
                    if (SchedulingData.Instance.ConfigurationData.tblShiftTypeBreakTypeRelation.FindByShiftTypeIDBreakTypeID(shiftTypeID, breakType.BreakTypeID) != null)
                    {
                        m_common.BreakSelection.Add(breakType.BreakTypeID, true, breakType.DisplayName, breakType.IsFixed);
                        break;
                    }
                }
            }
            OnScheduleCanBeBuilt();
        }
        /// <summary>
        /// The note is shown when breaks or jobs are scheduled without shifts.
        /// </summary>
        internal void SetVisibleSelectedShiftWarning()
        {
            if (!m_common.CheckBoxScheduleShifts.Checked && (m_common.CheckBoxScheduleBreaks.Checked                      || m_common.CheckBoxScheduleJobs.Checked))
                m_common.LabelUncheckedShiftNote.Visible = true;
            else
                m_common.LabelUncheckedShiftNote.Visible = false;
        }

        /// <summary>
        /// Works like FillBreakSelection, but for job types, and only for fixed ones.
        /// </summary>
        private void FillJobSelection()
        {
            m_common.FixedJobSelection.Clear();
            if (!m_common.CheckBoxScheduleJobs.Checked)
                return;            
            List<Guid> selectedShiftTypes = m_common.ShiftSelection.GetSelectedElements();
            foreach (tblJobTypeRow jobType in SchedulingData.Instance.ConfigurationData.tblJobType)
            {
                if (jobType.IsFixed)
                {
                    foreach (Guid shiftTypeID in selectedShiftTypes)
                    {
                        if (SchedulingData.Instance.ConfigurationData.tblShiftTypeJobTypeRelation.FindByShiftTypeIDJobTypeID(shiftTypeID, jobType.JobTypeID) != null)
                        {
                            m_common.FixedJobSelection.Add(jobType.JobTypeID, true, jobType.DisplayName);
                            break;
                        }
                    }
                }
            }
            OnScheduleCanBeBuilt();
        }

        /// <summary>
        /// Resets every filter to neutral: all agent groups checked, no skill checked and an empty
        /// name. The handlers are detached meanwhile, so filterEmployees does not run and the
        /// employee check marks stay untouched.
        /// </summary>
        private void ClearFilterSelections()
        {
            m_common.CheckedListBoxAgentGroups.ItemCheck -= new ItemCheckEventHandler(checkedListBoxAgentGroups_ItemCheck);
            m_common.CheckedListBoxAgentGroups.SelectedIndex = -1;
            for (int i = 0; i < m_common.CheckedListBoxAgentGroups.Items.Count; ++i)
                m_common.CheckedListBoxAgentGroups.SetItemChecked(i, true);
            m_common.CheckedListBoxAgentGroups.ItemCheck += new ItemCheckEventHandler(checkedListBoxAgentGroups_ItemCheck);
            m_common.CheckedListBoxSkillTypes.ItemCheck -= new ItemCheckEventHandler(checkedListBoxSkillTypes_ItemCheck);
            m_common.CheckedListBoxSkillTypes.SelectedIndex = -1;
            // CheckedIndices shrinks with each uncheck, so the loop takes the count once and
            // always unchecks the first checked index. Example: checked indices 2, 5 and 7 take
            // three passes, unchecking 2, then 5, then 7.
            for (int i = 0, buffer = m_common.CheckedListBoxSkillTypes.CheckedIndices.Count; i < buffer; ++i)
                m_common.CheckedListBoxSkillTypes.SetItemChecked(m_common.CheckedListBoxSkillTypes.CheckedIndices[0], false);
            m_common.CheckedListBoxSkillTypes.ItemCheck += new ItemCheckEventHandler(checkedListBoxSkillTypes_ItemCheck);
            m_common.TextBoxNameFilter.TextChanged -= new EventHandler(textBoxNameFilter_TextChanged);
            m_common.TextBoxNameFilter.Text = "";
            m_common.TextBoxNameFilter.TextChanged += new EventHandler(textBoxNameFilter_TextChanged);
        }

        /// <summary>
        /// A direct click on an employee's checkbox first puts the filter controls back to neutral
        /// without re-filtering, then commits the click to the row as the other grids do.
        /// </summary>
        private void dataGridViewSelectedEmployees_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1)
                return;
            ClearFilterSelections();
            m_common.DataGridViewSelectedEmployees.EndEdit();
            DataRowView dataRowView = m_common.DataGridViewSelectedEmployees.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (dataRowView != null)
                dataRowView.EndEdit();
        }
        /// <summary>
        /// Keeps the priority table equal to the set of checked employees. Checking an employee
        /// adds a row with the profile's priority or null, unless a row already exists; unchecking
        /// deletes the row if one is found. Rows.Find requires EmployeeID to be the priority
        /// table's primary key. The count label and the build check are refreshed for every change.
        /// </summary>
        private void m_employeeSelectionDataTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action != DataRowAction.Change)
                return;

            if ((bool)e.Row["IsSelected"])
            {
                if (m_common.SchedulingPriorityNumber.Table.Rows.Find(e.Row["EmployeeID"]) == null)
                {
                    tblEmployeeSchedulingProfileRow row = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.FindByEmployeeID((Guid)e.Row["EmployeeID"]);
                    object priorityNumber = row.IsSchedulingPriorityNumberNull() ? null : (object)row.SchedulingPriorityNumber;
                    m_common.SchedulingPriorityNumber.Add((Guid)e.Row["EmployeeID"], priorityNumber, e.Row["Reporting"] as string, e.Row["FullName"] as string);
                }
            }
            else
            {
                DataRow row = m_common.SchedulingPriorityNumber.Table.Rows.Find(e.Row["EmployeeID"]);
                if (row != null)
                    row.Delete();
            }
        
            m_common.LabelSelectedEmployeeCount.Text = string.Format(DialogResources.ScheduleBuilder_SelectedEmployeeCount, m_common.EmployeeSelection.SelectedCount, m_common.EmployeeSelection.Count);
            OnScheduleCanBeBuilt();
        }

        /// <summary>
        /// Every existing-shift option follows this box, both its checked state and whether it is
        /// enabled.
        /// </summary>
        private void checkBoxCountExistingShifts_CheckedChanged(object sender, EventArgs e)
        {
            m_common.CheckBoxAlterExistingUnlockedShifts.Checked = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxAlterExistingUnlockedShifts.Enabled = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxAlterExistingLockedShifts.Checked = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxAlterExistingLockedShifts.Enabled = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertBreaksOnExistingUnlockedShifts.Checked = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertBreaksOnExistingUnlockedShifts.Enabled = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertBreaksOnExistingLockedShifts.Checked = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertBreaksOnExistingLockedShifts.Enabled = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts.Checked = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts.Enabled = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertFixedJobsOnExistingLockedFixedShifts.Checked = m_common.CheckBoxCountExistingShifts.Checked;
            m_common.CheckBoxInsertFixedJobsOnExistingLockedFixedShifts.Enabled = m_common.CheckBoxCountExistingShifts.Checked;
        }
        private void buttonSelectAllAgentGroups_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_common.CheckedListBoxAgentGroups.Items.Count; ++i)
                m_common.CheckedListBoxAgentGroups.SetItemChecked(i, true);
        }
        private void buttonClearAllAgentGroups_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_common.CheckedListBoxAgentGroups.Items.Count; ++i)
                m_common.CheckedListBoxAgentGroups.SetItemChecked(i, false);
        }
        private void buttonSelectAllSkills_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_common.CheckedListBoxSkillTypes.Items.Count; ++i)
                m_common.CheckedListBoxSkillTypes.SetItemChecked(i, true);
        }
        private void buttonClearAllSkills_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_common.CheckedListBoxSkillTypes.Items.Count; ++i)
                m_common.CheckedListBoxSkillTypes.SetItemChecked(i, false);
        }

        /// <summary>
        /// Shows the agent group's Name in the checked list.
        /// </summary>
        private static void checkedListBoxAgentGroups_Format(object sender, ListControlConvertEventArgs e)
        {
            tblAgentGroupRow agentGroup = e.ListItem as tblAgentGroupRow;
            e.Value = agentGroup.Name;
        }
        /// <summary>
        /// ItemCheck runs before the check state changes, so the item's new state is passed to
        /// filterEmployees as an override.
        /// </summary>
        private void checkedListBoxAgentGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            filterEmployees(e.Index, e.NewValue == CheckState.Checked, -1, false);
        }
        private static void checkedListBoxSkillTypes_Format(object sender, ListControlConvertEventArgs e)
        {
            tblSkillTypeRow skillType = e.ListItem as tblSkillTypeRow;
            e.Value = skillType.DisplayName;
        }
        private void checkedListBoxSkillTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // CheckedIndices still holds the old state during ItemCheck, so one is added or
            // subtracted to get the count after this change. Example: one skill checked and now
            // being unchecked gives 1 - 1 = 0, which disables the comparator and the level.
            int checkMalus = e.NewValue == CheckState.Checked ? 1 : -1;
            m_common.ComboBoxSkillComparer.Enabled = (m_common.CheckedListBoxSkillTypes.CheckedIndices.Count + checkMalus) > 0;
            m_common.NumericUpDownSkillLevel.Enabled = (m_common.CheckedListBoxSkillTypes.CheckedIndices.Count + checkMalus) > 0;
            filterEmployees(-1, false, e.Index, e.NewValue == CheckState.Checked);
        }
        private void comboBoxSkillComparer_SelectedIndexChanged(object sender, EventArgs e)
        {
            filterEmployees();
        }
        private void numericUpDownSkillLevel_ValueChanged(object sender, EventArgs e)
        {
            filterEmployees();
        }
        private void textBoxNameFilter_TextChanged(object sender, EventArgs e)
        {
            filterEmployees();
        }
        private void buttonSelectAllBreakTypes_Click(object sender, EventArgs e)
        {
            m_common.BreakSelection.SetAllSelected(true);
        }
        private void buttonClearAllBreakTypes_Click(object sender, EventArgs e)
        {
            m_common.BreakSelection.SetAllSelected(false);
        }
        private void buttonSelectAllFixedJobTypes_Click(object sender, EventArgs e)
        {
            m_common.FixedJobSelection.SetAllSelected(true);
        }
        private void buttonClearAllFixedJobTypes_Click(object sender, EventArgs e)
        {
            m_common.FixedJobSelection.SetAllSelected(false);
        }
        private void buttonSelectAllEmployees_Click(object sender, EventArgs e)
        {
            m_common.EmployeeSelection.SetAllSelected(true);
        }
        private void buttonClearAllEmployees_Click(object sender, EventArgs e)
        {
            m_common.EmployeeSelection.SetAllSelected(false);
        }
        private void buttonSelectEmployees_Click(object sender, EventArgs e)
        {
            SelectOrClearEmployeeInGridView(true);
        }
        private void buttonClearEmployees_Click(object sender, EventArgs e)
        {
            SelectOrClearEmployeeInGridView(false);
        }
        /// <summary>
        /// Sets or clears every employee that has at least one selected cell; a row with several
        /// selected cells is handled once per cell, with the same result.
        /// </summary>
        private void SelectOrClearEmployeeInGridView(bool set)
        {
            foreach (object selectedCell in m_common.DataGridViewSelectedEmployees.SelectedCells)
            {
                DataRow row = ((DataRowView)((DataGridViewCell)selectedCell).OwningRow.DataBoundItem).Row;
                m_common.EmployeeSelection.SetSelected(row, set);
            }
        }
        /// <summary>
        /// Pushes an edited priority into the employee's scheduling profile. ColumnChanged fires
        /// for every column, so changes to other columns are ignored.
        /// </summary>
        private void m_schedulingPriorityNumberDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName != PriorityColumns.c_ColumnPriority)
                return;

            tblEmployeeSchedulingProfileRow row = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.FindByEmployeeID((Guid)e.Row[PriorityColumns.c_ColumnEmployeeID]);
            // A null or DBNull value clears the profile's priority; for
            // any other value, the new priority is also copied into the employee table so its sort
            // order stays current.
            if (e.ProposedValue != null && e.ProposedValue != DBNull.Value)
            {
                row.SchedulingPriorityNumber = (int)e.ProposedValue;

                //Without this if the grid view is sorted by this setting it will not resort the grid until
                //the EmployeeSelectionDataTable is modified (ie another employees record is changed)
                m_common.EmployeeSelection.Table.RowChanged -= new DataRowChangeEventHandler(m_employeeSelectionDataTable_RowChanged);
                // The employee table's listeners are removed around this write, so copying the
                // priority is not handled as a selection change.
                m_common.EmployeeSelection.UnhookTableListener();
                m_common.EmployeeSelection.Table.Rows.Find(e.Row[PriorityColumns.c_ColumnEmployeeID])[PriorityColumns.c_ColumnPriority] = e.ProposedValue;
                m_common.EmployeeSelection.HookTableListener();
                m_common.EmployeeSelection.Table.RowChanged += new DataRowChangeEventHandler(m_employeeSelectionDataTable_RowChanged);
            }
            else
            {
                row.SetSchedulingPriorityNumberNull();
            }

        }

        /// <summary>
        /// The sort controls follow the checkbox. The add, remove and move buttons also need a
        /// suitable selection: moving up needs an item below the top, and moving down needs one
        /// above the bottom.
        /// </summary>
        private void checkBoxUseEmployeeSorting_CheckedChanged(object sender, EventArgs e)
        {
            m_common.ListBoxAvailableSorting.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked;
            m_common.ListBoxAssignedSorting.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked;
            m_common.ButtonAddSorting.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAvailableSorting.SelectedIndex > -1;
            m_common.ButtonRemoveSorting.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAssignedSorting.SelectedIndex > -1;
            m_common.ButtonMoveSortOptionUp.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAssignedSorting.SelectedIndex > 0;
            m_common.ButtonMoveSortOptionDown.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAssignedSorting.SelectedIndex > -1 &&
                m_common.ListBoxAssignedSorting.SelectedIndex < (m_common.ListBoxAssignedSorting.Items.Count - 1);
        }

        private void listBoxAvailableSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_common.ButtonAddSorting.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAvailableSorting.SelectedIndex > -1;
        }

        /// <summary>
        /// Moves a key from the available list to the assigned list, and also removes its opposite
        /// from the available list, so one attribute cannot be sorted both ways. Example: adding
        /// Salary Highest takes both salary entries out of the available list.
        /// </summary>
        internal void AddToAssignedSorting(string selectedItem)
        {
            m_common.ListBoxAvailableSorting.Items.Remove(selectedItem);
            if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityHighest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityLowest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityLowest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityHighest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_SalaryLowest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryLowest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityLowest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityLowest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberHighest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberLowest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberLowest)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberHighest);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_FullTimeFirst)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst);
            }
            else if (selectedItem == DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst)
            {
                m_common.ListBoxAvailableSorting.Items.Remove(DialogResources.ScheduleBuilder_EmployeeSorting_FullTimeFirst);
            }
            m_common.ListBoxAssignedSorting.Items.Add(selectedItem);
        }

        private void buttonAddSorting_Click(object sender, EventArgs e)
        {
            string selectedItem = m_common.ListBoxAvailableSorting.SelectedItem as string;
            AddToAssignedSorting(selectedItem);
        }

        private void listBoxAssignedSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_common.ButtonRemoveSorting.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAssignedSorting.SelectedIndex > -1;
            m_common.ButtonMoveSortOptionUp.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAssignedSorting.SelectedIndex > 0;
            m_common.ButtonMoveSortOptionDown.Enabled = m_common.CheckBoxUseEmployeeSorting.Checked && m_common.ListBoxAssignedSorting.SelectedIndex > -1 &&
                m_common.ListBoxAssignedSorting.SelectedIndex < (m_common.ListBoxAssignedSorting.Items.Count - 1);
        }

        /// <summary>
        /// Puts the removed key's pair back into the available list at its original position
        /// relative to the other pairs. Seniority goes at the top, salary after seniority,
        /// availability after those, personal priority before the full-time and part-time pair, and
        /// that pair at the end.
        /// </summary>
        private void buttonRemoveSorting_Click(object sender, EventArgs e)
        {
            string removedItem = m_common.ListBoxAssignedSorting.SelectedItem as string;
            m_common.ListBoxAssignedSorting.Items.Remove(removedItem);
            if (removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest || removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityLowest)
            {
                m_common.ListBoxAvailableSorting.Items.Insert(0, DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest);
                m_common.ListBoxAvailableSorting.Items.Insert(1, DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityLowest);
            }
            else if (removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest || removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryLowest)
            {
                int index = 0;
                if (m_common.ListBoxAvailableSorting.Items.Count > 0 && (string)m_common.ListBoxAvailableSorting.Items[0] == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest)
                    index = 2;
                m_common.ListBoxAvailableSorting.Items.Insert(index, DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest);
                m_common.ListBoxAvailableSorting.Items.Insert(index + 1, DialogResources.ScheduleBuilder_EmployeeSorting_SalaryLowest);
            }
            else if (removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityHighest || removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityLowest)
            {
                // Example: the available list starts with the seniority pair and then the salary
                // pair, so item 2 is Salary Highest and the availability pair goes in at index 4.
                int availHighestIndex = 0;
                if (m_common.ListBoxAvailableSorting.Items.Count > 0 && (string)m_common.ListBoxAvailableSorting.Items[0] == DialogResources.ScheduleBuilder_EmployeeSorting_SeniorityHighest)
                {
                    if (m_common.ListBoxAvailableSorting.Items.Count > 2 && (string)m_common.ListBoxAvailableSorting.Items[2] == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest)
                        availHighestIndex = 4;
                    else
                        availHighestIndex = 2;
                }
                else if (m_common.ListBoxAvailableSorting.Items.Count > 0 && (string)m_common.ListBoxAvailableSorting.Items[0] == DialogResources.ScheduleBuilder_EmployeeSorting_SalaryHighest)
                {
                    availHighestIndex = 2;
                }
                m_common.ListBoxAvailableSorting.Items.Insert(availHighestIndex, DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityHighest);
                m_common.ListBoxAvailableSorting.Items.Insert(availHighestIndex + 1, DialogResources.ScheduleBuilder_EmployeeSorting_AvailabilityLowest);
            }
            else if (removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberHighest || removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberLowest)
            {
                int index = m_common.ListBoxAvailableSorting.Items.Count;
                // If the last item is "Part-Time First" then we want to insert before the full-time/part-time pair
                if (m_common.ListBoxAvailableSorting.Items.Count > 0 && (string)m_common.ListBoxAvailableSorting.Items[m_common.ListBoxAvailableSorting.Items.Count - 1] == DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst)
                    index = m_common.ListBoxAvailableSorting.Items.Count - 2;
                m_common.ListBoxAvailableSorting.Items.Insert(index, DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberHighest);
                m_common.ListBoxAvailableSorting.Items.Insert(index + 1, DialogResources.ScheduleBuilder_EmployeeSorting_PersonalPriorityNumberLowest);
            }
            else if (removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_FullTimeFirst || removedItem == DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst)
            {
                m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_FullTimeFirst);
                m_common.ListBoxAvailableSorting.Items.Add(DialogResources.ScheduleBuilder_EmployeeSorting_PartTimeFirst);
            }
        }

        /// <summary>
        /// Moves the selected key up one place by removing and reinserting it, then selects it
        /// again. The button is enabled only when the key is not first.
        /// </summary>
        private void buttonMoveSortOptionUp_Click(object sender, EventArgs e)
        {
            string selectedItem = m_common.ListBoxAssignedSorting.SelectedItem as string;
            int index = m_common.ListBoxAssignedSorting.SelectedIndex;
            m_common.ListBoxAssignedSorting.Items.Remove(selectedItem);
            m_common.ListBoxAssignedSorting.Items.Insert(index - 1, selectedItem);
            m_common.ListBoxAssignedSorting.SelectedIndex = index - 1;
        }

         /// <summary>
         /// Mirror of moving up; the button is enabled only when the key is not last.
         /// </summary>
         private void buttonMoveSortOptionDown_Click(object sender, EventArgs e)
        {
            string selectedItem = m_common.ListBoxAssignedSorting.SelectedItem as string;
            int index = m_common.ListBoxAssignedSorting.SelectedIndex;
            m_common.ListBoxAssignedSorting.Items.Remove(selectedItem);
            m_common.ListBoxAssignedSorting.Items.Insert(index + 1, selectedItem);
            m_common.ListBoxAssignedSorting.SelectedIndex = index + 1;
        }

        /// <summary>
        /// Owner-draws the assigned keys with their 1-based position, so the list reads "1. …", "2.
        /// …" in sort priority.
        /// </summary>
        private void listBoxAssignedSorting_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Make sure we have a valid index and a graphics object before
            // drawing the item.
            if (e.Index > -1)
            {
                using (SolidBrush br = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(
                        String.Format("{0}. {1}", e.Index + 1, m_common.ListBoxAssignedSorting.Items[e.Index]),
                        e.Font, br, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Re-filters with no check change pending.
        /// </summary>
        private void filterEmployees()
        {
            filterEmployees(-1, false, -1, false);
        }
        /// <summary>
        /// Recomputes the checked employees as the intersection of a name filter, an agent-group
        /// filter and a skill filter. The override arguments give the new state of a list item
        /// whose ItemCheck is in progress, with index -1 meaning none, because CheckedIndices does
        /// not show that state yet. All id lists are kept sorted, so BinarySearch serves for
        /// lookups and insert positions; at the end IsSelected is written only where it differs.
        /// </summary>
        private void filterEmployees(int agentGroupOverrideIndex, bool agentGroupValueOverride, int skillTypeOverrideIndex, bool skillTypeValueOverride)
        {
            List<Guid> selectedEmployees = new List<Guid>();
            for (int i = 0; i < m_common.EmployeeSelection.Count; ++i)
            {
                DataRow row = m_common.EmployeeSelection.Table.Rows[i];
                if (((string)row["FullName"]).ToLower().Contains(m_common.TextBoxNameFilter.Text.ToLower()))
                {
                    // The name test is a case-insensitive substring match. BinarySearch returns
                    // the bitwise complement of the insert position when the id is absent, so
                    // ~index keeps the list sorted.
                    int index = selectedEmployees.BinarySearch((Guid)row["EmployeeID"]);
                    selectedEmployees.Insert(~index, (Guid) row["EmployeeID"]);
                }
            }
            // Counts the checked agent groups, adjusted for a pending check.
            int count = m_common.CheckedListBoxAgentGroups.CheckedIndices.Count;
            if (agentGroupOverrideIndex > -1)
                count += (agentGroupValueOverride ? 1 : -1);
            // With at least one group checked, only employees that passed the name filter and
            // belong to a checked group remain. Members are mapped through their agent row to an
            // employee row, and agents without one are skipped.
            if (count > 0)
            {
                List<Guid> agentGroupEmployees = new List<Guid>();
                for (int i = 0; i < m_common.CheckedListBoxAgentGroups.Items.Count; ++i)
                {
                    if ((agentGroupOverrideIndex == i && agentGroupValueOverride == true) || (agentGroupOverrideIndex != i && m_common.CheckedListBoxAgentGroups.CheckedIndices.Contains(i)))
                    {
                        foreach (tblAgentGroupMembersRow agentGroupMembersRow in (m_common.CheckedListBoxAgentGroups.Items[i] as tblAgentGroupRow).GettblAgentGroupMembersRows())
                        {
                            ACDConfigurationData.tblEmployeeRow employeeRow = agentGroupMembersRow.tblConfig_AgentRow.tblEmployeeRow;
                            if (employeeRow != null)
                            {
                                Guid employeeId = employeeRow.Pkey;
                                if (selectedEmployees.BinarySearch(employeeId) > -1)
                                {
                                    int index = agentGroupEmployees.BinarySearch(employeeId);
                                    if (index < 0)
                                    {
                                        agentGroupEmployees.Insert(~index, employeeId);
                                    }
                                }
                            }
                        }
                    }
                }
                selectedEmployees = agentGroupEmployees;
            }
            else if (m_common.CheckedListBoxAgentGroups.Items.Count > 0)
            {
                // No group checked while groups exist means no employee passes; a schedule with no
                // agent groups in the list skips this filter.
                selectedEmployees = new List<Guid>();
            }
            count = m_common.CheckedListBoxSkillTypes.CheckedIndices.Count;
            if (skillTypeOverrideIndex > -1)
                count += (skillTypeValueOverride ? 1 : -1);
            // With skills checked, an employee stays if it passed the earlier filters and its
            // level for at least one checked skill satisfies the comparator. Example: Greater than
            // 2 with skills X and Y checked and levels X 1, Y 3: the employee is kept through Y.
            if (count > 0)
            {
                List<Guid> skillTypeEmployees = new List<Guid>();
                for (int i = 0; i < m_common.CheckedListBoxSkillTypes.Items.Count; ++i)
                {
                    if ((skillTypeOverrideIndex == i && skillTypeValueOverride != false) || (skillTypeOverrideIndex != i && m_common.CheckedListBoxSkillTypes.CheckedIndices.Contains(i)))
                    {
                        tblSkillTypeRow skillType = m_common.CheckedListBoxSkillTypes.Items[i] as tblSkillTypeRow;
                        string filter = new System.Text.StringBuilder("SkillTypeID = '")
                            .Append(skillType.SkillTypeID.ToString()).Append("'").ToString();
                        // Rows for the skill come from m_empSkillTable, which has a row for every
                        // employee, with level 0 where the employee lacks the skill.
                        foreach (tblEmployeeSkillTypeRelationRow empAgRow in m_empSkillTable.Select(filter) as tblEmployeeSkillTypeRelationRow[])
                        {
                            bool inserting = false;
                            switch ((SkillCompareOperators)m_common.ComboBoxSkillComparer.SelectedIndex)
                            {
                                case SkillCompareOperators.Equals:
                                    inserting = (decimal)empAgRow.EmployeeSkillLevel == m_common.NumericUpDownSkillLevel.Value;
                                    break;
                                case SkillCompareOperators.GreaterThan:
                                    inserting = (decimal)empAgRow.EmployeeSkillLevel > m_common.NumericUpDownSkillLevel.Value;
                                    break;
                                case SkillCompareOperators.GreaterThanOrEquals:
                                    inserting = (decimal)empAgRow.EmployeeSkillLevel >= m_common.NumericUpDownSkillLevel.Value;
                                    break;
                                case SkillCompareOperators.LessThan:
                                    inserting = (decimal)empAgRow.EmployeeSkillLevel < m_common.NumericUpDownSkillLevel.Value;
                                    break;
                                case SkillCompareOperators.LessThanOrEquals:
                                    inserting = (decimal)empAgRow.EmployeeSkillLevel <= m_common.NumericUpDownSkillLevel.Value;
                                    break;
                            }
                            if (inserting
                                && (selectedEmployees.BinarySearch(empAgRow.EmployeeID) > -1))
                            {
                                int index = skillTypeEmployees.BinarySearch(empAgRow.EmployeeID);
                                // ~index is at least 0 only when the id is absent, so each
                                // employee is inserted once even if several skills match.
                                if (~index > -1)
                                {
                                    skillTypeEmployees.Insert(~index, empAgRow.EmployeeID);
                                }
                            }
                        }
                    }
                }
                selectedEmployees = skillTypeEmployees;
            }
            // Writing only the rows that differ limits RowChanged, and with it the priority-table
            // updates, to employees whose state actually changes.
            for (int i = 0; i < m_common.EmployeeSelection.Count; ++i)
            {
                DataRow row = m_common.EmployeeSelection.Table.Rows[i];
                Guid empID = (Guid)row["EmployeeID"];
                bool employeeSelected = (bool)row["IsSelected"];
                bool containsEmployee = selectedEmployees.BinarySearch(empID) > -1;
                if (containsEmployee != employeeSelected)
                    row["IsSelected"] = containsEmployee;
            }

        }
    
        private void CheckBoxOptimize_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = (m_common.CheckBoxOptimizeBreaks.Checked || m_common.CheckBoxOptimizeShiftPlacement.Checked || m_common.CheckBoxOptimizeShiftSize.Checked);
            ((Control)m_common.TrackBarExNumberOfOptimizationIteration).Enabled = enabled;
        }
    }
}

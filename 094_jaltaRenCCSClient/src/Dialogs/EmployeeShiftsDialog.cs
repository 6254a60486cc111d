/*
 * Lets the user pick several employees at once and set, for each shift type and day of the week,
 * whether they are assigned to it. All edits go into a private copy of the shared configuration,
 * and only the changed employee-shift relation rows are sent back. The constructor starts a server
 * update and builds two grid tables from the copy: one of shift types with day columns, one of
 * employees. Each change of employee selection first writes the shift grid's values into the copy
 * for the previous selection, then rebuilds the grid's three-state checkboxes for the new one. OK
 * sends the changes on a background thread; Cancel, or OK with no changes, cancels the server
 * update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Provides the ability to assign shifts to employees en-mass
    /// instead of requiring to do it on a individual basis
    /// </summary>
    public class EmployeeShiftsDialog : Form
    {
        /// <summary>
        /// Working copy of the shared configuration that all edits go to. It stays null when there
        /// are no employees or no schedules, which makes Changes return null and stops
        /// populateEmployees early.
        /// </summary>
        private ConfigurationData m_localConfig;
        /// <summary>
        /// Rows shown in the employee grid, rebuilt by populateEmployees whenever the schedule
        /// filter changes.
        /// </summary>
        private DataTable m_employeeTable;
        /// <summary>
        /// Rows shown in the shift grid. The column order is relied on: ordinals 0 to 6 are Sunday
        /// to Saturday and are used directly as the day-of-week byte.
        /// </summary>
        private DataTable m_shiftsTable;
        /// <summary>
        /// Employees whose relations the shift grid currently shows. It is null until the first
        /// selection change, and saveEmployeeShiftRelations skips all work while it is null.
        /// </summary>
        private Guid[] m_selectedEmployees;
        /// <summary>
        /// Shift types of the working copy sorted by DisplayName, reused as the source each time
        /// adjustShiftRows rebuilds the shift table.
        /// </summary>
        private DataView m_shiftsView;

        /// <summary>
        /// Begins an employee-configuration server update before anything else, so every exit path
        /// (OK with changes, OK without, Cancel) must end or cancel it.
        /// </summary>
        public EmployeeShiftsDialog()
        {
            InitializeComponent();

            //start the data update
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.EmployeeConfiguration);

            //make sure we have employees and schedules
            if (SchedulingData.Instance.ConfigurationData.tblEmployee.Count > 0 &&
                SchedulingData.Instance.ConfigurationData.tblSchedule.Count > 0)
            {
                // Edits are made on this copy so the shared data is untouched until the changes
                // are sent.
                m_localConfig = SchedulingData.Instance.ConfigurationData.Copy() as ConfigurationData;

                //create the shifts table
                m_shiftsTable = new DataTable("ShiftTypes");
                // Day columns must be added first and in this order: adjustShiftRows and
                // saveEmployeeShiftRelations index them 0 to 6 as the day of week, and the
                // day-cell handler maps the focused column's visible index minus one onto the same
                // ordinals.
                m_shiftsTable.Columns.Add("Sunday", typeof(bool));
                m_shiftsTable.Columns.Add("Monday", typeof(bool));
                m_shiftsTable.Columns.Add("Tuesday", typeof(bool));
                m_shiftsTable.Columns.Add("Wednesday", typeof(bool));
                m_shiftsTable.Columns.Add("Thursday", typeof(bool));
                m_shiftsTable.Columns.Add("Friday", typeof(bool));
                m_shiftsTable.Columns.Add("Saturday", typeof(bool));
                // Summary column whose value is three-state: true for every day, DBNull for Monday
                // to Friday, false otherwise.
                m_shiftsTable.Columns.Add("AllDays", typeof(bool));
                m_shiftsTable.Columns.Add("ShiftTypeID", typeof(Guid));
                m_shiftsTable.Columns.Add("DisplayName", typeof(string));

                //create a sorted view
                m_shiftsView = new DataView(m_localConfig.tblShiftType, String.Empty, "DisplayName", DataViewRowState.CurrentRows);

                //add the row data
                foreach (DataRowView row in m_shiftsView)
                {
                    // Day and AllDays cells start as DBNull here; the real values are filled in by
                    // adjustShiftRows once employees are selected.
                    DataRow dr = m_shiftsTable.NewRow();
                    dr["ShiftTypeID"] = row["ShiftTypeID"];
                    dr["DisplayName"] = row["DisplayName"];
                    m_shiftsTable.Rows.Add(dr);
                }
                gridControlShifts.DataSource = m_shiftsTable;

                //create the employee table
                m_employeeTable = new DataTable("Employees");
                m_employeeTable.Columns.Add("EmployeeID", typeof(Guid));
                m_employeeTable.Columns.Add("FullName", typeof(string));
                m_employeeTable.Columns.Add("Reporting", typeof(string));
                m_employeeTable.Columns.Add("IsFullTime", typeof(bool));

                //add schedules
                foreach (TimeEventData.tblLoadedScheduleRow r in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
                {
                    // Only schedules currently loaded into the time-event data are offered, named
                    // from the working copy.
                    ConfigurationData.tblScheduleRow schedule = m_localConfig.tblSchedule.FindByScheduleID(r.ScheduleID);
                    comboBoxSchedules.Items.Add(new ListItem(schedule.ScheduleID, schedule.DisplayName));
                }
                // Setting the index to 0 raises SelectedIndexChanged and fills the employee list.
                // With no schedules, unchecking the box disables the combo box through the
                // CheckedChanged handler, so the list is filled unfiltered.
                if (comboBoxSchedules.Items.Count > 0)
                {
                    comboBoxSchedules.SelectedIndex = 0;
                }
                else
                {
                    checkBoxSchedules.Checked = false;
                    checkBoxSchedules.Enabled = false;
                }

                // The list is filled again here because the grid may not yet have been bound when
                // the combo box events fired above.
                gridControlEmployees.DataSource = m_employeeTable;
                populateEmployees();
            }
        }

        #region prop - Changes

        /// <summary>
        /// Returns the configuration data table for employee-shift type relations
        /// </summary>
        public ConfigurationData.tblEmployeeShiftTypeRelationDataTable Changes
        {
            // Returns only the added, modified or deleted relation rows of the working copy. It
            // returns null when nothing changed, and also when the dialog found no data.
            get
            {
                if (m_localConfig != null)
                {
                    ConfigurationData.tblEmployeeShiftTypeRelationDataTable changes = m_localConfig.tblEmployeeShiftTypeRelation.GetChanges()
                        as ConfigurationData.tblEmployeeShiftTypeRelationDataTable;

                    if (changes != null) return changes;
                }
                return null;
            }
        }

        #endregion

        #region eventhandlers

        /// <summary>
        /// Saves first, so any edits still in the shift grid for the current selection reach the
        /// working copy before Changes is checked.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            saveEmployeeShiftRelations();

            if (Changes != null)
            {
                //process updates seperately so the UI doesn't hang
                Thread thread = new Thread(new ThreadStart(processConfigurationChange));
                thread.IsBackground = true;
                thread.Name = "Employee Shift Configuration Thread";
                thread.Start();

                // Disables the form so no further edits or clicks can happen while the background
                // thread sends the data; the thread closes the form when it finishes.
                Enabled = false;
            }
            else
            {
                ServerUpdateManager.CancelServerUpdate(false);

                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Runs on a worker thread. It copies the changed relation rows into a fresh configuration
        /// set and sends it. Constraints are turned off because the set holds only relation rows,
        /// without the employee and shift type rows they refer to.
        /// </summary>
        private void processConfigurationChange()
        {
            ConfigurationData dsUpdated = new ConfigurationData();
            dsUpdated.EnforceConstraints = false;
            dsUpdated.Merge(Changes);

            SchedulingData.Instance.SendConfigurationData(DataUpdateType.EmployeeConfiguration, dsUpdated);

            //close the dialog on the main UI thread
            Invoke(new MethodInvoker(delegate()
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }));
        }

        /// <summary>
        /// When there are unsaved changes, it asks before discarding them; answering No leaves the
        /// dialog open and the server update still pending.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (Changes != null)
            {
                if (MessageBox.Show(Strings.WarningCancelWithoutSaving, Strings.CaptionCancelOptions,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ServerUpdateManager.CancelServerUpdate(false);
                    Close();
                }
            }
            else
            {
                ServerUpdateManager.CancelServerUpdate(false);
                Close();
            }
        }

        /// <summary>
        /// Enabling or disabling the combo box raises its EnabledChanged event, which refilters the
        /// employee list.
        /// </summary>
        private void checkBoxSchedules_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxSchedules.Enabled = checkBoxSchedules.Checked;
        }

        private void comboBoxSchedules_EnabledChanged(object sender, EventArgs e)
        {
            populateEmployees();
        }

        private void comboBoxSchedules_SelectedIndexChanged(object sender, EventArgs e)
        {
            populateEmployees();
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            // Selecting every row raises SelectionChanged, so the shift grid then shows the
            // combined state of all employees.
            gridViewEmployees.SelectRows(0, gridViewEmployees.RowCount - 1);
        }

        /// <summary>
        /// The order matters: the grid still holds values for the old selection, so they are saved
        /// against the old m_selectedEmployees before the new selection is read and the grid is
        /// rebuilt.
        /// </summary>
        private void gridViewEmployees_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            saveEmployeeShiftRelations();

            m_selectedEmployees = getSelectedEmployees();
            adjustShiftRows();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Rebuilds the employee list sorted by name. When the schedule combo box is enabled, only
        /// employees related to the selected schedule are kept. Selecting the first row afterwards
        /// raises SelectionChanged, which refreshes the shift grid.
        /// </summary>
        private void populateEmployees()
        {
            if (m_employeeTable == null) return;

            m_employeeTable.Clear();

            //create an employee view
            DataView employees = new DataView(m_localConfig.tblEmployee, String.Empty, "FullName", DataViewRowState.CurrentRows);

            foreach (DataRowView row in employees)
            {
                Guid employeeID = (Guid)row["EmployeeID"];
                // An employee with no payroll row counts as full time; only an existing payroll
                // row marked not full time makes this false.
                bool fullTime = true;

                //check for full time only
                ConfigurationData.tblEmployeePayrollRow e =
                    m_localConfig.tblEmployeePayroll.FindByEmployeeID(employeeID);

                if (e != null && !e.IsFullTime)
                {
                    fullTime = false;
                }

                //check for schedule
                if (comboBoxSchedules.Enabled)
                {
                    ListItem li = (ListItem)comboBoxSchedules.SelectedItem;
                    Guid id = li.ID;

                    ConfigurationData.tblScheduleEmployeeRelationRow r = m_localConfig
                        .tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(id, employeeID);

                    if (r != null)
                    {
                        //add the row
                        m_employeeTable.Rows.Add(new Object[] { employeeID, row["FullName"], row["Reporting"], fullTime });
                    }
                }
                else
                {
                    //no schedule check
                    m_employeeTable.Rows.Add(new Object[] { employeeID, row["FullName"], row["Reporting"], fullTime });
                }
            }

            //select the first row
            if (m_employeeTable.Rows.Count > 0)
            {
                gridViewEmployees.SelectRow(0);
            }
        }

        /// <summary>
        /// Converts the grid's selected row handles into employee IDs; with no selection the array
        /// is empty.
        /// </summary>
        private Guid[] getSelectedEmployees()
        {
            List<Guid> employees = new List<Guid>();

            //add the selected employees to the list
            foreach (Int32 rowHandle in gridViewEmployees.GetSelectedRows())
            {
                DataRowView row = gridViewEmployees.GetRow(rowHandle) as DataRowView;
                employees.Add((Guid)row["EmployeeID"]);
            }

            //return an array back
            return employees.ToArray();
        }

        /// <summary>
        /// Rebuilds the shift grid for the current selection. Shift types are limited to the chosen
        /// schedule when the checkbox is checked. Each day cell is then set to true if every
        /// selected employee has that shift on that day, false if none has it, and DBNull if only
        /// some have it.
        /// </summary>
        private void adjustShiftRows()
        {
            //empty the shifts table
            m_shiftsTable.Clear();
            // Accepting after Clear removes the cleared rows outright, so the table starts empty
            // before the rows are added again.
            m_shiftsTable.AcceptChanges();

            if (checkBoxSchedules.Checked)
            {
                ListItem li = (ListItem)comboBoxSchedules.SelectedItem;
                Guid id = li.ID;

                foreach (DataRowView row in m_shiftsView)
                {
                    Guid shiftID = (Guid)row["ShiftTypeID"];

                    ConfigurationData.tblScheduleShiftTypeRelationRow r = m_localConfig
                        .tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(id, shiftID);

                    if (r != null)
                    {
                        //accept the shift
                        DataRow dr = m_shiftsTable.NewRow();
                        dr["ShiftTypeID"] = shiftID;
                        dr["DisplayName"] = row["DisplayName"];
                        m_shiftsTable.Rows.Add(dr);
                    }
                }
            }
            else
            {
                //include all the ones in our shift type view
                foreach (DataRowView row in m_shiftsView)
                {
                    DataRow dr = m_shiftsTable.NewRow();
                    dr["ShiftTypeID"] = row["ShiftTypeID"];
                    dr["DisplayName"] = row["DisplayName"];
                    m_shiftsTable.Rows.Add(dr);
                }
            }

            m_shiftsTable.AcceptChanges();

            //get the checkbox status for the selected employees
            for (Int32 i = 0; i < m_shiftsTable.Rows.Count; i++)
            {
                // Both flags start true. A day that no selected employee works clears the first
                // flag, and clears the second only when that day is Monday to Friday.
                bool all = true;
                bool weekdayOnly = true;

                Guid shiftID = (Guid)m_shiftsTable.Rows[i]["ShiftTypeID"];

                for (Byte d = 0; d < 7; d++)
                {
                    bool dayNone = true;
                    bool dayAll = true;

                    // With no employees selected, both flags stay true and the day counts as none,
                    // so every cell shows false.
                    foreach (Guid employeeID in m_selectedEmployees)
                    {
                        ConfigurationData.tblEmployeeShiftTypeRelationRow r = m_localConfig
                            .tblEmployeeShiftTypeRelation.FindByEmployeeIDShiftTypeIDDayOfWeek(
                            employeeID, shiftID, d);

                        if (r != null)
                        {
                            dayNone = false;
                        }
                        else
                        {
                            dayAll = false;
                        }
                    }

                    if (dayNone)
                    {
                        m_shiftsTable.Rows[i][d] = false;

                        //check the all days columns
                        all = false;

                        if (d != 0 && d != 6)
                            weekdayOnly = false;
                    }
                    else if (dayAll)
                    {
                        m_shiftsTable.Rows[i][d] = true;
                    }
                    else
                    {
                        m_shiftsTable.Rows[i][d] = DBNull.Value;
                    }
                }

                // Example: if every selected employee works this shift Monday to Friday only,
                // Sunday and Saturday are "none" while the weekdays are not. That leaves the first
                // flag false and the second true, so AllDays becomes DBNull, the grayed weekdays
                // state.
                if (all)
                {
                    m_shiftsTable.Rows[i]["AllDays"] = true;
                }
                else if (weekdayOnly)
                {
                    m_shiftsTable.Rows[i]["AllDays"] = DBNull.Value;
                }
                else
                {
                    m_shiftsTable.Rows[i]["AllDays"] = false;
                }
            }

            m_shiftsTable.AcceptChanges();
        }

        /// <summary>
        /// Writes the shift grid back to the working copy for every employee in
        /// m_selectedEmployees. A true cell adds the missing relation and a false cell deletes an
        /// existing one. A DBNull cell is skipped, so mixed assignments the user did not touch keep
        /// each employee's own setting.
        /// </summary>
        private void saveEmployeeShiftRelations()
        {
            //save any changes that were made to the real table
            if (m_selectedEmployees != null)
            {
                foreach (DataRow row in m_shiftsTable.Rows)
                {
                    Guid shiftID = (Guid)row["ShiftTypeID"];

                    foreach (Guid employeeID in m_selectedEmployees)
                    {
                        //loop through the days
                        for (Int32 i = 0; i < 7; i++)
                        {
                            ConfigurationData.tblEmployeeShiftTypeRelationRow r = m_localConfig
                                .tblEmployeeShiftTypeRelation.FindByEmployeeIDShiftTypeIDDayOfWeek(employeeID, shiftID, (Byte)i);

                            // Because a DBNull cell is skipped, only cells the user actually set
                            // to true or false override what the employees already had, as the
                            // dialog's label warns.
                            if (row[i] != DBNull.Value)
                            {
                                if ((bool)row[i])
                                {
                                    if (r == null)
                                    {
                                        //add it
                                        ConfigurationData.tblEmployeeRow employeeRow = m_localConfig
                                            .tblEmployee.FindByEmployeeID(employeeID);

                                        ConfigurationData.tblShiftTypeRow shiftRow = m_localConfig
                                            .tblShiftType.FindByShiftTypeID(shiftID);

                                        m_localConfig.tblEmployeeShiftTypeRelation
                                            .AddtblEmployeeShiftTypeRelationRow(employeeRow, shiftRow, (Byte)i);
                                    }
                                }
                                else
                                {
                                    if (r != null)
                                    {
                                        //remove it
                                        r.Delete();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region checkbox repository items

        /// <summary>
        /// Handles the All Days editor, which allows the grayed state. Grayed sets Monday to Friday
        /// and clears the weekend, checked sets all seven days, and unchecked clears all seven. It
        /// acts on the focused row, so the grid must focus the edited row before this fires.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckStateChanged(object sender, EventArgs e)
        {
            CheckState state = ((DevExpress.XtraEditors.CheckEdit)sender).CheckState;
            DataRow row = gridViewShifts.GetDataRow(gridViewShifts.FocusedRowHandle);
            row.BeginEdit();

            if (state == CheckState.Indeterminate)
            {
                //set Monday thru Friday
                row["Sunday"] = false;
                row["Monday"] = true;
                row["Tuesday"] = true;
                row["Wednesday"] = true;
                row["Thursday"] = true;
                row["Friday"] = true;
                row["Saturday"] = false;
            }
            else if (state == CheckState.Checked)
            {
                //set Sunday thru Saturday
                row["Sunday"] = true;
                row["Monday"] = true;
                row["Tuesday"] = true;
                row["Wednesday"] = true;
                row["Thursday"] = true;
                row["Friday"] = true;
                row["Saturday"] = true;
            }
            else
            {
                //set all to false
                row["Sunday"] = false;
                row["Monday"] = false;
                row["Tuesday"] = false;
                row["Wednesday"] = false;
                row["Thursday"] = false;
                row["Friday"] = false;
                row["Saturday"] = false;
            }

            row.EndEdit();
        }

        /// <summary>
        /// Keeps the AllDays cell consistent after a single day cell is toggled on the focused row.
        /// Unchecking Sunday or Saturday turns a true AllDays grayed, while unchecking a weekday
        /// makes it false.
        /// </summary>
        private void repositoryItemCheckEdit2_CheckStateChanged(object sender, EventArgs e)
        {
            CheckState state = ((DevExpress.XtraEditors.CheckEdit)sender).CheckState;
            DataRow row = gridViewShifts.GetDataRow(gridViewShifts.FocusedRowHandle);
            row.BeginEdit();

            if (state == CheckState.Checked)
            {
                // AllDays is grayed, meaning weekdays. Checking one weekend day while the other is
                // already true completes the week, so AllDays becomes true.
                if (row["AllDays"] == DBNull.Value)
                {
                    //check for sunday or saturday setting the ALL DAYS column
                    if (gridViewShifts.FocusedColumn == gridColumnSunday && row["Saturday"] != DBNull.Value &&
                        (bool)row["Saturday"])
                    {
                        row["AllDays"] = true;
                    }
                    else if (gridViewShifts.FocusedColumn == gridColumnSaturday && row["Sunday"] != DBNull.Value &&
                        (bool)row["Sunday"])
                    {
                        row["AllDays"] = true;
                    }
                }
                else
                {
                    //set the focused day column before checking the others
                    row[gridViewShifts.FocusedColumn.VisibleIndex - 1] = true;

                    bool IsAll = true;

                    //check all weekdays are set
                    for (Int32 i = 1; i < 6; i++)
                    {
                        // Only an explicit false breaks the run; a DBNull weekday (a mixed state)
                        // still counts as set.
                        if (row[i] != DBNull.Value && !(bool)row[i])
                        {
                            IsAll = false;
                            break;
                        }
                    }

                    if (IsAll)
                    {
                        //check to see if sunday and saturday are set
                        if (row["Sunday"] != DBNull.Value && (bool)row["Sunday"] &&
                            row["Saturday"] != DBNull.Value && (bool)row["Saturday"])
                        {
                            row["AllDays"] = true;
                        }
                        else
                        {
                            //set the allDays to undertermined, since it currently is false
                            row["AllDays"] = DBNull.Value;
                        }
                    }
                }
            }
            else
            {
                //if sunday/sat is cleared, all days becomes undetermined; otherwise all days is false
                if (gridViewShifts.FocusedColumn == gridColumnSunday || gridViewShifts.FocusedColumn == gridColumnSaturday)
                {
                    if (row["AllDays"] != DBNull.Value && (bool)row["AllDays"])
                    {
                        row["AllDays"] = DBNull.Value;
                    }
                }
                else
                {
                    row["AllDays"] = false;
                }
            }

            row.EndEdit();
        }

        #endregion

        #region structs

        /// <summary>
        /// Combo box entry pairing a schedule ID with its display name; ToString supplies the text
        /// the combo box shows.
        /// </summary>
        private struct ListItem
        {
            private Guid m_id;
            private String m_name;

            public ListItem(Guid id, String name)
            {
                m_id = id;
                m_name = name;
            }

            public Guid ID { get { return m_id; } }
            public String Name { get { return m_name; } }

            public override string ToString()
            {
                return m_name;
            }
        }

        #endregion

        #region designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.GroupBox groupBoxShifts;
        private DevExpress.XtraGrid.GridControl gridControlShifts;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewShifts;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnShiftTypeID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnShiftName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSunday;
        /// <summary>
        /// Editor for the All Days column, which allows the grayed third state.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMonday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTuesday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWednesday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnThursday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFriday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSaturday;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAllDays;
        private System.Windows.Forms.Label labelShiftAssignment;
        private System.Windows.Forms.GroupBox groupBoxEmployees;
        private DevExpress.XtraGrid.GridControl gridControlEmployees;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEmployees;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private System.Windows.Forms.CheckBox checkBoxSchedules;
        private System.Windows.Forms.ComboBox comboBoxSchedules;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnReporting;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFullTime;
        /// <summary>
        /// Editor shared by the seven day columns; its state changes go through
        /// repositoryItemCheckEdit2_CheckStateChanged.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The shift name sits at visible index 0 and
        /// Sunday to Saturday at 1 to 7, which the day-cell handler depends on. The employee grid
        /// allows multiple selection, and the Schedules checkbox starts checked, so the list starts
        /// filtered by schedule.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.groupBoxShifts = new System.Windows.Forms.GroupBox();
            this.labelShiftAssignment = new System.Windows.Forms.Label();
            this.gridControlShifts = new DevExpress.XtraGrid.GridControl();
            this.gridViewShifts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnSunday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnMonday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTuesday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWednesday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnThursday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFriday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSaturday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAllDays = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnShiftTypeID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnShiftName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupBoxEmployees = new System.Windows.Forms.GroupBox();
            this.gridControlEmployees = new DevExpress.XtraGrid.GridControl();
            this.gridViewEmployees = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnReporting = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFullTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxSchedules = new System.Windows.Forms.CheckBox();
            this.comboBoxSchedules = new System.Windows.Forms.ComboBox();
            this.groupBoxShifts.SuspendLayout();
            this.groupBoxEmployees.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(702, 460);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(620, 460);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new System.Drawing.Point(18, 460);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectAll.TabIndex = 7;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // groupBoxShifts
            // 
            this.groupBoxShifts.Controls.Add(this.labelShiftAssignment);
            this.groupBoxShifts.Controls.Add(this.gridControlShifts);
            this.groupBoxShifts.Location = new System.Drawing.Point(262, 13);
            this.groupBoxShifts.Name = "groupBoxShifts";
            this.groupBoxShifts.Size = new System.Drawing.Size(515, 441);
            this.groupBoxShifts.TabIndex = 8;
            this.groupBoxShifts.TabStop = false;
            this.groupBoxShifts.Text = "Shift Assignment";
            // 
            // labelShiftAssignment
            // 
            this.labelShiftAssignment.Location = new System.Drawing.Point(7, 19);
            this.labelShiftAssignment.Name = "labelShiftAssignment";
            this.labelShiftAssignment.Size = new System.Drawing.Size(502, 32);
            this.labelShiftAssignment.TabIndex = 8;
            this.labelShiftAssignment.Text = "To override existing shift assignments, be sure and configure each shift in the grid below. Configuring only one of the shifts will NOT modify existing shift assigments.";
            // 
            // gridControlShifts
            // 
            this.gridControlShifts.EmbeddedNavigator.Name = "";
            this.gridControlShifts.Location = new System.Drawing.Point(6, 63);
            this.gridControlShifts.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlShifts.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlShifts.MainView = this.gridViewShifts;
            this.gridControlShifts.Name = "gridControlShifts";
            this.gridControlShifts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.gridControlShifts.ShowOnlyPredefinedDetails = true;
            this.gridControlShifts.Size = new System.Drawing.Size(503, 372);
            this.gridControlShifts.TabIndex = 7;
            this.gridControlShifts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewShifts});
            // 
            // gridViewShifts
            // 
            this.gridViewShifts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSunday,
            this.gridColumnMonday,
            this.gridColumnTuesday,
            this.gridColumnWednesday,
            this.gridColumnThursday,
            this.gridColumnFriday,
            this.gridColumnSaturday,
            this.gridColumnAllDays,
            this.gridColumnShiftTypeID,
            this.gridColumnShiftName});
            this.gridViewShifts.GridControl = this.gridControlShifts;
            this.gridViewShifts.Name = "gridViewShifts";
            this.gridViewShifts.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewShifts.OptionsCustomization.AllowColumnResizing = false;
            this.gridViewShifts.OptionsCustomization.AllowGroup = false;
            this.gridViewShifts.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewShifts.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewShifts.OptionsView.ColumnAutoWidth = false;
            this.gridViewShifts.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnSunday
            // 
            this.gridColumnSunday.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnSunday.AppearanceCell.Options.UseFont = true;
            this.gridColumnSunday.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnSunday.AppearanceHeader.Options.UseFont = true;
            this.gridColumnSunday.Caption = "Sun";
            this.gridColumnSunday.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnSunday.FieldName = "Sunday";
            this.gridColumnSunday.Name = "gridColumnSunday";
            this.gridColumnSunday.Visible = true;
            this.gridColumnSunday.VisibleIndex = 1;
            this.gridColumnSunday.Width = 43;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.CheckStateChanged += new System.EventHandler(this.repositoryItemCheckEdit2_CheckStateChanged);
            // 
            // gridColumnMonday
            // 
            this.gridColumnMonday.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnMonday.AppearanceCell.Options.UseFont = true;
            this.gridColumnMonday.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnMonday.AppearanceHeader.Options.UseFont = true;
            this.gridColumnMonday.Caption = "Mon";
            this.gridColumnMonday.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnMonday.FieldName = "Monday";
            this.gridColumnMonday.Name = "gridColumnMonday";
            this.gridColumnMonday.Visible = true;
            this.gridColumnMonday.VisibleIndex = 2;
            this.gridColumnMonday.Width = 43;
            // 
            // gridColumnTuesday
            // 
            this.gridColumnTuesday.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnTuesday.AppearanceCell.Options.UseFont = true;
            this.gridColumnTuesday.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnTuesday.AppearanceHeader.Options.UseFont = true;
            this.gridColumnTuesday.Caption = "Tues";
            this.gridColumnTuesday.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnTuesday.FieldName = "Tuesday";
            this.gridColumnTuesday.Name = "gridColumnTuesday";
            this.gridColumnTuesday.Visible = true;
            this.gridColumnTuesday.VisibleIndex = 3;
            this.gridColumnTuesday.Width = 43;
            // 
            // gridColumnWednesday
            // 
            this.gridColumnWednesday.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnWednesday.AppearanceCell.Options.UseFont = true;
            this.gridColumnWednesday.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnWednesday.AppearanceHeader.Options.UseFont = true;
            this.gridColumnWednesday.Caption = "Wed";
            this.gridColumnWednesday.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnWednesday.FieldName = "Wednesday";
            this.gridColumnWednesday.Name = "gridColumnWednesday";
            this.gridColumnWednesday.Visible = true;
            this.gridColumnWednesday.VisibleIndex = 4;
            this.gridColumnWednesday.Width = 43;
            // 
            // gridColumnThursday
            // 
            this.gridColumnThursday.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnThursday.AppearanceCell.Options.UseFont = true;
            this.gridColumnThursday.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnThursday.AppearanceHeader.Options.UseFont = true;
            this.gridColumnThursday.Caption = "Thur";
            this.gridColumnThursday.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnThursday.FieldName = "Thursday";
            this.gridColumnThursday.Name = "gridColumnThursday";
            this.gridColumnThursday.Visible = true;
            this.gridColumnThursday.VisibleIndex = 5;
            this.gridColumnThursday.Width = 43;
            // 
            // gridColumnFriday
            // 
            this.gridColumnFriday.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnFriday.AppearanceCell.Options.UseFont = true;
            this.gridColumnFriday.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnFriday.AppearanceHeader.Options.UseFont = true;
            this.gridColumnFriday.Caption = "Fri";
            this.gridColumnFriday.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnFriday.FieldName = "Friday";
            this.gridColumnFriday.Name = "gridColumnFriday";
            this.gridColumnFriday.Visible = true;
            this.gridColumnFriday.VisibleIndex = 6;
            this.gridColumnFriday.Width = 43;
            // 
            // gridColumnSaturday
            // 
            this.gridColumnSaturday.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnSaturday.AppearanceCell.Options.UseFont = true;
            this.gridColumnSaturday.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnSaturday.AppearanceHeader.Options.UseFont = true;
            this.gridColumnSaturday.Caption = "Sat";
            this.gridColumnSaturday.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumnSaturday.FieldName = "Saturday";
            this.gridColumnSaturday.Name = "gridColumnSaturday";
            this.gridColumnSaturday.Visible = true;
            this.gridColumnSaturday.VisibleIndex = 7;
            this.gridColumnSaturday.Width = 43;
            // 
            // gridColumnAllDays
            // 
            this.gridColumnAllDays.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnAllDays.AppearanceCell.Options.UseFont = true;
            this.gridColumnAllDays.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnAllDays.AppearanceHeader.Options.UseFont = true;
            this.gridColumnAllDays.Caption = "All Days";
            this.gridColumnAllDays.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnAllDays.FieldName = "AllDays";
            this.gridColumnAllDays.Name = "gridColumnAllDays";
            this.gridColumnAllDays.Visible = true;
            this.gridColumnAllDays.VisibleIndex = 8;
            this.gridColumnAllDays.Width = 58;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AllowGrayed = true;
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.CheckStateChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckStateChanged);
            // 
            // gridColumnShiftTypeID
            // 
            this.gridColumnShiftTypeID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnShiftTypeID.AppearanceCell.Options.UseFont = true;
            this.gridColumnShiftTypeID.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnShiftTypeID.AppearanceHeader.Options.UseFont = true;
            this.gridColumnShiftTypeID.FieldName = "ShiftTypeID";
            this.gridColumnShiftTypeID.Name = "gridColumnShiftTypeID";
            // 
            // gridColumnShiftName
            // 
            this.gridColumnShiftName.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnShiftName.AppearanceCell.Options.UseFont = true;
            this.gridColumnShiftName.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnShiftName.AppearanceHeader.Options.UseFont = true;
            this.gridColumnShiftName.Caption = "Shift";
            this.gridColumnShiftName.FieldName = "DisplayName";
            this.gridColumnShiftName.Name = "gridColumnShiftName";
            this.gridColumnShiftName.OptionsColumn.AllowEdit = false;
            this.gridColumnShiftName.OptionsColumn.AllowFocus = false;
            this.gridColumnShiftName.OptionsColumn.ReadOnly = true;
            this.gridColumnShiftName.Visible = true;
            this.gridColumnShiftName.VisibleIndex = 0;
            this.gridColumnShiftName.Width = 120;
            // 
            // groupBoxEmployees
            // 
            this.groupBoxEmployees.Controls.Add(this.gridControlEmployees);
            this.groupBoxEmployees.Location = new System.Drawing.Point(12, 56);
            this.groupBoxEmployees.Name = "groupBoxEmployees";
            this.groupBoxEmployees.Size = new System.Drawing.Size(244, 398);
            this.groupBoxEmployees.TabIndex = 9;
            this.groupBoxEmployees.TabStop = false;
            this.groupBoxEmployees.Text = "Employees";
            // 
            // gridControlEmployees
            // 
            this.gridControlEmployees.EmbeddedNavigator.Name = "";
            this.gridControlEmployees.Location = new System.Drawing.Point(6, 19);
            this.gridControlEmployees.LookAndFeel.SkinName = "The Asphalt World";
            this.gridControlEmployees.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControlEmployees.MainView = this.gridViewEmployees;
            this.gridControlEmployees.Name = "gridControlEmployees";
            this.gridControlEmployees.ShowOnlyPredefinedDetails = true;
            this.gridControlEmployees.Size = new System.Drawing.Size(232, 372);
            this.gridControlEmployees.TabIndex = 6;
            this.gridControlEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEmployees});
            // 
            // gridViewEmployees
            // 
            this.gridViewEmployees.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumnName,
            this.gridColumnReporting,
            this.gridColumnFullTime});
            this.gridViewEmployees.GridControl = this.gridControlEmployees;
            this.gridViewEmployees.Name = "gridViewEmployees";
            this.gridViewEmployees.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewEmployees.OptionsCustomization.AllowGroup = false;
            this.gridViewEmployees.OptionsSelection.MultiSelect = true;
            this.gridViewEmployees.OptionsView.ColumnAutoWidth = false;
            this.gridViewEmployees.OptionsView.ShowGroupPanel = false;
            this.gridViewEmployees.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewEmployees_SelectionChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumn1.AppearanceCell.Options.UseFont = true;
            this.gridColumn1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumn1.AppearanceHeader.Options.UseFont = true;
            this.gridColumn1.Caption = "gridColumnEmployeeID";
            this.gridColumn1.FieldName = "EmployeeID";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumnName
            // 
            this.gridColumnName.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnName.AppearanceCell.Options.UseFont = true;
            this.gridColumnName.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnName.AppearanceHeader.Options.UseFont = true;
            this.gridColumnName.Caption = "Employee Name";
            this.gridColumnName.FieldName = "FullName";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.OptionsColumn.ReadOnly = true;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            this.gridColumnName.Width = 129;
            // 
            // gridColumnReporting
            // 
            this.gridColumnReporting.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnReporting.AppearanceCell.Options.UseFont = true;
            this.gridColumnReporting.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnReporting.AppearanceHeader.Options.UseFont = true;
            this.gridColumnReporting.Caption = "Reporting";
            this.gridColumnReporting.FieldName = "Reporting";
            this.gridColumnReporting.Name = "gridColumnReporting";
            this.gridColumnReporting.OptionsColumn.AllowEdit = false;
            this.gridColumnReporting.OptionsColumn.ReadOnly = true;
            this.gridColumnReporting.Visible = true;
            this.gridColumnReporting.VisibleIndex = 1;
            this.gridColumnReporting.Width = 62;
            // 
            // gridColumnFullTime
            // 
            this.gridColumnFullTime.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnFullTime.AppearanceCell.Options.UseFont = true;
            this.gridColumnFullTime.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridColumnFullTime.AppearanceHeader.Options.UseFont = true;
            this.gridColumnFullTime.Caption = "Full time";
            this.gridColumnFullTime.FieldName = "IsFullTime";
            this.gridColumnFullTime.Name = "gridColumnFullTime";
            this.gridColumnFullTime.OptionsColumn.AllowEdit = false;
            this.gridColumnFullTime.OptionsColumn.ReadOnly = true;
            this.gridColumnFullTime.Visible = true;
            this.gridColumnFullTime.VisibleIndex = 2;
            this.gridColumnFullTime.Width = 58;
            // 
            // checkBoxSchedules
            // 
            this.checkBoxSchedules.AutoSize = true;
            this.checkBoxSchedules.Checked = true;
            this.checkBoxSchedules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSchedules.Location = new System.Drawing.Point(18, 9);
            this.checkBoxSchedules.Name = "checkBoxSchedules";
            this.checkBoxSchedules.Size = new System.Drawing.Size(76, 17);
            this.checkBoxSchedules.TabIndex = 11;
            this.checkBoxSchedules.Text = "Schedules";
            this.checkBoxSchedules.UseVisualStyleBackColor = true;
            this.checkBoxSchedules.CheckedChanged += new System.EventHandler(this.checkBoxSchedules_CheckedChanged);
            // 
            // comboBoxSchedules
            // 
            this.comboBoxSchedules.FormattingEnabled = true;
            this.comboBoxSchedules.Location = new System.Drawing.Point(16, 29);
            this.comboBoxSchedules.Name = "comboBoxSchedules";
            this.comboBoxSchedules.Size = new System.Drawing.Size(192, 21);
            this.comboBoxSchedules.TabIndex = 12;
            this.comboBoxSchedules.EnabledChanged += new System.EventHandler(this.comboBoxSchedules_EnabledChanged);
            this.comboBoxSchedules.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchedules_SelectedIndexChanged);
            // 
            // EmployeeShiftsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(798, 500);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxSchedules);
            this.Controls.Add(this.checkBoxSchedules);
            this.Controls.Add(this.groupBoxEmployees);
            this.Controls.Add(this.groupBoxShifts);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EmployeeShiftsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Employee Shifts";
            this.groupBoxShifts.ResumeLayout(false);
            this.groupBoxEmployees.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

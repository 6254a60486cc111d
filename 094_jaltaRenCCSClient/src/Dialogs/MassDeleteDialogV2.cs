/*
 * Runs a bulk delete of schedule events, chosen as a loaded schedule, its employees, a date range
 * and event kinds, on a worker thread while a progress bar tracks it. The constructor opens a
 * server update and fills the schedule list. Picking a schedule rebuilds the employee table and
 * the shift, break and job type grids, which show copies held in localConfigDataSet. Every
 * checkbox or grid selection change calls verifyOKEnable, which sets the OK button and the type
 * grids' enabled state. OK copies the control state into fields, subscribes to SchedulingData's
 * progress and completion events, and starts the worker thread; completion unsubscribes and closes
 * the dialog with OK.
 */
namespace jaltaRen.CCS.Client.Dialogs
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;

	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;

	using jaltaRen.Framework.Common.Logging;
	using CCS.Common;
	using jaltaRen.CCS.Data;

	/// <summary>
	/// Modal form for mass deletion. Its Cancel and OK buttons are disabled while a delete runs,
	/// and with ControlBox off there is no title-bar close box.
	/// </summary>
	public class MassDeleteDialogV2 : Form
	{
		SchedulingData m_schedulingData;
		DataTable m_employeeTable = null;
		/// <summary>
		/// Combo index of the schedule whose data is shown now; -1 until the first selection. Used
		/// to skip repeat events and to roll back a cancelled change.
		/// </summary>
		int m_lastScheduleIndexSelected = -1;
		/// <summary>
		/// Ten flags in the order built in buttonOK_Click: unlocked/locked shifts, time off,
		/// unavailable, breaks, jobs.
		/// </summary>
		bool[] m_eventTypes;
		Guid m_scheduleID = Guid.Empty;
		/// <summary>
		/// Each ID array stays null when its grid has no selection or its category is unchecked,
		/// and is passed to MassDelete as is.
		/// </summary>
		Guid[] m_employeeIDs;
		Guid[] m_shiftTypeIDs;
		Guid[] m_breakTypeIDs;
		Guid[] m_jobTypeIDs;

		public MassDeleteDialogV2()
		{
			InitializeComponent();

			m_schedulingData = SchedulingData.Instance;
			// Paired with CancelServerUpdate in buttonCancel_Click; a completed delete closes
			// without that call.
			ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.MassDelete);

			//Calculate the default sizing of the form
			this.Height = 576;

			// Only schedules present in tblLoadedSchedule are offered; the display name comes from
			// the configuration row with the same ID.
			foreach (TimeEventData.tblLoadedScheduleRow row in m_schedulingData.TimeEventData.tblLoadedSchedule)
			{
				ConfigurationData.tblScheduleRow scheduleRow = m_schedulingData.ConfigurationData.tblSchedule.FindByScheduleID(row.ScheduleID);
				comboBoxSchedules.Items.Add(new ListItem(scheduleRow.ScheduleID, scheduleRow.DisplayName));
			}
			if (comboBoxSchedules.Items.Count > 0)
			{
				// This raises SelectedIndexChanged (index -1 to 0) while m_employeeTable is still
				// null, so only the type grids fill there; the employee call below runs again once
				// the table exists.
				comboBoxSchedules.SelectedIndex = 0;
			}

			// With no employees the table stays null, populateEmployees does nothing and the
			// employee grid has no data source, so OK can never be enabled.
			if (m_schedulingData.ConfigurationData.tblEmployee.Count > 0)
			{
				m_employeeTable = new DataTable("Employees");
				// Columns take the typed dataset's column names so grid field names and
				// getSelectedEmployeeIDs can look values up by those names.
				m_employeeTable.Columns.Add(m_schedulingData.ConfigurationData.tblEmployee.EmployeeIDColumn.ColumnName, typeof(Guid));
				m_employeeTable.Columns.Add(m_schedulingData.ConfigurationData.tblEmployee.FullNameColumn.ColumnName, typeof(string));
				m_employeeTable.Columns.Add(m_schedulingData.ConfigurationData.tblEmployee.ReportingColumn.ColumnName, typeof(string));
				m_employeeTable.Columns.Add(m_schedulingData.ConfigurationData.tblEmployeePayroll.IsFullTimeColumn.ColumnName, typeof(bool));

				this.gridControlEmployees.DataSource = m_employeeTable;
			}
			populateEmployees();
			populateTimeEventTypes();
		}

		/// <summary>
		/// Reloads employees and type grids for the newly chosen schedule and resets the event-type
		/// checkboxes to their defaults.
		/// </summary>
		private void comboBoxSchedules_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Setting SelectedIndex back below raises this event again; the index then equals the
			// last one, so that nested call returns here.
			if (comboBoxSchedules.SelectedIndex == m_lastScheduleIndexSelected)
			{
				return;
			}

			bool cancel = false;
			// Asks only when a schedule was already shown and OK is enabled, that is, when a
			// complete selection would be lost.
			if (m_lastScheduleIndexSelected > -1 && buttonOK.Enabled)
			{
				cancel = (MessageBox.Show(jaltaRen.CCS.Client.Strings.MessageChangeSchedule, jaltaRen.CCS.Client.Strings.CaptionMassDelete, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel);
			}

			if (cancel)
			{
				comboBoxSchedules.SelectedIndex = m_lastScheduleIndexSelected;
				return;
			}

			m_lastScheduleIndexSelected = comboBoxSchedules.SelectedIndex;
			populateEmployees();
			populateTimeEventTypes();
			gridViewShifts.ClearSelection();
			gridViewBreaks.ClearSelection();
			gridViewJobs.ClearSelection();
			if (comboBoxSchedules.Items.Count > 0)
			{
				// Each Checked assignment fires checkBox_CheckedChanged, which recomputes OK and
				// grid enablement mid-reset; the final line settles the state. Time-off and
				// unavailable boxes are left as they were.
				checkBoxUnlockedShifts.Checked = true;
				checkBoxUnlockedShifts.Enabled = true;
				checkBoxLockedShifts.Checked = false;
				checkBoxLockedShifts.Enabled = true;

				checkBoxUnlockedBreaks.Checked = true;
				checkBoxUnlockedBreaks.Enabled = true;
				checkBoxLockedBreaks.Checked = false;
				checkBoxLockedBreaks.Enabled = true;

				checkBoxUnlockedJobs.Checked = true;
				checkBoxUnlockedJobs.Enabled = true;
				checkBoxLockedJobs.Checked = false;
				checkBoxLockedJobs.Enabled = true;

				this.buttonClearAllBreaks.Enabled = true;
				this.buttonClearAllJobs.Enabled = true;
				this.buttonClearAllShifts.Enabled = true;
				this.buttonSelectAllBreaks.Enabled = true;
				this.buttonSelectAllJobs.Enabled = true;
				this.buttonSelectAllShifts.Enabled = true;
				this.gridControlBreaks.Enabled = true;
				this.gridControlJobs.Enabled = true;
				this.gridControlShifts.Enabled = true;
			}
			else
			{
				checkBoxUnlockedShifts.Checked = false;
				checkBoxUnlockedShifts.Enabled = false;
				checkBoxLockedShifts.Checked = false;
				checkBoxLockedShifts.Enabled = false;

				checkBoxUnlockedBreaks.Checked = false;
				checkBoxUnlockedBreaks.Enabled = false;
				checkBoxLockedBreaks.Checked = false;
				checkBoxLockedBreaks.Enabled = false;

				checkBoxUnlockedJobs.Checked = false;
				checkBoxUnlockedJobs.Enabled = false;
				checkBoxLockedJobs.Checked = false;
				checkBoxLockedJobs.Enabled = false;

				this.buttonClearAllBreaks.Enabled = false;
				this.buttonClearAllJobs.Enabled = false;
				this.buttonClearAllShifts.Enabled = false;
				this.buttonSelectAllBreaks.Enabled = false;
				this.buttonSelectAllJobs.Enabled = false;
				this.buttonSelectAllShifts.Enabled = false;
				this.gridControlBreaks.Enabled = false;
				this.gridControlJobs.Enabled = false;
				this.gridControlShifts.Enabled = false;
			}
			buttonOK.Enabled = verifyOKEnable();
		}

		/// <summary>
		/// The RowCount check avoids calling SelectAll on an empty grid.
		/// </summary>
		private void buttonSelectAllEmployees_Click(object sender, EventArgs e)
		{
			if (gridViewEmployees.RowCount > 0)
			{
				gridViewEmployees.SelectAll();
			}
		}

		private void buttonClearAllEmployees_Click(object sender, EventArgs e)
		{
			gridViewEmployees.ClearSelection();
		}

		private void buttonSelectAllShifts_Click(object sender, EventArgs e)
		{
			if (gridViewShifts.RowCount > 0)
			{
				gridViewShifts.SelectAll();
			}
		}

		private void buttonClearAllShifts_Click(object sender, EventArgs e)
		{
			gridViewShifts.ClearSelection();
		}

		private void buttonSelectAllBreaks_Click(object sender, EventArgs e)
		{
			if (gridViewBreaks.RowCount > 0)
			{
				gridViewBreaks.SelectAll();
			}
		}

		private void buttonClearAllBreaks_Click(object sender, EventArgs e)
		{
			gridViewBreaks.ClearSelection();
		}

		private void buttonSelectAllJobs_Click(object sender, EventArgs e)
		{
			if (gridViewJobs.RowCount > 0)
			{
				gridViewJobs.SelectAll();
			}
		}

		private void buttonClearAllJobs_Click(object sender, EventArgs e)
		{
			gridViewJobs.ClearSelection();
		}

		/// <summary>
		/// Shared by all ten event-type checkboxes; the recurring checkbox is not wired to it.
		/// </summary>
		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = verifyOKEnable();
		}

		/// <summary>
		/// Shared by the employee, shift, break and job grid views.
		/// </summary>
		private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			buttonOK.Enabled = verifyOKEnable();
		}

		/// <summary>
		/// Keeps From no later than To by dragging To forward; the To handler then sees no
		/// conflict, so the two handlers do not loop.
		/// </summary>
		private void dateTimePickerFrom_ValueChanged(object sender, EventArgs e)
		{
			if (dateTimePickerFrom.Value > dateTimePickerTo.Value)
			{
				dateTimePickerTo.Value = dateTimePickerFrom.Value;
			}
		}

		private void dateTimePickerTo_ValueChanged(object sender, EventArgs e)
		{
			if (dateTimePickerTo.Value < dateTimePickerFrom.Value)
			{
				dateTimePickerFrom.Value = dateTimePickerTo.Value;
			}
		}

		/// <summary>
		/// OK can only be enabled with employee rows selected, which requires a selected schedule,
		/// so the cast below has an item to read.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_scheduleID = ((ListItem)comboBoxSchedules.SelectedItem).ID;

			// The order of this array is the contract with MassDelete; adding a flag means keeping
			// positions aligned.
			m_eventTypes = new bool[] { checkBoxUnlockedShifts.Checked, 
				checkBoxLockedShifts.Checked, checkBoxUnlockedTimeoffs.Checked, checkBoxLockedTimeoffs.Checked, 
				checkBoxUnlockedUnavailables.Checked, checkBoxLockedUnavailables.Checked, checkBoxUnlockedBreaks.Checked, 
				checkBoxLockedBreaks.Checked, checkBoxUnlockedJobs.Checked, checkBoxLockedJobs.Checked };

			if (gridViewEmployees.SelectedRowsCount > 0)
			{
				m_employeeIDs = getSelectedEmployeeIDs();
			}

			// Type IDs are gathered only when at least one of that category's checkboxes is set,
			// so a leftover grid selection in a disabled category is ignored.
			if (checkBoxUnlockedShifts.Checked || checkBoxLockedShifts.Checked)
			{
				if (gridViewShifts.SelectedRowsCount > 0)
				{
					m_shiftTypeIDs = getSelectedShiftTypeIDs();
				}
			}
			if (checkBoxUnlockedBreaks.Checked || checkBoxLockedBreaks.Checked)
			{
				if (gridViewBreaks.SelectedRowsCount > 0)
				{
					m_breakTypeIDs = getSelectedBreakTypeIDs();
				}
			}
			if (checkBoxUnlockedJobs.Checked || checkBoxLockedJobs.Checked)
			{
				if (gridViewJobs.SelectedRowsCount > 0)
				{
					m_jobTypeIDs = getSelectedJobTypeIDs();
				}
			}

			// Grows the form so the progress bar at the bottom becomes visible; the constructor's
			// 576 leaves it cut off.
			this.Height = 613;
			buttonOK.Enabled = false;
			buttonCancel.Enabled = false;

			// Subscribing before the thread starts means no progress or completion event can be
			// raised before a handler is attached.
			m_schedulingData.MassDeleteProgress += new MassDeleteProgressHandler(SchedulingData_MassDeleteProgress);
			m_schedulingData.MassDeleteCompleted += new EventHandler(SchedulingData_MassDeleteCompleted);

			// A background thread does not keep the process alive if the application exits during
			// the delete.
			Thread workThread = new Thread(processMassDelete) { IsBackground = true, Name = "Mass Delete Thread" };
			workThread.Start();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			ServerUpdateManager.CancelServerUpdate(false);
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Rebuilds m_employeeTable from tblEmployee sorted by FullName, keeping only employees
		/// related to the selected schedule, then selects every row.
		/// </summary>
		private void populateEmployees()
		{
			if (m_employeeTable != null)
			{
				if (comboBoxSchedules.Items.Count > 0)
				{
					m_employeeTable.Clear();
					DataView employees = new DataView(m_schedulingData.ConfigurationData.tblEmployee, string.Empty, "FullName", DataViewRowState.CurrentRows);

					foreach (DataRowView row in employees)
					{
						Guid employeeID = (Guid)row["EmployeeID"];

						// An employee with no payroll row is shown as full time.
						bool isFullTime = true;
						ConfigurationData.tblEmployeePayrollRow payrollRow = m_schedulingData.ConfigurationData.tblEmployeePayroll.FindByEmployeeID(employeeID);
						if (payrollRow != null && !payrollRow.IsFullTime)
						{
							isFullTime = false;
						}

						ListItem item = (ListItem)comboBoxSchedules.SelectedItem;
						Guid scheduleID = item.ID;

						// Relation lookup by the (schedule, employee) pair; employees not assigned
						// to this schedule are skipped.
						if (m_schedulingData.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(scheduleID, employeeID) != null)
						{
							m_employeeTable.Rows.Add(new object[] { employeeID, row["FullName"], row["Reporting"], isFullTime });
						}
					}

					// SelectAll raises SelectionChanged, which refreshes the OK button.
					gridViewEmployees.SelectAll();
				}
			}
		}

		/// <summary>
		/// Copies the schedule's shift types into localConfigDataSet, plus every break and job type
		/// linked to those shift types. Example: shift types A and B both link break type X, so X
		/// is added once because of the Find check. Errors are logged and swallowed, which can
		/// leave the grids partly filled.
		/// </summary>
		private void populateTimeEventTypes()
		{
			try
			{
				// Cleared first so a schedule change does not mix in rows from the previous
				// schedule.
				localConfigDataSet.tblShiftType.Clear();
				localConfigDataSet.tblBreakType.Clear();
				localConfigDataSet.tblJobType.Clear();

				if (comboBoxSchedules.Items.Count > 0)
				{
					ListItem listItem = (ListItem)comboBoxSchedules.SelectedItem;
					Guid scheduleID = listItem.ID;
					ConfigurationData.tblScheduleRow scheduleRow = m_schedulingData.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);

					foreach (ConfigurationData.tblScheduleShiftTypeRelationRow shiftTypeRelationRow in scheduleRow.GettblScheduleShiftTypeRelationRows())
					{
						ConfigurationData.tblShiftTypeRow newShiftTypeRow = localConfigDataSet.tblShiftType.NewtblShiftTypeRow();
						// Copying ItemArray gives a detached copy in the local dataset, so the
						// grids never bind to the shared configuration rows.
						newShiftTypeRow.ItemArray = shiftTypeRelationRow.tblShiftTypeRow.ItemArray;

						localConfigDataSet.tblShiftType.AddtblShiftTypeRow(newShiftTypeRow);
						foreach (ConfigurationData.tblShiftTypeBreakTypeRelationRow breakTypeRelationRow in shiftTypeRelationRow.tblShiftTypeRow.GettblShiftTypeBreakTypeRelationRows())
						{
							if (localConfigDataSet.tblBreakType.FindByBreakTypeID(breakTypeRelationRow.tblBreakTypeRow.BreakTypeID) == null)
							{
								ConfigurationData.tblBreakTypeRow newBreakTypeRow = localConfigDataSet.tblBreakType.NewtblBreakTypeRow();
								newBreakTypeRow.ItemArray = breakTypeRelationRow.tblBreakTypeRow.ItemArray;
								localConfigDataSet.tblBreakType.AddtblBreakTypeRow(newBreakTypeRow);
							}
						}

						foreach (ConfigurationData.tblShiftTypeJobTypeRelationRow jobTypeRelationRow in shiftTypeRelationRow.tblShiftTypeRow.GettblShiftTypeJobTypeRelationRows())
						{
							if (localConfigDataSet.tblJobType.FindByJobTypeID(jobTypeRelationRow.tblJobTypeRow.JobTypeID) == null)
							{
								ConfigurationData.tblJobTypeRow newJobTypeRow = localConfigDataSet.tblJobType.NewtblJobTypeRow();
								newJobTypeRow.ItemArray = jobTypeRelationRow.tblJobTypeRow.ItemArray;
								localConfigDataSet.tblJobType.AddtblJobTypeRow(newJobTypeRow);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "Error encountered populating the data in the MassDelete Dialog");
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Besides returning whether OK may be enabled, it refreshes grid enablement, so every
		/// caller also updates the type grids.
		/// </summary>
		private bool verifyOKEnable()
		{
			bool ok = true;

			if (gridViewEmployees.SelectedRowsCount == 0 || noTimeEventsTypesSelected())
			{
				ok = false;
			}

			enableDisableEventTypeGrids();

			return ok;
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, time off and unavailable count on their
		/// checkbox alone, while shifts, breaks and jobs count only with a checkbox and at least
		/// one selected grid row. Example: only unlocked shifts checked and no shift type selected
		/// gives true, so OK stays disabled.
		/// </summary>
		private bool noTimeEventsTypesSelected()
		{
			bool result = true;

			if (checkBoxUnlockedTimeoffs.Checked || checkBoxUnlockedUnavailables.Checked || checkBoxLockedTimeoffs.Checked
					  || checkBoxLockedUnavailables.Checked || (checkBoxUnlockedShifts.Checked || checkBoxLockedShifts.Checked)
					  && this.gridViewShifts.SelectedRowsCount > 0 || (checkBoxUnlockedBreaks.Checked || checkBoxLockedBreaks.Checked)
					  && this.gridViewBreaks.SelectedRowsCount > 0 || (checkBoxUnlockedJobs.Checked || checkBoxLockedJobs.Checked)
					  && this.gridViewJobs.SelectedRowsCount > 0)
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// A type grid is usable only while its locked or unlocked checkbox is set.
		/// </summary>
		private void enableDisableEventTypeGrids()
		{
			this.gridControlShifts.Enabled = (checkBoxUnlockedShifts.Checked || checkBoxLockedShifts.Checked);
			this.gridControlBreaks.Enabled = (checkBoxUnlockedBreaks.Checked || checkBoxLockedBreaks.Checked);
			this.gridControlJobs.Enabled = (checkBoxUnlockedJobs.Checked || checkBoxLockedJobs.Checked);
		}

		/// <summary>
		/// Raised on the worker thread; Invoke blocks it until the bar is updated on the UI thread.
		/// </summary>
		private void SchedulingData_MassDeleteProgress(int current, int total)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate { SetProgress(current, total); });
				return;
			}

			this.SetProgress(current, total);
		}

		private void SetProgress(int current, int total)
		{
			// Maximum is set before Value so that a larger new count is within range when
			// assigned.
			this.progressBar.Maximum = total;
			this.progressBar.Value = current;
			this.progressBar.Refresh();
		}

		/// <summary>
		/// Marshals to the UI thread the same way as progress before closing.
		/// </summary>
		private void SchedulingData_MassDeleteCompleted(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate { CloseAsOk(); });
				return;
			}

			this.CloseAsOk();
		}

		private void CloseAsOk()
		{
			// Unsubscribing stops the shared SchedulingData instance from calling into a closed
			// form; removing with a new delegate works because delegates compare by target and
			// method.
			m_schedulingData.MassDeleteCompleted -= new EventHandler(SchedulingData_MassDeleteCompleted);
			m_schedulingData.MassDeleteProgress -= new MassDeleteProgressHandler(SchedulingData_MassDeleteProgress);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Runs on the worker thread. Date drops the time of day, so both ends are whole days.
		/// </summary>
		private void processMassDelete()
		{
			m_schedulingData.MassDelete(dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date, m_scheduleID, m_eventTypes, checkBoxDeleteRecurring.Checked,
					  m_employeeIDs, m_shiftTypeIDs, m_breakTypeIDs, m_jobTypeIDs);
		}

		/// <summary>
		/// Maps the grid's selected row handles to their data rows and reads EmployeeID by column
		/// name, since the employee table is an untyped DataTable.
		/// </summary>
		private Guid[] getSelectedEmployeeIDs()
		{
			// Get all the employee guids that are selected and store them in the m_employeeIDs which gets passed to the mass delete function
			if (gridViewEmployees.SelectedRowsCount == 0)
			{
				return null;
			}

			List<Guid> employeeIDs = new List<Guid>();

			foreach (int row in gridViewEmployees.GetSelectedRows())
			{
				employeeIDs.Add((Guid)gridViewEmployees.GetDataRow(row)[m_schedulingData.ConfigurationData.tblEmployee.EmployeeIDColumn.ColumnName]);
			}

			return employeeIDs.ToArray();

		}
		private Guid[] getSelectedShiftTypeIDs()
		{
			// Get all the shift type guids that are selected and store them in the m_shiftTypeIDs which gets passed to the mass delete function
			if (gridViewShifts.SelectedRowsCount == 0)
			{
				return null;
			}

			List<Guid> shiftTypeIDs = new List<Guid>();

			foreach (int row in gridViewShifts.GetSelectedRows())
			{
				// The cast holds because the shift grid is bound to the typed tblShiftType table
				// in localConfigDataSet.
				shiftTypeIDs.Add(((ConfigurationData.tblShiftTypeRow)gridViewShifts.GetDataRow(row)).ShiftTypeID);

			}

			return shiftTypeIDs.ToArray();
		}
		/// <summary>
		/// Same pattern as the shift version, over the break grid bound to the local tblBreakType
		/// table.
		/// </summary>
		private Guid[] getSelectedBreakTypeIDs()
		{
			// Get all the break type guids that are selected and store them in the m_breakTypeIDs which gets passed to the mass delete function
			if (gridViewBreaks.SelectedRowsCount == 0)
			{
				return null;
			}

			List<Guid> breakTypeIDs = new List<Guid>();

			foreach (int row in gridViewBreaks.GetSelectedRows())
			{
				breakTypeIDs.Add(((ConfigurationData.tblBreakTypeRow)gridViewBreaks.GetDataRow(row)).BreakTypeID);
			}

			return breakTypeIDs.ToArray();
		}

		/// <summary>
		/// Same pattern again, over the job grid bound to the local tblJobType table.
		/// </summary>
		private Guid[] getSelectedJobTypeIDs()
		{
			// Get all the job type guids that are selected and store them in the m_jobTypeIDs which gets passed to the mass delete function
			if (gridViewJobs.SelectedRowsCount == 0)
			{
				return null;
			}

			List<Guid> jobTypeIDs = new List<Guid>();

			foreach (int row in gridViewJobs.GetSelectedRows())
			{
				jobTypeIDs.Add(((ConfigurationData.tblJobTypeRow)gridViewJobs.GetDataRow(row)).JobTypeID);
			}

			return jobTypeIDs.ToArray();
		}

		#region IDisposable Members

		/// <summary>
		/// Releases designer components, then lets Form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBoxEmployees;
		private System.Windows.Forms.Button buttonClearAllEmployees;
		private System.Windows.Forms.ComboBox comboBoxSchedules;
		private System.Windows.Forms.Button buttonSelectAllEmployees;
		private DevExpress.XtraGrid.GridControl gridControlEmployees;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewEmployees;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmployeeID;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnReporting;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFullTime;
		private System.Windows.Forms.GroupBox groupBoxEventTypes;
		private System.Windows.Forms.TabControl tabControlEventTypes;
		private System.Windows.Forms.TabPage tabPageShifts;
		private System.Windows.Forms.TabPage tabPageTimeoffs;
		private System.Windows.Forms.TabPage tabPageUnavailables;
		private System.Windows.Forms.TabPage tabPageBreaks;
		private System.Windows.Forms.TabPage tabPageJobs;
		private System.Windows.Forms.GroupBox groupBoxDates;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelFrom;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBoxRecurring;
		private System.Windows.Forms.CheckBox checkBoxDeleteRecurring;
		private System.Windows.Forms.CheckBox checkBoxLockedShifts;
		private System.Windows.Forms.CheckBox checkBoxUnlockedShifts;
		private System.Windows.Forms.CheckBox checkBoxLockedTimeoffs;
		private System.Windows.Forms.CheckBox checkBoxUnlockedTimeoffs;
		private System.Windows.Forms.CheckBox checkBoxLockedUnavailables;
		private System.Windows.Forms.CheckBox checkBoxUnlockedUnavailables;
		private System.Windows.Forms.CheckBox checkBoxLockedBreaks;
		private System.Windows.Forms.CheckBox checkBoxUnlockedBreaks;
		private System.Windows.Forms.CheckBox checkBoxLockedJobs;
		private System.Windows.Forms.CheckBox checkBoxUnlockedJobs;
		private System.Windows.Forms.Label labelSchedule;
		private DevExpress.XtraGrid.GridControl gridControlShifts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewShifts;
		private System.Windows.Forms.Button buttonClearAllShifts;
		private System.Windows.Forms.Button buttonSelectAllShifts;
		private DevExpress.XtraGrid.Columns.GridColumn shiftTypeIDColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn shiftTypeNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn shiftTypeIsFixedColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private System.Windows.Forms.Button buttonClearAllBreaks;
		private System.Windows.Forms.Button buttonSelectAllBreaks;
		private DevExpress.XtraGrid.GridControl gridControlBreaks;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewBreaks;
		private DevExpress.XtraGrid.Columns.GridColumn breakTypeIDColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraGrid.Columns.GridColumn breakTypeNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn breakTypeIsFixedColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private System.Windows.Forms.Button buttonClearAllJobs;
		private System.Windows.Forms.Button buttonSelectAllJobs;
		private DevExpress.XtraGrid.GridControl gridControlJobs;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewJobs;
		private DevExpress.XtraGrid.Columns.GridColumn jobTypeIDColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private DevExpress.XtraGrid.Columns.GridColumn jobTypeNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn jobTypeIsFixedColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
		/// <summary>
		/// Dialog-owned ConfigurationData instance; the shift, break and job grids bind to its
		/// tables by DataMember.
		/// </summary>
		private jaltaRen.CCS.Data.ConfigurationData localConfigDataSet;
		private System.Windows.Forms.Label labelShifts;
		private System.Windows.Forms.Label labelBreakTypes;
		private System.Windows.Forms.Label labelJobTypes;

		/// <summary>
		/// This method is required.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxEmployees = new System.Windows.Forms.GroupBox();
			this.labelSchedule = new System.Windows.Forms.Label();
			this.buttonClearAllEmployees = new System.Windows.Forms.Button();
			this.comboBoxSchedules = new System.Windows.Forms.ComboBox();
			this.buttonSelectAllEmployees = new System.Windows.Forms.Button();
			this.gridControlEmployees = new DevExpress.XtraGrid.GridControl();
			this.gridViewEmployees = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnEmployeeID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnReporting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnFullTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupBoxEventTypes = new System.Windows.Forms.GroupBox();
			this.tabControlEventTypes = new System.Windows.Forms.TabControl();
			this.tabPageShifts = new System.Windows.Forms.TabPage();
			this.labelShifts = new System.Windows.Forms.Label();
			this.buttonClearAllShifts = new System.Windows.Forms.Button();
			this.buttonSelectAllShifts = new System.Windows.Forms.Button();
			this.gridControlShifts = new DevExpress.XtraGrid.GridControl();
			this.localConfigDataSet = new jaltaRen.CCS.Data.ConfigurationData();
			this.gridViewShifts = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.shiftTypeIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.shiftTypeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.shiftTypeIsFixedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.checkBoxLockedShifts = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedShifts = new System.Windows.Forms.CheckBox();
			this.tabPageTimeoffs = new System.Windows.Forms.TabPage();
			this.checkBoxLockedTimeoffs = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedTimeoffs = new System.Windows.Forms.CheckBox();
			this.tabPageUnavailables = new System.Windows.Forms.TabPage();
			this.checkBoxLockedUnavailables = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedUnavailables = new System.Windows.Forms.CheckBox();
			this.tabPageBreaks = new System.Windows.Forms.TabPage();
			this.labelBreakTypes = new System.Windows.Forms.Label();
			this.buttonClearAllBreaks = new System.Windows.Forms.Button();
			this.buttonSelectAllBreaks = new System.Windows.Forms.Button();
			this.gridControlBreaks = new DevExpress.XtraGrid.GridControl();
			this.gridViewBreaks = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.breakTypeIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.breakTypeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.breakTypeIsFixedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.checkBoxLockedBreaks = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedBreaks = new System.Windows.Forms.CheckBox();
			this.tabPageJobs = new System.Windows.Forms.TabPage();
			this.labelJobTypes = new System.Windows.Forms.Label();
			this.buttonClearAllJobs = new System.Windows.Forms.Button();
			this.buttonSelectAllJobs = new System.Windows.Forms.Button();
			this.gridControlJobs = new DevExpress.XtraGrid.GridControl();
			this.gridViewJobs = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.jobTypeIDColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.jobTypeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.jobTypeIsFixedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.checkBoxLockedJobs = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlockedJobs = new System.Windows.Forms.CheckBox();
			this.groupBoxDates = new System.Windows.Forms.GroupBox();
			this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
			this.labelTo = new System.Windows.Forms.Label();
			this.labelFrom = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxRecurring = new System.Windows.Forms.GroupBox();
			this.checkBoxDeleteRecurring = new System.Windows.Forms.CheckBox();
			this.groupBoxEmployees.SuspendLayout();
			this.groupBoxEventTypes.SuspendLayout();
			this.tabControlEventTypes.SuspendLayout();
			this.tabPageShifts.SuspendLayout();
			this.tabPageTimeoffs.SuspendLayout();
			this.tabPageUnavailables.SuspendLayout();
			this.tabPageBreaks.SuspendLayout();
			this.tabPageJobs.SuspendLayout();
			this.groupBoxDates.SuspendLayout();
			this.groupBoxRecurring.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxEmployees
			// 
			this.groupBoxEmployees.Controls.Add(this.labelSchedule);
			this.groupBoxEmployees.Controls.Add(this.buttonClearAllEmployees);
			this.groupBoxEmployees.Controls.Add(this.comboBoxSchedules);
			this.groupBoxEmployees.Controls.Add(this.buttonSelectAllEmployees);
			this.groupBoxEmployees.Controls.Add(this.gridControlEmployees);
			this.groupBoxEmployees.Location = new System.Drawing.Point(12, 92);
			this.groupBoxEmployees.Name = "groupBoxEmployees";
			this.groupBoxEmployees.Size = new System.Drawing.Size(292, 419);
			this.groupBoxEmployees.TabIndex = 15;
			this.groupBoxEmployees.TabStop = false;
			this.groupBoxEmployees.Text = "Employees";
			// 
			// labelSchedule
			// 
			this.labelSchedule.AutoSize = true;
			this.labelSchedule.Location = new System.Drawing.Point(6, 22);
			this.labelSchedule.Name = "labelSchedule";
			this.labelSchedule.Size = new System.Drawing.Size(55, 13);
			this.labelSchedule.TabIndex = 20;
			this.labelSchedule.Text = "Schedule:";
			// 
			// buttonClearAllEmployees
			// 
			this.buttonClearAllEmployees.Location = new System.Drawing.Point(87, 390);
			this.buttonClearAllEmployees.Name = "buttonClearAllEmployees";
			this.buttonClearAllEmployees.Size = new System.Drawing.Size(75, 23);
			this.buttonClearAllEmployees.TabIndex = 19;
			this.buttonClearAllEmployees.Text = "Clear All";
			this.buttonClearAllEmployees.UseVisualStyleBackColor = true;
			this.buttonClearAllEmployees.Click += new System.EventHandler(this.buttonClearAllEmployees_Click);
			// 
			// comboBoxSchedules
			// 
			this.comboBoxSchedules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSchedules.FormattingEnabled = true;
			this.comboBoxSchedules.Location = new System.Drawing.Point(78, 19);
			this.comboBoxSchedules.Name = "comboBoxSchedules";
			this.comboBoxSchedules.Size = new System.Drawing.Size(208, 21);
			this.comboBoxSchedules.TabIndex = 18;
			this.comboBoxSchedules.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchedules_SelectedIndexChanged);
			// 
			// buttonSelectAllEmployees
			// 
			this.buttonSelectAllEmployees.Location = new System.Drawing.Point(6, 390);
			this.buttonSelectAllEmployees.Name = "buttonSelectAllEmployees";
			this.buttonSelectAllEmployees.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectAllEmployees.TabIndex = 13;
			this.buttonSelectAllEmployees.Text = "Select All";
			this.buttonSelectAllEmployees.UseVisualStyleBackColor = true;
			this.buttonSelectAllEmployees.Click += new System.EventHandler(this.buttonSelectAllEmployees_Click);
			// 
			// gridControlEmployees
			// 
			this.gridControlEmployees.EmbeddedNavigator.Name = "";
			this.gridControlEmployees.Location = new System.Drawing.Point(6, 46);
			this.gridControlEmployees.LookAndFeel.SkinName = "The Asphalt World";
			this.gridControlEmployees.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlEmployees.MainView = this.gridViewEmployees;
			this.gridControlEmployees.Name = "gridControlEmployees";
			this.gridControlEmployees.ShowOnlyPredefinedDetails = true;
			this.gridControlEmployees.Size = new System.Drawing.Size(280, 338);
			this.gridControlEmployees.TabIndex = 6;
			this.gridControlEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEmployees});
			// 
			// gridViewEmployees
			// 
			this.gridViewEmployees.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnEmployeeID,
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
			this.gridViewEmployees.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
			// 
			// gridColumnEmployeeID
			// 
			this.gridColumnEmployeeID.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 7F);
			this.gridColumnEmployeeID.AppearanceCell.Options.UseFont = true;
			this.gridColumnEmployeeID.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 7F);
			this.gridColumnEmployeeID.AppearanceHeader.Options.UseFont = true;
			this.gridColumnEmployeeID.Caption = "gridColumnEmployeeID";
			this.gridColumnEmployeeID.FieldName = "EmployeeID";
			this.gridColumnEmployeeID.Name = "gridColumnEmployeeID";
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
			// groupBoxEventTypes
			// 
			this.groupBoxEventTypes.Controls.Add(this.tabControlEventTypes);
			this.groupBoxEventTypes.Location = new System.Drawing.Point(310, 92);
			this.groupBoxEventTypes.Name = "groupBoxEventTypes";
			this.groupBoxEventTypes.Size = new System.Drawing.Size(293, 419);
			this.groupBoxEventTypes.TabIndex = 16;
			this.groupBoxEventTypes.TabStop = false;
			this.groupBoxEventTypes.Text = "Event types to delete";
			// 
			// tabControlEventTypes
			// 
			this.tabControlEventTypes.Controls.Add(this.tabPageShifts);
			this.tabControlEventTypes.Controls.Add(this.tabPageTimeoffs);
			this.tabControlEventTypes.Controls.Add(this.tabPageUnavailables);
			this.tabControlEventTypes.Controls.Add(this.tabPageBreaks);
			this.tabControlEventTypes.Controls.Add(this.tabPageJobs);
			this.tabControlEventTypes.Location = new System.Drawing.Point(7, 19);
			this.tabControlEventTypes.Name = "tabControlEventTypes";
			this.tabControlEventTypes.SelectedIndex = 0;
			this.tabControlEventTypes.Size = new System.Drawing.Size(280, 394);
			this.tabControlEventTypes.TabIndex = 0;
			// 
			// tabPageShifts
			// 
			this.tabPageShifts.BackColor = System.Drawing.Color.Transparent;
			this.tabPageShifts.Controls.Add(this.labelShifts);
			this.tabPageShifts.Controls.Add(this.buttonClearAllShifts);
			this.tabPageShifts.Controls.Add(this.buttonSelectAllShifts);
			this.tabPageShifts.Controls.Add(this.gridControlShifts);
			this.tabPageShifts.Controls.Add(this.checkBoxLockedShifts);
			this.tabPageShifts.Controls.Add(this.checkBoxUnlockedShifts);
			this.tabPageShifts.Location = new System.Drawing.Point(4, 22);
			this.tabPageShifts.Name = "tabPageShifts";
			this.tabPageShifts.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageShifts.Size = new System.Drawing.Size(272, 368);
			this.tabPageShifts.TabIndex = 0;
			this.tabPageShifts.Text = "Shifts";
			// 
			// labelShifts
			// 
			this.labelShifts.AutoSize = true;
			this.labelShifts.Location = new System.Drawing.Point(6, 71);
			this.labelShifts.Name = "labelShifts";
			this.labelShifts.Size = new System.Drawing.Size(59, 13);
			this.labelShifts.TabIndex = 29;
			this.labelShifts.Text = "Shift types:";
			// 
			// buttonClearAllShifts
			// 
			this.buttonClearAllShifts.Location = new System.Drawing.Point(87, 342);
			this.buttonClearAllShifts.Name = "buttonClearAllShifts";
			this.buttonClearAllShifts.Size = new System.Drawing.Size(75, 23);
			this.buttonClearAllShifts.TabIndex = 21;
			this.buttonClearAllShifts.Text = "Clear All";
			this.buttonClearAllShifts.UseVisualStyleBackColor = true;
			this.buttonClearAllShifts.Click += new System.EventHandler(this.buttonClearAllShifts_Click);
			// 
			// buttonSelectAllShifts
			// 
			this.buttonSelectAllShifts.Location = new System.Drawing.Point(6, 342);
			this.buttonSelectAllShifts.Name = "buttonSelectAllShifts";
			this.buttonSelectAllShifts.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectAllShifts.TabIndex = 20;
			this.buttonSelectAllShifts.Text = "Select All";
			this.buttonSelectAllShifts.UseVisualStyleBackColor = true;
			this.buttonSelectAllShifts.Click += new System.EventHandler(this.buttonSelectAllShifts_Click);
			// 
			// gridControlShifts
			// 
			this.gridControlShifts.DataMember = "tblShiftType";
			this.gridControlShifts.DataSource = this.localConfigDataSet;
			this.gridControlShifts.EmbeddedNavigator.Name = "";
			this.gridControlShifts.Location = new System.Drawing.Point(6, 87);
			this.gridControlShifts.LookAndFeel.SkinName = "The Asphalt World";
			this.gridControlShifts.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlShifts.MainView = this.gridViewShifts;
			this.gridControlShifts.Name = "gridControlShifts";
			this.gridControlShifts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
			this.gridControlShifts.ShowOnlyPredefinedDetails = true;
			this.gridControlShifts.Size = new System.Drawing.Size(260, 249);
			this.gridControlShifts.TabIndex = 7;
			this.gridControlShifts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewShifts});
			// 
			// localConfigDataSet
			// 
			this.localConfigDataSet.DataSetName = "ConfigurationData";
			this.localConfigDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridViewShifts
			// 
			this.gridViewShifts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.shiftTypeIDColumn,
            this.shiftTypeNameColumn,
            this.shiftTypeIsFixedColumn});
			this.gridViewShifts.GridControl = this.gridControlShifts;
			this.gridViewShifts.Name = "gridViewShifts";
			this.gridViewShifts.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewShifts.OptionsCustomization.AllowGroup = false;
			this.gridViewShifts.OptionsSelection.MultiSelect = true;
			this.gridViewShifts.OptionsView.ColumnAutoWidth = false;
			this.gridViewShifts.OptionsView.ShowGroupPanel = false;
			this.gridViewShifts.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
			// 
			// shiftTypeIDColumn
			// 
			this.shiftTypeIDColumn.Caption = "ID";
			this.shiftTypeIDColumn.FieldName = "ShiftTypeID";
			this.shiftTypeIDColumn.Name = "shiftTypeIDColumn";
			this.shiftTypeIDColumn.OptionsColumn.AllowEdit = false;
			this.shiftTypeIDColumn.OptionsColumn.ReadOnly = true;
			// 
			// shiftTypeNameColumn
			// 
			this.shiftTypeNameColumn.Caption = "Name";
			this.shiftTypeNameColumn.FieldName = "DisplayName";
			this.shiftTypeNameColumn.Name = "shiftTypeNameColumn";
			this.shiftTypeNameColumn.OptionsColumn.AllowEdit = false;
			this.shiftTypeNameColumn.OptionsColumn.ReadOnly = true;
			this.shiftTypeNameColumn.Visible = true;
			this.shiftTypeNameColumn.VisibleIndex = 0;
			this.shiftTypeNameColumn.Width = 180;
			// 
			// shiftTypeIsFixedColumn
			// 
			this.shiftTypeIsFixedColumn.Caption = "Fixed";
			this.shiftTypeIsFixedColumn.ColumnEdit = this.repositoryItemCheckEdit2;
			this.shiftTypeIsFixedColumn.FieldName = "IsFixed";
			this.shiftTypeIsFixedColumn.Name = "shiftTypeIsFixedColumn";
			this.shiftTypeIsFixedColumn.OptionsColumn.AllowEdit = false;
			this.shiftTypeIsFixedColumn.OptionsColumn.ReadOnly = true;
			this.shiftTypeIsFixedColumn.Visible = true;
			this.shiftTypeIsFixedColumn.VisibleIndex = 1;
			this.shiftTypeIsFixedColumn.Width = 50;
			// 
			// repositoryItemCheckEdit2
			// 
			this.repositoryItemCheckEdit2.AutoHeight = false;
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// checkBoxLockedShifts
			// 
			this.checkBoxLockedShifts.AutoSize = true;
			this.checkBoxLockedShifts.Location = new System.Drawing.Point(6, 23);
			this.checkBoxLockedShifts.Name = "checkBoxLockedShifts";
			this.checkBoxLockedShifts.Size = new System.Drawing.Size(89, 17);
			this.checkBoxLockedShifts.TabIndex = 3;
			this.checkBoxLockedShifts.Text = "Locked shifts";
			this.checkBoxLockedShifts.UseVisualStyleBackColor = true;
			this.checkBoxLockedShifts.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedShifts
			// 
			this.checkBoxUnlockedShifts.AutoSize = true;
			this.checkBoxUnlockedShifts.Checked = true;
			this.checkBoxUnlockedShifts.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedShifts.Location = new System.Drawing.Point(6, 6);
			this.checkBoxUnlockedShifts.Name = "checkBoxUnlockedShifts";
			this.checkBoxUnlockedShifts.Size = new System.Drawing.Size(99, 17);
			this.checkBoxUnlockedShifts.TabIndex = 2;
			this.checkBoxUnlockedShifts.Text = "Unlocked shifts";
			this.checkBoxUnlockedShifts.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedShifts.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// tabPageTimeoffs
			// 
			this.tabPageTimeoffs.Controls.Add(this.checkBoxLockedTimeoffs);
			this.tabPageTimeoffs.Controls.Add(this.checkBoxUnlockedTimeoffs);
			this.tabPageTimeoffs.Location = new System.Drawing.Point(4, 22);
			this.tabPageTimeoffs.Name = "tabPageTimeoffs";
			this.tabPageTimeoffs.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTimeoffs.Size = new System.Drawing.Size(272, 368);
			this.tabPageTimeoffs.TabIndex = 1;
			this.tabPageTimeoffs.Text = "Timeoff";
			this.tabPageTimeoffs.UseVisualStyleBackColor = true;
			// 
			// checkBoxLockedTimeoffs
			// 
			this.checkBoxLockedTimeoffs.AutoSize = true;
			this.checkBoxLockedTimeoffs.Location = new System.Drawing.Point(6, 23);
			this.checkBoxLockedTimeoffs.Name = "checkBoxLockedTimeoffs";
			this.checkBoxLockedTimeoffs.Size = new System.Drawing.Size(99, 17);
			this.checkBoxLockedTimeoffs.TabIndex = 5;
			this.checkBoxLockedTimeoffs.Text = "Locked time off";
			this.checkBoxLockedTimeoffs.UseVisualStyleBackColor = true;
			this.checkBoxLockedTimeoffs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedTimeoffs
			// 
			this.checkBoxUnlockedTimeoffs.AutoSize = true;
			this.checkBoxUnlockedTimeoffs.Checked = true;
			this.checkBoxUnlockedTimeoffs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedTimeoffs.Location = new System.Drawing.Point(6, 6);
			this.checkBoxUnlockedTimeoffs.Name = "checkBoxUnlockedTimeoffs";
			this.checkBoxUnlockedTimeoffs.Size = new System.Drawing.Size(109, 17);
			this.checkBoxUnlockedTimeoffs.TabIndex = 4;
			this.checkBoxUnlockedTimeoffs.Text = "Unlocked time off";
			this.checkBoxUnlockedTimeoffs.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedTimeoffs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// tabPageUnavailables
			// 
			this.tabPageUnavailables.Controls.Add(this.checkBoxLockedUnavailables);
			this.tabPageUnavailables.Controls.Add(this.checkBoxUnlockedUnavailables);
			this.tabPageUnavailables.Location = new System.Drawing.Point(4, 22);
			this.tabPageUnavailables.Name = "tabPageUnavailables";
			this.tabPageUnavailables.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageUnavailables.Size = new System.Drawing.Size(272, 368);
			this.tabPageUnavailables.TabIndex = 2;
			this.tabPageUnavailables.Text = "Unavailable";
			this.tabPageUnavailables.UseVisualStyleBackColor = true;
			// 
			// checkBoxLockedUnavailables
			// 
			this.checkBoxLockedUnavailables.AutoSize = true;
			this.checkBoxLockedUnavailables.Location = new System.Drawing.Point(6, 23);
			this.checkBoxLockedUnavailables.Name = "checkBoxLockedUnavailables";
			this.checkBoxLockedUnavailables.Size = new System.Drawing.Size(119, 17);
			this.checkBoxLockedUnavailables.TabIndex = 7;
			this.checkBoxLockedUnavailables.Text = "Locked unavailable";
			this.checkBoxLockedUnavailables.UseVisualStyleBackColor = true;
			this.checkBoxLockedUnavailables.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedUnavailables
			// 
			this.checkBoxUnlockedUnavailables.AutoSize = true;
			this.checkBoxUnlockedUnavailables.Checked = true;
			this.checkBoxUnlockedUnavailables.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedUnavailables.Location = new System.Drawing.Point(6, 6);
			this.checkBoxUnlockedUnavailables.Name = "checkBoxUnlockedUnavailables";
			this.checkBoxUnlockedUnavailables.Size = new System.Drawing.Size(129, 17);
			this.checkBoxUnlockedUnavailables.TabIndex = 6;
			this.checkBoxUnlockedUnavailables.Text = "Unlocked unavailable";
			this.checkBoxUnlockedUnavailables.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedUnavailables.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// tabPageBreaks
			// 
			this.tabPageBreaks.Controls.Add(this.labelBreakTypes);
			this.tabPageBreaks.Controls.Add(this.buttonClearAllBreaks);
			this.tabPageBreaks.Controls.Add(this.buttonSelectAllBreaks);
			this.tabPageBreaks.Controls.Add(this.gridControlBreaks);
			this.tabPageBreaks.Controls.Add(this.checkBoxLockedBreaks);
			this.tabPageBreaks.Controls.Add(this.checkBoxUnlockedBreaks);
			this.tabPageBreaks.Location = new System.Drawing.Point(4, 22);
			this.tabPageBreaks.Name = "tabPageBreaks";
			this.tabPageBreaks.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBreaks.Size = new System.Drawing.Size(272, 368);
			this.tabPageBreaks.TabIndex = 3;
			this.tabPageBreaks.Text = "Breaks";
			this.tabPageBreaks.UseVisualStyleBackColor = true;
			// 
			// labelBreakTypes
			// 
			this.labelBreakTypes.AutoSize = true;
			this.labelBreakTypes.Location = new System.Drawing.Point(6, 71);
			this.labelBreakTypes.Name = "labelBreakTypes";
			this.labelBreakTypes.Size = new System.Drawing.Size(66, 13);
			this.labelBreakTypes.TabIndex = 30;
			this.labelBreakTypes.Text = "Break types:";
			// 
			// buttonClearAllBreaks
			// 
			this.buttonClearAllBreaks.Location = new System.Drawing.Point(87, 342);
			this.buttonClearAllBreaks.Name = "buttonClearAllBreaks";
			this.buttonClearAllBreaks.Size = new System.Drawing.Size(75, 23);
			this.buttonClearAllBreaks.TabIndex = 24;
			this.buttonClearAllBreaks.Text = "Clear All";
			this.buttonClearAllBreaks.UseVisualStyleBackColor = true;
			this.buttonClearAllBreaks.Click += new System.EventHandler(this.buttonClearAllBreaks_Click);
			// 
			// buttonSelectAllBreaks
			// 
			this.buttonSelectAllBreaks.Location = new System.Drawing.Point(6, 342);
			this.buttonSelectAllBreaks.Name = "buttonSelectAllBreaks";
			this.buttonSelectAllBreaks.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectAllBreaks.TabIndex = 23;
			this.buttonSelectAllBreaks.Text = "Select All";
			this.buttonSelectAllBreaks.UseVisualStyleBackColor = true;
			this.buttonSelectAllBreaks.Click += new System.EventHandler(this.buttonSelectAllBreaks_Click);
			// 
			// gridControlBreaks
			// 
			this.gridControlBreaks.DataMember = "tblBreakType";
			this.gridControlBreaks.DataSource = this.localConfigDataSet;
			this.gridControlBreaks.EmbeddedNavigator.Name = "";
			this.gridControlBreaks.Location = new System.Drawing.Point(6, 87);
			this.gridControlBreaks.LookAndFeel.SkinName = "The Asphalt World";
			this.gridControlBreaks.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlBreaks.MainView = this.gridViewBreaks;
			this.gridControlBreaks.Name = "gridControlBreaks";
			this.gridControlBreaks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4});
			this.gridControlBreaks.ShowOnlyPredefinedDetails = true;
			this.gridControlBreaks.Size = new System.Drawing.Size(260, 249);
			this.gridControlBreaks.TabIndex = 22;
			this.gridControlBreaks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBreaks});
			// 
			// gridViewBreaks
			// 
			this.gridViewBreaks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.breakTypeIDColumn,
            this.breakTypeNameColumn,
            this.breakTypeIsFixedColumn});
			this.gridViewBreaks.GridControl = this.gridControlBreaks;
			this.gridViewBreaks.Name = "gridViewBreaks";
			this.gridViewBreaks.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewBreaks.OptionsCustomization.AllowGroup = false;
			this.gridViewBreaks.OptionsSelection.MultiSelect = true;
			this.gridViewBreaks.OptionsView.ColumnAutoWidth = false;
			this.gridViewBreaks.OptionsView.ShowGroupPanel = false;
			this.gridViewBreaks.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
			// 
			// breakTypeIDColumn
			// 
			this.breakTypeIDColumn.Caption = "ID";
			this.breakTypeIDColumn.FieldName = "BreakTypeID";
			this.breakTypeIDColumn.Name = "breakTypeIDColumn";
			this.breakTypeIDColumn.OptionsColumn.AllowEdit = false;
			this.breakTypeIDColumn.OptionsColumn.ReadOnly = true;
			// 
			// breakTypeNameColumn
			// 
			this.breakTypeNameColumn.Caption = "Name";
			this.breakTypeNameColumn.FieldName = "DisplayName";
			this.breakTypeNameColumn.Name = "breakTypeNameColumn";
			this.breakTypeNameColumn.OptionsColumn.AllowEdit = false;
			this.breakTypeNameColumn.OptionsColumn.ReadOnly = true;
			this.breakTypeNameColumn.Visible = true;
			this.breakTypeNameColumn.VisibleIndex = 0;
			this.breakTypeNameColumn.Width = 180;
			// 
			// breakTypeIsFixedColumn
			// 
			this.breakTypeIsFixedColumn.Caption = "Fixed";
			this.breakTypeIsFixedColumn.ColumnEdit = this.repositoryItemCheckEdit4;
			this.breakTypeIsFixedColumn.FieldName = "IsFixed";
			this.breakTypeIsFixedColumn.Name = "breakTypeIsFixedColumn";
			this.breakTypeIsFixedColumn.OptionsColumn.AllowEdit = false;
			this.breakTypeIsFixedColumn.OptionsColumn.ReadOnly = true;
			this.breakTypeIsFixedColumn.Visible = true;
			this.breakTypeIsFixedColumn.VisibleIndex = 1;
			this.breakTypeIsFixedColumn.Width = 50;
			// 
			// repositoryItemCheckEdit4
			// 
			this.repositoryItemCheckEdit4.AutoHeight = false;
			this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
			// 
			// repositoryItemCheckEdit3
			// 
			this.repositoryItemCheckEdit3.AutoHeight = false;
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			// 
			// checkBoxLockedBreaks
			// 
			this.checkBoxLockedBreaks.AutoSize = true;
			this.checkBoxLockedBreaks.Location = new System.Drawing.Point(6, 23);
			this.checkBoxLockedBreaks.Name = "checkBoxLockedBreaks";
			this.checkBoxLockedBreaks.Size = new System.Drawing.Size(97, 17);
			this.checkBoxLockedBreaks.TabIndex = 9;
			this.checkBoxLockedBreaks.Text = "Locked breaks";
			this.checkBoxLockedBreaks.UseVisualStyleBackColor = true;
			this.checkBoxLockedBreaks.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedBreaks
			// 
			this.checkBoxUnlockedBreaks.AutoSize = true;
			this.checkBoxUnlockedBreaks.Checked = true;
			this.checkBoxUnlockedBreaks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedBreaks.Enabled = false;
			this.checkBoxUnlockedBreaks.Location = new System.Drawing.Point(6, 6);
			this.checkBoxUnlockedBreaks.Name = "checkBoxUnlockedBreaks";
			this.checkBoxUnlockedBreaks.Size = new System.Drawing.Size(107, 17);
			this.checkBoxUnlockedBreaks.TabIndex = 8;
			this.checkBoxUnlockedBreaks.Text = "Unlocked breaks";
			this.checkBoxUnlockedBreaks.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedBreaks.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// tabPageJobs
			// 
			this.tabPageJobs.Controls.Add(this.labelJobTypes);
			this.tabPageJobs.Controls.Add(this.buttonClearAllJobs);
			this.tabPageJobs.Controls.Add(this.buttonSelectAllJobs);
			this.tabPageJobs.Controls.Add(this.gridControlJobs);
			this.tabPageJobs.Controls.Add(this.checkBoxLockedJobs);
			this.tabPageJobs.Controls.Add(this.checkBoxUnlockedJobs);
			this.tabPageJobs.Location = new System.Drawing.Point(4, 22);
			this.tabPageJobs.Name = "tabPageJobs";
			this.tabPageJobs.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageJobs.Size = new System.Drawing.Size(272, 368);
			this.tabPageJobs.TabIndex = 4;
			this.tabPageJobs.Text = "Jobs";
			this.tabPageJobs.UseVisualStyleBackColor = true;
			// 
			// labelJobTypes
			// 
			this.labelJobTypes.AutoSize = true;
			this.labelJobTypes.Location = new System.Drawing.Point(6, 71);
			this.labelJobTypes.Name = "labelJobTypes";
			this.labelJobTypes.Size = new System.Drawing.Size(55, 13);
			this.labelJobTypes.TabIndex = 31;
			this.labelJobTypes.Text = "Job types:";
			// 
			// buttonClearAllJobs
			// 
			this.buttonClearAllJobs.Location = new System.Drawing.Point(87, 342);
			this.buttonClearAllJobs.Name = "buttonClearAllJobs";
			this.buttonClearAllJobs.Size = new System.Drawing.Size(75, 23);
			this.buttonClearAllJobs.TabIndex = 27;
			this.buttonClearAllJobs.Text = "Clear All";
			this.buttonClearAllJobs.UseVisualStyleBackColor = true;
			this.buttonClearAllJobs.Click += new System.EventHandler(this.buttonClearAllJobs_Click);
			// 
			// buttonSelectAllJobs
			// 
			this.buttonSelectAllJobs.Location = new System.Drawing.Point(6, 342);
			this.buttonSelectAllJobs.Name = "buttonSelectAllJobs";
			this.buttonSelectAllJobs.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectAllJobs.TabIndex = 26;
			this.buttonSelectAllJobs.Text = "Select All";
			this.buttonSelectAllJobs.UseVisualStyleBackColor = true;
			this.buttonSelectAllJobs.Click += new System.EventHandler(this.buttonSelectAllJobs_Click);
			// 
			// gridControlJobs
			// 
			this.gridControlJobs.DataMember = "tblJobType";
			this.gridControlJobs.DataSource = this.localConfigDataSet;
			this.gridControlJobs.EmbeddedNavigator.Name = "";
			this.gridControlJobs.Location = new System.Drawing.Point(6, 87);
			this.gridControlJobs.LookAndFeel.SkinName = "The Asphalt World";
			this.gridControlJobs.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlJobs.MainView = this.gridViewJobs;
			this.gridControlJobs.Name = "gridControlJobs";
			this.gridControlJobs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit6});
			this.gridControlJobs.ShowOnlyPredefinedDetails = true;
			this.gridControlJobs.Size = new System.Drawing.Size(260, 249);
			this.gridControlJobs.TabIndex = 25;
			this.gridControlJobs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewJobs});
			// 
			// gridViewJobs
			// 
			this.gridViewJobs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.jobTypeIDColumn,
            this.jobTypeNameColumn,
            this.jobTypeIsFixedColumn});
			this.gridViewJobs.GridControl = this.gridControlJobs;
			this.gridViewJobs.Name = "gridViewJobs";
			this.gridViewJobs.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewJobs.OptionsCustomization.AllowGroup = false;
			this.gridViewJobs.OptionsSelection.MultiSelect = true;
			this.gridViewJobs.OptionsView.ColumnAutoWidth = false;
			this.gridViewJobs.OptionsView.ShowGroupPanel = false;
			this.gridViewJobs.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
			// 
			// jobTypeIDColumn
			// 
			this.jobTypeIDColumn.Caption = "ID";
			this.jobTypeIDColumn.FieldName = "JobTypeID";
			this.jobTypeIDColumn.Name = "jobTypeIDColumn";
			this.jobTypeIDColumn.OptionsColumn.AllowEdit = false;
			this.jobTypeIDColumn.OptionsColumn.ReadOnly = true;
			// 
			// jobTypeNameColumn
			// 
			this.jobTypeNameColumn.Caption = "Name";
			this.jobTypeNameColumn.FieldName = "DisplayName";
			this.jobTypeNameColumn.Name = "jobTypeNameColumn";
			this.jobTypeNameColumn.OptionsColumn.AllowEdit = false;
			this.jobTypeNameColumn.OptionsColumn.ReadOnly = true;
			this.jobTypeNameColumn.Visible = true;
			this.jobTypeNameColumn.VisibleIndex = 0;
			this.jobTypeNameColumn.Width = 180;
			// 
			// jobTypeIsFixedColumn
			// 
			this.jobTypeIsFixedColumn.Caption = "Fixed";
			this.jobTypeIsFixedColumn.ColumnEdit = this.repositoryItemCheckEdit6;
			this.jobTypeIsFixedColumn.FieldName = "IsFixed";
			this.jobTypeIsFixedColumn.Name = "jobTypeIsFixedColumn";
			this.jobTypeIsFixedColumn.OptionsColumn.AllowEdit = false;
			this.jobTypeIsFixedColumn.OptionsColumn.ReadOnly = true;
			this.jobTypeIsFixedColumn.Visible = true;
			this.jobTypeIsFixedColumn.VisibleIndex = 1;
			this.jobTypeIsFixedColumn.Width = 50;
			// 
			// repositoryItemCheckEdit6
			// 
			this.repositoryItemCheckEdit6.AutoHeight = false;
			this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
			// 
			// repositoryItemCheckEdit5
			// 
			this.repositoryItemCheckEdit5.AutoHeight = false;
			this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
			// 
			// checkBoxLockedJobs
			// 
			this.checkBoxLockedJobs.AutoSize = true;
			this.checkBoxLockedJobs.Location = new System.Drawing.Point(6, 23);
			this.checkBoxLockedJobs.Name = "checkBoxLockedJobs";
			this.checkBoxLockedJobs.Size = new System.Drawing.Size(84, 17);
			this.checkBoxLockedJobs.TabIndex = 11;
			this.checkBoxLockedJobs.Text = "Locked jobs";
			this.checkBoxLockedJobs.UseVisualStyleBackColor = true;
			this.checkBoxLockedJobs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// checkBoxUnlockedJobs
			// 
			this.checkBoxUnlockedJobs.AutoSize = true;
			this.checkBoxUnlockedJobs.Checked = true;
			this.checkBoxUnlockedJobs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUnlockedJobs.Enabled = false;
			this.checkBoxUnlockedJobs.Location = new System.Drawing.Point(6, 6);
			this.checkBoxUnlockedJobs.Name = "checkBoxUnlockedJobs";
			this.checkBoxUnlockedJobs.Size = new System.Drawing.Size(94, 17);
			this.checkBoxUnlockedJobs.TabIndex = 10;
			this.checkBoxUnlockedJobs.Text = "Unlocked jobs";
			this.checkBoxUnlockedJobs.UseVisualStyleBackColor = true;
			this.checkBoxUnlockedJobs.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// groupBoxDates
			// 
			this.groupBoxDates.Controls.Add(this.dateTimePickerTo);
			this.groupBoxDates.Controls.Add(this.dateTimePickerFrom);
			this.groupBoxDates.Controls.Add(this.labelTo);
			this.groupBoxDates.Controls.Add(this.labelFrom);
			this.groupBoxDates.Location = new System.Drawing.Point(12, 12);
			this.groupBoxDates.Name = "groupBoxDates";
			this.groupBoxDates.Size = new System.Drawing.Size(168, 74);
			this.groupBoxDates.TabIndex = 17;
			this.groupBoxDates.TabStop = false;
			this.groupBoxDates.Text = "Date range affected";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerTo.Location = new System.Drawing.Point(47, 47);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new System.Drawing.Size(115, 20);
			this.dateTimePickerTo.TabIndex = 3;
			this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerFrom.Location = new System.Drawing.Point(47, 20);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new System.Drawing.Size(115, 20);
			this.dateTimePickerFrom.TabIndex = 2;
			this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
			// 
			// labelTo
			// 
			this.labelTo.AutoSize = true;
			this.labelTo.Location = new System.Drawing.Point(6, 53);
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new System.Drawing.Size(23, 13);
			this.labelTo.TabIndex = 1;
			this.labelTo.Text = "To:";
			// 
			// labelFrom
			// 
			this.labelFrom.AutoSize = true;
			this.labelFrom.Location = new System.Drawing.Point(6, 26);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(33, 13);
			this.labelFrom.TabIndex = 0;
			this.labelFrom.Text = "From:";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 552);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(591, 23);
			this.progressBar.TabIndex = 21;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(447, 517);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 20;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(528, 517);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 19;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxRecurring
			// 
			this.groupBoxRecurring.Controls.Add(this.checkBoxDeleteRecurring);
			this.groupBoxRecurring.Location = new System.Drawing.Point(186, 12);
			this.groupBoxRecurring.Name = "groupBoxRecurring";
			this.groupBoxRecurring.Size = new System.Drawing.Size(417, 74);
			this.groupBoxRecurring.TabIndex = 22;
			this.groupBoxRecurring.TabStop = false;
			this.groupBoxRecurring.Text = "Recurring";
			// 
			// checkBoxDeleteRecurring
			// 
			this.checkBoxDeleteRecurring.AutoSize = true;
			this.checkBoxDeleteRecurring.Checked = true;
			this.checkBoxDeleteRecurring.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDeleteRecurring.Location = new System.Drawing.Point(10, 20);
			this.checkBoxDeleteRecurring.Name = "checkBoxDeleteRecurring";
			this.checkBoxDeleteRecurring.Size = new System.Drawing.Size(319, 17);
			this.checkBoxDeleteRecurring.TabIndex = 0;
			this.checkBoxDeleteRecurring.Text = "Delete the portion of the recurrences within the selected dates";
			this.checkBoxDeleteRecurring.UseVisualStyleBackColor = true;
			// 
			// MassDeleteDialogV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(615, 587);
			this.ControlBox = false;
			this.Controls.Add(this.groupBoxRecurring);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxDates);
			this.Controls.Add(this.groupBoxEventTypes);
			this.Controls.Add(this.groupBoxEmployees);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MassDeleteDialogV2";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mass Delete";
			this.groupBoxEmployees.ResumeLayout(false);
			this.groupBoxEmployees.PerformLayout();
			this.groupBoxEventTypes.ResumeLayout(false);
			this.tabControlEventTypes.ResumeLayout(false);
			this.tabPageShifts.ResumeLayout(false);
			this.tabPageShifts.PerformLayout();
			this.tabPageTimeoffs.ResumeLayout(false);
			this.tabPageTimeoffs.PerformLayout();
			this.tabPageUnavailables.ResumeLayout(false);
			this.tabPageUnavailables.PerformLayout();
			this.tabPageBreaks.ResumeLayout(false);
			this.tabPageBreaks.PerformLayout();
			this.tabPageJobs.ResumeLayout(false);
			this.tabPageJobs.PerformLayout();
			this.groupBoxDates.ResumeLayout(false);
			this.groupBoxDates.PerformLayout();
			this.groupBoxRecurring.ResumeLayout(false);
			this.groupBoxRecurring.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Combo box entry pairing a schedule ID with its name; ToString supplies the text the
		/// ComboBox shows, and ID is read back after a selection.
		/// </summary>
		private struct ListItem
		{
			Guid m_id;
			string m_name;

			public ListItem(Guid id, string name)
			{
				m_id = id;
				m_name = name;
			}

			public Guid ID
			{
				get { return m_id; }
			}

			public string Name
			{
				get { return m_name; }
			}

			public override string ToString()
			{
				return m_name;
			}
		}
	}
}

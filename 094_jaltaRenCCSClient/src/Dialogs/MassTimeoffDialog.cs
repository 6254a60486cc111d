/*
 * Inserts time-off events for several employees at once, over a date range and a chosen set of
 * weekdays. The constructor fills the schedule combo box, an in-memory employee table bound to the
 * grid and a filtered view of time-off types, then opens a batched server update. Selecting
 * employees narrows the time-off types to those related to every selected employee, and picking a
 * type enables the date and time controls. On OK the dialog checks for conflicts, inserts time-off
 * and optional unavailable rows, checks accruals, and then sends or cancels the whole pending
 * update before showing a report built from m_eventsCreatedByEmployee.
 */
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.TimeEventData;
using jaltaRen.CCS.Client.TimebarView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
	/// <summary>
	/// Modal form whose insertions all belong to the one server update opened in the constructor,
	/// so every way out of the dialog must send or cancel it.
	/// </summary>
	public class MassTimeoffDialog : Form
	{
		/// <summary>
		/// Built only when the configuration holds at least one employee; while it is null,
		/// populateEmployees does nothing.
		/// </summary>
		private DataTable m_employeeTable;
		/// <summary>
		/// Live view over tblTimeOffType; populateTimeOff rewrites its RowFilter on every employee
		/// selection change, which also changes what the bound list box shows.
		/// </summary>
		private DataView m_filteredTimeOffTypeView;
		/// <summary>
		/// Per employee, the IDs of events inserted by this dialog keyed by start time, handed to
		/// the report; start times must be unique per employee because SortedList.Add throws on a
		/// duplicate key.
		/// </summary>
		private Dictionary<Guid, SortedList<DateTime, Guid>> m_eventsCreatedByEmployee;

		public MassTimeoffDialog()
		{
			InitializeComponent();
			foreach (tblLoadedScheduleRow scheduleRow in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
			{
				ConfigurationData.tblScheduleRow configScheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleRow.ScheduleID);
				comboBoxSchedules.Items.Add(new ListItem(configScheduleRow.ScheduleID, configScheduleRow.DisplayName));
			}
			// Selecting index 0 raises SelectedIndexChanged and so populateEmployees, but
			// m_employeeTable is still null at this point, so that call is a no-op and the grid is
			// filled by the explicit call below.
			if (comboBoxSchedules.Items.Count > 0)
			{
				comboBoxSchedules.SelectedIndex = 0;
			}
			
			if (SchedulingData.Instance.ConfigurationData.tblEmployee.Count > 0)
			{
				// set up employee table
				m_employeeTable = new DataTable("Employees");
				m_employeeTable.Columns.Add("EmployeeID", typeof(Guid));
				m_employeeTable.Columns.Add("FullName", typeof(string));
				m_employeeTable.Columns.Add("Reporting", typeof(string));
				m_employeeTable.Columns.Add("IsFullTime", typeof(bool));
				// The grid is bound before populateEmployees fills the table, so rows added there
				// appear in the grid directly.
				gridControlEmployees.DataSource = m_employeeTable;
				populateEmployees();
			}

			m_filteredTimeOffTypeView = new DataView(SchedulingData.Instance.ConfigurationData.tblTimeOffType);
			listBoxTimeOffTypeList.DataSource = m_filteredTimeOffTypeView;
			listBoxTimeOffTypeList.ValueMember = "TimeOffTypeID";
			listBoxTimeOffTypeList.DisplayMember = "DisplayName";

			// Any SelectionChanged raised while populateEmployees selected the first row found
			// m_filteredTimeOffTypeView still null, so the filter is applied here explicitly.
			populateTimeOff();

			// Every row inserted in buttonOK_Click is part of this update; buttonOK_Click sends or
			// cancels it, and buttonCancel_Click cancels it.
			ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.MassTimeoff);

			m_eventsCreatedByEmployee = new Dictionary<Guid, SortedList<DateTime, Guid>>();
		}

		#region control methods
		/// <summary>
		/// Rebuilds the employee table from tblEmployee sorted by FullName. While the schedule
		/// combo box is enabled, only employees related to the selected schedule are kept; with no
		/// ListItem selected, Guid.Empty is used as the schedule ID.
		/// </summary>
		private void populateEmployees()
		{
			if (m_employeeTable != null)
			{
				m_employeeTable.Clear();
				DataView constraintView = new DataView(SchedulingData.Instance.ConfigurationData.tblEmployee, string.Empty, "FullName", DataViewRowState.CurrentRows);
				foreach (DataRowView row in constraintView)
				{
					Guid employeeID = (Guid)row["EmployeeID"];
					// Employees without a payroll row count as full time; only an explicit
					// IsFullTime of false clears the flag.
					bool fullTime = true;

					ConfigurationData.tblEmployeePayrollRow payrollRow = SchedulingData.Instance.ConfigurationData.tblEmployeePayroll.FindByEmployeeID(employeeID);

					if (payrollRow != null && payrollRow.IsFullTime == false)
					{
						fullTime = false;
					}

					// Enabled follows checkBoxSchedules, and the designer wires EnabledChanged to
					// the same handler as SelectedIndexChanged, so ticking or unticking the box
					// rebuilds this list.
					if (comboBoxSchedules.Enabled)
					{
						ListItem listItem = comboBoxSchedules.SelectedItem is ListItem ? (ListItem)comboBoxSchedules.SelectedItem : new ListItem(Guid.Empty, string.Empty);
						Guid scheduleID = listItem.ID;

						if (SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(scheduleID, employeeID) != null)
						{
							m_employeeTable.Rows.Add(new object[] { employeeID, row["FullName"], row["Reporting"], fullTime });
						}
					}
					else
					{
						m_employeeTable.Rows.Add(new object[] { employeeID, row["FullName"], row["Reporting"], fullTime });
					}
				}
				// Selecting the first row gives populateTimeOff an employee to filter the time-off
				// types by.
				if (m_employeeTable.Rows.Count > 0)
				{
					gridViewEmployees.SelectRow(0);
				}
			}
		}

		/// <summary>
		/// Filters the time-off list to the types shared by all selected employees. The first
		/// selected employee's relations seed the list, and each further employee removes types it
		/// has no relation to. Example: the first employee has A, B and C, the second has A and C,
		/// so only A and C remain.
		/// </summary>
		private void populateTimeOff()
		{
			if (m_filteredTimeOffTypeView != null)
			{
				List<Guid> eligibleTimeOffTypes = new List<Guid>();
				int[] employeeRows = gridViewEmployees.GetSelectedRows();
				if (employeeRows.Length > 0)
				{
					Guid employeeID = (Guid)gridViewEmployees.GetDataRow(employeeRows[0])["EmployeeID"];

					ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
					foreach (ConfigurationData.tblEmployeeTimeOffTypeRelationRow relationRow in employeeRow.GettblEmployeeTimeOffTypeRelationRows())
					{
						eligibleTimeOffTypes.Add(relationRow.tblTimeOffTypeRow.TimeOffTypeID);
					}
				}

				for (int employeeRowIndex = 1; employeeRowIndex < employeeRows.Length; employeeRowIndex++)
				{
					Guid employeeID = (Guid)gridViewEmployees.GetDataRow(employeeRows[employeeRowIndex])["EmployeeID"];
					// Walks the list backwards so RemoveAt does not shift an unvisited entry into
					// the current index.
					for (int eligibleTimeOffTypeIndex = eligibleTimeOffTypes.Count - 1; eligibleTimeOffTypeIndex >= 0; eligibleTimeOffTypeIndex--)
					{
						if (SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.FindByEmployeeIDTimeOffTypeID(employeeID, eligibleTimeOffTypes[eligibleTimeOffTypeIndex]) == null)
						{
							eligibleTimeOffTypes.RemoveAt(eligibleTimeOffTypeIndex);
						}
					}
				}

				StringBuilder constraint = new StringBuilder();
				// The Guid.Empty term gives the OR chain a first clause, so the filter string is
				// well formed even when no types are eligible or nothing is selected.
				constraint.AppendFormat("TimeOffTypeID = '{0}'", Guid.Empty);
				foreach (Guid timeOffTypeID in eligibleTimeOffTypes)
				{
					constraint.AppendFormat(" OR TimeOffTypeID = '{0}'", timeOffTypeID);
				}
				m_filteredTimeOffTypeView.RowFilter = constraint.ToString();
				if (listBoxTimeOffTypeList.Items.Count > 0)
				{
					listBoxTimeOffTypeList.SelectedIndex = 0;
					// Called directly because assigning SelectedIndex 0 when it is already 0
					// raises no change event, and the time-value controls must still be enabled.
					listBoxTimeOffTypeList_SelectedIndexChanged(listBoxTimeOffTypeList, EventArgs.Empty);
				}
			}
		}

		#region schedule combo box and employees grid methods
		/// <summary>
		/// Enable the schedule combo box when the control is checked.
		/// </summary>
		private void checkBoxSchedules_CheckedChanged(object sender, EventArgs e)
		{
			// Changing Enabled raises EnabledChanged, which repopulates the employee grid with or
			// without the schedule restriction.
			comboBoxSchedules.Enabled = checkBoxSchedules.Checked;
		}

		/// <summary>
		/// Update the employee list when the schedule selection changes.
		/// </summary>
		private void comboBoxSchedules_SelectedIndexChanged(object sender, EventArgs e)
		{
			populateEmployees();
		}

		/// <summary>
		/// Select all rows in the grid.
		/// </summary>
		private void buttonSelectAll_Click(object sender, EventArgs e)
		{
			// Selecting rows raises SelectionChanged, so the time-off list is refiltered for the
			// whole grid.
			gridViewEmployees.SelectRows(0, gridViewEmployees.RowCount - 1);
		}

		/// <summary>
		/// Clear the grid selection.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			gridViewEmployees.ClearSelection();
		}

		/// <summary>
		/// Update the time off list when the employee selection changes.
		/// </summary>
		private void gridViewEmployees_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			populateTimeOff();
		}
		#endregion

		#region time off list methods
		/// <summary>
		/// Enable the time off value controls when a time off type is selected.
		/// </summary>
		private void listBoxTimeOffTypeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// OK is enabled here from the type selection alone; the date and weekday checks in
			// setButtonOKEnabled apply only on later date or weekday changes.
			bool enabled = listBoxTimeOffTypeList.SelectedIndex > -1;
			dateTimePickerStartDate.Enabled = enabled;
			dateTimePickerEndDate.Enabled = enabled;
			checkBoxGenerateMondays.Enabled = enabled;
			checkBoxGenerateTuesdays.Enabled = enabled;
			checkBoxGenerateWednesdays.Enabled = enabled;
			checkBoxGenerateThurdays.Enabled = enabled;
			checkBoxGenerateFridays.Enabled = enabled;
			checkBoxGenerateSaturdays.Enabled = enabled;
			checkBoxGenerateSundays.Enabled = enabled;
			dateTimePickerStartTime.Enabled = enabled;
			datetimePickerEndTime.Enabled = enabled;
			checkBoxBufferUnavailable.Enabled = enabled;
			buttonOK.Enabled = enabled;
		}
		#endregion

		#region generate time off values methods
		/// <summary>
		/// The start date should not be later than the end date, move the end date if that is the case.
		/// </summary>
		private void dateTimePickerStartDate_ValueChanged(object sender, EventArgs e)
		{
			if (dateTimePickerStartDate.Value > dateTimePickerEndDate.Value)
			{
				// Setting the end date raises its own ValueChanged handler, which then finds the
				// dates in order and changes nothing.
				dateTimePickerEndDate.Value = dateTimePickerStartDate.Value;
			}
			setButtonOKEnabled();
		}

		/// <summary>
		/// The end date should not be earlier than the start date, move the start date if that is the case.
		/// </summary>
		private void dateTimePickerEndDate_ValueChanged(object sender, EventArgs e)
		{
			if (dateTimePickerEndDate.Value < dateTimePickerStartDate.Value)
			{
				dateTimePickerStartDate.Value = dateTimePickerEndDate.Value;
			}
			setButtonOKEnabled();
		}

		/// <summary>
		/// Enable the OK button if at least one day is checked.
		/// </summary>
		private void dayOfWeekCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			setButtonOKEnabled();
		}

		/// <summary>
		/// Snap the start time value.
		/// </summary>
		private void dateTimePickerStartTime_Validating(object sender, CancelEventArgs e)
		{
			snapTimeControl(dateTimePickerStartTime);
		}

		/// <summary>
		/// Snap the end time value.
		/// </summary>
		private void datetimePickerEndTime_Validating(object sender, CancelEventArgs e)
		{
			snapTimeControl(datetimePickerEndTime);
		}
		#endregion

		#region OK and cancel methods
		/// <summary>
		/// Perform insertions based on user input.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Answering No leaves the dialog open with the server update still pending.
			if (MessageBox.Show(Strings.MessageFinishMassDeletion, Strings.CaptionMassTimeOff, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				TimeSpan start = dateTimePickerStartTime.Value.TimeOfDay;
				TimeSpan end = datetimePickerEndTime.Value.TimeOfDay;
				// Example: 22:00 to 06:00 gives end 30:00 and dayShift true, so the event runs
				// from 22:00 to 06:00 the next day. An end of 00:00 becomes 24:00 with no shift,
				// and equal times such as 09:00 to 09:00 give a 24-hour event with dayShift true.
				bool dayShift = false;
				if (end == TimeSpan.Zero) // midnight maps to next day
				{
					end = new TimeSpan(1, 0, 0, 0);
				}
				else if (end <= start) // no interval or overnight timeoffs should map to the next day
				{
					dayShift = true;
					end += new TimeSpan(1, 0, 0, 0);
				}

				Dictionary<Guid, List<Guid>> employeesOverlapped = new Dictionary<Guid, List<Guid>>();
				List<Guid> employeesOutsideAccruals = new List<Guid>();

				// Holds the IDs of the employees selected in the grid, who all receive the same
				// events.
				List<Guid> unboundTimeOffs = new List<Guid>();
				int[] selectedEmployeeRows = gridViewEmployees.GetSelectedRows();
				if (selectedEmployeeRows.Length > 0)
				{
					foreach (int rowHandle in selectedEmployeeRows)
					{
						unboundTimeOffs.Add((Guid)gridViewEmployees.GetDataRow(rowHandle)["EmployeeID"]);
					}
				}

				// Example: Friday to Tuesday with only Monday to Friday checked yields Friday,
				// Monday and Tuesday.
				List<DateTime> daysToGenerate = new List<DateTime>();
				DateTime date = dateTimePickerStartDate.Value.Date;
				while (date <= dateTimePickerEndDate.Value.Date) // loop each day
				{
					if ((date.DayOfWeek == DayOfWeek.Monday && checkBoxGenerateMondays.Checked) ||
						(date.DayOfWeek == DayOfWeek.Tuesday && checkBoxGenerateTuesdays.Checked) ||
						(date.DayOfWeek == DayOfWeek.Wednesday && checkBoxGenerateWednesdays.Checked) ||
						(date.DayOfWeek == DayOfWeek.Thursday && checkBoxGenerateThurdays.Checked) ||
						(date.DayOfWeek == DayOfWeek.Friday && checkBoxGenerateFridays.Checked) ||
						(date.DayOfWeek == DayOfWeek.Saturday && checkBoxGenerateSaturdays.Checked) ||
						(date.DayOfWeek == DayOfWeek.Sunday && checkBoxGenerateSundays.Checked))
					{
						daysToGenerate.Add(date);
					}
					date = date.AddDays(1.0);
				}

				Guid timeOffTypeID = ((ConfigurationData.tblTimeOffTypeRow)((DataRowView)listBoxTimeOffTypeList.SelectedItem).Row).TimeOffTypeID;
				// With no employees or no matching days, nothing is inserted; both problem lists
				// stay empty, so the update is sent and an empty report is shown.
				if (unboundTimeOffs.Count > 0 && daysToGenerate.Count > 0)
				{
					// Loads existing events from one day before to one day after the range, so
					// overnight events and buffer periods at the edges are visible to the conflict
					// check.
					SchedulingData.Instance.LoadEmployeeTimeEvents(unboundTimeOffs.ToArray(), dateTimePickerStartDate.Value.Date.AddDays(-1.0), dateTimePickerEndDate.Value.Date.AddDays(1.0));

					// check for overlaps
					foreach (Guid employeeID in unboundTimeOffs)
					{
						List<Guid> allOverlappedEvents = new List<Guid>();
						foreach (DateTime generateDate in daysToGenerate)
						{
							DateTime startDateTime = generateDate.Add(start);
							DateTime endDateTime = generateDate.Add(end);
							// The buffer unavailables will fill the rest of the day, so the
							// checked window runs from midnight to the later of the event end and
							// the next midnight. For example, 09:00 to 17:00 checks the whole day,
							// and 22:00 to 06:00 checks up to 06:00 the next day.
							if (checkBoxBufferUnavailable.Checked)
							{
								// check for generated unavailables, they start out covering the whole day
								startDateTime = generateDate;
								endDateTime = endDateTime > generateDate.AddDays(1.0) ? endDateTime : generateDate.AddDays(1.0);
							}

							allOverlappedEvents.AddRange(WarningVerification.GetTimeEventConflictIDs(startDateTime, endDateTime, employeeID));
						}
						if (allOverlappedEvents.Count > 0)
						{
							employeesOverlapped.Add(employeeID, allOverlappedEvents);
						}
					}

					// Any conflict for any employee means no rows are inserted for anyone.
					if (employeesOverlapped.Count == 0)
					{
						foreach (Guid employeeID in unboundTimeOffs)
						{
							// generate timeoffs and unavailables
							for (int daysIndex = 0; daysIndex < daysToGenerate.Count; daysIndex++)
							{
								DateTime startDateTime = daysToGenerate[daysIndex].Add(start);
								DateTime endDateTime = daysToGenerate[daysIndex].Add(end);
								if (checkBoxBufferUnavailable.Checked)
								{
									// For overnight events on consecutive days, the gap between
									// the previous event's end and this start becomes unavailable.
									// For example, with 22:00 to 06:00, the second day gets
									// unavailable from 06:00 to 22:00.
									if (dayShift && daysIndex > 0 && daysToGenerate[daysIndex - 1].AddDays(1.0) == daysToGenerate[daysIndex] && endDateTime.AddDays(-1.0) < startDateTime) // created time off crosses day border
									{
										insertUnavailableTimeEvent(employeeID, endDateTime.AddDays(-1.0), startDateTime);
									}
									else if (daysIndex == 0 || !dayShift || daysToGenerate[daysIndex - 1].AddDays(1.0) != daysToGenerate[daysIndex]) // first time off, no day shift, or a day shift after a missing day
									{
										if (startDateTime.TimeOfDay != TimeSpan.Zero) // doesn't start at midnight
										{
											insertUnavailableTimeEvent(employeeID, daysToGenerate[daysIndex], startDateTime);
										}
									}
									insertTimeOffTimeEvent(timeOffTypeID, employeeID, startDateTime, endDateTime);
									// Without a day shift, the rest of the day after the end
									// becomes unavailable. Example: 09:00 to 17:00 gives
									// unavailable 00:00 to 09:00, time off 09:00 to 17:00, and
									// unavailable 17:00 to 24:00. An end of 24:00 has TimeOfDay
									// zero and adds nothing.
									if (endDateTime.TimeOfDay != TimeSpan.Zero && !dayShift)
									{
										insertUnavailableTimeEvent(employeeID, endDateTime, daysToGenerate[daysIndex].AddDays(1.0));
									}
								}
								else
								{
									insertTimeOffTimeEvent(timeOffTypeID, employeeID, startDateTime, endDateTime);
								}
							}
						}

						// check for time off & accrual violations
						StringBuilder accrualMessages = new StringBuilder();
						// Checks accruals from the first generated day to the day after the last.
						// The message builder is replaced after each hit, so only the employees
						// whose own check produced text are listed.
						foreach (Guid employeeID in unboundTimeOffs)
						{
							WarningVerification.WarnOutsideAccrual(employeeID, daysToGenerate[0], daysToGenerate[daysToGenerate.Count - 1].AddDays(1.0), timeOffTypeID, false, false, true, ref accrualMessages);
							if (accrualMessages.Length > 0)
							{
								employeesOutsideAccruals.Add(employeeID);
								accrualMessages = new StringBuilder();
							}
						}
					}
				}

				// Any overlap or accrual problem cancels the whole batch, including rows already
				// inserted, and the created-event index is cleared so the report lists no events
				// as created.
				if (employeesOverlapped.Count == 0 && employeesOutsideAccruals.Count == 0)
				{
					ServerUpdateManager.SendServerUpdate(false);
				}
				else
				{
					// cancel the insertions
					ServerUpdateManager.CancelServerUpdate(false);
					m_eventsCreatedByEmployee.Clear();
				}

				// generate report
				MassTimeoffReport report = new MassTimeoffReport(m_eventsCreatedByEmployee, employeesOverlapped, employeesOutsideAccruals);
				report.WriteReport();
				report.ShowReport();

				// The result is OK whether the batch was sent or cancelled; the outcome is
				// reported only through the report.
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Cancel dialog and quit.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			ServerUpdateManager.CancelServerUpdate(false);
			Close();
		}
		#endregion
		#endregion

		#region utility methods 
		/// <summary>
		/// Enable the OK button if the dates are ok and at least one day has been selected.
		/// </summary>
		private void setButtonOKEnabled()
		{
			// Compares the full picker values, including any time part, not just the dates.
			bool validDates = dateTimePickerStartDate.Value <= dateTimePickerEndDate.Value;
			bool atLeastOneDay = checkBoxGenerateMondays.Checked ||
				checkBoxGenerateTuesdays.Checked ||
				checkBoxGenerateWednesdays.Checked ||
				checkBoxGenerateThurdays.Checked ||
				checkBoxGenerateFridays.Checked ||
				checkBoxGenerateSaturdays.Checked ||
				checkBoxGenerateSundays.Checked;

			buttonOK.Enabled = validDates && atLeastOneDay;
		}

		/// <summary>
		/// Snap the time control to the correct slot based on the database setting.
		/// </summary>
		/// <param name="dateTimePicker">The time control to snap</param>
		private void snapTimeControl(DateTimePicker dateTimePicker)
		{
			DateTime time = dateTimePicker.Value;
			int snapToGrid = getSnapToGrid();
			// Rounds to the nearest grid slot, with a remainder up to half the grid rounding down.
			// Example with 15: 09:07 has remainder 7, and 7 is at most 15/2 = 7, so it becomes
			// 09:00; 09:08 has remainder 8 and moves up 7 minutes to 09:15. Seconds are dropped as
			// well, because TotalMinutes keeps its fraction.
			if ((int)time.TimeOfDay.TotalMinutes % snapToGrid <= snapToGrid / 2)
			{
				dateTimePicker.Value = time.AddMinutes(-(time.TimeOfDay.TotalMinutes % snapToGrid));
			}
			else
			{
				dateTimePicker.Value = time.AddMinutes(snapToGrid - (time.TimeOfDay.TotalMinutes % snapToGrid));
			}
		}

		/// <summary>
		/// Get the snap to grid value as set in the database.
		/// </summary>
		/// <returns>The snap to grid value.</returns>
		private int getSnapToGrid()
		{
			// The stored preference text is parsed as an integer, and int.Parse throws on
			// non-numeric text; values that match no listed case fall back to 15 minutes.
			switch ((SnapToGrid)int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((Int16)Preference.General_SnapToGrid).Value))
			{
				case SnapToGrid.FiveMinutes:
					return 5;
				case SnapToGrid.FifteenMinutes:
					return 15;
				case SnapToGrid.ThirtyMinutes:
					return 30;
				case SnapToGrid.SixtyMinutes:
					return 60;
				default:
					return 15;
			}
		}

		/// <summary>
		/// Insert a timeoff event into the database.
		/// </summary>
		/// <param name="timeOffTypeID">The timeoff type of the event.</param>
		/// <param name="employeeID">The employee of the event.</param>
		/// <param name="startDateTime">The start datetime of the event.</param>
		/// <param name="endDateTime">The end datetime of the event.</param>
		private void insertTimeOffTimeEvent(Guid timeOffTypeID, Guid employeeID, DateTime startDateTime, DateTime endDateTime)
		{
			// primary time event
			tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
			// The primary row is added before the time-off row, because the child row later reads
			// its parent through tblPrimaryTimeEventRow, which resolves only once the parent is in
			// the table.
			primaryRow.TimeEventID = Guid.NewGuid();
			primaryRow.EventType = (byte)EventType.Timeoff;
			primaryRow.EmployeeID = employeeID;
			primaryRow.StartDateTime = startDateTime;
			primaryRow.EndDateTime = endDateTime;
			primaryRow.Locked = false;
			SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(primaryRow);

			// timeoff time event
			tblTimeOffTimeEventRow timeOffRow = SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.NewtblTimeOffTimeEventRow();
			timeOffRow.TimeEventID = primaryRow.TimeEventID;
			timeOffRow.TimeOffTypeID = timeOffTypeID;
			SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(timeOffRow);

			// Records the event for the report under its employee and start time.
			addEventToIndex(timeOffRow.TimeEventID, timeOffRow.tblPrimaryTimeEventRow.EmployeeID, timeOffRow.tblPrimaryTimeEventRow.StartDateTime);
		}

		/// <summary>
		/// Insert an unavailable event into the database.
		/// </summary>
		/// <param name="employeeID">The employee of the event.</param>
		/// <param name="startDateTime">The start datetime of the event.</param>
		/// <param name="endDateTime">The end datetime of the event.</param>
		private void insertUnavailableTimeEvent(Guid employeeID, DateTime startDateTime, DateTime endDateTime)
		{
			// primary time event
			tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
			// Unavailable events consist only of a primary row and have no child detail row.
			primaryRow.TimeEventID = Guid.NewGuid();
			primaryRow.EventType = (byte)EventType.Unavailable;
			primaryRow.EmployeeID = employeeID;
			primaryRow.StartDateTime = startDateTime;
			primaryRow.EndDateTime = endDateTime;
			primaryRow.Locked = false;
			SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(primaryRow);

			addEventToIndex(primaryRow.TimeEventID, primaryRow.EmployeeID, primaryRow.StartDateTime);
		}

		/// <summary>
		/// Adds the time event to be tracked to the list of all events created during the mass timeoff operation.
		/// </summary>
		/// <param name="timeEventID">The ID of the event to be tracked.</param>
		/// <param name="employeeID">The employee ID of the event to be tracked.</param>
		/// <param name="start">The start date time of the event to be tracked.</param>
		void addEventToIndex(Guid timeEventID, Guid employeeID, DateTime start)
		{
			// Creates each employee's sorted list on first use.
			if (!m_eventsCreatedByEmployee.ContainsKey(employeeID))
			{
				m_eventsCreatedByEmployee.Add(employeeID, new SortedList<DateTime,Guid>());
			}
			m_eventsCreatedByEmployee[employeeID].Add(start, timeEventID);
		}
		#endregion

		#region list item
		/// <summary>
		/// A schedule entry shown in the schedule combo box.
		/// </summary>
		private struct ListItem
		{
			private Guid m_id;
			private string m_name;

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

			/// <summary>
			/// The combo box displays items through ToString, so the schedule's display name is
			/// shown while ID carries the key.
			/// </summary>
			public override string ToString()
			{
				return m_name;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Owns designer-created components, which are released in Dispose.
		/// </summary>
		private IContainer components;
		private Button buttonCancel;
		private Button buttonOK;
		private GroupBox groupBoxEmployees;
		private DevExpress.XtraGrid.GridControl gridControlEmployees;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewEmployees;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnReporting;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFullTime;
		private Button buttonSelectAll;
		private Button buttonClearAll;
		private ComboBox comboBoxSchedules;
		private CheckBox checkBoxSchedules;
		private GroupBox groupBox1;
		private ListBox listBoxTimeOffTypeList;
		private CheckBox checkBoxBufferUnavailable;
		private GroupBox groupBox3;
		private DateTimePicker dateTimePickerEndDate;
		private CheckBox checkBoxGenerateSundays;
		private Label label4;
		private DateTimePicker dateTimePickerStartDate;
		private CheckBox checkBoxGenerateSaturdays;
		private Label label2;
		private CheckBox checkBoxGenerateMondays;
		private CheckBox checkBoxGenerateFridays;
		private CheckBox checkBoxGenerateTuesdays;
		private CheckBox checkBoxGenerateWednesdays;
		private CheckBox checkBoxGenerateThurdays;
		private DateTimePicker datetimePickerEndTime;
		private Label label5;
		private DateTimePicker dateTimePickerStartTime;
		private Label label6;
		private GroupBox groupBox2;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not when called from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxEmployees = new System.Windows.Forms.GroupBox();
			this.buttonClearAll = new System.Windows.Forms.Button();
			this.comboBoxSchedules = new System.Windows.Forms.ComboBox();
			this.buttonSelectAll = new System.Windows.Forms.Button();
			this.checkBoxSchedules = new System.Windows.Forms.CheckBox();
			this.gridControlEmployees = new DevExpress.XtraGrid.GridControl();
			this.gridViewEmployees = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnReporting = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnFullTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listBoxTimeOffTypeList = new System.Windows.Forms.ListBox();
			this.checkBoxBufferUnavailable = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
			this.checkBoxGenerateSundays = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
			this.checkBoxGenerateSaturdays = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxGenerateMondays = new System.Windows.Forms.CheckBox();
			this.checkBoxGenerateFridays = new System.Windows.Forms.CheckBox();
			this.checkBoxGenerateTuesdays = new System.Windows.Forms.CheckBox();
			this.checkBoxGenerateWednesdays = new System.Windows.Forms.CheckBox();
			this.checkBoxGenerateThurdays = new System.Windows.Forms.CheckBox();
			this.datetimePickerEndTime = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBoxEmployees.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(570, 437);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(489, 437);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBoxEmployees
			// 
			this.groupBoxEmployees.Controls.Add(this.buttonClearAll);
			this.groupBoxEmployees.Controls.Add(this.comboBoxSchedules);
			this.groupBoxEmployees.Controls.Add(this.buttonSelectAll);
			this.groupBoxEmployees.Controls.Add(this.checkBoxSchedules);
			this.groupBoxEmployees.Controls.Add(this.gridControlEmployees);
			this.groupBoxEmployees.Location = new System.Drawing.Point(12, 12);
			this.groupBoxEmployees.Name = "groupBoxEmployees";
			this.groupBoxEmployees.Size = new System.Drawing.Size(244, 419);
			this.groupBoxEmployees.TabIndex = 14;
			this.groupBoxEmployees.TabStop = false;
			this.groupBoxEmployees.Text = "Employees";
			// 
			// buttonClearAll
			// 
			this.buttonClearAll.Location = new System.Drawing.Point(87, 390);
			this.buttonClearAll.Name = "buttonClearAll";
			this.buttonClearAll.Size = new System.Drawing.Size(75, 23);
			this.buttonClearAll.TabIndex = 19;
			this.buttonClearAll.Text = "Clear All";
			this.buttonClearAll.UseVisualStyleBackColor = true;
			this.buttonClearAll.Click += new System.EventHandler(this.button1_Click);
			// 
			// comboBoxSchedules
			// 
			this.comboBoxSchedules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSchedules.FormattingEnabled = true;
			this.comboBoxSchedules.Location = new System.Drawing.Point(88, 19);
			this.comboBoxSchedules.Name = "comboBoxSchedules";
			this.comboBoxSchedules.Size = new System.Drawing.Size(150, 21);
			this.comboBoxSchedules.TabIndex = 18;
			this.comboBoxSchedules.EnabledChanged += new System.EventHandler(this.comboBoxSchedules_SelectedIndexChanged);
			this.comboBoxSchedules.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchedules_SelectedIndexChanged);
			// 
			// buttonSelectAll
			// 
			this.buttonSelectAll.Location = new System.Drawing.Point(6, 390);
			this.buttonSelectAll.Name = "buttonSelectAll";
			this.buttonSelectAll.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectAll.TabIndex = 13;
			this.buttonSelectAll.Text = "Select All";
			this.buttonSelectAll.UseVisualStyleBackColor = true;
			this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
			// 
			// checkBoxSchedules
			// 
			this.checkBoxSchedules.AutoSize = true;
			this.checkBoxSchedules.Checked = true;
			this.checkBoxSchedules.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSchedules.Location = new System.Drawing.Point(6, 21);
			this.checkBoxSchedules.Name = "checkBoxSchedules";
			this.checkBoxSchedules.Size = new System.Drawing.Size(76, 17);
			this.checkBoxSchedules.TabIndex = 17;
			this.checkBoxSchedules.Text = "Schedules";
			this.checkBoxSchedules.UseVisualStyleBackColor = true;
			this.checkBoxSchedules.CheckedChanged += new System.EventHandler(this.checkBoxSchedules_CheckedChanged);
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
			this.gridControlEmployees.Size = new System.Drawing.Size(232, 338);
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listBoxTimeOffTypeList);
			this.groupBox1.Location = new System.Drawing.Point(262, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 419);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Time off";
			// 
			// listBoxTimeOffTypeList
			// 
			this.listBoxTimeOffTypeList.FormattingEnabled = true;
			this.listBoxTimeOffTypeList.Location = new System.Drawing.Point(6, 19);
			this.listBoxTimeOffTypeList.Name = "listBoxTimeOffTypeList";
			this.listBoxTimeOffTypeList.Size = new System.Drawing.Size(188, 394);
			this.listBoxTimeOffTypeList.TabIndex = 0;
			this.listBoxTimeOffTypeList.SelectedIndexChanged += new System.EventHandler(this.listBoxTimeOffTypeList_SelectedIndexChanged);
			// 
			// checkBoxBufferUnavailable
			// 
			this.checkBoxBufferUnavailable.Checked = true;
			this.checkBoxBufferUnavailable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBufferUnavailable.Enabled = false;
			this.checkBoxBufferUnavailable.Location = new System.Drawing.Point(6, 71);
			this.checkBoxBufferUnavailable.Name = "checkBoxBufferUnavailable";
			this.checkBoxBufferUnavailable.Size = new System.Drawing.Size(154, 32);
			this.checkBoxBufferUnavailable.TabIndex = 22;
			this.checkBoxBufferUnavailable.Text = "Mark remaining periods of the day as unavailable";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.dateTimePickerEndDate);
			this.groupBox3.Controls.Add(this.checkBoxGenerateSundays);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.dateTimePickerStartDate);
			this.groupBox3.Controls.Add(this.checkBoxGenerateSaturdays);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.checkBoxGenerateMondays);
			this.groupBox3.Controls.Add(this.checkBoxGenerateFridays);
			this.groupBox3.Controls.Add(this.checkBoxGenerateTuesdays);
			this.groupBox3.Controls.Add(this.checkBoxGenerateWednesdays);
			this.groupBox3.Controls.Add(this.checkBoxGenerateThurdays);
			this.groupBox3.Location = new System.Drawing.Point(468, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(170, 192);
			this.groupBox3.TabIndex = 20;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Time off dates";
			// 
			// dateTimePickerEndDate
			// 
			this.dateTimePickerEndDate.Enabled = false;
			this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerEndDate.Location = new System.Drawing.Point(68, 45);
			this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
			this.dateTimePickerEndDate.Size = new System.Drawing.Size(88, 20);
			this.dateTimePickerEndDate.TabIndex = 3;
			this.dateTimePickerEndDate.ValueChanged += new System.EventHandler(this.dateTimePickerEndDate_ValueChanged);
			// 
			// checkBoxGenerateSundays
			// 
			this.checkBoxGenerateSundays.Checked = true;
			this.checkBoxGenerateSundays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateSundays.Enabled = false;
			this.checkBoxGenerateSundays.Location = new System.Drawing.Point(9, 167);
			this.checkBoxGenerateSundays.Name = "checkBoxGenerateSundays";
			this.checkBoxGenerateSundays.Size = new System.Drawing.Size(104, 16);
			this.checkBoxGenerateSundays.TabIndex = 6;
			this.checkBoxGenerateSundays.Text = "Sunday";
			this.checkBoxGenerateSundays.CheckedChanged += new System.EventHandler(this.dayOfWeekCheckBox_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 23);
			this.label4.TabIndex = 2;
			this.label4.Text = "End date";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerStartDate
			// 
			this.dateTimePickerStartDate.Enabled = false;
			this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerStartDate.Location = new System.Drawing.Point(68, 19);
			this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
			this.dateTimePickerStartDate.Size = new System.Drawing.Size(88, 20);
			this.dateTimePickerStartDate.TabIndex = 1;
			this.dateTimePickerStartDate.ValueChanged += new System.EventHandler(this.dateTimePickerStartDate_ValueChanged);
			// 
			// checkBoxGenerateSaturdays
			// 
			this.checkBoxGenerateSaturdays.Checked = true;
			this.checkBoxGenerateSaturdays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateSaturdays.Enabled = false;
			this.checkBoxGenerateSaturdays.Location = new System.Drawing.Point(9, 151);
			this.checkBoxGenerateSaturdays.Name = "checkBoxGenerateSaturdays";
			this.checkBoxGenerateSaturdays.Size = new System.Drawing.Size(104, 16);
			this.checkBoxGenerateSaturdays.TabIndex = 5;
			this.checkBoxGenerateSaturdays.Text = "Saturday";
			this.checkBoxGenerateSaturdays.CheckedChanged += new System.EventHandler(this.dayOfWeekCheckBox_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "Start date";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxGenerateMondays
			// 
			this.checkBoxGenerateMondays.Checked = true;
			this.checkBoxGenerateMondays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateMondays.Enabled = false;
			this.checkBoxGenerateMondays.Location = new System.Drawing.Point(9, 71);
			this.checkBoxGenerateMondays.Name = "checkBoxGenerateMondays";
			this.checkBoxGenerateMondays.Size = new System.Drawing.Size(104, 16);
			this.checkBoxGenerateMondays.TabIndex = 0;
			this.checkBoxGenerateMondays.Text = "Monday";
			this.checkBoxGenerateMondays.CheckedChanged += new System.EventHandler(this.dayOfWeekCheckBox_CheckedChanged);
			// 
			// checkBoxGenerateFridays
			// 
			this.checkBoxGenerateFridays.Checked = true;
			this.checkBoxGenerateFridays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateFridays.Enabled = false;
			this.checkBoxGenerateFridays.Location = new System.Drawing.Point(9, 135);
			this.checkBoxGenerateFridays.Name = "checkBoxGenerateFridays";
			this.checkBoxGenerateFridays.Size = new System.Drawing.Size(104, 16);
			this.checkBoxGenerateFridays.TabIndex = 4;
			this.checkBoxGenerateFridays.Text = "Friday";
			this.checkBoxGenerateFridays.CheckedChanged += new System.EventHandler(this.dayOfWeekCheckBox_CheckedChanged);
			// 
			// checkBoxGenerateTuesdays
			// 
			this.checkBoxGenerateTuesdays.Checked = true;
			this.checkBoxGenerateTuesdays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateTuesdays.Enabled = false;
			this.checkBoxGenerateTuesdays.Location = new System.Drawing.Point(9, 87);
			this.checkBoxGenerateTuesdays.Name = "checkBoxGenerateTuesdays";
			this.checkBoxGenerateTuesdays.Size = new System.Drawing.Size(104, 16);
			this.checkBoxGenerateTuesdays.TabIndex = 1;
			this.checkBoxGenerateTuesdays.Text = "Tuesday";
			this.checkBoxGenerateTuesdays.CheckedChanged += new System.EventHandler(this.dayOfWeekCheckBox_CheckedChanged);
			// 
			// checkBoxGenerateWednesdays
			// 
			this.checkBoxGenerateWednesdays.Checked = true;
			this.checkBoxGenerateWednesdays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateWednesdays.Enabled = false;
			this.checkBoxGenerateWednesdays.Location = new System.Drawing.Point(9, 103);
			this.checkBoxGenerateWednesdays.Name = "checkBoxGenerateWednesdays";
			this.checkBoxGenerateWednesdays.Size = new System.Drawing.Size(104, 16);
			this.checkBoxGenerateWednesdays.TabIndex = 2;
			this.checkBoxGenerateWednesdays.Text = "Wednesday";
			this.checkBoxGenerateWednesdays.CheckedChanged += new System.EventHandler(this.dayOfWeekCheckBox_CheckedChanged);
			// 
			// checkBoxGenerateThurdays
			// 
			this.checkBoxGenerateThurdays.Checked = true;
			this.checkBoxGenerateThurdays.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGenerateThurdays.Enabled = false;
			this.checkBoxGenerateThurdays.Location = new System.Drawing.Point(9, 119);
			this.checkBoxGenerateThurdays.Name = "checkBoxGenerateThurdays";
			this.checkBoxGenerateThurdays.Size = new System.Drawing.Size(104, 16);
			this.checkBoxGenerateThurdays.TabIndex = 3;
			this.checkBoxGenerateThurdays.Text = "Thursday";
			this.checkBoxGenerateThurdays.CheckedChanged += new System.EventHandler(this.dayOfWeekCheckBox_CheckedChanged);
			// 
			// datetimePickerEndTime
			// 
			this.datetimePickerEndTime.CustomFormat = "hh:mm tt";
			this.datetimePickerEndTime.Enabled = false;
			this.datetimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.datetimePickerEndTime.Location = new System.Drawing.Point(68, 45);
			this.datetimePickerEndTime.Name = "datetimePickerEndTime";
			this.datetimePickerEndTime.ShowUpDown = true;
			this.datetimePickerEndTime.Size = new System.Drawing.Size(88, 20);
			this.datetimePickerEndTime.TabIndex = 7;
			this.datetimePickerEndTime.Value = new System.DateTime(2009, 10, 19, 17, 0, 0, 0);
			this.datetimePickerEndTime.Validating += new System.ComponentModel.CancelEventHandler(this.datetimePickerEndTime_Validating);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 23);
			this.label5.TabIndex = 6;
			this.label5.Text = "End time";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerStartTime
			// 
			this.dateTimePickerStartTime.CustomFormat = "hh:mm tt";
			this.dateTimePickerStartTime.Enabled = false;
			this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerStartTime.Location = new System.Drawing.Point(68, 19);
			this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
			this.dateTimePickerStartTime.ShowUpDown = true;
			this.dateTimePickerStartTime.Size = new System.Drawing.Size(88, 20);
			this.dateTimePickerStartTime.TabIndex = 5;
			this.dateTimePickerStartTime.Value = new System.DateTime(2009, 10, 19, 9, 0, 0, 0);
			this.dateTimePickerStartTime.Validating += new System.ComponentModel.CancelEventHandler(this.dateTimePickerStartTime_Validating);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 23);
			this.label6.TabIndex = 4;
			this.label6.Text = "Start time";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBoxBufferUnavailable);
			this.groupBox2.Controls.Add(this.datetimePickerEndTime);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.dateTimePickerStartTime);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(468, 210);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(170, 112);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Time off time";
			// 
			// MassTimeoffDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(657, 472);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBoxEmployees);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "MassTimeoffDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Timeoff Mass Insert";
			this.groupBoxEmployees.ResumeLayout(false);
			this.groupBoxEmployees.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

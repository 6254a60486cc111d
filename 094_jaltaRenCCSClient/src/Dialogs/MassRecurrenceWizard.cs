/*
 * Runs a four-step wizard that copies existing shifts, time off and unavailable periods from a
 * template day or week onto a recurrence pattern. The constructor fills an employee table from the
 * schedules loaded in the client, and the panels for each step are swapped by m_currentStep
 * through adjustControls. Leaving steps 2 and 3 asks the server for the matching time events and
 * blocks the step when there are none. Finish checks the range limits and then starts a background
 * thread. That thread reads the controls on the UI thread, calls
 * RecurrenceManager.GenerateRecurrence with conflict callbacks that show dialogs on the UI thread,
 * shows progress events on the bar, and closes the form with OK or Abort.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using Aspose.Recurrence;
using DevExpress.XtraGrid;
using jaltaRen.Common;
using System.Threading;

namespace jaltaRen.CCS.Client.Dialogs
{
	/// <summary>
	/// Only m_currentStep (1 to 4) and the employee table carry wizard state between steps; every
	/// other choice is read straight from the controls when the events are fetched or the
	/// recurrence is built.
	/// </summary>
	public class MassRecurrenceWizard : Form
	{
		/// <summary>
		/// Has one row per distinct employee across all loaded schedules; the grid edits IsSelected
		/// through m_employeeView, but GetSelectedEmployeeIDs reads this table directly, so sorting
		/// or filtering the view does not change which IDs are sent.
		/// </summary>
		private DataTable m_employeeTable;
		private DataView m_employeeView;
		private RadioGroup endChoice;
		private RadioGroup recurrenceChoice;
		private RadioGroup dailyChoice;
		private RadioGroup monthlyChoice;
		private RadioGroup yearlyChoice;
		/// <summary>
		/// Set by the constructor when no employee was found; OnLoad reads it and closes the form,
		/// because the constructor cannot close a form that is not shown yet.
		/// </summary>
		private bool m_cancelLoad;
		private CCSClientForm mClientForm = null;
		/// <summary>
		/// Kept between 1 and 4 because the back button is disabled at step 1 and the next button
		/// at step 4.
		/// </summary>
		private int m_currentStep = 1;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.Button finishButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Panel panel1a;
		private System.Windows.Forms.Panel panel1b;
		private System.Windows.Forms.Panel panel2b;
		private System.Windows.Forms.Panel panel2a;
		private System.Windows.Forms.Panel panel3b;
		private System.Windows.Forms.Panel panel3a;
		private System.Windows.Forms.Panel panel4b;
		private System.Windows.Forms.Panel panel4a;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker WeekTemplateEndDay;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker WeekTemplateStartDay;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.DateTimePicker DayTemplateEndTime;
		private System.Windows.Forms.DateTimePicker DayTemplateStartTime;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.DateTimePicker DayTemplateStartDay;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.RadioButton UseWeekTemplateRadio;
		private System.Windows.Forms.RadioButton UseDayTemplateRadio;
		private System.Windows.Forms.Button UnselectAllPeople;
		private System.Windows.Forms.Button SelectAllPeople;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox RecurUnavailables;
		private System.Windows.Forms.CheckBox RecurTimeoffs;
		private System.Windows.Forms.CheckBox RecurShifts;
		private System.Windows.Forms.Label label18;
		private DevExpress.XtraGrid.GridControl selectedEmployeeGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView selectEmployeeGridView;
		private DevExpress.XtraGrid.Columns.GridColumn selectedColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit employeeSelectionCheckEdit;
		private DevExpress.XtraGrid.Columns.GridColumn employeeNameColumn;
		public System.Windows.Forms.GroupBox rangeGroup;
		public System.Windows.Forms.NumericUpDown endMaxOccurrencesEdit;
		public System.Windows.Forms.DateTimePicker endDatePicker;
		public System.Windows.Forms.RadioButton endDateRadio;
		public System.Windows.Forms.Label endMaxOccurrencesLabel;
		public System.Windows.Forms.RadioButton endNoneRadio;
		public System.Windows.Forms.DateTimePicker startDatePicker;
		public System.Windows.Forms.Label startDateLabel;
		public System.Windows.Forms.RadioButton endMaxOccurrencesRadio;
		public System.Windows.Forms.GroupBox recurrenceGroup;
		public System.Windows.Forms.GroupBox separatorGroup;
		public System.Windows.Forms.RadioButton monthlyRadio;
		public System.Windows.Forms.RadioButton weeklyRadio;
		public System.Windows.Forms.RadioButton dailyRadio;
		public System.Windows.Forms.Panel dailyPanel;
		public System.Windows.Forms.NumericUpDown dailyEveryNthDayEdit;
		public System.Windows.Forms.RadioButton dailyEveryWeekdayRadio;
		public System.Windows.Forms.Label dailyEveryNthDayLabel;
		public System.Windows.Forms.RadioButton dailyEveryNthDayRadio;
		public System.Windows.Forms.Panel weeklyPanel;
		public System.Windows.Forms.CheckBox thursdayBtn;
		public System.Windows.Forms.CheckBox wednesdayBtn;
		public System.Windows.Forms.CheckBox tuesdayBtn;
		public System.Windows.Forms.CheckBox mondayBtn;
		public System.Windows.Forms.CheckBox sundayBtn;
		public System.Windows.Forms.NumericUpDown weeklyEveryNthWeekEdit;
		public System.Windows.Forms.Label everyNthWeekLabel2;
		public System.Windows.Forms.CheckBox fridayBtn;
		public System.Windows.Forms.CheckBox saturdayBtn;
		public System.Windows.Forms.Label everyNthWeekLabel1;
		public System.Windows.Forms.Panel monthlyPanel;
		public System.Windows.Forms.ComboBox monthlyWeekDayTypeCombo;
		public System.Windows.Forms.ComboBox monthlyDayOccurrenceCombo;
		public System.Windows.Forms.RadioButton monthlyWeekDayRadio;
		public System.Windows.Forms.ComboBox monthlyDayOfWeekCombo;
		public System.Windows.Forms.ComboBox monthlyNthOccurrenceCombo;
		public System.Windows.Forms.Label labelB;
		public System.Windows.Forms.NumericUpDown monthlyEveryNthMonthEdit;
		public System.Windows.Forms.NumericUpDown monthlyDayEdit;
		public System.Windows.Forms.RadioButton monthlyDayOfWeekRadio;
		public System.Windows.Forms.Label labelA;
		public System.Windows.Forms.RadioButton monthlyDayRadio;
		public System.Windows.Forms.Panel yearlyPanel;
		public System.Windows.Forms.Label labelF;
		public System.Windows.Forms.ComboBox yearlyWeekDayMonthCombo;
		public System.Windows.Forms.ComboBox yearlyWeekDayTypeCombo;
		public System.Windows.Forms.ComboBox yearlyDayOccurrenceCombo;
		public System.Windows.Forms.RadioButton yearlyWeekDayRadio;
		public System.Windows.Forms.ComboBox yearlyDayMonthCombo;
		public System.Windows.Forms.Label labelE;
		public System.Windows.Forms.ComboBox yearlyDayOfWeekMonthCombo;
		public System.Windows.Forms.ComboBox yearlyDayOfWeekCombo;
		public System.Windows.Forms.ComboBox yearlyNthOccurrenceCombo;
		public System.Windows.Forms.Label labelC;
		public System.Windows.Forms.NumericUpDown yearlyEveryNthYearEdit;
		public System.Windows.Forms.NumericUpDown yearlyDayEdit;
		public System.Windows.Forms.RadioButton yearlyDayOfWeekRadio;
		public System.Windows.Forms.Label labelD;
		public System.Windows.Forms.RadioButton yearlyDayRadio;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.GroupBox groupBoxNotes;
		private System.Windows.Forms.CheckBox checkBoxCopyNotes;


		/// <summary>
		/// A stored preference value of 0 selects a 12-hour clock with an AM/PM designator for both
		/// day-template time pickers; any other integer selects a 24-hour clock. int.Parse throws
		/// when the stored value is not numeric.
		/// </summary>
		public void SetHourView()
		{
			if( int.Parse( SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(16).Value) == 0)
			{
				DayTemplateEndTime.CustomFormat = "hh:mm tt";
				DayTemplateStartTime.CustomFormat = "hh:mm tt";
			}
			else
			{
				DayTemplateEndTime.CustomFormat = "HH:mm";
				DayTemplateStartTime.CustomFormat = "HH:mm";
			}		}
		/// <summary>
		/// InitializeComponent has to run first, because SetHourView, adjustControls and the data
		/// binding below all touch controls it creates.
		/// </summary>
		public MassRecurrenceWizard(CCSClientForm parentClientForm)
		{
			mClientForm = parentClientForm;

			InitializeComponent();
			SetHourView ();

			// Shortens the form so that the progress bar, placed at the bottom of the client area,
			// is cut off; finishButton_Click enlarges the form to 496 to show the bar while
			// generating.
			this.Height = 448;
			adjustControls();
			
			// The column names must match the grid FieldNames IsSelected and EmployeeName set in
			// InitializeComponent; every employee starts selected.
			m_employeeTable = new DataTable("Employees");
			m_employeeTable.Columns.Add("EmployeeID", typeof(System.Guid));
			m_employeeTable.Columns.Add("EmployeeName", typeof(string));
			m_employeeTable.Columns.Add("IsSelected", typeof(bool));
			m_employeeView = new DataView(m_employeeTable, "", "", DataViewRowState.CurrentRows);

			// fill employee info for those who are in the current schedule
			List<Guid> employeeIDs = new List<Guid>();
			// Walks every loaded schedule and its employee relations; an employee who belongs to
			// two loaded schedules gets only one row, because employeeIDs is checked first.
			foreach( TimeEventData.tblLoadedScheduleRow loadedScheduleRow in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
			{
				foreach( ConfigurationData.tblScheduleEmployeeRelationRow scheduleEmployeeRow in 
					SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(loadedScheduleRow.ScheduleID).GettblScheduleEmployeeRelationRows() )
				{
					// make sure we have this employee only once
					if( !employeeIDs.Contains(scheduleEmployeeRow.EmployeeID) )
					{
						employeeIDs.Add(scheduleEmployeeRow.EmployeeID);

						// add the row to the data table
						ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(scheduleEmployeeRow.EmployeeID);
						DataRow row = m_employeeTable.NewRow();
						row["EmployeeID"] = employeeRow.EmployeeID;
						row["EmployeeName"] = employeeRow.FullName;
						row["IsSelected"] = true;
						m_employeeTable.Rows.Add(row);
						// Marks the freshly added row as Unchanged, so the table begins with no
						// pending changes.
						row.AcceptChanges();
					}
				}
			}
			// With no employees the constructor returns early, leaving the grid unbound and the
			// combos empty; OnLoad then closes the form.
			if( employeeIDs.Count == 0 )
			{
				MessageBox.Show(Strings.ErrorNoAgentsInSchedule, Strings.CaptionMassRecurrence, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				m_cancelLoad = true;
				return;
			}
			
			// row style stuff
            selectedEmployeeGrid.DataSource = m_employeeView;

			// combo box
			WinUtil.SetDataSource(monthlyDayOfWeekCombo, EditTaskUtil.DaysOfWeek());
			// getRecurrenceRowFromControls stores SelectedIndex values from these combos, so the
			// order of each list from EditTaskUtil decides the numbers written to the recurrence
			// row.
			WinUtil.SetDataSource(monthlyNthOccurrenceCombo, EditTaskUtil.CreateNthOccurrenceList());
			WinUtil.SetDataSource(monthlyDayOccurrenceCombo, EditTaskUtil.CreateWeekDayOccurrenceList());
			WinUtil.SetDataSource(monthlyWeekDayTypeCombo, EditTaskUtil.CreateWeekDayTypeList());
			WinUtil.SetDataSource(yearlyDayOfWeekCombo, EditTaskUtil.DaysOfWeek());
			WinUtil.SetDataSource(yearlyDayMonthCombo, EditTaskUtil.Months());
			WinUtil.SetDataSource(yearlyDayOfWeekMonthCombo, EditTaskUtil.Months());
			WinUtil.SetDataSource(yearlyNthOccurrenceCombo, EditTaskUtil.CreateNthOccurrenceList());
			WinUtil.SetDataSource(yearlyDayOccurrenceCombo, EditTaskUtil.CreateWeekDayOccurrenceList());
			WinUtil.SetDataSource(yearlyWeekDayTypeCombo, EditTaskUtil.CreateWeekDayTypeList());
			WinUtil.SetDataSource(yearlyWeekDayMonthCombo, EditTaskUtil.Months());
			
			// Keeps the end date from being before the start; startDatePicker_ValueChanged updates
			// this bound when the start changes.
			endDatePicker.MinDate = startDatePicker.Value;
			
			// week template stuff
			WeekTemplateEndDay.MinDate = WeekTemplateStartDay.Value;
			// Limits the week template to at most seven days, from the start day to six days
			// later.
			WeekTemplateEndDay.MaxDate = WeekTemplateEndDay.MinDate.AddDays(6);

			// Pre-checks only the weekday of the day-template start, so a weekly pattern defaults
			// to the template's own day; DayTemplateStartDay_ValueChanged repeats this on each
			// change.
			mondayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Monday;
			tuesdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Tuesday;
			wednesdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Wednesday;
			thursdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Thursday;
			fridayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Friday;
			saturdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Saturday;
			sundayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Sunday;

			// set up helpers
			this.endChoice = new RadioGroup(new RadioButton[] { endNoneRadio, endMaxOccurrencesRadio, endDateRadio }, new object[] { 0, 2, 1 });
			this.recurrenceChoice = new RadioGroup(new RadioButton[] { dailyRadio, weeklyRadio, monthlyRadio }, new object[] { 0, 1, 2 , 3});
			this.dailyChoice = new RadioGroup(new RadioButton[] { dailyEveryNthDayRadio, dailyEveryWeekdayRadio }, new object[] { 0, 1 });
			this.monthlyChoice = new RadioGroup(new RadioButton[] { monthlyDayRadio, monthlyDayOfWeekRadio, monthlyWeekDayRadio }, new object[] { 0, 1, 2 });
			this.yearlyChoice = new RadioGroup(new RadioButton[] { yearlyDayRadio, yearlyDayOfWeekRadio, yearlyWeekDayRadio }, new object[] { 0, 1, 2 });
			
			// Finish stays disabled until step 4 is reached.
			finishButton.Enabled = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// base.OnLoad raises Load first; after that a cancelled construction closes the form
			// straight away.
			if( m_cancelLoad )
				Close();
		}

		// returns the IDs of the selected employees' time events (shifts, time off, unavailable periods)
		// in the template period that have a primary time event in the loaded schedule.
		private Guid[] GetSelectedTimeEvents()
		{
			List<Guid> selectedEvents = new List<Guid>();

			// make sure we have at least 1 employee
			Guid[] selectedEmployeeIDs = GetSelectedEmployeeIDs();
      
			// With no employee selected the server is not called, and an empty array comes back,
			// which nextButton_Click reports as having no events.
			if( selectedEmployeeIDs != null && selectedEmployeeIDs.Length > 0 )
			{
				// if daily template is used, start date / time = start date, start time 
				// if weekly template is used, start date to end date
				DateTime templateStart, templateEnd;
				if( UseDayTemplateRadio.Checked )
				{
					// The start is the chosen day plus the start time. The end is the chosen day
					// plus the end picker's time of day. For example, a start of 08:00 and an end
					// picker of 09:00 give 09:00 the same day.
					templateStart = DayTemplateStartDay.Value.Date.Add(DayTemplateStartTime.Value.TimeOfDay);
					templateEnd = DayTemplateStartDay.Value.Date.Add(DayTemplateEndTime.Value.TimeOfDay);
				}
				else // week template
				{
					// Both ends are cut to midnight, so a template from Monday to Sunday is passed
					// as Monday 00:00 to Sunday 00:00.
					templateStart = WeekTemplateStartDay.Value.Date;
					templateEnd = WeekTemplateEndDay.Value.Date;
				}

				// check to see if we're going to run off the loaded schedule
				DateTime loadStart, loadEnd;
				// Works out the date range the client has loaded around the visible calendar day;
				// when the template falls outside that range, those dates are loaded first so the
				// primary time event lookup below can find the rows.
				mClientForm.DetermineStartEndDate( mClientForm.m_visibleDateCalendar.SelectionStart, out loadStart, out loadEnd );
				if ((templateStart < loadStart) || (templateEnd > loadEnd)) 
				{
					mClientForm.LoadDatesAndUpdateScrollbar (templateStart, templateEnd);
				}

				// The server returns the IDs of events of the checked types that belong to the
				// selected employees within the template range.
				selectedEvents = new List<Guid>(RemoteDataAccessManager.MassRecurrenceGetSelectedEvents(
					templateStart,
					templateEnd,
					selectedEmployeeIDs,
					RecurShifts.Checked,
					RecurTimeoffs.Checked,
					RecurUnavailables.Checked
					));
			}

			// weed out timeevents without proper primary time events
			for (int i = selectedEvents.Count - 1; i >= 0; i--)
			{
				// Walks backward so that RemoveAt does not shift entries still to be checked; for
				// IDs [a, b, c] where only b has no local primary time event, [a, c] remains.
				if (null == SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID (selectedEvents[i]))
					selectedEvents.RemoveAt (i);
			}
			// Never returns null; it returns an empty array when nothing qualifies.
			return selectedEvents.ToArray();

		}


		/// <summary>
		/// Creates a row from the recurrence table without adding it to the table, and fills it
		/// only from the controls, so it must run on the UI thread, which processMassRecurrence
		/// ensures with Invoke.
		/// </summary>
		private TimeEventData.tblRecurrenceRow getRecurrenceRowFromControls()
		{
			TimeEventData.tblRecurrenceRow recurrenceRow = SchedulingData.Instance.TimeEventData.tblRecurrence.NewtblRecurrenceRow();
			
			// make some defaults
			recurrenceRow.RecurrenceID = Guid.NewGuid();
			recurrenceRow.StartDate = startDatePicker.Value.Date;
			recurrenceRow.StartTime = TimeSpan.Zero;
			// The start time and duration are left at zero.
			recurrenceRow.Duration = TimeSpan.Zero;
			// handle range
			if( endMaxOccurrencesRadio.Checked )
			{
				recurrenceRow.EndChoice = 2;
				recurrenceRow.MaxOccurrences = Convert.ToInt32(endMaxOccurrencesEdit.Value);
			}
			else // END BY RADIO or DEFAULTS TO THIS
			{
				recurrenceRow.EndChoice = 1;
				// Unlike StartDate, EndDate keeps the time of day from the picker.
				recurrenceRow.EndDate = endDatePicker.Value;
			}

			// handle pattern
			if( dailyRadio.Checked )
			{
				recurrenceRow.RecurrenceChoice = 0;
				if( dailyEveryNthDayRadio.Checked )
				{
					recurrenceRow.DailyChoice = 0;
					recurrenceRow.DailyEveryNthDay = Convert.ToInt32(dailyEveryNthDayEdit.Value);
				}
				else // EVERY WEEKDAY RADIO or DEFAULTS TO THIS
				{
					recurrenceRow.DailyChoice = 1;
				}
			}
			else if( weeklyRadio.Checked )
			{
				recurrenceRow.RecurrenceChoice = 1;
				recurrenceRow.WeeklyEveryNthWeek = Convert.ToInt32(weeklyEveryNthWeekEdit.Value);

				// Bit n stands for the weekday with DayOfWeek value n, with Sunday at bit 0.
				// Monday plus Friday gives 2 + 32 = 34, and all seven days give 127, which still
				// fits the sbyte.
				int dayMask = 0;
				dayMask |= Convert.ToInt32(sundayBtn.Checked) << 0;
				dayMask |= Convert.ToInt32(mondayBtn.Checked) << 1;
				dayMask |= Convert.ToInt32(tuesdayBtn.Checked) << 2;
				dayMask |= Convert.ToInt32(wednesdayBtn.Checked) << 3;
				dayMask |= Convert.ToInt32(thursdayBtn.Checked) << 4;
				dayMask |= Convert.ToInt32(fridayBtn.Checked) << 5;
				dayMask |= Convert.ToInt32(saturdayBtn.Checked) << 6;
				recurrenceRow.DaysOfWeek = Convert.ToSByte( dayMask );
			}
			else if( monthlyRadio.Checked )
			{
				recurrenceRow.RecurrenceChoice = 2;
				recurrenceRow.MonthlyEveryNthMonth = Convert.ToInt32(monthlyEveryNthMonthEdit.Value);
				if (monthlyDayRadio.Checked)
				{
					recurrenceRow.MonthlyChoice = 0;
					recurrenceRow.MonthlyDay = Convert.ToInt32(monthlyDayEdit.Value);
				}
				else if (monthlyDayOfWeekRadio.Checked)
				{
					recurrenceRow.MonthlyChoice = 1;
					// The nth occurrence is stored one-based (the first item becomes 1), while the
					// day of week is stored as the raw zero-based index.
					recurrenceRow.MonthlyNthOccurrence = monthlyNthOccurrenceCombo.SelectedIndex + 1;
					recurrenceRow.MonthlyDayOfWeek = monthlyDayOfWeekCombo.SelectedIndex;
				}
				else // MONTHLY WEEKDAY RADIO or DEFAULTS TO THIS
				{
					recurrenceRow.MonthlyChoice = 2;
					// Both values are the zero-based combo indexes, with no offset.
					recurrenceRow.MonthlyDayOccurrence = monthlyDayOccurrenceCombo.SelectedIndex;
					recurrenceRow.MonthlyWeekDayType = monthlyWeekDayTypeCombo.SelectedIndex;
				}
			}
			return recurrenceRow;
		}

		/// <summary>
		/// Called by GenerateRecurrence on the worker thread. The dialog is shown through Invoke,
		/// which waits until it closes, so the recurrence thread blocks until the user answers; the
		/// yes/no/to-all result is then passed back.
		/// </summary>
		private MultipleQueryResult holidayConflictDetectedHandler(Guid employeeID, Guid holidayID, DateTime holidayDate)
		{
			ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
			string holidayName = SchedulingData.Instance.ConfigurationData.tblHoliday.FindByHolidayID(holidayID).DisplayName;
			YesNoToAllDialog dialog = new YesNoToAllDialog(string.Format(Strings.WarningRecurrenceHolidayConflict, holidayName, holidayDate.ToShortDateString(), employeeRow.FullName));
			if (this.InvokeRequired)
				this.Invoke(new MethodInvoker(delegate()
				{
					dialog.ShowDialog();
				}));
			else
				dialog.ShowDialog();

			return dialog.Result;
		}

		/// <summary>
		/// Only the Shadow and Shift event types raise a prompt; any other type returns No without
		/// asking, and any answer other than Yes also maps to No.
		/// </summary>
		private MultipleQueryResult unresolvableConflictDetectedHandler(Guid employeeID, DateTime conflictingShiftDate, EventType eventType)
		{
			ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
			DialogResult dialogResult = DialogResult.No;
			if (eventType == EventType.Shadow)
				dialogResult = MessageBox.Show(string.Format(Strings.WarningRecurrenceUnresolvableShadow, conflictingShiftDate, employeeRow.FullName), Strings.CaptionRecurrenceError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			else if (eventType == EventType.Shift)
				dialogResult = MessageBox.Show(string.Format(Strings.WarningRecurrenceUnresolvableShift, conflictingShiftDate, employeeRow.FullName), Strings.CaptionRecurrenceError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			if (dialogResult == DialogResult.Yes)
				return MultipleQueryResult.Yes;
			return MultipleQueryResult.No;
		}

		private MultipleQueryResult timeEventConflictDetectedHandler(Guid employeeID, DateTime conflictingShiftDate, EventType eventType)
		{
			ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
			// Uses the shift label unless the type is Timeoff or Unavailable.
			string eventName = Strings.EventTypeShift;
			if (eventType == EventType.Timeoff)
				eventName = Strings.EventTypeTimeoff;
			else if (eventType == EventType.Unavailable)
				eventName = Strings.EventTypeUnavailable;
			YesNoToAllDialog dialog = new YesNoToAllDialog(string.Format(Strings.WarningRecurrenceTimeEventConflict, employeeRow.FullName, eventName, conflictingShiftDate.ToShortDateString()));
			// As in the holiday handler, Invoke blocks the worker until the dialog closes, and
			// dialog.Result is read afterward.
			if (this.InvokeRequired)
				this.Invoke(new MethodInvoker(delegate()
				{
					dialog.ShowDialog();
				}));
			else
				dialog.ShowDialog();

			return dialog.Result;
		}

		#region GUI Event handlers
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// finishButton_Click disables this button while generation runs, so the form cannot be
			// closed in the middle of it this way.
			Close();
		}

		// shows the panels of the current step and enables the navigation buttons
		private void adjustControls()
		{
			// Each step shows its pair of panels; step 3, for example, shows panel3a and panel3b
			// and hides the other six.
			backButton.Enabled = m_currentStep != 1;
			nextButton.Enabled = m_currentStep != 4;
			// Finish is turned on only at step 4 here, and the pattern and weekday handlers below
			// can turn it off again.
			finishButton.Enabled = m_currentStep == 4;

			panel1a.Visible = m_currentStep == 1;
			panel1b.Visible = m_currentStep == 1;
			panel2a.Visible = m_currentStep == 2;
			panel2b.Visible = m_currentStep == 2;
			panel3a.Visible = m_currentStep == 3;
			panel3b.Visible = m_currentStep == 3;
			panel4a.Visible = m_currentStep == 4;
			panel4b.Visible = m_currentStep == 4;
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			// Going back does no validation and discards nothing, because every choice stays in
			// its control.
			--m_currentStep;
			adjustControls();
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			bool canGoNext = true;
			// Fetches events when leaving step 2 (template) and step 3 (employees and types); each
			// fetch goes to the server and may also load more dates into the client.
			if (m_currentStep == 2 || m_currentStep == 3)
			{
				Guid[] selectedTimeEvents = GetSelectedTimeEvents();
				if (null == selectedTimeEvents || selectedTimeEvents.Length == 0)
				{
					MessageBox.Show(Strings.WarningNoEventsToRecur, Strings.CaptionMassRecurrence, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					canGoNext = false;
				}
			}

			if (canGoNext)
			{
				++m_currentStep;
				adjustControls();
			}
		}

		private bool validateDatesRange (DateTime endDate)
		{
			// Measured from the current clock time, not from the recurrence start: an end date 400
			// days from now fails, while one 300 days away passes.
			TimeSpan diff = endDate.Subtract(DateTime.Now);
			return (diff.TotalDays < 365);
		}

		/// <summary>
		/// The occurrence limits are below 365 for daily, 52 for weekly and 12 for monthly, so 52
		/// weekly occurrences are rejected and 51 pass; an unknown template returns false.
		/// </summary>
		private bool validateDatesRange (int numberOfOccurences, SelectedTemplate template)
		{
			switch (template)
			{
				case SelectedTemplate.Day:
					return (numberOfOccurences < 365);
				case SelectedTemplate.Week:
					return (numberOfOccurences < 52);
				case SelectedTemplate.Month:
					return (numberOfOccurences < 12);
			}
			return false;
		}


		private void finishButton_Click(object sender, EventArgs e)
		{
			// Anything that is neither daily nor weekly is treated as Month for the limit check.
			SelectedTemplate selectedTemplate = dailyRadio.Checked ? SelectedTemplate.Day : weeklyRadio.Checked ? SelectedTemplate.Week : SelectedTemplate.Month;
			bool valid = true;

			// Only the limit for the end mode actually chosen is checked; the message box stops
			// the finish before anything runs.
			if ( (this.endDateRadio.Checked && !validateDatesRange (this.endDatePicker.Value))
				|| (this.endMaxOccurrencesRadio.Checked && !validateDatesRange((int)this.endMaxOccurrencesEdit.Value, selectedTemplate)))
			{
				valid = false;
				MessageBox.Show(Strings.WarningPlaningMoreThanYear, Strings.CaptionMassRecurrence, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// With a week template, the recurrence start must fall on the same weekday as the
			// template start; a template starting Tuesday needs a Tuesday start date.
			if (this.UseWeekTemplateRadio.Checked)
			{
				DayOfWeek selectedDayOfWeek = this.startDatePicker.Value.DayOfWeek;
				if (this.WeekTemplateStartDay.Value.DayOfWeek != this.startDatePicker.Value.DayOfWeek)
				{
					valid = false;
					MessageBox.Show(string.Format(Strings.WarningDayOfWeekDoesNotMatch, Enum.GetName(typeof(DayOfWeek), selectedDayOfWeek), Enum.GetName(typeof(DayOfWeek), this.WeekTemplateStartDay.Value.DayOfWeek)), Strings.CaptionMassRecurrence, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			
			if (valid)
			{
				// final check before recurring
				if (MessageBox.Show(Strings.MessageFinishMassDeletion, Strings.CaptionMassRecurrence, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;

				// Enlarges the form to reveal the progress bar.
				this.Height = 496;

				// Navigation is locked so no settings change and the form stays open while the
				// worker runs; the next button is already off at step 4.
				backButton.Enabled = false;
				finishButton.Enabled = false;
				cancelButton.Enabled = false;

				// Subscribes to the static progress event before the thread starts, so early
				// reports are not lost; processMassRecurrence removes the handler once generation
				// returns.
				RecurrenceManager.GeneratingRecurrenceProgress += new GeneratingRecurrenceProgressHandler(RecurrenceManager_GeneratingRecurrenceProgress);
				Thread t = new Thread(new ThreadStart(
					() => { processMassRecurrence(); }));
				// A background thread does not keep the process alive if the application exits
				// during generation.
				t.IsBackground = true;
				t.Name = "Mass Recurrence Thread";
				t.Start();	
			}
		}

		private void processMassRecurrence()
		{
			TimeEventData.tblRecurrenceRow recurrenceRow = null;
			Guid[] recurEventsList = null;
			// Invoke is synchronous, so both values are set before GenerateRecurrence uses them.
			this.Invoke(new MethodInvoker(delegate()
			{
				recurrenceRow = getRecurrenceRowFromControls();
				recurEventsList = GetSelectedTimeEvents();
			}));

			// Blocks this worker thread until generation finishes; the three callbacks run here
			// and marshal their dialogs to the UI thread. A result of -1 means failure and 0 means
			// nothing was created.
			int callResult = RecurrenceManager.Instance.GenerateRecurrence(
				recurrenceRow,
                recurEventsList,
				UseWeekTemplateRadio.Checked,
				WeekTemplateStartDay.Value.Date,
				WeekTemplateEndDay.Value.Date,
				new HolidayConflictDetectedHandler(holidayConflictDetectedHandler),
				new UnresolvableConflictDetectedHandler(unresolvableConflictDetectedHandler),
				new TimeEventConflictDetectedHandler(timeEventConflictDetectedHandler),
                this.checkBoxCopyNotes.Checked
				);

			// A new delegate with the same target and method compares equal, so this removes the
			// handler added in finishButton_Click; leaving it on the static event would keep this
			// form referenced.
			RecurrenceManager.GeneratingRecurrenceProgress -= new GeneratingRecurrenceProgressHandler(RecurrenceManager_GeneratingRecurrenceProgress);

			// A failure closes the form with Abort; a result of 0 only shows a message and then
			// falls through to close with OK.
			if (callResult == -1)
			{
				MessageBox.Show(DialogResources.MassRecurrence_ErrorCreated);
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(() => { CloseAsAbort(); }));
                else
				    CloseAsAbort();
				return;
			}
			else if (callResult == 0)
			{
				MessageBox.Show(DialogResources.MassRecurrence_NoEventsCreated);
			}

            // On the worker thread InvokeRequired is true, so the form is closed on the UI thread;
            // the else branch covers a call made from the UI thread.
            if (this.InvokeRequired)
                this.Invoke(new MethodInvoker(() => { CloseAsOk(); }));
            else
				CloseAsOk();
		}

        private void CloseAsOk()
        {
            // DialogResult is set before Close so the caller of ShowDialog sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CloseAsAbort()
        {
            // Abort tells the caller that generation failed.
            DialogResult = DialogResult.Abort;
            Close();
        }

		private void RecurrenceManager_GeneratingRecurrenceProgress(int current, int total)
		{
			// Progress is reported from the worker thread, so the bar is updated through Invoke.
			if (this.InvokeRequired)
				this.Invoke(new MethodInvoker( 
					() => {
						SetProgress(current,total); 
					}));
			else
				SetProgress(current,total);
		}

		private void SetProgress(int current, int total)
		{
			// Maximum is set before Value because ProgressBar throws when Value is above Maximum:
			// going from a maximum of 100 to a report of 150 of 200 would throw if Value were set
			// first.
			progressBar1.Maximum = total;
			progressBar1.Value = current;
            progressBar1.Refresh();
		}

		/// <summary>
		/// The day template allows the daily and monthly patterns and selects daily, while the week
		/// template forces weekly and disables both others; checking a pattern radio also runs its
		/// CheckedChanged handler.
		/// </summary>
		private void UseDayTemplateRadio_CheckedChanged(object sender, EventArgs e)
		{
			DayTemplateStartDay.Enabled = UseDayTemplateRadio.Checked;
			DayTemplateStartTime.Enabled = UseDayTemplateRadio.Checked;
			DayTemplateEndTime.Enabled = UseDayTemplateRadio.Checked;

			WeekTemplateStartDay.Enabled = !UseDayTemplateRadio.Checked;
			WeekTemplateEndDay.Enabled = !UseDayTemplateRadio.Checked;

			if( UseDayTemplateRadio.Checked )
			{
				dailyRadio.Enabled = true;
				dailyRadio.Checked = true;
				monthlyRadio.Enabled = true;
			}
			else
			{
				dailyRadio.Enabled = false;
				weeklyRadio.Checked = true;
				monthlyRadio.Enabled = false;
			}
		}

		// change accordingly
		private void DayTemplateStartDay_ValueChanged(object sender, EventArgs e)
		{
			// Leaves exactly one weekday checked, the template day's; each assignment fires
			// dayOfTheWeekBtn_CheckedChanged.
			mondayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Monday;
			tuesdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Tuesday;
			wednesdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Wednesday;
			thursdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Thursday;
			fridayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Friday;
			saturdayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Saturday;
			sundayBtn.Checked = DayTemplateStartDay.Value.DayOfWeek == DayOfWeek.Sunday;
		}

		private void WeekTemplateStartDay_ValueChanged(object sender, EventArgs e)
		{
			// The order of the two bound changes matters, because DateTimePicker throws when
			// MinDate would exceed MaxDate. With bounds Jan 1 to 7, moving the start to Jan 10
			// raises MaxDate to Jan 16 before MinDate; moving it to Dec 20 lowers MinDate first.
			if( WeekTemplateStartDay.Value < WeekTemplateEndDay.MinDate )
			{
				WeekTemplateEndDay.MinDate = WeekTemplateStartDay.Value;
				WeekTemplateEndDay.MaxDate = WeekTemplateStartDay.Value.AddDays(6);
			}
			else
			{
				WeekTemplateEndDay.MaxDate = WeekTemplateStartDay.Value.AddDays(6);
				WeekTemplateEndDay.MinDate = WeekTemplateStartDay.Value;
			}

			// The bound changes can move the end picker's value into the new range, so the
			// checkboxes are recomputed from both current dates.
			setWeekChecks();
		}

		private void WeekTemplateEndDay_ValueChanged(object sender, EventArgs e)
		{
			// Keeps the weekday checkboxes in step with the chosen end day.
			setWeekChecks();
		}

		private void setWeekChecks()
		{
			// Works from DayOfWeek numbers, with Sunday as 0 and Saturday as 6.
			int start = (int)this.WeekTemplateStartDay.Value.DayOfWeek;
			int end = (int)this.WeekTemplateEndDay.Value.DayOfWeek;
			
			bool[] selectedDays = new bool[7];

			// Handles a week that wraps past Saturday: start Friday (5) and end Tuesday (2) become
			// 5 to 9, which checks Friday, Saturday, Sunday, Monday and Tuesday.
			if (end < start)
				end += 7;

			for (int i=start; i <= end; i++)
				selectedDays[i % 7] = true;

			this.mondayBtn.Checked = selectedDays[1];
			this.tuesdayBtn.Checked = selectedDays[2];
			this.wednesdayBtn.Checked = selectedDays[3];
			this.thursdayBtn.Checked = selectedDays[4];
			this.fridayBtn.Checked = selectedDays[5];
			this.saturdayBtn.Checked = selectedDays[6];
			this.sundayBtn.Checked = selectedDays[0];
		}

		private void SelectAllPeople_Click(object sender, EventArgs e)
		{
            // Edits the table rows, and the grid shows the change through the bound view.
            foreach (DataRow row in m_employeeTable.Rows)
                row["IsSelected"] = true;
		}

		private void UnselectAllPeople_Click(object sender, EventArgs e)
		{
            foreach (DataRow row in m_employeeTable.Rows)
                row["IsSelected"] = false;
		}

		private void RecurTypes_CheckedChanged(object sender, System.EventArgs e)
		{
			// Next is disabled while no event type is checked, which stops the wizard from leaving
			// step 3 with nothing to recur.
			if( RecurShifts.Checked || RecurTimeoffs.Checked || RecurUnavailables.Checked )
				nextButton.Enabled = true;
			else
				nextButton.Enabled = false;
		}

		private void dailyRadio_CheckedChanged(object sender, EventArgs e)
		{
			// The pattern panels share one location, so bringing one to the front is what shows
			// it; these handlers also run when a radio is unchecked.
			dailyPanel.BringToFront();
			finishButton.Enabled = (m_currentStep == 4);
		}

		private void weeklyRadio_CheckedChanged(object sender, EventArgs e)
		{
			weeklyPanel.BringToFront();
			// A weekly pattern needs at least one weekday before Finish can be used.
			if (!mondayBtn.Checked && !tuesdayBtn.Checked && !wednesdayBtn.Checked && !thursdayBtn.Checked 
				&& !fridayBtn.Checked && !saturdayBtn.Checked && !sundayBtn.Checked)
				finishButton.Enabled = false;
			else
				finishButton.Enabled = (m_currentStep == 4);
		}

		private void monthlyRadio_CheckedChanged(object sender, EventArgs e)
		{
			monthlyPanel.BringToFront();
			finishButton.Enabled = (m_currentStep == 4);
		}

		private void yearlyRadio_CheckedChanged(object sender, EventArgs e)
		{
			yearlyPanel.BringToFront();
			finishButton.Enabled = (m_currentStep == 4);
		}

		private void dayOfTheWeekBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs for every weekday checkbox whatever pattern is selected; clearing the last
			// checked day at step 4 turns Finish off.
			if (!mondayBtn.Checked && !tuesdayBtn.Checked && !wednesdayBtn.Checked && !thursdayBtn.Checked 
				&& !fridayBtn.Checked && !saturdayBtn.Checked && !sundayBtn.Checked)
				finishButton.Enabled = false;
			else
				finishButton.Enabled = (m_currentStep == 4);
		}

		/// <summary>
		/// The three monthly choice handlers enable only the inputs for their own choice and
		/// disable the others.
		/// </summary>
		private void monthlyDayRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			monthlyDayEdit.Enabled = true;
			monthlyNthOccurrenceCombo.Enabled = false;
			monthlyDayOfWeekCombo.Enabled = false;
			monthlyDayOccurrenceCombo.Enabled = false;
			monthlyWeekDayTypeCombo.Enabled = false;
		}

		private void monthlyDayOfWeekRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			monthlyDayEdit.Enabled = false;
			monthlyNthOccurrenceCombo.Enabled = true;
			monthlyDayOfWeekCombo.Enabled = true;
			monthlyDayOccurrenceCombo.Enabled = false;
			monthlyWeekDayTypeCombo.Enabled = false;
		}

		private void monthlyWeekDayRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			monthlyDayEdit.Enabled = false;
			monthlyNthOccurrenceCombo.Enabled = false;
			monthlyDayOfWeekCombo.Enabled = false;
			monthlyDayOccurrenceCombo.Enabled = true;
			monthlyWeekDayTypeCombo.Enabled = true;
		}

		/// <summary>
		/// The three yearly handlers follow the same rule for the yearly inputs.
		/// </summary>
		private void yearlyDayRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			yearlyDayMonthCombo.Enabled = true;
			yearlyDayEdit.Enabled = true;
			yearlyNthOccurrenceCombo.Enabled = false;
			yearlyDayOfWeekCombo.Enabled = false;
			yearlyDayOfWeekMonthCombo.Enabled = false;
			yearlyDayOccurrenceCombo.Enabled = false;
			yearlyWeekDayTypeCombo.Enabled = false;
			yearlyWeekDayMonthCombo.Enabled = false;
		}

		private void yearlyDayOfWeekRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			yearlyDayMonthCombo.Enabled = false;
			yearlyDayEdit.Enabled = false;
			yearlyNthOccurrenceCombo.Enabled = true;
			yearlyDayOfWeekCombo.Enabled = true;
			yearlyDayOfWeekMonthCombo.Enabled = true;
			yearlyDayOccurrenceCombo.Enabled = false;
			yearlyWeekDayTypeCombo.Enabled = false;
			yearlyWeekDayMonthCombo.Enabled = false;
		}

		private void yearlyWeekDayRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			yearlyDayMonthCombo.Enabled = false;
			yearlyDayEdit.Enabled = false;
			yearlyNthOccurrenceCombo.Enabled = false;
			yearlyDayOfWeekCombo.Enabled = false;
			yearlyDayOfWeekMonthCombo.Enabled = false;
			yearlyDayOccurrenceCombo.Enabled = true;
			yearlyWeekDayTypeCombo.Enabled = true;
			yearlyWeekDayMonthCombo.Enabled = true;
		}

		private void endMaxOccurrencesRadio_CheckedChanged(object sender, System.EventArgs e) 
		{
			// Only the input for the chosen end mode stays enabled.
			endMaxOccurrencesEdit.Enabled = endMaxOccurrencesRadio.Checked;
			endDatePicker.Enabled = !endMaxOccurrencesRadio.Checked;
		}

		private void startDatePicker_ValueChanged(object sender, System.EventArgs e) 
		{
			// A picker moves its Value up to a raised MinDate, so the end date follows a start
			// date moved past it.
			endDatePicker.MinDate = startDatePicker.Value;
		}

		/// <summary>
		/// Reads the table rather than the view and returns an empty array when no row is selected;
		/// the cast relies on every row holding a bool, which the constructor and the select-all
		/// buttons ensure.
		/// </summary>
		private Guid[] GetSelectedEmployeeIDs()
		{
			List<Guid> selectedEmployees = new List<Guid>();

			foreach (DataRow row in m_employeeTable.Rows)
			{
				bool isSelected = (bool)row["IsSelected"];
				if (isSelected)
					selectedEmployees.Add((System.Guid)row["EmployeeID"]);
			}
			return selectedEmployees.ToArray();
		}
		#endregion










		#region miscellaneous
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container, if one exists, before the base form is
			// disposed.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the step 2, 3 and 4 body panels share one location and are shown one
		/// at a time by adjustControls, and the event handlers used above are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassRecurrenceWizard));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            selectedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            employeeSelectionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.nextButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.finishButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.panel1a = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1b = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2b = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.WeekTemplateEndDay = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.WeekTemplateStartDay = new System.Windows.Forms.DateTimePicker();
            this.label14 = new System.Windows.Forms.Label();
            this.DayTemplateEndTime = new System.Windows.Forms.DateTimePicker();
            this.DayTemplateStartTime = new System.Windows.Forms.DateTimePicker();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.DayTemplateStartDay = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.UseWeekTemplateRadio = new System.Windows.Forms.RadioButton();
            this.UseDayTemplateRadio = new System.Windows.Forms.RadioButton();
            this.panel2a = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3b = new System.Windows.Forms.Panel();
            this.selectedEmployeeGrid = new DevExpress.XtraGrid.GridControl();
            this.selectEmployeeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            employeeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UnselectAllPeople = new System.Windows.Forms.Button();
            this.SelectAllPeople = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.RecurUnavailables = new System.Windows.Forms.CheckBox();
            this.RecurTimeoffs = new System.Windows.Forms.CheckBox();
            this.RecurShifts = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel3a = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel4b = new System.Windows.Forms.Panel();
            this.groupBoxNotes = new System.Windows.Forms.GroupBox();
            this.checkBoxCopyNotes = new System.Windows.Forms.CheckBox();
            this.rangeGroup = new System.Windows.Forms.GroupBox();
            this.endMaxOccurrencesEdit = new System.Windows.Forms.NumericUpDown();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.endDateRadio = new System.Windows.Forms.RadioButton();
            this.endMaxOccurrencesLabel = new System.Windows.Forms.Label();
            this.endNoneRadio = new System.Windows.Forms.RadioButton();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.endMaxOccurrencesRadio = new System.Windows.Forms.RadioButton();
            this.recurrenceGroup = new System.Windows.Forms.GroupBox();
            this.separatorGroup = new System.Windows.Forms.GroupBox();
            this.monthlyRadio = new System.Windows.Forms.RadioButton();
            this.weeklyRadio = new System.Windows.Forms.RadioButton();
            this.dailyRadio = new System.Windows.Forms.RadioButton();
            this.dailyPanel = new System.Windows.Forms.Panel();
            this.dailyEveryNthDayEdit = new System.Windows.Forms.NumericUpDown();
            this.dailyEveryWeekdayRadio = new System.Windows.Forms.RadioButton();
            this.dailyEveryNthDayLabel = new System.Windows.Forms.Label();
            this.dailyEveryNthDayRadio = new System.Windows.Forms.RadioButton();
            this.weeklyPanel = new System.Windows.Forms.Panel();
            this.thursdayBtn = new System.Windows.Forms.CheckBox();
            this.wednesdayBtn = new System.Windows.Forms.CheckBox();
            this.tuesdayBtn = new System.Windows.Forms.CheckBox();
            this.mondayBtn = new System.Windows.Forms.CheckBox();
            this.sundayBtn = new System.Windows.Forms.CheckBox();
            this.weeklyEveryNthWeekEdit = new System.Windows.Forms.NumericUpDown();
            this.everyNthWeekLabel2 = new System.Windows.Forms.Label();
            this.fridayBtn = new System.Windows.Forms.CheckBox();
            this.saturdayBtn = new System.Windows.Forms.CheckBox();
            this.everyNthWeekLabel1 = new System.Windows.Forms.Label();
            this.monthlyPanel = new System.Windows.Forms.Panel();
            this.monthlyWeekDayTypeCombo = new System.Windows.Forms.ComboBox();
            this.monthlyDayOccurrenceCombo = new System.Windows.Forms.ComboBox();
            this.monthlyWeekDayRadio = new System.Windows.Forms.RadioButton();
            this.monthlyDayOfWeekCombo = new System.Windows.Forms.ComboBox();
            this.monthlyNthOccurrenceCombo = new System.Windows.Forms.ComboBox();
            this.labelB = new System.Windows.Forms.Label();
            this.monthlyEveryNthMonthEdit = new System.Windows.Forms.NumericUpDown();
            this.monthlyDayEdit = new System.Windows.Forms.NumericUpDown();
            this.monthlyDayOfWeekRadio = new System.Windows.Forms.RadioButton();
            this.labelA = new System.Windows.Forms.Label();
            this.monthlyDayRadio = new System.Windows.Forms.RadioButton();
            this.yearlyPanel = new System.Windows.Forms.Panel();
            this.labelF = new System.Windows.Forms.Label();
            this.yearlyWeekDayMonthCombo = new System.Windows.Forms.ComboBox();
            this.yearlyWeekDayTypeCombo = new System.Windows.Forms.ComboBox();
            this.yearlyDayOccurrenceCombo = new System.Windows.Forms.ComboBox();
            this.yearlyWeekDayRadio = new System.Windows.Forms.RadioButton();
            this.yearlyDayMonthCombo = new System.Windows.Forms.ComboBox();
            this.labelE = new System.Windows.Forms.Label();
            this.yearlyDayOfWeekMonthCombo = new System.Windows.Forms.ComboBox();
            this.yearlyDayOfWeekCombo = new System.Windows.Forms.ComboBox();
            this.yearlyNthOccurrenceCombo = new System.Windows.Forms.ComboBox();
            this.labelC = new System.Windows.Forms.Label();
            this.yearlyEveryNthYearEdit = new System.Windows.Forms.NumericUpDown();
            this.yearlyDayEdit = new System.Windows.Forms.NumericUpDown();
            this.yearlyDayOfWeekRadio = new System.Windows.Forms.RadioButton();
            this.labelD = new System.Windows.Forms.Label();
            this.yearlyDayRadio = new System.Windows.Forms.RadioButton();
            this.panel4a = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1a.SuspendLayout();
            this.panel1b.SuspendLayout();
            this.panel2b.SuspendLayout();
            this.panel2a.SuspendLayout();
            this.panel3b.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3a.SuspendLayout();
            this.panel4b.SuspendLayout();
            this.groupBoxNotes.SuspendLayout();
            this.rangeGroup.SuspendLayout();
            this.recurrenceGroup.SuspendLayout();
            this.dailyPanel.SuspendLayout();
            this.weeklyPanel.SuspendLayout();
            this.monthlyPanel.SuspendLayout();
            this.yearlyPanel.SuspendLayout();
            this.panel4a.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectedColumn
            // 
            selectedColumn.Caption = "IsSelected";
            selectedColumn.ColumnEdit = employeeSelectionCheckEdit;
            selectedColumn.FieldName = "IsSelected";
            selectedColumn.Name = "selectedColumn";
            selectedColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            selectedColumn.Visible = true;
            selectedColumn.VisibleIndex = 0;
            selectedColumn.Width = 35;
            // 
            // employeeSelectionCheckEdit
            // 
            employeeSelectionCheckEdit.AutoHeight = false;
            employeeSelectionCheckEdit.Name = "employeeSelectionCheckEdit";
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(287, 387);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 0;
            this.nextButton.Text = "Next";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(206, 387);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 1;
            this.backButton.Text = "Back";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // finishButton
            // 
            this.finishButton.Enabled = false;
            this.finishButton.Location = new System.Drawing.Point(368, 387);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.TabIndex = 2;
            this.finishButton.Text = "Finish";
            this.finishButton.UseVisualStyleBackColor = true;
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(449, 387);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // panel1a
            // 
            this.panel1a.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel1a.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1a.Controls.Add(this.pictureBox1);
            this.panel1a.Location = new System.Drawing.Point(13, 13);
            this.panel1a.Name = "panel1a";
            this.panel1a.Size = new System.Drawing.Size(146, 368);
            this.panel1a.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(78, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel1b
            // 
            this.panel1b.BackColor = System.Drawing.Color.Transparent;
            this.panel1b.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1b.Controls.Add(this.label13);
            this.panel1b.Controls.Add(this.label2);
            this.panel1b.Controls.Add(this.label1);
            this.panel1b.Location = new System.Drawing.Point(157, 13);
            this.panel1b.Name = "panel1b";
            this.panel1b.Size = new System.Drawing.Size(367, 368);
            this.panel1b.TabIndex = 5;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label13.Location = new System.Drawing.Point(20, 130);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(328, 32);
            this.label13.TabIndex = 9;
            this.label13.Text = "Note: Manual or mass deletion will be required to remove the events generated";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(328, 56);
            this.label2.TabIndex = 7;
            this.label2.Text = "This wizard will guide you through the necessary steps to mass recur shifts, time" +
                " off and unavailable periods based on either a daily or weekly template.";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(328, 55);
            this.label1.TabIndex = 6;
            this.label1.Text = "Welcome to the Mass Recurrence Wizard";
            // 
            // panel2b
            // 
            this.panel2b.BackColor = System.Drawing.Color.Transparent;
            this.panel2b.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2b.Controls.Add(this.label11);
            this.panel2b.Controls.Add(this.label9);
            this.panel2b.Controls.Add(this.WeekTemplateEndDay);
            this.panel2b.Controls.Add(this.label10);
            this.panel2b.Controls.Add(this.WeekTemplateStartDay);
            this.panel2b.Controls.Add(this.label14);
            this.panel2b.Controls.Add(this.DayTemplateEndTime);
            this.panel2b.Controls.Add(this.DayTemplateStartTime);
            this.panel2b.Controls.Add(this.label15);
            this.panel2b.Controls.Add(this.label16);
            this.panel2b.Controls.Add(this.DayTemplateStartDay);
            this.panel2b.Controls.Add(this.label17);
            this.panel2b.Controls.Add(this.UseWeekTemplateRadio);
            this.panel2b.Controls.Add(this.UseDayTemplateRadio);
            this.panel2b.Location = new System.Drawing.Point(13, 84);
            this.panel2b.Name = "panel2b";
            this.panel2b.Size = new System.Drawing.Size(511, 297);
            this.panel2b.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(43, 240);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(440, 24);
            this.label11.TabIndex = 27;
            this.label11.Text = "Note: Shifts can recur only when they fit within the date range specified";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(43, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(440, 24);
            this.label9.TabIndex = 26;
            this.label9.Text = "Note: Shifts can recur only when they fit within the time range specified";
            // 
            // WeekTemplateEndDay
            // 
            this.WeekTemplateEndDay.Enabled = false;
            this.WeekTemplateEndDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.WeekTemplateEndDay.Location = new System.Drawing.Point(107, 208);
            this.WeekTemplateEndDay.Name = "WeekTemplateEndDay";
            this.WeekTemplateEndDay.Size = new System.Drawing.Size(88, 20);
            this.WeekTemplateEndDay.TabIndex = 25;
            this.WeekTemplateEndDay.ValueChanged += new System.EventHandler(this.WeekTemplateEndDay_ValueChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(43, 208);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 23);
            this.label10.TabIndex = 24;
            this.label10.Text = "End day";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WeekTemplateStartDay
            // 
            this.WeekTemplateStartDay.Enabled = false;
            this.WeekTemplateStartDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.WeekTemplateStartDay.Location = new System.Drawing.Point(107, 184);
            this.WeekTemplateStartDay.Name = "WeekTemplateStartDay";
            this.WeekTemplateStartDay.Size = new System.Drawing.Size(88, 20);
            this.WeekTemplateStartDay.TabIndex = 23;
            this.WeekTemplateStartDay.ValueChanged += new System.EventHandler(this.WeekTemplateStartDay_ValueChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(43, 184);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 23);
            this.label14.TabIndex = 22;
            this.label14.Text = "Start day";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DayTemplateEndTime
            // 
            this.DayTemplateEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DayTemplateEndTime.Location = new System.Drawing.Point(107, 104);
            this.DayTemplateEndTime.Name = "DayTemplateEndTime";
            this.DayTemplateEndTime.ShowUpDown = true;
            this.DayTemplateEndTime.Size = new System.Drawing.Size(88, 20);
            this.DayTemplateEndTime.TabIndex = 21;
            this.DayTemplateEndTime.Value = new System.DateTime(2005, 2, 24, 0, 0, 0, 0);
            // 
            // DayTemplateStartTime
            // 
            this.DayTemplateStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DayTemplateStartTime.Location = new System.Drawing.Point(107, 80);
            this.DayTemplateStartTime.Name = "DayTemplateStartTime";
            this.DayTemplateStartTime.ShowUpDown = true;
            this.DayTemplateStartTime.Size = new System.Drawing.Size(88, 20);
            this.DayTemplateStartTime.TabIndex = 20;
            this.DayTemplateStartTime.Value = new System.DateTime(2005, 2, 24, 0, 0, 0, 0);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(43, 104);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 23);
            this.label15.TabIndex = 19;
            this.label15.Text = "End time";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(43, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 23);
            this.label16.TabIndex = 18;
            this.label16.Text = "Start time";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DayTemplateStartDay
            // 
            this.DayTemplateStartDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DayTemplateStartDay.Location = new System.Drawing.Point(107, 56);
            this.DayTemplateStartDay.Name = "DayTemplateStartDay";
            this.DayTemplateStartDay.Size = new System.Drawing.Size(88, 20);
            this.DayTemplateStartDay.TabIndex = 17;
            this.DayTemplateStartDay.ValueChanged += new System.EventHandler(this.DayTemplateStartDay_ValueChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(43, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 23);
            this.label17.TabIndex = 16;
            this.label17.Text = "Start day";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UseWeekTemplateRadio
            // 
            this.UseWeekTemplateRadio.Location = new System.Drawing.Point(27, 160);
            this.UseWeekTemplateRadio.Name = "UseWeekTemplateRadio";
            this.UseWeekTemplateRadio.Size = new System.Drawing.Size(256, 24);
            this.UseWeekTemplateRadio.TabIndex = 15;
            this.UseWeekTemplateRadio.Text = "Mass recur the events in the following week";
            // 
            // UseDayTemplateRadio
            // 
            this.UseDayTemplateRadio.Checked = true;
            this.UseDayTemplateRadio.Location = new System.Drawing.Point(27, 32);
            this.UseDayTemplateRadio.Name = "UseDayTemplateRadio";
            this.UseDayTemplateRadio.Size = new System.Drawing.Size(256, 24);
            this.UseDayTemplateRadio.TabIndex = 14;
            this.UseDayTemplateRadio.TabStop = true;
            this.UseDayTemplateRadio.Text = "Mass recur the events in the following day";
            this.UseDayTemplateRadio.CheckedChanged += new System.EventHandler(this.UseDayTemplateRadio_CheckedChanged);
            // 
            // panel2a
            // 
            this.panel2a.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2a.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2a.Controls.Add(this.label4);
            this.panel2a.Controls.Add(this.label3);
            this.panel2a.Location = new System.Drawing.Point(13, 13);
            this.panel2a.Name = "panel2a";
            this.panel2a.Size = new System.Drawing.Size(511, 72);
            this.panel2a.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(301, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Select a day or week to use as a template for mass recurrence";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(19, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(174, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Recurrence Source Selection";
            // 
            // panel3b
            // 
            this.panel3b.BackColor = System.Drawing.Color.Transparent;
            this.panel3b.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3b.Controls.Add(this.selectedEmployeeGrid);
            this.panel3b.Controls.Add(this.UnselectAllPeople);
            this.panel3b.Controls.Add(this.SelectAllPeople);
            this.panel3b.Controls.Add(this.groupBox1);
            this.panel3b.Controls.Add(this.label18);
            this.panel3b.Location = new System.Drawing.Point(13, 84);
            this.panel3b.Name = "panel3b";
            this.panel3b.Size = new System.Drawing.Size(511, 297);
            this.panel3b.TabIndex = 9;
            // 
            // selectedEmployeeGrid
            // 
            this.selectedEmployeeGrid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.selectedEmployeeGrid.EmbeddedNavigator.Name = "";
            this.selectedEmployeeGrid.Location = new System.Drawing.Point(17, 32);
            this.selectedEmployeeGrid.LookAndFeel.SkinName = "The Asphalt World";
            this.selectedEmployeeGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.selectedEmployeeGrid.MainView = this.selectEmployeeGridView;
            this.selectedEmployeeGrid.Name = "selectedEmployeeGrid";
            this.selectedEmployeeGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            employeeSelectionCheckEdit});
            this.selectedEmployeeGrid.Size = new System.Drawing.Size(327, 226);
            this.selectedEmployeeGrid.TabIndex = 16;
            this.selectedEmployeeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selectEmployeeGridView});
            // 
            // selectEmployeeGridView
            // 
            this.selectEmployeeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            selectedColumn,
            employeeNameColumn});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = selectedColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            this.selectEmployeeGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.selectEmployeeGridView.GridControl = this.selectedEmployeeGrid;
            this.selectEmployeeGridView.Name = "selectEmployeeGridView";
            this.selectEmployeeGridView.OptionsCustomization.AllowColumnMoving = false;
            this.selectEmployeeGridView.OptionsCustomization.AllowColumnResizing = false;
            this.selectEmployeeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.selectEmployeeGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.selectEmployeeGridView.OptionsView.ShowGroupPanel = false;
            this.selectEmployeeGridView.PaintStyleName = "Skin";
            // 
            // employeeNameColumn
            // 
            employeeNameColumn.Caption = "Employee name";
            employeeNameColumn.FieldName = "EmployeeName";
            employeeNameColumn.Name = "employeeNameColumn";
            employeeNameColumn.OptionsColumn.AllowEdit = false;
            employeeNameColumn.OptionsColumn.ReadOnly = true;
            employeeNameColumn.Visible = true;
            employeeNameColumn.VisibleIndex = 1;
            employeeNameColumn.Width = 271;
            // 
            // UnselectAllPeople
            // 
            this.UnselectAllPeople.Location = new System.Drawing.Point(94, 264);
            this.UnselectAllPeople.Name = "UnselectAllPeople";
            this.UnselectAllPeople.Size = new System.Drawing.Size(75, 23);
            this.UnselectAllPeople.TabIndex = 15;
            this.UnselectAllPeople.Text = "Clear all";
            this.UnselectAllPeople.Click += new System.EventHandler(this.UnselectAllPeople_Click);
            // 
            // SelectAllPeople
            // 
            this.SelectAllPeople.Location = new System.Drawing.Point(14, 264);
            this.SelectAllPeople.Name = "SelectAllPeople";
            this.SelectAllPeople.Size = new System.Drawing.Size(75, 23);
            this.SelectAllPeople.TabIndex = 14;
            this.SelectAllPeople.Text = "Select all";
            this.SelectAllPeople.Click += new System.EventHandler(this.SelectAllPeople_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.RecurUnavailables);
            this.groupBox1.Controls.Add(this.RecurTimeoffs);
            this.groupBox1.Controls.Add(this.RecurShifts);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(350, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(144, 96);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Event types to recur";
            // 
            // RecurUnavailables
            // 
            this.RecurUnavailables.Checked = true;
            this.RecurUnavailables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RecurUnavailables.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RecurUnavailables.Location = new System.Drawing.Point(16, 64);
            this.RecurUnavailables.Name = "RecurUnavailables";
            this.RecurUnavailables.Size = new System.Drawing.Size(120, 24);
            this.RecurUnavailables.TabIndex = 4;
            this.RecurUnavailables.Text = "Unavailable periods";
            this.RecurUnavailables.CheckedChanged += new System.EventHandler(this.RecurTypes_CheckedChanged);
            // 
            // RecurTimeoffs
            // 
            this.RecurTimeoffs.Checked = true;
            this.RecurTimeoffs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RecurTimeoffs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RecurTimeoffs.Location = new System.Drawing.Point(16, 40);
            this.RecurTimeoffs.Name = "RecurTimeoffs";
            this.RecurTimeoffs.Size = new System.Drawing.Size(88, 24);
            this.RecurTimeoffs.TabIndex = 2;
            this.RecurTimeoffs.Text = "Timeoffs";
            this.RecurTimeoffs.CheckedChanged += new System.EventHandler(this.RecurTypes_CheckedChanged);
            // 
            // RecurShifts
            // 
            this.RecurShifts.Checked = true;
            this.RecurShifts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RecurShifts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RecurShifts.Location = new System.Drawing.Point(16, 16);
            this.RecurShifts.Name = "RecurShifts";
            this.RecurShifts.Size = new System.Drawing.Size(88, 24);
            this.RecurShifts.TabIndex = 0;
            this.RecurShifts.Text = "Shifts";
            this.RecurShifts.CheckedChanged += new System.EventHandler(this.RecurTypes_CheckedChanged);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(14, 8);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(184, 23);
            this.label18.TabIndex = 12;
            this.label18.Text = "Employees used in recurrence";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3a
            // 
            this.panel3a.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3a.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3a.Controls.Add(this.label7);
            this.panel3a.Controls.Add(this.label8);
            this.panel3a.Location = new System.Drawing.Point(13, 13);
            this.panel3a.Name = "panel3a";
            this.panel3a.Size = new System.Drawing.Size(511, 72);
            this.panel3a.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(401, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Select the employees whose events you want  to recur and the event types to recur" +
                "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label8.Location = new System.Drawing.Point(19, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(205, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Employee and event type selection";
            // 
            // panel4b
            // 
            this.panel4b.BackColor = System.Drawing.Color.Transparent;
            this.panel4b.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4b.Controls.Add(this.groupBoxNotes);
            this.panel4b.Controls.Add(this.rangeGroup);
            this.panel4b.Controls.Add(this.recurrenceGroup);
            this.panel4b.Location = new System.Drawing.Point(13, 84);
            this.panel4b.Name = "panel4b";
            this.panel4b.Size = new System.Drawing.Size(511, 297);
            this.panel4b.TabIndex = 11;
            // 
            // groupBoxNotes
            // 
            this.groupBoxNotes.Controls.Add(this.checkBoxCopyNotes);
            this.groupBoxNotes.Location = new System.Drawing.Point(14, 249);
            this.groupBoxNotes.Name = "groupBoxNotes";
            this.groupBoxNotes.Size = new System.Drawing.Size(482, 39);
            this.groupBoxNotes.TabIndex = 2015;
            this.groupBoxNotes.TabStop = false;
            this.groupBoxNotes.Text = "Notes";
            // 
            // checkBoxCopyNotes
            // 
            this.checkBoxCopyNotes.AutoSize = true;
            this.checkBoxCopyNotes.Location = new System.Drawing.Point(15, 16);
            this.checkBoxCopyNotes.Name = "checkBoxCopyNotes";
            this.checkBoxCopyNotes.Size = new System.Drawing.Size(171, 17);
            this.checkBoxCopyNotes.TabIndex = 0;
            this.checkBoxCopyNotes.Text = "Copy notes to new time events";
            this.checkBoxCopyNotes.UseVisualStyleBackColor = true;
            // 
            // rangeGroup
            // 
            this.rangeGroup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rangeGroup.Controls.Add(this.endMaxOccurrencesEdit);
            this.rangeGroup.Controls.Add(this.endDatePicker);
            this.rangeGroup.Controls.Add(this.endDateRadio);
            this.rangeGroup.Controls.Add(this.endMaxOccurrencesLabel);
            this.rangeGroup.Controls.Add(this.endNoneRadio);
            this.rangeGroup.Controls.Add(this.startDatePicker);
            this.rangeGroup.Controls.Add(this.startDateLabel);
            this.rangeGroup.Controls.Add(this.endMaxOccurrencesRadio);
            this.rangeGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rangeGroup.Location = new System.Drawing.Point(14, 163);
            this.rangeGroup.Name = "rangeGroup";
            this.rangeGroup.Size = new System.Drawing.Size(482, 80);
            this.rangeGroup.TabIndex = 994;
            this.rangeGroup.TabStop = false;
            this.rangeGroup.Text = "Range of recurrence";
            // 
            // endMaxOccurrencesEdit
            // 
            this.endMaxOccurrencesEdit.Enabled = false;
            this.endMaxOccurrencesEdit.Location = new System.Drawing.Point(344, 48);
            this.endMaxOccurrencesEdit.Maximum = new System.Decimal(new int[] {
            999,
            0,
            0,
            0});
            this.endMaxOccurrencesEdit.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.endMaxOccurrencesEdit.Name = "endMaxOccurrencesEdit";
            this.endMaxOccurrencesEdit.Size = new System.Drawing.Size(44, 20);
            this.endMaxOccurrencesEdit.TabIndex = 1040;
            this.endMaxOccurrencesEdit.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // endDatePicker
            // 
            this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endDatePicker.Location = new System.Drawing.Point(344, 24);
            this.endDatePicker.Name = "endDatePicker";
            this.endDatePicker.Size = new System.Drawing.Size(95, 20);
            this.endDatePicker.TabIndex = 1050;
            // 
            // endDateRadio
            // 
            this.endDateRadio.Checked = true;
            this.endDateRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.endDateRadio.Location = new System.Drawing.Point(272, 24);
            this.endDateRadio.Name = "endDateRadio";
            this.endDateRadio.Size = new System.Drawing.Size(73, 23);
            this.endDateRadio.TabIndex = 1030;
            this.endDateRadio.TabStop = true;
            this.endDateRadio.Text = "End &by:";
            // 
            // endMaxOccurrencesLabel
            // 
            this.endMaxOccurrencesLabel.Location = new System.Drawing.Point(400, 48);
            this.endMaxOccurrencesLabel.Name = "endMaxOccurrencesLabel";
            this.endMaxOccurrencesLabel.Size = new System.Drawing.Size(70, 22);
            this.endMaxOccurrencesLabel.TabIndex = 6;
            this.endMaxOccurrencesLabel.Text = "occurrences";
            // 
            // endNoneRadio
            // 
            this.endNoneRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.endNoneRadio.Location = new System.Drawing.Point(128, 48);
            this.endNoneRadio.Name = "endNoneRadio";
            this.endNoneRadio.Size = new System.Drawing.Size(95, 22);
            this.endNoneRadio.TabIndex = 1010;
            this.endNoneRadio.Text = "N&o end date";
            this.endNoneRadio.Visible = false;
            // 
            // startDatePicker
            // 
            this.startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDatePicker.Location = new System.Drawing.Point(58, 24);
            this.startDatePicker.Name = "startDatePicker";
            this.startDatePicker.Size = new System.Drawing.Size(95, 20);
            this.startDatePicker.TabIndex = 1000;
            this.startDatePicker.ValueChanged += new System.EventHandler(this.startDatePicker_ValueChanged);
            // 
            // startDateLabel
            // 
            this.startDateLabel.Location = new System.Drawing.Point(15, 25);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(36, 21);
            this.startDateLabel.TabIndex = 0;
            this.startDateLabel.Text = "&Start:";
            // 
            // endMaxOccurrencesRadio
            // 
            this.endMaxOccurrencesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.endMaxOccurrencesRadio.Location = new System.Drawing.Point(272, 48);
            this.endMaxOccurrencesRadio.Name = "endMaxOccurrencesRadio";
            this.endMaxOccurrencesRadio.Size = new System.Drawing.Size(81, 23);
            this.endMaxOccurrencesRadio.TabIndex = 1020;
            this.endMaxOccurrencesRadio.Text = "End a&fter:";
            this.endMaxOccurrencesRadio.CheckedChanged += new System.EventHandler(this.endMaxOccurrencesRadio_CheckedChanged);
            // 
            // recurrenceGroup
            // 
            this.recurrenceGroup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.recurrenceGroup.Controls.Add(this.separatorGroup);
            this.recurrenceGroup.Controls.Add(this.monthlyRadio);
            this.recurrenceGroup.Controls.Add(this.weeklyRadio);
            this.recurrenceGroup.Controls.Add(this.dailyRadio);
            this.recurrenceGroup.Controls.Add(this.dailyPanel);
            this.recurrenceGroup.Controls.Add(this.weeklyPanel);
            this.recurrenceGroup.Controls.Add(this.monthlyPanel);
            this.recurrenceGroup.Controls.Add(this.yearlyPanel);
            this.recurrenceGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.recurrenceGroup.Location = new System.Drawing.Point(14, 18);
            this.recurrenceGroup.Name = "recurrenceGroup";
            this.recurrenceGroup.Size = new System.Drawing.Size(482, 136);
            this.recurrenceGroup.TabIndex = 993;
            this.recurrenceGroup.TabStop = false;
            this.recurrenceGroup.Text = "Recurrence pattern";
            // 
            // separatorGroup
            // 
            this.separatorGroup.Location = new System.Drawing.Point(95, 15);
            this.separatorGroup.Name = "separatorGroup";
            this.separatorGroup.Size = new System.Drawing.Size(3, 113);
            this.separatorGroup.TabIndex = 4;
            this.separatorGroup.TabStop = false;
            this.separatorGroup.Text = "groupBox2";
            // 
            // monthlyRadio
            // 
            this.monthlyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.monthlyRadio.Location = new System.Drawing.Point(15, 68);
            this.monthlyRadio.Name = "monthlyRadio";
            this.monthlyRadio.Size = new System.Drawing.Size(73, 23);
            this.monthlyRadio.TabIndex = 40;
            this.monthlyRadio.Text = "&Monthly";
            this.monthlyRadio.CheckedChanged += new System.EventHandler(this.monthlyRadio_CheckedChanged);
            // 
            // weeklyRadio
            // 
            this.weeklyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.weeklyRadio.Location = new System.Drawing.Point(15, 45);
            this.weeklyRadio.Name = "weeklyRadio";
            this.weeklyRadio.Size = new System.Drawing.Size(73, 23);
            this.weeklyRadio.TabIndex = 30;
            this.weeklyRadio.Text = "&Weekly";
            this.weeklyRadio.CheckedChanged += new System.EventHandler(this.weeklyRadio_CheckedChanged);
            // 
            // dailyRadio
            // 
            this.dailyRadio.Checked = true;
            this.dailyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dailyRadio.Location = new System.Drawing.Point(15, 23);
            this.dailyRadio.Name = "dailyRadio";
            this.dailyRadio.Size = new System.Drawing.Size(73, 22);
            this.dailyRadio.TabIndex = 20;
            this.dailyRadio.TabStop = true;
            this.dailyRadio.Text = "&Daily";
            this.dailyRadio.CheckedChanged += new System.EventHandler(this.dailyRadio_CheckedChanged);
            // 
            // dailyPanel
            // 
            this.dailyPanel.Controls.Add(this.dailyEveryNthDayEdit);
            this.dailyPanel.Controls.Add(this.dailyEveryWeekdayRadio);
            this.dailyPanel.Controls.Add(this.dailyEveryNthDayLabel);
            this.dailyPanel.Controls.Add(this.dailyEveryNthDayRadio);
            this.dailyPanel.Location = new System.Drawing.Point(104, 16);
            this.dailyPanel.Name = "dailyPanel";
            this.dailyPanel.Size = new System.Drawing.Size(373, 112);
            this.dailyPanel.TabIndex = 60;
            // 
            // dailyEveryNthDayEdit
            // 
            this.dailyEveryNthDayEdit.Location = new System.Drawing.Point(64, 8);
            this.dailyEveryNthDayEdit.Maximum = new System.Decimal(new int[] {
            366,
            0,
            0,
            0});
            this.dailyEveryNthDayEdit.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.dailyEveryNthDayEdit.Name = "dailyEveryNthDayEdit";
            this.dailyEveryNthDayEdit.Size = new System.Drawing.Size(44, 20);
            this.dailyEveryNthDayEdit.TabIndex = 120;
            this.dailyEveryNthDayEdit.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dailyEveryWeekdayRadio
            // 
            this.dailyEveryWeekdayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dailyEveryWeekdayRadio.Location = new System.Drawing.Point(8, 32);
            this.dailyEveryWeekdayRadio.Name = "dailyEveryWeekdayRadio";
            this.dailyEveryWeekdayRadio.Size = new System.Drawing.Size(132, 23);
            this.dailyEveryWeekdayRadio.TabIndex = 110;
            this.dailyEveryWeekdayRadio.Text = "Every wee&kday";
            // 
            // dailyEveryNthDayLabel
            // 
            this.dailyEveryNthDayLabel.Location = new System.Drawing.Point(112, 8);
            this.dailyEveryNthDayLabel.Name = "dailyEveryNthDayLabel";
            this.dailyEveryNthDayLabel.Size = new System.Drawing.Size(44, 24);
            this.dailyEveryNthDayLabel.TabIndex = 2;
            this.dailyEveryNthDayLabel.Text = "day(s)";
            this.dailyEveryNthDayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dailyEveryNthDayRadio
            // 
            this.dailyEveryNthDayRadio.Checked = true;
            this.dailyEveryNthDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dailyEveryNthDayRadio.Location = new System.Drawing.Point(8, 8);
            this.dailyEveryNthDayRadio.Name = "dailyEveryNthDayRadio";
            this.dailyEveryNthDayRadio.Size = new System.Drawing.Size(59, 22);
            this.dailyEveryNthDayRadio.TabIndex = 100;
            this.dailyEveryNthDayRadio.TabStop = true;
            this.dailyEveryNthDayRadio.Text = "E&very";
            // 
            // weeklyPanel
            // 
            this.weeklyPanel.Controls.Add(this.thursdayBtn);
            this.weeklyPanel.Controls.Add(this.wednesdayBtn);
            this.weeklyPanel.Controls.Add(this.tuesdayBtn);
            this.weeklyPanel.Controls.Add(this.mondayBtn);
            this.weeklyPanel.Controls.Add(this.sundayBtn);
            this.weeklyPanel.Controls.Add(this.weeklyEveryNthWeekEdit);
            this.weeklyPanel.Controls.Add(this.everyNthWeekLabel2);
            this.weeklyPanel.Controls.Add(this.fridayBtn);
            this.weeklyPanel.Controls.Add(this.saturdayBtn);
            this.weeklyPanel.Controls.Add(this.everyNthWeekLabel1);
            this.weeklyPanel.Location = new System.Drawing.Point(104, 16);
            this.weeklyPanel.Name = "weeklyPanel";
            this.weeklyPanel.Size = new System.Drawing.Size(373, 112);
            this.weeklyPanel.TabIndex = 2012;
            // 
            // thursdayBtn
            // 
            this.thursdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.thursdayBtn.Location = new System.Drawing.Point(8, 64);
            this.thursdayBtn.Name = "thursdayBtn";
            this.thursdayBtn.Size = new System.Drawing.Size(88, 23);
            this.thursdayBtn.TabIndex = 206;
            this.thursdayBtn.Text = "Thursday";
            this.thursdayBtn.CheckedChanged += new System.EventHandler(this.dayOfTheWeekBtn_CheckedChanged);
            // 
            // wednesdayBtn
            // 
            this.wednesdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.wednesdayBtn.Location = new System.Drawing.Point(272, 40);
            this.wednesdayBtn.Name = "wednesdayBtn";
            this.wednesdayBtn.Size = new System.Drawing.Size(88, 23);
            this.wednesdayBtn.TabIndex = 205;
            this.wednesdayBtn.Text = "Wednesday";
            this.wednesdayBtn.CheckedChanged += new System.EventHandler(this.dayOfTheWeekBtn_CheckedChanged);
            // 
            // tuesdayBtn
            // 
            this.tuesdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tuesdayBtn.Location = new System.Drawing.Point(184, 40);
            this.tuesdayBtn.Name = "tuesdayBtn";
            this.tuesdayBtn.Size = new System.Drawing.Size(87, 23);
            this.tuesdayBtn.TabIndex = 204;
            this.tuesdayBtn.Text = "Tuesday";
            this.tuesdayBtn.CheckedChanged += new System.EventHandler(this.dayOfTheWeekBtn_CheckedChanged);
            // 
            // mondayBtn
            // 
            this.mondayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mondayBtn.Location = new System.Drawing.Point(96, 40);
            this.mondayBtn.Name = "mondayBtn";
            this.mondayBtn.Size = new System.Drawing.Size(88, 23);
            this.mondayBtn.TabIndex = 203;
            this.mondayBtn.Text = "Monday";
            this.mondayBtn.CheckedChanged += new System.EventHandler(this.dayOfTheWeekBtn_CheckedChanged);
            // 
            // sundayBtn
            // 
            this.sundayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.sundayBtn.Location = new System.Drawing.Point(8, 40);
            this.sundayBtn.Name = "sundayBtn";
            this.sundayBtn.Size = new System.Drawing.Size(88, 23);
            this.sundayBtn.TabIndex = 202;
            this.sundayBtn.Text = "Sunday";
            this.sundayBtn.CheckedChanged += new System.EventHandler(this.dayOfTheWeekBtn_CheckedChanged);
            // 
            // weeklyEveryNthWeekEdit
            // 
            this.weeklyEveryNthWeekEdit.Location = new System.Drawing.Point(64, 8);
            this.weeklyEveryNthWeekEdit.Maximum = new System.Decimal(new int[] {
            52,
            0,
            0,
            0});
            this.weeklyEveryNthWeekEdit.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.weeklyEveryNthWeekEdit.Name = "weeklyEveryNthWeekEdit";
            this.weeklyEveryNthWeekEdit.Size = new System.Drawing.Size(44, 20);
            this.weeklyEveryNthWeekEdit.TabIndex = 200;
            this.weeklyEveryNthWeekEdit.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // everyNthWeekLabel2
            // 
            this.everyNthWeekLabel2.Location = new System.Drawing.Point(110, 8);
            this.everyNthWeekLabel2.Name = "everyNthWeekLabel2";
            this.everyNthWeekLabel2.Size = new System.Drawing.Size(58, 24);
            this.everyNthWeekLabel2.TabIndex = 2;
            this.everyNthWeekLabel2.Text = "week(s)";
            this.everyNthWeekLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fridayBtn
            // 
            this.fridayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.fridayBtn.Location = new System.Drawing.Point(96, 64);
            this.fridayBtn.Name = "fridayBtn";
            this.fridayBtn.Size = new System.Drawing.Size(88, 23);
            this.fridayBtn.TabIndex = 206;
            this.fridayBtn.Text = "Friday";
            this.fridayBtn.CheckedChanged += new System.EventHandler(this.dayOfTheWeekBtn_CheckedChanged);
            // 
            // saturdayBtn
            // 
            this.saturdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.saturdayBtn.Location = new System.Drawing.Point(184, 64);
            this.saturdayBtn.Name = "saturdayBtn";
            this.saturdayBtn.Size = new System.Drawing.Size(87, 23);
            this.saturdayBtn.TabIndex = 206;
            this.saturdayBtn.Text = "Saturday";
            this.saturdayBtn.CheckedChanged += new System.EventHandler(this.dayOfTheWeekBtn_CheckedChanged);
            // 
            // everyNthWeekLabel1
            // 
            this.everyNthWeekLabel1.Location = new System.Drawing.Point(24, 8);
            this.everyNthWeekLabel1.Name = "everyNthWeekLabel1";
            this.everyNthWeekLabel1.Size = new System.Drawing.Size(40, 24);
            this.everyNthWeekLabel1.TabIndex = 201;
            this.everyNthWeekLabel1.Text = "Every";
            this.everyNthWeekLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // monthlyPanel
            // 
            this.monthlyPanel.Controls.Add(this.monthlyWeekDayTypeCombo);
            this.monthlyPanel.Controls.Add(this.monthlyDayOccurrenceCombo);
            this.monthlyPanel.Controls.Add(this.monthlyWeekDayRadio);
            this.monthlyPanel.Controls.Add(this.monthlyDayOfWeekCombo);
            this.monthlyPanel.Controls.Add(this.monthlyNthOccurrenceCombo);
            this.monthlyPanel.Controls.Add(this.labelB);
            this.monthlyPanel.Controls.Add(this.monthlyEveryNthMonthEdit);
            this.monthlyPanel.Controls.Add(this.monthlyDayEdit);
            this.monthlyPanel.Controls.Add(this.monthlyDayOfWeekRadio);
            this.monthlyPanel.Controls.Add(this.labelA);
            this.monthlyPanel.Controls.Add(this.monthlyDayRadio);
            this.monthlyPanel.Location = new System.Drawing.Point(104, 16);
            this.monthlyPanel.Name = "monthlyPanel";
            this.monthlyPanel.Size = new System.Drawing.Size(373, 112);
            this.monthlyPanel.TabIndex = 2013;
            // 
            // monthlyWeekDayTypeCombo
            // 
            this.monthlyWeekDayTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyWeekDayTypeCombo.Enabled = false;
            this.monthlyWeekDayTypeCombo.Location = new System.Drawing.Point(144, 88);
            this.monthlyWeekDayTypeCombo.Name = "monthlyWeekDayTypeCombo";
            this.monthlyWeekDayTypeCombo.Size = new System.Drawing.Size(102, 21);
            this.monthlyWeekDayTypeCombo.TabIndex = 253;
            // 
            // monthlyDayOccurrenceCombo
            // 
            this.monthlyDayOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyDayOccurrenceCombo.Enabled = false;
            this.monthlyDayOccurrenceCombo.Location = new System.Drawing.Point(64, 88);
            this.monthlyDayOccurrenceCombo.Name = "monthlyDayOccurrenceCombo";
            this.monthlyDayOccurrenceCombo.Size = new System.Drawing.Size(74, 21);
            this.monthlyDayOccurrenceCombo.TabIndex = 252;
            // 
            // monthlyWeekDayRadio
            // 
            this.monthlyWeekDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.monthlyWeekDayRadio.Location = new System.Drawing.Point(8, 88);
            this.monthlyWeekDayRadio.Name = "monthlyWeekDayRadio";
            this.monthlyWeekDayRadio.Size = new System.Drawing.Size(51, 22);
            this.monthlyWeekDayRadio.TabIndex = 251;
            this.monthlyWeekDayRadio.Text = "Th&e";
            this.monthlyWeekDayRadio.CheckedChanged += new System.EventHandler(this.monthlyWeekDayRadio_CheckedChanged);
            // 
            // monthlyDayOfWeekCombo
            // 
            this.monthlyDayOfWeekCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyDayOfWeekCombo.Enabled = false;
            this.monthlyDayOfWeekCombo.Location = new System.Drawing.Point(144, 64);
            this.monthlyDayOfWeekCombo.Name = "monthlyDayOfWeekCombo";
            this.monthlyDayOfWeekCombo.Size = new System.Drawing.Size(102, 21);
            this.monthlyDayOfWeekCombo.TabIndex = 250;
            // 
            // monthlyNthOccurrenceCombo
            // 
            this.monthlyNthOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyNthOccurrenceCombo.Enabled = false;
            this.monthlyNthOccurrenceCombo.Location = new System.Drawing.Point(64, 64);
            this.monthlyNthOccurrenceCombo.Name = "monthlyNthOccurrenceCombo";
            this.monthlyNthOccurrenceCombo.Size = new System.Drawing.Size(74, 21);
            this.monthlyNthOccurrenceCombo.TabIndex = 240;
            // 
            // labelB
            // 
            this.labelB.Location = new System.Drawing.Point(112, 8);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(58, 24);
            this.labelB.TabIndex = 202;
            this.labelB.Text = "month(s)";
            this.labelB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // monthlyEveryNthMonthEdit
            // 
            this.monthlyEveryNthMonthEdit.Location = new System.Drawing.Point(64, 8);
            this.monthlyEveryNthMonthEdit.Maximum = new System.Decimal(new int[] {
            12,
            0,
            0,
            0});
            this.monthlyEveryNthMonthEdit.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.monthlyEveryNthMonthEdit.Name = "monthlyEveryNthMonthEdit";
            this.monthlyEveryNthMonthEdit.Size = new System.Drawing.Size(44, 20);
            this.monthlyEveryNthMonthEdit.TabIndex = 200;
            this.monthlyEveryNthMonthEdit.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // monthlyDayEdit
            // 
            this.monthlyDayEdit.Location = new System.Drawing.Point(64, 40);
            this.monthlyDayEdit.Maximum = new System.Decimal(new int[] {
            31,
            0,
            0,
            0});
            this.monthlyDayEdit.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.monthlyDayEdit.Name = "monthlyDayEdit";
            this.monthlyDayEdit.Size = new System.Drawing.Size(44, 20);
            this.monthlyDayEdit.TabIndex = 230;
            this.monthlyDayEdit.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // monthlyDayOfWeekRadio
            // 
            this.monthlyDayOfWeekRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.monthlyDayOfWeekRadio.Location = new System.Drawing.Point(7, 64);
            this.monthlyDayOfWeekRadio.Name = "monthlyDayOfWeekRadio";
            this.monthlyDayOfWeekRadio.Size = new System.Drawing.Size(51, 22);
            this.monthlyDayOfWeekRadio.TabIndex = 220;
            this.monthlyDayOfWeekRadio.Text = "T&he";
            this.monthlyDayOfWeekRadio.CheckedChanged += new System.EventHandler(this.monthlyDayOfWeekRadio_CheckedChanged);
            // 
            // labelA
            // 
            this.labelA.Location = new System.Drawing.Point(24, 8);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(41, 24);
            this.labelA.TabIndex = 2;
            this.labelA.Text = "E&very";
            this.labelA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // monthlyDayRadio
            // 
            this.monthlyDayRadio.Checked = true;
            this.monthlyDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.monthlyDayRadio.Location = new System.Drawing.Point(8, 40);
            this.monthlyDayRadio.Name = "monthlyDayRadio";
            this.monthlyDayRadio.Size = new System.Drawing.Size(51, 23);
            this.monthlyDayRadio.TabIndex = 210;
            this.monthlyDayRadio.TabStop = true;
            this.monthlyDayRadio.Text = "D&ay";
            this.monthlyDayRadio.CheckedChanged += new System.EventHandler(this.monthlyDayRadio_CheckedChanged);
            // 
            // yearlyPanel
            // 
            this.yearlyPanel.Controls.Add(this.labelF);
            this.yearlyPanel.Controls.Add(this.yearlyWeekDayMonthCombo);
            this.yearlyPanel.Controls.Add(this.yearlyWeekDayTypeCombo);
            this.yearlyPanel.Controls.Add(this.yearlyDayOccurrenceCombo);
            this.yearlyPanel.Controls.Add(this.yearlyWeekDayRadio);
            this.yearlyPanel.Controls.Add(this.yearlyDayMonthCombo);
            this.yearlyPanel.Controls.Add(this.labelE);
            this.yearlyPanel.Controls.Add(this.yearlyDayOfWeekMonthCombo);
            this.yearlyPanel.Controls.Add(this.yearlyDayOfWeekCombo);
            this.yearlyPanel.Controls.Add(this.yearlyNthOccurrenceCombo);
            this.yearlyPanel.Controls.Add(this.labelC);
            this.yearlyPanel.Controls.Add(this.yearlyEveryNthYearEdit);
            this.yearlyPanel.Controls.Add(this.yearlyDayEdit);
            this.yearlyPanel.Controls.Add(this.yearlyDayOfWeekRadio);
            this.yearlyPanel.Controls.Add(this.labelD);
            this.yearlyPanel.Controls.Add(this.yearlyDayRadio);
            this.yearlyPanel.Location = new System.Drawing.Point(104, 16);
            this.yearlyPanel.Name = "yearlyPanel";
            this.yearlyPanel.Size = new System.Drawing.Size(373, 113);
            this.yearlyPanel.TabIndex = 200;
            // 
            // labelF
            // 
            this.labelF.Location = new System.Drawing.Point(241, 88);
            this.labelF.Name = "labelF";
            this.labelF.Size = new System.Drawing.Size(15, 22);
            this.labelF.TabIndex = 271;
            this.labelF.Text = "of";
            this.labelF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yearlyWeekDayMonthCombo
            // 
            this.yearlyWeekDayMonthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyWeekDayMonthCombo.Enabled = false;
            this.yearlyWeekDayMonthCombo.Location = new System.Drawing.Point(256, 88);
            this.yearlyWeekDayMonthCombo.Name = "yearlyWeekDayMonthCombo";
            this.yearlyWeekDayMonthCombo.Size = new System.Drawing.Size(88, 21);
            this.yearlyWeekDayMonthCombo.TabIndex = 275;
            // 
            // yearlyWeekDayTypeCombo
            // 
            this.yearlyWeekDayTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyWeekDayTypeCombo.Enabled = false;
            this.yearlyWeekDayTypeCombo.Location = new System.Drawing.Point(136, 88);
            this.yearlyWeekDayTypeCombo.Name = "yearlyWeekDayTypeCombo";
            this.yearlyWeekDayTypeCombo.Size = new System.Drawing.Size(102, 21);
            this.yearlyWeekDayTypeCombo.TabIndex = 274;
            // 
            // yearlyDayOccurrenceCombo
            // 
            this.yearlyDayOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyDayOccurrenceCombo.Enabled = false;
            this.yearlyDayOccurrenceCombo.Location = new System.Drawing.Point(64, 88);
            this.yearlyDayOccurrenceCombo.Name = "yearlyDayOccurrenceCombo";
            this.yearlyDayOccurrenceCombo.Size = new System.Drawing.Size(66, 21);
            this.yearlyDayOccurrenceCombo.TabIndex = 273;
            // 
            // yearlyWeekDayRadio
            // 
            this.yearlyWeekDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.yearlyWeekDayRadio.Location = new System.Drawing.Point(8, 88);
            this.yearlyWeekDayRadio.Name = "yearlyWeekDayRadio";
            this.yearlyWeekDayRadio.Size = new System.Drawing.Size(51, 22);
            this.yearlyWeekDayRadio.TabIndex = 272;
            this.yearlyWeekDayRadio.Text = "Th&e";
            this.yearlyWeekDayRadio.CheckedChanged += new System.EventHandler(this.yearlyWeekDayRadio_CheckedChanged);
            // 
            // yearlyDayMonthCombo
            // 
            this.yearlyDayMonthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyDayMonthCombo.Location = new System.Drawing.Point(64, 40);
            this.yearlyDayMonthCombo.Name = "yearlyDayMonthCombo";
            this.yearlyDayMonthCombo.Size = new System.Drawing.Size(95, 21);
            this.yearlyDayMonthCombo.TabIndex = 230;
            // 
            // labelE
            // 
            this.labelE.Location = new System.Drawing.Point(240, 64);
            this.labelE.Name = "labelE";
            this.labelE.Size = new System.Drawing.Size(16, 22);
            this.labelE.TabIndex = 206;
            this.labelE.Text = "of";
            this.labelE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yearlyDayOfWeekMonthCombo
            // 
            this.yearlyDayOfWeekMonthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyDayOfWeekMonthCombo.Enabled = false;
            this.yearlyDayOfWeekMonthCombo.Location = new System.Drawing.Point(256, 64);
            this.yearlyDayOfWeekMonthCombo.Name = "yearlyDayOfWeekMonthCombo";
            this.yearlyDayOfWeekMonthCombo.Size = new System.Drawing.Size(88, 21);
            this.yearlyDayOfWeekMonthCombo.TabIndex = 270;
            // 
            // yearlyDayOfWeekCombo
            // 
            this.yearlyDayOfWeekCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyDayOfWeekCombo.Enabled = false;
            this.yearlyDayOfWeekCombo.Location = new System.Drawing.Point(136, 64);
            this.yearlyDayOfWeekCombo.Name = "yearlyDayOfWeekCombo";
            this.yearlyDayOfWeekCombo.Size = new System.Drawing.Size(102, 21);
            this.yearlyDayOfWeekCombo.TabIndex = 260;
            // 
            // yearlyNthOccurrenceCombo
            // 
            this.yearlyNthOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearlyNthOccurrenceCombo.Enabled = false;
            this.yearlyNthOccurrenceCombo.Location = new System.Drawing.Point(64, 64);
            this.yearlyNthOccurrenceCombo.Name = "yearlyNthOccurrenceCombo";
            this.yearlyNthOccurrenceCombo.Size = new System.Drawing.Size(66, 21);
            this.yearlyNthOccurrenceCombo.TabIndex = 250;
            // 
            // labelC
            // 
            this.labelC.Location = new System.Drawing.Point(112, 8);
            this.labelC.Name = "labelC";
            this.labelC.Size = new System.Drawing.Size(58, 24);
            this.labelC.TabIndex = 202;
            this.labelC.Text = "year(s)";
            this.labelC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yearlyEveryNthYearEdit
            // 
            this.yearlyEveryNthYearEdit.Location = new System.Drawing.Point(64, 8);
            this.yearlyEveryNthYearEdit.Maximum = new System.Decimal(new int[] {
            400,
            0,
            0,
            0});
            this.yearlyEveryNthYearEdit.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.yearlyEveryNthYearEdit.Name = "yearlyEveryNthYearEdit";
            this.yearlyEveryNthYearEdit.Size = new System.Drawing.Size(44, 20);
            this.yearlyEveryNthYearEdit.TabIndex = 200;
            this.yearlyEveryNthYearEdit.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // yearlyDayEdit
            // 
            this.yearlyDayEdit.Location = new System.Drawing.Point(160, 40);
            this.yearlyDayEdit.Maximum = new System.Decimal(new int[] {
            31,
            0,
            0,
            0});
            this.yearlyDayEdit.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.yearlyDayEdit.Name = "yearlyDayEdit";
            this.yearlyDayEdit.Size = new System.Drawing.Size(44, 20);
            this.yearlyDayEdit.TabIndex = 240;
            this.yearlyDayEdit.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // yearlyDayOfWeekRadio
            // 
            this.yearlyDayOfWeekRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.yearlyDayOfWeekRadio.Location = new System.Drawing.Point(7, 64);
            this.yearlyDayOfWeekRadio.Name = "yearlyDayOfWeekRadio";
            this.yearlyDayOfWeekRadio.Size = new System.Drawing.Size(51, 22);
            this.yearlyDayOfWeekRadio.TabIndex = 220;
            this.yearlyDayOfWeekRadio.Text = "T&he";
            this.yearlyDayOfWeekRadio.CheckedChanged += new System.EventHandler(this.yearlyDayOfWeekRadio_CheckedChanged);
            // 
            // labelD
            // 
            this.labelD.Location = new System.Drawing.Point(24, 8);
            this.labelD.Name = "labelD";
            this.labelD.Size = new System.Drawing.Size(40, 24);
            this.labelD.TabIndex = 2;
            this.labelD.Text = "E&very";
            this.labelD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yearlyDayRadio
            // 
            this.yearlyDayRadio.Checked = true;
            this.yearlyDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.yearlyDayRadio.Location = new System.Drawing.Point(7, 40);
            this.yearlyDayRadio.Name = "yearlyDayRadio";
            this.yearlyDayRadio.Size = new System.Drawing.Size(51, 23);
            this.yearlyDayRadio.TabIndex = 210;
            this.yearlyDayRadio.TabStop = true;
            this.yearlyDayRadio.Text = "D&ay";
            this.yearlyDayRadio.CheckedChanged += new System.EventHandler(this.yearlyDayRadio_CheckedChanged);
            // 
            // panel4a
            // 
            this.panel4a.BackColor = System.Drawing.Color.Gainsboro;
            this.panel4a.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4a.Controls.Add(this.label5);
            this.panel4a.Controls.Add(this.label6);
            this.panel4a.Location = new System.Drawing.Point(13, 13);
            this.panel4a.Name = "panel4a";
            this.panel4a.Size = new System.Drawing.Size(511, 72);
            this.panel4a.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(179, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Select the parameters for recurrence";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(19, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(118, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Recurrence Pattern";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(13, 435);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(511, 23);
            this.progressBar1.TabIndex = 12;
            // 
            // MassRecurrenceWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(536, 470);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.panel4a);
            this.Controls.Add(this.panel3a);
            this.Controls.Add(this.panel2a);
            this.Controls.Add(this.panel1b);
            this.Controls.Add(this.panel1a);
            this.Controls.Add(this.panel4b);
            this.Controls.Add(this.panel3b);
            this.Controls.Add(this.panel2b);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MassRecurrenceWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mass Recurrence Wizard";
            this.panel1a.ResumeLayout(false);
            this.panel1b.ResumeLayout(false);
            this.panel2b.ResumeLayout(false);
            this.panel2a.ResumeLayout(false);
            this.panel2a.PerformLayout();
            this.panel3b.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel3a.ResumeLayout(false);
            this.panel3a.PerformLayout();
            this.panel4b.ResumeLayout(false);
            this.groupBoxNotes.ResumeLayout(false);
            this.groupBoxNotes.PerformLayout();
            this.rangeGroup.ResumeLayout(false);
            this.recurrenceGroup.ResumeLayout(false);
            this.dailyPanel.ResumeLayout(false);
            this.weeklyPanel.ResumeLayout(false);
            this.monthlyPanel.ResumeLayout(false);
            this.yearlyPanel.ResumeLayout(false);
            this.panel4a.ResumeLayout(false);
            this.panel4a.PerformLayout();
            this.ResumeLayout(false);

		}
		/// <summary>
		/// Chosen in finishButton_Click from the pattern radios and used only to pick an occurrence
		/// limit in validateDatesRange.
		/// </summary>
		private enum SelectedTemplate
		{
			Day,
			Week,
			Month
		}
		#endregion
	}
}

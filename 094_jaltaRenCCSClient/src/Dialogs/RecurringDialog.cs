/*
 * Edits the recurrence pattern of one primary time event and passes the result to the recurrence
 * manager. The constructor looks up the event row by ID in the shared SchedulingData singleton. It
 * takes start date, start time and duration from the event's recurrence row when one exists, or
 * from the event itself otherwise, then fills the daily, weekly, monthly, yearly and range
 * controls. Checked-changed and click handlers keep only the chosen pattern's panel visible and
 * its inputs enabled, and keep the end date no earlier than the start date. On OK the controls are
 * read into a new recurrence row. That row goes to GenerateRecurrence when the event had no
 * recurrence, or to EditRecurrence otherwise, together with three callbacks that ask the user how
 * to settle each conflict.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using jaltaRen.CCS.Client;
using jaltaRen.Framework.ContactCenterManagement;
using RecurrenceServices = jaltaRen.Framework.ContactCenterManagement.RecurrenceServices;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Client.Dialogs
{
	/// <summary>
	/// Dialog that defines the recurrence pattern of a time event.
	/// </summary>
	public class RecurringDialog : Form
	{
		/// <summary>
		/// These five groups are built in the constructor from a button array and a value array of
		/// equal length, paired by position.
		/// </summary>
		private RadioGroup endChoice;
		private RadioGroup recurrenceChoice;
		private RadioGroup dailyChoice;
		private RadioGroup monthlyChoice;
		private RadioGroup yearlyChoice;
        /// <summary>
        /// Key of the edited event, read once by the constructor and again by processRecurrence to
        /// fetch the row at OK time.
        /// </summary>
        private Guid		m_primaryTimeEventID;
        /// <summary>
        /// Start time and duration are fixed when the dialog opens, because the dialog has no time
        /// controls; every recurrence row it builds copies these two values.
        /// </summary>
        private TimeSpan m_startTime = TimeSpan.Zero;
        private TimeSpan m_duration = TimeSpan.Zero;
		private System.ComponentModel.IContainer components;
        public System.Windows.Forms.GroupBox recurrenceGroup;
		public System.Windows.Forms.GroupBox separatorGroup;
        public System.Windows.Forms.RadioButton yearlyRadio;
        public System.Windows.Forms.RadioButton monthlyRadio;
        public System.Windows.Forms.RadioButton weeklyRadio;
        public System.Windows.Forms.RadioButton dailyRadio;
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
		public System.Windows.Forms.Panel dailyPanel;
		public System.Windows.Forms.NumericUpDown dailyEveryNthDayEdit;
		public System.Windows.Forms.RadioButton dailyEveryWeekdayRadio;
		public System.Windows.Forms.Label dailyEveryNthDayLabel;
		public System.Windows.Forms.RadioButton dailyEveryNthDayRadio;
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
        public System.Windows.Forms.GroupBox rangeGroup;
        public System.Windows.Forms.NumericUpDown endMaxOccurrencesEdit;
        public System.Windows.Forms.DateTimePicker endDatePicker;
        public System.Windows.Forms.RadioButton endDateRadio;
        public System.Windows.Forms.Label endMaxOccurrencesLabel;
        public System.Windows.Forms.RadioButton endNoneRadio;
        public System.Windows.Forms.DateTimePicker startDatePicker;
        public System.Windows.Forms.Label startDateLabel;
        public System.Windows.Forms.RadioButton endMaxOccurrencesRadio;
        public System.Windows.Forms.Button cancelBtn;
		public System.Windows.Forms.Button okBtn;
        private GroupBox groupBox1;
        /// <summary>
        /// Its state is passed as the final argument to both GenerateRecurrence and EditRecurrence.
        /// </summary>
        private CheckBox checkBoxCopyNotes;

		/// <summary>
		/// recurrenceChoice only matters when the event has no recurrence row yet; it then picks
		/// which pattern radio starts checked. The ID must name a row in tblPrimaryTimeEvent,
		/// because the lookup result is used without a null check.
		/// </summary>
		public RecurringDialog(Guid primaryTimeEventID, RecurrenceServices.RecurrenceChoice recurrenceChoice)
		{
            this.m_primaryTimeEventID = primaryTimeEventID;
            
            //Retrieve the recurring timers default values
            TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow =
                SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(primaryTimeEventID);

            // Defaults come from the event itself: its time of day as start time and its full
            // start DateTime as start date.
            TimeSpan startTime = primaryTimeEventRow.StartDateTime.TimeOfDay;
            DateTime startDate = primaryTimeEventRow.StartDateTime; 

            // When the event already belongs to a series, the series' stored start date, start
            // time and duration replace the event's own values.
            if (!primaryTimeEventRow.IsRecurrenceIDNull())
            {
                startDate = primaryTimeEventRow.tblRecurrenceRow.StartDate; 
                startTime = primaryTimeEventRow.tblRecurrenceRow.StartTime;
                m_duration = primaryTimeEventRow.tblRecurrenceRow.Duration;
            }
            else
            {
                // Without a series, duration is end minus start; for example, 09:00 to 17:30 gives
                // 8 hours 30 minutes.
                m_duration = primaryTimeEventRow.EndDateTime.Subtract(primaryTimeEventRow.StartDateTime);
            }

            m_startTime = startTime;
            

			// Controls only exist after this call, so everything above it may only set fields, and
			// everything below may touch controls.
			InitializeComponent();

			// Combo lists are bound before any SelectedValue or SelectedIndex is assigned further
			// down, since a selection needs items to pick from.
			WinUtil.SetDataSource(monthlyDayOfWeekCombo, EditTaskUtil.DaysOfWeek());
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

			// Button and value arrays must stay in the same order; reordering one without the
			// other would pair a radio with the wrong enum value.
			this.endChoice = new RadioGroup(new RadioButton[]{endNoneRadio, endMaxOccurrencesRadio, endDateRadio}, new object[]{ EndChoice.None, EndChoice.MaxOccurrences, EndChoice.EndDate});
			this.recurrenceChoice = new RadioGroup(new RadioButton[]{dailyRadio, weeklyRadio, monthlyRadio, yearlyRadio}, new object[]{RecurrenceServices.RecurrenceChoice.Daily, RecurrenceServices.RecurrenceChoice.Weekly, RecurrenceServices.RecurrenceChoice.Monthly, RecurrenceServices.RecurrenceChoice.Yearly});
			this.dailyChoice = new RadioGroup(new RadioButton[]{dailyEveryNthDayRadio, dailyEveryWeekdayRadio}, new object[]{RecurrenceServices.DailyChoice.EveryNthDay, RecurrenceServices.DailyChoice.EveryWeekday});
			this.monthlyChoice = new RadioGroup(new RadioButton[]{monthlyDayRadio, monthlyDayOfWeekRadio, monthlyWeekDayRadio}, new object[]{RecurrenceServices.MonthlyChoice.Day, RecurrenceServices.MonthlyChoice.DayOfWeek, RecurrenceServices.MonthlyChoice.WeekDay});
			this.yearlyChoice = new RadioGroup(new RadioButton[]{yearlyDayRadio, yearlyDayOfWeekRadio, yearlyWeekDayRadio}, new object[]{RecurrenceServices.YearlyChoice.Day, RecurrenceServices.YearlyChoice.DayOfWeek, RecurrenceServices.YearlyChoice.WeekDay});

            // This is set before the ValueChanged handlers are attached at the end of the
            // constructor, so no start/end clamping runs while the dialog is being filled.
            this.startDatePicker.Value = startDate;

			//Retrieve the data and fill the controls
			jaltaRen.CCS.Data.TimeEventData.tblRecurrenceRow recurrenceRow = primaryTimeEventRow.tblRecurrenceRow; 
		
			if(recurrenceRow != null)
			{
				// A series without an end date shows today's date in the end picker.
				this.endDatePicker.Value = recurrenceRow.IsEndDateNull() ? DateTime.Now.Date : recurrenceRow.EndDate;

				// A stored value matching none of the four patterns leaves every pattern radio
				// unchecked, so no pattern panel becomes visible.
				if(recurrenceRow.RecurrenceChoice == (int)RecurrenceServices.RecurrenceChoice.Daily)
				{
					this.dailyRadio.Checked = true;
				}
				else if(recurrenceRow.RecurrenceChoice == (int)RecurrenceServices.RecurrenceChoice.Weekly)
				{
					this.weeklyRadio.Checked = true;
				}
				else if(recurrenceRow.RecurrenceChoice == (int)RecurrenceServices.RecurrenceChoice.Monthly)
				{
					this.monthlyRadio.Checked = true;
				}
				else if(recurrenceRow.RecurrenceChoice == (int)RecurrenceServices.RecurrenceChoice.Yearly)
				{
					this.yearlyRadio.Checked = true;
				}
            
				// A null DailyChoice is treated the same as EveryNthDay.
				if(recurrenceRow.IsDailyChoiceNull() ||  recurrenceRow.DailyChoice == (int)RecurrenceServices.DailyChoice.EveryNthDay)
				{
					this.dailyEveryNthDayRadio.Checked = true;
				}
				else
				{
					this.dailyEveryWeekdayRadio.Checked = true;
				}

				// Null numeric fields fall back to 1, which is also the minimum of these
				// NumericUpDown controls.
				this.dailyEveryNthDayEdit.Value = recurrenceRow.IsDailyEveryNthDayNull() ? 1 : recurrenceRow.DailyEveryNthDay;

				// Any EndChoice other than EndDate or MaxOccurrences checks no end radio, because
				// the designer leaves all three unchecked.
				if(recurrenceRow.EndChoice == (int)EndChoice.EndDate)
				{
					this.endDateRadio.Checked = true;
				}
				else if(recurrenceRow.EndChoice == (int)EndChoice.MaxOccurrences)
				{
					this.endMaxOccurrencesRadio.Checked = true;
					// The edit accepts 1 to 999; assigning a stored value outside that range makes
					// NumericUpDown throw ArgumentOutOfRangeException.
					this.endMaxOccurrencesEdit.Value = recurrenceRow.MaxOccurrences;
				}

				this.weeklyEveryNthWeekEdit.Value = recurrenceRow.IsWeeklyEveryNthWeekNull() ? 1 : recurrenceRow.WeeklyEveryNthWeek;

                // We should still consider the startDateTime
                if (recurrenceRow.IsDaysOfWeekNull())
                {
                    // Without a stored day mask, only the weekday of the event's start is ticked;
                    // for example, an event starting on a Tuesday ticks just Tuesday.
                    this.sundayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Sunday;
                    this.mondayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Monday;
                    this.tuesdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Tuesday;
                    this.wednesdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Wednesday;
                    this.thursdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Thursday;
                    this.fridayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Friday;
                    this.saturdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Saturday;
                }
                else
                {
                    // Each checkbox is ticked when its RecurrenceDaysOfWeek flag bit is set in the
                    // stored mask.
                    sbyte daysOfWeek = recurrenceRow.DaysOfWeek;

                    this.sundayBtn.Checked = (daysOfWeek & (sbyte)RecurrenceDaysOfWeek.Sunday) > 0;
                    this.mondayBtn.Checked = (daysOfWeek & (sbyte)RecurrenceDaysOfWeek.Monday) > 0;
                    this.tuesdayBtn.Checked = (daysOfWeek & (sbyte)RecurrenceDaysOfWeek.Tuesday) > 0;
                    this.wednesdayBtn.Checked = (daysOfWeek & (sbyte)RecurrenceDaysOfWeek.Wednesday) > 0;
                    this.thursdayBtn.Checked = (daysOfWeek & (sbyte)RecurrenceDaysOfWeek.Thursday) > 0;
                    this.fridayBtn.Checked = (daysOfWeek & (sbyte)RecurrenceDaysOfWeek.Friday) > 0;
                    this.saturdayBtn.Checked = (daysOfWeek & (sbyte)RecurrenceDaysOfWeek.Saturday) > 0;
                }

				// Null monthly fields fall back to 1 before being loaded into the edits and
				// combos, whatever the event's own date.
				this.monthlyDayEdit.Value = recurrenceRow.IsMonthlyDayNull() ? 1 : recurrenceRow.MonthlyDay;
				this.monthlyNthOccurrenceCombo.SelectedValue = recurrenceRow.IsMonthlyNthOccurrenceNull() ? 1 : recurrenceRow.MonthlyNthOccurrence;
				this.monthlyDayOfWeekCombo.SelectedValue = recurrenceRow.IsMonthlyDayOfWeekNull() ? 1 : recurrenceRow.MonthlyDayOfWeek;
				this.monthlyWeekDayTypeCombo.SelectedValue = recurrenceRow.IsMonthlyWeekDayTypeNull() ? 1 : recurrenceRow.MonthlyWeekDayType;
				this.monthlyDayOccurrenceCombo.SelectedValue = recurrenceRow.IsMonthlyDayOccurrenceNull() ? 1 : recurrenceRow.MonthlyDayOccurrence;
				this.monthlyEveryNthMonthEdit.Value = recurrenceRow.IsMonthlyEveryNthMonthNull() ? 1 : recurrenceRow.MonthlyEveryNthMonth;

				// Null or Day selects the day option, DayOfWeek selects the second option, and any
				// other value falls through to the weekday-type option.
				if(recurrenceRow.IsMonthlyChoiceNull() || recurrenceRow.MonthlyChoice == (int)RecurrenceServices.MonthlyChoice.Day)
				{
					this.monthlyDayRadio.Checked = true;
				}
				else
				{
					if(recurrenceRow.MonthlyChoice == (int)RecurrenceServices.MonthlyChoice.DayOfWeek)
					{
						this.monthlyDayOfWeekRadio.Checked = true;
					}
					else
					{
						this.monthlyWeekDayRadio.Checked = true;
					}
				}

				// The yearly fields follow the same null-to-1 rule as the monthly ones.
				this.yearlyEveryNthYearEdit.Value = recurrenceRow.IsYearlyEveryNthYearNull() ? 1 : recurrenceRow.YearlyEveryNthYear;
				this.yearlyDayEdit.Value = recurrenceRow.IsYearlyDayMonthNull() ? 1 : recurrenceRow.YearlyDay;
				this.yearlyDayMonthCombo.SelectedValue = recurrenceRow.IsYearlyDayMonthNull() ? 1 : recurrenceRow.YearlyDayMonth;
				this.yearlyDayOccurrenceCombo.SelectedValue = recurrenceRow.IsYearlyDayOccurrenceNull() ? 1 : recurrenceRow.YearlyDayOccurrence;
				this.yearlyDayOfWeekCombo.SelectedValue = recurrenceRow.IsYearlyDayOfWeekNull() ? 1 : recurrenceRow.YearlyDayOfWeek;
				this.yearlyDayOfWeekMonthCombo.SelectedValue = recurrenceRow.IsYearlyDayOfWeekMonthNull() ? 1 : recurrenceRow.YearlyDayOfWeekMonth;
				this.yearlyNthOccurrenceCombo.SelectedValue = recurrenceRow.IsYearlyNthOccurrenceNull() ? 1 : recurrenceRow.YearlyNthOccurrence;
				this.yearlyWeekDayMonthCombo.SelectedValue = recurrenceRow.IsYearlyWeekDayMonthNull() ? 1 : recurrenceRow.YearlyWeekDayMonth;
				this.yearlyWeekDayTypeCombo.SelectedValue = recurrenceRow.IsYearlyWeekDayTypeNull() ? 1 : recurrenceRow.YearlyWeekDayType;

				if(recurrenceRow.IsYearlyChoiceNull() || recurrenceRow.YearlyChoice == (int)RecurrenceServices.YearlyChoice.Day)
				{
					this.yearlyDayRadio.Checked = true;
				}
				else
				{
					if(recurrenceRow.YearlyChoice == (int)RecurrenceServices.YearlyChoice.DayOfWeek)
					{
						this.yearlyDayOfWeekRadio.Checked = true;
					}
					else
					{
						// Unlike the monthly branch, this one checks the weekday radio only for an
						// exact WeekDay match; any other value leaves the day radio checked, as
						// set by the designer.
						this.yearlyWeekDayRadio.Checked = recurrenceRow.YearlyChoice == (int)RecurrenceServices.YearlyChoice.WeekDay;
					}
				}
			}
			else
			{
				//Fill the controls manually
				this.endDatePicker.Value = primaryTimeEventRow.StartDateTime.Date;
				// A new series defaults to every 1 day, ending by a date equal to the event's
				// start date, with the pattern taken from the constructor argument.
				this.dailyEveryNthDayRadio.Checked = true;
				this.endDateRadio.Checked = true;
				this.dailyRadio.Checked = recurrenceChoice == RecurrenceServices.RecurrenceChoice.Daily;
				this.weeklyRadio.Checked = recurrenceChoice == RecurrenceServices.RecurrenceChoice.Weekly;
				this.monthlyRadio.Checked = recurrenceChoice == RecurrenceServices.RecurrenceChoice.Monthly;
				this.yearlyRadio.Checked = recurrenceChoice == RecurrenceServices.RecurrenceChoice.Yearly;
				this.sundayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Sunday;
				this.mondayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Monday;
				this.tuesdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Tuesday;
				this.wednesdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Wednesday;
				this.thursdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Thursday;
				this.fridayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Friday;
				this.saturdayBtn.Checked = primaryTimeEventRow.StartDateTime.DayOfWeek == DayOfWeek.Saturday;
				// Monthly day, yearly day and yearly month are seeded from the event's start; the
				// month index is Month minus one, so March selects index 2.
				this.monthlyDayEdit.Value = primaryTimeEventRow.StartDateTime.Day;
				this.yearlyDayMonthCombo.SelectedIndex = primaryTimeEventRow.StartDateTime.Month - 1;
				this.yearlyDayEdit.Value = primaryTimeEventRow.StartDateTime.Day;
			}

			// Attached last, so the value assignments above do not trigger the date clamping.
			this.startDatePicker.ValueChanged += new EventHandler(startDatePicker_ValueChanged);
			this.endDatePicker.ValueChanged += new EventHandler(endDatePicker_ValueChanged);
		}

		/// <summary>
		/// Shows only the selected pattern's panel and enables only the inputs of each checked
		/// option. The constructor never calls it directly; it runs through the CheckedChanged
		/// handlers when the constructor sets Checked on a radio that was unchecked.
		/// </summary>
		private void UpdateControls()
		{		
			this.dailyPanel.Visible = this.dailyRadio.Checked;
			this.weeklyPanel.Visible= this.weeklyRadio.Checked;
			this.monthlyPanel.Visible = this.monthlyRadio.Checked;
			this.yearlyPanel.Visible = this.yearlyRadio.Checked;
            
			this.dailyEveryNthDayEdit.Enabled = this.dailyEveryNthDayRadio.Checked;

			this.monthlyDayEdit.Enabled = this.monthlyDayRadio.Checked;
			// The chained assignment gives both combos of the day-of-week option the same Enabled
			// state.
			this.monthlyNthOccurrenceCombo.Enabled = this.monthlyDayOfWeekCombo.Enabled = this.monthlyDayOfWeekRadio.Checked;
			this.monthlyDayOccurrenceCombo.Enabled = this.monthlyWeekDayTypeCombo.Enabled = this.monthlyWeekDayRadio.Checked;

			// In the yearly panel each option enables two or three inputs at once: the day option
			// its day and month, the others their occurrence, day and month combos.
			this.yearlyDayEdit.Enabled = this.yearlyDayMonthCombo.Enabled = this.yearlyDayRadio.Checked;
			this.yearlyNthOccurrenceCombo.Enabled = this.yearlyDayOfWeekCombo.Enabled = this.yearlyDayOfWeekMonthCombo.Enabled = this.yearlyDayOfWeekRadio.Checked;
			this.yearlyDayOccurrenceCombo.Enabled = this.yearlyWeekDayTypeCombo.Enabled = this.yearlyWeekDayMonthCombo.Enabled = this.yearlyWeekDayRadio.Checked;

			// Only the input of the chosen end option accepts edits.
			this.endMaxOccurrencesEdit.Enabled = this.endMaxOccurrencesRadio.Checked;
			this.endDatePicker.Enabled = this.endDateRadio.Checked;
		}

		/// <summary>
		/// Wired to the end radios; any change of end option re-evaluates every control state.
		/// </summary>
		private void endRadio_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}
		
		/// <summary>
		/// Shared by the pattern radios and by the option radios inside each pattern panel.
		/// </summary>
		private void recurrenceRadio_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Runs after the checkbox has already toggled. If the click has just cleared the last
		/// ticked day, the user is warned and the clicked box is ticked again, so user clicks can
		/// never leave the weekly pattern with zero days.
		/// </summary>
		private void weeklyDay_Click(object sender, EventArgs e)
		{
			if(!this.mondayBtn.Checked && 
				!this.tuesdayBtn.Checked && 
				!this.wednesdayBtn.Checked &&
				!this.thursdayBtn.Checked &&
				!this.fridayBtn.Checked &&
				!this.saturdayBtn.Checked &&
				!this.sundayBtn.Checked)
			{
				// The warning is modal, and the sender is re-ticked only after the user dismisses
				// it; all seven day checkboxes share this handler.
				MessageBox.Show(Strings.WarningRecurrenceOneChecked, Strings.CaptionWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				(sender as CheckBox).Checked = true;
			}
		}

		/// <summary>
		/// Moving the start past the end drags the end forward; for example, start on the 12th with
		/// end on the 10th sets end to the 12th.
		/// </summary>
		private void startDatePicker_ValueChanged(object sender, EventArgs e)
		{
			if(this.startDatePicker.Value.Date > this.endDatePicker.Value.Date)
			{
				this.endDatePicker.Value = this.startDatePicker.Value.Date;
			}
		}

		/// <summary>
		/// Moving the end before the start snaps it back to the start. Setting the value here
		/// raises ValueChanged once more, but the condition is then false, so the recursion stops.
		/// </summary>
		private void endDatePicker_ValueChanged(object sender, EventArgs e)
		{
			if(this.startDatePicker.Value.Date > this.endDatePicker.Value.Date)
			{
				this.endDatePicker.Value = this.startDatePicker.Value.Date;
			}
		}

		/// <summary>
		/// No validation happens here; the controls are read and submitted as they stand.
		/// </summary>
		private void okBtn_Click(object sender, EventArgs e)
		{
            processRecurrence();
        }

        /// <summary>
        /// prcoess the information found in the dialog
        /// </summary>
        private void processRecurrence()
        {
            // The row is fetched again by ID, and at OK time its current recurrence row decides
            // between creating a new series and editing the existing one.
            TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow =
                SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(m_primaryTimeEventID);

            if (primaryTimeEventRow.tblRecurrenceRow == null)
            {
                // For a new series the built row is passed without being added to tblRecurrence.
                TimeEventData.tblRecurrenceRow recurrenceRow = GetRecurrenceFieldsFromControls(false);

                RecurrenceManager.Instance.GenerateRecurrence
                    (recurrenceRow,
                        primaryTimeEventRow,
                        new HolidayConflictDetectedHandler(this.holidayConflictDetectedHandler),
                        new UnresolvableConflictDetectedHandler(this.unresolvableConflictDetectedHandler),
                        new TimeEventConflictDetectedHandler(this.timeEventConflictDetectedHandler), this.checkBoxCopyNotes.Checked);
            }
            else
            {
                // For an existing series the built row is added to tblRecurrence before
                // EditRecurrence receives it.
                TimeEventData.tblRecurrenceRow recurrenceRow = GetRecurrenceFieldsFromControls(true);

                RecurrenceManager.Instance.EditRecurrence(recurrenceRow, primaryTimeEventRow,
                        new HolidayConflictDetectedHandler(this.holidayConflictDetectedHandler),
                        new UnresolvableConflictDetectedHandler(this.unresolvableConflictDetectedHandler),
                        new TimeEventConflictDetectedHandler(this.timeEventConflictDetectedHandler), this.checkBoxCopyNotes.Checked);

            }
            // DialogResult OK is what ShowDialog returns to the caller. Invoke runs the delegate
            // on the form's UI thread, synchronously when the call is already on it.
            this.Invoke(new MethodInvoker(() =>
              {
                  DialogResult = DialogResult.OK;
                  Close();
              }));
        }

		/// <summary>
		/// Builds a fresh tblRecurrence row with a new RecurrenceID on every call. Only the fields
		/// of the selected pattern and option are filled; the others keep the new row's defaults.
		/// shouldBeAdded controls whether the row is also added to the table.
		/// </summary>
		private TimeEventData.tblRecurrenceRow GetRecurrenceFieldsFromControls(bool shouldBeAdded)
		{
			TimeEventData.tblRecurrenceRow recurrenceRow = SchedulingData.Instance.TimeEventData.tblRecurrence.NewtblRecurrenceRow();
			recurrenceRow.RecurrenceID = Guid.NewGuid();
			// The start date keeps only its date part; the time of day travels separately in
			// StartTime.
			recurrenceRow.StartDate = this.startDatePicker.Value.Date;
            recurrenceRow.StartTime = m_startTime;
            recurrenceRow.Duration = m_duration;
			
			// Anything other than the max-occurrences option is saved as EndDate, including the
			// hidden no-end option.
			if(this.endMaxOccurrencesRadio.Checked)
			{
				recurrenceRow.EndChoice = (int)EndChoice.MaxOccurrences;
				recurrenceRow.MaxOccurrences = Convert.ToInt32(this.endMaxOccurrencesEdit.Value);
			}
			else
			{
				recurrenceRow.EndChoice = (int)EndChoice.EndDate;
				// Unlike StartDate, the full picker value is stored here, with whatever time of
				// day it carries.
				recurrenceRow.EndDate = this.endDatePicker.Value;
			}

			if(this.dailyRadio.Checked)
			{
				recurrenceRow.RecurrenceChoice = (int)RecurrenceServices.RecurrenceChoice.Daily;
				
				if(this.dailyEveryNthDayRadio.Checked)
				{
					recurrenceRow.DailyChoice = (int)RecurrenceServices.DailyChoice.EveryNthDay;
					recurrenceRow.DailyEveryNthDay = Convert.ToInt32(this.dailyEveryNthDayEdit.Value);
				}
				else
				{
					recurrenceRow.DailyChoice = (int)RecurrenceServices.DailyChoice.EveryWeekday;
				}
			}
			else if(this.weeklyRadio.Checked)
			{
				recurrenceRow.RecurrenceChoice = (int)RecurrenceServices.RecurrenceChoice.Weekly;
				recurrenceRow.WeeklyEveryNthWeek = Convert.ToInt32(this.weeklyEveryNthWeekEdit.Value);

				// Bit 0 is Sunday through bit 6 Saturday; for example, Monday and Wednesday give 2
				// | 8 = 10. The largest mask, 127, still fits Convert.ToSByte.
				int daysOfWeek = 0;//Using int instead of sbyte since the |=, |, & operators doesn't work
				daysOfWeek |= Convert.ToInt32(this.sundayBtn.Checked);
				daysOfWeek |= Convert.ToInt32(this.mondayBtn.Checked) << 1;
				daysOfWeek |= Convert.ToInt32(this.tuesdayBtn.Checked) << 2;
				daysOfWeek |= Convert.ToInt32(this.wednesdayBtn.Checked) << 3;
				daysOfWeek |= Convert.ToInt32(this.thursdayBtn.Checked) << 4;
				daysOfWeek |= Convert.ToInt32(this.fridayBtn.Checked) << 5;
				daysOfWeek |= Convert.ToInt32(this.saturdayBtn.Checked) << 6;
				recurrenceRow.DaysOfWeek = Convert.ToSByte(daysOfWeek);
			}
			else if(this.monthlyRadio.Checked)
			{
				recurrenceRow.RecurrenceChoice = (int)RecurrenceServices.RecurrenceChoice.Monthly;
				recurrenceRow.MonthlyEveryNthMonth = Convert.ToInt32(this.monthlyEveryNthMonthEdit.Value);
					
				if(this.monthlyDayRadio.Checked)
				{
					recurrenceRow.MonthlyChoice = (int)RecurrenceServices.MonthlyChoice.Day;
					recurrenceRow.MonthlyDay = Convert.ToInt32(this.monthlyDayEdit.Value);
				}
				else if(this.monthlyDayOfWeekRadio.Checked)
				{
					recurrenceRow.MonthlyChoice = (int)RecurrenceServices.MonthlyChoice.DayOfWeek;
					// The occurrence is stored as index plus one, so the first item gives 1, while
					// the day of week is stored as the raw index.
					recurrenceRow.MonthlyNthOccurrence = (((int)this.monthlyNthOccurrenceCombo.SelectedIndex) + 1);
					recurrenceRow.MonthlyDayOfWeek = ((int)this.monthlyDayOfWeekCombo.SelectedIndex);
				}
				else
				{
					recurrenceRow.MonthlyChoice = (int)RecurrenceServices.MonthlyChoice.WeekDay;
					// Both weekday-type fields are stored as raw zero-based indexes, without the
					// plus one.
					recurrenceRow.MonthlyDayOccurrence = (int)this.monthlyDayOccurrenceCombo.SelectedIndex;
					recurrenceRow.MonthlyWeekDayType = (int)this.monthlyWeekDayTypeCombo.SelectedIndex;
				}
			}
			else if(this.yearlyRadio.Checked)
			{
				recurrenceRow.RecurrenceChoice = (int)RecurrenceServices.RecurrenceChoice.Yearly;
				recurrenceRow.YearlyEveryNthYear = Convert.ToInt32(this.yearlyEveryNthYearEdit.Value);

				if(this.yearlyDayRadio.Checked)
				{
					recurrenceRow.YearlyChoice = (int)RecurrenceServices.YearlyChoice.Day;
					// The month is stored as index plus one, the reverse of the constructor's
					// Month minus one; March at index 2 is saved as 3.
					recurrenceRow.YearlyDayMonth = (int)this.yearlyDayMonthCombo.SelectedIndex + 1;
					recurrenceRow.YearlyDay = Convert.ToInt32(this.yearlyDayEdit.Value);
				}
				else if(this.yearlyDayOfWeekRadio.Checked)
				{
					recurrenceRow.YearlyChoice = (int)RecurrenceServices.YearlyChoice.DayOfWeek;
					// As in the monthly branch, occurrence and month get plus one and day of week
					// stays a raw index.
					recurrenceRow.YearlyNthOccurrence = (int)this.yearlyNthOccurrenceCombo.SelectedIndex + 1;
					recurrenceRow.YearlyDayOfWeek = (int)this.yearlyDayOfWeekCombo.SelectedIndex;
					recurrenceRow.YearlyDayOfWeekMonth = (int)this.yearlyDayOfWeekMonthCombo.SelectedIndex + 1;
				}
				else
				{
					// Occurrence and type stay raw indexes; only the month is shifted to
					// one-based.
					recurrenceRow.YearlyChoice = (int)RecurrenceServices.YearlyChoice.WeekDay;
					recurrenceRow.YearlyDayOccurrence = (int)this.yearlyDayOccurrenceCombo.SelectedIndex;
					recurrenceRow.YearlyWeekDayType = (int)this.yearlyWeekDayTypeCombo.SelectedIndex;
					recurrenceRow.YearlyWeekDayMonth = (int)this.yearlyWeekDayMonthCombo.SelectedIndex + 1;
				}
			}

			if(shouldBeAdded)
			{
                SchedulingData.Instance.TimeEventData.tblRecurrence.AddtblRecurrenceRow(recurrenceRow);

			}

			return recurrenceRow;
		}


		/// <summary>
		/// Called back for each holiday conflict. It shows the holiday name, the date and the
		/// employee's full name in a yes/no-to-all dialog and returns the user's choice unchanged,
		/// so the manager can apply it to later conflicts.
		/// </summary>
		private MultipleQueryResult holidayConflictDetectedHandler(Guid employeeID, Guid holidayID, DateTime holidayDate)
		{
			ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
			// Both lookups are dereferenced directly, so the IDs passed in must exist in the
			// configuration tables.
			string holidayName = SchedulingData.Instance.ConfigurationData.tblHoliday.FindByHolidayID(holidayID).DisplayName;

            YesNoToAllDialog diag = new YesNoToAllDialog(
                string.Format(Strings.WarningRecurrenceHolidayConflict,
               holidayName, holidayDate.ToShortDateString(), employeeRow.FullName));
            diag.ShowDialog();


            return diag.Result;
		}

		/// <summary>
		/// Answers a conflict the manager cannot resolve. Yes maps to MultipleQueryResult.No, and
		/// anything else maps to Cancel. An event type other than Shadow or Shift shows no prompt
		/// and returns Cancel.
		/// </summary>
		private MultipleQueryResult unresolvableConflictDetectedHandler(Guid employeeID, DateTime conflictingShiftDate, EventType eventType)
		{
			ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
			
			DialogResult result = DialogResult.No;
			
			if(eventType == EventType.Shadow)
			{
				result = MessageBox.Show(string.Format(Strings.WarningRecurrenceUnresolvableShadow, conflictingShiftDate, employeeRow.FullName), Strings.CaptionRecurrenceError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			}
			else if(eventType == EventType.Shift)
			{
				result = MessageBox.Show(string.Format(Strings.WarningRecurrenceUnresolvableShift, conflictingShiftDate, employeeRow.FullName), Strings.CaptionRecurrenceError, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			}

			if(result == DialogResult.Yes)
			{
				return MultipleQueryResult.No;
			}

			return MultipleQueryResult.Cancel;
		}

        /// <summary>
        /// Called back for a conflict with another time event of the employee. It uses the shift
        /// label unless the type is Timeoff or Unavailable, and returns the user's yes/no-to-all
        /// answer.
        /// </summary>
        private MultipleQueryResult timeEventConflictDetectedHandler(Guid employeeID, DateTime conflictingShiftDate, EventType eventType)
        {
            ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
            string eventName = Strings.EventTypeShift;
            if(eventType == EventType.Timeoff)
            {
                eventName = Strings.EventTypeTimeoff;
            }
            else if(eventType == EventType.Unavailable)
            {
                eventName = Strings.EventTypeUnavailable;
            }


            YesNoToAllDialog diag = new YesNoToAllDialog(
                string.Format(Strings.WarningRecurrenceTimeEventConflict,
               employeeRow.FullName,eventName, conflictingShiftDate.ToShortDateString()));
            diag.ShowDialog();


            return diag.Result;
        }

        /// <summary>
        /// Sets Cancel for ShowDialog, then closes and disposes the form in that order.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
            this.Dispose();
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the component container; the base class always runs
			// afterwards.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and lays out the controls and wires the handlers used above. The yearly radio
		/// and the no-end radio are hidden, and the monthly and yearly day options start checked.
		/// Edit ranges are 1–366 days, 1–52 weeks, 1–12 months, 1–400 years, day 1–31 and 1–999
		/// occurrences.
		/// </summary>
		private void InitializeComponent()
		{
            recurrenceGroup = new System.Windows.Forms.GroupBox();
            separatorGroup = new System.Windows.Forms.GroupBox();
            yearlyRadio = new System.Windows.Forms.RadioButton();
            monthlyRadio = new System.Windows.Forms.RadioButton();
            weeklyRadio = new System.Windows.Forms.RadioButton();
            dailyRadio = new System.Windows.Forms.RadioButton();
            monthlyPanel = new System.Windows.Forms.Panel();
            monthlyWeekDayTypeCombo = new System.Windows.Forms.ComboBox();
            monthlyDayOccurrenceCombo = new System.Windows.Forms.ComboBox();
            monthlyWeekDayRadio = new System.Windows.Forms.RadioButton();
            monthlyDayOfWeekCombo = new System.Windows.Forms.ComboBox();
            monthlyNthOccurrenceCombo = new System.Windows.Forms.ComboBox();
            labelB = new System.Windows.Forms.Label();
            monthlyEveryNthMonthEdit = new System.Windows.Forms.NumericUpDown();
            monthlyDayEdit = new System.Windows.Forms.NumericUpDown();
            monthlyDayOfWeekRadio = new System.Windows.Forms.RadioButton();
            labelA = new System.Windows.Forms.Label();
            monthlyDayRadio = new System.Windows.Forms.RadioButton();
            dailyPanel = new System.Windows.Forms.Panel();
            dailyEveryNthDayEdit = new System.Windows.Forms.NumericUpDown();
            dailyEveryWeekdayRadio = new System.Windows.Forms.RadioButton();
            dailyEveryNthDayLabel = new System.Windows.Forms.Label();
            dailyEveryNthDayRadio = new System.Windows.Forms.RadioButton();
            yearlyPanel = new System.Windows.Forms.Panel();
            labelF = new System.Windows.Forms.Label();
            yearlyWeekDayMonthCombo = new System.Windows.Forms.ComboBox();
            yearlyWeekDayTypeCombo = new System.Windows.Forms.ComboBox();
            yearlyDayOccurrenceCombo = new System.Windows.Forms.ComboBox();
            yearlyWeekDayRadio = new System.Windows.Forms.RadioButton();
            yearlyDayMonthCombo = new System.Windows.Forms.ComboBox();
            labelE = new System.Windows.Forms.Label();
            yearlyDayOfWeekMonthCombo = new System.Windows.Forms.ComboBox();
            yearlyDayOfWeekCombo = new System.Windows.Forms.ComboBox();
            yearlyNthOccurrenceCombo = new System.Windows.Forms.ComboBox();
            labelC = new System.Windows.Forms.Label();
            yearlyEveryNthYearEdit = new System.Windows.Forms.NumericUpDown();
            yearlyDayEdit = new System.Windows.Forms.NumericUpDown();
            yearlyDayOfWeekRadio = new System.Windows.Forms.RadioButton();
            labelD = new System.Windows.Forms.Label();
            yearlyDayRadio = new System.Windows.Forms.RadioButton();
            weeklyPanel = new System.Windows.Forms.Panel();
            thursdayBtn = new System.Windows.Forms.CheckBox();
            wednesdayBtn = new System.Windows.Forms.CheckBox();
            tuesdayBtn = new System.Windows.Forms.CheckBox();
            mondayBtn = new System.Windows.Forms.CheckBox();
            sundayBtn = new System.Windows.Forms.CheckBox();
            weeklyEveryNthWeekEdit = new System.Windows.Forms.NumericUpDown();
            everyNthWeekLabel2 = new System.Windows.Forms.Label();
            fridayBtn = new System.Windows.Forms.CheckBox();
            saturdayBtn = new System.Windows.Forms.CheckBox();
            everyNthWeekLabel1 = new System.Windows.Forms.Label();
            rangeGroup = new System.Windows.Forms.GroupBox();
            endMaxOccurrencesEdit = new System.Windows.Forms.NumericUpDown();
            endDatePicker = new System.Windows.Forms.DateTimePicker();
            endDateRadio = new System.Windows.Forms.RadioButton();
            endMaxOccurrencesLabel = new System.Windows.Forms.Label();
            endNoneRadio = new System.Windows.Forms.RadioButton();
            startDatePicker = new System.Windows.Forms.DateTimePicker();
            startDateLabel = new System.Windows.Forms.Label();
            endMaxOccurrencesRadio = new System.Windows.Forms.RadioButton();
            cancelBtn = new System.Windows.Forms.Button();
            okBtn = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            checkBoxCopyNotes = new System.Windows.Forms.CheckBox();
            recurrenceGroup.SuspendLayout();
            monthlyPanel.SuspendLayout();
            dailyPanel.SuspendLayout();
            yearlyPanel.SuspendLayout();
            weeklyPanel.SuspendLayout();
            rangeGroup.SuspendLayout();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // recurrenceGroup
            // 
            recurrenceGroup.Controls.Add(this.separatorGroup);
            recurrenceGroup.Controls.Add(yearlyRadio);
            recurrenceGroup.Controls.Add(monthlyRadio);
            recurrenceGroup.Controls.Add(weeklyRadio);
            recurrenceGroup.Controls.Add(dailyRadio);
            recurrenceGroup.Controls.Add(monthlyPanel);
            recurrenceGroup.Controls.Add(dailyPanel);
            recurrenceGroup.Controls.Add(yearlyPanel);
            recurrenceGroup.Controls.Add(weeklyPanel);
            recurrenceGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            recurrenceGroup.Location = new System.Drawing.Point(8, 8);
            recurrenceGroup.Name = "recurrenceGroup";
            recurrenceGroup.Size = new System.Drawing.Size(482, 155);
            recurrenceGroup.TabIndex = 16;
            recurrenceGroup.TabStop = false;
            recurrenceGroup.Text = "Recurrence pattern";
            // 
            // separatorGroup
            // 
            this.separatorGroup.Location = new System.Drawing.Point(95, 15);
            this.separatorGroup.Name = "separatorGroup";
            this.separatorGroup.Size = new System.Drawing.Size(3, 129);
            this.separatorGroup.TabIndex = 4;
            this.separatorGroup.TabStop = false;
            this.separatorGroup.Text = "groupBox2";
            // 
            // yearlyRadio
            // 
            yearlyRadio.Enabled = false;
            yearlyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            yearlyRadio.Location = new System.Drawing.Point(15, 91);
            yearlyRadio.Name = "yearlyRadio";
            yearlyRadio.Size = new System.Drawing.Size(80, 23);
            yearlyRadio.TabIndex = 50;
            yearlyRadio.Text = "&Yearly";
            yearlyRadio.Visible = false;
            yearlyRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // monthlyRadio
            // 
            monthlyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            monthlyRadio.Location = new System.Drawing.Point(15, 68);
            monthlyRadio.Name = "monthlyRadio";
            monthlyRadio.Size = new System.Drawing.Size(80, 23);
            monthlyRadio.TabIndex = 40;
            monthlyRadio.Text = "&Monthly";
            monthlyRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // weeklyRadio
            // 
            weeklyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            weeklyRadio.Location = new System.Drawing.Point(15, 45);
            weeklyRadio.Name = "weeklyRadio";
            weeklyRadio.Size = new System.Drawing.Size(80, 23);
            weeklyRadio.TabIndex = 30;
            weeklyRadio.Text = "&Weekly";
            weeklyRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // dailyRadio
            // 
            dailyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            dailyRadio.Location = new System.Drawing.Point(15, 23);
            dailyRadio.Name = "dailyRadio";
            dailyRadio.Size = new System.Drawing.Size(80, 22);
            dailyRadio.TabIndex = 20;
            dailyRadio.TabStop = true;
            dailyRadio.Text = "&Daily";
            dailyRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // monthlyPanel
            // 
            monthlyPanel.Controls.Add(monthlyWeekDayTypeCombo);
            monthlyPanel.Controls.Add(monthlyDayOccurrenceCombo);
            monthlyPanel.Controls.Add(monthlyWeekDayRadio);
            monthlyPanel.Controls.Add(monthlyDayOfWeekCombo);
            monthlyPanel.Controls.Add(monthlyNthOccurrenceCombo);
            monthlyPanel.Controls.Add(labelB);
            monthlyPanel.Controls.Add(monthlyEveryNthMonthEdit);
            monthlyPanel.Controls.Add(monthlyDayEdit);
            monthlyPanel.Controls.Add(monthlyDayOfWeekRadio);
            monthlyPanel.Controls.Add(labelA);
            monthlyPanel.Controls.Add(monthlyDayRadio);
            monthlyPanel.Location = new System.Drawing.Point(102, 15);
            monthlyPanel.Name = "monthlyPanel";
            monthlyPanel.Size = new System.Drawing.Size(373, 129);
            monthlyPanel.TabIndex = 2013;
            // 
            // monthlyWeekDayTypeCombo
            // 
            monthlyWeekDayTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            monthlyWeekDayTypeCombo.Location = new System.Drawing.Point(139, 101);
            monthlyWeekDayTypeCombo.Name = "monthlyWeekDayTypeCombo";
            monthlyWeekDayTypeCombo.Size = new System.Drawing.Size(102, 21);
            monthlyWeekDayTypeCombo.TabIndex = 253;
            // 
            // monthlyDayOccurrenceCombo
            // 
            monthlyDayOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            monthlyDayOccurrenceCombo.Location = new System.Drawing.Point(58, 101);
            monthlyDayOccurrenceCombo.Name = "monthlyDayOccurrenceCombo";
            monthlyDayOccurrenceCombo.Size = new System.Drawing.Size(74, 21);
            monthlyDayOccurrenceCombo.TabIndex = 252;
            // 
            // monthlyWeekDayRadio
            // 
            monthlyWeekDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            monthlyWeekDayRadio.Location = new System.Drawing.Point(8, 101);
            monthlyWeekDayRadio.Name = "monthlyWeekDayRadio";
            monthlyWeekDayRadio.Size = new System.Drawing.Size(51, 22);
            monthlyWeekDayRadio.TabIndex = 251;
            monthlyWeekDayRadio.Text = "Th&e";
            monthlyWeekDayRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // monthlyDayOfWeekCombo
            // 
            monthlyDayOfWeekCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            monthlyDayOfWeekCombo.Location = new System.Drawing.Point(139, 73);
            monthlyDayOfWeekCombo.Name = "monthlyDayOfWeekCombo";
            monthlyDayOfWeekCombo.Size = new System.Drawing.Size(102, 21);
            monthlyDayOfWeekCombo.TabIndex = 250;
            // 
            // monthlyNthOccurrenceCombo
            // 
            monthlyNthOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            monthlyNthOccurrenceCombo.Location = new System.Drawing.Point(58, 73);
            monthlyNthOccurrenceCombo.Name = "monthlyNthOccurrenceCombo";
            monthlyNthOccurrenceCombo.Size = new System.Drawing.Size(74, 21);
            monthlyNthOccurrenceCombo.TabIndex = 240;
            // 
            // labelB
            // 
            labelB.Location = new System.Drawing.Point(110, 10);
            labelB.Name = "labelB";
            labelB.Size = new System.Drawing.Size(58, 22);
            labelB.TabIndex = 202;
            labelB.Text = "month(s)";
            // 
            // monthlyEveryNthMonthEdit
            // 
            monthlyEveryNthMonthEdit.Location = new System.Drawing.Point(58, 8);
            monthlyEveryNthMonthEdit.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            monthlyEveryNthMonthEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            monthlyEveryNthMonthEdit.Name = "monthlyEveryNthMonthEdit";
            monthlyEveryNthMonthEdit.Size = new System.Drawing.Size(44, 20);
            monthlyEveryNthMonthEdit.TabIndex = 200;
            monthlyEveryNthMonthEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // monthlyDayEdit
            // 
            monthlyDayEdit.Location = new System.Drawing.Point(58, 46);
            monthlyDayEdit.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            monthlyDayEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            monthlyDayEdit.Name = "monthlyDayEdit";
            monthlyDayEdit.Size = new System.Drawing.Size(44, 20);
            monthlyDayEdit.TabIndex = 230;
            monthlyDayEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // monthlyDayOfWeekRadio
            // 
            monthlyDayOfWeekRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            monthlyDayOfWeekRadio.Location = new System.Drawing.Point(7, 73);
            monthlyDayOfWeekRadio.Name = "monthlyDayOfWeekRadio";
            monthlyDayOfWeekRadio.Size = new System.Drawing.Size(51, 22);
            monthlyDayOfWeekRadio.TabIndex = 220;
            monthlyDayOfWeekRadio.Text = "T&he";
            monthlyDayOfWeekRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // labelA
            // 
            labelA.Location = new System.Drawing.Point(7, 11);
            labelA.Name = "labelA";
            labelA.Size = new System.Drawing.Size(51, 22);
            labelA.TabIndex = 2;
            labelA.Text = "E&very";
            // 
            // monthlyDayRadio
            // 
            monthlyDayRadio.Checked = true;
            monthlyDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            monthlyDayRadio.Location = new System.Drawing.Point(7, 45);
            monthlyDayRadio.Name = "monthlyDayRadio";
            monthlyDayRadio.Size = new System.Drawing.Size(51, 23);
            monthlyDayRadio.TabIndex = 210;
            monthlyDayRadio.TabStop = true;
            monthlyDayRadio.Text = "D&ay";
            monthlyDayRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // dailyPanel
            // 
            dailyPanel.Controls.Add(dailyEveryNthDayEdit);
            dailyPanel.Controls.Add(dailyEveryWeekdayRadio);
            dailyPanel.Controls.Add(dailyEveryNthDayLabel);
            dailyPanel.Controls.Add(dailyEveryNthDayRadio);
            dailyPanel.Location = new System.Drawing.Point(102, 15);
            dailyPanel.Name = "dailyPanel";
            dailyPanel.Size = new System.Drawing.Size(373, 129);
            dailyPanel.TabIndex = 60;
            // 
            // dailyEveryNthDayEdit
            // 
            dailyEveryNthDayEdit.Location = new System.Drawing.Point(66, 8);
            dailyEveryNthDayEdit.Maximum = new decimal(new int[] {
            366,
            0,
            0,
            0});
            dailyEveryNthDayEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            dailyEveryNthDayEdit.Name = "dailyEveryNthDayEdit";
            dailyEveryNthDayEdit.Size = new System.Drawing.Size(44, 20);
            dailyEveryNthDayEdit.TabIndex = 120;
            dailyEveryNthDayEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dailyEveryWeekdayRadio
            // 
            dailyEveryWeekdayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            dailyEveryWeekdayRadio.Location = new System.Drawing.Point(7, 38);
            dailyEveryWeekdayRadio.Name = "dailyEveryWeekdayRadio";
            dailyEveryWeekdayRadio.Size = new System.Drawing.Size(132, 23);
            dailyEveryWeekdayRadio.TabIndex = 110;
            dailyEveryWeekdayRadio.Text = "Every wee&kday";
            dailyEveryWeekdayRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // dailyEveryNthDayLabel
            // 
            dailyEveryNthDayLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            dailyEveryNthDayLabel.Location = new System.Drawing.Point(117, 11);
            dailyEveryNthDayLabel.Name = "dailyEveryNthDayLabel";
            dailyEveryNthDayLabel.Size = new System.Drawing.Size(44, 22);
            dailyEveryNthDayLabel.TabIndex = 2;
            dailyEveryNthDayLabel.Text = "day(s)";
            // 
            // dailyEveryNthDayRadio
            // 
            dailyEveryNthDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            dailyEveryNthDayRadio.Location = new System.Drawing.Point(7, 8);
            dailyEveryNthDayRadio.Name = "dailyEveryNthDayRadio";
            dailyEveryNthDayRadio.Size = new System.Drawing.Size(59, 22);
            dailyEveryNthDayRadio.TabIndex = 100;
            dailyEveryNthDayRadio.TabStop = true;
            dailyEveryNthDayRadio.Text = "E&very";
            dailyEveryNthDayRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // yearlyPanel
            // 
            yearlyPanel.Controls.Add(labelF);
            yearlyPanel.Controls.Add(yearlyWeekDayMonthCombo);
            yearlyPanel.Controls.Add(yearlyWeekDayTypeCombo);
            yearlyPanel.Controls.Add(yearlyDayOccurrenceCombo);
            yearlyPanel.Controls.Add(yearlyWeekDayRadio);
            yearlyPanel.Controls.Add(yearlyDayMonthCombo);
            yearlyPanel.Controls.Add(labelE);
            yearlyPanel.Controls.Add(yearlyDayOfWeekMonthCombo);
            yearlyPanel.Controls.Add(yearlyDayOfWeekCombo);
            yearlyPanel.Controls.Add(yearlyNthOccurrenceCombo);
            yearlyPanel.Controls.Add(labelC);
            yearlyPanel.Controls.Add(yearlyEveryNthYearEdit);
            yearlyPanel.Controls.Add(yearlyDayEdit);
            yearlyPanel.Controls.Add(yearlyDayOfWeekRadio);
            yearlyPanel.Controls.Add(labelD);
            yearlyPanel.Controls.Add(yearlyDayRadio);
            yearlyPanel.Location = new System.Drawing.Point(102, 15);
            yearlyPanel.Name = "yearlyPanel";
            yearlyPanel.Size = new System.Drawing.Size(373, 129);
            yearlyPanel.TabIndex = 200;
            // 
            // labelF
            // 
            labelF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            labelF.Location = new System.Drawing.Point(241, 101);
            labelF.Name = "labelF";
            labelF.Size = new System.Drawing.Size(18, 22);
            labelF.TabIndex = 271;
            labelF.Text = "of";
            // 
            // yearlyWeekDayMonthCombo
            // 
            yearlyWeekDayMonthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            yearlyWeekDayMonthCombo.Location = new System.Drawing.Point(270, 101);
            yearlyWeekDayMonthCombo.Name = "yearlyWeekDayMonthCombo";
            yearlyWeekDayMonthCombo.Size = new System.Drawing.Size(95, 21);
            yearlyWeekDayMonthCombo.TabIndex = 275;
            // 
            // yearlyWeekDayTypeCombo
            // 
            yearlyWeekDayTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            yearlyWeekDayTypeCombo.Location = new System.Drawing.Point(132, 101);
            yearlyWeekDayTypeCombo.Name = "yearlyWeekDayTypeCombo";
            yearlyWeekDayTypeCombo.Size = new System.Drawing.Size(102, 21);
            yearlyWeekDayTypeCombo.TabIndex = 274;
            // 
            // yearlyDayOccurrenceCombo
            // 
            yearlyDayOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            yearlyDayOccurrenceCombo.Location = new System.Drawing.Point(58, 101);
            yearlyDayOccurrenceCombo.Name = "yearlyDayOccurrenceCombo";
            yearlyDayOccurrenceCombo.Size = new System.Drawing.Size(66, 21);
            yearlyDayOccurrenceCombo.TabIndex = 273;
            // 
            // yearlyWeekDayRadio
            // 
            yearlyWeekDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            yearlyWeekDayRadio.Location = new System.Drawing.Point(7, 101);
            yearlyWeekDayRadio.Name = "yearlyWeekDayRadio";
            yearlyWeekDayRadio.Size = new System.Drawing.Size(51, 22);
            yearlyWeekDayRadio.TabIndex = 272;
            yearlyWeekDayRadio.Text = "Th&e";
            yearlyWeekDayRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // yearlyDayMonthCombo
            // 
            yearlyDayMonthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            yearlyDayMonthCombo.Location = new System.Drawing.Point(58, 45);
            yearlyDayMonthCombo.Name = "yearlyDayMonthCombo";
            yearlyDayMonthCombo.Size = new System.Drawing.Size(95, 21);
            yearlyDayMonthCombo.TabIndex = 230;
            // 
            // labelE
            // 
            labelE.FlatStyle = System.Windows.Forms.FlatStyle.System;
            labelE.Location = new System.Drawing.Point(241, 75);
            labelE.Name = "labelE";
            labelE.Size = new System.Drawing.Size(18, 22);
            labelE.TabIndex = 206;
            labelE.Text = "of";
            // 
            // yearlyDayOfWeekMonthCombo
            // 
            yearlyDayOfWeekMonthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            yearlyDayOfWeekMonthCombo.Location = new System.Drawing.Point(270, 73);
            yearlyDayOfWeekMonthCombo.Name = "yearlyDayOfWeekMonthCombo";
            yearlyDayOfWeekMonthCombo.Size = new System.Drawing.Size(95, 21);
            yearlyDayOfWeekMonthCombo.TabIndex = 270;
            // 
            // yearlyDayOfWeekCombo
            // 
            yearlyDayOfWeekCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            yearlyDayOfWeekCombo.Location = new System.Drawing.Point(132, 73);
            yearlyDayOfWeekCombo.Name = "yearlyDayOfWeekCombo";
            yearlyDayOfWeekCombo.Size = new System.Drawing.Size(102, 21);
            yearlyDayOfWeekCombo.TabIndex = 260;
            // 
            // yearlyNthOccurrenceCombo
            // 
            yearlyNthOccurrenceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            yearlyNthOccurrenceCombo.Location = new System.Drawing.Point(58, 73);
            yearlyNthOccurrenceCombo.Name = "yearlyNthOccurrenceCombo";
            yearlyNthOccurrenceCombo.Size = new System.Drawing.Size(66, 21);
            yearlyNthOccurrenceCombo.TabIndex = 250;
            // 
            // labelC
            // 
            labelC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            labelC.Location = new System.Drawing.Point(110, 10);
            labelC.Name = "labelC";
            labelC.Size = new System.Drawing.Size(58, 22);
            labelC.TabIndex = 202;
            labelC.Text = "year(s)";
            // 
            // yearlyEveryNthYearEdit
            // 
            yearlyEveryNthYearEdit.Location = new System.Drawing.Point(58, 8);
            yearlyEveryNthYearEdit.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            yearlyEveryNthYearEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            yearlyEveryNthYearEdit.Name = "yearlyEveryNthYearEdit";
            yearlyEveryNthYearEdit.Size = new System.Drawing.Size(44, 20);
            yearlyEveryNthYearEdit.TabIndex = 200;
            yearlyEveryNthYearEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // yearlyDayEdit
            // 
            yearlyDayEdit.Location = new System.Drawing.Point(161, 45);
            yearlyDayEdit.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            yearlyDayEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            yearlyDayEdit.Name = "yearlyDayEdit";
            yearlyDayEdit.Size = new System.Drawing.Size(44, 20);
            yearlyDayEdit.TabIndex = 240;
            yearlyDayEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // yearlyDayOfWeekRadio
            // 
            yearlyDayOfWeekRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            yearlyDayOfWeekRadio.Location = new System.Drawing.Point(7, 73);
            yearlyDayOfWeekRadio.Name = "yearlyDayOfWeekRadio";
            yearlyDayOfWeekRadio.Size = new System.Drawing.Size(51, 22);
            yearlyDayOfWeekRadio.TabIndex = 220;
            yearlyDayOfWeekRadio.Text = "T&he";
            yearlyDayOfWeekRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // labelD
            // 
            labelD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            labelD.Location = new System.Drawing.Point(7, 11);
            labelD.Name = "labelD";
            labelD.Size = new System.Drawing.Size(51, 22);
            labelD.TabIndex = 2;
            labelD.Text = "E&very";
            // 
            // yearlyDayRadio
            // 
            yearlyDayRadio.Checked = true;
            yearlyDayRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            yearlyDayRadio.Location = new System.Drawing.Point(7, 45);
            yearlyDayRadio.Name = "yearlyDayRadio";
            yearlyDayRadio.Size = new System.Drawing.Size(51, 23);
            yearlyDayRadio.TabIndex = 210;
            yearlyDayRadio.TabStop = true;
            yearlyDayRadio.Text = "D&ay";
            yearlyDayRadio.CheckedChanged += new System.EventHandler(this.recurrenceRadio_CheckedChanged);
            // 
            // weeklyPanel
            // 
            weeklyPanel.Controls.Add(thursdayBtn);
            weeklyPanel.Controls.Add(wednesdayBtn);
            weeklyPanel.Controls.Add(tuesdayBtn);
            weeklyPanel.Controls.Add(mondayBtn);
            weeklyPanel.Controls.Add(sundayBtn);
            weeklyPanel.Controls.Add(weeklyEveryNthWeekEdit);
            weeklyPanel.Controls.Add(everyNthWeekLabel2);
            weeklyPanel.Controls.Add(fridayBtn);
            weeklyPanel.Controls.Add(saturdayBtn);
            weeklyPanel.Controls.Add(everyNthWeekLabel1);
            weeklyPanel.Location = new System.Drawing.Point(102, 15);
            weeklyPanel.Name = "weeklyPanel";
            weeklyPanel.Size = new System.Drawing.Size(373, 129);
            weeklyPanel.TabIndex = 2012;
            // 
            // thursdayBtn
            // 
            thursdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            thursdayBtn.Location = new System.Drawing.Point(7, 68);
            thursdayBtn.Name = "thursdayBtn";
            thursdayBtn.Size = new System.Drawing.Size(88, 23);
            thursdayBtn.TabIndex = 206;
            thursdayBtn.Text = "Thursday";
            thursdayBtn.Click += new System.EventHandler(this.weeklyDay_Click);
            // 
            // wednesdayBtn
            // 
            wednesdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            wednesdayBtn.Location = new System.Drawing.Point(270, 45);
            wednesdayBtn.Name = "wednesdayBtn";
            wednesdayBtn.Size = new System.Drawing.Size(88, 23);
            wednesdayBtn.TabIndex = 205;
            wednesdayBtn.Text = "Wednesday";
            wednesdayBtn.Click += new System.EventHandler(this.weeklyDay_Click);
            // 
            // tuesdayBtn
            // 
            tuesdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            tuesdayBtn.Location = new System.Drawing.Point(183, 45);
            tuesdayBtn.Name = "tuesdayBtn";
            tuesdayBtn.Size = new System.Drawing.Size(87, 23);
            tuesdayBtn.TabIndex = 204;
            tuesdayBtn.Text = "Tuesday";
            tuesdayBtn.Click += new System.EventHandler(this.weeklyDay_Click);
            // 
            // mondayBtn
            // 
            mondayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            mondayBtn.Location = new System.Drawing.Point(95, 45);
            mondayBtn.Name = "mondayBtn";
            mondayBtn.Size = new System.Drawing.Size(88, 23);
            mondayBtn.TabIndex = 203;
            mondayBtn.Text = "Monday";
            mondayBtn.Click += new System.EventHandler(this.weeklyDay_Click);
            // 
            // sundayBtn
            // 
            sundayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            sundayBtn.Location = new System.Drawing.Point(7, 45);
            sundayBtn.Name = "sundayBtn";
            sundayBtn.Size = new System.Drawing.Size(88, 23);
            sundayBtn.TabIndex = 202;
            sundayBtn.Text = "Sunday";
            sundayBtn.Click += new System.EventHandler(this.weeklyDay_Click);
            // 
            // weeklyEveryNthWeekEdit
            // 
            weeklyEveryNthWeekEdit.Location = new System.Drawing.Point(58, 8);
            weeklyEveryNthWeekEdit.Maximum = new decimal(new int[] {
            52,
            0,
            0,
            0});
            weeklyEveryNthWeekEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            weeklyEveryNthWeekEdit.Name = "weeklyEveryNthWeekEdit";
            weeklyEveryNthWeekEdit.Size = new System.Drawing.Size(44, 20);
            weeklyEveryNthWeekEdit.TabIndex = 200;
            weeklyEveryNthWeekEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // everyNthWeekLabel2
            // 
            everyNthWeekLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            everyNthWeekLabel2.Location = new System.Drawing.Point(110, 11);
            everyNthWeekLabel2.Name = "everyNthWeekLabel2";
            everyNthWeekLabel2.Size = new System.Drawing.Size(58, 22);
            everyNthWeekLabel2.TabIndex = 2;
            everyNthWeekLabel2.Text = "week(s)";
            // 
            // fridayBtn
            // 
            fridayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            fridayBtn.Location = new System.Drawing.Point(95, 68);
            fridayBtn.Name = "fridayBtn";
            fridayBtn.Size = new System.Drawing.Size(88, 23);
            fridayBtn.TabIndex = 206;
            fridayBtn.Text = "Friday";
            fridayBtn.Click += new System.EventHandler(this.weeklyDay_Click);
            // 
            // saturdayBtn
            // 
            saturdayBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            saturdayBtn.Location = new System.Drawing.Point(183, 68);
            saturdayBtn.Name = "saturdayBtn";
            saturdayBtn.Size = new System.Drawing.Size(87, 23);
            saturdayBtn.TabIndex = 206;
            saturdayBtn.Text = "Saturday";
            saturdayBtn.Click += new System.EventHandler(this.weeklyDay_Click);
            // 
            // everyNthWeekLabel1
            // 
            everyNthWeekLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            everyNthWeekLabel1.Location = new System.Drawing.Point(7, 11);
            everyNthWeekLabel1.Name = "everyNthWeekLabel1";
            everyNthWeekLabel1.Size = new System.Drawing.Size(59, 22);
            everyNthWeekLabel1.TabIndex = 201;
            everyNthWeekLabel1.Text = "E&very";
            // 
            // rangeGroup
            // 
            rangeGroup.Controls.Add(endMaxOccurrencesEdit);
            rangeGroup.Controls.Add(endDatePicker);
            rangeGroup.Controls.Add(endDateRadio);
            rangeGroup.Controls.Add(endMaxOccurrencesLabel);
            rangeGroup.Controls.Add(endNoneRadio);
            rangeGroup.Controls.Add(startDatePicker);
            rangeGroup.Controls.Add(startDateLabel);
            rangeGroup.Controls.Add(endMaxOccurrencesRadio);
            rangeGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            rangeGroup.Location = new System.Drawing.Point(8, 168);
            rangeGroup.Name = "rangeGroup";
            rangeGroup.Size = new System.Drawing.Size(482, 80);
            rangeGroup.TabIndex = 991;
            rangeGroup.TabStop = false;
            rangeGroup.Text = "Range of recurrence";
            // 
            // endMaxOccurrencesEdit
            // 
            endMaxOccurrencesEdit.Location = new System.Drawing.Point(344, 24);
            endMaxOccurrencesEdit.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            endMaxOccurrencesEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            endMaxOccurrencesEdit.Name = "endMaxOccurrencesEdit";
            endMaxOccurrencesEdit.Size = new System.Drawing.Size(44, 20);
            endMaxOccurrencesEdit.TabIndex = 1040;
            endMaxOccurrencesEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // endDatePicker
            // 
            endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            endDatePicker.Location = new System.Drawing.Point(344, 48);
            endDatePicker.Name = "endDatePicker";
            endDatePicker.Size = new System.Drawing.Size(95, 20);
            endDatePicker.TabIndex = 1050;
            // 
            // endDateRadio
            // 
            endDateRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            endDateRadio.Location = new System.Drawing.Point(272, 48);
            endDateRadio.Name = "endDateRadio";
            endDateRadio.Size = new System.Drawing.Size(73, 23);
            endDateRadio.TabIndex = 1030;
            endDateRadio.Text = "End &by:";
            endDateRadio.CheckedChanged += new System.EventHandler(this.endRadio_CheckedChanged);
            // 
            // endMaxOccurrencesLabel
            // 
            endMaxOccurrencesLabel.Location = new System.Drawing.Point(400, 24);
            endMaxOccurrencesLabel.Name = "endMaxOccurrencesLabel";
            endMaxOccurrencesLabel.Size = new System.Drawing.Size(70, 22);
            endMaxOccurrencesLabel.TabIndex = 6;
            endMaxOccurrencesLabel.Text = "occurrences";
            // 
            // endNoneRadio
            // 
            endNoneRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            endNoneRadio.Location = new System.Drawing.Point(128, 48);
            endNoneRadio.Name = "endNoneRadio";
            endNoneRadio.Size = new System.Drawing.Size(95, 22);
            endNoneRadio.TabIndex = 1010;
            endNoneRadio.TabStop = true;
            endNoneRadio.Text = "N&o end date";
            endNoneRadio.Visible = false;
            endNoneRadio.CheckedChanged += new System.EventHandler(this.endRadio_CheckedChanged);
            // 
            // startDatePicker
            // 
            startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            startDatePicker.Location = new System.Drawing.Point(58, 23);
            startDatePicker.Name = "startDatePicker";
            startDatePicker.Size = new System.Drawing.Size(95, 20);
            startDatePicker.TabIndex = 1000;
            // 
            // startDateLabel
            // 
            startDateLabel.Location = new System.Drawing.Point(15, 25);
            startDateLabel.Name = "startDateLabel";
            startDateLabel.Size = new System.Drawing.Size(36, 21);
            startDateLabel.TabIndex = 0;
            startDateLabel.Text = "&Start:";
            // 
            // endMaxOccurrencesRadio
            // 
            endMaxOccurrencesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            endMaxOccurrencesRadio.Location = new System.Drawing.Point(272, 24);
            endMaxOccurrencesRadio.Name = "endMaxOccurrencesRadio";
            endMaxOccurrencesRadio.Size = new System.Drawing.Size(81, 23);
            endMaxOccurrencesRadio.TabIndex = 1020;
            endMaxOccurrencesRadio.Text = "End a&fter:";
            endMaxOccurrencesRadio.CheckedChanged += new System.EventHandler(this.endRadio_CheckedChanged);
            // 
            // cancelBtn
            // 
            cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            cancelBtn.Location = new System.Drawing.Point(426, 308);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(64, 24);
            cancelBtn.TabIndex = 2013;
            cancelBtn.Text = "Cancel";
            cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            okBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            okBtn.Location = new System.Drawing.Point(356, 308);
            okBtn.Name = "okBtn";
            okBtn.Size = new System.Drawing.Size(64, 24);
            okBtn.TabIndex = 2012;
            okBtn.Text = "OK";
            okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkBoxCopyNotes);
            groupBox1.Location = new System.Drawing.Point(8, 255);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(482, 39);
            groupBox1.TabIndex = 2014;
            groupBox1.TabStop = false;
            groupBox1.Text = "Notes";
            // 
            // checkBoxCopyNotes
            // 
            checkBoxCopyNotes.AutoSize = true;
            checkBoxCopyNotes.Location = new System.Drawing.Point(15, 16);
            checkBoxCopyNotes.Name = "checkBoxCopyNotes";
            checkBoxCopyNotes.Size = new System.Drawing.Size(171, 17);
            checkBoxCopyNotes.TabIndex = 0;
            checkBoxCopyNotes.Text = "Copy notes to new time events";
            checkBoxCopyNotes.UseVisualStyleBackColor = true;
            // 
            // RecurringDialog
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(498, 344);
            this.Controls.Add(groupBox1);
            this.Controls.Add(cancelBtn);
            this.Controls.Add(okBtn);
            this.Controls.Add(rangeGroup);
            this.Controls.Add(recurrenceGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecurringDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recurring";
            recurrenceGroup.ResumeLayout(false);
            monthlyPanel.ResumeLayout(false);
            dailyPanel.ResumeLayout(false);
            yearlyPanel.ResumeLayout(false);
            weeklyPanel.ResumeLayout(false);
            rangeGroup.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

    }
}

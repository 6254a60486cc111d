/*
 * Hosts the schedule builder form and hands its controls to a ScheduleBuilderModel through the
 * IScheduleBuilderCommon properties that make up most of the class. The constructor builds the
 * controls, creates the model with this dialog as its view, and subscribes to the model's
 * RecheckScheduleCanBeBuilt event. Each time that event fires, CanScheduleBeBuilt runs again and
 * enables or disables the build button. On Load the model loads its data. The build button then
 * either starts a build, passing two callbacks for progress and completion, or stops a build
 * already running. The employee, shift, break and fixed job selection objects are set from outside
 * through their setters and read by CanScheduleBeBuilt.
 */
using System;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Command;
using jaltaRen.CCS.ScheduleBuilder;


namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    /// <summary>
    /// The view class for the schedule builder.
    /// </summary>
    public partial class ScheduleBuilderDialog : Form, IScheduleBuilderCommon
    {
        /// <summary>
        /// Holds all the states of checking and unchecking employeess and Syncfusion control for handling
        /// selection for both shifts and breaks.
        /// </summary>
        private EmployeeSelectionType m_employeeSelection;

        /// <summary>
        /// Holds all the states of checking and unchecking  shifts
        /// </summary>
        private ShiftSelectionType m_shiftSelection ;

        /// <summary>
        /// Holds all the states of checking and unchecking  breaks
        /// </summary>
        private BreakSelectionType m_breakSelection ;

        /// <summary>
        /// Holds all the states of checking and unchecking  fixed jobs
        /// </summary>
        private FixedJobSelectionType m_fixedJobSelection;


        /// <summary>
        /// Holds the prioritynumber and Scheduling penalty of each possible employee selection criteria.
        /// </summary>
        private SchedulingPriorityTable m_schedulingPriorityNumberDataTable;

        /// <summary>
        /// Reference to the schedule builder model object m_model.
        /// </summary>
        private readonly ScheduleBuilderModel m_model;
        /// <summary>
        /// Both halves of the partial class share this field; InitializeComponent creates it and
        /// adds it to groupBoxOverrideWorkHours alongside the daily, weekly and minimum-gap check
        /// boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxOverrideYearlyWorkHours;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleBuilderDialog"/> class with the
        /// default values, sets the penalty threshold and optimization iterations to default values.
        /// </summary>
        public ScheduleBuilderDialog()
		{
			// InitializeComponent must run first, because the two slider assignments and the
			// TextChanged subscription below all use controls it creates.
			InitializeComponent();
			// The designer gives this slider the range 0 to 10000000 and a value of 5. Assigning
			// it here, after InitializeComponent, replaces that value and moves the slider to the
			// top of its range.
			this.trackBarExMaximumPenaltyThreshold.Value             = 10000000;	
			// The designer range is 10 to 1000 with a starting value of 10; this raises the start
			// to 100.
			this.trackBarExOptimizationIterations.Value  = 100;
			// The model receives the dialog itself and reaches every control through the interface
			// properties further down.
			m_model = new ScheduleBuilderModel(this);
            // Each time the model raises this event, the build button's Enabled state is
            // recomputed from CanScheduleBeBuilt.
            m_model.RecheckScheduleCanBeBuilt    += new ScheduleEnabledHandler(setEnabledBuildButton);

            // Keeps the employee filtering group caption in step with the selected-employee count
            // label.
            labelSelectedEmployeeCount.TextChanged += new EventHandler(labelSelectedEmployeeCount_TextChanged);
        }

        private void labelSelectedEmployeeCount_TextChanged(object sender, EventArgs e)
        {
            // Any text written to the count label also becomes this caption, so a caption set
            // directly on the group box is replaced at the next label change.
            groupBoxEmployeeFiltering.Text = labelSelectedEmployeeCount.Text;
        }

        /// <summary>
        /// Gets the Start Date.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                // Date drops the time part, so a picker value of 14:30 on 5 March yields 5 March
                // at midnight; CanScheduleBeBuilt compares the pickers the same way.
                return dateTimePickerStartDate.Value.Date;
            }
        }

        /// <summary>
        /// Gets the End Date.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                // This value is also cut to midnight, so a start and end on the same calendar day
                // compare as equal whatever times the pickers hold.
                return dateTimePickerEndDate.Value.Date;
            }
        }


        /// <summary>
        /// Determines whether the Schedule can be built.
        /// </summary>
        /// <returns>True if the schedule can build, otherwise false.</returns>
        public bool CanScheduleBeBuilt()
        {
            // Each selection object is queried once. None is created in this class; all three
            // arrive through the ShiftSelection, BreakSelection and FixedJobSelection setters.
            bool hasShiftSelection = m_shiftSelection.HasASelection();
            bool hasBreakSelection = m_breakSelection.HasASelection();
            bool hasFixedJobSelection = m_fixedJobSelection.HasASelection();

            // A build needs three things: at least one event kind that is both ticked and has a
            // selection, an end date on or after the start date, and at least one selected
            // employee. For example, shifts ticked with no shift type chosen but jobs ticked with
            // one job type chosen passes the first test, yet a start of 5 March with an end of 4
            // March still fails.
            return ((checkBoxScheduleShifts.Checked   && hasShiftSelection) ||
                    (checkBoxScheduleBreaks.Checked   && hasBreakSelection) ||
                    (checkScheduleJobs.Checked        && hasFixedJobSelection)) &&
                         (dateTimePickerEndDate.Value.Date >= dateTimePickerStartDate.Value.Date) &&
                       (EmployeeSelection.SelectedCount > 0);
        }

        /// <summary>
        /// Fires on load, this method loads the model and sets the unchecked shift note.
        /// </summary>
        /// <param name="sender">object that fired the event.</param>
        /// <param name="e">Holds information about the event.</param>
        private void ScheduleBuilder_Load( object sender, EventArgs e )
        {
            // Runs when the form loads, once InitializeComponent has built every control the model
            // reads.
            m_model.ScheduleBuilderModel_Load();
            // Overwrites whatever text the designer resources gave the note.
            labelUncheckedShiftNote.Text = Strings.LabelUncheckedShiftWarning;
        }

        private void setEnabledBuildButton()
        {
            // Called from the RecheckScheduleCanBeBuilt subscription made in the constructor.
            buttonBuildSchedule.Enabled = CanScheduleBeBuilt();
        }

        private void buttonBuildSchedule_Click(object sender, EventArgs e)
        {
            // The same button starts and stops a build. While a build runs, its text reads Stop,
            // so a click here cancels the build, restores the Build text and empties the progress
            // bar without closing the dialog.
            if (m_model.IsBuildingSchedule)
            {
                m_model.CancelBuildSchedule();
                buttonBuildSchedule.Text = global::jaltaRen.CCS.Client.Dialogs.DialogResources.ScheduleBuilder_Build;
                progressBarScheduleBuilderProgress.Value = 0;
                return;
            }

            // Stays true unless the holiday prompt below is answered with Cancel.
            bool buildSchedule = true;

            if (m_model.SelectedDatesContainsHoliday())
            {
                // Yes excludes the holidays and then builds, No builds with the holidays left in,
                // and Cancel builds nothing.
                DialogResult result = MessageBox.Show(Strings.WarningHolidaysSelected, Strings.CaptionScheduleBuilder, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                buildSchedule = (result != DialogResult.Cancel);

                if (result == DialogResult.Yes)
                {
                    // Called only on Yes, and always before BuildSchedule below.
                    m_model.ExcludeHolidays();
                }
            }
            if (buildSchedule)
            {
                // The model receives scheduleBuilderProgress for progress updates and
                // scheduleBuilt for completion. Switching the text to Stop sends the next click
                // into the cancel branch above.
                m_model.BuildSchedule(scheduleBuilt, scheduleBuilderProgress);
                buttonBuildSchedule.Text = global::jaltaRen.CCS.Client.Dialogs.DialogResources.ScheduleBuilder_Stop;
            }
        }

        /// <summary>
        /// Fired when the Schedule is finished building.  Closes the form.
        /// </summary>
		private void scheduleBuilt(object sender, EventArgs e)
		{
		    // OK lets the opener tell a finished build apart from the Cancel set by the cancel
		    // button; Close then ends the dialog.
		    this.DialogResult = DialogResult.OK;
			this.Close();
		}

        private void scheduleBuilderProgress(int currentMajorStep, int totalMajorSteps, string minorStepLabel)
        {
            // Maximum is set before Value because ProgressBar throws ArgumentOutOfRangeException
            // when Value lies outside Minimum to Maximum. Going from step 2 of 2 to step 3 of 5
            // would fail if Value were set first, and currentMajorStep must always lie between 0
            // and totalMajorSteps.
            progressBarScheduleBuilderProgress.Maximum = totalMajorSteps;
            progressBarScheduleBuilderProgress.Value = currentMajorStep;
            labelMinorProgressText.Text = minorStepLabel;
        }

        private void buttonCancelBuilder_Click(object sender, EventArgs e)
        {
            // A running build is cancelled first; with no build running, the click only closes the
            // dialog.
            if (m_model.IsBuildingSchedule)
            {
                m_model.CancelBuildSchedule();
            }

            // The designer turns off the control box, so this button is the dialog's own way to
            // close without a finished build.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The properties from here on hand the model the controls it drives; most simply return
        /// the designer field.
        /// </summary>
        public Button ButtonSelectAllShiftTypes
        {
            get
            {
                return buttonSelectAllShiftTypes;
            }
        }

        public Button ButtonClearAllShiftTypes
        {
            get
            {
                return buttonClearAllShiftTypes;
            }
        }

        /// <summary>
        /// Starts checked and is one of the three ticks that CanScheduleBeBuilt tests.
        /// </summary>
        public CheckBox CheckBoxScheduleBreaks
        {
            get
            {
                return checkBoxScheduleBreaks;
            }
        }

        public GroupBox GroupBoxBreakScheduling
        {
            get
            {
               return groupBoxBreakScheduling;
            }
        }

        public GroupBox GroupBoxBreakCoverage
        {
            get
            {
                return groupBoxBreakCoverage;
            }
        }

        public GroupBox GroupBoxBreakDistribution
        {
            get
            {
                return groupBoxBreakDistribution;
            }
        }

        /// <summary>
        /// All three insert-breaks check boxes start checked in the designer.
        /// </summary>
        public CheckBox CheckBoxInsertBreaksOnNewShifts
        {
            get
            {
                return checkBoxInsertBreaksOnNewShifts;
            }
        }

        public CheckBox CheckBoxInsertBreaksOnExistingUnlockedShifts
        {
            get
            {
                return checkBoxInsertBreaksOnExistingUnlockedShifts;
            }
        }

        public CheckBox CheckBoxInsertBreaksOnExistingLockedShifts
        {
            get
            {
                return checkBoxInsertBreaksOnExistingLockedShifts;
            }
        }

        /// <summary>
        /// Starts checked, unlike the shift placement and shift size optimisation boxes, which
        /// start unchecked.
        /// </summary>
        public CheckBox CheckBoxOptimizeBreaks
        {
            get
            {
                return checkBoxOptimizeBreaks;
            }
        }

        /// <summary>
        /// Stores whatever the caller assigns; CanScheduleBeBuilt later asks it HasASelection.
        /// </summary>
        public ShiftSelectionType ShiftSelection 
        {
            get
            {
                return m_shiftSelection;
            }
            set
            {
                m_shiftSelection = value;
            }
        }    
    
        /// <summary>
        /// Stored the same way as ShiftSelection and tested in CanScheduleBeBuilt.
        /// </summary>
        public BreakSelectionType BreakSelection 
        {
            get
            {
                return m_breakSelection;
            }
            set
            {
                m_breakSelection = value;
            }
        }

        /// <summary>
        /// Its text is replaced at Load with the unchecked shift warning string.
        /// </summary>
        public Label LabelUncheckedShiftNote 
        {
            get 
            {
                return labelUncheckedShiftNote;
            }
        }

        public CheckBox CheckBoxScheduleShifts 
        {
            get
            {
                return checkBoxScheduleShifts;
            }
        }

        /// <summary>
        /// StartDate and CanScheduleBeBuilt read this picker and the end picker, both shown in
        /// short date format.
        /// </summary>
        public DateTimePicker DateTimePickerStartDate 
        {
            get
            {
                return dateTimePickerStartDate;
            }
        }

        public DateTimePicker DateTimePickerEndDate 
        {
            get
            {
                return dateTimePickerEndDate;
            }
        }

        /// <summary>
        /// The setter replaces only the field. The grid already on tabPageShiftSelection stays in
        /// that page's Controls collection, so a grid assigned here is not shown unless it is also
        /// added there.
        /// </summary>
        public DataGridView DataGridViewSelectedShiftType
        {
            get 
            {
                return dataGridViewSelectedShiftTypes;
            }

            set 
            {
                dataGridViewSelectedShiftTypes = value;
            }
        }

        /// <summary>
        /// As with the shift grid, assigning here changes only the field, not the grid placed on
        /// tabPageBreakSelection.
        /// </summary>
        public DataGridView DataGridViewSelectedBreakType
        {
            get
            {
                return dataGridViewSelectedBreakTypes;
            }

            set
            {
                dataGridViewSelectedBreakTypes = value;
            }
        }

        /// <summary>
        /// CanScheduleBeBuilt reads SelectedCount through this property and requires it to be above
        /// zero.
        /// </summary>
        public EmployeeSelectionType EmployeeSelection 
        {
            get 
            {
                return m_employeeSelection;                
            }
            set 
            {
                m_employeeSelection = value;
            }
        }

        /// <summary>
        /// Its Enabled state comes from setEnabledBuildButton, and its text switches between the
        /// Build and Stop resource strings in the click handler.
        /// </summary>
        public Button ButtonBuildSchedule 
        {
            get
            {
                return buttonBuildSchedule;
            }
        }

        public jaltaRen.CCS.Client.CustomControls.DataGridViewSingleClick DataGridViewSelectedEmployees 
        {
            get 
            {
                return dataGridViewSelectedEmployees;
            }
        }

        /// <summary>
        /// Holds whatever table the caller supplies; nothing in this class reads it apart from this
        /// getter.
        /// </summary>
        public SchedulingPriorityTable SchedulingPriorityNumber 
        {
            get
            {
                return m_schedulingPriorityNumberDataTable;
            }
            set 
            {
                m_schedulingPriorityNumberDataTable = value;
            }
        }

        public DataGridView DataGridViewSchedulingPriorityNumber 
        {
            get 
            {
                return dataGridViewSchedulingPriorityNumber;
            }
        }

        public ComboBox ComboBoxSchedule 
        {
            get 
            {
                return comboBoxSchedule;
            }
        }

        public ListBox ListBoxAvailableSorting 
        {
            get 
            {
                return listBoxAvailableSorting; 
            }
        }

        /// <summary>
        /// Text written here also becomes the employee filtering group caption through the
        /// TextChanged handler.
        /// </summary>
        public Label LabelSelectedEmployeeCount 
        {
            get 
            {
                return labelSelectedEmployeeCount;
            }
        }

        /// <summary>
        /// None of the three time-of-day radio buttons is checked in the designer, so the starting
        /// choice is left to whoever sets one.
        /// </summary>
        public RadioButton RadioButtonUseBusinessHours 
        {
            get
            {
                return radioButtonUseBusinessHours;
            }
        }

        public GroupBox GroupBoxAgentGroupFiltering 
        {
            get
            {
                return groupBoxAgentGroupFiltering;
            }
        }

        /// <summary>
        /// This combo box is a drop-down list of three items loaded from resources. It shares its
        /// group box with the three panels exposed by ControlExplicitRequirements,
        /// ControlForecasted and ControlEntireWorkforce.
        /// </summary>
        public ComboBox ComboBoxEmployeeRequirements 
        {
            get
            {
                return comboBoxEmployeeRequirements;
            }
        }   

        public CheckBox CheckBoxEnableEmployeeFiltering 
        {
            get 
            {
                return checkBoxEnableEmployeeFiltering;
            }
        }

        public CheckedListBox CheckedListBoxAgentGroups 
        {
            get 
            {
                return checkedListBoxAgentGroups;
            }
        }

        public Button ButtonSelectAllAgentGroups 
        {
            get 
            {
                return buttonSelectAllAgentGroups;
            }
        }

        public Button ButtonClearAllAgentGroups 
        {
            get 
            {
                return buttonClearAllAgentGroups;
            }
        }

        public Button ButtonSelectAllSkills 
        {
            get 
            {
                return buttonSelectAllSkills;
            }
        }

        public Button ButtonClearAllSkills 
        {
            get 
            {
                return buttonClearAllSkills;
            }
        }

        public CheckedListBox CheckedListBoxSkillTypes 
        {
            get 
            {
                return checkedListBoxSkillTypes;
            }
        }

        /// <summary>
        /// Starts checked in the designer.
        /// </summary>
        public CheckBox CheckBoxCountExistingShifts 
        {
            get 
            {
                return checkBoxCountExistingShifts;
            }
        }

        /// <summary>
        /// A drop-down list of five items loaded from resources, so the user can pick only one of
        /// those items.
        /// </summary>
        public ComboBox ComboBoxSkillComparer 
        {
            get 
            {
                return comboBoxSkillComparer;
            }
        }

        public NumericUpDown NumericUpDownSkillLevel 
        {
            get 
            {
                return numericUpDownSkillLevel;
            }
        }

        public TextBox TextBoxNameFilter 
        {
            get 
            {
                return textBoxNameFilter;
            }
        }

        public Button ButtonSelectAllBreakTypes 
        {
            get 
            {
                return buttonSelectAllBreakTypes;
            }
        }

        public Button ButtonClearAllBreakTypes 
        {
            get 
            {
                return buttonClearAllBreakTypes;
            }
        }

        public Button ButtonSelectAllEmployees 
        {
            get 
            {
                return buttonSelectAllEmployees;
            }
        }

        public Button ButtonClearAllEmployees 
        {
            get 
            {
                return buttonClearAllEmployees;
            }
        }

        public Button ButtonSelectEmployees 
        {
            get 
            {
                return buttonSelectEmployees;
            }
        }

        public Button ButtonClearEmployees 
        {
            get 
            {
                return buttonClearEmployees;
            }
        }

        /// <summary>
        /// Both alter-existing-shift check boxes start checked.
        /// </summary>
        public CheckBox CheckBoxAlterExistingUnlockedShifts 
        {
            get 
            {
                return checkBoxAlterExistingUnlockedShifts;
            }
        }

        public CheckBox CheckBoxAlterExistingLockedShifts 
        {
            get 
            {
                return checkBoxAlterExistingLockedShifts;
            }
        }

        /// <summary>
        /// Both time pickers use a custom format with an up-down spinner instead of a calendar
        /// drop-down.
        /// </summary>
        public DateTimePicker DateTimePickerStartTime 
        {
            get 
            {
                return dateTimePickerStartTime;
            }
        }

        public DateTimePicker DateTimePickerEndTime
        {
            get
            {
                return dateTimePickerEndTime;
            }
        }

        public CheckBox CheckBoxIgnoreAssignedShifts 
        {
            get
            {
                return checkBoxIgnoreAssignedShifts;
            }
        }

        /// <summary>
        /// Gets reference to the RadioButtonEntireDay of the schedule builder dialog.
        /// </summary>
        public RadioButton RadioButtonEntireDay 
        {
            get 
            {
                return radioButtonEntireDay;
            }
        }

        /// <summary>
        /// Gets reference to the RadioButtonCustomTimeOfDay of the schedule builder dialog.
        /// </summary>
        public RadioButton RadioButtonCustomTimeOfDay 
        {
            get 
            {
                return radioButtonCustomTimeOfDay;
            }
        }

        /// <summary>
        /// Gets reference to the GroupBoxShiftOptions of the schedule builder dialog.
        /// </summary>
        public GroupBox GroupBoxShiftOptions 
        {
            get
            {
                return groupBoxShiftOptions;
            }
        }

        /// <summary>
        /// Gets reference to the CheckBoxCoverForBreaks of the schedule builder dialog.
        /// </summary>
        public CheckBox CheckBoxCoverForBreaks 
        {
            // Starts checked in the designer.
            get 
            {
                return checkBoxCoverForBreaks;
            }
        }

        /// <summary>
        /// Gets reference to the GroupBoxEmployeeSortingOrder of the schedule builder dialog.
        /// </summary>
        public GroupBox GroupBoxEmployeeSortingOrder 
        {
            get 
            {
                return groupBoxEmployeeSortingOrder;
            }
        }

        /// <summary>
        /// Gets reference to the GroupBoxOverrideWorkHours of the schedule builder dialog.
        /// </summary>
        public GroupBox GroupBoxOverrideWorkHours 
        {
            get 
            {
                return groupBoxOverrideWorkHours;
            }
        }

        /// <summary>
        /// Gets reference to the GroupBoxOverrideAvailability of the schedule builder dialog.
        /// </summary>
        public GroupBox GroupBoxOverrideAvailability 
        {
            get 
            {
                return groupBoxOverrideAvailability;
            }
        }

        /// <summary>
        /// Gets reference to the GroupBoxOverrideTimeOff of the schedule builder dialog.
        /// </summary>
        public GroupBox GroupBoxOverrideTimeOff 
        {
            get 
            {
                return groupBoxOverrideTimeOff;
            }
        }

        public CheckBox CheckBoxOptimizeShiftPlacement 
        {
            get 
            {
                return checkBoxOptimizeShiftPlacement;
            }
        }

        public CheckBox CheckBoxOptimizeShiftSize 
        {
            get 
            {
                return checkBoxOptimizeShiftSize;
            }
        }

        public GroupBox GroupBoxSkillFiltering 
        {
            get 
            {
                return groupBoxSkillFiltering;
            }
        }

        public GroupBox GroupBoxNameFiltering 
        {
            get 
            {
                return groupBoxNameFiltering;
            }
        }

        public GroupBox GroupBoxEmployeeFiltering 
        {
            get 
            {
                return groupBoxEmployeeFiltering;
            }
        }

        /// <summary>
        /// Exposed as Control rather than Panel. The panel holds the explicit employee requirement
        /// number and the explicit weight slider.
        /// </summary>
        public Control ControlExplicitRequirements
        {
            get
            {
                return panelExplicitRequirements;
            }
        }

        /// <summary>
        /// The panel holds the forecast adjustment number and the forecast weight slider.
        /// </summary>
        public Control ControlForecasted
        {
            get 
            {
                return panelForecasted;
            }
        }

        /// <summary>
        /// The panel holds only the check box that enables employee filtering.
        /// </summary>
        public Control ControlEntireWorkforce
        {
            get
            {
                return panelEntireWorkforce;
            }
        }

        /// <summary>
        /// MaxSelectionCount is 1, so the calendar selects a single day at a time.
        /// </summary>
        public MonthCalendar MonthCalendarExclusionCalendar
        {
            get 
            {
                return monthCalendarExclusionCalendar;
            }
        }

        
        public CheckBox CheckBoxUseEmployeeSorting
        {
            get 
            {
                return checkBoxUseEmployeeSorting;
            }
        }

        /// <summary>
        /// The list uses fixed-height owner drawing, so its items appear only when a DrawItem
        /// handler paints them.
        /// </summary>
        public ListBox ListBoxAssignedSorting 
        {
            get 
            {
                return listBoxAssignedSorting;
            }
        }

        public Button ButtonAddSorting 
        {
            get
            {
                return buttonAddSorting;
            }
        }

        public Button ButtonRemoveSorting 
        {
            get 
            {
                return buttonRemoveSorting;
            }
        }

        public Button ButtonMoveSortOptionUp 
        {
            get
            {
                return buttonMoveSortOptionUp;
            }
        }

        public Button ButtonMoveSortOptionDown 
        {
            get 
            {
                return buttonMoveSortOptionDown;
            }
        }

        /// <summary>
        /// Built with the range 1 to 7 and starts at 4.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExExplicitSchedulingWeight
        {
            get 
            {
                return trackBarExExplicitSchedulingWeight;
            }
        }

        /// <summary>
        /// Allows 1 to 3000 and starts at 1.
        /// </summary>
        public NumericUpDown NumericUpDownExplicitEmployeeRequirement 
        {
            get 
            {
                return numericUpDownExplicitEmployeeRequirement;
            }
        }

        /// <summary>
        /// Same range and start as the explicit weight slider: 1 to 7, beginning at 4.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExForecastSchedulingWeight
        {
            get 
            {
                return trackBarExForecastSchedulingWeight;
            }
        }

        public CheckBox CheckBoxOverrideDailyWorkHours 
        {
            get 
            {
                return checkBoxOverrideDailyWorkHours;
            }
        }

        public CheckBox CheckBoxOverrideWeeklyWorkHours 
        {
            get 
            {
                return checkBoxOverrideWeeklyWorkHours;

            }
        }

        public CheckBox CheckBoxOverrideYearlyWorkHours 
        {
            get 
            {
                return checkBoxOverrideYearlyWorkHours;
            }
        }


        /// <summary>
        /// Allows -1500 to 1500. The last element of the minimum's decimal bits is the sign flag,
        /// which makes that bound negative.
        /// </summary>
        public NumericUpDown NumericUpDownForecastAdjustment 
        {
            get
            {
                return numericUpDownForecastAdjustment;
            }
        }

        public CheckBox CheckBoxScheduleUnassignedShifts 
        {
            get 
            {
                return checkBoxScheduleUnassignedShifts;
            }
        }
       
        /// <summary>
        /// Shares groupBoxBreakDistribution with radioButton1, which starts checked, so this option
        /// starts unchecked.
        /// </summary>
        public RadioButton RadioButtonUseFixedOffset 
        {
            get 
            {
                return radioButtonUseFixedOffset;
            }
        }

        public NumericUpDown NumericUpDownFixedOffset 
        {
            get 
            {
                return numericUpDownFixedOffset;
            }
        }

        public CheckBox CheckBoxOverrideMinimumTimeBetweenShifts
        {
            get
            {
                return checkBoxOverrideMinimumTimeBetweenShifts;
            }
        }

        public CheckBox CheckBoxOverrideAvailability
        {
            get
            {
                return checkBoxOverrideAvailability;
            }
        }

        public CheckBox CheckBoxOverrideUnavailableTimeEvents
        {
            get
            {
                return checkBoxOverrideUnavailableTimeEvents;
            }
        }

        public CheckBox CheckBoxOverrideTimeOffTimeEvents 
        {
            get
            {
                return checkBoxOverrideTimeOffTimeEvents;
            }
        }

        /// <summary>
        /// Built with the range 10 to 1000; the constructor starts it at 100.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExOptimizationIterations 
        {
            get
            {
                return trackBarExOptimizationIterations;
            }
        }

        /// <summary>
        /// Ranges from 0 to 10000000, with small steps of 1000 and large steps of 100000; the
        /// constructor moves it to 10000000.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExMaximumPenaltyThreshold 
        {
            get 
            {
                return trackBarExMaximumPenaltyThreshold;
            }
        }

        /// <summary>
        /// Built with the range 1 to 10 and starts at 1.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExNumberOfOptimizationIteration
        {
            get
            {
                return trackBarExNumberOfOptimizationIteration;
            }
        }

        public CheckBox CheckBoxShowReport 
        {
            get 
            {
                return checkBoxShowReport;
            }
        }

        public CheckBox CheckBoxBalanceOverTheWeek 
        {
            get 
            {
                return checkBoxBalanceOverTheWeek;
            }
        }

        public ListBox ListBoxDatesExcluded 
        {
            get 
            {
                return null;
            }
        }

        /// <summary>
        /// Backed by checkScheduleJobs, which starts checked; CanScheduleBeBuilt reads it alongside
        /// the shift and break ticks.
        /// </summary>
        public CheckBox CheckBoxScheduleJobs 
        {
            get 
            {
                return checkScheduleJobs;
            }
        }

        public Button ButtonSelectAllFixedJobTypes
        {
            get
            {
                return buttonSelectAllFixedJobTypes;
            }
        }

        public Button ButtonClearAllFixedJobTypes
        {
            get
            {
                return buttonClearAllFixedJobTypes;
            }
        }

        /// <summary>
        /// Assigning here changes only the field, not the grid already placed on
        /// tabPageFixedJobSelection.
        /// </summary>
        public DataGridView DataGridViewSelectedFixedJobType
        {
            get
            {
                return dataGridViewSelectedFixedJobTypes;
            }

            set
            {
                dataGridViewSelectedFixedJobTypes = value;
            }
        }

        public GroupBox GroupBoxOverrideSkill
        {
            get
            {
                return groupBoxOverrideSkill;
            }
        }

        public CheckBox CheckBoxOverrideSkills
        {
            get
            {
                return checkBoxOverrideSkills;
            }
        }

        public GroupBox GroupBoxFixedJobScheduling
        {
            get
            {
                return groupBoxFixedJobScheduling;
            }
        }


        /// <summary>
        /// All three insert-fixed-jobs check boxes start checked in the designer.
        /// </summary>
        public CheckBox CheckBoxInsertFixedJobsOnNewFixedShifts
        {
            get
            {
                return checkBoxInsertFixedJobsOnNewFixedShifts;
            }
        }

        public CheckBox CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts
        {
            get
            {
                return checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts;
            }
        }

        public CheckBox CheckBoxInsertFixedJobsOnExistingLockedFixedShifts
        {
            get
            {
                return checkBoxInsertFixedJobsOnExistingLockedFixedShifts;
            }
        }

        /// <summary>
        /// Stored as given; CanScheduleBeBuilt asks it HasASelection together with the shift and
        /// break selections.
        /// </summary>
        public FixedJobSelectionType FixedJobSelection
        {
            get
            {
                return m_fixedJobSelection;
            }
            set
            {
                m_fixedJobSelection = value;
            }
        }



    }
}

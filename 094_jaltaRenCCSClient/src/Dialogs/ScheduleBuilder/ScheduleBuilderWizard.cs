#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Client.CustomControls.WizardControl;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using InfoPage = jaltaRen.CCS.Client.CustomControls.WizardControl.InfoPage;
using Wizard = jaltaRen.CCS.Client.CustomControls.WizardControl.Wizard;
using WizardPage = jaltaRen.CCS.Client.CustomControls.WizardControl.WizardPage;

#endregion

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
    {
    public partial class ScheduleBuilderWizard : Form, IScheduleBuilderCommon
      {
        #region Private Fields

        /// <summary>
        /// Start date proxy.
        /// </summary>
        public DateTime StartDate
        {
            // The time part is dropped, so callers always get midnight of the chosen day.
            get { return dateTimePickerStartDate.Value.Date; }
        }

        /// <summary>
        /// End date proxy.
        /// </summary>
        public DateTime EndDate
        {
            // The time part is dropped, so the end date compares by day with StartDate.
            get { return dateTimePickerEndDate.Value.Date; }
        }

        //wizard
        /// <summary>
        /// Holds the shift tab's control information.
        /// </summary>
        private ShiftSelectionType m_shiftSelection;
        /// <summary>
        /// Holds the break tab's control information.
        /// </summary>
        private BreakSelectionType m_breakSelection;
        /// <summary>
        /// Holds the job tab's control information.
        /// </summary>
        private FixedJobSelectionType m_fixedJobSelection;
        /// <summary>
        /// Class that holds all calling functionality for the UI.
        /// </summary>
        private readonly ScheduleBuilderModel m_model;
        /// <summary>
        /// Holds the employee tab's control information.
        /// </summary>
        private EmployeeSelectionType m_employeeSelection;
        /// <summary>
        /// Holds the sorting tab's control information.
        /// </summary>
        private SchedulingPriorityTable m_schedulingPriorityNumber;

        /// <summary>
        /// Clever flag that takes into account a user's navigation paths.
        /// </summary>
        private bool m_scheduleHasBeenBuilt;
        /// <summary>
        /// Clever flag that handles the messagebox warning about if the
        /// schedule was built prior to canceling.
        /// </summary>
        private bool m_atLeastOneScheduleHasBeenBuilt;

        ///<summary>
        ///This stores the pages in the order they should be accessed in the wizard
        ///</summary>
        private readonly LinkedList<WizardPage> m_wizardPages;

        #endregion

        /// <summary>
        /// Constructor for schedule builder wizard.
        /// </summary>
        public ScheduleBuilderWizard()
          {
            InitializeComponent();
            
            // The list copies the order of sbWizard.Pages, which is the AddRange order in the
            // designer and not the Controls.Add order. Reordering that AddRange changes Next and
            // Back navigation.
            m_wizardPages = new LinkedList<WizardPage>();
            foreach (WizardPage page in sbWizard.Pages)
              {
                m_wizardPages.AddLast(page);
              }

            // The model is given this form as its IScheduleBuilderCommon view, so it is created
            // only after InitializeComponent has built the controls it reads.
            m_model = new ScheduleBuilderModel(this);

            m_model.RecheckScheduleCanBeBuilt +=
              m_model_RecheckScheduleCanBeBuilt;
            
            // Pages with a CloseFromNext or CloseFromBack handler take their destination from
            // GetNextPage or GetPreviousPage, so skipped pages are jumped over. The building page
            // has no CloseFromNext handler, so Next from it goes to the completed page by the
            // wizard's default.
            wizardPageDateTime.CloseFromBack += WizardPageCloseFromBack;
            wizardPageDateTime.CloseFromNext += WizardPageCloseFromNext;
            // ShowFromNext re-evaluates the Next button on pages that have selection rules. The
            // date, sorting, overrides and performance pages keep whatever Next state was left
            // when they were entered.
            wizardPageShiftSelection.ShowFromNext += WizardPageShowFromNext;
            wizardPageShiftSelection.CloseFromBack += WizardPageCloseFromBack;
            wizardPageShiftSelection.CloseFromNext += WizardPageCloseFromNext;
            
            wizardPageBreakSelection.ShowFromNext += WizardPageShowFromNext;
            wizardPageBreakSelection.CloseFromBack += WizardPageCloseFromBack;
            wizardPageBreakSelection.CloseFromNext += WizardPageCloseFromNext;
            
            wizardPageSelectEmployees.ShowFromNext += WizardPageShowFromNext;
            wizardPageSelectEmployees.CloseFromBack += WizardPageCloseFromBack;
            wizardPageSelectEmployees.CloseFromNext += WizardPageCloseFromNext;
            
            wizardPageSorting.CloseFromBack += WizardPageCloseFromBack;
            wizardPageSorting.CloseFromNext += WizardPageCloseFromNext;
            
            wizardPageOverrides.CloseFromBack += WizardPageCloseFromBack;
            wizardPageOverrides.CloseFromNext += WizardPageCloseFromNext;
            
            wizardPagePerformance.CloseFromBack += WizardPageCloseFromBack;
            wizardPagePerformance.CloseFromNext += WizardPageCloseFromNext;
            
            wizardPageBuildingSchedule.ShowFromNext +=
              wizardPageBuildingSchedule_ShowFromNext;
            wizardPageBuildingSchedule.CloseFromBack +=
              wizardPageBuildingSchedule_CloseFromBack;
            
            wizardPageJobSelection.ShowFromNext += WizardPageShowFromNext;
            wizardPageJobSelection.CloseFromBack += WizardPageCloseFromBack;
            wizardPageJobSelection.CloseFromNext += WizardPageCloseFromNext;

            monthCalendarExclusionCalendar.DateSelected +=
              monthCalendarExclusionCalendar_DateSelected;
            labelSelectedEmployeeCount.TextChanged += labelSelectedEmployeeCount_TextChanged;
          }

        private void labelSelectedEmployeeCount_TextChanged(object sender, EventArgs e)
          {
            // The selected-count label's text is mirrored into the group box caption, so any
            // update to the count also updates the caption.
            groupBoxEmployeeFiltering.Text = labelSelectedEmployeeCount.Text;
          }

        private void wizardPageBuildingSchedule_CloseFromBack(object sender,
          PageEventArgs e)
          {
            // Next is recomputed when leaving the build page backwards, because the build page may
            // have left it disabled.
            sbWizard.NextEnabled = CanProceed();
          }

        private void wizardPageBuildingSchedule_ShowFromNext(object sender,
          EventArgs e)
          {
            // Arriving at the build page keeps Next disabled until a schedule exists. If one was
            // built earlier and the user stepped back and then forward again, Next stays as it
            // was.
            if (!m_scheduleHasBeenBuilt)
              {
                sbWizard.NextEnabled = false;
              }
          }

        private void WizardPageShowFromNext(object sender, EventArgs e)
          {
            sbWizard.NextEnabled = CanProceed();
          }

        /// <summary>
        /// The model raises this event when a selection changes, so the Next button follows edits
        /// without the user changing page.
        /// </summary>
        private void m_model_RecheckScheduleCanBeBuilt()
          {
            sbWizard.NextEnabled = CanProceed();
          }

        /// <summary>
        /// Handler for past building a schedule.
        /// </summary>
        /// <returns></returns>
        public bool CanProceed()
          {
            // All three selections are read on every call, so all three selection objects must be
            // assigned before any page asks. Only the current page's rules are checked, and every
            // page without a rule passes.
            bool shiftsAreSelected = m_shiftSelection.HasASelection();
            bool breaksAreSelected = m_breakSelection.HasASelection();
            bool fixedJobsAreSelected = m_fixedJobSelection.HasASelection();

            if (sbWizard.Page.Equals(wizardPageIntro))
              {
                // At least one of shifts, breaks or jobs must be chosen.
                if (!checkBoxScheduleShifts.Checked &&
                  !checkBoxScheduleBreaks.Checked &&
                  !checkScheduleJobs.Checked)
                  {
                    errorProviderShiftAndBreak.SetError(checkBoxScheduleShifts,
                      Strings.ErrorProviderNoShiftBreakOrJob);
                    return false;
                  }
                // This check runs even when shift scheduling is unchecked, so the intro page
                // blocks whenever no shift types exist.
                if (m_shiftSelection.Count == 0)
                  {
                    errorProviderShiftAndBreak.SetError(checkBoxScheduleShifts,
                      Strings.ErrorProviderNoShifts);
                    return false;
                  }
                // Clears the error marker once the intro page passes.
                errorProviderShiftAndBreak.SetError(checkBoxScheduleShifts,
                  string.Empty);
              }
            else if (sbWizard.Page.Equals(wizardPageDateTime))
              {
                // Dates are compared without time, so an end date equal to the start date passes
                // as a one-day range. No error marker is set here.
                if (dateTimePickerEndDate.Value.Date <
                    dateTimePickerStartDate.Value.Date)
                  {
                    return false;
                  }
              }
            else if (sbWizard.Page.Equals(wizardPageShiftSelection))
              {
                // At least one shift type must be selected. The error marker sits next to the
                // Clear All button.
                if (!shiftsAreSelected)
                  {
                    errorProviderSelectShifts.SetError(buttonClearAllShiftTypes,
                      Strings.ErrorProviderNoSelectedShifts);
                    return false;
                  }
                errorProviderSelectShifts.SetError(buttonClearAllShiftTypes,
                  string.Empty);
              }
            else if (sbWizard.Page.Equals(wizardPageBreakSelection))
              {
                // Breaks are required only when shifts are not being scheduled. When shifts are
                // scheduled, an empty break selection passes.
                if (!breaksAreSelected && !checkBoxScheduleShifts.Checked)
                  {
                    errorProviderSelectBreaks.SetError(buttonClearAllBreakTypes,
                      Strings.ErrorProviderNoSelectedBreaks);
                    return false;
                  }
                errorProviderSelectBreaks.SetError(buttonClearAllBreakTypes,
                  string.Empty);
              }
            else if (sbWizard.Page.Equals(wizardPageJobSelection))
              {
                // At least one fixed job type must be selected when the job page is shown.
                if (!fixedJobsAreSelected)
                  {
                    errorProviderSelectBreaks.SetError(
                      buttonClearAllFixedJobTypes,
                      Strings.ErrorProviderNoSelectedFixedJobs);
                    return false;
                  }
                errorProviderSelectBreaks.SetError(buttonClearAllFixedJobTypes,
                  string.Empty);
              }
            else if (sbWizard.Page.Equals(wizardPageSelectEmployees))
              {
                // At least one employee must be selected. A zero or negative count blocks Next.
                if (m_employeeSelection.SelectedCount <= 0)
                  {
                    errorProviderSelectEmployees.SetError(
                      labelSelectedEmployeeCount,
                      Strings.ErrorProviderNoSelectedEmployees);
                    return false;
                  }
                errorProviderSelectEmployees.SetError(
                  labelSelectedEmployeeCount, string.Empty);
              }
            return true;
          }

        /// <summary>
        /// Loads the model and checks whether the wizard can proceed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScheduleBuilderWizard_Load(object sender, EventArgs e)
          {
            // The model loads first, so the selection objects that CanProceed reads are in place
            // before the call.
            m_model.ScheduleBuilderModel_Load();
            labelUncheckedShiftNote.Text = Strings.SBWizardLabelUncheckedShift;
            // The return value is ignored. The call is made so the intro page's error markers show
            // as soon as the form loads.
            CanProceed();
          }

        /// <summary>
        /// Accessor for checkAllButton.
        /// </summary>
        public Button ButtonSelectAllShiftTypes
          {
            get { return buttonSelectAllShiftTypes; }
          }

        /// <summary>
        /// Accessor for clearAllButton.
        /// </summary>
        public Button ButtonClearAllShiftTypes
          {
            get { return buttonClearAllShiftTypes; }
          }

        /// <summary>
        /// Accessor for scheduleBreaksCheckBox.
        /// </summary>
        public CheckBox CheckBoxScheduleBreaks
          {
            get { return checkBoxScheduleBreaks; }
          }

        /// <summary>
        /// Accessor for breakSchedulingGroupBox.
        /// </summary>
        public GroupBox GroupBoxBreakScheduling
          {
            get { return groupBoxBreakScheduling; }
          }

        /// <summary>
        /// Accessor for breakCoveringGroupBox.
        /// </summary>
        public GroupBox GroupBoxBreakCoverage
          {
            get { return groupBoxBreakCoverage; }
          }

        /// <summary>
        /// Accessor for breakDistributionGroupBox.
        /// </summary>
        public GroupBox GroupBoxBreakDistribution
          {
            get { return groupBoxBreakDistribution; }
          }

        /// <summary>
        /// Accessor for insertBreaksOnNewShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxInsertBreaksOnNewShifts
          {
            get { return checkBoxInsertBreaksOnNewShifts; }
          }

        /// <summary>
        /// Accessor for insertBreaksOnExistingUnlockedShiftCheckBox.
        /// </summary>
        public CheckBox CheckBoxInsertBreaksOnExistingUnlockedShifts
          {
            get { return checkBoxInsertBreaksOnExistingUnlockedShifts; }
          }

        /// <summary>
        /// Accessor for insertBreaksOnExistingLockedShiftCheckBox.
        /// </summary>
        public CheckBox CheckBoxInsertBreaksOnExistingLockedShifts
          {
            get { return checkBoxInsertBreaksOnExistingLockedShifts; }
          }

        /// <summary>
        /// Accessor for optimizeBreaksCheckBox.
        /// </summary>
        public CheckBox CheckBoxOptimizeBreaks
          {
            get { return checkBoxOptimizeBreaks; }
          }

        /// <summary>
        /// Accessor for shiftSelectionType.
        /// </summary>
        public ShiftSelectionType ShiftSelection
          {
            get { return m_shiftSelection; }
            // The model assigns the selection object. CanProceed calls it and does not check for
            // null.
            set { m_shiftSelection = value; }
          }

        /// <summary>
        /// Accessor for breakSelectionType.
        /// </summary>
        public BreakSelectionType BreakSelection
          {
            get { return m_breakSelection; }
            // The model assigns the selection object. CanProceed calls it and does not check for
            // null.
            set { m_breakSelection = value; }
          }

        /// <summary>
        /// Accessor for uncheckedShiftTypeNoteLabel.
        /// </summary>
        public Label LabelUncheckedShiftNote
          {
            get { return labelUncheckedShiftNote; }
          }

        /// <summary>
        /// Accessor for scheduleShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxScheduleShifts
          {
            get { return checkBoxScheduleShifts; }
          }

        /// <summary>
        /// Accessor for startDateTimePicker.
        /// </summary>
        public DateTimePicker DateTimePickerStartDate
          {
            get { return dateTimePickerStartDate; }
          }

        /// <summary>
        /// Accessor for endDateTimePicker.
        /// </summary>
        public DateTimePicker DateTimePickerEndDate
          {
            get { return dateTimePickerEndDate; }
          }

        /// <summary>
        /// Accessor for dataGridViewSelectedShiftType.
        /// </summary>
        public DataGridView DataGridViewSelectedShiftType
          {
            get { return dataGridViewSelectedShiftTypes; }
            // The grid control can be replaced from outside, and later reads use the new instance.
            set { dataGridViewSelectedShiftTypes = value; }
          }

        /// <summary>
        /// Accessor for dataGridViewSelectedBreakType.
        /// </summary>
        public DataGridView DataGridViewSelectedBreakType
          {
            get { return dataGridViewSelectedBreakTypes; }
            // The grid control can be replaced from outside, and later reads use the new instance.
            set { dataGridViewSelectedBreakTypes = value; }
          }

        /// <summary>
        /// Accessor for employeeSelectionType.
        /// </summary>
        public EmployeeSelectionType EmployeeSelection
          {
            get { return m_employeeSelection; }
            // The model assigns the selection object. CanProceed reads SelectedCount and does not
            // check for null.
            set { m_employeeSelection = value; }
          }

        /// <summary>
        /// Accessor for dataGridViewSelectedEmployees.
        /// </summary>
        public DataGridViewSingleClick DataGridViewSelectedEmployees
          {
            get { return dataGridViewSelectedEmployees; }
          }

        /// <summary>
        /// Accessor for schedulingPriorityNumberTable.
        /// </summary>
        public SchedulingPriorityTable SchedulingPriorityNumber
          {
            get { return m_schedulingPriorityNumber; }
            set { m_schedulingPriorityNumber = value; }
          }

        /// <summary>
        /// Accessor for dataGridViewSchedulingPriorityNumber.
        /// </summary>
        public DataGridView DataGridViewSchedulingPriorityNumber
          {
            get { return dataGridViewSchedulingPriorityNumber; }
          }

        /// <summary>
        /// Accessor for comboBoxSchedule.
        /// </summary>
        public ComboBox ComboBoxSchedule
          {
            get { return comboBoxSchedule; }
          }

        /// <summary>
        /// Accessor for availableSortListBox.
        /// </summary>
        public ListBox ListBoxAvailableSorting
          {
            get { return listBoxAvailableSorting; }
          }

        /// <summary>
        /// Accessor for LabelSelectedEmployeeCount.
        /// </summary>
        public Label LabelSelectedEmployeeCount
          {
            get { return labelSelectedEmployeeCount; }
          }

        /// <summary>
        /// Accessor for businessHoursRadioButton.
        /// </summary>
        public RadioButton RadioButtonUseBusinessHours
          {
            get { return radioButtonUseBusinessHours; }
          }

		/// <summary>
		/// Accessor for agentGroupFilteringGroupBox.
		/// </summary>
		public GroupBox GroupBoxAgentGroupFiltering
		  {
			get {return groupBoxAgentGroupFiltering;}
		  }

        /// <summary>
        /// Accessor for employeeRequirementComboBox.
        /// </summary>
        public ComboBox ComboBoxEmployeeRequirements
          {
            get { return comboBoxEmployeeRequirements; }
          }

        /// <summary>
        /// Accessor for enableEmployeeFilteringCheckBox.
        /// </summary>
        public CheckBox CheckBoxEnableEmployeeFiltering
          {
            get { return checkBoxEnableEmployeeFiltering; }
          }

        /// <summary>
        /// Accessor for agentGroupCheckedListBox.
        /// </summary>
        public CheckedListBox CheckedListBoxAgentGroups
          {
            get { return checkedListBoxAgentGroups; }
          }

        /// <summary>
        /// Accessor for checkAllAgentGroupsButton.
        /// </summary>
        public Button ButtonSelectAllAgentGroups
          {
            get { return buttonSelectAllAgentGroups; }
          }

        /// <summary>
        /// Accessor for clearAllAgentGroupsButton.
        /// </summary>
        public Button ButtonClearAllAgentGroups
          {
            get { return buttonClearAllAgentGroups; }
          }

        /// <summary>
        /// Accessor for selectAllSkillsButton.
        /// </summary>
        public Button ButtonSelectAllSkills
          {
            get { return buttonSelectAllSkills; }
          }

        /// <summary>
        /// Accessor for clearAllSkillsButton.
        /// </summary>
        public Button ButtonClearAllSkills
          {
            get { return buttonClearAllSkills; }
          }

        /// <summary>
        /// Accessor for skillTypeCheckedListBox.
        /// </summary>
        public CheckedListBox CheckedListBoxSkillTypes
          {
            get { return checkedListBoxSkillTypes; }
          }

        /// <summary>
        /// Accessor for countShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxCountExistingShifts
          {
            get { return checkBoxCountExistingShifts; }
          }

        /// <summary>
        /// Accessor for skillComparerComboBox.
        /// </summary>
        public ComboBox ComboBoxSkillComparer
          {
            get { return comboBoxSkillComparer; }
          }

        /// <summary>
        /// Accessor for skillLevelBox.
        /// </summary>
        public NumericUpDown NumericUpDownSkillLevel
          {
            get { return numericUpDownSkillLevel; }
          }

        /// <summary>
        /// Accessor for agentNameFilterTextBox.
        /// </summary>
        public TextBox TextBoxNameFilter
          {
            get { return textBoxNameFilter; }
          }

        /// <summary>
        /// Accessor for checkAllBreaksButton.
        /// </summary>
        public Button ButtonSelectAllBreakTypes
          {
            get { return buttonSelectAllBreakTypes; }
          }

        /// <summary>
        /// Accessor for clearAllBreaksButton.
        /// </summary>
        public Button ButtonClearAllBreakTypes
          {
            get { return buttonClearAllBreakTypes; }
          }

        /// <summary>
        /// Accessor for checkAllEmployeesButton.
        /// </summary>
        public Button ButtonSelectAllEmployees
          {
            get { return buttonSelectAllEmployees; }
          }

        /// <summary>
        /// Accessor for clearAllEmployeesButton.
        /// </summary>
        public Button ButtonClearAllEmployees
          {
            get { return buttonClearAllEmployees; }
          }

        /// <summary>
        /// Accessor for alterExistingUnlockedShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxAlterExistingUnlockedShifts
          {
            get { return checkBoxAlterExistingUnlockedShifts; }
          }

        /// <summary>
        /// Accessor for alterExistingLockedShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxAlterExistingLockedShifts
          {
            get { return checkBoxAlterExistingLockedShifts; }
          }

        /// <summary>
        /// Accessor for startCustomTimePicker.
        /// </summary>
        public DateTimePicker DateTimePickerStartTime
          {
            get { return dateTimePickerStartTime; }
          }

        /// <summary>
        /// Accessor for endCustomTimePicker.
        /// </summary>
        public DateTimePicker DateTimePickerEndTime
          {
            get { return dateTimePickerEndTime; }
          }

        /// <summary>
        /// Accessor for ignoreAssignedShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxIgnoreAssignedShifts
          {
            get { return checkBoxIgnoreAssignedShifts; }
          }

        /// <summary>
        /// Accessor for entireDayRadioButton.
        /// </summary>
        public RadioButton RadioButtonEntireDay
          {
            get { return radioButtonEntireDay; }
          }

        /// <summary>
        /// Accessor for customPartOfTheDayRadioButton.
        /// </summary>
        public RadioButton RadioButtonCustomTimeOfDay
          {
            get { return radioButtonCustomTimeOfDay; }
          }

        /// <summary>
        /// Accessor for shiftOptionsGroupBox.
        /// </summary>
        public GroupBox GroupBoxShiftOptions
          {
            get { return groupBoxShiftOptions; }
          }

        /// <summary>
        /// Accessor for coverBreaksCheckBox.
        /// </summary>
        public CheckBox CheckBoxCoverForBreaks
          {
            get { return checkBoxCoverForBreaks; }
          }

        /// <summary>
        /// Accessor for employeeSortingOrderGroupBox.
        /// </summary>
        public GroupBox GroupBoxEmployeeSortingOrder
          {
            get { return groupBoxEmployeeSortingOrder; }
          }

        /// <summary>
        /// Accessor for overrideWorkHoursGroupBox.
        /// </summary>
        public GroupBox GroupBoxOverrideWorkHours
          {
            get { return groupBoxOverrideWorkHours; }
          }

        /// <summary>
        /// Accessor for overrideAvailabilityGroupBox.
        /// </summary>
        public GroupBox GroupBoxOverrideAvailability
          {
            get { return groupBoxOverrideAvailability; }
          }

        /// <summary>
        /// Accessor for overrideTimeOffGroupBox.
        /// </summary>
        public GroupBox GroupBoxOverrideTimeOff
          {
            get { return groupBoxOverrideTimeOff; }
          }

        /// <summary>
        /// Accessor for optimizeShiftPlacementCheckBox.
        /// </summary>
        public CheckBox CheckBoxOptimizeShiftPlacement
          {
            get { return checkBoxOptimizeShiftPlacement; }
          }

        /// <summary>
        /// Accessor for optimizeOnShiftSizeCheckBox.
        /// </summary>
        public CheckBox CheckBoxOptimizeShiftSize
          {
            get { return checkBoxOptimizeShiftSize; }
          }

        /// <summary>
        /// Accessor for skillFilteringGroupBox.
        /// </summary>
        public GroupBox GroupBoxSkillFiltering
          {
            get { return groupBoxSkillFiltering; }
          }

        /// <summary>
        /// Accessor for nameFilteringGroupBox.
        /// </summary>
        public GroupBox GroupBoxNameFiltering
          {
            get { return groupBoxNameFiltering; }
          }

        /// <summary>
        /// Accessor for employeeFilteringGroupBox.
        /// </summary>
        public GroupBox GroupBoxEmployeeFiltering
          {
            get { return groupBoxEmployeeFiltering; }
          }

        /// <summary>
        /// Accessor for ExplicitRequirementsGroupBox.
        /// </summary>
        public Control ControlExplicitRequirements
          {
            get { return groupBoxExplicitRequirements; }
          }

        /// <summary>
        /// Accessor for forecastedGroupBox.
        /// </summary>
        public Control ControlForecasted
          {
            get { return groupBoxForecasted; }
          }

        /// <summary>
        /// Accessor for entireWorkforceGroupBoxGroupBox.
        /// </summary>
        public Control ControlEntireWorkforce
          {
            get { return groupBoxEntireWorkforce; }
          }

        /// <summary>
        /// Accessor for MonthCalendarExclusionCalendar.
        /// </summary>
        public MonthCalendar MonthCalendarExclusionCalendar
          {
            get { return monthCalendarExclusionCalendar; }
          }

        /// <summary>
        /// Accessor for useEmployeeSortingCheckBox.
        /// </summary>
        public CheckBox CheckBoxUseEmployeeSorting
          {
            get { return checkBoxUseEmployeeSorting; }
          }

        /// <summary>
        /// Accessor for assignedSortingListBox.
        /// </summary>
        public ListBox ListBoxAssignedSorting
          {
            get { return listBoxAssignedSorting; }
          }

        /// <summary>
        /// Accessor for addSortButton.
        /// </summary>
        public Button ButtonAddSorting
          {
            get { return buttonAddSorting; }
          }

        /// <summary>
        /// Accessor for RemoveSortButton.
        /// </summary>
        public Button ButtonRemoveSorting
          {
            get { return buttonRemoveSorting; }
          }

        /// <summary>
        /// Accessor for moveSortOptionUpButton.
        /// </summary>
        public Button ButtonMoveSortOptionUp
          {
            get { return buttonMoveSortOptionUp; }
          }

        /// <summary>
        /// Accessor for moveSortOptionDownButton.
        /// </summary>
        public Button ButtonMoveSortOptionDown
          {
            get { return buttonMoveSortOptionDown; }
          }

        /// <summary>
        /// Accessor for explicitExplicitSchedulingWeightTrackBar.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExExplicitSchedulingWeight
          {
            get { return trackBarExExplicitSchedulingWeight; }
          }

        /// <summary>
        /// Accessor for explicitEmployeeRequirementBox.
        /// </summary>
        public NumericUpDown NumericUpDownExplicitEmployeeRequirement
          {
            get { return numericUpDownExplicitEmployeeRequirement; }
          }

        /// <summary>
        /// Accessor for forecastSchedulingWeightTrackBar.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExForecastSchedulingWeight
          {
            get { return trackBarExForecastSchedulingWeight; }
          }

        /// <summary>
        /// Accessor for overrideDailyWorkHoursCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideDailyWorkHours
          {
            get { return checkBoxOverrideDailyWorkHours; }
          }

        /// <summary>
        /// Accessor for overrideWeeklyWorkHoursCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideWeeklyWorkHours
          {
            get { return checkBoxOverrideWeeklyWorkHours; }
          }

        /// <summary>
        /// Accessor for overrideYearlyWorkHoursCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideYearlyWorkHours
          {
            get { return checkBoxOverrideYearlyWorkHours; }
          }

        /// <summary>
        /// Accessor for forecastAdjustmentBox.
        /// </summary>
        public NumericUpDown NumericUpDownForecastAdjustment
          {
            get { return numericUpDownForecastAdjustment; }
          }

        /// <summary>
        /// Accessor for scheduleUnassignedShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxScheduleUnassignedShifts
          {
            get { return checkBoxScheduleUnassignedShifts; }
          }

        /// <summary>
        /// Accessor for useFixedOffsetRadioButton.
        /// </summary>
        public RadioButton RadioButtonUseFixedOffset
          {
            get { return radioButtonUseFixedOffset; }
          }

        /// <summary>
        /// Accessor for fixedOffsetLengthBox.
        /// </summary>
        public NumericUpDown NumericUpDownFixedOffset
          {
            get { return numericUpDownFixedOffset; }
          }

        /// <summary>
        /// Accessor for overrideMinimumTimeBetweenShiftsCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideMinimumTimeBetweenShifts
          {
            get { return checkBoxOverrideMinimumTimeBetweenShifts; }
          }

        /// <summary>
        /// Accessor for overrideAvailabilityCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideAvailability
          {
            get { return checkBoxOverrideAvailability; }
          }

        /// <summary>
        /// Accessor for overrideNonRecurrTimeEvntCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideUnavailableTimeEvents
          {
            get { return checkBoxOverrideUnavailableTimeEvents; }
          }

        /// <summary>
        /// Accessor for overrideNonReccurTimeOffTimeEvntCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideTimeOffTimeEvents
          {
            get { return checkBoxOverrideTimeOffTimeEvents; }
          }

        /// <summary>
        /// Accessor for numberOfIterationTrackBar.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExOptimizationIterations
          {
            get { return trackBarExOptimizationIterations; }
          }

        /// <summary>
        /// Accessor for MaximumPenaltyThresholdTrackBar.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExMaximumPenaltyThreshold
          {
            get { return trackBarExMaximumPenaltyThreshold; }
          }

        /// <summary>
        /// Accessor for restartOptimizationOnNumberOfIterationTrackBar.
        /// </summary>
        public Syncfusion.Windows.Forms.Tools.TrackBarEx
          TrackBarExNumberOfOptimizationIteration
          {
            get { return trackBarExNumberOfOptimizationIteration; }
          }

        /// <summary>
        /// Accessor for showReportCheckBox.
        /// </summary>
        public CheckBox CheckBoxShowReport
          {
            get { return checkBoxShowReport; }
          }

        /// <summary>
        /// Accessor for balanceOverTheWeekCheckBox.
        /// </summary>
        public CheckBox CheckBoxBalanceOverTheWeek
          {
            get { return checkBoxBalanceOverTheWeek; }
          }

        /// <summary>
        /// Accessor for selectEmployeesButton.
        /// </summary>
        public Button ButtonSelectEmployees
          {
            get { return buttonSelectEmployees; }
          }

        /// <summary>
        /// Accessor for clearEmployeesButton.
        /// </summary>
        public Button ButtonClearEmployees
          {
            get { return buttonClearEmployees; }
          }

        /// <summary>
        /// Accessor for choosenExcludedDatesListBox.
        /// </summary>
        public ListBox ListBoxDatesExcluded
          {
            get { return listBoxDatesExcluded; }
          }

        /// <summary>
        /// Accessor for scheduleJobsCheckBox.
        /// </summary>
        public CheckBox CheckBoxScheduleJobs
          {
            get { return checkScheduleJobs; }
          }

        /// <summary>
        /// Accessor for selectAllFixedJobTypesButton.
        /// </summary>
        public Button ButtonSelectAllFixedJobTypes
          {
            get { return buttonSelectAllFixedJobTypes; }
          }

        /// <summary>
        /// Accessor for clearAllFixedJobTypesButton.
        /// </summary>
        public Button ButtonClearAllFixedJobTypes
          {
            get { return buttonClearAllFixedJobTypes; }
          }

        /// <summary>
        /// Accessor for fixedJobTypeDataGrid.
        /// </summary>
        public DataGridView DataGridViewSelectedFixedJobType
          {
            get { return dataGridViewSelectedFixedJobTypes; }
            // The grid control can be replaced from outside, and later reads use the new instance.
            set { dataGridViewSelectedFixedJobTypes = value; }
          }

        /// <summary>
        /// Accessor for overrideSkillGroupBox.
        /// </summary>
        public GroupBox GroupBoxOverrideSkill
          {
            get { return groupBoxOverrideSkill; }
          }

        /// <summary>
        /// Accessor for overrideSkillsCheckBox.
        /// </summary>
        public CheckBox CheckBoxOverrideSkills
          {
            get { return checkBoxOverrideSkills; }
          }

        /// <summary>
        /// Accessor for fixedJobSchedulingGroupBox.
        /// </summary>
        public GroupBox GroupBoxFixedJobScheduling
          {
            get { return groupBoxFixedJobScheduling; }
          }

        /// <summary>
        /// Accessor for insertFixedJobOnNewFixedJobCheckBox.
        /// </summary>
        public CheckBox CheckBoxInsertFixedJobsOnNewFixedShifts
          {
            get { return checkBoxInsertFixedJobsOnNewFixedShifts; }
          }

        /// <summary>
        /// Accessor for insertFixedJobOnExistingUnlockedFixedJobCheckBox.
        /// </summary>
        public CheckBox CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts
          {
            get { return checkBoxInsertFixedJobsOnExistingUnlockedFixedShifts; }
          }

        /// <summary>
        /// Accessor for insertFixedJobOnExistingLockedFixedJobCheckBox.
        /// </summary>
        public CheckBox CheckBoxInsertFixedJobsOnExistingLockedFixedShifts
          {
            get { return checkBoxInsertFixedJobsOnExistingLockedFixedShifts; }
          }


        /// <summary>
        /// Accessor for fixedJobSelectionType.
        /// </summary>
        public FixedJobSelectionType FixedJobSelection
          {
            get { return m_fixedJobSelection; }
            // The model assigns the selection object. CanProceed calls it and does not check for
            // null.
            set { m_fixedJobSelection = value; }
          }

        /// <summary>
        /// Calendar event for the click upon a date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void monthCalendarExclusionCalendar_DateSelected(object sender,
          DateRangeEventArgs e)
          {
            // The list is rebound to the calendar's bolded dates after every click, so it always
            // shows the current exclusions. MaxSelectionCount is 1, so each click is a single
            // date.
            listBoxDatesExcluded.DataSource =
              monthCalendarExclusionCalendar.BoldedDates;
          }

        /// <summary>
        /// Format event for excluded dates.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBoxDatesExcluded_Format(object sender,
          ListControlConvertEventArgs e)
          {
            // List items are DateTime values shown in the short date format of the current
            // culture.
            e.Value = ((DateTime) e.ListItem).ToShortDateString();
          }


        /// <summary>
        /// Handler for moving into the next page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardPageCloseFromNext(object sender, PageEventArgs e)
        {
        // Setting e.Page overrides the wizard's default next page.
        e.Page = GetNextPage();
        }

        /// <summary>
        /// Handler for moving into the previous page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardPageCloseFromBack(object sender, PageEventArgs e)
        {
        // Setting e.Page overrides the wizard's default previous page.
        e.Page = GetPreviousPage();
        }

        /// <summary>
        /// Determine the next page that should be accessible
        /// </summary>
        /// <returns>The next page that should be accessible</returns>
        private WizardPage GetNextPage()
        {
        // The current page is located in the ordered list, so m_wizardPages must contain every
        // page the wizard can show.
        LinkedListNode<WizardPage> nextPage = m_wizardPages.Find(sbWizard.Page);

        // Walks forward past every page that ShouldBeSkipped rejects. The walk also stops at a
        // page marked IsFinishPage, but the designer sets IsFinishPage to false on every page, so
        // in practice only the end of the list stops it. If every later page is skipped, the last
        // page in the list is returned.
        while (nextPage.Next != null && !nextPage.Value.IsFinishPage)
        {
        nextPage = nextPage.Next;
        if (!ShouldBeSkipped(nextPage.Value))
            break;
        }

        return nextPage.Value;
        }

        /// <summary>
        /// Determine the previous page that should be accessible
        /// </summary>
        /// <returns>The previous page that should be accessible</returns>
        private WizardPage GetPreviousPage()
        {
        LinkedListNode<WizardPage> backPage = m_wizardPages.Find(sbWizard.Page);
        // Walks back past skipped pages. If all earlier pages are skipped it stops on the first
        // page in the list, which is never skipped because ShouldBeSkipped only tests five
        // specific pages.
        while (backPage.Previous != null)
        {
        backPage = backPage.Previous;
        if (!ShouldBeSkipped(backPage.Value))
            break;
        }

        return backPage.Value;
        }

        /// <summary>
        /// Determine whether the given page should be skipped
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        private bool ShouldBeSkipped(WizardPage page)
        {
        // Only the break, employee, sorting, override and job pages can be skipped. The intro,
        // method, date, shift, performance, build and completed pages are always shown.
        if (page.Equals(wizardPageBreakSelection))
        {
        if (SkipWizardPageBreakSelection())
            return true;
        }
        else if (page.Equals(wizardPageSelectEmployees))
        {
        if (SkipWizardPageSelectEmployees())
            return true;
        }
        else if (page.Equals(wizardPageSorting))
        {
        if (SkipWizardPageSorting())
            return true;
        }
        else if (page.Equals(wizardPageOverrides))
        {
        if (SkipWizardPageOverrides())
            return true;
        }
        else if (page.Equals(wizardPageJobSelection))
        {
        if (SkipWizardPageJobSelection())
            return true;
        }

        return false;
        }

        /// <summary>
        /// Determine whether the break selection page should be skipped
        /// </summary>
        /// <returns></returns>
        private bool SkipWizardPageBreakSelection()
        {
        // The break page is skipped only when all three break group boxes are disabled. Whatever
        // sets their Enabled state decides whether this page appears.
        return !groupBoxBreakScheduling.Enabled &&
            !groupBoxBreakCoverage.Enabled &&
            !groupBoxBreakDistribution.Enabled;
        }

        /// <summary>
        /// Determine whether the job selection page should be skipped
        /// </summary>
        /// <returns></returns>
        private bool SkipWizardPageJobSelection()
        {
        // The job page is skipped when its scheduling group box is disabled, even if job types
        // exist.
        return !groupBoxFixedJobScheduling.Enabled;
        }

        /// <summary>
        /// Determine whether the select employees page should be skipped
        /// </summary>
        /// <returns></returns>
        private bool SkipWizardPageSelectEmployees()
        {
        // Employee selection is skipped when its filtering group box is disabled, and the count
        // check in CanProceed is then never reached.
        return !groupBoxEmployeeFiltering.Enabled;
        }

        /// <summary>
        /// Determine whether the sort employees page should be skipped
        /// </summary>
        /// <returns></returns>
        private bool SkipWizardPageSorting()
        {
        // Sorting is skipped when the sorting-order group box is disabled. The priority grid on
        // the same page is not consulted.
        return !groupBoxEmployeeSortingOrder.Enabled;
        }

        /// <summary>
        /// Determine whether the overrides page should be skipped
        /// </summary>
        /// <returns></returns>
        private bool SkipWizardPageOverrides()
        {
        // The overrides page is shown if any one of its three group boxes is enabled. The skill
        // override group box is not consulted here.
        return !groupBoxOverrideWorkHours.Enabled &&
            !groupBoxOverrideTimeOff.Enabled &&
            !groupBoxOverrideAvailability.Enabled;
        }


        /// <summary>
        /// Handler for the build schedule button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBuildSchedule_Click(object sender, EventArgs e)
        {
        // The same button both starts and stops a build. While a build runs it cancels the build
        // and resets the label and the progress bar.
        if (m_model.IsBuildingSchedule)
        {
        m_model.CancelBuildSchedule();
        buttonBuildSchedule.Text = DialogResources.ScheduleBuilder_Build;
        // After a stop the bar resets to empty. The label keeps the last step text.
        progressBarBuildSchedule.Value = 0;
        }
        else
        {
        bool okToBuild = true;
        if (m_model.SelectedDatesContainsHoliday())
        {
        DialogResult result;

        // Yes excludes holidays and then builds. No builds with the holidays included. Cancel
        // aborts without building.
        result =
            MessageBox.Show(Strings.WarningHolidaysSelected,
                Strings.CaptionScheduleBuilder, MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);

        // Any answer other than Cancel lets the build continue.
        okToBuild = (result != DialogResult.Cancel);
        if (result == DialogResult.Yes)
            {
            m_model.ExcludeHolidays();
            }
        }
        if (okToBuild)
        {
        // Marks the schedule as not built before starting, so Next stays disabled and the button
        // reads Stop until the scheduleBuilt callback fires.
        SetScheduleBuilt(false);

        // Handle the case where previous schedules were built and we could be overwriting them
        if (m_atLeastOneScheduleHasBeenBuilt)
        {
         // Need this cancel to flush out the changes from the previous build
         SchedulingData.Instance.FireConfigurationChangingEvent();
         // This sequence runs only when a build has already been done, so the changes from the
         // previous build are discarded before a new server update begins. Cancel must come before
         // BeginServerUpdate, and it is wrapped in the changing and changed events.
         ServerUpdateManager.CancelServerUpdate(false);
         SchedulingData.Instance.FireConfigurationChangedEvent();
         ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.ScheduleBuilder);
        }
        // This flag is set before the build finishes, so a build that is later stopped still
        // counts as having been built.
        m_atLeastOneScheduleHasBeenBuilt = true;

        // The two callbacks are scheduleBuilt, which runs on completion, and
        // scheduleBuilderProgress, which runs for each step.
        m_model.BuildSchedule(scheduleBuilt, scheduleBuilderProgress);
        }
        }
        }

        /// <summary>
        /// Callback function handler for schedule being built
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scheduleBuilt(object sender, EventArgs e)
        {
          // This runs as the completion callback given to BuildSchedule. A build that is cancelled
          // before it finishes never reaches it.
          SetScheduleBuilt(true);
        }

        /// <summary>
        /// Callback function handler for updating the progress bar
        /// </summary>
        /// <param name="currentMajorStep"></param>
        /// <param name="totalMajorSteps"></param>
        /// <param name="minorStepLabel"></param>
        private void scheduleBuilderProgress(int currentMajorStep,
          int totalMajorSteps, string minorStepLabel)
          {
              // Maximum is set before Value because ProgressBar throws if Value exceeds the
              // current Maximum. For example, with an old Maximum of 100, step 150 of 200 must
              // raise Maximum first.
              progressBarBuildSchedule.Maximum = totalMajorSteps;
              progressBarBuildSchedule.Value = currentMajorStep;
              // The minor step text is shown as given, and the bar reflects only major steps.
              labelMinorStepText.Text = minorStepLabel;
          }

        private void SetScheduleBuilt(bool isBuilt)
        {
        if (isBuilt)
        {
        // Fills the bar on completion whatever the last progress step reported.
        progressBarBuildSchedule.Value = progressBarBuildSchedule.Maximum;
        labelMinorStepText.Text = DialogResources.ScheduleBuilder_ScheduleBuiltClickNext;
        m_scheduleHasBeenBuilt = true;
        // Next is enabled here and nowhere else on the building page, so the completed page is
        // reachable only after a build.
        sbWizard.NextEnabled = true;
        // After a successful build the caption becomes Rebuild, and clicking it discards the
        // previous result before building again.
        buttonBuildSchedule.Text = DialogResources.ScheduleBuilder_Rebuild;
        }
        else
        {
        m_scheduleHasBeenBuilt = false;
        sbWizard.NextEnabled = false;
        // While a build runs the button caption is Stop, and clicking it cancels the build.
        buttonBuildSchedule.Text = DialogResources.ScheduleBuilder_Stop;
        }
        }
      }
    }

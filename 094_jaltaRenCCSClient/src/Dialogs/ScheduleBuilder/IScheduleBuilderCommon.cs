/*
 * Declares what a schedule-building dialog must provide: its buttons, check boxes, grids, pickers
 * and sliders, grouped by settings area, plus a few selection values. Code written against this
 * interface can read and wire these controls without knowing the concrete form. Nearly every
 * member is get-only, so callers use the implementer's controls but cannot replace them; the
 * selected-type grids and the selection values can also be set. A parameterless notification
 * delegate is declared alongside.
 */
using System.Windows.Forms;
using jaltaRen.CCS.Client.CustomControls;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Grid;
using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleBuilder
{
    /// <summary>
    /// Takes no arguments and returns nothing, so a handler must read any state it needs from
    /// somewhere else.
    /// </summary>
    public delegate void ScheduleEnabledHandler();

    /// <summary>
    /// Members are properties only, with no methods or events, so behaviour such as click handling
    /// stays with whoever wires the controls.
    /// </summary>
    public interface IScheduleBuilderCommon
    {
        // People selection
        Button ButtonSelectAllShiftTypes { get; }
        Button ButtonClearAllShiftTypes { get; }
        Button ButtonSelectEmployees { get; }
        Button ButtonClearEmployees { get; }
        /// <summary>
        /// Settable, unlike most members, so an implementer must accept a replacement grid here and
        /// for the break type and fixed job type grids.
        /// </summary>
        DataGridView DataGridViewSelectedShiftType { get; set; }
        DataGridView DataGridViewSelectedBreakType { get; set; }
        /// <summary>
        /// The selection properties hold values rather than controls, so callers can read or record
        /// a choice without touching the controls behind it.
        /// </summary>
        EmployeeSelectionType EmployeeSelection { get; set; }
        /// <summary>
        /// A custom grid type from the client's CustomControls namespace, and get-only, unlike the
        /// shift type and break type grids.
        /// </summary>
        DataGridViewSingleClick DataGridViewSelectedEmployees { get; }
        ComboBox ComboBoxSchedule { get; }
        ListBox ListBoxAvailableSorting { get; }
        Label LabelSelectedEmployeeCount { get; }
        /// <summary>
        /// Fully qualified System.Windows.Forms names bind these members to the standard controls,
        /// whatever types the imported namespaces declare.
        /// </summary>
        System.Windows.Forms.RadioButton RadioButtonUseBusinessHours { get; }
        ShiftSelectionType ShiftSelection { get; set; }
        BreakSelectionType BreakSelection { get; set; }
        System.Windows.Forms.Label LabelUncheckedShiftNote { get; }
        System.Windows.Forms.CheckBox CheckBoxScheduleShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxScheduleBreaks { get; }
        System.Windows.Forms.GroupBox GroupBoxBreakScheduling { get; }
        System.Windows.Forms.GroupBox GroupBoxBreakCoverage { get; }
        System.Windows.Forms.GroupBox GroupBoxBreakDistribution { get; }
        System.Windows.Forms.CheckBox CheckBoxInsertBreaksOnNewShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxInsertBreaksOnExistingUnlockedShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxInsertBreaksOnExistingLockedShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxOptimizeBreaks { get; }

        // Agent group filtering
        System.Windows.Forms.GroupBox GroupBoxAgentGroupFiltering { get; }
        /// <summary>
        /// Callers read the current choice from SelectedItem or SelectedIndex; SelectedIndex is -1
        /// when nothing is chosen.
        /// </summary>
        System.Windows.Forms.ComboBox ComboBoxEmployeeRequirements { get; }
        System.Windows.Forms.CheckBox CheckBoxEnableEmployeeFiltering { get; }
        /// <summary>
        /// As a CheckedListBox, its ticked entries come from CheckedItems, which is separate from
        /// the highlighted SelectedItems.
        /// </summary>
        System.Windows.Forms.CheckedListBox CheckedListBoxAgentGroups { get; }
        System.Windows.Forms.Button ButtonSelectAllAgentGroups { get; }
        System.Windows.Forms.Button ButtonClearAllAgentGroups { get; }

        // Skill filtering
        System.Windows.Forms.Button ButtonSelectAllSkills { get; }
        System.Windows.Forms.Button ButtonClearAllSkills { get; }
        System.Windows.Forms.CheckedListBox CheckedListBoxSkillTypes { get; }
        System.Windows.Forms.CheckBox CheckBoxCountExistingShifts { get; }
        System.Windows.Forms.ComboBox ComboBoxSkillComparer { get; }
        /// <summary>
        /// A NumericUpDown gives a decimal Value kept within its Minimum and Maximum, so callers
        /// that need an integer must convert it.
        /// </summary>
        System.Windows.Forms.NumericUpDown NumericUpDownSkillLevel { get; }

        // Name filtering
        System.Windows.Forms.TextBox TextBoxNameFilter { get; }

        // Break type seletion
        System.Windows.Forms.Button ButtonSelectAllBreakTypes { get; }
        System.Windows.Forms.Button ButtonClearAllBreakTypes { get; }
        SchedulingPriorityTable SchedulingPriorityNumber { get; set; }
        System.Windows.Forms.DataGridView          DataGridViewSchedulingPriorityNumber { get; }


        // Employee selection
        System.Windows.Forms.Button ButtonSelectAllEmployees { get; }
        System.Windows.Forms.Button ButtonClearAllEmployees { get; }

        // Time range selection
        System.Windows.Forms.CheckBox CheckBoxAlterExistingUnlockedShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxAlterExistingLockedShifts { get; }
        /// <summary>
        /// Start and end are given as four separate date and time pickers; joining a date to a time
        /// of day is left to the caller.
        /// </summary>
        System.Windows.Forms.DateTimePicker DateTimePickerStartDate { get; }
        System.Windows.Forms.DateTimePicker DateTimePickerEndDate { get; }
        System.Windows.Forms.DateTimePicker DateTimePickerStartTime { get; }
        System.Windows.Forms.DateTimePicker DateTimePickerEndTime { get; }

        // Shift options
        System.Windows.Forms.CheckBox CheckBoxIgnoreAssignedShifts { get; }
        System.Windows.Forms.RadioButton RadioButtonEntireDay { get; }
        System.Windows.Forms.RadioButton RadioButtonCustomTimeOfDay { get; }
        System.Windows.Forms.GroupBox GroupBoxShiftOptions { get; }
        System.Windows.Forms.CheckBox CheckBoxCoverForBreaks { get; }

        // Employee sorting options
        System.Windows.Forms.GroupBox GroupBoxEmployeeSortingOrder { get; }

        // Override options
        System.Windows.Forms.GroupBox GroupBoxOverrideWorkHours { get; }
        System.Windows.Forms.GroupBox GroupBoxOverrideAvailability { get; }
        System.Windows.Forms.GroupBox GroupBoxOverrideTimeOff { get; }

        // Optimization
        System.Windows.Forms.CheckBox CheckBoxOptimizeShiftPlacement { get; }
        System.Windows.Forms.CheckBox CheckBoxOptimizeShiftSize { get; }

        // Wizard page group boxes
        System.Windows.Forms.GroupBox GroupBoxSkillFiltering { get; }
        System.Windows.Forms.GroupBox GroupBoxNameFiltering { get; }
        System.Windows.Forms.GroupBox GroupBoxEmployeeFiltering { get; }

        // Explicit and forecast requirement controls
        System.Windows.Forms.Control ControlExplicitRequirements { get; }
        System.Windows.Forms.Control ControlForecasted { get; }
        System.Windows.Forms.Control ControlEntireWorkforce { get; }
        /// <summary>
        /// A MonthCalendar reports the days picked as a range through SelectionStart and
        /// SelectionEnd.
        /// </summary>
        System.Windows.Forms.MonthCalendar MonthCalendarExclusionCalendar { get; }
        System.Windows.Forms.CheckBox CheckBoxUseEmployeeSorting { get; }
        /// <summary>
        /// The two list boxes and their add, remove and move buttons are exposed one by one, and
        /// the interface has no method for moving items between the lists.
        /// </summary>
        System.Windows.Forms.ListBox ListBoxAssignedSorting { get; }
        System.Windows.Forms.Button ButtonAddSorting { get; }
        System.Windows.Forms.Button ButtonRemoveSorting { get; }
        System.Windows.Forms.Button ButtonMoveSortOptionUp { get; }
        System.Windows.Forms.Button ButtonMoveSortOptionDown { get; }
        /// <summary>
        /// TrackBarEx sliders come from Syncfusion's Tools library; callers read each slider's
        /// current position from it.
        /// </summary>
        Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExExplicitSchedulingWeight { get; }
        System.Windows.Forms.NumericUpDown NumericUpDownExplicitEmployeeRequirement { get; }
        Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExForecastSchedulingWeight { get; }

        /// <summary>
        /// Each override is its own CheckBox, and callers read its Checked flag directly.
        /// </summary>
        System.Windows.Forms.CheckBox CheckBoxOverrideDailyWorkHours { get; }
        System.Windows.Forms.CheckBox CheckBoxOverrideWeeklyWorkHours { get; }
        System.Windows.Forms.CheckBox CheckBoxOverrideYearlyWorkHours { get; }
        System.Windows.Forms.NumericUpDown NumericUpDownForecastAdjustment { get; }
        System.Windows.Forms.CheckBox CheckBoxScheduleUnassignedShifts { get; }
        System.Windows.Forms.RadioButton RadioButtonUseFixedOffset { get; }
        System.Windows.Forms.NumericUpDown NumericUpDownFixedOffset { get; }
        System.Windows.Forms.CheckBox CheckBoxOverrideMinimumTimeBetweenShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxOverrideAvailability { get; }
        System.Windows.Forms.CheckBox CheckBoxOverrideUnavailableTimeEvents { get; }
        System.Windows.Forms.CheckBox CheckBoxOverrideTimeOffTimeEvents { get; }
        Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExOptimizationIterations { get; }
        Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExMaximumPenaltyThreshold { get; }
        Syncfusion.Windows.Forms.Tools.TrackBarEx TrackBarExNumberOfOptimizationIteration { get; }

        System.Windows.Forms.CheckBox CheckBoxShowReport { get; }
        System.Windows.Forms.CheckBox CheckBoxBalanceOverTheWeek { get; }

        System.Windows.Forms.ListBox ListBoxDatesExcluded { get; }
        System.Windows.Forms.CheckBox CheckBoxScheduleJobs { get; }
        System.Windows.Forms.Button ButtonSelectAllFixedJobTypes { get; }
        System.Windows.Forms.Button ButtonClearAllFixedJobTypes { get; }
        System.Windows.Forms.DataGridView DataGridViewSelectedFixedJobType { get; set; }
        System.Windows.Forms.GroupBox GroupBoxOverrideSkill { get; }
        System.Windows.Forms.CheckBox CheckBoxOverrideSkills { get; }
        System.Windows.Forms.GroupBox GroupBoxFixedJobScheduling { get; }
        System.Windows.Forms.CheckBox CheckBoxInsertFixedJobsOnNewFixedShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxInsertFixedJobsOnExistingUnlockedFixedShifts { get; }
        System.Windows.Forms.CheckBox CheckBoxInsertFixedJobsOnExistingLockedFixedShifts { get; }
        FixedJobSelectionType FixedJobSelection { get; set; }
    }
}

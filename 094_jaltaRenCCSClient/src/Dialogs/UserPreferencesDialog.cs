/*
 * Shows a modal, tabbed dialog where the logged-in user edits their own preferences, backed by the
 * preference table in SchedulingData.Instance.ConfigurationData. The constructor builds the
 * controls and then copies each stored preference string into a control. Booleans, combo indexes,
 * ARGB colours and byte bit masks are all held as text in one Value column. When OK is clicked,
 * savePreferences rebuilds every value from the controls into a temporary DataTable. It then walks
 * that table, sending each value to the server through RemoteDataAccessManager and writing it into
 * the local table. Cancel has no handler, so closing that way leaves both copies untouched.
 */
namespace jaltaRen.CCS.Client.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using jaltaRen.CCS.Common;
    using jaltaRen.CCS.Data;

    /// <summary>
    /// Fixed-size dialog with three tabs (General, Display, Warnings). Each editable control maps
    /// to exactly one Preference id, read in loadPreferences and written back in savePreferences.
    /// Adding a control means touching both methods with the same id and encoding.
    /// </summary>
    public class UserPreferencesDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container disposed in Dispose when it is not null; InitializeComponent as shown never
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer m_components;

        #region Constructors

        /// <summary>
        /// Shows the current stored preferences as soon as the dialog is constructed, before it is
        /// displayed.
        /// </summary>
        public UserPreferencesDialog()
        {
            // Must run before loadPreferences, because the controls are null until they are
            // created here. Designer defaults, such as the two checkboxes set Checked = true, are
            // then overwritten by the stored values.
            InitializeComponent();

            // Any preference row missing from the local table, or any value that does not parse,
            // throws here and the dialog is never constructed.
            loadPreferences();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs before the form closes, because okButton has DialogResult.OK. The form closes with
        /// OK once this handler returns.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Pushes every preference to the server and to the local table in one pass, whether or
            // not the user changed it.
            savePreferences();

            // Called only after savePreferences returns. If saving throws partway, the reset is
            // skipped.
            UndoManager.Reset();
        }

        #endregion

        /// <summary>
        /// Fills each control from the local preference table. Each lookup casts the Preference
        /// enum to short for FindByPreferenceID and parses the row's string Value into the type the
        /// control needs. The encodings here must match the ones savePreferences writes, or the
        /// next load throws or shows wrong values.
        /// </summary>
        private void loadPreferences()
        {
            // General Tab Preferences
            //------------------------------------------------------------------------------
            this.TimeHourFormat.SelectedIndex = int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_HourFormat).Value);

            // The stored value is an index into the combo's four items, not a number of minutes.
            // For example, "2" selects "30 Minutes" and "0" selects "5 Minutes". A value outside
            // 0..3 makes the ComboBox throw.
            this.SnapToGridIntervals.SelectedIndex = int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_SnapToGrid).Value);

            // bool.Parse accepts "True" or "False" in any case, with surrounding whitespace. Any
            // other text, such as "1", throws a FormatException.
            this.WarningsAsLimits.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_WarningsAsLimits).Value);

            this.confirmCancelDialog.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_ConfirmDialogCancel).Value);

            this.displayBusinessHoursCheckBox.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_DisplayBusinessHours).Value);

            // Display Tab Prefernces
            //------------------------------------------------------------------------------
            TimebarContent shiftContents = (TimebarContent)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarContent_Shift).Value);
            // The timebar content is stored as a byte bit mask. Each checkbox shows whether its
            // flag is set, tested as (mask & flag) == flag. For example, a mask holding Icon and
            // TypeNotes checks those two boxes and clears TypeName.
            TimebarShiftIcon.Checked = (shiftContents & TimebarContent.Icon) == TimebarContent.Icon;
            TimebarShiftTypeName.Checked = (shiftContents & TimebarContent.TypeName) == TimebarContent.TypeName;
            TimebarShiftTypeNotes.Checked = (shiftContents & TimebarContent.TypeNotes) == TimebarContent.TypeNotes;

            // Same three-flag decoding as for shifts, applied to the time-off mask.
            TimebarContent timeOffContents = (TimebarContent)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarContent_TimeOff).Value);
            TimebarTimeOffIcon.Checked = (timeOffContents & TimebarContent.Icon) == TimebarContent.Icon;
            TimebarTimeOffTypeName.Checked = (timeOffContents & TimebarContent.TypeName) == TimebarContent.TypeName;
            TimebarTimeOffTypeNotes.Checked = (timeOffContents & TimebarContent.TypeNotes) == TimebarContent.TypeNotes;

            // Same three-flag decoding again, for the unavailable mask.
            TimebarContent unavailableContents = (TimebarContent)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarContent_Unavailable).Value);
            TimebarUnavailableIcon.Checked = (unavailableContents & TimebarContent.Icon) == TimebarContent.Icon;
            TimebarUnavailableTypeName.Checked = (unavailableContents & TimebarContent.TypeName) == TimebarContent.TypeName;
            TimebarUnavailableTypeNotes.Checked = (unavailableContents & TimebarContent.TypeNotes) == TimebarContent.TypeNotes;

            // Colours are stored as the signed 32-bit result of Color.ToArgb. For example, opaque
            // red is 0xFFFF0000, stored as "-65536", and int.Parse followed by Color.FromArgb
            // restores the same colour with full alpha.
            this.defaultShiftColor.Color = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_DefaultColor_Shift).Value));
            this.defaultBreakColor.Color = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_DefaultColor_Break).Value));
            this.defaultJobColor.Color = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_DefaultColor_Job).Value));
            this.defaultTimeOffColor.Color = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_DefaultColor_TimeOff).Value));
            this.unavailableColor.Color = Color.FromArgb(int.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_DefaultColor_Unavailable).Value));

            // Tooltip contents are another byte bit mask, decoded with the same (mask & flag) ==
            // flag test. Shift rows use all six flags.
            TimebarToolTipData shiftToolTip = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Shift).Value);
            this.ShiftSchedule.Checked = (shiftToolTip & TimebarToolTipData.ScheduleName) == TimebarToolTipData.ScheduleName;
            this.ShiftRecurring.Checked = (shiftToolTip & TimebarToolTipData.IsRecurring) == TimebarToolTipData.IsRecurring;
            this.ShiftType.Checked = (shiftToolTip & TimebarToolTipData.TypeName) == TimebarToolTipData.TypeName;
            this.ShiftEventType.Checked = (shiftToolTip & TimebarToolTipData.Type) == TimebarToolTipData.Type;
            this.ShiftStartEndTime.Checked = (shiftToolTip & TimebarToolTipData.StartEndTime) == TimebarToolTipData.StartEndTime;
            this.ShiftNotes.Checked = (shiftToolTip & TimebarToolTipData.EventNotes) == TimebarToolTipData.EventNotes;

            // Breaks expose only four flags, with no schedule name and no recurrence. Any other
            // bits in the stored byte are ignored here and dropped on the next save.
            TimebarToolTipData breakToolTip = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Break).Value);
            this.BreakType.Checked = (breakToolTip & TimebarToolTipData.TypeName) == TimebarToolTipData.TypeName;
            this.BreakEventType.Checked = (breakToolTip & TimebarToolTipData.Type) == TimebarToolTipData.Type;
            this.BreakStartEndTime.Checked = (breakToolTip & TimebarToolTipData.StartEndTime) == TimebarToolTipData.StartEndTime;
            this.BreakNotes.Checked = (breakToolTip & TimebarToolTipData.EventNotes) == TimebarToolTipData.EventNotes;

            // Jobs use the same four flags as breaks.
            TimebarToolTipData jobToolTip = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Job).Value);
            this.JobType.Checked = (jobToolTip & TimebarToolTipData.TypeName) == TimebarToolTipData.TypeName;
            this.JobEventType.Checked = (jobToolTip & TimebarToolTipData.Type) == TimebarToolTipData.Type;
            this.JobStartEndTime.Checked = (jobToolTip & TimebarToolTipData.StartEndTime) == TimebarToolTipData.StartEndTime;
            this.JobNotes.Checked = (jobToolTip & TimebarToolTipData.EventNotes) == TimebarToolTipData.EventNotes;

            // Time off adds the recurring flag but has no schedule-name checkbox.
            TimebarToolTipData timeOffToolTip = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_TimeOff).Value);
            this.TimeOffRecurring.Checked = (timeOffToolTip & TimebarToolTipData.IsRecurring) == TimebarToolTipData.IsRecurring;
            this.TimeOffType.Checked = (timeOffToolTip & TimebarToolTipData.TypeName) == TimebarToolTipData.TypeName;
            this.TimeOffEventType.Checked = (timeOffToolTip & TimebarToolTipData.Type) == TimebarToolTipData.Type;
            this.TimeOffStartEndTime.Checked = (timeOffToolTip & TimebarToolTipData.StartEndTime) == TimebarToolTipData.StartEndTime;
            this.TimeOffNotes.Checked = (timeOffToolTip & TimebarToolTipData.EventNotes) == TimebarToolTipData.EventNotes;

            // Unavailable rows have no event-type or schedule-name checkbox, so those bits are
            // neither shown nor saved.
            TimebarToolTipData unavailableToolTip = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Unavailable).Value);
            this.UnavailableRecurring.Checked = (unavailableToolTip & TimebarToolTipData.IsRecurring) == TimebarToolTipData.IsRecurring;
            this.UnavailableType.Checked = (unavailableToolTip & TimebarToolTipData.TypeName) == TimebarToolTipData.TypeName;
            this.UnavailableStartEndTime.Checked = (unavailableToolTip & TimebarToolTipData.StartEndTime) == TimebarToolTipData.StartEndTime;
            this.UnavailableNotes.Checked = (unavailableToolTip & TimebarToolTipData.EventNotes) == TimebarToolTipData.EventNotes;

            // Shadow rows show schedule name, type, event type and start/end time, but no
            // recurrence or notes flag.
            TimebarToolTipData shadowToolTip = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Shadow).Value);
            this.ShadowSchedule.Checked = (shadowToolTip & TimebarToolTipData.ScheduleName) == TimebarToolTipData.ScheduleName;
            this.ShadowType.Checked = (shadowToolTip & TimebarToolTipData.TypeName) == TimebarToolTipData.TypeName;
            this.ShadowEventType.Checked = (shadowToolTip & TimebarToolTipData.Type) == TimebarToolTipData.Type;
            this.ShadowStartEndTime.Checked = (shadowToolTip & TimebarToolTipData.StartEndTime) == TimebarToolTipData.StartEndTime;

            // Warnings Tab Preferences
            //------------------------------------------------------------------------------
            this.SchedOnHoliday.Checked =  bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_SchedOnCompanyHoliday).Value);
            // Each warning checkbox maps one-to-one to a Warning_* preference holding "True" or
            // "False", parsed the same way as the general booleans.
            this.SchedOutsideBusinessHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_SchedOutsideBusinessHours).Value);
            this.ExceedsMaximumHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_AboveShiftMaxHours).Value);
            this.BelowMinimumHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowShiftMinHours).Value);
            this.OutsideMinMaxStart.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_OutsideShiftStartTimes).Value);
            this.HourQualify.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowBreakHoursToQualify).Value);
            this.StartTimeViolation.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BreakStartViolation).Value);
            this.EndTimeViolation.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BreakEndViolation).Value);
            this.NoRequiredSkills.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_EmployeeLacksRequiredJobSkill).Value);
            this.ShiftCausesOvertime.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ShiftCausesOvertime).Value);
            this.ViolatesLOS.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ViolatesTimeOffLOSQualification).Value);
            this.ExceedsAnnualTotal.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_TimeOffExceedAccruedHours).Value);
            this.ExceedsMaximumLimit.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ScheduledTimeOffAboveLimit).Value);
            this.LessMinimumLimit.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ScheduledTimeOffBelowLimit).Value);
            this.ExceedsDailyMaximumWorkHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ExceedsEmployeeMaximumDailyWorkHours).Value);
            this.BelowDailyMinimumWorkHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowEmployeeMinimumDailyWorkHours).Value);
            this.ExceedsWeeklyMaximumWorkHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ExceedsEmployeeMaximumWeeklyWorkHours).Value);
            this.BelowWeeklyMinimumWorkHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowEmployeeMinimumWeeklyWorkHours).Value);
            this.ExceedsYearlyMaximumWorkHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ExceedsEmployeeMaximumYearlyWorkHours).Value);
            this.BelowYearlyMinimumWorkHours.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_BelowEmployeeMinimumYearlyWorkHours).Value);
            this.WithinMinimumTimeBetweenShifts.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_WithinEmployeeMinimumTimeBetweenShifts).Value);
            this.SchedOutsideAvailability.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_ScheduledOutsideEmployeeAvailability).Value);
            this.AcceptingScheduleBuilder.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_AcceptingBuiltSchedule).Value);
            this.RemovingEmployeeFromSchedule.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_EmployeeRemovedFromSchedule).Value);

            // Kept apart from the other warnings, matching its own "Re-summarize Warnings" group
            // on the tab and its own row in savePreferences.
            this.ChangingTimeEventsInThePast.Checked = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Warning_PastTimeEventChanged).Value);
        }

        /// <summary>
        /// Rebuilds every preference from the controls, including unchanged ones. It stages them as
        /// rows of (employee id, preference id, value text), then sends each row to the server and
        /// copies it into the local table. Rows are processed in the order they are added.
        /// </summary>
        private void savePreferences()
        {
            // Read once and copied into every staged row. The loop below does not read it back
            // from the rows.
            Guid currentEmployeeID = RemoteDataAccessManager.LoggedInEmployeeID;

            // Collect the preferences to save
            //----------------------------------------------------------------------
            DataTable UserProfileChanges = new DataTable("tblCCS_Preference");
            // The staged table is read by position in the loop below: index 1 must stay
            // PreferenceID and index 2 must stay Value. Reordering or inserting columns breaks the
            // casts there.
            UserProfileChanges.Columns.Add("EmployeeID", typeof(Guid));
            // Typed as short, so the loop can unbox each id directly with (short).
            UserProfileChanges.Columns.Add("PreferenceID", typeof(short));
            // Every value ends up as text, so booleans, indexes, colours and masks all share this
            // one string column.
            UserProfileChanges.Columns.Add("Value", typeof(string));

            // Colours are saved as the decimal text of ToArgb, the exact form int.Parse and
            // Color.FromArgb read back in loadPreferences.
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_DefaultColor_Break, defaultBreakColor.Color.ToArgb().ToString() });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_DefaultColor_Job, defaultJobColor.Color.ToArgb().ToString() });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_DefaultColor_Shift, defaultShiftColor.Color.ToArgb().ToString() });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_DefaultColor_TimeOff, defaultTimeOffColor.Color.ToArgb().ToString() });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_DefaultColor_Unavailable, unavailableColor.Color.ToArgb().ToString() });
            // Builds the mask by OR-ing, as ints, the flag of each checked box, or 0 for each
            // unchecked one, then casting back to the enum. With all three boxes unchecked the
            // mask is 0.
            TimebarContent shiftTimebarContent = (TimebarContent)(((this.TimebarShiftIcon.Checked) ? (int)TimebarContent.Icon : 0) |
                                                                  ((this.TimebarShiftTypeName.Checked) ? (int)TimebarContent.TypeName : 0) |
                                                                  ((this.TimebarShiftTypeNotes.Checked) ? (int)TimebarContent.TypeNotes : 0));
            // Narrowed to a byte, because loadPreferences reads this value back with byte.Parse.
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarContent_Shift, (byte)shiftTimebarContent });
            TimebarContent timeOffTimebarContent = (TimebarContent)(((this.TimebarTimeOffIcon.Checked) ? (int)TimebarContent.Icon : 0) |
                                                                    ((this.TimebarTimeOffTypeName.Checked) ? (int)TimebarContent.TypeName : 0) |
                                                                    ((this.TimebarTimeOffTypeNotes.Checked) ? (int)TimebarContent.TypeNotes : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarContent_TimeOff, (byte)timeOffTimebarContent });
            TimebarContent unavailableTimebarContent = (TimebarContent)(((this.TimebarUnavailableIcon.Checked) ? (int)TimebarContent.Icon : 0) |
                                                                        ((this.TimebarUnavailableTypeName.Checked) ? (int)TimebarContent.TypeName : 0) |
                                                                        ((this.TimebarUnavailableTypeNotes.Checked) ? (int)TimebarContent.TypeNotes : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarContent_Unavailable, (byte)unavailableTimebarContent });
            // Encodes the same four flags that loadPreferences decodes for breaks. Bits with no
            // checkbox come out as 0.
            TimebarToolTipData breakToolTip = (TimebarToolTipData)((this.BreakType.Checked ? (int)TimebarToolTipData.TypeName : 0) |
                                                                   (this.BreakEventType.Checked ? (int)TimebarToolTipData.Type : 0) |
                                                                   (this.BreakStartEndTime.Checked ? (int)TimebarToolTipData.StartEndTime : 0) |
                                                                   (this.BreakNotes.Checked ? (int)TimebarToolTipData.EventNotes : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarTooltip_Break, (byte)breakToolTip });
            // Job mask, built from the same four flags as the break mask.
            TimebarToolTipData jobToolTip = (TimebarToolTipData)((this.JobType.Checked ? (int)TimebarToolTipData.TypeName : 0) |
                                                                 (this.JobEventType.Checked ? (int)TimebarToolTipData.Type : 0) |
                                                                 (this.JobStartEndTime.Checked ? (int)TimebarToolTipData.StartEndTime : 0) |
                                                                 (this.JobNotes.Checked ? (int)TimebarToolTipData.EventNotes : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarTooltip_Job, (byte)jobToolTip });
            // Shadow mask, built from the same four flags that loadPreferences reads for shadow
            // rows.
            TimebarToolTipData shadowToolTip = (TimebarToolTipData)((this.ShadowSchedule.Checked ? (int)TimebarToolTipData.ScheduleName : 0) |
                                                                    (this.ShadowType.Checked ? (int)TimebarToolTipData.TypeName : 0) |
                                                                    (this.ShadowEventType.Checked ? (int)TimebarToolTipData.Type : 0) |
                                                                    (this.ShadowStartEndTime.Checked ? (int)TimebarToolTipData.StartEndTime : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarTooltip_Shadow, (byte)shadowToolTip });
            // Shift mask, the only one built from all six tooltip flags.
            TimebarToolTipData shiftToolTip = (TimebarToolTipData)((this.ShiftSchedule.Checked ? (int)TimebarToolTipData.ScheduleName : 0) |
                                                                   (this.ShiftRecurring.Checked ? (int)TimebarToolTipData.IsRecurring : 0) |
                                                                   (this.ShiftType.Checked ? (int)TimebarToolTipData.TypeName : 0) |
                                                                   (this.ShiftEventType.Checked ? (int)TimebarToolTipData.Type : 0) |
                                                                   (this.ShiftStartEndTime.Checked ? (int)TimebarToolTipData.StartEndTime : 0) |
                                                                   (this.ShiftNotes.Checked ? (int)TimebarToolTipData.EventNotes : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarTooltip_Shift, (byte)shiftToolTip });
            // Time-off mask: the recurring flag plus the four type, time and notes flags.
            TimebarToolTipData timeOffToolTip = (TimebarToolTipData)((this.TimeOffRecurring.Checked ? (int)TimebarToolTipData.IsRecurring : 0) |
                                                                     (this.TimeOffType.Checked ? (int)TimebarToolTipData.TypeName : 0) |
                                                                     (this.TimeOffEventType.Checked ? (int)TimebarToolTipData.Type : 0) |
                                                                     (this.TimeOffStartEndTime.Checked ? (int)TimebarToolTipData.StartEndTime : 0) |
                                                                     (this.TimeOffNotes.Checked ? (int)TimebarToolTipData.EventNotes : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarTooltip_TimeOff, (byte)timeOffToolTip });
            // Unavailable mask: no event-type flag, matching what loadPreferences shows.
            TimebarToolTipData unavailableToolTip = (TimebarToolTipData)((this.UnavailableRecurring.Checked ? (int)TimebarToolTipData.IsRecurring : 0) |
                                                                         (this.UnavailableType.Checked ? (int)TimebarToolTipData.TypeName : 0) |
                                                                         (this.UnavailableStartEndTime.Checked ? (int)TimebarToolTipData.StartEndTime : 0) |
                                                                         (this.UnavailableNotes.Checked ? (int)TimebarToolTipData.EventNotes : 0));
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Display_TimebarTooltip_Unavailable, (byte)unavailableToolTip });

            // Saves the combo's selected position, not its text. This index is what
            // loadPreferences restores with int.Parse.
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.General_HourFormat, this.TimeHourFormat.SelectedIndex });
            // Saves the snap interval as its index among the four combo items.
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.General_SnapToGrid, this.SnapToGridIntervals.SelectedIndex });
            // Boolean checkbox states go into the string Value column and are read back with
            // bool.Parse, so their text form must stay "True" or "False".
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.General_WarningsAsLimits, this.WarningsAsLimits.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.General_ConfirmDialogCancel, this.confirmCancelDialog.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.General_DisplayBusinessHours, this.displayBusinessHoursCheckBox.Checked });

            // The warning rows are grouped by preference name rather than by on-screen position.
            // Each row is independent, so their order only sets the order of the server calls.
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_AboveShiftMaxHours, ExceedsMaximumHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_AcceptingBuiltSchedule, AcceptingScheduleBuilder.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_BelowBreakHoursToQualify, HourQualify.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_BelowEmployeeMinimumDailyWorkHours, this.BelowDailyMinimumWorkHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_BelowEmployeeMinimumWeeklyWorkHours, this.BelowWeeklyMinimumWorkHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_BelowEmployeeMinimumYearlyWorkHours, this.BelowYearlyMinimumWorkHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_BelowShiftMinHours, this.BelowMinimumHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_BreakEndViolation, this.EndTimeViolation.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_BreakStartViolation, this.StartTimeViolation.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_EmployeeLacksRequiredJobSkill, this.NoRequiredSkills.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_EmployeeRemovedFromSchedule, this.RemovingEmployeeFromSchedule.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ExceedsEmployeeMaximumDailyWorkHours, this.ExceedsDailyMaximumWorkHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ExceedsEmployeeMaximumWeeklyWorkHours, this.ExceedsWeeklyMaximumWorkHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ExceedsEmployeeMaximumYearlyWorkHours, this.ExceedsYearlyMaximumWorkHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_OutsideShiftStartTimes, this.OutsideMinMaxStart.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_SchedOnCompanyHoliday, this.SchedOnHoliday.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_SchedOutsideBusinessHours, this.SchedOutsideBusinessHours.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ScheduledOutsideEmployeeAvailability, this.SchedOutsideAvailability.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ScheduledTimeOffAboveLimit, this.ExceedsMaximumLimit.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ScheduledTimeOffBelowLimit, this.LessMinimumLimit.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ShiftCausesOvertime, this.ShiftCausesOvertime.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_TimeOffExceedAccruedHours, this.ExceedsAnnualTotal.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_ViolatesTimeOffLOSQualification, this.ViolatesLOS.Checked });
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_WithinEmployeeMinimumTimeBetweenShifts, this.WithinMinimumTimeBetweenShifts.Checked });

            // Saved last, as its own row, mirroring its separate read in loadPreferences.
            UserProfileChanges.Rows.Add(new object[] { currentEmployeeID, Preference.Warning_PastTimeEventChanged, this.ChangingTimeEventsInThePast.Checked });

            // For each row, the server is updated first and the local copy second. If the remote
            // call throws, the rows already processed stay saved on both sides and the rest are
            // not saved anywhere.
            foreach (DataRow currentPreference in UserProfileChanges.Rows)
            {
                // Unboxes the id as short, which works because the PreferenceID column is typed
                // short.
                short currentPref = (short)currentPreference[1];

                // Save the user preferences to the server configuration object
                //------------------------------------------------------------------
                RemoteDataAccessManager.UpdateEmployeePreference(currentPref, (String)currentPreference[2]);

                // Save user preferences to local configuration object
                //------------------------------------------------------------------
                ConfigurationData.tblPreferenceRow prefComputer = SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(currentPref);
                // A local row must already exist for every saved id, because the found row is used
                // without a null check.
                prefComputer.Value = (string)currentPreference[2];
                // AcceptChanges marks the edited local row as unchanged. Because the value was
                // already sent to the server, the local DataSet does not hold it as a pending
                // modification.
                prefComputer.AcceptChanges();
            }
        }

        /// <summary>
        /// Standard form disposal: the component container is released only when disposing is true,
        /// then base disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Guarded because the container may never have been created.
                if (m_components != null) m_components.Dispose();
            }
            // Runs on both the disposing and finalizer paths, so the base form always releases its
            // own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout of the three tabs. It wires only okButton.Click; Cancel closes the
        /// form through its DialogResult alone. With ControlBox false and FixedDialog borders, the
        /// two buttons are the visible ways to close the dialog. It opens centred on its parent and
        /// does not appear in the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPreferencesDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.generalPreferencesTab = new System.Windows.Forms.TabPage();
            this.businessHoursGroupBox = new System.Windows.Forms.GroupBox();
            this.displayBusinessHoursCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.confirmCancelDialog = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.WarningsAsLimits = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SnapToGridIntervals = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TimeHourFormat = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.displayPreferencesTab = new System.Windows.Forms.TabPage();
            this.TimebarDisplayBox = new System.Windows.Forms.GroupBox();
            this.unavailableColor = new DevExpress.XtraEditors.ColorEdit();
            this.defaultTimeOffColor = new DevExpress.XtraEditors.ColorEdit();
            this.defaultJobColor = new DevExpress.XtraEditors.ColorEdit();
            this.defaultBreakColor = new DevExpress.XtraEditors.ColorEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.defaultShiftColor = new DevExpress.XtraEditors.ColorEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ShadowSchedule = new System.Windows.Forms.CheckBox();
            this.ShadowEventType = new System.Windows.Forms.CheckBox();
            this.ShadowStartEndTime = new System.Windows.Forms.CheckBox();
            this.ShadowType = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.UnavailableNotes = new System.Windows.Forms.CheckBox();
            this.TimeOffNotes = new System.Windows.Forms.CheckBox();
            this.BreakNotes = new System.Windows.Forms.CheckBox();
            this.JobNotes = new System.Windows.Forms.CheckBox();
            this.ShiftNotes = new System.Windows.Forms.CheckBox();
            this.UnavailableStartEndTime = new System.Windows.Forms.CheckBox();
            this.TimeOffStartEndTime = new System.Windows.Forms.CheckBox();
            this.BreakStartEndTime = new System.Windows.Forms.CheckBox();
            this.JobStartEndTime = new System.Windows.Forms.CheckBox();
            this.ShiftStartEndTime = new System.Windows.Forms.CheckBox();
            this.TimeOffEventType = new System.Windows.Forms.CheckBox();
            this.BreakEventType = new System.Windows.Forms.CheckBox();
            this.JobEventType = new System.Windows.Forms.CheckBox();
            this.ShiftEventType = new System.Windows.Forms.CheckBox();
            this.UnavailableType = new System.Windows.Forms.CheckBox();
            this.TimeOffType = new System.Windows.Forms.CheckBox();
            this.BreakType = new System.Windows.Forms.CheckBox();
            this.JobType = new System.Windows.Forms.CheckBox();
            this.ShiftType = new System.Windows.Forms.CheckBox();
            this.UnavailableRecurring = new System.Windows.Forms.CheckBox();
            this.TimeOffRecurring = new System.Windows.Forms.CheckBox();
            this.ShiftRecurring = new System.Windows.Forms.CheckBox();
            this.ShiftSchedule = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.TimebarUnavailableTypeNotes = new System.Windows.Forms.CheckBox();
            this.TimebarTimeOffTypeNotes = new System.Windows.Forms.CheckBox();
            this.TimebarShiftTypeNotes = new System.Windows.Forms.CheckBox();
            this.TimebarUnavailableTypeName = new System.Windows.Forms.CheckBox();
            this.TimebarTimeOffTypeName = new System.Windows.Forms.CheckBox();
            this.TimebarShiftTypeName = new System.Windows.Forms.CheckBox();
            this.TimebarUnavailableIcon = new System.Windows.Forms.CheckBox();
            this.TimebarTimeOffIcon = new System.Windows.Forms.CheckBox();
            this.TimebarShiftIcon = new System.Windows.Forms.CheckBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.warningsPreferencesTab = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ChangingTimeEventsInThePast = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.ShiftCausesOvertime = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.AcceptingScheduleBuilder = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ExceedsYearlyMaximumWorkHours = new System.Windows.Forms.CheckBox();
            this.BelowYearlyMinimumWorkHours = new System.Windows.Forms.CheckBox();
            this.WithinMinimumTimeBetweenShifts = new System.Windows.Forms.CheckBox();
            this.SchedOutsideAvailability = new System.Windows.Forms.CheckBox();
            this.BelowWeeklyMinimumWorkHours = new System.Windows.Forms.CheckBox();
            this.ExceedsWeeklyMaximumWorkHours = new System.Windows.Forms.CheckBox();
            this.BelowDailyMinimumWorkHours = new System.Windows.Forms.CheckBox();
            this.ExceedsDailyMaximumWorkHours = new System.Windows.Forms.CheckBox();
            this.m_groupBoxAgentWarnings = new System.Windows.Forms.GroupBox();
            this.RemovingEmployeeFromSchedule = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.NoRequiredSkills = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.ViolatesLOS = new System.Windows.Forms.CheckBox();
            this.LessMinimumLimit = new System.Windows.Forms.CheckBox();
            this.ExceedsMaximumLimit = new System.Windows.Forms.CheckBox();
            this.ExceedsAnnualTotal = new System.Windows.Forms.CheckBox();
            this.BreakWarningsBox = new System.Windows.Forms.GroupBox();
            this.EndTimeViolation = new System.Windows.Forms.CheckBox();
            this.StartTimeViolation = new System.Windows.Forms.CheckBox();
            this.HourQualify = new System.Windows.Forms.CheckBox();
            this.ShiftWarningsBox = new System.Windows.Forms.GroupBox();
            this.OutsideMinMaxStart = new System.Windows.Forms.CheckBox();
            this.BelowMinimumHours = new System.Windows.Forms.CheckBox();
            this.ExceedsMaximumHours = new System.Windows.Forms.CheckBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.SchedOutsideBusinessHours = new System.Windows.Forms.CheckBox();
            this.SchedOnHoliday = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.generalPreferencesTab.SuspendLayout();
            this.businessHoursGroupBox.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.displayPreferencesTab.SuspendLayout();
            this.TimebarDisplayBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unavailableColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTimeOffColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultJobColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBreakColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultShiftColor.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.warningsPreferencesTab.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.m_groupBoxAgentWarnings.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.BreakWarningsBox.SuspendLayout();
            this.ShiftWarningsBox.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(458, 405);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(377, 405);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.generalPreferencesTab);
            this.tabControl1.Controls.Add(this.displayPreferencesTab);
            this.tabControl1.Controls.Add(this.warningsPreferencesTab);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(547, 399);
            this.tabControl1.TabIndex = 2;
            // 
            // generalPreferencesTab
            // 
            this.generalPreferencesTab.Controls.Add(this.businessHoursGroupBox);
            this.generalPreferencesTab.Controls.Add(this.groupBox9);
            this.generalPreferencesTab.Controls.Add(this.groupBox4);
            this.generalPreferencesTab.Controls.Add(this.groupBox2);
            this.generalPreferencesTab.Location = new System.Drawing.Point(4, 22);
            this.generalPreferencesTab.Name = "generalPreferencesTab";
            this.generalPreferencesTab.Padding = new System.Windows.Forms.Padding(3);
            this.generalPreferencesTab.Size = new System.Drawing.Size(539, 373);
            this.generalPreferencesTab.TabIndex = 3;
            this.generalPreferencesTab.Text = "General";
            this.generalPreferencesTab.UseVisualStyleBackColor = true;
            // 
            // businessHoursGroupBox
            // 
            this.businessHoursGroupBox.Controls.Add(this.displayBusinessHoursCheckBox);
            this.businessHoursGroupBox.Location = new System.Drawing.Point(8, 54);
            this.businessHoursGroupBox.Name = "businessHoursGroupBox";
            this.businessHoursGroupBox.Size = new System.Drawing.Size(401, 55);
            this.businessHoursGroupBox.TabIndex = 16;
            this.businessHoursGroupBox.TabStop = false;
            this.businessHoursGroupBox.Text = "Business Hours";
            // 
            // displayBusinessHoursCheckBox
            // 
            this.displayBusinessHoursCheckBox.AutoSize = true;
            this.displayBusinessHoursCheckBox.Checked = true;
            this.displayBusinessHoursCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayBusinessHoursCheckBox.Location = new System.Drawing.Point(9, 20);
            this.displayBusinessHoursCheckBox.Name = "displayBusinessHoursCheckBox";
            this.displayBusinessHoursCheckBox.Size = new System.Drawing.Size(209, 17);
            this.displayBusinessHoursCheckBox.TabIndex = 0;
            this.displayBusinessHoursCheckBox.Text = "Mark regions outside of business hours";
            this.displayBusinessHoursCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.confirmCancelDialog);
            this.groupBox9.Location = new System.Drawing.Point(8, 255);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(401, 49);
            this.groupBox9.TabIndex = 15;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Application behavior";
            // 
            // confirmCancelDialog
            // 
            this.confirmCancelDialog.AutoSize = true;
            this.confirmCancelDialog.Checked = true;
            this.confirmCancelDialog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.confirmCancelDialog.Location = new System.Drawing.Point(9, 19);
            this.confirmCancelDialog.Name = "confirmCancelDialog";
            this.confirmCancelDialog.Size = new System.Drawing.Size(250, 17);
            this.confirmCancelDialog.TabIndex = 0;
            this.confirmCancelDialog.Text = "Confirm cancel out of dialogs with modified data";
            this.confirmCancelDialog.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.WarningsAsLimits);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.SnapToGridIntervals);
            this.groupBox4.Location = new System.Drawing.Point(8, 115);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(401, 134);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Scheduling preferences";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(6, 60);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(389, 69);
            this.label21.TabIndex = 15;
            this.label21.Text = resources.GetString("label21.Text");
            // 
            // WarningsAsLimits
            // 
            this.WarningsAsLimits.AutoSize = true;
            this.WarningsAsLimits.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.WarningsAsLimits.Location = new System.Drawing.Point(6, 40);
            this.WarningsAsLimits.Name = "WarningsAsLimits";
            this.WarningsAsLimits.Size = new System.Drawing.Size(194, 17);
            this.WarningsAsLimits.TabIndex = 14;
            this.WarningsAsLimits.Text = "Warnings are hard limits for the user";
            this.WarningsAsLimits.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Smallest scheduling interval";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SnapToGridIntervals
            // 
            this.SnapToGridIntervals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SnapToGridIntervals.Items.AddRange(new object[] {
            "5 Minutes",
            "15 Minutes",
            "30 Minutes",
            "60 Minutes"});
            this.SnapToGridIntervals.Location = new System.Drawing.Point(149, 13);
            this.SnapToGridIntervals.Name = "SnapToGridIntervals";
            this.SnapToGridIntervals.Size = new System.Drawing.Size(96, 21);
            this.SnapToGridIntervals.TabIndex = 13;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TimeHourFormat);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Location = new System.Drawing.Point(8, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(191, 42);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Time Format";
            // 
            // TimeHourFormat
            // 
            this.TimeHourFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeHourFormat.Items.AddRange(new object[] {
            "12 Hours",
            "24 Hours"});
            this.TimeHourFormat.Location = new System.Drawing.Point(80, 13);
            this.TimeHourFormat.Name = "TimeHourFormat";
            this.TimeHourFormat.Size = new System.Drawing.Size(96, 21);
            this.TimeHourFormat.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(6, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Hour Format:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // displayPreferencesTab
            // 
            this.displayPreferencesTab.Controls.Add(this.TimebarDisplayBox);
            this.displayPreferencesTab.Controls.Add(this.groupBox1);
            this.displayPreferencesTab.Controls.Add(this.groupBox17);
            this.displayPreferencesTab.Location = new System.Drawing.Point(4, 22);
            this.displayPreferencesTab.Name = "displayPreferencesTab";
            this.displayPreferencesTab.Padding = new System.Windows.Forms.Padding(3);
            this.displayPreferencesTab.Size = new System.Drawing.Size(539, 373);
            this.displayPreferencesTab.TabIndex = 1;
            this.displayPreferencesTab.Text = "Display";
            this.displayPreferencesTab.UseVisualStyleBackColor = true;
            // 
            // TimebarDisplayBox
            // 
            this.TimebarDisplayBox.Controls.Add(this.unavailableColor);
            this.TimebarDisplayBox.Controls.Add(this.defaultTimeOffColor);
            this.TimebarDisplayBox.Controls.Add(this.defaultJobColor);
            this.TimebarDisplayBox.Controls.Add(this.defaultBreakColor);
            this.TimebarDisplayBox.Controls.Add(this.label20);
            this.TimebarDisplayBox.Controls.Add(this.defaultShiftColor);
            this.TimebarDisplayBox.Controls.Add(this.label19);
            this.TimebarDisplayBox.Controls.Add(this.label18);
            this.TimebarDisplayBox.Controls.Add(this.label17);
            this.TimebarDisplayBox.Controls.Add(this.label14);
            this.TimebarDisplayBox.Location = new System.Drawing.Point(272, 6);
            this.TimebarDisplayBox.Name = "TimebarDisplayBox";
            this.TimebarDisplayBox.Size = new System.Drawing.Size(232, 152);
            this.TimebarDisplayBox.TabIndex = 8;
            this.TimebarDisplayBox.TabStop = false;
            this.TimebarDisplayBox.Text = "Default Timebar Colors";
            // 
            // unavailableColor
            // 
            this.unavailableColor.EditValue = System.Drawing.Color.Empty;
            this.unavailableColor.Location = new System.Drawing.Point(123, 117);
            this.unavailableColor.Name = "unavailableColor";
            this.unavailableColor.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.unavailableColor.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.unavailableColor.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.unavailableColor.Size = new System.Drawing.Size(96, 23);
            this.unavailableColor.TabIndex = 14;
            // 
            // defaultTimeOffColor
            // 
            this.defaultTimeOffColor.EditValue = System.Drawing.Color.Empty;
            this.defaultTimeOffColor.Location = new System.Drawing.Point(123, 91);
            this.defaultTimeOffColor.Name = "defaultTimeOffColor";
            this.defaultTimeOffColor.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.defaultTimeOffColor.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.defaultTimeOffColor.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.defaultTimeOffColor.Size = new System.Drawing.Size(96, 23);
            this.defaultTimeOffColor.TabIndex = 13;
            // 
            // defaultJobColor
            // 
            this.defaultJobColor.EditValue = System.Drawing.Color.Empty;
            this.defaultJobColor.Location = new System.Drawing.Point(123, 65);
            this.defaultJobColor.Name = "defaultJobColor";
            this.defaultJobColor.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.defaultJobColor.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.defaultJobColor.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.defaultJobColor.Size = new System.Drawing.Size(96, 23);
            this.defaultJobColor.TabIndex = 12;
            // 
            // defaultBreakColor
            // 
            this.defaultBreakColor.EditValue = System.Drawing.Color.Empty;
            this.defaultBreakColor.Location = new System.Drawing.Point(123, 39);
            this.defaultBreakColor.Name = "defaultBreakColor";
            this.defaultBreakColor.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.defaultBreakColor.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.defaultBreakColor.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.defaultBreakColor.Size = new System.Drawing.Size(96, 23);
            this.defaultBreakColor.TabIndex = 11;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 120);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(90, 13);
            this.label20.TabIndex = 10;
            this.label20.Text = "Unavailable Color";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // defaultShiftColor
            // 
            this.defaultShiftColor.EditValue = System.Drawing.Color.Empty;
            this.defaultShiftColor.Location = new System.Drawing.Point(123, 13);
            this.defaultShiftColor.Name = "defaultShiftColor";
            this.defaultShiftColor.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.defaultShiftColor.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.defaultShiftColor.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.defaultShiftColor.Size = new System.Drawing.Size(96, 23);
            this.defaultShiftColor.TabIndex = 9;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 94);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(111, 13);
            this.label19.TabIndex = 8;
            this.label19.Text = "Default Time Off Color";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 68);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(88, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "Default Job Color";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 42);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(99, 13);
            this.label17.TabIndex = 4;
            this.label17.Text = "Default Break Color";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(92, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Default Shift Color";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ShadowSchedule);
            this.groupBox1.Controls.Add(this.ShadowEventType);
            this.groupBox1.Controls.Add(this.ShadowStartEndTime);
            this.groupBox1.Controls.Add(this.ShadowType);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.UnavailableNotes);
            this.groupBox1.Controls.Add(this.TimeOffNotes);
            this.groupBox1.Controls.Add(this.BreakNotes);
            this.groupBox1.Controls.Add(this.JobNotes);
            this.groupBox1.Controls.Add(this.ShiftNotes);
            this.groupBox1.Controls.Add(this.UnavailableStartEndTime);
            this.groupBox1.Controls.Add(this.TimeOffStartEndTime);
            this.groupBox1.Controls.Add(this.BreakStartEndTime);
            this.groupBox1.Controls.Add(this.JobStartEndTime);
            this.groupBox1.Controls.Add(this.ShiftStartEndTime);
            this.groupBox1.Controls.Add(this.TimeOffEventType);
            this.groupBox1.Controls.Add(this.BreakEventType);
            this.groupBox1.Controls.Add(this.JobEventType);
            this.groupBox1.Controls.Add(this.ShiftEventType);
            this.groupBox1.Controls.Add(this.UnavailableType);
            this.groupBox1.Controls.Add(this.TimeOffType);
            this.groupBox1.Controls.Add(this.BreakType);
            this.groupBox1.Controls.Add(this.JobType);
            this.groupBox1.Controls.Add(this.ShiftType);
            this.groupBox1.Controls.Add(this.UnavailableRecurring);
            this.groupBox1.Controls.Add(this.TimeOffRecurring);
            this.groupBox1.Controls.Add(this.ShiftRecurring);
            this.groupBox1.Controls.Add(this.ShiftSchedule);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Location = new System.Drawing.Point(8, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 135);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tooltip Display";
            // 
            // ShadowSchedule
            // 
            this.ShadowSchedule.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShadowSchedule.Location = new System.Drawing.Point(83, 113);
            this.ShadowSchedule.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShadowSchedule.Name = "ShadowSchedule";
            this.ShadowSchedule.Size = new System.Drawing.Size(78, 16);
            this.ShadowSchedule.TabIndex = 69;
            // 
            // ShadowEventType
            // 
            this.ShadowEventType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShadowEventType.Location = new System.Drawing.Point(272, 112);
            this.ShadowEventType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShadowEventType.Name = "ShadowEventType";
            this.ShadowEventType.Size = new System.Drawing.Size(57, 16);
            this.ShadowEventType.TabIndex = 68;
            // 
            // ShadowStartEndTime
            // 
            this.ShadowStartEndTime.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShadowStartEndTime.Location = new System.Drawing.Point(338, 112);
            this.ShadowStartEndTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ShadowStartEndTime.Name = "ShadowStartEndTime";
            this.ShadowStartEndTime.Size = new System.Drawing.Size(76, 16);
            this.ShadowStartEndTime.TabIndex = 67;
            // 
            // ShadowType
            // 
            this.ShadowType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShadowType.Location = new System.Drawing.Point(235, 112);
            this.ShadowType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ShadowType.Name = "ShadowType";
            this.ShadowType.Size = new System.Drawing.Size(28, 16);
            this.ShadowType.TabIndex = 65;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 113);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(46, 13);
            this.label15.TabIndex = 62;
            this.label15.Text = "Shadow";
            // 
            // UnavailableNotes
            // 
            this.UnavailableNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.UnavailableNotes.Location = new System.Drawing.Point(423, 96);
            this.UnavailableNotes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UnavailableNotes.Name = "UnavailableNotes";
            this.UnavailableNotes.Size = new System.Drawing.Size(60, 16);
            this.UnavailableNotes.TabIndex = 61;
            // 
            // TimeOffNotes
            // 
            this.TimeOffNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimeOffNotes.Location = new System.Drawing.Point(423, 80);
            this.TimeOffNotes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.TimeOffNotes.Name = "TimeOffNotes";
            this.TimeOffNotes.Size = new System.Drawing.Size(60, 16);
            this.TimeOffNotes.TabIndex = 60;
            // 
            // BreakNotes
            // 
            this.BreakNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BreakNotes.Location = new System.Drawing.Point(423, 64);
            this.BreakNotes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.BreakNotes.Name = "BreakNotes";
            this.BreakNotes.Size = new System.Drawing.Size(60, 16);
            this.BreakNotes.TabIndex = 59;
            // 
            // JobNotes
            // 
            this.JobNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.JobNotes.Location = new System.Drawing.Point(423, 48);
            this.JobNotes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.JobNotes.Name = "JobNotes";
            this.JobNotes.Size = new System.Drawing.Size(60, 16);
            this.JobNotes.TabIndex = 58;
            // 
            // ShiftNotes
            // 
            this.ShiftNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShiftNotes.Location = new System.Drawing.Point(423, 32);
            this.ShiftNotes.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShiftNotes.Name = "ShiftNotes";
            this.ShiftNotes.Size = new System.Drawing.Size(60, 16);
            this.ShiftNotes.TabIndex = 57;
            // 
            // UnavailableStartEndTime
            // 
            this.UnavailableStartEndTime.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.UnavailableStartEndTime.Location = new System.Drawing.Point(338, 96);
            this.UnavailableStartEndTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UnavailableStartEndTime.Name = "UnavailableStartEndTime";
            this.UnavailableStartEndTime.Size = new System.Drawing.Size(76, 16);
            this.UnavailableStartEndTime.TabIndex = 56;
            // 
            // TimeOffStartEndTime
            // 
            this.TimeOffStartEndTime.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimeOffStartEndTime.Location = new System.Drawing.Point(338, 80);
            this.TimeOffStartEndTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.TimeOffStartEndTime.Name = "TimeOffStartEndTime";
            this.TimeOffStartEndTime.Size = new System.Drawing.Size(76, 16);
            this.TimeOffStartEndTime.TabIndex = 55;
            // 
            // BreakStartEndTime
            // 
            this.BreakStartEndTime.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BreakStartEndTime.Location = new System.Drawing.Point(338, 64);
            this.BreakStartEndTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.BreakStartEndTime.Name = "BreakStartEndTime";
            this.BreakStartEndTime.Size = new System.Drawing.Size(76, 16);
            this.BreakStartEndTime.TabIndex = 54;
            // 
            // JobStartEndTime
            // 
            this.JobStartEndTime.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.JobStartEndTime.Location = new System.Drawing.Point(338, 48);
            this.JobStartEndTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.JobStartEndTime.Name = "JobStartEndTime";
            this.JobStartEndTime.Size = new System.Drawing.Size(76, 16);
            this.JobStartEndTime.TabIndex = 53;
            // 
            // ShiftStartEndTime
            // 
            this.ShiftStartEndTime.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShiftStartEndTime.Location = new System.Drawing.Point(338, 32);
            this.ShiftStartEndTime.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShiftStartEndTime.Name = "ShiftStartEndTime";
            this.ShiftStartEndTime.Size = new System.Drawing.Size(76, 16);
            this.ShiftStartEndTime.TabIndex = 52;
            // 
            // TimeOffEventType
            // 
            this.TimeOffEventType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimeOffEventType.Location = new System.Drawing.Point(272, 80);
            this.TimeOffEventType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.TimeOffEventType.Name = "TimeOffEventType";
            this.TimeOffEventType.Size = new System.Drawing.Size(57, 16);
            this.TimeOffEventType.TabIndex = 50;
            // 
            // BreakEventType
            // 
            this.BreakEventType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BreakEventType.Location = new System.Drawing.Point(272, 64);
            this.BreakEventType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.BreakEventType.Name = "BreakEventType";
            this.BreakEventType.Size = new System.Drawing.Size(57, 16);
            this.BreakEventType.TabIndex = 49;
            // 
            // JobEventType
            // 
            this.JobEventType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.JobEventType.Location = new System.Drawing.Point(272, 48);
            this.JobEventType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.JobEventType.Name = "JobEventType";
            this.JobEventType.Size = new System.Drawing.Size(57, 16);
            this.JobEventType.TabIndex = 48;
            // 
            // ShiftEventType
            // 
            this.ShiftEventType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShiftEventType.Location = new System.Drawing.Point(272, 32);
            this.ShiftEventType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShiftEventType.Name = "ShiftEventType";
            this.ShiftEventType.Size = new System.Drawing.Size(57, 16);
            this.ShiftEventType.TabIndex = 47;
            // 
            // UnavailableType
            // 
            this.UnavailableType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.UnavailableType.Location = new System.Drawing.Point(235, 96);
            this.UnavailableType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UnavailableType.Name = "UnavailableType";
            this.UnavailableType.Size = new System.Drawing.Size(28, 16);
            this.UnavailableType.TabIndex = 46;
            // 
            // TimeOffType
            // 
            this.TimeOffType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimeOffType.Location = new System.Drawing.Point(235, 80);
            this.TimeOffType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.TimeOffType.Name = "TimeOffType";
            this.TimeOffType.Size = new System.Drawing.Size(28, 16);
            this.TimeOffType.TabIndex = 45;
            // 
            // BreakType
            // 
            this.BreakType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BreakType.Location = new System.Drawing.Point(235, 64);
            this.BreakType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.BreakType.Name = "BreakType";
            this.BreakType.Size = new System.Drawing.Size(28, 16);
            this.BreakType.TabIndex = 44;
            // 
            // JobType
            // 
            this.JobType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.JobType.Location = new System.Drawing.Point(235, 48);
            this.JobType.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.JobType.Name = "JobType";
            this.JobType.Size = new System.Drawing.Size(28, 16);
            this.JobType.TabIndex = 43;
            // 
            // ShiftType
            // 
            this.ShiftType.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShiftType.Location = new System.Drawing.Point(235, 32);
            this.ShiftType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShiftType.Name = "ShiftType";
            this.ShiftType.Size = new System.Drawing.Size(28, 16);
            this.ShiftType.TabIndex = 42;
            // 
            // UnavailableRecurring
            // 
            this.UnavailableRecurring.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.UnavailableRecurring.Location = new System.Drawing.Point(170, 96);
            this.UnavailableRecurring.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UnavailableRecurring.Name = "UnavailableRecurring";
            this.UnavailableRecurring.Size = new System.Drawing.Size(56, 16);
            this.UnavailableRecurring.TabIndex = 41;
            // 
            // TimeOffRecurring
            // 
            this.TimeOffRecurring.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimeOffRecurring.Location = new System.Drawing.Point(170, 80);
            this.TimeOffRecurring.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.TimeOffRecurring.Name = "TimeOffRecurring";
            this.TimeOffRecurring.Size = new System.Drawing.Size(56, 16);
            this.TimeOffRecurring.TabIndex = 40;
            // 
            // ShiftRecurring
            // 
            this.ShiftRecurring.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShiftRecurring.Location = new System.Drawing.Point(170, 32);
            this.ShiftRecurring.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShiftRecurring.Name = "ShiftRecurring";
            this.ShiftRecurring.Size = new System.Drawing.Size(56, 16);
            this.ShiftRecurring.TabIndex = 37;
            // 
            // ShiftSchedule
            // 
            this.ShiftSchedule.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ShiftSchedule.Location = new System.Drawing.Point(83, 32);
            this.ShiftSchedule.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ShiftSchedule.Name = "ShiftSchedule";
            this.ShiftSchedule.Size = new System.Drawing.Size(78, 16);
            this.ShiftSchedule.TabIndex = 32;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(420, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 13);
            this.label13.TabIndex = 31;
            this.label13.Text = "Event notes";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(335, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(75, 13);
            this.label12.TabIndex = 30;
            this.label12.Text = "Start/End time";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(269, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "Type name";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(232, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 28;
            this.label9.Text = "Type";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(167, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Is recurring";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Unavailable";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Time-Off";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Breaks";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Jobs";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 33);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Shift";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(80, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(81, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Schedule name";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.TimebarUnavailableTypeNotes);
            this.groupBox17.Controls.Add(this.TimebarTimeOffTypeNotes);
            this.groupBox17.Controls.Add(this.TimebarShiftTypeNotes);
            this.groupBox17.Controls.Add(this.TimebarUnavailableTypeName);
            this.groupBox17.Controls.Add(this.TimebarTimeOffTypeName);
            this.groupBox17.Controls.Add(this.TimebarShiftTypeName);
            this.groupBox17.Controls.Add(this.TimebarUnavailableIcon);
            this.groupBox17.Controls.Add(this.TimebarTimeOffIcon);
            this.groupBox17.Controls.Add(this.TimebarShiftIcon);
            this.groupBox17.Controls.Add(this.label66);
            this.groupBox17.Controls.Add(this.label65);
            this.groupBox17.Controls.Add(this.label62);
            this.groupBox17.Controls.Add(this.label60);
            this.groupBox17.Controls.Add(this.label59);
            this.groupBox17.Controls.Add(this.label2);
            this.groupBox17.Location = new System.Drawing.Point(8, 6);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(252, 152);
            this.groupBox17.TabIndex = 6;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Timebar Content";
            // 
            // TimebarUnavailableTypeNotes
            // 
            this.TimebarUnavailableTypeNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarUnavailableTypeNotes.Location = new System.Drawing.Point(185, 94);
            this.TimebarUnavailableTypeNotes.Name = "TimebarUnavailableTypeNotes";
            this.TimebarUnavailableTypeNotes.Size = new System.Drawing.Size(57, 24);
            this.TimebarUnavailableTypeNotes.TabIndex = 27;
            this.TimebarUnavailableTypeNotes.UseVisualStyleBackColor = true;
            // 
            // TimebarTimeOffTypeNotes
            // 
            this.TimebarTimeOffTypeNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarTimeOffTypeNotes.Location = new System.Drawing.Point(185, 60);
            this.TimebarTimeOffTypeNotes.Name = "TimebarTimeOffTypeNotes";
            this.TimebarTimeOffTypeNotes.Size = new System.Drawing.Size(57, 24);
            this.TimebarTimeOffTypeNotes.TabIndex = 26;
            this.TimebarTimeOffTypeNotes.UseVisualStyleBackColor = true;
            // 
            // TimebarShiftTypeNotes
            // 
            this.TimebarShiftTypeNotes.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarShiftTypeNotes.Location = new System.Drawing.Point(185, 27);
            this.TimebarShiftTypeNotes.Name = "TimebarShiftTypeNotes";
            this.TimebarShiftTypeNotes.Size = new System.Drawing.Size(57, 24);
            this.TimebarShiftTypeNotes.TabIndex = 23;
            this.TimebarShiftTypeNotes.UseVisualStyleBackColor = true;
            // 
            // TimebarUnavailableTypeName
            // 
            this.TimebarUnavailableTypeName.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarUnavailableTypeName.Location = new System.Drawing.Point(117, 94);
            this.TimebarUnavailableTypeName.Name = "TimebarUnavailableTypeName";
            this.TimebarUnavailableTypeName.Size = new System.Drawing.Size(59, 24);
            this.TimebarUnavailableTypeName.TabIndex = 22;
            this.TimebarUnavailableTypeName.UseVisualStyleBackColor = true;
            // 
            // TimebarTimeOffTypeName
            // 
            this.TimebarTimeOffTypeName.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarTimeOffTypeName.Location = new System.Drawing.Point(117, 60);
            this.TimebarTimeOffTypeName.Name = "TimebarTimeOffTypeName";
            this.TimebarTimeOffTypeName.Size = new System.Drawing.Size(59, 24);
            this.TimebarTimeOffTypeName.TabIndex = 21;
            this.TimebarTimeOffTypeName.UseVisualStyleBackColor = true;
            // 
            // TimebarShiftTypeName
            // 
            this.TimebarShiftTypeName.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarShiftTypeName.Location = new System.Drawing.Point(117, 27);
            this.TimebarShiftTypeName.Name = "TimebarShiftTypeName";
            this.TimebarShiftTypeName.Size = new System.Drawing.Size(59, 24);
            this.TimebarShiftTypeName.TabIndex = 18;
            this.TimebarShiftTypeName.UseVisualStyleBackColor = true;
            // 
            // TimebarUnavailableIcon
            // 
            this.TimebarUnavailableIcon.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarUnavailableIcon.Location = new System.Drawing.Point(86, 94);
            this.TimebarUnavailableIcon.Name = "TimebarUnavailableIcon";
            this.TimebarUnavailableIcon.Size = new System.Drawing.Size(25, 24);
            this.TimebarUnavailableIcon.TabIndex = 17;
            this.TimebarUnavailableIcon.UseVisualStyleBackColor = true;
            // 
            // TimebarTimeOffIcon
            // 
            this.TimebarTimeOffIcon.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarTimeOffIcon.Location = new System.Drawing.Point(86, 60);
            this.TimebarTimeOffIcon.Name = "TimebarTimeOffIcon";
            this.TimebarTimeOffIcon.Size = new System.Drawing.Size(25, 24);
            this.TimebarTimeOffIcon.TabIndex = 16;
            this.TimebarTimeOffIcon.UseVisualStyleBackColor = true;
            // 
            // TimebarShiftIcon
            // 
            this.TimebarShiftIcon.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TimebarShiftIcon.Location = new System.Drawing.Point(86, 27);
            this.TimebarShiftIcon.Name = "TimebarShiftIcon";
            this.TimebarShiftIcon.Size = new System.Drawing.Size(25, 24);
            this.TimebarShiftIcon.TabIndex = 13;
            this.TimebarShiftIcon.UseVisualStyleBackColor = true;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(6, 99);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(63, 13);
            this.label66.TabIndex = 12;
            this.label66.Text = "Unavailable";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(8, 65);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(47, 13);
            this.label65.TabIndex = 10;
            this.label65.Text = "Time Off";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(8, 32);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(28, 13);
            this.label62.TabIndex = 4;
            this.label62.Text = "Shift";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(80, 13);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(28, 13);
            this.label60.TabIndex = 2;
            this.label60.Text = "Icon";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(182, 13);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(60, 13);
            this.label59.TabIndex = 1;
            this.label59.Text = "Type notes";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(114, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Type name";
            // 
            // warningsPreferencesTab
            // 
            this.warningsPreferencesTab.Controls.Add(this.groupBox10);
            this.warningsPreferencesTab.Controls.Add(this.groupBox8);
            this.warningsPreferencesTab.Controls.Add(this.groupBox6);
            this.warningsPreferencesTab.Controls.Add(this.groupBox3);
            this.warningsPreferencesTab.Controls.Add(this.m_groupBoxAgentWarnings);
            this.warningsPreferencesTab.Controls.Add(this.groupBox5);
            this.warningsPreferencesTab.Controls.Add(this.groupBox7);
            this.warningsPreferencesTab.Controls.Add(this.BreakWarningsBox);
            this.warningsPreferencesTab.Controls.Add(this.ShiftWarningsBox);
            this.warningsPreferencesTab.Controls.Add(this.groupBox15);
            this.warningsPreferencesTab.Location = new System.Drawing.Point(4, 22);
            this.warningsPreferencesTab.Name = "warningsPreferencesTab";
            this.warningsPreferencesTab.Size = new System.Drawing.Size(539, 373);
            this.warningsPreferencesTab.TabIndex = 2;
            this.warningsPreferencesTab.Text = "Warnings";
            this.warningsPreferencesTab.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.ChangingTimeEventsInThePast);
            this.groupBox10.Location = new System.Drawing.Point(8, 316);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(258, 42);
            this.groupBox10.TabIndex = 18;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Re-summarize Warnings";
            // 
            // ChangingTimeEventsInThePast
            // 
            this.ChangingTimeEventsInThePast.AutoSize = true;
            this.ChangingTimeEventsInThePast.Location = new System.Drawing.Point(6, 19);
            this.ChangingTimeEventsInThePast.Name = "ChangingTimeEventsInThePast";
            this.ChangingTimeEventsInThePast.Size = new System.Drawing.Size(180, 17);
            this.ChangingTimeEventsInThePast.TabIndex = 0;
            this.ChangingTimeEventsInThePast.Text = "Changing time events in the past";
            this.ChangingTimeEventsInThePast.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.ShiftCausesOvertime);
            this.groupBox8.Location = new System.Drawing.Point(8, 271);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(258, 38);
            this.groupBox8.TabIndex = 17;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Overtime Warnings";
            // 
            // ShiftCausesOvertime
            // 
            this.ShiftCausesOvertime.AutoSize = true;
            this.ShiftCausesOvertime.Location = new System.Drawing.Point(6, 16);
            this.ShiftCausesOvertime.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ShiftCausesOvertime.Name = "ShiftCausesOvertime";
            this.ShiftCausesOvertime.Size = new System.Drawing.Size(191, 17);
            this.ShiftCausesOvertime.TabIndex = 1;
            this.ShiftCausesOvertime.Text = "Scheduled shift will cause overtime";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.AcceptingScheduleBuilder);
            this.groupBox6.Location = new System.Drawing.Point(272, 276);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(258, 38);
            this.groupBox6.TabIndex = 16;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Schedule Builder Warnings";
            // 
            // AcceptingScheduleBuilder
            // 
            this.AcceptingScheduleBuilder.AutoSize = true;
            this.AcceptingScheduleBuilder.Location = new System.Drawing.Point(6, 16);
            this.AcceptingScheduleBuilder.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.AcceptingScheduleBuilder.Name = "AcceptingScheduleBuilder";
            this.AcceptingScheduleBuilder.Size = new System.Drawing.Size(180, 17);
            this.AcceptingScheduleBuilder.TabIndex = 0;
            this.AcceptingScheduleBuilder.Text = "Accepting a generated schedule";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ExceedsYearlyMaximumWorkHours);
            this.groupBox3.Controls.Add(this.BelowYearlyMinimumWorkHours);
            this.groupBox3.Controls.Add(this.WithinMinimumTimeBetweenShifts);
            this.groupBox3.Controls.Add(this.SchedOutsideAvailability);
            this.groupBox3.Controls.Add(this.BelowWeeklyMinimumWorkHours);
            this.groupBox3.Controls.Add(this.ExceedsWeeklyMaximumWorkHours);
            this.groupBox3.Controls.Add(this.BelowDailyMinimumWorkHours);
            this.groupBox3.Controls.Add(this.ExceedsDailyMaximumWorkHours);
            this.groupBox3.Location = new System.Drawing.Point(272, 97);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(258, 173);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Employee Scheduling Warnings";
            // 
            // ExceedsYearlyMaximumWorkHours
            // 
            this.ExceedsYearlyMaximumWorkHours.AutoSize = true;
            this.ExceedsYearlyMaximumWorkHours.Location = new System.Drawing.Point(6, 102);
            this.ExceedsYearlyMaximumWorkHours.Name = "ExceedsYearlyMaximumWorkHours";
            this.ExceedsYearlyMaximumWorkHours.Size = new System.Drawing.Size(206, 17);
            this.ExceedsYearlyMaximumWorkHours.TabIndex = 8;
            this.ExceedsYearlyMaximumWorkHours.Text = "Exceeds Yearly Maximum Work Hours";
            this.ExceedsYearlyMaximumWorkHours.UseVisualStyleBackColor = true;
            // 
            // BelowYearlyMinimumWorkHours
            // 
            this.BelowYearlyMinimumWorkHours.AutoSize = true;
            this.BelowYearlyMinimumWorkHours.Location = new System.Drawing.Point(6, 85);
            this.BelowYearlyMinimumWorkHours.Name = "BelowYearlyMinimumWorkHours";
            this.BelowYearlyMinimumWorkHours.Size = new System.Drawing.Size(191, 17);
            this.BelowYearlyMinimumWorkHours.TabIndex = 7;
            this.BelowYearlyMinimumWorkHours.Text = "Below Yearly Minimum Work Hours";
            this.BelowYearlyMinimumWorkHours.UseVisualStyleBackColor = true;
            // 
            // WithinMinimumTimeBetweenShifts
            // 
            this.WithinMinimumTimeBetweenShifts.AutoSize = true;
            this.WithinMinimumTimeBetweenShifts.Location = new System.Drawing.Point(6, 122);
            this.WithinMinimumTimeBetweenShifts.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.WithinMinimumTimeBetweenShifts.Name = "WithinMinimumTimeBetweenShifts";
            this.WithinMinimumTimeBetweenShifts.Size = new System.Drawing.Size(200, 17);
            this.WithinMinimumTimeBetweenShifts.TabIndex = 4;
            this.WithinMinimumTimeBetweenShifts.Text = "Within Minimum Time Between Shifts";
            // 
            // SchedOutsideAvailability
            // 
            this.SchedOutsideAvailability.AutoSize = true;
            this.SchedOutsideAvailability.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.1F);
            this.SchedOutsideAvailability.Location = new System.Drawing.Point(6, 140);
            this.SchedOutsideAvailability.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.SchedOutsideAvailability.Name = "SchedOutsideAvailability";
            this.SchedOutsideAvailability.Size = new System.Drawing.Size(222, 17);
            this.SchedOutsideAvailability.TabIndex = 2;
            this.SchedOutsideAvailability.Text = "Scheduling outside employee\'s availability";
            // 
            // BelowWeeklyMinimumWorkHours
            // 
            this.BelowWeeklyMinimumWorkHours.AutoSize = true;
            this.BelowWeeklyMinimumWorkHours.Location = new System.Drawing.Point(6, 50);
            this.BelowWeeklyMinimumWorkHours.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BelowWeeklyMinimumWorkHours.Name = "BelowWeeklyMinimumWorkHours";
            this.BelowWeeklyMinimumWorkHours.Size = new System.Drawing.Size(198, 17);
            this.BelowWeeklyMinimumWorkHours.TabIndex = 6;
            this.BelowWeeklyMinimumWorkHours.Text = "Below Weekly Minimum Work Hours";
            // 
            // ExceedsWeeklyMaximumWorkHours
            // 
            this.ExceedsWeeklyMaximumWorkHours.AutoSize = true;
            this.ExceedsWeeklyMaximumWorkHours.Location = new System.Drawing.Point(6, 67);
            this.ExceedsWeeklyMaximumWorkHours.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ExceedsWeeklyMaximumWorkHours.Name = "ExceedsWeeklyMaximumWorkHours";
            this.ExceedsWeeklyMaximumWorkHours.Size = new System.Drawing.Size(213, 17);
            this.ExceedsWeeklyMaximumWorkHours.TabIndex = 5;
            this.ExceedsWeeklyMaximumWorkHours.Text = "Exceeds Weekly Maximum Work Hours";
            // 
            // BelowDailyMinimumWorkHours
            // 
            this.BelowDailyMinimumWorkHours.AutoSize = true;
            this.BelowDailyMinimumWorkHours.Location = new System.Drawing.Point(6, 16);
            this.BelowDailyMinimumWorkHours.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BelowDailyMinimumWorkHours.Name = "BelowDailyMinimumWorkHours";
            this.BelowDailyMinimumWorkHours.Size = new System.Drawing.Size(185, 17);
            this.BelowDailyMinimumWorkHours.TabIndex = 4;
            this.BelowDailyMinimumWorkHours.Text = "Below Daily Minimum Work Hours";
            // 
            // ExceedsDailyMaximumWorkHours
            // 
            this.ExceedsDailyMaximumWorkHours.AutoSize = true;
            this.ExceedsDailyMaximumWorkHours.Location = new System.Drawing.Point(6, 33);
            this.ExceedsDailyMaximumWorkHours.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ExceedsDailyMaximumWorkHours.Name = "ExceedsDailyMaximumWorkHours";
            this.ExceedsDailyMaximumWorkHours.Size = new System.Drawing.Size(200, 17);
            this.ExceedsDailyMaximumWorkHours.TabIndex = 3;
            this.ExceedsDailyMaximumWorkHours.Text = "Exceeds Daily Maximum Work Hours";
            // 
            // m_groupBoxAgentWarnings
            // 
            this.m_groupBoxAgentWarnings.Controls.Add(this.RemovingEmployeeFromSchedule);
            this.m_groupBoxAgentWarnings.Location = new System.Drawing.Point(272, 320);
            this.m_groupBoxAgentWarnings.Name = "m_groupBoxAgentWarnings";
            this.m_groupBoxAgentWarnings.Size = new System.Drawing.Size(258, 38);
            this.m_groupBoxAgentWarnings.TabIndex = 14;
            this.m_groupBoxAgentWarnings.TabStop = false;
            this.m_groupBoxAgentWarnings.Text = "Employee Selection Warnings";
            // 
            // RemovingEmployeeFromSchedule
            // 
            this.RemovingEmployeeFromSchedule.AutoSize = true;
            this.RemovingEmployeeFromSchedule.Location = new System.Drawing.Point(6, 16);
            this.RemovingEmployeeFromSchedule.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.RemovingEmployeeFromSchedule.Name = "RemovingEmployeeFromSchedule";
            this.RemovingEmployeeFromSchedule.Size = new System.Drawing.Size(215, 17);
            this.RemovingEmployeeFromSchedule.TabIndex = 0;
            this.RemovingEmployeeFromSchedule.Text = "Removing an employee from a schedule";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.NoRequiredSkills);
            this.groupBox5.Location = new System.Drawing.Point(8, 227);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(258, 38);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Job Warnings";
            // 
            // NoRequiredSkills
            // 
            this.NoRequiredSkills.AutoSize = true;
            this.NoRequiredSkills.Location = new System.Drawing.Point(6, 16);
            this.NoRequiredSkills.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.NoRequiredSkills.Name = "NoRequiredSkills";
            this.NoRequiredSkills.Size = new System.Drawing.Size(209, 17);
            this.NoRequiredSkills.TabIndex = 1;
            this.NoRequiredSkills.Text = "Employee does not have required skills";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.ViolatesLOS);
            this.groupBox7.Controls.Add(this.LessMinimumLimit);
            this.groupBox7.Controls.Add(this.ExceedsMaximumLimit);
            this.groupBox7.Controls.Add(this.ExceedsAnnualTotal);
            this.groupBox7.Location = new System.Drawing.Point(272, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(258, 88);
            this.groupBox7.TabIndex = 10;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Time Off Warnings";
            // 
            // ViolatesLOS
            // 
            this.ViolatesLOS.AutoSize = true;
            this.ViolatesLOS.Location = new System.Drawing.Point(6, 16);
            this.ViolatesLOS.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ViolatesLOS.Name = "ViolatesLOS";
            this.ViolatesLOS.Size = new System.Drawing.Size(216, 17);
            this.ViolatesLOS.TabIndex = 0;
            this.ViolatesLOS.Text = "Violates Length of Service Qualifications";
            // 
            // LessMinimumLimit
            // 
            this.LessMinimumLimit.AutoSize = true;
            this.LessMinimumLimit.Location = new System.Drawing.Point(6, 50);
            this.LessMinimumLimit.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LessMinimumLimit.Name = "LessMinimumLimit";
            this.LessMinimumLimit.Size = new System.Drawing.Size(196, 17);
            this.LessMinimumLimit.TabIndex = 3;
            this.LessMinimumLimit.Text = "Less than Minimum Scheduling Limit";
            // 
            // ExceedsMaximumLimit
            // 
            this.ExceedsMaximumLimit.AutoSize = true;
            this.ExceedsMaximumLimit.Location = new System.Drawing.Point(6, 67);
            this.ExceedsMaximumLimit.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ExceedsMaximumLimit.Name = "ExceedsMaximumLimit";
            this.ExceedsMaximumLimit.Size = new System.Drawing.Size(194, 17);
            this.ExceedsMaximumLimit.TabIndex = 2;
            this.ExceedsMaximumLimit.Text = "Exceeds Maximum Scheduling Limit";
            // 
            // ExceedsAnnualTotal
            // 
            this.ExceedsAnnualTotal.AutoSize = true;
            this.ExceedsAnnualTotal.Location = new System.Drawing.Point(6, 33);
            this.ExceedsAnnualTotal.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ExceedsAnnualTotal.Name = "ExceedsAnnualTotal";
            this.ExceedsAnnualTotal.Size = new System.Drawing.Size(138, 17);
            this.ExceedsAnnualTotal.TabIndex = 1;
            this.ExceedsAnnualTotal.Text = "Exceeds accrued hours";
            // 
            // BreakWarningsBox
            // 
            this.BreakWarningsBox.Controls.Add(this.EndTimeViolation);
            this.BreakWarningsBox.Controls.Add(this.StartTimeViolation);
            this.BreakWarningsBox.Controls.Add(this.HourQualify);
            this.BreakWarningsBox.Location = new System.Drawing.Point(8, 149);
            this.BreakWarningsBox.Name = "BreakWarningsBox";
            this.BreakWarningsBox.Size = new System.Drawing.Size(258, 72);
            this.BreakWarningsBox.TabIndex = 13;
            this.BreakWarningsBox.TabStop = false;
            this.BreakWarningsBox.Text = "Break Warnings";
            // 
            // EndTimeViolation
            // 
            this.EndTimeViolation.AutoSize = true;
            this.EndTimeViolation.Location = new System.Drawing.Point(6, 50);
            this.EndTimeViolation.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.EndTimeViolation.Name = "EndTimeViolation";
            this.EndTimeViolation.Size = new System.Drawing.Size(154, 17);
            this.EndTimeViolation.TabIndex = 2;
            this.EndTimeViolation.Text = "Ending after latest end time";
            // 
            // StartTimeViolation
            // 
            this.StartTimeViolation.AutoSize = true;
            this.StartTimeViolation.Location = new System.Drawing.Point(6, 33);
            this.StartTimeViolation.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.StartTimeViolation.Name = "StartTimeViolation";
            this.StartTimeViolation.Size = new System.Drawing.Size(176, 17);
            this.StartTimeViolation.TabIndex = 1;
            this.StartTimeViolation.Text = "Starting before earliest start time";
            // 
            // HourQualify
            // 
            this.HourQualify.AutoSize = true;
            this.HourQualify.Location = new System.Drawing.Point(6, 16);
            this.HourQualify.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.HourQualify.Name = "HourQualify";
            this.HourQualify.Size = new System.Drawing.Size(167, 17);
            this.HourQualify.TabIndex = 0;
            this.HourQualify.Text = "Below hours worked to qualify";
            // 
            // ShiftWarningsBox
            // 
            this.ShiftWarningsBox.Controls.Add(this.OutsideMinMaxStart);
            this.ShiftWarningsBox.Controls.Add(this.BelowMinimumHours);
            this.ShiftWarningsBox.Controls.Add(this.ExceedsMaximumHours);
            this.ShiftWarningsBox.Location = new System.Drawing.Point(8, 67);
            this.ShiftWarningsBox.Name = "ShiftWarningsBox";
            this.ShiftWarningsBox.Size = new System.Drawing.Size(258, 73);
            this.ShiftWarningsBox.TabIndex = 12;
            this.ShiftWarningsBox.TabStop = false;
            this.ShiftWarningsBox.Text = "Shift Warnings";
            // 
            // OutsideMinMaxStart
            // 
            this.OutsideMinMaxStart.AutoSize = true;
            this.OutsideMinMaxStart.Location = new System.Drawing.Point(6, 50);
            this.OutsideMinMaxStart.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.OutsideMinMaxStart.Name = "OutsideMinMaxStart";
            this.OutsideMinMaxStart.Size = new System.Drawing.Size(194, 17);
            this.OutsideMinMaxStart.TabIndex = 3;
            this.OutsideMinMaxStart.Text = "Start time outside of specified range";
            // 
            // BelowMinimumHours
            // 
            this.BelowMinimumHours.AutoSize = true;
            this.BelowMinimumHours.Location = new System.Drawing.Point(6, 16);
            this.BelowMinimumHours.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BelowMinimumHours.Name = "BelowMinimumHours";
            this.BelowMinimumHours.Size = new System.Drawing.Size(127, 17);
            this.BelowMinimumHours.TabIndex = 1;
            this.BelowMinimumHours.Text = "Below minimum hours";
            // 
            // ExceedsMaximumHours
            // 
            this.ExceedsMaximumHours.AutoSize = true;
            this.ExceedsMaximumHours.Location = new System.Drawing.Point(6, 33);
            this.ExceedsMaximumHours.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ExceedsMaximumHours.Name = "ExceedsMaximumHours";
            this.ExceedsMaximumHours.Size = new System.Drawing.Size(142, 17);
            this.ExceedsMaximumHours.TabIndex = 0;
            this.ExceedsMaximumHours.Text = "Exceeds maximum hours";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.SchedOutsideBusinessHours);
            this.groupBox15.Controls.Add(this.SchedOnHoliday);
            this.groupBox15.Location = new System.Drawing.Point(8, 3);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(258, 58);
            this.groupBox15.TabIndex = 9;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Schedule Warnings";
            // 
            // SchedOutsideBusinessHours
            // 
            this.SchedOutsideBusinessHours.AutoSize = true;
            this.SchedOutsideBusinessHours.Location = new System.Drawing.Point(6, 33);
            this.SchedOutsideBusinessHours.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.SchedOutsideBusinessHours.Name = "SchedOutsideBusinessHours";
            this.SchedOutsideBusinessHours.Size = new System.Drawing.Size(215, 17);
            this.SchedOutsideBusinessHours.TabIndex = 1;
            this.SchedOutsideBusinessHours.Text = "Scheduling work outside business hours";
            // 
            // SchedOnHoliday
            // 
            this.SchedOnHoliday.AutoSize = true;
            this.SchedOnHoliday.Location = new System.Drawing.Point(6, 16);
            this.SchedOnHoliday.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.SchedOnHoliday.Name = "SchedOnHoliday";
            this.SchedOnHoliday.Size = new System.Drawing.Size(207, 17);
            this.SchedOnHoliday.TabIndex = 0;
            this.SchedOnHoliday.Text = "Scheduling work on company holidays";
            // 
            // UserPreferencesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(545, 436);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.buttonCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "UserPreferencesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User preferences";
            this.tabControl1.ResumeLayout(false);
            this.generalPreferencesTab.ResumeLayout(false);
            this.businessHoursGroupBox.ResumeLayout(false);
            this.businessHoursGroupBox.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.displayPreferencesTab.ResumeLayout(false);
            this.TimebarDisplayBox.ResumeLayout(false);
            this.TimebarDisplayBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unavailableColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultTimeOffColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultJobColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBreakColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultShiftColor.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.warningsPreferencesTab.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.m_groupBoxAgentWarnings.ResumeLayout(false);
            this.m_groupBoxAgentWarnings.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.BreakWarningsBox.ResumeLayout(false);
            this.BreakWarningsBox.PerformLayout();
            this.ShiftWarningsBox.ResumeLayout(false);
            this.ShiftWarningsBox.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Class Variables

        /// <summary>
        /// Has DialogResult.Cancel and no click handler, so pressing it closes the dialog without
        /// saving anything.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// The only button wired to code; its handler saves every preference and then calls
        /// UndoManager.Reset.
        /// </summary>
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage displayPreferencesTab;
        private System.Windows.Forms.TabPage warningsPreferencesTab;

        /// <summary>
        /// Grid of nine checkboxes (three rows by three flags) for timebar content, encoded as the
        /// TimebarContent byte masks.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Grid of tooltip-flag checkboxes for six event kinds. Each row is encoded as a separate
        /// TimebarToolTipData byte mask.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Shadow-row tooltip flag; together with its three shadow siblings it forms the
        /// Display_TimebarTooltip_Shadow mask.
        /// </summary>
        private System.Windows.Forms.CheckBox ShadowStartEndTime;
        private System.Windows.Forms.CheckBox ShadowSchedule;
        private System.Windows.Forms.CheckBox ShadowType;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox UnavailableNotes;
        private System.Windows.Forms.CheckBox TimeOffNotes;
        private System.Windows.Forms.CheckBox BreakNotes;
        private System.Windows.Forms.CheckBox JobNotes;
        private System.Windows.Forms.CheckBox ShiftNotes;
        private System.Windows.Forms.CheckBox UnavailableStartEndTime;
        private System.Windows.Forms.CheckBox TimeOffStartEndTime;
        private System.Windows.Forms.CheckBox BreakStartEndTime;
        private System.Windows.Forms.CheckBox JobStartEndTime;
        private System.Windows.Forms.CheckBox ShiftStartEndTime;
        private System.Windows.Forms.CheckBox TimeOffEventType;
        private System.Windows.Forms.CheckBox BreakEventType;
        private System.Windows.Forms.CheckBox JobEventType;
        private System.Windows.Forms.CheckBox ShiftEventType;
        private System.Windows.Forms.CheckBox UnavailableType;
        private System.Windows.Forms.CheckBox TimeOffType;
        private System.Windows.Forms.CheckBox BreakType;
        private System.Windows.Forms.CheckBox JobType;
        private System.Windows.Forms.CheckBox ShiftType;
        private System.Windows.Forms.CheckBox UnavailableRecurring;
        private System.Windows.Forms.CheckBox TimeOffRecurring;
        private System.Windows.Forms.CheckBox ShiftRecurring;
        private System.Windows.Forms.CheckBox ShiftSchedule;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox TimebarDisplayBox;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Colour editor whose Color is stored as the ARGB integer text under
        /// Display_DefaultColor_Shift.
        /// </summary>
        private DevExpress.XtraEditors.ColorEdit defaultShiftColor;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Colour editor stored under Display_DefaultColor_Unavailable, with the same ARGB text
        /// encoding as the other colour editors.
        /// </summary>
        private DevExpress.XtraEditors.ColorEdit unavailableColor;
        private DevExpress.XtraEditors.ColorEdit defaultTimeOffColor;
        private DevExpress.XtraEditors.ColorEdit defaultJobColor;
        private DevExpress.XtraEditors.ColorEdit defaultBreakColor;
        private System.Windows.Forms.TabPage generalPreferencesTab;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Stored as "True"/"False" under General_WarningsAsLimits.
        /// </summary>
        private System.Windows.Forms.CheckBox WarningsAsLimits;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Drop-down list with four fixed items (5, 15, 30, 60 minutes). Only its SelectedIndex is
        /// stored, so reordering the items changes the meaning of every saved value.
        /// </summary>
        private System.Windows.Forms.ComboBox SnapToGridIntervals;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Two items (12 and 24 hours). Its SelectedIndex, 0 or 1, is what gets stored.
        /// </summary>
        private System.Windows.Forms.ComboBox TimeHourFormat;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox ShiftCausesOvertime;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox AcceptingScheduleBuilder;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox BelowWeeklyMinimumWorkHours;
        private System.Windows.Forms.CheckBox ExceedsWeeklyMaximumWorkHours;
        private System.Windows.Forms.CheckBox BelowDailyMinimumWorkHours;
        private System.Windows.Forms.CheckBox ExceedsDailyMaximumWorkHours;
        private System.Windows.Forms.GroupBox m_groupBoxAgentWarnings;
        private System.Windows.Forms.CheckBox RemovingEmployeeFromSchedule;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox NoRequiredSkills;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox ViolatesLOS;
        private System.Windows.Forms.CheckBox LessMinimumLimit;
        private System.Windows.Forms.CheckBox ExceedsMaximumLimit;
        private System.Windows.Forms.CheckBox ExceedsAnnualTotal;
        private System.Windows.Forms.GroupBox BreakWarningsBox;
        private System.Windows.Forms.CheckBox EndTimeViolation;
        private System.Windows.Forms.CheckBox StartTimeViolation;
        private System.Windows.Forms.CheckBox HourQualify;
        private System.Windows.Forms.GroupBox ShiftWarningsBox;
        private System.Windows.Forms.CheckBox WithinMinimumTimeBetweenShifts;
        private System.Windows.Forms.CheckBox OutsideMinMaxStart;
        private System.Windows.Forms.CheckBox BelowMinimumHours;
        private System.Windows.Forms.CheckBox ExceedsMaximumHours;

        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.CheckBox SchedOutsideAvailability;
        private System.Windows.Forms.CheckBox SchedOutsideBusinessHours;
        private System.Windows.Forms.CheckBox SchedOnHoliday;


        private System.Windows.Forms.CheckBox TimebarTimeOffTypeName;
        private System.Windows.Forms.CheckBox TimebarShiftTypeName;
        private System.Windows.Forms.CheckBox TimebarUnavailableIcon;
        private System.Windows.Forms.CheckBox TimebarTimeOffIcon;
        /// <summary>
        /// Icon flag for shift timebars; combined with TimebarShiftTypeName and
        /// TimebarShiftTypeNotes into one byte.
        /// </summary>
        private System.Windows.Forms.CheckBox TimebarShiftIcon;
        private System.Windows.Forms.CheckBox TimebarUnavailableTypeNotes;
        private System.Windows.Forms.CheckBox TimebarTimeOffTypeNotes;
        private System.Windows.Forms.CheckBox TimebarShiftTypeNotes;
        private System.Windows.Forms.GroupBox groupBox9;
        /// <summary>
        /// Designer default is checked, but the stored General_ConfirmDialogCancel value replaces
        /// it on load.
        /// </summary>
        private System.Windows.Forms.CheckBox confirmCancelDialog;
        private System.Windows.Forms.GroupBox businessHoursGroupBox;
        /// <summary>
        /// Designer default is checked, but the stored General_DisplayBusinessHours value replaces
        /// it on load.
        /// </summary>
        private System.Windows.Forms.CheckBox displayBusinessHoursCheckBox;
        private System.Windows.Forms.CheckBox TimebarUnavailableTypeName;
        private System.Windows.Forms.GroupBox groupBox10;
        /// <summary>
        /// Bound to Warning_PastTimeEventChanged, loaded and saved as its own row.
        /// </summary>
        private System.Windows.Forms.CheckBox ChangingTimeEventsInThePast;
        private System.Windows.Forms.CheckBox ExceedsYearlyMaximumWorkHours;
        private System.Windows.Forms.CheckBox BelowYearlyMinimumWorkHours;
        /// <summary>
        /// Event-type flag for the shadow row; it sets the Type bit of the shadow tooltip mask.
        /// </summary>
        private System.Windows.Forms.CheckBox ShadowEventType;

        #endregion
    }
}

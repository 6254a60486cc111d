/*
 * Event handlers for the overtime, salary, availability, carry-over and time-off sections of a
 * page that edits every employee in DataSourceContainer.DataSource at once. Each handler changes
 * the employees' child collections or fields, raises that employee's matching changed
 * notification, and then moves or redraws the list box items. Items whose IsPartial flag is set
 * are drawn in grey by the owner-draw handlers. Many handlers check BindingSuspended first, so
 * that control changes made while binding is suspended leave the employees and the default values
 * untouched. Availability is handled as offsets from the start of the week in whole days plus a
 * time of day, and it is stored one calendar day per entry.
 */
using jaltaRen.Application.Data;
using jaltaRen.Configuration.BusinessObjects.CCS;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;

namespace YourSiteExplorer.Pages
{
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {
        #region Events

        #region Overtime

        /// <summary>
        /// Gives each employee every overtime type in mFullOvertimeList that they lack, and then
        /// moves every available list item into the assigned list.
        /// </summary>
        private void OnAssignAllOvertimeButtonClick(object sender, EventArgs e)
        {
            foreach (Employee employee in DataSourceContainer.DataSource)
            {
                foreach (Overtime overtime in mFullOvertimeList.Cast<Overtime>())
                {
                    // Types are matched by ID, so an employee who already has a type keeps their
                    // own entry and never gets a duplicate.
                    if (employee.AssignedOvertime.Find(overtimeItem => overtimeItem.ID == overtime.ID) == null)
                    {
                        // Each employee gets a separate clone. Marking it as a dirty child tells
                        // Csla to treat it as a new child of that employee, to be saved with the
                        // parent.
                        Overtime newEmployeeOvertime = overtime.Clone();
                        employee.AssignedOvertime.Add(newEmployeeOvertime);
                        newEmployeeOvertime.MarkAsChild();
                        newEmployeeOvertime.MarkDirty();
                    }
                }

                // Raised once per employee after all of that employee's additions, not once per
                // added type.
                employee.FireOvertimeChanged();
            }

            // The loop runs backwards because items are removed from the list while it is indexed.
            for (int overtimeItemIndex = availableOvertimeListBox.Items.Count - 1; overtimeItemIndex >= 0; overtimeItemIndex--)
            {
                TypeData selectedOvertime = (TypeData)availableOvertimeListBox.Items[overtimeItemIndex];
                availableOvertimeListBox.Items.Remove(selectedOvertime);
                // An item can already be in the assigned list when only some of the employees held
                // it. Every employee now holds it, so the flag is cleared and the list is
                // repainted instead of adding a second copy.
                if (assignedOvertimeListBox.Items.Contains(selectedOvertime))
                {
                    selectedOvertime.IsPartial = false;
                    assignedOvertimeListBox.Invalidate();
                    continue;
                }

                assignedOvertimeListBox.Items.Add(selectedOvertime);
            }
        }

        /// <summary>
        /// Mirror of the assign-all handler: it removes every overtime type in mFullOvertimeList
        /// from each employee, then moves all assigned items back to the available list.
        /// </summary>
        private void OnUnassignAllOvertimeButtonClick(object sender, EventArgs e)
        {
            foreach (Employee employee in DataSourceContainer.DataSource)
            {
                foreach (Overtime overtime in mFullOvertimeList.Cast<Overtime>())
                {
                    // The employee's own instance is looked up by ID, because the items in
                    // mFullOvertimeList are not the objects held in AssignedOvertime.
                    Overtime employeeOvertime = employee.AssignedOvertime.Find(overtimeItem => overtimeItem.ID == overtime.ID);
                    if (employeeOvertime != null)
                    {
                        employee.AssignedOvertime.Remove(employeeOvertime);
                    }
                }

                employee.FireOvertimeChanged();
            }

            for (int assignedOvertimeItemIndex = assignedOvertimeListBox.Items.Count - 1; assignedOvertimeItemIndex >= 0; assignedOvertimeItemIndex--)
            {
                TypeData assignedOvertime = (TypeData)assignedOvertimeListBox.Items[assignedOvertimeItemIndex];
                assignedOvertimeListBox.Items.Remove(assignedOvertime);
                // A type held by only some employees may sit in both lists. It stops being partial
                // here instead of being added twice.
                if (availableOvertimeListBox.Items.Contains(assignedOvertime))
                {
                    assignedOvertime.IsPartial = false;
                    availableOvertimeListBox.Invalidate();
                    continue;
                }

                availableOvertimeListBox.Items.Add(assignedOvertime);
            }
        }

        #endregion

        #region Salary

        /// <summary>
        /// On switching to hourly, the hourly rate is taken from the yearly figure when both yearly
        /// pay and weekly hours are set. Otherwise both boxes get defaults that agree with each
        /// other: 20 per hour × 40 hours × 52 weeks = 41600.
        /// </summary>
        private void OnHourlyCheckedChanged(object sender, EventArgs e)
        {
            if (!BindingSuspended)
            {
                if (hourlySalaryRadioButton.Checked)
                {
                    if (yearlySalaryNumericUpDown.Value > 0M && typicalWeeklyHoursTimeSpanEditControl.Value != TimeSpan.MinValue)
                    {
                        hourlySalaryNumericUpDown.Value = CalculatePayPerHour(yearlySalaryNumericUpDown.Value);
                    }
                    else
                    {
                        hourlySalaryNumericUpDown.Value = 20M;
                        yearlySalaryNumericUpDown.Value = 41600M;
                    }
                }
            }
        }

        /// <summary>
        /// On switching to yearly, weekly hours of zero or less (which includes the
        /// TimeSpan.MinValue "no value" marker) become 40, so that the annual calculation has hours
        /// to multiply by.
        /// </summary>
        private void OnSalaryRadioButtonsCheckedChanged(object sender, EventArgs e)
        {
            if (!BindingSuspended)
            {
                if (yearlySalaryRadioButton.Checked)
                {
                    if (typicalWeeklyHoursTimeSpanEditControl.Value <= TimeSpan.Zero)
                    {
                        typicalWeeklyHoursTimeSpanEditControl.Value = TimeSpan.FromHours(40);
                    }

                    if (hourlySalaryNumericUpDown.Value > 0M)
                    {
                        // For example, 25 per hour with 40 weekly hours gives 25 × 40 × 52 =
                        // 52000.
                        yearlySalaryNumericUpDown.Value = CalculateAnnualSalary(hourlySalaryNumericUpDown.Value);
                    }
                    else
                    {
                        yearlySalaryNumericUpDown.Value = 41600M;
                    }
                }
            }
        }

        /// <summary>
        /// Yearly pay is divided by weekly hours and then by 52 weeks. For example, 52000 over 40
        /// hours gives 52000 / 40 / 52 = 25. Without positive hours it falls back to the default
        /// rate of 20 rather than dividing by zero.
        /// </summary>
        private decimal CalculatePayPerHour(decimal yearlyPay)
        {
            if (typicalWeeklyHoursTimeSpanEditControl.Value > TimeSpan.Zero)
            {
                return (yearlyPay / (decimal)typicalWeeklyHoursTimeSpanEditControl.Value.TotalHours) / 52;
            }

            return 20M;
        }

        /// <summary>
        /// The result is hourly pay × weekly hours × 52. Zero hours passes the check and gives 0,
        /// and negative hours (such as TimeSpan.MinValue) return 0.
        /// </summary>
        private decimal CalculateAnnualSalary(decimal hourlyPay)
        {
            if (typicalWeeklyHoursTimeSpanEditControl.Value >= TimeSpan.Zero)
            {
                return (hourlyPay * (decimal)typicalWeeklyHoursTimeSpanEditControl.Value.TotalHours) * 52;
            }

            return 0M;
        }

        /// <summary>
        /// A yearly value of 0 is shown as empty through the control's IsNull. A positive value
        /// with weekly hours set recomputes the hourly rate, so the two boxes stay in step while
        /// the user types.
        /// </summary>
        private void OnYearlySalaryNumericUpDownValueChanged(object sender, EventArgs e)
        {
            if (yearlySalaryNumericUpDown.Value == 0M)
            {
                yearlySalaryNumericUpDown.IsNull = true;
            }

            if (yearlySalaryNumericUpDown.Value > 0M && typicalWeeklyHoursTimeSpanEditControl.Value != TimeSpan.MinValue)
            {
                hourlySalaryNumericUpDown.Value = CalculatePayPerHour(yearlySalaryNumericUpDown.Value);
            }
        }

        private void OnTypicalWeeklyHoursTimeSpanEditControlValueChanged(object sender, EventArgs e)
        {
            // TimeSpan.MinValue is the "no hours entered" value that the clear button writes, so
            // the control shows it as empty.
            if (typicalWeeklyHoursTimeSpanEditControl.Value == TimeSpan.MinValue)
            {
                typicalWeeklyHoursTimeSpanEditControl.IsNull = true;
            }
        }

        private void OnClearSalaryButtonClick(object sender, EventArgs e)
        {
            // Clearing resets the combo selection, both salary boxes and the weekly hours
            // together. Employees are only changed when binding is active.
            payPeriodComboBox.SelectedIndex = -1;
            hourlySalaryNumericUpDown.Value = 0M;
            yearlySalaryNumericUpDown.Value = 0M;
            typicalWeeklyHoursTimeSpanEditControl.Value = TimeSpan.MinValue;

            // Reset the pay period to null
            if (!BindingSuspended)
            {
                foreach (Employee employee in DataSourceContainer.DataSource)
                {
                    employee.PayPeriod = (byte)255;
                }
            }
        }

        #endregion

        #region Availability

        private void OnUseAvailabilityCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Indeterminate (mixed across the edited employees) enables the editing controls but
            // sets no defaults. Only a real Checked state picks part-day and enables the time
            // pickers.
            if (useAvailabilityCheckBox.CheckState == CheckState.Checked || useAvailabilityCheckBox.CheckState == CheckState.Indeterminate)
            {
                newAvailabilityWorkDayComboBox.Enabled = true;
                partDayRadioButton.Enabled = true;
                fullDayRadioButton.Enabled = true;
                addNewAvailabilityButton.Enabled = true;
                availabilityListBox.Enabled = true;

                if (!BindingSuspended && useAvailabilityCheckBox.CheckState == CheckState.Checked)
                {
                    partDayRadioButton.Checked = true;
                    newAvailabilityStartTimeDateTimePicker.Enabled = true;
                    newAvailabilityEndTimeDateTimePicker.Enabled = true;
                }

                return;
            }

            // Unchecking disables every availability control and clears the displayed list. When
            // binding is active it also erases all assigned availability from every edited
            // employee.
            if (useAvailabilityCheckBox.CheckState == CheckState.Unchecked)
            {
                newAvailabilityWorkDayComboBox.Enabled = false;
                partDayRadioButton.Enabled = false;
                partDayRadioButton.Checked = false;
                newAvailabilityStartTimeDateTimePicker.Enabled = false;
                newAvailabilityEndTimeDateTimePicker.Enabled = false;
                fullDayRadioButton.Enabled = false;
                fullDayRadioButton.Checked = false;
                addNewAvailabilityButton.Enabled = false;
                availabilityListBox.Items.Clear();
                availabilityListBox.Enabled = false;
                removeAvailabilityButton.Enabled = false;

                if (!BindingSuspended)
                {
                    foreach (Employee employee in DataSourceContainer.DataSource)
                    {
                        employee.AssignedAvailability.Clear();
                        employee.FireAvailabilityChanged();
                    }
                }
            }
        }

        /// <summary>
        /// The time pickers are only usable for part-day entries. Outside binding they reset to a
        /// default window of 9:00 to 17:00, and only the time of day of these dates is ever read.
        /// </summary>
        private void OnPartDayRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            newAvailabilityStartTimeDateTimePicker.Enabled = partDayRadioButton.Checked;
            newAvailabilityEndTimeDateTimePicker.Enabled = partDayRadioButton.Checked;

            if (!BindingSuspended)
            {
                newAvailabilityStartTimeDateTimePicker.Value = new DateTime(2000, 1, 1, 9, 0, 0);
                newAvailabilityEndTimeDateTimePicker.Value = new DateTime(2000, 1, 1, 17, 0, 0);
            }
        }

        /// <summary>
        /// Builds the new range as an offset from the start of the week: the day index from the
        /// combo, in whole days, plus the time of day. Each employee's overlapping entries are
        /// merged into this range, and the result is written back as one Availability per calendar
        /// day.
        /// </summary>
        private void OnAddNewAvailabilityButtonClick(object sender, EventArgs e)
        {
            TimeSpan newAvailabilityStartTime, newAvailabilityEndTime;
            TimeSpan newAvailabilityOverMidnightWrapAround = TimeSpan.Zero;
            if (partDayRadioButton.Checked)
            {
                newAvailabilityStartTime = TimeSpan.FromDays(newAvailabilityWorkDayComboBox.SelectedIndex) + newAvailabilityStartTimeDateTimePicker.Value.TimeOfDay;
                // An end time earlier than the start time means the range ends on the next day.
                // For example, day 6 from 22:00 to 02:00 gives a start of 6d22h and an end of
                // 7d2h.
                byte dayIncrement = newAvailabilityStartTimeDateTimePicker.Value.TimeOfDay > newAvailabilityEndTimeDateTimePicker.Value.TimeOfDay ? (byte)1 : (byte)0;
                newAvailabilityEndTime = TimeSpan.FromDays(newAvailabilityWorkDayComboBox.SelectedIndex + dayIncrement) + newAvailabilityEndTimeDateTimePicker.Value.TimeOfDay;
                // When the end goes past the end of the week, the overflow is kept as a wrap
                // offset from the start of the week. In the example above it is 2h, which can
                // overlap early hours of day 0.
                if (newAvailabilityEndTime > TimeSpan.FromDays(7))
                {
                    newAvailabilityOverMidnightWrapAround = newAvailabilityEndTime - TimeSpan.FromDays(7);
                }
            }
            else
            {
                // A full day runs from midnight of the chosen day to midnight of the next day. Day
                // 2 gives 2d to 3d.
                newAvailabilityStartTime = TimeSpan.FromDays(newAvailabilityWorkDayComboBox.SelectedIndex);
                newAvailabilityEndTime = TimeSpan.FromDays(newAvailabilityWorkDayComboBox.SelectedIndex + 1);
            }

            // The displayed list is checked once for any entry that the new range touches.
            // Touching means the entry starts inside the range, the range starts inside the entry,
            // or the wrapped overflow reaches the entry's start. An entry whose start is not
            // before its end is treated as ending on the next day.
            bool overlappedExistingAvailability = availabilityListBox.Items.Cast<AvailabilityData>().Select(availabilityData => availabilityData.Availability).Select(availability => new { availability, computedStartTime = TimeSpan.FromDays((byte)availability.DayOfWeek).Add(availability.StartTimeOfDay) })
                .Select(a => new { a, computedEndTime = TimeSpan.FromDays((byte)a.availability.DayOfWeek + (a.availability.StartTimeOfDay >= a.availability.EndTimeOfDay ? 1 : 0)).Add(a.availability.EndTimeOfDay) })
                .Where(a => (newAvailabilityStartTime <= a.a.computedStartTime && newAvailabilityEndTime >= a.a.computedStartTime)
                    || (a.a.computedStartTime <= newAvailabilityStartTime && a.computedEndTime >= newAvailabilityStartTime)
                    || (newAvailabilityOverMidnightWrapAround != TimeSpan.Zero && newAvailabilityOverMidnightWrapAround >= a.a.computedStartTime)).Select(a => a.a.computedStartTime).Any();
      
            foreach (Employee employee in DataSourceContainer.DataSource)
            {
                // Per-employee copies, because the merge below widens them differently for each
                // employee's own entries.
                TimeSpan availabilityStartTime = newAvailabilityStartTime;
                TimeSpan availabilityEndTime = newAvailabilityEndTime;
                TimeSpan overMidnightWrapAround = newAvailabilityOverMidnightWrapAround;

                // If the new availability can't overlap an existing availability, skip this step.
                if (overlappedExistingAvailability)
                {
                    // This code removes any present availabilities that overlap the new availability. It will be replaced with new
                    // entries that line up and should have no gaps.
                    for (int currentAvailabilityIndex = employee.AssignedAvailability.Count - 1; currentAvailabilityIndex >= 0; currentAvailabilityIndex--)
                    {
                        // The loop runs backwards because matching entries are removed while
                        // indexing. Each match widens the working range, so later comparisons use
                        // the merged bounds.
                        Availability currentAvailability = employee.AssignedAvailability[currentAvailabilityIndex];
                        TimeSpan computedStartTime = TimeSpan.FromDays((byte)currentAvailability.DayOfWeek).Add(currentAvailability.StartTimeOfDay);
                        TimeSpan computedEndTime = TimeSpan.FromDays((byte)currentAvailability.DayOfWeek + (currentAvailability.StartTimeOfDay > currentAvailability.EndTimeOfDay ? 1 : 0)).Add(currentAvailability.EndTimeOfDay);
                        // An existing entry starting inside the range is absorbed, and the end
                        // grows to the later of the two ends.
                        if (availabilityStartTime <= computedStartTime && availabilityEndTime >= computedStartTime)
                        {
                            employee.AssignedAvailability.Remove(currentAvailability);
                            // A range whose end equals the midnight of its own start day has zero
                            // length from midnight. In that case the end moves to the following
                            // midnight so the whole day is covered.
                            if (availabilityEndTime.Equals(TimeSpan.FromDays(availabilityStartTime.Days)) || computedEndTime.Equals(TimeSpan.FromDays(computedStartTime.Days)))
                            {
                                availabilityEndTime = TimeSpan.FromDays(availabilityEndTime.Days + 1);
                            }

                            availabilityEndTime = availabilityEndTime > computedEndTime ? availabilityEndTime : computedEndTime;
                        }
                        else if (computedStartTime <= availabilityStartTime && computedEndTime >= availabilityStartTime)
                        {
                            employee.AssignedAvailability.Remove(currentAvailability);
                            availabilityStartTime = computedStartTime;
                            availabilityEndTime = availabilityEndTime > computedEndTime ? availabilityEndTime : computedEndTime;
                        }
                        else if (overMidnightWrapAround != TimeSpan.Zero && overMidnightWrapAround >= computedStartTime)
                        {
                            employee.AssignedAvailability.Remove(currentAvailability);
                            overMidnightWrapAround = computedEndTime;
                        }
                    }

                    // A positive overflow is turned back into an end past day 7, so the splitting
                    // loop continues into the next week's days. The modulo below maps those days
                    // back onto week days.
                    if (overMidnightWrapAround > TimeSpan.Zero)
                    {
                        // Handle synthesized availability wrapping over midnight.
                        availabilityEndTime = overMidnightWrapAround + TimeSpan.FromDays(7);
                    }
                }

                // The range is split at each midnight. Example: 6d22h to 7d2h gives day 6 from
                // 22:00 to 24:00, then day 0 from 0:00 to 2:00.
                for (; availabilityStartTime <= availabilityEndTime; availabilityStartTime = TimeSpan.FromDays(availabilityStartTime.Days + 1))
                {
                    bool singleDayAdd = availabilityStartTime.Days == availabilityEndTime.Days;
                    Availability newAvailability = Availability.New();
                    newAvailability.EmployeeID = employee.ID;
                    newAvailability.DayOfWeek = (DayOfWeek)(availabilityStartTime.Days % 7);
                    newAvailability.StartTimeOfDay = availabilityStartTime.Subtract(TimeSpan.FromDays(availabilityStartTime.Days));
                    // Entries that do not end on their start day end at one full day (24h), which
                    // is how a full day is stored.
                    newAvailability.EndTimeOfDay = singleDayAdd ? availabilityEndTime.Subtract(TimeSpan.FromDays(availabilityStartTime.Days)) : TimeSpan.FromDays(1);
                    employee.AssignedAvailability.Add(newAvailability);
                    newAvailability.MarkAsChild();
                    newAvailability.MarkDirty();

                    // The loop stops on the end's own day, or when the end falls exactly on the
                    // next midnight. Without this, a full-day range such as 2d to 3d would add an
                    // empty entry for day 3.
                    if (singleDayAdd || TimeSpan.FromDays(availabilityStartTime.Days + 1) == availabilityEndTime)
                    {
                        // We're in the last iteration, all done adding for this employee.
                        break;
                    }
                }

                employee.FireAvailabilityChanged();
            }

            // Update our displayed availability list.
            FillAvailabilityList();
            // The list is rebuilt and nothing is selected, so removal stays off until a new
            // selection is made.
            removeAvailabilityButton.Enabled = false;
        }

        /// <summary>
        /// Owner-draw for availability items: partial items are grey (lighter when selected), and
        /// the others use the normal fore colour.
        /// </summary>
        private void OnAvailabilityListBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if (e.Index > -1)
            {
                AvailabilityData availability = (AvailabilityData)availabilityListBox.Items[e.Index];
                Color textColor;
                if (availability.IsPartial)
                {
                    textColor = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Color.LightGray : Color.Gray;
                }
                else
                {
                    textColor = e.ForeColor;
                }

                using (SolidBrush brush = new SolidBrush(textColor))
                {
                    // The time values are added to DateTime.MinValue only so they can be formatted
                    // as short times. A stored 24h end becomes midnight of the next day, so it
                    // shows as a midnight time.
                    string stringMessage = string.Format("{0} - {1} to {2}", availability.DayOfWeek, (DateTime.MinValue.Add(availability.TimeOfDay)).ToShortTimeString(), (DateTime.MinValue.Add(availability.Availability.EndTimeOfDay)).ToShortTimeString());
                    e.Graphics.DrawString(stringMessage, Font, brush, e.Bounds);
                }
            }
        }

        private void OnAvailabilityListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            removeAvailabilityButton.Enabled = availabilityListBox.SelectedItems.Count > 0;
        }

        private void OnRemoveAvailabilityButtonClick(object sender, EventArgs e)
        {
            // Each employee's entry is matched by day of week and start time, and only the first
            // match is removed. Employees without a match are left unchanged.
            AvailabilityData availabilityData = ((AvailabilityData)availabilityListBox.SelectedItem);
            foreach (Employee employee in DataSourceContainer.DataSource)
            {
                Availability employeeAvailability = employee.AssignedAvailability.Find(availability => availability.DayOfWeek == availabilityData.DayOfWeek && availability.StartTimeOfDay == availabilityData.TimeOfDay);
                if (employeeAvailability != null)
                {
                    employee.AssignedAvailability.Remove(employeeAvailability);
                    employee.FireAvailabilityChanged();
                }
            }

            availabilityListBox.Items.Remove(availabilityData);
        }

        #endregion

        #region Carry Over

        private void OnFixedDateAsCarryOverDateRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // The date editor is usable only for a fixed carry-over date. Choosing that option
            // outside binding sets the editor to the current date and time.
            otherDateForCarryOverDateDateEdit.Enabled = fixedDateAsCarryOverDateRadioButton.Checked;
            if (!BindingSuspended && fixedDateAsCarryOverDateRadioButton.Checked)
            {
                otherDateForCarryOverDateDateEdit.Value = DateTime.Now;
            }
        }

        #endregion

        #region Time Off

        /// <summary>
        /// Same colouring rules as the availability list, drawing only the type's name.
        /// </summary>
        private void OnAvailableTimeOffListBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if (e.Index > -1)
            {
                TypeData timeOff = (TypeData)availableTimeOffListBox.Items[e.Index];
                Color textColor;
                if (timeOff.IsPartial)
                {
                    textColor = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Color.LightGray : Color.Gray;
                }
                else
                {
                    textColor = e.ForeColor;
                }

                using (SolidBrush brush = new SolidBrush(textColor))
                {
                    e.Graphics.DrawString(timeOff.Name, Font, brush, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Identical to the available time-off drawing, but reading from the assigned list.
        /// </summary>
        private void OnAssignedTimeOffListBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if (e.Index > -1)
            {
                TypeData timeOff = (TypeData)assignedTimeOffListBox.Items[e.Index];
                Color textColor;
                if (timeOff.IsPartial)
                {
                    textColor = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? Color.LightGray : Color.Gray;
                }
                else
                {
                    textColor = e.ForeColor;
                }

                using (SolidBrush brush = new SolidBrush(textColor))
                {
                    e.Graphics.DrawString(timeOff.Name, Font, brush, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Every selected time-off type is given to each employee who lacks it, and the list items
        /// are moved afterwards.
        /// </summary>
        private void OnAssignTimeOffButtonClick(object sender, EventArgs e)
        {
            // For some reason this method is being re-entered during the loop so we must make a
            // list of the items moved first, then finish moving after.
            List<TypeData> successfulTimeOff = new List<TypeData>();
            foreach (TypeData timeOffTypeData in availableTimeOffListBox.SelectedItems)
            {
                foreach (object dataSource in DataSourceContainer.DataSource)
                {
                    Employee employee = (Employee)dataSource;
                    // Employees are matched on TimeOffTypeID, so an existing assignment is never
                    // duplicated.
                    if (employee.AssignedTimeOff.Find(employeeTimeOff => employeeTimeOff.TimeOffTypeID == timeOffTypeData.ID) == null)
                    {
                        // The type's name is copied from the full list entry. The accrual and
                        // carry-over overrides start at TimeSpan.MinValue and 0.
                        TimeOff timeOffType = mFullTimeOffList.Find(timeOff => timeOff.ID == timeOffTypeData.ID);
                        EmployeeTimeOff newTimeOff = EmployeeTimeOff.New();
                        newTimeOff.EmployeeID = employee.ID;
                        newTimeOff.TimeOffTypeID = timeOffType.ID;
                        newTimeOff.Name = timeOffType.Name;
                        newTimeOff.FixedAnnualAccrualAmountOverride = TimeSpan.MinValue;
                        newTimeOff.PercentAccrualAmountOverride = 0;
                        newTimeOff.CarryOverAmountOverride = TimeSpan.MinValue;
                        employee.AssignedTimeOff.Add(newTimeOff);
                        newTimeOff.MarkAsChild();
                        newTimeOff.MarkDirty();
                        // The changed notification is raised for each addition, inside the loop.
                        employee.FireTimeOffChanged();
                    }
                }

                // Now add it to the success zone.
                successfulTimeOff.Add(timeOffTypeData);
            }

            // Now add all successful items to the other listbox.
            foreach (TypeData successful in successfulTimeOff)
            {
                // As with overtime, an item already in the assigned list (held by only some
                // employees) is cleared of its partial flag and repainted instead of being added
                // again.
                availableTimeOffListBox.Items.Remove(successful);
                if (assignedTimeOffListBox.Items.Contains(successful))
                {
                    successful.IsPartial = false;
                    assignedTimeOffListBox.Invalidate();
                    continue;
                }

                assignedTimeOffListBox.Items.Add(successful);
            }
        }

        #endregion

        #endregion
    }
}

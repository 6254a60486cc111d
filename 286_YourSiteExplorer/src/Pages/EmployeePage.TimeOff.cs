/*
 * Edits the time-off types assigned to every employee in DataSourceContainer.DataSource at once,
 * with one list box of assigned types and one of available types. The assign-all, unassign and
 * unassign-all buttons add or remove EmployeeTimeOff relations on each employee and then move the
 * TypeData items between the two lists. Selecting an assigned type folds each override across all
 * employees into one tri-state check box and one value, showing Indeterminate or an empty editor
 * when employees differ. The check box and editor handlers then write back to the matching
 * relation on every employee, but only while BindingSuspended is false. TimeSpan.MinValue and 0.0
 * act as "no override" markers throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.EnterpriseServices.Client;
using YourSiteExplorer;

namespace YourSiteExplorer.Pages {
	public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
	{
		#region Time Off
		/// <summary>
		/// Removes each selected type's relation from every employee that has it, and raises
		/// FireTimeOffChanged only on employees that actually changed. The types are collected
		/// first, and the assigned list is only changed after the loop, so SelectedItems is not
		/// altered while it is being enumerated.
		/// </summary>
		void OnUnassignTimeOffButtonClick(object sender, EventArgs e)
		{
			List<TypeData> removedTimeOffTypes = new List<TypeData>();
			foreach (TypeData timeOffTypeData in assignedTimeOffListBox.SelectedItems)
			{
				foreach (Employee employeeItem in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffItem => employeeTimeOffItem.TimeOffTypeID == timeOffTypeData.ID);
					if (relation != null)
					{
						employeeItem.AssignedTimeOff.Remove(relation);
						employeeItem.FireTimeOffChanged();
					}
				}
				removedTimeOffTypes.Add(timeOffTypeData);

			}

			foreach (TypeData timeOffTypeData in removedTimeOffTypes)
			{
				this.assignedTimeOffListBox.Items.Remove(timeOffTypeData);
				// A type found in both lists is one flagged IsPartial. Once it is removed from
				// every employee, the flag is cleared and the list repainted instead of adding a
				// duplicate item.
				if (this.availableTimeOffListBox.Items.Contains(timeOffTypeData))
				{
					timeOffTypeData.IsPartial = false;
					this.availableTimeOffListBox.Invalidate();
				}
				else
				{
					this.availableTimeOffListBox.Items.Add(timeOffTypeData);
				}
			}
		}

		/// <summary>
		/// Gives every employee a relation for every type in mFullTimeOffList, skipping types the
		/// employee already has, so existing relations and their overrides are kept.
		/// </summary>
		void OnAssignAllTimeOffButtonClick(object sender, EventArgs e)
		{
			foreach (Employee employeeItem in DataSourceContainer.DataSource)
			{
				// The query casts each element of mFullTimeOffList to TimeOff; it selects nothing
				// else.
				foreach (TimeOff timeOffTypeData in (from TimeOff t in mFullTimeOffList select t))
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffItem => employeeTimeOffItem.TimeOffTypeID == timeOffTypeData.ID);
					if (relation == null)
					{
						relation = EmployeeTimeOff.New();
						relation.EmployeeID = employeeItem.ID;
						relation.TimeOffTypeID = timeOffTypeData.ID;
						relation.Name = timeOffTypeData.Name;
						// New relations start with the same markers (MinValue, 0, MinValue) that
						// the selection handler reads as "not overridden", so a new assignment
						// shows all three override boxes unchecked.
						relation.FixedAnnualAccrualAmountOverride = TimeSpan.MinValue;
						relation.PercentAccrualAmountOverride = 0;
						relation.CarryOverAmountOverride = TimeSpan.MinValue;
						employeeItem.AssignedTimeOff.Add(relation);
						relation.MarkAsChild();
						relation.MarkDirty();
					}
				}
				// Raised once per employee, even when every type was already present.
				employeeItem.FireTimeOffChanged();
			}

			// The loop walks backwards because items are removed as it goes. With three items,
			// removing index 0 going forward would shift the old index 1 to 0 and skip it.
			for (int i = this.availableTimeOffListBox.Items.Count - 1; i >= 0; i--)
			{
				TypeData timeOffTypeData = (TypeData)this.availableTimeOffListBox.Items[i];
				this.availableTimeOffListBox.Items.Remove(timeOffTypeData);
				if (this.assignedTimeOffListBox.Items.Contains(timeOffTypeData))
				{
					timeOffTypeData.IsPartial = false;
					this.assignedTimeOffListBox.Invalidate();
				}
				else
				{
					this.assignedTimeOffListBox.Items.Add(timeOffTypeData);
				}
			}
		}

		/// <summary>
		/// Mirror of assign-all: strips every known type from each employee, then moves all
		/// assigned items back to the available list.
		/// </summary>
		void OnUnassignAllTimeOffButtonClick(object sender, EventArgs e)
		{
			foreach (Employee employeeItem in DataSourceContainer.DataSource)
			{
				foreach (TimeOff timeOffTypeData in (from TimeOff t in mFullTimeOffList select t))
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(
						employeeTimeOffItem => employeeTimeOffItem.TimeOffTypeID == timeOffTypeData.ID
					);
					if (relation != null)
					{
						employeeItem.AssignedTimeOff.Remove(relation);
					}
				}
				employeeItem.FireTimeOffChanged();
			}

			for (int i = this.assignedTimeOffListBox.Items.Count - 1; i >= 0; i--)
			{
				TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.Items[i];
				this.assignedTimeOffListBox.Items.Remove(timeOffTypeData);
				if (this.availableTimeOffListBox.Items.Contains(timeOffTypeData))
				{
					timeOffTypeData.IsPartial = false;
					this.availableTimeOffListBox.Invalidate();
				}
				else
				{
					this.availableTimeOffListBox.Items.Add(timeOffTypeData);
				}
			}
		}

		/// <summary>
		/// Refreshes the override controls for the selected assigned type. A fixed annual amount
		/// and a percent of hours worked are mutually exclusive, and every override needs
		/// IsScheduleableAmountLimited.
		/// </summary>
		void OnAssignedTimeOffListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (assignedTimeOffListBox.SelectedIndex > -1)
			{
				TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;
				TimeOff timeOff = mFullTimeOffList.Find(timeOffItem => timeOffItem.ID == timeOffTypeData.ID);

				this.overrideTotalHoursAllowedCheckBox.Enabled = timeOff.IsScheduleableAmountLimited && timeOff.IsFixedAnnualAmount;
				this.overridePercentHoursWorkedCheckBox.Enabled = timeOff.IsScheduleableAmountLimited && !timeOff.IsFixedAnnualAmount;
				this.overrideAllowedCarryOverCheckBox.Enabled = timeOff.IsScheduleableAmountLimited;
				this.availableAsOfDateTimePicker.Enabled = timeOff.IsScheduleableAmountLimited;
				this.overrideHoursAvailabeCheckBox.Enabled = timeOff.IsScheduleableAmountLimited;

				if(timeOff.IsScheduleableAmountLimited)
				{
					// Called directly to refresh the hours-available display for the picker's
					// current date; it does nothing while BindingSuspended is true.
					OnAvailableAsOfDateTimePickerValueChanged(null, EventArgs.Empty);
				}

				// The first employee holding the relation seeds each state and value, and each
				// later one keeps them only if equal. For example, A and B both at 40h give
				// Checked and 40h, but A at 40h with B unset gives Indeterminate and MinValue.
				// Employees without the relation are skipped and do not clear isFirstEmployee.
				bool isFirstEmployee = true;
				CheckState overrideTotalHoursAllowedValue = CheckState.Indeterminate;
				TimeSpan overrideTotalHoursAllowedTimeSpanvalue = TimeSpan.MinValue;

				CheckState overridePercentHoursWorkedValue = CheckState.Indeterminate;
				double overridePercentHoursWorkedValueDoubleValue = Double.MinValue;

				CheckState overrideAllowedCarryOverValue = CheckState.Indeterminate;
				TimeSpan overrideAllowedCarryOverValueTimeSpanValue = TimeSpan.MinValue;
				foreach (Employee employeeItem in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
					if (relation != null)
					{
						CheckState localOverrideTotalHoursAllowedValue = ((relation.FixedAnnualAccrualAmountOverride == TimeSpan.MinValue) ? CheckState.Unchecked : CheckState.Checked);
						if (localOverrideTotalHoursAllowedValue == overrideTotalHoursAllowedValue || isFirstEmployee)
						{
							overrideTotalHoursAllowedValue = localOverrideTotalHoursAllowedValue;
						}
						else
						{
							overrideTotalHoursAllowedValue = CheckState.Indeterminate;
						}

						// Once the combined state is not Checked, the value is reset to MinValue
						// so the editor shows empty. After the state becomes Indeterminate it
						// stays so, because no local state equals Indeterminate.
						if (overrideTotalHoursAllowedValue == CheckState.Checked)
						{
							TimeSpan localOverrideTotalHoursAllowedValueTimeSpanValue = relation.FixedAnnualAccrualAmountOverride;
							if (localOverrideTotalHoursAllowedValueTimeSpanValue == overrideTotalHoursAllowedTimeSpanvalue || isFirstEmployee)
							{
								overrideTotalHoursAllowedTimeSpanvalue = localOverrideTotalHoursAllowedValueTimeSpanValue;
							}
							else
							{
								overrideTotalHoursAllowedTimeSpanvalue = TimeSpan.MinValue;
							}
						}
						else
						{
							overrideTotalHoursAllowedTimeSpanvalue = TimeSpan.MinValue;
						}

						// Percent uses 0.0 (compared with EqualsTolerance) as its marker instead
						// of MinValue. Differing percents become Double.MinValue, while an
						// unchecked or mixed state resets to 0.
						CheckState localOverridePercentHoursWorkedValue = (EqualsTolerance(relation.PercentAccrualAmountOverride, 0.0) ? CheckState.Unchecked : CheckState.Checked);
						if (localOverridePercentHoursWorkedValue == overridePercentHoursWorkedValue || isFirstEmployee)
						{
							overridePercentHoursWorkedValue = localOverridePercentHoursWorkedValue;
						}
						else
						{
							overridePercentHoursWorkedValue = CheckState.Indeterminate;
						}

						if (overridePercentHoursWorkedValue == CheckState.Checked)
						{
							double localOverridePercentHoursWorkedValueDoubleValue = relation.PercentAccrualAmountOverride;
							if (EqualsTolerance(localOverridePercentHoursWorkedValueDoubleValue, overridePercentHoursWorkedValueDoubleValue) || isFirstEmployee)
							{
								overridePercentHoursWorkedValueDoubleValue = localOverridePercentHoursWorkedValueDoubleValue;
							}
							else
							{
								overridePercentHoursWorkedValueDoubleValue = Double.MinValue;
							}
						}
						else
						{
							overridePercentHoursWorkedValueDoubleValue = 0;
						}

						CheckState localOverrideAllowedCarryOverValue = ((relation.CarryOverAmountOverride == TimeSpan.MinValue) ? CheckState.Unchecked : CheckState.Checked);
						if (localOverrideAllowedCarryOverValue == overrideAllowedCarryOverValue || isFirstEmployee)
						{
							overrideAllowedCarryOverValue = localOverrideAllowedCarryOverValue;
						}
						else
						{
							overrideAllowedCarryOverValue = CheckState.Indeterminate;
						}

						if (overrideAllowedCarryOverValue == CheckState.Checked)
						{
							TimeSpan localOverrideAllowedCarryOverValueTimeSpanValue = relation.CarryOverAmountOverride;
							if (localOverrideAllowedCarryOverValueTimeSpanValue == overrideAllowedCarryOverValueTimeSpanValue || isFirstEmployee)
							{
								overrideAllowedCarryOverValueTimeSpanValue = localOverrideAllowedCarryOverValueTimeSpanValue;
							}
							else
							{
								overrideAllowedCarryOverValueTimeSpanValue = TimeSpan.MinValue;
							}
						}
						else
						{
							overrideAllowedCarryOverValueTimeSpanValue = TimeSpan.MinValue;
						}

						isFirstEmployee = false;
					}
				}
				
				// Suspending binding keeps the change handlers raised by these assignments from
				// writing the combined display values back onto every employee.
				BindingSuspended = true;

				this.overrideTotalHoursAllowedCheckBox.CheckState = overrideTotalHoursAllowedValue;
				this.overrideTotalHoursAllowedTimeSpanEdit.Value = overrideTotalHoursAllowedTimeSpanvalue;
				// MinValue means there is no single shared value, so the editor is shown empty
				// rather than displaying MinValue.
				if (overrideTotalHoursAllowedTimeSpanvalue == TimeSpan.MinValue)
				{
					this.overrideTotalHoursAllowedTimeSpanEdit.IsNull = true;
				}

				this.overridePercentHoursWorkedCheckBox.CheckState = overridePercentHoursWorkedValue;
				// Double.MinValue, used for differing percents, is outside decimal's range, so
				// Convert.ToDecimal throws. The catch logs the error and shows the control's
				// Minimum.
				try
				{
					this.overridePercentHoursWorkedNumericUpDown.Value = Convert.ToDecimal(overridePercentHoursWorkedValueDoubleValue);
				}
				catch (OverflowException exception)
				{
					Logger.Log(Level.Error, "Error converting overridePercentHoursWorkedAmount value: {0}", exception);
					this.overridePercentHoursWorkedNumericUpDown.Value = this.overridePercentHoursWorkedNumericUpDown.Minimum;
				}
				if (EqualsTolerance(overridePercentHoursWorkedValueDoubleValue, 0.0))
				{
					this.overridePercentHoursWorkedNumericUpDown.IsNull = true;
				}

				this.overrideAllowedCarryOverCheckBox.CheckState = overrideAllowedCarryOverValue;
				this.overrideAllowedCarryOverTimeSpanEdit.Value = overrideAllowedCarryOverValueTimeSpanValue;
				if (overrideAllowedCarryOverValueTimeSpanValue == TimeSpan.MinValue)
				{
					this.overrideAllowedCarryOverTimeSpanEdit.IsNull = true;
				}

				BindingSuspended = false;

			}
			else
			{
				// With nothing selected, all override controls are unchecked, emptied and disabled
				// under suspended binding, so no employee data is touched.
				BindingSuspended = true;

				this.overrideTotalHoursAllowedCheckBox.CheckState = CheckState.Unchecked;
				this.overridePercentHoursWorkedCheckBox.CheckState = CheckState.Unchecked;
				this.overrideAllowedCarryOverCheckBox.CheckState = CheckState.Unchecked;

				this.overrideTotalHoursAllowedCheckBox.Enabled = false;
				this.overridePercentHoursWorkedCheckBox.Enabled = false;
				this.overrideAllowedCarryOverCheckBox.Enabled = false;

				this.overrideTotalHoursAllowedTimeSpanEdit.IsNull = true;
				this.overridePercentHoursWorkedNumericUpDown.IsNull = true;
				this.overrideAllowedCarryOverTimeSpanEdit.IsNull = true;

				this.availableAsOfDateTimePicker.Enabled = false;
				this.overrideHoursAvailabeCheckBox.Enabled = false;

				BindingSuspended = false;
			}
		}

		/// <summary>
		/// The editor's enabled and empty state follows the check box even while binding is
		/// suspended. Unchecking clears the override to MinValue on every employee's relation. Any
		/// other state puts a default of 80 hours in the editor, and its value-changed handler
		/// copies that onto each relation.
		/// </summary>
		void OnOverrideTotalHoursAllowedCheckBoxCheckStateChanged(object sender, EventArgs e)
		{
			overrideTotalHoursAllowedTimeSpanEdit.Enabled = (this.overrideTotalHoursAllowedCheckBox.CheckState == CheckState.Checked);
			overrideTotalHoursAllowedTimeSpanEdit.IsNull = (this.overrideTotalHoursAllowedCheckBox.CheckState != CheckState.Checked);
			if (!BindingSuspended)
			{
				if (this.overrideTotalHoursAllowedCheckBox.CheckState == System.Windows.Forms.CheckState.Unchecked)
				{
					TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;
					foreach (Employee employeeItem in DataSourceContainer.DataSource)
					{
						EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
						if (relation != null)
						{
							relation.FixedAnnualAccrualAmountOverride = TimeSpan.MinValue;
						}
					}
				}
				else
				{
					overrideTotalHoursAllowedTimeSpanEdit.Value = TimeSpan.FromHours(80);
				}
			}
		}

		/// <summary>
		/// Copies the editor's value onto the selected type's relation for every employee;
		/// employees without that relation are left alone.
		/// </summary>
		void OnOverrideTotalHoursAllowedTimeSpanEditValueChanged(object sender, EventArgs e)
		{
			if (!BindingSuspended)
			{
				TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;
				foreach (Employee employeeItem in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
					if (relation != null)
					{
						relation.FixedAnnualAccrualAmountOverride = this.overrideTotalHoursAllowedTimeSpanEdit.Value;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme as the total-hours box, using 0.0 as the cleared value and 4 as the default
		/// put into the editor.
		/// </summary>
		void OnOverridePercentHoursWorkedCheckBoxCheckStateChanged(object sender, EventArgs e)
		{
			overridePercentHoursWorkedNumericUpDown.Enabled = (this.overridePercentHoursWorkedCheckBox.CheckState == System.Windows.Forms.CheckState.Checked);
			overridePercentHoursWorkedNumericUpDown.IsNull = (this.overridePercentHoursWorkedCheckBox.CheckState != System.Windows.Forms.CheckState.Checked);
			if (!BindingSuspended)
			{
				if (this.overridePercentHoursWorkedCheckBox.CheckState == System.Windows.Forms.CheckState.Unchecked)
				{
					TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;
					foreach (Employee employeeItem in DataSourceContainer.DataSource)
					{
						EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
						if (relation != null)
						{
							relation.PercentAccrualAmountOverride =  0.0;
						}
					}
				}
				else
				{
					overridePercentHoursWorkedNumericUpDown.Value = 4;
				}
			}
		}

		/// <summary>
		/// Unlike the other value handlers, this one also checks DataSourceContainer for null
		/// before writing.
		/// </summary>
		void OnOverridePercentHoursWorkedNumericUpDownValueChanged(object sender, EventArgs e)
		{
			if (!BindingSuspended && this.DataSourceContainer != null)
			{
				TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;
				foreach (Employee employeeItem in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
					if (relation != null)
					{
						// The decimal value is converted directly to double, so for example 4.1
						// is stored as the double nearest to 4.1.
						relation.PercentAccrualAmountOverride = (double)this.overridePercentHoursWorkedNumericUpDown.Value;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme for carry-over: unchecking writes MinValue to every relation, and any other
		/// state puts 80 hours into the editor.
		/// </summary>
		void OnOverrideAllowedCarryOverCheckBoxCheckStateChanged(object sender, EventArgs e)
		{
			overrideAllowedCarryOverTimeSpanEdit.Enabled = (this.overrideAllowedCarryOverCheckBox.CheckState == CheckState.Checked);
			overrideAllowedCarryOverTimeSpanEdit.IsNull = (this.overrideAllowedCarryOverCheckBox.CheckState != CheckState.Checked);
			if (!BindingSuspended)
			{
				if (this.overrideAllowedCarryOverCheckBox.CheckState == CheckState.Unchecked)
				{
					TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;
					foreach (Employee employeeItem in DataSourceContainer.DataSource)
					{
						EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
						if (relation != null)
						{
							relation.CarryOverAmountOverride = TimeSpan.MinValue;
						}
					}
				}
				else
				{
					this.overrideAllowedCarryOverTimeSpanEdit.Value = TimeSpan.FromHours(80);
				}
			}
		}

		/// <summary>
		/// Copies the carry-over editor's value onto the selected type's relation for every
		/// employee that has it.
		/// </summary>
		void OnOverrideAllowedCarryOverTimeSpanEditValueChanged(object sender, EventArgs e)
		{
			if (!BindingSuspended)
			{
				TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;
				foreach (Employee employeeItem in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
					if (relation != null)
					{
						relation.CarryOverAmountOverride = this.overrideAllowedCarryOverTimeSpanEdit.Value;
					}
				}
			}
		}

		/// <summary>
		/// Shows the hours available on the picked date for the selected type, and writes nothing
		/// back. For each employee holding the relation, an explicit override for that type and
		/// date counts as Checked with its amount. Otherwise the state is Unchecked and the accrual
		/// is fetched through Csla.DataPortal, so one server call is made per employee without an
		/// override.
		/// </summary>
		void OnAvailableAsOfDateTimePickerValueChanged(object sender, EventArgs e)
		{
			if (!BindingSuspended)
			{
				string connectionString = Authentication.Instance.CurrentIdentity.DBConnectionString;
				TypeData timeOffTypeData = (TypeData)this.assignedTimeOffListBox.SelectedItem;

				// The time of day is dropped so the lookup compares against a midnight value; an
				// OverrideDate carrying any time part would not match.
				DateTime selectedDateOnly = this.availableAsOfDateTimePicker.Value.Date;

				bool isFirstEmployee = true;
				CheckState overrideHoursAvailabeValue = CheckState.Indeterminate;
				TimeSpan overrideHoursAvailabeValueTimeSpanValue = TimeSpan.MinValue;
				foreach (Employee employeeItem in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff relation = employeeItem.AssignedTimeOff.Find(employeeTimeOffRelationItem => employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID);
					if (relation != null)
					{
						EmployeeTimeOffAmountOverride employeeHoursAvailableOverride = employeeItem.AssignedTimeOffAmountOverride.Find(employeeTimeOffAmountOverride => employeeTimeOffAmountOverride.TimeOffTypeID == timeOffTypeData.ID && employeeTimeOffAmountOverride.OverrideDate == selectedDateOnly);
						if (isFirstEmployee)
						{
							if (employeeHoursAvailableOverride != null)
							{
								overrideHoursAvailabeValue = CheckState.Checked;
								// OverrideAmount is read as hours, so for example 7.5 becomes
								// 7h30m.
								overrideHoursAvailabeValueTimeSpanValue = TimeSpan.FromHours((double)employeeHoursAvailableOverride.OverrideAmount);
							}
							else
							{
								overrideHoursAvailabeValue = CheckState.Unchecked;
								GetAccrualForEmployeeCommand command = Csla.DataPortal.Execute<GetAccrualForEmployeeCommand>(new GetAccrualForEmployeeCommand(employeeItem.ID, relation.TimeOffTypeID, selectedDateOnly, connectionString));
								overrideHoursAvailabeValueTimeSpanValue = TimeSpan.FromHours((double)command.Value);
							}
						}
						else
						{
							if (employeeHoursAvailableOverride != null)
							{
								// The state stays Checked only while every employee so far had an
								// override, and the value is kept only while the amounts match.
								// For example, A with 8h overridden and B with 6h overridden give
								// Checked and MinValue.
								overrideHoursAvailabeValue = (overrideHoursAvailabeValue == CheckState.Checked ? CheckState.Checked : CheckState.Indeterminate);
								overrideHoursAvailabeValueTimeSpanValue = (overrideHoursAvailabeValueTimeSpanValue == TimeSpan.FromHours((double)employeeHoursAvailableOverride.OverrideAmount) ? overrideHoursAvailabeValueTimeSpanValue : TimeSpan.MinValue);
							}
							else
							{
								overrideHoursAvailabeValue = (overrideHoursAvailabeValue == CheckState.Unchecked ? CheckState.Unchecked : CheckState.Indeterminate);
								// Every later employee without an override still runs the command,
								// because its accrual must be compared with the combined value.
								GetAccrualForEmployeeCommand command = Csla.DataPortal.Execute<GetAccrualForEmployeeCommand>(new GetAccrualForEmployeeCommand(employeeItem.ID, relation.TimeOffTypeID, selectedDateOnly, connectionString));
								TimeSpan commandTimeSpan = TimeSpan.FromHours((double)command.Value);
								overrideHoursAvailabeValueTimeSpanValue = (overrideHoursAvailabeValueTimeSpanValue == commandTimeSpan ? overrideHoursAvailabeValueTimeSpanValue : TimeSpan.MinValue);
							}
						}
						isFirstEmployee = false;
					}
				}

				// Suspended so the check box change does not trigger other handlers. A MinValue
				// result, meaning differing hours, leaves the editor empty instead of showing a
				// value.
				BindingSuspended = true;
				overrideHoursAvailabeCheckBox.CheckState = overrideHoursAvailabeValue;
				if (overrideHoursAvailabeValueTimeSpanValue == TimeSpan.MinValue)
				{
					hoursAvailableTimeSpanEditControl.IsNull = true;
				}
				else
				{
					hoursAvailableTimeSpanEditControl.Value = overrideHoursAvailabeValueTimeSpanValue;
				}
				BindingSuspended = false;
			}
		}
		#endregion
	}
}

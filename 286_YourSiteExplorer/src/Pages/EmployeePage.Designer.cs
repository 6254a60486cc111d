using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
	public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
	{
		private void OnHoursAvailableTimeSpanEditControlValueChanged(object sender, EventArgs e)
		{
			if (hoursAvailableTimeSpanEditControl.Value == TimeSpan.MinValue)
			{
				hoursAvailableTimeSpanEditControl.IsNull = true;
			}
			if (!BindingSuspended)
			{
				TypeData timeOffTypeData = ((TypeData)assignedTimeOffListBox.SelectedItem);

				DateTime selectedDateOnly = availableAsOfDateTimePicker.Value.Date;

				foreach (Employee employee in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff employeeTimeOff = employee.AssignedTimeOff.Find(delegate(EmployeeTimeOff employeeTimeOffRelationItem)
                                                                                    {
                                                                                         return employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID;
                                                                                    });
        
					if (employeeTimeOff != null)
					{
						EmployeeTimeOffAmountOverride employeeTimeOffAmountOverride = employee.AssignedTimeOffAmountOverride.Find(delegate(EmployeeTimeOffAmountOverride employeeTimeOffAmountOverrideItem)
                                                                                                                                  {
                                                                                                                                      return employeeTimeOffAmountOverrideItem.TimeOffTypeID == timeOffTypeData.ID &&
                                                                                                                                             employeeTimeOffAmountOverrideItem.OverrideDate == selectedDateOnly;
                                                                                                                                  });
						if (employeeTimeOffAmountOverride != null)
						{
							employeeTimeOffAmountOverride.OverrideAmount = (float)hoursAvailableTimeSpanEditControl.Value.TotalHours;
							employeeTimeOffAmountOverride.Save();
						}
						else
						{
							EmployeeTimeOffAmountOverride newEmployeeTimeOffAmountOverride = EmployeeTimeOffAmountOverride.New();
							newEmployeeTimeOffAmountOverride.EmployeeID = employee.ID;
							newEmployeeTimeOffAmountOverride.TimeOffTypeID = timeOffTypeData.ID;
							newEmployeeTimeOffAmountOverride.OverrideDate = selectedDateOnly;
							newEmployeeTimeOffAmountOverride.OverrideAmount = (float)hoursAvailableTimeSpanEditControl.Value.TotalHours;
							employee.AssignedTimeOffAmountOverride.Add(newEmployeeTimeOffAmountOverride);
							newEmployeeTimeOffAmountOverride.MarkAsChild();
							newEmployeeTimeOffAmountOverride.MarkDirty();
							newEmployeeTimeOffAmountOverride.Save();
						}
					}
				}
			}
		}

		private void OnOverrideHoursAvailabeCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			hoursAvailableTimeSpanEditControl.Enabled = overrideHoursAvailabeCheckBox.Checked;
			if (!BindingSuspended)
			{
				TypeData timeOffTypeData = ((TypeData)assignedTimeOffListBox.SelectedItem);

				DateTime selectedDateOnly = availableAsOfDateTimePicker.Value.Date;

				foreach (Employee employee in DataSourceContainer.DataSource)
				{
					EmployeeTimeOff employeeTimeOff = employee.AssignedTimeOff.Find(delegate(EmployeeTimeOff employeeTimeOffRelationItem)
                                                                                    {
                                                                                         return employeeTimeOffRelationItem.TimeOffTypeID == timeOffTypeData.ID;
                                                                                    });

					if (employeeTimeOff != null)
					{
						EmployeeTimeOffAmountOverride employeeTimeOffAmountOverride = employee.AssignedTimeOffAmountOverride.Find(delegate(EmployeeTimeOffAmountOverride employeeTimeOffAmountOverrideItem)
                                                                                                                                  {
                                                                                                                                      return employeeTimeOffAmountOverrideItem.TimeOffTypeID == timeOffTypeData.ID &&
                                                                                                                                             employeeTimeOffAmountOverrideItem.OverrideDate == selectedDateOnly;
                                                                                                                                  });
						if (overrideHoursAvailabeCheckBox.CheckState == CheckState.Checked && employeeTimeOffAmountOverride == null)
						{
							EmployeeTimeOffAmountOverride newEmployeeTimeOffAmountOverride = EmployeeTimeOffAmountOverride.New();
							newEmployeeTimeOffAmountOverride.EmployeeID = employee.ID;
							newEmployeeTimeOffAmountOverride.TimeOffTypeID = timeOffTypeData.ID;
							newEmployeeTimeOffAmountOverride.OverrideDate = selectedDateOnly;
							newEmployeeTimeOffAmountOverride.OverrideAmount = (float)hoursAvailableTimeSpanEditControl.Value.TotalHours;
							employee.AssignedTimeOffAmountOverride.Add(newEmployeeTimeOffAmountOverride);
							newEmployeeTimeOffAmountOverride.MarkAsChild();
							newEmployeeTimeOffAmountOverride.MarkDirty();
							newEmployeeTimeOffAmountOverride.Save();
						}
						else if (employeeTimeOffAmountOverride != null)
						{
							employee.AssignedTimeOffAmountOverride.Remove(employeeTimeOffAmountOverride);
							employeeTimeOffAmountOverride.Save();
							OnAvailableAsOfDateTimePickerValueChanged(null, EventArgs.Empty);
						}
						employee.FireAssignedTimeOffAmountOverrideChanged();
					}

				}
			}
		}


		private void OnAvailableSkillListBoxDrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			e.DrawFocusRectangle();

			if (e.Index > -1)
			{
				TypeData skillTypeData = ((TypeData)availableSkillListBox.Items[e.Index]);
				Color color = skillTypeData.IsPartial ? ((e.State & DrawItemState.Selected) == DrawItemState.Selected ? Color.LightGray : Color.Gray) : e.ForeColor;
				
				// Draw the listbox text
				using (SolidBrush brush = new SolidBrush(color))
				{
					e.Graphics.DrawString(skillTypeData.Name, Font, brush, e.Bounds);
				}
			}
		}

		private void OnAssignedSkillListBoxDrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				e.DrawBackground();
				e.DrawFocusRectangle();

				if (e.Index > -1)
				{
					TypeData skillTypeData = ((TypeData)assignedSkillListBox.Items[e.Index]);
					Color color = skillTypeData.IsPartial ? ((e.State & DrawItemState.Selected) == DrawItemState.Selected ? Color.LightGray : Color.Gray) : e.ForeColor;

					// Determine the skill level.
					int level = -1;
					bool isFirst = true;
					if (DataSourceContainer != null)
					{
						foreach (Employee employee in DataSourceContainer.DataSource)
						{
							EmployeeSkill employeeSkill = employee.AssignedSkill.Find(delegate(EmployeeSkill employeeSkillItem)
                                                                                      {
                                                                                           return employeeSkillItem.SkillTypeID == skillTypeData.ID;
                                                                                      });
							if (employeeSkill != null)
							{
								if (isFirst)
								{
									level = employeeSkill.SkillLevel;
								}
								else if (employeeSkill.SkillLevel != level)
								{
									level = -1;
									break;
								}
								isFirst = false;
							}
						}
					}

					// Draw the listbox text
					using (SolidBrush brush = new SolidBrush(color))
					{
						e.Graphics.DrawString(string.Format("{0} (Level: {1})", skillTypeData.Name, level > -1 ? level.ToString() : "?"), Font, brush, e.Bounds);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void OnAssignSkillButtonClick(object sender, EventArgs e)
		{
			List<TypeData> assignedSkillTypeDatas = new List<TypeData>();
			foreach (TypeData skillTypeData in availableSkillListBox.SelectedItems)
			{
				foreach (Employee employee in DataSourceContainer.DataSource)
				{
					// Skip if the skill is already assigned.
					if (employee.AssignedSkill.Find(delegate(EmployeeSkill employeeSkill)
                                                    {
                                                         return employeeSkill.SkillTypeID == skillTypeData.ID;
                                                    }) == null)
					{
						Skill skill = mFullSkillList.Find(delegate(Skill skill1)
                                                          {
                                                               return skill1.ID == skillTypeData.ID;
                                                          });

						EmployeeSkill employeeSkill = EmployeeSkill.New();
						employeeSkill.EmployeeID = employee.ID;
						employeeSkill.SkillTypeID = skill.ID;
						employeeSkill.Name = skill.Name;
						employeeSkill.SkillLevel = 1;

						employee.AssignedSkill.Add(employeeSkill);
						employeeSkill.MarkAsChild();
						employeeSkill.MarkDirty();

						employee.FireSkillChanged();
					}
				}

				assignedSkillTypeDatas.Add(skillTypeData);
			}

			foreach (TypeData skillTypeData in assignedSkillTypeDatas)
			{
				availableSkillListBox.Items.Remove(skillTypeData);
				if (assignedSkillListBox.Items.Contains(skillTypeData))
				{
					skillTypeData.IsPartial = false;
					assignedSkillListBox.Invalidate();
				}
				else
				{
					assignedSkillListBox.Items.Add(skillTypeData);
				}
			}

			SelectDefaultSkill(assignedSkillListBox);
		}

		private void OnUnassignSkillButtonClick(object sender, EventArgs e)
		{
			List<TypeData> assignedSkillTypeDatas = new List<TypeData>();
			foreach (TypeData skillTypeData in assignedSkillListBox.SelectedItems)
			{
				foreach (Employee employee in DataSourceContainer.DataSource)
				{
					EmployeeSkill employeeSkill = employee.AssignedSkill.Find(delegate(EmployeeSkill employeeSkillItem)
                                                                              {
                                                                                   return employeeSkillItem.SkillTypeID == skillTypeData.ID;
                                                                              });

					if (employeeSkill != null)
					{
						employee.AssignedSkill.Remove(employeeSkill);

						employee.FireSkillChanged();
					}
				}

				assignedSkillTypeDatas.Add(skillTypeData);
			}

			foreach (TypeData skillTypeData in assignedSkillTypeDatas)
			{
				assignedSkillListBox.Items.Remove(skillTypeData);
				if (availableSkillListBox.Items.Contains(skillTypeData))
				{
					skillTypeData.IsPartial = false;
					availableSkillListBox.Invalidate();
				}
				else
				{
					availableSkillListBox.Items.Add(skillTypeData);
				}
			}

			SelectDefaultSkill(assignedSkillListBox);
		}

		private void OnAssignAllSkillButtonClick(object sender, EventArgs e)
		{
			foreach (Employee employee in DataSourceContainer.DataSource)
			{
				foreach (Skill skill in mFullSkillList.Cast<Skill>())
				{
					// Skip if the skill is already assigned.
					if (employee.AssignedSkill.Find(delegate(EmployeeSkill employeeSkillItem)
                                                    {
                                                         return employeeSkillItem.SkillTypeID == skill.ID;
                                                    }) == null)
					{
						EmployeeSkill employeeSkill = EmployeeSkill.New();
						employeeSkill.EmployeeID = employee.ID;
						employeeSkill.SkillTypeID = skill.ID;
						employeeSkill.Name = skill.Name;
						employeeSkill.SkillLevel = 1;

						employee.AssignedSkill.Add(employeeSkill);
						employeeSkill.MarkAsChild();
						employeeSkill.MarkDirty();
					}
				}

				employee.FireSkillChanged();
			}

			for (int iOffset = availableSkillListBox.Items.Count - 1; iOffset >= 0; iOffset--)
			{
				TypeData skillTypeData = ((TypeData)availableSkillListBox.Items[iOffset]);
				availableSkillListBox.Items.Remove(skillTypeData);
				if (assignedSkillListBox.Items.Contains(skillTypeData))
				{
					skillTypeData.IsPartial = false;
					assignedSkillListBox.Invalidate();
				}
				else
				{
					assignedSkillListBox.Items.Add(skillTypeData);
				}
			}

			SelectDefaultSkill(assignedSkillListBox);
		}

		private void OnUnassignAllSkillButtonClick(object sender, EventArgs e)
		{
			foreach (Employee employee in DataSourceContainer.DataSource)
			{
				foreach (Skill skill in mFullSkillList.Cast<Skill>())
				{
					EmployeeSkill employeeSkill = employee.AssignedSkill.Find(delegate(EmployeeSkill employeeSkillItem)
                                                                              {
                                                                                   return employeeSkillItem.SkillTypeID == skill.ID;
                                                                              });

					if (employeeSkill != null)
					{
						employee.AssignedSkill.Remove(employeeSkill);
					}
				}

				employee.FireSkillChanged();
			}

			for (int iOffset = assignedSkillListBox.Items.Count - 1; iOffset >= 0; iOffset--)
			{
				TypeData skillTypeData = ((TypeData)assignedSkillListBox.Items[iOffset]);
				assignedSkillListBox.Items.Remove(skillTypeData);
				if (availableSkillListBox.Items.Contains(skillTypeData))
				{
					skillTypeData.IsPartial = false;
					availableSkillListBox.Invalidate();
				}
				else
				{
					availableSkillListBox.Items.Add(skillTypeData);
				}
			}
		}

		private void OnAssignedSkillListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			skillLevelNumericUpDown.Enabled = assignedSkillListBox.SelectedIndex > -1;

			bool isFirst = true;
			int level = -1;
			if (assignedSkillListBox.SelectedIndex > -1)
			{
				TypeData skillTypeData = (TypeData)assignedSkillListBox.SelectedItem;
				foreach (Employee employee in DataSourceContainer.DataSource)
				{
					EmployeeSkill employeeSkill = employee.AssignedSkill.Find(delegate(EmployeeSkill employeeSkillItem)
                                                                              {
                                                                                   return employeeSkillItem.SkillTypeID == skillTypeData.ID;
                                                                              });
					if (employeeSkill != null)
					{
						if (isFirst)
						{
							level = employeeSkill.SkillLevel;
						}
						else if (employeeSkill.SkillLevel != level)
						{
							level = -1;
							break;
						}
						isFirst = false;
					}
				}
			}

			BindingSuspended = true;
			if (level > -1)
			{
				skillLevelNumericUpDown.Value = level;
			}
			else
			{
				skillLevelNumericUpDown.Value = 1;
				skillLevelNumericUpDown.Enabled = false;
			}
			BindingSuspended = false;
		}

		private static void SelectDefaultSkill(ListBox skillsListBox)
		{
			if (skillsListBox.Items.Count > 0)
			{
				skillsListBox.SelectedIndex = 0;
			}
		}

    private void OnSkillLevelNumericUpDownValueChanged(object sender, EventArgs e)
    {
      if (DataSourceContainer != null && assignedSkillListBox.SelectedIndex > -1)
      {
        TypeData skillTypeData = (TypeData)assignedSkillListBox.SelectedItem;
        foreach (Employee employee in DataSourceContainer.DataSource)
        {
          EmployeeSkill employeeSkill = employee.AssignedSkill.Find(delegate(EmployeeSkill employeeSkillItem)
          {
            return employeeSkillItem.SkillTypeID == skillTypeData.ID;
          });
          if (employeeSkill != null)
          {
            employeeSkill.SkillLevel = (short)skillLevelNumericUpDown.Value;
            employee.FireSkillChanged();
          }
        }

        assignedSkillListBox.Invalidate();
      }
    }


    #region Category Event Handlers

    private void HookAgentCategoryEvents()
    {
      Category category = App.Categories.FindByID(App.AgentCategoryIdentifier);
      if (category != null && category.DataSource != null)
      {
        category.DataSourceChanged += OnAgentCategoryDataSourceChanged;
        category.Disposed += OnAgentCategoryDisposed;
      }
    }

    private void HookExtensionCategoryEvents()
    {
      Category category = App.Categories.FindByID(App.ExtensionCategoryIdentifier);
      if (category != null && category.DataSource != null)
      {
        category.DataSourceChanged += OnExtensionCategoryDataSourceChanged;
        category.Disposed += OnExtensionCategoryDisposed;
      }
    }

    private void OnExtensionCategoryDisposed(object sender, DisposingEventArgs e)
    {
      if (DataSource.AssignedExtensions != null)
      {
        DataSource.AssignedExtensions.ClearOrderBy().ClearWhere();
      }
    }

    private void OnExtensionCategoryDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
    {
      if (DataSourceContainer != null && !DataSourceContainer.IsDisposing && e.ChangeType == ItemChangeType.Refresh)
      {
        Category category = sender as Category;
        if (!DataSourceContainer.IsDisposing && category != null)
        {
          foreach (Extension extension in category.DataSource)
          {
            if (DataSource.AssignedExtensions.Contains(extension.ID))
            {
              DataSource.AssignedExtensions.Swap(extension);
            }
          }
        }
      }
    }

    #endregion
	}
}

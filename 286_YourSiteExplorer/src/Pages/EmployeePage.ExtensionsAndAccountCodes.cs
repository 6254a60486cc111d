/*
 * Handles the extensions and account codes attached to the employee being edited, and sets which
 * scheduling, supervisor and disabled-panel controls show. Split-button handlers open a property
 * dialog or a delete-options dialog and change DataSource's assigned collections. Each handler
 * then calls the matching Update…List method, which rebinds the button's context-menu collection
 * and raises App.RefreshingTabs. Scheduling controls are bound by putting a property name in each
 * control's Tag before AddBoundControl. Each scheduling sub-tab is filled only the first time it
 * is viewed, and UpdateAssociatedDevices copies the employee's names and reporting value onto
 * assigned agents and extensions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using YourSiteExplorer.Controls.CustomEventArgs;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Enums;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using Csla;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using Syncfusion.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

// ReSharper disable once CheckNamespace
namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Page for editing an Employee.
    /// </summary>
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {
        #region Extensions

        /// <summary>
        /// The menu item's tag carries the extension ID; First throws if no assigned extension has
        /// that ID.
        /// </summary>
        private void CustomSplitButtonExtensionEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs e)
        {
            var extension = DataSource.AssignedExtensions.First(item => item.ID == e.ItemTag);
            // A clean extension is re-read by ID so the dialog starts from stored data; a dirty
            // one is kept so edits made on this page but not yet saved are not lost.
            if (!extension.IsDirty)
            {
                extension = Extension.GetByID(extension.ID);
            }
            // Store is true only when the employee already exists, that is when DataSource.IsNew
            // is false.
            var form = new PropertyForm(Properties.Resources.Extension, new ExtensionPage(), extension) {Store = !DataSource.IsNew};
            using (form)
            {
                var result = form.ShowDialog();
                // Any result other than Cancel counts as a save, so the extension is read back by
                // ID and handed to Swap on the assigned list.
                if (result != DialogResult.Cancel)
                {
                    //Extension has been saved from the properties dialog.
                    extension = Extension.GetByID(extension.ID);
                    DataSource.AssignedExtensions.Swap(extension);
                }
            }

            // Runs after Cancel as well, so the context menu is rebound on every path.
            UpdateAssignedExtensionList();
        }

        private void CustomSplitButtonExtensionDeleteClicked(object sender, CustomSplitButtonOptionsClickEventArgs e)
        {
            // With the licence flag set, the user picks how to remove the extension; without it,
            // no dialog is shown and removal goes through UpdateMemberships.
            if (App.LicenseInfo.IsLicensedForElderixCC)
            {
                try
                {
                    var extension = DataSource.AssignedExtensions.FirstOrDefault(item => item.ID == e.ItemTag);
                    // FirstOrDefault means a tag that matches no assigned extension does nothing,
                    // and the list is not refreshed.
                    if (extension != null)
                    {
                        using (DeleteOptionsDialog dialog = new DeleteOptionsDialog())
                        {
                            // The dialog's return value is ignored and only SelectedOptions
                            // decides; if it matches none of the three options below, nothing
                            // changes, but the list is still refreshed.
                            dialog.ShowDialog();
                            if (dialog.SelectedOptions == DeviceDeleteOptions.Delete)
                            {
                                DataSource.AssignedExtensions.Delete(extension);
                            }
                            else if (dialog.SelectedOptions == DeviceDeleteOptions.Disassociate)
                            {
                                DataSource.UnassignExtensions(extension);
                            }
                            else if (dialog.SelectedOptions == DeviceDeleteOptions.Historical)
                            {
                                // The Historical option keeps the assignment, turns off realtime
                                // monitoring and saves the extension at once. Delete and
                                // Disassociate only change DataSource.
                                extension.RealtimeMonitoringDisabled = true;
                                extension.Save();
                            }
                        }
                        // Inside the try, so this refresh is skipped when any step above throws.
                        UpdateAssignedExtensionList();
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the dialog, Delete, UnassignExtensions or Save is shown to
                    // the user and logged, not rethrown.
                    MessageBox.Show(Properties.Resources.ErrorDeletingDeviceMessage, Properties.Resources.ErrorDeletingDeviceCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log(Level.ERR, "Following error occured while updating voice membership. {0}", ex);
                }
            }
            else
            {
                // The button and the Delete action are stored in page fields before
                // UpdateMemberships is called.
                mSelectedCustomSplitButton = customSplitButtonExtension;
                mButtonAction = CustomSplitButtonAction.Delete;
                UpdateMemberships();
            }
        }

        /// <summary>
        /// Rebinds the assigned collection to the context menu and raises RefreshingTabs with this
        /// page as sender. Unlike the account-code version it does not check DataSource for null.
        /// </summary>
        private void UpdateAssignedExtensionList()
        {
            customSplitButtonExtension.CollectionForContextMenu = DataSource.AssignedExtensions;
            ObjectModel.App.RefreshingTabs(this, EventArgs.Empty);
        }
        #endregion

        #region Accountcodes

        /// <summary>
        /// Both the menu's create item and the new link lead to the same creation path.
        /// </summary>
        private void CustomSplitButtonAccountcodeCreateNewItem(object sender, CustomSplitButtonOptionsClickEventArgs e)
        {
            CreateAccountCode();
        }

        private void CustomSplitButtonAccountcodeNewLinkClicked(object sender, EventArgs e)
        {
            CreateAccountCode();
        }

        /// <summary>
        /// A new account code starts with the employee's Name and Reporting values.
        /// </summary>
        private void CreateAccountCode()
        {
            var accountcode = AccountCode.New();
            accountcode.Name = DataSource.Name;
            accountcode.Reporting = DataSource.Reporting;
            using (var form = new PropertyForm(Properties.Resources.AccountCode, new AccountCodePage(), accountcode))
            {
                // Only OK assigns the code. The dialog's data source is cast with as, so anything
                // that is not an AccountCode reaches AssignAccountCodes as null.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    DataSource.AssignAccountCodes(form.PropertyControl.DataSource as AccountCode);
                }
            }
            // Runs whether or not the dialog was confirmed.
            UpdateAssignedAccountCodeList();
        }

        /// <summary>
        /// Shows a checkable paged list of account codes not yet assigned to this employee and
        /// assigns each one the user checks.
        /// </summary>
        private void CustomSplitButtonAccountcodeAssociationLinkCLicked(object sender, EventArgs e)
        {
            using (var dialog = new PagedEntityDialog(Properties.Resources.SelectUnassignedAccountCode))
            {
                GroupingFilteredPagedList pagedList = dialog.PagedList;
                AccountCodeCollection collection = new AccountCodeCollection();
                // Loads only when the list is empty, so a list already loaded is reused. An
                // employee with no unassigned codes triggers a load on every open.
                if (DataSource.UnassignedAccountCodes.Count == 0)
                {
                    DataSource.LoadUnassignedAccountCodes();
                }
                // The items and their where-infos are copied into a new collection, so the paged
                // list is bound to its own collection object.
                foreach (var item in DataSource.UnassignedAccountCodes)
                {
                    collection.Add(item);
                }
                collection.SetWhereInfos(DataSource.UnassignedAccountCodes.GetWhereInfos());
                pagedList.DataSource = collection;
                pagedList.SortByColumnName = AccountCode.Properties.Name.FieldName;//We must set the sort column after we have set the datasource.
                // Adds two columns, Name and Reporting; their headers come from resource strings
                // keyed by property name.
                AddColumn(pagedList, AccountCode.Properties.Name);
                AddColumn(pagedList, AccountCode.Properties.Reporting);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Each checked ID is looked up in the unassigned list and assigned one at a
                    // time.
                    foreach (Guid checkedItemID in pagedList.CheckedEntities)
                    {
                        DataSource.AssignAccountCodes(DataSource.UnassignedAccountCodes.FirstOrDefault(accountcode => accountcode.ID == checkedItemID));
                    }
                }
                // Runs on Cancel too, before the dialog is disposed.
                UpdateAssignedAccountCodeList();
            }
        }

        private void CustomSplitButtonAccountcodeEditClicked(object sender, CustomSplitButtonOptionsClickEventArgs e)
        {
            // Same flow as the extension edit handler: First throws on an unknown tag, and only a
            // clean code is re-read before editing.
            var accountcode = DataSource.AssignedAccountCodes.First(item => item.ID == e.ItemTag);
            if (!accountcode.IsDirty)
            {
                accountcode = AccountCode.GetByID(accountcode.ID);
            }
            var form = new PropertyForm(Properties.Resources.AccountCode, new AccountCodePage(), accountcode) {Store = !DataSource.IsNew};
            using (form)
            {
                var result = form.ShowDialog();
                // Any result other than Cancel counts as a save; the stored copy is read back and
                // handed to Swap.
                if (result != DialogResult.Cancel)
                {
                    //Account code has been saved from the properties dialog.
                    accountcode = AccountCode.GetByID(accountcode.ID);
                    DataSource.AssignedAccountCodes.Swap(accountcode);
                }
            }

            UpdateAssignedAccountCodeList();
        }

        private void CustomSplitButtonAccountcodeDeleteClicked(object sender, CustomSplitButtonOptionsClickEventArgs e)
        {
            // Unlike the extension handler, there is no licence branch and no try/catch, so
            // exceptions from Delete or Unassign propagate.
            var accountCode = DataSource.AssignedAccountCodes.FirstOrDefault(accountcode => accountcode.ID == e.ItemTag);
            using (DeleteOptionsDialog dialog = new DeleteOptionsDialog())
            {
                // The historical choice is hidden, leaving Delete and Disassociate; any other
                // selection leaves the code untouched.
                dialog.HideHistoricalOption();
                dialog.ShowDialog();
                if (dialog.SelectedOptions == DeviceDeleteOptions.Delete)
                {
                    DataSource.AssignedAccountCodes.Delete(accountCode);
                }
                else if (dialog.SelectedOptions == DeviceDeleteOptions.Disassociate)
                {
                    DataSource.UnassignAccountCodes(accountCode);
                }
            }

            UpdateAssignedAccountCodeList();
        }

        /// <summary>
        /// Guarded against a null DataSource, so when nothing is bound the menu is not rebound and
        /// no refresh event is raised.
        /// </summary>
        private void UpdateAssignedAccountCodeList()
        {
            if (DataSource != null)
            {
                customSplitButtonAccountcode.CollectionForContextMenu = DataSource.AssignedAccountCodes;
                ObjectModel.App.RefreshingTabs(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The property name serves as the mapping name, the column name and the resource key for
        /// the header. For the Name property, the header is the resource string "Name".
        /// </summary>
        private static void AddColumn(GroupingFilteredPagedList aPagedList, Csla.Core.IPropertyInfo aProperty)
        {
            string columnName = aProperty.Name;
            aPagedList.TableDescriptor.Columns.Add(new GridColumnDescriptor(columnName, columnName, Properties.Resources.ResourceManager.GetString(columnName), true));
        }

        /// <summary>
        /// Builds a read-only column whose mapping name and name are both aColumnName. Width is set
        /// to -1.
        /// </summary>
        private static void AddColumn(string aColumnName, string aColumnHeader, GroupingFilteredList aGroupingFilteredList, string aCellViewer, bool allowFilteringOn, bool allowGroupBy)
        {
            GridColumnDescriptor gridColumnDescriptor = new GridColumnDescriptor
            {
                MappingName = aColumnName,
                Name = aColumnName,
                HeaderText = aColumnHeader,
                ReadOnly = true,
                Width = -1
            };
            aGroupingFilteredList.Grid.TableDescriptor.Columns.Add(gridColumnDescriptor);
            // The two flags are independent: a column can be filterable and still excluded from
            // grouping.
            if (!allowGroupBy)
            {
                // allowGroupBy false adds the column to the list of columns that do not allow
                // group by.
                aGroupingFilteredList.GridColumnDescriptorsNotToAllowGroupBy.Add(gridColumnDescriptor);
            }
            if (allowFilteringOn)
            {
                aGroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(gridColumnDescriptor);
            }

            // A cell type is set only when a viewer name is given; otherwise the grid's default
            // cell type remains.
            if (!String.IsNullOrEmpty(aCellViewer))
            {
                gridColumnDescriptor.Appearance.AnyRecordFieldCell.CellType = aCellViewer;
            }
        }
        #endregion
        /// <summary>
        /// Refreshes the licence options first, then runs Validate on the employee when one is
        /// bound.
        /// </summary>
        private void RefreshLicenses()
        {
            mLicenseOptions.RefreshLicenses();
            if (DataSource != null)
            {
                DataSource.Validate();
            }
        }

        private void SetVisibleControlsBasedOffSupportedLanguages()
        {
            CultureInfo culture = Authentication.Instance.CurrentIdentity.Culture;
            // Keeps the scheduling tab if the setting contains either the full culture name or its
            // two-letter language. For culture fr-CA, either "fr-CA" or "fr" keeps the tab.
            if (!Properties.Settings.Default.SchedulingAllowedCultures.Contains(culture.Name) &&
                !Properties.Settings.Default.SchedulingAllowedCultures.Contains(culture.TwoLetterISOLanguageName))
            {
                tabControlMain.TabPages.Remove(tabWFS);
            }
        }

        private void SetVisibleControlsBasedOffSupervisorLicense()
        {
            // One boolean drives three assignments: the checkbox and its label are shown, and the
            // box is checked, for any supervisor licence other than None. Each call overwrites
            // Checked.
            mMaySeeAllQueuesCheckBox.Visible = mMaySeeAllQueuesLabel.Visible = mMaySeeAllQueuesCheckBox.Checked = !(DataSource.SupervisorLicense.Equals(EmployeeSupervisorLicenseType.None));
        }

        /// <summary>
        /// True hides the disabled panel; false shows it over the page.
        /// </summary>
        private void EnableFormByActiveState(bool isActive)
        {
            if (isActive)
            {
                // Enable all panels by hiding the disabled panels
                HideDisabledPanel();
            }
            else
            {
                // Disable panels by showing the disabled panel
                ShowDisabledPanel();
            }
        }

        /// <summary>
        /// If there is a difference between any agent's first and last name and the person's first and last name, return true; 
        /// otherwise return false
        /// </summary>
        /// <returns></returns>
        private bool CheckIfAssisgnedAgentNamesAreDifferent()
        {
            // Stops at the first agent whose first or last name differs from the employee's; no
            // assigned agents gives false.
            bool agentNameIsDifferent = false;
            foreach (jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent in DataSource.AssignedAgents.Cast<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>())
            {
                agentNameIsDifferent = agent.FirstName != DataSource.FirstName || agent.LastName != DataSource.LastName;
                if (agentNameIsDifferent)
                    break;
            }
            return agentNameIsDifferent;
        }

        private bool CheckIfAssisgnedExtensionNamesAreDifferent()
        {
            // Extensions are compared with the employee's Name, not with the first and last names
            // used for agents.
            return DataSource.AssignedExtensions.Cast<Extension>().Any(extension => extension.Name != DataSource.Name);
        }

        private void SetAssociationStatus(AssociationStatus status)
        {
            // ElderixCC and Callator3300 hide the disabled panel and Unassociated shows it; any
            // other value leaves the panel as it is.
            switch (status)
            {
                case AssociationStatus.ElderixCC:
                    HideDisabledPanel();
                    break;
                case AssociationStatus.Unassociated:
                    ShowDisabledPanel();
                    break;
                case AssociationStatus.Callator3300:
                    HideDisabledPanel();
                    break;
            }
        }


        private void SetWorkforceScheduling()
        {
            // ReSharper disable once PossibleNullReferenceException
            if (App.LicenseInfo.IsLicensedForContactCentreScheduling && !App.WfsNoAccessEnabled)
            {
                // The Tag holds the DataSource property name that AddBoundControl binds to, so Tag
                // must be set before the BindingInfo is created.
                minimumDailyTimeSpanEdit.Tag = "MinimumDailyWorkTime";
                AddBoundControl(new BindingInfo(minimumDailyTimeSpanEdit));

                maximumDailyTimeSpanEdit.Tag = "MaximumDailyWorkTime";
                AddBoundControl(new BindingInfo(maximumDailyTimeSpanEdit));

                minimumWeeklyTimeSpanEdit.Tag = "MinimumWeeklyWorkTime";
                AddBoundControl(new BindingInfo(minimumWeeklyTimeSpanEdit));

                maximumWeeklyTimeSpanEdit.Tag = "MaximumWeeklyWorkTime";
                AddBoundControl(new BindingInfo(maximumWeeklyTimeSpanEdit));

                minimumYearlyTimeSpanEdit.Tag = "MinimumYearlyWorkTime";
                AddBoundControl(new BindingInfo(minimumYearlyTimeSpanEdit));

                maximumYearlyTimeSpanEdit.Tag = "MaximumYearlyWorkTime";
                AddBoundControl(new BindingInfo(maximumYearlyTimeSpanEdit));

                minimumTimeBetweenShiftsTimeSpanEditControl.Tag = "MinimumTimeBetweenShifts";
                AddBoundControl(new BindingInfo(minimumTimeBetweenShiftsTimeSpanEditControl));

                fullTimeRadioButton.Tag = "IsFullTime";
                AddBoundControl(new BindingInfo(fullTimeRadioButton));
                partTimeRadioButton.Tag = "IsPartTime";
                AddBoundControl(new BindingInfo(partTimeRadioButton));

                // The combo's data source and its Display and Value members are set before
                // binding, so the bound PayPeriod value maps to an item's Value.
                payPeriodComboBox.DataSource = mPayPeriod;
                payPeriodComboBox.DisplayMember = "Display";
                payPeriodComboBox.ValueMember = "Value";
                payPeriodComboBox.Tag = "PayPeriod";
                AddBoundControl(new BindingInfo(payPeriodComboBox));

                typicalWeeklyHoursTimeSpanEditControl.Tag = "TypicalWeeklyHours";
                AddBoundControl(new BindingInfo(typicalWeeklyHoursTimeSpanEditControl));

                yearlySalaryRadioButton.Tag = "IsYearlySalary";
                AddBoundControl(new BindingInfo(yearlySalaryRadioButton));

                yearlySalaryNumericUpDown.Tag = "YearlySalary";
                AddBoundControl(new BindingInfo(yearlySalaryNumericUpDown));

                hourlySalaryRadioButton.Tag = "IsHourlySalary";
                AddBoundControl(new BindingInfo(hourlySalaryRadioButton));

                hourlySalaryNumericUpDown.Tag = "HourlySalary";
                AddBoundControl(new BindingInfo(hourlySalaryNumericUpDown));


                employeeStartDateAsCarryOverDateRadioButton.Tag = "IsHiredCarryOverDate";
                AddBoundControl(new BindingInfo(employeeStartDateAsCarryOverDateRadioButton));

                fixedDateAsCarryOverDateRadioButton.Tag = "IsFixedCarryOverDate";
                AddBoundControl(new BindingInfo(fixedDateAsCarryOverDateRadioButton));

                otherDateForCarryOverDateDateEdit.Tag = "FixedCarryOverDate";
                AddBoundControl(new BindingInfo(otherDateForCarryOverDateDateEdit));

                // Runs after all bindings are registered, so the sub-tab fills below see bound
                // controls.
                PopulateCcsInfo();
            }
            else
            {
                tabControlMain.TabPages.Remove(tabWFS);   
            }
        }

        /// <summary>
        /// Each sub-tab is filled only while its partially-loaded flag is set, the main tab is the
        /// scheduling tab and that sub-tab is selected. Clearing the flag afterwards means each tab
        /// fills at most once.
        /// </summary>
        private void PopulateCcsInfo()
        {
            // Runs on every call, regardless of which tab is showing.
            EnableDisableSchedulingControls(DataSource.IsScheduled);
            if (mCcsWorkHoursTabPartiallyLoaded && tabControlMain.SelectedTab == tabWFS &&
                tabControlCCS.SelectedTab == tabCCSWorkHours)
            {
                // DebugStopWatch times the fill inside the using block.
                using (new DebugStopWatch(string.Format("Employee fillOvertimeAssignmentLists for {0}", DataSource.Name)))
                {
                    FillOvertimeAssignmentLists();
                    mCcsWorkHoursTabPartiallyLoaded = false;
                }
            }

            if (mCcsAvailabilityTabPartiallyLoaded && tabControlMain.SelectedTab == tabWFS &&
                tabControlCCS.SelectedTab == tabCCSAvailability)
            {
                // The availability checkbox is bound only here, when that tab is first loaded.
                useAvailabilityCheckBox.Tag = "HasAvailability";
                AddBoundControl(new BindingInfo(useAvailabilityCheckBox));
                using (new DebugStopWatch(string.Format("Employee fillAvailabilityList for {0}", DataSource.Name)))
                {
                    FillAvailabilityList();
                    mCcsAvailabilityTabPartiallyLoaded = false;
                }
            }

            if (mCcsTimeOffTabPartiallyLoaded && tabControlMain.SelectedTab == tabWFS &&
                tabControlCCS.SelectedTab == tabCCSTimeOff)
            {
                // Checks every employee in the data source container, not only DataSource.
                // DateTime.MinValue counts as no hire date. An empty container gives true.
                var allEmployeesHaveHireDate =
                    DataSourceContainer.DataSource.Cast<Employee>().All(
                        aEmployee => aEmployee.HiredDate != DateTime.MinValue);
                // On first load, hours available is reset to zero, and its override checkbox is
                // cleared, and both are disabled.
                hoursAvailableTimeSpanEditControl.Value = TimeSpan.Zero;
                hoursAvailableTimeSpanEditControl.Enabled = false;
                overrideHoursAvailabeCheckBox.Checked = false;
                overrideHoursAvailabeCheckBox.Enabled = false;
                // The hire-date carry-over option is usable only if every employee has a hire
                // date.
                employeeStartDateAsCarryOverDateRadioButton.Enabled = allEmployeesHaveHireDate;
                using (new DebugStopWatch(string.Format("Employee fillTimeOffAssignmentLists for {0}", DataSource.Name)))
                {
                    FillTimeOffAssignmentLists();
                    mCcsTimeOffTabPartiallyLoaded = false;
                }
            }

            if (mCcsSkillsTabPartiallyLoaded && tabControlMain.SelectedTab == tabWFS &&
                tabControlCCS.SelectedTab == tabCCSSkills)
            {
                using (new DebugStopWatch(string.Format("Employee fillSkillAssignmentLists for {0}", DataSource.Name)))
                {
                    FillSkillAssignmentLists();
                    mCcsSkillsTabPartiallyLoaded = false;
                }
            }
        }

        private void UpdateAssociatedDevices()
        {
            // Agents are reloaded only for an employee that already exists; a new one keeps its
            // in-memory list.
            if (!DataSource.IsNew)
            {
                DataSource.LoadAssignedAgents();
            }
            // With no assigned agents or extensions, nothing is changed or refreshed.
            if (DataSource.AssignedAgents.Any() || DataSource.AssignedExtensions.Any())
            {
                // Both name checks run before the licence-change step, so that step cannot affect
                // whether names are copied.
                bool updateAssociatedDevices = CheckIfAssisgnedAgentNamesAreDifferent() ||
                                               CheckIfAssisgnedExtensionNamesAreDifferent();
                if (mLicenseTypeHasChanged)
                    ChangeRealTimeMitaiOptionForAssosiatedDevices();
                if (updateAssociatedDevices)
                {
                    // If any name differs, every agent gets the employee's first and last names
                    // and every extension gets the employee's Name. For example, first name Ann
                    // and last name Lee are written to all agents.
                    for (int i = 0; i < DataSource.AssignedAgents.Count; i++)
                    {
                        DataSource.AssignedAgents[i].FirstName = DataSource.FirstName;
                        DataSource.AssignedAgents[i].LastName = DataSource.LastName;
                    }
                    for (int i = 0; i < DataSource.AssignedExtensions.Count; i++)
                    {
                        DataSource.AssignedExtensions[i].Name = DataSource.Name;
                    }
                }

                // Reporting is copied to agents on every call, whether or not any name changed.
                // Agents whose media server type is in ElderixCallatorNodeTypes keep their own
                // reporting value.
                foreach (jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent in DataSource.AssignedAgents.Cast<jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent>())
                {
                    if (!MediaServerCollection.ElderixCallatorNodeTypes.Contains(agent.MediaServerType) &&
                        agent.Reporting != DataSource.Reporting)
                    {
                        agent.Reporting = DataSource.Reporting;
                    }
                }

                // Both menus are rebound so they show the renamed agents and extensions.
                UpdateAssignedAgentLists();
                UpdateAssignedExtensionList();
            }
        }
    }
}

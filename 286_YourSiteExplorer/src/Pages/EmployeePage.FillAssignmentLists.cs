/*
 * Fills the scheduling tabs of the employee page (overtime, availability, time off and skills) for
 * the employees in DataSourceContainer.DataSource, and keeps AssignedAgents in step with the agent
 * category. Each Fill method covers its tab with a LoadingStatusPanel, asks the previous run of
 * its own BackgroundWorker field to cancel, then builds and starts a new worker. DoWork walks
 * every selected employee and splits the assignments into those shared by all employees and those
 * held by only some. ProgressChanged moves the panel's bar, and RunWorkerCompleted removes the
 * panel and, unless the run was cancelled or failed, rebuilds the list boxes. The result
 * collections are locals captured by the lambdas, so RunWorkerCompleted reads whatever DoWork left
 * in them, including reassignments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ComponentFactory.Krypton.Toolkit;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;

using jaltaRen.Framework.Common;

using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;

using System.Windows.Forms;
using System.Security.Principal;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Pages {

    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo {

        /// <summary>
        /// Runs when the agent category is disposed; it only resets the ordering and the filter on
        /// AssignedAgents, and does nothing when that collection is null.
        /// </summary>
        private void OnAgentCategoryDisposed(object sender, YourSiteExplorer.ObjectModel.Types.DisposingEventArgs e) {
            if (DataSource.AssignedAgents != null) {
                DataSource.AssignedAgents.ClearOrderBy().ClearWhere();
            }
        }

        /// <summary>
        /// Reacts only to Refresh changes, and only while the container exists and is not
        /// disposing. Each refreshed agent whose ID is already in AssignedAgents is handed to Swap,
        /// while agents not already assigned are ignored, so a refresh never adds assignments.
        /// </summary>
        private void OnAgentCategoryDataSourceChanged(object sender, YourSiteExplorer.ObjectModel.Types.ContainerDataSourceChangedEventArgs e) {
            if (DataSourceContainer != null && !DataSourceContainer.IsDisposing && e.ChangeType == YourSiteExplorer.ObjectModel.Types.ItemChangeType.Refresh) {
                YourSiteExplorer.ObjectModel.Types.Category category = sender as YourSiteExplorer.ObjectModel.Types.Category;

                // IsDisposing is checked again next to the cast; a sender that is not a Category
                // makes the handler do nothing.
                if (!DataSourceContainer.IsDisposing && category != null) {
                    foreach (jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent agent in category.DataSource) {
                        if (DataSource.AssignedAgents.Contains(agent.ID)) {
                            DataSource.AssignedAgents.Swap(agent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detaches this page's two agent-category handlers. The category is looked up by its
        /// identifier; when it is missing or has no DataSource, nothing is removed.
        /// </summary>
        private void UnhookAgentCategoryEvents() {
            YourSiteExplorer.ObjectModel.Types.Category category = YourSiteExplorer.ObjectModel.App.Categories.FindByID(YourSiteExplorer.ObjectModel.App.AgentCategoryIdentifier);

            if (category != null && category.DataSource != null) {
                category.DataSourceChanged -= new EventHandler<YourSiteExplorer.ObjectModel.Types.ContainerDataSourceChangedEventArgs>(OnAgentCategoryDataSourceChanged);
                category.Disposed -= new EventHandler<YourSiteExplorer.ObjectModel.Types.DisposingEventArgs>(OnAgentCategoryDisposed);
            }
        }

        /// <summary>
        /// Same as UnhookAgentCategoryEvents, but for the extension category and its two handlers.
        /// </summary>
        private void UnhookExtensionCategoryEvents() {
            YourSiteExplorer.ObjectModel.Types.Category category = YourSiteExplorer.ObjectModel.App.Categories.FindByID(YourSiteExplorer.ObjectModel.App.ExtensionCategoryIdentifier);

            if (category != null && category.DataSource != null) {
                category.DataSourceChanged -= new EventHandler<YourSiteExplorer.ObjectModel.Types.ContainerDataSourceChangedEventArgs>(OnExtensionCategoryDataSourceChanged);
                category.Disposed -= new EventHandler<YourSiteExplorer.ObjectModel.Types.DisposingEventArgs>(OnExtensionCategoryDisposed);
            }
        }

        #region Work Hours

        /// <summary>
        /// Splits every overtime entry between the available and assigned list boxes for the
        /// selected employees. The work runs on a new BackgroundWorker, and the method returns as
        /// soon as the worker has started.
        /// </summary>
        private void FillOvertimeAssignmentLists() {
            // Each call gets its own panel and the handlers below close over this instance, so a
            // superseded run removes only its own panel.
            LoadingStatusPanel loadingPanel = new LoadingStatusPanel();
            tabCCSWorkHours.Controls.Add(loadingPanel);
            loadingPanel.Dock = DockStyle.Fill;
            loadingPanel.BringToFront();

            // CancelAsync only sets CancellationPending on the old worker. It keeps running until
            // its next check, and its own completed handler still removes its own panel.
            if (mOvertimeAssignmentsWorker.IsBusy) {
                mOvertimeAssignmentsWorker.CancelAsync();
            }

            // The field is replaced by a fresh worker, so the handlers attached below sit only on
            // this new instance and never on the old one.
            mOvertimeAssignmentsWorker = new System.ComponentModel.BackgroundWorker() { WorkerSupportsCancellation = true, WorkerReportsProgress = true };

            // commonOvertime ends as the IDs that every selected employee has.
            // partialCommonOvertime ends as the IDs that only some have; it may contain repeats,
            // which is harmless because it is only searched with Contains.
            List<Guid> commonOvertime = new List<Guid>();
            List<Guid> partialCommonOvertime = new List<Guid>();

            try {
                mOvertimeAssignmentsWorker.ProgressChanged += (sender, args) => {
                    BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                    // Progress that arrives after cancellation is ignored, so the bar of a
                    // superseded run is left alone.
                    if (backgroundWorker != null && !backgroundWorker.CancellationPending) {
                        // Up the progress bar.
                        loadingPanel.ProgressBar.Value = args.ProgressPercentage;
                    }
                };

                mOvertimeAssignmentsWorker.DoWork += (sender, args) => {
                    // Only ThreadAbortException is turned into a cancellation. Any other exception
                    // reaches RunWorkerCompleted as args.Error, which then skips the rebuild.
                    try {
                        BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                        if (backgroundWorker == null || backgroundWorker.CancellationPending) {
                            args.Cancel = true;
                            return;
                        }

                        // The full overtime catalogue is loaded on the worker thread and read
                        // later by RunWorkerCompleted to build both lists.
                        mFullOvertimeList = OvertimeCollection.GetAll();

                        bool isFirstTime = true;

                        //
                        // Set this integer equal to 0 so we can use it to report progress.
                        //
                        int i = 0;

                        // Worked example with employees A {1, 2} and B {2, 3}: after A, common =
                        // {1, 2}. For B, 2 stays common, 3 goes to partial, and 1, which B lacks,
                        // also goes to partial, giving common = {2} and partial = {3, 1}. With no
                        // employees the loop does not run, and every entry lands in the available
                        // list.
                        foreach (object o in DataSourceContainer.DataSource) {
                            Employee employee = (Employee)o;

                            // The first employee seeds the common set as it is; each later
                            // employee can only shrink it.
                            if (isFirstTime) {
                                commonOvertime.AddRange(from Overtime overtime in employee.AssignedOvertime select overtime.ID);
                            } else {
                                List<Guid> commonOvertimeCopy = new List<Guid>();

                                // An ID this employee has but the common set lacks is held by some
                                // employees only, so it becomes partial.
                                foreach (Overtime overtime in employee.AssignedOvertime) {
                                    if (commonOvertime.Contains(overtime.ID)) {
                                        commonOvertimeCopy.Add(overtime.ID);
                                    } else {
                                        partialCommonOvertime.Add(overtime.ID);
                                    }
                                }

                                // Common IDs that this employee lacks are no longer shared by all
                                // employees, so they become partial as well.
                                partialCommonOvertime.AddRange(from aOvertimeId in commonOvertime
                                                               where employee.AssignedOvertime.Find(overtime => overtime.ID == aOvertimeId) == null
                                                               select aOvertimeId);

                                // The variable itself is reassigned. Because the lambdas capture
                                // the variable, the completed handler sees this latest list.
                                commonOvertime = commonOvertimeCopy;
                            }

                            isFirstTime = false;

                            // i counts the employees processed so far, and the reported percentage
                            // is i * 100 / Count. With 4 employees the bar steps 25, 50, 75, 100.
                            i = ++i;

                            //
                            // Make sure we didn't cancel
                            //
                            if (backgroundWorker.CancellationPending) {
                                // Cancelling between employees discards the half-built result, and
                                // the completed handler then leaves the list boxes as they were.
                                args.Cancel = true;
                                return;
                            }

                            //
                            // Do progress
                            //
                            backgroundWorker.ReportProgress((i * 100) / DataSourceContainer.DataSource.Count);
                        }
                    } catch (System.Threading.ThreadAbortException) {
                        //
                        // Hide exceptions that occur when page is closed
						//
                        args.Cancel = true;
                    }
                };

                // RunWorkerCompleted runs on the UI thread when the work finishes, is cancelled or
                // fails, and in each case the panel is removed and disposed.
                mOvertimeAssignmentsWorker.RunWorkerCompleted += (sender, args) => {
                    tabCCSWorkHours.Controls.Remove(loadingPanel);
                    loadingPanel.Dispose();

                    // On cancellation or error, the previous list contents stay in place.
                    if (!args.Cancelled && args.Error == null) {
                        availableOvertimeListBox.Items.Clear();
                        assignedOvertimeListBox.Items.Clear();

                        foreach (Overtime overtime in mFullOvertimeList) {
                            TypeData item = new TypeData(overtime.ID, overtime.Name);

                            // Common is tested first. An entry found in neither list is assigned
                            // to none of the employees and goes only to the available list.
                            if (commonOvertime.Contains(overtime.ID)) {
                                assignedOvertimeListBox.Items.Add(item);
                            } else if (partialCommonOvertime.Contains(overtime.ID)) {
                                item.IsPartial = true;
                                availableOvertimeListBox.Items.Add(item);
                                assignedOvertimeListBox.Items.Add(item);
                            } else {
                                availableOvertimeListBox.Items.Add(item);
                            }
                        }
                    }
                };

                mOvertimeAssignmentsWorker.RunWorkerAsync();

            } catch {
                tabCCSWorkHours.Controls.Remove(loadingPanel);
                throw;
            }


        }

        #endregion

        #region Availability

        /// <summary>
        /// Builds one availability list for the selected employees. An entry is marked partial when
        /// not every employee has a matching entry with the same end time. It follows the same
        /// worker pattern as the overtime lists, but loads no catalogue.
        /// </summary>
        private void FillAvailabilityList() {
            LoadingStatusPanel loadingPanel = new LoadingStatusPanel();
            tabCCSAvailability.Controls.Add(loadingPanel);
            loadingPanel.Dock = DockStyle.Fill;
            loadingPanel.BringToFront();

            if (mAvailabilityListWorker.IsBusy) {
                mAvailabilityListWorker.CancelAsync();
            }

            mAvailabilityListWorker = new System.ComponentModel.BackgroundWorker() { WorkerSupportsCancellation = true, WorkerReportsProgress = true };

            // Keys are ordered and matched by AvailabilityData's own comparison, which
            // ContainsKey, Remove and IndexOf rely on. Each value is the Availability of the most
            // recent employee whose entry matched that key.
            SortedList<AvailabilityData, Availability> sortedAvailability = new SortedList<AvailabilityData, Availability>();

            try {
                mAvailabilityListWorker.ProgressChanged += (sender, args) => {
                    BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                    if (backgroundWorker != null && !backgroundWorker.CancellationPending) {
                        // Up the progress bar.
                        loadingPanel.ProgressBar.Value = args.ProgressPercentage;
                    }
                };

                mAvailabilityListWorker.DoWork += (sender, args) => {
                    try {
                        BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                        if (backgroundWorker == null || backgroundWorker.CancellationPending) {
                            args.Cancel = true;
                            return;
                        }

                        bool isFirstTime = true;

                        //
                        // Set this integer equal to 0 so we can use it to report progress.
                        //
                        int i = 0;

                        // isFirstTime is cleared after every employee, including one with no
                        // availability. So if the first employee has none, every entry from later
                        // employees arrives unmatched and is partial.
                        foreach (object o in DataSourceContainer.DataSource) {
                            Employee employee = (Employee)o;

                            if (employee.AssignedAvailability.Count > 0) {
                                if (isFirstTime) {
                                    // The first employee's entries seed the list, none partial
                                    // yet. Add throws on a key already present, which ends the
                                    // work with an error and leaves the list box unchanged.
                                    foreach (Availability availability in from Availability availability in employee.AssignedAvailability select availability) {
                                        AvailabilityData availabilityData = new AvailabilityData(availability.DayOfWeek, availability.StartTimeOfDay, availability);
                                        sortedAvailability.Add(availabilityData, availability);
                                    }
                                } else {
                                    // Each later employee builds a new list, and matched entries
                                    // are moved from the old list into it. Whatever is left in the
                                    // old list afterwards is what this employee lacks.
                                    SortedList<AvailabilityData, Availability> sortedAvailabilityCopy = new SortedList<AvailabilityData, Availability>();

                                    foreach (Availability availability in from Availability availability in employee.AssignedAvailability select availability) {
                                        AvailabilityData availabilityData = new AvailabilityData(availability.DayOfWeek, availability.StartTimeOfDay, availability);

                                        if (sortedAvailability.ContainsKey(availabilityData)) {
                                            // A match with the same end time keeps its current
                                            // status. A match with a different end time means the
                                            // employees differ, so the entry becomes partial.
                                            if (sortedAvailability[availabilityData].EndTimeOfDay == availability.EndTimeOfDay) {
                                                // The freshly built key carries the default flag, so
                                                // the flag is copied from the stored key found
                                                // through IndexOf; once an entry is partial it stays
                                                // partial.
                                                availabilityData.IsPartial = sortedAvailability.Keys[sortedAvailability.Keys.IndexOf(availabilityData)].IsPartial;
                                                sortedAvailability.Remove(availabilityData);
                                                sortedAvailabilityCopy.Add(availabilityData, availability);
                                            } else {
                                                availabilityData.IsPartial = true;
                                                sortedAvailability.Remove(availabilityData);
                                                sortedAvailabilityCopy.Add(availabilityData, availability);
                                            }
                                        } else {
                                            // An entry that no earlier employee had is partial.
                                            availabilityData.IsPartial = true;
                                            sortedAvailabilityCopy.Add(availabilityData, availability);
                                        }
                                    }

                                    // Entries still left here were not matched by this employee,
                                    // so they are marked partial and carried into the new list.
                                    foreach (AvailabilityData availabilityData in sortedAvailability.Keys) {
                                        availabilityData.IsPartial = true;
                                        sortedAvailabilityCopy.Add(availabilityData, sortedAvailability[availabilityData]);
                                    }

                                    // Reassigning the captured variable is what lets the completed
                                    // handler read the list built for the last employee.
                                    sortedAvailability = sortedAvailabilityCopy;
                                }
                            } else {
                                // An employee with no availability lacks every entry collected so
                                // far, so all of them become partial in place.
                                foreach (AvailabilityData availabilityData in sortedAvailability.Keys) {
                                    availabilityData.IsPartial = true;
                                }
                            }

                            isFirstTime = false;

                            // Same progress step as the overtime worker: i * 100 / Count after
                            // each employee.
                            i = ++i;

                            //
                            // Make sure we didn't cancel
                            //
                            if (backgroundWorker.CancellationPending) {
                                // A cancelled run leaves the availability list box as it was.
                                args.Cancel = true;
                                return;
                            }

                            //
                            // Do progress
                            //
                            backgroundWorker.ReportProgress((i * 100) / DataSourceContainer.DataSource.Count);
                        }
                    } catch (System.Threading.ThreadAbortException) {
                        //
                        // Hide exceptions that occur when page is closed
						//
                        args.Cancel = true;
                    }
                };

                // The panel is removed and disposed in each outcome, matching the other workers.
                mAvailabilityListWorker.RunWorkerCompleted += (sender, args) => {
                    tabCCSAvailability.Controls.Remove(loadingPanel);
                    loadingPanel.Dispose();

                    if (!args.Cancelled && args.Error == null) {
                        // On success, LoadControlData(useAvailabilityCheckBox) runs first. The
                        // list box is then refilled in key order with the AvailabilityData objects
                        // themselves, which carry their IsPartial flags.
                        LoadControlData(useAvailabilityCheckBox);

                        availabilityListBox.Items.Clear();

                        foreach (AvailabilityData availabilityData in sortedAvailability.Keys) {
                            availabilityListBox.Items.Add(availabilityData);
                        }
                    }
                };

                mAvailabilityListWorker.RunWorkerAsync();

            } catch {
                // A failure during setup takes the panel off the tab before the exception is
                // passed on.
                tabCCSAvailability.Controls.Remove(loadingPanel);
                throw;
            }
        }

        #endregion

        #region Time Off Request

        /// <summary>
        /// Splits time-off types between the available and assigned list boxes using the same
        /// common/partial logic as the overtime lists. Employees are compared by the TimeOffTypeID
        /// of their EmployeeTimeOff records, and catalogue entries are matched by their own ID.
        /// </summary>
        private void FillTimeOffAssignmentLists() {
            LoadingStatusPanel loadingPanel = new LoadingStatusPanel();
            tabCCSTimeOff.Controls.Add(loadingPanel);
            loadingPanel.Dock = DockStyle.Fill;
            loadingPanel.BringToFront();

            if (mTimeOffWorker.IsBusy) {
                mTimeOffWorker.CancelAsync();
            }

            mTimeOffWorker = new System.ComponentModel.BackgroundWorker() { WorkerSupportsCancellation = true, WorkerReportsProgress = true };

            // commonTimeOff ends as the type IDs that every selected employee holds at least once.
            // partialCommonTimeOff ends as the type IDs that only some hold, possibly repeated.
            List<Guid> commonTimeOff = new List<Guid>();
            List<Guid> partialCommonTimeOff = new List<Guid>();

            try {
                mTimeOffWorker.ProgressChanged += (sender, args) => {
                    BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                    if (backgroundWorker != null && !backgroundWorker.CancellationPending) {
                        // Up the progress bar.
                        loadingPanel.ProgressBar.Value = args.ProgressPercentage;
                    }
                };

                mTimeOffWorker.DoWork += (sender, args) => {
                    try {
                        BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                        if (backgroundWorker == null || backgroundWorker.CancellationPending) {
                            args.Cancel = true;
                            return;
                        }

                        // The time-off catalogue is loaded on the worker thread and read by the
                        // completed handler.
                        mFullTimeOffList = TimeOffCollection.GetAll();

                        bool isFirstTime = true;

                        //
                        // Set this integer equal to 0 so we can use it to report progress.
                        //
                        int i = 0;

                        foreach (object o in DataSourceContainer.DataSource) {
                            Employee employee = (Employee)o;

                            if (isFirstTime) {
                                // The first employee's type IDs seed the common list; an employee
                                // with two records of one type adds that ID twice, which Contains
                                // does not mind.
                                commonTimeOff.AddRange(from EmployeeTimeOff timeOff in employee.AssignedTimeOff select timeOff.TimeOffTypeID);
                            } else {
                                List<Guid> commonTimeOffCopy = new List<Guid>();

                                // Each record is tested on its own, so several records of one type
                                // give repeated IDs in the copy or the partial list.
                                foreach (EmployeeTimeOff employeeTimeOff in employee.AssignedTimeOff) {
                                    if (commonTimeOff.Contains(employeeTimeOff.TimeOffTypeID)) {
                                        commonTimeOffCopy.Add(employeeTimeOff.TimeOffTypeID);
                                    } else {
                                        partialCommonTimeOff.Add(employeeTimeOff.TimeOffTypeID);
                                    }
                                }

                                // Common type IDs with no record for this employee become partial.
                                partialCommonTimeOff.AddRange(from aTimeOffId in commonTimeOff
                                                              where employee.AssignedTimeOff.Find(timeOff => timeOff.TimeOffTypeID == aTimeOffId) == null
                                                              select aTimeOffId);

                                // The captured variable is reassigned so the completed handler
                                // sees this latest list.
                                commonTimeOff = commonTimeOffCopy;
                            }

                            isFirstTime = false;

                            i = ++i;

                            // Make sure we didn't cancel
                            if (backgroundWorker.CancellationPending) {
                                // Cancelling between employees leaves both time-off list boxes
                                // unchanged.
                                args.Cancel = true;
                                return;
                            }

                            // Do progress
                            backgroundWorker.ReportProgress((i * 100) / DataSourceContainer.DataSource.Count);
                        }
                    } catch (System.Threading.ThreadAbortException) {
                        //
                        // Hide exceptions that occur when page is closed
						//
                        args.Cancel = true;
                    }
                };

                mTimeOffWorker.RunWorkerCompleted += (sender, args) => {
                    tabCCSTimeOff.Controls.Remove(loadingPanel);
                    loadingPanel.Dispose();

                    if (!args.Cancelled && args.Error == null) {
                        availableTimeOffListBox.Items.Clear();

                        // The selection is dropped first, and only when one exists, so no item is
                        // selected while the assigned items are removed.
                        if (assignedTimeOffListBox.SelectedIndex > -1) {
                            assignedTimeOffListBox.SelectedIndex = -1;
                        }

                        assignedTimeOffListBox.Items.Clear();

                        foreach (TimeOff timeOff in mFullTimeOffList) {
                            TypeData item = new TypeData(timeOff.ID, timeOff.Name);

                            // Common wins over partial. Types held by no employee go only to the
                            // available list.
                            if (commonTimeOff.Contains(timeOff.ID)) {
                                assignedTimeOffListBox.Items.Add(item);
                            } else if (partialCommonTimeOff.Contains(timeOff.ID)) {
                                // Partial types share one flagged TypeData between both list
                                // boxes.
                                item.IsPartial = true;
                                availableTimeOffListBox.Items.Add(item);
                                assignedTimeOffListBox.Items.Add(item);
                            } else {
                                availableTimeOffListBox.Items.Add(item);
                            }
                        }
                    }
                };

                mTimeOffWorker.RunWorkerAsync();
            } catch {
                // A failure during setup takes the panel off the tab before the exception is
                // passed on.
                tabCCSTimeOff.Controls.Remove(loadingPanel);
                throw;
            }

        }

        #endregion

        #region Skills

        /// <summary>
        /// Splits skills between the available and assigned list boxes using the same
        /// common/partial logic. Employee skills are matched by SkillTypeID against each Skill's
        /// ID.
        /// </summary>
        private void FillSkillAssignmentLists() {

            // The level control is switched off while the lists are rebuilt; nothing in this
            // method turns it back on.
            skillLevelNumericUpDown.Enabled = false;

            LoadingStatusPanel loadingPanel = new LoadingStatusPanel();
            tabCCSSkills.Controls.Add(loadingPanel);
            loadingPanel.Dock = DockStyle.Fill;
            loadingPanel.BringToFront();

            if (mSkillWorker.IsBusy) {
                mSkillWorker.CancelAsync();
            }

            mSkillWorker = new System.ComponentModel.BackgroundWorker() { WorkerSupportsCancellation = true, WorkerReportsProgress = true };

            List<Guid> commonSkill = new List<Guid>();
            List<Guid> partialCommonSkill = new List<Guid>();

            try {
                mSkillWorker.ProgressChanged += (sender, args) => {
                    BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                    if (backgroundWorker != null && !backgroundWorker.CancellationPending) {
                        // Up the progress bar.
                        loadingPanel.ProgressBar.Value = args.ProgressPercentage;
                    }
                };

                mSkillWorker.DoWork += (sender, args) => {
                    try {
                        BackgroundWorker backgroundWorker = sender as BackgroundWorker;

                        if (backgroundWorker == null || backgroundWorker.CancellationPending) {
                            args.Cancel = true;
                            return;
                        }

                        // The skill catalogue is loaded on the worker thread and read by the
                        // completed handler.
                        mFullSkillList = SkillCollection.GetAll();

                        bool isFirstTime = true;

                        //
                        // Set this integer equal to 0 so we can use it to report progress.
                        //
                        int i = 0;

                        foreach (object o in DataSourceContainer.DataSource) {
                            Employee employee = (Employee)o;

                            if (isFirstTime) {
                                // The first employee's skill type IDs seed the common set; later
                                // employees can only shrink it.
                                commonSkill.AddRange(from EmployeeSkill skill in employee.AssignedSkill select skill.SkillTypeID);
                            } else {
                                List<Guid> commonSkillCopy = new List<Guid>();

                                foreach (EmployeeSkill employeeSkill in employee.AssignedSkill) {
                                    if (commonSkill.Contains(employeeSkill.SkillTypeID)) {
                                        commonSkillCopy.Add(employeeSkill.SkillTypeID);
                                    } else {
                                        partialCommonSkill.Add(employeeSkill.SkillTypeID);
                                    }
                                }

                                // Common skill IDs that this employee lacks become partial.
                                partialCommonSkill.AddRange(from aSkillId in commonSkill
                                                            where employee.AssignedSkill.Find(skill => skill.SkillTypeID == aSkillId) == null
                                                            select aSkillId);

                                // The captured variable is reassigned so the completed handler
                                // sees the final common set.
                                commonSkill = commonSkillCopy;
                            }

                            isFirstTime = false;

                            i = ++i;

                            //
                            // Make sure we didn't cancel
                            //
                            if (backgroundWorker.CancellationPending) {
                                // A cancelled run leaves the skill list boxes as they were.
                                args.Cancel = true;
                                return;
                            }

                            //
                            // Do progress
                            //
                            backgroundWorker.ReportProgress((i * 100) / DataSourceContainer.DataSource.Count);
                        }
                    } catch (System.Threading.ThreadAbortException) {
                        //
                        // Hide exceptions that occur when page is closed
                        //
                        args.Cancel = true;
                    }
                };

                mSkillWorker.RunWorkerCompleted += (sender, args) => {
                    tabCCSSkills.Controls.Remove(loadingPanel);
                    loadingPanel.Dispose();

                    if (!args.Cancelled && args.Error == null) {
                        availableSkillListBox.Items.Clear();
                        assignedSkillListBox.Items.Clear();

                        foreach (Skill skill in mFullSkillList) {
                            TypeData item = new TypeData(skill.ID, skill.Name);

                            // Common is tested first. Skills held by no employee go only to the
                            // available list.
                            if (commonSkill.Contains(skill.ID)) {
                                assignedSkillListBox.Items.Add(item);
                            } else if (partialCommonSkill.Contains(skill.ID)) {
                                // A partial skill is one flagged TypeData shown in both list
                                // boxes.
                                item.IsPartial = true;
                                availableSkillListBox.Items.Add(item);
                                assignedSkillListBox.Items.Add(item);
                            } else {
                                availableSkillListBox.Items.Add(item);
                            }
                        }
                    }
                };

                mSkillWorker.RunWorkerAsync();
            } catch {
                // A failure during setup takes the panel off the tab before the exception is
                // passed on.
                tabCCSSkills.Controls.Remove(loadingPanel);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// The CCS information is filled only when the WFS tab becomes the selected main tab;
        /// selecting any other main tab does nothing.
        /// </summary>
        private void OnTabControlMainSelectedIndexChanged(object sender, EventArgs e) {
            if (tabControlMain.SelectedTab == tabWFS) {
                PopulateCcsInfo();
            }
        }
        /// <summary>
        /// Any change of the inner CCS tab refills the CCS information.
        /// </summary>
        private void OnTabControlCcsSelectedIndexChanged(object sender, EventArgs e) {
            PopulateCcsInfo();
        }
    }
}

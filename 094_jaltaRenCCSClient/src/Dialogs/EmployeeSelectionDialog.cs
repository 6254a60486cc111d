/*
 * Lets a user choose which employees belong to a schedule. It shows a lazily built tree of ACD
 * queue groups, queues, agent groups and employees beside a grid of employees with an include
 * checkbox. Choosing a schedule in the combo box rebuilds the tree and, when the schedule has a
 * queue or queue group, limits the grid to employees reachable from the selected tree node. Every
 * include or remove goes through changeScheduleEmployeeSelection, which records pending additions
 * and removals per schedule ID instead of editing the data set. On OK, the pending changes are
 * either applied to a copy and sent to the server on a background thread, or written into a
 * caller-supplied configuration, depending on which constructor built the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using jaltaRen.BAL;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Client.Properties;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Modal dialog; the grid is regenerated from the data sets plus the pending lists each time,
    /// so those lists must match what the user has ticked.
    /// </summary>
    public class EmployeeSelectionDialog : Form
    {
        /// <summary>
        /// The "Empty" values mark tree nodes whose only child is a blank placeholder; expanding
        /// one fills in its real children and switches it to the matching "Filled" value, so each
        /// node is populated once. Employee marks a leaf.
        /// </summary>
        private enum DeviceType : byte
        {
            QueueGroupEmpty, QueueGroupFilled, QueueEmpty, QueueFilled, AgentGroupEmpty, AgentGroupFilled, Employee
        }

        /// <summary>
        /// Stored in TreeNode.Tag. Because this is a struct, changing DeviceType on a local copy
        /// has no effect until the copy is assigned back to Tag, which acdDeviceTree_BeforeExpand
        /// does after each change.
        /// </summary>
        private struct NodeData
        {
            private DeviceType m_deviceType;
            /// <summary>
            /// Holds a queue group, queue, agent group or employee row from the ACD data. The casts
            /// in acdDeviceTree_BeforeExpand and addNodeChildrenToVisibleEmployee rely on this row
            /// matching the device type.
            /// </summary>
            private DataRow m_dataRow;

            public NodeData(DeviceType deviceType, DataRow dataRow)
            {
                m_deviceType = deviceType;
                m_dataRow = dataRow;
            }

            public DeviceType DeviceType
            {
                get { return m_deviceType; }
                set { m_deviceType = value;}
            }

            public DataRow DataRow
            {
                get { return m_dataRow; }
                set { m_dataRow = value;}
            }
        }
        #region ListItem Class

        /// <summary>
        /// Combo box entry: ToString returns the name so the combo box shows it, and ID is used to
        /// look up the schedule row.
        /// </summary>
        private struct ListItem
        {
            private Guid m_id;
            private string m_name;

            public ListItem(Guid id, string name)
            {
                m_id = id;
                m_name = name;
            }

            public Guid ID
            {
                get { return m_id; }
            }

            public string Name
            {
                get { return m_name; }
            }

            public override string ToString()
            {
                return m_name;
            }
        }

        #endregion

        /// <summary>
        /// Set by every selection change; only the Cancel button reads it, to decide whether to
        /// confirm discarding changes.
        /// </summary>
        private bool m_dataChanged;
        /// <summary>
        /// Pending additions: schedule ID to employee IDs, not yet in any data set. The same ID can
        /// be appended more than once, so the shared-configuration path in okButton_Click checks
        /// for an existing relation before adding one.
        /// </summary>
        private Dictionary<Guid, List<Guid>> m_addedEmployeesForSchedules;
        /// <summary>
        /// Pending removals, keyed the same way. An ID is taken out of the opposite list whenever
        /// it is added to this one.
        /// </summary>
        private Dictionary<Guid, List<Guid>> m_removedEmployeesForSchedules;

        /// <summary>
        /// Shown in availableSelectedLabel. populateEmployeeList recomputes both counts, and
        /// changeScheduleEmployeeSelection nudges the selected count by one per change.
        /// </summary>
        private int m_availableAgents;
        private int m_selectedAgents;
        /// <summary>
        /// When true, the grid shows only employees whose IDs are keys of m_visibleEmployees, which
        /// is filled by walking the tree below a node.
        /// </summary>
        private bool m_filterEmployeesBySelectedNode;
        private Dictionary<Guid, TreeNode> m_visibleEmployees;

        /// <summary>
        /// Either the shared SchedulingData configuration or one passed in by the caller.
        /// okButton_Click and OnClosing compare it by reference with the shared instance to choose
        /// their behaviour.
        /// </summary>
        private ConfigurationData m_localConfiguration;

        /// <summary>
        /// Set only by the constructor that takes a configuration; okButton_Click reads it when the
        /// configuration is not the shared one.
        /// </summary>
        private ConfigurationData.tblScheduleRow m_newSchedRow;

        /// <summary>
        /// When true, unchecking or removing an employee never shows the removal warning.
        /// </summary>
        private bool m_isNewSchedule;

        /// <summary>
        /// Passes Guid.Empty and false, so the schedule list depends only on how many schedules are
        /// loaded.
        /// </summary>
        public EmployeeSelectionDialog() : this(Guid.Empty, false) { }

        /// <summary>
        /// Begins a server update of type EmployeeSelection; OnClosing cancels it if it is still
        /// pending when the dialog closes.
        /// </summary>
        public EmployeeSelectionDialog(Guid selectedScheduleID, bool isNewSchedule)
        {
            InitializeComponent();

            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.EmployeeSelection);
            m_isNewSchedule = isNewSchedule;

            m_localConfiguration = SchedulingData.Instance.ConfigurationData;

            m_addedEmployeesForSchedules = new Dictionary<Guid, List<Guid>>();
            m_removedEmployeesForSchedules = new Dictionary<Guid, List<Guid>>();

            m_filterEmployeesBySelectedNode = false;
            m_visibleEmployees = new Dictionary<Guid, TreeNode>();

            int loadedItemIndex = 0;

            // With no loaded schedules, or for a new schedule, only the requested schedule is
            // offered and the combo box is locked. Otherwise every loaded schedule is listed and
            // the requested one is preselected. For example, with A, B and C loaded and B
            // requested, the index becomes 1. If the requested ID is not among them, the index
            // stays 0.
            if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.Count == 0 || isNewSchedule)
            {
                ConfigurationData.tblScheduleRow schedRow = m_localConfiguration.tblSchedule.FindByScheduleID(selectedScheduleID);
                this.loadedSchedulesComboBox.Items.Add(new ListItem(schedRow.ScheduleID, schedRow.DisplayName));
                loadedSchedulesComboBox.Enabled = false;
            }
            else
            {
                foreach (TimeEventData.tblLoadedScheduleRow loadedRow in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
                {
                    ConfigurationData.tblScheduleRow schedRow = m_localConfiguration.tblSchedule.FindByScheduleID(loadedRow.ScheduleID);
                    this.loadedSchedulesComboBox.Items.Add(new ListItem(schedRow.ScheduleID, schedRow.DisplayName));

                    if (selectedScheduleID == schedRow.ScheduleID)
                    {
                        loadedItemIndex = loadedSchedulesComboBox.Items.Count - 1;
                    }
                }
            }

            // Moving the index from -1 raises SelectedIndexChanged, which builds the tree and the
            // grid. This must run after the dictionaries above are created.
            loadedSchedulesComboBox.SelectedIndex = loadedItemIndex;
        }

        /// <summary>
        /// Works on the caller's configuration and starts no server update. OnClosing therefore
        /// skips its cancel, and OK writes additions into this configuration instead of sending
        /// them.
        /// </summary>
        public EmployeeSelectionDialog(Guid selectedScheduleID, ConfigurationData localConfiguration)
        {
            InitializeComponent();
            m_isNewSchedule = false;

            m_localConfiguration = localConfiguration;
            m_addedEmployeesForSchedules = new Dictionary<Guid, List<Guid>>();
            m_removedEmployeesForSchedules = new Dictionary<Guid, List<Guid>>();

            m_filterEmployeesBySelectedNode = false;
            m_visibleEmployees = new Dictionary<Guid, TreeNode>();

            ConfigurationData.tblScheduleRow schedRow = m_localConfiguration.tblSchedule.FindByScheduleID(selectedScheduleID);
            this.loadedSchedulesComboBox.Items.Add(new ListItem(schedRow.ScheduleID, schedRow.DisplayName));
            loadedSchedulesComboBox.Enabled = false;

            this.m_newSchedRow = schedRow;
            loadedSchedulesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// DataSet.GetChanges returns null when the configuration holds no changes. This is only
        /// filled in when the dialog was built with a caller-supplied configuration.
        /// </summary>
        public ConfigurationData ConfigurationChanges
        {
            get { return m_localConfiguration.GetChanges() as ConfigurationData;}
        }

        /// <summary>
        /// Runs on every close path. The cancel applies only when the dialog works on the shared
        /// configuration, where the constructor began the update.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (m_localConfiguration == SchedulingData.Instance.ConfigurationData && ServerUpdateManager.HasPendingUpdateToSend)
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }
        }
        /// <summary>
        /// Rebuilds the tree root for the selected schedule. A queue is checked before a queue
        /// group, so a schedule with both shows the queue. The root gets a blank child only when it
        /// has members, which gives it an expand arrow without loading its children yet.
        /// </summary>
        private void loadedSchedulesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem item = (ListItem)loadedSchedulesComboBox.SelectedItem;
            ConfigurationData.tblScheduleRow schedRow = m_localConfiguration.tblSchedule.FindByScheduleID(item.ID);

            m_filterEmployeesBySelectedNode = false;
            m_visibleEmployees.Clear();

            acdDeviceTree.Nodes.Clear();
            if (!schedRow.IsQueueIDNull())
            {
                // Loads this queue's ACD data into SchedulingData.Instance.ACDConfigurationData;
                // the FindByPkey on the next line reads from it.
                RemoteDataAccessManager.LoadQueueACDConfigurationData(schedRow.QueueID);
                ACDConfigurationData.tblQueueRow queueRow = SchedulingData.Instance.ACDConfigurationData.tblQueue.FindByPkey(schedRow.QueueID);
                TreeNode queueNode = new TreeNode(queueRow.Name);
                queueNode.Tag = new NodeData(DeviceType.QueueEmpty, queueRow);
                if (queueRow.GettblQueueAgentGroupMembersRows().Length > 0)
                {
                    queueNode.Nodes.Add(new TreeNode());
                }
                acdDeviceTree.Nodes.Add(queueNode);
            }
            else if (!schedRow.IsQueueGroupIDNull())
            {
                RemoteDataAccessManager.LoadQueueGroupACDConfigurationData(schedRow.QueueGroupID);
                ACDConfigurationData.tblQueueGroupRow queueGroupRow = SchedulingData.Instance.ACDConfigurationData.tblQueueGroup.FindByPkey(schedRow.QueueGroupID);
                TreeNode queueGroupNode = new TreeNode(queueGroupRow.Name);
                queueGroupNode.Tag = new NodeData(DeviceType.QueueGroupEmpty, queueGroupRow);
                if (queueGroupRow.GettblQueueGroupMembersRows().Length > 0)
                {
                    queueGroupNode.Nodes.Add(new TreeNode());
                }
                acdDeviceTree.Nodes.Add(queueGroupNode);
            }

            // With neither a queue nor a queue group, the tree panel is hidden and the grid lists
            // every configuration employee unfiltered.
            queueInfoAgentListSplit.Panel1Collapsed = (schedRow.IsQueueGroupIDNull() && schedRow.IsQueueIDNull());
            if (!schedRow.IsQueueGroupIDNull() || !schedRow.IsQueueIDNull())
            {
                m_filterEmployeesBySelectedNode = true;
                m_visibleEmployees.Clear();
                // Starts with the root as the filter, so the grid first shows every employee
                // reachable under it. The walk forces every lazy node below the root to populate.
                addNodeChildrenToVisibleEmployee(acdDeviceTree.Nodes[0]);
            }

            populateEmployeeList();

            // Uses the counts just computed by populateEmployeeList.
            availableSelectedLabel.Text = string.Format(DialogResources.EmployeeSelection_AvailableSelectedLabel,
                m_availableAgents, m_selectedAgents);
        }

        private void groupBySupervisorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
           // Group index 0 groups the grid by supervisor; -1 removes the grouping.
           selectEmployeeGridView.Columns["SupervisorName"].GroupIndex = 
               (groupBySupervisorCheckBox.Checked ? 0 : -1);
        }

        /// <summary>
        /// The check editor allows a grayed third state because disabled rows hold null. This keeps
        /// keyboard toggling from putting an enabled row into that state.
        /// </summary>
        private void employeeSelectionCheckEdit_CheckStateChanged(object sender, EventArgs e)
        {
            int[] selectedRows = selectEmployeeGridView.GetSelectedRows();

            if (selectedRows.Length == 1)
            {
                CheckEdit checkEdit = sender as CheckEdit;

                if ((bool)selectEmployeeGridView.GetDataRow(selectedRows[0])["IsEnabledEmployee"])
                {
                    // Don't allow user to set an enabled employee row to thrid state using space key toggling.
                    if (checkEdit.CheckState == CheckState.Indeterminate)
                        checkEdit.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected. Disabled rows, for ACD employees missing
        /// from the configuration, are forced back to null and indeterminate. For enabled rows,
        /// unchecking an existing schedule can ask for confirmation; a refusal restores both the
        /// row value and the editor.
        /// </summary>
        private void employeeSelectionCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            int[] selectedRows = selectEmployeeGridView.GetSelectedRows();

            if (selectedRows.Length == 1)
            {
                CheckEdit checkEdit = sender as CheckEdit;
                DataRow viewRow = selectEmployeeGridView.GetDataRow(selectedRows[0]);

                if (!(bool)viewRow["IsEnabledEmployee"])
                {
                    // We need to make sure the user cannot toggle the checkbox on a row that is disabled.
                    viewRow["IsSelectedEmployee"] = DBNull.Value;
                    checkEdit.CheckState = CheckState.Indeterminate;
                    return;
                }


                ListItem item = (ListItem)loadedSchedulesComboBox.SelectedItem;
                ConfigurationData.tblScheduleRow scheduleRow = m_localConfiguration.tblSchedule.FindByScheduleID(item.ID);
                Guid employeeID = (Guid)viewRow["EmployeeID"];

                bool canModify = true;

                // The preference is stored as text, and bool.Parse accepts only "True" or "False",
                // ignoring case.
                bool showPrompt = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference
                    .FindByPreferenceID((short)Preference.Warning_EmployeeRemovedFromSchedule).Value);

                if (!checkEdit.Checked && showPrompt && !m_isNewSchedule)
                {
                    DoNotAskAgainMessageBox dlg = new DoNotAskAgainMessageBox(
                        Properties.Resources.WarningIcon.ToBitmap(),
                        DialogResources.EmployeeSelectionCaption,
                        DialogResources.EmployeeSelection_RemovingSelectedEmployeeMessage,
                        Preference.Warning_EmployeeRemovedFromSchedule);
                    canModify = (dlg.ShowDialog() == DialogResult.Yes);
                }

                if (canModify)
                {
                    changeScheduleEmployeeSelection(scheduleRow.ScheduleID, employeeID, checkEdit.Checked);
                }
                else
                {
                    // Both the data row and the editor are restored so the grid and the editor
                    // agree after a refusal.
                    viewRow["IsSelectedEmployee"] = !checkEdit.Checked;
                    checkEdit.Checked = !checkEdit.Checked;
                }
            }
        }

        /// <summary>
        /// Only rows currently true are removed; null rows of disabled employees and false rows are
        /// skipped. The prompt is shown at most once per click, at the first eligible row, so a
        /// refusal stops the loop before anything is removed.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            ListItem item = (ListItem)loadedSchedulesComboBox.SelectedItem;

            int[] selectedRows = selectEmployeeGridView.GetSelectedRows();
            bool promptShowed = false;

            foreach (int index in selectedRows)
            {
                DataRow viewRow = selectEmployeeGridView.GetDataRow(index);
                if (!viewRow.IsNull("IsSelectedEmployee") && (bool)viewRow["IsSelectedEmployee"])
                {
                    bool canModify = true;

                    bool showPrompt = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference
                        .FindByPreferenceID((short)Preference.Warning_EmployeeRemovedFromSchedule).Value);

                    if (!promptShowed && showPrompt && !m_isNewSchedule)
                    {
                        DoNotAskAgainMessageBox dlg = new DoNotAskAgainMessageBox(
                            Properties.Resources.WarningIcon.ToBitmap(),
                            DialogResources.EmployeeSelectionCaption,
                            DialogResources.EmployeeSelection_RemovingSelectedEmployeeMessage,
                            Preference.Warning_EmployeeRemovedFromSchedule);
                        canModify = (dlg.ShowDialog() == DialogResult.Yes);

                        promptShowed = true;
                    }

                    if (canModify)
                    {
                        viewRow["IsSelectedEmployee"] = false;
                        changeScheduleEmployeeSelection(item.ID, (Guid)viewRow["EmployeeID"], false);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only rows holding false are included; null rows of disabled employees and rows already
        /// true are skipped, so the selected count is not raised twice.
        /// </summary>
        private void includeButton_Click(object sender, EventArgs e)
        {
            ListItem item = (ListItem)loadedSchedulesComboBox.SelectedItem;
            int[] selectedRows = selectEmployeeGridView.GetSelectedRows();

            foreach (int index in selectedRows)
            {
                DataRow viewRow = selectEmployeeGridView.GetDataRow(index);
                if (!viewRow.IsNull("IsSelectedEmployee") && !(bool)viewRow["IsSelectedEmployee"])
                {
                    viewRow["IsSelectedEmployee"] = true;
                    changeScheduleEmployeeSelection(item.ID, (Guid)viewRow["EmployeeID"], true);
                }
            }
        }

        /// <summary>
        /// Selects every grid row and reuses the Include handler; the selection stays on all rows
        /// afterwards.
        /// </summary>
        private void includeAllButton_Click(object sender, EventArgs e)
        {
            selectEmployeeGridView.SelectAll();
            includeButton_Click(includeAllButton, EventArgs.Empty);
        }

        /// <summary>
        /// Same as Include All, using the Remove handler, so the single removal prompt still
        /// applies.
        /// </summary>
        private void removeAllButton_Click(object sender, EventArgs e)
        {
            selectEmployeeGridView.SelectAll();
            removeButton_Click(removeAllButton, EventArgs.Empty);
        }

        /// <summary>
        /// Asks for confirmation only when something changed and the preference allows it. Pending
        /// lists are discarded with the dialog.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            bool canProceed = true;

            bool showPrompt = bool.Parse(SchedulingData.Instance.ConfigurationData.tblPreference
                .FindByPreferenceID((short)Preference.General_ConfirmDialogCancel).Value);

            if (m_dataChanged && showPrompt)
            {
                DoNotAskAgainMessageBox dlg = new DoNotAskAgainMessageBox(
                    Properties.Resources.WarningIcon.ToBitmap(),
                    DialogResources.Generic_CancelChangeCaption,
                    DialogResources.Generic_CancelChangeMessage, 
                    Preference.General_ConfirmDialogCancel);
                canProceed = (dlg.ShowDialog() == DialogResult.Yes);
            }

            if (canProceed)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Shared configuration: pending changes are applied to a copy that is sent from a
        /// background thread. Caller configuration: additions are written into it directly and the
        /// dialog closes.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (m_localConfiguration == SchedulingData.Instance.ConfigurationData)
            {
                if (m_addedEmployeesForSchedules.Count > 0 || m_removedEmployeesForSchedules.Count > 0)
                {
                    // Raised before the copy is edited and sent; processConfigurationChange raises
                    // the matching completion event after the send.
                    SchedulingData.Instance.FireSelectingEmployeesForSchedules();

                    // DataSet.Copy copies structure and data, so the edits below change only the
                    // copy and leave the shared data set untouched here.
                    ConfigurationData changeConfiguration = m_localConfiguration.Copy() as ConfigurationData;

                    foreach (Guid scheduleID in m_addedEmployeesForSchedules.Keys)
                    {
                        ConfigurationData.tblScheduleRow schedRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
                        foreach (Guid employeeID in m_addedEmployeesForSchedules[scheduleID])
                        {
                            ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);

                            // Skips employees already related to the schedule, which also covers
                            // an ID appended twice to the pending list.
                            if (changeConfiguration.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(scheduleID, employeeID) == null)
                            {
                                changeConfiguration.tblScheduleEmployeeRelation.AddtblScheduleEmployeeRelationRow(schedRow, employeeRow);
                            }
                        }
                    }

                    foreach (Guid scheduleID in m_removedEmployeesForSchedules.Keys)
                    {
                        ConfigurationData.tblScheduleRow schedRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
                        foreach (Guid employeeID in m_removedEmployeesForSchedules[scheduleID])
                        {
                            // Removals look up the employee in the copy; a missing relation is
                            // simply skipped.
                            ConfigurationData.tblEmployeeRow employeeRow = changeConfiguration.tblEmployee.FindByEmployeeID(employeeID);

                            DataRow tblScheduleEmployeeRelationRow =
                                changeConfiguration.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(schedRow.ScheduleID, employeeRow.EmployeeID);

                            if (tblScheduleEmployeeRelationRow != null)
                            {
                                // DataRow.Delete marks an existing row as deleted so it travels
                                // with the change set.
                                tblScheduleEmployeeRelationRow.Delete();
                            }
                        }
                    }

                    // The form stays disabled while the thread runs; the thread closes it through
                    // CloseAsOk on the UI thread.
                    this.Enabled = false;

                    // Update server
                    Thread serverUpdateThread = new Thread(processConfigurationChange) { IsBackground = true, Name = "Employee Selection Configuration Thread" };
                    // A background thread does not keep the process alive if the application
                    // exits.
                    serverUpdateThread.Start(changeConfiguration);
                }
                else
                {
                    // Nothing pending: closing a modal form without a result leaves the caller
                    // seeing Cancel.
                    Close();
                }
            } else
            {
                // Only additions recorded under m_newSchedRow's schedule ID are written, straight
                // into the caller's configuration.
                if (m_addedEmployeesForSchedules.Count > 0)
                {
                    foreach (Guid employeeID in m_addedEmployeesForSchedules[m_newSchedRow.ScheduleID])
                    {
                        ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
                        m_localConfiguration.tblScheduleEmployeeRelation.AddtblScheduleEmployeeRelationRow(m_newSchedRow, employeeRow);
                    }
                }
                Close();
            }

        }

        /// <summary>
        /// Runs on the background thread with the copied configuration as state. On any exception
        /// it shows a conflict message, logs the error and calls Application.Exit. Afterwards it
        /// marshals CloseAsOk to the UI thread.
        /// </summary>
        private void processConfigurationChange(object state)
        {
            try
            {
                SchedulingData.Instance.SendConfigurationData(DataUpdateType.EmployeeSelection, state as ConfigurationData);
                SchedulingData.Instance.FireSelectedEmployeesForSchedules();
            }
            catch (Exception)
            {
                // The message box is shown through Invoke so it runs on the thread that owns the
                // form.
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)delegate()
                    {
                        MessageBox.Show(DialogResources.EmployeeSelection_ConflictDetected);
                    });
                } else
                {
                    MessageBox.Show(DialogResources.EmployeeSelection_ConflictDetected);
                }
                Logger.Log(Level.ERROR, "Schedule data was modified by another user while processing changes, client will need to restart to avoid conflicts.");
                System.Windows.Forms.Application.Exit();
            }

            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate()
                {
                    CloseAsOk();
                });
            } else
            {
                CloseAsOk();
            }
        }

        /// <summary>
        /// Sets the result before closing so the modal caller sees OK.
        /// </summary>
        private void CloseAsOk()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Populates a lazy node the first time it expands and writes the updated struct back to
        /// Tag. addNodeChildrenToVisibleEmployee also calls this directly with a null sender.
        /// </summary>
        private void acdDeviceTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            NodeData data = (NodeData)e.Node.Tag;

            if (data.DeviceType == DeviceType.QueueGroupEmpty)
            {
                populateQueueGroupNode(data.DataRow as ACDConfigurationData.tblQueueGroupRow, e.Node);
                data.DeviceType = DeviceType.QueueGroupFilled;
                e.Node.Tag = data;
            }
            else if (data.DeviceType == DeviceType.QueueEmpty)
            {
                populateQueueNode(data.DataRow as ACDConfigurationData.tblQueueRow, e.Node);
                data.DeviceType = DeviceType.QueueFilled;
                e.Node.Tag = data;
            }
            else if (data.DeviceType == DeviceType.AgentGroupEmpty)
            {
                populateAgentGroupNode(data.DataRow as ACDConfigurationData.tblAgentGroupRow, e.Node);
                data.DeviceType = DeviceType.AgentGroupFilled;
                e.Node.Tag = data;
            }
        }

        /// <summary>
        /// Limits the grid to employees under the selected node; selecting an employee leaf shows
        /// just that employee.
        /// </summary>
        private void acdDeviceTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            m_filterEmployeesBySelectedNode = true;
            m_visibleEmployees.Clear();
            addNodeChildrenToVisibleEmployee(e.Node);
            populateEmployeeList();
        }

        /// <summary>
        /// Recursive walk collecting employee leaves. Lazy nodes are populated before recursing
        /// because their blank placeholder child has no Tag to unbox. A childless non-employee
        /// node, such as a queue with no agent groups, adds nothing. An employee reached through
        /// several agent groups is stored once.
        /// </summary>
        private void addNodeChildrenToVisibleEmployee(TreeNode node)
        {
            if (node.Nodes.Count > 0)
            {
                NodeData data = (NodeData)node.Tag;
                if (data.DeviceType == DeviceType.QueueGroupEmpty ||
                    data.DeviceType == DeviceType.QueueEmpty ||
                    data.DeviceType == DeviceType.AgentGroupEmpty)
                {
                    acdDeviceTree_BeforeExpand(null, new TreeViewCancelEventArgs(node, false, TreeViewAction.Expand));
                }

                foreach (TreeNode childNode in node.Nodes)
                {
                    addNodeChildrenToVisibleEmployee(childNode);
                }
            }
            else
            {
                NodeData data = (NodeData)node.Tag;
                if (data.DeviceType == DeviceType.Employee)
                {
                    ACDConfigurationData.tblEmployeeRow employeeRow = data.DataRow as ACDConfigurationData.tblEmployeeRow;
                    if (!m_visibleEmployees.ContainsKey(employeeRow.Pkey))
                    {
                        m_visibleEmployees.Add(employeeRow.Pkey, node);
                    }
                }
            }
        }

        /// <summary>
        /// Starts an executable under the client install directory and passes the employee ID as
        /// its argument. When not exactly one row is selected, Guid.Empty is passed.
        /// </summary>
        private void editEmployee_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder(jaltaRen.BAL.Settings.Client.InstallDir);
            sb.Append(Path.DirectorySeparatorChar).Append(@"Applications\YSE\YourSiteExplorer.exe");

            Guid empID = Guid.Empty;

            int[] selectedRows = selectEmployeeGridView.GetSelectedRows();
            if (selectedRows.Length == 1)
            {
                DataRow viewRow = selectEmployeeGridView.GetDataRow(selectedRows[0]);
                if (viewRow != null)
                {
                    empID = (Guid)viewRow["EmployeeID"];
                }
            }

            Process.Start(sb.ToString(), empID.ToString());
        }

        /// <summary>
        /// Builds a new table on each call. With a queue or queue group, rows come from the ACD
        /// employees and may be filtered by the tree. Otherwise every configuration employee is
        /// listed as enabled.
        /// </summary>
        private void populateEmployeeList()
        {
            ListItem item = (ListItem)loadedSchedulesComboBox.SelectedItem;
            ConfigurationData.tblScheduleRow schedRow = m_localConfiguration.tblSchedule.FindByScheduleID(item.ID);

            DataTable newEmployeeTable = new DataTable("SelectedEmployees");
            newEmployeeTable.Columns.Add("EmployeeID", typeof(Guid));
            newEmployeeTable.Columns.Add("IsSelectedEmployee", typeof(bool));
            newEmployeeTable.Columns.Add("IsEnabledEmployee", typeof(bool));
            newEmployeeTable.Columns.Add("EmployeeName", typeof(string));
            newEmployeeTable.Columns.Add("SupervisorName", typeof(string));
            
            m_availableAgents = 0;
            m_selectedAgents = 0;

            if (!schedRow.IsQueueIDNull() || !schedRow.IsQueueGroupIDNull())
            {
                // Queue is selected as ACD data for schedule
                foreach (ACDConfigurationData.tblEmployeeRow acdEmployeeRow in SchedulingData.Instance.ACDConfigurationData.tblEmployee)
                {
                    // An ACD employee with no configuration row is disabled: its selection cell is
                    // null and it never counts as available.
                    ConfigurationData.tblEmployeeRow employeeRow =
                        SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(acdEmployeeRow.Pkey);
                    // Starts from the shared configuration's relation, then overlays pending
                    // changes. An employee in the relation but also in the removed list shows
                    // unchecked; one missing from the relation but in the added list shows
                    // checked.
                    bool isSelectedEmployee = (SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(
                        schedRow.ScheduleID, acdEmployeeRow.Pkey) != null);
                    bool isEnabledEmployee = (employeeRow != null);

                    if (isSelectedEmployee && m_removedEmployeesForSchedules.ContainsKey(schedRow.ScheduleID) &&
                        m_removedEmployeesForSchedules[schedRow.ScheduleID].Contains(acdEmployeeRow.Pkey))
                    {
                        isSelectedEmployee = false;
                    }
                    else if (!isSelectedEmployee && m_addedEmployeesForSchedules.ContainsKey(schedRow.ScheduleID) &&
                        m_addedEmployeesForSchedules[schedRow.ScheduleID].Contains(acdEmployeeRow.Pkey))
                    {
                        isSelectedEmployee = true;
                    }

                    string supervisorName = DialogResources.EmployeeSelection_Unsupervised;
                    if (employeeRow != null && !employeeRow.IsSupervisorIDNull())
                    {
                        supervisorName = SchedulingData.Instance.ConfigurationData.tblSupervisor.FindBySupervisorID(employeeRow.SupervisorID).SupervisorName;
                    }

                    object selected = null;
                    if (isEnabledEmployee)
                    {
                        selected = isSelectedEmployee;
                    }

                    // The filter decides only which rows are added; the counts cover every ACD
                    // employee. With 10 ACD employees, 8 in the configuration and 3 selected,
                    // filtering to 2 rows still shows 8 available and 3 selected.
                    if (!m_filterEmployeesBySelectedNode || m_visibleEmployees.ContainsKey(acdEmployeeRow.Pkey))
                    { 
                        newEmployeeTable.Rows.Add(acdEmployeeRow.Pkey, selected, isEnabledEmployee, acdEmployeeRow.FullName, supervisorName);
                    }

                    if (isEnabledEmployee)
                        m_availableAgents++;

                    if (isSelectedEmployee)
                        m_selectedAgents++;
                }
            } else
            {
                // No ACD source, so every configuration employee is listed, enabled and counted as
                // available.
                foreach (ConfigurationData.tblEmployeeRow employeeRow in SchedulingData.Instance.ConfigurationData.tblEmployee)
                {
                    bool isSelectedEmployee = (SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(
                        schedRow.ScheduleID, employeeRow.EmployeeID) != null);

                    newEmployeeTable.Rows.Add(
                        employeeRow.EmployeeID,
                        isSelectedEmployee,
                        true,
                        employeeRow.FullName,
                        (employeeRow.IsSupervisorIDNull()
                            ? DialogResources.EmployeeSelection_Unsupervised
                            : SchedulingData.Instance.ConfigurationData.tblSupervisor.FindBySupervisorID(employeeRow.SupervisorID).SupervisorName));

                    m_availableAgents++;
                    if (isSelectedEmployee) 
                        m_selectedAgents++;
                }
            }
            // Assigning a new table replaces every grid row.
            selectedEmployeeGrid.DataSource = newEmployeeTable;
        }

        /// <summary>
        /// Moves an employee ID between the pending lists for one schedule and updates the label.
        /// Re-including an employee removed earlier takes it out of the removed list and appends it
        /// to the added list; the existence check in okButton_Click then keeps a single relation
        /// row.
        /// </summary>
        private void changeScheduleEmployeeSelection(Guid scheduleID, Guid employeeID, bool isSelected)
        {
            m_dataChanged = true;
            if (isSelected)
            {
                if (m_removedEmployeesForSchedules.ContainsKey(scheduleID))
                {
                    m_removedEmployeesForSchedules[scheduleID].Remove(employeeID);
                }
                if (m_addedEmployeesForSchedules.ContainsKey(scheduleID))
                {
                    m_addedEmployeesForSchedules[scheduleID].Add(employeeID);
                }
                else
                {
                    List<Guid> employeeList = new List<Guid>();
                    employeeList.Add(employeeID);
                    m_addedEmployeesForSchedules[scheduleID] = employeeList;
                }
                // Adjusted by one instead of being recomputed, so it relies on callers changing
                // only rows whose state actually flips.
                ++m_selectedAgents;
            }
            else
            {
                if (m_addedEmployeesForSchedules.ContainsKey(scheduleID))
                {
                    m_addedEmployeesForSchedules[scheduleID].Remove(employeeID);
                }
                if (m_removedEmployeesForSchedules.ContainsKey(scheduleID))
                {
                    m_removedEmployeesForSchedules[scheduleID].Add(employeeID);
                }
                else
                {
                    List<Guid> employeeList = new List<Guid>();
                    employeeList.Add(employeeID);
                    m_removedEmployeesForSchedules[scheduleID] = employeeList;
                }
                --m_selectedAgents;
            }

            availableSelectedLabel.Text = string.Format(DialogResources.EmployeeSelection_AvailableSelectedLabel,
                m_availableAgents, m_selectedAgents);
        }

        /// <summary>
        /// Adds one lazy queue node per group member. A queue gets a placeholder child only if it
        /// has agent groups.
        /// </summary>
        private void populateQueueGroupNode(ACDConfigurationData.tblQueueGroupRow queueGroupRow, TreeNode queueGroupNode)
        {
            queueGroupNode.Nodes.Clear();

            foreach (ACDConfigurationData.tblQueueGroupMembersRow queueGroupMembers in queueGroupRow.GettblQueueGroupMembersRows())
            {
                ACDConfigurationData.tblQueueRow queueRow = queueGroupMembers.tblQueueRow;
                TreeNode queueNode = new TreeNode(queueRow.Name);
                queueNode.Tag = new NodeData(DeviceType.QueueEmpty, queueRow);

                if (queueRow.GettblQueueAgentGroupMembersRows().Length > 0)
                {
                    queueNode.Nodes.Add(new TreeNode());
                }

                queueGroupNode.Nodes.Add(queueNode);
            }
        }

        /// <summary>
        /// Adds one lazy agent group node per member. A placeholder is added only when at least one
        /// member agent maps to an employee row, so agent groups with no employees show no expand
        /// arrow.
        /// </summary>
        private void populateQueueNode(ACDConfigurationData.tblQueueRow queueRow, TreeNode queueNode)
        {
            queueNode.Nodes.Clear();

            foreach (ACDConfigurationData.tblQueueAgentGroupMembersRow queueAgentGroupMembers in queueRow.GettblQueueAgentGroupMembersRows())
            {
                ACDConfigurationData.tblAgentGroupRow agentGroupRow = queueAgentGroupMembers.tblConfig_AgentGroupRow;
                TreeNode agentGroupNode = new TreeNode(agentGroupRow.Name);
                agentGroupNode.Tag = new NodeData(DeviceType.AgentGroupEmpty, agentGroupRow);

                bool shouldAddExpander = false;
                foreach (ACDConfigurationData.tblAgentGroupMembersRow agentGroupMember in agentGroupRow.GettblAgentGroupMembersRows())
                {
                    if (agentGroupMember.tblConfig_AgentRow.tblEmployeeRow != null)
                    {
                        shouldAddExpander = true;
                        break;
                    }
                }
                if (shouldAddExpander)
                {
                    agentGroupNode.Nodes.Add(new TreeNode());
                }

                queueNode.Nodes.Add(agentGroupNode);
            }
        }

        /// <summary>
        /// Adds employee leaves. Each node's Name is the employee key, so Nodes.ContainsKey drops a
        /// second node for the same employee within this group.
        /// </summary>
        private void populateAgentGroupNode(ACDConfigurationData.tblAgentGroupRow agentGroupRow, TreeNode agentGroupNode)
        {
            agentGroupNode.Nodes.Clear();

            foreach (ACDConfigurationData.tblAgentGroupMembersRow agentGroupMember in agentGroupRow.GettblAgentGroupMembersRows())
            {
                ACDConfigurationData.tblEmployeeRow employeeRow = agentGroupMember.tblConfig_AgentRow.tblEmployeeRow;
                if (employeeRow != null)
                {
                    TreeNode employeeNode = new TreeNode(employeeRow.FullName);
                    employeeNode.Tag = new NodeData(DeviceType.Employee, employeeRow);
                    employeeNode.Name = employeeRow.Pkey.ToString();

                    if (!agentGroupNode.Nodes.ContainsKey(employeeRow.Pkey.ToString()))
                    {
                        agentGroupNode.Nodes.Add(employeeNode);
                    }
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer-created components that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox loadedSchedulesComboBox;
        private System.Windows.Forms.SplitContainer queueInfoAgentListSplit;
        private System.Windows.Forms.TreeView acdDeviceTree;
        private System.Windows.Forms.Button okButton;
        private DevExpress.XtraGrid.GridControl selectedEmployeeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView selectEmployeeGridView;
        private DevExpress.XtraGrid.Columns.GridColumn selectedColumn;
        private DevExpress.XtraGrid.Columns.GridColumn employeeNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn supervisorNameColumn;
        private System.Windows.Forms.CheckBox groupBySupervisorCheckBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit employeeSelectionCheckEdit;
        private System.Windows.Forms.Label availableSelectedLabel;
        private System.Windows.Forms.Button includeButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button editEmployee;
        private System.Windows.Forms.Button includeAllButton;
        private System.Windows.Forms.Button removeAllButton;

        /// <summary>
        /// Releases designer components only when called with disposing true, then defers to the
        /// base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Multi-row selection feeds the Include and Remove handlers, and the
        /// grayed check state lets disabled rows show null.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.selectedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.employeeSelectionCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.loadedSchedulesComboBox = new System.Windows.Forms.ComboBox();
            this.queueInfoAgentListSplit = new System.Windows.Forms.SplitContainer();
            this.acdDeviceTree = new System.Windows.Forms.TreeView();
            this.selectedEmployeeGrid = new DevExpress.XtraGrid.GridControl();
            this.selectEmployeeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.employeeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.supervisorNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBySupervisorCheckBox = new System.Windows.Forms.CheckBox();
            this.availableSelectedLabel = new System.Windows.Forms.Label();
            this.includeButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.editEmployee = new System.Windows.Forms.Button();
            this.includeAllButton = new System.Windows.Forms.Button();
            this.removeAllButton = new System.Windows.Forms.Button();
            this.queueInfoAgentListSplit.Panel1.SuspendLayout();
            this.queueInfoAgentListSplit.Panel2.SuspendLayout();
            this.queueInfoAgentListSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectedColumn
            // 
            this.selectedColumn.Caption = "Include in schedule";
            this.selectedColumn.ColumnEdit = this.employeeSelectionCheckEdit;
            this.selectedColumn.FieldName = "IsSelectedEmployee";
            this.selectedColumn.Name = "selectedColumn";
            this.selectedColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.selectedColumn.Visible = true;
            this.selectedColumn.VisibleIndex = 0;
            this.selectedColumn.Width = 103;
            // 
            // employeeSelectionCheckEdit
            // 
            this.employeeSelectionCheckEdit.AllowGrayed = true;
            this.employeeSelectionCheckEdit.AutoHeight = false;
            this.employeeSelectionCheckEdit.Name = "employeeSelectionCheckEdit";
            this.employeeSelectionCheckEdit.CheckedChanged += new System.EventHandler(this.employeeSelectionCheckEdit_CheckedChanged);
            this.employeeSelectionCheckEdit.CheckStateChanged += new System.EventHandler(this.employeeSelectionCheckEdit_CheckStateChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(795, 485);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Schedule";
            // 
            // loadedSchedulesComboBox
            // 
            this.loadedSchedulesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.loadedSchedulesComboBox.FormattingEnabled = true;
            this.loadedSchedulesComboBox.Location = new System.Drawing.Point(70, 12);
            this.loadedSchedulesComboBox.Name = "loadedSchedulesComboBox";
            this.loadedSchedulesComboBox.Size = new System.Drawing.Size(207, 21);
            this.loadedSchedulesComboBox.TabIndex = 2;
            this.loadedSchedulesComboBox.SelectedIndexChanged += new System.EventHandler(this.loadedSchedulesComboBox_SelectedIndexChanged);
            // 
            // queueInfoAgentListSplit
            // 
            this.queueInfoAgentListSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.queueInfoAgentListSplit.Location = new System.Drawing.Point(12, 39);
            this.queueInfoAgentListSplit.Name = "queueInfoAgentListSplit";
            // 
            // queueInfoAgentListSplit.Panel1
            // 
            this.queueInfoAgentListSplit.Panel1.Controls.Add(this.acdDeviceTree);
            // 
            // queueInfoAgentListSplit.Panel2
            // 
            this.queueInfoAgentListSplit.Panel2.Controls.Add(this.selectedEmployeeGrid);
            this.queueInfoAgentListSplit.Size = new System.Drawing.Size(858, 440);
            this.queueInfoAgentListSplit.SplitterDistance = 346;
            this.queueInfoAgentListSplit.TabIndex = 3;
            // 
            // acdDeviceTree
            // 
            this.acdDeviceTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.acdDeviceTree.Location = new System.Drawing.Point(0, 0);
            this.acdDeviceTree.Name = "acdDeviceTree";
            this.acdDeviceTree.Size = new System.Drawing.Size(346, 440);
            this.acdDeviceTree.TabIndex = 0;
            this.acdDeviceTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.acdDeviceTree_BeforeExpand);
            this.acdDeviceTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.acdDeviceTree_AfterSelect);
            // 
            // selectedEmployeeGrid
            // 
            this.selectedEmployeeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedEmployeeGrid.EmbeddedNavigator.Name = "";
            this.selectedEmployeeGrid.Location = new System.Drawing.Point(0, 0);
            this.selectedEmployeeGrid.LookAndFeel.SkinName = "The Asphalt World";
            this.selectedEmployeeGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.selectedEmployeeGrid.MainView = this.selectEmployeeGridView;
            this.selectedEmployeeGrid.Name = "selectedEmployeeGrid";
            this.selectedEmployeeGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.employeeSelectionCheckEdit});
            this.selectedEmployeeGrid.Size = new System.Drawing.Size(508, 440);
            this.selectedEmployeeGrid.TabIndex = 0;
            this.selectedEmployeeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selectEmployeeGridView});
            // 
            // selectEmployeeGridView
            // 
            this.selectEmployeeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.selectedColumn,
            this.employeeNameColumn,
            this.supervisorNameColumn});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.selectedColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            this.selectEmployeeGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.selectEmployeeGridView.GridControl = this.selectedEmployeeGrid;
            this.selectEmployeeGridView.Name = "selectEmployeeGridView";
            this.selectEmployeeGridView.OptionsCustomization.AllowColumnMoving = false;
            this.selectEmployeeGridView.OptionsCustomization.AllowColumnResizing = false;
            this.selectEmployeeGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.selectEmployeeGridView.OptionsSelection.MultiSelect = true;
            this.selectEmployeeGridView.OptionsView.ShowGroupPanel = false;
            this.selectEmployeeGridView.PaintStyleName = "Skin";
            // 
            // employeeNameColumn
            // 
            this.employeeNameColumn.Caption = "Employee name";
            this.employeeNameColumn.FieldName = "EmployeeName";
            this.employeeNameColumn.Name = "employeeNameColumn";
            this.employeeNameColumn.OptionsColumn.AllowEdit = false;
            this.employeeNameColumn.OptionsColumn.ReadOnly = true;
            this.employeeNameColumn.Visible = true;
            this.employeeNameColumn.VisibleIndex = 1;
            this.employeeNameColumn.Width = 219;
            // 
            // supervisorNameColumn
            // 
            this.supervisorNameColumn.Caption = "Supervisor Name";
            this.supervisorNameColumn.FieldName = "SupervisorName";
            this.supervisorNameColumn.Name = "supervisorNameColumn";
            this.supervisorNameColumn.OptionsColumn.AllowEdit = false;
            this.supervisorNameColumn.OptionsColumn.ReadOnly = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(714, 485);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // groupBySupervisorCheckBox
            // 
            this.groupBySupervisorCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBySupervisorCheckBox.AutoSize = true;
            this.groupBySupervisorCheckBox.Location = new System.Drawing.Point(750, 14);
            this.groupBySupervisorCheckBox.Name = "groupBySupervisorCheckBox";
            this.groupBySupervisorCheckBox.Size = new System.Drawing.Size(120, 17);
            this.groupBySupervisorCheckBox.TabIndex = 5;
            this.groupBySupervisorCheckBox.Text = "Group by supervisor";
            this.groupBySupervisorCheckBox.UseVisualStyleBackColor = true;
            this.groupBySupervisorCheckBox.CheckedChanged += new System.EventHandler(this.groupBySupervisorCheckBox_CheckedChanged);
            // 
            // availableSelectedLabel
            // 
            this.availableSelectedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.availableSelectedLabel.AutoSize = true;
            this.availableSelectedLabel.Location = new System.Drawing.Point(9, 490);
            this.availableSelectedLabel.Name = "availableSelectedLabel";
            this.availableSelectedLabel.Size = new System.Drawing.Size(240, 13);
            this.availableSelectedLabel.TabIndex = 6;
            this.availableSelectedLabel.Text = "Available agents = 0000, Selected agents = 0000";
            // 
            // includeButton
            // 
            this.includeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.includeButton.Location = new System.Drawing.Point(354, 485);
            this.includeButton.Name = "includeButton";
            this.includeButton.Size = new System.Drawing.Size(75, 23);
            this.includeButton.TabIndex = 7;
            this.includeButton.Text = "Include";
            this.includeButton.UseVisualStyleBackColor = true;
            this.includeButton.Click += new System.EventHandler(this.includeButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(435, 485);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 8;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // editEmployee
            // 
            this.editEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editEmployee.Location = new System.Drawing.Point(255, 485);
            this.editEmployee.Name = "editEmployee";
            this.editEmployee.Size = new System.Drawing.Size(82, 23);
            this.editEmployee.TabIndex = 9;
            this.editEmployee.Text = "Edit Employee";
            this.editEmployee.UseVisualStyleBackColor = true;
            this.editEmployee.Click += new System.EventHandler(this.editEmployee_Click);
            // 
            // includeAllButton
            // 
            this.includeAllButton.Location = new System.Drawing.Point(528, 485);
            this.includeAllButton.Name = "includeAllButton";
            this.includeAllButton.Size = new System.Drawing.Size(82, 23);
            this.includeAllButton.TabIndex = 10;
            this.includeAllButton.Text = "Include All";
            this.includeAllButton.UseVisualStyleBackColor = true;
            this.includeAllButton.Click += new System.EventHandler(this.includeAllButton_Click);
            // 
            // removeAllButton
            // 
            this.removeAllButton.Location = new System.Drawing.Point(616, 485);
            this.removeAllButton.Name = "removeAllButton";
            this.removeAllButton.Size = new System.Drawing.Size(82, 23);
            this.removeAllButton.TabIndex = 11;
            this.removeAllButton.Text = "Remove All";
            this.removeAllButton.UseVisualStyleBackColor = true;
            this.removeAllButton.Click += new System.EventHandler(this.removeAllButton_Click);
            // 
            // EmployeeSelectionDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(882, 520);
            this.ControlBox = false;
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.removeAllButton);
            this.Controls.Add(this.includeAllButton);
            this.Controls.Add(this.editEmployee);
            this.Controls.Add(this.includeButton);
            this.Controls.Add(this.availableSelectedLabel);
            this.Controls.Add(this.groupBySupervisorCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.queueInfoAgentListSplit);
            this.Controls.Add(this.loadedSchedulesComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(680, 36);
            this.Name = "EmployeeSelectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Employee selection";
            this.queueInfoAgentListSplit.Panel1.ResumeLayout(false);
            this.queueInfoAgentListSplit.Panel2.ResumeLayout(false);
            this.queueInfoAgentListSplit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

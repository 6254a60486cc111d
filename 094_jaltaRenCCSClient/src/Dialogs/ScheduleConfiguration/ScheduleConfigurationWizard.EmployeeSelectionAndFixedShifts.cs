/*
 * Drives two wizard pages for a new schedule (m_newSchedRow): choosing which employees belong to
 * it, and editing the fixed shift types it uses. Employee choices are written as relation rows in
 * localConfigurationData, and the per-schedule added and removed ID lists are kept alongside them.
 * When the schedule has a queue or queue group, an ACD device tree is built lazily and used to
 * filter the grid of employees, and the available/selected counters are kept in step with every
 * change. The fixed and variable shift tables are bound to grids, and their RowChanged handlers
 * mirror each add or edit into localConfigurationData.tblShiftType and the schedule's shift
 * relations, while the editor handlers decide which cells may change and reject durations that
 * would cut off a break or fixed job.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Client.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace jaltaRen.CCS.Client.Dialogs.ScheduleConfiguration
{
	public partial class ScheduleConfigurationWizard : System.Windows.Forms.Form, IScheduleConfigurationDialog
	{
		#region Employee Selection

		/// <summary>
		/// Rebuilds the employee page from scratch for the current schedule, so it can be called
		/// again whenever the page is re-entered without leaving stale tree nodes, filters or
		/// change lists behind.
		/// </summary>
		private void adjustEmployeeSelectionControls()
		{
			jaltaRen.CCS.Data.ConfigurationData.tblScheduleRow scheduleRow = m_newSchedRow;
			m_filterEmployeesBySelectedNode = false;
			m_visibleEmployees.Clear();
			acdDeviceTree.Nodes.Clear();
			m_addedEmployeesForSchedules.Clear();
			m_removedEmployeesForSchedules.Clear();

			// Relation rows still in the Added state are ones picked earlier in this wizard
			// session; deleting them discards those picks so the grid starts from the stored
			// assignments only.
			foreach (DataRow dr in localConfigurationData.tblScheduleEmployeeRelation.Select(String.Empty, String.Empty, DataViewRowState.Added))
				dr.Delete();

			// Only one root node is built: a queue takes precedence over a queue group, and with
			// neither the tree stays empty and its panel is collapsed below.
			if (!scheduleRow.IsQueueIDNull())
			{
				RemoteDataAccessManager.LoadQueueACDConfigurationData(scheduleRow.QueueID);
				jaltaRen.CCS.Data.ACDConfigurationData.tblQueueRow queueRow = SchedulingData.Instance.ACDConfigurationData.tblQueue.FindByPkey(scheduleRow.QueueID);
				TreeNode queueNode = new TreeNode(queueRow.Name);
				queueNode.Tag = new NodeData(DeviceType.QueueEmpty, queueRow);
				// A single empty child node gives the root an expand glyph;
				// acdDeviceTree_BeforeExpand replaces it with real children on first expansion.
				if (queueRow.GettblQueueAgentGroupMembersRows().Length > 0)
					queueNode.Nodes.Add(new TreeNode()); // just to hang a + on ths
				acdDeviceTree.Nodes.Add(queueNode);
			}
			else if (!scheduleRow.IsQueueGroupIDNull())
			{
				RemoteDataAccessManager.LoadQueueGroupACDConfigurationData(scheduleRow.QueueGroupID);
				jaltaRen.CCS.Data.ACDConfigurationData.tblQueueGroupRow queueGroupRow = SchedulingData.Instance.ACDConfigurationData.tblQueueGroup.FindByPkey(scheduleRow.QueueGroupID);
				TreeNode queueGroupNode = new TreeNode(queueGroupRow.Name);
				queueGroupNode.Tag = new NodeData(DeviceType.QueueGroupEmpty, queueGroupRow);
				if (queueGroupRow.GettblQueueGroupMembersRows().Length > 0)
					queueGroupNode.Nodes.Add(new TreeNode()); // just to hang a + on ths
				acdDeviceTree.Nodes.Add(queueGroupNode);
			}
			queueInfoAgentListSplit.Panel1Collapsed = scheduleRow.IsQueueIDNull() && scheduleRow.IsQueueGroupIDNull();
			// With a root node present, the grid starts filtered to the employees reachable under
			// it; addNodeChildrenToVisibleEmployee fills in every lazy level so the filter is
			// complete before populateEmployeeList reads m_visibleEmployees.
			if (!scheduleRow.IsQueueIDNull() || !scheduleRow.IsQueueGroupIDNull())
			{
				m_filterEmployeesBySelectedNode = true;
				m_visibleEmployees.Clear();
				addNodeChildrenToVisibleEmployee(acdDeviceTree.Nodes[0]);
			}
			populateEmployeeList();
			availableSelectedLabel.Text = String.Format(DialogResources.EmployeeSelection_AvailableSelectedLabel, m_availableAgents, m_selectedAgents);
		}
		
		private void groupBySupervisorCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// GroupIndex 0 makes the supervisor column the first grouping level, and -1 removes
			// the grouping.
			selectEmployeeGridView.Columns["SupervisorName"].GroupIndex = groupBySupervisorCheckBox.Checked ? 0 : -1;
		}

		// this CheckState changed event serves just to uncheck a checkEdit in indeterminate state.
		// this can happen if you uncheck a checkEdit to a disabled agent; you want to uncheck it again to eliminate the "withheld" indeterminate state,
		// but this can't actually be done, and we end up in this method.
		private void employeeSelectionCheckEdit_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Acts only when exactly one grid row is selected, because the check editor belongs to
			// that focused row.
			int[] selectedRows = selectEmployeeGridView.GetSelectedRows();
			if (selectedRows.Length == 1)
			{
				CheckEdit checkEdit = sender as CheckEdit;
				if ((bool)selectEmployeeGridView.GetDataRow(selectedRows[0])["IsEnabledEmployee"] && checkEdit.CheckState == CheckState.Indeterminate)
				{
					checkEdit.CheckState = CheckState.Unchecked;
				}
			}
		}

		// the inverse is true when you are dealing with a disabled employee; the empty checkbox really shouldn't be inclued or excluded. 
		private void employeeSelectionCheckEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			int[] selectedRows = selectEmployeeGridView.GetSelectedRows();
			if (selectedRows.Length == 1)
			{
				CheckEdit checkEdit = sender as CheckEdit;
				DataRow dr = selectEmployeeGridView.GetDataRow(selectedRows[0]);
				// A disabled employee (one with no configuration employee row) is forced back to
				// the indeterminate state with a null cell, so clicking it never changes the
				// schedule's assignments.
				if (!((bool)dr["IsEnabledEmployee"]))
				{
					dr["IsSelectedEmployee"] = DBNull.Value;
					checkEdit.CheckState = CheckState.Indeterminate;
					return;
				}
				Guid employeeID = (Guid)dr["EmployeeID"];
				changeScheduleEmployeeSelection(m_newSchedRow.ScheduleID, employeeID, checkEdit.Checked);
			}
		}

		/// <summary>
		/// Adds every selected grid row to the schedule. Rows with a null cell (disabled employees)
		/// and rows already selected are skipped, so the counters and change lists are changed only
		/// once per employee.
		/// </summary>
		private void includeButton_Click(object sender, System.EventArgs e)
		{
			int[] selectedRows = selectEmployeeGridView.GetSelectedRows();
			foreach (int row in selectedRows)
			{
				DataRow dr = selectEmployeeGridView.GetDataRow(row);
				if (!dr.IsNull("IsSelectedEmployee") && !((bool)dr["IsSelectedEmployee"]))
				{
					dr["IsSelectedEmployee"] = true;
					changeScheduleEmployeeSelection(m_newSchedRow.ScheduleID, (Guid)dr["EmployeeID"], true);
				}
			}
		}

		/// <summary>
		/// Mirror of includeButton_Click: only rows that are currently selected are cleared, and
		/// disabled rows with a null cell are left alone.
		/// </summary>
		private void removeButton_Click(object sender, System.EventArgs e)
		{
			int[] selectedRows = selectEmployeeGridView.GetSelectedRows();
			foreach (int row in selectedRows)
			{
				DataRow dr = selectEmployeeGridView.GetDataRow(row);
				if (!dr.IsNull("IsSelectedEmployee") && ((bool)dr["IsSelectedEmployee"]))
				{
					dr["IsSelectedEmployee"] = false;
					changeScheduleEmployeeSelection(m_newSchedRow.ScheduleID, (Guid)dr["EmployeeID"], false);
				}
			}
		}

		/// <summary>
		/// Fills a node's children on first expansion and flips its NodeData from the Empty to the
		/// Filled variant, so later expansions keep the nodes that are already built. It is also
		/// called directly by addNodeChildrenToVisibleEmployee with a null sender.
		/// </summary>
		private void acdDeviceTree_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			NodeData nodeData = (NodeData)e.Node.Tag;
			if (nodeData.DeviceType == DeviceType.QueueGroupEmpty)
			{
				populateQueueGroupNode(nodeData.DataRow as jaltaRen.CCS.Data.ACDConfigurationData.tblQueueGroupRow, e.Node);
				nodeData.DeviceType = DeviceType.QueueGroupFilled;
				e.Node.Tag = nodeData;
			}
			else if (nodeData.DeviceType == DeviceType.QueueEmpty)
			{
				populateQueueNode(nodeData.DataRow as jaltaRen.CCS.Data.ACDConfigurationData.tblQueueRow, e.Node);
				nodeData.DeviceType = DeviceType.QueueFilled;
				e.Node.Tag = nodeData;
			}
			else if (nodeData.DeviceType == DeviceType.AgentGroupEmpty)
			{
				populateAgentGroupNode((nodeData.DataRow as jaltaRen.CCS.Data.ACDConfigurationData.tblAgentGroupRow), e.Node);
				nodeData.DeviceType = DeviceType.AgentGroupFilled;
				e.Node.Tag = nodeData;
			}
		}

		/// <summary>
		/// Each container level has an Empty value (only the placeholder child, if any) and a
		/// Filled value (real children built); Employee marks the leaves that carry an ACD employee
		/// row.
		/// </summary>
		internal enum DeviceType : byte
		{
			QueueGroupEmpty,
			QueueGroupFilled,
			QueueEmpty,
			QueueFilled,
			AgentGroupEmpty,
			AgentGroupFilled,
			Employee
		}

		/// <summary>
		/// Tag object for every device tree node, pairing its level and load state with the data
		/// row the node shows.
		/// </summary>
		internal class NodeData
		{
			public NodeData(DeviceType deviceType, DataRow dataRow)
			{
				m_deviceType = deviceType;
				m_dataRow = dataRow;
			}

			public DeviceType DeviceType
			{
				get { return m_deviceType; }
				set { m_deviceType = value; }
			}

			public DataRow DataRow
			{
				get { return m_dataRow; }
				set { m_dataRow = value; }
			}

			private DeviceType m_deviceType;
			private DataRow m_dataRow;
		}

		/// <summary>
		/// Builds a fresh table for the employee grid. IsSelectedEmployee is true or false for
		/// enabled employees and null for disabled ones, and that null is what the check and button
		/// handlers test for.
		/// </summary>
		private void populateEmployeeList()
		{
			jaltaRen.CCS.Data.ConfigurationData.tblScheduleRow scheduleRow = m_newSchedRow;
			DataTable dt = new DataTable("SelectedEmployees");
			dt.Columns.Add("EmployeeID", typeof(Guid));
			dt.Columns.Add("IsSelectedEmployee", typeof(Boolean));
			dt.Columns.Add("IsEnabledEmployee", typeof(Boolean));
			dt.Columns.Add("EmployeeName", typeof(String));
			dt.Columns.Add("SupervisorName", typeof(String));
			m_availableAgents = 0;
			m_selectedAgents = 0;
			// With a queue or queue group, the candidates are the ACD employees, and an employee
			// counts as enabled only if the configuration data also has an employee row with the
			// same key.
			if (!scheduleRow.IsQueueIDNull() || !scheduleRow.IsQueueGroupIDNull())
			{
				foreach (jaltaRen.CCS.Data.ACDConfigurationData.tblEmployeeRow employeeRow in SchedulingData.Instance.ACDConfigurationData.tblEmployee)
				{
					jaltaRen.CCS.Data.ConfigurationData.tblEmployeeRow cEmpRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeRow.Pkey);
					// Assignment is looked up in localConfigurationData, so picks made earlier in
					// this session are shown.
					Boolean isAssigned = localConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(scheduleRow.ScheduleID, employeeRow.Pkey) != null;
					Boolean isEnabled = cEmpRow != null;
					String supervisorName = DialogResources.EmployeeSelection_Unsupervised;
					if (cEmpRow != null && !cEmpRow.IsSupervisorIDNull())
						supervisorName = SchedulingData.Instance.ConfigurationData.tblSupervisor.FindBySupervisorID(cEmpRow.SupervisorID).SupervisorName;
					Object oVal = null;
					if (isEnabled)
						oVal = isAssigned;
					// The filter limits only the rows shown; the counters below still cover every
					// ACD employee. For example, with 10 ACD employees, of which 8 are enabled and
					// 3 assigned, but only 4 under the selected node, the grid shows 4 rows and
					// the label reports 8 available and 3 selected.
					if ((!m_filterEmployeesBySelectedNode || m_visibleEmployees.ContainsKey(employeeRow.Pkey)))
						dt.Rows.Add(new Object[] { employeeRow.Pkey, oVal, isEnabled, employeeRow.FullName, supervisorName });
					if (isEnabled)
						++m_availableAgents;
					if (isAssigned)
						++m_selectedAgents;
				}
			}
			else
			{
				// Without a queue or queue group, every configuration employee is listed and is
				// enabled. Here assignment is read from SchedulingData.Instance.ConfigurationData
				// rather than from localConfigurationData.
				foreach (jaltaRen.CCS.Data.ConfigurationData.tblEmployeeRow employeeRow in SchedulingData.Instance.ConfigurationData.tblEmployee)
				{
					Boolean isAssigned = SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(scheduleRow.ScheduleID, employeeRow.EmployeeID) != null;
					dt.Rows.Add(new Object[] { employeeRow.EmployeeID, isAssigned, true, employeeRow.FullName, employeeRow.IsSupervisorIDNull() ? DialogResources.EmployeeSelection_Unsupervised : SchedulingData.Instance.ConfigurationData.tblSupervisor.FindBySupervisorID(employeeRow.SupervisorID).SupervisorName});
					++m_availableAgents;
					if (isAssigned)
						++m_selectedAgents;
				}
			}
			selectedEmployeeGrid.DataSource = dt;
		}

		/// <summary>
		/// Records one employee being selected or deselected for the schedule. The employee is
		/// moved between the per-schedule added and removed lists, a relation row in
		/// localConfigurationData is created or deleted, and the selected counter and label are
		/// updated.
		/// </summary>
		private void changeScheduleEmployeeSelection(Guid scheduleID, Guid employeeID, bool isSelected)
		{
			if (isSelected)
			{
				jaltaRen.CCS.Data.ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);
				if (m_removedEmployeesForSchedules.ContainsKey(scheduleID))
					m_removedEmployeesForSchedules[scheduleID].Remove(employeeID);
				if (m_addedEmployeesForSchedules.ContainsKey(scheduleID))
					m_addedEmployeesForSchedules[scheduleID].Add(employeeID);
				else
				{
					List<Guid> myAddedEmployeesForSchedule = new System.Collections.Generic.List<Guid>();
					myAddedEmployeesForSchedule.Add(employeeID);
					m_addedEmployeesForSchedules[scheduleID] = myAddedEmployeesForSchedule;
				}
				// The relation links m_newSchedRow, not the scheduleID argument, to the employee
				// row that FindByEmployeeID returned.
				localConfigurationData.tblScheduleEmployeeRelation.AddtblScheduleEmployeeRelationRow(m_newSchedRow, employeeRow);
				++m_selectedAgents;
			}
			else
			{
				if (m_addedEmployeesForSchedules.ContainsKey(scheduleID))
					m_addedEmployeesForSchedules[scheduleID].Remove(employeeID);
				if (m_removedEmployeesForSchedules.ContainsKey(scheduleID))
					m_removedEmployeesForSchedules[scheduleID].Add(employeeID);
				else
				{
					List<Guid> myRemovedEmployeesForSchedule = new System.Collections.Generic.List<Guid>();
					myRemovedEmployeesForSchedule.Add(employeeID);
					m_removedEmployeesForSchedules[scheduleID] = myRemovedEmployeesForSchedule;
				}
				((DataRow)localConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(scheduleID, employeeID)).Delete();
				--m_selectedAgents;
			}
			availableSelectedLabel.Text = String.Format(DialogResources.EmployeeSelection_AvailableSelectedLabel, m_availableAgents, m_selectedAgents);
		}

		/// <summary>
		/// Builds one lazy queue node per member queue of the group. A queue gets a placeholder
		/// child only when it has agent groups, so queues without agent groups show no expander.
		/// </summary>
		private void populateQueueGroupNode(jaltaRen.CCS.Data.ACDConfigurationData.tblQueueGroupRow queueGroupRow, TreeNode queueGroupNode)
		{
			queueGroupNode.Nodes.Clear();
			foreach (jaltaRen.CCS.Data.ACDConfigurationData.tblQueueGroupMembersRow queueGroupMembersRow in queueGroupRow.GettblQueueGroupMembersRows())
			{
				jaltaRen.CCS.Data.ACDConfigurationData.tblQueueRow queueRow = queueGroupMembersRow.tblQueueRow;
				TreeNode queueNode = new TreeNode(queueRow.Name);
				queueNode.Tag = new NodeData(DeviceType.QueueEmpty, queueRow);
				if (queueRow.GettblQueueAgentGroupMembersRows().Length > 0)
					queueNode.Nodes.Add(new TreeNode()); // just to hang a + on ths
				queueGroupNode.Nodes.Add(queueNode);
			}
		}
		
		/// <summary>
		/// Builds one lazy node per agent group of the queue. A placeholder child is added only
		/// when at least one member agent has an employee row, because populateAgentGroupNode would
		/// otherwise leave the group empty.
		/// </summary>
		private void populateQueueNode(jaltaRen.CCS.Data.ACDConfigurationData.tblQueueRow queueRow, TreeNode queueNode)
		{
			queueNode.Nodes.Clear();
			foreach (jaltaRen.CCS.Data.ACDConfigurationData.tblQueueAgentGroupMembersRow queueAgentGroupMemberRow in queueRow.GettblQueueAgentGroupMembersRows())
			{
				jaltaRen.CCS.Data.ACDConfigurationData.tblAgentGroupRow agentGroupRow = queueAgentGroupMemberRow.tblConfig_AgentGroupRow;
				TreeNode agentGroupNode = new TreeNode(agentGroupRow.Name);
				agentGroupNode.Tag = new NodeData(DeviceType.AgentGroupEmpty, agentGroupRow);
				Boolean addGroupLevel = false;
				foreach (jaltaRen.CCS.Data.ACDConfigurationData.tblAgentGroupMembersRow agentGroupMemberRow in agentGroupRow.GettblAgentGroupMembersRows())
				{
					if (agentGroupMemberRow.tblConfig_AgentRow.tblEmployeeRow != null)
					{
						addGroupLevel = true;
						break;
					}
				}
				if (addGroupLevel)
					agentGroupNode.Nodes.Add(new TreeNode()); // just to hang a + on ths
				queueNode.Nodes.Add(agentGroupNode);
			}
		}

		/// <summary>
		/// Adds an Employee leaf for each member agent that has an employee row; agents without one
		/// are skipped.
		/// </summary>
		private void populateAgentGroupNode(jaltaRen.CCS.Data.ACDConfigurationData.tblAgentGroupRow agentGroupRow, TreeNode agentGroupNode)
		{
			agentGroupNode.Nodes.Clear();
			foreach (jaltaRen.CCS.Data.ACDConfigurationData.tblAgentGroupMembersRow agentGroupMemberRow in agentGroupRow.GettblAgentGroupMembersRows())
			{
				jaltaRen.CCS.Data.ACDConfigurationData.tblEmployeeRow employeeRow = agentGroupMemberRow.tblConfig_AgentRow.tblEmployeeRow;
				if (employeeRow != null)
				{
					TreeNode employeeNode = new TreeNode(employeeRow.FullName);
					employeeNode.Tag = new NodeData(DeviceType.Employee, employeeRow);
					agentGroupNode.Nodes.Add(employeeNode); 
				}
			}
		}

		/// <summary>
		/// Selecting any node narrows the grid to the employees under it, loading any of its
		/// unexpanded levels along the way.
		/// </summary>
		private void acdDeviceTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			m_filterEmployeesBySelectedNode = true;
			m_visibleEmployees.Clear();
			addNodeChildrenToVisibleEmployee(e.Node);
			populateEmployeeList();
		}

		/// <summary>
		/// Collects, recursively, every employee leaf under the node into m_visibleEmployees. A
		/// node with children that are still the placeholder is first filled through
		/// acdDeviceTree_BeforeExpand, and only then are its now-real children walked. For example,
		/// a queue group reaches its queues, then their agent groups, then the employee leaves.
		/// </summary>
		private void addNodeChildrenToVisibleEmployee(TreeNode node)
		{
			if (node.Nodes.Count > 0)
			{
				// we don't have the children for this node, so fake it up.
				NodeData nodeData = (NodeData)node.Tag;
				// The fill must happen before the foreach; otherwise the loop would walk only the
				// empty placeholder node and find no employees.
				if (nodeData.DeviceType == DeviceType.QueueGroupEmpty || nodeData.DeviceType == DeviceType.QueueEmpty || nodeData.DeviceType == DeviceType.AgentGroupEmpty)
					acdDeviceTree_BeforeExpand(null, new TreeViewCancelEventArgs(node, false, TreeViewAction.Expand));
				foreach (TreeNode childNode in node.Nodes)
					addNodeChildrenToVisibleEmployee(childNode);
			}
			else
			{
				NodeData nodeData = (NodeData)node.Tag;
				if (nodeData.DeviceType == DeviceType.Employee)
				{
					jaltaRen.CCS.Data.ACDConfigurationData.tblEmployeeRow employeeRow = nodeData.DataRow as jaltaRen.CCS.Data.ACDConfigurationData.tblEmployeeRow;
					// The same employee can sit in several agent groups or queues, so a key
					// already present is skipped rather than added twice.
					if (!m_visibleEmployees.ContainsKey(employeeRow.Pkey))
						m_visibleEmployees.Add(employeeRow.Pkey, node);
				}
			}
		}
		#endregion

		/// <summary>
		/// Deleting is allowed only for shift rows created in this wizard (AddedByWizard); rows
		/// from the existing configuration, or having no focused row, disable the button.
		/// </summary>
		private void gridViewFixedShifts_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DataRowView dvfs = gridViewFixedShifts.GetRow(gridViewFixedShifts.FocusedRowHandle) as DataRowView;
			if (gridViewFixedShifts.RowCount == 0 || dvfs == null || !(bool)dvfs.Row["AddedByWizard"])
			{
				buttonDeleteFixedShifts.Enabled = false;
			}
			else
			{
				buttonDeleteFixedShifts.Enabled = true;
			}
		}

		/// <summary>
		/// Shift rows that were not created in the wizard are read-only except for the IsAssigned
		/// column, so existing shift types can be attached to the schedule but not altered.
		/// </summary>
		private void gridViewFixedShifts_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!(bool)(gridViewFixedShifts.GetRow(gridViewFixedShifts.FocusedRowHandle) as DataRowView).Row["AddedByWizard"]
				&& gridViewFixedShifts.FocusedColumn.FieldName != "IsAssigned")
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Rejects a new cell value by putting the previous value back into e.Value after showing a
		/// warning.
		/// </summary>
		private void gridViewFixedShifts_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			GridView gridView = sender as GridView;
			Boolean entryOK = true;
			object oldValue = gridView.FocusedValue;
			if (gridView.FocusedColumn == colFShiftTypicalDuration)
			{
				// The duration editor supplies a DateTime, and only its time of day is taken as
				// the shift length, so a zero time of day means a zero-length shift.
				if (((DateTime)e.Value).TimeOfDay == TimeSpan.Zero)
				{
					MessageBox.Show(jaltaRen.CCS.Client.Strings.ErrorEventTypeDurationZero, jaltaRen.CCS.Client.Strings.CaptionInvalidDuration, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					entryOK = false;
				}
				else
				{
					DataRowView drv = gridView.GetRow(gridView.FocusedRowHandle) as DataRowView;
					jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow shiftTypeRow = localConfigurationData.tblShiftType.FindByShiftTypeID((Guid)drv["ShiftTypeID"]);
					jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeBreakTypeRelationRow[] shiftTypeBreakTypeRelationRows = shiftTypeRow.GettblShiftTypeBreakTypeRelationRows();
					StringBuilder sbFixedbreaks = new StringBuilder();
					foreach (jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeBreakTypeRelationRow shiftTypeBreakTypeRelationRow in shiftTypeBreakTypeRelationRows)
					{
						jaltaRen.CCS.Data.ConfigurationData.tblBreakTypeRow breakTypeRow = shiftTypeBreakTypeRelationRow.tblBreakTypeRow;
						TimeSpan duration = ((DateTime)e.Value).TimeOfDay;
						// A break fails to fit when its earliest start plus its length runs past
						// the new shift end. For example, a minimum start of 4:00 plus a 0:30
						// break gives 4:30, which is more than a 4:00 shift, so the break is
						// listed.
						if (breakTypeRow.MinimumStartFromShiftStart + breakTypeRow.Duration > duration)
						{
							if (sbFixedbreaks.Length > 0)
								sbFixedbreaks.Append(", ");
							sbFixedbreaks.Append(breakTypeRow.DisplayName);
						}
					}
					jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeJobTypeRelationRow[] shiftTypeJobTypeRelationRows = shiftTypeRow.GettblShiftTypeJobTypeRelationRows();
					StringBuilder sbFixedjobs = new StringBuilder();
					foreach (jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeJobTypeRelationRow shiftTypeJobTypeRelationRow in shiftTypeJobTypeRelationRows)
					{
						jaltaRen.CCS.Data.ConfigurationData.tblJobTypeRow jobTypeRow = shiftTypeJobTypeRelationRow.tblJobTypeRow;
						// Only fixed job types are checked, using their set start offset instead
						// of a minimum start.
						if (jobTypeRow.IsFixed)
						{
							TimeSpan duration = ((DateTime)e.Value).TimeOfDay;
							if (jobTypeRow.StartFromShiftStart + jobTypeRow.Duration > duration)
							{
								if (sbFixedjobs.Length > 0)
									sbFixedjobs.Append(", ");
								sbFixedjobs.Append(jobTypeRow.DisplayName);
							}
						}
					}
					if (sbFixedbreaks.Length > 0 || sbFixedjobs.Length > 0)
					{
						StringBuilder sbErrorMessage = new StringBuilder();
						// The message lists the blocking break names and then the blocking fixed
						// job names, each after a blank line; either list can be empty.
						sbErrorMessage.Append(System.Environment.NewLine).Append(System.Environment.NewLine).Append(sbFixedbreaks.ToString());
						sbErrorMessage.Append(System.Environment.NewLine).Append(System.Environment.NewLine).Append(sbFixedjobs.ToString());
						MessageBox.Show(jaltaRen.CCS.Client.Strings.ErrorShiftDuration + sbErrorMessage.ToString(), jaltaRen.CCS.Client.Strings.CaptionAgentRequests, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						entryOK = false;
					}
				}
			}
			else if (gridView.FocusedColumn == colFShiftDisplayName)
			{
				// The name is checked against the local shift types, with the edited row passed
				// along to CheckAndWarnIfDuplicateName.
				entryOK = !m_commonUtilities.CheckAndWarnIfDuplicateName(localConfigurationData.tblShiftType, e.Value.ToString(), gridView.GetDataRow(gridView.FocusedRowHandle));
			}
			if (!entryOK)
				e.Value = oldValue;
		}

		private void buttonAddFixedShift_Click(object sender, System.EventArgs e)
		{
			using (NewNameDialog nd = new NewNameDialog(jaltaRen.CCS.Client.Strings.CaptionNewShift, new ValidateNewName(validateNewShiftName)))
			{
				
				// After the dialog's own validation, the name must also be unused among the stored
				// shift types and the fixed and variable grid tables.
				if (nd.ShowDialog() == DialogResult.OK)
				{
					if (!m_commonUtilities.CheckAndWarnIfDuplicateName(SchedulingData.Instance.ConfigurationData.tblShiftType, nd.NewNameValue)
						&& !m_commonUtilities.CheckAndWarnIfDuplicateName(m_fixedShiftsDataTable, nd.NewNameValue)
						&& !m_commonUtilities.CheckAndWarnIfDuplicateName(m_varShiftsDataTable, nd.NewNameValue))
					{
						// Adding the row raises m_fixedShiftsDataTable_RowChanged with the Add
						// action, which creates the matching tblShiftType row and links it to the
						// schedule.
						DataRow newRow = m_fixedShiftsDataTable.Rows.Add(new object[] { true, Guid.NewGuid(), nd.NewNameValue, TimeSpan.FromHours(8), TimeSpan.FromHours(9), 0, true});
						// Setting Color afterwards raises a Change event, which copies the null
						// color into the tblShiftType row when the row is marked AddedByWizard.
						newRow["Color"] = DBNull.Value;
						// Finds the new row's position in m_fixedShiftsDataView and focuses that
						// index in the grid, so it uses the view's sort order as the grid's row
						// order.
						for (int i = 0; i < m_fixedShiftsDataView.Count; i++)
						{
							if (newRow == m_fixedShiftsDataView[i].Row)
							{
								gridViewFixedShifts.FocusedRowHandle = i;
								break;
							}
						}
					}
				}
			}
		}

		private void buttonDeleteFixedShift_Click(object sender, System.EventArgs e)
		{
			DataRowView drv = gridViewFixedShifts.GetRow(gridViewFixedShifts.FocusedRowHandle) as DataRowView;
			// The ID is read before Delete because afterwards the row's current values can no
			// longer be read normally.
			Guid shiftTypeID = (Guid)drv.Row["ShiftTypeID"];
			drv.Row.Delete();
			((DataRow)localConfigurationData.tblShiftType.FindByShiftTypeID(shiftTypeID)).Delete();
			// Clearing the focus means no deleted row stays focused, and the delete button state
			// is set again by the focus handler.
			gridViewFixedShifts.FocusedRowHandle = -1;
		}

		private void buttonAssignAllFixedShifts_Click(object sender, System.EventArgs e)
		{
			// Each assignment raises m_fixedShiftsDataTable_RowChanged with the Change action,
			// which creates a schedule relation for every shift that lacks one.
			for (int i = 0; i < gridViewFixedShifts.RowCount; i++)
			{
				DataRowView drv = gridViewFixedShifts.GetRow(i) as DataRowView;
				drv.Row["IsAssigned"] = true;
			}
		}

		/// <summary>
		/// Keeps localConfigurationData in step with the fixed shift grid table. An added row
		/// becomes a new fixed shift type with zero minimum and maximum duration and zero maximum
		/// start, linked to the schedule. A changed row copies its editable fields only if the
		/// wizard created it, then adds or deletes the schedule relation to match IsAssigned.
		/// </summary>
		private void m_fixedShiftsDataTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
				jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow shift1Row =
					localConfigurationData.tblShiftType.AddtblShiftTypeRow(
					(Guid)e.Row["ShiftTypeID"],
					(string)e.Row["DisplayName"],
					0,
					true,
					TimeSpan.Zero,
					TimeSpan.Zero,
					(TimeSpan)e.Row["TypicalDuration"],
					(TimeSpan)e.Row["MinimumStartTime"],
					TimeSpan.Zero);

				localConfigurationData.tblScheduleShiftTypeRelation.AddtblScheduleShiftTypeRelationRow(m_newSchedRow, shift1Row);
			}
			else if (e.Action == DataRowAction.Change)
			{
				jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow shiftRow = localConfigurationData.tblShiftType.FindByShiftTypeID((Guid)e.Row["ShiftTypeID"]);
				if ((bool)e.Row["AddedByWizard"])
				{
					shiftRow.DisplayName = (String)e.Row["DisplayName"];
					shiftRow.TypicalDuration = (TimeSpan)e.Row["TypicalDuration"];
					shiftRow.MinimumStartTime = (TimeSpan)e.Row["MinimumStartTime"];
					if (e.Row.IsNull("Color"))
						shiftRow.SetColorNull();
					else
						shiftRow.Color = (int)e.Row["Color"];
				}
				jaltaRen.CCS.Data.ConfigurationData.tblScheduleShiftTypeRelationRow relationRow = localConfigurationData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(m_newSchedRow.ScheduleID, shiftRow.ShiftTypeID);
				// The relation is only added when it is missing and only deleted when it exists,
				// so repeated change events for the same row make no duplicates.
				if ((bool)e.Row["IsAssigned"] && (relationRow == null))
				{
					localConfigurationData.tblScheduleShiftTypeRelation.AddtblScheduleShiftTypeRelationRow(m_newSchedRow, shiftRow);
				}
				else if (!(bool)e.Row["IsAssigned"] && relationRow != null)
				{
					((DataRow)localConfigurationData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(m_newSchedRow.ScheduleID, shiftRow.ShiftTypeID)).Delete();
				}
			}
		}

		/// <summary>
		/// Same flow as the fixed shift handler, but new shift types get the variable flag and take
		/// their duration and start ranges from the row.
		/// </summary>
		private void m_varShiftsDataTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
				jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow shift1Row =
					localConfigurationData.tblShiftType.AddtblShiftTypeRow(
						(Guid)e.Row["ShiftTypeID"],
						(string)e.Row["DisplayName"],
						0,
						false,
						(TimeSpan)e.Row["MinimumDuration"],
						(TimeSpan)e.Row["MaximumDuration"],
						(TimeSpan)e.Row["TypicalDuration"],
						(TimeSpan)e.Row["MinimumStartTime"],
						(TimeSpan)e.Row["MaximumStartTime"]);

				localConfigurationData.tblScheduleShiftTypeRelation.AddtblScheduleShiftTypeRelationRow(m_newSchedRow, shift1Row);
			}
			else if (e.Action == DataRowAction.Change)
			{
				jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow shiftRow = localConfigurationData.tblShiftType.FindByShiftTypeID((Guid)e.Row["ShiftTypeID"]);
				if ((bool)e.Row["AddedByWizard"])
				{
					shiftRow.DisplayName = (String)e.Row["DisplayName"];
					// The minimum duration, maximum duration and maximum start are copied only
					// when the shift type already holds a value, so fields that are null stay
					// null.
					if (!shiftRow.IsMinimumDurationNull())
						shiftRow.MinimumDuration = (TimeSpan)e.Row["MinimumDuration"];
					shiftRow.TypicalDuration = (TimeSpan)e.Row["TypicalDuration"];
					if (!shiftRow.IsMaximumDurationNull())
						shiftRow.MaximumDuration = (TimeSpan)e.Row["MaximumDuration"];
					shiftRow.MinimumStartTime = (TimeSpan)e.Row["MinimumStartTime"];
					if (!shiftRow.IsMaximumStartTimeNull())
						shiftRow.MaximumStartTime = (TimeSpan)e.Row["MaximumStartTime"];
					if (e.Row.IsNull("Color"))
						shiftRow.SetColorNull();
					else
						shiftRow.Color = (int)e.Row["Color"];
				}
				jaltaRen.CCS.Data.ConfigurationData.tblScheduleShiftTypeRelationRow relationRow = localConfigurationData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(m_newSchedRow.ScheduleID, shiftRow.ShiftTypeID);
				if ((bool)e.Row["IsAssigned"] && (relationRow == null))
				{
					localConfigurationData.tblScheduleShiftTypeRelation.AddtblScheduleShiftTypeRelationRow(m_newSchedRow, shiftRow);
				}
				else if (!(bool)e.Row["IsAssigned"] && relationRow != null)
				{
					((DataRow)localConfigurationData.tblScheduleShiftTypeRelation.FindByScheduleIDShiftTypeID(m_newSchedRow.ScheduleID, shiftRow.ShiftTypeID)).Delete();
				}
			}
		}

		/// <summary>
		/// Applies the same rule to the fixed breaks grid: only breaks added by the wizard can be
		/// deleted.
		/// </summary>
		private void gridViewFixedBreaks_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DataRowView dvfb = gridViewFixedBreaks.GetRow(gridViewFixedBreaks.FocusedRowHandle) as DataRowView;
			if (gridViewFixedBreaks.RowCount == 0 || !(bool)dvfb.Row["AddedByWizard"])
			{
				buttonDeleteFixedBreaks.Enabled = false;
			}
			else
			{
				buttonDeleteFixedBreaks.Enabled = true;
			}
		}

	}
}

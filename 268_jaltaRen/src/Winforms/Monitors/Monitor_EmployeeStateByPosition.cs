using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;
using Xceed.Grid;

using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors.Alarms.Helpers;
using jaltaRen.WinForms.Monitors.Reusable;
using EmployeeStateRow = jaltaRen.Application.Data.Configuration.ApplicationData.EmployeeStateRow;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// The employee state by position monitor: one card a displayed employee, each at the place in the
	/// grid where the user put it (the positions and the grid's size are kept in the monitor's state).
	/// Written from its callers: the shell opens it by the EmployeeStateByPositionTask and
	/// finds its grid as Controls[0], ACardAlarmHelper treats it as Monitor_EmployeeStateByTime; it does
	/// for the EmployeeState table what Monitor_AgentStateByPosition does for the AgentState table.
	/// </summary>
	public class Monitor_EmployeeStateByPosition : ACardEmployeeMonitorBase
	{
		public Monitor_EmployeeStateByPosition()
		{
			InitializeComponent();

			customXceedGrid1.CellContentChanged += new CellContentChangedHandler(customXceedGrid1_CellContentChanged);
			m_gridEnumerable = new CardGridEnumerable(customXceedGrid1);
			m_validAlarmDeviceList = new List<Guid>();

			mAlarmGrid = customXceedGrid1;
			mAlarmHelper = new EmployeeMonitorAlarmHelper(m_rm, customXceedGrid1, this);
		}

		public override CardMonitorState CardMonitorState
		{
			get { return MonitorController.MonitorState as CardMonitorState; }
		}

		public override bool ContainsTimeAlarms { get; set; }

		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			customXceedGrid1.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			loadCardDesigns();
			PositionProvider.PositionChanged += new PositionChangedHandler(PositionProvider_PositionChanged);

			base.Initialize(args, settings);

			loadMonitorPropertiesFromState();
			SetRealTimeStatusControl(customXceedGrid1);

			DockingState.GlobalSharedPropertyChanged += DockingState_GlobalSharedPropertyChanged;
			new MonitorTip(customXceedGrid1, m_cardLayout, EmployeeStateMonitorState);
			EmployeeStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged += new DataColumnChangeEventHandler(tblEnterpriseConfig_Node_ColumnChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DockingState.GlobalSharedPropertyChanged -= DockingState_GlobalSharedPropertyChanged;
				if (MonitorController != null)
				{
					EmployeeStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged -= tblEnterpriseConfig_Node_ColumnChanged;
				}
				if (components != null)
				{
					components.Dispose();
				}
				if (m_gridEnumerable != null)
				{
					m_gridEnumerable.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void StateStateChanged(object sender, StateChangedEventArgs e)
		{
			switch (e.Key)
			{
				case "MonitorProperties":
					loadMonitorPropertiesFromState();
					break;
				case "DisplayedDevices":
					MonitorStateChangedEventArgs args = e as MonitorStateChangedEventArgs;
					if (args != null)
					{
						foreach (Guid device in args.DisplayedDevicesRemoved)
						{
							EmployeeStateMonitorState.Alarms.Remove(device);
						}
					}
					break;
				case "CARDDESIGN":
					CccObjectModel.Invoke(new MethodInvoker(loadCardDesigns));
					break;
			}

			base.StateStateChanged(sender, e);
		}

		protected override IEnumerable GetDeviceObjects()
		{
			return m_gridEnumerable;
		}

		/// <summary>
		/// Places newly displayed employees and drops the others; the grid only grows here.
		/// </summary>
		protected override void SetupListeners()
		{
			int newRowCount = PositionProvider.AddRemoveDevices(MonitorController.MonitorState.GetDisplayedDevices(), m_gridLayout.ColumnCount);
			if (newRowCount > m_gridLayout.RowCount)
				m_gridLayout.RowCount = newRowCount;

			loadCardDesigns();
			ResetAlarms();
		}

		protected override void PropertiesItem_Click(object sender, EventArgs e)
		{
			EmployeeStateMonitorController.ShowProperties(GetControl());
		}

		protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
		{
			ClearAllAlarms();
		}

		protected override void PrintGridItem_Click(object sender, EventArgs e)
		{
			EmployeeStateMonitorController.Print(customXceedGrid1);
		}

		protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
		{
			base.initContextMenu(aContextMenuStrip);
			customXceedGrid1.ContextMenuStrip = aContextMenuStrip;
			aContextMenuStrip.Opening += OnContextMenuOpening;
		}

		protected void OnContextMenuOpening(object aSender, CancelEventArgs aArgs)
		{
			ContextMenuStrip ms = aSender as ContextMenuStrip;
			if (ms == null)
				return;

			object element = customXceedGrid1.GetVisualGridElementAtPoint(PointToClient(Cursor.Position));
			ContextFunctionalityProvider contextProvider = ContextFunctionalityProvider.GetInstance();
			if (element is DataCell)
			{
				EmployeeStateRow row = ((DataCell)element).Value as EmployeeStateRow;
				if (row != null)
				{
					ApplicationData.tblConfig_AgentRow agent = (!row.IsAgentIDNull() && row.AgentID != Guid.Empty)
						? EmployeeStateMonitorState.DeviceData.tblConfig_Agent.FindByPkey(row.AgentID) : null;
					contextProvider.FireShowDeviceContextMenuEvent(this, ms, jaltaRen.Lookup.DeviceTypes.Employee, row.Pkey,
						(agent != null) ? agent.Reporting : row.Extension, row.EventState);
				}
				else
					contextProvider.FireShowDeviceContextMenuEvent(this, ms, jaltaRen.Lookup.DeviceTypes.Employee, Guid.Empty, "", -1);
			}
			else
				contextProvider.FireShowMonitorContextMenuEvent(this, contextMenuStrip);

			aArgs.Cancel = false;
		}

		private EmployeeStateMonitorController EmployeeStateMonitorController
		{
			get { return MonitorController as EmployeeStateMonitorController; }
		}

		private PositionProvider PositionProvider
		{
			get { return (PositionProvider)base.PositionProvider; }
			set { base.PositionProvider = value; }
		}

		/// <summary>
		/// The grid layout and card layout are rebuilt; the position provider is made once (from the
		/// state, or new) so that the places the user gave the cards survive a card design reload.
		/// </summary>
		private void loadCardDesigns()
		{
			if (m_gridLayout == null)
			{
				if (EmployeeStateMonitorState.GridLayoutProvider != null)
				{
					EmployeeStateMonitorState.GridLayoutProvider.Position = 0;
					m_gridLayout = Serializer.Deserialize<GridLayoutProvider>(EmployeeStateMonitorState.GridLayoutProvider);
				}
				else
					m_gridLayout = new GridLayoutProvider(5, 1);
			}
			else
			{
				m_gridLayout = new GridLayoutProvider(m_gridLayout.ColumnCount, m_gridLayout.RowCount);
			}

			m_cardLayout = this.LoadCardLayout<EmployeeStateCardLayoutProvider>();

			if (PositionProvider == null)
			{
				if (EmployeeStateMonitorState.GridPositionProvider != null)
				{
					EmployeeStateMonitorState.GridPositionProvider.Position = 0;
					PositionProvider = Serializer.Deserialize<PositionProvider>(EmployeeStateMonitorState.GridPositionProvider);
					PositionProvider.KeyField = "PKey";
				}
				else
					PositionProvider = new PositionProvider("PKey");
			}

			m_cardLayout.UseCardMask = EmployeeStateMonitorState.ShowPattern;
			customXceedGrid1.CardLayoutProvider = m_cardLayout;
			customXceedGrid1.GridLayoutProvider = m_gridLayout;
			customXceedGrid1.PositionProvider = PositionProvider;
			customXceedGrid1.CardDataSource = EmployeeStateMonitorState.DeviceData.EmployeeState;
		}

		private void loadMonitorPropertiesFromState()
		{
			if (EmployeeStateMonitorState.Title != String.Empty)
				Text = EmployeeStateMonitorState.Title;
			else
				EmployeeStateMonitorState.Title = Text;

			if (EmployeeStateMonitorState.GridStyle != null)
			{
				EmployeeStateMonitorState.GridStyle.Position = 0;
				m_gridStyle = StyleSheet.Load(EmployeeStateMonitorState.GridStyle);
			}
			else
			{
				m_gridStyle = new StyleSheet();
				m_gridStyle.Grid.Font = new Font("Tahoma", 8);
			}
			customXceedGrid1.ApplyStyleSheet(m_gridStyle);
			customXceedGrid1.ScrollBars = EmployeeStateMonitorState.GridScrollBars;

			if (m_cardLayout != null)
				m_cardLayout.UseCardMask = EmployeeStateMonitorState.ShowPattern;
		}

		/// <summary>
		/// Every card move is kept in the state, so the arranged places persist.
		/// </summary>
		private void PositionProvider_PositionChanged(object key, Coordinates oldCoordinates, Coordinates newCoordinates)
		{
			EmployeeStateMonitorState.GridPositionProvider = Serializer.Serialize<IPositionProvider>(PositionProvider);
			EmployeeStateMonitorState.MakeStateDirty();
		}

		private void ResetAlarms()
		{
			ClearAllAlarms();

			Form frm = (Form)GetControl();
			foreach (Guid key in MonitorController.MonitorState.Alarms.Keys)
			{
				foreach (Alarm alarm in (AlarmCollection)MonitorController.MonitorState.Alarms[key])
				{
					Hashtable vars = new Hashtable();
					vars["bringToFrontMonitor"] = this;
					vars["bringToFrontTarget"] = frm;
					vars["notificationOwner"] = frm;
					vars["notificationVariables"] = new jaltaRen.BAL.MessageDefinition.VariableValueMappings(EmployeeStateMonitorState.DeviceData);
					vars["XceedCardGridControl"] = customXceedGrid1;
					vars["XceedCardPositionProvider"] = PositionProvider;

					alarm.Initialize(EmployeeStateMonitorState.DeviceData.EmployeeState.FindByPkey(key), vars, GetPropertyValue);
					if (CccObjectModel.IsLoadingProfile)
						continue;
					if (key.Equals(Guid.Empty))
					{
						foreach (Xceed.Grid.DataRow row in customXceedGrid1.DataRows)
						{
							foreach (DataCell cell in row.Cells)
							{
								if (cell.Value != null)
									alarm.EvaluateAndPerform(cell.Value as System.Data.DataRow, cell, false);
							}
						}
					}
					else
						alarm.EvaluateAndPerform(false);
				}
			}
		}

		private void ClearAllAlarms()
		{
			if (EmployeeStateMonitorState.Alarms.Contains(Guid.Empty))
			{
				AlarmCollection alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[Guid.Empty];
				foreach (Xceed.Grid.DataRow row in customXceedGrid1.DataRows)
				{
					foreach (DataCell dataCell in row.Cells)
					{
						foreach (Alarm alarm in alarms)
						{
							alarm.UnperformActions(dataCell);
						}
					}
				}
			}
			else
			{
				foreach (DictionaryEntry entry in EmployeeStateMonitorState.Alarms)
				{
					foreach (Alarm alarm in (AlarmCollection)entry.Value)
					{
						alarm.UnperformActions();
					}
				}
			}
		}

		/// <summary>
		/// The Guid.Empty alarms act on the card's cell, the employee's own alarms on the employee; only the
		/// first alarm that performs may act.
		/// </summary>
		private void EvaluateAlarmsFor(object aKey, EmployeeStateRow aRow, Cell aCell)
		{
			AlarmCollection alarms = null;
			bool perCell = EmployeeStateMonitorState.Alarms.Contains(Guid.Empty);
			if (perCell)
				alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[Guid.Empty];
			else if (EmployeeStateMonitorState.Alarms.Contains(aKey))
				alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[aKey];
			if (alarms == null)
				return;

			bool wasPerformed = false;
			foreach (Alarm alarm in alarms)
			{
				bool isDevicePerformed = perCell
					? alarm.EvaluateAndPerform((System.Data.DataRow)aRow, aCell, !wasPerformed)
					: alarm.EvaluateAndPerform(!wasPerformed);
				if (!wasPerformed)
					wasPerformed = isDevicePerformed;
			}
		}

		/// <summary>
		/// Keeps the list of employees whose time alarms run (neither logged out nor not ready, as
		/// Monitor_EmployeeStateByTime keeps it) and evaluates the card's alarms.
		/// </summary>
		private void customXceedGrid1_CellContentChanged(object key, Cell cell, Coordinates coord)
		{
			EmployeeStateRow row = cell.Value as EmployeeStateRow;
			if (row == null || row.RowState == DataRowState.Detached || row.RowState == DataRowState.Deleted)
				return;

			if (row.EventState == (sbyte)eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_OUT ||
				row.EventState == (sbyte)eAGENT_STATES.eAGENT_STATE_EMP_MAKE_BUSY)
				m_validAlarmDeviceList.Remove(row.Pkey);
			else if (!m_validAlarmDeviceList.Contains(row.Pkey))
				m_validAlarmDeviceList.Add(row.Pkey);

			if (!CccObjectModel.IsLoadingProfile)
			{
				EvaluateAlarmsFor(key, row, cell);
			}
		}

		/// <summary>
		/// Each "NodeTime" change re-evaluates the time alarms of the employees that have a card.
		/// </summary>
		private void tblEnterpriseConfig_Node_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (CccObjectModel.IsLoadingProfile || e.Column.ColumnName != "NodeTime")
				return;

			foreach (Guid device in m_validAlarmDeviceList.ToList())
			{
				Coordinates coord = PositionProvider[device];
				if (coord.Y >= 0 && coord.Y < customXceedGrid1.DataRows.Count &&
					coord.X >= 0 && coord.X < customXceedGrid1.Columns.Count)
				{
					Cell cell = customXceedGrid1.DataRows[coord.Y].Cells[coord.X];
					EmployeeStateRow row = cell.Value as EmployeeStateRow;
					if (row != null && row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
					{
						EvaluateAlarmsFor(row.Pkey, row, cell);
					}
				}
			}
		}

		private void DockingState_GlobalSharedPropertyChanged(SharedPropertyChangedEventArgs e)
		{
			switch (e.Name)
			{
				case "CARDDESIGN":
					// LoadCardLayout reads the shared design again when the monitor uses one.
					loadCardDesigns();
					break;

				case "PFHourFormat":
				case "PFTimeFormat":
				case "PFDayFormat":
					Invalidate(true);
					break;
			}
		}

		private void InitializeComponent()
		{
			components = new Container();
			customXceedGrid1 = new CustomXceedGrid();
			dataRowTemplate1 = new Xceed.Grid.DataRow();
			groupByRow1 = new GroupByRow();
			columnManagerRow1 = new ColumnManagerRow();
			SuspendLayout();

			customXceedGrid1.FixedColumnSplitter.Visible = false;
			customXceedGrid1.AllowDrop = true;
			customXceedGrid1.BackColor = Color.WhiteSmoke;
			customXceedGrid1.CardDraggingEnabled = true;
			customXceedGrid1.DataRowTemplate = dataRowTemplate1;
			customXceedGrid1.Dock = DockStyle.Fill;
			customXceedGrid1.FixedHeaderRows.Add(groupByRow1);
			customXceedGrid1.FixedHeaderRows.Add(columnManagerRow1);
			customXceedGrid1.Name = "customXceedGrid1";
			customXceedGrid1.RowSelectorPane.Width = 8;
			groupByRow1.Visible = false;
			columnManagerRow1.Visible = false;

			ClientSize = new Size(592, 366);
			Controls.Add(customXceedGrid1);
			Name = "Monitor_EmployeeStateByPosition";
			Text = "Employee State by Position";
			Controls.SetChildIndex(infoDisplayControl, 0);
			Controls.SetChildIndex(customXceedGrid1, 0);
			ResumeLayout(false);
		}

		private readonly CardGridEnumerable m_gridEnumerable;
		private readonly List<Guid> m_validAlarmDeviceList;
		private StyleSheet m_gridStyle;
		private EmployeeStateCardLayoutProvider m_cardLayout;
		private GridLayoutProvider m_gridLayout;

		private CustomXceedGrid customXceedGrid1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private IContainer components;
	}
}

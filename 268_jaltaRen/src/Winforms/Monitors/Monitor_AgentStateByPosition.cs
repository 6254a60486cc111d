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
using AgentStateRow = jaltaRen.Application.Data.Configuration.ApplicationData.AgentStateRow;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// The agent state by position monitor: one card a displayed agent, each at the place in the grid
	/// where the user put it (the positions and the grid's size are kept in the monitor's state).
	/// Written from its callers: the shell hooks its static NotifyOfAgentStateChange and
	/// finds its grid as Controls[0]; it does for the AgentState table what
	/// Monitor_ExtensionStateByPosition does for the ExtensionState table.
	/// </summary>
	public class Monitor_AgentStateByPosition : ACardAgentMonitorBase
	{
		/// <summary>
		/// Raised when an agent shown in a by-position monitor changes into an ACD state: the shell
		/// drops the agent's silent monitor tag and rebuilds the conversation commands of the
		/// selected agent.
		/// </summary>
		public static event AgentStateChangeEventHandler NotifyOfAgentStateChange;

		public Monitor_AgentStateByPosition()
		{
			InitializeComponent();

			customXceedGrid1.CellContentChanged += new CellContentChangedHandler(customXceedGrid1_CellContentChanged);
			m_gridEnumerable = new CardGridEnumerable(customXceedGrid1);
			m_validAlarmDeviceList = new List<Guid>();
			m_lastStates = new Dictionary<Guid, sbyte>();

			mAlarmGrid = customXceedGrid1;
			mAlarmHelper = new AgentMonitorAlarmHelper(m_rm, customXceedGrid1, this);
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
			new MonitorTip(customXceedGrid1, m_cardLayout, AgentStateMonitorState);
			AgentStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged += new DataColumnChangeEventHandler(tblEnterpriseConfig_Node_ColumnChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DockingState.GlobalSharedPropertyChanged -= DockingState_GlobalSharedPropertyChanged;
				if (MonitorController != null)
				{
					AgentStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged -= tblEnterpriseConfig_Node_ColumnChanged;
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
							AgentStateMonitorState.Alarms.Remove(device);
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
		/// Places newly displayed agents and drops the others; the grid only grows here.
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
			AgentStateMonitorController.ShowProperties(GetControl());
		}

		protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
		{
			ClearAllAlarms();
		}

		protected override void PrintGridItem_Click(object sender, EventArgs e)
		{
			AgentStateMonitorController.Print(customXceedGrid1);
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
				AgentStateRow row = ((DataCell)element).Value as AgentStateRow;
				if (row != null)
				{
					ApplicationData.tblConfig_AgentRow agent = AgentStateMonitorState.DeviceData.tblConfig_Agent.FindByPkey(row.Pkey);
					contextProvider.FireShowDeviceContextMenuEvent(this, ms, jaltaRen.Lookup.DeviceTypes.Agent, row.Pkey,
						(agent != null) ? agent.Reporting : row.Extension, row.EventState);
				}
				else
					contextProvider.FireShowDeviceContextMenuEvent(this, ms, jaltaRen.Lookup.DeviceTypes.Agent, Guid.Empty, "", -1);
			}
			else
				contextProvider.FireShowMonitorContextMenuEvent(this, contextMenuStrip);

			aArgs.Cancel = false;
		}

		private AgentStateMonitorController AgentStateMonitorController
		{
			get { return MonitorController as AgentStateMonitorController; }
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
				if (AgentStateMonitorState.GridLayoutProvider != null)
				{
					AgentStateMonitorState.GridLayoutProvider.Position = 0;
					m_gridLayout = Serializer.Deserialize<GridLayoutProvider>(AgentStateMonitorState.GridLayoutProvider);
				}
				else
					m_gridLayout = new GridLayoutProvider(5, 1);
			}
			else
			{
				m_gridLayout = new GridLayoutProvider(m_gridLayout.ColumnCount, m_gridLayout.RowCount);
			}

			m_cardLayout = this.LoadCardLayout<AgentStateCardLayoutProvider>();

			if (PositionProvider == null)
			{
				if (AgentStateMonitorState.GridPositionProvider != null)
				{
					AgentStateMonitorState.GridPositionProvider.Position = 0;
					PositionProvider = Serializer.Deserialize<PositionProvider>(AgentStateMonitorState.GridPositionProvider);
					PositionProvider.KeyField = "PKey";
				}
				else
					PositionProvider = new PositionProvider("PKey");
			}

			m_cardLayout.UseCardMask = AgentStateMonitorState.ShowPattern;
			customXceedGrid1.CardLayoutProvider = m_cardLayout;
			customXceedGrid1.GridLayoutProvider = m_gridLayout;
			customXceedGrid1.PositionProvider = PositionProvider;
			customXceedGrid1.CardDataSource = AgentStateMonitorState.DeviceData.AgentState;
		}

		private void loadMonitorPropertiesFromState()
		{
			if (AgentStateMonitorState.Title != String.Empty)
				Text = AgentStateMonitorState.Title;
			else
				AgentStateMonitorState.Title = Text;

			if (AgentStateMonitorState.GridStyle != null)
			{
				AgentStateMonitorState.GridStyle.Position = 0;
				m_gridStyle = StyleSheet.Load(AgentStateMonitorState.GridStyle);
			}
			else
			{
				m_gridStyle = new StyleSheet();
				m_gridStyle.Grid.Font = new Font("Tahoma", 8);
			}
			customXceedGrid1.ApplyStyleSheet(m_gridStyle);
			customXceedGrid1.ScrollBars = AgentStateMonitorState.GridScrollBars;

			if (m_cardLayout != null)
				m_cardLayout.UseCardMask = AgentStateMonitorState.ShowPattern;
		}

		/// <summary>
		/// Every card move is kept in the state, so the arranged places persist.
		/// </summary>
		private void PositionProvider_PositionChanged(object key, Coordinates oldCoordinates, Coordinates newCoordinates)
		{
			AgentStateMonitorState.GridPositionProvider = Serializer.Serialize<IPositionProvider>(PositionProvider);
			AgentStateMonitorState.MakeStateDirty();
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
					vars["notificationVariables"] = new jaltaRen.BAL.MessageDefinition.VariableValueMappings(AgentStateMonitorState.DeviceData);
					vars["XceedCardGridControl"] = customXceedGrid1;
					vars["XceedCardPositionProvider"] = PositionProvider;

					alarm.Initialize(AgentStateMonitorState.DeviceData.AgentState.FindByPkey(key), vars, GetPropertyValue);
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
			if (AgentStateMonitorState.Alarms.Contains(Guid.Empty))
			{
				AlarmCollection alarms = (AlarmCollection)AgentStateMonitorState.Alarms[Guid.Empty];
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
			// The agents' own alarms are undone whether or not Guid.Empty alarms exist.
			foreach (DictionaryEntry entry in AgentStateMonitorState.Alarms)
			{
				if (entry.Key.Equals(Guid.Empty))
					continue;
				foreach (Alarm alarm in (AlarmCollection)entry.Value)
				{
					alarm.UnperformActions();
				}
			}
		}

		/// <summary>
		/// The Guid.Empty alarms act on the card's cell, the agent's own alarms on the agent; only the
		/// first alarm that performs may act.
		/// </summary>
		private void EvaluateAlarmsFor(object aKey, AgentStateRow aRow, Cell aCell)
		{
			AlarmCollection alarms = null;
			bool perCell = AgentStateMonitorState.Alarms.Contains(Guid.Empty);
			if (perCell)
				alarms = (AlarmCollection)AgentStateMonitorState.Alarms[Guid.Empty];
			else if (AgentStateMonitorState.Alarms.Contains(aKey))
				alarms = (AlarmCollection)AgentStateMonitorState.Alarms[aKey];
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
		/// Keeps the list of agents whose time alarms run (not logged out), tells the shell when an
		/// agent changes into an ACD state, and evaluates the card's alarms.
		/// </summary>
		private void customXceedGrid1_CellContentChanged(object key, Cell cell, Coordinates coord)
		{
			AgentStateRow row = cell.Value as AgentStateRow;
			if (row == null || row.RowState == DataRowState.Detached || row.RowState == DataRowState.Deleted)
				return;

			if (row.EventState == (sbyte)eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT)
				m_validAlarmDeviceList.Remove(row.Pkey);
			else if (!m_validAlarmDeviceList.Contains(row.Pkey))
				m_validAlarmDeviceList.Add(row.Pkey);

			sbyte lastState;
			bool changed = !m_lastStates.TryGetValue(row.Pkey, out lastState) || lastState != row.EventState;
			m_lastStates[row.Pkey] = row.EventState;
			if (changed && NotifyOfAgentStateChange != null)
			{
				switch ((eAGENT_STATES)row.EventState)
				{
					case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD:
					case eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_ACD:
					case eAGENT_STATES.eAGENT_STATE_CHAT_TALK_ACD:
					case eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_ACD:
					case eAGENT_STATES.eAGENT_STATE_SMS_TALK_ACD:
						NotifyOfAgentStateChange(row.Pkey, new AgentStateChangeEventArgs(row.Pkey));
						break;
				}
			}

			if (!CccObjectModel.IsLoadingProfile)
			{
				EvaluateAlarmsFor(key, row, cell);
			}
		}

		/// <summary>
		/// Each "NodeTime" change re-evaluates the time alarms of the agents that have a card.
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
					AgentStateRow row = cell.Value as AgentStateRow;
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
			Name = "Monitor_AgentStateByPosition";
			Text = "Agent State by Position";
			Controls.SetChildIndex(infoDisplayControl, 0);
			Controls.SetChildIndex(customXceedGrid1, 0);
			ResumeLayout(false);
		}

		private readonly CardGridEnumerable m_gridEnumerable;
		private readonly List<Guid> m_validAlarmDeviceList;
		private readonly Dictionary<Guid, sbyte> m_lastStates;
		private StyleSheet m_gridStyle;
		private AgentStateCardLayoutProvider m_cardLayout;
		private GridLayoutProvider m_gridLayout;

		private CustomXceedGrid customXceedGrid1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private IContainer components;
	}
}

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
using Xceed.UI;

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
	/// The agent state by time monitor: one card a displayed agent, placed in the column of its state
	/// (on ACD, idle, non-ACD, unavailable, logged in not present, logged off) and ordered by how long
	/// it has been in it. Written from its callers: the shell hooks its static
	/// NotifyOfAgentStateChange and finds its grid as Controls[0]; Monitor_AgentStateByQueueByTime
	/// derives from it; it does for the AgentState table what Monitor_EmployeeStateByTime does for
	/// the EmployeeState table.
	/// </summary>
	public class Monitor_AgentStateByTime : ACardAgentMonitorBase, IAgentQuery
	{
		/// <summary>
		/// Raised when an agent shown in a by-time monitor changes into an ACD state: the shell drops
		/// the agent's silent monitor tag and rebuilds the conversation commands of the selected agent.
		/// </summary>
		public static event AgentStateChangeEventHandler NotifyOfAgentStateChange;

		public Monitor_AgentStateByTime()
		{
			InitializeComponent();

			m_validAlarmDeviceList = new List<Guid>();
			m_lastStates = new Dictionary<Guid, sbyte>();

			customXceedGrid1.CellContentChanged += new CellContentChangedHandler(customXceedGrid1_CellContentChanged);

			columnManagerRow1.AllowSort = false;

			m_gridEnumerable = new CardGridEnumerable(customXceedGrid1);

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
			customXceedGrid1.UIStyle = UIStyle.Style2003;

			// Positions stay suspended until the configuration or all device states have arrived.
			loadCardDesigns(true);

			customXceedGrid1.PositionChanged += new PositionChangedHandler(m_positionProvider_PositionChanged);

			base.Initialize(args, settings);

			SetRealTimeStatusControl(customXceedGrid1);

			loadMonitorPropertiesFromState();

			DockingState.GlobalSharedPropertyChanged += new Action<SharedPropertyChangedEventArgs>(DockingState_GlobalSharedPropertyChanged);

			new MonitorTip(customXceedGrid1, m_cardLayout, AgentStateMonitorState);

			AgentStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged += new DataColumnChangeEventHandler(tblEnterpriseConfig_Node_ColumnChanged);

			// The grid's titles are on the cards.
			foreach (Column col in customXceedGrid1.Columns)
			{
				col.Title = String.Empty;
			}

			customXceedGrid1.SetupColumnHeaders();

			WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += OnConfigurationDataChanged;
		}

		/// <summary>
		/// Is the agent present in one of the groups that this monitor watches?
		/// </summary>
		public virtual bool IsPresent(Guid aAgentId)
		{
			return new AgentStateMonitorHelper().IsPresent(AgentStateMonitorState, aAgentId);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged -= OnConfigurationDataChanged;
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

		/// <summary>The monitor's device data.</summary>
		protected ApplicationData DeviceData()
		{
			return AgentStateMonitorState.DeviceData;
		}

		protected override void SetupListeners()
		{
			loadCardDesigns(true);
			ResetAlarms();
		}

		protected override IEnumerable GetDeviceObjects()
		{
			return m_gridEnumerable;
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

		/// <summary>
		/// A card gives the agent's menu (by its reporting number), an empty cell the agent menu with
		/// no agent, anything else the monitor's menu.
		/// </summary>
		protected void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			ContextMenuStrip menuStrip = sender as ContextMenuStrip;
			if (menuStrip == null)
				return;

			VisualGridElement element = customXceedGrid1.GetVisualGridElementAtPoint(PointToClient(Cursor.Position));
			if (element is DataCell)
			{
				AgentStateRow row = ((DataCell)element).Value as AgentStateRow;
				if (row != null)
				{
					ApplicationData.tblConfig_AgentRow agent = AgentStateMonitorState.DeviceData.tblConfig_Agent.FindByPkey(row.Pkey);
					ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, menuStrip, jaltaRen.Lookup.DeviceTypes.Agent,
						row.Pkey, (agent != null) ? agent.Reporting : row.Extension, row.EventState);
				}
				else
				{
					ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, menuStrip, jaltaRen.Lookup.DeviceTypes.Agent,
						Guid.Empty, "", -1);
				}
			}
			else
			{
				ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);
			}
			e.Cancel = false;
		}

		/// <summary>
		/// The position provider over the AgentState table, by state and by the time it started.
		/// </summary>
		protected virtual StateByTimePositionProvider CreatePositionProvider(bool aSuspendPositionChanged)
		{
			return new StateByTimePositionProvider(AgentStateMonitorState.DeviceData.AgentState, "PKey",
													"EventState", "EventStartedAt", false, aSuspendPositionChanged, this,
													new[]
													{
														StateByTimePositionProvider.Columns.OnAcd,
														StateByTimePositionProvider.Columns.Idle,
														StateByTimePositionProvider.Columns.OnNonAcd,
														StateByTimePositionProvider.Columns.Unavailable,
														StateByTimePositionProvider.Columns.LoggedInNotPresent,
														StateByTimePositionProvider.Columns.LoggedOff
													},
													AgentStateMonitorState);
		}

		protected virtual List<ColumnPair> GetColumns(StateByTimePositionProvider aPositionProvider)
		{
			return StateByTimeGridLayoutProvider.CreateDefaultColumns(aPositionProvider);
		}

		/// <summary>
		/// A stored title wins; an empty one is filled from the form's own text.
		/// </summary>
		protected virtual void LoadTitle()
		{
			if (AgentStateMonitorState.Title != String.Empty)
				Text = AgentStateMonitorState.Title;
			else
				AgentStateMonitorState.Title = Text;
		}

		/// <summary>
		/// Reacts to the monitor state's changes (MonitorBase hooks it): properties, displayed devices,
		/// card designs and the end of the first device state load.
		/// </summary>
		protected override void StateStateChanged(object aSender, StateChangedEventArgs aArgs)
		{
			switch (aArgs.Key)
			{
				case "MonitorProperties":
					CccObjectModel.Invoke(new MethodInvoker(loadMonitorPropertiesFromState));
					break;

				case "DisplayedDevices":
					MonitorStateChangedEventArgs args = aArgs as MonitorStateChangedEventArgs;
					if (args != null)
					{
						foreach (Guid device in args.DisplayedDevicesRemoved)
						{
							AgentStateMonitorState.Alarms.Remove(device);
						}
					}
					break;

				case "CARDDESIGN":
					CccObjectModel.Invoke(new MethodInvoker(delegate { loadCardDesigns(false); }));
					break;

				case "AllDeviceStateReceived":
					PositionProvider.SuspendPositionChanged = false;
					customXceedGrid1.SetupColumnHeaders();
					break;
			}

			base.StateStateChanged(aSender, aArgs);
		}

		private StateByTimePositionProvider PositionProvider
		{
			get { return (StateByTimePositionProvider)base.PositionProvider; }
			set { base.PositionProvider = value; }
		}

		private AgentStateMonitorController AgentStateMonitorController
		{
			get { return MonitorController as AgentStateMonitorController; }
		}

		private void OnConfigurationDataChanged(object aSender, jaltaRen.Configuration.EnterpriseServices.Client.Communications.ReceivedEventArgs aArgs)
		{
			PositionProvider.SuspendPositionChanged = false;
		}

		/// <summary>
		/// Rebuilds the position provider, card layout and grid layout and hands them to the grid
		/// last, so that the grid never sees half of them.
		/// </summary>
		private void loadCardDesigns(bool aSuspendPositionChanged)
		{
			PositionProvider = CreatePositionProvider(aSuspendPositionChanged);

			m_cardLayout = this.LoadCardLayout<AgentStateCardLayoutProvider>();

			if (AgentStateMonitorState.GridLayoutProvider != null)
			{
				AgentStateMonitorState.GridLayoutProvider.Position = 0;
				m_gridLayout = Serializer.Deserialize<StateByTimeGridLayoutProvider>(AgentStateMonitorState.GridLayoutProvider);
				m_gridLayout.InitLayoutProvier(GetColumns(PositionProvider));
			}
			else
			{
				m_gridLayout = new StateByTimeGridLayoutProvider(GetColumns(PositionProvider));
			}

			m_gridLayout.RowCount = AgentStateMonitorState.GetDisplayedDevices().Count;

			customXceedGrid1.CardDraggingEnabled = false;
			customXceedGrid1.CardLayoutProvider = m_cardLayout;
			customXceedGrid1.CardDataSource = AgentStateMonitorState.DeviceData.AgentState;
			customXceedGrid1.GridLayoutProvider = m_gridLayout;
			customXceedGrid1.PositionProvider = PositionProvider;
		}

		private void loadMonitorPropertiesFromState()
		{
			LoadTitle();

			if (AgentStateMonitorState.GridStyle != null)
			{
				AgentStateMonitorState.GridStyle.Position = 0;
				m_gridStyle = StyleSheet.Load(AgentStateMonitorState.GridStyle);
			}
			else
			{
				m_gridStyle = new StyleSheet();
				m_gridStyle.Grid.Font = new Font("Tahoma", 8.0F);
			}
			customXceedGrid1.ApplyStyleSheet(m_gridStyle);
			customXceedGrid1.ScrollBars = AgentStateMonitorState.GridScrollBars;

			if (m_cardLayout != null)
				m_cardLayout.UseCardMask = AgentStateMonitorState.ShowPattern;

			if (PositionProvider != null)
				PositionProvider.SortLoggedOutLongestFirst = AgentStateMonitorState.SortLoggedOutLongestFirst;

			if (m_extender != null)
			{
				m_extender.Dispose();
			}
			m_extender = new GridExtender(customXceedGrid1, new String[0], AgentStateMonitorState);
		}

		/// <summary>
		/// Clears the alarms' actions, then initializes every alarm with its agent row and the grid's
		/// variables; the Guid.Empty alarms are evaluated card by card.
		/// </summary>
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
						EvaluateOnEveryCard(alarm);
					else
						alarm.EvaluateAndPerform(false);
				}
			}
		}

		private void EvaluateOnEveryCard(Alarm aAlarm)
		{
			foreach (Xceed.Grid.DataRow row in customXceedGrid1.DataRows)
			{
				for (int colIndex = 0; colIndex < customXceedGrid1.Columns.Count; colIndex++)
				{
					if (row.Cells[colIndex].Value != null)
					{
						aAlarm.EvaluateAndPerform(row.Cells[colIndex].Value as System.Data.DataRow, row.Cells[colIndex], false);
					}
				}
			}
		}

		/// <summary>
		/// The Guid.Empty alarms act on the card's cell, the agent's own alarms on the agent; only
		/// the first alarm that performs may act.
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
					? alarm.EvaluateAndPerform(aRow != null ? (System.Data.DataRow)aRow : aCell.Value, aCell, !wasPerformed)
					: alarm.EvaluateAndPerform(!wasPerformed);
				if (!wasPerformed)
					wasPerformed = isDevicePerformed;
			}
		}

		private void m_positionProvider_PositionChanged(object key, Coordinates oldCoordinates, Coordinates newCoordinates)
		{
			if (oldCoordinates.X == -1 || oldCoordinates.X != newCoordinates.X)
			{
				customXceedGrid1.SetupColumnHeaders();
			}
			if (CccObjectModel.IsLoadingProfile || newCoordinates.Y < 0 || newCoordinates.X < 0)
				return;

			EvaluateAlarmsFor(key, null, customXceedGrid1.DataRows[newCoordinates.Y].Cells[newCoordinates.X]);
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
			if (changed && IsAcd((eAGENT_STATES)row.EventState) && NotifyOfAgentStateChange != null)
			{
				NotifyOfAgentStateChange(row.Pkey, new AgentStateChangeEventArgs(row.Pkey));
			}

			if (!CccObjectModel.IsLoadingProfile)
			{
				EvaluateAlarmsFor(key, row, cell);
			}
		}

		private static bool IsAcd(eAGENT_STATES aState)
		{
			switch (aState)
			{
				case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD:
				case eAGENT_STATES.eAGENT_STATE_EMAIL_TALK_ACD:
				case eAGENT_STATES.eAGENT_STATE_CHAT_TALK_ACD:
				case eAGENT_STATES.eAGENT_STATE_OPENMEDIA_TALK_ACD:
				case eAGENT_STATES.eAGENT_STATE_SMS_TALK_ACD:
					return true;
			}
			return false;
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

		private void DockingState_GlobalSharedPropertyChanged(SharedPropertyChangedEventArgs e)
		{
			switch (e.Name)
			{
				case "CARDDESIGN":
					// LoadCardLayout reads the shared design again when the monitor uses one.
					loadCardDesigns(false);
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

			ClientSize = new Size(592, 366);
			Controls.Add(customXceedGrid1);
			Name = "Monitor_AgentStateByTime";
			Text = "Agent State by Time";
			Controls.SetChildIndex(infoDisplayControl, 0);
			Controls.SetChildIndex(customXceedGrid1, 0);
			ResumeLayout(false);
		}

		private readonly CardGridEnumerable m_gridEnumerable;
		private GridExtender m_extender;
		private StyleSheet m_gridStyle;
		private StateByTimeGridLayoutProvider m_gridLayout;
		private AgentStateCardLayoutProvider m_cardLayout;
		private readonly List<Guid> m_validAlarmDeviceList;
		private readonly Dictionary<Guid, sbyte> m_lastStates;

		private CustomXceedGrid customXceedGrid1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private IContainer components;
	}
}

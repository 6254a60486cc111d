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

using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Alarms.Helpers;
using jaltaRen.WinForms.CustomControls;

using DataRow = System.Data.DataRow;
using Columnnames = jaltaRen.WinForms.Monitors.Resources.Columnnames;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// The port monitor (the shell's PortTask, SolnoVanForm's Port item): a grid of the displayed
	/// ports, one row a port of PortState's port table, with the call each port holds (ANI, DNIS,
	/// redirect, the executing call flow, the phone display) and its line state. Written from its
	/// callers: PortAlarmHelper reads its grid, alarms, rows and property values;
	/// PortState builds the rows, PortController shows the properties. The live values come from the
	/// real time client's port state events, for which each displayed port is monitored as a
	/// PORT_MONITOR (PortController.cs's CallbackGlobalMonitorHelper). The state's PhoneState column
	/// is a Guid, so the line state is kept in DisplayPhoneState and drawn by name.
	/// </summary>
	public class Monitor_Port : MonitorBase
	{
		private const string cDisplayPhoneState = "DisplayPhoneState";

		private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
		private readonly IMonitorHelper m_portMonitorHelper = new CallbackGlobalMonitorHelper();
		private readonly List<Guid> m_monitoredPorts = new List<Guid>();
		private PortAlarmHelper mAlarmHelper;

		public Monitor_Port()
		{
			InitializeComponent();
			m_getPropertyValueDelegate = GetPropertyValue;
		}

		public Xceed.Grid.GridControl Grid
		{
			get { return gridPorts; }
		}

		public PortState PortState
		{
			get { return MonitorController.State as PortState; }
		}

		private PortController PortController
		{
			get { return Controller as PortController; }
		}

		public Hashtable Alarms
		{
			get { return PortState.Alarms; }
		}

		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			base.Initialize(args, settings);
			PortState.SynchronizingObject = this;
			PortState.InitializeState();
			if (PortState.Title != String.Empty)
				Text = PortState.Title;
			else
				PortState.Title = Text;
			SetRealTimeStatusControl(gridPorts);

			mAlarmHelper = new PortAlarmHelper(m_rm, this, gridPorts);
			Form notificationOwner = GetControl() as Form;
			foreach (object alarmKey in MonitorController.MonitorState.Alarms.Keys)
			{
				foreach (Alarm alarm in (AlarmCollection)MonitorController.MonitorState.Alarms[alarmKey])
				{
					Hashtable lArguments = new Hashtable();
					lArguments["bringToFrontMonitor"] = this;
					lArguments["bringToFrontTarget"] = notificationOwner;
					lArguments["notificationOwner"] = notificationOwner;
					lArguments["notificationVariables"] = new VariableValueMappings(PortState.DeviceData);
					alarm.Initialize(null, lArguments, m_getPropertyValueDelegate);
				}
			}
			if (!CccObjectModel.IsLoadingProfile && gridPorts.DataRows.Count > 0)
				mAlarmHelper.EvaluateAlarmItems();
		}

		/// <summary>
		/// The row of the port table at that position, or null past its end.
		/// </summary>
		public DataRow StateData(int aRow)
		{
			return aRow < PortState.PortMonitorData.Rows.Count ? PortState.PortMonitorData.Rows[aRow] : null;
		}

		public DataRow FindRowBy(Guid aPkey)
		{
			return PortState.PortMonitorData.AsEnumerable().FirstOrDefault(row => aPkey.Equals(row[cPkey]));
		}

		public object GetSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
		{
			return PortState.GetSharedProperty(aPropertyName, aIsGlobalToAllTypes);
		}

		/// <summary>
		/// The alarms' values: a port row's column, its line state for PhoneState.
		/// </summary>
		public object GetPropertyValue(object aData, string aPropertyName)
		{
			DataRow row = aData as DataRow;
			if (row != null)
			{
				if (aPropertyName == PortAlarmHelper.cPhoneState)
					return (ePrimeLineState)(int)row[cDisplayPhoneState];
				return row.Table.Columns.Contains(aPropertyName) ? row[aPropertyName] : null;
			}
			if (aData is Int16)
				return Convert.ToInt16(aData);
			if (aData is String)
				return aData.ToString();
			return null;
		}

		/// <summary>
		/// Brings the port table in step with the displayed ports, binds the grid to it and monitors
		/// the ports newly displayed; called again whenever the displayed devices change.
		/// </summary>
		protected override void SetupListeners()
		{
			DataTable ports = PortState.SetPortData();
			if (!ports.Columns.Contains(cDisplayPhoneState))
			{
				ports.Columns.Add(cDisplayPhoneState, typeof(int));
				foreach (DataRow row in ports.Rows)
					row[cDisplayPhoneState] = (int)ePrimeLineState.UNKNOWN;
				ports.TableNewRow += (sender, e) => e.Row[cDisplayPhoneState] = (int)ePrimeLineState.UNKNOWN;
			}
			gridPorts.SetDataBinding(ports, string.Empty);
			foreach (string hidden in HiddenColumns)
			{
				Column column = gridPorts.Columns[hidden];
				if (column != null)
					column.Visible = false;
			}
			foreach (string lineState in new[] { cDisplayPhoneState, "HuntGroup" })
			{
				Column column = gridPorts.Columns[lineState];
				if (column != null)
					column.CellViewer = new EnumViewer<ePrimeLineState> { ValueMember = lineState };
			}
			foreach (KeyValuePair<string, string> title in ColumnTitles)
			{
				Column column = gridPorts.Columns[title.Key];
				if (column != null)
					column.Title = title.Value;
			}

			RealTimeClientWrapper client = RealTimeFactory.GetRealtimeClient() as RealTimeClientWrapper;
			if (client != null)
			{
				client.PortStateChanged -= OnPortStateChanged;
				client.PortStateChanged += OnPortStateChanged;
			}
			IList<Guid> displayed = PortState.GetDisplayedDevices();
			foreach (Guid port in displayed.Except(m_monitoredPorts).ToList())
			{
				m_portMonitorHelper.AddMonitor(port);
				m_monitoredPorts.Add(port);
			}
			foreach (Guid port in m_monitoredPorts.Except(displayed).ToList())
			{
				m_portMonitorHelper.RemoveMonitor(port);
				m_monitoredPorts.Remove(port);
			}
		}

		protected override void TeardownListeners()
		{
			RealTimeClientWrapper client = RealTimeFactory.GetRealtimeClient() as RealTimeClientWrapper;
			if (client != null)
				client.PortStateChanged -= OnPortStateChanged;
			m_monitoredPorts.ForEach(m_portMonitorHelper.RemoveMonitor);
			m_monitoredPorts.Clear();
			base.TeardownListeners();
		}

		/// <summary>
		/// A port's call data changed: its row takes the call's numbers, the call flow, the display
		/// and the line state, and the alarms are evaluated again. Runs on the grid's thread.
		/// </summary>
		private void OnPortStateChanged(object sender, PortStateChangedEventArgs e)
		{
			PortDataResponse data = e.Stats == null ? null : e.Stats.PortState;
			if (data == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<PortStateChangedEventArgs>(OnPortStateChanged), sender, e);
				return;
			}
			DataRow row = FindRowBy(data.PortId != Guid.Empty ? data.PortId : e.DevicePKey);
			if (row == null)
				return;
			SetCallValues(row, data);
			row[cDisplayPhoneState] = data.PhoneState;
			row["ExecutingCallflow"] = data.ExecutingCallflowName ?? String.Empty;
			row["PhoneDisplay"] = data.PhoneDisplay ?? String.Empty;
			if (mAlarmHelper != null)
				mAlarmHelper.EvaluateAlarmItems();
		}

		private static void SetCallValues(DataRow row, PortDataResponse data)
		{
			var call = data.CallRecord;
			row["ANI"] = call == null || call.CallerInfo == null ? String.Empty : call.CallerInfo.Dn ?? String.Empty;
			row["DNIS"] = call == null ? String.Empty : call.SubjectOrDINS ?? String.Empty;
			row["Redirect"] = call == null || call.ForwardInfo == null ? String.Empty : call.ForwardInfo.Dn ?? String.Empty;
		}

		protected override IEnumerable GetDeviceObjects()
		{
			return gridPorts.DataRows;
		}

		protected override void AlarmItem_Click(object sender, EventArgs e)
		{
			if (mAlarmHelper != null)
				mAlarmHelper.SetupAlarmItems();
		}

		protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
		{
			if (mAlarmHelper != null)
				mAlarmHelper.ClearRunningAlarms(true);
		}

		protected override void PropertiesItem_Click(object sender, EventArgs e)
		{
			PortController.ShowProperties(gridPorts.Columns, GetControl());
		}

		protected override void PrintGridItem_Click(object sender, EventArgs e)
		{
			PortController.Print(gridPorts);
		}

		protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
		{
			base.initContextMenu(aContextMenuStrip);
			gridPorts.ContextMenuStrip = aContextMenuStrip;
			aContextMenuStrip.Opening += OnContextMenuOpening;
		}

		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			if (sender is ContextMenuStrip)
			{
				ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);
				e.Cancel = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && PortController != null)
				PortController.CloseMonitor();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Keys and types: never shown, as PortController's column order page leaves them out.
		/// </summary>
		private static readonly string[] HiddenColumns = { cPkey, "PhoneState", "FKExtensionType", "FKNode" };

		private static readonly Dictionary<string, string> ColumnTitles = new Dictionary<string, string>
		{
			{ "Name", Columnnames.Name },
			{ "Dialable", Columnnames.Dialable },
			{ "MediaServer", Columnnames.MediaServer },
			{ "ANI", Columnnames.ANI },
			{ "DNIS", Columnnames.DNIS },
			{ "Redirect", Columnnames.Redirect },
			{ "HuntGroup", Columnnames.HuntGroup },
			{ "ExecutingCallflow", Columnnames.ExecutingCallflow },
			{ "PhoneDisplay", Columnnames.PhoneDisplay },
			{ "HuntGroupDialable", Columnnames.HuntGroupDialable },
			{ cDisplayPhoneState, Columnnames.PhoneState }
		};

		private void InitializeComponent()
		{
			gridPorts = new CustomXceedGrid();
			dataRowTemplate1 = new Xceed.Grid.DataRow();
			columnManagerRow1 = new ColumnManagerRow();
			SuspendLayout();

			gridPorts.DataRowTemplate = dataRowTemplate1;
			gridPorts.Dock = DockStyle.Fill;
			gridPorts.FixedHeaderRows.Add(columnManagerRow1);
			gridPorts.Name = "gridPorts";
			gridPorts.ReadOnly = true;

			ClientSize = new Size(592, 366);
			Controls.Add(gridPorts);
			Name = "Monitor_Port";
			Text = "Port";
			Controls.SetChildIndex(infoDisplayControl, 0);
			Controls.SetChildIndex(gridPorts, 0);
			ResumeLayout(false);
		}

		private CustomXceedGrid gridPorts;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private ColumnManagerRow columnManagerRow1;
	}
}

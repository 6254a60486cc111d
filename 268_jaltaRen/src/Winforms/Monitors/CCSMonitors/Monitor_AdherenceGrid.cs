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
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
	/// <summary>
	/// The adherence grid monitor (the shell's AdherenceGridTask, SolnoVanForm's Adherence grid
	/// item): one row an employee of the state's EmployeeAdherence table, for the displayed
	/// employees, with the current scheduled event, its expected and actual states and the time out
	/// of adherence. Written from its callers: AdherenceGridMonitorState keeps the rows
	/// (its handlers run on the real time client's adherence events and the node clock),
	/// AdherenceGridMonitorController shows the properties of the grid's columns and prints the grid.
	/// The employee key is shown by name, as Monitor_AgentShift does.
	/// </summary>
	public class Monitor_AdherenceGrid : MonitorBase
	{
		private readonly TimeInStateViewer m_timeSpanViewer = new TimeInStateViewer();

		public Monitor_AdherenceGrid()
		{
			InitializeComponent();
		}

		public AdherenceGridMonitorState AdherenceGridMonitorState
		{
			get { return MonitorController.MonitorState as AdherenceGridMonitorState; }
		}

		private AdherenceGridMonitorController AdherenceGridMonitorController
		{
			get { return MonitorController as AdherenceGridMonitorController; }
		}

		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			base.Initialize(args, settings);
			loadMonitorPropertiesFromState();
			SetRealTimeStatusControl(gridAdherence);
		}

		/// <summary>
		/// Binds the grid to the displayed employees' adherence rows (a live filter, so rows that
		/// arrive later show); called again whenever the displayed devices change.
		/// </summary>
		protected override void SetupListeners()
		{
			AdherenceGridMonitorState.GetTimeEventData();
			IList<Guid> displayed = AdherenceGridMonitorState.GetDisplayedDevices();
			// Same filter form as the timebars monitor's; Guid.Empty keeps an empty list valid.
			string filter = string.Format("{0} IN ({1})", cPkey, string.Join(", ",
				(displayed.Count > 0 ? displayed : new List<Guid> { Guid.Empty }).Select(id => string.Format("Convert('{0}', 'System.Guid')", id))));
			ApplicationData data = AdherenceGridMonitorState.DeviceData;
			gridAdherence.SetDataBinding(new DataView(data.EmployeeAdherence, filter, null, DataViewRowState.CurrentRows), string.Empty);

			Column employee = gridAdherence.Columns[cPkey];
			if (employee != null)
			{
				object nameFormat = DockingState.GetGlobalProperty("PFSFullnameFormat");
				LookupViewer names = new LookupViewer
				{
					DataSource = data.EmployeeState,
					DisplayMember = nameFormat == null || nameFormat.ToString().Equals("0") ? "FullName" : "FullNameReverse",
					ValueMember = cPkey
				};
				employee.CellViewer = names;
				employee.DataComparer = names;
			}
			foreach (Column column in gridAdherence.Columns)
			{
				if (column.DataType == typeof(TimeSpan))
					column.CellViewer = m_timeSpanViewer;
			}
			Column eventId = gridAdherence.Columns["CurrentlyScheduledTimeEventID"];
			if (eventId != null)
				eventId.Visible = false;
		}

		protected override IEnumerable GetDeviceObjects()
		{
			return gridAdherence.DataRows;
		}

		protected override void StateStateChanged(object aSender, StateChangedEventArgs aArgs)
		{
			if (aArgs.Key == "MonitorProperties")
				loadMonitorPropertiesFromState();
			base.StateStateChanged(aSender, aArgs);
		}

		protected override void PropertiesItem_Click(object sender, EventArgs e)
		{
			AdherenceGridMonitorController.ShowProperties(gridAdherence.Columns, GetControl());
		}

		protected override void PrintGridItem_Click(object sender, EventArgs e)
		{
			AdherenceGridMonitorController.Print(gridAdherence);
		}

		protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
		{
			base.initContextMenu(aContextMenuStrip);
			gridAdherence.ContextMenuStrip = aContextMenuStrip;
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

		/// <summary>The title, grid style, scroll bars and header height that the properties set.</summary>
		private void loadMonitorPropertiesFromState()
		{
			if (AdherenceGridMonitorState.Title != String.Empty)
				Text = AdherenceGridMonitorState.Title;
			else
				AdherenceGridMonitorState.Title = Text;

			StyleSheet style;
			if (AdherenceGridMonitorState.GridStyle != null)
			{
				AdherenceGridMonitorState.GridStyle.Position = 0;
				style = StyleSheet.Load(AdherenceGridMonitorState.GridStyle);
			}
			else
			{
				style = new StyleSheet();
				style.Grid.Font = new Font("Tahoma", 8);
			}
			gridAdherence.ApplyStyleSheet(style);
			gridAdherence.ScrollBars = AdherenceGridMonitorState.GridScrollBars;
			if (AdherenceGridMonitorState.ColumnManagerHeight > 0)
				columnManagerRow1.Height = AdherenceGridMonitorState.ColumnManagerHeight;
		}

		private void InitializeComponent()
		{
			gridAdherence = new CustomXceedGrid();
			dataRowTemplate1 = new Xceed.Grid.DataRow();
			columnManagerRow1 = new ColumnManagerRow();
			SuspendLayout();

			gridAdherence.DataRowTemplate = dataRowTemplate1;
			gridAdherence.Dock = DockStyle.Fill;
			gridAdherence.FixedHeaderRows.Add(columnManagerRow1);
			gridAdherence.Name = "gridAdherence";
			gridAdherence.ReadOnly = true;

			ClientSize = new Size(592, 366);
			Controls.Add(gridAdherence);
			Name = "Monitor_AdherenceGrid";
			Text = "Adherence";
			Controls.SetChildIndex(infoDisplayControl, 0);
			Controls.SetChildIndex(gridAdherence, 0);
			ResumeLayout(false);
		}

		private CustomXceedGrid gridAdherence;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private ColumnManagerRow columnManagerRow1;
	}
}

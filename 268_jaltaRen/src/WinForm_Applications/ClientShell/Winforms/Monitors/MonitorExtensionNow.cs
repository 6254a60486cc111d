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
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors
{
	/// <summary>
	/// The extension now monitor: a grid of the displayed extensions with their state (drawn by
	/// ExtensionNowStateImageLookup), reporting number and today's statistics, one row an extension
	/// of the ExtensionNow table. Written from its callers: the shell reads the extension
	/// state of the grid's current row through GetCurrentDeviceState, DeviceControl lists its rows;
	/// ExtensionNowMonitorState gives its view, ExtensionNowMonitorController its properties.
	/// </summary>
	public class MonitorExtensionNow : MonitorBase
	{
		public MonitorExtensionNow()
		{
			InitializeComponent();
		}

		public ExtensionNowMonitorState ExtensionNowMonitorState
		{
			get { return MonitorController.MonitorState as ExtensionNowMonitorState; }
		}

		private ExtensionNowMonitorController ExtensionNowMonitorController
		{
			get { return MonitorController as ExtensionNowMonitorController; }
		}

		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			base.Initialize(args, settings);
			loadMonitorPropertiesFromState();
			SetRealTimeStatusControl(gridExtensionNow);
		}

		/// <summary>
		/// The extension state of the grid's current row, or null when no row is current or the
		/// extension has no state row.
		/// </summary>
		public ApplicationData.ExtensionStateRow GetCurrentDeviceState()
		{
			Xceed.Grid.DataRow row = gridExtensionNow.CurrentRow as Xceed.Grid.DataRow;
			if (row == null || row.Cells[MonitorBase.cPkey] == null || !(row.Cells[MonitorBase.cPkey].Value is Guid))
				return null;
			return ExtensionNowMonitorState.DeviceData.ExtensionState.FindByPkey((Guid)row.Cells[MonitorBase.cPkey].Value);
		}

		/// <summary>
		/// Binds the grid to the view of the displayed extensions; called again whenever the
		/// displayed devices change.
		/// </summary>
		protected override void SetupListeners()
		{
			gridExtensionNow.SetDataBinding(ExtensionNowMonitorState.GetView(), string.Empty);
			Column state = gridExtensionNow.Columns["State"];
			if (state != null)
			{
				state.CellViewer = new StateImageViewer(new ExtensionNowStateImageLookup());
			}
			// Without resilience the IsSecondary column is hidden too, as the properties page does.
			foreach (string hidden in ExtensionNowMonitorState.IsResilient ? HiddenColumns : HiddenColumns.Concat(new[] { "IsSecondary" }))
			{
				Column column = gridExtensionNow.Columns[hidden];
				if (column != null)
					column.Visible = false;
			}
		}

		protected override IEnumerable GetDeviceObjects()
		{
			return gridExtensionNow.DataRows;
		}

		protected override void StateStateChanged(object aSender, StateChangedEventArgs aArgs)
		{
			if (aArgs.Key == "MonitorProperties")
			{
				loadMonitorPropertiesFromState();
			}
			base.StateStateChanged(aSender, aArgs);
		}

		protected override void PropertiesItem_Click(object sender, EventArgs e)
		{
			ExtensionNowMonitorController.ShowProperties(ExtensionNowMonitorState, gridExtensionNow.Columns, HiddenColumns);
		}

		protected override void PrintGridItem_Click(object sender, EventArgs e)
		{
			ExtensionNowMonitorController.Print(gridExtensionNow);
		}

		protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
		{
			base.initContextMenu(aContextMenuStrip);
			gridExtensionNow.ContextMenuStrip = aContextMenuStrip;
			aContextMenuStrip.Opening += OnContextMenuOpening;
		}

		/// <summary>
		/// A row gives the extension's menu (its key, reporting number and state), anything else the
		/// monitor's menu.
		/// </summary>
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			ContextMenuStrip menuStrip = sender as ContextMenuStrip;
			if (menuStrip == null)
				return;

			ApplicationData.ExtensionStateRow extension = GetCurrentDeviceState();
			if (gridExtensionNow.GetVisualGridElementAtPoint(gridExtensionNow.PointToClient(Cursor.Position)) is DataCell && extension != null)
			{
				ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, menuStrip, DeviceTypes.VoiceExtension,
					extension.Pkey, extension.Reporting, extension.EventState);
			}
			else
			{
				ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);
			}
			e.Cancel = false;
		}

		private void loadMonitorPropertiesFromState()
		{
			if (ExtensionNowMonitorState.Title != String.Empty)
				Text = ExtensionNowMonitorState.Title;
			else
				ExtensionNowMonitorState.Title = Text;

			StyleSheet style;
			if (ExtensionNowMonitorState.GridStyle != null)
			{
				ExtensionNowMonitorState.GridStyle.Position = 0;
				style = StyleSheet.Load(ExtensionNowMonitorState.GridStyle);
			}
			else
			{
				style = new StyleSheet();
				style.Grid.Font = new Font("Tahoma", 8);
			}
			gridExtensionNow.ApplyStyleSheet(style);
			gridExtensionNow.ScrollBars = ExtensionNowMonitorState.GridScrollBars;
		}

		/// <summary>
		/// The ExtensionNow columns that are keys and bookkeeping, not statistics: never shown and
		/// left out of the column order page.
		/// </summary>
		private static readonly string[] HiddenColumns = { MonitorBase.cPkey, "FKMediaServer", "PresentInQueues", "LastEventReceived" };

		private void InitializeComponent()
		{
			gridExtensionNow = new CustomXceedGrid();
			dataRowTemplate1 = new Xceed.Grid.DataRow();
			columnManagerRow1 = new ColumnManagerRow();
			SuspendLayout();

			gridExtensionNow.DataRowTemplate = dataRowTemplate1;
			gridExtensionNow.Dock = DockStyle.Fill;
			gridExtensionNow.FixedHeaderRows.Add(columnManagerRow1);
			gridExtensionNow.Name = "gridExtensionNow";
			gridExtensionNow.ReadOnly = true;

			ClientSize = new Size(592, 366);
			Controls.Add(gridExtensionNow);
			Name = "MonitorExtensionNow";
			Text = "Extension Now";
			Controls.SetChildIndex(infoDisplayControl, 0);
			Controls.SetChildIndex(gridExtensionNow, 0);
			ResumeLayout(false);
		}

		private CustomXceedGrid gridExtensionNow;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private ColumnManagerRow columnManagerRow1;
	}
}

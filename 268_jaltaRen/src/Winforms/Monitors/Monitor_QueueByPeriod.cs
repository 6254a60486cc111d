/*
 * Shows per-period queue statistics in a grid window, taking its rows from the QueueByPeriod table
 * held in the controller's QueuePeriodMonitorState. The constructor builds the grid and hooks
 * header-cell and layout events. Initialize, which runs after it once state is populated,
 * subscribes to state, table, global-property, profile and configuration events. SetupListeners
 * rebinds the grid to a fresh DataView of that table and resets alarms. Dispose removes the
 * subscriptions Initialize made, so each Initialize is expected to be paired with disposal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Microsoft.ApplicationBlocks.UIProcess;
using StateChangedEventHandler = Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Utils.Globalization;
using Xceed.UI;
using jaltaRen.Application.Data;
using jaltaRen.Alarms.Common;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForm_Applications.ClientShell.Winforms;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// This class extends MonitorBase.
    /// It displays the queue statistics for each period in a grid.
	/// </summary>
	public partial class Monitor_QueueByPeriod: MonitorBase
	{
		/// <summary>
		/// Starts empty and is replaced in the constructor, so code running before that sees no
		/// fixed columns.
		/// </summary>
		private string[] m_fixedColumns = new String [] {};

        /// <summary>
        /// Monitor_QueueByPeriod constructor
        /// </summary>
		public Monitor_QueueByPeriod()
		{
			// This call is required by the Windows Form Designer.
			Xceed.Grid.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";
			// The grid license key is assigned before InitializeComponent builds the designer grid
			// controls.
			InitializeComponent();

            //When the mouse is held down, we keep track of the column from which the drag
            //was started, so that the fixed columns keep their place.

            m_timeSpanViewer = new TimeInStateViewer();
            // Both viewers are readonly, so the constructor is the only place they can be
            // assigned.
            m_timeViewer = new DateTimeViewer();
            // Column names listed here are the ones the drag handlers keep in place; only
            // "IntervalTime" is fixed.
            m_fixedColumns = new string [] { "IntervalTime" };

            // Runs once, over the header cells that exist after InitializeComponent; columns added
            // later get no drag handlers from this loop.
            foreach ( Cell cell in columnManagerRow1.Cells )
            {
                cell.MouseDown += new MouseEventHandler( this.cell_MouseDown );
                cell.MouseMove += new MouseEventHandler( this.cell_MouseMove );
                cell.MouseUp   += new MouseEventHandler( this.cell_MouseUp );
            }

            // These three handlers react to grid layout and row-count changes rather than to data
            // values.
            groupByRow1.VisibleChanged += new EventHandler( this.groupByRow1_VisibleChanged );
            columnManagerRow1.HeightChanged += new EventHandler( this.columnManagerRow1_HeightChanged );
            gridControl1.DataRowsChanged += new EventHandler( this.gridControl1_DataRowsChanged );

            // Built once and kept in a readonly field, so the same delegate instance is reused for
            // every property lookup.
            m_getPropertyValueDelegate = new GetPropertyValueDelegate(GetPropertyValue);
            // Applies a shared static grid helper to this grid once, at construction.
            jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.XceedUtil.MonitorAndHideMinsColumns( gridControl1 );

            // Set column names:
            RedirectColumnNames();
		}

		#region Class Members
        private GridExtender m_extender;
        private readonly TimeInStateViewer m_timeSpanViewer;
        private readonly DateTimeViewer m_timeViewer;
        private jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable mFilterPerformanceVariable;
        private CompareOperationType m_comparer;
        private object m_compareValue;
        private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
        private Xceed.Grid.StyleSheet m_gridStyle;
        /// <summary>
        /// Starts false, so no column drag is in progress when the monitor opens.
        /// </summary>
        private bool m_movingNonFixedColumn = false;
       
        private jaltaRen.Application.Data.Configuration.ApplicationData mDSCCC = null;


		#endregion

        #region -- QueuePeriodMonitorController --

        /// <summary>
        /// Uses an "as" cast, so it yields null if the controller is of another type; callers such
        /// as PropertiesItem_Click dereference it without checking.
        /// </summary>
        public QueuePeriodMonitorController QueuePeriodMonitorController
        {
            get { return this.Controller as QueuePeriodMonitorController; }
        }

        #endregion

        #region -- QueuePeriodMonitorState --

        /// <summary>
        /// Reads the state through Controller on each access and yields null if the state is not a
        /// QueuePeriodMonitorState; Initialize, Dispose and SetupListeners all rely on it being
        /// non-null.
        /// </summary>
        public QueuePeriodMonitorState QueuePeriodMonitorState
        {
            get { return this.Controller.State as QueuePeriodMonitorState; }
        }

        #endregion

        #region -- IMonitor implementation --

        public override bool ContainsTimeAlarms
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Returns false for every instance of this monitor.
        /// </summary>
        public override bool ShowAddRemoveDevices
        {
            get { return false; }
        }


		#endregion

        #region -- Initialize --

        /// <summary>
        /// Called when first starting up - after the constructor. 
        /// The applications state objects are populated at this point,and ready to use.
        /// </summary>
        /// <param name="args">Arguments passed to the monitor.</param>
        /// <param name="settings">Window settings.</param>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            // Grid style and row-resize settings are applied before base.Initialize runs.
            gridControl1.UIStyle = UIStyle.WindowsXP;
            gridControl1.RowSelectorPane.AllowRowResize = false;

            // Must run before LoadMonitorPropertiesFromState and the state subscriptions below,
            // since those read QueuePeriodMonitorState through the controller.
            base.Initialize(args, settings);
           
            LoadMonitorPropertiesFromState();

            // Listens on the table itself, while SetupListeners listens on the DataView built from
            // it; the two subscriptions are managed separately.
            this.QueuePeriodMonitorState.DeviceData.QueueByPeriod.RowChanged += new DataRowChangeEventHandler(AgentShift_RowChanged);
            
            SetRealTimeStatusControl(gridControl1);

            this.QueuePeriodMonitorState.StateChanged += new StateChangedEventHandler(Monitor_AgentStateByPosition_StateChanged);
            // Applies the current global hour format once at start-up; later changes arrive
            // through GlobalSharedPropertyChanged.
            SetHourFormat(jaltaRen.ApplicationBlockExtensions.UIProcess.DockingState.GetGlobalProperty("PFHourFormat"));
            jaltaRen.ApplicationBlockExtensions.UIProcess.DockingState.GlobalSharedPropertyChanged += new Action<SharedPropertyChangedEventArgs>(DockingState_GlobalSharedPropertyChanged);

            // The tip is only held in a local, so nothing here keeps a reference to it after
            // Initialize returns.
            MonitorTip tip = new MonitorTip(this.gridControl1);

            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(queueNowMenuItem);
            // This subscription and the configuration one below are static events, so they must be
            // removed in Dispose or the monitor stays referenced.
            CccObjectModel.LoadingProfileStarted += new EventHandler(CCCObjectModel_LoadedProfile);
            jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += OnConfigurationDataChanged;
        }

        /// <summary>
        /// Any configuration change resets alarms; the sender and event data are not used.
        /// </summary>
        private void OnConfigurationDataChanged(object aSender, jaltaRen.Configuration.EnterpriseServices.Client.Communications.ReceivedEventArgs aArgs)
        {
            ResetAlarms();
        }

		#endregion

		#region Dispose( bool disposing )

		/// <summary>
		/// Handlers are removed with new delegate instances, which works because delegate equality
		/// compares the target object and method, not the instance.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing )
            {
                // The DataView listener added in SetupListeners is removed first, before the
                // state-level subscriptions.
                RemoveDataViewListChangedListener();
            
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(queueNowMenuItem);
                this.QueuePeriodMonitorState.DeviceData.QueueByPeriod.RowChanged -= new DataRowChangeEventHandler(AgentShift_RowChanged);
                this.QueuePeriodMonitorState.StateChanged -= new StateChangedEventHandler(Monitor_AgentStateByPosition_StateChanged);
                jaltaRen.ApplicationBlockExtensions.UIProcess.DockingState.GlobalSharedPropertyChanged -= new Action<SharedPropertyChangedEventArgs>(DockingState_GlobalSharedPropertyChanged);
                CccObjectModel.LoadingProfileStarted -= new EventHandler(CCCObjectModel_LoadedProfile);
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged -= OnConfigurationDataChanged;

				// components is the designer container and can be null when the designer added no
				// components.
				if(components != null)
				{
					components.Dispose();
	            }

                
            }
			
			// Runs whether or not disposing is true, so the base class always gets to release its
			// own resources.
			base.Dispose(disposing);
		}
		#endregion

        #region DeviceObjects, SetupListeners, Properties & Alarm Events

        /// <summary>
        /// Returns the grid's data rows, so the device objects are whatever rows the grid holds at
        /// the time of the call.
        /// </summary>
        protected override IEnumerable GetDeviceObjects()
        {
            return gridControl1.DataRows;
        }

        /// <summary>
        /// Removes the old view listener before binding a new view; calling this again without the
        /// removal would leave the previous view's handler attached. The column viewers are
        /// reapplied after binding, and alarms are reset last.
        /// </summary>
        protected override void SetupListeners()
        {
            RemoveDataViewListChangedListener();

            // A new view is created from the state table on each call and becomes the grid's data
            // source.
            DataView dv = CreateGridSourceFrom(this.QueuePeriodMonitorState.DeviceData.QueueByPeriod);
            gridControl1.DataSource = dv;
            dv.ListChanged += new ListChangedEventHandler(DataView_ListChanged);

            setTimeSpanViewer(gridControl1.Columns);
            ResetAlarms();
        }

        protected override void PropertiesItem_Click(object sender, EventArgs e)
        {
            // Passes the grid's live column collection, so the properties page works with the
            // columns as currently shown.
            this.QueuePeriodMonitorController.ShowProperties(gridControl1.Columns);
        }

        /// <summary>
        /// SetProperties, this is an exposed method where the client can programmatically 
        /// cause the property page to pop up.
        /// </summary>
        public void SetProperties()
        {
            // Has the same effect as the Properties menu item, for callers outside the menu.
            this.QueuePeriodMonitorController.ShowProperties(gridControl1.Columns);
        }

        protected override void AlarmItem_Click(object sender, EventArgs e)
        {
            // The Alarms menu item opens the alarm setup through SetAlarms.
            SetAlarms();
        }

        #endregion

		#region Code Generated by Designer

		/// <summary>
		/// Menu items created by the designer for the monitor's toolbar.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem ClearAlarmsItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SizeGridToFrameItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem FilterItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AlarmsItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PropertiesItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PrintGridItem;
		/// <summary>
		/// Designer-created grid; each bound column below has three fields: the column, its header
		/// cell in columnManagerRow1 and its cell in the data row template.
		/// </summary>
		private Xceed.Grid.GridControl gridControl1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataBoundColumn colPKey;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1PKey;
		private Xceed.Grid.DataCell celldataRowTemplate1PKey;
		private Xceed.Grid.DataBoundColumn colInterval1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Interval;
		private Xceed.Grid.DataCell celldataRowTemplate1Interval;
		private Xceed.Grid.DataBoundColumn colIntervalTime;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1IntervalTime;
		private Xceed.Grid.DataCell celldataRowTemplate1IntervalTime;
		private Xceed.Grid.DataBoundColumn colOfferred1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Offerred;
		private Xceed.Grid.DataCell celldataRowTemplate1Offerred;
		private Xceed.Grid.DataBoundColumn colHandled1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Handled;
		private Xceed.Grid.DataCell celldataRowTemplate1Handled;
		private Xceed.Grid.DataBoundColumn colShortAbandon1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ShortAbandon;
		private Xceed.Grid.DataCell celldataRowTemplate1ShortAbandon;
		private Xceed.Grid.DataBoundColumn colAbandon1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Abandon;
		private Xceed.Grid.DataCell celldataRowTemplate1Abandon;
		private Xceed.Grid.DataBoundColumn colInterflow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Interflow;
		private Xceed.Grid.DataCell celldataRowTemplate1Interflow;
		private Xceed.Grid.DataBoundColumn colRequeue1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1Requeue;
		private Xceed.Grid.DataCell celldataRowTemplate1Requeue;
		private Xceed.Grid.DataBoundColumn colHandleByOnePercent1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByOnePercent;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByOnePercent;
		private Xceed.Grid.DataBoundColumn colHandleByTwoPercent1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByTwoPercent;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByTwoPercent;
		private Xceed.Grid.DataBoundColumn colHandleByThreePercent1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByThreePercent;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByThreePercent;
		private Xceed.Grid.DataBoundColumn colHandleByFourPercent1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByFourPercent;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByFourPercent;
		private Xceed.Grid.DataBoundColumn colAverageTimeToHandle1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AverageTimeToHandle;
		private Xceed.Grid.DataCell celldataRowTemplate1AverageTimeToHandle;
		private Xceed.Grid.DataBoundColumn colAverageTimeToAbandon1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AverageTimeToAbandon;
		private Xceed.Grid.DataCell celldataRowTemplate1AverageTimeToAbandon;
		private Xceed.Grid.DataBoundColumn colAverageTimeToInterflow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AverageTimeToInterflow;
		private Xceed.Grid.DataCell celldataRowTemplate1AverageTimeToInterflow;
		private Xceed.Grid.DataBoundColumn colTotalTalk1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalTalk;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalTalk;
		private Xceed.Grid.DataBoundColumn colAverageTalk1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1AverageTalk;
		private Xceed.Grid.DataCell celldataRowTemplate1AverageTalk;
		private Xceed.Grid.DataBoundColumn colServiceLevelPercentToday1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1ServiceLevelPercentToday;
		private Xceed.Grid.DataCell celldataRowTemplate1ServiceLevelPercentToday;
		private Xceed.Grid.DataBoundColumn colHandlePercent1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandlePercent;
		private Xceed.Grid.DataCell celldataRowTemplate1HandlePercent;
		private Xceed.Grid.DataBoundColumn colTotalWorktimer;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalWorktimer;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalWorktimer;
		private Xceed.Grid.DataBoundColumn colTotalMakeBusy;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalMakeBusy;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalMakeBusy;
		private Xceed.Grid.DataBoundColumn colTotalOccupancy;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1TotalOccupancy;
		private Xceed.Grid.DataCell celldataRowTemplate1TotalOccupancy;
		private Xceed.Grid.DataBoundColumn colHandleByOneCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByOneCount;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByOneCount;
		private Xceed.Grid.DataBoundColumn colHandleByTwoCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByTwoCount;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByTwoCount;
		private Xceed.Grid.DataBoundColumn colHandleByThreeCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByThreeCount;
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByThreeCount;
		private Xceed.Grid.DataBoundColumn colHandleByFourCount;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1HandleByFourCount;
		/// <summary>
		/// Last of the per-column field triples; a new grid column needs all three declared and
		/// wired in InitializeComponent.
		/// </summary>
		private Xceed.Grid.DataCell celldataRowTemplate1HandleByFourCount;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion
	}
}

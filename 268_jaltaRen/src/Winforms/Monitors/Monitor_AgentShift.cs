/*
 * Shows per-agent shift statistics in an Xceed grid bound to the AgentShift table of
 * AgentShiftMonitorState.DeviceData, and adds alarms, one-value filtering, column layout rules and
 * time formats on top of it. The constructor wires header-cell and grid events; Initialize
 * subscribes to shared state, loads persisted settings, applies formats and resets alarms;
 * SetupListeners binds the data source and column viewers. Alarms live in
 * AgentShiftMonitorState.Alarms, keyed by agent Pkey, with Guid.Empty standing for an alarm that
 * covers the whole monitor; they are re-evaluated when a shift row changes, the displayed devices
 * change or CccObjectModel raises LoadingProfileStarted. An active filter is stored in three
 * fields, persisted to the monitor state and marked by a footer row that FilterItem_Click reads
 * back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.Lookups;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.Realtime;
using jaltaRen.WinForms.Monitors.Resources;
using Xceed.Grid;
using Xceed.Utils.Collections;
using Strings = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings;
using ShellReusable = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;

namespace jaltaRen.WinForms.Monitors
{
	public partial class Monitor_AgentShift : MonitorBase
	{
		#region Private Fields

		/// <summary>
		/// Applies the fixed (sticky) column layout; it is disposed and rebuilt every time
		/// LoadMonitorPropertiesFromState runs.
		/// </summary>
		private GridExtender m_extender;
		/// <summary>
		/// Column chosen in the filter dialog; refilterRows reads the cell named by its ActualName,
		/// and the footer legend shows its DisplayName.
		/// </summary>
		private jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable mFilterPerformanceVariable;
		/// <summary>
		/// Comparison operator of the active filter, paired with m_compareValue.
		/// </summary>
		private CompareOperationType m_comparer;
		/// <summary>
		/// Value rows are compared with; null means no filter is active. Numeric filters hold a
		/// decimal, time filters a TimeSpan and text filters a string.
		/// </summary>
		private object m_compareValue;
		/// <summary>
		/// Style sheet applied to the grid, either loaded from the persisted GridStyle stream or
		/// built with defaults.
		/// </summary>
		private StyleSheet m_gridStyle;

		/// <summary>
		/// One viewer instance is shared by every TimeSpan column, so a single change to its
		/// leading-zero or day setting reformats all of them.
		/// </summary>
		private readonly TimeInStateViewer m_timeSpanViewer;
        /// <summary>
        /// Field names of columns that stay fixed; defaults are set in the constructor and replaced
        /// by the sticky columns found in persisted ColumnStates.
        /// </summary>
        private string[] m_fixedColumns;
        /// <summary>
        /// Supplies readable group titles for the media server, agent and state columns when the
        /// grid is grouped.
        /// </summary>
        private GridGroupTitleLookupManager mGroupTitleLookupManager = null;

		/// <summary>
		/// Cached once so that every alarm condition built or initialised here gets the same
		/// delegate instance for reading row values.
		/// </summary>
		private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
		/// <summary>
		/// True from a mouse-down on a non-sticky header until mouse-up; cell_MouseMove only checks
		/// drop targets while it is set.
		/// </summary>
		private bool m_movingNonFixedColumn;
        /// <summary>
        /// Raw value of the global full-name format setting; null or "0" selects FullName, anything
        /// else FullNameReverse.
        /// </summary>
        private object mFullNameOrderColumn;
		/// <summary>
		/// Name of the key cell used to match grid rows to AgentShift rows.
		/// </summary>
		private const string PKEY = "Pkey";

		/// <summary>
		/// Columns always hidden, and also passed to the properties dialog;
		/// SetColumnVisibilityOnLicense can append to this list.
		/// </summary>
		private readonly IList<string> mHiddenColumns = new List<string> { "MediaServerType", "FirstName", "LastName", "FullName" };

        #endregion Private Fields

		#region Ctor

		/// <summary>
		/// Builds the designer controls, then hooks the events that the grid and header cells need
		/// before any data is bound.
		/// </summary>
		public Monitor_AgentShift()
		{
            // The licence key is assigned before InitializeComponent creates the grid control.
            Xceed.Grid.Licenser.LicenseKey = "<XCEED_GRID_LICENSE_KEY>";
			InitializeComponent();
			infoDisplayControl.ShowMessage();

			// Each header cell gets the mouse handlers that stop sticky columns from being dragged
			// or used as drop targets.
			foreach (Xceed.Grid.Cell _cell in columnManagerRow1.Cells)
			{
				_cell.MouseDown += new MouseEventHandler(cell_MouseDown);
				_cell.MouseMove += new MouseEventHandler(cell_MouseMove);
				_cell.MouseUp += new MouseEventHandler(cell_MouseUp);
			}

			// Group panel visibility and header height changes are written back to the monitor
			// state so they persist.
			groupByRow1.VisibleChanged += new EventHandler(groupByRow1_VisibleChanged);
			columnManagerRow1.HeightChanged += new EventHandler(columnManagerRow1_HeightChanged);

			// Any change to the set of data rows reapplies the current filter, so new rows do not
			// slip past it.
			gridControlAgentShift.DataRowsChanged += new EventHandler(gridControl1_DataRowsChanged);

			// Initialize span viewer for '[-][D.]HH:mm:ss' display
			m_timeSpanViewer = new TimeInStateViewer();
            // Default fixed columns; LoadMonitorPropertiesFromState replaces this array when
            // persisted column states exist.
            m_fixedColumns = new[] {   colAgentState.FieldName, 
                                       colMediaServer.FieldName, 
                                       colReporting.FieldName,
                                       colPKey.FieldName
                                       };

			// Method group conversion creates the delegate once here; the field is readonly, so it
			// cannot be swapped later.
			m_getPropertyValueDelegate = GetPropertyValue;

			
			//register gird event handlers
			KeyPreview = true;
			// Ctrl+A opens the alarm dialog through this handler when there is data to attach
			// alarms to.
			KeyDown += Monitor_AgentStateByPosition_KeyDown;

			// The resource file currently contains 'Handle %' column names and was easier to update the column name here instead of updating each in the designer
			colCallsPerHour.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.ContactsPerHour;
			// Runs after the designer has applied resource titles, so the localised titles and
			// tags set here take precedence.
			RedirectColumnNames();
		}
	        
		#endregion Ctor

		#region Properties

		/// <summary>
		/// Always false for this monitor.
		/// </summary>
		public override bool ContainsTimeAlarms
		{
			// Constant result; no time-based alarms are reported for agent shift data.
			get { return false; }
		}

		#endregion Properties

		#region Methods

		#region Initialize

		/// <summary>
		/// Order matters here: state and data events are attached first, persisted properties are
		/// loaded before base.Initialize, and alarms are reset only after formats and context menus
		/// are in place.
		/// </summary>
		public override void Initialize( TaskArgumentsHolder args, ViewSettings settings )
		{
            // Uses system drawing style and stops users from resizing rows from the row selector
            // pane.
            gridControlAgentShift.UIStyle = Xceed.UI.UIStyle.System;
            gridControlAgentShift.RowSelectorPane.AllowRowResize = false;
			// Set the monitors state
			AgentShiftMonitorState.StateChanged += Monitor_AgentStateByPosition_StateChanged;
			// Every change to a shift row goes to AgentShift_RowChanged, which re-evaluates the
			// alarms for that agent or for the whole monitor.
			AgentShiftMonitorState.DeviceData.AgentShift.RowChanged += AgentShift_RowChanged;

			// Listen for changes to the date formats
			DockingState.GlobalSharedPropertyChanged += DockingState_GlobalSharedPropertyChanged;

			// Set state from monitor's persisted properties
			LoadMonitorPropertiesFromState();

			// Base initialisation runs after the persisted title, style, grouping, filter and
			// fixed columns are already applied.
			base.Initialize( args, settings );

			// Enable real-time status
			SetRealTimeStatusControl( gridControlAgentShift );

			// Set date/timestamp format
			setHourFormat(DockingState.GetGlobalProperty("PFHourFormat"));
			// Each format is read from the global properties now; later changes arrive through
			// DockingState_GlobalSharedPropertyChanged.
			setTimeFormat(DockingState.GetGlobalProperty("PFTimeFormat"));
			// A null setting leaves the viewer's current day display unchanged.
			setDayFormat(DockingState.GetGlobalProperty("PFDayFormat"));

            // The tip object is not kept in a field; it is attached to the grid at construction.
            new MonitorTip(gridControlAgentShift);
			//attach the context functionality that this monitor provides
			ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent( agentShiftMenuItem );
            // Detached again in Dispose, together with the other shared-state handlers.
            CccObjectModel.LoadingProfileStarted += CCCObjectModel_LoadedProfile;
            // Check for alarms
            ClearAllAlarms();
			// ClearAllAlarms runs first and ResetAlarms clears again before re-initialising, so
			// actions already shown on rows are undone before alarms are set up again.
			ResetAlarms();

            // Needs DeviceData to be available, so it runs after base initialisation has set up
            // the controller and state.
            InitGroupByTitleLookups();
		}
        /// <summary>
        /// Registers a lookup for each of the three columns whose raw values are keys or codes, so
        /// group headers show names instead of Guids or numbers.
        /// </summary>
        private void InitGroupByTitleLookups()
        {
            mGroupTitleLookupManager = new GridGroupTitleLookupManager(this.gridControlAgentShift);
            mGroupTitleLookupManager.AddGroupTitleLookup(colMediaServer, LookupHelpers.CreateMediaServerLookup(AgentShiftMonitorState.DeviceData));
            mGroupTitleLookupManager.AddGroupTitleLookup(colPKey, LookupHelpers.CreateAgentNameLookup(AgentShiftMonitorState.DeviceData));
            mGroupTitleLookupManager.AddGroupTitleLookup(colAgentState, LookupHelpers.CreateAgentStateLookup());
        }

        /// <summary>
        /// The base menu is also set as the grid's own context menu, and the Opening handler fills
        /// it depending on what is under the cursor.
        /// </summary>
        protected override void initContextMenu(System.Windows.Forms.ContextMenuStrip aContextMenuStrip)
        {
            base.initContextMenu(aContextMenuStrip);
            this.gridControlAgentShift.ContextMenuStrip = aContextMenuStrip;
            aContextMenuStrip.Opening += new CancelEventHandler(this.OnContextMenuOpening);
        }
        /// <summary>
        /// Decides between the agent menu and the monitor menu at the moment the menu opens, based
        /// on the grid element under the mouse.
        /// </summary>
        protected void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip contextMenu = sender as ContextMenuStrip;
            // Only acts when the sender is a ContextMenuStrip; other senders are ignored.
            if (contextMenu != null)
            {
                // The cursor is converted to grid coordinates to find the cell under it.
                System.Drawing.Point p = this.gridControlAgentShift.PointToClient(Cursor.Position);
                // The returned element can be a data cell, a header cell or a blank area; only
                // data cells get the per-agent menu.
                object CurrentElement = this.gridControlAgentShift.GetVisualGridElementAtPoint(p);
                if (CurrentElement is DataCell)
                {
                    DataCell cell = CurrentElement as DataCell;
                    // Any failure in the agent lookup or the casts (missing config row, null cell
                    // value, unexpected type) is swallowed so the menu still opens without the
                    // agent items.
                    try
                    {
                        // The Pkey cell must hold a Guid; an empty or differently typed value ends
                        // in the catch block.
                        Guid agentKey = (Guid)cell.ParentRow.Cells["Pkey"].Value;
                        // Looks the agent up in the configuration data rather than in the
                        // monitor's own tables.
                        ApplicationData.tblConfig_AgentRow agentRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(agentKey);
                        // Passes the agent key, the extension as text and the current state as an
                        // sbyte, which requires the AgentState cell to hold an sbyte value.
                        ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, contextMenu, DeviceTypes.Agent, agentRow.Pkey, cell.ParentRow.Cells[colExtension.FieldName].Value.ToString(), (sbyte)cell.ParentRow.Cells[colAgentState.FieldName].Value);

                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Clicks outside data cells show the monitor-level items instead.
                    ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, this.contextMenuStrip);
                }

                // Set alarm menu item state
                UpdateAlarmItemState();

                // Makes sure the menu is shown even if an earlier Opening handler cancelled it.
                e.Cancel = false;
            }
        }

        #endregion Initialize
		
		#region Dispose
		
		/// <summary>
		/// Detaches every handler that Initialize attached to shared objects before releasing the
		/// designer components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removes the monitor-specific menu provider registered in Initialize.
			ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent( agentShiftMenuItem );
			// The StateChanged and GlobalSharedPropertyChanged handlers attached in Initialize are
			// removed here.
			AgentShiftMonitorState.StateChanged -= Monitor_AgentStateByPosition_StateChanged;
			DockingState.GlobalSharedPropertyChanged -= DockingState_GlobalSharedPropertyChanged;
			// RowChanged and LoadingProfileStarted are detached as well, so the shared data table
			// and object model stop calling into this form.
			AgentShiftMonitorState.DeviceData.AgentShift.RowChanged -= AgentShift_RowChanged;
            CccObjectModel.LoadingProfileStarted -= CCCObjectModel_LoadedProfile;
			// Designer components are released only on explicit disposal, not from a finaliser.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			
			// Base disposal runs last, after all handlers on shared objects have been removed.
			base.Dispose( disposing );
		}
		
		#endregion Dispose

		#region Context Menu

		/// <summary>
		/// Supplies the monitor-specific menu items only when the request comes from this monitor;
		/// for any other sender the returned nullable has no value.
		/// </summary>
		protected ShowContextMenuEventReturnData? agentShiftMenuItem( object sender )
		{
			ShowContextMenuEventReturnData? data = new ShowContextMenuEventReturnData?();
			// Item texts come from this form's own resources, the same keys the designer applies
			// to the bar items.
			ComponentResourceManager resources = new ComponentResourceManager( GetType() );

			if( sender == this )
			{
				ContextMenuStrip contextMenu = new ContextMenuStrip();

				contextMenu.Items.Add( resources.GetString( "SizeGridToFrameItem.Text" ), null, SizeGridToFrameItem_Click );
				contextMenu.Items.Add( resources.GetString( "FilterItem.Text" ), null, FilterItem_Click );

				// The items are placed in the monitor-specific part of the shared context menu.
				data = new ShowContextMenuEventReturnData( contextMenu, MenuTypeOrder.eMonitorSpecificPortion );
			}

			return data;
		}
		#endregion Context Menu

		#region Monitor Specific Data

		/// <summary>
		/// The grid's data rows are the device objects the base class works with.
		/// </summary>
		protected override IEnumerable GetDeviceObjects()
		{
			return gridControlAgentShift.DataRows;
		}

		#endregion Monitor Specific Data

		#region AgentShift Specific Events

		#region Setup

		/// <summary>
		/// Binds the grid to the shift table inside one BeginInit/EndInit pair so column viewers,
		/// visibility and data are applied together.
		/// </summary>
		protected override void SetupListeners()
		{
			gridControlAgentShift.BeginInit();

			// The state column draws an image chosen by media server type rather than the raw
			// state value.
			this.colAgentState.CellViewer = new StateImageViewer(new MediaServerTypeImageLookupSource());

            ((DataBoundColumn)colAgentState).DataComparer = new StateValueComparer();

			// This will render at least enough of the state icon that we can tell that the agent has missed a state, but is still in some other state
            ((DataBoundColumn)colAgentState).MinWidth = 18;
            // Data binding creates the grid rows; ResetAlarms below depends on those rows existing
            // to find alarm target rows.
            this.gridControlAgentShift.DataSource = this.CreateGridSourceFrom(AgentShiftMonitorState.DeviceData.AgentShift);
			SetColumnVisibilityOnLicense();
			// Lookup viewers and the shared TimeSpan viewer are attached after binding, when
			// column data types are known.
			setupColumnsViewers();

			gridControlAgentShift.EndInit();
			
			// Rows now exist, so per-device alarms can be matched to their grid rows.
			ResetAlarms();			
		} 
		#endregion

		/// <summary>
		/// Hides every column named in mHiddenColumns; with a SIPCC licence the secondary flag and
		/// extension columns are added to that list first.
		/// </summary>
		private void SetColumnVisibilityOnLicense()
		{
			// The licence comes from the application identity, which must be an Identity instance
			// for this cast.
			LicenseInformation licenseInformation = ((Identity) WinForm_Applications.ClientShell.Configuration.App.GetIdentity()).LicenseInfo;

			if (licenseInformation.IsLicensedForSIPCC)
			{
				// AddUnique keeps the field's list free of duplicates if this method runs more
				// than once.
				CollectionUtil.AddUnique( mHiddenColumns, colIsSecondary.FieldName );
				CollectionUtil.AddUnique(mHiddenColumns, colExtension.FieldName);
			}

			// Looks up each hidden name in the grid's columns and sets it invisible.
			mHiddenColumns.Select(column => gridControlAgentShift.Columns[column]).ForEach(column =>
			{
				((GridElement)column).Visible = false;
			});
		}

		#region Alarms

		#region AlarmItem_Click

		/// <summary>
		/// Builds template alarms and performance variables, shows the alarm dialog, and on OK
		/// replaces every stored alarm with the dialog's result and evaluates the new ones at once.
		/// </summary>
		protected override void AlarmItem_Click( object sender, EventArgs e )
		{
			// Only accessible shift rows are offered as devices; each item carries the key,
			// reporting number, full name and node name of the agent.
			List<DeviceIDItem> deviceIDItems = AgentShiftMonitorState.DeviceData.AgentShift.Where( DataSetUtil.IsAccessible ).Select( shiftRow =>
			{
				ApplicationData.AgentStateRow agentState = shiftRow.AgentStateRow;
				return new DeviceIDItem( shiftRow.Pkey, agentState.Reporting, agentState.FullName, agentState.GetConfigRow().tblEnterpriseConfig_NodeRow.Name );
			} ).ToList();

			// Template alarms use the first shift row and the first grid row as placeholders, so
			// this method requires at least one of each; the Ctrl+A handler checks both counts.
			Alarm alarm1 = new Alarm();
			Condition condition1 = new Condition( AgentShiftMonitorState.DeviceData.AgentShift[ 0 ] );
			// A bounded condition on ShiftDuration over the full TimeSpan range, used as the
			// default for most variables.
			BoundedConditionItem conditionItem1 = new BoundedConditionItem( "ShiftDuration", TimeSpan.Zero, TimeSpan.MaxValue, m_getPropertyValueDelegate );
			condition1.AddConditionItem( conditionItem1 );
			// The colour action starts with empty colours; createDefaultMonitorAlarmItem later
			// points it at the chosen agent's grid row.
			XceedCellColourAction xceedCellColourAction1 = new XceedCellColourAction(AgentShiftMonitorState.DeviceData.AgentShift[0][PKEY ], "ShiftDuration", (Xceed.Grid.DataRow)gridControlAgentShift.DataRows[0], Color.Empty, Color.Empty);
			alarm1.AddAction( xceedCellColourAction1 );
			alarm1.AddCondition( condition1 );

			Alarm alarm2 = new Alarm();
			condition1 = new Condition( AgentShiftMonitorState.DeviceData.AgentShift[ 0 ] );
			// Second template: a list condition that matches when IsSecondary is true, used for
			// the boolean variable.
			ListConditionItem conditionItem12 = new ListConditionItem("IsSecondary", new ArrayList {true}, m_getPropertyValueDelegate);
			condition1.AddConditionItem( conditionItem12 );
			xceedCellColourAction1 = new XceedCellColourAction(AgentShiftMonitorState.DeviceData.AgentShift[0][PKEY], "ShiftDuration", (Xceed.Grid.DataRow)gridControlAgentShift.DataRows[0], Color.Empty, Color.Empty);
			alarm2.AddAction( xceedCellColourAction1 );
			alarm2.AddCondition( condition1 );

			Alarm alarm3 = new Alarm();
			condition1 = new Condition( AgentShiftMonitorState.DeviceData.AgentShift[ 0 ] );

			ConstantBoundedConditionItem conditionItem13 = new ConstantBoundedConditionItem(true, "EventStartedAt", TimeSpan.Zero, TimeSpan.MaxValue);
			condition1.AddConditionItem(conditionItem13);

			ListConditionItem conditionItem131 = new ListConditionItem( "AgentState",
				new ArrayList { eAGENT_STATES.eAWAY_FROM_DESK }, m_getPropertyValueDelegate );
			condition1.AddConditionItem( conditionItem131 );
			xceedCellColourAction1 = new XceedCellColourAction(AgentShiftMonitorState.DeviceData.AgentShift[0][PKEY], "Pkey", (Xceed.Grid.DataRow)gridControlAgentShift.DataRows[0], Color.Empty, Color.Empty);
			alarm3.AddAction( xceedCellColourAction1 );
			alarm3.AddCondition( condition1 );
            // Collection handed to the ordinary variables; the IsSecondary variable gets
            // continuousAlarmItems instead.
            MonitorAlarmItemCollection unsupportedClientAlarmItems = new MonitorAlarmItemCollection();
		    ConditionLessAlarmItemCollection continuousAlarmItems = new ConditionLessAlarmItemCollection();
			// Each variable maps a display name to an AgentShift column, its value type and a
			// template alarm; the type later decides which default bounds are applied.
			ArrayList performanceVariables = new ArrayList
		   {
				new PerformanceVariable( Strings.Variable_ShiftDuration, "ShiftDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_ACDDuration, "ACDDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_HoldACDDuration, "HoldACDDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_NonACDDuration, "NonACDDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_HoldNonACDDuration, "HoldNonACDDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_OutDuration, "OutDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_HoldOutDuration, "HoldOutDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_DNDDuration, "DNDDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_MakeBusyDuration, "MakeBusyDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
			    new PerformanceVariable( Strings.Variable_WorkTimerDuration, "WorkTimerDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
			    new PerformanceVariable( Strings.Variable_LoggedInNotPresentDuration, "LoggedInNotPresentDuration", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_ACDCount, "ACDCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_ShortACDCount, "ShortACDCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_HoldACDCount, "HoldACDCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_NonACDCount, "NonACDCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_HoldNonACDCount, "HoldNonACDCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_OutCount, "OutCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_HoldOutCount, "HoldOutCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_DNDCount, "DNDCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_MKBCount, "MKBCount", typeof( Int32 ), alarm1, true, unsupportedClientAlarmItems ),
                new PerformanceVariable( Resources.Columnnames.ContactsPerHour, "CallsPerHour", typeof( float ), alarm1, true, unsupportedClientAlarmItems ),
				new PerformanceVariable( Strings.Variable_AverageHandle, "AvgHandle", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems ),
			    new PerformanceVariable( Strings.Variable_Occupancy, "Occupancy", typeof( TimeSpan ), alarm1, true, unsupportedClientAlarmItems )
		    };

			// The IsSecondary variable is offered only when the monitor state reports a resilient
			// setup.
			if( MonitorController.MonitorState.IsResilient )
			{
				performanceVariables.Add( new PerformanceVariable( Strings.Variable_IsSecondary, "IsSecondary", typeof( bool ), alarm2, false, continuousAlarmItems ) );
			}
			// Added after the optional IsSecondary entry, so its position in the dialog list
			// depends on resilience.
			performanceVariables.Add( new PerformanceVariable( Strings.Variable_AgentUnavailablePercent, "AgentUnavailablePercent", typeof( Int32 ), alarm1 ,true, unsupportedClientAlarmItems));

            PerformanceVariable[] performanceVariableArray = new PerformanceVariable[performanceVariables.Count];
			performanceVariables.CopyTo( performanceVariableArray );

            MonitorAlarmItemCollection alarmItems = new MonitorAlarmItemCollection();
			// Converts every stored alarm into a dialog item; alarms are cloned so edits in the
			// dialog do not touch the live ones before OK.
			foreach( Guid deviceID in AgentShiftMonitorState.Alarms.Keys )
			{
				AlarmCollection alarmCollection = (AlarmCollection) AgentShiftMonitorState.Alarms[ deviceID ];
				foreach( Alarm alarm in alarmCollection )
				{
					AlarmItem alarmItem;
					// Classification: more than one condition item gives a MonitorAlarmItem, a
					// single list item gives a ConditionLessAlarmItem, and any other single item
					// gives a MonitorAlarmItem.
					if( alarm.Conditions[ 0 ].ConditionItems.Length > 1 )
						alarmItem = new MonitorAlarmItem( deviceID, alarm.Clone() as Alarm );
					else if (alarm.Conditions[0].ConditionItems[0] is ListConditionItem)
						alarmItem = new ConditionLessAlarmItem( deviceID, alarm.Clone() as Alarm );
					else
						alarmItem = new MonitorAlarmItem(deviceID, alarm.Clone() as Alarm);
					// Alarms stored under Guid.Empty are shown with monitor-wide scope.
					if( deviceID == Guid.Empty )
						alarmItem.Scope = AlarmItemScope.EntireMonitor;

                    alarmItems.Add(alarmItem);
				}
			}

            // The mappings give the dialog access to device data for notification text variables.
            VariableValueMappings variableMappings = new VariableValueMappings(AgentShiftMonitorState.DeviceData); 

            // A missing setting counts as not in auditor mode; otherwise the stored value is
            // converted to bool.
            var auditModeSetting = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            bool isAuditorMode = (auditModeSetting != null) && Convert.ToBoolean(auditModeSetting);

			// Describes the dialog's alarm grid: columns 0 to 3 and 11 have no title and are set
			// up alike, while the value, colour and action columns carry titles and editors.
			ColumnInfo[] columns = new ColumnInfo[13];
			columns[ 0 ] = new ColumnInfo( "Columns", string.Empty, false, 99, true );
			columns[ 1 ] = new ColumnInfo( "Alarm", string.Empty, false, 99, true );
			columns[ 2 ] = new ColumnInfo( "DeviceID", string.Empty, false, 99, true );
			columns[ 3 ] = new ColumnInfo( "PerformanceVariableName", string.Empty, false, 99, true );
			columns[ 4 ] = new ColumnInfo( "LowerBound", Strings.AlarmCol_LowerBound, true, 0, true, SystemColors.Control, null, null );
			columns[ 5 ] = new ColumnInfo( "UpperBound", Strings.AlarmCol_UpperBound, true, 1, false, Color.Empty, ThresholdAlarmItem.UpperBoundEditor, ThresholdAlarmItem.UpperBoundEditor );
			columns[ 6 ] = new ColumnInfo( "ForegroundColor", Strings.AlarmCol_ForegroundColor, true, 2, false, Color.Empty, MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer );
			columns[ 7 ] = new ColumnInfo( "Backgroundcolor", Strings.AlarmCol_Backgroundcolor, true, 3, false, Color.Empty, MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer );
            // The sound, notification, bring-to-front and email columns receive !isAuditorMode
            // where the others pass a fixed flag.
            columns[8] = new ColumnInfo("SoundAction", Strings.AlarmCol_SoundAction, (!isAuditorMode), 4, false, Color.Empty, MonitorAlarmItem.SoundEditor, MonitorAlarmItem.SoundViewer);
            columns[9] = new ColumnInfo("NotificationAction", Strings.AlarmCol_NotificationAction, (!isAuditorMode), 5, false, Color.Empty, MonitorAlarmItem.NotificationEditor, MonitorAlarmItem.NotificationViewer);
            columns[10] = new ColumnInfo("BringToFrontAction", Strings.AlarmCol_BringToFrontAction, (!isAuditorMode), 6, false, Color.Empty, MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer);
			columns[ 11 ] = new ColumnInfo( "Scope", string.Empty, false, 99, true );

            columns[12] = new ColumnInfo("EmailAction", Strings.AlarmCol_EmailAction, (!isAuditorMode), 7, false, Color.Empty, MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer);

            // Set before the dialog opens so alarm items created in it can refer back to this
            // monitor.
            MonitorAlarmItem.CurrentMonitor = this;
		    var alarmConfiguration = new AlarmConfiguration(
                        deviceIDItems.ToArray(),
                        performanceVariableArray,
                        alarmItems,
                        columns,
                        createDefaultMonitorAlarmItem,
			            eVARIABLE_TYPE.eAGENTSHIFTDATA,
			            variableMappings);

            // Nothing stored changes unless the dialog returns OK; the configuration is disposed
            // either way.
            if (CccObjectModel.ShowDialog(alarmConfiguration) == DialogResult.OK)
			{
                // Keys are copied first so entries can be removed from Alarms while looping.
                object[] savedKeyList = new object[AgentShiftMonitorState.Alarms.Keys.Count];
                AgentShiftMonitorState.Alarms.Keys.CopyTo(savedKeyList, 0);


                foreach (Guid deviceID in savedKeyList)
                {
                    AlarmCollection alarmCollection = (AlarmCollection)AgentShiftMonitorState.Alarms[deviceID];
                    foreach (Alarm alarm in alarmCollection)
                    {
                        // Monitor-wide alarms are undone on every grid row; per-device alarms undo
                        // their own target.
                        if (deviceID == Guid.Empty)
                        {
                            foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
                            {
                                alarm.UnperformActions(row);
                            }
                        }
                        else
                        {
                            alarm.UnperformActions();
                        }
                    }

                    AgentShiftMonitorState.Alarms.Remove(deviceID);
                }

			    // Filter items in the dialog result are removed, so only alarm items are stored.
			    var newAlarms = alarmConfiguration.Alarms;
                foreach (jaltaRen.Alarms.Client.FilterItem filteritem in newAlarms.FilterItems)
                {
                    newAlarms.RemoveFilterItem(filteritem);
                }

                foreach (AlarmItem alarmItem in newAlarms)
                {
                    // Alarms for agents no longer in AgentState are dropped, except monitor-wide
                    // ones.
                    if( AgentShiftMonitorState.DeviceData.AgentState.FindByPkey( alarmItem.DeviceID ) != null ||
                        alarmItem.Scope == AlarmItemScope.EntireMonitor )
                    {
                        AlarmCollection alarmCollection;

                        // Monitor-wide alarms are filed under Guid.Empty whatever device ID the
                        // item carries.
                        Guid deviceId = Guid.Empty;
                        if (alarmItem.Scope != AlarmItemScope.EntireMonitor)
                        {
                            deviceId = alarmItem.DeviceID;
                        }

                        // Adds to an existing collection for the key or creates one, so several
                        // alarms per agent are kept.
                        if (AgentShiftMonitorState.Alarms.Contains(deviceId))
                        {
                            alarmCollection = (AlarmCollection) AgentShiftMonitorState.Alarms[deviceId];
                        }
                        else
                        {
                            alarmCollection = new AlarmCollection();
                            AgentShiftMonitorState.Alarms[deviceId] = alarmCollection;
                        }

                        alarmCollection.Add(alarmItem.Alarm);

                        if (alarmItem.Scope == AlarmItemScope.EntireMonitor)
                        {
                            // A monitor-wide alarm is evaluated against each grid row with the
                            // matching shift row as its data.
                            foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
                            {
                                System.Data.DataRow AgentState =
                                    AgentShiftMonitorState.DeviceData.AgentShift.FindByPkey((Guid)row.Cells["Pkey"].Value);
                                alarmItem.Alarm.EvaluateAndPerform(AgentState, row, false);
                            }
                        }
                        else
                        {
                            alarmItem.Alarm.EvaluateAndPerform(false);
                        }
                    }
                }
			}

		    // The dialog configuration is disposed on both OK and cancel.
		    alarmConfiguration.Dispose();
		}
		#endregion

		#region ClearAlarmsItem_Click

		/// <summary>
		/// Undoes the visible alarm actions; the alarms themselves stay in the state.
		/// </summary>
		protected override void ClearAlarmsItem_Click( object sender, EventArgs e )
		{
			ClearAllAlarms();
		}

		#endregion ClearAlarmsItem_Click
		
		#region PrintGridItem_Click

		/// <summary>
		/// Printing and the properties dialog are delegated to the controller.
		/// </summary>
		protected override void PrintGridItem_Click( object sender, EventArgs e )
		{
			AgentShiftMonitorController.Print( gridControlAgentShift );
		}
		#endregion

		#region PropertiesItem_Click

		protected override void PropertiesItem_Click( object sender, EventArgs e )
		{
            // The hidden list is passed so those columns can be treated separately by the
            // properties dialog.
            AgentShiftMonitorController.ShowProperties(gridControlAgentShift.Columns, mHiddenColumns);
		}

		#endregion PropertiesItem_Click

		#endregion Alarms
        #region column title-tag redirector
        /// <summary>
        /// Sets short localised titles and longer localised tags for most columns; columns not
        /// listed keep the titles applied from resources in InitializeComponent.
        /// </summary>
        private void RedirectColumnNames()
        {
            #region Column MultiLanguage Title variables
            // Titles hold the short header text.
            colMediaServer.Title = Resources.Columnnames.MediaServerAbbreviatedName;
            colOccupancy.Title = Resources.Columnnames.TotalOccupancy;
            colExtension.Title = Resources.Columnnames.Extension;                        
            colReporting.Title = Resources.Columnnames.Reporting;
            colLogOnTime.Title = Resources.Columnnames.LogOnTime;
            colLogOffTime.Title = Resources.Columnnames.LogOffTime;
            colShiftDuration.Title = Resources.Columnnames.ShiftDuration;
            colDNDDuration.Title = Resources.Columnnames.DNDDuration;
            colMakeBusyDuration.Title = Resources.Columnnames.MakeBusyDuration;
            colOutDuration.Title = Resources.Columnnames.OutDuration;
            colHoldOutDuration.Title = Resources.Columnnames.HoldOutDuration;
            colDNDCount.Title = Resources.Columnnames.DNDCount;
            colMKBCount.Title = Resources.Columnnames.MKBCount;
            colACDCount.Title = Resources.Columnnames.ACDCount;
            colShortACDCount.Title = Resources.Columnnames.ShortACDCount;
            colHoldACDCount.Title = Resources.Columnnames.HoldACDCount;
            colNonACDCount.Title = Resources.Columnnames.NonACDCount;
            colHoldNonACDCount.Title = Resources.Columnnames.HoldNonACDCount;
            colOutCount.Title = Resources.Columnnames.OutCount;
            colHoldOutCount.Title = Resources.Columnnames.HoldOutCount;
            colAgentState.Title = Resources.Columnnames.AgentState_Full;
            colAvgHandle.Title = Resources.Columnnames.AvgHandle;
            colExternalTotalTalk.Title = Resources.Columnnames.TotalTalk;
            colCurrentTalk.Title = Resources.Columnnames.AgentStateTalkDuration;
            colCurrentIdle.Title = Resources.Columnnames.AgentStateIdleDuration;
            colExternalInbound.Title = Resources.Columnnames.ExternalInboundCount;
            colExternalOutbound.Title = Resources.Columnnames.ExternalOutboundCount;
            colAgentUnavailablePercent.Title = Resources.Columnnames.AgentUnavailablePercent;
            #endregion

            #region Column MultiLanguage Tag variables
            // Tags hold the longer text for the same column; for the media server, shift duration
            // and agent state columns both use the same string.
            colMediaServer.Tag = Resources.Columnnames.MediaServerAbbreviatedName;
            colOccupancy.Tag = Resources.Columnnames.TotalOccupancy_Full;
            colExtension.Tag = Resources.Columnnames.Extension_Full;
            colReporting.Tag = Resources.Columnnames.Reporting_Full;
            colLogOnTime.Tag = Resources.Columnnames.LogOnTime_Full;
            colLogOffTime.Tag = Resources.Columnnames.LogOffTime_Full;
            colShiftDuration.Tag = Resources.Columnnames.ShiftDuration;
            colDNDDuration.Tag = Resources.Columnnames.DNDDuration_Full;
            colMakeBusyDuration.Tag = Resources.Columnnames.MakeBusyDuration_Full;
            colOutDuration.Tag = Resources.Columnnames.OutDuration_Full;
            colHoldOutDuration.Tag = Resources.Columnnames.HoldOutDuration_Full;
            colDNDCount.Tag = Resources.Columnnames.DNDCount_Full;
            colMKBCount.Tag = Resources.Columnnames.MKBCount_Full;
            colACDCount.Tag = Resources.Columnnames.ACDCount_Full;
            colShortACDCount.Tag = Resources.Columnnames.ShortACDCount_Full;
            colHoldACDCount.Tag = Resources.Columnnames.HoldACDCount_Full;
            colNonACDCount.Tag = Resources.Columnnames.NonACDCount_Full;
            colHoldNonACDCount.Tag = Resources.Columnnames.HoldNonACDCount_Full;
            colOutCount.Tag = Resources.Columnnames.OutCount_Full;
            colHoldOutCount.Tag = Resources.Columnnames.HoldOutCount_Full;
            colAgentState.Tag = Resources.Columnnames.AgentState_Full;
            colAvgHandle.Tag = Resources.Columnnames.AvgHandle_Full;
            colExternalTotalTalk.Tag = Resources.Columnnames.TotalTalk_Full;
            colCurrentTalk.Tag = Resources.Columnnames.AgentStateTalkDuration_Full;
            colCurrentIdle.Tag = Resources.Columnnames.AgentStateIdleDuration_Full;
            colExternalInbound.Tag = Resources.Columnnames.ExternalInboundCount_Full;
            colExternalOutbound.Tag = Resources.Columnnames.ExternalOutboundCount_Full;
            colAgentUnavailablePercent.Tag = Resources.Columnnames.AgentUnavailablePercent_Full;
            #endregion
        }
        #endregion
		#region State Change Events

		/// <summary>
		/// The 'as' casts give null if the controller or its state is another type, which would
		/// make every member that uses them fail.
		/// </summary>
		private AgentShiftMonitorController AgentShiftMonitorController
		{
			get { return MonitorController as AgentShiftMonitorController; }
		}
		private AgentShiftMonitorState AgentShiftMonitorState
		{
			get { return MonitorController.MonitorState as AgentShiftMonitorState; }
		}

		/// <summary>
		/// The alarm menu item is enabled only while at least one device is displayed.
		/// </summary>
		private void UpdateAlarmItemState()
		{
			ToolStripItem menuItem = GetMenuStripItemByText();
			if( menuItem != null )
				menuItem.Enabled = AgentShiftMonitorController.MonitorState.GetDisplayedDevices().Any();
		}

		/// <summary>
		/// Finds the menu entry whose text equals the alarm bar item's text; null if none matches.
		/// </summary>
		private ToolStripItem GetMenuStripItemByText()
		{
			return contextMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault( delegate( ToolStripItem item )
			{
				return item.Text.Equals( AlarmsItem.Text );
			} );
		}

        /// <summary>
        /// Once loaded, we are able to evaluate 'continuous alarms'
        /// </summary>
        private void CCCObjectModel_LoadedProfile(object sender, EventArgs e)
        {
            // Evaluates every stored alarm: monitor-wide ones row by row with the matching shift
            // row, per-device ones against their own target.
            foreach (Guid deviceId in MonitorController.MonitorState.Alarms.Keys)
            {
                AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[deviceId];
                foreach (Alarm alarm in alarmCollection)
                {
                    if (deviceId == Guid.Empty)
                    {
                        foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
                        {
                            // Each grid row is matched to its shift row by the Pkey cell value.
                            System.Data.DataRow AgentState = this.AgentShiftMonitorState.DeviceData.AgentShift.FindByPkey((Guid)((CellRow)row).Cells[PKEY].Value);
                            alarm.EvaluateAndPerform(AgentState, row, false);
                        }
                    }
                    else
                    {
                        alarm.EvaluateAndPerform(false);
                    }
                }
            }
        }

		/// <summary>
		/// Reacts to two state keys: reloaded properties and a changed set of displayed devices;
		/// other keys are ignored.
		/// </summary>
		private void Monitor_AgentStateByPosition_StateChanged( object sender, StateChangedEventArgs e )
		{
			switch( e.Key )
			{
				case "MonitorProperties":
                    {
                        // The reload is dispatched through CccObjectModel.Invoke rather than
                        // called directly.
                        CccObjectModel.Invoke(new MethodInvoker(LoadMonitorPropertiesFromState));
					break;
                    }
				case "DisplayedDevices":
					{
					// Drops alarms for removed devices and re-evaluates the rest.
					SelectedDevices( e );
					break;
                    }
			}
		}

		/// <summary>
		/// Applies the persisted settings to the form and grid, writing defaults back to the state
		/// where nothing was stored yet.
		/// </summary>
		private void LoadMonitorPropertiesFromState()
		{
			// An empty stored title is filled from the form's text; otherwise the stored title
			// wins.
			if( AgentShiftMonitorState.Title != string.Empty )
				Text = AgentShiftMonitorState.Title;
			else
				AgentShiftMonitorState.Title = Text;

			if( AgentShiftMonitorState.GridStyle != null )
			{
				// The stream is rewound so StyleSheet.Load reads it from the start, also on
				// repeated reloads.
				AgentShiftMonitorState.GridStyle.Position = 0;
				m_gridStyle = StyleSheet.Load( AgentShiftMonitorState.GridStyle );
			}
			else
			{
				// Without a stored style the default is left-aligned headers and Tahoma 8.
				m_gridStyle = new StyleSheet();
				m_gridStyle.ColumnManagerRow.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				m_gridStyle.Grid.Font = new Font( "Tahoma", 8f );
			}
			gridControlAgentShift.ApplyStyleSheet( m_gridStyle );

			// A stored height of 0 means unset; the default of 55 is applied and saved.
			if( AgentShiftMonitorState.ColumnManagerHeight != 0 )
			{
				columnManagerRow1.Height = AgentShiftMonitorState.ColumnManagerHeight;
			}
			else
			{
				columnManagerRow1.Height = 55;
				AgentShiftMonitorState.ColumnManagerHeight = 55;
			}

			// The grouping panel is switched on or off to match the stored flag.
			if( !AgentShiftMonitorState.GroupPanelVisible )
			{
				GridGroupingUtil.DisableGrouping( gridControlAgentShift );
			}
			else
			{
				GridGroupingUtil.EnableGrouping( gridControlAgentShift );
			}

			// A stored compare value restores the filter; the comparer and column are read only in
			// that case.
			if( AgentShiftMonitorState.CompareValue != null )
			{
				m_comparer = AgentShiftMonitorState.Comparer;
				m_compareValue = AgentShiftMonitorState.CompareValue;
				mFilterPerformanceVariable = AgentShiftMonitorState.FilterPerformanceVariable;
				refilterRows();
			}

			gridControlAgentShift.ScrollBars = AgentShiftMonitorState.GridScrollBars;

			// When column states exist, the sticky ones replace the default fixed columns, even if
			// none are sticky.
			if( AgentShiftMonitorState.ColumnStates != null )
			{
				ArrayList stickyColumnNames = new ArrayList();
				foreach( string fieldName in AgentShiftMonitorState.ColumnStates.Keys )
				{
					if( ( (ColumnStateInfo) AgentShiftMonitorState.ColumnStates[ fieldName ] ).IsSticky )
					{
						stickyColumnNames.Add( fieldName );
					}
				}
				m_fixedColumns = new string[ stickyColumnNames.Count ];
				stickyColumnNames.CopyTo( m_fixedColumns, 0 );
			}
			// The old extender is disposed before a new one is built with the current fixed
			// columns.
			if( m_extender != null ) m_extender.Dispose();
			m_extender = new GridExtender( gridControlAgentShift, m_fixedColumns, AgentShiftMonitorState );
		}

		/// <summary>
		/// Clears visible actions, then re-initialises each stored alarm with its notification
		/// context and target row, and evaluates it unless a profile is loading.
		/// </summary>
		private void ResetAlarms()
		{
			ClearAllAlarms();

			// The main form is both the bring-to-front target and the owner of notifications.
			Form monitorForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
			foreach( Guid deviceId in MonitorController.MonitorState.Alarms.Keys )
			{
				AlarmCollection alarmCollection = (AlarmCollection) MonitorController.MonitorState.Alarms[ deviceId ];
				foreach( Alarm alarm in alarmCollection )
				{
					// A new table is built per alarm, so each alarm keeps its own target row
					// entry.
					Hashtable notificationVariables = new Hashtable();
					notificationVariables[ "bringToFrontMonitor" ]   = this;
					notificationVariables[ "bringToFrontTarget" ]    = monitorForm;
					notificationVariables[ "notificationOwner" ]     = monitorForm;
					notificationVariables[ "notificationVariables" ] =
						 new VariableValueMappings( AgentShiftMonitorState.DeviceData );

					// Only per-device alarms get a fixed target row; monitor-wide ones receive
					// rows at evaluation time.
					if( deviceId != Guid.Empty )
					{
						foreach( Xceed.Grid.DataRow row in gridControlAgentShift.DataRows )
						{
							// Compares the Pkey cell with the device key to find that agent's row;
							// if none matches, no target row entry is set.
							if( ( (CellRow) row ).Cells[ colPKey.FieldName ].Value.Equals( (Guid) deviceId ) )
							{
								notificationVariables[ "XCeedCellCoulourActionTargetRow" ] = row;
								break;
							}
						}
					}
					// For monitor-wide alarms this looks up Guid.Empty in the shift table.
					alarm.Initialize(AgentShiftMonitorState.DeviceData.AgentShift.FindByPkey(deviceId), notificationVariables, m_getPropertyValueDelegate);

					// While a profile is loading, evaluation is left to the LoadingProfileStarted
					// handler.
					if (!CccObjectModel.IsLoadingProfile)
					{
						if (deviceId == Guid.Empty)
						{
							foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
							{
								System.Data.DataRow agentShiftRow =
									AgentShiftMonitorState.DeviceData.AgentShift.FindByPkey((Guid) row.Cells[PKEY].Value);
								alarm.EvaluateAndPerform(agentShiftRow, row, false);
							}
						}
						else
						{
							alarm.EvaluateAndPerform(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// The event args must be MonitorStateChangedEventArgs for this cast.
		/// </summary>
		private void SelectedDevices( StateChangedEventArgs e )
		{
            MonitorStateChangedEventArgs eDetails = (MonitorStateChangedEventArgs)e;
			// Alarms belonging to devices no longer displayed are removed from the state.
			foreach( Guid deviceId in eDetails.DisplayedDevicesRemoved )
			{
				AgentShiftMonitorState.Alarms.Remove( deviceId );
			}

			// With a monitor-wide entry, only those alarms are evaluated, per grid row; otherwise
			// each displayed device's own alarms are.
			if( AgentShiftMonitorState.Alarms.Contains( Guid.Empty ) )
			{
				AlarmCollection alarmCollection = (AlarmCollection) AgentShiftMonitorState.Alarms[ Guid.Empty ];
				foreach( Xceed.Grid.DataRow row in gridControlAgentShift.DataRows )
				{
					System.Data.DataRow agentState = AgentShiftMonitorState.DeviceData.AgentShift.FindByPkey( (Guid) ( (CellRow) row ).Cells[ PKEY ].Value );
					// Per row, the first alarm on a property is called with true; once an alarm on
					// that property returns true, later ones get false. Example: two ShiftDuration
					// alarms A then B; if A returns true, B is called with false; if A returns
					// false, B is called with true and its result is stored.
					Hashtable evaluatedConditions = new Hashtable();
					foreach( Alarm alarm in alarmCollection )
					{
						bool previouslyEvaluated = false;
						string propertyToEvaluate = alarm.Conditions[ 0 ].ConditionItems[ 0 ].PropertyToEvaluate;
						if( evaluatedConditions.ContainsKey( propertyToEvaluate ) )
							previouslyEvaluated = (bool) evaluatedConditions[ propertyToEvaluate ];
						bool result = alarm.EvaluateAndPerform( agentState, row, !previouslyEvaluated );
						if( !previouslyEvaluated )
							evaluatedConditions[ propertyToEvaluate ] = result;
					}
				}
			}
			else
			{
				// Devices without stored alarms are skipped.
				foreach( Guid deviceId in AgentShiftMonitorState.GetDisplayedDevices() )
				{
					AlarmCollection alarmCollection = AgentShiftMonitorState.Alarms[ deviceId ] as AlarmCollection;
					if( alarmCollection != null )
					{
						Hashtable evaluatedConditions = new Hashtable();
						foreach( Alarm alarm in alarmCollection )
						{
							bool previouslyEvaluated = false;
							string propertyToEvaluate = alarm.Conditions[ 0 ].ConditionItems[ 0 ].PropertyToEvaluate;
							if( evaluatedConditions.ContainsKey( propertyToEvaluate ) )
								previouslyEvaluated = (bool) evaluatedConditions[ propertyToEvaluate ];
							bool result = alarm.EvaluateAndPerform( !previouslyEvaluated );
							if( !previouslyEvaluated )
								evaluatedConditions[ propertyToEvaluate ] = result;
						}
					}
				}
			}
		}
		/// <summary>
		/// Opens the alarm dialog on Ctrl+A only when both the shift table and the grid have rows,
		/// which AlarmItem_Click needs for its template alarms.
		/// </summary>
		private void Monitor_AgentStateByPosition_KeyDown( object sender, KeyEventArgs e )
		{
			if( e.Control && ( e.KeyCode == Keys.A ) &&
				AgentShiftMonitorState.DeviceData.AgentShift.Rows.Count > 0 &&
				gridControlAgentShift.DataRows.Count > 0 )
			{
				AlarmItem_Click( this, EventArgs.Empty );
			}
		}
		#endregion

		#region SizeGridToFrameItem_Click

		/// <summary>
		/// Fits all columns to the grid width and marks the state dirty so the new widths are
		/// saved.
		/// </summary>
		private void SizeGridToFrameItem_Click( object sender, EventArgs e )
		{
            jaltaRen.WinForms.CustomControls.GridColResizer.FitColsToGrid(this.gridControlAgentShift);
			AgentShiftMonitorState.MakeStateDirty();
		}

		#endregion SizeGridToFrameItem_Click

		#region Alarm Related Methods

		/// <summary>
		/// Reads a column value for alarm conditions; returns null for anything other than a live
		/// AgentShift row, because ADO.NET throws when reading deleted or detached rows.
		/// </summary>
		private static object GetPropertyValue( object objectData, string property )
		{
			object returnValue = null;
			if( objectData is ApplicationData.AgentShiftRow )
			{
				ApplicationData.AgentShiftRow row = objectData as ApplicationData.AgentShiftRow;
				if( ( row.RowState != DataRowState.Deleted ) && ( row.RowState != DataRowState.Detached ) )
					returnValue = row[ property ];
			}
			return returnValue;
		}

		/// <summary>
		/// Turns a template alarm from the dialog into an alarm for one agent: targets that agent's
		/// shift row, fits default bounds to the variable's type and points each action at that
		/// agent.
		/// </summary>
		private AlarmItem createDefaultMonitorAlarmItem( object deviceID, Alarm alarm, PerformanceVariable performanceVariable )
		{
			// The device ID must be a Guid; an unknown key leaves the target null.
			alarm.Conditions[ 0 ].ConditionTarget = AgentShiftMonitorState.DeviceData.AgentShift.FindByPkey( (Guid) deviceID );
			AlarmItem alarmItem;

			foreach( Condition condition in alarm.Conditions )
			{
				foreach( IConditionItem conditionItem in condition.ConditionItems )
				{
					// A boolean variable resets the list to just true, so the alarm fires when the
					// flag is set.
					if( conditionItem is ListConditionItem )
					{
						ListConditionItem lcConditionItem = conditionItem as ListConditionItem;
						if( performanceVariable.VariableType == typeof( bool ) )
						{
							lcConditionItem.ValueList.Clear();
							lcConditionItem.ValueList.Add( true );
						}
					}
					else
					{
						// Non-list items are treated as bounded items; bounds are reset only when
						// their type differs from the variable's type.
						BoundedConditionItem bConditionItem = (BoundedConditionItem) conditionItem;
						if( ( performanceVariable.VariableType == typeof( Int32 ) ) &&
							!( performanceVariable.VariableType == bConditionItem.LowerValue.GetType() ) )
						{
							// Example: the template holds TimeSpan bounds; choosing ACDCount
							// (Int32) makes the types differ, so the bounds become 0 to
							// Int32.MaxValue.
							bConditionItem.LowerValue = 0;
							bConditionItem.UpperValue = Int32.MaxValue;
						}
						else
							if( ( performanceVariable.VariableType == typeof( TimeSpan ) ) &&
								!( performanceVariable.VariableType == bConditionItem.LowerValue.GetType() ) )
							{
								bConditionItem.LowerValue = TimeSpan.Zero;
								bConditionItem.UpperValue = TimeSpan.MaxValue;
							}
							else
								if( ( ( performanceVariable.VariableType == typeof( float ) ) ||
									( performanceVariable.VariableType == typeof( double ) ) ) &&
									!( performanceVariable.VariableType == bConditionItem.LowerValue.GetType() ) )
								{
									// Float and double variables both get float bounds, 0 to
									// float.MaxValue.
									bConditionItem.LowerValue = 0.0F;
									bConditionItem.UpperValue = float.MaxValue;
								}
					}
				}
			}

			// Applies the same reset to bounded items; after the first pass the types already
			// match, so these items stay as they are.
			foreach( Condition condition in alarm.Conditions )
			{
				foreach( IConditionItem conditionItem in condition.ConditionItems )
				{
					if( conditionItem is BoundedConditionItem )
					{
						BoundedConditionItem bConditionItem = conditionItem as BoundedConditionItem;
						if( ( performanceVariable.VariableType == typeof( Int32 ) ) &&
							!( performanceVariable.VariableType == bConditionItem.LowerValue.GetType() ) )
						{
							bConditionItem.LowerValue = 0;
							bConditionItem.UpperValue = Int32.MaxValue;
						}
						else
							if( ( performanceVariable.VariableType == typeof( TimeSpan ) ) &&
								!( performanceVariable.VariableType == bConditionItem.LowerValue.GetType() ) )
							{
								bConditionItem.LowerValue = TimeSpan.Zero;
								bConditionItem.UpperValue = TimeSpan.MaxValue;
							}
							else
								if( ( ( performanceVariable.VariableType == typeof( float ) ) ||
									( performanceVariable.VariableType == typeof( double ) ) ) &&
									!( performanceVariable.VariableType == bConditionItem.LowerValue.GetType() ) )
								{
									bConditionItem.LowerValue = 0.0F;
									bConditionItem.UpperValue = float.MaxValue;
								}
					}
				}
			}

			// Each action kind stores the device ID; the colour action also gets the grid row
			// whose Pkey matches.
			foreach( IAction action in alarm.Actions )
			{
				if( action is XceedCellColourAction )
				{
					XceedCellColourAction xceedCellColourAction = action as XceedCellColourAction;
					xceedCellColourAction.DeviceID = deviceID;
                    foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
					{
						if( ( (CellRow) row ).Cells[ colPKey.FieldName ].Value.Equals( deviceID ) )
						{
							xceedCellColourAction.Row = row;
							break;
						}
					}
				}
				else
					if( action is NotificationAction )
					{
						NotificationAction notificationAction = (NotificationAction) action;
						notificationAction.DeviceID = (Guid) deviceID;
					}
					else
						if( action is BringToFrontAction )
						{
							BringToFrontAction bringToFrontAction = (BringToFrontAction) action;
							bringToFrontAction.DeviceID = deviceID;
						}
			}

			// Boolean variables produce a ConditionLessAlarmItem, all others a MonitorAlarmItem,
			// matching how stored alarms are classified in AlarmItem_Click.
			if( performanceVariable.VariableType == typeof( bool ) )
			{
				alarmItem = new ConditionLessAlarmItem( (Guid) deviceID, alarm );
			}
			else
			{
                alarmItem = new MonitorAlarmItem( (Guid) deviceID, alarm );
			}
			return alarmItem;
		}
		#endregion Alarm Related Methods

		#region DataRow Changed Events

		/// <summary>
		/// Re-evaluates alarms for one changed shift row, using monitor-wide alarms if an entry for
		/// Guid.Empty exists and the agent's own alarms otherwise.
		/// </summary>
		private void AgentShift_RowChanged( object sender, DataRowChangeEventArgs e )
		{
			// ignore RowChanged event while profile is loading
			if( !CccObjectModel.IsLoadingProfile )
			{

				// The first key part of the changed row is used as the agent key.
				object keyValue = AgentShiftMonitorController.getKeyForRow( e.Row )[ 0 ];
				if( keyValue != null )
				{
					if( AgentShiftMonitorState.Alarms.Contains( Guid.Empty ) )
					{
						// The grid row may not exist yet (for example if the grid has not picked
						// up the row), in which case null is passed on.
						Xceed.Grid.DataRow row = gridControlAgentShift.DataRows.Cast<Xceed.Grid.DataRow>().FirstOrDefault(currentRow =>
						{
							return ((CellRow)currentRow).Cells[PKEY].Value.Equals(keyValue);
						});
						AlarmCollection alarmCollection = (AlarmCollection) AgentShiftMonitorState.Alarms[ Guid.Empty ];
						Hashtable evaluatedConditions = new Hashtable();
						foreach( Alarm alarm in alarmCollection )
						{
							bool previouslyEvaluated = false;
							// Alarms with several condition items are evaluated once for each
							// item, each keyed by that item's property in the shared table.
							if( alarm.Conditions[ 0 ].ConditionItems.Length > 1 )
							{
								foreach( IConditionItem conditionItem in alarm.Conditions[ 0 ].ConditionItems )
								{
									string propertyToEvaluate = conditionItem.PropertyToEvaluate;
									if( evaluatedConditions.ContainsKey( propertyToEvaluate ) )
										previouslyEvaluated = (bool) evaluatedConditions[ propertyToEvaluate ];
									// The changed data row is passed directly, not looked up again
									// by key.
									bool result = alarm.EvaluateAndPerform( e.Row, row, !previouslyEvaluated );
									if( !previouslyEvaluated )
										evaluatedConditions[ propertyToEvaluate ] = result;
								}
							}
							else
							{
								// Single-item alarms use the same first-result-per-property rule
								// as SelectedDevices.
								string propertyToEvaluate = alarm.Conditions[ 0 ].ConditionItems[ 0 ].PropertyToEvaluate;
								if( evaluatedConditions.ContainsKey( propertyToEvaluate ) )
									previouslyEvaluated = (bool) evaluatedConditions[ propertyToEvaluate ];
								bool result = alarm.EvaluateAndPerform( e.Row, row, !previouslyEvaluated );
								if( !previouslyEvaluated )
									evaluatedConditions[ propertyToEvaluate ] = result;
							}
						}
					}
					else if( AgentShiftMonitorState.Alarms.Contains( keyValue ) )
					{
						AlarmCollection alarmCollection = (AlarmCollection) AgentShiftMonitorState.Alarms[ keyValue ];
						Hashtable evaluatedConditions = new Hashtable();

						foreach( Alarm alarm in alarmCollection )
						{
							bool previouslyEvaluated = false;

							string propertyToEvaluate = alarm.Conditions[ 0 ].ConditionItems[ 0 ].PropertyToEvaluate;
							if( evaluatedConditions.ContainsKey( propertyToEvaluate ) )
								previouslyEvaluated = (bool) evaluatedConditions[ propertyToEvaluate ];
							// Per-device alarms already hold their target, so only the flag is
							// passed.
							bool result = alarm.EvaluateAndPerform( !previouslyEvaluated );
							if( !previouslyEvaluated )
								evaluatedConditions[ propertyToEvaluate ] = result;
						}
					}
				}
			}
		}

		#endregion DataRow Changed Events

		#region FilterItem_Click

		/// <summary>
		/// Shows the filter dialog prefilled with the current filter and, on OK, stores and applies
		/// the new one or clears it.
		/// </summary>
		private void FilterItem_Click( object sender, EventArgs e )
		{
			// Create a list of all the columns
			ArrayList prInfoList = new ArrayList();
            // Only titled columns can be filtered; lookup columns use the lookup's type, others
            // the column data type.
            foreach (Xceed.Grid.Column col in this.gridControlAgentShift.Columns)
			{
				if( !col.Title.Equals( string.Empty ) )
				{
					if( col.CellViewer is jaltaRen.WinForms.CustomControls.LookupViewer )
					{
                        jaltaRen.WinForms.CustomControls.LookupViewer lv = col.CellViewer as jaltaRen.WinForms.CustomControls.LookupViewer;
						prInfoList.Add( new ShellReusable.FilterPerformanceVariable( col.Title, col.FieldName, lv.LookupType ) );
					}
					else
					{
						prInfoList.Add( new ShellReusable.FilterPerformanceVariable( col.Title, col.FieldName, col.DataType ) );
					}
				}
			}
			ShellReusable.FilterPerformanceVariable[] performanceVariables = new ShellReusable.FilterPerformanceVariable[ prInfoList.Count ];
			prInfoList.CopyTo( performanceVariables );

			// Create the datafiltering dialog
			DataFilteringDialog dialog = new DataFilteringDialog( performanceVariables );
			// The footer row exists only while a filter is active, so its presence marks the
			// dialog as already filtering.
			dialog.PerformFiltering = gridControlAgentShift.FixedFooterRows.Count > 0;
			if( dialog.PerformFiltering )
			{
				dialog.PerformanceVariable = mFilterPerformanceVariable;
				dialog.ValueComparer = m_comparer;
				// Numeric filters were stored as decimals, so unboxing to decimal works for them.
				if( ( mFilterPerformanceVariable.VariableType == typeof( int ) ) ||
					( mFilterPerformanceVariable.VariableType == typeof( float ) ) )
				{
					dialog.NumericValue = (decimal) m_compareValue;
				}
				else if( ( mFilterPerformanceVariable.VariableType == typeof( TimeSpan ) ) ||
						 ( mFilterPerformanceVariable.VariableType == typeof( DateTime ) ) )
				{
					dialog.TimeValue = (TimeSpan) m_compareValue;
				}
				else if( mFilterPerformanceVariable.VariableType == typeof( String ) )
				{
					dialog.TextValue = (string) m_compareValue;
				}
			}

			// Show the datafiltering dialog
			if( DialogResult.OK == dialog.ShowDialog() )
			{
				// All rows are made visible before the new filter is applied inside one
				// BeginInit/EndInit batch.
				gridControlAgentShift.BeginInit();
                foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
				{
					row.Visible = true;
				}


				// Clear the current filter indicator(refereced in refilterRows())
				gridControlAgentShift.FixedFooterRows.Clear();

				// Check for filtering
				if( dialog.PerformFiltering )
				{
					// Set the filter values
					mFilterPerformanceVariable = dialog.PerformanceVariable;
					// The value is taken from the dialog field that matches the column type; other
					// types leave m_compareValue unchanged.
					m_comparer = dialog.ValueComparer;
					if( ( mFilterPerformanceVariable.VariableType == typeof( int ) ) ||
						( mFilterPerformanceVariable.VariableType == typeof( float ) ) )
					{
						m_compareValue = dialog.NumericValue;
					}
					else if( ( mFilterPerformanceVariable.VariableType == typeof( TimeSpan ) ) ||
							 ( mFilterPerformanceVariable.VariableType == typeof( DateTime ) ) )
					{
						m_compareValue = dialog.TimeValue;
					}
					else if( mFilterPerformanceVariable.VariableType == typeof( String ) )
					{
						m_compareValue = dialog.TextValue;
					}

					// Filter the rows
					refilterRows();

					// Save the settings
					AgentShiftMonitorState.Comparer = m_comparer;
					AgentShiftMonitorState.CompareValue = m_compareValue;
					AgentShiftMonitorState.FilterPerformanceVariable = mFilterPerformanceVariable;
					// Saving the comparer, value and column lets LoadMonitorPropertiesFromState
					// restore the filter.
					AgentShiftMonitorState.MakeStateDirty();
				}
				else
				{
					// Clear the filter values
					m_compareValue = null;

					// Save the settings
					AgentShiftMonitorState.CompareValue = null;
					// Only the value is cleared; a null CompareValue is what marks the filter as
					// off on reload.
					AgentShiftMonitorState.MakeStateDirty();
				}

				gridControlAgentShift.EndInit();
			}
			dialog.Dispose();
		}

		/// <summary>
		/// Hides all rows that don't match the compare operator and value
		/// </summary>
		private void refilterRows()
		{
            // Starts by showing every row, so a cleared filter leaves nothing hidden.
            foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
			{
				row.Visible = true;
			}

			if( m_compareValue != null )
			{
                foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
				{
					// The cell is found by the filter column's name; lookup columns are compared
					// by their looked-up value.
					Xceed.Grid.Cell cell = (( CellRow ) row).Cells[ mFilterPerformanceVariable.ActualName ];
					object value;

					if( gridControlAgentShift.Columns[ mFilterPerformanceVariable.ActualName ].CellViewer is jaltaRen.WinForms.CustomControls.LookupViewer )
					{
						jaltaRen.WinForms.CustomControls.LookupViewer lookupViewer = gridControlAgentShift.Columns[ mFilterPerformanceVariable.ActualName ].CellViewer as jaltaRen.WinForms.CustomControls.LookupViewer;
						value = lookupViewer.GetLookupValue( cell.Value );
					}
					else
					{
						value = cell.Value;
					}
					// Date values are reduced to time of day to compare with the TimeSpan from the
					// dialog; ints and floats become decimals to match the dialog's number.
					if( value is DateTime )
					{
						value = ( (DateTime) value ).TimeOfDay;
					}
					else if( ( value is int ) || ( value is float ) )
					{
						value = Convert.ToDecimal( value );
					}

					// The stored value is compared with the row value; if it is not IComparable,
					// comparison stays 0, which counts as equal.
					int comparison = 0;
					if( m_compareValue is IComparable )
					{
						IComparable comparable = m_compareValue as IComparable;
						comparison = comparable.CompareTo( value );
					}

					// Hides rows that fail the test. Example: ACDCount greater than 5: a row with
					// 3 gives 5m.CompareTo(3m) = 1, which is above -1, so it is hidden; a row with
					// 7 gives -1 and stays visible.
					if( ( m_comparer == CompareOperationType.Equals && comparison != 0 ) ||
						( m_comparer == CompareOperationType.GreaterOrEqual && comparison > 0 ) ||
						( m_comparer == CompareOperationType.GreaterThan && comparison > -1 ) ||
						( m_comparer == CompareOperationType.LessOrEqual && comparison < 0 ) ||
						( m_comparer == CompareOperationType.LessThan && comparison < 1 ) )
					{
						row.Visible = false;
					}
				}
			}

			// Clear the current filter indicator
			gridControlAgentShift.FixedFooterRows.Clear();

			// Provide a visual indicator to the user that the grid is being filtered
			if( m_compareValue != null )
			{
				// The legend picks its symbol by the comparer's integer value as an index into
				// this array.
				string[] comparers = new[] { "=", ">", "<", ">=", "<=" };
				string legendText = mFilterPerformanceVariable.DisplayName + " " + comparers[ (int) m_comparer ] + " " + m_compareValue;
			    var row = new TextRow(legendText);
				// Add the indicator
                gridControlAgentShift.FixedFooterRows.Add(row);
			}
		}

		/// <summary>
		/// Persists the group panel state; hiding the panel also removes all grouping and regroups
		/// the grid.
		/// </summary>
		private void groupByRow1_VisibleChanged( object sender, EventArgs e )
		{
			bool enabled = groupByRow1.Visible;
			AgentShiftMonitorState.GroupPanelVisible = enabled;
			if( !enabled )
			{
                gridControlAgentShift.GroupTemplates.Clear();
                gridControlAgentShift.UpdateGrouping();
			}
			AgentShiftMonitorState.MakeStateDirty();
		}

		/// <summary>
		/// Persists the header height so LoadMonitorPropertiesFromState can restore it.
		/// </summary>
		private void columnManagerRow1_HeightChanged( object sender, EventArgs e )
		{
			AgentShiftMonitorState.ColumnManagerHeight = columnManagerRow1.Height;
			AgentShiftMonitorState.MakeStateDirty();
		}

		private void gridControl1_DataRowsChanged( object sender, EventArgs e )
		{
			refilterRows();
		}

		#endregion FilterItem_Click

		#region Clear All Alarms

		/// <summary>
		/// With a monitor-wide entry, only those alarms are undone, row by row; per-device
		/// collections are left as they are in that case. Otherwise each device collection undoes
		/// its own actions.
		/// </summary>
		private void ClearAllAlarms()
		{
			if( AgentShiftMonitorState.Alarms.Contains( Guid.Empty ) )
			{
				AlarmCollection alarmCollection = (AlarmCollection) AgentShiftMonitorState.Alarms[ Guid.Empty ];
                foreach (Xceed.Grid.DataRow row in gridControlAgentShift.DataRows)
				{
					foreach( Alarm alarm in alarmCollection )
					{
						alarm.UnperformActions( row );
					}
				}
			}
			else
			{
				foreach( DictionaryEntry entry in AgentShiftMonitorState.Alarms )
				{
					AlarmCollection alarmCollection = (AlarmCollection) entry.Value;
					foreach( Alarm alarm in alarmCollection )
					{
						alarm.UnperformActions();
					}
				}
			}
		}

		#endregion Clear All Alarms

		#region Date Format Changed

		/// <summary>
		/// Only the three format properties are handled; other global property changes are ignored.
		/// </summary>
		private void DockingState_GlobalSharedPropertyChanged( SharedPropertyChangedEventArgs e )
		{
			switch( e.Name )
			{
				case "PFHourFormat":
					setHourFormat( e.Value );
					break;
				case "PFTimeFormat":
					setTimeFormat( e.Value );
					break;
				case "PFDayFormat":
					setDayFormat( e.Value );
					break;
			}
		}

		/// <summary>
		/// Sets the clock format of the log-on and log-off columns; a null setting changes nothing.
		/// Example: 14:05 shows as "2:05 PM" with e12Hours and "14:05" with e24Hours; "t" uses the
		/// current culture's short time pattern.
		/// </summary>
		private void setHourFormat(object oFormat)
		{
		    if (oFormat == null) return;
            var format = (ePFHourFormat) oFormat;
		    switch (format)
		    {
		        case ePFHourFormat.eSysDefault:
                    colLogOnTime.FormatSpecifier = "t";
                    colLogOffTime.FormatSpecifier = "t";
		            break;
		        case ePFHourFormat.e12Hours:
                    colLogOnTime.FormatSpecifier = "h:mm tt";
                    colLogOffTime.FormatSpecifier = "h:mm tt";
		            break;
		        case ePFHourFormat.e24Hours:
                    colLogOnTime.FormatSpecifier = "HH:mm";
                    colLogOffTime.FormatSpecifier = "HH:mm";
		            break;
		    }
		}

		/// <summary>
		/// Switches leading zeros on the shared TimeSpan viewer and repaints the form and its
		/// children.
		/// </summary>
		private void setTimeFormat( object oFormat )
		{
			if( oFormat != null )
			{
				switch( (ePFTimeFormat) oFormat )
				{
					case ePFTimeFormat.eLeadingZero:
						m_timeSpanViewer.ShowLeadingZeros = true;
						break;
					case ePFTimeFormat.eNoLeadingZero:
						m_timeSpanViewer.ShowLeadingZeros = false;
						break;
				}
				Invalidate( true );
			}
		}

		/// <summary>
		/// Switches day display on the shared TimeSpan viewer and repaints; a null setting changes
		/// nothing.
		/// </summary>
		private void setDayFormat( object oFormat )
		{
			if( oFormat != null )
			{
				switch( (ePFDayFormat) oFormat )
				{
					case ePFDayFormat.eHideDay:
						m_timeSpanViewer.ShowDays = false;
						break;
					case ePFDayFormat.eShowDay:
						m_timeSpanViewer.ShowDays = true;
						break;
				}
				Invalidate( true );
			}
		}

		#endregion Date Format Changed

		#region Grid Cell Events to Control Row Movement

		/// <summary>
		/// Allows dragging a header only if its column is not sticky; ColumnStates must hold an
		/// entry for every header field name, or the cast fails.
		/// </summary>
		private void cell_MouseDown( object sender, MouseEventArgs e )
		{
			if( sender is ColumnManagerCell )
			{
				ColumnManagerCell _cell = sender as ColumnManagerCell;
				bool sticky = ( (ColumnStateInfo) AgentShiftMonitorState.ColumnStates[ _cell.FieldName ] ).IsSticky;
				this.columnManagerRow1.AllowColumnReorder = !sticky;
				m_movingNonFixedColumn = !sticky;
			}
		}

		/// <summary>
		/// While a non-sticky column is dragged, reordering is blocked whenever the cursor is over
		/// a sticky header, so nothing can be dropped among the fixed columns.
		/// </summary>
		private void cell_MouseMove( object sender, MouseEventArgs e )
		{
			if( m_movingNonFixedColumn )
			{
				System.Drawing.Point p = this.PointToClient( Cursor.Position );
                object dragTarget = this.gridControlAgentShift.GetVisualGridElementAtPoint(p);
				bool reorderAllowed = true;
				if( dragTarget is ColumnManagerCell )
				{
					ColumnManagerCell _cell = dragTarget as ColumnManagerCell;
					bool sticky = ( (ColumnStateInfo) AgentShiftMonitorState.ColumnStates[ _cell.FieldName ] ).IsSticky;
					if( sticky )
						reorderAllowed = false;
				}
				columnManagerRow1.AllowColumnReorder = reorderAllowed;
			}
		}

		/// <summary>
		/// Ends the drag check started in cell_MouseDown.
		/// </summary>
		private void cell_MouseUp( object sender, MouseEventArgs e )
		{
			m_movingNonFixedColumn = false;
		}

		#endregion Grid Cell Events to Control Row Movement

		#region Set Column Viewers

		/// <summary>
		/// Replaces raw keys with names in the agent and media server columns and attaches the
		/// shared TimeSpan viewer; runs inside SetupListeners' BeginInit/EndInit.
		/// </summary>
		private void setupColumnsViewers()
		{
            mFullNameOrderColumn = DockingState.GetGlobalProperty("PFSFullnameFormat");

            jaltaRen.WinForms.CustomControls.LookupViewer lookupViewer_Pkey = new jaltaRen.WinForms.CustomControls.LookupViewer();
			// use agent state not agent, need full name not extension or something else useless
			lookupViewer_Pkey.DataSource = AgentShiftMonitorState.DeviceData.AgentState;
            // The full-name format setting picks the display column; null or "0" gives FullName.
            lookupViewer_Pkey.DisplayMember = (mFullNameOrderColumn == null || mFullNameOrderColumn.ToString().Equals("0")) ? "FullName" : "FullNameReverse";
			lookupViewer_Pkey.ValueMember = "Pkey";
            colPKey.CellViewer = lookupViewer_Pkey;
			// The lookup viewer is assigned as the column's DataComparer as well as its viewer.
			colPKey.DataComparer = lookupViewer_Pkey;

            jaltaRen.WinForms.CustomControls.LookupViewer lookupViewer_MediaServer = new jaltaRen.WinForms.CustomControls.LookupViewer();
			lookupViewer_MediaServer.DataSource = AgentShiftMonitorState.DeviceData.tblEnterpriseConfig_Node;
			lookupViewer_MediaServer.DisplayMember = "Name";
			lookupViewer_MediaServer.ValueMember = "Pkey";
            colMediaServer.CellViewer = lookupViewer_MediaServer;
			colMediaServer.DataComparer = lookupViewer_MediaServer;

            // Every TimeSpan column shares m_timeSpanViewer, so the time and day format handlers
            // affect all of them.
            gridControlAgentShift.Columns.Cast<Xceed.Grid.Column>().
				Where( aColumn => aColumn.DataType == typeof( TimeSpan ) ).ForEach( aColumn =>
			{
				aColumn.CellViewer = m_timeSpanViewer;
			} );
		}
		#endregion

		#endregion

		#endregion Methods
	}
}

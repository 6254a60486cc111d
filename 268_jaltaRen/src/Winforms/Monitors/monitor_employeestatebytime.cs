/*
 * Shows employee state records as cards in a grid laid out by how long each employee has been in
 * their current state, and drives alarm evaluation over those cards. loadCardDesigns builds the
 * position provider, card layout and grid layout from the monitor state and hands all three to the
 * grid, and loadMonitorPropertiesFromState applies title, style, scroll bars and sticky columns.
 * Grid events (position changes, cell content changes), node time changes and profile loading
 * re-evaluate alarms. Alarms stored under Guid.Empty apply to every cell; alarms under a device
 * key apply to that device. Handlers attached in Initialize are detached again in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Security.Permissions;

using Microsoft.ApplicationBlocks.UIProcess;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.UI;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Application.Data.Configuration;
using ConfigTypesLocal = jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.WinForms.Monitors.Alarms.Helpers;
using EmployeeStateRow = jaltaRen.Application.Data.Configuration.ApplicationData.EmployeeStateRow;

using jaltaRen.WinForms.CustomControls;

using jaltaRen.Alarms.Common;

using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForms.Monitors.Reusable;


namespace jaltaRen.WinForms.Monitors
{
	public class Monitor_EmployeeStateByTime : ACardEmployeeMonitorBase
	{
		#region Constructor

		public Monitor_EmployeeStateByTime()
		{
			// Set before InitializeComponent so the key is in place when the grid controls are
			// constructed.
			Xceed.Grid.Licenser.LicenseKey = "<XCEED_GRID_LICENSE_KEY>";
			InitializeComponent();

			// Created before any handler is attached, because the cell content handler adds and
			// removes devices in this list.
			m_validAlarmDeviceList = new List<Guid>();

			customXceedGrid1.CellContentChanged += new CellContentChangedHandler(customXceedGrid1_CellContentChanged);
			((Control)customXceedGrid1).MouseDoubleClick += new MouseEventHandler(customXceedGrid1_MouseDoubleClick);

			// Sorting is turned off so the column manager row cannot reorder cards that the
			// position provider places.
			columnManagerRow1.AllowSort = false;

			// Wraps the grid as the device sequence returned by GetDeviceObjects; this instance is
			// disposed in Dispose.
			m_gridEnumerable = new CardGridEnumerable(customXceedGrid1);

			mAlarmGrid = customXceedGrid1;
			// The alarm helper shares the same grid instance assigned to mAlarmGrid on the line
			// above.
			mAlarmHelper = new EmployeeMonitorAlarmHelper(m_rm, customXceedGrid1, this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Yields null when the controller's state is not a CardMonitorState, because of the as
		/// cast.
		/// </summary>
		public override CardMonitorState CardMonitorState
		{
			get { return MonitorController.MonitorState as CardMonitorState; }
		}


		public override bool ContainsTimeAlarms
		{
			get;
			set;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Initializes the monitor and sets up everything that needs to be
		/// set up.
		/// </summary>
		/// <param name="args">Arguments used to initialize the form</param>
		/// <param name="settings">Settings that may determine how the form initializes itself.</param>
		public override void Initialize(Microsoft.ApplicationBlocks.UIProcess.TaskArgumentsHolder args, Microsoft.ApplicationBlocks.UIProcess.ViewSettings settings)
		{
            // Hidden from the menu bar; the same resize action is offered instead through
            // employeeByTimeMenuItem in the monitor context menu.
            SizeGridItem.Visible = false;

			customXceedGrid1.UIStyle = UIStyle.Style2003;

			// Builds the position provider with position-change notifications suspended (true);
			// they are released later by OnConfigurationDataChanged or the AllDeviceStateReceived
			// state change.
			loadCardDesigns(true);

            customXceedGrid1.PositionChanged += new PositionChangedHandler(m_positionProvider_PositionChanged);

			// Runs after loadCardDesigns, so the grid already has its card, grid and position
			// providers when the base initialization runs.
			base.Initialize( args, settings );

			EmployeeStateMonitorState.StateChanged += new Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler(Monitor_AgentStateByPosition_StateChanged);

            SetRealTimeStatusControl(customXceedGrid1);

			// Needs m_cardLayout and PositionProvider, which loadCardDesigns has just created.
			loadMonitorPropertiesFromState();

            DockingState.GlobalSharedPropertyChanged += new Action<SharedPropertyChangedEventArgs>(DockingState_GlobalSharedPropertyChanged);

            // Constructed with the grid, card layout and state; no reference to it is kept in this
            // class.
            new MonitorTip(customXceedGrid1, m_cardLayout, EmployeeStateMonitorState);

            // Changes to the node table's NodeTime column trigger re-evaluation of elapsed time
            // alarms in tblEnterpriseConfig_Node_ColumnChanged.
            EmployeeStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged += new DataColumnChangeEventHandler(tblEnterpriseConfig_Node_ColumnChanged);

            ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(employeeByTimeMenuItem);
            
            // clear the grid title because we use the cards for this information.
            foreach (Column col in customXceedGrid1.Columns)
            {
                col.Title = String.Empty;
                // Only the columns present when Initialize runs get this handler.
                col.WidthChanged += column_WidthChanged;
            }
            foreach (Xceed.Grid.DataRow row in customXceedGrid1.DataRows)
            {
                // Likewise only the data rows present at this point are hooked for height changes.
                row.HeightChanged += row_HeightChanged;
            }

            CccObjectModel.LoadingProfileStarted += CCCObjectModel_LoadedProfile;

            customXceedGrid1.SetupColumnHeaders();

			//Let the Monitor Listen for Configuration Data Changes....
			WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += OnConfigurationDataChanged;
		}

        protected override void AddRemoveItem_Click(object sender, EventArgs e)
        {
            base.AddRemoveItem_Click(sender, e);
        }

		protected override void Dispose (bool disposing)
		{
			// Every handler attached in Initialize is detached here, so the long-lived
			// configuration, docking and profile events stop calling into a disposed monitor.
			if (disposing)
			{
				//Stop listening for Configuration Data Changes....
				WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged -= OnConfigurationDataChanged;
                DockingState.GlobalSharedPropertyChanged -= DockingState_GlobalSharedPropertyChanged;
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(employeeByTimeMenuItem);
                EmployeeStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged -= tblEnterpriseConfig_Node_ColumnChanged;
                CccObjectModel.LoadingProfileStarted -= CCCObjectModel_LoadedProfile;
                // A new delegate instance still detaches the earlier handler, because delegate
                // equality compares target and method.
                EmployeeStateMonitorState.StateChanged -= new Microsoft.ApplicationBlocks.UIProcess.State.StateChangedEventHandler(Monitor_AgentStateByPosition_StateChanged);

                if (components != null)
				{
					components.Dispose();
				}
                if (m_gridEnumerable != null)
                {
                    this.m_gridEnumerable.Dispose();
                }
                if (m_extender != null)
                {
                    m_extender.Dispose();
                    // Cleared so a later check against null does not dispose the extender twice.
                    m_extender = null;
                }

            }
            base.Dispose(disposing);
		}

		#endregion

		#region Protected Methods
		/// <summary>
		/// Sets up the listeners for the monitor.
		/// </summary>
		protected override void SetupListeners()
		{
			// Rebuilds the providers with notifications suspended, then ResetAlarms clears and
			// reinitializes every alarm against the new layout.
			loadCardDesigns( true );
			ResetAlarms();
		}

		protected override IEnumerable GetDeviceObjects()
		{
			// The grid wrapper created in the constructor serves as the device list; no copy is
			// made.
			return this.m_gridEnumerable;
		}

		protected override void PropertiesItem_Click(object sender, EventArgs e)
		{
			EmployeeStateMonitorController.ShowProperties(GetControl());
		}

		protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
		{
			ClearAllAlarms();
		}

		protected override void PrintGridItem_Click(object sender, System.EventArgs e)
		{
			EmployeeStateMonitorController.Print(customXceedGrid1);
		}

        protected override void initContextMenu(System.Windows.Forms.ContextMenuStrip aContextMenuStrip)
        {
            base.initContextMenu(aContextMenuStrip);
            // The same strip is shared with the grid, so a right-click on a card opens it too.
            customXceedGrid1.ContextMenuStrip = aContextMenuStrip;
            aContextMenuStrip.Opening += OnContextMenuOpening;
        }

        protected void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menuStrip = sender as ContextMenuStrip;
            if (menuStrip != null)
            {
                // The cursor is converted to this monitor's client coordinates before the grid hit
                // test.
                Point location = PointToClient(Cursor.Position);
                VisualGridElement element = customXceedGrid1.GetVisualGridElementAtPoint(location);
                // Three cases are handled: a data cell holding an employee row, a data cell
                // without one, and anything outside a data cell, which gets the monitor-level
                // menu.
                if (element is DataCell)
                {
                    DataCell cell = (DataCell)element;
                    EmployeeStateRow employeeDataRow = cell.Value as EmployeeStateRow;

                    if (employeeDataRow != null)
                    {
                        // With a linked agent the device label is the agent's Reporting value when
                        // the agent row is found in the application data, otherwise the employee's
                        // Extension.
                        if (!employeeDataRow.IsAgentIDNull() && employeeDataRow.AgentID != Guid.Empty)
                        {
                            ApplicationData.tblConfig_AgentRow agentRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(employeeDataRow.AgentID);

                            ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, menuStrip, jaltaRen.Lookup.DeviceTypes.Employee,
                                employeeDataRow.Pkey, (agentRow != null) ? agentRow.Reporting : employeeDataRow.Extension,
                                employeeDataRow.EventState);
                        }
                        else
                        {
                            ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, menuStrip, jaltaRen.Lookup.DeviceTypes.Employee,
                                employeeDataRow.Pkey, employeeDataRow.Extension, employeeDataRow.EventState);
                        }
                    }
                    else
                    {
                        // A data cell with no employee row still raises the device menu event,
                        // with an empty key, empty text and state -1.
                        ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, menuStrip, jaltaRen.Lookup.DeviceTypes.Employee,
                            Guid.Empty, "", -1);
                    }
                }
                else
                {
                    ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);
                }

                // The alarm item's enabled state is recalculated on each opening, since displayed
                // devices can change between openings.
                this.UpdateAlarmItemState();

                // Forces the menu to open even if an earlier handler set Cancel.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Returns a new grid layout provider built from the columns for the given position
        /// provider; used when the state holds no saved grid layout.
        /// </summary>
        private StateByTimeGridLayoutProvider CreatePositionProvider(StateByTimePositionProvider aPositionProvider)
        {
            return new StateByTimeGridLayoutProvider(GetColumns(((StateByTimePositionProvider)aPositionProvider)));
        }

        /// <summary>
        /// Reinitializes a deserialized grid layout with the current column set instead of building
        /// a new one.
        /// </summary>
        private void InitPositionProvider(StateByTimePositionProvider aPositionProvider)
        {
            m_gridLayout.InitLayoutProvier(GetColumns(aPositionProvider));
        }

        /// <summary>
        /// Subclasses can override this to change the columns; the default comes from
        /// StateByTimeGridLayoutProvider.CreateDefaultColumns.
        /// </summary>
        protected virtual List<ColumnPair> GetColumns(StateByTimePositionProvider aPositionProvider)
        {
            var list = StateByTimeGridLayoutProvider.CreateDefaultColumns(aPositionProvider);
            return list;
        }

        /// <summary>
        /// Contributes the resize item only when the request comes from this monitor; any other
        /// sender gets null and nothing is added.
        /// </summary>
        protected ShowContextMenuEventReturnData? employeeByTimeMenuItem(object sender)
        {
            ShowContextMenuEventReturnData? retVal = null;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());

            if (sender == this)
            {
                ContextMenuStrip menuStrip = new ContextMenuStrip();

                // The item text comes from the resource string also used for SizeGridItem, and a
                // click runs the same SizeGridItem_Click handler.
                menuStrip.Items.Add(resources.GetString("SizeGridItem.Text"), null, new EventHandler(SizeGridItem_Click));

                retVal = new ShowContextMenuEventReturnData(menuStrip, MenuTypeOrder.eMonitorSpecificPortion);
            }

            return retVal;
        }

		#endregion

		#region Private Methods
        /// <summary>
        /// Casts the base provider on every get, so it throws InvalidCastException if the base
        /// holds a provider of another type.
        /// </summary>
        private StateByTimePositionProvider PositionProvider
        {
            get { return (StateByTimePositionProvider)base.PositionProvider; }
            set { base.PositionProvider = value; }
        }

		/// <summary>
		/// Yields null when the controller is not an EmployeeStateMonitorController.
		/// </summary>
		private EmployeeStateMonitorController EmployeeStateMonitorController
		{
			get { return MonitorController as EmployeeStateMonitorController; }
		}

		/// <summary>
		/// Event handler for the Config Changed event of the Monitor
		/// </summary>
		/// <param name="aSender">Config data event sender</param>
		/// <param name="aArgs">Config event arguments</param>
        void OnConfigurationDataChanged(object aSender, jaltaRen.Configuration.EnterpriseServices.Client.Communications.ReceivedEventArgs aArgs)
        {
            // Any configuration change releases position-change notifications that Initialize left
            // suspended.
            PositionProvider.SuspendPositionChanged = false;
        }

        /// <summary>
        /// Handles LoadingProfileStarted by evaluating every alarm again without reinitializing it,
        /// with the same per-cell and per-device paths as ResetAlarms.
        /// </summary>
        private void CCCObjectModel_LoadedProfile(object sender, EventArgs e)
        {
            foreach (Guid key in MonitorController.MonitorState.Alarms.Keys)
            {
                AlarmCollection alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    // Guid.Empty holds alarms that apply to all cards, so each is evaluated
                    // against every non-null cell; for 3 rows and 4 columns that is up to 12
                    // evaluations per alarm.
                    if (key.Equals(Guid.Empty))
                    {
                        foreach (Xceed.Grid.DataRow row in customXceedGrid1.DataRows)
                        {
                            for (int colIndex = 0; colIndex < customXceedGrid1.Columns.Count; colIndex++)
                            {
                                if (row.Cells[colIndex].Value != null)
                                {
                                    System.Data.DataRow data = row.Cells[colIndex].Value as System.Data.DataRow;
                                    alarm.EvaluateAndPerform(data, row.Cells[colIndex], false);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Device-keyed alarms are evaluated without a cell.
                        alarm.EvaluateAndPerform(false);
                    }
                }
            }
        }

        void row_HeightChanged(object sender, EventArgs e)
        {
            Xceed.Grid.DataRow row = sender as Xceed.Grid.DataRow;
            if (row != null)
            {
                // change the scale of the cards to the new card height
                if (row.Height < m_cardLayout.CardHeight - 1 || row.Height > m_cardLayout.CardHeight + 1)
                {
                    int oldSize = m_cardLayout.CardHeight;
                    int newSize = row.Height;
                    m_cardLayout.CardHeight = row.Height;

                    // The width is scaled by the same factor to keep the aspect ratio: height 100
                    // to 120 gives 1.2, so width 150 becomes 180. An old height of 0 gives an
                    // infinite factor, which Convert.ToInt32 rejects with an OverflowException.
                    m_cardLayout.CardWidth = Convert.ToInt32(m_cardLayout.CardWidth * (newSize / (float)oldSize));

                    m_cardLayout.RescaleFields(newSize / (float)oldSize);

                    // The rescaled layout is written back to the state and the state is marked
                    // dirty, so the new size is saved with it.
                    EmployeeStateMonitorState.CardLayoutProvider = m_cardLayout;
                    EmployeeStateMonitorState.MakeStateDirty();
                }
            }
        }
        void column_WidthChanged(object sender, EventArgs e)
        {
            Column column = sender as Column;
            if (column != null)
            {
                // change the scale of the cards to the new card width
                if ( column.Width < m_cardLayout.CardWidth - 1 || column.Width > m_cardLayout.CardWidth + 1 ||
                        m_cardLayout.IsSizeGridToFrame )
                {
                    // The old size is read from GetCardWidth, not CardWidth, before CardWidth is
                    // overwritten below.
                    int oldSize = (int)m_cardLayout.GetCardWidth;
                    int newSize = column.Width;
                    m_cardLayout.CardWidth = column.Width;

                    // Width 200 to 150 gives a factor of 0.75, so a card height of 80 becomes 60
                    // and every field is scaled by 0.75.
                    m_cardLayout.CardHeight = Convert.ToInt32(m_cardLayout.CardHeight * (newSize / (float)oldSize));

                    m_cardLayout.RescaleFields(newSize / (float)oldSize);

                    EmployeeStateMonitorState.CardLayoutProvider = m_cardLayout;
                    EmployeeStateMonitorState.MakeStateDirty();
                }
            }
        }

        private void UpdateAlarmItemState()
        {
            ToolStripItem item = this.GetMenuStripItemByText();
            if (item != null)
            {
                // Enabled exactly when at least one device is displayed.
                item.Enabled = EmployeeStateMonitorController.MonitorState.GetDisplayedDevices().Any();
            }
        }

        private ToolStripItem GetMenuStripItemByText()
        {
            // Finds the first strip item whose text equals the Alarms bar item's text, or null if
            // none matches.
            return contextMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault(item => item.Text.Equals(AlarmsItem.Text));
        }

        
        /// <summary>
        /// The order matters: the position provider is built first because the grid layout code
        /// reads it, and the card layout must exist before refreshFieldVisibility uses it.
        /// </summary>
        private void loadCardDesigns(bool aSuspendPositionChanged)
        {
            // Uses the EmployeeState table keyed by PKey, placing cards by EventState and
            // EventStartedAt; the suspend flag is passed through from the caller.
            PositionProvider = new StateByTimePositionProvider(
                                    EmployeeStateMonitorState.DeviceData.EmployeeState, 
                                    "PKey",
                                    "EventState",
                                    "EventStartedAt",
                                    false,
                                    aSuspendPositionChanged,
                                    EmployeeStateMonitorState);

            m_cardLayout = this.LoadCardLayout<EmployeeStateCardLayoutProvider>();
            refreshFieldVisibility();

            if (EmployeeStateMonitorState.GridLayoutProvider != null)
            {
                // The stored layout stream is rewound so deserialization reads from its start,
                // even if it was read before.
                EmployeeStateMonitorState.GridLayoutProvider.Position = 0;
                m_gridLayout = Serializer.Deserialize<StateByTimeGridLayoutProvider>(EmployeeStateMonitorState.GridLayoutProvider);

                InitPositionProvider(PositionProvider);
            }
            else
            {
                m_gridLayout = CreatePositionProvider(PositionProvider);
            }

            //We only want the device ids to be the rows that have been added.
            m_gridLayout.RowCount = EmployeeStateMonitorState.GetDisplayedDevices().Count;

            // Overrides the designer setting of true; cards cannot be dragged on this grid.
            customXceedGrid1.CardDraggingEnabled = false;
            customXceedGrid1.CardLayoutProvider = m_cardLayout;

            customXceedGrid1.CardDataSource = EmployeeStateMonitorState.DeviceData.EmployeeState;
            customXceedGrid1.GridLayoutProvider = m_gridLayout;
            // The position provider is assigned last, after the data source and layouts it works
            // with.
            customXceedGrid1.PositionProvider = PositionProvider;
        }

		/// <summary>
		/// Applies persisted monitor properties; called from Initialize and again whenever the
		/// state reports a MonitorProperties change.
		/// </summary>
		private void loadMonitorPropertiesFromState()
		{
			//Let's Load the Title from the State...
			if (EmployeeStateMonitorState.Title != String.Empty)
				this.Text = EmployeeStateMonitorState.Title;
			else EmployeeStateMonitorState.Title = this.Text;

			if (EmployeeStateMonitorState.GridStyle != null)
			{
                // Rewound before loading for the same reason as the grid layout stream.
                EmployeeStateMonitorState.GridStyle.Position = 0;
				m_gridStyle = StyleSheet.Load(EmployeeStateMonitorState.GridStyle);
			}
			else
			{
				// Without a stored style the grid gets a new style sheet with an 8 point Tahoma
				// font.
				m_gridStyle = new StyleSheet();
				m_gridStyle.Grid.Font = new Font("Tahoma", 8.0F);
			}

			customXceedGrid1.ApplyStyleSheet(m_gridStyle);

			customXceedGrid1.ScrollBars = EmployeeStateMonitorState.GridScrollBars;

            if (m_cardLayout != null)
            m_cardLayout.UseCardMask = EmployeeStateMonitorState.ShowPattern;

            refreshFieldVisibility();

            if (PositionProvider != null)
            {
                PositionProvider.SortLoggedOutLongestFirst = EmployeeStateMonitorState.SortLoggedOutLongestFirst;
            }

            // Collects the names of sticky columns; when ColumnStates is null, m_fixedColumns
            // keeps its previous value, initially an empty array.
            if (EmployeeStateMonitorState.ColumnStates != null)
            {
                ArrayList metaColumns = new ArrayList();
                foreach (String colName in EmployeeStateMonitorState.ColumnStates.Keys)
                {
                    if (((ColumnStateInfo)EmployeeStateMonitorState.ColumnStates[colName]).IsSticky)
                    {
                        metaColumns.Add(colName);
                    }
                }

                m_fixedColumns = new string[metaColumns.Count];
                metaColumns.CopyTo(m_fixedColumns, 0);
            }

            // A previous extender is disposed before the new one replaces it, so repeated property
            // changes do not leave extenders attached to the grid.
            if (m_extender != null)
            {
                m_extender.Dispose();
            }
            m_extender = new GridExtender(customXceedGrid1, new String[0], this.EmployeeStateMonitorState);
		}

		/// <summary>
		/// React to change state events from the peer monitor
		/// </summary>
		void Monitor_AgentStateByPosition_StateChanged(object sender, Microsoft.ApplicationBlocks.UIProcess.StateChangedEventArgs e)
		{
			// MonitorProperties and CARDDESIGN are run through CccObjectModel.Invoke, while the
			// other keys are handled directly on the calling thread.
			switch (e.Key)
			{
				case "MonitorProperties":
					CccObjectModel.Invoke(new MethodInvoker(loadMonitorPropertiesFromState));
					break;

				case "DisplayedDevices":
                    // The cast assumes this key is always raised with
                    // MonitorStateChangedEventArgs; any other argument type throws
                    // InvalidCastException.
                    MonitorStateChangedEventArgs args = (MonitorStateChangedEventArgs)e;

                    //Remove any alarms that may exits for that device.
                    foreach (Guid device in args.DisplayedDevicesRemoved)
                    {
                        // Alarm entries for devices removed from the display are dropped so they
                        // are no longer evaluated or cleared.
                        EmployeeStateMonitorState.Alarms.Remove(device);
                    }
                    break;
				case "CARDDESIGN":
					CccObjectModel.Invoke(new MethodInvoker(delegate()
					{
						// Reloads with notifications not suspended, unlike the first load in
						// Initialize.
						loadCardDesigns( false );
					}));
					break;

                case "AllDeviceStateReceived":
                    // Once all device states have arrived, position changes are released and the
                    // column headers rebuilt.
                    PositionProvider.SuspendPositionChanged = false;
                    customXceedGrid1.SetupColumnHeaders();
                    break;
                default:
					break;
			}
		}

        /// <summary>
        /// Unperforms current alarm actions first, then reinitializes every alarm with monitor
        /// context and evaluates it.
        /// </summary>
        private void ResetAlarms()
        {
            // clear out the old alarms
            ClearAllAlarms();

            System.Windows.Forms.Form frm = (Form)GetControl();

            foreach (Guid key in MonitorController.MonitorState.Alarms.Keys)
            {
                AlarmCollection alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[key];
                foreach (Alarm alarm in alarms)
                {
                    // Each alarm gets its own variable table: this monitor and its form for
                    // bringing to front, the form as notification owner, message variable mappings
                    // over the device data, and the grid with its position provider.
                    System.Collections.Hashtable vars = new System.Collections.Hashtable();
                    vars["bringToFrontMonitor"] = this;
                    vars["bringToFrontTarget"] = frm;
                    vars["notificationOwner"] = frm;
                    vars["notificationVariables"] = new jaltaRen.BAL.MessageDefinition.VariableValueMappings(EmployeeStateMonitorState.DeviceData);
                    vars["XceedCardGridControl"] = customXceedGrid1;
                    vars["XceedCardPositionProvider"] = PositionProvider;

                    // The row looked up for the alarm's key is passed with the variables and
                    // GetPropertyValue as the property lookup.
                    alarm.Initialize(EmployeeStateMonitorState.DeviceData.EmployeeState.FindByPkey((Guid)key), vars, GetPropertyValue);
                    // If we are loading profile, the grid is in flux so skip initial grid evaluation
                    if (!CccObjectModel.IsLoadingProfile)
                    {
                        // The same two evaluation paths as CCCObjectModel_LoadedProfile: every
                        // non-null cell for Guid.Empty alarms, a cell-less evaluation for device
                        // alarms.
                        if (key.Equals(Guid.Empty))
                        {
                            foreach (Xceed.Grid.DataRow row in customXceedGrid1.DataRows)
                            {
                                for (int colIndex = 0; colIndex < customXceedGrid1.Columns.Count; colIndex++)
                                {
                                    if (row.Cells[colIndex].Value != null)
                                    {
                                        System.Data.DataRow data = row.Cells[colIndex].Value as System.Data.DataRow;
                                        alarm.EvaluateAndPerform(data, row.Cells[colIndex], false);
                                    }
                                }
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

        private void m_positionProvider_PositionChanged(object key, Coordinates oldCoordinates, Coordinates newCoordinates)
        {
            // An old X of -1 marks a card newly placed; headers are rebuilt then, and whenever a
            // card moves to another column.
            if (oldCoordinates.X == -1 || oldCoordinates.X != newCoordinates.X)
            {
                customXceedGrid1.SetupColumnHeaders();
            }
            // If we are loading profile, the grid is in flux so skip
            if (!CccObjectModel.IsLoadingProfile)
            {
                // Negative coordinates are skipped, so a card leaving the grid is never used to
                // index DataRows.
                if (EmployeeStateMonitorState.Alarms.Contains(Guid.Empty) && newCoordinates.Y > -1 && newCoordinates.X > -1)
                {
                    AlarmCollection alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[Guid.Empty];

                    bool wasPerformed = false;
                    foreach (Alarm alarm in alarms)
                    {
                        Cell cell = customXceedGrid1.DataRows[newCoordinates.Y].Cells[newCoordinates.X];
                        // The flag passed in is true until one alarm reports it performed, and
                        // false for every later alarm: with three alarms where the second returns
                        // true, they receive true, true, false.
                        bool isDevicePerformed = alarm.EvaluateAndPerform(cell.Value, cell, !wasPerformed);
                        if (!wasPerformed)
                        {
                            wasPerformed = isDevicePerformed;
                        }
                    }
                }
                else if (EmployeeStateMonitorState.Alarms.Contains(key))
                {
                    AlarmCollection alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[key];

                    bool wasPerformed = false;
                    foreach (Alarm alarm in alarms)
                    {
                        bool isDevicePerformed = alarm.EvaluateAndPerform(!wasPerformed);
                        if (!wasPerformed)
                        {
                            wasPerformed = isDevicePerformed;
                        }
                    }

                }
            }
        }

        private void SizeGridItem_Click(object sender, System.EventArgs e)
        {
            Size newSize = customXceedGrid1.Size;
            // Computes an ideal card size so all current grid columns and rows fit in the grid's
            // present size.
            m_cardLayout.SetIdealSize(newSize, m_gridLayout.ColumnCount, m_gridLayout.RowCount);

            EmployeeStateMonitorState.CardLayoutProvider = m_cardLayout;

            // Persists the resized layout like the row and column resize handlers do.
            EmployeeStateMonitorState.MakeStateDirty();
        }

        private void customXceedGrid1_CellContentChanged(object key, Cell cell, Coordinates coord)
        {
            EmployeeStateRow row = cell.Value as EmployeeStateRow;
            // Rows that are detached or deleted are ignored; reading their columns would throw.
            if (row != null && row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
            {
                // Add or remove elapsed time alarms as events are added/removed
                if (row.EventState == (short)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_EMP_LOGGED_OUT ||
                    row.EventState == (short)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_EMP_MAKE_BUSY)
                {
                    m_validAlarmDeviceList.Remove(row.Pkey);
                }
                else if (!m_validAlarmDeviceList.Contains(row.Pkey))
                {
                    m_validAlarmDeviceList.Add(row.Pkey);
                }

                // If we are loading profile, the grid is in flux so skip
                if (!CccObjectModel.IsLoadingProfile)
                {
                    if (EmployeeStateMonitorState.Alarms.Contains(Guid.Empty))
                    {
                        AlarmCollection alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[Guid.Empty];

                        bool wasPerformed = false;
                        foreach (Alarm alarm in alarms)
                        {
                            // Same first-performer flag handling as in the position change
                            // handler, here against the changed cell.
                            bool isDevicePerformed = alarm.EvaluateAndPerform((System.Data.DataRow)row, cell, !wasPerformed);
                            if (!wasPerformed)
                            {
                                wasPerformed = isDevicePerformed;
                            }
                        }
                    }
                    else if (EmployeeStateMonitorState.Alarms.Contains(key))
                    {
                        AlarmCollection alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[key];

                        bool wasPerformed = false;
                        foreach (Alarm alarm in alarms)
                        {
                            bool isDevicePerformed = alarm.EvaluateAndPerform(!wasPerformed);
                            if (!wasPerformed)
                            {
                                wasPerformed = isDevicePerformed;
                            }
                        }
                    }
                }
            }
        }

        private void customXceedGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point cellLocation = e.Location;

            DataCell cell = customXceedGrid1.GetVisualGridElementAtPoint(cellLocation) as DataCell;
            if (cell != null)
            {
                // offset the cell clocation
                cellLocation.Offset(-cell.Bounds.X, -cell.Bounds.Y);
                EmployeeStateRow s_row = cell.Value as EmployeeStateRow;
                if (s_row != null)
                {
                    // Get the state for the target devices.
                    Int16 eventState = Convert.ToInt16(s_row["EventState"]);
                    // Field layout depends on the employee's current event state, so the hit test
                    // uses that state's fields.
                    CardField[] fields = m_cardLayout.GetFields(eventState);
                    foreach (CardField field in fields)
                    {
                        // Only painted IM-state image fields respond; the first one containing the
                        // point raises the double-click event and ends the search.
                        if (field.PaintImage && field as IMStateImageField != null)
                        {
                            IMStateImageField imField = field as IMStateImageField;
                            if (imField.Position.Contains(cellLocation))
                            {
                                ContextFunctionalityProvider.GetInstance().FireDeviceDoubleClickEvent(this, jaltaRen.Lookup.DeviceTypes.Employee,
                                    s_row.Pkey,
                                    String.Empty,
                                    e.Button);
                                return;
                            }
                        }
                    }
                }
            }
        }

        private void tblEnterpriseConfig_Node_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // If we are loading profile, the grid is in flux so skip
            if (!CccObjectModel.IsLoadingProfile)
            {
                try
                {
                    // Only NodeTime changes re-evaluate, and only for devices in the list kept by
                    // the cell content handler.
                    if (e.Column.ColumnName == "NodeTime")
                    {
                        // Reevaluate the alarms for the devices for which we have recorded an alarm timer
                        foreach (Guid device in m_validAlarmDeviceList)
                        {
                            Coordinates coord = this.PositionProvider[device];
                            // The position provider's coordinates are checked against the current
                            // row and column counts before the grid is indexed.
                            if (coord.Y >= 0 && coord.Y < customXceedGrid1.DataRows.Count &&
                                coord.X >= 0 && coord.X < customXceedGrid1.Columns.Count)
                            {
                                Cell cell = customXceedGrid1.DataRows[coord.Y].Cells[coord.X];
                                if (cell.Value != null)
                                {
                                    EmployeeStateRow row = cell.Value as EmployeeStateRow;
                                    if (row != null && row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
                                    {

                                        // As elsewhere, a Guid.Empty entry means the device-keyed
                                        // alarms are not evaluated here.
                                        if (EmployeeStateMonitorState.Alarms.Contains(Guid.Empty))
                                        {
                                            AlarmCollection alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[Guid.Empty];

                                            bool wasPerformed = false;
                                            foreach (Alarm alarm in alarms)
                                            {
                                                bool isDevicePerformed = alarm.EvaluateAndPerform((System.Data.DataRow)row, cell, !wasPerformed);
                                                if (!wasPerformed)
                                                {
                                                    wasPerformed = isDevicePerformed;
                                                }
                                            }

                                        }
                                        else if (EmployeeStateMonitorState.Alarms.Contains(row.Pkey))
                                        {
                                            AlarmCollection alarms = (AlarmCollection)EmployeeStateMonitorState.Alarms[row.Pkey];

                                            bool wasPerformed = false;
                                            foreach (Alarm alarm in alarms)
                                            {
                                                bool isDevicePerformed = alarm.EvaluateAndPerform(!wasPerformed);
                                                if (!wasPerformed)
                                                {
                                                    wasPerformed = isDevicePerformed;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (NullReferenceException)
                { }
            }
        }

		private void ClearAllAlarms()
		{
			// When Guid.Empty alarms exist only their actions are undone, cell by cell;
			// device-keyed alarms are left as they are in that case.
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
					AlarmCollection alarms = (AlarmCollection)entry.Value;
					foreach (Alarm alarm in alarms)
					{
						// Without global alarms, every alarm in every device entry has its actions
						// undone without a cell.
						alarm.UnperformActions();
					}
				}
			}
		}

        private void DockingState_GlobalSharedPropertyChanged(SharedPropertyChangedEventArgs e)
        {
            switch (e.Name)
            {
                case "CARDDESIGN":
                    
                    //Reloading the cards will reload the card design driven by the business rule.
                    if (EmployeeStateMonitorState.SelectedCardDesignMode == CardMonitorState.CardDesignMode.Global)
                    {
                        DSMonitorCardDesign ds = (DSMonitorCardDesign)DockingState.GetGlobalProperty("CARDDESIGN");

                        DSMonitorCardDesign.tblMonitorCardDesignsRow row = ds.tblMonitorCardDesigns.FindByPkey(EmployeeStateMonitorState.CardDesignID);
                        EmployeeStateCardLayoutProvider card = EmployeeStateCardLayoutProvider.Default();
                        if (row != null && row.DesignData != String.Empty)
                            card = EmployeeStateCardLayoutProvider.CreateFrom(row.DesignData);

                        EmployeeStateMonitorState.CardLayoutProvider = card;
                    }

                    // Runs in every design mode, rebuilding the providers without suspending
                    // notifications.
                    loadCardDesigns(false);
                    break;

                case "IsInAuditorMode":
                    refreshFieldVisibility();
                    break;

                case "PFHourFormat":
                    // Format changes only need a repaint of the monitor and its child controls.
                    this.Invalidate(true);
                    break;

                case "PFTimeFormat":
                    this.Invalidate(true);
                    break;

                case "PFDayFormat":
                    this.Invalidate(true);
                    break;
            }
        }

        private void refreshFieldVisibility()
        {
            object isInAuditorModeProperty = MonitorController.MonitorState.GetSharedProperty( "IsInAuditorMode", true );
            // A missing shared property counts as false.
            bool isInAuditorModeFlag = isInAuditorModeProperty != null && Convert.ToBoolean(isInAuditorModeProperty);

            // IM-state fields depend on both the monitor's ShowIMState setting and auditor mode.
            m_cardLayout.SetShowIMState( EmployeeStateMonitorState.ShowIMState, isInAuditorModeFlag );
        }

        /// <summary>
        /// Builds the grid, its header rows, the bar menu items and the tooltip from resources for
        /// this type, and wires the AddRemove, SizeGrid and PrintGrid click handlers.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Monitor_EmployeeStateByTime));
            this.customXceedGrid1 = new jaltaRen.WinForms.CustomControls.CustomXceedGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.ClearAlaramsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.AddRemoveItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.SizeGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.AlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.PropertieItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.PrintGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // infoDisplayControl
            // 
            this.infoDisplayControl.Name = "infoDisplayControl";
            this.infoDisplayControl.Size = ((System.Drawing.Size)(resources.GetObject("infoDisplayControl.Size")));
            // 
            // customXceedGrid1
            // 
            this.customXceedGrid1.FixedColumnSplitter.Visible = false;
            this.customXceedGrid1.AccessibleDescription = resources.GetString("customXceedGrid1.AccessibleDescription");
            this.customXceedGrid1.AccessibleName = resources.GetString("customXceedGrid1.AccessibleName");
            this.customXceedGrid1.AllowDrop = true;
            this.customXceedGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("customXceedGrid1.Anchor")));
            this.customXceedGrid1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.customXceedGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("customXceedGrid1.BackgroundImage")));
            this.customXceedGrid1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("customXceedGrid1.BackgroundImageAlignment")));
            this.customXceedGrid1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("customXceedGrid1.BackgroundImageStyle")));
            this.customXceedGrid1.CardDataSource = null;
            this.customXceedGrid1.CardDraggingEnabled = true;
            this.customXceedGrid1.CardLayoutProvider = null;
            this.customXceedGrid1.DataFilterString = null;
            this.customXceedGrid1.DataRowTemplate = this.dataRowTemplate1;
            this.customXceedGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("customXceedGrid1.Dock")));
            this.customXceedGrid1.Enabled = ((bool)(resources.GetObject("customXceedGrid1.Enabled")));
            this.customXceedGrid1.FixedHeaderRows.Add(this.groupByRow1);
            this.customXceedGrid1.FixedHeaderRows.Add(this.columnManagerRow1);
            this.customXceedGrid1.Font = ((System.Drawing.Font)(resources.GetObject("customXceedGrid1.Font")));
            this.customXceedGrid1.GridLayoutProvider = null;
            this.customXceedGrid1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("customXceedGrid1.HorizontalAlignment")));
            this.customXceedGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("customXceedGrid1.ImeMode")));
            this.customXceedGrid1.Location = ((System.Drawing.Point)(resources.GetObject("customXceedGrid1.Location")));
            this.customXceedGrid1.Name = "customXceedGrid1";
            this.customXceedGrid1.PositionProvider = null;
            this.customXceedGrid1.RowSelectorPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("customXceedGrid1.RowSelectorPane.BackgroundImage")));
            this.customXceedGrid1.RowSelectorPane.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("customXceedGrid1.RowSelectorPane.BackgroundImageAlignment")));
            this.customXceedGrid1.RowSelectorPane.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("customXceedGrid1.RowSelectorPane.BackgroundImageStyle")));
            this.customXceedGrid1.RowSelectorPane.CurrentImageIndex = ((int)(resources.GetObject("customXceedGrid1.RowSelectorPane.CurrentImageIndex")));
            this.customXceedGrid1.RowSelectorPane.DefaultImageIndex = ((int)(resources.GetObject("customXceedGrid1.RowSelectorPane.DefaultImageIndex")));
            this.customXceedGrid1.RowSelectorPane.EditImageIndex = ((int)(resources.GetObject("customXceedGrid1.RowSelectorPane.EditImageIndex")));
            this.customXceedGrid1.RowSelectorPane.ErrorImageIndex = ((int)(resources.GetObject("customXceedGrid1.RowSelectorPane.ErrorImageIndex")));
            this.customXceedGrid1.RowSelectorPane.InsertImageIndex = ((int)(resources.GetObject("customXceedGrid1.RowSelectorPane.InsertImageIndex")));
            this.customXceedGrid1.RowSelectorPane.SelectedImageIndex = ((int)(resources.GetObject("customXceedGrid1.RowSelectorPane.SelectedImageIndex")));
            this.customXceedGrid1.RowSelectorPane.Width = 8;
            this.customXceedGrid1.SideMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("customXceedGrid1.SideMargin.BackgroundImage")));
            this.customXceedGrid1.SideMargin.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("customXceedGrid1.SideMargin.BackgroundImageAlignment")));
            this.customXceedGrid1.SideMargin.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("customXceedGrid1.SideMargin.BackgroundImageStyle")));
            this.customXceedGrid1.SideMargin.Width = ((int)(resources.GetObject("customXceedGrid1.SideMargin.Width")));
            this.customXceedGrid1.Size = ((System.Drawing.Size)(resources.GetObject("customXceedGrid1.Size")));
            this.customXceedGrid1.TabIndex = ((int)(resources.GetObject("customXceedGrid1.TabIndex")));
            this.toolTip1.SetToolTip(this.customXceedGrid1, resources.GetString("customXceedGrid1.ToolTip"));
            this.customXceedGrid1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("customXceedGrid1.VerticalAlignment")));
            this.customXceedGrid1.Visible = ((bool)(resources.GetObject("customXceedGrid1.Visible")));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.AccessibleDefaultActionDescription");
            this.dataRowTemplate1.AccessibleDescription = resources.GetString("dataRowTemplate1.AccessibleDescription");
            this.dataRowTemplate1.AccessibleName = resources.GetString("dataRowTemplate1.AccessibleName");
            this.dataRowTemplate1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataRowTemplate1.BackgroundImage")));
            this.dataRowTemplate1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.BackgroundImageAlignment")));
            this.dataRowTemplate1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.BackgroundImageStyle")));
            this.dataRowTemplate1.Font = ((System.Drawing.Font)(resources.GetObject("dataRowTemplate1.Font")));
            this.dataRowTemplate1.Height = ((int)(resources.GetObject("dataRowTemplate1.Height")));
            this.dataRowTemplate1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("dataRowTemplate1.HorizontalAlignment")));
            this.dataRowTemplate1.MaxHeight = ((int)(resources.GetObject("dataRowTemplate1.MaxHeight")));
            this.dataRowTemplate1.MinHeight = ((int)(resources.GetObject("dataRowTemplate1.MinHeight")));
            this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
            this.dataRowTemplate1.RowSelector.AccessibleDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDescription");
            this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
            this.dataRowTemplate1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImage")));
            this.dataRowTemplate1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageAlignment")));
            this.dataRowTemplate1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("dataRowTemplate1.RowSelector.BackgroundImageStyle")));
            this.dataRowTemplate1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.CurrentImageIndex")));
            this.dataRowTemplate1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.DefaultImageIndex")));
            this.dataRowTemplate1.RowSelector.EditImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.EditImageIndex")));
            this.dataRowTemplate1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.ErrorImageIndex")));
            this.dataRowTemplate1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.InsertImageIndex")));
            this.dataRowTemplate1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("dataRowTemplate1.RowSelector.SelectedImageIndex")));
            this.dataRowTemplate1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("dataRowTemplate1.VerticalAlignment")));
            // 
            // groupByRow1
            // 
            this.groupByRow1.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.AccessibleDefaultActionDescription");
            this.groupByRow1.AccessibleDescription = resources.GetString("groupByRow1.AccessibleDescription");
            this.groupByRow1.AccessibleName = resources.GetString("groupByRow1.AccessibleName");
            this.groupByRow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupByRow1.BackgroundImage")));
            this.groupByRow1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.BackgroundImageAlignment")));
            this.groupByRow1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.BackgroundImageStyle")));
            this.groupByRow1.CellFont = ((System.Drawing.Font)(resources.GetObject("groupByRow1.CellFont")));
            this.groupByRow1.Font = ((System.Drawing.Font)(resources.GetObject("groupByRow1.Font")));
            this.groupByRow1.Height = ((int)(resources.GetObject("groupByRow1.Height")));
            this.groupByRow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("groupByRow1.HorizontalAlignment")));
            this.groupByRow1.MaxHeight = ((int)(resources.GetObject("groupByRow1.MaxHeight")));
            this.groupByRow1.MinHeight = ((int)(resources.GetObject("groupByRow1.MinHeight")));
            this.groupByRow1.NoGroupText = resources.GetString("groupByRow1.NoGroupText");
            this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
            this.groupByRow1.RowSelector.AccessibleDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDescription");
            this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
            this.groupByRow1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupByRow1.RowSelector.BackgroundImage")));
            this.groupByRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageAlignment")));
            this.groupByRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("groupByRow1.RowSelector.BackgroundImageStyle")));
            this.groupByRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.CurrentImageIndex")));
            this.groupByRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.DefaultImageIndex")));
            this.groupByRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.EditImageIndex")));
            this.groupByRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.ErrorImageIndex")));
            this.groupByRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.InsertImageIndex")));
            this.groupByRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("groupByRow1.RowSelector.SelectedImageIndex")));
            this.groupByRow1.RowSelector.Visible = false;
            this.groupByRow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("groupByRow1.VerticalAlignment")));
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.AccessibleDefaultActionDescription");
            this.columnManagerRow1.AccessibleDescription = resources.GetString("columnManagerRow1.AccessibleDescription");
            this.columnManagerRow1.AccessibleName = resources.GetString("columnManagerRow1.AccessibleName");
            this.columnManagerRow1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnManagerRow1.BackgroundImage")));
            this.columnManagerRow1.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.BackgroundImageAlignment")));
            this.columnManagerRow1.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.BackgroundImageStyle")));
            this.columnManagerRow1.Font = ((System.Drawing.Font)(resources.GetObject("columnManagerRow1.Font")));
            this.columnManagerRow1.Height = ((int)(resources.GetObject("columnManagerRow1.Height")));
            this.columnManagerRow1.HorizontalAlignment = ((Xceed.Grid.HorizontalAlignment)(resources.GetObject("columnManagerRow1.HorizontalAlignment")));
            this.columnManagerRow1.MaxHeight = ((int)(resources.GetObject("columnManagerRow1.MaxHeight")));
            this.columnManagerRow1.MinHeight = ((int)(resources.GetObject("columnManagerRow1.MinHeight")));
            this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
            this.columnManagerRow1.RowSelector.AccessibleDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDescription");
            this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
            this.columnManagerRow1.RowSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImage")));
            this.columnManagerRow1.RowSelector.BackgroundImageAlignment = ((System.Drawing.ContentAlignment)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageAlignment")));
            this.columnManagerRow1.RowSelector.BackgroundImageStyle = ((Xceed.Grid.ImageStyle)(resources.GetObject("columnManagerRow1.RowSelector.BackgroundImageStyle")));
            this.columnManagerRow1.RowSelector.CurrentImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.CurrentImageIndex")));
            this.columnManagerRow1.RowSelector.DefaultImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.DefaultImageIndex")));
            this.columnManagerRow1.RowSelector.EditImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.EditImageIndex")));
            this.columnManagerRow1.RowSelector.ErrorImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.ErrorImageIndex")));
            this.columnManagerRow1.RowSelector.InsertImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.InsertImageIndex")));
            this.columnManagerRow1.RowSelector.SelectedImageIndex = ((int)(resources.GetObject("columnManagerRow1.RowSelector.SelectedImageIndex")));
            this.columnManagerRow1.VerticalAlignment = ((Xceed.Grid.VerticalAlignment)(resources.GetObject("columnManagerRow1.VerticalAlignment")));
            // 
            // parentBarItem1
            // 
            this.parentBarItem1.CategoryIndex = 0;
            this.parentBarItem1.CloseOnClick = ((bool)(resources.GetObject("parentBarItem1.CloseOnClick")));
            this.parentBarItem1.Enabled = ((bool)(resources.GetObject("parentBarItem1.Enabled")));
            this.parentBarItem1.ID = "parentItemContext";
            this.parentBarItem1.ImageIndex = ((int)(resources.GetObject("parentBarItem1.ImageIndex")));
            this.parentBarItem1.IsRecentlyUsedItem = ((bool)(resources.GetObject("parentBarItem1.IsRecentlyUsedItem")));
            this.parentBarItem1.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.ClearAlaramsItem,
            this.AddRemoveItem,
            this.SizeGridItem,
            this.AlarmsItem,
            this.PropertieItem,
            this.PrintGridItem});
            this.parentBarItem1.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("parentBarItem1.PaintStyle")));
            this.parentBarItem1.ParentStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItemStyle)(resources.GetObject("parentBarItem1.ParentStyle")));
            this.parentBarItem1.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices1"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices2")))});
            this.parentBarItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("parentBarItem1.Shortcut")));
            this.parentBarItem1.ShortcutText = resources.GetString("parentBarItem1.ShortcutText");
            this.parentBarItem1.Text = resources.GetString("parentBarItem1.Text");
            this.parentBarItem1.Tooltip = resources.GetString("parentBarItem1.Tooltip");
            this.parentBarItem1.UsePartialMenus = ((bool)(resources.GetObject("parentBarItem1.UsePartialMenus")));
            this.parentBarItem1.Visible = ((bool)(resources.GetObject("parentBarItem1.Visible")));
            // 
            // ClearAlaramsItem
            // 
            this.ClearAlaramsItem.CategoryIndex = 0;
            this.ClearAlaramsItem.Enabled = ((bool)(resources.GetObject("ClearAlaramsItem.Enabled")));
            this.ClearAlaramsItem.ID = "Clear alarms";
            this.ClearAlaramsItem.ImageIndex = ((int)(resources.GetObject("ClearAlaramsItem.ImageIndex")));
            this.ClearAlaramsItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("ClearAlaramsItem.IsRecentlyUsedItem")));
            this.ClearAlaramsItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("ClearAlaramsItem.PaintStyle")));
            this.ClearAlaramsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ClearAlaramsItem.Shortcut")));
            this.ClearAlaramsItem.ShortcutText = resources.GetString("ClearAlaramsItem.ShortcutText");
            this.ClearAlaramsItem.Text = resources.GetString("ClearAlaramsItem.Text");
            this.ClearAlaramsItem.Tooltip = resources.GetString("ClearAlaramsItem.Tooltip");
            this.ClearAlaramsItem.Visible = ((bool)(resources.GetObject("ClearAlaramsItem.Visible")));
            // 
            // AddRemoveItem
            // 
            this.AddRemoveItem.CategoryIndex = 0;
            this.AddRemoveItem.Enabled = ((bool)(resources.GetObject("AddRemoveItem.Enabled")));
            this.AddRemoveItem.ID = "Add/Remove device IDs";
            this.AddRemoveItem.ImageIndex = ((int)(resources.GetObject("AddRemoveItem.ImageIndex")));
            this.AddRemoveItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("AddRemoveItem.IsRecentlyUsedItem")));
            this.AddRemoveItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("AddRemoveItem.PaintStyle")));
            this.AddRemoveItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("AddRemoveItem.Shortcut")));
            this.AddRemoveItem.ShortcutText = resources.GetString("AddRemoveItem.ShortcutText");
            this.AddRemoveItem.Text = resources.GetString("AddRemoveItem.Text");
            this.AddRemoveItem.Tooltip = resources.GetString("AddRemoveItem.Tooltip");
            this.AddRemoveItem.Visible = ((bool)(resources.GetObject("AddRemoveItem.Visible")));
            this.AddRemoveItem.Click += new System.EventHandler(this.AddRemoveItem_Click);
            // 
            // SizeGridItem
            // 
            this.SizeGridItem.CategoryIndex = 0;
            this.SizeGridItem.Enabled = ((bool)(resources.GetObject("SizeGridItem.Enabled")));
            this.SizeGridItem.ID = "Size Grid to Frame";
            this.SizeGridItem.ImageIndex = ((int)(resources.GetObject("SizeGridItem.ImageIndex")));
            this.SizeGridItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("SizeGridItem.IsRecentlyUsedItem")));
            this.SizeGridItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("SizeGridItem.PaintStyle")));
            this.SizeGridItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SizeGridItem.Shortcut")));
            this.SizeGridItem.ShortcutText = resources.GetString("SizeGridItem.ShortcutText");
            this.SizeGridItem.Text = resources.GetString("SizeGridItem.Text");
            this.SizeGridItem.Tooltip = resources.GetString("SizeGridItem.Tooltip");
            this.SizeGridItem.Visible = ((bool)(resources.GetObject("SizeGridItem.Visible")));
            this.SizeGridItem.Click += new System.EventHandler(this.SizeGridItem_Click);
            // 
            // AlarmsItem
            // 
            this.AlarmsItem.CategoryIndex = 0;
            this.AlarmsItem.Enabled = ((bool)(resources.GetObject("AlarmsItem.Enabled")));
            this.AlarmsItem.ID = "Alarms";
            this.AlarmsItem.ImageIndex = ((int)(resources.GetObject("AlarmsItem.ImageIndex")));
            this.AlarmsItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("AlarmsItem.IsRecentlyUsedItem")));
            this.AlarmsItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("AlarmsItem.PaintStyle")));
            this.AlarmsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("AlarmsItem.Shortcut")));
            this.AlarmsItem.ShortcutText = resources.GetString("AlarmsItem.ShortcutText");
            this.AlarmsItem.Text = resources.GetString("AlarmsItem.Text");
            this.AlarmsItem.Tooltip = resources.GetString("AlarmsItem.Tooltip");
            this.AlarmsItem.Visible = ((bool)(resources.GetObject("AlarmsItem.Visible")));
            // 
            // PropertieItem
            // 
            this.PropertieItem.CategoryIndex = 0;
            this.PropertieItem.Enabled = ((bool)(resources.GetObject("PropertieItem.Enabled")));
            this.PropertieItem.ID = "Properties";
            this.PropertieItem.ImageIndex = ((int)(resources.GetObject("PropertieItem.ImageIndex")));
            this.PropertieItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("PropertieItem.IsRecentlyUsedItem")));
            this.PropertieItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("PropertieItem.PaintStyle")));
            this.PropertieItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("PropertieItem.Shortcut")));
            this.PropertieItem.ShortcutText = resources.GetString("PropertieItem.ShortcutText");
            this.PropertieItem.Text = resources.GetString("PropertieItem.Text");
            this.PropertieItem.Tooltip = resources.GetString("PropertieItem.Tooltip");
            this.PropertieItem.Visible = ((bool)(resources.GetObject("PropertieItem.Visible")));
            // 
            // PrintGridItem
            // 
            this.PrintGridItem.CategoryIndex = 0;
            this.PrintGridItem.Enabled = ((bool)(resources.GetObject("PrintGridItem.Enabled")));
            this.PrintGridItem.ID = "Print Grid";
            this.PrintGridItem.ImageIndex = ((int)(resources.GetObject("PrintGridItem.ImageIndex")));
            this.PrintGridItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("PrintGridItem.IsRecentlyUsedItem")));
            this.PrintGridItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("PrintGridItem.PaintStyle")));
            this.PrintGridItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("PrintGridItem.Shortcut")));
            this.PrintGridItem.ShortcutText = resources.GetString("PrintGridItem.ShortcutText");
            this.PrintGridItem.Text = resources.GetString("PrintGridItem.Text");
            this.PrintGridItem.Tooltip = resources.GetString("PrintGridItem.Tooltip");
            this.PrintGridItem.Visible = ((bool)(resources.GetObject("PrintGridItem.Visible")));
            this.PrintGridItem.Click += new System.EventHandler(this.PrintGridItem_Click);
            // 
            // Monitor_EmployeeStateByTime
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.customXceedGrid1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "Monitor_EmployeeStateByTime";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.customXceedGrid1, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #region Member Variables
        /// <summary>
        /// Grid wrapper returned by GetDeviceObjects; readonly and disposed with the monitor.
        /// </summary>
        private readonly CardGridEnumerable m_gridEnumerable;
		/// <summary>
		/// Recreated on each loadMonitorPropertiesFromState call and disposed before replacement
		/// and in Dispose.
		/// </summary>
		private GridExtender m_extender;
		private Xceed.Grid.StyleSheet m_gridStyle;

		/// <summary>
		/// Names of sticky columns from the state's column settings.
		/// </summary>
		private string[] m_fixedColumns = new string[0];

        /// <summary>
        /// Grid layout either deserialized from state or built from the default columns; its column
        /// and row counts feed SizeGridItem_Click.
        /// </summary>
        private StateByTimeGridLayoutProvider m_gridLayout;

        /// <summary>
        /// Card layout shared with the grid and written back to state after every resize.
        /// </summary>
        private EmployeeStateCardLayoutProvider m_cardLayout;

        /// <summary>
        /// Devices whose cells are re-evaluated on NodeTime changes; maintained by
        /// customXceedGrid1_CellContentChanged.
        /// </summary>
        private readonly List<Guid> m_validAlarmDeviceList;

        private jaltaRen.WinForms.CustomControls.CustomXceedGrid customXceedGrid1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem ClearAlaramsItem;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AddRemoveItem;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SizeGridItem;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AlarmsItem;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PropertieItem;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PrintGridItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

		#endregion
    }
}

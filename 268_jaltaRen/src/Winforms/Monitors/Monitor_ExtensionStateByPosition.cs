/*
 * Shows live extension states as cards placed at fixed positions in a grid and keeps alarm
 * highlighting in step with the data. The grid layout, card layout and position provider are
 * rebuilt from serialized streams held in ExtensionStateMonitorState, and they are written back
 * and the state marked dirty whenever the user moves cards, resizes or redimensions the grid.
 * Alarms are stored per device Guid, and the Guid.Empty key applies to every card. They are
 * re-evaluated when a card's content changes, when the enterprise node's NodeTime column changes,
 * after sorting and when listeners are set up, but not while a profile is loading. Initialize
 * attaches the event handlers and Dispose detaches them, so the two must be kept in step.
 */
namespace jaltaRen.WinForms.Monitors
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Configuration;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;

	using Microsoft.ApplicationBlocks.UIProcess;

	using Syncfusion.Windows.Forms.Grid;
	using Xceed.Grid;
	using Xceed.Grid.Editors;
	using Xceed.Utils.Collections;

	using jaltaRen.ApplicationBlockExtensions.UIProcess;
	using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;

	using jaltaRen.Lookup;

	using jaltaRen.Application.Data.Configuration;
	using static jaltaRen.Application.Data.Configuration.ApplicationData;

	using jaltaRen.Alarms.Common;

	using jaltaRen.BAL.MessageDefinition;

	using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

	using jaltaRen.WinForms.CustomControls;
	using jaltaRen.WinForms.Monitors.Reusable;

	using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
	using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
	using jaltaRen.WinForms.Monitors.Alarms.Helpers;
	
    using Syncfusion.Windows.Forms.Tools.XPMenus;

    /// <summary>
    /// Card monitor that supplies the extension-state data, layout and alarm handling to the
    /// ACardMonitorBase machinery.
    /// </summary>
    public class Monitor_ExtensionStateByPosition : ACardMonitorBase
	{
		#region Global member declarations

		/// <summary>
		/// Wraps the grid so that GetDeviceObjects can hand the base class the cards as an
		/// enumerable; it is disposed in Dispose.
		/// </summary>
		private readonly CardGridEnumerable m_gridEnumerable;
		/// <summary>
		/// Pkeys of extensions whose EventState is neither 0 nor 1. The NodeTime handler
		/// re-evaluates alarms only for these keys, and the list holds no duplicates.
		/// </summary>
		private readonly List<Guid> m_validAlarmDeviceList;

		/// <summary>
		/// Style sheet applied to the grid, loaded from state or created with a default Tahoma 8
		/// font.
		/// </summary>
		private StyleSheet m_gridStyle;
		private ExtensionStateCardLayoutProvider m_cardLayout;
		private GridLayoutProvider m_gridLayout;

		#endregion

		#region controls

		private jaltaRen.WinForms.CustomControls.CustomXceedGrid customXceedGrid1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem ClearAlarmsitem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AddRemoveitem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SizeGriditem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem GridDimensionitem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem AlarmsItem;

		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PropertiesItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem PrintGridItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem SortGridItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SortGridByNameItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SortGridByStateItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem SortGridByExtensionItem;
		private ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// Sets the grid licence and builds the designer controls first, because the handlers and
		/// helpers below need customXceedGrid1 to exist.
		/// </summary>
		public Monitor_ExtensionStateByPosition()
		{
			Licenser.LicenseKey = "XCEED-GRID-LICENSE-KEY";
			InitializeComponent();

			customXceedGrid1.CellContentChanged += new CellContentChangedHandler(customXceedGrid1_CellContentChanged);
			this.customXceedGrid1.MouseDoubleClick += new MouseEventHandler(customXceedGrid1_MouseDoubleClick);
			m_gridEnumerable = new CardGridEnumerable(this.customXceedGrid1);
			m_validAlarmDeviceList = new List<Guid>();

			// mAlarmGrid must be assigned before the helper is built, because the helper receives
			// it as an argument.
			mAlarmGrid = customXceedGrid1;
			mAlarmHelper = new ExtensionMonitorAlarmHelper(m_rm, mAlarmGrid, this);

		}

		/// <summary>
		/// Alarms are keyed by device Pkey, and the Guid.Empty key holds alarms that apply to every
		/// card.
		/// </summary>
		public override IDictionary Alarms { get { return ExtensionStateMonitorState.Alarms; } }

		public override bool IsResilient { get { return ExtensionStateMonitorState.IsResilient; } }

		/// <summary>
		/// aRow is an index into the ExtensionState table, not a grid row or card position.
		/// </summary>
		public override System.Data.DataRow StateData(int aRow)
		{
			return ExtensionStateMonitorState.DeviceData.ExtensionState[aRow];
		}

		public override System.Data.DataRow FindRowBy(Guid aPkey)
		{
			return ExtensionStateMonitorState.DeviceData.ExtensionState.FindByPkey(aPkey);
		}

		public override object GetSharedProperty(string aPropertyName, bool aIsGlobalToAllTypes)
		{
			return ExtensionStateMonitorState.GetSharedProperty(aPropertyName, aIsGlobalToAllTypes);
		}

		#region Attributes

		/// <summary>
		/// Returns null when the controller is of another type, so callers that dereference it
		/// assume an ExtensionStateMonitorController.
		/// </summary>
		public ExtensionStateMonitorController ExtensionStateMonitorController
		{
			get
			{
				return Controller as ExtensionStateMonitorController;
			}
		}

		/// <summary>
		/// Narrows CardMonitorState by an as-cast; almost every method here dereferences it without
		/// a null check.
		/// </summary>
		public ExtensionStateMonitorState ExtensionStateMonitorState
		{
			get
			{
				return CardMonitorState as ExtensionStateMonitorState;
			}
		}

		public override bool ContainsTimeAlarms { get; set; }


		public override CardMonitorState CardMonitorState
		{
			get { return this.Controller.State as CardMonitorState; }
		}

		#endregion

		#region ACardMonitor overrides

		/// <summary>
		/// Card designs are loaded before the PositionChanged handler is attached because
		/// loadCardDesigns creates PositionProvider when it is still null. base.Initialize runs
		/// after both steps.
		/// </summary>
		public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			customXceedGrid1.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			this.loadCardDesigns();
			this.PositionProvider.PositionChanged += new PositionChangedHandler(PositionProvider_PositionChanged);

			base.Initialize(args, settings);

			// Load up the control properties from State
			this.loadMonitorPropertiesFromState();

			this.SetRealTimeStatusControl(this.customXceedGrid1);

			//setup the event handlers needed
			DockingState.GlobalSharedPropertyChanged += DockingState_GlobalSharedPropertyChanged;
			MonitorTip extensionStateTip = new MonitorTip(customXceedGrid1, m_cardLayout, ExtensionStateMonitorState);
			// Registers the callback that adds this monitor's own items to the shared monitor
			// context menu.
			ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(extensionPositionMenuItem);
			// Re-evaluates timed alarms each time the enterprise node table changes; the handler
			// itself filters for the NodeTime column.
			this.ExtensionStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged += new DataColumnChangeEventHandler(tblEnterpriseConfig_Node_ColumnChanged);
			CccObjectModel.LoadingProfileStarted += CCCObjectModel_LoadedProfile;


		}

		/// <summary>
		/// Detaches every handler that Initialize attached. A handler left attached to a shared or
		/// static source would keep this disposed monitor alive and keep calling it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DockingState.GlobalSharedPropertyChanged -= DockingState_GlobalSharedPropertyChanged;
				ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(this.extensionPositionMenuItem);
				this.ExtensionStateMonitorState.DeviceData.tblEnterpriseConfig_Node.ColumnChanged -= new DataColumnChangeEventHandler(tblEnterpriseConfig_Node_ColumnChanged);
				CccObjectModel.LoadingProfileStarted -= CCCObjectModel_LoadedProfile;

				if (this.components != null)
				{
					this.components.Dispose();
				}

				if (this.m_gridEnumerable != null)
				{
					this.m_gridEnumerable.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Reacts to state keys before passing the event to the base class: MonitorProperties
		/// reloads title and style, DisplayedDevices clears removed cards, and CARDDESIGN rebuilds
		/// the layouts.
		/// </summary>
		protected override void StateStateChanged(object sender, StateChangedEventArgs e)
		{
			
			String key = e.Key;

			switch (key)
			{
				case "MonitorProperties":
					{
						this.loadMonitorPropertiesFromState();
					}
					break;
				case "DisplayedDevices":
					{
						// A DisplayedDevices change is raised with MonitorStateChangedEventArgs,
						// so the cast gives access to the list of removed devices.
						var args = (MonitorStateChangedEventArgs) e;

                        foreach (Guid DeviceGuid in args.DisplayedDevicesRemoved)
                        {

							// The device's last grid position is used to reset its cell colours,
							// so highlighting left by an alarm does not stay on an empty slot.
							Coordinates coords = this.PositionProvider[DeviceGuid];
							
							// The bounds checks skip devices whose stored coordinates fall outside
							// the current rows or cells, for example after the grid was shrunk.
							if (coords.Y >= 0 && coords.Y < customXceedGrid1.DataRows.Count)
							{
								Xceed.Grid.DataRow row = customXceedGrid1.DataRows[coords.Y];

								if (coords.X >= 0 && coords.X < row.Cells.Count)
								{
									Cell currentCell = row.Cells[coords.X];
									currentCell.BackColor = Color.Empty;
									currentCell.ForeColor = Color.Empty;
								}
							}

							// The removed device's own alarm collection is dropped together with
							// its highlighting.
							this.ExtensionStateMonitorState.Alarms.Remove(DeviceGuid);

						}
					}
					break;
				case "CARDDESIGN":
					{
                        // The card layouts are rebuilt through CccObjectModel.Invoke rather than
                        // by a direct call from this handler.
                        jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke(
							new MethodInvoker(this.loadCardDesigns)
						);
					}
					break;
			}

			base.StateStateChanged(sender, e);

		}


		/// <summary>
		/// The base class enumerates the cards through the grid wrapper created in the constructor.
		/// </summary>
		protected override IEnumerable GetDeviceObjects()
		{
			return m_gridEnumerable;
		}


		/// <summary>
		/// Places every displayed device in the grid and then rebuilds layouts and alarms in that
		/// order, so that alarms are bound to cells that already hold their devices.
		/// </summary>
		protected override void SetupListeners()
		{
			IList<Guid> monitoredDevices = MonitorController.MonitorState.GetDisplayedDevices();
			// AddRemoveDevices returns the row count the devices now need for the current column
			// count. The grid only grows here: with 5 columns and 12 devices the result is 3,
			// which replaces a RowCount of 1 but would leave a RowCount of 4 unchanged.
			int newRowCount = this.PositionProvider.AddRemoveDevices(monitoredDevices, this.m_gridLayout.ColumnCount);

			if (newRowCount > m_gridLayout.RowCount)
				m_gridLayout.RowCount = newRowCount;

			this.loadCardDesigns();

            //rebind and refresh all alarms
            this.ResetAlarms();          
        }

		protected override void PropertiesItem_Click(object sender, EventArgs e)
		{
			this.ExtensionStateMonitorController.ShowProperties();
		}

		protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
		{
			this.ClearAllAlarms();
		}

		protected override void PrintGridItem_Click(object sender, EventArgs e)
		{
			this.ExtensionStateMonitorController.Print(customXceedGrid1);
		}


		/// <summary>
		/// Sets the shared context menu on the grid as well, so a right click on a card opens it
		/// and raises Opening.
		/// </summary>
		protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
		{
			base.initContextMenu(aContextMenuStrip);

			this.customXceedGrid1.ContextMenuStrip = aContextMenuStrip;
			aContextMenuStrip.Opening += this.OnContextMenuOpening;
		}

		#endregion

		#region Events

		/// <summary>
		/// Hit-tests the cursor position to choose a menu. A data cell gives the card's device
		/// menu, and any other element gives the monitor menu.
		/// </summary>
		protected void OnContextMenuOpening(object aSender, System.ComponentModel.CancelEventArgs aArgs)
		{
			ContextMenuStrip ms = aSender as ContextMenuStrip;
			if (ms != null)
			{
				// Cursor.Position is in screen coordinates, so it is converted into grid client
				// coordinates before the hit test.
				Point clientPoint = this.customXceedGrid1.PointToClient(Cursor.Position);
				Object firstCell = this.customXceedGrid1.GetVisualGridElementAtPoint(clientPoint);
				ContextFunctionalityProvider contextProvider = ContextFunctionalityProvider.GetInstance();
				if (firstCell is DataCell)
				{
					DataCell dc = (DataCell)firstCell;
					ExtensionStateRow extensionRow = dc.Value as ExtensionStateRow;
					if (extensionRow != null)
					{
						// An extension that has an agent logged in is presented as the Agent
						// device; without one it falls back to the extension itself and its
						// Reporting value.
						if (!extensionRow.IsFKAgentNull())  // Nullable
						{
							contextProvider.FireShowDeviceContextMenuEvent(this, ms, DeviceTypes.Agent, extensionRow.FKAgent, string.Empty, (sbyte) extensionRow.EventState);
						}
						else
						{
							contextProvider.FireShowDeviceContextMenuEvent(this, ms, DeviceTypes.VoiceExtension, extensionRow.Pkey, extensionRow.Reporting, (sbyte) extensionRow.EventState);
						}
					}
					else
						contextProvider.FireShowDeviceContextMenuEvent(this, ms, DeviceTypes.VoiceExtension, Guid.Empty, "", -1);
				}
				else
					// show the monitor menu
					contextProvider.FireShowMonitorContextMenuEvent(this, this.contextMenuStrip);
				
				// The Alarms item is re-enabled or disabled each time the menu opens, because the
				// displayed devices can change between openings.
				this.UpdateAlarmItemState();

				aArgs.Cancel = false;
			}
		}

        /// <summary>
        /// Callback for the shared monitor menu. It returns the grid dimension, sizing and sort
        /// items only when the sender is this monitor, and null for any other monitor.
        /// </summary>
        protected ShowContextMenuEventReturnData? extensionPositionMenuItem(object sender)
        {
			ShowContextMenuEventReturnData? toReturn = null;
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_ExtensionStateByPosition));
			if (sender == this)
			{
				ContextMenuStrip cmenu = new ContextMenuStrip();
				
				cmenu.Items.Add(resources.GetString("GridDimensionitem.Text"),null,this.GridDimensionitem_Click);
                cmenu.Items.Add(resources.GetString("SizeGriditem.Text"), null, this.SizeGriditem_Click);

				var sortGridMenu = new ToolStripMenuItem(resources.GetString("SortGridItem.Text"));
				sortGridMenu.DropDownItems.Add(resources.GetString("SortGridByNameItem.Text"), null, this.SortGridByNameItem_Click);
				sortGridMenu.DropDownItems.Add(resources.GetString("SortGridByStateItem.Text"), null, this.SortGridByStateItem_Click);
				sortGridMenu.DropDownItems.Add(resources.GetString("SortGridByExtensionItem.Text"), null, this.SortGridByExtensionItem_Click);

				cmenu.Items.Add(sortGridMenu);
				toReturn = new ShowContextMenuEventReturnData(cmenu, MenuTypeOrder.eMonitorSpecificPortion);
			}
			return toReturn;

		}

		#endregion

		#region local code

      

        /// <summary>
        /// Builds the grid layout, card layout and position provider and binds them with the data
        /// source to the grid. The first call reads the layout from state, and later calls recreate
        /// the layout from the current counts.
        /// </summary>
        private void loadCardDesigns()
        {
            if (m_gridLayout == null)
            {
                if (this.ExtensionStateMonitorState.GridLayoutProvider != null)
                {
                    // The serialized stream may already have been read, so it is rewound before it
                    // is deserialized.
                    this.ExtensionStateMonitorState.GridLayoutProvider.Position = 0;
                    m_gridLayout = Serializer.Deserialize<GridLayoutProvider>(this.ExtensionStateMonitorState.GridLayoutProvider);
                }
                else
                    m_gridLayout = new GridLayoutProvider(5, 1);
            }
            else
            {
                // On later calls only ColumnCount and RowCount carry over into the fresh provider.
                m_gridLayout = new GridLayoutProvider(m_gridLayout.ColumnCount, m_gridLayout.RowCount);
            }

            m_cardLayout = this.LoadCardLayout<ExtensionStateCardLayoutProvider>();

             // This runs after the card layout is loaded, because refreshFieldVisibility does
             // nothing while m_cardLayout is null.
             refreshFieldVisibility();

             if (this.PositionProvider == null)
            {
                if (this.ExtensionStateMonitorState.GridPositionProvider != null)
                {
                    this.ExtensionStateMonitorState.GridPositionProvider.Position = 0;
                    this.PositionProvider = Serializer.Deserialize<PositionProvider>(this.ExtensionStateMonitorState.GridPositionProvider);
                    // KeyField is set again after deserializing so that positions are always keyed
                    // on the PKey column, as in the freshly built provider.
                    this.PositionProvider.KeyField = "PKey";
                }
                else
                    this.PositionProvider = new PositionProvider("PKey");

            }

            m_cardLayout.UseCardMask = this.ExtensionStateMonitorState.ShowPattern;
            customXceedGrid1.CardLayoutProvider = m_cardLayout;
            customXceedGrid1.GridLayoutProvider = m_gridLayout;

            customXceedGrid1.PositionProvider = this.PositionProvider;

            // The data source is set last, after the layouts and the position provider that place
            // its rows are in place.
            customXceedGrid1.CardDataSource = this.ExtensionStateMonitorState.DeviceData.ExtensionState;

        }



        /// <summary>
        /// Applies the business-view, IM-state and auditor-mode flags to the card layout; a missing
        /// IsInAuditorMode property counts as false.
        /// </summary>
        private void refreshFieldVisibility()
        {
            object tValue = this.MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            bool isInAuditorMode = tValue != null ? Convert.ToBoolean(tValue) : false;

            if (m_cardLayout != null)
            {
                m_cardLayout.SetBusinessViewType(this.ExtensionStateMonitorState.GeneralBusinessViewEnabled,
                                                 this.ExtensionStateMonitorState.ShowIMState,
                                                  isInAuditorMode);
                    //Auditor mode will use ALL fields in non-AB.  As soon as a user changes the auditor mode, it will be reflected here.
            }
        }

		/// <summary>
		/// Copies the title, style sheet, scroll bars and card mask from state onto the grid; it is
		/// called from Initialize and on every MonitorProperties change.
		/// </summary>
		private void loadMonitorPropertiesFromState()
		{
			//Set the title of the controlbox to the state's Title member. if not set, set set state member to the controlbox title
			if (this.ExtensionStateMonitorState.Title != String.Empty)
				this.Text = this.ExtensionStateMonitorState.Title;
			else
				this.ExtensionStateMonitorState.Title = this.Text;

			if (this.ExtensionStateMonitorState.GridStyle != null)
			{
				// Rewound for the same reason as the layout streams before StyleSheet.Load reads
				// it.
				this.ExtensionStateMonitorState.GridStyle.Position = 0;
				m_gridStyle = StyleSheet.Load(this.ExtensionStateMonitorState.GridStyle);
			}
			else
			{
				// create a default stylesheet to use
				m_gridStyle = new StyleSheet();
				m_gridStyle.Grid.Font = new Font("Tahoma", 8);
            }

			customXceedGrid1.ApplyStyleSheet(m_gridStyle);

			//Set other properties
			customXceedGrid1.ScrollBars = this.ExtensionStateMonitorState.GridScrollBars;

			if(m_cardLayout!=null)
				m_cardLayout.UseCardMask = this.ExtensionStateMonitorState.ShowPattern;

            refreshFieldVisibility();
        }

		/// <summary>
		/// Handler for CccObjectModel.LoadingProfileStarted. It evaluates every alarm, running
		/// global alarms against each non-empty cell and device-specific alarms on their own.
		/// </summary>
		private void CCCObjectModel_LoadedProfile(Object sender, EventArgs e)
		{
			foreach (object sKey in MonitorController.MonitorState.Alarms.Keys)
			{
				AlarmCollection tAC = (AlarmCollection)MonitorController.MonitorState.Alarms[sKey];
				foreach (Alarm tAlarm in tAC)
				{
					// A Guid.Empty key has no single device, so its alarms are checked against
					// every non-empty cell in every row.
					if (sKey.Equals(Guid.Empty))
					{
						foreach (Xceed.Grid.DataRow dr in this.customXceedGrid1.DataRows)
						{
							for (int j = 0; j < this.customXceedGrid1.Columns.Count; j++)
							{
								if (dr.Cells[j].Value != null)
								{
									System.Data.DataRow rowValue = dr.Cells[j].Value as System.Data.DataRow;
									tAlarm.EvaluateAndPerform(rowValue, dr.Cells[j], false);
								}

							}
						}
					}
					else
						tAlarm.EvaluateAndPerform(false);
				}
			}
		}

		/// <summary>
		/// The Alarms menu item is only usable when at least one device is displayed.
		/// </summary>
		private void UpdateAlarmItemState()
		{
			ToolStripItem tMenuStripItem = GetMenuStripItemByText();
			if (tMenuStripItem != null) tMenuStripItem.Enabled = this.ExtensionStateMonitorController.MonitorState.GetDisplayedDevices().Any();
		}

		private ToolStripItem GetMenuStripItemByText()
		{
			// The item is matched by its text, so a menu entry whose text equals AlarmsItem.Text
			// is the one enabled or disabled.
			return contextMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault(item => item.Text.Equals(AlarmsItem.Text));
		}

		/// <summary>
		/// Undoes alarm actions on the grid. When the global key exists only the global collection
		/// is undone, cell by cell; otherwise the actions of each device-specific collection are
		/// undone.
		/// </summary>
		private void ClearAllAlarms()
		{
			//a Guid.Empty key holds the alarms that apply to all devices
			if (this.ExtensionStateMonitorState.Alarms.Contains(Guid.Empty))
			{
				AlarmCollection tAC = (AlarmCollection)this.ExtensionStateMonitorState.Alarms[Guid.Empty];
				foreach (CellRow dr in customXceedGrid1.DataRows)
				{
					foreach (Cell c in dr.Cells)
					{
						foreach (Alarm tAlarm in tAC)
						{
							tAlarm.UnperformActions(c);
						}
					}
				}
			}
			else
			{
				//undo the actions of every device specific alarm
				foreach (DictionaryEntry de in this.ExtensionStateMonitorState.Alarms)
				{
					AlarmCollection tAC = (AlarmCollection)de.Value;
					foreach (Alarm tAlarm in tAC)
					{
						tAlarm.UnperformActions();
					}
				}
			}
		}

		/// <summary>
		/// Clears the highlighting, then re-initializes every alarm with the context it needs
		/// (monitor, parent form, variable mappings, grid and position provider) and re-evaluates
		/// it, unless a profile is loading.
		/// </summary>
		private void ResetAlarms()
		{
			//this call removes all the highlighting from the grid and removes unsaved object references
			ClearAllAlarms();

			// GetControl returns the monitor's host, and the cast assumes it is a Form; the same
			// form is both bring-to-front target and notification owner.
			Form parent = (Form)GetControl();
			foreach (object sKey in MonitorController.MonitorState.Alarms.Keys)
			{
				AlarmCollection tAC = (AlarmCollection)MonitorController.MonitorState.Alarms[sKey];
				foreach (Alarm tAlarm in tAC)
				{
					Hashtable hash = new Hashtable();
					hash["bringToFrontMonitor"] = this;
					hash["bringToFrontTarget"] = parent;						//the parent control of the Monitor.
					hash["notificationOwner"] = parent;						//the parent control of the Monitor.
					hash["notificationVariables"] = new VariableValueMappings(this.ExtensionStateMonitorState.DeviceData);
					hash["XceedCardGridControl"] = this.customXceedGrid1;
					hash["XceedCardPositionProvider"] = this.PositionProvider;
					// Each alarm is bound to the ExtensionState row found by its key, plus a
					// callback that reads property values.
					tAlarm.Initialize(this.ExtensionStateMonitorState.DeviceData.ExtensionState.FindByPkey((Guid)sKey), hash, GetPropertyValue);

					if (!CccObjectModel.IsLoadingProfile)
					{
						//if the rtmonitor id is specific to all devices, go through the existing rows and highlight based on criteria
						if (sKey.Equals(Guid.Empty))
						{
							foreach (Xceed.Grid.DataRow dr in this.customXceedGrid1.DataRows)
							{
								for (int j = 0; j < this.customXceedGrid1.Columns.Count; j++)
								{
									if (dr.Cells[j].Value != null)
									{
										System.Data.DataRow rowValue = dr.Cells[j].Value as System.Data.DataRow;
										tAlarm.EvaluateAndPerform(rowValue, dr.Cells[j], false);
									}

								}
							}
						}
						else
							tAlarm.EvaluateAndPerform(false);
					}
				}
			}
		}

		#endregion

		#region Grid Events

		/// <summary>
		/// Opens device selection. The displayed-device changes come back through state events and
		/// SetupListeners.
		/// </summary>
		private void AddRemoveitem_Click(object sender, EventArgs e)
		{
            MonitorController.ShowDeviceSelection();

        }


		/// <summary>
		/// Derives card sizes that fit the current grid area for the current column and row counts,
		/// then stores the card layout in state and marks it dirty so it is persisted.
		/// </summary>
		private void SizeGriditem_Click(object sender, EventArgs e)
		{
			Size newSize = this.customXceedGrid1.Size;

            m_cardLayout.SetIdealSize(newSize, m_gridLayout.ColumnCount, m_gridLayout.RowCount);

            this.ExtensionStateMonitorState.CardLayoutProvider = this.m_cardLayout;

			this.ExtensionStateMonitorState.MakeStateDirty();

        }


        /// <summary>
        /// Lets the user change the grid dimensions, warns when positioned devices would fall
        /// outside the new bounds, and removes those devices if the user agrees.
        /// </summary>
        private void GridDimensionitem_Click(object sender, EventArgs e)
		{
            Form_GridDimensions dim = new Form_GridDimensions {Rows = m_gridLayout.RowCount, Columns = m_gridLayout.ColumnCount};
            DialogResult result = dim.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				bool setDimensions = true;

                // Positions are zero based, so a device is lost when X > Columns - 1 or Y > Rows -
                // 1. Shrinking to 4 columns and 2 rows loses a device at (4,0) and one at (1,2),
                // but keeps one at (3,1).
                var devicesLostByShrinkage = PositionProvider.GetItemKeys().Cast<Guid>().Select(key => new { key, itemCoord = PositionProvider[key] }).Where(a => a.itemCoord.X > dim.Columns - 1 || a.itemCoord.Y > dim.Rows - 1).Select(a => a.key).ToList();
	
		
				if (devicesLostByShrinkage.Count > 0)
				{
					// Answering No cancels the whole change: neither the dimensions nor the device
					// list are touched.
					setDimensions = MessageBox.Show(m_rm.GetString("ExtensionsOutsideGridMessage"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
				}

				if (setDimensions)
				{
					this.m_gridLayout.ColumnCount = dim.Columns;
					this.m_gridLayout.RowCount = dim.Rows;
					// The new dimensions are saved to state before any device is removed, so the
					// removals act on the resized layout.
					this.ExtensionStateMonitorState.GridLayoutProvider = Serializer.Serialize<GridLayoutProvider>(this.m_gridLayout);
					
					if (devicesLostByShrinkage.Count>0)
					{
						// tell the controller to remove the devices from the new list
						this.MonitorController.RemoveDevices(devicesLostByShrinkage);

					}
					this.ExtensionStateMonitorState.MakeStateDirty();

				}

			}
			// ShowDialog does not dispose the dialog, so it is disposed here on every path.
			dim.Dispose();
		}

		#endregion

        #region Grid Position Provider Events

        /// <summary>
        /// Every card move re-serializes the whole position provider into state and marks it dirty,
        /// so the saved layout matches the screen.
        /// </summary>
        private void PositionProvider_PositionChanged(Object key, Coordinates oldCoordinates, Coordinates newCoordinates)
        {
            this.ExtensionStateMonitorState.GridPositionProvider = Serializer.Serialize< IPositionProvider >(this.PositionProvider);
			this.ExtensionStateMonitorState.MakeStateDirty();
		}

		#endregion
		#region Grid Events

		/// <summary>
		/// Runs when a card shows new data. It updates the list of devices for timed re-evaluation,
		/// then evaluates alarms for that card unless a profile is loading. Rows that are detached
		/// or deleted are ignored.
		/// </summary>
		private void customXceedGrid1_CellContentChanged(Object key, Cell cell, Coordinates coord)
		{
			ExtensionStateRow extensionRow = cell.Value as ExtensionStateRow;
			if (extensionRow != null && extensionRow.RowState != DataRowState.Detached && extensionRow.RowState != DataRowState.Deleted)
			{
				// States 0 and 1 drop the device from the timed list; any other state adds it
				// once.
				if (extensionRow.EventState == 1 || extensionRow.EventState == 0)
					this.m_validAlarmDeviceList.Remove(extensionRow.Pkey);
				else if (!this.m_validAlarmDeviceList.Contains(extensionRow.Pkey))
					this.m_validAlarmDeviceList.Add(extensionRow.Pkey);

				if (!CccObjectModel.IsLoadingProfile)
				{
					//if the rtmonitor id is specific to all devices, go through the existing rows and highlight based on criteria
					if (this.ExtensionStateMonitorState.Alarms.Contains(Guid.Empty))
					{
						AlarmCollection tAC = (AlarmCollection)this.ExtensionStateMonitorState.Alarms[Guid.Empty];

                        bool alarmAlreadyFired = false;
                        // The row is imported into a new table so that its EventState can be
                        // remapped without changing the live row shown in the grid.
                        ExtensionStateDataTable fakeDataRow = new ExtensionStateDataTable();
                        fakeDataRow.ImportRow(cell.Value as System.Data.DataRow);
                        ExtensionStateRow fakeRow = (ExtensionStateRow)fakeDataRow.Rows[0];

                        // The copy's EventState is translated through a fixed table before the
                        // global alarms see it. For example 2 becomes 62 and 0 becomes 60, 17
                        // stays 17, and any value not listed is left unchanged.
                        switch(fakeRow.EventState)
                        {
                            case 2: //enterprise transition:
                                fakeRow.EventState = 62;
                                break;
                            case 15: //emailreadytosndatdis:
                                fakeRow.EventState = 70;
                                break;
                            case 9: //emailatdisable:
                                fakeRow.EventState = 67;
                                break;
                            case 16: //emailbackatdis:
                                fakeRow.EventState = 71;
                                break;
                            case 6: //voicebackatdis:
                                fakeRow.EventState = 64;
                                break;
                            case 8: //emailatnews:
                                fakeRow.EventState = 66;
                                break;
                            case 1: //occupy_trans:
                                fakeRow.EventState = 61;
                                break;
                            case 14: //email_premium_ts_dis_event:
                                fakeRow.EventState = 69;
                                break;
                            case 12: //premium_ts_dis_event:
                                fakeRow.EventState = 68;
                                break;
                            case 5: //voicereadytodisable:
                                fakeRow.EventState = 63;
                                break;
                            case 3: //DBCascade:
                                fakeRow.EventState = 72;
                                break;
                            case 4: //DBCreateTask:
                                fakeRow.EventState = 73;
                                break;
                            case 7: //voiceatdisable:
                                fakeRow.EventState = 65;
                                break;
                            case 0: //empty:
                                fakeRow.EventState = 60;
                                break;
                            case 17: //keep:
                                fakeRow.EventState = 17;
                                break;
                        }
						// The last argument is true only until one alarm in the collection reports
						// that it fired; every later alarm is evaluated with false.
						foreach (Alarm tAlarm in tAC)
						{
                            var didTheAlarmFire = tAlarm.EvaluateAndPerform(fakeRow, cell, !alarmAlreadyFired);
                            if (!alarmAlreadyFired)
                                alarmAlreadyFired = didTheAlarmFire;
						}
					}
					else if (this.ExtensionStateMonitorState.Alarms.Contains(key))
					{
						AlarmCollection tAC = (AlarmCollection)this.ExtensionStateMonitorState.Alarms[key];

                        bool alarmAlreadyFired = false;
						foreach (Alarm tAlarm in tAC)
						{
                            var didTheAlarmFire = tAlarm.EvaluateAndPerform(!alarmAlreadyFired);
                            if (!alarmAlreadyFired)
                                alarmAlreadyFired = didTheAlarmFire;
						}
					}

				}
			}

		}

		/// <summary>
		/// On a double click over a card's IM state image it raises a device double-click. It
		/// prefers the agent's employee, then the extension's single employee member, and otherwise
		/// the extension itself.
		/// </summary>
		private void customXceedGrid1_MouseDoubleClick(Object sender, MouseEventArgs e)
		{
			// prepare to process click
			Point zeroedClickPoint = e.Location;

			// hit test to get the grid element associated with the position. could be anything but is only wired for agents
			Object firstCell = customXceedGrid1.GetVisualGridElementAtPoint(zeroedClickPoint);
			DataCell dc = firstCell as DataCell;
			if (dc != null)
			{
				// offset the click location into the grid element's coordinate space to compare specifically against the state image field.
				zeroedClickPoint.Offset(-dc.Bounds.X, -dc.Bounds.Y);

				ExtensionStateRow extensionRow = dc.Value as ExtensionStateRow;
				if (extensionRow != null)
				{
					Int16 eventState = Convert.ToInt16(extensionRow["EventState"]);
					// The fields shown depend on the event state, so only fields of the card's
					// current layout are hit-tested.
					CardField[] fields = this.m_cardLayout.GetFields(eventState);
					foreach (CardField cf in fields)
					{
						if (cf.PaintImage && cf is IMStateImageField)
						{
							IMStateImageField imFieldOfInterest = cf as IMStateImageField;
							if (imFieldOfInterest.Position.Contains(zeroedClickPoint))
							{
								// A null or empty FKAgent, or an agent without an employee, falls
								// through to the extension lookup below.
								if (!extensionRow.IsFKAgentNull() && extensionRow.FKAgent != Guid.Empty)
								{
									tblConfig_AgentRow row = ExtensionStateMonitorState.DeviceData.tblConfig_Agent.FindByPkey(extensionRow.FKAgent);
									if (row != null && !row.IsFKEmployeeNull())
									{
										ContextFunctionalityProvider.GetInstance().FireDeviceDoubleClickEvent(this, DeviceTypes.Employee, row.FKEmployee, extensionRow.Reporting, e.Button);
										break;
									}

								}

								//if no agent employee is found, use the extension employee
								tblConfig_ExtensionRow extensionConfigRow = ExtensionStateMonitorState.DeviceData.tblConfig_Extension.FindByPkey(extensionRow.Pkey);
								tblConfig_EmployeeExtensionMembersRow[] empRows = extensionConfigRow.GettblConfig_EmployeeExtensionMembersRows();
								// The extension's employee is used only when exactly one employee
								// member exists; zero or several members fall back to the
								// extension.
								if (empRows != null && empRows.Length == 1)
								{
									ContextFunctionalityProvider.GetInstance().FireDeviceDoubleClickEvent(this, DeviceTypes.Employee, empRows[0].FKEmployee, extensionRow.Reporting, e.Button);
									break;
								}
								ContextFunctionalityProvider.GetInstance().FireDeviceDoubleClickEvent(this, DeviceTypes.VoiceExtension, extensionRow.Pkey, extensionRow.Reporting, e.Button);


								// Each break ends the field loop, so one double click raises at
								// most one event.
								break;
							}
						}
					}
				}
			}
		}

		private void SortGridByNameItem_Click(object sender, EventArgs e)
		{
			// The comparer receives a comma-separated list of sort columns, with a table-qualified
			// first name ahead of the extension name and Pkey last, so that equal names still get
			// a fixed order.
			this.customXceedGrid1.SortData(new StateItemComparer(
				string.Format("{0}.{1},{2},{3}", this.ExtensionStateMonitorState.DeviceData.AgentShift.TableName, this.ExtensionStateMonitorState.DeviceData.AgentShift.FirstNameColumn.ColumnName, this.ExtensionStateMonitorState.DeviceData.ExtensionState.NameColumn.ColumnName, this.ExtensionStateMonitorState.DeviceData.ExtensionState.PkeyColumn.ColumnName)));
			// Sorting moves devices to other cells, so alarms are reset to match the new
			// positions.
			this.ResetAlarms();
		}
		private void SortGridByStateItem_Click(object sender, EventArgs e)
		{
			// Sorts by event state, then by the start time of that state, with Pkey breaking ties.
			this.customXceedGrid1.SortData(new StateItemComparer(
				string.Format("{0},{1},{2}", this.ExtensionStateMonitorState.DeviceData.ExtensionState.EventStateColumn.ColumnName, this.ExtensionStateMonitorState.DeviceData.ExtensionState.EventStartedAtColumn.ColumnName, this.ExtensionStateMonitorState.DeviceData.ExtensionState.PkeyColumn.ColumnName)));
			this.ResetAlarms();
		}
		private void SortGridByExtensionItem_Click(object sender, EventArgs e)
		{
			// Sorts by the Reporting value with Pkey as the tie-breaker.
			this.customXceedGrid1.SortData(new StateItemComparer(
				string.Format("{0},{1}", this.ExtensionStateMonitorState.DeviceData.ExtensionState.ReportingColumn.ColumnName, this.ExtensionStateMonitorState.DeviceData.ExtensionState.PkeyColumn.ColumnName)));
			this.ResetAlarms();
		}
        #endregion

        #region Event Handlers

 		/// <summary>
 		/// Handles shared properties that affect every monitor: card design, auditor mode, and the
 		/// hour, time and day formats.
 		/// </summary>
 		private void DockingState_GlobalSharedPropertyChanged(SharedPropertyChangedEventArgs e)
		{
			String name = e.Name;
			switch (name)
			{
				case "CARDDESIGN":
					{
						// In global design mode the card design comes from the shared design table
						// by CardDesignID; a missing row or empty DesignData gives the default
						// layout.
						if (this.ExtensionStateMonitorState.SelectedCardDesignMode == CardMonitorState.CardDesignMode.Global)
						{
							DSMonitorCardDesign all = (DSMonitorCardDesign) DockingState.GetGlobalProperty("CARDDESIGN");
							DSMonitorCardDesign.tblMonitorCardDesignsRow desp_cardrow = all.tblMonitorCardDesigns.FindByPkey(this.ExtensionStateMonitorState.CardDesignID);
							ExtensionStateCardLayoutProvider cardLayout = ExtensionStateCardLayoutProvider.Default();
							if (desp_cardrow != null && desp_cardrow.DesignData != String.Empty)
							{
								cardLayout = ExtensionStateCardLayoutProvider.CreateFrom(desp_cardrow.DesignData);
							}

							this.ExtensionStateMonitorState.CardLayoutProvider = cardLayout;
						}
						// Layouts are rebuilt in both design modes, so a monitor in its own mode
						// still refreshes its bindings.
						this.loadCardDesigns();
					}
					break;
                case "IsInAuditorMode":
                    {
                        refreshFieldVisibility();
                    }
                    break;
                case "PFHourFormat":
                    // The format changes only alter how cards are drawn, so the control and its
                    // children are repainted.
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

		/// <summary>
		/// Re-evaluates alarms for the devices in m_validAlarmDeviceList each time the enterprise
		/// node's NodeTime column changes, skipping devices positioned outside the grid and rows
		/// that are detached or deleted.
		/// </summary>
		private void tblEnterpriseConfig_Node_ColumnChanged(Object sender, DataColumnChangeEventArgs e)
		{

			//only deal with these events after the profile is loaded.

			if (!CccObjectModel.IsLoadingProfile)
			{
				try
				{

					if (e.Column.ColumnName == "NodeTime")
					{
						foreach (Guid tKey in this.m_validAlarmDeviceList)
						{
							Coordinates coords = this.PositionProvider[tKey];
							// Stored positions can fall outside the grid, for example after a
							// shrink, so both coordinates are checked against the current rows and
							// columns.
							if (coords.Y >= 0 && coords.Y < customXceedGrid1.DataRows.Count && coords.X >= 0 && coords.X < customXceedGrid1.Columns.Count)
							{
								Xceed.Grid.DataRow dr = customXceedGrid1.DataRows[coords.Y];
								Cell currentCell = dr.Cells[coords.X];
								if (currentCell.Value != null)
								{

									ExtensionStateRow rowValue = currentCell.Value as ExtensionStateRow;
									if (rowValue != null && rowValue.RowState != DataRowState.Detached && rowValue.RowState != DataRowState.Deleted)
									{
										//if the rtmonitor id is specific to all devices, go through the existing rows and highlight based on criteria
										if (this.ExtensionStateMonitorState.Alarms.Contains(Guid.Empty))
										{
											AlarmCollection tAC = (AlarmCollection)this.ExtensionStateMonitorState.Alarms[Guid.Empty];
                                            bool alarmAlreadyFired = false;
											foreach (Alarm tAlarm in tAC)
											{
                                                var didTheAlarmFire = tAlarm.EvaluateAndPerform(rowValue, currentCell, !alarmAlreadyFired);
                                                if (!alarmAlreadyFired)
                                                    alarmAlreadyFired = didTheAlarmFire;
											}
										}
										else if (this.ExtensionStateMonitorState.Alarms.Contains(rowValue.Pkey))
										{
											AlarmCollection tAC = (AlarmCollection)this.ExtensionStateMonitorState.Alarms[rowValue.Pkey];
                                            bool alarmAlreadyFired = false;
											foreach (Alarm tAlarm in tAC)
											{
                                                var didTheAlarmFire = tAlarm.EvaluateAndPerform(!alarmAlreadyFired);
                                                if (!alarmAlreadyFired)
                                                    alarmAlreadyFired = didTheAlarmFire;
											}
										}
									}
								}
							}
						}
					}
				}
				catch (NullReferenceException)
				{
					//the node can be added to the state, but the enterprise node still does not exist or exists but does not have any data.
				}
			}
		}

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Monitor_ExtensionStateByPosition));
            this.customXceedGrid1 = new jaltaRen.WinForms.CustomControls.CustomXceedGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.ClearAlarmsitem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.AddRemoveitem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.SizeGriditem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.GridDimensionitem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.SortGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.SortGridByNameItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.SortGridByStateItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.SortGridByExtensionItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.AlarmsItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.PropertiesItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.PrintGridItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.customXceedGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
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
            this.customXceedGrid1.RowSelectorPane.Visible = false;
            this.customXceedGrid1.RowSelectorPane.Width = ((int)(resources.GetObject("customXceedGrid1.RowSelectorPane.Width")));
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
            this.columnManagerRow1.Visible = false;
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
            this.ClearAlarmsitem,
            this.AddRemoveitem,
            this.SizeGriditem,
            this.GridDimensionitem,
            this.SortGridItem,
            this.AlarmsItem,
            this.PropertiesItem,
            this.PrintGridItem});
            this.parentBarItem1.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("parentBarItem1.PaintStyle")));
            this.parentBarItem1.ParentStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItemStyle)(resources.GetObject("parentBarItem1.ParentStyle")));
            this.parentBarItem1.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices1"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices2"))),
            ((int)(resources.GetObject("parentBarItem1.SeparatorIndices3")))});
            this.parentBarItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("parentBarItem1.Shortcut")));
            this.parentBarItem1.ShortcutText = resources.GetString("parentBarItem1.ShortcutText");
            this.parentBarItem1.Text = resources.GetString("parentBarItem1.Text");
            this.parentBarItem1.Tooltip = resources.GetString("parentBarItem1.Tooltip");
            this.parentBarItem1.UsePartialMenus = ((bool)(resources.GetObject("parentBarItem1.UsePartialMenus")));
            this.parentBarItem1.Visible = ((bool)(resources.GetObject("parentBarItem1.Visible")));
            // 
            // ClearAlarmsitem
            // 
            this.ClearAlarmsitem.CategoryIndex = 0;
            this.ClearAlarmsitem.Enabled = ((bool)(resources.GetObject("ClearAlarmsitem.Enabled")));
            this.ClearAlarmsitem.ID = "Clear Alarms";
            this.ClearAlarmsitem.ImageIndex = ((int)(resources.GetObject("ClearAlarmsitem.ImageIndex")));
            this.ClearAlarmsitem.IsRecentlyUsedItem = ((bool)(resources.GetObject("ClearAlarmsitem.IsRecentlyUsedItem")));
            this.ClearAlarmsitem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("ClearAlarmsitem.PaintStyle")));
            this.ClearAlarmsitem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ClearAlarmsitem.Shortcut")));
            this.ClearAlarmsitem.ShortcutText = resources.GetString("ClearAlarmsitem.ShortcutText");
            this.ClearAlarmsitem.Text = resources.GetString("ClearAlarmsitem.Text");
            this.ClearAlarmsitem.Tooltip = resources.GetString("ClearAlarmsitem.Tooltip");
            this.ClearAlarmsitem.Visible = ((bool)(resources.GetObject("ClearAlarmsitem.Visible")));
            // 
            // AddRemoveitem
            // 
            this.AddRemoveitem.CategoryIndex = 0;
            this.AddRemoveitem.Enabled = ((bool)(resources.GetObject("AddRemoveitem.Enabled")));
            this.AddRemoveitem.ID = "Add/Remove Device IDs";
            this.AddRemoveitem.ImageIndex = ((int)(resources.GetObject("AddRemoveitem.ImageIndex")));
            this.AddRemoveitem.IsRecentlyUsedItem = ((bool)(resources.GetObject("AddRemoveitem.IsRecentlyUsedItem")));
            this.AddRemoveitem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("AddRemoveitem.PaintStyle")));
            this.AddRemoveitem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("AddRemoveitem.Shortcut")));
            this.AddRemoveitem.ShortcutText = resources.GetString("AddRemoveitem.ShortcutText");
            this.AddRemoveitem.Text = resources.GetString("AddRemoveitem.Text");
            this.AddRemoveitem.Tooltip = resources.GetString("AddRemoveitem.Tooltip");
            this.AddRemoveitem.Visible = ((bool)(resources.GetObject("AddRemoveitem.Visible")));
            this.AddRemoveitem.Click += new System.EventHandler(this.AddRemoveitem_Click);
            // 
            // SizeGriditem
            // 
            this.SizeGriditem.CategoryIndex = 0;
            this.SizeGriditem.Enabled = ((bool)(resources.GetObject("SizeGriditem.Enabled")));
            this.SizeGriditem.ID = "Size Grid to Frame";
            this.SizeGriditem.ImageIndex = ((int)(resources.GetObject("SizeGriditem.ImageIndex")));
            this.SizeGriditem.IsRecentlyUsedItem = ((bool)(resources.GetObject("SizeGriditem.IsRecentlyUsedItem")));
            this.SizeGriditem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("SizeGriditem.PaintStyle")));
            this.SizeGriditem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SizeGriditem.Shortcut")));
            this.SizeGriditem.ShortcutText = resources.GetString("SizeGriditem.ShortcutText");
            this.SizeGriditem.Text = resources.GetString("SizeGriditem.Text");
            this.SizeGriditem.Tooltip = resources.GetString("SizeGriditem.Tooltip");
            this.SizeGriditem.Visible = ((bool)(resources.GetObject("SizeGriditem.Visible")));
            this.SizeGriditem.Click += new System.EventHandler(this.SizeGriditem_Click);
            // 
            // GridDimensionitem
            // 
            this.GridDimensionitem.CategoryIndex = 0;
            this.GridDimensionitem.Enabled = ((bool)(resources.GetObject("GridDimensionitem.Enabled")));
            this.GridDimensionitem.ID = "Set Grid Dimensions";
            this.GridDimensionitem.ImageIndex = ((int)(resources.GetObject("GridDimensionitem.ImageIndex")));
            this.GridDimensionitem.IsRecentlyUsedItem = ((bool)(resources.GetObject("GridDimensionitem.IsRecentlyUsedItem")));
            this.GridDimensionitem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("GridDimensionitem.PaintStyle")));
            this.GridDimensionitem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("GridDimensionitem.Shortcut")));
            this.GridDimensionitem.ShortcutText = resources.GetString("GridDimensionitem.ShortcutText");
            this.GridDimensionitem.Text = resources.GetString("GridDimensionitem.Text");
            this.GridDimensionitem.Tooltip = resources.GetString("GridDimensionitem.Tooltip");
            this.GridDimensionitem.Visible = ((bool)(resources.GetObject("GridDimensionitem.Visible")));
            this.GridDimensionitem.Click += new System.EventHandler(this.GridDimensionitem_Click);
            // 
            // SortGridItem
            // 
            this.SortGridItem.CategoryIndex = 0;
            this.SortGridItem.CloseOnClick = ((bool)(resources.GetObject("SortGridItem.CloseOnClick")));
            this.SortGridItem.Enabled = ((bool)(resources.GetObject("SortGridItem.Enabled")));
            this.SortGridItem.ID = "SortGridItem";
            this.SortGridItem.ImageIndex = ((int)(resources.GetObject("SortGridItem.ImageIndex")));
            this.SortGridItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("SortGridItem.IsRecentlyUsedItem")));
            this.SortGridItem.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.SortGridByNameItem,
            this.SortGridByStateItem,
            this.SortGridByExtensionItem});
            this.SortGridItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("SortGridItem.PaintStyle")));
            this.SortGridItem.ParentStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItemStyle)(resources.GetObject("SortGridItem.ParentStyle")));
            this.SortGridItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SortGridItem.Shortcut")));
            this.SortGridItem.ShortcutText = resources.GetString("SortGridItem.ShortcutText");
            this.SortGridItem.Text = resources.GetString("SortGridItem.Text");
            this.SortGridItem.Tooltip = resources.GetString("SortGridItem.Tooltip");
            this.SortGridItem.UsePartialMenus = ((bool)(resources.GetObject("SortGridItem.UsePartialMenus")));
            this.SortGridItem.Visible = ((bool)(resources.GetObject("SortGridItem.Visible")));
            // 
            // SortGridByNameItem
            // 
            this.SortGridByNameItem.CategoryIndex = 0;
            this.SortGridByNameItem.Enabled = ((bool)(resources.GetObject("SortGridByNameItem.Enabled")));
            this.SortGridByNameItem.ID = "SortGridByNameItem";
            this.SortGridByNameItem.ImageIndex = ((int)(resources.GetObject("SortGridByNameItem.ImageIndex")));
            this.SortGridByNameItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("SortGridByNameItem.IsRecentlyUsedItem")));
            this.SortGridByNameItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("SortGridByNameItem.PaintStyle")));
            this.SortGridByNameItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SortGridByNameItem.Shortcut")));
            this.SortGridByNameItem.ShortcutText = resources.GetString("SortGridByNameItem.ShortcutText");
            this.SortGridByNameItem.Text = resources.GetString("SortGridByNameItem.Text");
            this.SortGridByNameItem.Tooltip = resources.GetString("SortGridByNameItem.Tooltip");
            this.SortGridByNameItem.Visible = ((bool)(resources.GetObject("SortGridByNameItem.Visible")));
            this.SortGridByNameItem.Click += new System.EventHandler(this.SortGridByNameItem_Click);
            // 
            // SortGridByStateItem
            // 
            this.SortGridByStateItem.CategoryIndex = 0;
            this.SortGridByStateItem.Enabled = ((bool)(resources.GetObject("SortGridByStateItem.Enabled")));
            this.SortGridByStateItem.ID = "SortGridByStateItem";
            this.SortGridByStateItem.ImageIndex = ((int)(resources.GetObject("SortGridByStateItem.ImageIndex")));
            this.SortGridByStateItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("SortGridByStateItem.IsRecentlyUsedItem")));
            this.SortGridByStateItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("SortGridByStateItem.PaintStyle")));
            this.SortGridByStateItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SortGridByStateItem.Shortcut")));
            this.SortGridByStateItem.ShortcutText = resources.GetString("SortGridByStateItem.ShortcutText");
            this.SortGridByStateItem.Text = resources.GetString("SortGridByStateItem.Text");
            this.SortGridByStateItem.Tooltip = resources.GetString("SortGridByStateItem.Tooltip");
            this.SortGridByStateItem.Visible = ((bool)(resources.GetObject("SortGridByStateItem.Visible")));
            this.SortGridByStateItem.Click += new System.EventHandler(this.SortGridByStateItem_Click);
            // 
            // SortGridByExtensionItem
            // 
            this.SortGridByExtensionItem.CategoryIndex = 0;
            this.SortGridByExtensionItem.Enabled = ((bool)(resources.GetObject("SortGridByExtensionItem.Enabled")));
            this.SortGridByExtensionItem.ID = "SortGridByExtensionItem";
            this.SortGridByExtensionItem.ImageIndex = ((int)(resources.GetObject("SortGridByExtensionItem.ImageIndex")));
            this.SortGridByExtensionItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("SortGridByExtensionItem.IsRecentlyUsedItem")));
            this.SortGridByExtensionItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("SortGridByExtensionItem.PaintStyle")));
            this.SortGridByExtensionItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SortGridByExtensionItem.Shortcut")));
            this.SortGridByExtensionItem.ShortcutText = resources.GetString("SortGridByExtensionItem.ShortcutText");
            this.SortGridByExtensionItem.Text = resources.GetString("SortGridByExtensionItem.Text");
            this.SortGridByExtensionItem.Tooltip = resources.GetString("SortGridByExtensionItem.Tooltip");
            this.SortGridByExtensionItem.Visible = ((bool)(resources.GetObject("SortGridByExtensionItem.Visible")));
            this.SortGridByExtensionItem.Click += new System.EventHandler(this.SortGridByExtensionItem_Click);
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
            // PropertiesItem
            // 
            this.PropertiesItem.CategoryIndex = 0;
            this.PropertiesItem.Enabled = ((bool)(resources.GetObject("PropertiesItem.Enabled")));
            this.PropertiesItem.ID = "Properties";
            this.PropertiesItem.ImageIndex = ((int)(resources.GetObject("PropertiesItem.ImageIndex")));
            this.PropertiesItem.IsRecentlyUsedItem = ((bool)(resources.GetObject("PropertiesItem.IsRecentlyUsedItem")));
            this.PropertiesItem.PaintStyle = ((Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle)(resources.GetObject("PropertiesItem.PaintStyle")));
            this.PropertiesItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("PropertiesItem.Shortcut")));
            this.PropertiesItem.ShortcutText = resources.GetString("PropertiesItem.ShortcutText");
            this.PropertiesItem.Text = resources.GetString("PropertiesItem.Text");
            this.PropertiesItem.Tooltip = resources.GetString("PropertiesItem.Tooltip");
            this.PropertiesItem.Visible = ((bool)(resources.GetObject("PropertiesItem.Visible")));
            this.PropertiesItem.Click += new System.EventHandler(this.PropertiesItem_Click);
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
            // Monitor_ExtensionStateByPosition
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
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "Monitor_ExtensionStateByPosition";
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Controls.SetChildIndex(this.infoDisplayControl, 0);
            this.Controls.SetChildIndex(this.customXceedGrid1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.customXceedGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}

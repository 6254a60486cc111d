/*
 * Shows a six-hour timebar view of shifts, breaks and jobs for the monitor's displayed employees,
 * and colors or notifies through alarms when an employee is out of adherence. Initialize hooks the
 * state's time and adherence-row events before the base loads alarms, and SetupListeners then
 * filters the view to the displayed devices and initializes the stored alarms. Alarms live in the
 * monitor state's Alarms dictionary, keyed by employee ID for per-device alarms or by Guid.Empty
 * for monitor-wide alarms; whenever the Guid.Empty key is present, the evaluate, unperform and
 * row-change paths use only those monitor-wide alarms, run against each displayed employee's
 * adherence row. The alarm dialog rebuilds that dictionary, and row changes, profile loads,
 * mapping resets and device changes re-run evaluation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Application.Data.Configuration;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.CCS.Client.TimebarView;
using jaltaRen.CCS.Common;
using static jaltaRen.CCS.Data.ConfigurationData;
using static jaltaRen.CCS.Data.SchedulingData;
using static jaltaRen.CCS.Data.TimeEventData;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using Strings = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
	
	
	public class Monitor_AdherenceTimebars : MonitorBase
	{
		
		/// <summary>
		/// Points at getPropertyValuesForAlarms; it is passed to every condition item and alarm
		/// initialization so conditions read adherence rows through that mapping.
		/// </summary>
		private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
		private System.ComponentModel.IContainer components;
		private jaltaRen.CCS.Client.TimebarView.TimebarView timebarView1;
		
		public Monitor_AdherenceTimebars()
		{
			InitializeComponent();
			 
			// These settings replace several designer defaults from InitializeComponent, for
			// example ShowVerticalTimeMarker false becomes true and DisplayedTimebarTypes 0
			// becomes shifts, breaks and jobs.
			this.timebarView1.ScheduleView = ScheduleView.SixHours;
			this.timebarView1.EnableHorizontalScrolling = false;
			this.timebarView1.EnableContextMenu = false;
			this.timebarView1.ShowVerticalTimeMarker = true;
			this.timebarView1.LockTimebars();
			this.timebarView1.DisplayedTimebarTypes = DisplayedTimebarTypesFlag.Shifts | DisplayedTimebarTypesFlag.Breaks| DisplayedTimebarTypesFlag.Jobs;
			this.timebarView1.VisibleTimebarListChanged += this.timebarView1_VisibleTimebarListChanged;
			this.m_getPropertyValueDelegate = getPropertyValuesForAlarms;
			this.timebarView1.EmployeeRowMappingReset += this.timebarView1_EmployeeRowMappingReset;
			// A missing global property or the value "0" selects first-last names; any other value
			// selects the reverse format. AlarmItem_Click applies the same test when choosing
			// FullName or FullNameReverse.
			object GlobalPropertyFormat = DockingState.GetGlobalProperty("PFSFullnameFormat");
			if (GlobalPropertyFormat == null || GlobalPropertyFormat.ToString().Equals("0"))
			{
				this.timebarView1.ShowName_FirstLastFormat = true;
			}
			else
			{
				this.timebarView1.ShowName_FirstLastFormat = false;
			}
		}

        private AdherenceTimebarsMonitorController AdherenceTimebarsMonitorController
		{
			// The "as" cast yields null when the controller is another type, so callers would then
			// fail with a NullReferenceException.
			get { return MonitorController as AdherenceTimebarsMonitorController; }
		}
		
		private AdherenceTimebarsMonitorState AdherenceTimebarsMonitorState
		{
			get { return MonitorController.MonitorState as AdherenceTimebarsMonitorState; }
		}
		
		/// <summary>
		/// Gets a value indicating whether to show the "Print Monitor" toolstrip button in the monitor's title bar
		/// </summary>
        public override bool ShowPrintMonitor
		{
			get { return false; }
		}

        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
		{
			// Need to hook these up before we can initialize the base (that loads alarms and initializes controls)

			var adherenceState = (AdherenceTimebarsMonitorState)MonitorController.MonitorState;
			adherenceState.TimeChanged += adherenceState_TimeChanged;
			adherenceState.DeviceData.EmployeeAdherence.RowChanged += this.EmployeeAdherence_RowChanged;
			CccObjectModel.LoadingProfileStarted += this.CCCObjectModel_LoadedProfile;

			// Runs after the three subscriptions so that events raised while the base loads are
			// already handled here; loadMonitorPropertiesFromState runs last because it reads the
			// state the base has set up.
			base.Initialize(args, settings);
    
			// Set the RealTimeStatusControl - the status icon
			SetRealTimeStatusControl( this.timebarView1 );
			
			loadMonitorPropertiesFromState();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Events are unhooked whenever the monitor state exists; the designer container is
				// disposed only when it exists.
				if (MonitorController != null && MonitorController.MonitorState != null)
				{
			        // Unhooking removes the references the state and the shared object model hold
			        // to this monitor, so they no longer call back into a disposed control.
			        var adherenceState = (AdherenceTimebarsMonitorState)MonitorController.MonitorState;
				    adherenceState.TimeChanged -= adherenceState_TimeChanged;
                    adherenceState.DeviceData.EmployeeAdherence.RowChanged -= this.EmployeeAdherence_RowChanged;
					CccObjectModel.LoadingProfileStarted -= this.CCCObjectModel_LoadedProfile;
				}
				if (components != null) 
			    {
			        components.Dispose();
			    }
			}
			base.Dispose(disposing);
		}

		protected override void SetupListeners()
		{
			base.SetupListeners();

			// Time event data is requested before the view's dates and filter are set.
			this.AdherenceTimebarsMonitorState.GetTimeEventData();

		    // Puts the view's base at today's midnight and scrolls to 00:30 today;
		    // adherenceState_TimeChanged later moves it around the current time.
		    this.timebarView1.BaseDateTime = DateTime.Now.Date;
		    this.timebarView1.SetFirstVisibleDateTime(DateTime.Now.Date.AddMinutes( 30 ));
								
			// Builds a filter expression in DataColumn expression syntax; for two devices A and B
			// it reads EmployeeID IN (Convert('A', 'System.Guid'), Convert('B', 'System.Guid')).
			StringBuilder devicesFilter = new StringBuilder();
			devicesFilter.Append("EmployeeID IN (");
			IList<Guid> displayedDevices = MonitorController.MonitorState.GetDisplayedDevices();
			if (displayedDevices.Count > 0)
			{
				bool commaAppended = false;
				foreach (Guid displayedDeviceID in displayedDevices)
				{
					// The flag puts a separator before every ID except the first.
					if (commaAppended)
					{
						devicesFilter.Append(", ");
					}
					devicesFilter.Append(string.Format("Convert('{0}', 'System.Guid')", displayedDeviceID));
					commaAppended = true;
				}
			}
			else
			{
				// With no displayed devices the list holds Guid.Empty alone, so the IN list is
				// never empty and the expression stays well-formed while matching only an employee
				// whose ID is Guid.Empty.
				devicesFilter.Append(string.Format("Convert('{0}', 'System.Guid')", Guid.Empty));
			}
			devicesFilter.Append(")");
			this.timebarView1.EmployeeFilter = devicesFilter.ToString();

			// Runs after the filter is set, so alarm evaluation and its color actions apply to the
			// view as now filtered.
			initializeAlarms();
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

            if (MonitorController != null && MonitorController.MonitorState != null)
			{
				AdherenceTimebarsMonitorState mms = (AdherenceTimebarsMonitorState)MonitorController.MonitorState;
				
				if (mms.CurrentDateTime > CCSDataWrapper.MinDateTime)
				{
					TimeSpan visibleTimeSpan = this.timebarView1.LastVisibleDateTime - this.timebarView1.FirstVisibleDateTime;
					// The check keeps the subtraction below from going before the earliest
					// DateTime: the current time must be at least half the visible span. For a
					// 6-hour span and a current time of 14:20, the first visible time becomes
					// 11:20, centering the marker.
					if (mms.CurrentDateTime.Ticks >= TimeUtil.Divide(visibleTimeSpan, 2).Ticks)
					{
						DateTime newFirstVisibleDateTime = mms.CurrentDateTime.Subtract(TimeSpan.FromSeconds(visibleTimeSpan.TotalSeconds / 2));
						// Unlike adherenceState_TimeChanged, this path keeps the exact offset and
						// does not round down to the hour.
						this.timebarView1.BaseDateTime = newFirstVisibleDateTime.Date;
						this.timebarView1.SetFirstVisibleDateTime(newFirstVisibleDateTime);
					}
				}
			}
        }
		
		protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
		{
			base.initContextMenu(aContextMenuStrip);

			// only let the timebar view have a context menu
			this.timebarView1.ContextMenuStrip = aContextMenuStrip;
			
			// The opening handler forwards the menu to ContextFunctionalityProvider each time it
			// is shown.
			aContextMenuStrip.Opening += OnContextMenuOpening;
		}
		
		protected override void PropertiesItem_Click(object sender, EventArgs e)
		{
			this.AdherenceTimebarsMonitorController.ShowProperties(GetControl());
		}
		
		protected override void StateStateChanged(object sender, StateChangedEventArgs e)
		{
			switch (e.Key)
			{
				case "MonitorProperties":
					// Property changes are applied through CccObjectModel.Invoke rather than
					// called directly; the base handler still runs for every key afterwards.
					CccObjectModel.Invoke((MethodInvoker)(loadMonitorPropertiesFromState));
					break;
				case "DisplayedDevices":
					adjustAlarmsForDeviceChanges(e);
					break;
			}
			
			base.StateStateChanged(sender, e);
		}
		
		protected override void AlarmItem_Click(object sender, EventArgs e)
		{
			// The dialog opens only when at least one device is displayed; otherwise the click
			// does nothing.
			bool isAtLeastOneDeviceSelected = this.AdherenceTimebarsMonitorState.GetDisplayedDevices().Any();

			if (isAtLeastOneDeviceSelected)
			{
				MonitorAlarmItem.CurrentMonitor = this;
					
				// Load dialog parameters
				
				object fullNameProperty = DockingState.GetGlobalProperty("PFSFullnameFormat");

				// Builds one dialog item per displayed device from its employee configuration row,
				// with the same name-format rule the constructor applies.
				DeviceIDItem[] deviceIDItems = this.AdherenceTimebarsMonitorState.GetDisplayedDevices().Select(selectedDevice => new {selectedDevice, employeeRow = this.AdherenceTimebarsMonitorState.DeviceData.tblConfig_Employee.FindByPkey(selectedDevice).GetStateRow()}).Select(a => new DeviceIDItem(a.selectedDevice, a.employeeRow.Reporting, (fullNameProperty == null || fullNameProperty.ToString().Equals("0")) ? a.employeeRow.FullName : a.employeeRow.FullNameReverse)).ToArray();

				List<PerformanceVariable> performanceVariables = new List<PerformanceVariable>();
				AdherenceTimebarsAlarmItemCollection alarmItems = new AdherenceTimebarsAlarmItemCollection();
				
				Alarm adherenceAlarmTemplate = new Alarm();
				var adherenceConditionTemplate = new Condition(this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence);
				// The template's first condition item matches a false IsInAdherence value; the
				// second, added next, holds Guid.Empty only until each copy below replaces it with
				// a type ID.
				var EmployeeAdherenceInAdherenceCondition = new ListConditionItem("IsInAdherence", new ArrayList(new object[]{false}), this.m_getPropertyValueDelegate);
				adherenceConditionTemplate.AddConditionItem(EmployeeAdherenceInAdherenceCondition);
				// getPropertyValuesForAlarms turns CurrentlyScheduledTimeEventID into the shift
				// type or embedded event type ID, so this list is compared against type IDs, not
				// time event IDs.
				var EmployeeAdherenceCurrentlyScheduledTimeEventIDCondition = new ListConditionItem("CurrentlyScheduledTimeEventID", new ArrayList(new object[]{Guid.Empty}), this.m_getPropertyValueDelegate);
				adherenceConditionTemplate.AddConditionItem(EmployeeAdherenceCurrentlyScheduledTimeEventIDCondition);
				adherenceAlarmTemplate.AddCondition(adherenceConditionTemplate);

				// The color action starts with Color.Empty; items left with that color are dropped
				// after the dialog closes.
				AdherenceColorAction adherenceActionTemplate = new AdherenceColorAction(Color.Empty, this.timebarView1, this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence[0]);
				adherenceAlarmTemplate.AddAction(adherenceActionTemplate);

				#region Performance Variables
				
				foreach (tblShiftTypeRow shiftType in SchedulingData.Instance.ConfigurationData.tblShiftType)
				{
					var alarm = (Alarm)adherenceAlarmTemplate.Clone();
					// Index 1 is the CurrentlyScheduledTimeEventID item because it was added
					// second to the template; changing the order of the AddConditionItem calls
					// would make these loops overwrite the adherence check instead.
					var condition = (ListConditionItem)alarm.Conditions[0].ConditionItems[1];
					condition.ValueList.Clear();
					condition.ValueList.Add(shiftType.ShiftTypeID);
					performanceVariables.Add(new PerformanceVariable
					                        (string.Format("{0} {2}: {1}", Strings.Shift, shiftType.DisplayName, Strings.OutOfAdherence), shiftType.ShiftTypeID.ToString(), typeof(bool), alarm, false, alarmItems));
				}
				foreach (tblBreakTypeRow breakType in SchedulingData.Instance.ConfigurationData.tblBreakType)
				{
					var alarm = (Alarm)adherenceAlarmTemplate.Clone();
					var condition = (ListConditionItem)alarm.Conditions[0].ConditionItems[1];
					condition.ValueList.Clear();
					condition.ValueList.Add(breakType.BreakTypeID);
					performanceVariables.Add(new PerformanceVariable
					                        (string.Format("{0} {2}: {1}", Strings.Break, breakType.DisplayName, Strings.OutOfAdherence), breakType.BreakTypeID.ToString(), typeof(bool), alarm, false, alarmItems));
				}
				foreach (tblJobTypeRow jobType in SchedulingData.Instance.ConfigurationData.tblJobType)
				{
					var alarm = (Alarm)adherenceAlarmTemplate.Clone();
					var condition = (ListConditionItem)alarm.Conditions[0].ConditionItems[1];
					condition.ValueList.Clear();
					condition.ValueList.Add(jobType.JobTypeID);
					performanceVariables.Add(new PerformanceVariable
					                        (string.Format("{0} {2}: {1}", Strings.Job, jobType.DisplayName, Strings.OutOfAdherence), jobType.JobTypeID.ToString(), typeof(bool), alarm, false, alarmItems));
				}
				
				#endregion
				
				#region Alarms
				
				AdherenceTimebarsAlarmItemCollection alarms = new AdherenceTimebarsAlarmItemCollection();
				
				// Copies the existing alarms into dialog items so edits in the dialog do not touch
				// the live alarms until OK is pressed.
				foreach (object key in this.AdherenceTimebarsMonitorState.Alarms.Keys)
				{
					AlarmCollection keyAlarms = (AlarmCollection)this.AdherenceTimebarsMonitorState.Alarms[key];
					foreach (Alarm alarm in keyAlarms)
					{
						var alarmItem = new AdherenceTimebarsAlarmItem((Guid)key, alarm.Clone() as Alarm);
						
						// The Guid.Empty key marks monitor-wide alarms, so their items get the
						// EntireMonitor scope; all others keep their default scope.
						if ((Guid)key == Guid.Empty)
						{
							alarmItem.Scope = AlarmItemScope.EntireMonitor;
						}
						
						alarms.Add(alarmItem);
					}
				}
				
				#endregion
				
				// Determine whether actions should be editable
				object isAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
				// A missing shared property counts as not in auditor mode.
				bool isAuditorModeBool = isAuditorMode != null && Convert.ToBoolean(isAuditorMode);

				// Only the background color column and the sound, notification, bring-to-front and
				// email action columns get a caption from the resource manager; the action columns
				// become read-only in auditor mode, while the background color column stays
				// editable.
				ColumnInfo[] gridColumns = new ColumnInfo[13];
				gridColumns[0] = new ColumnInfo("Columns", string.Empty, false, 99, true);
				gridColumns[1] = new ColumnInfo("Alarm", string.Empty, false, 99, true);
				gridColumns[2] = new ColumnInfo("DeviceID", string.Empty, false, 99, true);
				gridColumns[3] = new ColumnInfo("PerformanceVariableName", string.Empty, false, 99, true);
				gridColumns[4] = new ColumnInfo("LowerBound", string.Empty, false, 99, true);
				gridColumns[5] = new ColumnInfo("UpperBound", string.Empty, false, 99, true);
				gridColumns[6] = new ColumnInfo("ForegroundColor", string.Empty, false, 99, true);
				gridColumns[7] = new ColumnInfo("Backgroundcolor", m_rm.GetString("AlarmCol.Backgroundcolor"), true, 0, false, Color.Empty, 
				                                MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer);
				gridColumns[8] = new ColumnInfo("SoundAction", m_rm.GetString("AlarmCol.SoundAction"), !isAuditorModeBool, 1, false, Color.Empty, 
				                                MonitorAlarmItem.SoundEditor, MonitorAlarmItem.SoundViewer);
				gridColumns[9] = new ColumnInfo("NotificationAction", m_rm.GetString("AlarmCol.NotificationAction"), !isAuditorModeBool, 2, false, Color.Empty,
				                                MonitorAlarmItem.NotificationEditor, MonitorAlarmItem.NotificationViewer);
				gridColumns[10] = new ColumnInfo("BringToFrontAction", m_rm.GetString("AlarmCol.BringToFrontAction"), !isAuditorModeBool, 3, false, Color.Empty, 
				                                MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer);
				 gridColumns[11] = new ColumnInfo("Scope", string.Empty, false, 99, true);
				gridColumns[12] = new ColumnInfo("EmailAction", m_rm.GetString("AlarmCol.EmailAction"), !isAuditorModeBool, 4, false, Color.Empty, 
				                                MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer);
								
				CreateAlarmItemHandler createAlarmItem = this.createAlarmItem;
				
				VariableValueMappings conditionMappings = new VariableValueMappings(this.AdherenceTimebarsMonitorState.DeviceData);
				
				AlarmConfiguration alarmConfiguration = new AlarmConfiguration(deviceIDItems, performanceVariables.ToArray(), alarms, gridColumns, createAlarmItem,
				                                                              eVARIABLE_TYPE.eEMPDATA, conditionMappings);
									
				if (alarmConfiguration.ShowDialog(GetControl()) == DialogResult.OK)
				{
					// Remove old alarm actions
					
					object[] keysArray = new object[this.AdherenceTimebarsMonitorState.Alarms.Keys.Count];
					this.AdherenceTimebarsMonitorState.Alarms.Keys.CopyTo(keysArray, 0);
					foreach (object key in keysArray)
					{
						AlarmCollection keyAlarms = (AlarmCollection)this.AdherenceTimebarsMonitorState.Alarms[key];
						foreach (Alarm alarm in keyAlarms)
						{
							// Monitor-wide alarms are undone against each displayed employee's
							// adherence row, while per-device alarms undo against the row they
							// were bound to.
							if (key.Equals(Guid.Empty))
							{
								foreach (Guid displayedDevice in this.AdherenceTimebarsMonitorState.GetDisplayedDevices())
								{
									EmployeeAdherenceRow empAdherenceRow = this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence.FindByPkey(displayedDevice);
									alarm.UnperformActions(empAdherenceRow);
								}
							}
							else
							{
								alarm.UnperformActions();
							}
						}
						
						this.AdherenceTimebarsMonitorState.Alarms.Remove(key);
					}
										
					// Add new alarm actions
					
					AlarmItemCollection configuredAlarmItems = alarmConfiguration.Alarms;

					// Remove filtered items
					
					foreach (FilterItem filterItem in configuredAlarmItems.FilterItems)
					{
						configuredAlarmItems.RemoveFilterItem(filterItem);
					}
					
					// Remove device-specific alarm items when there are entire-monitor alarm items
					
					AlarmItemScope scopeFilterValue = AlarmItemScope.IndividualDevice;
					// If even one configured item is monitor-wide, monitor-wide scope wins and every
					// per-device item is discarded. Per-device items survive only when no
					// monitor-wide item is configured.
					if (Enumerable.Any(configuredAlarmItems.Cast<AlarmItem>(), alarmItem => alarmItem.Scope == AlarmItemScope.EntireMonitor))
					{
						// For example, with one monitor-wide item and three per-device items, all
						// three per-device items are removed.
						scopeFilterValue = AlarmItemScope.EntireMonitor;
					}
					
					List<AlarmItem> itemsToRemove = new List<AlarmItem>();
					if (scopeFilterValue == AlarmItemScope.EntireMonitor)
					{
						// Items whose first action still has Color.Empty are also dropped, so only
						// alarms with a chosen background color are kept. Actions[0] must be an
						// AdherenceColorAction or the cast throws.
						itemsToRemove.AddRange(configuredAlarmItems.Cast<AlarmItem>().Where(alarmItem => alarmItem.Scope != AlarmItemScope.EntireMonitor || ((AdherenceColorAction)alarmItem.Alarm.Actions[0]).BackColor == Color.Empty));
					}
					else
					{
						itemsToRemove.AddRange(configuredAlarmItems.Cast<AlarmItem>().Where(alarmItem => alarmItem.Scope != AlarmItemScope.IndividualDevice || ((AdherenceColorAction)alarmItem.Alarm.Actions[0]).BackColor == Color.Empty));
					}
					foreach (AlarmItem itemToRemove in itemsToRemove)
					{
						configuredAlarmItems.Remove(itemToRemove);
					}
					
					// Group alarms
					foreach (AdherenceTimebarsAlarmItem alarmItem in configuredAlarmItems)
					{
						// Per-device items for employees with no adherence row are skipped;
						// monitor-wide items are always kept.
						if (this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence.FindByPkey(alarmItem.DeviceID) != null || alarmItem.Scope == AlarmItemScope.EntireMonitor)
						{
							AlarmCollection keyAlarms;
							Guid key = Guid.Empty;
							if (alarmItem.Scope != AlarmItemScope.EntireMonitor)
							{
								key = alarmItem.DeviceID;
							}
							
							// Alarms are grouped so each key maps to one AlarmCollection, created
							// on first use.
							if (this.AdherenceTimebarsMonitorState.Alarms.Contains(key))
							{
								keyAlarms = (AlarmCollection)this.AdherenceTimebarsMonitorState.Alarms[key];
							}
							else
							{
								keyAlarms = new AlarmCollection();
								this.AdherenceTimebarsMonitorState.Alarms[key] = keyAlarms;
							}
							
							((AdherenceColorAction)alarmItem.Alarm.Actions[0]).EventTypeID = new Guid(alarmItem.PerformanceVariableName);
							keyAlarms.Add(alarmItem.Alarm);
							
							// Evaluate and perform!
							if (alarmItem.Scope == AlarmItemScope.EntireMonitor)
							{
								foreach (Guid displayedDevice in this.AdherenceTimebarsMonitorState.GetDisplayedDevices())
								{
									EmployeeAdherenceRow empAdherenceRow = this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence.FindByPkey(displayedDevice);
									// Monitor-wide alarms have no bound row, so the target row is
									// passed for each displayed employee.
									alarmItem.Alarm.EvaluateAndPerform(empAdherenceRow, empAdherenceRow, false);
								}
							}
							else
							{
								alarmItem.Alarm.EvaluateAndPerform(false);
							}
						}
					}
				}
				
				// The dialog is disposed whether it closed with OK or not.
				alarmConfiguration.Dispose();
			}
		}
		
		protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
		{
			// Undoes every alarm action without removing the alarms from state.
			this.unperformAllAlarmsForAllDevices();
		}
		

		protected override IEnumerable GetDeviceObjects()
		{
			return this.AdherenceTimebarsMonitorState.GetDisplayedDevices();
		}
		
		void timebarView1_EmployeeRowMappingReset(Dictionary<Guid, int> newMappings)
		{
			// The new mappings are not read; every alarm is re-evaluated so actions follow
			// employees to their new rows.
			this.evaluateAndPerformAllAlarmsForAllSelectedDevices();
		}
		
		/// <summary>
		/// Neither timebar list is read; the handler only triggers a refresh through the state.
		/// </summary>
		void timebarView1_VisibleTimebarListChanged(Guid[] removedTimebars, Guid[] addedTimebars)
		{
			// Check if this change is due to an active profile load.  If so,
			// just bail out.
			if (CccObjectModel.IsLoadingProfile)
			{
				return;
			}

			// The timebarView1 can technically fire this event before we are ready to actually do the refresh.  Most common
			// instance is when the data is incorrectly filtered on the first time "Display" was selected.  We need to move
			// the forcing of the refresh down to the MonitorState which can keep track of whether or not its ready to be
			// refreshed.
			this.AdherenceTimebarsMonitorState.ForceRefreshOfAllMonitors();
		}
		
		void adherenceState_TimeChanged(DateTime newDateTime)
		{
			// If newDateTime is DateTime.MinValue then do not try to autoscroll the view
			// to be centered on the line.  Instead,  just let the line stay offscreen.
			if (newDateTime > CCSDataWrapper.MinDateTime)
			{
				TimeSpan visibleTimeSpan = this.timebarView1.LastVisibleDateTime - this.timebarView1.FirstVisibleDateTime;
				// The same half-span guard as OnSizeChanged, which keeps the subtraction from
				// going before the earliest DateTime.
				if (newDateTime.Ticks >= TimeUtil.Divide(visibleTimeSpan, 2).Ticks)
				{
					DateTime newFirstVisibleDateTime = newDateTime.Subtract(TimeSpan.FromSeconds(visibleTimeSpan.TotalSeconds / 2));
					// Rounds down to the hour, so a 6-hour span at 14:20 gives 11:20, stored as
					// 11:00; the marker itself stays at the exact time.
					newFirstVisibleDateTime = new DateTime(newFirstVisibleDateTime.Year, newFirstVisibleDateTime.Month, newFirstVisibleDateTime.Day, newFirstVisibleDateTime.Hour, 0, 0);
					this.timebarView1.BaseDateTime = newFirstVisibleDateTime.Date;
					this.timebarView1.SetFirstVisibleDateTime(newFirstVisibleDateTime);
					
					this.timebarView1.VerticalTimeMarkerLocation = newDateTime;
			    }
			}
		}

		private void EmployeeAdherence_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// Check if this change is due to an active profile load.  If so,
			// just bail out.
			if (CccObjectModel.IsLoadingProfile || e.Row.RowState == DataRowState.Detached)
			{
				return;
			}
			
			EmployeeAdherenceRow row = e.Row as EmployeeAdherenceRow;
			if (row != null)
			{
				// Only rows of displayed employees are evaluated, so hidden employees never
				// trigger actions.
				if (this.AdherenceTimebarsMonitorState.GetDisplayedDevices().Contains(row.Pkey))
				{
					// Monitor-wide alarms take priority: when the Guid.Empty key exists, this
					// row's per-device alarms are not evaluated.
					if (this.AdherenceTimebarsMonitorState.Alarms.Contains(Guid.Empty))
					{
						AlarmCollection alarms = (AlarmCollection)this.AdherenceTimebarsMonitorState.Alarms[Guid.Empty];
						bool log = false;
						foreach (Alarm alarm in alarms)
						{
							// Each monitor-wide alarm is evaluated against this row; the true
							// argument is passed on every call, and the returned flag only feeds
							// log.
							bool evaluated = alarm.EvaluateAndPerform(row, row, true);
							if (!log)
							{
								log = evaluated;
							}
						}
					}
					else if (this.AdherenceTimebarsMonitorState.Alarms.Contains(row.Pkey))
					{
						AlarmCollection alarms = (AlarmCollection)this.AdherenceTimebarsMonitorState.Alarms[row.Pkey];
						bool log = false;
						foreach (Alarm alarm in alarms)
						{
							// Per-device alarms were bound to their row in initializeAlarms or
							// createAlarmItem, so no row is passed here.
							bool evaluated = alarm.EvaluateAndPerform(true);
							if (!log)
							{
								log = evaluated;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Subscribed to LoadingProfileStarted in Initialize, so it forces a refresh and
		/// re-evaluates alarms for all displayed employees.
		/// </summary>
		void CCCObjectModel_LoadedProfile(object sender, EventArgs e)
		{
			this.AdherenceTimebarsMonitorState.ForceRefreshOfAllMonitors();
			this.evaluateAndPerformAllAlarmsForAllSelectedDevices();
		}
		
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			ContextMenuStrip menu = sender as ContextMenuStrip;

			// The menu itself is only null-checked; the field contextMenuStrip is what gets passed
			// to the provider.
			if(menu != null)
			{
				ContextFunctionalityProvider cfp = ContextFunctionalityProvider.GetInstance();
				cfp.FireShowMonitorContextMenuEvent(this, contextMenuStrip);
			}
		}

		private void loadMonitorPropertiesFromState()
		{
			// A non-empty state title overrides the caption; an empty one is filled from the
			// current caption, so the state always ends up with a title.
			if (this.AdherenceTimebarsMonitorState.Title != String.Empty)
			{
				this.Text = this.AdherenceTimebarsMonitorState.Title;
			}
			else
			{
				this.AdherenceTimebarsMonitorState.Title = this.Text;
			}

			this.timebarView1.CellHeight = this.AdherenceTimebarsMonitorState.CellHeight;
		}
		
		/// <summary>
		/// Static so it can serve as the delegate stored in the constructor; it returns null for
		/// anything but an adherence row and for deleted or detached rows.
		/// </summary>
		private static object getPropertyValuesForAlarms(object objectData, string property)
		{
			object propertyValue = null;

			if (objectData is EmployeeAdherenceRow)
			{
				EmployeeAdherenceRow empAdherence = (EmployeeAdherenceRow)objectData;
				if (empAdherence.RowState != DataRowState.Deleted && empAdherence.RowState != DataRowState.Detached)
				{
					switch (property)
					{
							case "CurrentlyScheduledTimeEventID" : 
								// The shift time event table is searched first and the embedded
								// time event table only when no shift matches; if neither holds
								// the ID, the result stays null and no type-ID list can match.
								if (SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(empAdherence.CurrentlyScheduledTimeEventID) != null)
								{
									tblShiftTimeEventRow shiftEvent = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(empAdherence.CurrentlyScheduledTimeEventID);
									propertyValue = shiftEvent.ShiftTypeID;
								}
								else if (SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(empAdherence.CurrentlyScheduledTimeEventID) != null)
								{
									tblEmbeddedTimeEventRow embeddedEvent = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(empAdherence.CurrentlyScheduledTimeEventID);
									propertyValue = embeddedEvent.EventTypeID;
								}
								break;
							default :
								// Any other property name is read as a column of the row by name;
								// a name that is not a column makes the DataRow indexer throw.
								propertyValue = empAdherence[property];
								break;
					}
				}
			}
			
			return propertyValue;
		}
		
		private AlarmItem createAlarmItem(object deviceID, Alarm alarm, PerformanceVariable performanceVariable)
		{
			// deviceID must be a Guid or the casts here throw; a device with no adherence row
			// leaves the condition target and action rows null.
			EmployeeAdherenceRow employeeAdherence = this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence.FindByPkey((Guid)deviceID);
			
			alarm.Conditions[0].ConditionTarget = employeeAdherence;
			
			// Each known action type is bound to this device: the color action to its adherence
			// row, the notification and bring-to-front actions to its ID.
			foreach (IAction alarmAction in alarm.Actions)
			{
				if (alarmAction is AdherenceColorAction)
				{
					AdherenceColorAction adherenceAction = alarmAction as AdherenceColorAction;
					adherenceAction.AdherenceRow = employeeAdherence;
				}
				else if (alarmAction is NotificationAction)
				{
					NotificationAction notifAction = alarmAction as NotificationAction;
					notifAction.DeviceID = (Guid)deviceID;
				}
				else if (alarmAction is BringToFrontAction)
				{
					BringToFrontAction bftAction = alarmAction as BringToFrontAction;
					bftAction.DeviceID = deviceID;
				}
			}

			AlarmItem alarmItem = new AdherenceTimebarsAlarmItem((Guid)deviceID, alarm);
			
			return alarmItem;
		}
		
		private void initializeAlarms()
		{
			// Previous actions are undone first, so re-initializing does not leave colors from an
			// earlier alarm set on the view.
			this.unperformAllAlarmsForAllDevices();
			Form form = (Form)(GetControl());
			foreach (Guid key in MonitorController.MonitorState.Alarms.Keys)
			{
				EmployeeAdherenceRow empAdherenceRow = this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence.FindByPkey(key);
				AlarmCollection alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[key];
				
				foreach (Alarm alarm in alarms)
				{
					// Each alarm gets a new table of targets that its actions look up by these
					// keys.
					Hashtable actionTargets = new Hashtable();
					actionTargets["bringToFrontMonitor"] = this;
					actionTargets["bringToFrontTarget"] = form;
					actionTargets["notificationOwner"] = form;
					actionTargets["notificationVariables"] = new VariableValueMappings(this.AdherenceTimebarsMonitorState.DeviceData);
					actionTargets["AdherenceTimebarsTimebarViewActionTarget"] = this.timebarView1;
					actionTargets["AdherenceEventTypeID"] = ((AdherenceColorAction)alarm.Actions[0]).EventTypeID;
					
					// Only per-device alarms get a row target; monitor-wide alarms receive rows at
					// evaluation time.
					if (!key.Equals(Guid.Empty))
					{
						actionTargets["AdherenceTimebarsRowActionTarget"] = empAdherenceRow;
					}

					alarm.Initialize(empAdherenceRow, actionTargets, this.m_getPropertyValueDelegate);

					// While a profile loads, alarms are only initialized, not evaluated; the
					// profile-load handler evaluates them afterwards.
					if (CccObjectModel.IsLoadingProfile == false)
					{
					    if (key.Equals(Guid.Empty))
					    {
					        alarm.EvaluateAndPerform(empAdherenceRow, empAdherenceRow, false);
					    }
					    else
					    {
					        alarm.EvaluateAndPerform(false);
					    }
					}
				}
			}
		}
		
		private void adjustAlarmsForDeviceChanges(StateChangedEventArgs e)
		{
			// The event arguments must be MonitorStateChangedEventArgs or the cast throws.
			MonitorStateChangedEventArgs changeEvent = (MonitorStateChangedEventArgs)e;
			// Remove any alarms for devices that are being removed...
			foreach (Guid removedDeviceID in changeEvent.DisplayedDevicesRemoved)
			{
				// Only alarms keyed by a removed device's ID are dropped; the monitor-wide
				// Guid.Empty entry stays unless that key is itself in the removed list.
				this.AdherenceTimebarsMonitorState.Alarms.Remove(removedDeviceID);
			}
			
			this.evaluateAndPerformAllAlarmsForAllSelectedDevices();
		}
		
		private void evaluateAndPerformAllAlarmsForAllSelectedDevices()
		{
			if (this.AdherenceTimebarsMonitorState.Alarms.Contains(Guid.Empty))
			{
				AlarmCollection alarms = (AlarmCollection)this.AdherenceTimebarsMonitorState.Alarms[Guid.Empty];
				foreach (Guid deviceID in this.AdherenceTimebarsMonitorState.GetDisplayedDevices())
				{
					EmployeeAdherenceRow employeeAdherence = this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence.FindByPkey(deviceID);
					// Displayed employees without an adherence row are skipped.
					if (employeeAdherence != null)
					{
						bool log = false;
						foreach (Alarm alarm in alarms)
						{
							// The flag passed is true until one alarm's evaluation returns true
							// for this employee, then false for the remaining alarms; it starts
							// again at true for the next employee.
							bool evaluated = alarm.EvaluateAndPerform(employeeAdherence, employeeAdherence, !log);
							if (!log)
							{
								log = evaluated;
							}
						}
					}
				}
			}
			else
			{
				// With no monitor-wide key, every per-device collection is evaluated, including
				// ones for employees no longer displayed.
				foreach (DictionaryEntry de in this.AdherenceTimebarsMonitorState.Alarms)
				{
					AlarmCollection alarms = (AlarmCollection)de.Value;
					bool log = false;
					foreach (Alarm alarm in alarms)
					{
						bool evaluated = alarm.EvaluateAndPerform(!log);
						if (!log)
						{
							log = evaluated;
						}
					}
				}
			}
		}
		
		private void unperformAllAlarmsForAllDevices()
		{
			if (this.AdherenceTimebarsMonitorState.Alarms.Contains(Guid.Empty))
			{
				AlarmCollection alarms = (AlarmCollection)this.AdherenceTimebarsMonitorState.Alarms[Guid.Empty];
				foreach (Guid deviceID in this.AdherenceTimebarsMonitorState.GetDisplayedDevices())
				{
					EmployeeAdherenceRow employeeAdherence = this.AdherenceTimebarsMonitorState.DeviceData.EmployeeAdherence.FindByPkey(deviceID);
					foreach (Alarm alarm in alarms)
					{
						// Monitor-wide actions are undone per displayed employee row, the same
						// rows they were performed on.
						alarm.UnperformActions(employeeAdherence);
					}
				}
			}
			else
			{
				foreach (DictionaryEntry de in this.AdherenceTimebarsMonitorState.Alarms)
				{
					AlarmCollection alarms = (AlarmCollection)de.Value;
					foreach (Alarm alarm in alarms)
					{
						alarm.UnperformActions();
					}
				}
			}
		}

		/// <summary>
		/// Designer layout; the constructor sets the view options afterwards and overrides several
		/// values set here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Monitor_AdherenceTimebars));
			this.timebarView1 = new jaltaRen.CCS.Client.TimebarView.TimebarView();
			this.SuspendLayout();
			// 
			// infoDisplayControl
			// 
			resources.ApplyResources(this.infoDisplayControl, "infoDisplayControl");
			// 
			// timebarView1
			// 
			this.timebarView1.BaseDateTime = new System.DateTime(((long)(0)));
			this.timebarView1.CellHeight = ((float)(20));
			this.timebarView1.DisplayedTimebarTypes = ((jaltaRen.CCS.Common.DisplayedTimebarTypesFlag)(0));
			resources.ApplyResources(this.timebarView1, "timebarView1");
			this.timebarView1.EmployeeFilter = "";
			this.timebarView1.EmployeeSort = "FullName";
			this.timebarView1.Name = "timebarView1";
			this.timebarView1.ShowVerticalTimeMarker = false;
			this.timebarView1.SuppressSynchedViewsEventing = false;
			this.timebarView1.SynchronizeViewsEnabled = false;
			this.timebarView1.VerticalTimeMarkerLocation = new System.DateTime(2013, 12, 17, 11, 46, 7, 194);
			this.timebarView1.VertScrollSynched = false;
			this.timebarView1.ViewsSynched = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.timebarView1);
			this.Name = "Monitor_AdherenceTimebars";
			this.Controls.SetChildIndex(this.infoDisplayControl, 0);
			this.Controls.SetChildIndex(this.timebarView1, 0);
			this.ResumeLayout(false);
		}
	}
}

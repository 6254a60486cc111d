/*
 * Lets the user configure alarms for a grid of per-interval queue statistics, and keeps those
 * alarms, the context menu and the window title in step with the monitor's state. SetAlarms fills
 * an AlarmConfiguration dialog with the selected queue, a list of performance variables and clones
 * of the stored alarms. When the user clicks OK, it expands each edited alarm into one copy per
 * interval. Each copy is stored under a key made of the device Guid text followed by the interval
 * number. ResetAlarms and the removed-device handling rebuild or drop alarms by splitting those
 * keys at the fixed Guid text length. State-change events refresh the title, drop alarms for
 * removed devices and reload grid layout, filter and sticky columns from state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools.XPMenus;

using Microsoft.ApplicationBlocks.UIProcess;

using Xceed.Grid;

using GridDataRow = Xceed.Grid.DataRow;
using GridColumn = Xceed.Grid.Column;

using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.BAL.MessageDefinition;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Summary description for Monitor_QueueByPeriod.
	/// </summary>
	public partial class Monitor_QueueByPeriod : jaltaRen.WinForms.Monitors.MonitorBase
	{
		/// <summary>
		/// Builds the alarm dialog for the first selected queue, waits for it to close, and on OK
		/// replaces the monitor's stored alarms with per-interval copies that are evaluated at
		/// once.
		/// </summary>
		public void SetAlarms()
		{
			#region Obtain current record set from Queue Period Monitor table
			// Only the first selected device is used, so at least one device must be selected when
			// this runs.
			Guid pkey = QueuePeriodMonitorState.GetSelectedDevices()[0];
			ArrayList queueByPeriodUsed = new ArrayList();
			DeviceIDItem[] queueTrackedEnties = new DeviceIDItem[1];
			// Stops at the first QueueByPeriod row whose Pkey matches. If no row matches, the
			// single tracked-entity slot stays null.
			for (int index = 0; index < QueuePeriodMonitorState.DeviceData.QueueByPeriod.Rows.Count; index++)
			{
				QueueByPeriodRow queueByPeriodRow = QueuePeriodMonitorState.DeviceData.QueueByPeriod[index];
				if (queueByPeriodUsed.Contains(queueByPeriodRow.Pkey) == false)
				{
					if (pkey == queueByPeriodRow.Pkey)
					{
						queueByPeriodUsed.Add(queueByPeriodRow.Pkey);
						QueueNowRow queueRow = queueByPeriodRow.QueueNowRow;
						// The device label comes from the parent QueueNowRow of the matched period
						// row, not from the period row itself.
						DeviceIDItem deviceIDItem = new DeviceIDItem(
							queueByPeriodRow.Pkey,
							queueRow.Reporting,
							queueRow.Name);
						queueTrackedEnties[0] = deviceIDItem;
						break;
					}
				}
			}
			#endregion
			#region Alarm Action and Condition sample
			// A placeholder alarm: an "Offered" bound of 0 to int.MaxValue on the first period
			// row, plus a cell-colour action with empty colours on the first grid row. It needs at
			// least one table row and one grid row.
			var alarm = new Alarm();
			var condition = new Condition(QueuePeriodMonitorState.DeviceData.QueueByPeriod[0]);
			var notCondition = new BoundedConditionItem("Offered", 0, int.MaxValue, this.m_getPropertyValueDelegate);
			condition.AddConditionItem(notCondition);

			var action = new XceedCellColourAction(QueuePeriodMonitorState.DeviceData.QueueByPeriod[0][cPkey], string.Empty, this.gridControl1.DataRows[0], Color.Empty, Color.Empty);
			alarm.AddAction(action);
			alarm.AddCondition(condition);
			#endregion

			var queueByPeriodPerformanceVariables = new ArrayList();

			// Every performance variable below shares the same placeholder alarm instance and is
			// typed int or TimeSpan to match its column.
			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_Offerred, "Offerred", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_Handled,
				"Handled", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_ShortAbandon,
				"ShortAbandon", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_Abandon,
				"Abandon", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_Interflow,
				"Interflow", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_Requeue,
				"Requeue", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleByOnePercent,
				"HandleByOnePercent", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleByTwoPercent,
				"HandleByTwoPercent", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleByThreePercent,
				"HandleByThreePercent", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleByFourPercent,
				"HandleByFourPercent", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleBy1Count,
				"HandleBy1Count", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleBy2Count,
				"HandleBy2Count", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleBy3Count,
				"HandleBy3Count", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandleBy4Count,
				"HandleBy4Count", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_AverageTimeToHandle,
				"AverageTimeToHandle", typeof(TimeSpan), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_AverageTimeToAbandon,
				"AverageTimeToAbandon", typeof(TimeSpan), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_AverageTimeToInterflow,
				"AverageTimeToInterflow", typeof(TimeSpan), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_TotalTalk,
				"TotalTalk", typeof(TimeSpan), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_AverageTalk,
				"AverageTalk", typeof(TimeSpan), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_ServiceLevelPercentToday,
				"ServiceLevelPercentToday", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_HandlePercent,
				"HandlePercent", typeof(int), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_TotalWorktimer,
				"TotalWorktimer", typeof(TimeSpan), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_TotalMakeBusy,
				"TotalMakeBusy", typeof(TimeSpan), alarm, true));

			queueByPeriodPerformanceVariables.Add(new PerformanceVariable(
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.Variable_TotalOccupancy,
				"TotalOccupancy", typeof(TimeSpan), alarm, true));

			// The dialog takes a typed PerformanceVariable array, so the ArrayList is copied into
			// one of the same length.
			var perfVariables = queueByPeriodPerformanceVariables;
			var trackedEntityVariables = new PerformanceVariable[perfVariables.Count];
			perfVariables.CopyTo(trackedEntityVariables);

			MonitorAlarmItemCollection alarmItems = new MonitorAlarmItemCollection();
			ArrayList queueByPeriodUsedInAlarm = new ArrayList();
			// Stored keys look like "<guid text><interval>", so one device has many keys. Only the
			// first key seen for each device contributes its alarms. Hashtable order is
			// unspecified, so which interval supplies them is not fixed.
			foreach (object key in QueuePeriodMonitorState.Alarms.Keys)
			{
				var keyAlarms = (AlarmCollection) QueuePeriodMonitorState.Alarms[key];
				var text = key.ToString();
				// Guid.Empty.ToString() gives the fixed 36-character "D" format, so the first 36
				// characters of a key are the device Guid text.
				var idPart = text.Substring(0, Guid.Empty.ToString().Length);

				if (queueByPeriodUsedInAlarm.Contains(idPart) == false)
				{
					queueByPeriodUsedInAlarm.Add(idPart);
					foreach (Alarm keyAlarm in keyAlarms)
					{
						// Clones are handed to the dialog, so edits are not applied to live alarms
						// unless the user clicks OK.
						var item = new MonitorAlarmItem(
							new Guid(idPart), 
							keyAlarm.Clone() as Alarm) 
							{ Scope = AlarmItemScope.EntireMonitor};
						alarmItems.Add(item);
					}
				}
			}

			var variableValueMappings = new VariableValueMappings(QueuePeriodMonitorState.DeviceData);

			#region Prepare and configure the Alarm Edit form

			// Here we just check that the current user has the correct permissions
			// Once in Auditor mode, we can't turn it off anyways so this is ok
			object isInAuditorModeObj = MonitorController.MonitorState.GetSharedProperty(
				"IsInAuditorMode", true);
			// A missing shared property counts as not in auditor mode.
			var isInAuditorMode = isInAuditorModeObj != null && Convert.ToBoolean(isInAuditorModeObj);

			// Entries 0–3 and 11 share the pattern of no title, false, 99 and true. The displayed
			// columns get a title and the numbers 0 to 7.
			var columnInfos = new ColumnInfo[13];
			columnInfos[0] = new ColumnInfo("Columns", string.Empty, false, 99, true);
			columnInfos[1] = new ColumnInfo("Alarm", string.Empty, false, 99, true);
			columnInfos[2] = new ColumnInfo("DeviceID", string.Empty, false, 99, true);
			columnInfos[3] = new ColumnInfo(
				"PerformanceVariableName", string.Empty, false, 99, true);
			columnInfos[4] = new ColumnInfo(
				"LowerBound", 
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_LowerBound, 
				true, 
				0,
				true, 
				SystemColors.Control, 
				null, 
				null);
			columnInfos[5] = new ColumnInfo(
				"UpperBound", 
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_UpperBound, 
				true, 
				1,
				false, 
				Color.Empty, 
				ThresholdAlarmItem.UpperBoundEditor,
				ThresholdAlarmItem.UpperBoundEditor);
			columnInfos[6] = new ColumnInfo(
				"ForegroundColor",
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_ForegroundColor,
				true,
				2,
				false, 
				Color.Empty, 
				MonitorAlarmItem.ColourEditor, 
				MonitorAlarmItem.ColourViewer);
			columnInfos[7] = new ColumnInfo(
				"Backgroundcolor",
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_Backgroundcolor,
				true,
				3,
				false, 
				Color.Empty, 
				MonitorAlarmItem.ColourEditor, 
				MonitorAlarmItem.ColourViewer);
			// The sound, notification, bring-to-front and email columns get false for their third
			// argument when auditor mode is on. Bounds and colours do not depend on it.
			columnInfos[8] = new ColumnInfo(
				"SoundAction",
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_SoundAction,
				!isInAuditorMode, 
				4,
				false, 
				Color.Empty, 
				MonitorAlarmItem.SoundEditor, 
				MonitorAlarmItem.SoundViewer);
			columnInfos[9] = new ColumnInfo(
				"NotificationAction",
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_NotificationAction,
				!isInAuditorMode, 
				5,
				false, 
				Color.Empty,
				MonitorAlarmItem.NotificationEditor,
				MonitorAlarmItem.NotificationViewer);
			columnInfos[10] = new ColumnInfo("BringToFrontAction",
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_BringToFrontAction,
				!isInAuditorMode, 6, false, Color.Empty, MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer);

			columnInfos[11] = new ColumnInfo("Scope", string.Empty, false, 99, true);

			columnInfos[12] = new ColumnInfo(
				"EmailAction", 
				jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings.AlarmCol_EmailAction,
				!isInAuditorMode, 7, false, Color.Empty, MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer);

			// A static field, so it points at whichever monitor opened the alarm dialog most
			// recently.
			MonitorAlarmItem.CurrentMonitor = this;
			var alarmConfiguration =
				new AlarmConfiguration(
				queueTrackedEnties, trackedEntityVariables, alarmItems,
				columnInfos, CreateDefaultMonitorAlarmItem,
				eVARIABLE_TYPE.eQPERIODDATA, variableValueMappings, false, true);

			#endregion

			// Nothing in state changes unless the dialog returns OK. Cancel leaves the existing
			// alarms untouched.
			if (jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.ShowDialog(alarmConfiguration) == DialogResult.OK)
			{
				//reset the Queue By Period Alarm list in the state
				QueuePeriodMonitorState.Alarms.Clear();

				// Filter items are removed from the dialog's collection before the per-interval
				// expansion that follows.
				var accItems = alarmConfiguration.Alarms;
				foreach (FilterItem filterItem in accItems.FilterItems)
				{
					//remove the filter triggers
					accItems.RemoveFilterItem(filterItem);
				}

				//re-save alarmConfiguration.AlarmConfigurationState.Alarms in state
				foreach (MonitorAlarmItem item in accItems)
				{
					// Items whose device no longer has rows in QueueByPeriod are dropped. They get
					// no interval copies and are not saved.
					if (QueuePeriodMonitorState.DeviceData.QueueByPeriod.Select(string.Format("PKEY = '{0}'", item.DeviceID)).Length > 0)
					{
						//we have a valid trigger, start by adding the triggers
						//for all the intervals
						for (int interval = 0; interval < 96; interval++)
						{
							//clone the alarm for each interval
							var origAlarm = (Alarm)item.Alarm.Clone();

							//change the conditiontarget
							foreach (Condition intervalCondition in origAlarm.Conditions)
							{
								// Retargets each condition at the period row for this device and
								// interval. FindByPkeyInterval is the lookup on the two-part key.
								intervalCondition.ConditionTarget =
									QueuePeriodMonitorState.DeviceData.QueueByPeriod.FindByPkeyInterval(item.DeviceID, interval);
							}

							//change references to the GridDataRow in alarm actions
							foreach (IAction intervalAction in origAlarm.Actions)
							{
								// Colour actions are pointed at the grid row whose Pkey and
								// Interval cells match. If none matches, Row keeps whatever
								// reference the clone carried.
								if (intervalAction is XceedCellColourAction)
								{
									var colorAction = intervalAction as XceedCellColourAction;
									colorAction.DeviceID = item.DeviceID;
									foreach (GridDataRow row in this.gridControl1.DataRows)
									{
										if (row.Cells[cPkey].Value.Equals(item.DeviceID) &&
											row.Cells["Interval"].Value.Equals(interval))
										{
											colorAction.Row = row;
											break;
										}
									}
								}
								else if (intervalAction is NotificationAction)
								{
									// Notification actions only need to know their interval
									// number.
									var notificationAction = intervalAction as NotificationAction;
									notificationAction.Interval = interval;
								}
							} //foreach actions

							//save the alarm in the special way
							string pkeyinterval = 
								string.Format("{0}{1}", item.DeviceID, interval);
							AlarmCollection intervalAlarmCollection;
							// Several edited items for the same device add to one collection under
							// the same key rather than replacing it.
							if (QueuePeriodMonitorState.Alarms.Contains(pkeyinterval))
							{
								intervalAlarmCollection =
									(AlarmCollection) QueuePeriodMonitorState.Alarms[pkeyinterval];
							}
							else
							{
								intervalAlarmCollection = new AlarmCollection();
								QueuePeriodMonitorState.Alarms[pkeyinterval] 
									= intervalAlarmCollection;
							}
							intervalAlarmCollection.Add(origAlarm);
                            // Evaluated straight away so the current data triggers any actions
                            // without waiting for the next update.
                            origAlarm.EvaluateAndPerform();
						} //foreach interval
					}
				} //foreach MonitorAlarmItem
			}

			// Runs on both the OK and the cancel path, after the dialog's alarms have been read.
			alarmConfiguration.Dispose();
		}

		protected override void ClearAlarmsItem_Click(object sender, EventArgs e)
		{
			// Delegates to ClearAllAlarms.
			ClearAllAlarms();
		}

		protected override void PrintGridItem_Click(object sender, EventArgs e)
		{
			// Printing is handed to the controller with this monitor's grid.
			QueuePeriodMonitorController.Print(this.gridControl1);
		}

		protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
		{
			// The base strip is set up first, then attached to the grid. An Opening handler is
			// added on every call.
			base.initContextMenu(aContextMenuStrip);

            //Monitor-Specific portions of the context menu will be requested
            //using the callback. This will fire an event (in the ContextFunctionalityProvider)
            //which will call the method(s) hooked up to the event to handle it.
            //These methods will return (a) drop-down item(s) to be added to the main menu.
            gridControl1.ContextMenuStrip = aContextMenuStrip;
            aContextMenuStrip.Opening += new CancelEventHandler(OnContextMenuOpening);
        }

        /// <summary>
        /// Asks ContextFunctionalityProvider to add monitor-specific items each time the menu
        /// opens, then lets the menu open.
        /// </summary>
        protected void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip worker = sender as ContextMenuStrip;

            if (worker != null)
            {
                //It's possible that some portions of the context menu will not be okay
                //to display in Auditor Mode for the selected monitor instance
                //(e.g., running actions via the Queue Now monitor). The ContextFunctionalityProvider
                //will remove portions from the context menu when self.AllowAuditorModePortions is false, 
                //so that these menu items are not displayed.
                ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, this.contextMenuStrip);
                // Setting Cancel to false keeps the menu opening whatever earlier handlers set.
                e.Cancel = false;
            }
        }

        /// <summary>
        /// A provider callback: it returns the monitor-specific items only when the request is for
        /// this monitor, so other monitors' requests get null.
        /// </summary>
        protected System.Nullable<ShowContextMenuEventReturnData> queueNowMenuItem(object aSender)
        {
            //only do this for self
            if (aSender == (object)this)
            {
                ContextMenuStrip tmpStrip = new ContextMenuStrip();
                // Item captions come from this form type's resources, the same keys the designer
                // uses for those menu items.
                System.ComponentModel.ComponentResourceManager tmpResources = new System.ComponentModel.ComponentResourceManager(this.GetType());

                tmpStrip.Items.Add(tmpResources.GetString("SizeGridToFrameItem.Text"), null, new EventHandler(this.SizeGridToFrameItem_Click));
                tmpStrip.Items.Add(tmpResources.GetString("FilterItem.Text"), null, new EventHandler(this.FilterItem_Click));

                // The two items are returned in a fresh strip tagged as the monitor-specific
                // portion, for the provider to merge into the main menu.
                return new ShowContextMenuEventReturnData(tmpStrip, MenuTypeOrder.eMonitorSpecificPortion);
            }
            else
            {
                return null;
            }
        }   

		/// <summary>
		/// After a profile load, every alarm in the controller's state is evaluated with false.
		/// ResetAlarms skips evaluation while a profile is loading.
		/// </summary>
		private void CCCObjectModel_LoadedProfile(object sender, EventArgs e)
		{
			//start all alarms for this monitor
			foreach (object key in MonitorController.MonitorState.Alarms.Keys)
			{
				var alarms = (AlarmCollection)MonitorController.MonitorState.Alarms[key];
				foreach (Alarm alarm in alarms)
				{
					alarm.EvaluateAndPerform(false);
				}
			}
		}

		#region Helper Methods
		private void RedirectColumnNames()
		{
			// Title carries the localized caption; Tag carries the same resource string.
			this.colTotalTalk1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalConversationTime;
			this.colTotalTalk1.Tag = Resources.Columnnames.TotalConversationTime;
			this.colAverageTalk1.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.AverageConversationTimeAbbreviatedName;
			this.colAverageTalk1.Tag = Resources.Columnnames.AverageConversationTimeAbbreviatedName;
			this.colTotalOccupancy.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalOccupancy;
			this.colTotalOccupancy.Tag = Resources.Columnnames.TotalOccupancy;
		}

		/// <summary>
		/// Unhooks DataView_ListChanged only when the grid is bound to a DataView. Any other data
		/// source is left alone.
		/// </summary>
		private void RemoveDataViewListChangedListener()
		{
			var dataView = gridControl1.DataSource as DataView;
			if (dataView != null)
				dataView.ListChanged -= this.DataView_ListChanged;
		}

		/// <summary>
		/// Dispatches on the state key that changed; unlisted keys are ignored.
		/// </summary>
		private void Monitor_AgentStateByPosition_StateChanged(object sender, StateChangedEventArgs e)
		{
			//to be replaced by state message strings
			const string allDeviceStateReceived = "AllDeviceStateReceived";
			const string monitorProperties = "MonitorProperties";

			switch (e.Key)
			{
				case "DisplayedDevices":
				    // A direct cast, so a "DisplayedDevices" event whose arguments are not
				    // MonitorStateChangedEventArgs throws InvalidCastException.
				    var deviceStateArgs = (jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.MonitorStateChangedEventArgs)(object)e;
				    // Removed devices have every alarm key that starts with their Guid text removed,
				    // because alarm keys are the Guid text with an interval appended.
				    foreach (Guid pkey in deviceStateArgs.DisplayedDevicesRemoved)
					{
						// Resets the window to the base title while the device is being removed.
						UpdateMonitorTitle(pkey, true);
						// Matching keys are collected first and removed in a second loop, because
						// removing from the Hashtable while enumerating its Keys throws.
						var removedAlarmKeys = new ArrayList();
						foreach (object alarmKey in this.QueuePeriodMonitorState.Alarms.Keys)
							if (alarmKey.ToString().StartsWith(pkey.ToString(), StringComparison.OrdinalIgnoreCase))
								removedAlarmKeys.Add(alarmKey);
						foreach (object alarmKey in removedAlarmKeys)
							this.QueuePeriodMonitorState.Alarms.Remove(alarmKey);
					}
				    // FirstOrDefault yields Guid.Empty when no device is displayed, and
				    // UpdateMonitorTitle then leaves the title unchanged.
				    UpdateMonitorTitle(QueuePeriodMonitorState.GetDisplayedDevices().FirstOrDefault(), false);
					break;

				case allDeviceStateReceived: 
                    UpdateMonitorTitle(QueuePeriodMonitorState.GetDisplayedDevices().FirstOrDefault(), false);
					break;
				
				case monitorProperties:
					// Loading is routed through CccObjectModel.Invoke instead of being called
					// directly from the event.
					jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke(new MethodInvoker(LoadMonitorPropertiesFromState));
					break;

                default:
                    break;
			}
		}

		/// <summary>
		/// Reapplies title, grid style, group panel, header height, filter, scroll bars and sticky
		/// columns from state, then rebuilds the grid extender.
		/// </summary>
		private void LoadMonitorPropertiesFromState()
		{
			// An empty stored title is seeded from the form's current caption, so later title
			// formatting has a base.
			if (string.IsNullOrEmpty(QueuePeriodMonitorState.Title))
				QueuePeriodMonitorState.Title = Text;
			UpdateMonitorTitle(QueuePeriodMonitorState.GetDisplayedDevices().FirstOrDefault(), false);

			if (QueuePeriodMonitorState.GridStyle != null)
			{
				// GridStyle is a stream that may already have been read, so it is rewound before
				// StyleSheet.Load reads it from the start.
				QueuePeriodMonitorState.GridStyle.Position = 0;
				m_gridStyle = StyleSheet.Load(QueuePeriodMonitorState.GridStyle);
			}
			else
				m_gridStyle = new StyleSheet
				{
					ColumnManagerRow = { HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left },
					Grid = { Font = new Font("Tahoma", 8f) }
				};
			this.gridControl1.ApplyStyleSheet(m_gridStyle);

			groupByRow1.Visible = QueuePeriodMonitorState.GroupPanelVisible;
			// A stored height of 0 counts as unset. It becomes 55, and that value is written back
			// into state.
			this.columnManagerRow1.Height =
				QueuePeriodMonitorState.ColumnManagerHeight != 0 ? QueuePeriodMonitorState.ColumnManagerHeight : (QueuePeriodMonitorState.ColumnManagerHeight = 55);

			// The saved filter is restored and applied only when a comparison value was stored.
			if (QueuePeriodMonitorState.CompareValue != null)
			{
				m_comparer = this.QueuePeriodMonitorState.Comparer;
				m_compareValue = this.QueuePeriodMonitorState.CompareValue;
				mFilterPerformanceVariable = this.QueuePeriodMonitorState.FilterPerformanceVariable;
				RefilterRows();
			}

			this.gridControl1.ScrollBars = QueuePeriodMonitorState.GridScrollBars;

			// Columns flagged IsSticky become the fixed columns. When ColumnStates is null,
			// m_fixedColumns keeps its previous value.
			if (QueuePeriodMonitorState.ColumnStates != null)
			{
				var fixedColumns = new ArrayList();
				foreach (string columnName in QueuePeriodMonitorState.ColumnStates.Keys)
					if (((ColumnStateInfo) QueuePeriodMonitorState.ColumnStates[columnName]).IsSticky)
						fixedColumns.Add(columnName);
				m_fixedColumns = new string[fixedColumns.Count];
				fixedColumns.CopyTo(m_fixedColumns, 0);
			}

		    // The old extender is disposed before a new one is attached to the same grid.
		    m_extender?.Dispose();
		    m_extender = new GridExtender(this.gridControl1, m_fixedColumns, QueuePeriodMonitorState);
		}

		/// <summary>
		/// Returns true only when the caption was changed. An empty pkey, or a queue missing from
		/// tblConfig_Queue, leaves Text unchanged and returns false.
		/// </summary>
		private bool UpdateMonitorTitle(Guid pkey, bool baseTitleOnly)
		{
			if (pkey != Guid.Empty)
			{
				if (baseTitleOnly)
				{
					this.Text = QueuePeriodMonitorState.Title;
					return true;
				}

				tblConfig_QueueRow queueRow = this.QueuePeriodMonitorState.DeviceData.tblConfig_Queue.FindByPkey(pkey);
				if (queueRow != null)
				{
					// For example, title "Queues", name "Sales" and reporting "100" give "Queues -
					// Sales 100".
					Text = string.Format("{0} - {1} {2}", QueuePeriodMonitorState.Title, queueRow.Name, queueRow.Reporting);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Re-initializes every stored alarm against its period row and grid row, using the device
		/// and interval parsed from its key.
		/// </summary>
		private void ResetAlarms()
		{
			try
			{
				// Runs ClearAllAlarms before the stored alarms are re-initialized below.
				ClearAllAlarms();
				var mainForm = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
				foreach (object key in MonitorController.MonitorState.Alarms.Keys)
				{
					var alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[key];
					var keyString = key.ToString();
					string id = keyString.Substring(0, Guid.Empty.ToString().Length);
					// The remainder after the 36-character Guid text is the interval. For example,
					// "<guid>17" gives id "<guid>" and interval "17".
					string interval = keyString.Substring(id.Length, keyString.Length - id.Length);
					foreach (Alarm alarm in alarmCollection)
					{
						// Each alarm gets its own table: the monitor and main form for
						// bring-to-front, the main form as notification owner, and value mappings
						// over the device data.
						var alarmVariables = new Hashtable
						{
							["bringToFrontMonitor"] = this,
							["bringToFrontTarget"] = mainForm,
							["notificationOwner"] = mainForm,
							["notificationVariables"] = new VariableValueMappings(QueuePeriodMonitorState.DeviceData)
						};
						if (key.Equals(Guid.Empty) == false && this.gridControl1.DataRows != null)
						{
							foreach (Xceed.Grid.DataRow row in this.gridControl1.DataRows)
							{
								// The grid row with the same Pkey and interval becomes the colour
								// action's target row. If none matches, that entry is not added.
								if (row.Cells[this.colPKey.FieldName].Value.Equals(new Guid(id)) &&
									row.Cells[this.colInterval1.FieldName].Value.Equals(Convert.ToInt32(interval)))
								{
									alarmVariables["XCeedCellCoulourActionTargetRow"] = row;
									break;
								}
							}
						}

						alarm.Initialize(
							this.QueuePeriodMonitorState.DeviceData.QueueByPeriod.FindByPkeyInterval(new Guid(id), Convert.ToInt32(interval)),
							alarmVariables,
							this.m_getPropertyValueDelegate
							);

						// Evaluation is skipped while a profile is loading. The LoadedProfile
						// handler evaluates all alarms once loading finishes.
						if (jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile == false)
							alarm.EvaluateAndPerform(false);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as an interval suffix that will not parse, stops the remaining
				// keys and is logged at Info level, not rethrown.
				Logger.Log(this, Level.Info, "Exception occurred trying to reset alarms:  {0}", ex);
			}
		}
		/// <summary>
		/// Assigns the shared TimeSpan or DateTime viewer by column data type. Other columns keep
		/// their current viewer.
		/// </summary>
		private void setTimeSpanViewer(Xceed.Grid.Collections.ColumnList colList)
		{
			foreach (GridColumn c in colList)
			{
				if (c.DataType == typeof(TimeSpan))
					c.CellViewer = m_timeSpanViewer;
				else if (c.DataType == typeof(DateTime))
					c.CellViewer = m_timeViewer;
			}
		}
		/// <summary>
		/// The property lookup used by alarm conditions. It returns null for anything that is not a
		/// QueueByPeriodRow, otherwise the row value under that column name.
		/// </summary>
		private static object GetPropertyValue(object aObjectData, string property)
		{
			var q = aObjectData as QueueByPeriodRow;
			if (q == null)
				return null;
			return q[property];
		}
		#endregion
	}
}

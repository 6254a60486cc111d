/*
 * Builds, applies and re-runs threshold alarms for a queue-group grid, and supplies its context
 * menus. Alarms are held in a table on the monitor state, keyed by Guid. The key Guid.Empty holds
 * monitor-wide alarms, which are evaluated once per grid row against the matching data row. Any
 * other key is a device primary key, and those alarms are evaluated without a row. SetAlarms opens
 * the alarm configuration dialog over clones of the stored alarms; on OK it undoes and removes
 * every stored alarm, then rebuilds the table from the dialog's items and evaluates them at once.
 * EvaluateAlarms and the profile-loaded handler re-run the stored alarms over the same key split.
 */
namespace jaltaRen.WinForms.Monitors
{
	using System;
 	using System.Text;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Collections;
	using System.Resources;
    using jaltaRen.Framework.Common.Logging;

    using jaltaRen.Lookup;
    using jaltaRen.BAL.MessageDefinition;
    using jaltaRen.Framework.Common;
    using jaltaRen.Application.Data.Configuration;
    using static jaltaRen.Application.Data.Configuration.ApplicationData;


    using jaltaRen.Alarms.Client;
    using jaltaRen.Alarms.Common;
    using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;


    public partial class Monitor_QueueGroupNow : MonitorBase
    {
		/// <summary>
		/// Assembles the inputs for the alarm dialog: a template alarm, the list of performance
		/// variables, clones of the current alarms, column layout and value mappings. It shows the
		/// dialog and, only on OK, replaces the monitor's alarm table with the edited alarms.
		/// </summary>
		public void SetAlarms()
		{
			// The template below reads Rows[0] and DataRows[0], so with no data row or no grid row
			// there is nothing to build it from and the dialog is not shown.
			if (QueueGroupNowMonitorState.DeviceData.QueueGroupNow.Rows.Count == 0 || gridQueueGroupNow.DataRows.Count == 0)
			{
				return;
			}
			DeviceIDItem[] deviceIDItems = DeviceIDITems();
			Alarm alarm = new Alarm();
			// The template condition is bound to the first data row. Its single bounded item on
			// CallsWaiting spans 0 to Int32.MaxValue, so any non-negative count lies inside the
			// bounds.
			Condition condition = new Condition(QueueGroupNowMonitorState.DeviceData.QueueGroupNow.Rows[0]);
			BoundedConditionItem conditionItem = new BoundedConditionItem("CallsWaiting", (Int32)0, Int32.MaxValue, m_getPropertyValueDelegate);
			condition.AddConditionItem(conditionItem);
			// The template colour action targets the CallsWaiting cell of the first grid row,
			// keyed by that row's primary key. Both colours are Color.Empty, so the template
			// carries no colour of its own.
			XceedCellColourAction colourAction = new XceedCellColourAction(QueueGroupNowMonitorState.DeviceData.QueueGroupNow.Rows[0][cPkey],
				"CallsWaiting", gridQueueGroupNow.DataRows[0], System.Drawing.Color.Empty, System.Drawing.Color.Empty);

			alarm.AddAction(colourAction);
			alarm.AddCondition(condition);

            // Every variable below shares the same template alarm. The display name comes from
            // Strings, the second argument is the data field name, and the type is int for counts
            // and percentages or TimeSpan for durations.
            ArrayList variableList = new ArrayList();

            variableList.Add(new PerformanceVariable(Strings.Variable_CallsWaiting, "CallsWaiting", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LongestWaiting, "LongestWaiting", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_AgentsAvailable, "AgentsAvailable", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_ACD, "ACD", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Idle, "Idle", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_NonACD, "NonACD", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Out, "Out", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Unavailable, "Unavailable", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Offered, "Offered", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Handled, "Handled", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Abandoned, "Abandoned", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Interflow, "Interflow", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Requeue, "Requeue", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_AverageTTHandle, "AverageTTHandle", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_AverageTTAbandon, "AverageTTAbandon", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_AverageTalk, "AverageTalk", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_ServiceLevelPercentage, "ServiceLevelPercentage", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandledPercentage, "HandledPercentage", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy1, "HandleBy1", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy1Count, "HandleBy1Count", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy2, "HandleBy2", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy2Count, "HandleBy2Count", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy3, "HandleBy3", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy3Count, "HandleBy3Count", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy4, "HandleBy4", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_HandleBy4Count, "HandleBy4Count", typeof(int), alarm, true));   
            variableList.Add(new PerformanceVariable(Strings.Variable_TotalTalk, "TotalTalk", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_TotalQUnavailable, "TotalQUnavailable", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_CurrentQUnavailable, "CurrentQUnavailable", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourOffered, "LastHourOffered", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourTTHandle, "LastHourTTHandle", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourHandlePerc, "LastHourHandlePerc", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourTSF, "LastHourTSF", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourHandle, "LastHourHandle", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourAbdn, "LastHourAbdn", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourInterflow, "LastHourInterflow", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourUnavailable, "LastHourUnavailable", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourAvgHandle, "LastHourAvgHandle", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15Offered, "Last15Offered", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15TT, "Last15TT", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15HandlePerc, "Last15HandlePerc", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15TSF, "Last15TSF", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15Handle, "Last15Handle", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15Abdn, "Last15Abdn", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15Interflow, "Last15Interflow", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15Unavailable, "Last15Unavailable", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15HandleAvg, "Last15HandleAvg", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_AbdnPerc, "AbdnPerc", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_LastHourAbdnPerc, "LastHourAbdnPerc", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_Last15AbdnPerc, "Last15AbdnPerc", typeof(int), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_TotalWorktimer, "TotalWorktimer", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_TotalMakeBusy, "TotalMakeBusy", typeof(TimeSpan), alarm, true));
            variableList.Add(new PerformanceVariable(Strings.Variable_TotalOccupancy, "TotalOccupancy", typeof(TimeSpan), alarm, true));
            // The dialog takes a typed array, so the untyped list is copied into a
            // PerformanceVariable[] of the same length.
            PerformanceVariable[] performanceVariables = new PerformanceVariable[variableList.Count];
            variableList.CopyTo(performanceVariables);
            MonitorAlarmItemCollection monitorAlarmItems = new MonitorAlarmItemCollection();
            // Each stored alarm is passed to the dialog as a clone rather than the stored object.
            // A Guid.Empty key marks the item as covering the entire monitor; any other key leaves
            // the item's default scope.
            foreach (Object key in QueueGroupNowMonitorState.Alarms.Keys)
            {
                AlarmCollection alarmCollection = (AlarmCollection)QueueGroupNowMonitorState.Alarms[key];
                foreach (Alarm alarm1 in alarmCollection)
                {
                    MonitorAlarmItem monitorAlarmItem = new MonitorAlarmItem((Guid)key, alarm1.Clone() as Alarm);
                    if ((Guid)key == Guid.Empty)
                    {
                        monitorAlarmItem.Scope = AlarmItemScope.EntireMonitor;
                    }
                    monitorAlarmItems.Add(monitorAlarmItem);
                }
            }
            VariableValueMappings mappings = new VariableValueMappings(QueueGroupNowMonitorState.DeviceData);
            // A missing shared property counts as not auditor. In auditor mode the visibility
            // argument is false for the sound, notification, bring-to-front and email columns, the
            // same value given to the internal order-99 columns.
            object isInAuditorMode = MonitorController.MonitorState.GetSharedProperty("IsInAuditorMode", true);
            bool isAuditor = isInAuditorMode != null ? Convert.ToBoolean(isInAuditorMode) : false;
            // Columns with order 99 and no title carry item data only. The others are numbered 0
            // to 7 for display, and each of those from UpperBound on is given its own editor and
            // viewer.
            ColumnInfo[] columnInfo = new ColumnInfo[]
            {
                new ColumnInfo("Columns", string.Empty, false, 99, true),
                new ColumnInfo("Alarm", string.Empty, false, 99, true),
                new ColumnInfo("DeviceID", string.Empty, false, 99, true),
                new ColumnInfo("PerformanceVariableName", string.Empty, false, 99, true),
                new ColumnInfo("LowerBound", Strings.AlarmCol_LowerBound, true, 0, true, SystemColors.Control, null, null),
                new ColumnInfo("UpperBound", Strings.AlarmCol_UpperBound, true, 1, false, Color.Empty,
                               ThresholdAlarmItem.UpperBoundEditor, ThresholdAlarmItem.UpperBoundEditor),
                new ColumnInfo("ForegroundColor", Strings.AlarmCol_ForegroundColor, true, 2, false, Color.Empty,
                               MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                new ColumnInfo("Backgroundcolor", Strings.AlarmCol_Backgroundcolor, true, 3, false, Color.Empty,
                               MonitorAlarmItem.ColourEditor, MonitorAlarmItem.ColourViewer),
                new ColumnInfo("SoundAction", Strings.AlarmCol_SoundAction, !isAuditor, 4, false, Color.Empty,
                               MonitorAlarmItem.SoundEditor, MonitorAlarmItem.SoundViewer),
                new ColumnInfo("NotificationAction", Strings.AlarmCol_NotificationAction, !isAuditor, 5, false, Color.Empty,
                               MonitorAlarmItem.NotificationEditor, MonitorAlarmItem.NotificationViewer),
                new ColumnInfo("BringToFrontAction", Strings.AlarmCol_BringToFrontAction, !isAuditor, 6, false, Color.Empty,
                               MonitorAlarmItem.BringToFrontEditor, MonitorAlarmItem.BringToFrontViewer),
                new ColumnInfo("Scope", string.Empty, false, 99, true),
                new ColumnInfo("EmailAction", Strings.AlarmCol_EmailAction, !isAuditor, 7, false, Color.Empty,
                               MonitorAlarmItem.EmailEditor, MonitorAlarmItem.EmailViewer)
            };

            // The static CurrentMonitor is pointed at this monitor before the configuration is
            // built and shown.
            MonitorAlarmItem.CurrentMonitor = this;
            AlarmConfiguration alarmConfiguration =
                new AlarmConfiguration(deviceIDItems, performanceVariables, monitorAlarmItems, columnInfo,
                                       new CreateAlarmItemHandler(createDefaultMonitorAlarmItem),
                                       eVARIABLE_TYPE.eQGRPDATA, mappings);

            // Cancel or any result other than OK leaves the stored alarms untouched and only
            // disposes the configuration below.
            if (CccObjectModel.ShowDialog(alarmConfiguration) == DialogResult.OK)
            {
                // The keys are copied to an array first because the loop removes entries from the
                // table it would otherwise be enumerating.
                object[] keys = new object[QueueGroupNowMonitorState.Alarms.Keys.Count];
                QueueGroupNowMonitorState.Alarms.Keys.CopyTo(keys, 0);
                foreach (Object key in keys)
                {
                    AlarmCollection alarmCollection = (AlarmCollection)QueueGroupNowMonitorState.Alarms[key];
                    foreach (Alarm alarm1 in alarmCollection)
                    {
                        // Monitor-wide alarms acted on each grid row, so their actions are undone
                        // row by row. A device alarm's actions are undone once, with no row.
                        if (key.Equals(Guid.Empty))
                        {
                            foreach (Xceed.Grid.DataRow dataRowView in gridQueueGroupNow.DataRows)
                            {
                                alarm1.UnperformActions(dataRowView);
                            }
                        }
                        else
                        {
                            alarm1.UnperformActions();
                        }
                    }

                    QueueGroupNowMonitorState.Alarms.Remove(key);
                }

                // Filter items are removed from the returned collection before its alarm items are
                // applied.
                AlarmItemCollection alarmItemCollection = alarmConfiguration.Alarms;
                foreach (jaltaRen.Alarms.Client.FilterItem filterItem in alarmItemCollection.FilterItems)
                {
                    alarmItemCollection.RemoveFilterItem(filterItem);
                }

                foreach (MonitorAlarmItem monitorAlarmItem2 in alarmItemCollection)
                {
                    // An item is kept only if its device still exists in the queue-group table or
                    // it is monitor-wide. Items for devices no longer present are dropped
                    // silently.
                    if (this.QueueGroupNowMonitorState.DeviceData.QueueGroupNow.FindByPkey(monitorAlarmItem2.DeviceID) != null ||
                        monitorAlarmItem2.Scope == AlarmItemScope.EntireMonitor)
                    {
	                    AlarmCollection alarmCollection;
	                    // The table key follows the scope. For example, a monitor-wide item is
	                    // filed under Guid.Empty, while a row item for device G is filed under G.
	                    Guid key = Guid.Empty; //monitor
	                    if (monitorAlarmItem2.Scope != AlarmItemScope.EntireMonitor) //row
	                    {
	                    	key = monitorAlarmItem2.DeviceID; //row
	                    }

	                    // Get-or-create: several items with the same key end up in one shared
	                    // AlarmCollection.
	                    if (QueueGroupNowMonitorState.Alarms.Contains(key))
	                    {
	                        alarmCollection = (AlarmCollection)QueueGroupNowMonitorState.Alarms[key];
	                    }
	                    else
	                    {
	                        alarmCollection = new AlarmCollection();
	                        QueueGroupNowMonitorState.Alarms[key] = alarmCollection;
	                    }

	                    alarmCollection.Add(monitorAlarmItem2.Alarm);

                        // Each new alarm is evaluated straight away so its actions show without
                        // waiting for the next refresh. A monitor-wide alarm runs once per grid
                        // row, with the data row found through the row's primary-key cell.
                        if (monitorAlarmItem2.Scope == AlarmItemScope.EntireMonitor)
                        {
                            foreach (Xceed.Grid.DataRow  dataRowView in gridQueueGroupNow.DataRows)
                            {
                                DataRow dataRow = QueueGroupNowMonitorState.DeviceData.QueueGroupNow.FindByPkey((Guid)((Xceed.Grid.CellRow)dataRowView).Cells[cPkey].Value);
                                monitorAlarmItem2.Alarm.EvaluateAndPerform(dataRow, dataRowView, false);
                            }
                        }
                        else
                        {
                            monitorAlarmItem2.Alarm.EvaluateAndPerform(false);
                        }
                    }
                }
            }
            // The configuration is disposed on both the OK and the cancel paths.
            alarmConfiguration.Dispose();
        }

        /// <summary>
        /// The context-menu clear command removes all alarms through the base monitor's
        /// ClearAllAlarms.
        /// </summary>
        protected override void ClearAlarmsItem_Click(object sender, System.EventArgs e)
        {
            this.ClearAllAlarms();
        }

        
        /// <summary>
        /// Printing is handed to the queue-group controller, which is given the grid.
        /// </summary>
        protected override void PrintGridItem_Click(object sender, System.EventArgs e)
        {
            this.QueueGroupNowMonitorController.Print(gridQueueGroupNow);
        }

        /// <summary>
        /// Runs the base setup first, then shares the same menu with the grid and hooks its Opening
        /// event. Each call adds one more Opening handler.
        /// </summary>
        protected override void initContextMenu(ContextMenuStrip aContextMenuStrip)
        {
            base.initContextMenu(aContextMenuStrip);
           
            gridQueueGroupNow.ContextMenuStrip = aContextMenuStrip;

            aContextMenuStrip.Opening+=new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
        }

        /// <summary>
        /// SetRedirectColumnName
        /// </summary>
        private void RedirectColumnNames()
        {
            // Each column's Title and Tag are set to the same resource string. TotalTalk and
            // AverageTalk take the conversation-time names, and AverageTalk uses the abbreviated
            // one.
            colLastHourTTHandle.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.LastHourTTHandle;
            colLastHourTTHandle.Tag = jaltaRen.WinForms.Monitors.Resources.Columnnames.LastHourTTHandle;

            colTotalOccupancy.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalOccupancy;
            colTotalOccupancy.Tag = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalOccupancy;

            colNonACD.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.NonACD;
            colNonACD.Tag = jaltaRen.WinForms.Monitors.Resources.Columnnames.NonACD;

            colTotalTalk.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalConversationTime;
            colTotalTalk.Tag = jaltaRen.WinForms.Monitors.Resources.Columnnames.TotalConversationTime;

            colAverageTalk.Title = jaltaRen.WinForms.Monitors.Resources.Columnnames.AverageConversationTimeAbbreviatedName;
            colAverageTalk.Tag = jaltaRen.WinForms.Monitors.Resources.Columnnames.AverageConversationTimeAbbreviatedName;

        }

		/// <summary>
		/// Chooses which menu content to raise from what lies under the cursor. A data cell raises
		/// the device menu for that cell's queue group; anything else raises the monitor menu.
		/// </summary>
		private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (sender is ContextMenuStrip contextMenu)
			{
				//Determine which cell had the mouse over it
				System.Drawing.Point	pt  = this.PointToClient(Cursor.Position);
				// The screen cursor position is converted to this control's client coordinates
				// before the grid is hit-tested.
				object	keyObject  = this.gridQueueGroupNow.GetVisualGridElementAtPoint(pt);

				if ( keyObject is Xceed.Grid.DataCell )
				{
					Xceed.Grid.DataCell cell =  keyObject as Xceed.Grid.DataCell;
						
					try
					{
						// The row's primary key must unbox as a Guid. If reading or casting it
						// throws, the exception is caught and no device menu event is fired for
						// this opening.
						Guid pKey = (Guid)cell.ParentRow.Cells[cPkey].Value;
						jaltaRen.ApplicationBlockExtensions.UIProcess.ContextFunctionalityProvider.GetInstance().FireShowDeviceContextMenuEvent(this, contextMenu , DeviceTypes.QueueGroup, pKey, null, 0);
					}
					catch (Exception)
					{}
				}
				else
				{
					//the menu needs to be reinitialized
					jaltaRen.ApplicationBlockExtensions.UIProcess.ContextFunctionalityProvider.GetInstance().FireShowMonitorContextMenuEvent(this, contextMenuStrip);					
				}

				// Whichever branch ran, the alarm menu items are refreshed and Cancel is cleared
				// so the menu still opens.
				UpdateAlarmItemState();
				e.Cancel = false;
			}
		}

		/// <summary>
		/// Re-runs every stored alarm against current data. It does nothing while the object model
		/// reports a profile load in progress.
		/// </summary>
		private void EvaluateAlarms()
		{
			foreach (Object o in MonitorController.MonitorState.Alarms.Keys)
			{
				AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[o];
				foreach (Alarm alarm in alarmCollection)
				{
					// The data table is fetched on every pass; it serves to map each grid row's
					// primary key back to its data row.
					ApplicationData.QueueGroupNowDataTable dataTable = this.QueueGroupNowMonitorState.DeviceData.QueueGroupNow;

					if (!CccObjectModel.IsLoadingProfile)
					{
						// The Guid.Empty key holds monitor-wide alarms, so each one is evaluated
						// against every grid row and its data row. Device-keyed alarms are
						// evaluated once, without a row.
						if (o.Equals(Guid.Empty))
						{
							foreach (Xceed.Grid.DataRow dataRow in this.gridQueueGroupNow.DataRows)
							{
								alarm.EvaluateAndPerform(
									dataTable.FindByPkey((Guid)((Xceed.Grid.CellRow)dataRow).Cells[dataTable.PkeyColumn.ColumnName].Value),
									dataRow, false);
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
		/// Supplies the monitor-specific part of the context menu, with Size Grid To Frame and
		/// Filter items whose text comes from this type's component resources. It returns null for
		/// any sender other than this monitor, so a different monitor's request adds nothing here.
		/// </summary>
		private jaltaRen.ApplicationBlockExtensions.UIProcess.ShowContextMenuEventReturnData? queueGroupNowMenuItem(object aSender)
		{
			jaltaRen.ApplicationBlockExtensions.UIProcess.ShowContextMenuEventReturnData? retVal = null;

			if (aSender == this)
			{
				/////////////////////////////////////////////
				//Create a Context Menu for the monitor level
                var resources = new System.ComponentModel.ComponentResourceManager(GetType());
                var aMenu = new ContextMenuStrip();
                aMenu.Items.Add(resources.GetString("SizeGridToFrameItem.Text"), null, new EventHandler(this.SizeGridToFrameItem_Click));
                aMenu.Items.Add(resources.GetString("FilterItem.Text"), null, new EventHandler(this.FilterItem_Click));
                
				// The menu is tagged as the monitor-specific portion so the receiver can place it
				// among the other menu parts.
				retVal = new jaltaRen.ApplicationBlockExtensions.UIProcess.ShowContextMenuEventReturnData(aMenu, jaltaRen.ApplicationBlockExtensions.UIProcess.MenuTypeOrder.eMonitorSpecificPortion);
			}

			return retVal;
		}

		/// <summary>
		/// Evaluates every stored alarm once a profile has loaded. It uses the same key split as
		/// EvaluateAlarms, but it does not check IsLoadingProfile.
		/// </summary>
		private void CCCObjectModel_LoadedProfile(object sender, System.EventArgs e)
		{
			foreach (Object o in MonitorController.MonitorState.Alarms.Keys)
			{
				AlarmCollection alarmCollection = (AlarmCollection)MonitorController.MonitorState.Alarms[o];
				foreach (Alarm alarm in alarmCollection)
				{
					if (o.Equals(Guid.Empty))
					{
						foreach (Xceed.Grid.DataRow dataRowView in gridQueueGroupNow.DataRows)
						{
							// A failure on one grid row is logged as a warning and the loop goes
							// on to the next row. Device-keyed alarms below have no such guard.
							try
							{
                                DataRow aRow = QueueGroupNowMonitorState.DeviceData.QueueGroupNow.FindByPkey((Guid)((Xceed.Grid.CellRow)dataRowView).Cells[cPkey].Value);
                                alarm.EvaluateAndPerform(aRow, dataRowView, false);
							}
							catch (Exception ex)
							{
								Logger.Log(this, Level.eWARNING, "Exception evaluating alarms {0}", new object[]{ex});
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
}

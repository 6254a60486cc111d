/*
 * Handles the alarm and row-filter side of the queue-group monitor grid and restores its saved
 * look from QueueGroupNowMonitorState. Saved properties, such as the title, stylesheet, grouping,
 * header height, sticky columns and the filter, are applied by LoadMonitorPropertiesFromState,
 * which state-change events call again. Alarms are kept in QueueGroupNowMonitorState.Alarms, keyed
 * by a queue-group pkey, with Guid.Empty holding the set that applies to every grid row. Row
 * changes, shown-device changes and alarm resets re-evaluate these alarms against the grid rows.
 * The filter keeps a variable, a comparer and a value in fields and in state; RefilterRows hides
 * rows and rebuilds the footer that describes the filter. The last handlers persist layout
 * changes, apply time formats, keep non-sticky columns from being dropped onto sticky ones, and
 * bind the queue detail grids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xceed.Grid;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Client;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForms;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueGroupNow : MonitorBase
    {
        #region Methods

        /// <summary>
        /// Copies the saved monitor state onto the form and grid. It runs at load and again when a
        /// "MonitorProperties" state change arrives, so each step must give the same result when
        /// run twice.
        /// </summary>
        private void LoadMonitorPropertiesFromState()
        {
            // An empty saved title means none was stored, so the current form text is written back
            // into state instead of being overwritten.
            if (QueueGroupNowMonitorState.Title != string.Empty)
            {
                Text = QueueGroupNowMonitorState.Title;
            }
            else
            {
                QueueGroupNowMonitorState.Title = Text;
            }

            // If a style sheet has been set
            if (QueueGroupNowMonitorState.GridStyle != null)
            {
                // The saved stylesheet is a stream that may already have been read by an earlier
                // load, so it is rewound before Xceed loads it.
                QueueGroupNowMonitorState.GridStyle.Position = 0;
                m_gridStyle = Xceed.Grid.StyleSheet.Load(QueueGroupNowMonitorState.GridStyle);
            }
            // otherwise create a default one
            else
            {
                m_gridStyle = new Xceed.Grid.StyleSheet
                {
                    ColumnManagerRow =
                    {
                        HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left
                    },
                    Grid =
                    {
                        Font = new Font("Tahoma", 8.0f)
                    }
                };
            }

            // Apply the stylesheet to the grid
            gridQueueGroupNow.ApplyStyleSheet(m_gridStyle);


            // Grouping follows the saved group-panel flag; groupByRow1_VisibleChanged writes that
            // flag back whenever the panel is shown or hidden.
            if (!QueueGroupNowMonitorState.GroupPanelVisible)
            {
                jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.GridGroupingUtil.DisableGrouping(gridQueueGroupNow);
            }
            else
            {
                jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.GridGroupingUtil.EnableGrouping(gridQueueGroupNow);
            }

            // This height is set again at the end of the method with a fallback of 55 for a zero
            // value.
            columnManagerRow1.Height = QueueGroupNowMonitorState.ColumnManagerHeight;

            // A non-null CompareValue is what marks a saved filter; FilterItem_Click sets it to
            // null when the filter is turned off. The comparer and variable are only restored
            // together with it, and RefilterRows reads all three fields.
            if (QueueGroupNowMonitorState.CompareValue != null)
            {
                m_comparer = QueueGroupNowMonitorState.Comparer;
                m_compareValue = QueueGroupNowMonitorState.CompareValue;
                mFilterPerformanceVariable = QueueGroupNowMonitorState.FilterPerformanceVariable;
                RefilterRows();
            }
            gridQueueGroupNow.ScrollBars = QueueGroupNowMonitorState.GridScrollBars;

            // When no column states are saved, m_fixedColumns keeps whatever value it already had.
            if (QueueGroupNowMonitorState.ColumnStates != null)
            {
                var lFixedColumns = new System.Collections.ArrayList();

                foreach (string currentColumn in QueueGroupNowMonitorState.ColumnStates.Keys)
                {
                    // Each entry is cast to ColumnStateInfo, so every value in ColumnStates must
                    // be of that type.
                    if (((ColumnStateInfo)(QueueGroupNowMonitorState.ColumnStates[currentColumn])).IsSticky)
                    {
                        lFixedColumns.Add(currentColumn);
                    }
                }

                m_fixedColumns = new string[lFixedColumns.Count];
                lFixedColumns.CopyTo(m_fixedColumns, 0);
            }

            // The old extender is disposed before a new one is made, so repeated loads leave only
            // one extender attached to the grid.
            if (m_extender != null)
            {
                m_extender.Dispose();
            }
            m_extender = new GridExtender(gridQueueGroupNow, m_fixedColumns,
                QueueGroupNowMonitorState);

            // A saved height of 0 is treated as unset. For example, a stored 0 gives a 55-pixel
            // header and a stored 40 gives 40.
            columnManagerRow1.Height = QueueGroupNowMonitorState.ColumnManagerHeight != 0 ? QueueGroupNowMonitorState.ColumnManagerHeight : 55;
        }

        /// <summary>
        /// Undoes every alarm action, then re-initialises each stored alarm and evaluates it again
        /// against the current grid rows.
        /// </summary>
        private void ResetAlarms()
        {
            // Old actions are undone first so that colours or notifications from the previous
            // evaluation do not stay behind after re-evaluation.
            ClearAllAlarms();
            Form lookObject = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;

            //loop through each id that is associated with an alarm
            foreach (Object lKey in MonitorController.MonitorState.Alarms.Keys)
            {
                // Each value in the alarm table is cast to AlarmCollection; the key is later cast
                // to Guid, so every key must be a Guid.
                jaltaRen.Alarms.Common.AlarmCollection lAlarms = (jaltaRen.Alarms.Common.AlarmCollection)MonitorController.MonitorState.Alarms[lKey];

                //loop through each alarm that is associated with an id
                foreach (jaltaRen.Alarms.Common.Alarm lAlarm in lAlarms)
                {
                    // A new variable table is built for each alarm, so a target row set for one
                    // alarm never leaks into the next one.
                    Hashtable lAdditionalVariables = new Hashtable();
                    lAdditionalVariables["bringToFrontMonitor"] = this;
                    lAdditionalVariables["bringToFrontTarget"] = lookObject;
                    lAdditionalVariables["notificationOwner"] = lookObject;
                    lAdditionalVariables["notificationVariables"] = new jaltaRen.BAL.MessageDefinition.VariableValueMappings(QueueGroupNowMonitorState.DeviceData);

                    // If this alarm is an individual alarm
                    if (!lKey.Equals(Guid.Empty))
                    {
                        // For a per-group alarm, the grid row whose pkey cell equals the key is
                        // handed over as the colour target. If no row matches, the entry is simply
                        // not set.
                        foreach (Xceed.Grid.DataRow currentRow in gridQueueGroupNow.DataRows)
                        {
                            if (currentRow.Cells[colPkey.FieldName].Value.Equals((Guid)lKey))
                            {
                                lAdditionalVariables["XCeedCellCoulourActionTargetRow"] = currentRow;
                                break;
                            }
                        }
                    }

                    try
                    {
                        // Initialisation failures are logged and the loop goes on, so one broken
                        // alarm does not stop the others from being reset.
                        lAlarm.Initialize(QueueGroupNowMonitorState.DeviceData.QueueGroupNow.FindByPkey((Guid)lKey), lAdditionalVariables, m_getPropertyValueDelegate);
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, Level.Exception, "Error initializing alarms {0}", e);
                    }

                    // While a profile is loading, alarms are initialised but not evaluated.
                    if (!jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile)
                    {
                        if (lKey.Equals(Guid.Empty))
                        {
                            // An all-rows alarm is evaluated once per grid row, each time against
                            // the data row found by that row's pkey. Errors on one row are logged
                            // and the next row is still processed.
                            foreach (Xceed.Grid.DataRow row in gridQueueGroupNow.DataRows)
                            {
                                try
                                {
                                    System.Data.DataRow lTarget = QueueGroupNowMonitorState.DeviceData.QueueGroupNow.FindByPkey((Guid)row.Cells[cPkey].Value);

                                    // perform the actions
                                    lAlarm.EvaluateAndPerform(lTarget, row, false);
                                }
                                catch (Exception e)
                                {
                                    Logger.Log(this, Level.Exception, "Error evaluating alarms {0}", e);
                                }
                            }
                        }
                        else
                        {
                            lAlarm.EvaluateAndPerform( false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to monitor-state changes by key. "MonitorProperties" reloads the visual settings.
        /// "DisplayedDevices" drops the alarms of groups that are no longer shown and re-runs the
        /// remaining alarms.
        /// </summary>
        private void Monitor_AgentStateByPosition_StateChanged(object sender, StateChangedEventArgs e)
        {
            switch (e.Key)
            {
                case "MonitorProperties":
                    // The reload is passed through CccObjectModel.Invoke rather than run directly
                    // in the handler.
                    jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke((MethodInvoker) delegate
                                                             {
                                                                 LoadMonitorPropertiesFromState();
                                                             });
                    break;
                case "DisplayedDevices":
                    if (!jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile)
                    {
                        // For this key, the event arguments must be a
                        // MonitorStateChangedEventArgs, or the cast throws.
                        var lMonitorStateChange = (jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime.MonitorStateChangedEventArgs)e;
                        // Alarms of removed groups are deleted before re-evaluation, so they are
                        // not run again.
                        foreach (Guid deviceRow in lMonitorStateChange.DisplayedDevicesRemoved)
                        {
                            QueueGroupNowMonitorState.Alarms.Remove(deviceRow);
                        }

                        // When an all-rows set exists, only that set is evaluated here, per grid
                        // row; per-group alarms are only evaluated in the else branch.
                        if (QueueGroupNowMonitorState.Alarms.Contains(Guid.Empty))
                        {
                            var lAlarms = (jaltaRen.Alarms.Common.AlarmCollection)QueueGroupNowMonitorState.Alarms[Guid.Empty];
                            foreach (Xceed.Grid.DataRow row in gridQueueGroupNow.DataRows)
                            {
                                try
                                {
                                    System.Data.DataRow lTarget = QueueGroupNowMonitorState.DeviceData.QueueGroupNow.FindByPkey((Guid)row.Cells[cPkey].Value);
                                    // lPerformed maps the property tested by an alarm's first
                                    // condition item to whether an earlier alarm on that property
                                    // returned true. It is rebuilt for each grid row.
                                    Hashtable lPerformed = new Hashtable();
                                    foreach (jaltaRen.Alarms.Common.Alarm lAlarm in lAlarms)
                                    {
                                        Boolean lAlreadyPerformed = false;
                                        // Each alarm must have at least one condition with at
                                        // least one condition item, or this indexing throws.
                                        String lProperty = lAlarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                        if (lPerformed.ContainsKey(lProperty))
                                        {
                                            lAlreadyPerformed = (Boolean)lPerformed[lProperty];
                                        }
                                        // The last argument stays true until an alarm on the same
                                        // property returns true. For example, with alarms A, B and
                                        // C on one property: A returns false, so the entry is
                                        // false; B is still called with true and returns true; C
                                        // is then called with false and the entry stays true.
                                        Boolean lResult = lAlarm.EvaluateAndPerform(lTarget, row, !lAlreadyPerformed);
                                        if (!lAlreadyPerformed)
                                        {
                                            // The entry is only written while nothing has yet
                                            // returned true, so a later false result cannot clear
                                            // an earlier true one.
                                            lPerformed[lProperty] = lResult;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(this, Level.Exception, "Error evaluating alarms {0}", ex);
                                }
                            }
                        }
                        else
                        {
                            // Without an all-rows set, each displayed group's own alarms are
                            // evaluated, using the same one-winner-per-property rule but with a
                            // fresh table for each group.
                            foreach (Guid lKey in QueueGroupNowMonitorState.GetDisplayedDevices())
                            {
                                var lPerformed = new Hashtable();
                                var lAlarms = QueueGroupNowMonitorState.Alarms[lKey] as jaltaRen.Alarms.Common.AlarmCollection;
                                // The "as" cast leaves lAlarms null for groups with no stored
                                // alarms, and those groups are skipped.
                                if (lAlarms != null)
                                {
                                    foreach (jaltaRen.Alarms.Common.Alarm lAlarm in lAlarms)
                                    {
                                        Boolean lAlreadyPerformed = false;
                                        String lProperty = lAlarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                        if (lPerformed.ContainsKey(lProperty))
                                        {
                                            lAlreadyPerformed = (Boolean)lPerformed[lProperty];
                                        }
                                        Boolean lResult = lAlarm.EvaluateAndPerform(!lAlreadyPerformed);
                                        if (!lAlreadyPerformed)
                                        {
                                            lPerformed[lProperty] = lResult;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Enables the Alarms context-menu entry only while at least one device is displayed.
        /// </summary>
        private void UpdateAlarmItemState()
        {
            ToolStripItem lAlarmItem = GetMenuStripItemByText();
            if (lAlarmItem != null)
            {
                lAlarmItem.Enabled = QueueGroupNowMonitorState.GetDisplayedDevices().Any();
            }
        }

        /// <summary>
        /// Finds the entry by matching its text to AlarmsItem.Text. It returns null when no entry
        /// has that text, and the caller then does nothing.
        /// </summary>
        private ToolStripItem GetMenuStripItemByText()
        {
            return contextMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault(item => item.Text.Equals(AlarmsItem.Text));
        }

        /// <summary>
        /// Reads a named column from a QueueGroupNowRow. It returns null for other objects, for
        /// rows that are not accessible, and when the indexer throws, and the error is logged in
        /// that last case.
        /// </summary>
        private Object GetPropertyValue(Object objectData, String property)
        {
            Object lValue = null;

            if (objectData is QueueGroupNowRow)
            {
                var lRow = objectData as QueueGroupNowRow;
                if (lRow.IsAccessible())
                {
                    try
                    {
                        lValue = lRow[property];
                    }
                    catch (Exception e)
                    {
                        Logger.Log(this, Level.Exception, "Error getting property value {0}", e);
                    }
                }
            }

            return lValue;
        }

        /// <summary>
        /// Prepares an alarm for one queue group. It points the first condition at the group's data
        /// row, resets bounded ranges whose type does not match the variable, and aims each known
        /// action at the group, then wraps the alarm in a MonitorAlarmItem.
        /// </summary>
        private jaltaRen.Alarms.Client.AlarmItem createDefaultMonitorAlarmItem(Object deviceID,
                                                                                  jaltaRen.Alarms.Common.Alarm alarm,
                                                                                  jaltaRen.Alarms.Client.PerformanceVariable performanceVariable)
        {
            // Populate condition targets
            alarm.Conditions[0].ConditionTarget = QueueGroupNowMonitorState.DeviceData.QueueGroupNow.FindByPkey((Guid)deviceID);

            // Check if there are bounded condition items
            foreach (jaltaRen.Alarms.Common.Condition lCondition in alarm.Conditions)
            {
                // Only bounded items are adjusted, and only when the stored LowerValue type
                // differs from the variable's type. LowerValue must therefore be non-null.
                foreach (jaltaRen.Alarms.Common.IConditionItem lConditionItem in lCondition.ConditionItems)
                {
                    if (lConditionItem is jaltaRen.Alarms.Common.BoundedConditionItem)
                    {
                        var lBoundedConditionItem = lConditionItem as jaltaRen.Alarms.Common.BoundedConditionItem;

                        // Take into account the types of the values
                        if ((performanceVariable.VariableType == typeof(Int32)) && (performanceVariable.VariableType != lBoundedConditionItem.LowerValue.GetType()))
                        {
                            // Example: for an Int32 variable whose bounds still hold TimeSpan
                            // values, the range becomes 0 to Int32.MaxValue, so it covers every
                            // non-negative count.
                            lBoundedConditionItem.LowerValue = 0;
                            lBoundedConditionItem.UpperValue = Int32.MaxValue;
                        }
                        if ((performanceVariable.VariableType == typeof(TimeSpan)) && (performanceVariable.VariableType != lBoundedConditionItem.LowerValue.GetType()))
                        {
                            // Example: for a TimeSpan variable whose bounds still hold Int32
                            // values, the range becomes TimeSpan.Zero to TimeSpan.MaxValue.
                            lBoundedConditionItem.LowerValue = TimeSpan.Zero;
                            lBoundedConditionItem.UpperValue = TimeSpan.MaxValue;
                        }
                    }
                }
            }

            // Populate action targets
            foreach (jaltaRen.Alarms.Common.IAction lAction in alarm.Actions)
            {
                // A colour action gets both the device id and the grid row whose pkey cell equals
                // it. If no row matches, Row is left as it was.
                if (lAction is XceedCellColourAction)
                {
                    var lCellColourAction = lAction as XceedCellColourAction;
                    lCellColourAction.DeviceID = deviceID;
                    foreach (Xceed.Grid.DataRow currentRow in gridQueueGroupNow.DataRows)
                    {
                        if (currentRow.Cells[cPkey].Value.Equals(deviceID))
                        {
                            lCellColourAction.Row = currentRow;
                            break;
                        }
                    }
                }
                else if (lAction is NotificationAction)
                {
                    // The notification action's device id is typed as Guid, so deviceID is unboxed
                    // here; a non-Guid id throws.
                    var lNotificationAction = lAction as NotificationAction;
                    lNotificationAction.DeviceID = (Guid)deviceID;
                }
                else if (lAction is BringToFrontAction)
                {
                    var lBringToFrontAction = lAction as BringToFrontAction;
                    lBringToFrontAction.DeviceID = deviceID;
                }
            }

            // The returned item also unboxes deviceID, so callers must pass a boxed Guid.
            return new MonitorAlarmItem((Guid)deviceID, alarm);
        }


        /// <summary>
        /// Re-evaluates alarms when a group's data row changes. It does nothing while a profile
        /// loads, for detached rows, and for groups that are not displayed.
        /// </summary>
        void QueueGroupNow_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (!jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsLoadingProfile)
            {
                if (e.Row.RowState != DataRowState.Detached)
                {
                    // The key is the first value returned by getKeyForRow, cast to Guid.
                    var lKey = (Guid)QueueGroupNowMonitorController.getKeyForRow(e.Row)[0];
                    if (QueueGroupNowMonitorState.GetDisplayedDevices().Contains(lKey))
                    {
                        // The all-rows set takes priority: when it exists, this group's own alarms
                        // are not evaluated for this change.
                        if (QueueGroupNowMonitorState.Alarms.Contains(Guid.Empty))
                        {
                            var lAlarms = (jaltaRen.Alarms.Common.AlarmCollection)QueueGroupNowMonitorState.Alarms[Guid.Empty];
                            var lPerformed = new Hashtable();
                            // FirstOrDefault leaves lRow null when the group has no row in the
                            // grid yet, and that null is passed on to EvaluateAndPerform.
                            Xceed.Grid.DataRow lRow = gridQueueGroupNow.DataRows.Cast<Xceed.Grid.DataRow>().FirstOrDefault(currentRow => currentRow.Cells[cPkey].Value.Equals((Guid)lKey));
                            foreach (jaltaRen.Alarms.Common.Alarm lAlarm in lAlarms)
                            {
                                bool lAlreadyPerformed = false;
                                string lProperty = lAlarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                if (lPerformed.ContainsKey(lProperty))
                                {
                                    lAlreadyPerformed = (bool)lPerformed[lProperty];
                                }
                                // The same one-winner-per-property rule as in the state-change
                                // handler applies, with a table built fresh for this single
                                // change.
                                bool lResult = lAlarm.EvaluateAndPerform(e.Row, lRow, !lAlreadyPerformed);
                                if (!lAlreadyPerformed)
                                {
                                    lPerformed[lProperty] = lResult;
                                }
                            }
                        }
                        else if (QueueGroupNowMonitorState.Alarms.Contains(lKey))
                        {
                            // Only the changed group's alarm collection is evaluated, not the
                            // alarms of the other displayed groups.
                            var lAlarms = (jaltaRen.Alarms.Common.AlarmCollection)QueueGroupNowMonitorState.Alarms[lKey];
                            var lPerformed = new Hashtable();
                            foreach (jaltaRen.Alarms.Common.Alarm lAlarm in lAlarms)
                            {
                                bool lAlreadyPerformed = false;
                                string lProperty = lAlarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;
                                if (lPerformed.ContainsKey(lProperty))
                                {
                                    lAlreadyPerformed = (bool)lPerformed[lProperty];
                                }
                                bool lResult = lAlarm.EvaluateAndPerform(!lAlreadyPerformed);
                                if (!lAlreadyPerformed)
                                {
                                    lPerformed[lProperty] = lResult;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the filter dialog for the grid's columns, pre-filled with the current filter, and
        /// applies, replaces or clears the filter depending on the result.
        /// </summary>
        private void FilterItem_Click(object sender, EventArgs e)
        {
            // These two columns are never offered as filter variables.
            var lExcludeColumns = new System.Collections.ArrayList(new [] { colMediaServer.FieldName, colMitaiQueueStatus.FieldName });
            System.Collections.ArrayList lColumnList = new System.Collections.ArrayList();

            foreach (Xceed.Grid.Column currentColumn in gridQueueGroupNow.Columns)
            {
                if (lExcludeColumns.IndexOf(currentColumn.FieldName) < 0)
                {
                    // For lookup columns, the dialog is given the lookup type instead of the
                    // stored data type, since RefilterRows compares against the looked-up value.
                    if (currentColumn.CellViewer is LookupViewer)
                    {
                        var lViewer = currentColumn.CellViewer as LookupViewer;
                        lColumnList.Add(new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable(currentColumn.Title, currentColumn.FieldName, lViewer.LookupType));
                    }
                    else
                    {
                        lColumnList.Add(new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable(currentColumn.Title, currentColumn.FieldName, currentColumn.DataType));
                    }
                }
            }

            jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable[] lAllPerfVariableTypes =
                new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable[lColumnList.Count];
            lColumnList.CopyTo(lAllPerfVariableTypes);

            // A fixed footer row only exists while a filter is active, because RefilterRows adds
            // one only for a non-null compare value. Its presence is what decides whether the
            // dialog opens with filtering on.
            var dlg = new jaltaRen.WinForms.Monitors.DataFilteringDialog(lAllPerfVariableTypes)
                          {
                              PerformFiltering = (gridQueueGroupNow.FixedFooterRows.Count > 0)
                          };


            if (dlg.PerformFiltering)
            {
                dlg.PerformanceVariable = mFilterPerformanceVariable;
                dlg.ValueComparer = m_comparer;
                // Int32 and Single filters keep their value as the decimal taken from
                // NumericValue. DateTime filters keep a TimeSpan taken from TimeValue. The casts
                // here depend on those stored types.
                if (mFilterPerformanceVariable.VariableType == typeof(Int32) || mFilterPerformanceVariable.VariableType == typeof(Single))
                {
                    dlg.NumericValue = (Decimal)m_compareValue;
                }
                else if (mFilterPerformanceVariable.VariableType == typeof(TimeSpan) || mFilterPerformanceVariable.VariableType == typeof(DateTime))
                {
                    dlg.TimeValue = (TimeSpan)m_compareValue;
                }
                else if (mFilterPerformanceVariable.VariableType == typeof(string))
                {
                    dlg.TextValue = (String)m_compareValue;
                }
            }

            if (DialogResult.OK == dlg.ShowDialog())
            {
                // All rows are made visible and the footer is cleared inside BeginInit/EndInit, so
                // the grid sees the whole change as one batch.
                gridQueueGroupNow.BeginInit();
                foreach (Xceed.Grid.DataRow currentRow in gridQueueGroupNow.DataRows)
                {
                    currentRow.Visible = true;
                }
                gridQueueGroupNow.FixedFooterRows.Clear();
                if (dlg.PerformFiltering)
                {
                    mFilterPerformanceVariable = dlg.PerformanceVariable;
                    m_comparer = dlg.ValueComparer;
                    if (mFilterPerformanceVariable.VariableType == typeof(Int32) || mFilterPerformanceVariable.VariableType == typeof(Single))
                    {
                        m_compareValue = dlg.NumericValue;
                    }
                    else if (mFilterPerformanceVariable.VariableType == typeof(TimeSpan) || mFilterPerformanceVariable.VariableType == typeof(DateTime))
                    {
                        m_compareValue = dlg.TimeValue;
                    }
                    else if (mFilterPerformanceVariable.VariableType == typeof(string))
                    {
                        m_compareValue = dlg.TextValue;
                    }
                    // The rows are refiltered before the new filter is written to state;
                    // MakeStateDirty marks it to be saved.
                    RefilterRows();
                    QueueGroupNowMonitorState.Comparer = m_comparer;
                    QueueGroupNowMonitorState.CompareValue = m_compareValue;
                    QueueGroupNowMonitorState.FilterPerformanceVariable = mFilterPerformanceVariable;
                    QueueGroupNowMonitorState.MakeStateDirty();
                }
                else
                {
                    // Turning the filter off clears the current and the saved CompareValue. A null
                    // value means "no filter" on reload.
                    m_compareValue = null;
                    QueueGroupNowMonitorState.CompareValue = null;
                    QueueGroupNowMonitorState.MakeStateDirty();
                }
                gridQueueGroupNow.EndInit();
            }
            // The dialog is disposed whether the user confirmed or cancelled.
            dlg.Dispose();
        }

        /// <summary>
        /// Shows every row, then, when a compare value is set, hides rows that fail the filter and
        /// adds a footer that describes the filter. With a null compare value, all rows stay
        /// visible and no footer is added.
        /// </summary>
        private void RefilterRows()
        {
            foreach (Xceed.Grid.DataRow currentRow in gridQueueGroupNow.DataRows)
            {
                currentRow.Visible = true;
            }
            if (m_compareValue != null)
            {
                foreach (Xceed.Grid.DataRow currentRow in gridQueueGroupNow.DataRows)
                {
                    // The cell is looked up by the variable's ActualName, so that column must
                    // still exist in the grid.
                    Xceed.Grid.Cell lCell = currentRow.Cells[mFilterPerformanceVariable.ActualName];
                    var lLookupViewer = gridQueueGroupNow.Columns[mFilterPerformanceVariable.ActualName].CellViewer as LookupViewer;
                    // For lookup columns the displayed lookup value is compared, not the stored
                    // key.
                    Object lTargetValue = lLookupViewer != null ? lLookupViewer.GetLookupValue(lCell.Value) : lCell.Value;

                    // Cell values are converted to the type the filter value was stored as: a
                    // DateTime becomes its time of day, and an int or Single becomes a decimal.
                    // Example: a cell holding 7 becomes 7m.
                    if (lTargetValue is DateTime)
                    {
                        lTargetValue = ((DateTime)(lTargetValue)).TimeOfDay;
                    }
                    else if (lTargetValue is int || lTargetValue is Single)
                    {
                        lTargetValue = Convert.ToDecimal(lTargetValue);
                    }
                    // If the filter value is not IComparable, the result stays 0 and every row
                    // counts as equal to it.
                    var lCompareValue = 0;
                    if (m_compareValue is IComparable)
                    {
                        var lSourceValue = m_compareValue as IComparable;
                        // The filter value is compared to the cell, so a positive result means the
                        // filter value is larger. Example: with a filter value of 10m and a cell
                        // of 7m, the result is 1.
                        lCompareValue = lSourceValue.CompareTo(lTargetValue);
                    }

                    // A row is hidden when it fails the chosen test. Equals hides anything
                    // unequal. GreaterOrEqual hides cells below the filter value (the 7 against 10
                    // example above). GreaterThan hides cells at or below it. LessOrEqual hides
                    // cells above it. LessThan hides cells at or above it.
                    if (((m_comparer == jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.CompareOperationType.Equals) && lCompareValue != 0)
                        || ((m_comparer == jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.CompareOperationType.GreaterOrEqual) && lCompareValue > 0)
                        || ((m_comparer == jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.CompareOperationType.GreaterThan) && lCompareValue > -1)
                        || ((m_comparer == jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.CompareOperationType.LessOrEqual) && lCompareValue < 0)
                        || ((m_comparer == jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.CompareOperationType.LessThan) && lCompareValue < 1))
                    {
                        currentRow.Visible = false;
                    }
                }
            }
            gridQueueGroupNow.FixedFooterRows.Clear();
            if (m_compareValue != null)
            {
                // The comparer's integer value indexes this array, so its order must match the
                // enum's order.
                string[] lComparerStrings = { "=", ">", "<", ">=", "<=" };
                // The footer reads as the variable's display name, the operator symbol and the
                // value, separated by spaces.
                var lFooterString = new System.Text.StringBuilder();
                lFooterString.Append(mFilterPerformanceVariable.DisplayName);
                lFooterString.Append(" ");
                lFooterString.Append(lComparerStrings[(int)m_comparer]);
                lFooterString.Append(" ");
                lFooterString.Append(m_compareValue);
                var lFooter = new TextRow(lFooterString.ToString());
                gridQueueGroupNow.FixedFooterRows.Add(lFooter);
            }
        }

        /// <summary>
        /// Saves the group panel's visibility. When the panel is hidden, it also removes all group
        /// templates and regroups, so the rows are not left grouped with no panel to undo it.
        /// </summary>
        private void groupByRow1_VisibleChanged(object sender, EventArgs e)
        {
            bool lGroupPanelVisible = groupByRow1.Visible;
            QueueGroupNowMonitorState.GroupPanelVisible = lGroupPanelVisible;
            QueueGroupNowMonitorState.MakeStateDirty();
            if (!lGroupPanelVisible)
            {
                gridQueueGroupNow.GroupTemplates.Clear();
                gridQueueGroupNow.UpdateGrouping();
            }
        }

        /// <summary>
        /// Saves a column-header height the user has changed, so LoadMonitorPropertiesFromState can
        /// restore it.
        /// </summary>
        private void columnManagerRow1_HeightChanged(object sender, EventArgs e)
        {
            QueueGroupNowMonitorState.ColumnManagerHeight = columnManagerRow1.Height;
            QueueGroupNowMonitorState.MakeStateDirty();
        }

        /// <summary>
        /// Re-applies the filter whenever the grid's rows change, so that new rows are filtered too
        /// and the footer is rebuilt.
        /// </summary>
        private void gridQueueGroupNow_DataRowsChanged(object sender, EventArgs e)
        {
            RefilterRows();
        }


        /// <summary>
        /// Fits the column widths to the grid and marks the state dirty so the new widths are
        /// saved.
        /// </summary>
        private void SizeGridToFrameItem_Click(object sender, EventArgs e)
        {
            jaltaRen.WinForms.CustomControls.GridColResizer.FitColsToGrid(gridQueueGroupNow);
            QueueGroupNowMonitorState.MakeStateDirty();
        }

        /// <summary>
        /// An all-rows alarm set is undone on every grid row. Every per-group alarm is undone
        /// too.
        /// </summary>
        public void ClearAllAlarms()
        {
            // All-rows actions are undone for each grid row, since that is where they were
            // performed.
            if (QueueGroupNowMonitorState.Alarms.Contains(Guid.Empty))
            {
                var lAlarms = (jaltaRen.Alarms.Common.AlarmCollection)QueueGroupNowMonitorState.Alarms[Guid.Empty];
                foreach (Xceed.Grid.DataRow currentRow in gridQueueGroupNow.DataRows)
                {
                    foreach (jaltaRen.Alarms.Common.Alarm lAlarm in lAlarms)
                    {
                        lAlarm.UnperformActions(currentRow);
                    }
                }
            }
            // Per-group alarms are undone without a row; the Guid.Empty entry is skipped because
            // the step above has already handled it.
            foreach (DictionaryEntry lEntry in QueueGroupNowMonitorState.Alarms)
            {
                if (!lEntry.Key.Equals(Guid.Empty))
                {
                    var lAlarms = (jaltaRen.Alarms.Common.AlarmCollection)lEntry.Value;
                    foreach (jaltaRen.Alarms.Common.Alarm lAlarm in lAlarms)
                    {
                        lAlarm.UnperformActions();
                    }
                }
            }
        }

        /// <summary>
        /// Applies the shared time and day display settings to the time-span viewer; other property
        /// names are ignored.
        /// </summary>
        private void DockingState_GlobalSharedPropertyChanged(jaltaRen.ApplicationBlockExtensions.UIProcess.SharedPropertyChangedEventArgs e)
        {
            switch (e.Name)
            {
                case "PFTimeFormat":
                    SetTimeFormat(e.Value);
                    break;
                case "PFDayFormat":
                    SetDayFormat(e.Value);
                    break;
            }
        }

        /// <summary>
        /// A null value leaves the viewer unchanged. Unknown enum values still trigger a repaint
        /// but change nothing.
        /// </summary>
        private void SetTimeFormat(Object oFormat)
        {
            if (oFormat != null)
            {
                switch ((ePFTimeFormat)oFormat)
                {
                    case ePFTimeFormat.eLeadingZero:
                        m_timeSpanViewer.ShowLeadingZeros = true;
                        break;
                    case ePFTimeFormat.eNoLeadingZero:
                        m_timeSpanViewer.ShowLeadingZeros = false;
                        break;
                }
                // Invalidate(true) repaints the child controls too, so the grid cells redraw with
                // the new format.
                Invalidate(true);
            }
        }

        private void SetDayFormat(Object oFormat)
        {
            if (oFormat != null)
            {
                // The value must be an ePFDayFormat, or the cast throws.
                var lFormat = (ePFDayFormat)oFormat;
                if (lFormat == ePFDayFormat.eHideDay)
                {
                    m_timeSpanViewer.ShowDays = false;
                }
                else if (lFormat == ePFDayFormat.eShowDay)
                {
                    m_timeSpanViewer.ShowDays = true;
                }
                Invalidate(true);
            }
        }

        /// <summary>
        /// Starts a column drag. Sticky columns cannot be reordered at all; non-sticky columns may
        /// move, and cell_MouseMove then checks where they are dropped.
        /// </summary>
        private void cell_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is ColumnManagerCell)
            {
                var lCell = sender as ColumnManagerCell;
                // Every column shown in the header must have an entry in ColumnStates, or the cast
                // of the missing entry fails.
                bool lIsSticky = ((ColumnStateInfo)QueueGroupNowMonitorState.ColumnStates[lCell.FieldName]).IsSticky;
                columnManagerRow1.AllowColumnReorder = !lIsSticky;
                m_movingNonFixedColumn = !lIsSticky;
            }
        }

        private void cell_MouseMove(object sender, MouseEventArgs e)
        {
            // While a non-sticky column is dragged, reordering is turned off whenever the cursor
            // is over a sticky column's header, so a moving column cannot be dropped among the
            // sticky ones.
            if (m_movingNonFixedColumn)
            {
                Point lPoint = PointToClient(Cursor.Position);
                Object lElement = gridQueueGroupNow.GetVisualGridElementAtPoint(lPoint);
                bool lAllowReorder = true;
                if (lElement is ColumnManagerCell)
                {
                    var lCell = lElement as ColumnManagerCell;
                    if (((ColumnStateInfo)QueueGroupNowMonitorState.ColumnStates[lCell.FieldName]).IsSticky)
                    {
                        lAllowReorder = false;
                    }
                }
                columnManagerRow1.AllowColumnReorder = lAllowReorder;
            }
        }

        private void cell_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag, so mouse moves without a drag stop changing AllowColumnReorder.
            m_movingNonFixedColumn = false;
        }

        /// <summary>
        /// Expanding a group's detail grid starts monitoring and binds that group's queues;
        /// collapsing it stops monitoring them.
        /// </summary>
        private void QueueGrid_CollapsedChanged(object sender, EventArgs e)
        {
            var queueGroupNowGrid = sender as DetailGrid;
            if (queueGroupNowGrid != null)
            {
                var queueGroupId = (Guid)queueGroupNowGrid.ParentDataRow.Cells[colPkey.FieldName].Value;
                var queueGroupMembersDataTable = QueueGroupNowMonitorState.DeviceData.tblConfig_QueueGroupMembers;
                // Only members whose queue row exists are used. The query is lazy, so each of the
                // calls below enumerates it again.
                var queueIds = queueGroupMembersDataTable.SelectByColumn(queueGroupMembersDataTable.FKQueueGroupColumn, (Guid)queueGroupId).Cast<tblConfig_QueueGroupMembersRow>().Where(aRow => aRow.tblConfig_QueueRow != null).
                    Select(aRow => aRow.FKQueue);
                if (queueGroupNowGrid.Collapsed == false)
                {
                    AddQueueMonitorsFor(queueIds);
                    BindQueueGrid(queueGroupNowGrid, queueIds);
                }
                else
                {
                    RemoveQueueMonitorsFor(queueIds);
                }
            }
        }

        /// <summary>
        /// Binds a detail grid to a view of QueueNow limited to the given queue pkeys, then applies
        /// the column visibility and header setup to it.
        /// </summary>
        private void BindQueueGrid(DetailGrid aDetailGrid, IEnumerable<Guid> aQueueIds)
        {
            var lDataSource = QueueGroupNowMonitorState.DeviceData.QueueNow;
            // When no ids are given, a one-element list holding Guid.Empty is passed instead of an
            // empty list.
            aDetailGrid.DataSource = jaltaRen.Application.Data.Configuration.ApplicationDataUtil.CreateView(
                lDataSource, new jaltaRen.Framework.Common.Collections.Pair<System.Data.DataColumn, IEnumerable<Guid>>(lDataSource.PkeyColumn,
                    aQueueIds.Any() ? aQueueIds : new[] { Guid.Empty }));
            HideHiddenColumns();
            SetupDetailGridHeaders(aDetailGrid);
        }

        #endregion Methods

    }
}

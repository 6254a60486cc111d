/*
 * Part of the queue monitor that builds and runs alarms against live queue rows, filters the
 * visible grid rows, and keeps the view settings in the monitor state. Alarms sit in
 * MonitorState.Alarms, keyed by device (queue) id. An entry under Guid.Empty applies to every grid
 * row, while any other key applies to that one queue. Alarms are evaluated in three ways: all of
 * them after a reset, the displayed devices when that set changes, and only the matching alarms
 * when a single QueueNow column value changes. Detail-grid handlers add agent-shift or extension
 * monitors when a queue row is expanded, and they record the collapsed state of the sub-grids so
 * it can be restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using jaltaRen.WinForms.CustomControls;
using Xceed.Grid;
using Xceed.Grid.Collections;
using BindingFlags = System.Reflection.BindingFlags;
using DataRow = Xceed.Grid.DataRow;
using Font = System.Drawing.Font;
using Size = System.Drawing.Size;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// 	This is the Monitor Content Panel.  It contains the Xceed grid control and
    /// 	the Performance Variables.
    /// </summary>
    public partial class Monitor_QueueNow : MonitorBase
    {
        /// <summary>
        /// Cleare All alarms and build again based on the Main Window
        /// this will bring the tooltip properly on the form 
        /// </summary>
        private void ResetAlarms()
        {
            // Removes the existing alarm setup before every alarm is rebuilt from the monitor
            // state, so the rebuild never stacks on earlier setup.
            ClearAllAlarms();

            // Enumerates the top-level windows with the current process id as the callback
            // argument. This runs before m_MainWindowHandle is read below to get the parent form
            // that owns the notifications.
            EnumWindowsProc enumGridProc = ProcessCallback;
            EnumWindows(enumGridProc, new IntPtr(GetCurrentProcessId()));

            Form parentForm = ((Form)Control.FromHandle(m_MainWindowHandle));

            //Setup Alarms that are pre-existing in this monitor
            foreach (object deviceId in MonitorController.MonitorState.Alarms.Keys)
            {
                foreach (Alarm alarm in (AlarmCollection)MonitorController.MonitorState.Alarms[deviceId])
                {
                    // Each alarm gets its own parameter map. The map holds this monitor, the
                    // parent form used as both bring-to-front target and notification owner, and a
                    // variable mapping over the current device data.
                    Hashtable paramMap = new Hashtable();

                    paramMap["bringToFrontMonitor"] = this;
                    paramMap["bringToFrontTarget"] = parentForm;
                    paramMap["notificationOwner"] = parentForm;
                    paramMap["notificationVariables"] = new VariableValueMappings(QueueNowMonitorState.DeviceData);

                    // Guid.Empty alarms apply to all rows, so only a device-specific alarm gets a
                    // target grid row for its cell-colour action.
                    if (!deviceId.Equals(Guid.Empty))
                    {
                        // Takes the first grid row whose key cell equals the device id and stops
                        // there. If no row matches, the map keeps no target row.
                        foreach (DataRow gridRow in gridQueueNow.DataRows.Cast<DataRow>().Where(dataRow => dataRow.Cells[colPkey.FieldName].Value.Equals((Guid)deviceId)))
                        {
                            paramMap["XCeedCellCoulourActionTargetRow"] = gridRow;
                            break;
                        }
                    }

                    ApplicationData.QueueNowDataTable dataTable = QueueNowMonitorState.DeviceData.QueueNow;

                    alarm.Initialize(dataTable.FindByPkey((Guid)deviceId), paramMap, mGetPropertyValueDelegate);
                    // Alarms are initialised even while a profile is loading, but they are only
                    // evaluated once loading has finished.
                    if (!CccObjectModel.IsLoadingProfile)
                    {
                        if (deviceId.Equals(Guid.Empty))
                        {
                            // A global alarm is evaluated once per grid row. Each call passes that
                            // row's QueueNow data row, looked up by the row's primary-key cell,
                            // together with the grid row itself.
                            foreach (DataRow _gridRow in gridQueueNow.DataRows)
                            {
                                alarm.EvaluateAndPerform(dataTable.FindByPkey((Guid)_gridRow.Cells[dataTable.PkeyColumn.ColumnName].Value), _gridRow, false);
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
        /// Reacts to monitor-state changes by key. Keys other than the two handled here are
        /// ignored.
        /// </summary>
        private void Monitor_QueueNow_StateChanged(object sender, StateChangedEventArgs args)
        {
            switch (args.Key)
            {
                case "MonitorProperties":
                    // Reloads the monitor properties through CccObjectModel.Invoke rather than
                    // calling the loader directly.
                    CccObjectModel.Invoke(new MethodInvoker(LoadMonitorPropertiesFromState));
                    break;

                case "DisplayedDevices":
                    if (!CccObjectModel.IsLoadingProfile)
                    {
                        // Alarms for the devices that were removed are dropped first, so the
                        // evaluation below never runs them. The cast goes through object because
                        // the event argument is only typed as StateChangedEventArgs, and the cast
                        // throws if the runtime type is different.
                        RemoveAlarmsForDevices(((MonitorStateChangedEventArgs)(object)args).DisplayedDevicesRemoved);

                        // A Guid.Empty entry takes precedence. When it is present, per-device
                        // alarm collections are not evaluated in this pass.
                        if (QueueNowMonitorState.Alarms.Contains(Guid.Empty))
                        {
                            AlarmCollection alarmCollection =
                                (AlarmCollection)QueueNowMonitorState.Alarms[Guid.Empty];

                            foreach (DataRow gridRow in gridQueueNow.DataRows)
                            {
                                ApplicationData.QueueNowDataTable dataTable = QueueNowMonitorState.DeviceData.QueueNow;
                                var queueId = (Guid) gridRow.Cells[dataTable.PkeyColumn.ColumnName].Value;
                                ApplicationData.QueueNowRow  queueNowRow = dataTable.FindByPkey(queueId);
                                // Caches, per evaluated column name, whether an earlier alarm on
                                // that column was satisfied. The cache is rebuilt for every grid
                                // row. Example with alarms A, B and C on column X: A returns
                                // false, so X is cached as false. B is then called with true and
                                // returns true, so X becomes true. C is called with false, and the
                                // cache is left as it is.
                                var filterEvaluationResults = new Hashtable();

                                foreach (Alarm alarm in alarmCollection)
                                {
                                    bool isAlarmAlgorithmResultSet = false;
                                    //There should only be 1 option for the moment - but I'll leave this here as a warning
                                    string queueDataColumnName = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;

                                    if (filterEvaluationResults.ContainsKey(queueDataColumnName))
                                        isAlarmAlgorithmResultSet = (bool) filterEvaluationResults[queueDataColumnName];

                                    bool alrmConditionIsSatisfied = alarm.EvaluateAndPerform(queueNowRow, gridRow, !isAlarmAlgorithmResultSet);

                                    if (!isAlarmAlgorithmResultSet)
                                    {
                                        filterEvaluationResults[queueDataColumnName] = alrmConditionIsSatisfied;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a global entry, each displayed device's own collection is
                            // evaluated. The result cache is reset per device, and devices that
                            // have no alarm collection are skipped.
                            foreach (Guid deviceId in QueueNowMonitorState.GetDisplayedDevices())
                            {

                                var filterEvaluationResults = new Hashtable();
                                AlarmCollection alarmCollection =
                                    QueueNowMonitorState.Alarms[deviceId] as AlarmCollection;

                                if (alarmCollection != null)
                                {
                                    foreach (Alarm alarm in alarmCollection)
                                    {
                                        bool isAlarmAlgorithmResultSet = false;
                                        //There should only be 1 option for the moment - but I'll leave this here as a warning
                                        string queueDataColumnName = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;

                                        if (filterEvaluationResults.ContainsKey(queueDataColumnName))
                                            isAlarmAlgorithmResultSet = (bool) filterEvaluationResults[queueDataColumnName];

                                        bool alrmConditionIsSatisfied = alarm.EvaluateAndPerform(!isAlarmAlgorithmResultSet);

                                        if (!isAlarmAlgorithmResultSet)
                                        {
                                            filterEvaluationResults[queueDataColumnName] = alrmConditionIsSatisfied;
                                        }
                                    }
                                }
                            }
                        }

                        // After evaluation, the grid-row lookup entries for the removed devices
                        // are dropped from mDataGrid, so later column changes for those queues
                        // find no row.
                        IList<Guid> removedDevices = ((MonitorStateChangedEventArgs)(object)args).DisplayedDevicesRemoved;
                        if (removedDevices.Any())
                        {
                            removedDevices.ForEach(deviceId =>
                            {
                                if (mDataGrid.ContainsKey(deviceId))
                                    mDataGrid.Remove(deviceId);
                            });
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// Deletes the alarm collection stored under each given device id.
        /// </summary>
        private void RemoveAlarmsForDevices(IEnumerable<Guid> devicesToRemoveAlarmsOn)
        {
            foreach (Guid deviceId in devicesToRemoveAlarmsOn)
            {
                QueueNowMonitorState.Alarms.Remove(deviceId);
            }
        }


        /// <summary>
        /// Execute alarm conditional logic against each record in the QueueNow datatable
        /// </summary>
        private void EvaluateAlarms()
        {
            // Re-runs every alarm without re-initialising it. Each call passes false, and the
            // column cache used by the state-change and column-change paths is not used here.
            foreach (object deviceId in MonitorController.MonitorState.Alarms.Keys)
            {
                foreach (Alarm alarm in (AlarmCollection)MonitorController.MonitorState.Alarms[deviceId])
                {
                    ApplicationData.QueueNowDataTable dataTable = QueueNowMonitorState.DeviceData.QueueNow;
                    // No alarm is evaluated while a profile is loading.
                    if (!CccObjectModel.IsLoadingProfile)
                    {
                        if (deviceId.Equals(Guid.Empty))
                        {
                            foreach (DataRow gridRow in gridQueueNow.DataRows)
                            {
                                alarm.EvaluateAndPerform(dataTable.FindByPkey((Guid)gridRow.Cells[dataTable.PkeyColumn.ColumnName].Value), gridRow, false);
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
        /// Set all roww to Light Gray or White based on agent state value
        /// </summary>
        /// <param name="stateCell">The state cell for the relevant row</param>
        private static void AgentStateValueChanged(Cell stateCell)
        {
            // Colours the whole parent row, not just the state cell. States listed in
            // mGrayedStates give light gray and every other state gives white, so a row returns to
            // white when its agent leaves a grayed state.
            stateCell.ParentRow.BackColor = mGrayedStates.Contains((eAGENT_STATES) stateCell.Value)
                ? Color.LightGray: Color.White;
        }

        /// <summary>
        /// Assigns viewers by column data type: TimeSpan columns get mTimeSpanViewer and DateTime
        /// columns get mTimeViewer. Columns of any other type keep their current viewer.
        /// </summary>
        private void SetTimeSpanViewer(ColumnList columnList)
        {
            foreach (Column column in columnList)
            {
                if (column.DataType == typeof(TimeSpan)) column.CellViewer = mTimeSpanViewer;
                else if (column.DataType == typeof(DateTime)) column.CellViewer = mTimeViewer;
            }
        }

        /// <summary>
        /// Reads a named column from a QueueNow row. It returns null when the object is not a
        /// QueueNowRow or when DataSetUtil reports the row as not accessible.
        /// </summary>
        private static object GetPropertyValue(object objectData, string property)
        {
            ApplicationData.QueueNowRow row = objectData as ApplicationData.QueueNowRow;

            if (row != null &&
                DataSetUtil.IsAccessible(row))
            {
                return row[property];
            }
            return null;
        }

        /// <summary>
        /// Prepares a default alarm for one queue by targeting its data row, resetting mismatched
        /// bounds and wiring the actions, then wraps it in a MonitorAlarmItem. deviceId must hold a
        /// boxed Guid, or the Guid casts throw.
        /// </summary>
        private AlarmItem CreateDefaultMonitorAlarmItem(object deviceId, Alarm alarm, PerformanceVariable performanceVariable)
        {
            //Setup Alarm Condition
            alarm.Conditions[0].ConditionTarget = QueueNowMonitorState.DeviceData.QueueNow.FindByPkey((Guid)deviceId);

            //default LastUpperBand, LastLowerBand to be max (for queues)
            foreach (Condition condition in alarm.Conditions)
            {
                // Bounds are reset only when their type differs from the performance variable's
                // type, so bounds that already have the right type are kept. Example: for an int
                // variable whose LowerValue holds a TimeSpan, the bounds become 0 and
                // int.MaxValue.
                foreach (IConditionItem conditionItem in condition.ConditionItems)
                {
                    if (conditionItem is BoundedConditionItem)
                    {
                        BoundedConditionItem op = conditionItem as BoundedConditionItem;

                        if (performanceVariable.VariableType == typeof(int) &&
                            performanceVariable.VariableType != op.LowerValue.GetType())
                        {
                            op.LowerValue = 0; op.UpperValue = int.MaxValue;
                        }
                        else if (performanceVariable.VariableType == typeof(TimeSpan) &&
                                 performanceVariable.VariableType != op.LowerValue.GetType())
                        {
                            op.LowerValue = TimeSpan.Zero; op.UpperValue = TimeSpan.MaxValue;
                        }
                        else if ((performanceVariable.VariableType == typeof(float) ||
                                 performanceVariable.VariableType == typeof(double)) &&
                                 performanceVariable.VariableType != op.LowerValue.GetType())
                        {
                            // Float and double variables both get 0f and float.MaxValue as bounds.
                            op.LowerValue = 0f; op.UpperValue = float.MaxValue;
                        }
                    }
                }
            }

            //Setup Alarm Actions
            foreach (IAction action in alarm.Actions)
            {
                // Each action type receives the device id. Only the cell-colour action also needs
                // a grid row to paint.
                if (action is XceedCellColourAction)
                {
                    XceedCellColourAction _action = action as XceedCellColourAction;
                    _action.DeviceID = deviceId;
                    // Uses the first grid row whose key cell equals deviceId. If none matches, the
                    // action's Row is left as it was.
                    foreach (DataRow row in gridQueueNow.DataRows)
                    {
                        ApplicationData.QueueNowDataTable dataTable = QueueNowMonitorState.DeviceData.QueueNow;

                        if (row.Cells[dataTable.PkeyColumn.ColumnName].Value.Equals(deviceId))
                        {
                            _action.Row = row;
                            break;
                        }
                    }
                }
                else if (action is NotificationAction)
                {
                    NotificationAction _action = action as NotificationAction;
                    _action.DeviceID = (Guid)deviceId;
                }
                else if (action is BringToFrontAction)
                {
                    BringToFrontAction _action = action as BringToFrontAction;
                    _action.DeviceID = deviceId;
                }
            }
            return new MonitorAlarmItem((Guid) deviceId, alarm);
        }

        /// <summary>
        /// Handles a value change in one column of a QueueNow data row. Nothing happens while a
        /// profile is loading or when the row is not accessible.
        /// </summary>
        private void OnQueueNowColumnChanged(object sender, DataColumnChangeEventArgs args)
        {
            string queueDbColumnChanged = args.Column.ColumnName;
            System.Data.DataRow queueRow = args.Row;

            if (CccObjectModel.IsLoadingProfile == false && DataSetUtil.IsAccessible(queueRow))
            {
                // Get the QID from the DataRow
                var queueId = (Guid)QueueNowMonitorController.getKeyForRow(queueRow)[0];

                // Get the corresponding Gridrow
                DataRow gridRow = GetGridRowFor(queueId);
                if (gridRow != null)
                {
                    // The row is re-filtered before the alarms run, so its visibility reflects the
                    // new value. Only the alarms that watch the changed column are then evaluated.
                    RefilterRow(gridRow);
                    UpdateAlarms(queueRow, queueId, queueDbColumnChanged, gridRow);
                }
            }
        }

        /// <summary>
        /// Looks up the grid row registered for a queue in mDataGrid. Any exception from the
        /// lookup, such as a key that is not present, gives null, and the caller then skips the
        /// row.
        /// </summary>
        private DataRow GetGridRowFor(Guid queueId)
        {
            try
            {
                return mDataGrid[queueId];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Enables the Alarms context-menu entry only when at least one device is displayed. If no
        /// menu item with that text is found, nothing changes.
        /// </summary>
        private void UpdateAlarmItemState()
        {
            ToolStripItem toolStripItem = GetMenuStripItemByText();

            if (toolStripItem != null)
            {
                toolStripItem.Enabled = QueueNowMonitorState.GetDisplayedDevices().Any();
            }
        }

        private ToolStripItem GetMenuStripItemByText()
        {
            // Matches items by their text against AlarmsItem.Text and returns the first match, or
            // null when there is none.
            return contextMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault(item => item.Text.Equals(AlarmsItem.Text));
        }

        /// <summary>
        /// Finds valid alarm conditions for this queue and see if any actions are needed 
        /// </summary>
        private void UpdateAlarms(System.Data.DataRow queueRow, Guid queueId, string queueColumnName, DataRow gridRow)
        {
            // The global (Guid.Empty) collection wins over the queue's own collection, so a
            // queue-specific collection is only used when no global one exists.
            AlarmCollection alarmCollection = null;

            if (QueueNowMonitorState.Alarms.Contains(Guid.Empty))
            {
                alarmCollection = 
                    (AlarmCollection)QueueNowMonitorState.Alarms[Guid.Empty];
            }
            else if (QueueNowMonitorState.Alarms.Contains(queueId))
            {
                alarmCollection =
                    (AlarmCollection) QueueNowMonitorState.Alarms[queueId];
            }

            if (alarmCollection != null)
            {
                var filterEvaluationResults = new Hashtable();

                foreach (Alarm alarm in alarmCollection)
                {
                    bool isAlarmAlgorithmResultSet = false;
                    //There should only be 1 option for the moment - but I'll leave this here as a warning
                    string _queueColumnName = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;

                    // Alarms whose watched column differs from the changed column are skipped
                    // completely and leave no cache entry. The remaining ones share the
                    // first-satisfied cache described in the state-change handler.
                    if (_queueColumnName == queueColumnName)
                    {
                        if (filterEvaluationResults.ContainsKey(_queueColumnName))
                            isAlarmAlgorithmResultSet = (bool)filterEvaluationResults[_queueColumnName];

                        bool alarmConditionSatified = alarm.EvaluateAndPerform(queueRow, gridRow, !isAlarmAlgorithmResultSet);

                        if (isAlarmAlgorithmResultSet == false)
                        {
                            filterEvaluationResults[_queueColumnName] = alarmConditionSatified;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when the datafiltering dialog is opened - will display up to date data execpt 
        /// for the statistics intervals
        /// </summary>
        private void OnFilterItemClick(object sender, EventArgs args)
        {
            // Columns listed in mHiddenColumns and columns with an empty title are not offered in
            // the filter dialog.
            var excludedColumns = new List<string>(mHiddenColumns);
            var columnsList = new List<jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable>();

            // Iterate through all the Grid Columns(Performance Variables)
            foreach (var column in gridQueueNow.Columns.Cast<Column>()
              .Where(column => !column.Title.Equals(string.Empty)
                  && !excludedColumns.Contains(column.FieldName)))
            {
                // Lookup columns are offered with their lookup type, not their stored data type,
                // so the dialog can present lookup values.
                var lookupViewer = column.CellViewer as LookupViewer;
                if (lookupViewer != null)
                    columnsList.Add(new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable(column.Title, column.FieldName,
                        lookupViewer.LookupType));
                else
                    columnsList.Add(new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable.FilterPerformanceVariable(column.Title, column.FieldName, column.DataType));
            }

            //** Dialog **//
            var dlg = new DataFilteringDialog(columnsList)
            {
                PerformFiltering = gridQueueNow.FixedFooterRows.Count > 0 ? true : false
            };

            // A fixed footer row exists only while a filter is active, because RefilterAllRows
            // adds one. When it does, the dialog is pre-filled with the current filter.
            if (dlg.PerformFiltering)
            {
                // Write Column Values
                dlg.PerformanceVariable = mRowFilter.PerformanceVariable;
                dlg.ValueComparer = mRowFilter.CompareOperation;

                // Write Row Values
                if (mRowFilter.PerformanceVariable.VariableType == typeof(int) ||
                    mRowFilter.PerformanceVariable.VariableType == typeof(float))
                {
                    // The unboxing cast needs CompareValue to hold a decimal. That is what the OK
                    // path stores from dlg.NumericValue.
                    dlg.NumericValue = (decimal)mRowFilter.CompareValue;
                }
                else if (mRowFilter.PerformanceVariable.VariableType == typeof(TimeSpan) ||
                         mRowFilter.PerformanceVariable.VariableType == typeof(System.DateTime))
                {
                    // DateTime variables are also filtered through a TimeSpan value.
                    dlg.TimeValue = (TimeSpan)mRowFilter.CompareValue;
                }
                else if (mRowFilter.PerformanceVariable.VariableType == typeof(string))
                {
                    dlg.TextValue = (string)mRowFilter.CompareValue;
                }
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The footer is cleared and rebuilt inside BeginInit/EndInit, so the grid updates
                // once after the whole change.
                gridQueueNow.BeginInit();
                gridQueueNow.FixedFooterRows.Clear();

                if (dlg.PerformFiltering == true)
                {
                    mRowFilter.PerformanceVariable = dlg.PerformanceVariable;
                    mRowFilter.CompareOperation = dlg.ValueComparer;

                    if (mRowFilter.PerformanceVariable.VariableType == typeof(int) ||
                        mRowFilter.PerformanceVariable.VariableType == typeof(float))
                    {
                        mRowFilter.CompareValue = dlg.NumericValue;
                    }
                    else if (mRowFilter.PerformanceVariable.VariableType == typeof(TimeSpan) ||
                             mRowFilter.PerformanceVariable.VariableType == typeof(System.DateTime))
                    {
                        mRowFilter.CompareValue = dlg.TimeValue;
                    }
                    else if (mRowFilter.PerformanceVariable.VariableType == typeof(string))
                    {
                        mRowFilter.CompareValue = dlg.TextValue;
                    }
                    mRowFilter.PerformanceVariable = mRowFilter.PerformanceVariable;
                    mRowFilter.CompareOperation = dlg.ValueComparer;
                    mRowFilter.CompareValue = mRowFilter.CompareValue;
                    // The rows are filtered and the footer rebuilt before the filter is copied
                    // into the monitor state, which is then marked dirty so it is saved.
                    RefilterAllRows(true);
                    QueueNowMonitorState.Comparer = mRowFilter.CompareOperation;
                    QueueNowMonitorState.CompareValue = mRowFilter.CompareValue;
                    QueueNowMonitorState.FilterPerformanceVariable = mRowFilter.PerformanceVariable;
                    QueueNowMonitorState.MakeStateDirty();
                }
                else //Remove Filtering
                {
                    // Clearing CompareValue in both places makes the following RefilterAllRows add
                    // no footer row, so the next dialog opens with filtering off.
                    mRowFilter.RemoveFilter();
                    QueueNowMonitorState.CompareValue = null;
                    RefilterAllRows(true);
                    QueueNowMonitorState.MakeStateDirty();
                }

                gridQueueNow.EndInit();
            }
            // The dialog is disposed whether it was accepted or cancelled.
            dlg.Dispose();
        }


        #region Data Filtering


        /// <summary>
        /// Always applies the filter to every row. The footer text is rebuilt only when
        /// filterChanged is true, and a row-level refresh passes false so the footer stays as it
        /// is.
        /// </summary>
        private void RefilterAllRows(bool filterChanged)
        {
            mRowFilter.FilterRows();

            // Only Add a filtering row when the filter changes      
            if (filterChanged)
            {
                gridQueueNow.FixedFooterRows.Clear();
                if (mRowFilter.CompareValue != null)
                {
                    // CompareOperation is used as an index into this array, so its integer value
                    // must be between 0 and 4. Example: a value of 1 produces a footer reading
                    // "DisplayName > CompareValue".
                    string[] comparer = { "=", ">", "<", ">=", "<=" };

                    gridQueueNow.FixedFooterRows.Add(
                        new TextRow(
                            string.Format(
                                "{0} {1} {2}",
                                mRowFilter.PerformanceVariable.DisplayName,
                                comparer[(int)mRowFilter.CompareOperation],
                                mRowFilter.CompareValue)));
                }
            }
        }

        /// <summary>
        /// Re-applies the current filter to a single row after its data changes.
        /// </summary>
        private void RefilterRow(DataRow row)
        {
            mRowFilter.FilterRow(row);
        }

        #endregion


        /// <summary>
        /// When a queue's detail grid expands, the member monitors for that queue are added and the
        /// grid is then bound. When it collapses, the grid is unbound.
        /// </summary>
        private void OnDetailAgentCollapsedChanged(object sender, EventArgs args)
        {
            var detailGrid = sender as DetailGrid;
            if (detailGrid != null)
            {
                var queueId = (Guid) detailGrid.ParentDataRow.Cells[cPkey].Value;
                if (detailGrid.Collapsed == false)
                {
                    ApplicationData.tblConfig_QueueRow queueRow = QueueNowMonitorState.DeviceData.tblConfig_Queue.FindByPkey(queueId);
                    int queueType = queueRow.QueueType;
                    // Ring-group queues list extensions rather than agents, so they get extension
                    // monitors and the extension set of columns with null text.
                    if (queueType != (int)jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.RingGroup)
                        AddQueueAgentShiftMonitorForQueue(queueRow);
                    else
                        AddRingGroupMemberMonitors(queueRow);
                    SetNullTextOnNonApplicableColumns(queueType, detailGrid);
                    BindMemberGrid(detailGrid, queueId);
                  
                    }
                else
                    UnbindGrid(detailGrid);
                }
        }

        /// <summary>
        /// Sets "0" as the display text for missing values in the columns that do not apply to this
        /// queue type. Nothing changes while a profile is loading.
        /// </summary>
        private void SetNullTextOnNonApplicableColumns(int queueType, DetailGrid detailGrid)
        {
            if (!CccObjectModel.IsLoadingProfile)
            {
                if (queueType != (int) jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.RingGroup)
                {
                    mAgentNonApplicableColumns.ForEach(nonAgentColumn => detailGrid.Columns[nonAgentColumn].NullText = "0");
                }
                else
                {
                    mExtensionNonApplicableColumns.ForEach(nonExtColumn => detailGrid.Columns[nonExtColumn].NullText = "0");
                }
            }
        }

        /// <summary>
        /// Selects this queue's group-member rows by their queue foreign key. Members whose
        /// extension key is null or Guid.Empty are skipped, and each remaining extension gets both
        /// an extension-now monitor and an extension monitor.
        /// </summary>
        private void AddRingGroupMemberMonitors(ApplicationData.tblConfig_QueueRow queueRow)
        {
            ApplicationData.tblConfig_QueueAgentGroupMembersDataTable ringGroups =
                QueueNowMonitorState.DeviceData.tblConfig_QueueAgentGroupMembers;
            System.Data.DataRow[] ringGroupMembersRows = DataSetUtil.SelectByColumn(ringGroups, ringGroups.FKQueueColumn, queueRow.Pkey);
            foreach (ApplicationData.tblConfig_QueueAgentGroupMembersRow ringGroupMember in
                ringGroupMembersRows.Cast<ApplicationData.tblConfig_QueueAgentGroupMembersRow>()
                    .Where(ringGroupMember => !ringGroupMember.IsFKExtensionNull() && ringGroupMember.FKExtension != Guid.Empty))
            {
                WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddExtensionNowMonitor(ringGroupMember.FKExtension);
                WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddExtensionMonitor(ringGroupMember.FKExtension);
            }
        }

        /// <summary>
        /// Pairs each agent group linked to the queue with the agent ids of its members. The query
        /// is lazy, so it is evaluated as the loop below walks it.
        /// </summary>
        private void AddQueueAgentShiftMonitorForQueue(ApplicationData.tblConfig_QueueRow queueRow)
        {
            Guid queueId = queueRow.Pkey;

            IEnumerable<Pair<Guid, IEnumerable<Guid>>> agentGroupsAndMembers =
                queueRow.GettblConfig_QueueAgentGroupMembersRows().Select(queueAgentGroup => queueAgentGroup.tblConfig_AgentGroupRow)
                    .Select(
                        agentGroupRow =>
                        new Pair<Guid, IEnumerable<Guid>>(agentGroupRow.Pkey,
                            agentGroupRow.GettblConfig_AgentGroupMembersRows()
                                .Select(agentGroupMemberRow => agentGroupMemberRow.FKAgent)));

            // Example: a queue with two groups of three agents and one agent gives four
            // AddQueueShiftMonitor calls, spread over two progress loaders.
            foreach (Pair<Guid, IEnumerable<Guid>> agentGroupAndMembers in agentGroupsAndMembers)
            {
                AddAgentShiftMonitorsFor(queueId, agentGroupAndMembers.First, agentGroupAndMembers.Second);
            }
        }

        /// <summary>
        /// Collapses the sub-grids under every data row of the given grid.
        /// </summary>
        private static void CollapseSubGrids(GridControl grid)
        {
            XceedUtil.CollapseAllGrids(grid.DataRows);
        }

        private void AddAgentShiftMonitorsFor(Guid queueId, Guid agentGroupId, IEnumerable<Guid> agentIds)
        {
            // agentIds is enumerated twice, once to size the progress loader and once in the loop.
            // The using block disposes the loader even if adding a monitor throws.
            using (var gridLoader = new InnerGridLoader(AgentGroupProgress, agentIds.Count()))
            {
                foreach (Guid agentId in agentIds)
                {
                    WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddQueueShiftMonitor(agentId, agentGroupId, queueId);
                    gridLoader.Increment();
                }
            }
        }

        /// <summary>
        /// Saves the group-by panel visibility in the state, marks the state dirty, then applies
        /// the same visibility to the group-by row of every bound agent grid.
        /// </summary>
        private void groupByRow1_VisibleChanged(object sender, EventArgs args)
        {
            bool visible = groupByRow1.Visible;
            QueueNowMonitorState.GroupPanelVisible = visible;
            QueueNowMonitorState.MakeStateDirty();
            if (!visible)
                mBoundAgentGrids.ForEach(HideGroupByRowsFromGrid);
            else 
                mBoundAgentGrids.ForEach(ShowGroupByRowFromGrid);
        }
        /// <summary>
        /// Finds the first header row whose exact type is GroupByRow, so subclasses are not
        /// matched. A grid without such a row is left unchanged.
        /// </summary>
        private static void ShowGroupByRowFromGrid(DetailGrid detailGrid)
        {
            Row groupedHeader =
                detailGrid.HeaderRows.Cast<Row>().FirstOrDefault(header => header.GetType() == typeof(GroupByRow));
            if (groupedHeader != null)
                groupedHeader.Visible = true;
        }
        /// <summary>
        /// Saves the column-manager height in the state and marks the state dirty so the height is
        /// saved.
        /// </summary>
        private void OnColumnManagerRow1HeightChanged(object sender, EventArgs args)
        {
            QueueNowMonitorState.ColumnManagerHeight = queueNowColManager.Height;
            QueueNowMonitorState.MakeStateDirty();
        }

        /// <summary>
        /// Records whether an agent-group detail grid is collapsed, keyed by its parent row's
        /// primary key. A new state object is created the first time a key is seen.
        /// </summary>
        private void OnAgentGroupDetailGridCollapsedChanged(object sender, EventArgs args)
        {
            DetailGrid detailGrid = (DetailGrid)sender;
            DetailGridState detailGridState;
            object pkey = detailGrid.ParentDataRow.Cells[cPkey].Value;

            if (QueueNowMonitorState.DetailGridStates.ContainsKey(pkey))
            {
                detailGridState = (DetailGridState)QueueNowMonitorState.DetailGridStates[pkey];
            }
            else
            {
                detailGridState = new DetailGridState(pkey);
            }

            detailGridState.IsCollapsed = detailGrid.Collapsed;
            // The state is written back under its key, so a newly created state is kept in the
            // dictionary.
            QueueNowMonitorState.DetailGridStates[pkey] = detailGridState;
        }

        /// <summary>
        /// Records the collapsed state of an agent detail grid inside the nested states of its
        /// parent. An entry for that key must already exist in the monitor's DetailGridStates,
        /// otherwise the lookup gives null and the access below throws.
        /// </summary>
        private void OnAgentDetailGridCollapsedChanged(object sender, EventArgs args)
        {
            DetailGrid detailGrid = (DetailGrid)sender;
            DetailGridState detailGridState = (DetailGridState)(QueueNowMonitorState.DetailGridStates[detailGrid.ParentDataRow.Cells[cPkey].Value]);
            DetailGridState agentDetailGridState;

            object pkey = detailGrid.ParentDataRow.Cells[cPkey].Value;

            // Reuses the nested state when it exists and creates one otherwise. Either way it is
            // written back into the parent's DetailGridStates.
            if (detailGridState.DetailGridStates.ContainsKey(pkey))
            {
                agentDetailGridState = (DetailGridState)detailGridState.DetailGridStates[pkey];
            }
            else
            {
                agentDetailGridState = new DetailGridState(pkey);
            }

            agentDetailGridState.IsCollapsed = detailGrid.Collapsed;
            detailGridState.DetailGridStates[pkey] = agentDetailGridState;
        }
    }
}

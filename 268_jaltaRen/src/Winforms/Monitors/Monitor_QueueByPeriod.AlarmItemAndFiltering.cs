/*
 * Keeps the queue-by-period grid, its alarms and its persisted view settings in step with the data
 * and the user's choices. A changed data row re-runs the alarms stored for that row in
 * QueuePeriodMonitorState.Alarms, and default alarms are bound to a device before being wrapped as
 * items. The filter menu opens a dialog, keeps the chosen column, operator and value in fields and
 * in QueuePeriodMonitorState, and RefilterRows hides rows that fail the test and shows it as a
 * footer row. That footer doubles as the "filter active" flag read back when the dialog reopens.
 * Layout, format and column-drag handlers update the grid and mark the shared state dirty so it is
 * saved.
 */
namespace jaltaRen.WinForms.Monitors
{
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.WinForm_Applications.ClientShell;
	using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
	using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.ApplicationBlockExtensions.UIProcess;
    using jaltaRen.Application.Data.Configuration;
    using jaltaRen.Alarms.Client;
    using jaltaRen.Alarms.Common;
    using jaltaRen.Common;
    using jaltaRen.WinForms.CustomControls;
    using ShellReusable = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;

	public partial class Monitor_QueueByPeriod : MonitorBase
	{
        #region MonitorBase Members

        /// <summary>
        /// Builds an alarm item for one device. It points the first condition at the interval-1 row
        /// of the QueueByPeriod table for that device and resets bound types that no longer fit the
        /// performance variable. It then binds the device-aware actions to the device. deviceID
        /// must be a boxed Guid and alarm must have at least one condition, or the casts and the
        /// index throw.
        /// </summary>
        private AlarmItem CreateDefaultMonitorAlarmItem(object deviceID, Alarm alarm, PerformanceVariable performanceVariable)
        {
            // all the deviceIDs use the same interval when setting defaults, so just reference the first one
            alarm.Conditions[0].ConditionTarget = QueuePeriodMonitorState.DeviceData.QueueByPeriod.FindByPkeyInterval((Guid)deviceID, 1);

            foreach (Condition c in alarm.Conditions)
            {
                foreach (IConditionItem i in c.ConditionItems)
                {
                    if (i is BoundedConditionItem)
                    {
                        // Bounds are replaced only when the variable's type and the current lower
                        // bound's type differ. Bounds that already hold an int for an int variable
                        // keep the user's values. Variable types other than int and TimeSpan leave
                        // the bounds untouched.
                        BoundedConditionItem bounded = i as BoundedConditionItem;

                        // reset the upper and lower bounds based on type
                        if ((performanceVariable.VariableType == typeof(int)) && (performanceVariable.VariableType != bounded.LowerValue.GetType()))
                        {
                            // Example: an int variable whose bounds still hold TimeSpan values
                            // becomes the full range 0 to int.MaxValue.
                            bounded.LowerValue = 0;
                            bounded.UpperValue = int.MaxValue;
                        }
                        else if ((performanceVariable.VariableType == typeof(TimeSpan)) && (performanceVariable.VariableType != bounded.LowerValue.GetType()))
                        {
                            // Same rule for TimeSpan variables: mismatched bounds become
                            // TimeSpan.Zero to TimeSpan.MaxValue.
                            bounded.LowerValue = TimeSpan.Zero;
                            bounded.UpperValue = TimeSpan.MaxValue;
                        }
                    }
                }
            }

            // Only these three action types are bound to the device, and other actions are left as
            // they are. NotificationAction takes a Guid, so the id is cast there, while the other
            // two store the object as given.
            foreach (IAction a in alarm.Actions)
            {
                if (a is XceedCellColourAction)
                {
                    XceedCellColourAction action = a as XceedCellColourAction;
                    action.DeviceID = deviceID;
                }
                else if (a is NotificationAction)
                {
                    NotificationAction action = a as NotificationAction;
                    action.DeviceID = (Guid)deviceID;
                }
                else if (a is BringToFrontAction)
                {
                    BringToFrontAction action = a as BringToFrontAction;
                    action.DeviceID = deviceID;
                }
            }

            // The item is keyed by the same device Guid, so the cast fails if deviceID is not a
            // Guid.
            return new MonitorAlarmItem((Guid)deviceID, alarm);
        }

		#endregion

        #region designer event handlers

        /// <summary>
        /// Re-runs the alarms attached to a changed QueueByPeriod row. It does nothing while a
        /// profile is loading, or when the row is being detached and its values can no longer be
        /// read.
        /// </summary>
        private void AgentShift_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (CccObjectModel.IsLoadingProfile)
                return;

            //If we're in the process of detaching this row, no further action is needed.
            if (e.Row.RowState == DataRowState.Detached)
                return;

            // The cast assumes this handler is only wired to the QueueByPeriod table.
            ApplicationData.QueueByPeriodRow row = (ApplicationData.QueueByPeriodRow)e.Row;

            // The key is Pkey and Interval joined with no separator, so a row with interval 3
            // gives the Pkey text followed by "3". It finds alarms only if
            // QueuePeriodMonitorState.Alarms was filled with keys built the same way.
            string key = string.Format("{0}{1}", row.Pkey, row.Interval);
            if (QueuePeriodMonitorState.Alarms.Contains(key))
            {
                AlarmCollection usedAlarms = (AlarmCollection)QueuePeriodMonitorState.Alarms[key];
                // Maps each evaluated property name to the triggered result last stored for it
                // while this row change is handled.
                Hashtable alreadyRowsDone = new Hashtable();

                foreach (Alarm alarm in usedAlarms)
                {
                    // there should only be one item here..this is a silly scenario 
                    //  better would be defining a distinct field to key from or to 
                    //  evaluate

                    bool doEval = false;
                    // Only the first item of the first condition decides the property name, so
                    // alarms that share it share one cache entry.
                    string propName = alarm.Conditions[0].ConditionItems[0].PropertyToEvaluate;

                    // don't repeat the evaluation, for some reason we actually do because
                    // we don't have any way of knowing how many fields are being changed.
                    if (alreadyRowsDone.ContainsKey(propName))
                    {
                        // A property whose stored result is true makes doEval true, so that alarm
                        // is called with false. A stored false keeps doEval false.
                        doEval = (bool)alreadyRowsDone[propName];
                    }

                    // Trace for two alarms on one property: the first is called with true. If it
                    // triggers, true is stored and the second is called with false. If it does not
                    // trigger, the second is also called with true.
                    bool triggered = alarm.EvaluateAndPerform(!doEval);
                    if (doEval == false)
                    {
                        // The cache is only written while doEval is false, so the first triggered
                        // result stops further updates for that property.
                        alreadyRowsDone[propName] = triggered;
                    }
                }
            }
        }

        #endregion

		#region filtering methods


	    void DataView_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
	    {
	        // Exceptions are logged and swallowed so a sorting failure does not break the list
	        // change that raised the event.
	        try
	        {
	            //Both forms of sorting are requiered to properly toggle the sorting.  The toggling does not require a user intervention.  This logic is called whenever a row is added or removed.  If not for the toggling behavior, the sorting could be done
	            //just once, when the Xceed grid is bound.
	            colIntervalTime.SortDirection = Xceed.Grid.SortDirection.None;
	            colIntervalTime.SortDirection = Xceed.Grid.SortDirection.AutomaticDateAscending;
	        }
	        catch (Exception ex)
	        {
	            Logger.Log(this, Level.Error, "Exception occurred trying to set sort direction:  {0}", ex);
	        }
	    }





        /// <summary>
        /// Offers every filterable column to the filtering dialog as its grid title, field name and
        /// value type. It then applies or clears the filter on OK. Each field name here must exist
        /// in gridControl1.Columns, or the indexer lookup fails before the dialog opens.
        /// </summary>
        void FilterItem_Click(object sender, EventArgs e)
        {
            ArrayList arryPerfVar = new ArrayList();
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["IntervalTime"].Title, "IntervalTime", typeof(TimeSpan)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["Offerred"].Title, "Offerred", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["Handled"].Title, "Handled", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["ShortAbandon"].Title, "ShortAbandon", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["Abandon"].Title, "Abandon", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["Interflow"].Title, "Interflow", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["Requeue"].Title, "Requeue", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["HandleByOnePercent"].Title, "HandleByOnePercent", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["HandleByTwoPercent"].Title, "HandleByTwoPercent", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["HandleByThreePercent"].Title, "HandleByThreePercent", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["HandleByFourPercent"].Title, "HandleByFourPercent", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["AverageTimeToHandle"].Title, "AverageTimeToHandle", typeof(TimeSpan)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["AverageTimeToAbandon"].Title, "AverageTimeToAbandon", typeof(TimeSpan)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["AverageTimeToInterflow"].Title, "AverageTimeToInterflow", typeof(TimeSpan)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["TotalTalk"].Title, "TotalTalk", typeof(TimeSpan)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["AverageTalk"].Title, "AverageTalk", typeof(TimeSpan)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["ServiceLevelPercentToday"].Title, "ServiceLevelPercentToday", typeof(int)));
            arryPerfVar.Add(new ShellReusable.FilterPerformanceVariable(gridControl1.Columns["HandlePercent"].Title, "HandlePercent", typeof(int)));      
            // The list is copied into a typed array because the dialog is constructed from an
            // array.
            ShellReusable.FilterPerformanceVariable[] variables = new ShellReusable.FilterPerformanceVariable[arryPerfVar.Count];
            arryPerfVar.CopyTo(variables);

            DataFilteringDialog dlg = new DataFilteringDialog(variables);
            // A fixed footer row exists only while RefilterRows has an active compare value, so
            // its presence tells whether to preload the current filter.
            dlg.PerformFiltering = (gridControl1.FixedFooterRows.Count == 0) ? false : true;
            if (dlg.PerformFiltering)
            {
                dlg.PerformanceVariable = mFilterPerformanceVariable;
                dlg.ValueComparer = m_comparer;
                if ((mFilterPerformanceVariable.VariableType == typeof(int)) || (mFilterPerformanceVariable.VariableType == typeof(float)))
                {
                    // For numeric columns the stored value came from dlg.NumericValue, a decimal,
                    // so this unboxing cast matches. Time columns store a TimeSpan from
                    // dlg.TimeValue.
                    dlg.NumericValue = (decimal)m_compareValue;
                }
                else if ((mFilterPerformanceVariable.VariableType == typeof(TimeSpan)) || (mFilterPerformanceVariable.VariableType == typeof(DateTime)))
                {
                    dlg.TimeValue = (TimeSpan)m_compareValue;
                }
            } 

            // All visibility and footer changes run between BeginInit and EndInit so the grid
            // updates once. Every row is first shown and the footer cleared, so a cancelled filter
            // leaves no rows hidden.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                gridControl1.BeginInit();

                foreach (Xceed.Grid.DataRow row in this.gridControl1.DataRows)
                {
                    row.Visible = true;
                }

                this.gridControl1.FixedFooterRows.Clear();

                // The dialog's choice is kept in fields for RefilterRows and copied to
                // QueuePeriodMonitorState so it is persisted.
                if (dlg.PerformFiltering)
                {
                    mFilterPerformanceVariable = dlg.PerformanceVariable;
                    m_comparer = dlg.ValueComparer;
                    if ((mFilterPerformanceVariable.VariableType == typeof(int)) || (mFilterPerformanceVariable.VariableType == typeof(float)))
                    {
                        m_compareValue = dlg.NumericValue;
                    }
                    else if ((mFilterPerformanceVariable.VariableType == typeof(TimeSpan)) || (mFilterPerformanceVariable.VariableType == typeof(DateTime)))
                    {
                        m_compareValue = dlg.TimeValue;
                    }

                    // Must run after the fields are set, because RefilterRows reads them directly.
                    RefilterRows();

                    QueuePeriodMonitorState.Comparer = m_comparer;
                    QueuePeriodMonitorState.CompareValue = m_compareValue;
                    QueuePeriodMonitorState.FilterPerformanceVariable = mFilterPerformanceVariable;
                    QueuePeriodMonitorState.MakeStateDirty();
                }
                else
                {
                    // A null compare value switches filtering off everywhere. The last comparer
                    // and variable stay stored but are ignored until a value is set again.
                    m_compareValue = null;
                    QueuePeriodMonitorState.CompareValue = null;
                    QueuePeriodMonitorState.MakeStateDirty();
                }

                this.gridControl1.EndInit();
            }
            // The dialog is disposed whether or not OK was chosen.
            dlg.Dispose();
        }

        /// <summary>
        /// Shows all rows and then, when a compare value is set, hides rows whose cell in the
        /// filter column fails the chosen comparison. Finally it rebuilds the footer describing the
        /// filter. It is called after a new filter is chosen and whenever the data rows change.
        /// </summary>
        void RefilterRows()
        {
            foreach (Xceed.Grid.DataRow row in this.gridControl1.DataRows)
            {
                row.Visible = true;
            }

            if (m_compareValue != null)
            {
                foreach (Xceed.Grid.DataRow row in this.gridControl1.DataRows)
                {
                    Xceed.Grid.Cell cell = row.Cells[mFilterPerformanceVariable.ActualName];
                    object objectvalue = cell.Value;

                    // Cell values are converted to the compare value's type so CompareTo gets a
                    // like-for-like value. Dates are reduced to their time of day to match a
                    // TimeSpan, and int or float to decimal to match the dialog's numeric value.
                    if (objectvalue is DateTime)
                    {
                        objectvalue = ((DateTime)objectvalue).TimeOfDay;
                    }
                    else if ((objectvalue is int) || (objectvalue is float))
                    {
                        objectvalue = Convert.ToDecimal(objectvalue);
                    }

                    // If the compare value is not IComparable, result stays 0. Rows are then kept
                    // for Equals, GreaterOrEqual and LessOrEqual, and hidden for GreaterThan and
                    // LessThan.
                    int result = 0;
                    if (m_compareValue is System.IComparable)
                    {
                        IComparable cmp = m_compareValue as IComparable;
                        // The comparison runs compare value against cell, so the operators below
                        // are reversed. Example: with GreaterOrEqual and value 10, a cell of 7
                        // gives a result above 0 and is hidden, while a cell of 10 gives 0 and
                        // stays visible.
                        result = cmp.CompareTo(objectvalue);
                    }

                    if (((m_comparer == CompareOperationType.Equals) && (result != 0)) ||
                        ((m_comparer == CompareOperationType.GreaterOrEqual) && (result > 0)) ||
                        ((m_comparer == CompareOperationType.GreaterThan) && (result >= 0)) ||
                        ((m_comparer == CompareOperationType.LessOrEqual) && (result < 0)) ||
                        ((m_comparer == CompareOperationType.LessThan) && (result <= 0))
                        )
                    {
                        row.Visible = false;
                    }
                }
            }
            // The footer is rebuilt on every call and only added when a filter is active, which is
            // what FilterItem_Click reads back.
            gridControl1.FixedFooterRows.Clear();
            if (m_compareValue != null)
            {
                // The symbol is picked by the integer value of m_comparer, so the enum's numeric
                // order must line up with this array. A footer then reads, for example, "Handled
                // >= 10".
                string[] comparer = new string[] { "=", ">", "<", ">=", "<=" };

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(mFilterPerformanceVariable.DisplayName);
                sb.Append(" ");
                sb.Append(comparer[(int)m_comparer]);
                sb.Append(" ");
                sb.Append(m_compareValue);
                Xceed.Grid.TextRow footerRow = new Xceed.Grid.TextRow(sb.ToString());
                this.gridControl1.FixedFooterRows.Add(footerRow);
            }

        }
        #endregion

        #region persisting state event handlers

        /// <summary>
        /// Persists whether the group-by panel is shown. On hide it also drops all grouping, since
        /// groups dragged into the panel at run time would otherwise stay active with no visible
        /// way to remove them.
        /// </summary>
        private void groupByRow1_VisibleChanged(object sender, EventArgs e)
        {
            bool isVisible = groupByRow1.Visible;

            QueuePeriodMonitorState.GroupPanelVisible = isVisible;
            QueuePeriodMonitorState.MakeStateDirty();

            // if the grouping panel is hidden, we must remove the grouping otherwise it will 
            // still group by anything we (at runtime) placed into the group panel
            if (!isVisible)
            {
                gridControl1.GroupTemplates.Clear();
                // Clearing the templates alone does not regroup the rows, so the grid is told to
                // rebuild its grouping.
                gridControl1.UpdateGrouping();
            }
        }

		private void columnManagerRow1_HeightChanged(object sender, EventArgs e)
		{
            // The header row height is saved so the layout can be restored with the monitor's
            // state.
            QueuePeriodMonitorState.ColumnManagerHeight = columnManagerRow1.Height;
			QueuePeriodMonitorState.MakeStateDirty();
		}

		#endregion

		/// <summary>
		/// New or replaced rows start visible, so the filter is applied again and the footer
		/// rebuilt. Then the grid is repainted.
		/// </summary>
		private void gridControl1_DataRowsChanged(object sender, System.EventArgs e)
		{
			RefilterRows();
			gridControl1.Invalidate();
		}

        #region pull down menu item handlers

        void SizeGridToFrameItem_Click(object sender, EventArgs e)
        {
            // Resizing changes column widths, so the state is marked dirty to have them saved.
            GridColResizer.FitColsToGrid(gridControl1);
            QueuePeriodMonitorState.MakeStateDirty();
        }

        #endregion

        #region Import/Export methods

        /// <summary>
        /// Undoes the performed actions of every alarm for every device. The alarms themselves stay
        /// in QueuePeriodMonitorState.Alarms.
        /// </summary>
        public void ClearAllAlarms()
        {
            // clear all the alarms from every device ID
            foreach (DictionaryEntry entry in QueuePeriodMonitorState.Alarms)
            {
                AlarmCollection items = (AlarmCollection)entry.Value;
                foreach (Alarm a in items)
                {
                    a.UnperformActions();
                }
            }
        }
        #endregion

        /// <summary>
        /// Reacts to the three shared display-format properties by name, and any other property
        /// name is ignored.
        /// </summary>
        private void DockingState_GlobalSharedPropertyChanged(SharedPropertyChangedEventArgs e)
        {
            switch (e.Name)
            {
                case "PFHourFormat":
                    SetHourFormat(e.Value);
                    break;
                case "PFTimeFormat":
                    SetTimeFormat(e.Value);
                    break;
                case "PFDayFormat":
                    SetDayFormat(e.Value);
                    break;
            }
        }

        /// <summary>
        /// A null value is ignored, and any other value must be an ePFHourFormat or the cast
        /// throws. The interval column and the time viewer get the same pattern so both show times
        /// alike. Here "t" is the culture's short time pattern.
        /// </summary>
        private void SetHourFormat(object aFormat)
        {
            if (aFormat != null)
            {
                switch ((ePFHourFormat)aFormat)
                {
                    case ePFHourFormat.eSysDefault:
                        colIntervalTime.FormatSpecifier = "t";
                        m_timeViewer.TimeFormat = "t";
                        break;
                    case ePFHourFormat.e12Hours:
                        colIntervalTime.FormatSpecifier = "h:mm tt";
                        m_timeViewer.TimeFormat = "h:mm tt";

                        break;
                    case ePFHourFormat.e24Hours:
                        colIntervalTime.FormatSpecifier = "HH:mm";
                        m_timeViewer.TimeFormat = "HH:mm";
                        break;

                }
                // Invalidate(true) repaints child controls too, so the grid shows the new format
                // at once.
                this.Invalidate(true);
            }

        }

        /// <summary>
        /// Switches leading zeros on the time span viewer. A null value is ignored and any other
        /// must be an ePFTimeFormat.
        /// </summary>
        private void SetTimeFormat(object aFormat)
        {
            if (aFormat != null)
            {
                switch ((ePFTimeFormat)aFormat)
                {
                    case ePFTimeFormat.eLeadingZero:
                        m_timeSpanViewer.ShowLeadingZeros = true;
                        break;
                    case ePFTimeFormat.eNoLeadingZero:
                        m_timeSpanViewer.ShowLeadingZeros = false;
                        break;
                }

                this.Invalidate(true);

            }
        }

        /// <summary>
        /// Switches whether the time span viewer shows days. A null value is ignored and any other
        /// must be an ePFDayFormat.
        /// </summary>
        private void SetDayFormat(object aFormat)
        {
            if (aFormat != null)
            {
                switch ((ePFDayFormat)aFormat)
                {
                    case ePFDayFormat.eHideDay:
                        m_timeSpanViewer.ShowDays = false;
                        break;
                    case ePFDayFormat.eShowDay:
                        m_timeSpanViewer.ShowDays = true;
                        break;
                }
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Starts a header drag. Reordering is blocked when the pressed column is sticky, and the
        /// flag records that a non-sticky column is being dragged. Every header field needs an
        /// entry in ColumnStates, or reading IsSticky fails.
        /// </summary>
        void cell_MouseDown(object sender, MouseEventArgs e)
        {
            Xceed.Grid.ColumnManagerCell cell = sender as Xceed.Grid.ColumnManagerCell;
            if (cell != null)
            {
                //Are the columns fixed on the left hand side (sticky)?
                bool fixedOnLeft = ((ColumnStateInfo)QueuePeriodMonitorState.ColumnStates[cell.FieldName]).IsSticky;

                //Only allow column reorder if the column that is being moved is not fixed on the left hand side.
                columnManagerRow1.AllowColumnReorder = !(fixedOnLeft);

                //Remember if a non-fixed column is being moved
                m_movingNonFixedColumn = !(fixedOnLeft);
            }
        }

        /// <summary>
        /// While a non-sticky column is dragged, reordering is turned off whenever the pointer is
        /// over a sticky column's header. That stops a column being dropped among the fixed ones.
        /// Off any header it is allowed again.
        /// </summary>
        void cell_MouseMove(object sender, MouseEventArgs e)
        {
            //Only handle MouseMove event if a non-fixed column is being moved
            if (m_movingNonFixedColumn)
            {
                //Get current location of the mouse
                Point ptCurr = new Point(PointToClient(Control.MousePosition).X, PointToClient(Control.MousePosition).Y);
                object element = gridControl1.GetVisualGridElementAtPoint(ptCurr);
                if (element is Xceed.Grid.ColumnManagerCell)
                {
                    Xceed.Grid.ColumnManagerCell cell = element as Xceed.Grid.ColumnManagerCell;
                    //Are the columns fixed on the left hand side (sticky)?
                    bool fixedOnLeft = ((ColumnStateInfo)QueuePeriodMonitorState.ColumnStates[cell.FieldName]).IsSticky;

                    //Allow column reorder only if a non-sticky column is being moved.
                    columnManagerRow1.AllowColumnReorder = !(fixedOnLeft);
                }
                else
                    columnManagerRow1.AllowColumnReorder = true;
            }
        }

        /// <summary>
        /// Ends the drag so later mouse moves no longer change AllowColumnReorder.
        /// </summary>
        void cell_MouseUp(object sender, MouseEventArgs e)
        {
            m_movingNonFixedColumn = false;
        }

    }


}

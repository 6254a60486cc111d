/*
 * Keeps the timebar control's in-memory indexes and its back-buffer bitmap in step with scheduling
 * and configuration data. Handlers for the filtered primary time event list and for each shift's
 * embedded events add, move and remove Timebar objects across several indexes: the visible list,
 * the lookup by time event ID, the per-employee-row lists sorted by start time and the current
 * selection. Each handler then repaints the affected row or the whole control. Preference and
 * event-type table handlers record pending color and name changes by event type ID, and
 * updateTimebarDisplayContent later applies them before the touched rows are repainted. Repaint
 * methods rebuild m_backbuffer under m_backbufferLock and call Invalidate, and OnPaint only copies
 * the clipped area from that bitmap. Nothing is drawn into the buffer until OnLoad has set
 * m_inited, and ConfigurationChanging and ConfigurationChanged must run as a pair so the table
 * handlers are unhooked and hooked again together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security;
using System.Threading;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using static jaltaRen.CCS.Data.ConfigurationData;
using jaltaRen.CCS.Data.BusinessObjects;
using jaltaRen.Framework.Common;

namespace jaltaRen.CCS.Client.TimebarView
{
    public partial class TimebarContainer:UserControl
    {

        // TimeEvent events - respond to changes in Scheduling Data:

        private void FilteredPrimaryTimeEventList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Each ListChangedType is handled separately, with e.NewIndex pointing into
            // SchedulingData.Instance.FilteredPrimaryTimeEventList; any type not handled here,
            // such as ItemMoved, is ignored.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // addTimebarForPrimaryTimeEvent builds and indexes the timebar for the newly added
                // event.
                addTimebarForPrimaryTimeEvent(
                    SchedulingData.Instance.FilteredPrimaryTimeEventList[e.NewIndex]);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                Guid timeEventID = 
                    SchedulingData.Instance.FilteredPrimaryTimeEventList[e.NewIndex].TimeEventID;

                // An event with no visible timebar needs no cleanup and causes no repaint.
                if (m_visibleTimebarsByTimeEventID.ContainsKey(timeEventID))
                {

                    Timebar timeEventData =
                        m_visibleTimebarsByTimeEventID[timeEventID];

                    // The row is taken from the rectangle's Y offset before the timebar leaves the
                    // indexes, so the row it used to occupy is the one repainted at the end.
                    int rowIndex = getRowFromOffset(timeEventData.ClientRectangle.Y);

                    // Unhook the embedded event notifications from shifts.
                    if (timeEventData.TimeEvent.EventType == EventType.Shift ||
                        timeEventData.TimeEvent.EventType == EventType.CrossDayShift)
                    {
                        ((ShiftTimeEvent)timeEventData.TimeEvent).EmbeddedTimeEventsChanged -=
                      new EmbeddedTimeEventsChangedHandler(shiftTimeEvent_EmbeddedTimeEventsChanged);

                    }

                    m_visibleTimebarsByTimeEventID.Remove(timeEventID);
                    m_visibleTimebarsList.Remove(timeEventData);
                    // The selection holds either primary or embedded timebars; it is only searched
                    // when primaries are selected, since an embedded selection cannot contain this
                    // primary timebar.
                    if (m_selectedTimebars.Count > 0 && m_embeddedsSelected == false && m_selectedTimebars.Contains(timeEventData))
                    {
                        m_selectedTimebars.Remove(timeEventData);
                    }

                    // Each employee row keeps its timebars in a SortedList keyed by start time.
                    int employeeRow = m_employeeRowMappings[timeEventData.TimeEvent.EmployeeID];
                    SortedList<DateTime, Timebar> timebarDataList = m_timebarsByEmployeeRowSortedByDateTime[employeeRow];
                    if (timebarDataList != null)
                    {
                        // Fast path by start-time key; if the event's start time changed after the
                        // timebar was filed, the key no longer matches, so the list is scanned for
                        // the same object by reference instead.
                        if (timebarDataList.ContainsKey(timeEventData.TimeEvent.StartDateTime))
                        {
                            timebarDataList.Remove(timeEventData.TimeEvent.StartDateTime);
                        }
                        else
                        {
                            for (int i = 0; i < timebarDataList.Count; i++)
                            {
                                Timebar td = timebarDataList.Values[i];
                                if ((object)td == (object)timeEventData)
                                {
                                    timebarDataList.RemoveAt(i);
                                    break;
                                }
                            }
                        }

                        // Emptied row lists are dropped, so a row key stays in the dictionary only
                        // while it holds at least one timebar.
                        if (timebarDataList.Count <= 0)
                        {
                            m_timebarsByEmployeeRowSortedByDateTime.Remove(employeeRow);
                        }
                    }
                    repaintRowToBackBuffer(rowIndex);

                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // Every shift in the old list is unhooked before clearing, so shifts no longer
                // shown stop calling shiftTimeEvent_EmbeddedTimeEventsChanged.
                foreach (Timebar td in m_visibleTimebarsList)
                {
                    // Unhook the embedded event notifications from shifts.
                    if (td.TimeEvent.EventType == EventType.Shift ||
                        td.TimeEvent.EventType == EventType.CrossDayShift)
                    {
                        ((ShiftTimeEvent)td.TimeEvent).EmbeddedTimeEventsChanged -=
                      new EmbeddedTimeEventsChangedHandler(shiftTimeEvent_EmbeddedTimeEventsChanged);
                    }
                }

                // All four indexes are cleared together so none keeps a timebar the others have
                // lost; addMissingVisibleTimebars then rebuilds them from the current list.
                m_visibleTimebarsList.Clear();
                m_visibleTimebarsByTimeEventID.Clear();
                m_timebarsByEmployeeRowSortedByDateTime.Clear();
                m_selectedTimebars.Clear();

                addMissingVisibleTimebars();
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // The changed event is looked up by ID; when it has no visible timebar, only the
                // full repaint at the end runs.
                PrimaryTimeEvent eventData =
                    SchedulingData.Instance.FilteredPrimaryTimeEventList[e.NewIndex];

                Timebar timebarData = null;
                if (m_visibleTimebarsByTimeEventID.ContainsKey(eventData.TimeEventID))
                {
                    timebarData =
                        m_visibleTimebarsByTimeEventID[eventData.TimeEventID];
                }

                if (timebarData != null)
                {
                    // Notes and the recurring-exemption flag are copied only when they differ, so
                    // an unchanged value is not reassigned.
                    if (timebarData.TextNotes != eventData.Notes)
                    {
                        timebarData.TextNotes = eventData.Notes;
                    }

                    if (timebarData.IsRecurringExempted != eventData.IsRecurringExempted)
                    {
                        timebarData.IsRecurringExempted = eventData.IsRecurringExempted;
                    }

                    // The row comes from the employee now on the event, so an event reassigned to
                    // another employee maps to the new employee's row here.
                    int timebarEmployeeRow = m_employeeRowMappings[timebarData.TimeEvent.EmployeeID];
                    bool inSameRow = false;

                    // Check if the timebarData belongs to the same row as in before:
                    if (m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(timebarEmployeeRow))
                    {
                        SortedList<DateTime, Timebar> listInRow = m_timebarsByEmployeeRowSortedByDateTime[timebarEmployeeRow];
                        // The timebar counts as in place only if its row list holds this same
                        // event under its current start time; a matching key owned by a different
                        // event does not count.
                        if (listInRow.ContainsKey(eventData.StartDateTime) &&
                            listInRow[eventData.StartDateTime].TimeEvent.TimeEventID == eventData.TimeEventID)
                        {
                            inSameRow = true;
                        }
                    }

                    if (!inSameRow)
                    {
                        // When not in place, the timebar is removed from wherever it sits: first
                        // from its current employee row (only the start time changed), then from
                        // any row (the employee changed).
                        bool removedFromOldRow = false;

                        // First, check if timebar is still in the same employee row, but datetime has changed
                        if (m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(timebarEmployeeRow))
                        {
                            SortedList<DateTime, Timebar> tbList
                                = m_timebarsByEmployeeRowSortedByDateTime[timebarEmployeeRow];
                            foreach (DateTime dtKey in tbList.Keys)
                            {
                                Timebar tb = tbList[dtKey];
                                if (tb.TimeEvent.TimeEventID == timebarData.TimeEvent.TimeEventID)
                                {
                                    // Found it, remove it from old location:
                                    tbList.Remove(dtKey);
                                    if (tbList.Count <= 0)
                                    {
                                        m_timebarsByEmployeeRowSortedByDateTime.Remove(timebarEmployeeRow);
                                    }
                                    removedFromOldRow = true;
                                    // Breaking right after the Remove keeps the foreach over
                                    // tbList.Keys from resuming on a modified list, which would
                                    // throw.
                                    break;
                                }
                            }
                        }

                        if (!removedFromOldRow)
                        { // Need to search for it.
                            foreach (int employeeRow in m_timebarsByEmployeeRowSortedByDateTime.Keys)
                            {
                                SortedList<DateTime, Timebar> tbList
                                    = m_timebarsByEmployeeRowSortedByDateTime[employeeRow];
                                bool foundIt = false;
                                foreach (DateTime dtKey in tbList.Keys)
                                {
                                    Timebar tb = tbList[dtKey];
                                    if (tb.TimeEvent.TimeEventID == timebarData.TimeEvent.TimeEventID)
                                    {
                                        // Found it, remove it from old location:
                                        tbList.Remove(dtKey);
                                        if (tbList.Count <= 0)
                                        {
                                            m_timebarsByEmployeeRowSortedByDateTime.Remove(employeeRow);
                                        }
                                        foundIt = true;
                                        break;
                                    }
                                }
                                // The outer loop also stops right after a removal, since the
                                // dictionary it enumerates may have just lost an emptied row.
                                if (foundIt)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // We now recalculate the client rect and re-add it to the tracker with new dateTimeLookup
                    timebarData.ClientRectangle = createClientRectForPrimary((PrimaryTimeEvent)timebarData.TimeEvent);

                    // The timebar is filed under its new start time in its employee's row,
                    // creating the row list if none exists; SortedList.Add throws if another
                    // timebar in that row already uses the same start time.
                    if (!inSameRow)
                    {
                        SortedList<DateTime, Timebar> newTimebarList = null;
                        if (!m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(timebarEmployeeRow))
                        {
                            newTimebarList = new SortedList<DateTime, Timebar>();
                            m_timebarsByEmployeeRowSortedByDateTime.Add(timebarEmployeeRow, newTimebarList);
                        }
                        else
                        {
                            newTimebarList = m_timebarsByEmployeeRowSortedByDateTime[timebarEmployeeRow];
                        }
                        newTimebarList.Add(timebarData.TimeEvent.StartDateTime, timebarData);
                    }

                    // Locked is read from the event after the move, so the timebar's lock state
                    // follows the data.
                    if (timebarData.Locked != ((PrimaryTimeEvent)timebarData.TimeEvent).Locked)
                    {
                        timebarData.Locked = ((PrimaryTimeEvent)timebarData.TimeEvent).Locked;
                    }
                }

                // Need to repaint whole control, because entire column probably needs changing.
                repaintEntireControlToBackBuffer();
            }
        }

        private void FilteredPrimaryTimeEventList_EndFilter(object sender, EventArgs e)
        {      
            // Runs once filtering finishes, redrawing every row in one pass.
            repaintEntireControlToBackBuffer();
        }


        private void shiftTimeEvent_EmbeddedTimeEventsChanged(ListChangedType ListChangedType, int index, Guid parentShiftID)
        {
            // While m_ignoreEmbeddedTimeEventsChanged is set, every embedded change notification
            // is dropped, including its repaint.
            if (m_ignoreEmbeddedTimeEventsChanged == false)
            {
                Timebar td = null;
                // parentShiftID finds the shift's timebar; a shift without a visible timebar is
                // ignored.
                if (m_visibleTimebarsByTimeEventID.ContainsKey(parentShiftID))
                {
                    td = m_visibleTimebarsByTimeEventID[parentShiftID];
                }

                if (td != null)
                {
                    // index refers to the shift's EmbeddedTimeEvents; the ItemDeleted and
                    // ItemChanged branches assume EmbeddedTimebarList uses the same positions.
                    EmbeddedTimeEvent e = ((ShiftTimeEvent)(td.TimeEvent)).EmbeddedTimeEvents[index];

                    if (ListChangedType == ListChangedType.ItemAdded)
                    {
                        // Add the embedded time event to the Embedded timebar list.
                        bool addIt = true;
                        // An embedded event whose ID already has a timebar in this shift is not
                        // added a second time.
                        foreach (Timebar tb in td.EmbeddedTimebarList)
                        {
                            if (tb.TimeEvent.TimeEventID == e.TimeEventID)
                            {
                                // Already there, must be a mulitple event!
                                addIt = false;
                                break;
                            }
                        }

                        if (addIt)
                        {
                            // The comparison below treats embedded timebar rectangles as relative
                            // to the parent shift timebar.
                            Timebar embeddedT = new Timebar(
                                e, createClientRectForEmbedded(e), td, this.Font, this,
                                canShowEventType(e.EventType));

                            td.AddEmbeddedTimebar(embeddedT);

                            if (m_insertTimebar != null
                                && (m_insertEventType == EventType.Job || m_insertEventType == EventType.Break))
                            {
                                // can only add breaks and jobs
                                Rectangle rParent = m_insertParentTimebar.ClientRectangle;
                                Rectangle rChild = m_insertTimebar.ClientRectangle;
                                // Converts the insert placeholder's rectangle to parent-relative
                                // coordinates: with the parent at (100, 40) and the placeholder at
                                // (130, 42), rec starts at (30, 2); if the newly added job or
                                // break overlaps it, the placeholder is removed.
                                Rectangle rec = new Rectangle(rChild.X - rParent.X,
                                    rChild.Y - rParent.Y, rChild.Width, rChild.Height);

                                if (embeddedT.ClientRectangle.IntersectsWith(rec))
                                {
                                    DeleteInsertTimebar();
                                }
                            }
                        }
                    }
                    else if (ListChangedType == ListChangedType.ItemDeleted)
                    {
                        // The bound check skips a deletion when the timebar list is already
                        // shorter than the index.
                        if (index < td.EmbeddedTimebarList.Count)
                        {
                            Timebar tb = td.EmbeddedTimebarList[index];
                            td.RemoveEmbeddedTimebar(tb);
                            // Only an embedded selection can contain this timebar, so the
                            // selection is searched only when m_embeddedsSelected is true.
                            if (m_selectedTimebars.Count > 0 && 
                                m_embeddedsSelected == true &&
                                m_selectedTimebars.Contains(tb))
                            {
                                m_selectedTimebars.Remove(tb);
                            }
                        }
                    }
                    else if (ListChangedType == ListChangedType.ItemChanged && index < td.EmbeddedTimebarList.Count)
                    {
                        // A changed embedded event gets its rectangle rebuilt from its new times.
                        Rectangle clientRect = createClientRectForEmbedded(e);
                        td.EmbeddedTimebarList[index].ClientRectangle = clientRect;
                    }

                    // if a job changed position, move the embedded items so they are accurate.
                    if (e.EventType == EventType.Job)
                    {
                        // Any add, delete or change of a job reruns adjustJobTimebars on the
                        // parent shift.
                        adjustJobTimebars(td);
                    }

                    // Only the parent shift's row is repainted, found from its rectangle's
                    // top-left point.
                    repaintRowToBackBuffer(getRowFromPoint(td.ClientRectangle.Location));
                }
            }
        } // shiftTimeEvent_EmbeddedTimeEventsChanged




        // Preference Events
        private void tblPreference_RowChanged(object sender, DataRowChangeEventArgs e)
        {

            // Commit is raised when changes are accepted; the value was already handled when the
            // row first changed, so it is not applied twice.
            if (e.Action == DataRowAction.Commit)
            {
                return;
            }

            tblPreferenceRow prefRow =
                e.Row as tblPreferenceRow;

            // Each PreferenceID selects what to refresh; IDs with no case here are ignored.
            switch (prefRow.PreferenceID)
            {
                case 17: // SnapToGrid
                    // The grid snap is read through ScheduleBuilder.GetBoundedSnapToGrid rather
                    // than parsed from prefRow.Value.
                    m_snapToGridMinutes = jaltaRen.CCS.ScheduleBuilder.ScheduleBuilder.GetBoundedSnapToGrid();

                    break;

                case 20: // PaintOutOfBusinessHours
                    // Boolean.Parse accepts only "True" or "False", in any letter case, and throws
                    // FormatException on any other text.
                    m_paintOutOfBusinessHoursRegions = Boolean.Parse(prefRow.Value);
                    if (m_paintOutOfBusinessHoursRegions)
                    {
                        // Turning regions on recomputes them and repaints with timebars forced;
                        // turning them off drops the rectangles so the hatch is no longer drawn.
                        calculateBusinessHoursRegions(true);
                    }
                    else
                    {
                        m_outOfBusinessHoursRects.Clear();
                        repaintEntireControlToBackBuffer();
                    }

                    break;

                // Color Preferences
                case 2: // Shift Default Color:
                    // Pending changes are cleared, then every shift type with no color of its own
                    // is mapped to the new default, since those types are shown in the default
                    // color; types with their own color keep it, and rows whose timebars picked up
                    // a change are repainted with forced timebar repaint.
                    m_colorChangesByEventTypeID.Clear();
                    int shiftColorInt = Convert.ToInt32(prefRow.Value);
                    foreach (tblShiftTypeRow r
                        in SchedulingData.Instance.ConfigurationData.tblShiftType)
                    {
                        if (r.IsColorNull())
                        {
                            m_colorChangesByEventTypeID.Add(r.ShiftTypeID, shiftColorInt);
                        }
                    }

                    foreach (int rowIndex in updateTimebarDisplayContent())
                    {
                        repaintRowToBackBuffer(rowIndex, true);
                    }

                    break;

                case 3: // TimeOff Default Color:
                    {
                        m_colorChangesByEventTypeID.Clear();
                        // Same steps as for the shift default color, applied to time-off types.
                        int timeOffColorInt = Convert.ToInt32(prefRow.Value);
                        foreach (tblTimeOffTypeRow r
                            in SchedulingData.Instance.ConfigurationData.tblTimeOffType)
                        {
                            if (r.IsColorNull())
                            {
                                m_colorChangesByEventTypeID.Add(r.TimeOffTypeID, timeOffColorInt);
                            }
                        }

                        foreach (int rowIndex in updateTimebarDisplayContent())
                        {
                            repaintRowToBackBuffer(rowIndex, true);
                        }

                        break;
                    }

                case 4: // Unavailable Default Color:
                    {
                        m_colorChangesByEventTypeID.Clear();
                        int unavailColorInt = Convert.ToInt32(prefRow.Value);
                        // Unavailable events have no per-type color, so all of them are keyed
                        // under the single c_unavailableEventTypeID, the same key
                        // updateTimebarDisplayContent uses for them.
                        m_colorChangesByEventTypeID.Add(c_unavailableEventTypeID,
                            unavailColorInt);

                        foreach (int rowIndex in updateTimebarDisplayContent())
                        {
                            repaintRowToBackBuffer(rowIndex, true);
                        }

                        break;
                    }

                case 0: // Break Default Color:
                    {
                        m_colorChangesByEventTypeID.Clear();
                        // Same steps as for the shift default color, applied to break types, whose
                        // timebars are embedded in shifts.
                        int breakColorInt = Convert.ToInt32(prefRow.Value);
                        foreach (tblBreakTypeRow r
                            in SchedulingData.Instance.ConfigurationData.tblBreakType)
                        {
                            if (r.IsColorNull())
                            {
                                m_colorChangesByEventTypeID.Add(r.BreakTypeID, breakColorInt);
                            }
                        }

                        foreach (int rowIndex in updateTimebarDisplayContent())
                        {
                            repaintRowToBackBuffer(rowIndex, true);
                        }

                        break;
                    }

                case 1: // Job Default Color:
                    {
                        m_colorChangesByEventTypeID.Clear();

                        // Same steps as for the shift default color, applied to job types.
                        int jobColorInt = Convert.ToInt32(prefRow.Value);
                        foreach (tblJobTypeRow r
                            in SchedulingData.Instance.ConfigurationData.tblJobType)
                        {
                            if (r.IsColorNull())
                            {
                                m_colorChangesByEventTypeID.Add(r.JobTypeID, jobColorInt); 
                            }
                        }

                        foreach (int rowIndex in updateTimebarDisplayContent())
                        {
                            repaintRowToBackBuffer(rowIndex, true);
                        }

                        break;
                    }

                case 7: // ShiftTimebar contents
                    // Need to iterate through all shift timebars and update their decals, as needed.
                    TimebarContent shiftTBContent = (TimebarContent)byte.Parse(prefRow.Value);
                    this.UpdateDecalsOnTimebars(shiftTBContent, typeof(ShiftTimeEvent));
                    break;

                case 8: // TimeOffTimebar contents
                    TimebarContent timeOffTBContent = (TimebarContent)byte.Parse(prefRow.Value);
                    this.UpdateDecalsOnTimebars(timeOffTBContent, typeof(TimeOffTimeEvent));
                    break;

                case 9: // Unavailable contents
                    TimebarContent unavailTBContent = (TimebarContent)byte.Parse(prefRow.Value);
                    this.UpdateDecalsOnTimebars(unavailTBContent, typeof(UnavailableTimeEvent));
                    break;

                // Break and job timebar contents take no action here.
                case 5: // Break timebar contents
                case 6: // Job Timebar contents
                default:
                    break;
            }
        }

        private void UpdateDecalsOnTimebars(TimebarContent timebarContent, Type timeEventType)
        {
            // Each flag is tested on its own, so any mix of icon, type name and notes can be set.
            bool includeImage = ((timebarContent & TimebarContent.Icon) != 0);
            bool includeText = ((timebarContent & TimebarContent.TypeName) != 0);
            bool includeTextNotes = ((timebarContent & TimebarContent.TypeNotes) != 0);

            foreach (Timebar tbData in m_visibleTimebarsList)
            {
                // GetType is compared exactly, so a timebar whose event is of a type derived from
                // timeEventType is skipped.
                if (tbData.TimeEvent.GetType() != timeEventType)
                {
                    continue;
                }

                tbData.DrawImage = includeImage;
                tbData.DrawText = includeText;
                tbData.DrawTextNotes = includeTextNotes;
            }
        }

        /// <summary>
        /// Used to handle changes in tblScheduleBusinessHours.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tblScheduleBusinessHours_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // m_startDateTime stays DateTime.MinValue until a time range is set; until then there
            // are no regions to compute.
            if (m_startDateTime != DateTime.MinValue)
            {
                // recalc the regions outside business hours and redraw...
                calculateBusinessHoursRegions(false);
                // calculateBusinessHoursRegions only repaints when region painting is on, so a
                // forced full repaint follows here either way.
                this.repaintEntireControlToBackBuffer(true);
            }
        }

        /// <summary>
        /// We need to handle to undo redo perform handler so that the timebars do not 
        /// shift around or stay in the wrong location.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UndoManager_UndoRedoPerforming(object sender, EventArgs e)
        {
            // Selection and the insert placeholder are dropped before undo or redo moves events,
            // so neither stays tied to a position that no longer matches the data.
            DeSelectTimebars(true);
            DeleteInsertTimebar();
        }

        private void ServerUpdateManager_BeginServerSynch(DataUpdateType updateType)
        {
            // The context menu is closed as a server synchronization starts, so its commands are
            // not left open on data being updated.
            closeContextMenu();
        }

        /// <summary>
        /// Should only be called from the main UI thread.
        /// </summary>
        /// <returns>List of affected rows</returns>
        private int[] updateTimebarDisplayContent()
        {
            // The dictionary acts as a set of row indexes; its values are unused.
            Dictionary<int, Object> rowsToRepaint = new Dictionary<int, Object>();

            foreach (Timebar tbData in m_visibleTimebarsList)
            {
                bool containsChanges = false;

                // The row index comes from the employee mapping; each visible timebar's employee
                // is expected to be mapped, since the indexer throws KeyNotFoundException
                // otherwise.
                int tbRow = m_employeeRowMappings[tbData.TimeEvent.EmployeeID];

                TimeEvent te = tbData.TimeEvent;
                // Unavailable events are looked up under c_unavailableEventTypeID, and every other
                // type under its own EventTypeID.
                Guid eventTypeID = ((te.EventType == EventType.Unavailable) ?
                    c_unavailableEventTypeID : te.EventTypeID);

                if (m_colorChangesByEventTypeID.ContainsKey(eventTypeID))
                {
                    // Stored colors are packed ARGB integers, turned back into a Color by
                    // Color.FromArgb.
                    tbData.BackColor = Color.FromArgb(
                        m_colorChangesByEventTypeID[eventTypeID]);
                    containsChanges = true;
                }

                // Embedded timebars are matched by their own EventTypeID, and a match marks the
                // parent's row for repaint.
                foreach (Timebar embeddedData in tbData.EmbeddedTimebarList)
                {
                    Guid embeddedID = embeddedData.TimeEvent.EventTypeID;
                    if (m_colorChangesByEventTypeID.ContainsKey(embeddedID))
                    {
                        embeddedData.BackColor = Color.FromArgb(
                            m_colorChangesByEventTypeID[embeddedID]);
                        containsChanges = true;
                    }
                }

                // TimeAdj timebars never take a renamed type name.
                if (m_eventTypeNameChangesByEventTypeID.ContainsKey(eventTypeID) &&
                    te.EventType != EventType.TimeAdj)
                {
                    // note - unavailable timeEvents don't have shift names - tough luck.
                    tbData.Text = m_eventTypeNameChangesByEventTypeID[eventTypeID];
                    containsChanges = true;
                }
                

                if (containsChanges && !rowsToRepaint.ContainsKey(tbRow))
                {
                    rowsToRepaint.Add(tbRow, null);
                }
            }

            // Example: changed timebars in rows 2, 2 and 5 give the array {2, 5}, in the
            // dictionary's key order.
            int[] retVal = new int[rowsToRepaint.Count];
            rowsToRepaint.Keys.CopyTo(retVal, 0);
            return retVal;
        }

        private void SchedulingData_ConfigurationChanging(object sender, EventArgs e)
        {
            // Handlers are removed from the tables in place before the configuration changes, and
            // ConfigurationChanged adds them to the tables in place afterwards; skipping either
            // half would leave a handler on the old tables or add it twice.
            SchedulingData.Instance.ConfigurationData.tblPreference.RowChanged -=
               new DataRowChangeEventHandler(tblPreference_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.RowChanged -=
                new DataRowChangeEventHandler(tblScheduleBusinessHours_RowChanged);

            // Pending color and name changes are dropped, as they refer to the configuration being
            // replaced.
            m_colorChangesByEventTypeID.Clear();
            m_eventTypeNameChangesByEventTypeID.Clear();

            DeSelectTimebars(true);
            contextMenuStrip.Close();
        }

        private void SchedulingData_ConfigurationChanged(object sender, EventArgs e)
        {
            SchedulingData.Instance.ConfigurationData.tblPreference.RowChanged +=
               new DataRowChangeEventHandler(tblPreference_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.RowChanged +=
               new DataRowChangeEventHandler(tblScheduleBusinessHours_RowChanged);

            // Applies whatever color and name changes are pending, then rebuilds the
            // business-hours regions and forces a full repaint.
            updateTimebarDisplayContent();

            calculateBusinessHoursRegions(false);
            repaintEntireControlToBackBuffer(true);
            contextMenuStrip.Close();
        }


        // Event Type events
        private void tblShiftType_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only Change actions are handled. Changes are only recorded here, not applied; they
            // show once updateTimebarDisplayContent runs, for example on ConfigurationChanged or
            // after a time-off type change.
            if (e.Action == DataRowAction.Change)
            {
                tblShiftTypeRow r = e.Row as tblShiftTypeRow;

                int originalColor;
                int currentColor;

                // Both colors start at the shift default color (preference 2), which stands in for
                // a type with no color of its own.
                currentColor = originalColor = 
                    int.Parse(SchedulingData.Instance.ConfigurationData
                    .tblPreference.FindByPreferenceID(2).Value);
                


                if (!r.IsColorNull())
                {
                    currentColor = r.Color;
                }

                try
                {
                    // Casting a DBNull original Color to int throws InvalidCastException, so a
                    // type that had no color keeps the default as its original; a type with no
                    // color that is set to exactly the default color records no change.
                    originalColor = (int)r["Color", DataRowVersion.Original];
                }
                catch (System.InvalidCastException)
                {
                }

                if (currentColor != originalColor)
                {
                   // A pending change for this type that has not been cleared is replaced.
                   m_colorChangesByEventTypeID[r.ShiftTypeID] = currentColor;
                }

                // The original and current display names are compared as strings, and a different
                // name is stored for the rename pass.
                if ((String)r["DisplayName", DataRowVersion.Original] != r.DisplayName)
                {
                    m_eventTypeNameChangesByEventTypeID[r.ShiftTypeID] = r.DisplayName;
                }
            }
        }

        private void tblTimeOffType_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change)
            {
                tblTimeOffTypeRow r = e.Row as tblTimeOffTypeRow;

                int originalColor;
                int currentColor;

                // Time-off types use preference 3 as their default color.
                currentColor = originalColor =
                    int.Parse(SchedulingData.Instance.ConfigurationData
                    .tblPreference.FindByPreferenceID(3).Value);

                if (!r.IsColorNull())
                {
                    currentColor = r.Color;
                }

                try
                {
                    originalColor = (int)r["Color", DataRowVersion.Original];
                }
                catch (System.InvalidCastException)
                {
                }

                Boolean changes = false;

                if (currentColor != originalColor)
                {
                    m_colorChangesByEventTypeID[r.TimeOffTypeID] = currentColor;
                    changes = true;
                }

                if ((String)r["DisplayName", DataRowVersion.Original] != r.DisplayName)
                {
                    m_eventTypeNameChangesByEventTypeID[r.TimeOffTypeID] = r.DisplayName;
                    changes = true;
                }

                // Unlike the shift handler, time-off changes are applied and their rows repainted
                // right away.
                if (changes)
                {
                    int[] changedRows = updateTimebarDisplayContent();
                    foreach (int rowIndex in changedRows)
                    {
                        repaintRowToBackBuffer(rowIndex, true);
                    }
                }

            }
        }

        private void tblBreakType_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Break and job type changes are only recorded while embedded timebars are painted.
            if (m_paintEmbeddedTimebars)
            {
                if (e.Action == DataRowAction.Change)
                {
                    tblBreakTypeRow r = e.Row as tblBreakTypeRow;
                    int originalColor;
                    int currentColor;

                    // Break types use preference 0 as their default color.
                    currentColor = originalColor =
                        int.Parse(SchedulingData.Instance.ConfigurationData
                        .tblPreference.FindByPreferenceID(0).Value);



                    if (!r.IsColorNull())
                    {
                        currentColor = r.Color;
                    }

                    try
                    {
                        originalColor = (int)r["Color", DataRowVersion.Original];
                    }
                    catch (System.InvalidCastException)
                    {
                    }

                    if (currentColor != originalColor)
                    {
                        m_colorChangesByEventTypeID[r.BreakTypeID] =
                            currentColor;
                    }
                }
            }
        }

        private void tblJobType_RowChanged(object sender, DataRowChangeEventArgs e)
        {

            if (m_paintEmbeddedTimebars)
            {
                if (e.Action == DataRowAction.Change)
                {
                    tblJobTypeRow r = e.Row as tblJobTypeRow;

                    int originalColor;
                    int currentColor;

                    // Job types use preference 1 as their default color.
                    currentColor = originalColor =
                        int.Parse(SchedulingData.Instance.ConfigurationData
                        .tblPreference.FindByPreferenceID(1).Value);


                    if (!r.IsColorNull())
                    {
                        currentColor = r.Color;
                    }

                    try
                    {
                        originalColor = (int)r["Color", DataRowVersion.Original];
                    }
                    catch (System.InvalidCastException)
                    {
                    }

                    if (currentColor != originalColor)
                    {
                        m_colorChangesByEventTypeID[r.JobTypeID] = currentColor;
                    }
                }
            }
        }

        // Overriden Events...
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The employee row selection handler is hooked only at run time, not in the designer.
            if (!DesignMode)
            {
                Employees.SelectedRowChanged +=
                 new SelectedRowChangedHandler(Employees_SelectedRowChanged);
            }

            // From here on, repaint requests build the back buffer; before this, they return
            // without drawing.
            m_inited = true;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // TryEnter does not block: if the buffer is being rebuilt, this paint copies nothing,
            // and the rebuild's closing Invalidate asks for a new paint.
            if (Monitor.TryEnter(m_backbufferLock))
            {
                try
                {
                    if (m_backbuffer != null)
                    {
                        // Only a clip area with positive width and height is copied, pixel for
                        // pixel at the same place.
                        if (e.ClipRectangle.Height > 0)
                        {
                            if (e.ClipRectangle.Width > 0)
                            {
                            e.Graphics.DrawImage(m_backbuffer, e.ClipRectangle, e.ClipRectangle,
                               GraphicsUnit.Pixel);
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(m_backbufferLock);
                }
            }

            base.OnPaint(e);
        }

        // disable onpaintbackground - the backbuffer is made to
        // encompass the entire thing anyway, so we don't
        // need to waste cpu cycles doing that extra drawing!
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }


        /// <summary>
        /// We need to recalculate and repaint the regions on the schedule 
        /// that are outside of business hours.  We then need to 
        /// repaint the back buffer.  
        /// </summary>
        /// <param name="repaintRequired">Indicates if we should repaint the whole timebar or just 
        /// any business hours elements.
        /// </param> 
        internal void calculateBusinessHoursRegions(bool repaintRequired)
        {
            // Nothing is computed until a time range is set, or while region painting is off.
            if (m_startDateTime != DateTime.MinValue)
            {
                if (m_paintOutOfBusinessHoursRegions)
                {
                    List<TimeRange> trList;

                    // CalculateOutsideHours fills trList with the ranges outside business hours
                    // between the control's start and end.
                    new BusinessHours().CalculateOutsideHours(StartDateTime, EndDateTime, out trList);


                    // Old rectangles are cleared even when the new list is empty, so no stale
                    // hatch is kept.
                    m_outOfBusinessHoursRects.Clear();
                    if (trList.Count > 0)
                    {
                        TimeSpan totalSpan = EndDateTime - StartDateTime;
                        double pixelsPerMin = Convert.ToDouble(Width) / totalSpan.TotalMinutes;

                        // plotStart encodes the start as a week offset, with the day of week as
                        // days plus the time of day, so it can be subtracted from the ranges'
                        // times.
                        TimeSpan plotStart = new TimeSpan((int)StartDateTime.DayOfWeek,
                            StartDateTime.Hour, StartDateTime.Minute, StartDateTime.Second);

                        foreach (TimeRange tr in trList)
                        {
                            // Example: a start of Monday 06:00 gives plotStart 1.06:00; a
                            // 960-pixel control spanning 24 hours has 960 / 1440 ≈ 0.667 pixels
                            // per minute; a range from 1.18:00 to 2.07:00 then gives x = 720 ×
                            // 0.667 = 480 and width 1500 × 0.667 − 480 = 520, reaching past the
                            // right edge.
                            int x = Convert.ToInt32((tr.StartTime -
                                plotStart).TotalMinutes * pixelsPerMin);
                            int width = Convert.ToInt32((tr.EndTime -
                                plotStart).TotalMinutes * pixelsPerMin) - x;
                            // Each region rectangle spans the full control height.
                            Rectangle r = new Rectangle(x, 0, width, Height);
                            m_outOfBusinessHoursRects.Add(r);
                        }

                    }

                    repaintEntireControlToBackBuffer(repaintRequired);
                }
            }
        }


        // Back Buffering support

        private void repaintEntireControlToBackBuffer()
        {
            // This overload never forces timebars to repaint.
            repaintEntireControlToBackBuffer(false);
        }

        // This will repaint the whole thing, including the backgrounds
        private void repaintEntireControlToBackBuffer(bool forceTimebarRepaint)
        {
            // Returns without drawing until OnLoad has run.
            if (!m_inited)
            {
                return;
            }

            lock (m_backbufferLock)
            {
                // A zero-size control gets no buffer, and OnPaint then draws nothing from it.
                if (Width > 0 && Height > 0)
                {
                    if (m_backbuffer != null)
                    {
                        m_backbuffer.Dispose();
                    }
                    // A new bitmap is made each time at the current size, so a resize is picked up
                    // on the next full repaint.
                    m_backbuffer = new Bitmap(this.Width, Height);

                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(m_backbuffer);

                    using (SolidBrush b = new SolidBrush(BackColor))
                    {
                        g.FillRectangle(b, ClientRectangle);
                    }

                    // Space below the last employee or supervisor row gets no grid lines. Example:
                    // Height 400, CellHeight 20, and 15 employee rows plus 2 supervisor rows minus
                    // RowOffset 3 give 14 rows, or 280 pixels, the smaller of the two values.
                    int rangeHeight = (int)System.Math.Min((float)Height, 
                        (float)CellHeight * (EmployeeRowMappings.Count +
                        SupervisorRowIndexes.Length - RowOffset));

                    DateTime startTime = StartDateTime;
                    TimeSpan topOfPlotTime = startTime.TimeOfDay;

                    // Vertical lines are shifted so they fall on cell boundaries even when the
                    // start is not on one, and the expression reads as (minutes % MinutesPerCell)
                    // / MinutesPerCell. Example: a start of 08:10 is 490 minutes, 490 % 15 = 10
                    // and the ratio is ≈ 0.667, so with CellWidth 30 the offset is 20 pixels.
                    float shiftOffsetRatio = (float)topOfPlotTime.TotalMinutes % MinutesPerCell / MinutesPerCell;

                    float shiftOffset = shiftOffsetRatio * CellWidth;

                    // Draw a grid:
                    using (Pen darkPen = new Pen(DarkDividerColor, 1.0f))
                    {
                       
                        // Dark lines run along the right and bottom pixel of each cell; with the
                        // 20-pixel offset and CellWidth 30, the first dark vertical line is at x =
                        // 9.
                        float edge = CellWidth - 1f - shiftOffset;
                        for (/* edge */; edge < Width; edge += CellWidth)
                        {
                            g.DrawLine(darkPen, edge, 0f, edge, (float)(rangeHeight - 1));
                        }

                        edge = CellHeight - 1f;
                        for (/* edge */; edge < rangeHeight; edge += CellHeight)
                        {
                            g.DrawLine(darkPen, 0f, edge, (float)(Width - 1), edge);
                        }
                    }

                    using (Pen lightPen = new Pen(LightDividerColor, 1.0f))
                    {
                        // Light lines run along the left and top of each cell: the vertical ones
                        // fall at −20, 10, 40 and so on, one pixel right of each dark line.
                        float edge = 0f - shiftOffset;
                        for (/* edge */; edge < Width; edge += CellWidth)
                        {
                            g.DrawLine(lightPen, edge, 0f, edge, (float)(rangeHeight - 1));
                        }

                        edge = 0f;
                        for (/* edge */; edge < rangeHeight; edge += CellHeight)
                        {
                            g.DrawLine(lightPen, 0f, edge, (float)(Width - 1), edge);
                        }
                    }

                    if (m_paintOutOfBusinessHoursRegions && m_outOfBusinessHoursRects.Count > 0)
                    {
                        // Out-of-hours regions are hatched in gray over a transparent background,
                        // so the grid stays visible beneath.
                        using (Brush outsideBrush = new HatchBrush(HatchStyle.LightUpwardDiagonal,
                            Color.Gray, Color.Transparent))
                        {

                            foreach (Rectangle tempRect in m_outOfBusinessHoursRects)
                            {
                                if (tempRect.IntersectsWith(this.ClientRectangle))
                                {
                                    tempRect.Intersect(this.ClientRectangle);
                                    Rectangle r = new Rectangle(tempRect.X, tempRect.Y, tempRect.Width,
                                        this.ClientRectangle.Height);
                                    g.FillRectangle(outsideBrush, r);
                                }
                            }
                        }
                    }

                    // Draw selected regions:

                    foreach (int supervisorRowIndex in SupervisorRowIndexes)
                    {
                        // Supervisor rows are filled solid dark gray across the full width, placed
                        // by subtracting RowOffset from their index.
                        RectangleF highlightRect = new RectangleF(0,(supervisorRowIndex - RowOffset) * CellHeight,Width,CellHeight);
                        g.FillRectangle(Brushes.DarkGray, highlightRect);

                    }
                    
                    // Selected employee rows get a translucent yellow (alpha 75) drawn over the
                    // row.
                    foreach (Guid empID in SelectedRows)
                    {
                        // This is to deal with data that is still being updated:
                        if (EmployeeRowMappings.Count == 0)
                        {
                            break;
                        }

                        if (!EmployeeRowMappings.ContainsKey(empID))
                        {
                            break;
                        }

                        int row = EmployeeRowMappings[empID];
                        RectangleF highlightRect = new RectangleF(
                            0, (row - RowOffset) * CellHeight,
                            Width, CellHeight);

                        using (SolidBrush highlightBrush = new SolidBrush(
                            Color.FromArgb(75, Color.Yellow)))
                        {
                            g.FillRectangle(highlightBrush, highlightRect);
                        }
                    }

                    // Draw everything else:
                    foreach (Timebar tbData in m_visibleTimebarsList)
                    {
                        // Timebars are painted after the backgrounds so they sit on top, and
                        // forceTimebarRepaint is handed to each one.
                        tbData.PaintTimebar(forceTimebarRepaint, g);
                    }

                    // The insert placeholder is drawn after all other timebars.
                    if (m_insertMode != InsertMode.None && m_insertTimebar != null)
                    {
                        m_insertTimebar.PaintTimebar(g);
                    }

                    if (ShowVerticalTimeMarker)
                    {
                        if (VerticalTimeMarkerLocation >= StartDateTime && 
                            VerticalTimeMarkerLocation <= EndDateTime)
                        {
                            TimeSpan ts = VerticalTimeMarkerLocation - StartDateTime;
                            // Example: a marker 90 minutes after the start, with 15 minutes and 30
                            // pixels per cell, lies at x = 180.
                            int startLocation = (int)(ts.TotalMinutes / MinutesPerCell * CellWidth);

                            using (Brush b =
                                new SolidBrush(Color.FromArgb(100, Color.Purple)))
                            {
                                // Time before the marker is shaded translucent purple, and a
                                // 3-pixel translucent green line then marks the position.
                                g.FillRectangle(b, 0, 0, startLocation, rangeHeight);
                            }

                            using (Brush b = new SolidBrush(
                                Color.FromArgb(150, Color.Green)))
                            {
                                using (Pen markerPen = new Pen(b, 3.0f))
                                {
                                    g.DrawLine(markerPen, startLocation, 0,
                                        startLocation, rangeHeight);
                                }
                            }
                        }
                    }
                    // The Graphics is disposed here, while the bitmap stays in m_backbuffer for
                    // OnPaint.
                    g.Dispose();
                }
                else
                {
                    if (m_backbuffer != null)
                    {
                        m_backbuffer.Dispose();
                    }
                    m_backbuffer = null;
                }
            }

            // Invalidate runs even when the rebuild was skipped for size, so the control still
            // repaints.
            this.Invalidate();
        }

        private void repaintRowToBackBuffer(int row)
        {
            // This overload never forces timebars to repaint.
            repaintRowToBackBuffer(row, false);
        }
    }
}

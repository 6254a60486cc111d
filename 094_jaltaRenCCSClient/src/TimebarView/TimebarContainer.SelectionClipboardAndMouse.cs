/*
 * Turns mouse gestures, selection changes and clipboard commands on a grid of timebars into edits
 * of the scheduling data. Pixel rectangles become times through StartDateTime, CellWidth and
 * MinutesPerCell, which SetViewParameters sets, and are then snapped to the grid. OnMouseDown and
 * LeftMouseDown pick the current action and store the snapped click location. OnMouseUp compares
 * that location with the release point and hands off to the move, resize or insert code. Each
 * non-recurring edit sits between ServerUpdateManager.BeginSendServerUpdate and either
 * SendServerUpdate or CancelServerUpdate, while recurring events go through
 * EditRecurringEventWarningForm. CutCopyToClipBoard fills the m_clipBoard fields that PasteTimebar
 * later reads, and m_selectedTimebars holds the selection shared by all of these methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;


namespace jaltaRen.CCS.Client.TimebarView
{
    public partial class TimebarContainer : UserControl
    {
        #region #Private Methods

        private TimeEventValues getTimeEventValuesFromRectangle(Rectangle rect)
        {
            // Passing Guid.Empty means there is no reference event, so the embedded test below
            // depends only on whether the insert type is Break.
            return getTimeEventValuesFromRectangle(rect, Guid.Empty);
        }
        //

        private TimeEventValues getTimeEventValuesFromRectangle(Rectangle rect, Guid referenceTimeEventID) {
            // Start and End are overwritten below. The employee comes from the row under the
            // rectangle's top edge.
            var values = new TimeEventValues(DateTime.MinValue, DateTime.MinValue, System.Guid.Empty);
            values.EmployeeID = getEmployeeIDFromVertical(rect.Y);
            // Pixels are turned into cells, then into minutes after StartDateTime. With CellWidth
            // 20 and MinutesPerCell 15, X=60 gives 3 cells, so 45 minutes after StartDateTime,
            // before snapping.
            values.Start = this.SnapToGrid(StartDateTime.AddMinutes((rect.X / CellWidth) * MinutesPerCell));

            // With a reference event, it counts as embedded when it exists in
            // tblEmbeddedTimeEvent. Without one, a pending Break insert counts as embedded.
            bool isEmbeddedPrimaryEvent = false;
            if (referenceTimeEventID != System.Guid.Empty) {
                if ((SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(referenceTimeEventID) != null)) {
                  isEmbeddedPrimaryEvent = true;
                }
            } else {
              isEmbeddedPrimaryEvent = m_insertEventType == EventType.Break;
            }
            if (isEmbeddedPrimaryEvent) {
                // An embedded event takes its end from the Duration of the break type matching
                // m_insertEventTypeID. If no break type matches, the end comes from the
                // rectangle's right edge, the same as for primary events.
                var breakType = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(m_insertEventTypeID);
                if (breakType == null)
                  values.End = this.SnapToGrid(StartDateTime.AddMinutes((rect.Right / CellWidth) * MinutesPerCell));
                else
                  values.End = values.Start.Add(breakType.Duration);
            }
            else
              values.End = this.SnapToGrid(StartDateTime.AddMinutes((rect.Right / CellWidth) * MinutesPerCell));

            // The further adjustments below run only for views ordered after OneMonth in
            // ScheduleView. Moves keep the reference event's duration, drop inserts use the insert
            // type's duration, and moves and resizes are pushed clear of neighbouring events.
            if (m_scheduleView > ScheduleView.OneMonth) {
                // when moving, keep the duration of the reference event
                if (m_currentAction == TimebarContainerAction.DragMoving)
                    values.End = values.Start + SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(referenceTimeEventID).Duration;

                // For a drop insert the end always comes from m_insertEventTypeDuration. A fixed
                // shift type first moves the start to the shift's MinimumStartTime on the same
                // day: a drop snapped to 10:30 with a 07:00 minimum and an 8-hour duration gives
                // 07:00 to 15:00.
                if (m_insertMode == InsertMode.DropInsert) {
                    if (m_insertEventType == EventType.Shift) {
                        ConfigurationData.tblShiftTypeRow shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(m_insertEventTypeID);
                        if (shiftType.IsFixed)
                            values.Start = values.Start.Date + shiftType.MinimumStartTime;
                    }
                    values.End = values.Start + m_insertEventTypeDuration;
                }
                else if (m_currentAction == TimebarContainerAction.DragMoving
                    || m_currentAction == TimebarContainerAction.LeftSideResize
                    || m_currentAction == TimebarContainerAction.RightSideResize)
                    values = adjustPrimaryTimeEventValuesForOverlap(values, referenceTimeEventID);
            }

            return values;
        }
        //
        // added 4/23 to adjust start and end dates to snap to the new timeline
        private TimeEventValues adjustPrimaryTimeEventValuesForOverlap(TimeEventValues values, Guid referenceTimeEventID)
        {
            // Moves the range off any other event on the same employee row that it overlaps,
            // skipping the reference event itself. In views ordered before AgendaDefault, the
            // values come back unchanged.
            if (m_scheduleView < ScheduleView.AgendaDefault)
                return values;

            // When the employee's row has no timebars in the map, the loop is skipped and the
            // values come back as given.
            int rowID = m_employeeRowMappings[values.EmployeeID];
            if (m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(rowID))
                foreach (Timebar timebar in m_timebarsByEmployeeRowSortedByDateTime[rowID].Values)
                {
                    // Each pass works on the values as already shifted by earlier passes, so later
                    // events are tested against the moved range.
                    TimeEvent timeEvent = timebar.TimeEvent;
                    if (referenceTimeEventID != timeEvent.TimeEventID)
                        if (values.Start < timeEvent.EndDateTime && values.End > timeEvent.StartDateTime)
                        {
                            // The range starts before the other event, so its end is clipped to
                            // the other's start. When drag-moving, the start is first pulled back
                            // by the overlap to keep the duration. For example, 09:00–11:00
                            // against 10:00–12:00 becomes 08:00–10:00 when moving, and 09:00–10:00
                            // when resizing.
                            if (values.Start < timeEvent.StartDateTime)
                            {
                                if (m_currentAction == TimebarContainerAction.DragMoving) // cutting & pasting
                                    values.Start -= (values.End - timeEvent.StartDateTime);
                                values.End = timeEvent.StartDateTime;
                            }
                            else if (values.End > timeEvent.StartDateTime)
                            {
                                // The range starts inside the other event, so its start moves to
                                // the other's end. When drag-moving, the end first moves forward
                                // by the same amount. For example, 10:30–11:30 against 10:00–11:00
                                // becomes 11:00–12:00 when moving.
                                if (m_currentAction == TimebarContainerAction.DragMoving) // cutting & pasting
                                    values.End += (timeEvent.EndDateTime - values.Start);
                                values.Start = timeEvent.EndDateTime;
                            }
                        }
                }
            return values;
        }
        //

        #endregion




        #region #Internal Methods

        /// <summary>
        /// Sets the view parameters for the day, week or month view. Also sets the scheduleView property.
        /// </summary>
        /// <param name="cellWidth">Width of a single cell of the schedule view.</param>
        /// <param name="scheduleView">Enumerated view value</param>
        /// <param name="firstVisibleDateTime">The top, leftmost cell value in the schedule view.</param>
        internal void SetViewParameters(float cellWidth, ScheduleView scheduleView, DateTime firstVisibleDateTime)
        {
            // The view is stored first, and MinutesPerCell and the embedded-painting flag are
            // derived from it. Every pixel-to-time conversion in this class reads these values, so
            // they must be set before any rectangle is converted.
            m_scheduleView = scheduleView;
            CellWidth = cellWidth;
            MinutesPerCell = scheduleView.GetMinutesPerCell();
            PaintEmbeddedTimebars = scheduleView.ShowSmallerDetails();
            StartDateTime = firstVisibleDateTime;
        }
        //

        internal void LockTimebars()
        {
            // Mouse down and mouse up return at once while this flag is set. The selection is
            // cleared with a repaint, and any pending insert timebar is removed.
            m_timebarContainerLocked = true;
            DeSelectTimebars(true);
            DeleteInsertTimebar();
        }
        //

        internal void UnlockTimebars()
        {
            // Only the flag is cleared. The selection and insert timebar removed by LockTimebars
            // are not restored.
            m_timebarContainerLocked = false;
        }
        //

        internal int GetCenteredTimebarVerticalScrollValue(Guid EmployeeID)
        {
            // Returns -1 when the employee has no row. Otherwise it returns the row index less
            // half the visible rows: row 30 with 10 visible rows gives 25, and row 2 gives -3.
            int value = -1;
            if (EmployeeRowMappings.ContainsKey(EmployeeID))
                value = EmployeeRowMappings[EmployeeID] - (VisibleRowsCount / 2);
            return value;
        }
        //

        internal DateTime GetCenteredTimebarFirstVisibleDateTime(TimeEvent timeEvent)
        {
            // Finds the event's midpoint, with half the duration rounded to whole minutes, and
            // turns its distance from m_startDateTime into pixels. It subtracts half the client
            // width and turns the result back into snapped minutes. Example: an event 10:00–12:00
            // with start 08:00, CellWidth 20, MinutesPerCell 15 and client right 400 gives a
            // midpoint 180 min = 240 px, less 200 px = 40 px, which is 30 min, so 08:30 before
            // snapping.
            var MidPointDateTime = timeEvent.StartDateTime.Add(new TimeSpan(0, Convert.ToInt32(timeEvent.Duration.TotalMinutes / 2), 0));
            TimeSpan TSMidPointOffset = MidPointDateTime.Subtract(m_startDateTime);
            int MidPointTimebarLSHSOffset = Convert.ToInt32(TSMidPointOffset.TotalMinutes * CellWidth) / MinutesPerCell;
            int CenteredDateTimebarLSHSOffset = MidPointTimebarLSHSOffset - (this.ClientRectangle.Right / 2);

            TSMidPointOffset = new TimeSpan(0, Convert.ToInt32((CenteredDateTimebarLSHSOffset * MinutesPerCell) / CellWidth), 0);
            TSMidPointOffset = SnapToGrid(TSMidPointOffset);
            return m_startDateTime.Add(TSMidPointOffset);
        }
        //

        internal void CutCopyToClipBoard(bool cutting)
        {
            // Copies only when exactly one timebar is selected and accept/reject mode is off;
            // otherwise nothing changes. The embedded list is cleared first, so a copied non-shift
            // event does not carry embedded events from an earlier copy.
            if (m_selectedTimebars.Count == 1 && !SchedulingData.Instance.IsInAcceptRejectMode) {
                var selectedTimebar = m_selectedTimebars[0];
                TimeEvent timeEvent = selectedTimebar.TimeEvent;
                m_clipBoardDuration = timeEvent.Duration;
                m_clipBoardEventType = timeEvent.EventType;
                m_clipBoardEventTypeID = timeEvent.EventTypeID;
                m_clipBoardStartDT = timeEvent.StartDateTime;
                m_clipBoardEmbeddeds.Clear();
                // A shift also records its schedule and, for each embedded event, its type, type
                // ID, offset from the shift start and duration, so PasteTimebar can rebuild them
                // relative to a new start.
                if (timeEvent.EventType == EventType.Shift) {
                    var shiftEvent = timeEvent as ShiftTimeEvent;
                    m_clipBoardScheduleID = shiftEvent.ScheduleID;
                    foreach (EmbeddedTimeEvent embedded in shiftEvent.EmbeddedTimeEvents) {
                        m_clipBoardStartDT.Add(embedded.StartDelta);
                        var embeddedItem = new EmbeddedClipboardItem(
                            embedded.EventType,
                            embedded.EventTypeID,
                            embedded.StartDelta,
                            embedded.Duration);
                        m_clipBoardEmbeddeds.Add(embeddedItem);
                    }
                }
                else
                    m_clipBoardScheduleID = System.Guid.Empty;

                // With cutting, the selected timebar is deleted after its values were captured
                // above. m_clipBoardSet is set only afterwards, and paste is reported as possible
                // only when exactly one row is selected.
                pasteToolStripMenuItem.Enabled = true;
                if (cutting)
                    DeleteSelectedTimebars(false);
                m_clipBoardSet = true;
                OnCanPasteStatusChanged(SelectedRows.Count == 1);
            }
        }
        //

        internal void PasteTimebar(bool isRightClick)
        {
            // Pasting needs stored clipboard values, exactly one selected row, and accept/reject
            // mode off; otherwise it returns without effect.
            if (!m_clipBoardSet) return;
            if (SelectedRows.Count != 1) return;
            if (SchedulingData.Instance.IsInAcceptRejectMode) return;

            // Entries in SelectedRows are employee IDs, and the paste target must have a row
            // mapping.
            if (EmployeeRowMappings.ContainsKey(SelectedRows[0])) {
                var row = EmployeeRowMappings[SelectedRows[0]];

                var employeeID = SelectedRows[0];
                var start = m_clipBoardStartDT;

                // first make sure the schedule is still in place for the selected employee
                var relation = SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(m_clipBoardScheduleID, employeeID);
                // Without a schedule-employee relation, the paste stops unless the copied event is
                // timeoff or unavailable and inserting that type is enabled.
                if (relation == null && !(
                    (m_clipBoardEventType == EventType.Timeoff && m_timeoffInsertEnabled) || 
                    (m_clipBoardEventType == EventType.Unavailable && m_unavailableInsertEnabled)))
                    return; // this is the check for disabled timeoff and unavailable types

                // The copied time of day is kept but moved onto another date. When isRightClick is
                // false the date is StartDateTime's; otherwise it is the date under the last
                // right-click point. A 09:30 copy right-click pasted on a Thursday gives Thursday
                // 09:30.
                if (!isRightClick) {
                    // select date and adjust time from m_clipBoardStartDT
                    var date = this.StartDateTime;
                    start = date.Date + start.TimeOfDay;
                } else {
                    // select date and adjust time from m_clipBoardStartDT
                    var date = getDateTimeFromPoint(m_rightClickLocation);
                    start = date.Date + start.TimeOfDay;
                }

                // then check for conflicts
                var conflicts = RemoteDataAccessManager.GetTimeEventConflicts(start, start + m_clipBoardDuration, employeeID, Guid.Empty);
                // Any conflict reported for the target range and employee shows a warning and
                // stops the paste before anything is created.
                if (conflicts.Count > 0) {
                    MessageBox.Show(Strings.WarningPasteConflict, Strings.CaptionScheduleWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // added 8/16/07 to check for unassigned timeoff types
                if (m_clipBoardEventType == EventType.Timeoff) {
                    // A timeoff type must be assigned to the target employee, otherwise the paste
                    // stops with a warning.
                    var row2 = SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.FindByEmployeeIDTimeOffTypeID(employeeID, m_clipBoardEventTypeID);
                    if (row2 == null) {
                        MessageBox.Show(Strings.WarningPasteTimeoffUnassigned, Strings.CaptionScheduleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // then check for warnings
                bool addTimebar = WarningVerification.VerifyWarnings(
                        employeeID,
                        m_clipBoardEventType,
                        m_clipBoardEventTypeID,
                        System.Guid.Empty,
                        m_clipBoardScheduleID,
                        start,
                        start.Add(m_clipBoardDuration));

                // VerifyWarnings receives Guid.Empty as the existing event ID. A false result
                // stops the paste before any server update is begun.
                if (!addTimebar)
                    return;

                // 1a an empty guid is being sent through here which causes the server to not make a revision.
                // we wanted to create one regardless of whether or not the client explicitly chose to save confirmed.
                var newTimeEventID = System.Guid.NewGuid();
                // The new ID is generated before creation so each embedded event can name it as
                // its parent. The primary and all embedded events are created between one
                // BeginSendServerUpdate and its SendServerUpdate.
                ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                createNewTimeEvent(false, false, newTimeEventID, employeeID, start, m_clipBoardDuration, m_clipBoardEventType, m_clipBoardEventTypeID, m_clipBoardScheduleID);
                if (m_clipBoardEmbeddeds.Count > 0) {
                    // Each embedded event is checked on its own. One that fails verification is
                    // skipped, while the primary and the others are still created, each at the
                    // paste start plus its stored offset.
                    foreach (EmbeddedClipboardItem embeddedItem in m_clipBoardEmbeddeds)
                        if (WarningVerification.VerifyEmbeddedWarnings(newTimeEventID, embeddedItem.EventType, embeddedItem.EventTypeID, embeddedItem.StartDelta, embeddedItem.Duration))
                            createNewTimeEvent(false, false, System.Guid.NewGuid(), employeeID, start.Add(embeddedItem.StartDelta), embeddedItem.Duration, embeddedItem.EventType, embeddedItem.EventTypeID, System.Guid.Empty, newTimeEventID);
                }
                ServerUpdateManager.SendServerUpdate(false);
                // Clearing the row selection means another paste needs a row to be selected again,
                // since PasteTimebar needs exactly one selected row.
                SelectedRows = new List<Guid>();
            }
        }

        internal bool PrimaryTimeEventHasTimebar(Guid timeEventID)
        {
            // Only timebars currently in the visible map count, so an event outside the painted
            // range returns false.
            return m_visibleTimebarsByTimeEventID.ContainsKey(timeEventID);
        }
        //

        internal void SelectTimebarFromTimeEvent(TimeEvent timeEvent, bool multiSelect)
        {
            // An embedded event is found through its parent shift's visible timebar, then by a
            // linear search of that bar's embedded list. When the parent or event has no visible
            // timebar, nothing is selected. A timebar that is already selected is left alone.
            Timebar timebar = null;
            if (timeEvent is EmbeddedTimeEvent) {
                EmbeddedTimeEvent embeddedTimeEvent = timeEvent as EmbeddedTimeEvent;
                if (!m_visibleTimebarsByTimeEventID.ContainsKey(embeddedTimeEvent.ParentShiftID))
                    return;
                Timebar parentTimebar = m_visibleTimebarsByTimeEventID[embeddedTimeEvent.ParentShiftID];
                foreach (Timebar embeddedTimebar in parentTimebar.EmbeddedTimebarList)
                    if (embeddedTimebar.TimeEvent.TimeEventID == embeddedTimeEvent.TimeEventID)
                    {
                        timebar = embeddedTimebar;
                        break;
                    }
            } else {
                if (!m_visibleTimebarsByTimeEventID.ContainsKey(timeEvent.TimeEventID))
                return;
                timebar = m_visibleTimebarsByTimeEventID[timeEvent.TimeEventID];
            }
            if (timebar != null && !timebar.Selected)
                selectTimebar(timebar, true, multiSelect);
        }
        //

        internal void DeSelectTimebar(Timebar timebar, bool repaintRequired)
        {
            // Embedded timebar rectangles are relative to their parent, so when embedded events
            // are selected the parent's Y is used to find the row to repaint.
            timebar.Selected = false;

            // repaint the area of the container that is damaged
            if (repaintRequired)
            {
                if (m_embeddedsSelected)
                    repaintRowToBackBuffer(getRowFromOffset(timebar.ParentTimebar.ClientRectangle.Y));
                else
                    repaintRowToBackBuffer(getRowFromOffset(timebar.ClientRectangle.Y));
            }

            // The timebar is removed and the selection event raised whether or not a repaint was
            // requested.
            m_selectedTimebars.Remove(timebar);
            OnTimebarSelectionChanged();
        }
        //

        internal void DeSelectTimebars(bool repaintRequired)
        {
            DeSelectTimebars(repaintRequired, false);
        }
        //

        internal void DeSelectTimebars(bool repaintRequired, bool supressEvent)
        {
            // An empty selection does nothing and raises no event.
            if (m_selectedTimebars.Count > 0)
            {
                foreach (Timebar timebar in m_selectedTimebars)
                    timebar.Selected = false;
                if (repaintRequired)
                {
                    List<int> yLocations = new List<int>();
                    // For embedded selections, only the row of the first selected timebar's parent
                    // is repainted. Otherwise each distinct row is repainted once: bars on rows 4,
                    // 4 and 7 repaint rows 4 and 7.
                    if (m_embeddedsSelected)
                        repaintRowToBackBuffer(getRowFromOffset(m_selectedTimebars[0].ParentTimebar.ClientRectangle.Y));
                    else
                    {
                        foreach (Timebar timebar in m_selectedTimebars)
                        {
                           int row = getRowFromOffset(timebar.ClientRectangle.Y);
                            if (!yLocations.Contains(row))
                                yLocations.Add(row);
                        }

                        foreach (int row in yLocations)
                            repaintRowToBackBuffer(row);
                    }
                }
                // The list is cleared only after the repaint, which reads it. With supressEvent,
                // no selection-changed event is raised.
                m_selectedTimebars.Clear();
                if (!supressEvent)
                    OnTimebarSelectionChanged();
            }
        }
        //

        internal void ToggleSelectedTimebarLock()
        {
            // Acts only on a single selected primary event. The menu items are refreshed in every
            // case.
            if (m_selectedTimebars.Count == 1 && m_selectedTimebars[0].TimeEvent is PrimaryTimeEvent)
            {
                var oldTimebar = m_selectedTimebars[0];

                // update the database
                var timeEvent = oldTimebar.TimeEvent as PrimaryTimeEvent;
                // A non-recurring event flips Locked inside one server update. A recurring event
                // passes the new state to EditRecurringEventWarningForm, and an Abort result
                // raises OnRecurrenceDialogAborted.
                if (!timeEvent.IsRecurring)
                {
                    ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                    timeEvent.Locked = !timeEvent.Locked;
                    ServerUpdateManager.SendServerUpdate(false);
                }
                else
                {
                    // if recurring, get updated objects
                    EditRecurringEventWarningForm form = new EditRecurringEventWarningForm(timeEvent, !timeEvent.Locked);
                    if (form.ShowDialog() == DialogResult.Abort)
                        OnRecurrenceDialogAborted();
                }
                // The bar reads the lock state back from the event, so it shows whatever state the
                // event ended with, including when the recurring dialog made no change.
                oldTimebar.Locked = timeEvent.Locked;

                // repaint the area of the container that is damaged
                int yLocation = getRowFromOffset(oldTimebar.ClientRectangle.Y);
                repaintRowToBackBuffer(yLocation);
                OnSelectedTimebarLockChanged(timeEvent.Locked);
            }
            updateToolStripMenuItems();
        }
        //

        #endregion

        #region #Event Hooking

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The right-click point is stored even while locked, because a later right-click paste
            // reads its date. Any insert mode is left via the context-menu event.
            base.OnMouseDown(e);

            // notify that a right click occured, display the context menu grouped by timebar or empty
            if (e.Button == MouseButtons.Right) {
                m_rightClickLocation = e.Location;
                if (m_insertMode != InsertMode.None)
                    OnContextMenuInsertModeSelected(InsertMode.None, unchecked(InsertType.Undefined));
            }

            // While locked, or when the pointer is off an employee row, only the right-click
            // handling above takes effect.
            if (m_timebarContainerLocked)
                return;

            // if we are not on the actual employee row, return
            if (!isOnEmployeeRow(e.Y, true))
                return;

            // position requirement timebars can't be interacted with
            Timebar topMostTimebar = GetTopMostTimebarAtPoint(e.Location);
            // Clicks on position requirement timebars are ignored completely.
            if (topMostTimebar != null && topMostTimebar.TimeEvent.EventType == EventType.PositionRequirementEvent)
                return;

            // If none is selected and empty area is click, reset selections.  Else if already something is selected,
            // deselect the selection, since it's a click away from the selection
            // Moved this to LeftMouseDown cuz an Up or right click isn't necessarily a clear indication that
            // they want to deselect timebars, there can't be any drag/move ops with them tho.
            if (InsertMode == InsertMode.None && topMostTimebar == null)
            {
                // A click on empty space with no insert mode clears the selection. When the
                // clipboard holds an event, the clicked row's employee becomes the single selected
                // row, which is the target PasteTimebar needs.
                DeSelectTimebars(true);

                if ( m_clipBoardSet ) {
                 SelectedRows = new List<Guid> { RowEmployeeMappings[getRowFromOffset(e.Location.Y)] };
                }

                return;
            }

            // Clicking a timebar while the clipboard holds an event clears the row selection, so
            // paste has no target until an empty row is clicked.
            if (m_clipBoardSet && SelectedRows.Count > 0)
                SelectedRows = new List<Guid>();

            // All left-button work, including resize, move and drag insert, is done in
            // LeftMouseDown.
            if (e.Button == MouseButtons.Left) {
                LeftMouseDown(e, topMostTimebar);
                return;
            }

            if (e.Button == MouseButtons.Right && !topMostTimebar.Selected) {
                // A right-click on an unselected timebar selects it. ModifierKeys must equal
                // Control exactly, so Ctrl+Shift does not multi-select.
                bool multiSelect = (ModifierKeys == Keys.Control);
                selectTimebar(topMostTimebar, false, multiSelect);
            }
        }
        //

        private void LeftMouseDown(MouseEventArgs e, Timebar timebar)
        {
            // While an inactive schedule is loaded, timeoff and unavailable timebars ignore left
            // clicks.
            if (timebar != null && timebar.TimeEvent != null && SchedulingData.Instance.IsInactiveScheduleLoaded) {
                if (timebar.TimeEvent.EventType == EventType.Timeoff
                    || timebar.TimeEvent.EventType == EventType.Unavailable)
                    return;
            }

            // The snapped point becomes m_leftClickLocation, which OnMouseUp compares against to
            // tell a click from a drag.
            Point location = snapToLocation(e.Location);

            // toggle the status of a timebar that was clicked if the CTRL is down, or select a new one
            if (InsertMode == InsertMode.None && timebar != null)
            {
                // if ctrl is being held down, toggle the clicked timebar between selected and not selected
                if (ModifierKeys == Keys.Control && timebar.Selected == true)
                    DeSelectTimebar(timebar, true);
                else
                {
                    // if timebar isn't already selected and ctrl is down, multiselect
                    if (!timebar.Selected)
                    {
                        // Ctrl adds to the existing selection; without it this timebar replaces
                        // the selection.
                        bool multiSelect = (ModifierKeys == Keys.Control);
                        selectTimebar(timebar, false, multiSelect);
                    }

                    // perform some logic for the timebar: moving, right/left-sizing or embedding
                    if (Cursor.Current == Cursors.SizeWE)
                    {
                        // deselect anything currently selected
                        DeSelectTimebars(true);
                        // A resize always works on one timebar, so everything else is deselected
                        // first.
                        selectTimebar(timebar);

                        Rectangle clientRectangle = timebar.ClientRectangle;
                        // An embedded timebar's rectangle is relative to its parent, so it is
                        // moved into container coordinates before the edges are compared.
                        if (timebar.TimeEvent is EmbeddedTimeEvent)
                            clientRectangle.Offset(timebar.ParentTimebar.ClientRectangle.Location);
                        // The nearer edge decides the side. For a bar spanning X 100–160, a click
                        // at 150 is 50 from the left and 10 from the right, so it is a right-side
                        // resize; a tie also gives a right-side resize.
                        if (System.Math.Abs(e.X - clientRectangle.X) < System.Math.Abs(e.X - clientRectangle.Right))
                            m_currentAction = TimebarContainerAction.LeftSideResize;
                        else
                            m_currentAction = TimebarContainerAction.RightSideResize;
                    }
                    else if (Cursor.Current == Cursors.SizeAll)
                        m_currentAction = TimebarContainerAction.DragMoving;
                }
                // The saved rectangles let restoreSelectedTimebarRects put the bars back when a
                // later edit is declined or cancelled.
                m_leftClickLocation = location;
                m_prevSnappedLocation = location;
                // save the rectangles of the selected tiembars to compare to the new before resizing.
                saveSelectedTimebarRects();
            }

            // deal with drawing a new timebar
            else if (InsertMode == InsertMode.DragInsert && this.Cursor != Cursors.No)
            {
                // Breaks and jobs may start a drag insert only over a shift timebar. Other types
                // may start one on empty space or over a timebar that isValidInsertOverlap
                // accepts. Otherwise no action is set.
                if (((m_insertEventType == EventType.Break || m_insertEventType == EventType.Job) && timebar != null && timebar.TimeEvent.EventType == EventType.Shift)
                    || (m_insertEventType != EventType.Break && m_insertEventType != EventType.Job && m_insertEventType != EventType.Break)
                        && (timebar == null || isValidInsertOverlap(timebar)))
                {
                    m_leftClickLocation = location;
                    m_currentAction = TimebarContainerAction.DragInserting;
                }
            }
        }
        //

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only a left-button release on an unlocked container completes an action.
            base.OnMouseUp(e);
            if (m_timebarContainerLocked || e.Button != MouseButtons.Left)
                return;

            // A release at the same snapped point as the press counts as a plain click, so the
            // action is only reset.
            if (snapToLocation(e.Location) != m_leftClickLocation)
            {
                if (InsertMode == InsertMode.None)
                {
                    switch (m_currentAction)
                    {
                        // Moves and resizes apply only outside insert mode, and the action chosen
                        // on mouse down decides which runs.
                        case TimebarContainerAction.DragMoving:
                            MoveTimebars();
                            break;
                        case TimebarContainerAction.LeftSideResize:
                        case TimebarContainerAction.RightSideResize:
                            ResizeTimebars();
                            break;
                    }
                }
                else if (InsertMode == InsertMode.DropInsert && m_insertTimebar != null)
                {
                    // make sure we aren't trying to draw fixed shifts outside the legal area
                    if (m_insertEventType == EventType.Shift)
                    {
                        // A fixed shift is created only when the insert timebar's rectangle lies
                        // within or overlaps the client area. Non-fixed shifts and other types are
                        // always created.
                        var shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(m_insertEventTypeID);
                        if (shiftType.IsFixed)
                        {
                            if (ClientRectangle.Contains(m_insertTimebar.ClientRectangle)
                                || ClientRectangle.IntersectsWith(m_insertTimebar.ClientRectangle))
                                createTimeEventFromInsertTimebar();
                        }
                        else
                            createTimeEventFromInsertTimebar(); // non-fixed shift falls here
                    }
                    else
                        createTimeEventFromInsertTimebar();
                }
                else if (InsertMode == InsertMode.DragInsert)
                {
                    // A drag insert is created when an insert timebar exists, and the action is
                    // reset in either case.
                    if (m_insertTimebar != null)
                        createTimeEventFromInsertTimebar();
                    m_currentAction = TimebarContainerAction.None;
                }
            }
            // LeftClick and ActionComplete behave the same when there's no drag operation
            else
                m_currentAction = TimebarContainerAction.None;
        }
        //

        #endregion



        #region #Timebar Moving & Sizing

        private void ResizeTimebars()
        {
            // embedded timebars
            if (m_selectedTimebars[0].TimeEvent is EmbeddedTimeEvent) {
                // Works only on the first selected timebar, which LeftMouseDown leaves as the only
                // selection for a resize. A left resize changes start and duration, and a right
                // resize changes only the duration or end. Nothing is sent when the snapped value
                // equals the stored one.
                TimeEventData.tblEmbeddedTimeEventRow row =
                        SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(m_selectedTimebars[0].TimeEvent.TimeEventID);

                if (m_currentAction == TimebarContainerAction.LeftSideResize) {
                    // The embedded bar's offset is added to its parent's X to get a container
                    // position, then turned into time. Parent X 200 plus embedded X 40 gives 240
                    // px, which with CellWidth 20 and MinutesPerCell 15 is 180 minutes after
                    // StartDateTime. The delta is then taken from the parent shift's primary
                    // start.
                    var start = StartDateTime.AddMinutes(
                        ((m_selectedTimebars[0].ParentTimebar.ClientRectangle.X
                        + m_selectedTimebars[0].ClientRectangle.Location.X) / CellWidth) * MinutesPerCell);
                    start = SnapToGrid(start);
                    var newStartDelta = start.Subtract(row.tblShiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime);

                    if (newStartDelta != row.StartDelta) {
                        // Width is turned into minutes and snapped. An 80 px bar with
                        // MinutesPerCell 15 and CellWidth 20 lasts 60 minutes.
                        var newEventDuration = new TimeSpan(0, Convert.ToInt32((m_selectedTimebars[0].ClientRectangle.Width * MinutesPerCell) / CellWidth), 0);
                        newEventDuration = SnapToGrid(newEventDuration);

                        if (!(m_selectedTimebars[0].ParentTimebar.TimeEvent as PrimaryTimeEvent).IsRecurring) {
                            // non-recurring
                            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                            // verify warnings before error handling because validators need more info
                            // that has been lost if you jump into factoring before verification.
                            if (WarningVerification.VerifyEmbeddedWarnings(
                                m_selectedTimebars[0].ParentTimebar.TimeEvent.TimeEventID, (EventType)row.EventType, row.EventTypeID,
                                newStartDelta, newEventDuration)) {

                                // BeginEdit and EndEdit change Duration and StartDelta together as
                                // one row edit.
                                row.BeginEdit();
                                row.Duration = newEventDuration;
                                row.StartDelta = newStartDelta;
                                row.EndEdit();
                                ServerUpdateManager.SendServerUpdate(false);
                            } else {
                                // if they don't want to complete this, restore the timebars original dimensions.
                                // the timebars rectangles are adjusted on paint, since that's where the adjusted
                                // schedule dates are known, faaa.
                                ServerUpdateManager.CancelServerUpdate(false);
                                // A declined warning cancels the pending update, and the bar goes
                                // back to the rectangle saved on mouse down.
                                restoreSelectedTimebarRects();
                            }
                        } else {
                            // recurring
                            var editForm = new EditRecurringEventWarningForm(
                                new EmbeddedTimeEvent[] { m_selectedTimebars[0].TimeEvent as EmbeddedTimeEvent },
                                new TimeSpan[] { newStartDelta },
                                new TimeSpan[] { newEventDuration });

                            // The recurring form gets the new offset and duration. Abort raises
                            // OnRecurrenceDialogAborted, and a form closed without a change
                            // restores the saved rectangle.
                            if (editForm.ShowDialog() == DialogResult.Abort)
                                OnRecurrenceDialogAborted();
                            else if (!editForm.ChangePerformed) // if the user cancelled, put the timebars back
                                restoreSelectedTimebarRects();
                        }
                    }
                } else {
                    // A right-side resize of an embedded event keeps its start offset and changes
                    // only its duration.
                    TimeSpan newEventDuration = new TimeSpan(0, Convert.ToInt32((m_selectedTimebars[0].ClientRectangle.Width * MinutesPerCell) / CellWidth), 0);
                    newEventDuration = SnapToGrid(newEventDuration);

                    if (newEventDuration != row.Duration) {
                        if (!(m_selectedTimebars[0].ParentTimebar.TimeEvent as PrimaryTimeEvent).IsRecurring) {
                            // non-recurring
                            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                            // verify warnings before error handling because validators need more info
                            // that has been lost if you jump into factoring before verification.
                            if (WarningVerification.VerifyEmbeddedWarnings(
                                m_selectedTimebars[0].ParentTimebar.TimeEvent.TimeEventID, (EventType)row.EventType, row.EventTypeID,
                                row.StartDelta, newEventDuration)) {

                                row.Duration = newEventDuration;
                                ServerUpdateManager.SendServerUpdate(false);
                            } else {
                                // if they don't want to complete this, restore the timebars original dimensions.
                                // the timebars rectangles are adjusted on paint, since that's where the adjusted
                                // schedule dates are known, faaa.
                                ServerUpdateManager.CancelServerUpdate(false);
                                restoreSelectedTimebarRects();
                            }
                        } else {
                            // recurring
                            var formParameter = m_selectedTimebars[0].TimeEvent as EmbeddedTimeEvent;
                            // The recurring form gets the event's current offset with the new
                            // duration, since only the right edge moved.
                            var editForm = new EditRecurringEventWarningForm(
                                new EmbeddedTimeEvent[] { formParameter },
                                new TimeSpan[] { formParameter.StartDelta },
                                new TimeSpan[] { newEventDuration });

                            if (editForm.ShowDialog() == DialogResult.Abort)
                                OnRecurrenceDialogAborted();
                            else if (!editForm.ChangePerformed) // if the user cancelled, put the timebars back
                                restoreSelectedTimebarRects();
                        }
                    }
                }
            } else {
                // primary timebars
                TimeEventData.tblPrimaryTimeEventRow row = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(m_selectedTimebars[0].TimeEvent.TimeEventID);

                // Only shifts have a schedule ID; other types pass Guid.Empty to VerifyWarnings.
                Guid scheduleID = Guid.Empty;
                if (row.EventType == (byte)EventType.Shift)
                    scheduleID = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(row.TimeEventID).ScheduleID;

                if (m_currentAction == TimebarContainerAction.LeftSideResize) {
                    // The event's own ID is passed so that, in larger views, the overlap
                    // adjustment skips the event itself. Only the computed Start is used, and the
                    // stored end is kept.
                    TimeEventValues values = getTimeEventValuesFromRectangle(m_selectedTimebars[0].ClientRectangle, row.TimeEventID);
                    if (values.Start != row.StartDateTime) {
                        var timeEvent = m_selectedTimebars[0].TimeEvent as PrimaryTimeEvent;
                        if (!timeEvent.IsRecurring) {
                            // non-recurring
                            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                            if (WarningVerification.VerifyWarnings(
                                row.EmployeeID, (EventType)row.EventType, m_selectedTimebars[0].TimeEvent.EventTypeID, row.TimeEventID, scheduleID, values.Start, row.EndDateTime)) {
                                // Embedded offsets are shifted the other way so the embedded
                                // events stay at the same clock times. Moving a start from 08:00
                                // to 09:00 turns a break offset of 3 hours into 2 hours, still at
                                // 11:00.
                                TimeSpan TSdelta = values.Start.Subtract(row.StartDateTime);
                                row.StartDateTime = values.Start;

                                // we still have db context, so ok to do additional design-level event updating here safely.
                                if (row.EventType == (byte)EventType.Shift) {
                                    foreach (TimeEventData.tblEmbeddedTimeEventRow embedded in row.GettblShiftTimeEventRows()[0].GettblEmbeddedTimeEventRows())
                                        embedded.StartDelta = embedded.StartDelta.Subtract(TSdelta);
                                }

                                ServerUpdateManager.SendServerUpdate(false);
                            } else {
                                // if they don't want to complete this, fix the tiembars bounds, since we didn't
                                // complete the operation.
                                ServerUpdateManager.CancelServerUpdate(false);
                                restoreSelectedTimebarRects();
                            }
                        } else {
                            // recurring
                            EditRecurringEventWarningForm editForm = new EditRecurringEventWarningForm(
                                timeEvent,
                                values.Start,
                                timeEvent.EndDateTime,
                                timeEvent.EmployeeID);
                            if (editForm.ShowDialog() == DialogResult.Abort)
                                OnRecurrenceDialogAborted();
                            else if (!editForm.ChangePerformed) // if the user cancelled, put the timebars back
                                restoreSelectedTimebarRects();
                        }
                    }
                }
                else {
                    // A right-side resize uses only the computed End, and the stored start is
                    // kept.
                    TimeEventValues values = getTimeEventValuesFromRectangle(m_selectedTimebars[0].ClientRectangle, row.TimeEventID);
                    if (values.End != row.EndDateTime) {
                        PrimaryTimeEvent timeEvent = m_selectedTimebars[0].TimeEvent as PrimaryTimeEvent;
                        if (!timeEvent.IsRecurring) {
                            // non-recurring
                            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                            if (WarningVerification.VerifyWarnings(
                                row.EmployeeID, (EventType)row.EventType, m_selectedTimebars[0].TimeEvent.EventTypeID, row.TimeEventID, scheduleID, row.StartDateTime, values.End)) {
                                row.EndDateTime = values.End;
                                ServerUpdateManager.SendServerUpdate(false);
                            } else {
                                // if they don't want to complete this, fix the tiembars bounds, since we didn't
                                // complete the operation.
                                ServerUpdateManager.CancelServerUpdate(false);
                                restoreSelectedTimebarRects();
                            }
                        } else {
                            // recurring
                            EditRecurringEventWarningForm editForm = new EditRecurringEventWarningForm(
                                timeEvent,
                                timeEvent.StartDateTime,
                                values.End,
                                timeEvent.EmployeeID);
                            if (editForm.ShowDialog() == DialogResult.Abort)
                                OnRecurrenceDialogAborted();
                            else if (!editForm.ChangePerformed) // if the user cancelled, put the timebars back
                                restoreSelectedTimebarRects();
                        }
                    }
                }
            }
            // The action is reset on every path, whether the edit was sent, cancelled, unchanged
            // or handled by the recurring form.
            m_currentAction = TimebarContainerAction.None;
        }
        //

        #endregion
    }
}

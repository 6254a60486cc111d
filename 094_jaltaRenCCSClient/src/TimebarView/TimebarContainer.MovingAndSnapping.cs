/*
 * Handles dragging, hovering and key presses on the timebar grid. A drag moves the selected
 * timebars. MoveTimebars then writes the new positions into the shared SchedulingData tables, or
 * puts the old rectangles back when the move is rejected. saveSelectedTimebarRects must record
 * each timebar's PrevClientRectangle before a drag, because the move, revert and repaint code all
 * compare ClientRectangle with that saved copy. Non-recurring events are committed inside a
 * ServerUpdateManager begin/send or cancel bracket. Recurring events are handed to
 * EditRecurringEventWarningForm instead. The snapping helpers convert pixel offsets to minutes and
 * grid steps using MinutesPerCell, CellWidth, CellHeight and m_snapToGridMinutes.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using jaltaRen.CCS.Data;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data.BusinessObjects;


namespace jaltaRen.CCS.Client.TimebarView
{
    public partial class TimebarContainer : UserControl
    {
        /// <summary>
        /// Moves the seleceted timebar(s) while enforcing the timebar contraints
        /// </summary>
        private void MoveTimebars()
        {
            // A selection of embedded timebars takes priority. The primary branch needs a recorded
            // left click, a non-empty selection and a first timebar whose rectangle differs from
            // its saved one.
            if (m_embeddedsSelected)
            {
                MoveEmbeddedTimebars();
            }
            else if (m_leftClickLocation != Point.Empty &&
                m_selectedTimebars.Count > 0 &&
                m_selectedTimebars[0].ClientRectangle != m_selectedTimebars[0].PrevClientRectangle)
            {
                // Only the first selected timebar is tested. If it sits at m_prevSnappedLocation,
                // no commit is attempted for any of the selection.
                if (m_selectedTimebars[0].ClientRectangle.Location != m_prevSnappedLocation)
                {
                    MovePrimaryTimebars();
                }
            }
            // The action is cleared on every path, so OnMouseMove stops routing later moves to the
            // move/resize handler.
            m_currentAction = TimebarContainerAction.None;
        }

        /// <summary>
        /// Commits each moved primary timebar in turn. Each one either updates its data row after
        /// the warnings pass, or keeps its rectangle according to the recurring dialog. Any timebar
        /// that is not accepted is snapped back to its saved rectangle and its rows are repainted.
        /// Grid/view synchronisation is suspended around the whole loop.
        /// </summary>
        private void MovePrimaryTimebars()
        {
            //Copy the current selection to a local array for future use
            Timebar[] localSelectedTimebars = new Timebar[m_selectedTimebars.Count];
            // The loop walks this snapshot, so it is not disturbed if m_selectedTimebars changes
            // while rows are edited or dialogs run.
            m_selectedTimebars.CopyTo(localSelectedTimebars);

            //Call the timebars moved handler
            OnBeginSuspendGridViewSynch();

            //Clear the selected data
            SelectedRows = new List<Guid>();

            //Update the moved timebars
            foreach (Timebar tempTimebar in localSelectedTimebars)
            {
                // FindByTimeEventID returns null for an unknown ID, and the next line would then
                // throw. Every selected timebar is expected to have a primary row.
                TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(tempTimebar.TimeEvent.TimeEventID);
                // Start, end and employee are derived from the timebar's current (dragged)
                // rectangle, not from the row's stored values.
                TimeEventValues values = getTimeEventValuesFromRectangle(tempTimebar.ClientRectangle, primaryRow.TimeEventID);

                // Only shifts pass their ScheduleID to the warning check. Every other event type
                // passes Guid.Empty.
                Guid shadowOrShiftID = Guid.Empty;
                if (primaryRow.EventType == (int)EventType.Shift)
                {
                    // This assumes a shift primary row always has a matching tblShiftTimeEvent
                    // row. Otherwise FindByTimeEventID yields null and ScheduleID throws.
                    shadowOrShiftID = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(primaryRow.TimeEventID).ScheduleID;
                }

                //If no change was performed then skip the expensive stuff
                if (tempTimebar.ClientRectangle == tempTimebar.PrevClientRectangle)
                {
                    // The row lookup above still runs for unchanged timebars. Only the warning
                    // check and the edit are skipped.
                    continue;
                }

                //Default value is true.  This will tell the program to restore the previous timebars at the completion of the commands
                bool restorePrevious = true;

                //need to cache the row values for later repaints
                int oldRow = getRowFromOffset(tempTimebar.PrevClientRectangle.Y);
                // Both rows are computed now because a revert below overwrites ClientRectangle,
                // and the new row could not be recovered afterwards.
                int newRow = getRowFromOffset(tempTimebar.ClientRectangle.Y);

                //Check to see if the timebar is an instance of a recurring event
                if (((PrimaryTimeEvent)tempTimebar.TimeEvent).IsRecurring == false)
                {
                    #region Non-Recurring Event

                    // Every path after this begin must end in SendServerUpdate or
                    // CancelServerUpdate, so the pending update is always closed.
                    ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);

                    // If VerifyWarnings returns false, the edit is abandoned and the timebar is
                    // reverted further down.
                    if (WarningVerification.VerifyWarnings(values.EmployeeID, (EventType)primaryRow.EventType, tempTimebar.TimeEvent.EventTypeID, primaryRow.TimeEventID, shadowOrShiftID, values.Start, values.End))
                    {
                        if (tempTimebar.TimeEvent.EventType == EventType.Virtual)
                        {
                            // For virtual events, updates are suspended during the edit.
                            // RecreateShiftFromVirtualEmployee resumes them after the old row is
                            // removed and before the copies are added.
                            ServerUpdateManager.SuspendServerUpdate();
                        }


                        //set the new start, end, employee id
                        primaryRow.BeginEdit();

                        // Inside BeginEdit/EndEdit, the DataRow defers its change events and
                        // validation until EndEdit. The three columns are therefore applied as one
                        // change.
                        primaryRow.StartDateTime = values.Start;
                        primaryRow.EndDateTime = values.End;
                        primaryRow.EmployeeID = values.EmployeeID;

                        // SelectedRows was replaced with a fresh list before the loop, so it
                        // collects the employee IDs of accepted moves only. Two timebars moved to
                        // the same employee add that ID twice.
                        SelectedRows.Add(values.EmployeeID);

                        //Notify subscribers of the changes
                        Employees.OnSelectedRowChanged(SelectedRows);

                        // EndEdit must come before RecreateShiftFromVirtualEmployee, which copies
                        // the row's ItemArray and needs the new values in it.
                        primaryRow.EndEdit();
                        //This is to handle virtual employee moves.
                        //Delete the original virtual time event and re-add it to the table.
                        if (tempTimebar.TimeEvent.EventType == EventType.Virtual)
                        {
                            // The edited row is removed and re-added from its own values rather
                            // than left edited in place.
                            RecreateShiftFromVirtualEmployee(primaryRow);
                        }

                        //send the server update
                        ServerUpdateManager.SendServerUpdate(false);

                        //no need to restore previous rectangles
                        restorePrevious = false;
                    }
                    else
                    {
                        //Revert the database changes
                        ServerUpdateManager.CancelServerUpdate(false);
                    }

                    #endregion
                }
                else
                {
                    #region Recurring Event

                    //Recurring Event
                    EditRecurringEventWarningForm ercf = new EditRecurringEventWarningForm(
                        tempTimebar.TimeEvent as PrimaryTimeEvent,
                        values.Start,
                        values.End,
                        values.EmployeeID);

                    //Show the change recurring event warning form
                    this.SuspendDrawing();
                    // ChangePerformed is read before Dispose, because the form's state is not used
                    // after disposal.
                    DialogResult result = ercf.ShowDialog();
                    bool changePerformed = ercf.ChangePerformed;
                    ercf.Dispose();
                    this.ResumeDrawing();

                    //Check if the result was Abort - Revert to original
                    if (result == DialogResult.Abort)
                    {
                        // Abort returns at once. OnEndSuspendGridViewSynch is skipped, and so is
                        // every timebar later in the snapshot.
                        OnRecurrenceDialogAborted();

                        //we can return here because the timebar is dead.  No point in updating anything
                        return;
                    }
                    else if (changePerformed)
                    {
                        // The dialog applied the change, so the dragged rectangle is kept. Without
                        // a change, restorePrevious stays true and the timebar snaps back.
                        restorePrevious = false;
                    }

                    #endregion
                }

                //If previous rect should be restored, then set client rect to prev rect
                if (restorePrevious)
                {
                    // Reverting repaints the original row. The destination row is repainted only
                    // if it differs; for example, a move from row 3 to row 5 repaints rows 3 and
                    // 5, while a move within row 3 repaints it once.
                    tempTimebar.ClientRectangle = tempTimebar.PrevClientRectangle;
                    repaintRowToBackBuffer(oldRow);
                    
                    //Only invalidate if the rows were different.
                    //if the rows match, one invalidation will suffice to update the back buffer.                    
                    if (oldRow != newRow)
                    {
                        repaintRowToBackBuffer(newRow);
                    }
                }
            } //end foreach timebar

            //Call the timebars moved handler
            OnEndSuspendGridViewSynch();
        }

        /// <summary>
        /// Snapshots the primary row, its first shift child row and all that shift's embedded rows
        /// as ItemArrays. It then removes the primary row and adds all of them back from the
        /// snapshot. Precondition: pRow has at least one shift child, or the [0] index throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void RecreateShiftFromVirtualEmployee(TimeEventData.tblPrimaryTimeEventRow pRow)
        {
            //Cache the old shift & all of its embeddeds
            object[] oldPrimary = pRow.ItemArray;
            // Only the first shift child is kept. Any further shift children are not copied.
            TimeEventData.tblShiftTimeEventRow oldShift = pRow.GettblShiftTimeEventRows()[0];
            object[] oldShiftArr = oldShift.ItemArray;
            TimeEventData.tblEmbeddedTimeEventRow[] oldEmbeddedRows = oldShift.GettblEmbeddedTimeEventRows();
            // Each element holds one embedded row's own object[]. It is cast back before being
            // re-added below.
            object[] oldEmbeddedArr = new object[oldEmbeddedRows.Length];
            for (int i = 0; i < oldEmbeddedRows.Length; i++)
            {
                TimeEventData.tblEmbeddedTimeEventRow row = oldEmbeddedRows[i];
                oldEmbeddedArr[i] = row.ItemArray;
            }

            //Delete the old shift
            pRow.AcceptChanges();
            // AcceptChanges first leaves the row Unchanged, so Delete marks it Deleted. The second
            // AcceptChanges then removes it from the table. The copies reuse the same key values,
            // so the old row must be gone before they are added.
            pRow.Delete();
            pRow.AcceptChanges();
            // Matches the SuspendServerUpdate in MovePrimaryTimebars: the removal happens while
            // updates are suspended, and the re-adds happen after they resume.
            ServerUpdateManager.ResumeServerUpdate();

            //Recreate the new shift and embeddeds to the table
            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Rows.Add(oldPrimary);
            // Rows are added parent first (primary, then shift, then embeddeds), so any
            // foreign-key constraint between these tables finds its parent row.
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.Rows.Add(oldShiftArr);

            for (int i = 0; i < oldEmbeddedArr.Length; i++)
            {
                // Each element is cast back to object[] so Rows.Add takes it as a full value
                // array.
                SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.Rows.Add((object[])oldEmbeddedArr[i]);
            }
        }

        /// <summary>
        /// For each selected embedded timebar, converts the rectangle's X into a snapped start
        /// offset. Only changed offsets are processed. When the parent is non-recurring, the offset
        /// is committed straight away. When the parent is recurring, the change is queued so one
        /// warning dialog handles every queued timebar together.
        /// </summary>
        private void MoveEmbeddedTimebars()
        {
            // These three lists run in parallel: index i of each belongs to the same queued
            // timebar.
            List<EmbeddedTimeEvent> embeddedList = new List<EmbeddedTimeEvent>();
            List<TimeSpan> startDeltaList = new List<TimeSpan>();
            List<TimeSpan> durationList = new List<TimeSpan>();
            foreach (Timebar tb in m_selectedTimebars)
            {
                TimeEventData.tblEmbeddedTimeEventRow tblEmbeddedRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(
                    tb.TimeEvent.TimeEventID);

                // X is converted to whole minutes. For example, X=120 with MinutesPerCell 30 and
                // CellWidth 60 gives 60 minutes; SnapToGrid with 15-minute snapping keeps that at
                // 60.
                TimeSpan newDelta = new TimeSpan( 0, Convert.ToInt32( tb.ClientRectangle.X * MinutesPerCell / CellWidth ), 0 );
                newDelta = SnapToGrid(newDelta);

                // Timebars whose snapped offset equals the stored StartDelta are ignored entirely,
                // in both the commit and the dialog.
                if (newDelta != tblEmbeddedRow.StartDelta)
                {
                    // Recurrence is taken from the parent timebar's event, because embedded events
                    // are edited as part of their parent.
                    if (((PrimaryTimeEvent)tb.ParentTimebar.TimeEvent).IsRecurring == false)
                    {
                        ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);

                        if (WarningVerification.VerifyEmbeddedWarnings(tb.ParentTimebar.TimeEvent.TimeEventID,
                            (EventType)tblEmbeddedRow.EventType,
                            tblEmbeddedRow.EventTypeID,
                            newDelta,
                            tblEmbeddedRow.Duration))
                        {
                            // Only StartDelta changes; the row's Duration is passed to the check
                            // but left unchanged.
                            tblEmbeddedRow.StartDelta = newDelta;
                            ServerUpdateManager.SendServerUpdate(false);
                        }
                        else
                        {
                            ServerUpdateManager.CancelServerUpdate(false);
                            // A rejected move reverts just this timebar's rectangle. Its row is
                            // repainted further down, after the loop.
                            tb.ClientRectangle = tb.PrevClientRectangle;
                        }
                    }
                    else
                    {
                        // The move is only queued here. The change is applied or refused after the
                        // dialog below returns.
                        embeddedList.Add(tb.TimeEvent as EmbeddedTimeEvent);
                        startDeltaList.Add(newDelta);
                        durationList.Add(tb.TimeEvent.Duration);
                    }
                }
            }

            //Reset the selected timebar client rectangles if a recurrence exception is to be made
            if (embeddedList.Count > 0)
            {
                // One dialog receives every queued embedded change at once, in selection order.
                EditRecurringEventWarningForm reverer = new EditRecurringEventWarningForm(embeddedList.ToArray(), startDeltaList.ToArray(), durationList.ToArray());
                DialogResult result = reverer.ShowDialog();
                bool changePerformed = reverer.ChangePerformed;
                reverer.Dispose();

                if (result == DialogResult.Abort)
                {
                    // Abort returns without any repaint.
                    OnRecurrenceDialogAborted();

                    //Return here because the timebar is deceased
                    return;
                }
                else if (changePerformed == false)
                {
                    // With no change applied, every selected timebar whose rectangle differs from
                    // its saved one is reverted, and the parent row is repainted.
                    restoreSelectedTimebarRects();
                }
            }
            else
            {
                //Invalidate in the case of failure - update on success
                if (m_selectedTimebars.Count > 0)
                {
                    // Only the row of the first selected timebar's parent is repainted. This row
                    // is used for all of the selected embeddeds.
                    int row = getRowFromOffset(m_selectedTimebars[0].ParentTimebar.ClientRectangle.Y);
                    repaintRowToBackBuffer(row);
                }
            }
        }

        /// <summary>
        /// Routes each real mouse move to one handler, chosen from the insert mode and the current
        /// action, using a grid-snapped cursor location. It then updates the cursor shape. Moves
        /// are ignored while the container is locked or the cursor has not moved since the last
        /// call.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            //don't process if timebars are locked or the locations are identical
            if (m_timebarContainerLocked == false && e.Location != m_prevCursorLocation)
            {
                //snap the current mouse location
                Point snappedCurrentLocation = snapToLocation(e.Location);

                //Tooltip Insert Mode
                if (InsertMode == InsertMode.DropInsert)
                {
                    // Drop-insert mode is handled whatever the current action is.
                    MouseMoveDropInsert(snappedCurrentLocation);
                }

                //Drag Mode and not already performing another action
                else if (m_insertMode == InsertMode.DragInsert && m_currentAction == TimebarContainerAction.None)
                {
                    // Drag-insert is only entered when nothing else is in progress. Once a drag
                    // insertion is underway, the next branch handles it.
                    MouseMoveDragInsert(snappedCurrentLocation);
                }

                //Drag Mode and already working with an insert
                else if (m_currentAction == TimebarContainerAction.DragInserting)
                {
                    // The drag-insert rectangle is stretched or removed from the snapped location.
                    dragInsertionPerformDragging(snappedCurrentLocation);
                }

                //Perform move or size action if already happening
                else if (m_currentAction != TimebarContainerAction.None &&
                    m_selectedTimebars.Count > 0 && !lockedTimebarsSelected())
                {
                    // Move/resize only proceeds with a non-empty selection that contains no locked
                    // timebars.
                    MouseMoveTimebarResizeOrMove(snappedCurrentLocation);
                }

                //Cursor Change
                if (InsertMode == InsertMode.None &&
                    m_currentAction != TimebarContainerAction.DragMoving &&
                    m_currentAction != TimebarContainerAction.DragMoving &&
                    m_currentAction != TimebarContainerAction.LeftSideResize &&
                    m_currentAction != TimebarContainerAction.RightSideResize)
                {
                    // The raw, unsnapped location is used here. The cursor is not changed during a
                    // move or resize, so the drag cursor stays in place.
                    SetCursor(e.Location);
                }
            }

            //Cache the mouse position for future reference
            m_prevCursorLocation = e.Location;
        }

        /// <summary>
        /// When the mouse leaves, a pending drop-insert timebar is discarded, except for Timeoff,
        /// Break and Job inserts. This only happens if the cursor, converted to client coordinates,
        /// is still inside the control. The cursor is then reset to the default.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            //Drag Mode, Insert Mode, Not locked
            if (m_timebarContainerLocked == false)
            {
                // Cursor.Position is in screen coordinates, so it is converted to client
                // coordinates before it is tested against ClientRectangle.
                if (ClientRectangle.Contains(this.PointToClient(Cursor.Position)) &&
                    InsertMode == InsertMode.DropInsert &&
                    m_insertTimebar != null &&
                    m_insertEventType != EventType.Timeoff &&
                    m_insertEventType != EventType.Break && m_insertEventType != EventType.Job)
                {
                    DeleteInsertTimebar();
                }
            }

            if (this.Cursor != Cursors.Default)
            {
                // The check avoids reassigning Cursor when it is already the default.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the hover tooltip. In insert mode, it defers to the insert timebar's own tooltip.
        /// Otherwise, it composes text for the top-most timebar under the cursor from the flags
        /// stored in that event type's display preference.
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            if (InsertMode != InsertMode.None && m_insertTimebar != null)
            {
                // When insert mode is active but no insert timebar exists, neither branch runs and
                // only the hover reset below happens.
                insertTimebarSetTooltip();
            }
            else if (InsertMode == InsertMode.None)
            {
                // The cursor position is in screen coordinates and is converted before the hit
                // test.
                Timebar tb = GetTopMostTimebarAtPoint(this.PointToClient(Cursor.Position));
                if (tb != null)
                {
                    StringBuilder tipString = new StringBuilder();
                    TimebarToolTipData tooltipData = TimebarToolTipData.None;

                    TimeEvent tempTimeEvent = tb.TimeEvent;
                    string eventType = string.Empty;

                    if (tempTimeEvent is ShiftTimeEvent) 
                    {
                        // The preference value is parsed as a byte and cast to the flag enum. A
                        // non-numeric value, or one above 255, makes byte.Parse throw.
                        tooltipData = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Shift).Value);
                        eventType = Strings.EventTypeShift;
                    }
                    else if (tempTimeEvent is BreakTimeEvent)
                    {
                        // Each event class reads its own preference, so different types can show
                        // different tooltip fields.
                        tooltipData = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Break).Value);
                        eventType = Strings.EventTypeBreak;
                    }
                    else if (tempTimeEvent is JobTimeEvent)
                    {
                        tooltipData = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Job).Value);
                        eventType = Strings.EventTypeJob;
                    }
                    else if (tempTimeEvent is TimeOffTimeEvent)
                    {
                        tooltipData = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_TimeOff).Value);
                        eventType = Strings.EventTypeTimeoff;
                    }
                    else if (tempTimeEvent is UnavailableTimeEvent)
                    {
                        tooltipData = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Unavailable).Value);
                        eventType = Strings.EventTypeUnavailable;
                    }
                    else if (tempTimeEvent is ShadowTimeEvent)
                    {
                        tooltipData = (TimebarToolTipData)byte.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.Display_TimebarTooltip_Shadow).Value);
                        eventType = Strings.EventTypeShadow;
                    }
                    else
                    {
                        // Any TimeEvent subclass not listed above throws here, so a new event type
                        // needs its own branch.
                        throw new InvalidCastException("Unknown Class Type");
                    }

                    //Shift Name for Shifts and Shadows
                    if (tempTimeEvent is ShiftTimeEvent)
                    {
                        // Flags are tested with a mask. For example, a shift whose preference has
                        // ScheduleName and StartEndTime set, in 24-hour mode, yields "[Name][08:00
                        // - 16:00]".
                        if ((tooltipData & TimebarToolTipData.ScheduleName) == TimebarToolTipData.ScheduleName)
                        {
                            ShiftTimeEvent shiftTE = tb.TimeEvent as ShiftTimeEvent;
                            tipString.Append("[").Append(shiftTE.ScheduleName).Append("]");
                        }
                    }
                    else if (tempTimeEvent is ShadowTimeEvent)
                    {
                        if ((tooltipData & TimebarToolTipData.ScheduleName) == TimebarToolTipData.ScheduleName)
                        {
                            ShadowTimeEvent shadowTE = tb.TimeEvent as ShadowTimeEvent;
                            // Shadows share the shift's ScheduleName flag but read the name from
                            // ShadowTimeEvent.
                            tipString.Append("[").Append(shadowTE.ScheduleName).Append("]");
                        }
                    }

                    //Recurring vs Non-Recurring
                    if (tempTimeEvent is PrimaryTimeEvent && 
                        (tooltipData & TimebarToolTipData.IsRecurring) == TimebarToolTipData.IsRecurring)
                    {
                        // The recurring/non-recurring text is appended without brackets. Only
                        // primary events reach this branch.
                        tipString.Append(((PrimaryTimeEvent)tempTimeEvent).IsRecurring ? Strings.tooltipRecurring : Strings.tooltipNonRecurring);
                    }

                    //Display event type label
                    if ((tooltipData & TimebarToolTipData.Type) == TimebarToolTipData.Type)
                    {
                        // eventType is the localized label chosen in the type branch above.
                        tipString.Append("[").Append(eventType).Append("]");
                    }

                    //Display event type name
                    if ((tooltipData & TimebarToolTipData.TypeName) == TimebarToolTipData.TypeName)
                    {
                        tipString.Append("[").Append(tempTimeEvent.EventTypeName).Append("]");
                    }

                    //Display start and end times
                    if ((tooltipData & TimebarToolTipData.StartEndTime) == TimebarToolTipData.StartEndTime)
                    {
                        // For example, 20:00 prints as "08:00 PM" with the 12-hour format and as
                        // "20:00" with the 24-hour format.
                        string format = m_use12HourFormat ? "hh:mm tt" : "HH:mm";
                        tipString.Append("[").Append(tempTimeEvent.StartDateTime.ToString(format)).Append(" - ");
                        tipString.Append(tempTimeEvent.EndDateTime.ToString(format)).Append("]");
                    }

                    //Add in the event note
                    if ((tooltipData & TimebarToolTipData.EventNotes) == TimebarToolTipData.EventNotes && tempTimeEvent.Notes != string.Empty)
                    {
                        //If there was a previous element, then add in a new line for formatting
                        if ((int)(tooltipData & (TimebarToolTipData.ScheduleName | 
                                                 TimebarToolTipData.IsRecurring | 
                                                 TimebarToolTipData.Type | 
                                                 TimebarToolTipData.TypeName | 
                                                 TimebarToolTipData.StartEndTime)) > 0)
                        {
                            // The newline is decided from the preference flags, not from whether
                            // tipString already holds text.
                            tipString.Append(Environment.NewLine);
                        }

                        // Notes are only shown when they are not empty, and they appear last, on
                        // their own line when other fields precede them.
                        tipString.Append("[").Append(tempTimeEvent.Notes).Append("]");
                    }

                    //Set the tooltip text
                    m_toolTip.SetToolTip(this, tipString.ToString());
                }
                else
                {
                    // With no timebar under the cursor, the tooltip is hidden instead of being
                    // left with stale text.
                    m_toolTip.Hide(this);
                }
            }

            // Resetting the mouse event state lets another MouseHover be raised without the mouse
            // first leaving the control.
            this.ResetMouseEventArgs();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // KeyData must equal the exact combination, so adding Alt or any other modifier does
            // not match.
            if (e.KeyData == (Keys.Shift | Keys.Control | Keys.I) && m_selectedTimebars.Count == 1)
            {
                StringBuilder sb = new StringBuilder();

                TimeEvent selectedTE = m_selectedTimebars[0].TimeEvent;
                if (selectedTE is PrimaryTimeEvent)
                {
                    // Primary events also list EmployeeID and recurrence details. Embedded events
                    // take the shorter branch below.
                    sb.Append("EventTypeName = ").Append(selectedTE.EventTypeName.ToString());
                    sb.Append("\nTimeEventID = ").Append(selectedTE.TimeEventID.ToString());
                    sb.Append("\nEventTypeID = ").Append(selectedTE.EventTypeID.ToString());
                    sb.Append("\nEmployeeID = ").Append(selectedTE.EmployeeID.ToString());
                    sb.Append("\nStartDateTime = ").Append(selectedTE.StartDateTime.ToString());
                    sb.Append("\nEndDateTime = ").Append(selectedTE.EndDateTime.ToString());

                    // The typed accessors for nullable columns throw on DBNull. The Is...Null
                    // checks guard RecurrenceID and RecurrenceExempted.
                    TimeEventData.tblPrimaryTimeEventRow primRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(selectedTE.TimeEventID);
                    if (!primRow.IsRecurrenceIDNull())
                    {
                        sb.Append("\nRecurrenceID = ").Append(primRow.RecurrenceID.ToString());
                    }

                    if (!primRow.IsRecurrenceExemptedNull())
                    {
                        sb.Append("\nRecurrenceExempted = ").Append(primRow.RecurrenceExempted.ToString());
                    }

                    if (selectedTE is ShiftTimeEvent)
                    {
                        // BidStatus only exists on shifts.
                        sb.Append("\nBidStatus = ").Append(((ShiftTimeEvent)selectedTE).BidStatus.ToString());
                    }
                }
                else
                {
                    // Non-primary events report no EmployeeID or recurrence fields.
                    sb.Append("EventTypeName = ").Append(selectedTE.EventTypeName.ToString());
                    sb.Append("\nTimeEventID = ").Append(selectedTE.TimeEventID.ToString());
                    sb.Append("\nEventTypeID = ").Append(selectedTE.EventTypeID.ToString());
                    sb.Append("\nStartDateTime = ").Append(selectedTE.StartDateTime.ToString());
                    sb.Append("\nEndDateTime = ").Append(selectedTE.EndDateTime.ToString());
                }

                // The message box is modal, so the console write happens only after it is closed.
                MessageBox.Show(sb.ToString());
                Console.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Handles Delete and Escape on key release. Nothing happens while the container is locked.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (m_timebarContainerLocked == false)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // Delete follows the context menu's enabled state. It is also ignored while
                    // the data is in accept/reject mode.
                    if (SchedulingData.Instance.IsInAcceptRejectMode == false && deleteToolStripMenuItem.Enabled == true)
                    {
                        DeleteSelectedTimebars();
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape always clears the selected grid rows, even when no timebar is
                    // selected.
                    SelectedRows = new List<Guid>();

                    //Drag Mode - not currently performing an insert
                    if (m_insertMode == InsertMode.None && m_selectedTimebars.Count > 0)
                    {
                        if (m_currentAction == TimebarContainerAction.LeftSideResize || m_currentAction == TimebarContainerAction.RightSideResize || 
                            m_currentAction == TimebarContainerAction.DragMoving ||
                            m_currentAction == TimebarContainerAction.DragMoving)
                        {
                            // A move or resize in progress is undone back to the saved rectangles
                            // before deselecting. The action is cleared so the next mouse move
                            // does not continue it.
                            restoreSelectedTimebarRects();
                            m_currentAction = TimebarContainerAction.None;
                        }

                        // Deselection happens for any Escape with a selection in non-insert mode,
                        // whether or not a drag was active.
                        DeSelectTimebars(true);
                    }

                    //Drag Mode - Current Performing an insert
                    else if (m_insertMode == InsertMode.DragInsert && m_currentAction == TimebarContainerAction.DragInserting)
                    {
                        // The action is cleared before the insert timebar is deleted, which ends
                        // the drag-insert branch in OnMouseMove.
                        m_currentAction = TimebarContainerAction.None;
                        DeleteInsertTimebar();
                    }
                }
            }

        }

        /// <summary>
        /// Records the current rectangle of each selected timebar and of each of its embedded
        /// timebars as PrevClientRectangle. This must run before a drag starts, or the revert and
        /// change checks compare against stale rectangles.
        /// </summary>
        private void saveSelectedTimebarRects()
        {
            foreach (Timebar tb in m_selectedTimebars)
            {
                tb.PrevClientRectangle = tb.ClientRectangle;

                foreach (Timebar embeddedTimebar in tb.EmbeddedTimebarList)
                {
                    embeddedTimebar.PrevClientRectangle = embeddedTimebar.ClientRectangle;
                }
            }
        }

        /// <summary>
        /// Puts selected timebars back to their saved rectangles and repaints only the affected
        /// rows. Embedded selections repaint the first one's parent row. Primary selections collect
        /// each distinct current and previous row and repaint each once.
        /// </summary>
        private void restoreSelectedTimebarRects()
        {
            if (m_selectedTimebars.Count > 0)
            {
                if (m_embeddedsSelected)
                {
                    //reset the client rectangle for the embedded timebars
                    foreach (Timebar tb in m_selectedTimebars)
                    {
                        Rectangle rect = tb.ClientRectangle;
                        if (!rect.Equals(tb.PrevClientRectangle))
                        {
                            tb.ClientRectangle = tb.PrevClientRectangle;
                        }
                    }

                    //revert embedded timebars to the previous client rectangle - invalidate the timebar's row
                    Rectangle parentRect = m_selectedTimebars[0].ParentTimebar.ClientRectangle;
                    // The first selected embedded's parent row is assumed to hold every selected
                    // embedded.
                    repaintRowToBackBuffer(getRowFromOffset(parentRect.Y));
                }
                else
                {
                    //List to track the dirtied rows to minimize the amount of invalidation
                    List<int> dirtyRows = new List<int>();

                    // For example, one timebar dragged from row 2 to row 4 and another moved
                    // within row 4 give dirtyRows {4, 2}, and each row is repainted once.
                    foreach (Timebar primaryTimebar in m_selectedTimebars)
                    {
                        // Unchanged timebars are skipped. Their embedded timebars are not touched
                        // either.
                        if (!primaryTimebar.PrevClientRectangle.Equals(primaryTimebar.ClientRectangle))
                        {
                            //grab the current row
                            int index = getRowFromOffset(primaryTimebar.ClientRectangle.Y);

                            //add the parent's row to the dirty row collection
                            if (dirtyRows.Contains(index) == false)
                            {
                                dirtyRows.Add(index);
                            }

                            //grab the prev row
                            if (primaryTimebar.ClientRectangle.Y != primaryTimebar.PrevClientRectangle.Y)
                            {
                                // The previous row is added only when Y changed, meaning the
                                // timebar left its row.
                                index = getRowFromOffset(primaryTimebar.PrevClientRectangle.Y);

                                //add the previous row to the dirty row collection
                                if (dirtyRows.Contains(index) == false)
                                {
                                    dirtyRows.Add(index);
                                }
                            }

                            //reset the primary timebar client rectangle
                            primaryTimebar.ClientRectangle = primaryTimebar.PrevClientRectangle;

                            //reset the embedded timebars client rectangle
                            foreach (Timebar embeddedTimebar in primaryTimebar.EmbeddedTimebarList)
                            {
                                Rectangle rect = embeddedTimebar.ClientRectangle;
                                if (!embeddedTimebar.PrevClientRectangle.Equals(rect))
                                {
                                    // Embedded rectangles are reverted together with their parent,
                                    // because they move with it during a drag.
                                    embeddedTimebar.ClientRectangle = embeddedTimebar.PrevClientRectangle;
                                }
                            }
                        }
                    }

                    //invalidate the dirty rows
                    foreach (int rowIndex in dirtyRows)
                    {
                        // Repainting happens after every rectangle is restored, so each row is
                        // drawn with its final layout.
                        repaintRowToBackBuffer(rowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Creates or stretches the drag-insert timebar from the left-click point to the snapped
        /// cursor. It returns true only when a rectangle was created or resized after passing
        /// validation. Dragging back to or left of the click point deletes any existing insert
        /// timebar.
        /// </summary>
        private bool dragInsertionPerformDragging(Point location)
        {
            // rv reports success to the caller. invalidateRow requests a repaint of the click row
            // only when a rectangle changed.
            bool rv = false;
            bool invalidateRow = false;

            //Dragging to the left or right
            if (location.X > m_leftClickLocation.X)
            {
                //Initial Insert
                if (m_insertTimebar == null)
                {
                    //Create the timebar rectangle
                    Rectangle tempRect = new Rectangle();
                    // The rectangle is anchored at the click and is one cell high. For example, a
                    // click at X=100 with the cursor at 160 gives a width of 60.
                    tempRect.Location = m_leftClickLocation;
                    tempRect.Height = Convert.ToInt32(CellHeight);
                    tempRect.Width = location.X - m_leftClickLocation.X;

                    //Embedded - Temp rectangle is valid - create the insert timebar
                    if ((m_insertEventType == EventType.Break || m_insertEventType == EventType.Job) && insertEmbeddedSetParentTimebar(ref tempRect) == true)
                    {
                        // Break and Job inserts need a parent timebar.
                        // insertEmbeddedSetParentTimebar takes the rectangle by ref and may adjust
                        // it before it is used.
                        CreateInsertTimebar(tempRect);
                        invalidateRow = true;
                        rv = true;
                    }
                    else if (m_insertEventType != EventType.Break && m_insertEventType != EventType.Job && handlePrimaryTimebarOverlap(tempRect) == true)
                    {
                        // Every other type must pass the overlap check before the insert timebar
                        // is created.
                        CreateInsertTimebar(tempRect);
                        invalidateRow = true;
                        rv = true;
                    }
                }
                //Resize Operation
                else
                {
                    // During a resize only the width changes; the location stays at the original
                    // click.
                    Rectangle tempRect = m_insertTimebar.ClientRectangle;
                    tempRect.Width = location.X - m_leftClickLocation.X;

                    //Embedded - check validity and modify
                    if ((m_insertEventType == EventType.Break || m_insertEventType == EventType.Job) && insertEmbeddedSetParentTimebar(ref tempRect))
                    {
                        m_insertTimebar.ClientRectangle = tempRect;
                        invalidateRow = true;
                        rv = true;
                    }
                    //Non-Embedded - check validity and modify
                    else if (m_insertEventType != EventType.Break && m_insertEventType != EventType.Job && handlePrimaryTimebarOverlap(m_insertTimebar, tempRect) == true)
                    {
                        m_insertTimebar.ClientRectangle = tempRect;
                        invalidateRow = true;
                        rv = true;
                    }
                }
            }
            //Remove the current insert timebar
            else if (m_insertTimebar != null)
            {
                // rv stays false here, and no repaint is requested from this method.
                DeleteInsertTimebar();
            }

            //Repaint the row
            if (invalidateRow)
            {
                // The row comes from the original click point rather than from the cursor, because
                // the insert never leaves that row.
                int row = getRowFromPoint(m_leftClickLocation);
                repaintRowToBackBuffer(row);
            }

            return rv;
        }

        /// <summary>
        /// Floors a point to the grid cell and snap interval containing it. For example, with
        /// MinutesPerCell 60, CellWidth 40, snapping 15 and CellHeight 20, the point (55, 47) gives
        /// X: 3300/600 = 5.5, floored to 5, so 5·15·40/60 = 50; Y: floor(2.35)·20 = 40. The result
        /// is (50, 40).
        /// </summary>
        public Point snapToLocation(Point originalLocation)
        {
            float x = originalLocation.X,
                  y = originalLocation.Y,
                  snappedX,
                  snappedY;

            snappedX = (float)(System.Math.Floor((x * MinutesPerCell) / (CellWidth * m_snapToGridMinutes)) * m_snapToGridMinutes * CellWidth / MinutesPerCell);
            snappedY = (float)System.Math.Floor(y / CellHeight) * CellHeight;

            return new Point((int)snappedX, (int)snappedY);
        }

        /// <summary>
        /// Snaps only the time of day and keeps the date. With 15-minute snapping, 09:07:30 is
        /// 32850 s / 900 = 36.5, which rounds to the even 36, giving 09:00. 23:53 rounds to 24:00,
        /// which Add turns into midnight of the next day.
        /// </summary>
        public DateTime SnapToGrid(DateTime dt)
        {
            TimeSpan ts = dt.Subtract(dt.Date);
            ts = SnapToGrid(ts);

            return dt.Date.Add(ts);
        }

        public TimeSpan SnapToGrid(TimeSpan ts)
        {
            // segments is the snap interval in seconds.
            int segments = m_snapToGridMinutes * 60;
            // Rounds to the nearest snap interval. This differs from snapToLocation, which always
            // floors. With 15-minute snapping, 7m30s rounds to 900 seconds (15 minutes).
            // System.Math.Round uses banker's rounding, so an exact midpoint goes to the even multiple.
            int seconds = Convert.ToInt32((System.Math.Round(ts.TotalSeconds / segments) * segments));

            // A zero m_snapToGridMinutes makes the division produce NaN or infinity, and
            // Convert.ToInt32 then throws OverflowException.
            return new TimeSpan(0, 0, seconds);
        }

        protected int GetSnapToGridPixels()
        {
            // Pixel width of one snap interval. For example, 15 minutes with CellWidth 40 and
            // MinutesPerCell 60 gives 10 pixels.
            return Convert.ToInt32(m_snapToGridMinutes * CellWidth / MinutesPerCell);
        }

        private DateTime getDateTimeFromXOffset(int x)
        {
            // Maps a pixel offset to whole minutes after StartDateTime. For example, x=100 with
            // CellWidth 40 and MinutesPerCell 60 gives 150 minutes.
            int minutes = Convert.ToInt32(x * MinutesPerCell / CellWidth);

            return StartDateTime.AddMinutes(minutes);
        }

        private int getXOffsetFromDateTime(DateTime dt)
        {
            // This is the inverse of getDateTimeFromXOffset: 150 minutes after StartDateTime maps
            // back to 100 pixels, rounded to the nearest pixel.
            double x = (dt - StartDateTime).TotalMinutes * CellWidth / MinutesPerCell;
            return Convert.ToInt32(x);
        }

        /// <summary>
        /// Only stores the six flags that enable each insert type. Nothing is redrawn or rebuilt
        /// here.
        /// </summary>
        internal void SetInsertContextMenus(bool fixedShiftsEnabled, 
                                            bool variableShiftsEnabled, 
                                            bool timeoffsEnabled, 
                                            bool breaksEnabled, 
                                            bool jobsEnabled, 
                                            bool unavailableEnabled)
        {
            m_fixedShiftInsertEnabled = fixedShiftsEnabled;
            m_variableShiftInsertEnabled = variableShiftsEnabled;
            m_timeoffInsertEnabled = timeoffsEnabled;
            m_breakInsertEnabled = breaksEnabled;
            m_jobInsertEnabled = jobsEnabled;
            m_unavailableInsertEnabled = unavailableEnabled;
        }
    }
}

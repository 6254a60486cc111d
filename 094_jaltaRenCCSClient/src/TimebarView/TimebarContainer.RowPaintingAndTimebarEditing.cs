/*
 * Paints one employee row of the timeline into a shared back buffer, and deletes, inserts and
 * trims the time events behind the timebars. Painting takes the back-buffer lock and draws layers
 * in order: grid lines, out-of-hours hatching, supervisor and selection fills, the row's timebars,
 * then any dragged or inserted timebar. It then invalidates the control. Deletion shows
 * confirmation dialogs, and a batch answer is passed by reference from one event to the next.
 * Single-event deletions and inserts run between a ServerUpdateManager begin call and a send or
 * cancel. Inserting a primary event first deletes or trims the same employee's events that it
 * overlaps, splitting an event in two when the insert falls strictly inside it. It then creates
 * the new event and any fixed-shift breaks and jobs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Client.TimebarView
{
    #region TimebarContainer Class

    [Designer(typeof(ParentControlDesigner))]
    public partial class TimebarContainer : UserControl
    {
        #region Painting

        /// <summary>
        /// Redraws a single row of m_backbuffer from scratch and then invalidates the control. Each
        /// later layer paints over the earlier ones, so the order of the blocks below decides what
        /// ends up on top.
        /// </summary>
        private void repaintRowToBackBuffer(int row, bool forceTimebarRepaint)
        {
            // The lock is held across the null check and all drawing, so m_backbuffer cannot be
            // swapped between the check and its use.
            lock (m_backbufferLock)
            {
                // Both ends of the range are inclusive: with RowOffset 10 and VisibleRowsCount 20,
                // rows 10 through 30 are drawn and every other row only triggers the Invalidate
                // below.
                if (m_backbuffer != null && row >= RowOffset && row <= RowOffset + VisibleRowsCount)
                {
                    System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(m_backbuffer);
                    // The row's top is measured from the first visible row. For example, row 12
                    // with RowOffset 10 and CellHeight 20 gives a rectangle starting at y = 40 and
                    // spanning the full control width.
                    Rectangle rowRect = new Rectangle(0, (int)((row - RowOffset) * CellHeight), Width, (int)CellHeight);

                    // Clear the row
                    using (SolidBrush backBrush = new SolidBrush(BackColor))
                    {
                        graphics.FillRectangle(backBrush, rowRect);
                    }

                    // Offset of the first cell divider when the start time isn't aligned to a cell
                    float cellOffset = (float)StartDateTime.TimeOfDay.TotalMinutes % MinutesPerCell / MinutesPerCell * CellWidth;

                    using (Pen darkPen = new Pen(DarkDividerColor, 1f))
                    {
                        // Dark lines mark each cell's right edge, one pixel left of the next light
                        // line. With the numbers above they fall at about 25.67, 65.67 and so on.
                        for (float x = CellWidth - 1f - cellOffset; x < Width; x += CellWidth)
                        {
                            graphics.DrawLine(darkPen, x, rowRect.Y, x, rowRect.Y + CellHeight - 1f);
                        }
                        // Closes the row with a dark bottom border on its last pixel line, so
                        // adjacent rows stay visually separated.
                        graphics.DrawLine(darkPen, 0f, rowRect.Y + CellHeight - 1f, Width - 1, rowRect.Y + CellHeight - 1f);
                    }

                    using (Pen lightPen = new Pen(LightDividerColor, 1f))
                    {
                        // Light lines mark each cell's left edge and start at -cellOffset, so the
                        // first one may lie left of the bitmap and simply not show.
                        for (float x = 0f - cellOffset; x < Width; x += CellWidth)
                        {
                            graphics.DrawLine(lightPen, x, rowRect.Y, x, rowRect.Y + CellHeight - 1f);
                        }
                        // The light top border pairs with the dark bottom border drawn above,
                        // giving each row a light top edge and a dark bottom edge.
                        graphics.DrawLine(lightPen, 0, rowRect.Y, Width - 1, rowRect.Y);
                    }

                    // Hatch the regions outside of business hours
                    if (m_paintOutOfBusinessHoursRegions && m_outOfBusinessHoursRects.Count > 0)
                    {
                        // Hatching goes over the grid lines; the gray diagonal on a transparent
                        // background leaves the lines visible between strokes.
                        using (Brush hatchBrush = new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.Gray, Color.Transparent))
                        {
                            foreach (Rectangle outOfHoursRect in m_outOfBusinessHoursRects)
                            {
                                // Each out-of-hours rectangle is clipped to this row, so the hatch
                                // never spills onto neighbouring rows that are not being redrawn
                                // now.
                                if (outOfHoursRect.IntersectsWith(rowRect))
                                {
                                    Rectangle clippedRect = Rectangle.Intersect(outOfHoursRect, rowRect);
                                    using (Region region = new Region(clippedRect))
                                    {
                                        graphics.FillRegion(hatchBrush, region);
                                    }
                                }
                            }
                        }
                    }

                    // Supervisor rows
                    for (int i = 0; i < SupervisorRowIndexes.Length; i++)
                    {
                        // The opaque DarkGray fill hides the grid and hatching for supervisor
                        // rows. The loop stops at the first match, so a duplicated index fills
                        // only once.
                        if (row == SupervisorRowIndexes[i])
                        {
                            graphics.FillRectangle(Brushes.DarkGray, rowRect);
                            break;
                        }
                    }

                    // Selected rows
                    if (m_rowEmployeeMappings.ContainsKey(row) && SelectedRows.Contains(m_rowEmployeeMappings[row]))
                    {
                        // Alpha 75 of 255 keeps the yellow translucent over the grid. It applies
                        // only when the row maps to an employee who is in SelectedRows.
                        using (SolidBrush selectionBrush = new SolidBrush(Color.FromArgb(75, Color.Yellow)))
                        {
                            graphics.FillRectangle(selectionBrush, rowRect);
                        }
                    }

                    // Timebars in this row
                    if (m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(row))
                    {
                        // The row's timebars are drawn in their sorted order, so where two
                        // overlap, the later one paints on top. Only these timebars receive
                        // forceTimebarRepaint.
                        foreach (Timebar timebar in m_timebarsByEmployeeRowSortedByDateTime[row].Values)
                        {
                            timebar.PaintTimebar(forceTimebarRepaint, graphics);
                        }
                    }

                    // Selected primary timebars being moved
                    if (m_currentAction == TimebarContainerAction.DragMoving && !m_embeddedsSelected)
                    {
                        // While primary timebars are dragged, each is drawn in whichever row its
                        // current rectangle lies over, after the row's own timebars, so it appears
                        // on top. Embedded-timebar drags are not drawn here.
                        foreach (Timebar timebar in m_selectedTimebars)
                        {
                            if (row == getRowFromPoint(timebar.ClientRectangle.Location))
                            {
                                timebar.PaintTimebar(graphics);
                            }
                        }
                    }

                    // Timebar being inserted
                    if (m_insertMode != InsertMode.None && m_insertTimebar != null)
                    {
                        // The timebar being inserted is drawn last, topmost, in the row found from
                        // its current Y offset.
                        if (row == getRowFromOffset(m_insertTimebar.ClientRectangle.Y))
                        {
                            m_insertTimebar.PaintTimebar(graphics);
                        }
                    }
                    // The Graphics object is released while the lock is still held.
                    graphics.Dispose();
                }
            }
            // Invalidate runs outside the lock and even when the row was skipped or the buffer was
            // null, so a repaint request is always queued.
            Invalidate();
        }

        /// <summary>
        /// Shows or hides every visible timebar whose event matches eventType; timebars absent from
        /// m_visibleTimebarsList are not touched.
        /// </summary>
        private void showHideTimebars(EventType eventType, bool show)
        {
            // Break and Job are looked up only in each visible timebar's EmbeddedTimebarList,
            // while every other type is matched against the top-level timebars themselves.
            if (eventType == EventType.Break || eventType == EventType.Job)
            {
                // Embedded timebars live inside their parent shift timebars
                foreach (Timebar timebar in m_visibleTimebarsList)
                {
                    foreach (Timebar embeddedTimebar in timebar.EmbeddedTimebarList)
                    {
                        if (embeddedTimebar.TimeEvent.EventType == eventType)
                        {
                            if (show)
                                embeddedTimebar.Show();
                            else
                                embeddedTimebar.Hide();
                        }
                    }
                }
            }
            else
            {
                foreach (Timebar timebar in m_visibleTimebarsList)
                {
                    if (timebar.TimeEvent.EventType == eventType)
                    {
                        if (show)
                            timebar.Show();
                        else
                            timebar.Hide();
                    }
                }
            }
        }

        #endregion

        #region Additional UserControl Standard Event Handlers

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // On resize, the timebar list is adjusted before the whole back buffer is repainted at
            // the new size.
            adjustTimebarList(false);

            repaintEntireControlToBackBuffer();
        }

        #endregion

        #region Timebar Editing & Operations
        /// <summary>
        /// Deletes the selection with confirmation prompts turned on.
        /// </summary>
        internal void DeleteSelectedTimebars()
        {
            DeleteSelectedTimebars(true);
        }

        /// <summary>
        /// With showWarning false, every selected event is deleted without a prompt. Recurring
        /// events still go through their recurrence dialog either way.
        /// </summary>
        internal void DeleteSelectedTimebars(bool showWarning)
        {
            // Returning before OnBeginSuspendGridViewSynch keeps the suspend and end-suspend calls
            // paired: both run, or neither does.
            if (m_selectedTimebars.Count <= 0)
                return;

            // Grid synchronisation stays suspended for the whole batch and resumes at the end,
            // whichever branch runs below.
            OnBeginSuspendGridViewSynch();

            #region Create List of TimeEvents in easier-to-use form
            // Holds the events apart from m_selectedTimebars, which the recurring branch deselects
            // before showing its dialog.
            List<TimeEvent> tempEventList = new List<TimeEvent>();
            foreach (var timebar in m_selectedTimebars)
                tempEventList.Add(timebar.TimeEvent);
            #endregion

            // Determine what type of event we're deleting and handle appropriately...
            // Embedded events need to check if their parent shift is recurring,
            // and query appropriately.

            if (tempEventList[0] is EmbeddedTimeEvent) // EMBEDDED TIMEEVENT
            {
                // Only the first event decides both whether the selection is treated as embedded
                // and whether its parent shift is recurring. The loops below then cast every event
                // to that same kind.
                if (!(tempEventList[0] as EmbeddedTimeEvent).ParentShiftTimeEvent.IsRecurring)  // NOT RECURRING
                {
                    // One answer variable is shared across the loop, so a "Yes To All" given for
                    // one event carries on to the following ones.
                    MultipleQueryResult lastTimeEventSelection = MultipleQueryResult.None;
                    foreach (EmbeddedTimeEvent timeEvent in tempEventList)
                    {
                        DeleteEmbeddedTimebar(ref lastTimeEventSelection, timeEvent, showWarning);
                    }
                }
                else // RECURRING
                {
                    // For a recurring parent shift, all selected embedded events go to a single
                    // EditRecurringEventWarningForm instead of being confirmed one by one. No
                    // ServerUpdateManager calls are made on this path.
                    DeSelectTimebars(true);

                    var timeEvents = new EmbeddedTimeEvent[tempEventList.Count];
                    for (var i = 0; i < tempEventList.Count; i++)
                    {
                        timeEvents[i] = tempEventList[i] as EmbeddedTimeEvent;
                    }

                    EditRecurringEventWarningForm dlgEditRecurringEvent = new EditRecurringEventWarningForm(timeEvents);
                    if (dlgEditRecurringEvent.ShowDialog() == DialogResult.Abort)
                        OnRecurrenceDialogAborted();
                }
            }
            else // PRIMARY TIMEEVENT
            {
                // Primary events are handled one at a time. Recurrence is checked for each event
                // inside DeletePrimaryTimebar, so recurring and non-recurring events can be mixed
                // here.
                var lastTimeEventSelection = MultipleQueryResult.None;
                foreach (PrimaryTimeEvent timeEvent in tempEventList)
                {
                    DeletePrimaryTimebar(ref lastTimeEventSelection, timeEvent, showWarning);
                }
            }
            // Synchronisation resumes before the selection-changed notification is raised.
            OnEndSuspendGridViewSynch();
            OnTimebarSelectionChanged();

            // Clears the stored left-click point so a later mouse action does not reuse a point
            // that belonged to the deleted timebars.
            m_leftClickLocation = Point.Empty;
        }

        /// <summary>
        /// Confirms and deletes one primary event, or hands a recurring one to the recurrence
        /// dialog. lastTimeEventSelection carries the batch answer between calls.
        /// </summary>
        private void DeletePrimaryTimebar(ref MultipleQueryResult lastTimeEventSelection,
										  PrimaryTimeEvent timeEvent, bool showWarning)
        {
            // Events whose row is already deleted or detached are skipped, so no prompt or
            // deletion is attempted for them.
            if (timeEvent.RowState == DataRowState.Deleted
                || timeEvent.RowState == DataRowState.Detached)
                return;


            // Prepare Warning Message...
            System.Text.StringBuilder warningMessage = new System.Text.StringBuilder();

            // The label defaults to the shift text, and only Timeoff and Unavailable replace it.
            string eventTypeLocString = Strings.EventTypeShift;
            if (timeEvent.EventType == EventType.Timeoff)
                eventTypeLocString = Strings.EventTypeTimeoff;
            else if (timeEvent.EventType == EventType.Unavailable)
                eventTypeLocString = Strings.EventTypeUnavailable;

            // The employee row supplies the name shown on the first line of the prompt.
            ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(timeEvent.EmployeeID);

            if (!timeEvent.IsRecurring)
            {
                // Not Recurring -- confirm and delete what was asked for.
                warningMessage.Append(employeeRow.FullName).Append(Environment.NewLine);
                warningMessage.Append(eventTypeLocString);
                // The event is written as a label followed by short-format times, for example
                // "Shift, 8:00 AM - 4:00 PM" in an en-US culture. A blank line then separates it
                // from the warning text.
                warningMessage.Append(", ").Append(timeEvent.StartDateTime.ToString("t")).Append(" - ").Append(timeEvent.EndDateTime.ToString("t"));
                warningMessage.Append(Environment.NewLine).Append(Environment.NewLine);
                warningMessage.Append(Strings.WarningDeleteTimeEvent);

                var doDeleteEvent = false;
                // The server update is opened before any prompt. Every outcome below ends in
                // either SendServerUpdate or CancelServerUpdate.
                ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);

                // If the previous response to the confirmation wasn't "Yes To All",
                // show the messagebox / dialog to confirm deletion.
                if (lastTimeEventSelection != MultipleQueryResult.YesToAll && lastTimeEventSelection != MultipleQueryResult.YesToAllLoseChanges && showWarning)
                {
                    // The count covers the whole selection, so a one-item selection gets a plain
                    // MessageBox. That box leaves lastTimeEventSelection unchanged.
                    if (m_selectedTimebars.Count == 1) // If selected only 1 timebar, use a simple MessageBox
                    {
                        if (MessageBox.Show(warningMessage.ToString(), Strings.CaptionDeletionConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                            doDeleteEvent = true;
                    }
                    else // If many timebars selected, the better choice is a YesNoToAllDialog
                    {
                        // For a multi-item selection, the dialog's answer is stored in the shared
                        // variable and decides this event as well as whether later events are
                        // asked about.
                        YesNoToAllDialog dlgConfirmDeletion = new YesNoToAllDialog(warningMessage.ToString()) {Text = Strings.CaptionDeletionConfirmation};
						dlgConfirmDeletion.ShowDialog();
                        lastTimeEventSelection = dlgConfirmDeletion.Result;
                        dlgConfirmDeletion.Dispose();
                    }
                }

                // The last batch answer carries over to later events. Yes deletes only this one
                // and asks again next time, while YesToAll and YesToAllLoseChanges delete without
                // asking again.
                bool tempCondition = lastTimeEventSelection == MultipleQueryResult.Yes || lastTimeEventSelection == MultipleQueryResult.YesToAll || lastTimeEventSelection == MultipleQueryResult.YesToAllLoseChanges;

                // Deletion happens when warnings are off, when the MessageBox got Yes, or when the
                // stored answer is Yes or a Yes To All variant. For example, an earlier YesToAll
                // skips the prompt above and deletes here directly.
                if (!showWarning || doDeleteEvent || tempCondition)
                {
                    // The event is deleted through its row in tblPrimaryTimeEvent, looked up by
                    // TimeEventID, and the opened update is then sent.
                    SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(timeEvent.TimeEventID).Delete();
                    ServerUpdateManager.SendServerUpdate(false);
                }
                else
                {
                    // A declined deletion cancels the server update that was opened before the
                    // prompt.
                    ServerUpdateManager.CancelServerUpdate(false);
                }
            }
            else
            {
                // Recurring -- Do Edit Recurring Timeevents Dialog
                EditRecurringEventWarningForm dlgEditRecurringTimeEvent = new EditRecurringEventWarningForm(timeEvent);
                // Each recurring primary event gets its own dialog. The dialog neither reads nor
                // changes lastTimeEventSelection and opens no server update here, and an Abort
                // result raises OnRecurrenceDialogAborted.
                if (dlgEditRecurringTimeEvent.ShowDialog() == DialogResult.Abort)
                    OnRecurrenceDialogAborted();
                dlgEditRecurringTimeEvent.Dispose();
            }
        }

        /// <summary>
        /// Same confirmation and update flow as DeletePrimaryTimebar, but for an embedded event. It
        /// has no deleted-row check and no recurrence branch, because the caller routes recurring
        /// parents to the dialog instead.
        /// </summary>
        private void DeleteEmbeddedTimebar(ref MultipleQueryResult lastTimeEventSelection,
										   EmbeddedTimeEvent timeEvent, bool showWarning)
        {
            // Prepare Warning Message...
            System.Text.StringBuilder warningMessage = new System.Text.StringBuilder();

            // The label is the break text unless the event is a Job.
            string eventTypeLocString = Strings.EventTypeBreak;
            if (timeEvent.EventType == EventType.Job)
                eventTypeLocString = Strings.EventTypeJob;

            // An embedded event has no employee of its own here, so the name comes from its parent
            // shift's employee.
            Guid employeeID = timeEvent.ParentShiftTimeEvent.EmployeeID;
            ConfigurationData.tblEmployeeRow employeeRow = SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeID);

            var startDateTime = timeEvent.StartDateTime;
            var endDateTime = timeEvent.EndDateTime;

            warningMessage.Append(employeeRow.FullName).Append(Environment.NewLine);
            warningMessage.Append(eventTypeLocString);
            warningMessage.Append(", ").Append(startDateTime.ToString("t")).Append(" - ").Append(endDateTime.ToString("t"));
            warningMessage.Append(Environment.NewLine).Append(Environment.NewLine);
            warningMessage.Append(Strings.WarningDeleteTimeEvent);

            var doDeleteEvent = false;
            // The update is opened before any prompt and is closed below by a send or a cancel.
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);

            // If the previous response to the confirmation wasn't "Yes To All",
            // show the messagebox / dialog to confirm deletion.
            if (lastTimeEventSelection != MultipleQueryResult.YesToAll && lastTimeEventSelection != MultipleQueryResult.YesToAllLoseChanges && showWarning)
            {
                // A single selected timebar gets a yes/no MessageBox that does not change the
                // shared answer.
                if (m_selectedTimebars.Count == 1) // If selected only 1 timebar, use a simple MessageBox
                {
                    if (MessageBox.Show(warningMessage.ToString(), Strings.CaptionDeletionConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        doDeleteEvent = true;
                }
                else // If many timebars selected, the better choice is a YesNoToAllDialog
                {
                    // With several selected, the YesNoToAllDialog result becomes the answer used
                    // for this event and those after it.
                    YesNoToAllDialog dlgConfirmDeletion = new YesNoToAllDialog(warningMessage.ToString()) {Text = Strings.CaptionDeletionConfirmation};
					dlgConfirmDeletion.ShowDialog();
                    lastTimeEventSelection = dlgConfirmDeletion.Result;
                    dlgConfirmDeletion.Dispose();
                }
            }

            // Uses the same rule as for primary events: Yes, YesToAll or YesToAllLoseChanges in
            // the stored answer causes deletion.
            bool tempCondition = lastTimeEventSelection == MultipleQueryResult.Yes || lastTimeEventSelection == MultipleQueryResult.YesToAll || lastTimeEventSelection == MultipleQueryResult.YesToAllLoseChanges;

            if (!showWarning || doDeleteEvent || tempCondition)
            {
                // The row is found in tblEmbeddedTimeEvent by TimeEventID, not in the primary
                // table.
                SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(timeEvent.TimeEventID).Delete();
                ServerUpdateManager.SendServerUpdate(false);
            }
            else
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }
        }

        /// <summary>
        /// Turns the finished insert timebar into a stored time event, then removes the insert
        /// timebar.
        /// </summary>
        private void createTimeEventFromInsertTimebar()
        {
            // Employee, start and end come from where the insert timebar's rectangle currently
            // sits.
            var timeEventValues = getTimeEventValuesFromRectangle(m_insertTimebar.ClientRectangle);

            var timeEventID = Guid.NewGuid();
            var parentShiftID = Guid.Empty;

            // Only Job and Break inserts take a parent; for them, the parent shift is the timebar
            // recorded in m_insertParentTimebar.
            if (m_insertEventType == EventType.Job || m_insertEventType == EventType.Break)
                parentShiftID = m_insertParentTimebar.TimeEvent.TimeEventID;

            // One server update covers both the overlap adjustments and the creation of the new
            // event.
            ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);

            if (m_insertEventType == EventType.Shift || m_insertEventType == EventType.Timeoff || m_insertEventType == EventType.Unavailable)
            {
                // Primary inserts clear the employee's overlapping primary events before creating
                // the new one.
                adjustOverlappedTimebarsOnPrimaryInsert(timeEventValues.EmployeeID, timeEventValues.Start, timeEventValues.End);
            }

            // Duration is end minus start; for example, 09:00 to 13:30 gives 4:30. This overload
            // passes false for the indivisible-operation flag.
            if (createNewTimeEvent(true, timeEventID, timeEventValues.EmployeeID, timeEventValues.Start,
                                   timeEventValues.End - timeEventValues.Start, m_insertEventType,
                                   m_insertEventTypeID, m_insertSchedID, parentShiftID))
            {
                // Fixed-shift breaks and jobs are added only when the shift itself was created,
                // using the new shift's ID as their parent.
                if (m_insertFixedShiftEmbeddedRows.Count > 0)
                {
                    fixedShiftInsertCreateEmbeddedTimeEvents(timeEventID);
                }

                ServerUpdateManager.SendServerUpdate(false);
            }
            else
            {
                ServerUpdateManager.CancelServerUpdate(false);
            }

            // The insert timebar is removed whether creation succeeded or not.
            DeleteInsertTimebar();
        }

        /// <summary>
        /// Deletes or trims every primary event in the inserted employee's row that overlaps the
        /// interval from insertStart to insertEnd.
        /// </summary>
        private void adjustOverlappedTimebarsOnPrimaryInsert(Guid insertEmployeeID, DateTime insertStart,
															 DateTime insertEnd)
        {
            var rowForEmployeeBeingModified = m_employeeRowMappings[insertEmployeeID];


            // An employee with no timebars in their row has nothing to adjust.
            if (!m_timebarsByEmployeeRowSortedByDateTime.ContainsKey(rowForEmployeeBeingModified))
                return;

            // Iterates over a copy, because deleting rows while looping may alter the row's
            // collection.
            var timeEventList = new List<Timebar>(m_timebarsByEmployeeRowSortedByDateTime[rowForEmployeeBeingModified].Values);

            foreach (var timebar in timeEventList)
            {
                // Full cover, bounds inclusive: inserting 08:00–18:00 over an existing 09:00–17:00
                // deletes the existing event outright.
                if (insertStart <= timebar.TimeEvent.StartDateTime && insertEnd >= timebar.TimeEvent.EndDateTime)
                {
                    // Complete overlap, delete the existing timeevent
                    SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(
                        timebar.TimeEvent.TimeEventID).Delete();
                    continue;
                }
                // Overlap is strict, so events that only touch do not count. Inserting 17:00–19:00
                // next to 09:00–17:00 leaves that event alone, while 08:00–10:00 trims it.
                if (insertStart < timebar.TimeEvent.EndDateTime && insertEnd > timebar.TimeEvent.StartDateTime)
                {
                    // Partial overlap
                    adjustOverlappedTimebarOnPrimaryInsert(insertStart, insertEnd,
                        timebar.TimeEvent as PrimaryTimeEvent);
                }
            }
        }

        /// <summary>
        /// Reshapes one partly overlapped primary event. If the insert starts at or before the
        /// event, the event's front is cut off. If the insert lies strictly inside, a tail copy is
        /// created and the original is cut back. If the insert covers only the event's end, only
        /// that cut-back happens.
        /// </summary>
        private void adjustOverlappedTimebarOnPrimaryInsert(DateTime newlyCreatedTimeEventStart,
															DateTime newlyCreatedTimeEventEnd,
															PrimaryTimeEvent overlappedTimeEvent)
        {
            // Front cut example: existing 08:00–16:00 with insert 06:00–10:00 leaves the event
            // running 10:00–16:00.
            if (newlyCreatedTimeEventStart <= overlappedTimeEvent.StartDateTime)
            {
                // Just chop the overlapped timeevent from the beginning.

                // Step through its embedded events: delete any break events that are
                // overlapped, crop overlapped job events to start at the newly created
                // event's end or delete them if fully covered, and shift the rest.
                if (overlappedTimeEvent.EventType == EventType.Shift)
                {
                    // The shift and its embedded events are reached through the visible timebar
                    // registered for this TimeEventID.
                    ShiftTimeEvent overlappedShift = m_visibleTimebarsByTimeEventID[overlappedTimeEvent.TimeEventID].TimeEvent as ShiftTimeEvent;

                    var rowsToDelete = new List<TimeEventData.tblEmbeddedTimeEventRow>();

                    foreach (EmbeddedTimeEvent tempLoopEmbeddedEvent in overlappedShift.EmbeddedTimeEvents)
                    {
                        if (tempLoopEmbeddedEvent.EventType == EventType.Job)
                        {
                            if (tempLoopEmbeddedEvent.StartDateTime < newlyCreatedTimeEventEnd)
                            {
                                // Crop example: a job at 09:00–12:00 (delta 1:00, duration 3:00)
                                // loses 10:00 − 09:00 = 1:00. It becomes delta 0 and duration
                                // 2:00, which is 10:00–12:00 relative to the new shift start.
                                if (tempLoopEmbeddedEvent.EndDateTime > newlyCreatedTimeEventEnd)
                                {
                                    // Work event is longer than overlap from start, chop the timebar from the beginning
                                    TimeSpan newlyCreatedWorkEnd = newlyCreatedTimeEventEnd - tempLoopEmbeddedEvent.StartDateTime;

                                    tempLoopEmbeddedEvent.StartDelta = TimeSpan.Zero;
                                    tempLoopEmbeddedEvent.Duration -= newlyCreatedWorkEnd;
                                }
                                else
                                {
                                    // Work event is completely overlapped, delete it
                                    rowsToDelete.Add(SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(tempLoopEmbeddedEvent.TimeEventID));
                                }
                            }
                            else
                            {
                                // Jobs fully after the cut keep their clock time. A job at 13:00
                                // had delta 5:00, and 5:00 − (10:00 − 08:00) = 3:00 from the new
                                // 10:00 start.
                                tempLoopEmbeddedEvent.StartDelta -= (newlyCreatedTimeEventEnd - overlappedTimeEvent.StartDateTime);
                            }
                        }
                        else // Break events
                        {
                            // A break that starts before the new event's end is deleted even if it
                            // extends past it, because breaks are never cropped.
                            if (tempLoopEmbeddedEvent.StartDateTime < newlyCreatedTimeEventEnd)
                            {
                                // Break event is overlapped (at all), delete it
                                rowsToDelete.Add(SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(tempLoopEmbeddedEvent.TimeEventID));
                            }
                            else
                            {
                                // Later breaks are shifted by the same amount as jobs, so they
                                // keep their clock time.
                                tempLoopEmbeddedEvent.StartDelta -= (newlyCreatedTimeEventEnd - overlappedTimeEvent.StartDateTime);
                            }
                        }
                    }

                    // Rows are deleted only after the loop, so the embedded events being walked
                    // are not changed mid-loop.
                    foreach (TimeEventData.tblEmbeddedTimeEventRow row in rowsToDelete)
                    {
                        row.Delete();
                    }
                }

                // Adjust the overlapped event's start time to the newly created's end time.
                overlappedTimeEvent.StartDateTime = newlyCreatedTimeEventEnd;
                // Returning skips the end-trimming below, which applies only to the split and
                // tail-overlap cases.
                return;
            }
            else if (newlyCreatedTimeEventEnd < overlappedTimeEvent.EndDateTime)
            {
                // First Option: overlap is only in the middle, we have to split it.

                // Splitting the overlapped event includes inserting a duplicate,
                // checking if it's a shift, and recreating embedded events in that case.

                Guid eventTypeID = Guid.Empty;
                Guid scheduleID = Guid.Empty;

                // The tail copy keeps the event type ID and schedule for a shift and only the type
                // ID for Timeoff. Other types get empty IDs.
                if (overlappedTimeEvent.EventType == EventType.Shift)
                {
                    eventTypeID = overlappedTimeEvent.EventTypeID;
                    scheduleID = overlappedTimeEvent.ScheduleID;
                }
                else if (overlappedTimeEvent.EventType == EventType.Timeoff)
                {
                    eventTypeID = overlappedTimeEvent.EventTypeID;
                }

                Guid newShiftID = Guid.NewGuid();
                // Split example: existing 08:00–16:00 with insert 11:00–13:00 creates a tail
                // 13:00–16:00 lasting 3:00, without showing warnings.
                TimeSpan newShiftDuration = overlappedTimeEvent.EndDateTime - newlyCreatedTimeEventEnd;

                createNewTimeEvent(false, newShiftID, overlappedTimeEvent.EmployeeID, newlyCreatedTimeEventEnd, newShiftDuration, overlappedTimeEvent.EventType, eventTypeID, scheduleID, Guid.Empty);

                if (overlappedTimeEvent.EventType == EventType.Shift)
                {
                    // Iterate through the overlapped event's embedded events
                    // because some are still appropriate.
                    foreach (EmbeddedTimeEvent timeEvent in
                        (m_visibleTimebarsByTimeEventID[overlappedTimeEvent.TimeEventID].TimeEvent as
                         ShiftTimeEvent).EmbeddedTimeEvents)
                    {
                        if (timeEvent.EventType == EventType.Job)
                        {
                            // WORK

                            // Determine the timeevent's actual start & end
                            var startDateTime = overlappedTimeEvent.StartDateTime + timeEvent.StartDelta;
                            // Job example for the split: a job at 12:00–15:00 ends after 13:00, so
                            // it is recreated in the tail as 13:00–15:00.
                            var endDateTime = startDateTime + timeEvent.Duration;

                            // If the event ends after the newly created primary's end, that part is still appropriate
                            if (endDateTime > newlyCreatedTimeEventEnd)
                            {
                                // If we need to crop its beginning
                                if (startDateTime < newlyCreatedTimeEventEnd)
                                {
                                    // Just chop off the beginning at the shift's end time
                                    startDateTime = newlyCreatedTimeEventEnd;
                                }

                                // Create an new embedded timeevent at the cropped time
                                createNewTimeEvent(false, false, Guid.NewGuid(), overlappedTimeEvent.EmployeeID, startDateTime, endDateTime - startDateTime, EventType.Job, timeEvent.EventTypeID, Guid.Empty, newShiftID);
                            }
                        }
                        else
                        {
                            // BREAK

                            // Determine the embedded timeevent's actual start & end
                            var startDateTime = overlappedTimeEvent.StartDateTime + timeEvent.StartDelta;
                            // A break is copied into the tail only if it starts at or after the
                            // insert's end. A 12:30–13:15 break is dropped, while a 14:00–14:30
                            // break is copied.
                            var endDateTime = startDateTime + timeEvent.Duration;

                            // If the whole event is after the newly created primary's end, it is still appropriate
                            if (endDateTime > newlyCreatedTimeEventEnd && startDateTime >= newlyCreatedTimeEventEnd)
                            {
                                // Create a new embedded timeevent
                                createNewTimeEvent(false, false, Guid.NewGuid(), overlappedTimeEvent.EmployeeID, startDateTime, endDateTime - startDateTime, EventType.Break, timeEvent.EventTypeID, Guid.Empty, newShiftID);
                            }
                        }
                    }
                }
            }

            // This end cut is reached after a split and when the insert covers only the event's
            // end. Everything in the original from the insert's start onward is removed or
            // shortened.
            if (overlappedTimeEvent.EventType == EventType.Shift)
            {
                ShiftTimeEvent overlappedShift = m_visibleTimebarsByTimeEventID[overlappedTimeEvent.TimeEventID].TimeEvent as ShiftTimeEvent;

                var rowsToDelete = new List<TimeEventData.tblEmbeddedTimeEventRow>();

                foreach (EmbeddedTimeEvent tempLoopEmbeddedEvent in overlappedShift.EmbeddedTimeEvents)
                {
                    if (tempLoopEmbeddedEvent.EventType == EventType.Job)
                    {
                        // With the split example, a job at 10:00–12:00 is shortened to end at
                        // 11:00, and a job at 12:00–15:00 is deleted from the original, since its
                        // copy now lives in the tail.
                        if (tempLoopEmbeddedEvent.EndDateTime > newlyCreatedTimeEventStart)
                        {
                            if (tempLoopEmbeddedEvent.StartDateTime < newlyCreatedTimeEventStart)
                            {
                                tempLoopEmbeddedEvent.EndDateTime = newlyCreatedTimeEventStart;
                            }
                            else
                            {
                                rowsToDelete.Add(SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(tempLoopEmbeddedEvent.TimeEventID));
                            }
                        }
                    }
                    else // Break events
                    {
                        // Any break that ends after the insert's start is deleted from the
                        // original; there is no partial crop.
                        if (tempLoopEmbeddedEvent.EndDateTime > newlyCreatedTimeEventStart)
                        {
                            rowsToDelete.Add(SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.FindByTimeEventID(tempLoopEmbeddedEvent.TimeEventID));
                        }
                    }
                }

                foreach (TimeEventData.tblEmbeddedTimeEventRow row in rowsToDelete)
                {
                    row.Delete();
                }
            }

            // The original now ends where the inserted event begins, 11:00 in the split example.
            overlappedTimeEvent.EndDateTime = newlyCreatedTimeEventStart;
        }

        /// <summary>
        /// Creates the configured breaks and jobs of a fixed shift under the newly created shift,
        /// using the rows collected in m_insertFixedShiftEmbeddedRows.
        /// </summary>
        private void fixedShiftInsertCreateEmbeddedTimeEvents(Guid parentShiftID)
        {
            var parentShift = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(parentShiftID);
            // Both lookups use the same parentShiftID: one finds the table row used as the parent,
            // the other the event whose ID is passed for job verification.
            var parentShiftPrimaryTimeEvent = SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(parentShiftID);

            foreach (DataRow row in m_insertFixedShiftEmbeddedRows)
            {
                // Rows of tblBreakTypeRow become breaks, and every other row is treated as a job
                // type row.
                if (row is ConfigurationData.tblBreakTypeRow)
                {
                    var breakTypeRow = row as ConfigurationData.tblBreakTypeRow;

                    var newTimeEvent = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.NewtblEmbeddedTimeEventRow();

                    newTimeEvent.TimeEventID = Guid.NewGuid();
                    // A break is placed at its type's minimum start offset from the shift start,
                    // for example 2:00 into a shift starting at 08:00 gives 10:00.
                    newTimeEvent.StartDelta = breakTypeRow.MinimumStartFromShiftStart;
                    newTimeEvent.Duration = breakTypeRow.Duration;
                    newTimeEvent.tblShiftTimeEventRow = parentShift;
                    newTimeEvent.EventType = (byte)(EventType.Break);
                    newTimeEvent.EventTypeID = breakTypeRow.BreakTypeID;

                    // A break is added to the table only when VerifyEmbeddedWarnings returns true;
                    // otherwise it is dropped without further notice here.
                    if (WarningVerification.VerifyEmbeddedWarnings(parentShiftID,
                                                                   EventType.Break,
                                                                   newTimeEvent.EventTypeID, newTimeEvent.StartDelta,
                                                                   newTimeEvent.Duration))
                    {
                        SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.AddtblEmbeddedTimeEventRow(
                            newTimeEvent);
                    }
                }
                else
                {
                    ConfigurationData.tblJobTypeRow jobTypeRow = row as ConfigurationData.tblJobTypeRow;

                    var newTimeEvent = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.NewtblEmbeddedTimeEventRow();

                    newTimeEvent.TimeEventID = Guid.NewGuid();
                    // A job is placed at its type's configured start offset and lasts its
                    // configured duration.
                    newTimeEvent.StartDelta = jobTypeRow.StartFromShiftStart;
                    newTimeEvent.Duration = jobTypeRow.Duration;
                    newTimeEvent.tblShiftTimeEventRow = parentShift;
                    newTimeEvent.EventType = (byte)(EventType.Job);
                    newTimeEvent.EventTypeID = jobTypeRow.JobTypeID;

                    // Jobs follow the same rule: they are added only when verification returns
                    // true.
                    if (WarningVerification.VerifyEmbeddedWarnings(parentShiftPrimaryTimeEvent.TimeEventID,
                                                                   EventType.Job, newTimeEvent.EventTypeID,
                                                                   newTimeEvent.StartDelta, newTimeEvent.Duration))
                    {
                        SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.AddtblEmbeddedTimeEventRow(
                            newTimeEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the full overload with the indivisible-operation flag set to false.
        /// </summary>
        private bool createNewTimeEvent(bool showWarnings, Guid timeEventID, Guid employeeID, DateTime start,
								        TimeSpan duration, EventType eventType, Guid eventTypeID, Guid scheduleID,
								        Guid parentShiftID)
        {
            return createNewTimeEvent(showWarnings, false, timeEventID, employeeID, start, duration, eventType, eventTypeID, scheduleID, parentShiftID);
        }

        /// <summary>
        /// Forwards to the full overload with an empty parent shift ID, so the event is created
        /// without a parent.
        /// </summary>
        private bool createNewTimeEvent(bool showWarnings, bool indivisibleOperation, Guid timeEventID,
								        Guid employeeID, DateTime start, TimeSpan duration, EventType eventType,
								        Guid eventTypeID, Guid scheduleID)
        {
            return createNewTimeEvent(showWarnings, indivisibleOperation, timeEventID, employeeID, start, duration, eventType, eventTypeID, scheduleID, Guid.Empty);
        }

        #endregion
    }
    #endregion
}

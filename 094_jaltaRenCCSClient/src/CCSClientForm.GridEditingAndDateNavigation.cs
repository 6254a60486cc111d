/*
 * Handles in-place editing of event times and notes in the primary and embedded detail grids, plus
 * the form's date navigation and insert-mode toolbar. When a DateTime cell is edited,
 * gridView_ValidatingEditor snaps the value to the grid interval and checks it against lock state,
 * ordering, overlap and containment rules. Recurring events go through a confirmation dialog, and
 * the handler then either keeps the new value or writes the old one back. Date buttons and the
 * popup calendar lead to ProcessDateChange, which loads a window of schedule data around the
 * chosen date while m_ignoreGridViewEvents is set. The insert buttons form one exclusive group,
 * and their combo box contents and selections are cached per insert mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using jaltaRen.CCS.Client.TimebarView;

namespace jaltaRen.CCS.Client
{
    public partial class CCSClientForm : Syncfusion.Windows.Forms.Tools.RibbonForm
    {
        #region Private Methods
        /// <summary>
        /// Validates a date or time edit in either the primary grid (mainDetailsView) or an
        /// embedded grid and decides the final cell value. Non-DateTime values pass through
        /// untouched. A rejection does not mark the editor invalid. Instead it writes oldValue back
        /// into e.Value, so the cell reverts. An accepted edit starts a TimeEventEdit server
        /// update.
        /// </summary>
        private void gridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (e.Value is DateTime)
            {
                GridView gridView = sender as GridView;
                DateTime oldValue = DateTime.MinValue;
                DateTime newValue = DateTime.MinValue;
                // eventType is assigned in both branches and read after them to decide whether a
                // break's other end must be moved.
                EventType eventType;
                // The checks below can only clear this flag; the single accept-or-revert decision
                // happens after both branches.
                bool allowChange = true;
                if (gridView == mainDetailsView)
                {
                    // The focused row is taken as a PrimaryTimeEvent. The values below are local
                    // copies used to build the proposed start and end without touching the row
                    // until validation passes.
                    PrimaryTimeEvent primaryTimeEvent = mainDetailsView.GetRow(gridView.FocusedRowHandle) as PrimaryTimeEvent;
                    eventType = primaryTimeEvent.EventType;
                    Guid employeeID = primaryTimeEvent.EmployeeID;
                    Guid eventTypeID = primaryTimeEvent.EventTypeID;
                    Guid eventID = primaryTimeEvent.TimeEventID;
                    Guid scheduleID = primaryTimeEvent.ScheduleID;
                    DateTime startDateTime = primaryTimeEvent.StartDateTime;
                    DateTime endDateTime = primaryTimeEvent.EndDateTime;

                    // The date column changes only the calendar day. The picked date is combined
                    // with the existing time of day, and the end is moved by the unchanged
                    // duration. For example, an event from 22:00 lasting 4 hours ends at 02:00 the
                    // day after the new date.
                    if (mainDetailsView.FocusedColumn.Name == "startDateColumn")
                    {
                        oldValue = primaryTimeEvent.StartDate;
                        startDateTime =
                            ((DateTime)e.Value).Add(startDateTime.TimeOfDay);
                        endDateTime = startDateTime.Add(primaryTimeEvent.Duration);
                        // For this column the compared values are dates (StartDate against the
                        // picked date), not full date-times.
                        newValue = (DateTime)e.Value;
                    }
                    else if (mainDetailsView.FocusedColumn.Name == "startTimeColumn")
                    {
                        // A time edit is snapped first. The snapped start is then checked against
                        // the unchanged end, so a start moved past the end is caught below.
                        oldValue = startDateTime;
                        startDateTime = getSnapToGridDateValue(oldValue, (DateTime)e.Value);
                        newValue = startDateTime;
                    }
                    else
                    {
                        // Any other focused DateTime column is treated as the end time.
                        oldValue = endDateTime;
                        endDateTime = getSnapToGridDateValue(oldValue, (DateTime)e.Value);
                        newValue = endDateTime;
                    }

                    // An unchanged value, including one that snapping brought back to the
                    // original, or a locked event is reverted without any message.
                    if (newValue == oldValue || primaryTimeEvent.Locked)
                    {
                        allowChange = false;
                    }
                    else if (mainDetailsView.FocusedColumn.Name != "startDateColumn" &&
                             endDateTime <= startDateTime)
                    {
                        // Ordering is not tested for date edits because the end there is start
                        // plus the original duration.
                        MessageBox.Show(Strings.MessageInvalidStartEndTimes);
                        allowChange = false;
                    }
                    else if (WarningVerification.HasTimeEventConflicts(startDateTime, endDateTime, employeeID, eventID))
                    {
                        MessageBox.Show(Strings.MessageOverlappingPrimaryEvent);
                        allowChange = false;
                    }
                    else if ((primaryTimeEvent.EventType == EventType.Shift) &&
                        !embeddedsContained(primaryTimeEvent as ShiftTimeEvent,
                            mainDetailsView.FocusedColumn.Name == "startDateColumn" ? primaryTimeEvent.StartDateTime : startDateTime,
                            mainDetailsView.FocusedColumn.Name == "startDateColumn" ? primaryTimeEvent.EndDateTime : endDateTime))
                    {
                        // For a shift, every embedded job or break must still fit inside the
                        // shift. On a date edit the current StartDateTime and EndDateTime are
                        // passed instead of the shifted range, so there the containment test uses
                        // the existing times.
                        MessageBox.Show(Strings.MessageEmbeddedsOutside);
                        allowChange = false;
                    }
                    else if (primaryTimeEvent.IsRecurring)
                    {
                        // Recurring events skip the remaining warning check and the common accept
                        // path, so the dialog's outcome alone decides the cell value. On Abort the
                        // schedules are reloaded and the method returns without touching e.Value.
                        // Otherwise the value follows ChangePerformed. Because of the early
                        // return, no TimeEventEdit update is started here.
                        EditRecurringEventWarningForm editRecurringEventsForm =
                            new EditRecurringEventWarningForm(primaryTimeEvent, startDateTime,
                                endDateTime, employeeID);
                        if (editRecurringEventsForm.ShowDialog() == DialogResult.Abort)
                        {
                            CloseAndReopenSchedules();
                            return;
                        }
                        else if (editRecurringEventsForm.ChangePerformed)
                        {
                            e.Value = newValue;
                        }
                        else
                        {
                            e.Value = oldValue;
                        }
                        return;
                    }
                    else if (!WarningVerification.VerifyWarnings(employeeID,
                        eventType, eventTypeID, eventID, scheduleID,
                        startDateTime, endDateTime))
                    {
                        // VerifyWarnings receives the full context of the proposed change, and a
                        // false result rejects the edit just like a rule failure.
                        allowChange = false;
                    }
                }
                else
                {
                    // Embedded rows are jobs or breaks inside a shift. Their parent is found by
                    // ParentShiftID in the primary event list, and it supplies the lock state and
                    // the bounds checked below.
                    EmbeddedTimeEvent embEvent = gridView.GetRow(gridView.FocusedRowHandle) as EmbeddedTimeEvent;
                    PrimaryTimeEvent primEvent =
                        SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(embEvent.ParentShiftID);
                    eventType = embEvent.EventType;
                    Guid eventTypeID = embEvent.EventTypeID;
                    DateTime startDateTime = embEvent.StartDateTime;
                    DateTime endDateTime = embEvent.EndDateTime;

                    if (gridView.FocusedColumn.Name == "embeddedStartTimeColumn")
                    {
                        oldValue = startDateTime;
                        startDateTime = getSnapToGridDateValue(oldValue, (DateTime)e.Value);
                        newValue = startDateTime;
                        // Breaks keep their length, so moving the start drags the end along by
                        // Duration. Example with 15-minute snapping: for a break from 10:00 to
                        // 10:15, typing 10:20 snaps up to 10:30, and the end becomes 10:45.
                        if (embEvent.EventType == EventType.Break)
                        {
                            endDateTime = startDateTime.Add(embEvent.Duration);
                        }
                    }
                    else
                    {
                        oldValue = endDateTime;
                        endDateTime = getSnapToGridDateValue(oldValue, (DateTime)e.Value);
                        newValue = endDateTime;
                        // Moving a break's end likewise pulls its start back by Duration. A job's
                        // other end stays put, so its length changes instead.
                        if (embEvent.EventType == EventType.Break)
                        {
                            startDateTime = endDateTime.Subtract(embEvent.Duration);
                        }
                    }

                    // The change is passed on as an offset from the parent shift's start plus a
                    // length. With a shift starting at 08:00 and the break above, the offset is
                    // 2:30 and the length is 0:15.
                    TimeSpan startTimeDifference = startDateTime - primEvent.StartDateTime;
                    TimeSpan changeDuration = endDateTime - startDateTime;

                    if (newValue == oldValue || primEvent.Locked)
                    {
                        allowChange = false;
                    }
                    else if (changeDuration <= TimeSpan.Zero)
                    {
                        // A job whose end is pulled onto or before its start gets a zero or
                        // negative length and is rejected.
                        MessageBox.Show(Strings.MessageInvalidStartEndTimes);
                        allowChange = false;
                    }
                    else if (startDateTime < primEvent.StartDateTime || endDateTime > primEvent.EndDateTime)
                    {
                        // The range must lie entirely within the parent shift; touching the
                        // shift's start or end is allowed.
                        if (eventType == EventType.Job)
                        {
                            MessageBox.Show(Strings.MessageJobBeyondShiftStartEnd);
                        }
                        else
                        {
                            MessageBox.Show(Strings.MessageBreakBeyondShiftStartEnd);
                        }
                        allowChange = false;
                    }
                    else if (embeddedEventHasConflict(embEvent, startDateTime, endDateTime))
                    {
                        // Jobs and breaks follow different overlap rules; see
                        // embeddedEventHasConflict.
                        if (eventType == EventType.Job)
                        {
                            MessageBox.Show(Strings.MessageJobOverlap);
                            
                        }
                        else
                        {
                            MessageBox.Show(Strings.MessageBreakOverlap);
                        }
                        allowChange = false;
                    }
                    else if (embEvent.ParentShiftTimeEvent.IsRecurring)
                    {
                        // A recurring parent shift uses the array form of the dialog with the same
                        // offset and length. Its outcome is handled as in the primary-event case.
                        EditRecurringEventWarningForm editRecurringEventsForm =
                            new EditRecurringEventWarningForm(new EmbeddedTimeEvent[] { embEvent }, 
                                new TimeSpan[] { startTimeDifference }, new TimeSpan[] { changeDuration });
                        if (editRecurringEventsForm.ShowDialog() == DialogResult.Abort)
                        {
                            CloseAndReopenSchedules();
                            return;
                        }
                        else if (editRecurringEventsForm.ChangePerformed)
                        {
                            e.Value = newValue;
                        }
                        else
                        {
                            e.Value = oldValue;
                        }
                        return;
                    }
                    else if (!WarningVerification.VerifyEmbeddedWarnings(primEvent.TimeEventID, eventType,
                        eventTypeID, startTimeDifference, changeDuration))
                    {
                        // Embedded warnings are checked relative to the parent shift, using the
                        // offset and length rather than absolute times.
                        allowChange = false;
                    }
                }

                // Only this path starts a TimeEventEdit server update. The grid then stores
                // e.Value in the edited column.
                if (allowChange)
                {
                    e.Value = newValue;
                    ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                    // The grid writes only the edited column, so for a break the opposite end is
                    // set on the row here to keep its length. Duration is read while the edited
                    // column still holds its old value, so it is the original length.
                    if (eventType == EventType.Break)
                    {
                        EmbeddedTimeEvent embEvent = gridView.GetRow(gridView.FocusedRowHandle) as EmbeddedTimeEvent;
                        if (gridView.FocusedColumn.Name == "embeddedStartTimeColumn")
                        {
                            embEvent.EndDateTime = newValue.Add(embEvent.Duration);
                        }
                        else
                        {
                            embEvent.StartDateTime = newValue.Subtract(embEvent.Duration);
                        }
                    }
                }
                else
                {
                    // Assigning the old value lets the editor close normally with its previous
                    // content.
                    e.Value = oldValue;
                }
            }
        }

        /// <summary>
        /// Used after a recurring edit was aborted. It informs the user, then runs the close-all
        /// and load-schedule buttons' click handlers through PerformClick, in that order, to
        /// rebuild the loaded schedules.
        /// </summary>
        public void CloseAndReopenSchedules()
        {
            MessageBox.Show(Strings.RecurrenceConflictReloadSchedule);
            closeallToolStripButton.PerformClick();
            loadSchedToolStripButton.PerformClick();
        }

        /// <summary>
        /// Decides, before an editor opens, whether the focused cell may be edited. Each refusal
        /// shows a reason and sets e.Cancel, while a multi-row selection is refused silently.
        /// </summary>
        private void gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (gridView.SelectedRowsCount > 1)
            {
                e.Cancel = true;
                return;
            }
            if (gridView == mainDetailsView)
            {
                TimeEvent timeEvent = mainDetailsView.GetRow(mainDetailsView.FocusedRowHandle) as TimeEvent;
                if (timeEvent.EventType == EventType.Shadow)
                {
                    MessageBox.Show(Strings.MessageCannotEditShadow,
                        Strings.CaptionCannotEditEvent);
                    e.Cancel = true;
                    return;
                }
                if (timeEvent.EventType == EventType.Unassigned)
                {
                    MessageBox.Show(Strings.MessageCannotEditUnassigned,
                        Strings.CaptionCannotEditEvent);
                    e.Cancel = true;
                    return;
                }
                // The cast treats every remaining main-grid row as a PrimaryTimeEvent.
                if ((timeEvent as PrimaryTimeEvent).Locked)
                {
                    MessageBox.Show(Strings.MessageCannotEditLocked,
                        Strings.CaptionCannotEditEvent);
                    e.Cancel = true;
                    return;
                }
                // While an inactive schedule is loaded, available and back events are read-only;
                // other event types stay editable.
                if (SchedulingData.Instance.IsInactiveScheduleLoaded)
                {
                    PrimaryTimeEvent primaryTimeEvent = timeEvent as PrimaryTimeEvent;
                    if (primaryTimeEvent != null &&
                        (primaryTimeEvent.EventType == EventType.AvailableEvent ||
                         primaryTimeEvent.EventType == EventType.Back))
                    {
                        MessageBox.Show(Strings.MessageCannotEditInactive,
                            Strings.CaptionCannotEditEvent);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else
            {
                // Embedded rows check their parent shift's lock state in the typed dataset table
                // instead of the object list.
                EmbeddedTimeEvent embEvent = gridView.GetRow(gridView.FocusedRowHandle) as EmbeddedTimeEvent;
                TimeEventData.tblPrimaryTimeEventRow parentShiftRow =
                    SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(embEvent.ParentShiftID);
                // IsLockedNull must be tested first, because reading a null column through a typed
                // DataSet row property throws. A null lock flag counts as unlocked.
                if (!parentShiftRow.IsLockedNull() && parentShiftRow.Locked)
                {
                    MessageBox.Show(Strings.MessageCannotEditLocked,
                        Strings.CaptionCannotEditEvent);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Opens the notes editor from the notes cell button for a single focused event. Only an OK
        /// result with changed text is applied; cancelling or keeping the same text changes
        /// nothing.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit buttonEdit = sender as ButtonEdit;
            GridView gridView = ((buttonEdit.Parent as GridControl).FocusedView as GridView);
            if (gridView != null && gridView.SelectedRowsCount == 1)
            {
                TimeEvent focusedEvent = gridView.GetRow(gridView.FocusedRowHandle) as TimeEvent;
                if (focusedEvent != null)
                {
                    NotesEditor editor = new NotesEditor();
                    editor.EditedNote = focusedEvent.Notes;
                    if (editor.ShowDialog() == DialogResult.OK &&
                        focusedEvent.Notes != editor.EditedNote)
                    {
                        // If the grid is sorted by notes alone, that sort is lifted before the
                        // value changes so the row is not repositioned mid-update. It is restored
                        // afterwards.
                        GridColumnSortInfo origSortingInfo = unsortOnNotesSorting(gridView);
                        buttonEdit.Text = editor.EditedNote;
                        // m_ignoreNotesChanged is raised only while the programmatic update runs.
                        // The update is bracketed by BeginSendServerUpdate and
                        // SendServerUpdate(false), so notes-change handling elsewhere on the form
                        // can recognise this change.
                        m_ignoreNotesChanged = true;
                        ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);
                        focusedEvent.Notes = editor.EditedNote;
                        ServerUpdateManager.SendServerUpdate(false);
                        m_ignoreNotesChanged = false;
                        if (origSortingInfo != null)
                        {
                            sortOnNotesColumn(gridView, origSortingInfo);
                        }
                    }
                    // The dialog is disposed here whatever its result.
                    editor.Dispose();
                    editor = null;
                }
            }
        }

        /// <summary>
        /// Returns the removed sort entry, or null when the view was not sorted by its notes column
        /// alone. A sort on several columns, even one that includes notes, is left as it is.
        /// </summary>
        private GridColumnSortInfo unsortOnNotesSorting(GridView gridView)
        {
            GridColumnSortInfo notesSorting = null;
            if (gridView == mainDetailsView)
            {
                if (mainDetailsView.SortedColumns.Count == 1 &&
                    mainDetailsView.SortedColumns[0] == notesColumn)
                {
                    notesSorting = mainDetailsView.SortInfo[0];
                    mainDetailsView.SortInfo.ClearSorting();
                }
            }
            else
            {
                if (embeddedDetailsView.SortedColumns.Count == 1 &&
                    embeddedDetailsView.SortedColumns[0] == embeddedNotesColumn)
                {
                    notesSorting = embeddedDetailsView.SortInfo[0];
                    embeddedDetailsView.ClearSorting();
                }
            }
            return notesSorting;
        }

        /// <summary>
        /// Counterpart of unsortOnNotesSorting: it re-adds the saved entry to the view it came
        /// from.
        /// </summary>
        private void sortOnNotesColumn(GridView gridView, GridColumnSortInfo sortInfo)
        {
            if (gridView == mainDetailsView)
            {
                mainDetailsView.SortInfo.Add(sortInfo);
            }
            else
            {
                embeddedDetailsView.SortInfo.Add(sortInfo);
            }
        }

        /// <summary>
        /// Rounds a typed time to a multiple of m_snapToGridMinutes counted from midnight, in the
        /// direction of the change: later values round up, earlier or equal values round down. With
        /// 15-minute snapping and an original of 09:00, typing 09:07 adds 15 - 7 = 8 minutes to
        /// give 09:15. Typing 08:52 removes 532 % 15 = 7 minutes to give 08:45. Values already on
        /// the grid are kept.
        /// </summary>
        private DateTime getSnapToGridDateValue(DateTime originalDateTime, DateTime newDateTime)
        {
            double adjustMinutes = 0;
            if (newDateTime > originalDateTime)
            {
                if (newDateTime.TimeOfDay.TotalMinutes % m_snapToGridMinutes != 0)
                {
                    adjustMinutes = m_snapToGridMinutes -
                        (newDateTime.TimeOfDay.TotalMinutes % m_snapToGridMinutes);
                }
            }
            else
            {
                adjustMinutes = 0 - (newDateTime.TimeOfDay.TotalMinutes % m_snapToGridMinutes);
            }
            return newDateTime.AddMinutes(adjustMinutes);
        }

        /// <summary>
        /// Tests a proposed range for an embedded event against its siblings in the parent shift.
        /// Comparisons are strict, so ranges that only touch at an end do not overlap. A break
        /// conflicts with any other break it would overlap, and jobs are ignored for it.
        /// </summary>
        private bool embeddedEventHasConflict(EmbeddedTimeEvent embeddedEvent, DateTime newStart, DateTime newEnd)
        {
            bool hasConflict = false;
            ShiftTimeEvent parentShift = SchedulingData.Instance.PrimaryTimeEventList.FindByTimeEventID(embeddedEvent.ParentShiftID) as ShiftTimeEvent;
            if (embeddedEvent.EventType == EventType.Break)
            {
                foreach (EmbeddedTimeEvent otherEvent in parentShift.EmbeddedTimeEvents)
                {
                    if ((otherEvent != embeddedEvent) &&
                        (otherEvent.EventType == EventType.Break) &&
                        (otherEvent.StartDateTime < newEnd) &&
                        (otherEvent.EndDateTime > newStart))
                    {
                        hasConflict = true;
                        break;
                    }
                }
            }
            else
            {
                // A job may overlap another job, but not one that already overlaps a third job,
                // with the edited job excluded. Example: jobs A 9-11 and B 10-12 already overlap,
                // so moving job C to 10:30-11:30 overlaps A, which overlaps B, and that is a
                // conflict. Overlapping only a job that overlaps nothing else is allowed. Breaks
                // are ignored here.
                foreach (EmbeddedTimeEvent overlappingJob in parentShift.EmbeddedTimeEvents)
                {
                    if ((overlappingJob != embeddedEvent) &&
                        (overlappingJob.EventType == EventType.Job) &&
                        (overlappingJob.StartDateTime < newEnd) &&
                        (overlappingJob.EndDateTime > newStart))
                    {
                        foreach (EmbeddedTimeEvent otherJob in parentShift.EmbeddedTimeEvents)
                        {
                            if ((otherJob != overlappingJob) && (otherJob != embeddedEvent) &&
                                (otherJob.EventType == EventType.Job) &&
                                (overlappingJob.StartDateTime < otherJob.EndDateTime) &&
                                (overlappingJob.EndDateTime > otherJob.StartDateTime))
                            {
                                hasConflict = true;
                                break;
                            }
                        }
                        if (hasConflict)
                        {
                            break;
                        }
                    }
                }
            }
            return hasConflict;
        }

        /// <summary>
        /// Returns true when every embedded event lies within newStart to newEnd, ends included. A
        /// shift with no embedded events passes.
        /// </summary>
        private bool embeddedsContained(ShiftTimeEvent shiftTimeEvent, DateTime newStart, DateTime newEnd)
        {
            bool contained = true;
            foreach (EmbeddedTimeEvent embEvent in shiftTimeEvent.EmbeddedTimeEvents)
            {
                if (embEvent.StartDateTime < newStart || embEvent.EndDateTime > newEnd)
                {
                    contained = false;
                    break;
                }
            }
            return contained;
        }

        /// <summary>
        /// Steps the visible date back by the unit of the view chosen in the schedule view combo
        /// box, whose index is cast to ScheduleView. Data is reloaded only when calendar changes
        /// are not being ignored; that flag is set while the popup calendar is shown.
        /// </summary>
        private void prevDayStripButton_Click(object sender, EventArgs e)
        {
            ScheduleView barView =
                (ScheduleView)schedViewToolStripComboBox.SelectedIndex;
            m_visibleDateCalendar.SelectionStart =
                barView.PreviousDateTime(m_visibleDateCalendar.SelectionStart);
            
            if (!m_ignoreCalendarValueChanged)
            {
                ProcessDateChange(m_visibleDateCalendar.SelectionStart);
            }
        }

        /// <summary>
        /// Toggles the popup calendar; the button's checked state records whether the popup is
        /// open.
        /// </summary>
        private void calendarButton_Click(object sender, EventArgs e)
        {
            calendarButton.Checked = !calendarButton.Checked;
            if (calendarButton.Checked)
            {
                showCalendar();
            }
            else
            {
                hideCalendar();
            }
        }

        /// <summary>
        /// m_ignoreCalendarValueChanged is raised first, so browsing in the popup does not trigger
        /// loads. The popup is placed at the button's top-right corner in screen coordinates and
        /// sized to the calendar control.
        /// </summary>
        private void showCalendar()
        {
            m_ignoreCalendarValueChanged = true;
            Point loc = calendarButton.GetCurrentParent().PointToScreen(
                new Point(calendarButton.Bounds.Right, calendarButton.Bounds.Top));
            m_calendarForm.Show(this);
            m_calendarForm.Location = loc;
            m_calendarForm.Size = m_visibleDateCalendar.Size;
        }

        /// <summary>
        /// Closing the popup commits its selection.
        /// </summary>
        private void hideCalendar()
        {
            if (m_calendarForm != null)
            {
                m_calendarForm.Hide();
                DateTime newDate = m_visibleDateCalendar.SelectionStart;
                // The selection is moved 100 years away while changes are still ignored, then set
                // back after the flag is cleared. This makes the final assignment a real change of
                // value rather than a reassignment of the same date.
                m_visibleDateCalendar.SelectionStart = m_visibleDateCalendar.SelectionStart.AddYears(100);
                m_ignoreCalendarValueChanged = false;
                m_visibleDateCalendar.SelectionStart = newDate;
                // The reload is then requested explicitly for the selected date.
                ProcessDateChange(m_visibleDateCalendar.SelectionStart);
            }
        }

        /// <summary>
        /// Picking a date first closes the popup if it is open. hideCalendar clears the ignore flag
        /// and loads the selection, after which the check below also passes and e.Start is
        /// processed.
        /// </summary>
        private void calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            if (calendarButton.Checked)
            {
                calendarButton_Click(calendarButton, EventArgs.Empty);
            }
            if (!m_ignoreCalendarValueChanged)
            { 
                ProcessDateChange(e.Start);
            }
        }

        /// <summary>
        /// Loads the schedule data window for newDate, then moves the timebar and totals views to
        /// it. m_ignoreGridViewEvents stays set through the whole load and repositioning and is
        /// cleared on both the success and the failure path.
        /// </summary>
        internal void ProcessDateChange(DateTime newDate)
        {
            DateTime startDate, endDate;
            // The loaded window covers more than the visible date; see DetermineStartEndDate.
            DetermineStartEndDate(newDate, out startDate, out endDate);
            // m_scheduleLoadDialog is shared with ScheduleSpanLoading, which shows it when
            // SchedulingData raises SpanLoading. The using block disposes it after the load.
            using (m_scheduleLoadDialog = new ScheduleLoadPanel(startDate, endDate))
            {
                m_ignoreGridViewEvents = true;
                // These subscriptions last only for this load, and the finally block removes them
                // so repeated loads do not stack handlers. Removing with a new delegate works
                // because delegates with the same target and method compare equal.
                SchedulingData.Instance.SpanLoading += new SpanLoadedEventHandler(ScheduleSpanLoading);
                SchedulingData.Instance.SpanLoadingProgress += new SpanLoadingProgressHandler(m_scheduleLoadDialog.ProgressChanged);
                try
                {
                    SchedulingData.Instance.LoadDateTimeSpans(startDate, endDate);
                }
                catch
                {
                    m_ignoreGridViewEvents = false;
                    throw;
                }
                finally
                {
                    SchedulingData.Instance.SpanLoadingProgress -= new SpanLoadingProgressHandler(m_scheduleLoadDialog.ProgressChanged);
                    SchedulingData.Instance.SpanLoading -= new SpanLoadedEventHandler(ScheduleSpanLoading);
                }
                timebarView.SetNewFirstVisibleDate(newDate);
                totalsView1.StartDateTime = newDate;
                m_ignoreGridViewEvents = false;
                // If the popup is still open, toggling the button hides it through hideCalendar.
                if (calendarButton.Checked)
                {
                    calendarButton_Click(calendarButton, EventArgs.Empty);
                }
                // The label text depends on LastVisibleDateTime, so it is refreshed only after the
                // timebar has moved.
                changeDateLabelText();
            }
        }

        /// <summary>
        /// Loads an explicit range with the same progress panel and handler lifetime as
        /// ProcessDateChange. It does not set m_ignoreGridViewEvents or move the visible date.
        /// Afterwards the timebar is told to update its scrollbar to the latest date.
        /// </summary>
        internal void LoadDatesAndUpdateScrollbar(DateTime startDate, DateTime endDate)
        {
            using (m_scheduleLoadDialog = new ScheduleLoadPanel(startDate, endDate))
            {
                SchedulingData.Instance.SpanLoading += new SpanLoadedEventHandler(ScheduleSpanLoading);
                SchedulingData.Instance.SpanLoadingProgress += new SpanLoadingProgressHandler(m_scheduleLoadDialog.ProgressChanged);
                try
                {
                    SchedulingData.Instance.LoadDateTimeSpans(startDate, endDate);
                }
                finally
                {
                    SchedulingData.Instance.SpanLoadingProgress -= new SpanLoadingProgressHandler(m_scheduleLoadDialog.ProgressChanged);
                    SchedulingData.Instance.SpanLoading -= new SpanLoadedEventHandler(ScheduleSpanLoading);
                }
            }
            timebarView.SetLatestDateOnScrollbar();
        }

        /// <summary>
        /// The window runs from the last day of the month before date to the 4th day of the month
        /// two months later. Any day in March, for example, gives the last day of February through
        /// the 4th of May. AddMonths clamps the day for short months, and only the resulting year
        /// and month are used.
        /// </summary>
        internal void DetermineStartEndDate(DateTime date, out DateTime startDate, out DateTime endDate)
        {
            DateTime firstOfMonth = new DateTime(date.Year, date.Month, 1);
            startDate = firstOfMonth.AddDays(-1);
            DateTime twoMonthsLater = date.AddMonths(2);
            endDate = new DateTime(twoMonthsLater.Year, twoMonthsLater.Month, 4);
        }

        /// <summary>
        /// Handler for SpanLoading. It relies on m_scheduleLoadDialog having been created by the
        /// caller that subscribed it, and Refresh paints the panel at once.
        /// </summary>
        private void ScheduleSpanLoading()
        {
            m_scheduleLoadDialog.Show(this);
            m_scheduleLoadDialog.Refresh();
        }

        /// <summary>
        /// Shows the first visible date, or a range up to the timebar's last visible date when the
        /// two fall on different days. The same text is written to all six calendar labels.
        /// </summary>
        private void changeDateLabelText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(m_visibleDateCalendar.SelectionStart.ToLongDateString());
            if (m_visibleDateCalendar.SelectionStart.Date !=
                timebarView.LastVisibleDateTime.Date)
            {
                sb.Append(" - ");
                sb.Append(timebarView.LastVisibleDateTime.Date.
                    ToLongDateString());
            }
            calendarToolStripLabel.Text = sb.ToString();
            calendarViewToolStripLabel.Text = sb.ToString();
            calendarInsertToolStripLabel.Text = sb.ToString();
            calendarConfigurationToolStripLabel.Text = sb.ToString();
            calendarToolsToolStripLabel.Text = sb.ToString();
            calendarPortalToolStripLabel.Text = sb.ToString();
        }

        /// <summary>
        /// Mirror of prevDayStripButton_Click, stepping forward by the selected view's unit.
        /// </summary>
        private void nextDayToolStripButton_Click(object sender, EventArgs e)
        {
            ScheduleView barView =
                (ScheduleView)schedViewToolStripComboBox.SelectedIndex;
            m_visibleDateCalendar.SelectionStart =
                barView.NextDateTime(m_visibleDateCalendar.SelectionStart);
            
            if (!m_ignoreCalendarValueChanged)
            {
                ProcessDateChange(m_visibleDateCalendar.SelectionStart);
            }
        }

        /// <summary>
        /// Jumps to today's date at midnight, subject to the same ignore check as the step buttons.
        /// </summary>
        private void todayToolStripButton_Click(object sender, EventArgs e)
        {
            m_visibleDateCalendar.SelectionStart = DateTime.Now.Date;
            
            if (!m_ignoreCalendarValueChanged)
            {
                ProcessDateChange(m_visibleDateCalendar.SelectionStart);
            }
        }

        /// <summary>
        /// The select, drop-insert and drag-insert buttons act as one exclusive group, and each
        /// handler acts only when its own button ends up checked. Select mode clears and disables
        /// all three insert combo boxes.
        /// </summary>
        private void selectToolStripButton_Click(object sender, EventArgs e)
        {
            if (selectToolStripButton.Checked)
            {
                timebarView.InsertMode = InsertMode.None;
                dropInsertToolStripButton.Checked = false;
                dragInsertToolStripButton.Checked = false;
                insertComboBox1.SelectedIndex = -1;
                insertComboBox2.SelectedIndex = -1;
                insertComboBox3.SelectedIndex = -1;
                insertComboBox1.Enabled = false;
                insertComboBox2.Enabled = false;
                insertComboBox3.Enabled = false;
            }
        }

        /// <summary>
        /// Drop-insert refills the first combo box from the cached list for its mode. The cached
        /// selection is restored only when e is not null, so a call with null leaves the combo
        /// unselected.
        /// </summary>
        private void dropInsertToolStripButton_Click(object sender, EventArgs e)
        {
            if (dropInsertToolStripButton.Checked)
            {
                timebarView.InsertMode = InsertMode.DropInsert;
                selectToolStripButton.Checked = false;
                dragInsertToolStripButton.Checked = false;
                insertComboBox1.Items.Clear();

                foreach (InsertTypeListItem insertItem in m_comboBox1ItemsLists[InsertMode.DropInsert])
                {
                    insertComboBox1.Items.Add(insertItem);
                }
                insertComboBox1.Enabled = true;
                if (e != null)
                {
                    insertComboBox1.SelectedIndex = m_comboBox1SelectionCache[InsertMode.DropInsert];
                }
            }
        }

        /// <summary>
        /// Drag-insert works the same way. If its list is empty, the combo is left empty and the
        /// timebar falls back to InsertMode.None, even though the button stays checked.
        /// </summary>
        private void dragInsertToolStripButton_Click(object sender, EventArgs e)
        {
            if (dragInsertToolStripButton.Checked)
            {
                timebarView.InsertMode = InsertMode.DragInsert;
                selectToolStripButton.Checked = false;
                dropInsertToolStripButton.Checked = false;
                insertComboBox1.Items.Clear();

                foreach (InsertTypeListItem insertItem in m_comboBox1ItemsLists[InsertMode.DragInsert])
                {
                    insertComboBox1.Items.Add(insertItem);
                }
                if (insertComboBox1.Items.Count > 0)
                {
                    insertComboBox1.Enabled = true;
                    if (e != null)
                    {
                        insertComboBox1.SelectedIndex = m_comboBox1SelectionCache[InsertMode.DragInsert];
                    }
                }
                else
                {
                    timebarView.InsertMode = InsertMode.None;
                }
            }
        }

        /// <summary>
        /// Switches to select mode from any thread. Off the UI thread, the same two steps are
        /// marshalled through Invoke, which blocks until they have run.
        /// </summary>
        private void forceSelectMode()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { selectToolStripButton.Checked = true;
                    selectToolStripButton_Click(this, EventArgs.Empty); }));
                return;
            }
            selectToolStripButton.Checked = true;
            selectToolStripButton_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Nothing happens while the combo is disabled or has no selection, so the resets made in
        /// select mode are ignored. SplitPublishedSchedule needs no further choices and goes
        /// straight to PrepareForInsert. Other types fill the second combo from lists keyed by
        /// insert mode and type and restore its cached selection.
        /// </summary>
        private void insertComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (insertComboBox1.Enabled && insertComboBox1.SelectedIndex != -1)
            {
                InsertType type = ((InsertTypeListItem)
                    insertComboBox1.SelectedItem).InsertType;
                if (type == InsertType.SplitPublishedSchedule)
                {
                    insertComboBox2.Enabled = false;
                    insertComboBox3.Enabled = false;
                    insertComboBox2.SelectedIndex = -1;
                    insertComboBox3.SelectedIndex = -1;
                    insertToolStripLabel2.Text = " ";
                    insertToolStripLabel3.Text = " ";
                    m_insert1ToolTipInfo.Body.Text = Strings.WordEvent;
                    m_insert1ToolTipInfo.Header.Text = Strings.WordEvent;

                    PrepareForInsert();
                }
                else
                {
                    insertComboBox2.Items.Clear();
                    foreach (InsertListItem insertItem in m_comboBox2ItemsLists[timebarView.InsertMode][type])
                    {
                        insertComboBox2.Items.Add(insertItem);
                    }
                    insertComboBox2.Enabled = true;
                    insertComboBox2.SelectedIndex = m_comboBox2SelectionCache[timebarView.InsertMode][type];

                    // Schedule and Event types use both the second and third combo boxes; other
                    // types label only the second.
                    if (type == InsertType.Schedule || type == InsertType.Event)
                    {
                        insertToolStripLabel2.Text = Strings.WordScheduleCapitalized;
                        insertToolStripLabel3.Text = Strings.WordEventName;
                        m_insert2ToolTipInfo.Body.Text = Strings.WordSchedule;
                        m_insert2ToolTipInfo.Header.Text = Strings.WordSchedule;
                        m_insert3ToolTipInfo.Body.Text = Strings.WordEventName;
                        m_insert3ToolTipInfo.Header.Text = Strings.WordEventName;
                    }
                    else
                    {
                        insertToolStripLabel2.Text =
                            Strings.WordEventName;
                        insertToolStripLabel3.Text = " ";
                        m_insert2ToolTipInfo.Body.Text = Strings.WordEventName;
                        m_insert2ToolTipInfo.Header.Text = Strings.WordEventName;
                    }
                }
                // Remembers the chosen index per insert mode, so switching back to that mode
                // restores it.
                m_comboBox1SelectionCache[timebarView.InsertMode] = insertComboBox1.SelectedIndex;
            }
        }
        #endregion
    }
}

/*
 * Grants an agent's time-off request against the in-memory scheduling dataset, either as an
 * undoable preview or as a change sent to the server. GrantTimeoffAlterTimeEvents first moves the
 * calendar and timebar to the request, loads the employee's events around it and finds the events
 * that conflict with the requested window. If any conflicting event is a shadow event, the user is
 * asked to load the schedules those events belong to. When nothing conflicts, it may offer time
 * off on workdays that have no shifts; otherwise it cuts each conflicting available, time-off or
 * shift event around the window and replaces the overlap with time off of the request's type. It
 * then fills the uncovered parts of the window with available events, and finally either accepts
 * the preview locally or sends the server update it opened.
 */
using System;
using System.Security;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Timers;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Client.TimebarView;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.Data;
using jaltaRen.CustomControls;
using Syncfusion.Schedule;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Toolkit;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using ComponentFactory.Krypton.Workspace;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraCharts;
using System.Windows.Threading;
using System.Windows.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Framework.ContactCenterManagement;
using System.Net.Mail;


namespace jaltaRen.CCS.Client
{
    public partial class CCSClientForm : Syncfusion.Windows.Forms.Tools.RibbonForm
    {
        #region Action Methods

        /// <summary>
        /// Applies the request to the TimeEventData tables. isPreview chooses between changes that
        /// are logged as one undo action and accepted at once, and changes collected into a server
        /// update that is begun here and sent at the end. Returns false when the request turns out
        /// to be withdrawn; otherwise it returns success, including when the user declines to load
        /// schedules. It throws when a conflicting event has an unexpected number of child rows or
        /// an unhandled event type.
        /// </summary>
        private bool GrantTimeoffAlterTimeEvents(TimeoftelviLor request, bool isPreview)
        {
            bool success = true;
            // Set whenever a row is added, edited or deleted. In preview mode it decides whether
            // the logged undo action is ended and accepted, or cancelled.
            bool hasChanges = false;


            // Get times from request

            DateTime startDateTime = request.StartDateTime;
            // The requested window. Every overlap test below compares event times with these two
            // values, not with dates.
            DateTime endDateTime = request.EndDateTime;

            // Update agent view
            m_visibleDateCalendar.SelectionStart = startDateTime;
            // The date change is processed here unless m_ignoreCalendarValueChanged is set.
            if (!m_ignoreCalendarValueChanged)
            {
                ProcessDateChange(m_visibleDateCalendar.SelectionStart);
            }
            // Scrolls the timebar to the employee's row and the request's first day, so the edits
            // made below are in view.
            timebarView.CenterOnEmployeeAndSetFirstVisibleDateTime(request.EmployeeID, startDateTime.Date);

            
            // Holds the rows that end up covering part of the window, keyed by start time, so the
            // gap fill at the end can walk them in order. SortedList.Add throws on a duplicate
            // key, so two such rows cannot share a start time.
            SortedList<DateTime, TimeEventData.tblPrimaryTimeEventRow> affecteds = new SortedList<DateTime, TimeEventData.tblPrimaryTimeEventRow>();
            // Loads one extra day on each side, so events that cross midnight at the window's
            // edges are in the dataset before conflicts are looked up. For a request from day D at
            // 22:00 to day D+1 at 06:00, the loaded range is D-1 to D+2.
            SchedulingData.Instance.LoadEmployeeTimeEvents(request.EmployeeID, request.StartDateTime.Date.AddDays(-1), request.EndDateTime.Date.AddDays(1));
            // IDs of the employee's events that overlap the window. They drive both the shadow
            // check just below and the splitting switch further down.
            List<Guid> conflictedTimeEventIDs = WarningVerification.GetTimeEventConflictIDs(startDateTime, endDateTime, request.EmployeeID);
            // If any shadow time events are affected, check to see if the schedules that they belong to are actually in the dataset.  
            // If not, tell the user that all of the schedules, represented by the affected events, will have to be loaded.
            // If the user cancels out, this method should return false.
            List<Guid> scheduleIDs = new List<Guid>();
            // Collects each distinct schedule that a conflicting shadow event belongs to. IDs with
            // no row in tblPrimaryTimeEvent are skipped here.
            foreach (Guid conflictedTimeEventID in conflictedTimeEventIDs)
            {
                TimeEventData.tblPrimaryTimeEventRow primaryRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(conflictedTimeEventID);
                if (primaryRow != null)
                {
                    if (primaryRow.EventType == (byte)EventType.Shadow)
                    {
                        TimeEventData.tblShadowTimeEventRow[] shadowRows = primaryRow.GettblShadowTimeEventRows();
                        // A shadow primary row is expected to have exactly one shadow child, which
                        // holds the schedule ID. Zero children or several children abort the grant
                        // with an exception.
                        if (shadowRows.Length != 1)
                        {
                            throw new Exception("There must be exactly one shadow time event child row associated with this primary time event.");
                        }
                        Guid scheduleID = shadowRows[0].ScheduleID;
                        if (!scheduleIDs.Contains(scheduleID))
                        {
                            scheduleIDs.Add(scheduleID);
                        }
                    }
                }
            }
            if (scheduleIDs.Count > 0)
            {
                // If the user cancels, no row has been changed and no undo action or server update
                // has been opened yet, so the method returns success as is.
                if (MessageBox.Show(Strings.WarningMustLoadSchedules, Strings.CaptionAgentRequests, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Loads all of the gathered schedules in one call, before any time event is
                    // touched.
                    SchedulingData.Instance.LoadSchedules(scheduleIDs.ToArray());
                }
                else
                {
                    return success;
                }
            }


            // From here on, every change is either logged as one undoable user action (preview) or
            // collected into a server update of type TimeEventEdit. Each later return first undoes
            // or cancels the one that was opened.
            if (isPreview)
            {
                // Clears the undo history before logging begins, so the preview's edits form a
                // single logged action.
                UndoManager.Reset();
                UndoManager.StartLoggingUserAction();
            }
            else
            {
                ServerUpdateManager.BeginSendServerUpdate(DataUpdateType.TimeEventEdit);

                // The request is marked approved before the notes prompt is shown and before the
                // withdrawn check below.
                request.RequestState = RequestState.Approved;
                // The prompt is seeded with the current supervisor notes. A different answer
                // replaces them just below; an unchanged answer leaves the field untouched.
                string schedulerNotes = promptForSchedulerNotes(request.SupervisorNotes);

                // Checked after the prompt returns. If the request has been withdrawn, the server
                // update begun above is cancelled and false is returned before any time event
                // changes.
                if (null == request || request.RequestWithdrawn)
                {
                    MessageBox.Show(Strings.WarningRequestWithdrawn, Strings.CaptionTimeoftelviLor);
                    ServerUpdateManager.CancelServerUpdate(false);
                    return false;
                }

                if (schedulerNotes != request.SupervisorNotes)
                {
                    request.SupervisorNotes = schedulerNotes;
                }
            }
            /* dataview that contain all schedule id for requested employee */
            List<Guid> affectedScheduleIDs = new List<Guid>();
            // Gathers every schedule the employee is related to in ConfigurationData. These IDs
            // feed both the weekday flags and the server's shift count.
            foreach (ConfigurationData.tblScheduleEmployeeRelationRow configSchedEmpRelationRow in
                SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(request.EmployeeID).GettblScheduleEmployeeRelationRows())
            {
                affectedScheduleIDs.Add(configSchedEmpRelationRow.ScheduleID);
            }
            // One flag per weekday, indexed like DayOfWeek with Sunday as 0. A flag is true when
            // any of the employee's schedules has business hours on that day.
            bool[] scheduleWeekDays = new bool[7];
            foreach (Guid affectedScheduleID in affectedScheduleIDs)
            {
                // Business-hour rows of one schedule, filtered by a string expression on
                // ScheduleID.
                ConfigurationData.tblScheduleBusinessHoursRow[] rows = ((DataTable)SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours).Select(string.Format("ScheduleID = '{0}'", affectedScheduleID)) as ConfigurationData.tblScheduleBusinessHoursRow[];
                if (rows != null)
                {
                    // Each row's StartOffset and EndOffSet are offsets into the week. Every day
                    // index from the start's day to the end's day is marked, except that an end at
                    // exactly midnight does not mark its own day. For example, 1.08:00 to 1.17:00
                    // marks day 1 only, and 5.22:00 to 7.00:00 marks days 5 and 6.
                    foreach (ConfigurationData.tblScheduleBusinessHoursRow row in rows)
                    {
                        // if row begin day constains row end date time (like end date time 30-12-17  0:00:00 this required row start date time  23-12-17  0:00:00),
                        // then set to false that day.
                        for (int i = row.StartOffset.Days; i <= (row.EndOffSet.Hours == 0 && row.EndOffSet.Minutes == 0 ? row.EndOffSet.Days - 1 : row.EndOffSet.Days); i++)
                        {
                            scheduleWeekDays[i] = true;
                        }
                    }
                }
            }
            // Requested dates that fall on a working weekday but for which the server reports no
            // shifts in any of the employee's schedules. These are the candidates for time off on
            // unscheduled days.
            List<DateTime> summarizedNoMonitorDates = new List<DateTime>();
            // Steps through whole dates from the start's date to the end's date inclusive, so a
            // window that ends in the middle of a day still tests its last date.
            for (DateTime target = request.StartDateTime.Date; target <= request.EndDateTime.Date; target = target.AddDays(1))
            {
                // Because && short-circuits, the server is asked for a shift count only on
                // weekdays marked above.
                if (scheduleWeekDays[(int)target.DayOfWeek] && RemoteDataAccessManager.GetShiftCountForDaysInGivenSchedules(affectedScheduleIDs.ToArray(), target) <= 0)
                {
                    summarizedNoMonitorDates.Add(target);
                }
            }
            // This path is used only when nothing conflicts. When events do conflict, the
            // splitting loop below creates the time off instead.
            if (summarizedNoMonitorDates.Count > 0 && conflictedTimeEventIDs.Count == 0)
            {
                // unscheduledPeriodsDialog and addUnscheduledPeriods are form fields. Once the
                // dialog has been answered with a result other than None, later calls reuse that
                // answer and its spans without showing the dialog again.
                if (unscheduledPeriodsDialog == null || addUnscheduledPeriods == DialogResult.None)
                {
                    unscheduledPeriodsDialog = new TimeOftelviLorOnUnscheduledPeriodDialog(summarizedNoMonitorDates);
                    addUnscheduledPeriods = unscheduledPeriodsDialog.ShowDialog();
                    // Withdrawal is checked again after the dialog closes. A preview is rolled
                    // back through undoRequestPreview(true); otherwise the server update is
                    // cancelled.
                    if (null == request || request.RequestWithdrawn)
                    {
                        MessageBox.Show(Strings.WarningRequestWithdrawn, Strings.CaptionTimeoftelviLor);
                        if (isPreview)
                        {
                            undoRequestPreview(true);
                        }
                        else
                        {
                            ServerUpdateManager.CancelServerUpdate(false);
                        }
                        return false;
                    }
                }
                // Each chosen span becomes a Timeoff event of the request's type, clipped to the
                // request window. It is recorded in affecteds so the gap fill below leaves it
                // uncovered.
                if (addUnscheduledPeriods == DialogResult.OK)
                {
                    foreach (TimeOftelviLorOnUnscheduledPeriodDialog.TimeOffSpan summarizedEventSpan in unscheduledPeriodsDialog.TimeOffSpans)
                    {
                        TimeEventData.tblPrimaryTimeEventRow affected = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                        affected.TimeEventID = Guid.NewGuid();
                        affected.EmployeeID = request.EmployeeID;
                        // Clipping example: a span from 00:00 to 24:00 on a request that starts at
                        // 09:00 gets a start of 09:00; the end is clipped the same way.
                        affected.StartDateTime = (summarizedEventSpan.StartDateTime < request.StartDateTime ? request.StartDateTime : summarizedEventSpan.StartDateTime);
                        affected.EndDateTime = (summarizedEventSpan.EndDateTime > request.EndDateTime ? request.EndDateTime : summarizedEventSpan.EndDateTime);
                        affected.EventType = (byte)EventType.Timeoff;
                        affected.Notes = request.EmployeeNotes;
                        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(affected);
                        affecteds.Add(affected.StartDateTime, affected);
                        // The time-off child row is created from the primary row only after that
                        // row is in its table, using the request's TimeOffTypeID.
                        SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(affected, request.TimeOffTypeID);
                        hasChanges = true;
                    }
                }
            }

            // Each conflicting event is reshaped according to its type. The parts outside the
            // window keep the old type. The part inside becomes time off for Timeoff and Shift
            // events, or is removed for AvailableEvent.
            foreach (Guid conflictedTimeEventID in conflictedTimeEventIDs)
            {
                TimeEventData.tblPrimaryTimeEventRow affected = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(conflictedTimeEventID);
                TimeEventData.tblRecurrenceRow newPrimRow;
                Guid timeOffTypeID;
                DateTime originalStart;
                DateTime originalEnd;
                TimeEventData.tblPrimaryTimeEventRow newPrimaryRow1, newPrimaryRow2, newPrimaryRow3;
                TimeEventData.tblEmbeddedTimeEventRow[] embeddedRows;
                Guid scheduleID;
                Guid shiftTypeID;
                TimeSpan paidBreakSpan;
                TimeEventData.tblShiftTimeEventRow newShiftRow1, newShiftRow2;
                // Every branch below tests the same four overlap cases in the same order: the
                // event covers the whole window, lies inside it, starts before it, or ends after
                // it.
                EventType eventType = (EventType)affected.EventType;
                switch (eventType)
                {
                    case EventType.AvailableEvent:

                        // Example with a window of 10:00–14:00: an available event 08:00–16:00 is
                        // kept whole, 11:00–13:00 is deleted, 08:00–12:00 becomes 08:00–10:00, and
                        // 12:00–16:00 becomes 14:00–16:00.
                        if (affected.StartDateTime <= startDateTime && affected.EndDateTime >= endDateTime)
                        {
                            //do nothing, but save
                            affecteds.Add(affected.StartDateTime, affected);
                        }
                        else if (affected.StartDateTime >= startDateTime && affected.EndDateTime <= endDateTime)
                        {
                            // delete all
                            affected.Delete();
                            hasChanges = true;
                        }
                        else if (affected.StartDateTime < startDateTime)
                        {
                            // chop tail, which recurse
                            affected.BeginEdit();
                            affected.EndDateTime = startDateTime;
                            // A trimmed event that belongs to a recurrence is flagged
                            // RecurrenceExempted, marking it as differing from its recurrence
                            // pattern.
                            if (!affected.IsRecurrenceIDNull())
                            {
                                affected.RecurrenceExempted = true;
                            }
                            affected.EndEdit();
                            affecteds.Add(affected.StartDateTime, affected);
                            hasChanges = true;
                        }
                        else if (affected.EndDateTime > endDateTime)
                        {
                            // chop head and save, which may recurse
                            affected.BeginEdit();
                            affected.StartDateTime = endDateTime;
                            if (!affected.IsRecurrenceIDNull())
                            {
                                affected.RecurrenceExempted = true;
                            }
                            affected.EndEdit();
                            affecteds.Add(affected.StartDateTime, affected);
                            hasChanges = true;
                        }
                        break;
                    case EventType.Timeoff:
                        // The recurrence, the old time-off type and the times are read before
                        // Delete, because the fields of a deleted DataRow can no longer be read.
                        // The remainders outside the window keep the old type and recurrence link;
                        // only the piece inside the window takes the request's type and notes.
                        newPrimRow = affected.IsRecurrenceIDNull() ? null : SchedulingData.Instance.TimeEventData.tblRecurrence.FindByRecurrenceID(affected.RecurrenceID);
                        // Takes the first time-off child row; an existing time-off event is
                        // expected to have one.
                        timeOffTypeID = affected.GettblTimeOffTimeEventRows()[0].TimeOffTypeID;
                        originalStart = affected.StartDateTime;
                        originalEnd = affected.EndDateTime;
                        affected.Delete();
                        hasChanges = true;
                        newPrimaryRow1 = null;
                        newPrimaryRow2 = null;
                        newPrimaryRow3 = null;
                        // Example with a window of 10:00–14:00 and old time off from 08:00 to
                        // 16:00: 08:00–10:00 and 14:00–16:00 keep the old type, and 10:00–14:00
                        // gets the request's type. A leading remainder is made only when the event
                        // starts before the window, and a trailing one only when it ends after it.
                        if (originalStart < startDateTime && originalEnd > endDateTime)
                        {
                            newPrimaryRow1 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow1.TimeEventID = Guid.NewGuid();
                            newPrimaryRow1.EmployeeID = request.EmployeeID;
                            newPrimaryRow1.StartDateTime = originalStart;
                            newPrimaryRow1.EndDateTime = startDateTime;
                            newPrimaryRow1.EventType = (byte)EventType.Timeoff;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow1.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow1.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow1);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow1, timeOffTypeID);
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = startDateTime;
                            newPrimaryRow2.EndDateTime = endDateTime;
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            // Only the piece carrying the request's type goes into affecteds. The
                            // remainders lie outside the window and do not matter for the gap
                            // fill.
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                            newPrimaryRow3 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow3.TimeEventID = Guid.NewGuid();
                            newPrimaryRow3.EmployeeID = request.EmployeeID;
                            newPrimaryRow3.StartDateTime = endDateTime;
                            newPrimaryRow3.EndDateTime = originalEnd;
                            newPrimaryRow3.EventType = (byte)EventType.Timeoff;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow3.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow3.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow3);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow3, timeOffTypeID);
                        }
                        else if (originalStart >= startDateTime && originalEnd <= endDateTime)
                        {
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = originalStart;
                            newPrimaryRow2.EndDateTime = originalEnd;
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                        }
                        else if (originalStart < startDateTime)
                        {
                            newPrimaryRow1 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow1.TimeEventID = Guid.NewGuid();
                            newPrimaryRow1.EmployeeID = request.EmployeeID;
                            newPrimaryRow1.StartDateTime = originalStart;
                            newPrimaryRow1.EndDateTime = startDateTime;
                            newPrimaryRow1.EventType = (byte)EventType.Timeoff;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow1.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow1.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow1);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow1, timeOffTypeID);
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = startDateTime;
                            newPrimaryRow2.EndDateTime = originalEnd;
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                        }
                        else if (originalEnd > endDateTime)
                        {
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = originalStart;
                            newPrimaryRow2.EndDateTime = endDateTime;
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                            newPrimaryRow3 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow3.TimeEventID = Guid.NewGuid();
                            newPrimaryRow3.EmployeeID = request.EmployeeID;
                            newPrimaryRow3.StartDateTime = endDateTime;
                            newPrimaryRow3.EndDateTime = originalEnd;
                            newPrimaryRow3.EventType = (byte)EventType.Timeoff;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow3.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow3.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow3);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow3, timeOffTypeID);
                        }
                        break;
                    case EventType.Shift:
                        // A shift is expected to have exactly one shift child row; more than one
                        // throws here.
                        if (affected.GettblShiftTimeEventRows().Length > 1)
                        {
                            throw new Exception("The primary row has more than one child row.");
                        }
                        TimeEventData.tblShiftTimeEventRow onlyChildShiftRow = affected.GettblShiftTimeEventRows()[0];
                        // The embedded rows, schedule, shift type and times are all captured
                        // before the primary row is deleted, because they are needed to rebuild
                        // the remaining shift pieces afterwards.
                        embeddedRows = onlyChildShiftRow.GettblEmbeddedTimeEventRows();
                        newPrimRow = affected.IsRecurrenceIDNull() ? null : SchedulingData.Instance.TimeEventData.tblRecurrence.FindByRecurrenceID(affected.RecurrenceID);
                        scheduleID = onlyChildShiftRow.ScheduleID;
                        shiftTypeID = onlyChildShiftRow.ShiftTypeID;
                        originalStart = affected.StartDateTime;
                        originalEnd = affected.EndDateTime;
                        // Sums the Duration of embedded Break rows whose break type is found and
                        // has IsPaid false. Break types that are not found add nothing. The sum is
                        // used only when the whole shift lies inside the window.
                        paidBreakSpan = TimeSpan.Zero;
                        foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedRow in embeddedRows)
                        {
                            if (embeddedRow.EventType == (byte)EventType.Break)
                            {
                                ConfigurationData.tblBreakTypeRow breakTypeRow = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(embeddedRow.EventTypeID);
                                if (breakTypeRow != null)
                                {
                                    if (!breakTypeRow.IsPaid)
                                    {
                                        paidBreakSpan += embeddedRow.Duration;
                                    }
                                }
                            }
                        }
                        affected.Delete();
                        hasChanges = true;
                        newShiftRow1 = null;
                        newShiftRow2 = null;
                        // The parts of the shift outside the window stay Shift events, each with a
                        // new shift child on the same loaded schedule and shift type, with 0
                        // passed as the last argument. The part inside the window becomes Timeoff
                        // of the request's type.
                        if (originalStart < startDateTime && originalEnd > endDateTime)
                        {
                            newPrimaryRow1 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow1.TimeEventID = Guid.NewGuid();
                            newPrimaryRow1.EmployeeID = request.EmployeeID;
                            newPrimaryRow1.StartDateTime = originalStart;
                            newPrimaryRow1.EndDateTime = startDateTime;
                            newPrimaryRow1.EventType = (byte)EventType.Shift;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow1.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow1.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow1);
                            // tblLoadedSchedule.FindByScheduleID supplies the parent schedule row
                            // for the new shift child; it relies on that schedule being loaded.
                            newShiftRow1 = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.AddtblShiftTimeEventRow(newPrimaryRow1, SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID), shiftTypeID, (short)0);
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = startDateTime;
                            newPrimaryRow2.EndDateTime = endDateTime;
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                            newPrimaryRow3 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow3.TimeEventID = Guid.NewGuid();
                            newPrimaryRow3.EmployeeID = request.EmployeeID;
                            newPrimaryRow3.StartDateTime = endDateTime;
                            newPrimaryRow3.EndDateTime = originalEnd;
                            newPrimaryRow3.EventType = (byte)EventType.Shift;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow3.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow3.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow3);
                            newShiftRow2 = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.AddtblShiftTimeEventRow(newPrimaryRow3, SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID), shiftTypeID, (short)0);
                        }
                        else if (originalStart >= startDateTime && originalEnd <= endDateTime)
                        {
                            // Example: a shift from 09:00 to 17:00 lying inside the window, with
                            // one 30-minute break whose type has IsPaid false, becomes time off
                            // from 09:00 to 16:30. With no such break, it stays 09:00–17:00.
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = originalStart;
                            newPrimaryRow2.EndDateTime = originalEnd.Subtract(paidBreakSpan);
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                        }
                        else if (originalStart < startDateTime)
                        {
                            newPrimaryRow1 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow1.TimeEventID = Guid.NewGuid();
                            newPrimaryRow1.EmployeeID = request.EmployeeID;
                            newPrimaryRow1.StartDateTime = originalStart;
                            newPrimaryRow1.EndDateTime = startDateTime;
                            newPrimaryRow1.EventType = (byte)EventType.Shift;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow1.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow1.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow1);
                            newShiftRow1 = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.AddtblShiftTimeEventRow(newPrimaryRow1, SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID), shiftTypeID, (short)0);
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = startDateTime;
                            newPrimaryRow2.EndDateTime = originalEnd;
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                        }
                        else if (originalEnd > endDateTime)
                        {
                            newPrimaryRow2 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow2.TimeEventID = Guid.NewGuid();
                            newPrimaryRow2.EmployeeID = request.EmployeeID;
                            newPrimaryRow2.StartDateTime = originalStart;
                            newPrimaryRow2.EndDateTime = endDateTime;
                            newPrimaryRow2.EventType = (byte)EventType.Timeoff;
                            newPrimaryRow2.Notes = request.EmployeeNotes;
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow2);
                            affecteds.Add(newPrimaryRow2.StartDateTime, newPrimaryRow2);
                            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(newPrimaryRow2, request.TimeOffTypeID);
                            newPrimaryRow3 = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                            newPrimaryRow3.TimeEventID = Guid.NewGuid();
                            newPrimaryRow3.EmployeeID = request.EmployeeID;
                            newPrimaryRow3.StartDateTime = endDateTime;
                            newPrimaryRow3.EndDateTime = originalEnd;
                            newPrimaryRow3.EventType = (byte)EventType.Shift;
                            if (newPrimRow != null)
                            {
                                newPrimaryRow3.RecurrenceID = newPrimRow.RecurrenceID;
                                newPrimaryRow3.RecurrenceExempted = true;
                            }
                            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(newPrimaryRow3);
                            newShiftRow2 = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.AddtblShiftTimeEventRow(newPrimaryRow3, SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID), shiftTypeID, (short)0);
                        }
                        // Passes the new leading and trailing shift children to
                        // GrantTimeoffAdjustEmbeddeds, together with the captured embedded rows
                        // and the old start. Either child is null when no piece exists on that
                        // side, and both are null when the shift lay fully inside the window.
                        GrantTimeoffAdjustEmbeddeds(newShiftRow1, newShiftRow2, embeddedRows, originalStart);
                        break;
                    case EventType.Shadow:
                        // Shadow events are used above only to choose which schedules to load. One
                        // that reaches this switch throws.
                        throw new Exception("A Shadow Time Event should not arrive here");
                    default:
                        throw new Exception("Event type does not exist.");
                }
            }


            #region BEGIN SMART TIME OFF ON TIMEOFF PREVIEW CODE ====================================================================================

            // Builds start-to-end gaps of the window that are not covered by rows in affecteds.
            // Each gap becomes an AvailableEvent row below.
            SortedList<DateTime, DateTime> fillDalsalor = new SortedList<DateTime, DateTime>();
            // With nothing recorded, the whole request window is filled.
            if (affecteds.Count == 0)
            {
                fillDalsalor.Add(request.StartDateTime, request.EndDateTime);
            }
            else
            {
                // Walks the rows in start order. Example with a window of 08:00–17:00 and rows
                // 09:00–11:00 and 13:00–15:00: the first row adds 08:00–09:00 and an open tail
                // 11:00–17:00; the second row cuts that tail to 11:00–13:00 and adds 15:00–17:00.
                for (int i = 0; i < affecteds.Count; i++)
                {
                    DateTime key = affecteds.Keys[i];
                    TimeEventData.tblPrimaryTimeEventRow value = affecteds[key];
                    // A row that matches the window exactly ends the walk. Any gaps recorded
                    // before it are kept.
                    if (value.StartDateTime == startDateTime && value.EndDateTime == endDateTime)
                    {
                        break;
                    }
                    DateTime fillUpStart;
                    // A gap before the first row is added only when that row starts after the
                    // window.
                    if (fillDalsalor.Count == 0)
                    {
                        if (value.StartDateTime > startDateTime)
                        {
                            fillDalsalor.Add(request.StartDateTime, value.StartDateTime);
                        }
                    }
                    else
                    {
                        // Each later row shortens the last recorded gap, which ran to the window
                        // end, so that it stops at this row's start. Removing and re-adding is
                        // needed because a SortedList value is replaced under the same key.
                        DateTime oldTail = fillDalsalor.Keys[fillDalsalor.Count - 1];
                        fillDalsalor.RemoveAt(fillDalsalor.Count - 1);
                        fillDalsalor.Add(oldTail, value.StartDateTime);
                    }
                    fillUpStart = value.EndDateTime;
                    if (i < affecteds.Count - 1)
                    {
                        // When the next row starts exactly where this one ends, the two are
                        // treated as one block: the new gap starts at the next row's end, and that
                        // row is skipped. For example, rows 10:00–12:00 and 12:00–13:00 produce a
                        // gap that starts at 13:00.
                        if (value.EndDateTime == affecteds.Keys[i + 1]) // jump seamless pair
                        {
                            fillUpStart = affecteds[value.EndDateTime].EndDateTime;
                            i++;
                        }
                    }
                    // The open tail up to the window end is added only if this row ends before the
                    // window ends. A later row trims it, as shown above.
                    if (value.EndDateTime < request.EndDateTime)
                    {
                        fillDalsalor.Add(fillUpStart, request.EndDateTime);
                    }
                }
            }
            // Each gap becomes an AvailableEvent row carrying the employee's notes. No child row
            // is created for it.
            foreach (DateTime fillUpKey in fillDalsalor.Keys)
            {
                TimeEventData.tblPrimaryTimeEventRow affected = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();
                affected.TimeEventID = Guid.NewGuid();
                affected.EmployeeID = request.EmployeeID;
                affected.StartDateTime = fillUpKey;
                affected.EndDateTime = fillDalsalor[fillUpKey];
                affected.EventType = (byte)EventType.AvailableEvent;
                affected.Notes = request.EmployeeNotes;
                SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(affected);
                hasChanges = true;
            }

            #endregion END SMART TIME OFF ON TIMEOFF PREVIEW CODE ====================================================================================

            if (isPreview)
            {
                // AcceptChanges marks every TimeEventData row unchanged, so the preview edits no
                // longer show as pending changes. The undo and redo buttons are then disabled.
                // With no changes, the logged action is cancelled instead.
                if (hasChanges)
                {
                    UndoManager.EndLoggingUserAction();
                    SchedulingData.Instance.TimeEventData.AcceptChanges();
                    undoToolStripButton.Enabled = false;
                    undoQuickAccessButton.Enabled = false;
                    redoToolStripButton.Enabled = false;
                    redoQuickAccessButton.Enabled = false;
                }
                else
                {
                    UndoManager.CancelLoggingUserAction();
                }
            }
            else
            {
                // Completes the server update that was begun before the notes prompt.
                ServerUpdateManager.SendServerUpdate(false);
            }

            return success;
        }
    }
        #endregion
}

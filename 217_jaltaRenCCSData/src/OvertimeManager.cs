/*
 * Keeps per-shift overtime items in step with the scheduling data by listening to DataTable row
 * events and recomputing overtime for the affected employee, schedule and week. Init subscribes
 * once to SchedulingData's load, mass-change and configuration events. Those handlers detach the
 * table listeners before bulk work and reattach them afterwards, and each reattachment
 * recalculates overtime for every loaded schedule. Row handlers map a changed shift to the
 * schedule week that contains it and call the span recalculation. That recalculation walks the
 * employee's shifts in start-time order with running daily and weekly totals and rebuilds each
 * shift's OvertimeItemList from the employee's overtime types. Subscribers to
 * OvertimeChangedForTimeEvent are told which time event's overtime was rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data.BusinessObjects;
using Aspose.Recurrence;

namespace jaltaRen.CCS.Data
{
    //A static class that easily manages the logic behind creating and removing OvertimeRecords
    public static class OvertimeManager
    {
        /// <summary>
        /// Guards Init so the SchedulingData subscriptions are made only once; nothing here ever
        /// sets it back to false.
        /// </summary>
        static bool m_isInit = false;
        /// <summary>
        /// Raised with a shift's TimeEventID after its OvertimeItemList has been cleared or
        /// rebuilt.
        /// </summary>
        public static event OvertimeChangedForTimeEventHandler OvertimeChangedForTimeEvent;
        //Only a few classes need call Init. This will cause the overtime of the entire data set to be recalculated.

        private static void OnOvertimeChangedForTimeEvent(Guid timeEventID)
        {
            // The delegate is null when nobody has subscribed, and invoking it then would throw a
            // NullReferenceException.
            if (OvertimeChangedForTimeEvent != null)
            {
                OvertimeChangedForTimeEvent(timeEventID);
            }
        }
        /// <summary>
        /// Subscribes to the load, mass-change and configuration events, then attaches the table
        /// listeners, which also runs a full recalculation; later calls do nothing.
        /// </summary>
        public static void Init()
        {
            if (!m_isInit)
            {
                m_isInit = true;
                SchedulingData.Instance.SchedulesLoading += new SchedulesLoadedEventHandler(SchedulingData_SchedulesLoading);
                SchedulingData.Instance.SchedulesLoaded += new SchedulesLoadedEventHandler(SchedulingData_SchedulesLoaded);
                SchedulingData.Instance.SpanLoading += new SpanLoadedEventHandler(SchedulingData_SpanLoading);
                SchedulingData.Instance.SpanLoaded += new SpanLoadedEventHandler(SchedulingData_SpanLoaded);
                SchedulingData.Instance.TimeEventMassChangesStarting += new TimeEventMassChangesEventHandler(SchedulingData_TimeEventMassChangesStarting);
                SchedulingData.Instance.TimeEventMassChangesCompleted += new TimeEventMassChangesEventHandler(SchedulingData_TimeEventMassChangesCompleted);
                SchedulingData.Instance.ConfigurationChanging += new EventHandler(Instance_ConfigurationChanging);
                SchedulingData.Instance.ConfigurationChanged += new EventHandler(Instance_ConfigurationChanged);


                addListeners();
            
            }
        }



        /// <summary>
        /// A schedule load brings in many rows at once, so the listeners are detached and no
        /// recalculation runs per row; SchedulesLoaded reattaches them and does one full pass.
        /// </summary>
        private static void SchedulingData_SchedulesLoading(
            Guid[] loadedSchedules)
        {
            removeListeners();
        }
        private static void SchedulingData_SchedulesLoaded(
            Guid[] loadedSchedules)
        {
            addListeners();
        }
        /// <summary>
        /// Span loads are bracketed the same way as schedule loads, with detach before and reattach
        /// plus full recalculation after.
        /// </summary>
        private static void SchedulingData_SpanLoading()
        {
            removeListeners();
        }
        private static void SchedulingData_SpanLoaded()
        {
            addListeners();
        }
        /// <summary>
        /// Detaches the span handlers as well, so a span load during the mass change cannot call
        /// addListeners and reattach the row listeners before the change completes.
        /// </summary>
        private static void SchedulingData_TimeEventMassChangesStarting()
        {
            SchedulingData.Instance.SpanLoading -=
                new SpanLoadedEventHandler(SchedulingData_SpanLoading);
            SchedulingData.Instance.SpanLoaded -=
                new SpanLoadedEventHandler(SchedulingData_SpanLoaded);
            removeListeners();

        }
        /// <summary>
        /// Restores the span handlers and row listeners; the full recalculation in addListeners
        /// covers every row changed while they were detached.
        /// </summary>
        private static void SchedulingData_TimeEventMassChangesCompleted()
        {
            SchedulingData.Instance.SpanLoading +=
                new SpanLoadedEventHandler(SchedulingData_SpanLoading);
            SchedulingData.Instance.SpanLoaded +=
                new SpanLoadedEventHandler(SchedulingData_SpanLoaded);
            addListeners();
        }
        /// <summary>
        /// Configuration edits are bracketed the same way, so a configuration change ends with one
        /// full recalculation instead of one per changed row.
        /// </summary>
        private static void Instance_ConfigurationChanging(object sender, EventArgs e)
        {
            removeListeners();
        }
        private static void Instance_ConfigurationChanged(object sender, EventArgs e)
        {
            addListeners();
        }

        /// <summary>
        /// Undoes addListeners. Calls must stay paired: removing a handler that is not attached
        /// does nothing, but each unpaired addListeners adds another subscription, so every row
        /// event would then run the handler more than once.
        /// </summary>
        private static void removeListeners()
        {
            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.RowChanged -=
                new DataRowChangeEventHandler(tblPrimaryTimeEvent_RowChanged);
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowChanged -=
                new DataRowChangeEventHandler(tblShiftTimeEvent_RowChanged);
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowDeleted -=
                new DataRowChangeEventHandler(tblShiftTimeEvent_RowDeleted);
            SchedulingData.Instance.ConfigurationData.tblOvertimeType.RowChanged -=
                new DataRowChangeEventHandler(tblOvertimeType_RowChanged);
            // RowDeleted on overtime types is routed to the same handler as RowChanged, which acts
            // on the Delete action.
            SchedulingData.Instance.ConfigurationData.tblOvertimeType.RowDeleted -=
                new DataRowChangeEventHandler(tblOvertimeType_RowChanged);

        }
        /// <summary>
        /// Attaches the row listeners and then recomputes everything, because changes made while
        /// they were detached raised no handled events.
        /// </summary>
        private static void addListeners()
        {
            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.RowChanged +=
                new DataRowChangeEventHandler(tblPrimaryTimeEvent_RowChanged);
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowChanged +=
                new DataRowChangeEventHandler(tblShiftTimeEvent_RowChanged);
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.RowDeleted +=
                new DataRowChangeEventHandler(tblShiftTimeEvent_RowDeleted);
            SchedulingData.Instance.ConfigurationData.tblOvertimeType.RowChanged +=
                new DataRowChangeEventHandler(tblOvertimeType_RowChanged);
            SchedulingData.Instance.ConfigurationData.tblOvertimeType.RowDeleted +=
                new DataRowChangeEventHandler(tblOvertimeType_RowChanged);

            recalculateAllOvertime();

        }

        /// <summary>
        /// Handles edits to a primary time event. Only Change actions on shift events get here; new
        /// shifts are handled through the shift table's RowChanged instead.
        /// </summary>
        private static void tblPrimaryTimeEvent_RowChanged(
            object sender, DataRowChangeEventArgs e)
        {
            TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow =
                e.Row as TimeEventData.tblPrimaryTimeEventRow;
            
            if ((e.Action == DataRowAction.Change) 
                && (primaryTimeEventRow.EventType == (byte)EventType.Shift))
            {
                // Assumes a matching shift row and schedule row exist; a missing one leaves the
                // variable null and the next dereference throws.
                TimeEventData.tblShiftTimeEventRow shiftTimeEventRow =
                    SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.FindByTimeEventID(primaryTimeEventRow.TimeEventID);

                ConfigurationData.tblScheduleRow scheduleRow =
                    SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(shiftTimeEventRow.ScheduleID);

                // Steps back a day at a time until the weekday number (Sunday 0 to Saturday 6)
                // equals the schedule's first day. Example: a Wednesday shift with
                // FirstDayOfScheduleWeek 1 goes back two days to Monday, and the span runs from
                // Monday midnight to the next Monday midnight.
                DateTime startDate = primaryTimeEventRow.StartDateTime.Date;

                while (((int)startDate.DayOfWeek) != scheduleRow.FirstDayOfScheduleWeek)
                    startDate = startDate.AddDays(-1);


                recalculateAllOvertimeForEmployeeForScheduleSpan(
                    primaryTimeEventRow.EmployeeID, shiftTimeEventRow.ScheduleID,
                    startDate, startDate.AddDays(7));

                // Rows added and not yet accepted have no Original version, and reading one would
                // throw, so the old week is only considered when that version exists.
                if (primaryTimeEventRow.HasVersion(DataRowVersion.Original))
                {
                    DateTime origStartDateTime = (DateTime)
                        primaryTimeEventRow[
                        ((TimeEventData.tblPrimaryTimeEventDataTable)primaryTimeEventRow.Table).StartDateTimeColumn,
                        DataRowVersion.Original];
                    Guid origEmployeeID = (Guid)
                        primaryTimeEventRow[
                        ((TimeEventData.tblPrimaryTimeEventDataTable)primaryTimeEventRow.Table).EmployeeIDColumn,
                        DataRowVersion.Original];

                    // When the shift moved in time or to another employee, the week it left also
                    // needs recalculating, so that overtime there no longer counts this shift.
                    if (primaryTimeEventRow.StartDateTime != origStartDateTime
                        || primaryTimeEventRow.EmployeeID != origEmployeeID)
                    //if either of these two properties have changed,
                    //we need to also recalculate based on these
                    {
                        origStartDateTime = origStartDateTime.Date;
                        while (((int)origStartDateTime.DayOfWeek) != scheduleRow.FirstDayOfScheduleWeek)
                            origStartDateTime = origStartDateTime.AddDays(-1);

                        // A move within the same week for the same employee is already covered by
                        // the call above, so it is not recalculated twice.
                        if (startDate != origStartDateTime
                            || primaryTimeEventRow.EmployeeID != origEmployeeID)
                        {
                            // Pairs the shift's current ScheduleID with the original employee and
                            // week.
                            recalculateAllOvertimeForEmployeeForScheduleSpan(
                                origEmployeeID, shiftTimeEventRow.ScheduleID,
                                origStartDateTime, origStartDateTime.AddDays(7));
                        }
                    }

                }

            }
        }

        private static void tblShiftTimeEvent_RowChanged(
            object sender, DataRowChangeEventArgs e)
        {
            // Only newly added shift rows are handled here; edits to a shift arrive through the
            // primary table.
            if (e.Action == DataRowAction.Add)
            {

                TimeEventData.tblShiftTimeEventRow shiftTimeEventRow =
                    e.Row as TimeEventData.tblShiftTimeEventRow;

                // Expects the primary row with this TimeEventID to be in tblPrimaryTimeEvent
                // already, so a primary row has to be added before its shift row.
                TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow =
                    SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(
                    shiftTimeEventRow.TimeEventID);
            
                ConfigurationData.tblScheduleRow scheduleRow =
                    SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(shiftTimeEventRow.ScheduleID);

                DateTime startDate = primaryTimeEventRow.StartDateTime.Date;

                while (((int)startDate.DayOfWeek) != scheduleRow.FirstDayOfScheduleWeek)
                    startDate = startDate.AddDays(-1);


                recalculateAllOvertimeForEmployeeForScheduleSpan(
                    primaryTimeEventRow.EmployeeID, shiftTimeEventRow.ScheduleID,
                    startDate, startDate.AddDays(7));
            
            }
        }
        private static void tblShiftTimeEvent_RowDeleted(
            object sender, DataRowChangeEventArgs e)
        {
            // A deleted row that is still attached keeps only its Original version, and its
            // current values cannot be read. TimeEventID, ScheduleID and the primary row's start
            // and employee are therefore all read as Original.
            if (e.Action == DataRowAction.Delete)
            {
                TimeEventData.tblShiftTimeEventRow shiftTimeEventRow =
                     e.Row as TimeEventData.tblShiftTimeEventRow;

                // A detached row has no Original values to read, so it is skipped.
                if (shiftTimeEventRow.RowState != DataRowState.Detached)
                {

                    Guid orginalPrimaryTimeEventID =
                        (Guid)shiftTimeEventRow["TimeEventID", DataRowVersion.Original];
                    TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow =
                        SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.FindByTimeEventID(orginalPrimaryTimeEventID);

                    
                    Guid scheduleID =
                        (Guid)shiftTimeEventRow[
                        ((TimeEventData.tblShiftTimeEventDataTable)shiftTimeEventRow.Table).ScheduleIDColumn,
                        DataRowVersion.Original];

                  
                    ConfigurationData.tblScheduleRow scheduleRow =
                             SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);

                    // If the schedule row cannot be found there is no week start to compute, and
                    // nothing is recalculated.
                    if (scheduleRow != null)
                    {

                        DateTime startDate = (DateTime)
                            primaryTimeEventRow[
                            ((TimeEventData.tblPrimaryTimeEventDataTable)primaryTimeEventRow.Table).StartDateTimeColumn,
                            DataRowVersion.Original];
                        startDate = startDate.Date;

                        while (((int)startDate.DayOfWeek) != scheduleRow.FirstDayOfScheduleWeek)
                            startDate = startDate.AddDays(-1);


                        recalculateAllOvertimeForEmployeeForScheduleSpan(
                            (Guid)
                            primaryTimeEventRow
                            [((TimeEventData.tblPrimaryTimeEventDataTable)
                            primaryTimeEventRow.Table).EmployeeIDColumn,
                            DataRowVersion.Original], scheduleID,
                            startDate, startDate.AddDays(7));
                    }
                }

            }
        }

        /// <summary>
        /// An edited or deleted overtime type may affect every employee that uses it, so all
        /// overtime is rebuilt; added types are not handled here.
        /// </summary>
        private static void tblOvertimeType_RowChanged(
            object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Delete)
            {
                recalculateAllOvertime();
            }
        
        }

        /// <summary>
        /// Rebuilds overtime for every employee related to each loaded schedule, over the whole
        /// DateTime range so that every loaded shift is included.
        /// </summary>
        private static void recalculateAllOvertime()
        {
            foreach (
                TimeEventData.tblLoadedScheduleRow scheduleRow in
                SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
            {
                // The filter matches the relation rows whose ScheduleID equals this loaded
                // schedule's GUID.
                foreach (
                    ConfigurationData.tblScheduleEmployeeRelationRow scheduleEmployeeRelationRow in
                    (ConfigurationData.tblScheduleEmployeeRelationRow[])
                    SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.Select(
                    "ScheduleID = '" + scheduleRow.ScheduleID + "'"))
                {
                    recalculateAllOvertimeForEmployeeForScheduleSpan(
                        scheduleEmployeeRelationRow.EmployeeID,
                        scheduleEmployeeRelationRow.ScheduleID,
                        DateTime.MinValue, DateTime.MaxValue);
                }
            }
        }

        /// <summary>
        /// Rebuilds overtime for one employee's shifts in one schedule whose start lies between
        /// startDateTime and endDateTime, both ends inclusive. The running daily and weekly totals
        /// start at zero, so every call here passes either a whole schedule week or the full range,
        /// which keeps totals from being cut off mid-week.
        /// </summary>
        private static void recalculateAllOvertimeForEmployeeForScheduleSpan(Guid employeeID,
            Guid scheduleID, DateTime startDateTime, DateTime endDateTime)
        {
            //Get the overtime types
            ConfigurationData.tblEmployeeOvertimeTypeRelationRow[]
                employeeOvertimeTypeRelationRows =
                (ConfigurationData.tblEmployeeOvertimeTypeRelationRow[])
                SchedulingData.Instance.ConfigurationData.tblEmployeeOvertimeTypeRelation
                .Select("EmployeeID ='" + employeeID + "'");

            //No need to continue on if the user doesn't
            //have any overtime types associated with him.
            if (employeeOvertimeTypeRelationRows.Length == 0)
            {
                // With no overtime types, matching shifts only have their lists emptied, and the
                // event is raised just for shifts that actually had items.
                foreach (PrimaryTimeEvent timeEvent in
                    SchedulingData.Instance.PrimaryTimeEventList)
                {
                    if (timeEvent.EventType == EventType.Shift
                        && timeEvent.ScheduleID == scheduleID
                        && timeEvent.EmployeeID == employeeID
                        && timeEvent.StartDateTime >= startDateTime
                        && timeEvent.StartDateTime <= endDateTime)
                    {
                        // Events whose type is Shift are expected to be ShiftTimeEvent instances.
                        ShiftTimeEvent shiftTimeEvent =
                            timeEvent as ShiftTimeEvent;

                        if (shiftTimeEvent.OvertimeItemList.Count > 0)
                        {
                            shiftTimeEvent.OvertimeItemList.Clear();
                            OnOvertimeChangedForTimeEvent(shiftTimeEvent.TimeEventID);
                        }
                    }
                }
                return;
            }
           
            //Load the shift time events for this employee in sorted order by
            //start time.
            SortedList<DateTime, ShiftTimeEvent> shiftTimeEvents = new SortedList<DateTime, ShiftTimeEvent>();

            // The SortedList orders shifts by start time, and the running day and week totals
            // below rely on that order. A second shift with the same start time as one already
            // added is skipped, and its overtime is left as it was.
            foreach (PrimaryTimeEvent primaryTimeEvent in
                SchedulingData.Instance.PrimaryTimeEventList)
            {
                if (!shiftTimeEvents.ContainsKey(primaryTimeEvent.StartDateTime) //I don't think this will happen, but lets be safe
                    && primaryTimeEvent.EventType == EventType.Shift
                    && primaryTimeEvent.ScheduleID == scheduleID
                    && primaryTimeEvent.EmployeeID == employeeID
                    && primaryTimeEvent.StartDateTime >= startDateTime
                    && primaryTimeEvent.StartDateTime <= endDateTime)
                {
                    shiftTimeEvents.Add(primaryTimeEvent.StartDateTime,
                        primaryTimeEvent as ShiftTimeEvent);
                }
            }


            //No need to continue on if we don't have any shift time events
            if (shiftTimeEvents.Count == 0)
                return;


            // Assumes the schedule row exists; its FirstDayOfScheduleWeek sets where each week
            // begins.
            ConfigurationData.tblScheduleRow
                scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);

            //we need the beginning of the first week
            DateTime secondElapsedDayTime = shiftTimeEvents.Values[0].StartDateTime; //no secondElapsedDay yet, so use day
            // secondElapsedDayTime holds the calendar date the daily total belongs to, starting at
            // the first shift's date.
            secondElapsedDayTime = secondElapsedDayTime.Date;

            TimeSpan totalTimeWorked = TimeSpan.Zero;
            //Find when the first week consisting of this timeEvent starts
            DateTime firstDayOfWeekTime = shiftTimeEvents.Values[0].StartDateTime; //no firstDayOfWeekDay yet, so use day
            firstDayOfWeekTime = firstDayOfWeekTime.Date;
            // Aligns the first week to the schedule's first weekday, as the row handlers do, so
            // the weekly totals line up with the spans they request.
            while (((int)firstDayOfWeekTime.DayOfWeek) != scheduleRow.FirstDayOfScheduleWeek)
                firstDayOfWeekTime = firstDayOfWeekTime.AddDays(-1);
            
            //Find when this week ends
            DateTime seventhDayOfWeekTime = firstDayOfWeekTime.AddDays(7);

            TimeSpan totalTimeWorkedThisWeek = TimeSpan.Zero;

            //Iterate through each time event solving for overtime
            for (int i = 0; i < shiftTimeEvents.Count; i++)
            {
                // Existing items are cleared before rebuilding, so each pass replaces the list
                // rather than appending to it.
                ShiftTimeEvent shiftTimeEvent = shiftTimeEvents.Values[i];

                //We need to empty this timeEvents overtimeItemList to start fresh
                shiftTimeEvent.OvertimeItemList.Clear();

                // Shifts arrive in start order, so a date change means the previous day is
                // finished and the daily total restarts. A shift counts toward the day it starts
                // on, even if it runs past midnight.
                if (secondElapsedDayTime != shiftTimeEvent.StartDateTime.Date)
                {
                    //Since this is a new day, that means the total time we have
                    //will be replaced with a new day.
                    secondElapsedDayTime = shiftTimeEvent.StartDateTime.Date;
                    totalTimeWorked = TimeSpan.Zero;
                }

                //If we happen to span multiple weeks, we need to increment by one week
                while (shiftTimeEvent.StartDateTime.Date >= seventhDayOfWeekTime)
                {
                    // The loop advances the week window as many times as needed, so a gap of
                    // several weeks between shifts still lands in the right week with a zeroed
                    // weekly total.
                    firstDayOfWeekTime = firstDayOfWeekTime.AddDays(7);
                    seventhDayOfWeekTime = seventhDayOfWeekTime.AddDays(7);

                    totalTimeWorkedThisWeek = TimeSpan.Zero;
                }

                //Add the paid time to the elapsed time
                totalTimeWorked += shiftTimeEvent.PaidDuration;

                //Add the paid time to the elapsed time
                totalTimeWorkedThisWeek += shiftTimeEvent.PaidDuration;

                // Both totals already include this shift's PaidDuration. Each of the employee's
                // overtime types is checked in turn and may add its own item, so one shift can
                // carry several items.
                for (int j = 0; j < employeeOvertimeTypeRelationRows.Length; j++)
                {
                    //Load the Overtime Type
                    ConfigurationData.tblOvertimeTypeRow overtimeTypeRow =
                        SchedulingData.Instance.ConfigurationData.tblOvertimeType
                        .FindByOvertimeTypeID(employeeOvertimeTypeRelationRows[j].OvertimeTypeID);

                    // Color.Empty is always overwritten by one of the two branches below.
                    Color overtimeColor = Color.Empty;

                    //Find out what our default color is if the overtime type
                    //hasn't set its own
                    if (overtimeTypeRow.IsColorNull())
                    {
                        // Types without their own color use the ARGB integer stored as text in the
                        // preference row with ID 26; Int32.Parse throws if that text is not a
                        // number.
                        overtimeColor = Color.FromArgb(
                            Int32.Parse(
                            SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID(26).Value));
                    }
                    else
                    {
                        overtimeColor =
                            Color.FromArgb(overtimeTypeRow.Color);
                    }

                    // A type's triggers are checked in a fixed order (time worked, day of week,
                    // day of year, holiday), and only the first one that is set applies.
                    if (!overtimeTypeRow.IsIsTimeWorkedTriggeredNull()
                        && overtimeTypeRow.IsTimeWorkedTriggered)
                    {
                        //There only makes sense to display one type of time-worked
                        //overtime, because a weekly qualifier would automatically
                        //satisfy a daily qualifier (i.e. 8 hours in day vs 40 hours in week)
                        
                        //For simplicity, we will have daily take precedence over weekly
                        //if both were checked
                        bool hasAddedDailyOvertime = false;

                        // Daily overtime starts where the day's total crossed the threshold,
                        // counted back from the shift end, and never before the shift start.
                        // Example: threshold 8h, 6h worked earlier that day, and a 9:00–13:00
                        // shift paid 4h give a total of 10h, so the item starts at 13:00 + 8h −
                        // 10h = 11:00. With 9h already worked, 13:00 + 8h − 13h = 8:00 is before
                        // 9:00 and is clamped to 9:00, so the whole shift is overtime.
                        if (!overtimeTypeRow.IsDailyTimeWorkedNull()
                                && totalTimeWorked > overtimeTypeRow.DailyTimeWorked)
                        {
                            //Add the new overtime item at the end of the overtime
                            shiftTimeEvent.OvertimeItemList.Add(
                                    new OvertimeItem(
                                        (shiftTimeEvent.EndDateTime
                                        + overtimeTypeRow.DailyTimeWorked
                                        - totalTimeWorked)>shiftTimeEvent.StartDateTime?
                                        (shiftTimeEvent.EndDateTime
                                        + overtimeTypeRow.DailyTimeWorked
                                        - totalTimeWorked):shiftTimeEvent.StartDateTime,
                                        overtimeColor, overtimeTypeRow.RateMultiplier));
                            hasAddedDailyOvertime = true;
                        }

                        // Weekly overtime uses the same formula with the weekly total and
                        // threshold. It is skipped when this type already added daily overtime to
                        // the shift.
                        if (!overtimeTypeRow.IsWeeklyTimeWorkedNull()
                            && totalTimeWorkedThisWeek > overtimeTypeRow.WeeklyTimeWorked
                            && !hasAddedDailyOvertime)
                        {
                            //Add the new overtime item at the end of the overtime
                            shiftTimeEvent.OvertimeItemList.Add(
                                new OvertimeItem(
                                    (shiftTimeEvent.EndDateTime
                                    + overtimeTypeRow.WeeklyTimeWorked
                                    - totalTimeWorkedThisWeek) > shiftTimeEvent.StartDateTime?
                                    (shiftTimeEvent.EndDateTime
                                    + overtimeTypeRow.WeeklyTimeWorked
                                    - totalTimeWorkedThisWeek):shiftTimeEvent.StartDateTime,
                                    overtimeColor, overtimeTypeRow.RateMultiplier));
                        }
                    }
                    else
                    {
                        if (!overtimeTypeRow.IsIsDayOfWeekTriggeredNull()
                            && overtimeTypeRow.IsDayOfWeekTriggered)
                        {
                            // Day-of-week types mark the whole shift as overtime, with an item
                            // starting at the shift start, when the flag for its starting weekday
                            // is set; a null flag counts as not set.
                            switch (shiftTimeEvent.StartDateTime.DayOfWeek)
                            {
                                case DayOfWeek.Monday:
                                    if (!overtimeTypeRow.IsMondayNull()
                                        && overtimeTypeRow.Monday)
                                    {
                                        shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                    }
                                    break;
                                case DayOfWeek.Tuesday:
                                    if (!overtimeTypeRow.IsTuesdayNull()
                                        && overtimeTypeRow.Tuesday)
                                    {
                                        shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                    }
                                    break;
                                case DayOfWeek.Wednesday:
                                    if (!overtimeTypeRow.IsWednesdayNull()
                                        && overtimeTypeRow.Wednesday)
                                    {
                                        shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                    }
                                    break;
                                case DayOfWeek.Thursday:
                                    if (!overtimeTypeRow.IsThursdayNull()
                                        && overtimeTypeRow.Thursday)
                                    {
                                        shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                    }
                                    break;
                                case DayOfWeek.Friday:
                                    if (!overtimeTypeRow.IsFridayNull()
                                        && overtimeTypeRow.Friday)
                                    {
                                        shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                    }
                                    break;
                                case DayOfWeek.Saturday:
                                    if (!overtimeTypeRow.IsSaturdayNull()
                                        && overtimeTypeRow.Saturday)
                                    {

                                        shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                    }
                                    break;
                                case DayOfWeek.Sunday:
                                    if (!overtimeTypeRow.IsSundayNull()
                                        && overtimeTypeRow.Sunday)
                                    {
                                        shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (!overtimeTypeRow.IsIsDayOfYearTriggeredNull()
                            && overtimeTypeRow.IsDayOfYearTriggered)
                        {
                            // Day-of-year types match only the exact calendar date, year included,
                            // of the shift start.
                            if (shiftTimeEvent.StartDateTime.Date.Equals(
                                    overtimeTypeRow.DayOfYear.Date))
                            {
                                //Then we've got overtime on our hands - yee-ha
                                //Add the new overtime item at the end of the overtime
                                shiftTimeEvent.OvertimeItemList.Add(
                                    new OvertimeItem(shiftTimeEvent.StartDateTime,
                                        overtimeColor, overtimeTypeRow.RateMultiplier));
                            }
                        }
                        else if (!overtimeTypeRow.IsIsHolidayTriggeredNull() 
                            && overtimeTypeRow.IsHolidayTriggered
                            && !overtimeTypeRow.IsHolidayIDNull())
                        {
                            ConfigurationData.tblHolidayRow
                                holidayRow = SchedulingData.Instance.ConfigurationData.
                                tblHoliday.FindByHolidayID(overtimeTypeRow.HolidayID);


                            // A holiday row that is missing or disabled adds no overtime.
                            if (holidayRow != null && holidayRow.Enabled)
                            {

                                DateArray occurancesBetweenDates = new DateArray();

                                RecurrenceBase recurrenceBase =
                                    RecurrenceManager.CreateRecurrenceObjectFromHolidayRow(holidayRow);
                                // Generating occurrences over a one-day range, from the shift's
                                // date to itself, tests whether the holiday falls on that day; any
                                // occurrence marks the whole shift.
                                recurrenceBase.GenerateOccurrences(
                                    shiftTimeEvent.StartDateTime.Date,
                                    shiftTimeEvent.StartDateTime.Date,
                                    occurancesBetweenDates);

                                if (occurancesBetweenDates.Count > 0)
                                {
                                    shiftTimeEvent.OvertimeItemList.Add(
                                            new OvertimeItem(shiftTimeEvent.StartDateTime,
                                                overtimeColor, overtimeTypeRow.RateMultiplier));
                                }

                            }

                        }
                    }


                }
                // Raised for every shift processed here, whether or not its items changed.
                OnOvertimeChangedForTimeEvent(shiftTimeEvent.TimeEventID);
            }
        }

    }
}

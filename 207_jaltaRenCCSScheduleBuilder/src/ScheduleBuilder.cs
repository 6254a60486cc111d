/*
 * Builds an employee schedule for one date span in four stages: existing time events become a grid
 * of cells, one per employee and interval; a tabu optimization runs over that grid on a background
 * thread; every event touched by a change is flagged whole; and the changed cells are written back
 * as new dataset rows. BuildSchedule stores the requirements and callbacks in static fields and
 * starts the worker, and every other method reads those same fields. A single build can therefore
 * run at a time. An auto-reset event gates entry, and it is set again when a build finishes or is
 * cancelled. Each interval is m_boundedSnapToGrid minutes long, counted from the requirements'
 * StartDate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.ScheduleBuilder
{
    /// <summary>
    /// Every member is static, so the worker thread and the UI thread share one build's state
    /// through these fields, and cleanStaticMembers must run before another build can start.
    /// </summary>
    public class ScheduleBuilder
    {
        // The primary time events known to the builder, indexed by their position in the list.
        private static List<PrimaryTimeEventInfo> m_primaryTimeEventInfoList;

        // The possible schedule states for the employees.  Indexed [EmployeeIndex, Interval]
        private static EmployeeSchedule[,] m_employeeScheduleMatrix;

        // The set of rules for this build cycle.
        private static ScheduleBuilderRequirements m_scheduleBuilderRequirements;

        // A list of the primary time events that are intruding in the scheduling span.
        private static Dictionary<Int32, Int32> m_intrudingTimeEventsInSchedulingSpans;

        // The daily work hours for all the employees.
        private static Int32[,] m_employeeDailyWorkHours;

        // The weekly work hours for all the employees.
        private static Int32[,] m_employeeWeeklyWorkHours;

        // The yearly work hours for all the employees.
        private static Int32[,] m_employeeYearlyWorkHours;

        // The snapping interval, in minutes, for computing employee availability
        private static int m_boundedSnapToGrid = 15;

        // Flags scheduler as available
        private static AutoResetEvent m_scheduleBuilderCompletedFlag = new AutoResetEvent(true);

        // The handler to call with the progress of the build.
        private static ScheduleBuildProgressHandler m_scheduleBuildProgress;

        // The event handler to call when the schedule build is complete.
        private static EventHandler<EventArgs> m_scheduleBuildCompleted;

        // The invocation target for the schedule build progress and schedule build completed callbacks.
        private static Control m_invocationTarget;

        // Once the optimization is done, the actual schedule data is rebuilt on the main UI thread.
        // From that point on the build cannot be interrupted, because the Thread.Abort would bang on the main UI thread.
        // This boolean determines whether or not a build can still be interrupted.
        private static bool m_canInterruptBuild = true;

        // The thread that actually builds the schedule.
        private static Thread m_builderThread;

        // The report file generated to show what the user should expect to see.
        private static ScheduleBuilderReport m_scheduleBuilderReport;

        /// <summary>
        /// Turns the stored General_SnapToGrid preference into an interval length in minutes. The
        /// preference value is parsed as an integer and cast to SnapToGrid. Any value outside the
        /// four known members falls back to 15. A value that does not parse as an integer makes
        /// Int32.Parse throw, and a missing preference row makes the Value access throw.
        /// </summary>
        public static int GetBoundedSnapToGrid()
        {
            // Example: a stored value whose integer matches SnapToGrid.ThirtyMinutes yields 30. A
            // week-long span then has 10080 / 30 = 336 intervals.
            SnapToGrid SchedulingSnapToGrid = (SnapToGrid)Int32.Parse(SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID((short)Preference.General_SnapToGrid).Value);
            // The branches are tested in order and the first match returns. The final else covers
            // both unknown values and any member not listed here.
            if (SchedulingSnapToGrid == SnapToGrid.FiveMinutes) return 5;
            else if (SchedulingSnapToGrid == SnapToGrid.FifteenMinutes) return 15;
            else if (SchedulingSnapToGrid == SnapToGrid.ThirtyMinutes) return 30;
            else if (SchedulingSnapToGrid == SnapToGrid.SixtyMinutes) return 60;
            else return 15;
        }

        /// <summary>
        /// Starts a build and returns once the worker thread is running. The calling thread waits,
        /// still processing window messages, until the previous build signals completion or is cancelled.
        /// </summary>
        public static void BuildSchedule(
            ScheduleBuilderRequirements scheduleBuilderRequirements,
            ScheduleBuildProgressHandler scheduleBuildProgress,
            EventHandler<EventArgs> scheduleBuildCompleted,
            Control invocationTarget)
        {
            // The event starts signalled, so the first build passes straight through. A successful
            // WaitOne resets the event, and this build then holds the gate until the worker or
            // CancelBuildSchedule sets it again. Waiting in 50 ms slices and calling DoEvents
            // keeps the caller's message loop running while an earlier build finishes, which means
            // other UI messages can be handled before this method returns.
            while (!m_scheduleBuilderCompletedFlag.WaitOne(50))
                System.Windows.Forms.Application.DoEvents();

            // Read once per build, on the calling thread, before the worker exists. Every interval
            // count, offset and DateTime conversion in the build divides or multiplies by this
            // value, so it must not change until cleanStaticMembers resets it.
            m_boundedSnapToGrid = GetBoundedSnapToGrid();

            // These assignments must come after the wait above. Assigning them earlier would
            // overwrite the fields of a build that is still running, because every method reads
            // the static copies.
            m_scheduleBuilderRequirements = scheduleBuilderRequirements;
            // The progress handler may be null. scheduleBuildProgress and the configuration events
            // are then skipped.
            m_scheduleBuildProgress = scheduleBuildProgress;
            // The completion handler is invoked without a null check in the worker, so callers
            // must supply one.
            m_scheduleBuildCompleted = scheduleBuildCompleted;
            // The worker marshals all dataset work and callbacks onto this control's thread with
            // Invoke and BeginInvoke, so it must be non-null and have a live handle for the whole
            // build.
            m_invocationTarget = invocationTarget;

            // A new report is made for each build. deleteTimeEventsForSchedulesThatHaveChanged
            // replaces its SummaryText, reconstructDataset appends to it, and the worker adds the
            // elapsed time last.
            m_scheduleBuilderReport = new ScheduleBuilderReport(m_scheduleBuilderRequirements);

            // Assigned before Start, so CancelBuildSchedule and IsBuildingSchedule see the thread
            // as soon as it exists.
            m_builderThread = new Thread(new ThreadStart(buildScheduleThread));
            // A background thread does not keep the process alive if the application exits
            // mid-build.
            m_builderThread.IsBackground = true;
            m_builderThread.Name = "Schedule Builder";
            // BuildSchedule returns as soon as the worker starts. Callers learn of the result only
            // through the completion handler invoked on the invocation target's thread.
            m_builderThread.Start();
        }

        /// <summary>
        /// Runs the whole build on the worker thread. Stages that touch shared dataset state are
        /// sent to the invocation target with Invoke, which blocks the worker until each one
        /// returns; only progress messages use BeginInvoke. The stages must run in order: employee
        /// indexing, matrix creation, forecast, optimization, whole-event flagging, dataset
        /// reconstruction, then the completion callbacks and the report.
        /// </summary>
        private static void buildScheduleThread()
        {
            // Measures the whole build, including the UI-thread stages, for the report's summary
            // line.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // The changing event fires only when both a progress handler and a target exist. The
            // changed event below uses the same test, so listeners always receive the two as a
            // pair.
            if (m_scheduleBuildProgress != null && m_invocationTarget != null)
            {
                // Invoke is synchronous, so listeners finish reacting to the coming change before
                // the worker reads any data.
                m_invocationTarget.Invoke(new MethodInvoker(
                    delegate
                    {
                        SchedulingData.Instance.FireConfigurationChangingEvent();
                    }));
            }

            // Progress calls are queued with BeginInvoke and do not wait, so the label may appear
            // after the step it names has already started.
            scheduleBuildProgress(0, 0, Strings.ProgressIndexingEmployees);
            // Must come before createEmployeeScheduleMatrix, which sizes its rows from
            // SortedEmployeeList and maps employee IDs to rows through EmployeeIndexes.
            m_scheduleBuilderRequirements.ReIndexEmployees();

            // Fills m_employeeScheduleMatrix, the work-hour accumulators,
            // m_primaryTimeEventInfoList and m_intrudingTimeEventsInSchedulingSpans, all of which
            // are passed to the optimizer next.
            scheduleBuildProgress(0, 0, Strings.ProgressPreparingSchedule);
            createEmployeeScheduleMatrix();

            // The same label is shown again while the forecast array is built.
            scheduleBuildProgress(0, 0, Strings.ProgressPreparingSchedule);

            // i.e., forecasting
            Int32[] forecastArray = createForecastArray();

            // The optimizer gets the prepared matrix, one forecast value per interval, the event
            // extents, the accumulators and the snap length. It also gets the progress relay and
            // the report, so it can post its own progress and add report entries. TabuGo's return
            // value replaces the matrix field, and every later stage reads that returned matrix.
            TabuOptimization tabuOptimization = new TabuOptimization(
                m_employeeScheduleMatrix,
                forecastArray,
                m_primaryTimeEventInfoList,
                m_intrudingTimeEventsInSchedulingSpans,
                m_employeeDailyWorkHours,
                m_employeeWeeklyWorkHours,
                m_employeeYearlyWorkHours,
                m_scheduleBuilderRequirements,
                m_boundedSnapToGrid,
                new ScheduleBuildProgressHandler(scheduleBuildProgress),
                m_scheduleBuilderReport);

            //Optimized the EmployeeSchedule into the variable m_employeeScheduleMatrix.  
            m_employeeScheduleMatrix = tabuOptimization.TabuGo();

            // Must run before reconstructDataset, which keeps or rebuilds a whole event according
            // to the HasChanged flags of its cells. If one cell of an event changes, this makes
            // all cells of that event count as changed.
            flagWholeEventsAsModified();
            // CancelBuildSchedule checks this flag. From here on, a cancel request does nothing
            // and the build runs to the end.
            m_canInterruptBuild = false;

            //////////////////  Not allowed to interrupt from now until Reconstructing dataset. ////////////////////

            m_invocationTarget.Invoke(new MethodInvoker(
                    delegate
                    {
                        // Runs on the invocation target's thread. The worker waits here until
                        // every changed row has been deleted and rebuilt.
                        reconstructDataset();
                    }));

            // Same condition as the changing event above, so the changed notification is sent
            // exactly when the changing one was.
            if (m_scheduleBuildProgress != null && m_invocationTarget != null)
            {
                m_invocationTarget.Invoke(new MethodInvoker(
                    delegate
                    {
                        SchedulingData.Instance.FireConfigurationChangedEvent();
                    }));
            }

            // The completion handler runs on the target's thread with a null sender, after the
            // dataset has been rebuilt and the changed event has fired.
            m_invocationTarget.Invoke(new MethodInvoker(
                    delegate
                    {
                        m_scheduleBuildCompleted(null, EventArgs.Empty);
                    }));

            // The elapsed time covers every stage, including the synchronous UI-thread work above.
            stopwatch.Stop();

            // Minutes are the truncated total minutes and seconds are the seconds component. For
            // 125 seconds this gives 2 and 5. The summary built so far is passed as the third
            // format argument, so the format string decides where it appears.
            m_scheduleBuilderReport.SummaryText = String.Format(Strings.BuilderReport_Summary_TimeSpentBuilding, (int)stopwatch.Elapsed.TotalMinutes, stopwatch.Elapsed.Seconds, m_scheduleBuilderReport.SummaryText);
            // The report is written and optionally shown after the completion handler has run.
            m_scheduleBuilderReport.WriteReport();
            if (m_scheduleBuilderRequirements.ShowReport) m_scheduleBuilderReport.ShowReport();
            // Must come before Set. Once the event is set, a waiting BuildSchedule call assigns
            // the static fields, and cleaning after that would wipe the new build's state.
            cleanStaticMembers();
            // Releases the gate, which lets the next BuildSchedule call out of its wait loop.
            m_scheduleBuilderCompletedFlag.Set();
        }

        /// <summary>
        /// True from the moment BuildSchedule creates the worker until cleanStaticMembers clears
        /// the field, whether the build finished or was cancelled.
        /// </summary>
        public static bool IsBuildingSchedule => m_builderThread != null;

        /// <summary>
        /// Stops a running build, but only while it is still in the optimization stages. After
        /// m_canInterruptBuild turns false, or when no build is running, the call does nothing.
        /// </summary>
        public static void CancelBuildSchedule()
        {
            if (m_canInterruptBuild && m_builderThread != null)
            {
                // Abort raises a ThreadAbortException in the worker. Join then waits at most five
                // seconds, and the cleanup below runs whether or not the worker has ended in that
                // time.
                m_builderThread.Abort();
                m_builderThread.Join(TimeSpan.FromSeconds(5));
                // The aborted worker never reaches its own cleanStaticMembers and Set, so they are
                // done here. Without the Set, the next BuildSchedule call would wait forever.
                cleanStaticMembers();
                m_scheduleBuilderCompletedFlag.Set();
            }
        }

        /// <summary>
        /// Calls the target of the m_scheduleBuildProgress from the Worker thread.
        /// </summary>
        /// <param name="currentMajorStep">The current major step number.</param>
        /// <param name="totalMajorSteps">The total number of major steps.</param>
        /// <param name="minorStepLabel">The string to give progress bars as text to indicate minor step.</param>
        private static void scheduleBuildProgress(Int32 currentMajorStep, Int32 totalMajorSteps, String minorStepLabel)
        {
            // Does nothing when either the caller's handler or the invocation target is missing,
            // so the optimizer and worker can report progress unconditionally.
            if (m_scheduleBuildProgress != null && m_invocationTarget != null)
            {
                // BeginInvoke queues the call and returns, so the worker never blocks on the UI.
                // The anonymous method captures the parameters, so each queued call keeps its own
                // step numbers and label.
                m_invocationTarget.BeginInvoke(new MethodInvoker(
                    delegate
                    {
                        m_scheduleBuildProgress(currentMajorStep, totalMajorSteps, minorStepLabel);
                    }));
            }
        }

        /// <summary>
        /// This constructs an empty 2-d array for holding potential employee schedule states.  The indexing
        /// for the first column is the employee index.  The indexing for the second column is the interval since
        /// the StartDate starting at 0 and going to the number of intervals between the StartDate and the EndDate.
        /// 
        /// Each cell is associated with an m_employeeSchedule.
        /// 
        /// The array will be m_employeeScheduleMatrix - the number of employees x the number of intervals between the
        /// start and end date.
        /// </summary>
        protected static void createEmployeeScheduleMatrix()
        {
            // Convert.ToInt32 rounds the quotient to the nearest integer, with ties going to even.
            // Example: a 7-day span is 10080 minutes, which gives 672 intervals of 15 minutes.
            // This same formula is repeated in createForecastArray, reconstructDataset,
            // deleteTimeEventsForSchedulesThatHaveChanged and getDateTimeFromInterval, so all of
            // them agree on the interval count.
            Int32 numberOfIntervals = System.Convert.ToInt32((m_scheduleBuilderRequirements.EndDate - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);

            // Hold onto the shift IDs for latre.  This is so that we
            // can easily determine who works for how long on a given break or job.
            m_primaryTimeEventInfoList = new List<PrimaryTimeEventInfo>();

            // Hold onto shift IDs that intrude across the scheduling boundary.
            // All their intervals need to be remembered and carried over to the
            // heuristics.
            m_intrudingTimeEventsInSchedulingSpans = new Dictionary<int, int>();

            // Initialize the m_employeeScheduleMatrix.
            m_employeeScheduleMatrix = new EmployeeSchedule[m_scheduleBuilderRequirements.SortedEmployeeList.Count, numberOfIntervals];

            // Every cell gets its own EmployeeSchedule instance. The filling below then sets flags
            // on a single employee and interval without affecting any other cell.
            for (int currentEmployee = 0; currentEmployee <= m_employeeScheduleMatrix.GetUpperBound(0); currentEmployee++)
            {
                // GetUpperBound is inclusive, hence the <= comparison.
                for (int currentInterval = 0; currentInterval <= m_employeeScheduleMatrix.GetUpperBound(1); currentInterval++)
                {
                    m_employeeScheduleMatrix[currentEmployee, currentInterval] = new EmployeeSchedule();
                }
            }

            // Begin daily accumlators
            ConfigurationData.tblScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(m_scheduleBuilderRequirements.ScheduleID);
            // The schedule row must exist, because its week start and annual start drive the
            // accumulators below. FirstDayOfScheduleWeek is compared with the DayOfWeek integer,
            // where Sunday is 0.
            Int32 firstDayOfScheduleWeek = scheduleRow.FirstDayOfScheduleWeek;
            // Partial days round up. A span of 7.5 days gets 8 daily accumulator columns.
            Int32 numberOfDays = (Int32)System.Math.Ceiling((m_scheduleBuilderRequirements.EndDate - m_scheduleBuilderRequirements.StartDate).TotalDays);
            m_employeeDailyWorkHours = new Int32[m_scheduleBuilderRequirements.SortedEmployeeList.Count, numberOfDays];

            // Begin weekly accumlators
            Int32 offsetToWeekStart = (((Int32)m_scheduleBuilderRequirements.StartDate.DayOfWeek - firstDayOfScheduleWeek) % 7);
            // C# % keeps the sign of the left operand, so a negative remainder is moved into 0..6.
            // Example: StartDate on a Wednesday (3) with weeks starting Friday (5) gives -2, then
            // 5, so the week began five days earlier, on the Friday before.
            if (offsetToWeekStart < 0) offsetToWeekStart += 7;
            // The first schedule-week start on or before StartDate. The weekly accumulators and
            // the event query both begin here.
            DateTime firstCalendarWeekDateDate = m_scheduleBuilderRequirements.StartDate.AddDays(-offsetToWeekStart);
            // Same sign handling as above, but for EndDate's position within its schedule week.
            Int32 offsetFromWeekEnd = (((Int32)m_scheduleBuilderRequirements.EndDate.DayOfWeek - firstDayOfScheduleWeek) % 7);
            offsetFromWeekEnd = offsetFromWeekEnd < 0 ? offsetFromWeekEnd + 7 : offsetFromWeekEnd;
            // The start of the schedule week after EndDate's week. Example: EndDate on a Wednesday
            // with weeks starting Monday gives offset 2, so 5 days are added and the result is the
            // next Monday. When EndDate falls exactly on a week start, the offset is 0 and a full
            // 7 days are added.
            DateTime secondCalendarWeekDateDate = m_scheduleBuilderRequirements.EndDate.AddDays(7 - offsetFromWeekEnd);
            // Example: StartDate on one Wednesday, EndDate on the next, weeks starting Monday. The
            // span runs from the Monday before the start to the Monday after the end, 14 days, so
            // there are 2 week columns.
            Int32 numberOfWeeks = (secondCalendarWeekDateDate - firstCalendarWeekDateDate).Days / 7;
            // Each cell counts work intervals, not hours, for one employee in one schedule week.
            m_employeeWeeklyWorkHours = new Int32[m_scheduleBuilderRequirements.SortedEmployeeList.Count, numberOfWeeks];

            // Begin yearly accumlators
            DateTime firstCalendarYearDate = new DateTime(m_scheduleBuilderRequirements.StartDate.Year, scheduleRow.AnnualStartDate.Month, scheduleRow.AnnualStartDate.Day);
            // If StartDate comes earlier in its year than the annual start, the yearly period that
            // contains it began in the previous year. Example: with an annual start on day 91 and
            // StartDate on day 41, the first period starts on day 91 of the year before.
            if (m_scheduleBuilderRequirements.StartDate.DayOfYear < scheduleRow.AnnualStartDate.DayOfYear)
                firstCalendarYearDate = firstCalendarYearDate.AddYears(-1);
            // If EndDate comes later in its year than the annual start, the period that contains
            // it ends at next year's anniversary. This date is therefore an exclusive end.
            DateTime secondCalendarYearDate = new DateTime(m_scheduleBuilderRequirements.EndDate.Year, scheduleRow.AnnualStartDate.Month, scheduleRow.AnnualStartDate.Day);
            if (m_scheduleBuilderRequirements.EndDate.DayOfYear > scheduleRow.AnnualStartDate.DayOfYear)
                secondCalendarYearDate = secondCalendarYearDate.AddYears(1);
            // The number of whole yearly periods between the two anniversaries. A span inside one
            // period gives 1.
            Int32 numberOfCalendarYears = secondCalendarYearDate.Year - firstCalendarYearDate.Year;
            m_employeeYearlyWorkHours = new Int32[m_scheduleBuilderRequirements.EmployeeIndexes.Count, numberOfCalendarYears];

            // Don't calculate yearly hours if we aren't going to use it.
            if (!m_scheduleBuilderRequirements.OverrideYearlyWorkHours)
            {
                // Yearly totals come from the remote data access manager, one call per employee
                // per period, rather than from the local events. When OverrideYearlyWorkHours is
                // set, the calls are skipped and every cell stays 0.
                for (int currentEmployee = 0; currentEmployee < m_scheduleBuilderRequirements.EmployeeIndexes.Count; currentEmployee++)
                {
                    for (int currentCalendarYear = 0; currentCalendarYear < numberOfCalendarYears; currentCalendarYear++)
                    {
                        // The employee ID is read by row position in SortedEmployeeList, so
                        // EmployeeIndexes and SortedEmployeeList must agree on row order.
                        Guid employeeID = m_scheduleBuilderRequirements.SortedEmployeeList[currentEmployee].EmployeeID;
                        // Each period runs from one anniversary to the next, with the end passed
                        // as the next period's start.
                        DateTime calendarYearStartPoint = firstCalendarYearDate.AddYears(currentCalendarYear);
                        DateTime calendarYearEndPoint = calendarYearStartPoint.AddYears(1);

                        // The remote total replaces the cell. The local shift loop below never
                        // adds to the yearly array.
                        m_employeeYearlyWorkHours[currentEmployee, currentCalendarYear] = (Int32)RemoteDataAccessManager.GetEmployeeShiftHours(employeeID, calendarYearStartPoint, calendarYearEndPoint);
                    }
                }
            }

            // Fill EmployeeSchedule with preexisting TimeEvents - events that the user needs the builder to
            // be aware of when creating the schedule.
            String timeEventFilter = buildTimeEventFilter(firstCalendarWeekDateDate, secondCalendarWeekDateDate, SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
            // Rows come back in start order, so m_primaryTimeEventInfoList indices also rise with
            // start time.
            string timeEventSorting = "StartDateTime ASC";
            // The query covers the whole calendar-week span rather than just the scheduling span.
            // Shifts in the partial weeks at either end still count toward the weekly totals, even
            // though they never reach the matrix.
            TimeEventData.tblPrimaryTimeEventRow[] preexistingPrimaryTimeEvents = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(timeEventFilter, timeEventSorting) as TimeEventData.tblPrimaryTimeEventRow[];
            // Every queried event is first added to the work-hour accumulators if it is a shift,
            // and then placed in the matrix if it overlaps the scheduling span.
            foreach (TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent in preexistingPrimaryTimeEvents)
            {
                // Events that belong to employees outside this build are ignored entirely.
                if (m_scheduleBuilderRequirements.EmployeeIndexes.ContainsKey(primaryTimeEvent.EmployeeID))
                {
                    // The matrix row for this employee, taken from the index map that
                    // ReIndexEmployees rebuilt.
                    Int32 currentEmployee = m_scheduleBuilderRequirements.EmployeeIndexes[primaryTimeEvent.EmployeeID];

                    // Accumulate the work hours of shifts.
                    if (primaryTimeEvent.EventType == (Byte)Common.EventType.Shift)
                    {
                        // Only shifts whose start day falls inside the calendar-week span are
                        // accumulated. A shift starting on the last day counts even if it runs
                        // past the span's end.
                        if (firstCalendarWeekDateDate <= primaryTimeEvent.StartDateTime.Date && secondCalendarWeekDateDate > primaryTimeEvent.StartDateTime.Date)
                        {
                            // The cast applies to TotalMinutes before the division, so this is
                            // integer division. Example: an 8.5-hour shift on a 15-minute grid is
                            // 510 / 15 = 34 intervals.
                            Int32 numberOfIntervalsInShift = (Int32)(primaryTimeEvent.EndDateTime - primaryTimeEvent.StartDateTime).TotalMinutes / m_boundedSnapToGrid;

                            // A shift's embedded rows hang off its first shift child row, so that
                            // row must exist for every shift event.
                            foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEvent in primaryTimeEvent.GettblShiftTimeEventRows()[0].GettblEmbeddedTimeEventRows())
                            {
                                // Every embedded event that is not a job is looked up as a break
                                // type.
                                if (embeddedTimeEvent.EventType != (byte)Common.EventType.Job)
                                {
                                    ConfigurationData.tblBreakTypeRow breakType = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(embeddedTimeEvent.EventTypeID);
                                    // Only breaks explicitly marked unpaid reduce the count; a
                                    // null IsPaid is treated like paid here. Example: a
                                    // 32-interval shift with a 30-minute unpaid break on a
                                    // 15-minute grid counts 32 - 2 = 30.
                                    if (!breakType.IsIsPaidNull() && !breakType.IsPaid)
                                    {
                                        // The division is done in double and then truncated, so a
                                        // 20-minute break on a 15-minute grid removes 1 interval.
                                        Int32 numberOfIntervalsInBreak = (Int32)(embeddedTimeEvent.Duration.TotalMinutes / m_boundedSnapToGrid);
                                        numberOfIntervalsInShift -= numberOfIntervalsInBreak;
                                    }
                                }
                            }

                            // Calculate daily work hours accumulation.
                            Int32 dailyOffset = (primaryTimeEvent.StartDateTime.Date - m_scheduleBuilderRequirements.StartDate).Days;
                            // Shifts starting in the extra days of the calendar-week span fall
                            // outside the daily columns and are skipped for daily totals only.
                            if (dailyOffset >= 0 && dailyOffset < numberOfDays)
                                m_employeeDailyWorkHours[currentEmployee, dailyOffset] += numberOfIntervalsInShift;

                            // Calculate weekly work hours accumulation.
                            Int32 weeklyOffset = (primaryTimeEvent.StartDateTime.Date - firstCalendarWeekDateDate).Days / 7;
                            // Whole weeks since firstCalendarWeekDateDate. Example: a shift
                            // starting 9 days after that date lands in column 1.
                            m_employeeWeeklyWorkHours[currentEmployee, weeklyOffset] += numberOfIntervalsInShift;

                            // Yearly: don't need to because we did this all from the DB earlier.
                        }
                    }

                    // Convert to time events that the builder has to worry about.
                    if (primaryTimeEvent.StartDateTime < m_scheduleBuilderRequirements.EndDate && primaryTimeEvent.EndDateTime > m_scheduleBuilderRequirements.StartDate)
                    {
                        // A null Locked value counts as unlocked.
                        Boolean primaryTimeEventLocked = (!primaryTimeEvent.IsLockedNull() && primaryTimeEvent.Locked == true);
                        // The event counts as recurring only when its RecurrenceID is set and not
                        // Guid.Empty.
                        Boolean primaryTimeEventRecurring = (!primaryTimeEvent.IsRecurrenceIDNull() && primaryTimeEvent.RecurrenceID != Guid.Empty);
                        // Rows added in this session and not yet accepted mark their cells as
                        // generated, so the builder can tell its own pending rows apart from
                        // stored ones.
                        Boolean primaryTimeEventAdded = (primaryTimeEvent.RowState == DataRowState.Added);

                        // Start and length are measured in intervals from StartDate. isTruncated
                        // records whether any part of the event lies outside the span.
                        Int32 eventStart = 0;
                        Int32 eventLength = 0;
                        Boolean isTruncated = false;
                        // When the event starts inside the span, both its start and its length are
                        // rounded to whole intervals. Example: with StartDate at midnight, 09:10
                        // is 550 minutes, or 36.67 intervals, which rounds to 37.
                        if (primaryTimeEvent.StartDateTime >= m_scheduleBuilderRequirements.StartDate)
                        {
                            eventStart = Convert.ToInt32((primaryTimeEvent.StartDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
                            eventLength = Convert.ToInt32((primaryTimeEvent.EndDateTime - primaryTimeEvent.StartDateTime).TotalMinutes / m_boundedSnapToGrid);
                        }
                        else
                        {
                            // An event that began before StartDate keeps only its in-span part. It
                            // starts at interval 0, its length is measured from StartDate, and it
                            // is marked as intruding.
                            eventLength = Convert.ToInt32((primaryTimeEvent.EndDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
                            isTruncated = true;
                        }

                        // Clips the part past EndDate. Example: with 672 intervals, an event at
                        // interval 670 of length 8 becomes length 2 and is marked truncated.
                        if (eventStart + eventLength > numberOfIntervals)
                        {
                            eventLength = numberOfIntervals - eventStart;
                            isTruncated = true;
                        }

                        // The position the event is about to take in the list. Matrix cells store
                        // this number so that flagWholeEventsAsModified and reconstructDataset can
                        // later find the event's clipped extent.
                        Int32 primaryTimeEventIndex = m_primaryTimeEventInfoList.Count;
                        // The stored extent is the clipped one, so anything later rebuilt from it
                        // covers only the in-span part.
                        m_primaryTimeEventInfoList.Add(new PrimaryTimeEventInfo(eventStart, eventLength, currentEmployee));

                        // The dictionary maps each truncated event's index to itself and is used
                        // as a set of events that cross a span boundary. It is handed to the
                        // optimizer unchanged.
                        if (isTruncated)
                        {
                            m_intrudingTimeEventsInSchedulingSpans[primaryTimeEventIndex] = primaryTimeEventIndex;
                        }

                        // Create a Shift.
                        if (primaryTimeEvent.EventType == (Byte)Common.EventType.Shift && primaryTimeEvent.GettblShiftTimeEventRows()[0].ScheduleID == m_scheduleBuilderRequirements.ScheduleID)
                        {
                            // Only shifts on the schedule being built become HasWork cells. Shifts
                            // on other schedules are blocked out further down.
                            TimeEventData.tblShiftTimeEventRow shiftTimeEvent = primaryTimeEvent.GettblShiftTimeEventRows()[0];

                            ConfigurationData.tblShiftTypeRow shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftTimeEvent.ShiftTypeID);
                            // The cell keeps the shift type's position in SelectedShiftTypes, and
                            // createShift later reads the type back by that position.
                            Int32 shiftTypeIndex = m_scheduleBuilderRequirements.SelectedShiftTypes.IndexOf(shiftType);

                            // ScheduledState is assigned rather than OR-ed, which clears whatever
                            // an earlier, overlapping event left in these cells. The start is
                            // clamped at 0, and the end relies on the clipping above to stay
                            // inside the row.
                            for (int currentInterval = (eventStart < 0 ? 0 : eventStart); currentInterval < eventStart + eventLength; currentInterval++)
                            {
                                EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];
                                element.ScheduledState = ScheduleState.HasWork;
                                element.IsGenerated = primaryTimeEventAdded;
                                element.IsLocked = primaryTimeEventLocked;
                                element.IsRecurring = primaryTimeEventRecurring;
                                element.PrimaryTimeEventTypeIndex = shiftTypeIndex;
                                element.PrimaryTimeEventIndex = primaryTimeEventIndex;
                            }

                            // Sorting by StartDelta makes nextBreakID number the shift's breaks in
                            // time order.
                            TimeEventData.tblEmbeddedTimeEventRow[] embeddedTimeEventArray = shiftTimeEvent.GettblEmbeddedTimeEventRows();
                            Array.Sort<TimeEventData.tblEmbeddedTimeEventRow>(embeddedTimeEventArray, sortEmbededByStartDelta);

                            // Break numbers within a shift start at 1 and increase once per break
                            // row.
                            Int32 nextBreakID = 1;

                            foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEvent in embeddedTimeEventArray)
                            {
                                // Embedded events store an offset and a duration relative to their
                                // shift, so their absolute times are rebuilt first. eventStart and
                                // eventLength are reused here and no longer hold the shift's
                                // extent after this loop. The blocks further down for other event
                                // types never apply to a shift on this schedule, so none of them
                                // reads the reused values.
                                DateTime eventStartDateTime = primaryTimeEvent.StartDateTime.Add(embeddedTimeEvent.StartDelta);
                                DateTime eventEndDateTime = eventStartDateTime.Add(embeddedTimeEvent.Duration);
                                eventStart = Convert.ToInt32((eventStartDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
                                eventLength = Convert.ToInt32((eventEndDateTime - eventStartDateTime).TotalMinutes / m_boundedSnapToGrid);
                                // Like the shift itself, a break or job row added in this session
                                // marks its cells as generated.
                                Boolean embeddedTimeEventAdded = (embeddedTimeEvent.RowState == DataRowState.Added);

                                // Create a break.
                                if (embeddedTimeEvent.EventType == (byte)Common.EventType.Break)
                                {
                                    ConfigurationData.tblBreakTypeRow breakType = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(embeddedTimeEvent.EventTypeID);
                                    // The cell keeps the break type's position in AllBreakTypes,
                                    // which createEmbedded reads back by index.
                                    Int32 breakTypeIndex = m_scheduleBuilderRequirements.AllBreakTypes.IndexOf(breakType);

                                    // Both ends are clamped, because a break near the span's edge
                                    // can start before interval 0 or run past the last interval
                                    // even when its shift was clipped.
                                    for (int currentInterval = (eventStart < 0 ? 0 : eventStart); currentInterval < eventStart + eventLength && currentInterval < numberOfIntervals; currentInterval++)
                                    {
                                        EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];

                                        // The break flag is OR-ed onto the existing HasWork state,
                                        // so the cell stays part of the shift. Here a null IsPaid
                                        // sets the unpaid flag.
                                        if (!breakType.IsIsPaidNull() && breakType.IsPaid == true)
                                        {
                                            element.ScheduledState |= ScheduleState.IsPaidBreak;
                                        }
                                        else
                                        {
                                            element.ScheduledState |= ScheduleState.IsUnpaidBreak;
                                        }

                                        element.IsGenerated = embeddedTimeEventAdded;
                                        element.BreakTypeIndex = breakTypeIndex;
                                        // Every cell of one break row gets the same break number,
                                        // so breaks of the same type stay distinguishable within
                                        // the shift.
                                        element.BreakIDInShift = nextBreakID;
                                    }

                                    // Incremented once per break row, even when none of its cells
                                    // fall inside the span.
                                    nextBreakID++;
                                }

                                // Create a fixed job.
                                else if (embeddedTimeEvent.EventType == (byte)Common.EventType.Job)
                                {
                                    ConfigurationData.tblJobTypeRow jobType = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(embeddedTimeEvent.EventTypeID);
                                    // The job type's position in AllJobTypes, later written into
                                    // FirstJobTypeIndex or SecondJobTypeIndex.
                                    Int32 jobTypeIndex = m_scheduleBuilderRequirements.AllJobTypes.IndexOf(jobType);
                                    // Reset for each job row. It decides whether this job takes
                                    // the cell's first or second job slot.
                                    Boolean isAssignmentFirstJob = true;

                                    for (int currentInterval = (eventStart < 0 ? 0 : eventStart); currentInterval < eventStart + eventLength && currentInterval < numberOfIntervals; currentInterval++)
                                    {
                                        EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];

                                        // 255 in FirstJobTypeIndex means the first slot is empty.
                                        // The flag stays true only while every cell of this job so
                                        // far had an empty first slot; after that, it sends every
                                        // remaining cell of the job to the second slot. Example:
                                        // job B covers 3 cells and finds job A in cell 2 only.
                                        // Cell 1 takes the first slot, while cells 2 and 3 both
                                        // take the second.
                                        isAssignmentFirstJob = isAssignmentFirstJob ? element.FirstJobTypeIndex == 255 : false;
                                        // ACD and non-ACD jobs set different flags, and each comes
                                        // in a first-slot form and an embedded second-slot form. A
                                        // null IsACD counts as non-ACD.
                                        if (!jobType.IsIsACDNull() && jobType.IsACD == true)
                                        {
                                            if (isAssignmentFirstJob)
                                                element.ScheduledState |= ScheduleState.ACDJob;
                                            else
                                                element.ScheduledState |= ScheduleState.EmbeddedACDJob;
                                        }
                                        else
                                        {
                                            if (isAssignmentFirstJob)
                                                element.ScheduledState |= ScheduleState.NonACDJob;
                                            else
                                                element.ScheduledState |= ScheduleState.EmbeddedNonACDJob;
                                        }

                                        // The job's own row state overrides the generated flag
                                        // that the shift or a break set on this cell.
                                        element.IsGenerated = embeddedTimeEventAdded;

                                        if (isAssignmentFirstJob)
                                            element.FirstJobTypeIndex = jobTypeIndex;
                                        else
                                            element.SecondJobTypeIndex = jobTypeIndex;
                                    }
                                }
                            }
                        }

                        // Create an unavailable.
                        if (primaryTimeEvent.EventType == (byte)Common.EventType.Unavailable)
                        {
                            // No clamp is needed here: an unavailable event starting before the
                            // span already has eventStart 0, and its length was clipped above. The
                            // state is replaced outright.
                            for (int currentInterval = eventStart; currentInterval < eventStart + eventLength; currentInterval++)
                            {
                                EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];

                                element.ScheduledState = ScheduleState.Unavailable;
                                element.IsLocked = primaryTimeEventLocked;
                                element.IsRecurring = primaryTimeEventRecurring;
                                element.PrimaryTimeEventIndex = primaryTimeEventIndex;
                            }
                        }

                        // Create a time off
                        if (primaryTimeEvent.EventType == (byte)Common.EventType.Timeoff)
                        {
                            // A time-off event's type lives on its first time-off child row, so
                            // that row must exist.
                            TimeEventData.tblTimeOffTimeEventRow timeOff = primaryTimeEvent.GettblTimeOffTimeEventRows()[0];
                            ConfigurationData.tblTimeOffTypeRow timeOffType = SchedulingData.Instance.ConfigurationData.tblTimeOffType.FindByTimeOffTypeID(timeOff.TimeOffTypeID);
                            // The time-off type is stored by its row position in the whole
                            // time-off type table. createTimeOff reads it back the same way, so
                            // that table's row order must not change between matrix creation and
                            // reconstruction.
                            Int32 timeOffTypeIndex = SchedulingData.Instance.ConfigurationData.tblTimeOffType.Rows.IndexOf(timeOffType);

                            for (int currentInterval = eventStart; currentInterval < eventStart + eventLength; currentInterval++)
                            {
                                EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];

                                element.ScheduledState = ScheduleState.TimeOff;
                                element.IsLocked = primaryTimeEventLocked;
                                element.IsRecurring = primaryTimeEventRecurring;
                                element.PrimaryTimeEventTypeIndex = timeOffTypeIndex;
                                element.PrimaryTimeEventIndex = primaryTimeEventIndex;
                            }
                        }

                        // Block out time that is taken elsewhere.
                        if (primaryTimeEvent.EventType == (byte)Common.EventType.Shadow ||
                            (primaryTimeEvent.EventType == (byte)Common.EventType.Shift && primaryTimeEvent.GettblShiftTimeEventRows()[0].ScheduleID != m_scheduleBuilderRequirements.ScheduleID))
                        {
                            // Shadow events, and shifts that belong to another schedule, block the
                            // employee's cells for this build.
                            for (int currentInterval = eventStart; currentInterval < eventStart + eventLength; currentInterval++)
                            {
                                EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];

                                //This means that you cannot schedule the user for that time.  
                                //In other words, scheduled time is NEVER overwritten.                                 
                                element.ScheduledState = ScheduleState.ScheduledElsewhere;
                                // The event's lock and recurrence flags are copied, but no event
                                // index is stored, so these cells are never rebuilt from
                                // m_primaryTimeEventInfoList.
                                element.IsLocked = primaryTimeEventLocked;
                                element.IsRecurring = primaryTimeEventRecurring;
                            }
                        }
                    }
                }
            }

            // Nothing has been changed by the builder yet, so clear the change flags.
            for (int currentEmployee = 0; currentEmployee <= m_employeeScheduleMatrix.GetUpperBound(0); currentEmployee++)
            {
                // Loading the existing events may set change flags on the cells. Clearing them
                // here means only the optimizer's edits count as changes, and unchanged events are
                // left alone by reconstructDataset.
                for (int currentInterval = 0; currentInterval <= m_employeeScheduleMatrix.GetUpperBound(1); currentInterval++)
                {
                    m_employeeScheduleMatrix[currentEmployee, currentInterval].ResetHasChanges();
                }
            }
        }

        /// <summary>
        /// This creates our forecast data in to an array: one index for each interval.  Values of -1 indicate
        /// that the interval is outside of the scheduling span, either by configuration, or even by some
        /// limit case.
        /// </summary>
        /// <returns>The forecast to be used for the build cycle.</returns>
        protected static Int32[] createForecastArray()
        {
            // One forecast value is produced per matrix interval. Any interval with no requirement
            // stays -1.
            Int32 numberOfIntervals = Convert.ToInt32((m_scheduleBuilderRequirements.EndDate - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
            // The loop that follows fills every entry with -1 before any requirement is written.
            Int32[] output = new Int32[numberOfIntervals];

            // Set everything to unset.
            for (Int32 currentInterval = 0; currentInterval < numberOfIntervals; currentInterval++)
                output[currentInterval] = -1;

            // Explicit and EntireWorkforce modes use one flat requirement inside business hours,
            // with no forecast rows involved.
            if (m_scheduleBuilderRequirements.EmployeeRequirementType == EmployeeRequirementType.Explicit || m_scheduleBuilderRequirements.EmployeeRequirementType == EmployeeRequirementType.EntireWorkforce)
            {
                // Example: a 15-minute grid gives 1440 / 15 = 96 intervals per day.
                Int32 intervalsPerDay = (1440 / m_boundedSnapToGrid);
                Int32 currentDay = 0;
                // BusinessHours is indexed by DayOfWeek, with column 0 the day-relative start
                // interval and column 1 the end interval, where -1 means open to the end of the
                // day. The day before the loop is StartDate's weekday.
                Int32 currentDayOfWeekInteger = (int)m_scheduleBuilderRequirements.StartDate.DayOfWeek;
                Int32 currentStart = m_scheduleBuilderRequirements.BusinessHours[currentDayOfWeekInteger, 0];
                // On the first day an open end becomes intervalsPerDay, while later days below use
                // intervalsPerDay - 1. Either way the whole day is covered, because the comparison
                // is inclusive and no interval on that day reaches intervalsPerDay.
                Int32 currentEnd = m_scheduleBuilderRequirements.BusinessHours[currentDayOfWeekInteger, 1] == -1 ? intervalsPerDay : m_scheduleBuilderRequirements.BusinessHours[currentDayOfWeekInteger, 1];

                // Go through every interval.
                for (Int32 currentInterval = 0; currentInterval < numberOfIntervals; currentInterval++)
                {
                    // Are we on a new day?
                    if (currentDay != currentInterval / intervalsPerDay)
                    {
                        // Update the business hours ranges.
                        currentDay = currentInterval / intervalsPerDay;
                        // The weekday advances once each time the interval index crosses into a
                        // new day, so whole-day spans keep weekdays aligned.
                        currentDayOfWeekInteger = (currentDayOfWeekInteger + 1) % 7;
                        // Day-relative bounds become absolute interval numbers. Example: on a
                        // 15-minute grid, day 2 with business hours 32 through 72 gives intervals
                        // 224 through 264.
                        currentStart = m_scheduleBuilderRequirements.BusinessHours[currentDayOfWeekInteger, 0] + (currentDay * intervalsPerDay);
                        currentEnd = (m_scheduleBuilderRequirements.BusinessHours[currentDayOfWeekInteger, 1] == -1 ? intervalsPerDay - 1 : m_scheduleBuilderRequirements.BusinessHours[currentDayOfWeekInteger, 1]) + (currentDay * intervalsPerDay);
                    }

                    // Both bounds are inclusive. Intervals outside business hours keep -1 and are
                    // left as unset for the optimizer.
                    if ((currentInterval >= currentStart && currentInterval <= currentEnd))
                    {
                        // The adjustment alone is the requirement in these modes.
                        output[currentInterval] = m_scheduleBuilderRequirements.EmployeeRequirementAdjustment;
                    }
                }
            }

            // Forecast mode uses the stored forecast rows that overlap the span. Intervals that no
            // forecast row covers stay -1.
            if (m_scheduleBuilderRequirements.EmployeeRequirementType == EmployeeRequirementType.Forecast)
            {
                // The filter keeps rows that overlap the scheduling span, with a strict comparison
                // at both ends.
                String timeEventFilter = buildTimeEventFilter(m_scheduleBuilderRequirements.StartDate, m_scheduleBuilderRequirements.EndDate, SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
                string timeEventSorting = "StartDateTime ASC";
                TimeEventData.tblForecastDataRow[] forecastDataRows = SchedulingData.Instance.TimeEventData.tblForecastData.Select(timeEventFilter, timeEventSorting) as TimeEventData.tblForecastDataRow[];
                foreach (TimeEventData.tblForecastDataRow forecastData in forecastDataRows)
                {
                    // Forecast rows shorter than one interval all land in their containing
                    // interval, and the largest count wins. Example: three 5-minute rows with
                    // counts 2, 4 and 3 on a 15-minute grid leave 4. The adjustment is not added
                    // on this path.
                    if (Convert.ToInt32((forecastData.EndDateTime - forecastData.StartDateTime).TotalMinutes) < m_boundedSnapToGrid)
                    {
                        // The truncating cast maps a start time to the interval that contains it.
                        Int32 intervalFromDateTime = (Int32)((forecastData.StartDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);

                        if (output[intervalFromDateTime] < forecastData.ForecastCount)
                            output[intervalFromDateTime] = forecastData.ForecastCount;
                    }
                    else
                    {
                        // Longer rows use the same start, length and clipping rules as the time
                        // events in createEmployeeScheduleMatrix.
                        Int32 eventStart = 0;
                        Int32 eventLength = 0;
                        if (forecastData.StartDateTime >= m_scheduleBuilderRequirements.StartDate)
                        {
                            eventStart = Convert.ToInt32((forecastData.StartDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
                            eventLength = Convert.ToInt32((forecastData.EndDateTime - forecastData.StartDateTime).TotalMinutes / m_boundedSnapToGrid);
                        }
                        else
                        {
                            eventLength = Convert.ToInt32((forecastData.EndDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
                        }

                        if (eventStart + eventLength > numberOfIntervals)
                            eventLength = numberOfIntervals - eventStart;

                        // Values are assigned, not maximized. Rows come in start order, so a later
                        // overlapping row overwrites an earlier one.
                        for (Int32 i = 0; i < eventLength; i++)
                            output[eventStart + i] = forecastData.ForecastCount + m_scheduleBuilderRequirements.EmployeeRequirementAdjustment;
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// This method looks for any changes in the employee schedule that involved any change at all.  If any
        /// matter (shift, break, or job) has been adjusted, then each interval of the total matter is flagged 
        /// as being changed.
        /// </summary>
        protected static void flagWholeEventsAsModified()
        {
            // Scans every cell for one that changed and belongs to a known event.
            for (Int32 currentEmployee = 0; currentEmployee <= m_employeeScheduleMatrix.GetUpperBound(0); currentEmployee++)
            {
                for (Int32 currentInterval = 0; currentInterval <= m_employeeScheduleMatrix.GetUpperBound(1); currentInterval++)
                {
                    EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];

                    // Only cells with a valid event index are followed. Blocked-out cells, which
                    // store no index, and cells without an event are skipped.
                    if (element.HasChanged && element.PrimaryTimeEventIndex > -1 && element.PrimaryTimeEventIndex < m_primaryTimeEventInfoList.Count)
                    {
                        // The extent is the clipped one recorded when the matrix was built, so
                        // flagging never leaves the row.
                        PrimaryTimeEventInfo info = m_primaryTimeEventInfoList[element.PrimaryTimeEventIndex];
                        Int32 eventStart = info.StartInterval;
                        Int32 eventEnd = eventStart + info.NumberOfIntervals;

                        // If there's been any changes in this time event, mark all as changed.
                        for (Int32 i = eventStart; i < eventEnd; i++)
                            m_employeeScheduleMatrix[currentEmployee, i].FlagAsModified();

                        // Jumps to the last interval of the event just flagged. The loop's increment
                        // then moves to the interval right after it, so each event is flagged once per scan.
                        currentInterval = System.Math.Max(currentInterval, eventEnd - 1);
                    }
                }
            }
        }

        /// <summary>
        /// This methods reconstructs all the time events (shift, job, break) for all the employees from the
        /// employee schedule matrix.
        /// </summary>
        protected static void reconstructDataset()
        {
            // These counts feed the report summary that is appended at the end.
            Int32 numberOfShiftsCreated = 0;
            Int32 numberOfBreaksCreated = 0;
            Int32 numberOfJobsCreated = 0;

            // Recomputed with the same formula as the matrix, so the interval loop below matches
            // the matrix width.
            Int32 numberOfIntervals = Convert.ToInt32((m_scheduleBuilderRequirements.EndDate - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);

            // Must run before any rows are created. New rows lie inside the span and overlap
            // changed cells, so running the deletion afterwards would remove the rows just built.
            deleteTimeEventsForSchedulesThatHaveChanged(m_scheduleBuilderRequirements, m_employeeScheduleMatrix);

            // Go through each employee schedule to determine what to construct.  Constructed TimeEvents are automatically
            // added to the dataset as new rows.
            for (Int32 currentEmployee = 0; currentEmployee <= m_employeeScheduleMatrix.GetUpperBound(0); currentEmployee++)
            {
                // The optimizer may return more rows than there are employees. Each extra row gets
                // a placeholder employee before its intervals are read.
                Boolean isMadeUpEmployee = false;
                if (currentEmployee >= m_scheduleBuilderRequirements.SortedEmployeeList.Count)
                {
                    isMadeUpEmployee = true;
                    // Server updates are suspended while a placeholder's rows are created and
                    // resumed once that employee's row is done.
                    ServerUpdateManager.SuspendServerUpdate();
                    // createEmployee appends to SortedEmployeeList. Rows are processed in order,
                    // so each placeholder's list position equals its row index, which createShift
                    // and the others use to look up the employee ID.
                    createEmployee();
                }

                for (Int32 currentInterval = 0; currentInterval < numberOfIntervals; currentInterval++)
                {
                    EmployeeSchedule schedule = null;
                    // On an index error the interval is logged and skipped, and the loop moves on
                    // to the next one.
                    try
                    {
                        schedule = m_employeeScheduleMatrix[currentEmployee, currentInterval];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        Logger.Log(Level.ERROR, new Token("HandledEx"), "ArgumentOutOfRangeException at step 4");
                        Logger.Log(Level.ERROR, new Token("HandledEx"), "Index: currentEmployee[{0}], currentInterval[{1}]", currentEmployee, currentInterval);
                        Logger.Log(Level.ERROR, new Token("HandledEx"), "EmployeeSchedule: {0}", schedule);
                        Logger.Log(Level.ERROR, new Token("HandledEx"), "Range: {0}, {0}", m_employeeScheduleMatrix.GetUpperBound(0), m_employeeScheduleMatrix.GetUpperBound(1));
                        continue;
                    }

                    // Unchanged cells keep their existing rows, which the deletion step also left
                    // in place. Unscheduled changed cells need no row, since their old event was
                    // already deleted.
                    if (schedule.HasChanged == true && schedule.ScheduledState != ScheduleState.Unscheduled)
                    {
                        // Any cell carrying one of the ScheduledHere bits starts a full rebuild of
                        // the shift it belongs to.
                        if (isPartOfShiftOnThisSchedule(schedule.ScheduledState))
                        {
                            //Get the shift out of the list of shifts we are keeping track of.  
                            //Builds up the details of the associated shift that this interval is a part of.
                            PrimaryTimeEventInfo shiftAttributes;
                            try
                            {
                                // The event index recorded for this cell supplies the shift's full
                                // extent, which may begin before the current interval.
                                shiftAttributes = m_primaryTimeEventInfoList[schedule.PrimaryTimeEventIndex];
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "ArgumentOutOfRangeException at step 5");
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "Index: PrimaryTimeEventIndex[{0}]", schedule.PrimaryTimeEventIndex);
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "EmployeeSchedule: {0}", schedule);
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "Range: {0}", m_primaryTimeEventInfoList.Count);
                                continue;
                            }

                            //Create this associated shift.
                            TimeEventData.tblShiftTimeEventRow shiftRow = createShift(m_scheduleBuilderRequirements,
                                                                        currentEmployee,
                                                                        schedule,
                                                                        shiftAttributes.StartInterval,
                                                                        shiftAttributes.NumberOfIntervals);
                            // The shift's type comes from the first changed cell reached, through
                            // its PrimaryTimeEventTypeIndex.
                            numberOfShiftsCreated++;

                            // The value -1 means no open break or job run, and 255 means no job
                            // type in that slot. Each of the three runs below is tracked
                            // separately.
                            Int32 firstBreakStartInterval = -1;
                            Int32 currBreakTypeID = -1;
                            Int32 firstJobStartInterval = -1;
                            Int32 firstJobID = 255;
                            Int32 secondJobStartInterval = -1;
                            Int32 secondJobID = 255;
                            // Holds the interval reached after the shift's inner loop, so the
                            // outer loop can resume past it.
                            Int32 memoizedcurrentInterval;

                            //Go through the intervals of the shift.  Each change of break type or job type
                            //ends the current break or job and starts a new one.
                            for (currentInterval = shiftAttributes.StartInterval; currentInterval < shiftAttributes.StartInterval + shiftAttributes.NumberOfIntervals; currentInterval++)
                            {

                                // A failed read is logged and the interval skipped, with any open
                                // runs left as they were.
                                try
                                {
                                    schedule = m_employeeScheduleMatrix[currentEmployee, currentInterval];
                                }
                                catch (ArgumentOutOfRangeException)
                                {
                                    Logger.Log(Level.ERROR, new Token("HandledEx"), "ArgumentOutOfRangeException at step 5.1");
                                    Logger.Log(Level.ERROR, new Token("HandledEx"), "Index: currentEmployee[{0}], currentInterval[{1}]", currentEmployee, currentInterval);
                                    Logger.Log(Level.ERROR, new Token("HandledEx"), "EmployeeSchedule: {0}", schedule);
                                    Logger.Log(Level.ERROR, new Token("HandledEx"), "Range: {0}, {0}", m_employeeScheduleMatrix.GetUpperBound(0), m_employeeScheduleMatrix.GetUpperBound(1));
                                    continue;
                                }

                                // "Set" the BreakType of this interval to the completeBreakType.
                                if (isBreak(schedule.ScheduledState))
                                {
                                    // Opens a break run at the first break interval.
                                    if (firstBreakStartInterval == -1)
                                    {
                                        firstBreakStartInterval = currentInterval;
                                        currBreakTypeID = schedule.BreakTypeIndex;
                                    }
                                    else if (currBreakTypeID != schedule.BreakTypeIndex)
                                    {
                                        // A change of break type closes the current run and opens
                                        // a new one at this interval. Example: a run opened at
                                        // interval 10 and closed at 14 becomes one break of 4
                                        // intervals. Only the type is compared, so two adjacent
                                        // breaks of the same type become a single row.
                                        createEmbedded(EventType.Break,
                                                       m_scheduleBuilderRequirements,
                                                       currBreakTypeID,
                                                       shiftRow,
                                                       firstBreakStartInterval,
                                                       (currentInterval - firstBreakStartInterval));

                                        numberOfBreaksCreated++;
                                        firstBreakStartInterval = currentInterval;
                                        currBreakTypeID = schedule.BreakTypeIndex;
                                    }
                                }
                                else if (!isBreak(schedule.ScheduledState) && firstBreakStartInterval != -1)
                                {
                                    // Leaving break intervals closes any open run.
                                    createEmbedded(EventType.Break,
                                                   m_scheduleBuilderRequirements,
                                                   currBreakTypeID,
                                                   shiftRow,
                                                   firstBreakStartInterval,
                                                   (currentInterval - firstBreakStartInterval));

                                    numberOfBreaksCreated++;
                                    firstBreakStartInterval = -1;
                                    currBreakTypeID = -1;
                                }

                                // "Set" the JobType of this interval to the completeJobType.
                                if (isJob(schedule.ScheduledState))
                                {
                                    // The first and second job slots are tracked as two
                                    // independent runs, each opened, switched or closed by its own
                                    // slot value.
                                    if (schedule.FirstJobTypeIndex != 255 && firstJobID == 255)
                                    {
                                        firstJobStartInterval = currentInterval;
                                        firstJobID = schedule.FirstJobTypeIndex;
                                    }
                                    else if (schedule.FirstJobTypeIndex != 255 && schedule.FirstJobTypeIndex != firstJobID)
                                    {
                                        // A different first-slot type closes the current
                                        // first-slot job and opens the new one here.
                                        createEmbedded(EventType.Job,
                                                       m_scheduleBuilderRequirements,
                                                       firstJobID,
                                                       shiftRow,
                                                       firstJobStartInterval,
                                                       (currentInterval - firstJobStartInterval));

                                        numberOfJobsCreated++;
                                        firstJobStartInterval = currentInterval;
                                        firstJobID = schedule.FirstJobTypeIndex;
                                    }
                                    else if (schedule.FirstJobTypeIndex == 255 && firstJobID != 255)
                                    {
                                        // An empty first slot inside a job interval closes the
                                        // open first-slot job.
                                        createEmbedded(EventType.Job,
                                                       m_scheduleBuilderRequirements,
                                                       firstJobID,
                                                       shiftRow,
                                                       firstJobStartInterval,
                                                       (currentInterval - firstJobStartInterval));

                                        numberOfJobsCreated++;
                                        firstJobStartInterval = -1;
                                        firstJobID = 255;
                                    }

                                    // The second slot follows the same three cases as the first.
                                    if (schedule.SecondJobTypeIndex != 255 && secondJobID == 255)
                                    {
                                        secondJobStartInterval = currentInterval;
                                        secondJobID = schedule.SecondJobTypeIndex;
                                    }
                                    else if (schedule.SecondJobTypeIndex != 255 && schedule.SecondJobTypeIndex != secondJobID)
                                    {
                                        createEmbedded(EventType.Job,
                                                       m_scheduleBuilderRequirements,
                                                       secondJobID,
                                                       shiftRow,
                                                       secondJobStartInterval,
                                                       (currentInterval - secondJobStartInterval));

                                        numberOfJobsCreated++;
                                        secondJobStartInterval = currentInterval;
                                        secondJobID = schedule.SecondJobTypeIndex;
                                    }
                                    else if (schedule.SecondJobTypeIndex == 255 && secondJobID != 255)
                                    {
                                        createEmbedded(EventType.Job,
                                                       m_scheduleBuilderRequirements,
                                                       secondJobID,
                                                       shiftRow,
                                                       secondJobStartInterval,
                                                       (currentInterval - secondJobStartInterval));

                                        numberOfJobsCreated++;
                                        secondJobStartInterval = -1;
                                        secondJobID = 255;
                                    }
                                }
                                else if (!isJob(schedule.ScheduledState) && (firstJobStartInterval != -1 || secondJobStartInterval != -1))
                                {
                                    // A non-job interval closes whichever job runs are still open.
                                    if (firstJobStartInterval != -1)
                                    {
                                        createEmbedded(EventType.Job,
                                                       m_scheduleBuilderRequirements,
                                                       firstJobID,
                                                       shiftRow,
                                                       firstJobStartInterval,
                                                       (currentInterval - firstJobStartInterval));

                                        numberOfJobsCreated++;
                                        firstJobStartInterval = -1;
                                        firstJobID = 255;
                                    }

                                    if (secondJobStartInterval != -1)
                                    {
                                        createEmbedded(EventType.Job,
                                                       m_scheduleBuilderRequirements,
                                                       secondJobID,
                                                       shiftRow,
                                                       secondJobStartInterval,
                                                       (currentInterval - secondJobStartInterval));

                                        numberOfJobsCreated++;
                                        secondJobStartInterval = -1;
                                        secondJobID = 255;
                                    }
                                }
                            }

                            // After the loop currentInterval equals the shift's end, so runs still
                            // open close at the shift's last interval. Example: a shift covering
                            // 40 through 71 with a break opened at 68 gives a break of 72 - 68 = 4
                            // intervals.
                            if (firstBreakStartInterval != -1)
                            {
                                createEmbedded(EventType.Break,
                                               m_scheduleBuilderRequirements,
                                               currBreakTypeID,
                                               shiftRow,
                                               firstBreakStartInterval,
                                               (currentInterval - firstBreakStartInterval));

                                numberOfBreaksCreated++;
                            }

                            // Same closing at the shift's end for an open first-slot job.
                            if (firstJobStartInterval != -1)
                            {
                                createEmbedded(EventType.Job,
                                               m_scheduleBuilderRequirements,
                                               firstJobID,
                                               shiftRow,
                                               firstJobStartInterval,
                                               (currentInterval - firstJobStartInterval));

                                numberOfJobsCreated++;
                            }

                            // Same closing at the shift's end for an open second-slot job.
                            if (secondJobStartInterval != -1)
                            {
                                createEmbedded(EventType.Job,
                                               m_scheduleBuilderRequirements,
                                               secondJobID,
                                               shiftRow,
                                               secondJobStartInterval,
                                               (currentInterval - secondJobStartInterval));

                                numberOfJobsCreated++;
                            }

                            //Reset the interval to the end of the shift to skip recreating overlapping shifts.
                            memoizedcurrentInterval = currentInterval;
                            // The outer loop shares currentInterval. Setting it one short of the
                            // shift's end makes the outer increment land on the first interval
                            // after the shift, so the shift is not created again from its later
                            // cells.
                            currentInterval = memoizedcurrentInterval - 1;

                        }
                        else if (schedule.ScheduledState == ScheduleState.TimeOff)
                        {
                            // A time-off event is rebuilt whole from its recorded extent, at most
                            // once per visit.
                            PrimaryTimeEventInfo timeOffTimeEvent;
                            try
                            {
                                timeOffTimeEvent = m_primaryTimeEventInfoList[schedule.PrimaryTimeEventIndex];
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "ArgumentOutOfRangeException at step 5.2");
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "Index: PrimaryTimeEventIndex[{0}]", schedule.PrimaryTimeEventIndex);
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "EmployeeSchedule: {0}", schedule);
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "Range: {0}", m_primaryTimeEventInfoList.Count);
                                continue;
                            }

                            // The type comes from this cell's PrimaryTimeEventTypeIndex, a row
                            // position in the time-off type table.
                            createTimeOff(m_scheduleBuilderRequirements,
                                          currentEmployee,
                                          schedule,
                                          timeOffTimeEvent.StartInterval,
                                          timeOffTimeEvent.NumberOfIntervals);

                            // Skips to the event's last interval, so the outer increment moves
                            // past it.
                            currentInterval = timeOffTimeEvent.StartInterval + timeOffTimeEvent.NumberOfIntervals - 1;
                        }
                        else if (schedule.ScheduledState == ScheduleState.Unavailable)
                        {
                            // Unavailable events are rebuilt the same way, without a type.
                            PrimaryTimeEventInfo unavailableTimeEvent;
                            try
                            {
                                unavailableTimeEvent = m_primaryTimeEventInfoList[schedule.PrimaryTimeEventIndex];
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "ArgumentOutOfRangeException at step 5.2");
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "Index: PrimaryTimeEventIndex[{0}]", schedule.PrimaryTimeEventIndex);
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "EmployeeSchedule: {0}", schedule);
                                Logger.Log(Level.ERROR, new Token("HandledEx"), "Range: {0}", m_primaryTimeEventInfoList.Count);
                                continue;
                            }

                            createUnavailable(m_scheduleBuilderRequirements,
                                              currentEmployee,
                                              unavailableTimeEvent.StartInterval,
                                              unavailableTimeEvent.NumberOfIntervals);

                            // Skips to the event's last interval, so the outer increment moves
                            // past it.
                            currentInterval = unavailableTimeEvent.StartInterval + unavailableTimeEvent.NumberOfIntervals - 1;
                        }
                    }
                }

                // Matches the suspend call above, so each placeholder row has one suspend and one
                // resume.
                if (isMadeUpEmployee)
                    ServerUpdateManager.ResumeServerUpdate();
            }

            // Only nonzero counts add a sentence to the summary.
            StringBuilder sbSummaryEditions = new StringBuilder();

            if (numberOfShiftsCreated > 0)
                sbSummaryEditions.Append(String.Format(Strings.BuilderReport_Summary_ShiftsCreated, numberOfShiftsCreated));
            if (numberOfBreaksCreated > 0)
                sbSummaryEditions.Append(String.Format(Strings.BuilderReport_Summary_BreaksCreated, numberOfBreaksCreated));
            if (numberOfJobsCreated > 0)
                sbSummaryEditions.Append(String.Format(Strings.BuilderReport_Summary_FixedJobsCreated, numberOfJobsCreated));

            // Appends to the deletion summary that deleteTimeEventsForSchedulesThatHaveChanged
            // wrote.
            m_scheduleBuilderReport.SummaryText += sbSummaryEditions.ToString();
        }

        /// <summary>
        /// This method takes the preemptive step of deleting time event rows from the dataset that intersect
        /// with the changed m_employeeScheduleMatrix.  The number of deleted rows is added to the summary report
        /// when finished.
        /// </summary>
        private static void deleteTimeEventsForSchedulesThatHaveChanged(ScheduleBuilderRequirements m_scheduleBuilderRequirements, EmployeeSchedule[,] m_employeeScheduleMatrix)
        {
            // The parameters share names with the static fields and hide them inside this method,
            // while m_boundedSnapToGrid and m_scheduleBuilderReport still refer to the statics.
            Int32 numberOfShiftsDeleted = 0;
            Int32 numberOfTimeOffsDeleted = 0;
            Int32 numberOfUnvailablesDeleted = 0;
            Int32 numberOfIntervals = Convert.ToInt32((m_scheduleBuilderRequirements.EndDate - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
            // Only events that overlap the scheduling span are candidates. Shifts outside the span
            // that were only counted toward the weekly totals are never deleted.
            String timeEventFilter = buildTimeEventFilter(m_scheduleBuilderRequirements.StartDate, m_scheduleBuilderRequirements.EndDate, SchedulingData.Instance.TimeEventData.Locale.DateTimeFormat);
            string timeEventSorting = "StartDateTime ASC";
            TimeEventData.tblPrimaryTimeEventRow[] primaryTimeEvents = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(timeEventFilter, timeEventSorting) as TimeEventData.tblPrimaryTimeEventRow[];
            foreach (TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent in primaryTimeEvents)
            {
                // Events of employees outside the build are left untouched.
                if (m_scheduleBuilderRequirements.EmployeeIndexes.ContainsKey(primaryTimeEvent.EmployeeID))
                {
                    Int32 currentEmployee = m_scheduleBuilderRequirements.EmployeeIndexes[primaryTimeEvent.EmployeeID];

                    // Extents are computed exactly as in createEmployeeScheduleMatrix, so the same
                    // cells are checked for each event.
                    Int32 eventStart = 0;
                    Int32 eventLength = 0;
                    if (primaryTimeEvent.StartDateTime >= m_scheduleBuilderRequirements.StartDate)
                    {
                        eventStart = Convert.ToInt32((primaryTimeEvent.StartDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
                        eventLength = Convert.ToInt32((primaryTimeEvent.EndDateTime - primaryTimeEvent.StartDateTime).TotalMinutes / m_boundedSnapToGrid);
                    }
                    else
                    {
                        eventLength = Convert.ToInt32((primaryTimeEvent.EndDateTime - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
                    }

                    if (eventStart + eventLength > numberOfIntervals)
                        eventLength = numberOfIntervals - eventStart;

                    // One changed cell anywhere in an event's extent is enough to delete the
                    // entire row.
                    for (Int32 currentInterval = eventStart; currentInterval < eventStart + eventLength; currentInterval++)
                    {
                        EmployeeSchedule element = m_employeeScheduleMatrix[currentEmployee, currentInterval];
                        if (element != null && element.HasChanged)
                        {
                            // Only shift, time-off and unavailable rows are deleted. Other event
                            // types are left in place, though the loop still stops at their first
                            // changed cell.
                            if (primaryTimeEvent.EventType == (byte)Common.EventType.Shift)
                            {
                                // Per standard DataRow behavior, a row added in this session is
                                // removed at once, while a stored row is only marked deleted.
                                primaryTimeEvent.Delete();
                                numberOfShiftsDeleted++;
                            }
                            else if (primaryTimeEvent.EventType == (byte)Common.EventType.Timeoff)
                            {
                                primaryTimeEvent.Delete();
                                numberOfTimeOffsDeleted++;
                            }
                            else if (primaryTimeEvent.EventType == (byte)Common.EventType.Unavailable)
                            {
                                primaryTimeEvent.Delete();
                                numberOfUnvailablesDeleted++;
                            }

                            // No need to continue through, since we're already
                            // removing this row.
                            break;
                        }
                    }
                }
            }

            // Each nonzero count adds one sentence to the summary.
            StringBuilder sbSummaryDeletions = new StringBuilder();

            if (numberOfShiftsDeleted > 0)
                sbSummaryDeletions.Append(String.Format(Strings.BuilderReport_Summary_ShiftsModifed, numberOfShiftsDeleted));
            if (numberOfTimeOffsDeleted > 0)
                sbSummaryDeletions.Append(String.Format(Strings.BuilderReport_Summary_TimeOffDeleted, numberOfTimeOffsDeleted));
            if (numberOfUnvailablesDeleted > 0)
                sbSummaryDeletions.Append(String.Format(Strings.BuilderReport_Summary_UnavailableDeleted, numberOfUnvailablesDeleted));

            // Assignment replaces any earlier summary text. This makes deletions the start of each
            // build's summary, with creations and elapsed time added later.
            m_scheduleBuilderReport.SummaryText = sbSummaryDeletions.ToString();
        }

        /// <summary>
        /// This method adds an employee that the builder thinks is necessary.
        /// </summary>
        private static void createEmployee()
        {
            // Creates a placeholder employee for a matrix row that has no real employee.
            ConfigurationData.tblEmployeeRow newEmployee = SchedulingData.Instance.ConfigurationData.tblEmployee.NewtblEmployeeRow();
            newEmployee.EmployeeID = Guid.NewGuid();
            // Numbered after the current list length. For example, with 12 employees the first
            // placeholder is named Employee 13.
            newEmployee.FullName = String.Format("Employee {0}", m_scheduleBuilderRequirements.SortedEmployeeList.Count + 1);
            // Marked as not real, so createShift records each of its shifts in the report as
            // unassigned.
            newEmployee.IsRealEmployee = false;
            SchedulingData.Instance.ConfigurationData.tblEmployee.AddtblEmployeeRow(newEmployee);

            // Appending keeps list position equal to matrix row for the row that triggered this
            // call.
            m_scheduleBuilderRequirements.SortedEmployeeList.Add(newEmployee);

            // Links the placeholder to the schedule being built so its shifts belong to that
            // schedule.
            SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.AddtblScheduleEmployeeRelationRow(SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(m_scheduleBuilderRequirements.ScheduleID), newEmployee);
        }

        /// <summary>
        /// This method creates a shift.  This appropriately adds a row to the PrimaryTimeEvent table of type
        /// Shift and to the ShiftTimeEvent table.
        /// </summary>
        /// <param name="employeeIndex">The index of the employee to associate this shift with.</param>
        /// <param name="employeeSchedule">The schedule state that holds the shift type to associate with this shift.</param>
        /// <param name="startInterval">The interval at which this shift will begin.</param>
        /// <param name="numberOfIntervals">How many intervals this shift will consume.</param>
        private static TimeEventData.tblShiftTimeEventRow createShift(ScheduleBuilderRequirements m_scheduleBuilderRequirements, Int32 employeeIndex, EmployeeSchedule employeeSchedule, Int32 startInterval, Int32 numberOfIntervals)
        {
            // Both ends come from interval numbers, so the shift's times fall on grid boundaries.
            DateTime shiftStartDateTime = getDateTimeFromInterval(startInterval, m_scheduleBuilderRequirements);
            DateTime shiftEndDateTime = getDateTimeFromInterval(startInterval + numberOfIntervals, m_scheduleBuilderRequirements);

            // The primary row is added before its shift child row, which refers to it through the
            // same TimeEventID.
            TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();

            primaryTimeEventRow.BeginEdit();
            primaryTimeEventRow.TimeEventID = Guid.NewGuid();
            primaryTimeEventRow.StartDateTime = shiftStartDateTime;
            primaryTimeEventRow.EndDateTime = shiftEndDateTime;
            primaryTimeEventRow.EmployeeID = m_scheduleBuilderRequirements.SortedEmployeeList[employeeIndex].EmployeeID;
            primaryTimeEventRow.EventType = (byte)Common.EventType.Shift;
            primaryTimeEventRow.Locked = false;
            primaryTimeEventRow.EndEdit();
            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(primaryTimeEventRow);

            // The type index comes from the cell that triggered the rebuild, read by position in
            // SelectedShiftTypes.
            Guid shiftTypeId = m_scheduleBuilderRequirements.SelectedShiftTypes[employeeSchedule.PrimaryTimeEventTypeIndex].ShiftTypeID;
            TimeEventData.tblShiftTimeEventRow shiftRow = SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.NewtblShiftTimeEventRow();
            shiftRow.BeginEdit();
            shiftRow.TimeEventID = primaryTimeEventRow.TimeEventID;
            shiftRow.ShiftTypeID = shiftTypeId;
            shiftRow.ScheduleID = m_scheduleBuilderRequirements.ScheduleID;
            shiftRow.BidStatus = 0;
            shiftRow.EndEdit();
            SchedulingData.Instance.TimeEventData.tblShiftTimeEvent.AddtblShiftTimeEventRow(shiftRow);

            // Shifts given to placeholder employees are recorded in the report by start time.
            if (m_scheduleBuilderRequirements.SortedEmployeeList[employeeIndex].IsRealEmployee == false)
            {
                m_scheduleBuilderReport.AddUnassignedShiftDate(shiftStartDateTime);
            }

            // The shift row is returned so createEmbedded can attach breaks and jobs to it.
            return shiftRow;
        }

        /// <summary>
        /// Adds one break or job row under a shift. Its offset and duration are derived from
        /// interval numbers and the shift's start time.
        /// </summary>
        private static void createEmbedded(EventType embeddedType,
                                           ScheduleBuilderRequirements m_scheduleBuilderRequirements,
                                           Int32 embeddedTypeIndex,
                                           TimeEventData.tblShiftTimeEventRow shiftTimeEventRow,
                                           Int32 startInterval,
                                           Int32 numberOfIntervals)
        {
            // Both ends fall on grid boundaries.
            DateTime embeddedStartDateTime = getDateTimeFromInterval(startInterval, m_scheduleBuilderRequirements);
            DateTime embeddedEndDateTime = getDateTimeFromInterval(startInterval + numberOfIntervals, m_scheduleBuilderRequirements);

            // Break types are read from AllBreakTypes and job types from AllJobTypes, each by the
            // index the cell stored.
            Guid embeddedTypeID = Guid.Empty;
            if (embeddedType == Common.EventType.Break)
                embeddedTypeID = m_scheduleBuilderRequirements.AllBreakTypes[embeddedTypeIndex].BreakTypeID;
            else
                embeddedTypeID = m_scheduleBuilderRequirements.AllJobTypes[embeddedTypeIndex].JobTypeID;

            TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow = SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.NewtblEmbeddedTimeEventRow();

            embeddedTimeEventRow.BeginEdit();
            embeddedTimeEventRow.TimeEventID = Guid.NewGuid();
            embeddedTimeEventRow.EventType = (Byte)embeddedType;
            embeddedTimeEventRow.EventTypeID = embeddedTypeID;
            embeddedTimeEventRow.ParentShiftID = shiftTimeEventRow.TimeEventID;
            // The offset is taken from the parent primary row's start. Example: on a 15-minute
            // grid, a shift starting at interval 36 with a break at interval 44 gives a 2-hour
            // offset.
            embeddedTimeEventRow.StartDelta = (embeddedStartDateTime - shiftTimeEventRow.tblPrimaryTimeEventRow.StartDateTime);
            embeddedTimeEventRow.Duration = (embeddedEndDateTime - embeddedStartDateTime);
            embeddedTimeEventRow.EndEdit();
            SchedulingData.Instance.TimeEventData.tblEmbeddedTimeEvent.AddtblEmbeddedTimeEventRow(embeddedTimeEventRow);
        }

        /// <summary>
        /// Rebuilds a time-off event as a primary row plus a time-off child row with the same
        /// TimeEventID.
        /// </summary>
        private static void createTimeOff(ScheduleBuilderRequirements m_scheduleBuilderRequirements,
                                          Int32 employeeIndex,
                                          EmployeeSchedule employeeSchedule,
                                          Int32 startInterval,
                                          Int32 numberOfIntervals)
        {
            DateTime timeOffStartDateTime = getDateTimeFromInterval(startInterval, m_scheduleBuilderRequirements);
            DateTime timeOffEndDateTime = getDateTimeFromInterval(startInterval + numberOfIntervals, m_scheduleBuilderRequirements);

            TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();

            primaryTimeEventRow.BeginEdit();
            primaryTimeEventRow.TimeEventID = Guid.NewGuid();
            primaryTimeEventRow.StartDateTime = timeOffStartDateTime;
            primaryTimeEventRow.EndDateTime = timeOffEndDateTime;
            primaryTimeEventRow.EmployeeID = m_scheduleBuilderRequirements.SortedEmployeeList[employeeIndex].EmployeeID;
            primaryTimeEventRow.EventType = (Byte)Common.EventType.Timeoff;
            primaryTimeEventRow.Locked = false;
            primaryTimeEventRow.EndEdit();
            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(primaryTimeEventRow);

            // The type is read back by row position in the time-off type table, matching how
            // createEmployeeScheduleMatrix stored it.
            Guid timeOffTypeId = ((ConfigurationData.tblTimeOffTypeRow)SchedulingData.Instance.ConfigurationData.tblTimeOffType.Rows[employeeSchedule.PrimaryTimeEventTypeIndex]).TimeOffTypeID;
            TimeEventData.tblTimeOffTimeEventRow timeOffRow = SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.NewtblTimeOffTimeEventRow();

            timeOffRow.BeginEdit();
            timeOffRow.TimeEventID = primaryTimeEventRow.TimeEventID;
            timeOffRow.TimeOffTypeID = timeOffTypeId;
            timeOffRow.EndEdit();
            SchedulingData.Instance.TimeEventData.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(timeOffRow);
        }

        /// <summary>
        /// Rebuilds an unavailable event as a single primary row with no child row.
        /// </summary>
        private static void createUnavailable(ScheduleBuilderRequirements m_scheduleBuilderRequirements,
                                              Int32 employeeIndex,
                                              Int32 startInterval,
                                              Int32 numberOfIntervals)
        {
            DateTime timeOffStartDateTime = getDateTimeFromInterval(startInterval, m_scheduleBuilderRequirements);
            DateTime timeOffEndDateTime = getDateTimeFromInterval(startInterval + numberOfIntervals, m_scheduleBuilderRequirements);

            TimeEventData.tblPrimaryTimeEventRow primaryTimeEventRow = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.NewtblPrimaryTimeEventRow();

            primaryTimeEventRow.BeginEdit();
            primaryTimeEventRow.TimeEventID = Guid.NewGuid();
            primaryTimeEventRow.StartDateTime = timeOffStartDateTime;
            primaryTimeEventRow.EndDateTime = timeOffEndDateTime;
            primaryTimeEventRow.EmployeeID = m_scheduleBuilderRequirements.SortedEmployeeList[employeeIndex].EmployeeID;
            primaryTimeEventRow.EventType = (Byte)Common.EventType.Unavailable;
            primaryTimeEventRow.Locked = false;
            primaryTimeEventRow.EndEdit();
            SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(primaryTimeEventRow);
        }

        protected static Boolean isPartOfShiftOnThisSchedule(ScheduleState state)
        {
            // True when the state shares any bit with ScheduledHere.
            return ((state & ScheduleState.ScheduledHere) != 0);
        }

        protected static Boolean isBreak(ScheduleState state)
        {
            // True when the state shares any bit with HasBreak.
            return ((state & ScheduleState.HasBreak) != 0);
        }

        protected static Boolean isJob(ScheduleState state)
        {
            // True when the state shares any bit with ScheduledJob.
            return ((state & ScheduleState.ScheduledJob) != 0);
        }

        /// <summary>
        /// This method converts an interval into a DateTime.  
        /// </summary>
        /// <param name="interval">The time interval to convert.</param>
        /// <returns>The DateTime associated with the left side of the block.</returns>
        private static DateTime getDateTimeFromInterval(Int32 interval, ScheduleBuilderRequirements m_scheduleBuilderRequirements)
        {
            // Recomputes the span's interval count so the range check matches the matrix width.
            Int32 numberOfIntervals = Convert.ToInt32((m_scheduleBuilderRequirements.EndDate - m_scheduleBuilderRequirements.StartDate).TotalMinutes / m_boundedSnapToGrid);
            DateTime output = m_scheduleBuilderRequirements.StartDate;

            // The bound is inclusive, so the span's end boundary can be returned as an event end
            // time. Any interval outside 0 through numberOfIntervals returns StartDate unchanged.
            if (interval >= 0 && interval <= numberOfIntervals)
            {
                // Example: on a 15-minute grid with StartDate at midnight, interval 37 returns
                // StartDate plus 555 minutes, which is 09:15.
                output = output.AddMinutes(interval * m_boundedSnapToGrid);
            }

            return output;
        }

        /// <summary>
        /// Builds a filter for use in DataTable.Select() that filters out time events that intersect the start and
        /// end times provided.
        /// </summary>
        /// <param name="startDateTime">The start time to filter by.</param>
        /// <param name="endDateTime">The end time to filter by.</param>
        /// <param name="dateTimeFormat">The format to use when converting DateTimes.</param>
        /// <returns>The filter expression.</returns>
        private static String buildTimeEventFilter(DateTime startDateTime, DateTime endDateTime, DateTimeFormatInfo dateTimeFormat)
        {
            // Both comparisons are strict, so an event that ends exactly at the start, or begins
            // exactly at the end, is not selected.
            StringBuilder sb = new StringBuilder();
            sb.Append("StartDateTime < '");
            // Dates are written with the given format info so DataTable.Select parses them the
            // same way as the table's locale does.
            sb.Append(endDateTime.ToString(dateTimeFormat));
            sb.Append("' AND EndDateTime > '");
            sb.Append(startDateTime.ToString(dateTimeFormat));
            sb.Append("'");

            return sb.ToString();
        }

        private static Int32 sortEmbededByStartDelta(TimeEventData.tblEmbeddedTimeEventRow firstEmbedded, TimeEventData.tblEmbeddedTimeEventRow secondEmbedded)
        {
            // A null row sorts before a non-null one, and two non-null rows are ordered by
            // StartDelta.
            Int32 compareResult = 0;

            if (firstEmbedded != null && secondEmbedded == null)
                compareResult = 1;
            else if (firstEmbedded == null && secondEmbedded != null)
                compareResult = -1;
            else
                compareResult = firstEmbedded.StartDelta.CompareTo(secondEmbedded.StartDelta);

            return compareResult;
        }

        private static void cleanStaticMembers()
        {
            // Every build-specific field is cleared so the next build starts from BuildSchedule's
            // own assignments.
            m_primaryTimeEventInfoList = null;
            m_employeeScheduleMatrix = null;
            m_scheduleBuilderRequirements = null;
            m_intrudingTimeEventsInSchedulingSpans = null;
            m_employeeDailyWorkHours = null;
            m_employeeWeeklyWorkHours = null;
            // Restored to the default of 15 used before any build reads the preference.
            m_boundedSnapToGrid = 15;
            m_scheduleBuildProgress = null;
            m_scheduleBuildCompleted = null;
            m_invocationTarget = null;
            // Clearing the thread makes IsBuildingSchedule false, and CancelBuildSchedule then
            // does nothing.
            m_builderThread = null;
            // Reset so the next build can be cancelled during its optimization stages.
            m_canInterruptBuild = true;
            m_scheduleBuilderReport = null;
        }
    }
}

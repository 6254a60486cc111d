/*
 * Builds a staffing schedule on employee-by-interval grids by tabu search against a per-interval
 * forecast. The constructor copies the caller's matrix into parallel per-cell arrays, converts
 * configuration into interval units and reports missing forecast and coverage. TabuGo walks
 * overlapping periods: it adds missing fixed jobs and breaks, diagnoses the period, then moves
 * breaks, moves and resizes shifts, or inserts new shifts, adding a virtual employee when needed.
 * Candidates are scored on the headcount alone through a one-slot buffer, and storeBestSolution
 * and restoreBestSolution keep the best full state. Results are written back into the caller's
 * matrix.
 */
namespace jaltaRen.CCS.ScheduleBuilder
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using jaltaRen.CCS.Common;
    using jaltaRen.CCS.Data;
    using AssignableShiftsRow = jaltaRen.CCS.Data.ConfigurationData.tblEmployeeShiftTypeRelationRow;
    using AvailabilityRow = jaltaRen.CCS.Data.ConfigurationData.tblEmployeeAvailabilityRow;
    using BreakTypeRow = jaltaRen.CCS.Data.ConfigurationData.tblBreakTypeRow;
    using JobTypeRow = jaltaRen.CCS.Data.ConfigurationData.tblJobTypeRow;
    using JobTypeSkillTyperelationRow = jaltaRen.CCS.Data.ConfigurationData.tblJobTypeSkillTypeRelationRow;
    using ScheduleRow = jaltaRen.CCS.Data.ConfigurationData.tblScheduleRow;
    using SchedulingProfileRow = jaltaRen.CCS.Data.ConfigurationData.tblEmployeeSchedulingProfileRow;
    using ShiftTypeBreakTypeRelationRow = jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeBreakTypeRelationRow;
    using ShiftTypeJobTypeRelationRow = jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeJobTypeRelationRow;
    using ShiftTypeRow = jaltaRen.CCS.Data.ConfigurationData.tblShiftTypeRow;
    using SkillProfileRow = jaltaRen.CCS.Data.ConfigurationData.tblEmployeeSkillTypeRelationRow;

    /// <summary>
    /// One instance serves one build. The constructor does all setup and TabuGo runs the search
    /// once. When virtual employees are added, numberOfEmployees and every per-employee array grow.
    /// The headcount buffer, the penalty cache and the best-solution snapshot are plain instance
    /// fields with no locking, so the instance must be used by one caller at a time.
    /// </summary>
    public class TabuOptimization
    {
        #region Constants (except initialized)

        /// <summary>
        /// Marker stored in primaryTimeEventIndexMatrix for cells that belong to no shift. The
        /// fill-in passes and legalMoveBreak test for it before using a cell's value as an index
        /// into primaryTimeEventInfoList. Cleared cells get it back whenever a shift moves away or
        /// is trimmed.
        /// </summary>
        private const int NULL_PRIMARY_BOUNDARIES_INDEX = 32767;
        /// <summary>
        /// Marker for "no type" in the shift-type, break-type and job-type matrices.
        /// isSelectedBreakType and isSelectedJobType reject it as long as fewer than byte.MaxValue
        /// types are selected. TabuGo resets change tracking on written-back cells whose shift type
        /// equals it.
        /// </summary>
        public const int NULL_TYPE_INDEX = byte.MaxValue;
        /// <summary>
        /// Marker in breakIDInShiftMatrix for cells without a break. It is set when a break is
        /// removed and when a shift moves or shrinks away from a cell.
        /// </summary>
        public const int NULL_BREAK_ID_INDEX = 7;

        /// <summary>
        /// Bounds on the weighted over/under sum that diagnosePeriod computes. A sum at or below
        /// -24 makes the period grossly under-scheduled, which sends it to shift insertion. A sum
        /// at or above +24 makes it grossly over-scheduled, which TabuGo leaves unoptimized.
        /// </summary>
        private const double GROSSLY_UNDERSCHEDULED_LIMIT = -24;
        private const double GROSSLY_OVERSCHEDULED_LIMIT = 24;
        /// <summary>
        /// Tenure passed to IntTSList.updateTS for every applied move. While isPresent reports a
        /// pair, the break, move and resize searches pass over that pair even when it would lower
        /// the penalty.
        /// </summary>
        private const int TABU_TENURE = 10;

        #endregion

        // numberOfEmployees is not constant, because virtual employees may be added
        // when the system does not have the resources to complete the schedule.
        // The virtual employees take the unscheduled shifts so as not to contribute
        // to the under-staffing problem.
        private readonly int numberOfIntervals;
        private int numberOfEmployees;

        /// <summary>
        /// Employee count at the last storeBestSolution. It starts at 0, so the first store always
        /// clones the per-employee limit arrays. restoreBestSolution shrinks numberOfEmployees back
        /// to this value when a virtual employee was added after the snapshot.
        /// </summary>
        private int best_numberOfEmployees = 0;

        /// <summary>
        /// Interval length in minutes. Every configured duration is converted with integer
        /// division, so 50 minutes at 15-minute intervals becomes 3 intervals and any remainder is
        /// dropped.
        /// </summary>
        private readonly int minutesPerInterval;
        /// <summary>
        /// Computed as 24 * (60 / minutesPerInterval), which is 96 at 15-minute intervals. The
        /// inner integer division means minutesPerInterval must divide 60 for a day to map to a
        /// whole number of intervals.
        /// </summary>
        private readonly int intervalsPerDay;
        /// <summary>
        /// Length of one optimization window: 7.5 days when balancing over the week, 1.5 days
        /// otherwise. Consecutive windows start intervalsPerDay / 2 less than this apart, so each
        /// window shares half a day with the next one.
        /// </summary>
        private int intervalsPerSchedulingPeriod;
        /// <summary>
        /// Day the schedule week begins on, as an integer comparable with (int)DayOfWeek, where
        /// Sunday is 0. It is read from the schedule row.
        /// </summary>
        private readonly int firstDayOfScheduleWeek;
        private readonly int schedulingStartDateDayOfWeek;
        /// <summary>
        /// Position of the start date inside the schedule week, 0 to 6. With a Monday week start
        /// (1) and a Wednesday start date (3) the value is 2. Adding a day offset to it and
        /// dividing by 7 gives the index into employeeWeeklyWorkedHours.
        /// </summary>
        private readonly int schedulingStartDateDayOfSchedulingWeek;

        private readonly DateTime scheduleStartDate;  // used to compute the day offset for the yearly output
        private readonly DateTime annualStartDate;    // the month,day that define the span of the year.

        /// <summary>
        /// One flag per day counted from the start date. Excluded days get no inserted shifts, and
        /// prepareStaff freezes existing shifts that touch them.
        /// </summary>
        private bool[] excludedDays;

        /// <summary>
        /// The tabu loops stop once the period penalty is at or below maximumTolerablePenalty, or
        /// once maximumNumberOfTabuIterationWithoutBenefit iterations pass without a new best.
        /// numberOfOptimizationIterations caps the outer rounds in optimizeCurrentSchedule and
        /// insertShiftsAndOptimize.
        /// </summary>
        private readonly int maximumTolerablePenalty;
        private readonly int maximumNumberOfTabuIterationWithoutBenefit;
        private readonly int numberOfOptimizationIterations;
        /// <summary>
        /// Weight between under- and over-staffing, used by diagnosePeriod and
        /// calculatePeriodPenalty. At 4 both sides weigh the same. Values below 4 punish surplus
        /// staff harder, and values above 4 punish shortfalls harder.
        /// </summary>
        private readonly int schedulingBalance;
        /// <summary>
        /// These two flags let the move and resize searches change shifts that were not generated
        /// in this run, split by the shift's lock flag. Shifts generated in this run skip both
        /// checks.
        /// </summary>
        private readonly bool optimizeExistingLockedShifts;
        private readonly bool optimizeExistingUnlockedShifts;
        /// <summary>
        /// Switch the move-shift and resize-shift searches on or off inside
        /// optimizeCurrentSchedule.
        /// </summary>
        private readonly bool optimizeShiftPlacement;
        private readonly bool optimizeShiftSize;
        /// <summary>
        /// Lets tabuOptimizeByInsertingShift add a virtual employee when no real employee can take
        /// an improving shift.
        /// </summary>
        private readonly bool scheduleUnassignedShifts;

        // variables used for requirement overrides
        private readonly int numberOfSelectedBreaks;
        /// <summary>
        /// Counts of the selected break and fixed-job types. Any index below the count is treated
        /// as selected by isSelectedBreakType and isSelectedJobType.
        /// </summary>
        private readonly int numberOfSelectedFixedJobs;
        /// <summary>
        /// Each override switches off one rule: the daily, weekly or yearly caps, the minimum gap
        /// between shifts, availability windows, cells marked Unavailable or TimeOff, per-day shift
        /// assignments, or skill requirements.
        /// </summary>
        private readonly bool overrideDailyWorkHours;
        private readonly bool overrideWeeklyWorkHours;
        private readonly bool overrideYearyWorkHours;
        private readonly bool overrideMinimumTimeBetweenShifts;
        private readonly bool overrideAvailability;
        private readonly bool overrideUnavailable;
        private readonly bool overrideTimeOff;
        private readonly bool overrideAssignedShifts;
        private readonly bool overrideSkills;

        /// <summary>
        /// The constructor replaces these defaults. scheduleShifts gates shift insertion. The three
        /// break flags decide where breaks are added: on new shifts, or on existing unlocked and
        /// locked shifts. The last two flags also decide whether legalMoveBreak may move breaks on
        /// existing shifts.
        /// </summary>
        private readonly bool scheduleShifts = true;
        private readonly bool scheduleBreaksOnNewShifts = true;
        private readonly bool scheduleBreaksOnExistingUnlockedShifts = true;
        private readonly bool scheduleBreaksOnExistingLockedShifts = true;

        /// <summary>
        /// Switches the break-moving search on or off.
        /// </summary>
        private readonly bool optimizeBreaks = true;

        /// <summary>
        /// Decide whether fixed jobs are added to newly inserted fixed shifts, and whether
        /// addMissingFixedJobsToShifts adds them to existing unlocked or locked shifts.
        /// </summary>
        private readonly bool scheduleFixedJobsOnNewFixedShifts = true;
        private readonly bool scheduleFixedJobsOnExistingUnlockedFixedShifts = true;
        private readonly bool scheduleFixedJobsOnExistingLockedFixedShifts = true;

        /// <summary>
        /// The caller's matrix. The constructor reads it once, and TabuGo writes the results back
        /// into it. TabuGo swaps in a larger copy when used virtual employees remain.
        /// </summary>
        private EmployeeSchedule[,] m_employeeScheduleMatrix;

        /// <summary>
        /// Shared with the caller. Each entry gives a shift's start interval and length, and is
        /// reached through the values in primaryTimeEventIndexMatrix. Moves and resizes write
        /// updated entries back to the same index, and inserted shifts are appended.
        /// restoreBestSolution reloads the list's contents from the snapshot.
        /// </summary>
        private List<PrimaryTimeEventInfo> primaryTimeEventInfoList;
        /// <summary>
        /// Snapshot of the event list's entries, taken by storeBestSolution and reloaded by
        /// restoreBestSolution.
        /// </summary>
        private PrimaryTimeEventInfo[] best_primaryTimeEventInfoList;

        // primaryTimeEventsIntruding is a local version of masterPrimaryTimeEventsIntruding that is limited to current period
        private Dictionary<int, int> masterPrimaryTimeEventsIntruding;
        /// <summary>
        /// Events listed here are frozen for the current period. The fill-in passes,
        /// legalMoveBreak, legalMoveShift and legalResizeShift all leave them unchanged, and
        /// prepareStaff ignores them when it sets employee spans.
        /// </summary>
        private Dictionary<int, int> primaryTimeEventsIntruding;

        /// <summary>
        /// A value of -1 marks an interval without a forecast. The penalty and the diagnosis skip
        /// such intervals, and the constructor reports them as missing when they fall inside
        /// business hours.
        /// </summary>
        private readonly int[] numberOfEmployeesForecasted;   // in base units of a person
        /// <summary>
        /// Holds two values per interval: [i,0] is the last difference seen and [i,1] is its
        /// penalty. calculatePeriodPenalty fills both.
        /// </summary>
        private double[,] penaltyCache;

        /// <summary>
        /// Per interval, the number of employees counted as taking calls: inside a shift and free
        /// of any break or non-ACD job flag. The penalty reads only this array, so every routine
        /// that adds or removes those flags adjusts the count in the same step.
        /// </summary>
        private int[] numberOfEmployeesScheduled;
        private int[] best_numberOfEmployeesScheduled;

        /// <summary>
        /// Scratch copy used by one tentative evaluation at a time; see bufferEmployeesScheduled.
        /// </summary>
        private int[] buffer_numberOfEmployeesScheduled;

        /// <summary>
        /// Worked time in intervals, per employee and day offset from the start date. It is charged
        /// to the day a shift starts and reduced by unpaid breaks. The weekly and yearly arrays are
        /// indexed by schedule-week number and by getYearIndexFromDayOffset.
        /// </summary>
        private int[,] employeeDailyWorkedHours;
        private int[,] best_employeeDailyWorkedHours;

        private int[,] employeeWeeklyWorkedHours;
        private int[,] best_employeeWeeklyWorkedHours;

        private int[,] employeeYearlyWorkedHours;
        private int[,] best_employeeYearlyWorkedHours;

        /// <summary>
        /// ScheduleState flags per employee and interval: HasWork for shift cells, plus break and
        /// job flags. The other [employee, interval] arrays below hold the same cell's event, type,
        /// break and job indexes and flags. Every move copies and clears all of them together.
        /// </summary>
        private ScheduleState[,] scheduleStateMatrix;
        private ScheduleState[] buffer_scheduleStateMatrix;
        private ScheduleState[,] best_scheduleStateMatrix;

        /// <summary>
        /// Index into primaryTimeEventInfoList of the shift covering each cell, or
        /// NULL_PRIMARY_BOUNDARIES_INDEX for no shift.
        /// </summary>
        private int[,] primaryTimeEventIndexMatrix;
        private int[,] best_primaryTimeEventIndexMatrix;

        /// <summary>
        /// Index of each cell's shift type among the selected shift types, or NULL_TYPE_INDEX.
        /// </summary>
        private int[,] primaryTimeEventTypeIndexMatrix;
        private int[,] best_primaryTimeEventTypeIndexMatrix;

        /// <summary>
        /// Break type and break identifier per cell. All cells of one break share both values.
        /// legalMoveBreak finds a break's first cell by checking where the identifier changes.
        /// </summary>
        private int[,] breakTypeIndexMatrix;
        private int[,] best_breakTypeIndexMatrix;

        private int[,] breakIDInShiftMatrix;
        private int[,] best_breakIDInShiftMatrix;

        /// <summary>
        /// First and embedded (second) fixed-job type per cell. They match the ACDJob/NonACDJob and
        /// EmbeddedACDJob/EmbeddedNonACDJob flags that addJobStateAtInterval sets.
        /// </summary>
        private int[,] firstJobTypeIndexMatrix;
        private int[,] best_firstJobTypeIndexMatrix;

        private int[,] secondJobTypeIndexMatrix;
        private int[,] best_secondJobTypeIndexMatrix;

        /// <summary>
        /// Per-cell copies of the caller's recurring, locked and generated flags. Breaks on
        /// recurring shifts never move. Generated cells were inserted in this run and skip the
        /// lock-based switches.
        /// </summary>
        private bool[,] isRecurringMatrix;
        private bool[,] best_isRecurringMatrix;

        private bool[,] isLockedMatrix;
        private bool[,] best_isLockedMatrix;
        private bool[,] isGeneratedMatrix;
        private bool[,] best_isGeneratedMatrix;

        private DateTime processingStartDateTime;

        // Events

        private ScheduleBuildProgressHandler scheduleBuildProgress;

        // Reports

        private ScheduleBuilderReport scheduleBuilderReport;

        // Progress

        private int totalMajorSteps;
        /// <summary>
        /// Progress counters. TabuGo sets the total to the number of periods plus two and counts
        /// one step per period. OnScheduleBuildProgress never reports a step above the total.
        /// </summary>
        private int currentMajorStep;

        // Breaks

        private int[] breakDuration;   // in intervals
        /// <summary>
        /// All break arrays are indexed by position in AllBreakTypes. Earliest start and latest end
        /// are offsets from the shift start. For a fixed break, the latest end is simply its
        /// earliest start plus its duration.
        /// </summary>
        private int[] breakMinimumTimeToQualify;    // in intervals
        private int[] breakEarliestStartTime;    // in intervals from shift start
        private int[] breakLatestEndTime;    // in intervals from shift start
        private int[] breakMinimumTimeBeforeEndOfShift;   // in intervals
        private bool[] breakIsPaid;

        // Jobs

        private int[] jobStartTime;
        /// <summary>
        /// Indexed by position in AllJobTypes. Only fixed jobs get a start offset and duration; all
        /// other jobs keep 0 for both.
        /// </summary>
        private int[] jobDuration;
        private bool[] jobIsACD;

        // Use jagged arrays for skills

        private int[][] jobSkillsRelation;
        /// <summary>
        /// For each job, parallel arrays of required skill indexes and minimum levels. The entry is
        /// null when skills are overridden or the job needs none, and hasJobSkills treats null as
        /// no requirement.
        /// </summary>
        private int[][] jobSkillLevelsRelation;

        // Shifts

        private int numberOfShiftTypes;
        /// <summary>
        /// Indexed by position in SelectedShiftTypes. A latest start may exceed intervalsPerDay
        /// when the start window crosses midnight.
        /// </summary>
        private int[] shiftMinimumDuration;   // in intervals
        private int[] shiftMaximumDuration;   // in intervals
        private int[] shiftEarliestStartTime;    // in intervals of day
        private int[] shiftLatestStartTime;    // in intervals of day
        /// <summary>
        /// Rows of (selected shift type, selected break type). shiftTypeFixedJobTypeRelations holds
        /// rows of (selected shift type, selected fixed job type), and only fixed shift types have
        /// them.
        /// </summary>
        private int[,] shiftTypeBreakTypeRelations;
        private int[,] shiftTypeFixedJobTypeRelations;

        // Personnel

        // AVAILABILITY:
        //    exist: must be within the dictionaries' arrays
        //    doesn't exist: assume person available 24/7, scheduler will
        //    enforce business hours
        private int[] employeeMinimumTimeBetweenShifts;
        /// <summary>
        /// Snapshots of the per-employee limit arrays. storeBestSolution refreshes them only when
        /// the employee count changes, because only insertVirtualEmployee alters these arrays.
        /// </summary>
        private int[] best_employeeMinimumTimeBetweenShifts;

        private int[] employeeMinimumDailyWorkHours;
        private int[] best_employeeMinimumDailyWorkHours;

        private int[] employeeMaximumDailyWorkHours;
        private int[] best_employeeMaximumDailyWorkHours;

        private int[] employeeMinimumWeeklyWorkHours;
        private int[] best_employeeMinimumWeeklyWorkHours;

        private int[] employeeMaximumWeeklyWorkHours;
        private int[] best_employeeMaximumWeeklyWorkHours;

        private int[] employeeMinimumYearlyWorkHours;
        private int[] best_employeeMinimumYearlyWorkHours;

        private int[] employeeMaximumYearlyWorkHours;
        private int[] best_employeeMaximumYearlyWorkHours;

        /// <summary>
        /// Per employee and DayOfWeek, a SortedList mapping window start to inclusive window end,
        /// both in intervals of the day. An end past intervalsPerDay runs into the next day. A row
        /// of all nulls means no records, which counts as always available. A null day in a filled
        /// row means unavailable that day.
        /// </summary>
        private SortedList<int, int>[,] employeeAvailability;
        private SortedList<int, int>[,] best_employeeAvailability;

        /// <summary>
        /// Indexed as [employee, selected shift type, DayOfWeek] and set from the
        /// employee-to-shift-type rows. Shift insertion uses it unless overrideAssignedShifts is
        /// set.
        /// </summary>
        private bool[,,] employeeAssignedShifts;
        private bool[,,] best_employeeAssignedShifts;

        // this needs to be reset at the beginning of the period
        private int[] employeeScheduleStartIntervalInPeriod;
        private int[] best_employeeScheduleStartIntervalInPeriod;

        /// <summary>
        /// Each employee's first work interval of a non-frozen shift in the current period, and the
        /// last interval before that work stops; -1 means none. The optimizers skip employees whose
        /// start is -1.
        /// </summary>
        private int[] employeeScheduleEndIntervalInPeriod;
        private int[] best_employeeScheduleEndIntervalInPeriod;

        // skills

        private int[,] employeeSkills;

        // Coverage
        private int[,] businessHours;

        /// <summary>
        /// Timed by startTimeOptimization and endTimeOptimization around the whole run in TabuGo.
        /// </summary>
        System.Diagnostics.Stopwatch m_optimizationStopWatch = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Copies the caller's matrix into the per-cell arrays and converts configuration rows into
        /// interval units for the selected employees and types. It also writes missing-forecast and
        /// missing-coverage spans into the report. Row i must be the i-th entry of
        /// SortedEmployeeList, and EmployeeIndexes must map each employee ID to that same row.
        /// </summary>
        public TabuOptimization(
            EmployeeSchedule[,] employeeScheduleMatrix,
            int[] forecast,
            List<PrimaryTimeEventInfo> primaryTimeEventInfoList,
            Dictionary<int, int> primaryTimeEventsIntruding,
            int[,] employeeDailyWorkedHours,
            int[,] employeeWeeklyWorkedHours,
            int[,] employeeYearlyWorkedHours,
            ScheduleBuilderRequirements scheduleBuilderRequirements,
            int minutesPerInterval,
            ScheduleBuildProgressHandler scheduleBuildProgressHandler,
            ScheduleBuilderReport scheduleBuilderReport)
        {
            processingStartDateTime = DateTime.Now;

            // The matrix's rows give the employee count and its columns the interval count of the
            // whole build; every per-cell array below uses this shape.
            numberOfEmployees = employeeScheduleMatrix.GetUpperBound(0) + 1;
            numberOfIntervals = employeeScheduleMatrix.GetUpperBound(1) + 1;
            this.minutesPerInterval = minutesPerInterval;
            intervalsPerDay = 24 * (60 / minutesPerInterval);

            if (scheduleBuilderRequirements.BalanceOverTheWeek)
            {
                intervalsPerSchedulingPeriod = (7 * intervalsPerDay) + (intervalsPerDay / 2); // 7 days + 12 hours
            }
            else
            {
                intervalsPerSchedulingPeriod = intervalsPerDay + (intervalsPerDay / 2);  // 1 day + 12 hours
            }

            Guid scheduleID = scheduleBuilderRequirements.ScheduleID;

            maximumTolerablePenalty = scheduleBuilderRequirements.MaximumTolerablePenalty;
            maximumNumberOfTabuIterationWithoutBenefit = scheduleBuilderRequirements.MaximumNumberOfTabuIterationWithoutBenefit;
            numberOfOptimizationIterations = scheduleBuilderRequirements.NumberOfOptimizationIterations;
            schedulingBalance = scheduleBuilderRequirements.SchedulingBalance;

            scheduleShifts = scheduleBuilderRequirements.ScheduleShifts;
            optimizeExistingLockedShifts = scheduleBuilderRequirements.OptimizeLockedShifts;
            optimizeExistingUnlockedShifts = scheduleBuilderRequirements.OptimizeUnlockedShifts;
            optimizeShiftPlacement = scheduleBuilderRequirements.OptimizeShiftPlacement;
            optimizeShiftSize = scheduleBuilderRequirements.OptimizeShiftSize;
            scheduleUnassignedShifts = scheduleBuilderRequirements.ScheduleUnassignedShifts;

            scheduleBreaksOnNewShifts = scheduleBuilderRequirements.ScheduleBreakOnNewShift;
            scheduleBreaksOnExistingLockedShifts = scheduleBuilderRequirements.ScheduleBreakOnExistingLockedShift;
            scheduleBreaksOnExistingUnlockedShifts = scheduleBuilderRequirements.ScheduleBreakOnExistingUnlockedShift;

            optimizeBreaks = scheduleBuilderRequirements.OptimizeBreaks;
            numberOfSelectedBreaks = scheduleBuilderRequirements.SelectedBreakTypes.Count;

            scheduleFixedJobsOnNewFixedShifts = scheduleBuilderRequirements.ScheduleFixedJobsOnNewFixedShifts;
            scheduleFixedJobsOnExistingLockedFixedShifts = scheduleBuilderRequirements.ScheduleFixedJobsOnExistingLockedFixedShifts;
            scheduleFixedJobsOnExistingUnlockedFixedShifts = scheduleBuilderRequirements.ScheduleFixedJobsOnExistingUnlockedFixedShifts;
            numberOfSelectedFixedJobs = scheduleBuilderRequirements.SelectedFixedJobTypes.Count;


            overrideDailyWorkHours = scheduleBuilderRequirements.OverrideDailyWorkHours;
            overrideWeeklyWorkHours = scheduleBuilderRequirements.OverrideWeeklyWorkHours;
            overrideYearyWorkHours = scheduleBuilderRequirements.OverrideYearlyWorkHours;
            overrideMinimumTimeBetweenShifts = scheduleBuilderRequirements.OverrideMinimumTimeBetweenShifts;
            overrideAvailability = scheduleBuilderRequirements.OverrideAvailability;
            overrideUnavailable = scheduleBuilderRequirements.OverrideUnavailable;
            overrideTimeOff = scheduleBuilderRequirements.OverrideTimeOff;
            overrideAssignedShifts = scheduleBuilderRequirements.OverrideAssignedShifts;
            overrideSkills = scheduleBuilderRequirements.OverrideSkill;

            // The schedule row supplies the week's first day and the annual start used for yearly
            // worked-hour indexes, so it must exist for ScheduleID.
            ScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(scheduleID);
            firstDayOfScheduleWeek = scheduleRow.FirstDayOfScheduleWeek;

            scheduleStartDate = scheduleBuilderRequirements.StartDate;
            annualStartDate = scheduleRow.AnnualStartDate;

            // DayOfWeek numbers run from Sunday (0) to Saturday (6). C# % keeps the sign of its
            // left operand, so a negative result is lifted by 7. Example: a Saturday (6) week
            // start with a Monday (1) start date gives (1 - 6) % 7 = -5, then 2.
            schedulingStartDateDayOfWeek = (int)scheduleBuilderRequirements.StartDate.DayOfWeek;
            schedulingStartDateDayOfSchedulingWeek = (schedulingStartDateDayOfWeek - firstDayOfScheduleWeek) % 7;
            schedulingStartDateDayOfSchedulingWeek = schedulingStartDateDayOfSchedulingWeek < 0 ? schedulingStartDateDayOfSchedulingWeek + 7 : schedulingStartDateDayOfSchedulingWeek;
            businessHours = scheduleBuilderRequirements.BusinessHours;

            m_employeeScheduleMatrix = employeeScheduleMatrix;
            this.primaryTimeEventInfoList = primaryTimeEventInfoList;
            this.masterPrimaryTimeEventsIntruding = primaryTimeEventsIntruding;

            // Must run before the shift-assignment loop below, which reads shiftEarliestStartTime,
            // shiftLatestStartTime and shiftMaximumDuration. This method fills those arrays, and
            // it also reads overrideSkills, which is set above.
            populateTimeEventConfig(scheduleBuilderRequirements);

            numberOfEmployeesForecasted = new int[numberOfIntervals];
            penaltyCache = new double[numberOfIntervals, 2];

            numberOfEmployeesScheduled = new int[numberOfIntervals];
            buffer_numberOfEmployeesScheduled = new int[numberOfIntervals];
            best_numberOfEmployeesScheduled = new int[numberOfIntervals];

            scheduleStateMatrix = new ScheduleState[numberOfEmployees, numberOfIntervals];
            buffer_scheduleStateMatrix = new ScheduleState[numberOfIntervals];
            best_scheduleStateMatrix = new ScheduleState[numberOfEmployees, numberOfIntervals];

            primaryTimeEventIndexMatrix = new int[numberOfEmployees, numberOfIntervals];
            best_primaryTimeEventIndexMatrix = new int[numberOfEmployees, numberOfIntervals];

            primaryTimeEventTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];
            best_primaryTimeEventTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];

            breakTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];
            best_breakTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];

            breakIDInShiftMatrix = new int[numberOfEmployees, numberOfIntervals];
            best_breakIDInShiftMatrix = new int[numberOfEmployees, numberOfIntervals];

            firstJobTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];
            best_firstJobTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];

            secondJobTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];
            best_secondJobTypeIndexMatrix = new int[numberOfEmployees, numberOfIntervals];

            isRecurringMatrix = new bool[numberOfEmployees, numberOfIntervals];
            best_isRecurringMatrix = new bool[numberOfEmployees, numberOfIntervals];

            isLockedMatrix = new bool[numberOfEmployees, numberOfIntervals];
            best_isLockedMatrix = new bool[numberOfEmployees, numberOfIntervals];
            isGeneratedMatrix = new bool[numberOfEmployees, numberOfIntervals];
            best_isGeneratedMatrix = new bool[numberOfEmployees, numberOfIntervals];

            employeeMinimumTimeBetweenShifts = new int[numberOfEmployees];
            employeeMinimumDailyWorkHours = new int[numberOfEmployees];
            employeeMaximumDailyWorkHours = new int[numberOfEmployees];
            employeeMinimumWeeklyWorkHours = new int[numberOfEmployees];
            employeeMaximumWeeklyWorkHours = new int[numberOfEmployees];
            employeeMinimumYearlyWorkHours = new int[numberOfEmployees];
            employeeMaximumYearlyWorkHours = new int[numberOfEmployees];
            // Availability and assignments are indexed by DayOfWeek, not by schedule-week day. The
            // second dimension of employeeAssignedShifts takes the selected shift index but is
            // sized by the full shift-type table.
            employeeAvailability = new SortedList<int, int>[numberOfEmployees, (int)DayOfWeek.Saturday + 1];
            employeeAssignedShifts = new bool[numberOfEmployees, SchedulingData.Instance.ConfigurationData.tblShiftType.Count, (int)DayOfWeek.Saturday + 1];
            employeeSkills = new int[numberOfEmployees, SchedulingData.Instance.ConfigurationData.tblSkillType.Count];

            // CopyTo throws if the forecast is longer than the interval count. A shorter forecast
            // leaves trailing intervals at 0, which the penalty treats as a target of zero staff.
            forecast.CopyTo(numberOfEmployeesForecasted, 0);

            // Whole days between the start and end dates. Both excludedDays and the
            // missing-forecast scan use it.
            int totalDays = (int)(scheduleBuilderRequirements.EndDate - scheduleBuilderRequirements.StartDate).TotalDays;

            #region Missing Forecast Detection

            for (int i = 0; i < totalDays; i++)
            {
                // Each day is scanned over business hours only. The scan runs from the opening
                // interval up to the closing interval, or to the end of the day when closing is
                // -1. Every bound is shifted by the day's offset and clipped to the forecast
                // length.
                int actualDayOfWeek = (schedulingStartDateDayOfWeek + i) % 7;
                int dayBusinessHoursStartInterval = businessHours[actualDayOfWeek, 0] + (i * intervalsPerDay);
                int dayBusinessHoursEndInterval = System.Math.Min(forecast.Length, ((businessHours[actualDayOfWeek, 1] == -1 ? intervalsPerDay : businessHours[actualDayOfWeek, 1]) + (i * intervalsPerDay)));
                DateTime startMissingForecast = DateTime.MinValue;

                for (int j = dayBusinessHoursStartInterval; j < dayBusinessHoursEndInterval; j++)
                {
                    // A run of -1 values becomes one span: it opens at the first missing interval
                    // and closes at the first interval that has a value. Those two times are then
                    // converted to minutes from the start date.
                    if (forecast[j] == -1 && startMissingForecast == DateTime.MinValue)
                    {
                        startMissingForecast = scheduleBuilderRequirements.StartDate.AddMinutes(j * minutesPerInterval);
                    }
                    else if (forecast[j] != -1 && startMissingForecast != DateTime.MinValue)
                    {
                        scheduleBuilderReport.AddMissingForecast(startMissingForecast, scheduleBuilderRequirements.StartDate.AddMinutes(j * minutesPerInterval));
                        startMissingForecast = DateTime.MinValue;
                    }
                }

                // A run still open when the day's scan ends is reported up to one interval past
                // the scanned end.
                if (startMissingForecast != DateTime.MinValue)
                {
                    scheduleBuilderReport.AddMissingForecast(startMissingForecast, scheduleBuilderRequirements.StartDate.AddMinutes((dayBusinessHoursEndInterval + 1) * minutesPerInterval));
                }
            }

            #endregion

            // Existing work counts toward the headcount only when CountExistingShifts is set. Even
            // then, only cells without a break or non-ACD job count, which is the same rule
            // addBreakStateAtInterval and addJobStateAtInterval keep later.
            for (int i = 0; i < numberOfEmployees; i++)
            {
                for (int j = 0; j < numberOfIntervals; j++)
                {
                    scheduleStateMatrix[i, j] = employeeScheduleMatrix[i, j].ScheduledState;
                    if (scheduleBuilderRequirements.CountExistingShifts && scheduleStateMatrix[i, j].HasFlag(ScheduleState.HasWork) &&
                        (scheduleStateMatrix[i, j] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob | ScheduleState.HasBreak)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[j]++;
                    }
                }
            }


            // The employee index is the position in SortedEmployeeList. Each availability row,
            // sorted by day and start time, becomes one window in intervals of the day for that
            // weekday.
            for (int i = 0; i < scheduleBuilderRequirements.SortedEmployeeList.Count; i++)
            {
                foreach (AvailabilityRow availabilityRow in SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(
                    string.Format("EmployeeID = '{0}'", scheduleBuilderRequirements.SortedEmployeeList[i].EmployeeID), "DayOfWeek, StartTimeOfDay") as AvailabilityRow[])
                {
                    SortedList<int, int> dailyEmployeeAvailability = null;

                    if (employeeAvailability[i, (int)availabilityRow.DayOfWeek] == null)
                    {
                        dailyEmployeeAvailability = new SortedList<int, int>();
                        employeeAvailability[i, (int)availabilityRow.DayOfWeek] = dailyEmployeeAvailability;
                    }
                    else
                    {
                        dailyEmployeeAvailability = employeeAvailability[i, (int)availabilityRow.DayOfWeek];
                    }
                    // The start is rounded up to a whole interval when its minute part is not on
                    // an interval boundary. At 15-minute intervals, 8:10 gives 490 / 15 = 32,
                    // which is raised to 33 (8:15).
                    int intervalAvailabilityStart = (int)availabilityRow.StartTimeOfDay.TotalMinutes / minutesPerInterval;

                    if ((availabilityRow.StartTimeOfDay.Minutes % minutesPerInterval) != 0)
                    {
                        intervalAvailabilityStart++;

                    }
                    // The end is floored and made inclusive. At 15-minute intervals, 17:00 gives
                    // 1020 / 15 - 1 = 67, the interval that starts at 16:45.
                    int intervalAvailabilityEnd = (int)availabilityRow.EndTimeOfDay.TotalMinutes / minutesPerInterval - 1;

                    // A window whose end comes before its start runs past midnight. At 96
                    // intervals per day, 22:00 to 02:00 gives start 88 and end 7, which is stored
                    // as 7 + 96 = 103.
                    if (intervalAvailabilityEnd < intervalAvailabilityStart)
                    {
                        intervalAvailabilityEnd += intervalsPerDay;
                    }
                    // SortedList.Add throws ArgumentException when two rows for the same employee
                    // and day start in the same interval.
                    dailyEmployeeAvailability.Add(intervalAvailabilityStart, intervalAvailabilityEnd);
                }
            }

            // The worked-hour arrays come from the caller and are updated in place until a restore
            // swaps in the snapshot arrays. Their snapshots start empty, with the same shape.
            this.employeeDailyWorkedHours = employeeDailyWorkedHours;
            this.best_employeeDailyWorkedHours = new int[employeeDailyWorkedHours.GetLength(0), employeeDailyWorkedHours.GetLength(1)];
            this.employeeWeeklyWorkedHours = employeeWeeklyWorkedHours;
            this.best_employeeWeeklyWorkedHours = new int[employeeWeeklyWorkedHours.GetLength(0), employeeWeeklyWorkedHours.GetLength(1)];
            this.employeeYearlyWorkedHours = employeeYearlyWorkedHours;
            this.best_employeeYearlyWorkedHours = new int[employeeYearlyWorkedHours.GetLength(0), employeeYearlyWorkedHours.GetLength(1)];

            // Excluded dates outside the range from StartDate up to, but not including, EndDate
            // are ignored.
            excludedDays = new bool[totalDays];

            for (int i = 0; i < scheduleBuilderRequirements.ExcludedDates.Count; i++)
            {
                int dayOffset = (scheduleBuilderRequirements.ExcludedDates[i] - scheduleBuilderRequirements.StartDate).Days;

                if (dayOffset > -1 && dayOffset < excludedDays.Length)
                {
                    excludedDays[dayOffset] = true;
                }
            }

            // Default caps in intervals for employees without a profile row: a full day, a full
            // week, and 366 days. The minimums stay 0.
            for (int i = 0; i < numberOfEmployees; i++)
            {
                employeeMaximumDailyWorkHours[i] = intervalsPerDay;
                employeeMaximumWeeklyWorkHours[i] = (intervalsPerDay * 7);
                employeeMaximumYearlyWorkHours[i] = (intervalsPerDay * (365 + 1));
            }

            // Only profiles of employees in this build are read. A null column falls back to the
            // default above, and set values are truncated to whole intervals: 7 h 50 min at
            // 15-minute intervals is 470 / 15 = 31.
            for (int i = 0; i < SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.Count; i++)
            {
                SchedulingProfileRow schedulingProfileRow = SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile[i];

                if (scheduleBuilderRequirements.EmployeeIndexes.ContainsKey(schedulingProfileRow.EmployeeID))
                {
                    if (!schedulingProfileRow.IsMinimumDailyWorkTimeNull())
                    {
                        employeeMinimumDailyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (int)schedulingProfileRow.MinimumDailyWorkTime.TotalMinutes / minutesPerInterval;
                    }
                    else
                    {
                        employeeMinimumDailyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = 0;
                    }

                    if (!schedulingProfileRow.IsMaximumDailyWorkTimeNull())
                    {
                        employeeMaximumDailyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (int)schedulingProfileRow.MaximumDailyWorkTime.TotalMinutes / minutesPerInterval;
                    }
                    else
                    {
                        employeeMaximumDailyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = intervalsPerDay;
                    }

                    if (!schedulingProfileRow.IsMinimumWeeklyWorkTimeNull())
                    {
                        employeeMinimumWeeklyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (int)schedulingProfileRow.MinimumWeeklyWorkTime.TotalMinutes / minutesPerInterval;
                    }
                    else
                    {
                        employeeMinimumWeeklyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = 0;
                    }

                    if (!schedulingProfileRow.IsMaximumWeeklyWorkTimeNull())
                    {
                        employeeMaximumWeeklyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (int)schedulingProfileRow.MaximumWeeklyWorkTime.TotalMinutes / minutesPerInterval;
                    }
                    else
                    {
                        employeeMaximumWeeklyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (intervalsPerDay * 7);
                    }

                    if (!schedulingProfileRow.IsMinimumYearlyWorkTimeNull())
                    {
                        employeeMinimumYearlyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (int)schedulingProfileRow.MinimumYearlyWorkTime.TotalMinutes / minutesPerInterval;
                    }
                    else
                    {
                        employeeMinimumYearlyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = 0;
                    }

                    if (!schedulingProfileRow.IsMaximumYearlyWorkTimeNull())
                    {
                        employeeMaximumYearlyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (int)schedulingProfileRow.MaximumYearlyWorkTime.TotalMinutes / minutesPerInterval;
                    }
                    else
                    {
                        employeeMaximumYearlyWorkHours[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (intervalsPerDay * (365 + 1));
                    }

                    if (!schedulingProfileRow.IsMinimumTimeBetweenShiftsNull())
                    {
                        employeeMinimumTimeBetweenShifts[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = (int)schedulingProfileRow.MinimumTimeBetweenShifts.TotalMinutes / minutesPerInterval;
                    }
                    else
                    {
                        employeeMinimumTimeBetweenShifts[scheduleBuilderRequirements.EmployeeIndexes[schedulingProfileRow.EmployeeID]] = 0;
                    }
                }
            }

            // Copies every per-cell index and flag from the caller's objects into the parallel
            // arrays that the optimizers work on.
            for (int i = 0; i < numberOfEmployees; i++)
            {
                for (int j = 0; j < numberOfIntervals; j++)
                {
                    isRecurringMatrix[i, j] = employeeScheduleMatrix[i, j].IsRecurring;
                    isLockedMatrix[i, j] = employeeScheduleMatrix[i, j].IsLocked;
                    isGeneratedMatrix[i, j] = employeeScheduleMatrix[i, j].IsGenerated;
                    primaryTimeEventIndexMatrix[i, j] = employeeScheduleMatrix[i, j].PrimaryTimeEventIndex;
                    primaryTimeEventTypeIndexMatrix[i, j] = employeeScheduleMatrix[i, j].PrimaryTimeEventTypeIndex;
                    breakTypeIndexMatrix[i, j] = employeeScheduleMatrix[i, j].BreakTypeIndex;
                    firstJobTypeIndexMatrix[i, j] = employeeScheduleMatrix[i, j].FirstJobTypeIndex;
                    secondJobTypeIndexMatrix[i, j] = employeeScheduleMatrix[i, j].SecondJobTypeIndex;
                    breakIDInShiftMatrix[i, j] = employeeScheduleMatrix[i, j].BreakIDInShift;
                }
            }

            // Per DayOfWeek, the earliest start and the latest possible end (latest start plus
            // maximum duration) over the shift types that can be worked that day, in intervals of
            // the day. A value of -1 means none. Only the coverage report below uses these ranges.
            int[,] localShiftAssignmentRanges = new int[7, 2];

            for (int i = 0; i < 7; i++)
            {
                localShiftAssignmentRanges[i, 0] = -1;
                localShiftAssignmentRanges[i, 1] = -1;
            }

            // Marks each employee that has at least one assignment to a selected shift type.
            // Without the override, the other employees are reported.
            bool[] shiftMissingCheckList = new bool[numberOfEmployees];

            // If overrides are enabled, shift assignments are ignored
            for (int i = 0; i < SchedulingData.Instance.ConfigurationData.tblEmployeeShiftTypeRelation.Count; i++)
            {
                AssignableShiftsRow assignableShiftTypesRow = SchedulingData.Instance.ConfigurationData.tblEmployeeShiftTypeRelation[i];

                if (scheduleBuilderRequirements.EmployeeIndexes.ContainsKey(assignableShiftTypesRow.EmployeeID))
                {
                    // Assignments to shift types not selected for this build are dropped.
                    // selectedShiftTypeIndex is the position that every shift array uses.
                    int selectedShiftTypeIndex = scheduleBuilderRequirements.SelectedShiftTypes.IndexOf(assignableShiftTypesRow.tblShiftTypeRow);

                    if (selectedShiftTypeIndex > -1)
                    {
                        int empWithDayOff = scheduleBuilderRequirements.EmployeeIndexes[assignableShiftTypesRow.EmployeeID];

                        // The assignment flag is recorded even under overrideAssignedShifts. Only
                        // the coverage ranges and the missing-assignment report depend on the
                        // override.
                        employeeAssignedShifts[scheduleBuilderRequirements.EmployeeIndexes[assignableShiftTypesRow.EmployeeID], selectedShiftTypeIndex, (int)assignableShiftTypesRow.DayOfWeek] = true;

                        shiftMissingCheckList[empWithDayOff] = true;

                        if (!overrideAssignedShifts)
                        {

                            // Widens the day's range over all assigned types. Example: types
                            // starting 32–40 with maximum 36 and 56–60 with maximum 32 give a
                            // range of 32 to max(76, 92) = 92.
                            if ((localShiftAssignmentRanges[(int)assignableShiftTypesRow.DayOfWeek, 0] == -1) ||
                                (shiftEarliestStartTime[selectedShiftTypeIndex] < localShiftAssignmentRanges[(int)assignableShiftTypesRow.DayOfWeek, 0]))
                            {
                                localShiftAssignmentRanges[(int)assignableShiftTypesRow.DayOfWeek, 0] = shiftEarliestStartTime[selectedShiftTypeIndex];
                            }

                            if ((localShiftAssignmentRanges[(int)assignableShiftTypesRow.DayOfWeek, 1] == -1) ||
                                (shiftLatestStartTime[selectedShiftTypeIndex] + shiftMaximumDuration[selectedShiftTypeIndex] > localShiftAssignmentRanges[(int)assignableShiftTypesRow.DayOfWeek, 1]))
                            {
                                localShiftAssignmentRanges[(int)assignableShiftTypesRow.DayOfWeek, 1] = shiftLatestStartTime[selectedShiftTypeIndex] + shiftMaximumDuration[selectedShiftTypeIndex];
                            }
                        }
                    }
                }
            }

            // Without the override, employees with no assignment to any selected type are
            // reported. With it, every selected type counts for every day, so the ranges cover all
            // of them.
            if (!overrideAssignedShifts)
            {
                for (int i = 0; i < shiftMissingCheckList.Length; i++)
                {
                    if (!shiftMissingCheckList[i])
                    {
                        scheduleBuilderReport.AddEmployeeWithMissingShiftAssignement(
                            scheduleBuilderRequirements.SortedEmployeeList[i].EmployeeID);
                    }
                }
            }
            else
            {
                for (int i = 0; i < numberOfShiftTypes; i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        if ((localShiftAssignmentRanges[j, 0] == -1) ||
                            (shiftEarliestStartTime[i] < localShiftAssignmentRanges[j, 0]))
                        {
                            localShiftAssignmentRanges[j, 0] = shiftEarliestStartTime[i];
                        }

                        if ((localShiftAssignmentRanges[j, 1] == -1) ||
                            (shiftLatestStartTime[i] + shiftMaximumDuration[i] > localShiftAssignmentRanges[j, 1]))
                        {
                            localShiftAssignmentRanges[j, 1] = shiftLatestStartTime[i] + shiftMaximumDuration[i];
                        }
                    }
                }
            }

            // Skill levels per employee and skill-type position; a missing relation row means
            // level 0. Under overrideSkills the matrix stays all zero, and hasJobSkills is never
            // consulted.
            if (!overrideSkills)
            {
                for (int empIndex = 0; empIndex < scheduleBuilderRequirements.SortedEmployeeList.Count; empIndex++)
                {
                    Guid employeeID = scheduleBuilderRequirements.SortedEmployeeList[empIndex].EmployeeID;

                    for (int skillIndex = 0; skillIndex < SchedulingData.Instance.ConfigurationData.tblSkillType.Count; skillIndex++)
                    {
                        Guid skillTypeID = SchedulingData.Instance.ConfigurationData.tblSkillType[skillIndex].SkillTypeID;
                        SkillProfileRow employeeSkillTypeRelationRow = SchedulingData.Instance.ConfigurationData.tblEmployeeSkillTypeRelation.FindByEmployeeIDSkillTypeID(employeeID, skillTypeID);

                        if (employeeSkillTypeRelationRow == null)
                        {
                            employeeSkills[empIndex, skillIndex] = 0;
                        }
                        else
                        {
                            employeeSkills[empIndex, skillIndex] = employeeSkillTypeRelationRow.EmployeeSkillLevel;
                        }
                    }
                }
            }

            #region Missing Weekly Schedule Coverage Detection

            // For each weekday, business hours are compared with the day's shift range. Each
            // uncovered part is reported on every matching date from StartDate up to EndDate. The
            // report receives minutes from midnight, so the start and end values here are computed
            // in minutes.
            for (int i = 0; i < 7; i++)
            {
                int businessOpenningTime = businessHours[i, 0];
                int businessClosingTime = businessHours[i, 1];

                // Does not account for 24hr business hours (where both businessOpenningTime and businessClosingTime have 0 value)
                if (businessOpenningTime != businessClosingTime)
                {
                    // No shift type can be worked on this weekday, so the whole business day is
                    // reported, from opening to the interval after closing.
                    if ((localShiftAssignmentRanges[i, 0] == -1) && localShiftAssignmentRanges[i, 1] == -1)
                    {
                        for (DateTime trackingDate = scheduleBuilderRequirements.StartDate; trackingDate < scheduleBuilderRequirements.EndDate; trackingDate = trackingDate.AddDays(1))
                        {
                            if (i == (int)trackingDate.DayOfWeek)
                            {
                                scheduleBuilderReport.AddMissingCoverageSpan(trackingDate.AddMinutes(businessOpenningTime * minutesPerInterval), trackingDate.AddMinutes((businessClosingTime + 1) * minutesPerInterval));
                            }
                        }
                    }
                    else
                    {
                        int startIntervalToReport = 0;
                        int endIntervalToReport = 0;

                        bool openingMismatchDetected = false;

                        // Opening gap: from opening to the earliest shift start, or to closing if
                        // that comes first. A day open until midnight (closing -1) always uses the
                        // shift start. Example at 15-minute intervals: opening 28 and earliest
                        // start 32 give 420 to 480 minutes.
                        if (businessOpenningTime < localShiftAssignmentRanges[i, 0])
                        {
                            startIntervalToReport = businessOpenningTime * minutesPerInterval;
                            endIntervalToReport = (localShiftAssignmentRanges[i, 0] < businessClosingTime || businessClosingTime == -1) ? localShiftAssignmentRanges[i, 0] * minutesPerInterval : businessClosingTime * minutesPerInterval;
                            openingMismatchDetected = true;
                        }

                        if (openingMismatchDetected)
                        {
                            for (DateTime trackingDate = scheduleBuilderRequirements.StartDate; trackingDate < scheduleBuilderRequirements.EndDate; trackingDate = trackingDate.AddDays(1))
                            {
                                if (i == (int)trackingDate.DayOfWeek)
                                {
                                    scheduleBuilderReport.AddMissingCoverageSpan(trackingDate.AddMinutes(startIntervalToReport), trackingDate.AddMinutes(endIntervalToReport));
                                }
                            }
                        }

                        bool closingMismatchDetected = false;

                        // Closing gap: from the latest shift end to one interval past closing. For
                        // a day open until midnight, the gap runs from the latest shift end to
                        // midnight whenever shifts end before intervalsPerDay.
                        if ((businessClosingTime != -1) && businessClosingTime > localShiftAssignmentRanges[i, 1])
                        {
                            startIntervalToReport = localShiftAssignmentRanges[i, 1] * minutesPerInterval;
                            endIntervalToReport = (businessClosingTime + 1) * minutesPerInterval;
                            closingMismatchDetected = true;
                        }
                        else if ((businessClosingTime == -1) && (localShiftAssignmentRanges[i, 1] < intervalsPerDay))
                        {
                            startIntervalToReport = localShiftAssignmentRanges[i, 1] * minutesPerInterval;
                            endIntervalToReport = intervalsPerDay * minutesPerInterval;
                            closingMismatchDetected = true;
                        }

                        if (closingMismatchDetected)
                        {
                            for (DateTime trackingDate = scheduleBuilderRequirements.StartDate; trackingDate < scheduleBuilderRequirements.EndDate; trackingDate = trackingDate.AddDays(1))
                            {
                                if (i == (int)trackingDate.DayOfWeek)
                                {
                                    scheduleBuilderReport.AddMissingCoverageSpan(trackingDate.AddMinutes(startIntervalToReport), trackingDate.AddMinutes(endIntervalToReport));
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            this.scheduleBuildProgress = scheduleBuildProgressHandler;
            this.scheduleBuilderReport = scheduleBuilderReport;
        }

        /// <summary>
        /// Converts the break, job and selected shift-type rows into interval-based arrays and
        /// flattens the shift-to-break and shift-to-fixed-job relations into n×2 tables. Uses
        /// minutesPerInterval and overrideSkills, so both must already be set.
        /// </summary>
        private void populateTimeEventConfig(ScheduleBuilderRequirements scheduleBuilderRequirements)
        {
            // Breaks

            int breakCount = scheduleBuilderRequirements.AllBreakTypes.Count;
            breakDuration = new int[breakCount];
            breakMinimumTimeToQualify = new int[breakCount];
            breakEarliestStartTime = new int[breakCount];
            breakLatestEndTime = new int[breakCount];
            breakMinimumTimeBeforeEndOfShift = new int[breakCount];
            breakIsPaid = new bool[breakCount];

            for (int i = 0; i < breakCount; i++)
            {
                BreakTypeRow breakTypeRow = scheduleBuilderRequirements.AllBreakTypes[i];

                breakIsPaid[i] = breakTypeRow.IsPaid;
                breakMinimumTimeToQualify[i] = (int)breakTypeRow.TimeWorkedToQualify.TotalMinutes / minutesPerInterval;
                breakDuration[i] = (int)breakTypeRow.Duration.TotalMinutes / minutesPerInterval;
                breakEarliestStartTime[i] = (int)breakTypeRow.MinimumStartFromShiftStart.TotalMinutes / minutesPerInterval;
                // A fixed break has no window: its latest end equals its earliest start plus its
                // duration. Once placed at its earliest start, legalMoveBreak finds no other start
                // that fits it.
                breakLatestEndTime[i] = (breakTypeRow.IsFixed ? (breakEarliestStartTime[i] + breakDuration[i]) : (int)breakTypeRow.MaximumEndFromShiftStart.TotalMinutes / minutesPerInterval);
                breakMinimumTimeBeforeEndOfShift[i] = (int)breakTypeRow.MinimumTimeBeforeEndOfShift.TotalMinutes / minutesPerInterval;
            }

            // Jobs

            int jobCount = scheduleBuilderRequirements.AllJobTypes.Count;
            jobDuration = new int[jobCount];
            jobStartTime = new int[jobCount];
            jobIsACD = new bool[jobCount];
            jobSkillsRelation = new int[jobCount][];
            jobSkillLevelsRelation = new int[jobCount][];

            for (int skillTypeIndex = 0; skillTypeIndex < jobCount; skillTypeIndex++)
            {
                JobTypeRow jobTypeRow = scheduleBuilderRequirements.AllJobTypes[skillTypeIndex];

                jobDuration[skillTypeIndex] = jobTypeRow.IsFixed ? (int)jobTypeRow.Duration.TotalMinutes / minutesPerInterval : 0;
                jobStartTime[skillTypeIndex] = jobTypeRow.IsFixed ? (int)jobTypeRow.StartFromShiftStart.TotalMinutes / minutesPerInterval : 0;
                jobIsACD[skillTypeIndex] = jobTypeRow.IsACD;

                // Required skills are found by checking every skill type for a relation to this
                // job. The result is two parallel arrays, index and level, in skill-table order.
                if (!overrideSkills && (jobTypeRow.GettblJobTypeSkillTypeRelationRows().Length > 0))
                {
                    List<int> skillsIndexList = new List<int>();
                    List<int> skillLevelsList = new List<int>();

                    for (int skillsIndex = 0; skillsIndex < SchedulingData.Instance.ConfigurationData.tblSkillType.Count; skillsIndex++)
                    {
                        Guid skillTypeID = SchedulingData.Instance.ConfigurationData.tblSkillType[skillsIndex].SkillTypeID;
                        JobTypeSkillTyperelationRow relationRow = SchedulingData.Instance.ConfigurationData.tblJobTypeSkillTypeRelation.FindByJobTypeIDSkillTypeID(jobTypeRow.JobTypeID, skillTypeID);

                        if (relationRow != null)
                        {
                            skillsIndexList.Add(skillsIndex);
                            skillLevelsList.Add((int)relationRow.SkillLevel);
                        }
                    }

                    jobSkillsRelation[skillTypeIndex] = skillsIndexList.ToArray();
                    jobSkillLevelsRelation[skillTypeIndex] = skillLevelsList.ToArray();
                }
            }

            // Shifts

            numberOfShiftTypes = scheduleBuilderRequirements.SelectedShiftTypes.Count;
            shiftMinimumDuration = new int[numberOfShiftTypes];
            shiftMaximumDuration = new int[numberOfShiftTypes];
            shiftEarliestStartTime = new int[numberOfShiftTypes];
            shiftLatestStartTime = new int[numberOfShiftTypes];

            List<int[]> shiftTypeBreakTypeRelationList = new List<int[]>();
            List<int[]> shiftTypeFixedJobTypeRelationList = new List<int[]>();

            for (int shiftIndex = 0; shiftIndex < numberOfShiftTypes; shiftIndex++)
            {
                ShiftTypeRow shiftTypeRow = scheduleBuilderRequirements.SelectedShiftTypes[shiftIndex];

                // A fixed shift has one length and one start time. Its minimum and maximum both
                // equal the typical duration, and its latest start equals its earliest start.
                shiftMinimumDuration[shiftIndex] = shiftTypeRow.IsFixed ? (int)shiftTypeRow.TypicalDuration.TotalMinutes / minutesPerInterval : (int)shiftTypeRow.MinimumDuration.TotalMinutes / minutesPerInterval;
                shiftMaximumDuration[shiftIndex] = shiftTypeRow.IsFixed ? (int)shiftTypeRow.TypicalDuration.TotalMinutes / minutesPerInterval : (int)shiftTypeRow.MaximumDuration.TotalMinutes / minutesPerInterval;
                shiftEarliestStartTime[shiftIndex] = (int)shiftTypeRow.MinimumStartTime.TotalMinutes / minutesPerInterval;
                shiftLatestStartTime[shiftIndex] = shiftTypeRow.IsFixed ? shiftEarliestStartTime[shiftIndex] : (int)shiftTypeRow.MaximumStartTime.TotalMinutes / minutesPerInterval;

                // A start window that wraps past midnight is unrolled. At 96 intervals per day,
                // earliest 88 and latest 8 become 88 to 104.
                if (shiftLatestStartTime[shiftIndex] < shiftEarliestStartTime[shiftIndex])
                {
                    shiftLatestStartTime[shiftIndex] += intervalsPerDay;
                }

                ShiftTypeBreakTypeRelationRow[] shiftTypeBreakTypeRelationRow = shiftTypeRow.GettblShiftTypeBreakTypeRelationRows();

                // Only break types in SelectedBreakTypes produce a relation, and the stored value
                // is the index in that list. The per-break arrays are indexed by AllBreakTypes, so
                // the selected types must lead AllBreakTypes in the same order for breakDuration
                // and the others to describe the right break.
                for (int relationIndex = 0; relationIndex < shiftTypeBreakTypeRelationRow.Length; relationIndex++)
                {
                    foreach (BreakTypeRow relatedBreakTypeRow in scheduleBuilderRequirements.SelectedBreakTypes)
                    {
                        if (relatedBreakTypeRow.BreakTypeID == shiftTypeBreakTypeRelationRow[relationIndex].BreakTypeID)
                        {
                            shiftTypeBreakTypeRelationList.Add(new int[2] { shiftIndex, scheduleBuilderRequirements.SelectedBreakTypes.IndexOf(relatedBreakTypeRow) });
                            break;
                        }
                    }
                }

                // Fixed jobs attach only to fixed shift types. The stored value is the index in
                // SelectedFixedJobTypes, while the job arrays are indexed by AllJobTypes.
                if (shiftTypeRow.IsFixed)
                {
                    ShiftTypeJobTypeRelationRow[] shiftTypeJobTypeRelationRow = shiftTypeRow.GettblShiftTypeJobTypeRelationRows();

                    for (int relationIndex = 0; relationIndex < shiftTypeJobTypeRelationRow.Length; relationIndex++)
                    {
                        foreach (JobTypeRow relatedJobTypeRow in scheduleBuilderRequirements.SelectedFixedJobTypes)
                        {
                            if (relatedJobTypeRow.JobTypeID == shiftTypeJobTypeRelationRow[relationIndex].JobTypeID)
                            {
                                shiftTypeFixedJobTypeRelationList.Add(new int[2] { shiftIndex, scheduleBuilderRequirements.SelectedFixedJobTypes.IndexOf(relatedJobTypeRow) });
                                break;
                            }
                        }
                    }
                }
            }

            // Relationships
            shiftTypeBreakTypeRelations = new int[shiftTypeBreakTypeRelationList.Count, 2];

            // Copied into plain n×2 arrays. Later scans walk GetLength(0) rows and compare column
            // 0 with a shift type.
            for (int i = 0; i < shiftTypeBreakTypeRelationList.Count; i++)
            {
                shiftTypeBreakTypeRelations[i, 0] = shiftTypeBreakTypeRelationList[i][0];
                shiftTypeBreakTypeRelations[i, 1] = shiftTypeBreakTypeRelationList[i][1];
            }

            shiftTypeFixedJobTypeRelations = new int[shiftTypeFixedJobTypeRelationList.Count, 2];

            for (int i = 0; i < shiftTypeFixedJobTypeRelationList.Count; i++)
            {
                shiftTypeFixedJobTypeRelations[i, 0] = shiftTypeFixedJobTypeRelationList[i][0];
                shiftTypeFixedJobTypeRelations[i, 1] = shiftTypeFixedJobTypeRelationList[i][1];
            }
        }

        // This is the method that should be called by the U.I.
        public EmployeeSchedule[,] TabuGo()
        {
            // Runs the build period by period. Each period is first prepared and filled with
            // missing fixed jobs and breaks, then diagnosed and optimized. Afterwards unused
            // virtual employees are dropped and the state arrays are written back into the
            // caller's matrix, which is returned.
            startTimeOptimization();

            // the scheduling periods overlap by 12 hours
            int offset = 0;

            // first you need to make sure that the intervals will be scheduled in an overlapping manner
            if (schedulingStartDateDayOfSchedulingWeek != 0)
            {
                // Periods are aligned to the schedule week by starting before interval 0. Weekly
                // mode at 96 intervals per day, starting on schedule-week day 2, gives an offset
                // of -192; since -192 + 672 > 0, the first period covers intervals 0 to 527. In
                // daily mode, -192 + 96 ≤ 0, so the loop raises the offset to 0.
                offset = -(schedulingStartDateDayOfSchedulingWeek * intervalsPerDay);

                // in case the schedulingPeriod is less than 36 hours
                while (offset + intervalsPerSchedulingPeriod - (intervalsPerDay / 2) <= 0)
                {
                    offset += (intervalsPerSchedulingPeriod - (intervalsPerDay / 2));
                }
            }

            // progress Report
            totalMajorSteps = (int)System.Math.Ceiling(((double)offset + (double)numberOfIntervals) / (intervalsPerSchedulingPeriod - (intervalsPerDay / 2))) + 2;

            // Each pass handles one period; the next period starts half a day before this one
            // ends.
            for (;
                offset < numberOfIntervals;
                offset += (intervalsPerSchedulingPeriod - (intervalsPerDay / 2)))
            {
                #region Each Major step

                currentMajorStep++;

                // initializes the scheduling parameters for the current schedule period.
                prepareStaff(offset);

                // Both fill-in passes run before the diagnosis. That way the diagnosis and the
                // penalty already see the lower headcount caused by added breaks and non-ACD jobs.
                if (scheduleFixedJobsOnExistingLockedFixedShifts || scheduleFixedJobsOnExistingUnlockedFixedShifts)
                {
                    addMissingFixedJobsToShifts(offset);
                }

                if (scheduleBreaksOnExistingLockedShifts || scheduleBreaksOnExistingUnlockedShifts)
                {
                    addMissingBreaksToShifts(offset);
                }

                // isOK, noForecast and grossly over-scheduled periods are left unchanged. Only
                // gross under-staffing leads to shift insertion.
                switch (diagnosePeriod(offset))
                {
                    case DiagnosisResult.isNormal:
                    case DiagnosisResult.isLightlyUnderScheduled:
                    case DiagnosisResult.isLightlyOverScheduled:

                        // Strict tabu search optimization
                        optimizeCurrentSchedule(offset);

                        break;

                    case DiagnosisResult.isGrosslyUnderScheduled:

                        insertShiftsAndOptimize(offset);

                        break;
                }
                #endregion
            }

            endTimeOptimization("TabuGo");

            postOverUnder();

            // Remove unused virtual employees

            List<int> virtualEmployeesUnused = new List<int>();

            // Rows beyond the caller's employee count belong to virtual employees. A virtual row
            // counts as unused when it has no state in the intervals that are written back, which
            // leave out the first and last intervalsPerDay intervals.
            if (scheduleStateMatrix.GetLength(0) > m_employeeScheduleMatrix.GetLength(0))
            {
                for (int i = m_employeeScheduleMatrix.GetLength(0); (i <= scheduleStateMatrix.GetUpperBound(0)); i++)
                {
                    bool virtualStateIsUnused = true;

                    for (int j = intervalsPerDay; (j <= m_employeeScheduleMatrix.GetUpperBound(1) - intervalsPerDay); j++)
                    {
                        if (scheduleStateMatrix[i, j] != ScheduleState.Unscheduled)
                        {
                            virtualStateIsUnused = false;
                            break;
                        }
                    }

                    if (virtualStateIsUnused)
                    {
                        virtualEmployeesUnused.Add(i);
                    }
                }
            }

            // The caller's matrix is replaced only when some virtual employee is used. Array.Copy
            // treats two-dimensional arrays in row-major order, so with equal column counts the
            // existing rows land unchanged, and each new row gets fresh EmployeeSchedule objects.
            if ((scheduleStateMatrix.GetLength(0) - virtualEmployeesUnused.Count) > m_employeeScheduleMatrix.GetLength(0))
            {
                int oldLengthForEmployeeDimension = m_employeeScheduleMatrix.GetUpperBound(0);

                EmployeeSchedule[,] expandedScheduleStructure = new EmployeeSchedule[scheduleStateMatrix.GetLength(0) - virtualEmployeesUnused.Count, scheduleStateMatrix.GetLength(1)];

                Array.Copy(m_employeeScheduleMatrix, expandedScheduleStructure, m_employeeScheduleMatrix.Length);
                m_employeeScheduleMatrix = expandedScheduleStructure;

                for (int i = oldLengthForEmployeeDimension + 1; (i <= m_employeeScheduleMatrix.GetUpperBound(0)); i++)
                {
                    for (int j = 0; (j <= m_employeeScheduleMatrix.GetUpperBound(1)); j++)
                    {
                        m_employeeScheduleMatrix[i, j] = new EmployeeSchedule();
                    }
                }
            }


            // count walks the state rows and deletedEmployeeCount counts unused virtual rows
            // skipped so far, so each kept row is written to row count - deletedEmployeeCount.
            // Example: 10 real rows, virtual rows 10–12, row 11 unused: row 12 lands in row 11.
            int count = 0;
            int deletedEmployeeCount = 0;

            while (count < scheduleStateMatrix.GetLength(0))
            {
                if (!virtualEmployeesUnused.Contains(count))
                {
                    // Only intervals from intervalsPerDay to numberOfIntervals - intervalsPerDay -
                    // 1 are written back. The first and last day of the matrix keep the caller's
                    // values.
                    for (int i = intervalsPerDay; (i < numberOfIntervals - intervalsPerDay); i++)
                    {
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].ScheduledState = scheduleStateMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].PrimaryTimeEventIndex = primaryTimeEventIndexMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].PrimaryTimeEventTypeIndex = primaryTimeEventTypeIndexMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].BreakTypeIndex = breakTypeIndexMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].BreakIDInShift = breakIDInShiftMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].FirstJobTypeIndex = firstJobTypeIndexMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].SecondJobTypeIndex = secondJobTypeIndexMatrix[count, i];

                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].IsRecurring = isRecurringMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].IsLocked = isLockedMatrix[count, i];
                        m_employeeScheduleMatrix[count - deletedEmployeeCount, i].IsGenerated = isGeneratedMatrix[count, i];

                        if (m_employeeScheduleMatrix[count - deletedEmployeeCount, i].PrimaryTimeEventTypeIndex == NULL_TYPE_INDEX)
                        {
                            m_employeeScheduleMatrix[count - deletedEmployeeCount, i].ResetHasChanges();
                        }
                    }
                }
                else
                {
                    deletedEmployeeCount++;
                }
                count++;
            }

            return m_employeeScheduleMatrix;
        }

        /// <summary>
        /// Classifies a period by a weighted sum of scheduled minus forecast over its forecast
        /// intervals. At balance 4 both sides weigh 1, so thirty intervals each one person short
        /// sum to -30, which is grossly under-scheduled. A sum of exactly 0 gives isOK when every
        /// difference is 0 and isNormal otherwise.
        /// </summary>
        private DiagnosisResult diagnosePeriod(int periodOffsetFromStart)
        {
            double totalOverUnder = 0;
            int greatestOverUnderDifference = 0;
            bool noForecast = true;
            DiagnosisResult result = DiagnosisResult.isOK;

            // The window is clipped to the matrix, so a first period that starts at a negative
            // offset is shorter than the others.
            int intervalOffsetStart = periodOffsetFromStart < 0 ? 0 : periodOffsetFromStart;
            int intervalOffsetEnd = periodOffsetFromStart + intervalsPerSchedulingPeriod > numberOfIntervals ? numberOfIntervals : periodOffsetFromStart + intervalsPerSchedulingPeriod;

            for (int i = intervalOffsetStart; i < intervalOffsetEnd; i++)
            {
                if (numberOfEmployeesForecasted[i] != -1)
                {
                    int difference = numberOfEmployeesScheduled[i] - numberOfEmployeesForecasted[i];

                    double overUnderOffset = 0;

                    // the scheduling balance weights over- against under-scheduling
                    if (difference > 0)
                    {
                        // Surpluses are multiplied by 2 - balance / 4 and shortfalls by balance /
                        // 4. At balance 2 a surplus counts 1.5 and a shortfall 0.5; at balance 6
                        // it is the reverse.
                        overUnderOffset = difference * (2 - (double)schedulingBalance / 4);
                    }
                    else if (difference < 0)
                    {
                        overUnderOffset = difference * ((double)schedulingBalance / 4);
                    }

                    totalOverUnder += overUnderOffset;

                    // Keeps the signed difference with the largest magnitude. Only its comparison
                    // with zero matters, when the weighted sum is exactly 0.
                    if (System.Math.Abs(difference) > System.Math.Abs(greatestOverUnderDifference))
                    {
                        greatestOverUnderDifference = difference;
                    }
                    noForecast = false;
                }
            }

            if (noForecast)
            {
                result = DiagnosisResult.noForecast;
            }
            else if (totalOverUnder < 0)
            {
                if (totalOverUnder <= GROSSLY_UNDERSCHEDULED_LIMIT)
                {
                    result = DiagnosisResult.isGrosslyUnderScheduled;
                }
                else
                {
                    result = DiagnosisResult.isLightlyUnderScheduled;
                }
            }
            else if (totalOverUnder > 0)
            {
                if (totalOverUnder >= GROSSLY_OVERSCHEDULED_LIMIT)
                {
                    result = DiagnosisResult.isGrosslyOverScheduled;
                }
                else
                {
                    result = DiagnosisResult.isLightlyOverScheduled;
                }
            }
            else if (totalOverUnder == 0)
            {
                if (greatestOverUnderDifference == 0)
                {
                    result = DiagnosisResult.isOK;
                }
                else
                {
                    // the over and under cancel each other out
                    result = DiagnosisResult.isNormal;
                }
            }

            return result;
        }

        /// <summary>
        /// Handles a grossly under-staffed period. It first optimizes the existing shifts, then
        /// repeatedly inserts shifts and re-optimizes after each successful insertion. The loop
        /// ends when a round fails to lower the penalty strictly, or after
        /// numberOfOptimizationIterations rounds.
        /// </summary>
        private void insertShiftsAndOptimize(int periodOffsetFromStart)
        {
            optimizeCurrentSchedule(periodOffsetFromStart);

            double previousPenalty = double.MaxValue;
            double initialPenalty = calculatePeriodPenalty(periodOffsetFromStart);

            for (int i = 0; (initialPenalty < previousPenalty && i < numberOfOptimizationIterations); initialPenalty = calculatePeriodPenalty(periodOffsetFromStart), i++)
            {
                previousPenalty = initialPenalty;

                bool optimizedShift = false;

                // With scheduleShifts off nothing is inserted, the penalty stays the same, and the
                // loop ends after one round.
                if (scheduleShifts)
                {
                    optimizedShift = tabuOptimizeByInsertingShift(periodOffsetFromStart);
                }

                if (optimizedShift)
                {
                    // start over and optimize again if something changed.
                    optimizeCurrentSchedule(periodOffsetFromStart);
                }

            } // loop to keep growing the periods if progress is being made
        }

        /// <summary>
        /// Runs rounds of three per-employee tabu searches: moving breaks, then moving shifts, then
        /// resizing shifts, each only for employees with movable work in the period. Each round
        /// recomputes the period penalty, and the loop stops when a round does not lower it
        /// strictly or after numberOfOptimizationIterations rounds.
        /// </summary>
        private void optimizeCurrentSchedule(int periodOffsetFromStart)
        {
            double previousTemperature = double.MaxValue;
            double currentTemperature = calculatePeriodPenalty(periodOffsetFromStart);

            // repeat until we can't make any differences
            for (int i = 0; (currentTemperature < previousTemperature && i < numberOfOptimizationIterations); currentTemperature = calculatePeriodPenalty(periodOffsetFromStart), i++)
            {
                previousTemperature = currentTemperature;

                #region Options 20, 30, 40

                if (optimizeBreaks)
                {
                    for (int j = 0; j < numberOfEmployees; j++)
                    {
                        // A start of -1 means the employee has no unfrozen work in this period, so
                        // there is nothing for the search to move.
                        if (employeeScheduleStartIntervalInPeriod[j] != -1)
                        {
                            OnScheduleBuildProgress(string.Format(Strings.ProgressOptimizingBreaks, j));
                            tabuOptimizeByMovingBreaks(j, periodOffsetFromStart);
                        }
                    }
                }

                if (optimizeShiftPlacement)
                {
                    for (int j = 0; j < numberOfEmployees; j++)
                    {
                        if (employeeScheduleStartIntervalInPeriod[j] != -1)
                        {
                            OnScheduleBuildProgress(string.Format(Strings.ProgressMovingShifts, j));
                            tabuOptimizeByMovingShifts(j, periodOffsetFromStart);
                        }
                    }
                }

                if (optimizeShiftSize)
                {
                    for (int j = 0; j < numberOfEmployees; j++)
                    {
                        if (employeeScheduleStartIntervalInPeriod[j] != -1)
                        {
                            OnScheduleBuildProgress(string.Format(Strings.ProgressResizingShifts, j));
                            tabuOptimizeByResizingShifts(j, periodOffsetFromStart);
                        }
                    }
                }
                #endregion

            } // optimization loop
        }

        /// <summary>
        /// Adds configured fixed jobs that existing shifts in the period lack. Frozen and generated
        /// shifts are skipped, as are shifts whose lock state the fixed-job switches exclude. Each
        /// missing job tied to the shift type is placed at its fixed offset, provided the employee
        /// has the skills and the job fits inside the shift.
        /// </summary>
        private void addMissingFixedJobsToShifts(int periodOffsetFromStart)
        {
            for (int employeeIndex = 0; employeeIndex < numberOfEmployees; employeeIndex++)
            {
                if (employeeScheduleStartIntervalInPeriod[employeeIndex] != -1)
                {
                    // The scan runs from the period start, clipped at 0, to the period end or the
                    // matrix end. After each shift it jumps to that shift's last interval.
                    for (int interval = periodOffsetFromStart < 0 ? 0 : periodOffsetFromStart; (interval < periodOffsetFromStart + intervalsPerSchedulingPeriod) && (interval < numberOfIntervals); interval++)
                    {

                        int primaryEventIndex = primaryTimeEventIndexMatrix[employeeIndex, interval];
                        int primaryEventTypeIndex = primaryTimeEventTypeIndexMatrix[employeeIndex, interval];

                        if ((primaryEventIndex != NULL_PRIMARY_BOUNDARIES_INDEX) && (primaryEventTypeIndex != NULL_TYPE_INDEX))
                        {

                            PrimaryTimeEventInfo primaryEvent = primaryTimeEventInfoList[primaryEventIndex];
                            bool isGenerated = isGeneratedMatrix[employeeIndex, interval];

                            if ((!primaryTimeEventsIntruding.ContainsKey(primaryEventIndex)) && (!isGenerated) && canInsertEmbeddedOnShiftLockState(employeeIndex, interval, false))
                            {
                                // Job types already in the shift, as first or embedded job, are
                                // collected so that no job is added twice. Only selected types are
                                // collected.
                                HashSet<int> localJobTypeList = new HashSet<int>();

                                for (int primaryEventInterval = primaryEvent.StartInterval; primaryEventInterval < (primaryEvent.StartInterval + primaryEvent.NumberOfIntervals); primaryEventInterval++)
                                {
                                    if (isSelectedJobType(firstJobTypeIndexMatrix[employeeIndex, primaryEventInterval]) && (!localJobTypeList.Contains(firstJobTypeIndexMatrix[employeeIndex, primaryEventInterval])))
                                    {
                                        localJobTypeList.Add(firstJobTypeIndexMatrix[employeeIndex, primaryEventInterval]);
                                    }
                                    if (isSelectedJobType(secondJobTypeIndexMatrix[employeeIndex, primaryEventInterval]) && (!localJobTypeList.Contains(secondJobTypeIndexMatrix[employeeIndex, primaryEventInterval])))
                                    {
                                        localJobTypeList.Add(secondJobTypeIndexMatrix[employeeIndex, primaryEventInterval]);
                                    }
                                }

                                int fixedJobTypesCount = shiftTypeFixedJobTypeRelations.GetLength(0);

                                for (int shiftTypeFixedJobTypeRelationsIndex = 0; shiftTypeFixedJobTypeRelationsIndex < fixedJobTypesCount; shiftTypeFixedJobTypeRelationsIndex++)
                                {
                                    if (primaryEventTypeIndex == shiftTypeFixedJobTypeRelations[shiftTypeFixedJobTypeRelationsIndex, 0])
                                    {
                                        int jobTypeIndex = shiftTypeFixedJobTypeRelations[shiftTypeFixedJobTypeRelationsIndex, 1];

                                        if (overrideSkills || hasJobSkills(employeeIndex, jobTypeIndex))
                                        {
                                            // A job fits when its offset plus its duration stays
                                            // within the shift length. Offset 4 with duration 8
                                            // exactly fills a 12-interval shift.
                                            if ((!localJobTypeList.Contains(jobTypeIndex)) && (jobStartTime[jobTypeIndex] + jobDuration[jobTypeIndex] <= primaryEvent.NumberOfIntervals))
                                            {
                                                int jobStartInterval = primaryEvent.StartInterval + jobStartTime[jobTypeIndex];
                                                int jobEndInterval = jobStartInterval + jobDuration[jobTypeIndex];
                                                bool hasAllRoomToPaste = true;
                                                bool hasAtLeastPartialRoomToPaste = true;

                                                // No room when the job would end past the last
                                                // interval. If any job cell already holds a first
                                                // job, the new job cannot take the first slot; it
                                                // can still be embedded unless some cell also holds
                                                // an embedded job. A clean window gets a first job,
                                                // a partly taken one an embedded job.
                                                if (numberOfIntervals - 1 < jobEndInterval)
                                                {
                                                    hasAllRoomToPaste = false;
                                                    hasAtLeastPartialRoomToPaste = false;
                                                }
                                                else
                                                {
                                                    for (int jobInterval = jobStartInterval; jobInterval < jobEndInterval; jobInterval++)
                                                    {
                                                        if ((scheduleStateMatrix[employeeIndex, jobInterval] & (ScheduleState.ACDJob | ScheduleState.NonACDJob)) != ScheduleState.Unscheduled)
                                                        {
                                                            hasAllRoomToPaste = false;

                                                            for (int embeddedJobInterval = jobStartInterval; embeddedJobInterval < jobEndInterval; embeddedJobInterval++)
                                                            {
                                                                if ((scheduleStateMatrix[employeeIndex, embeddedJobInterval] & (ScheduleState.EmbeddedACDJob | ScheduleState.EmbeddedNonACDJob)) != ScheduleState.Unscheduled)
                                                                {
                                                                    hasAtLeastPartialRoomToPaste = false;
                                                                    break;
                                                                }
                                                            }

                                                            break;
                                                        }
                                                    }
                                                }

                                                if (hasAllRoomToPaste)
                                                {
                                                    for (int jobInterval = jobStartInterval; jobInterval < jobEndInterval; jobInterval++)
                                                    {
                                                        addJobStateAtInterval(employeeIndex, jobInterval, jobTypeIndex, true);
                                                    }
                                                }
                                                else if (hasAtLeastPartialRoomToPaste)
                                                {
                                                    for (int jobInterval = jobStartInterval; jobInterval < jobEndInterval; jobInterval++)
                                                    {
                                                        addJobStateAtInterval(employeeIndex, jobInterval, jobTypeIndex, false);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }

                            interval = primaryEvent.StartInterval + primaryEvent.NumberOfIntervals - 1; // jump forward in the next loop increment testing only the top primary events.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds configured breaks that existing shifts in the period lack, using the same frozen,
        /// generated and lock-state rules as the fixed-job pass. Each missing break type whose
        /// qualifying time fits the shift length goes at its earliest start offset. It is placed
        /// only if none of its cells already holds a break and it ends inside the matrix.
        /// </summary>
        private void addMissingBreaksToShifts(int periodOffsetFromStart)
        {
            for (int employeeIndex = 0; employeeIndex < numberOfEmployees; employeeIndex++)
            {
                if (employeeScheduleStartIntervalInPeriod[employeeIndex] != -1)
                {
                    for (int interval = periodOffsetFromStart < 0 ? 0 : periodOffsetFromStart; (interval < periodOffsetFromStart + intervalsPerSchedulingPeriod) && (interval < numberOfIntervals); interval++)
                    {

                        int primaryEventIndex = primaryTimeEventIndexMatrix[employeeIndex, interval];
                        int primaryEventTypeIndex = primaryTimeEventTypeIndexMatrix[employeeIndex, interval];

                        if ((primaryEventIndex != NULL_PRIMARY_BOUNDARIES_INDEX) && (primaryEventTypeIndex != NULL_TYPE_INDEX))
                        {

                            PrimaryTimeEventInfo primaryEvent = primaryTimeEventInfoList[primaryEventIndex];
                            bool isGenerated = isGeneratedMatrix[employeeIndex, interval];

                            if ((!primaryTimeEventsIntruding.ContainsKey(primaryEventIndex)) && (!isGenerated) && canInsertEmbeddedOnShiftLockState(employeeIndex, interval, true))
                            {

                                // Selected break types already in the shift are collected. Their
                                // count is the first identifier given to new breaks, which then
                                // count upward.
                                List<int> localBreakTypeList = new List<int>();

                                for (int primaryEventInterval = primaryEvent.StartInterval; primaryEventInterval < (primaryEvent.StartInterval + primaryEvent.NumberOfIntervals); primaryEventInterval++)
                                {
                                    if (isSelectedBreakType(breakTypeIndexMatrix[employeeIndex, primaryEventInterval]) && (!localBreakTypeList.Contains(breakTypeIndexMatrix[employeeIndex, primaryEventInterval])))
                                    {
                                        localBreakTypeList.Add(breakTypeIndexMatrix[employeeIndex, primaryEventInterval]);
                                    }
                                }

                                int breakTypesCount = shiftTypeBreakTypeRelations.GetLength(0);
                                int breakIDID = localBreakTypeList.Count;

                                for (int shiftTypeBreakTypeRelationsIndex = 0; shiftTypeBreakTypeRelationsIndex < breakTypesCount; shiftTypeBreakTypeRelationsIndex++)
                                {
                                    if (primaryEventTypeIndex == shiftTypeBreakTypeRelations[shiftTypeBreakTypeRelationsIndex, 0])
                                    {
                                        int breakTypeIndex = shiftTypeBreakTypeRelations[shiftTypeBreakTypeRelationsIndex, 1];

                                        // A break type qualifies only when its required worked
                                        // time fits within the whole shift length.
                                        if ((!localBreakTypeList.Contains(breakTypeIndex)) && (breakMinimumTimeToQualify[breakTypeIndex] <= primaryEvent.NumberOfIntervals))
                                        {
                                            int breakStartInterval = primaryEvent.StartInterval + breakEarliestStartTime[breakTypeIndex];
                                            int breakEndInterval = breakStartInterval + breakDuration[breakTypeIndex];
                                            bool breakHasRoomToPaste = true;

                                            if (numberOfIntervals - 1 < breakEndInterval)
                                            {
                                                breakHasRoomToPaste = false;
                                            }
                                            else
                                            {
                                                for (int breakInterval = breakStartInterval; breakInterval < breakEndInterval; breakInterval++)
                                                {
                                                    if ((scheduleStateMatrix[employeeIndex, breakInterval] & ScheduleState.HasBreak) != ScheduleState.Unscheduled)
                                                    {
                                                        breakHasRoomToPaste = false;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (breakHasRoomToPaste)
                                            {
                                                for (int breakInterval = breakStartInterval; breakInterval < breakStartInterval + breakDuration[breakTypeIndex]; breakInterval++)
                                                {
                                                    addBreakStateAtInterval(employeeIndex, breakInterval, breakIsPaid[breakTypeIndex], breakTypeIndex, breakIDID);
                                                }
                                                // An unpaid break lowers worked time by its duration
                                                // on the day, week and year of the shift start; a
                                                // paid break leaves worked time unchanged.
                                                if (!breakIsPaid[breakTypeIndex])
                                                {
                                                    // Worked hours are charged to the day on which the
                                                    // shift starts.
                                                    int dayOffsetFromStart = primaryEvent.StartInterval / intervalsPerDay;

                                                    if (dayOffsetFromStart >= 0)
                                                    {
                                                        // Example: schedule-week day 2 and day offset 5 give
                                                        // (2 + 5) / 7 = 1, the second week. The year index
                                                        // comes from the annual start.
                                                        int weekOffsetFromStart = (schedulingStartDateDayOfSchedulingWeek + dayOffsetFromStart) / 7;
                                                        int yearOffsetFromStart = getYearIndexFromDayOffset(dayOffsetFromStart);

                                                        employeeDailyWorkedHours[employeeIndex, dayOffsetFromStart] -= breakDuration[breakTypeIndex];
                                                        employeeWeeklyWorkedHours[employeeIndex, weekOffsetFromStart] -= breakDuration[breakTypeIndex];
                                                        employeeYearlyWorkedHours[employeeIndex, yearOffsetFromStart] -= breakDuration[breakTypeIndex];
                                                    }
                                                }
                                                // Each placed break takes the next identifier, so
                                                // breaks within one shift stay distinct for
                                                // legalMoveBreak.
                                                breakIDID++;
                                            }
                                        }
                                    }
                                }
                            }
                            interval = primaryEvent.StartInterval + primaryEvent.NumberOfIntervals - 1; // jump forward in the next loop increment testing only the top primary events.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tabu search over break moves for one employee in the current period. Each iteration
        /// scores every legal move on the headcount alone, applies the best move that is not tabu
        /// even when it raises the penalty, and marks it tabu. A new best is saved with
        /// storeBestSolution, and the best state is restored at the end if later moves did not beat
        /// it.
        /// </summary>
        private void tabuOptimizeByMovingBreaks(int employeeIndex, int periodOffsetFromStart)
        {
            double initialTemperature = calculatePeriodPenalty(periodOffsetFromStart);
            double currentTemperature = initialTemperature;
            IntTSList tabuList = new IntTSList();
            int currentIteration = 0;
            int bestIteration = 0;
            bool completionRequested = false;
            System.DateTime startTime = System.DateTime.Now;

            // Snapshot taken before searching, so the closing restore never goes back past the
            // state this call started from.
            storeBestSolution();

            bool updatedBestSolution = false;

            // The search continues while the penalty is above the tolerable level and fewer than
            // maximumNumberOfTabuIterationWithoutBenefit iterations have passed since the last
            // improvement.
            while (currentTemperature > (double)maximumTolerablePenalty &&
                    currentIteration - bestIteration < maximumNumberOfTabuIterationWithoutBenefit &&
                    !completionRequested)
            {
                currentIteration++;

                double candidateTemperature = double.MaxValue;
                int candidateFirstInterval = -1;
                int candidateSecondInterval = -1;

                int loopBoundary = periodOffsetFromStart + intervalsPerSchedulingPeriod > numberOfIntervals ? numberOfIntervals : periodOffsetFromStart + intervalsPerSchedulingPeriod;
                // When prepareStaff found no end, the scan runs to the last interval of the period
                // window.
                int lastEmployeeInterval = employeeScheduleEndIntervalInPeriod[employeeIndex] == -1 ? loopBoundary - 1 : employeeScheduleEndIntervalInPeriod[employeeIndex];

                // Every pair i < j in the employee's span is a candidate: the break starting at i
                // moves to start at j, or the break starting at j moves to start at i.
                // skipToNextPivot drops the remaining j values for this i.
                for (int i = employeeScheduleStartIntervalInPeriod[employeeIndex]; i <= lastEmployeeInterval; i++)
                {
                    for (int j = i + 1; j <= lastEmployeeInterval; j++)
                    {
                        LegalOptimizationResult legalityCheckResult = legalMoveBreak(employeeIndex, i, j);

                        if (legalityCheckResult == LegalOptimizationResult.isLegal)
                        {
                            // The headcount is buffered, changed in place by evaluateMoveBreak,
                            // scored, and then restored. The state grids stay untouched until the
                            // chosen move is applied.
                            bufferEmployeesScheduled();

                            // evaluate in place
                            evaluateMoveBreak(employeeIndex, i, j);
                            double alternateTemperature = calculatePeriodPenalty(periodOffsetFromStart);

                            if ((!tabuList.isPresent(i, j)) &&
                                (alternateTemperature < candidateTemperature))
                            {
                                candidateTemperature = alternateTemperature;
                                candidateFirstInterval = i;
                                candidateSecondInterval = j;
                            }

                            restoreEmployeesScheduled();
                        }
                        else if (legalityCheckResult == LegalOptimizationResult.skipToNextPivot)
                        {
                            break;
                        }
                    }
                }

                // No legal, non-tabu move remains, so the search stops.
                if (candidateTemperature == double.MaxValue)
                {
                    break;
                }

                moveBreak(employeeIndex, candidateFirstInterval, candidateSecondInterval);

                tabuList.updateTS(candidateFirstInterval, candidateSecondInterval, TABU_TENURE);

                // The applied move may be worse than the best so far. The flag stays set until a
                // store records the current state, and that decides the final restore.
                updatedBestSolution = true;

                if (candidateTemperature < currentTemperature)
                {
                    storeBestSolution();

                    updatedBestSolution = false;
                    bestIteration = currentIteration;
                    currentTemperature = candidateTemperature;
                }

                completionRequested = haltDay(currentTemperature, initialTemperature, processingStartDateTime, System.DateTime.Now - startTime);
            }

            if (updatedBestSolution)
            {
                restoreBestSolution();
            }
        }

        /// <summary>
        /// Checks moving the break at firstInterval to start at secondInterval, or the break at
        /// secondInterval to start at firstInterval. Both cells must lie in the same unfrozen,
        /// non-recurring shift. Existing shifts also need the break switch for their lock state. A
        /// move later checks the latest end and the minimum time before the shift ends. A move
        /// earlier checks only the earliest start.
        /// </summary>
        private LegalOptimizationResult legalMoveBreak(int employeeIndex, int firstInterval, int secondInterval)
        {
            if (primaryTimeEventIndexMatrix[employeeIndex, firstInterval] == NULL_PRIMARY_BOUNDARIES_INDEX)
            {
                return LegalOptimizationResult.skipToNextPivot;
            }
            if (primaryTimeEventIndexMatrix[employeeIndex, secondInterval] == NULL_PRIMARY_BOUNDARIES_INDEX)
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            // A pair that spans two different shifts, or touches a cell outside any shift, ends
            // the scan for this i.
            if (primaryTimeEventIndexMatrix[employeeIndex, firstInterval] != primaryTimeEventIndexMatrix[employeeIndex, secondInterval])
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            ScheduleState firstScheduleState = scheduleStateMatrix[employeeIndex, firstInterval];
            ScheduleState secondScheduleState = scheduleStateMatrix[employeeIndex, secondInterval];

            bool firstIntervalIsBreak = (firstScheduleState & ScheduleState.HasBreak) != ScheduleState.Unscheduled;
            bool secondIntervalIsBreak = (secondScheduleState & ScheduleState.HasBreak) != ScheduleState.Unscheduled;

            // Neither cell holds a break, so only this j is rejected.
            if ((!firstIntervalIsBreak) && (!secondIntervalIsBreak))
            {
                return LegalOptimizationResult.isNotLegal;
            }

            int firstBreakID = breakIDInShiftMatrix[employeeIndex, firstInterval];
            int secondBreakID = breakIDInShiftMatrix[employeeIndex, secondInterval];

            // Two break cells with different identifiers belong to different breaks, and a break
            // may not move onto another one.
            if (firstIntervalIsBreak && secondIntervalIsBreak)
            {
                if (firstBreakID != secondBreakID)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }
            }

            int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, firstInterval];

            if (primaryTimeEventsIntruding.ContainsKey(primaryTimeEventIndex))
            {
                return LegalOptimizationResult.skipToNextPivot;
            }
            if (isRecurringMatrix[employeeIndex, firstInterval])
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            if (!isGeneratedMatrix[employeeIndex, firstInterval])
            {
                bool isLocked = isLockedMatrix[employeeIndex, firstInterval];

                if ((!isLocked && !scheduleBreaksOnExistingUnlockedShifts) || (isLocked && !scheduleBreaksOnExistingLockedShifts))
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }
            }

            if (firstIntervalIsBreak)
            {
                // A break moves only from its first cell. That cell is at interval 0 or follows a
                // cell with a different identifier.
                if ((firstInterval == 0) || (breakIDInShiftMatrix[employeeIndex, firstInterval - 1] != firstBreakID))
                {
                    int breakType = breakTypeIndexMatrix[employeeIndex, firstInterval];

                    if (!isSelectedBreakType(breakType))
                    {
                        return LegalOptimizationResult.skipToNextPivot;
                    }

                    int breakDurationInts = breakDuration[breakType];

                    if (breakDurationInts > 1)
                    {
                        // Example: a 32-interval shift starts at 40, with a 2-interval break whose
                        // latest end offset is 12 and which needs 4 intervals before the shift
                        // end. Moving the break to start at 50 ends it at 51, which passes both 51
                        // < 52 and 51 < 68.
                        int secondIntervalBreakEnd = secondInterval + breakDurationInts - 1;
                        PrimaryTimeEventInfo ev = primaryTimeEventInfoList[primaryTimeEventIndex];

                        if (secondIntervalBreakEnd >= ev.StartInterval + breakLatestEndTime[breakType])
                        {
                            return LegalOptimizationResult.skipToNextPivot;
                        }
                        if (secondIntervalBreakEnd >= ev.StartInterval + ev.NumberOfIntervals - breakMinimumTimeBeforeEndOfShift[breakType])
                        {
                            return LegalOptimizationResult.skipToNextPivot;
                        }
                    }
                    else
                    {
                        PrimaryTimeEventInfo ev = primaryTimeEventInfoList[primaryTimeEventIndex];
                        if (secondInterval >= ev.StartInterval + breakLatestEndTime[breakType])
                        {
                            return LegalOptimizationResult.skipToNextPivot;
                        }
                        if (secondInterval >= ev.StartInterval + ev.NumberOfIntervals - breakMinimumTimeBeforeEndOfShift[breakType])
                        {
                            return LegalOptimizationResult.skipToNextPivot;
                        }
                    }
                }
                else
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }
            }
            else
            {
                // secondInterval is always greater than firstInterval, so secondInterval - 1 is a
                // valid index. The break has to begin exactly at secondInterval.
                if (breakIDInShiftMatrix[employeeIndex, secondInterval - 1] != secondBreakID)
                {
                    int breakType = breakTypeIndexMatrix[employeeIndex, secondInterval];

                    if (!isSelectedBreakType(breakType))
                    {
                        return LegalOptimizationResult.skipToNextPivot;
                    }

                    int breakDurationInts = breakDuration[breakType];

                    if (breakDurationInts > 1)
                    {
                        if (firstInterval < primaryTimeEventInfoList[primaryTimeEventIndex].StartInterval + breakEarliestStartTime[breakType])
                        {
                            return LegalOptimizationResult.skipToNextPivot;
                        }
                    }
                    else
                    {
                        PrimaryTimeEventInfo ev = primaryTimeEventInfoList[primaryTimeEventIndex];
                        if (firstInterval < ev.StartInterval + breakEarliestStartTime[breakType])
                        {
                            return LegalOptimizationResult.skipToNextPivot;
                        }
                    }
                }
                else
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }
            }

            return LegalOptimizationResult.isLegal;
        }

        /// <summary>
        /// Applies only the headcount effect of a break move. The old break cells count again and
        /// the new ones stop counting, except cells a non-ACD job already excludes. This mirrors
        /// moveBreak, whose remove and add helpers make the same count changes.
        /// </summary>
        private void evaluateMoveBreak(int employeeIndex, int firstInterval, int secondInterval)
        {
            ScheduleState firstScheduleState = scheduleStateMatrix[employeeIndex, firstInterval];

            bool firstIntervalIsBreak = (firstScheduleState & ScheduleState.HasBreak) != ScheduleState.Unscheduled;

            if (firstIntervalIsBreak)
            {
                int breakType = breakTypeIndexMatrix[employeeIndex, firstInterval];
                int breakDurationInts = breakDuration[breakType];

                if (breakDurationInts > 1)
                {
                    int breakStartInterval = secondInterval;
                    int breakEndInterval = secondInterval + breakDurationInts - 1;

                    // The old cells are released before the new ones are taken, so where the two
                    // windows overlap the changes cancel out.
                    for (int i = firstInterval + breakDurationInts - 1; i >= firstInterval; i--)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i]++;
                        }
                    }
                    for (int i = breakStartInterval; i <= breakEndInterval; i++)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i]--;
                        }
                    }
                }
                else
                {
                    if ((scheduleStateMatrix[employeeIndex, firstInterval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[firstInterval]++;
                    }
                    if ((scheduleStateMatrix[employeeIndex, secondInterval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[secondInterval]--;
                    }
                }
            }
            else
            {
                int breakType = breakTypeIndexMatrix[employeeIndex, secondInterval];
                int breakDurationInts = breakDuration[breakType];

                if (breakDurationInts > 1)
                {
                    int breakStartInterval = firstInterval;
                    int breakEndInterval = firstInterval + breakDurationInts - 1;

                    for (int i = secondInterval + breakDurationInts - 1; i >= secondInterval; i--)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i]++;
                        }
                    }
                    for (int i = breakStartInterval; i <= breakEndInterval; i++)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i]--;
                        }
                    }
                }
                else
                {
                    if ((scheduleStateMatrix[employeeIndex, secondInterval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[secondInterval]++;
                    }
                    if ((scheduleStateMatrix[employeeIndex, firstInterval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[firstInterval]--;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the move that legalMoveBreak checked. It clears the old break cells and writes
        /// the break at the new start with the same type, paid flag and identifier, while the
        /// helpers adjust the headcount. Worked hours stay the same because the break's length does
        /// not change.
        /// </summary>
        private void moveBreak(int employeeIndex, int firstInterval, int secondInterval)
        {
            ScheduleState firstScheduleState = scheduleStateMatrix[employeeIndex, firstInterval];

            bool firstIntervalIsBreak = (firstScheduleState & ScheduleState.HasBreak) != ScheduleState.Unscheduled;
            int breakID = breakIDInShiftMatrix[employeeIndex, firstInterval];
            int replacementBreakID = breakIDInShiftMatrix[employeeIndex, secondInterval];

            if (firstIntervalIsBreak)
            {
                int breakType = breakTypeIndexMatrix[employeeIndex, firstInterval];
                int breakDurationInts = breakDuration[breakType];

                // The paid flag is read from the cell's state, so a moved break keeps how it is
                // counted.
                bool breakIsPaid = (scheduleStateMatrix[employeeIndex, firstInterval] & ScheduleState.IsPaidBreak) == ScheduleState.IsPaidBreak;

                if (breakDurationInts > 1)
                {
                    int breakStartInterval = secondInterval;
                    int breakEndInterval = secondInterval + breakDurationInts - 1;

                    // clear old indexes
                    for (int i = firstInterval + breakDurationInts - 1; i >= firstInterval; i--)
                    {
                        removeBreakStateAtInterval(employeeIndex, i);
                    }

                    // store new indexes
                    for (int i = breakStartInterval; i <= breakEndInterval; i++)
                    {
                        addBreakStateAtInterval(employeeIndex, i, breakIsPaid, breakType, breakID);
                    }

                }
                else
                {
                    removeBreakStateAtInterval(employeeIndex, firstInterval);
                    addBreakStateAtInterval(employeeIndex, secondInterval, breakIsPaid, breakType, breakID);
                }

            }
            else
            {
                // Here the break starts at secondInterval and moves earlier; replacementBreakID is
                // that break's own identifier.
                int breakType = breakTypeIndexMatrix[employeeIndex, secondInterval];
                int breakDurationInts = breakDuration[breakType];
                bool breakIsPaid = (scheduleStateMatrix[employeeIndex, secondInterval] & ScheduleState.IsPaidBreak) == ScheduleState.IsPaidBreak;

                if (breakDurationInts > 1)
                {
                    int breakStartInterval = firstInterval;
                    int breakEndInterval = firstInterval + breakDurationInts - 1;

                    // clear old indexes
                    for (int i = secondInterval + breakDurationInts - 1; i >= secondInterval; i--)
                    {
                        removeBreakStateAtInterval(employeeIndex, i);
                    }

                    // store new indexes
                    for (int i = breakStartInterval; i <= breakEndInterval; i++)
                    {
                        addBreakStateAtInterval(employeeIndex, i, breakIsPaid, breakType, replacementBreakID);
                    }
                }
                else
                {
                    removeBreakStateAtInterval(employeeIndex, secondInterval);
                    addBreakStateAtInterval(employeeIndex, firstInterval, breakIsPaid, breakType, replacementBreakID);
                }
            }
        }

        /// <summary>
        /// Same tabu scheme as the break search. A candidate pair (i, j) means: make the shift
        /// touching i..j cover exactly i to j. The scan covers the whole period window rather than
        /// the employee's span, so a shift can grow before its current start.
        /// </summary>
        private void tabuOptimizeByResizingShifts(int personIndex, int periodOffsetFromStart)
        {
            double initialTemperature = calculatePeriodPenalty(periodOffsetFromStart);

            double currentTemperature = initialTemperature;
            IntTSList tabuList = new IntTSList();
            int currentIteration = 0;
            int bestIteration = 0;
            bool completionRequested = false;
            System.DateTime start_time = System.DateTime.Now;

            storeBestSolution();

            bool updatedBestSolution = true;

            while (currentTemperature > (double)maximumTolerablePenalty &&
                    currentIteration - bestIteration < maximumNumberOfTabuIterationWithoutBenefit &&
                    !completionRequested)
            {
                currentIteration++;

                double candidateTemperature = double.MaxValue;
                int candidateFirstInterval = -1;
                int candidateSecondInterval = -1;

                int loopBoundary = periodOffsetFromStart + intervalsPerSchedulingPeriod > numberOfIntervals ? numberOfIntervals : periodOffsetFromStart + intervalsPerSchedulingPeriod;

                for (int i = periodOffsetFromStart < 0 ? 0 : periodOffsetFromStart; i < loopBoundary; i++)
                {
                    for (int j = i + 1; j < loopBoundary; j++)
                    {
                        LegalOptimizationResult legalityCheckResult = legalResizeShift(personIndex, i, j);

                        if (legalityCheckResult == LegalOptimizationResult.isLegal)
                        {
                            bufferEmployeesScheduled();

                            evaluateResizeShift(personIndex, i, j);
                            double alternateTemperature = calculatePeriodPenalty(periodOffsetFromStart);

                            if ((!tabuList.isPresent(i, j)) &&
                                (alternateTemperature < candidateTemperature))
                            {
                                candidateTemperature = alternateTemperature;
                                candidateFirstInterval = i;
                                candidateSecondInterval = j;
                            }

                            restoreEmployeesScheduled();
                        }
                        else if (legalityCheckResult == LegalOptimizationResult.skipToNextPivot)
                        {
                            break;
                        }
                    }
                }

                if (candidateTemperature == double.MaxValue)
                {
                    break;
                }

                resizeShift(personIndex, candidateFirstInterval, candidateSecondInterval);

                tabuList.updateTS(candidateFirstInterval, candidateSecondInterval, TABU_TENURE);

                updatedBestSolution = true;

                if (candidateTemperature < currentTemperature)
                {
                    storeBestSolution();

                    updatedBestSolution = false;
                    bestIteration = currentIteration;
                    currentTemperature = candidateTemperature;
                }

                completionRequested = haltDay(currentTemperature, initialTemperature, processingStartDateTime, System.DateTime.Now - start_time);
            }

            if (updatedBestSolution)
            {
                restoreBestSolution();
            }
        }


        /// <summary>
        /// Checks whether the shift found in startInterval..endInterval may be reshaped to cover
        /// exactly that range. isNotLegal lets the caller try a longer end. skipToNextPivot means
        /// no longer end can help, for instance when the range hits another shift, a blocked cell,
        /// the maximum duration or a worked-hour cap.
        /// </summary>
        private LegalOptimizationResult legalResizeShift(int employeeIndex, int startInterval, int endInterval)
        {
            int tentativeDurationInterval = endInterval - startInterval + 1;

            PrimaryTimeEventInfo primaryTimeEventInfo = new PrimaryTimeEventInfo();
            int tentativePrimaryTimeEventIndex = -1;

            // Every work cell in the range must belong to one shift. Any other non-empty state,
            // such as time off, ends the scan for this start. After the first work cell the loop
            // jumps to that shift's last interval.
            for (int interval = startInterval; interval <= endInterval; interval++)
            {
                ScheduleState scheduleState = scheduleStateMatrix[employeeIndex, interval];

                if (scheduleState.HasFlag(ScheduleState.HasWork))
                {
                    if (tentativePrimaryTimeEventIndex == -1)
                    {
                        tentativePrimaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, interval];
                        primaryTimeEventInfo = primaryTimeEventInfoList[tentativePrimaryTimeEventIndex];

                        interval = (primaryTimeEventInfo.StartInterval + primaryTimeEventInfo.NumberOfIntervals) - 1; // jump forward in the next loop increment testing only the top primary events.
                    }
                    else if (tentativePrimaryTimeEventIndex != primaryTimeEventIndexMatrix[employeeIndex, interval])
                    {
                        return LegalOptimizationResult.skipToNextPivot;
                    }
                }
                else if (scheduleState != ScheduleState.Unscheduled)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }
            }

            // The range holds no work, so this would be a new shift, which only the insertion step
            // creates.
            if (tentativePrimaryTimeEventIndex == -1)
            {
                return LegalOptimizationResult.isNotLegal;
            }

            int primaryTimeEventStartInterval = primaryTimeEventInfo.StartInterval;
            int primaryTimeEventDurationInterval = primaryTimeEventInfo.NumberOfIntervals;

            // A range of the shift's current length is rejected, so this search never just
            // relocates a shift.
            if (primaryTimeEventDurationInterval == tentativeDurationInterval)
            {
                return LegalOptimizationResult.isNotLegal;
            }

            if (primaryTimeEventsIntruding.ContainsKey(tentativePrimaryTimeEventIndex))
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            if (!isGeneratedMatrix[employeeIndex, primaryTimeEventStartInterval])
            {
                bool shiftIsLocked = isLockedMatrix[employeeIndex, primaryTimeEventStartInterval];

                if (!shiftIsLocked && !optimizeExistingUnlockedShifts)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }

                if (shiftIsLocked && !optimizeExistingLockedShifts)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }
            }

            int tentativePrimaryTimeEventTypeIndex = primaryTimeEventTypeIndexMatrix[employeeIndex, primaryTimeEventStartInterval];

            if (tentativePrimaryTimeEventTypeIndex == NULL_TYPE_INDEX)
            {
                return LegalOptimizationResult.isNotLegal;
            }

            // Too short gives isNotLegal, because a later end may reach the minimum. Too long
            // gives skipToNextPivot, because ends only grow.
            if (tentativeDurationInterval < shiftMinimumDuration[tentativePrimaryTimeEventTypeIndex])
            {
                return LegalOptimizationResult.isNotLegal;
            }

            if (tentativeDurationInterval > shiftMaximumDuration[tentativePrimaryTimeEventTypeIndex])
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            int startTimeOfDay = startInterval % intervalsPerDay;
            int endTimeOfDay = endInterval % intervalsPerDay;

            if (startTimeOfDay < shiftEarliestStartTime[tentativePrimaryTimeEventTypeIndex])
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            if (startTimeOfDay > shiftLatestStartTime[tentativePrimaryTimeEventTypeIndex])
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            if ((tentativeDurationInterval > employeeMaximumDailyWorkHours[employeeIndex]) && !overrideDailyWorkHours)
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            // Caps are checked on the change in length. A 32-interval shift grown to 36 on a day
            // with 32 already worked needs a daily cap of at least 36 - 32 + 32 = 36.
            int dayOffsetFromStart = startInterval / intervalsPerDay;

            if (!overrideDailyWorkHours &&
                (tentativeDurationInterval - primaryTimeEventDurationInterval + employeeDailyWorkedHours[employeeIndex, dayOffsetFromStart] > employeeMaximumDailyWorkHours[employeeIndex]))
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            int weekNoFromStart = (schedulingStartDateDayOfSchedulingWeek + dayOffsetFromStart) / 7;

            if (!overrideWeeklyWorkHours &&
                (tentativeDurationInterval - primaryTimeEventDurationInterval + employeeWeeklyWorkedHours[employeeIndex, weekNoFromStart] > employeeMaximumWeeklyWorkHours[employeeIndex]))
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            int yearNoFromStart = getYearIndexFromDayOffset(dayOffsetFromStart);

            if (!overrideYearyWorkHours &&
                (tentativeDurationInterval - primaryTimeEventDurationInterval + employeeYearlyWorkedHours[employeeIndex, yearNoFromStart] > employeeMaximumYearlyWorkHours[employeeIndex]))
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            // Weekday of the new start, used for availability and business hours. A closing value
            // of -1 means open until the end of the day.
            int day = (schedulingStartDateDayOfWeek + (startInterval / intervalsPerDay)) % 7;

            if (!overrideAvailability &&
                !isWithinEmployeeAvailability(employeeIndex, day, startTimeOfDay, endTimeOfDay))
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            if (startTimeOfDay < businessHours[day, 0])
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            if (businessHours[day, 1] != -1 && endTimeOfDay > businessHours[day, 1])
            {
                return LegalOptimizationResult.skipToNextPivot;
            }

            // the breaks of the shift must still fit in the resized shift
            for (int i = primaryTimeEventStartInterval; i < primaryTimeEventStartInterval + primaryTimeEventDurationInterval; i++)
            {
                // Break positions are measured from the old start, and resizeShift keeps each
                // break at the same offset from the shift start. The offset must stay inside the
                // new length, and the length must cover the break's qualifying time and required
                // time before the end.
                if ((scheduleStateMatrix[employeeIndex, i] & ScheduleState.HasBreak) != ScheduleState.Unscheduled)
                {
                    if (tentativeDurationInterval < (i - primaryTimeEventStartInterval) + 1)
                    {
                        return LegalOptimizationResult.isNotLegal;
                    }
                    if (tentativeDurationInterval < breakMinimumTimeToQualify[breakTypeIndexMatrix[employeeIndex, i]])
                    {
                        return LegalOptimizationResult.isNotLegal;
                    }
                    if (tentativeDurationInterval < (i - primaryTimeEventStartInterval) + 1 + breakMinimumTimeBeforeEndOfShift[breakTypeIndexMatrix[employeeIndex, i]])
                    {
                        return LegalOptimizationResult.isNotLegal;
                    }
                }
            }


            return LegalOptimizationResult.isLegal;
        }


        /// <summary>
        /// Applies only the headcount effect of resizeShift. When the start changes, the first
        /// min(old, new) cells slide by the start difference, counting only cells without a break
        /// or non-ACD job. Cells added at the end count up and cells trimmed count down. Example:
        /// 40..71 made 44..79 slides 40..71 to 44..75 and adds 76..79.
        /// </summary>
        private void evaluateResizeShift(int employeeIndex, int startInterval, int endInterval)
        {
            int tentativeDurationInterval = endInterval - startInterval + 1;

            int oldShiftStartInterval = -1;
            int oldShiftDurationInterval = 0;

            int oldPrimaryTimeEventIndex = -1;

            for (int interval = startInterval; interval <= endInterval; interval++)
            {
                if (scheduleStateMatrix[employeeIndex, interval].HasFlag(ScheduleState.HasWork))
                {
                    oldPrimaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, interval];
                    oldShiftStartInterval = primaryTimeEventInfoList[oldPrimaryTimeEventIndex].StartInterval;
                    oldShiftDurationInterval = primaryTimeEventInfoList[oldPrimaryTimeEventIndex].NumberOfIntervals;
                    break;
                }
            }

            int oldStartVsNewOffset = startInterval - oldShiftStartInterval;

            if (oldStartVsNewOffset > 0)
            {
                // start shift offset
                if (oldShiftDurationInterval <= tentativeDurationInterval)
                {
                    for (int i = oldShiftStartInterval + oldShiftDurationInterval - 1; i >= oldShiftStartInterval; i--)
                    {
                        // swap the rooms
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                    }

                    for (int i = startInterval + oldShiftDurationInterval; i <= endInterval; i++)
                    {
                        numberOfEmployeesScheduled[i]++;
                    }
                }
                else
                {
                    // Shorter and starting later. Example: 40..71 made 44..63 slides 40..59 to
                    // 44..63, then drops 60..71; the slide already re-added 60..63, so the counts
                    // net out.
                    for (int i = oldShiftStartInterval + tentativeDurationInterval - 1; i >= oldShiftStartInterval; i--)
                    {
                        // swap the rooms
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                    }

                    for (int i = oldShiftStartInterval + tentativeDurationInterval; i < (oldShiftStartInterval + oldShiftDurationInterval); i++)
                    {
                        numberOfEmployeesScheduled[i]--;
                    }
                }
            }
            else if (oldStartVsNewOffset < 0)
            {
                // end shift offset
                if (oldShiftDurationInterval <= tentativeDurationInterval)
                {
                    for (int i = oldShiftStartInterval; i < (oldShiftStartInterval + oldShiftDurationInterval); i++)
                    {
                        // swap the rooms
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                    }

                    for (int i = startInterval + oldShiftDurationInterval; i <= endInterval; i++)
                    {
                        numberOfEmployeesScheduled[i]++;
                    }
                }
                else
                {
                    for (int i = oldShiftStartInterval; i < (oldShiftStartInterval + tentativeDurationInterval); i++)
                    {
                        // swap the rooms
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                    }

                    for (int i = oldShiftStartInterval + tentativeDurationInterval; i < (oldShiftStartInterval + oldShiftDurationInterval); i++)
                    {
                        numberOfEmployeesScheduled[i]--;
                    }
                }
            }
            else // shift resize
            {
                if (oldShiftDurationInterval < tentativeDurationInterval)
                {
                    for (int i = startInterval + oldShiftDurationInterval; i <= endInterval; i++)
                    {
                        numberOfEmployeesScheduled[i]++;
                    }
                }
                else if (oldShiftDurationInterval > tentativeDurationInterval)
                {
                    for (int i = oldShiftStartInterval + tentativeDurationInterval; i < (oldShiftStartInterval + oldShiftDurationInterval); i++)
                    {
                        numberOfEmployeesScheduled[i]--;
                    }
                }
            }
        }

        /// <summary>
        /// Reshapes the shift found in startPeriod..endPeriod to cover exactly that range and
        /// returns its event index. It rewrites the event entry, adds the change in length to
        /// worked hours on the new start's day, week and year, moves the kept leading cells with
        /// all their data, then extends with plain work or clears the trimmed tail.
        /// </summary>
        private int resizeShift(int employeeIndex, int startPeriod, int endPeriod)
        {
            int tentativeDurationInterval = endPeriod - startPeriod + 1;

            int oldShiftStartPeriod = -1;
            int oldShiftDurationInterval = 0;

            int oldPrimaryTimeEventIndex = -1;

            // find the location of the shift (this was already validated in legalResizeShift())

            for (int period = startPeriod; period <= endPeriod; period++)
            {
                if (scheduleStateMatrix[employeeIndex, period].HasFlag(ScheduleState.HasWork))
                {
                    oldPrimaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, period];
                    oldShiftStartPeriod = primaryTimeEventInfoList[oldPrimaryTimeEventIndex].StartInterval;
                    oldShiftDurationInterval = primaryTimeEventInfoList[oldPrimaryTimeEventIndex].NumberOfIntervals;
                    break;
                }
            }

            int oldStartVsNewOffset = startPeriod - oldShiftStartPeriod;

            // The entry is read, changed and written back to the same index so that the list holds
            // the new start and length.
            PrimaryTimeEventInfo primaryTimeEventInfoToUpdate = primaryTimeEventInfoList[oldPrimaryTimeEventIndex];

            primaryTimeEventInfoToUpdate.StartInterval = startPeriod;
            primaryTimeEventInfoToUpdate.NumberOfIntervals = tentativeDurationInterval;
            primaryTimeEventInfoList[oldPrimaryTimeEventIndex] = primaryTimeEventInfoToUpdate;

            int dayOffsetFromStart = startPeriod / intervalsPerDay;
            int weekOffsetFromStart = (schedulingStartDateDayOfSchedulingWeek + dayOffsetFromStart) / 7;
            int yearOffsetFromStart = getYearIndexFromDayOffset(dayOffsetFromStart);

            // update the worked hours to reflect the change
            employeeDailyWorkedHours[employeeIndex, dayOffsetFromStart] += (tentativeDurationInterval - oldShiftDurationInterval);
            employeeWeeklyWorkedHours[employeeIndex, weekOffsetFromStart] += (tentativeDurationInterval - oldShiftDurationInterval);
            employeeYearlyWorkedHours[employeeIndex, yearOffsetFromStart] += (tentativeDurationInterval - oldShiftDurationInterval);

            if (oldStartVsNewOffset > 0)
            {
                // start shift offset
                if (oldShiftDurationInterval <= tentativeDurationInterval)
                {
                    // Moving later: cells are copied from the highest index down, so each source
                    // is read before an earlier cell's copy lands on it. A source is cleared right
                    // after copying, and if it lies in the new range a later step rewrites it.
                    for (int i = oldShiftStartPeriod + oldShiftDurationInterval - 1; i >= oldShiftStartPeriod; i--)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                        // swap the rooms for scheduleState
                        scheduleStateMatrix[employeeIndex, i + oldStartVsNewOffset] = scheduleStateMatrix[employeeIndex, i];
                        primaryTimeEventIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventIndexMatrix[employeeIndex, i];
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventTypeIndexMatrix[employeeIndex, i];
                        breakTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = breakTypeIndexMatrix[employeeIndex, i];
                        breakIDInShiftMatrix[employeeIndex, i + oldStartVsNewOffset] = breakIDInShiftMatrix[employeeIndex, i];
                        firstJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = firstJobTypeIndexMatrix[employeeIndex, i];
                        secondJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = secondJobTypeIndexMatrix[employeeIndex, i];

                        isGeneratedMatrix[employeeIndex, i + oldStartVsNewOffset] = isGeneratedMatrix[employeeIndex, i];
                        isLockedMatrix[employeeIndex, i + oldStartVsNewOffset] = isLockedMatrix[employeeIndex, i];
                        isRecurringMatrix[employeeIndex, i + oldStartVsNewOffset] = isRecurringMatrix[employeeIndex, i];

                        // clear old index
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakIDInShiftMatrix[employeeIndex, i] = NULL_BREAK_ID_INDEX;
                        firstJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        secondJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;

                        isGeneratedMatrix[employeeIndex, i] = false;
                        isLockedMatrix[employeeIndex, i] = false;
                        isRecurringMatrix[employeeIndex, i] = false;
                    }

                    // Added cells are plain work: they copy the shift index, type and flags from
                    // the cell before them and carry no break or job.
                    for (int i = startPeriod + oldShiftDurationInterval; i <= endPeriod; i++)
                    {
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.HasWork;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = primaryTimeEventIndexMatrix[employeeIndex, i - 1];
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = primaryTimeEventTypeIndexMatrix[employeeIndex, i - 1];
                        isGeneratedMatrix[employeeIndex, i] = isGeneratedMatrix[employeeIndex, i - 1];
                        isLockedMatrix[employeeIndex, i] = isLockedMatrix[employeeIndex, i - 1];
                        isRecurringMatrix[employeeIndex, i] = isRecurringMatrix[employeeIndex, i - 1];

                        numberOfEmployeesScheduled[i]++;
                    }

                }
                else
                {
                    for (int i = oldShiftStartPeriod + tentativeDurationInterval - 1; i >= oldShiftStartPeriod; i--)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                        // swap the rooms for scheduleState
                        scheduleStateMatrix[employeeIndex, i + oldStartVsNewOffset] = scheduleStateMatrix[employeeIndex, i];
                        primaryTimeEventIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventIndexMatrix[employeeIndex, i];
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventTypeIndexMatrix[employeeIndex, i];
                        breakTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = breakTypeIndexMatrix[employeeIndex, i];
                        breakIDInShiftMatrix[employeeIndex, i + oldStartVsNewOffset] = breakIDInShiftMatrix[employeeIndex, i];
                        firstJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = firstJobTypeIndexMatrix[employeeIndex, i];
                        secondJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = secondJobTypeIndexMatrix[employeeIndex, i];

                        isGeneratedMatrix[employeeIndex, i + oldStartVsNewOffset] = isGeneratedMatrix[employeeIndex, i];
                        isLockedMatrix[employeeIndex, i + oldStartVsNewOffset] = isLockedMatrix[employeeIndex, i];
                        isRecurringMatrix[employeeIndex, i + oldStartVsNewOffset] = isRecurringMatrix[employeeIndex, i];

                        // clear old index
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakIDInShiftMatrix[employeeIndex, i] = NULL_BREAK_ID_INDEX;
                        firstJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        secondJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;

                        isGeneratedMatrix[employeeIndex, i] = false;
                        isLockedMatrix[employeeIndex, i] = false;
                        isRecurringMatrix[employeeIndex, i] = false;
                    }

                    for (int i = startPeriod + tentativeDurationInterval; i < (oldShiftStartPeriod + oldShiftDurationInterval); i++)
                    {
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        isGeneratedMatrix[employeeIndex, i] = false;
                        isLockedMatrix[employeeIndex, i] = false;
                        isRecurringMatrix[employeeIndex, i] = false;

                        numberOfEmployeesScheduled[i]--;
                    }
                }
            }
            else if (oldStartVsNewOffset < 0)
            {
                // end shift offset
                if (oldShiftDurationInterval <= tentativeDurationInterval)
                {
                    // Moving earlier: cells are copied from the lowest index up, mirroring the
                    // later case. Example: 40..71 made 36..79 copies 40..71 to 36..67 and then
                    // adds 68..79.
                    for (int i = oldShiftStartPeriod; i < (oldShiftStartPeriod + oldShiftDurationInterval); i++)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                        // swap the rooms
                        scheduleStateMatrix[employeeIndex, i + oldStartVsNewOffset] = scheduleStateMatrix[employeeIndex, i];
                        primaryTimeEventIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventIndexMatrix[employeeIndex, i];
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventTypeIndexMatrix[employeeIndex, i];
                        breakTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = breakTypeIndexMatrix[employeeIndex, i];
                        breakIDInShiftMatrix[employeeIndex, i + oldStartVsNewOffset] = breakIDInShiftMatrix[employeeIndex, i];
                        firstJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = firstJobTypeIndexMatrix[employeeIndex, i];
                        secondJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = secondJobTypeIndexMatrix[employeeIndex, i];

                        isGeneratedMatrix[employeeIndex, i + oldStartVsNewOffset] = isGeneratedMatrix[employeeIndex, i];
                        isLockedMatrix[employeeIndex, i + oldStartVsNewOffset] = isLockedMatrix[employeeIndex, i];
                        isRecurringMatrix[employeeIndex, i + oldStartVsNewOffset] = isRecurringMatrix[employeeIndex, i];

                        // clear old index
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakIDInShiftMatrix[employeeIndex, i] = NULL_BREAK_ID_INDEX;
                        firstJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        secondJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;

                        isGeneratedMatrix[employeeIndex, i] = false;
                        isLockedMatrix[employeeIndex, i] = false;
                        isRecurringMatrix[employeeIndex, i] = false;
                    }

                    for (int i = startPeriod + oldShiftDurationInterval; i <= endPeriod; i++)
                    {
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.HasWork;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = primaryTimeEventIndexMatrix[employeeIndex, i - 1];
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = primaryTimeEventTypeIndexMatrix[employeeIndex, i - 1];
                        isGeneratedMatrix[employeeIndex, i] = isGeneratedMatrix[employeeIndex, i - 1];
                        isLockedMatrix[employeeIndex, i] = isLockedMatrix[employeeIndex, i - 1];
                        isRecurringMatrix[employeeIndex, i] = isRecurringMatrix[employeeIndex, i - 1];

                        numberOfEmployeesScheduled[i]++;
                    }
                }
                else
                {
                    for (int i = oldShiftStartPeriod; i < (oldShiftStartPeriod + tentativeDurationInterval); i++)
                    {
                        if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                        {
                            numberOfEmployeesScheduled[i + oldStartVsNewOffset]++;
                            numberOfEmployeesScheduled[i]--;
                        }
                        // swap the rooms
                        scheduleStateMatrix[employeeIndex, i + oldStartVsNewOffset] = scheduleStateMatrix[employeeIndex, i];
                        primaryTimeEventIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventIndexMatrix[employeeIndex, i];
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = primaryTimeEventTypeIndexMatrix[employeeIndex, i];
                        breakTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = breakTypeIndexMatrix[employeeIndex, i];
                        breakIDInShiftMatrix[employeeIndex, i + oldStartVsNewOffset] = breakIDInShiftMatrix[employeeIndex, i];
                        firstJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = firstJobTypeIndexMatrix[employeeIndex, i];
                        secondJobTypeIndexMatrix[employeeIndex, i + oldStartVsNewOffset] = secondJobTypeIndexMatrix[employeeIndex, i];

                        isGeneratedMatrix[employeeIndex, i + oldStartVsNewOffset] = isGeneratedMatrix[employeeIndex, i];
                        isLockedMatrix[employeeIndex, i + oldStartVsNewOffset] = isLockedMatrix[employeeIndex, i];
                        isRecurringMatrix[employeeIndex, i + oldStartVsNewOffset] = isRecurringMatrix[employeeIndex, i];

                        // clear old index
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        breakIDInShiftMatrix[employeeIndex, i] = NULL_BREAK_ID_INDEX;
                        firstJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        secondJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;

                        isGeneratedMatrix[employeeIndex, i] = false;
                        isLockedMatrix[employeeIndex, i] = false;
                        isRecurringMatrix[employeeIndex, i] = false;
                    }

                    for (int i = startPeriod + tentativeDurationInterval; i < (oldShiftStartPeriod + oldShiftDurationInterval); i++)
                    {
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        isGeneratedMatrix[employeeIndex, i] = false;
                        isLockedMatrix[employeeIndex, i] = false;
                        isRecurringMatrix[employeeIndex, i] = false;

                        numberOfEmployeesScheduled[i]--;
                    }
                }
            }
            else // shift resize
            {
                // Same start: only the end moves, so cells are added or cleared at the end alone.
                if (oldShiftDurationInterval < tentativeDurationInterval)
                {
                    for (int i = startPeriod + oldShiftDurationInterval; i <= endPeriod; i++)
                    {
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.HasWork;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = primaryTimeEventIndexMatrix[employeeIndex, i - 1];
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = primaryTimeEventTypeIndexMatrix[employeeIndex, i - 1];
                        isGeneratedMatrix[employeeIndex, i] = isGeneratedMatrix[employeeIndex, i - 1];
                        isLockedMatrix[employeeIndex, i] = isLockedMatrix[employeeIndex, i - 1];
                        isRecurringMatrix[employeeIndex, i] = isRecurringMatrix[employeeIndex, i - 1];

                        numberOfEmployeesScheduled[i]++;
                    }
                }
                else if (oldShiftDurationInterval > tentativeDurationInterval)
                {
                    for (int i = oldShiftStartPeriod + tentativeDurationInterval; i < (oldShiftStartPeriod + oldShiftDurationInterval); i++)
                    {
                        scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                        primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                        primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                        isGeneratedMatrix[employeeIndex, i] = false;
                        isLockedMatrix[employeeIndex, i] = false;
                        isRecurringMatrix[employeeIndex, i] = false;

                        numberOfEmployeesScheduled[i]--;
                    }
                }
            }
            return oldPrimaryTimeEventIndex;
        }

        /// <summary>
        /// Same tabu scheme as the break search. A pair (i, j) means: the shift starting at i moves
        /// to start at j, or the shift starting at j moves to start at i. The shift keeps its
        /// length, breaks and jobs.
        /// </summary>
        private void tabuOptimizeByMovingShifts(int employeeIndex, int periodOffsetFromStart)
        {
            double initialTemperature = calculatePeriodPenalty(periodOffsetFromStart);
            double currentTemperature = initialTemperature;
            IntTSList tabuList = new IntTSList();
            int currentIteration = 0;
            int bestIteration = 0;
            bool completionRequested = false;
            System.DateTime startTime = System.DateTime.Now;

            storeBestSolution();
            bool updatedBestSolution = false;

            while (currentTemperature > (double)maximumTolerablePenalty &&
                    currentIteration - bestIteration < maximumNumberOfTabuIterationWithoutBenefit &&
                    !completionRequested)
            {
                currentIteration++;

                double candidateTemperature = double.MaxValue;
                int candidateFirstInterval = -1;
                int candidateSecondInterval = -1;

                int loopBoundary = periodOffsetFromStart + intervalsPerSchedulingPeriod > numberOfIntervals ? numberOfIntervals : periodOffsetFromStart + intervalsPerSchedulingPeriod;

                for (int i = (periodOffsetFromStart < 0 ? 0 : periodOffsetFromStart); i < loopBoundary; i++)
                {
                    for (int j = i + 1; j < loopBoundary; j++)
                    {
                        LegalOptimizationResult legalityCheckResult = legalMoveShift(employeeIndex, i, j);

                        if (legalityCheckResult == LegalOptimizationResult.isLegal)
                        {
                            bufferEmployeesScheduled();

                            // evaluate in place
                            evaluateMoveShift(employeeIndex, i, j);
                            double alternateTemperature = calculatePeriodPenalty(periodOffsetFromStart);

                            if ((!tabuList.isPresent(i, j)) &&
                                (alternateTemperature < candidateTemperature))
                            {
                                candidateTemperature = alternateTemperature;
                                candidateFirstInterval = i;
                                candidateSecondInterval = j;
                            }

                            restoreEmployeesScheduled();
                        }
                        else if (legalityCheckResult == LegalOptimizationResult.skipToNextPivot)
                        {
                            break;
                        }
                    }
                }

                if (candidateTemperature == double.MaxValue)
                {
                    break;
                }

                moveShift(employeeIndex, candidateFirstInterval, candidateSecondInterval);

                tabuList.updateTS(candidateFirstInterval, candidateSecondInterval, TABU_TENURE);

                updatedBestSolution = true;

                calculatePeriodPenalty(periodOffsetFromStart);

                if (candidateTemperature < currentTemperature)
                {
                    storeBestSolution();

                    updatedBestSolution = false;
                    bestIteration = currentIteration;
                    currentTemperature = candidateTemperature;
                }


                completionRequested = haltDay(currentTemperature, initialTemperature, processingStartDateTime, System.DateTime.Now - startTime);
            }

            if (updatedBestSolution)
            {
                restoreBestSolution();
            }
        }

        /// <summary>
        /// Checks a shift move for the pair. If firstInterval is in a shift, that shift must start
        /// there and moves to secondInterval; otherwise the shift starting at secondInterval moves
        /// to firstInterval. The shift must keep its start day and land only on empty cells or its
        /// own. Its type's start window, availability and business hours must hold. Frozen shifts
        /// never move.
        /// </summary>
        private LegalOptimizationResult legalMoveShift(int employeeIndex, int firstInterval, int secondInterval)
        {
            ScheduleState firstScheduleState = scheduleStateMatrix[employeeIndex, firstInterval];
            ScheduleState secondScheduleState = scheduleStateMatrix[employeeIndex, secondInterval];

            bool firstIntervalIsShift = firstScheduleState.HasFlag(ScheduleState.HasWork);
            bool secondIntervalIsShift = secondScheduleState.HasFlag(ScheduleState.HasWork);

            if ((!firstIntervalIsShift) && (!secondIntervalIsShift))
            {
                return LegalOptimizationResult.isNotLegal;
            }

            if (firstIntervalIsShift && secondIntervalIsShift && primaryTimeEventIndexMatrix[employeeIndex, firstInterval] != primaryTimeEventIndexMatrix[employeeIndex, secondInterval])
            {
                return LegalOptimizationResult.isNotLegal;
            }

            if (firstIntervalIsShift)
            {
                int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, firstInterval];
                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];
                int primaryTimeEventStartInterval = primaryTimeEventInfo.StartInterval;

                // Only a shift's first cell can act as the pivot; for any other i, no j works.
                if (firstInterval != primaryTimeEventStartInterval)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }

                int primaryTimeEventDurationInterval = primaryTimeEventInfo.NumberOfIntervals;

                if (primaryTimeEventsIntruding.ContainsKey(primaryTimeEventIndex))
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (!isGeneratedMatrix[employeeIndex, firstInterval])
                {
                    bool shiftIsLocked = isLockedMatrix[employeeIndex, firstInterval];

                    if (!shiftIsLocked && !optimizeExistingUnlockedShifts)
                    {
                        return LegalOptimizationResult.skipToNextPivot;
                    }

                    if (shiftIsLocked && !optimizeExistingLockedShifts)
                    {
                        return LegalOptimizationResult.skipToNextPivot;
                    }
                }

                int newPrimaryTimeEventStartInterval = secondInterval;
                int newPrimaryTimeEventEndInterval = newPrimaryTimeEventStartInterval + primaryTimeEventDurationInterval - 1;

                // The moved shift must end inside the matrix.
                if (newPrimaryTimeEventEndInterval >= numberOfIntervals)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }

                int oldPrimaryTimeEventStartDay = primaryTimeEventStartInterval / intervalsPerDay;
                int newPrimaryTimeEventStartDay = newPrimaryTimeEventStartInterval / intervalsPerDay;

                // moveShift leaves worked hours alone, and they are charged to the start day, so
                // the start day must stay the same.
                if (oldPrimaryTimeEventStartDay != newPrimaryTimeEventStartDay)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }

                // Target cells may be empty or already part of the same shift; the latter happens
                // when the shift moves by less than its length.
                for (int i = newPrimaryTimeEventStartInterval; i <= newPrimaryTimeEventEndInterval; i++)
                {
                    ScheduleState scheduleState = scheduleStateMatrix[employeeIndex, i];

                    if (scheduleState.HasFlag(ScheduleState.HasWork))
                    {
                        if (primaryTimeEventIndexMatrix[employeeIndex, i] != primaryTimeEventIndex)
                        {
                            return LegalOptimizationResult.isNotLegal;
                        }
                    }
                    else if (scheduleState != ScheduleState.Unscheduled)
                    {
                        return LegalOptimizationResult.isNotLegal;
                    }
                }

                int primaryTimeEventTypeIndex = primaryTimeEventTypeIndexMatrix[employeeIndex, firstInterval];

                if (primaryTimeEventTypeIndex == NULL_TYPE_INDEX)
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                int newDurationShiftStart = newPrimaryTimeEventStartInterval % intervalsPerDay;
                int newDurationShiftEnd = newPrimaryTimeEventEndInterval % intervalsPerDay;

                if (newDurationShiftStart < shiftEarliestStartTime[primaryTimeEventTypeIndex])
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (newDurationShiftStart > shiftLatestStartTime[primaryTimeEventTypeIndex])
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }

                int day = (schedulingStartDateDayOfWeek + (firstInterval / intervalsPerDay)) % 7;

                if (!overrideAvailability &&
                    !isWithinEmployeeAvailability(employeeIndex, day, newDurationShiftStart, newDurationShiftEnd))
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (newDurationShiftStart < businessHours[day, 0])
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (businessHours[day, 1] != -1 && newDurationShiftEnd > businessHours[day, 1])
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }
            }
            else
            {
                int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, secondInterval];
                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];
                int primaryTimeEventStartInterval = primaryTimeEventInfo.StartInterval;

                // For a move earlier, a j that is not the shift's start gives isNotLegal, so the
                // scan keeps going until j reaches that start.
                if (secondInterval != primaryTimeEventStartInterval)
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                int primaryTimeEventDurationInterval = primaryTimeEventInfo.NumberOfIntervals;

                if (primaryTimeEventsIntruding.ContainsKey(primaryTimeEventIndex))
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (!isGeneratedMatrix[employeeIndex, secondInterval])
                {
                    bool shiftIsLocked = isLockedMatrix[employeeIndex, secondInterval];

                    if (!shiftIsLocked && !optimizeExistingUnlockedShifts)
                    {
                        return LegalOptimizationResult.isNotLegal;
                    }

                    if (shiftIsLocked && !optimizeExistingLockedShifts)
                    {
                        return LegalOptimizationResult.isNotLegal;
                    }
                }

                int newPrimaryTimeEventStartInterval = firstInterval;
                int newPrimaryTimeEventEndInterval = newPrimaryTimeEventStartInterval + primaryTimeEventDurationInterval - 1;

                int primaryTimeEventStartDay = primaryTimeEventStartInterval / intervalsPerDay;
                int newPrimaryTimeEventStartDay = newPrimaryTimeEventStartInterval / intervalsPerDay;

                if (primaryTimeEventStartDay != newPrimaryTimeEventStartDay)
                {
                    return LegalOptimizationResult.skipToNextPivot;
                }

                for (int i = newPrimaryTimeEventStartInterval; i <= newPrimaryTimeEventEndInterval; i++)
                {
                    ScheduleState scheduleState = scheduleStateMatrix[employeeIndex, i];

                    if (scheduleState.HasFlag(ScheduleState.HasWork))
                    {
                        if (primaryTimeEventIndexMatrix[employeeIndex, i] != primaryTimeEventIndex)
                        {
                            return LegalOptimizationResult.skipToNextPivot;
                        }
                    }
                    else if (scheduleState != ScheduleState.Unscheduled)
                    {
                        return LegalOptimizationResult.skipToNextPivot;
                    }
                }

                int primaryTimeEventTypeIndex = primaryTimeEventTypeIndexMatrix[employeeIndex, secondInterval];

                if (primaryTimeEventTypeIndex == NULL_TYPE_INDEX)
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                int newDurationShiftStart = newPrimaryTimeEventStartInterval % intervalsPerDay;
                int newDurationShiftEnd = newPrimaryTimeEventEndInterval % intervalsPerDay;

                if (newDurationShiftStart < shiftEarliestStartTime[primaryTimeEventTypeIndex])
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (newDurationShiftStart > shiftLatestStartTime[primaryTimeEventTypeIndex])
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                int day = (schedulingStartDateDayOfWeek + (firstInterval / intervalsPerDay)) % 7;

                if (!overrideAvailability &&
                    !isWithinEmployeeAvailability(employeeIndex, day, newDurationShiftStart, newDurationShiftEnd))
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (newDurationShiftStart < businessHours[day, 0])
                {
                    return LegalOptimizationResult.isNotLegal;
                }

                if (businessHours[day, 1] != -1 && newDurationShiftEnd > businessHours[day, 1])
                {
                    return LegalOptimizationResult.isNotLegal;
                }
            }
            return LegalOptimizationResult.isLegal;

        }

        /// <summary>
        /// Headcount effect of moveShift only: each cell without a break or non-ACD job moves by
        /// the start difference. A move later walks from the end and a move earlier from the start,
        /// as moveShift does.
        /// </summary>
        private void evaluateMoveShift(int employeeIndex, int firstInterval, int secondInterval)
        {
            ScheduleState firstScheduleState = scheduleStateMatrix[employeeIndex, firstInterval];

            bool firstIntervalIsShift = firstScheduleState.HasFlag(ScheduleState.HasWork);

            if (firstIntervalIsShift)
            {
                int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, firstInterval];
                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];
                int primaryTimeEventStartInterval = primaryTimeEventInfo.StartInterval;
                int primaryTimeEventDurationInterval = primaryTimeEventInfo.NumberOfIntervals;
                int newPrimaryTimeEventStartInterval = secondInterval;

                int startVsNewOffset = newPrimaryTimeEventStartInterval - primaryTimeEventStartInterval;

                for (int i = primaryTimeEventStartInterval + primaryTimeEventDurationInterval - 1; i >= primaryTimeEventStartInterval; i--)
                {
                    // swap the rooms
                    if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[i + startVsNewOffset]++;
                        numberOfEmployeesScheduled[i]--;
                    }
                }
            }
            else
            {
                int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, secondInterval];
                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];
                int primaryTimeEventStartInterval = primaryTimeEventInfo.StartInterval;
                int primaryTimeEventEndInterval = primaryTimeEventInfo.StartInterval + primaryTimeEventInfo.NumberOfIntervals - 1;

                int newPrimaryTimeEventStartInterval = firstInterval;

                int startVsNewOffset = newPrimaryTimeEventStartInterval - primaryTimeEventStartInterval;

                for (int i = primaryTimeEventStartInterval; i <= primaryTimeEventEndInterval; i++)
                {
                    // swap the rooms
                    if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[i + startVsNewOffset]++;
                        numberOfEmployeesScheduled[i]--;
                    }

                }
            }
        }

        /// <summary>
        /// Moves the whole shift by the start difference, copying every per-cell array and clearing
        /// each source after copying, and updates the shift's entry in the list. Worked hours stay
        /// as they are because the start day cannot change.
        /// </summary>
        private void moveShift(int employeeIndex, int firstInterval, int secondInterval)
        {
            ScheduleState firstScheduleState = scheduleStateMatrix[employeeIndex, firstInterval];

            bool firstIntervalIsShift = firstScheduleState.HasFlag(ScheduleState.HasWork);

            if (firstIntervalIsShift)
            {
                int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, firstInterval];
                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];
                int primaryTimeEventStartInterval = primaryTimeEventInfo.StartInterval;
                int primaryTimeEventEndInterval = primaryTimeEventInfo.StartInterval + primaryTimeEventInfo.NumberOfIntervals - 1;
                int primaryTimeEventDurationInterval = primaryTimeEventEndInterval - primaryTimeEventStartInterval + 1;
                int newPrimaryTimeEventStartInterval = secondInterval;
                int newPrimaryTimeEventEndInterval = newPrimaryTimeEventStartInterval + primaryTimeEventDurationInterval - 1;

                primaryTimeEventInfo.StartInterval = newPrimaryTimeEventStartInterval;
                primaryTimeEventInfo.NumberOfIntervals = newPrimaryTimeEventEndInterval - newPrimaryTimeEventStartInterval + 1;
                primaryTimeEventInfoList[primaryTimeEventIndex] = primaryTimeEventInfo;

                int startVsNewOffset = newPrimaryTimeEventStartInterval - primaryTimeEventStartInterval;

                // Walking down for a later move reads each cell before an earlier cell's copy
                // lands on it.
                for (int i = primaryTimeEventEndInterval; i >= primaryTimeEventStartInterval; i--)
                {
                    // swap the rooms
                    if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[i + startVsNewOffset]++;
                        numberOfEmployeesScheduled[i]--;
                    }
                    scheduleStateMatrix[employeeIndex, i + startVsNewOffset] = scheduleStateMatrix[employeeIndex, i];
                    primaryTimeEventIndexMatrix[employeeIndex, i + startVsNewOffset] = primaryTimeEventIndexMatrix[employeeIndex, i];
                    primaryTimeEventTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = primaryTimeEventTypeIndexMatrix[employeeIndex, i];
                    breakTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = breakTypeIndexMatrix[employeeIndex, i];
                    breakIDInShiftMatrix[employeeIndex, i + startVsNewOffset] = breakIDInShiftMatrix[employeeIndex, i];
                    firstJobTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = firstJobTypeIndexMatrix[employeeIndex, i];
                    secondJobTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = secondJobTypeIndexMatrix[employeeIndex, i];

                    isGeneratedMatrix[employeeIndex, i + startVsNewOffset] = isGeneratedMatrix[employeeIndex, i];
                    isLockedMatrix[employeeIndex, i + startVsNewOffset] = isLockedMatrix[employeeIndex, i];
                    isRecurringMatrix[employeeIndex, i + startVsNewOffset] = isRecurringMatrix[employeeIndex, i];

                    // clear old indexes
                    scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                    primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                    primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                    breakTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                    breakIDInShiftMatrix[employeeIndex, i] = NULL_BREAK_ID_INDEX;
                    firstJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                    secondJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;

                    isGeneratedMatrix[employeeIndex, i] = false;
                    isLockedMatrix[employeeIndex, i] = false;
                    isRecurringMatrix[employeeIndex, i] = false;

                }
            }
            else
            {
                int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, secondInterval];
                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];
                int primaryTimeEventStartInterval = primaryTimeEventInfo.StartInterval;
                int primaryTimeEventEndInterval = primaryTimeEventInfo.StartInterval + primaryTimeEventInfo.NumberOfIntervals - 1;
                int primaryTimeEventDurationInterval = primaryTimeEventEndInterval - primaryTimeEventStartInterval + 1;
                int newPrimaryTimeEventStartInterval = firstInterval;
                int newPrimaryTimeEventEndInterval = newPrimaryTimeEventStartInterval + primaryTimeEventDurationInterval - 1;

                primaryTimeEventInfo.StartInterval = newPrimaryTimeEventStartInterval;
                primaryTimeEventInfo.NumberOfIntervals = newPrimaryTimeEventEndInterval - newPrimaryTimeEventStartInterval + 1;
                primaryTimeEventInfoList[primaryTimeEventIndex] = primaryTimeEventInfo;

                int startVsNewOffset = newPrimaryTimeEventStartInterval - primaryTimeEventStartInterval;

                // Walking up for an earlier move likewise reads each cell before a later cell's
                // copy lands on it.
                for (int i = primaryTimeEventStartInterval; i <= primaryTimeEventEndInterval; i++)
                {
                    // swap the rooms
                    if ((scheduleStateMatrix[employeeIndex, i] & (ScheduleState.HasBreak | ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                    {
                        numberOfEmployeesScheduled[i + startVsNewOffset]++;
                        numberOfEmployeesScheduled[i]--;
                    }

                    scheduleStateMatrix[employeeIndex, i + startVsNewOffset] = scheduleStateMatrix[employeeIndex, i];
                    primaryTimeEventIndexMatrix[employeeIndex, i + startVsNewOffset] = primaryTimeEventIndexMatrix[employeeIndex, i];
                    primaryTimeEventTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = primaryTimeEventTypeIndexMatrix[employeeIndex, i];
                    breakTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = breakTypeIndexMatrix[employeeIndex, i];
                    breakIDInShiftMatrix[employeeIndex, i + startVsNewOffset] = breakIDInShiftMatrix[employeeIndex, i];
                    firstJobTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = firstJobTypeIndexMatrix[employeeIndex, i];
                    secondJobTypeIndexMatrix[employeeIndex, i + startVsNewOffset] = secondJobTypeIndexMatrix[employeeIndex, i];

                    isGeneratedMatrix[employeeIndex, i + startVsNewOffset] = isGeneratedMatrix[employeeIndex, i];
                    isLockedMatrix[employeeIndex, i + startVsNewOffset] = isLockedMatrix[employeeIndex, i];
                    isRecurringMatrix[employeeIndex, i + startVsNewOffset] = isRecurringMatrix[employeeIndex, i];

                    // clear old indexes
                    scheduleStateMatrix[employeeIndex, i] = ScheduleState.Unscheduled;
                    primaryTimeEventIndexMatrix[employeeIndex, i] = NULL_PRIMARY_BOUNDARIES_INDEX;
                    primaryTimeEventTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                    breakTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                    breakIDInShiftMatrix[employeeIndex, i] = NULL_BREAK_ID_INDEX;
                    firstJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;
                    secondJobTypeIndexMatrix[employeeIndex, i] = NULL_TYPE_INDEX;

                    isGeneratedMatrix[employeeIndex, i] = false;
                    isLockedMatrix[employeeIndex, i] = false;
                    isRecurringMatrix[employeeIndex, i] = false;
                }
            }
        }

        /// <summary>
        /// Greedily inserts shifts into a period. Each round tries every candidate day, assigned
        /// shift type, start and end for each employee still in play, scoring each on the headcount
        /// alone, then inserts the single best one with its fixed jobs and breaks. A round that
        /// lowers the penalty is kept; otherwise it is undone and, if allowed, a virtual employee
        /// gets one more round. Returns true if any insertion was kept.
        /// </summary>
        private bool tabuOptimizeByInsertingShift(int periodOffsetFromStart)
        {
            int optimizationCount = 0;
            double initialTemperature = calculatePeriodPenalty(periodOffsetFromStart);
            bool optimizedShifts = false;

            storeBestSolution();

            // For a period that does not start at midnight, candidate days start half a day
            // earlier and one extra day is tried, so days still begin at midnight. At 96 intervals
            // per day, offset 48 gives day starts 0 and 96.
            int adjustedOffsetForNewEmployee = 0;

            if (periodOffsetFromStart % intervalsPerDay != 0)
            {
                adjustedOffsetForNewEmployee = intervalsPerDay / 2;
            }

            int boundaryForNewEmployee = intervalsPerSchedulingPeriod / intervalsPerDay + (adjustedOffsetForNewEmployee > 0 ? 1 : 0);

            bool vacantShiftPlacedOnNewOrExistingEmployee = false;
            bool addedVirtualEmployee = false;
            // Employees that offered no candidate in one round are skipped in the following rounds
            // of this call.
            bool[] skipEmployeeList = new bool[numberOfEmployees];

            do
            {
                OnScheduleBuildProgress(string.Format(Strings.ProgressInsertingShifts, optimizationCount));

                vacantShiftPlacedOnNewOrExistingEmployee = false;
                int bestPersonIndex = -1;
                int bestShiftTypeIndex = -1;
                int bestStartInterval = -1;
                int bestEndInterval = -1;
                double bestTemperatureSoFar = double.MaxValue;

                // Both dictionaries are reset each round. triedIntervals keeps a start–end pair
                // from being scored twice: a tentative shift changes only the headcount, so it
                // scores the same for any employee. triedParameters skips whole searches for
                // employees whose day, availability window, limits and shift type match an earlier
                // search.
                Dictionary<StartEndIntervalPair, StartEndIntervalPair> triedIntervals = new Dictionary<StartEndIntervalPair, StartEndIntervalPair>();
                Dictionary<EmployeeSchedulingParameter, EmployeeSchedulingParameter> triedParameters = new Dictionary<EmployeeSchedulingParameter, EmployeeSchedulingParameter>();

                for (int personIndex = 0; personIndex < numberOfEmployees; personIndex++)
                {

                    if (!skipEmployeeList[personIndex])
                    {
                        bool addPlaceHolder = false;
                        for (int weekIterations = 0; weekIterations < boundaryForNewEmployee; weekIterations++)
                        {
                            // adjusting for 12-hour past today being visible
                            int startingDayOffset = periodOffsetFromStart + (weekIterations * intervalsPerDay) - adjustedOffsetForNewEmployee;

                            // skip days outside of the schedule
                            if (startingDayOffset >= 0 && startingDayOffset < numberOfIntervals)
                            {
                                // Day index counted from the start date. Excluded days get no new
                                // shifts.
                                int dateOffset = startingDayOffset / intervalsPerDay;

                                if (!excludedDays[dateOffset])
                                {

                                    // actualDayOfWeek is the DayOfWeek of the day, and
                                    // weekOfScheduleWeekIndex is its position within the schedule
                                    // week.
                                    int actualDayOfWeek = schedulingStartDateDayOfWeek + dateOffset;

                                    if (actualDayOfWeek > (int)DayOfWeek.Saturday)
                                    {
                                        actualDayOfWeek = actualDayOfWeek % 7;
                                    }

                                    int weekOfScheduleWeekIndex = schedulingStartDateDayOfSchedulingWeek + dateOffset;

                                    if (weekOfScheduleWeekIndex > 6)
                                    {
                                        weekOfScheduleWeekIndex %= 7;
                                    }

                                    int weekOfScheduledDatetimeIndex = (schedulingStartDateDayOfSchedulingWeek + dateOffset) / 7;
                                    int yearOfScheduledDatetimeIndex = getYearIndexFromDayOffset(dateOffset);

                                    // True when the employee has any availability record. In that
                                    // case the search key includes the availability window.
                                    bool limitedAvailability = false;

                                    if (!overrideAvailability)
                                    {
                                        for (int day = 0; day < (int)DayOfWeek.Saturday + 1; day++)
                                        {
                                            limitedAvailability = employeeAvailability[personIndex, day] != null;

                                            if (limitedAvailability)
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    // The employee must still have room under each cap for this
                                    // day, week and year, and must have availability on this
                                    // weekday.
                                    bool hasDailyHours = (overrideDailyWorkHours || employeeDailyWorkedHours[personIndex, dateOffset] < employeeMaximumDailyWorkHours[personIndex]);
                                    bool hasWeeklyHours = (overrideWeeklyWorkHours || employeeWeeklyWorkedHours[personIndex, weekOfScheduledDatetimeIndex] < employeeMaximumWeeklyWorkHours[personIndex]);
                                    bool hasYearlyHours = (overrideYearyWorkHours || employeeYearlyWorkedHours[personIndex, yearOfScheduledDatetimeIndex] < employeeMaximumYearlyWorkHours[personIndex]);
                                    bool employeeIsAvailable = (overrideAvailability || personAvailableOnDay(personIndex, actualDayOfWeek));

                                    if (hasDailyHours && hasWeeklyHours && hasYearlyHours && employeeIsAvailable)
                                    {
                                        for (int shiftTypeIndex = 0; shiftTypeIndex < numberOfShiftTypes; shiftTypeIndex++)
                                        {
                                            if (overrideAssignedShifts || employeeAssignedShifts[personIndex, shiftTypeIndex, actualDayOfWeek] == true)
                                            {
                                                EmployeeSchedulingParameter empParam = new EmployeeSchedulingParameter();

                                                bool viableShift = true;

                                                // The key stores the limits that shape the
                                                // candidates. Under an override, a limit is replaced
                                                // by the full-day or full-week value.
                                                int weekMinimumWorkHours = overrideDailyWorkHours ? 0 : employeeMinimumDailyWorkHours[personIndex];
                                                int dailyWorkHoursMaximumWorkHours = overrideDailyWorkHours ? intervalsPerDay : employeeMaximumDailyWorkHours[personIndex];
                                                int weekMaximumWorkHours = overrideWeeklyWorkHours ? (intervalsPerDay * 7) : employeeMaximumWeeklyWorkHours[personIndex];

                                                bool parameterNotTried = false;

                                                // Without availability records, the key uses the
                                                // schedule-week day and -1 for the window. With
                                                // them, there is one key per window of the weekday,
                                                // and the employee is searched if any of those keys
                                                // is new. empParam is left holding the last window's
                                                // key.
                                                if (!limitedAvailability)
                                                {
                                                    empParam = new TabuOptimization.EmployeeSchedulingParameter(weekOfScheduleWeekIndex, -1, -1, weekMinimumWorkHours, dailyWorkHoursMaximumWorkHours, weekMaximumWorkHours, shiftTypeIndex);

                                                    if (!triedParameters.ContainsKey(empParam))
                                                    {
                                                        parameterNotTried = true;
                                                    }
                                                }
                                                else
                                                {
                                                    SortedList<int, int> dailyEmployeeAvailability = employeeAvailability[personIndex, actualDayOfWeek];

                                                    foreach (int availabilityStart in dailyEmployeeAvailability.Keys)
                                                    {
                                                        empParam = new TabuOptimization.EmployeeSchedulingParameter(actualDayOfWeek, availabilityStart, dailyEmployeeAvailability[availabilityStart], weekMinimumWorkHours, dailyWorkHoursMaximumWorkHours, weekMaximumWorkHours, shiftTypeIndex);

                                                        if (!triedParameters.ContainsKey(empParam))
                                                        {
                                                            parameterNotTried = true;
                                                        }
                                                    }
                                                }

                                                // Every key was already tried, so this employee adds
                                                // nothing new, but stays in play for the next round.
                                                if (!parameterNotTried)
                                                {
                                                    addPlaceHolder = true;
                                                }
                                                else
                                                {
                                                    // Every shift of this type starts no later than its
                                                    // latest start and ends no earlier than its earliest
                                                    // start plus minimum duration minus 1. When that
                                                    // inner range is not empty, availability must cover
                                                    // it. Example: starts 32–40 with minimum 24 give 40
                                                    // to 55.
                                                    int minStartInterval = shiftLatestStartTime[shiftTypeIndex];
                                                    int endInterval = shiftEarliestStartTime[shiftTypeIndex] + shiftMinimumDuration[shiftTypeIndex] - 1;

                                                    if ((minStartInterval > endInterval) || (overrideAvailability || isWithinEmployeeAvailability(personIndex, actualDayOfWeek, minStartInterval, endInterval)))
                                                    {

                                                        // Starts run from the type's earliest start on this
                                                        // day, raised to the period start and to business
                                                        // opening, up to the latest start.
                                                        int startInterval = shiftEarliestStartTime[shiftTypeIndex] + startingDayOffset;
                                                        startInterval = System.Math.Max(startInterval, periodOffsetFromStart);

                                                        if (businessHours[actualDayOfWeek, 0] != -1)
                                                        {
                                                            startInterval = System.Math.Max(startInterval, businessHours[actualDayOfWeek, 0] + startingDayOffset);
                                                        }

                                                        for (int offset = startInterval; offset <= shiftLatestStartTime[shiftTypeIndex] + startingDayOffset; offset++)
                                                        {
                                                            // The longest end for each start is clipped to the
                                                            // period, the matrix, the remaining daily hours and
                                                            // business closing. If the end lands on an excluded
                                                            // day, it is cut back to the end of the previous
                                                            // day. Clipping by daily hours marks the parameter
                                                            // set as not fully viable.
                                                            endInterval = offset + shiftMaximumDuration[shiftTypeIndex] - 1;
                                                            endInterval = System.Math.Min(endInterval, periodOffsetFromStart + intervalsPerSchedulingPeriod - 1);
                                                            endInterval = System.Math.Min(endInterval, numberOfIntervals - 1);

                                                            if (!overrideDailyWorkHours)
                                                            {
                                                                int intervalBeforeModification = endInterval;
                                                                // Example: daily cap 32, 20 already worked, start
                                                                // 40: the end is at most 40 + 32 - 20 - 1 = 51.
                                                                endInterval = System.Math.Min(endInterval, offset + employeeMaximumDailyWorkHours[personIndex] - employeeDailyWorkedHours[personIndex, dateOffset] - 1);

                                                                if (intervalBeforeModification != endInterval)
                                                                {
                                                                    viableShift = false;
                                                                }
                                                            }

                                                            if (businessHours[actualDayOfWeek, 1] != -1)
                                                            {
                                                                endInterval = System.Math.Min(endInterval, businessHours[actualDayOfWeek, 1] + startingDayOffset);
                                                            }

                                                            // Example at 96 intervals per day: an end at 100 on
                                                            // an excluded day 1 becomes 95.
                                                            if (excludedDays[endInterval / intervalsPerDay])
                                                            {
                                                                int dayEndInsteadOfExcludedDayEnd = ((endInterval / intervalsPerDay) * intervalsPerDay) - 1;
                                                                endInterval = System.Math.Min(endInterval, dayEndInsteadOfExcludedDayEnd);
                                                            }

                                                            // Ends are tried from longest to shortest. Once a
                                                            // range with this start fits availability, every
                                                            // shorter one fits too, so the check is not
                                                            // repeated.
                                                            bool availabilityMet = overrideAvailability;

                                                            for (; endInterval - offset + 1 >= shiftMinimumDuration[shiftTypeIndex]; endInterval--)
                                                            {
                                                                TabuOptimization.StartEndIntervalPair pair = new TabuOptimization.StartEndIntervalPair(offset, endInterval);

                                                                if (!triedIntervals.ContainsKey(pair))
                                                                {

                                                                    if (!availabilityMet && !overrideAvailability)
                                                                    {
                                                                        availabilityMet = isWithinEmployeeAvailability(personIndex, actualDayOfWeek, offset - startingDayOffset, endInterval - startingDayOffset);
                                                                    }

                                                                    // thereIsRoom covers blocked cells, the gap to
                                                                    // neighbouring shifts, and the caps after unpaid
                                                                    // breaks. A failure also marks the parameter set as
                                                                    // not fully viable.
                                                                    bool thereIsRoomForShift = thereIsRoom(personIndex, shiftTypeIndex, offset, endInterval);

                                                                    if (!thereIsRoomForShift)
                                                                    {
                                                                        viableShift = false;
                                                                    }

                                                                    bool meetsMinimumDailyWorkHours = overrideDailyWorkHours || ((endInterval - offset + 1) >= employeeMinimumDailyWorkHours[personIndex]);

                                                                    if (availabilityMet && thereIsRoomForShift && meetsMinimumDailyWorkHours)
                                                                    {
                                                                        triedIntervals[pair] = pair;
                                                                        addPlaceHolder = true;

                                                                        bufferEmployeesScheduled();

                                                                        // The tentative shift adds one to every cell it
                                                                        // covers. Breaks are left out at this stage and
                                                                        // placed only after a shift is chosen.
                                                                        for (int interval = offset; interval <= endInterval; interval++)
                                                                        {
                                                                            numberOfEmployeesScheduled[interval]++;
                                                                        }

                                                                        double alternatePenalty = calculatePeriodPenalty(periodOffsetFromStart);

                                                                        if (alternatePenalty < bestTemperatureSoFar)
                                                                        {
                                                                            bestPersonIndex = personIndex;
                                                                            bestShiftTypeIndex = shiftTypeIndex;
                                                                            bestStartInterval = offset;
                                                                            bestEndInterval = endInterval;
                                                                            bestTemperatureSoFar = alternatePenalty;
                                                                            vacantShiftPlacedOnNewOrExistingEmployee = true;
                                                                        }

                                                                        restoreEmployeesScheduled();
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    addPlaceHolder = true;
                                                                }

                                                            }
                                                        }
                                                    }

                                                    // A search is recorded only if it was never cut
                                                    // short by this employee's own hours or cells. A
                                                    // later employee with the same key is therefore
                                                    // skipped only when the first search was not limited
                                                    // by the first employee's own schedule.
                                                    if (viableShift)
                                                    {
                                                        triedParameters[empParam] = empParam;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // An employee with no tried or new candidate this round is skipped in
                        // later rounds.
                        skipEmployeeList[personIndex] = !addPlaceHolder;
                    }
                }

                // Commits the best candidate. A new entry is appended to the shift list, and the
                // cells get plain generated work. The headcount and worked hours grow by the full
                // length, and the employee's period span widens.
                if (vacantShiftPlacedOnNewOrExistingEmployee)
                {
                    int bestDayStart = bestStartInterval / intervalsPerDay;
                    int bestWeekNoStart = (schedulingStartDateDayOfSchedulingWeek + bestDayStart) / 7;
                    int bestYearNoStart = getYearIndexFromDayOffset(bestDayStart);

                    int primaryTimeEventIndex = primaryTimeEventInfoList.Count;

                    primaryTimeEventInfoList.Add(new PrimaryTimeEventInfo(bestStartInterval, bestEndInterval - bestStartInterval + 1, bestPersonIndex));

                    for (int interval = bestStartInterval; interval <= bestEndInterval; interval++)
                    {
                        scheduleStateMatrix[bestPersonIndex, interval] = ScheduleState.HasWork;
                        primaryTimeEventTypeIndexMatrix[bestPersonIndex, interval] = bestShiftTypeIndex;
                        primaryTimeEventIndexMatrix[bestPersonIndex, interval] = primaryTimeEventIndex;
                        isGeneratedMatrix[bestPersonIndex, interval] = true;

                        numberOfEmployeesScheduled[interval]++;
                    }

                    employeeDailyWorkedHours[bestPersonIndex, bestDayStart] += (bestEndInterval - bestStartInterval + 1);
                    employeeWeeklyWorkedHours[bestPersonIndex, bestWeekNoStart] += (bestEndInterval - bestStartInterval + 1);
                    employeeYearlyWorkedHours[bestPersonIndex, bestYearNoStart] += (bestEndInterval - bestStartInterval + 1);

                    if ((employeeScheduleStartIntervalInPeriod[bestPersonIndex] == -1) || (bestStartInterval < employeeScheduleStartIntervalInPeriod[bestPersonIndex]))
                    {
                        employeeScheduleStartIntervalInPeriod[bestPersonIndex] = bestStartInterval;
                    }
                    if (bestEndInterval > employeeScheduleEndIntervalInPeriod[bestPersonIndex])
                    {
                        employeeScheduleEndIntervalInPeriod[bestPersonIndex] = bestEndInterval;
                    }

                    // Each fixed job of the shift type goes at its offset. It takes the first slot
                    // unless its first cell already holds a first job, in which case it is
                    // embedded.
                    if (scheduleFixedJobsOnNewFixedShifts)
                    {
                        int fixedJobTypesCount = shiftTypeFixedJobTypeRelations.GetLength(0);

                        for (int shiftTypeFixedJobTypeRelationsIndex = 0; shiftTypeFixedJobTypeRelationsIndex < fixedJobTypesCount; shiftTypeFixedJobTypeRelationsIndex++)
                        {
                            if (bestShiftTypeIndex == shiftTypeFixedJobTypeRelations[shiftTypeFixedJobTypeRelationsIndex, 0])
                            {
                                int jobTypeIndex = shiftTypeFixedJobTypeRelations[shiftTypeFixedJobTypeRelationsIndex, 1];

                                if (overrideSkills || hasJobSkills(bestPersonIndex, jobTypeIndex))
                                {
                                    int jobStartInterval = bestStartInterval + jobStartTime[jobTypeIndex];
                                    int jobEndInterval = jobStartInterval + jobDuration[jobTypeIndex];

                                    bool firstJob = (scheduleStateMatrix[bestPersonIndex, jobStartInterval] & (ScheduleState.ACDJob | ScheduleState.NonACDJob)) == ScheduleState.Unscheduled;

                                    for (int interval = jobStartInterval; interval < jobEndInterval; interval++)
                                    {
                                        addJobStateAtInterval(bestPersonIndex, interval, jobTypeIndex, firstJob);
                                    }
                                }
                            }
                        }
                    }

                    // Each qualifying break type is tried at every start from its earliest offset,
                    // while it ends before its latest end and leaves its required time before the
                    // shift end. Starts overlapping a break placed earlier in this loop are
                    // skipped. The lowest-penalty start wins, and breaks are numbered 1, 2, … in
                    // the order placed.
                    if (scheduleBreaksOnNewShifts)
                    {
                        int breakCount = 1;
                        int breakTypesCount = shiftTypeBreakTypeRelations.GetLength(0);

                        for (int shiftTypeBreakTypeRelationsIndex = 0; shiftTypeBreakTypeRelationsIndex < breakTypesCount; shiftTypeBreakTypeRelationsIndex++)
                        {
                            if (bestShiftTypeIndex == shiftTypeBreakTypeRelations[shiftTypeBreakTypeRelationsIndex, 0])
                            {
                                int breakTypeIndex = shiftTypeBreakTypeRelations[shiftTypeBreakTypeRelationsIndex, 1];

                                if (breakMinimumTimeToQualify[breakTypeIndex] <= (bestEndInterval - bestStartInterval + 1))
                                {
                                    int bestBreakStartInterval = -1;
                                    double bestBreakPenalty = double.MaxValue;

                                    for (int breakStartInterval = bestStartInterval + breakEarliestStartTime[breakTypeIndex];
                                        breakStartInterval + breakDuration[breakTypeIndex] <= bestStartInterval + breakLatestEndTime[breakTypeIndex] &&
                                        breakStartInterval + breakDuration[breakTypeIndex] - 1 <= bestEndInterval - breakMinimumTimeBeforeEndOfShift[breakTypeIndex] &&
                                        bestBreakStartInterval + breakDuration[breakTypeIndex] < numberOfIntervals;
                                        breakStartInterval++)
                                    {
                                        // Each trial start is scored on a buffered headcount with
                                        // the break cells removed, then restored.
                                        bufferEmployeesScheduled();

                                        bool breakOverlapsOtherBreak = false;

                                        for (int interval = breakStartInterval; interval < breakStartInterval + breakDuration[breakTypeIndex]; interval++)
                                        {
                                            if ((scheduleStateMatrix[bestPersonIndex, interval] & ScheduleState.HasBreak) != ScheduleState.Unscheduled)
                                            {
                                                breakOverlapsOtherBreak = true;
                                                break;
                                            }
                                            else if ((scheduleStateMatrix[bestPersonIndex, interval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
                                            {
                                                numberOfEmployeesScheduled[interval]--;
                                            }
                                        }

                                        if (!breakOverlapsOtherBreak)
                                        {
                                            double alternatePenality = calculatePeriodPenalty(periodOffsetFromStart);

                                            if (alternatePenality < bestBreakPenalty)
                                            {
                                                bestBreakPenalty = alternatePenality;
                                                bestBreakStartInterval = breakStartInterval;
                                            }
                                        }

                                        restoreEmployeesScheduled();
                                    }

                                    if (bestBreakStartInterval > -1)
                                    {
                                        for (int interval = bestBreakStartInterval; interval < bestBreakStartInterval + breakDuration[breakTypeIndex]; interval++)
                                        {
                                            addBreakStateAtInterval(bestPersonIndex, interval, breakIsPaid[breakTypeIndex], breakTypeIndex, breakCount);
                                        }
                                        // Unpaid breaks are taken back out of the worked hours
                                        // that the full shift length added above.
                                        if (!breakIsPaid[breakTypeIndex])
                                        {
                                            employeeDailyWorkedHours[bestPersonIndex, bestDayStart] -= breakDuration[breakTypeIndex];
                                            employeeWeeklyWorkedHours[bestPersonIndex, bestWeekNoStart] -= breakDuration[breakTypeIndex];
                                            employeeYearlyWorkedHours[bestPersonIndex, bestYearNoStart] -= breakDuration[breakTypeIndex];
                                        }
                                        breakCount++;
                                    }

                                }
                            }
                        }
                    }
                }

                // Penalty of the committed state, including its breaks and jobs.
                double currentTemperature = calculatePeriodPenalty(periodOffsetFromStart);

                // The round failed: either nothing was placed, or the best placement did not lower
                // the penalty below the last kept state.
                if (!vacantShiftPlacedOnNewOrExistingEmployee || (currentTemperature >= initialTemperature))
                {
                    if (vacantShiftPlacedOnNewOrExistingEmployee)
                    {
                        restoreBestSolution();  // revert people to their last best places
                    }

                    if (scheduleUnassignedShifts && !addedVirtualEmployee)
                    {
                        // there will never be a good optimization of vacant shifts if we don't have
                        // enough employees to cover the time slice, so we insert a virtual person to take
                        // the vacant shifts. The virtual person has unlimited hours and does not hinder
                        // the optimization of the other employees.
                        storeBestSolution();

                        // storeBestSolution runs before the employee is added, so a restore in the
                        // next failing round also removes it again.
                        insertVirtualEmployee();
                        addedVirtualEmployee = true;

                        // The skip list grows with the employee count. Its new entry is false, so
                        // the virtual employee is searched in the next round.
                        skipEmployeeList = addEmployeeToBoolArray(skipEmployeeList);
                    }
                    else
                    {
                        // A second failing round in a row, or virtual employees are not allowed,
                        // so the loop stops. At most one virtual employee is added per failure.
                        addedVirtualEmployee = false;
                        break;
                    }
                }
                else
                {
                    addedVirtualEmployee = false;
                    optimizedShifts = true;

                    // The new state becomes the baseline that the next round is compared against,
                    // and it is also the new snapshot.
                    initialTemperature = currentTemperature;

                    storeBestSolution();

                    optimizationCount++;
                }
            } while (vacantShiftPlacedOnNewOrExistingEmployee || addedVirtualEmployee);

            return optimizedShifts;
        }

        private void removeEmployeeFromSchedule(int row, int offset)
        {
        }

        /// <summary>
        /// Sets up the period. It resets every employee's span to -1, builds the frozen set, and
        /// finds each employee's first and last work cell of unfrozen shifts in the period. It must
        /// run at the start of each period, before the fill-in passes and the optimizers.
        /// </summary>
        private void prepareStaff(int periodOffsetFromStart)
        {
            OnScheduleBuildProgress(Strings.ProgressPreparingStaff);

            employeeScheduleStartIntervalInPeriod = new int[numberOfEmployees];
            employeeScheduleEndIntervalInPeriod = new int[numberOfEmployees];

            best_employeeScheduleStartIntervalInPeriod = new int[numberOfEmployees];
            best_employeeScheduleEndIntervalInPeriod = new int[numberOfEmployees];

            primaryTimeEventsIntruding = new Dictionary<int, int>();

            // Whole days in the period, plus one when the period starts mid-day.
            int intervalsPerWeek = intervalsPerSchedulingPeriod / intervalsPerDay;
            int extraInterval;

            if ((periodOffsetFromStart % intervalsPerDay) == 0)
            {
                extraInterval = 0;
            }
            else
            {
                extraInterval = 1;
            }

            int daysInScheduling = intervalsPerWeek + extraInterval;

            // Shifts from the caller's intruding set are frozen only at the edges of the build: in
            // the first period when they start at interval 0, and in the last period when they
            // reach the end of the matrix.
            foreach (int primaryTimeEventIndex in masterPrimaryTimeEventsIntruding.Keys)
            {
                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];

                if ((periodOffsetFromStart <= 0) && (primaryTimeEventInfo.StartInterval == 0))
                {
                    primaryTimeEventsIntruding.Add(primaryTimeEventIndex, primaryTimeEventIndex);
                }
                else if ((periodOffsetFromStart + intervalsPerSchedulingPeriod >= numberOfIntervals) && (primaryTimeEventInfo.StartInterval + primaryTimeEventInfo.NumberOfIntervals >= numberOfIntervals))
                {
                    primaryTimeEventsIntruding.Add(primaryTimeEventIndex, primaryTimeEventIndex);
                }
            }

            for (int employeeIndex = 0; employeeIndex < numberOfEmployees; employeeIndex++)
            {
                employeeScheduleStartIntervalInPeriod[employeeIndex] = -1;
                employeeScheduleEndIntervalInPeriod[employeeIndex] = -1;

                best_employeeScheduleStartIntervalInPeriod[employeeIndex] = -1;
                best_employeeScheduleEndIntervalInPeriod[employeeIndex] = -1;

                // at the start of the period, if the previous interval is for an event with the same
                // event index, add that index to the primaryTimeEventsIntruding dictionary because
                // that event crosses the period boundary.

                if ((periodOffsetFromStart > 0) && scheduleStateMatrix[employeeIndex, periodOffsetFromStart - 1].HasFlag(ScheduleState.HasWork) && (primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart - 1] == primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart]))
                {
                    primaryTimeEventsIntruding.Add(primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart], primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart]);
                }

                // at the end of the period, if the first interval of the next period
                // has the same event index, add that index to the primaryTimeEventsIntruding dictionary.
                if ((periodOffsetFromStart + intervalsPerSchedulingPeriod < numberOfIntervals) && scheduleStateMatrix[employeeIndex, periodOffsetFromStart + intervalsPerSchedulingPeriod].HasFlag(ScheduleState.HasWork) &&
                    (primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart + intervalsPerSchedulingPeriod] == primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart + intervalsPerSchedulingPeriod - 1]))
                {
                    primaryTimeEventsIntruding.Add(primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart + intervalsPerSchedulingPeriod], primaryTimeEventIndexMatrix[employeeIndex, periodOffsetFromStart + intervalsPerSchedulingPeriod]);
                }

                // events that fall on excluded days are excluded from modification
                for (int dayOffset = periodOffsetFromStart / intervalsPerDay; (dayOffset < dayOffset + daysInScheduling) && (dayOffset < excludedDays.Length); dayOffset++)
                {
                    if ((dayOffset >= 0) && excludedDays[dayOffset])
                    {
                        for (int i = dayOffset * intervalsPerDay; i < (dayOffset + 1) * intervalsPerDay; i++)
                        {
                            if (scheduleStateMatrix[employeeIndex, i].HasFlag(ScheduleState.HasWork))
                            {
                                int primaryTimeEventIndex = primaryTimeEventIndexMatrix[employeeIndex, i];

                                if (!primaryTimeEventsIntruding.ContainsKey(primaryTimeEventIndex))
                                {
                                    primaryTimeEventsIntruding.Add(primaryTimeEventIndex, primaryTimeEventIndex);
                                }

                                PrimaryTimeEventInfo primaryTimeEventInfo = primaryTimeEventInfoList[primaryTimeEventIndex];

                                i = primaryTimeEventInfo.StartInterval + primaryTimeEventInfo.NumberOfIntervals - 1;
                            }
                        }
                    }
                }

                // The start is the first work cell of an unfrozen shift. The end is updated at
                // every step from work to non-work, so it ends as the last such step and stays -1
                // when work runs to the period end.
                for (int interval = (periodOffsetFromStart < 0 ? 0 : periodOffsetFromStart); (interval < periodOffsetFromStart + intervalsPerSchedulingPeriod) && (interval < numberOfIntervals); interval++)
                {
                    if (scheduleStateMatrix[employeeIndex, interval].HasFlag(ScheduleState.HasWork) && (employeeScheduleStartIntervalInPeriod[employeeIndex] == -1) &&
                        !primaryTimeEventsIntruding.ContainsKey(primaryTimeEventIndexMatrix[employeeIndex, interval]))
                    {
                        employeeScheduleStartIntervalInPeriod[employeeIndex] = interval;
                    }
                    else if ((interval != 0) && (!scheduleStateMatrix[employeeIndex, interval].HasFlag(ScheduleState.HasWork)) && scheduleStateMatrix[employeeIndex, interval - 1].HasFlag(ScheduleState.HasWork) &&
                        !primaryTimeEventsIntruding.ContainsKey(primaryTimeEventIndexMatrix[employeeIndex, interval]))
                    {
                        employeeScheduleEndIntervalInPeriod[employeeIndex] = interval - 1;
                    }
                }
            }
        }

        private bool haltDay(double bestPenalty, double startPenalty, DateTime timeFromStart, TimeSpan tabuTime)
        {
            return false;
        }

        /// <summary>
        /// Sums, over the period's forecast intervals, |scheduled - forecast| raised to a power
        /// chosen by sign. Shortfalls use u = (balance - 1) / 3 + 1 and surpluses 4 - u. At balance
        /// 1 the exponents are 1 and 3, so two short costs 2 and two over costs 8; balance 4
        /// squares both. The window is clipped like diagnosePeriod.
        /// </summary>
        private double calculatePeriodPenalty(int periodOffsetFromStart)
        {
            double penalty = 0;

            int intervalOffsetStart = periodOffsetFromStart < 0 ? 0 : periodOffsetFromStart;
            int intervalOffsetEnd = periodOffsetFromStart + intervalsPerSchedulingPeriod > numberOfIntervals ? numberOfIntervals : periodOffsetFromStart + intervalsPerSchedulingPeriod;

            double underScheduleRelativeWeight = (double)(schedulingBalance - 1) / 3 + 1;
            double overScheduleRelativeWeight = 4 - underScheduleRelativeWeight;

            for (int i = intervalOffsetStart; i < intervalOffsetEnd; i++)
            {
                if (numberOfEmployeesForecasted[i] != -1)
                {
                    double taskPenalty = numberOfEmployeesScheduled[i] - numberOfEmployeesForecasted[i];

                    // PenaltyCache holds, per interval, the last difference seen and its penalty,
                    // so System.Math.Pow runs only when the difference changes. The cache starts at (0,
                    // 0), which is already correct for a zero difference. It depends only on the
                    // difference and the balance, so it stays valid across periods and across
                    // restores of the best solution.
                    if (penaltyCache[i, 0] == taskPenalty)
                    {
                        penalty += penaltyCache[i, 1];
                    }
                    else
                    {
                        double taskPenaltyOffset = 0;

                        if (taskPenalty < 0)
                        {
                            taskPenaltyOffset = System.Math.Pow(System.Math.Abs(taskPenalty), underScheduleRelativeWeight);
                        }
                        else if (taskPenalty > 0)
                        {
                            taskPenaltyOffset = System.Math.Pow(System.Math.Abs(taskPenalty), overScheduleRelativeWeight);
                        }

                        penalty += taskPenaltyOffset;

                        penaltyCache[i, 0] = taskPenalty;
                        penaltyCache[i, 1] = taskPenaltyOffset;
                    }

                }

            }

            return penalty;
        }

        private double calculateCompletePenalty()
        {
            double penalty = 0;
            int dayStep = 0;

            while (dayStep < numberOfIntervals)
            {
                penalty += calculatePeriodPenalty(dayStep);

                dayStep += intervalsPerSchedulingPeriod;
            }

            return penalty;
        }

        // Buffered Version, but not thread aware
        private void bufferEmployeesScheduled()
        {
            // There is one scratch copy only. Each tentative evaluation must call this method,
            // change the headcount, score, and call restoreEmployeesScheduled before the next
            // evaluation starts.
            numberOfEmployeesScheduled.CopyTo(buffer_numberOfEmployeesScheduled, 0);
        }

        private void restoreEmployeesScheduled()
        {
            // Copies the buffer back into the live array, keeping the same array object.
            buffer_numberOfEmployeesScheduled.CopyTo(numberOfEmployeesScheduled, 0);
        }

        /// <summary>
        /// Saves the full changeable state as the best solution. copyOrCloneArray reuses the
        /// snapshot array when lengths match and clones otherwise, as after a virtual employee was
        /// added. Per-employee limits are cloned only when the employee count differs from the last
        /// snapshot.
        /// </summary>
        private void storeBestSolution()
        {
            numberOfEmployeesScheduled.CopyTo(best_numberOfEmployeesScheduled, 0);

            best_scheduleStateMatrix = copyOrCloneArray(scheduleStateMatrix, best_scheduleStateMatrix);
            best_primaryTimeEventIndexMatrix = copyOrCloneArray(primaryTimeEventIndexMatrix, best_primaryTimeEventIndexMatrix);
            best_primaryTimeEventTypeIndexMatrix = copyOrCloneArray(primaryTimeEventTypeIndexMatrix, best_primaryTimeEventTypeIndexMatrix);
            best_breakTypeIndexMatrix = copyOrCloneArray(breakTypeIndexMatrix, best_breakTypeIndexMatrix);
            best_breakIDInShiftMatrix = copyOrCloneArray(breakIDInShiftMatrix, best_breakIDInShiftMatrix);
            best_firstJobTypeIndexMatrix = copyOrCloneArray(firstJobTypeIndexMatrix, best_firstJobTypeIndexMatrix);
            best_secondJobTypeIndexMatrix = copyOrCloneArray(secondJobTypeIndexMatrix, best_secondJobTypeIndexMatrix);
            best_isRecurringMatrix = copyOrCloneArray(isRecurringMatrix, best_isRecurringMatrix);
            best_isLockedMatrix = copyOrCloneArray(isLockedMatrix, best_isLockedMatrix);
            best_isGeneratedMatrix = copyOrCloneArray(isGeneratedMatrix, best_isGeneratedMatrix);

            // Copies the list's current entries into a new array, because the list itself keeps
            // changing.
            best_primaryTimeEventInfoList = new PrimaryTimeEventInfo[primaryTimeEventInfoList.Count];
            primaryTimeEventInfoList.CopyTo(best_primaryTimeEventInfoList, 0);

            best_employeeDailyWorkedHours = copyOrCloneArray(employeeDailyWorkedHours, best_employeeDailyWorkedHours);
            best_employeeWeeklyWorkedHours = copyOrCloneArray(employeeWeeklyWorkedHours, best_employeeWeeklyWorkedHours);
            best_employeeYearlyWorkedHours = copyOrCloneArray(employeeYearlyWorkedHours, best_employeeYearlyWorkedHours);

            best_employeeScheduleStartIntervalInPeriod = copyOrCloneArray(employeeScheduleStartIntervalInPeriod, best_employeeScheduleStartIntervalInPeriod);
            best_employeeScheduleEndIntervalInPeriod = copyOrCloneArray(employeeScheduleEndIntervalInPeriod, best_employeeScheduleEndIntervalInPeriod);

            if (best_numberOfEmployees != numberOfEmployees)
            {
                best_numberOfEmployees = numberOfEmployees;

                best_employeeMinimumTimeBetweenShifts = (int[])employeeMinimumTimeBetweenShifts.Clone();

                best_employeeMinimumDailyWorkHours = (int[])employeeMinimumDailyWorkHours.Clone();
                best_employeeMaximumDailyWorkHours = (int[])employeeMaximumDailyWorkHours.Clone();
                best_employeeMinimumWeeklyWorkHours = (int[])employeeMinimumWeeklyWorkHours.Clone();
                best_employeeMaximumWeeklyWorkHours = (int[])employeeMaximumWeeklyWorkHours.Clone();
                best_employeeMinimumYearlyWorkHours = (int[])employeeMinimumYearlyWorkHours.Clone();
                best_employeeMaximumYearlyWorkHours = (int[])employeeMaximumYearlyWorkHours.Clone();
                // Array.Clone is shallow, so current and best share the same SortedList objects.
                // Nothing changes them after the constructor.
                best_employeeAvailability = (SortedList<int, int>[,])employeeAvailability.Clone();
                best_employeeAssignedShifts = (bool[,,])employeeAssignedShifts.Clone();
            }
        }

        /// <summary>
        /// Makes the snapshot the live state by taking over its arrays and giving the snapshot
        /// fresh empty arrays. A second restore without a store in between would load empty state.
        /// Each search stores at its start, and the insertion loop stores after each kept round. It
        /// also reverts numberOfEmployees and the limits when virtual employees came after the
        /// snapshot.
        /// </summary>
        private void restoreBestSolution()
        {
            numberOfEmployeesScheduled = best_numberOfEmployeesScheduled;
            best_numberOfEmployeesScheduled = new int[numberOfIntervals];

            scheduleStateMatrix = best_scheduleStateMatrix;
            best_scheduleStateMatrix = new ScheduleState[best_numberOfEmployees, numberOfIntervals];
            primaryTimeEventIndexMatrix = best_primaryTimeEventIndexMatrix;
            best_primaryTimeEventIndexMatrix = new int[best_numberOfEmployees, numberOfIntervals];
            primaryTimeEventTypeIndexMatrix = best_primaryTimeEventTypeIndexMatrix;
            best_primaryTimeEventTypeIndexMatrix = new int[best_numberOfEmployees, numberOfIntervals];
            breakTypeIndexMatrix = best_breakTypeIndexMatrix;
            best_breakTypeIndexMatrix = new int[best_numberOfEmployees, numberOfIntervals];
            breakIDInShiftMatrix = best_breakIDInShiftMatrix;
            best_breakIDInShiftMatrix = new int[best_numberOfEmployees, numberOfIntervals];
            firstJobTypeIndexMatrix = best_firstJobTypeIndexMatrix;
            best_firstJobTypeIndexMatrix = new int[best_numberOfEmployees, numberOfIntervals];
            secondJobTypeIndexMatrix = best_secondJobTypeIndexMatrix;
            best_secondJobTypeIndexMatrix = new int[best_numberOfEmployees, numberOfIntervals];
            isRecurringMatrix = best_isRecurringMatrix;
            best_isRecurringMatrix = new bool[best_numberOfEmployees, numberOfIntervals];
            isLockedMatrix = best_isLockedMatrix;
            best_isLockedMatrix = new bool[best_numberOfEmployees, numberOfIntervals];
            isGeneratedMatrix = best_isGeneratedMatrix;
            best_isGeneratedMatrix = new bool[best_numberOfEmployees, numberOfIntervals];

            // The list object is kept because the caller holds it; only its contents are replaced.
            primaryTimeEventInfoList.Clear();
            primaryTimeEventInfoList.AddRange(best_primaryTimeEventInfoList);

            employeeDailyWorkedHours = best_employeeDailyWorkedHours;
            best_employeeDailyWorkedHours = new int[best_numberOfEmployees, numberOfIntervals];
            employeeWeeklyWorkedHours = best_employeeWeeklyWorkedHours;
            employeeYearlyWorkedHours = best_employeeYearlyWorkedHours;
            best_employeeWeeklyWorkedHours = new int[best_numberOfEmployees, numberOfIntervals];
            best_employeeYearlyWorkedHours = new int[best_numberOfEmployees, numberOfIntervals];

            employeeScheduleStartIntervalInPeriod = best_employeeScheduleStartIntervalInPeriod;
            best_employeeScheduleStartIntervalInPeriod = new int[best_numberOfEmployees];
            employeeScheduleEndIntervalInPeriod = best_employeeScheduleEndIntervalInPeriod;
            best_employeeScheduleEndIntervalInPeriod = new int[best_numberOfEmployees];

            if (numberOfEmployees != best_numberOfEmployees)
            {
                numberOfEmployees = best_numberOfEmployees;

                employeeMinimumTimeBetweenShifts = best_employeeMinimumTimeBetweenShifts;

                employeeMinimumDailyWorkHours = best_employeeMinimumDailyWorkHours;
                employeeMaximumDailyWorkHours = best_employeeMaximumDailyWorkHours;
                employeeMinimumWeeklyWorkHours = best_employeeMinimumWeeklyWorkHours;
                employeeMaximumWeeklyWorkHours = best_employeeMaximumWeeklyWorkHours;
                employeeMinimumYearlyWorkHours = best_employeeMinimumYearlyWorkHours;
                employeeMaximumYearlyWorkHours = best_employeeMaximumYearlyWorkHours;
                employeeAvailability = best_employeeAvailability;
                employeeAssignedShifts = best_employeeAssignedShifts;
            }
        }

        /// <summary>
        /// Checks that an employee can take a new shift of this type on startInterval..endInterval.
        /// Every cell must be free, or Unavailable or TimeOff when those are overridden. No work
        /// may fall within the minimum gap before or after. The length, minus unpaid breaks, must
        /// fit the daily, weekly and yearly caps.
        /// </summary>
        private bool thereIsRoom(int employeeIndex, int shiftTypeIndex, int startInterval, int endInterval)
        {
            bool thereIsRoom = true;

            for (int interval = startInterval; interval <= endInterval; interval++)
            {
                // The state must equal Unscheduled, Unavailable or TimeOff exactly, so a cell that
                // combines flags counts as taken.
                if ((scheduleStateMatrix[employeeIndex, interval] != ScheduleState.Unscheduled) &&
                ((scheduleStateMatrix[employeeIndex, interval] != ScheduleState.Unavailable) || !overrideUnavailable) &&
                ((scheduleStateMatrix[employeeIndex, interval] != ScheduleState.TimeOff) || !overrideTimeOff))
                {
                    thereIsRoom = false;
                }
            }

            if (thereIsRoom && !overrideMinimumTimeBetweenShifts)
            {
                // Example with a gap of 8: a start at 40 checks 32–39, and an end at 71 checks
                // 72–79. The before-check is clipped at 0 and the after-check at the matrix end.
                for (int i = employeeMinimumTimeBetweenShifts[employeeIndex] > startInterval ? 0 : startInterval - employeeMinimumTimeBetweenShifts[employeeIndex]; i < startInterval; i++)
                {
                    if (scheduleStateMatrix[employeeIndex, i].HasFlag(ScheduleState.HasWork))
                    {
                        thereIsRoom = false;
                    }
                }

                if (thereIsRoom)
                {
                    for (int i = endInterval + 1; i <= endInterval + employeeMinimumTimeBetweenShifts[employeeIndex] && i < numberOfIntervals; i++)
                    {
                        if (scheduleStateMatrix[employeeIndex, i].HasFlag(ScheduleState.HasWork))
                        {
                            thereIsRoom = false;
                        }
                    }
                }
            }

            if (thereIsRoom)
            {
                // Unpaid breaks that the shift would qualify for are subtracted from its length
                // before the caps are checked. For example, 32 intervals with one qualifying
                // unpaid 2-interval break count as 30.
                if (!overrideDailyWorkHours || !overrideWeeklyWorkHours || !overrideYearyWorkHours)
                {
                    int duration = endInterval - startInterval + 1;

                    int breakTypesCount = shiftTypeBreakTypeRelations.GetLength(0);

                    for (int relationIndex = 0; relationIndex < breakTypesCount; relationIndex++)
                    {
                        if (shiftTypeIndex == shiftTypeBreakTypeRelations[relationIndex, 0])
                        {
                            int breakTypeIndex = shiftTypeBreakTypeRelations[relationIndex, 1];

                            if (breakMinimumTimeToQualify[breakTypeIndex] <= duration && !breakIsPaid[breakTypeIndex])
                            {
                                duration -= breakDuration[breakTypeIndex];
                            }
                        }
                    }

                    int dayOfSchedulePeriodIndex = startInterval / intervalsPerDay;
                    int weekOfSchedulePeriodIndex = (schedulingStartDateDayOfSchedulingWeek + (startInterval / intervalsPerDay)) / 7;
                    int yearOfSchedulePeriodIndex = getYearIndexFromDayOffset(dayOfSchedulePeriodIndex);

                    if (!overrideDailyWorkHours)
                    {
                        thereIsRoom = employeeDailyWorkedHours[employeeIndex, dayOfSchedulePeriodIndex] + duration <= employeeMaximumDailyWorkHours[employeeIndex];
                    }

                    if (thereIsRoom && !overrideWeeklyWorkHours)
                    {
                        thereIsRoom = employeeWeeklyWorkedHours[employeeIndex, weekOfSchedulePeriodIndex] + duration <= employeeMaximumWeeklyWorkHours[employeeIndex];
                    }

                    if (thereIsRoom && !overrideYearyWorkHours)
                    {
                        thereIsRoom = employeeYearlyWorkedHours[employeeIndex, yearOfSchedulePeriodIndex] + duration <= employeeMaximumYearlyWorkHours[employeeIndex];
                    }
                }
            }
            return thereIsRoom;

        }

        /// <summary>
        /// True when the employee has no availability records, or when a window of the weekday that
        /// starts at or before startInterval reaches endInterval. An end before the start is read
        /// as the next day. A window ending exactly at intervalsPerDay may be continued by the next
        /// weekday's first window, if that starts at 0.
        /// </summary>
        private bool isWithinEmployeeAvailability(int employeeIndex, int day, int startInterval, int endInterval)
        {
            bool limitedAvailability = false;
            bool withinEmployeeAvailability = false;

            for (int i = 0; i < (int)DayOfWeek.Saturday + 1; i++)
            {
                limitedAvailability = employeeAvailability[employeeIndex, i] != null;

                if (limitedAvailability)
                {
                    break;
                }
            }

            if (limitedAvailability)
            {
                // A shift crossing midnight arrives with its end as time of day. At 96 intervals
                // per day, start 88 and end 7 become 88 to 103.
                if (endInterval < startInterval)
                {
                    endInterval += intervalsPerDay;
                }

                if (employeeAvailability[employeeIndex, day] != null)
                {
                    SortedList<int, int> dailyEmployeeAvailability = employeeAvailability[employeeIndex, day];

                    for (int i = 0; i < dailyEmployeeAvailability.Keys.Count; i++)
                    {
                        int availabilityIntervalStart = dailyEmployeeAvailability.Keys[i];

                        // Windows are checked in start order. A window starting after
                        // startInterval cannot contain the range and is passed over.
                        if (availabilityIntervalStart <= startInterval)
                        {
                            int availabilityIntervalEnd = dailyEmployeeAvailability[availabilityIntervalStart];

                            if (availabilityIntervalEnd >= endInterval)
                            {
                                withinEmployeeAvailability = true;
                                break;
                            }

                            // Only a window ending exactly at intervalsPerDay may run into the
                            // next day. Otherwise the next window is tried.
                            if (availabilityIntervalEnd != intervalsPerDay)
                            {
                                continue;
                            }

                            // day after
                            int nextDay = day < (int)DayOfWeek.Saturday ? day + 1 : (int)DayOfWeek.Sunday;

                            // When the next day has no windows, or its first window does not start
                            // at 0, the range is not covered.
                            if (employeeAvailability[employeeIndex, nextDay] == null)
                            {
                                break;
                            }

                            SortedList<int, int> nextDayAvailability = employeeAvailability[employeeIndex, nextDay];
                            int nextAvailabilityIntervalStart = nextDayAvailability.Keys[0];

                            if ((nextAvailabilityIntervalStart == 0) && ((nextDayAvailability[nextAvailabilityIntervalStart] + intervalsPerDay) >= endInterval))
                            {
                                withinEmployeeAvailability = true;
                            }
                            break;
                        }
                    }
                }
            }



            return !limitedAvailability || withinEmployeeAvailability;
        }

        private bool isWithinEmployeeAvailability(int employeeIndex, int day, int interval)
        {
            return isWithinEmployeeAvailability(employeeIndex, day, interval, interval);
        }

        /// <summary>
        /// True when the employee has no availability records at all, or has at least one window on
        /// the given weekday.
        /// </summary>
        private bool personAvailableOnDay(int employeeIndex, int day)
        {
            bool limitedAvailability = false;

            for (int i = 0; i < (int)DayOfWeek.Saturday + 1; i++)
            {
                limitedAvailability = employeeAvailability[employeeIndex, i] != null;

                if (limitedAvailability)
                {
                    break;
                }
            }

            return !limitedAvailability || (employeeAvailability[employeeIndex, day] != null);
        }

        private int[] getContainingEmployeeAvailability(int employeeIndex, int day, int startInterval, int endInterval)
        {
            bool limitedAvailability = false;
            int[] employeeAvailabilityInterval = { int.MinValue, int.MaxValue };

            for (int i = 0; i < (int)DayOfWeek.Saturday + 1; i++)
            {
                limitedAvailability = employeeAvailability[employeeIndex, i] != null;

                if (limitedAvailability)
                {
                    break;
                }
            }

            if (limitedAvailability)
            {
                if (endInterval < startInterval)
                {
                    endInterval += intervalsPerDay;
                }

                if (employeeAvailability[employeeIndex, day] != null)
                {
                    SortedList<int, int> dailyEmployeeAvailability = employeeAvailability[employeeIndex, day];

                    for (int i = 0; i < dailyEmployeeAvailability.Keys.Count; i++)
                    {
                        int availabilityIntervalStart = dailyEmployeeAvailability.Keys[i];

                        if (availabilityIntervalStart <= startInterval)
                        {
                            int availabilityIntervalEnd = dailyEmployeeAvailability[availabilityIntervalStart];

                            if (availabilityIntervalEnd >= endInterval)
                            {
                                employeeAvailabilityInterval[0] = availabilityIntervalStart;
                                employeeAvailabilityInterval[1] = availabilityIntervalEnd;
                                break;
                            }
                            else if (availabilityIntervalEnd < startInterval)
                            {
                                break;
                            }
                        }
                    }
                }

            }



            return employeeAvailabilityInterval;
        }

        /// <summary>
        /// Reports progress when a handler is set. The step is capped at the total so the reported
        /// fraction never passes 1.
        /// </summary>
        private void OnScheduleBuildProgress(string minorStepLabel)
        {
            if (scheduleBuildProgress != null)
            {
                if (currentMajorStep > totalMajorSteps)
                {
                    currentMajorStep = totalMajorSteps;
                }

                scheduleBuildProgress(currentMajorStep, totalMajorSteps, minorStepLabel);
            }
        }

        /// <summary>
        /// Appends one employee row to every per-employee array. The row has no availability
        /// records, so it is always available. It gets every shift type on every weekday, caps of a
        /// full day, week and 366 days, and a one-day minimum gap. employeeSkills does not grow, so
        /// hasJobSkills lets the virtual employee take every job.
        /// </summary>
        private void insertVirtualEmployee()
        {
            numberOfEmployees++;

            scheduleStateMatrix = addEmployeeToScheduleStateMatrix(scheduleStateMatrix);

            primaryTimeEventIndexMatrix = addEmployeeToIntMatrix(primaryTimeEventIndexMatrix);

            // New rows start at 0, which is a valid shift and type index, so the index matrices
            // get their null markers explicitly.
            for (int interval = 0; interval <= primaryTimeEventIndexMatrix.GetUpperBound(1); interval++)
            {
                primaryTimeEventIndexMatrix[numberOfEmployees - 1, interval] = NULL_PRIMARY_BOUNDARIES_INDEX;
            }

            primaryTimeEventTypeIndexMatrix = addEmployeeToIntMatrix(primaryTimeEventTypeIndexMatrix);

            for (int interval = 0; interval <= primaryTimeEventTypeIndexMatrix.GetUpperBound(1); interval++)
            {
                primaryTimeEventTypeIndexMatrix[numberOfEmployees - 1, interval] = NULL_TYPE_INDEX;
            }

            breakTypeIndexMatrix = addEmployeeToIntMatrix(breakTypeIndexMatrix);

            for (int interval = 0; interval <= breakTypeIndexMatrix.GetUpperBound(1); interval++)
            {
                breakTypeIndexMatrix[numberOfEmployees - 1, interval] = TabuOptimization.NULL_TYPE_INDEX;
            }

            breakIDInShiftMatrix = addEmployeeToIntMatrix(breakIDInShiftMatrix);

            firstJobTypeIndexMatrix = addEmployeeToIntMatrix(firstJobTypeIndexMatrix);

            for (int interval = 0; interval <= firstJobTypeIndexMatrix.GetUpperBound(1); interval++)
            {
                firstJobTypeIndexMatrix[numberOfEmployees - 1, interval] = TabuOptimization.NULL_TYPE_INDEX;
            }

            secondJobTypeIndexMatrix = addEmployeeToIntMatrix(secondJobTypeIndexMatrix);

            for (int interval = 0; interval <= secondJobTypeIndexMatrix.GetUpperBound(1); interval++)
            {
                secondJobTypeIndexMatrix[numberOfEmployees - 1, interval] = TabuOptimization.NULL_TYPE_INDEX;
            }

            isRecurringMatrix = addEmployeeToBoolMatrix(isRecurringMatrix);
            isLockedMatrix = addEmployeeToBoolMatrix(isLockedMatrix);
            isGeneratedMatrix = addEmployeeToBoolMatrix(isGeneratedMatrix);



            employeeMinimumTimeBetweenShifts = addEmployeeToIntArray(employeeMinimumTimeBetweenShifts);
            employeeMinimumTimeBetweenShifts[employeeMinimumTimeBetweenShifts.Length - 1] = intervalsPerDay;
            employeeMinimumDailyWorkHours = addEmployeeToIntArray(employeeMinimumDailyWorkHours);
            employeeMaximumDailyWorkHours = addEmployeeToIntArray(employeeMaximumDailyWorkHours);
            employeeMaximumDailyWorkHours[numberOfEmployees - 1] = intervalsPerDay;
            employeeMinimumWeeklyWorkHours = addEmployeeToIntArray(employeeMinimumWeeklyWorkHours);
            employeeMaximumWeeklyWorkHours = addEmployeeToIntArray(employeeMaximumWeeklyWorkHours);
            employeeMaximumWeeklyWorkHours[numberOfEmployees - 1] = intervalsPerDay * 7;
            employeeMinimumYearlyWorkHours = addEmployeeToIntArray(employeeMinimumYearlyWorkHours);
            employeeMaximumYearlyWorkHours = addEmployeeToIntArray(employeeMaximumYearlyWorkHours);
            employeeMaximumYearlyWorkHours[numberOfEmployees - 1] = intervalsPerDay * 366;

            employeeAvailability = addEmployeeToAvailability(employeeAvailability);
            employeeAssignedShifts = addEmployeeAssignedShift(employeeAssignedShifts);

            for (int typeIndex = 0; typeIndex <= employeeAssignedShifts.GetUpperBound(1); typeIndex++)
            {
                for (int dayIndex = 0; dayIndex <= employeeAssignedShifts.GetUpperBound(2); dayIndex++)
                {
                    employeeAssignedShifts[numberOfEmployees - 1, typeIndex, dayIndex] = true;
                }
            }


            // Worked hours for the new row start at zero for every day, week and year.
            employeeDailyWorkedHours = addEmployeeToIntMatrix(employeeDailyWorkedHours);
            employeeWeeklyWorkedHours = addEmployeeToIntMatrix(employeeWeeklyWorkedHours);
            employeeYearlyWorkedHours = addEmployeeToIntMatrix(employeeYearlyWorkedHours);

            employeeScheduleStartIntervalInPeriod = addEmployeeToIntArray(employeeScheduleStartIntervalInPeriod);
            employeeScheduleEndIntervalInPeriod = addEmployeeToIntArray(employeeScheduleEndIntervalInPeriod);
        }

        /// <summary>
        /// Selected break types are the indexes below numberOfSelectedBreaks. NULL_TYPE_INDEX fails
        /// this test while fewer than byte.MaxValue types are selected.
        /// </summary>
        private bool isSelectedBreakType(int breakTypeIndex)
        {
            return breakTypeIndex < numberOfSelectedBreaks;
        }

        /// <summary>
        /// Same rule for fixed jobs, using the count of selected fixed-job types.
        /// </summary>
        private bool isSelectedJobType(int jobTypeIndex)
        {
            return jobTypeIndex < numberOfSelectedFixedJobs;
        }

        /// <summary>
        /// True when the employee lies beyond the skills matrix (a virtual employee), when the job
        /// lists no skills, or when the employee's level in each listed skill reaches the required
        /// level.
        /// </summary>
        private bool hasJobSkills(int employeeIndex, int jobIndex)
        {
            bool hasSkills = true;
            int employeeSkillCount = employeeSkills.GetUpperBound(0) + 1;

            if ((employeeIndex < employeeSkillCount) && (jobSkillsRelation[jobIndex] != null))
            {
                int[] skillsIndex = jobSkillsRelation[jobIndex];
                int[] skillLevels = jobSkillLevelsRelation[jobIndex];

                for (int i = 0; i < skillsIndex.Length; i++)
                {
                    if (employeeSkills[employeeIndex, skillsIndex[i]] < skillLevels[i])
                    {
                        hasSkills = false;
                        break;
                    }
                }
            }

            return hasSkills;
        }

        private bool isAtWork(int employeeIndex, int interval)
        {
            return scheduleStateMatrix[employeeIndex, interval].HasFlag(ScheduleState.HasWork) &&
                (scheduleStateMatrix[employeeIndex, interval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob | ScheduleState.HasBreak)) == ScheduleState.Unscheduled;
        }

        /// <summary>
        /// Sets the first-job or embedded-job flag and type on a cell. The headcount drops only
        /// when the cell leaves the counted state: the new job is non-ACD, the other slot is not
        /// already non-ACD, and there is no break. Example: an embedded non-ACD job on a cell whose
        /// first job is ACD lowers the count by one.
        /// </summary>
        private void addJobStateAtInterval(int employeeIndex, int interval, int jobTypeIndex, bool isFirstJob)
        {
            bool jobIsACD = this.jobIsACD[jobTypeIndex];
            bool neitherJobIsACD = false;

            if (isFirstJob)
            {
                if (jobIsACD)
                {
                    scheduleStateMatrix[employeeIndex, interval] |= ScheduleState.ACDJob;
                }
                else
                {
                    scheduleStateMatrix[employeeIndex, interval] |= ScheduleState.NonACDJob;
                }

                firstJobTypeIndexMatrix[employeeIndex, interval] = jobTypeIndex;

                // True when the other job slot already carries a non-ACD flag, which means the
                // cell was already uncounted.
                neitherJobIsACD = (scheduleStateMatrix[employeeIndex, interval] & ScheduleState.EmbeddedNonACDJob) != ScheduleState.Unscheduled;
            }
            else
            {
                if (jobIsACD)
                {
                    scheduleStateMatrix[employeeIndex, interval] |= ScheduleState.EmbeddedACDJob;
                }
                else
                {
                    scheduleStateMatrix[employeeIndex, interval] |= ScheduleState.EmbeddedNonACDJob;
                }

                secondJobTypeIndexMatrix[employeeIndex, interval] = jobTypeIndex;

                neitherJobIsACD = (scheduleStateMatrix[employeeIndex, interval] & ScheduleState.NonACDJob) != ScheduleState.Unscheduled;
            }

            if (!jobIsACD && !neitherJobIsACD && (scheduleStateMatrix[employeeIndex, interval] & ScheduleState.HasBreak) == ScheduleState.Unscheduled)
            {
                numberOfEmployeesScheduled[interval]--;
            }
        }

        /// <summary>
        /// Marks a cell as a paid or unpaid break with its type and identifier, and lowers the
        /// headcount unless a non-ACD job already excludes the cell. removeBreakStateAtInterval
        /// undoes exactly this, so any change to one must be made to the other.
        /// </summary>
        private void addBreakStateAtInterval(int employeeIndex, int interval, bool breakIsPaid, int breakTypeIndex, int breakID)
        {
            scheduleStateMatrix[employeeIndex, interval] |= breakIsPaid ? ScheduleState.IsPaidBreak : ScheduleState.IsUnpaidBreak;
            breakTypeIndexMatrix[employeeIndex, interval] = breakTypeIndex;
            breakIDInShiftMatrix[employeeIndex, interval] = breakID;

            if ((scheduleStateMatrix[employeeIndex, interval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
            {
                numberOfEmployeesScheduled[interval]--;
            }
        }

        /// <summary>
        /// Clears the HasBreak bits and the break markers; the cell counts again unless a non-ACD
        /// job excludes it.
        /// </summary>
        private void removeBreakStateAtInterval(int employeeIndex, int interval)
        {
            scheduleStateMatrix[employeeIndex, interval] &= ~(ScheduleState.HasBreak);
            breakTypeIndexMatrix[employeeIndex, interval] = NULL_TYPE_INDEX;
            breakIDInShiftMatrix[employeeIndex, interval] = NULL_BREAK_ID_INDEX;

            if ((scheduleStateMatrix[employeeIndex, interval] & (ScheduleState.NonACDJob | ScheduleState.EmbeddedNonACDJob)) == ScheduleState.Unscheduled)
            {
                numberOfEmployeesScheduled[interval]++;
            }
        }

        /// <summary>
        /// Chooses the break switch or the fixed-job switch that matches the shift's lock flag at
        /// the given cell.
        /// </summary>
        private bool canInsertEmbeddedOnShiftLockState(int employeeIndex, int interval, bool isBreak)
        {
            bool canInsert = true;

            bool shiftIsLocked = isLockedMatrix[employeeIndex, interval];

            if (isBreak)
            {
                canInsert = (shiftIsLocked && scheduleBreaksOnExistingLockedShifts) || (!shiftIsLocked && scheduleBreaksOnExistingUnlockedShifts);
            }
            else
            {
                canInsert = (shiftIsLocked && scheduleFixedJobsOnExistingLockedFixedShifts) || (!shiftIsLocked && scheduleFixedJobsOnExistingUnlockedFixedShifts);
            }

            return canInsert;
        }

        /// <summary>
        /// Counts annual years, each beginning on annualStartDate's month and day, between the year
        /// containing the start date and the year containing the given day. Example: when the build
        /// starts 12 days before the annual start day, offsets 0–11 give 0 and offset 12 gives 1.
        /// </summary>
        private int getYearIndexFromDayOffset(int dayOffsetFromStart)
        {
            DateTime startDay = new DateTime(scheduleStartDate.Year, annualStartDate.Month, annualStartDate.Day);

            // A start before the annual day in its calendar year belongs to the annual year that
            // began the previous calendar year.
            if (scheduleStartDate.DayOfYear < annualStartDate.DayOfYear)
            {
                startDay = startDay.AddYears(-1);
            }

            DateTime tempDateTime = scheduleStartDate.AddDays(dayOffsetFromStart);
            DateTime currentDay = new DateTime(tempDateTime.Year, annualStartDate.Month, annualStartDate.Day);

            if (tempDateTime.DayOfYear < annualStartDate.DayOfYear)
            {
                currentDay = currentDay.AddYears(-1);
            }

            return currentDay.Year - startDay.Year;
        }
        #region Array Helper

        /// <summary>
        /// Returns a copy one element longer; the new last element is 0.
        /// </summary>
        private int[] addEmployeeToIntArray(int[] originalArray)
        {
            int[] newArray = new int[originalArray.Length + 1];

            Array.Copy(originalArray, newArray, originalArray.Length);

            return newArray;
        }

        /// <summary>
        /// Copies into the destination when the lengths match, and returns a clone otherwise.
        /// Callers must assign the returned array.
        /// </summary>
        private int[] copyOrCloneArray(int[] sourceArray, int[] destinationArray)
        {
            if (sourceArray.Length == destinationArray.Length)
            {
                Array.Copy(sourceArray, destinationArray, sourceArray.Length);
            }
            else
            {
                destinationArray = (int[])sourceArray.Clone();
            }

            return destinationArray;
        }

        /// <summary>
        /// Adds one zeroed row. Array.Copy treats both arrays in row-major order, so with an
        /// unchanged column count each existing row keeps its position.
        /// </summary>
        private int[,] addEmployeeToIntMatrix(int[,] originalMatrix)
        {
            int[,] newMatrix = new int[originalMatrix.GetLength(0) + 1, originalMatrix.GetLength(1)];

            Array.Copy(originalMatrix, newMatrix, originalMatrix.Length);

            return newMatrix;
        }

        private int[,] copyOrCloneArray(int[,] sourceMatrix, int[,] destinationMatrix)
        {
            if (sourceMatrix.Length == destinationMatrix.Length)
            {
                Array.Copy(sourceMatrix, destinationMatrix, sourceMatrix.Length);
            }
            else
            {
                destinationMatrix = (int[,])sourceMatrix.Clone();
            }

            return destinationMatrix;
        }

        /// <summary>
        /// Adds one row of Unscheduled cells, copied row-major like the int version.
        /// </summary>
        private ScheduleState[,] addEmployeeToScheduleStateMatrix(ScheduleState[,] originalMatrix)
        {
            ScheduleState[,] newMatrix = new ScheduleState[originalMatrix.GetLength(0) + 1, originalMatrix.GetLength(1)];

            Array.Copy(originalMatrix, newMatrix, originalMatrix.Length);

            return newMatrix;
        }

        private ScheduleState[,] copyOrCloneArray(ScheduleState[,] sourceMatrix, ScheduleState[,] destinationMatrix)
        {
            if (sourceMatrix.Length == destinationMatrix.Length)
            {
                Array.Copy(sourceMatrix, destinationMatrix, sourceMatrix.Length);
            }
            else
            {
                destinationMatrix = (ScheduleState[,])sourceMatrix.Clone();
            }

            return destinationMatrix;
        }

        /// <summary>
        /// Returns a copy one element longer; the new entry is false.
        /// </summary>
        private bool[] addEmployeeToBoolArray(bool[] originalArray)
        {
            bool[] newArray = new bool[originalArray.Length + 1];

            Array.Copy(originalArray, newArray, originalArray.Length);

            return newArray;
        }

        /// <summary>
        /// Adds one row of false flags, copied row-major like the int version.
        /// </summary>
        private bool[,] addEmployeeToBoolMatrix(bool[,] originalMatrix)
        {
            bool[,] newMatrix = new bool[originalMatrix.GetLength(0) + 1, originalMatrix.GetLength(1)];

            Array.Copy(originalMatrix, newMatrix, originalMatrix.Length);

            return newMatrix;
        }

        private bool[,] copyOrCloneArray(bool[,] sourceMatrix, bool[,] destinationMatrix)
        {
            if (sourceMatrix.Length == destinationMatrix.Length)
            {
                Array.Copy(sourceMatrix, destinationMatrix, sourceMatrix.Length);
            }
            else
            {
                destinationMatrix = (bool[,])sourceMatrix.Clone();
            }

            return destinationMatrix;
        }

        /// <summary>
        /// Adds one row of nulls, which the availability checks read as no records for that
        /// employee.
        /// </summary>
        private SortedList<int, int>[,] addEmployeeToAvailability(SortedList<int, int>[,] originalAvailability)
        {
            SortedList<int, int>[,] newMatrix = new SortedList<int, int>[originalAvailability.GetLength(0) + 1, originalAvailability.GetLength(1)];

            Array.Copy(originalAvailability, newMatrix, originalAvailability.Length);

            return newMatrix;
        }

        /// <summary>
        /// Adds one employee slice of false flags. Array.Copy keeps the existing slices in place
        /// because the inner dimensions are unchanged.
        /// </summary>
        private bool[,,] addEmployeeAssignedShift(bool[,,] originalAssignedShifts)
        {
            bool[,,] newMatrix = new bool[originalAssignedShifts.GetLength(0) + 1, originalAssignedShifts.GetLength(1), originalAssignedShifts.GetLength(2)];

            Array.Copy(originalAssignedShifts, newMatrix, originalAssignedShifts.Length);

            return newMatrix;
        }

        private bool[,,] copyOrCloneArray(bool[,,] sourceMatrix, bool[,,] destinationMatrix)
        {
            if (sourceMatrix.Length == destinationMatrix.Length)
            {
                Array.Copy(sourceMatrix, destinationMatrix, sourceMatrix.Length);
            }
            else
            {
                destinationMatrix = (bool[,,])sourceMatrix.Clone();
            }

            return destinationMatrix;
        }

        #endregion



        /// <summary>
        /// Result of diagnosePeriod. TabuGo optimizes isNormal and the two light cases, and sends
        /// isGrosslyUnderScheduled to shift insertion.
        /// </summary>
        private enum DiagnosisResult
        {
            isOK,
            isNormal,
            isLightlyUnderScheduled,
            isUnderScheduled,
            isGrosslyUnderScheduled,
            isLightlyOverScheduled,
            isOverScheduled,
            isGrosslyOverScheduled,
            noForecast
        }

        /// <summary>
        /// isNotLegal rejects only the current pair. skipToNextPivot makes the pair scans leave
        /// their inner loop and move on to the next first interval.
        /// </summary>
        private enum LegalOptimizationResult
        {
            isLegal,
            isNotLegal,
            skipToNextPivot
        }

        /// <summary>
        /// Restarts the stopwatch for the whole run; endTimeOptimization stops it.
        /// </summary>
        private void startTimeOptimization()
        {
            m_optimizationStopWatch.Reset();
            m_optimizationStopWatch.Start();
        }

        private void endTimeOptimization(string optimizationTask)
        {
            m_optimizationStopWatch.Stop();

            // Determine Delta spread
            int deltaTotal = 0;
            var deltaMatrix = new SortedList<int, int>();
            int deltaSquareSum = 0;

            for (int i = 0; i < numberOfIntervals; i++)
            {
                int volumeDelta = numberOfEmployeesScheduled[i] - numberOfEmployeesForecasted[i];
                deltaTotal += System.Math.Abs(volumeDelta);
                deltaSquareSum += (volumeDelta * volumeDelta);

                if (deltaMatrix.ContainsKey(volumeDelta))
                {
                    deltaMatrix[volumeDelta] += 1;
                }
                else
                {
                    deltaMatrix[volumeDelta] = 1;
                }

            }
            var sb = new StringBuilder("Delta spread: ");
            foreach (var key in deltaMatrix.Keys)
            {
                sb.Append(key).Append(":").Append(deltaMatrix[key]).Append("; ");
            }
        }

        private void postOverUnder()
        {
            for (int i = 0; i < numberOfIntervals; i++)
            {
                int volumeDelta = numberOfEmployeesScheduled[i] - numberOfEmployeesForecasted[i];
            }
        }

        /// <summary>
        /// Key for triedIntervals. As a struct without its own Equals, it compares by its two
        /// fields.
        /// </summary>
        private struct StartEndIntervalPair
        {
            public int StartInterval;
            public int EndInterval;

            public StartEndIntervalPair(int startInterval, int endInterval)
            {
                StartInterval = startInterval;
                EndInterval = endInterval;
            }
        }

        /// <summary>
        /// Key for triedParameters, compared field by field. DayOfWeek holds the schedule-week day
        /// when the employee has no availability records, with -1 for both window bounds, and the
        /// DayOfWeek number otherwise.
        /// </summary>
        private struct EmployeeSchedulingParameter
        {
            public int DayOfWeek;
            public int AvailabilityStart;
            public int AvailabilityEnd;
            public int MinimumDailyWorkHours;
            public int MaximumDailyWorkHours;
            public int MaximumWeeklyWorkHours;
            public int ShiftType;

            public EmployeeSchedulingParameter(int dayOfWeek, int availabilityStart, int availabilityEnd, int minimumDailyWorkHours, int maximumDailyWorkHours, int maximumWeeklyWorkHours, int shiftType)
            {
                DayOfWeek = dayOfWeek;
                AvailabilityStart = availabilityStart;
                AvailabilityEnd = availabilityEnd;
                MinimumDailyWorkHours = minimumDailyWorkHours;
                MaximumDailyWorkHours = maximumDailyWorkHours;
                MaximumWeeklyWorkHours = maximumWeeklyWorkHours;
                ShiftType = shiftType;
            }
        }
    }
}

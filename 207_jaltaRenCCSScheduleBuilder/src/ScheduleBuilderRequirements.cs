/*
 * Holds the settings for one schedule build: the date range, business hours, override and
 * optimization flags, selected shift, break and job types, and the employee ordering. Most members
 * are plain get/set properties over fields that carry their defaults inline. The date setters keep
 * only the calendar day. Assigning SortedEmployeeList rebuilds EmployeeIndexes, so each employee
 * ID can be mapped back to its position in that list. The list-valued properties have no setters,
 * so callers fill them in place rather than replacing them.
 */
using System;
using System.Collections.Generic;
using static jaltaRen.CCS.Data.ConfigurationData;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ScheduleBuilder
{
    public class ScheduleBuilderRequirements
    {
        /// <summary>
        /// NumberOfOptimizationIterations is the only auto-property given a value here.
        /// MaximumTolerablePenalty, MaximumNumberOfTabuIterationWithoutBenefit and
        /// MinutesPerInterval stay at the int default of 0 until a caller sets them.
        /// </summary>
        public ScheduleBuilderRequirements()
        {
            NumberOfOptimizationIterations = 1;
        }

        private Guid m_scheduleID = Guid.Empty;
        private bool m_scheduleShifts = false;
        private bool m_overrideAssignedShifts = false;

        private EmployeeRequirementType m_employeeRequirementType;
        private int m_employeeRequirementAdjustment = 0;

        /// <summary>
        /// These list fields are created at construction and exposed only through getters. They are
        /// therefore never null, and every reader sees the same instances that callers add to.
        /// </summary>
        private List<tblShiftTypeRow> m_selectedShiftTypes = new List<tblShiftTypeRow>();

        private bool m_scheduleUnassignedShifts = false;

        private List<tblBreakTypeRow> m_selectedBreakTypes = new List<tblBreakTypeRow>();
        private List<tblBreakTypeRow> m_allBreakTypes = new List<tblBreakTypeRow>();
        private List<tblJobTypeRow> m_selectedFixedJobTypes = new List<tblJobTypeRow>();
        private List<tblJobTypeRow> m_allJobTypes = new List<tblJobTypeRow>();

        /// <summary>
        /// Both dates start at DateTime.MinValue. Their setters store value.Date, so any time of
        /// day is discarded.
        /// </summary>
        private DateTime m_startDate = DateTime.MinValue;

        private DateTime m_endDate = DateTime.MinValue;

        private List<DateTime> m_excludedDates = new List<DateTime>();

        /// <summary>
        /// Starts as seven rows of two ints, all zero. The BusinessHours setter stores whatever
        /// array it is given without checking its dimensions, so code reading it cannot rely on the
        /// 7x2 shape once it has been replaced.
        /// </summary>
        private int[,] m_businessHours = new int[7, 2];

        private int m_schedulingBalance = 4;

        private bool m_useFixedOffset = false;

        private bool m_overrideDailyWorkHours = false;

        private bool m_overrideWeeklyWorkHours = false;

        private bool m_overrideYearlyWorkHours = false;

        private bool m_overrideMinimumTimeBetweenShifts = false;

        private bool m_overrideAvailability = false;

        private bool m_overrideUnavailable = false;

        private bool m_overrideTimeOff = false;

        private bool m_overrideSkill = false;

        private bool m_countExistingShifts = true;

        private bool m_optimizeLockedShifts = true;

        private bool m_optimizeUnlockedShifts = true;

        private bool m_optimizeShiftPlacement = false;

        private bool m_optimizeShiftSize = false;

        private bool m_optimizeBreaks = true;

        private bool m_scheduleBreakOnNewShift = true;

        private bool m_scheduleBreakOnExistingUnlockedShift = true;

        private bool m_scheduleBreakOnExistingLockedShift = true;

        private bool m_coverForBreak = true;

        private bool m_balanceOverTheWeek = true;

        private int m_fixedOffset = 15;

        private bool m_scheduleFixedJobsOnNewFixedShifts = true;
        private bool m_scheduleFixedJobsOnExistingUnlockedFixedShifts = true;
        private bool m_scheduleFixedJobsOnExistingLockedFixedShifts = true;

        /// <summary>
        /// Must stay in step with m_employeeIndexes. Only the SortedEmployeeList setter and
        /// ReIndexEmployees rebuild the index. Adding or removing entries through the getter leaves
        /// the index stale until ReIndexEmployees is called.
        /// </summary>
        private List<tblEmployeeRow> m_sortedEmployeeList = new List<tblEmployeeRow>();

        /// <summary>
        /// Maps an employee's EmployeeID to that employee's zero-based position in
        /// m_sortedEmployeeList.
        /// </summary>
        private Dictionary<Guid, int> m_employeeIndexes = new Dictionary<Guid, int>();

        private bool m_showReport = false;

        public bool BalanceOverTheWeek
        {
            get { return m_balanceOverTheWeek; }
            set { m_balanceOverTheWeek = value; }
        }

        public int[,] BusinessHours
        {
            get { return m_businessHours; }
            set { m_businessHours = value; }
        }

        public bool CountExistingShifts
        {
            get { return m_countExistingShifts; }
            set { m_countExistingShifts = value; }
        }

        public bool CoverForBreak
        {
            get { return m_coverForBreak; }
            set { m_coverForBreak = value; }
        }

        /// <summary>
        /// Returns the current dictionary object itself. ReIndexEmployees swaps in a new instance
        /// rather than clearing this one, so a reference taken before a reindex keeps the old
        /// mapping.
        /// </summary>
        internal Dictionary<Guid, int> EmployeeIndexes
        {
            get { return m_employeeIndexes; }
        }

        public EmployeeRequirementType EmployeeRequirementType
        {
            get { return m_employeeRequirementType; }
            set { m_employeeRequirementType = value; }
        }

        public DateTime EndDate
        {
            get { return m_endDate; }
            // Only the date part is kept: a value at 14:30 is stored as 00:00 of the same day.
            // Comparisons against EndDate therefore work on whole days.
            set { m_endDate = value.Date; }
        }

        /// <summary>
        /// Unlike StartDate and EndDate, entries added here go straight into the list, so any time
        /// of day they carry is kept.
        /// </summary>
        public List<DateTime> ExcludedDates
        {
            get { return m_excludedDates; }
        }

        public int EmployeeRequirementAdjustment
        {
            get { return m_employeeRequirementAdjustment; }
            set { m_employeeRequirementAdjustment = value; }
        }

        public int FixedOffset
        {
            get { return m_fixedOffset; }
            set { m_fixedOffset = value; }
        }

        /// <summary>
        /// Auto-property with no field of its own; it defaults to 0 because the constructor does
        /// not set it.
        /// </summary>
        public int MaximumTolerablePenalty
        {
            get;
            set;
        }

        public int NumberOfOptimizationIterations
        {
            get;
            set;
        }

        /// <summary>
        /// Also defaults to 0, since the constructor leaves it unset.
        /// </summary>
        public int MaximumNumberOfTabuIterationWithoutBenefit
        {
            get;
            set;
        }

        public bool OptimizeBreaks
        {
            get { return m_optimizeBreaks; }
            set { m_optimizeBreaks = value; }
        }

        public bool OptimizeLockedShifts
        {
            get { return m_optimizeLockedShifts; }
            set { m_optimizeLockedShifts = value; }
        }

        public bool OptimizeShiftPlacement
        {
            get { return m_optimizeShiftPlacement; }
            set { m_optimizeShiftPlacement = value; }
        }

        public bool OptimizeShiftSize
        {
            get { return m_optimizeShiftSize; }
            set { m_optimizeShiftSize = value; }
        }

        public bool OptimizeUnlockedShifts
        {
            get { return m_optimizeUnlockedShifts; }
            set { m_optimizeUnlockedShifts = value; }
        }

        public bool OverrideAssignedShifts
        {
            get { return m_overrideAssignedShifts; }
            set { m_overrideAssignedShifts = value; }
        }

        public bool OverrideAvailability
        {
            get { return m_overrideAvailability; }
            set { m_overrideAvailability = value; }
        }

        public bool OverrideDailyWorkHours
        {
            get { return m_overrideDailyWorkHours; }
            set { m_overrideDailyWorkHours = value; }
        }

        public bool OverrideMinimumTimeBetweenShifts
        {
            get { return m_overrideMinimumTimeBetweenShifts; }
            set { m_overrideMinimumTimeBetweenShifts = value; }
        }

        public bool OverrideTimeOff
        {
            get { return m_overrideTimeOff; }
            set { m_overrideTimeOff = value; }
        }

        public bool OverrideSkill
        {
            get { return m_overrideSkill; }
            set { m_overrideSkill = value; }
        }

        public bool OverrideUnavailable
        {
            get { return m_overrideUnavailable; }
            set { m_overrideUnavailable = value; }
        }

        public bool OverrideWeeklyWorkHours
        {
            get { return m_overrideWeeklyWorkHours; }
            set { m_overrideWeeklyWorkHours = value; }
        }

        public bool OverrideYearlyWorkHours
        {
            get { return m_overrideYearlyWorkHours; }
            set { m_overrideYearlyWorkHours = value; }
        }

        public Guid ScheduleID
        {
            get { return m_scheduleID; }
            set { m_scheduleID = value; }
        }

        public bool ScheduleBreakOnExistingLockedShift
        {
            get { return m_scheduleBreakOnExistingLockedShift; }
            set { m_scheduleBreakOnExistingLockedShift = value; }
        }

        public bool ScheduleBreakOnExistingUnlockedShift
        {
            get { return m_scheduleBreakOnExistingUnlockedShift; }
            set { m_scheduleBreakOnExistingUnlockedShift = value; }
        }

        public bool ScheduleBreakOnNewShift
        {
            get { return m_scheduleBreakOnNewShift; }
            set { m_scheduleBreakOnNewShift = value; }
        }

        public bool ScheduleFixedJobsOnExistingLockedFixedShifts
        {
            get { return m_scheduleFixedJobsOnExistingLockedFixedShifts; }
            set { m_scheduleFixedJobsOnExistingLockedFixedShifts = value; }
        }

        public bool ScheduleFixedJobsOnExistingUnlockedFixedShifts
        {
            get { return m_scheduleFixedJobsOnExistingUnlockedFixedShifts; }
            set { m_scheduleFixedJobsOnExistingUnlockedFixedShifts = value; }
        }

        public bool ScheduleFixedJobsOnNewFixedShifts
        {
            get { return m_scheduleFixedJobsOnNewFixedShifts; }
            set { m_scheduleFixedJobsOnNewFixedShifts = value; }
        }

        public bool ScheduleShifts
        {
            get { return m_scheduleShifts; }
            set { m_scheduleShifts = value; }
        }

        public bool ScheduleUnassignedShifts
        {
            get { return m_scheduleUnassignedShifts; }
            set { m_scheduleUnassignedShifts = value; }
        }

        public int SchedulingBalance
        {
            get { return m_schedulingBalance; }
            set { m_schedulingBalance = value; }
        }

        public List<tblShiftTypeRow> SelectedShiftTypes
        {
            get { return m_selectedShiftTypes; }
        }

        public List<tblBreakTypeRow> SelectedBreakTypes
        {
            get { return m_selectedBreakTypes; }
        }

        public List<tblBreakTypeRow> AllBreakTypes
        {
            get { return m_allBreakTypes; }
        }

        public List<tblJobTypeRow> SelectedFixedJobTypes
        {
            get { return m_selectedFixedJobTypes; }
        }

        public List<tblJobTypeRow> AllJobTypes
        {
            get { return m_allJobTypes; }
        }

        public bool ShowReport
        {
            get { return m_showReport; }
            set { m_showReport = value; }
        }

        /// <summary>
        /// Replacing the list is the main way the index stays correct, because the setter reindexes
        /// immediately after storing the new list.
        /// </summary>
        public List<tblEmployeeRow> SortedEmployeeList
        {
            get { return m_sortedEmployeeList; }
            set 
            { 
                // The field is assigned before reindexing. If null is passed, the field already
                // holds null when ReIndexEmployees throws on reading Count, leaving the old
                // dictionary in place.
                m_sortedEmployeeList = value;
                ReIndexEmployees();
            }
        }

        public DateTime StartDate
        {
            get { return m_startDate; }
            set { m_startDate = value.Date; }
        }

        public bool UseFixedOffset
        {
            get { return m_useFixedOffset; }
            set { m_useFixedOffset = value; }
        }

        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        public int MinutesPerInterval { get; set; }

        /// <summary>
        /// Builds a fresh dictionary by walking the sorted list once, mapping each EmployeeID to
        /// its loop index. An empty list yields an empty dictionary. For a list [A, B, C], the
        /// result maps A to 0, B to 1 and C to 2.
        /// </summary>
        internal void ReIndexEmployees()
        {
            m_employeeIndexes = new Dictionary<Guid, int>();

            for (int i = 0; i < m_sortedEmployeeList.Count; i++)
            {
                tblEmployeeRow employee = m_sortedEmployeeList[i];
                // The indexer is used rather than Add, so a repeated EmployeeID does not throw;
                // the later position overwrites the earlier one. For example, the list [A, B, A]
                // ends with A mapped to 2 and B to 1.
                m_employeeIndexes[employee.EmployeeID] = i;
            }
        }
    }
}

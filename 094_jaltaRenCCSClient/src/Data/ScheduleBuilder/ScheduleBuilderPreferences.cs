/*
 * Holds the schedule builder dialog's settings, grouped into one nested class per dialog tab, each
 * of which sets its own defaults in its constructor. The outer constructor creates every tab
 * object, so a fresh instance has a complete default set. SaveAndUpdate takes text already written
 * to a writer, stores it as the user's ScheduleBuilder_DialogPreferences value on the server, and
 * then copies the same text into the local preference row. That keeps the local configuration data
 * matching what was just sent.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using jaltaRen.CCS.Client.Dialogs.ScheduleBuilder;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CCS.Client.Data.ScheduleBuilder
{
    [Serializable]
    public class ScheduleBuilderPreferences
    {
		/// <summary>
		/// Defaults used by GeneralTabType: one employee to schedule and a scheduling balance of 4.
		/// </summary>
		private const int DefaultEmployeesToSchedule = 1;
        private const int DefaultSchedulingBalance = 4;

        /// <summary>
        /// Creates all six tab objects so none of them is null until a caller assigns over one.
        /// </summary>
        public ScheduleBuilderPreferences()
		{
            GeneralTab = new GeneralTabType();
            ShiftBreakJobTab = new ShiftBreakJobTabType();
            FilteringTab = new FilteringTabType();
            SortingTab = new SortingTabType();
            OverrideTab = new OverrideTabType();
            AdvancedTab = new AdvancedTabType();
        }

        #region Preference Tabs Class

        public class GeneralTabType
        {
            public GeneralTabType()
            {
                ScheduleID = Guid.Empty;
                ScheduleShifts = true;
                ScheduleBreaks = true;
                ScheduleJobs = true;
                IgnoreAssignedShifts = true;
                // Both dates come from the day the object is created, so the default range is a
                // single day, today.
                StartDate = DateTime.Today;
                EndDate = DateTime.Today;
                // The default time choice is TwentyFourSeven, and both custom times start at zero.
                RadioButtonTime = ScheduleBuilderRadioButtonTime.TwentyFourSeven;
                TimeCustomStart = new SerializableTimeSpan(0);
                TimeCustomEnd = new SerializableTimeSpan(0);
                EmployeeRequirement = EmployeeRequirementType.Labor;
                EmployeesToSchedule = DefaultEmployeesToSchedule;
                EmployeeRequirementAdjustment = 0;
                SchedulingBalance = DefaultSchedulingBalance;
                EmployeeFiltering = false;
                // Fresh instances, so the excluded dates and the three checklists start empty
                // rather than null.
                ExcludedDates = new ExcludedDates();
                ShiftSelection = new CheckedPreferences();
                BreakSelection = new CheckedPreferences();
                JobSelection = new CheckedPreferences();
                ShowReport = true;
            }

            #region Checked Preferences
            public CheckedPreferences ShiftSelection { get; set; }            
            public CheckedPreferences BreakSelection { get; set; }            
            public CheckedPreferences JobSelection { get; set; }
            #endregion

            public Guid ScheduleID { get; set; }
            public bool ScheduleShifts { get; set; }
            public bool ScheduleBreaks { get; set; }
            public bool ScheduleJobs { get; set; }
            /// <summary>
            /// Not set in the constructor, so it defaults to false while the other three schedule
            /// flags default to true.
            /// </summary>
            public bool ScheduleFixedJobs { get; set; }
            public bool IgnoreAssignedShifts { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public ScheduleBuilderRadioButtonTime RadioButtonTime { get; set; }
            public SerializableTimeSpan TimeCustomStart { get; set; }
            public SerializableTimeSpan TimeCustomEnd { get; set; }
            public EmployeeRequirementType EmployeeRequirement { get; set; }
            public int EmployeesToSchedule { get;set; }
            public int EmployeeRequirementAdjustment { get; set; }
            public int SchedulingBalance { get; set; }
            public bool EmployeeFiltering { get; set; }
            public ExcludedDates ExcludedDates { get; set; }
            public bool ShowReport { get; set; }
        }

        public class ShiftBreakJobTabType
        {
            /// <summary>
            /// All flags default to true except ScheduleUnassignedShifts and UseFixedOffset, and
            /// FixedOffset starts at 0.
            /// </summary>
            public ShiftBreakJobTabType()
            {
                CountExistingShifts = true;
                OptimizeUnlockedShifts = true;
                OptimizeLockedShifts = true;
                ScheduleUnassignedShifts = false;
                ScheduleBreakOnNewShift = true;
                ScheduleBreakOnExistingLockedShift = true;
                ScheduleBreakOnExistingUnlockedShift = true;
                ScheduleFixedJobOnNewShift = true;
                ScheduleFixedJobOnExistingLockedShift = true;
                ScheduleFixedJobOnExistingUnlockedShift = true;
                CoverForBreak = true;
                UseFixedOffset = false;
                FixedOffset = 0;
            }

            public bool CountExistingShifts { get; set; }
            public bool OptimizeUnlockedShifts { get; set; }
            public bool OptimizeLockedShifts { get; set; }
            public bool ScheduleUnassignedShifts { get; set; }
            public bool ScheduleBreakOnNewShift { get; set; }
            public bool ScheduleBreakOnExistingLockedShift { get; set; }
            public bool ScheduleBreakOnExistingUnlockedShift { get; set; }
            public bool ScheduleFixedJobOnNewShift { get; set; }
            public bool ScheduleFixedJobOnExistingLockedShift { get; set; }
            public bool ScheduleFixedJobOnExistingUnlockedShift { get; set; }
            public bool CoverForBreak { get; set; }
            public bool UseFixedOffset { get; set; }
            public int FixedOffset { get; set; }
        }

        public class FilteringTabType
        {
            /// <summary>
            /// Starts with empty checklists for agent groups, skills and employees, an Equals skill
            /// comparison at level 0, and an empty name filter.
            /// </summary>
            public FilteringTabType()
            {
                AgentGroupSelection = new CheckedPreferences();
                SkillSelection = new CheckedPreferences();
                EmployeeSelection = new CheckedPreferences();
                SkillCompareOperator = ScheduleBuilderModel.SkillCompareOperators.Equals;
                SkillLevel = 0M;
                SkillNameFilter = string.Empty;
            }

            #region Checked Preferences
            public CheckedPreferences AgentGroupSelection { get; set; }
            public CheckedPreferences SkillSelection { get; set; }
            public CheckedPreferences EmployeeSelection { get; set; }
            #endregion
            public ScheduleBuilderModel.SkillCompareOperators SkillCompareOperator { get; set; }
            public decimal SkillLevel { get; set; }
            public string SkillNameFilter { get; set; }
        }
        
        public class SortingTabType
        {
            /// <summary>
            /// Employee sorting starts off, but it still gets a fresh EmployeeSorting so the
            /// property is never null by default.
            /// </summary>
            public SortingTabType()
            {
                EmployeeSorting = new EmployeeSorting();
                UseEmployeeSorting = false;
            }

            public EmployeeSorting EmployeeSorting { get; set; }
            public bool UseEmployeeSorting { get; set; }
        }

        public class OverrideTabType
        {
            /// <summary>
            /// Every override starts false.
            /// </summary>
            public OverrideTabType()
            {
                Availability = false;
                DailyWorkHours = false;
                MinimumTimeBetweenShifts = false;
                TimeOff = false;
                Unavailable = false;
                WeeklyWorkHours = false;
                YearlyWorkHours = false;
                Skill = false;
            }

            public bool DailyWorkHours { get; set; }
            public bool WeeklyWorkHours { get; set; }            
            public bool YearlyWorkHours { get; set; }            
            public bool MinimumTimeBetweenShifts { get; set; }            
            public bool Availability { get; set; }            
            public bool Unavailable { get; set; }            
            public bool TimeOff { get; set; }
            public bool Skill { get; set; }
        }

        public class AdvancedTabType
        {
            /// <summary>
            /// Defaults are 100 tabu iterations without benefit, a penalty limit of 10000000, one
            /// optimization pass, and break optimization on with the other three options off.
            /// </summary>
            public AdvancedTabType()
            {
                MaximumNumberOfTabuIterationWithoutBenefit = 100;
                MaximumTolerablePenalty = 10000000;
                NumberOfOptimizationIterations = 1;
                OptimizeBreaks = true;
                OptimizeShiftPlacement = false;
                OptimizeShiftSize = false; 
                BalanceOverTheWeek = false; 
            }

            public int MaximumNumberOfTabuIterationWithoutBenefit { get; set; }
            public int MaximumTolerablePenalty { get; set; }
            public int NumberOfOptimizationIterations { get; set; }
            public bool OptimizeBreaks { get; set; }
            public bool OptimizeShiftPlacement { get; set; }
            public bool OptimizeShiftSize { get; set; }
            public bool BalanceOverTheWeek { get; set; }
        }

        #endregion

        /// <summary>
        /// These setters are public, so assigning null replaces the default tab the constructor
        /// created.
        /// </summary>
        public GeneralTabType GeneralTab { get; set; }
        public ShiftBreakJobTabType ShiftBreakJobTab { get; set; }
        public FilteringTabType FilteringTab { get; set; }
        public SortingTabType SortingTab { get; set; }
        public OverrideTabType OverrideTab { get; set; }
        public AdvancedTabType AdvancedTab { get; set; }

        /// <summary>
        /// The preference text is taken from stream.ToString(), so the writer must be one whose
        /// ToString returns what was written, such as a StringWriter.
        /// </summary>
        public static void SaveAndUpdate(TextWriter stream)
        {
            string serializedString = stream.ToString();
            
            // The same text is sent to the server first and then copied locally, so the two copies
            // match.
            RemoteDataAccessManager.UpdateEmployeePreference( (short)Preference.ScheduleBuilder_DialogPreferences, serializedString );

            // The local preference row for this ID must already exist; if FindByPreferenceID
            // returns null, the next line throws.
            ConfigurationData.tblPreferenceRow preferenceRow = SchedulingData.Instance.ConfigurationData.tblPreference.FindByPreferenceID( (short)Preference.ScheduleBuilder_DialogPreferences );
            preferenceRow.Value = serializedString;
            // AcceptChanges marks the local row as unchanged, so the new value is not treated as a
            // pending edit of the local data.
            preferenceRow.AcceptChanges();
        }
    }
}

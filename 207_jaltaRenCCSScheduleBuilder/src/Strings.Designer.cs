namespace jaltaRen.CCS.ScheduleBuilder {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jaltaRen.CCS.ScheduleBuilder.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BuilderReport_Forecast_Title {
            get {
                return ResourceManager.GetString("BuilderReport_Forecast_Title", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Index_Title {
            get {
                return ResourceManager.GetString("BuilderReport_Index_Title", resourceCulture);
            }
        }
        
        internal static string BuilderReport_MissingShiftAssignment_Title {
            get {
                return ResourceManager.GetString("BuilderReport_MissingShiftAssignment_Title", resourceCulture);
            }
        }
        
        internal static string BuilderReport_MissingSpanCoverage_Title {
            get {
                return ResourceManager.GetString("BuilderReport_MissingSpanCoverage_Title", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_Adjustment {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_Adjustment", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_Balance {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_Balance", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_BreakOptions {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_BreakOptions", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_CountExistingShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_CountExistingShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_CoverForBreak {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_CoverForBreak", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_EmployeeCount {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_EmployeeCount", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_EmployeeRequirementType {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_EmployeeRequirementType", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_EndDate {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_EndDate", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ExcludedDates {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ExcludedDates", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_FixedOffset {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_FixedOffset", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_General {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_General", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_JobOptions {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_JobOptions", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_MaximumNumberTabuIterations {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_MaximumNumberTabuIterations", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_MaximumPenalty {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_MaximumPenalty", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_NumberOfOptimization {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_NumberOfOptimization", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OptimizationOptions {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OptimizationOptions", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OptimizeBreaks {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OptimizeBreaks", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OptimizeLockedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OptimizeLockedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OptimizeShiftPlacement {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OptimizeShiftPlacement", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OptimizeShiftSize {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OptimizeShiftSize", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OptimizeUnlockedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OptimizeUnlockedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideAssignedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideAssignedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideAvailbility {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideAvailbility", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideDailyWorkHours {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideDailyWorkHours", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideMinimumTimeBetweenShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideMinimumTimeBetweenShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_Overrides {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_Overrides", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideSkill {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideSkill", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideTimeOff {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideTimeOff", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideUnavailable {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideUnavailable", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideWeeklyWorkHours {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideWeeklyWorkHours", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_OverrideYearlyWorkHours {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_OverrideYearlyWorkHours", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_Schedule {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_Schedule", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleBreaksOnLockedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleBreaksOnLockedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleBreaksOnNewShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleBreaksOnNewShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleBreaksOnUnlockedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleBreaksOnUnlockedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleFixedJobsOnLockedFixedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleFixedJobsOnLockedFixedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleFixedJobsOnNewFixedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleFixedJobsOnNewFixedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleFixedJobsOnUnlockedFixedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleFixedJobsOnUnlockedFixedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ScheduleUnassignedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ScheduleUnassignedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_SchedulingHours {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_SchedulingHours", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_SelectedBreaks {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_SelectedBreaks", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_SelectedFixedJobs {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_SelectedFixedJobs", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_SelectedShifts {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_SelectedShifts", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_ShiftOptions {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_ShiftOptions", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_SortedSelectedEmployees {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_SortedSelectedEmployees", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_StartDate {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_StartDate", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_Title {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_Title", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Parameters_UseFixedOffset {
            get {
                return ResourceManager.GetString("BuilderReport_Parameters_UseFixedOffset", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Summary_BreaksCreated {
            get {
                return ResourceManager.GetString("BuilderReport_Summary_BreaksCreated", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Summary_FixedJobsCreated {
            get {
                return ResourceManager.GetString("BuilderReport_Summary_FixedJobsCreated", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Summary_ShiftsCreated {
            get {
                return ResourceManager.GetString("BuilderReport_Summary_ShiftsCreated", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Summary_ShiftsModifed {
            get {
                return ResourceManager.GetString("BuilderReport_Summary_ShiftsModifed", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Summary_TimeOffDeleted {
            get {
                return ResourceManager.GetString("BuilderReport_Summary_TimeOffDeleted", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Summary_TimeSpentBuilding {
            get {
                return ResourceManager.GetString("BuilderReport_Summary_TimeSpentBuilding", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Summary_UnavailableDeleted {
            get {
                return ResourceManager.GetString("BuilderReport_Summary_UnavailableDeleted", resourceCulture);
            }
        }
        
        internal static string BuilderReport_Title {
            get {
                return ResourceManager.GetString("BuilderReport_Title", resourceCulture);
            }
        }
        
        internal static string BuilderReport_UnassignedShifts_Title {
            get {
                return ResourceManager.GetString("BuilderReport_UnassignedShifts_Title", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string ProgressIndexingEmployees {
            get {
                return ResourceManager.GetString("ProgressIndexingEmployees", resourceCulture);
            }
        }
        
        internal static string ProgressInsertingShifts {
            get {
                return ResourceManager.GetString("ProgressInsertingShifts", resourceCulture);
            }
        }
        
        internal static string ProgressMovingShifts {
            get {
                return ResourceManager.GetString("ProgressMovingShifts", resourceCulture);
            }
        }
        
        internal static string ProgressOptimizingBreaks {
            get {
                return ResourceManager.GetString("ProgressOptimizingBreaks", resourceCulture);
            }
        }
        
        internal static string ProgressPreparingForecast {
            get {
                return ResourceManager.GetString("ProgressPreparingForecast", resourceCulture);
            }
        }
        
        internal static string ProgressPreparingSchedule {
            get {
                return ResourceManager.GetString("ProgressPreparingSchedule", resourceCulture);
            }
        }
        
        internal static string ProgressPreparingStaff {
            get {
                return ResourceManager.GetString("ProgressPreparingStaff", resourceCulture);
            }
        }
        
        internal static string ProgressResizingShifts {
            get {
                return ResourceManager.GetString("ProgressResizingShifts", resourceCulture);
            }
        }
    }
}

/*
 * Classifies report identifiers and fetches the next reports to distribute. The classification
 * methods are static switches over ReportIndentifiers. They map an id to its ReportType bucket,
 * mark it custom or standard and group or non-group, and tell the dashboards which parameters the
 * report accepts: end date, period interval, weekdays, start and end intervals, and time ranges
 * that cross midnight. Several methods are built on others. IsStandardReport negates
 * IsCustomReport, IsGroupReport works on the bucket from GetReportTypeForReportIdentifier, and
 * ReportSupportsOverMidnight combines the two interval methods. No state is kept between calls.
 * The one data-access method runs a stored procedure and returns its rows as a DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Lookup;
using jaltaRen.Configuration;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// Every member is static and the only field is a constant, so callers need no instance and no
    /// setup. When a new ReportIndentifiers member is added, its place in each switch has to be
    /// chosen. An id missing from GetReportTypeForReportIdentifier makes both that method and
    /// IsGroupReport throw. The other methods never throw for such an id; they just fall to their
    /// default answer.
    /// </summary>
    public class Utility
    {
        #region Constants

        /// <summary>
        /// This is the only text a caller gets from the default branch of
        /// GetReportTypeForReportIdentifier. The exception thrown is plain System.Exception, so a
        /// caller can tell an unmapped id from other failures only by this message.
        /// </summary>
        private const string S_CONST_INVALID_REPORT_NUMBER = "Invalid report number";

        #endregion Constants

        #region Public Static Functions

        /// <summary>
        /// Each case list is one bucket: stacked labels share a single return. The C# compiler
        /// rejects a duplicate case label in one switch, so an id can sit in only one bucket. Any
        /// id not listed, including enum members added later, reaches the default and throws. It
        /// must be given a case here before IsGroupReport can answer for it.
        /// </summary>
        public static ReportType GetReportTypeForReportIdentifier(ReportIndentifiers eReportNumber)
        {
            switch (eReportNumber)
            {
                // The bucket comes only from which list holds an id, not from its name. Some ids
                // whose names end in ByAgentGroup are listed under EmployeeGroup further down, not
                // under AgentGroup. When adding an id, compare it with the lists here rather than
                // matching on its name.
                case ReportIndentifiers.Standard_AAASeriesReport_AverageTalkTimeByAgent:
                case ReportIndentifiers.Standard_AAASeriesReport_HoldTimeByAgentHoldBreakdown:
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallCaptureByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallDurationByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallsHandledByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgentByPeriodByQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillment:
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailFulfillment:
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailSupervisor:
                case ReportIndentifiers.Standard_BRIRERA_2_0_PerformanceVariationByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_StateTimeByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByAgentQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentDetail:
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentOverview:
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_ResponseTime:
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummary:
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByQueueByPeriodByWrapup:
                case ReportIndentifiers.Standard_SchedulerReconciliation_AgentPerformanceSummary:
                case ReportIndentifiers.Standard_CallDetailReport_AgentCallDetailReportFromCallByCall:
                case ReportIndentifiers.Standard_CallDetailReport_TalkTimeVsTotalTimeByState_CallByCall:
                case ReportIndentifiers.Standard_AAASeriesReport_TalkTimeVsTotalTimeByState:
                case ReportIndentifiers.Standard_ACD_WeeklyPerformanceSummaryByAgent:
                case ReportIndentifiers.Standard_ResponseTimeReport_ResponseTimeOverview_Agent:
                    // Agent is not among the group types in IsGroupReport, so every id in the list
                    // above gets false there. Example:
                    // Standard_ResponseTimeReport_ResponseTimeOverview_Agent maps to Agent here,
                    // IsGroupReport then reaches its default, and the answer is false.
                    return ReportType.Agent;

                // AgentGroup is one of the group types, so every id in this list makes
                // IsGroupReport return true. Trace:
                // Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroup returns
                // AgentGroup, IsGroupReport answers true, and both interval methods list it and
                // answer false. It is therefore a group report that accepts neither a start nor an
                // end interval, and so it is also refused ranges over midnight.
                case ReportIndentifiers.Standard_AAASeriesReport_AverageTalkTimeByAgentGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_HoldTimeByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallCaptureByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallDurationByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallsHandledByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByPeriodByAgentGroupByQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailSupervisorByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_PerformanceVariationByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_StateTimeByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByAgentByQueue:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByAgentByQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentDetailByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentOverviewByAgentGroup:
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroup:
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroupByQueueByPeriodByWrapup:
                case ReportIndentifiers.Standard_SchedulerReconciliation_AgentPerformanceSummaryByAgentGroup:
                case ReportIndentifiers.Standard_CallDetailReport_TalkTimeVsTotalTimeByState_CallByCall_AgentGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_TalkTimeVsTotalTimeByStateByAgentGroup:
                case ReportIndentifiers.Standard_ACD_WeeklyPerformanceSummaryByAgentGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_AgentOutboundScorecardReportByAgentGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_OutboundScorecardReportByCallDetailsByAgentGroup:
                case ReportIndentifiers.Standard_CallDetailReport_AgentSoundDetailByAgentGroupByQueue:
                case ReportIndentifiers.Standard_CallDetailReport_ReconciliationDetailByAgentGroupByCall:
                case ReportIndentifiers.Standard_SchedulerReconciliation_AgentPerformanceSummaryByAgentGroupByQueue:
                case ReportIndentifiers.Standard_ACD_HTH_OutboundAgentPerformanceSummaryGroup:
                    return ReportType.AgentGroup;

                // Each Custom_ id accepted by IsCustomReport gets its own ReportType here, one per
                // case block, so callers can send each custom report to its own handling. None of
                // these custom types is in IsGroupReport's list. As a result, every id accepted by
                // IsCustomReport answers false there.
                case ReportIndentifiers.Custom_BenefitAndProvider:
                    return ReportType.CustomBenefitAndProvider;

                case ReportIndentifiers.Custom_BRIRERA_2_0_AgentGroupDataExport:
                    return ReportType.CustomBrireraAgentGroupDataExport;
                
                case ReportIndentifiers.Custom_BRIRERA_2_0_QueueGroupDataExport:
                    return ReportType.CustomBrireraQueueGroupDataExport;

                // The result type has Group in its name, but it is not one of the group types
                // IsGroupReport checks. This id therefore answers false there.
                case ReportIndentifiers.Custom_DNIS_By_Area_Code_by_DNIS:
                    return ReportType.CustomDNISGroupByAreaCodeByDNIS;

                case ReportIndentifiers.Custom_QueueGroupPerformanceByPeriodWithWrapUp:
                    return ReportType.CustomQueueGroupPerfByPeriodWithWrapUp;

                case ReportIndentifiers.Custom_QueuePerformanceByPeriodWithWrapUp:
                    return ReportType.CustomQueuePerfByPeriodWithWrapUp;

                case ReportIndentifiers.Custom_BusinessLineByQueueSummary:
                    return ReportType.CustomBusinessLineByQueueSummary;

                case ReportIndentifiers.Custom_BusinessLineByPeriod:
                    return ReportType.CustomBusinessLineByPeriod;

                case ReportIndentifiers.Custom_DalnoTro_QueueGroupPerf_By_Queue:
                    return ReportType.CustomDalnoTroQueueGroupPerformanceByQueue;

                case ReportIndentifiers.Custom_BrimeRa_Custom4SightForecast:
                    return ReportType.CustomBrimeRaCustom4SightForecast;

                // This bucket mixes Standard_ ids with a Custom_ id that IsCustomReport does not
                // list, so that id counts as standard while sharing this bucket. DNISGroup is a
                // group type, so all six ids here make IsGroupReport return true.
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailbyDNISGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_DNISGroupSummaryByDNISByPeriod:
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByDNIS:
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByDNISByAgents:
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByDNISBySummary:
                case ReportIndentifiers.Custom_ATSyraViaByDNISGroupDailyPerformanceSummaryByDNISByState:
                    return ReportType.DNISGroup;

                // The DNIS bucket holds the single-DNIS reports. DNIS is not a group type, so each
                // of these five ids answers false from IsGroupReport, unlike the DNISGroup ids
                // just above.
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailByDNIS:
                case ReportIndentifiers.Standard_CallDetailReport_CallDetailReportByCallByDNIS:
                case ReportIndentifiers.Standard_CallDetailReport_CallDetailReportByCallDetailsByDNIS:
                case ReportIndentifiers.Standard_CallDetailReport_CallDetailReportFromCallReporting06:
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailByDNISByPeriod:
                    return ReportType.DNIS;

                // The Employee bucket is a non-group type: each id listed here gets false from
                // IsGroupReport. It includes ids under both the BRIRERA 2.0 and the BusinessLine
                // naming, so the prefix does not decide the bucket.
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByEmployee:
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByEmployee:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByEmployeeByPeriodByQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByEmployee:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployee:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_EmployeeDetailByEmployee:
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsDetail:
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsSummary:
                case ReportIndentifiers.Standard_AAASeriesReport_EmployeeArrivalSchedule:
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallDurationByEmployee:
                case ReportIndentifiers.Standard_BusinessLine_CallDurationByEmployee:
                    return ReportType.Employee;

                // EmployeeGroup counts as a group type. Besides the ...ByEmployeeGroup ids, this
                // list holds the forecasting group ids and four ids named ...ByAgentGroup or
                // ...ByAgentGroupByAgent. IsGroupReport sees only the EmployeeGroup result, so it
                // answers true for all of them.
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByEmployeeGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByEmployeeGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByPeriodByEmployeeGroupByQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByEmployeeGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeByQueue:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeByQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_EmployeeDetailByEmployeeGroup:
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsDetailGroup:
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsSummaryGroup:
                case ReportIndentifiers.Standard_ForecastReports_ActualScheduleGroup:
                case ReportIndentifiers.Standard_ACD_ForecastingDailyVolumeGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_AverageAssessmentScoreByAgentGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_CallCaptureByAgentGroupByAgent:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallCaptureByAgentGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallDurationByAgentGroup:
                    return ReportType.EmployeeGroup;

                // The ExtensionGroup bucket, a group type. It also holds
                // Standard_AAASeriesReport_CallSummaryByHalfHour, whose name mentions no
                // extension, so IsGroupReport returns true for that id as well.
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByExtensionGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByOutboundExtensionGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_TeamSummaryReportByExtensionGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByExtensionGroupByExtensions:
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByOutboundExtensionGroupByExtensions:
                case ReportIndentifiers.Standard_AAASeriesReport_CallSummaryByHalfHour:
                    return ReportType.ExtensionGroup;

                // The Extension bucket is a non-group type. All five ids listed here return false
                // from IsGroupReport.
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByExtension:
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByOutboundExtension:
                case ReportIndentifiers.Standard_AAASeriesReport_CallmonitoringDetailReport:
                case ReportIndentifiers.Standard_AAASeriesReport_CallmonitoringProductivitySummaryByPeriod:
                case ReportIndentifiers.Standard_AAASeriesReport_ExtensionSummary:
                    return ReportType.Extension;

                // The two forecasting-accuracy Custom_ ids are split. The plain one maps to the
                // non-group ForeSight type, the Group one to ForeSightGroup, which IsGroupReport
                // counts as a group. Both are refused weekdays by ReportSupportsWeekDays, but
                // neither is in the interval lists.
                case ReportIndentifiers.Custom_ForeSightsForecastingAccuracy:
                    return ReportType.ForeSight;

                case ReportIndentifiers.Custom_ForeSightsForecastingAccuracyGroup:
                    return ReportType.ForeSightGroup;

                // Queue is not a group type, while QueueGroup below is.
                // Standard_BRIRERA_2_0_DailyPerformanceByQueueGroup is listed here, so it gets
                // false from IsGroupReport despite its name. ServiceLevelBuildup, the one id here
                // with no Standard_ or Custom_ prefix, is in none of the Supports lists, so it
                // gets true from each of them.
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueue:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyProductivitySummaryByAgent:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyProductivitySummaryByAgentByPeriod:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyProductivitySummaryByPeriod:
                case ReportIndentifiers.Standard_AAASeriesReport_EventsReport:
                case ReportIndentifiers.Standard_AAASeriesReport_QueuePerformanceSummary_AAA:
                case ReportIndentifiers.Standard_AAASeriesReport_HalfHourStaffingSummaryByAgent:
                case ReportIndentifiers.Standard_AAASeriesReport_HalfHourStaffingSummaryByDNIS:
                case ReportIndentifiers.Standard_AAASeriesReport_HalfHourStaffingSummaryByQueue:
                case ReportIndentifiers.Standard_AAASeriesReport_AgentSoundDetail:
                case ReportIndentifiers.Standard_CallDetailReport_AgentIdleTimeByStateByQueue:
                case ReportIndentifiers.Standard_CallDetailReport_QueueDetailReportFromCallByCall:
                case ReportIndentifiers.Standard_CallDetailReport_CallDetailReportFromCallByCall:
                case ReportIndentifiers.Standard_CallDetailReport_ReconciliationDetailByCall:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByCallDirection:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueue_AAA_Basic:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueue_AAA_Premium:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueue_NestleOnline_Cento:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByQueue:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByQueueGroup:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByQueue:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByQueueGroup:
                case ReportIndentifiers.Standard_ReconciliationReport_DailyReconciliationDetailByQueue:
                case ReportIndentifiers.Standard_ReconciliationReport_DailyReconciliationDetailByQueueByCalls:
                case ReportIndentifiers.Standard_DailyPerformance_QueueDailySummaryByCalldirection:
                case ReportIndentifiers.Standard_AAASeriesReport_BrireraDashboardDrilldown:
                case ReportIndentifiers.Standard_CallDetailReport_QueueSoundsTestTracking:
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByQueueQueueGroup:
                case ReportIndentifiers.ServiceLevelBuildup:
                    return ReportType.Queue;

                // QueueGroup is the largest bucket and a group type, so every id here makes
                // IsGroupReport return true. It includes many ...ByQueue ids. Trace:
                // Standard_ACD_AbandonedCallAnalysisByQueue maps to QueueGroup, so it is a group
                // report. ReportSupportsPeriodInterval refuses it, but it is in neither interval
                // list, so it still takes start and end intervals and may cross midnight.
                case ReportIndentifiers.Standard_AAASeriesReport_PerformanceSummaryByQueue:
                case ReportIndentifiers.Standard_ACD_AbandonedCallAnalysisByQueue:
                case ReportIndentifiers.Standard_ACD_AbandonedCallAnalysisByQueueByQueueGroupByWrapUp:
                case ReportIndentifiers.Standard_IGORAADetailedByQueue:
                case ReportIndentifiers.Standard_AAASeriesReport_WideOpenMarket:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueueGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueueGroup_AAA_Basic:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueueGroup_AAA_Premium:
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueueGroup_NestleOnline_Cento:
                case ReportIndentifiers.Standard_AAASeriesReport_IGORAADetailedByQueueGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_CallActivitySummaryByHalfHourByInformation:
                case ReportIndentifiers.Standard_AAASeriesReport_HasRefusedByQueue:
                case ReportIndentifiers.Standard_ACD_AbandonedCallAnalysisByQueueByQueueGroup:
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueAgents:
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueGroupAgents:
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueQueueSummary:
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueGroupQueueSummary:
                case ReportIndentifiers.Standard_AAASeriesReport_DashboardAAA:
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceCubeByPeriodByQueueGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_BRIRERACanadaAADetailedByQueueGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_BRIRERACanadaAADetailedByQueue:
                case ReportIndentifiers.Standard_AAASeriesReport_Qslatotal:
                case ReportIndentifiers.Standard_DBG_BRIRERA_DBG_DailyPerformanceByQueue:
                case ReportIndentifiers.Standard_DBG_BRIRERA_DBG_DailyPerformanceByQueueGroup:
                case ReportIndentifiers.Standard_BusinessLine_AbandonedCallAnalysisByChannelType:
                case ReportIndentifiers.Standard_BusinessLine_AbandonedCallAnalysisByQueue:
                case ReportIndentifiers.Standard_BusinessLine_AbandonedCallAnalysisByQueueGroup:
                case ReportIndentifiers.Standard_BusinessLine_AbandonedCallAnalysisByQueueGroupByQueue:
                case ReportIndentifiers.Standard_BusinessLine_AbandonedCallAnalysisByWrapUpGroupByQueue:
                case ReportIndentifiers.Standard_BusinessLine_HasRefusedByQueue:
                case ReportIndentifiers.Standard_BusinessLine_IGORAADetailedByQueue:
                case ReportIndentifiers.Standard_BusinessLine_IGORAADetailedByQueueGroup:
                case ReportIndentifiers.Standard_BusinessLine_ServiceLevelBuildup:
                case ReportIndentifiers.Standard_BusinessLine_ServiceLevelBuildupByQueueGroup:
                case ReportIndentifiers.Standard_BusinessLine_CallActivitySummaryByDayByInformation:
                case ReportIndentifiers.Standard_BusinessLine_CallActivitySummaryByHalfHourByInformation:
                case ReportIndentifiers.Standard_CallDetailReport_ChattrumSummaryByHourByAgent:
                case ReportIndentifiers.Standard_CallDetailReport_ChattrumSummaryByHourByWrapUp:
                case ReportIndentifiers.Standard_CallDetailReport_ChattrumSummaryByHour:
                case ReportIndentifiers.Standard_BusinessLine_ChattrumSummaryByHourByAgent:
                case ReportIndentifiers.Standard_BusinessLine_ChattrumSummaryByHour:
                case ReportIndentifiers.Standard_BusinessLine_ChattrumSummaryByHourByWrapup:
                case ReportIndentifiers.Standard_CallDetailReport_QueueSoundsRTQTracking:
                case ReportIndentifiers.Standard_CallDetailReport_QueueSoundsRTQMonitoring:
                case ReportIndentifiers.Standard_CallDetailReport_QueueSoundsRTQMonitoringSummary:
                case ReportIndentifiers.Standard_BusinessLine_QueueServiceLevelPerformanceSummary:
                case ReportIndentifiers.Standard_ACD_WeeklyServiceLevelBuildup:
                     return ReportType.QueueGroup;

                // Team is not among IsGroupReport's group types, so these queue-group breakdown
                // and productivity ids all answer false there. The list also holds a Custom_ id
                // that IsCustomReport does not list, so that id counts as standard and non-group.
                case ReportIndentifiers.Standard_BRIRERA_2_0_QueueGroupBreakdownByOutbound:
                case ReportIndentifiers.Standard_BRIRERA_2_0_QueueGroupBreakdownByInbound:
                case ReportIndentifiers.Standard_BRIRERA_Scorecard_2_0_QueueGroupBreakdownByOutbound:
                case ReportIndentifiers.Standard_BRIRERA_Scorecard_2_0_QueueGroupBreakdownByInbound:
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupByAgents:
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupBySummary:
                case ReportIndentifiers.Custom_ATSyraViaByQueueGroupDailyPerformanceSummaryByQueueByState:
                    return ReportType.Team;

                // The TrunkGroup bucket is a group type, so all four ids here answer true from
                // IsGroupReport.
                case ReportIndentifiers.Standard_AAASeriesReport_CallRecordReportByTrunkGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_TrunkGroupSummary:
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByTrunkGroup:
                case ReportIndentifiers.Standard_AAASeriesReport_TrunkGroupTrafficAnalysis:
                    return ReportType.TrunkGroup;

                // The Trunk bucket is a non-group type. Standard_AAASeriesReport_TrunkUtilization,
                // for one, answers false from IsGroupReport and is also refused a period interval
                // by ReportSupportsPeriodInterval.
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByTrunk:
                case ReportIndentifiers.Standard_AAASeriesReport_TrunkUtilization:
                    return ReportType.Trunk;

                // The by-channel-type id and the all-layer id below reach the same layer group
                // type through two separate case blocks. All three PerformanceSummary ids that end
                // this switch map to group types. ReportSupportsPeriodInterval and
                // ReportSupportsOverMidnight both refuse them, while the start and end interval
                // methods accept them.
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_ByChannelType:
                    return ReportType.iQueueSmartChoiceLayerGroup;

                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_AllLayer:
                    return ReportType.iQueueSmartChoiceLayerGroup;

                // The by-port id is the only id mapped to the port group type, which IsGroupReport
                // counts as a group.
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_ByPort:
                    return ReportType.iQueueSmartChoicePortGroup;

                // This default is reached by any ReportIndentifiers value without a case above,
                // including a raw integer cast to the enum that names no member. IsGroupReport
                // calls this method, so the same exception surfaces from there.
                default:
                    throw new Exception(S_CONST_INVALID_REPORT_NUMBER);
            }
        }

        /// <summary>
        /// Only ids listed here count as custom. Custom_ATSyraVia and Custom_ForeSights ids are not
        /// listed, so IsStandardReport returns true for them. Keep this list in step with the
        /// Custom_ cases in GetReportTypeForReportIdentifier that map to their own ReportType.
        /// </summary>
        public static bool IsCustomReport(ReportIndentifiers eReportNumber)
        {
            // This switch never throws. Any id not in the case list falls to false, including ids
            // that GetReportTypeForReportIdentifier would reject.
            switch (eReportNumber)
            {
                case ReportIndentifiers.Custom_BenefitAndProvider:
                case ReportIndentifiers.Custom_BRIRERA_2_0_AgentGroupDataExport:
                case ReportIndentifiers.Custom_BRIRERA_2_0_QueueGroupDataExport:
                case ReportIndentifiers.Custom_DNIS_By_Area_Code_by_DNIS:
                case ReportIndentifiers.Custom_QueueGroupPerformanceByPeriodWithWrapUp:
                case ReportIndentifiers.Custom_QueuePerformanceByPeriodWithWrapUp:
                case ReportIndentifiers.Custom_BusinessLineByQueueSummary:
                case ReportIndentifiers.Custom_BusinessLineByPeriod:
                case ReportIndentifiers.Custom_DalnoTro_QueueGroupPerf_By_Queue:
                case ReportIndentifiers.Custom_BrimeRa_Custom4SightForecast:
                    return true;

                // Everything not listed above counts as standard through IsStandardReport,
                // whatever its Standard_ or Custom_ prefix.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Standard is defined only as not custom, so this method never consults the ReportType
        /// bucket and never throws. Example: ServiceLevelBuildup is not in IsCustomReport's list,
        /// so it returns true here. So does any enum value that GetReportTypeForReportIdentifier
        /// has no case for.
        /// </summary>
        public static bool IsStandardReport(ReportIndentifiers eReportNumber)
        {
            return !Utility.IsCustomReport(eReportNumber);
        }

        /// <summary>
        /// The answer comes from the bucket, not the id. Moving an id between case lists in
        /// GetReportTypeForReportIdentifier therefore changes its answer here, and an unmapped id
        /// throws the invalid-report exception instead of returning false.
        /// </summary>
        public static bool IsGroupReport(ReportIndentifiers eReportNumber)
        {
            switch (GetReportTypeForReportIdentifier(eReportNumber))
            {
                // Nine ReportType values count as group, including ForeSightGroup and the two
                // layer and port group types.
                case ReportType.AgentGroup:
                case ReportType.ForeSightGroup:
                case ReportType.DNISGroup:
                case ReportType.EmployeeGroup:
                case ReportType.ExtensionGroup:
                case ReportType.QueueGroup:
                case ReportType.TrunkGroup:
                case ReportType.iQueueSmartChoiceLayerGroup:
                case ReportType.iQueueSmartChoicePortGroup:
                    return true;
                // Agent, DNIS, Employee, Extension, ForeSight, Queue, Team, Trunk and every Custom
                // type from GetReportTypeForReportIdentifier end here and give false.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines if the supplied report id, referred to as "ReportId = x" within the code, supports an end date parameter.
        /// This is used primarily to determine if reports that can be launched via the dashboards can supply an end date.
        /// </summary>
        /// <param name="eReportID">The report identifier to test</param>
        /// <returns>True if the report supports an end date.</returns>
        public static bool ReportSupportsEndDate(ReportIndentifiers eReportID)
        {
            // The switch has only a default label, so every id returns true. That includes enum
            // values GetReportTypeForReportIdentifier rejects.
            switch (eReportID)
            {
                default:
                    return true;
            }
        }

        /// <summary>
        /// Determines if the supplied report id, referred to as "ReportId = x" within the code, supports a period interval parameter.
        /// This is used primarily to determine if reports that can be launched via the dashboards can supply all of the required parameters properly.
        /// </summary>
        /// <param name="eReportID">The report identifier to test</param>
        /// <returns>True if the report supports period interval.</returns>
        public static bool ReportSupportsPeriodInterval(ReportIndentifiers eReportID)
        {
            // This method lists the ids that are refused, so an id absent from the list, for
            // example a newly added one, gets true. Example: Standard_AAASeriesReport_EventsReport
            // is listed and gives false, while ServiceLevelBuildup is not listed and gives true.
            // The list mixes Standard_ ids with Custom_ ids.
            switch (eReportID)
            {
                case ReportIndentifiers.Standard_ACD_AbandonedCallAnalysisByQueue:                                  //   3
                case ReportIndentifiers.Standard_AAASeriesReport_AverageTalkTimeByAgentGroup:                       //   4
                case ReportIndentifiers.Standard_AAASeriesReport_AverageTalkTimeByAgent:                            //   5
                case ReportIndentifiers.Standard_IGORAADetailedByQueue:                                             //  10
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueueGroup:               //  12
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueueGroup_AAA_Premium:   //  14
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallCaptureByAgentGroup:                                  //  17
                case ReportIndentifiers.Standard_AAASeriesReport_EventsReport:                                      //  20
                case ReportIndentifiers.Standard_AAASeriesReport_DailyPerformanceSummaryByQueueGroup_NestleOnline_Cento: // 21
                case ReportIndentifiers.Standard_AAASeriesReport_QueuePerformanceSummary_AAA:                       //  23
                case ReportIndentifiers.Standard_AAASeriesReport_HalfHourStaffingSummaryByAgent:                    //  24
                case ReportIndentifiers.Standard_AAASeriesReport_HalfHourStaffingSummaryByDNIS:                     //  25
                case ReportIndentifiers.Standard_AAASeriesReport_IGORAADetailedByQueueGroup:                        //  26
                case ReportIndentifiers.Standard_AAASeriesReport_CallActivitySummaryByHalfHourByInformation:        //  27
                case ReportIndentifiers.Standard_AAASeriesReport_HasRefusedByQueue:                                 //  28
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallCaptureByAgent:                                       //  29
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallDurationByAgent:                                      //  30
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallsHandledByAgent:                                      //  31
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallDurationByAgentGroup:                                 //  32
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallsHandledByAgentGroup:                                 //  33
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgentGroup:                             //  34
                case ReportIndentifiers.Standard_AAASeriesReport_TrunkUtilization:                                  //  38
                case ReportIndentifiers.Standard_AAASeriesReport_TrunkGroupSummary:                                 //  40
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByOutboundExtension:               //  44
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByOutboundExtensionGroup:          //  46
                case ReportIndentifiers.Standard_AAASeriesReport_HalfHourStaffingSummaryByQueue:                    //  49
                case ReportIndentifiers.Standard_ACD_AbandonedCallAnalysisByQueueByQueueGroup:                      //  50
                case ReportIndentifiers.Standard_AAASeriesReport_AgentSoundDetail:                                  //  51
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueAgents:                   //  52
                case ReportIndentifiers.Standard_CallDetailReport_AgentIdleTimeByStateByQueue:                      //  53
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByTrunkGroup:                      //  54
                case ReportIndentifiers.Standard_AAASeriesReport_TeamSummaryReportByExtensionGroup:                 //  55
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByEmployee:                               //  56
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByEmployeeGroup:                          //  57
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgent:                                  //  62
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgentByPeriodByQueueGroup:              //  63
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByPeriodByAgentGroupByQueueGroup:         //  64
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByAgentGroup:                             //  65
                case ReportIndentifiers.Standard_BRIRERA_2_0_QueueGroupBreakdownByOutbound:                            //  66
                case ReportIndentifiers.Standard_BRIRERA_2_0_QueueGroupBreakdownByInbound:                             //  67
                case ReportIndentifiers.Standard_BRIRERA_Scorecard_2_0_QueueGroupBreakdownByInbound:                   //  69
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroup:               //  70
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupByAgents:       //  71
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupBySummary:      //  72
                case ReportIndentifiers.Custom_ATSyraViaByQueueGroupDailyPerformanceSummaryByQueueByState:       //  73
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillment:                                         //  74
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgentGroup:                                   //  75
                case ReportIndentifiers.Standard_CallDetailReport_QueueDetailReportFromCallByCall:                  //  76
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueGroupAgents:              //  77
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByEmployee:                               //  78
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailbyDNISGroup:                     //  79
                case ReportIndentifiers.Standard_AAASeriesReport_DNISGroupSummaryByDNISByPeriod:                    //  80
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByDNIS:                     //  81
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByDNISBySummary:            //  83
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailByDNIS:                          //  84
                case ReportIndentifiers.Standard_CallDetailReport_CallDetailReportByCallByDNIS:                     //  85
                case ReportIndentifiers.Standard_CallDetailReport_CallDetailReportByCallDetailsByDNIS:              //  86
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailByDNISByPeriod:                  //  88
                case ReportIndentifiers.Custom_ATSyraViaByDNISGroupDailyPerformanceSummaryByDNISByState:         //  89
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgent:                                        //  90
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailSupervisorByAgentGroup:                               //  91
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByEmployee:                               //  93
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployee:                              //  94
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeQueueGroup:                    //  95
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_EmployeeDetailByEmployee:                           //  96
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByPeriodByEmployeeGroupByQueueGroup:      //  98
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByEmployeeGroup:                          //  99
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeByQueue:                       // 100
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeByQueueGroup:                  // 101
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailFulfillment:                                          // 102
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailSupervisor:                                           // 103
                case ReportIndentifiers.Standard_BRIRERA_2_0_PerformanceVariationByAgentGroup:                         // 104
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByAgentGroup:                             // 105
                case ReportIndentifiers.Standard_BRIRERA_2_0_StateTimeByAgentGroup:                                    // 106
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByAgentByQueue:                          // 107
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByAgentByQueueGroup:                     // 108
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentDetailByAgentGroup:                            // 109
                case ReportIndentifiers.Standard_BRIRERA_2_0_PerformanceVariationByAgent:                              // 111
                case ReportIndentifiers.Standard_BRIRERA_2_0_ScheduleVarianceByAgent:                                  // 112
                case ReportIndentifiers.Standard_BRIRERA_2_0_StateTimeByAgent:                                         // 113
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByAgent:                                 // 114
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentDetail:                                        // 116
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsDetail:                    // 118
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_EmployeeDetailByEmployeeGroup:                      // 119
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsDetailGroup:               // 120
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsSummaryGroup:              // 121
                case ReportIndentifiers.Standard_ForecastReports_ActualScheduleGroup:                               // 122
                case ReportIndentifiers.Standard_ACD_ForecastingDailyVolumeGroup:                                   // 123
                case ReportIndentifiers.Standard_AAASeriesReport_AverageAssessmentScoreByAgentGroup:                // 124
                case ReportIndentifiers.Standard_Forecasting_EmployeeIntraDayRequirementsSummary:                   // 126
                case ReportIndentifiers.Standard_AAASeriesReport_EmployeeArrivalSchedule:                           // 127
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallDurationByEmployee:                                   // 128
                case ReportIndentifiers.Standard_AAASeriesReport_CallmonitoringDetailReport:                        // 130
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByExtensionGroupByExtensions:      // 131
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueQueueSummary:             // 132
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceCubeByPeriodByQueueGroup:                 // 136
                case ReportIndentifiers.Standard_AAASeriesReport_BRIRERACanadaAADetailedByQueueGroup:                  // 140
                case ReportIndentifiers.Standard_AAASeriesReport_CallmonitoringProductivitySummaryByPeriod:         // 141
                case ReportIndentifiers.Standard_AAASeriesReport_ExtensionSummary:                                  // 142
                case ReportIndentifiers.Standard_AAASeriesReport_CallDistributionByOutboundExtensionGroupByExtensions: // 143
                case ReportIndentifiers.Standard_AAASeriesReport_CallSummaryByHalfHour:                             // 144
                case ReportIndentifiers.Standard_DBG_BRIRERA_DBG_DailyPerformanceByQueue:                              // 149
                case ReportIndentifiers.Standard_DBG_BRIRERA_DBG_DailyPerformanceByQueueGroup:                         // 150
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_ResponseTime:                                       // 151
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummary:                          // 152
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroup:              // 153
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroupByQueueByPeriodByWrapup: // 154
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByQueueByPeriodByWrapup:   // 155
                case ReportIndentifiers.Standard_SchedulerReconciliation_AgentPerformanceSummary:                   // 156
                case ReportIndentifiers.Standard_SchedulerReconciliation_AgentPerformanceSummaryByAgentGroup:       // 157
                case ReportIndentifiers.Standard_CallDetailReport_TalkTimeVsTotalTimeByState_CallByCall_AgentGroup: // 158
                case ReportIndentifiers.Standard_CallDetailReport_AgentCallDetailReportFromCallByCall:              // 159
                case ReportIndentifiers.Standard_CallDetailReport_TalkTimeVsTotalTimeByState_CallByCall:            // 160
                case ReportIndentifiers.Standard_AAASeriesReport_TalkTimeVsTotalTimeByStateByAgentGroup:            // 161
                case ReportIndentifiers.Standard_ACD_WeeklyPerformanceSummaryByAgentGroup:                          // 162
                case ReportIndentifiers.Standard_AAASeriesReport_AgentOutboundScorecardReportByAgentGroup:          // 163
                case ReportIndentifiers.Standard_AAASeriesReport_OutboundScorecardReportByCallDetailsByAgentGroup:  // 164
                case ReportIndentifiers.Standard_BusinessLine_AbandonedCallAnalysisByQueue:                         // 167
                case ReportIndentifiers.Standard_BusinessLine_AbandonedCallAnalysisByQueueGroupByQueue:             // 170
                case ReportIndentifiers.Standard_BusinessLine_HasRefusedByQueue:                                    // 173
                case ReportIndentifiers.Standard_BusinessLine_IGORAADetailedByQueueGroup:                           // 182
                case ReportIndentifiers.Standard_BusinessLine_ServiceLevelBuildupByQueueGroup:                      // 185
                case ReportIndentifiers.Standard_BusinessLine_CallActivitySummaryByHalfHourByInformation:           // 188
                case ReportIndentifiers.Standard_CallDetailReport_ChattrumSummaryByHourByWrapUp:                    // 191
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallCaptureByAgentGroup:                              // 200
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallDurationByAgentGroup:                             // 201
                case ReportIndentifiers.Standard_BusinessLine_ChattrumSummaryByHourByAgent:                         // 204
                case ReportIndentifiers.Standard_AAASeriesReport_TalkTimeVsTotalTimeByState:                        // 205
                case ReportIndentifiers.Standard_CallDetailReport_AgentSoundDetailByAgentGroupByQueue:              // 206
                case ReportIndentifiers.Standard_ACD_WeeklyPerformanceSummaryByAgent:                               // 207
                case ReportIndentifiers.Standard_CallDetailReport_ReconciliationDetailByAgentGroupByCall:           // 208
                case ReportIndentifiers.Standard_ResponseTimeReport_ResponseTimeOverview_Agent:                     // 209
                case ReportIndentifiers.Standard_SchedulerReconciliation_AgentPerformanceSummaryByAgentGroupByQueue:// 210
                case ReportIndentifiers.Standard_ACD_HTH_OutboundAgentPerformanceSummaryGroup:                      // 211
                case ReportIndentifiers.Standard_BusinessLine_ChattrumSummaryByHourByWrapup:                        // 214
                case ReportIndentifiers.Standard_CallDetailReport_QueueSoundsRTQMonitoring:                         // 217
                case ReportIndentifiers.Standard_BusinessLine_QueueServiceLevelPerformanceSummary:                  // 220
                // These three PerformanceSummary ids are refused here and in
                // ReportSupportsOverMidnight, but both interval methods accept them.
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_AllLayer:                               // 227
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_ByChannelType:                          // 228
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_ByPort:                                 // 229
                    return false;

                // Reached by every id not listed above, whether or not
                // GetReportTypeForReportIdentifier maps it.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Determines if the supplied report id, referred to as "ReportId = x" within the code, supports the plural weekdays parameters.
        /// This is used primarily to determine if reports that can be launched via the dashboards can supply all of the required parameters properly.
        /// </summary>
        /// <param name="eReportID">The report identifier to test</param>
        /// <returns>True if the report supports weekdays.</returns>
        public static bool ReportSupportsWeekDays(ReportIndentifiers eReportID)
        {
            // Only eight ids are refused weekdays; everything else, mapped or not, returns true.
            // Six of the eight are also refused start and end intervals and a period interval. The
            // two forecasting-accuracy Custom_ ids are refused only here among the parameter
            // checks, so they accept intervals but not weekdays.
            switch (eReportID)
            {
                case ReportIndentifiers.Custom_ForeSightsForecastingAccuracy:                                       //  22
                case ReportIndentifiers.Custom_ForeSightsForecastingAccuracyGroup:                                  //  58
                case ReportIndentifiers.Standard_CallDetailReport_QueueDetailReportFromCallByCall:                  //  76
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueGroupAgents:              //  77
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailByDNISByPeriod:                  //  88
                case ReportIndentifiers.Custom_ATSyraViaByDNISGroupDailyPerformanceSummaryByDNISByState:         //  89
                case ReportIndentifiers.Standard_BRIRERA_2_0_PerformanceVariationByAgent:                              // 111
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentDetail:                                        // 116
                    return false;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Determines if the supplied report id, referred to as "ReportId = x" within the code, supports an end interval parameter.
        /// This is used primarily to determine if reports that can be launched via the dashboards can supply all of the required parameters properly.
        /// </summary>
        /// <param name="eReportID">The report identifier to test</param>
        /// <returns>True if the report supports end interval.</returns>
        public static bool ReportSupportsEndInterval(ReportIndentifiers eReportID)
        {
            // The refused list here matches ReportSupportsStartInterval's list id for id, so both
            // methods give the same answer for any id. ReportSupportsOverMidnight needs both to be
            // true. If only one list changed, that method would begin to differ from either alone.
            switch (eReportID)
            {
                case ReportIndentifiers.Standard_AAASeriesReport_AverageTalkTimeByAgent:                            //   5
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallCaptureByAgentGroup:                                  //  17
                case ReportIndentifiers.Standard_CallDetailReport_AgentIdleTimeByStateByQueue:                      //  53
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgent:                                  //  62
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgentByPeriodByQueueGroup:              //  63
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByPeriodByAgentGroupByQueueGroup:         //  64
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByAgentGroup:                             //  65
                case ReportIndentifiers.Standard_BRIRERA_Scorecard_2_0_QueueGroupBreakdownByInbound:                   //  69
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupByAgents:       //  71
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupBySummary:      //  72
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillment:                                         //  74
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgentGroup:                                   //  75
                case ReportIndentifiers.Standard_CallDetailReport_QueueDetailReportFromCallByCall:                  //  76
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueGroupAgents:              //  77
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByEmployee:                               //  78
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailByDNISByPeriod:                  //  88
                case ReportIndentifiers.Custom_ATSyraViaByDNISGroupDailyPerformanceSummaryByDNISByState:         //  89
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgent:                                        //  90
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailSupervisorByAgentGroup:                               //  91
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_EmployeeDetailByEmployee:                           //  96
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeByQueueGroup:                  // 101
                case ReportIndentifiers.Standard_BRIRERA_2_0_PerformanceVariationByAgent:                              // 111
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentDetail:                                        // 116
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueQueueSummary:             // 132
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_ResponseTime:                                       // 151
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummary:                          // 152
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroup:              // 153
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroupByQueueByPeriodByWrapup: // 154
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallCaptureByAgentGroup:                              // 200
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallDurationByAgentGroup:                             // 201
                case ReportIndentifiers.Standard_AAASeriesReport_TalkTimeVsTotalTimeByState:                        // 205
                case ReportIndentifiers.Standard_CallDetailReport_AgentSoundDetailByAgentGroupByQueue:              // 206
                    return false;
                // Any id not listed, including an unmapped one, accepts an end interval.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Determines if the supplied report id, referred to as "ReportId = x" within the code, allows the start and 
        /// end times to go past midnight.  That is, if an 4:30pm to 12:15am time frame is used, that would be considered
        /// over midnight.
        /// </summary>
        /// <param name="eReportID">The report identifier to test</param>
        /// <returns>True if the report allows over midnight or false if it does not.</returns>
        public static bool ReportSupportsOverMidnight(ReportIndentifiers eReportID)
        {
            // A range over midnight is allowed only when the id is not one of the three
            // PerformanceSummary ids listed below and both interval methods accept it. Unlike the
            // other Supports methods, the default here is not a fixed true but depends on those
            // two methods.
            switch (eReportID)
            {
                // These three ids are in neither interval list. Without this explicit case they
                // would reach the default, where both interval checks return true, and would be
                // allowed over midnight.
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_ByPort:                                 // 229
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_ByChannelType:                          // 228
                case ReportIndentifiers.Standard_iQSuite_PerformanceSummary_AllLayer:                               // 227
                    return false;

                default:
                    // The && stops at the first false.
                    // Standard_CallDetailReport_AgentIdleTimeByStateByQueue is refused by
                    // ReportSupportsStartInterval, so the result is false and
                    // ReportSupportsEndInterval is not called. ServiceLevelBuildup is in neither
                    // list, so both calls return true and crossing midnight is allowed.
                    return Utility.ReportSupportsStartInterval(eReportID) && Utility.ReportSupportsEndInterval(eReportID);
            }
        }

        /// <summary>
        /// Determines if the supplied report id, referred to as "ReportId = x" within the code, supports a start interval parameter.
        /// </summary>
        /// <param name="eReportID">The report identifier to test</param>
        /// <returns>True if the report supports start interval.</returns>
        public static bool ReportSupportsStartInterval(ReportIndentifiers eReportID)
        {
            // Each id refused here is also refused a period interval by
            // ReportSupportsPeriodInterval, so a report with no start interval never takes a
            // period interval either. The reverse does not hold.
            // Standard_ACD_AbandonedCallAnalysisByQueue is refused a period interval but is not
            // listed here, so it accepts start and end intervals.
            switch (eReportID)
            {
                case ReportIndentifiers.Standard_AAASeriesReport_AverageTalkTimeByAgent:                            //   5
                case ReportIndentifiers.Standard_BRIRERA_2_0_CallCaptureByAgentGroup:                                  //  17
                case ReportIndentifiers.Standard_CallDetailReport_AgentIdleTimeByStateByQueue:                      //  53
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgent:                                  //  62
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByAgentByPeriodByQueueGroup:              //  63
                case ReportIndentifiers.Standard_BRIRERA_2_0_DailyPerformanceByPeriodByAgentGroupByQueueGroup:         //  64
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByAgentGroup:                             //  65
                case ReportIndentifiers.Standard_BRIRERA_Scorecard_2_0_QueueGroupBreakdownByInbound:                   //  69
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupByAgents:       //  71
                case ReportIndentifiers.Standard_AAASeriesReport_ProductivityPerformanceByQueueGroupBySummary:      //  72
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillment:                                         //  74
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgentGroup:                                   //  75
                case ReportIndentifiers.Standard_CallDetailReport_QueueDetailReportFromCallByCall:                  //  76
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueGroupAgents:              //  77
                case ReportIndentifiers.Standard_BRIRERA_2_0_EmailFulfillmentByEmployee:                               //  78
                case ReportIndentifiers.Standard_AAASeriesReport_CallTransferDetailByDNISByPeriod:                  //  88
                case ReportIndentifiers.Custom_ATSyraViaByDNISGroupDailyPerformanceSummaryByDNISByState:         //  89
                case ReportIndentifiers.Standard_BRIRERA_2_0_LoginCallsByAgent:                                        //  90
                case ReportIndentifiers.Standard_BRIRERA_2_0_MailSupervisorByAgentGroup:                               //  91
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_EmployeeDetailByEmployee:                           //  96
                case ReportIndentifiers.Standard_BRIRERA_2_0_WeeklyPerformanceByEmployeeByQueueGroup:                  // 101
                case ReportIndentifiers.Standard_BRIRERA_2_0_PerformanceVariationByAgent:                              // 111
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_AgentDetail:                                        // 116
                case ReportIndentifiers.Standard_BusinessLine_BusinessHourDashboardByQueueQueueSummary:             // 132
                case ReportIndentifiers.Standard_BRIRERA_WhiteRock_ResponseTime:                                       // 151
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummary:                          // 152
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroup:              // 153
                case ReportIndentifiers.Standard_ACD_AgentInboundVolumePerformanceSummaryByAgentGroupByQueueByPeriodByWrapup: // 154
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallCaptureByAgentGroup:                              // 200
                case ReportIndentifiers.Standard_BRIRERA_2_0_DBG_CallDurationByAgentGroup:                             // 201
                case ReportIndentifiers.Standard_AAASeriesReport_TalkTimeVsTotalTimeByState:                        // 205
                case ReportIndentifiers.Standard_CallDetailReport_AgentSoundDetailByAgentGroupByQueue:              // 206
                    return false;

                // Any id not listed, including one that GetReportTypeForReportIdentifier rejects,
                // accepts a start interval.
                default:
                    return true;
            }
        }

        #endregion Public Static Functions

        #region Public Static Data Access Functions

        /// <summary>
        /// Runs proc_ReportingService_GetNextReportsForDistribution for the given user name and
        /// loads the rows it returns into a new DataTable named Reports. The columns come entirely
        /// from the procedure, so callers depend on its result shape. A result with no rows gives
        /// an empty table, not null. Each call builds and disposes its own connection, command and
        /// adapter, so no connection is shared between calls.
        /// </summary>
        public static System.Data.DataTable GetNextReportsForDistribution(string sConnectionString, string UserName)
        {
            // Create a table that will be returned
            System.Data.DataTable DataTable = new System.Data.DataTable("Reports");

            // Create a SQL connection
            System.Data.SqlClient.SqlConnection SqlConn = new System.Data.SqlClient.SqlConnection(sConnectionString);

            // Create a SQL command that we can use for reading
            System.Data.SqlClient.SqlCommand SQLCmd =
           new System.Data.SqlClient.SqlCommand("proc_ReportingService_GetNextReportsForDistribution", SqlConn);
            // With CommandType.StoredProcedure the command text is taken as a procedure name and
            // parameters are bound by name. The @UserName added below must match the procedure's
            // parameter name.
            SQLCmd.CommandType = System.Data.CommandType.StoredProcedure;

            // Add our parameters
            SQLCmd.Parameters.Add("@UserName", (object)UserName);

            // Create the data adapter
            System.Data.SqlClient.SqlDataAdapter DataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            // Only a select command is set because the adapter here only reads. Fill opens a
            // closed connection itself and closes it again when it finishes, which is why the
            // method never calls Open.
            DataAdapter.SelectCommand = SQLCmd;

            // The finally block runs after the return as well as when Fill throws. The connection,
            // command and adapter are therefore disposed on both paths.
            try
            {
                // Now, fill the data table
                DataAdapter.Fill(DataTable);

                // Now return it
                return DataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Make sure our connection is closed
                if (SqlConn.State != System.Data.ConnectionState.Closed)
                {
                    // Close is called only when the connection is not already closed. Fill
                    // normally closes a connection it opened, so this branch covers a connection
                    // left open, such as one interrupted during Fill.
                    SqlConn.Close();
                }

                // Manual clean up
                SqlConn.Dispose();
                SqlConn = null;
                SQLCmd.Dispose();
                SQLCmd = null;
                DataAdapter.Dispose();
                DataAdapter = null;
            }
        }

        #endregion Public Static Data Access Functions
    }
}

/*
 * Maps a report identifier, with or without a language, to a new instance of the concrete
 * ReportBase subclass that loads, submits and generates that kind of report. Two overloads of
 * GetReportInstance hold switches that pair each identifier with the same class; they differ only
 * in whether the chosen constructor receives a language or uses the parameterless base
 * constructor. Identifiers that are not listed fall to ReportStandard. FlexibleReport and
 * RDLReport are never chosen by identifier and can only be obtained through their own named
 * methods. The class keeps no state, and every call builds a fresh object.
 */
namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    /// <summary>
    /// Every member is static and each call returns a new object, so two calls never share one
    /// report instance.
    /// </summary>
    public class ReportFactory
    {
        /// <summary>
        /// Builds a FlexibleReport through its parameterless constructor; neither GetReportInstance
        /// overload returns this type, so this method and its overload are the only way to get it
        /// here.
        /// </summary>
        public static ReportBase GetFlexibleReportInstance()
        {
            return new FlexibleReport();
        }

        /// <summary>
        /// Same as the parameterless version, but the report is built with the given language.
        /// </summary>
        public static ReportBase GetFlexibleReportInstance(Lookup.Languages eLanguages)
        {
            return new FlexibleReport(eLanguages);
        }

        /// <summary>
        /// Builds an RDLReport through its parameterless constructor; like FlexibleReport, no
        /// identifier in GetReportInstance maps to it.
        /// </summary>
        public static ReportBase GetRDLReportInstance()
        {
            return new RDLReport();
        }

        /// <summary>
        /// Same as the parameterless RDL version, passing the given language to the constructor.
        /// </summary>
        public static ReportBase GetRDLReportInstance(Lookup.Languages eLanguages)
        {
            return new RDLReport(eLanguages);
        }

        /// <summary>
        /// Picks the class by identifier and passes eLanguage to its constructor. Several
        /// identifiers share a class; for example SingleDeviceCallSummary falls through to the same
        /// case as SingleDeviceCallBreakdown and yields ReportNoParams, not ReportSingleDevice. Any
        /// change here should be made in the parameterless overload too, or the two will return
        /// different types for the same identifier.
        /// </summary>
        public static ReportBase GetReportInstance(jaltaRen.Lookup.ReportIndentifiers reportType, jaltaRen.Lookup.Languages eLanguage)
        {
            switch (reportType)
            {
                case Lookup.ReportIndentifiers.NoParamAdditionalDNISBreakdown:
                    return new ReportNoParams(eLanguage);
                case Lookup.ReportIndentifiers.SingleDeviceAgentStateBreakdown:
                    return new ReportSingleDevice(eLanguage);
                case Lookup.ReportIndentifiers.SingleDeviceApplicationBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDate(eLanguage);
                // These two call-level identifiers share one return and get ReportNoParams, so the
                // resulting report carries no device key and generates by identifier alone.
                case Lookup.ReportIndentifiers.SingleDeviceCallBreakdown:
                case Lookup.ReportIndentifiers.SingleDeviceCallSummary:
                    return new ReportNoParams(eLanguage);
                case Lookup.ReportIndentifiers.SingleDeviceExtensionBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDate(eLanguage);
                // The integrated-switch identifiers are split: call breakdown, agent state summary
                // and agent state service get the variant with a second device, while agent state
                // breakdown just below gets the plain GUID device and date range class.
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchCallBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice(eLanguage);
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchAgentStateBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDate(eLanguage);
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchAgentStateSummary:
                    return new ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice(eLanguage);
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchAgentStateService:
                    return new ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice(eLanguage);
                // The identifier and the class it maps to share the same name here.
                case Lookup.ReportIndentifiers.ScheduleMonthlyOverviewDataForDateRange:
                    return new ScheduleMonthlyOverviewDataForDateRange(eLanguage);
                // Each custom identifier from here on maps to its own dedicated class, one to one.
                case Lookup.ReportIndentifiers.CustomBRIRERAAgentGroupData:
                    return new ReportCustomBRIRERAAgentGroupData(eLanguage);
                case Lookup.ReportIndentifiers.CustomBusinessLinePerformanceByQueue:
                    return new ReportCustomBusinessLinePerformanceByQueue(eLanguage);
                case Lookup.ReportIndentifiers.CustomBusinessLinePerformanceByPeriod:
                    return new ReportCustomBusinessLinePerformanceByPeriod(eLanguage);
                case Lookup.ReportIndentifiers.CustomDNISGroupbyAreaCodebyDNIS:
                    return new ReportCustomDNISGroupbyAreaCodebyDNIS(eLanguage);
                case Lookup.ReportIndentifiers.CustomBRIRERAQueueGroupData:
                    return new ReportCustomBRIRERAQueueGroupData(eLanguage);
                case Lookup.ReportIndentifiers.CustomDalnoTroQueueGroupPerformanceByQueue:
                    return new ReportCustomDalnoTroQueueGroupPerformanceByQueue(eLanguage);
                case Lookup.ReportIndentifiers.CustomBenefitAndProvider:
                    return new ReportCustomBenefitAndProvider(eLanguage);
                case Lookup.ReportIndentifiers.CustomBrimeRa4Sight:
                    return new ReportCustomBrimeRa4Sight(eLanguage);
                case Lookup.ReportIndentifiers.CustomTelreVo:
                    return new ReportCustomTelreVo(eLanguage);
                case Lookup.ReportIndentifiers.SingleDeviceApplicationAdvancedActions:
                    return new ReportSingleGUIDDeviceStartEndDate(eLanguage);
                // This identifier gets ReportSingleDeviceStartEndDate, the only case that picks
                // that class rather than one of the GUID device variants.
                case Lookup.ReportIndentifiers.SingleDeviceMediaResourceControllerCM:
                    return new ReportSingleDeviceStartEndDate(eLanguage);
                // The device group identifier gets ReportSingleGUIDDevice, which takes a device
                // but no date range by its name.
                case Lookup.ReportIndentifiers.SingleDeviceGroup:
                    return new ReportSingleGUIDDevice(eLanguage);
                // The IVR agent-state identifiers share ReportSingleDevice with
                // SingleDeviceAgentStateBreakdown.
                case Lookup.ReportIndentifiers.SingleDeviceIVRAgentStateBreakdown:
                case Lookup.ReportIndentifiers.SingleDeviceIVRAgentStateSummary:
                    return new ReportSingleDevice(eLanguage);
                // These schedule identifiers are listed explicitly but return the same class as
                // the default branch.
                case Lookup.ReportIndentifiers.Schedule:
                case Lookup.ReportIndentifiers.ScheduleMonthlyReports:
                case Lookup.ReportIndentifiers.ScheduleMonthlySumReports:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview_Sum:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview_Application:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview_Application_Sum:
                    return new ReportStandard(eLanguage);
                // Any identifier not listed above, including a value added to the enum later,
                // silently becomes ReportStandard, so a new report type that needs its own class
                // must get a case in both overloads.
                default:
                    return new ReportStandard(eLanguage);
            }
        }

        /// <summary>
        /// Mirrors the language overload case by case, but each class is built with its
        /// parameterless constructor, so the language is whatever the base constructor chooses.
        /// </summary>
        public static ReportBase GetReportInstance(jaltaRen.Lookup.ReportIndentifiers reportType)
        {
            switch (reportType)
            {
                case Lookup.ReportIndentifiers.NoParamAdditionalDNISBreakdown:
                    return new ReportNoParams();
                case Lookup.ReportIndentifiers.SingleDeviceAgentStateBreakdown:
                    return new ReportSingleDevice();
                case Lookup.ReportIndentifiers.SingleDeviceApplicationBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDate();
                case Lookup.ReportIndentifiers.SingleDeviceCallBreakdown:
                case Lookup.ReportIndentifiers.SingleDeviceCallSummary:
                    return new ReportNoParams();
                case Lookup.ReportIndentifiers.SingleDeviceExtensionBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDate();
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchCallBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice();
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchAgentStateBreakdown:
                    return new ReportSingleGUIDDeviceStartEndDate();
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchAgentStateSummary:
                    return new ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice();
                case Lookup.ReportIndentifiers.SingleDeviceIntegratedSwitchAgentStateService:
                    return new ReportSingleGUIDDeviceStartEndDateWithSecondIntDevice();
                case Lookup.ReportIndentifiers.ScheduleMonthlyOverviewDataForDateRange:
                    return new ScheduleMonthlyOverviewDataForDateRange();
                case Lookup.ReportIndentifiers.CustomBRIRERAAgentGroupData:
                    return new ReportCustomBRIRERAAgentGroupData();
                case Lookup.ReportIndentifiers.CustomBusinessLinePerformanceByQueue:
                    return new ReportCustomBusinessLinePerformanceByQueue();
                case Lookup.ReportIndentifiers.CustomBusinessLinePerformanceByPeriod:
                    return new ReportCustomBusinessLinePerformanceByPeriod();
                case Lookup.ReportIndentifiers.CustomDNISGroupbyAreaCodebyDNIS:
                    return new ReportCustomDNISGroupbyAreaCodebyDNIS();
                case Lookup.ReportIndentifiers.CustomBRIRERAQueueGroupData:
                    return new ReportCustomBRIRERAQueueGroupData();
                case Lookup.ReportIndentifiers.CustomDalnoTroQueueGroupPerformanceByQueue:
                    return new ReportCustomDalnoTroQueueGroupPerformanceByQueue();
                case Lookup.ReportIndentifiers.CustomBenefitAndProvider:
                    return new ReportCustomBenefitAndProvider();
                case Lookup.ReportIndentifiers.CustomBrimeRa4Sight:
                    return new ReportCustomBrimeRa4Sight();
                case Lookup.ReportIndentifiers.CustomTelreVo:
                    return new ReportCustomTelreVo();
                case Lookup.ReportIndentifiers.SingleDeviceApplicationAdvancedActions:
                    return new ReportSingleGUIDDeviceStartEndDate();
                case Lookup.ReportIndentifiers.SingleDeviceMediaResourceControllerCM:
                    return new ReportSingleDeviceStartEndDate();
                case Lookup.ReportIndentifiers.SingleDeviceGroup:
                    return new ReportSingleGUIDDevice();
                case Lookup.ReportIndentifiers.SingleDeviceIVRAgentStateBreakdown:
                case Lookup.ReportIndentifiers.SingleDeviceIVRAgentStateSummary:
                    return new ReportSingleDevice();
                case Lookup.ReportIndentifiers.Schedule:
                case Lookup.ReportIndentifiers.ScheduleMonthlyReports:
                case Lookup.ReportIndentifiers.ScheduleMonthlySumReports:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview_Sum:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview_Application:
                case Lookup.ReportIndentifiers.ScheduleMonthly_Overview_Application_Sum:
                    return new ReportStandard();
                // As in the other overload, unlisted identifiers fall back to ReportStandard.
                default:
                    return new ReportStandard();
            }
        }
    }
}

using jaltaRen;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// Application types
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// Agent with no groups
        /// </summary>
        Agent = 1,

        /// <summary>
        /// Agent with Group(s)
        /// </summary>
        AgentGroup = 2,

        /// <summary>
        /// Interval with no groups
        /// </summary>
        ForeSight = 3,

        /// <summary>
        /// Interval with groups
        /// </summary>
        ForeSightGroup = 4,

        /// <summary>
        /// DNIS = Dnis with no groups
        /// </summary>
        DNIS = 5,

        /// <summary>
        /// DNIS With Group(s)
        /// </summary>
        DNISGroup = 6,

        /// <summary>
        /// Employee With No Groups
        /// </summary>
        Employee = 7,

        /// <summary>
        /// Employee With Group(s)
        /// </summary>
        EmployeeGroup = 8,

        /// <summary>
        /// Extension With No Groups
        /// </summary>
        Extension = 9,

        /// <summary>
        /// Extension With Group(s)
        /// </summary>
        ExtensionGroup = 10,

        /// <summary>
        /// Queue With No Groups
        /// </summary>
        Queue = 11,

        /// <summary>
        /// Queue With Group(s)
        /// </summary>
        QueueGroup = 12,

        /// <summary>
        /// Team With No Groups
        /// </summary>
        Team = 13,

        /// <summary>
        /// Terunk With No Group(s)
        /// </summary>
        Trunk = 14,

        /// <summary>
        /// Trunk With Group(s)
        /// </summary>
        TrunkGroup = 15,

        /// <summary>
        /// Custom report for businessline in the Queue by Queuesummary
        /// </summary>
        /// <remarks></remarks>
        CustomBusinessLineByQueueSummary = 16,

        /// <summary>
        /// Custom folder for data export
        /// </summary>
        /// <remarks></remarks>
        CustomBrireraAgentGroupDataExport = 17,
        /// <summary>
        /// The value 23 is also used by iQueueSmartChoiceLayer, so the two names compare equal, and
        /// ToString or parsing 23 can give either one.
        /// </summary>
        CustomBrireraQueueGroupDataExport = 23,

        /// <summary>
        /// Custom report
        /// </summary>
        /// <remarks></remarks>
        CustomBusinessLineByPeriod = 18,

        /// <summary>
        /// Custom report
        /// </summary>
        /// <remarks></remarks>
        CustomDNISGroupByAreaCodeByDNIS = 19,

        /// <summary>
        /// Custom report
        /// </summary>
        CustomQueuePerfByPeriodWithWrapUp = 20,

        /// <summary>
        /// Custom report
        /// </summary>
        CustomQueueGroupPerfByPeriodWithWrapUp = 21,

        /// <summary>
        /// Custom report
        /// </summary>
        CustomBenefitAndProvider = 22,

        /// <summary>
        /// iQueue Smart Choice Reporting
        /// </summary>
        iQueueSmartChoiceLayer = 23,
        /// <summary>
        /// Values 24 to 27 continue the iQueueSmartChoice numbering after 23.
        /// </summary>
        iQueueSmartChoiceLayerGroup = 24,
        iQueueSmartChoicePort = 25,
        iQueueSmartChoicePortGroup = 26,
        iQueueSmartChoiceExitCode = 27,

        ///<summary>
        ///Queue Group Pulse Performance (By Queue Summary)
        ///</summary>
        CustomDalnoTroQueueGroupPerformanceByQueue = 28,

        /// <summary>
        /// This value sits apart from the run 1 to 28, so code that assumes contiguous values will
        /// not reach it.
        /// </summary>
        CustomBrimeRaCustom4SightForecast = 509,
        CDR = 1178,
        CDRUnified = 510,
        CDRMT = 511,
    }
}

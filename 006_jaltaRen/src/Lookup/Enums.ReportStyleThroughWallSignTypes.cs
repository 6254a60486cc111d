/*
 * Declares lookup enumerations for report styles, run times, server editions, coverage periods,
 * search modes, security, sort fields, spectrums, states, schedule intervals, time slots, time
 * spans and wallboard signs. Most values come from their position in the declaration, so adding or
 * reordering a member shifts every implicit value after it. Several enums mix an implicit run with
 * explicit numbers that continue it. Where the first member is 1 or higher, zero names no member,
 * yet default(T) and an unset field still read as 0.
 */
using System;

namespace jaltaRen.Lookup
{
    /// <summary>
    /// Values run implicitly from Unknown (0) to AgentEventShift (58) and then jump to
    /// QueueUnavailableTrace at 60, so 59 names no member and a cast of 59 gives an unnamed
    /// ReportStyle. A member added inside the implicit lines moves every later one up: one addition
    /// moves AgentEventShift to 59, and two would make it share 60 with QueueUnavailableTrace.
    /// </summary>
    public enum ReportStyle
    {
        Unknown, Trace, DeviceSummary, IntervalByPeriod, IntervalByCallType, TopPhoneNumberLocation, DeviceTollFraud, DeviceByDevice,
        SortOnly, LifeCycle, CCS, CCS_ScheduledCoverage, CCS_DetailedEmployee, DivisionByEmpGroup, CostDurationOnly, CostOnly, ReasonCodes, ReasonCodeTrace, Forecasting, AdherenceTrace, UsageAndServiceCharge, VoiceClassCodes,
        EmployeePortalShifts, EmployeePortalRequest, EmployeeGroupTrace, NoFilter, EmpGroupByExtnDetailed, DivisionGroupActivitySummary, ExtnGroupByExtn, IQDnisPerfByPeriod, IQDnisGroupDnisReporting, SuperQueueGroupByQueue, RootsCustomCallType, DeviceByMkbDND, ServiceChargeReports,
        AgentPerformanceByAccountCode, AgentGroupPerformanceByAccountCode, AccountCodeAccountingByAccountCode, QueuePerformanceByAccountCode, QueueGroupPerformanceByAccountCode,
        ExtensionPerformanceByAccountCode, ExtensionGroupPerformanceByAccountCode, AgentGroupPerformanceByAccountCodeEmail, AgentGroupPerformanceByAccountCodeFax,
        AgentPerformanceByAccountCodeEmail, AgentPerformanceByAccountCodeFax, QueuePerformanceByAccountCodeEmail, QueueGroupPerformanceByAccountCodeEmail,
        ConditionBranchMatrix, BranchConditionMatrix,ConditionByCondition, AgentEventByType, AgentGroupEventByType, AgentEventPercent, AgentGroupEventPercent,
        EmployeeEventTime, TeamEventPercent, AgentGroupEventByAgent, AgentEventShift,
        QueueUnavailableTrace = 60,
        DivisionActivityReport = 61,
        CcsDetailSchedule = 62,
        CcsCoverageInterval = 63,
        CcsCoverageDaily = 64,
        CcsCoverageTimeline = 65,
        ScheduleVsForecastIntra = 66,
        WFOCallActivity = 67,
        WfoStaffingEmployee = 68,
    }

    [Serializable]
    public enum RunTimes
    {
        EveryDay = 1,
        EveryMonday,
        EveryTuesday,
        EveryWednesday,
        EveryThursday,
        EveryFriday,
        EverySaturday,
        EverySunday,
        StartofMonth,
        EndofMonth,
        EveryWeekDay,
    }

    /// <summary>
    /// Declaration order differs from value order. SQLDMO_SQLExpress is 4 though it is listed
    /// third, so Enum.GetValues, which sorts by value, returns it last, after SQLDMO_Enterprise
    /// (3).
    /// </summary>
    public enum SQLServerEditions
    {
        SQLDMO_Unknown = 0,
        SQLDMO_MSDE2000 = 1,
        SQLDMO_SQLExpress = 4,
        SQLDMO_Standard = 2,
        SQLDMO_Enterprise = 3,
    }

    /// <summary>
    /// Only 2, 4, 5 and 6 are named, so casting 0, 1 or 3 to this type gives an unnamed value.
    /// </summary>
    public enum ScheduleCoveragePeriodInterval
    {
        OneDay = 2,
        OneWeek = 4,
        TwoWeeks = 5,
        Month = 6,
    }

    /// <summary>
    /// Beginning is 0, so an unset SearchType reads as Beginning.
    /// </summary>
    public enum SearchType
    {
        Beginning,
        Anywhere,
        Ending,
        Exact,
    }

    /// <summary>
    /// These are plain codes, not [Flags]. OR-ing Read (1) with ReadWrite (2) gives 3, which is
    /// FullControl, so a bitwise combination yields another member rather than a set. Allow and
    /// AllowOverride take 4 and 5, right after FullControl's implicit 3.
    /// </summary>
    public enum SecurityPermission
    {
        None, Read, ReadWrite, FullControl,
        Allow = 4,
        AllowOverride = 5,
    }

    /// <summary>
    /// The implicit run from None (0) to User (5) meets the explicit Resource = 6. A member
    /// inserted before User would push User to 6, where it would share a value with Resource.
    /// </summary>
    public enum SecurityRoleType
    {
        None,
        EnterpriseAdmin,
        LocalAdmin,
        UserDefined,
        // The system roles quick setup gives new agents and users; they had no member.
        ContactCenterAgent,
        User,
        Resource = 6,
        Monitoring = 7,
        SalesEnablement = 8,
        ZENVAFEN = 9,
    }

    public enum SortableFields
    {
        Unknown, Cost, Count, Duration, Reporting, FullName, CallStartTime, ReasonCount, ReasonType
    }

    /// <summary>
    /// Every value is explicit, from 1 to 13 with no gap, so 0 names no spectrum type.
    /// </summary>
    public enum SpectrumTypes
    {
        Abandon = 1,
        Answer = 2,
        Interflow = 3,
        Talk = 4,
        RingTime = 5,
        // Load presets of a queue's default thresholds (Configuration.Business.QueueSpectrum).
        Light = 6, Normal = 7, Heavy = 8, Cisco = 9,
        // The spectrums QuickSetup gives each new queue.
        AHT = 10, CallsAnswered = 11, CallsOffered = 12, ServiceLevel = 13
    }

    /// <summary>
    /// The implicit run from NotApplicable (0) to Nothing (13) is followed by explicit codes that
    /// fill 14 to 36 with no gap or repeat, so every value from 0 to 36 has exactly one name. Some
    /// names differ only in case or prefix yet hold distinct values, such as Inactive 16 and
    /// INACTIVE 35, or Complete 3 and COMPLETED 29, so a match on names must use the exact
    /// spelling.
    /// </summary>
    public enum States
    {
        NotApplicable, Pending, Processing, Complete, Failed, Deleted, NoData, NotAvailableForNode, SentToClient, DataLimitExceeded, FailedNoEmail, Unknown, Waiting, Nothing,
        // report, print and mail states of the configuration's reports
        READY = 20, Off = 21,
        // other-version states that the site's report pages name (no file gives their numbers)
        Enabled = 14,
        Disabled = 15,
        Inactive = 16,
        MarkedForDelete = 17,
        Activate = 18,
        Deactivate = 19,
        IS_YES = 22,
        IS_NO = 23,
        Submitted_InProcess_Active_LeftinCache = 24,
        OK = 25,
        /// <summary>
        /// This None is 26, not 0. A test against None does not catch an unset value, which reads
        /// as NotApplicable (0).
        /// </summary>
        None = 26,
        Submitted = 27,
        Scheduled = 28,
        COMPLETED = 29,
        IN_PROGRESS = 30,
        CANCELED = 31,
        STATE_DELETED = 32,
        STATE_NONE = 33,
        ACTIVE = 34,
        INACTIVE = 35,
        NotAuthorized = 36,
    }

    public enum SummaryCoverageTypes
    {
        Forecasted, onBreak, Scheduled, nonAcdJob, AcdJob, AtWork, OverUnder, Overtime
    }

    /// <summary>
    /// FifteenMinutes starts at 1 and the implicit members continue from Day's 4: OneWeek is 5,
    /// TwoWeek 6 and OneMonth 7.
    /// </summary>
    public enum SummaryScheduleIntervals
    {
        FifteenMinutes = 1,
        ThirtyMinutes = 2,
        SixtyMinutes = 3,
        Day = 4,
        OneWeek,
        TwoWeek,
        OneMonth
    }

    /// <summary>
    /// Only 1 and 4 are named, and the enum has no [Flags] attribute, so 0 and a combined 5 are
    /// unnamed values.
    /// </summary>
    public enum SupportedZENVAFENWebAuthenticationModes
    {
        AnonymousAuthentication = 1,
        WindowsAuthentication = 4
    }

    public enum SupportedReportTypes
    {
        Standard, FlexibleReport, RDLReport, RenderExtension
    }

    public enum TimeEventTypes
    {
        Break, Job, Shift, TimeOff, Unavailable
    }

    [Serializable]
    public enum TimeIntervals
    {
        _0000_0015,
        _0015_0030,
        _0030_0045,
        _0045_0100,

        _0100_0115,
        _0115_0130,
        _0130_0145,
        _0145_0200,

        _0200_0215,
        _0215_0230,
        _0230_0245,
        _0245_0300,

        _0300_0315,
        _0315_0330,
        _0330_0345,
        _0345_0400,

        _0400_0415,
        _0415_0430,
        _0430_0445,
        _0445_0500,

        _0500_0515,
        _0515_0530,
        _0530_0545,
        _0545_0600,

        _0600_0615,
        _0615_0630,
        _0630_0645,
        _0645_0700,

        _0700_0715,
        _0715_0730,
        _0730_0745,
        _0745_0800,

        _0800_0815,
        _0815_0830,
        _0830_0845,
        _0845_0900,

        _0900_0915,
        _0915_0930,
        _0930_0945,
        _0945_1000,

        _1000_1015,
        _1015_1030,
        _1030_1045,
        _1045_1100,

        _1100_1115,
        _1115_1130,
        _1130_1145,
        _1145_1200,

        _1200_1215,
        _1215_1230,
        _1230_1245,
        _1245_1300,

        _1300_1315,
        _1315_1330,
        _1330_1345,
        _1345_1400,

        _1400_1415,
        _1415_1430,
        _1430_1445,
        _1445_1500,

        _1500_1515,
        _1515_1530,
        _1530_1545,
        _1545_1600,

        _1600_1615,
        _1615_1630,
        _1630_1645,
        _1645_1700,

        _1700_1715,
        _1715_1730,
        _1730_1745,
        _1745_1800,

        _1800_1815,
        _1815_1830,
        _1830_1845,
        _1845_1900,

        _1900_1915,
        _1915_1930,
        _1930_1945,
        _1945_2000,

        _2000_2015,
        _2015_2030,
        _2030_2045,
        _2045_2100,

        _2100_2115,
        _2115_2130,
        _2130_2145,
        _2145_2200,

        _2200_2215,
        _2215_2230,
        _2230_2245,
        _2245_2300,

        _2300_2315,
        _2315_2330,
        _2330_2345,
        /// <summary>
        /// _2345_2400 is the last slot, at 95. The named moments from 96 to 99 lie above every
        /// slot, so any value below 96 is a quarter-hour slot.
        /// </summary>
        _2345_2400,
        MidnightMonday = 96,
        LateNightSunday = 97,
        LateMorningMonday = 98,
        CloseOfBusinessMonday = 99,
    }

    [Serializable]
    public enum TimeSpans
    {
        CurrentDay = 1,
        PreviousDay,
        Previous5DaysExcludingRunDay,
        Previous7DaysExcludingRunDay,
        Previous5DaysIncludingRunDay,
        Previous7DaysIncludingRunDay,
        CurrentMonthToDate,
        PreviousMonth,
        YearToDate,
        FromGivenStartDateToCurrentDate,
        Next5Days,
        Next7Days,
        Next14Days,
        Next21Days,
        NextMonth,
        Next2Months,
        Next3Months,
        Next6Months,
    }

    public enum WallSignTypes
    {
        SpectrumRS232 = 1,
        /// <summary>
        /// SpectrumTCPIP follows implicitly as 2, and 0 names no sign type.
        /// </summary>
        SpectrumTCPIP
    }

    public enum WallSignVariableSourceTypes
    {
        Queue = 2,
        AgentGroup = 3,
        QueueGroup = 5,
    }

    public enum eWALLBOARD_MSGPLAYING_TYPES
    {
        /// <summary>
        /// The explicit unknown 0 means an unset value reads as the UNKNOWN member; the message
        /// kinds follow implicitly from 1 to 6.
        /// </summary>
        eWALLBOARD_MSGPLAYING_TYPE_UNKNOWN = 0,
        eWALLBOARD_MSGPLAYING_DIRECTED_MSG,
        eWALLBOARD_MSGPLAYING_PRIORITY_MSG,
        eWALLBOARD_MSGPLAYING_OUTOFHOURS_MSG,
        eWALLBOARD_MSGPLAYING_INHOURS_MSG,
        eWALLBOARD_MSGPLAYING_VARTRIGGERED_MSG,
        eWALLBOARD_MSGPLAYING_DEFAULT_MSG
    }

    public enum eWALLBOARD_RUNNING_STATE
    {
        /// <summary>
        /// As with the message kinds, 0 is the UNKNOWN member, and the running states follow
        /// implicitly from RESETTING 1 to GETSTATUS 7.
        /// </summary>
        eWALLBOARD_RUNNING_STATE_UNKNOWN = 0,
        eWALLBOARD_RUNNING_STATE_RESETTING,
        eWALLBOARD_RUNNING_STATE_SETCONFIG,
        eWALLBOARD_RUNNING_STATE_INITIALIZING,
        eWALLBOARD_RUNNING_STATE_CONNECTING,
        eWALLBOARD_RUNNING_STATE_RUNNING,
        eWALLBOARD_RUNNING_STATE_QUERYING,
        eWALLBOARD_RUNNING_STATE_GETSTATUS
    }
}

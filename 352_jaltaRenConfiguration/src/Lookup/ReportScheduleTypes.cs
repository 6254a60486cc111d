namespace jaltaRen.Lookup
{
    /// <summary>
    /// The kinds of report schedule that the schedule pages, the BAL and service ReportSchedule classes
    /// name (stored as the schedule's ScheduleType number). None and NotSpecified both mean no kind.
    /// </summary>
    public enum ReportScheduleTypes
    {
        None = 0,
        NotSpecified = None,
        Standard = 1,
        Regular = 2,
        SpecificSchedule = 3,
        Reports = 4,
        Distribution = 5,
        AutoMailer = 6,
        AgentAutoMailer = 7,
        Employee6120AutoMailer = 8,
        A6120 = 9,
        Email = 10,
        Print6120 = 11,
        Monthly = 12,
        Aggregate = 13,
        OnDemand = 14,
        Off = 15,
        Never = 16,
    }
}

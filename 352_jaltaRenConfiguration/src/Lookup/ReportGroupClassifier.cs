namespace jaltaRen.Lookup
{
    /// <summary>
    /// The group of items a report is about (tblLookup_ReportGroupClassifier), by the names the business
    /// objects, services and report pages use. Groups also in the older jaltaRen.BAL.ReportGroupClassifier
    /// keep its numbers (Custom is 9, as the report list reads it); the others are numbered from 100.
    /// </summary>
    public enum ReportGroupClassifier
    {
        AgentRelated = 1,
        DNIS = 3,
        Employee = 4,
        VoiceExtension = 5,
        Queue = 6,
        Team = 7,
        Trunk = 8,
        Custom = 9,
        ANI = 16,
        AccountCode = 17,
        Division = 19,
        AgentRT = 100,
        EmployeeRT = 101,
        ScheduleRT = 102,
        Cisco = 103,
        CustomReports = 104,
        DisaAdmin = 105,
        MediaServer = 106,
        OtotoAdmin = 107,
        QueueListSQ = 108,
        Screener = 109,
        SmartChoiceExitCode = 110,
        SmartChoiceLayer = 111,
        SmartChoicePort = 112,
        UAE = 113
    }
}

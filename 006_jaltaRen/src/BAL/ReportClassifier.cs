/*
 * Numbers the parameter kinds a report can be run against, with most item kinds followed directly
 * by their group kind one code higher.
 */
namespace jaltaRen.BAL
{
    /// <summary>
    /// Define the parameter types a report may have against it.
    /// </summary>
    public enum ReportClassifier
    {
        Agent = 1,
        AgentGroup = 2,
        ForeSight = 3,
        ForeSightGroup = 4,
        DNIS = 5,
        DNISGroup = 6,
        Employee = 7,
        EmployeeGroup = 8,
        Extension = 9,
        ExtensionGroup = 10,
        Queue = 11,
        QueueGroup = 12,
        Team = 13,
        Trunk = 14,
        TrunkGroup = 15,
        Custom = 16,
        /// <summary>
        /// Codes 17 to 21 name no member and 24 is skipped after Administrative, so stored values
        /// must be matched by number, not by position.
        /// </summary>
        Schedule6120 = 22,
        Administrative = 23,
        ANI = 25,
        AccountCode = 26,
        Enterprise = 27,
        Division = 28,
        TrafficRoutePlan = 29,
        TrafficRouteList = 30,
        TrafficRoute = 31,
        TrafficAttendantGroup = 32,
        TrafficAttendantConsole = 33,
        TrafficAttendant = 34,
        TrafficDTMFGroup = 35,
    }
}

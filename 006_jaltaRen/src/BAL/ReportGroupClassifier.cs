/*
 * Numbers the related-item families a report groups by. The codes do not line up with
 * ReportClassifier: Division is 28 there and 19 here, so converting needs a mapping, not a cast.
 */
namespace jaltaRen.BAL
{
    /// <summary>
    /// Define what type of group of items a report should use.
    /// </summary>
    public enum ReportGroupClassifier
    {
        AgentRelated = 1,
        ForeSightRelated = 2,
        DNISRelated = 3,
        EmployeeRelated = 4,
        ExtensionRelated = 5,
        QueueRelated = 6,
        TeamRelated = 7,
        TrunkRelated = 8,
        CustomRelated = 9,
        /// <summary>
        /// Codes 10 to 12 and 15 belong to no member.
        /// </summary>
        Schedule6120Related = 13,
        AdministrativeRelated = 14,
        ANIRelated = 16,
        AccountCodeRelated = 17,
        EnterpriseRelated = 18,
        Division = 19,
        SubscriberDivisionRelated = 20,
        SubscriberEmployeeRelated = 21,
        TrafficRouteRelated = 22,
        TrafficAttendantRelated = 23,
        TrafficDTMFRelated = 24,
    }
}

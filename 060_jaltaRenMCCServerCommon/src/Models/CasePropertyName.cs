/*
 * Lists the field names of a case record. Members up to Type take implicit values 0 to 25, and the
 * remaining members carry explicit values from 26 to 37 that continue the run without a gap.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum CasePropertyName
    {
        Id,
        DateCreated,
        DateModified,
        DateClosed,
        DateStateModified,
        SiteKey,
        State,
        WasReopened,
        Subject,
        LastMediaType,
        LastQueueName,
        LastQueueId,
        LastQueueReporting,
        LastAgentName,
        LastAgentId,
        LastAgentReporting,
        AgentIdToNotify,
        NotificationDateTime,
        Likes,
        Reuses,
        Suggestable,
        LastWarningReason,
        DateLastWarned,
        LastWarnedBy,
        GlobalReplyTemplateId,
        Type,
        /// <summary>
        /// The explicit numbers fix these values. A member inserted before Type would push Type to
        /// 26, so it would share that value with AccountId.
        /// </summary>
        AccountId = 26,
        Actions = 27,
        Case = 28,
        CaseId = 29,
        CaseNumber = 30,
        ContactId = 31,
        ElasticDateIndexed = 32,
        IsOutbound = 33,
        LastModifiedDateTime = 34,
        MessageDate = 35,
        Since = 36,
        Source = 37,
    }
}

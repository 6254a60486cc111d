namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Case index fields; the query parser maps search keywords onto these names, so renaming a
    /// member changes which index field a keyword queries.
    /// </summary>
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
        Type
    }
}

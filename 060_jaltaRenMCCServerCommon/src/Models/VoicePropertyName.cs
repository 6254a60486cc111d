namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Members carry implicit values from zero in declaration order, so inserting or reordering
    /// members shifts the numeric value of every later member.
    /// </summary>
    public enum VoicePropertyName
    {
        Id,
        DateCreated,
        DateModified,
        SiteKey,
        RingAttempts,
        Subject,
        Case,
        Ticket,
        Media,
        DateReceived,
        LongDateReceived,
        From,
        FromName,
        To,
        ToNames,
        Folder,
        HandlingEmployeeId,
        HandlingState,
        LastQueueId,
        LastQueueReporting,
        LastQueueName,
        FailedRouteReason,
        LastAgentId,
        LastAgentReporting,
        LastAgentAction,
        LastAgentActionDate,
        LastEmployeeName,
        DateAnswered,
        DateCompleted,
        CallRecording,
        Temporary,
        Type
    }
}

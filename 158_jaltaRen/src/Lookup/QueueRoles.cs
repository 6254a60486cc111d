namespace jaltaRen.Lookup
{
    /// <summary>
    /// A queue's roles, one per medium; each has its own attributes procedure (Configuration.Data.Queue.getQueueRole).
    /// Mitai, Exchange and Chat are the business layer's names of the voice, email and chat roles.
    /// </summary>
    public enum QueueRoles
    {
        VIEWGLO_VOICE,
        VIEWGLO_CHAT,
        VIEWGLO_EMAIL,
        VIEWGLO_FAX,
    }

    /// <summary>
    /// The schedules a queue refers to (Configuration.Business.Queue.getQueueSchedule).
    /// </summary>
    public enum QueueScheduletypes
    {
        BusinessHoursForCaseUpdate
    }
}

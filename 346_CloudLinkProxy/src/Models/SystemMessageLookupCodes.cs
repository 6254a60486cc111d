namespace CloudLinkProxy.Models
{
    /// <summary>
    /// Codes that look up system message text. Each carries the "dralelio-" prefix, and the values must
    /// match the lookup table exactly.
    /// </summary>
    public static class SystemMessageLookupCodes
    {
        public const string SessionComplete = "dralelio-session-complete";
        public const string SessionTimeout = "dralelio-session-timeout";
        public const string ParticipantAdd = "dralelio-participant-added";
        public const string ParticipantDelete = "dralelio-participant-removed";
        public const string SystemUnavailable = "dralelio-system-unavailable";
    }
}

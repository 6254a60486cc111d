namespace jaltaRen.Server.Messaging.Media
{
    /// <summary>
    /// Zero means Unknown, so a value that was never set reads as Unknown.
    /// </summary>
    public enum MediaTerminationReason
    {
        Unknown = 0,
        TerminatedLocally,
        Abandoned,
        Junk,
        NoReply,
        Aborted = 5, // the media's workflow was aborted (192 WorkflowProvider)
        Normal = 6
    }
}

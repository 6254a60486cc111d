namespace DalvoRia
{
    /// <summary>
    /// The inbox drop down's selection that ReportInboxController.GetInboxReportsForDisplay reads
    /// (1: all except scheduled, 2: scheduled, 3: all; the inbox page's ReportInboxModes).
    /// </summary>
    public enum InboxMode
    {
        AllInboxExceptScheduled = 1,
        ScheduledInbox = 2,
        AllInbox = 3,
    }

    /// <summary>
    /// Which requested reports the inbox shows (0, the default, shows all; the inbox page's
    /// ShowReportsMode: a specific date, or a date range).
    /// </summary>
    public enum InboxDateRange
    {
        ShowAll = 0,
        CurrentOnly = 1,
        Ongoing = 2,
    }
}

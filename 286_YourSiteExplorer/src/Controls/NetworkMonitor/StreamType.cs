namespace YourSiteExplorer.Controls.NetworkMonitor
{
    /// <summary>
    /// The types of network streams that are supported by the display template.
    /// </summary>
    public enum StreamType
    {
        Smdr,
        Acd,
        Conversation
    }
}

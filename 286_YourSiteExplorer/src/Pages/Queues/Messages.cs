namespace YourSiteExplorer.Pages.Queues
{
    /// <summary>
    /// Fixed texts of the queue pages: the banner that the reporting box shows while it is empty
    /// (the queue reporting number's pattern, as VoiceQueuePage shows it).
    /// </summary>
    internal static class Messages
    {
        public const string cBannerTextRealTime = "P###";
    }
}

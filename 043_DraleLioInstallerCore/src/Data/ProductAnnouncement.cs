namespace DraleLio.Installer.Core.Data
{
    /// <summary>
    /// One announcement the ProductAnnouncement page lists: Message is shown, Link is opened when
    /// it is clicked, Id names the feed item.
    /// </summary>
    public class ProductAnnouncement
    {
        public string Id { get; set; }
        public string Message { get; set; }
        public string Link { get; set; }
    }
}

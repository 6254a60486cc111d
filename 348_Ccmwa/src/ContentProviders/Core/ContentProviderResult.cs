namespace Ccmwa.ContentProviders.Core
{
    /// <summary>
    /// What a content provider makes of a link: the HTML to show in its place and its title.
    /// </summary>
    public class ContentProviderResult
    {
        public string Content { get; set; }
        public string Title { get; set; }
    }
}

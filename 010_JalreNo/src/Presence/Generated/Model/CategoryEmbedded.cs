namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// The sources of a Category page.
    /// </summary>
    public class CategoryEmbedded
    {
        public System.Collections.Generic.List<Source> Items { get; set; }
    }
}

namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// A presentity's category with a page of its sources, as CloudlinkPresenceWrapper.GetSources pages through them.
    /// </summary>
    public class Category
    {
        public CategoryEmbedded Embedded { get; set; }

        public PresenceCollectionLinks Links { get; set; }

        public int? Count { get; set; }
    }
}

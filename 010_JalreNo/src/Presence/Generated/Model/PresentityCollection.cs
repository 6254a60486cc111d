namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// A page of presentities, as the proxy's CloudlinkPresenceWrapper pages through them.
    /// </summary>
    public class PresentityCollection
    {
        public PresentityCollectionEmbedded Embedded { get; set; }

        public PresenceCollectionLinks Links { get; set; }

        public int? Count { get; set; }
    }
}

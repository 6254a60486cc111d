namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// The presentities of a PresentityCollection page.
    /// </summary>
    public class PresentityCollectionEmbedded
    {
        public System.Collections.Generic.List<Presentity> Items { get; set; }
    }
}

namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// The body that creates a presence source in a category.
    /// </summary>
    public class SourcePostRequest
    {
        public string SourceId { get; set; }

        public SourcePostRequestPresence Presence { get; set; }
    }
}

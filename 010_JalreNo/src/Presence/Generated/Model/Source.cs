namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// CloudLink presence model, written from its callers: only the members they use.
    /// </summary>
    public class Source
    {
        public string PrincipalId { get; set; }

        public string SourceId { get; set; }

        public SourcePostRequestPresence Presence { get; set; }
    }
}

namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// CloudLink presence model, written from its callers: only the members they use.
    /// </summary>
    public class PresentityPresences
    {
        public SourcePostRequestPresence Principal { get; set; }
    }
}

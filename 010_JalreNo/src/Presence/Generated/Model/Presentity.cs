namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// CloudLink presence model, written from its callers: only the members they use.
    /// </summary>
    public class Presentity
    {
        public string PrincipalId { get; set; }

        public PresentityPresences Presences { get; set; }
    }
}

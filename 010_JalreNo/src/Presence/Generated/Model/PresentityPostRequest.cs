namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// The body that creates a presentity.
    /// </summary>
    public class PresentityPostRequest
    {
        public string PrincipalId { get; set; }

        public PresentityTypes? Type { get; set; }
    }
}

namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// The body that updates a presentity's extended data.
    /// </summary>
    public class PresentityPutRequest
    {
        public object Extended { get; set; }
    }
}

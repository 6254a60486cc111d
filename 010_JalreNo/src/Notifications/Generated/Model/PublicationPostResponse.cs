namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// CloudLink notifications model, written from its callers: only the members they use.
    /// </summary>
    public class PublicationPostResponse
    {
        public string PublicationId { get; set; }
    }
}

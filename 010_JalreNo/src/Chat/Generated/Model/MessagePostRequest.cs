namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class MessagePostRequest
    {
        public string Body { get; set; }

        public string ContentType { get; set; }

        public string FallbackText { get; set; }
    }
}

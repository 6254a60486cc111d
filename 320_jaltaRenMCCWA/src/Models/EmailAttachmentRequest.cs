namespace jaltaRen.MCCWA.Models
{
    /// <summary>
    /// One attachment of a draft, as the attachment API's single-attachment routes name it in the request body.
    /// </summary>
    public class EmailAttachmentRequest
    {
        public string ConversationId { get; set; }

        public string FileName { get; set; }
    }
}

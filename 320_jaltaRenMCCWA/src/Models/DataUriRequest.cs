namespace jaltaRen.MCCWA.Models
{
    /// <summary>
    /// An image pasted into a draft, as the attachment API's data-URI routes take it: the draft and the markup that
    /// carries the image (a data: URI, or img tags whose images are copied into the draft).
    /// </summary>
    public class DataUriRequest
    {
        public string ConversationID { get; set; }

        public string DataURI { get; set; }
    }
}

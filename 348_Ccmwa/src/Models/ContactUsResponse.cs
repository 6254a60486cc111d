namespace Ccmwa.Models
{
    /// <summary>
    /// What the contact-us and callback APIs answer: "true"/"false" for MessageSent, and a message
    /// for the visitor.
    /// </summary>
    public class ContactUsResponse
    {
        public string MessageSent { get; set; }
        public string Message { get; set; }
    }
}

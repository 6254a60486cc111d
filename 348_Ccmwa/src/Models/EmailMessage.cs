namespace Ccmwa.Models
{
    /// <summary>
    /// A contact-us email as posted to api/email: sender address and name, recipient, subject and
    /// HTML body.
    /// </summary>
    public class EmailMessage
    {
        public string From { get; set; }
        public string Name { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string MessageBody { get; set; }
    }
}

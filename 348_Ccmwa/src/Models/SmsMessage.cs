namespace Ccmwa.Models
{
    /// <summary>
    /// An SMS posted to api/v1/sms/send and handed on to the SMS gateway's api/messages.
    /// </summary>
    public class SmsMessage
    {
        public string MessageBody { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public bool Outgoing { get; set; }
    }
}

// Sms.Common client, written from its callers in 371 (the SMS traffic and stress runs): the first
// commit does not hold the Sms.Common library.
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Sms.Common.Models;

namespace Sms.Common.Client
{
    /// <summary>
    /// Hands messages to the SMS gateway's api/messages, at the address the gateway listens on
    /// (its SmsGateway_URL and SmsGateway_ListeningPort settings).
    /// </summary>
    public class SmsServiceClient
    {
        private readonly HttpClient mClient;

        public SmsServiceClient()
        {
            mClient = new HttpClient
            {
                BaseAddress = new Uri(string.Format("{0}:{1}",
                    Sms.Gateway.Properties.Settings.Default.SmsGateway_URL,
                    Sms.Gateway.Properties.Settings.Default.SmsGateway_ListeningPort))
            };
        }

        /// <summary>
        /// Posts the message as the gateway stores it; blocks until the gateway answers and throws
        /// when it refuses.
        /// </summary>
        public void PostSmsMessage(MessageEntity message)
        {
            var content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
            mClient.PostAsync("api/messages", content).Result.EnsureSuccessStatusCode();
        }
    }
}

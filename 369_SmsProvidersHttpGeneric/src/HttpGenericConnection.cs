/*
 * Forwards outbound SMS messages as JSON to a configured HTTP webhook, and registers itself as an
 * SMS connection named HttpGeneric. LoadConfig reads the webhook URL, HTTP method and identifying
 * number from the connection's property list into fields, filling defaults for the method and
 * number. Send reads those fields later, so LoadConfig must run before Send for a webhook to be
 * called. Connect and Disconnect only log, and each send creates its own HttpClient.
 */
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Logging;
using Sms.Common;
using Sms.Common.Attributes;
using Sms.Common.Models;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Sms.Providers.HttpGeneric
{
    [SmsConnection("HttpGeneric", false)]
    public class HttpGenericConnection : SmsConnection
    {
        /// <summary>
        /// These keys are used to look up values in PropertyList and are also returned by
        /// GetConfigurableProperties as the configurable names.
        /// </summary>
        private const string WebHookUrl = "WebhookUrl";
        private const string Method = "HttpMethod";
        private const string Number = "PhoneNumber";

        /// <summary>
        /// These defaults hold until LoadConfig runs; while the URL is empty, SendAsync returns
        /// false without making a request.
        /// </summary>
        private string mWebHookUrl = "";
        private string mHttpMethod = "POST";
        private string mNumber = "";

        public HttpGenericConnection()
        {
            Logger.Log(Level.Debug, $"HttpGenericConnection creating");
        }

        public override void LoadConfig(ConnectionEntity connectionEntity)
        {
            base.LoadConfig(connectionEntity);
            mWebHookUrl = GetConfigValue(connectionEntity.PropertyList, WebHookUrl);
            if (String.IsNullOrEmpty(mWebHookUrl) || !mWebHookUrl.StartsWith("http"))
            {    
                Logger.Log(this, Level.Warning, "WebhookUrl malformed. Must be a url starting with http or https. {0}", mWebHookUrl);
            }

            // Any non-empty value is kept here, but SendAsync treats only "PUT" (any case) as PUT;
            // "put" becomes PUT, while "GET" is sent as POST.
            mHttpMethod = GetConfigValue(connectionEntity.PropertyList, Method);
            if (String.IsNullOrEmpty(mHttpMethod))
            {
                mHttpMethod = "POST";
            }

            mNumber = GetConfigValue(connectionEntity.PropertyList, Number);
            if (String.IsNullOrEmpty(mNumber)) 
            {
                mNumber = "+11111111111";
            }

            Logger.Log(this, Level.Debug, "HttpGeneric: Successfully configured WebHookUrl [{0}] HttpMethod [{1}] Number [{2}].", 
                mWebHookUrl, mHttpMethod, mNumber
                );
        }

        /// <summary>
        /// Get and Set Agent provider configuration.
        /// </summary>
        /// <returns>collection of string key and description</returns>
        public override ICollection<Tuple<string, string>> GetConfigurableProperties()
        {
            return new List<Tuple<string, string>>()
            {
                new Tuple<string, string>(WebHookUrl, "WebhookUrl: http or https address to callback URL for outbound messages from agents."),
                new Tuple<string, string>(Method, "HttpMethod: POST or PUT valid values for WebhookUrl"),
                new Tuple<string, string>(Number, "To: Enter a NUMBER to identify this provider.")
            };
        }

        public override void Connect()
        {
            Logger.Log(Level.Debug, $"HttpGenericConnection Connect. No Op");
        }

        public override void Disconnect()
        {
            Logger.Log(Level.Debug, $"HttpGenericConnection Disconnect. No Op");
        }

        public override bool Send(MessageEntity message)
        {
            // Blocks the caller until the asynchronous send finishes, and returns its result.
            return SendAsync(message).Result;
        }

        private async Task<bool> SendAsync(MessageEntity message)
        {
            Logger.Log(Level.Debug, "HttpGenericConnection: SendAsync from:{0} to:{1} outgoing:{2}", message.From, message.To, message.Outgoing);
            if (!String.IsNullOrEmpty(mWebHookUrl))
            {
                var url = mWebHookUrl;
                // This changes the caller's message object before it is serialized, so the caller
                // also sees Outgoing set to true.
                message.Outgoing = true; // Ensure the webhook is aware this is outgoing
                var jsonMsg = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");

                bool isPut = mHttpMethod != null && mHttpMethod.ToUpper() == "PUT";
                var httpRequestMessage = !isPut ? new HttpRequestMessage(HttpMethod.Post, url) { Content = jsonMsg } : new HttpRequestMessage(HttpMethod.Put, url) { Content = jsonMsg };

                HttpResponseMessage httpResponseMessage = null;
                using (var httpClient = new HttpClient())
                {
                    httpResponseMessage = await httpClient.SendAsync(httpRequestMessage);
                }
                // Only exactly 200 counts as success, so a 201 or 204 reply returns false; an
                // exception from the request is not caught in this method.
                return httpResponseMessage.StatusCode == HttpStatusCode.OK;
            }

            // Reached only when the webhook URL is null or empty.
            Logger.Log(Level.Warning, $"HttpGenericConnection: No webhook URL. Cannot send outgoing");
            return false;
        }

    }
}

/*
 * Wraps an HttpClient fixed to one base address. GetStatusCode sends a GET to that address itself
 * and blocks on the result, returning error statuses as codes, while transport failures surface
 * wrapped in an AggregateException.
 */
using System;
using System.Net;
using System.Net.Http;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public class HttpClientWrapper : IHttpClientWrapper
    {
        private string uri;

        internal HttpClientWrapper(string baseUri)
        {
            uri = baseUri;
            Client = new HttpClient();
            Client.BaseAddress = new Uri(uri);
        }

        public HttpClient Client
        {
            get;
            set;
        }

        public HttpStatusCode GetStatusCode()
        {
            return Client.GetAsync("").Result.StatusCode;
        }
    }
}

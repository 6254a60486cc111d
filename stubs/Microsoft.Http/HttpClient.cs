// Stand-in for the WCF REST Starter Kit's Microsoft.Http client (HttpClient, HttpResponseMessage,
// HttpContent and the XElement reader): requests are sent by System.Net.Http with the transport
// settings' credentials, relative to the client's base address.
using System;
using System.IO;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.Http
{
    public class HttpWebRequestTransportSettings
    {
        public ICredentials Credentials { get; set; }
    }

    public class HttpStageProcessingException : Exception
    {
        public HttpStageProcessingException(string message) : base(message) { }
    }

    public class HttpContent
    {
        readonly System.Net.Http.HttpContent content;
        byte[] buffer;

        internal HttpContent(System.Net.Http.HttpContent content) { this.content = content; }

        public void LoadIntoBuffer()
        {
            if (buffer == null) buffer = content == null ? new byte[0] : content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
        }

        public byte[] ReadAsByteArray() { LoadIntoBuffer(); return buffer; }

        public Stream ReadAsStream() { return new MemoryStream(ReadAsByteArray(), false); }

        public string ReadAsString()
        {
            using (var reader = new StreamReader(ReadAsStream())) return reader.ReadToEnd();
        }
    }

    public static class XElementContentExtensions
    {
        public static XElement ReadAsXElement(this HttpContent content)
        {
            using (Stream s = content.ReadAsStream()) return XElement.Load(s);
        }
    }

    public class HttpResponseMessage : IDisposable
    {
        readonly System.Net.Http.HttpResponseMessage response;

        internal HttpResponseMessage(System.Net.Http.HttpResponseMessage response)
        {
            this.response = response;
            Content = new HttpContent(response.Content);
        }

        public HttpStatusCode StatusCode { get { return response.StatusCode; } }
        public HttpContent Content { get; private set; }

        public HttpResponseMessage EnsureStatusIsSuccessful()
        {
            if (!response.IsSuccessStatusCode)
                throw new HttpStageProcessingException(string.Format("{0} ({1}) is not one of the following: OK (200), Created (201), Accepted (202), NonAuthoritativeInformation (203), NoContent (204), ResetContent (205), PartialContent (206).",
                    response.StatusCode, (int)response.StatusCode));
            return this;
        }

        public void Dispose() { response.Dispose(); }
    }

    public class HttpClient : IDisposable
    {
        readonly Uri baseAddress;

        public HttpClient() : this((Uri)null) { }

        public HttpClient(string baseAddress) : this(string.IsNullOrEmpty(baseAddress) ? null : new Uri(baseAddress)) { }

        public HttpClient(Uri baseAddress)
        {
            this.baseAddress = baseAddress;
            TransportSettings = new HttpWebRequestTransportSettings();
        }

        public HttpWebRequestTransportSettings TransportSettings { get; private set; }

        public HttpResponseMessage Get(string uri)
        {
            Uri target = baseAddress == null ? new Uri(uri) : new Uri(baseAddress, uri);
            var handler = new System.Net.Http.HttpClientHandler { Credentials = TransportSettings.Credentials };
            using (var client = new System.Net.Http.HttpClient(handler))
                return new HttpResponseMessage(client.GetAsync(target).GetAwaiter().GetResult());
        }

        public void Dispose() { }
    }
}

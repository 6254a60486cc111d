// Stand-in for HttpMachine (HttpCombinedParser, HttpParserDelegate, HttpRequestResponse): parses
// one HTTP/1.x request or response from bytes: the start line, the headers and a body of
// Content-Length bytes. Execute returns the bytes consumed, 0 when the message is incomplete or
// malformed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using IHttpMachine.Model;

namespace IHttpMachine.Model
{
    public enum MessageType { Request, Response }

    public class HttpRequestResponse
    {
        public HttpRequestResponse()
        {
            Headers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            Body = new byte[0];
        }

        public MessageType MessageType { get; set; }
        public string Method { get; set; }
        public string RequestUri { get; set; }
        public string Path { get; set; }
        public string QueryString { get; set; }
        public string Fragment { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int StatusCode { get; set; }
        public string ResponseReason { get; set; }
        public IDictionary<string, List<string>> Headers { get; private set; }
        public byte[] Body { get; set; }
    }
}

namespace IHttpMachine
{
    public interface IHttpParserCombinedDelegate : IDisposable
    {
        void OnMessageParsed(HttpRequestResponse message);
        HttpRequestResponse HttpRequestResponse { get; }
    }
}

namespace HttpMachine
{
    using IHttpMachine;

    public class HttpParserDelegate : IHttpParserCombinedDelegate
    {
        public HttpRequestResponse HttpRequestResponse { get; private set; }

        public virtual void OnMessageParsed(HttpRequestResponse message) { HttpRequestResponse = message; }

        public void Dispose() { }
    }

    public class HttpCombinedParser : IDisposable
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        readonly IHttpParserCombinedDelegate handler;

        public HttpCombinedParser(IHttpParserCombinedDelegate handler) { this.handler = handler; }

        public int Execute(byte[] data) { return data == null ? 0 : Execute(new ArraySegment<byte>(data)); }

        public int Execute(ArraySegment<byte> data)
        {
            string text = Latin1.GetString(data.Array, data.Offset, data.Count);
            int headEnd = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (headEnd < 0) return 0;
            string[] lines = text.Substring(0, headEnd).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] start = lines[0].Split(new[] { ' ' }, 3);
            if (start.Length < 2) return 0;
            var message = new HttpRequestResponse();
            string version;
            if (start[0].StartsWith("HTTP/", StringComparison.Ordinal))
            {
                int status;
                if (!int.TryParse(start[1], NumberStyles.None, CultureInfo.InvariantCulture, out status)) return 0;
                message.MessageType = MessageType.Response;
                message.StatusCode = status;
                message.ResponseReason = start.Length > 2 ? start[2] : string.Empty;
                version = start[0];
            }
            else
            {
                if (start.Length < 3 || !start[2].StartsWith("HTTP/", StringComparison.Ordinal)) return 0;
                message.MessageType = MessageType.Request;
                message.Method = start[0];
                message.RequestUri = start[1];
                string uri = start[1];
                int hash = uri.IndexOf('#');
                if (hash >= 0) { message.Fragment = uri.Substring(hash + 1); uri = uri.Substring(0, hash); }
                int q = uri.IndexOf('?');
                message.Path = q < 0 ? uri : uri.Substring(0, q);
                message.QueryString = q < 0 ? string.Empty : uri.Substring(q + 1);
                version = start[2];
            }
            string[] v = version.Substring(5).Split('.');
            message.MajorVersion = int.Parse(v[0], CultureInfo.InvariantCulture);
            message.MinorVersion = v.Length > 1 ? int.Parse(v[1], CultureInfo.InvariantCulture) : 0;
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon <= 0) return 0;
                string name = lines[i].Substring(0, colon).Trim();
                List<string> values;
                if (!message.Headers.TryGetValue(name, out values)) message.Headers[name] = values = new List<string>();
                values.Add(lines[i].Substring(colon + 1).Trim());
            }
            int bodyStart = headEnd + 4, length = 0;
            List<string> contentLength;
            if (message.Headers.TryGetValue("Content-Length", out contentLength)
                && !int.TryParse(contentLength[0], NumberStyles.None, CultureInfo.InvariantCulture, out length)) return 0;
            if (data.Count - bodyStart < length) return 0;
            message.Body = new byte[length];
            Array.Copy(data.Array, data.Offset + bodyStart, message.Body, 0, length);
            handler.OnMessageParsed(message);
            return bodyStart + length;
        }

        public void Dispose() { }
    }
}

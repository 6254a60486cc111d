// Plain stand-in for the Salesforce partner SOAP API (the org that 368's browser connector asks
// through its MelvefenService binding). It answers only getServerTimestamp, with this machine's
// clock, at http://127.0.0.1:<port>/services/Soap/u/<version>: no session store (every session id
// is taken), no other call (any other operation gets a SOAP Client fault). The connector's frame
// origin (`sfdcFrameOrigin=http://127.0.0.1:<port>`) points its binding here.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace SalesforcePartnerApi
{
    internal static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Partner = "urn:partner.soap.sforce.com";

        // SalesforcePartnerApi.exe [port]   (default 11001; Ctrl+C stops it)
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 11001;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/services/Soap/");
            listener.Start();
            Console.WriteLine("Partner API stand-in: http://127.0.0.1:{0}/services/Soap/u/23.0 (getServerTimestamp only)", port);
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                    context.Response.Abort();
                }
            }
            return 0;
        }

        private static void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            XElement call = null;
            try
            {
                call = XDocument.Parse(body).Root?.Element(Soap + "Body")?.Elements().FirstOrDefault();
            }
            catch (System.Xml.XmlException)
            {
            }

            XElement answer;
            if (call != null && call.Name == Partner + "getServerTimestamp")
            {
                answer = new XElement(Partner + "getServerTimestampResponse",
                   new XElement(Partner + "result",
                      new XElement(Partner + "timestamp", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"))));
                context.Response.StatusCode = 200;
            }
            else
            {
                answer = new XElement(Soap + "Fault",
                   new XElement("faultcode", "soapenv:Client"),
                   new XElement("faultstring", "Only getServerTimestamp is served here, not " + (call?.Name.LocalName ?? "this request")));
                context.Response.StatusCode = 500;
            }
            Console.WriteLine("{0} {1} -> {2}", DateTime.Now.ToString("HH:mm:ss"), call?.Name.LocalName ?? "(no call)", context.Response.StatusCode);

            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", Soap.NamespaceName), new XElement(Soap + "Body", answer));
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}

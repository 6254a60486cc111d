using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BrowserConnector.ConnectionListener;
using Xunit;

namespace jaltaRen.Tests.BrowserConnector
{
    // The browser connector's listener (368 BrowserHttpListener) on 127.0.0.1 at its default address
    // (port 11000, 10 s exit wait). A request counts only from this machine with a session id that
    // the org's SOAP API accepts; the org here is a small SOAP endpoint of the tests.
    public class BrowserHttpListenerTests : IDisposable
    {
        private const string Adapter = "http://127.0.0.1:11000";
        private readonly BrowserHttpListener mListener;

        public BrowserHttpListenerTests()
        {
            mListener = new BrowserHttpListener();
            mListener.Start();
        }

        public void Dispose()
        {
            mListener.Dispose();
        }

        private static HttpWebResponse Get(string url, int timeoutMs = 10000)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = timeoutMs;
            request.KeepAlive = false;
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return (HttpWebResponse)ex.Response;
            }
        }

        private static string Body(HttpWebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        // The org's API: answers getServerTimestamp for the one session it knows, and a fault
        // INVALID_SESSION_ID for any other; counts the calls.
        private sealed class FakeOrg : IDisposable
        {
            private readonly HttpListener mHttp = new HttpListener();
            public int Calls;
            public readonly string Origin;

            public FakeOrg(int port, string validSession)
            {
                Origin = "http://127.0.0.1:" + port;
                mHttp.Prefixes.Add(Origin + "/");
                mHttp.Start();
                Task.Run(() =>
                {
                    while (mHttp.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = mHttp.GetContext(); } catch { return; }
                        Interlocked.Increment(ref Calls);
                        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        bool valid = body.Contains("<sessionId>" + validSession + "</sessionId>");
                        string reply = valid
                            ? "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body><getServerTimestampResponse xmlns=\"urn:partner.soap.sforce.com\"><result><timestamp>2027-01-02T03:04:05.000Z</timestamp></result></getServerTimestampResponse></soapenv:Body></soapenv:Envelope>"
                            : "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:sf=\"urn:fault.partner.soap.sforce.com\"><soapenv:Body><soapenv:Fault><faultcode>sf:INVALID_SESSION_ID</faultcode><faultstring>INVALID_SESSION_ID: Invalid Session ID found in SessionHeader</faultstring></soapenv:Fault></soapenv:Body></soapenv:Envelope>";
                        byte[] bytes = Encoding.UTF8.GetBytes(reply);
                        context.Response.StatusCode = valid ? 200 : 500;
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });
            }

            public void Dispose()
            {
                mHttp.Stop();
                mHttp.Close();
            }
        }

        [Fact]
        public void ARequestWithASessionTheOrgAcceptsIsServedAndTheSessionIsKept()
        {
            using (var org = new FakeOrg(47312, "00Dsession"))
            {
                string origin = Uri.EscapeDataString(org.Origin);

                var first = Get(Adapter + "/?sfdcFrameOrigin=" + origin + "&sid=00Dsession");
                Assert.Equal(HttpStatusCode.OK, first.StatusCode);
                Body(first);

                // Not yet connected to the adapter: the page is told to fetch the call center
                // settings first. The session was checked once and is not checked again.
                string xml = Body(Get(Adapter + "/?getXML=1&sid=00Dsession"));
                Assert.Equal("getCallCenterSettings", xml);
                Assert.Equal(1, org.Calls);
            }
        }

        [Fact]
        public void PastTheSessionCheckGetCallCenterSettingsConnectsTheAdapterAndIsAnswered()
        {
            using (var org = new FakeOrg(47316, "00Dsession"))
            {
                // The origin comes with the first request, as the page (or the README's
                // /diagnostic) sends it; then a command with the session goes through the check.
                Body(Get(Adapter + "/diagnostic?sfdcFrameOrigin=" + Uri.EscapeDataString(org.Origin)));

                var settings = Get(Adapter + "/getCallCenterSettings?sid=00Dsession&reqGeneralInfo=1");
                Assert.Equal(HttpStatusCode.OK, settings.StatusCode);
                Assert.Equal(string.Empty, Body(settings));
                Assert.Equal(1, org.Calls);

                // Connected now: the page's XML comes from the adapter (if one is linked), no
                // longer the request to fetch the settings first.
                Assert.NotEqual("getCallCenterSettings", Body(Get(Adapter + "/?getXML=1&sid=00Dsession")));
            }
        }

        [Fact]
        public void TheFirstSalesforceSessionStartsTheAdapterSessionAndOnlyThatOneAsksForSettings()
        {
            using (var org = new FakeOrg(47315, "00Dsession"))
            {
                string origin = Uri.EscapeDataString(org.Origin);
                Body(Get(Adapter + "/?sfdcFrameOrigin=" + origin + "&sid=00Dsession"));

                Assert.Equal("getCallCenterSettings", Body(Get(Adapter + "/?sessionId=00Dsession&instance=" + origin + "&sid=00Dsession")));
                // The same session again, or a renewed one, only updates the adapter.
                Assert.Equal(string.Empty, Body(Get(Adapter + "/?sessionId=00Dsession&instance=" + origin + "&sid=00Dsession")));
                Assert.Equal(string.Empty, Body(Get(Adapter + "/?sessionId=00Drenewed&instance=" + origin + "&sid=00Dsession")));
            }
        }

        [Fact]
        public void RequestsWithoutASessionOrWithOneTheOrgRefusesAreBadRequests()
        {
            using (var org = new FakeOrg(47313, "00Dsession"))
            {
                var noSid = Get(Adapter + "/?getXML=1");
                Assert.Equal(HttpStatusCode.BadRequest, noSid.StatusCode);
                Body(noSid);

                string origin = Uri.EscapeDataString(org.Origin);
                var refused = Get(Adapter + "/?sfdcFrameOrigin=" + origin + "&sid=expired");
                Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
                Assert.Equal("Invalid Request", refused.StatusDescription);
                Body(refused);
                Assert.Equal(1, org.Calls);
            }
        }

        [Fact]
        public void TheDiagnosticPageNeedsNoSessionAndNamesTheAdapterUrl()
        {
            var response = Get(Adapter + "/diagnostic");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.StartsWith("text/plain", response.ContentType);
            Assert.Contains("Adapter URL: http://127.0.0.1:11000/", Body(response));
        }

        [Fact]
        public void WhenThePageAsksTheAdapterToExitTheWaitingKeepAliveIsToldToInitialize()
        {
            using (var org = new FakeOrg(47314, "00Dsession"))
            {
                string origin = Uri.EscapeDataString(org.Origin);
                Body(Get(Adapter + "/?sfdcFrameOrigin=" + origin + "&sid=00Dsession"));

                Task<string> keepAlive = Task.Run(() => Body(Get(Adapter + "/KEEPALIVE?sid=00Dsession", 30000)));
                Thread.Sleep(500);
                Assert.False(keepAlive.IsCompleted);

                var exit = Get(Adapter + "/EXITADAPTER");
                Assert.Contains("self.close()", Body(exit));

                Assert.True(keepAlive.Wait(20000));
                Assert.Equal("initialize", keepAlive.Result);
            }
        }
    }
}

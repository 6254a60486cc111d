using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using Xunit;

namespace jaltaRen.Tests.MediaSync
{
    /// <summary>
    /// The switch's table-management client (ma) against a local SOAP endpoint that answers as the
    /// switch does: the search request goes out rpc/encoded, the answer's tuples come back as fields.
    /// </summary>
    public class MixmlManagementProxyTests
    {
        private const string Response =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\"" +
            " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:ma=\"https://www.elderix.com/MiXML/ma\">" +
            "<soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><ma:searchFirstNTuplesResponse>" +
            "<return xsi:type=\"ma:CmdResponse\"><result xsi:type=\"ma:Result\">MimaRC-Success</result><returnedN xsi:type=\"xsd:int\">2</returnedN>" +
            "<tupleList xsi:type=\"soapenc:Array\" soapenc:arrayType=\"ma:Field[][2]\">" +
            "<item xsi:type=\"soapenc:Array\" soapenc:arrayType=\"ma:Field[1]\"><item xsi:type=\"ma:Field\"><fieldName xsi:type=\"xsd:string\">Number</fieldName><value xsi:type=\"xsd:string\">2001</value></item></item>" +
            "<item xsi:type=\"soapenc:Array\" soapenc:arrayType=\"ma:Field[1]\"><item xsi:type=\"ma:Field\"><fieldName xsi:type=\"xsd:string\">Number</fieldName><value xsi:type=\"xsd:string\">2002</value></item></item>" +
            "</tupleList></return></ma:searchFirstNTuplesResponse></soap:Body></soap:Envelope>";

        [Fact]
        public async Task Search_sends_the_view_and_predicates_and_reads_back_each_tuple()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var http = new HttpListener();
            listener.Stop();
            http.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            http.Start();
            // Mono's web-service client installs System.Web's configuration system for the whole process:
            // the test host's is put back afterwards, so later tests still read their App.config sections.
            var configSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var hostConfigSystem = configSystem.GetValue(null);
            try
            {
                var request = Task.Run(() =>
                {
                    var context = http.GetContext();
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                        body = reader.ReadToEnd();
                    var bytes = Encoding.UTF8.GetBytes(Response);
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    return body;
                });
                var proxy = new ma { Url = string.Format("http://127.0.0.1:{0}/", port) };

                var response = proxy.searchFirstNTuples(7, "SX2K_CORP_DIR", 100,
                    new[] { new SearchPredicate("Number", " ", SearchOperator.NotEqualTo) });

                var sent = await request;
                Assert.Contains("SX2K_CORP_DIR", sent);
                Assert.Contains("Not-Equal-To", sent);
                Assert.Equal(Result.MimaRCSuccess, response.result);
                Assert.Equal(2, response.returnedN);
                Assert.Equal(new[] { "2001", "2002" }, System.Array.ConvertAll(response.tupleList, aTuple => aTuple[0].value));
                Assert.Equal("Number", response.tupleList[1][0].fieldName);
            }
            finally
            {
                configSystem.SetValue(null, hostConfigSystem);
                http.Close();
            }
        }
    }
}

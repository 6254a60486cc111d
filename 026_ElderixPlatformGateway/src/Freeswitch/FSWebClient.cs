/*
 * Asks a local HTTP web API for the list of active channels and reports whether any of them
 * carries a given call ID. The static constructor sets up one HttpClient, with credentials and a
 * base address, and every call shares it.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.PlatformGateway.Freeswitch
{
    public class FSWebClient
    {
        static HttpClient mHttpClient;
        static FSWebClient()
        {
            HttpClientHandler handler = new HttpClientHandler()
            {
                Credentials = new NetworkCredential("USERNAME", "PASSWORD")
            };
            mHttpClient = new HttpClient(handler);
            mHttpClient.BaseAddress = new Uri("http://localhost:8080");
        }
        public static async Task<bool> CallLegExists(string callId)
        {
            try
            {
                string strResponse = null;
                HttpResponseMessage response = await mHttpClient.GetAsync("webapi/show?channels as json");
                if (response != null)
                {
                    strResponse = await response.Content.ReadAsStringAsync();
                    // Any text before the first brace is dropped, and if there is no brace at all
                    // the method returns false.
                    int index = strResponse.IndexOf("{");
                    if (index != -1)
                    {
                        strResponse = strResponse.Substring(index);
                        // Wrapping the body gives the XML a single root element. For example,
                        // {"rows":[{"id":"abc"}]} becomes <root><rows><id>abc</id></rows></root>,
                        // with one rows element for each array item.
                        XmlDocument xmlDocument = Newtonsoft.Json.JsonConvert.DeserializeXmlNode("{\"root\":" + strResponse+"}", "");
                        if (xmlDocument.ChildNodes.Count > 0)
                        {
                            XmlNodeList xmlNodesList = xmlDocument.ChildNodes[0].SelectNodes("rows");
                            foreach (XmlNode node in xmlNodesList)
                            {
                                // Only each row's first child is compared with callId, and that
                                // child is the row object's first property.
                                if (node.FirstChild.InnerXml == callId)
                                    return true;
                            }
                        }

                    }
                }
                

            }
            catch(Exception exp) { Logger.Log(exp); }
            // Reached when no row matches, when the body has no JSON, or after an exception has
            // been logged.
            return false;
        }

    }
}

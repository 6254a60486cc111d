/*
 * Shared helpers that push configuration commands to FreeSwitch web servers over HTTP and work out
 * some of the values those commands carry. GetFreeSwitchWebServers turns a SIP media server's
 * members into HttpClients. ExecuteCommandToFreeSwitchWebServer posts a query string through one
 * of those clients and reads the JSON status reply with ExtractJsonResponse.
 * RaiseFSProvisionnerException turns a reported failure into a thrown SIPWriteBackException.
 * EnforceReloadCommands runs the whole sequence for every SIP-only media server and disposes the
 * clients it creates. The remaining methods compute a ringback tone and the local IPv4 address
 * that goes into commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using FrameworkLogger = jaltaRen.Framework.Common.Logging.Logger;
using FrameworkCommon = jaltaRen.Framework.Common;
using Newtonsoft.Json;
using System.Text;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    public class SIPAdapterHelper
    {
        public static string GetRingbackTone(Guid countryId)
        {
            string countryName = "US";
            if (countryId != Guid.Empty)
            {
                countryName = Entity<Country>.GetByID(countryId).Name;
            }

            return string.Format("tone_stream://{0}", GetRingbackToneVariable(countryName));
        }

        /// <summary>
        /// Maps a country, given by full name or two- or three-letter code, to a ringback variable.
        /// The lookup ignores case, so "usa" and "USA" both give "${us-ring}", and any name not
        /// listed also falls back to "${us-ring}". The dictionary is rebuilt on every call, and a
        /// null country makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static string GetRingbackToneVariable(string country)
        {
            IDictionary<string, string> ringbackToneCountries = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
            {
                {"Australia", "${au-ring}"},
                {"AU", "${au-ring}"},
                {"AUS", "${au-ring}"},
                {"New Zealand", "${nz-ring}"},
                {"NZ", "${nz-ring}"},
                {"NZL", "${nz-ring}"},
                {"Belgium", "${be-ring}"},
                {"BE", "${be-ring}"},
                {"BEL", "${be-ring}"},
                {"Canada", "${ca-ring}"},
                {"CA", "${ca-ring}"},
                {"CAN", "${ca-ring}"},
                {"China", "${cn-ring}"},
                {"CN", "${cn-ring}"},
                {"CHN", "${cn-ring}"},
                {"Cyprus- Republic of", "${cy-ring}"},
                {"Cyprus", "${cy-ring}"},
                {"CY", "${cy-ring}"},
                {"CYP", "${cy-ring}"},
                {"Czech Republic", "${cz-ring}"},
                {"CZ", "${cz-ring}"},
                {"CZE", "${cz-ring}"},
                {"Germany", "${de-ring}"},
                {"DE", "${de-ring}"},
                {"DEU", "${de-ring}"},
                {"Denmark", "${dk-ring}"},
                {"DK", "${dk-ring}"},
                {"DNK", "${dk-ring}"},
                {"Egypt", "${eg-ring}"},
                {"EG", "${eg-ring}"},
                {"EGY", "${eg-ring}"},
                {"Spain", "${es-ring}"},
                {"ES", "${es-ring}"},
                {"ESP", "${es-ring}"},
                {"France", "${fr-ring}"},
                {"FR", "${fr-ring}"},
                {"FRA", "${fr-ring}"},
                {"Italy", "${il-ring}"},
                {"IL", "${il-ring}"},
                {"IT", "${il-ring}"},
                {"ITA", "${il-ring}"},
                {"India", "${in-ring}"},
                {"IN", "${in-ring}"},
                {"IND", "${in-ring}"},
                {"Japan", "${jp-ring}"},
                {"JP", "${jp-ring}"},
                {"JPN", "${jp-ring}"},
                {"Pakistan", "${pk-ring}"},
                {"PK", "${pk-ring}"},
                {"PAK", "${pk-ring}"},
                {"Poland", "${pl-ring}"},
                {"PL", "${pl-ring}"},
                {"POL", "${pl-ring}"},
                {"Romania", "${ro-ring}"},
                {"RO", "${ro-ring}"},
                {"ROU", "${ro-ring}"},
                {"Serbia", "${rs-ring}"},
                {"RS", "${rs-ring}"},
                {"SRB", "${rs-ring}"},
                {"Russia", "${ru-ring}"},
                {"Russian Federation", "${ru-ring}"},
                {"RU", "${ru-ring}"},
                {"RUS", "${ru-ring}"},
                {"Saudi Arabia", "${sa-ring}"},
                {"SA", "${sa-ring}"},
                {"SAU", "${sa-ring}"},
                {"Turkey", "${tr-ring}"},
                {"TR", "${tr-ring}"},
                {"TUR", "${tr-ring}"},
                {"United Kingdom", "${uk-ring}"},
                {"GB", "${uk-ring}"},
                {"GBR", "${uk-ring}"},
                {"UK", "${uk-ring}"},
                {"United States", "${us-ring}"},
                {"US", "${us-ring}"},
                {"USA", "${us-ring}"},
                {"Hong Kong", "${hk-ring}"},
                {"HK", "${hk-ring}"},
                {"HKG", "${hk-ring}"},
                {"Brazil", "${de-ring}"},
                {"BR", "${de-ring}"},
                {"BRA", "${de-ring}"},
                {"Chile", "${il-ring}"},
                {"CL", "${il-ring}"},
                {"CHL", "${il-ring}"},
                {"Netherlands", "${de-ring}"},
                {"NL", "${de-ring}"},
                {"NLD", "${de-ring}"},
                {"Norway", "${de-ring}"},
                {"NO", "${de-ring}"},
                {"NOR", "${de-ring}"},
                {"Switzerland", "${de-ring}"},
                {"CH", "${de-ring}"},
                {"CHE", "${de-ring}"}
            };

            if (ringbackToneCountries.ContainsKey(country))
            {
                return ringbackToneCountries[country];
            }
            return "${us-ring}";
        }

        /// <summary>
        /// Throws a SIPWriteBackException whose friendly message is the resource string keyed by
        /// msg, or msg itself when no such resource exists, so callers may pass either a resource
        /// key or literal text. The method returns without throwing only when constructing the
        /// exception fails. A later failure, such as in the resource lookup, is logged and the
        /// exception is still thrown, just without a friendly message.
        /// </summary>
        public static void RaiseFSProvisionnerException(string msg)
        {
            SIPWriteBackException provEx = null;
            try
            {
                // Created first so that an error in the resource lookup below still leaves an
                // exception to throw.
                provEx = new SIPWriteBackException();
                System.Resources.ResourceManager resourceManager
                    = new System.Resources.ResourceManager("jaltaRen.Configuration.Properties.Resources", typeof(SIPWriteBackException).Assembly);
                string message = resourceManager.GetString(msg);
                // GetString gives null for a missing key, and both that and an empty resource fall
                // back to the raw text.
                if (String.IsNullOrEmpty(message))
                {
                    message = msg;
                }
                provEx.SetFriendlyErrorMessage(message);
            }
            catch (Exception ex)
            {
                FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Error, "Failed to generate SIPWriteBackException. Error: {0}", ex);
            }
            if (provEx != null)
            {
                throw provEx;
            }
        }

        public static List<Tuple<HttpClient, bool>> GetFreeSwitchWebServers(jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer aEntity)
        {
            List<Tuple<HttpClient, bool>> webServers = new List<Tuple<HttpClient, bool>>();

            jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMemberCollection members = aEntity.NodeMemberHelper.Members;

            // An empty cached collection is treated as not yet loaded and is reloaded from the
            // helper.
            if (members.Count == 0)
            {
                members = aEntity.NodeMemberHelper.LoadMembers();
            }

            foreach (jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMember member in members)
            {
                if (member.ComputerIP != "0.0.0.0")
                {
                    HttpClient memberHttpClient = GetHttpClientForMediaServer(member.ComputerIP);
                    webServers.Add(new Tuple<HttpClient, bool>(memberHttpClient, member.IsNew));
                }
            }

            if (webServers.Count == 0)
            {
                HttpClient httpClient = GetHttpClientForMediaServer("127.0.0.1");
                webServers.Add(new Tuple<HttpClient, bool>(httpClient, false));
            }

            return webServers;
        }

        /// <summary>
        /// Posts an empty body to the client's base address plus queryString and blocks on the
        /// result, so transport errors surface as AggregateException. A null or empty query sends
        /// nothing, which lets query builders return string.Empty to skip a step. A non-success
        /// HTTP status ends in RaiseFSProvisionnerException, as does a successful reply whose
        /// status contains "exception" in any letter case; in that case the reply's message is used
        /// as the resource key or text.
        /// </summary>
        public static void ExecuteCommandToFreeSwitchWebServer(string queryString, HttpClient httpClient)
        {
            FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Info, "Writing {0}{1} to FreeSwitch", httpClient.BaseAddress, queryString);
            if (!string.IsNullOrEmpty(queryString))
            {
                HttpResponseMessage result = httpClient.PostAsync(queryString, new StringContent("")).Result;
                if (result.IsSuccessStatusCode)
                {
                    Dictionary<string, string> dict = SIPAdapterHelper.ExtractJsonResponse((StreamContent)result.Content);
                    // ExtractJsonResponse gives null when the body is the JSON literal null, and
                    // an empty dictionary when the body is empty or cannot be parsed. Both skip
                    // the status check and are logged as a successful write.
                    if (dict != null && dict.Count > 0)
                    {
                        string status = dict["status"];
                        string message = dict["message"];
                        if (status.ToLower().Contains("exception"))
                        {
                            SIPAdapterHelper.RaiseFSProvisionnerException(message);
                        }
                    }
                    FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Info, "Successfully wrote back {0} to FreeSwitch", queryString);
                }
                else
                {
                    FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Error, "Failed to write back {0} to FreeSwitch", queryString);
                    SIPAdapterHelper.RaiseFSProvisionnerException(string.Format("Failed on Query: '{0}'", queryString));
                }
            }
        }

        public static HttpClient GetHttpClientForMediaServer(string host, string api = "managed")
        {
            host = string.IsNullOrEmpty(host) ? "127.0.0.1" : host;
            string baseAddress = string.Format("http://{0}:8080/webapi/{1}", host, api);
            NetworkCredential credentials = new NetworkCredential("<username>", "<password>");
            HttpClientHandler handler = new HttpClientHandler() { Credentials = credentials };
            HttpClient client = new HttpClient(handler);
            client.BaseAddress = new Uri(baseAddress);

            return client;
        }

        /// <summary>
        /// Reads the body as UTF-8 and deserializes it into a string dictionary expected to hold
        /// "status" and "message". Any failure is logged and swallowed. The result is then an empty
        /// dictionary if parsing failed, the parsed dictionary if only a key was missing, or null
        /// if the body was the JSON literal null.
        /// </summary>
        protected static Dictionary<string, string> ExtractJsonResponse(StreamContent content)
        {
            Dictionary<string, string> jsonDecoded = new Dictionary<string, string>();
            try
            {
                byte[] contentdata = content.ReadAsByteArrayAsync().Result;
                string str = Encoding.UTF8.GetString(contentdata, 0, contentdata.Length);
                if (!string.IsNullOrEmpty(str))
                {
                    // When the body runs straight into a following HTTP status line, this cuts the
                    // text just after the closing brace, so "{...}HTTP/1.1 200 OK" keeps only
                    // "{...}".
                    int index = str.IndexOf("}HTTP/1.1");
                    if (index != -1)
                    {
                        str = str.Substring(0, index + 1);
                    }
                    jsonDecoded = JsonConvert.DeserializeObject<Dictionary<string, string>>(str);
                    string status = jsonDecoded["status"];
                    string message = jsonDecoded["message"];

                    FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Info, "Received JsonResponse Status: [{0}] - Message: [{1}]", status, message);
                }
            }
            catch (Exception ex)
            {
                FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Error, "Failed to deserialize JSON message. Error: {0}", ex);
            }
            return jsonDecoded;
        }

        /// <summary>
        /// Re-sends reload commands to every SIP-only media server, after first calling
        /// SIPServerWriteBackAdapter.UpdateGlobalConfiguration. For each web server it reloads the
        /// dial plan, adds this server's IPv4 address as a /32 event-socket CIDR and sends a MOH
        /// update for every playlist. The first failing command propagates once the finally block
        /// has disposed that media server's clients, so later media servers are not processed.
        /// </summary>
        public static void EnforceReloadCommands()
        {
            SIPServerWriteBackAdapter.UpdateGlobalConfiguration();
            foreach (jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer aEntity in EntityCollection<MediaServerCollection, MediaServerBase>.GetAll().WhereIsSIPOnly().Load())
            {
                System.Collections.Generic.List<System.Tuple<System.Net.Http.HttpClient, bool>> webServers = GetFreeSwitchWebServers(aEntity);
                try
                {
                foreach (System.Tuple<HttpClient, bool> fs in webServers)
                {
                    SIPAdapterHelper.ExecuteCommandToFreeSwitchWebServer("?DialPlanConfiguration Action=Reload", fs.Item1);
                    SIPAdapterHelper.ExecuteCommandToFreeSwitchWebServer(
                        string.Format("?EventSocketConfiguration Action=Add&cidr={0}/32", GetLocalIPV4AddressOfServer(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress, aEntity)), fs.Item1);

                    //Add MOH configuration for every playlist
                    var playlists = EntityCollection<PlaylistCollection, Playlist>.GetAll();
                    foreach (jaltaRen.Configuration.BusinessObjects.Playlist playlist in playlists)
                    {
                        SIPAdapterHelper.ExecuteCommandToFreeSwitchWebServer(
                            string.Format("?MohConfiguration Action=Update&name={0}&playlistfolder={1}&context=vars", playlist.ID, Song.GetFullPath(playlist.ID.ToString(), aEntity.SiteRefId)), fs.Item1);
                    }
                }
                }
                finally
                {
                    // Runs on success and on failure, because this method owns the clients
                    // returned by GetFreeSwitchWebServers.
                    foreach (System.Tuple<HttpClient, bool> fs in webServers)
                    {
                        fs.Item1.Dispose();
                    }
                }
            }
        }

        public static string GetLocalIPV4AddressOfServer(string serverIPAddress, jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer ms)
        {
            System.Net.IPAddress ipAddress;
            string ip = serverIPAddress;
            bool resolveIP = false;
            if (System.Net.IPAddress.TryParse(serverIPAddress, out ipAddress) == false)
            {
                jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMemberCollection members = ms.NodeMemberHelper.Members;
                if (members.Count == 0)
                {
                    members = ms.NodeMemberHelper.LoadMembers();
                }

                jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServerMember firstMember = members.FirstOrDefault();
                if (firstMember != null)
                {
                    Computer c = firstMember.GetComputer();
                    if (c != null)
                    {
                        if (System.Net.IPAddress.TryParse(c.MitaiBindingIP, out ipAddress) == true)
                        {
                            ip = c.MitaiBindingIP;
                        }
                        else if (System.Net.IPAddress.TryParse(c.IPAddress, out ipAddress) == true)
                        {
                            ip = c.IPAddress;
                        }
                        else
                        {
                            resolveIP = true;
                        }
                    }
                    else
                    {
                        resolveIP = true;
                    }
                }
                else
                {
                    resolveIP = true;
                }

                if (resolveIP)
                {
                    //use default logic if no binding IP server IP is found or specified
                    System.Net.IPAddress resolved = Dns
                         .GetHostAddresses(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress)
                         .Where(aAddress => !aAddress.IsIPv6LinkLocal && aAddress.AddressFamily
                                 == System.Net.Sockets.AddressFamily.InterNetwork)
                         .FirstOrDefault();
                    if (resolved != null)
                    {
                        ip = resolved.ToString();
                    }
                }
            }
            FrameworkLogger.Log(FrameworkCommon.Logging.Level.Info, "SIPWriteback:Using [{0}] as the IP Address ", ip);
            return ip;
        }
    }
}

/*
 * Sends FreeSWITCH commands over the /webapi HTTP interface: module, XML and ACL reloads, Sofia
 * profile restarts and local_stream control. Construction reads the login, host and port from
 * xml_rpc.conf.xml under conf/autoload_configs and builds one HttpClient that carries those
 * credentials. Every command goes through ExecuteRestApi, which makes a blocking GET, logs the
 * outcome and never throws. The object owns the client, and Dispose releases it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Xml.Linq;
using Elderix.FreeSwitch_Provisioner.CustomException;

namespace Elderix.FreeSwitch_Provisioner
{
    public class HttpClientConnector : IDisposable
    {
        public HttpClient HttpClient { get; private set; }

        public HttpClientConnector()
        {
            HttpClient = CreateHTTPClient();
        }

        /// <summary>
        /// The install directory is set before the client is built because the credential lookup
        /// reads xml_rpc.conf.xml from under that directory.
        /// </summary>
        public HttpClientConnector(string path)
        {
            //assigns the freeswitch installation folder
            SettingsWrapper.FreeSwitchInstallDir = path;
            HttpClient = CreateHTTPClient();
        }

        private HttpClient CreateHTTPClient()
        {
            // GetParamValue throws NullReferenceException when any of the four parameters is
            // missing, so construction fails.
            var cred = GetWebServerCredentials();
            NetworkCredential netCredential = new NetworkCredential(cred.Item1, cred.Item2);
            HttpClientHandler handler = new HttpClientHandler { Credentials = netCredential };
            var uri = $"http://{cred.Item3}:{cred.Item4}";
            return new HttpClient(handler) { BaseAddress = new Uri(uri) };
        }

        private static Tuple<string, string, string, string> GetWebServerCredentials()
        {
            var configFile = Path.Combine(Path.Combine(SettingsWrapper.ConferenceFolder, SettingsWrapper.AutoLoadFolder), SettingsWrapper.XmlRpcTemplate);
            var document = XElement.Load(configFile);
            var paramList = document.Descendants("param");
            var username = Utility.GetParamValue(paramList, "name", "auth-user", "value");
            var password = Utility.GetParamValue(paramList, "name", "auth-pass", "value");
            var realm = Utility.GetParamValue(paramList, "name", "auth-realm", "value");
            var port = Utility.GetParamValue(paramList, "name", "http-port", "value");
            return new Tuple<string, string, string, string>(username, password, realm, port);
        }

        public void ReloadModule(string module, bool force = false)
        {
            string requestURI = string.Empty;
            //-f option forces the module reload
            if (!force)
            {
                requestURI = $"/webapi/reload?{module}";
            }
            else
            {
                // %20 encodes a space, so ReloadModule("mod_unimrcp", true) requests
                // /webapi/reload?-f%20mod_unimrcp, which is the reload command with -f.
                requestURI = $"/webapi/reload?-f%20{module}";
            }

            ExecuteRestApi(requestURI);
        }

        public void ReloadXml()
        {
            ExecuteRestApi("/webapi/reloadxml");
        }

        public void ReloadAcl()
        {
            ExecuteRestApi("/webapi/reloadacl");
        }

        public void ReloadScanProfiles()
        {
            // Each profile is started first and then rescanned with an XML reload, external before
            // internal.
            ExecuteRestApi("/webapi/sofia?profile external start");
            ExecuteRestApi("/webapi/sofia?profile external rescan reloadxml");
            ExecuteRestApi("/webapi/sofia?profile internal start");
            ExecuteRestApi("/webapi/sofia?profile internal rescan reloadxml");
        }

        public void StartLocalStream(string streamName)
        {
            ExecuteRestApi($"/webapi/local_stream?start {streamName}");
        }

        public void StopLocalStream(string streamName)
        {
            ExecuteRestApi($"/webapi/local_stream?stop {streamName}");
        }

        public void ReloadLocalStream(string streamName)
        {
            ExecuteRestApi($"/webapi/local_stream?hup {streamName}");
        }

        public void ReloadLocalStreamModule()
        {
            ExecuteRestApi("/webapi/reload?mod_local_stream");
        }

        public void ReloadAll()
        {
            // The XML is reloaded first so that the ACL, local stream and MRCP reloads that follow
            // read the current files.
            ReloadXml();
            ReloadAcl();
            ReloadLocalStreamModule();
            ReloadModule("mod_unimrcp", true);
        }

        private void ExecuteRestApi(string requestURI)
        {
            try
            {
                Logger.CustomLog(FreeSWITCH.LogLevel.Info, $"{nameof(ExecuteRestApi)} {HttpClient.BaseAddress}{requestURI}");

                // .Result blocks until the response arrives. EnsureSuccessStatusCode throws on any
                // non-2xx status, so such failures reach the catch below.
                var isSuccess = HttpClient.GetAsync(requestURI).Result.EnsureSuccessStatusCode().IsSuccessStatusCode;
                if (isSuccess)
                {
                    Logger.CustomLog(FreeSWITCH.LogLevel.Info, $"Successfully called {requestURI}");
                }
                else
                {
                    Logger.CustomLog(FreeSWITCH.LogLevel.Info, $"Failed while calling {requestURI}");
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged at Error level and swallowed, so callers cannot tell
                // whether a command succeeded.
                Logger.CustomLog(FreeSWITCH.LogLevel.Error, ex.ToString());
            }
        }

        public void Dispose()
        {
            if (HttpClient != null)
            {
                // The client was created over its handler with the default ownership, so disposing
                // it also disposes the handler.
                HttpClient.Dispose();
            }
        }
    }
}

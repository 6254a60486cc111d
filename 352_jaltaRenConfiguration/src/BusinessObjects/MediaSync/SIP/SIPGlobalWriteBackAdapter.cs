/*
 * Writes a Computer's address into the FreeSwitch global configuration on that computer's own web
 * server. Write logs, then calls WriteToFreeSwitchWebServer with Unknown, which creates a client,
 * sends a GlobalConfiguration Update built by GetVarsConfigurationQueryString and disposes the
 * client. Any failure is logged as a warning and swallowed. Delete is rejected with
 * NotSupportedException.
 */
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Net;
using System.Net.Http;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    internal class SIPGlobalWriteBackAdapter
        : SipDeviceWriteBackAdapter, IMediaSync<Computer>
    {
        private string LogHeader = "SIPGlobalWriteBackAdapter";

        public SIPGlobalWriteBackAdapter()
        {

        }
        #region IMediaSync Members

        public void Write(Computer aEntity)
        {
            try
            {
                Logger.Log(Level.Info, LogHeader, string.Format("SIP Computer Write Back {0} ", aEntity.ToString()));

                WriteToFreeSwitchWebServer(aEntity);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, LogHeader, string.Format("SIP Computer Write Back Failed Writing back to FreeSwitch {0}. Not Officially Supported Yet. Swallowing Error", ex.ToString()));
            }
        }

        /// <summary>
        /// Unlike Write, this throws to the caller instead of logging.
        /// </summary>
        public void Delete(Computer aEntity)
        {
            throw new NotSupportedException("Delete is not supported on Computer");
        }

        #endregion

        protected void WriteVarsConfiguration(HttpClient httpClient, Computer computer, ActionType actionType)
        {
            string varsConfiguration = this.GetVarsConfigurationQueryString(computer, actionType);
            ExecuteCommandToFreeSwitchWebServer(varsConfiguration, httpClient);
        }

        private string GetVarsConfigurationQueryString(Computer computer, ActionType actionType)
        {
            Logger.Log(this, Level.Info, "JG  IP Address  [{0}]", computer.IPAddress);
            string ip;
            System.Net.IPAddress ipAddress;
            if (System.Net.IPAddress.TryParse(computer.IPAddress, out ipAddress) == true)
            {
                    ip = computer.IPAddress;
            }
            else
            {
                ip = computer.MitaiBindingIP;
                Logger.Log(this, Level.Info, "Using [{0}] as the IP Address since we can't use [{1}] since its not an IP", ip, computer.IPAddress);
            }
            return string.Format("?GlobalConfiguration Action=Update"
                                 + "&bindServerIP={0}"
                                 + "&externalRtpIP={1}"
                                 + "&externalSipIP={2}"
                                 + "&globalCodecPref={3}"
                                 + "&outboundCodecPref={3}", ip, ip, ip, ip);
        }

        protected override void WriteToFreeSwitchWebServer<T>(T aEntity, ActionType actionType = ActionType.Unknown)
        {
            Computer computer = aEntity as Computer;

            System.Collections.Generic.List<System.Tuple<System.Net.Http.HttpClient, bool>> webServers = new System.Collections.Generic.List<System.Tuple<System.Net.Http.HttpClient, bool>>();
            System.Net.Http.HttpClient httpClient = SIPAdapterHelper.GetHttpClientForMediaServer(computer.IPAddress);
            webServers.Add(new System.Tuple<System.Net.Http.HttpClient, bool>(httpClient, computer.IsNew));

            foreach (System.Tuple<HttpClient, bool> webServer in webServers)
            {
                try
                {
                    if (actionType != ActionType.Delete)
                    {
                        this.WriteVarsConfiguration(webServer.Item1, computer, actionType);
                    }
                }
                catch (Exception ex)
                {
                    //If we fail to deploy across all the servers then no point continuing.
                    if (webServer != null)
                    {
                        webServer.Item1.Dispose();
                    }

                    //Dont want to lose the type of error if we are going to rethrow WriteBackException
                    Logger.Log(ex);
                    if (ex is SIPWriteBackException)
                    {
                        throw;
                    }

                    if (ex is AggregateException)
                    {
                        //Unwrap the reason for failures
                        ex = ((AggregateException)ex).Flatten();
                        // The first inner exception of the flattened result becomes the message
                        // and cause of the wrapper.
                        ex = ex.InnerException;
                    }

                    throw new SIPWriteBackException(ex.Message, ex);
                }

                // Reached only on success; on the failure path the client has already been
                // disposed before the throw.
                if (webServer != null)
                {
                    webServer.Item1.Dispose();
                }
            }
        }
    }
}

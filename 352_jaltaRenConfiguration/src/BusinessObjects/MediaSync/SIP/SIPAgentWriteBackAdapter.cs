/*
 * Pushes agent changes to FreeSwitch as DirectoryConfiguration commands, but only when the agent's
 * media server address resolves to this machine. Write and Delete decide this through
 * ShouldWriteBack. WriteBack then builds one query with BuildQueryString and posts it to every web
 * server of the agent's SIP media server. All errors, including failed commands, are logged as
 * warnings and swallowed, so this adapter never makes saving or deleting an agent fail.
 */
using System;
using System.Net;
using System.Net.Http;
using MediaEntities = jaltaRen.Configuration.BusinessObjects.MediaEntities;
using FrameworkCommon = jaltaRen.Framework.Common;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    internal class SIPAgentWriteBackAdapter
        : SipDeviceWriteBackAdapter, IMediaSync<MediaEntities.Agent>
    {
        private string LogHeader = "SIPAgentWriteBackAdapter";

        public SIPAgentWriteBackAdapter()
        {

        }
        #region IMediaSync Members

        public void Write(MediaEntities.Agent aEntity)
        {
            try
            {
                bool writeBack = ShouldWriteBack(aEntity);
                FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Info, LogHeader, string.Format("SIP Agent Write Back {0} -> Required: {1}", aEntity.ToString(), writeBack));
                if (writeBack)
                {
                    WriteBack(aEntity, ActionType.Update);
                }
            }
            catch (Exception ex)
            {
                FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Warning, LogHeader, string.Format("SIP Agent Write Back Failed Writing back to FreeSwitch {0}. Not Officially Supported Yet. Swallowing Error", ex.ToString()));
            }
        }

        public void Delete(MediaEntities.Agent aEntity)
        {
            try
            {
                bool writeBack = ShouldWriteBack(aEntity);
                FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Info, LogHeader, string.Format("SIP Agent Write Back Delete {0} -> Required: {1}", aEntity.ToString(), writeBack));
                if (writeBack)
                {
                    WriteBack(aEntity, ActionType.Delete);
                }
            }
            catch (Exception ex)
            {
                FrameworkCommon.Logging.Logger.Log(FrameworkCommon.Logging.Level.Warning, LogHeader, string.Format("SIP Agent Write Back Failed Writing back to FreeSwitch {0}. Not Officially Supported Yet. Swallowing Error", ex.ToString()));
            }
        }

        #endregion
        private void WriteBack(MediaEntities.Agent aEntity, ActionType actionType)
        {
            string agentQuery = BuildQueryString(aEntity, actionType);
            jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer mediaServer = aEntity.GetMediaServer() as jaltaRen.Configuration.BusinessObjects.SIP.SIPMediaServer;
            System.Collections.Generic.List<System.Tuple<HttpClient, bool>> webservers = GetFreeSwitchWebServers(mediaServer);
            foreach (System.Tuple<HttpClient, bool> webServer in webservers)
            {
                ExecuteCommandToFreeSwitchWebServer(agentQuery, webServer.Item1);
            }
        }

        /// <summary>
        /// True only when the lookup media server exists, has a non-empty IPAddress and that
        /// address is local according to IsLocalIpAddress; otherwise nothing is sent.
        /// </summary>
        private bool ShouldWriteBack(MediaEntities.Agent aEntity)
        {
            bool shouldWriteBack = false;
            MediaServers.IMediaServer mediaServer = aEntity.GetMediaServerLookupValue();
            if (mediaServer != null && !string.IsNullOrEmpty(mediaServer.IPAddress))
            {
                shouldWriteBack = IsLocalIpAddress(mediaServer.IPAddress);
            }
            return shouldWriteBack;
        }

        //http://stackoverflow.com/questions/6803073/get-local-ip-address
        private static bool IsLocalIpAddress(string host)
        {
            // Resolves both the host and this machine's name. The host counts as local if any of
            // its addresses is loopback or equals any local address. Any DNS failure is swallowed,
            // and the host is then treated as not local.
            try
            {
                // get host IP addresses
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);
                // get local IP addresses
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // test if any host IP equals to any local IP or to localhost
                foreach (IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (IPAddress.IsLoopback(hostIP)) return true;
                    // is local address
                    foreach (IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Unknown, Add and Update all send Action=Update, and Delete sends Action=Delete. The id
        /// field carries the agent's Reporting value, user_context the media server's SiteRefId and
        /// effective_caller_id_name the agent's ID. For example, a Reporting value of 2001 gives
        /// &amp;id=2001.
        /// </summary>
        private static string BuildQueryString(MediaEntities.Agent aEntity, ActionType actionType)
        {
            string actionTypeString = "";
            switch (actionType)
            {
                case ActionType.Unknown:
                case ActionType.Update:
                case ActionType.Add:
                    {
                        actionTypeString = "Update";
                        break;
                    }
                case ActionType.Delete:
                    {
                        actionTypeString = "Delete";
                        break;
                    }
            }
            // Looked up again here rather than passed in; on the paths shown, ShouldWriteBack has
            // already confirmed it is not null.
            MediaServers.IMediaServer mediaServer = aEntity.GetMediaServerLookupValue();
            return string.Format("?DirectoryConfiguration"
                                 + " Action={3}"
                                 + "&id={0}"
                                 + "&user_context={1}"
                                 + "&effective_caller_id_name={2}", aEntity.Reporting, mediaServer.SiteRefId, aEntity.ID, actionTypeString);
        }
    }
}

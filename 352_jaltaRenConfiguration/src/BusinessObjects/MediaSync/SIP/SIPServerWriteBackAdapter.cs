/*
 * Pushes SIP media server configuration to every FreeSwitch web server returned for that server:
 * ACL, event-socket ACL, MRCP, music-on-hold, global vars and a dial plan for each endpoint, as
 * query-string commands. Write and Delete route into WriteToFreeSwitchWebServer, which chooses
 * Add, Update or Delete per server and per endpoint. UpdateAfterRestore and the static
 * UpdateGlobalConfiguration resend only the vars configuration. WriteToFreeSwitchWebServer sets
 * the fields mPlayListName and mSiteRefID before the MOH query reads them, so that order matters.
 * Each web-server client is disposed after use, and any failure reaches callers as a
 * SIPWriteBackException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Csla;
using System.Net;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.OCS;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.SIP
{
    internal class SIPServerWriteBackAdapter : SIPBaseWriteBackAdapter, IMediaSync<SIPMediaServer>
    {
        private const string mLogHeader = "SIPServerWriteBackAdapter";
        /// <summary>
        /// Holds the server's hold-music playlist ID as a string, not a folder name, or empty when
        /// there is none; set in WriteToFreeSwitchWebServer and read by the MOH methods.
        /// </summary>
        private string mPlayListName = string.Empty;
        /// <summary>
        /// Changed only when the playlist lookup returns a record, so otherwise it keeps its
        /// earlier value.
        /// </summary>
        private Guid mSiteRefID = Guid.Empty;

        #region IMediaSync Members

        public void Write(SIPMediaServer aEntity)
        {
            Logger.Log(Level.Info, mLogHeader, string.Format("SIP Write Back {0}", aEntity));
            WriteToFreeSwitchWebServer(aEntity);
        }

        public void Delete(SIPMediaServer aEntity)
        {
            Logger.Log(Level.Info, mLogHeader, string.Format("SIP Write Back {0} - Deleting", aEntity));
            WriteToFreeSwitchWebServer(aEntity, ActionType.Delete);
        }

        public void UpdateAfterRestore(SIPMediaServer aEntity)
        {
            Logger.Log(Level.Info, mLogHeader, string.Format("SIP Write Back {0} - After Restore", aEntity));
            // Each item is a pair: Item1 is the HttpClient that carries commands and Item2 is a
            // flag used in the endpoint dial-plan step.
            foreach (var client in GetFreeSwitchWebServers(aEntity))
            {
                try
                {
                    WriteVarsConfiguration(client.Item1, aEntity);
                }
                finally
                {
                    // Disposing in finally releases the HttpClient even when the vars write
                    // throws; the exception still propagates and stops the loop.
                    if (client != null)
                        client.Item1.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// Static, so it goes to SIPAdapterHelper for the web servers instead of the instance
        /// helper, and loads every SIP-only media server so each web server of each one gets its
        /// vars resent.
        /// </summary>
        public static void UpdateGlobalConfiguration()
        {
            ICollection sipServerCollection = MediaServerCollection.GetAll().WhereIsSIPOnly().Load();
            foreach (SIPMediaServer ms in sipServerCollection)
            {
                foreach (var client in SIPAdapterHelper.GetFreeSwitchWebServers(ms))
                {
                    try
                    {
                        Logger.Log(Level.Info, "Writing configuration for SIP Media Server {0}", ms.Name);
                        WriteVarsConfiguration(client.Item1, ms);
                    }
                    finally
                    {
                        if (client != null)
                            client.Item1.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the dial-plan command for an endpoint; the parent server supplies the tenant (its
        /// site ID) and the playlist, and these stay empty when no SIPMediaServer parent is passed.
        /// </summary>
        protected override string GetDialPlanConfigurationQueryString<T>(T entity, ActionType actionType, T parentEntity = default(T))
        {
            var siteID = "";;
            var playListName = "";
            var parent = parentEntity as SIPMediaServer;
            if (parent != null)
            {
                var resourceOwner = parent;
                siteID = resourceOwner.SiteRefId.ToString();
                playListName = resourceOwner.FKMusicOnHoldPlaylist == Guid.Empty ? string.Empty : resourceOwner.FKMusicOnHoldPlaylist.ToString();

            }

            var ep = entity as Endpoint;

            if (actionType == ActionType.Update)
            {
                // Reloading the endpoint by ID gives its stored line URI, so the Update command
                // names both the old and new expressions and the web server can replace the old
                // entry.
                var oldEntity = Entity<Endpoint>.GetByID(entity.ID);

                return string.Format(
                    "?DialPlanConfiguration Action={0}&oldname={1}&oldexpression={2}&newname={3}&newexpression={4}&playlist={5}&dialplan={6}&tenant={7}",
                    actionType, oldEntity.ID, oldEntity.LineUri, entity.ID, ep.LineUri, playListName, @"public", siteID);
            }

            // Add and Delete send a single name and expression; endpoints always use the "public"
            // dial plan here.
            return string.Format(
                "?DialPlanConfiguration Action={0}&name={1}&expression={2}&playlist={3}&dialplan={4}&tenant={5}",
                actionType, entity.ID, ep.LineUri, playListName, @"public", siteID);
        }

        protected override void WriteToFreeSwitchWebServer<T>(T aEntity,
                                                              ActionType actionType = ActionType.Unknown)
        {
            var localactionType = actionType;

            var ms = aEntity as SIPMediaServer;

            // The playlist is looked up only to get its site, which the MOH query uses as the root
            // for the playlist folder path.
            var fplaylist = Playlist.GetByID(ms.FKMusicOnHoldPlaylist);
            mPlayListName = ms.FKMusicOnHoldPlaylist == Guid.Empty ? string.Empty : ms.FKMusicOnHoldPlaylist.ToString();

            if (fplaylist != null)
            {
                mSiteRefID = fplaylist.SiteRefId;
            }

            foreach (var client in GetFreeSwitchWebServers(ms))
            {
                try
                {
                    if (actionType == ActionType.Delete)
                    {
                        // localactionType still equals the incoming Delete here, so the ACL entry
                        // for this server is removed.
                        WriteAclConfiguration(client.Item1,ms, localactionType);
                        ms.EndpointHelper.Members.ToList().ForEach(ep => WriteDialPlanConfiguration(client.Item1, ep, ActionType.Delete, ms));
                        
                        // delete the custom dialplans for the queues forceibly to avoid the deletion
                        // from failing due to a bug in freeswith web server and as a result dialplan never get updated 
                        foreach (var each in LookUpManager.QueueVoiceOnly.FindAll(q => q.MediaServerRefId == ms.ID).ToList())
                        {
                            new SipQueueWriteBackAdapter().WriteDialPlanConfiguration(client.Item1, each, ActionType.Delete, ms);                            
                        }

                        // Moves on to the next web server; the finally block still disposes this
                        // client.
                        continue;
                    }
                    else
                    {
                        // The action is worked out again from the server's state for every client,
                        // because the endpoint loop below overwrites localactionType.
                        localactionType = GetActionType(ms);

                        if (localactionType != ActionType.Unknown)
                        {

                            WriteAclConfiguration(client.Item1, ms, localactionType);
                            //Write back MRCP settings for this SIP Server
                            WriteMrcpConfiguration(client.Item1, ms);

                            //Write back the MOH configuration for this SIP Server
                            WriteMOHConfiguration(client.Item1, localactionType);

                            // Write back the FS vars.xml configuration - This controls Codecs etc
                            WriteVarsConfiguration(client.Item1, ms);

                            // Check if the Telephony Provider has changed. If yes, update AlternateringTone attribute on existing queues.
                            if (localactionType == ActionType.Update)
                            {
                                // Get the OLD Media Server
                                var oldMediaServer =
                                    LookUpManager.MediaServerVoiceOnly.Find(c => c.ID == ms.ID);

                                // Queue dial plans carry the server's site and its ringback tone
                                // (the country default or the ringtone file), so a change in any
                                // of these three fields forces every affected queue to be rebuilt.
                                if (oldMediaServer.SiteRefId != ms.SiteRefId ||
                                    oldMediaServer.CountryRefID != ms.CountryRefID || oldMediaServer.RingtoneAudioFile != ms.RingtoneAudioFile)
                                {
                                    // Queues in either the old or the new site are included, so a
                                    // move between sites reaches the queues on both sides.
                                    foreach (var queue in LookUpManager.QueueVoiceOnly
                                                                       .FindAll(
                                                                           q =>
                                                                           q.MediaServerType == NodeTypes.SIPMediaServer && q.MediaServerRefId == ms.ID &&
                                                                           (q.SiteRefId == oldMediaServer.SiteRefId|| q.SiteRefId == ms.SiteRefId)).ToList())
                                    {
                                        // With a site change the old entry sits under the old
                                        // tenant, so it is deleted using the old server as parent
                                        // before the Update writes it under the new one.
                                        if (oldMediaServer.SiteRefId != ms.SiteRefId)
                                        {
                                            // Delete the dialplan in the old site first
                                            new SipQueueWriteBackAdapter().WriteDialPlanConfiguration(client.Item1,queue,ActionType.Delete,oldMediaServer);
                                        }
                                        // Rebuild the dial plan.
                                        new SipQueueWriteBackAdapter().WriteDialPlanConfiguration(client.Item1, queue, ActionType.Update, ms);
                                    }
                                
                                }
                            }

                            ms.EndpointHelper.Members.ToList().ForEach(
                                ep =>
                                    {
                                        // Takes the changed copy of the endpoint when one exists,
                                        // so the dial plan is built from the pending values and
                                        // not the stored member.
                                        var memep = ms.EndpointHelper.MembersChanged.Find(mc => mc.ID == ep.ID);

                                        if (memep != null)
                                        {
                                            ep = memep;
                                        }

                                        // When inserting calls into our DB lookup they can be in a state of
                                        // Register - This has been used to cover the edge case where determinging the ActionType
                                        // on the resource owner still returns Add as Registration events have not propagated yet
                                        
                                        localactionType = GetActionType(ep);

                                        if (localactionType != ActionType.Unknown)
                                        {
                                            // When the client's Item2 flag is true, an endpoint
                                            // Update is sent as an Add; for example, a changed
                                            // endpoint on such a web server gets Action=Add.
                                            if (client.Item2 && localactionType == ActionType.Update)
                                                localactionType = ActionType.Add;
                                        }
                                        else
                                        {
                                            // An endpoint with no action of its own falls back to
                                            // the server's action, so an Add or Update of the
                                            // server writes every endpoint.
                                            localactionType = GetActionType(ms);
                                        }
                                        WriteDialPlanConfiguration(client.Item1, ep, localactionType, ms);
                                    });
                        }


                        // Deleted endpoints are removed on every non-delete pass, even when the
                        // server's own action is Unknown.
                        ms.EndpointHelper.MembersDeleted.ToList().ForEach(ep => WriteDialPlanConfiguration(client.Item1, ep, ActionType.Delete, ms));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, mLogHeader,
                               string.Format("Failed Writing back to FreeSwitchWebServer {0}", ex));

                    // An exception already of this type is rethrown as it is, so it is not wrapped
                    // twice.
                    if (ex is SIPWriteBackException)
                    {
                        throw;
                    }

                    if (ex is AggregateException)
                    {
                        // Flattening merges nested aggregates; only the first inner exception is
                        // then kept, and its message becomes the wrapper's message.
                        ex = ((AggregateException) ex).Flatten();
                        ex = ex.InnerException;
                    }
                    throw new SIPWriteBackException(ex.Message, ex);
                }
                finally
                {
                    if (client != null)
                        client.Item1.Dispose();
                }
            }
        }

        private static void WriteVarsConfiguration(System.Net.Http.HttpClient httpClient, SIPMediaServer ms)
        {
            // The host of the client's base address is passed as the starting point from which the
            // local IPv4 address is chosen for bindServerIP.
            ExecuteCommandToFreeSwitchWebServer(GetVarsConfigurationQueryString(ms, httpClient.BaseAddress.Host),
                                                httpClient);
        }

        private void WriteAclConfiguration(System.Net.Http.HttpClient httpClient, SIPMediaServer ms, ActionType actionType)
        {
            //Update ACL table as per {@MediaServerProvider.iPAddress,@MediaServerProvider.subnetBitMask}
            ExecuteCommandToFreeSwitchWebServer(GetAclConfigurationQueryString(ms, actionType), httpClient);

            // Runs after the ACL command on every call, so the event-socket ACL is sent even when
            // the server is being deleted.
            WriteAclSocketEventConfiguration(ms, httpClient);
        }

        private static string GetAclConfigurationQueryString(SIPMediaServer ms, ActionType actionType)
        {
            if (actionType == ActionType.Update)
            {
                // The copy fetched by ID is the stored one, while ms holds the edited values, so
                // the query pairs the old CIDR and subnet with the new ones.
                var oldMediaServer =
                    MediaServerBase.GetByID(
                        ms.ID
                        );

                return string.Format("?AclConfiguration Action={0}&oldcidr={1}&oldsubnet={2}&newcidr={3}&newsubnet={4}",
                                     actionType, oldMediaServer.IPAddress, oldMediaServer.SubnetBitMask,
                                     ms.IPAddress, ms.SubnetBitMask);
            }

            return string.Format("?AclConfiguration Action={0}&cidr={1}&subnet={2}",
                                 actionType, ms.IPAddress, ms.SubnetBitMask);
        }

        private void WriteMrcpConfiguration(System.Net.Http.HttpClient httpClient, SIPMediaServer aEntity)
        {
            ExecuteCommandToFreeSwitchWebServer(GetMrcpConfigurationQueryString(aEntity), httpClient);
        }

        private static string GetMrcpConfigurationQueryString(SIPMediaServer ms)
        {

            var site = ms.GetSite();

            // The TTS address decides which set is used: when it is empty, IP, server port and
            // client port all come from the ASR settings, and otherwise all three come from TTS,
            // so the two sets are never mixed.
            string serverIpAddress = string.IsNullOrEmpty(site.IpAddressTTS) 
                ? site.IpAddressASR
                : site.IpAddressTTS;


            int serverPort = string.IsNullOrEmpty(site.IpAddressTTS) 
                ? site.ServerPortASR :
                site.ServerPortTTS;

            int clientPort = string.IsNullOrEmpty(site.IpAddressTTS)
                ? site.ClientPortASR
                : site.ClientPortTTS;

            return string.Format("?MrcpConfiguration Action={0}&client-port={1}&server-port={2}&server-ip={3}",
                                 "Update", clientPort, serverPort, serverIpAddress);
        }

        private void WriteAclSocketEventConfiguration(SIPMediaServer ms,System.Net.Http.HttpClient httpClient)
        {
            var localip =
                SIPAdapterHelper.GetLocalIPV4AddressOfServer(
                    Authentication.Instance.ServerIPAddress, ms);
            // The /32 suffix opens the event socket to this single local address; the action is
            // always Add, whatever the server's action.
            ExecuteCommandToFreeSwitchWebServer(string.Format("?EventSocketConfiguration Action={0}&cidr={1}/32","Add",localip), httpClient);
        }

        private void WriteMOHConfiguration(System.Net.Http.HttpClient httpClient, ActionType actionType)
        {
            // Nothing is sent when the server has no playlist, since the query would then be
            // empty.
            if (!String.IsNullOrEmpty(mPlayListName))
            {
                ExecuteCommandToFreeSwitchWebServer(GetMohConfigurationQueryString(actionType),httpClient);
            }
        }

        private string GetMohConfigurationQueryString(ActionType actionType)
        {
            // We do not want to carry out any actions that require this information if this is a delete.
            if (actionType != ActionType.Delete && !String.IsNullOrEmpty(mPlayListName))
            {
                // Here the name is the playlist ID string, and the command adds context=vars,
                // which the queue adapter's version omits.
                return string.Format("?MohConfiguration Action={0}&name={1}&playlistfolder={2}&context={3}",
                                     "Update", mPlayListName,
                                     Song.GetFullPath(mPlayListName, mSiteRefID), "vars");
            }

            return string.Empty;
        }

        /// <summary>
        /// Generates the request string to update the FS vars.xml.
        /// This is used to control variables such as audio codecs that freeswitch will advertise
        /// </summary>
        /// <param name="ms">SIPMediaserver instance used to determin supported codecs</param>
        private static string GetVarsConfigurationQueryString(SIPMediaServer ms, string localIPAddress)
        {
            // The parameter is replaced by the address resolved for this server, so the caller's
            // value only seeds the lookup.
            localIPAddress = SIPAdapterHelper.GetLocalIPV4AddressOfServer(
                        localIPAddress, ms);

            var externalip = jaltaRen.Configuration.BusinessObjects.Enterprise.Get().ExternalIP;

            if (String.IsNullOrEmpty(externalip))
            {
                // With no enterprise external IP set, a public STUN URI is sent so FreeSwitch
                // discovers its external address.
                externalip = @"stun:stun.freeswitch.org";
            }

            // The passphrase is percent-encoded so characters such as & or = cannot break the
            // query string; it is empty when TLS is off.
            var tls = ms.IsTLSSupported ? Uri.EscapeDataString(ms.SRTPCertPass ?? "") : "";

            var supportedCodecs = string.Join<AudioCodecs>(",", ms.AudioCodecsSupported);

            var isDirectMediaEnabled = ms.IsDirectMediaEnabled ? "true" : "false";

            // proxy-refer-replaces is "true" only for that one PBX type and "false" for all
            // others.
            var isElderix = ms.ServerType == PbxType.MiVoiceConnect ? "true" : "false";

            // Placeholders {2} and {3} each appear twice, so one external IP fills both the RTP
            // and SIP fields and one codec list fills both the global and outbound preferences.
            return string.Format(
                "?GlobalConfiguration Action={0}&bindServerIP={1}&externalRtpIP={2}&externalSipIP={2}&globalCodecPref={3}&outboundCodecPref={3}&tls-passphrase={4}&IsDirectMediaEnabled={5}&proxy-refer-replaces={6}",
                "Update",
                localIPAddress, externalip, supportedCodecs, tls, isDirectMediaEnabled, isElderix);
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.Services.EnterpriseServer.Offboard;
using global::Elderix.PlatformGateway.Freeswitch.FSSocket;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Holds the enterprise server's media nodes: builds one node a media row of the YourSite data
    /// (offboard, exchange or voice), keeps them across reloads, decides each node's licence from
    /// the licence that the server downloaded, and passes the pulse and midnight on to them.
    /// </summary>
    public class NodeMgr
    {
        private readonly EnterpriseServer m_enterpriseServer;
        private readonly MCCRouterProxy m_routerProxy;
        private readonly Dictionary<Guid, Node> m_nodes = new Dictionary<Guid, Node>();
        private readonly object m_lock = new object();

        public NodeMgr(EnterpriseServer enterpriseServer, MCCRouterProxy routerProxy)
        {
            m_enterpriseServer = enterpriseServer;
            m_routerProxy = routerProxy;
        }

        /// <summary>
        /// The event-socket connection of the offboard (SIP) medias. No setting or row of this
        /// configuration names the socket's host, port and password, so none is opened and it
        /// stays null; its callers check for that.
        /// </summary>
        public SipConnection AgnConnection { get; private set; }

        public FSSocketPlatformConnection PlatformConnection
        {
            get { return AgnConnection != null ? AgnConnection.Connection : null; }
        }

        public int NumberOfMediasLoaded
        {
            get { return Nodes.Count; }
        }

        public bool NodeHasInvalidIP
        {
            get { return Nodes.Any(n => !n.IsValid); }
        }

        public bool NodeHasBlankUserNameOrPassword { get; private set; }

        public bool AllMediaServersAreHistorical { get; private set; }

        public bool NoMediaServersCorrectlyLicensed
        {
            get { var nodes = Nodes; return nodes.Count > 0 && !nodes.Any(n => n.Licensed); }
        }

        public Guid[] MediaPkeys
        {
            get { return Nodes.Where(n => n.IsVoice).Select(n => n.Pkey).ToArray(); }
        }

        public Guid[] NonVWMMediaPkeys
        {
            get { return Nodes.Where(n => n.IsVoice && !n.IsVWM).Select(n => n.Pkey).ToArray(); }
        }

        private List<Node> Nodes
        {
            get { lock (m_lock) { return m_nodes.Values.ToList(); } }
        }

        /// <summary>
        /// Builds a node for each media row not yet loaded, reloads those already loaded and stops
        /// the ones whose row went.
        /// </summary>
        public void Load(DSYourSite dsYourSite)
        {
            var rows = dsYourSite.tblEnterpriseConfig_Node.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>().ToList();
            bool blankLogin = false;
            lock (m_lock)
            {
                foreach (Guid gone in m_nodes.Keys.Where(k => !rows.Any(r => r.Pkey == k)).ToList())
                {
                    m_nodes[gone].StopFiling();
                    m_nodes.Remove(gone);
                }

                foreach (var row in rows)
                {
                    try
                    {
                        Node node;
                        if (m_nodes.TryGetValue(row.Pkey, out node))
                        {
                            node.Load(dsYourSite, row.Pkey);
                        }
                        else
                        {
                            node = CreateNode(dsYourSite, row);
                            if (node == null)
                            {
                                continue;
                            }
                            m_nodes.Add(row.Pkey, node);
                        }
                        node.IsValid = HasValidIP(node);
                        if (node.IsMiTAI && (row.IsUserNameNull() || row.IsPasswordNull() ||
                            string.IsNullOrEmpty(row.UserName) || string.IsNullOrEmpty(row.Password)))
                        {
                            blankLogin = true;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Error, "Failed to load media {0},{1}: {2}", row.NodeID, row.Name, e);
                    }
                }

                var loaded = rows.Where(r => m_nodes.ContainsKey(r.Pkey)).ToList();
                NodeHasBlankUserNameOrPassword = blankLogin;
                AllMediaServersAreHistorical = loaded.Count > 0 && loaded.All(r => r.IsHistorical);
                SetLicensed(loaded);
            }
        }

        private Node CreateNode(DSYourSite dsYourSite, DSYourSite.tblEnterpriseConfig_NodeRow row)
        {
            var type = (NodeTypes)row.FKNodeType;
            if (type.IsOffboardMedia())
            {
                return new AgNode(dsYourSite, row.Pkey, m_enterpriseServer);
            }
            if (type.IsExchangeMedia())
            {
                return new ExchangeNode(dsYourSite, row.Pkey, m_enterpriseServer, m_routerProxy);
            }
            if (type.IsVoiceMedia())
            {
                return new SmdrNode(dsYourSite, row.Pkey, m_enterpriseServer);
            }
            Logger.Log(Level.Warning, "Media {0},{1} of type {2} is not served by the enterprise server", row.NodeID, row.Name, type);
            return null;
        }

        /// <summary>
        /// Every address of a voice node (a SIP node carries its gateway after a comma) must parse.
        /// </summary>
        private static bool HasValidIP(Node node)
        {
            if (!node.IsVoice)
            {
                return true;
            }
            IPAddress address;
            return !string.IsNullOrEmpty(node.IpAddress) &&
                   node.IpAddress.Split(',').All(ip => IPAddress.TryParse(ip.Trim(), out address));
        }

        /// <summary>
        /// A node is licensed only by the downloaded licence: none, or an expired demo, licenses
        /// nothing. Historical nodes are not counted. Voice nodes count against the enterprise's
        /// voice (SIP for offboard) media server licences, MCC medias against their type's licences
        /// at their site, as the object linker counts them.
        /// </summary>
        private void SetLicensed(List<DSYourSite.tblEnterpriseConfig_NodeRow> rows)
        {
            LicenseInformation license = m_enterpriseServer.LicenseInfo;
            bool valid = license != null && !(license.IsDemo && license.IsDemoExpired);
            var counts = new Dictionary<string, int>();
            foreach (var row in rows)
            {
                Node node = m_nodes[row.Pkey];
                if (!valid)
                {
                    node.Licensed = false;
                    continue;
                }
                if (row.IsHistorical)
                {
                    node.Licensed = true;
                    continue;
                }

                var type = (NodeTypes)row.FKNodeType;
                string key;
                int total;
                if (type == NodeTypes.MCCEmail) { key = row.FKSite + "e"; total = license.TotalMCCEmailMediaServerLicenses; }
                else if (type == NodeTypes.MCCOpenMedia) { key = row.FKSite + "o"; total = license.TotalMCCOpenMediaMediaServerLicenses; }
                else if (type == NodeTypes.MCCWebChat) { key = row.FKSite + "c"; total = license.TotalMCCChatMediaServerLicenses; }
                else if (type == NodeTypes.MCCSms) { key = row.FKSite + "s"; total = license.TotalMCCSMSMediaServerLicenses; }
                else if (type.IsOffboardMedia()) { key = "sip"; total = license.TotalSIPMediaServerLicenses; }
                else if (type.IsVoiceMedia()) { key = "voice"; total = license.TotalVoiceMediaServerLicenses; }
                else { node.Licensed = false; continue; }

                int count;
                counts.TryGetValue(key, out count);
                counts[key] = ++count;
                node.Licensed = count <= total;
                if (!node.Licensed)
                {
                    Logger.Log(Level.Error, "License violation - No license for media {0},{1}", row.NodeID, row.Name);
                }
            }
        }

        public Node GetNode(int nodeId)
        {
            return Nodes.FirstOrDefault(n => n.Id == nodeId);
        }

        public Node GetNode(string nodeId)
        {
            int id;
            return Int32.TryParse(nodeId, out id) ? GetNode(id) : null;
        }

        public Node GetNode(Guid pkey)
        {
            lock (m_lock)
            {
                Node node;
                m_nodes.TryGetValue(pkey, out node);
                return node;
            }
        }

        public Node GetNodeByMediaType(NodeTypes nodeType)
        {
            return Nodes.FirstOrDefault(n => n.Type == nodeType);
        }

        public ArrayList GetVoiceMedias()
        {
            return new ArrayList(Nodes.Where(n => n.IsVoice).ToList());
        }

        public ArrayList GetExchangeMedias()
        {
            return new ArrayList(Nodes.Where(n => n.IsExchange).ToList());
        }

        public ArrayList GetOffboardMedias()
        {
            return new ArrayList(Nodes.Where(n => n.IsOffboard).ToList());
        }

        public void Pulse()
        {
            foreach (Node node in Nodes)
            {
                try
                {
                    node.Pulse();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "Pulse of media {0} failed: {1}", node.Id, e);
                }
            }
        }

        public void ProcessAtMidnight()
        {
            foreach (Node node in Nodes)
            {
                node.ProcessAtMidnight();
            }
        }

        public void StopAllNodes()
        {
            foreach (Node node in Nodes)
            {
                node.StopFiling();
            }
            if (AgnConnection != null)
            {
                AgnConnection.ForceShutdown();
            }
        }

        public void RequestSipTimeStamps()
        {
            if (AgnConnection != null)
            {
                AgnConnection.SendDateTime();
            }
        }

        /// <summary>
        /// The active calls of each offboard media, one list a media; a media whose connection
        /// can't report gives null.
        /// </summary>
        public List<List<ConversationEvent>> GetActiveSipCalls()
        {
            var calls = new List<List<ConversationEvent>>();
            foreach (Node node in Nodes.Where(n => n.IsOffboard))
            {
                calls.Add(PlatformConnection != null ? PlatformConnection.GetActiveCalls() : null);
            }
            return calls;
        }
    }
}

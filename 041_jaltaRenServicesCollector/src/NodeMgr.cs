/*
 * Keeps the map of media nodes, keyed by node ID, that this computer collects from, and drives
 * them. FinishLoadDB rebuilds the map from the YourSite dataset by mark and sweep: every node is
 * marked invalid, matching rows refresh or recreate nodes, and nodes still invalid are removed.
 * The MiTAI engine is initialised once the first MiTAI node appears. CollectData runs on every
 * cycle: it reloads data if an asynchronous load is pending, connects the Enterprise Server,
 * resolves the local IP address and asks each node to collect. The local IP comes either from a
 * stream through SetLocalIPAddress or, about three minutes after a load, from configuration, and
 * the first non-empty address is kept.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Configuration;

using jaltaRen.BAL;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Server.Registry;
using jaltaRen.Configuration.EnterpriseServices;

using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.MiTAI.Interop;

namespace jaltaRen.Services.Collector
{
    public class NodeMgr
    {
        /// <summary>
        /// Upper bound on nodes flagged ShouldConnectToMitai; only ActivateSecondaryMitaiNodes
        /// enforces it.
        /// </summary>
        const int MaximumActiveMitaiNodes = 100;
        /// <summary>
        /// Default and floor for the MaxMediaServers setting; see GetMaxMediaServers for how both
        /// combine with the node row count.
        /// </summary>
        public const int DefaultMitaiMediaServers = 100;

        public const int MinimumMitaiMediaServers = 50;
        protected String m_computerName = String.Empty;
        protected String m_serverIPAddress = String.Empty;
        /// <summary>
        /// 5400 is also the fallback that LoadEnterpriseConfig uses when the port setting is
        /// missing or does not parse.
        /// </summary>
        protected int m_serverPort = 5400;
        protected Dictionary<int, Node> m_nodes;
        protected bool m_bMitaiInitialized = false;
        /// <summary>
        /// Static, so every NodeMgr instance shares it even though the property that exposes it is
        /// an instance member.
        /// </summary>
        protected static bool m_bNeedToLoadAfterAsyncYourSiteLoad = false;
		private string m_localIPAddress;
		/// <summary>
		/// Guards m_localIPAddress, isLocalIPLoaded and timeToLoadLocalIPAddress between
		/// SetLocalIPAddress and CheckLoadLocalIPAddress.
		/// </summary>
		private object m_localIPLock = new object();
		private bool isLocalIPLoaded = false;
		/// <summary>
		/// DateTime.MaxValue means no configuration lookup is scheduled;
		/// ResetLocalIPAddressReloadTimer arms it three minutes ahead.
		/// </summary>
		private DateTime timeToLoadLocalIPAddress = DateTime.MaxValue;
		

		
        public NodeMgr()
        {
            m_nodes = new Dictionary<int, Node>();
        }

        /// <summary>
        /// Nodes are disconnected before the MiTAI engine is shut down, and the map is emptied so
        /// that a later load recreates every node.
        /// </summary>
        public void Unload()
        {
            foreach (Node node in m_nodes.Values)
            {
                node.Disconnect();
            }
            m_nodes.Clear();
            ShutdownMitai();
        }

        public bool Load()
        {
            return YourSiteLoader.Load();
        }

        public void ProcessAtMidnight()
        {
            foreach (Node node in m_nodes.Values)
            {
                node.ProcessAtMidnight();
            }
        }

		public void SetLocalIPAddress(string localIpAddress)
		{
            if (String.IsNullOrEmpty(localIpAddress))
            {
                Logger.Log(Level.Info, new Token(typeof(NodeMgr)), "Should not have been asked to record null or empty local IP address");
                return;
            }
            lock (m_localIPLock)
			{
				// Once an address is held, later ones are not recorded; a different address is
				// only logged, and an identical one is dropped silently.
				if (!String.IsNullOrEmpty(LocalIPAddress))
				{
					RejectUnneededIPAddress(localIpAddress, LocalIPAddress);
					return;
                }
                
				// Marking the address as loaded stops CheckLoadLocalIPAddress from falling back to
				// the stored configuration.
				isLocalIPLoaded = true;
                LocalIPAddress = localIpAddress;
                Logger.Log(Level.Warning, new Token(typeof(NodeMgr)), "Setting local IP to " + localIpAddress);
            }
		}

        /// <summary>
        /// This and the three methods after it forward a switch to each node currently in the map;
        /// nodes hold the setting themselves.
        /// </summary>
        public void IgnoreQueueControl(bool shouldIgnoreQueueControl)
        {
            foreach (Node node in m_nodes.Values)
            {
                node.IgnoreQueueControl(shouldIgnoreQueueControl);
            }
        }
        public void FailQueueControl(bool shouldFailQueueControl)
        {
            foreach (Node node in m_nodes.Values)
            {
                node.FailQueueControl(shouldFailQueueControl);
            }
        }

        public void BlockQueueDndEvents(bool shouldBlock)
        {
            foreach (Node node in m_nodes.Values)
            {
                node.BlockQueueDndEvents(shouldBlock);
            }
        }

        public void BlockAllQueueDnd(bool shouldBlock)
        {
            foreach (Node node in m_nodes.Values)
            {
                node.BlockAllQueueDnd(shouldBlock);
            }
        }

        /// <summary>
        /// Both settings come from appSettings; missing or unparsable values give a delay of 0 and
        /// node -1. A node of -1 delays every MiTAI node. For example, node 5 with a delay of 200
        /// gives 200 ms only to the MitaiNode whose Id is 5; nodes that are not MiTAI are skipped.
        /// </summary>
        public void IntroduceMitaiCommandDelay()
        {
            int delay = GetIntFromConfig("Debug_MitaiCommandDelay", 0);
            int nodeToDelay = GetIntFromConfig("Debug_MitaiCommandDelayNode", -1);
            Logger.Log(Level.Error, new Token(typeof(NodeMgr)), "Introducing deliberate MiTAI delay of {0} ms for {1}", delay, (nodeToDelay < 0) ? "all nodes" : ("node " + nodeToDelay));
            foreach (Node node in m_nodes.Values)
            {
                MitaiNode mitaiNode = node as MitaiNode;
                if (mitaiNode != null)
                {
                    if ((mitaiNode.Id == nodeToDelay) || (nodeToDelay < 0))
                    {
                        mitaiNode.IntroduceMitaiCommandDelay(delay);
                    }
                }
            }
        }

        public bool NeedToLoadAfterAsyncYourSiteLoad
        {
            get
            {
                return m_bNeedToLoadAfterAsyncYourSiteLoad;
            }
            set
            {
                m_bNeedToLoadAfterAsyncYourSiteLoad = value;
            }
        }

        public void AuditNodeStates()
        {
            // The try surrounds the whole loop, so an exception from one node ends the pass for
            // the nodes after it and is only logged.
            try
            {
                foreach (Node node in m_nodes.Values)
                {
                    node.AuditState();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(NodeMgr)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        public void CollectData()
        {
            try
            {
				// The flag is cleared by FinishLoadDB, so this reload repeats on each cycle until
				// a load finishes without throwing.
				if (m_bNeedToLoadAfterAsyncYourSiteLoad)
				{
					YourSiteLoader.LoadInternalData();
				}
                // Runs every cycle: it reconnects with new settings if the enterprise address or
                // port changed, and otherwise calls Connect again.
                InitEnterpriseServer();
                CheckLoadLocalIPAddress();
                foreach (Node node in m_nodes.Values)
                {
                    node.CollectData();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(NodeMgr)), "NodeMgr::CollectData() {0}", ex);
            }
        }

		private void CheckLoadLocalIPAddress()
		{
			// Under the same lock as SetLocalIPAddress, so an address found on a stream meanwhile
			// is not overwritten from the configuration.
			lock (m_localIPLock)
			{
				// Runs only when no address has been set and the timer has expired. The timer then
				// returns to MaxValue, so configuration is read at most once per FinishLoadDB,
				// whether or not a matching computer row was found.
				if (!isLocalIPLoaded && (timeToLoadLocalIPAddress < DateTime.Now))
				{
					Logger.Log(Level.Info, new Token(typeof(NodeMgr)), "No local IP address found yet from ACD or SMDR streams; will attempt to find stored local IP in YourSite config");
					LoadLocalIPAddress();
					timeToLoadLocalIPAddress = DateTime.MaxValue;	// We won't need to keep trying from now on.
				}
			}
		}

        public bool IsMitaiInitialized
        {
            get
            {
                return m_bMitaiInitialized;
            }
        }

        public int NumberOfNodes
        {
            get
            {
                return m_nodes.Count;
            }
        }

        /// <summary>
        /// Recounted by a full scan on every read.
        /// </summary>
        public int NumberOfMitaiNodes
        {
            get
            {
                int numOfMitaiNodes = 0;
                foreach (Node node in m_nodes.Values)
                {
                    if (node.IsMitai)
                    {
                        ++numOfMitaiNodes;
                    }
                }
                return numOfMitaiNodes;
            }
        }
        /// <summary>
        /// The enumerator is live over the map's values, so adding or removing nodes while a caller
        /// walks it makes the next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator<Node> Nodes
        {
            get
            {
                return m_nodes.Values.GetEnumerator();
            }
        }

        /// <summary>
        /// Returns null for an unknown ID instead of throwing.
        /// </summary>
        public Node GetNode(int nodeId)
        {
            if (!m_nodes.ContainsKey(nodeId))
            {
                return null;
            }
            return m_nodes[nodeId];
        }
		public string LocalIPAddress
		{
			get { return m_localIPAddress; }
			protected set { m_localIPAddress = value; }
		}

		/// <summary>
		/// Order matters: the computer name must be set before the nodes and the local IP are
		/// matched against it, and the enterprise settings are read before nodes log in. The
		/// pending-load flag is cleared last, so it stays set if LoadNodes throws.
		/// </summary>
		public void FinishLoadDB()
        {
            m_computerName = V46110ZENVAFENCommon.Instance.ComputerName;
            LoadEnterpriseConfig();
			ResetLocalIPAddressReloadTimer();
            LoadNodes();
            m_bNeedToLoadAfterAsyncYourSiteLoad = false;
        }

        /// <summary>
        /// Mark, load, then sweep. Secondary MiTAI activation runs while nodes still marked invalid
        /// are in the map. Every node ID left afterwards, MiTAI or not, is passed to
        /// AddTrustBundle, which is called even when MiTAI has not been initialised.
        /// </summary>
        protected void LoadNodes()
        {
            SetNodesDirty();
            LoadNodesUsingLocalYourSiteDS();
            ActivateSecondaryMitaiNodes();
            RemoveDirtyNodes();

            string logMsg = String.Format("Finished Loading the database. Computer name: {0}, total voice medias: {1}, Mitai medias: {2}", m_computerName, m_nodes.Count, NumberOfMitaiNodes);
            Logger.Log(Level.Info, logMsg);

            if (m_nodes.Count == 0)
            {
                Logger.Log(Level.Warning, new Token(typeof(NodeMgr)), "NodeMgr::LoadNodes - There are no collector voice medias running on this computer. If collector medias are expected to be running, please verify the computer name for each media in the 6110 website and check the HKEY_LOCAL_MACHINE\\SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common\\ComputerName value");
            }
            // Initialisation happens at most once; the engine stays up even if a later load leaves
            // no MiTAI nodes.
            if (!m_bMitaiInitialized && NumberOfMitaiNodes > 0)
            {
                InitMitai();
            }
            List<int> mediaServerIds = new List<int>();
            foreach (KeyValuePair<int, Node> kvp in m_nodes)
            {
                mediaServerIds.Add(kvp.Key);
            }

            MiTAIEngine.AddTrustBundle(mediaServerIds);
        }

        private void ResetLocalIPAddressReloadTimer()
		{
			// Only arms the timer when none is pending, so a reload within the window keeps the
			// first deadline; a load at minute 0 and another at minute 2 still leave the lookup
			// due at minute 3.
			if (timeToLoadLocalIPAddress == DateTime.MaxValue)
			{
				timeToLoadLocalIPAddress = DateTime.Now.AddMinutes(3);
			}
        }

        /// <summary>
        /// Flags further MiTAI nodes to connect, in dictionary enumeration order, until 100 are
        /// flagged. For example, with 98 already flagged and 5 unflagged, two are switched on and
        /// three stay off; at 100 or more it returns at once.
        /// </summary>
        private void ActivateSecondaryMitaiNodes()
        {
            int numberActiveMitaiNodes = GetActiveMitaiNodeCount();
            if (numberActiveMitaiNodes >= MaximumActiveMitaiNodes)
            {
                return;
            }

            foreach (Node node in m_nodes.Values)
            {
                if ((node is MitaiNode) && !((MitaiNode)node).ShouldConnectToMitai)
                {
                    numberActiveMitaiNodes++;
                    ((MitaiNode)node).ShouldConnectToMitai = true;
                    if (numberActiveMitaiNodes >= MaximumActiveMitaiNodes)
                    {
                        break;
                    }
                }
            }
        }

        private int GetActiveMitaiNodeCount()
        {
            int count = 0;
            foreach (Node node in m_nodes.Values)
            {
                if ((node is MitaiNode) && ((MitaiNode)node).ShouldConnectToMitai)
                {
                    count++;
                }
            }
            return count;
        }

        private void LoadNodesUsingLocalYourSiteDS()
        {
            try
            {
                // An empty node table throws, which aborts the whole load through the rethrow
                // below.
                if (YourSiteLoader.YourSiteDataSet.tblEnterpriseConfig_Node.Count == 0)
                    throw new DSYourSiteInternalDataLoadException("No any node is configured. Collector will not collect any data.");

                int nodesLoaded = 0;
                foreach (DSYourSite.tblEnterpriseConfig_NodeRow nodeRow in YourSiteLoader.YourSiteDataSet.tblEnterpriseConfig_Node)
                {
                    if(nodeRow.IPAddress.Contains("0.0.0.0"))
                    {
                        continue;
                    }

                    if (nodeRow.IsHistorical)
                    {
                        Logger.Log(Level.Info, new Token(typeof(NodeMgr)), "Node {0} ({1}) was not loaded; it is configured as a Historical media server.", nodeRow.NodeID, nodeRow.Name);
                        continue;
                    }

                    NodeTypes type = (NodeTypes)nodeRow.FKNodeType;
                    // Voice media are loaded only when their computer row names this computer.
                    // Offboard media are loaded for every computer and are not counted in
                    // nodesLoaded, and other types are ignored.
                    if (MediaTypeHelper.IsVoiceMedia(type))
                    {
                        if (!nodeRow.IsFKComputerNameNull())
                        {
                            DSYourSite.tblEnterprise_ComputerRow computerRow = YourSiteLoader.YourSiteDataSet.tblEnterprise_Computer.FindByPkey(nodeRow.FKComputerName);
                            if (computerRow != null && (computerRow.ComputerName.Equals( m_computerName, StringComparison.OrdinalIgnoreCase)))
                            {
                                AddNode(nodeRow);
                                nodesLoaded++;
                            }
                        }
                        else
                        {
                            string errMsg = String.Format("Node {0} ({1}) has a null FKComputerName; please review system configuration", nodeRow.NodeID, nodeRow.Name);
                            Logger.Log(Level.Error, new Token(typeof(NodeMgr)), errMsg);
                            // One voice row without a computer aborts the whole load, leaving
                            // existing nodes marked invalid but not removed.
                            throw new DSYourSiteInternalDataLoadException(errMsg);
                        }
                    }
                    else if (MediaTypeHelper.IsOffboardMedia(type))
                    {
                        AddNode(nodeRow);
                    }
                }
                Logger.Log(Level.Simple, new Token(typeof(NodeMgr)), "Loaded {0} collector nodes", nodesLoaded);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(NodeMgr)), ex.ToString());
                // Stop here if db loading fails.
                throw;
            }
        }

        /// <summary>
        /// A row whose ID is already mapped with the same type and Pkey refreshes that node in
        /// place and marks it valid, so the sweep keeps it. A changed type or key removes the old
        /// node and builds a new one of the class chosen by type.
        /// </summary>
        protected void AddNode(DSYourSite.tblEnterpriseConfig_NodeRow row)
        {
            bool needToAdd = true;
            Node newNode;
            NodeTypes newNodeType = (NodeTypes)row.FKNodeType;
            if (m_nodes.ContainsKey(row.NodeID))
            {
                Node existingNode = m_nodes[row.NodeID];
                if (existingNode.Type != newNodeType || existingNode.Pkey != row.Pkey)
                {
                    // node is in list, but type or key is now different; need to recreate new node
                    RemoveNode(existingNode.Id);
                }
                else
                {
                    // Node is in the existing list. Refresh this node.
                    existingNode.Load(row);
                    existingNode.IsValid = true;
                    needToAdd = false;
                }
            }
            if (needToAdd)
            {
                switch (newNodeType)
                {
                    case NodeTypes.MITAI:
                    case NodeTypes.CALLATOR_MITAI:
                        newNode = new MitaiNode(row);
                        break;
                    case NodeTypes.Callator:
                        Logger.Log(Level.Error, new Token(typeof(NodeMgr)), "Callator Node discovered in configuration. Unable to add to node list.");
                        // Callator nodes are never added, so any earlier node with this ID has
                        // already been removed and is not replaced.
                        return;
                    case NodeTypes.SIP:
                        newNode = new SIPNode(row);
                        break;
                    default:
                        newNode = new Node(row);
                        break;
                }
                // Indexer assignment, so a node with the same Id is overwritten rather than
                // raising a duplicate-key error.
                m_nodes[newNode.Id] = newNode;
                // If the Enterprise Server is already connected, log the new node in right away.
                if (EnterpriseServer.GetInstance().IsConnected)
                {
                    newNode.ForceAttemptLogin();
                }
               
            }
        }

        /// <summary>
        /// An unknown ID is ignored. The node is disconnected and unmapped before it logs out of
        /// the Enterprise Server.
        /// </summary>
        protected void RemoveNode(int aNodeId)
        {
            if (!m_nodes.ContainsKey(aNodeId))
            {
                return;
            }
            Node node = m_nodes[aNodeId];
            node.Disconnect();
            m_nodes.Remove(aNodeId);
            node.LogoutFromEnterpriseServer();
        }

        protected void SetNodesDirty()
        {
            foreach (Node node in m_nodes.Values)
            {
                node.IsValid = false;
            }
        }

        /// <summary>
        /// Invalid nodes are gathered first because removing entries from the dictionary inside its
        /// own foreach would throw.
        /// </summary>
        protected void RemoveDirtyNodes()
        {
            List<Node> deletedNodes = null;
            foreach (Node node in m_nodes.Values)
            {
                if (!node.IsValid)
                {
                    if (deletedNodes == null)
                    {
                        deletedNodes = new List<Node>();
                    }
                    deletedNodes.Add(node);
                }
            }
            if (deletedNodes != null && deletedNodes.Count > 0)
            {
                foreach (Node node in deletedNodes)
                {
                    RemoveNode(node.Id);
                }
            }
        }

        protected void LoadEnterpriseConfig()
        {
            try
            {
                // Any exception while reading the enterprise address leaves an empty address for
                // InitEnterpriseServer.
                m_serverIPAddress = V46110ZENVAFENCommon.Instance.EnterpriseIPAddress;
            }
            catch
            {
                m_serverIPAddress = "";
            }
            // The port is reread only when an enterprise row exists, and otherwise keeps its
            // previous value. A missing setting gives 5400, and text such as "abc" makes Convert
            // throw, which also gives 5400.
            if (YourSiteLoader.YourSiteDataSet.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
            {
                try
                {
                    string serverPort = ConfigurationManager.AppSettings["CollectorServerPort"];
                    m_serverPort = (serverPort == null) ? 5400 : Convert.ToInt32(serverPort);
                }
                catch
                {
                    m_serverPort = 5400;
                }
            }
        }

		/// <summary>
		/// Uses the first computer row whose name matches, ignoring case. ComputerIP is used if it
		/// parses as an IP address; otherwise a non-null MitaiBindingIP is used, and failing that
		/// the unparsed ComputerIP text. A host name in ComputerIP with a binding set therefore
		/// yields the binding address.
		/// </summary>
		private void LoadLocalIPAddress()
		{
			foreach (DSYourSite.tblEnterprise_ComputerRow computer in YourSiteLoader.YourSiteDataSet.tblEnterprise_Computer)
			{
				if (computer.ComputerName.Equals(m_computerName, StringComparison.OrdinalIgnoreCase))
				{
					IPAddress computerIP;
					if (IPAddress.TryParse(computer.ComputerIP, out computerIP))
					{
						LocalIPAddress = computer.ComputerIP;
					}
                    else if (!computer.IsMitaiBindingIPNull())
                    {
                        Logger.Log(Level.Info, new Token(typeof(NodeMgr)), "ComputerIP is not an IPAddress " + computer.ComputerIP + " so will be using the MiTAIBindingIP " + computer.MitaiBindingIP + " in YourSite configuration");
						LocalIPAddress = computer.MitaiBindingIP;
					}
					else
                        {
                        LocalIPAddress = computer.ComputerIP;
                    }
					isLocalIPLoaded = true;
					Logger.Log(Level.Info, new Token(typeof(NodeMgr)), "Found local IP address of " + LocalIPAddress + " in YourSite configuration");
                    break;
				}
			}
            // The engine receives the address only when it is non-empty; with no match, MiTAI has
            // no local address to bind.
            if (String.IsNullOrEmpty(LocalIPAddress))
            {
                Logger.Log(Level.Warning, new Token(typeof(NodeMgr)), "No configured local IP address; will not be able to connect to MiTAI");
                return;
            }

			MiTAIEngine.LocalIPAddress = LocalIPAddress;
		}

        protected void InitMitai()
        {
            try
            {
                if (!m_bMitaiInitialized)
                {
                    // Both values come from the collector's configuration loader, with the
                    // defaults shown.
                    double mitaiCommandRate = Collector.GetInstance().ConfigurationLoader.LoadDouble("MiTAICommandRate", 10);
                    int mitaiCallReferenceBase = Collector.GetInstance().ConfigurationLoader.LoadInt("MiTAICommandRate", 10);
                    bool mitaiSSL = Collector.GetInstance().ConfigurationLoader.LoadBool("SSLSecurityEnabled", true);
                    int maxMediaServers = GetMaxMediaServers();
                    bool isResilient = GetMiTAIIsResilient();

                    Logger.Log(Level.Info, "Initializing MiTAI");
                    // The adaptor and the resilience flag are set before Init, and the hot-restart
                    // handler, session size and host identifier after it.
                    MitaiAdaptor.ActiveAdaptor = new JaltaRenMitaiAdaptor();
                    MiTAIEngine.IsResilient = isResilient;
                    MiTAIEngine.Init(1, mitaiCallReferenceBase, mitaiCommandRate, mitaiSSL);
                    MiTAIEngine.HotRestartTriggered += MiTAIEngine_HotRestartTriggered;
                    MiTAIEngine.Session.MaxMediaServers = maxMediaServers;
                    MiTAIEngine.HostServiceIdentifier = "Collector";

                    m_bMitaiInitialized = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(NodeMgr)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        public static bool GetMiTAIIsResilient()
        {
            // Defaults to resilient; the log line adds " NOT" when it is off.
            bool isResilient = Collector.GetInstance().ConfigurationLoader.LoadBool("MiTAIIsResilient", true);
            string notwords = "";
            if (!isResilient)
            {
                notwords = " NOT";
            }

            Logger.Log(Level.Info, new Token(typeof(NodeMgr)), "MiTAI is configured{0} to be resilient", notwords);
            return isResilient;
        }

        /// <summary>
        /// Takes the largest of the configured value (default 100), the floor of 50, and the node
        /// row count plus 10. For example, a setting of 30 with 70 rows gives max(30, 50) = 50,
        /// then max(50, 80) = 80. The row count covers every node row, not only those loaded here.
        /// </summary>
        public static int GetMaxMediaServers()
        {
            int maxMediaServers = Collector.GetInstance().ConfigurationLoader.LoadInt("MaxMediaServers", DefaultMitaiMediaServers);
            maxMediaServers = System.Math.Max(maxMediaServers, MinimumMitaiMediaServers);
            int yourSiteNodesCount = YourSiteLoader.YourSiteDataSet.tblEnterpriseConfig_Node.Rows.Count;
            maxMediaServers = System.Math.Max(maxMediaServers, yourSiteNodesCount + 10);

            Logger.Log(Level.Info, new Token(typeof(NodeMgr)), "Initialising MiTAI with {0} possible MiTAI media servers", maxMediaServers);
            return maxMediaServers;
        }

        /// <summary>
        /// Static so that it is subscribed without a NodeMgr instance; it forwards to the Collector
        /// singleton.
        /// </summary>
        private static void MiTAIEngine_HotRestartTriggered(object sender, MitaiHotRestartEventArgs args)
        {
            Collector.GetInstance().MitaiHotRestartTriggered();
        }

        protected void ShutdownMitai()
        {
            try
            {
                // Skipped when MiTAI was never initialised. If Shutdown throws, the flag stays
                // true.
                if (m_bMitaiInitialized)
                {
                    Logger.Log(Level.Info, "Shutting MiTAI down ...");
                    MiTAIEngine.Shutdown();
                    m_bMitaiInitialized = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(NodeMgr)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        protected void InitEnterpriseServer()
        {
            EnterpriseServer enterpriseServer = EnterpriseServer.GetInstance();
            if (enterpriseServer != null)
            {
                // The connection is reset only when the address or port changed; Connect is called
                // on every pass either way.
                if (enterpriseServer.IPAddress != m_serverIPAddress
                    || enterpriseServer.Port != m_serverPort)
                {
                    enterpriseServer.ResetConnection(m_serverIPAddress, m_serverPort);
                }
                enterpriseServer.Connect();
            }
        }

		private static void RejectUnneededIPAddress(string localIpAddress, string existingIPAddress)
		{
			if (existingIPAddress != localIpAddress)
			{
				Logger.Log(Level.Warning, new Token(typeof(NodeMgr)), "Already have configured local IP address of {0}; discarding discovered IP address {1}", existingIPAddress, localIpAddress);
			}
		}

        /// <summary>
        /// A missing, empty or non-integer setting returns defaultValue.
        /// </summary>
        private static int GetIntFromConfig(string optionName, int defaultValue)
        {
            string strValue = ConfigurationManager.AppSettings[optionName];
            if (!String.IsNullOrEmpty(strValue))
            {
                int result;
                if (Int32.TryParse(strValue, out result))
                {
                    return result;
                }
            }
            return defaultValue;
        }
    }
}

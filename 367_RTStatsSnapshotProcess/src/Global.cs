/*
 * Holds the process-wide configuration state as a single instance created in the static
 * constructor. That state is the array of real-time client wrappers, the site configuration data
 * set, the device manager, and lookup tables of nodes, queues, queue groups and agents. Init sizes
 * the client array. Load logs in if needed, fetches the license, and gets the site data from the
 * configuration service or a disk cache. It then builds the device manager and fills the tables
 * from the site rows. Each table is cleared before it is filled, so a later Load replaces the
 * entries rather than merging them.
 */
using System.Collections.Generic;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.RTClient;

namespace RTStatsSnapshotProcess
{
    public class Global
    {
        static Global s_instance;
        private RTClientWrapper[] m_clients;
        /// <summary>
        /// Init resets this to 0; apart from Init it changes only through ClientsConnected.
        /// </summary>
        private int m_clientsConnected = 0;
        private DeviceMgr m_deviceMgr;

        private readonly Dictionary<string, RTAgent> m_agents = new Dictionary<string, RTAgent>();
        private readonly SortedDictionary<int,Node> m_nodes = new SortedDictionary<int, Node>();
        private readonly Dictionary<string, StatQueueGrp> m_queueGrps = new Dictionary<string, StatQueueGrp>();
        private readonly Dictionary<string, StatQueue> m_queues = new Dictionary<string, StatQueue>();
        private DSYourSite m_dsYoursite;
        private int m_numberOfConnections = 0;

        internal int ClientsConnected
        {
            get { return m_clientsConnected; }
            set { m_clientsConnected = value; }
        }

        private Global()
        {
        }

        internal SortedDictionary<int,Node> Nodes
        {
            get { return m_nodes; }
        }

        internal DeviceMgr DeviceMgr { get { return m_deviceMgr; } }

        static Global()
        {
            s_instance = new Global();
        }

        internal DSYourSite Yoursite { get { return m_dsYoursite; } }
        internal RTClientWrapper[] Clients { get { return m_clients; } }

        internal int NumberOfConnections { get { return m_numberOfConnections; } }

        public static Global GetInstance()
        {
            return s_instance;
        }

        /// <summary>
        /// Replaces the client array with numberOfConnections empty slots, so wrappers stored
        /// before the call are no longer reachable through Clients.
        /// </summary>
        public void Init(int numberOfConnections)
        {
            m_numberOfConnections = numberOfConnections;
            m_clients = new RTClientWrapper[m_numberOfConnections];
            m_clientsConnected = 0;
        }

        public void Load(string host)
        {
			if (!Authentication.Instance.IsLoggedIn)
			{
				Authentication.Instance.LoginProcess(host, true, null, null);
			}

			// If the login did not succeed, nothing below runs and every table keeps its previous
			// contents.
			if(Authentication.Instance.IsLoggedIn)
			{
				//Let's get the license File from Enterprise Services
				jaltaRen.BAL.DataAnalysis.Devices.Global.License = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest { IncludeAllocationInformation = true }).License;

				DSYourSite ds = DSYoursiteLoader.GetDSYoursiteUsingConfigService();
				// A null result from the configuration service falls back to the disk cache. If
				// both are null, the site data, device manager and tables are left as they were.
				if (ds == null)
				{
					ds = DSYoursiteLoader.GetDSYoursiteUsingDiskCache();
				}

				if (ds != null)
				{
					jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS = ds;
					m_dsYoursite = ds;

					DeviceMgr deviceMgr = new StatisticMgr();
					deviceMgr.LoadBasic();
					// The manager is stored before the loaders run because GetDeviceByPkeyFromBAL
					// reads m_deviceMgr; the loaders also read Yoursite, which is assigned just
					// above.
					m_deviceMgr = deviceMgr;
					LoadNodes();
					LoadQueues();
					LoadQueueGroups();
					LoadAgents();
				}
			}
        }

        private Device GetDeviceByPkeyFromBAL(System.Guid pkey)
        {
            return m_deviceMgr.GetDeviceByPkey(pkey);
        }

        private void LoadNodes()
        {
            m_nodes.Clear();
            foreach (var nodeRow in GetInstance().Yoursite.tblEnterpriseConfig_Node)
            {
                // Keyed and sorted by NodeID, so a repeated NodeID keeps only the last row. Each
                // Node reads its connection settings as it is constructed.
                m_nodes[nodeRow.NodeID] = new Node(nodeRow);
            }
        }

        private void LoadQueues()
        {
            m_queues.Clear();
            foreach (var queueRow in GetInstance().Yoursite.tblConfig_Queue)
            {
                // Rows with no device for their Pkey, or with a device of another type, are
                // skipped. Devices with equal MakeKey values overwrite each other.
                var queue = GetDeviceByPkeyFromBAL(queueRow.Pkey) as Queue ;
                if (queue != null)
                {
                    m_queues[queue.MakeKey()] = new StatQueue(queue);
                }
            }
        }

        private void LoadQueueGroups()
        {
            m_queueGrps.Clear();
            foreach (var queueRow in GetInstance().Yoursite.tblConfig_QueueGroup)
            {
                var queueGrp = GetDeviceByPkeyFromBAL(queueRow.Pkey) as QueueGrp;
                if (queueGrp != null)
                {
                    m_queueGrps[queueGrp.MakeKey()] = new StatQueueGrp(queueGrp);
                }
            }
        }

        private void LoadAgents()
        {
            m_agents.Clear();
            foreach (var agentRow in GetInstance().Yoursite.tblConfig_Agent)
            {
                var agent = GetDeviceByPkeyFromBAL(agentRow.Pkey) as Agent;
                if (agent != null)
                {
                    m_agents[(agent).MakeKey()] = new RTAgent(agent);
                }
            }
        }

    }
}

/*
 * Builds in-memory DSYourSite datasets as test fixtures by filling its typed tables with rows that
 * have new Guid keys and fixed placeholder values. CreateBlankOnlySite lays down the base rows in
 * a fixed order (enterprise, site, cluster, lookups), because later rows read keys from earlier
 * ones at index 0. The public Add methods then append nodes, agents, queues, schedules, trunks,
 * groups and codes. Each returns the new row's key so callers can pass it to the linking methods.
 * Many helpers fall back to the first node, site or cluster row, so the base rows must exist
 * before they are called. DefaultClusterKey is the only state shared across calls:
 * CreateBlankOneNode sets it and the four-argument Add3300MiTAINode overload reads it.
 */
using System;
using System.Data;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace BAL.DataAnalysis.UnitTests.CallLinkingTests
{
    /// <summary>
    /// Keeps only the default cluster name and key between calls; every other method works on the
    /// dataset passed in. One factory can build several datasets, but DefaultClusterKey then holds
    /// the key from the last CreateBlankOneNode call.
    /// </summary>
    public class YoursiteFactory
    {
        #region members
        /// <summary>
        /// Name given to the extra cluster that CreateBlankOneNode adds; set it through
        /// DefaultClusterName before that call to use a different name.
        /// </summary>
        private string defaultClusterName = "ClusterName";
        #endregion

        #region properties
        /// <summary>
        /// Guid.Empty until CreateBlankOneNode runs; after that it is the key of the cluster that
        /// call added, not the key of the "Cluster_1" row from CreateBlankOnlySite.
        /// </summary>
        public Guid DefaultClusterKey { get; private set; }
        /// <summary>
        /// Read by CreateBlankOneNode when it names the cluster it adds; setting it later does not
        /// rename a row that already exists.
        /// </summary>
        public string DefaultClusterName
        {
            get { return defaultClusterName; }
            set { defaultClusterName = value; }
        }
        #endregion

        /// <summary>
        /// Returns a dataset with one enterprise, one site, one "Cluster_1" cluster, the node-type
        /// lookups and a single time interval, but no nodes. The order matters: CreateSiteRow reads
        /// the first enterprise row for its foreign key, and Add3300MiTAINode later reads the first
        /// time-interval row, so either index would fail on an empty table.
        /// </summary>
        public DSYourSite CreateBlankOnlySite()
        {
            var ds = new DSYourSite();

            CreateEnterpriseRow(ds);
            CreateSiteRow(ds);
            CreateClusterRow(ds);
            InitialiseLookups(ds);

            return ds;
        }

        /// <summary>
        /// Adds the base cluster row; AddNode falls back to the first cluster row, which is this
        /// one, when it is given Guid.Empty as the cluster key.
        /// </summary>
        private static void CreateClusterRow(DSYourSite ds)
        {
            var clusterRow = ds.tblEnterprise_ClusterName.NewtblEnterprise_ClusterNameRow();
            clusterRow.CreatedOn = DateTime.Now;
            clusterRow.ModifiedOn = DateTime.Now;
            clusterRow.Pkey = Guid.NewGuid();
            clusterRow.Name = "Cluster_1";
            ds.tblEnterprise_ClusterName.AddtblEnterprise_ClusterNameRow(clusterRow);
        }

        /// <summary>
        /// Adds the node types first, then the single time interval; neither lookup reads from the
        /// other.
        /// </summary>
        private static void InitialiseLookups(DSYourSite ds)
        {
            InitialiseNodeTypes(ds);
            InitialiseTimeIntervals(ds);
        }

        /// <summary>
        /// Adds a single interval with key 0, running from "00:00" to "00:15". The schedule helpers
        /// with fixed arguments pass 0 for every start and end time, and Add3300MiTAINode links its
        /// attribute row to this first interval row.
        /// </summary>
        private static void InitialiseTimeIntervals(DSYourSite ds)
        {
            var rw = ds.tblLookup_TimeInterval.NewtblLookup_TimeIntervalRow();
            rw.PKey = 0;
            rw.StartTime = "00:00";
            rw.EndTime = "00:15";
            rw.CreatedOn = DateTime.Now;
            rw.ModifiedOn = DateTime.Now;
            ds.tblLookup_TimeInterval.AddtblLookup_TimeIntervalRow(rw);
        }

        /// <summary>
        /// Adds one site tied to the first enterprise row, so CreateEnterpriseRow must already have
        /// run. AddNode and, through the node, AddAgent take their site from the first site row,
        /// which is this one.
        /// </summary>
        private static void CreateSiteRow(DSYourSite ds)
        {
            var siteRow = ds.tblEnterpriseConfig_Site.NewtblEnterpriseConfig_SiteRow();

            siteRow.Pkey = Guid.NewGuid();
            siteRow.Name = "Test Site";
            siteRow.IsSmartAlgorithmsEnabled = false;
            siteRow.FKEnterprise = ds.tblEnterpriseConfig_Enterprise[0].Pkey;
            siteRow.FKTimeZone = 1;
            siteRow.MailServer = String.Empty;
            siteRow.CreatedOn = DateTime.Now;
            siteRow.ModifiedOn = DateTime.Now;

            ds.tblEnterpriseConfig_Site.AddtblEnterpriseConfig_SiteRow(siteRow);
        }

        /// <summary>
        /// Sets every column of the enterprise row to a fixed value, with most license limits at
        /// zero, so the row is complete before it is added.
        /// </summary>
        private static void CreateEnterpriseRow(DSYourSite ds)
        {
            var entRow = ds.tblEnterpriseConfig_Enterprise.NewtblEnterpriseConfig_EnterpriseRow();

            entRow.Pkey = Guid.NewGuid();
            entRow.Name = "Test Ent";
            entRow.LastModified = DateTime.Now;
            entRow.LicenseSerialNumber = "1234";
            entRow.LicenseMaxVoice = 0;
            entRow.LicenseMaxVoiceMiTAI = 0;
            entRow.LicenseMaxWebCollaboration = 0;
            entRow.LicenseMaxiQueue = 0;
            entRow.LicenseMax6120Employees = 0;
            entRow.LicenseMaxChat = 0;
            entRow.LicenseMaxCostAllocationEmployees = 0;
            entRow.LicenseMaxCostAllocationMediaServers = 0;
            entRow.LicenseMaxEmail = 0;
            entRow.LicenseMaxOpenMedia = 0;
            entRow.LicenseMaxKnowledgeBase = 0;
            entRow.LicenseMaxMultiMediaAgents = 0;
            entRow.LicenseMaintenanceExpires = DateTime.Now;
            entRow.ServerIPAddress = "203.0.113.1";
            entRow.ServerAlternateHTTPPort = 1234;
            entRow.ServerIsUsingSSL = false;
            entRow.Maintenace_StartStopSQL = true;
            entRow.Maintenance_StartStopIIS = true;
            entRow.SuperAdvisorPort = 1234;
            entRow.SuperAuditorPort = 1344;
            entRow.Version = "1234";
            entRow.ZipFilesOlderThanXDays = 1;
            entRow.PurgeReportsOlderThanXDays = 0;
            entRow.DeleteConfigBackupFilesOlderThanXDays = 1;
            entRow.MaintMinutes = 1;
            entRow.IsDemo = 1;
            entRow.DemoExpires = DateTime.Now;
            entRow.SiteKey = "1234";
            entRow.IsLicensed = 1;
            entRow.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = Decimal.One;
            entRow.IsLicensedFor6125 = false;
            entRow.PurgeThreshold = 0;
            entRow.PurgeBackThresholdMB = 1;
            entRow.PurgingEnabled = true;
            entRow.WarnThreshold = 1;
            entRow.ReclaimSQLMemoryAfterPurge = true;
            entRow.IsLicensedForTrafficReporting = true;
            entRow.IsLicensedForSubscriberModule = true;
            entRow.PingPongProtectionMinutes = 10;
            entRow.ExchangeRouterOutboundPort = 2345;
            entRow.ShowWarrantyExpiredSystemMessage = true;
            entRow.CreatedOn = DateTime.Now;
            // Copies CreatedOn instead of reading the clock again, so both stamps on this row are
            // identical; the other rows read DateTime.Now twice, and their two values can differ
            // slightly.
            entRow.ModifiedOn = entRow.CreatedOn;
            entRow.SyncStamp = Guid.NewGuid();

            ds.tblEnterpriseConfig_Enterprise.AddtblEnterpriseConfig_EnterpriseRow(entRow);
        }

        /// <summary>
        /// Fills the node-type lookup with keys and names chosen by the caller instead of generated
        /// Guids. Node rows later carry a type number in FKNodeType.
        /// </summary>
        private static void InitialiseNodeTypes(DSYourSite ds)
        {
            AddNodeTypeRow(ds, 0, "Unknown");
            AddNodeTypeRow(ds, 1, "SX200ACD");
            AddNodeTypeRow(ds, 2, "SX2000ACD");
            AddNodeTypeRow(ds, 3, "SX200ACDwithRealTime");
            AddNodeTypeRow(ds, 4, "SX2000UCD");
            AddNodeTypeRow(ds, 5, "SX2000withMiTAI");
            AddNodeTypeRow(ds, 6, "Reserved6");
            AddNodeTypeRow(ds, 7, "MCCEmail");
            AddNodeTypeRow(ds, 8, "Reserved8");
            AddNodeTypeRow(ds, 9, "IQ6160");
            AddNodeTypeRow(ds, 10, "Motive");
            AddNodeTypeRow(ds, 11, "WallBoard");
            AddNodeTypeRow(ds, 12, "Reserved12");
            AddNodeTypeRow(ds, 14, "Reserved13");
            AddNodeTypeRow(ds, 15, "MCCWebChat");
            AddNodeTypeRow(ds, 16, "ICP3300");
            AddNodeTypeRow(ds, 17, "ICP3300withMiTAI");
            AddNodeTypeRow(ds, 18, "MCCOpenMedia");
            AddNodeTypeRow(ds, 19, "CCS6120");
        }

        /// <summary>
        /// Creates and appends one lookup row with the given key and name, and stamps both dates
        /// with the current time.
        /// </summary>
        private static void AddNodeTypeRow(DSYourSite ds, int pkey, string nodeTypeName)
        {
            var nodeRow = ds.tblLookup_NodeType.NewtblLookup_NodeTypeRow();
            nodeRow.PKey = pkey;
            nodeRow.Name = nodeTypeName;
            nodeRow.CreatedOn = DateTime.Now;
            nodeRow.ModifiedOn = DateTime.Now;
            ds.tblLookup_NodeType.AddtblLookup_NodeTypeRow(nodeRow);
        }

        #region unit test simulation setup data creation helpers

        /// <summary>
        /// Builds the base site, then adds a second cluster named DefaultClusterName and records
        /// its key in DefaultClusterKey. It then adds one node with node ID 1 in that cluster,
        /// without hot desking. Node ID 1 matches the default mediaID "1" that AddAgent uses, so
        /// agents added afterwards go to this node.
        /// </summary>
        public DSYourSite CreateBlankOneNode()
        {
            var dsYourSite = CreateBlankOnlySite();

            DefaultClusterKey = AddCluster(dsYourSite, DefaultClusterName);

            Add3300MiTAINode(dsYourSite, 1, false, DefaultClusterKey);

            return dsYourSite;
        }

        /// <summary>
        /// Adds a cluster row with the given name and returns its new key. Names are not checked,
        /// so two clusters can share a name; FindClusterKey then returns the one added first.
        /// </summary>
        public Guid AddCluster(DSYourSite yourSite, string clusterName)
        {
            var pkey = Guid.NewGuid();

            var clusterRow = yourSite.tblEnterprise_ClusterName.NewtblEnterprise_ClusterNameRow();

            clusterRow.Pkey = pkey;
            clusterRow.Name = clusterName;
            clusterRow.CreatedOn = DateTime.Now;
            clusterRow.ModifiedOn = DateTime.Now;

            yourSite.tblEnterprise_ClusterName.AddtblEnterprise_ClusterNameRow(clusterRow);

            return pkey;
        }

        /// <summary>
        /// Scans cluster rows in table order and returns the key of the first whose name matches
        /// exactly (case-sensitive string equality), or Guid.Empty when none does. Example: after
        /// CreateBlankOneNode with the default name, "Cluster_1" returns the base cluster and
        /// "ClusterName" returns DefaultClusterKey. If DefaultClusterName were set to "Cluster_1",
        /// both rows would match and the base one would win.
        /// </summary>
        public Guid FindClusterKey(DSYourSite yourSite, string clusterName)
        {
            foreach (DSYourSite.tblEnterprise_ClusterNameRow clusterRow in yourSite.tblEnterprise_ClusterName.Rows)
            {
                if (clusterRow.Name == clusterName)
                {
                    return clusterRow.Pkey;
                }
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Uses DefaultClusterKey, which is Guid.Empty unless CreateBlankOneNode has run; in that
        /// case AddNode places the node in the first cluster row.
        /// </summary>
        public Guid Add3300MiTAINode(DSYourSite d, int nodeID, bool hotesking)
        {
            return Add3300MiTAINode(d, nodeID, hotesking, DefaultClusterKey);
        }

        /// <summary>
        /// Adds the node through AddNode, changes its type, then adds its attribute row. The
        /// attribute row is linked to the node both by FKNode and by setting the parent row
        /// relation. It is also linked to the first time-interval row, so the lookups from
        /// CreateBlankOnlySite must already exist. ClusterID is the node ID as text, e.g. node 1
        /// gives "1".
        /// </summary>
        public Guid Add3300MiTAINode(DSYourSite d, int nodeID, bool hotesking, Guid clusterPkey)
        {
            Guid nodePkey = AddNode(d, nodeID, clusterPkey);

            // Replaces the SX2000ACD type that AddNode assigns.
            d.tblEnterpriseConfig_Node.FindByPkey(nodePkey).FKNodeType = (Int32)NodeTypes.ICP3300withMiTAI;

            var nodeAttr = d.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.NewtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow();
            nodeAttr.Pkey = Guid.NewGuid();
            nodeAttr.FKNode = nodePkey;
            nodeAttr.HasACDHotDesking = hotesking;
            nodeAttr.MiTAIPort = 8080;
            nodeAttr.tblEnterpriseConfig_NodeRow = d.tblEnterpriseConfig_Node.FindByPkey(nodePkey);
            nodeAttr.tblLookup_TimeIntervalRow = d.tblLookup_TimeInterval[0];
            nodeAttr.ClusterID = nodeID.ToString();
            nodeAttr.CreatedOn = DateTime.Now;
            nodeAttr.ModifiedOn = DateTime.Now;
            d.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(nodeAttr);

            return nodePkey;
        }

        /// <summary>
        /// Passes Guid.Empty as the cluster key, so AddNode places the node in the first cluster
        /// row; this method has no parameter for choosing a cluster.
        /// </summary>
        public Guid AddSX200Node(DSYourSite d, int nodeID, bool is24HourClockFormat)
        {
            var nodePkey = AddNode(d, nodeID, Guid.Empty);

            // Overrides the type AddNode set, so the node is typed as an SX200 node.
            d.tblEnterpriseConfig_Node.FindByPkey(nodePkey).FKNodeType = (Int32)NodeTypes.SX200ACD;

            var nodeAttr = d.tblEnterpriseConfig_Node_Attributes_SX200.NewtblEnterpriseConfig_Node_Attributes_SX200Row();
            nodeAttr.Pkey = Guid.NewGuid();
            nodeAttr.FKNode = nodePkey;
            nodeAttr.Is24HourClockFormat = is24HourClockFormat;
            nodeAttr.tblEnterpriseConfig_NodeRow = d.tblEnterpriseConfig_Node.FindByPkey(nodePkey);
            nodeAttr.CreatedOn = DateTime.Now;
            nodeAttr.ModifiedOn = DateTime.Now;
            d.tblEnterpriseConfig_Node_Attributes_SX200.AddtblEnterpriseConfig_Node_Attributes_SX200Row(nodeAttr);

            return nodePkey;
        }

        /// <summary>
        /// Places the node on the first site row.
        /// </summary>
        public Guid AddNode(DSYourSite d, int nodeID, Guid clusterPkey)
        {
            return AddNode(d, nodeID, d.tblEnterpriseConfig_Site[0].Pkey, clusterPkey);
        }

        /// <summary>
        /// Builds a node row with fixed network settings and SX2000ACD as its type;
        /// Add3300MiTAINode and AddSX200Node overwrite that type afterwards. The cluster is
        /// clusterPkey when it is not Guid.Empty and the first cluster row otherwise. For example,
        /// the Guid.Empty from AddSX200Node yields the "Cluster_1" key on a site built by
        /// CreateBlankOnlySite. nodeID is not checked for duplicates; GetMediaRow picks the first
        /// node with a matching ID.
        /// </summary>
        public Guid AddNode(DSYourSite d, int nodeID, Guid sitePkey, Guid clusterPkey)
        {
            // Fallback key taken from the first cluster row already in the table; it is used only
            // when clusterPkey is Guid.Empty.
            var clusterKey = GetClusterKey(d);
            var row = d.tblEnterpriseConfig_Node.NewtblEnterpriseConfig_NodeRow();
            row.Pkey = Guid.NewGuid();
            row.NodeID = nodeID;
            row.Name = "Test Node";
            row.LastModified = DateTime.Now;
            row.IPAddress = "192.168.1.1";
            row.IPPort = 1234;
            row.IgnoreAllAgentSecondaryLines = false;
            row.FKNodeType = (Int32)NodeTypes.SX2000ACD;
            row.FKSite = sitePkey;
            row.BindToThisIPOnly = true;
            if (clusterPkey != Guid.Empty)
            {
                row.FKClusterName = clusterPkey;
            }
            else
            {
                row.FKClusterName = clusterKey;
            }
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;
            d.tblEnterpriseConfig_Node.AddtblEnterpriseConfig_NodeRow(row);

            return row.Pkey;
        }

        /// <summary>
        /// Returns the key of the first cluster row in table order.
        /// </summary>
        private static Guid GetClusterKey(DSYourSite d)
        {
            var row = d.tblEnterprise_ClusterName[0];
            return row != null ? row.Pkey : Guid.Empty;
        }

        /// <summary>
        /// Uses the default mediaID "1", so the agent goes to the node whose NodeID is 1, or to the
        /// first node if none has that ID.
        /// </summary>
        public Guid AddAgent(DSYourSite d, int reporting, bool createEmployee)
        {
            return AddAgent(d, reporting, createEmployee, "1");
        }

        /// <summary>
        /// Resolves the node first, then creates the employee if asked, then the agent row. The
        /// agent's site is read from the node's parent site row, so the node must belong to a site
        /// in this dataset. reporting is stored as text, e.g. 2000 becomes "2000" on both the agent
        /// and the employee. Without createEmployee, FKEmployee is left unset.
        /// </summary>
        public Guid AddAgent(DSYourSite d, int reporting, bool createEmployee, string mediaID)
        {
            var employeeKey = Guid.Empty;

            var mediaRow = GetMediaRow(d, mediaID);

            if (createEmployee)
            {
                employeeKey = AddEmployee(d, reporting);
            }

            var agentRow = d.tblConfig_Agent.NewtblConfig_AgentRow();
            agentRow.Auto_Programmed = true;
            agentRow.FirstName = "Alex";
            if (createEmployee)
            {
                agentRow.FKEmployee = employeeKey;
            }
            agentRow.FKNode = mediaRow.Pkey;
            agentRow.FKSite = mediaRow.tblEnterpriseConfig_SiteRow.Pkey;
            agentRow.Last_Modified = DateTime.Now;
            agentRow.LastName = "Sample";
            agentRow.Pkey = Guid.NewGuid();
            agentRow.Reporting = reporting.ToString();
            agentRow.CreatedOn = DateTime.Now;
            agentRow.ModifiedOn = DateTime.Now;

            d.tblConfig_Agent.AddtblConfig_AgentRow(agentRow);

            return agentRow.Pkey;
        }

        /// <summary>
        /// Adds an employee with fixed names and empty optional text fields, storing reporting as
        /// text; AddAgent links an agent to the key returned here.
        /// </summary>
        public Guid AddEmployee(DSYourSite d, int reporting)
        {
            var empRow = d.tblConfig_Employee.NewtblConfig_EmployeeRow();
            empRow.Active_Date = DateTime.Now;
            empRow.Auto_Programmed = true;
            empRow.EmailAddress = String.Empty;
            empRow.FirstName = "Alex";
            empRow.IsScheduled = false;
            empRow.IsSupervisor = false;
            empRow.Last_Modified = DateTime.Now;
            empRow.LastName = "Sample";
            empRow.MiddleName = "";
            empRow.NickName = "";
            empRow.Pkey = Guid.NewGuid();
            empRow.Reporting = reporting.ToString();
            empRow.CreatedOn = DateTime.Now;
            empRow.ModifiedOn = DateTime.Now;

            d.tblConfig_Employee.AddtblConfig_EmployeeRow(empRow);

            return empRow.Pkey;
        }

        /// <summary>
        /// Starts from the first node row and, only when mediaID parses as an integer, replaces it
        /// with the first node whose NodeID equals that number. Example: with nodes 1 and 2, "2"
        /// gives node 2, while "7" or "x" gives the first node. Reading the first row fails when
        /// there are no nodes.
        /// </summary>
        private static DSYourSite.tblEnterpriseConfig_NodeRow GetMediaRow(DSYourSite d, string mediaID)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow mediaRow = d.tblEnterpriseConfig_Node[0];
            int mediaIDAsInt;
            if (Int32.TryParse(mediaID, out mediaIDAsInt))
            {
                foreach (DSYourSite.tblEnterpriseConfig_NodeRow mediaRowLoop in d.tblEnterpriseConfig_Node.Rows)
                {
                    if (mediaRowLoop.NodeID == mediaIDAsInt)
                    {
                        mediaRow = mediaRowLoop;
                        break;
                    }
                }
            }
            return mediaRow;
        }

        /// <summary>
        /// Puts the extension on the first node row.
        /// </summary>
        public Guid AddExtn(DSYourSite d, string dialable)
        {
            return AddExtn(d, d.tblEnterpriseConfig_Node[0].Pkey, dialable);
        }

        /// <summary>
        /// Stores the dialable string in Reporting and always uses the active extension type.
        /// </summary>
        public Guid AddExtn(DSYourSite d, Guid mediaID, string dialable)
        {
            var extnRow = d.tblConfig_Extension.NewtblConfig_ExtensionRow();
            extnRow.Auto_Programmed = true;
            extnRow.FKExtensionType = (Int32)ExtensionTypes.ActiveExtension;
            extnRow.FKNode = mediaID;
            extnRow.IsCosted = false;
            extnRow.Last_Modified = DateTime.Now;
            extnRow.Name = "Jordan Sample";
            extnRow.Pkey = Guid.NewGuid();
            extnRow.Reporting = dialable;
            extnRow.CreatedOn = DateTime.Now;
            extnRow.ModifiedOn = DateTime.Now;

            d.tblConfig_Extension.AddtblConfig_ExtensionRow(extnRow);

            return extnRow.Pkey;
        }

        /// <summary>
        /// Works like the overload above but with a type chosen by the caller, stored as
        /// type.GetHashCode(). For an enum backed by Int32, this is the same number the (Int32)
        /// cast gives.
        /// </summary>
        public Guid AddExtn(DSYourSite d, Guid mediaID, string dialable, ExtensionTypes type)
        {
            var extnRow = d.tblConfig_Extension.NewtblConfig_ExtensionRow();
            extnRow.Auto_Programmed = true;
            extnRow.FKExtensionType = type.GetHashCode();
            extnRow.FKNode = mediaID;
            extnRow.IsCosted = false;
            extnRow.Last_Modified = DateTime.Now;
            extnRow.Name = "Jordan Sample";
            extnRow.Pkey = Guid.NewGuid();
            extnRow.Reporting = dialable;
            extnRow.CreatedOn = DateTime.Now;
            extnRow.ModifiedOn = DateTime.Now;

            d.tblConfig_Extension.AddtblConfig_ExtensionRow(extnRow);

            return extnRow.Pkey;
        }


        /// <summary>
        /// Adds an agent group on the first node and uses reporting as text for both Dialable and
        /// Reporting, e.g. 101 gives "101" for both.
        /// </summary>
        public Guid AddAgentGroup(DSYourSite d, int reporting)
        {
            var row = d.tblConfig_AgentGroup.NewtblConfig_AgentGroupRow();

            row.Auto_Programmed = true;
            row.Dialable = reporting.ToString();
            row.FKNode = d.tblEnterpriseConfig_Node[0].Pkey;
            row.Name = "Test";
            row.Pkey = Guid.NewGuid();
            row.Reporting = reporting.ToString();
            row.Last_Modified = DateTime.Now;
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;

            d.tblConfig_AgentGroup.AddtblConfig_AgentGroupRow(row);

            return row.Pkey;
        }

        /// <summary>
        /// Forwards with zero for every start and end time and all seven days enabled.
        /// </summary>
        public Guid AddQueueSchedule(DSYourSite ds, string description)
        {
            return AddQueueSchedule(ds, description,
                                    0, 0, true,
                                    0, 0, true,
                                    0, 0, true,
                                    0, 0, true,
                                    0, 0, true,
                                    0, 0, true,
                                    0, 0, true, Guid.NewGuid());
        }

        /// <summary>
        /// Reuses the first exclusion days list if one exists and creates one otherwise, so
        /// repeated calls share a single list. The schedule itself is built by the 24-argument
        /// AddSchedule. The key returned is the schedule's; pair it with a queue through
        /// LinkQueueToSchedule.
        /// </summary>
        public Guid AddQueueSchedule(DSYourSite ds, string description,
                               int monStart, int monEnd, bool monEnabled,
                               int tuesStart, int tuesEnd, bool tuesEnabled,
                               int wedStart, int wedEnd, bool wedEnabled,
                               int thursStart, int thursEnd, bool thursEnabled,
                               int friStart, int friEnd, bool friEnabled,
                               int satStart, int satEnd, bool satEnabled,
                               int sunStart, int sunEnd, bool sunEnabled,
                               Guid queueKey)
        {
            Guid edlKey = ds.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? ds.tblConfig_Schedule_ExclusionDaysList[0].PKey : AddExclusionList(ds);
            return AddSchedule(ds, edlKey, description,
                  monStart, monEnd, monEnabled,
                  tuesStart, tuesEnd, tuesEnabled,
                  wedStart, wedEnd, wedEnabled,
                  thursStart, thursEnd, thursEnabled,
                  friStart, friEnd, friEnabled,
                  satStart, satEnd, satEnabled,
                  sunStart, sunEnd, sunEnabled);
        }

        /// <summary>
        /// Adds a queue attribute row that points both FKSchedule and FKQueueControlSchedule at the
        /// same schedule, with queue control on and synchronization off. It returns the attribute
        /// row's key, not the schedule's.
        /// </summary>
        public Guid LinkQueueToSchedule(DSYourSite ds, Guid queueKey, Guid scheduleKey)
        {
            var row = ds.tblConfig_Attributes_Mitai_Queue.NewtblConfig_Attributes_Mitai_QueueRow();

            row.Pkey = Guid.NewGuid();
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;
            row.EnableQueueControl = true;
            row.EnableQueueSyncronization = false;
            row.FKQueue = queueKey;
            row.FKSchedule = scheduleKey;
            row.FKQueueControlSchedule = scheduleKey;
            row.QueueUnavailableOutsideScheduleHours = false;

            ds.tblConfig_Attributes_Mitai_Queue.AddtblConfig_Attributes_Mitai_QueueRow(row);

            return row.Pkey;
        }

        /// <summary>
        /// Creates a new exclusion list and schedule on every call, unlike AddQueueSchedule, which
        /// reuses the first list. The schedule has Monday disabled and the other six days enabled,
        /// with all times 0. It becomes the queue's business-hour profile.
        /// </summary>
        public Guid AddQueue(DSYourSite d, string reporting, string dialable)
        {
            var edl = AddExclusionList(d);
            var scheduleKey = AddSchedule(d, edl, "Test",
                    0, 0, false,
                    0, 0, true,
                    0, 0, true,
                    0, 0, true,
                    0, 0, true,
                    0, 0, true,
                    0, 0, true
                    );

            return AddQueue(d, reporting, scheduleKey, dialable);
        }

        /// <summary>
        /// Adds the queue on the first node with fixed service-level figures. scheduleKey is stored
        /// as its business-hour profile, and dialable and reporting are kept as given, so
        /// GetQueueRow can find the queue by dialable.
        /// </summary>
        public Guid AddQueue(DSYourSite ds, string reporting, Guid scheduleKey, string dialable)
        {
            var row = ds.tblConfig_Queue.NewtblConfig_QueueRow();

            row.Auto_Programmed = true;
            row.Dialable = dialable;
            row.FKBusinessHourProfileForRealTimeAndReporting = scheduleKey;
            row.FKNode = ds.tblEnterpriseConfig_Node[0].Pkey;
            row.GenerateRealTimeStatsDuringBusHoursOnly = true;
            row.Last_Modified = DateTime.Now;
            row.Name = "Test Queue";
            row.Pkey = Guid.NewGuid();
            row.Reporting = reporting;
            row.Service_Level = 10;
            row.ServiceLevelGoalPercentage = 80;
            row.Short_Abd = 10;
            row.Short_Talk = 10;
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;

            ds.tblConfig_Queue.AddtblConfig_QueueRow(row);

            return row.Pkey;
        }

        /// <summary>
        /// Enables all seven days and forwards the times to the full overload.
        /// </summary>
        public Guid AddSchedule(DSYourSite d, Guid exclusionListKey, string description, int monStart, int monEnd,
                            int tuesStart, int tuesEnd, int wedStart, int wedEnd, int thursStart, int thursEnd,
                            int friStart, int friEnd, int satStart, int satEnd, int sunStart, int sunEnd)
        {
            return AddSchedule(d, exclusionListKey, description, monStart, monEnd, true, tuesStart, tuesEnd, true, wedStart, wedEnd, true, thursStart, thursEnd, true, friStart, friEnd, true, satStart, satEnd, true, sunStart, sunEnd, true); 
        }

        /// <summary>
        /// Copies each day's start, end and enabled flag into the matching columns. Times are
        /// stored as given, with no check that a start comes before its end. Zero, the value the
        /// fixed-argument helpers pass, is also the key of the single time-interval row.
        /// </summary>
        public Guid AddSchedule(DSYourSite d, Guid exclusionListKey, string description, int monStart, int monEnd, bool monEnabled,
                            int tuesStart, int tuesEnd, bool tuesEnabled, int wedStart, int wedEnd, bool wedEnabled, int thursStart, int thursEnd, bool thursEnabled,
                            int friStart, int friEnd, bool friEnabled, int satStart, int satEnd, bool satEnabled, int sunStart, int sunEnd, bool sunEnabled)
        {
            var row = d.tblConfig_Schedule.NewtblConfig_ScheduleRow();

            row.Description = description;

            row.FKExclusionDaysList = exclusionListKey;
            row.FKMonStartTime = monStart;
            row.FKMonEndTime = monEnd;
            row.FKTuesStartTime = tuesStart;
            row.FKTuesEndTime = tuesEnd;
            row.FKWedStartTime = wedStart;
            row.FKWedEndTime = wedEnd;
            row.FKThursStartTime = thursStart;
            row.FKThursEndTime = thursEnd;
            row.FKFriStartTime = friStart;
            row.FKFriEndTime = friEnd;
            row.FKSatStartTime = satStart;
            row.FKSatEndTime = satEnd;
            row.FKSunStartTime = sunStart;
            row.FKSunEndTime = sunEnd;
            row.IsMonEnabled = monEnabled;
            row.IsTueEnabled = tuesEnabled;
            row.IsWedEnabled = wedEnabled;
            row.IsThuEnabled = thursEnabled;
            row.IsFriEnabled = friEnabled;
            row.IsSatEnabled = satEnabled;
            row.IsSunEnabled = sunEnabled;

            row.LastModified = DateTime.Now;
            row.Pkey = Guid.NewGuid();
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;

            d.tblConfig_Schedule.AddtblConfig_ScheduleRow(row);

            return row.Pkey;
        }

        /// <summary>
        /// Adds a named exclusion days list and returns its key; AddQueue and AddQueueSchedule pass
        /// that key into the schedule they create.
        /// </summary>
        public Guid AddExclusionList(DSYourSite d)
        {
            var row = d.tblConfig_Schedule_ExclusionDaysList.NewtblConfig_Schedule_ExclusionDaysListRow();

            row.Name = "EDL TEST";
            row.PKey = Guid.NewGuid();
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;

            d.tblConfig_Schedule_ExclusionDaysList.AddtblConfig_Schedule_ExclusionDaysListRow(row);

            return row.PKey;
        }

        /// <summary>
        /// Puts the trunk on the first node row.
        /// </summary>
        public Guid AddTrunk(DSYourSite d, string reporting)
        {
            return AddTrunk(d, d.tblEnterpriseConfig_Node[0].Pkey, reporting);
        }

        /// <summary>
        /// Adds a trunk on the given node and keeps reporting as given; the key returned can go
        /// into the members array of AddTrunkGrp.
        /// </summary>
        public Guid AddTrunk(DSYourSite d, Guid media, string reporting)
        {
            var row = d.tblConfig_Trunk.NewtblConfig_TrunkRow();

            row.Auto_Programmed = true;
            row.FKNode = media;
            row.Last_Modified = DateTime.Now;
            row.Name = "Test";
            row.Pkey = Guid.NewGuid();
            row.Reporting = reporting;
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;
            d.tblConfig_Trunk.AddtblConfig_TrunkRow(row);

            return row.Pkey;
        }

        /// <summary>
        /// Adds an account code with no node link; accountCodeID is stored in Reporting.
        /// </summary>
        public Guid AddAccountCode(DSYourSite d, string accountCodeID, bool isClassificationCode)
        {
            var row = d.tblConfig_AccountCode.NewtblConfig_AccountCodeRow();

            row.Pkey = Guid.NewGuid();
            row.Auto_Programmed = true;
            row.IsClassificationCodeEnabled = isClassificationCode;
            row.Reporting = accountCodeID;
            row.CreatedOn = DateTime.Now;
            row.Last_Modified = DateTime.Now;
            row.ModifiedOn = DateTime.Now;

            d.tblConfig_AccountCode.AddtblConfig_AccountCodeRow(row);
            return row.Pkey;
        }

        /// <summary>
        /// Adds a make-busy reason code, with makeBusyID in Reporting and makeBusyName as Name.
        /// </summary>
        public Guid AddMakeBusyCode(DSYourSite d, string makeBusyID, string makeBusyName)
        {
            var row = d.tblConfig_MakeBusyReasonCode.NewtblConfig_MakeBusyReasonCodeRow();
            row.Pkey = Guid.NewGuid();
            row.Auto_Programmed = true;
            row.CreatedOn = DateTime.Now;
            row.Last_Modified = DateTime.Now;
            row.ModifiedOn = DateTime.Now;
            row.Name = makeBusyName;
            row.Reporting = makeBusyID;
            d.tblConfig_MakeBusyReasonCode.AddtblConfig_MakeBusyReasonCodeRow(row);
            return row.Pkey;
        }

        /// <summary>
        /// Adds a DND reason code the same way, with reasonCodeId in Reporting. Unlike the
        /// make-busy helper, it sets no auto-programmed flag and no Last_Modified.
        /// </summary>
        public Guid AddDndReasonCode(DSYourSite d, string reasonCodeId, string reasonCodeName)
        {
            var row = d.tblConfig_DNDReasonCode.NewtblConfig_DNDReasonCodeRow();
            row.Pkey = Guid.NewGuid();
            row.ModifiedOn = DateTime.Now;
            row.CreatedOn = DateTime.Now;
            row.Reporting = reasonCodeId;
            row.Name = reasonCodeName;

            d.tblConfig_DNDReasonCode.AddtblConfig_DNDReasonCodeRow(row);
            return row.Pkey;
        }

        /// <summary>
        /// Builds a one-node site, then adds one agent (reporting 2000, with an employee), one
        /// agent group (101) and one queue (reporting "P100", dialable "10100"). Their keys must
        /// exist before the two membership rows are added. Those rows put the agent in the group
        /// and let the group answer the queue at position 1. Tests can fetch the rows back with
        /// GetAgentRow(ds, "2000"), GetAgentGroupRow(ds, "101") and GetQueueRow(ds, "10100").
        /// </summary>
        public DSYourSite CreateOneQueueOneAgentGroupOneAgent()
        {
            var siteDS = CreateBlankOneNode();

            var agentKey = AddAgent(siteDS, 2000, true);
            var agentGroupKey = AddAgentGroup(siteDS, 101);
            var queueKey = AddQueue(siteDS, "P100", "10100");

            AddAgentToAgentGroup(siteDS, agentKey, agentGroupKey);
            AddAgentGroupToQueue(siteDS, agentGroupKey, queueKey, 1);

            return siteDS;
        }

        /// <summary>
        /// Adds one membership row and stores answerByPosition as given. The method makes no check
        /// on the two keys it links and returns no key.
        /// </summary>
        public void AddAgentGroupToQueue(DSYourSite d, Guid agentGroup, Guid queue, int answerByPosition)
        {
            var row = d.tblConfig_QueueAgentGroupMembers.NewtblConfig_QueueAgentGroupMembersRow();

            row.AnswerByPosition = answerByPosition;
            row.FKAgentGroup = agentGroup;
            row.FKQueue = queue;
            row.Pkey = Guid.NewGuid();

            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;
            d.tblConfig_QueueAgentGroupMembers.AddtblConfig_QueueAgentGroupMembersRow(row);
        }

        /// <summary>
        /// Puts the trunk group on the first node row.
        /// </summary>
        public Guid AddTrunkGrp(DSYourSite ds, string reporting, Guid[] members)
        {
            return AddTrunkGrp(ds, ds.tblEnterpriseConfig_Node[0].Pkey, reporting, members);
        }

        /// <summary>
        /// Adds the group row first so its key exists, then one member row per trunk key in
        /// members, in array order. An empty array gives a group with no members. A null array
        /// fails at members.Length after the group row has already been added.
        /// </summary>
        public Guid AddTrunkGrp(DSYourSite ds, Guid nodePkey, string reporting, Guid[] members)
        {
            var tg = ds.tblConfig_TrunkGroup.NewtblConfig_TrunkGroupRow();

            tg.CallCosting_DoNotCostCalls = false;
            tg.CallCosting_IsIntraSwitch = false;

            tg.Name = "TG";
            tg.Pkey = Guid.NewGuid();
            tg.Reporting = reporting;
            tg.FKNode = nodePkey;
            tg.CreatedOn = DateTime.Now;
            tg.ModifiedOn = DateTime.Now;

            tg.Last_Modified = DateTime.Now;
            ds.tblConfig_TrunkGroup.AddtblConfig_TrunkGroupRow(tg);

            for (int i = 0; i < members.Length; ++i)
            {
                var tgm = ds.tblConfig_TrunkGroupMembers.NewtblConfig_TrunkGroupMembersRow();
                tgm.FKTrunk = members[i];
                tgm.FKTrunkGroup = tg.Pkey;
                tgm.CreatedOn = DateTime.Now;
                tgm.ModifiedOn = DateTime.Now;
                ds.tblConfig_TrunkGroupMembers.AddtblConfig_TrunkGroupMembersRow(tgm);
            }

            return tg.Pkey;
        }

        /// <summary>
        /// Adds a queue group with no node link, then one member row per queue key in members;
        /// empty and null arrays behave as in AddTrunkGrp.
        /// </summary>
        public Guid AddQueueGrp(DSYourSite ds, string reporting, Guid[] members)
        {
            var qg = ds.tblConfig_QueueGroup.NewtblConfig_QueueGroupRow();
            qg.Pkey = Guid.NewGuid();
            qg.Auto_Programmed = false;
            qg.Last_Modified = DateTime.Now;
            qg.Name = "QG";
            qg.Reporting = reporting;
            qg.CreatedOn = DateTime.Now;
            qg.ModifiedOn = DateTime.Now;
            ds.tblConfig_QueueGroup.AddtblConfig_QueueGroupRow(qg);

            for (int i = 0; i < members.Length; ++i)
            {
                var qgm = ds.tblConfig_QueueGroupMembers.NewtblConfig_QueueGroupMembersRow();
                qgm.FKQueue = members[i];
                qgm.FKQueueGroup = qg.Pkey;
                qgm.CreatedOn = DateTime.Now;
                qgm.ModifiedOn = DateTime.Now;
                ds.tblConfig_QueueGroupMembers.AddtblConfig_QueueGroupMembersRow(qgm);
            }

            return qg.Pkey;
        }

        /// <summary>
        /// Adds one row linking the agent to the agent group; the method returns nothing, so the
        /// caller cannot get the link row's key.
        /// </summary>
        public void AddAgentToAgentGroup(DSYourSite ds, Guid agentKey, Guid agentGroupKey)
        {
            var agm = ds.tblConfig_AgentGroupMembers.NewtblConfig_AgentGroupMembersRow();
            agm.Pkey = Guid.NewGuid();
            agm.FKAgent = agentKey;
            agm.FKAgentGroup = agentGroupKey;
            agm.CreatedOn = DateTime.Now;
            agm.ModifiedOn = DateTime.Now;
            ds.tblConfig_AgentGroupMembers.AddtblConfig_AgentGroupMembersRow(agm);
        }

        /// <summary>
        /// Returns the first agent group whose Reporting equals the text exactly; First throws
        /// InvalidOperationException when none matches.
        /// </summary>
        public DSYourSite.tblConfig_AgentGroupRow GetAgentGroupRow(DSYourSite dsYourSite, string reporting)
        {
            return dsYourSite.tblConfig_AgentGroup.Rows.OfType<DSYourSite.tblConfig_AgentGroupRow>().Where(row => row.Reporting == reporting).First();
        }

        /// <summary>
        /// Runs the same lookup over agents by Reporting, e.g. "2000" finds the agent from
        /// CreateOneQueueOneAgentGroupOneAgent; it throws when none matches.
        /// </summary>
        public DSYourSite.tblConfig_AgentRow GetAgentRow(DSYourSite dsYourSite, string reporting)
        {
            return dsYourSite.tblConfig_Agent.Rows.OfType<DSYourSite.tblConfig_AgentRow>().Where(row => row.Reporting == reporting).First();
        }

        /// <summary>
        /// Matches on Dialable rather than Reporting, so a queue added with reporting "P100" and
        /// dialable "10100" is found with "10100"; it throws when none matches.
        /// </summary>
        public DSYourSite.tblConfig_QueueRow GetQueueRow(DSYourSite dsYourSite, string dialable)
        {
            return dsYourSite.tblConfig_Queue.Rows.OfType<DSYourSite.tblConfig_QueueRow>().Where(row => row.Dialable == dialable).First();
        }
        #endregion
    }
}

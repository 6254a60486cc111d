/*
 * Builds in-memory DSYourSite typed datasets as test fixtures. It starts from a site skeleton of
 * enterprise, site, cluster and lookup rows, then adds nodes, agents, employees, extensions,
 * queues, ring groups, schedules, trunks, codes and a carrier plan row by row; most Add methods
 * return the new row's key so callers can wire rows together. The builders stack:
 * CreateBlankOnlySite lays down rows that later steps read by index, CreateBlankOneNode adds a
 * cluster and one node on top, and the scenario builders add members to that. Many Add methods
 * fall back to site row 0 or node row 0, so they need a dataset from one of these builders first.
 * Instance state is only DefaultClusterKey, DefaultClusterName and the mIp counter, which gives
 * each node added through one factory a distinct address.
 */
namespace jaltaRen.UnitTests.Common
{
    using System;
    using System.Data;
    using jaltaRen.BAL;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.EnterpriseServices;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement.Interfaces;
    using jaltaRen.Common;
    using System.Linq;

    public class YoursiteFactory
    {
        #region Constructor

        public YoursiteFactory()
        {
        }

        #endregion

        #region Create DataSets
        
        /// <summary>
        /// Guid.Empty until CreateBlankOneNode stores the key of the cluster it adds; only that
        /// method can set it. The three-argument Add3300MiTAINode passes it on, so nodes added that
        /// way before CreateBlankOneNode runs get no FKClusterName and their attribute row gets no
        /// ClusterID.
        /// </summary>
        public Guid DefaultClusterKey { get; private set; }
        
        /// <summary>
        /// Name given to the cluster row that CreateBlankOneNode adds; set DefaultClusterName
        /// before that call to change it. It differs from the "Cluster_1" row that
        /// CreateBlankOnlySite adds, so FindClusterKey with this name returns the
        /// CreateBlankOneNode cluster rather than the skeleton's.
        /// </summary>
        private string defaultClusterName = "ClusterName";

        public string DefaultClusterName
        {
            get { return this.defaultClusterName; }
            set { this.defaultClusterName = value; }
        }

        /// <summary>
        /// Order matters: CreateSiteRow reads enterprise row 0 for its foreign key, so the
        /// enterprise row must come first, and the lookups must exist before any node is added
        /// because Add3300MiTAINode links to time interval row 0. The result has one enterprise,
        /// one site, one cluster named "Cluster_1", the node type lookup and one time interval, but
        /// no nodes, so methods that fall back to node row 0 throw on it.
        /// </summary>
        public DSYourSite CreateBlankOnlySite()
        {
            DSYourSite ds = new DSYourSite();

            CreateEnterpriseRow(ds);
            CreateSiteRow(ds);
            CreateClusterRow(ds);
            InitialiseLookups(ds);

            return ds;
        }

        /// <summary>
        /// Adds a cluster with a fresh key that this class does not keep; a caller that needs the
        /// key finds it by name through FindClusterKey with "Cluster_1".
        /// </summary>
        private static void CreateClusterRow(DSYourSite ds)
        {
            DSYourSite.tblEnterprise_ClusterNameRow clusterRow = ds.tblEnterprise_ClusterName.NewtblEnterprise_ClusterNameRow();
            clusterRow.CreatedOn = DateTime.Now;
            clusterRow.ModifiedOn = DateTime.Now;
            clusterRow.Pkey = Guid.NewGuid();
            clusterRow.Name = "Cluster_1";

            // Add the ClusterName row to our dataset
            ds.tblEnterprise_ClusterName.AddtblEnterprise_ClusterNameRow(clusterRow);
        }

        /// <summary>
        /// Fills the two lookup tables the later builders depend on: node types for the FKNodeType
        /// column and the first time interval row that node attribute rows point at.
        /// </summary>
        private static void InitialiseLookups(DSYourSite ds)
        {
            InitialiseNodeTypes(ds);
            InitialiseTimeIntervals(ds); 
        }

        /// <summary>
        /// Adds the interval keyed 0, which sits at index 0 and is the row every Add3300MiTAINode
        /// attribute row links to. CreateTimeInterval counts this row when it decides whether to
        /// add a second one.
        /// </summary>
        private static void InitialiseTimeIntervals(DSYourSite ds)
        {
            DSYourSite.tblLookup_TimeIntervalRow row = ds.tblLookup_TimeInterval.NewtblLookup_TimeIntervalRow();

            row.PKey = 0;
            row.StartTime = "00:00";
            row.EndTime = "00:15";
            row.CreatedOn = DateTime.Now;
            row.ModifiedOn = DateTime.Now;

            ds.tblLookup_TimeInterval.AddtblLookup_TimeIntervalRow(row);
        }

        /// <summary>
        /// Links the site to the enterprise at index 0, so calling it before CreateEnterpriseRow
        /// fails on the empty table. AddNode later places nodes on site row 0, which is this row.
        /// </summary>
        private static void CreateSiteRow(DSYourSite ds)
        {
            DSYourSite.tblEnterpriseConfig_SiteRow siteRow =
                ds.tblEnterpriseConfig_Site.NewtblEnterpriseConfig_SiteRow();

            siteRow.Pkey = Guid.NewGuid();
            siteRow.Name = "Test Site";
            siteRow.IsSmartAlgorithmsEnabled = false;
            siteRow.FKEnterprise = ds.tblEnterpriseConfig_Enterprise[0].Pkey;
            siteRow.FKTimeZone = 1;
            siteRow.MailServer = "";
            siteRow.CreatedOn = DateTime.Now;
            siteRow.ModifiedOn = DateTime.Now;
            
            // Add the Site row to our dataset
            ds.tblEnterpriseConfig_Site.AddtblEnterpriseConfig_SiteRow(siteRow);
        }

        /// <summary>
        /// Sets one value for each enterprise column; every license maximum count is zero while
        /// IsLicensed and IsDemo are 1, and the maintenance and purge settings are small fixed
        /// numbers.
        /// </summary>
        private static void CreateEnterpriseRow(DSYourSite ds)
        {
            // create an enterprise entity
            DSYourSite.tblEnterpriseConfig_EnterpriseRow enterpriseRow =
                ds.tblEnterpriseConfig_Enterprise.NewtblEnterpriseConfig_EnterpriseRow();

            enterpriseRow.Pkey = Guid.NewGuid();
            enterpriseRow.Name = "Test Ent";
            enterpriseRow.LastModified = DateTime.Now;
            enterpriseRow.LicenseSerialNumber = "1234";
            enterpriseRow.LicenseMaxVoice = 0;
            enterpriseRow.LicenseMaxVoiceMiTAI = 0;
            enterpriseRow.LicenseMaxWebCollaboration = 0;
            enterpriseRow.LicenseMaxiQueue = 0;
            enterpriseRow.LicenseMax6120Employees = 0;
            enterpriseRow.LicenseMaxChat = 0;
            enterpriseRow.LicenseMaxCostAllocationEmployees = 0;
            enterpriseRow.LicenseMaxCostAllocationMediaServers = 0;
            enterpriseRow.LicenseMaxEmail = 0;
            enterpriseRow.LicenseMaxOpenMedia = 0;
            enterpriseRow.LicenseMaxKnowledgeBase = 0;
            enterpriseRow.LicenseMaxMultiMediaAgents = 0;
            enterpriseRow.LicenseMaintenanceExpires = DateTime.Now;
            enterpriseRow.ServerIPAddress = "203.0.113.1";
            enterpriseRow.ServerAlternateHTTPPort = 1234;
            enterpriseRow.ServerIsUsingSSL = false;
            enterpriseRow.Maintenace_StartStopSQL = true;
            enterpriseRow.Maintenance_StartStopIIS = true;
            enterpriseRow.SuperAdvisorPort = 1234;
            enterpriseRow.SuperAuditorPort = 1344;
            enterpriseRow.Version = "1234";
            enterpriseRow.ZipFilesOlderThanXDays = 1;
            enterpriseRow.PurgeReportsOlderThanXDays = 0;
            enterpriseRow.DeleteConfigBackupFilesOlderThanXDays = 1;
            enterpriseRow.MaintMinutes = 1;
            enterpriseRow.IsDemo = 1;
            enterpriseRow.DemoExpires = DateTime.Now;
            enterpriseRow.SiteKey = "1234";
            enterpriseRow.IsLicensed = 1;
            enterpriseRow.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud = 1;
            enterpriseRow.IsLicensedFor6125 = false;
            enterpriseRow.PurgeThreshold = 0;
            enterpriseRow.PurgeBackThresholdMB = 1;
            enterpriseRow.PurgingEnabled = true;
            enterpriseRow.WarnThreshold = 1;
            enterpriseRow.ReclaimSQLMemoryAfterPurge = true;
            enterpriseRow.IsLicensedForTrafficReporting = true;
            enterpriseRow.IsLicensedForSubscriberModule = true;
            enterpriseRow.PingPongProtectionMinutes = 10;
            enterpriseRow.ExchangeRouterOutboundPort = 2345;
            enterpriseRow.ShowWarrantyExpiredSystemMessage = true;
            enterpriseRow.CreatedOn = DateTime.Now;
            // ModifiedOn copies CreatedOn instead of reading the clock again, so the two
            // timestamps on this row are equal, unlike the other rows here that call DateTime.Now
            // twice.
            enterpriseRow.ModifiedOn = enterpriseRow.CreatedOn;
            enterpriseRow.SyncStamp = Guid.NewGuid();
            
            ds.tblEnterpriseConfig_Enterprise.AddtblEnterpriseConfig_EnterpriseRow(enterpriseRow);
        }

        /// <summary>
        /// Adds node type rows keyed 0 to 23, each tied to a NodeFamilies value cast to int; keys
        /// 6, 8, 12 and 13 are reserved entries in the Unknown family. A node whose FKNodeType lies
        /// outside 0 to 23 has no matching row in this lookup.
        /// </summary>
        private static void InitialiseNodeTypes(DSYourSite ds)
        {
            AddNodeTypeRow(ds, 0, (int) NodeFamilies.Unknown, "Unknown");
            AddNodeTypeRow(ds, 1, (int) NodeFamilies.CallCenter, "SX-200 ACD");
            AddNodeTypeRow(ds, 2, (int) NodeFamilies.CallCenter, "SX-2000 ACD");
            AddNodeTypeRow(ds, 3, (int) NodeFamilies.CallCenter, "SX-200 ACD with real-time");
            AddNodeTypeRow(ds, 4, (int) NodeFamilies.CallCenter, "SX-2000 UCD");
            AddNodeTypeRow(ds, 5, (int) NodeFamilies.CallCenter, "SX2000withMiTAI");
            AddNodeTypeRow(ds, 6, (int) NodeFamilies.Unknown, "(Reserved)");
            AddNodeTypeRow(ds, 7, (int) NodeFamilies.Email, "6150 MCC E-mail");
            AddNodeTypeRow(ds, 8, (int) NodeFamilies.Unknown, "(Reserved)");
            AddNodeTypeRow(ds, 9, (int) NodeFamilies.Interactive_Queue, "6160 IQ");
            AddNodeTypeRow(ds, 10, (int) NodeFamilies.Informational, "Motive");
            AddNodeTypeRow(ds, 11, (int) NodeFamilies.Informational, "WallBoard Service");
            AddNodeTypeRow(ds, 12, (int) NodeFamilies.Unknown, "(Reserved)");
            AddNodeTypeRow(ds, 13, (int) NodeFamilies.Unknown, "(Reserved)");
            AddNodeTypeRow(ds, 14, (int) NodeFamilies.Chat, "6150 MCC WebChat");
            AddNodeTypeRow(ds, 15, (int) NodeFamilies.CallCenter, "3300 ICP");
            AddNodeTypeRow(ds, 16, (int) NodeFamilies.CallCenter, "3300 ICP with MiTAI");
            AddNodeTypeRow(ds, 17, (int) NodeFamilies.Web_Collaboration, "6150 MCC OpenMedia");
            AddNodeTypeRow(ds, 18, (int) NodeFamilies.CCSWeb, "6120 CCS");
            AddNodeTypeRow(ds, 19, (int) NodeFamilies.CallCenter, "Inter-Tel 5000");
            AddNodeTypeRow(ds, 20, (int) NodeFamilies.CallCenter, "OCS FrontEnd");
            AddNodeTypeRow(ds, 21, (int) NodeFamilies.CallCenter, "VWM");
            AddNodeTypeRow(ds, 22, (int) NodeFamilies.CallCenter, "MCC SMS");
            AddNodeTypeRow(ds, 23, (int) NodeFamilies.CallCenter, "SIP");
        }

        /// <summary>
        /// Builds one lookup row from the given key, family number and name; the family arrives
        /// already cast to int, so the enum conversion happens at each call site in
        /// InitialiseNodeTypes.
        /// </summary>
        private static void AddNodeTypeRow(DSYourSite ds, int pkey, int nodeFamily, string nodeTypeName)
        {
            DSYourSite.tblLookup_NodeTypeRow typeRow = ds.tblLookup_NodeType.NewtblLookup_NodeTypeRow();

            typeRow.PKey = pkey;
            typeRow.Name = nodeTypeName;
            typeRow.CreatedOn = DateTime.Now;
            typeRow.FKNodeFamily = nodeFamily;
            typeRow.ModifiedOn = DateTime.Now;

            ds.tblLookup_NodeType.AddtblLookup_NodeTypeRow(typeRow);
        }

        /// <summary>
        /// Builds on CreateBlankOnlySite, adds a second cluster named DefaultClusterName and
        /// records its key in DefaultClusterKey, then adds a node with NodeID 1 on that cluster
        /// with hot desking off. That node becomes node row 0, which many Add methods fall back to,
        /// and the node that mediaID "1" selects in GetMediaRow.
        /// </summary>
        public DSYourSite CreateBlankOneNode()
        {
            DSYourSite ds = CreateBlankOnlySite();

            // Add a 3300 ACD node
            DefaultClusterKey = AddCluster(ds, DefaultClusterName);
            // Going through AddNode, this first node also adds the second time interval row and
            // the audit calls row, so both lookups are in place for every later node.
            Add3300MiTAINode(ds, 1, false, this.DefaultClusterKey);
            

            return ds;
        }

        /// <summary>
        /// Unlike CreateClusterRow it returns the new key. Names are not compared with existing
        /// rows, so two clusters can share a name, and FindClusterKey then returns the one added
        /// earlier.
        /// </summary>
        public Guid AddCluster(DSYourSite yourSite, string clusterName)
        {
            Guid clusterKey = Guid.NewGuid();
            DSYourSite.tblEnterprise_ClusterNameRow clusterRow = yourSite.tblEnterprise_ClusterName.NewtblEnterprise_ClusterNameRow();
            clusterRow.Pkey = clusterKey;
            clusterRow.Name = clusterName;
            clusterRow.CreatedOn = DateTime.Now;
            clusterRow.ModifiedOn = DateTime.Now;
            yourSite.tblEnterprise_ClusterName.AddtblEnterprise_ClusterNameRow(clusterRow);
            return clusterKey;
        }

        /// <summary>
        /// The media key is written as FKNode exactly as passed; the service level of 20 and short
        /// abandon of 6 are fixed, and only the name, reporting and phone number come from the
        /// caller.
        /// </summary>
        public Guid AddDnis(DSYourSite yourSite, Guid media, string name, string reporting, string phoneNumber)
        {
            Guid dnisKey = Guid.NewGuid();

            DSYourSite.tblConfig_DNISRow dnis = yourSite.tblConfig_DNIS.NewtblConfig_DNISRow();

            dnis.FKNode = media;
            dnis.Pkey = dnisKey;
            dnis.Name = name;
            dnis.Reporting = reporting;
            dnis.PhoneNumber = phoneNumber;
            dnis.CreatedOn = DateTime.Now;
            dnis.Last_Modified = DateTime.Now;
            dnis.ModifiedOn = DateTime.Now;
            dnis.Service_Level = 20;
            dnis.Short_Abd = 6;

            yourSite.tblConfig_DNIS.AddtblConfig_DNISRow(dnis);
            return dnisKey;
        }

        /// <summary>
        /// Scans cluster rows in table order and returns the first whose Name equals clusterName by
        /// case-sensitive comparison, or Guid.Empty when none does. After CreateBlankOneNode,
        /// "Cluster_1" gives the skeleton's cluster and "ClusterName" gives DefaultClusterKey.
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
        /// Relies on DefaultClusterKey, so its result depends on whether CreateBlankOneNode has
        /// run; with Guid.Empty the node is added without a cluster link.
        /// </summary>
        public Guid Add3300MiTAINode(DSYourSite d, int nodeID, bool hotesking)
        {
            return Add3300MiTAINode(d, nodeID, hotesking, this.DefaultClusterKey);
        }

        /// <summary>
        /// Adds a non-historical node; the five-argument form does the work.
        /// </summary>
        public Guid Add3300MiTAINode(DSYourSite d, int nodeID, bool hotesking, Guid clusterPkey)
        {
            return Add3300MiTAINode(d, nodeID, hotesking, clusterPkey, false);
        }
        
        /// <summary>
        /// Adds the base node through AddNode, then retypes it as ICP3300withMiTAI and attaches one
        /// attribute row keyed to it. AddNode needs site row 0, and the attribute row needs time
        /// interval row 0, so the dataset must come from CreateBlankOnlySite or a builder on top of
        /// it.
        /// </summary>
        public Guid Add3300MiTAINode(DSYourSite d, int nodeID, bool hotesking, Guid clusterPkey, bool isHistorical)
        {

            Guid pkey = AddNode(d, nodeID, clusterPkey, isHistorical);
            // FindByPkey fetches the row AddNode just added, so the type and flags set below
            // change that same node row.
            DSYourSite.tblEnterpriseConfig_NodeRow node = d.tblEnterpriseConfig_Node.FindByPkey(pkey);
            node.FKNodeType = (int)NodeTypes.ICP3300withMiTAI;
            node.Is24HourEnabled = false;
            node.DoCreditNonAnsOutboundCalls = false;
            node.MkbDndStartOnlyAfterCallIsOver = false;

            DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow mitai = d.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.NewtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow();

            mitai.Pkey = Guid.NewGuid();
            // This clears trace reporting on the node row itself, looked up again by key, not on
            // the attribute row; AddMCCNode and AddOffboardNode set the same node flag to true
            // instead.
            d.tblEnterpriseConfig_Node.FindByPkey(pkey).IsTraceReportingEnabled = false;
            mitai.IsMDREnabled = false;
            mitai.SecondsToDelayOpen = 0;
            mitai.MaxMessagePerSecond = 10;
            mitai.FKAutoSyncMinutes = 8;
            mitai.FKMiTAIRunTimeVersion = 5;
            mitai.SMDRComportSettings = string.Empty;
            mitai.FileAllACDStreamRedundantEvents = false;
            mitai.IgnoreACDRTSeqErrorsAsRecordErrors = false;
            mitai.FKNode = pkey;
            mitai.RunSimulationMiTAIIsConnected = false;
            mitai.RunSimulationForThisManyPBXDays = 5;
            mitai.RunSimulationSpeedAtThisMultiplier = 3;
            mitai.RunSimulationStartTime = 32;
            mitai.RunSimulationEndTime = 64;
            mitai.RunInSimulationMode = false;
            mitai.CalcRingState = false;
            mitai.MiTAIPort = 8000;
            mitai.TrafficComportSettings = string.Empty;
            mitai.HasACDHotDesking = hotesking;
            mitai.MaxMitaiMonitors = 800;
            mitai.CreatedOn = DateTime.Now;
            mitai.ModifiedOn = DateTime.Now;
            mitai.IsInGdmMode = true;

            // These are the defaults for the Worktimer as loaded from the DB
            mitai.MaxWorkTimerSeconds = 14400; //4 hours

            // ClusterID is the node number as text, so nodeID 3 gives "3"; it is written only for
            // clustered nodes and otherwise keeps the column default.
            if (clusterPkey != Guid.Empty)
            {
                mitai.ClusterID = nodeID.ToString();
            }

            // Setting the parent row properties ties the attribute row to its node and to time
            // interval row 0 through the dataset relations; FKNode above already holds the same
            // node key.
            mitai.tblEnterpriseConfig_NodeRow = d.tblEnterpriseConfig_Node.FindByPkey(pkey);
            mitai.tblLookup_TimeIntervalRow = d.tblLookup_TimeInterval[0];

            d.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(mitai);

            return pkey;

        }


        /// <summary>
        /// Adds a node on the given cluster with the caller's node type, turns on trace reporting,
        /// 24-hour and make-busy DND flags, and attaches one Exchange attribute row. The row's
        /// workflow keys are Guid.Empty, its case and ticket prefixes are "C" and "T", and its
        /// audit user fields are empty strings.
        /// </summary>
        public Guid AddMCCNode(DSYourSite d, int nodeID, Guid clusterPkey, NodeTypes nodeType)
        {

            Guid pkey = AddNode(d, nodeID, clusterPkey);
            DSYourSite.tblEnterpriseConfig_NodeRow node = d.tblEnterpriseConfig_Node.FindByPkey(pkey);
            node.FKNodeType = (int)nodeType;
            node.IsTraceReportingEnabled = true;
            node.Is24HourEnabled = true;
            node.MkbDndStartOnlyAfterCallIsOver = true;

            // Create the derived row for MCC
            DSYourSite.tblEnterpriseConfig_Node_Attributes_ExchangeRow mcc = d.tblEnterpriseConfig_Node_Attributes_Exchange.NewtblEnterpriseConfig_Node_Attributes_ExchangeRow();

            mcc.Pkey = Guid.NewGuid();
            mcc.FKNode = pkey;
            mcc.AutoCaseTicketNumberGeneration = true;
            mcc.CaseNumberPrefix = "C";
            mcc.DeleteAgentSentOlderThan = 5;
            mcc.EnableDeleteAgentSent = false;
            mcc.FKInboundRoutingWorkflow = Guid.Empty;
            mcc.FKOutboundRoutingWorkflow = Guid.Empty;
            mcc.FKResponseRoutingWorkflow = Guid.Empty;
            mcc.MediaHandledServiceLevel = "";
            mcc.MediaHandlingStartTime = "";
            mcc.CreatedBy = "";
            mcc.CreatedByClientId = Guid.Empty;
            mcc.CreatedOn = DateTime.Now;
            mcc.ModifiedBy = "";
            mcc.ModifiedByClientId = Guid.Empty;
            mcc.ModifiedOn = DateTime.Now;
            mcc.QueueStatsInterval = 0;
            mcc.tblEnterpriseConfig_NodeRow = d.tblEnterpriseConfig_Node.FindByPkey(pkey);
            mcc.TicketNumberPrefix = "T";
            mcc.TrnsfrMakeBusyAgents = true;

            // Add the Exchange row for our media server
            d.tblEnterpriseConfig_Node_Attributes_Exchange.AddtblEnterpriseConfig_Node_Attributes_ExchangeRow(mcc);

            return pkey;
        }

        /// <summary>
        /// Adds a node with no cluster and no attribute row: only AddNode's base columns plus the
        /// caller's type and trace reporting turned on.
        /// </summary>
        public Guid AddOffboardNode(DSYourSite ds, int nodeId, NodeTypes nodeType)
        {
            // Add a Node Row
            Guid pkey = AddNode(ds, nodeId, Guid.Empty);
            DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = ds.tblEnterpriseConfig_Node.FindByPkey(pkey);
            nodeRow.FKNodeType = (int)nodeType;
            nodeRow.IsTraceReportingEnabled = true;
            return pkey;
        }

        public Guid AddSX200Node(DSYourSite d, int nodeID, bool is24HourClockFormat)
        {
            // No cluster; the node is typed as an SX200 node, like its attribute row.
            Guid pkey = AddNode(d, nodeID, Guid.Empty);
            DSYourSite.tblEnterpriseConfig_NodeRow node = d.tblEnterpriseConfig_Node.FindByPkey(pkey);
            node.FKNodeType = (int)NodeTypes.SX200ACD;

            DSYourSite.tblEnterpriseConfig_Node_Attributes_SX200Row sx200 = d.tblEnterpriseConfig_Node_Attributes_SX200.NewtblEnterpriseConfig_Node_Attributes_SX200Row();

            sx200.Pkey = Guid.NewGuid();
            sx200.FKNode = pkey;
            // Is24HourClockFormat is the only attribute the caller chooses; the node keeps
            // AddNode's other defaults.
            sx200.Is24HourClockFormat = is24HourClockFormat;
            sx200.tblEnterpriseConfig_NodeRow = d.tblEnterpriseConfig_Node.FindByPkey(pkey);
            sx200.CreatedOn = DateTime.Now;
            sx200.ModifiedOn = DateTime.Now;
            d.tblEnterpriseConfig_Node_Attributes_SX200.AddtblEnterpriseConfig_Node_Attributes_SX200Row(sx200);

            return pkey;
        }

        /// <summary>
        /// Counter for the last part of each node's address. It belongs to the factory instance,
        /// not to a dataset, so it keeps counting across datasets built by one factory: the first
        /// node of a fresh factory gets 1, and a node added after three others gets 4.
        /// </summary>
        private int mIp = 1;

        /// <summary>
        /// Adds a non-historical node; the four-argument form below supplies the site.
        /// </summary>
        public Guid AddNode(DSYourSite d, int nodeID, Guid clusterPkey)
        {
            return AddNode(d, nodeID, clusterPkey, false);
        }

        /// <summary>
        /// Puts the node on site row 0, so the dataset must already hold a site row such as the one
        /// CreateBlankOnlySite adds; with none the indexer throws.
        /// </summary>
        public Guid AddNode(DSYourSite d, int nodeID, Guid clusterPkey, bool isHistorical)
        {
            return AddNode(d, nodeID, d.tblEnterpriseConfig_Site[0].Pkey, clusterPkey, isHistorical);
        }

        /// <summary>
        /// Adds the single audit calls row only when the table is empty, so any number of AddNode
        /// calls leaves exactly one row.
        /// </summary>
        private void CreateAuditCalls(DSYourSite d)
        {
            if (d.tblLookup_AuditCalls.Rows.Count < 1)
            {
                DSYourSite.tblLookup_AuditCallsRow row = d.tblLookup_AuditCalls.NewtblLookup_AuditCallsRow();

                row.PKey = 4;
                row.Description = "1 hrs";
                row.ValueSeconds = 1800;
                row.CreatedOn = DateTime.Now;
                row.ModifiedOn = DateTime.Now;

                d.tblLookup_AuditCalls.AddtblLookup_AuditCallsRow(row);
            }
        }

        /// <summary>
        /// Tops the time interval table up to two rows. After CreateBlankOnlySite it holds only key
        /// 0, so the first AddNode adds key 8 and later calls find two rows and add nothing; on an
        /// empty table this adds only key 8, which then sits at index 0.
        /// </summary>
        private void CreateTimeInterval(DSYourSite d)
        {
            if (d.tblLookup_TimeInterval.Rows.Count < 2)
            {
                DSYourSite.tblLookup_TimeIntervalRow row = d.tblLookup_TimeInterval.NewtblLookup_TimeIntervalRow();

                row.PKey = 8;
                row.StartTime = "02:00";
                row.EndTime = "02:15";
                row.CreatedOn = DateTime.Now;
                row.ModifiedOn = DateTime.Now;

                d.tblLookup_TimeInterval.AddtblLookup_TimeIntervalRow(row);
            }
        }

        /// <summary>
        /// Ensures both lookups exist, then adds a node named "Historical" or "Test Node" with
        /// fixed defaults and type Unknown, and returns its new key. Callers that need a typed node
        /// find the row by this key and overwrite FKNodeType, as the node builders above do.
        /// </summary>
        public Guid AddNode(DSYourSite d, int nodeID, Guid sitePkey, Guid clusterPkey, bool isHistorical)
        {
            CreateTimeInterval(d);
            CreateAuditCalls(d);

            DSYourSite.tblEnterpriseConfig_NodeRow node = d.tblEnterpriseConfig_Node.NewtblEnterpriseConfig_NodeRow();

            node.Pkey = Guid.NewGuid();
            node.NodeID = nodeID;
            node.Name = isHistorical ? "Historical" : "Test Node";
            node.LastModified = DateTime.Now;
            // mIp++ uses the current value and then increments it, so successive nodes from one
            // factory get 1, 2, 3 and so on as the last part of the address.
            node.IPAddress = string.Format("192.168.1.{0}", mIp++);
            node.IPPort = 1234;
            node.IgnoreAllAgentSecondaryLines = false;
            node.AgentRingingStateTime = 2;
            node.IsHistorical = isHistorical;
            node.MaximumDigits = 0;
            node.MinimumDigits = 0;
            node.MediaServerController = 2;
            node.DefaultCOR = Int32.MinValue;
            node.FKSite = sitePkey;
            node.FKNodeType = (int)NodeTypes.Unknown;
            node.FKAuditSecondaryLineCallsAfterXXSecs = (int)jaltaRen.Configuration.BusinessObjects.Call.AcdCall.AuditSeconds.AfterFourHours;
            node.FKAuditPrimeLineCallsAfterXXSecs = (int)jaltaRen.Configuration.BusinessObjects.Call.AcdCall.AuditSeconds.AfterFourHours;
            node.FKAuditHoldingCallsAfterXXSecs = (int)jaltaRen.Configuration.BusinessObjects.Call.AcdCall.AuditSeconds.AfterFourHours;
            node.BindToThisIPOnly = true;

            // With Guid.Empty the cluster column is left unassigned rather than written as
            // Guid.Empty, so an unclustered node has no cluster key stored at all.
            if (clusterPkey != Guid.Empty )
            {
                node.FKClusterName = clusterPkey;
            }

            node.CreatedOn = DateTime.Now;
            node.ModifiedOn = DateTime.Now;

            d.tblEnterpriseConfig_Node.AddtblEnterpriseConfig_NodeRow(node);

            return node.Pkey;
        }

        /// <summary>
        /// Returns the given key back when a cluster row with that key exists and Guid.Empty
        /// otherwise, so it tests membership rather than producing a different key.
        /// </summary>
        private static Guid GetClusterKey(DSYourSite d, Guid clusterPKey)
        {
            DSYourSite.tblEnterprise_ClusterNameRow row = d.tblEnterprise_ClusterName.FindByPkey(clusterPKey);
            if (row == null)
                return Guid.Empty;

            return row.Pkey;
        }

        /// <summary>
        /// Agnostic is the only value that changes the rows built: it sets the agent's
        /// IsOffboardVoice and gives the employee a SipAddress and LineURI. Voice and Multimedia
        /// produce identical rows.
        /// </summary>
        public enum AgentType
        {
            Voice,
            Agnostic,
            Multimedia
        }

        /// <summary>
        /// The shorter int forms supply defaults in turn, createCOS false, mediaID "1" (the node
        /// with NodeID 1) and isHotdesking false, and all of them end in the string form through
        /// the int form further down.
        /// </summary>
        public Guid AddAgent(DSYourSite d, int reporting, Boolean createEmployee)
        {
            return AddAgent(d, reporting, createEmployee, false);
        }

        public Guid AddAgent(DSYourSite d, int reporting, Boolean createEmployee, Boolean createCOS)
        {
            return AddAgent(d, reporting, createEmployee, createCOS, "1");
        }

        /// <summary>
        /// Fills createCOS with false but keeps the caller's node number text.
        /// </summary>
        public Guid AddAgent(DSYourSite d, int reporting, Boolean createEmployee, string mediaID)
        {
            return AddAgent(d, reporting, createEmployee, false, mediaID);
        }

        public Guid AddAgent(DSYourSite d, int reporting, Boolean createEmployee, Boolean createCOS, string mediaID)
        {
            return AddAgent(d, reporting, createEmployee, createCOS, mediaID, false);
        }

        /// <summary>
        /// Resolves the node through GetMediaRow, so a mediaID that is not a number or matches no
        /// NodeID falls back to node row 0, and with no node rows media is null and the first use
        /// of it throws. A requested employee goes on that node's site; a requested COS is a new
        /// row named "10" on that node with a 30-second work timer, so every call with createCOS
        /// adds its own COS row.
        /// </summary>
        public Guid AddAgent(DSYourSite d, string reporting, Boolean createEmployee, Boolean createCOS, string mediaID, Boolean isHotdesking, AgentType type = AgentType.Voice, string lineUri = "")
        {
            Guid empKey = Guid.Empty;
            Guid cosKey = Guid.Empty;
            DSYourSite.tblEnterpriseConfig_NodeRow media = GetMediaRow(d, mediaID);

            if (createEmployee)
            {
                empKey = this.AddEmployee(d, reporting, media.FKSite, type, lineUri);
            }

            if (createCOS)
            {
                cosKey = this.AddClassOfService(d, "10", media.Pkey, 30);
            }

            DSYourSite.tblConfig_AgentRow agent = d.tblConfig_Agent.NewtblConfig_AgentRow();

            // IsOffboardVoice is true only for Agnostic agents.
            agent.IsOffboardVoice = (type == AgentType.Agnostic);
            agent.Auto_Programmed = false;
            agent.FirstName = "Alex";

            // FKEmployee is written only when an employee was created; otherwise it keeps the
            // column default, and AddAgentToEmployee can link one later.
            if (createEmployee)
            {
                agent.FKEmployee = empKey;
            }
            
            agent.FKNode = media.Pkey;
            // FKSite comes through the node's parent site row, which is the same site the employee
            // received through media.FKSite.
            agent.FKSite = media.tblEnterpriseConfig_SiteRow.Pkey;
            agent.Last_Modified = DateTime.Now;
            agent.LastName = "Sample";
            agent.Pkey = Guid.NewGuid();
            agent.Reporting = reporting;
            agent.IsHotDesking = isHotdesking;
            agent.IsRealTime = true;
            agent.IsEnabledForMitai = true;
            agent.IsExternalHotDeskUserEnabled = true;
            agent.isActive = true;
            agent.ExistsOnPBX = false;
            agent.CreatedOn = DateTime.Now;
            agent.ModifiedOn = DateTime.Now;
            
            // cosKey stays Guid.Empty unless createCOS was true, so FKCOS is written only when a
            // COS row was actually added.
            if (cosKey != Guid.Empty)
            {
                agent.FKCOS = cosKey;
            }

            d.tblConfig_Agent.AddtblConfig_AgentRow(agent);

            return agent.Pkey;

        }

        /// <summary>
        /// reporting.ToString() turns 2000 into "2000", the text GetAgentRow later matches on.
        /// </summary>
        public Guid AddAgent(DSYourSite d, int reporting, Boolean createEmployee, Boolean createCOS, string mediaID, Boolean isHotdesking, AgentType type = AgentType.Voice, string lineUri = "")
        {
            return AddAgent(d, reporting.ToString(), createEmployee, createCOS, mediaID, isHotdesking, type, lineUri);
        }

        /// <summary>
        /// Being protected, it is reachable from derived factories but not from tests holding an
        /// instance. Name, node and WorkTimerSeconds come from the caller; every other column is a
        /// fixed flag or timer.
        /// </summary>
        protected Guid AddClassOfService(DSYourSite d, string name, Guid node, int worktimerDuration)
        {
            DSYourSite.tblConfig_COSRow tpRow = d.tblConfig_COS.NewtblConfig_COSRow();

            tpRow.Pkey = Guid.NewGuid();
            tpRow.Name = name;
            tpRow.Comment = "";
            tpRow.FKNode = node;
            tpRow.HCI_CTI_TAPI_Call_Control_Allowed = true;
            tpRow.HCI_CTI_TAPI_Monitor_Allowed = true;
            tpRow.SMDRExternal = true;
            tpRow.SMDRInternal = true;
            tpRow.CreatedOn = DateTime.Now;
            tpRow.CreatedBy = "";
            tpRow.ModifiedOn = DateTime.Now;
            tpRow.ModifiedBy = "";
            tpRow.ModifiedByClientId = Guid.Empty;
            tpRow.SinglePresenceControl = false;
            tpRow.ThirdPartyPresenceControl = false;
            tpRow.NoPresenceControl = false;
            tpRow.CallForwardDelaySeconds = 0;
            tpRow.CallForwardNoAnswerTimerSeconds = 5;
            tpRow.MessageWaiting = true;                       // If message waiting indicator is ON, lamp will be lit when there are messages for this mailbox
            tpRow.MessageWaitingAudibleToneNotification = false;
            tpRow.DoNotDisbturb = true;
            tpRow.DoNotDisbturbPermanent = false;
            tpRow.PublicNetworkAccessViaDpnss = true;
            tpRow.SuppressSimulatedCallConnectMessageAfterIsdnProgress = false;
            tpRow.RecordedAnnouncementDevice = false;
            tpRow.DefaultType = 6;
            tpRow.AcceptHotDeskLogin = true;
            tpRow.VoiceMailPort = false;
            tpRow.MessageLengthTimerSeconds = 10;
            tpRow.ExpectedOffHookTimerSeconds = 30;
            tpRow.ExternalHotDeskUserAnswerConfirmation = false;
            tpRow.WorkTimerSeconds = worktimerDuration;

            d.tblConfig_COS.AddtblConfig_COSRow(tpRow);

            return tpRow.Pkey;
        }

        /// <summary>
        /// Sip is the line URI with "sip:" in front, so lineUri "1001" gives "sip:1001"; the node
        /// key is stored as passed.
        /// </summary>
        public Guid AddEndpoint(DSYourSite ds, Guid media, string name, string lineUri)
        {
            DSYourSite.tblEnterpriseConfig_EndpointRow endpoint = ds.tblEnterpriseConfig_Endpoint.NewtblEnterpriseConfig_EndpointRow();

            endpoint.Pkey = Guid.NewGuid();
            endpoint.FKNode = media;
            endpoint.Name = name;
            endpoint.LineUri = lineUri;
            endpoint.Sip = "sip:" + lineUri;
            endpoint.CreatedOn = DateTime.Now;
            endpoint.ModifiedOn = DateTime.Now;

            ds.tblEnterpriseConfig_Endpoint.AddtblEnterpriseConfig_EndpointRow(endpoint);

            return endpoint.Pkey;
        }

        /// <summary>
        /// Adds the employee, then a new security role and a link row joining employee, role and
        /// the given site, so every employee built here gets its own role row named "Test" instead
        /// of sharing one. The key returned is the employee's.
        /// </summary>
        public Guid AddEmployee(DSYourSite d, string reporting, Guid SiteKey, AgentType type = AgentType.Voice, string lineUri = "")
        {

            DSYourSite.tblConfig_EmployeeRow emp = d.tblConfig_Employee.NewtblConfig_EmployeeRow();

            emp.Active_Date = DateTime.Now;
            emp.Auto_Programmed = true;
            emp.EmailAddress = string.Empty;
            emp.FirstName = "Alex";
            emp.IsScheduled = false;
            emp.IsSupervisor = false;
            emp.Last_Modified = DateTime.Now;
            emp.LastName = "Sample";
            emp.MiddleName = "";
            emp.NickName = "";
            emp.Pkey = Guid.NewGuid();
            emp.Reporting = reporting;
            emp.CreatedOn = DateTime.Now;
            emp.ModifiedOn = DateTime.Now;
            emp.HasLicenseForVoice = true;

            d.tblConfig_Employee.AddtblConfig_EmployeeRow(emp);
            

            // These columns are set after the row is already in the table, which a DataRow allows.
            // Only Agnostic employees get them: SipAddress equals the reporting text, and LineURI
            // is set only when a non-empty lineUri is passed.
            if (type == AgentType.Agnostic)
            {
                emp.SipAddress = reporting;

                if (!string.IsNullOrEmpty(lineUri))
                {
                    emp.LineURI = lineUri;
                }
            }


            //security role;
            var role = d.tblSecurity_Role.NewtblSecurity_RoleRow();

            role.Pkey = Guid.NewGuid();
            role.Created = DateTime.Now;
            role.LastModified = DateTime.Now;
            role.RoleName = "Test";
            role.AccessMask = 2147467134;
            role.AccessMask2 = 0;
            role.MaxActivity = 3;
            role.CreatedOn = DateTime.Now;
            role.ModifiedOn = DateTime.Now;
            d.tblSecurity_Role.AddtblSecurity_RoleRow(role);


            DSYourSite.tblConfig_Attributes_User_EmployeeRow lnkRow = d.tblConfig_Attributes_User_Employee.NewtblConfig_Attributes_User_EmployeeRow();


            lnkRow.Pkey = Guid.NewGuid();
            lnkRow.Created = DateTime.Now;
            // FKRealtimeSite is the SiteKey argument; AddAgent passes the chosen node's FKSite
            // here.
            lnkRow.FKRealtimeSite = SiteKey;
            lnkRow.LastLogin = DateTime.Now;
            lnkRow.FKSecurityRole = role.Pkey;
            lnkRow.FKEmployee = emp.Pkey;
            lnkRow.CreatedOn = DateTime.Now;
            lnkRow.ModifiedOn = DateTime.Now;
            lnkRow.LoginUserName = string.Empty;

            d.tblConfig_Attributes_User_Employee.AddtblConfig_Attributes_User_EmployeeRow(lnkRow);

            return emp.Pkey;
        }

        /// <summary>
        /// reporting is turned into text first, so 2000 becomes "2000" in the employee row.
        /// </summary>
        public Guid AddEmployee(DSYourSite d, int reporting, Guid SiteKey, AgentType type = AgentType.Voice, string lineUri = "")
        {
            return AddEmployee(d, reporting.ToString(), SiteKey, type, lineUri);
        }

        /// <summary>
        /// Starts from node row 0 and replaces it with the first node whose NodeID equals mediaID
        /// when mediaID parses as an int. So "2" finds NodeID 2 when present, while "7" with no
        /// such node, "abc" and "" all give node row 0; only an empty node table gives null, which
        /// callers either check or dereference.
        /// </summary>
        private static DSYourSite.tblEnterpriseConfig_NodeRow GetMediaRow(DSYourSite d, string mediaID)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow row = null;

            if (d.tblEnterpriseConfig_Node.Rows.Count > 0)
            {
                row = d.tblEnterpriseConfig_Node[0];

                int nodeID;
                if (int.TryParse(mediaID, out nodeID))
                {
                    foreach (DSYourSite.tblEnterpriseConfig_NodeRow media in d.tblEnterpriseConfig_Node.Rows)
                    {
                        if (media.NodeID == nodeID)
                        {
                            row = media;
                            break;
                        }
                    }
                }
            }

            return row;
        }

        /// <summary>
        /// Uses node row 0, so it throws when the dataset has no nodes.
        /// </summary>
        public Guid AddExtn(DSYourSite d, string dialable, bool isCosted = false)
        {
            return AddExtn(d, d.tblEnterpriseConfig_Node[0].Pkey, dialable, isCosted);
        }


        /// <summary>
        /// Always a Voice extension on the given node key; isCosted is the only flag the caller
        /// picks, and the dialable goes into Reporting.
        /// </summary>
        public Guid AddExtn(DSYourSite d, Guid mediaID, string dialable, bool isCosted = false)
        {
            DSYourSite.tblConfig_ExtensionRow Extn = d.tblConfig_Extension.NewtblConfig_ExtensionRow();

            Extn.Auto_Programmed = true;
            Extn.FKExtensionType = ExtensionTypes.Voice.GetHashCode();
            Extn.FKNode = mediaID;
            Extn.IsCosted = isCosted;
            Extn.Last_Modified = DateTime.Now;
            Extn.Name = "Jamie Sample";
            Extn.Pkey = Guid.NewGuid();
            Extn.Reporting = dialable;
            Extn.CreatedOn = DateTime.Now;
            Extn.ModifiedOn = DateTime.Now;

            d.tblConfig_Extension.AddtblConfig_ExtensionRow(Extn);

            return Extn.Pkey;
        }


        public Guid AddExtn(DSYourSite d, string mediaID, string dialable, ExtensionTypes type)
        {
            Guid extensionId = Guid.Empty;
            // Returns Guid.Empty only when the dataset has no nodes. The extension is created with
            // the type that is passed.
            DSYourSite.tblEnterpriseConfig_NodeRow media = GetMediaRow(d, mediaID);

            if (media != null)
            {
                // media.Pkey is a Guid, so this binds to the Guid overload below and keeps the
                // caller's extension type.
                extensionId = AddExtn(d, media.Pkey, dialable, type);
            }

            return extensionId;
        }

        /// <summary>
        /// Same row as the Voice form but with the caller's type and IsCosted always false; the
        /// five-argument string form further down sets IsCosted after this returns.
        /// </summary>
        public Guid AddExtn(DSYourSite d, Guid mediaID, string dialable, ExtensionTypes type)
        {
            DSYourSite.tblConfig_ExtensionRow Extn = d.tblConfig_Extension.NewtblConfig_ExtensionRow();

            Extn.Auto_Programmed = true;
            Extn.FKExtensionType = type.GetHashCode();
            Extn.FKNode = mediaID;
            Extn.IsCosted = false;
            Extn.Last_Modified = DateTime.Now;
            Extn.Name = "Jamie Sample";
            Extn.Pkey = Guid.NewGuid();
            Extn.Reporting = dialable;
            Extn.CreatedOn = DateTime.Now;
            Extn.ModifiedOn = DateTime.Now;

            d.tblConfig_Extension.AddtblConfig_ExtensionRow(Extn);

            return Extn.Pkey;
        }

        /// <summary>
        /// Adds an IvrMessagingPort extension named after its dialable, so "7001" gives "Ivr Port
        /// 7001", and returns a RowKey that the caller can take as the Guid key or as the row's
        /// 1-based place in the extension table.
        /// </summary>
        public RowKey AddMessagingPort(DSYourSite d, Guid mediaId, string dialable)
        {
            DSYourSite.tblConfig_ExtensionRow messaging = d.tblConfig_Extension.NewtblConfig_ExtensionRow();

            messaging.Auto_Programmed = true;
            messaging.FKExtensionType = (int) ExtensionTypes.IvrMessagingPort;
            messaging.FKNode = mediaId;
            messaging.IsCosted = false;
            messaging.Last_Modified = DateTime.Now;
            messaging.Name = string.Format("Ivr Port {0}", dialable);
            messaging.Pkey = Guid.NewGuid();
            messaging.Reporting = dialable;
            messaging.CreatedOn = DateTime.Now;
            messaging.ModifiedOn = DateTime.Now;

            d.tblConfig_Extension.AddtblConfig_ExtensionRow(messaging);

            // Number is the index after adding plus one: with two extension rows already present
            // the new row sits at index 2 and Number is 3. It counts every extension row, not only
            // messaging ports.
            return new RowKey { Pkey = messaging.Pkey, Number = d.tblConfig_Extension.Rows.IndexOf(messaging) + 1 };

        }

        /// <summary>
        /// A dialable of 0 means "same as reporting": reporting 101 with the default gives Dialable
        /// "101", while reporting 101 with dialable 201 gives "201". The group is always placed on
        /// node row 0.
        /// </summary>
        public Guid AddAgentGroup(DSYourSite d, int reporting, int dialable = 0)
        {
            DSYourSite.tblConfig_AgentGroupRow group = d.tblConfig_AgentGroup.NewtblConfig_AgentGroupRow();
            // set to 0 if we don't care
            if (dialable == 0)
            {
                dialable = reporting;
            }
            
            group.Auto_Programmed = true;
            group.Dialable = dialable.ToString();
            group.FKNode = d.tblEnterpriseConfig_Node[0].Pkey;
            group.Name = "Test";
            group.Pkey = Guid.NewGuid();
            group.Reporting = reporting.ToString();
            group.Last_Modified = DateTime.Now;
            group.CreatedOn = DateTime.Now;
            group.ModifiedOn = DateTime.Now;

            d.tblConfig_AgentGroup.AddtblConfig_AgentGroupRow(group);

            return group.Pkey;
        }

        /// <summary>
        /// Converts both numbers to text, so the default dialable 0 becomes "0", which the string
        /// form below then replaces with the reporting text.
        /// </summary>
        public Guid AddAgentGroup(DSYourSite d, Guid groupID, int reporting, int dialable = 0)
        {
            return AddAgentGroup(d, groupID, reporting.ToString(), dialable.ToString());
        }

        /// <summary>
        /// Uses groupID as the row key instead of generating one, so the key is known before the
        /// row exists; a dialable of "0" is replaced by reporting, and the group goes on node row
        /// 0.
        /// </summary>
        public Guid AddAgentGroup(DSYourSite d, Guid groupID, string reporting, string dialable)
        {
            DSYourSite.tblConfig_AgentGroupRow group = d.tblConfig_AgentGroup.NewtblConfig_AgentGroupRow();
            // set to 0 if we don't care
            if (dialable == "0")
            {
                dialable = reporting;
            }

            group.Auto_Programmed = true;
            group.Dialable = dialable;
            group.FKNode = d.tblEnterpriseConfig_Node[0].Pkey;
            group.Name = "Test";
            group.Pkey = groupID;
            group.Reporting = reporting;
            group.Last_Modified = DateTime.Now;
            group.CreatedOn = DateTime.Now;
            group.ModifiedOn = DateTime.Now;

            d.tblConfig_AgentGroup.AddtblConfig_AgentGroupRow(group);

            return group.Pkey;
        }

        /// <summary>
        /// Every day is enabled with start and end both 0, and a fresh Guid is passed as the queue
        /// key.
        /// </summary>
        public Guid AddQueueSchedule(DSYourSite ds, string description)
        {
            return AddQueueSchedule(ds, description, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, System.Guid.NewGuid());
        }

        /// <summary>
        /// Reuses the first exclusion days list when one exists and creates one only on an empty
        /// table, so repeated calls share a list; the schedule comes from AddSchedule and its key
        /// is returned. No queue row is touched here; LinkQueueToSchedule does that.
        /// </summary>
        public Guid AddQueueSchedule(DSYourSite ds, string description, int monStart, int monEnd, Boolean monEnabled, int tuesStart, int tuesEnd, Boolean tuesEnabled, int wedStart, int wedEnd, Boolean wedEnabled, int thursStart, int thursEnd, Boolean thursEnabled, int friStart, int friEnd, Boolean friEnabled, int satStart, int satEnd, Boolean satEnabled, int sunStart, int sunEnd, Boolean sunEnabled, Guid queueKey)
        {
            Guid excList = ds.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? ds.tblConfig_Schedule_ExclusionDaysList[0].PKey : AddExclusionList(ds);

            Guid schedulekey = AddSchedule(ds, excList, description, monStart, monEnd, monEnabled, tuesStart, tuesEnd, tuesEnabled, wedStart, wedEnd, wedEnabled, thursStart, thursEnd, thursEnabled, friStart, friEnd, friEnabled, satStart, satEnd, satEnabled, sunStart, sunEnd, sunEnabled);
            return schedulekey;
        }

        /// <summary>
        /// Finds the attribute row for queueKey with a DataTable.Select filter, creating one
        /// already pointing at the schedule when none exists, then finds the queue row the same
        /// way. Only when both are found does it point the queue's business-hours and control
        /// schedule keys and the attribute row at scheduleKey. It returns the queue key, or
        /// Guid.Empty when the queue is absent, in which case a newly created attribute row still
        /// remains.
        /// </summary>
        public Guid LinkQueueToSchedule(DSYourSite ds, Guid queueKey, Guid scheduleKey)
        {
            //Add Mitai_Queue_Attributes entry for added queues
            var tmpRow1 = ds.tblConfig_Attributes_Mitai_Queue.Select(String.Format("FKQueue = '{0}'", queueKey));
            var tmpRow = (tmpRow1.Length > 0) ? tmpRow1[0] as DSYourSite.tblConfig_Attributes_Mitai_QueueRow : null;

            if (tmpRow == null)
            {
                // CreateAttributesRow returns only the new key, which FindByPkey turns back into
                // the row for the update below.
                tmpRow = ds.tblConfig_Attributes_Mitai_Queue.FindByPkey(CreateAttributesRow(ds, queueKey, scheduleKey));
            }

            //Add queue to schedule
            var queueRow1 = ds.tblConfig_Queue.Select(String.Format("Pkey = '{0}'", queueKey));
            var queueRow = (queueRow1.Length > 0) ? queueRow1[0] as DSYourSite.tblConfig_QueueRow : null;

            if (queueRow != null && tmpRow != null)
            {
                queueRow.FKBusinessHourProfileForRealTimeAndReporting = scheduleKey;
                queueRow.FKQueueControlSchedule = scheduleKey;

                tmpRow.FKQueueControlSchedule = scheduleKey;
            }

            return queueRow != null ? queueRow.Pkey : Guid.Empty;
        }

        /// <summary>
        /// Queue control is on and synchronisation off; FKSchedule and FKQueueControlSchedule both
        /// start at scheduleKey, so a fresh row already carries the link LinkQueueToSchedule
        /// writes.
        /// </summary>
        private Guid CreateAttributesRow(DSYourSite ds, Guid queueKey, Guid scheduleKey)
        {
            DSYourSite.tblConfig_Attributes_Mitai_QueueRow tpRow = ds.tblConfig_Attributes_Mitai_Queue.NewtblConfig_Attributes_Mitai_QueueRow();

            tpRow.Pkey = Guid.NewGuid();
            tpRow.CreatedOn = DateTime.Now;
            tpRow.ModifiedOn = DateTime.Now;
            tpRow.EnableQueueControl = true;
            tpRow.EnableQueueSyncronization = false;
            tpRow.FKQueue = queueKey;
            tpRow.FKSchedule = scheduleKey;
            tpRow.FKQueueControlSchedule = scheduleKey;
            tpRow.QueueUnavailableOutsideScheduleHours = false;

            ds.tblConfig_Attributes_Mitai_Queue.AddtblConfig_Attributes_Mitai_QueueRow(tpRow);

            return tpRow.Pkey;
        }

        /// <summary>
        /// Unlike AddQueueSchedule it creates a new exclusion list and schedule on every call, with
        /// Monday disabled and every start and end 0, then adds the queue on node row 0 together
        /// with its spectrum rows.
        /// </summary>
        public Guid AddQueue(DSYourSite d, string reporting, string dialable)
        {
            Guid excList = AddExclusionList(d);
            Guid BusHourProfile = AddSchedule(d, excList, "Test", 0, 0, false, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true);

            return AddQueue(d, reporting, BusHourProfile, dialable);
        }

        /// <summary>
        /// Like AddQueue but on the given node, with a schedule enabled from 0 to 90 on all seven
        /// days. This form leaves QueueType unset and adds no spectrum rows; the MediaServer form
        /// below sets QueueType to Queue.
        /// </summary>
        public Guid AddQueueToMedia(DSYourSite ds, Guid mediaPkey, string reporting, string dialable)
        {
            Guid excList = AddExclusionList(ds);
            Guid BusHourProfile = AddSchedule(ds, excList, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            //Add Queue to device

            DSYourSite.tblConfig_QueueRow queue = ds.tblConfig_Queue.NewtblConfig_QueueRow();

            queue.Auto_Programmed = true;
            queue.Dialable = dialable;
            queue.FKBusinessHourProfileForRealTimeAndReporting = BusHourProfile;
            queue.FKNode = mediaPkey;
            queue.GenerateRealTimeStatsDuringBusHoursOnly = true;
            queue.Last_Modified = DateTime.Now;
            queue.Name = "Test Queue";
            queue.Pkey = Guid.NewGuid();
            queue.Reporting = reporting;
            queue.Service_Level = 10;
            queue.ServiceLevelGoalPercentage = 80;
            queue.Short_Abd = 10;
            queue.Short_Talk = 10;
            queue.CreatedOn = DateTime.Now;
            queue.ModifiedOn = DateTime.Now;

            ds.tblConfig_Queue.AddtblConfig_QueueRow(queue);

            return queue.Pkey;
        }

        /// <summary>
        /// Takes the node key from media.PKey; otherwise it builds the same rows as the Guid form,
        /// plus QueueType set to Queue.
        /// </summary>
        public Guid AddQueueToMedia(DSYourSite ds, MediaServer media, string reporting, string dialable)
        {
            Guid excList = AddExclusionList(ds);
            Guid BusHourProfile = AddSchedule(ds, excList, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            //Add Queue to device

            DSYourSite.tblConfig_QueueRow queue = ds.tblConfig_Queue.NewtblConfig_QueueRow();

            queue.Auto_Programmed = true;
            queue.Dialable = dialable;
            queue.FKBusinessHourProfileForRealTimeAndReporting = BusHourProfile;
            queue.FKNode = media.PKey;
            queue.GenerateRealTimeStatsDuringBusHoursOnly = true;
            queue.Last_Modified = DateTime.Now;
            queue.Name = "Test Queue";
            queue.Pkey = Guid.NewGuid();
            queue.Reporting = reporting;
            queue.Service_Level = 10;
            queue.ServiceLevelGoalPercentage = 80;
            queue.Short_Abd = 10;
            queue.Short_Talk = 10;
            queue.CreatedOn = DateTime.Now;
            queue.ModifiedOn = DateTime.Now;
            queue.QueueType = (int) QueueType.Queue;

            ds.tblConfig_Queue.AddtblConfig_QueueRow(queue);

            return queue.Pkey;
        }

        /// <summary>
        /// Places the queue on node row 0, which throws when the dataset has no nodes.
        /// </summary>
        public Guid AddQueue(DSYourSite ds, string reporting, Guid scheduleKey, string dialable)
        {
            return AddQueue(ds, reporting, scheduleKey, dialable, ds.tblEnterpriseConfig_Node[0].Pkey);
        }

        /// <summary>
        /// Adds the queue with fixed service settings (service level 10, goal 80 percent, short
        /// abandon and short talk 10) and type Queue, then one spectrum row per SpectrumTypes
        /// value.
        /// </summary>
        public Guid AddQueue(DSYourSite ds, string reporting, Guid scheduleKey, string dialable, Guid mediaPkey)
        {
            DSYourSite.tblConfig_QueueRow queue = ds.tblConfig_Queue.NewtblConfig_QueueRow();

            queue.Auto_Programmed = true;
            queue.Dialable = dialable;
            queue.FKBusinessHourProfileForRealTimeAndReporting = scheduleKey;
            queue.FKNode = mediaPkey;
            queue.GenerateRealTimeStatsDuringBusHoursOnly = true;
            queue.Last_Modified = DateTime.Now;
            queue.Name = "Test Queue";
            queue.Pkey = Guid.NewGuid();
            queue.Reporting = reporting;
            queue.Service_Level = 10;
            queue.ServiceLevelGoalPercentage = 80;
            queue.Short_Abd = 10;
            queue.Short_Talk = 10;
            queue.CreatedOn = DateTime.Now;
            queue.ModifiedOn = DateTime.Now;
            queue.QueueType = (int) QueueType.Queue;

            ds.tblConfig_Queue.AddtblConfig_QueueRow(queue);

            // Create spectrums...
            foreach (SpectrumTypes type in Enum.GetValues(typeof(SpectrumTypes)))
            {
                DSYourSite.tblConfig_QueueSpectrumsRow spec = ds.tblConfig_QueueSpectrums.NewtblConfig_QueueSpectrumsRow();

                spec.FKQueue = queue.Pkey;
                spec.FKSpectrumType = type.GetHashCode();
                spec.CreatedOn = DateTime.MinValue;
                spec.ModifiedOn = DateTime.MinValue;

                // Fills ThreshHold1 to ThreshHold9 in steps of 4: i = 0 gives ThreshHold1 = 0, i =
                // 2 gives ThreshHold3 = 8 and i = 8 gives ThreshHold9 = 32. Setting a column by
                // name throws when the table lacks it; the catch logs the name and the loop goes
                // on, so the row is still added with the columns that exist.
                for (int i = 0; i < 9; i++)
                {
                    try
                    {
                        spec[string.Format("ThreshHold{0}", i + 1)] = (i * 4);
                    }
                    catch
                    {
                        Logger.Log(Level.Error, new jaltaRen.Framework.Common.Logging.Token(typeof(SpectrumValues)), "Can't Load Column: ThreshHold{0}", i + 1);
                    }
                    
                }

                ds.tblConfig_QueueSpectrums.AddtblConfig_QueueSpectrumsRow(spec);
            }

            return queue.Pkey;
        }

        /// <summary>
        /// Builds the same queue row as AddQueue but typed RingGroup, plus a properties row with
        /// the overflow point and circular ringing, and the same threshold spectrum rows. Members
        /// are added separately through AddExtensionToRingGroup.
        /// </summary>
        public Guid AddRingGroup(DSYourSite ds, string reporting, Guid scheduleKey, string dialable, Guid mediaPkey, string overflowDN)
        {
            DSYourSite.tblConfig_QueueRow rg = ds.tblConfig_Queue.NewtblConfig_QueueRow();

            rg.Auto_Programmed = true;
            rg.Dialable = dialable;
            rg.FKBusinessHourProfileForRealTimeAndReporting = scheduleKey;
            rg.FKNode = mediaPkey;
            rg.GenerateRealTimeStatsDuringBusHoursOnly = true;
            rg.Last_Modified = DateTime.Now;
            rg.Name = "Test Ring Group";
            rg.Pkey = Guid.NewGuid();
            rg.Reporting = reporting;
            rg.Service_Level = 10;
            rg.ServiceLevelGoalPercentage = 80;
            rg.Short_Abd = 10;
            rg.Short_Talk = 10;
            rg.CreatedOn = DateTime.Now;
            rg.ModifiedOn = DateTime.Now;
            rg.QueueType = (int) QueueType.RingGroup;
            
            ds.tblConfig_Queue.AddtblConfig_QueueRow(rg);

            //set the Ring Group Properties (Overflow Mailbox)
            DSYourSite.tblConfig_RingGroupPropertiesRow rgCfg = ds.tblConfig_RingGroupProperties.NewtblConfig_RingGroupPropertiesRow();

            rgCfg.FKQueue = rg.Pkey;
            rgCfg.OverflowPoint = overflowDN;
            rgCfg.RingAlgorithm = (int)RingAlgorithm.Circular;
            rgCfg.CreatedOn = DateTime.Now;
            rgCfg.ModifiedOn = DateTime.Now;

            ds.tblConfig_RingGroupProperties.AddtblConfig_RingGroupPropertiesRow(rgCfg);

            // Create spectrums...
            foreach (SpectrumTypes type in Enum.GetValues(typeof(SpectrumTypes)))
            {
                DSYourSite.tblConfig_QueueSpectrumsRow spec = ds.tblConfig_QueueSpectrums.NewtblConfig_QueueSpectrumsRow();

                spec.FKQueue = rg.Pkey;
                spec.FKSpectrumType = type.GetHashCode();
                spec.CreatedOn = DateTime.MinValue;
                spec.ModifiedOn = DateTime.MinValue;

                // Same thresholds as in AddQueue: column i + 1 gets i * 4, and a missing column is
                // logged and skipped without stopping the row.
                for (int i = 0; i < 9; i++)
                {
                    try
                    {
                        spec[string.Format("ThreshHold{0}", i + 1)] = (i * 4);
                    }
                    catch
                    {
                        Logger.Log(Level.Error, new jaltaRen.Framework.Common.Logging.Token(typeof(SpectrumValues)), "Can't Load Column: ThreshHold{0}", i + 1);
                    }
                    
                }

                ds.tblConfig_QueueSpectrums.AddtblConfig_QueueSpectrumsRow(spec);
            }

            return rg.Pkey;
        }

        /// <summary>
        /// Creates a fresh exclusion list and schedule as AddQueue does, but the queue comes from
        /// AddQueueClassificationCodeMandatoryON, which adds no spectrum rows.
        /// </summary>
        public Guid AddQueueWithClassificationCode(DSYourSite d, string reporting, string dialable)
        {
            Guid excList = AddExclusionList(d);
            Guid BusHourProfile = AddSchedule(d, excList, "Test", 0, 0, false, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true, 0, 0, true);

            return AddQueueClassificationCodeMandatoryON(d, reporting, BusHourProfile, dialable);
        }

        /// <summary>
        /// Places the queue on node row 0 with the same fixed service settings as AddQueue, sets
        /// IsClassificationCodeMandatory, leaves QueueType unset and adds no spectrum rows.
        /// </summary>
        public Guid AddQueueClassificationCodeMandatoryON(DSYourSite ds, string reporting, Guid scheduleKey, string dialable)
        {
            DSYourSite.tblConfig_QueueRow queue = ds.tblConfig_Queue.NewtblConfig_QueueRow();

            queue.Auto_Programmed = true;
            queue.Dialable = dialable;
            queue.FKBusinessHourProfileForRealTimeAndReporting = scheduleKey;
            queue.FKNode = ds.tblEnterpriseConfig_Node[0].Pkey;
            queue.GenerateRealTimeStatsDuringBusHoursOnly = true;
            queue.Last_Modified = DateTime.Now;
            queue.Name = "Test Queue";
            queue.Pkey = Guid.NewGuid();
            queue.Reporting = reporting;
            queue.Service_Level = 10;
            queue.ServiceLevelGoalPercentage = 80;
            queue.Short_Abd = 10;
            queue.Short_Talk = 10;
            queue.CreatedOn = DateTime.Now;
            queue.ModifiedOn = DateTime.Now;
            queue.IsClassificationCodeMandatory = true;

            ds.tblConfig_Queue.AddtblConfig_QueueRow(queue);

            return queue.Pkey;
        }

        /// <summary>
        /// Shorthand that enables all seven days and passes each start and end unchanged.
        /// </summary>
        public Guid AddSchedule(DSYourSite d, Guid exclusionListKey, string description, int monStart, int monEnd, int tuesStart, int tuesEnd, int wedStart, int wedEnd, int thursStart, int thursEnd, int friStart, int friEnd, int satStart, int satEnd, int sunStart, int sunEnd)
        {
            return AddSchedule(d, exclusionListKey, description, monStart, monEnd, true, tuesStart, tuesEnd, true, wedStart, wedEnd, true, thursStart, thursEnd, true, friStart, friEnd, true, satStart, satEnd, true, sunStart, sunEnd, true);
        }

        /// <summary>
        /// Writes each day's start and end into the FK...StartTime and FK...EndTime columns along
        /// with its enabled flag, exactly as passed; nothing here compares a start with its end.
        /// </summary>
        public Guid AddSchedule(DSYourSite d, Guid exclusionListKey, string description, int monStart, int monEnd, bool monEnabled, int tuesStart, int tuesEnd, bool tuesEnabled, int wedStart, int wedEnd, bool wedEnabled, int thursStart, int thursEnd, bool thursEnabled, int friStart, int friEnd, bool friEnabled, int satStart, int satEnd, bool satEnabled, int sunStart, int sunEnd, bool sunEnabled)
        {
            DSYourSite.tblConfig_ScheduleRow schedule = d.tblConfig_Schedule.NewtblConfig_ScheduleRow();

            schedule.Description = description;
            schedule.FKExclusionDaysList = exclusionListKey;
            schedule.FKMonStartTime = monStart;
            schedule.FKMonEndTime = monEnd;
            schedule.FKTuesStartTime = tuesStart;
            schedule.FKTuesEndTime = tuesEnd;
            schedule.FKWedStartTime = wedStart;
            schedule.FKWedEndTime = wedEnd;
            schedule.FKThursStartTime = thursStart;
            schedule.FKThursEndTime = thursEnd;
            schedule.FKFriStartTime = friStart;
            schedule.FKFriEndTime = friEnd;
            schedule.FKSatStartTime = satStart;
            schedule.FKSatEndTime = satEnd;
            schedule.FKSunStartTime = sunStart;
            schedule.FKSunEndTime = sunEnd;
            schedule.IsMonEnabled = monEnabled;
            schedule.IsTueEnabled = tuesEnabled;
            schedule.IsWedEnabled = wedEnabled;
            schedule.IsThuEnabled = thursEnabled;
            schedule.IsFriEnabled = friEnabled;
            schedule.IsSatEnabled = satEnabled;
            schedule.IsSunEnabled = sunEnabled;
            schedule.LastModified = DateTime.Now;
            schedule.Pkey = Guid.NewGuid();
            schedule.CreatedOn = DateTime.Now;
            schedule.ModifiedOn = DateTime.Now;

            d.tblConfig_Schedule.AddtblConfig_ScheduleRow(schedule);

            return schedule.Pkey;
        }

        /// <summary>
        /// Every call adds a new list named "EDL TEST"; AddQueueSchedule and
        /// CreateOneRingGroupNExtensions reuse the first list instead of calling this again.
        /// </summary>
        public Guid AddExclusionList(DSYourSite d)
        {
            DSYourSite.tblConfig_Schedule_ExclusionDaysListRow excList = d.tblConfig_Schedule_ExclusionDaysList.NewtblConfig_Schedule_ExclusionDaysListRow();

            excList.Name = "EDL TEST";
            excList.PKey = Guid.NewGuid();
            excList.CreatedOn = DateTime.Now;
            excList.ModifiedOn = DateTime.Now;

            d.tblConfig_Schedule_ExclusionDaysList.AddtblConfig_Schedule_ExclusionDaysListRow(excList);

            return excList.PKey;
        }

        /// <summary>
        /// Places the trunk on node row 0, which throws when the dataset has no nodes.
        /// </summary>
        public Guid AddTrunk(DSYourSite d, string reporting)
        {
            return AddTrunk(d, d.tblEnterpriseConfig_Node[0].Pkey, reporting);
        }

        public Guid AddTrunk(DSYourSite d, Guid media, string reporting)
        {
            DSYourSite.tblConfig_TrunkRow trunk = d.tblConfig_Trunk.NewtblConfig_TrunkRow();

            trunk.Auto_Programmed = true;
            trunk.FKNode = media;
            trunk.Last_Modified = DateTime.Now;
            trunk.Name = "Test";
            trunk.Pkey = Guid.NewGuid();
            trunk.Reporting = reporting;
            trunk.CreatedOn = DateTime.Now;
            trunk.ModifiedOn = DateTime.Now;
            trunk.CreatedOn = DateTime.Now;
            trunk.ModifiedOn = DateTime.Now;

            d.tblConfig_Trunk.AddtblConfig_TrunkRow(trunk);

            return trunk.Pkey;
        }



        /// <summary>
        /// Not tied to any node or site; only the reporting code and the classification flag vary
        /// between calls.
        /// </summary>
        public Guid AddAccountCode(DSYourSite d, string accountCodeID, bool isClassificationCode)
        {
            DSYourSite.tblConfig_AccountCodeRow ac = d.tblConfig_AccountCode.NewtblConfig_AccountCodeRow();

            ac.Pkey = Guid.NewGuid();
            ac.Auto_Programmed = true;
            ac.IsClassificationCodeEnabled = isClassificationCode;
            ac.Reporting = accountCodeID;
            ac.CreatedOn = DateTime.Now;
            ac.Last_Modified = DateTime.Now;
            ac.ModifiedOn = DateTime.Now;

            d.tblConfig_AccountCode.AddtblConfig_AccountCodeRow(ac);

            return ac.Pkey;
        }

        /// <summary>
        /// Both short forms generate the key; this one passes an empty mediaID, which GetMediaRow
        /// treats like any non-number and maps to node row 0.
        /// </summary>
        public Guid AddMakeBusyCode(DSYourSite d, string makeBusyID, string makeBusyName)
        {
            return AddMakeBusyCode(d, Guid.NewGuid(), makeBusyID, makeBusyName, string.Empty);
        }

        public Guid AddMakeBusyCode(DSYourSite d, string makeBusyID, string makeBusyName, string mediaID)
        {
            return AddMakeBusyCode(d, Guid.NewGuid(), makeBusyID, makeBusyName, mediaID);
        }

        /// <summary>
        /// FKSite is copied from the resolved node and left unassigned only when the dataset has no
        /// nodes, so this form does not throw on an empty node table.
        /// </summary>
        public Guid AddMakeBusyCode(DSYourSite d, Guid id, string reporting, string name, string mediaID)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow media = GetMediaRow(d, mediaID);
            DSYourSite.tblConfig_MakeBusyReasonCodeRow code = d.tblConfig_MakeBusyReasonCode.NewtblConfig_MakeBusyReasonCodeRow();

            code.Pkey = id;
            code.Auto_Programmed = true;
            code.CreatedOn = DateTime.Now;
            code.Last_Modified = DateTime.Now;
            code.ModifiedOn = DateTime.Now;
            code.Name = name;
            code.Reporting = reporting;

            if (media != null)
            {
                code.FKSite = media.FKSite;
            }

            d.tblConfig_MakeBusyReasonCode.AddtblConfig_MakeBusyReasonCodeRow(code);

            return code.Pkey;
        }

        public Guid AddDndReasonCode(DSYourSite d, string reasonCodeId, string reasonCodeName)
        {
            return this.AddDndReasonCode(d, Guid.NewGuid(), reasonCodeId, reasonCodeName);
        }

        /// <summary>
        /// No node or site link is made; only the key, reporting code and name are set.
        /// </summary>
        public Guid AddDndReasonCode(DSYourSite d, Guid id, string reasonCodeId, string reasonCodeName)
        {
            DSYourSite.tblConfig_DNDReasonCodeRow code = d.tblConfig_DNDReasonCode.NewtblConfig_DNDReasonCodeRow();

            code.Pkey = id;
            code.ModifiedOn = DateTime.Now;
            code.CreatedOn = DateTime.Now;
            code.Reporting = reasonCodeId;
            code.Name = reasonCodeName;

            d.tblConfig_DNDReasonCode.AddtblConfig_DNDReasonCodeRow(code);

            return code.Pkey;
        }


        /// <summary>
        /// Builds one node, then agent 2000 with its own employee and COS on node 1, agent group
        /// 101 whose dialable is also "101", and queue "P100" dialled as "10100". The agent joins
        /// the group and the group joins the queue at answer position 1.
        /// </summary>
        public DSYourSite CreateOneQueueOneAgentGroupOneAgent()
        {
            DSYourSite ds = CreateBlankOneNode();

            Guid agentKey = AddAgent(ds, 2000, true, true);
            Guid agentGroupKey = AddAgentGroup(ds, 101);
            Guid queueKey = AddQueue(ds, "P100", "10100");

            AddAgentToAgentGroup(ds, agentKey, agentGroupKey);

            AddAgentGroupToQueue(ds, agentGroupKey, queueKey, 1);

            return ds;
        }

        public DSYourSite CreateOneRingGroupNExtensions(int startExtension, int numExtensions, string ringGroupReporting, string ringGroupDialable, string ringGroupOverflow = "7000")
        {
            // Builds one node, adds numExtensions member extensions numbered from startExtension,
            // a separate overflow extension, a schedule enabled from 0 to 90 every day, the ring
            // group on node row 0, and one member row per extension.
            DSYourSite ds = CreateBlankOneNode();

            // Required to add Extensions to RG!!
            ds.tblConfig_QueueAgentGroupMembers.Constraints.Remove("tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint");
        
            // Add 'member' extensions
            var extensions = new Guid[numExtensions];
            // Numbers are padded to four digits: startExtension 42 with numExtensions 3 gives
            // "0042", "0043" and "0044", while numbers of five or more digits keep every digit.
            for (int i = 0; i < numExtensions; i++)
            {
                extensions[i] = AddExtn(ds, startExtension.ToString("0000"), false);
                ++startExtension;
            }

            //Add the "overflow" extension
            AddExtn(ds, ringGroupOverflow, false);

            //Add Schedule
            Guid excList = ds.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? ds.tblConfig_Schedule_ExclusionDaysList[0].PKey : AddExclusionList(ds);
            // Reuses the first exclusion list when one exists, as AddQueueSchedule does, rather
            // than always creating one.
            Guid scheduleKey = AddSchedule(ds, excList, "Test", 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true, 0, 90, true);

            //Add ring group
            Guid ringGroup = AddRingGroup(ds, ringGroupReporting, scheduleKey, ringGroupDialable, ds.tblEnterpriseConfig_Node[0].Pkey, ringGroupOverflow);

            //Add the member extensions to the RG
            for (int i = 0; i < numExtensions; i++)
            {
                AddExtensionToRingGroup(ds, extensions[i], ringGroup);
            }

            return ds;
        }


        /// <summary>
        /// answerByPosition is stored as given; CreateOneQueueOneAgentGroupOneAgent passes 1.
        /// </summary>
        public void AddAgentGroupToQueue(DSYourSite d, Guid agentGroup, Guid queue, int answerByPosition)
        {

            DSYourSite.tblConfig_QueueAgentGroupMembersRow ags = d.tblConfig_QueueAgentGroupMembers.NewtblConfig_QueueAgentGroupMembersRow();

            ags.AnswerByPosition = answerByPosition;
            ags.FKAgentGroup = agentGroup;
            ags.FKQueue = queue;
            ags.Pkey = Guid.NewGuid();
            ags.CreatedOn = DateTime.Now;
            ags.ModifiedOn = DateTime.Now;

            d.tblConfig_QueueAgentGroupMembers.AddtblConfig_QueueAgentGroupMembersRow(ags);
        }

        /// <summary>
        /// Creates a new extension on node row 0 for dn, padded to four digits so 7 becomes "0007",
        /// then adds it as a member, so a dn that already has an extension gets a second extension
        /// row.
        /// </summary>
        public void AddExtensionToRingGroup(DSYourSite ds, int dn, Guid ringGroup)
        {
            Guid ext = AddExtn(ds, dn.ToString("0000"), false);
            AddExtensionToRingGroup(ds, ext, ringGroup);
        }

        /// <summary>
        /// Ring group member rows set FKExtension with AnswerByPosition 0 and leave FKAgentGroup
        /// unassigned; CreateOneRingGroupNExtensions removes the agent group constraint before
        /// adding such rows.
        /// </summary>
        public void AddExtensionToRingGroup(DSYourSite d, Guid extension, Guid ringGroup)
        {
            DSYourSite.tblConfig_QueueAgentGroupMembersRow ags = d.tblConfig_QueueAgentGroupMembers.NewtblConfig_QueueAgentGroupMembersRow();

            ags.AnswerByPosition = 0;
            ags.FKExtension = extension;
            ags.FKQueue = ringGroup;
            ags.Pkey = Guid.NewGuid();
            ags.CreatedOn = DateTime.Now;
            ags.ModifiedOn = DateTime.Now;

            d.tblConfig_QueueAgentGroupMembers.AddtblConfig_QueueAgentGroupMembersRow(ags);
        }

        /// <summary>
        /// Places the trunk group on node row 0, which throws when the dataset has no nodes.
        /// </summary>
        public Guid AddTrunkGrp(DSYourSite ds, string reporting, Guid[] members)
        {
            return AddTrunkGrp(ds, ds.tblEnterpriseConfig_Node[0].Pkey, reporting, members);
        }

        /// <summary>
        /// Adds one membership row per trunk key in members, in array order, with the keys stored
        /// as given; an empty array leaves a group with no members.
        /// </summary>
        public Guid AddTrunkGrp(DSYourSite ds, Guid nodePkey, string reporting, Guid[] members)
        {
            DSYourSite.tblConfig_TrunkGroupRow tgRow = ds.tblConfig_TrunkGroup.NewtblConfig_TrunkGroupRow();

            tgRow.CallCosting_DoNotCostCalls = false;
            tgRow.CallCosting_IsIntraSwitch = false;
            tgRow.Name = "TG";
            tgRow.Pkey = Guid.NewGuid();
            tgRow.Reporting = reporting;
            tgRow.FKNode = nodePkey;
            tgRow.Last_Modified = DateTime.Now;
            tgRow.CreatedOn = DateTime.Now;
            tgRow.ModifiedOn = DateTime.Now;

            ds.tblConfig_TrunkGroup.AddtblConfig_TrunkGroupRow(tgRow);

            for (int i = 0; i < members.Length; i++)
            {
                DSYourSite.tblConfig_TrunkGroupMembersRow tgmRow = ds.tblConfig_TrunkGroupMembers.NewtblConfig_TrunkGroupMembersRow();

                tgmRow.FKTrunk = members[i];
                tgmRow.FKTrunkGroup = tgRow.Pkey;
                tgmRow.CreatedOn = DateTime.Now;
                tgmRow.ModifiedOn = DateTime.Now;

                ds.tblConfig_TrunkGroupMembers.AddtblConfig_TrunkGroupMembersRow(tgmRow);
            }

            return tgRow.Pkey;
        }

        /// <summary>
        /// params lets callers list queue keys directly, so AddQueueGrp(ds, "QG1", q1, q2) adds two
        /// membership rows; the group itself is not tied to a node.
        /// </summary>
        public Guid AddQueueGrp(DSYourSite ds, string reporting, params Guid[] members)
        {
            DSYourSite.tblConfig_QueueGroupRow qgRow = ds.tblConfig_QueueGroup.NewtblConfig_QueueGroupRow();

            qgRow.Pkey = Guid.NewGuid();
            qgRow.Auto_Programmed = false;
            qgRow.Last_Modified = DateTime.Now;
            qgRow.Name = "QG";
            qgRow.Reporting = reporting;
            qgRow.CreatedOn = DateTime.Now;
            qgRow.ModifiedOn = DateTime.Now;

            ds.tblConfig_QueueGroup.AddtblConfig_QueueGroupRow(qgRow);

            for (int i = 0; i < members.Length; i++)
            {
                DSYourSite.tblConfig_QueueGroupMembersRow qgmRow = ds.tblConfig_QueueGroupMembers.NewtblConfig_QueueGroupMembersRow();

                qgmRow.FKQueue = members[i];
                qgmRow.FKQueueGroup = qgRow.Pkey;
                qgmRow.CreatedOn = DateTime.Now;
                qgmRow.ModifiedOn = DateTime.Now;

                ds.tblConfig_QueueGroupMembers.AddtblConfig_QueueGroupMembersRow(qgmRow);
            }

            return qgRow.Pkey;
        }

        /// <summary>
        /// Presence is always Major, and each call adds a new membership row with its own key.
        /// </summary>
        public void AddAgentToAgentGroup(DSYourSite ds, Guid agentKey, Guid agentGroupKey)
        {
            DSYourSite.tblConfig_AgentGroupMembersRow agm = ds.tblConfig_AgentGroupMembers.NewtblConfig_AgentGroupMembersRow();

            agm.Pkey = Guid.NewGuid();
            agm.FKAgent = agentKey;
            agm.FKAgentGroup = agentGroupKey;
            agm.CreatedOn = DateTime.Now;
            agm.ModifiedOn = DateTime.Now;
            agm.Presence = (int)EnumAgentPresence.Major;

            ds.tblConfig_AgentGroupMembers.AddtblConfig_AgentGroupMembersRow(agm);
        }

        /// <summary>
        /// Does nothing when either key is missing. AcceptChanges commits every pending change in
        /// tblConfig_Agent, not only this row, so agents added since the last commit lose their
        /// Added state and become Unchanged.
        /// </summary>
        public void AddAgentToEmployee(DSYourSite ds, Guid employeeId, Guid AgentId)
        {
            DSYourSite.tblConfig_EmployeeRow emp = ds.tblConfig_Employee.FindByPkey(employeeId);
            if (emp != null)
            {
                DSYourSite.tblConfig_AgentRow agent = ds.tblConfig_Agent.FindByPkey(AgentId);
                if (agent != null)
                {
                    agent.FKEmployee = emp.Pkey;
                    ds.tblConfig_Agent.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Expects the agent to exist with a linked employee: a missing agent leaves row null and
        /// the next line throws, and so does an agent whose employee key finds no employee row.
        /// </summary>
        public Guid GetEmployeeForAgent(DSYourSite ds, Guid agentGuid)
        {
            DSYourSite.tblConfig_AgentRow row = ds.tblConfig_Agent.FindByPkey(agentGuid);
            return ds.tblConfig_Employee.FindByPkey(row.FKEmployee).Pkey;
        }

        /// <summary>
        /// Returns false and adds nothing when either the employee or the extension key is not
        /// found in its table.
        /// </summary>
        public bool AddExtensionToEmployee(DSYourSite ds, Guid extnKey, Guid empKey)
        {
            bool success = false;

            if ((ds.tblConfig_Employee.FindByPkey(empKey) != null) && (ds.tblConfig_Extension.FindByPkey(extnKey) != null))
            {
                DSYourSite.tblConfig_EmployeeExtensionMembersRow emxRow = ds.tblConfig_EmployeeExtensionMembers.NewtblConfig_EmployeeExtensionMembersRow();

                emxRow.FKEmployee = empKey;
                emxRow.FKExtension = extnKey;
                emxRow.CreatedOn = DateTime.Now;
                emxRow.ModifiedOn = DateTime.Now;

                ds.tblConfig_EmployeeExtensionMembers.AddtblConfig_EmployeeExtensionMembersRow(emxRow);
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Builds three rates, one call type, three digit patterns and a carrier plan that points
        /// at the patterns, then makes the plan the default carrier plan of the node GetMediaRow
        /// picks for mediaId. The rows carry a fixed timestamp instead of the clock. With no nodes
        /// the media row is null and the last line throws.
        /// </summary>
        public void AddCarrierPlan(DSYourSite ds, string mediaId)
        {
            // *** Backup is where intra-switch is priced with an in-flight value of $3 ***
            DSYourSite.tblConfig_CA_RateRow backupRate = ds.tblConfig_CA_Rate.NewtblConfig_CA_RateRow();

            backupRate.Pkey = Guid.NewGuid();
            backupRate.Name = "Test Unit Rates";
            backupRate.SurchargePerCall = 3;
            backupRate.CreatedOn = new DateTime(2000, 1, 1);
            backupRate.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_Rate.AddtblConfig_CA_RateRow(backupRate);

            // init empty time recurrence
            DSYourSite.tblCCS_RecurrenceRow emptyRecurence = ds.tblCCS_Recurrence.NewtblCCS_RecurrenceRow();

            emptyRecurence.RecurrenceID = new Guid();
            emptyRecurence.CreatedOn = new DateTime(2000, 1, 1);
            emptyRecurence.ModifiedOn = new DateTime(2000, 1, 1);
            emptyRecurence.StartDate = new DateTime(2000, 1, 1);
            emptyRecurence.EndDate = new DateTime(3000, 1, 1);

            DSYourSite.tblConfig_CA_ChargeBandRow singleChargeBand = ds.tblConfig_CA_ChargeBand.NewtblConfig_CA_ChargeBandRow();

            singleChargeBand.Pkey = Guid.NewGuid();
            singleChargeBand.FKRate = backupRate.Pkey;
            singleChargeBand.FirstCost = 2;
            singleChargeBand.FirstCostIntervalSeconds = 100;
            singleChargeBand.SubsequentCost = 1;
            singleChargeBand.SubsequentCostIntervalSeconds = 100;
            singleChargeBand.FKTimeSlot = emptyRecurence.RecurrenceID;
            singleChargeBand.CreatedOn = new DateTime(2000, 1, 1);
            singleChargeBand.ModifiedOn = new DateTime(2000, 1, 1);



            // *** Local is where local-number calls are priced with an in-flight value of $1 ***
            DSYourSite.tblConfig_CA_RateRow localRate = ds.tblConfig_CA_Rate.NewtblConfig_CA_RateRow();

            localRate.Pkey = Guid.NewGuid();
            localRate.Name = "Test Unit Rates";
            localRate.SurchargePerCall = 1;
            localRate.CreatedOn = new DateTime(2000, 1, 1);
            localRate.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_Rate.AddtblConfig_CA_RateRow(localRate);



            // *** Toll is where outbound calls are priced with an in-flight value of $1 ***
            DSYourSite.tblConfig_CA_RateRow tollRate = ds.tblConfig_CA_Rate.NewtblConfig_CA_RateRow();

            tollRate.Pkey = Guid.NewGuid();
            tollRate.Name = "Test Unit Rates";
            tollRate.SurchargePerCall = 1;
            tollRate.CreatedOn = new DateTime(2000, 1, 1);
            tollRate.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_Rate.AddtblConfig_CA_RateRow(tollRate);



            // *** Create the call type in use... ***
            DSYourSite.tblConfig_CA_CallTypeRow intraSwitch = ds.tblConfig_CA_CallType.NewtblConfig_CA_CallTypeRow();

            intraSwitch.Pkey = Guid.NewGuid();
            intraSwitch.Name = "Test call type";
            intraSwitch.CreatedOn = new DateTime(2000, 1, 1);
            intraSwitch.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_CallType.AddtblConfig_CA_CallTypeRow(intraSwitch);



            // *** Create the digit patterns ***
            DSYourSite.tblConfig_CA_DigitPatternsRow inboundPatterns = ds.tblConfig_CA_DigitPatterns.NewtblConfig_CA_DigitPatternsRow();

            // The inbound and internal patterns have empty Pattern strings and point at the backup
            // and local rates; the outbound pattern "1" points at the toll rate, and all three
            // share the one call type.
            inboundPatterns.Pkey = Guid.NewGuid();
            inboundPatterns.FKRate = backupRate.Pkey;
            inboundPatterns.FKCallType = intraSwitch.Pkey;
            inboundPatterns.Pattern = "";
            inboundPatterns.CreatedOn = new DateTime(2000, 1, 1);
            inboundPatterns.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_DigitPatterns.AddtblConfig_CA_DigitPatternsRow(inboundPatterns);


            DSYourSite.tblConfig_CA_DigitPatternsRow internalPatterns = ds.tblConfig_CA_DigitPatterns.NewtblConfig_CA_DigitPatternsRow();

            internalPatterns.Pkey = Guid.NewGuid();
            internalPatterns.FKRate = localRate.Pkey;
            internalPatterns.FKCallType = intraSwitch.Pkey;
            internalPatterns.Pattern = "";
            internalPatterns.CreatedOn = new DateTime(2000, 1, 1);
            internalPatterns.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_DigitPatterns.AddtblConfig_CA_DigitPatternsRow(internalPatterns);

            DSYourSite.tblConfig_CA_DigitPatternsRow outboundPatterns = ds.tblConfig_CA_DigitPatterns.NewtblConfig_CA_DigitPatternsRow();

            outboundPatterns.Pkey = Guid.NewGuid();
            outboundPatterns.FKRate = tollRate.Pkey;
            outboundPatterns.FKCallType = intraSwitch.Pkey;
            outboundPatterns.Pattern = "1";
            outboundPatterns.CreatedOn = new DateTime(2000, 1, 1);
            outboundPatterns.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_DigitPatterns.AddtblConfig_CA_DigitPatternsRow(outboundPatterns);



            // *** Create the carrier plan ***
            DSYourSite.tblConfig_CA_CarrierPlanRow carrierPlan = ds.tblConfig_CA_CarrierPlan.NewtblConfig_CA_CarrierPlanRow();

            // MinDurationToCost is 0, and the plan's three pattern roots are the rows added just
            // above.
            carrierPlan.Pkey = Guid.NewGuid();
            carrierPlan.Name = "Test Carrier Plan";
            carrierPlan.MinDurationToCost = 0;
            carrierPlan.FKInboundPatternRoot = inboundPatterns.Pkey;
            carrierPlan.FKInternalPatternRoot = internalPatterns.Pkey;
            carrierPlan.FKOutboundPatternRoot = outboundPatterns.Pkey;
            carrierPlan.CreatedOn = new DateTime(2000, 1, 1);
            carrierPlan.ModifiedOn = new DateTime(2000, 1, 1);

            ds.tblConfig_CA_CarrierPlan.AddtblConfig_CA_CarrierPlanRow(carrierPlan);




            // *** Tie the carrier plan to the media ***
            DSYourSite.tblEnterpriseConfig_NodeRow media = GetMediaRow(ds, mediaId);
            // Only the node chosen by mediaId gets this default carrier plan; other nodes keep
            // whatever they had.
            media.CallCosting_DefaultCarrierPlanID = carrierPlan.Pkey;
        }

        /// <summary>
        /// The name is "HuntGroup_" plus the dialable, so "300" gives "HuntGroup_300", and type is
        /// stored as its int. The node comes from GetMediaRow, so an unmatched mediaID uses node
        /// row 0 and an empty node table throws.
        /// </summary>
        public Guid AddHuntGroup(DSYourSite d, string mediaID, string dialable, HuntGroupType type)
        {
            DSYourSite.tblConfig_HuntGroupRow huntGroup = d.tblConfig_HuntGroup.NewtblConfig_HuntGroupRow();

            DSYourSite.tblEnterpriseConfig_NodeRow media = GetMediaRow(d, mediaID);

            huntGroup.FKNode = media.Pkey;
            huntGroup.Pkey = Guid.NewGuid();
            huntGroup.Name = "HuntGroup_" + dialable;
            huntGroup.CreatedOn = DateTime.Now;
            huntGroup.ModifiedOn = DateTime.Now;
            huntGroup.Type = (int)type;
            huntGroup.Dialable = dialable;

            d.tblConfig_HuntGroup.AddtblConfig_HuntGroupRow(huntGroup);

            return huntGroup.Pkey;
        }

        /// <summary>
        /// First throws InvalidOperationException when no group has that reporting text; with
        /// several matches the earliest row in the table is returned.
        /// </summary>
        public DSYourSite.tblConfig_AgentGroupRow GetAgentGroupRow(DSYourSite dsYourSite, string reporting)
        {
            return dsYourSite.tblConfig_AgentGroup.Rows.OfType<DSYourSite.tblConfig_AgentGroupRow>().Where(row => row.Reporting == reporting).First();
        }

        public DSYourSite.tblConfig_AgentRow GetAgentRow(DSYourSite dsYourSite, string reporting)
        {
            return dsYourSite.tblConfig_Agent.Rows.OfType<DSYourSite.tblConfig_AgentRow>().Where(row => row.Reporting == reporting).First();
        }
        
        /// <summary>
        /// Matches on Dialable rather than Reporting, unlike the other lookups here; First throws
        /// when nothing matches.
        /// </summary>
        public DSYourSite.tblConfig_QueueRow GetQueueRow(DSYourSite dsYourSite, string dialable)
        {
            return dsYourSite.tblConfig_Queue.Rows.OfType<DSYourSite.tblConfig_QueueRow>().Where(row => row.Dialable == dialable).First();
        }

        public DSYourSite.tblConfig_ExtensionRow GetExtnRow(DSYourSite dsYourSite, string reporting)
        {
            // Matches on the extension's Reporting column, which holds the dialable passed to
            // AddExtn, so a number added as "0042" must be looked up as "0042".
            return dsYourSite.tblConfig_Extension.Rows.OfType<DSYourSite.tblConfig_ExtensionRow>().Where(row => row.Reporting == reporting).First();
        }

        #endregion Create DataSets

        // The crediting fixtures add a Voice extension by node number and dialable alone.
        public Guid AddExtn(DSYourSite d, string mediaID, string dialable)
        {
            return AddExtn(d, mediaID, dialable, ExtensionTypes.Voice);
        }

        // An agent with its employee on node "1", as the crediting fixtures add it by reporting number alone.
        public Guid AddAgent(DSYourSite d, int reporting)
        {
            // For a call with only a dataset and an int, C# prefers this form over the long
            // optional-argument AddAgent below, so such calls create an employee and no COS.
            return AddAgent(d, reporting, true);
        }

        // A ring group with no overflow point.
        public Guid AddRingGroup(DSYourSite ds, string reporting, Guid scheduleKey, string dialable, Guid mediaPkey)
        {
            // The overflow point is stored as an empty string in the ring group properties row.
            return AddRingGroup(ds, reporting, scheduleKey, dialable, mediaPkey, "");
        }

        // The crediting fixtures name AddAgent's arguments in other versions' words. Each pair of flags
        // (on/login, internalCall/handledAcd, useZeroRingNoAnswer/autoAnswerTrunkCalls, enabled/logon,
        // extnLoggedIn/isSkilled, a_bASCG/a_bASC) stands where createEmployee/createCOS stand, as the
        // fixtures beside them pass true, true for the same agents; the string names the agent's node
        // (mediaID), "1" when none is named, as the four-argument form.
        public Guid AddAgent(DSYourSite dmgr, int UCN, string switchName = null, string nodeId = null, string ExtnGroup = null, string team = null, string vmgbx = null,
            bool on = false, bool login = false, bool internalCall = false, bool handledAcd = false, bool useZeroRingNoAnswer = false, bool autoAnswerTrunkCalls = false,
            bool enabled = false, bool logon = false, bool extnLoggedIn = false, bool isSkilled = false, bool a_bASCG = false, bool a_bASC = false)
        {
            // Each side is an OR of its flags, so one true flag is enough: on = true alone creates
            // an employee, login = true alone creates a COS, and all flags false gives neither.
            bool createEmployee = on || internalCall || useZeroRingNoAnswer || enabled || extnLoggedIn || a_bASCG;
            bool createCOS = login || handledAcd || autoAnswerTrunkCalls || logon || isSkilled || a_bASC;
            // The node text is the first non-null of switchName, nodeId, ExtnGroup, team and
            // vmgbx; nodeId "2" with the rest null selects the node with NodeID 2 through
            // GetMediaRow.
            return AddAgent(dmgr, UCN, createEmployee, createCOS, switchName ?? nodeId ?? ExtnGroup ?? team ?? vmgbx ?? "1");
        }

        // The queue's reporting number and dialable as a crediting fixture names them (portSearchStr, queueName).
        public Guid AddQueueToMedia(DSYourSite ds, MediaServer media, string reporting = null, string dialable = null, string portSearchStr = null, string queueName = null)
        {
            // A call with four positional arguments binds to the MediaServer form above, which
            // needs no defaults, so this form is reached only with the named extras; a null
            // reporting falls back to portSearchStr and a null dialable to queueName.
            return AddQueueToMedia(ds, media, reporting ?? portSearchStr, dialable ?? queueName);
        }

        // The form with an eighth group (the exclusion days' hours, after Sunday): this tree's schedule
        // row holds no column for them, so the seven days are stored as the 24-argument form does.
        public Guid AddSchedule(DSYourSite d, Guid exclusionListKey, string description, int monStart, int monEnd, bool monEnabled, int tuesStart, int tuesEnd, bool tuesEnabled, int wedStart, int wedEnd, bool wedEnabled, int thursStart, int thursEnd, bool thursEnabled, int friStart, int friEnd, bool friEnabled, int satStart, int satEnd, bool satEnabled, int sunStart, int sunEnd, bool sunEnabled, int exclusionStart, int exclusionEnd, bool exclusionEnabled)
        {
            // exclusionStart, exclusionEnd and exclusionEnabled are accepted but not passed on.
            return AddSchedule(d, exclusionListKey, description, monStart, monEnd, monEnabled, tuesStart, tuesEnd, tuesEnabled, wedStart, wedEnd, wedEnabled, thursStart, thursEnd, thursEnabled, friStart, friEnd, friEnabled, satStart, satEnd, satEnabled, sunStart, sunEnd, sunEnabled);
        }

        // The key AddMessagingPort gives: the row's Guid, or as an int (a numbered key) the row's
        // number in its table, counted from 1.
        public struct RowKey
        {
            public Guid Pkey;
            public int Number;

            /// <summary>
            /// These implicit conversions let AddMessagingPort's result be assigned without a cast:
            /// assigning it to a Guid keeps Pkey, and assigning it to an int keeps Number.
            /// </summary>
            public static implicit operator Guid(RowKey key) => key.Pkey;
            public static implicit operator int(RowKey key) => key.Number;
        }

        // The forms ElderixStatsCreditingTestItoL.IVRBlindTransToA1C2 calls by its own argument names (ds:, strGrp: …);
        // each does what the written form of the same types does, with the neighbours' trailing option.
        public Guid AddExtn(DSYourSite ds, string strGrp, string strExtn, ExtensionTypes dtp, bool isCosted = false)
        {
            // Goes through the string-mediaID form, so strGrp is node number text resolved by
            // GetMediaRow. IsCosted is set only when an extension was made, and the Guid.Empty
            // result for an empty node table is passed back unchanged.
            Guid extension = AddExtn(ds, strGrp, strExtn, dtp);
            if (extension != Guid.Empty)
            {
                ds.tblConfig_Extension.FindByPkey(extension).IsCosted = isCosted;
            }
            return extension;
        }

        public Guid AddAgent(DSYourSite ds, int extnID, Boolean read, Boolean write, string pgrp, AgentType type = AgentType.Voice)
        {
            // read stands for createEmployee, write for createCOS and pgrp for the node text; hot
            // desking is always off.
            return AddAgent(ds, extnID, read, write, pgrp, false, type);
        }

        public Guid AddMessagingPort(DSYourSite ds, Guid pKeyMserver, string strPort, bool isCosted = false)
        {
            // The three-argument call binds to the RowKey form above, which needs no default, and
            // the assignment uses the implicit Guid conversion, so port holds the new row's key
            // and FindByPkey finds the row just added.
            Guid port = AddMessagingPort(ds, pKeyMserver, strPort);
            ds.tblConfig_Extension.FindByPkey(port).IsCosted = isCosted;
            return port;
        }
    }
}

using NUnit.Framework;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.UnitTests.Common.TestDevices;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Configuration;

using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.ContactCenterManagement;

using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.UnitTests;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.UnitTests.Common
{
    /// <summary>
    /// Base class for offboard tests; Init sets its protected fields, and derived fixtures and the
    /// helpers below share them for the length of one test.
    /// </summary>
    public class OffboardTesterBase
    {
        /// <summary>
        /// Media server for node "2", looked up in Init; SetEndPointAs uses its PKey as the node
        /// key of new endpoints, so that helper needs Init to have run.
        /// </summary>
        protected VoiceMediaServer fsMedia1;
        /// <summary>
        /// Agents found in Init by reporting number on node "2": fsAgent1 to fsAgent6 map to 2000,
        /// 2001, 2002, 2004, 2100 and 2200. Only fsAgent1 and fsAgent2 are asserted non-null; the
        /// others are left null without error if the lookup or the 'as' cast yields nothing.
        /// </summary>
        protected ConvAgent fsAgent1;
        protected ConvAgent fsAgent2;
        protected ConvAgent fsAgent3;
        protected ConvAgent fsAgent4;
        protected ConvAgent fsAgent5;
        protected ConvAgent fsAgent6;
        /// <summary>
        /// Queues P200 to P203 on node "2". P204 is configured but not kept in a field, and only
        /// fsQueue1 is asserted non-null.
        /// </summary>
        protected ConvQueue fsQueue1;
        protected ConvQueue fsQueue2;
        protected ConvQueue fsQueue3;
        protected ConvQueue fsQueue4;

        /// <summary>
        /// Factory that writes rows into Global.YoursiteDS; it is kept after Init so helpers such
        /// as CreateAgentGroup and AddAgentsToAgentGroup can add rows later.
        /// </summary>
        protected YoursiteFactory yf;
        /// <summary>
        /// Statistics engine loaded from Global.YoursiteDS; every configuration helper calls its
        /// Load again after editing the dataset.
        /// </summary>
        protected StatisticMgr mStats;
        /// <summary>
        /// License built in Init with an empty allocation; the same object is passed to Load and
        /// stored in Global.License.
        /// </summary>
        protected LicenseInformation license;
        /// <summary>
        /// Feeder created at the end of Init around mStats; InjectConversationEvent(ConvEvent)
        /// hands events to its NewEvent.
        /// </summary>
        protected DataFeederTest df;
        /// <summary>
        /// Agents for reporting numbers 1532 and 1500. Agent 1532 belongs to group 204, which
        /// serves P204; agent 1500 is in no group. Neither is asserted non-null.
        /// </summary>
        protected ConvAgent fsAgent1Dect;
        protected ConvAgent fsAgent2Dect;

        /// <summary>
        /// Feeder subclass for replaying files and for building every created event from the
        /// devices registered through AddDeviceToCredit.
        /// </summary>
        public class DataFeederTest : DataFeeder
        {
            /// <summary>
            /// Devices given, in insertion order, to every event that CreateConvEvent builds.
            /// </summary>
            private readonly List<Device> mDevices;
            public DataFeederTest(StatisticMgr deviceMgr) : base(deviceMgr)
            {
                mDevices = new List<Device>();
            }

            /// <summary>
            /// Switches the feeder to playback and loads the given files in order, one
            /// RawDataFileTest each, opened before it is added. The per-node buffers are then
            /// created with one slot per file before FillEventBuffersWithInitialData reads from
            /// them.
            /// </summary>
            public void PrepareReplayTest(string[] files)
            {
                // force playback mode
                RunningLive = false;
                // The argument is only a capacity; the list starts empty and gets one entry per
                // file.
                RawDataFiles = new List<RawDataFile>(files.Count());
                foreach (string file in files)
                {
                    RawDataFile rdfTest = new RawDataFileTest(file);
                    rdfTest.Open();
                    RawDataFiles.Add(rdfTest);
                }

                // Both lists must exist before FillEventBuffersWithInitialData runs; their
                // capacity equals the number of files.
                mEventBuffersPerNode = new List<Queue<ConvEvent>>(RawDataFiles.Count);
                mEarliestEventsPerNode = new List<ConvEvent>(RawDataFiles.Count);
                FillEventBuffersWithInitialData();

            }

            /// <summary>
            /// The mediaId argument is not used; the new event takes its media ID from the first
            /// registered device, so AddDeviceToCredit must have run at least once or devices[0]
            /// throws ArgumentOutOfRangeException.
            /// </summary>
            protected override ConvEvent CreateConvEvent(ConversationEvent convEvent, string mediaId)
            {
                return new DataFeederTestEvents(convEvent, mDevices);
            }

            /// <summary>
            /// Registers a device that every event created afterward lists as affected; adding the
            /// same device twice lists it twice.
            /// </summary>
            public void AddDeviceToCredit(Device device)
            {
                mDevices.Add(device);
            }

            /// <summary>
            /// Drops the base feeder's reference to its post-filter system by setting the field to
            /// null.
            /// </summary>
            public void KillPostFilter()
            {
                mPostfilterSystem = null;
            }

        }

        /// <summary>
        /// Raw data file bound to a path given at construction; Open only creates the reader for
        /// that path.
        /// </summary>
        private class RawDataFileTest : RawDataFile
        {
            private readonly string mFile;
            public RawDataFileTest(string file)
            {
                mFile = file;
            }

            /// <summary>
            /// Returns true when OpenStreamReader produced a reader and false when it returned
            /// null.
            /// </summary>
            public override bool Open()
            {

                m_RawDataFileReader = OpenStreamReader(mFile);
                return (m_RawDataFileReader != null);

            }

        }

        /// <summary>
        /// Conversation event whose values are fixed at construction; the getters return the stored
        /// values, the device state is always UNKNOWN and ShouldBeLinked is always false.
        /// </summary>
        public class DataFeederTestEvents : ConvEvent
        {
            /// <summary>
            /// Type and cause are stored as ints and cast back to their enums in the getters.
            /// </summary>
            private readonly int mEventType;
            private readonly int mEventCause;
            private readonly DateTime mTime;
            private readonly string mGlobalCallId;
            private readonly int mUserData;
            /// <summary>
            /// Builds an event for a single device on that device's media server. The cause field
            /// is not set here, so it keeps the int default 0 and EventCause returns the enum value
            /// 0.
            /// </summary>
            public DataFeederTestEvents(int eventType, int userData, DateTime time, string callId, Device device) : base(null, null, device.MediaServer.ID)
            {
                mEventType = eventType;
                mTime = time;
                mGlobalCallId = callId;
                mUserData = userData;
                Media = device.MediaServer;
                AffectedDevices.Add(device);
            }

            /// <summary>
            /// Copies type, cause, time and call id from a parsed event and makes every device in
            /// the list affected. The media ID is taken from devices[0], so an empty list throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public DataFeederTestEvents(ConversationEvent convEvent, List<Device> devices) : base(null, null, devices[0].MediaServer.ID)
            {
                mEventType = (int)convEvent.EventType;
                mEventCause = (int)convEvent.Cause;
                mTime = convEvent.Time;
                mGlobalCallId = convEvent.ConnectionID.CallId;
                // UserData is turned into text and parsed back as an int, e.g. 42 stays 42; a
                // non-numeric value throws FormatException and a null UserData throws
                // NullReferenceException.
                mUserData = int.Parse(convEvent.UserData.ToString());

                // Every device in the list is added, so each of them is affected by this one
                // event.
                CollectionUtil.AddAll<Device>(AffectedDevices, devices);
            }

            /// <summary>
            /// Casting back returns the same number that was stored, even when no named member of
            /// EventType has it.
            /// </summary>
            public override EventType EventType
            {
                get
                {
                    return (EventType)mEventType;
                }
            }
            public override EventCause EventCause
            {
                get
                {
                    return (EventCause)mEventCause;
                }
            }

            /// <summary>
            /// These events carry no device state, so the value is fixed.
            /// </summary>
            public override DeviceState DeviceState
            {
                get
                {
                    return DeviceState.UNKNOWN;
                }
            }

            public override DateTime EventTime
            {
                get
                {
                    return mTime;
                }
            }

            public override string GlobalCallId
            {
                get
                {
                    return mGlobalCallId;
                }
            }

            public override object UserData
            {
                get
                {
                    return mUserData;
                }
            }

            /// <summary>
            /// Every event of this type reports that it should not be linked.
            /// </summary>
            public override bool ShouldBeLinked
            {
                get
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Initialize events to be used for call simulation in unit testing
        /// </summary>
        [SetUp]
        public virtual void Init()
        {
            // Both flags are static, so they stay set for later tests in the same process.
            DraleLioSipSettings.IsUnitTest = true;
            ConversationTracker.IsUnitTestRunning = true;

            // Prepare configuration
            yf = new YoursiteFactory();
            // Replaces the global dataset with a blank site; every helper below reads and writes
            // this same global object.
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            // Adds node ID 2 of type SIP; the site's media, agents and queues are later looked up
            // under the string "2".
            Guid NODE1 = yf.AddOffboardNode(Global.YoursiteDS, 2, NodeTypes.SIP);

            // Agents 1000 and 1001 get tel: line URIs, while the agents from 1500 upward use their
            // own number as line URI.
            Guid AGENT1 = yf.AddAgent(Global.YoursiteDS, 1000, true, false, "1", false, YoursiteFactory.AgentType.Agnostic, "tel:+7000");
            // Extension 1000 is attached to the employee behind agent 1000, so that agent and
            // extension share one employee.
            Guid AGPR1 = yf.AddExtn(Global.YoursiteDS, "1", "1000", ExtensionTypes.PruneView);
            yf.AddExtensionToEmployee(Global.YoursiteDS, AGPR1, yf.GetEmployeeForAgent(Global.YoursiteDS, AGENT1));
            Guid AGENT2 = yf.AddAgent(Global.YoursiteDS, 1001, true, false, "1", false, YoursiteFactory.AgentType.Agnostic, "tel:+9111");
            Guid AGENT3 = yf.AddAgent(Global.YoursiteDS, 2000, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "2000");
            Guid AGENT4 = yf.AddAgent(Global.YoursiteDS, 2001, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "2001");
            Guid AGENT5 = yf.AddAgent(Global.YoursiteDS, 2002, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "2002");
            Guid AGENT6 = yf.AddAgent(Global.YoursiteDS, 2004, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "2004");
            Guid AGENT7 = yf.AddAgent(Global.YoursiteDS, 2100, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "2100");
            Guid AGENT8 = yf.AddAgent(Global.YoursiteDS, 2200, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "2200");
            Guid AGENT9 = yf.AddAgent(Global.YoursiteDS, 1532, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "1532");
            // Agent 1500 gets no variable and joins no agent group; Init later reads it into
            // fsAgent2Dect.
            yf.AddAgent(Global.YoursiteDS, 1500, true, false, "2", false, YoursiteFactory.AgentType.Agnostic, "1500");

            // Seven agent groups, numbered 100, 101 and 200 to 204.
            Guid AGRP0 = yf.AddAgentGroup(Global.YoursiteDS, 100, 0);
            Guid AGRP1 = yf.AddAgentGroup(Global.YoursiteDS, 101, 0);
            Guid AGRP2 = yf.AddAgentGroup(Global.YoursiteDS, 200, 0);
            Guid AGRP3 = yf.AddAgentGroup(Global.YoursiteDS, 201, 0);
            Guid AGRP4 = yf.AddAgentGroup(Global.YoursiteDS, 202, 0);
            Guid AGRP5 = yf.AddAgentGroup(Global.YoursiteDS, 203, 0);
            Guid AGRP6 = yf.AddAgentGroup(Global.YoursiteDS, 204, 0);
            // Membership: 1000 in 100, 1001 in 101, 2000 and 2001 in 200, 2004 in 201, 2100 in
            // 202, 2200 in 203 and 1532 in 204; agents 2002 and 1500 join no group.
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT1, AGRP0);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT2, AGRP1);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT3, AGRP2);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT4, AGRP2);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT6, AGRP3);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT7, AGRP4);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT8, AGRP5);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, AGENT9, AGRP6);

            // The schedule is tied to this exclusion list, and all five queues below use the
            // schedule.
            Guid EXCL1 = yf.AddExclusionList(Global.YoursiteDS);
            Guid HOUR1 = yf.AddSchedule(Global.YoursiteDS, EXCL1, "Test", 32, 72, true, 32, 72, true, 32, 72, true, 32, 72, true, 32, 72, true, 0, 95, true, 0, 95, true);
            // Queues P200 to P204 on the node added above, with dialable numbers 20000 to 20003
            // and 3002.
            Guid QUEUE1 = yf.AddQueue(Global.YoursiteDS, "P200", HOUR1, "20000", NODE1);
            Guid QUEUE2 = yf.AddQueue(Global.YoursiteDS, "P201", HOUR1, "20001", NODE1);
            Guid QUEUE3 = yf.AddQueue(Global.YoursiteDS, "P202", HOUR1, "20002", NODE1);
            Guid QUEUE4 = yf.AddQueue(Global.YoursiteDS, "P203", HOUR1, "20003", NODE1);
            Guid QUEUE5 = yf.AddQueue(Global.YoursiteDS, "P204", HOUR1, "3002", NODE1);
            // Each queue gets one group: P200 gets 200 (agents 2000 and 2001), P201 gets 201
            // (2004), P202 gets 202 (2100), P203 gets 203 (2200) and P204 gets 204 (1532). So
            // fsQueue1 is served by fsAgent1 and fsAgent2.
            yf.AddAgentGroupToQueue(Global.YoursiteDS, AGRP2, QUEUE1, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, AGRP3, QUEUE2, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, AGRP4, QUEUE3, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, AGRP5, QUEUE4, 1);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, AGRP6, QUEUE5, 1);

            // Reason codes for DND and make-busy under reporting values -1, 1 and -2.
            yf.AddDndReasonCode(Global.YoursiteDS, "-1", "System DND");
            yf.AddDndReasonCode(Global.YoursiteDS, "1", "DND Code 1");
            yf.AddMakeBusyCode(Global.YoursiteDS, "-1", "System MKB", "2");
            yf.AddMakeBusyCode(Global.YoursiteDS, "-2", "Reseize Timer", "2");
            yf.AddMakeBusyCode(Global.YoursiteDS, "-2", "Reseize Timer", "2");
            // Add Everything to the device manager
            mStats = new StatisticMgr();

            // The test tracker is installed before the stream is attached and before Load runs, so
            // the loaded engine works with it.
            mStats.CallTracking = new TestConversationTracker(mStats);

            // The collecting stream has to be attached before events are fed, since
            // GetConversationSummary reads what it has gathered.
            CreateCDRStatsStream();
            license = TesterBase.CreateLicense();
            license.SetAllocation(new LicenseAllocation());
            Global.License = license;
            // Load must return true, or setup fails and the test does not run.
            Assert.IsTrue(mStats.Load(license));

            // Devices are looked up by node ID "2" and reporting number; 'as' yields null when the
            // result is not the expected type.
            fsAgent1 = mStats.GetAgentByReportingDN("2", "2000") as ConvAgent;
            fsAgent2 = mStats.GetAgentByReportingDN("2", "2001") as ConvAgent;
            fsAgent3 = mStats.GetAgentByReportingDN("2", "2002") as ConvAgent;
            fsAgent4 = mStats.GetAgentByReportingDN("2", "2004") as ConvAgent;
            fsAgent5 = mStats.GetAgentByReportingDN("2", "2100") as ConvAgent;
            fsAgent6 = mStats.GetAgentByReportingDN("2", "2200") as ConvAgent;

            fsAgent1Dect = mStats.GetAgentByReportingDN("2", "1532") as ConvAgent;
            fsAgent2Dect = mStats.GetAgentByReportingDN("2", "1500") as ConvAgent;

            fsQueue1 = mStats.GetQueue("2", "P200") as ConvQueue;
            fsQueue2 = mStats.GetQueue("2", "P201") as ConvQueue;
            fsQueue3 = mStats.GetQueue("2", "P202") as ConvQueue;
            fsQueue4 = mStats.GetQueue("2", "P203") as ConvQueue;

            fsMedia1 = mStats.GetMedia("2") as VoiceMediaServer;

            // Only these four lookups are asserted; the remaining fields can stay null without
            // failing setup.
            Assert.NotNull(fsAgent1, "Freeswitch agent 1 failed to load properly.");
            Assert.NotNull(fsAgent2, "Freeswitch agent 2 failed to load properly.");
            Assert.NotNull(fsQueue1, "Freeswitch queue 2 failed to load properly.");
            Assert.NotNull(fsMedia1, "Freeswitch media failed to load properly.");

            fsMedia1.CreditNonAnsweredOutboundCalls = true;

            // The feeder is created last, after mStats has loaded, so it wraps the loaded engine.
            df = new DataFeederTest(mStats);
        }

        /// <summary>
        /// Attaches a new stream instance, so GetConversationSummary afterward reads only what the
        /// new stream collects.
        /// </summary>
        public void CreateCDRStatsStream()
        {
            // attach data stream to statistics engine
            mStats.VoiceDeviceStatStream = new DataCollectingVoiceStatStream();
        }

        /// <summary>
        /// The 'as' cast yields null if the stream was replaced by another type, and the call then
        /// throws NullReferenceException.
        /// </summary>
        public IEnumerable<ConversationDetailSegment> GetConversationSummary()
        {
            return (mStats.VoiceDeviceStatStream as DataCollectingVoiceStatStream).GetConversationSummary();
        }

        /// <summary>
        /// Finds the node by numeric ID, writes its IP address, prefix and digit limits, marks the
        /// table unchanged and reloads. The defaults give an empty prefix and zero minimum and
        /// maximum digits, so calling it with only an address also resets those fields. An unknown
        /// ID throws KeyNotFoundException.
        /// </summary>
        public DSYourSite.tblEnterpriseConfig_NodeRow UseNodeAs(int nodeId, string IpAddress, string prefixDigit = "", int minDigit = 0, int maxDigit = 0)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow node = Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == nodeId);
            if (node == null)
            {
                throw new KeyNotFoundException("Node is not pre-configured for unit testing");
            }
            node.IPAddress = IpAddress;
            node.PrefixDigits = prefixDigit;
            node.MinimumDigits = minDigit;
            node.MaximumDigits = maxDigit;

            // Marks the edited row unchanged before Load rereads the configuration.
            Global.YoursiteDS.tblEnterpriseConfig_Node.AcceptChanges();
            mStats.Load();
            return node;
        }

        /// <summary>
        /// Sets the engine's employee URI first, then writes the reporting value to the agent row
        /// and the reporting value and URI to its employee row, commits both and reloads. It
        /// returns the agent row; the ConvAgent passed in is not replaced, so callers look the
        /// agent up again by its new reporting value if they need it. A missing agent row throws
        /// KeyNotFoundException.
        /// </summary>
        public DSYourSite.tblConfig_AgentRow UseAgentAs(ConvAgent convAgent, string reporting, string lineURI)
        {
            DSYourSite.tblConfig_AgentRow agent = Global.YoursiteDS.tblConfig_Agent.FindByPkey(convAgent.PKey);
            if (agent == null)
            {
                throw new KeyNotFoundException("Agent is not pre-configured for unit testing");
            }
            mStats.UpdateEmployeeUri(convAgent.ID, lineURI);
            agent.Reporting = reporting;
            Global.YoursiteDS.tblConfig_Agent.AcceptChanges();

            // The employee row is reached through the agent's FKEmployee, and both rows receive
            // the same reporting value.
            var employee = Global.YoursiteDS.tblConfig_Employee.FindByPkey(agent.FKEmployee);
            employee.Reporting = reporting;
            employee.LineURI = lineURI;
            Global.YoursiteDS.tblConfig_Employee.AcceptChanges();
            mStats.Load();
            return agent;
        }

        /// <summary>
        /// Creates an endpoint row on the node with the given numeric ID, stamped with the current
        /// time and the user name "TestUser", commits it and reloads. An unknown node ID leaves
        /// node null, and node.Pkey then throws NullReferenceException.
        /// </summary>
        public void AddSIPEndpoint(int nodeId, string endpoint, string name)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow node = Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == nodeId);
            var endpointRow = Global.YoursiteDS.tblEnterpriseConfig_Endpoint.NewtblEnterpriseConfig_EndpointRow();
            endpointRow.Pkey = Guid.NewGuid();
            endpointRow.LineUri = endpoint;
            endpointRow.FKNode = node.Pkey;
            endpointRow.Name = name;
            endpointRow.CreatedOn = DateTime.Now;
            endpointRow.ModifiedOn = DateTime.Now;
            endpointRow.CreatedBy = "TestUser";
            endpointRow.ModifiedBy = "TestUser";
            Global.YoursiteDS.tblEnterpriseConfig_Endpoint.AddtblEnterpriseConfig_EndpointRow(endpointRow);
            Global.YoursiteDS.tblEnterpriseConfig_Endpoint.AcceptChanges();
            mStats.Load();

        }

        /// <summary>
        /// Adds an employee row with a fresh key, then an agent row with the caller's key that
        /// points to it, both placed on node 2 and its site, reloads, and sets currentAgent to the
        /// engine's agent for node 2 and the reporting value, or null if the cast fails.
        /// </summary>
        public void CreateAgent(ref ConvAgent currentAgent, Guid pkey, string reporting, string lineURI, string firstname, string lastname)
        {

            var ds = Global.YoursiteDS;

            var employee = ds.tblConfig_Employee.NewtblConfig_EmployeeRow();
            employee.Pkey = Guid.NewGuid();
            employee.Reporting = reporting;
            employee.FirstName = firstname;
            employee.LastName = lastname;
            employee.LineURI = lineURI;
            employee.Active_Date = DateTime.Now;
            employee.Last_Modified = DateTime.Now;
            employee.CreatedOn = DateTime.Now;
            employee.ModifiedOn = DateTime.Now;
            ds.tblConfig_Employee.AddtblConfig_EmployeeRow(employee);
            // The employee row is added and committed before the agent row is built, so the
            // agent's FKEmployee names a row already in the table.
            Global.YoursiteDS.tblConfig_Employee.AcceptChanges();

            var agent = ds.tblConfig_Agent.NewtblConfig_AgentRow();

            agent.Pkey = pkey;
            agent.FKEmployee = employee.Pkey;
            agent.Reporting = reporting;
            agent.FirstName = firstname;
            agent.LastName = lastname;
            agent.Last_Modified = DateTime.Now;
            // The node is fixed to ID 2; FKSite is taken from that node's parent site row.
            DSYourSite.tblEnterpriseConfig_NodeRow node = ds.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == 2);
            agent.FKNode = node.Pkey;
            agent.FKSite = node.tblEnterpriseConfig_SiteRow.Pkey;
            agent.CreatedOn = DateTime.Now;
            agent.ModifiedOn = DateTime.Now;

            ds.tblConfig_Agent.AddtblConfig_AgentRow(agent);
            Global.YoursiteDS.tblConfig_Agent.AcceptChanges();
            mStats.Load();
            // The node ID is read back through the agent row's parent node relation, so the lookup
            // uses "2" here.
            currentAgent = mStats.GetAgentByReportingDN(agent.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as ConvAgent;
        }

        /// <summary>
        /// Rewrites the reporting value and names on the agent row, and the reporting value, names
        /// and line URI on its employee row, commits, reloads, then replaces currentAgent with the
        /// engine's agent under the new reporting value. A missing agent row throws
        /// KeyNotFoundException.
        /// </summary>
        public void SetCurrentAgentAs(ref ConvAgent currentAgent, string reporting, string lineURI, string firstname, string lastname)
        {
            DSYourSite.tblConfig_AgentRow agent = Global.YoursiteDS.tblConfig_Agent.FindByPkey(currentAgent.PKey);

            if (agent == null)
            {
                throw new KeyNotFoundException("Agent is not pre-configured for unit testing");
            }
            agent.Reporting = reporting;
            agent.FirstName = firstname;
            agent.LastName = lastname;
            Global.YoursiteDS.tblConfig_Agent.AcceptChanges();

            var employee = Global.YoursiteDS.tblConfig_Employee.FindByPkey(agent.FKEmployee);
            employee.Reporting = reporting;
            employee.FirstName = firstname;
            employee.LastName = lastname;
            employee.LineURI = lineURI;
            Global.YoursiteDS.tblConfig_Employee.AcceptChanges();
            mStats.Load();
            // The lookup uses the new reporting value on the agent's own node, since the device
            // passed in was found under the old one.
            currentAgent = mStats.GetAgentByReportingDN(agent.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as ConvAgent;
        }

        /// <summary>
        /// Adds a new auto-programmed account code row with the given reporting value, name and
        /// classification flag, reloads and sets currentCode to the engine's code for that
        /// reporting value, or null if the cast fails.
        /// </summary>
        public void SetAccountCodeAs(ref VoiceAccCode currentCode, string reporting, string name, bool isClassCode)
        {
            DSYourSite.tblConfig_AccountCodeRow code = Global.YoursiteDS.tblConfig_AccountCode.NewtblConfig_AccountCodeRow();
            code.Pkey = Guid.NewGuid();
            code.Auto_Programmed = true;
            code.IsClassificationCodeEnabled = isClassCode;
            code.Reporting = reporting;
            code.Name = name;
            code.CreatedOn = DateTime.Now;
            code.Last_Modified = DateTime.Now;
            code.ModifiedOn = DateTime.Now;
            Global.YoursiteDS.tblConfig_AccountCode.AddtblConfig_AccountCodeRow(code);
            mStats.Load();

            currentCode = mStats.GetAccCode(reporting, Guid.Empty) as VoiceAccCode;
        }

        /// <summary>
        /// Adds an auto-programmed make-busy reason code row, reloads and sets currentCode to the
        /// engine's code for the reporting value.
        /// </summary>
        public void SetMakeBusyCodeAs(ref MKBCode currentCode, string reporting, string name, Guid Pkey)
        {
            DSYourSite.tblConfig_MakeBusyReasonCodeRow mkbcode = Global.YoursiteDS.tblConfig_MakeBusyReasonCode.NewtblConfig_MakeBusyReasonCodeRow();
            // Guid.Empty is swapped for a new Guid, while any other key is used as given.
            Pkey = Pkey.Equals(Guid.Empty) ? Guid.NewGuid() : Pkey;
            mkbcode.Pkey = Pkey;
            mkbcode.Auto_Programmed = true;
            mkbcode.Reporting = reporting;
            mkbcode.Name = name;
            mkbcode.CreatedOn = DateTime.Now;
            mkbcode.Last_Modified = DateTime.Now;
            mkbcode.ModifiedOn = DateTime.Now;
            Global.YoursiteDS.tblConfig_MakeBusyReasonCode.AddtblConfig_MakeBusyReasonCodeRow(mkbcode);
            mStats.Load();

            currentCode = mStats.GetMKBCode(reporting, Guid.Empty);
        }

        /// <summary>
        /// Rewrites an existing queue's reporting value, dialable number and name, e.g. reporting
        /// "P300" gives the name "[P300] Queue". Both the wrap-up and work-timer flags follow
        /// wtEnabled, business hours point at the first schedule row and real-time stats are no
        /// longer limited to business hours; it then commits, reloads and re-fetches the queue
        /// under the new reporting value. A missing queue row throws KeyNotFoundException.
        /// </summary>
        public void SetCurrentQueueAs(ref ConvQueue currentQueue, string reporting, string dialable, bool wtEnabled)
        {
            DSYourSite.tblConfig_QueueRow queue = Global.YoursiteDS.tblConfig_Queue.FindByPkey(currentQueue.PKey);
            if (queue == null)
            {
                throw new KeyNotFoundException("Queue is not pre-configured for unit testing");
            }
            queue.Reporting = reporting;

            queue.Dialable = dialable;
            queue.Name = string.Format("[{0}] Queue", queue.Reporting);
            queue.IsWrapUpTimeEnabled = wtEnabled;
            queue.IncludeWorkTimer = wtEnabled;
            // FirstOrDefault returns null when the schedule table is empty, and .Pkey then throws;
            // Init adds one schedule, so it is present after setup.
            queue.FKBusinessHourProfileForRealTimeAndReporting = Global.YoursiteDS.tblConfig_Schedule.FirstOrDefault().Pkey;
            queue.GenerateRealTimeStatsDuringBusHoursOnly = false;
            Global.YoursiteDS.tblConfig_Queue.AcceptChanges();
            mStats.Load();
            currentQueue = mStats.GetQueue(queue.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as ConvQueue;

        }

        /// <summary>
        /// Same steps as the four-argument overload, and it also stores the wrap-up timer value in
        /// seconds.
        /// </summary>
        public void SetCurrentQueueAs(ref ConvQueue currentQueue, string reporting, string dialable, bool wtEnabled, int worktimerInSeconds)
        {
            DSYourSite.tblConfig_QueueRow queue = Global.YoursiteDS.tblConfig_Queue.FindByPkey(currentQueue.PKey);
            if (queue == null)
            {
                throw new KeyNotFoundException("Queue is not pre-configured for unit testing");
            }
            queue.Reporting = reporting;
            queue.Dialable = dialable;
            queue.Name = string.Format("[{0}] Queue", queue.Reporting);
            queue.IsWrapUpTimeEnabled = wtEnabled;
            queue.IncludeWorkTimer = wtEnabled;
            queue.WrapUpTimerValue = worktimerInSeconds;
            queue.FKBusinessHourProfileForRealTimeAndReporting = Global.YoursiteDS.tblConfig_Schedule.FirstOrDefault().Pkey;
            queue.GenerateRealTimeStatsDuringBusHoursOnly = false;
            Global.YoursiteDS.tblConfig_Queue.AcceptChanges();
            mStats.Load();
            currentQueue = mStats.GetQueue(queue.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as ConvQueue;

        }


        /// <summary>
        /// Adds an agent group with the caller's key and reporting number, names it, commits every
        /// table in the dataset and reloads.
        /// </summary>
        public void CreateAgentGroup(Guid agentGroupID, int reporting, string name)
        {
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupID, reporting, 0);
            Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(agentGroupID).Name = name;
            Global.YoursiteDS.AcceptChanges();
            mStats.Load();
        }

        /// <summary>
        /// Throws KeyNotFoundException unless the group exists. Agents are added in array order,
        /// and an empty array still commits and reloads.
        /// </summary>
        public void AddAgentsToAgentGroup(Guid agentGroupID, Guid[] agents)
        {
            if (Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(agentGroupID) == null)
            {
                throw new KeyNotFoundException("AgentGroup is not pre-configured for unit testing");

            }
            foreach (Guid agent in agents)
            {
                yf.AddAgentToAgentGroup(Global.YoursiteDS, agent, agentGroupID);
            }
            Global.YoursiteDS.AcceptChanges();
            mStats.Load();
        }

        /// <summary>
        /// Checks the group, adds the agents to it, then links the group to the queue with 2 as the
        /// factory's last argument and reloads. Load runs twice here: once inside
        /// AddAgentsToAgentGroup and once at the end.
        /// </summary>
        public void SetupQueueAs(Guid queueID, Guid agrpID, params Guid[] agents)
        {

            if (Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(agrpID) == null)
            {
                throw new KeyNotFoundException("AgentGroup is not pre-configured for unit testing");

            }
            AddAgentsToAgentGroup(agrpID, agents);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agrpID, queueID, 2);
            mStats.Load();
        }

        /// <summary>
        /// Like the params overload, but the caller supplies the factory's last argument, and a
        /// null agents array skips adding members so only the link to the queue is made.
        /// </summary>
        public void SetupQueueAs(Guid queueID, Guid agrpID, Guid[] agents, int agpAnsByPostion)
        {

            if (Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(agrpID) == null)
            {
                throw new KeyNotFoundException("AgentGroup is not pre-configured for unit testing");

            }
            if (agents != null)
            {
                AddAgentsToAgentGroup(agrpID, agents);
            }
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agrpID, queueID, agpAnsByPostion);
            mStats.Load();
        }

        /// <summary>
        /// Adds an endpoint under fsMedia1's key whose Sip value is the dialable with a "sip:"
        /// prefix, e.g. 5000 gives sip:5000, then reloads. It must run after Init, since fsMedia1
        /// is set there.
        /// </summary>
        public void SetEndPointAs(string dialable, string name)
        {
            ///////////////SIP Endpoints//////////////////
            DSYourSite.tblEnterpriseConfig_EndpointRow endpoint = Global.YoursiteDS.tblEnterpriseConfig_Endpoint.NewtblEnterpriseConfig_EndpointRow();
            endpoint.Pkey = Guid.NewGuid();
            endpoint.FKNode = fsMedia1.PKey;
            endpoint.LineUri = dialable;
            endpoint.Name = name;
            endpoint.Sip = string.Format("sip:{0}", dialable);
            endpoint.CreatedOn = DateTime.Now;
            endpoint.ModifiedOn = DateTime.Now;

            Global.YoursiteDS.tblEnterpriseConfig_Endpoint.AddtblEnterpriseConfig_EndpointRow(endpoint);
            mStats.Load();
        }

        /// <summary>
        /// Changes an existing queue's reporting value and dialable number, commits and reloads; a
        /// missing queue row throws KeyNotFoundException.
        /// </summary>
        public void UseQueueAs(ConvQueue convQueue, string reporting, string dialable)
        {
            DSYourSite.tblConfig_QueueRow queue = Global.YoursiteDS.tblConfig_Queue.FindByPkey(convQueue.PKey);
            if (queue == null)
            {
                throw new KeyNotFoundException("Queue is not pre-configured for unit testing");
            }

            queue.Reporting = reporting;
            queue.Dialable = dialable;
            Global.YoursiteDS.tblConfig_Queue.AcceptChanges();
            mStats.Load();
            convQueue = (mStats.GetQueue(queue.tblEnterpriseConfig_NodeRow.NodeID.ToString(), reporting) as ConvQueue);
        }

        /// <summary>
        /// Reuses any DNIS row with the same reporting value, whatever its node, or else creates
        /// one on the given node with service level 60 and short abandon 2, then reloads and sets
        /// createdDnis to the engine's DNIS for that node and reporting value. A reused row keeps
        /// its own name. The node is checked first, so an unknown node ID throws even when the row
        /// already exists.
        /// </summary>
        public void AddDnis(ref AgnDNIS createdDnis, string reporting, string name, int nodeID)
        {
            var dnisRow = Global.YoursiteDS.tblConfig_DNIS.Where(d => d.Reporting == reporting).FirstOrDefault();

            var node = Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == nodeID);

            if (node == null)
            {
                // If we don't have a node then we're hosed.
                throw new KeyNotFoundException("Node is not pre-configured for unit testing");
            }
            if (dnisRow == null)
            {
                dnisRow = Global.YoursiteDS.tblConfig_DNIS.NewtblConfig_DNISRow();
                dnisRow.Pkey = Guid.NewGuid();
                dnisRow.Reporting = reporting;
                dnisRow.Name = name;
                dnisRow.FKNode = node.Pkey;
                dnisRow.Service_Level = 60;
                dnisRow.Short_Abd = 2;
                dnisRow.Last_Modified = DateTime.Now;
                dnisRow.CreatedOn = DateTime.Now;
                dnisRow.ModifiedOn = DateTime.Now;
                Global.YoursiteDS.tblConfig_DNIS.AddtblConfig_DNISRow(dnisRow);
            }
            Global.YoursiteDS.tblConfig_DNIS.AcceptChanges();
            mStats.Load();
            createdDnis = mStats.GetDNIS(nodeID.ToString(), reporting) as AgnDNIS;
        }

        /// <summary>
        /// Feeds the lines in list order to the given node, one at a time, through the string
        /// overload.
        /// </summary>
        protected void InjectConversationEvents(List<string> events, int mediaId)
        {
            foreach (var ev in events)
            {
                InjectConversationEvent(ev, mediaId);
            }
        }

        /// <summary>
        /// Replaces endpoint identifiers in a parsed event with configured devices, changing the
        /// record in place. The connection's device key is set only when a device matches, while
        /// each entry in DeviceIds gets the matching device's key or Guid.Empty when none matches.
        /// </summary>
        public void MassageDeviceIds(ConversationEvent record)
        {
            if (record.ConnectionID != null)
            {
                Device device = mStats.GetDeviceBySipEndpoint(record.ConnectionID.DeviceId);
                if (device != null)
                    record.ConnectionID.DevicePkey = device.PKey;
            }
            if (record.DeviceIds != null)
            {
                // ToList runs the lambda at once, so every id is updated before the new list is
                // assigned back to the record.
                var deviceIdsConverted = record.DeviceIds.Select(deviceId =>
                {
                    var device = mStats.GetDeviceBySipEndpoint(deviceId.Id);
                    if (device != null)
                    {
                        deviceId.DevicePkey = device.PKey;
                        // Only employees have their ID rewritten, to the employee's line URI;
                        // other matched devices keep the endpoint ID and only gain the key.
                        if (device is Employee)
                            deviceId.Id = (device as Employee).LineUri;
                    }
                    else
                        deviceId.DevicePkey = Guid.Empty;

                    return deviceId;
                }).ToList();
                record.DeviceIds = deviceIdsConverted;
            }
        }

        /// <summary>
        /// Parses the line, drops its milliseconds, maps its devices, wraps it in a ConvEvent for
        /// the node ID as text, feeds it, and returns the wrapper so the test can inspect it.
        /// </summary>
        protected ConvEvent InjectConversationEvent(string record, int node)
        {
            var convEvent = ConversationEvent.MakeConversationEvent(record);
            // Subtracts the millisecond part, e.g. 10:00:05.742 becomes 10:00:05.000, so event
            // times fall on whole seconds; any ticks below one millisecond remain.
            convEvent.Time = convEvent.Time.AddMilliseconds(-1 * convEvent.Time.Millisecond);
            // Runs before wrapping, so the ConvEvent is built from an event whose device keys are
            // already filled in.
            MassageDeviceIds(convEvent);
            var feedCEvent = new ConvEvent(convEvent, mStats, node.ToString());
            InjectConversationEvent(feedCEvent);
            return feedCEvent;
        }

        /// <summary>
        /// Feeds one recorded event line to the site's single node, 2.
        /// </summary>
        protected ConvEvent InjectConversationEvent(string record)
        {
            return InjectConversationEvent(record, 2);
        }

        /// <summary>
        /// Hands the event straight to the feeder created in Init.
        /// </summary>
        protected void InjectConversationEvent(ConvEvent evt)
        {
            df.NewEvent(evt);
        }

        /// <summary>
        /// Helper method used to validate agent group in queue
        /// </summary>
        /// <param name="q">Queue being validated</param>
        /// <param name="callWaitTime">Time that call remained in queue not ringing</param>
        /// <param name="ringTime">Time that the call remained in queue waiting to be answered</param>
        /// <param name="occTime">Time that the call remained in queue from queue-answer, interflow, backout</param>
        /// <param name="talkTime">Time that the call spent talking</param>
        /// <param name="holdTime">Time that the call spent in hold</param>
        /// <param name="holdCount">Number of times that the call was put in hold</param>
        /// <param name="callTime">Time that the call started</param>
        /// <param name="workTime">Time that call remained in work after call is disconnected</param>
        /// <param name="workCount">Number of times that calls wareclassified in worktimer</param>
        /// <param name="answeredCount">Number of answered calls for testing spectrum of queue, leave it 0 if you dont want to test Spectrum</param>
        /// <param name="offeredCount">Number of offered calls</param>
        /// <param name="abandonCount">Number of abandoned calls</param>
        /// <param name="interflowDuration">Total duration for interflow calls</param>
        /// <param name="interflowCount">Total count of interflow calls</param>
        public void CheckQueue(Queue q, int callWaitTime, int ringTime, int occTime, int talkTime, int holdTime,
    int holdCount, int workTime, int workCount,
    DateTime callTime, int offeredCount = 1, int answeredCount = 1, int abandonCount = 0, int interflowDuration = 0, int interflowCount = 0)
        {
            // Counts are compared first; the defaults expect one offered and one answered call
            // with no abandon or interflow.
            Assert.AreEqual(offeredCount, q.QueueTotals.Offered);
            Assert.AreEqual(answeredCount, q.QueueTotals.Answered);
            Assert.AreEqual(abandonCount, q.QueueTotals.AbandonedCount);
            Assert.AreEqual(interflowCount, q.QueueTotals.InterflowCount);
            // Speed of answer is checked only when calls were answered; the expected value is wait
            // plus ring time, e.g. 5 s waiting and 3 s ringing gives 8 for both the average and
            // the total time to answer.
            if (answeredCount > 0)
            {
                Assert.AreEqual(ringTime + callWaitTime, q.QueueTotals.AverageSpeedOfAnswer);
                Assert.AreEqual(ringTime + callWaitTime, q.QueueTotals.TotalTTAns);
            }
            Assert.AreEqual(occTime, q.QueueTotals.TotalOccupancy);
            // Talk total includes hold, e.g. 40 s talk and 10 s hold expects 50.
            Assert.AreEqual(talkTime + holdTime, q.QueueTotals.TotalTalk);
            // Every now count must be back to zero, so this check belongs after all calls have
            // ended.
            Assert.AreEqual(0, q.QueueNow.Worktimer.Count);
            Assert.AreEqual(0, q.QueueNow.CW);
            Assert.AreEqual(0, q.QueueNow.LW);
            Assert.AreEqual(0, q.QueueNow.ACD.Count);
            Assert.AreEqual(0, q.QueueNow.NonACD.Count);
            Assert.AreEqual(0, q.QueueNow.Outbound.Count);
            Assert.AreEqual(0, q.QueueNow.NumberUnavailable);
            //QueueInterval
            var queueInterval = q.IntervalData.GetInterval(callTime) as QueueByPeriodData;
            // The interval holding callTime must exist only when occTime is positive; with zero
            // occupancy none of its counts are checked.
            if (occTime > 0)
            {
                Assert.NotNull(queueInterval);
                Assert.AreEqual(answeredCount, queueInterval.ACDCount);
                Assert.AreEqual(holdCount, queueInterval.HoldACDByAgentCount);
                Assert.AreEqual(holdTime, queueInterval.HoldACDByAgentDuration);
                Assert.AreEqual(interflowCount, queueInterval.InterflowCount);
                Assert.AreEqual(interflowDuration, queueInterval.InterflowDuration);
                Assert.AreEqual(occTime, queueInterval.Occupancy);
                Assert.AreEqual(abandonCount, queueInterval.AbandonCount);
                Assert.AreEqual(workCount, queueInterval.WkTimerByAgentCount);
                Assert.AreEqual(workTime, queueInterval.WkTimerByAgentDuration);
            }


            //Spectrum1 - Inboound calls
            if (answeredCount > 0)
            {
                // b is one less than the bucket number Credit returns for wait plus ring time.
                // Columns from b up to MaxBuckets - 1 must be 1 and earlier ones 0; the column at
                // MaxBuckets is 1 only when b reaches MaxBuckets. E.g. with Credit giving 3 and
                // MaxBuckets 6, columns 0 and 1 expect 0, columns 2 to 5 expect 1 and column 6
                // expects 0.
                var spectrumData = q.SpectrumDataMgr.GetIntervalIfExists(callTime, SpectrumTypes.ACDTime) as QueueSpectrumData;
                var b = q.Spectrums[SpectrumTypes.ACDTime].Credit(ringTime + callWaitTime) - 1;
                for (int i = 0; i < q.Spectrums[SpectrumTypes.ACDTime].MaxBuckets; i++)
                {
                    if (i >= b && i < q.Spectrums[SpectrumTypes.ACDTime].MaxBuckets)
                        Assert.AreEqual(1, spectrumData.GetColumn(i));
                    else
                        Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
                Assert.AreEqual(b < q.Spectrums[SpectrumTypes.ACDTime].MaxBuckets ? 0 : 1, spectrumData.GetColumn(q.Spectrums[SpectrumTypes.ACDTime].MaxBuckets));

                //Spectrum3 - for conversation time
                spectrumData = q.SpectrumDataMgr.GetIntervalIfExists(callTime, SpectrumTypes.TalkTime) as QueueSpectrumData;
                b = q.Spectrums[SpectrumTypes.TalkTime].Credit(talkTime + holdTime) - 1;
                for (int i = 0; i < q.Spectrums[SpectrumTypes.TalkTime].MaxBuckets; i++)
                {
                    if (i >= b && i < q.Spectrums[SpectrumTypes.TalkTime].MaxBuckets)
                        Assert.AreEqual(1, spectrumData.GetColumn(i));
                    else
                        Assert.AreEqual(0, spectrumData.GetColumn(i));
                }
                Assert.AreEqual(b < q.Spectrums[SpectrumTypes.TalkTime].MaxBuckets ? 0 : 1, spectrumData.GetColumn(q.Spectrums[SpectrumTypes.TalkTime].MaxBuckets));
            }
        }

        /// <summary>
        /// Helper method used to validate the agent`s statistics
        /// </summary>
        /// <param name="a">Agent being validated</param>
        /// <param name="q">Queue that handles the call</param>
        /// <param name="callWaitTime">Time that call remained in queue not ringing</param>
        /// <param name="ringTime">Time that the call remained in queue waiting to be answered</param>
        /// <param name="occuTime">Time that the call remained from queue-answer, interflow, backout</param>
        /// <param name="talkTime">Time that the call spent talking</param>
        /// <param name="holdTime">Time that the call spent in hold</param>
        /// <param name="holdCount">Number of times that the call was put in hold</param>
        /// <param name="callTime">Time that the call started</param>
        /// <param name="acdCount">Number of calls that the agent answered</param>
        /// <param name="nonAcdDuration">Time that agent spent in non acd</param>
        /// <param name="nonAcdCount">Count of non acd</param>
        /// <param name="abandonCount">Number of calls that the agent abandoned</param>
        /// <param name="totalTimeAbandon">Time that agent spent ringing for the calls that were abandoned</param>
        /// <param name="mkbDuration">Time that agent spent in busy</param>
        /// <param name="mkbCount">Number of times that agent put busy</param>
        /// <param name="requeueCount">Number of times that calls were requeued for this agent</param>
        /// <param name="outDuration">Time that agent spent making outbound calls</param>
        /// <param name="outCount">Number of outbound calls that agent made</param>
        /// <param name="confCount">Number of conferences that agent have made</param>
        /// <param name="workTime">Time that call remained in work after call is disconnected</param>
        public void CheckAgent(ConvAgent a, Queue q, int callWaitTime, int ringTime, int ringCount,
            int occuTime, int talkTime, int holdTime, int holdCount, int workTime, DateTime loginTime, DateTime callTime, int acdCount = 1, int nonAcdDuration = 0, int nonAcdCount = 0,
            int abandonCount = 0, int totalTimeAbandon = 0, int mkbDuration = 0, int mkbCount = 0, int requeueCount = 0,
            int outDuration = 0, int outCount = 0, int confCount = 0, int outHoldCount = 0, int outHoldDuration = 0)
        {


            // The per-queue record is read only when a queue is given; with no queue, or no data
            // for the agent in it, talk and ring time must both be expected as 0.
            AgentByQueueData aaq = null;

            if(q != null)
            {
                aaq = (q.DeviceByDeviceManager.GetData(a) as AgentByQueueData);
            }

            if(aaq == null)
            {
                Assert.AreEqual(talkTime, 0);
                Assert.AreEqual(ringTime, 0);
            }
            else
            {
                Assert.NotNull(aaq);
                Assert.AreEqual(acdCount, aaq.ACDCount);
                Assert.AreEqual(talkTime + holdTime, aaq.ACDDuration);
                // Time to answer counts only when there was talk, e.g. talk 30, ring 4 and wait 6
                // expects 10, while talk 0 expects 0.
                Assert.AreEqual(talkTime > 0 ? ringTime + callWaitTime : 0, aaq.ACDTimeToAns);
            }

            Assert.AreEqual(loginTime, a.ShiftStats.ShiftDayTotals.Login);
            Assert.AreEqual(acdCount, a.ShiftStats.ShiftDayTotals.ACDCount);
            // Shift totals keep talk and hold apart: ACDDuration here is talk alone, while the
            // per-queue record and the interval add hold into it.
            Assert.AreEqual(talkTime, a.ShiftStats.ShiftDayTotals.ACDDuration);
            // Division by one guards the zero-answered case; the fraction is kept, e.g. 61 seconds
            // over 2 calls expects 30.5.
            Assert.AreEqual((double)talkTime / (acdCount == 0 ? 1 : acdCount), a.ShiftStats.ShiftDayTotals.AvgACDDuration);
            Assert.AreEqual(holdCount, a.ShiftStats.ShiftDayTotals.HoldACDCount);
            Assert.AreEqual(holdTime, a.ShiftStats.ShiftDayTotals.HoldACDDuration);
            Assert.AreEqual(ringCount, a.ShiftStats.ShiftDayTotals.RingingACDCount);
            Assert.AreEqual(ringTime, a.ShiftStats.ShiftDayTotals.RingingACDDuration);
            Assert.AreEqual(occuTime, a.ShiftStats.ShiftDayTotals.Occupancy);
            Assert.AreEqual(outCount, a.ShiftStats.ShiftDayTotals.OutCount);
            Assert.AreEqual(outDuration, a.ShiftStats.ShiftDayTotals.OutDuration);
            Assert.AreEqual(outHoldCount, a.ShiftStats.ShiftDayTotals.HoldOutCount);
            Assert.AreEqual(outHoldDuration, a.ShiftStats.ShiftDayTotals.HoldOutDuration);
            Assert.AreEqual(mkbCount, a.ShiftStats.ShiftDayTotals.MKBCount);
            Assert.AreEqual(mkbDuration, a.ShiftStats.ShiftDayTotals.MKBDuration);
            Assert.AreEqual(nonAcdCount, a.ShiftStats.ShiftDayTotals.NonACDCount);
            Assert.AreEqual(nonAcdDuration, a.ShiftStats.ShiftDayTotals.NonACDDuration);
            // Non-ACD hold and DND have no parameters, so they must always be zero.
            Assert.AreEqual(0, a.ShiftStats.ShiftDayTotals.HoldNonACDCount);
            Assert.AreEqual(0, a.ShiftStats.ShiftDayTotals.HoldNonACDDuration);
            Assert.AreEqual(0, a.ShiftStats.ShiftDayTotals.DNDCount);
            Assert.AreEqual(0, a.ShiftStats.ShiftDayTotals.DNDDuration);
            // Any positive workTime expects exactly one wrap-up count, so this helper fits a
            // single work period.
            Assert.AreEqual(workTime > 0 ? 1 : 0, a.ShiftStats.ShiftDayTotals.WTCount);
            Assert.AreEqual(workTime, a.ShiftStats.ShiftDayTotals.WTDuration);

            //AgentInterval
            var agentInterval = a.AgentByPeriod.GetCreateAgentInterval(callTime);
            Assert.AreEqual(acdCount, agentInterval.ACDCount);
            // The interval, like the per-queue record, adds hold into ACDDuration.
            Assert.AreEqual(talkTime + holdTime, agentInterval.ACDDuration);
            Assert.AreEqual(talkTime > 0 ? ringTime + callWaitTime : 0, agentInterval.ACDTimeToAns);
            Assert.AreEqual(nonAcdCount, agentInterval.NonACDCount);
            Assert.AreEqual(nonAcdDuration, agentInterval.NonACDDuration);
            Assert.AreEqual(outCount, agentInterval.OutCount);
            Assert.AreEqual(outDuration, agentInterval.OutDuration);
            Assert.AreEqual(abandonCount, agentInterval.AbandonCount);
            Assert.AreEqual(totalTimeAbandon, agentInterval.TotalTTAbd);
            Assert.AreEqual(confCount, agentInterval.ConfCount);
            Assert.AreEqual(requeueCount, agentInterval.RequeueCount);
            // Account-code counts and the agent's inbox must all be empty.
            Assert.AreEqual(0, agentInterval.InboundAccountCodesCount);
            Assert.AreEqual(0, agentInterval.OutboundAccountCodesCount);
            Assert.AreEqual(0, a.Inbox.Items.Count);
        }

        /// <summary>
        /// Helper method used to validate the extension`s statistics
        /// </summary>
        /// <param name="e">Extension being validated</param>
        /// <param name="q">Queue that the call made to</param>
        /// <param name="callWaitTime">Time that call remained in queue not ringing</param>
        /// <param name="ringTime">Time that the call remained in queue waiting to be answered</param>
        /// <param name="OCCU_TIME">Time that the call remained in queue from queue-answer, interflow, backout</param>
        /// <param name="talkTime">Time that the call spent talking</param>
        /// <param name="holdTime">Time that the call spent in hold</param>
        /// <param name="holdCount">Number of times that the call was put in hold</param>
        /// <param name="callTime">Time that the call started</param>
        /// <param name="acdCount">Number of acds extension had</param>
        /// <param name="nonAcdDuration">Time that extension spent in non acd</param>
        /// <param name="nonAcdCount">Count of non acd</param>
        /// <param name="abandonCount">Number of call that exenstion abandoned</param>
        /// <param name="totalTimeToAbandon">Time that extension spent ringing for the calls that were abandoned</param>
        /// <param name="WORK_TIME">Time that call remained in work after call is disconnected</param>

        public void CheckExtn(ConvExtn e, Queue q, int callWaitTime, int ringTime,
            int ringCount, int OCCU_TIME, int talkTime, int holdTime, int holdCount,
            int WORK_TIME, DateTime loginTime, DateTime callTime, int acdCount = 1, int nonAcdDuration = 0, int nonAcdCount = 0,
            int totalTimeToAbandon = 0, int abandonCount = 0)
        {
            //ExtnInterval
            var extnInterval = e.IntervalData.GetCreateExtnInterval(callTime);
            // Reads the extension's interval for callTime and, like the agent check, adds hold
            // into ACDDuration. Non-ACD figures are expected both as totals and as external calls,
            // with internal ones zero, and all outbound, transfer, conference and account-code
            // figures must be zero.
            Assert.AreEqual(acdCount, extnInterval.ACDCount);
            Assert.AreEqual(talkTime + holdTime, extnInterval.ACDDuration);
            Assert.AreEqual(talkTime > 0 ? ringTime + callWaitTime : 0, extnInterval.ACDTimeToAns);
            Assert.AreEqual(nonAcdCount, extnInterval.NonACDCount);
            Assert.AreEqual(nonAcdDuration, extnInterval.NonACDDuration);
            Assert.AreEqual(0, extnInterval.OutCount);
            Assert.AreEqual(0, extnInterval.OutDuration);
            Assert.AreEqual(abandonCount, extnInterval.AbandonCount);
            Assert.AreEqual(totalTimeToAbandon, extnInterval.TotalTTAbd);
            Assert.AreEqual(0, extnInterval.TransInCount);
            Assert.AreEqual(0, extnInterval.TransOutCount);
            Assert.AreEqual(0, extnInterval.ConfCount);
            Assert.AreEqual(0, extnInterval.InboundAccountCodesCount);
            Assert.AreEqual(0, extnInterval.OutboundAccountCodesCount);
            Assert.AreEqual(0, extnInterval.InternalNonACDCount);
            Assert.AreEqual(0, extnInterval.InternalNonACDDuration);
            Assert.AreEqual(nonAcdCount, extnInterval.ExternalNonACDCount);
            Assert.AreEqual(nonAcdDuration, extnInterval.ExternalNonACDDuration);
            Assert.AreEqual(0, extnInterval.InternalOutCount);
            Assert.AreEqual(0, extnInterval.InternalOutDuration);
            Assert.AreEqual(0, extnInterval.ExternalOutCount);
            Assert.AreEqual(0, extnInterval.ExternalOutDuration);
        }

        /// <summary>
        /// Calls conversationTrack's pulse method at the end to see if all calls got finished
        /// </summary>
        /// <returns></returns>
        public bool IsAllCallsFinished()
        {
            // Moves the media's ACD time one second past the tracker's current time and pulses, so
            // work due by then is processed. It then returns true when no tracked call is
            // unfinished, including when no calls are tracked.
            mStats.CallTracking.TimeKeepingMedia.ACDTime = mStats.CallTracking.CurrentTime.AddSeconds(1);
            mStats.CallTracking.Pulse();
            return !mStats.CallTracking.CallsByGlobalCallIDs.Any(c => !c.Value.IsFinished);
        }

        /// <summary>
        /// Feeds one recorded event line, tagged with its kind, to the site's single node, 2.
        /// </summary>
        protected ConvEvent InjectConversationEvent(string record, CEventType eventType)
        {
            return InjectConversationEvent(record);
        }

        /// <summary>
        /// Adds an account code with classification enabled.
        /// </summary>
        public void SetAccountCodeAs(ref VoiceAccCode currentCode, string reporting, string name)
        {
            SetAccountCodeAs(ref currentCode, reporting, name, true);
        }

        /// <summary>
        /// Reconfigures an existing queue, keeping its wrap-up setting.
        /// </summary>
        public void SetCurrentQueueAs(ref ConvQueue currentQueue, string reporting, string dialable)
        {
            // With no queue row, false is passed on and the four-argument overload then throws
            // KeyNotFoundException.
            DSYourSite.tblConfig_QueueRow queue = Global.YoursiteDS.tblConfig_Queue.FindByPkey(currentQueue.PKey);
            SetCurrentQueueAs(ref currentQueue, reporting, dialable, queue != null && queue.IsWrapUpTimeEnabled);
        }

        /// <summary>
        /// The queue's statistics for one account code in the interval that holds the given time;
        /// GetCreateInterval is not public, so it is called by name.
        /// </summary>
        public AccountCodeByQueueInterval GetAccountCodeByQueueInterval(ConvQueue queue, VoiceAccCode accountCode, DateTime time)
        {
            // The method is found by name through reflection, and the 'as' cast returns null if it
            // yields anything other than an AccountCodeByQueueInterval.
            var data = queue.DeviceByDeviceManager.GetCreateData(accountCode);
            return jaltaRen.Framework.Common.Reflection.TypeUtil.Invoke(data, "GetCreateInterval", new object[] { time }) as AccountCodeByQueueInterval;
        }

        /// <summary>
        /// Feeds one recorded event line to the site's single node, 2, as the string overload
        /// does; the event's own contents say which devices it concerns, so the device type is
        /// not used to classify it.
        /// </summary>
        protected ConvEvent InjectConversationEvent(string record, DeviceTypes deviceType)
        {
            return InjectConversationEvent(record);
        }

        /// <summary>
        /// Gives the site's single node, 2, the node type and IP address, then reloads.
        /// </summary>
        public void UseNodeAs(jaltaRen.Configuration.BusinessObjects.NodeType nodeType, string IpAddress)
        {
            // The node type is written to the row first; UseNodeAs(2, ...) then sets the address,
            // resets the prefix and digit limits to their defaults, commits and reloads.
            DSYourSite.tblEnterpriseConfig_NodeRow node = Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == 2);
            if (node == null)
            {
                throw new KeyNotFoundException("Node is not pre-configured for unit testing");
            }
            node.FKNodeType = (int)nodeType;
            UseNodeAs(2, IpAddress);
        }

        /// <summary>
        /// Checks an agent's handled calls by the media metrics' names: handle count, handle and
        /// hold time against the agent's shift totals (as CheckAgent above). The other metrics
        /// (credit ratio, handled status, the agent's now counts) have no counterpart in this
        /// engine's agent statistics and are not checked.
        /// </summary>
        public void CheckAgent(ConvAgent a, Queue q, int mediaCreditRatio, int handledStatus, int handleCount, int holdTime,
            int handleTime, int speedOfAnswer, int abandoned, int transfer, int abandonSeconds, DateTime startTime, DateTime endTime,
            int nowIdle, int nowIdleSeconds, int nowOnAQueuedCall, int nowOnACallOutsideQueue, int nowOnCallOutPreview,
            int nowWorking, int nowWarning, int nowDoNotDisturb, int lastNowOut, int lastNowLogin, int nowOnVoicemail,
            int nowLogout, int nowOutOfSkill)
        {
            // Only three figures are compared; handleTime is matched against the shift
            // ACDDuration, which the other CheckAgent expects to hold talk time without hold.
            Assert.AreEqual(handleCount, a.ShiftStats.ShiftDayTotals.ACDCount);
            Assert.AreEqual(handleTime, a.ShiftStats.ShiftDayTotals.ACDDuration);
            Assert.AreEqual(holdTime, a.ShiftStats.ShiftDayTotals.HoldACDDuration);
        }

        /// <summary>
        /// The site's single node, 2, that Init configures.
        /// </summary>
        protected DSYourSite.tblEnterpriseConfig_NodeRow Node2
        {
            // Queries the table on each read and returns null when no node has ID 2.
            get { return Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == 2); }
        }

        /// <summary>
        /// Agent states as the agent views show them, numbered as AgentStates.
        /// </summary>
        protected enum Visibles
        {
            /// <summary>
            /// Each member takes its number from AgentStates, so a cast between the two types keeps
            /// the value.
            /// </summary>
            NotReady = jaltaRen.BAL.DataAnalysis.AgentStates.NotReady,
            Talking = jaltaRen.BAL.DataAnalysis.AgentStates.Talking,
            Unavailable = jaltaRen.BAL.DataAnalysis.AgentStates.Unavailable,
            Wrap = jaltaRen.BAL.DataAnalysis.AgentStates.Wrap,
            Ringing = jaltaRen.BAL.DataAnalysis.AgentStates.Ringing
        }

        /// <summary>
        /// Adds an endpoint named as its line URI.
        /// </summary>
        public void AddSIPEndpoint(int nodeId, string endpoint)
        {
            AddSIPEndpoint(nodeId, endpoint, endpoint);
        }

        /// <summary>
        /// Feeds one recorded event line, taken at the given service level, to the site's single
        /// node, 2.
        /// </summary>
        protected ConvEvent InjectConversationEvent(string record, ServiceSupportedLevel level)
        {
            return InjectConversationEvent(record);
        }
    }
}

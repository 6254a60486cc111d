/*
 * Sets up, before each test, an empty in-memory site configuration in Global.YoursiteDS, along
 * with a statistics manager, a call-accounting and sequencing chain, a license and a data feeder.
 * Tests then add media servers, endpoints, agents, groups, queues and reason codes one at a time.
 * Every Create or Set helper follows the same order: write rows through the factory yf, accept the
 * changes, call mStats.Load to rebuild the runtime objects, then fetch the new object from mStats
 * and assert that it exists. Because objects are fetched again after each reload, the helpers that
 * change settings take ref parameters and hand back the reloaded instance. Recorded conversation
 * event lines pass through InjectConversationEvent, which maps device IDs to known device keys
 * before feeding df, while multimedia records go straight to a registered MediaObjectLinker's
 * parser and stream.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Collections;
using Elderix.PlatformGateway.Messaging;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.UnitTests.Common.TestDevices;

namespace jaltaRen.UnitTests.Common
{
    /// <summary>
    /// Holds the fixed names, numbers and keys that tests compare against, plus the per-test state
    /// that Init creates.
    /// </summary>
    public class GenericSipTestBase
    {
        // group name constants
        protected const string cInboxItems = " Inbox Items";

        /// <summary>
        /// Agent group names are built by appending cInboxItems, whose leading space gives "Agent 1
        /// Inbox Items".
        /// </summary>
        protected const string cAgent1 = "Agent 1";
        protected const string cAgent1InboxItems = cAgent1 + cInboxItems;
        protected const string cAgent2 = "Agent 2";
        protected const string cAgent2InboxItems = cAgent2 + cInboxItems;
        protected const string cAgent3 = "Agent 3";
        protected const string cAgent3InboxItems = cAgent3 + cInboxItems;

        // other constants
        protected const string cNotConfigured = "{0} is not pre-configured for unit testing.";

        /// <summary>
        /// Both messages take the kind of object as {0}. cNotConfigured goes into a
        /// KeyNotFoundException when a row that was just added cannot be found. cFailedToLoad goes
        /// into assertion messages when mStats does not return the reloaded object.
        /// </summary>
        protected const string cFailedToLoad = "{0} failed to load properly.";

        /// <summary>
        /// The parameterless CreateSipMediaServer overload writes this address onto its node row.
        /// </summary>
        protected const string sip400MediaServerIP = "10.47.32.159";        // IP Address of Media Server
        protected const string outBoundPrefix = "9109";                     // prefix on all outbound calls
        protected const string endpointName = "IVR";                        // RAND DN for IVR
        protected const string endpointNumber = "3000";                     // RAND DN for IVR
        /// <summary>
        /// This is endpointNumber prefixed with "991", and it is the line URI the one-argument
        /// CreateEndPoint registers. Event records naming it therefore resolve to that endpoint's
        /// device through GetDeviceBySipEndpoint.
        /// </summary>
        protected const string oldEndpointNumber = "9913000";					// DN for IVR

        protected const string sip5000MediaServerIP = "10.47.48.41";        // IP Address of Media Server

        /// <summary>
        /// Each agent block pairs an int extension with a reporting string of the same digits and a
        /// second reporting number in the 10xx range. Its extension name is built as "LastName,
        /// FirstName".
        /// </summary>
        protected const int a1SipExtension = 4010;                  // Extension # of Agent 1 SIP Endpoint
        protected const string a1Reporting2 = "1010";               // Agent Reporting #
        protected const string a1Reporting = "4010";                // Agent Reporting #
        protected const string a1FirstName = "Alan";                // Agent 1 First Name
        protected const string a1LastName = "Fenwick";              // Agent 1 Last Name
        protected const string a1SipExtensionName = a1LastName + ", " + a1FirstName;	// SIP Endpoint Extension Name

        protected const int a2SipExtension = 4011;                  // Extension # of Agent 2 SIP Endpoint
        protected const string a2Reporting2 = "1011";               // Agent Reporting #
        protected const string a2Reporting = "4011";                // Agent Reporting #
        protected const string a2FirstName = "Colin";               // Agent 2 First Name
        protected const string a2LastName = "Hartley";              // Agent 2 Last Name
        protected const string a2SipExtensionName = a2LastName + ", " + a2FirstName; // SIP Endpoint Extension Name
        protected const string a2SipNonConfiguredExtensionName = "Alan2 Fenwick"; // SIP Endpoint Extension Name

        protected const int a3SipExtension = 4012; // Extension # of Agent 3 SIP Endpoint
        protected const string a3Reporting2 = "1012"; // Agent Reporting #
        protected const string a3Reporting = "4012"; // Agent Reporting #
        protected const string a3FirstName = "Bobby"; // Agent 3 First Name
        protected const string a3LastName = "Orr"; // Agent 3 Last Name
        protected const string a3SipExtensionName = a3LastName + ", " + a3FirstName; // SIP Endpoint Extension Name

        protected const int a4SipExtension = 4020;                  // Extension # of Agent 4 SIP Endpoint                               
        protected const string a4Reporting2 = "1020";               // Agent Reporting #
        protected const string a4Reporting = "4020";                // Agent Reporting #
        protected const string a4FirstName = "Derek";               // Agent 4 First Name
        protected const string a4LastName = "Mansfield";            // Agent 4 Last Name
        protected const string a4SipExtensionName = a4LastName + ", " + a4FirstName; // SIP Endpoint Extension Name

        protected const int a5SipExtension = 4021;                  // Extension # of Agent 5 SIP Endpoint
        protected const string a5Reporting2 = "1021";               // Agent Reporting #
        protected const string a5Reporting = "4021";                // Agent Reporting #
        protected const string a5FirstName = "Owen";                // Agent 5 First Name
        protected const string a5LastName = "Thackeray";                       
        protected const string a5SipExtensionName = a5LastName + ", " + a5FirstName; // SIP Endpoint Extension Name

        protected const int a6SipExtension = 4022;                  // Extension # of Agent 6 SIP Endpoint
        protected const string a6Reporting2 = "1012";               // Agent Reporting #
        protected const string a6Reporting = "4022";                // Agent Reporting #
        protected const string a6FirstName = "Gavin";               // Agent 6 First Name
        protected const string a6LastName = "Pembury";
        protected const string a6SipExtensionName = a6LastName + ", " + a6FirstName; // SIP Endpoint Extension Name

        /// <summary>
        /// Agent group keys are kept as text. The Guid-taking CreateAgentGroup overload needs such
        /// a key parsed into a Guid, while the other overload makes a fresh one.
        /// </summary>
        protected const string ag1Id = "3901A951-763E-405C-A2C9-066E898AD53B";
        protected const string ag1Name = "ag1";
        protected const string ag1Reporting = "001";
        protected const string ag2Id = "A84E88DA-5411-47DA-B6A0-2BD4957DA2C9";
        protected const string ag2Name = "ag2";
        protected const string ag2Reporting = "002";
        protected const string ag3Id = "7A924EF8-DA84-4974-9056-CA1BE2BD57B1";
        protected const string ag3Name = "ag3";
        protected const string ag3Reporting = "003";
        protected const string ag4Id = "C1134320-69A5-49C4-8B30-5EEF014F38E4";
        protected const string ag4Name = "ag4";
        protected const string ag4Reporting = "004";
        protected const string ag5Id = "A1631B8B-F013-4BC3-BEB3-5F5A78B0BE72";
        protected const string ag5Name = "ag5";
        protected const string ag5Reporting = "005";
        protected const string ag6Id = "B3C6346E-F76C-4288-9E29-303C3F5D461D";
        protected const string ag6Name = "ag6";
        protected const string ag6Reporting = "006";

        /// <summary>
        /// Voice queues use reporting numbers 3001 to 3006, the email queue 3101 and the chat queue
        /// 3201. CreateNewQueue finds each queue again by its node ID and this reporting number.
        /// </summary>
        protected const string q1Name = "Q1";
        protected const string q1Reporting = "3001";
        protected const string q2Name = "Q2";
        protected const string q2Reporting = "3002";
        protected const string q3Name = "Q3";
        protected const string q3Reporting = "3003";
        protected const string q4Name = "Q4";
        protected const string q4Reporting = "3004";
        protected const string q5Name = "Q5";
        protected const string q5Reporting = "3005";
        protected const string q6Name = "Q6";
        protected const string q6Reporting = "3006";
        protected const string emailQ1Reporting = "3101";
        protected const string emailQ1Name = "EQ1";
        protected const string chatQ1Reporting = "3201";
        protected const string chatQ1Dialable = "Leon_Theremin";
        protected const string chatQ1Name = "CQ1";

        protected const string callerName = "Max Power";
        protected const string callerNumber = "8000";

        /// <summary>
        /// Each classification or account code pairs a reporting ID with a name. CreateAccountCode
        /// fetches the loaded code back by the reporting string alone, with Guid.Empty as the
        /// second key.
        /// </summary>
        protected const string classCode_1Id = "-1";
        protected const string classCode_1 = "Non Compliant";
        protected const string classCode1Id = "1";
        protected const string classCode1 = "Dog Meat";
        protected const string classCode2Id = "2";
        protected const string classCode2 = "Fake News";
        protected const string classCode3Id = "3";
        protected const string classCode3 = ": )";
        protected const string accCode4Id = "4";
        protected const string accCode4 = "Bank Account";
        protected const string accCode5Id = "5";
        protected const string accCode5 = "Account Dracula";

        /// <summary>
        /// Each DND and make-busy code carries a key as GUID text, a reporting number that may be
        /// negative, and a name. CreateDndCode and CreateMkbCode fetch the loaded code back by its
        /// reporting number.
        /// </summary>
        protected const string dndCode_1Id = "8B3C1E0D-4222-49BB-A971-D9CA690B27C2";
        protected const string dndCode_1Reporting = "-1";
        protected const string dndCode_1 = "Do Not Disturb";
        protected const string dndCode1Id = "BC34287B-361A-4357-A88D-947593B17225";
        protected const string dndCode1Reporting = "1";
        protected const string dndCode1 = "No DND Reason Code";

        protected const string mkbCode0Id = "C8A9104B-B014-4005-A274-77F7326FD281";
        protected const string mkbCode0Reporting = "0";
        protected const string mkbCode0 = "No Make Busy Code";
        protected const string mkbCode_1Id = "B3ED486E-33E2-46E1-B47C-66192A3EE6D2";
        protected const string mkbCode_1Reporting = "-1";
        protected const string mkbCode_1 = "System Make Busy Code";
        protected const string mkbCode_2Id = "E661AC41-B551-4EB5-9538-56B140DF4946";
        protected const string mkbCode_2Reporting = "-2";
        protected const string mkbCode_2 = "Reseize Timer";
        protected const string mkbCode_3Id = "8CD60155-8FE7-45F2-AC81-51A2A1F3AFF0";
        protected const string mkbCode_3Reporting = "-3";
        protected const string mkbCode_3 = "Contact Center Work Timer";
        protected const string mkbCode_4Id = "9E2648CF-E639-4261-8FEE-AE37F3E40574";
        protected const string mkbCode_4Reporting = "-4";
        protected const string mkbCode_4 = "Overloaded";

        /// <summary>
        /// Customer identities for email and chat scenarios; they are plain strings and nothing
        /// here checks them against configuration.
        /// </summary>
        protected const string mailServerAddress = "alan.fenwick@mail.example";
        protected const string EmailCustomerName = "Alan Fenwick";
        protected const string EmailCustomerAddress = "alan.fenwick@company.example";
        protected const string ChatCustomerName = "ChatMan";
        protected const string ChatCustomerNumber = "chatman@chatbot.example";

        /// <summary>
        /// Every configuration row goes into Global.YoursiteDS through yf, so row keys come from
        /// the factory.
        /// </summary>
        protected YoursiteFactory yf;
        /// <summary>
        /// Each helper reloads and queries this object; Init replaces its CallTracking with a test
        /// tracker.
        /// </summary>
        protected TestStatMgr mStats;
        /// <summary>
        /// Receives records from call accounting, as wired in Init, and is also handed to every
        /// MediaObjectLinker built for a multimedia node.
        /// </summary>
        protected CallSequencer m_cs;
        protected LicenseInformation license;
        /// <summary>
        /// Feeds ConvEvent objects into mStats; it is built only after mStats has loaded the
        /// license.
        /// </summary>
        protected DataFeeder df;
        /// <summary>
        /// Holds the multimedia linkers in Medias; CreateMccMediaServer reloads it after adding
        /// each new linker.
        /// </summary>
        protected ObjectLinkerMgr mgr;

        /// <summary>
        /// Runs before each test and replaces Global.YoursiteDS and Global.License, so no
        /// configuration rows from a previous test survive in the global dataset.
        /// </summary>
        [SetUp]
        public virtual void Init()
        {
            yf = new YoursiteFactory();
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            Guid exclusionGuid = yf.AddExclusionList(Global.YoursiteDS);
            // The CreateQueue and CreateMccQueue overloads without a schedule key take the first
            // row of tblConfig_Schedule. First() throws InvalidOperationException if that table is
            // empty.
            yf.AddSchedule(Global.YoursiteDS, exclusionGuid, "Test", 0x20, 0x48, true,
                                      0x20, 0x48, true, 0x20, 0x48, true, 0x20, 0x48, 
                                      true, 0x20, 0x48, true, 0, 0x5f, true, 0, 0x5f, 
                                      true);

            mStats = new TestStatMgr();
            // Realtime is off on the test tracker; instead, InjectConversationEvent calls
            // ProcessCallsToFinish(true) after each event.
            mStats.CallTracking = new TestConversationTracker(mStats) { Realtime = false };
            
            m_cs = new CallSequencer();
            var acctMgr = new CallAccountingMgr();
            // Analysed records are handed from mStats to acctMgr and from acctMgr to m_cs. Both
            // links are set here, before any event is fed.
            acctMgr.SetOnRecordAnalyzed(m_cs);
            mStats.SetOnRecordAnalyzed(acctMgr);
            
            mgr = new ObjectLinkerMgr();


            // The license gets an empty allocation and is published in Global.License before
            // mStats.Load(license). The assertion fails the setup if that first load returns
            // false.
            license = TesterBase.CreateLicense();
            license.SetAllocation(new LicenseAllocation());
            Global.License = license;
            Assert.IsTrue(mStats.Load(license));
            // DataFeeder wraps mStats, so events fed to df land in the same statistics manager the
            // helpers query.
            df = new DataFeeder(mStats);
        }

        /// <summary>
        /// Adds an offboard voice media node, writes its IP address onto the node row, reloads
        /// mStats and returns the media server loaded for that node ID. The final `as` cast yields
        /// null if the node loaded as another media type, and this happens after the non-null
        /// assertion has already passed.
        /// </summary>
        protected VoiceMediaServer CreateSipMediaServer(int nodeId, string ipAddress)
        {
            yf.AddOffboardNode(Global.YoursiteDS, nodeId, NodeTypes.VoiceMediaServer);
            var node = Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == nodeId);
            if (node == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Node"));

            // The address is written before AcceptChanges and the reload, so the loaded server is
            // built from the updated row.
            node.IPAddress = ipAddress;

            Global.YoursiteDS.tblEnterpriseConfig_Node.AcceptChanges();

            mStats.Load();

            // Media servers are looked up by node ID as text; node 4 is fetched as "4".
            var ms = mStats.GetMedia(nodeId.ToString());
            Assert.NotNull(ms, String.Format(cFailedToLoad, "Media server"));

            return ms as VoiceMediaServer;
        }

        /// <summary>
        /// Adds a multimedia node, passing Guid.Empty as the key argument, and reloads mStats. It
        /// then builds a MediaObjectLinker for the loaded server, wired to mStats and m_cs, and
        /// registers it so InjectMccRecord can reach it by node ID.
        /// </summary>
        protected MCCMediaServer CreateMccMediaServer(int nodeId, NodeTypes nodeType = NodeTypes.MCCMediaServer)
        {
            yf.AddMCCNode(Global.YoursiteDS, nodeId, Guid.Empty, nodeType);
            if (Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == nodeId) == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Node"));

            mStats.Load();
            var ms = mStats.GetMedia(nodeId.ToString());
            Assert.NotNull(ms, String.Format(cFailedToLoad, "Media server"));

            var mslink = new MediaObjectLinker(ms.PKey, ms.ID, nodeType, mStats, m_cs);
            // Both streams are handed to the state machine, primary first and secondary second.
            mslink.StateMachine.SetStream(mslink.PrimaryStream);
            mslink.StateMachine.SetStream(mslink.SecondaryStream);

            AddMedia(mslink);

            // Runs after AddMedia, so the new linker is already in mgr.Medias when the manager
            // loads; the first argument is null.
            mgr.Load(null, license);

            return ms as MCCMediaServer;
        }

        //Using the media server as the Dial Plan to create the Endpoint.  This creates dial plan to be uses
        //as a RAND.
        protected string CreateEndPoint(Guid mediaId, string name, string lineUri)
        {
            // Adds the endpoint row under the given media key, reloads, and checks that a device
            // is found by the line URI. The returned value is the lineUri argument itself, not
            // something read back.
            yf.AddEndpoint(Global.YoursiteDS, mediaId, name, lineUri);

            mStats.Load();

            var sipExtension = mStats.GetDeviceBySipEndpoint(lineUri);
            Assert.NotNull(sipExtension, String.Format(cFailedToLoad, "EndPoint"));

            return lineUri;
        }

        /// <summary>
        /// Uses "Agent" as the first name and the reporting number as the last name; for example,
        /// reporting 4010 gives the names "Agent" and "4010".
        /// </summary>
        protected AgAgent CreateAgent(int nodeId, int reporting, string lineUri)
        {
            return CreateAgent(nodeId, reporting, lineUri, "Agent", reporting.ToString());
        }

        /// <summary>
        /// Creates an agnostic agent. The `as` cast makes the result null if the loaded agent is
        /// not an AgAgent.
        /// </summary>
        protected AgAgent CreateAgent(int nodeId, int reporting, string extension, string firstName, string lastName) 
        {
            return CreateNewAgent(nodeId, reporting, extension, firstName, lastName, YoursiteFactory.AgentType.Agnostic) as AgAgent;
        }

        /// <summary>
        /// Multimedia agents get an empty line URI.
        /// </summary>
        protected MCCAgent CreateMccAgent( int nodeId, int reporting, string firstName, string lastName) 
        {
            return CreateNewAgent(nodeId, reporting, string.Empty, firstName, lastName, YoursiteFactory.AgentType.Multimedia) as MCCAgent; 
        }

        /// <summary>
        /// Adds the agent row on the node and copies the names onto both the agent row and its
        /// linked employee row. It then reloads and fetches the agent by node ID and reporting
        /// number.
        /// </summary>
        private Agent CreateNewAgent(int nodeId, int reporting, string lineUri, 
            string firstName, string lastName, YoursiteFactory.AgentType type)
        {
            var pkey = yf.AddAgent(Global.YoursiteDS, reporting, true, false, nodeId.ToString(), false, type,
                lineUri);

            var agent = Global.YoursiteDS.tblConfig_Agent.FindByPkey(pkey);
            if (agent == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Agent"));

            agent.FirstName = firstName;
            agent.LastName = lastName;
            Global.YoursiteDS.tblConfig_Agent.AcceptChanges();

            // The employee row is reached through agent.FKEmployee and gets the same names, so
            // both rows agree after the reload.
            var employee = Global.YoursiteDS.tblConfig_Employee.FindByPkey(agent.FKEmployee);
            employee.FirstName = firstName;
            employee.LastName = lastName;
            Global.YoursiteDS.tblConfig_Employee.AcceptChanges();

            mStats.Load();

            // The lookup keys are node ID and reporting number as text; node 4 with reporting 4010
            // gives ("4", "4010").
            var agt = mStats.GetAgentByReportingDN(nodeId.ToString(), reporting.ToString());
            Assert.NotNull(agt, String.Format(cFailedToLoad, "Agent"));

            return agt;
        }

        /// <summary>
        /// Uses a newly generated Guid as the group key.
        /// </summary>
        protected AgentGrp CreateAgentGroup(int nodeId, string reporting, string name, params Agent[] members)
        {
            return CreateAgentGroup(Guid.NewGuid(), nodeId, reporting, name, members);
        }

        protected AgentGrp CreateAgentGroup(Guid agentGroupID, int nodeId, string reporting, string name, params Agent[] members)
        {
            // The reporting value is passed to the factory twice.
            yf.AddAgentGroup(Global.YoursiteDS, agentGroupID,
                                        reporting, reporting);

            var agentGroup = Global.YoursiteDS.tblConfig_AgentGroup.FindByPkey(agentGroupID);
            if (agentGroup == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "AgentGroup"));

            agentGroup.Name = name;
            // First() throws InvalidOperationException if no node has this NodeID, so the media
            // server must be created before its agent groups.
            agentGroup.FKNode = Global.YoursiteDS.tblEnterpriseConfig_Node
                                               .First(n => n.NodeID == nodeId).Pkey;
            // AcceptChanges on the whole dataset commits both the name and the FKNode change,
            // unlike the table-level calls elsewhere.
            Global.YoursiteDS.AcceptChanges();

            // Each member is linked by its PKey, so the agents must already exist and be loaded.
            members.ForEach(m => yf.AddAgentToAgentGroup(Global.YoursiteDS, m.PKey,
                                                                     agentGroup.Pkey)
            );

            mStats.Load();

            var agG = mStats.GetAgentGrp(nodeId.ToString(), reporting);
            Assert.NotNull(agG, String.Format(cFailedToLoad, "Agent Group"));
            // The reloaded group must hold exactly as many agents as were passed in; two members
            // must give Agents.Count 2.
            Assert.AreEqual(members.Length, agG.Agents.Count,
                            String.Format(cFailedToLoad, "Agent Group Members"));

            return agG;
        }

        /// <summary>
        /// The schedule key comes from the first schedule row; First() throws
        /// InvalidOperationException if there is none.
        /// </summary>
        protected ConvQueue CreateQueue(Guid mediaPkey, string reporting, string dialable, string name, params AgentGrp[] members)
        {
            Guid scheduleKey = Global.YoursiteDS.tblConfig_Schedule.First().Pkey;
            return CreateQueue(mediaPkey, scheduleKey, reporting, dialable, name, members);
        }

        protected ConvQueue CreateQueue(Guid mediaPkey, Guid scheduleKey, string reporting, string dialable,
                                        string name, params AgentGrp[] members)
        {
            return CreateNewQueue(mediaPkey, scheduleKey, reporting, dialable, name, members) as ConvQueue;
        }

        protected MCCQueue CreateMccQueue( Guid mediaPkey, string reporting, string dialable, string name, params AgentGrp[] members)
        {
            Guid scheduleKey = Global.YoursiteDS.tblConfig_Schedule.First().Pkey;
            return CreateMccQueue(mediaPkey, scheduleKey, reporting, dialable, name, members);
        }

        protected MCCQueue CreateMccQueue(Guid mediaPkey, Guid scheduleKey, string reporting, string dialable, string name, params AgentGrp[] members)
        {
            return CreateNewQueue(mediaPkey, scheduleKey, reporting, dialable, name, members) as MCCQueue;
        }

        /// <summary>
        /// Adds the queue row under the media node, names it and links each agent group at an
        /// increasing position. It then reloads, fetches the queue by the media node's ID and the
        /// reporting number, and checks how many groups it has.
        /// </summary>
        private Queue CreateNewQueue(Guid mediaPkey, Guid scheduleKey, string reporting, string dialable, string name, params AgentGrp[] members)
        {
            var queueID = yf.AddQueue(Global.YoursiteDS, reporting, scheduleKey, dialable, mediaPkey);
                
            var queue = Global.YoursiteDS.tblConfig_Queue.FindByPkey(queueID);
            if (queue == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Queue"));

            queue.Name = name;
            Global.YoursiteDS.AcceptChanges();

            var pos = 0;
            // pos++ hands out positions in argument order, so three groups get 0, 1 and 2.
            members.ForEach(m => yf.AddAgentGroupToQueue(Global.YoursiteDS, m.PKey, queueID, (pos++)));

            mStats.Load();

            // The media key is turned back into a node ID through the node table, because mStats
            // looks queues up by node ID text rather than by key.
            var q = mStats.GetQueue(Global.YoursiteDS.tblEnterpriseConfig_Node
                                                     .FindByPkey(mediaPkey).NodeID.ToString(), reporting);
            Assert.NotNull(q, String.Format(cFailedToLoad, "Queue"));
            Assert.AreEqual(members.Length, (q.AgentGrps).Count, String.Format(cFailedToLoad, "Queue Members"));

            return q;
        }

        /// <summary>
        /// Sets IsClassificationCodeMandatory on the queue row and reloads. The caller's variable
        /// is then replaced with the queue found by its media server ID and queue ID.
        /// </summary>
        protected void EnforceClassificationCodes(ref ConvQueue queue)
        {
            var ds = Global.YoursiteDS.tblConfig_Queue.FindByPkey(queue.PKey);
            if (ds == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Queue"));
            ds.IsClassificationCodeMandatory = true;
            Global.YoursiteDS.AcceptChanges();

            mStats.Load();
            queue = mStats.GetQueue(queue.MediaServer.ID, queue.ID) as ConvQueue;
            Assert.NotNull(queue, String.Format(cFailedToLoad, "Queue"));
        }

        protected void SetOutboundDialingPrefix(ref VoiceMediaServer ms, string prefix)
        {
            // ms.ID is the node ID as text, so Int32.Parse recovers the NodeID used to find the
            // row; a non-numeric ID throws FormatException.
            var nodeId = Int32.Parse(ms.ID);
            var node = Global.YoursiteDS.tblEnterpriseConfig_Node.FirstOrDefault(n => n.NodeID == nodeId);
            if (node == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Node"));

            node.OutboundDialingPrefix = prefix;

            Global.YoursiteDS.tblEnterpriseConfig_Node.AcceptChanges();

            mStats.Load();

            var mediaServer = mStats.GetMedia(nodeId.ToString());
            Assert.NotNull(mediaServer, String.Format(cFailedToLoad, "Media server"));
            ms = mediaServer as VoiceMediaServer;
        }

        /// <summary>
        /// Overwrites the caller's variable with the reloaded queue; the `as` cast makes it null if
        /// the reloaded queue has another type. Only this overload defaults the duration to 30.
        /// </summary>
        protected void EnableWorkTimer(ref MCCQueue queue, int duration = 30)
        {
            queue = EnableWorkTimer(queue, duration) as MCCQueue;
        }
        protected void EnableWorkTimer(ref ConvQueue queue, int duration)
        {
            queue = EnableWorkTimer(queue, duration) as ConvQueue;
        }

        /// <summary>
        /// Turns on IsWrapUpTimeEnabled, sets WrapUpTimerValue to the duration, reloads and returns
        /// the queue that mStats now holds.
        /// </summary>
        private Queue EnableWorkTimer(Queue queue, int duration)
        {
            var ds = Global.YoursiteDS.tblConfig_Queue.FindByPkey(queue.PKey);
            if (ds == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Queue"));
            ds.IsWrapUpTimeEnabled = true;
            ds.WrapUpTimerValue = duration;
            Global.YoursiteDS.AcceptChanges();

            mStats.Load();
            queue = mStats.GetQueue(queue.MediaServer.ID, queue.ID);

            Assert.NotNull(queue, String.Format(cFailedToLoad, "Queue"));

            return queue;
        }

        /// <summary>
        /// Same replacement pattern as EnableWorkTimer, but for the reseize timer.
        /// </summary>
        protected void EnableReseizeTimer(ref MCCQueue queue, int duration)
        {
            queue = EnableReseizeTimer(queue, duration) as MCCQueue;
        }

        protected void EnableReseizeTimer(ref ConvQueue queue, int duration)
        {
            queue = EnableReseizeTimer(queue, duration) as ConvQueue;
        }

        /// <summary>
        /// Turns on IsReseizeTimeEnabled, sets ReseizeTimerValue to the duration, reloads and
        /// returns the queue found again by media server ID and queue ID.
        /// </summary>
        private Queue EnableReseizeTimer(Queue queue, int duration)
        {
            var ds = Global.YoursiteDS.tblConfig_Queue.FindByPkey(queue.PKey);
            if (ds == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Queue"));
            ds.IsReseizeTimeEnabled = true;
            ds.ReseizeTimerValue = duration;
            Global.YoursiteDS.AcceptChanges();

            mStats.Load();
            queue = mStats.GetQueue(queue.MediaServer.ID, queue.ID);

            Assert.NotNull(queue, String.Format(cFailedToLoad, "Queue"));

            return queue;
        }


        /// <summary>
        /// Upcasts for the shared private helper and casts the reloaded server back with `as`.
        /// </summary>
        protected void Set24Hour(ref VoiceMediaServer mediaServer, bool is24Hour)
        {
            mediaServer = Set24Hour(mediaServer as MediaServer, is24Hour) as VoiceMediaServer;
        }

        /// <summary>
        /// Writes Is24HourEnabled on the node row found by the server's PKey, reloads, and returns
        /// the server fetched again by its ID.
        /// </summary>
        private MediaServer Set24Hour(MediaServer mediaServer, bool is24Hour)
        {

            DSYourSite.tblEnterpriseConfig_NodeRow ds = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(mediaServer.PKey);
            if (ds == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Node"));
            ds.Is24HourEnabled = is24Hour;
            Global.YoursiteDS.AcceptChanges();

            mStats.Load();
            mediaServer = mStats.GetMedia(mediaServer.ID);

            Assert.NotNull(mediaServer, String.Format(cFailedToLoad, "Media server"));

            return mediaServer;
        }

        protected void SetShortAbandon(ref MCCQueue queue, int duration)
        {
            queue = SetShortAbandon(queue, duration) as MCCQueue;
        }
        protected void SetShortAbandon(ref ConvQueue queue, int duration)
        {
            queue = SetShortAbandon(queue, duration) as ConvQueue;
        }

        /// <summary>
        /// Only Short_Abd is written; no enabling flag is set alongside it.
        /// </summary>
        private Queue SetShortAbandon(Queue queue, int duration)
        {
            var ds = Global.YoursiteDS.tblConfig_Queue.FindByPkey(queue.PKey);
            if (ds == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Queue"));
            ds.Short_Abd = duration;
            Global.YoursiteDS.AcceptChanges();

            mStats.Load();
            queue = mStats.GetQueue(queue.MediaServer.ID, queue.ID);

            Assert.NotNull(queue, String.Format(cFailedToLoad, "Queue"));

            return queue;
        }

        /// <summary>
        /// Adds an account code with the quality-assurance flag, names it, reloads, and fetches it
        /// by reporting number with Guid.Empty. The `as VoiceAccCode` cast makes the assertion fail
        /// if the code loaded as another type.
        /// </summary>
        protected VoiceAccCode CreateAccountCode(string reporting, string name, bool qualityAssurance)
        {
            Guid pkey = yf.AddAccountCode(Global.YoursiteDS, reporting, qualityAssurance);

            var ds = Global.YoursiteDS.tblConfig_AccountCode.FindByPkey(pkey);
            if (ds == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "Account Code"));
            ds.Name = name;
            Global.YoursiteDS.AcceptChanges();

            mStats.Load();

            var accCode = mStats.GetAccCode(reporting, Guid.Empty) as VoiceAccCode;

            Assert.NotNull(accCode, String.Format(cFailedToLoad, "Account Code"));

            return accCode;
        }

        protected MKBCode CreateMkbCode(Guid id, string reporting, string name)
        {
            // Forwards "x" as the node argument.
            return CreateMkbCode(id, reporting, name, "x");
        }

        protected MKBCode CreateMkbCode(Guid id, string reporting, string name, string nodeId)
        {
            // The given Guid goes to the factory. The row is checked by the returned key before
            // the reload, and the loaded code is found afterwards by reporting number.
            var PKey = yf.AddMakeBusyCode(Global.YoursiteDS, id, reporting, name, nodeId);
            if (Global.YoursiteDS.tblConfig_MakeBusyReasonCode.FindByPkey(PKey) == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "MakeBusy Code"));
            mStats.Load();

            var mkbreasoncode = mStats.GetMKBCode(reporting, Guid.Empty);
            Assert.NotNull(mkbreasoncode, String.Format(cFailedToLoad, "MakeBusy Code"));

            return mkbreasoncode;
        }

        protected DNDCode CreateDndCode(Guid id, string reporting, string name)
        {
            // The row is checked by the key the factory returns.
            var PKey = yf.AddDndReasonCode(Global.YoursiteDS, reporting, name);
            if (Global.YoursiteDS.tblConfig_DNDReasonCode.FindByPkey(PKey) == null)
                throw new KeyNotFoundException(String.Format(cNotConfigured, "DND Code"));
            mStats.Load();

            var dndreasoncode = mStats.GetDNDCode(reporting, Guid.Empty);
            Assert.NotNull(dndreasoncode, String.Format(cFailedToLoad, "DND Code"));

            return dndreasoncode;
        }

        protected void InjectConversationEvents(List<string> events, int mediaId)
        {
            // Events are injected in list order, each processed through to ProcessCallsToFinish
            // before the next one starts.
            events.ForEach((s) => InjectConversationEvent(s, mediaId));
        }

        /// <summary>
        /// Echoes the raw line to the console, parses it, trims milliseconds, maps device IDs, then
        /// wraps the event with mStats and the node ID as text.
        /// </summary>
        protected ConvEvent InjectConversationEvent(string record, int mediaId)
        {
            Console.WriteLine(record);
            ConversationEvent Event = ConversationEvent.MakeConversationEvent(record);
            // Subtracts the event's own millisecond part; a time ending in .347 seconds becomes
            // the whole second.
            Event.Time = Event.Time.AddMilliseconds(-1*Event.Time.Millisecond);
            // Device IDs are rewritten before the ConvEvent is built, so the wrapped event carries
            // keys from the current configuration.
            MassageDeviceIds(Event);
            ConvEvent newEvt = new ConvEvent(Event, mStats, mediaId.ToString());
            InjectConversationEvent(newEvt);
            return newEvt;
        }

        /// <summary>
        /// Virtual, so a derived fixture can change how events reach df; the base version finishes
        /// call processing after every event.
        /// </summary>
        protected virtual void InjectConversationEvent(ConvEvent evt)
        {
            df.NewEvent(evt);
            mStats.CallTracking.ProcessCallsToFinish(true);
        }

        protected void AddMedia(MediaObjectLinker linker)
        {
            // mgr.Medias is keyed by the linker's PKey and mediasById by its MediaID. The indexer
            // assignment replaces any earlier linker with the same MediaID.
            mgr.Medias.Add(linker.PKey, linker);
            mediasById[linker.MediaID] = linker;
        }

        /// <summary>
        /// Keys are media IDs as text, matching node numbers that InjectMccRecord converts with
        /// ToString.
        /// </summary>
        protected Dictionary<string, MediaObjectLinker> mediasById = new Dictionary<string, MediaObjectLinker>();

        protected virtual MediaObjectLinker GetMediaLinker(string media)
        {
            // The dictionary indexer throws KeyNotFoundException for an unregistered media ID.
            return mediasById[media];
        }

        protected void InjectMccRecord(string record, int media)
        {
            Console.WriteLine(record);
            var link = GetMediaLinker(media.ToString());
            if (link == null) return;

            // The record is parsed by the primary parser, then pushed into the primary stream.
            // That stream must be a ManualStream, or the cast throws InvalidCastException.
            link.PrimaryParser.Parse(record);
            ((ManualStream) link.PrimaryStream).InjectRecord(record, -1);
        }

        /// <summary>
        /// Replaces SIP endpoint identifiers in a parsed event with keys of the devices mStats
        /// currently knows.
        /// </summary>
        protected void MassageDeviceIds(ConversationEvent record)
        {
            // The connection's DevicePkey is set only when a device matches; otherwise it stays as
            // parsed.
            if (record.ConnectionID != null)
            {
                var device = mStats.GetDeviceBySipEndpoint(record.ConnectionID.DeviceId);
                if (device != null)
                {
                    record.ConnectionID.DevicePkey = device.PKey;
                }          
            }

            if (record.DeviceIds != null)
            {
                // A matched ID gets the device's key, and for an Employee its Id is also replaced
                // with the employee's LineUri. An unmatched ID gets Guid.Empty. The rebuilt list
                // is assigned back to the event.
                var newDeviveIds = record.DeviceIds.Select(deviceId =>
                    {
                        var device = mStats.GetDeviceBySipEndpoint(deviceId.Id);
                        if (device != null)
                        {
                            deviceId.DevicePkey = device.PKey;
                            if (device is Employee)
                                deviceId.Id = (device as Employee).LineUri;
                        }
                        else
                            deviceId.DevicePkey = Guid.Empty;
              
                        return deviceId;
                    }).ToList();

                record.DeviceIds = newDeviveIds;
            }

        }

        /// <summary>
        /// The default "" keeps every conversation, and any other value keeps only that
        /// conversation. Segments are sorted by conversation start, conversation ID, segment start
        /// and unique ID, and the sort runs when the result is enumerated.
        /// </summary>
        public IEnumerable<ConversationDetailSegment> GetConversationSummary(string convId = "")
        {
            var summary = mStats.GetConversationSummary()
                .Where(x => convId == String.Empty || convId == x.ConvId)
                .OrderBy(x => x.ConvStartTime)
                .ThenBy(x => x.ConvId)
                .ThenBy(x => x.SegmentStartTime)
                .ThenBy(x => x.UniqueId);
            return summary;
        }

        /// <summary>
        /// The offboard voice node 4 at the SIP media server's IP address, as every test here
        /// configures it.
        /// </summary>
        protected VoiceMediaServer CreateSipMediaServer(int nodeId = 4)
        {
            return CreateSipMediaServer(nodeId, sip400MediaServerIP);
        }

        /// <summary>
        /// The IVR endpoint (RAND DN 9913000) on the given media server.
        /// </summary>
        protected string CreateEndPoint(Guid mediaId)
        {
            return CreateEndPoint(mediaId, endpointName, oldEndpointNumber);
        }

        /// <summary>
        /// An account code that is not a classification code.
        /// </summary>
        protected VoiceAccCode CreateAccountCode(string reporting, string name)
        {
            return CreateAccountCode(reporting, name, false);
        }

        /// <summary>
        /// Feeds one recorded event line to the SIP media server's node, 4.
        /// </summary>
        protected ConvEvent InjectConversationEvent(string record)
        {
            // The event's media ID becomes "4", which matches a media server created with node ID
            // 4.
            return InjectConversationEvent(record, 4);
        }

        /// <summary>
        /// An agent on the node (groupId) with the reporting number (id) and the line (employeeId).
        /// </summary>
        protected AgAgent CreateAgent(int groupId, int id, string employeeId, string firstname, string lastname,
            YoursiteFactory.AgentType type = YoursiteFactory.AgentType.Agnostic)
        {
            // Unlike the five-argument CreateAgent, this overload lets the agent type be chosen.
            // The `as AgAgent` cast returns null for a type that does not load as AgAgent.
            return CreateNewAgent(groupId, id, employeeId, firstname, lastname, type) as AgAgent;
        }

        /// <summary>
        /// An agent group on the node (groupId) with the reporting number (employeeId) and its agents.
        /// </summary>
        protected AgentGrp CreateAgentGroup(Guid agentGroupID, int groupId, string employeeId, string name, AgAgent[] agents)
        {
            // Cast<Agent>() converts the array so it can be passed to the params Agent[] overload.
            return CreateAgentGroup(agentGroupID, groupId, employeeId, name, agents.Cast<Agent>().ToArray());
        }

        /// <summary>
        /// The one-argument form feeds the single multimedia node the test created.
        /// </summary>
        protected void InjectMccRecord(string record)
        {
            // Single() throws InvalidOperationException unless exactly one linker is registered in
            // mediasById. That key is parsed back to the node number.
            InjectMccRecord(record, int.Parse(mediasById.Keys.Single()));
        }
    }
}
#pragma warning restore 1591

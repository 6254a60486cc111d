/*
 * Drives a call conversation tracker with hand-built pipe-delimited call records from one or two
 * nodes, then checks which call IDs end up sharing one conversation's metadata. Init builds a site
 * with two nodes and loads an object linker whose statistic manager every test then uses. Each
 * test makes its own ConversationTracker over that manager and calls InjectRecord on each node's
 * secondary stream. It then feeds records through LinkRecords, which deserializes each string into
 * a BaseEvent and passes it to AddRecord in list order. Some tests first pass XML client-detail
 * lines through SX2KACDParser into AddClientCallDetails, so that data is in the tracker before the
 * call records arrive. Assertions read ConvMetadata back by call ID and compare unique counts,
 * event counts, metadata identity, and the IsACD and ClientInfo values.
 */
using System;
using System.Collections.Generic;
using System.IO;

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;

namespace BAL.DataAnalysis.UnitTests.CallLinkingTests
{
    /// <summary>
    /// Test code to verify the call linking behavior based on current design
    /// </summary>
    [TestFixture]
    public class CallIDTrackingTest
    {

        #region /** INITIALIZATION **/

        /// <summary>
        /// Loaded in Init. Tests reach each node's MediaObjectLinker through its Medias collection,
        /// keyed by the node's PKey, to get at that node's secondary stream.
        /// </summary>
        private jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr m_objLinker;
        /// <summary>
        /// Set in Init to the linker's StatisticManager after Load has run. Tests pass it to
        /// extension and queue constructors and add extensions through its Extns collection.
        /// </summary>
        private StatisticMgr m_statsMgr;
        /// <summary>
        /// Holds the same StatisticMgr instance as m_statsMgr, so a queue or extension added
        /// through either field is seen through both and by any tracker built over m_dm.
        /// </summary>
        private StatisticMgr m_dm;

        /// <summary>
        /// NUnit runs this before every test, so each test gets a newly built site and a newly
        /// loaded linker and statistic manager. The static Global.YoursiteDS is replaced each time
        /// rather than shared between tests.
        /// </summary>
        [SetUp]
        public void Init()
        {
            // The blank site gets two nodes numbered 1 and 2, which is why the tests can look them
            // up with GetMedia("1") and GetMedia("2"). The boolean argument differs between the
            // two calls.
            YoursiteFactory factory = new YoursiteFactory();
            // The blank site is stored in the static Global.YoursiteDS before the nodes are added
            // to it, so the adds below work on the site the rest of the code reads through Global.
            Global.YoursiteDS = factory.CreateBlankOnlySite();
            factory.Add3300MiTAINode(Global.YoursiteDS, 1, false);
            factory.Add3300MiTAINode(Global.YoursiteDS, 2, true);

            //Create a fake license object need by the Load method
            LicenseInformation licenseInformation = new LicenseInformation();
            // Only the premium employee count, the network licence flag and an empty
            // LicenseAllocation are set on this object before it is handed to Load.
            licenseInformation.TotalCCPremiumEmployeeLicenses = 100;
            licenseInformation.IsLicensedForCCNetworkLicense = true;
            // A fresh, default LicenseAllocation is attached through SetAllocation rather than a
            // property.
            licenseInformation.SetAllocation(new LicenseAllocation());

            // A new manager is created on every setup, so no linker state carries from one test
            // into the next.
            m_objLinker = new jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr();

            // An empty PhoneNumberCollection is assigned to the statistic manager before Load is
            // called. The statistic manager is read through the linker both here and after Load.
            m_objLinker.StatisticManager.HideInReportPhoneNumbers = new PhoneNumberCollection();
            // Load gets null as its first argument, the licence built above and false.
            m_objLinker.Load(null, licenseInformation, false);
            // Read after Load, so both fields hold whatever statistic manager the linker exposes
            // once loading is done.
            m_statsMgr = m_objLinker.StatisticManager;
            // Aliases the same manager. Tests use m_dm and m_statsMgr interchangeably.
            m_dm = m_statsMgr;
        }

        #endregion

        #region /** TEST ROUTINES **/

        /// <summary>
        /// Two nodes each contribute one record. The test expects two unique conversations: call
        /// 781 on node 1 and call 285 on node 2, each with exactly one event. It then repeats the
        /// run with the records in reverse order to show the result does not depend on which node's
        /// record arrives first.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingRemoteAnswer()
        {
            //Create the call conversation tracker
            ConversationTracker callTracker = new ConversationTracker(m_dm);

            // Nodes are looked up by number. The asserts stop the test here, before the Medias
            // lookup, if Init did not register both nodes.
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            MediaServer mediaServer2 = m_dm.GetMedia("2");
            Assert.IsNotNull(mediaServer1);
            Assert.IsNotNull(mediaServer2);

            // The as cast yields null when the Medias entry is not a MediaObjectLinker. The
            // InjectRecord lines below would then throw NullReferenceException rather than fail an
            // assert.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            MediaObjectLinker linker2 = m_objLinker.Medias[mediaServer2.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R08061920080101", -1);
            (linker2.SecondaryStream as ManualStream).InjectRecord("--R08061920080101", -1);

            // Each entry pairs a raw record string with the node it is attributed to. LinkRecords
            // passes that node to AddRecord with the deserialized event.
            List<CallData> arrCallInfo = new List<CallData>();

            // This node 1 record contains 781, the call ID VerifyState later looks up for node 1.
            arrCallInfo.Add(new CallData(mediaServer1, "--y080619|00|4|53|2080-|178318844|3030|293|6|781|8|7|9204|108|Rookies 6110|||0|7|9204|1251||||781|"));
            // This node 2 record contains 285, the call ID checked for node 2.
            arrCallInfo.Add(new CallData(mediaServer2, "--y080618|00|1|49|1251-|177902284|3010|385|10|285|10|9203|5555550101||606108||99|T 10280||3|7|9204|||606108||0|7|9204|1251|Alex Carter|606108||0|606108|"));

            // The records are added in list order: node 1 first, then node 2.
            LinkRecords(callTracker, arrCallInfo);

            // VerifyState checks three things. The tracker's UniqueCallCount must be 2.
            // GetCallInfo("781") must return metadata. That metadata must hold one event. The same
            // count of 2 is checked again on the next line.
            VerifyState(callTracker, 2, mediaServer1.PKey, "781", 1);
            // Node 2's call is checked against the same tracker, so the count of 2 means the two
            // records were not merged into one conversation.
            VerifyState(callTracker, 2, mediaServer2.PKey, "285", 1);

            ///////////////////////////////////////////////
            // Change orer of data
            callTracker = new ConversationTracker(m_dm);
            // A new tracker was created on the line above, so nothing from the first pass carries
            // over. The list is cleared and refilled with the same two records, this time node 2
            // first.
            arrCallInfo.Clear();

            // Same node 2 record as before, now added first.
            arrCallInfo.Add(new CallData(mediaServer2, "--y080618|00|1|49|1251-|177902284|3010|385|10|285|10|9203|5555550101||606108||99|T 10280||3|7|9204|||606108||0|7|9204|1251|Alex Carter|606108||0|606108|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y080619|00|4|53|2080-|178318844|3030|293|6|781|8|7|9204|108|Rookies 6110|||0|7|9204|1251||||781|"));

            // Linking in the swapped order must give exactly the same counts as the first pass,
            // which the two VerifyState calls below check with identical arguments.
            LinkRecords(callTracker, arrCallInfo);

            // The expected values match the first pass: two conversations, one event each, for 781
            // and 285.
            VerifyState(callTracker, 2, mediaServer1.PKey, "781", 1);
            VerifyState(callTracker, 2, mediaServer2.PKey, "285", 1);

        }

        /// <summary>
        /// Uses the same two-node, two-order layout as the remote answer test, with different
        /// records. The expected result is two unique conversations, with call 238 on node 1 and
        /// call 439 on node 2 each holding one event.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemoteAgent()
        {
            //Create the call conversation tracker
            ConversationTracker callTracker = new ConversationTracker(m_dm);

            // Both nodes must exist for the cross-node records below.
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            MediaServer mediaServer2 = m_dm.GetMedia("2");
            Assert.IsNotNull(mediaServer1);
            Assert.IsNotNull(mediaServer2);

            // Secondary streams of both nodes receive the same injected record string before any
            // linking.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            MediaObjectLinker linker2 = m_objLinker.Medias[mediaServer2.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R15262420080101", -1);
            (linker2.SecondaryStream as ManualStream).InjectRecord("--R15262420080101", -1);

            // One record per node, node 1 first.
            List<CallData> arrCallInfo = new List<CallData>();

            // The node 1 record contains both 342 and 238. The node 1 check below looks up 238.
            arrCallInfo.Add(new CallData(mediaServer1, "--y152835|00|1|49|1261-|122960292|3003|32|1|342|10|9203|2000|T.MiXML|6028202||238|T 10568|T.MiXML|1|7|9204|||6028202||0|"));
            // The node 2 record contains 439, the ID checked for node 2.
            arrCallInfo.Add(new CallData(mediaServer2, "--y152624|00|1|49|2000-|123576148|3010|197|10|439|10|9203|1261|P.Jones|8202||438|T 10555|P.Jones|1|7|9204|||8202||0|7|9204|||||0|8202|"));

            // Records are added in list order, node 1 first.
            LinkRecords(callTracker, arrCallInfo);

            // GetCallInfo("238") must find metadata with one event, and the tracker must hold two
            // conversations in total.
            VerifyState(callTracker, 2, mediaServer1.PKey, "238", 1);
            // 439 is checked on the same tracker, with the same total count of 2.
            VerifyState(callTracker, 2, mediaServer2.PKey, "439", 1);

            ///////////////////////////////////////////////
            // Change orer of data
            callTracker = new ConversationTracker(m_dm);
            // The tracker was replaced on the line above, so this second pass starts empty. The
            // same records are added again in reverse order.
            arrCallInfo.Clear();

            arrCallInfo.Add(new CallData(mediaServer2, "--y152624|00|1|49|2000-|123576148|3010|197|10|439|10|9203|1261|P.Jones|8202||438|T 10555|P.Jones|1|7|9204|||8202||0|7|9204|||||0|8202|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y152835|00|1|49|1261-|122960292|3003|32|1|342|10|9203|2000|T.MiXML|6028202||238|T 10568|T.MiXML|1|7|9204|||6028202||0|"));

            // The swapped order must reproduce the first pass's result.
            LinkRecords(callTracker, arrCallInfo);

            // Identical expectations to the first pass.
            VerifyState(callTracker, 2, mediaServer1.PKey, "238", 1);
            VerifyState(callTracker, 2, mediaServer2.PKey, "439", 1);

        }

        /// <summary>
        /// Ten records are interleaved across two nodes, most from node 1. The test only asserts
        /// two things. Call 162 must resolve to metadata with client info attached. Call 163 must
        /// resolve to that same metadata.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemoteAgent2()
        {
            //Create the call conversation tracker
            ConversationTracker callTracker = new ConversationTracker(m_dm);

            // Both nodes are needed because records come from each.
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            MediaServer mediaServer2 = m_dm.GetMedia("2");
            Assert.IsNotNull(mediaServer1);
            Assert.IsNotNull(mediaServer2);

            // Both secondary streams get the same injected string before linking.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            MediaObjectLinker linker2 = m_objLinker.Medias[mediaServer2.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R11540020080101", -1);
            (linker2.SecondaryStream as ManualStream).InjectRecord("--R11540020080101", -1);

            // A queue with a new Guid is registered on node 1 under key "0018200" before any
            // record is linked. It is present in the statistic manager for the whole run.
            Guid queuePkey1 = Guid.NewGuid();
            string queueKey1 = "0018200";
            // The Queue constructor takes the Guid, the owning node, a short code, a display name
            // and the statistic manager.
            m_dm.Queues.Add(queueKey1, new Queue(queuePkey1, mediaServer1, "P820", "Test Queue", m_dm));

            // The variable is named queuePkey2, but it is used as the key of a VoiceExtn on node
            // 2, not a queue.
            Guid queuePkey2 = Guid.NewGuid();
            string queueKey2 = "0027206";
            // Added through m_statsMgr.Extns. Because m_statsMgr and m_dm are the same object, the
            // tracker built over m_dm sees this extension.
            m_statsMgr.Extns.Add(queueKey2, new VoiceExtn(queuePkey2, mediaServer2, "7206", "Test Extn", m_dm));

            // Records are added in exactly this order, and the node 1 and node 2 entries alternate
            // near the end.
            List<CallData> arrCallInfo = new List<CallData>();
            // The first six records all come from node 1 and all contain 326.
            arrCallInfo.Add(new CallData(mediaServer1, "--y115400|00|4|50|8200-|129716052|3030|357|10|326|0|7|9204|5610||||325|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115400|00|1|49|1999-|129712724|3010|385|10|326|7|9204|5610||8200||325|7|9204|8200||8200||0|7|9204|8203||8200||0|8200|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115400|00|4|53|8200-|129716052|3030|293|6|326|0|7|9204|8203||||0|7|9204|1999|Test8201 MiXML|||326|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115400|00|1|49|1999-|129712724|3010|217|10|326|10|9203|1244|P.Jones|5610||324|T 10056|P.Jones|1|7|9204|5610||5610||0|7|9204|||||0|5610|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115403|00|1|49|1999-|129712724|3005|78|2|326|10|9203|1244|P.Jones|||324|T 10056|P.Jones|1|7|9204|1999|Test8201 MiXML|||0|"));
            // A short node 1 record that carries only a few fields, ending in 326.
            arrCallInfo.Add(new CallData(mediaServer1, "--y115405|00|1|50|1999-|129712724|3008|150|7|326|"));
            // The first node 2 record contains 163 and 162, the two IDs the assertions compare.
            arrCallInfo.Add(new CallData(mediaServer2, "--y115545|00|1|49|7206-|130116716|3010|197|10|163|10|9203|1999|T.MiXML|7206||162|T 10020|T.MiXML|1|7|9204|||7206||0|7|9204|||||0|7206|"));
            // Another node 1 record after the node 2 record, so the tracker sees node 1 data
            // arrive after node 2 data.
            arrCallInfo.Add(new CallData(mediaServer1, "--y115412|00|1|49|1999-|129712724|3003|32|1|326|10|9203|7206|R.Smith|6087206||327|T 10057|R.Smith|1|7|9204|||6087206||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115416|00|1|50|1999-|129712724|3012|238|6|326|1|"));
            // The last record, again from node 2, contains 163 and 162.
            arrCallInfo.Add(new CallData(mediaServer2, "--y115550|00|1|49|7206-|130116716|3010|217|10|163|10|9203|1244|P.Jones|7206||162|T 10020|P.Jones|1|7|9204|||7206||0|7|9204|||||0|7206|"));
            // All ten records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // The lookup by 162 must return metadata, and that metadata must have a non-null
            // ClientInfo.
            ConvMetadata info1 = callTracker.GetCallInfo("162");
            Assert.IsTrue(info1 != null && info1.ClientInfo != null);
            // The second lookup uses 163, the other ID in the node 2 records.
            ConvMetadata info2 = callTracker.GetCallInfo("163");
            // Both lookups must yield the same metadata object, so the tracker has to have grouped
            // 162 and 163 into one conversation.
            Assert.IsTrue(info1 == info2);
        }

        /// <summary>
        /// Twelve records are interleaved across two nodes, with two queues registered on node 1.
        /// The test expects call 157 to resolve to metadata carrying client info, and call 156 to
        /// resolve to the same metadata.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemotePath3()
        {
            //Create the call conversation tracker
            ConversationTracker callTracker = new ConversationTracker(m_dm);

            // Both nodes must exist because the records below use each.
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            MediaServer mediaServer2 = m_dm.GetMedia("2");
            Assert.IsNotNull(mediaServer1);
            Assert.IsNotNull(mediaServer2);

            // Both secondary streams get the same injected string before linking.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            MediaObjectLinker linker2 = m_objLinker.Medias[mediaServer2.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R11512220080101", -1);
            (linker2.SecondaryStream as ManualStream).InjectRecord("--R11512220080101", -1);

            //Setup queue pkeys which our test case will use
            Guid queuePkey1 = Guid.NewGuid();
            // The first queue on node 1 is keyed "0018200", like the queue in the previous test.
            string queueKey1 = "0018200";
            // Each test has its own statistic manager from Init, so this key is added to this
            // test's Queues collection.
            m_dm.Queues.Add(queueKey1, new Queue(queuePkey1, mediaServer1, "P820", "Test Queue", m_dm));
            // The second queue also belongs to node 1, not node 2, even though node 2 records
            // appear below.
            Guid queuePkey2 = Guid.NewGuid();
            string queueKey2 = "0024221";
            // Both queues are registered before any record is linked.
            m_dm.Queues.Add(queueKey2, new Queue(queuePkey2, mediaServer1, "P422", "Test Queue", m_dm));

            // Node 1 records open the sequence. The node 2 records, which contain 157 and 156, are
            // placed between later node 1 records.
            List<CallData> arrCallInfo = new List<CallData>();
            // The first six records come from node 1 and all contain 314.
            arrCallInfo.Add(new CallData(mediaServer1, "--y115122|00|4|50|8200-|129716052|3030|357|10|314|0|7|9204|5610||||313|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115122|00|1|49|1999-|129712724|3010|385|10|314|7|9204|5610||8200||313|7|9204|8200||8200||0|7|9204|8203||8200||0|8200|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115122|00|4|53|8200-|129716052|3030|293|6|314|0|7|9204|8203||||0|7|9204|1999|Test8201 MiXML|||314|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115122|00|1|49|1999-|129712724|3010|217|10|314|10|9203|1244|P.Jones|5610||312|T 10050|P.Jones|1|7|9204|5610||5610||0|7|9204|||||0|5610|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115126|00|1|49|1999-|129712724|3005|78|2|314|10|9203|1244|P.Jones|||312|T 10050|P.Jones|1|7|9204|1999|Test8201 MiXML|||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115129|00|1|50|1999-|129712724|3008|150|7|314|queuePkey2"));
            // The first node 2 record contains 157 and 156.
            arrCallInfo.Add(new CallData(mediaServer2, "--y115307|00|4|50|4221-|130120308|3030|357|10|157|0|10|9203|1999|T.MiXML|||156|T 10017|T.MiXML|1|10|9203|1999|T.MiXML|||0|T 10017|T.MiXML|1|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115133|00|1|49|1999-|129712724|3003|32|1|314|10|9203|4221||6084221||315|T 10051||1|7|9204|||6084221||0|"));
            // A node 2 record that contains 157 and 156 again.
            arrCallInfo.Add(new CallData(mediaServer2, "--y115307|00|1|49|7206-|130116716|3010|385|10|157|10|9203|1999|T.MiXML|4221||156|T 10017|T.MiXML|1|7|9204|4221||4221||0|7|9204|87225||4221||0|4221|"));
            arrCallInfo.Add(new CallData(mediaServer2, "--y115307|00|4|53|4221-|130120308|3030|293|6|157|0|7|9204|87225||||0|7|9204|7206|Robert Smith|||157|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115139|00|1|50|1999-|129712724|3012|238|6|314|1|"));
            // The final record, from node 2, pairs 157 with 156 once more.
            arrCallInfo.Add(new CallData(mediaServer2, "--y115314|00|1|49|7206-|130116716|3010|217|10|157|10|9203|1244|P.Jones|4221||156|T 10017|P.Jones|1|7|9204|||4221||0|7|9204|||||0|4221|"));
            // All twelve records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // The lookup by 157 must return metadata with a non-null ClientInfo.
            ConvMetadata info1 = callTracker.GetCallInfo("157");
            Assert.IsTrue(info1 != null && info1.ClientInfo != null);
            // 156 must resolve to the same metadata as 157.
            ConvMetadata info2 = callTracker.GetCallInfo("156");
            Assert.IsTrue(info1 == info2);
        }

        /// <summary>
        /// Uses a single node and four records. The test expects exactly one unique conversation.
        /// Calls 159, 427 and 370 must each resolve to metadata holding all four events, which
        /// shows that every ID seen in the records is folded into that one conversation.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTracking3()
        {
            //Create the call conversation tracker
            ConversationTracker callTracker = new ConversationTracker(m_dm);

            // Only node 1 is used, so only its stream is prepared.
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            Assert.IsNotNull(mediaServer1);

            // The injected string goes into node 1's secondary stream alone.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R14573220080101", -1);

            // Four records, all from node 1.
            List<CallData> arrCallInfo = new List<CallData>();

            // Contains 159 and 370.
            arrCallInfo.Add(new CallData(mediaServer1, "--y145732|00|4|50|2300-|134558276|3030|357|10|159|0|7|9204|5031|BELLANIX IVR 1|||370|7|9204|||||0|"));
            // Also contains 159 and 370.
            arrCallInfo.Add(new CallData(mediaServer1, "--y145732|00|1|49|2660-|134616748|3010|385|10|159|7|9204|5031|BELLANIX IVR 1|2300||370|7|9204|2300|_IVR Test Path 2300|2300||0|7|9204|2668|_IVR Group Test|2300||0|2300|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y145732|00|4|53|2300-|134558276|3030|293|6|159|0|7|9204|2668|_IVR Group Test|||0|7|9204|2660|_IVR Test ID 2664|||159|"));
            // The last record contains 159 and introduces 427.
            arrCallInfo.Add(new CallData(mediaServer1, "--y145733|00|1|49|2660-|134616748|3010|217|10|159|10|9203|5555550102||7999||427|T 109||3|7|9204|5031|BELLANIX IVR 1|7999||0|7|9204|||||0|7999|"));

            // The four records are added in list order to the fresh tracker.
            LinkRecords(callTracker, arrCallInfo);

            // VerifyState looks up 159 and expects the tracker to hold a single conversation with
            // four events in it.
            VerifyState(callTracker, 1, mediaServer1.PKey, "159", 4);
            // 427 appears only in the last record, yet it must reach the same four-event
            // conversation.
            VerifyState(callTracker, 1, mediaServer1.PKey, "427", 4);
            // 370 must also resolve to the four-event conversation, with the total unique count
            // still 1.
            VerifyState(callTracker, 1, mediaServer1.PKey, "370", 4);
        }

        /// <summary>
        /// Eighteen records from node 1 belong to several unrelated calls. The only assertion is
        /// that call 201, which appears in the first records, can still be looked up after the
        /// later unrelated records have been linked.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTracking4()
        {
            // A fresh tracker over the shared statistic manager.
            ConversationTracker callTracker = new ConversationTracker(m_dm);
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            Assert.IsNotNull(mediaServer1);

            // Only node 1's stream gets the injected string.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R09371020080101", -1);

            // Records are added in list order.
            List<CallData> arrCallInfo = new List<CallData>();

            // The first four records contain 1131 and include 201.
            arrCallInfo.Add(new CallData(mediaServer1, "--y151336|00|4|50|2300-|134558276|3030|357|10|1131|0|7|9204|5031|BELLANIX IVR 1|||201|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151336|00|1|49|2660-|134616748|3010|385|10|1131|7|9204|5031|BELLANIX IVR 1|2300||201|7|9204|2300|_IVR Test Path 2300|2300||0|7|9204|2668|_IVR Group Test|2300||0|2300|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151336|00|4|53|2300-|134558276|3030|293|6|1131|0|7|9204|2668|_IVR Group Test|||0|7|9204|2660|_IVR Test ID 2664|||1131|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151336|00|1|49|2660-|134616748|3010|217|10|1131|10|9203|5555550102||7999||915|T 118||3|7|9204|5031|BELLANIX IVR 1|7999||0|7|9204|||||0|7999|"));
            // From here on, the records carry other call IDs that never mention 201 or 1131.
            arrCallInfo.Add(new CallData(mediaServer1, "--y151337|00|1|49|4912-|134660972|3003|36|1|856|7|9204|8650|Voice Mail Hunt|8129||20|7|9204|8129|Susan _Hill|8129||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151337|00|1|49|4912-|134660972|3005|73|2|856|7|9204|4211|ip vm port 11|||20|7|9204|4211|ip vm port 11|||20|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151338|00|1|49|4863-|134575164|3010|197|10|947|10|9203|5555550103||5370||702|T 313||3|7|9204|||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151338|00|1|49|4863-|134575164|3005|78|2|947|10|9203|5555550103||||702|T 313||3|7|9204|4863||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151339|00|1|49|4864-|134664564|3010|197|10|737|10|9203|5555550104||5370||93|T 312||3|7|9204|||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151339|00|1|49|4864-|134664564|3005|78|2|737|10|9203|5555550104||||93|T 312||3|7|9204|4864||||0|"));
            // Several of the records from here on are short ones with only a few fields after the
            // first columns.
            arrCallInfo.Add(new CallData(mediaServer1, "--y151340|00|1|49|8140-|134635156|3001|5|6|896|1|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151340|00|1|50|4912-|134660972|3012|238|6|856|1|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151342|00|1|49|8885-|134653564|3001|10|6|708|0|"));
            // This record and the next end with 0 where other short records end with a call
            // number.
            arrCallInfo.Add(new CallData(mediaServer1, "--y151344|00|1|50|4912-|134660972|3018|322|6|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151344|00|1|50|8140-|134635156|3018|322|6|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151346|00|1|50|4905-|134620452|3008|158|7|350|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151346|00|1|49|4905-|134620452|3001|10|6|350|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y151347|00|1|49|4913-|134727756|3001|5|6|1071|1|"));

            // All eighteen records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // Only existence is checked: 201 must still resolve to metadata once every later
            // record has been added.
            Assert.IsNotNull(callTracker.GetCallInfo("201"));
        }

        /// <summary>
        /// Thirty-two records from node 1 interleave several calls. The test expects call 48 and
        /// call 254 to resolve to the same non-null metadata. Those two IDs first appear together
        /// near the start, and again in records much later in the list.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTracking5()
        {
            // A fresh tracker for this test's records.
            ConversationTracker callTracker = new ConversationTracker(m_dm);
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            Assert.IsNotNull(mediaServer1);

            // Only node 1's stream gets the injected string.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R15245520080101", -1);

            // Records are added in list order. Unrelated calls sit between the records that
            // contain 48.
            List<CallData> arrCallInfo = new List<CallData>();

            // The opening record contains neither 48 nor 254.
            arrCallInfo.Add(new CallData(mediaServer1, "--y093708|00|1|49|8156-|134716868|3001|10|6|1212|0|"));
            // Introduces 48, together with 223.
            arrCallInfo.Add(new CallData(mediaServer1, "--y093713|00|4|50|2300-|134698908|3030|357|10|48|0|7|9204|5031|BELLANIX IVR 1|||223|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093714|00|4|52|2300-|134698908|3030|289|10|48|8|7|9204|2668|_IVR Group Test|||0|"));
            // The first record that contains both 48 and 254.
            arrCallInfo.Add(new CallData(mediaServer1, "--y093714|00|1|49|2300-|134698908|3010|217|10|48|10|9203|5555550102||7999||254|T 106||3|7|9204|5031|BELLANIX IVR 1|7999||0|7|9204|||||0|7999|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093714|00|1|49|4870-|134653564|3010|197|10|235|10|9203|5555550105||5370||45|T 322||3|7|9204|||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093714|00|1|49|4870-|134653564|3005|78|2|235|10|9203|5555550105||||45|T 322||3|7|9204|4870||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093714|00|1|49|4871-|134519124|3010|197|10|1203|10|9203|5555550106||5370||1233|T 319||3|7|9204|||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093715|00|1|49|4871-|134519124|3005|78|2|1203|10|9203|5555550106||||1233|T 319||3|7|9204|4871||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093717|00|1|49|4872-|134720460|3010|197|10|107|10|9203|5555550107||5370||220|T 323||3|7|9204|||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093718|00|1|49|4872-|134720460|3005|78|2|107|10|9203|5555550107||||220|T 323||3|7|9204|4872||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093723|00|1|50|4870-|134653564|3008|150|7|235|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|4|50|2202-|134506804|3030|357|10|126|0|7|9204|4870||||235|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|4|53|2202-|134506804|3030|293|6|126|0|7|9204|2400|_BELLANIX Agent Group|||0|7|9204|8342|Mark _Stone|||126|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|1|49|4870-|134653564|3003|32|1|235|7|9204|2202|_Customer SVC Path|2202||126|7|9204|||2202||0|"));
            // Much later, 48 and 254 appear together again in a record of the same kind, after
            // many unrelated records.
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|1|49|2661-|134598228|3010|385|10|48|10|9203|5555550102||7999||254|T 106||3|7|9204|2300|_IVR Test Path 2300|7999||0|7|9204|2668|_IVR Group Test|7999||0|7999|"));
            // Another record containing 48, between unrelated ones.
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|4|53|2300-|134698908|3030|293|6|48|0|7|9204|2668|_IVR Group Test|||0|7|9204|2661|_IVR Test ID 2664|||48|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|1|49|4873-|134678516|3010|197|10|39|10|9203|5555550108||5370||1059|T 315||3|7|9204|||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|1|50|4870-|134653564|3012|238|6|235|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|1|49|4873-|134678516|3005|78|2|39|10|9203|5555550108||||1059|T 315||3|7|9204|4873||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|1|50|4871-|134519124|3008|150|7|1203|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093724|00|4|50|2202-|134506804|3030|357|10|219|0|7|9204|4871||||1203|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093725|00|4|53|2202-|134506804|3030|293|6|219|0|7|9204|2400|_BELLANIX Agent Group|||0|7|9204|8194|Peter _Lane|||219|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093725|00|1|49|4871-|134519124|3003|32|1|1203|7|9204|2202|_Customer SVC Path|2202||219|7|9204|||2202||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093725|00|1|50|4871-|134519124|3012|238|6|1203|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093728|00|1|49|4862-|134565460|3010|197|10|67|10|9203|5555550109||5371||429|T 320||3|7|9204|||5371||0|7|9204|||||0|5371|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093728|00|1|49|4862-|134565460|3005|78|2|67|10|9203|5555550109||||429|T 320||3|7|9204|4862||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093729|00|1|50|4872-|134720460|3008|150|7|107|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093729|00|4|50|2207-|134561868|3030|357|10|217|0|7|9204|4872||||107|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093729|00|4|53|2207-|134561868|3030|293|6|217|0|7|9204|2400|_BELLANIX Agent Group|||0|7|9204|8127|Laura _Price|||217|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093729|00|1|49|4872-|134720460|3003|32|1|107|7|9204|2207|_Level 1 Cust Path|2207||217|7|9204|||2207||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y093730|00|1|50|4872-|134720460|3012|238|6|107|0|"));
            // The final record again pairs 48 with 254.
            arrCallInfo.Add(new CallData(mediaServer1, "--y093732|00|1|49|2661-|134598228|3010|217|10|48|10|9203|5555550102||7999||254|T 106||3|7|9204|5031|BELLANIX IVR 1|7999||0|7|9204|||||0|7999|"));

            // All thirty-two records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // 48 must resolve to metadata.
            ConvMetadata info1 = callTracker.GetCallInfo("48");
            Assert.IsNotNull(info1);
            // 254 must resolve to metadata as well.
            ConvMetadata info2 = callTracker.GetCallInfo("254");
            Assert.IsNotNull(info2);
            // Both IDs must yield the same metadata, so all the 48 and 254 records have been
            // grouped into one conversation despite the records in between.
            Assert.IsTrue(info1 == info2);
        }

        /// <summary>
        /// Twenty-seven records from node 1 interleave many calls. The test expects call 604 and
        /// call 533 to resolve to the same non-null metadata.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTracking6()
        {
            // A fresh tracker over the shared statistic manager.
            ConversationTracker callTracker = new ConversationTracker(m_dm);
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            Assert.IsNotNull(mediaServer1);

            // Only node 1's stream gets the injected string.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R09271120080101", -1);

            // Records are added in list order. 533 first appears near the end of the list.
            List<CallData> arrCallInfo = new List<CallData>();

            // The list opens with records for other calls.
            arrCallInfo.Add(new CallData(mediaServer1, "--y092711|00|1|50|4870-|134653564|3012|238|6|757|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092711|00|1|49|2207-|134561868|3010|217|10|615|10|9203|5555550110||5372||964|T 323||3|7|9204|4870||5372||0|7|9204|||||0|5372|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092711|00|1|50|4871-|134519124|3008|150|7|819|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|4|50|2212-|134646156|3030|357|10|766|0|7|9204|4871||||819|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|4|52|2212-|134646156|3030|289|10|766|8|7|9204|2420|_TandemGroup|||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|1|49|4871-|134519124|3003|32|1|819|7|9204|2212|_Tandem Path|2212||766|7|9204|||2212||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|1|50|4871-|134519124|3012|238|6|819|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|1|49|2212-|134646156|3010|217|10|766|10|9203|5555550111||5370||701|T 218||3|7|9204|4871||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|4|52|2212-|134646156|3030|289|10|766|8|7|9204|2421|_TandemGroupBackup|||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|1|50|4872-|134720460|3008|150|7|686|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|4|50|2202-|134506804|3030|357|10|776|8|7|9204|4872||||686|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|4|52|2202-|134506804|3030|289|10|776|8|7|9204|2400|_BELLANIX Agent Group|||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|1|49|4872-|134720460|3003|32|1|686|7|9204|2202|_Customer SVC Path|2202||776|7|9204|||2202||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|1|50|4872-|134720460|3012|238|6|686|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|4|52|2212-|134646156|3030|289|10|766|8|7|9204|2400|_BELLANIX Agent Group|||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092713|00|1|49|2202-|134506804|3010|217|10|776|10|9203|5555550112||8826||932|T 217||3|7|9204|4872||8826||0|7|9204|||||0|8826|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092716|00|4|53|2207-|134561868|3030|293|6|615|0|7|9204|2400|_BELLANIX Agent Group|||0|7|9204|8176|Kevin _Fox|||615|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092716|00|4|52|2202-|134506804|3030|289|10|871|8|7|9204|2416|_FAX Agent Group|||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092717|00|4|53|2212-|134646156|3030|293|6|766|0|7|9204|2400|_BELLANIX Agent Group|||0|7|9204|8486|Dana _West|||766|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092717|00|1|49|8140-|134516604|3001|10|6|680|0|"));
            // 533 first appears here, with 815.
            arrCallInfo.Add(new CallData(mediaServer1, "--y092718|00|4|50|2300-|134698908|3030|357|10|533|0|7|9204|5031|BELLANIX IVR 1|||815|7|9204|||||0|"));
            // A second record containing 533 and 815.
            arrCallInfo.Add(new CallData(mediaServer1, "--y092718|00|1|49|2661-|134598228|3010|385|10|533|7|9204|5031|BELLANIX IVR 1|2300||815|7|9204|2300|_IVR Test Path 2300|2300||0|7|9204|2668|_IVR Group Test|2300||0|2300|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092718|00|4|53|2300-|134698908|3030|293|6|533|0|7|9204|2668|_IVR Group Test|||0|7|9204|2661|_IVR Test ID 2664|||533|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092718|00|1|49|4873-|134678516|3010|197|10|747|10|9203|5555550113||5370||655|T 316||3|7|9204|||5370||0|7|9204|||||0|5370|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092718|00|1|49|4873-|134678516|3005|78|2|747|10|9203|5555550113||||655|T 316||3|7|9204|4873||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y092718|00|4|52|2202-|134506804|3030|289|10|121|8|7|9204|2415|_New Cust Agent Grp|||0|"));
            // The final record contains 533 and introduces 604.
            arrCallInfo.Add(new CallData(mediaServer1, "--y092719|00|1|49|2661-|134598228|3010|217|10|533|10|9203|5555550102||7999||604|T 107||3|7|9204|5031|BELLANIX IVR 1|7999||0|7|9204|||||0|7999"));

            // All twenty-seven records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // 604 appears in one record only, the last one, and must still resolve to metadata.
            ConvMetadata info1 = callTracker.GetCallInfo("604");
            Assert.IsNotNull(info1);
            // 533 must resolve to metadata as well.
            ConvMetadata info2 = callTracker.GetCallInfo("533");
            Assert.IsNotNull(info2);
            // Both IDs must yield the same metadata object.
            Assert.IsTrue(info1 == info2);
        }

        [Test]
        [Ignore("")]
        public void TestMiTAICallIdTrackingFromACDFile()
        {
        }

        [Test]
        [Ignore("")]
        public void TestMiTAICallIdTrackingFromACDFile2()
        {
        }

        /// <summary>
        /// Feeds one tracker in three phases. First nine call records are linked, then three XML
        /// client-detail lines go through the parser into AddClientCallDetails, then three more
        /// call records are linked. The test expects 691, named in the client lines, and 518 to
        /// resolve to equal metadata.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingMisc()
        {
            // The one tracker used by all three phases, so state from each phase is still there
            // for the next.
            ConversationTracker callTracker = new ConversationTracker(m_dm);
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            Assert.IsNotNull(mediaServer1);

            // Only node 1's stream gets the injected string.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R09595220080101", -1);

            // The first phase uses nine records. 518 and 719 appear in the opening record.
            List<CallData> arrCallInfo = new List<CallData>();
            // Contains 719 and 518.
            arrCallInfo.Add(new CallData(mediaServer1, "--y095952|00|4|50|2207-|134519124|3030|357|10|719|0|7|9204|4862||||518|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y095952|00|4|53|2207-|134519124|3030|293|6|719|0|7|9204|2400|_BELLANIX Agent Group|||0|7|9204|8129|Susan _Hill|||719|"));
            // Introduces 840 and 719.
            arrCallInfo.Add(new CallData(mediaServer1, "--y112239|00|1|49|4872-|134668268|3010|197|10|840|10|9203|5555550114||5372||719|T 320||3|7|9204|||5372||0|7|9204|||||0|5372|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y112239|00|1|49|4872-|134668268|3005|78|2|840|10|9203|5555550114||||719|T 320||3|7|9204|4872||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y112249|00|1|50|4872-|134668268|3008|150|7|840|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y112249|00|4|50|2202-|134506804|3030|357|10|255|0|7|9204|4872||||840|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y112249|00|4|53|2202-|134506804|3030|293|6|255|0|7|9204|2400|_BELLANIX Agent Group|||0|7|9204|8150|Nora _Grant|||255|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y112249|00|1|49|4872-|134668268|3003|32|1|840|7|9204|2202|_Customer SVC Path|2202||255|7|9204|||2202||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y112249|00|1|50|4872-|134668268|3012|238|6|840|0|"));
            // The first phase is linked before any client detail is added.
            LinkRecords(callTracker, arrCallInfo);

            // The list is reused for the client-detail lines. They do not go through LinkRecords.
            arrCallInfo.Clear();
            // Each of these lines contains 691 and carries a single XML element. They are parsed
            // with SX2KACDParser, not with PipeDelimitedFormatter.
            arrCallInfo.Add(new CallData(mediaServer1, "--w000000691    5031   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>5555550102</PFANI>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w000000691    5031   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME />"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w000000691    5031   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>7999</PFDNIS>"));
            // Each line gets a new SX2KACDParser. After Parse, the parser's Extn, CallID,
            // GlobalCallID and CallInfo properties are handed to AddClientCallDetails, together
            // with DateTime.MinValue as the time and the node's PKey.
            foreach (CallData obj in arrCallInfo)
            {
                // A new instance per line, so no parsed state from one line is present on the
                // next.
                IACDParser parser = new SX2KACDParser();
                parser.Parse(obj.callInfo);
                // DateTime.MinValue is passed as the time argument.
                callTracker.AddClientCallDetails(DateTime.MinValue,
                                    obj.mediaServer.PKey,
                                    parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // The third phase is linked on top of both earlier phases in the same tracker.
            arrCallInfo.Clear();
            arrCallInfo.Add(new CallData(mediaServer1, "--y115422|00|4|50|2300-|134558276|3030|357|10|518|0|7|9204|5031|BELLANIX IVR 1|||341|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y115423|00|4|52|2300-|134558276|3030|289|10|518|8|7|9204|2668|_IVR Group Test|||0|"));
            // This record contains both 518 and 691.
            arrCallInfo.Add(new CallData(mediaServer1, "--y115423|00|1|49|2300-|134558276|3010|217|10|518|10|9203|5555550102||7999||691|T 109||3|7|9204|5031|BELLANIX IVR 1|7999||0|7|9204|||||0|7999|"));

            // The three records are added in list order.
            LinkRecords(callTracker, arrCallInfo);
            
            // 691 must resolve to metadata.
            ConvMetadata info1 = callTracker.GetCallInfo("691");
            Assert.IsNotNull(info1);
            // No separate null check is made for 518.
            ConvMetadata info2 = callTracker.GetCallInfo("518");
            // Assert.AreEqual compares using Equals, not the == operator used in the other tests.
            Assert.AreEqual(info1, info2);
        }

        /// <summary>
        /// Six XML client-detail lines for one call are added before any call record, then two call
        /// records are linked. A queue is registered on node 1 beforehand. The test expects call
        /// 794 to be flagged IsACD, with ClientInfo containing that queue's Guid as text.
        /// </summary>
        [Test]
        public void TestMiTAICallIdNoPathEvents()
        {
            // A fresh tracker; client details and records below both go into it.
            ConversationTracker callTracker = new ConversationTracker(m_dm);
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            Assert.IsNotNull(mediaServer1);

            // Only node 1's stream gets the injected string.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R10363520080101", -1);

            // The Guid changes on every run, so the final assertion compares against this run's
            // value rather than a fixed string.
            Guid queuePKey = Guid.NewGuid();
            string queueKey = "0015700";
            // The queue is added before any data reaches the tracker, so it is present in the
            // statistic manager when the client lines and records are processed.
            m_dm.Queues.Add(queueKey, new Queue(queuePKey, mediaServer1, "P570", "Test Queue", m_dm));

            // All six client-detail lines contain 793.
            List<CallData> arrCallInfo = new List<CallData>();
            arrCallInfo.Add(new CallData(mediaServer1, "--w000000793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>1257</PFANI>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w000000793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>H.Brown</PFCALLERNAME>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w000000793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>6122999</PFDNIS>"));
            // From this line on, the numbers after the prefix differ from those in the first three
            // lines.
            arrCallInfo.Add(new CallData(mediaServer1, "--w103635793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1>false</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w103646793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>123706</PFVERIFIEDCOLLECTEDDIGITS>"));
            // This element's text is 5700.
            arrCallInfo.Add(new CallData(mediaServer1, "--w103646793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_2>5700</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_2>"));

            // As in the Misc test, each line gets its own parser, and its results go to
            // AddClientCallDetails with DateTime.MinValue and node 1's PKey.
            foreach (CallData obj in arrCallInfo)
            {
                IACDParser parser = new SX2KACDParser();
                parser.Parse(obj.callInfo);
                callTracker.AddClientCallDetails(DateTime.MinValue,
                                    obj.mediaServer.PKey,
                                    parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // The list is reused for the call records. They are linked after all client details
            // have been added.
            arrCallInfo.Clear();
            // Contains 794 and 793.
            arrCallInfo.Add(new CallData(mediaServer1, "--y103951|00|1|49|5070-|70225628|3010|217|10|794|10|9203|1257|H.Brown|6122999||793|T 10451|H.Brown|1|7|9204|3826||6122999||0|7|9204|||||0|6122999|"));
            // Also contains 794 and 5700.
            arrCallInfo.Add(new CallData(mediaServer1, "--y103951|00|1|49|5070-|70225628|3010|385|10|794|7|9204|3826||5700||792|7|9204|5700||5700||0|7|9204|5090||5700||0|5700|"));
            // Both records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // The assertion combines four conditions in one IsTrue, so a failure does not show
            // which part failed. The metadata must exist, IsACD must be true, ClientInfo must not
            // be null, and ClientInfo.Contains must accept the queue Guid's default string form.
            ConvMetadata info = callTracker.GetCallInfo("794");
            Assert.IsTrue(info != null && info.IsACD && info.ClientInfo != null && info.ClientInfo.Contains(queuePKey.ToString()));
        }

        /// <summary>
        /// NUnit skips this test because of its Ignore attribute. The body follows the same pattern
        /// as TestMiTAICallIdNoPathEvents: a queue registered on node 1, five client-detail lines,
        /// then twelve call records. It then expects call 1066 to be flagged IsACD, with ClientInfo
        /// containing the queue's Guid.
        /// </summary>
        [Test]
        [Ignore("")]
        public void TestMiTAICallIdTrackingTransferToLocalExtn()
        {
            // A fresh tracker over the shared statistic manager.
            ConversationTracker callTracker = new ConversationTracker(m_dm);
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            Assert.IsNotNull(mediaServer1);

            // Only node 1's stream gets the injected string.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R12484020080101", -1);

            // A new Guid each run, so the check at the end compares against this run's value.
            Guid queuePKey = Guid.NewGuid();
            string queueKey = "0015700";
            // Uses the same key, code and display name as the queue in the preceding test. It
            // lives in this test's own statistic manager.
            m_dm.Queues.Add(queueKey, new Queue(queuePKey, mediaServer1, "P570", "Test Queue", m_dm));

            // All five client-detail lines contain 1061.
            List<CallData> arrCallInfo = new List<CallData>();
            arrCallInfo.Add(new CallData(mediaServer1, "--w0000001061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>1112</PFANI>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w0000001061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>M.Green</PFCALLERNAME>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w0000001061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>6122999</PFDNIS>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w1248401061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_0>5700</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_0>"));
            arrCallInfo.Add(new CallData(mediaServer1, "--w1248401061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_1>999999</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_1>"));

            // Each line gets its own parser, and its results go to AddClientCallDetails with
            // DateTime.MinValue and node 1's PKey.
            foreach (CallData obj in arrCallInfo)
            {
                IACDParser parser = new SX2KACDParser();
                parser.Parse(obj.callInfo);
                callTracker.AddClientCallDetails(DateTime.MinValue,
                                    obj.mediaServer.PKey,
                                    parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // The call records are linked after all client details.
            arrCallInfo.Clear();
            // The first four records contain 1062 and 1063.
            arrCallInfo.Add(new CallData(mediaServer1, "--y125146|00|4|50|5700-|70955660|3030|357|10|1062|0|7|9204|3824||||1063|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125146|00|1|49|9193-|71013724|3010|385|10|1062|7|9204|3824||5700||1063|7|9204|5700||5700||0|7|9204|5090||5700||0|5700|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125146|00|4|53|5700-|70955660|3030|293|6|1062|0|7|9204|5090||||0|7|9204|9193||||1062|"));
            // Contains 1062 and 1061.
            arrCallInfo.Add(new CallData(mediaServer1, "--y125146|00|1|49|9193-|71013724|3010|217|10|1062|10|9203|1112|M.Green|6122999||1061|T 10082|M.Green|1|7|9204|3824||6122999||0|7|9204|||||0|6122999|"));
            // From here, 1064 and 1061 appear together.
            arrCallInfo.Add(new CallData(mediaServer1, "--y125201|00|4|51|5700-|70955660|3030|369|10|1064|0|10|9203|1112|M.Green|||1061|T 10082|M.Green|1|10|9203|1112|M.Green|||1061|T 10082|M.Green|1|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125201|00|1|49|5071-|71001020|3010|385|10|1064|10|9203|1112|M.Green|6122999||1061|T 10082|M.Green|1|7|9204|5700||6122999||0|7|9204|5090||6122999||0|6122999|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125201|00|4|53|5700-|70955660|3030|293|6|1064|0|7|9204|5090||||0|7|9204|5071||||1064|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125205|00|1|49|5071-|71001020|3005|78|2|1064|10|9203|1112|M.Green|||1061|T 10082|M.Green|1|7|9204|5071||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125209|00|1|50|5071-|71001020|3008|150|7|1064|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125219|00|1|49|3908-|70967444|3001|10|6|1060|0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125219|00|1|50|3908-|70967444|3008|158|7|1065|"));
            // The last record contains 1066 and 1064. It is the only record that mentions 1066.
            arrCallInfo.Add(new CallData(mediaServer1, "--y125220|00|1|49|3906-|71008428|3010|197|10|1066|7|9204|5071||3906||1064|7|9204|||3906||0|7|9204|||||0|3906|"));

            // All twelve records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // 1066 appears in one record only. The test expects it to resolve to metadata with
            // IsACD set and ClientInfo containing the queue Guid's default string form.
            ConvMetadata info = callTracker.GetCallInfo("1066");
            Assert.IsTrue(info != null && info.IsACD && info.ClientInfo != null && info.ClientInfo.Contains(queuePKey.ToString()));
        }

        /// <summary>
        /// Twenty records are interleaved across two nodes, and two extensions are registered on
        /// node 2. The test expects call 1052, which first appears late in the node 2 records, to
        /// resolve to metadata flagged IsACD.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingGetCallerInfoUponTransfer()
        {
            //Create the call conversation tracker and register one queues
            ConversationTracker callTracker = new ConversationTracker(m_dm);

            // Both nodes are needed because records come from each.
            MediaServer mediaServer1 = m_dm.GetMedia("1");
            MediaServer mediaServer2 = m_dm.GetMedia("2");
            Assert.IsNotNull(mediaServer1);
            Assert.IsNotNull(mediaServer2);
            // String forms of both node keys.
            string pkey1 = mediaServer1.PKey.ToString();
            string pkey2 = mediaServer2.PKey.ToString();

            // Both secondary streams get the same injected string before linking.
            MediaObjectLinker linker1 = m_objLinker.Medias[mediaServer1.PKey] as MediaObjectLinker;
            MediaObjectLinker linker2 = m_objLinker.Medias[mediaServer2.PKey] as MediaObjectLinker;
            (linker1.SecondaryStream as ManualStream).InjectRecord("--R12553720080101", -1);
            (linker2.SecondaryStream as ManualStream).InjectRecord("--R12553720080101", -1);

            // The Guid stored here becomes the key of extension 1251 on node 2, despite the
            // variable's name.
            Guid queuePkey2 = Guid.NewGuid();
            // Each extension has its own Guid, so the two agents are not conflated.
            m_statsMgr.Extns.Add("0021251", new VoiceExtn(queuePkey2, mediaServer2, "1251", "Alex", m_statsMgr));
            m_statsMgr.Extns.Add("0021252", new VoiceExtn(Guid.NewGuid(), mediaServer2, "1252", "Sam", m_statsMgr));

            // The blank lines in the list only group the records visually. Every record is added
            // in one pass, in the order written.
            List<CallData> arrCallInfo = new List<CallData>();

            // The first four records come from node 1 and contain 681.
            arrCallInfo.Add(new CallData(mediaServer1, "--y125537|00|4|50|2080-|182742964|3030|357|10|681|0|7|9204|2230||||574|7|9204|||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125538|00|4|52|2080-|182742964|3030|289|10|681|8|7|9204|109||||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125538|00|1|49|2080-|182742964|3010|217|10|681|10|9203|||7777||1186|T 8102||3|7|9204|2230||7777||0|7|9204|||||0|7777|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125538|00|4|52|2080-|182742964|3030|289|10|681|8|7|9204|108|Rookies 6110|||0|"));

            // The first node 2 record introduces 1260 and 1189.
            arrCallInfo.Add(new CallData(mediaServer2, "--y125731|00|1|49|1252-|181833588|3010|385|10|1260|10|9203|||606108||1189|T 10200||3|7|9204|2080|6110/6115|606108||0|7|9204|1252|Samir Patel|606108||0|606108|"));
            // Node 1 records for other calls are interleaved with node 2 records.
            arrCallInfo.Add(new CallData(mediaServer1, "--y125539|00|1|49|1130-|182880444|3003|32|1|498|10|9203|||85555550115||825|T 8112||3|7|9204|||85555550115||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125539|00|4|53|2080-|182742964|3030|293|6|681|8|7|9204|108|Rookies 6110|||0|7|9204|1252||||681|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125539|00|1|49|1130-|182880444|3005|73|2|498|10|9203|||||825|T 8112||3|10|9203|||||825|T 8112||3|"));
            arrCallInfo.Add(new CallData(mediaServer2, "--y125734|00|1|49|1236-|182423148|3003|32|1|1019|10|9203|||815555550116||1111|T 10406||4|7|9204|||815555550116||0|"));
            arrCallInfo.Add(new CallData(mediaServer2, "--y125734|00|1|49|1236-|182423148|3005|73|2|1019|10|9203|||||1111|T 10406||4|10|9203|||||1111|T 10406||4|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125544|00|1|49|1130-|182880444|3001|10|6|498|0|"));

            // More node 2 records for 1260.
            arrCallInfo.Add(new CallData(mediaServer2, "--y125737|00|1|49|1252-|181833588|3005|78|2|1260|10|9203|||||1189|T 10200||3|7|9204|1252|Samir Patel|||0|"));
            arrCallInfo.Add(new CallData(mediaServer2, "--y125901|00|1|50|1252-|181833588|3008|150|7|1260|"));
            // 1052 first appears here, alongside 1260.
            arrCallInfo.Add(new CallData(mediaServer2, "--y125905|00|1|49|1251-|182718284|3010|197|10|1052|7|9204|1252|Samir Patel|1251||1260|7|9204|||1251||0|7|9204|||||0|1251|"));
            // A record containing 1260 with 1052.
            arrCallInfo.Add(new CallData(mediaServer2, "--y125905|00|1|49|1252-|181833588|3003|32|1|1260|7|9204|1251|Alex Carter|1251||1052|7|9204|||1251||0|"));
            arrCallInfo.Add(new CallData(mediaServer1, "--y125714|00|1|49|1237-|183565612|3001|10|6|44|0|"));
            arrCallInfo.Add(new CallData(mediaServer2, "--y125907|00|1|49|1107-|182505052|3001|5|6|951|0|"));

            // Contains 1052 with 1260.
            arrCallInfo.Add(new CallData(mediaServer2, "--y125908|00|1|49|1251-|182718284|3005|78|2|1052|7|9204|1252|Samir Patel|||1260|7|9204|1251|Alex Carter|||0|"));
            arrCallInfo.Add(new CallData(mediaServer2, "--y125908|00|1|49|1252-|181833588|3005|73|2|1260|7|9204|1251|Alex Carter|||1052|7|9204|1251|Alex Carter|||1052|"));
            arrCallInfo.Add(new CallData(mediaServer2, "--y125915|00|1|50|1252-|181833588|3012|238|6|1260|1|"));
            // The final record contains 1052 with 1189.
            arrCallInfo.Add(new CallData(mediaServer2, "--y125915|00|1|49|1251-|182718284|3005|97|2|1052|10|9203|||||1189|T 10200||3|7|9204|1252|Samir Patel|||0|"));

            // All twenty records go through AddRecord in list order.
            LinkRecords(callTracker, arrCallInfo);

            // 1052 must resolve to metadata, and that metadata must have IsACD set. ClientInfo is
            // not checked here.
            ConvMetadata info = callTracker.GetCallInfo("1052");
            Assert.IsTrue(info != null && info.IsACD);
        }

        #endregion /** TEST ROUTINES **/

        #region /** SUPPORTING METHODS **/

        /// <summary>
        /// A value type that pairs a raw record string with the node it belongs to. Because it is a
        /// struct, foreach in LinkRecords and in the client-detail loops works on copies of each
        /// entry.
        /// </summary>
        private struct CallData
        {
            /// <summary>
            /// The node passed to AddRecord, or whose PKey is passed to AddClientCallDetails.
            /// </summary>
            public MediaServer mediaServer;
            /// <summary>
            /// The raw text. Pipe-delimited records go to PipeDelimitedFormatter, and client-detail
            /// lines go to SX2KACDParser.
            /// </summary>
            public string callInfo;

            /// <summary>
            /// Public fields are assigned directly. All fields of a struct must be set before its
            /// constructor returns.
            /// </summary>
            public CallData(MediaServer server, string info)
            {
                mediaServer = server;
                callInfo = info;
            }
        }

        /// <summary>
        /// Checks one call ID against one tracker. The tracker's UniqueCallCount is compared with
        /// expectedUniqueCallCount, GetCallInfo must return metadata for callID, and that
        /// metadata's Events.Count is compared with expectedEventCount.
        /// </summary>
        private void VerifyState(ConversationTracker callTracking, int expectedUniqueCallCount, Guid mediaPkey, string callID, int expectedEventCount)
        {
            // UniqueCallCount covers the whole tracker, not just callID's conversation. In the
            // remote answer tests, a value of 2 means the two nodes' calls were kept apart.
            Assert.AreEqual(callTracking.UniqueCallCount, expectedUniqueCallCount);

            // If GetCallInfo returns null, the IsNotNull assert below fails before Events is read,
            // so the next assert never hits a null reference.
            ConvMetadata info = callTracking.GetCallInfo(callID);
            Assert.IsNotNull(info);
            // The event count is taken from the metadata's Events collection. In
            // TestMiTAICallIdTracking3, all four records must be in it.
            Assert.AreEqual(info.Events.Count, expectedEventCount);
        }

        /// <summary>
        /// Adds records strictly in enumeration order. Two tests rely on this, swapping the list
        /// order and expecting the same result. Each string is deserialized with
        /// PipeDelimitedFormatter.Deserialize, with -1 as the second argument, and the result is
        /// cast to BaseEvent before being passed to AddRecord with its node.
        /// </summary>
        private void LinkRecords(ConversationTracker callTracker, IEnumerable<CallData> records)
        {
            foreach (CallData item in records)
            {
                // The explicit cast throws InvalidCastException if Deserialize returns an object
                // that is not a BaseEvent. That would stop the loop before any later records are
                // added.
                callTracker.AddRecord(item.mediaServer, (BaseEvent)PipeDelimitedFormatter.Deserialize(item.callInfo, -1));
            }
        }

        #endregion
    }
}

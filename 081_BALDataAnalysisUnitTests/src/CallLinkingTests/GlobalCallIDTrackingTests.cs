/*
 * Feeds raw pipe-delimited call records, and in some tests XML call-detail records, into a
 * `ConversationTracker` over a two-node site, then checks whether records that carry different
 * call IDs end up in the same conversation. `Init` runs before every test. It rebuilds the static
 * site data, creates and loads an `ObjectLinkerMgr`, and keeps its statistic manager as the device
 * source for the tracker. Each test follows the same order: fetch nodes "1" and "2", look up their
 * `MediaObjectLinker`s, inject a record into each secondary stream, and optionally register queues
 * or extensions. It then adds any client call details, pushes the records in list order through
 * `LinkRecords`, and asserts on the conversation returned for one or more call IDs. Several tests
 * rerun the same records in another order on a fresh tracker to show that the grouping does not
 * depend on arrival order.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

namespace BAL.DataAnalysis.UnitTests.CallLinkingTests
{
    /// <summary>
    /// Each test builds its own `ConversationTracker`, so conversation state never carries from one
    /// test to the next. Queues and extensions are added to the manager's collections, which are
    /// taken from the linker that `Init` creates again before every test.
    /// </summary>
    [TestFixture]
    public class GlobalCallIDTrackingTests
    {
        /// <summary>
        /// Pairs the node a record came from with the record's raw text. `LinkRecords` deserializes
        /// `callInfo` only when the record is added, so the position in the list is the processing
        /// order.
        /// </summary>
        private struct CallData
        {
            /// <summary>
            /// Passed as the first argument of `AddRecord`, or supplies `PKey` for
            /// `AddClientCallDetails`.
            /// </summary>
            public MediaServer mediaServer;
            /// <summary>
            /// Raw record text in the form `PipeDelimitedFormatter.Deserialize` or
            /// `SX2KACDParser.Parse` reads, depending on the test phase.
            /// </summary>
            public string callInfo;
            public CallData(MediaServer server, string info)
            {
                mediaServer = server;
                callInfo = info;
            }
        }
        /// <summary>
        /// Created again in each `Init`. Tests index its `Medias` by a node's `PKey` and cast the
        /// result to `MediaObjectLinker` to reach that node's secondary stream.
        /// </summary>
        private jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr m_objLinker;
        /// <summary>
        /// Taken from the linker after `Load`, so it reflects the site loaded in `Init`. Tests add
        /// queues and extensions here.
        /// </summary>
        private StatisticMgr m_statsMgr;
        /// <summary>
        /// Assigned the same reference as `m_statsMgr` in `Init`. A queue added through `m_dm` and
        /// an extension added through `m_statsMgr` therefore land in the same manager's
        /// collections.
        /// </summary>
        private StatisticMgr m_dm;
        /// <summary>
        /// Field initializer, so one factory serves every test run by this fixture instance. The
        /// site it produces is replaced in each `Init`.
        /// </summary>
        YoursiteFactory yf = new YoursiteFactory();

        /// <summary>
        /// NUnit calls this before every test. The static `Global.YoursiteDS` must be populated
        /// before `Load` runs, because node lookups later depend on the nodes added here.
        /// </summary>
        [SetUp]
        public void Init()
        {
            // Starts from a blank site so no node or device from an earlier test stays in the
            // static data.
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            // Adds the node that tests fetch with `GetMedia("1")`. The two nodes differ only in
            // the final boolean passed to the factory.
            yf.Add3300MiTAINode(Global.YoursiteDS, 1, false);
            // Adds the node fetched with `GetMedia("2")`. Single-node tests never touch it, but it
            // is created for every test.
            yf.Add3300MiTAINode(Global.YoursiteDS, 2, true);

            // License data handed to `Load`: 100 premium employee licenses and the network license
            // flag set.
            var licenseinfo = new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation();
            licenseinfo.TotalCCPremiumEmployeeLicenses = 100;
            licenseinfo.IsLicensedForCCNetworkLicense = true;
            // Gives the license object an empty `LicenseAllocation` before it is used by `Load`.
            licenseinfo.SetAllocation(new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseAllocation());
            // The next line casts the linker's `StatisticManager` to `DeviceMgr` to set an empty
            // phone-number collection. That cast throws if the manager is not a `DeviceMgr`, and
            // the setting is in place before `Load` runs.
            m_objLinker = new jaltaRen.BAL.DataAnalysis.ObjectLinker.ObjectLinkerMgr();
            ((DeviceMgr)m_objLinker.StatisticManager).HideInReportPhoneNumbers = new jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberCollection();
            // Loads with a null first argument, the license object above and `false`. The media
            // servers returned by `GetMedia` and the `Medias` entries used by the tests exist only
            // after this call.
            m_objLinker.Load(null, licenseinfo, false);
            // Read after `Load` so the tests work against the manager of the loaded site.
            m_statsMgr = m_objLinker.StatisticManager;
            // Second name for the same manager. The tracker is constructed from this one.
            m_dm = m_statsMgr;
        }// Init()

        /// <summary>
        /// Answer on node 2 for a call that began on node 1. Node 1's record carries only its own
        /// ID, and node 2's record carries its own ID followed by node 1's ID. That shared ID is
        /// what joins the two records into a single conversation of two events.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingRemoteAnswer()
        {
            // Fresh tracker, so `UniqueCallCount` starts from this test's records only.
            var callTracker = new ConversationTracker(m_dm);
            // Node keys are the strings the factory assigned in `Init`. A null here means the site
            // did not load as expected.
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            // The `as` cast yields null if the entry is not a `MediaObjectLinker`. The two lines
            // that follow push the same `R` record into each node's secondary stream before any
            // call record is added.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R08061920080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R08061920080101");

            // Records are added in list order, node 1 first for this pass.
            var list = new List<CallData>();
            // Node 1's record. Its only call ID is the one the first `VerifyState` looks up.
            list.Add(new CallData(node1,
                    "--y080619|00|4|53|2080-|178318844|3030|293|6|781|8|7|9204|108|Rookies 6110|||0|7|9204|1251||||781|ABCDABCDABCDABCDABCD|||"));
            // Node 2's record. Its last two non-empty fields are node 2's own ID and then node 1's
            // ID, which gives the tracker the link between the nodes.
            list.Add(new CallData(node2,
                "--y080618|00|1|49|1251-|177902284|3010|385|10|285|10|9203|5550100101||606108||99|T 10280||3|7|9204|||606108||0|7|9204|1251|Ari November|606108||0|606108|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));

            // Runs both records through `AddRecord` one after the other on the same tracker.
            LinkRecords(callTracker, list);

            // Call levels should have been de-duced to ABC matching BCD level1, ignoring "99" level2.
            VerifyState(callTracker, 1, node1.PKey, "ABCDABCDABCDABCDABCD", 2);
            // Looking up by node 2's ID returns the same two-event conversation as node 1's ID.
            // With one unique call, both IDs belong to a single entry.
            VerifyState(callTracker, 1, node2.PKey, "BCDABCDABCDABCDABCDA", 2);

            // try different order - confirms that links can be followed backwards in time or forwards - set based.
            callTracker = new ConversationTracker(m_dm);
            // Reuses the list for the reversed order. The new tracker above drops the conversation
            // built by the first pass.
            list.Clear();
            // Node 2's record now arrives first, before the tracker has seen node 1's ID on its
            // own.
            list.Add(new CallData(node2,
                    "--y080618|00|1|49|1251-|177902284|3010|385|10|285|10|9203|5550100101||606108||99|T 10280||3|7|9204|||606108||0|7|9204|1251|Ari November|606108||0|606108|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node1,
                "--y080619|00|4|53|2080-|178318844|3030|293|6|781|8|7|9204|108|Rookies 6110|||0|7|9204|1251||||781|ABCDABCDABCDABCDABCD|||"));

            // Same records in the opposite order. The expected counts below equal the first pass,
            // so grouping must not depend on which ID was seen first.
            LinkRecords(callTracker, list);

            // Still one conversation with two events after the reversed order.
            VerifyState(callTracker, 1, node1.PKey, "ABCDABCDABCDABCDABCD", 2);
            VerifyState(callTracker, 1, node2.PKey, "BCDABCDABCDABCDABCDA", 2);

        }// TestMiTAICallIdTrackingRemoteAnswer()



        /// <summary>
        /// Eight records, six from node 1 and two from node 2. Every node 1 record carries only
        /// node 1's ID, and both node 2 records carry both IDs. The assert looks up node 2's ID,
        /// expects all eight events there, and expects the client info to name the queue registered
        /// below.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingRemoteAnswer2()
        {
            // New tracker for this test. The queue and extension below are added to the shared
            // manager, not to the tracker.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            // Random per run, so the `Contains` check at the end can only pass if this queue
            // object was resolved while linking.
            Guid queueGuid = System.Guid.NewGuid();
            // Dictionary key for the queue. `Queues.Add` throws on a duplicate key, which is safe
            // only because `Init` replaces the linker before each test.
            string queueKey = "0012080";
            // Queue owned by node 1, built with `m_dm` as its manager.
            m_statsMgr.Queues.Add(queueKey, new Queue(queueGuid, node1, "P280", "Test Queue", m_dm));

            // Extension on node 2 so the tracker finds an existing device for node 2's records.
            Guid extension2Guid = Guid.NewGuid();
            string extensionKey2 = extension2Guid.ToString();
            // Keyed by its own Guid string, unlike other tests that use short numeric keys.
            m_statsMgr.Extns.Add(extensionKey2, new VoiceExtn(extension2Guid, node2, "1347", "Test Extension", m_statsMgr));


            // Both linkers are needed because records come from both nodes. The next two lines
            // inject the same `R` record into each secondary stream.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R16482020080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R16482020080101");

            // Records interleave between the nodes in the order listed here.
            var list = new List<CallData>();
            // First node 1 record. Every node 1 record that follows repeats the same single call
            // ID.
            list.Add(new CallData(node1,
                "--y164820|00|1|50|1124-|181107380|3008|158|7|203|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y164822|00|4|50|2080-|180810764|3030|357|10|642|0|7|9204|1124||||203|7|9204|||||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y164822|00|4|52|2080-|180810764|3030|289|10|642|8|7|9204|109||||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y164822|00|1|49|1124-|181107380|3003|32|1|203|7|9204|2080|6110/6115|2080||642|7|9204|||2080||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y164823|00|4|52|2080-|180810764|3030|289|10|642|8|7|9204|108|Rookies 6110|||0|ABCDABCDABCDABCDABCD|||"));
            // First node 2 record. Carrying node 1's ID after its own is what lets the later
            // lookup by node 2's ID see node 1's events.
            list.Add(new CallData(node2,
                "--y164922|00|1|49|1347-|180600876|3010|385|10|517|10|9203|1124||606108||500|T 10571||1|7|9204|||606108||0|7|9204|1347|Mel Mike|606108||0|606108|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node1,
                "--y164823|00|4|53|2080-|180810764|3030|293|6|642|8|7|9204|108|Rookies 6110|||0|7|9204|1347||||642|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node2,
                "--y164942|00|1|49|1347-|180600876|3005|78|2|517|10|9203|1124||||500|T 10571||1|7|9204|1347|Mel Mike|||0|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));

            // Adds all eight records in order through the shared helper.
            this.LinkRecords(callTracker, list);

            // Looks up by node 2's ID. Because the conversation is shared, node 1's ID would
            // return the same entry.
            ConvMetadata meta = callTracker.GetCallInfo("BCDABCDABCDABCDABCDA");
            // Eight events means every record, from both nodes, ended up in one conversation. The
            // Guid check requires the conversation's client info to mention the queue added
            // earlier.
            Assert.IsTrue(
                meta != null
                && meta.Events.Count == 8
                && meta.ClientInfo != null
                && meta.ClientInfo.Contains(queueGuid.ToString()));

        }// TestMiTAICallIdTrackingRemoteAnswer2()

        /// <summary>
        /// Transfer from node 1 to an agent on node 2, with one record per node. Node 2's record
        /// again carries both IDs, so both passes expect one call of two events.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemoteAgent()
        {
            // Fresh tracker for the first pass.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            // Linkers for both nodes. Each secondary stream receives the same `R` record on the
            // next two lines.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R15262420080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R15262420080101");

            // First pass: node 1's record before node 2's.
            var list = new List<CallData>();
            // Node 1's record, carrying only node 1's ID.
            list.Add(new CallData(node1,
                "--y152835|00|1|49|1261-|122960292|3003|32|1|342|10|9203|2000|T.MiXML|6028202||238|T 10568|T.MiXML|1|7|9204|||6028202||0|ABCDABCDABCDABCDABCD|||"));
            // Node 2's record, carrying node 2's ID and then node 1's ID.
            list.Add(new CallData(node2,
                "--y152624|00|1|49|2000-|123576148|3010|197|10|439|10|9203|1261|B.Kilo|8202||438|T 10555|B.Kilo|1|7|9204|||8202||0|7|9204|||||0|8202|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));

            // Links both records in list order.
            LinkRecords(callTracker, list);

            // One unique call in the tracker, and node 1's ID maps to a two-event conversation.
            VerifyState(callTracker, 1, node1.PKey, "ABCDABCDABCDABCDABCD", 2);
            VerifyState(callTracker, 1, node2.PKey, "BCDABCDABCDABCDABCDA", 2);

            // try different order - confirms that links can be followed backwards in time or forwards - set based.
            callTracker = new ConversationTracker(m_dm);
            // Second pass on a new tracker, with the order reversed.
            list.Clear();
            // Node 2's record first this time.
            list.Add(new CallData(node2,
                "--y152624|00|1|49|2000-|123576148|3010|197|10|439|10|9203|1261|B.Kilo|8202||438|T 10555|B.Kilo|1|7|9204|||8202||0|7|9204|||||0|8202|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node1,
                "--y152835|00|1|49|1261-|122960292|3003|32|1|342|10|9203|2000|T.MiXML|6028202||238|T 10568|T.MiXML|1|7|9204|||6028202||0|ABCDABCDABCDABCDABCD|||"));

            // Reversed order must give the same grouping as the first pass.
            LinkRecords(callTracker, list);

            // Same expectations as the first pass.
            VerifyState(callTracker, 1, node1.PKey, "ABCDABCDABCDABCDABCD", 2);
            VerifyState(callTracker, 1, node2.PKey, "BCDABCDABCDABCDABCDA", 2);

        }// TestMiTAICallIdTrackingTransferToRemoteAgent()

        /// <summary>
        /// Ten records across both nodes, with a queue on node 1 and an extension on node 2
        /// registered first. The checks are that the conversation found through node 2's ID has
        /// client info, and that node 1's ID returns that same entry.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemoteAgent2()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            // Linkers for both nodes. The same `R` record goes into each secondary stream on the
            // next two lines.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R11540020080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R11540020080101");

            // Queue for node 1, added through `m_dm`.
            Guid queueGuid = System.Guid.NewGuid();
            string queueKey = "0018200";
            m_dm.Queues.Add(queueKey, new Queue(queueGuid, node1, "P820", "Test Queue", m_dm));

            // Extension for node 2 under a short numeric key. The asserts below do not look at it
            // directly.
            Guid extensionGuid = Guid.NewGuid();
            string extensionKey = "0027206";
            m_dm.Extns.Add(extensionKey, new VoiceExtn(extensionGuid, node2, "7206", "Test Extn", m_dm));

            // Eight node 1 records and two node 2 records, interleaved in the order given.
            var list = new List<CallData>();
            // First of the node 1 records. Each of them carries only node 1's ID.
            list.Add(new CallData(node1,
                "--y115400|00|4|50|8200-|129716052|3030|357|10|326|0|7|9204|5610||||325|7|9204|||||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115400|00|1|49|1999-|129712724|3010|385|10|326|7|9204|5610||8200||325|7|9204|8200||8200||0|7|9204|8203||8200||0|8200|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115400|00|4|53|8200-|129716052|3030|293|6|326|0|7|9204|8203||||0|7|9204|1999|Test8201 MiXML|||326|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115400|00|1|49|1999-|129712724|3010|217|10|326|10|9203|1244|B.Kilo|5610||324|T 10056|B.Kilo|1|7|9204|5610||5610||0|7|9204|||||0|5610|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115403|00|1|49|1999-|129712724|3005|78|2|326|10|9203|1244|B.Kilo|||324|T 10056|B.Kilo|1|7|9204|1999|Test8201 MiXML|||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115405|00|1|50|1999-|129712724|3008|150|7|326|ABCDABCDABCDABCDABCD|||"));
            // First node 2 record, placed between node 1 records. It carries both IDs.
            list.Add(new CallData(node2,
                "--y115545|00|1|49|7206-|130116716|3010|197|10|163|10|9203|1999|T.MiXML|7206||162|T 10020|T.MiXML|1|7|9204|||7206||0|7|9204|||||0|7206|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node1,
                "--y115412|00|1|49|1999-|129712724|3003|32|1|326|10|9203|7206|T.Lima|6087206||327|T 10057|T.Lima|1|7|9204|||6087206||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115416|00|1|50|1999-|129712724|3012|238|6|326|1|ABCDABCDABCDABCDABCD|||"));
            // Last node 2 record, again carrying both IDs.
            list.Add(new CallData(node2,
                "--y115550|00|1|49|7206-|130116716|3010|217|10|163|10|9203|1244|B.Kilo|7206||162|T 10020|B.Kilo|1|7|9204|||7206||0|7|9204|||||0|7206|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));

            // Links the ten records in list order.
            LinkRecords(callTracker, list);

            // Lookup by node 2's ID must find a conversation with client details attached.
            ConvMetadata listentry2 = callTracker.GetCallInfo("BCDABCDABCDABCDABCDA"); // last
            Assert.IsTrue(listentry2 != null
                && listentry2.ClientInfo != null);

            // Lookup by node 1's ID for the reference check on the next line.
            ConvMetadata listentry1 = callTracker.GetCallInfo("ABCDABCDABCDABCDABCD"); // first
            // Both IDs must map to the same conversation object.
            Assert.IsTrue(listentry2 == listentry1);


        }// TestMiTAICallIdTrackingTransferToRemoteAgent2()


        /// <summary>
        /// Transfer from node 1 along a path on node 2, run three times. The first two passes use
        /// one record per node in both orders and expect one call of two events. The third pass
        /// changes node 2's record so it carries only its own ID. It also injects a new `R` record
        /// into both streams between the two adds, and then expects two separate one-event calls.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemotePath()
        {
            // Tracker for the first pass.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            // Linkers for both nodes. The first `R` record goes into each secondary stream on the
            // next two lines.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R15245520080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R15245520080101");

            // First pass: node 2's record first.
            var list = new List<CallData>();
            // Node 2's record, carrying node 2's ID followed by node 1's ID.
            list.Add(new CallData(node2,
                "--y152455|00|4|50|8200-|123583348|3030|357|10|437|0|10|9203|1261|B.Kilo|||436|T 10554|B.Kilo|1|10|9203|1261|B.Kilo|||0|T 10554|B.Kilo|1|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            // Node 1's record, carrying only node 1's ID.
            list.Add(new CallData(node1,
                "--y152704|00|1|49|1261-|122960292|3003|32|1|308|10|9203|8200||6028200||307|T 10501||1|7|9204|||6028200||0|ABCDABCDABCDABCDABCD|||"));

            // Links both records in list order.
            LinkRecords(callTracker, list);

            // Expects a single conversation of two events.
            VerifyState(callTracker, 1, node1.PKey, "ABCDABCDABCDABCDABCD", 2);
            VerifyState(callTracker, 1, node2.PKey, "BCDABCDABCDABCDABCDA", 2);

            // try different orders - confirms that links can be followed backwards in time or forwards - set based.
            callTracker = new ConversationTracker(m_dm);
            // Second pass on a new tracker, with node 1's record first.
            list.Clear();
            // Node 1's record leads this pass.
            list.Add(new CallData(node1,
                "--y152704|00|1|49|1261-|122960292|3003|32|1|308|10|9203|8200||6028200||307|T 10501||1|7|9204|||6028200||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node2,
                "--y152455|00|4|50|8200-|123583348|3030|357|10|437|0|10|9203|1261|B.Kilo|||436|T 10554|B.Kilo|1|10|9203|1261|B.Kilo|||0|T 10554|B.Kilo|1|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));

            // Links the reversed pair.
            LinkRecords(callTracker, list);

            // Same result as the first pass: one call, two events.
            VerifyState(callTracker, 1, node1.PKey, "ABCDABCDABCDABCDABCD", 2);
            VerifyState(callTracker, 1, node2.PKey, "BCDABCDABCDABCDABCDA", 2);

            // try different orders - confirms that links can be followed backwards in time or forwards - set based, out of order.
            callTracker = new ConversationTracker(m_dm);
            // Third pass on a new tracker, with records added one at a time instead of through
            // `LinkRecords`.
            list.Clear();
            // Same node 1 record as before.
            list.Add(new CallData(node1,
                "--y152704|00|1|49|1261-|122960292|3003|32|1|308|10|9203|8200||6028200||307|T 10501||1|7|9204|||6028200||0|ABCDABCDABCDABCDABCD|||"));
            // Node 2's record differs from the earlier passes in its leading field. Its trailing
            // fields hold only node 2's ID, with no reference to node 1's ID.
            list.Add(new CallData(node2,
                "--y162455|00|4|50|8200-|123583348|3030|357|10|437|0|10|9203|1261|B.Kilo|||436|T 10554|B.Kilo|1|10|9203|1261|B.Kilo|||0|T 10554|B.Kilo|1|BCDABCDABCDABCDABCDA|||"));

            // Added directly so a new stream record can be injected before the second record is
            // processed.
            callTracker.AddRecord(list[0].mediaServer, PipeDelimitedFormatter.Deserialize(list[0].callInfo));

            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R16000020080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R16000020080101");

            // Node 2's record is added after the injection. With no shared ID to link it, it
            // starts its own conversation.
            callTracker.AddRecord(list[1].mediaServer, PipeDelimitedFormatter.Deserialize(list[1].callInfo));

            // Two unique calls, and node 1's conversation holds only its own single event.
            VerifyState(callTracker, 2, node1.PKey, "ABCDABCDABCDABCDABCD", 1);
            // Node 2's conversation also has one event, confirming the two records stayed apart.
            VerifyState(callTracker, 2, node2.PKey, "BCDABCDABCDABCDABCDA", 1);
        }// TestMiTAICallIdTrackingTransferToRemotePath()


        /// <summary>
        /// Twelve records across both nodes with two queues on node 1. The conversation found
        /// through node 2's ID must be ACD, hold all twelve events and name the second queue in its
        /// client info. Node 1's ID must return the same entry.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemotePath2()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            // Linkers for both nodes. The same `R` record goes into each secondary stream on the
            // next two lines.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R11531520080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R11531520080101");

            // First queue. Its Guid is not part of any assertion.
            Guid queueGuid = System.Guid.NewGuid();
            string queueKey = "0018200";
            m_dm.Queues.Add(queueKey, new Queue(queueGuid, node1, "P820", "Test Queue", m_dm));

            // Second queue. The final `Contains` check requires this Guid, not the first one.
            Guid queueGuid2 = System.Guid.NewGuid();
            string queueKey2 = "0024221";
            m_dm.Queues.Add(queueKey2, new Queue(queueGuid2, node1, "P422", "Test Queue", m_dm));

            // Node 1 and node 2 records interleaved in processing order.
            var list = new List<CallData>();
            // Node 1 records each carry only node 1's ID.
            list.Add(new CallData(node1,
                "--y115315|00|4|50|8200-|129716052|3030|357|10|322|0|7|9204|5610||||321|7|9204|||||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115315|00|1|49|1999-|129712724|3010|385|10|322|7|9204|5610||8200||321|7|9204|8200||8200||0|7|9204|8203||8200||0|8200|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115315|00|4|53|8200-|129716052|3030|293|6|322|0|7|9204|8203||||0|7|9204|1999|Test8201 MiXML|||322|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115315|00|1|49|1999-|129712724|3010|217|10|322|10|9203|1244|B.Kilo|5610||320|T 10054|B.Kilo|1|7|9204|5610||5610||0|7|9204|||||0|5610|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115322|00|1|49|1999-|129712724|3005|78|2|322|10|9203|1244|B.Kilo|||320|T 10054|B.Kilo|1|7|9204|1999|Test8201 MiXML|||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115325|00|1|50|1999-|129712724|3008|150|7|322|ABCDABCDABCDABCDABCD|||"));
            // First node 2 record. Node 2 records carry their own ID followed by node 1's ID.
            list.Add(new CallData(node2,
                "--y115503|00|4|50|4221-|130120308|3030|357|10|161|0|10|9203|1999|T.MiXML|||160|T 10019|T.MiXML|1|10|9203|1999|T.MiXML|||0|T 10019|T.MiXML|1|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node2,
                "--y115503|00|1|49|7206-|130116716|3010|385|10|161|10|9203|1999|T.MiXML|4221||160|T 10019|T.MiXML|1|7|9204|4221||4221||0|7|9204|87225||4221||0|4221|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node2,
                "--y115503|00|4|53|4221-|130120308|3030|293|6|161|0|7|9204|87225||||0|7|9204|7206|Toni Lima|||161|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            // More node 1 records arrive after node 2's have started.
            list.Add(new CallData(node1,
                "--y115330|00|1|49|1999-|129712724|3003|32|1|322|10|9203|4221||6084221||323|T 10055||1|7|9204|||6084221||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115336|00|1|50|1999-|129712724|3012|238|6|322|1|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node2,
                "--y115509|00|1|49|7206-|130116716|3010|217|10|161|10|9203|1244|B.Kilo|4221||160|T 10019|B.Kilo|1|7|9204|||4221||0|7|9204|||||0|4221|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));

            // Links all twelve records in list order.
            LinkRecords(callTracker, list);

            // Lookup by node 2's ID.
            ConvMetadata listentry2 = callTracker.GetCallInfo("BCDABCDABCDABCDABCDA"); // last
            // Twelve events equals the number of records in the list, so every record from both
            // nodes joined this one conversation.
            Assert.IsTrue(listentry2 != null
                && listentry2.IsACD
                && listentry2.Events.Count == 12
                && listentry2.ClientInfo != null
                && listentry2.ClientInfo.Contains(queueGuid2.ToString()));

            // Lookup by node 1's ID.
            ConvMetadata listentry1 = callTracker.GetCallInfo("ABCDABCDABCDABCDABCD"); // first
            // Both IDs must map to the same conversation object.
            Assert.IsTrue(listentry2 == listentry1);


        }// TestMiTAICallIdTrackingTransferToRemotePath2()

        /// <summary>
        /// Same call shape as the previous test with a different interleaving of node 1 and node 2
        /// records. Only the presence of client info and the sharing of one conversation between
        /// the two IDs are checked.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingTransferToRemotePath3()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            // Linkers for both nodes. The next two lines inject the same `R` record into each
            // secondary stream.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R11512220080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R11512220080101");

            // Same two queue keys as the previous test, which is safe only because `Init` rebuilt
            // the manager.
            Guid queueGuid = System.Guid.NewGuid();
            string queueKey = "0018200";
            m_dm.Queues.Add(queueKey, new Queue(queueGuid, node1, "P820", "Test Queue", m_dm));

            Guid queueGuid2 = System.Guid.NewGuid();
            string queueKey2 = "0024221";
            m_dm.Queues.Add(queueKey2, new Queue(queueGuid2, node1, "P422", "Test Queue", m_dm));

            // Records in processing order. A node 1 record falls between node 2 records.
            var list = new List<CallData>();
            list.Add(new CallData(node1,
                "--y115122|00|4|50|8200-|129716052|3030|357|10|314|0|7|9204|5610||||313|7|9204|||||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115122|00|1|49|1999-|129712724|3010|385|10|314|7|9204|5610||8200||313|7|9204|8200||8200||0|7|9204|8203||8200||0|8200|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115122|00|4|53|8200-|129716052|3030|293|6|314|0|7|9204|8203||||0|7|9204|1999|Test8201 MiXML|||314|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115122|00|1|49|1999-|129712724|3010|217|10|314|10|9203|1244|B.Kilo|5610||312|T 10050|B.Kilo|1|7|9204|5610||5610||0|7|9204|||||0|5610|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115126|00|1|49|1999-|129712724|3005|78|2|314|10|9203|1244|B.Kilo|||312|T 10050|B.Kilo|1|7|9204|1999|Test8201 MiXML|||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node1,
                "--y115129|00|1|50|1999-|129712724|3008|150|7|314|1|ABCDABCDABCDABCDABCD|||"));
            // First node 2 record, carrying both IDs.
            list.Add(new CallData(node2,
                "--y115307|00|4|50|4221-|130120308|3030|357|10|157|0|10|9203|1999|T.MiXML|||156|T 10017|T.MiXML|1|10|9203|1999|T.MiXML|||0|T 10017|T.MiXML|1|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            // Node 1 record added after node 2 has already linked to node 1's ID.
            list.Add(new CallData(node1,
                "--y115133|00|1|49|1999-|129712724|3003|32|1|314|10|9203|4221||6084221||315|T 10051||1|7|9204|||6084221||0|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node2,
                "--y115307|00|1|49|7206-|130116716|3010|385|10|157|10|9203|1999|T.MiXML|4221||156|T 10017|T.MiXML|1|7|9204|4221||4221||0|7|9204|87225||4221||0|4221|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node2,
                "--y115307|00|4|53|4221-|130120308|3030|293|6|157|0|7|9204|87225||||0|7|9204|7206|Toni Lima|||157|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));
            list.Add(new CallData(node1,
                "--y115139|00|1|50|1999-|129712724|3012|238|6|314|1|ABCDABCDABCDABCDABCD|||"));
            list.Add(new CallData(node2,
                "--y115314|00|1|49|7206-|130116716|3010|217|10|157|10|9203|1244|B.Kilo|4221||156|T 10017|B.Kilo|1|7|9204|||4221||0|7|9204|||||0|4221|BCDABCDABCDABCDABCDA|ABCDABCDABCDABCDABCD||"));

            // Links all records in list order.
            LinkRecords(callTracker, list);

            // Lookup by node 2's ID must find a conversation with client info.
            ConvMetadata listentry1 = callTracker.GetCallInfo("BCDABCDABCDABCDABCDA"); // last
            Assert.IsTrue(listentry1 != null
                && listentry1.ClientInfo != null);

            // Lookup by node 1's ID.
            ConvMetadata listentry2 = callTracker.GetCallInfo("ABCDABCDABCDABCDABCD"); // first
            // Both lookups must return the same conversation object.
            Assert.IsTrue(listentry1 == listentry2);


        }// TestMiTAICallIdTrackingTransferToRemotePath3()

        /// <summary>
        /// Single-node case where three IDs are joined through a fourth. Records one and two carry
        /// the 1s and 2s IDs, record three carries only the 1s ID, and record four carries the 1s
        /// and 3s IDs. Since every record shares the 1s ID, the union is one conversation of four
        /// events that all three IDs find.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTracking3()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            Assert.IsNotNull(node1);
            // Only node 1 is used, so only its secondary stream gets an `R` record.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R14573220080101");

            // Four records, all from node 1.
            var list = new List<CallData>();

            // sequence of events across multiple recordings, GCID is 1582995306 for the group...
            // includes Extn -> 3 way w/ Queue -> No Queue Agents

            list.Add(new CallData(node1,
                "--y145732|00|4|50|2300-|134558276|3030|357|10|159|0|7|9204|5031|USTE IVR 1|||370|7|9204|||||0|11111111111111111111|22222222222222222222||"));
            // Second record, sharing both IDs with the first.
            list.Add(new CallData(node1,
                "--y145732|00|1|49|2660-|134616748|3010|385|10|159|7|9204|5031|USTE IVR 1|2300||370|7|9204|2300|_IVR Test Path 2300|2300||0|7|9204|2668|_IVR Group Test|2300||0|2300|11111111111111111111|22222222222222222222||"));
            // Third record, carrying only the 1s ID.
            list.Add(new CallData(node1,
                "--y145732|00|4|53|2300-|134558276|3030|293|6|159|0|7|9204|2668|_IVR Group Test|||0|7|9204|2660|_IVR Test ID 2664|||159|11111111111111111111|||"));
            // Fourth record, bringing in the 3s ID alongside the 1s ID.
            list.Add(new CallData(node1,
                "--y145733|00|1|49|2660-|134616748|3010|217|10|159|10|9203|5550100102||7999||427|T 109||3|7|9204|5031|USTE IVR 1|7999||0|7|9204|||||0|7999|11111111111111111111|33333333333333333333||"));

            // Links the four records in list order.
            LinkRecords(callTracker, list);

            // Exactly one unique call across the tracker, and four events reachable through the 1s
            // ID.
            VerifyState(callTracker, 1, node1.PKey, "11111111111111111111", 4);
            // The 2s ID, seen only alongside the 1s ID, finds the same four-event conversation.
            VerifyState(callTracker, 1, node1.PKey, "22222222222222222222", 4);
            // The 3s ID, seen only in the last record, finds it too.
            VerifyState(callTracker, 1, node1.PKey, "33333333333333333333", 4);
        }// TestMiTAICallIdTracking3()

        [Test]
        public void TestMiTAICallIdTracking4()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            Assert.IsNotNull(node1);
            // Only node 1 is used, so only its secondary stream gets an `R` record.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R09371020080101");

            // A mix of linked records, records with unrelated IDs, and short records with no
            // trailing ID. The only assert is that the 1s conversation exists, so the main check
            // is that the other records do not throw or break it.
            var list = new List<CallData>();

            // sequence of events, from recordings.zip
            // Transfer to timeout processing - GCID = 113189987

            list.Add(new CallData(node1, "--y151336|00|4|50|2300-|134558276|3030|357|10|1131|0|7|9204|5031|USTE IVR 1|||201|7|9204|||||0|11111111111111111111|2222222222222222222||"));
            // Shares the 1s and 2s IDs with the first record.
            list.Add(new CallData(node1, "--y151336|00|1|49|2660-|134616748|3010|385|10|1131|7|9204|5031|USTE IVR 1|2300||201|7|9204|2300|_IVR Test Path 2300|2300||0|7|9204|2668|_IVR Group Test|2300||0|2300|11111111111111111111|2222222222222222222||"));
            // Carries only the 1s ID.
            list.Add(new CallData(node1, "--y151336|00|4|53|2300-|134558276|3030|293|6|1131|0|7|9204|2668|_IVR Group Test|||0|7|9204|2660|_IVR Test ID 2664|||1131|11111111111111111111|||"));
            // Adds the 3s ID to the 1s conversation.
            list.Add(new CallData(node1, "--y151336|00|1|49|2660-|134616748|3010|217|10|1131|10|9203|5550100102||7999||915|T 118||3|7|9204|5031|USTE IVR 1|7999||0|7|9204|||||0|7999|11111111111111111111|33333333333333333333||"));

            // 1st media
            list.Add(new CallData(node1, "--y151337|00|1|49|4912-|134660972|3003|36|1|856|7|9204|8650|Voice Mail Hunt|8129||20|7|9204|8129|Robin _Alpha|8129||0|44444444444444444444|55555555555555555555||"));
            // Unrelated pair of IDs. These records form their own group and are not asserted.
            list.Add(new CallData(node1, "--y151337|00|1|49|4912-|134660972|3005|73|2|856|7|9204|4211|ip vm port 11|||20|7|9204|4211|ip vm port 11|||20|44444444444444444444|55555555555555555555||"));
            // Another unrelated pair.
            list.Add(new CallData(node1, "--y151338|00|1|49|4863-|134575164|3010|197|10|947|10|9203|5550100103||5370||702|T 313||3|7|9204|||5370||0|7|9204|||||0|5370|66666666666666666666|77777777777777777777||"));
            list.Add(new CallData(node1, "--y151338|00|1|49|4863-|134575164|3005|78|2|947|10|9203|5550100103||||702|T 313||3|7|9204|4863||||0|66666666666666666666|77777777777777777777||"));
            // Another unrelated pair.
            list.Add(new CallData(node1, "--y151339|00|1|49|4864-|134664564|3010|197|10|737|10|9203|5550100104||5370||93|T 312||3|7|9204|||5370||0|7|9204|||||0|5370|88888888888888888888|99999999999999999999||"));
            list.Add(new CallData(node1, "--y151339|00|1|49|4864-|134664564|3005|78|2|737|10|9203|5550100104||||93|T 312||3|7|9204|4864||||0|88888888888888888888|99999999999999999999||"));
            // Short record with a single trailing ID field.
            list.Add(new CallData(node1, "--y151340|00|1|49|8140-|134635156|3001|5|6|896|1|00000000000000000000|||"));
            list.Add(new CallData(node1, "--y151340|00|1|50|4912-|134660972|3012|238|6|856|1|44444444444444444444|||"));

            // 2nd media
            list.Add(new CallData(node1, "--y151342|00|1|49|8885-|134653564|3001|10|6|708|0|11223344556677889900|||"));

            // 3rd media
            list.Add(new CallData(node1, "--y151344|00|1|50|4912-|134660972|3018|322|6|0|"));
            // Short records with no trailing ID field. `AddRecord` must accept them, because any
            // exception fails the test.
            list.Add(new CallData(node1, "--y151344|00|1|50|8140-|134635156|3018|322|6|0|"));

            // 4th media
            list.Add(new CallData(node1, "--y151346|00|1|50|4905-|134620452|3008|158|7|350|12345678901234567890|||"));
            // Single-ID record.
            list.Add(new CallData(node1, "--y151346|00|1|49|4905-|134620452|3001|10|6|350|0|12345678901234567890|||"));

            // 5th media
            list.Add(new CallData(node1, "--y151347|00|1|49|4913-|134727756|3001|5|6|1071|1|09876543210987654321|||"));

            // Links every record in list order.
            LinkRecords(callTracker, list);

            // Only checks that the conversation for the 1s ID survives the surrounding unrelated
            // traffic.
            Assert.IsNotNull(callTracker.GetCallInfo("11111111111111111111"));
        }// TestMiTAICallIdTracking4()


        [Test]
        public void TestMiTAICallIdTracking5()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            Assert.IsNotNull(node1);
            // Only node 1 is used, so only its secondary stream gets an `R` record.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R15245520080101");

            // About thirty node 1 records for many overlapping calls. The asserted pair of IDs
            // first appears together in the third record and appears together again later, with
            // many unrelated pairs in between.
            var list = new List<CallData>();

            // One media file, from recording.zip, to demonstrate unexpected changes in the media path

            list.Add(new CallData(node1, "--y093713|00|4|50|2300-|134698908|3030|357|10|48|0|7|9204|5031|USTE IVR 1|||223|7|9204|||||0|00000000000000000048|00000000000000000223||"));
            // Carries only the ID ending 48, which is the one looked up at the end.
            list.Add(new CallData(node1, "--y093714|00|4|52|2300-|134698908|3030|289|10|48|8|7|9204|2668|_IVR Group Test|||0|00000000000000000048|||"));
            // First record to pair the ID ending 48 with the one ending 254.
            list.Add(new CallData(node1, "--y093714|00|1|49|2300-|134698908|3010|217|10|48|10|9203|5550100102||7999||254|T 106||3|7|9204|5031|USTE IVR 1|7999||0|7|9204|||||0|7999|00000000000000000048|00000000000000000254||"));
            list.Add(new CallData(node1, "--y093714|00|1|49|4870-|134653564|3010|197|10|235|10|9203|5550100105||5370||45|T 322||3|7|9204|||5370||0|7|9204|||||0|5370|00000000000000000235|00000000000000000045||"));
            list.Add(new CallData(node1, "--y093714|00|1|49|4870-|134653564|3005|78|2|235|10|9203|5550100105||||45|T 322||3|7|9204|4870||||0|00000000000000000235|0000000000000045||"));
            list.Add(new CallData(node1, "--y093714|00|1|49|4871-|134519124|3010|197|10|1203|10|9203|5550100106||5370||1233|T 319||3|7|9204|||5370||0|7|9204|||||0|5370|00000000000000001203|00000000000000001233||"));
            list.Add(new CallData(node1, "--y093715|00|1|49|4871-|134519124|3005|78|2|1203|10|9203|5550100106||||1233|T 319||3|7|9204|4871||||0|00000000000000001203|00000000000000001233||"));
            list.Add(new CallData(node1, "--y093717|00|1|49|4872-|134720460|3010|197|10|107|10|9203|5550100107||5370||220|T 323||3|7|9204|||5370||0|7|9204|||||0|5370|00000000000000000107|00000000000000000220||"));
            list.Add(new CallData(node1, "--y093718|00|1|49|4872-|134720460|3005|78|2|107|10|9203|5550100107||||220|T 323||3|7|9204|4872||||0|0000000000000000107|00000000000000000220||"));
            list.Add(new CallData(node1, "--y093723|00|1|50|4870-|134653564|3008|150|7|235|00000000000000000235|||"));
            list.Add(new CallData(node1, "--y093724|00|4|50|2202-|134506804|3030|357|10|126|0|7|9204|4870||||235|7|9204|||||0|00000000000000000126|00000000000000000235||"));
            list.Add(new CallData(node1, "--y093724|00|4|53|2202-|134506804|3030|293|6|126|0|7|9204|2400|_USTE Agent Group|||0|7|9204|8342|Drew _Bravo|||126|00000000000000000126|||"));
            list.Add(new CallData(node1, "--y093724|00|1|49|4870-|134653564|3003|32|1|235|7|9204|2202|_Customer SVC Path|2202||126|7|9204|||2202||0|00000000000000000235|00000000000000000126||"));
            // Repeats the pair ending 48 and 254 after many unrelated records.
            list.Add(new CallData(node1, "--y093724|00|1|49|2661-|134598228|3010|385|10|48|10|9203|5550100102||7999||254|T 106||3|7|9204|2300|_IVR Test Path 2300|7999||0|7|9204|2668|_IVR Group Test|7999||0|7999|00000000000000000048|00000000000000000254||"));
            list.Add(new CallData(node1, "--y093724|00|4|53|2300-|134698908|3030|293|6|48|0|7|9204|2668|_IVR Group Test|||0|7|9204|2661|_IVR Test ID 2664|||48|00000000000000000048|||"));
            list.Add(new CallData(node1, "--y093724|00|1|49|4873-|134678516|3010|197|10|39|10|9203|5550100108||5370||1059|T 315||3|7|9204|||5370||0|7|9204|||||0|5370|00000000000000000039|00000000000000001059||"));
            list.Add(new CallData(node1, "--y093724|00|1|50|4870-|134653564|3012|238|6|235|0|00000000000000000235|||"));
            list.Add(new CallData(node1, "--y093724|00|1|49|4873-|134678516|3005|78|2|39|10|9203|5550100108||||1059|T 315||3|7|9204|4873||||0|00000000000000000039|00000000000000001059||"));
            list.Add(new CallData(node1, "--y093724|00|1|50|4871-|134519124|3008|150|7|1203|00000000000000000219|||"));
            list.Add(new CallData(node1, "--y093724|00|4|50|2202-|134506804|3030|357|10|219|0|7|9204|4871||||1203|7|9204|||||0|00000000000000000219|00000000000000001203||"));
            list.Add(new CallData(node1, "--y093725|00|4|53|2202-|134506804|3030|293|6|219|0|7|9204|2400|_USTE Agent Group|||0|7|9204|8194|Rene _Charlie|||219|00000000000000000219|||"));
            list.Add(new CallData(node1, "--y093725|00|1|49|4871-|134519124|3003|32|1|1203|7|9204|2202|_Customer SVC Path|2202||219|7|9204|||2202||0|00000000000000001203|00000000000000000219||"));
            list.Add(new CallData(node1, "--y093725|00|1|50|4871-|134519124|3012|238|6|1203|0|00000000000000001203|||"));
            list.Add(new CallData(node1, "--y093728|00|1|49|4862-|134565460|3010|197|10|67|10|9203|5550100109||5371||429|T 320||3|7|9204|||5371||0|7|9204|||||0|5371|00000000000000000067|00000000000000000429||"));
            list.Add(new CallData(node1, "--y093728|00|1|49|4862-|134565460|3005|78|2|67|10|9203|5550100109||||429|T 320||3|7|9204|4862||||0|00000000000000000067|00000000000000000429||"));
            list.Add(new CallData(node1, "--y093729|00|1|50|4872-|134720460|3008|150|7|107|00000000000000000217|00000000000000000107||"));
            list.Add(new CallData(node1, "--y093729|00|4|50|2207-|134561868|3030|357|10|217|0|7|9204|4872||||107|7|9204|||||0|00000000000000000217|00000000000000000107||"));
            list.Add(new CallData(node1, "--y093729|00|4|53|2207-|134561868|3030|293|6|217|0|7|9204|2400|_USTE Agent Group|||0|7|9204|8127|Blair _Delta|||217|00000000000000000217|||"));
            list.Add(new CallData(node1, "--y093729|00|1|49|4872-|134720460|3003|32|1|107|7|9204|2207|_Level 1 Cust Path|2207||217|7|9204|||2207||0|00000000000000000107|00000000000000000217||"));
            list.Add(new CallData(node1, "--y093730|00|1|50|4872-|134720460|3012|238|6|107|0|00000000000000000107|||"));
            // Last record, again pairing 48 and 254.
            list.Add(new CallData(node1, "--y093732|00|1|49|2661-|134598228|3010|217|10|48|10|9203|5550100102||7999||254|T 106||3|7|9204|5031|USTE IVR 1|7999||0|7|9204|||||0|7999|00000000000000000048|00000000000000000254||"));

            // Links the whole list in order.
            LinkRecords(callTracker, list);

            // Lookup by the first ID of the asserted pair.
            ConvMetadata listentry = callTracker.GetCallInfo("00000000000000000048");
            Assert.IsNotNull(listentry);
            // Lookup by the second ID of the pair.
            ConvMetadata listentry2 = callTracker.GetCallInfo("00000000000000000254");
            Assert.IsNotNull(listentry2);
            // Both IDs must resolve to the same conversation despite the interleaved traffic.
            Assert.IsTrue(listentry == listentry2);
        }// TestMiTAICallIdTracking5()

        [Test]
        public void TestMiTAICallIdTracking6()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            Assert.IsNotNull(node1);
            // Only node 1 is used, so only its secondary stream gets an `R` record.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R09271120080101");

            // Interleaved node 1 records for several calls. The asserted IDs ending 533 and 604
            // meet only in the final record. Before that, the ID ending 533 appears with 815 and
            // on its own.
            var list = new List<CallData>();

            // One media file, from recordings.zip, to demonstrate how duplicate...
            // byte positions in different media files are handled.

            list.Add(new CallData(node1, "--y092711|00|1|50|4870-|134653564|3012|238|6|757|0|00000000000000000757|||"));
            // Unrelated pairing early in the stream.
            list.Add(new CallData(node1, "--y092711|00|1|49|2207-|134561868|3010|217|10|615|10|9203|5550100110||5372||964|T 323||3|7|9204|4870||5372||0|7|9204|||||0|5372|00000000000000000615|00000000000000000964||"));
            list.Add(new CallData(node1, "--y092711|00|1|50|4871-|134519124|3008|150|7|819|00000000000000000819|||"));
            list.Add(new CallData(node1, "--y092713|00|4|50|2212-|134646156|3030|357|10|766|0|7|9204|4871||||819|7|9204|||||0|00000000000000000766|00000000000000000819||"));
            list.Add(new CallData(node1, "--y092713|00|4|52|2212-|134646156|3030|289|10|766|8|7|9204|2420|_TandemGroup|||0|00000000000000000766|||"));
            list.Add(new CallData(node1, "--y092713|00|1|49|4871-|134519124|3003|32|1|819|7|9204|2212|_Tandem Path|2212||766|7|9204|||2212||0|00000000000000000819|00000000000000000766||"));
            list.Add(new CallData(node1, "--y092713|00|1|50|4871-|134519124|3012|238|6|819|0|00000000000000000819|||"));
            list.Add(new CallData(node1, "--y092713|00|1|49|2212-|134646156|3010|217|10|766|10|9203|5550100111||5370||701|T 218||3|7|9204|4871||5370||0|7|9204|||||0|5370|00000000000000000766|00000000000000000701||"));
            list.Add(new CallData(node1, "--y092713|00|4|52|2212-|134646156|3030|289|10|766|8|7|9204|2421|_TandemGroupBackup|||0|00000000000000000766|||"));
            list.Add(new CallData(node1, "--y092713|00|1|50|4872-|134720460|3008|150|7|686|00000000000000000686|||"));
            list.Add(new CallData(node1, "--y092713|00|4|50|2202-|134506804|3030|357|10|776|8|7|9204|4872||||686|7|9204|||||0|00000000000000000776|00000000000000000686||"));
            list.Add(new CallData(node1, "--y092713|00|4|52|2202-|134506804|3030|289|10|776|8|7|9204|2400|_USTE Agent Group|||0|00000000000000000776|||"));
            list.Add(new CallData(node1, "--y092713|00|1|49|4872-|134720460|3003|32|1|686|7|9204|2202|_Customer SVC Path|2202||776|7|9204|||2202||0|00000000000000000686|00000000000000000776||"));
            list.Add(new CallData(node1, "--y092713|00|1|50|4872-|134720460|3012|238|6|686|0|00000000000000000686|||"));
            list.Add(new CallData(node1, "--y092713|00|4|52|2212-|134646156|3030|289|10|766|8|7|9204|2400|_USTE Agent Group|||0|00000000000000000766|||"));
            list.Add(new CallData(node1, "--y092713|00|1|49|2202-|134506804|3010|217|10|776|10|9203|5550100112||8826||932|T 217||3|7|9204|4872||8826||0|7|9204|||||0|8826|0000000000000000776|00000000000000000932||"));
            list.Add(new CallData(node1, "--y092716|00|4|53|2207-|134561868|3030|293|6|615|0|7|9204|2400|_USTE Agent Group|||0|7|9204|8176|Quinn _Echo|||615|00000000000000000615|||"));
            list.Add(new CallData(node1, "--y092716|00|4|52|2202-|134506804|3030|289|10|871|8|7|9204|2416|_FAX Agent Group|||0|00000000000000000871|||"));
            list.Add(new CallData(node1, "--y092717|00|4|53|2212-|134646156|3030|293|6|766|0|7|9204|2400|_USTE Agent Group|||0|7|9204|8486|Jesse _Foxtrot|||766|00000000000000000766|||"));
            list.Add(new CallData(node1, "--y092717|00|1|49|8140-|134516604|3001|10|6|680|0|00000000000000000680|||"));
            // First appearance of the ID ending 533, paired with 815.
            list.Add(new CallData(node1, "--y092718|00|4|50|2300-|134698908|3030|357|10|533|0|7|9204|5031|USTE IVR 1|||815|7|9204|||||0|00000000000000000533|00000000000000000815||"));
            // Same pair as the previous record.
            list.Add(new CallData(node1, "--y092718|00|1|49|2661-|134598228|3010|385|10|533|7|9204|5031|USTE IVR 1|2300||815|7|9204|2300|_IVR Test Path 2300|2300||0|7|9204|2668|_IVR Group Test|2300||0|2300|00000000000000000533|00000000000000000815||"));
            // ID ending 533 on its own.
            list.Add(new CallData(node1, "--y092718|00|4|53|2300-|134698908|3030|293|6|533|0|7|9204|2668|_IVR Group Test|||0|7|9204|2661|_IVR Test ID 2664|||533|00000000000000000533|||"));
            list.Add(new CallData(node1, "--y092718|00|1|49|4873-|134678516|3010|197|10|747|10|9203|5550100113||5370||655|T 316||3|7|9204|||5370||0|7|9204|||||0|5370|00000000000000000747|00000000000000000655||"));
            list.Add(new CallData(node1, "--y092718|00|1|49|4873-|134678516|3005|78|2|747|10|9203|5550100113||||655|T 316||3|7|9204|4873||||0|00000000000000000747|00000000000000000655||"));
            list.Add(new CallData(node1, "--y092718|00|4|52|2202-|134506804|3030|289|10|121|8|7|9204|2415|_New Cust Agent Grp|||0|00000000000000000121|||"));
            // Final record, pairing 533 with 604. This is the only link between them.
            list.Add(new CallData(node1, "--y092719|00|1|49|2661-|134598228|3010|217|10|533|10|9203|5550100102||7999||604|T 107||3|7|9204|5031|USTE IVR 1|7999||0|7|9204|||||0|7999|00000000000000000533|00000000000000000604||"));

            // Links every record in list order.
            LinkRecords(callTracker, list);

            // Lookup by the ID ending 604.
            ConvMetadata listentry = callTracker.GetCallInfo("00000000000000000604");
            Assert.IsNotNull(listentry);
            // Lookup by the ID ending 533.
            ConvMetadata listentry2 = callTracker.GetCallInfo("00000000000000000533");
            Assert.IsNotNull(listentry2);
            // The final record must have merged both IDs into one conversation.
            Assert.IsTrue(listentry == listentry2);
        }// TestMiTAICallIdTracking6()


        /// <summary>
        /// Three phases on one tracker. First a batch of linked records, then three XML
        /// client-detail records added through `AddClientCallDetails`, then records that pair the
        /// ID ending 518 with the one ending 691. The check is that those two IDs then share one
        /// conversation.
        /// </summary>
        [Test]
        public void TestMiTAICallIdTrackingMisc()
        {
            // This tracker is kept across all three phases.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            Assert.IsNotNull(node1);
            // Only node 1 is used, so only its secondary stream gets an `R` record.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R09595220080101");

            // Phase one: records for earlier calls, linked before any client details arrive.
            var list = new List<CallData>();

            list.Add(new CallData(node1, "--y095952|00|4|50|2207-|134519124|3030|357|10|719|0|7|9204|4862||||518|7|9204|||||0|00000000000000000716|00000000000000000518||"));
            list.Add(new CallData(node1, "--y095952|00|4|53|2207-|134519124|3030|293|6|719|0|7|9204|2400|_USTE Agent Group|||0|7|9204|8129|Robin _Alpha|||719|00000000000000000719|||"));
            list.Add(new CallData(node1, "--y112239|00|1|49|4872-|134668268|3010|197|10|840|10|9203|5550100114||5372||719|T 320||3|7|9204|||5372||0|7|9204|||||0|5372|00000000000000000840|00000000000000000719||"));
            list.Add(new CallData(node1, "--y112239|00|1|49|4872-|134668268|3005|78|2|840|10|9203|5550100114||||719|T 320||3|7|9204|4872||||0|00000000000000000840|00000000000000000719||"));
            list.Add(new CallData(node1, "--y112249|00|1|50|4872-|134668268|3008|150|7|840|00000000000000000840|||"));
            list.Add(new CallData(node1, "--y112249|00|4|50|2202-|134506804|3030|357|10|255|0|7|9204|4872||||840|7|9204|||||0|00000000000000000255|00000000000000000840||"));
            list.Add(new CallData(node1, "--y112249|00|4|53|2202-|134506804|3030|293|6|255|0|7|9204|2400|_USTE Agent Group|||0|7|9204|8150|Cory _Golf|||255|00000000000000000255|||"));
            list.Add(new CallData(node1, "--y112249|00|1|49|4872-|134668268|3003|32|1|840|7|9204|2202|_Customer SVC Path|2202||255|7|9204|||2202||0|00000000000000000840|00000000000000000255||"));
            list.Add(new CallData(node1, "--y112249|00|1|50|4872-|134668268|3012|238|6|840|0|00000000000000000840|||"));

            // Links phase one so the tracker already holds these conversations.
            LinkRecords(callTracker, list);

            // Phase two reuses the list for raw XML detail records, which go through a different
            // parser than the pipe-delimited ones.
            list.Clear();
            list.Add(new CallData(node1, "--w000000691    5031   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>5550100102</PFANI>"));
            list.Add(new CallData(node1, "--w000000691    5031   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME />"));
            list.Add(new CallData(node1, "--w000000691    5031   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>7999</PFDNIS>"));

            // Each detail record is parsed and handed to the tracker with the node key and the
            // values the parser extracted.
            foreach (var cd in list)
            {
                // A new parser per record, so no parsed value leaks from one record to the next.
                var parser = new SX2KACDParser();
                parser.Parse(cd.callInfo);
                // Added support for callinfo here
                callTracker.AddClientCallDetails(DateTime.MinValue, cd.mediaServer.PKey, parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // Phase three: records linked after the client details are already stored.
            list.Clear();
            // Carries the IDs ending 518 and 341.
            list.Add(new CallData(node1, "--y115422|00|4|50|2300-|134558276|3030|357|10|518|0|7|9204|5031|USTE IVR 1|||341|7|9204|||||0|00000000000000000518|00000000000000000341||"));
            list.Add(new CallData(node1, "--y115423|00|4|52|2300-|134558276|3030|289|10|518|8|7|9204|2668|_IVR Group Test|||0|00000000000000000518|||"));
            // Pairs the ID ending 518 with 691.
            list.Add(new CallData(node1, "--y115423|00|1|49|2300-|134558276|3010|217|10|518|10|9203|5550100102||7999||691|T 109||3|7|9204|5031|USTE IVR 1|7999||0|7|9204|||||0|7999|00000000000000000518|00000000000000000691||"));
            // Links the phase three records on the same tracker.
            LinkRecords(callTracker, list);

            // Lookup by the ID ending 691 must find a conversation.
            ConvMetadata listentry = callTracker.GetCallInfo("00000000000000000691");
            Assert.IsNotNull(listentry);
            // The ID ending 518 must return the same conversation, compared with `AreEqual` rather
            // than `==`.
            ConvMetadata listentry2 = callTracker.GetCallInfo("00000000000000000518");
            Assert.AreEqual(listentry, listentry2);
        }// TestMiTAICallIdTrackingMisc()

        [Test]
        public void TestMiTAICallIdNoPathEvents()
        {
            // corrected, verified against manual logic and corrected stream parsing anomaly

            var callTracker = new ConversationTracker(m_dm);
            // Only node 1 is used in this test.
            MediaServer node1 = m_dm.GetMedia("1");
            Assert.IsNotNull(node1);
            // Only node 1's secondary stream gets an `R` record.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R10363520080101");

            // The final assert requires this Guid in the client info.
            Guid queueGuid = System.Guid.NewGuid();
            // Key for the queue. An existing comment labels it a hunt queue.
            string queueKey = "0015700"; // hunt queue
            // Queue on node 1, added through `m_dm`.
            m_dm.Queues.Add(queueKey, new Queue(queueGuid, node1, "P570", "Test Queue", m_dm));


            // XML client-detail records are added before any pipe-delimited record is linked.
            var list = new List<CallData>();
            list.Add(new CallData(node1, "--w000000793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>1257</PFANI>"));
            list.Add(new CallData(node1, "--w000000793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>G.Hotel</PFCALLERNAME>"));
            list.Add(new CallData(node1, "--w000000793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>6122999</PFDNIS>"));
            list.Add(new CallData(node1, "--w103635793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1>false</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1>"));
            list.Add(new CallData(node1, "--w103646793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>123706</PFVERIFIEDCOLLECTEDDIGITS>"));
            list.Add(new CallData(node1, "--w103646793    3826   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_2>5700</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_2>"));

            // Each detail record is parsed by its own `SX2KACDParser` and passed to the tracker.
            foreach (var cd in list)
            {
                var parser = new SX2KACDParser();
                parser.Parse(cd.callInfo);
                // Added support for callinfo here
                callTracker.AddClientCallDetails(DateTime.MinValue, cd.mediaServer.PKey, parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // Then two node 1 records that share the ID ending 794.
            list.Clear();
            // First record: IDs ending 794 and 793.
            list.Add(new CallData(node1,
            "--y103951|00|1|49|5070-|70225628|3010|217|10|794|10|9203|1257|G.Hotel|6122999||793|T 10451|G.Hotel|1|7|9204|3826||6122999||0|7|9204|||||0|6122999|00000000000000000794|00000000000000000793||"));
            // Second record: IDs ending 794 and 792.
            list.Add(new CallData(node1,
                "--y103951|00|1|49|5070-|70225628|3010|385|10|794|7|9204|3826||5700||792|7|9204|5700||5700||0|7|9204|5090||5700||0|5700|00000000000000000794|00000000000000000792||"));

            // Links both records after the details are stored.
            LinkRecords(callTracker, list);
            // Lookup by the ID shared by both records.
            var listentry2 = callTracker.GetCallInfo("00000000000000000794"); // last
            // The conversation must be ACD and its client info must mention the queue Guid
            // registered above.
            Assert.IsTrue(listentry2 != null
                && listentry2.IsACD
                && listentry2.ClientInfo != null
                && listentry2.ClientInfo.Contains(queueGuid.ToString()));
        }// TestMiTAICallIdNoPathEvents()

        [Test]
        public void TestMiTAICallIdTrackingTransferToLocalExtn()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            MediaServer node1 = m_dm.GetMedia("1");
            Assert.IsNotNull(node1);

            // Only node 1's secondary stream gets an `R` record.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R12484020080101");

            // The final assert requires this Guid in the client info.
            Guid queueGuid = Guid.NewGuid();
            string queueKey = "0015700"; // hunt queue
            // Queue on node 1 under the same key as the previous test, which is safe because
            // `Init` replaced the manager.
            m_dm.Queues.Add(queueKey, new Queue(queueGuid, node1, "P570", "Test Queue", m_dm));

            // Client-detail records added before the call records.
            var list = new List<CallData>();
            list.Add(new CallData(node1, "--w0000001061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>1112</PFANI>"));
            list.Add(new CallData(node1, "--w0000001061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>K.India</PFCALLERNAME>"));
            list.Add(new CallData(node1, "--w0000001061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>6122999</PFDNIS>"));
            list.Add(new CallData(node1, "--w1248401061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_0>5700</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_0>"));
            list.Add(new CallData(node1, "--w1248401061   3824   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_1>999999</PFVERIFIEDCOLLECTEDDIGITS_ACTIONPLANID_1_COL_1>"));

            // Parses each detail record and hands its values to the tracker.
            foreach (var cd in list)
            {
                var parser = new SX2KACDParser();
                parser.Parse(cd.callInfo);
                // Added support for callinfo here
                callTracker.AddClientCallDetails(DateTime.MinValue, cd.mediaServer.PKey, parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // Call records that reach the looked-up ID only through a chain of shared IDs.
            list.Clear();
            list.Add(new CallData(node1,
                "--y125146|00|4|50|5700-|70955660|3030|357|10|1062|0|7|9204|3824||||1063|7|9204|||||0|00000000000000001062|00000000000000001063||"));
            // Pairs 1062 with 1063, as the record before it does.
            list.Add(new CallData(node1,
                "--y125146|00|1|49|9193-|71013724|3010|385|10|1062|7|9204|3824||5700||1063|7|9204|5700||5700||0|7|9204|5090||5700||0|5700|00000000000000001062|00000000000000001063||"));
            list.Add(new CallData(node1,
                "--y125146|00|4|53|5700-|70955660|3030|293|6|1062|0|7|9204|5090||||0|7|9204|9193||||1062|00000000000000001062|||"));
            // Pairs 1062 with 1061.
            list.Add(new CallData(node1,
                "--y125146|00|1|49|9193-|71013724|3010|217|10|1062|10|9203|1112|K.India|6122999||1061|T 10082|K.India|1|7|9204|3824||6122999||0|7|9204|||||0|6122999|00000000000000001062|00000000000000001061||"));
            list.Add(new CallData(node1,
                "--y125201|00|4|51|5700-|70955660|3030|369|10|1064|0|10|9203|1112|K.India|||1061|T 10082|K.India|1|10|9203|1112|K.India|||1061|T 10082|K.India|1|00000000000000001064|00000000000000001061||"));
            // Pairs 1064 with 1061, joining the 1064 records to the earlier group through 1061.
            list.Add(new CallData(node1,
                "--y125201|00|1|49|5071-|71001020|3010|385|10|1064|10|9203|1112|K.India|6122999||1061|T 10082|K.India|1|7|9204|5700||6122999||0|7|9204|5090||6122999||0|6122999|00000000000000001064|00000000000000001061||"));
            list.Add(new CallData(node1,
                "--y125201|00|4|53|5700-|70955660|3030|293|6|1064|0|7|9204|5090||||0|7|9204|5071||||1064|00000000000000001064|||"));
            list.Add(new CallData(node1,
                "--y125205|00|1|49|5071-|71001020|3005|78|2|1064|10|9203|1112|K.India|||1061|T 10082|K.India|1|7|9204|5071||||0|00000000000000001064|00000000000000001061||"));
            list.Add(new CallData(node1,
            "--y125209|00|1|50|5071-|71001020|3008|150|7|1064|00000000000000001064|||"));
            list.Add(new CallData(node1,
                "--y125219|00|1|49|3908-|70967444|3001|10|6|1060|0|00000000000000001060|||"));
            list.Add(new CallData(node1,
                "--y125219|00|1|50|3908-|70967444|3008|158|7|1065|00000000000000001065|||"));
            // Last record, pairing 1066 with 1064. The lookup reaches the ACD group only through
            // the chain 1066 → 1064 → 1061 → 1062.
            list.Add(new CallData(node1,
                "--y125220|00|1|49|3906-|71008428|3010|197|10|1066|7|9204|5071||3906||1064|7|9204|||3906||0|7|9204|||||0|3906|00000000000000001066|00000000000000001064||"));

            // Links every record in list order.
            LinkRecords(callTracker, list);
            // Lookup by the ID seen only in the last record.
            var listentry2 = callTracker.GetCallInfo("00000000000000001066"); // last
            // The chain must carry the ACD flag and the queue's Guid through to the 1066 lookup.
            Assert.IsTrue(listentry2 != null
                && listentry2.IsACD
                && listentry2.ClientInfo != null
                && listentry2.ClientInfo.Contains(queueGuid.ToString()));
        }// TestMiTAICallIdTrackingTransferToLocalExtn

        [Test]
        public void TestMiTAICallIdTrackingGetCallerInfoUponTransfer()
        {
            // Fresh tracker for this test.
            var callTracker = new ConversationTracker(m_dm);
            // Node 1 and node 2 records are interleaved below.
            MediaServer node1 = m_dm.GetMedia("1");
            MediaServer node2 = m_dm.GetMedia("2");
            Assert.IsNotNull(node1);
            Assert.IsNotNull(node2);

            string node1Pkey = node1.PKey.ToString();
            string node2Pkey = node2.PKey.ToString();

            // Linkers for both nodes. The same `R` record goes into each secondary stream on the
            // next two lines.
            MediaObjectLinker node1Linker = m_objLinker.Medias[node1.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[node2.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R12553720080101");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R12553720080101");

            // Guid for the first extension added below. It is not part of any assertion.
            Guid extensionId2 = Guid.NewGuid();
            // Add the extensions to the cache to prevent new extensions from being created
            m_statsMgr.Extns.Add("0021251", new VoiceExtn(extensionId2, node2, "1251", "Ari", m_statsMgr));
            // Second extension on node 2, with a new Guid and a different key.
            m_statsMgr.Extns.Add("0021252", new VoiceExtn(Guid.NewGuid(), node2, "1252", "Rae", m_statsMgr));

            // Records for several calls on both nodes. The asserted ID ending 1052 appears only in
            // node 2 records.
            var list = new List<CallData>();
            list.Add(new CallData(node1,
                "--y125537|00|4|50|2080-|182742964|3030|357|10|681|0|7|9204|2230||||574|7|9204|||||0|00000000000000000681|00000000000000000574||"));
            list.Add(new CallData(node1,
                "--y125538|00|4|52|2080-|182742964|3030|289|10|681|8|7|9204|109||||0|00000000000000000681|||"));
            list.Add(new CallData(node1,
                "--y125538|00|1|49|2080-|182742964|3010|217|10|681|10|9203|||7777||1186|T 8102||3|7|9204|2230||7777||0|7|9204|||||0|7777|00000000000000000681|00000000000000001186||"));
            list.Add(new CallData(node1,
                "--y125538|00|4|52|2080-|182742964|3030|289|10|681|8|7|9204|108|Rookies 6110|||0|00000000000000000681|||"));
            // Node 2 record pairing 1260 with 1189.
            list.Add(new CallData(node2,
                "--y125731|00|1|49|1252-|181833588|3010|385|10|1260|10|9203|||606108||1189|T 10200||3|7|9204|2080|6110/6115|606108||0|7|9204|1252|Rae Oscar|606108||0|606108|00000000000000001260|00000000000000001189||"));
            list.Add(new CallData(node1,
                "--y125539|00|1|49|1130-|182880444|3003|32|1|498|10|9203|||55501001150||825|T 8112||3|7|9204|||55501001150||0|00000000000000000498|000000000000000000825||"));
            list.Add(new CallData(node1,
                "--y125539|00|4|53|2080-|182742964|3030|293|6|681|8|7|9204|108|Rookies 6110|||0|7|9204|1252||||681|00000000000000000681||"));
            list.Add(new CallData(node1,
                "--y125539|00|1|49|1130-|182880444|3005|73|2|498|10|9203|||||825|T 8112||3|10|9203|||||825|T 8112||3|00000000000000000498|00000000000000000825||"));
            list.Add(new CallData(node2,
                "--y125734|00|1|49|1236-|182423148|3003|32|1|1019|10|9203|||555010011600||1111|T 10406||4|7|9204|||555010011600||0|00000000000000001019|00000000000000001111||"));
            list.Add(new CallData(node2,
                "--y125734|00|1|49|1236-|182423148|3005|73|2|1019|10|9203|||||1111|T 10406||4|10|9203|||||1111|T 10406||4|00000000000000001019|00000000000000001111||"));
            list.Add(new CallData(node1,
                "--y125544|00|1|49|1130-|182880444|3001|10|6|498|0|00000000000000000498|||"));
            list.Add(new CallData(node2,
                "--y125737|00|1|49|1252-|181833588|3005|78|2|1260|10|9203|||||1189|T 10200||3|7|9204|1252|Rae Oscar|||0|00000000000000001260|00000000000000001189||"));
            list.Add(new CallData(node2,
                "--y125901|00|1|50|1252-|181833588|3008|150|7|1260|00000000000000001260|||"));
            // Node 2 record pairing 1052 with 1260.
            list.Add(new CallData(node2,
                "--y125905|00|1|49|1251-|182718284|3010|197|10|1052|7|9204|1252|Rae Oscar|1251||1260|7|9204|||1251||0|7|9204|||||0|1251|00000000000000001052|00000000000000001260||"));
            list.Add(new CallData(node2,
                "--y125905|00|1|49|1252-|181833588|3003|32|1|1260|7|9204|1251|Ari November|1251||1052|7|9204|||1251||0|00000000000000001260|00000000000000001052||"));
            list.Add(new CallData(node1,
                "--y125714|00|1|49|1237-|183565612|3001|10|6|44|0|00000000000000000044|||"));
            list.Add(new CallData(node2,
                "--y125907|00|1|49|1107-|182505052|3001|5|6|951|0|00000000000000000951|||"));
            list.Add(new CallData(node2,
                "--y125908|00|1|49|1251-|182718284|3005|78|2|1052|7|9204|1252|Rae Oscar|||1260|7|9204|1251|Ari November|||0|00000000000000001052|00000000000000001260||"));
            list.Add(new CallData(node2,
                "--y125908|00|1|49|1252-|181833588|3005|73|2|1260|7|9204|1251|Ari November|||1052|7|9204|1251|Ari November|||1052|00000000000000001260|00000000000000001052||"));
            list.Add(new CallData(node2,
                "--y125915|00|1|50|1252-|181833588|3012|238|6|1260|1|00000000000000001260|||"));
            // Node 2 record pairing 1052 with 1189, which ties back to the same group.
            list.Add(new CallData(node2,
                "--y125915|00|1|49|1251-|182718284|3005|97|2|1052|10|9203|||||1189|T 10200||3|7|9204|1252|Rae Oscar|||0|00000000000000001052|00000000000000001189||"));

            // Links every record in list order.
            LinkRecords(callTracker, list);

            // Lookup by the ID ending 1052.
            ConvMetadata listentry = callTracker.GetCallInfo("00000000000000001052");
            // The conversation reached through 1052 must be marked ACD.
            Assert.IsTrue(listentry != null
                && listentry.IsACD);

        }// TestMiTAICallIdTrackingGetCallerInfoUponTransfer()

        [Test]
        public void TestMiTAICallIdWithCallDetailsFromIVR()
        {
            // Fresh tracker. This test alternates client-detail batches and linked record batches
            // on the same tracker.
            var callTracker = new ConversationTracker(m_dm);
            // Node 1 is held in a variable named `mediaServerIP2000` and node 2 in
            // `mediaServerIP3000`.
            MediaServer mediaServerIP2000 = m_dm.GetMedia("1");
            MediaServer mediaServerIP3000 = m_dm.GetMedia("2");
            Assert.IsNotNull(mediaServerIP2000);
            Assert.IsNotNull(mediaServerIP3000);
            string node1Pkey = mediaServerIP2000.PKey.ToString();
            string node2Pkey = mediaServerIP3000.PKey.ToString();

            // Linkers for both nodes. A single `R` record goes into each secondary stream on the
            // next two lines.
            MediaObjectLinker node1Linker = m_objLinker.Medias[mediaServerIP2000.PKey] as MediaObjectLinker;
            MediaObjectLinker node2Linker = m_objLinker.Medias[mediaServerIP3000.PKey] as MediaObjectLinker;
            (node1Linker.SecondaryStream as ManualStream).InjectRecord("--R16072320130130");
            (node2Linker.SecondaryStream as ManualStream).InjectRecord("--R16072320130130");

            // First batch: XML client-detail records, all from node 1.
            var list = new List<CallData>();

            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>1980</PFANI>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallID>0</CallID>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallID>2653</CallID>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>1980</ANI>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>8336000</PFDNIS>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>8336000</DNIS>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>D.Juliet</PFCALLERNAME>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>D.Juliet</CallerName>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallReceivedTime>1/30/2013 4:11:19 PM</CallReceivedTime>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><Now>1/30/2013 4:11:19 PM</Now>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><Today>1/30/2013</Today>"));
            // One of two `GlobalContactId` values in this batch. Later linked records use the
            // other one.
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalContactId>F913F072A5C30083CE50</GlobalContactId>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><Language>English_UnitedStates</Language>"));

            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PortDN>6000</PortDN>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>RINGING</LastDeviceState>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160724G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>TALKING</LastDeviceState>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160724G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastWaveFilePlayed>C:\\Program Files\\jaltaRen Software Inc\\ZENVAFEN\\Ivr\\Media\\System\\en-US\\SampleGreeting.wav</LastWaveFilePlayed>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160726G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>123</PFVERIFIEDCOLLECTEDDIGITS>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160726G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastCollectedDigits>123</LastCollectedDigits>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160726G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CollectedDigitVar>123</CollectedDigitVar>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160726G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastWaveFilePlayed>C:\\Program Files\\jaltaRen Software Inc\\ZENVAFEN\\Ivr\\Media\\System\\en-US\\GN005 - If correct Press 1, if not correct press star.en-US.wav</LastWaveFilePlayed>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160727G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastWaveFilePlayed>C:\\Program Files\\jaltaRen Software Inc\\ZENVAFEN\\Ivr\\Media\\System\\en-US\\GN025 - Goodbye.en-US.wav</LastWaveFilePlayed>"));
            list.Add(new CallData(mediaServerIP2000,
                "--w160729G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastWavePlayedDuration>1.5424396</LastWavePlayedDuration>"));
            // Second `GlobalContactId`, matching the ID that the node 1 record in the next batch
            // carries.
            list.Add(new CallData(mediaServerIP2000,
                "--w160723G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalContactId>DD383541FC9F0ABFBCF6</GlobalContactId>"));

            // Parses each detail record with its own parser and hands the values to the tracker.
            foreach (var cd in list)
            {
                var parser = new SX2KACDParser();
                parser.Parse(cd.callInfo);
                // Added support for callinfo here
                callTracker.AddClientCallDetails(DateTime.MinValue, cd.mediaServer.PKey, parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // Second batch: one node 1 record carrying the second contact ID.
            list.Clear();
            list.Add(new CallData(mediaServerIP2000,
            "--y160740|11|4|50|0314-|235551300|3030|357|10|2654|0|7|9204|6000||0314||2653|7|9204|||||0|DD383541FC9F0ABFBCF6|||"));

            // Links that record so a conversation exists for that ID.
            LinkRecords(callTracker, list);

            // Third batch: a single detail record.
            list.Clear();
            list.Add(new CallData(mediaServerIP2000,
                "--w160741G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>UNKNOWN</LastDeviceState>"));

            // Same parse-and-add pattern for the single detail record.
            foreach (var cd in list)
            {
                var parser = new SX2KACDParser();
                parser.Parse(cd.callInfo);
                // Added support for callinfo here
                callTracker.AddClientCallDetails(DateTime.MinValue, cd.mediaServer.PKey, parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // Fourth batch: records from both nodes, including short node 2 records with no ID
            // field.
            list.Clear();
            list.Add(new CallData(mediaServerIP3000,
                "--y160742|05|2|49|3141-|235787468|3027|1101|13|"));
            list.Add(new CallData(mediaServerIP2000,
                "--y160743|12|4|52|0314-|235551300|3030|289|10|2654|8|7|9204|314||||0|DD383541FC9F0ABFBCF6|||"));
            // Node 2 record carrying the second contact ID, so node 2 joins that conversation.
            list.Add(new CallData(mediaServerIP3000,
                "--y160744|06|1|49|3141-|235787468|3010|385|10|622|10|9203|6000||314||621|10311||1|7|9204|0314||314||0|7|9204|||||0|314|DD383541FC9F0ABFBCF6|||7|9204|0314||314||0|"));
            list.Add(new CallData(mediaServerIP2000,
                "--y160745|13|4|53|0314-|235551300|3030|293|6|2654|8|7|9204|314||||0|7|9204|3141||||2654|DD383541FC9F0ABFBCF6|||"));
            list.Add(new CallData(mediaServerIP3000,
                "--y160746|07|2|49|3141-|235787468|3027|1101|12|"));

            // Links the fourth batch.
            LinkRecords(callTracker, list);

            // Fifth batch: another single detail record.
            list.Clear();
            list.Add(new CallData(mediaServerIP2000,
                "--w160747G2653  6000   F913F072A5C30083CE50                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>DIALING</LastDeviceState>"));

            // Same parse-and-add pattern again.
            foreach (var cd in list)
            {
                var parser = new SX2KACDParser();
                parser.Parse(cd.callInfo);
                // Added support for callinfo here
                callTracker.AddClientCallDetails(DateTime.MinValue, cd.mediaServer.PKey, parser.Extn, parser.CallID, parser.GlobalCallID, parser.CallInfo);
            }

            // Sixth batch: node 2 records, one of which introduces a new ID.
            list.Clear();
            list.Add(new CallData(mediaServerIP3000,
                "--y160748|08|1|50|3141-|235787468|3025|537|10|622|10|9203|1980|D.Juliet|314||621|10311|D.Juliet|1|"));
            // Carries the new ID ending BD0A followed by the contact ID ending BCF6. This is the
            // only link between the two IDs.
            list.Add(new CallData(mediaServerIP3000,
                "--y160749|09|1|49|3141-|235787468|3010|217|10|622|10|9203|1980|D.Juliet|314||621|10311|D.Juliet|1|10|9203|||314||621|10311||1|7|9204|||||0|314|DD383541FC9F0ABFBD0A|DD383541FC9F0ABFBCF6||10|9203|||314||621|10311||1|"));
            // Carries only the new ID.
            list.Add(new CallData(mediaServerIP3000,
                "--y160750|10|1|49|3141-|235787468|3005|78|2|622|10|9203|1980|D.Juliet|314||621|10311|D.Juliet|1|7|9204|3141|Dana1 Juliet1|314||0|DD383541FC9F0ABFBD0A|||"));
            list.Add(new CallData(mediaServerIP3000,
                "--y160751|11|1|49|3141-|235787468|3001|10|6|622|1|DD383541FC9F0ABFBD0A|||"));

            // Links the last batch.
            LinkRecords(callTracker, list);

            // Fetched with `GetCallById` rather than `GetCallInfo`.
            var convoMetaIVRporttouser1 = callTracker.GetCallById("DD383541FC9F0ABFBCF6");
            // Conversation for the ID introduced in the last batch.
            var convoMetaIVRporttouser2 = callTracker.GetCallById("DD383541FC9F0ABFBD0A");
            // Both conversations must report the same `PFDNIS` value, which for the second ID is
            // available only through the link made by the last batch.
            Assert.AreEqual(convoMetaIVRporttouser1.GetAllDetails()["PFDNIS"], convoMetaIVRporttouser2.GetAllDetails()["PFDNIS"]);

        }// TestMiTAICallIdWithCallDetailsFromIVR()

        [Test]
        public void TestCustomerANIShowingUpThroughAgentDialingofIVR()
        {

        }// TestCustomerANIShowingUpThroughAgentDialingofIVR

        #region Utility methods

        /// <summary>
        /// Verifies that creating the call leads to the expected result with respect to the
        /// handling of the given call.
        /// </summary>
        private void VerifyState(ConversationTracker callTracking, int expectedUniqueCallCount, Guid mediaPkey, string callID, int expectedEventCount)
        {
            // `UniqueCallCount` covers the whole tracker, not just the conversation for `callID`.
            // A count of 1 means every added record fell into one group.
            Assert.AreEqual(callTracking.UniqueCallCount, expectedUniqueCallCount);

            // Looks up by the given ID. Any ID belonging to the conversation returns it.
            ConvMetadata convInfo = callTracking.GetCallInfo(callID);
            // A null here means the ID was never recorded by any added record.
            Assert.IsNotNull(convInfo);
            // The event count covers the whole conversation. In the two-node tests, a lookup by
            // either node's ID expects 2.
            Assert.AreEqual(convInfo.Events.Count, expectedEventCount);
        }// VerifyState()


        /// <summary>
        /// This is the equivalent of loading a media server with the given call data, sequentially.
        /// </summary>
        /// <param name="callTracker">trace of calls processed.  Check the resulting trace for final...
        /// call level position and call correlation.</param>
        /// <param name="records">List of events in the same order they would have been processed...
        /// if the system was being pushed one event at a time, as they are on a system under load.</param>
        private void LinkRecords(ConversationTracker callTracker, IEnumerable<CallData> records)
        {
            // Records are handed to the tracker one at a time in enumeration order, with no
            // sorting.
            foreach (var data in records)
            {
                // Each raw string is deserialized just before it is added. A record the formatter
                // cannot read fails the test here.
                callTracker.AddRecord(data.mediaServer, PipeDelimitedFormatter.Deserialize(data.callInfo));
            }
        }// LinkRecords()

        #endregion
    }// class
}// namespace

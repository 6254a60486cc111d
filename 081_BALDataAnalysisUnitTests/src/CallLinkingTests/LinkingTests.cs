/*
 * Tests the call-linking tracker in two ways. The first parses captured telephony record lines and
 * feeds them to the tracker. The second builds synthetic call events with chosen call IDs,
 * devices, device states and detail priorities. Setup builds a fresh tracker, statistics manager,
 * test clock and two test devices before each test, and also sets the static site dataset and the
 * static unit-test flag on ConversationTracker. Scenario tests send every line through
 * CallScenario_Process, which uses parser flags to pick one of three tracker entry points. The
 * other tests go through CreateEventData and InjectEvent into HandleNewCallEvent. Each test then
 * reads back the active call count, details, devices or event counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using System.Data;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.CallLinkingTests
{
    /// <summary>
    /// NUnit runs Setup before every test in this fixture, so the instance fields below hold the
    /// state of a single test; only the parallel scenario touches them from more than one thread.
    /// </summary>
    [TestFixture]
    public class LinkingTests
    {
        /// <summary>
        /// Supplies the timestamp stamped onto every synthetic event. It is set once in Setup and
        /// never moved afterwards, so tests that need time to pass move the tracker's own clock
        /// through AdjustClock instead.
        /// </summary>
        TestingTimeSource time;
        /// <summary>
        /// First test device, id "1". AddEvent with a list of IDs, the receiving-device helper and
        /// the detail helpers all attach this device.
        /// </summary>
        CallEventDevice device1;
        /// <summary>
        /// Second test device, id "2". It is only used where a test needs two distinct
        /// participants, such as device-merge and completion checks.
        /// </summary>
        CallEventDevice device2;
        /// <summary>
        /// Tracker under test. It is rebuilt in Setup around the current statsMgr, so no linked
        /// calls carry over from one test to the next.
        /// </summary>
        TestConversationTracker tracker;
        /// <summary>
        /// Holds the loaded media servers. CallScenario_Process also assigns it to the tracker as
        /// its device manager before each record.
        /// </summary>
        StatisticMgr statsMgr;
        /// <summary>
        /// Builds the blank site dataset and the media node used by Setup.
        /// </summary>
        YoursiteFactory yf;
        /// <summary>
        /// Media server resolved from statsMgr in Setup. It is passed as the source of every
        /// synthetic event injected through HandleNewCallEvent.
        /// </summary>
        MediaServer mediaServer;
        /// <summary>
        /// Key of the media server that every test uses. Setup also passes it through int.Parse
        /// when adding the node, so it must stay a numeric string or Setup throws FormatException.
        /// </summary>
        string mediaID = "1000";

        /// <summary>
        /// Order matters here. The basic load must run before the Media check, and the node must be
        /// added before the second load, otherwise mediaServer cannot be resolved.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            // The clock starts at the real current time. Only the relative movements made through
            // the tracker matter to the tests.
            time = new TestingTimeSource() { Time = DateTime.Now };
            statsMgr = new StatisticMgr();
            // The tracker is created around the same statistics manager that later supplies media,
            // so both see one set of loaded servers.
            tracker = new TestConversationTracker(statsMgr);
            // Each device gets a fresh GUID as its unique id. Equality checks such as
            // Devices.Contains therefore compare against these exact instances.
            device1 = new TestingCallEventDevice() { TestingId = "1", TestingUniqueId = Guid.NewGuid() };
            device2 = new TestingCallEventDevice() { TestingId = "2", TestingUniqueId = Guid.NewGuid() };
            yf = new YoursiteFactory();

            // The first load fills Media so the check below can see whether the media key is
            // already known.
            statsMgr.LoadBasic();

            // Replaces the process-wide site dataset with a blank one. Because it is static, every
            // test starts from this blank site rather than from whatever an earlier test left
            // behind.
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            // When the key is missing, a node numbered from mediaID is added to the blank site and
            // statistics are loaded again. Without that reload the new node would not appear in
            // Media and the lookup below would not find it.
            if (!statsMgr.Media.ContainsKey(mediaID))
            {
                yf.Add3300MiTAINode(Global.YoursiteDS, int.Parse(mediaID), true);
                statsMgr.LoadBasic();
            }
            // Resolves the media server once. Synthetic events reuse this instance, while
            // CallScenario_Process looks it up again through GetMedia.
            mediaServer = statsMgr.Media[mediaID];

            // Static flag on ConversationTracker. It stays set for the rest of the test process
            // once any test has run Setup.
            ConversationTracker.IsUnitTestRunning = true;
        }

        /*******************************************************************
         * Call Scenario Tests
         ********************************************************************/

        [Test]
        public void CallScenario_SimpleCallWithPrivateDN()
        {
            // Captured record lines for one call. CallScenario_Process handles them strictly in
            // array order, so reordering them changes what the tracker sees first.
            string[] records = 
            {
                "--y175242|48|4|50|201129-|750430580|3030|357|10|1194|0|10|9203|||610000100714||153|10030||4|7|9204|100714|West IQ ANI Rt.|||0|EB522B00000002231055|||",
                "--y175242|49|1|49|100627-|750807644|3010|385|10|1194|10|9203|||610000100714||153|10030||4|7|9204|201129|*NSCINCpath|610000100714||0|7|9204|215129|*NSCINCskl|610000100714||0|610000100714|EB522B00000002231055|||",
                "--y175242|50|4|53|201129-|750430580|3030|293|6|1194|0|7|9204|215129|*NSCINCskl|||0|7|9204|100627|Sam Porter|||1194|EB522B00000002231055|||",
                "--y175250|51|1|49|100627-|750807644|3005|78|2|1194|10|9203|||610000100714||153|10030||4|7|9204|100627|Sam Porter|||0|EB522B00000002231055|||",
                "--y175623|05|1|49|100627-|750807644|3001|10|6|1194|1|EB522B00000002231055|||", 
            };

            // Each line is parsed and routed to the tracker by its parser flags; lines that match
            // none of the three kinds are skipped.
            this.CallScenario_Process(records);

            // All five lines are expected to end up in a single tracked call.
            Assert.AreEqual(1, tracker.ActiveCalls);
            // The call is looked up by the global call ID that appears in every line, and its
            // PFANI detail is expected to be an empty string rather than null.
            Assert.AreEqual("", tracker.GetCall("EB522B00000002231055").GetDetail(CallEventDetailType.PFANI));
        }

        [Test]
        public void CallScenario_SimpleOriginatedCall()
        {
            // Only two lines, both carrying the same global call ID, so this is the smallest
            // scenario that should yield exactly one call.
            string[] records = 
            {
                "--y085404|40|1|50|1141-|279064748|3008|158|7|656|146D2700000000A505F9|||",
                "--y085407|41|1|49|1141-|279064748|3001|5|6|656|0|146D2700000000A505F9|||",                
            };

            // Same routing as the other scenarios.
            this.CallScenario_Process(records);

            // Both lines are expected to fold into one call.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void CallScenario_ConsulatationCall()
        {
            // Eleven lines in which later entries list more than one global call ID side by side;
            // the tracker is expected to merge them into one conversation.
            string[] records = 
            {
                "--y123044|07|1|49|3141-|260948444|3010|385|10|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|0314||314||0|7|9204|||||0|314|F913F072A5C3020C2C1F|||7|9204|0314||314||0|",                
                "--y123049|09|1|49|3141-|260948444|3005|78|2|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|3141|Chris1 Walker1|314||0|F913F072A5C3020C2C1F|||",
                "--y123100|10|1|50|3141-|260948444|3008|150|7|3231|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",
                "--y123100|11|1|49|3142-|260954084|3010|197|10|3232|7|9204|3141|Chris1 Walker1|3142||3231|7|9204|||3142||0|7|9204|||||0|3142|F913F072A5C3020C2D79|||7|9204|||3142||0|",
                "--y123100|12|1|49|3141-|260948444|3003|32|1|3231|7|9204|3142|Chris2 Walker2|3142||3232|7|9204|||3142||0|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",                
                "--y123112|13|1|49|3142-|260954084|3005|78|2|3232|7|9204|3141|Chris1 Walker1|3142||3231|7|9204|3142|Chris2 Walker2|3142||0|F913F072A5C3020C2D79|||",                
                "--y123112|14|1|49|3141-|260948444|3005|73|2|3231|7|9204|3142|Chris2 Walker2|3142||3232|7|9204|3142|Chris2 Walker2|3142||3232|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",                
                "--y123116|15|1|49|3142-|260954084|3001|10|6|3232|0|F913F072A5C3020C2D79|||",                
                "--y123117|16|1|50|3141-|260948444|3008|161|7|3231|F913F072A5C3020C2EAF|F913F072A5C3020C2D79||",
                "--y123117|17|1|49|3141-|260948444|3011|234|2|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|||||0|F913F072A5C3020C2C1F|F913F072A5C3020C2EAF||",                
                "--y123120|18|1|49|3141-|260948444|3001|10|6|3231|1|F913F072A5C3020C2C1F|||",                
            };

            // Records are processed in order against the fresh tracker from Setup.
            this.CallScenario_Process(records);

            // Even though several global call IDs appear, only one active call is expected
            // afterwards.
            Assert.AreEqual(1, tracker.ActiveCalls);
            // Both IDs must resolve through GetCall, and the ClientInfo text of each must match.
            // Comparing the ToString output checks the content, not that the two objects are the
            // same instance.
            Assert.AreEqual(tracker.GetCall("F913F072A5C3020C2D79").ClientInfo.ToString(), tracker.GetCall("F913F072A5C3020C2C1F").ClientInfo.ToString());

        }

        [Test]
        public void CallScenario_ComplexCallCenterCall()
        {
            // Ten lines in which several global call IDs appear together on the same lines, giving
            // a multi-step chain that should collapse into one call.
            string[] records = 
            {
                "--y101355|85|1|49|1048-|279577108|3010|385|10|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|7|9204|1292|Dial 0's|606119||0|7|9204|||||0|606119|33E7300000000CE4A74F|||7|9204|1292|Dial 0's|606119||0|",
                "--y101355|88|1|49|1048-|279577108|3010|217|10|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|10|9203|||606119||121|10088||3|7|9204|||||0|606119|33E7300000000CE4A76D|33E7300000000CE4A74F||10|9203|||606119||121|10088||3|",
                "--y101356|89|1|49|1048-|279577108|3005|78|2|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|7|9204|1048|Pat Rivers|606119||0|33E7300000000CE4A76D|||",
                "--y101408|90|1|49|1048-|279577108|3005|97|2|122|10|9203|5555550122|T.HOLLAND|||123|10089|T.HOLLAND|3|10|9203|||||121|10088||0|EC070700000000016005|33E7300000000CE4A76D||",
                "--y101435|92|1|50|1048-|279577108|3008|150|7|122|EC070700000000016229|EC070700000000016005||",
                "--y101438|93|1|49|1558-|281984516|3010|197|10|124|7|9204|1048|Pat Rivers|1558||122|7|9204|||1558||0|7|9204|||||0|1558|EC070700000000016229|||7|9204|||1558||0|",
                "--y101438|94|1|49|1048-|279577108|3003|32|1|122|7|9204|1558|Dana Fields|1558||124|7|9204|||1558||0|EC070700000000016229|EC070700000000016005||",
                "--y101439|95|1|49|1558-|281984516|3010|217|10|124|10|9203|5555550122|T.HOLLAND|||123|10089|T.HOLLAND|3|7|9204|1048|Pat Rivers|||0|7|9204|||||0||EC07070000000001627E|EC070700000000016229||7|9204|1048|Pat Rivers|||0|",
                "--y101439|96|1|50|1048-|279577108|3012|238|6|122|1|EC07070000000001627E|EC070700000000016005|EC070700000000016229|",
                "--y101442|97|1|49|1558-|281984516|3004|68|6|124|7|9204|1174||||0|EC07070000000001627E|||",                
            };

            // Same per-line routing as the other scenarios.
            this.CallScenario_Process(records);

            // The whole chain is expected to end as one call.
            Assert.AreEqual(1, tracker.ActiveCalls);
            // The first and second global IDs in the chain must report identical ClientInfo text.
            Assert.AreEqual(tracker.GetCall("33E7300000000CE4A74F").ClientInfo.ToString(), tracker.GetCall("33E7300000000CE4A76D").ClientInfo.ToString());
        }

        [Test]
        public void CallScenario_ConferenceCall()
        {
            // Sixteen lines that introduce several new global call IDs, each listed next to an
            // earlier one, so the links chain back to the first ID.
            string[] records = 
            {
                "--y102408|60|1|49|3141-|228449668|3010|385|10|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|0314||314||0|7|9204|||||0|314|F913F072A5C3022438AA|||7|9204|0314||314||0|",
                "--y102410|62|1|49|3141-|228449668|3005|78|2|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|3141|Chris1 Walker1|314||0|F913F072A5C3022438AA|||",
                "--y102415|63|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243948|F913F072A5C3022438AA||",
                "--y102431|64|1|49|3141-|228449668|3006|124|4|3266|7|9204|||||0|F913F072A5C302243948|||",
                "--y102436|65|1|49|3141-|228449668|3011|234|2|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|||||0|F913F072A5C3022438AA|F913F072A5C302243948||",
                "--y102440|67|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102444|68|1|49|3141-|228449668|3003|32|1|3266|10|9203|3999||8333999||3267|11381||1|7|9204|||8333999||0|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102447|69|1|49|3141-|228449668|3005|73|2|3266|10|9203|4011||8333999||3267|11381||1|10|9203|4011||8333999||3267|11381||1|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102453|70|1|52|3141-|228449668|3002|18|2|3266|7|9204|3141|Chris1 Walker1|||0|7|9204|3141|Chris1 Walker1|||0|3|F913F072A5C302243C18|F913F072A5C3022438AA|F913F072A5C302243B36|",
                "--y102517|74|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243E10|F913F072A5C302243C18||",
                "--y102525|75|1|49|3141-|228449668|3003|32|1|3266|10|9203|4010||8334010||3268|11382||1|7|9204|||8334010||0|F913F072A5C302243E10|F913F072A5C302243C18||",
                "--y102529|76|1|49|3141-|228449668|3005|73|2|3266|10|9203|4010||8334010||3268|11382||1|10|9203|4010||8334010||3268|11382||1|F913F072A5C302243E10|F913F072A5C302243C18||",                
                "--y102544|77|1|50|3141-|228449668|3008|161|7|3266|F913F072A5C30224402D|F913F072A5C302243E10||",
                "--y102545|78|1|51|3141-|228449668|3013|241|7|3266|10|9203|||||0|11381||0|0|F913F072A5C30224402D|F913F072A5C302243C18||",
                "--y102553|79|1|49|3141-|228449668|3011|234|2|3266|10|9203|8077|Att Port NuPoin|||3265|11380|Att Port NuPoin|3|7|9204|||||0|F913F072A5C302243C18|F913F072A5C30224402D||",                
                "--y102557|80|1|49|3141-|228449668|3001|10|6|3266|1|F913F072A5C302243C18|||"
            };

            // Processed in array order.
            this.CallScenario_Process(records);

            // All sixteen lines are expected to merge into one call.
            Assert.AreEqual(1, tracker.ActiveCalls);
            // The ID introduced midway and the first ID must report identical ClientInfo text.
            Assert.AreEqual(tracker.GetCall("F913F072A5C302243C18").ClientInfo.ToString(), tracker.GetCall("F913F072A5C3022438AA").ClientInfo.ToString());
        }

        [Test]
        public void CallScenario_SeveralCalls()
        {
            // These lines are the five earlier scenarios joined in order: the originated call (2
            // lines), the private DN call (5), the consultation call (11), the call-center call
            // (10) and the conference call (16). Each scenario alone yields one call.
            string[] records = 
            {
                "--y085404|40|1|50|1141-|279064748|3008|158|7|656|146D2700000000A505F9|||",
                "--y085407|41|1|49|1141-|279064748|3001|5|6|656|0|146D2700000000A505F9|||",                
                "--y175242|48|4|50|201129-|750430580|3030|357|10|1194|0|10|9203|||610000100714||153|10030||4|7|9204|100714|West IQ ANI Rt.|||0|EB522B00000002231055|||",
                "--y175242|49|1|49|100627-|750807644|3010|385|10|1194|10|9203|||610000100714||153|10030||4|7|9204|201129|*NSCINCpath|610000100714||0|7|9204|215129|*NSCINCskl|610000100714||0|610000100714|EB522B00000002231055|||",
                "--y175242|50|4|53|201129-|750430580|3030|293|6|1194|0|7|9204|215129|*NSCINCskl|||0|7|9204|100627|Sam Porter|||1194|EB522B00000002231055|||",
                "--y175250|51|1|49|100627-|750807644|3005|78|2|1194|10|9203|||610000100714||153|10030||4|7|9204|100627|Sam Porter|||0|EB522B00000002231055|||",
                "--y175623|05|1|49|100627-|750807644|3001|10|6|1194|1|EB522B00000002231055|||",                
                "--y123044|07|1|49|3141-|260948444|3010|385|10|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|0314||314||0|7|9204|||||0|314|F913F072A5C3020C2C1F|||7|9204|0314||314||0|",                
                "--y123049|09|1|49|3141-|260948444|3005|78|2|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|3141|Chris1 Walker1|314||0|F913F072A5C3020C2C1F|||",
                "--y123100|10|1|50|3141-|260948444|3008|150|7|3231|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",
                "--y123100|11|1|49|3142-|260954084|3010|197|10|3232|7|9204|3141|Chris1 Walker1|3142||3231|7|9204|||3142||0|7|9204|||||0|3142|F913F072A5C3020C2D79|||7|9204|||3142||0|",
                "--y123100|12|1|49|3141-|260948444|3003|32|1|3231|7|9204|3142|Chris2 Walker2|3142||3232|7|9204|||3142||0|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",                
                "--y123112|13|1|49|3142-|260954084|3005|78|2|3232|7|9204|3141|Chris1 Walker1|3142||3231|7|9204|3142|Chris2 Walker2|3142||0|F913F072A5C3020C2D79|||",                
                "--y123112|14|1|49|3141-|260948444|3005|73|2|3231|7|9204|3142|Chris2 Walker2|3142||3232|7|9204|3142|Chris2 Walker2|3142||3232|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",                
                "--y123116|15|1|49|3142-|260954084|3001|10|6|3232|0|F913F072A5C3020C2D79|||",                
                "--y123117|16|1|50|3141-|260948444|3008|161|7|3231|F913F072A5C3020C2EAF|F913F072A5C3020C2D79||",
                "--y123117|17|1|49|3141-|260948444|3011|234|2|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|||||0|F913F072A5C3020C2C1F|F913F072A5C3020C2EAF||",                
                "--y123120|18|1|49|3141-|260948444|3001|10|6|3231|1|F913F072A5C3020C2C1F|||",  
                "--y101355|85|1|49|1048-|279577108|3010|385|10|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|7|9204|1292|Dial 0's|606119||0|7|9204|||||0|606119|33E7300000000CE4A74F|||7|9204|1292|Dial 0's|606119||0|",
                "--y101355|88|1|49|1048-|279577108|3010|217|10|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|10|9203|||606119||121|10088||3|7|9204|||||0|606119|33E7300000000CE4A76D|33E7300000000CE4A74F||10|9203|||606119||121|10088||3|",
                "--y101356|89|1|49|1048-|279577108|3005|78|2|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|7|9204|1048|Pat Rivers|606119||0|33E7300000000CE4A76D|||",
                "--y101408|90|1|49|1048-|279577108|3005|97|2|122|10|9203|5555550122|T.HOLLAND|||123|10089|T.HOLLAND|3|10|9203|||||121|10088||0|EC070700000000016005|33E7300000000CE4A76D||",
                "--y101435|92|1|50|1048-|279577108|3008|150|7|122|EC070700000000016229|EC070700000000016005||",
                "--y101438|93|1|49|1558-|281984516|3010|197|10|124|7|9204|1048|Pat Rivers|1558||122|7|9204|||1558||0|7|9204|||||0|1558|EC070700000000016229|||7|9204|||1558||0|",
                "--y101438|94|1|49|1048-|279577108|3003|32|1|122|7|9204|1558|Dana Fields|1558||124|7|9204|||1558||0|EC070700000000016229|EC070700000000016005||",
                "--y101439|95|1|49|1558-|281984516|3010|217|10|124|10|9203|5555550122|T.HOLLAND|||123|10089|T.HOLLAND|3|7|9204|1048|Pat Rivers|||0|7|9204|||||0||EC07070000000001627E|EC070700000000016229||7|9204|1048|Pat Rivers|||0|",
                "--y101439|96|1|50|1048-|279577108|3012|238|6|122|1|EC07070000000001627E|EC070700000000016005|EC070700000000016229|",
                "--y101442|97|1|49|1558-|281984516|3004|68|6|124|7|9204|1174||||0|EC07070000000001627E|||",
                "--y102408|60|1|49|3141-|228449668|3010|385|10|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|0314||314||0|7|9204|||||0|314|F913F072A5C3022438AA|||7|9204|0314||314||0|",
                "--y102410|62|1|49|3141-|228449668|3005|78|2|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|3141|Chris1 Walker1|314||0|F913F072A5C3022438AA|||",
                "--y102415|63|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243948|F913F072A5C3022438AA||",
                "--y102431|64|1|49|3141-|228449668|3006|124|4|3266|7|9204|||||0|F913F072A5C302243948|||",
                "--y102436|65|1|49|3141-|228449668|3011|234|2|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|||||0|F913F072A5C3022438AA|F913F072A5C302243948||",
                "--y102440|67|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102444|68|1|49|3141-|228449668|3003|32|1|3266|10|9203|3999||8333999||3267|11381||1|7|9204|||8333999||0|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102447|69|1|49|3141-|228449668|3005|73|2|3266|10|9203|4011||8333999||3267|11381||1|10|9203|4011||8333999||3267|11381||1|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102453|70|1|52|3141-|228449668|3002|18|2|3266|7|9204|3141|Chris1 Walker1|||0|7|9204|3141|Chris1 Walker1|||0|3|F913F072A5C302243C18|F913F072A5C3022438AA|F913F072A5C302243B36|",
                "--y102517|74|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243E10|F913F072A5C302243C18||",
                "--y102525|75|1|49|3141-|228449668|3003|32|1|3266|10|9203|4010||8334010||3268|11382||1|7|9204|||8334010||0|F913F072A5C302243E10|F913F072A5C302243C18||",
                "--y102529|76|1|49|3141-|228449668|3005|73|2|3266|10|9203|4010||8334010||3268|11382||1|10|9203|4010||8334010||3268|11382||1|F913F072A5C302243E10|F913F072A5C302243C18||",                
                "--y102544|77|1|50|3141-|228449668|3008|161|7|3266|F913F072A5C30224402D|F913F072A5C302243E10||",
                "--y102545|78|1|51|3141-|228449668|3013|241|7|3266|10|9203|||||0|11381||0|0|F913F072A5C30224402D|F913F072A5C302243C18||",
                "--y102553|79|1|49|3141-|228449668|3011|234|2|3266|10|9203|8077|Att Port NuPoin|||3265|11380|Att Port NuPoin|3|7|9204|||||0|F913F072A5C302243C18|F913F072A5C30224402D||",                
                "--y102557|80|1|49|3141-|228449668|3001|10|6|3266|1|F913F072A5C302243C18|||"
            };

            // All 44 lines go through one tracker, so links from one scenario must not spill into
            // another.
            this.CallScenario_Process(records);

            // Worked count: the five scenarios each end with one call, 1+1+1+1+1 = 5. Any
            // cross-linking between scenarios would lower this number.
            Assert.AreEqual(5, tracker.ActiveCalls);
        }

        [Test]
        public void CallScenario_SeveralParellelCalls()
        {
            // Splits the combined scenario across two threads that share this fixture's tracker
            // and statistics manager, so the two threads' records reach the tracker interleaved.
            var threads = new[]
            {
                new Thread(CallScenario_OneBatch),
                new Thread(CallScenario_SecondBatch)
            };

            // Both threads are started back to back, so their records can overlap in time.
            threads[0].Start();
            threads[1].Start();

            // The assertion reads the count only after both threads have finished.
            threads[0].Join();
            // Join blocks until each thread's whole batch has been processed.
            threads[1].Join();

            // The expected count matches the sequential run. The first batch holds three scenarios
            // and the second holds two, giving 3 + 2 = 5.
            Assert.AreEqual(5, tracker.ActiveCalls);
        }

        /// <summary>
        /// Thread body for the first three scenarios (originated, private DN, consultation). It has
        /// no assertions of its own; the calling test checks the shared result.
        /// </summary>
        private void CallScenario_OneBatch()
        {
            // Same lines, in the same order, as the first 18 lines of the combined scenario.
            string[] records = 
            {
                "--y085404|40|1|50|1141-|279064748|3008|158|7|656|146D2700000000A505F9|||",
                "--y085407|41|1|49|1141-|279064748|3001|5|6|656|0|146D2700000000A505F9|||",                
                "--y175242|48|4|50|201129-|750430580|3030|357|10|1194|0|10|9203|||610000100714||153|10030||4|7|9204|100714|West IQ ANI Rt.|||0|EB522B00000002231055|||",
                "--y175242|49|1|49|100627-|750807644|3010|385|10|1194|10|9203|||610000100714||153|10030||4|7|9204|201129|*NSCINCpath|610000100714||0|7|9204|215129|*NSCINCskl|610000100714||0|610000100714|EB522B00000002231055|||",
                "--y175242|50|4|53|201129-|750430580|3030|293|6|1194|0|7|9204|215129|*NSCINCskl|||0|7|9204|100627|Sam Porter|||1194|EB522B00000002231055|||",
                "--y175250|51|1|49|100627-|750807644|3005|78|2|1194|10|9203|||610000100714||153|10030||4|7|9204|100627|Sam Porter|||0|EB522B00000002231055|||",
                "--y175623|05|1|49|100627-|750807644|3001|10|6|1194|1|EB522B00000002231055|||",                
                "--y123044|07|1|49|3141-|260948444|3010|385|10|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|0314||314||0|7|9204|||||0|314|F913F072A5C3020C2C1F|||7|9204|0314||314||0|",                
                "--y123049|09|1|49|3141-|260948444|3005|78|2|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|3141|Chris1 Walker1|314||0|F913F072A5C3020C2C1F|||",
                "--y123100|10|1|50|3141-|260948444|3008|150|7|3231|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",
                "--y123100|11|1|49|3142-|260954084|3010|197|10|3232|7|9204|3141|Chris1 Walker1|3142||3231|7|9204|||3142||0|7|9204|||||0|3142|F913F072A5C3020C2D79|||7|9204|||3142||0|",
                "--y123100|12|1|49|3141-|260948444|3003|32|1|3231|7|9204|3142|Chris2 Walker2|3142||3232|7|9204|||3142||0|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",                
                "--y123112|13|1|49|3142-|260954084|3005|78|2|3232|7|9204|3141|Chris1 Walker1|3142||3231|7|9204|3142|Chris2 Walker2|3142||0|F913F072A5C3020C2D79|||",                
                "--y123112|14|1|49|3141-|260948444|3005|73|2|3231|7|9204|3142|Chris2 Walker2|3142||3232|7|9204|3142|Chris2 Walker2|3142||3232|F913F072A5C3020C2D79|F913F072A5C3020C2C1F||",                
                "--y123116|15|1|49|3142-|260954084|3001|10|6|3232|0|F913F072A5C3020C2D79|||",                
                "--y123117|16|1|50|3141-|260948444|3008|161|7|3231|F913F072A5C3020C2EAF|F913F072A5C3020C2D79||",
                "--y123117|17|1|49|3141-|260948444|3011|234|2|3231|10|9203|8077|Att Port NuPoin|314||3230|11370|Att Port NuPoin|3|7|9204|||||0|F913F072A5C3020C2C1F|F913F072A5C3020C2EAF||",                
                "--y123120|18|1|49|3141-|260948444|3001|10|6|3231|1|F913F072A5C3020C2C1F|||",                
            };

            // Runs on a worker thread. An exception here ends only that thread, and the test then
            // shows it through the count assertion.
            this.CallScenario_Process(records);
        }

        /// <summary>
        /// Thread body for the remaining two scenarios (call-center and conference).
        /// </summary>
        private void CallScenario_SecondBatch()
        {
            // Same lines, in the same order, as the last 26 lines of the combined scenario.
            string[] records = 
            {
                "--y101355|85|1|49|1048-|279577108|3010|385|10|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|7|9204|1292|Dial 0's|606119||0|7|9204|||||0|606119|33E7300000000CE4A74F|||7|9204|1292|Dial 0's|606119||0|",
                "--y101355|88|1|49|1048-|279577108|3010|217|10|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|10|9203|||606119||121|10088||3|7|9204|||||0|606119|33E7300000000CE4A76D|33E7300000000CE4A74F||10|9203|||606119||121|10088||3|",
                "--y101356|89|1|49|1048-|279577108|3005|78|2|122|10|9203|5555550122|T.HOLLAND|606119||121|10088|T.HOLLAND|3|7|9204|1048|Pat Rivers|606119||0|33E7300000000CE4A76D|||",
                "--y101408|90|1|49|1048-|279577108|3005|97|2|122|10|9203|5555550122|T.HOLLAND|||123|10089|T.HOLLAND|3|10|9203|||||121|10088||0|EC070700000000016005|33E7300000000CE4A76D||",
                "--y101435|92|1|50|1048-|279577108|3008|150|7|122|EC070700000000016229|EC070700000000016005||",
                "--y101438|93|1|49|1558-|281984516|3010|197|10|124|7|9204|1048|Pat Rivers|1558||122|7|9204|||1558||0|7|9204|||||0|1558|EC070700000000016229|||7|9204|||1558||0|",
                "--y101438|94|1|49|1048-|279577108|3003|32|1|122|7|9204|1558|Dana Fields|1558||124|7|9204|||1558||0|EC070700000000016229|EC070700000000016005||",
                "--y101439|95|1|49|1558-|281984516|3010|217|10|124|10|9203|5555550122|T.HOLLAND|||123|10089|T.HOLLAND|3|7|9204|1048|Pat Rivers|||0|7|9204|||||0||EC07070000000001627E|EC070700000000016229||7|9204|1048|Pat Rivers|||0|",
                "--y101439|96|1|50|1048-|279577108|3012|238|6|122|1|EC07070000000001627E|EC070700000000016005|EC070700000000016229|",
                "--y101442|97|1|49|1558-|281984516|3004|68|6|124|7|9204|1174||||0|EC07070000000001627E|||",
                "--y102408|60|1|49|3141-|228449668|3010|385|10|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|0314||314||0|7|9204|||||0|314|F913F072A5C3022438AA|||7|9204|0314||314||0|",
                "--y102410|62|1|49|3141-|228449668|3005|78|2|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|3141|Chris1 Walker1|314||0|F913F072A5C3022438AA|||",
                "--y102415|63|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243948|F913F072A5C3022438AA||",
                "--y102431|64|1|49|3141-|228449668|3006|124|4|3266|7|9204|||||0|F913F072A5C302243948|||",
                "--y102436|65|1|49|3141-|228449668|3011|234|2|3266|10|9203|8077|Att Port NuPoin|314||3265|11380|Att Port NuPoin|3|7|9204|||||0|F913F072A5C3022438AA|F913F072A5C302243948||",
                "--y102440|67|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102444|68|1|49|3141-|228449668|3003|32|1|3266|10|9203|3999||8333999||3267|11381||1|7|9204|||8333999||0|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102447|69|1|49|3141-|228449668|3005|73|2|3266|10|9203|4011||8333999||3267|11381||1|10|9203|4011||8333999||3267|11381||1|F913F072A5C302243B36|F913F072A5C3022438AA||",
                "--y102453|70|1|52|3141-|228449668|3002|18|2|3266|7|9204|3141|Chris1 Walker1|||0|7|9204|3141|Chris1 Walker1|||0|3|F913F072A5C302243C18|F913F072A5C3022438AA|F913F072A5C302243B36|",
                "--y102517|74|1|50|3141-|228449668|3008|150|7|3266|F913F072A5C302243E10|F913F072A5C302243C18||",
                "--y102525|75|1|49|3141-|228449668|3003|32|1|3266|10|9203|4010||8334010||3268|11382||1|7|9204|||8334010||0|F913F072A5C302243E10|F913F072A5C302243C18||",
                "--y102529|76|1|49|3141-|228449668|3005|73|2|3266|10|9203|4010||8334010||3268|11382||1|10|9203|4010||8334010||3268|11382||1|F913F072A5C302243E10|F913F072A5C302243C18||",                
                "--y102544|77|1|50|3141-|228449668|3008|161|7|3266|F913F072A5C30224402D|F913F072A5C302243E10||",
                "--y102545|78|1|51|3141-|228449668|3013|241|7|3266|10|9203|||||0|11381||0|0|F913F072A5C30224402D|F913F072A5C302243C18||",
                "--y102553|79|1|49|3141-|228449668|3011|234|2|3266|10|9203|8077|Att Port NuPoin|||3265|11380|Att Port NuPoin|3|7|9204|||||0|F913F072A5C302243C18|F913F072A5C30224402D||",                
                "--y102557|80|1|49|3141-|228449668|3001|10|6|3266|1|F913F072A5C302243C18|||"
            };

            // Shares the tracker with the other thread while it runs.
            this.CallScenario_Process(records);
        }

        [Test]
        public void CallScenario_CallDetails1()
        {
            // Mixes record lines with detail lines whose tail is an XML fragment holding one named
            // value. The digits 123789 arrive on lines tagged with the ...3AAA global ID, while
            // later lines list that ID alongside ...3B72, and ...3B72 alongside ...3B59.
            string[] records = 
            {
                "--y130050|85|1|50|1999-|216560596|3008|158|7|1223|F913F072A5C303983AAA|||",
                "--y130051|86|1|49|1999-|216560596|3003|32|1|1223|7|9204|4050||4050||1224|7|9204|||4050||0|F913F072A5C303983AAA|||",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>1999</PFANI>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>1999</ANI>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>4050</PFDNIS>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>4050</DNIS>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>Chris Extension0</PFCALLERNAME>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>Chris Extension0</CallerName>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallReceivedTime>8/9/2012 3:00:52 PM</CallReceivedTime>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><Now>8/9/2012 3:00:52 PM</Now>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><Today>8/9/2012</Today>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalContactId>F913F072A5C303983AAA</GlobalContactId>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><Language>English_UnitedStates</Language>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PortDN>4050</PortDN>",
                "--w130052G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>RINGING</LastDeviceState>",
                "--y130051|87|1|49|1999-|216560596|3005|73|2|1223|7|9204|4050||4050||1224|7|9204|4050||4050||1224|F913F072A5C303983AAA|||",
                "--w130053G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>TALKING</LastDeviceState>",
                "--w130053G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastWaveFilePlayed>C:\\Program Files (x86)\\jaltaRen Software Inc\\ZENVAFEN\\Ivr\\Media\\System\\en-US\\MGMT001 - Instructions.en-US.wav</LastWaveFilePlayed>",
                "--w130055G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastWavePlayedDuration>2.4754918</LastWavePlayedDuration>",
                "--w130057G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>123789</PFVERIFIEDCOLLECTEDDIGITS>",
                "--w130057G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastCollectedDigits>123789</LastCollectedDigits>",
                "--w130057G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><AccountNumber>123789</AccountNumber>",
                "--w130057G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastWaveFilePlayed>C:\\Program Files (x86)\\jaltaRen Software Inc\\ZENVAFEN\\Ivr\\Media\\System\\en-US\\GN005 - If correct Press 1, if not correct press star.en-US.wav</LastWaveFilePlayed>",
                "--y130059|88|1|50|1999-|216560596|3007|133|5|1223|F913F072A5C303983AAA|||",
                "--w130100G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>UNKNOWN</LastDeviceState>",
                "--y130059|95|4|50|0314-|216717364|3030|357|10|3814|0|10|9203|4050||8330314||3813|10720||1|7|9204|||||0|F913F072A5C303983B59|||",
                "--y130059|89|2|49|3141-|216457924|3027|1101|13|",
                "--y130059|96|4|52|0314-|216717364|3030|289|10|3814|8|7|9204|314||||0|F913F072A5C303983B59|||",
                "--y130100|90|1|49|3141-|216457924|3010|385|10|1229|10|9203|4050||314||1228|10723||1|7|9204|0314||314||0|7|9204|||||0|314|F913F072A5C303983B59|||7|9204|0314||314||0|",
                "--y130100|97|4|53|0314-|216717364|3030|293|6|3814|8|7|9204|314||||0|7|9204|3141||||3814|F913F072A5C303983B59|||",
                "--y130100|91|2|49|3141-|216457924|3027|1101|12|",
                "--w130101G1224  4050   F913F072A5C303983AAA                    <?xml version=\"1.0\" encoding=\"utf-16\"?><LastDeviceState>DIALING</LastDeviceState>",
                "--y130100|92|1|49|1999-|216560596|3003|56|1|1223|10|9203|0314||4050||1225|10720||1|7|9204|4050||4050||0|F913F072A5C303983B72|F913F072A5C303983AAA||",
                "--y130100|94|1|49|3141-|216457924|3010|217|10|1229|10|9203|1999|C.Extension0|314||1228|10723|C.Extension0|1|10|9203|||314||1228|10723||1|7|9204|||||0|314|F913F072A5C303983B72|F913F072A5C303983B59||10|9203|||314||1228|10723||1|",
                "--y130100|95|1|49|3141-|216457924|3010|217|10|1229|10|9203|1999|C.Extension0|314||1228|10723|C.Extension0|1|10|9203|||314||1228|10723||1|7|9204|||||0|314|F913F072A5C303983B72|F913F072A5C303983B59||10|9203|||314||1228|10723||1|",
                "--y130105|96|1|49|1999-|216560596|3001|10|6|1223|0|F913F072A5C303983B72|||",
                "--y130105|97|1|49|3141-|216457924|3001|5|6|1229|0|F913F072A5C303983B72|||"
            };

            // Detail lines take the client call-detail branch, and the other lines take whichever
            // branch their parser flags select.
            this.CallScenario_Process(records);

            // Three active calls are expected once every line has been processed.
            Assert.AreEqual(3, tracker.ActiveCalls);
            // The digits were sent under one global ID but are read through CallsByGlobalCallIDs
            // under ...3B59. The test therefore expects the detail to be reachable along the chain
            // of IDs listed together.
            Assert.AreEqual("123789", tracker.CallsByGlobalCallIDs["F913F072A5C303983B59"].GetData(CallEventDetailType.PFVERIFIEDCOLLECTEDDIGITS.ToString()));
        }

        /*******************************************************************
         * ConversationTracker Tests
         ********************************************************************/

        [Test]
        public void AddingEventToEmptyLinkerResultsInOneCall()
        {
            // With no arguments, AddEvent uses call ID "1", no device, Active state and no DNIS.
            AddEvent();
            // A single event on an empty tracker must open exactly one call.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void AddingEventWithCallIdsToEmptyLinkerResultsInOneCall()
        {
            // Both IDs belong to one event, so they form one call; CreateEventData uses only the
            // first as the event's CallID.
            AddEvent(new[] { "1", "2" });
            // One event always yields one call, however many IDs it lists.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void AddingUnrelatedEventCreatesNewCall()
        {
            // Creates a call for ID "1".
            AddEvent(new[] { "1" });
            // ID "2" shares nothing with the existing call, so a second call is opened.
            AddEvent(new[] { "2" });
            // Two unrelated IDs, two calls.
            Assert.AreEqual(2, tracker.ActiveCalls);
        }

        [Test]
        public void AddingRelatedEventLinksToExistingCall()
        {
            // Creates a call for ID "1".
            AddEvent(new[] { "1" });
            // A repeated ID joins the existing call instead of opening a new one.
            AddEvent(new[] { "1" });
            // Both events land in one call.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void AddingRecordRelatedToOneCallWhenOtherCallActive()
        {
            // First call, on ID "1".
            AddEvent(new[] { "1" });
            // Second, unrelated call, on ID "2".
            AddEvent(new[] { "2" });
            // A new event for ID "1" must go to the first call and leave the second one alone.
            AddEvent(new[] { "1" });
            // The count stays at two.
            Assert.AreEqual(2, tracker.ActiveCalls);
        }

        [Test]
        public void RecordLinkedWhenMatchingCallIdIsntFirstInList()
        {
            // First call, on ID "1".
            AddEvent(new[] { "1" });
            // The match is on the second listed ID. This is the one position CreateEventData does
            // not use as CallID, so linking must scan the whole list.
            AddEvent(new[] { "2", "1" });
            // The event joins call "1" through its second ID.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void LinkedCallIdChainCausesLinking()
        {
            // Starts the chain with ID "1".
            AddEvent(new[] { "1" });
            // Joins through "1" and brings "2" into the same call.
            AddEvent(new[] { "1", "2" });
            // Joins through "2", which is known only because of the previous event, and adds "3".
            AddEvent(new[] { "2", "3" });
            // Matches through "3" alone, so the link has to be transitive.
            AddEvent(new[] { "3" });
            
            // Four events across three IDs end as one call.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void AddingCallEventLinkingTwoCallsCausesLinking()
        {
            // First call, on ID "1".
            AddEvent(new[] { "1" });
            // Second call, on ID "2".
            AddEvent(new[] { "2" });
            // Checked before the merge, to show the calls really were separate.
            Assert.AreEqual(2, tracker.ActiveCalls);
            // One event naming both IDs bridges the two existing calls.
            AddEvent(new[] { "2", "1" });
            // The two calls merge into one.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void LinkingTwoCallsDoesntAffectUnrelatedCall()
        {
            // Three separate calls start here, on IDs "1", "2" and "3".
            AddEvent(new[] { "1" });
            AddEvent(new[] { "2" });
            AddEvent(new[] { "3" });
            // Bridges calls "1" and "3" only.
            AddEvent(new[] { "1", "3" });
            // Worked count: 3 calls, with 1 and 3 merged into one, give 2. Call "2" must be left
            // untouched.
            Assert.AreEqual(2, tracker.ActiveCalls);
        }

        [Test]
        public void AddingNullCallDataDoesntCauseException()
        {
            // An existing call is present, so the null event meets a tracker that already holds
            // state.
            AddEvent(new[] { "1" });
            // Both the media server and the event data are null. The test passes as long as no
            // exception escapes.
            tracker.HandleNewCallEvent(null, null);
        }

        [Test]
        public void PulsingDoesNotRemoveStaleCall()
        {
            // Default event for call "1".
            AddEvent();
            // Moves the tracker's clock one second past its voice stale limit.
            tracker.AdjustClock(tracker.StaleCallLimitsInSeconds.Voice + 1);
            // Pulse runs the tracker's periodic housekeeping.
            tracker.Pulse();
            // The call is still expected to be counted even after passing the stale limit.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void PulsingDoesntRemoveNonStaleCall()
        {
            // The call is attached to device1 and left in the default Active state.
            AddEvent("1", device1);
            // Stops five seconds short of the complete-call release limit.
            AdjustClock(tracker.CompleteCallReleaseLimit - 5);
            // Pulses while the call is still inside its release window.
            tracker.Pulse();
            // The call must remain.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        [Ignore("")]
        public void PulsingAfterCallFinishedRemovesCall()
        {
            AddEvent("1", device1, CallEventDeviceState.Active);
            AddEvent("1", device1, CallEventDeviceState.Inactive);
            AdjustClock(tracker.CompleteCallReleaseLimit + 1);
            tracker.Pulse();
            Assert.AreEqual(0, tracker.ActiveCalls);
        }

        [Test]
        public void CallIsNotCompleteIfDeviceRejoinsCall()
        {
            // Device joins the call.
            AddEvent("1", device1, CallEventDeviceState.Active);
            // Device leaves the call.
            AddEvent("1", device1, CallEventDeviceState.Inactive);
            // Device rejoins, so its latest state is Active again.
            AddEvent("1", device1, CallEventDeviceState.Active);
            // Advances to five seconds short of the release limit.
            AdjustClock(tracker.CompleteCallReleaseLimit - 5);
            // Pulse must judge the call by the device's latest state.
            tracker.Pulse();
            // The rejoin keeps the call open.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void CallIsNotCompleteIfDeviceStateIsUnknown()
        {
            // Only one event, with the device in the Unknown state.
            AddEvent("1", device1, CallEventDeviceState.Unknown);
            // Advances to five seconds short of the release limit.
            AdjustClock(tracker.CompleteCallReleaseLimit - 5);
            tracker.Pulse();
            // A device in an Unknown state must not count as having finished.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        [Ignore("")]
        public void CallIsNotCompleteIfOnlyRecordIndicatesCompletion()
        {
            AddEvent("1", device1, CallEventDeviceState.Inactive);
            AdjustClock(tracker.CompleteCallReleaseLimit*2);
            tracker.Pulse();
            Assert.AreEqual(0, tracker.ActiveCalls);
        }

        [Test]
        public void CallIsNotCompletedIfOneDeviceActive()
        {
            // device1 joins.
            AddEvent("1", device1, CallEventDeviceState.Active);
            // device2 joins the same call.
            AddEvent("1", device2, CallEventDeviceState.Active);
            // Only device1 leaves; device2 is still Active.
            AddEvent("1", device1, CallEventDeviceState.Inactive);
            // Advances to five seconds short of the release limit.
            AdjustClock(tracker.CompleteCallReleaseLimit - 5);
            tracker.Pulse();
            // The call stays open while any device is still Active.
            Assert.AreEqual(1, tracker.ActiveCalls);
        }

        [Test]
        public void PulsingDoesntCauseErrorWhenNoActiveCalls()
        {
            // Pulse on an empty tracker must simply return without an exception.
            tracker.Pulse();
        }

        [Test]
        public void DNISPopulatedWhenRecordContainsDNISInformation()
        {
            // A DNIS of "1" is attached at the default priority of 25.
            AddEvent("1", device1, dnis: "1");
            // AssertDNIS reads the call's PFDNIS property.
            AssertDNIS("1", "1");
        }

        [Test]
        public void DNISDataForSecondCallDoesntUpdateFirstCall()
        {
            // Call "1" gets no DNIS detail, because a null dnis adds nothing.
            AddEvent("1");
            // Only call "2" carries a DNIS.
            AddEvent("2", dnis: "2");
            // Call "2" reports its own DNIS.
            AssertDNIS("2", "2");
            // A call that never received a DNIS reports an empty string, not null and not the
            // other call's value.
            AssertDNIS("1", "");
        }

        [Test]
        public void IvrEventDoesntOverrideMitaiEvent()
        {
            // The first PBX event sets DNIS "1".
            AddEvent("1", dnis: "1");
            // A second event on the same call, with DNIS "2" and the same default priority.
            AddEvent("1", dnis: "2", isPbxEvent: false, isIvr: true);
            // The first value must survive.
            AssertDNIS("1","1");
        }

        [Test]
        public void HighPriorityEventTakesPrecedenceFromSecondCallLinked()
        {
            // Call "1" gets DNIS "1" at priority 25.
            AddDnisEvent("1", "1", 25);
            // Call "2" gets DNIS "2" at priority 50.
            AddDnisEvent("2", "2", 50);
            // Linking puts both DNIS values on one call.
            AddEvent(new[] { "1", "2" });
            // The higher priority wins (50 over 25), so both IDs report "2" even though call "1"
            // came first.
            AssertDNIS("1","2");
            AssertDNIS("2","2");
        }

        [Test]
        public void HighPriorityEventTakesPrecedenceFromFirstCallLinked()
        {
            // Call "1" gets DNIS "1" at priority 50.
            AddDnisEvent("1", "1", 50);
            // Call "2" gets DNIS "2" at priority 25.
            AddDnisEvent("2", "2", 25);
            // Links the two calls.
            AddEvent(new[] { "1", "2" });
            // The higher priority now belongs to the first call, so "1" wins on both IDs. Together
            // with the previous test, this shows the result depends on priority and not on which
            // side of the link a value came from.
            AssertDNIS("1", "1");
            AssertDNIS("2", "1");
        }

        [Test]
        public void IvrEventOnSecondCallDoesntOverrideMitaiEventWhenCallsLinked()
        {
            // Call "1" has DNIS "1".
            AddEvent("1", dnis: "1");
            // Call "2" has DNIS "2" at the same default priority of 25.
            AddEvent("2", dnis: "2", isPbxEvent: false, isIvr: true);
            // Merges the two calls.
            AddEvent(new[] { "1", "2" });
            // Both IDs are expected to report the first call's DNIS.
            AssertDNIS("1","1");
            // The merged call answers the same way through either ID.
            AssertDNIS("2","1");
        }
        
        [Test]
        public void HighPriorityDnisEventOverridesPreviousDefaultPriorityData()
        {
            // Within one call, DNIS "1" is set at priority 25.
            AddDnisEvent("1", "1", 25);
            // A later DNIS "2" at priority 50 on the same call.
            AddDnisEvent("1", "2", 50);
            // A higher priority replaces the earlier value.
            AssertDNIS("1", "2");
        }

        [Test]
        public void SecondPbxEventDoesntOverrideEarlierPbxEventDNIS()
        {
            // DNIS "1" at the default priority of 25.
            AddEvent("1", dnis: "1");
            // DNIS "2" at the same priority of 25.
            AddEvent("1", dnis: "2");
            // With equal priority the earlier value is kept, so a tie never overwrites.
            AssertDNIS("1", "1");
        }

        [Test]
        public void LinkingEventsBringsInBothDevices()
        {
            // Call "1" holds device1.
            AddEvent("1", device1);
            // Call "2" holds device2.
            AddEvent("2", device2);
            // The linking event itself carries device1, so no third device is introduced.
            AddEvent(new[] { "1", "2" });
            // Looking the call up through ID "1" must reach the merged call.
            var call = tracker.GetCallById("1");
            // The device list must hold exactly two entries, with device1 not counted twice.
            Assert.AreEqual(2, call.Devices.Count());
            // Contains compares against the exact instances built in Setup.
            Assert.IsTrue(call.Devices.Contains(device1));
            Assert.IsTrue(call.Devices.Contains(device2));
        }

        [Test]
        public void LinkingEventDoesntLinkCallBackToItself()
        {
            // These calls are here to create two calls which are able to be linked together
            AddEvent("1", device1);
            // Second call for ID "2" on device2.
            AddEvent("2", device2);
            // Linking event for the two calls.
            AddEvent(new[] { "1", "2" });

            // The merged call now holds 3 events: one per original call plus the linking event.
            Assert.AreEqual(3, tracker.GetCallById("2").EventCount);

            // The same pair of IDs is linked again, though both already belong to one call.
            AddEvent(new[] { "1", "2" });

            // The repeated link adds exactly one event (3 + 1 = 4). A call merged with itself
            // would duplicate its events instead.
            Assert.AreEqual(4, tracker.GetCallById("2").EventCount);
        }

        [Test]
        public void FirstReceivingDevicesStoredProperly()
        {
            // One event on call "1" with receiving agent "Agent1" and receiving extension
            // "Extension1".
            AddReceivingDeviceEvent("1", "Agent1", "Extension1");
            // The first receiving pair is stored as given.
            AssertReceivingDevices("1", "Agent1", "Extension1");
        }

        [Test]
        public void NewReceivingDevicesUpdateSendingAndReceivingDevices()
        {
            // First receiving pair: Agent1 and Extension1.
            AddReceivingDeviceEvent("1", "Agent1", "Extension1");
            // A different receiving pair arrives on the same call.
            AddReceivingDeviceEvent("1", "Agent2", "Extension2");

            // The newest pair becomes the receiving devices.
            AssertReceivingDevices("1", "Agent2", "Extension2");
            // The previous receiving pair moves into the sending slots.
            AssertSendingDevices("1", "Agent1", "Extension1");
        }

        [Test]
        public void DuplicateReceivingDevicesDoesntUpdateSendingAndReceivingDevicesWhenNoSendingDevices()
        {
            // First receiving pair.
            AddReceivingDeviceEvent("1", "Agent1", "Extension1");
            // The identical pair arrives again.
            AddReceivingDeviceEvent("1", "Agent1", "Extension1");

            // The receiving devices are unchanged.
            AssertReceivingDevices("1", "Agent1", "Extension1");
            // With no earlier different pair, the sending slots stay empty strings.
            AssertSendingDevices("1", "", "");
        }

        [Test]
        public void DuplicateReceivingDevicesDoesntUpdateSendingAndReceivingDevicesAfterSendingDevicesExist()
        {
            // First pair.
            AddReceivingDeviceEvent("1", "Agent1", "Extension1");
            // Second pair, so the first one moves to sending.
            AddReceivingDeviceEvent("1", "Agent2", "Extension2");
            // The second pair is repeated.
            AddReceivingDeviceEvent("1", "Agent2", "Extension2");

            // The receiving devices stay at the second pair.
            AssertReceivingDevices("1", "Agent2", "Extension2");
            // The repeat must not shift the second pair into sending and overwrite Agent1.
            AssertSendingDevices("1", "Agent1", "Extension1");
        }

        [Test]
        public void UnrecognisedDetailStoredAndAvailable()
        {
            // An Unrecognised detail is keyed by its DetailName ("Unrecognised1") and holds the
            // value "1" at priority 25.
            AddDetailEvent("1", CallEventDetailType.Unrecognised, "1", 25, "Unrecognised1");
            // The detail is read back by name, not by type.
            AssertUnrecognisedDetail("1", "1", "Unrecognised1");
        }

        [Test]
        public void DifferentUnrecogisedDetailsStoredSeparately()
        {
            // First named Unrecognised detail.
            AddDetailEvent("1", CallEventDetailType.Unrecognised, "1", 25, "Unrecognised1");
            // A second Unrecognised detail under a different name.
            AddDetailEvent("1", CallEventDetailType.Unrecognised, "2", 25, "Unrecognised2");
            // Both are kept side by side; the type alone does not collide.
            AssertUnrecognisedDetail("1", "1", "Unrecognised1");
            AssertUnrecognisedDetail("1", "2", "Unrecognised2");
        }

        [Test]
        public void HighPriorityUnrecognisedDetailOverridesLowerPrioritySameDetail()
        {
            // Value "1" under the name Unrecognised1 at priority 25.
            AddDetailEvent("1", CallEventDetailType.Unrecognised, "1", 25, "Unrecognised1");
            // Same name, value "2", at priority 50.
            AddDetailEvent("1", CallEventDetailType.Unrecognised, "2", 50, "Unrecognised1");
            // The higher priority replaces the value for that name.
            AssertUnrecognisedDetail("1", "2", "Unrecognised1");
        }

        [Test]
        public void LowerPriorityUnrecognisedDetailDoesntOverrideHigherPrioritySameDetail()
        {
            // Value "1" at priority 50.
            AddDetailEvent("1", CallEventDetailType.Unrecognised, "1", 50, "Unrecognised1");
            // Value "2" at the lower priority 25, under the same name.
            AddDetailEvent("1", CallEventDetailType.Unrecognised, "2", 25, "Unrecognised1");
            // The lower priority is ignored.
            AssertUnrecognisedDetail("1", "1", "Unrecognised1");
        }

        [Test]
        public void UnrecognisedDetailPreservedAfterLinking()
        {
            // Call "1" has no custom detail.
            AddEvent("1", device1);
            // The Unrecognised detail lives only on call "2".
            AddDetailEvent("2", CallEventDetailType.Unrecognised, "1", 25, "Unrecognised1");
            // Merges the two calls.
            AddEvent(new[] { "1", "2" });
            // The detail is read through ID "1", so it must have been carried across the merge.
            AssertUnrecognisedDetail("1", "1", "Unrecognised1");
        }

        [Test]
        public void CallEndedEventIsRaisedAfterFinishingCall()
        {
            // Local flag captured by the handler. The event has to fire synchronously within the
            // calls below, because the assertion reads the flag without waiting.
            var isCallEndedCalled = false;
            // Sets Realtime on the tracker before the handler is registered.
            tracker.Realtime = true;
            // The handler only records that it ran; the event arguments are ignored.
            tracker.OnCallEnded += (obj, args) =>
            {
                isCallEndedCalled = true;
            };
            // device1 becomes Active on call "1".
            AddEvent("1", device1);
            // The same device goes Inactive, leaving no active device on the call.
            AddEvent("1", device1, CallEventDeviceState.Inactive);

            AdjustClock(11); // Advance the time so that the call is ready to finish

            tracker.Pulse();
            try
            {
                tracker.GetCall("1");
            }
            catch (Exception)
            {                
            }

            // GetCall returns the tracked call for ID "1", which is then marked finished directly.
            var call = tracker.GetCall("1");
            // Marks the call finished by hand instead of relying on Pulse.
            call.IsFinished = true;
            // Passed by reference, so ValidateCall may replace the local variable with a different
            // call object.
            tracker.ValidateCall(ref call);
            // Processes the calls that are due to finish; true is passed as the flag argument.
            tracker.ProcessCallsToFinish(true);

            // The handler must have run at least once during this sequence.
            Assert.IsTrue(isCallEndedCalled);
        }

        /*******************************************************************
         * Helpers
         ********************************************************************/

        private void AdjustClock(int seconds)
        {
            // Delegates to the tracker's own clock. The test time source is not changed, so event
            // timestamps stay where Setup put them.
            tracker.AdjustClock(seconds);
        }

        /// <summary>
        /// Feeds raw record lines to the tracker one at a time, choosing the entry point by the
        /// parser's classification. Lines matching none of the three kinds are silently skipped,
        /// and nothing is returned; tests inspect the tracker afterwards.
        /// </summary>
        private void CallScenario_Process(string[] records)
        {
            // Looks the media up again by key. The later `as VoiceMediaServer` casts produce null
            // if it is not a voice server.
            var media = statsMgr.GetMedia(mediaID);

            // Index order equals record order, and the tracker relies on it to see earlier IDs
            // before the lines that link to them.
            for (var gCout = 0; gCout < records.Length; gCout++)
            {
                // A new parser for each line, so no parsed fields carry over from the previous
                // record.
                var parser = new SX2KACDParser();
                parser.Parse(records[gCout]);
                // Only today's date is taken from the real clock; the time of day comes from the
                // record.
                var prevTime = DateTime.Now;
                // Combines today's date with the parsed time, so a line parsed as 13:00:52 becomes
                // today at 13:00:52. Parsed hours above 23 or minutes or seconds above 59 make the
                // DateTime constructor throw ArgumentOutOfRangeException.
                var date = new DateTime(prevTime.Year, prevTime.Month, prevTime.Day, parser.Hours, parser.Minutes, parser.Seconds);
                if (Math.Abs(parser.Hours - date.Hour) >= 11)
                {
                    date = date.AddHours(12);
                }

                // Reassigned on every line so the tracker always has the device manager before any
                // record is added.
                tracker.DeviceMgr = statsMgr;
                // Built for every line, but only the detail and annotation branches read it.
                var record = new SX2KACDRecord((media as VoiceMediaServer), statsMgr, null, parser);

                // The three kinds are tested in this order and at most one branch runs, so a line
                // flagged as more than one kind takes the first branch that matches.
                if (parser.IsPFMiTAIStreamEvent)
                {
                    // This record contains Event Details from the PBX as a serialised BaseCallControlEvent
                    var callControlEvent = PipeDelimitedFormatter.Deserialize(records[gCout]) as jaltaRen.CallControl.Events.BaseCallControlEvent;

                    // Deserialisation may yield null or a different type through the `as` cast;
                    // such lines are dropped without an error.
                    if (callControlEvent != null)
                    {
                        // Stream events go straight to AddRecord with the voice media server.
                        tracker.AddRecord((media as VoiceMediaServer), callControlEvent);
                    }
                }
                else if (parser.IsClientCallDetailEvent)
                {
                    // This record contains Call Details from the Expression IVR as a Serialised .Net Dictionary Object
                    var hhmm = new DateTime(date.Year, date.Month, date.Day, parser.Hours, parser.Minutes, parser.Seconds);
                    // The detail is keyed by the media's PKey plus the extension, call ID and
                    // global call ID the parser extracted, and carries the payload from CallInfo.
                    tracker.AddClientCallDetails(hhmm, media.PKey, record.Parser.Extn, record.Parser.CallID, record.Parser.GlobalCallID, record.Parser.CallInfo);
                }
                else if (parser.IsClientCallAnnotationEvent)
                {
                    // This record contains an Annotation or Tagging option.
                    tracker.AddCallAnnotation(record);
                }
            }
        }

        /// <summary>
        /// Looks the call up by ID, fails if it is missing, and compares a named detail. The lookup
        /// is by name, which is how Unrecognised details are stored.
        /// </summary>
        private void AssertUnrecognisedDetail(string callId, string expected, string name)
        {
            // GetCallById resolves any linked ID, so a merged call can be checked through either
            // of its original IDs.
            var call = tracker.GetCallById(callId);
            Assert.IsNotNull(call);
            Assert.AreEqual(expected, call.GetDetail(name));
        }

        /// <summary>
        /// Checks both receiving detail values on one call. Missing values are expected to compare
        /// equal to empty strings, as the sending-device tests rely on.
        /// </summary>
        private void AssertReceivingDevices(string callId, string expectedAgent, string expectedExtension)
        {
            var call = tracker.GetCallById(callId);
            Assert.IsNotNull(call);
            Assert.AreEqual(expectedAgent, call.GetDetail(CallEventDetailType.ReceivingAgent));
            Assert.AreEqual(expectedExtension, call.GetDetail(CallEventDetailType.ReceivingExtension));
        }

        /// <summary>
        /// Same pattern as the receiving check, for the sending slots that hold the previous
        /// receiving pair.
        /// </summary>
        private void AssertSendingDevices(string callId, string expectedAgent, string expectedExtension)
        {
            var call = tracker.GetCallById(callId);
            Assert.IsNotNull(call);
            Assert.AreEqual(expectedAgent, call.GetDetail(CallEventDetailType.SendingAgent));
            Assert.AreEqual(expectedExtension, call.GetDetail(CallEventDetailType.SendingExtension));
        }

        /// <summary>
        /// Injects one Active event from device1 on a single call, with the receiving agent and
        /// extension attached at the default priority of 25.
        /// </summary>
        private void AddReceivingDeviceEvent(string callId, string agentDn, string extensionDn)
        {
            // Both details go onto the same event before it is injected, so the tracker sees them
            // together.
            var eventData = CreateEventData(new[] { callId }, device1, CallEventDeviceState.Active);
            AddEventDetailToEvent(eventData, CallEventDetailType.ReceivingAgent, agentDn);
            AddEventDetailToEvent(eventData, CallEventDetailType.ReceivingExtension, extensionDn);
            InjectEvent(eventData);
        }

        /// <summary>
        /// Injects one Active device1 event on a single call, with a PFDNIS detail at an explicit
        /// priority, so tests can compare values such as 25 and 50.
        /// </summary>
        private void AddDnisEvent(string callId, string dnis, int priority)
        {
            var eventData = CreateEventData(new[] { callId }, device1, CallEventDeviceState.Active);
            AddEventDetailToEvent(eventData, CallEventDetailType.PFDNIS, dnis, priority);
            InjectEvent(eventData);
        }

        /// <summary>
        /// General helper for attaching any detail type. detailName is what tells apart multiple
        /// Unrecognised details.
        /// </summary>
        private void AddDetailEvent(string callId, CallEventDetailType detailType, string value, int priority = 25, string detailName = null)
        {
            var eventData = CreateEventData(new[] { callId }, device1, CallEventDeviceState.Active);
            AddEventDetailToEvent(eventData, detailType, value, priority, detailName);
            InjectEvent(eventData);
        }

        /// <summary>
        /// Compares the PFDNIS property, which is the value the DNIS priority rules settle on.
        /// </summary>
        private void AssertDNIS(string callId, string dnis)
        {
            var call = tracker.GetCallById(callId);
            Assert.IsNotNull(call);
            Assert.AreEqual(dnis, call.PFDNIS);
        }

        /// <summary>
        /// Builds and injects a single-ID event. device defaults to null, and in that case no DN is
        /// set on the underlying phone event.
        /// </summary>
        private void AddEvent(
            string callId = "1",
            CallEventDevice device = null,
            CallEventDeviceState deviceState = CallEventDeviceState.Active,
            string dnis = null,
            bool isPbxEvent = true,
            bool isIvr = false)
        {
            // The single ID is wrapped in an array because CreateEventData expects a list.
            var eventData = CreateEventData(new[] {callId}, device, deviceState);
            // A null dnis adds no detail at all, which is how calls without a DNIS are created.
            if (dnis != null)
            {
                // Uses the default priority of 25, so two plain DNIS events on one call tie.
                AddEventDetailToEvent(eventData, CallEventDetailType.PFDNIS, dnis);
            }

            // Routes through the shared media server, like every synthetic event.
            InjectEvent(eventData);
        }

        /// <summary>
        /// Single entry point for synthetic events, so they all share the same media server
        /// argument.
        /// </summary>
        private void InjectEvent(TestCallEventData eventData)
        {
            // Passes the fixture's media server together with the event.
            tracker.HandleNewCallEvent(mediaServer, eventData);
        }

        /// <summary>
        /// Multi-ID overload, used for linking. It always attaches device1 in the Active state, so
        /// linking events can add device1 to a call.
        /// </summary>
        private void AddEvent(IEnumerable<string> callIds)
        {
            // Every listed ID travels with the event, and the tracker matches on any of them.
            var callEventData = CreateEventData(callIds, device1, CallEventDeviceState.Active);
            tracker.HandleNewCallEvent(mediaServer, callEventData);
        }

        /// <summary>
        /// Builds the event wrapper the tracker consumes. The first ID becomes the phone event's
        /// CallID, while the full list is handed to TestCallEventData for linking.
        /// </summary>
        private TestCallEventData CreateEventData(IEnumerable<string> callIds, CallEventDevice callEventDevice, CallEventDeviceState callEventDeviceState)
        {
            // A CallClearedEvent serves as the underlying phone event for every synthetic event,
            // whatever state is requested.
            var phoneEvent = new jaltaRen.CallControl.Events.CallClearedEvent();
            // ElementAt(0) throws ArgumentOutOfRangeException when callIds is empty, so at least
            // one ID is required.
            phoneEvent.CallID = new jaltaRen.CallControl.Events.CallID(callIds.ElementAt(0));
            // With no device, DN stays unset.
            if (callEventDevice != null)
            {
                phoneEvent.DN = callEventDevice.Id;
            }

            // The timestamp is the fixed test time, while Device and DeviceState drive the
            // completion checks in the Pulse tests.
            return new TestCallEventData(phoneEvent, mediaServer, statsMgr, callIds)
            {
                TestEventTime = time.Time,
                Device = callEventDevice,
                DeviceState = callEventDeviceState
            };
        }

        /// <summary>
        /// Attaches a detail only when a value is given. The priority defaults to 25, and higher
        /// numbers win in the tracker tests above.
        /// </summary>
        private static void AddEventDetailToEvent(CallEventData eventData, CallEventDetailType detailType, string detailValue, int detailPriority = 25, string detailName = null)
        {
            // A null value adds nothing, so callers can pass optional details straight through.
            if (detailValue != null)
            {
                // DetailName stays null unless given; only the Unrecognised tests set it.
                eventData.AddDetail(new CallEventDetail() { DetailType = detailType, DetailName = detailName, Priority = detailPriority, Value = detailValue });
            }
        }
    }
}

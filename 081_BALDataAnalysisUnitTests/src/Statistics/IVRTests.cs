/*
 * NUnit tests for how call tracking gathers injected records into one ConvMetadata for each global
 * call ID. PreInit turns on live realtime mode before the base setup runs. The lifecycle test
 * builds its timestamps from today's date at 13:17:43 plus offsets in seconds, then injects
 * telemetry lines, metadata lines and SMDR lines for location "1". It then checks the IVR enter
 * and exit times stored on the call for the first ID. The second test is marked Ignore, and
 * GetLinkedCall reads calls from m_stats.CallTracking by ID.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    public class IVRTests : StatisticTesterBase
    {
        /// <summary>
        /// Three call IDs connect the records. The line at 311 carries both ID3 and ID1, and the
        /// line at 313 carries both ID3 and ID2.
        /// </summary>
        private const string mMiTaiGlobalCallID1 = "F913F072A5C303147BF9";
        private const string mMiTaiGlobalCallID2 = "F913F072A5C303147C24";
        private const string mMiTaiGlobalCallID3 = "F913F072A5C30362D829";

        /// <summary>
        /// The flag is set before base.PreInit, so the base setup already sees live realtime mode
        /// when it runs.
        /// </summary>
        public override void PreInit()
        {
            // Global is set here and not reset in this class, so the value stays in place after
            // this fixture's setup.
            Global.IsRunningInLiveRealtimeMode = true;
            // Calling the base keeps the fixture setup from StatisticTesterBase that the tests
            // rely on.
            base.PreInit();
        }

        [Test]
        public void IVRLifeCycleEnterExitTest()
        {
            // Use the system clock for the base date.
            var callStart = DateTime.Now;

            // The telemetry lines format only HHmmss, so the date comes from the system clock, and
            // the time is fixed at 13:17:43.
            var refTime1 = new DateTime(callStart.Year, callStart.Month, callStart.Day, 13, 17, 43);

            // Simulate a 4 second call, 2 second ring, 2 second talk
            InjectRecord(string.Format("96A{0:HHmmss}{1}   {2}   00", refTime1, extn.ID, agent.ID));
            InjectRecord(string.Format("--y{0:HHmmss}|27|1|50|6666-|223554508|3008|158|7|434|{1}|||", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--y{0:HHmmss}|28|1|49|6666-|223554508|3003|32|1|434|7|9204|6600|DevilIVRPort|6600||435|7|9204|||6600||0|{1}|||", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            // Each of these lines carries one XML element for ID1, all stamped at +2 seconds.
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>{1}</GlobalCallId>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>6666</PFANI>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><ANI>6666</ANI>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallID>84</CallID>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>Caller5 Sample5</PFCALLERNAME>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><CallerName>Caller5 Sample5</CallerName>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>6600</PFDNIS>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><DNIS>6600</DNIS>", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("59I{0:HHmmss}6666          00", refTime1.AddSeconds(2)));
            // This line is stamped at refTime1 itself, earlier than the +2-second lines injected
            // before it.
            InjectRecord(string.Format("--y{0:HHmmss}|29|1|49|6666-|223554508|3005|73|2|434|7|9204|6600|DevilIVRPort|6600||435|7|9204|6600|DevilIVRPort|6600||435|{1}|||", refTime1, mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--y{0:HHmmss}|30|1|50|6666-|223554508|3007|133|5|434|{1}|||", refTime1.AddSeconds(2), mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>{1}</GlobalCallId>", refTime1.AddSeconds(3), mMiTaiGlobalCallID2));
            // This line brings the fixture's extension into the call under ID2, stamped at +2
            // seconds.
            InjectRecord(string.Format("--y{0:HHmmss}|32|1|49|{1}-|187760644|3010|385|10|440|10|9203|6600|DevilIVRPort|313||439|10142|DevilIVRPort|1|7|9204|0313|Sample Queue|313||0|7|9204|||||0|313|{2}|||7|9204|0313|Sample Queue|313||0|", refTime1.AddSeconds(2), extn.ID, mMiTaiGlobalCallID2));
            // Stamped at +3 seconds, this line uses the fixture's queue and agent IDs.
            InjectRecord(string.Format("61T{0:HHmmss}{1}   {2}   00", refTime1.AddSeconds(3), queue.ID, agent.ID));
            InjectRecord(string.Format("--y{0:HHmmss}|34|1|49|6666-|223554508|3003|56|1|434|10|9203|0313|Sample Queue|6600||436|10139|Sample Queue|1|7|9204|6600|DevilIVRPort|6600||0|{2}|{1}||", refTime1.AddSeconds(6), mMiTaiGlobalCallID3, mMiTaiGlobalCallID1));
            InjectRecord(string.Format("--w{0:HHmmss}G0     6600   {1}                    <?xml version=\"1.0\" encoding=\"utf-16\"?><GlobalCallId>{1}</GlobalCallId>", refTime1.AddSeconds(7), mMiTaiGlobalCallID3));
            InjectRecord(string.Format("--y{0:HHmmss}|36|1|49|{1}-|187760644|3010|217|10|440|10|9203|6666|Q.Tester|313||439|10142|Q.Tester|1|10|9203|||313||439|10142||1|7|9204|||||0|313|{2}|{3}||10|9203|||313||439|10142||1|", refTime1.AddSeconds(3), extn.ID, mMiTaiGlobalCallID3, mMiTaiGlobalCallID2));
            // Stamped at +8 seconds, this line uses the queue and agent IDs again.
            InjectRecord(string.Format("67S{0:HHmmss}{1}   {2}   00", refTime1.AddSeconds(8), queue.ID, agent.ID));
            InjectRecord(string.Format("--y{0:HHmmss}|37|1|49|{1}-|187760644|3005|78|2|440|10|9203|6666|Q.Tester|313||439|10142|Q.Tester|1|7|9204|{1}|Quill2 Tester2|313||0|{2}|||", refTime1.AddSeconds(7), extn.ID, mMiTaiGlobalCallID3));
            InjectRecord(string.Format("--y{0:HHmmss}|39|1|49|6666-|223554508|3005|73|2|434|10|9203|{1}|Q.Tester2|6600||436|10139|Q.Tester2|1|10|9203|{1}|Q.Tester2|6600||436|10139|Q.Tester2|1|{2}|||", refTime1.AddSeconds(7), extn.ID, mMiTaiGlobalCallID3));
            // This is the latest telemetry line, at +11 seconds, for the extension under ID3.
            InjectRecord(string.Format("--y{0:HHmmss}|41|1|49|{1}-|187760644|3001|10|6|440|1|{2}|||", refTime1.AddSeconds(11), extn.ID, mMiTaiGlobalCallID3));

            // Unlike the telemetry lines, the SMDR lines include month and day. All four are
            // injected for location "1", at +2, +3, +8 and +8 seconds.
            InjectSmdrRecord(string.Format(
                            " {0:MM}/{0:dd} {0:HHHH:mm:ss}  0000:00:04 6666    0001 6600                      I 6600           X X9999                137                                                                                                 ",
                            refTime1.AddSeconds(2)), "1");
            InjectSmdrRecord(string.Format(
                            " {0:MM}/{0:dd} {0:HHHH:mm:ss}  0000:00:05 6600         6600 8330313              A X9999          X 6666             123 137   1376600                                 A1370460 A                                            ",
                            refTime1.AddSeconds(3)), "1");
            InjectSmdrRecord(string.Format(
                            " {0:MM}/{0:dd} {0:HHHH:mm:ss}  0000:00:04 X9999   0005 6600 P313 313               {1}                                  137   1376600                                 A1370460 D                                            ",
                            refTime1.AddSeconds(8), extn.ID), "1");
            InjectSmdrRecord(string.Format(
                            " {0:MM}/{0:dd} {0:HHHH:mm:ss}  0000:00:04 6666         6600 8330313              A X9999                             123 137   1376600                                 A1370466 A A1370460                                   ",
                            refTime1.AddSeconds(8)), "1");

            // If no call is tracked under ID1, the returned value is null and the next line
            // throws, which fails the test.
            var c = GetLinkedCall(mMiTaiGlobalCallID1);
            Assert.AreEqual(refTime1.AddSeconds(2), c.IVREnter);
            // The expected exit is 4 seconds after the expected enter.
            Assert.AreEqual(refTime1.AddSeconds(6), c.IVRExit);
        }

        /// <summary>
        /// The Ignore attribute makes NUnit skip this test when it runs.
        /// </summary>
        [Test]
        [Ignore("")]
        public void VerifyIQWorksInAtlantic()
        {
            var ref1 = DateTime.Now;

            // CallID 38, port 748. the metadata got smashed when it comes in with an IVQUEUE EventType.
            // This is not an IVR Event, it'e ConvMetadata

            InjectRecord(string.Format("--w144611556    7001   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFANI>6001</PFANI>"));
            // These metadata lines include no call ID, only the port field and one XML element
            // each.
            InjectRecord(string.Format("--w144611556    7001   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCALLERNAME>6.Deskphone</PFCALLERNAME>"));
            InjectRecord(string.Format("--w144611556    7001   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFDNIS>6697001</PFDNIS>"));
            InjectRecord(string.Format("--w144615556    7001   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFVERIFIEDCOLLECTEDDIGITS>4444</PFVERIFIEDCOLLECTEDDIGITS>"));
            InjectRecord(string.Format("--w144615556    7001   <?xml version=\"1.0\" encoding=\"utf-16\"?><PFCOLLECTEDINFO>This is a test</PFCOLLECTEDINFO>"));

            InjectRecord(string.Format("--y144614|86|4|50|3001-|215829836|3030|357|10|418|0|7|9204|7001|IQ|3001||318|7|9204|||||0|8112428B098803696A3A|||"));
            InjectRecord(string.Format("--y144615|87|4|52|3001-|215829836|3030|289|10|418|8|7|9204|101|SalesAG|||0|8112428B098803696A3A|||"));
            InjectRecord(string.Format("--y144615|88|1|49|3001-|215829836|3010|217|10|418|10|9203|6001|6.Deskphone|6697001||556|11588|6.Deskphone|1|7|9204|7001|IQ|6697001||0|7|9204|||||0|6697001|8112428B098803696A44|8112428B098803696A3A||7|9204|7001|IQ|6697001||0|"));
            InjectRecord(string.Format("--y144615|89|4|53|3001-|215829836|3030|293|6|418|8|7|9204|101|SalesAG|||0|7|9204|1000||||418|8112428B098803696A44|||"));
            // IQueue has lots of conferences. it has to treat the conference like an inflow, not a transfer (i think)
            InjectRecord(string.Format("--y144615|12|1|49|1000-|215878932|3010|385|10|895|10|9203|6001|6.Deskphone|673101||894|10886|6.Deskphone|1|7|9204|3001|SalesVoice|673101||0|7|9204|||||0|673101|8112428B098803696A44|||7|9204|3001|SalesVoice|673101||0|"));

            // The lookup uses the ID shared by the records above, so the metadata has to be linked
            // to that call.
            var call = GetLinkedCall("8112428B098803696A3A");

            Assert.AreEqual(call.GetData("PFANI"), "6001");
            Assert.AreEqual(call.GetData("PFDNIS"), "6697001");
        }

        /// <summary>
        /// This is a direct lookup in m_stats.CallTracking by the global call ID text.
        /// </summary>
        private ConvMetadata GetLinkedCall(string globalCallID)
        {
            return m_stats.CallTracking.GetCall(globalCallID);
        }

        /// <summary>
        /// Returns the queue's CallData as it is. No tracking lookup takes place.
        /// </summary>
        public QueueConvData GetIvqData(VoiceQueue voiceQueue)
        {
            return voiceQueue.CallData;
        }
    }
}

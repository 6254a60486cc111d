/*
 * Tests how raw SMDR text lines, parsed and handed to a CallSequencer, get linked to an earlier
 * record and get classed as answered or abandoned ACD calls. Init builds a testing device manager
 * with one media server under key "1", which InjectRecord attaches to every record. The settings
 * live on a global static object, so tests that need the internal-abandon option swap in a fresh
 * settings object before building their sequencer. Each test prints its input, creates a new
 * sequencer with an empty listener, injects lines in order and checks each returned record.
 */
using System;
using System.Reflection;
using NUnit.Framework;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis
{
	/// <summary>
	/// Testing RealtimeMatcher
	/// </summary>
	[TestFixture]
	public class TestRealtimeMatcher
	{
		/// <summary>
		/// Reassigned in Init before every test and read by InjectRecord, so all records in a test
		/// share one manager and one media server.
		/// </summary>
		StatisticMgr dm;		
		MediaServer media;

		[SetUp]
		public void Init()
		{
            dm = new TestingDeviceMgr();
            // The media is registered and fetched under the same key "1", which the queue tests
            // also pass to GetCreateQueue.
            dm.AddMedia(Guid.NewGuid(), "1", "CallSequencerTest");
            media = dm.GetMedia("1");
            // Stops setup early so that InjectRecord is never handed a null media server.
            if (media == null)
                throw new Exception("Null Media");
            SetIgnoreShortInternalAbandon();
            // This writes to the static global settings, so the value stays in place across tests
            // until something replaces that object.
            Statistics.GlobalStats.StatisticGlobal.Settings.SMDRReorderBufferReleaseIntervalInSeconds = 0;
		}

        /// <summary>
        /// Need to setup as she expects if not may throw     1156 I000139
        /// </summary>
        private static void SetIgnoreShortInternalAbandon()
        {
            // Reflection reaches the property whether it is public or not; if no property has that
            // name, property is null and the SetValue call throws.
            object settings = Statistics.GlobalStats.StatisticGlobal.Settings;
            PropertyInfo property = settings.GetType().GetProperty("IgnoreShortInternalAbandoned", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            // Sets the property to false with no index arguments, binder or culture.
            property.SetValue(settings, false, BindingFlags.SetProperty, null, null, null);
        }
		#region ParsedRecord Tests

        [Test]
        public void TestGetLastRecord()
        {
            // Both lines are on trunk T8101 and start 29 seconds apart, at 07:30:31 and 07:31:00.
            string[] input =
				{
					" 12/04 07:30:31  0000:00:15 T8101   0001 T5550100123 7777 1167      S6165           X X9999                001   5550100123           7777               G0017484 A I0014255",
					" 12/04 07:31:00  0000:01:03 T8101   0014 6061159                     X9999                                 001   5550100123           7777               G0012777 A G0017484"
				};

            // The list is used only for printing; the injections read the array.
            List<string> list = new List<string>(input);

            Console.WriteLine("INPUT:");
            for (int i = 0; i < list.Count; i++)
                Console.WriteLine(list[i]);
            Console.WriteLine("END INPUT");
            CallSequencer cs = new CallSequencer(true);
            // The handler does nothing, so analysed records raise no further work in the test.
            cs.ListenOnRecordAnalyzedEvents(OnRecordAnalyzed);
            ISMDRRecord record1 = InjectRecord(cs, input[0]);
            // A newly created sequencer has seen no record yet, so the first one has nothing to
            // link back to.
            Assert.IsNull(record1.PreviousRecord);
            ISMDRRecord record2 = InjectRecord(cs, input[1]);
            Assert.IsNotNull(record2.PreviousRecord);
            // The link must point to the record object that the first injection returned.
            Assert.AreEqual(record1, record2.PreviousRecord);
        }

        [Test]
        public void TestGetLastRecordToOld()
        {
            // Same trunk as the linking test, but the first call starts at 06:30:00, 61 minutes
            // before the second, and no link is expected.
            string[] input =
				{
					" 12/04 06:30:00  0000:00:15 T8101   0001 T5550100123 7777 1167      S6165           X X9999                001   5550100123           7777               G0017484 A I0014255",
					" 12/04 07:31:00  0000:01:03 T8101   0014 6061159                     X9999                                 001   5550100123           7777               G0012777 A G0017484"
				};

            List<string> list = new List<string>(input);

            Console.WriteLine("INPUT:");
            for (int i = 0; i < list.Count; i++)
                Console.WriteLine(list[i]);
            Console.WriteLine("END INPUT");
            CallSequencer cs = new CallSequencer(true);
            cs.ListenOnRecordAnalyzedEvents(OnRecordAnalyzed);
            ISMDRRecord record1 = InjectRecord(cs, input[0]);
            Assert.IsNull(record1.PreviousRecord);
            ISMDRRecord record2 = InjectRecord(cs, input[1]);
            Assert.IsNull(record2.PreviousRecord);
        }

        [Test]
        public void TestGetLastRecordDiffTrunks()
        {
            string[] input =
				{
					" 12/04 07:30:31  0000:00:15 T8101   0001 T5550100123 7777 1167      S6165           X X9999                001   5550100123           7777               G0017484 A I0014255",
					" 12/04 07:31:00  0000:01:03 T8102   0014 6061159                     X9999                                 001   5550100123           7777               G0012777 A G0017484"
				};


            Console.WriteLine("INPUT:");
            for (int i = 0; i < input.Length; i++)
                Console.WriteLine(input[i]);
            Console.WriteLine("END INPUT");
            CallSequencer cs = new CallSequencer(true);
            cs.ListenOnRecordAnalyzedEvents(OnRecordAnalyzed);
            ISMDRRecord record1 = InjectRecord(cs, input[0]);
            Assert.IsNull(record1.PreviousRecord);
            ISMDRRecord record2 = InjectRecord(cs, input[1]);
            // The trunks differ (T8101 against T8102), so no link is expected.
            Assert.IsNull(record2.PreviousRecord);
        }


        /// <summary>
        /// Reg setting Handle Internal abandon ACD with full digits dialed as answered
        /// Tested by seting up software values 
        /// 
        /// This test verifies we don't abandon as if we don't have an internal query,
        /// This test the part of answered/IAn handling
        /// 
        /// NOTE:  After this SM sets the global settings.  
        /// THIS should allow for setting regkey as is real world
        /// </summary>

        [Test]
        public void TestHandleInternalAbandonAcdWithFullDigitsDialedAsAnsweredStartedIncomming()
        {
            // Trunk call to P280 at 10:49:22, then an internal line from 6165 carrying ****, then
            // a trunk record at 10:50:00 that looks like an incoming call.
            string[] input =
					{
						" 07/06 10:49:22  0000:00:34 T8102   0000 T5550100456 7777 1167      S6165           X P280                 001   5550100456           7777               A0017372 A A0015774", 
						" 07/06 10:50:00  0000:00:03 6165    **** P280 104 104              ISP280                                  001                                                              ", 
						" 07/06 10:50:00  0000:03:29 T8102   0004 P280 104 104                X9999                                 001   5550100456           7777               A0014417 A A0017372" // as if incoming
					};

            Console.WriteLine("INPUT:");
            for (int i = 0; i < input.Length; i++)
                Console.WriteLine(input[i]);
            Console.WriteLine("END INPUT");

            // Must run before the sequencer is built and the records go in, so that processing
            // sees the option turned on.
            SetRegKeysForTest();
                      
            CallSequencer cs = new CallSequencer(true);
            cs.ListenOnRecordAnalyzedEvents(OnRecordAnalyzed);
            ISMDRRecord record1 = InjectRecord(cs, input[0]);
            Assert.IsNull(record1.PreviousRecord);
            ISMDRRecord record2 = InjectRecord(cs, input[1]);
            Assert.IsNull(record2.PreviousRecord);
            Assert.IsFalse(record2.WasSuccessfullyAnalyzed); // delayed proccessing as it is an IAb

            // Kick it out
            ISMDRRecord record3 = InjectRecord(cs, input[2]);
            // Only the existence of a predecessor is checked, not which record it is.
            Assert.IsNotNull(record3.PreviousRecord);
        }

        private void SetRegKeysForTest()
        {
            // A new settings object with the option on replaces the global one for every later
            // test.
            Statistics.GlobalStats.TestSMSettings smSettings = new Statistics.GlobalStats.TestSMSettings();
            smSettings.SetHandleInternalAbandonAcdWithFullDigitsDialedAsAnswered(true);
            // Zero is set on this object as well as in Init.
            smSettings.SMDRReorderBufferReleaseIntervalInSeconds = 0;
            Statistics.GlobalStats.StatisticGlobal.TestReplace(smSettings);
        }     


        /// <summary>
        /// Reg setting Handle Internal abandon ACD with full digits dialed as answered
        /// Tested by seting up software values 
        /// </summary>

        [Test]
        public void TestHandleInternalAbandonAcdWithFullDigitsDialedAsAnsweredInternalStartAndAnswer()
        {

            // Queue P800 with agent group 750 is built on media "1" so that records dialling P800
            // 750 can find a queue.
            Queue queue = dm.GetCreateQueue("1", "P800");
            AgentGrp ag = new AgentGrp(Guid.NewGuid(), queue.MediaServer, "750", "750", dm);
            queue.AgentGrps.Add(ag.MakeKey(), ag);

            // These timestamps have no seconds field; InjectRecord throws if the parser rejects a
            // line, so the test also needs this form to parse.
            string[] input =
					{
                        " 08/09 16:54  0000:00:03 4104    **** P800 750 750              I P800                                  002                                                              ", 
						" 08/09 16:54  0000:00:13 4104         4104 6037501              A X9999                                 002   24104                                   A0020308 A         " // as if incoming
					};

            Console.WriteLine("INPUT:");
            foreach(string record in input)
                Console.WriteLine(record);
            Console.WriteLine("END INPUT");
           

            SetRegKeysForTest();

            CallSequencer cs = new CallSequencer(true);
            cs.ListenOnRecordAnalyzedEvents(OnRecordAnalyzed);
            ISMDRRecord record1 = InjectRecord(cs, input[0]);
            Assert.IsNull(record1.PreviousRecord);

            ISMDRRecord record2 = InjectRecord(cs, input[1]);
            // An answered ACD call is expected here, the opposite of the next test, where the
            // second record has no duration.
            Assert.IsTrue(record2.IsAnsweredACDCall);
            // The first record lasts 0000:00:03, so the second record's time to answer must be 3
            // seconds.
            Assert.AreEqual(record1.Parser.CallDurationTotalSecs, record2.Parser.TimeToAnswerSecs);
            // Both records must resolve to the same dialled queue, P800.
            Assert.AreEqual(record1.DigitsDialedQueue.ID, record2.DigitsDialedQueue.ID);
        }

        [Test]
        public void TestHandleInternalAbandonAcdWithFullDigitsDialedAsAnsweredInternalStartAndNOTAnswered()
        {

            Queue queue = dm.GetCreateQueue("1", "P800");
            AgentGrp ag = new AgentGrp(Guid.NewGuid(), queue.MediaServer, "750", "750", dm);
            queue.AgentGrps.Add(ag.MakeKey(), ag);

            string[] input =
					{
                        " 08/09 16:53:00  0000:00:03 4104    **** P800 750 750              I P800                                  002                                                              ", 
						" 08/09 16:53:00             4104         4104 6037501                X9999                                 002   24104                                   A0020303 A         " // as if incoming
					};



            Console.WriteLine("INPUT:");
            for (int i = 0; i < input.Length; i++)
                Console.WriteLine(input[i]);
            Console.WriteLine("END INPUT");

            SetRegKeysForTest();

            CallSequencer cs = new CallSequencer(true);
            cs.ListenOnRecordAnalyzedEvents(OnRecordAnalyzed);
            ISMDRRecord record1 = InjectRecord(cs, input[0]);
            Assert.IsNull(record1.PreviousRecord);

            ISMDRRecord record2 = InjectRecord(cs, input[1]);
            // With no duration on the second line the call must be classed as an abandoned ACD
            // call.
            Assert.IsTrue(record2.IsACDAbandonedCall);
            // The time to answer is expected to be -1 when the call was not answered.
            Assert.AreEqual(-1, record2.Parser.TimeToAnswerSecs);
            Assert.AreEqual(record1.DigitsDialedQueue.ID, record2.DigitsDialedQueue.ID);
        }
        #endregion

  
        /// <summary>
        /// Used as Listener, replaces standard Statemachine, without events
        /// </summary>		
        private static void OnRecordAnalyzed(object sender, StateMachineEventArgs args)
        {
        }

        /// <summary>
        /// Parses the record and passes it to the sequencer by calling ProcessNewRecord manually.
        /// </summary>
        /// <param name="cs"></param>
        /// <param name="record"></param>
        private ISMDRRecord InjectRecord(ICallSequencer cs, string record)
        {
            // Each line gets its own parser, so no parse state carries from one record to the
            // next.
            SX2KSMDRParser parser = new SX2KSMDRParser(2006);
            // Stops the test with the failing text rather than passing a half-parsed record to the
            // sequencer.
            if (!parser.Parse(record))
                throw new Exception("Parsing Error: " + record);

            // Every record is built from the media and manager made in Init, together with the
            // sequencer under test and the parser.
            ISMDRRecord smdrRecord = new SX2KSMDRRecord(media, dm, cs, parser, string.Empty);
            // Tests read PreviousRecord and the call flags right after this returns, so they rely
            // on this call having already linked and analysed the record.
            cs.ProcessNewRecord(smdrRecord);
            return smdrRecord;
        }
    }
}

/*
 * Unit tests for crediting classification (account) code records to agent, extension and queue
 * statistics, for DNIS pegging on SMDR records, and for parsing long classification codes. The
 * three classification fixtures share a base fixture that supplies the devices and the codes:
 * agent, extn, queue, classificationCode and defaultNonCompliance. Each of those tests credits
 * inbound and outbound records, then reads today's per-code interval to check counts and
 * durations. Intervals are reached through the reflection helper TypeUtil.Invoke by method name,
 * so renaming GetCreateData or GetCreateInterval breaks these tests only at run time. The SMDR
 * tests build records around Rhino Mocks stubs, and the parsing tests feed simulated lines to
 * SX2KACDParser.
 */
namespace BAL.DataAnalysis.UnitTests
{
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.Framework.Common.Reflection;
    using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
    using jaltaRen.BAL.DataAnalysis.Stream;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using System;
    using Rhino.Mocks;
    using jaltaRen.BAL.DataAnalysis.Sequencer;


    /// <summary>
    /// Credits classification records to an agent and checks both the agent's voice interval and
    /// its per-account-code breakdown.
    /// </summary>
    [TestFixture]
    public class ClassificationCodeAgentTests : ClassificationCodeRecordTestsBase
    {
        /// <summary>
        /// Today's agent interval, captured once per test; the assertions read it after crediting,
        /// so they rely on crediting updating this same interval object.
        /// </summary>
        VoiceAgentInterval vaInterval;

        public override void PostInit()
        {
            // The base setup must run first so that agent exists before its interval is looked up.
            base.PostInit();
            vaInterval = agent.AgentByPeriod.GetCreateAgentInterval(DateTime.Today);
        }

        [Test]
        public void ShouldStartEmpty()
        {
            Assert.AreEqual(0, vaInterval.ACDCountWithAccountCode, "Should start empty");
        }

        [Test]
        public void CreditAgentWithInboundClassificationRecord()
        {
            // One compliant inbound record should raise both the account-code ACD count and the
            // inbound tally, and leave the outbound tally at zero.
            agent.CreditDevice(GetDefaultInboundClassificationRecord());
            Assert.AreEqual(1, vaInterval.ACDCountWithAccountCode, "Failed to credit ACDCountWithAccountCode");
            Assert.AreEqual(1, vaInterval.InboundAccountCodesCount, "Failed to credit inbound account codes");
            Assert.AreEqual(0, vaInterval.OutboundAccountCodesCount, "Incorrectly credited outbound account code count");
        }

        [Test]
        public void CreditAgentWithOutboundClassificationRecord()
        {
            agent.CreditDevice(GetDefaultOutboundClassificationRecord());
            Assert.AreEqual(1, vaInterval.ACDCountWithAccountCode, "Failed to credit ACDCountWithAccountCode");
            Assert.AreEqual(0, vaInterval.InboundAccountCodesCount, "Incorrectly credited inbound account code count");
            Assert.AreEqual(1, vaInterval.OutboundAccountCodesCount, "Failed to credit outbound account codes");
        }

        [Test]
        public void CreditWithCompliantClassificationCode()
        {
            // Both records carry classificationCode, so its breakdown holds two ACDs and a
            // combined duration of 20.
            agent.CreditDevice(GetDefaultInboundClassificationRecord());
            agent.CreditDevice(GetDefaultOutboundClassificationRecord());

            AccountCodeByAgentInterval acInterval = GetAccountCodeByAgentInterval(classificationCode);
            Assert.IsNotNull(acInterval);
            Assert.AreEqual(2, acInterval.ACDCount, "Failed to properly credit AccountCodeByAgent count");
            Assert.AreEqual(20, acInterval.ACDDuration, "Failed to properly credit AccountCodeByAgent duration");
        }

        [Test]
        public void CreditWithNonCompliantClassificationCode()
        {
            // The same compliant records must leave the non-compliance code's breakdown at zero,
            // so a record is credited only to the code it carries.
            agent.CreditDevice(GetDefaultInboundClassificationRecord());
            agent.CreditDevice(GetDefaultOutboundClassificationRecord());

            AccountCodeByAgentInterval acInterval = GetAccountCodeByAgentInterval(defaultNonCompliance);
            Assert.IsNotNull(acInterval);
            Assert.AreEqual(0, acInterval.ACDCount, "Credited wrong account code count");
            Assert.AreEqual(0, acInterval.ACDDuration, "Credited wrong account code duration");
        }

        [Test]
        public void ClassificationCodeNonComplianceAgentUpdate()
        {
            // Non-compliant records still raise the inbound and outbound tallies but never
            // ACDCountWithAccountCode, which counts only compliant codes.
            agent.CreditDevice(GetNonComplianceInboundClassificationRecord());
            Assert.AreEqual(0, vaInterval.ACDCountWithAccountCode, "Incorrectly credited ACDCountWithAccountCode");
            Assert.AreEqual(1, vaInterval.InboundAccountCodesCount, "Failed to credit inbound account codes");
            Assert.AreEqual(0, vaInterval.OutboundAccountCodesCount, "Incorrectly credited outbound account code count");
            
            agent.CreditDevice(GetNonComplianceOutboundClassificationRecord());
            Assert.AreEqual(0, vaInterval.ACDCountWithAccountCode, "Incorrectly credited ACDCountWithAccountCode");
            Assert.AreEqual(1, vaInterval.InboundAccountCodesCount, "Incorrectly credited inbound account code count");
            Assert.AreEqual(1, vaInterval.OutboundAccountCodesCount, "Failed to credit outbound account codes");

            // Here the credit moves to the non-compliance code (2 ACDs, duration 20), and the
            // compliant code stays empty.
            AccountCodeByAgentInterval acInterval = GetAccountCodeByAgentInterval(defaultNonCompliance);
            Assert.IsNotNull(acInterval);
            Assert.AreEqual(2, acInterval.ACDCount, "Failed to properly credit AccountCodeByAgent count");
            Assert.AreEqual(20, acInterval.ACDDuration, "Failed to properly credit AccountCodeByAgent duration");

            AccountCodeByAgentInterval acInterval2 = GetAccountCodeByAgentInterval(classificationCode);
            Assert.IsNotNull(acInterval2);
            Assert.AreEqual(0, acInterval2.ACDCount, "Credited wrong account code count");
            Assert.AreEqual(0, acInterval2.ACDDuration, "Credited wrong account code duration");

        }

        /// <summary>
        /// Gets the agent's data for a code through DeviceByDeviceMgr, then that data's interval
        /// for today, both by method name via TypeUtil.Invoke. Because of the "as" casts, a wrong
        /// return type yields null, which the callers catch with Assert.IsNotNull.
        /// </summary>
        AccountCodeByAgentInterval GetAccountCodeByAgentInterval(AccCode classCode)
        {
            var accCodeByAgentData = TypeUtil.Invoke(agent.DeviceByDeviceMgr, "GetCreateData", new object[] { classCode }) as AccountCodeByAgentData;
            var interval = TypeUtil.Invoke(accCodeByAgentData, "GetCreateInterval", new object[] { DateTime.Today }) as AccountCodeByAgentInterval;
            return interval;
        }

    }

    /// <summary>
    /// Extension counterpart of the agent tests: inbound and outbound tallies live on the extension
    /// interval, and per-code totals live in the extension's device-by-device data.
    /// </summary>
    [TestFixture]
    public class ClassificationCodeExtensionTests : ClassificationCodeRecordTestsBase
    {
        [Test]
        public void ClassificationCodeUpdatesExtnData()
        {
            // Fetched before any credit, so the later assertions show the crediting updating this
            // interval.
            var extnInterval = extn.IntervalData.GetCreateExtnInterval(DateTime.Today);

            ClassificationCodeRecord inRecord = GetDefaultInboundClassificationRecord();
            extn.CreditDevice(inRecord);
            Assert.AreEqual(1, extnInterval.InboundAccountCodesCount, "Failed to credit inbound account code count");
            Assert.AreEqual(0, extnInterval.OutboundAccountCodesCount, "Incorrectly credited outbound account code count");

            extn.CreditDevice(GetDefaultOutboundClassificationRecord());
            Assert.AreEqual(1, extnInterval.InboundAccountCodesCount, "Incorrectly credited inbound account code count");
            Assert.AreEqual(1, extnInterval.OutboundAccountCodesCount, "Failed to credit outbound account codes");

            AccountCodeByExtnInterval acInterval = GetAccountCodeByExtnInterval(classificationCode);
            Assert.IsNotNull(acInterval);
            Assert.AreEqual(2, acInterval.ACDCount, "Failed to credit AccountCodeByExtn count");
            Assert.AreEqual(20, acInterval.ACDDuration, "Failed to credit AccountCodeByExtn duration");

            AccountCodeByExtnInterval acInterval2 = GetAccountCodeByExtnInterval(defaultNonCompliance);
            Assert.IsNotNull(acInterval2);
            Assert.AreEqual(0, acInterval2.ACDCount, "Credited wrong account code count");
            Assert.AreEqual(0, acInterval2.ACDDuration, "Credited wrong account code duration");
        }

        AccountCodeByExtnInterval GetAccountCodeByExtnInterval(AccCode classCode)
        {
            // Same two-step reflective lookup as the agent helper, but it starts from
            // extn.DeviceByDeviceData.
            var accCodeByExtnData = TypeUtil.Invoke(extn.DeviceByDeviceData, "GetCreateData", new object[] { classCode }) as AccountCodeByExtnData;
            var interval = TypeUtil.Invoke(accCodeByExtnData, "GetCreateInterval", new object[] { DateTime.Today }) as AccountCodeByExtnInterval;
            return interval;
        }
    }

    [TestFixture]
    public partial class ClassificationCodeQueueTests : ClassificationCodeRecordTestsBase
    {
        [Test]
        public void ClassificationCodeUpdatesQueueData()
        {
            // The queue is checked only through its per-code breakdown: two compliant records give
            // count 2 and duration 20 under classificationCode, and nothing under
            // defaultNonCompliance.
            queue.CreditDevice(GetDefaultInboundClassificationRecord());

            queue.CreditDevice(GetDefaultOutboundClassificationRecord());

            AccountCodeByQueueInterval acInterval = GetAccountCodeByQueueInterval(classificationCode);
            Assert.IsNotNull(acInterval);
            Assert.AreEqual(2, acInterval.ACDCount, "Failed to credit AccountCodeByExtn count");
            Assert.AreEqual(20, acInterval.ACDDuration, "Failed to credit AccountCodeByExtn duration");

            AccountCodeByQueueInterval acInterval2 = GetAccountCodeByQueueInterval(defaultNonCompliance);
            Assert.IsNotNull(acInterval2);
            Assert.AreEqual(0, acInterval2.ACDCount, "Credited wrong account code count");
            Assert.AreEqual(0, acInterval2.ACDDuration, "Credited wrong account code duration");
        }
    }

    /// <summary>
    /// Checks when an SMDR record should peg its DNIS digits, including across a chain of records
    /// for one call.
    /// </summary>
    [TestFixture]
    public class SMDRRecordDNISTests
    {
        [Test]
        public void IsDNISToBePegged_SingleRecordWithDNISAndPegCountSet_ReturnsTrue()
        {
            var deviceMgr = MockRepository.GenerateStub<StatisticMgr>();
            var mediaServer = MockRepository.GenerateStub<MediaServer>(Guid.NewGuid(), "1", "Media 1", deviceMgr);
            var callSequencer = MockRepository.GenerateStub<ICallSequencer>();
            var smdrParser = MockRepository.GenerateStub<ISMDRParser>();
            // A real matcher is used, not a stub, so the record's own matching runs inside
            // IsDNISToBePegged.
            var recordMatcher = new SMDRRecordMatcher();

            // A single record that does not continue an earlier call, with DNIS digits attached,
            // is expected to peg.
            var record = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, "")
            {
                IsContinuingCallRecord = false,
                RecordMatcher = recordMatcher
            };
            var dnisDigits = MockRepository.GenerateStub<DNISDigits>(Guid.NewGuid(), mediaServer, "1", "dnis", deviceMgr);
            record.DNISDigits = dnisDigits;

            Assert.IsTrue(record.IsDNISToBePegged());
        }

        [Test]
        public void IsDNISToBePegged_SingleRecordWithPegCountNotSet_ReturnsFalse()
        {
            var deviceMgr = MockRepository.GenerateStub<StatisticMgr>();
            var mediaServer = MockRepository.GenerateStub<MediaServer>(Guid.NewGuid(), "1", "Media 1", deviceMgr);

            // The record here is a stub with DNISPegCount forced to false, so the test expects no
            // peg even though DNIS digits are set.
            var record = MockRepository.GenerateStub<ISMDRRecord>();
            var dnisDigits = MockRepository.GenerateStub<DNISDigits>(Guid.NewGuid(), mediaServer, "1", "dnis", deviceMgr);
            record.DNISDigits = dnisDigits;
            // Rhino Mocks makes the stubbed property return false on every read.
            record.Stub(peg => peg.DNISPegCount).Return(false);

            Assert.IsFalse(record.IsDNISToBePegged());
        }

        [Test]
        public void IsDNISToBePegged_CheckSecondRecordWhenFirstRecordPegs_ReturnsFalse()
        {
            var deviceMgr = MockRepository.GenerateStub<StatisticMgr>();
            var mediaServer = MockRepository.GenerateStub<MediaServer>(Guid.NewGuid(), "1", "Media 1", deviceMgr);
            var callSequencer = MockRepository.GenerateStub<ICallSequencer>();
            var smdrParser = MockRepository.GenerateStub<ISMDRParser>();
            var recordMatcher = new SMDRRecordMatcher();
            var dnisDigits = MockRepository.GenerateStub<DNISDigits>(Guid.NewGuid(), mediaServer, "1", "dnis", deviceMgr);

            // The first record of the call has the same DNIS digits and no predecessor, so it is
            // the one that pegs.
            var firstRecord = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, "")
            {
                DNISDigits = dnisDigits,
                IsContinuingCallRecord = false,
                RecordMatcher = recordMatcher
            };
            // A continuing record linked to that first record must not peg the same DNIS again, so
            // the digits are counted once per call chain.
            var record = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, "")
            {
                DNISDigits = dnisDigits,
                PreviousRecord = firstRecord,
                IsContinuingCallRecord = true,
                RecordMatcher = recordMatcher
            };

            Assert.IsFalse(record.IsDNISToBePegged());
        }
    }

    /// <summary>
    /// Voice media server for tests that loads regional phone settings on construction and lets
    /// tests set cluster fields directly.
    /// </summary>
    class FakeMediaServer : VoiceMediaServer
    {
        public FakeMediaServer(Guid pKey, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey, iD, name, deviceMgr)
        {
            // Settings must be loaded before LocalNumberMinLength is set; after loading, the value
            // is fixed at 7 for tests.
            LoadPhoneRegionalSettings();
            PhoneRegionalSettings.LocalNumberMinLength = 7;
        }

        /// <summary>
        /// Writes the protected cluster ID digits field directly, bypassing whatever path normally
        /// fills it.
        /// </summary>
        public void SetClusterIDDigits(string newDigits)
        {
            m_ClusterIDDigits = newDigits;
        }

        public void SetClusterID(string clusterID)
        {
            m_ClusterID = clusterID;
        }
    }

    /// <summary>
    /// Feeds simulated MiTAI extension add-classification-code lines to SX2KACDParser and checks
    /// how it reads the code.
    /// </summary>
    [TestFixture]
    public class ClassificationCodeParsingTests
    {
        /// <summary>
        /// Simulation stream built with ID "1" and a null second argument; each test uses it only
        /// to format input lines.
        /// </summary>
        protected SX2KACDSimulationStream sim = new SX2KACDSimulationStream("1", null);
        /// <summary>
        /// 40 characters long, used to show that codes of this length are kept whole by the parser
        /// and by AccCode.MakeKey.
        /// </summary>
        private string longClassificationCode = "1234567890123456789012345678901234567890";

        [Test]
        public void SimpleClassificationCodeParsed()
        {
            SX2KACDParser Parser = new SX2KACDParser();
            // The last argument, "3", is the classification code, and the parser exposes it as
            // AccountCode.
            Parser.Parse(sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, "1", "2", "3"));
            Assert.AreEqual("3", Parser.AccountCode);
        }

        [Test]
        public void MissingClassificationCodeCausesParserError()
        {
            SX2KACDParser Parser = new SX2KACDParser();
            // An empty code is rejected with BadLength in LastError, not parsed as an empty
            // AccountCode.
            Parser.Parse(sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, "1", "2", ""));
            Assert.AreEqual(ACDParserReturnCodes.BadLength, Parser.LastError);
        }

        [Test]
        public void LongClassificationCodeParsed()
        {
            SX2KACDParser Parser = new SX2KACDParser();
            // All 40 characters must come back unchanged in AccountCode.
            Parser.Parse(sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, "1", "2", longClassificationCode));
            Assert.AreEqual(longClassificationCode, Parser.AccountCode);
        }

        [Test]
        public void LongClassificationCodeParsedWithDate()
        {
            SX2KACDParser Parser = new SX2KACDParser();
            // Appends a "|" separator and a timestamp in ddMMyyyy HH:mm:ss.fff form; the code must
            // still parse whole with that trailing field.
            string line = string.Format("{0}|{1}", sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, "1", "2", longClassificationCode), DateTime.Now.ToString(@"ddMMyyyy HH:mm:ss.fff"));
            Parser.Parse(line);
            Assert.AreEqual(longClassificationCode, Parser.AccountCode);
        }

        [Test]
        public void MakeKeyWorksWithLongClassificationCode()
        {
            // The key must be at least as long as the code, so a long code is not shortened when
            // the key is built.
            AccCode acc = new AccCode(Guid.NewGuid(), longClassificationCode, "AccCode1", null, Guid.Empty);
            Assert.IsTrue(acc.MakeKey().Length >= longClassificationCode.Length);
        }

    }
}

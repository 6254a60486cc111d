/*
 * Unit tests for the SX2K SMDR record's ANI lookup, transfer crediting, informational-record
 * marking and outbound answer crediting, with Rhino Mocks stubs standing in for the parser,
 * statistics manager, media server and call sequencer. Each test builds a record over these stubs,
 * sets parser answers or record properties, then runs one record method and checks the result.
 * Private members such as GetANI and SetIsInformationalRecord are called by name through TypeUtil,
 * and non-public property setters are reached by reflection. The private helpers at the end stub
 * parser flags on a record's Parser, so that parser must already be a stub.
 */
using BAL.DataAnalysis.UnitTests.TestingMocks;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Reflection;
using Rhino.Mocks;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    /// <summary>
    /// NUnit reuses one fixture instance across tests, so the fields are rebuilt in Setup before
    /// each test rather than set once.
    /// </summary>
    [TestFixture]
    public class SMDRRecordTestsWithMocks
    {
        /// <summary>
        /// Record under test in the GetANI tests; each test assigns it after its stubs are in
        /// place.
        /// </summary>
        private ISMDRRecord record;

        private MediaServer mediaServer;
        /// <summary>
        /// Statistics manager stub shared by the media servers, devices and records that a test
        /// creates.
        /// </summary>
        private StatisticMgr deviceMgr;

        private ICallSequencer callSequencer;
        /// <summary>
        /// Parser stub handed to most records; tests stub its properties to steer the record's
        /// branches.
        /// </summary>
        private ISMDRParser smdrParser;

        /// <summary>
        /// Runs before every test, so stubs and their recorded return values never leak from one
        /// test into the next.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            mediaServer = MockRepository.GenerateStub<MediaServer>(Guid.NewGuid(), "1", "Media 1", deviceMgr);
            deviceMgr = MockRepository.GenerateStub<StatisticMgr>();
            callSequencer = MockRepository.GenerateStub<ICallSequencer>();
            smdrParser = MockRepository.GenerateStub<ISMDRParser>();
        }

        [Test]
        public void GetANIReturnsCorrectANIDeviceWhenDeviceIsANI()
        {
            // Only the ANI validity flag is stubbed here, so the other parser properties keep
            // their default values.
            smdrParser.Stub(parse => parse.IsANIValid).Return(true);

            ANIDigits ania = new ANIDigits(Guid.NewGuid(), "242", "Bermuda", deviceMgr);
            // Any argument gets the Bermuda ANI device back, so the assertion does not depend on
            // which digits the record passes in.
            deviceMgr.Stub(bermuda => bermuda.GetANI(Arg<string>.Is.Anything)).Return(ania);
            Dictionary<string, MediaServer> dict = new Dictionary<string, MediaServer>();
            // An empty server map means no media server can claim the digits as an agent or
            // extension.
            deviceMgr.MediaBySysId = dict;
            record = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, "");

            // GetANI is not public, so it is invoked by name; it stores its result in the record's
            // ANIDigits.
            TypeUtil.Invoke(record, "GetANI");

            Assert.AreEqual(ania, record.ANIDigits);
        }

        [Test]
        public void GetANIReturnsNullDeviceWhenDeviceIsAgent()
        {
            // Stubs GetANI to return a device only for "2425", the same digits that are then
            // registered on the server as an agent.
            SetupGetANITests();

            VoiceMediaServer server = new VoiceMediaServer(Guid.NewGuid(), "079", "Media", deviceMgr);
            Agent agent = deviceMgr.GetCreateAgent(mediaServer.ID, "2425");
            server.Agents.Add("2425", agent);
            // The server is keyed "079", matching the stubbed CallIDNode, so the record can find
            // it and see that "2425" is an agent.
            Dictionary<string, MediaServer> dict = new Dictionary<string, MediaServer> { { "079", server } };
            deviceMgr.MediaBySysId = dict;

            record = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, "");

            TypeUtil.Invoke(record, "GetANI");

            // Although an ANI device exists for these digits, the match with a known agent must
            // leave ANIDigits null.
            Assert.AreEqual(null, record.ANIDigits);
        }

        /// <summary>
        /// Shared setup for the agent and extension cases: an inbound call whose calling party is a
        /// trunk, with ANI digits and a call-ID node that point at server "079".
        /// </summary>
        private void SetupGetANITests()
        {
            ANIDigits ania = new ANIDigits(Guid.NewGuid(), "242", "Bermuda", deviceMgr);
            deviceMgr.Stub(bermuda => bermuda.GetANI("2425")).Return(ania);

            // Assigned rather than stubbed; a Rhino Mocks stub keeps a set property value like a
            // plain field.
            smdrParser.ANIDigits = "792425";
            smdrParser.Stub(parser => parser.IsInboundCall).Return(true);
            smdrParser.Stub(parser => parser.IsCallingPartyTrunk).Return(true);
            smdrParser.Stub(parser => parser.CallingParty).Return("X9999");
            smdrParser.Stub(parser => parser.DigitsDialedParsed).Return(new string[3] { "P421", "501", "501" });
            smdrParser.Stub(parser => parser.CallIDNode).Return("079");
        }

        [Test]
        public void GetANIReturnsNullDeviceWhenDeviceIsExtension()
        {
            SetupGetANITests();

            // Same as the agent case, but "2425" is registered as an extension, which must also
            // suppress the ANI device.
            VoiceMediaServer server = new VoiceMediaServer(Guid.NewGuid(), "079", "Media", deviceMgr);
            Extn extn = deviceMgr.GetCreateExtn(mediaServer.ID, "2425");
            server.Extns.Add("2425", extn);
            Dictionary<string, MediaServer> dict = new Dictionary<string, MediaServer> { { "079", server } };
            deviceMgr.MediaBySysId = dict;
            record = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, "");

            TypeUtil.Invoke(record, "GetANI");

            Assert.AreEqual(null, record.ANIDigits);
        }

        [Test]
        public void CreditTransferredOut_CalledPartyAndDialledDigitsAreSame_NoPeg()
        {
            // This local server only owns the agent; the records are built on the fixture's stub
            // server.
            MediaServer mediaServer = new MediaServer(Guid.NewGuid(), "1", "media", deviceMgr);
            VoiceAgent agent = new VoiceAgent(Guid.NewGuid(), mediaServer, "1", "agent", deviceMgr);
            TestingSX2KSMDRRecord record = new TestingSX2KSMDRRecord(this.mediaServer, deviceMgr, callSequencer, smdrParser, "");
            // A previous record marks this one as a later record in the sequence, which is what
            // turns the expected result to false.
            record.PreviousRecord = new TestingSX2KSMDRRecord(this.mediaServer, deviceMgr, callSequencer, smdrParser, "");
            record.SetIsTransferredCall(true);
            record.SetCalledAgentAndParty(agent);
            agent.Type = jaltaRen.BAL.DeviceTypes.Agent;
            agent.ID = "2188";
            // The dialed digits equal the agent's ID "2188", so the called party and the dialed
            // digits are the same device.
            record.SetOutboundPulsedDigitsDialed("2188");
            Assert.IsFalse(record.CreditTransferredOut(agent));
        }

        [Test]
        public void CreditTransferredOut_SingleRecordCalledPartyAndDialledDigitsAreSame()
        {
            MediaServer mediaServer = new MediaServer(Guid.NewGuid(), "1", "media", deviceMgr);
            VoiceAgent agent = new VoiceAgent(Guid.NewGuid(), mediaServer, "1", "agent", deviceMgr);
            TestingSX2KSMDRRecord record = new TestingSX2KSMDRRecord(this.mediaServer, deviceMgr, callSequencer, smdrParser, "");
            record.SetIsTransferredCall(true);
            record.SetCalledAgentAndParty(agent);
            agent.Type = jaltaRen.BAL.DeviceTypes.Agent;
            agent.ID = "2188";
            record.SetOutboundPulsedDigitsDialed("2188");
            // With no previous record, the same called party and digits give true, in contrast to
            // the test above.
            Assert.IsTrue(record.CreditTransferredOut(agent));
        }

        [Test]
        public void TransferedInternalCallIsNotInformationalIfThirdPartyIsLastRecordsCallingParty()
        {
            //A transfer internal call is informational and should only be pegged once, all subsequent records should be unpegged.  However, if
            //certain conditions are met, this record will not be marked as informational and will be pegged twice.
            //Conditions
            //1) If this record is a transfered internal call
            //2) The previous record in the call sequence is inbound
            //3) Have ThirdParty set up as a trunk
            //4) the calling and called parties of this record are the same parties as the calling and called parties of the last record 
            //   in the call sequence
            //5) Condition 4 is a special version of condition 4 for internal tranfer calls where the calling party of the last record is a trunk.  The ThirdParty
            //   of internal transfer calling trunks is not available, and the agent that transfers the outbound call internally into this call
            //   is essentially the calling party of the internal call.  Therefore the agent is set as the calling party of this record.  The calling party of
            //   the last record is the agent that started the inbound call, and so the calling party of the transfered, dentical internal call are not the same party.
            //   To make sure this record does not get pegged twice, the custom rule (Condition 5) was "hard coded" in the class.  Yeeehaw.
            //6) If the CallCompletionFlag is ' ' but ThirdParty is specified, make sure that the integer digits of the ThirdParty
            //   match the configured extension digits in the system.  This confirms that the ThirdParty is a trunk.
            SX2KSMDRRecord record = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, @" 05/29 07:43A 0000:00:41 X2105   0004 P228 103 103                3011   T 2188  ");

            // The previous record in the sequence is a stub with its own parser stub, so the
            // helpers below can stub its flags on lastRecord.Parser.
            ISMDRParser lastRecordParser = MockRepository.GenerateStub<ISMDRParser>();
            ISMDRRecord lastRecord = MockRepository.GenerateStub<ISMDRRecord>();
            lastRecord.Parser = lastRecordParser;
            lastRecord.Stub(lastrecord => lastrecord.IsContinuingCall).Return(true);

            // The previous record is an inbound transfer, and this record is an internal transfer:
            // CallCompletionFlag 'I' with TransConfFlag 'T'.
            SetInboundCall(lastRecord);
            SetIsTransferedCallToTrue(lastRecord);
            SetIsInternalCall(record);
            SetIsTransferedCallToTrue(record);

            // The stub trunk's ID "X2105" equals the ThirdParty digits stubbed on both parsers and
            // the third-party field of the raw record line.
            Device thirdParty = MockRepository.GenerateStub<Device>(DeviceTypes.Trunk, default(Guid), mediaServer, "thirdParty", "thirdParty", deviceMgr);
            thirdParty.ID = "X2105";

            // ThirdParty may have a non-public setter, so it is set by reflection with NonPublic
            // included in the binding flags.
            record.GetType().GetProperty("ThirdParty", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(record, thirdParty);

            // The record's own parser reports the third party as a trunk; smdrParser is the parser
            // passed to this record.
            smdrParser.Stub(parser => parser.IsThirdPartyTrunk).Return(true);

            mediaServer.ID = "1";



            IRecordMatcher recordMatcher = MockRepository.GenerateStub<IRecordMatcher>();


            // Whatever record and key are asked for, the matcher answers with lastRecord, so the
            // record always finds this previous record.
            recordMatcher.Stub(matcher => matcher.PreviousRecord(Arg<ISMDRRecord>.Is.Anything, Arg<string>.Is.Anything)).Return(lastRecord);
            record.GetType().GetProperty("RecordMatcher", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(record, recordMatcher);



            // First pass: the previous record's calling party is not yet stubbed, so the parties
            // differ and the record stays informational.
            TypeUtil.Invoke(record, "SetIsInformationalRecord");
            Assert.IsTrue(record.IsInformationalRecord);

            // Once the previous record's calling party is the same trunk as this record's third
            // party, the special internal-transfer rule applies, so a second evaluation must clear
            // the informational flag.
            lastRecord.Stub(lastrecord => lastrecord.CallingParty).Return(thirdParty);
            TypeUtil.Invoke(record, "SetIsInformationalRecord");
            Assert.IsFalse(record.IsInformationalRecord);
        }

        private void SetInboundCall(ISMDRRecord smdrRecord)
        {
            smdrRecord.Parser.Stub(parser => parser.IsInboundCall).Return(true);
        }

        [Test]
        public void CreditAnswerOutbound_AgentMakesOutboundCall_AgentShouldBePegged()
        {
            bool retryCall = false;
            int retryCallCreditType = 0;

            // GenerateMock on a class creates a subclass, so only virtual members such as
            // CallingAgent and CallingParty can be stubbed on it.
            MediaServer server = MockRepository.GenerateMock<MediaServer>(Guid.NewGuid(), "1", "Media", deviceMgr);

            SX2KSMDRRecord mockTestClass = MockRepository.GenerateMock<SX2KSMDRRecord>(server, deviceMgr, callSequencer, smdrParser, "");

            var agent = SetupCreditAnswerOutboundSuccess(mockTestClass, server, deviceMgr);

            // The calling agent answered an outbound call, so CreditAnswerOutbound must return
            // true for that agent.
            Assert.IsTrue(mockTestClass.CreditAnswerOutbound(agent, server, ref retryCall, ref retryCallCreditType), "Agent should be credited with outbound call");
        }

        [Test]
        public void CreditAnswerOutbound_AgentTransfersOut_AgentShouldNotBePeggedInSubsequentRecords()
        {
            var server = MockRepository.GenerateMock<MediaServer>(Guid.NewGuid(), "1", "Media", deviceMgr);
            var parser = MockRepository.GenerateStub<ISMDRParser>();
            // Only the first record's parser reports a trunk third party; the second and third
            // records use the fixture parser.
            parser.Stub(p => p.IsThirdPartyTrunk).Return(true);
            var firstRecord = MockRepository.GenerateMock<SX2KSMDRRecord>(server, deviceMgr, callSequencer, parser, "");
            var secondRecord = MockRepository.GenerateMock<SX2KSMDRRecord>(server, deviceMgr, callSequencer, smdrParser, "");
            var thirdRecord = MockRepository.GenerateMock<SX2KSMDRRecord>(server, deviceMgr, callSequencer, smdrParser, "");

            var agent = SetupCreditAnswerOutboundSuccess(thirdRecord, server, deviceMgr);
            firstRecord.Stub(rec => rec.CalledParty).Return(agent);
            firstRecord.Stub(a => a.IsTransferedCall).Return(true);
            // Chains the records third to second to first, so the check can walk back through
            // PreviousRecord to the transfer.
            thirdRecord.Stub(a => a.PreviousRecord).Return(secondRecord);
            secondRecord.Stub(a => a.PreviousRecord).Return(firstRecord);

            // The agent was the called party on the first, transferred record, so the later
            // outbound record must not credit the calling agent again.
            Assert.That(thirdRecord.ShouldPegCallingDeviceOnTransferredOutboundCall(), Is.False, "Agent should not be credited with outbound call because he dropped out on the previous record");
        }

        [Test]
        public void CreditAnswerOutbound_InboundRecordMediaServerCreditsUnansweredOutbound_TrunkShouldNotGetCredited()
        {
            smdrParser.Stub(p => p.IsInboundCall).Return(true);
            smdrParser.Stub(p => p.IsAnsweredCall).Return(true);
            Trunk calledTrunk = MockRepository.GenerateStub<Trunk>(default(Guid), mediaServer, "trunk1", "trunk1", deviceMgr);
            calledTrunk.Type = DeviceTypes.RTTrunk;

            IMedia media = MockRepository.GenerateStub<IMedia>();
            // The media is set to credit non-answered outbound calls, yet an inbound answered
            // record must still refuse to credit the trunk.
            media.CreditNonAnsweredOutboundCalls = true;
            SX2KSMDRRecord record = new SX2KSMDRRecord(mediaServer, deviceMgr, callSequencer, smdrParser, "");
            // CalledTrunk is set by reflection, as its setter may not be public.
            record.GetType().GetProperty("CalledTrunk", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(record, calledTrunk);

            bool retryCall = false;
            int retryCallCreditType = 0;

            Assert.That(record.CreditAnswerOutbound(calledTrunk, media, ref retryCall, ref retryCallCreditType), Is.False);
            // The retry outputs must come back unchanged as false and 0, so a failed credit
            // requests no retry.
            Assert.That(retryCall, Is.False);
            Assert.That(retryCallCreditType, Is.EqualTo(0));

        }

        /// <summary>
        /// Makes a record look like an answered outbound call placed by a new agent stub, which is
        /// both its calling agent and its calling party.
        /// </summary>
        private static Agent SetupCreditAnswerOutboundSuccess(SX2KSMDRRecord mockTestClass, MediaServer media, StatisticMgr mgr)
        {
            var agent = MockRepository.GenerateStub<Agent>(default(Guid), media, "1", "1", mgr);
            agent.Type = DeviceTypes.Agent;
            mockTestClass.Stub(a => a.CallingAgent).Return(agent);
            mockTestClass.Stub(a => a.CallingParty).Return(agent);
            mockTestClass.Stub(a => a.IsAnsweredOutboundCall).Return(true);
            return agent;
        }

        /// <summary>
        /// The only way a transfer is set up here is as a supervised transfer, so this just
        /// forwards.
        /// </summary>
        private void SetIsTransferedCallToTrue(ISMDRRecord smdrRecord)
        {
            SetIsSupervisedTransferedCallToTrue(smdrRecord);
        }

        private void SetIsSupervisedTransferedCallToTrue(ISMDRRecord smdrRecord)
        {
            // TransConfFlag 'T' marks the record as a transfer.
            smdrRecord.Parser.Stub(parser => parser.TransConfFlag).Return('T');
            SetIsTransferedCallInvolvedPartiesRuleValidToTrue(smdrRecord);
        }

        private void SetIsTransferedCallInvolvedPartiesRuleValidToTrue(ISMDRRecord smdrRecord)
        {
            // Third party "X2105", calling "3011" and called "2188" match the fields of the raw
            // record line in the informational test, so both records name the same parties.
            smdrRecord.Parser.Stub(parser => parser.IsThirdPartyValid).Return(true);
            smdrRecord.Parser.Stub(parser => parser.ThirdParty).Return("X2105");
            smdrRecord.Parser.Stub(parser => parser.CallingParty).Return("3011");
            smdrRecord.Parser.Stub(parser => parser.CalledParty).Return("2188");
        }

        private void SetIsInternalCall(ISMDRRecord smdrRecord)
        {
            // CallCompletionFlag 'I' marks the record as an internal call.
            smdrRecord.Parser.Stub(parser => parser.CallCompletionFlag).Return('I');
        }
    }
}

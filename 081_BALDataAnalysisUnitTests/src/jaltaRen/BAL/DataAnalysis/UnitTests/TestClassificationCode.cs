/*
 * Unit tests for classification-code messages: each builds a MiTAI "extension add classification
 * code" message with the simulator from the base fixture and parses it with the secondary parser.
 * The first two tests check parsing through the secondary stream. The others wrap the parser in an
 * SX2KACDRecord and check what ProcessRecord resolves. The parser must have parsed the message
 * before the record is built, because the record reads its fields from that parser.
 */
using System;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public class TestClassificationCode : StatisticTesterBase
	{
		[Test]
		public void ParseClassificationCodeMessage()
		{
			string miTaiMessage = sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, extn.ID, agent.ID, classificationCode.ID);
			m_media.SecondaryParser.Parse(miTaiMessage);
			// The same text is also injected into the secondary stream, and the parser returned by
			// InjectRecord is the one whose flags are asserted. The stream is cast through object
			// to ManualStream.
			IParser parser = ((ManualStream)(object)m_media.SecondaryStream).InjectRecord(miTaiMessage, -1);

			Assert.IsTrue(parser.IsParsed, "Failed to parse message at all");
			Assert.IsTrue(parser.IsParsedSuccessfully, "Failed to parse message properly");
		}

		[Test]
		public void ParseClassificationCodeMessageWithEmptyAgent()
		{
			// A null agent ID builds a message with no agent, which is still expected to parse
			// successfully.
			string miTaiMessage = sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, extn.ID, null, classificationCode.ID);
			m_media.SecondaryParser.Parse(miTaiMessage);
			IParser parser = ((ManualStream)(object)m_media.SecondaryStream).InjectRecord(miTaiMessage, -1);

			Assert.IsTrue(parser.IsParsed, "Failed to parse message at all");
			Assert.IsTrue(parser.IsParsedSuccessfully, "Failed to parse message properly");
		}

		[Test]
		public void ClassCodeHasValidAgentAndExtn()
		{
			string miTaiMessage = sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, extn.ID, agent.ID, classificationCode.ID);
			m_media.SecondaryParser.Parse(miTaiMessage);

			// The record takes the secondary parser that already holds the message parsed just
			// above, along with the media server "1" and the shared statistics objects.
			IACDRecord record = new SX2KACDRecord((m_stats.GetMedia("1") as MediaServer), m_stats, m_cs,  m_media.SecondaryParser as IACDParser);

			Assert.IsTrue(record.ProcessRecord(), "Failed to successfully process record");

			Assert.IsNotNull(record.Agent, "Agent should not be null");
			Assert.IsNotNull(record.Extn, "Extn should not be null");
		}

		[Test]
		public void ClassCodeHasValidExtnAndNoAgent()
		{
			string miTaiMessage = sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, extn.ID, null, classificationCode.ID);
			m_media.SecondaryParser.Parse(miTaiMessage);

			IACDRecord record = new SX2KACDRecord((m_stats.GetMedia("1") as MediaServer), m_stats, m_cs,  m_media.SecondaryParser as IACDParser);

			Assert.IsTrue(record.ProcessRecord(), "Failed to successfully process record");

			// With no agent in the message, the record still resolves the extension but leaves
			// Agent null.
			Assert.IsNull(record.Agent, "Agent should be null");
			Assert.IsNotNull(record.Extn, "Extn should not be null");
		}

		[Test]
		public void ClassCodeRecordHasValidAccountCode()
		{
			string miTaiMessage = sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, extn.ID, null, classificationCode.ID);
			// A clone is parsed, so this test does not change the shared secondary parser's state.
			IACDParser clonedParser = m_media.SecondaryParser.Clone() as IACDParser;
			clonedParser.Parse(miTaiMessage);

			IACDRecord record = new SX2KACDRecord((m_stats.GetMedia("1") as MediaServer), m_stats, m_cs, clonedParser);

			Assert.IsTrue(record.ProcessRecord(), "Failed to successfully process record");


			Assert.IsTrue(clonedParser.IsAccountCodeValid, "Account code is not valid");
			Assert.AreEqual(classificationCode.ID, clonedParser.AccountCode, "Extracted account code is wrong");

			Assert.IsNotNull(record.AccountCode, "Record failed to obtain account code");
			Assert.AreEqual(classificationCode.ID, record.AccountCode.ID, "Record obtained account code with wrong ID");

			// AreSame requires the record to reuse the fixture's existing classification code
			// object, not create an equal copy.
			Assert.AreSame(classificationCode, record.AccountCode, "Extracted account code should be same object, not duplicate");
		}

		[Test]
		public void ClassCodeRecordIsDralelioRawReportingEvent()
		{
			// Uses literal extension and code IDs. The test has no asserts, so it passes unless
			// ProcessRecord or reading MiTaiCallControlEvent throws.
			string miTaiMessage = sim.CreateMiTAIExtnAddClassificationCode(DateTime.Now, "2303", null, "14");
			IACDParser clonedParser = m_media.SecondaryParser.Clone() as IACDParser;
			clonedParser.Parse(miTaiMessage);

			IACDRecord record = new SX2KACDRecord((m_stats.GetMedia("1") as MediaServer), m_stats, m_cs, clonedParser);

			record.ProcessRecord();
			jaltaRen.CallControl.Events.BaseCallControlEvent ccEvent = record.MiTaiCallControlEvent;
		}

	}
}

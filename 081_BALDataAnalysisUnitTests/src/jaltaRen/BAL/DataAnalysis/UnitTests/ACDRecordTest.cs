/*
 * Checks that an SX2KACDRecord built from an SX200ACDParser refresh line reports the date and time
 * carried in that line as ACDTime. Init runs before each test and supplies a fresh
 * TestingDeviceMgr, a CallSequencer and media "1", which the record constructor takes.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	/// <summary>
	/// Unit tests for SX2KACDRecord
	/// </summary>
	[TestFixture]
	public class ACDRecordTest
	{
		private StatisticMgr dm;
		private MediaServer media;
		private CallSequencer m_cs;

		[Test]
		public void TestRefreshIsValidDateTime()
		{
			SX200ACDParser parser = new SX200ACDParser();
			
			DateTime expected = new DateTime(2008, 8, 10, 1, 2, 3);
			// The parsed line must produce 10 August 2008, 01:02:03.
			parser.Parse("--R0102032008081000");
			SX2KACDRecord record = new SX2KACDRecord(media, dm,m_cs, parser);
			// ACDTime is read only after ProcessRecord has run; its return value is not checked.
			record.ProcessRecord();
			Assert.AreEqual(expected, record.ACDTime, "Incorrect time");
		}

		[SetUp]
		public void Init()
		{
			Guid id = Guid.NewGuid();
			dm = new TestingDeviceMgr();
			m_cs = new CallSequencer();
			// Confirms the new manager is empty before media "1" is added.
			Assert.AreEqual(0,dm.Media.Count);
		
			media = dm.AddMedia(id, "1", "Media1");
		}
	}
}

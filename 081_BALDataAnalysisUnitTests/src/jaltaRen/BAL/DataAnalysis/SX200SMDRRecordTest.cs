/*
 * Unit tests for SX200 SMDR parsing and record processing. The noon tests parse the same record
 * text at 00:01 and 12:01, either with a parser created directly or with the PrimaryParser of a
 * MediaObjectLinker built on a factory site holding one SX200 node, and then check
 * RecordTime.Hour. The ANI tests parse and process a previous record and then a second record. The
 * second record's IRecordMatcher is a dynamic mock that hands back the previous record, and each
 * test checks which ANI digits the second record ends up with. createDm builds the shared device
 * manager with media "1" and the ANI, trunk and queue entries those records refer to.
 */
using System;
using NUnit.Framework;
using NUnit.Mocks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis
{
	/// <summary>
	/// UnitTest for testing the SX200 SMDR Output
	/// </summary>
	[TestFixture]
	public class SX200SMDRRecordTest
	{
		[Test]
		public void TestNoonTimePegging()
		{
			// The record text carries only month and day ("03/25"), so the year is given to the
			// constructor.
			SX200SMDRParser noonParser = new SX200SMDRParser(DateTime.Now.Year);
			// With the 24-hour flag set, "00:01" must give hour 0 here and "12:01" must give hour
			// 12 below.
			noonParser.Is24HourClockFormat = true;
			Assert.IsTrue(noonParser.Parse(" 03/25 00:01  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"),"Previous Record Parse");
			Assert.IsTrue(noonParser.RecordTime.Hour == 0, String.Format("Hour set to {0} instead of 0", noonParser.RecordTime.Hour));

			SX200SMDRParser postNoonParser = new SX200SMDRParser(DateTime.Now.Year);
			postNoonParser.Is24HourClockFormat = true;
			Assert.IsTrue(postNoonParser.Parse(" 03/25 12:01  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"),"Previous Record Parse");
			Assert.IsTrue(postNoonParser.RecordTime.Hour == 12, String.Format("Hour set to {0} instead of 12", postNoonParser.RecordTime.Hour));
		}

		[Test]
		public void TestNoonPeggingWith24HourFormat()
		{
			YoursiteFactory factory = new YoursiteFactory();
			jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite site = factory.CreateBlankOnlySite();
			// The third argument is true in the 24-hour and default tests and false only in the
			// 12-hour test.
			Guid id = factory.AddSX200Node(site, 0, true);
			// Null is passed for the statistics manager and the sequencer; the site ties the
			// linker to the node added above.
			MediaObjectLinker linker = new MediaObjectLinker(id, "1", NodeTypes.SX200ACD, null, null, site);
			Assert.IsTrue(linker.PrimaryParser.Parse (" 03/25 00:01  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"), "Failed to parse midnight record");
			
			Assert.IsTrue((linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour == 0, String.Format("Hour set to {0} instead of 0", (linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour));

			// A new linker, and with it a new PrimaryParser, is built before the second record is
			// parsed.
			linker = new MediaObjectLinker(id, "1", NodeTypes.SX200ACD, null, null, site);
			Assert.IsTrue(linker.PrimaryParser.Parse (" 03/25 12:01  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"), "Failed to parse noon record");
			Assert.IsTrue((linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour == 12, String.Format("Hour set to {0} instead of 12", (linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour));			

		}


		[Test]
		public void TestNoonPeggingWith12HourFormat()
		{
			YoursiteFactory factory = new YoursiteFactory();
			jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite site = factory.CreateBlankOnlySite();
			Guid id = factory.AddSX200Node(site, 0, false);
			MediaObjectLinker linker = new MediaObjectLinker(id, "1", NodeTypes.SX200ACD, null, null, site);
			Assert.IsTrue(linker.PrimaryParser.Parse (" 03/25 12:01  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"), "Failed to parse noon record");

			// Under the 12-hour setting a "12:01" time with no suffix must come out as hour 0, not
			// 12.
			Assert.IsTrue((linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour == 0, String.Format("Hour set to {0} instead of 0", (linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour));

			linker = new MediaObjectLinker(id, "1", NodeTypes.SX200ACD, null, null, site);
			// The "P" after the time marks the afternoon, and this record must parse to hour 12.
			Assert.IsTrue(linker.PrimaryParser.Parse (" 03/25 12:01P 00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"), "Failed to parse noon record");
			Assert.IsTrue((linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour == 12, String.Format("Hour set to {0} instead of 12", (linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour));			
		}


		[Test]
		public void TestNoonPeggingWithDefaultFormat()
		{
			YoursiteFactory factory = new YoursiteFactory();
			jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite site = factory.CreateBlankOnlySite();
			Guid id = factory.AddSX200Node(site, 0, true);
			// No site is passed here, unlike the linker for the noon record. The null arguments
			// are cast so the call binds to the constructor overload taking a StatisticMgr and an
			// ICallSequencer.
			MediaObjectLinker linker = new MediaObjectLinker(id, "1", NodeTypes.SX200ACD, (StatisticMgr)null, (ICallSequencer)null);
			Assert.IsTrue(linker.PrimaryParser.Parse (" 03/25 00:01  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"), "Failed to parse midnight record");

			Assert.IsTrue((linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour == 0, String.Format("Hour set to {0} instead of 0", (linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour));

			linker = new MediaObjectLinker(id, "1", NodeTypes.SX200ACD, null, null, site);
			Assert.IsTrue(linker.PrimaryParser.Parse (" 03/25 12:01  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"), "Failed to parse noon record");
			Assert.IsTrue((linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour == 12, String.Format("Hour set to {0} instead of 12", (linker.PrimaryParser as SX200SMDRParser).RecordTime.Hour));			
		}

		[Test]
		public void TestDontGetANIFromPreviousRecord()
		{
			StatisticMgr dm = createDm();
			// The sequencer mock has no expectations set and is handed only to the second record;
			// the previous record gets null.
			DynamicMock csMock = new DynamicMock( typeof(ICallSequencer) );

			SX200SMDRParser previousParser = new SX200SMDRParser(2006);
			Assert.IsTrue(previousParser.Parse(" 03/25 09:38  00:03:19 X101  003 *6135550101*709             843 X 110               097 6135550123   709        DOE JONATHAN"),"Previous Record Parse");
			// The previous record is processed on its own, with no matcher set, so its parsed
			// fields are ready before the second record looks it up.
			SX200SMDRRecord previousRecord = new SX200SMDRRecord(dm.GetMedia("1"), dm, null, previousParser);
			Assert.IsTrue(previousRecord.ProcessRecord(),"Process Previous Record");

			SX200SMDRParser parser = new SX200SMDRParser(2006);
			Assert.IsTrue(parser.Parse(" 03/25 09:43  00:04:30 X101  014 P0400 01 01                 555                     097              702        NOM CONFID"),"Parse");
			SX200SMDRRecord record = new SX200SMDRRecord(dm.GetMedia("1"), dm, (ICallSequencer)csMock.MockInstance, parser);
			
			// Set a Mock Record matcher to avoid getting into the caching/matching code.
			DynamicMock matcherMock = new DynamicMock( typeof(IRecordMatcher));
			// The mock expects one PreviousRecord call with the current record and the key
			// "001101", and returns the previous record for it.
			matcherMock.ExpectAndReturn("PreviousRecord", previousRecord, record, "001101");
			record.RecordMatcher = (IRecordMatcher)matcherMock.MockInstance;
			Assert.IsTrue(record.ProcessRecord(),"Process Record");
			// The previous record has ANI digits, but none may be copied onto this record; the
			// test expects an empty string.
			Assert.AreEqual("",record.Parser.ANIDigits);
			// Verify fails the test if PreviousRecord was not called as expected.
			matcherMock.Verify();
		}

		[Test]
		public void TestDontGetANIFromPreviousRecord2()
		{
			StatisticMgr dm = createDm();
			DynamicMock csMock = new DynamicMock( typeof(ICallSequencer) );

			SX200SMDRParser previousParser = new SX200SMDRParser(2006);
			Assert.IsTrue(previousParser.Parse(" 03/25 09:35  00:00:59 X101  004 *6135550199*711             100 X 322               097 6135550199   711        EXAMPLE STORE"),"Previous Record Parse");
			SX200SMDRRecord previousRecord = new SX200SMDRRecord(dm.GetMedia("1"), dm, null, previousParser);
			Assert.IsTrue(previousRecord.ProcessRecord(),"Process Previous Record");

			SX200SMDRParser parser = new SX200SMDRParser(2006);
			// This record stops after the "250" field and has no trunk, ANI or name fields.
			Assert.IsTrue(parser.Parse(" 03/25 09:37  00:00:22 X101 *003 **711                       250"),"Parse");
			SX200SMDRRecord record = new SX200SMDRRecord(dm.GetMedia("1"), dm, (ICallSequencer)csMock.MockInstance, parser);

			// Set a Mock Record matcher to avoid getting into the caching/matching code.
			DynamicMock matcherMock = new DynamicMock( typeof(IRecordMatcher));
			matcherMock.ExpectAndReturn("PreviousRecord", previousRecord, record, "001101");
			record.RecordMatcher = (IRecordMatcher)matcherMock.MockInstance;
			Assert.IsTrue(record.ProcessRecord(),"Process Record");
			Assert.AreEqual("",record.Parser.ANIDigits);
			matcherMock.Verify();
		}

		[Test]
		public void TestGetANIFromPreviousRecord()
		{
			StatisticMgr dm = createDm();
			DynamicMock csMock = new DynamicMock( typeof(ICallSequencer) );

			SX200SMDRParser previousParser = new SX200SMDRParser(2006);
			Assert.IsTrue(previousParser.Parse(" 03/25 10:11  00:01:56 X101  002 *6135550123*711             100 X 400               097 6135550123   711        SAMPLES J & B"),"Previous Record Parse");
			SX200SMDRRecord previousRecord = new SX200SMDRRecord(dm.GetMedia("1"), dm, null, previousParser);
			Assert.IsTrue(previousRecord.ProcessRecord(),"Process Previous Record");

			SX200SMDRParser parser = new SX200SMDRParser(2006);
			// The current record has no ANI field of its own. It reaches queue P0400, which
			// createDm registers, and it must take 6135550123 from the previous record; that
			// number is also the ANI registered in createDm.
			Assert.IsTrue(parser.Parse(" 03/25 10:14  00:03:39 X101  008 P0400 01 01                 606                     097"),"Parse");
			SX200SMDRRecord record = new SX200SMDRRecord(dm.GetMedia("1"), dm, (ICallSequencer)csMock.MockInstance, parser);
			
			// Set a Mock Record matcher to avoid getting into the caching/matching code.
			DynamicMock matcherMock = new DynamicMock( typeof(IRecordMatcher));
			matcherMock.ExpectAndReturn("PreviousRecord", previousRecord, record, "001101");
			record.RecordMatcher = (IRecordMatcher)matcherMock.MockInstance;
			Assert.IsTrue(record.ProcessRecord(),"Process Record");
			Assert.AreEqual("6135550123",record.Parser.ANIDigits);
			matcherMock.Verify();
		}

		/// <summary>
		/// Builds a TestingDeviceMgr and returns it as a StatisticMgr. It registers media key "1",
		/// which the tests fetch with GetMedia("1"), plus the ANI, trunk and queue entries that the
		/// sample records name.
		/// </summary>
		private static StatisticMgr createDm()
		{
			TestingDeviceMgr dm = new TestingDeviceMgr();
			// Confirms the manager starts with no media before anything is added.
			Assert.AreEqual(0,dm.Media.Count);
		
			Guid mediaId = Guid.NewGuid();
			string mediaKey = "1";
			string mediaChannel = "Testing";
			dm.AddMedia(mediaId, mediaKey, mediaChannel);

			dm.AddANI(Guid.NewGuid(), "6135550123", "6135550123");
			// Each registration is read back right away, so a failed add shows up here and not
			// later inside record processing.
			Assert.IsNotNull(dm.GetANI("6135550123"),"Get added ani");
			dm.AddTrunk(Guid.NewGuid(), "1", "101", "101");
			Assert.IsNotNull(dm.GetTrunk("1","101"),"get added trunk");
			// Queue code P0400 is the value that appears in the queue field of the current records
			// in the first and third ANI tests.
			dm.AddQueue(Guid.NewGuid(), "1", "400", "P0400", "400");
			return dm;
		}
	}

	/// <summary>
	/// A hand-written IRecordMatcher whose PreviousRecord always returns the record given to the
	/// constructor. AddRecord and CleanUpToTime do nothing, while MatchRecords and Type throw, so
	/// it only suits code paths that never call those two.
	/// </summary>
	internal class RecordMatcherMock : IRecordMatcher
	{
		private ISMDRRecord m_recordToReturn;

		public RecordMatcherMock(ISMDRRecord recordToReturn)
		{
			m_recordToReturn = recordToReturn;
		}

		#region IRecordMatcher Members

		public bool MatchRecords(ISMDRRecord previous, ISMDRRecord current)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void CleanUpToTime(DateTime cutoffTime)
		{
		}

		public void AddRecord(ISMDRRecord record)
		{
		}

		/// <summary>
		/// hashKey is ignored; every call returns the same stored record.
		/// </summary>
		public ISMDRRecord PreviousRecord(ISMDRRecord record, string hashKey)
		{
			return m_recordToReturn;
		}

		public RecordMatcherType Type
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion
	}
}

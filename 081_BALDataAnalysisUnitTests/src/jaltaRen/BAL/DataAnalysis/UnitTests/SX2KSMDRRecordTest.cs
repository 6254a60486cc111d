/*
 * Tests SX2K SMDR records against the statistics objects supplied by StatisticTesterBase (sim,
 * m_stats, m_media, extn, extn2, extn3, agent and queue). The first test logs an agent in and out
 * through ACD records, then parses and processes an SMDR record by hand to check extension
 * matching near the logout. The second test injects a series of SMDR records for media "1". After
 * each one it checks the SMDR time reported for media "0" and "1", which the asserts expect to
 * equal the record's start plus its duration.
 */
using System;
using NUnit.Framework;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public class SX2KSMDRRecordTest : StatisticTesterBase
	{
		/// <summary>
		/// Login is at 08:00:00 and logout at 08:02:30. The SMDR record starts at 08:02:10 and
		/// lasts 10 seconds, ending at 08:02:20, which is before the logout and in the same minute.
		/// The record must still resolve a called extension.
		/// </summary>
		[Test]
		public void ExtnStillAvailableForSMDRSameMinuteAsLogout()
		{
			DateTime time = DateTime.Now;
			time = time.Date;
			DateTime logintime = time.AddHours(8);

			InjectRecord("1", sim.CreateRefreshRecord(logintime.AddSeconds(-60)));
			InjectRecord("1", sim.CreateACDLogin(logintime, extn.ID, agent.ID, 0));
			InjectRecord("1", sim.CreateACDLogout(logintime.AddSeconds(150), extn.ID, agent.ID, 0));

			string smdrRecord = String.Format(
				@" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:10 X9999   0000 {1} 823 823                {2}                                3 002   61273                                   A0060761 D                 ",
				logintime.AddSeconds(130), queue.ID, agent.ID);

			// Parses into a clone rather than the linker's own primary parser. The record is then
			// built from that clone, so parsing must succeed first.
			SX2KSMDRParser parser = (SX2KSMDRParser)((ICloneable)m_media.PrimaryParser).Clone();
			parser.Parse(smdrRecord);
			Assert.AreEqual(SMDRParserErrors.NoError, parser.LastError, "Failed to parse record");
			SMDRRecord record = new SX2KSMDRRecord(m_stats.GetMedia(m_media.MediaID), m_stats, m_cs, parser, "");
			// The matcher is assigned before ProcessRecord, which must return true.
			record.RecordMatcher = new SMDRRecordMatcher();
			Assert.IsTrue(record.ProcessRecord(), "Failed to process record");
			Assert.IsNotNull(record.CalledExtn, "Failed to obtain CallingExtn for record");
		}

		/// <summary>
		/// Each expected time is the record's start plus its duration. For example, 1956 plus 56
		/// seconds gives 2012, and 2058 plus 33 gives 2091. The two records at 2091 and 2092,
		/// lasting 18 and 17 seconds, both end at 2109.
		/// </summary>
		[Test]
		public void NotOverPegCallingPartyForInternalTransferredCall()
		{
			DateTime time = DateTime.Now;
			time = time.Date;
			DateTime time2 = time.AddHours(10);
            string mediaid = "1";

            string smdrRecord = string.Format(
                @" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:56 {1}    0002 {2} 303 303              I {3}                                  001                                                                      ",
                time2.AddSeconds(1956), extn.ID, queue.ID, extn2.ID);
            base.InjectSmdrRecord(smdrRecord, mediaid);

            Assert.AreEqual(time2.AddSeconds(2012), m_stats.GetSMDRTimeByMedia("0"));
            Assert.AreEqual(time2.AddSeconds(2012), m_stats.GetSMDRTimeByMedia("1"));

            smdrRecord = string.Format(
                @" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:33 {1}    0003 {2}                      I {2}           C {3}                 001                                                                      ",
                time2.AddSeconds(2058), extn2.ID, extn3.ID, extn.ID);
            base.InjectSmdrRecord(smdrRecord, mediaid);

            Assert.AreEqual(time2.AddSeconds(2091), m_stats.GetSMDRTimeByMedia("0"));
            Assert.AreEqual(time2.AddSeconds(2091), m_stats.GetSMDRTimeByMedia("1"));
                        
            smdrRecord = string.Format(
                @" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:18 {1}    0000                           I {2}           T {3}                 001                                                                      ",
                time2.AddSeconds(2091), extn2.ID, extn3.ID, extn.ID);
            base.InjectSmdrRecord(smdrRecord, mediaid);

            smdrRecord = string.Format(
                @" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:17 {1}    0000                           I {2}           T {3}                 001                                                                      ",
                time2.AddSeconds(2092), extn2.ID, extn.ID, extn3.ID);
            base.InjectSmdrRecord(smdrRecord, mediaid);

            Assert.AreEqual(time2.AddSeconds(2109), m_stats.GetSMDRTimeByMedia("0"));
            Assert.AreEqual(time2.AddSeconds(2109), m_stats.GetSMDRTimeByMedia("1"));

            smdrRecord = string.Format(
                @" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:23 {1}    0000                           I {2}                                  001                                                                      ",
                time2.AddSeconds(2109), extn3.ID, extn.ID);
            base.InjectSmdrRecord(smdrRecord, mediaid);

            // 2109 plus 23 seconds gives 2132.
            Assert.AreEqual(time2.AddSeconds(2132), m_stats.GetSMDRTimeByMedia("0"));
            Assert.AreEqual(time2.AddSeconds(2132), m_stats.GetSMDRTimeByMedia("1"));

            smdrRecord = string.Format(
                @" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:23 {1}    0004 {2}                      I {2}                                  001                                                                      ",
                time2.AddSeconds(2180), extn2.ID, extn.ID);
            base.InjectSmdrRecord(smdrRecord, mediaid);

            // 2180 plus 23 seconds gives 2203.
            Assert.AreEqual(time2.AddSeconds(2203), m_stats.GetSMDRTimeByMedia("0"));
            Assert.AreEqual(time2.AddSeconds(2203), m_stats.GetSMDRTimeByMedia("1"));

            // This record starts earlier (2120) than the previous one ended. Its end, 2127, is
            // expected to replace 2203, so the reported time follows the last record rather than
            // the latest time seen.
            smdrRecord = string.Format(
                @" {0:MM}/{0:dd} {0:HH:mm:ss}  0000:00:07 {1}    0004 {2}                      I {2}                                  001                                                                      ",
                time2.AddSeconds(2120), extn2.ID, extn3.ID);
            base.InjectSmdrRecord(smdrRecord, mediaid);

            Assert.AreEqual(time2.AddSeconds(2127), m_stats.GetSMDRTimeByMedia("0"));
            Assert.AreEqual(time2.AddSeconds(2127), m_stats.GetSMDRTimeByMedia("1"));
		}
	}
}

/*
 * Tests how calls are handled when the attendant-console flag and an auto-attendant extension
 * appear on the same inbound call-detail record. Init builds a configuration dataset with
 * extension 1000, auto attendant 5000, attendant console 5111 and trunk 1. It links the statistics
 * manager, call accounting and call sequencer, then loads a license and adds two account codes.
 * InjectInboundRecord fills the simulation stream's record, parses it and passes it to the shared
 * sequencer, so Init must run before any injection.
 */
namespace BAL.DataAnalysis.UnitTests.Statistics
{
    using System;
    using NUnit.Framework;
    using NUnit.Mocks;
    using Rhino.Mocks;
    using jaltaRen.UnitTests.Common;
    using jaltaRen.BAL;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
    using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
    using jaltaRen.BAL.DataAnalysis.CallAccounting;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Stream;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Sequencer;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting;

    #region <--- 200ACandAAHandling --->

    /// <summary>
    /// 200.AC.AA.Handling
    /// to observe behavior when('200','A','C') and AA('200','A') are tagged simultaneously
    /// </summary>
    [TestFixture]
    public class Test200ACandAAHandling
    {
        /// <summary>
        /// Created fresh in Init for each test, and used by InjectInboundRecord for media lookup
        /// and record processing.
        /// </summary>
        private StatisticMgr m_stats;
        private CallSequencer m_cs;

        private Extn extn;
        private Extn ac;
        private Extn aa;
        private ExtnIntervalDataMgr intervalData;

        private SX200SMDRSimulationStream_Ext sim;

        /// <summary>
        /// Builds one record from the arguments, resetting the simulated record first so fields
        /// from an earlier injection don't carry over.
        /// </summary>
        private void InjectInboundRecord(string mediaID, DateTime time, TimeSpan duration, int tta, string extension, string trunk, string dd, string accountCode, string thirdparty, bool acFlag, string ani, string dnis)
        {
            sim.ResetSMDRRecord();
            sim.SetAccountCode(accountCode);
            sim.SetCallingParty(trunk);
            sim.SetCalledParty(extension);
            sim.SetDigitsDialed(dd);
            sim.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
            sim.SetTimeToAnswer(tta);
            sim.SetRecordDate(time);
            sim.SetRecordTime(time);

            sim.SetThirdParty(thirdparty);
            // The transfer/conference mark is set only when a third party is given; null or empty
            // leaves it unset.
            if (!String.IsNullOrEmpty(thirdparty))
            {
                sim.SetTransConf('X');
            }

            // acFlag adds the '*' attendant mark, the console flag this fixture exercises.
            if (acFlag) sim.SetAttendant('*');

            //for INCOMING/OUTGOING ACD calls
            sim.SetANI(ani);
            sim.SetDNIS(dnis);

            // This parser takes the injected time's year, whereas the stream's parser in Init uses
            // the current year.
            SX200SMDRParser parser = new SX200SMDRParser(time.Year);
            SX200SMDRRecord rec = new SX200SMDRRecord(m_stats.GetMedia(mediaID), m_stats, m_cs, parser);
            // rec already holds this parser, so the parse must succeed before the sequencer reads
            // the record.
            Assert.IsTrue(parser.Parse(sim.GetRecordString()));
            // TrimEnd with an empty array trims trailing whitespace before logging.
            Console.WriteLine(parser.Record.TrimEnd(new char[0]));
            m_cs.ProcessNewRecord(rec);
        }

        [SetUp]
        public void Init()
        {
            YoursiteFactory factory = new YoursiteFactory();
            Global.YoursiteDS = factory.CreateOneQueueOneAgentGroupOneAgent();
            Global.YoursiteDS.tblEnterpriseConfig_Node[0].FKNodeType = NodeTypes.SX200.GetHashCode();
            factory.AddExtn(Global.YoursiteDS, "1000", false);
            factory.AddExtn(Global.YoursiteDS, Global.YoursiteDS.tblEnterpriseConfig_Node[0].Pkey, "5000", ExtensionTypes.AutoAttendant);
            factory.AddExtn(Global.YoursiteDS, Global.YoursiteDS.tblEnterpriseConfig_Node[0].Pkey, "5111", ExtensionTypes.AttendantConsole);
            factory.AddTrunk(Global.YoursiteDS, Global.YoursiteDS.tblEnterpriseConfig_Node[0].Pkey, "1");

            // The order of these calls links statistics to call accounting, and call accounting to
            // the sequencer.
            m_stats = new StatisticMgr();
            m_cs = new CallSequencer();
            CallAccountingMgr callAccounting = new CallAccountingMgr();
            callAccounting.SetOnRecordAnalyzed(m_cs);
            m_stats.SetOnRecordAnalyzed(callAccounting);

            LicenseInformation license = new LicenseInformation();
            license.TotalCCPremiumEmployeeLicenses = 100;
            license.IsLicensedForCCNetworkLicense = true;
            license.SetAllocation(new LicenseAllocation());
            m_stats.HideInReportPhoneNumbers = new PhoneNumberCollection();
            // Load must succeed before the extension, media and account-code lookups below.
            Assert.IsTrue(m_stats.Load(license));

            AccCode accCode1 = new VoiceAccCode(Guid.NewGuid(), "1", "1", m_stats, Guid.Empty);
            AccCode accCode2 = new VoiceAccCode(Guid.NewGuid(), "2", "2", m_stats, Guid.Empty);
            // The keys join Guid.Empty's text with the code, matching the Guid.Empty passed to
            // each VoiceAccCode.
            m_stats.AccCodes.Add(Guid.Empty.ToString() + "1", accCode1);
            m_stats.AccCodes.Add(Guid.Empty.ToString() + "2", accCode2);

            sim = new SX200SMDRSimulationStream_Ext("1", new SX200SMDRParser(DateTime.Now.Year));

            // The 'as' cast yields null for a missing extension or one that isn't a VoiceExtn, and
            // the assert catches both.
            extn = m_stats.GetExtn("1", "1000") as VoiceExtn;
            Assert.IsNotNull(extn);

            MediaServer media = m_stats.GetMedia("1");
            aa = media.GetAutoAttendant("5000") as VoiceExtn;
            Assert.IsNotNull(aa);
            ac = media.GetAttendantConsole("5111") as VoiceExtn;
            Assert.IsNotNull(ac);

            // The interval data of extension 1000 is kept so tests can read its counters.
            intervalData = extn.IntervalData;
            Assert.IsNotNull(intervalData);
        }
    }
    

    #endregion
}

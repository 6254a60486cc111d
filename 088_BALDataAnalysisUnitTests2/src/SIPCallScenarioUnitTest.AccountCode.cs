/*
 * NUnit tests in the partial SIPCallScenarioUnitTest fixture that check per-agent account-code
 * statistics for set interval start times. Each test picks a node and PBX type and sets an agent
 * and account codes through helpers that take shared fields or locals by ref. It then loads
 * mStats, injects records requested under the test method's own name, waits, and reads
 * AccountCodeByAgentInterval rows. Last, it asserts ACDCount and ACDDuration on those rows.
 */
namespace BAL.DataAnalysis.UnitTests2
{
    using System;
    using NUnit.Framework;
    using jaltaRen.UnitTests.Common;
    using jaltaRen.Configuration.BusinessObjects.SIP;
    using System.Threading;
    using System.Reflection;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
    using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;

    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        /// <summary>
        /// This test uses a Cisco PBX, two queues each with its own agent group holding only
        /// fsAgent1, and two account codes. It expects totals for code 4200 at three interval start
        /// times.
        /// </summary>
        [Test]
        public void A1Q1_A1Q2_AccountCode()
        {
            UseNodeAs(2, "10.211.52.45", "", 0, 0);
            
            fsMedia1.PBXType = PbxType.Cisco;
            // SetCurrentAgentAs and the similar setters take their target by ref, so the helper
            // can assign the field or local that is passed in.
            SetCurrentAgentAs(ref fsAgent1, "231", "231@10.211.52.45", "231", "231");
            SetCurrentQueueAs(ref fsQueue1, "p731", "731", false, 60);
            SetCurrentQueueAs(ref fsQueue2, "p732", "732", false, 60);
            // These locals start as null and get their value only through the ref parameter of
            // SetAccountCodeAs.
            VoiceAccCode accCode_non_compliant = null;
            VoiceAccCode accCode_code_42 = null;
            SetAccountCodeAs(ref accCode_non_compliant, "-1", "Non Compliant Account Code", false);
            SetAccountCodeAs(ref accCode_code_42, "4200", "code42", true);
            var aGuid1 = new Guid("0DC9EE60-8970-4925-8FB2-B0150B1B5F8F");
            CreateAgentGroup(aGuid1, 1003, "AG1");
            var aGuid2 = new Guid("32AA577C-AC63-4C94-B311-8A8634F8C9D2");
            CreateAgentGroup(aGuid2, 1002, "AG2");
            // The Guids passed here are the same ones given to CreateAgentGroup just above,
            // linking each queue to its group.
            SetupQueueAs(fsQueue1.PKey, aGuid1, new Guid[] { fsAgent1.PKey }, 1);
            SetupQueueAs(fsQueue2.PKey, aGuid2, new Guid[] { fsAgent1.PKey }, 1);

            mStats.Load();
            // The test method's own name is passed to InjectRecords, so renaming the method
            // changes which records are requested.
            string MethodName = MethodInfo.GetCurrentMethod().Name;

            int InitialAsteriskVoipCallLogDataID = InjectRecords(MethodName, 2);

            // Thread.Sleep takes milliseconds, so the test pauses for the media's event buffer due
            // time plus 300 ms before it reads any statistics.
            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);
           
            AccountCodeByAgentInterval agent1ByAccountCode_42_12 = GetAccountCodeByAgentInterval(fsAgent1, accCode_code_42, new DateTime(2022, 2, 23, 3, 0, 0));
            // Each message includes the actual value, so a failure shows what was found. Expected
            // results: one call totalling 47 here, then two calls totalling 34, then two totalling
            // 95.
            Assert.IsTrue(agent1ByAccountCode_42_12.ACDCount == 1, string.Format("Expected agent1ByAccountCode_42_12.ACDCount == 1 was [{0}]", agent1ByAccountCode_42_12.ACDCount));
            Assert.IsTrue(agent1ByAccountCode_42_12.ACDDuration == 47, string.Format("Expected agent1ByAccountCode_42_12.ACDDuration == 47 was [{0}]", agent1ByAccountCode_42_12.ACDDuration));
           
            AccountCodeByAgentInterval agent1ByAccountCode_42_14 = GetAccountCodeByAgentInterval(fsAgent1, accCode_code_42, new DateTime(2022, 2, 23, 3, 30, 0));
            Assert.IsTrue(agent1ByAccountCode_42_14.ACDCount == 2, string.Format("Expected agent1ByAccountCode_42_14.ACDCount == 2 was [{0}]", agent1ByAccountCode_42_14.ACDCount));
            Assert.IsTrue(agent1ByAccountCode_42_14.ACDDuration == 34, string.Format("Expected agent1ByAccountCode_42_14.ACDDuration == 34 was [{0}]", agent1ByAccountCode_42_14.ACDDuration));
            
            AccountCodeByAgentInterval agent1ByAccountCode_42_15 = GetAccountCodeByAgentInterval(fsAgent1, accCode_code_42, new DateTime(2022, 2, 23, 3, 45, 0));
            Assert.IsTrue(agent1ByAccountCode_42_15.ACDCount == 2, string.Format("Expected agent1ByAccountCode_42_15.ACDCount == 2 was [{0}]", agent1ByAccountCode_42_15.ACDCount));
            Assert.IsTrue(agent1ByAccountCode_42_15.ACDDuration == 95, string.Format("Expected agent1ByAccountCode_42_15.ACDDuration == 95 was [{0}]", agent1ByAccountCode_42_15.ACDDuration));
        }

        /// <summary>
        /// This test uses an Avaya PBX, one agent and account code 999, with no queue setup. It
        /// expects one call totalling 29 in a single interval.
        /// </summary>
        [Test]
        public void A1_A2_AccountCode()
        {
            UseNodeAs(2, "10.46.56.38", "", 0, 0);

            fsMedia1.PBXType = PbxType.Avaya;
            SetCurrentAgentAs(ref fsAgent1, "148", "148@10.46.56.38", "148", "148");
            VoiceAccCode accCode_code_999 = null;
            SetAccountCodeAs(ref accCode_code_999, "999", "AccCode999", false);

            mStats.Load();
            string MethodName = MethodInfo.GetCurrentMethod().Name;

            int InitialAsteriskVoipCallLogDataID = InjectRecords(MethodName, 2);

            Thread.Sleep(fsMedia1.EventBufferDueTime + 300);

            AccountCodeByAgentInterval agent1ByAccountCode = GetAccountCodeByAgentInterval(fsAgent1, accCode_code_999, new DateTime(2024, 9, 5, 10, 45, 0));
            Assert.IsTrue(agent1ByAccountCode.ACDCount == 1, string.Format("Expected agent1ByAccountCode.ACDCount == 1 was [{0}]", agent1ByAccountCode.ACDCount));
            Assert.IsTrue(agent1ByAccountCode.ACDDuration == 29, string.Format("Expected agent1ByAccountCode.ACDDuration == 29 was [{0}]", agent1ByAccountCode.ACDDuration));
        }
    }
}

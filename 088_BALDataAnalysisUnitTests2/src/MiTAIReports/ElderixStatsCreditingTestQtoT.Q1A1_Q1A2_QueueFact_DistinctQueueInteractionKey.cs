using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        /// <summary>
        /// Test that when a call's legs contain the same queue processor but different queue predail strings, 
        /// it results in the creation of two distinct QueueInteractionKey entries in QueueFacts.
        /// </summary>
        [Test]
        public void Q1A1_Q1A2_QueueFact_DistinctQueueInteractionKey()
        {
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "8101");
            //Add Agents
            yf.AddAgent(Global.YoursiteDS, 5681, true, true, "1");
            yf.AddAgent(Global.YoursiteDS, 5559, true, true, "1");
            //queue is linked
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P001" , "3100");
            // Load runs only after the port, agents and queue are added, so the statistics see all
            // of them.
            statsMgr.Load();
            #region FIRST CALL TO THE QUEUE BACK TO OPERATOR ACD

            // The test method's own name is passed to GetStats, so the call data it loads is tied
            // to this method's name; renaming the method changes what is loaded.
            string wowzerTest = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats allAccepted1 = GetStats(wowzerTest, null);
            Assert.IsNotNull(allAccepted1);
            var voicestats = allAccepted1.QueueFacts;
            // Only one queue is configured, so QueueFacts must hold exactly one entry, keyed by
            // the queue number 3100.
            Assert.IsTrue(voicestats.Count ==1);
            // The call goes through queue 3100 twice, so two records are expected under that one
            // key.
            Assert.IsTrue(voicestats["3100"].Values.Count == 2);
            // The two records for queue 3100 must carry different QueueInteractionKey values; a
            // shared key would mean both passes through the queue were merged into one
            // interaction.
            Assert.IsTrue(voicestats["3100"].Values.ElementAt(0).QueueInteractionKey != voicestats["3100"].Values.ElementAt(1).QueueInteractionKey);
            #endregion

        }
    }
}

using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// This series of unit tests takes about 60 minutes to run and covers the following testing as well as other intermediate tests.
    /// Please ensure it runs successfully after any modifications to the following fact classes:
    /// Agent facts Credit for Login, RNA, Successful/Failed Call and Training.
    /// Queue Facts Credit for Abandon, Answered Calls and NotAnswered Calls
    /// Skillset Facts Credit for Longest Queue Time
    /// </summary>
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        # region A
        /// <summary>
        ///     This function tests existing MiTAI report - Message Waiting Reaction for a short abandon
        /// </summary>
        [Test]
        public void AcdShortAbandon_561167()
        {
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "9004");
            yf.AddAgent(Global.YoursiteDS, 4274, true, true, "1");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P521", "5021");
            // The agent, messaging port and queue must exist before Load so the loaded
            // configuration can resolve the devices referenced in the recorded call data.
            statsMgr.Load();

            // The test method name selects the recorded call data set, so renaming this method
            // changes which data is loaded.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var stats = GetStats(methodName, null);
            Assert.IsNotNull(stats);

            Assert.IsNotNull(stats.QueueFacts.Take(1).Select(d => d.Value).FirstOrDefault());
            // Takes the first entry of the outer fact collection, then the first fact inside it;
            // the asserts assume this single abandoned call produces one queue fact.
            var qf = stats.QueueFacts.Take(1).Select(d => d.Value).FirstOrDefault().Take(1).Select(d => d.Value).FirstOrDefault();
            Assert.IsNotNull(qf);
            Assert.AreEqual(1, qf.AbandonCount, "QueueFact Abandon Count not matching.");
            // Abandon duration is expected in whole seconds: one abandon lasting 4 seconds gives
            // 4.
            Assert.AreEqual(4, qf.TimeToAbandon, "QueueFact Abandon Duration not matching.");
        }
        #endregion
    }
}

/*
 * NUnit fixture for MCC scenario tests against an SMS node. Setup rebuilds the statistics manager,
 * tracker, a blank site with one MCC node and a fresh CallBible before each test; teardown
 * persists whatever facts the test recorded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;
using System.Dynamic;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture()]
    public partial class SMSScenarioTests : MCCScenarioTestsBase
    {
        [SetUp()]
        public void Setup()
        {
            mNodeType = NodeTypes.MCCSms;
            statsMgr = new StatisticMgr();
            tracker = new TestConversationTracker(statsMgr);
            yf = new YoursiteFactory();
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            // Registers node 1 on the blank site; it must precede Load so the device manager sees
            // it.
            yf.AddMCCNode(Global.YoursiteDS, Int32.Parse("1"), Guid.Empty, mNodeType);
            ((DeviceMgr)statsMgr).Load();

            mMediaservers = new ConcurrentDictionary<string, MediaServer>();
            // Reads media server "1" from the loaded devices, so this step depends on the Load
            // above.
            mMediaservers.TryAdd("1", (statsMgr as DeviceMgr).Media["1"]);

            ((DeviceMgr)statsMgr).Load();
            mCallBible = new CallBible();
            mCallBible.MediaServerType = "SMS";
            mCallBible.UnitTestFolder = TestFolder;
            mCallBible.UnitTestName = TestContext.CurrentContext.Test.Name;
            mCallBible.Facts = new Dictionary<string, ExpandoObject>();
        }

        [TearDown()]
        public void TearDown()
        {
            // Skips persisting when the test recorded no facts.
            if (mCallBible != null && mCallBible.Facts.Count > 0)
            {
                mCallBible.Persist();
            }
            mCallBible = null;
        }

    }
}

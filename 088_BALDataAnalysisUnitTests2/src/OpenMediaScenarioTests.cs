/*
 * Builds per-test state for open-media scenario tests: a blank site with one node of the
 * open-media type, a statistics manager loaded as a device manager, a one-entry media-server map,
 * and a CallBible that collects facts. TearDown saves those facts, then discards the CallBible.
 */
using NUnit.Framework;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class OpenMediaScenarioTests : MCCScenarioTestsBase
    {
        [SetUp]
        public void Setup()
        {
            // Set first, because the node added below is created with this type.
            mNodeType = NodeTypes.MCCOpenMedia;
            statsMgr = new StatisticMgr();
            tracker = new TestConversationTracker(statsMgr);
            yf = new YoursiteFactory();
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            yf.AddMCCNode(Global.YoursiteDS, int.Parse("1"), Guid.Empty, mNodeType);
            ((DeviceMgr)statsMgr).Load();
            mMediaservers = new ConcurrentDictionary<string, MediaServer>();
            // The lookup of key "1" depends on the preceding Load having seen the node added with
            // id 1.
            mMediaservers.TryAdd("1", ((DeviceMgr)statsMgr).Media["1"]);
            ((DeviceMgr)statsMgr).Load();
            mCallBible = new CallBible
            {
                MediaServerType = "OpenMedia",
                UnitTestFolder = TestFolder,
                UnitTestName = TestContext.CurrentContext.Test.Name,
                Facts = new Dictionary<string, ExpandoObject>()
            };
        }
        [TearDown]
        public void TearDown()
        {
            // Saves only when facts were recorded. The null check covers a Setup that failed
            // before assignment.
            if(mCallBible != null && mCallBible.Facts.Count > 0)
            {
                mCallBible.Persist();
            }
            mCallBible = null;
        }
    }
}

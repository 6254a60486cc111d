/*
 * Builds a fresh fixture before each email scenario test: a new statistics manager, a blank site
 * holding one email node with id 1, and an empty CallBible. After each test, any facts it gathered
 * are persisted.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using System.Collections.Concurrent;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class EmailScenarioTests : MCCScenarioTestsBase
    {
        [SetUp]
        public void Setup()
        {
            this.mNodeType = jaltaRen.BAL.NodeTypes.MCCEmail;
            this.statsMgr = new jaltaRen.BAL.DataAnalysis.Statistics.StatisticMgr();
            this.tracker = new jaltaRen.UnitTests.Common.TestConversationTracker(statsMgr);
            yf = new jaltaRen.UnitTests.Common.YoursiteFactory();
            // Global.YoursiteDS is static, so it is replaced before every test; the node added
            // next and the Load that follows read from it.
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            yf.AddMCCNode(Global.YoursiteDS, int.Parse("1"), Guid.Empty, this.mNodeType);
            ((DeviceMgr)statsMgr).Load();
            mMediaservers = new System.Collections.Concurrent.ConcurrentDictionary<string, MediaServer>();
            // Media["1"] is read only after Load has run on the site that now holds node 1.
            mMediaservers.TryAdd("1", ((DeviceMgr)statsMgr).Media["1"]);
            ((DeviceMgr)statsMgr).Load();
            this.mCallBible = new CallBible();
            this.mCallBible.MediaServerType = "Email";
            this.mCallBible.UnitTestFolder = this.TestFolder;
            this.mCallBible.UnitTestName = TestContext.CurrentContext.Test.Name;
            // Facts starts empty; TearDown checks its count to decide whether to persist.
            this.mCallBible.Facts = new Dictionary<string, System.Dynamic.ExpandoObject>();
        }
        [TearDown]
        public void TearDown()
        {
            // Tests that record no facts write nothing, and clearing the field keeps one test's
            // CallBible from reaching the next.
            if (this.mCallBible!=null && this.mCallBible.Facts.Count > 0)
            {
                this.mCallBible.Persist();
            }
            this.mCallBible = null;
        }
    }
}

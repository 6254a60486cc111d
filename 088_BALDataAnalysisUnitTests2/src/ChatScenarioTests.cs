/*
 * Prepares a fresh chat-node site, statistics manager and fact recorder before each test, then
 * writes out any recorded facts after it. Setup order matters: the node type is chosen first, the
 * site is built from it, and devices are loaded before the media server is looked up.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Dynamic;

using NUnit.Framework;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public partial class ChatScenarioTests : MCCScenarioTestsBase
    {

        [SetUp]
        public void Setup()
        {
            base.mNodeType = NodeTypes.MCCWebChat; //Start out as an Chat Node

            statsMgr = new StatisticMgr();

            tracker = new TestConversationTracker(statsMgr);

            //setup site
            yf = new YoursiteFactory();
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            // The node is registered under id 1, the same key later used to fetch its media
            // server.
            yf.AddMCCNode(Global.YoursiteDS, int.Parse("1"), Guid.Empty, mNodeType);

            ((DeviceMgr)statsMgr).Load();

            //Source All Attributes
            mMediaservers = new ConcurrentDictionary<string, MediaServer>();
            // Relies on the preceding Load having populated Media with an entry for key 1.
            mMediaservers.TryAdd("1", ((DeviceMgr)statsMgr).Media["1"]);

            ((DeviceMgr)statsMgr).Load();

            //set up the call bible
            mCallBible = new CallBible();
            mCallBible.MediaServerType = "Chat";
            mCallBible.UnitTestFolder = TestFolder;
            mCallBible.UnitTestName = TestContext.CurrentContext.Test.Name;
            mCallBible.Facts = new Dictionary<string, ExpandoObject>(); // clear out any previous facts
        }

        [TearDown]
        public void TearDown()
        {
            // Persisting is skipped when no facts were recorded.
            if (mCallBible != null && mCallBible.Facts.Count > 0)
            {
                mCallBible.Persist();
            }
            mCallBible = null;
        }
    }
}

/*
 * Checks the statistics produced for a call that leaves queue 5219 for queue 5225 and is abandoned
 * at 5225. The test is marked ignored. It registers both queues on media server "1", loads the
 * stats manager and fetches the call stats by the test's own method name. Each fact group
 * (interaction, customer and per-queue) is turned into a string dictionary, and its property count
 * is pinned. An ExpandoObject of expected values is then checked against that dictionary with
 * AssertMock and AssertFacts. Each expectation object that passes is stored in mCallBible.Facts
 * under a name for its fact group.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using NUnit.Framework;

using jaltaRen.Common;
using jaltaRen.Framework.ContactCenterManagement.DataAccess;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        //---------------------------------------------------------------
        // RerouteRequest Q2 1 abandons at Q2
        // 
        [TestAttribute]
        [Ignore("Not sure of new behavior here")]
        public void QueueRerouteRequestAbandonsAtQ2()
        {
            // Both queues are added to the same media server before statsMgr.Load is called. Their
            // numbers, 5219 and 5225, are the keys the queue checks below look for.
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P301", "5219");

            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P302", "5225");

            statsMgr.Load();

            // The test's own name serves two purposes. It is the key handed to GetStats, and it is
            // part of the label put in front of every assertion message.
            string methodName = MethodBase.GetCurrentMethod().Name;

            MitaiCallStats stats = GetStats(methodName, null);
            Assert.IsNotNull(stats);

            string method = string.Format("CallScenarioCrediting.{0}", methodName as string);
            
            // **************************************************************************
            // interaction
            //
            dynamic dMock = new ExpandoObject();

            InteractionFacts iactionFact = stats.InteractionFacts;

            Dictionary<string, string> iactionDic = iactionFact.ToDictionary(true);
            // The fixed count of 6 acts as a tripwire. Adding or removing a property on the
            // interaction fact fails here before any value is compared.
            Assert.IsTrue(iactionDic.Count == 6,
                $"[{method}] Interaction Fact property count has changed [{iactionDic.Count}]");

            dMock = new ExpandoObject();
            // InteractionID is copied from the fact itself, so it is carried into the expectation
            // rather than checked against a fixed value. The same holds for the keys and
            // GlobalCallID copied further down.
            dMock.InteractionID = iactionFact.InteractionID;
            dMock.StartTime = "20210520 110554";
            // A start of 11:05:54 and an end of 11:08:10 on the same day span 136 seconds. That is
            // the TimeToAbandon expected for queue 5225.
            dMock.EndTime = "20210520 110810";
            dMock.DNIS = "01632960123";
            dMock.ANI = "8101";
            dMock.CallerID = "IVR Port a01";
            AssertMock(iactionDic, dMock, $"{method} InteractionFact");

            AssertFacts(iactionDic, dMock, $"{method} InteractionFact");

            mCallBible.Facts.Add("InteractionFacts", dMock);

            iactionFact = null;
            iactionDic.Clear();
            iactionDic = null;



            // **************************************************************************
            // customers
            //
            CustomerFacts customerFact = stats.CustomerFacts;

            // property list
            Dictionary<string, string> customerDic = customerFact.ToDictionary();

            Assert.IsTrue(customerFact.InteractionKey != Guid.Empty,
                "cFact.InteractionKey != Guid.Empty");

            Assert.IsTrue(customerDic.Count == 13,
                $"[{method}] CustomerFact Fact property count has changed [{customerDic.Count}]");

            dMock = new ExpandoObject();
            dMock.InteractionKey = customerFact.InteractionKey;
            dMock.GlobalCallID = customerFact.GlobalCallID;
            dMock.CallerNumber = "8101";
            dMock.OfferedTimeStamp = "20210520 110554";
            dMock.CompletedTimeStamp = "20210520 110810";
            dMock.HangUpTimeStamp = "20210520 110810";
            // DateKey and TimeKey are the two halves of OfferedTimeStamp "20210520 110554", split
            // at the space.
            dMock.DateKey = "20210520";
            dMock.TimeKey = "110554";

            AssertMock(customerDic, dMock, $"{method} CustomerFact");

            AssertFacts(customerDic, dMock, $"{method} CustomerFact");

            mCallBible.Facts.Add("CustomerFacts", dMock);

            customerFact = null;
            customerDic.Clear();
            customerDic = null;

            // **************************************************************************
            // queue's
            //
            Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts
                = stats.QueueFacts;


            // Exactly two queue keys are expected, each holding a single fact, so the call
            // produced one fact at 5219 and one at 5225.
            Assert.AreEqual(2, allQueueFacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("5219"), "AllQueueFacts.ContainsKey(5219)");
            Assert.AreEqual(1, allQueueFacts["5219"].Values.Count, "AllQueueFacts[5219].Values.Count");
            Assert.IsTrue(allQueueFacts.ContainsKey("5225"), "AllQueueFacts.ContainsKey(5225)");
            Assert.AreEqual(1, allQueueFacts["5225"].Values.Count, "AllQueueFacts[5225].Values.Count");


            // The count gives the stored expectations their names, QueueFacts1 and QueueFacts2.
            // The numbering follows the order in which the dictionary yields its queues, not the
            // queue IDs.
            int count = 1;

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> superK in allQueueFacts)
            {
                if (superK.Key == "5219")
                {
                    // Only one fact exists under this key, as asserted above, so taking the first
                    // value picks it.
                    QueueFacts qFact = superK.Value.Values.ElementAt(0);

                    // queue info
                    Dictionary<string, string> qFactDic = qFact.ToDictionary();

                    Assert.IsTrue(qFactDic.Count == 36,
                        $"{method} QueueFacts Property Count has changed [{qFactDic.Count}]");

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                        "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty,
                        "qFact.InteractionKey != Guid.Empty");

                    dMock = new ExpandoObject();
                    dMock.QueueInteractionKey = qFact.QueueInteractionKey;   
                    dMock.InteractionKey = qFact.InteractionKey;   
                    dMock.NodeID = "1";
                    dMock.QueueID = "5219";
                    // At the first queue no abandon is expected. The call is counted once as
                    // unavailable, with 5225 as the destination.
                    dMock.UnavailableCount = "1";
                    dMock.UnavailableDestination = "5225";
                    dMock.DateKey = "20210520";
                    dMock.TimeKey = "110554";

                    AssertMock(qFactDic, dMock, $"{method} QueueFact Leg 1 {superK.Key}");
                    AssertFacts(qFactDic, dMock, $"{method} QueueFact Leg 1 {superK.Key}");

                    // The post-increment stores this expectation under the current number and
                    // advances the count for the other queue.
                    mCallBible.Facts.Add($"QueueFacts{count++}", dMock);

                    qFactDic.Clear();
                    qFactDic = null;
                }

                if (superK.Key == "5225")
                {
                    QueueFacts qFact = superK.Value.Values.ElementAt(0);

                    // queue info
                    Dictionary<string, string> qFactDic = qFact.ToDictionary();

                    Assert.IsTrue(qFactDic.Count == 36,
                        $"{method} QueueFacts Property Count has changed [{qFactDic.Count}]");

                    Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                        "qFact.QueueInteractionKey != Guid.Empty");
                    Assert.IsTrue(qFact.InteractionKey != Guid.Empty,
                        "qFact.InteractionKey != Guid.Empty");

                    dMock = new ExpandoObject();
                    dMock.QueueInteractionKey = qFact.QueueInteractionKey;   
                    dMock.InteractionKey = qFact.InteractionKey;   
                    dMock.NodeID = "1";
                    dMock.QueueID = "5225";
                    // The abandon is credited to the second queue. TimeToAbandon is 136 because
                    // the clock time 11:08:10 minus 11:05:54 is 2 minutes 16 seconds.
                    dMock.AbandonCount = "1";
                    dMock.TimeToAbandon = "136";
                    dMock.AgentGroup1 = "5525";
                    // The time this queue was offered to the agent group matches the call's start,
                    // 20210520 110554, rather than a later moment.
                    dMock.OfferedToAgentGroup1TimeStamp = "20210520 110554";
                    dMock.DateKey = "20210520";
                    dMock.TimeKey = "110554";

                    AssertMock(qFactDic, dMock, $"{method} QueueFact Leg 1 {superK.Key}");
                    AssertFacts(qFactDic, dMock, $"{method} QueueFact Leg 1 {superK.Key}");

                    mCallBible.Facts.Add($"QueueFacts{count++}", dMock);

                    qFactDic.Clear();
                    qFactDic = null;
                }
            }
        }
    }
}

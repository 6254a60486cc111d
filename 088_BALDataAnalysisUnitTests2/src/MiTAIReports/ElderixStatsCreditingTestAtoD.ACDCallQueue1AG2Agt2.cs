/*
 * Runs one NUnit test of statistics crediting for a call to queue 1700 that is offered to agent
 * groups 100 and 101 and then to agent 1002. The test adds an extension, agent and queue, loads
 * the stats manager, runs a scripted call through GetStats, and checks each kind of fact the
 * result exposes: interaction, customer, queue, per-device and merged device facts. For each kind
 * it checks the property count, copies generated keys from the actual fact into an ExpandoObject
 * of expected values, and passes that object with the fact's dictionary to AssertMock and
 * AssertFacts. Most expected sets are then stored in mCallBible.Facts under a fixed name; the
 * per-device set is not.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;
using ExtensionTypes = jaltaRen.BAL.ExtensionTypes;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.Configuration;
using System.Runtime.CompilerServices;
using Convert = System.Convert;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{       
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void ACDCallQueue1AG2Agt2()
        {
            // The numbers given here (extension 2, agent 1002, queue 1700 on P100) are the ones
            // the call script and the expected facts below refer to.
            yf.AddExtn(Global.YoursiteDS, "2", "1002", ExtensionTypes.PhysicalSet);
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, mMediaservers["1"], "P100", "1700");            
            // Load is called only after all three setup calls, so it runs with the extension,
            // agent and queue already added.
            statsMgr.Load();
            
            // The test method's own name is passed to GetStats with the script and also builds the
            // context text used in every assert message.
            string name = MethodBase.GetCurrentMethod().Name;
            MitaiCallStats stats =
                GetStats(name, @"
                Ring 8001 ->1700 id22 if ac both,100,101
                ACDRing 1700 -> 22 id2,1002
                Conn 22 <-> 2 id2
                # 6 sec talktime
                Hup 2 -> 22
                Hup 1700 -> 22;
                ");

            // Every later section reads from stats, so a null result stops the test here with a
            // clear failure.
            Assert.IsNotNull(stats);

            String testContext = String.Format("CallScenarioCrediting.{0}", name);
            // One expected-values object per fact kind; properties are added dynamically and
            // matched by name against the fact's dictionary.
            dynamic assertCtx = new ExpandoObject();
            Dictionary<string, string> stuff;

            {
                var tmp = stats.InteractionFacts;
                stuff = tmp.ToDictionary(true);
                // A fixed property count makes the test fail when a fact type gains or loses a
                // property, even if every checked value still matches.
                Assert.IsTrue(stuff.Count == 6,
                    string.Format("[{0}] Interaction Fact property count has changed [{1}]", testContext, stuff.Count));
                // InteractionID is copied from the actual fact rather than fixed, so its
                // comparison always matches and only the other values are tested.
                assertCtx.InteractionID = tmp.InteractionID;
                assertCtx.StartTime = "20200304 085711";
                assertCtx.EndTime = "20200304 085745";
                // DNIS 1700 is the queue number the Ring line of the script rings.
                assertCtx.DNIS = "1700";
                assertCtx.ANI = "1234567";
                assertCtx.CallerID = "C.Customer";
                AssertMock(assertCtx, stuff, string.Format("{0} InteractionFact", testContext));
                AssertFacts(assertCtx, stuff, string.Format("{0} InteractionFact", testContext));
                // The expected values are kept in mCallBible.Facts under a fixed key; the queue
                // and merged-device sections add theirs the same way.
                mCallBible.Facts.Add("InteractionFacts", assertCtx);
            }

            {
                var tmp = stats.CustomerFacts;
                stuff = tmp.ToDictionary();
                Assert.IsTrue(stuff.Count == 13,
                    string.Format("[{0}] Customer Fact property count has changed [{1}]", testContext, stuff.Count));

                // A fresh object is assigned, so the customer properties go onto a new object
                // rather than the one just passed to mCallBible.Facts.Add.
                assertCtx = new ExpandoObject();
                assertCtx.InteractionKey = tmp.InteractionKey;
                assertCtx.CallerNumber = "1234567";
                assertCtx.OtherPartyDN = "1002";
                assertCtx.GlobalCallID = "B3B229693A7907EEC3FD";
                assertCtx.IsInternal = false;
                assertCtx.OfferedTimeStamp = "20200304 085711";
                // The answer time is 24 seconds after the offer at 085711, the same value the
                // queue fact expects as TimeToAnswer.
                assertCtx.AnsweredTimeStamp = "20200304 085735";
                assertCtx.CompletedTimeStamp = "20200304 085745";
                assertCtx.DateKey = 20200304;
                // DateKey and TimeKey are the date and time of the offer stamp as integers, so
                // 085711 becomes 85711 with the leading zero dropped.
                assertCtx.TimeKey = 85711;
                AssertMock(assertCtx, stuff, string.Format("{0} CustomerFact", testContext));
                AssertFacts(assertCtx, stuff, string.Format("{0} CustomerFact", testContext));
                mCallBible.Facts.Add("CustomerFacts", assertCtx);
            }

            {
                var tmp = stats.QueueFacts;
                // Exactly one queue, 1700, with exactly one entry is expected; the loop below then
                // visits just that entry.
                Assert.AreEqual(1, tmp.Count, "AllQueueFacts.Count");
                Assert.IsTrue(tmp.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
                Assert.AreEqual(1, tmp["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

                foreach (var item in tmp)
                {
                    if (item.Key == "1700")
                    {
                        foreach (var qitem in item.Value)
                        {
                            var qFact = qitem.Value;
                            stuff = qFact.ToDictionary();
                            Assert.IsTrue(stuff.Count == 36,
                                string.Format("{0} QueueFacts Property Count has changed [{1}]", testContext,
                                    stuff.Count));
                            // The interaction keys are generated, so only a non-empty value is
                            // required, and the actual values are copied into the expected set.
                            Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty,
                                "qFact.QueueInteractionKey != Guid.Empty");
                            Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                            assertCtx = new ExpandoObject();
                            assertCtx.QueueInteractionKey = qFact.QueueInteractionKey;
                            assertCtx.InteractionKey = qFact.InteractionKey;
                            assertCtx.NodeID = "1";
                            assertCtx.QueueID = "1700";
                            // TimeToAnswer traced from the stamps: offered 085711, answered
                            // 085735, 35 minus 11 gives 24 seconds.
                            assertCtx.TimeToAnswer = 24;
                            assertCtx.AnswerCount = 1;
                            assertCtx.AnsweringAgentGroup = "101";
                            assertCtx.AgentGroup1 = "100";
                            // AgentGroup1 and AgentGroup2 follow the order 100,101 on the script's
                            // Ring line, and AnsweringAgentGroup 101 is the second group.
                            assertCtx.AgentGroup2 = "101";
                            assertCtx.OfferedToAgentGroup1TimeStamp = "20200304 085711";
                            // Group 2 is offered 11 seconds after group 1 (085711 to 085722); the
                            // device facts below use 085722 as their TimeKey.
                            assertCtx.OfferedToAgentGroup2TimeStamp = "20200304 085722";
                            assertCtx.DateKey = 20200304;
                            assertCtx.TimeKey = 85711;
                            AssertMock(assertCtx, stuff, string.Format("{0} QueueFact", testContext));
                            AssertFacts(assertCtx, stuff, string.Format("{0} QueueFact", testContext));
                            mCallBible.Facts.Add("QueueFacts", assertCtx);
                            stuff.Clear();
                            stuff = null;
                        }
                    }
                }
            }

            {
                var tmp = stats.DeviceFacts;
                // Exactly one device, 1002, with exactly one fact is expected, which is why
                // ElementAt(0) below can take the only entry.
                Assert.AreEqual(1, tmp.Count, "AllDevicesFacts.Count");
                Assert.IsTrue(tmp.ContainsKey("1002"), "AllDevicesFacts.ContainsKey(1002)");
                Assert.AreEqual(1, tmp["1002"].Values.Count, "AllDevicesFacts[1002].Values.Count");

                foreach (var item in tmp)
                {
                    if (item.Key == "1002")
                    {
                        var dFact = item.Value.Values.ElementAt(0);
                        stuff = dFact.ToDictionary();
                        Assert.IsTrue(stuff.Count == 67,
                            string.Format("[{0}] Device Fact property count has changed [{1}]", testContext,
                                stuff.Count));
                        // All three keys must be set on the device fact, linking it to the
                        // interaction and to the queue entry checked above.
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty,
                            "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty,
                            "dFact.QueueInteractionKey != Guid.Empty");
                        assertCtx = new ExpandoObject();
                        assertCtx.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        assertCtx.InteractionKey = dFact.InteractionKey;
                        assertCtx.QueueInteractionKey = dFact.QueueInteractionKey;
                        // OtherPartyDN here is the caller's number, while the customer fact's
                        // OtherPartyDN is the agent's 1002.
                        assertCtx.OtherPartyDN = "1234567";
                        assertCtx.GlobalCallID = "B3B229693A7907EEC3FD";
                        assertCtx.NodeID = "2";
                        assertCtx.DeviceID = "1002";
                        // ACDRingingTime traced: ringing from the group 2 offer at 085722 to the
                        // answer at 085735 gives 13 seconds.
                        assertCtx.ACDRingingTime = 13;
                        assertCtx.ACDCount = 1;
                        // ACDDuration traced: answered at 085735 and hung up at 085745 gives 10
                        // seconds.
                        assertCtx.ACDDuration = 10;
                        assertCtx.WorkTimerCount = 1;
                        assertCtx.WorkTimerDuration = 7;
                        assertCtx.HangupTimeStamp = "20200304 085745";
                        assertCtx.CompleteTimeStamp = "20200304 085745";
                        assertCtx.DateKey = 20200304;
                        // The device fact starts at the group 2 offer, so TimeKey is 85722, not
                        // the call's 85711.
                        assertCtx.TimeKey = 85722;
                        AssertMock(assertCtx, stuff, string.Format("{0} DeviceFact Legs", testContext));
                        AssertFacts(assertCtx, stuff, string.Format("{0} DeviceFact Legs", testContext));
                        stuff.Clear();
                        stuff = null;
                    }
                }
            }

            {
                // MergedDeviceFacts is a list rather than a dictionary, so the device is found by
                // its DeviceID property.
                var tmp = stats.MergedDeviceFacts;
                Assert.AreEqual(1, tmp.Count, "MergedDevicesFacts.Count");
                Assert.IsNotNull(tmp.Find(item => item.DeviceID == "1002"));

                foreach (var item in tmp)
                {
                    if (item.DeviceID == "1002")
                    {
                        var dFact = item;
                        stuff = dFact.ToDictionary();
                        Assert.IsTrue(stuff.Count == 67,
                            string.Format("[{0}] Device Fact property count has changed [{1}]", testContext,
                                stuff.Count));
                        Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty,
                            "dFact.DeviceInteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                        Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty,
                            "dFact.QueueInteractionKey != Guid.Empty");
                        // The same values as the per-device fact are expected, except OtherPartyDN
                        // and GlobalCallID, which are left out of this expected set.
                        assertCtx = new ExpandoObject();
                        assertCtx.DeviceInteractionKey = dFact.DeviceInteractionKey;
                        assertCtx.InteractionKey = dFact.InteractionKey;
                        assertCtx.QueueInteractionKey = dFact.QueueInteractionKey;
                        assertCtx.NodeID = "2";
                        assertCtx.DeviceID = "1002";
                        assertCtx.ACDRingingTime = 13;
                        assertCtx.ACDCount = 1;
                        assertCtx.ACDDuration = 10;
                        assertCtx.WorkTimerCount = 1;
                        assertCtx.WorkTimerDuration = 7;
                        assertCtx.HangupTimeStamp = "20200304 085745";
                        assertCtx.CompleteTimeStamp = "20200304 085745";
                        assertCtx.DateKey = 20200304;
                        assertCtx.TimeKey = 85722;
                        AssertMock(assertCtx, stuff, string.Format("{0} Merged DeviceFact", testContext));
                        AssertFacts(assertCtx, stuff, string.Format("{0} Merged DeviceFact", testContext));
                        // Only the merged device expectations are stored, under the key
                        // DeviceFacts; the per-device set above is checked but not kept.
                        mCallBible.Facts.Add("DeviceFacts", assertCtx);
                        stuff.Clear();
                        stuff = null;
                    }
                }
            }
        }
    }
}

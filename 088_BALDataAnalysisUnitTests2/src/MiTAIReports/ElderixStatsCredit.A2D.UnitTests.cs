/*
 * Checks the statistics built for an ACD call that enters queue 1700, is offered in turn to agent
 * groups 100, 101 and 102, and is answered by device 1001. Setup registers an extension, agent and
 * queue through yf, then reloads statsMgr, and GetStats is passed the method's own name. Each fact
 * group (interaction, customer, queue, per-device and merged device) is turned into a dictionary
 * and its property count is checked. It is then compared against an ExpandoObject of expected
 * values through AssertMock and AssertFacts. Most groups are then added to mCallBible.Facts under
 * a group name.
 */
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Dynamic;
using System;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        /// <summary>
        /// GetStats receives this method's name and every assertion message is built from it, so
        /// renaming the method changes both.
        /// </summary>
        [Test] 
        public void ACDCallQueue1AG3Agt3()
        {
            // The extension, agent and queue are added before statsMgr.Load so that the reload
            // picks them up.
            yf.AddExtn(Global.YoursiteDS, "2", "1002", ExtensionTypes.Mobile);
            yf.AddAgent(Global.YoursiteDS, 1002, true, true, "2");
            // The queue number 1700 must match the DNIS expected below and the key looked up in
            // QueueFacts.
            yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "P100", "1700");
            statsMgr.Load();



            //Given
            string mname = System.Reflection.MethodBase.GetCurrentMethod().Name;

            //When
            MitaiCallStats mstats = this.GetStats(mname);

            //Then
            Assert.IsNotNull(mstats);

            // The id is used as the prefix of every assertion message in this test.
            string id = string.Format("CallScenarioCrediting.{0}", mname);
            // The mock is replaced with a new ExpandoObject before each fact group, so no expected
            // property carries over from an earlier group and each object stored in mCallBible
            // stays separate.
            dynamic mock = new ExpandoObject();
            Dictionary<string, string> infacts;
            InteractionFacts i = mstats.InteractionFacts;
                infacts = i.ToDictionary(true);
                // The count guards against properties being added to or removed from
                // InteractionFacts; the six properties set on the mock below equal this count.
                Assert.IsTrue(infacts.Count == 6, string.Format("[{0}] Interaction Fact property count has changed [{1}]", id, infacts.Count));
                // The interaction ID is generated at run time, so it is copied from the actual
                // fact and only the fixed fields are really checked.
                mock.InteractionID = i.InteractionID;
                // The start and end times are 40 seconds apart (122841 to 122921).
                mock.StartTime = "20200304 122841";
                mock.EndTime = "20200304 122921";
                mock.DNIS = "1700";
                mock.ANI = "1234567";
                mock.CallerID = "C.Customer";


                this.AssertMock(infacts, mock, string.Format("{0} InteractionFact", id));

            this.AssertFacts(infacts, mock, string.Format("{0} InteractionFact", id));
            mCallBible.Facts.Add("InteractionFacts", mock);

            CustomerFacts cf = mstats.CustomerFacts;
            infacts = cf.ToDictionary();
            // CustomerFacts exposes 13 properties, but the mock below sets only 10 of them.
            Assert.IsTrue(infacts.Count == 13, string.Format("[{0}] Customer Fact property count has changed [{1}]", id, infacts.Count));

            mock = new ExpandoObject();
                // The interaction key is copied from the actual fact, since the value only exists
                // at run time.
                mock.InteractionKey = cf.InteractionKey;
                mock.CallerNumber = "1234567";
                mock.OtherPartyDN = "1001";
                mock.GlobalCallID = "B3B229693A7907F2A364";
                mock.IsInternal = false;
                // Offered at 122841 and answered at 122908 gives 27 seconds, the TimeToAnswer
                // expected in the queue fact.
                mock.OfferedTimeStamp = "20200304 122841";
                mock.AnsweredTimeStamp = "20200304 122908";
                mock.CompletedTimeStamp = "20200304 122921";
                // DateKey and TimeKey are the offered timestamp split into integers: 20200304 and
                // 122841.
                mock.DateKey = 20200304;
                mock.TimeKey = 122841;

                this.AssertMock(infacts, mock, string.Format("{0} CustomerFact", id));

            this.AssertFacts(infacts, mock, string.Format("{0} CustomerFact", id));
            mCallBible.Facts.Add("CustomerFacts", mock);

            Dictionary<string, Dictionary<string, QueueFacts>> qfacts = mstats.QueueFacts;
            // Exactly one queue is expected, keyed by its number, with one inner entry.
            Assert.AreEqual(1, qfacts.Count, "AllQueueFacts.Count");
            Assert.IsTrue(qfacts.ContainsKey("1700"), "AllQueueFacts.ContainsKey(1700)");
            Assert.AreEqual(1, qfacts["1700"].Values.Count, "AllQueueFacts[1700].Values.Count");

            foreach (KeyValuePair<string, Dictionary<string, QueueFacts>> keyPair in qfacts)
            {
                if (keyPair.Key == "1700")
                {
                    foreach (KeyValuePair<string, QueueFacts> deviceFactTypeGroupIDPair in keyPair.Value)
                    {
                        QueueFacts qFact = deviceFactTypeGroupIDPair.Value;
                        infacts = qFact.ToDictionary();
                        // A change in the 36 QueueFacts properties fails here before any value is
                        // compared.
                        Assert.IsTrue(infacts.Count == 36, string.Format("{0} QueueFacts Property Count has changed [{1}]", id, infacts.Count));
                        Assert.IsTrue(qFact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        Assert.IsTrue(qFact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");

                        mock = new ExpandoObject();
                            mock.QueueInteractionKey = qFact.QueueInteractionKey;
                            mock.InteractionKey = qFact.InteractionKey;
                            mock.NodeID = "1";
                            mock.QueueID = "1700";
                            // TimeToAnswer is 122908 minus 122841, which is 27 seconds.
                            mock.TimeToAnswer = 27;
                            mock.AnswerCount = 1;
                            // The call is offered to groups 100, 101 and 102 ten seconds apart
                            // (122842, 122852, 122902), and the third group answers.
                            mock.AnsweringAgentGroup = "102";
                            mock.AgentGroup1 = "100";
                            mock.AgentGroup2 = "101";
                            mock.AgentGroup3 = "102";
                            mock.OfferedToAgentGroup1TimeStamp = "20200304 122842";
                            mock.OfferedToAgentGroup2TimeStamp = "20200304 122852";
                            mock.OfferedToAgentGroup3TimeStamp = "20200304 122902";
                            mock.DateKey = 20200304;
                            mock.TimeKey = 122841;

                        this.AssertMock(infacts, mock, string.Format("{0} QueueFact", id));
                        this.AssertFacts(infacts, mock, string.Format("{0} QueueFact", id));
                        mCallBible.Facts.Add("QueueFacts", mock);
                        // infacts is cleared and nulled after each queue fact; every later use
                        // assigns it again before reading.
                        infacts.Clear();
                        infacts = null;
                    }
                }
            }

            Dictionary<string, Dictionary<string, DeviceFacts>> dfacts = mstats.DeviceFacts;
            // Exactly one device entry is expected, keyed by the answering device 1001.
            Assert.AreEqual(1, dfacts.Count, "AllDevicesFacts.Count");
            Assert.IsTrue(dfacts.ContainsKey("1001"), "AllDevicesFacts.ContainsKey(1002)");
            Assert.AreEqual(1, dfacts["1001"].Values.Count, "AllDevicesFacts[1002].Values.Count");
            foreach (KeyValuePair<string, Dictionary<string, DeviceFacts>> keyPair in dfacts)
            {
                if (keyPair.Key == "1001")
                {
                    // Taking element 0 directly is enough, because the assertion above requires
                    // exactly one value under 1001.
                    DeviceFacts dFact = dfacts["1001"].Values.ElementAt(0);
                    infacts = dFact.ToDictionary();
                    Assert.IsTrue(infacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", id, infacts.Count));
                    Assert.IsTrue(dFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(dFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                                mock = new ExpandoObject();
                                mock.DeviceInteractionKey = dFact.DeviceInteractionKey;
                                mock.InteractionKey = dFact.InteractionKey;
                                mock.QueueInteractionKey = dFact.QueueInteractionKey;
                                // OtherPartyDN on the device leg is the caller's number, while the
                                // customer fact's OtherPartyDN is the device 1001.
                                mock.OtherPartyDN = "1234567";
                                mock.GlobalCallID = "B3B229693A7907F2A364";
                                // The device leg expects NodeID 2, while the queue fact expects
                                // NodeID 1.
                                mock.NodeID = "2";
                                mock.DeviceID = "1001";
                                // Ringing runs from the offer to group 102 at 122902 until the
                                // answer at 122908, which gives 6 seconds.
                                mock.ACDRingingTime = 6; 
                                mock.ACDCount = 1;
                                // ACDDuration runs from the answer at 122908 to the hangup at
                                // 122921, which gives 13 seconds.
                                mock.ACDDuration = 13;
                                mock.WorkTimerCount = 1;
                                mock.WorkTimerDuration = 5;
                                mock.HangupTimeStamp = "20200304 122921";
                                mock.CompleteTimeStamp = "20200304 122921";
                                mock.DateKey = 20200304;
                                // TimeKey 122902 is the time the call was offered to the answering
                                // group, not the time the call started.
                                mock.TimeKey = 122902;
                                this.AssertMock(infacts, mock, string.Format("{0} DeviceFact Legs", id));
                                this.AssertFacts(infacts, mock, string.Format("{0} DeviceFact Legs", id));
                    // infacts is released the same way as after the queue facts.
                    infacts.Clear();
                    infacts = null;
                }
            }

            // The merged list is expected to hold one entry, for device 1001.
            List<DeviceFacts> mfacts = mstats.MergedDeviceFacts;
            Assert.AreEqual(1, mfacts.Count, "MergedDevicesFacts.Count");
            Assert.IsNotNull(mfacts.Find(item => item.DeviceID == "1001"));
            foreach (DeviceFacts mFact in mfacts)
            {
                if (mFact.DeviceID == "1001")
                {
                    infacts = mFact.ToDictionary();
                    Assert.IsTrue(infacts.Count == 67, string.Format("[{0}] Device Fact property count has changed [{1}]", id, infacts.Count));
                    Assert.IsTrue(mFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    Assert.IsTrue(mFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    // The merged fact expects the same values as the per-device leg, but this mock
                    // does not set OtherPartyDN or GlobalCallID.
                    mock = new ExpandoObject();
                    mock.DeviceInteractionKey = mFact.DeviceInteractionKey;
                    mock.InteractionKey = mFact.InteractionKey;
                    mock.QueueInteractionKey = mFact.QueueInteractionKey;
                    mock.NodeID = "2";
                    mock.DeviceID = "1001";
                    mock.ACDRingingTime = 6;
                    mock.ACDCount = 1;
                    mock.ACDDuration = 13;
                    mock.WorkTimerCount = 1;
                    mock.WorkTimerDuration = 5;
                    mock.HangupTimeStamp = "20200304 122921";
                    mock.CompleteTimeStamp = "20200304 122921";
                    mock.DateKey = 20200304;
                    mock.TimeKey = 122902;
                    this.AssertMock(infacts, mock, string.Format("{0} Merged DeviceFact", id));
                    this.AssertFacts(infacts, mock, string.Format("{0} Merged DeviceFact", id));
                    // Only the merged device fact is stored under DeviceFacts; the per-device leg
                    // checked above is not added to mCallBible.
                    mCallBible.Facts.Add("DeviceFacts", mock);
                    infacts.Clear();
                    infacts = null;
                }
            }
        }
    }
}

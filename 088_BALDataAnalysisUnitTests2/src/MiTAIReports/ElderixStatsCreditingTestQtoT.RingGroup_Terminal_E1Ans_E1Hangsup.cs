/*
 * Checks the statistics produced for a call that reaches messaging port 1313, is blind-transferred
 * into ring group 3303, and is answered and ended by member extension 6304. First it builds the
 * configuration through yf: two extensions, the port, a schedule and the ring group with both
 * extensions as members. It then calls statsMgr.Load() and fetches this scenario's stats by the
 * test method's name. Each fact table is checked in turn: interaction, customer, queue, per-leg
 * device, and merged device facts. Each section checks the property count and the non-empty keys,
 * fills an ExpandoObject with expected values, and compares it through AssertMock and AssertFacts.
 * Some of the expected objects are then stored in mCallBible.Facts.
 */
using jaltaRen.UnitTests.Common;
using System.Dynamic;
using System.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;
using nunit = NUnit.Framework;
using bal = jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Holds legs where terminations occur to the same terminal extn
    /// </summary>
    [nunit.TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [nunit.Test]
        public void RingGroup_Terminal_E1Ans_E1Hangsup()
        {
            dynamic dynamic = new ExpandoObject();
            // Both ring group members are added as Voicemail extensions. Only 6304 later shows up
            // in the device facts; 6303 is configured but never credited.
            yf.AddExtn(Global.YoursiteDS, "1", "6303", bal.ExtensionTypes.Voicemail);
            yf.AddExtn(Global.YoursiteDS, "1", "6304", bal.ExtensionTypes.Voicemail);
            // 1313 is the number the caller dialled: it appears below as the interaction DNIS and
            // as the device that transfers the call out to the queue.
            yf.AddMessagingPort(Global.YoursiteDS, mMediaservers["1"].PKey, "1313");
            Dictionary<string, string> keyValuePairs;
            // Reuses the first existing exclusion list when the table already has rows, so
            // repeated setups in one data set do not pile up lists. Otherwise it creates one
            // through yf.
            Guid schedule_ExclusionDaysList_PKeyID = Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList.Count > 0 ? Global.YoursiteDS.tblConfig_Schedule_ExclusionDaysList[0].PKey : yf.AddExclusionList(Global.YoursiteDS);
            // The schedule is created with seven identical (0, 90, true) groups and is tied to the
            // exclusion list chosen above.
            Guid schedule_PKeyID = yf.AddSchedule(Global.YoursiteDS, schedule_ExclusionDaysList_PKeyID, "Test"
                , 0, 90, true
                , 0, 90, true
                , 0, 90, true
                , 0, 90, true
                , 0, 90, true
                , 0, 90, true
                , 0, 90, true
                );
            // Ring group 3303 uses the new schedule and media server "1". Its number 3303 is the
            // queue key that QueueFacts and TransferOutToQueue are expected to carry.
            Guid ringGrp_PKeyID = yf.AddRingGroup(Global.YoursiteDS, "3303", schedule_PKeyID, "3303", mMediaservers["1"].PKey, "");
            // Members are passed by number as integers, unlike the string numbers used when the
            // extensions were created.
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6303, ringGrp_PKeyID);
            yf.AddExtensionToRingGroup(Global.YoursiteDS, 6304, ringGrp_PKeyID);
            // The configuration rows must all be added before Load, or the stats would be computed
            // without the ring group and its members.
            statsMgr.Load();
            // The method name is both the lookup key for GetStats and part of every assertion
            // prefix, so renaming the test changes which stats are fetched.
            var methodName = MethodBase.GetCurrentMethod().Name;
            var myStats = GetStats(methodName);
            // Fails early with a clear message, since every later section dereferences myStats.
            nunit.Assert.IsNotNull(myStats, "Stats is NULL");
            nunit.Assert.IsNotNull(myStats.DeviceMgr, "DeviceMgr is NULL");
            var prefix = $"CallScenarioCrediting.{methodName}";

            #region InteractionFacts Checks
            //This assertion is to ensure if any attributes change we will deal with the ReportCalcs
            var factsInteraction = myStats.InteractionFacts;
            // Interaction facts are the only ones converted with ToDictionary(true); every other
            // fact table uses the parameterless overload.
            keyValuePairs = factsInteraction.ToDictionary(true);
            // The fixed count of 6 guards against silently added or removed fact properties, which
            // would also need handling in the report calculations.
            nunit.Assert.IsTrue(keyValuePairs.Count == 6, $"[{prefix}] Interaction Fact property count has changed [{keyValuePairs.Count}]");
            dynamic = new ExpandoObject();
            // The InteractionID is generated, so it is copied from the actual fact and can never
            // cause a mismatch.
            dynamic.InteractionID = factsInteraction.InteractionID;
            dynamic.ANI = "6135550142";
            dynamic.DNIS = "1313";
            // The interaction runs from 15:08:55 to 15:09:29, 34 seconds in all. These same bounds
            // reappear as the customer offered and completed times.
            dynamic.StartTime = "20200409 150855";
            dynamic.EndTime = "20200409 150929";
            dynamic.CallerID = "Private";
            AssertMock(this, keyValuePairs, dynamic, $"{prefix} InteractionFacts");
            AssertFacts(this, keyValuePairs, dynamic, $"{prefix} InteractionFacts");

            // Only the expected object is kept in mCallBible.Facts; the dictionary cleared next is
            // not referenced by it.
            mCallBible.Facts.Add("InteractionFacts", dynamic);
            factsInteraction = null;
            keyValuePairs.Clear();
            keyValuePairs = null;
            #endregion

            #region CustomerFacts Checks
            //This assertion is to ensure if any attributes change we will deal with the ReportCalcs
            var customerFact = myStats.CustomerFacts;
            // The property count here is 13 while only 10 expected values are set, so the unset
            // properties are left to AssertMock and AssertFacts to judge.
            keyValuePairs = customerFact.ToDictionary();
            nunit.Assert.IsTrue(customerFact.InteractionKey != Guid.Empty, "cFact.InteractionKey != Guid.Empty");
            nunit.Assert.IsTrue(keyValuePairs.Count == 13, $"[{prefix}] CustomerFact Fact property count has changed [{keyValuePairs.Count}]");
            dynamic = new ExpandoObject();
            dynamic.InteractionKey = customerFact.InteractionKey;
            dynamic.CallerNumber = "6135550142";
            dynamic.IsInternal = false;
            // The other party is the answering member 6304, not the dialled port 1313 or the queue
            // 3303.
            dynamic.OtherPartyDN = "6304";
            dynamic.GlobalCallID = "3B45F580D65B04A2F076";
            dynamic.OfferedTimeStamp = "20200409 150855";
            // Answered at 15:09:06, 11 seconds after the offer at 15:08:55. That time includes the
            // 4 seconds before the transfer and 7 seconds of queue ringing.
            dynamic.AnsweredTimeStamp = "20200409 150906";
            dynamic.CompletedTimeStamp = "20200409 150929";
            // DateKey and TimeKey are the yyyyMMdd and HHmmss parts of OfferedTimeStamp.
            dynamic.DateKey = 20200409;
            dynamic.TimeKey = 150855;
            AssertMock(this, keyValuePairs, dynamic, $"{prefix} CustomerFacts");
            AssertFacts(this, keyValuePairs, dynamic, $"{prefix} CustomerFacts");

            mCallBible.Facts.Add("CustomerFacts", dynamic);
            customerFact = null;
            keyValuePairs.Clear();
            keyValuePairs = null;
            #endregion

            #region QueueFacts Checks
            //This assertion is to ensure if any attributes change we will deal with the ReportCalcs
            var allQueueFacts = myStats.QueueFacts;
            // Exactly one queue, holding exactly one fact, is expected, so the loop below adds
            // "QueueFacts" to mCallBible.Facts only once.
            nunit.Assert.AreEqual(allQueueFacts.Count, 1, "AllQueueFacts.Count");
            nunit.Assert.IsTrue(allQueueFacts.ContainsKey("3303"), "AllQueueFacts.ContainsKey(5501)");
            nunit.Assert.AreEqual(allQueueFacts["3303"].Values.Count, 1, "AllQueueFacts[3303].Values.Count");
            // Holds the queue fact's key so that the merged 6304 fact can later be required to
            // carry the same QueueInteractionKey.
            var queueInteractionKey = Guid.Empty;

            // Only the 3303 entry is examined; after the count check above, no other queue can
            // exist.
            foreach (var qMainKvp in allQueueFacts)
            {
                if (qMainKvp.Key == "3303")
                {
                    foreach (var qDevKvp in qMainKvp.Value)
                    {
                        var fact = qDevKvp.Value;
                        keyValuePairs = fact.ToDictionary();
                        nunit.Assert.IsTrue(keyValuePairs.Count == 36, $"{prefix} QueueFacts Property Count has changed [{keyValuePairs.Count}]");
                        nunit.Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "qFact.QueueInteractionKey != Guid.Empty");
                        nunit.Assert.IsTrue(fact.InteractionKey != Guid.Empty, "qFact.InteractionKey != Guid.Empty");
                        queueInteractionKey = fact.QueueInteractionKey;
                        dynamic = new ExpandoObject();
                        dynamic.QueueInteractionKey = fact.QueueInteractionKey;
                        dynamic.InteractionKey = fact.InteractionKey;
                        dynamic.NodeID = "1";
                        dynamic.QueueID = "3303";
                        // TimeToAnswer 7 is the time from queue entry at 15:08:59 (TimeKey) to the
                        // answer at 15:09:06.
                        dynamic.TimeToAnswer = 7;
                        dynamic.AnswerCount = 1;
                        dynamic.TransferInCount = 1;
                        // The call enters the queue by a blind transfer from port 1313, which
                        // matches 1313's second leg with TransferOutToQueue 3303.
                        dynamic.TransferInFromDevice = "1313";
                        dynamic.TransferInIsBlindTransfer = 1;
                        dynamic.DateKey = 20200409;
                        dynamic.TimeKey = 150859;
                        AssertMock(this, keyValuePairs, dynamic, $"{prefix} QueueFacts");
                        AssertFacts(this, keyValuePairs, dynamic, $"{prefix} QueueFacts");

                        mCallBible.Facts.Add("QueueFacts", dynamic);
                        keyValuePairs.Clear();
                        keyValuePairs = null;

                    }
                    
                }
            }
            #endregion

            #region DeviceFacts Checks
            //This assertion is to ensure if any attributes change we will deal with the ReportCalcs
            var allDeviceFacts = myStats.DeviceFacts;
            // Only 1313 and 6304 have device facts; 1313 is expected to have two legs and 6304
            // one.
            nunit.Assert.AreEqual(allDeviceFacts.Count, 2, "AllDevicesFacts.Count");
            nunit.Assert.IsTrue(allDeviceFacts.ContainsKey("1313"), "AllDevicesFacts.ContainsKey(1313)");
            nunit.Assert.AreEqual(allDeviceFacts["1313"].Values.Count, 2, "AllDevicesFacts[1313].Values.Count");
            nunit.Assert.IsTrue(allDeviceFacts.ContainsKey("6304"), "AllDevicesFacts.ContainsKey(6304)");
            nunit.Assert.AreEqual(allDeviceFacts["6304"].Values.Count, 1, "AllDevicesFacts[6304].Values.Count");

            foreach (var dMainKvp in allDeviceFacts)
            {
                if (dMainKvp.Key == "1313")
                {
                    // Legs are taken by position with ElementAt, so this check depends on the
                    // enumeration order of the inner collection. Leg 1 is the direct call from the
                    // caller.
                    var fact = dMainKvp.Value.Values.ElementAt(0);
                    keyValuePairs = fact.ToDictionary();
                    nunit.Assert.IsTrue(keyValuePairs.Count == 67, $"[{prefix}] Device Fact property count has changed [{keyValuePairs.Count}]");
                    nunit.Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    // The first 1313 leg is outside any queue, so its QueueInteractionKey must
                    // stay empty; the second leg below must have one.
                    nunit.Assert.IsTrue(fact.QueueInteractionKey == Guid.Empty, "dFact.QueueInteractionKey == Guid.Empty");
                    dynamic = new ExpandoObject();
                    dynamic.DeviceInteractionKey = fact.DeviceInteractionKey;
                    dynamic.InteractionKey = fact.InteractionKey;
                    dynamic.QueueInteractionKey = fact.QueueInteractionKey;
                    dynamic.OtherPartyDN = "6135550142";
                    dynamic.GlobalCallID = "3B45F580D65B04A2F026";
                    dynamic.NodeID = "1";
                    dynamic.DeviceID = "1313";
                    // Leg 1 is credited as non-ACD time at the port, ending at 15:08:59 when the
                    // call is handed to the queue.
                    dynamic.NonACDRingingTime = 2;
                    dynamic.NonACDCount = 1;
                    dynamic.NonACDDuration = 2;
                    dynamic.CompleteTimeStamp = "20200409 150859";
                    dynamic.HangupTimeStamp = "20200409 150859";
                    dynamic.DateKey = 20200409;
                    dynamic.TimeKey = 150855;
                    AssertMock(this, keyValuePairs, dynamic, $"{prefix} DeviceFact Legs {dMainKvp.Key}");
                    AssertFacts(this, keyValuePairs, dynamic, $"{prefix} DeviceFact Legs {dMainKvp.Key}");

                    keyValuePairs.Clear();
                    keyValuePairs = null;

                    //Leg 2
                    fact = dMainKvp.Value.Values.ElementAt(1);
                    keyValuePairs = fact.ToDictionary();
                    nunit.Assert.IsTrue(keyValuePairs.Count == 67, $"[{prefix}] Device Fact property count has changed [{keyValuePairs.Count}]");
                    nunit.Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic = new ExpandoObject();
                    dynamic.DeviceInteractionKey = fact.DeviceInteractionKey;
                    dynamic.InteractionKey = fact.InteractionKey;
                    dynamic.QueueInteractionKey = fact.QueueInteractionKey;
                    dynamic.OtherPartyDN = "3303";
                    dynamic.GlobalCallID = "3B45F580D65B04A2F071";
                    dynamic.NodeID = "1";
                    dynamic.DeviceID = "1313";
                    dynamic.TransferOutCount = 1;
                    dynamic.TransferOutToQueue = "3303";
                    // The transfer is counted once and is marked as having completed
                    // (transferred).
                    dynamic.TransferOutResultIsTransferred = 1;
                    dynamic.CompleteTimeStamp = "20200409 150859";
                    dynamic.HangupTimeStamp = "20200409 150859";
                    dynamic.DateKey = 20200409;
                    dynamic.TimeKey = 150859;
                    AssertMock(this, keyValuePairs, dynamic, $"{prefix} DeviceFact Legs {dMainKvp.Key}");
                    AssertFacts(this, keyValuePairs, dynamic, $"{prefix} DeviceFact Legs {dMainKvp.Key}");

                    keyValuePairs.Clear();
                    keyValuePairs = null;

                } //end if (dMainKvp.Key == "1313")


                // The answering member's single leg is credited as ACD because it was reached
                // through the ring group.
                if (dMainKvp.Key == "6304")
                {
                    var fact = dMainKvp.Value.Values.ElementAt(0);
                    keyValuePairs = fact.ToDictionary();
                    nunit.Assert.IsTrue(keyValuePairs.Count == 67, $"[{prefix}] Device Fact property count has changed [{keyValuePairs.Count}]");
                    nunit.Assert.IsTrue(fact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(fact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(fact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic = new ExpandoObject();
                    dynamic.DeviceInteractionKey = fact.DeviceInteractionKey;
                    dynamic.InteractionKey = fact.InteractionKey;
                    dynamic.QueueInteractionKey = fact.QueueInteractionKey;
                    dynamic.OtherPartyDN = "6135550142";
                    dynamic.GlobalCallID = "3B45F580D65B04A2F076";
                    dynamic.NodeID = "1";
                    dynamic.DeviceID = "6304";
                    dynamic.DateKey = 20200409;
                    // TimeKey 15:08:59 is when the call entered the queue, not the 15:09:06 answer
                    // time.
                    dynamic.TimeKey = 150859;
                    dynamic.ACDCount = 1;
                    // ACDDuration 23 runs from the answer at 15:09:06 to hang-up at 15:09:29;
                    // ACDRingingTime 7 equals the queue's TimeToAnswer.
                    dynamic.ACDDuration = 23;
                    dynamic.ACDRingingTime = 7;
                    dynamic.CompleteTimeStamp = "20200409 150929";
                    dynamic.HangupTimeStamp = "20200409 150929";
                    AssertMock(this, keyValuePairs, dynamic, $"{prefix} DeviceFacts {dMainKvp.Key}");
                    AssertFacts(this, keyValuePairs, dynamic, $"{prefix} DeviceFacts {dMainKvp.Key}");

                    keyValuePairs.Clear();
                    keyValuePairs = null;

                } //end if (dMainKvp.Key == "6304")

            } //end foreach
            #endregion

            #region MergedDeviceFacts Checks
            //This assertion is to ensure if any attributes change we will deal with the ReportCalcs
            var mergedFacts = myStats.MergedDeviceFacts;
            // Merging collapses legs per device, so 1313's two legs become one fact and the count
            // stays at 2.
            nunit.Assert.AreEqual(mergedFacts.Count, 2, "MergedDevicesFacts.Count");
            nunit.Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "1313"));
            nunit.Assert.IsNotNull(mergedFacts.Find(item => item.DeviceID == "6304"));

            foreach (var mergedFact in mergedFacts)
            {
                // The merged 1313 fact combines both legs: the non-ACD fields of leg 1, the
                // transfer-out fields of leg 2, the earlier TimeKey 15:08:55, and the non-empty
                // queue key from leg 2.
                if (mergedFact.DeviceID == "1313")
                {
                    keyValuePairs = mergedFact.ToDictionary();
                    nunit.Assert.IsTrue(keyValuePairs.Count == 67, $"[{prefix}] Device Fact property count has changed [{keyValuePairs.Count}]");
                    nunit.Assert.IsTrue(mergedFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(mergedFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(mergedFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic = new ExpandoObject();
                    dynamic.DeviceInteractionKey = mergedFact.DeviceInteractionKey;
                    dynamic.InteractionKey = mergedFact.InteractionKey;
                    dynamic.QueueInteractionKey = mergedFact.QueueInteractionKey;
                    // Unlike the per-leg checks, OtherPartyDN and GlobalCallID are not given
                    // expected values for merged facts.
                    dynamic.NodeID = "1";
                    dynamic.DeviceID = "1313";
                    dynamic.NonACDCount = 1;
                    dynamic.NonACDRingingTime = 2;
                    dynamic.NonACDDuration = 2;
                    dynamic.CompleteTimeStamp = "20200409 150859";
                    dynamic.HangupTimeStamp = "20200409 150859";
                    dynamic.TransferOutCount = 1;
                    dynamic.TransferOutToQueue = "3303";
                    dynamic.TransferOutResultIsTransferred = 1;
                    dynamic.DateKey = 20200409;
                    dynamic.TimeKey = 150855;
                    AssertMock(this, keyValuePairs, dynamic, $"{prefix} MergedDeviceFacts {mergedFact.DeviceID}");
                    AssertFacts(this, keyValuePairs, dynamic, $"{prefix} MergedDeviceFacts {mergedFact.DeviceID}");

                    // Merged device expectations are stored under numbered keys, one per device;
                    // the per-leg device expectations are not stored.
                    mCallBible.Facts.Add("DeviceFacts1", dynamic);
                    keyValuePairs.Clear();
                    keyValuePairs = null;

                } //end if (mergedFact.DeviceID == "1313")

                if (mergedFact.DeviceID == "6304")
                {
                    keyValuePairs = mergedFact.ToDictionary();
                    nunit.Assert.IsTrue(keyValuePairs.Count == 67, $"[{prefix}] Device Fact property count has changed [{keyValuePairs.Count}]");
                    nunit.Assert.IsTrue(mergedFact.DeviceInteractionKey != Guid.Empty, "dFact.DeviceInteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(mergedFact.InteractionKey != Guid.Empty, "dFact.InteractionKey != Guid.Empty");
                    nunit.Assert.IsTrue(mergedFact.QueueInteractionKey != Guid.Empty, "dFact.QueueInteractionKey != Guid.Empty");
                    dynamic = new ExpandoObject();
                    dynamic.DeviceInteractionKey = mergedFact.DeviceInteractionKey;
                    dynamic.InteractionKey = mergedFact.InteractionKey;
                    // Uses the key captured from the queue fact rather than the fact's own value,
                    // so a merged 6304 fact linked to a different queue interaction fails here.
                    dynamic.QueueInteractionKey = queueInteractionKey;
                    dynamic.NodeID = "1";
                    dynamic.DeviceID = "6304";
                    dynamic.DateKey = 20200409;
                    dynamic.TimeKey = 150859;
                    dynamic.ACDCount = 1;
                    dynamic.ACDDuration = 23;
                    // These ACD values repeat the per-leg 6304 expectations, since a single leg is
                    // unchanged by merging.
                    dynamic.ACDRingingTime = 7;
                    dynamic.CompleteTimeStamp = "20200409 150929";
                    dynamic.HangupTimeStamp = "20200409 150929";
                    AssertMock(this, keyValuePairs, dynamic, $"{prefix} MergedDeviceFacts {mergedFact.DeviceID}");
                    AssertFacts(this, keyValuePairs, dynamic, $"{prefix} MergedDeviceFacts {mergedFact.DeviceID}");

                    mCallBible.Facts.Add("DeviceFacts2", dynamic);
                    keyValuePairs.Clear();
                    keyValuePairs = null;

                } //end if (mergedFact.DeviceID == "6304")
            }

            #endregion

        }
    }
}

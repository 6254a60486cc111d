/*
 * Unit tests that drive the fixture's data feeder, df, and its conversation tracker through a
 * small device that records every event credited to it. Two tests inject events live: one with the
 * feed running, and one with the feed stopped and then restarted. A third test replays the same
 * kind of events from three JSON-lines temp files, then checks how many events the device received
 * and the order they arrived in. A fourth test injects a fixed list of JSON trace records, moves
 * the test tracker's clock forward and expects no calls left slated for finish. The feeder state
 * each test sets (stopped, replaying, started again) decides what its later asserts expect, so the
 * order of calls inside each test matters.
 */
using Csla;
using Csla.C5;
using Elderix.PlatformGateway.Messaging;
using NUnit.Framework;
using NUnit.Framework.Constraints;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections;
using System.IO;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests.Event
{
    /// <summary>
    /// The fixture inherits df, mStats, fsMedia1 and the InjectConversationEvent overloads from
    /// OffboardTesterBase, because none of them is declared in this class. The tests keep no shared
    /// state of their own. Each one builds its own DataFeederTestDevice and reads that device's
    /// counts. If the device were moved into a field, mEventsCredited would keep appending across
    /// tests, and the fixed totals of 0, 1000, 3000 and 4000 would no longer hold.
    /// </summary>
    [TestFixture]
    class DataFeederTests : OffboardTesterBase
    {
        /// <summary>
        /// Tests the real-time path. With filtering off and the feed left running, the count is
        /// asserted straight after the injection loop, with no wait and no Start call. The test
        /// therefore expects each event to reach the device before InjectConversationEvent returns.
        /// If delivery became delayed or moved to another thread, this assert would see fewer than
        /// 1000 events.
        /// </summary>
        [Test]
        public void TestRealTimeDataFeeder()
        {
            // Disable filtering.
            df.KillPostFilter();
            // A fixed base instant keeps event times deterministic. Event i is stamped baseTime
            // plus i seconds, so the 1000 events have strictly increasing times from 0 s to 999 s
            // after the base, with no two events sharing a time.
            DateTime baseTime = new DateTime(2000, 1, 1);

            // Make up a new device
            DataFeederTestDevice device = new DataFeederTestDevice(fsMedia1, "1", "data feeder test device", mStats);

            // Inject a bunch of events.
            for (int i = 0; i < 1000; i++)
            {
                // Arguments are passed in the constructor's order: i % 10 cycles through 0 to 9, i
                // is passed unchanged, the time is baseTime plus i seconds, and the last value is
                // i as a string. The device is passed too, so the event is tied to it. For
                // example, i = 23 gives 3, 23, base + 23 s and "23".
                DataFeederTestEvents evt = new DataFeederTestEvents(i % 10, i, baseTime.AddSeconds(i), i.ToString(), device);
                // The event goes through the fixture's injection helper into df. The device counts
                // an event only when the feeder credits it, because DataFeederTestDevice accepts
                // every event in EventAffectsMe and appends each credited one in CreditConvEvent.
                InjectConversationEvent(evt);
            }

            // Verify that the device got all of the events.
            Assert.AreEqual(1000, device.NumEvents, "Test device should have received " + 1000.ToString() + " events.");
        }

        /// <summary>
        /// Tests the buffered path. The feed is stopped before injection, so the first assert
        /// expects none of the 1000 events to reach the device. The second assert expects all 1000
        /// once Start is called. The sequence is stop, inject, assert zero, start, assert 1000.
        /// Calling Start before the zero check, or injecting after Start, would stop testing that
        /// events are held while stopped and released on restart. The casts to DataFeeder throw
        /// InvalidCastException if df is any other type.
        /// </summary>
        [Test]
        public void TestBufferedDataFeeder()
        {
            // Disable filtering.
            df.KillPostFilter();
            // Uses the same base and spacing as the real-time test, so event i is stamped base + i
            // seconds. The two tests therefore differ only in whether the feed is running while
            // events are injected.
            DateTime baseTime = new DateTime(2000, 1, 1);

            // Make up a new device
            DataFeederTestDevice device = new DataFeederTestDevice(fsMedia1, "1", "data feeder test device", mStats);

            // Disable the real time feed.
            ((DataFeeder)df).Stop();

            // Inject a bunch of events.
            for (int i = 0; i < 1000; i++)
            {
                // Events are built exactly as in the real-time test, with i % 10, i, base + i
                // seconds and i as a string. Any difference in the device's count comes from the
                // stopped feed, not from the event data.
                DataFeederTestEvents evt = new DataFeederTestEvents(i % 10, i, baseTime.AddSeconds(i), i.ToString(), device);
                // While the feed is stopped, the test expects injected events to be held rather
                // than credited. The zero assert right after the loop expects that none have
                // leaked to the device. The note below explains that on Start the held events are
                // timed from the restart, not from their own event times.
                InjectConversationEvent(evt);
            }

            // Verify that the device got none of the events.
            Assert.AreEqual(0, device.NumEvents, "Test deviuce should have received no events since the real time feed should be stopped..");

            ((DataFeeder)df).Start();

            // NOTE: Normally, the slate time stamps the events so it can hold them the proper time based on their event time.
            // In the case of the dormant event, we're "starting" so all of the events now appear to us as though they
            // have just arrive, and therefore the slate will now hold them for the proper amount of milliseconds.  This is expected
            // to be an edge case, so for addition (no overhead) simplicity, we'll acknowledge this, and just describe it as a
            // limitation.

            // Verify that the device got all of the events.
            Assert.AreEqual(1000, device.NumEvents, "Test deviuce should have received " + 1000.ToString() + " events.");
        }

        /// <summary>
        /// Tests the file replay path. It writes 3000 events spread over three temporary JSON-lines
        /// files, registers the device with AddDeviceToCredit, has the feeder merge and replay the
        /// files, and checks the merged count and time order. It then injects 1000 live events that
        /// are expected to wait until Start. The steps must run in this order: the files are
        /// flushed and closed before PrepareReplayTest receives their names, and Replay comes after
        /// PrepareReplayTest. Unlike the other two feeder tests, this one registers the device
        /// explicitly.
        /// </summary>
        [Test]
        public void TestFiledDataFeeder()
        {
            // Disable filtering.
            df.KillPostFilter();
            // Sets the base for the file events. The event written for (i, j) is stamped base + (i
            // + j) seconds, so replayed times run from base + 0 s to base + 1001 s. The live
            // events injected later start at base + 3000 s, after every replayed time.
            DateTime baseTime = new DateTime(2000, 1, 1);

            // Create temporary files.
            String fn1 = Path.GetTempFileName();
            // Path.GetTempFileName creates an empty file and returns its path, so each of the
            // three names already exists on disk. The StreamWriter opened on it below overwrites
            // that empty file rather than creating a new one.
            String fn2 = Path.GetTempFileName();
            // This is the third temp file. The three paths are passed to PrepareReplayTest in the
            // order fn1, fn2, fn3 and deleted at the end of the test.
            String fn3 = Path.GetTempFileName();

            // Open the files.
            StreamWriter fs1 = new StreamWriter(fn1);
            // Each writer opens its temp file for overwrite with StreamWriter's default encoding.
            // Writing happens only through fsArray, so the j-th writer receives only the events
            // whose time offset includes j.
            StreamWriter fs2 = new StreamWriter(fn2);
            // The third writer is the one the inner loop reaches when j = 2. Its file holds the
            // events stamped base + (i + 2) seconds.
            StreamWriter fs3 = new StreamWriter(fn3);
            // The fsArray index matches the inner loop's j: fs1 gets j = 0, fs2 gets j = 1 and fs3
            // gets j = 2. fsArray.Count() later scales the expected replay total at 1000 events
            // per file, so adding a fourth writer here would raise both assertions together.
            StreamWriter[] fsArray = new StreamWriter[] { fs1, fs2, fs3 };

            // Write a json file
            for (int i = 0; i < 1000; i++)
            {
                // Make up some trace data.  Note that we going to write out 3,000 events here, but 
                // 1/3 of them in each file, which will all get merged, correctly.
                ConversationEvent cEvent = new ConversationEvent();
                // One ConversationEvent instance is reused for all three files and every i. This
                // works because ToJson turns it into a string that is written before the next pass
                // overwrites its fields. For i = 5, the three lines carry offsets of 5, 6 and 7
                // seconds and go to files 1, 2 and 3.
                for (int j = 0; j < 3; j++)
                {
                    // The event type is the file index cast to EventType, so each file holds a
                    // single type value: 0, 1 or 2.
                    cEvent.EventType = (EventType)j;
                    // The time is base + (i + j) seconds. Across the three files, a given second
                    // comes from up to three events. Second k has one event for k = 0, two for k =
                    // 1, three for each k from 2 to 999, two for k = 1000 and one for k = 1001.
                    // That adds up to 1 + 2 + 998 × 3 + 2 + 1 = 3000 events.
                    cEvent.Time = baseTime.AddSeconds(i + j);
                    // UserData repeats i + j, the same number of seconds as the time offset. This
                    // lets the verification loop check each event's timestamp against its own
                    // payload.
                    cEvent.UserData = i + j;
                    // A new ConnectionId is created on every pass and given the same i + j value
                    // as UserData. Every line therefore carries a call id that matches its
                    // payload.
                    ConnectionId connId = new ConnectionId();
                    // The CallId is the decimal string of i + j. The verification loop expects it
                    // to come back as the event's GlobalCallId and to equal UserData.ToString(),
                    // for example "7" and 7.
                    connId.CallId = (i + j).ToString();
                    // Attaches the connection id to the reused event so it is included in the JSON
                    // written on the next line.
                    cEvent.ConnectionID = connId;
                    // Each event is written as one JSON line. The expected count of 1000 per file
                    // assumes each line becomes exactly one replayed event. Because i rises in the
                    // outer loop, each file on its own is in increasing time order. The test
                    // expects the feeder to interleave the three files into one ordered stream.
                    fsArray[j].WriteLine(cEvent.ToJson());
                }
            }

            // Close the files.
            for (int i = 0; i < 3; i++)
            {
                // Flush pushes any lines still in the writer's buffer into the file. Without it
                // and the close below, the files could be incomplete when PrepareReplayTest reads
                // them.
                fsArray[i].Flush();
                // Close disposes the writer and its file stream. The temp files are then no longer
                // held open by this test when the feeder reads them or when File.Delete runs at
                // the end.
                fsArray[i].Close();
            }

            // Make up a new device
            DataFeederTestDevice device = new DataFeederTestDevice(fsMedia1, "1", "data feeder test device", mStats);

            // Add it to feed
            df.AddDeviceToCredit(device);

            // Prepare the test
            df.PrepareReplayTest(new string[] { fn1, fn2, fn3 });

            // Begin feeding events from the files.
            ((DataFeeder)df).Replay();

            // Inject a bunch of events for live events, and give enough time for the filter to process both a min slate is 2000 by default.
            for (int i = 3000; i < 4000; i++)
            {
                // The live events are numbered 3000 to 3999 and stamped base + 3000 s upward,
                // after every replayed time, whose maximum is base + 1001 s. Their numeric and
                // string arguments also fall outside the 0 to 1001 range used by the replayed
                // events, so the two sets cannot be mistaken for each other.
                DataFeederTestEvents evt = new DataFeederTestEvents(i % 10, i, baseTime.AddSeconds(i), i.ToString(), device);
                // These events are injected after Replay returns. The assert below expects exactly
                // 3000 credited events, so the test expects Replay to have delivered all file
                // events already and none of these live ones yet. The live ones are expected only
                // after Start, near the end of the test.
                InjectConversationEvent(evt);
            }

            // Verify that the device got all of the events.
            Assert.AreEqual(1000 * fsArray.Count() /* Number of replay events */ , device.NumEvents, "Test device should have received " + 1000.ToString() + " events.");

            // lastTime starts at DateTime.MinValue, so the first credited event passes the
            // ordering check whatever its time.
            DateTime lastTime = DateTime.MinValue;
            // count is the 1-based position of the current event in credit order. It decides which
            // events fall inside the checked window below.
            int count = 0;
            // sameTimeCount counts the events seen so far at the current second inside the window.
            // It resets after every third event, matching the three events per second in the body
            // of the data.
            int sameTimeCount = 0;
            // baseUserData starts at 2 because the window begins at position 4, the first of the
            // three events at second 2. Position 1 is second 0, and positions 2 and 3 are the two
            // events at second 1.
            int baseUserData = 2;
            // Walks the events in the order they were credited to the device. This checks the
            // feeder's delivery order, not any later sorting.
            foreach (var evt in device.mEventsCredited)
            {
                // The comparison is non-strict because three events share each second in the body
                // of the data. A strict less-than would fail on the second event at any such
                // second.
                Assert.That(lastTime <= evt.EventTime, "The event time stamps should all fall into the proper order.");
                // Remembers this event's time so the next event is compared against it.
                lastTime = evt.EventTime;
                // GlobalCallId must equal UserData as a string. Both were written as i + j, so a
                // mismatch means fields from different lines were paired, or the CallId did not
                // come through as GlobalCallId.
                Assert.AreEqual(evt.GlobalCallId, evt.UserData.ToString());

                // count is incremented before the window test, so the first event has position 1,
                // not 0.
                count++;
                // The window covers positions 4 to 2996, since NumEvents is 3000 here. Positions 1
                // to 3 (seconds 0, 1 and 1) and positions 2997 onward are left out. Inside the
                // window, position p is second (p − 4) / 3 + 2 using integer division. So
                // positions 4 to 6 are second 2, 7 to 9 are second 3, and 2996 is second 999. The
                // uneven tail, seconds 1000 and 1001, is at positions 2998 to 3000.
                if (count > 3 && count < device.NumEvents - 3)
                {
                    // The time must be exactly base + baseUserData seconds. For example, at
                    // position 7 baseUserData is 3, so the expected time is base + 3 s.
                    Assert.AreEqual(baseTime.AddSeconds(baseUserData), lastTime);
                    // UserData must equal the same second count, which ties the payload to the
                    // timestamp checked just above.
                    Assert.AreEqual(baseUserData, evt.UserData);
                    // Counts this event toward the current second's group of three.
                    sameTimeCount++;
                    // After the third event at a second, the expected second advances. Positions
                    // 4, 5 and 6 keep baseUserData at 2; the reset at position 6 makes position 7
                    // expect 3.
                    if (sameTimeCount == 3)
                    {
                        // Starts counting the next group of three from zero.
                        sameTimeCount = 0;
                        // Moves the expected second and UserData up by one for the next group.
                        baseUserData++;
                    }
                }
            }

            ((DataFeeder)df).Start();

            // After Start, the 1000 live events injected earlier are expected to have been
            // credited as well, for a total of 3 × 1000 + 1000 = 4000. The check runs right after
            // Start, so the test expects Start to deliver the held events before it returns.
            Assert.AreEqual(1000 * fsArray.Count() /* Number of replay events */ + 1000, device.NumEvents, "Test device should have received " + 1000.ToString() + " events.");

            // Remove the temporary files.
            File.Delete(fn1);
            // Removes the second temp file. All three writers were closed earlier, so this test no
            // longer holds any of the files open.
            File.Delete(fn2);
            // Removes the third temp file. The three deletes match the three GetTempFileName calls
            // one to one.
            File.Delete(fn3);
        }

        // Our conversation tracker relies heavily on time to determine if calls should or should not be ended.  This simple
        // test will take a set of events (generated by the test tool XMGEN & imported, slightly edited from actual gateway trace
        // data) and walk injects them for playback.  We expect that when we are done we should have no pending calls that haven't
        // been finished, and all calls will have been finished.

        [Test]
        public void TestCallFinish()
        {
            // Setup: base time for this is 12-08 17:21:31    Base time is: 12-08 17:26:49  !!!!!
            // 12-08 17:21:31
            string[] events = {
                "{\"T\":\"2014-12-09T03:21:31Z\",\"Cause\":120,\"CLD\":{\"GCId\":\"bfd62976-fe97-4557-afd4-ac07b942433e\"},\"CId\":{\"CId\":\"bfd62976-fe97-4557-afd4-ac07b942433e\"},\"DIds\":[{\"DT\":4,\"Id\":\"20000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"bfd62976-fe97-4557-afd4-ac07b942433e\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"OIP\":\"\",\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:49.436\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"bfd62976-fe97-4557-afd4-ac07b942433e\"},\"CId\":{\"CId\":\"bfd62976-fe97-4557-afd4-ac07b942433e\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"bfd62976-fe97-4557-afd4-ac07b942433e\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
  
                // 12-08 17:26:52
                "{\"T\":\"2014-12-09T03:26:52.515\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:52.515\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:52.515\",\"Cause\":77,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:53.316\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:53.316\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:53.836\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:53.836\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:26:53.856\",\"Cause\":77,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",

                 // 12-08 17:27:04
                "{\"T\":\"2014-12-09T03:27:04.876\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"cea39ff9-7d38-454e-82eb-79893fed9396\"},\"CId\":{\"CId\":\"cea39ff9-7d38-454e-82eb-79893fed9396\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cea39ff9-7d38-454e-82eb-79893fed9396\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"OIP\":\"\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:27:04.956\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cea39ff9-7d38-454e-82eb-79893fed9396\"},\"CId\":{\"CId\":\"cea39ff9-7d38-454e-82eb-79893fed9396\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cea39ff9-7d38-454e-82eb-79893fed9396\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:04.016\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cea39ff9-7d38-454e-82eb-79893fed9396\"},\"CId\":{\"CId\":\"cea39ff9-7d38-454e-82eb-79893fed9396\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cea39ff9-7d38-454e-82eb-79893fed9396\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                
                // 12-08 17:28:18
                "{\"T\":\"2014-12-09T03:28:18.615\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},\"CId\":{\"CId\":\"cb0111cd-a11c-48bd-b08b-285671659db3\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cb0111cd-a11c-48bd-b08b-285671659db3\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                // 12-08 17:28:21
                "{\"T\":\"2014-12-09T03:28:21.695\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:21.695\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:21.695\",\"Cause\":77,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:22.475\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:22.475\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:22.996\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:22.996\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:28:23.036\",\"Cause\":77,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 

                // 12-08 17:33:18
                "{\"T\":\"2014-12-09T03:33:18.196\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"eb530948-067c-4540-96cb-edd791610af8\"},\"CId\":{\"CId\":\"eb530948-067c-4540-96cb-edd791610af8\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"eb530948-067c-4540-96cb-edd791610af8\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                // 12-08 17:33:21
                "{\"T\":\"2014-12-09T03:33:21.315\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},\"CId\":{\"CId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:33:21.315\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},\"CId\":{\"CId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:33:21.315\",\"Cause\":77,\"CLD\":{\"GCId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},\"CId\":{\"CId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:33:22.095\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},\"CId\":{\"CId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:33:22.095\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},\"CId\":{\"CId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:33:22.635\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},\"CId\":{\"CId\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ece5a98d-6ca4-4b28-bff9-e098df57f6f9\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
  
                 // 12-09 9:35:11
                "{\"T\":\"2014-12-09T03:35:11Z\",\"Cause\":120,\"CLD\":{\"GCId\":\"2a08eb10-9f08-4d72-845f-3d00d5dbf4a9\"},\"CId\":{\"CId\":\"2a08eb10-9f08-4d72-845f-3d00d5dbf4a9\"},\"DIds\":[{\"DT\":4,\"Id\":\"20000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"2a08eb10-9f08-4d72-845f-3d00d5dbf4a9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"OIP\":\"\",\"SS\":3}",
                // 12-09 9:37:13
                "{\"T\":\"2014-12-09T03:37:13.456\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"2a08eb10-9f08-4d72-845f-3d00d5dbf4a9\"},\"CId\":{\"CId\":\"2a08eb10-9f08-4d72-845f-3d00d5dbf4a9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"2a08eb10-9f08-4d72-845f-3d00d5dbf4a9\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:37:15
                "{\"T\":\"2014-12-09T03:37:15.915\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:37:15.915\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:37:15.915\",\"Cause\":77,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:37:16.715\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:37:16.715\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:37:17.316\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:37:17.316\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:37:17.336\",\"Cause\":77,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                // 12-09 9:42:55
                "{\"T\":\"2014-12-09T03:42:55.616\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},\"CId\":{\"CId\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"93d9ca57-a90e-4c3a-9ba8-fe082110c8ef\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:42:59
                "{\"T\":\"2014-12-09T03:42:59.015\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:42:59.015\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:42:59.015\",\"Cause\":77,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:42:59.795\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:42:59.795\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:43:00.336\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:43:00.336\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:43:00.356\",\"Cause\":77,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                // 12-09 9:43:02
                "{\"T\":\"2014-12-09T03:43:02.856\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\"},\"CId\":{\"CId\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"OIP\":\"\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:43:02.936\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\"},\"CId\":{\"CId\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:44:02

                "{\"T\":\"2014-12-09T03:44:02.016\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\"},\"CId\":{\"CId\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"8ae27e3e-6c9a-4a56-b087-b8c239bbcf01\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:45:26
                "{\"T\":\"2014-12-09T03:45:26.315\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},\"CId\":{\"CId\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"cf21304f-857a-4b7b-8aa9-68a2979cfbba\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:45:29
                "{\"T\":\"2014-12-09T03:45:29.475\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:29.475\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:29.475\",\"Cause\":77,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:30.295\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:30.295\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:30.856\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:30.856\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:30.876\",\"Cause\":77,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",

                // 12-09 9:45:33
                "{\"T\":\"2014-12-09T03:45:33.336\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\"},\"CId\":{\"CId\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"OIP\":\"\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:45:33.416\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\"},\"CId\":{\"CId\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",

                // 12-09 9:46:24
                "{\"T\":\"2014-12-09T03:46:24.055\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},\"CId\":{\"CId\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"57be9a82-1f71-4b31-93de-8e6b8a6969fd\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:46:24.496\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\"},\"CId\":{\"CId\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a303df47-9f5a-490c-b324-ac2f79f051fc\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:46:26
                "{\"T\":\"2014-12-09T03:46:26.515\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:46:26.515\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:46:26.515\",\"Cause\":77,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:46:27.396\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:46:27.396\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:46:27.995\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:46:27.995\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:46:28.036\",\"Cause\":77,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                 // 12-09 9:46:30
                "{\"T\":\"2014-12-09T03:46:30.395\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\"},\"CId\":{\"CId\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"OIP\":\"\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:46:30.455\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\"},\"CId\":{\"CId\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:47:20
                "{\"T\":\"2014-12-09T03:47:20.555\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},\"CId\":{\"CId\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"1198cf22-e4a3-4171-8f82-a2ee9b1e34e2\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:47:20.975\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\"},\"CId\":{\"CId\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"990f9317-d9e1-4a46-92ed-cd302f36bc19\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:47:23
                "{\"T\":\"2014-12-09T03:47:23.655\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:47:23.655\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:47:23.655\",\"Cause\":77,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:47:24.416\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:47:24.416\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:47:24.975\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:47:24.975\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:47:25.015\",\"Cause\":77,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 

                 // 12-09 9:47:49
                "{\"T\":\"2014-12-09T03:47:49.896\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\"},\"CId\":{\"CId\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"OIP\":\"\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:47:49.976\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\"},\"CId\":{\"CId\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:48:49
                "{\"T\":\"2014-12-09T03:48:49.016\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\"},\"CId\":{\"CId\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"f0a65d7b-f8f8-4283-83a4-d8a727ca3155\"},{\"DT\":5,\"Id\":\"4010\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":2,\"FSCId\":\"\",\"OIP\":\"10.47.32.159\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:54:30
                "{\"T\":\"2014-12-09T03:54:30.375\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},\"CId\":{\"CId\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"4a664a45-7310-406a-adf3-bcdc4b414f6d\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:54:32
                "{\"T\":\"2014-12-09T03:54:32.695\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:54:32.695\",\"Cause\":77,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:54:33.496\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:54:33.516\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:54:34.235\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:54:34.235\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:54:34.275\",\"Cause\":77,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                // 12-09 9:55:20
                "{\"T\":\"2014-12-09T03:55:20.115\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},\"CId\":{\"CId\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"ef5cc074-1c7d-49b5-8e56-4cb3068a2e95\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:58:26
                "{\"T\":\"2014-12-09T03:58:26.115\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:58:26.115\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:58:26.115\",\"Cause\":77,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:58:26.975\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:58:26.975\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:58:28.195\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:58:28.195\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:58:28.255\",\"Cause\":77,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                 // 12-09 9:59:05
                "{\"T\":\"2014-12-09T03:59:05.375\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},\"CId\":{\"CId\":\"a72031e4-4714-4133-aaed-72c502ecaac9\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"a72031e4-4714-4133-aaed-72c502ecaac9\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                 // 12-09 9:59:08
                "{\"T\":\"2014-12-09T03:59:08.495\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:59:08.495\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:59:08.495\",\"Cause\":77,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:59:09.336\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:59:09.336\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T03:59:11.836\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:59:11.836\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T03:59:11.976\",\"Cause\":77,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                 // 12-09 10:00:46               
                "{\"T\":\"2014-12-09T04:00:46.635\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},\"CId\":{\"CId\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d2aa380d-a5f4-477b-8b36-76ff932bdeff\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                // 12-09 10:01:01
                "{\"T\":\"2014-12-09T04:01:01.796\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:01.796\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:01.796\",\"Cause\":77,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:03.955\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:03.955\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T04:01:04.776\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:04.776\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:05.096\",\"Cause\":77,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                 // 12-09 10:01:46
                "{\"T\":\"2014-12-09T04:01:46.156\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},\"CId\":{\"CId\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"455a9eb1-def1-402b-ad31-07d01c7feec6\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                 // 12-09 10:01:49
                "{\"T\":\"2014-12-09T04:01:49.495\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:49.495\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:49.495\",\"Cause\":77,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:50.356\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":4,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T04:01:50.356\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"2000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                "{\"T\":\"2014-12-09T04:01:50.896\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:50.896\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}",
                "{\"T\":\"2014-12-09T04:01:50.976\",\"Cause\":77,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}", 
                 // 12-09 10:04:27
                "{\"T\":\"2014-12-09T04:04:27.755\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},\"CId\":{\"CId\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\",\"DId\":\"2000\"},\"DIds\":[{\"DT\":4,\"Id\":\"2000\",\"CLID\":\"Sample Caller\",\"DeviceCallid\":\"d9b3692d-e211-42eb-a48f-f7b9d7fa5038\"},{\"DT\":5,\"Id\":\"1000\",\"DeviceCallid\":\"\"}],\"DS\":8,\"CD\":1,\"FSCId\":\"\",\"OIP\":\"10.47.26.24\",\"MT\":2,\"SS\":3}"

           };

            // Inject all the events
            for (int i = 0; i < events.Length; i++)
                InjectConversationEvent(events[i], 2);

            ((TestConversationTracker)mStats.CallTracking).AdjustClock(10);
            // Calls are processed only after every trace record has been injected with the extra
            // argument 2 and the tracker's clock has been moved forward with AdjustClock(10). That
            // cast throws InvalidCastException if CallTracking is not a TestConversationTracker.
            // Processing therefore sees the whole trace and the advanced clock together, and true
            // is passed through as given.
            mStats.CallTracking.ProcessCallsToFinish(true);            
            // The pass condition is that no call remains slated for finish. Every call in the
            // injected trace is expected to have been finished by the processing step above, with
            // none left pending.
            Assert.AreEqual(0, mStats.CallTracking.CallsSlatedForFinish, "The number of calls to finish should be 0.");
        }

        // A simple mock device that enables us to test real time, buffered and filed data feeding.  We know that each should get 1,000 events.
        public class DataFeederTestDevice : Device
        {
            /// <summary>
            /// Every event passed to CreditConvEvent is appended here in arrival order, duplicates
            /// included. The file replay test walks this list to check time order and payload
            /// pairing, so it has to stay an ordered list of credits rather than a set or a sorted
            /// collection.
            /// </summary>
            public ArrayList<ConvEvent> mEventsCredited = new ArrayList<ConvEvent>();
            /// <summary>
            /// NumEvents is the list's count. It starts at 0 for a new device and grows by one per
            /// credited event. The tests compare it with 0, 1000, 3000 and 4000 at different
            /// stages.
            /// </summary>
            public int NumEvents {
                get
                {
                    // Reading the count does not change the list, so the tests can check NumEvents
                    // several times during one test without affecting later asserts.
                    return mEventsCredited.Count;
                }
            }

            /// <summary>
            /// Passes MT_DEVICE as the device type, along with a freshly constructed Guid, the
            /// given media server, id, name and statistics manager. Every test here passes
            /// fsMedia1, "1", the same fixed name and mStats.
            /// </summary>
            public DataFeederTestDevice(MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
                : base(jaltaRen.BAL.DeviceTypes.MT_DEVICE, new Guid(), mediaServer, iD, name, deviceMgr)
            {}

            /// <summary>
            /// Accepts every event and leaves join and leave untouched. Because the device never
            /// filters, any difference in NumEvents comes from the feeder and not from this device.
            /// </summary>
            public override bool EventAffectsMe(ConvEvent cEvent, ref bool join, ref bool leave)
            {
                // Returning true for every event means event type, time and connection ids never
                // exclude anything at this level.
                return true;
            }

            /// <summary>
            /// The base handling runs first, and the event is recorded only after it returns. If
            /// base.CreditConvEvent threw, the event would not be counted.
            /// </summary>
            public override void CreditConvEvent(ConvEvent cEvent)
            {
                // Keeps the normal Device crediting behaviour, so the test device still takes part
                // in whatever the base class does with each event.
                base.CreditConvEvent(cEvent);
                // Appending after the base call keeps mEventsCredited in the same order as credits
                // arrive. The ordering loop in TestFiledDataFeeder depends on that order.
                mEventsCredited.Add(cEvent);
            }
        }
    }
}
